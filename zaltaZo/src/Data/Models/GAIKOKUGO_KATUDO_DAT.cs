namespace zaltaZo.Data.Models
{
    /// <summary>
    /// 外国語活動データ
    /// </summary>
    [DbTableAttr(DbName = "TsuchihyoData")]
    public class GAIKOKUGO_KATUDO_DAT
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
        /// 外国語活動タイプコード
        /// </summary>
        public int GAIKOKUGO_KATUDO_TYPE_CD { get; set; }
        /// <summary>
        /// 内容
        /// </summary>
        public string NAIYO { get; set; }

    }
}
