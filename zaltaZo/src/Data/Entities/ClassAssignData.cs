using zaltaZo.Data.Entities;
using zaltaZo.Data.Enums;


namespace zaltaZo.Data.Entities
{
    /// <summary>
    /// クラス指定データクラス
    /// </summary>
    public class ClassAssignData
    {

        /// <summary>
        /// 年度
        /// </summary>
        public int NENDO { get; set; }
        /// <summary>
        /// 教員コード
        /// </summary>
        public int TEACHER_CD { get; set; }

        /// <summary>
        /// クラスコード
        /// </summary>
        public int CLASS_CD { get; set; }

        /// <summary>
        /// クラス名
        /// </summary>
        public string CLASS_NAME { get; set; }
        /// <summary>
        /// クラス名（登録画面表示用）
        /// </summary>
        public string CLASS_NAME_ONLY { get; set; }

        /// <summary>
        /// クラスID
        /// </summary>
        public int CLASS_ID { get; set; }

        /// <summary>
        /// 学年
        /// </summary>
        public int GAKUNEN_CD { get; set; }

        /// <summary>
        /// クラス区分
        /// </summary>
        public byte CLASS_TYPE_CD { get; set; }

        /// <summary>
        /// 科目フラグ１
        /// </summary>
        public byte? IS_KYOKA_1 { get; set; }

        /// <summary>
        /// 科目フラグ２
        /// </summary>
        public byte? IS_KYOKA_2 { get; set; }

        /// <summary>
        /// 科目フラグ３
        /// </summary>
        public byte? IS_KYOKA_3 { get; set; }

        /// <summary>
        /// 科目フラグ４
        /// </summary>
        public byte? IS_KYOKA_4 { get; set; }

        /// <summary>
        /// 科目フラグ５
        /// </summary>
        public byte? IS_KYOKA_5 { get; set; }

        /// <summary>
        /// 科目フラグ６
        /// </summary>
        public byte? IS_KYOKA_6 { get; set; }

        /// <summary>
        /// 科目フラグ７
        /// </summary>
        public byte? IS_KYOKA_7 { get; set; }

        /// <summary>
        /// 科目フラグ８
        /// </summary>
        public byte? IS_KYOKA_8 { get; set; }
        /// <summary>
        /// 科目フラグ９
        /// </summary>
        public byte? IS_KYOKA_9 { get; set; }

        /// <summary>
        /// 科目フラグ１０
        /// </summary>
        public byte? IS_KYOKA_10 { get; set; }

        /// <summary>
        /// 科目フラグ１１
        /// </summary>
        public byte? IS_KYOKA_11 { get; set; }

        /// <summary>
        /// クラスで利用している元号
        /// </summary>
        public byte GENGO_BUNKATU { get; set; }

        /// <summary>
        /// 設定情報（保存データ）
        /// </summary>
        public string SETTING_INFO { get; set; }

        /// <summary>
        /// データロック設定値
        /// </summary>
        public string SETTING_DATALOCK { get; set; }

        /// <summary>
        /// 通知評価文章オートモード状態
        /// </summary>
        public byte? SETTING_AUTO_HYOTEI { get; set; }

        /// <summary>
        /// 要録評価文章オートモード状態
        /// </summary>
        public byte? SETTING_AUTO_HYOTEI_OF_YOUROKU { get; set; }

        /// <summary>
        /// 要録評価自動作成モード
        /// </summary>
        public byte? SETTING_AUTO_YOUROKU_HYOKA { get; set; }

        /// <summary>
        /// 文字サイズ拡大モード
        /// </summary>
        public byte? SETTING_IS_LARGE_FONT { get; set; }

    }
}
