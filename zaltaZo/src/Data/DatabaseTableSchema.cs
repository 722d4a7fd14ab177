/*
 * One row of DbSource.GetTableSchema output; only its table name, column name and length are
 * filled.
 */
namespace zaltaZo.Data
{
    public class DatabaseTableSchema
    {
        public string TABLE_NAME { get; set; }
        public string COLUMN_NAME { get; set; }
        public int COLUMN_LENGTH { get; set; }
        public int ORDINAL_POSITION { get; set; }
        public bool IS_TABLE { get; set; }
    }
}
