/*
 * Tests for the zaltaZo data contexts, each run against a database folder that its own TestDb
 * instance builds and removes. Every test follows the same pattern: create a context, connect,
 * write rows, read them back, and disconnect. Inserts and upserts call a SetPrepareOf method first
 * and then one ExecuteParametrer call per row. Most tests assert what a repository returns. The
 * migration and missing-file tests instead change or delete the database files directly and then
 * check the schema or the connection error.
 */
using System.IO;
using System.Linq;
using System.Transactions;
using quateto.Tests.Helpers;
using Xunit;
using zaltaZo.Data;
using zaltaZo.Data.Enums;
using zaltaZo.Data.Models;

namespace quateto.Tests.Zalta
{
    /// <summary>
    /// zaltaZo's models and data contexts on a db folder made from the shipped schema, through
    /// DbSource and the SQL CE stand-in.
    /// </summary>
    public class DataContextTests : System.IDisposable
    {
        /// <summary>
        /// xUnit creates a new class instance for each test, so every test gets a fresh TestDb with
        /// no rows left over from other tests.
        /// </summary>
        private readonly TestDb db = new TestDb();

        /// <summary>
        /// xUnit calls this after each test, so each test's TestDb is disposed when that test ends.
        /// </summary>
        public void Dispose()
        {
            db.Dispose();
        }

        [Fact]
        public void JidoModel_InsertsFindsUpdatesAndDeletesPupilsOfAClass()
        {
            var ctx = new ConfigDataContext();
            ctx.Connect(false);
            // The insert statement is prepared once here, and the three ExecuteParametrerOfInsert
            // calls below then reuse it.
            Assert.True(ctx.JIDO_DAT.SetPrepareOfInsert());
            Assert.True(ctx.JIDO_DAT.ExecuteParametrerOfInsert(new JIDO_DAT { JIDO_CD = 1, CLASS_CD = 10, JIDO_NAME = "山田 太郎", SYUSSEKI_BANGO = 1, SEIBETU = 1 }));
            // A null SEIBETU checks that the nullable byte is stored and read back as null, not as
            // zero.
            Assert.True(ctx.JIDO_DAT.ExecuteParametrerOfInsert(new JIDO_DAT { JIDO_CD = 2, CLASS_CD = 10, JIDO_NAME = "川田 花子", SYUSSEKI_BANGO = 2, SEIBETU = null }));
            // A pupil in class 11 checks that FindLlstByClassCd(10) leaves out other classes.
            Assert.True(ctx.JIDO_DAT.ExecuteParametrerOfInsert(new JIDO_DAT { JIDO_CD = 3, CLASS_CD = 11, JIDO_NAME = "森 一郎", SYUSSEKI_BANGO = 1 }));

            // The query's row order is not relied on, so rows are sorted by JIDO_CD before
            // indexing into found[0] and found[1].
            var found = ctx.JIDO_DAT.FindLlstByClassCd(10).OrderBy(j => j.JIDO_CD).ToList();
            Assert.Equal(new[] { "山田 太郎", "川田 花子" }, found.Select(j => j.JIDO_NAME));
            Assert.Equal((byte?)1, found[0].SEIBETU);
            Assert.Null(found[1].SEIBETU);

            // An existing pupil is updated, a new one inserted.
            Assert.True(ctx.JIDO_DAT.SetPrepareOfUpdateOrInsert());
            // JIDO_CD 2 already exists, so this call changes its name. JIDO_CD 4 on the next line
            // is new, so it is inserted as a third pupil of class 10.
            Assert.True(ctx.JIDO_DAT.ExecuteParametrerOfUpdateOrInsert(new JIDO_DAT { JIDO_CD = 2, CLASS_CD = 10, JIDO_NAME = "川田 花", SYUSSEKI_BANGO = 2 }));
            Assert.True(ctx.JIDO_DAT.ExecuteParametrerOfUpdateOrInsert(new JIDO_DAT { JIDO_CD = 4, CLASS_CD = 10, JIDO_NAME = "林 次郎", SYUSSEKI_BANGO = 3 }));
            Assert.Equal(new[] { "山田 太郎", "川田 花", "林 次郎" }, ctx.JIDO_DAT.FindLlstByClassCd(10).OrderBy(j => j.JIDO_CD).Select(j => j.JIDO_NAME));

            // Delete(10) removes every pupil of class 10. The class 11 pupil must survive, which
            // the Single check below confirms.
            Assert.True(ctx.JIDO_DAT.Delete(10));
            Assert.Empty(ctx.JIDO_DAT.FindLlstByClassCd(10));
            Assert.Single(ctx.JIDO_DAT.FindLlstByClassCd(11));
            ctx.DisConnect();
        }

