namespace zaltaZo.Data.Entities
{
    /// <summary>
    /// 文例発効情報を保持するクラス
    /// </summary>
    public class HakkoData
    {
        #region プロパティ

        /// <summary>
        ///   文例発効コードを取得または設定する。
        /// </summary>        
        public int HAKKO_CD { get; set; }

        /// <summary>
        ///   文例発効名称を取得または設定する。
        /// </summary>
        public string HAKKO_NAME { get; set; }

        #endregion

        /// <summary>
        /// パラメータありコンストラクタ
        /// </summary>
        /// <param name="hakkoCd">文例発効コード</param>
        /// <param name="name">文例発効名称</param>
        public HakkoData(int hakkoCd, string name)
        {
            // There is no parameterless constructor, so every instance must be built with a code
            // and a name.
            HAKKO_CD = hakkoCd;
            // The name is stored as given, without null or empty checks.
            HAKKO_NAME = name;
        }
    }

}
