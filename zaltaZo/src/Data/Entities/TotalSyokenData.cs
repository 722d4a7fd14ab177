namespace zaltaZo.Data.Entities {

    /// <summary>
    /// 所見生成画面のデータ管理クラス。
    /// </summary>
    public class TotalSyokenData {

        /// <summary>
        /// 出席番号を表します。
        /// </summary>
        public int SYUSSEKI_BANGO { get; set; }

        /// <summary>
        /// クラスコードを表します。
        /// </summary>
        public int CLASS_CD { get; set; }

        /// <summary>
        /// 児童コードを表します。
        /// </summary>
        public int JIDO_CD { get; set; }

        /// <summary>
        /// 児童名を表します。
        /// </summary>
        public string JIDO_NAME { get; set; }

        /// <summary>
        /// チェックBOXの値を表します。
        /// </summary>
        public bool SENTAKU_FLG { get; set; }

        /// <summary>
        /// 年間を表します。
        /// </summary>
        public string NENKAN { get; set; }

        /// <summary>
        /// １学期を表します。
        /// </summary>
        public string GAKKI_1 { get; set; }

        /// <summary>
        /// ２学期を表します。
        /// </summary>
        public string GAKKI_2 { get; set; }

        /// <summary>
        /// ３学期を表します。
        /// </summary>
        public string GAKKI_3 { get; set; }

        /// <summary>
        /// ４学期を表します。
        /// </summary>
        public string GAKKI_4 { get; set; }

        /// <summary>
        /// ５学期を表します。
        /// </summary>
        public string GAKKI_5 { get; set; }

    }
}
