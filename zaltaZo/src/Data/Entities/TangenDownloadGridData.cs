namespace zaltaZo.Data.Entities {

    /// <summary>
    /// 単元ダウンロードのグリッド行情報
    /// </summary>
    public class TangenDownloadGridData {
        /// <summary>
        /// 単元コード
        /// </summary>
        public string TANGEN_CD { get; set; }
        
        /// <summary>
        /// 学年コード
        /// </summary>
        public int GAKUNEN_CD { get; set; }
        
        /// <summary>
        /// 教科コード
        /// </summary>
        public int KYOKA_CD { get; set; }
        
        /// <summary>
        /// セルの幅
        /// </summary>
        public int CELL_WIDTH { get; set; }
        
        /// <summary>
        /// ダウンロードコード
        /// </summary>
        public string DOWNLOAD_CD { get; set; }
    }
}
