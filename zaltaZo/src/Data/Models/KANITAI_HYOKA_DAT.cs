using Ionic.Zip;

namespace zaltaZo.Data.Models {
    /// <summary>
    /// 感態評価データモデル
    /// </summary>
    [DbTableAttr(DbName = "ShukeiData")]
    public class KANITAI_HYOKA_DAT {
        #region プロパティ
        /// <summary>
        /// 感態評価コード
        /// </summary>
        public int KANITAI_HYOKA_CD { get; set; }
        /// <summary>
        /// クラスコード
        /// </summary>
        public int CLASS_CD { get; set; }
        /// <summary>
        /// 教科コード
        /// </summary>
        public int KYOKA_CD { get; set; }
        /// <summary>
        /// 感態評価名
        /// </summary>
        public string KANITAI_HYOKA_NAME { get; set; }
        /// <summary>
        /// 順
        /// </summary>
        public int ORDERNO { get; set; }
        /// <summary>
        /// 採用フラグ
        /// </summary>
        public byte IS_USE { get; set; }
        /// <summary>
        /// 削除フラグ
        /// </summary>
        public byte IS_DEL { get; set; }
        #endregion
    }
}
