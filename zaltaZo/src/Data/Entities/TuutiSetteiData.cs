namespace zaltaZo.Data.Entities {

    /// <summary>
    /// 通知表設定情報
    /// </summary>
    public class TuutiSetteiData {
        /// <summary>
        /// 年度元号
        /// </summary>
        public string NENDO_GENGOU { get; set; }

        /// <summary>
        /// 年度和暦
        /// </summary>
        public string NENDO_WAREKI { get; set; }

        /// <summary>
        /// 通知表名称
        /// </summary>
        public string TUUTI_NAME { get; set; }

        /// <summary>
        /// 学校名称
        /// </summary>
        public string GAKKO_NAME { get; set; }

        /// <summary>
        /// 通知表タイトル
        /// </summary>
        public string TUUTI_TITLE { get; set; }

        /// <summary>
        /// 校長名称
        /// </summary>
        public string KOCYO_NAME { get; set; }

        /// <summary>
        /// 授業終了日年
        /// </summary>
        public string SYURYO_YEAR { get; set; }

        /// <summary>
        /// 授業終了日月
        /// </summary>
        public string SYURYO_MONTH { get; set; }

        /// <summary>
        /// 授業終了日日
        /// </summary>
        public string SYURYO_DAY { get; set; }

        /// <summary>
        /// 通知表表示タイプ
        /// </summary>
        public int TUUTI_HYOJI { get; set; }
    }
}
