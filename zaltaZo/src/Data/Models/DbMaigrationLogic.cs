/*
 * Alters the CONFIG_INFO_DAT schema when the database version cached in AppCache has one specific
 * value, and reports through a bool whether that step succeeded.
 */
using zaltaZo.Common.Utils;

namespace zaltaZo.Data.Models
{
    /// <summary>
	/// データベース用ロジック
	/// </summary>
    public class DbMaigrationLogic 
    {
        private const string __MSG = "アップデートのためデータベースの更新が必要になります。\n「はい」をクリックした場合には自動的にデータベースを更新します。";

        /// <summary>
        /// データベースソース
        /// </summary>
        protected DbSource _ds;

        /// <summary>
        /// The cache instance is fetched when the object is created and supplies DB_VERSION.
        /// </summary>
        AppCache _hanamaruCache = AppCache.GetInstance(); 

        #region DBアップデート
        public enum MIGRATION_DB_NAME : int {
            CONFIG_DB = 1,
            SYUKEI_DB = 2,
            TSUCHI_DB = 3,
        }
        public DbMaigrationLogic()
        {
        }

        public bool ExcuteMigrationOfConfigData()
        {
            try
            { 
                int dbVer = this._hanamaruCache.AppConfigInfo.DB_VERSION;
                // Only this exact version runs the ALTER; any other version skips it and returns
                // true.
                if(dbVer == 20160401){
                    // Changes KEY_VALUE to nvarchar(512).
                    string sql = "ALTER TABLE CONFIG_INFO_DAT ALTER COLUMN KEY_VALUE nvarchar(512);";
                    if (!this._ds.ExecuteNonQuery(sql))
                    {
                        return false;
                    }
                }
            }
            catch (System.Exception e)
            {
                LoggerWrap.Warning(e.Message, e.StackTrace);
                // A thrown error is logged and reported as a failed migration.
                return false;
            }

            // Returns true only when no schema change was needed or the change succeeded.
            return true;
        }

        #endregion
    }
}
