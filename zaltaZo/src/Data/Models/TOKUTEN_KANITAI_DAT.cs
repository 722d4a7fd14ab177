namespace zaltaZo.Data.Models
{
    /// <summary>
    /// 単元内項目評価データテーブルエンティティ
    /// </summary>
    [DbTableAttr(DbName="ShukeiData")]
    public class TOKUTEN_KANITAI_DAT
    {
        /// <summary>
        /// 単元コード
        /// </summary>
        public string TANGEN_CD { get; set; }

        /// <summary>
        /// 単元順強コード
        /// </summary>
        public string TANGEN_JYUNKYO_CD { get; set; }

        /// <summary>
        /// クラスコード
        /// </summary>
        public int CLASS_CD { get; set; }

        /// <summary>
        /// 児童コード
        /// </summary>
        public int JIDO_CD { get; set; }

        /// <summary>
        /// 学期コード
        /// </summary>
        public int GAKKI_CD { get; set; }

        /// <summary>
        /// 教科コード
        /// </summary>
        public int KYOKA_CD { get; set; }

        /// <summary>
        /// 単元内項目評価コード
        /// </summary>
        public int KANITAI_HYOKA_CD { get; set; }

        /// <summary>
        /// 評価
        /// </summary>
        public int? HYOKA { get; set; }
    }
}
