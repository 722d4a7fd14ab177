namespace zaltaZo.Data.Models
{
    /// <summary>
    /// 学習得点データ
    /// </summary>
    [DbTableAttr(DbName = "TsuchihyoData")]
    public class GAKUSYU_DAT
    {
        /// <summary>
        /// クラスコード
        /// </summary>
        public int CLASS_CD { get; set; }
        /// <summary>
        /// 児童コード
        /// </summary>
        public int JIDO_CD { get; set; }
        /// <summary>
        /// 学年コード
        /// </summary>
        public int GAKUNEN_CD { get; set; }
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
        /// 評価判定 null許容
        /// </summary>
        public int? HYOKA_HANTEI { get; set; }

    }
}
