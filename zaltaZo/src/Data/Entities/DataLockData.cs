namespace zaltaZo.Data.Entities
{
    /// <summary>
    /// Holds the data-lock flag for one term, keyed by the term code.
    /// </summary>
    public class DataLockData
    {
        /// <summary>
        /// 学期コード
        /// </summary>
        public int GAKKI_CD { get; set; }

        /// <summary>
        /// データロック
        /// </summary>
        public bool IS_LOCK { get; set; }
    }
}
