namespace zaltaZo.Data.Entities
{
    /// <summary>
    /// Holds the A and B thresholds as integers plus the A, B and C display names for the phrase
    /// screen; no C threshold is kept, and nothing here enforces any ordering between A and B.
    /// </summary>
    public class Hyokakijyun
    {
        #region プロパティ

        /// <summary>
        ///   評価基準Aを取得または設定する。
        /// </summary>        
        public int ValueKijyunA { get; set; }
        
        /// <summary>
        ///   評価基準Ｂを取得または設定する。
        /// </summary>        
        public int ValueKijyunB { get; set; }

        /// <summary>
        /// 文例画面での表示名A
        /// </summary>
        public string DispKijyunA { get; set; }

        /// <summary>
        /// 文例画面での表示名B
        /// </summary>
        public string DispKijyunB { get; set; }

        /// <summary>
        /// 文例画面での表示名C
        /// </summary>
        public string DispKijyunC { get; set; }
        #endregion
    }
}
