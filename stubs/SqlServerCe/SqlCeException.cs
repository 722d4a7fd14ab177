// Stand-in for Microsoft SQL Server Compact (System.Data.SqlServerCe): the error types the code catches.
// SQL Server Compact is not available here; errors raised by the SQLite hand-on carry SQL CE's native numbers.
using System;
using System.Collections;
using System.Collections.Generic;

namespace System.Data.SqlServerCe
{
    /// <summary>An error raised by the database engine, with SQL Server Compact's native error number.</summary>
    [Serializable]
    public class SqlCeException : SystemException
    {
        internal SqlCeException(string message, int nativeError, Exception inner = null)
            : base(message, inner)
        {
            Errors = new SqlCeErrorCollection();
            Errors.Add(new SqlCeError(message, nativeError));
        }

        public int NativeError => Errors.Count > 0 ? Errors[0].NativeError : 0;

        public SqlCeErrorCollection Errors { get; }
    }

    /// <summary>One error of an SqlCeException.</summary>
    [Serializable]
    public class SqlCeError
    {
        internal SqlCeError(string message, int nativeError)
        {
            Message = message;
            NativeError = nativeError;
        }

        public string Message { get; }

        public int NativeError { get; }
    }

    /// <summary>The errors of an SqlCeException.</summary>
    [Serializable]
    public sealed class SqlCeErrorCollection : IEnumerable
    {
        private readonly List<SqlCeError> _errors = new List<SqlCeError>();

        internal void Add(SqlCeError error) => _errors.Add(error);

        public int Count => _errors.Count;

        public SqlCeError this[int index] => _errors[index];

        public IEnumerator GetEnumerator() => _errors.GetEnumerator();
    }
}
