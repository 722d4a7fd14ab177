using Ionic.Zip;

namespace zaltaZo.Data.Models
{
    /// <summary>
    /// 評定基準データモデル
    /// </summary>
    [DbTableAttr(DbName = "TsuchihyoData")]
    public class HYOTEI_KIJYUN_DAT : IHyoteikijyunData
    {
        #region プロパティ

        /// <summary>
        /// クラスコード
        /// </summary>
        public int CLASS_CD { get; set; }
        /// <summary>
        /// 教科コード
        /// </summary>
        public int KYOKA_CD { get; set; }
        /// <summary>
        /// 評価基準Ａ以上
        /// </summary>
        public int? KIJYUN_A { get; set; }
        /// <summary>
        /// 評価基準Ｂ以上
        /// </summary>
        public int? KIJYUN_B { get; set; }
        /// <summary>
        /// 評価基準Ｃ以上
        /// </summary>
        public int? KIJYUN_C { get; set; }
        /// <summary>
        /// 評価基準Ｄ以上
        /// </summary>
        public int? KIJYUN_D { get; set; }
        /// <summary>
        /// 幼稚園要録フラグ
        /// </summary>
        public byte IS_YOUROKU { get; set; }
        #endregion
    }
}
