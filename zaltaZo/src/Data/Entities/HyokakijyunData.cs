namespace zaltaZo.Data.Entities
{
    /// <summary>
    /// 評価基準マスタテーブルを保持する
    /// </summary>
    public class HyokakijyunData
    {
        /// <summary>
        /// 学級コード
        /// </summary>
        public int CLASS_CD { get; set; }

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
        /// 評価基準A
        /// </summary>
        public int HYOKA_KIJYUN_A { get; set; }

        /// <summary>
        /// 評価基準B
        /// </summary>
        public int HYOKA_KIJYUN_B { get; set; }

        /// <summary>
        /// 学年末テスト種類コード
        /// </summary>
        public int GT_TYPE_CD { get; set; }

        /// <summary>
        /// 学年末テスト項目コード
        /// </summary>
        public int GT_ITEM_CD { get; set; }
    }
}
