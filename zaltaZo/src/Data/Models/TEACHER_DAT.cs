using zaltaZo.Common;

namespace zaltaZo.Data.Models
{
    /// <summary>
    /// 講師マスタ
    /// </summary>
    public class TEACHER_DAT
    {
        /// <summary>
        /// 講師CD
        /// </summary>
        [DbColumnAttr(IsAutoIncrement=true)]
        public int TEACHER_CD { get; set; }
        /// <summary>
        /// 講師名
        /// </summary>
        public string TEACHER_NAME { get; set; }
        /// <summary>
        /// 講師副名
        /// </summary>
        public string TEACHER_FUKU_NAME { get; set; }
        /// <summary>
        /// 講師用パスワード
        /// </summary>
        public string PASSWORD { get; set; }
        /// <summary>
        /// 秘密質問CD
        /// </summary>
        public int? HIMITU_SITUMON_CD { get; set; }
        /// <summary>
        /// 秘密質問答え
        /// </summary>
        public string HIMITU_KOTAE { get; set; }
        /// <summary>
        /// 管理者かどうか。
        /// </summary>
        public byte IS_ADMIN { get; set; }
        /// <summary>
        /// 採点データの取込み先
        /// </summary>
        public string SAITEN_FOLDER_PATH { get; set; }
    }
}