        [Fact]
        public void ConfigInfoUpdate_ChangesTheRowOfItsScopeOrInsertsANewKey()
        {
            var ctx = new ConfigDataContext();
            ctx.Connect(false);
            // Three updates cover two TEACHER_CD scopes with the same KEY_NAME. The third call
            // hits the existing teacher 5 row and rewrites its value, so two rows remain: "5:1"
            // and "6:0".
            Assert.True(ctx.CONFIG_INFO_DAT.Update(new CONFIG_INFO_DAT { TYPE_CD = (int)CONFIG_INFO_TYPE.TEACHER, TEACHER_CD = 5, KEY_NAME = "LARGE_FONT_MODE", KEY_VALUE = "0" }));
            Assert.True(ctx.CONFIG_INFO_DAT.Update(new CONFIG_INFO_DAT { TYPE_CD = (int)CONFIG_INFO_TYPE.TEACHER, TEACHER_CD = 6, KEY_NAME = "LARGE_FONT_MODE", KEY_VALUE = "0" }));
            Assert.True(ctx.CONFIG_INFO_DAT.Update(new CONFIG_INFO_DAT { TYPE_CD = (int)CONFIG_INFO_TYPE.TEACHER, TEACHER_CD = 5, KEY_NAME = "LARGE_FONT_MODE", KEY_VALUE = "1" }));

            var rows = ctx.CONFIG_INFO_DAT.FindLlstByAll().OrderBy(r => r.TEACHER_CD).ToList();
            Assert.Equal(new[] { "5:1", "6:0" }, rows.Select(r => r.TEACHER_CD + ":" + r.KEY_VALUE));
            ctx.DisConnect();
        }

        [Fact]
        public void TeacherInsert_ReadsBackTheIdentityAndLoginFindsTheTeacher()
        {
            var ctx = new ConfigDataContext();
            ctx.Connect(false);
            Assert.True(ctx.TEACHER_DAT.SetPrepareOfUpdateOrInsert());
            // No TEACHER_CD is set here, so the database assigns the key, and GetLastInserId reads
            // it back after each insert.
            Assert.True(ctx.TEACHER_DAT.ExecuteParametrerOfUpdateOrInsert(new TEACHER_DAT { TEACHER_NAME = "佐藤", PASSWORD = "", IS_ADMIN = 1 }));
            int first = ctx.TEACHER_DAT.GetLastInserId();
            Assert.True(ctx.TEACHER_DAT.ExecuteParametrerOfUpdateOrInsert(new TEACHER_DAT { TEACHER_NAME = "鈴木", PASSWORD = "", IS_ADMIN = 0 }));
            int second = ctx.TEACHER_DAT.GetLastInserId();
            ctx.DisConnect();

            // On a fresh table, two inserts in a row get consecutive identities. For example, if
            // the first is 1, the second must be 2.
            Assert.Equal(first + 1, second);
            // Login must fill the AppCache singleton with the teacher's code, name and this test's
            // db folder.
            db.Login(second);
            Assert.Equal(second, AppCache.GetInstance().LoginInfo.TEACHER_CD);
            Assert.Equal("鈴木", AppCache.GetInstance().LoginInfo.TEACHER_NAME);
            Assert.Equal(db.DbPath, AppCache.GetInstance().BaseDbPath);
        }

        [Fact]
        public void ConfigMigration_WidensANarrowKeyValueAndLeavesAWideOneAlone()
        {
            var ctx = new ConfigDataContext();
            // The column is narrowed to 256 and a row is added before connecting. The migration
            // must then widen the column to 512 and keep the existing value intact.
            db.Execute("ConfigData2023", "ALTER TABLE CONFIG_INFO_DAT ALTER COLUMN KEY_VALUE nvarchar(256)");
            db.Execute("ConfigData2023", "INSERT INTO CONFIG_INFO_DAT (TYPE_CD, GAKUNEN_CD, CLASS_CD, TEACHER_CD, KEY_NAME, KEY_VALUE) VALUES (99, 0, 0, 0, 'GAKKO_NAME', '第一小学校')");
            ctx.Connect(false);
            Assert.True(ctx.ExcuteMigrationOfConfigData());
            ctx.DisConnect();
            // The context is disconnected before KeyValueLength opens its own DbSource on the same
            // file.
            Assert.Equal(512, KeyValueLength());
            ctx.Connect(false);
            Assert.Equal("第一小学校", ctx.CONFIG_INFO_DAT.FindLlstByAll().Single().KEY_VALUE);
            ctx.DisConnect();

            // A column already wider than 512 must keep its 1024 length after the migration runs
            // again.
            db.Execute("ConfigData2023", "ALTER TABLE CONFIG_INFO_DAT ALTER COLUMN KEY_VALUE nvarchar(1024)");
            ctx.Connect(false);
            Assert.True(ctx.ExcuteMigrationOfConfigData());
            ctx.DisConnect();
            Assert.Equal(1024, KeyValueLength());
        }

