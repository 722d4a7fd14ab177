using System;

namespace zaltaZo.Data
{

    /// <summary> 
    /// 実データ格納用のテーブルにアタッチできます 
    /// </summary> 
    [AttributeUsage(AttributeTargets.Class)]
    public class DbTableAttr : Attribute
    {
        /// <summary> データベース名 </summary> 
        public string DbName { get; set; }
    }

    /// <summary> 
    /// 実データ格納用のフィールドにアタッチできます 
    /// </summary> 
    [AttributeUsage(AttributeTargets.Property)]
    public class DbColumnAttr : Attribute
    {
        /// <summary> Null を含む </summary> 
        public bool IsNull { get; set; }

        /// <summary> テーブルの主キー </summary> 
        public bool IsPrimeryKey { get; set; }

        /// <summary> AutoIncrement </summary> 
        public bool IsAutoIncrement { get; set; }
    }
}
