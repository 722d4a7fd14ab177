// Stand-in for Microsoft SQL Server Compact (System.Data.SqlServerCe): the error types the code catches.
// SQL Server Compact is not available here; errors raised by the SQLite hand-on carry SQL CE's native numbers.
using System;

namespace System.Data.SqlServerCe
{
    /// <summary>An error raised by the database engine, with SQL Server Compact's native error number.</summary>
    [Serializable]
    public class SqlCeException : SystemException
    {
        internal SqlCeException(string message, int nativeError, Exception inner = null)
            : base(message, inner)
        {
            NativeError = nativeError;
        }

        public int NativeError { get; }
    }

    /// <summary>The type of the error list that the code's own DbException declares; nothing fills it.</summary>
    [Serializable]
    public sealed class SqlCeErrorCollection
    {
        private SqlCeErrorCollection()
        {
        }
    }
}
