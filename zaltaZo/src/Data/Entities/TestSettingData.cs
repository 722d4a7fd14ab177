namespace zaltaZo.Data.Entities {

    /// <summary>
    /// テスト設定情報
    /// </summary>
    public class TestSettingData {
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
        /// 教科コード
        /// </summary>
        public int KYOKA_CD { get; set; }
        /// <summary>
        /// 順教用コード
        /// </summary>
        public int JYUNKYO_CD { get; set; }
        /// <summary>
        /// 発行単位コード
        /// </summary>
        public int HAKKO_CD { get; set; }
        /// <summary>
        /// テスト種別コード
        /// </summary>
        public int TEST_TYPE_CD { get; set; }
        /// <summary>
        /// 期末フラグ
        /// </summary>
        public int IS_KIMATS { get; set; }
        /// <summary>
        /// チャレンジシートフラグ
        /// </summary>
        public int IS_CHALLENGESEAT { get; set; }
        /// <summary>
        /// 簡易テスト種別コード
        /// </summary>
        public int SIMPLE_TESTTYPE_CD { get; set; }
        /// <summary>
        /// 使用フラグ
        /// </summary>
        public byte IS_USE { get; set; }
    }
}
