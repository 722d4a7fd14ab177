
/*
 * Exposes one shared instance, created by a static field initializer and returned by GetInstance;
 * DBNAME is also used by ConfigDataContext as its database name.
 */
using zaltaZo;
using zaltaZo.Common.Utils;

namespace zaltaZo.Data
{
    public class ConfigDataSource
    {
        public const string DBNAME = "ConfigData2023.sdf";
        private static readonly ConfigDataSource _instance = new ConfigDataSource(ConfigDataSource.DBNAME);

        private ConfigDataSource()
        {
        }

        public static ConfigDataSource GetInstance()
        {
            return _instance;
        }

        public ConfigDataSource(string dbName)
        {
        }
    }
}
