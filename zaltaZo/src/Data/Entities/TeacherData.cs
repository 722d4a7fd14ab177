namespace zaltaZo.Data.Entities {

    /// <summary>
    /// 先生データ
    /// </summary>
    public class TeacherData {
        /// <summary>
        /// 先生コード
        /// </summary>
        public int TEACHER_CD { get; set; }

        /// <summary>
        /// 先生名
        /// </summary>
        public string TEACHER_NAME { get; set; }

        /// <summary>
        /// 先生副名
        /// </summary>
        public string TEACHER_FUKU_NAME { get; set; }

        /// <summary>
        /// パスワード
        /// </summary>
        public string PASSWORD { get; set; }

        /// <summary>
        /// 秘密質問コード
        /// </summary>
        public int? HIMITU_SITUMON_CD { get; set; }

        /// <summary>
        /// 秘密回答
        /// </summary>
        public string HIMITU_KOTAE { get; set; }

        /// <summary>
        /// パスワード使用するか
        /// </summary>
        public bool IS_USE_PASSWORD { get; set; }

        /// <summary>
        /// 管理者権限有無
        /// </summary>
        public int IS_ADMIN { get; set; }

        /// <summary>
        /// 採点フォルダパス
        /// </summary>
        public string SAITEN_FOLDER_PATH { get; set; }

        /// <summary>
        /// 採点フォルダパス変更権があるか
        /// </summary>
        public bool IS_CHANGE_SAITEN_FOLDER_PATH { get; set; }
    }
}
