/*
 * Base for data access over a DbSource held in _ds, which nothing here assigns, so derived code
 * must set it before these methods do anything. Connect, DisConnect and IsOpen skip a null _ds and
 * log any exception as a warning instead of throwing, and Dispose simply disconnects.
 * CheckDbMigration guards the config-table migration with a flag in the AppCache instance, setting
 * it only after ExcuteMigrationOfConfigData reports success.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using zaltaZo.Common.Utils;
using zaltaZo.Data.Enums;


namespace zaltaZo.Data.Models
{
    public class BaseDataContext : IDisposable
    {
        #region メンバ

        protected DbSource _ds;

        /// <summary>
        /// SQL文:Databaseのテーブル構成
        /// </summary>
        private const string __SQL_DB_TABLE_SCHEMA = "SELECT TABLE_NAME, COLUMN_NAME, CHARACTER_MAXIMUM_LENGTH" +
                                                     " FROM INFORMATION_SCHEMA.COLUMNS";

        #endregion

        public CONNECT_ERR ConectionErr => _ds.CnnectionErr;

        /// <summary>
        /// Returns false when _ds is null or its IsOpen throws.
        /// </summary>
        public bool IsOpen()
        {
            try
            {
                if (_ds != null)
                    return _ds.IsOpen();
            }
            catch (Exception e)
            {
                LoggerWrap.Warning(e.Message, e.StackTrace);
            }

            return false;
        }

        public void Connect(bool isParallel = false)
        {
            try
            {
                if (_ds != null)
                    _ds.Connect(null, isParallel);
            }
            catch (Exception e)
            {
                LoggerWrap.Warning(e.Message, e.StackTrace);
            }
        }

        public void DisConnect()
        {
            try
            {
                if (_ds != null) _ds.DisConnect();
            }
            catch (Exception e)
            {
                LoggerWrap.Warning(e.Message, e.StackTrace);
            }
        }

        public void Dispose()
        {
            DisConnect();
        }

        /// <summary>
        /// Returns true on every path, so callers cannot see whether migration ran or failed. Only
        /// CONFIG_DB is handled; SYUKEI_DB and TSUCHI_DB do nothing. A failed migration leaves the
        /// flag false, so the next call retries it.
        /// </summary>
        public bool CheckDbMigration(string dbName, MIGRATION_DB_TYPE dbType)
        {
            try
            {
                //設定情報管理DB
                if (dbType == MIGRATION_DB_TYPE.CONFIG_DB)
                {
                    if (!_hanamaruCache.IS_DB_CHECK_OF_CONFIG_DAT)
                        if (ExcuteMigrationOfConfigData())
                            _hanamaruCache.IS_DB_CHECK_OF_CONFIG_DAT = true;
                }
            }
            catch (Exception e)
            {
                LoggerWrap.Warning(e.Message, e.StackTrace);
            }

            return true;
        }

        /// <summary>
        /// Returns false only when an exception is caught, which is logged as an error; a closed
        /// connection, a null schema or a missing column all return true with no change.
        /// </summary>
        public bool ExcuteMigrationOfConfigData()
        {
            try
            {
                var result = new List<DatabaseTableSchema>();
                result = _ds.GetTableSchema();

                if (IsOpen() && result != null)
                {
                    //	KEY_VALUEのMAX長を現行より大きくする
                    var schema = result.FirstOrDefault(q =>
                        q.TABLE_NAME == "CONFIG_INFO_DAT" &&
                        q.COLUMN_NAME == "KEY_VALUE");
                    // Example: a reported length of 256 triggers the ALTER to nvarchar(512); 512
                    // or more leaves the column as it is.
                    if (schema != null && schema.COLUMN_LENGTH < 512)
                    {
                        const string alterCommand = "ALTER TABLE CONFIG_INFO_DAT" + " ALTER COLUMN KEY_VALUE " +
                                                    "nvarchar" + "(512)" + ";";
                        _ds.ExecuteNonQuery(alterCommand);
                    }
                }
            }
            catch (Exception e)
            {
                LoggerWrap.Error(e.Message, e.StackTrace);
                return false;
            }

            return true;
        }

        public enum MIGRATION_DB_TYPE
        {
            CONFIG_DB = 1,
            SYUKEI_DB = 2,
            TSUCHI_DB = 3
        }

        protected AppCache _hanamaruCache = AppCache.GetInstance();
    }
}
