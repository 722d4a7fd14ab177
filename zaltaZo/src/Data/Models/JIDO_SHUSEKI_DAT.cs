using Ionic.Zip;

namespace zaltaZo.Data.Models {
    /// <summary>
    /// 児童出席データモデル
    /// </summary>
    [DbTableAttr(DbName = "ShukeiData")]
    public class JIDO_SHUSEKI_DAT
    {
        #region プロパティ
        /// <summary>
        /// クラスコード
        /// </summary>
        public int CLASS_CD { get; set; }
        /// <summary>
        /// 児童コード
        /// </summary>
        public int JIDO_CD  { get; set; }
        /// <summary>
        /// 月
        /// </summary>
        public int MONTH    { get; set; }
        /// <summary>
        /// 日
        /// </summary>
        public int DAY      { get; set; }
        /// <summary>
        /// 出席コード
        /// </summary>
        public int SHUSEKI_CD   { get; set; }
        /// <summary>
        /// 出席コード(休日のみ区分あり)
        /// </summary>
        public int IS_HOLIDAY   { get; set; }
        #endregion
    }
}
