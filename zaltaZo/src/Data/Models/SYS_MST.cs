using System;
using zaltaZo.Data.Enums;
using Ionic.Zip;

namespace zaltaZo.Data.Models
{
    /// <summary>
    /// 順教科マスタ
    /// </summary>
    [Serializable]
    public class JYUNKYO_MST {
        /// <summary>
        /// 順教科コード
        /// </summary>
        public int JYUNKYO_CD { get; set; }
        /// <summary>
        /// 順教科名
        /// </summary>
        public string JYUNKYO_NAME { get; set; }
    }

    /// <summary>
    /// 教科順教科マスター
    /// </summary>
    [Serializable]
    public class KYOKA_JYUNKYO_MST
    {
        /// <summary>
        /// 教科コード
        /// </summary>
        public int KYOKA_CD { get; set; }        
        /// <summary>
        /// 順教科コード
        /// </summary>
        public int JYUNKYO_CD { get; set; }
        /// <summary>
        /// 表示順
        /// </summary>
        public int ORDERNO     { get; set; }
        /// <summary>
        /// （新）AおよびＢ判定／※Cなし
        /// </summary>
        public bool IS_DJN_ISSUE { get; set; }
    }
    
    /// <summary>
    /// テストタイプマスタ
    /// </summary>
    [Serializable]
    public class TEST_TYPE_MST
    {
        /// <summary>
        /// テストタイプコード
        /// </summary>
        public int TEST_TYPE_CD { get; set; }
        /// <summary>
        /// テストタイプ名
        /// </summary>
        public string TEST_TYPE_NAME { get; set; }
        /// <summary>
        /// 前学期テストタイプコード
        /// </summary>
        public int? PRETEST_TEST_TYPE_CD { get; set; }
        /// <summary>
        /// 表示順
        /// </summary>
        public int ORDERNO { get; set; }
    }

    /// <summary>
    /// テストタイプ割り当てマスタ
    /// </summary>
    [Serializable]
    public class TEST_TYPE_ASSIGN_MST {
        /// <summary>
        /// 学年コード
        /// </summary>
        public int GAKUNEN_CD { get; set; }
        /// <summary>
        /// 教科コード
        /// </summary>
        public int KYOKA_CD { get; set; }
        /// <summary>
        /// 順教科コード
        /// </summary>
        public int JYUNKYO_CD { get; set; }
        /// <summary>
        /// 学期コード
        /// </summary>
        public int GAKKI_CD { get; set; }
        /// <summary>
        /// テストタイプリスト
        /// </summary>
        public string TEST_TYPE_LIST { get; set; }
    }

    /// <summary>
    /// 感態評価マスター
    /// </summary>
    [Serializable]
    public class KANITAI_HYOKA_MST {
        /// <summary>
        /// 感態評価コード
        /// </summary>
        public int KANITAI_HYOKA_CD    { get; set; }
        /// <summary>
        /// 感態評価名
        /// </summary>
        public string KANITAI_HYOKA_NAME { get; set; }
        /// <summary>
        ///表示順
        /// </summary>
        public int ORDERNO  { get; set; }
    }

    /// <summary>
    /// 行動タイプマスター
    /// </summary>
    [Serializable]
    public class KODO_TYPE_MST {
        /// <summary>
        /// 行動タイプコード
        /// </summary>
        public int KODO_TYPE_CD { get; set; }
        /// <summary>
        /// 行動タイプ名
        /// </summary>
        public string KODO_TYPE_NAME { get; set; }
        /// <summary>
        /// 表示順
        /// </summary>
        public int ORDERNO { get; set; }
    }

    /// <summary>
    /// 観点マスター
    /// </summary>
    [Serializable]
    public class KANTEN_MST {
        /// <summary>
        /// 観点コード
        /// </summary>
        public int KANTEN_CD  { get; set; }
        /// <summary>
        /// 教科コード
        /// </summary>
        public int KYOKA_CD   { get; set; }
        /// <summary>
        /// 観点名
        /// </summary>
        public string KANTEN_NAME   { get; set; }
        /// <summary>
        /// 観点簡易名
        /// </summary>
        public string KANTEN_SMALL_NAME       { get; set; }
        /// <summary>
        /// 配点分割
        /// </summary>
        public BunkatuCd BUNKATU { get; set; }
        /// <summary>
        /// 評価方法
        /// </summary>
        public byte HYOKA_TYPE { get; set; }
        /// <summary>
        /// 表示順
        /// </summary>
        public int ORDERNO     { get; set; }
    }

    /// <summary>
    /// 単元順教科マスタ
    /// </summary>
    [Serializable]
    public class TANGEN_JYUNKYO_MST {
        /// <summary>
        /// 単元順教科コード
        /// </summary>
        public string TANGEN_JYUNKYO_CD { get; set; }
        /// <summary>
        /// 単元順教科名
        /// </summary>
        public string TANGEN_JYUNKYO_NAME { get; set; }
        /// <summary>
        /// 表示順
        /// </summary>
        public int ORDERNO { get; set; }
    }

    /// <summary>
    /// 単元マスタ
    /// </summary>
    [Serializable]
    public class TANGEN_MST {

