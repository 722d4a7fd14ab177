using System;
using System.Collections.Generic;
using System.Data.SqlServerCe;
using System.IO;
using System.Linq;
using System.Runtime.Serialization.Formatters.Binary;
using System.Transactions;
using System.Windows.Forms;
using System.Xml.Linq;
using zaltaZo.Data;
using zaltaZo.Data.Models;

namespace quateto.Tests.Helpers
{
    /// <summary>
    /// The harness every part's tests use: a temporary db folder holding the three .sdf files made
    /// from the shipped schema (zaltaZo/schema) through the SQL CE stand-in, pointed to by
    /// user_path_setting.xml (key QuatetoDbPath) beside the running program as the installer's
    /// settings would, and AppCache set as the program sets it at login (Login).
    /// </summary>
    public sealed class TestDb : IDisposable
    {
        public static readonly string[] DbNames = { "ConfigData2023", "ShukeiData2023", "TsuchihyoData2023" };

        private static readonly string _settingFile = Path.Combine(Application.StartupPath, "user_path_setting.xml");
        private readonly string _previousSetting;

        public TestDb()
        {
            RootPath = Path.Combine(Path.GetTempPath(), "quateto-tests-" + Guid.NewGuid().ToString("N"));
            DbPath = Path.Combine(RootPath, "db");
            Directory.CreateDirectory(DbPath);
            foreach (string name in DbNames)
            {
                string file = Path.Combine(DbPath, name + ".sdf");
                // An empty file is an empty SQLite database; the stand-in opens only existing files.
                File.WriteAllBytes(file, new byte[0]);
                foreach (string statement in File.ReadAllText(Path.Combine(SchemaFolder(), name + ".sql")).Split(';'))
                {
                    if (statement.Contains("CREATE TABLE"))
                    {
                        Execute(name, statement);
                    }
                }
            }
            _previousSetting = File.Exists(_settingFile) ? File.ReadAllText(_settingFile) : null;
            new XElement("settings", new XElement("setting", new XAttribute("name", "QuatetoDbPath"), new XAttribute("value", RootPath)))
                .Save(_settingFile);
            // The db path as the program takes it: ConfigDataContext reads the setting into AppCache.
            ConfigDataContext.GetSharedConfigDataContext().ReloadConfigDataContext();
        }

        /// <summary>The folder that holds db\.</summary>
        public string RootPath { get; }

        /// <summary>The db folder (AppCache.BaseDbPath).</summary>
        public string DbPath { get; }

        /// <summary>Runs one SQL CE statement on a database of the folder through the stand-in.</summary>
        public int Execute(string dbName, string sql)
        {
            using (var cn = new SqlCeConnection("Data Source=" + Path.Combine(DbPath, dbName + ".sdf")))
            {
                cn.Open();
                SqlCeCommand cmd = cn.CreateCommand();
                cmd.CommandText = sql;
                return cmd.ExecuteNonQuery();
            }
        }

        /// <summary>Puts a pupil of a class into ConfigData.</summary>
        public void AddPupil(int jidoCd, int classCd, string name, int bango, int tensyutu = 0)
        {
            Execute("ConfigData2023", string.Format("INSERT INTO JIDO_DAT (JIDO_CD, CLASS_CD, JIDO_NAME, SYUSSEKI_BANGO, TENSYUTU) VALUES ({0}, {1}, '{2}', {3}, {4})", jidoCd, classCd, name, bango, tensyutu));
        }

        /// <summary>Runs a save as the screens do: one TransactionScope, committed when the save says true.</summary>
        public static bool Save<T>(T dc, Func<T, bool> save) where T : BaseDataContext
        {
            bool saved;
            using (var scope = new TransactionScope())
            {
                dc.Connect(false);
                saved = save(dc);
                if (saved)
                {
                    scope.Complete();
                }
            }
            dc.DisConnect();
            return saved;
        }

        /// <summary>Reads through a data context, as a screen reloads its cache after a save.</summary>
        public static TResult Read<T, TResult>(T dc, Func<T, TResult> read) where T : BaseDataContext
        {
            dc.Connect(false);
            try
            {
                return read(dc);
            }
            finally
            {
                dc.DisConnect();
            }
        }

        /// <summary>Sets one path of user_path_setting.xml beside the running program (e.g. ReportsPath); Dispose puts the file back.</summary>
        public void SetUserPath(string name, string value)
        {
            XElement settings = XElement.Load(_settingFile);
            settings.Elements("setting").Where(s => (string)s.Attribute("name") == name).Remove();
            settings.Add(new XElement("setting", new XAttribute("name", name), new XAttribute("value", value)));
            settings.Save(_settingFile);
        }

