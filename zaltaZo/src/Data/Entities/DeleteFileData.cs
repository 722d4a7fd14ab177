using System;

namespace zaltaZo.Data.Entities
{
    /// <summary>
    /// Pairs a file name with its timestamp; the property name FileNmae is used as spelled.
    /// </summary>
    public class DeleteFileData
    {
        /// <summary>
        /// ファイル名
        /// </summary>
        public string FileNmae { get; set; }

        /// <summary>
        /// タイムスタンプ
        /// </summary>
        public DateTime TimeStamp { get; set; }
    }
}
