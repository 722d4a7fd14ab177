namespace zaltaZo.Data.Models {
    /// <summary>
    /// カスタム項目(通知票)
    /// </summary>
    [DbTableAttr(DbName = "TsuchihyoData")]
    public class CUSTOM_TUUTI_KOMOKU_DAT
    {

        /// <summary>
        /// クラスコード
        /// </summary>
        public int CLASS_CD { get; set; }

        /// <summary>
        /// 児童コード
        /// </summary>
        public int JIDO_CD { get; set; }

        /// <summary>
        /// 学年コード
        /// </summary>
        public int GAKUNEN_CD { get; set; }

        /// <summary>
        /// 学期
        /// </summary>
        public int GAKKI_CD { get; set; }

        /// <summary>
        /// カスタムタイプコード 1:新指導要録の特別活動を通知表の自動転記に対応した所見欄の文章
        /// </summary>
        public int CUSTOM_TYPE_CD { get; set; }

        /// <summary>
        /// カスタム項目の文章 カスタムタイプコード=1 : ２００バイトまで
        /// </summary>
        public string NAIYO_CUSTOM { get; set; }

        /// <summary>
        /// カスタム項目の評価
        /// </summary>
        public int? HYOKA_CUSTOM { get; set; }

    }
}
