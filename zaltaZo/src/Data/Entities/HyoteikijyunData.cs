namespace zaltaZo.Data.Entities
{
    /// <summary>
    /// 各学級の評定の評価基準を保持するクラス
    /// </summary>
    public class HyoteikijyunData: IHyoteikijyunData
    {
        #region プロパティ

        /// <summary>
        /// 学級コードを取得または設定する。
        /// </summary>
        public int CLASS_CD { get; set; }

        /// <summary>
        /// 教科コードを取得または設定する。
        /// </summary>
        public int KYOKA_CD { get; set; }

        /// <summary>
        /// 基準Aを取得または設定する。
        /// </summary>
        public int? KIJYUN_A { get; set; }

        /// <summary>
        /// 基準Bを取得または設定する。
        /// </summary>
        public int? KIJYUN_B { get; set; }

        /// <summary>
        /// 基準Cを取得または設定する。
        /// </summary>
        public int? KIJYUN_C { get; set; }

        /// <summary>
        /// 基準Dを取得または設定する。
        /// </summary>
        public int? KIJYUN_D { get; set; }

        #endregion
    }
}
