/*
 * Wraps one SQL Server Compact connection and maps classes to tables by reflection: the class name
 * is used as the table name and each public property as a column and @parameter of the same name.
 * Callers build the connection string, call Connect, then run plain SQL or typed Insert, Delete
 * and FillData calls, and finally DisConnect. For repeated writes there are two prepared-command
 * slots, each with the list of property names it binds. SetPrepareOfInsert fills the first slot
 * and SetPrepareOfUpdate the second; ExecuteParametrerOfInsert and ExecuteParametrerOfUpdate copy
 * one entity's values into that slot and run it. Most methods catch exceptions, log them and
 * return false, 0, null or an empty result instead of throwing.
 */
namespace zaltaZo.Data
{
    using zaltaZo.Base.Extensions;
    using zaltaZo.Common.Utils;
    using System;
    using System.Collections.Generic;
    using System.Data;
    using System.Data.SqlServerCe;
    using System.IO;
    using System.Reflection;
    using System.Text;

    public class DbSource
    {
        /// <summary>
        /// _dbName and _dbPath are joined by SetConnectionString; the one- and zero-argument
        /// constructors leave _dbPath null, and Path.Combine then throws there.
        /// </summary>
        private string _dbName;
        private string _dbPath;
        /// <summary>
        /// Set only by SetConnectionString; Connect uses it when it is given a null string.
        /// </summary>
        private string _connectionString;
        /// <summary>
        /// Replaced by a new connection object whenever Connect finds it null or not open; IsOpen
        /// reads its state.
        /// </summary>
        protected SqlCeConnection _cn;
        /// <summary>
        /// Property names bound in the first (insert) slot's command; ExecuteParametrer skips any
        /// property that is not listed. The second set of fields serves the update slot in the same
        /// way.
        /// </summary>
        private List<string> _prepareKeysOfFirst;
        private List<string> _prepareKeysOfSecond;
        private SqlCeCommand _sqlCommandOfFirst;
        private SqlCeCommand _sqlCommandOfSecond;
        public int _lastInsertId = -1;
        /// <summary>
        /// Set when Open succeeds; DisConnect prints the elapsed milliseconds since this moment.
        /// </summary>
        private DateTime _startDt;

        public DbSource(string dbName, string dbPath)
        {
            _dbName = dbName;
            _dbPath = dbPath;
        }

        public DbSource(string dbName)
        {
            _dbName = dbName;
        }

        public DbSource()
        {
        }

        /// <summary>
        /// Category of the last failed open attempt in Connect. A later successful Connect does not
        /// clear it.
        /// </summary>
        public Enums.CONNECT_ERR CnnectionErr { get; private set; }

        public bool IsOpen()
        {
            return _cn != null && _cn.State == ConnectionState.Open;
        }

        public void Reset()
        {
            // Only drops references to the prepared commands and the first key list; nothing is
            // disposed. A slot must be prepared again before ExecuteParametrer can use it.
            _prepareKeysOfFirst = null;
            _sqlCommandOfFirst = null;
            _sqlCommandOfSecond = null;
        }

