// Stand-in for Microsoft SQL Server Compact (System.Data.SqlServerCe): translates the SQL CE forms the
// code uses into SQLite's, nothing more: @@IDENTITY, INFORMATION_SCHEMA.COLUMNS/TABLES, SELECT TOP(n),
// ALTER TABLE ... ALTER COLUMN, table-qualified columns in UPDATE ... SET, and IDENTITY columns of
// CREATE TABLE. SQLite keeps the declared SQL CE types (int, tinyint, bit, nvarchar(n), datetime).
using System;
using System.Text.RegularExpressions;
using Mono.Data.Sqlite;

namespace System.Data.SqlServerCe
{
    internal static class SqlCeSqlTranslator
    {
        private const RegexOptions Options = RegexOptions.IgnoreCase | RegexOptions.CultureInvariant;

        private const string InformationSchemaColumns =
            "(SELECT m.name AS TABLE_NAME, p.name AS COLUMN_NAME," +
            " CASE WHEN instr(p.type, '(') > 0 THEN CAST(substr(p.type, instr(p.type, '(') + 1) AS INTEGER) END AS CHARACTER_MAXIMUM_LENGTH" +
            " FROM sqlite_master m, pragma_table_info(m.name) p WHERE m.type = 'table' AND m.name NOT LIKE 'sqlite%')";

        private const string InformationSchemaTables =
            "(SELECT name AS TABLE_NAME, 'TABLE' AS TABLE_TYPE FROM sqlite_master WHERE type = 'table' AND name NOT LIKE 'sqlite%')";

        public static string Translate(string sql, SqliteConnection connection)
        {
            Match alter = Regex.Match(sql, @"^\s*ALTER\s+TABLE\s+(\w+)\s+ALTER\s+COLUMN\s+(\w+)\s+([^;]+?)\s*;?\s*$", Options);
            if (alter.Success)
            {
                return AlterColumn(alter.Groups[1].Value, alter.Groups[2].Value, alter.Groups[3].Value, connection);
            }
            sql = Regex.Replace(sql, @"@@IDENTITY", "last_insert_rowid()", Options);
            sql = Regex.Replace(sql, @"INFORMATION_SCHEMA\.COLUMNS", InformationSchemaColumns, Options);
            sql = Regex.Replace(sql, @"INFORMATION_SCHEMA\.TABLES", InformationSchemaTables, Options);
            sql = Regex.Replace(sql, @"\bint\s+IDENTITY\s*\(\s*\d+\s*,\s*\d+\s*\)", "INTEGER PRIMARY KEY AUTOINCREMENT", Options);
            Match top = Regex.Match(sql, @"^(\s*SELECT\s+)TOP\s*\(?\s*(\d+)\s*\)?\s*", Options);
            if (top.Success)
            {
                sql = top.Groups[1].Value + sql.Substring(top.Length).TrimEnd(' ', ';') + " LIMIT " + top.Groups[2].Value;
            }
            Match update = Regex.Match(sql, @"^\s*UPDATE\s+(\w+)\s+SET\s", Options);
            if (update.Success)
            {
                // SQLite takes only plain column names as assignment targets.
                Match where = Regex.Match(sql.Substring(update.Length), @"\sWHERE\s", Options);
                int end = where.Success ? update.Length + where.Index : sql.Length;
                string set = Regex.Replace(sql.Substring(update.Length, end - update.Length), @"\b" + update.Groups[1].Value + @"\.", "", Options);
                sql = sql.Substring(0, update.Length) + set + sql.Substring(end);
            }
            return sql;
        }

        /// <summary>
        /// SQLite has no ALTER COLUMN: the table is rebuilt from its own CREATE TABLE text with the
        /// column's declared type changed, so INFORMATION_SCHEMA.COLUMNS then reports the new type.
        /// </summary>
        private static string AlterColumn(string table, string column, string type, SqliteConnection connection)
        {
            string create;
            using (SqliteCommand cmd = connection.CreateCommand())
            {
                cmd.CommandText = "SELECT sql FROM sqlite_master WHERE type = 'table' AND name = @name";
                cmd.Parameters.Add(new SqliteParameter("@name", table));
                create = cmd.ExecuteScalar() as string;
            }
            if (create == null)
            {
                throw new SqlCeException("The specified table does not exist. [ " + table + " ]", 25046);
            }
            string temp = table + "__ALTER";
            create = Regex.Replace(create, @"^\s*CREATE\s+TABLE\s+\S+", "CREATE TABLE " + temp, Options);
            create = Regex.Replace(create, @"([(,]\s*)(" + column + @"\s+)\w+(\s*\(\s*\d+\s*\))?", m => m.Groups[1].Value + m.Groups[2].Value + type, Options);
            return "SAVEPOINT ALTER_COLUMN; " + create + "; INSERT INTO " + temp + " SELECT * FROM " + table +
                "; DROP TABLE " + table + "; ALTER TABLE " + temp + " RENAME TO " + table + "; RELEASE ALTER_COLUMN;";
        }
    }
}
