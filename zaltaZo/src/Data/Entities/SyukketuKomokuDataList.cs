namespace zaltaZo.Data.Entities {

    /// <summary>
    /// 出欠項目データ一覧
    /// </summary>
    public class SyukketuKomokuDataList {
        /// <summary>
        /// 出欠項目コード
        /// </summary>
        public string KOMOKU_CD { get; set; }

        /// <summary>
        /// 出欠項目名
        /// </summary>
        public string KOMOKU_NAME { get; set; }
    }
}
