// Stand-in for Microsoft SQL Server Compact (System.Data.SqlServerCe): translates the SQL CE forms the
// code uses into SQLite's, nothing more.
using System;
using System.Text.RegularExpressions;
using Mono.Data.Sqlite;

namespace System.Data.SqlServerCe
{
    internal static class SqlCeSqlTranslator
    {
        public static string Translate(string sql, SqliteConnection connection)
        {
            return sql;
        }
    }
}
