namespace zaltaZo.Data.Entities
{
    /// <summary>
    /// ブックマークページのデータ
    /// </summary>
    public class BookmarkPage
    {
        /// <summary>
        /// ページコード
        /// </summary>
        public int PageCode { get; set; }

        /// <summary>
        /// ページ名
        /// </summary>
        public string PageName { get; set; }

        /// <summary>
        /// コンストラクタ
        /// </summary>
        /// <param name="code">ページコード</param>
        /// <param name="name">ページ名</param>
        public BookmarkPage(int code, string name)
        {
            // There is no parameterless constructor, so every bookmark must be created with both a
            // code and a name.
            this.PageCode = code;
            this.PageName = name;
        }
    }
}
