namespace zaltaZo.Data.Models
{
    /// <summary>
    /// 特記事項データ
    /// </summary>
    [DbTableAttr(DbName = "TsuchihyoData")]
    public class DOUTOKU_DAT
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
        /// 内容
        /// </summary>
        public string NAIYO { get; set; }

    }
}
