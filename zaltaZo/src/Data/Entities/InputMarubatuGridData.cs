namespace zaltaZo.Data.Entities
{
    /// <summary>
    /// 記録入力＜まるばつグリッド＞（MarubatuGridData）保持クラス
    /// </summary>
    public class InputMarubatuGridData
    {
        #region プロパティ

        /// <summary>
        ///   年度を取得または設定する。
        /// </summary>        
        public int NENDO { get; set; }

        /// <summary>
        /// 学級コードを取得または設定する。
        /// </summary>
        public int CLASS_CD { get; set; }

        /// <summary>
        /// 出席番号を取得または設定する。
        /// </summary>
        public int SYUSSEKI_BANGO { get; set; }

        /// <summary>
        /// 児童コードを取得または設定する
        /// </summary>
        public int JIDO_CD { get; set; }

        /// <summary>
        /// 教科コードを取得または設定する
        /// </summary>
        public int KYOKA_CD { get; set; }

        /// <summary>
        /// 観点コードを取得または設定する
        /// </summary>
        public int KANTEN_CD { get; set; }

        /// <summary>
        /// 並び順を取得または設定する
        /// </summary>
        public int ORDERNO { get; set; }

        /// <summary>
        /// 出欠情報を取得または設定する。
        /// </summary>        
        public byte SYUKKETU { get; set; }

        /// <summary>
        /// 観点名
        /// </summary>
        public string KANTEN_NAME { get; set; }

        /// <summary>
        /// 裏の評価かどうかを取得または設定する。
        /// </summary>        
        public string URA_OMOTE { get; set; }
                
        /// <summary>
        /// 単元コード
        /// </summary>
        public string TANGEN_CD { get; set; }

        /// <summary>
        /// 大説問数
        /// </summary>
        public string DAISETUMON { get; set; }

        /// <summary>
        /// 中説問数
        /// </summary>
        public string TYUSETUMON { get; set; }

        /// <summary>
        /// 小説問数
        /// </summary>
        public string SYOSETUMON { get; set; }

        /// <summary>
        /// 満点
        /// </summary>
        public int HAITEN { get; set; }

        /// <summary>
        /// 記録＞得点
        /// </summary>
        public string TOKUTEN { get; set; }

        #endregion
    }
}
