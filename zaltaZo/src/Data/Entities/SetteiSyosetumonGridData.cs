namespace zaltaZo.Data.Entities
{
    /// <summary>
    /// One question row in the question-settings grid. The row is identified by year, class,
    /// subject, viewpoint, side and unit, with the question numbers as text.
    /// </summary>
    public class SetteiSyosetumonGridData
    {
        #region プロパティ

        /// <summary>
        /// 年度
        /// </summary>
        public int NENDO { get; set; }

        /// <summary>
        /// クラスコード
        /// </summary>
        public int CLASS_CD { get; set; }

        /// <summary>
        /// 教科コード
        /// </summary>
        public int KYOKA_CD { get; set; }

        /// <summary>
        /// 観点コード
        /// </summary>
        public int KANTEN_CD { get; set; }

        /// <summary>
        /// 表裏
        /// </summary>
        public int URA_OMOTE { get; set; }

        /// <summary>
        /// 単元コード
        /// </summary>
        public string TANGEN_CD { get; set; }

        /// <summary>
        /// 大設問
        /// </summary>
        public string DAISETUMON { get; set; }

        /// <summary>
        /// 中設問
        /// </summary>
        public string TYUSETUMON { get; set; }

        /// <summary>
        /// 小設問
        /// </summary>
        public string SYOSETUMON { get; set; }

        /// <summary>
        /// 配点
        /// </summary>
        public int HAITEN { get; set; }

        /// <summary>
        /// 表示順
        /// </summary>
        public int ORDERNO { get; set; }

        #endregion
    }
}