        /// <summary>A copy in the test's folder, under the same relative path, of a file the build ships beside the start-up folder's parent (settings\..., reports\...).</summary>
        public string CopyShipped(string relative)
        {
            string target = Path.Combine(RootPath, relative);
            Directory.CreateDirectory(Path.GetDirectoryName(target));
            File.Copy(Path.Combine(Path.GetDirectoryName(Application.StartupPath), relative), target, true);
            return target;
        }

        /// <summary>Writes a master file where the installer puts them beside the program (Masters\); the caller deletes it.</summary>
        public static string WriteMaster<T>(string fileName, List<T> rows)
        {
            string masters = Path.Combine(Application.StartupPath, "Masters");
            Directory.CreateDirectory(masters);
            string file = Path.Combine(masters, fileName);
            using (var stream = File.Create(file))
            {
                new BinaryFormatter().Serialize(stream, rows);
            }
            return file;
        }

        /// <summary>
        /// Sets AppCache as FrmMain does when the login program hands over a teacher code
        /// (PreCacheDataLoadData): configuration rows, term and test settings, class assignments,
        /// the teacher, and the pupils and units in the teacher's charge.
        /// </summary>
        public void Login(int teacherCd)
        {
            AppCache cache = AppCache.GetInstance();
            ConfigDataContext dataCtx = ConfigDataContext.GetSharedConfigDataContext();
            dataCtx.ReloadConfigDataContext();
            dataCtx.Connect(false);
            var sDataCtx = new ShukeiDataContext();
            try
            {
                cache.IsLogin = true;
                cache.AppConfigInfo.SetDataSource(dataCtx.CONFIG_INFO_DAT.FindLlst<CONFIG_INFO_DAT>());
                if (dataCtx.KYOKA_LOCK_DAT.IsConfirmTable("KYOKA_LOCK_DAT", "TABLE"))
                {
                    cache.AppConfigInfo.SetKyokaLockSource(dataCtx.KYOKA_LOCK_DAT.FindLlstBySql<KYOKA_LOCK_DAT>(string.Format("KYOKA_LOCK_DAT.TEACHER_CD={0}", teacherCd)));
                }
                cache.AppRecodeData.GakkiSettingData = dataCtx.GAKKI_SETTING_DAT.FindLlst<GAKKI_SETTING_DAT>();
                cache.AppRecodeData.TestSettingData = dataCtx.TEST_SETTING_DAT.FindLlst<TEST_SETTING_DAT>();
                cache.AppRecodeData.ClassAssignData = dataCtx.CLASS_ASSIGN_DAT.FindLlstByAll();
                cache.LoginInfo.TeacherData = dataCtx.TEACHER_DAT.FindFirstByTeacherCd(teacherCd);
                cache.AppRecodeData.IsLargeFontMode = cache.AppConfigInfo.IS_LARGE_FONT_MODE(teacherCd);
                sDataCtx.Connect(false);
                cache.AppRecodeData.UpdataInChargeData(dataCtx.JIDO_DAT.FindLlst<JIDO_DAT>(), sDataCtx.TANGEN_DAT.FindLlst<TANGEN_DAT>(), sDataCtx.TANGEN_SYOSETUMON_DAT.FindLlst<TANGEN_SYOSETUMON_DAT>(), cache.LoginInfo.TEACHER_CD);
            }
            finally
            {
                sDataCtx.DisConnect();
                dataCtx.DisConnect();
            }
        }

        public void Dispose()
        {
            ConfigDataContext.GetSharedConfigDataContext().DisConnect();
            if (_previousSetting != null)
            {
                File.WriteAllText(_settingFile, _previousSetting);
            }
            else
            {
                File.Delete(_settingFile);
            }
            try
            {
                Directory.Delete(RootPath, true);
            }
            catch (IOException)
            {
                // A connection the code under test left open keeps its file; the temp folder stays.
            }
        }

        /// <summary>The shipped schema: beside the tests when the build copies it, else in the source tree.</summary>
        private static string SchemaFolder()
        {
            string dir = Path.GetDirectoryName(typeof(TestDb).Assembly.Location);
            if (Directory.Exists(Path.Combine(dir, "schema")))
            {
                return Path.Combine(dir, "schema");
            }
            while (dir != null && !Directory.Exists(Path.Combine(dir, "zaltaZo", "schema")))
            {
                dir = Path.GetDirectoryName(dir.TrimEnd(Path.DirectorySeparatorChar));
            }
            return Path.Combine(dir, "zaltaZo", "schema");
        }
    }
}
