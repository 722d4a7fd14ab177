namespace zaltaZo.Data
{
    /// <summary>
    /// Holds the logged-in user's context as it is carried between wizard pages.
    /// </summary>
    public class WizardSettingData
    {
        public WizardSettingData()
        {
            // New instances start with IsWizardNextPage false, so forward navigation is not
            // restricted until a page sets it. IsLogin also starts false.
            this.IsWizardNextPage = false;
        }

        /// <summary>
        /// ログインしているユーザーの年度
        /// </summary>
        public string Nendo { get; set; }
        /// <summary>
        /// ログインしているユーザーの先生コード
        /// </summary>
        public int TeacherCd { get; set; }
        /// <summary>
        /// ログインしているユーザーの先生名
        /// </summary>
        public string TeacherName { get; set; }
        /// <summary>
        /// ログインしているユーザーの学期制
        /// </summary>
        public int GakkiseiCd { get; set; }
        /// <summary>
        /// ログインしているユーザーの学年コード
        /// </summary>
        public int GakunenCd { get; set; }
        /// <summary>
        /// ログインしているユーザーの学級コード
        /// </summary>
        public int ClassCd { get; set; }
        /// <summary>
        /// ログインしているユーザーの学級ID
        /// </summary>
        public int ClassId { get; set; }
        /// <summary>
        /// ウィザード次画面状態　画面遷移から自分以後の画面へは遷移させないようにする
        /// </summary>
        public bool IsWizardNextPage { get; set; }
        /// <summary>
        /// 現在表示画面
        /// </summary>
        public string CurrentPage { get; set; }
        /// <summary>
        /// ログインしているかしていないか
        /// </summary>
        public bool IsLogin { get; set; }
    }
}
