namespace zaltaZo.Data.Models
{
    /// <summary>
    /// 評価基準データ
    /// </summary>
    [DbTableAttr(DbName = "ShukeiData")]
    public class HYOKA_KIJYUN_DAT
    {
        /// <summary>
        /// クラスコード
        /// </summary>
        public int CLASS_CD { get; set; }
        /// <summary>
        /// 学期コード
        /// </summary>
        public int GAKKI_CD { get; set; }
        /// <summary>
        /// 教科コード
        /// </summary>
        public int KYOKA_CD { get; set; }
        /// <summary>
        /// 観点コード
        /// </summary>
        public int KANTEN_CD { get; set; }
        /// <summary>
        /// 評価Aの基準
        /// </summary>
        public int HYOKA_KIJYUN_A { get; set; }
        /// <summary>
        /// 評価Bの基準
        /// </summary>
        public int HYOKA_KIJYUN_B { get; set; }
    }
}
