namespace zaltaZo.Data.Entities {

    /// <summary>
    /// 単元設問情報
    /// </summary>
    public class TangenSetumonData {
        /// <summary>
        /// 単元コード
        /// </summary>
        public string TANGEN_CD { get; set; }

        /// <summary>
        /// 年度
        /// </summary>
        public int NENDO { get; set; }

        /// <summary>
        /// クラスコード
        /// </summary>
        public int CLASS_CD { get; set; }

        /// <summary>
        /// 教科コード
        /// </summary>
        public int KYOKA_CD { get; set; }

        /// <summary>
        /// 小設問データ
        /// </summary>
        public string SYOSETUMON_DATA { get; set; }

        /// <summary>
        /// 観点コード
        /// </summary>
        public int KANTEN_CD { get; set; }

        /// <summary>
        /// 観点名
        /// </summary>
        public string KANTEN_NAME { get; set; }

        /// <summary>
        /// 観点略名
        /// </summary>
        public string KANTEN_SMALL_NAME { get; set; }

        /// <summary>
        /// 大設問
        /// </summary>
        public string DAISETUMON { get; set; }

        /// <summary>
        /// 中設問
        /// </summary>
        public string TYUSETUMON { get; set; }

        /// <summary>
        /// 小設問
        /// </summary>
        public string SYOSETUMON { get; set; }

        /// <summary>
        /// 配点
        /// </summary>
        public int HAITEN { get; set; }

        /// <summary>
        /// 裏フラグ
        /// </summary>
        public byte IS_URA { get; set; }

        /// <summary>
        /// 表示順
        /// </summary>
        public int ORDERNO { get; set; }
    }
}
