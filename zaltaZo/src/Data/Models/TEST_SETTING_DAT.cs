using zaltaZo.Common;

namespace zaltaZo.Data.Models
{
    /// <summary>
    /// 小テスト設定データ
    /// </summary>
    public class TEST_SETTING_DAT
    {
        /// <summary>
        /// 年度
        /// </summary>
        public int NENDO { get; set; }
        /// <summary>
        /// 学年コード
        /// </summary>
        public int GAKUNEN_CD { get; set; }
        /// <summary>
        /// 学期コード
        /// </summary>
        public int GAKKI_CD { get; set; }
        /// <summary>
        /// 科目コード
        /// </summary>
        public int KYOKA_CD { get; set; }
        /// <summary>
        /// 準拠コード
        /// </summary>
        public int JYUNKYO_CD { get; set; }
        /// <summary>
        /// 発行社コード
        /// </summary>
        public int HAKKO_CD { get; set; }
        /// <summary>
        /// テスト種類CD
        /// </summary>
        public int TEST_TYPE_CD { get; set; }
        /// <summary>
        /// テスト・小テスト使用するかどうか
        /// </summary>
        public byte IS_USE { get; set; }
        /// <summary>
        /// 期末テストの時にだけ1になる
        /// </summary>
        public int IS_KIMATSU { get; set; }
        /// <summary>
        /// チャレンジ座席利用
        /// </summary>
        public int IS_CHALLENGESEAT { get; set; }
        /// <summary>
        /// 簡易入力設定TABLEのTEST_TYPE_CDを使用する。
        /// </summary>
        public int SIMPLE_TESTTYPE_CD { get; set; }
    }
}
