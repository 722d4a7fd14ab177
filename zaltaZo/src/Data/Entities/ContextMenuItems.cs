namespace zaltaZo.Data.Entities
{
    /// <summary>
    /// コンテキストメニューの項目データ
    /// </summary>
    public class ContextMenuItems
    {
        /// <summary>
        /// システム標準の名称
        /// </summary>
        public string NAME { get; set; }
        /// <summary>
        /// 表示名称
        /// </summary>
        public string TEXT { get; set; }
        /// <summary>
        /// 項目を使用するかどうか
        /// </summary>
        public bool IS_USE { get; set; }
    }
}