        [Fact]
        public void TransactionScope_LeftUncompletedLeavesNoRow_CompletedKeepsIt()
        {
            var ctx = new ConfigDataContext();
            // This scope is disposed without Complete, so the write made inside it rolls back.
            // Connecting inside the scope lets the connection join that transaction.
            using (new TransactionScope())
            {
                ctx.Connect(false);
                ctx.CONFIG_INFO_DAT.Update(new CONFIG_INFO_DAT { TYPE_CD = (int)CONFIG_INFO_TYPE.TEACHER, TEACHER_CD = 1, KEY_NAME = "A", KEY_VALUE = "rolled back" });
                ctx.DisConnect();
            }
            using (var ts = new TransactionScope())
            {
                ctx.Connect(false);
                ctx.CONFIG_INFO_DAT.Update(new CONFIG_INFO_DAT { TYPE_CD = (int)CONFIG_INFO_TYPE.TEACHER, TEACHER_CD = 1, KEY_NAME = "B", KEY_VALUE = "committed" });
                ctx.DisConnect();
                ts.Complete();
            }
            ctx.Connect(false);
            // Only row B, written in the completed scope, is expected to remain.
            Assert.Equal(new[] { "committed" }, ctx.CONFIG_INFO_DAT.FindLlstByAll().Select(r => r.KEY_VALUE));
            ctx.DisConnect();
        }

        [Fact]
        public void TermDeletes_RemoveTheRowsOfTheirScopeFromTablesLackingASubjectOrTermColumn()
        {
            var ctx = new TsuchihyoDataContext();
            ctx.Connect(false);
            Assert.True(ctx.KODO_DAT.SetPrepareOfInsert());
            Assert.True(ctx.KODO_DAT.ExecuteParametrerOfInsert(new KODO_DAT { CLASS_CD = 101, JIDO_CD = 1, GAKUNEN_CD = 1, GAKKI_CD = 1, KODO_TYPE_CD = 1, HYOKA = 1 }));
            Assert.True(ctx.KODO_DAT.ExecuteParametrerOfInsert(new KODO_DAT { CLASS_CD = 101, JIDO_CD = 1, GAKUNEN_CD = 1, GAKKI_CD = 2, KODO_TYPE_CD = 1, HYOKA = 1 }));
            Assert.True(ctx.KODO_DAT.ExecuteParametrerOfInsert(new KODO_DAT { CLASS_CD = 102, JIDO_CD = 2, GAKUNEN_CD = 1, GAKKI_CD = 1, KODO_TYPE_CD = 1, HYOKA = 1 }));
            Assert.True(ctx.HYOTEI_KIJYUN_DAT.SetPrepareOfInsert());
            Assert.True(ctx.HYOTEI_KIJYUN_DAT.ExecuteParametrerOfInsert(new HYOTEI_KIJYUN_DAT { CLASS_CD = 101, KYOKA_CD = 1, KIJYUN_A = 8, IS_YOUROKU = 0 }));
            Assert.True(ctx.HYOTEI_KIJYUN_DAT.ExecuteParametrerOfInsert(new HYOTEI_KIJYUN_DAT { CLASS_CD = 101, KYOKA_CD = 2, KIJYUN_A = 8, IS_YOUROKU = 0 }));

            // This call removes only the class 101 row whose GAKKI_CD is 1. The class 101 row with
            // GAKKI_CD 2 and the class 102 row remain, compared as sorted "CLASS_CD:GAKKI_CD"
            // strings.
            Assert.True(ctx.KODO_DAT.Delete(101, 1, 1));
            Assert.Equal(new[] { "101:2", "102:1" }, ctx.KODO_DAT.FindLlst<KODO_DAT>().Select(k => k.CLASS_CD + ":" + k.GAKKI_CD).OrderBy(k => k));
            // Of the two class 101 criteria rows, the KYOKA_CD 1 row is removed and the KYOKA_CD 2
            // row is left.
            Assert.True(ctx.HYOTEI_KIJYUN_DAT.Delete(101, 1, 1));
            Assert.Equal(new[] { 2 }, ctx.HYOTEI_KIJYUN_DAT.FindLlstByClassCd(101).Select(h => h.KYOKA_CD));
            ctx.DisConnect();
        }

        [Fact]
        public void Connect_ToAMissingDatabaseFile_ReportsUnfoundDb()
        {
            string file = Path.Combine(db.DbPath, TsuchihyoDataContext.DBNAME);
            // The database file is deleted first, so the connect below has no file to open.
            File.Delete(file);
            var ctx = new TsuchihyoDataContext();
            // Even when Connect is passed true, it must not create the file. Failure is reported
            // through IsOpen and ConectionErr rather than an exception.
            ctx.Connect(true);
            Assert.False(ctx.IsOpen());
            Assert.Equal(CONNECT_ERR.UNFOUND_DB, ctx.ConectionErr);
            Assert.False(File.Exists(file));
        }

        /// <summary>
        /// Reads the declared length of CONFIG_INFO_KEY_VALUE from the schema over a separate
        /// DbSource connection. SetConnectionString is called before Connect, and the connection is
        /// closed before the length is returned.
        /// </summary>
        private int KeyValueLength()
        {
            var ds = new DbSource(ConfigDataContext.DBNAME, db.DbPath);
            ds.SetConnectionString();
            ds.Connect(null);
            int length = ds.GetTableSchema().Single(s => s.TABLE_NAME == "CONFIG_INFO_DAT" && s.COLUMN_NAME == "KEY_VALUE").COLUMN_LENGTH;
            ds.DisConnect();
            return length;
        }
    }
}
