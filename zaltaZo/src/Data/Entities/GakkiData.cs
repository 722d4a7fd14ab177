namespace zaltaZo.Data.Entities
{
    /// <summary>
    /// 学期情報を保持するクラス
    /// </summary>
    public class GakkiData
    {
        /// <summary>
        /// 学期制コード
        /// </summary>
        public int GAKKI_TYPE_CD { get; set; }

        /// <summary>
        /// 学期コード
        /// </summary>
        public int GAKKI_CD { get; set; }

        /// <summary>
        /// 学期名称
        /// </summary>
        public string GAKKI_NAME { get; set; }

        /// <summary>
        /// 開始月
        /// </summary>
        public int START_TUKI { get; set; }

        /// <summary>
        /// 終了月
        /// </summary>
        public int END_TUKI { get; set; }

        /// <summary>
        /// データ処理上の便宜を考え、引数のないコンストラクタを用意
        /// </summary>
        public GakkiData(){}

        /// <summary>
        /// コンストラクタ
        /// </summary>
        /// <param name="gakkiTypeCode">学期制コード</param>
        /// <param name="gakkiCode">学期コード</param>
        /// <param name="name">学期名称</param>
        public GakkiData(int gakkiTypeCode, int gakkiCode, string name)
        {
            // Only the term-system code, term code and name are set here; START_TUKI and END_TUKI
            // stay at 0 until assigned separately.
            this.GAKKI_TYPE_CD = gakkiTypeCode;
            // GAKKI_CD alone does not identify a term; read it together with GAKKI_TYPE_CD, since
            // each term system has its own term codes.
            this.GAKKI_CD = gakkiCode;
            this.GAKKI_NAME = name;
        }
    }
}