        public void Connect(string conStr, bool isParallel = false)
        {
            try
            {
                // A null argument falls back to the string built by SetConnectionString.
                conStr = conStr != null ? conStr : _connectionString;
                // An open connection is kept as it is, and the passed string is then ignored.
                if (_cn == null || _cn.State != ConnectionState.Open)
                {
                    _cn = new SqlCeConnection(conStr);
                    // These counters are passed by ref to DbLockUtil, so their values carry over
                    // between retries within this one Connect call.
                    int retryTime = 0;
                    int logId = 0;
                    while (true)
                    {
                        try
                        {
                            _cn.Open();
                            _startDt = DateTime.Now;
                            break;
                        }
                        catch (SqlCeException ex)
                        {
                            LoggerWrap.Error(ex.Message, ex.StackTrace);
                            // This native error is the one mapped to EXCLUSION_DB. Unless
                            // isParallel is set, the loop retries when ShareLockAndThreadSleep
                            // returns true, or else when RetryMessage returns true; otherwise it
                            // reaches the break and the connection stays closed.
                            if (ex.NativeError == 25035)
                            {
                                CnnectionErr = Enums.CONNECT_ERR.EXCLUSION_DB;
                                if (!isParallel)
                                {
                                    bool isRetryCommand = DbLockUtil.ShareLockAndThreadSleep(ref retryTime, ref logId);
                                    if (isRetryCommand)
                                    {
                                        continue;
                                    }
                                    else if (DbLockUtil.RetryMessage(CnnectionErr))
                                    {
                                        continue;
                                    }
                                }
                            }
                            else if (ex.NativeError == 25009)
                            {
                                // Mapped to UNFOUND_DB, this case has no sleep step: it retries
                                // only when not parallel and RetryMessage returns true.
                                CnnectionErr = Enums.CONNECT_ERR.UNFOUND_DB;
                                if (!isParallel && DbLockUtil.RetryMessage(CnnectionErr))
                                {
                                    continue;
                                }
                            }
                            else
                            {
                                // Any other SqlCeException ends the loop at once, with no retry.
                                CnnectionErr = Enums.CONNECT_ERR.UNKNOWN_CAUSE_DB;
                            }
                            // Nothing is thrown on failure, so callers must check IsOpen or
                            // CnnectionErr afterwards.
                            break;
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                // Catches failures that are not SqlCeException, such as one raised while creating
                // the connection, and only logs them.
                LoggerWrap.Warning(ex.Message, ex.StackTrace);
            }
        }

        public void DisConnect()
        {
            try
            {
                // Does nothing when the connection is already closed. After Close and Dispose, _cn
                // stays non-null, but IsOpen then reports false, so the next Connect builds a new
                // connection.
                if (_cn != null && _cn.State == ConnectionState.Open)
                {
                    _cn.Close();
                    _cn.Dispose();
                    DateTime ed = DateTime.Now;
                    Console.WriteLine((ed - _startDt).TotalMilliseconds);
                }
            }
            catch (Exception ex)
            {
                LoggerWrap.Warning(ex.Message, ex.StackTrace);
            }
        }

        public void ClearCommandText()
        {
            // Both slots must have been prepared before this is called, and nothing here catches.
            // The fields keep pointing at the disposed commands.
            _sqlCommandOfFirst.Dispose();
            _sqlCommandOfSecond.Dispose();
        }

        public bool SetConnectionString()
        {
            string dbPath = System.IO.Path.Combine(_dbPath, _dbName);
            // Exclusive mode keeps other processes from opening the file while this connection is
            // open, which is what Connect's EXCLUSION_DB retry waits on. The method returns true
            // unconditionally.
            _connectionString = "Data Source=" + dbPath + ";Password=\"YOUR_DB_PASSWORD\";;mode='Exclusive'";
            return true;
        }

        public void SetPrepare<T>(string strCommandText)
        {
            // Prepares into the first slot.
            this.SetPrepare<T>(strCommandText, false);
        }

        public void SetPrepare<T>(string strCommandText, bool isUseSecond)
        {
            try
            {
                // When the connection is closed nothing happens, and the slot keeps its previous
                // command and key list.
                if (this.IsOpen())
                {
                    List<String> keysList = new List<string>();
                    Type entityType = typeof(T);
                    PropertyInfo[] properties = TypeEx.GetPropertiesWithCache(entityType);
                    SqlCeCommand cmd = _cn.CreateCommand();
                    if (!isUseSecond)
                    {
                        // The command is stored in its slot before its parameters are added. If a
                        // later step throws, the slot holds the half-built command while its key
                        // list keeps its old value.
                        _sqlCommandOfFirst = cmd;
                    }
                    else
                    {
                        _sqlCommandOfSecond = cmd;
                    }
                    cmd.CommandText = strCommandText;
                    foreach (PropertyInfo p in properties)
                    {
                        // A property is bound only if "@Name" occurs after position 0 of the text.
                        // The match is by substring: with properties Id and IdX and text holding
                        // only @IdX, Id is bound as well.
                        if (strCommandText.IndexOf("@" + p.Name) > 0)
                        {
                            ToParameterDBType(ref cmd, p, "@" + p.Name);
                            // The name is recorded even when ToParameterDBType added no parameter
                            // for an unmapped type. ExecuteParametrer then fails on that name and
                            // returns 0.
                            keysList.Add(p.Name);
                        }
                    }
                    cmd.Prepare();
                    if (!isUseSecond)
                    {
                        _prepareKeysOfFirst = keysList;
                    }
                    else
                    {
                        _prepareKeysOfSecond = keysList;
                    }
                }
            }
            catch (Exception ex)
            {
                LoggerWrap.Error(ex.Message, ex.StackTrace);
                Console.Write(ex.Message);
            }
        }

        public List<DatabaseTableSchema> GetTableSchema()
        {
            List<DatabaseTableSchema> tableSchemaDataList = new List<DatabaseTableSchema>();
            try
            {
                string strSql = "SELECT TABLE_NAME, COLUMN_NAME, CHARACTER_MAXIMUM_LENGTH FROM INFORMATION_SCHEMA.COLUMNS";
                if (this.IsOpen())
                {
                    SqlCeCommand cmd = _cn.CreateCommand();
                    cmd.CommandText = strSql;
                    using (SqlCeDataReader sdr = cmd.ExecuteReader())
                    {
                        int table_name = sdr.GetOrdinal("TABLE_NAME");
                        int col_name = sdr.GetOrdinal("COLUMN_NAME");
                        int col_len = sdr.GetOrdinal("CHARACTER_MAXIMUM_LENGTH");
                        while (sdr.Read())
                        {
                            DatabaseTableSchema m = new DatabaseTableSchema();
                            m.TABLE_NAME = sdr.GetString(table_name);
                            m.COLUMN_NAME = sdr.GetString(col_name);
                            // Columns without a character length read as null and are stored as
                            // -1. ORDINAL_POSITION and IS_TABLE are never filled here.
                            if (!sdr.IsDBNull(col_len))
                            {
                                m.COLUMN_LENGTH = sdr.GetInt32(col_len);
                            }
                            else
                            {
                                m.COLUMN_LENGTH = -1;
                            }
                            tableSchemaDataList.Add(m);
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                LoggerWrap.Error(ex.Message, ex.StackTrace);
                Console.Write(ex.Message);
            }
            // Empty when the connection is closed. After an error partway through reading, the
            // rows read so far are still returned.
            return tableSchemaDataList;
        }

        public int ExecuteCount(string strSql)
        {
            try
            {
                if (this.IsOpen())
                {
                    SqlCeCommand cmd = _cn.CreateCommand();
                    cmd.CommandText = strSql;
                    // The unboxing cast needs a boxed Int32. A null or another numeric type
                    // throws, gets logged, and 0 comes back, which looks the same as a real count
                    // of zero.
                    return (int)cmd.ExecuteScalar();
                }
            }
            catch (Exception ex)
            {
                LoggerWrap.Error(ex.Message, ex.StackTrace);
                Console.Write(ex.Message);
            }
            return 0;
        }

        public SqlCeDataReader ExecuteQuery(string strSql)
        {
            SqlCeDataReader sdr = null;
            try
            {
                if (this.IsOpen())
                {
                    SqlCeCommand cmd = _cn.CreateCommand();
                    cmd.CommandText = strSql;
                    // The reader is handed back open; the caller must close it.
                    sdr = cmd.ExecuteReader();
                }
            }
            catch (Exception ex)
            {
                LoggerWrap.Error(ex.Message, ex.StackTrace);
                Console.Write(ex.Message);
            }
            // Null when the connection is closed or the query failed.
            return sdr;
        }

        public object ExecuteScalarQuery(string strSql)
        {
            SqlCeDataReader sdr = null;
            try
            {
                if (this.IsOpen())
                {
                    SqlCeCommand cmd = _cn.CreateCommand();
                    cmd.CommandText = strSql;
                    return cmd.ExecuteScalar();
                }
            }
            catch (Exception ex)
            {
                LoggerWrap.Warning(ex.Message, ex.StackTrace);
            }
            // sdr is never assigned, so this fallback is null. A query that returns no rows also
            // yields null from ExecuteScalar.
            return sdr;
        }

        public bool ExecuteNonQuery(string strSql)
        {
            var is_no_error = false;
            try
            {
                if (this.IsOpen())
                {
                    SqlCeCommand cmd = _cn.CreateCommand();
                    cmd.CommandText = strSql;
                    // Success means exactly one affected row. An UPDATE that touches 0 or 3 rows
                    // returns false even though it ran.
                    is_no_error = cmd.ExecuteNonQuery() == 1;
                }
            }
            catch (Exception ex)
            {
                LoggerWrap.Error(ex.Message, ex.StackTrace);
                Console.Write(ex.Message);
            }
            return is_no_error;
        }

        public int ExecuteParametrer<T>(T entityData)
        {
            // Uses the first slot.
            return this.ExecuteParametrer<T>(entityData, false);
        }

        public int ExecuteParametrer<T>(T entityData, bool isUseSecond)
        {
            Int32 queryResult = 0;
            // Picks the slot's command and key list. If the slot was never prepared, the null cmd
            // throws on the next line inside the try, and 0 is returned.
            SqlCeCommand cmd = isUseSecond ? _sqlCommandOfSecond : _sqlCommandOfFirst;
            List<string> keysList = isUseSecond ? _prepareKeysOfSecond : _prepareKeysOfFirst;

            try
            {
                // Case-sensitive prefix test, which text from CreateCommandTextOfInsert passes.
                // Auto-increment properties are skipped only for insert text, so an UPDATE's WHERE
                // can still bind them.
                bool isInsert = cmd.CommandText.StartsWith("INSERT") ? true : false;
                if (IsOpen())
                {
                    Type entityType = typeof(T);
                    PropertyInfo[] properties = TypeEx.GetPropertiesWithCache(entityType);
                    object propValue;
                    foreach (PropertyInfo p in properties)
                    {
                        if (isInsert && IsAutoIncrement(p))
                        {
                            continue;
                        }
                        if (!keysList.Contains(p.Name))
                        {
                            continue;
                        }
                        propValue = p.GetValue(entityData, null);
                        if (propValue != null)
                        {
                            cmd.Parameters["@" + p.Name].Value = propValue;
                        }
                        else
                        {
                            this.SetNullValue(ref cmd, p, p.Name);
                        }
                    }
                    // Returns the affected row count. The parameters keep this entity's values
                    // until the next call overwrites them.
                    queryResult = cmd.ExecuteNonQuery();
                }
            }
            catch (Exception ex)
            {
                LoggerWrap.Error(ex.Message, ex.StackTrace);
                Console.Write(ex.Message);
            }
            return queryResult;
        }

        public bool Insert<T>(T entityData)
        {
            bool isNoError = false;

            try
            {
                // _cn is used unchecked here. Before any Connect it is null, which throws inside
                // the try, and false is returned.
                if (_cn.State == ConnectionState.Open)
                {
                    Type entityType = typeof(T);
                    PropertyInfo[] properties = TypeEx.GetPropertiesWithCache(entityType);
                    // A fresh command on each call, so the parameters added while building the
                    // text never pile up.
                    SqlCeCommand cmd = _cn.CreateCommand();
                    // {0} in the template becomes the class name. For example, class Item with Id
                    // (auto-increment) and Name gives INSERT INTO Item (Name) VALUES (@Name);
                    string stmt = string.Format(CreateSqlPramaterStatementOfInsert(ref cmd, properties), entityType.Name);
                    if (stmt != null)
                    {
                        object propValue;
                        bool hasAutoIncrement = false;

                        cmd.CommandText = stmt;
                        foreach (PropertyInfo p in properties)
                        {
                            if (IsAutoIncrement(p))
                            {
                                hasAutoIncrement = true;
                                continue;
                            }
                            propValue = p.GetValue(entityData, null);
                            if (propValue != null)
                            {
                                // A property whose type ToParameterDBType does not map has no
                                // parameter. This indexer then throws, and Insert returns false.
                                cmd.Parameters["@" + p.Name].Value = propValue;
                            }
                            else
                            {
                                this.SetNullValue(ref cmd, p, p.Name);
                            }
                        }
                        if (cmd.ExecuteNonQuery() > 0)
                        {
                            isNoError = true;
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                LoggerWrap.Error(ex.Message, ex.StackTrace);
                Console.Write(ex.Message);
            }
            return isNoError;
        }

        public int GetLastInserId()
        {
            // Reads @@IDENTITY on this connection, so call it right after an insert on the same
            // DbSource. Nothing is caught: a null or closed connection, or a null identity, throws
            // to the caller.
            SqlCeCommand cmd = _cn.CreateCommand();
            cmd.CommandText = "SELECT @@IDENTITY as NEW_ID;";
            return System.Convert.ToInt32(cmd.ExecuteScalar());
        }

        public bool Insert<T>(List<T> entityData)
        {
            bool isNoError = false;
            try
            {
                if (_cn.State == ConnectionState.Open)
                {
                    Type entityType = typeof(T);
                    PropertyInfo[] properties = TypeEx.GetPropertiesWithCache(entityType);
                    // One command and one parameter set serve every item; only the values change
                    // between runs.
                    SqlCeCommand cmd = _cn.CreateCommand();
                    string stmt = string.Format(CreateSqlPramaterStatementOfInsert(ref cmd, properties), entityType.Name);
                    if (stmt != null)
                    {
                        object propValue;
                        cmd.CommandText = stmt;
                        // An empty list runs nothing and returns true.
                        for (int i = 0; i < entityData.Count; i++)
                        {
                            foreach (PropertyInfo p in properties)
                            {
                                if (IsAutoIncrement(p))
                                {
                                    continue;
                                }
                                propValue = p.GetValue(entityData[i], null);
                                if (propValue != null)
                                {
                                    cmd.Parameters["@" + p.Name].Value = propValue;
                                }
                                else
                                {
                                    this.SetNullValue(ref cmd, p, p.Name);
                                }
                            }
                            // An item that inserts no row throws to the catch, and false is
                            // returned. Items inserted before it stay in the table, since no
                            // transaction is used here.
                            if (cmd.ExecuteNonQuery() == 0)
                            {
                                throw new Exception("エラーが発生しました");
                            }
                        }
                        isNoError = true;
                    }
                }
            }
            catch (Exception ex)
            {
                LoggerWrap.Error(ex.Message, ex.StackTrace);
                Console.Write(ex.Message);
            }
            return isNoError;
        }

        public bool UpdateFullQuery(string statement)
        {
            bool isNoError = false;
            try
            {
                if (this.IsOpen())
                {
                    SqlCeCommand cmd = _cn.CreateCommand();
                    string stmt = statement;
                    if (stmt != null)
                    {
                        cmd.CommandText = stmt;
                        // True when at least one row changed, unlike ExecuteNonQuery, which needs
                        // exactly one. Any kind of statement runs here, not only UPDATE.
                        return cmd.ExecuteNonQuery() > 0;
                    }
                }
            }
            catch (Exception ex)
            {
                LoggerWrap.Error(ex.Message, ex.StackTrace);
                Console.Write(ex.Message);
            }
            return isNoError;
        }

        public bool Delete<T>(string condition)
        {
            bool isNoError = false;
            try
            {
                if (this.IsOpen())
                {
                    Type entityType = typeof(T);
                    PropertyInfo[] properties = TypeEx.GetPropertiesWithCache(entityType);
                    SqlCeCommand cmd = _cn.CreateCommand();
                    // condition is appended verbatim after the table name, so it must carry its
                    // own WHERE. An empty or null condition gives DELETE FROM Item, which removes
                    // every row. The method returns true whenever the statement runs, even if no
                    // row matched.
                    string stmt = string.Format(CreateSqlStatementOfDelete(), entityType.Name, condition);
                    if (stmt != null)
                    {
                        cmd.CommandText = stmt;
                        cmd.ExecuteNonQuery();
                        return true;
                    }
                }
            }
            catch (Exception ex)
            {
                LoggerWrap.Error(ex.Message, ex.StackTrace);
                Console.Write(ex.Message);
            }
            return isNoError;
        }

        public string CreateSqlStatementOfFields<T>(params string[] invalids)
        {
            StringBuilder sbFields = new StringBuilder();
            try
            {
                Type entityType = typeof(T);
                PropertyInfo[] properties = TypeEx.GetPropertiesWithCache(entityType);
                string entityName = entityType.Name;
                string comma = "";
                string key;
                foreach (PropertyInfo p in properties)
                {
                    // Qualifies each column with the class name, auto-increment ones included. For
                    // example, Item with Id and Name gives Item.Id,Item.Name.
                    key = entityName + "." + p.Name;
                    sbFields.Append(comma);
                    sbFields.Append(key);
                    comma = ",";
                }
            }
            catch (Exception ex)
            {
                LoggerWrap.Warning(ex.Message, ex.StackTrace);
            }
            return sbFields.ToString();
        }

        public string CreateCommandTextOfInsert<T>()
        {
            string strCommand = "";
            StringBuilder sbBase = new StringBuilder();
            StringBuilder sbColumns = new StringBuilder();
            StringBuilder sbValues = new StringBuilder();
            try
            {
                Type entityType = typeof(T);
                PropertyInfo[] properties = TypeEx.GetPropertiesWithCache(entityType);
                sbBase.Append(string.Format("INSERT INTO {0} ", entityType.Name));
                string comma = "";
                string keyValue;
                foreach (PropertyInfo p in properties)
                {
                    // Auto-increment columns are left out so that the database assigns them.
                    // Parameter names equal property names, which is what SetPrepare searches for.
                    if (IsAutoIncrement(p))
                    {
                        continue;
                    }
                    string key = p.Name;
                    keyValue = "@" + p.Name;
                    sbColumns.Append(comma);
                    sbColumns.Append(p.Name);
                    sbValues.Append(comma);
                    sbValues.Append(keyValue);
                    comma = ",";
                }
                // With Item having Id (auto), Name and Qty, the result is INSERT INTO Item
                // (Name,Qty) VALUES (@Name,@Qty);
                sbBase.Append("(" + sbColumns.ToString() + ") VALUES (");
                sbBase.Append(sbValues.ToString() + ");");
                strCommand = sbBase.ToString();
            }
            catch (Exception ex)
            {
                LoggerWrap.Warning(ex.Message, ex.StackTrace);
            }
            // Empty string if building failed.
            return strCommand;
        }

        public string CreateCommandTextOfUpdate<T>(string strCond)
        {
            string strCommand = "";
            var sb = new StringBuilder();
            var sbSet = new StringBuilder();
            try
            {
                Type entityType = typeof(T);
                PropertyInfo[] properties = TypeEx.GetPropertiesWithCache(entityType);

                string comma = "";
                string keyValue;
                foreach (PropertyInfo p in properties)
                {
                    // Every other property goes into SET, so an update overwrites all of them.
                    // Item with Id (auto), Name and Qty gives Name=@Name,Qty=@Qty.
                    if (IsAutoIncrement(p))
                    {
                        continue;
                    }
                    keyValue = string.Format("{0}=@{0}", p.Name);
                    sbSet.Append(comma);
                    sbSet.Append(keyValue);
                    comma = ",";
                }

                // strCond follows SET verbatim and so carries its own WHERE. WHERE Id=@Id gives
                // UPDATE Item SET Name=@Name,Qty=@Qty WHERE Id=@Id, and SetPrepare then binds @Id
                // too.
                strCommand = CreateCommandTextOfUpdate<T>(sbSet.ToString(), strCond);
            }
            catch (Exception ex)
            {
                LoggerWrap.Warning(ex.Message, ex.StackTrace);
            }
            return strCommand;
        }
        public string CreateCommandTextOfUpdate<T>(string strColumns, string strCond)
        {
            string strCommand = "";
            StringBuilder sbBase = new StringBuilder();
            try
            {
                Type entityType = typeof(T);
                // strColumns is a ready SET list such as Qty=@Qty, which lets a caller update only
                // some columns.
                sbBase.Append(string.Format("UPDATE {0} SET {1} {2}", entityType.Name, strColumns, strCond));
                strCommand = sbBase.ToString();
            }
            catch (Exception ex)
            {
                LoggerWrap.Warning(ex.Message, ex.StackTrace);
            }
            return strCommand;
        }

        private String CreateSqlPramaterStatementOfInsert(ref SqlCeCommand cmd, PropertyInfo[] properties)
        {
            // Returns a template with {0} for the table name. It also adds one typed parameter per
            // non-auto-increment property to cmd, so cmd must be fresh or the parameter names
            // repeat.
            StringBuilder sb = new StringBuilder();
            try
            {
                StringBuilder sbFields = new StringBuilder();
                StringBuilder sbValues = new StringBuilder();
                sb.Append("INSERT INTO {0} ");
                string comma = "";
                string keyValue;
                foreach (PropertyInfo p in properties)
                {
                    if (IsAutoIncrement(p))
                    {
                        continue;
                    }
                    string key = p.Name;
                    keyValue = "@" + p.Name;
                    sbFields.Append(comma);
                    sbFields.Append(p.Name);
                    sbValues.Append(comma);
                    sbValues.Append(keyValue);
                    comma = ",";
                    ToParameterDBType(ref cmd, p, keyValue);
                }
                sb.Append("(" + sbFields.ToString() + ") VALUES (");
                sb.Append(sbValues.ToString() + ");");
            }
            catch (Exception ex)
            {
                LoggerWrap.Warning(ex.Message, ex.StackTrace);
            }
            return sb.ToString();
        }

        /// <summary>
        /// Only int?, string, byte?, bool? and DateTime? get a null; other types keep the previous
        /// row's value on reused commands.
        /// </summary>
        private void SetNullValue(ref SqlCeCommand cmd, PropertyInfo p, string colKey)
        {
            try
            {
                Type pt = p.GetType();
                // Matches the exact declared type. A non-nullable int, byte, bool or DateTime
                // never arrives here with null, because GetValue boxes its value.
                if (p.PropertyType.Equals(typeof(int?)))
                {
                    cmd.Parameters["@" + colKey].Value = System.Data.SqlTypes.SqlInt32.Null;
                }
                else if (p.PropertyType.Name == "String")
                {
                    cmd.Parameters["@" + colKey].Value = DBNull.Value;
                }
                else if (p.PropertyType.Equals(typeof(byte?)))
                {
                    cmd.Parameters["@" + colKey].Value = System.Data.SqlTypes.SqlByte.Null;
                }
                else if (p.PropertyType.Equals(typeof(bool?)))
                {
                    cmd.Parameters["@" + colKey].Value = System.Data.SqlTypes.SqlBinary.Null;
                }
                else if (p.PropertyType.Equals(typeof(DateTime?)))
                {
                    cmd.Parameters["@" + colKey].Value = DBNull.Value;
                }
            }
            catch (Exception ex)
            {
                LoggerWrap.Error(ex.Message, ex.StackTrace);
                Console.Write(ex.Message);
            }
        }

        private void ToParameterDBType(ref SqlCeCommand cmd, PropertyInfo p, string colKey)
        {
            //SqlInt32 をセットするときは、 nullable<int> を使う必要がある
            try
            {
                // The plain and nullable forms map to the same SqlDbType. Any other property type,
                // such as decimal or long, gets no parameter.
                if (p.PropertyType.Equals(typeof(int)) || p.PropertyType.Equals(typeof(int?)))
                {
                    cmd.Parameters.Add(colKey, System.Data.SqlDbType.Int);
                }
                else if (p.PropertyType.Equals(typeof(string)))
                {
                    cmd.Parameters.Add(colKey, System.Data.SqlDbType.NVarChar);
                }
                else if (p.PropertyType.Equals(typeof(byte)) || p.PropertyType.Equals(typeof(byte?)))
                {
                    cmd.Parameters.Add(colKey, System.Data.SqlDbType.TinyInt);
                }
                else if (p.PropertyType.Equals(typeof(bool)) || p.PropertyType.Equals(typeof(bool?)))
                {
                    cmd.Parameters.Add(colKey, System.Data.SqlDbType.Bit);
                }
                else if (p.PropertyType.Equals(typeof(DateTime)) || p.PropertyType.Equals(typeof(DateTime?)))
                {
                    cmd.Parameters.Add(colKey, System.Data.SqlDbType.DateTime);
                }
            }
            catch (Exception ex)
            {
                LoggerWrap.Error(ex.Message, ex.StackTrace);
                Console.Write(ex.Message);
            }
        }

        private String CreateSqlStatementOfDelete()
        {
            StringBuilder sb = new StringBuilder();
            try
            {
                // {0} is the table name and {1} the condition text, appended as given.
                sb.Append("DELETE FROM {0} {1}");
            }
            catch (Exception ex)
            {
                LoggerWrap.Warning(ex.Message, ex.StackTrace);
            }
            return sb.ToString();
        }

        /// <summary>
        /// Only DbColumnAttr attributes are inspected; other attributes on a property are ignored.
        /// </summary>
        private bool IsAutoIncrement(PropertyInfo p)
        {

            bool IsAutoIncrement = false;
            // If a property carries several DbColumnAttr, one with IsAutoIncrement set is enough
            // to return true.
            object[] attributes = p.GetCustomAttributes(typeof(DbColumnAttr), false);
            foreach (DbColumnAttr dc in attributes)
            {
                if (dc.IsAutoIncrement)
                {
                    IsAutoIncrement = true;
                    break;
                }
            }
            return IsAutoIncrement;
        }

        public List<T> FillData<T>(SqlCeDataReader sdr) where T : new()
        {
            List<T> lstResult = new List<T>();
            try
            {
                Type type = typeof(T);
                var tuple = TypeEx.GetPropsAndDelegateDic(type);
                var acscorDict = tuple.Item2;
                // Reads the reader to its end but never closes or disposes it.
                while (sdr.Read())
                {
                    T entity = new T();
                    // Each dictionary key is used as a reader column name. A key with no matching
                    // column makes sdr[key] throw; filling stops, and only the entities already
                    // added are returned.
                    foreach (var key in acscorDict.Keys)
                    {
                        var value = sdr[key];
                        // Database nulls are skipped, so those properties keep the values set by
                        // T's constructor.
                        if (value != DBNull.Value)
                        {
                            acscorDict[key].SetValue(entity, value);
                        }
                    }
                    lstResult.Add(entity);
                }
            }
            catch (Exception ex)
            {
                LoggerWrap.Error(ex.Message, ex.StackTrace);
                Console.Write(ex.Message.ToString());
            }
            return lstResult;
        }

        public bool SetPrepareOfInsert<T>()
        {
            bool out_value = true;
            try
            {
                if (this.IsOpen())
                {
                    // Fills the first slot. True comes back even when the connection is closed or
                    // preparing failed, since SetPrepare logs its own errors instead of throwing.
                    string strCommandForPrepareStatement = this.CreateCommandTextOfInsert<T>();
                    this.SetPrepare<T>(strCommandForPrepareStatement);
                }
            }
            catch (Exception ex)
            {
                LoggerWrap.Warning(ex.Message, ex.StackTrace);
                return false;
            }
            return out_value;
        }

        public bool SetPrepareOfUpdate<T>(String strCond)
        {
            bool out_value = true;
            try
            {
                if (this.IsOpen())
                {
                    // Uses the second slot, so one insert and one update can stay prepared at the
                    // same time.
                    string strCommandForPrepareStatement = this.CreateCommandTextOfUpdate<T>(strCond);
                    this.SetPrepare<T>(strCommandForPrepareStatement,true);
                }
            }
            catch (Exception ex)
            {
                LoggerWrap.Warning(ex.Message, ex.StackTrace);
                return false;
            }
            return out_value;
        }
        public bool SetPrepareOfUpdate<T>(String strColumns, string strCond)
        {
            bool out_value = true;
            try
            {
                if (this.IsOpen())
                {
                    string strCommandForPrepareStatement = this.CreateCommandTextOfUpdate<T>(strColumns, strCond);
                    this.SetPrepare<T>(strCommandForPrepareStatement, true);
                }
            }
            catch (Exception ex)
            {
                LoggerWrap.Warning(ex.Message, ex.StackTrace);
                return false;
            }
            return out_value;
        }

        public bool ExecuteParametrerOfUpdate<T>(T data)
        {
            bool out_value = false;
            try
            {
                if (this.IsOpen())
                {
                    // True only when the second slot's command changed at least one row.
                    int result = this.ExecuteParametrer<T>(data,true);
                    if (result > 0)
                    {
                        out_value = true;
                    }
                }
                else
                {
                    out_value = false;
                }

            }
            catch (Exception ex)
            {
                LoggerWrap.Warning(ex.Message, ex.StackTrace);
            }
            return out_value;
        }

        public bool ExecuteParametrerOfInsert<T>(T data)
        {
            bool out_value = false;
            try
            {
                if (this.IsOpen())
                {
                    // Runs the first slot's command; true only when it changed at least one row.
                    int result = this.ExecuteParametrer<T>(data);
                    if (result > 0)
                    {
                        out_value = true;
                    }
                }
                else
                {
                    out_value = false;
                }

            }
            catch (Exception ex)
            {
                LoggerWrap.Warning(ex.Message, ex.StackTrace);
            }
            return out_value;
        }
    }
}
