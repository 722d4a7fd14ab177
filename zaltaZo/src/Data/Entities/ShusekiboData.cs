namespace zaltaZo.Data.Entities
{
    /// <summary>
    /// One child's attendance entry for a single day. IS_HOLIDAY is an int flag, not a bool.
    /// </summary>
    public class ShusekiboData
    {
        #region プロパティ

        /// <summary>
        /// クラスコード
        /// </summary>
        public int CLASS_CD { get; set; }

        /// <summary>
        /// 児童コード
        /// </summary>
        public int JIDO_CD { get; set; }

        /// <summary>
        /// 月
        /// </summary>
        public int MONTH { get; set; }

        /// <summary>
        /// 日
        /// </summary>
        public int DAY { get; set; }

        /// <summary>
        /// 出席コード
        /// </summary>
        public int SHUSEKI_CD { get; set; }

        /// <summary>
        /// 休祝日フラグ
        /// </summary>
        public int IS_HOLIDAY { get; set; }

        #endregion
    }
}
