/*
 * SystemException subtype carrying SQL Server Compact error details: the error collection, a
 * native error number and a settable Source.
 */
using System;
using System.Data.SqlServerCe;
using System.Security.Permissions;
using zaltaZo.Properties;

namespace zaltaZo.Data
{
    [Serializable()]
    public class DbException : SystemException
    {
        public SqlCeErrorCollection Errors { get; set; }
        public int NativeError { get; set; }
        public override string Source { get; set; }
    }
}
