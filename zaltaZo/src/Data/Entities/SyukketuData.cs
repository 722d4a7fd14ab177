namespace zaltaZo.Data.Entities {

    /// <summary>
    /// 出欠情報
    /// </summary>
    public class SyukketuData {
        /// <summary>
        /// 学年コード
        /// </summary>
        public int GakunenCd { get; set; }

        /// <summary>
        /// 出欠種別コード
        /// </summary>
        public int SyukketuTypeCd { get; set; }

        /// <summary>
        /// 内容
        /// </summary>
        public string Naiyo { get; set; }
    }
}
