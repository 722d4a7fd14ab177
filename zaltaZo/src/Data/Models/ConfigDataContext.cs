/*
 * Builds the context for the configuration database. ReloadConfigDataContext sets the database
 * base path in AppCache, creates one DbSource for ConfigDataSource.DBNAME under the path read back
 * from AppCache, and sets its connection string. It then gives that single source to each of seven
 * table models, which it exposes as public fields. The instance constructor runs this reload, and
 * the static constructor builds one shared context that GetSharedConfigDataContext returns.
 * Calling the reload again replaces the source and every model field, so references taken to the
 * old models keep using the old source.
 */
using zaltaZo;
using zaltaZo.Common.Utils;
using System.Windows.Forms;

namespace zaltaZo.Data.Models
{
    /// <summary>
    /// 設定データのコンテキスト
    /// </summary>
    public class ConfigDataContext : BaseDataContext
    {
        //変更時は[ConfigDataSource.cs] も合わせて変更する事！
        public const string DBNAME = ConfigDataSource.DBNAME;
        public ConfigInfoDatModel CONFIG_INFO_DAT;
        public TeacherDatModel TEACHER_DAT;
        public ClassAssignDatModel CLASS_ASSIGN_DAT;
        public JidoDatModel JIDO_DAT;
        public TestSettingDatModel TEST_SETTING_DAT;
        public GakkiSettingDatModel GAKKI_SETTING_DAT;
        public KyokaLockDatModel KYOKA_LOCK_DAT;

        protected static ConfigDataContext sharedCtx = null;
        /// <summary>
        /// A static constructor runs once, before the type is first used; if the reload throws
        /// here, the error surfaces as a TypeInitializationException on that first use.
        /// </summary>
        static ConfigDataContext()
        {
            sharedCtx = new ConfigDataContext();
        }

        /// <summary>
        /// Because this constructor is public, callers can also create separate contexts, each with
        /// its own DbSource apart from the shared one.
        /// </summary>
        public ConfigDataContext()
        {
            this.ReloadConfigDataContext();
        }

        public static ConfigDataContext GetSharedConfigDataContext()
        {
            return ConfigDataContext.sharedCtx;
        }

        public bool CheckDbMigration()
        {
            // This passes the configuration database name and the CONFIG_DB migration kind to the
            // base class check.
            return this.CheckDbMigration(DBNAME, MIGRATION_DB_TYPE.CONFIG_DB);
        }

        public void ReloadConfigDataContext()
        {
            LoggerWrap.Analyze(PerformanceEnum.Load, "AppCache.GetInstance().SeDbBasePath_S");
            // This runs before BaseDbPath is read on the next step, so the DbSource below is built
            // from the path just set from the user database path and the startup folder.
            AppCache.GetInstance().SeDbBasePath(Util.GetUserDbPath(), Application.StartupPath);
            LoggerWrap.Analyze(PerformanceEnum.Load, "AppCache.GetInstance().SeDbBasePath_E");

            LoggerWrap.Analyze(PerformanceEnum.Load, "AppCache.GetInstance().BaseDbPath_S");
            string basepath = AppCache.GetInstance().BaseDbPath;
            LoggerWrap.Analyze(PerformanceEnum.Load, "AppCache.GetInstance().BaseDbPath_E");

            LoggerWrap.Analyze(PerformanceEnum.Load, "new DbSource_S");
            this._ds = new DbSource(DBNAME, basepath);
            LoggerWrap.Analyze(PerformanceEnum.Load, "new DbSource_E");

            LoggerWrap.Analyze(PerformanceEnum.Load, "new _ds.SetConnectionString_S");
            // The connection string is set before any model receives the source, so all seven
            // models get a source that is already configured.
            this._ds.SetConnectionString();
            LoggerWrap.Analyze(PerformanceEnum.Load, "new _ds.SetConnectionString_E");

            LoggerWrap.Analyze(PerformanceEnum.Load, "new ConfigInfoDatModel_S");
            // Every model below receives this same _ds, so they share one connection setup; they
            // must be created after the source, or they would hold the previous or a null source.
            this.CONFIG_INFO_DAT = new ConfigInfoDatModel(this._ds);
            LoggerWrap.Analyze(PerformanceEnum.Load, "new ConfigInfoDatModel_E");

            LoggerWrap.Analyze(PerformanceEnum.Load, "new TeacherDatModel_S");
            this.TEACHER_DAT = new TeacherDatModel(this._ds);
            LoggerWrap.Analyze(PerformanceEnum.Load, "new TeacherDatModel_E");

            LoggerWrap.Analyze(PerformanceEnum.Load, "new ClassAssignDatModel_S");
            this.CLASS_ASSIGN_DAT = new ClassAssignDatModel(this._ds);
            LoggerWrap.Analyze(PerformanceEnum.Load, "new ClassAssignDatModel_E");

            LoggerWrap.Analyze(PerformanceEnum.Load, "new JidoDatModel_S");
            this.JIDO_DAT = new JidoDatModel(this._ds);
            LoggerWrap.Analyze(PerformanceEnum.Load, "new JidoDatModel_E");

            LoggerWrap.Analyze(PerformanceEnum.Load, "new TestSettingDatModel_S");
            this.TEST_SETTING_DAT = new TestSettingDatModel(this._ds);
            LoggerWrap.Analyze(PerformanceEnum.Load, "new TestSettingDatModel_E");

            LoggerWrap.Analyze(PerformanceEnum.Load, "new GakkiSettingDatModel_S");
            this.GAKKI_SETTING_DAT = new GakkiSettingDatModel(this._ds);
            LoggerWrap.Analyze(PerformanceEnum.Load, "new GakkiSettingDatModel_E");

            LoggerWrap.Analyze(PerformanceEnum.Load, "new KyokaLockDatModel_S");
            this.KYOKA_LOCK_DAT = new KyokaLockDatModel(this._ds);
            LoggerWrap.Analyze(PerformanceEnum.Load, "new KyokaLockDatModel_E");
        }
    }
}