        /// <summary>
        /// 単元コード
        /// </summary>
        public string TANGEN_CD { get; set; }
        /// <summary>
        /// 単元順教科コード
        /// </summary>
        public string TANGEN_JYUNKYO_CD { get; set; }
        /// <summary>
        /// 学年コード
        /// </summary>
        public int GAKUNEN_CD { get; set; }
        /// <summary>
        /// 学期別単元割り当て
        /// </summary>
        public string GAKKI_ASSIGN { get; set; }
        /// <summary>
        /// 教科コード
        /// </summary>
        public int KYOKA_CD { get; set; }
        /// <summary>
        /// 順教科コード
        /// </summary>
        public int JYUNKYO_CD { get; set; }
        /// <summary>
        /// 参照の観点テストタイプ割り当て
        /// </summary>
        public string TEST_TYPE_ASSIGN { get; set; }
        /// <summary>
        /// 他テストタイプコード
        /// </summary>
        public int TEST_OTHER_CD { get; set; }
        /// <summary>
        /// 表示順
        /// </summary>
        public int ORDERNO { get; set; }
        /// <summary>
        /// 重要度
        /// </summary>
        public int OMOMI { get; set; }
        /// <summary>
        /// 単元名
        /// </summary>
        public string TANGEN_NAME { get; set; }
        /// <summary>
        /// 観点割り当て
        /// </summary>
        public string KANTEN_WARIATE { get; set; }
        /// <summary>
        /// 配点1
        /// </summary>
        public int? HAITEN_1 { get; set; }
        /// <summary>
        /// 配点2
        /// </summary>
        public int? HAITEN_2 { get; set; }
        /// <summary>
        /// 配点3
        /// </summary>
        public int? HAITEN_3 { get; set; }
        /// <summary>
        /// 配点4
        /// </summary>
        public int? HAITEN_4 { get; set; }
        /// <summary>
        /// 配点5
        /// </summary>
        public int? HAITEN_5 { get; set; }
        /// <summary>
        /// 配点6
        /// </summary>
        public int? HAITEN_6 { get; set; }
        /// <summary>
        /// 配点7
        /// </summary>
        public int? HAITEN_7 { get; set; }
        /// <summary>
        /// 配点8
        /// </summary>
        public int? HAITEN_8 { get; set; }
        /// <summary>
        /// 配点合計
        /// </summary>
        public int? HAITEN_GOKEI { get; set; }

        /// <summary>
        /// This property has no description. Its meaning cannot be told from the name alone.
        /// </summary>
        public int KANTEN_BUNKATU { get; set; }
        /// <summary>
        /// ダウンロード用単元コード
        /// </summary>
        public string DOWNLOAD_CD { get; set; }
        /// <summary>
        /// 評価事項名
        /// </summary>
        public string SYOSETUMON_DATA { get; set; }


        /// <summary>
        /// 割り当て番号に対応する配点を取得する(範囲外ならnull)
        /// </summary>
        /// <param name="wariateNum">割り当て番号(1～8)</param>
        /// <returns>配点</returns>
        public int? GetHaiten(int wariateNum) {
            // Slots 1 to 8 map to HAITEN_1 to HAITEN_8. For example, 3 returns HAITEN_3. Any other
            // number returns null, and so does an empty slot, so a null result does not say which
            // of the two happened.
            switch (wariateNum) {
                case 1: return this.HAITEN_1;
                case 2: return this.HAITEN_2;
                case 3: return this.HAITEN_3;
                case 4: return this.HAITEN_4;
                case 5: return this.HAITEN_5;
                case 6: return this.HAITEN_6;
                case 7: return this.HAITEN_7;
                case 8: return this.HAITEN_8;
                default:
                    return null;
            }
        }

    }
    /// <summary>
    /// 評価事項文データ
    /// </summary>
    [Serializable]
    public class TANGEN_SYOSETUMON_MST
    {
        /// <summary>
        /// 単元コード
        /// </summary>
        public string TANGEN_CD { get; set; }
        /// <summary>
        /// 教科コード
        /// </summary>
        public int KYOKA_CD { get; set; }
        /// <summary>
        /// 評価事項文
        /// </summary>
        public string SYOSETUMON_DATA { get; set; }
    }

    /// <summary>
    /// 診断文観点マスタ
    /// </summary>
    [Serializable]
    public class SINDANBUN_KANTEN_MST {
        /// <summary>
        /// 教科コード
        /// </summary>
        public int KYOKA_CD { get; set; }
        /// <summary>
        /// 観点コード
        /// </summary>
        public int KANTEN_CD     { get; set; }
        /// <summary>
        /// 評価区分
        /// </summary>
        public int HYOKA_CD { get; set; }
        /// <summary>
        /// 診断コメント
        /// </summary>
        public string SINDAN_COMMENT     { get; set; }
    }

    /// <summary>
    /// 所見文例マスター
    /// </summary>
    [Serializable]
    public class SYOKENBUNREI_MST
    {
        /// <summary>
        /// 学年コード
        /// </summary>
        public int GAKUNEN_CD { get; set; }
        /// <summary>
        /// 文例使用区分
        /// </summary>
        public int BUNREI_USE_TYPE { get; set; }
        /// <summary>
        /// 文例項目キー
        /// </summary>
        public string BUNREI_KOMOKU_KEY { get; set; }
        /// <summary>
        /// 文例コメント
        /// </summary>
        public string BUNREI_COMMENT { get; set; }
        /// <summary>
        /// 表示順
        /// </summary>
        public int ORDERNO { get; set; }
    }
}
