namespace zaltaZo.Data.Entities
{
    /// <summary>
    /// 学年情報を保持するクラス
    /// </summary>
    public class GakunenData
    {
        #region プロパティ

        /// <summary>
        ///   学年コードを取得または設定する。
        /// </summary>        
        public int GAKUNEN_CD { get; set; }

        /// <summary>
        ///   学年名称を取得または設定する。
        /// </summary>
        public string GAKUNEN_NAME { get; set; }

        #endregion

        /// <summary>
        /// 引数のないコンストラクタ
        /// </summary>
        public GakunenData(){}

        /// <summary>
        /// パラメータありコンストラクタ
        /// </summary>
        /// <param name="gakunenCd">学年コード</param>
        /// <param name="name">学年名称</param>
        public GakunenData(int gakunenCd, string name)
        : this()
        {
            // The chained parameterless constructor does nothing, so only the code and name are
            // initialised.
            this.GAKUNEN_CD = gakunenCd;
            // Both values are stored exactly as passed; a null name is not rejected.
            this.GAKUNEN_NAME = name;
        }
    }
}
