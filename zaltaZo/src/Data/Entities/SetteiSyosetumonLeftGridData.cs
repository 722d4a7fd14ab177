namespace zaltaZo.Data.Entities
{
    /// <summary>
    /// A viewpoint row shown on the left side of the question settings screen. Either score can be
    /// null when it has not been set.
    /// </summary>
    public class SetteiSyosetumonLeftGridData
    {
        #region プロパティ

        /// <summary>
        /// 観点コード
        /// </summary>
        public int KANTEN_CD { get; set; }

        /// <summary>
        /// 観点名
        /// </summary>
        public string KANTEN_NAME { get; set; }

        /// <summary>
        /// 配点
        /// </summary>
        public int? HAITEN { get; set; }

        /// <summary>
        /// 単元テスト配点
        /// </summary>
        public int? TANGEN_HAITEN { get; set; }

        #endregion
    }
}
