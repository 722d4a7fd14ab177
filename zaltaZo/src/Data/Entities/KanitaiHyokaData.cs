namespace zaltaZo.Data.Entities
{
    /// <summary>
    /// One option for the list-screen setting (decision, rating or main viewpoint), scoped by class
    /// and subject, with use and delete flags and a sort order.
    /// </summary>
    public class KanitaiHyokaData
    {
        /// <summary>
        /// １：観点評価一覧画面の選択値
        /// 判定、評価、主な観点を取得または設定する。
        /// </summary>        
        public int KANITAI_HYOKA_CD { get; set; }

        /// <summary>
        /// 観点選択設定
        /// </summary>        
        public string KANITAI_HYOKA_NAME { get; set; }

        /// <summary>
        /// 学級コードを取得または設定する。
        /// </summary>        
        public int CLASS_CD { get; set; }

        /// <summary>
        /// 教科コードを取得または設定する。
        /// </summary>        
        public int KYOKA_CD { get; set; }

        /// <summary>
        /// 使用フラグを取得または設定する。
        /// </summary>        
        public byte IS_USE { get; set; }

        /// <summary>
        /// 削除フラグを取得または設定する。
        /// </summary>        
        public byte IS_DEL { get; set; }

        /// <summary>
        /// 並び順を取得または設定する。
        /// </summary>        
        public int ORDERNO { get; set; }
    }
}
