// Stand-in for Microsoft SQL Server Compact (System.Data.SqlServerCe): SqlCeCommand and its parameters.
// The command text is SQL CE's; the few SQL CE forms the code uses are translated to SQLite's
// (SqlCeSqlTranslator) and run through Mono.Data.Sqlite.
using System;
using System.Collections.Generic;
using System.Data.SqlTypes;
using System.Globalization;
using Mono.Data.Sqlite;

namespace System.Data.SqlServerCe
{
    public sealed class SqlCeCommand : IDisposable
    {
        private readonly SqlCeConnection _connection;

        internal SqlCeCommand(SqlCeConnection connection)
        {
            _connection = connection;
        }

        public string CommandText { get; set; }

        public SqlCeParameterCollection Parameters { get; } = new SqlCeParameterCollection();

        /// <summary>The parameters' types are fixed when they are added; SQLite prepares on execution.</summary>
        public void Prepare()
        {
        }

        public int ExecuteNonQuery()
        {
            return Run(cmd => cmd.ExecuteNonQuery());
        }

        public object ExecuteScalar()
        {
            using (SqlCeDataReader reader = ExecuteReader())
            {
                return reader.Read() ? reader[0] : null;
            }
        }

        public SqlCeDataReader ExecuteReader()
        {
            return Run(cmd => new SqlCeDataReader(cmd.ExecuteReader()));
        }

        public void Dispose()
        {
        }

        private T Run<T>(Func<SqliteCommand, T> execute)
        {
            if (_connection.State != ConnectionState.Open)
            {
                throw new InvalidOperationException("The connection is not open.");
            }
            try
            {
                SqliteCommand cmd = _connection.Sqlite.CreateCommand();
                cmd.CommandText = SqlCeSqlTranslator.Translate(CommandText, _connection.Sqlite);
                foreach (SqlCeParameter p in Parameters.Items)
                {
                    cmd.Parameters.Add(new SqliteParameter("@" + p.Name, ToSqliteValue(p.Value)));
                }
                return execute(cmd);
            }
            catch (SqliteException ex)
            {
                throw new SqlCeException(ex.Message, 25501, ex);
            }
        }

        /// <summary>SQL type nulls become DBNull; bools, bytes and dates are stored as SQLite holds them.</summary>
        private static object ToSqliteValue(object value)
        {
            if (value == null || value is INullable n && n.IsNull)
            {
                return DBNull.Value;
            }
            switch (value)
            {
                case bool b:
                    return b ? 1 : 0;
                case byte by:
                    return (int)by;
                case DateTime dt:
                    return dt.ToString("yyyy-MM-dd HH:mm:ss.fff", CultureInfo.InvariantCulture);
            }
            return value;
        }
    }

    /// <summary>A named, typed parameter of an SqlCeCommand ("@NAME" in the text).</summary>
    public sealed class SqlCeParameter
    {
        internal SqlCeParameter(string name)
        {
            Name = name;
        }

        internal string Name { get; }

        public object Value { get; set; }
    }

    public sealed class SqlCeParameterCollection
    {
        internal readonly List<SqlCeParameter> Items = new List<SqlCeParameter>();

        /// <summary>
        /// The name may be given with or without its leading '@'. SQLite stores each value by its
        /// own type (ToSqliteValue), so the SQL type is not kept.
        /// </summary>
        public SqlCeParameter Add(string parameterName, SqlDbType type)
        {
            var p = new SqlCeParameter(parameterName.TrimStart('@'));
            Items.Add(p);
            return p;
        }

        public SqlCeParameter this[string parameterName]
        {
            get
            {
                string name = parameterName.TrimStart('@');
                SqlCeParameter p = Items.Find(x => string.Equals(x.Name, name, StringComparison.OrdinalIgnoreCase));
                if (p == null)
                {
                    throw new IndexOutOfRangeException("An SqlCeParameter with ParameterName '" + parameterName + "' is not contained by this SqlCeParameterCollection.");
                }
                return p;
            }
        }
    }
}
