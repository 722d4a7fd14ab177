namespace zaltaZo.Data.Entities
{
    /// <summary>
    /// キジュン設定クラス
    /// </summary>
    public class KijyunData
    {
        /// <summary>
        /// Ａを取得、設定を行います。
        /// </summary>
        public int ValueKijyun_1 { get; set; }

        /// <summary>
        /// Ｂを取得、設定を行います。
        /// </summary>
        public int ValueKijyun_2 { get; set; }

        /// <summary>
        /// Ｃを取得、設定を行います。
        /// </summary>
        public int ValueKijyun_3 { get; set; }

        /// <summary>
        /// Ｄを取得、設定を行います。
        /// </summary>
        public int ValueKijyun_4 { get; set; }

        /// <summary>
        ///　Ｅを取得、設定を行います。
        /// </summary>
        public int ValueKijyun_5 { get; set; }

        /// <summary>
        /// Ａ表示を取得、設定を行います。
        /// </summary>
        public string DispKijyun_1 { get; set; }

        /// <summary>
        /// Ｂ表示を取得、設定を行います。
        /// </summary>
        public string DispKijyun_2 { get; set; }

        /// <summary>
        /// Ｃ表示を取得、設定を行います。
        /// </summary>
        public string DispKijyun_3 { get; set; }

        /// <summary>
        /// Ｄ表示を取得、設定を行います。
        /// </summary>
        public string DispKijyun_4 { get; set; }

        /// <summary>
        /// Ｅ表示を取得、設定を行います。
        /// </summary>
        public string DispKijyun_5 { get; set; }

        /// <summary>
        /// フラグを取得、設定を行います。
        /// </summary>
        public int Level { get; set; }
    }
}
