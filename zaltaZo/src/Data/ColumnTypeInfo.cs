/*
 * Holds one column's description as plain settable properties; nothing here computes, checks or
 * fills values.
 */
namespace zaltaZo.Data
{
    public class ColumnTypeInfo
    {
        public string Index { get; set; }
        public string KeyName { get; set; }
        public string TypeName { get; set; }
        public bool IsNull { get; set; }
        public bool IsPrimeryKey { get; set; }
        public bool IsAutoIncrement { get; set; }
    }
}
