using System;
namespace quateto.Common.Misc
{
    /// <summary>
    /// ログインEventArgs
    /// </summary>
    public class LoginArgs : EventArgs
    {
        /// <summary>教師コード</summary>
        public int TeacherCode { get; set; }
    }
}
