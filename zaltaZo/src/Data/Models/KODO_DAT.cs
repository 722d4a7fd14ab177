using Ionic.Zip;

namespace zaltaZo.Data.Models {
    /// <summary>
    /// 行動データモデル
    /// </summary>
    [DbTableAttr(DbName = "TsuchihyoData")]
    public class KODO_DAT
    {
        #region プロパティ
        /// <summary>
        /// クラスコード
        /// </summary>
        public int CLASS_CD { get; set; }
        /// <summary>
        /// 児童コード
        /// </summary>
        public int JIDO_CD  { get; set; }
        /// <summary>
        /// 学年コード
        /// </summary>
        public int GAKUNEN_CD   { get; set; }
        /// <summary>
        /// 学期コード
        /// </summary>
        public int GAKKI_CD     { get; set; }
        /// <summary>
        /// 行動タイプコード
        /// </summary>
        public int KODO_TYPE_CD { get; set; }
        /// <summary>
        /// 評価
        /// </summary>
        public int? HYOKA { get; set; }
        #endregion
    }
}
