// Stand-in for Microsoft SQL Server Compact (System.Data.SqlServerCe): SqlCeDataReader over a SQLite reader.
// Values come back as the .NET types SQL CE returns, from the columns' declared SQL CE types:
// int -> Int32, tinyint -> Byte, bit -> Boolean, datetime -> DateTime, nvarchar -> String;
// a computed integer such as COUNT(*) -> Int32.
using System;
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
            // Mono.Data.Sqlite already converts by the declared type; only its Int64 for INTEGER and computed integers is narrowed
            object value = _reader.GetValue(ordinal);
            return value is long l && l >= int.MinValue && l <= int.MaxValue ? (int)l : value;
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
