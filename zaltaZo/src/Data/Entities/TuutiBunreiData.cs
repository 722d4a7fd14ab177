namespace zaltaZo.Data.Entities {

    /// <summary>
    /// 通知表項目文例登録情報
    /// </summary>
    public class TuutiBunreiData {
        /// <summary>
        /// 文例使用種別
        /// </summary>
        public int BUNREI_USE_TYPE { get; set; }

        /// <summary>
        /// 項目文例キー
        /// </summary>
        public string BUNREI_KOMOKU_KEY { get; set; }

        /// <summary>
        /// 対象項目
        /// </summary>
        public string BUNREI_KOMOKU_NAME { get; set; }
        
        /// <summary>
        /// 内容
        /// </summary>
        public string BUNREI_COMMENT { get; set; }

        /// <summary>
        /// 自作フラグ
        /// </summary>
        public byte IS_JISAKU { get; set; }
    }
}
