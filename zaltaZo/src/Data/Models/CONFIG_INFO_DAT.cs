namespace zaltaZo.Data.Models {
    using System;


    /// <summary>
    /// 個人向け記載設定
    /// </summary>
    public class CONFIG_INFO_DAT
    {
        /// <summary>
        /// タイプコード
        /// </summary>
        public Int32 TYPE_CD { get; set; }

        /// <summary>
        /// 学年コード
        /// </summary>
        public Int32 GAKUNEN_CD { get; set; }

        /// <summary>
        /// クラスコード
        /// </summary>
        public Int32 CLASS_CD { get; set; }

        /// <summary>
        /// 教師コード
        /// </summary>
        public Int32 TEACHER_CD { get; set; }

        /// <summary>
        /// キーネーム
        /// </summary>
        public string KEY_NAME { get; set; }

        /// <summary>
        /// キーの値
        /// </summary>
        public string KEY_VALUE { get; set; }

    }
}
