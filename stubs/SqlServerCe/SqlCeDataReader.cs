// Stand-in for Microsoft SQL Server Compact (System.Data.SqlServerCe): SqlCeDataReader over a SQLite reader.
// Values come back as the .NET types SQL CE returns, from the columns' declared SQL CE types:
// int -> Int32, tinyint -> Byte, bit -> Boolean, datetime -> DateTime, nvarchar -> String;
// a computed integer such as COUNT(*) -> Int32.
using System;
using System.Globalization;
using Mono.Data.Sqlite;

namespace System.Data.SqlServerCe
{
    public sealed class SqlCeDataReader : IDisposable
    {
        private readonly SqliteDataReader _reader;

        internal SqlCeDataReader(SqliteDataReader reader)
        {
            _reader = reader;
        }

        public bool Read()
        {
            return _reader.Read();
        }

        public int GetOrdinal(string name)
        {
            return _reader.GetOrdinal(name);
        }

        public bool IsDBNull(int ordinal)
        {
            return _reader.IsDBNull(ordinal);
        }

        public string GetString(int ordinal)
        {
            return (string)GetValue(ordinal);
        }

        public int GetInt32(int ordinal)
        {
            return (int)GetValue(ordinal);
        }

        public object this[int ordinal] => GetValue(ordinal);

        public object this[string name] => GetValue(_reader.GetOrdinal(name));

        public object GetValue(int ordinal)
        {
            object value = _reader.GetValue(ordinal);
            if (value == null || value is DBNull)
            {
                return DBNull.Value;
            }
            string declared = _reader.GetDataTypeName(ordinal) ?? "";
            int paren = declared.IndexOf('(');
            if (paren >= 0)
            {
                declared = declared.Substring(0, paren);
            }
            switch (declared.Trim().ToLowerInvariant())
            {
                case "int":
                case "integer":
                    return Convert.ToInt32(value, CultureInfo.InvariantCulture);
                case "tinyint":
                    return Convert.ToByte(value, CultureInfo.InvariantCulture);
                case "bit":
                    return Convert.ToBoolean(value, CultureInfo.InvariantCulture);
                case "datetime":
                    return value is string s ? DateTime.Parse(s, CultureInfo.InvariantCulture) : Convert.ToDateTime(value, CultureInfo.InvariantCulture);
                case "nvarchar":
                case "nchar":
                case "ntext":
                    return Convert.ToString(value, CultureInfo.InvariantCulture);
            }
            if (value is long l && l >= int.MinValue && l <= int.MaxValue)
            {
                return (int)l;
            }
            return value;
        }

        public void Close()
        {
            _reader.Close();
        }

        public void Dispose()
        {
            _reader.Dispose();
        }
    }
}
