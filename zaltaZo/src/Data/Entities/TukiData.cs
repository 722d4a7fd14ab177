namespace zaltaZo.Data.Entities {

    /// <summary>
    /// 月情報
    /// </summary>
    public class TukiData {
        /// <summary>
        /// 月コード
        /// </summary>
        public int TUKI_CD { get; set; }

        /// <summary>
        /// 月名
        /// </summary>
        public string TUKI_NAME { get; set; }
    }
}
