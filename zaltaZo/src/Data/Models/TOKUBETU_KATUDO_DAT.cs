namespace zaltaZo.Data.Models
{
    /// <summary>
    /// 特別活動データテーブルエンティティ
    /// </summary>
    [DbTableAttr(DbName="TsuchihyoData")]
    public class TOKUBETU_KATUDO_DAT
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
        /// 特別活動区分コード
        /// </summary>
        public int TOKUBETU_KATUDO_TYPE_CD { get; set; }

        /// <summary>
        /// 評価
        /// </summary>
        public int? HYOKA { get; set; }

        /// <summary>
        /// 内容
        /// </summary>
        public string NAIYO { get; set; }
    }
}
