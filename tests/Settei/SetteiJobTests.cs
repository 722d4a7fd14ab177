/*
 * Runs the settings screens' jobs end to end and checks that what each job saves comes back the
 * same. Each test builds its input the way a screen would and passes it to that screen's logic
 * class. It saves through TestDb.Save with a data context, then reads the result back through
 * TestDb.Read, through an explicit Connect/DisConnect pair, or through the shared AppCache after
 * reloading it. The constructor logs in a teacher and Dispose releases the TestDb, so every test
 * gets its own TestDb instance. The private helpers seed unit rows with raw SQL, copy the shipped
 * report files into the test folder and turn cached unit rows into the lists the screens use.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Transactions;
using Infragistics.Win.UltraWinGrid;
using quateto.Settei.Logics;
using quateto.Tests.Helpers;
using Xunit;
using zaltaZo.Data;
using zaltaZo.Data.Entities;
using zaltaZo.Data.Enums;
using zaltaZo.Data.Models;

namespace quateto.Tests.Settei
{
    /// <summary>
    /// The settings screens' jobs, each through the screen's wrapper (quateto.Settei.Logics) as the
    /// screen calls it: wrapper → factory → jalleNo class → data context → SQL CE stand-in.
    /// </summary>
    public class SetteiJobTests : IDisposable
    {
        /// <summary>
        /// Code of the teacher who is logged in for every test. The class-assignment test also uses
        /// it as the teacher whose homeroom and subject classes are saved and then looked up again.
        /// </summary>
        private const int Teacher = 1;
        /// <summary>
        /// xUnit creates a new instance of this class for every test, so each test has its own
        /// TestDb. Files that tests create, such as workbooks, CSV files and copied settings, are
        /// placed under its RootPath.
        /// </summary>
        private readonly TestDb db = new TestDb();
        /// <summary>
        /// GetInstance returns one shared cache, so values a test writes into it are still there
        /// for later tests. Two tests restore what they change (the page name and the subject
        /// list). Others overwrite fields such as GakkiSettingData, TestSettingData or
        /// ClassAssignData and leave them set.
        /// </summary>
        private readonly AppCache cache = AppCache.GetInstance();

        public SetteiJobTests()
        {
            // The teacher is logged in before any logic class is created, so every save and read
            // in the test runs as that teacher.
            db.Login(Teacher);
        }

        public void Dispose()
        {
            // xUnit calls Dispose after every test, whether the test passed or failed, so the
            // TestDb is released either way. The master files written with TestDb.WriteMaster are
            // deleted separately, in each test's own finally block.
            db.Dispose();
        }

        [Fact]
        public void SchoolAndTermDates_AreSavedAndReadBack()
        {
            // The school screen's logic. GetGakkoSetteingData takes no data context: it fills the
            // term system through its ref parameter and returns a table whose first row holds the
            // school's settings.
            var logic = new SetteiGakkoLogic(BLCLSID.SetteiGakkoLogic);
            // The -1 passed in is overwritten. After the save and the cache reload it reads back
            // as 2, the term-system code that is stored in GAKKO_GAKKISEI_CD below.
            int gakkisei = -1;
            DataTable school = logic.GetGakkoSetteingData(ref gakkisei);
            // The edits are made on the returned DataTable's own row. The same table object is
            // later passed to SetGakkoData, so the table is the only thing that carries the
            // changes to the save.
            school.Rows[0]["GAKKO_NAME"] = "さくら小学校";
            school.Rows[0]["GAKKO_GAKKISEI_CD"] = 2;
            school.Rows[0]["PREFECTURE"] = "東京都";
            school.Rows[0]["CITY"] = "千代田区";

            // No term saved yet: the seven default terms of the year (three terms, two terms, two holidays).
            List<GakkiStartEndData> terms = logic.GetGakkiSettingList(cache.AppRecodeData.GakkiSettingData, 2023);
            // The codes come back in the order 1 to 7. Code 4 is the term edited next, and the
            // read-back at the end of the test looks it up by the same code.
            Assert.Equal(new[] { 1, 2, 3, 4, 5, 6, 7 }, terms.Select(t => t.GAKKI_CD));
            // Only one term's end is changed. The read-back can then show that this one edit
            // survives while the saved list still holds all seven entries.
            terms.Single(t => t.GAKKI_CD == 4).END_DATE = new DateTime(2023, 10, 6);

            // One ConfigDataContext is used both for the save and for the cache reload that
            // follows it.
            var dc = new ConfigDataContext();
            // Both writes run inside one Save lambda joined with &&. If the school write returns
            // false, the term write is skipped and Save receives false, which fails the assertion.
            Assert.True(TestDb.Save(dc, c => logic.SetGakkoData(c, false, school) && logic.SetGakkiSettingData(c, terms)));
            // The cache is reloaded from the saved rows between the save and the read.
            // GetGakkoSetteingData takes no context, and GetGakkiSettingList is given
            // cache.AppRecodeData.GakkiSettingData, so the checks below see the new values only
            // through these two cache fields.
            dc.Connect(false);
            cache.AppConfigInfo.SetDataSource(logic.GetCaheDataOfConfigInfo(dc));
            cache.AppRecodeData.GakkiSettingData = logic.GetCaheDataOfGakkiSetting(dc);
            dc.DisConnect();

            // The same ref variable is reused. Its value after this call comes from the cache that
            // was just reloaded, not from the -1 set at the start.
            DataTable read = logic.GetGakkoSetteingData(ref gakkisei);
            Assert.Equal("さくら小学校", read.Rows[0]["GAKKO_NAME"]);
            Assert.Equal(2, gakkisei);
            Assert.Equal("千代田区", read.Rows[0]["CITY"]);
            List<GakkiStartEndData> saved = logic.GetGakkiSettingList(cache.AppRecodeData.GakkiSettingData, 2023);
            // The test requires seven entries here, the same count as the defaults, so the save
            // must store every term and not only the one that was edited.
            Assert.Equal(7, saved.Count);
            Assert.Equal(new DateTime(2023, 10, 6), saved.Single(t => t.GAKKI_CD == 4).END_DATE);
        }

        [Fact]
        public void Teachers_AreInsertedWithANewIdentityAndUpdated()
        {
            // The teacher screen's logic. The setup wizard and the settings screen both save
            // through SetTeacherData; the wizard inserts a new teacher and the settings screen
            // updates one by code.
            var logic = new SetteiTeacherLogic(BLCLSID.SetteiTeacherLogic);
            var dc = new ConfigDataContext();
            // first and second are assigned inside the Save lambdas, as a side effect of the &&
            // chain. The later reads and the update use these captured identities.
            int first = 0, second = 0;
            // As the setup wizard saves a new teacher: the identity the insert got is read back.
            Assert.True(TestDb.Save(dc, c => logic.SetTeacherData(c, new TeacherData { TEACHER_NAME = "佐藤 一郎", IS_USE_PASSWORD = true, PASSWORD = "abc", HIMITU_SITUMON_CD = 1, HIMITU_KOTAE = "いぬ" })
                && (first = c.TEACHER_DAT.GetLastInserId()) > 0));
            // A password given with "use password" off is not kept.
            Assert.True(TestDb.Save(dc, c => logic.SetTeacherData(c, new TeacherData { TEACHER_NAME = "鈴木 花子", IS_USE_PASSWORD = false, PASSWORD = "xyz", IS_ADMIN = 1 })
                && (second = c.TEACHER_DAT.GetLastInserId()) > 0));
            // Each identity is read through the same context right after its own insert, inside
            // that Save call. A value of 0 or less makes the && false and fails the save, and two
            // different values show that the two inserts made two rows.
            Assert.NotEqual(first, second);

            // GetCaheDataOfTeacher reads one teacher by identity through the open context, and
            // GetTeacherSetteingData turns that row into the TeacherData form the screen works
            // with.
            dc.Connect(false);
            TeacherData sato = logic.GetTeacherSetteingData(logic.GetCaheDataOfTeacher(dc, first));
            TeacherData suzuki = logic.GetTeacherSetteingData(logic.GetCaheDataOfTeacher(dc, second));
            dc.DisConnect();
            Assert.Equal("佐藤 一郎", sato.TEACHER_NAME);
            Assert.Equal("abc", sato.PASSWORD);
            Assert.Equal("鈴木 花子", suzuki.TEACHER_NAME);
            // The password that was given while use-password was off reads back as an empty
            // string, not as null, which is why the comparison is with string.Empty.
            Assert.Equal(string.Empty, suzuki.PASSWORD);
            // The admin flag of the second teacher is stored and read back, unlike that teacher's
            // password.
            Assert.Equal(1, suzuki.IS_ADMIN);
            var read = new List<TeacherData> { sato, suzuki };
            // HasPassword is given the two rows just read and a teacher code, and no context. The
            // first teacher has a password and the second does not.
            Assert.True(logic.HasPassword(read, first));
            Assert.False(logic.HasPassword(read, second));

            // The settings screen updates the logged-in teacher under the same code.
            sato.TEACHER_NAME = "佐藤 一朗";
            // IS_USE_PASSWORD is filled from HasPassword before the update. The check after the
            // update requires the stored password to be unchanged, while only the name is edited.
            sato.IS_USE_PASSWORD = logic.HasPassword(read, first);
            // The same TeacherData object is saved again with its code already set. The reads
            // below by the first identity then find the new name, so this save updated the
            // existing row instead of adding a new one.
            Assert.True(TestDb.Save(dc, c => logic.SetTeacherData(c, sato)));
            dc.Connect(false);
            // Each of these two assertions reads the row again through the open context, rather
            // than reusing the sato object that was edited in memory.
            Assert.Equal("佐藤 一朗", logic.GetCaheDataOfTeacher(dc, first).TEACHER_NAME);
            Assert.Equal("abc", logic.GetCaheDataOfTeacher(dc, first).PASSWORD);
            dc.DisConnect();
        }
        [Fact]
        public void Pupils_AreSavedRenumberedAndTheirDataRemovedWhenTheyLeave()
        {
            // The pupil screen's logic. GetJidoData has two overloads: one that reads through a
            // context and one that takes rows already read. Both are used in this test.
            var logic = new SetteiJidoLogic(BLCLSID.SetteiJidoLogic);
            // The year, class and display flag given to every GetJidoData and SetJidoData call in
            // this test. The same object is also passed to RemoveAllDataOfJido.
            var setting = new CurrentSettingValues { Nendo = 2023, ClassCd = 101, DispJidoKanriCd = BOOL_YES_NO.YES };
            var dc = new ConfigDataContext();
            List<JidoData> rows = TestDb.Read(dc, c => logic.GetJidoData(c, setting));
            // An empty class: one row per attendance number, each with a new code year + class + number.
            Assert.Equal(1, rows[0].SYUSSEKI_BANGO);
            // Worked case for class 101: attendance number 1 gives code 202310101 and number 2
            // gives 202310102, so the last two digits follow the attendance number.
            Assert.Equal(202310101, rows[0].JIDO_CD);
            Assert.Equal(202310102, rows[1].JIDO_CD);
            rows[0].JIDO_NAME = "山田 太郎";
            rows[0].JIDO_KANRI_CD = "A01";
            rows[1].JIDO_NAME = "川田 花子";
            // This row's name is nothing but blanks. The read after the save shows only the two
            // rows with names, so this row and the rows left empty are not stored.
            rows[2].JIDO_NAME = "   ";
            Assert.True(TestDb.Save(dc, c => logic.SetJidoData(c, rows, false, setting)));

            dc.Connect(false);
            // The rows are sorted by attendance number, so the name comparison below does not
            // depend on the order in which the cache returns them.
            List<JIDO_DAT> saved = logic.GetCaheDataByClassOfJido(dc, 101).OrderBy(j => j.SYUSSEKI_BANGO).ToList();
            dc.DisConnect();
            // A name of blanks only is not a pupil.
            Assert.Equal(new[] { "山田 太郎", "川田 花子" }, saved.Select(j => j.JIDO_NAME));
            // The management code given to the first row is stored with the pupil.
            Assert.Equal("A01", saved[0].JIDO_KANRI_CD);

            // Re-numbered: the two pupils swap attendance numbers and keep their codes.
            rows = logic.GetJidoData(saved, setting);
            // The overload that takes the saved JIDO_DAT rows rebuilds the grid from them, so
            // rows[0] and rows[1] are the two stored pupils. Swapping their numbers checks that
            // each code stays with its pupil and not with its number.
            rows[0].SYUSSEKI_BANGO = 2;
            rows[1].SYUSSEKI_BANGO = 1;
            Assert.True(TestDb.Save(dc, c => logic.SetJidoData(c, rows, false, setting)));
            // TestDb.Read is given the same context that the saves use, and saved is replaced with
            // class 101's rows after the renumbering.
            saved = TestDb.Read(dc, c => logic.GetCaheDataByClassOfJido(c, 101));
            Assert.Equal(1, saved.Single(j => j.JIDO_NAME == "川田 花子").SYUSSEKI_BANGO);
            // The first pupil keeps 202310101 although that pupil now has attendance number 2.
            // After a renumbering, the code no longer follows year + class + attendance number.
            Assert.Equal(202310101, saved.Single(j => j.JIDO_NAME == "山田 太郎").JIDO_CD);

            // A pupil who is no longer on the list loses the scores kept for the class.
            db.Execute("ShukeiData2023", "INSERT INTO TOKUTEN_DAT (TANGEN_CD, CLASS_CD, JIDO_CD, GAKUNEN_CD, KYOKA_CD, TOKUTEN_1, IS_SYUKKETU) VALUES ('T1', 101, 202310101, 1, 1, 80, 1)");
            db.Execute("ShukeiData2023", "INSERT INTO TOKUTEN_DAT (TANGEN_CD, CLASS_CD, JIDO_CD, GAKUNEN_CD, KYOKA_CD, TOKUTEN_1, IS_SYUKKETU) VALUES ('T1', 101, 202310102, 1, 1, 70, 1)");
            // RemoveAllDataOfJido is given the pupils who stay, not the ones who leave. Pupil
            // 202310102 is the only one missing from this list.
            List<JidoData> staying = rows.Where(r => r.JIDO_CD != 202310102).ToList();
            var shukei = new ShukeiDataContext();
            var tsuchi = new TsuchihyoDataContext();
            // Both contexts are connected inside one TransactionScope, and Complete is called only
            // after the removal has returned true. If Complete is never called, disposing the
            // scope rolls back the work of both contexts together.
            using (var scope = new TransactionScope())
            {
                shukei.Connect(false);
                tsuchi.Connect(false);
                Assert.True(logic.RemoveAllDataOfJido(shukei, tsuchi, staying, setting));
                scope.Complete();
            }
            // The contexts are disconnected after the scope has been disposed, and the Shukei
            // context is connected again, so the check reads what was committed.
            shukei.DisConnect();
            tsuchi.DisConnect();
            shukei.Connect(false);
            // FindLlst reads every row of TOKUTEN_DAT, so after the removal exactly one score may
            // remain in the whole table: the one of the pupil who stayed.
            Assert.Equal(new[] { 202310101 }, shukei.TOKUTEN_DAT.FindLlst<TOKUTEN_DAT>().Select(t => t.JIDO_CD));
            shukei.DisConnect();
        }

        [Fact]
        public void PupilFileImport_ReadsTheNameAndCodeColumnsUnderTheirHeadings()
        {
            // The workbook is built with NPOI in .xlsx form and written under the test's RootPath,
            // so it exists only for this test.
            string file = System.IO.Path.Combine(db.RootPath, "jido.xlsx");
            var book = new NPOI.XSSF.UserModel.XSSFWorkbook();
            NPOI.SS.UserModel.ISheet sheet = book.CreateSheet("名簿");
            NPOI.SS.UserModel.IRow head = sheet.CreateRow(0);
            // Row 0 holds the headings: a number column, a name heading with a full-width space in
            // the middle, and an ID heading. readFile finds the columns it reads under these
            // headings.
            head.CreateCell(0).SetCellValue("番号");
            head.CreateCell(1).SetCellValue("氏　名");
            head.CreateCell(2).SetCellValue("ID");
            string[] names = { "山田 太郎", "川田 花子" };
            for (int i = 0; i < names.Length; i++)
            {
                NPOI.SS.UserModel.IRow row = sheet.CreateRow(i + 1);
                // The data rows start at row 1, directly under the headings. The ID cells are
                // stored as the numbers 1001 and 1002, not as text.
                row.CreateCell(0).SetCellValue(i + 1);
                row.CreateCell(1).SetCellValue(names[i]);
                row.CreateCell(2).SetCellValue(1001 + i);
            }
            // The using block closes the stream before readFile opens the file.
            using (var stream = System.IO.File.Create(file))
            {
                book.Write(stream);
            }

            // readFile fills two object lists passed in from outside: codes receives the values
            // under the ID heading, and read receives the values under the name heading.
            var codes = new List<object>();
            var read = new List<object>();
            new SetteiJidoLogic(BLCLSID.SetteiJidoLogic).readFile(file, codes, read);
            // The heading "氏　名" matches with its space taken out; the number column is not read.
            Assert.Equal(names, read.Cast<string>());
            // The numeric ID cells come back as doubles (1001.0 and 1002.0), so the expected array
            // holds doubles, not ints or strings.
            Assert.Equal(new object[] { 1001.0, 1002.0 }, codes);
        }

        [Fact]
        public void PupilFileImport_ReadsTheNamesUnderAHeadingRowThatHoldsANumber()
        {
            string file = System.IO.Path.Combine(db.RootPath, "jido-year.xlsx");
            var book = new NPOI.XSSF.UserModel.XSSFWorkbook();
            NPOI.SS.UserModel.ISheet sheet = book.CreateSheet("名簿");
            NPOI.SS.UserModel.IRow head = sheet.CreateRow(0);
            // The school year typed as a number in the heading row.
            head.CreateCell(0).SetCellValue(2023);
            // The name heading sits in column 1, on the same row as the number in column 0. The
            // assertion below requires that the numeric cell in the heading row does not stop the
            // name column from being found.
            head.CreateCell(1).SetCellValue("氏名");
            // A single name under the heading, in column 1 of row 1.
            sheet.CreateRow(1).CreateCell(1).SetCellValue("山田 太郎");
            using (var stream = System.IO.File.Create(file))
            {
                book.Write(stream);
            }

            var read = new List<object>();
            // A throwaway list takes the codes. The sheet has no ID heading, and only the names
            // are checked.
            new SetteiJidoLogic(BLCLSID.SetteiJidoLogic).readFile(file, new List<object>(), read);
            Assert.Equal(new object[] { "山田 太郎" }, read);
        }
        [Fact]
        public void DataLock_OfAClassIsSavedAndReadBackPerTerm()
        {
            var logic = new SetteiDataLockLogic(BLCLSID.SetteiDataLockLogic);
            var dc = new ConfigDataContext();
            // Terms 1, 2, 3, first half, second half, year: the first and the year locked for class 101.
            Assert.True(TestDb.Save(dc, c => logic.SetDataLockData(c, new CurrentSettingValues { ClassCd = 101, DataLock = "1,0,0,0,0,1" })));
            // Class 102 is given a different pattern, so the reads below can show that locks are
            // stored per class and not shared between classes.
            Assert.True(TestDb.Save(dc, c => logic.SetDataLockData(c, new CurrentSettingValues { ClassCd = 102, DataLock = "0,1,0,0,0,0" })));
            dc.Connect(false);
            // SETTING_DATALOCK reads the lock string from AppConfigInfo, so the cache is reloaded
            // from the config data before it is called.
            cache.AppConfigInfo.SetDataSource(logic.GetCaheDataOfConfigInfo(dc));
            dc.DisConnect();

            // SETTING_DATALOCK(101) returns the class's stored pattern, and GetDataLockList
            // expands it into one entry per term code, each with an IS_LOCK flag.
            List<DataLockData> locks = logic.GetDataLockList(cache.AppConfigInfo.SETTING_DATALOCK(101));
            // Each position maps to a term code. For class 101 the pattern 1,0,0,0,0,1 locks
            // position 1, which is code 1, and position 6, the year, which is code 9.
            Assert.Equal(new[] { 1, 9 }, locks.Where(l => l.IS_LOCK).Select(l => l.GAKKI_CD));
            // The pattern 0,1,0,0,0,0 for class 102 locks only position 2, which is term code 2.
            Assert.Equal(new[] { 2 }, logic.GetDataLockList(cache.AppConfigInfo.SETTING_DATALOCK(102)).Where(l => l.IS_LOCK).Select(l => l.GAKKI_CD));
            // A class never set is unlocked in every term.
            Assert.DoesNotContain(logic.GetDataLockList(cache.AppConfigInfo.SETTING_DATALOCK(103)), l => l.IS_LOCK);
        }

        /// <summary>The shipped reports folder copied to the test's own folder, pointed to by the user path setting.</summary>
        private string UseShippedReports()
        {
            // The folder that holds the shipped files is taken to be the parent of the
            // application's startup path. Every .xml file under its reports folder, including all
            // subfolders, is copied.
            string shipped = System.IO.Path.GetDirectoryName(System.Windows.Forms.Application.StartupPath);
            foreach (string file in System.IO.Directory.GetFiles(System.IO.Path.Combine(shipped, "reports"), "*.xml", System.IO.SearchOption.AllDirectories))
            {
                // Cutting the shipped folder's length plus one character for the separator off
                // each full path leaves a path relative to the shipped folder, starting with
                // reports. The copies therefore keep the subfolder layout under reports.
                db.CopyShipped(file.Substring(shipped.Length + 1));
            }
            // The ReportsPath user setting is pointed at RootPath. The item-definition test then
            // checks that the resolved setting file lies under RootPath/reports/dat.
            db.SetUserPath("ReportsPath", db.RootPath);
            return db.RootPath;
        }

        [Fact]
        public void ItemDefinitions_AreSavedPerGradeInTheShippedSettingFile()
        {
            string root = UseShippedReports();
            var logic = new SetteiCustomTypeLogic(BLCLSID.SetteiCustomTypeLogic);
            // GetXMLPathOfHyokaItemSetting resolves the file name against the ReportsPath setting
            // that UseShippedReports has just changed.
            string path = logic.GetXMLPathOfHyokaItemSetting("setting_customtype.xml");
            // Backslashes are turned into forward slashes and both sides are made full paths, so
            // the comparison holds whichever separator the returned path was built with.
            Assert.Equal(System.IO.Path.GetFullPath(System.IO.Path.Combine(root, "reports", "dat", "setting_customtype.xml")), System.IO.Path.GetFullPath(path.Replace('\\', '/')));
            var grade1 = new CurrentSettingValues { GakunenCd = 1 };

            // Nothing saved yet: the program's ten default items.
            System.Xml.Linq.XElement xml = logic.GetSettingXML(path);
            // The last argument false asks for the saved values on top of the defaults. The call
            // near the end of the test passes true to get the initial values.
            List<UserCustomKomokuData> items = logic.GetCustomTypeDataXML(xml, logic.GetDefaultCustomTypeDataTypeList(), grade1, false);
            Assert.Equal(10, items.Count);
            // Every default item starts in use (IS_USE 1), so setting one item to 0 below is a
            // change that the read-back can see.
            Assert.All(items, i => Assert.Equal(1, i.IS_USE));
            // List index 1 is item code 2 and index 2 is item code 3, as the checks after the
            // reload show by code.
            items[1].CUSTOM_TYPE_NAME = "読書";
            items[2].IS_USE = 0;
            // SetCustomTypeDataXML changes only the XElement in memory. The file on disk changes
            // when xml.Save(path) runs on the next line.
            logic.SetCustomTypeDataXML(xml, items, grade1);
            xml.Save(path);

            // The file is parsed again instead of reusing the edited XElement, so the checks prove
            // that the changes reached the file.
            System.Xml.Linq.XElement reread = logic.GetSettingXML(path);
            List<UserCustomKomokuData> saved = logic.GetCustomTypeDataXML(reread, logic.GetDefaultCustomTypeDataTypeList(), grade1, false);
            Assert.Equal("読書", saved.Single(i => i.CUSTOM_TYPE_CD == 2).CUSTOM_TYPE_NAME);
            Assert.Equal(0, saved.Single(i => i.CUSTOM_TYPE_CD == 3).IS_USE);
            // Another grade still has the defaults, and "initial values" ignores what is saved.
            Assert.Equal("項目2", logic.GetCustomTypeDataXML(reread, logic.GetDefaultCustomTypeDataTypeList(), new CurrentSettingValues { GakunenCd = 2 }, false)[1].CUSTOM_TYPE_NAME);
            Assert.Equal("項目2", logic.GetCustomTypeDataXML(reread, logic.GetDefaultCustomTypeDataTypeList(), grade1, true)[1].CUSTOM_TYPE_NAME);
        }

        [Fact]
        public void CustomPhrases_AreWrittenForAGradeAndForAClass()
        {
            var logic = new SetteiCustomBunreiLogic(BLCLSID.SetteiCustomBunreiLogic);
            // Three shipped files are copied into the test folder. CopyShipped returns the path of
            // each copy, and every later call is given that path.
            string names = db.CopyShipped(System.IO.Path.Combine("settings", "customBunrei", "settingClassName.xml"));
            string gradeFile = db.CopyShipped(System.IO.Path.Combine("settings", "customBunrei", "settingGakuneBunrei.xml"));
            string classFile = db.CopyShipped(System.IO.Path.Combine("settings", "customBunrei", "settingClassBunrei.xml"));
            // GetClassNameList for grade 3 maps a group number to its name: 0 is the whole grade
            // (学年) and 2 is class 2 (2組).
            Dictionary<int, string> groups = logic.GetClassNameList(names, 3);
            Assert.Equal("学年", groups[0]);
            Assert.Equal("2組", groups[2]);

            // The last two arguments are the grade and the group. Group 0 is the grade-wide list
            // in the grade file; group 2, used below, is class 2's list in the class file.
            DataTable phrases = logic.CreateCustomBunreiForGridData(gradeFile, 3, 0);
            // A fresh copy holds no phrases for grade 3, so the table starts with no rows but with
            // the columns that the rows added below fill in order.
            Assert.Equal(0, phrases.Rows.Count);
            // Each added row fills, in order, the code, a date string, the phrase text and a
            // fourth value. NAIYO is the column of the phrase text that the checks below read.
            phrases.Rows.Add("1", "2023/04/10", "元気にあいさつができました。", "");
            phrases.Rows.Add("2", "2023/04/11", "進んで手伝いをしました。", "係活動");
            Assert.True(logic.WriteBunreiForGridData(gradeFile, 3, 0, phrases));
            DataTable classPhrases = logic.CreateCustomBunreiForGridData(classFile, 3, 2);
            classPhrases.Rows.Add("1", "2023/05/01", "2組の文例です。", "");
            Assert.True(logic.WriteBunreiForGridData(classFile, 3, 2, classPhrases));

            // Read back: the newest first; an edited phrase replaces its text under the same code.
            DataTable read = logic.CreateCustomBunreiForGridData(gradeFile, 3, 0);
            // The phrase added second now comes first, so index 1 of the read table is the first
            // phrase, the one edited next.
            Assert.Equal(new[] { "進んで手伝いをしました。", "元気にあいさつができました。" }, read.Rows.Cast<DataRow>().Select(r => (string)r["NAIYO"]));
            read.Rows[1]["NAIYO"] = "毎朝元気にあいさつができました。";
            // The whole table that was read is written back. It still has two rows afterwards, so
            // the edit replaced a text instead of adding a new row.
            Assert.True(logic.WriteBunreiForGridData(gradeFile, 3, 0, read));
            Assert.Equal(2, logic.CreateCustomBunreiForGridData(gradeFile, 3, 0).Rows.Count);
            Assert.Contains(logic.CreateCustomBunreiForGridData(gradeFile, 3, 0).Rows.Cast<DataRow>(), r => (string)r["NAIYO"] == "毎朝元気にあいさつができました。");
            Assert.Equal("2組の文例です。", logic.CreateCustomBunreiForGridData(classFile, 3, 2).Rows[0]["NAIYO"]);
            // Class 1's group in the class file stays empty, which shows that phrases are stored
            // per group.
            Assert.Equal(0, logic.CreateCustomBunreiForGridData(classFile, 3, 1).Rows.Count);
            // A grade the file has no place for keeps nothing.
            DataTable other = logic.CreateCustomBunreiForGridData(gradeFile, 7, 0);
            other.Rows.Add("1", "2023/04/10", "文例", "");
            // The result of this write is not asserted; only the empty read-back for grade 7 is
            // checked.
            logic.WriteBunreiForGridData(gradeFile, 7, 0, other);
            Assert.Equal(0, logic.CreateCustomBunreiForGridData(gradeFile, 7, 0).Rows.Count);
        }

        [Fact]
        public void AttendanceSymbols_AreReadAndChangedInTheShippedFile()
        {
            string file = db.CopyShipped(System.IO.Path.Combine("settings", "syussekibo", "settingInputSign.xml"));
            var logic = new FrmSetteiInputSignLogic(BLCLSID.FrmSetteiInputSignLogic);
            // The grid table of the copied sign file has seven rows, one for each sign.
            DataTable signs = logic.CreateInputSignForGridData(file);
            Assert.Equal(7, signs.Rows.Count);
            // Keys are the attendance codes (hugoucd + 1): 1 present, 6 late.
            Dictionary<int, string> table = logic.GetInputSignTableData(file);
            Assert.Equal("出", table[1]);
            Assert.Equal("遅", table[6]);

            // Grid row 5, column 2 holds the sign shown for key 6 (5 + 1), the late sign. Changing
            // it to チ is then checked through the table, again by key 6.
            signs.Rows[5][2] = "チ";
            // WriteInputSignForGridData writes the whole grid back into the same copied file,
            // which the attendance-register logic then reads.
            Assert.True(logic.WriteInputSignForGridData(file, signs));
            Assert.Equal("チ", logic.GetInputSignTableData(file)[6]);
            // The register reads the same file: by code, and by the number key that enters each sign.
            var register = new SetteiSyussekiboLogic(BLCLSID.SetteiSyussekiboLogic);
            // With false the register's table is keyed by attendance code, like the first table;
            // with true it is keyed by the number key that enters each sign.
            Assert.Equal("チ", register.GetInputSignTableData(file, false)[6]);
            Assert.Equal("病", register.GetInputSignTableData(file, true)[4]);
            // Key 0 is present in the number-key table and maps to an empty string, so looking it
            // up does not throw.
            Assert.Equal(string.Empty, register.GetInputSignTableData(file, true)[0]);
        }
        [Fact]
        public void PublisherPerSubject_IsSavedForTheYearAndReadBackIntoTheGrid()
        {
            var logic = new SetteiJyunkyoHakkoLogic(BLCLSID.SetteiJyunkyoHakkoLogic);
            // The year, grade 3 and term system 3 used for building the grid and for saving it.
            var setting = new CurrentSettingValues { Nendo = 2023, GakunenCd = 3, GakkiseiCd = 3 };
            // The subjects of grade 3 as the left navi's cache holds them; a subject not used is not listed.
            var subjects = new List<KyokaData>
            {
                new KyokaData { KYOKA_CD = 1, GAKUNEN_CD = 3, KYOKA_NAME = "国語", ORDERNO = 1, IsDefault = 1, IsEnabled = 1 },
                new KyokaData { KYOKA_CD = 3, GAKUNEN_CD = 3, KYOKA_NAME = "算数", ORDERNO = 2, IsDefault = 1, IsEnabled = 1 },
                new KyokaData { KYOKA_CD = 9, GAKUNEN_CD = 3, KYOKA_NAME = "家庭", ORDERNO = 3, IsDefault = 1, IsEnabled = 0 },
            };
            // No settings have been saved yet. The grid gets one row per enabled subject in
            // ORDERNO order, and subject 9, whose IsEnabled is 0, is left out.
            DataTable grid = logic.CreateTestSettinForGridData(new List<TestSettingData>(), subjects, setting);
            Assert.Equal(new[] { "国語", "算数" }, grid.Rows.Cast<DataRow>().Select(r => (string)r["KYOKA_NAME"]));
            // Japanese: publisher 2, issuer 1, normal tests with the end-of-term test for the whole year.
            grid.Rows[0]["JYUNKYO_CD_通年"] = 2;
            grid.Rows[0]["HAKKO_CD_通年"] = 1;
            grid.Rows[0]["TEST_TYPE_CD_通年"] = (int)TestTypeCdEnum.NormalTest;
            grid.Rows[0]["IS_KIMATSU_通年"] = true;
            // Maths is left without a publisher: nothing is kept for it.
            var dc = new ConfigDataContext();
            Assert.True(TestDb.Save(dc, c => logic.SetJyunkyoHakkoSettingData(c, grid, setting)));
            // The cached test settings are replaced by the saved rows, so the grid built again
            // below goes through the cache as the screen does.
            cache.AppRecodeData.TestSettingData = TestDb.Read(dc, c => logic.GetCaheDataOfTestSetting(c));

            // Assert.Single requires exactly one stored row: only the subject that was given a
            // publisher produced a row.
            TEST_SETTING_DAT saved = Assert.Single(cache.AppRecodeData.TestSettingData);
            Assert.Equal(1, saved.KYOKA_CD);
            // The whole-year entry is stored under the term code GAKKI_TYPE.GAKKI_1. NormalTest
            // with IS_KIMATSU set is stored as the test type TestTypeNameEnum.Fulltime.
            Assert.Equal((int)GAKKI_TYPE.GAKKI_1, saved.GAKKI_CD);
            Assert.Equal(2, saved.JYUNKYO_CD);
            Assert.Equal((int)TestTypeNameEnum.Fulltime, saved.TEST_TYPE_CD);

            // BaseLogic turns the cached TEST_SETTING_DAT rows into TestSettingData, the form that
            // CreateTestSettinForGridData takes.
            List<TestSettingData> cached = new quateto.Common.Logics.BaseLogic(BLCLSID.BaseLogic).GetTestSettingDataOfCache(cache.AppRecodeData.TestSettingData);
            DataTable reread = logic.CreateTestSettinForGridData(cached, subjects, setting);
            Assert.Equal(2, reread.Rows[0]["JYUNKYO_CD_通年"]);
            // The subject for which nothing was saved shows -1 in its publisher column.
            Assert.Equal(-1, reread.Rows[1]["JYUNKYO_CD_通年"]);

            // The batch setting's list ships with the school settings' locations and no city data.
            string adoption = System.IO.Path.Combine(System.IO.Path.GetDirectoryName(typeof(SetteiJobTests).Assembly.Location), "system", "bin", "Masters", "TestAutoInput.xml");
            Assert.Contains("東京都", logic.GetPrefectureList(adoption));
            Assert.Empty(logic.GetCityList(adoption, "東京都"));
            Assert.Empty(logic.GetTestSetting(adoption, "東京都", "千代田区"));
        }
        /// <summary>Puts a unit row of a class into ShukeiData as the test screens save them.</summary>
        private void AddUnit(int classCd, string tangenCd, string name, int gakunen, int gakki, int kyoka, int orderNo, int jisaku = 1, int testOther = 1, int omomi = 100, string haiten = "NULL, NULL, NULL")
        {
            // Adds one row per call. The unit code fills both TANGEN_CD and TANGEN_JYUNKYO_CD, and
            // orderNo fills both KAISU and ORDERNO. haiten is pasted in as three SQL values, NULL
            // for a viewpoint without points. HAITEN_GOKEI is always 100 whatever haiten holds,
            // and HAKKO_CD, JYUNKYO_CD, TEST_TYPE_CD and KANTEN_WARIATE are fixed values.
            db.Execute("ShukeiData2023", "INSERT INTO TANGEN_DAT (CLASS_CD, TANGEN_CD, TANGEN_JYUNKYO_CD, TANGEN_NAME, GAKUNEN_CD, GAKKI_CD, KYOKA_CD, HAKKO_CD, JYUNKYO_CD, TEST_TYPE_CD, TEST_OTHER_CD, KAISU, KANTEN_WARIATE, HAITEN_1, HAITEN_2, HAITEN_3, HAITEN_GOKEI, KANTEN_BUNKATU, OMOMI, JISAKU, ORDERNO, IS_USE, IS_SYUKEI) VALUES "
                + string.Format("({0}, '{1}', '{1}', '{2}', {3}, {4}, {5}, 1, 1, 11, {6}, {7}, '123', {8}, 100, 0, {9}, {10}, {7}, 1, 1)", classCd, tangenCd, name, gakunen, gakki, kyoka, testOther, orderNo, haiten, omomi, jisaku));
        }

        /// <summary>The units of a class as the screens take them from the cache (SubBase.GetCacheOfTangenData).</summary>
        private static List<TangenData> UnitsOfCache(List<TANGEN_DAT> rows)
        {
            // The fixed argument 3 matches the grade that every AddUnit call in this file passes.
            return new quateto.Common.Logics.BaseLogic(BLCLSID.BaseLogic).GetTangenDataOfCache(rows, 3);
        }

        [Fact]
        public void UnitWeights_OfTheChosenTermAreSavedAndTheDefaultsComeFromTheTestKind()
        {
            // Two term-1 units and one term-2 unit, all of subject 1 and all self-made (jisaku
            // defaults to 1), each with the default weight of 100.
            AddUnit(101, "J01010319911", "かんじ", 3, 1, 1, 1);
            AddUnit(101, "J01010319921", "ものがたり", 3, 1, 1, 2);
            AddUnit(101, "J01010319932", "せつめい文", 3, 2, 1, 3);
            var logic = new SetteiOmomiLogic(BLCLSID.SetteiOmomiLogic);
            var setting = new CurrentSettingValues { ClassCd = 101, GakunenCd = 3, GakkiCd = 1, KyokaCd = 1, GakkiseiCd = 3 };
            var dc = new ShukeiDataContext();
            // The units are read through the same cache conversion the screens use, so the grid
            // below is given what a screen would give it.
            List<TangenData> units = TestDb.Read(dc, c => UnitsOfCache(logic.GetCaheDataByClassOfTangen(c, 101)));

            // An empty publisher unit master is passed in. The self-made units are still labelled
            // 自作 ("self-made") without it.
            List<SetteiOmomiGridData> grid = logic.GetTangenDataForGrid(units, new List<TANGEN_JYUNKYO_MST>(), setting);
            // Only the first term's units, a self-made unit shown as such.
            Assert.Equal(new[] { "かんじ", "ものがたり" }, grid.Select(g => g.TANGEN_NAME));
            Assert.Equal("自作", grid[0].TANGEN_JYUNKYO_NAME);
            grid[0].OMOMI = 200;
            grid[1].OMOMI = 50;
            // Only the two term-1 units are in the grid, so only their weights can change with
            // this save.
            Assert.True(TestDb.Save(dc, c => logic.SetTangenOmomiData(c, grid, setting)));

            List<TANGEN_DAT> saved = TestDb.Read(dc, c => logic.GetCaheDataByClassOfTangen(c, 101));
            Assert.Equal(200, saved.Single(t => t.TANGEN_CD == "J01010319911").OMOMI);
            Assert.Equal(50, saved.Single(t => t.TANGEN_CD == "J01010319921").OMOMI);
            // The term-2 unit was not in the grid, so its weight is still the 100 that AddUnit
            // stored.
            Assert.Equal(100, saved.Single(t => t.TANGEN_CD == "J01010319932").OMOMI);
            // "Back to initial values": a unit of the teacher's own tests weighs 100 again.
            Assert.Equal(100, logic.GetInitOmomiValue(logic.GetTangenInitOmomiData(UnitsOfCache(saved), setting), "J01010319911"));
        }

        [Fact]
        public void LastYearsUnits_AreListedFromThePreviousGradesUnitMasterForTheTerm()
        {
            var logic = new SetteiAddPrevTangenLogic(BLCLSID.SetteiAddPrevTangenLogic);
            var testLogic = new SetteiTestLogic(BLCLSID.SetteiTestLogic);
            // The screen titles the list with the previous grade.
            Assert.Equal("２年生", logic.GetGakunenName(3 - 1));
            Assert.Equal(string.Empty, logic.GetGakunenName(0));

            // The unit master of grade 2's maths by publisher 1.
            Func<string, string, string, int, TANGEN_MST> unit = (cd, name, gakki, order) => new TANGEN_MST
            {
                TANGEN_CD = cd, TANGEN_JYUNKYO_CD = cd, TANGEN_NAME = name, GAKUNEN_CD = 2, KYOKA_CD = 3, JYUNKYO_CD = 1,
                GAKKI_ASSIGN = gakki, TEST_TYPE_ASSIGN = "11", TEST_OTHER_CD = 1, ORDERNO = order, OMOMI = 100, KANTEN_WARIATE = "12", HAITEN_1 = 50, HAITEN_2 = 50, HAITEN_GOKEI = 100,
            };
            // WriteMaster writes the three units as a master file and returns its path.
            // GAKKI_ASSIGN puts the first two units in term 1 and the third in term 2, and the
            // finally block deletes the file so later tests do not see it.
            string master = TestDb.WriteMaster("M03012.dat", new List<TANGEN_MST> { unit("M0301021101", "たし算", "1", 1), unit("M0301021102", "ひき算", "1", 2), unit("M0301021201", "かけ算九九", "2", 3) });
            try
            {
                // GakunenCd 2 is the grade whose unit master was just written, together with term
                // 1 and subject 3.
                var setting = new CurrentSettingValues { Nendo = 2023, ClassCd = 101, GakunenCd = 2, GakkiCd = 1, KyokaCd = 3, GakkiseiCd = 3, TestOtherCd = 1 };
                // One test setting for grade 2, term 1, subject 3 with publisher 1, which matches
                // the master's JYUNKYO_CD of 1.
                var testSetting = new List<TestSettingData> { new TestSettingData { NENDO = 2023, GAKUNEN_CD = 2, GAKKI_CD = 1, KYOKA_CD = 3, JYUNKYO_CD = 1, HAKKO_CD = 1, TEST_TYPE_CD = 11, IS_USE = 1 } };
                // GetUpdateTangenData starts from an empty list of current units, so all of the
                // grid's rows come from the master.
                List<TangenData> units = testLogic.GetUpdateTangenData(new List<TangenData>(), testSetting, false, setting);
                List<zaltaZo.Settei.Logics.SetteiTestGridData> grid = testLogic.CreateTangenDataForGrid(units, new List<TANGEN_SYOSETUMON_DAT>(), setting, false, false);
                // The first term's units of last year's grade, with their points, to tick and add.
                Assert.Equal(new[] { "たし算", "ひき算" }, grid.Select(g => g.TANGEN_NAME));
                // HAITEN_1 and HAITEN_2 of the first row are the master's 50 and 50.
                Assert.Equal(new int?[] { 50, 50 }, new[] { grid[0].HAITEN_1, grid[0].HAITEN_2 });
                // Without a publisher set for the subject there is nothing to list.
                Assert.Empty(testLogic.GetUpdateTangenData(new List<TangenData>(), new List<TestSettingData>(), false, setting));
            }
            finally
            {
                // The master file is deleted even when an assertion fails, so it cannot affect
                // other tests.
                System.IO.File.Delete(master);
            }
        }
        [Fact]
        public void ClassAssignment_KeepsTheHomeroomAndTheSubjectClassesOfATeacher()
        {
            var logic = new SetteiClassLogic(BLCLSID.SetteiClassLogic);
            var setting = new CurrentSettingValues { TeacherCd = Teacher, GakunenCd = 3 };
            // With nothing assigned yet, the grid for grade 3 lists ten classes, and the first has
            // CLASS_CD 3010.
            List<SetteiClassGridData> grid = logic.CreateClassSettingForGridData(new List<ClassAssignData>(), new List<KyokaData>(), setting);
            Assert.Equal(10, grid.Count);
            Assert.Equal(3010, grid[0].CLASS_CD);
            // Homeroom of class 1; music (subject 7) in class 2; nothing chosen in the other classes.
            grid[0].IS_TANNIN = "○";
            grid[1].IS_KYOKA_7 = "○";
            var dc = new ConfigDataContext();
            // The marks on the two rows are the only changes, so the save should store exactly two
            // assignments for the teacher.
            Assert.True(TestDb.Save(dc, c => logic.SetClassAssignData(c, grid, setting)));

            dc.Connect(false);
            // GetClassAssignDataByTeacher reads the assignments for setting.TeacherCd and the
            // grade, one for each marked row: CLASS_ID 1 and 2.
            List<ClassAssignData> assigned = logic.GetClassAssignDataByTeacher(dc, setting);
            // The cache copy of all assignments is refreshed over the same connection before it is
            // closed.
            cache.AppRecodeData.ClassAssignData = logic.GetCaheDataOfClassAssign(dc);
            dc.DisConnect();
            // The IDs are sorted before the comparison, so the order in which the rows are read
            // does not matter.
            Assert.Equal(new[] { 1, 2 }, assigned.Select(a => a.CLASS_ID).OrderBy(i => i));
            Assert.True(logic.IsRegistClassAssignByTeacher(assigned, setting));
            Assert.True(logic.IsUsedClassTannin(assigned));
            Assert.True(logic.IsUsedKyoka(assigned, 7));
            // Subject 1 was not chosen anywhere, so IsUsedKyoka returns false for it.
            Assert.False(logic.IsUsedKyoka(assigned, 1));

            // Read back into the screen's grid.
            List<SetteiClassGridData> reread = logic.CreateClassSettingForGridData(assigned, new List<KyokaData>(), setting);
            // Grid rebuilt from the saved assignments: class 1 shows the homeroom tick. Class 2's
            // subject mark also sets its subject-teacher tick, and class 3, with nothing chosen,
            // does not get one.
            Assert.True(reread[0].IS_CHECKED_TANNIN);
            Assert.Equal("○", reread[1].IS_KYOKA_7);
            Assert.True(reread[1].IS_CHECKED_SENKA_TANNIN);
            Assert.False(reread[2].IS_CHECKED_SENKA_TANNIN);
            // Teacher 2 has no assignments of their own, so the same list does not count as
            // registered for that teacher.
            Assert.False(logic.IsRegistClassAssignByTeacher(assigned, new CurrentSettingValues { TeacherCd = 2, GakunenCd = 3 }));
        }
        [Fact]
        public void GradingThresholds_ArePerTermAndViewpointAndCountThePupilsInEachBand()
        {
            var logic = new SetteiHyokakijyunLogic(BLCLSID.SetteiHyokakijyunLogic);
            // Class 101, subject 3 and term system 3 select which terms and viewpoints the
            // threshold table covers.
            var setting = new CurrentSettingValues { ClassCd = 101, KyokaCd = 3, GakkiseiCd = 3 };
            var master = new List<KantenData>
            {
                new KantenData { KANTEN_CD = 1, KYOKA_CD = 3, KANTEN_NAME = "知識・技能", ORDERNO = 1 },
                new KantenData { KANTEN_CD = 2, KYOKA_CD = 3, KANTEN_NAME = "思考・判断・表現", ORDERNO = 2 },
                new KantenData { KANTEN_CD = 1, KYOKA_CD = 1, KANTEN_NAME = "国語の観点", ORDERNO = 1 },
            };
            // Only the master entries of KyokaCd 3 are kept, and 99 is appended as the overall
            // column. The subject-1 entry is dropped.
            List<KantenData> kanten = logic.GetKantenDataByKyoka(master, setting);
            // The subject's viewpoints and the overall column.
            Assert.Equal(new[] { 1, 2, 99 }, kanten.Select(k => k.KANTEN_CD));
            // Three pupils' attainment in viewpoint 1, term 1.
            var attainment = new[] { 95, 70, 40 }.Select(t => new JidoTokutenData { KYOKA_CD = 3, GAKKI_CD = 1, KANTEN_CD = 1, TOTATUDO = t }).ToList();

            // The defaults passed in are 80 for A and 60 for B. The attainments 95, 70 and 40 then
            // fall one into each band, so the counts are 1, 1 and 1.
            DataTable table = logic.GetHyokaKijyunData(new List<HYOKA_KIJYUN_DAT>(), kanten, attainment, setting, 80, 60);
            // One row per term code, 1 to 3, and 9 for the year, as a three-term system has.
            Assert.Equal(new[] { 1, 2, 3, 9 }, table.Rows.Cast<DataRow>().Select(r => (int)r["GAKKI_CD"]));
            DataRow term1 = table.Rows[0];
            Assert.Equal(80, term1["KANTEN_KIJYUN_A_1"]);
            Assert.Equal(new object[] { 1, 1, 1 }, new[] { term1["KANTEN_KIJYUN_COUNT_A_1"], term1["KANTEN_KIJYUN_COUNT_B_1"], term1["KANTEN_KIJYUN_COUNT_C_1"] });
            // Lowering A to 65 and B to 30 moves 70 into A and 40 into B, so the table read again
            // shows the counts 2, 1 and 0.
            term1["KANTEN_KIJYUN_A_1"] = 65;
            term1["KANTEN_KIJYUN_B_1"] = 30;
            var dc = new ShukeiDataContext();
            Assert.True(TestDb.Save(dc, c => logic.SetHyokaKijyunData(c, table, setting)));

            List<HYOKA_KIJYUN_DAT> saved = TestDb.Read(dc, c => logic.GetCaheDataByClassOfHyokakijyun(c, 101));
            // Every term and viewpoint of the subject is kept, the changed one with its new values.
            Assert.Equal(12, saved.Count);
            DataTable reread = logic.GetHyokaKijyunData(saved, kanten, attainment, setting, 80, 60);
            Assert.Equal(65, reread.Rows[0]["KANTEN_KIJYUN_A_1"]);
            Assert.Equal(new object[] { 2, 1, 0 }, new[] { reread.Rows[0]["KANTEN_KIJYUN_COUNT_A_1"], reread.Rows[0]["KANTEN_KIJYUN_COUNT_B_1"], reread.Rows[0]["KANTEN_KIJYUN_COUNT_C_1"] });
            // Row 1 (term 2) was not edited and keeps the default A of 80.
            Assert.Equal(80, reread.Rows[1]["KANTEN_KIJYUN_A_1"]);
            // Another subject still has the defaults.
            DataTable japanese = logic.GetHyokaKijyunData(saved, logic.GetKantenDataByKyoka(master, new CurrentSettingValues { ClassCd = 101, KyokaCd = 1, GakkiseiCd = 3 }), attainment, new CurrentSettingValues { ClassCd = 101, KyokaCd = 1, GakkiseiCd = 3 }, 80, 60);
            // Subject 1 was never saved for the class, so its first row shows the default A of 80.
            Assert.Equal(80, japanese.Rows[0]["KANTEN_KIJYUN_A_1"]);
        }
        [Fact]
        public void AttitudeItems_AreSavedPerSubjectAndAnItemTakenAwayTakesItsMarks()
        {
            var logic = new SetteiKanitaiHyokaLogic(BLCLSID.SetteiKanitaiHyokaLogic);
            var setting = new CurrentSettingValues { ClassCd = 101, KyokaCd = 3 };
            var items = new List<KanitaiHyokaData>
            {
                new KanitaiHyokaData { CLASS_CD = 101, KYOKA_CD = 3, KANITAI_HYOKA_CD = 1, KANITAI_HYOKA_NAME = "ノート", IS_USE = 1, ORDERNO = 1 },
                new KanitaiHyokaData { CLASS_CD = 101, KYOKA_CD = 3, KANITAI_HYOKA_CD = 2, KANITAI_HYOKA_NAME = "発表", IS_USE = 1, ORDERNO = 2 },
            };
            var dc = new ShukeiDataContext();
            // Two items for subject 3 of class 101 are saved first, so the mark rows inserted
            // below refer to items that exist.
            Assert.True(TestDb.Save(dc, c => logic.SetKanitaiHyokaData(c, items, setting)));
            // One mark is inserted for each item by SQL, so removing an item can be checked
            // against the mark of the item that stays.
            db.Execute("ShukeiData2023", "INSERT INTO TOKUTEN_KANITAI_DAT (TANGEN_CD, CLASS_CD, JIDO_CD, GAKKI_CD, KYOKA_CD, KANITAI_HYOKA_CD, HYOKA) VALUES ('T1', 101, 1, 1, 3, 1, 3)");
            db.Execute("ShukeiData2023", "INSERT INTO TOKUTEN_KANITAI_DAT (TANGEN_CD, CLASS_CD, JIDO_CD, GAKKI_CD, KYOKA_CD, KANITAI_HYOKA_CD, HYOKA) VALUES ('T1', 101, 1, 1, 3, 2, 2)");

            // The items are read from the class's cached rows and narrowed to subject 3 by the
            // setting.
            List<KanitaiHyokaData> read = TestDb.Read(dc, c => logic.GetKanitaiHyokaDataByKyoka(logic.GetCaheDataByClassOfKanitaiHyoka(c, 101), setting, false));
            Assert.Equal(new[] { "ノート", "発表" }, read.Select(i => i.KANITAI_HYOKA_NAME));

            // "発表" is taken away: its marks go, the other item's stay.
            read.RemoveAt(1);
            // Saving the shorter list is what removes item 2 and its mark; no separate delete is
            // called.
            Assert.True(TestDb.Save(dc, c => logic.SetKanitaiHyokaData(c, read, setting)));
            dc.Connect(false);
            Assert.Equal(new[] { "ノート" }, logic.GetKanitaiHyokaDataByKyoka(logic.GetCaheDataByClassOfKanitaiHyoka(dc, 101), setting, false).Select(i => i.KANITAI_HYOKA_NAME));
            // Only the mark of item 1 remains in TOKUTEN_KANITAI_DAT for class 101.
            Assert.Equal(new[] { 1 }, logic.GetCaheDataByClassOfTokutenKanitai(dc, 101).Select(t => t.KANITAI_HYOKA_CD));
            // Another subject of the class has none of these items.
            Assert.Empty(logic.GetKanitaiHyokaDataByKyoka(logic.GetCaheDataByClassOfKanitaiHyoka(dc, 101), new CurrentSettingValues { ClassCd = 101, KyokaCd = 1 }, false));
            dc.DisConnect();
        }
        [Fact]
        public void AutomaticGrades_ThresholdsOfAClassAreSavedAndGradeTheCountOfEvaluations()
        {
            var logic = new SetteiAutoHyoteiLogic(BLCLSID.SetteiAutoHyoteiLogic);
            // HyoteiStageCd 3 selects three grade stages, and the shared AppRecodeData travels
            // with the setting into the logic.
            var setting = new CurrentSettingValues { ClassCd = 101, HyoteiStageCd = 3, AppRecodeData = cache.AppRecodeData };
            Func<int, int, KyokaHasKantenData> subject = (cd, kanten) => new KyokaHasKantenData
            {
                KYOKA_CD = cd,
                KYOKA_NAME = "教科" + cd,
                KantenData = Enumerable.Range(1, kanten).Select(k => new KantenData { KANTEN_CD = k, KYOKA_CD = cd }).ToList(),
            };
            // Subject 3 has three viewpoints and subject 4 has two, so the two subjects get
            // different maximum counts.
            var subjects = new List<KyokaHasKantenData> { subject(3, 3), subject(4, 2) };

            // Three stages: with three viewpoints (9 at most) the defaults are 80 % and 50 % of it.
            DataTable table = logic.GetAutoHyoteiDataEachOfGakunen(new List<HYOTEI_KIJYUN_DAT>(), subjects, setting);
            Assert.Equal(9, table.Rows[0]["HYOTEI_SOKEI"]);
            Assert.Equal(7, table.Rows[0]["HYOTEI_KIJYUN_A"]);
            Assert.Equal(5, table.Rows[0]["HYOTEI_KIJYUN_B"]);
            // Subject 3's A threshold is raised from 7 to 8, while B stays at 5.
            table.Rows[0]["HYOTEI_KIJYUN_A"] = 8;
            var tsuchi = new TsuchihyoDataContext();
            // The thresholds are saved into the Tsuchihyo data, and the on/off switch into the
            // config data, each through its own context and Save call.
            Assert.True(TestDb.Save(tsuchi, c => logic.SetAutoHyoteiData(c, table, setting)));
            var config = new ConfigDataContext();
            Assert.True(TestDb.Save(config, c => logic.SetAutoHyoteiSetting(c, true, setting)));

            List<HyoteikijyunData> kijyun = TestDb.Read(tsuchi, c => logic.GetAutoHyoteiKijyunData(logic.GetCaheDataByClassOfHyoteikijyun(c, 101), subjects, setting));
            config.Connect(false);
            // IS_AUTO_HYOTEI reads the config cache, so the cache is reloaded before it is called.
            // Class 102 was never switched on.
            cache.AppConfigInfo.SetDataSource(logic.GetCaheDataOfConfigInfo(config));
            config.DisConnect();
            Assert.True(cache.AppConfigInfo.IS_AUTO_HYOTEI(101));
            Assert.False(cache.AppConfigInfo.IS_AUTO_HYOTEI(102));
            Assert.Equal(8, kijyun.Single(k => k.KYOKA_CD == 3).KIJYUN_A);
            // A pupil's count of evaluations graded by the saved thresholds.
            Assert.Equal("3", logic.GetValueHyoteiByAutoCalc(kijyun, 3, 8, setting));
            Assert.Equal("2", logic.GetValueHyoteiByAutoCalc(kijyun, 3, 7, setting));
            Assert.Equal("1", logic.GetValueHyoteiByAutoCalc(kijyun, 3, 4, setting));
            // A subject without thresholds gives no grade.
            Assert.Null(logic.GetValueHyoteiByAutoCalc(kijyun, 9, 8, setting));

            // A mark entered in a grid grades the subject from its shown viewpoint marks; a hidden
            // viewpoint column is left out: A and B (3 + 2) give 2.
            var marks = new DataTable();
            // The columns hold a mark string each. HANTEI_3 is the column that receives the grade
            // of subject 3.
            marks.Columns.Add("GAKKI_CD", typeof(int));
            foreach (string column in new[] { "HYOKA_3_1_1", "HYOKA_3_1_2", "HYOKA_3_1_3", "HANTEI_3" })
            {
                marks.Columns.Add(column, typeof(string));
            }
            // The marks A, A and B for the three viewpoint columns; HANTEI_3 starts as null.
            marks.Rows.Add(1, "A", "A", "B", null);
            // An UltraGrid bound to the table gives cells that carry the columns' Hidden state,
            // which the logic takes into account.
            var grid = new UltraGrid { DataSource = marks };
            // With the second column hidden, A (3) and B (2) add up to 5. That is below A's 8 and
            // at least B's 5, so the grade is 2.
            grid.DisplayLayout.Bands[0].Columns["HYOKA_3_1_2"].Hidden = true;
            // The edited cell is passed in, and the grade is written back into the bound DataTable
            // row.
            logic.SetAutoCalcOfHyoteiValue(grid.Rows[0].Cells["HYOKA_3_1_3"], kijyun, setting);
            Assert.Equal("2", marks.Rows[0]["HANTEI_3"]);
        }
        [Fact]
        public void RecordEvaluation_RulesOfTheTermMarksAreSavedForTheRecordPageThatOpenedThem()
        {
            var logic = new SetteiAutoYourokuHyokaLogic(BLCLSID.SetteiAutoYourokuHyokaLogic);
            // Opened from the learning record list: its rules are kept under that page's key.
            string page = cache.AppConfigInfo.TransitionsPageName;
            cache.AppConfigInfo.TransitionsPageName = "HyokaGakusyuYourokuItiran";
            var setting = new CurrentSettingValues { ClassCd = 101, GakkiseiCd = 3, TransitionsPageName = "HyokaGakusyuYourokuItiran", AppRecodeData = cache.AppRecodeData };
            // The cached list of record rules starts empty for this test.
            cache.AppRecodeData.YourokuHyokakijyunData = new List<YOUROKU_HYOKA_KIJYUN_DAT>();

            // The initial rules: each combination of the three terms' marks gives a record mark.
            DataTable rules = logic.GetInitAutoYourokuHyoukaData(setting);
            // Building the initial rules also sets the setting's YourokuHyokaMode, to the ABC
            // mode.
            Assert.Equal(YourokuHyokaModeEnum.ABC.ModeNo, setting.YourokuHyokaMode);
            // Rows are found by joining the three displayed term marks into one string; for
            // example, A, A and B give AAB.
            DataRow aab = rules.Rows.Cast<DataRow>().Single(r => (string)r["DISP_HYOKA_GAKKI_1"] + r["DISP_HYOKA_GAKKI_2"] + r["DISP_HYOKA_GAKKI_3"] == "AAB");
            Assert.Equal("A", aab["YOUROKU_HYOKA_KIJYUN"]);
            aab["YOUROKU_HYOKA_KIJYUN"] = "B";
            var tsuchi = new TsuchihyoDataContext();
            Assert.True(TestDb.Save(tsuchi, c => logic.SetAutoYourokuHyokaData(c, rules, setting)));
            var config = new ConfigDataContext();
            // The on switch and the calculation mode are saved in one Save, joined with &&.
            Assert.True(TestDb.Save(config, c => logic.SetAutoYourokuHyokaSetting(c, true, setting) && logic.SetModeYourokuHyokaSetting(c, true, setting)));

            cache.AppRecodeData.YourokuHyokakijyunData = TestDb.Read(tsuchi, c => logic.GetCaheDataByClassOfYourokuHyokakijyun(c, 101));
            config.Connect(false);
            cache.AppConfigInfo.SetDataSource(logic.GetCaheDataOfConfigInfo(config));
            config.DisConnect();
            // One saved row for each rule row, so every combination is stored, not only the one
            // that was edited.
            Assert.Equal(rules.Rows.Count, cache.AppRecodeData.YourokuHyokakijyunData.Count);
            DataTable saved = logic.GetAutoYourokuHyoukaDataOfGakunen(cache.AppRecodeData.YourokuHyokakijyunData, setting);
            Assert.Equal("B", saved.Rows.Cast<DataRow>().Single(r => (string)r["DISP_HYOKA_GAKKI_1"] + r["DISP_HYOKA_GAKKI_2"] + r["DISP_HYOKA_GAKKI_3"] == "AAB")["YOUROKU_HYOKA_KIJYUN"]);
            // AAA was not edited and keeps its initial mark A.
            Assert.Equal("A", saved.Rows.Cast<DataRow>().Single(r => (string)r["DISP_HYOKA_GAKKI_1"] + r["DISP_HYOKA_GAKKI_2"] + r["DISP_HYOKA_GAKKI_3"] == "AAA")["YOUROKU_HYOKA_KIJYUN"]);
            Assert.True(cache.AppConfigInfo.GetIsAutoYourokuHyoka(101));
            Assert.Equal(YourokuHyokaModeEnum.ABC.ModeNo, cache.AppConfigInfo.GetYourokuHyokaCalcMode(101));

            // Opened from no record page, the setting has no key to go under and is not saved.
            cache.AppConfigInfo.TransitionsPageName = "SetteiGakko";
            Assert.False(TestDb.Save(config, c => logic.SetAutoYourokuHyokaSetting(c, false, setting)));
            // Puts back the page name read at the start, for the tests that follow.
            cache.AppConfigInfo.TransitionsPageName = page;
        }
        [Fact]
        public void AttendanceRegister_DaysAreSavedCountedForTheMonthAndPrinted()
        {
            string signFile = db.CopyShipped(System.IO.Path.Combine("settings", "syussekibo", "settingInputSign.xml"));
            var logic = new SetteiSyussekiboLogic(BLCLSID.SetteiSyussekiboLogic);
            var setting = new CurrentSettingValues { ClassCd = 101, ClassName = "3年1組" };
            // Signs keyed by attendance code, the same table that every call in this test is
            // given.
            Dictionary<int, string> signs = logic.GetInputSignTableData(signFile, false);
            var pupils = new List<JidoData>
            {
                new JidoData { JIDO_CD = 1, JIDO_NAME = "山田 太郎", SYUSSEKI_BANGO = 1 },
                new JidoData { JIDO_CD = 2, JIDO_NAME = "川田 花子", SYUSSEKI_BANGO = 2 },
            };
            // Month number 6, passed to every call. The scan below covers days 1 to 30, the length
            // of that month.
            const int June = 6;
            // There are no saved days or monthly totals yet. The first table has one row per
            // pupil, and the second is the table UpdataDataTable is given next to it.
            List<DataTable> tables = logic.GetSyussekiboDataTable(pupils, new List<ShusekiboData>(), new List<MonthlyShusekiData>(), June, signs);
            DataTable days = tables[0];
            Assert.Equal(2, days.Rows.Count);
            // Two school days of the month (holidays are ticked in CHECKBOX_n).
            int[] schoolDays = Enumerable.Range(1, 30).Where(d => (int)days.Rows[0]["CHECKBOX_" + d] == 0).Take(2).ToArray();
            days.Rows[0]["SYUSSEKI_VALUE_" + schoolDays[0]] = "病";
            days.Rows[0]["SYUSSEKI_VALUE_" + schoolDays[1]] = "遅";
            days.Rows[1]["SYUSSEKI_VALUE_" + schoolDays[0]] = "出";
            days.Rows[1]["SYUSSEKI_VALUE_" + schoolDays[1]] = "出";
            // The screen counts the month on each edit, before it saves.
            logic.UpdataDataTable(days, tables[1], June, signs);
            var dc = new ShukeiDataContext();
            // The save is given the counted table and the same signs, so the monthly totals are
            // stored together with the days.
            Assert.True(TestDb.Save(dc, c => logic.SetSyussekiboData(c, days, setting, June, signs)));

            dc.Connect(false);
            var cacheLogic = new quateto.Common.Logics.BaseLogic(BLCLSID.BaseLogic);
            // BaseLogic converts the cached rows into the lists the screen works with, as the
            // screen does.
            List<ShusekiboData> saved = cacheLogic.GetShusekiboDataOfCashe(logic.GetCaheDataOfShusekibo(dc, 101));
            List<MonthlyShusekiData> monthly = cacheLogic.GetMonthlyShusekiDataOfCashe(logic.GetCaheDataOfMonthlyShusekibo(dc, 101));
            dc.DisConnect();
            // Pupil 1's stored monthly count of days off sick is 1.
            Assert.Equal(1, monthly.Single(m => m.JIDO_CD == 1 && m.MONTH == June).BYOUKETSU);
            // The table is rebuilt from the saved data, so the marks it shows come from the
            // database.
            tables = logic.GetSyussekiboDataTable(pupils, saved, monthly, June, signs);
            Assert.Equal("病", tables[0].Rows[0]["SYUSSEKI_VALUE_" + schoolDays[0]]);
            Assert.Equal("遅", tables[0].Rows[0]["SYUSSEKI_VALUE_" + schoolDays[1]]);
            // The month's totals: one day off sick and one late (present); the other pupil present on both days.
            logic.UpdataDataTable(tables[0], tables[1], June, signs);
            DataRow taro = tables[0].Rows[0];
            Assert.Equal(1, taro["TOTAL_SICKNESS"]);
            Assert.Equal(1, taro["TOTAL_DELAY"]);
            // TOTAL_SYUSSEKI is 1 for the first pupil: the late day counts as present and the sick
            // day does not.
            Assert.Equal(1, taro["TOTAL_SYUSSEKI"]);
            Assert.Equal(0, tables[0].Rows[1]["TOTAL_SICKNESS"]);
            Assert.Equal(2, tables[0].Rows[1]["TOTAL_SYUSSEKI"]);

            // Printed as the screen prints it.
            List<SyussekiboPrintData> printData = logic.CreateSyussekiDataGridForPrint(tables[0], June, signs);
            var report = new quateto.Settei.Reports.RptSyussekiItiran();
            report.DefaultSettingData = logic.GetDefaultSettingData();
            // The report header is built from the setting, the cache and both forms of the data.
            report.MakeHeaderDetailObject(setting, cache, printData, tables[0]);
            report.DataSource = tables[0];
            report.Run();
            // Running the report must produce at least one page.
            Assert.NotEmpty(report.Document.Pages);
        }
        [Fact]
        public void SubQuestions_OfAUnitAreSavedAndSumToItsViewpointPoints()
        {
            // A self-made unit: 30 points for viewpoint 1 and 70 for viewpoint 2.
            AddUnit(101, "J03010399011", "かけ算", 3, 1, 3, 1, haiten: "30, 70, NULL");
            var logic = new SetteiSyosetumonLogic(BLCLSID.SetteiSyosetumonLogic);
            var setting = new CurrentSettingValues { ClassCd = 101, KyokaCd = 3, GakkiCd = 1, TangenCd = "J03010399011" };
            var kanten = new List<KantenData>
            {
                new KantenData { KANTEN_CD = 1, KYOKA_CD = 3, KANTEN_NAME = "知識・技能", ORDERNO = 1 },
                new KantenData { KANTEN_CD = 2, KYOKA_CD = 3, KANTEN_NAME = "思考・判断・表現", ORDERNO = 2 },
            };
            var dc = new ShukeiDataContext();
            // GetTangenOneData picks from the converted units the unit named by setting.TangenCd.
            TangenData unit = TestDb.Read(dc, c => logic.GetTangenOneData(UnitsOfCache(logic.GetCaheDataByClassOfTangen(c, 101)), setting));
            // JISAKU 1 is the flag that AddUnit sets by default.
            Assert.Equal((byte?)1, unit.JISAKU);
            // With no units at all, GetTangenOneData returns null instead of throwing.
            Assert.Null(logic.GetTangenOneData(UnitsOfCache(new List<TANGEN_DAT>()), setting));

            // 10 + 20 for viewpoint 1 match its 30 points, and 70 for viewpoint 2 matches its 70.
            var questions = new List<SetteiSyosetumonGridData>
            {
                new SetteiSyosetumonGridData { KANTEN_CD = 1, HAITEN = 10 },
                new SetteiSyosetumonGridData { KANTEN_CD = 1, HAITEN = 20 },
                new SetteiSyosetumonGridData { KANTEN_CD = 2, HAITEN = 70 },
            };
            Assert.True(TestDb.Save(dc, c => logic.SetSyosetumonData(c, questions, setting)));
            // No sub-question at all is refused, and what was saved stays.
            Assert.False(TestDb.Save(dc, c => logic.SetSyosetumonData(c, new List<SetteiSyosetumonGridData>(), setting)));

            List<TANGEN_SYOSETUMON_DAT> saved = TestDb.Read(dc, c => logic.GetCaheDataByClassOfTangenSyosetumon(c, 101));
            // All sub-questions are stored in one row, as viewpoint:points pairs joined by commas
            // in list order.
            Assert.Equal("1:10,1:20,2:70", Assert.Single(saved).SYOSETUMON_DATA);
            // BaseLogic splits that string back into sub-questions for the unit in
            // setting.TangenCd, matching them against the viewpoints.
            List<TangenSetumonData> read = new quateto.Common.Logics.BaseLogic(BLCLSID.BaseLogic).GetTangenSyosetumonDataOfCache(saved, setting.TangenCd, kanten);
            List<SetteiSyosetumonGridData> grid = logic.CreateSyosetumonForGridData(read, setting);
            Assert.Equal(new[] { 10, 20, 70 }, grid.Select(g => g.HAITEN));
            // The left grid: each viewpoint's sub-question points against the unit's points.
            List<SetteiSyosetumonLeftGridData> sums = logic.CreateHaitenSumForGridData(grid, kanten, unit, setting);
            // The sums per viewpoint (10 + 20 = 30 and 70) are equal to the unit's points, 30 and
            // 70.
            Assert.Equal(new int?[] { 30, 70 }, sums.Select(x => x.HAITEN));
            Assert.Equal(new int?[] { 30, 70 }, sums.Select(x => x.TANGEN_HAITEN));
        }
        [Fact]
        public void SubQuestions_OfASocialStudiesUnitWithoutKnowledgeParts_OfferTheWholeKnowledgeViewpoint()
        {
            // A publisher's social-studies unit with points for viewpoints 1 to 3 and none for the knowledge parts (4, 5).
            AddUnit(101, "J03010299011", "くらし", 3, 1, 2, 1, jisaku: 0, haiten: "40, 40, 20");
            var logic = new SetteiSyosetumonLogic(BLCLSID.SetteiSyosetumonLogic);
            var setting = new CurrentSettingValues { ClassCd = 101, KyokaCd = 2, GakkiCd = 1, TangenCd = "J03010299011" };
            var kanten = new List<KantenData>
            {
                new KantenData { KANTEN_CD = 1, KYOKA_CD = 2, KANTEN_NAME = "知識・技能", BUNKATU = BunkatuCd.KnowledgeAndSkillTotal, ORDERNO = 1 },
                new KantenData { KANTEN_CD = 2, KYOKA_CD = 2, KANTEN_NAME = "思考・判断・表現", BUNKATU = BunkatuCd.NotBunkatu, ORDERNO = 2 },
                new KantenData { KANTEN_CD = 3, KYOKA_CD = 2, KANTEN_NAME = "主体的に学習に取り組む態度", BUNKATU = BunkatuCd.NotBunkatu, ORDERNO = 3 },
                new KantenData { KANTEN_CD = 4, KYOKA_CD = 2, KANTEN_NAME = "知識", BUNKATU = BunkatuCd.KnowledgeAndSkillBunkatu, ORDERNO = 4 },
                new KantenData { KANTEN_CD = 5, KYOKA_CD = 2, KANTEN_NAME = "技能", BUNKATU = BunkatuCd.KnowledgeAndSkillBunkatu, ORDERNO = 5 },
            };
            TangenData unit = TestDb.Read(new ShukeiDataContext(), c => logic.GetTangenOneData(UnitsOfCache(logic.GetCaheDataByClassOfTangen(c, 101)), setting));
            // Viewpoints 4 and 5 are left out because the unit has no points for them: AddUnit
            // fills only HAITEN_1 to HAITEN_3.
            Assert.Equal(new[] { 1, 2, 3 }, logic.GetKnatenDataByTestTangen(unit, kanten, setting).Select(k => k.KANTEN_CD));
        }
        [Fact]
        public void TestsAndUnits_SelfMadeUnitsAreSavedExportedAndImportedIntoAnotherClass()
        {
            AddUnit(101, "J03010399011", "かけ算", 3, 1, 3, 1, haiten: "30, 70, NULL");
            AddUnit(101, "J03010399021", "わり算", 3, 1, 3, 2, haiten: "50, 50, NULL");
            var logic = new SetteiTestLogic(BLCLSID.SetteiTestLogic);
            var setting = new CurrentSettingValues { Nendo = 2023, ClassCd = 101, GakunenCd = 3, GakkiCd = 1, KyokaCd = 3, GakkiseiCd = 3, TestOtherCd = 1 };
            var dc = new ShukeiDataContext();
            // GetTangenData narrows the class's units by the setting, and both term-1 maths units
            // come back in ORDERNO order.
            List<TangenData> units = TestDb.Read(dc, c => logic.GetTangenData(UnitsOfCache(logic.GetCaheDataByClassOfTangen(c, 101)), setting));
            List<zaltaZo.Settei.Logics.SetteiTestGridData> grid = logic.CreateTangenDataForGrid(units, new List<TANGEN_SYOSETUMON_DAT>(), setting, false, false);
            Assert.Equal(new[] { "かけ算", "わり算" }, grid.Select(g => g.TANGEN_NAME));
            grid[1].TANGEN_NAME = "わり算のしかた";
            // Changing HAITEN_2 from 50 to 40 makes the total 50 + 40 = 90 on save, although
            // AddUnit stored 100.
            grid[1].HAITEN_2 = 40;
            Assert.True(TestDb.Save(dc, c => logic.SetTangenData(c, grid, false, setting)));

            units = TestDb.Read(dc, c => logic.GetTangenData(UnitsOfCache(logic.GetCaheDataByClassOfTangen(c, 101)), setting));
            Assert.Equal(new[] { "かけ算", "わり算のしかた" }, units.Select(u => u.TANGEN_NAME));
            Assert.Equal(90, units[1].HAITEN_GOKEI);
            // Deleting a unit that a pupil has a score of asks with the scores' warning.
            db.Execute("ShukeiData2023", "INSERT INTO TOKUTEN_DAT (TANGEN_CD, CLASS_CD, JIDO_CD, GAKUNEN_CD, KYOKA_CD, TOKUTEN_1, IS_SYUKKETU) VALUES ('J03010399011', 101, 1, 3, 3, 27, 1)");
            setting.TangenCd = "J03010399011";
            Assert.True(TestDb.Read(dc, c => logic.IsExistTokutenDataByTangen(c, new List<JidoData> { new JidoData { JIDO_CD = 1 } }, setting)));

            // Export: one line a self-made unit (term, subject, order, name, viewpoint and points).
            string csv = logic.GetExportTangenData(new List<TANGEN_SYOSETUMON_DAT>(), units, setting);
            // Two units give two pieces, so the text has no newline after its last line.
            string[] lines = csv.Split(new[] { Environment.NewLine }, StringSplitOptions.None);
            Assert.Equal(2, lines.Length);
            // The line starts with term 1, subject 3, order 1 and the name, then viewpoint 1 with
            // 30 and viewpoint 2 with 70.
            Assert.StartsWith("1,3,1,かけ算,1,30,2,70", lines[0]);
            string file = System.IO.Path.Combine(db.RootPath, "tangen.csv");
            // The file is written as Shift_JIS text, and the import below reads that file.
            System.IO.File.WriteAllText(file, csv, System.Text.Encoding.GetEncoding("shift_jis"));

            // Import into class 102, whose maths has a publisher set for the year.
            var testSetting = new List<TestSettingData> { new TestSettingData { NENDO = 2023, GAKUNEN_CD = 3, GAKKI_CD = 1, KYOKA_CD = 3, JYUNKYO_CD = 1, HAKKO_CD = 1, TEST_TYPE_CD = 11, IS_USE = 1 } };
            var class102 = new CurrentSettingValues { Nendo = 2023, ClassCd = 102, GakunenCd = 3, GakkiCd = 1, KyokaCd = 3, GakkiseiCd = 3, TestOtherCd = 1 };
            // result is set inside the lambda, so the status is still available after Save
            // returns.
            ResultEnumStatus result = null;
            Assert.True(TestDb.Save(dc, c => (result = logic.SetImportTangenData(c, file, new List<TangenData>(), testSetting, class102)) == ResultEnumStatus.ProcessingSuccess));
            List<TANGEN_DAT> imported = TestDb.Read(dc, c => logic.GetCaheDataByClassOfTangen(c, 102));
            Assert.Equal(new[] { "かけ算", "わり算のしかた" }, imported.OrderBy(t => t.ORDERNO).Select(t => t.TANGEN_NAME));
            // The imported units are self-made (JISAKU 1).
            Assert.All(imported, t => Assert.Equal((byte)1, t.JISAKU));
            // The edited total of 90 is carried across by the file.
            Assert.Equal(90, imported.Single(t => t.TANGEN_NAME == "わり算のしかた").HAITEN_GOKEI);

            // A file of another subject is refused.
            var japanese = new CurrentSettingValues { Nendo = 2023, ClassCd = 102, GakunenCd = 3, GakkiCd = 1, KyokaCd = 1, GakkiseiCd = 3, TestOtherCd = 1 };
            var japaneseSetting = new List<TestSettingData> { new TestSettingData { NENDO = 2023, GAKUNEN_CD = 3, GAKKI_CD = 1, KYOKA_CD = 1, JYUNKYO_CD = 1, HAKKO_CD = 1, TEST_TYPE_CD = 11, IS_USE = 1 } };
            Assert.False(TestDb.Save(dc, c => (result = logic.SetImportTangenData(c, file, new List<TangenData>(), japaneseSetting, japanese)) == ResultEnumStatus.ProcessingSuccess));
            // The refusal is reported as NotMatchKyoka: the file's lines name subject 3 while the
            // class's setting is for subject 1.
            Assert.Equal(ResultEnumStatus.NotMatchKyoka, result);
        }
        [Fact]
        public void EvaluationFromUnits_GradesEachViewpointFromTheChosenUnitsScores()
        {
            // The first unit is in term 1 and the second in term 2, so only the first is offered
            // for term 1.
            AddUnit(101, "J03010399011", "かけ算", 3, 1, 3, 1, haiten: "30, 70, NULL");
            AddUnit(101, "J03010399022", "わり算", 3, 2, 3, 2, haiten: "50, 50, NULL");
            // Pupil 1 scored 27 + 63 = 90 of 100, and pupil 2 scored 12 + 28 = 40.
            db.Execute("ShukeiData2023", "INSERT INTO TOKUTEN_DAT (TANGEN_CD, CLASS_CD, JIDO_CD, GAKUNEN_CD, KYOKA_CD, TOKUTEN_1, TOKUTEN_2, TOKUTEN_GOKEI, IS_SYUKKETU) VALUES ('J03010399011', 101, 1, 3, 3, 27, 63, 90, 1)");
            db.Execute("ShukeiData2023", "INSERT INTO TOKUTEN_DAT (TANGEN_CD, CLASS_CD, JIDO_CD, GAKUNEN_CD, KYOKA_CD, TOKUTEN_1, TOKUTEN_2, TOKUTEN_GOKEI, IS_SYUKKETU) VALUES ('J03010399011', 101, 2, 3, 3, 12, 28, 40, 1)");
            // The class's threshold list in the cache is set to empty, so the grading below uses
            // the defaults.
            cache.AppRecodeData.HyokakijyunData = new List<HYOKA_KIJYUN_DAT>();
            // Maths' viewpoints in the viewpoint master: the points of each count towards the unit's total.
            string kantenMaster = TestDb.WriteMaster("KantenMaster.dat", new List<KANTEN_MST>
            {
                new KANTEN_MST { KANTEN_CD = 1, KYOKA_CD = 3, KANTEN_NAME = "知識・技能", BUNKATU = BunkatuCd.NotBunkatu, ORDERNO = 1 },
                new KANTEN_MST { KANTEN_CD = 2, KYOKA_CD = 3, KANTEN_NAME = "思考・判断・表現", BUNKATU = BunkatuCd.NotBunkatu, ORDERNO = 2 },
            });
            // The master file is deleted in finally, so the viewpoint master does not reach other
            // tests.
            try
            {
                GradeFromUnits();
            }
            finally
            {
                System.IO.File.Delete(kantenMaster);
            }
        }
        [Fact]
        public void EvaluationFromUnits_APupilWithOnlyTheWholeKnowledgeScoreKeepsItInTheTotal()
        {
            // Social studies: knowledge and skill (1) may be entered in two parts (4, 5). Pupil 1's is in parts, pupil 2's whole.
            AddUnit(101, "J03010299011", "くらし", 3, 1, 2, 1, haiten: "50, 50, NULL");
            // HAITEN_4 and HAITEN_5 are set with SQL because AddUnit fills only HAITEN_1 to
            // HAITEN_3. Their 25 + 25 split viewpoint 1's 50 points.
            db.Execute("ShukeiData2023", "UPDATE TANGEN_DAT SET HAITEN_4 = 25, HAITEN_5 = 25 WHERE TANGEN_CD = 'J03010299011'");
            // Pupil 1 has the whole score 45 as well as the parts 20 and 25; pupil 2 has only
            // TOKUTEN_1, 45.
            db.Execute("ShukeiData2023", "INSERT INTO TOKUTEN_DAT (TANGEN_CD, CLASS_CD, JIDO_CD, GAKUNEN_CD, KYOKA_CD, TOKUTEN_1, TOKUTEN_2, TOKUTEN_4, TOKUTEN_5, TOKUTEN_GOKEI, IS_SYUKKETU) VALUES ('J03010299011', 101, 1, 3, 2, 45, 45, 20, 25, 90, 1)");
            db.Execute("ShukeiData2023", "INSERT INTO TOKUTEN_DAT (TANGEN_CD, CLASS_CD, JIDO_CD, GAKUNEN_CD, KYOKA_CD, TOKUTEN_1, TOKUTEN_2, TOKUTEN_GOKEI, IS_SYUKKETU) VALUES ('J03010299011', 101, 2, 3, 2, 45, 45, 90, 1)");
            cache.AppRecodeData.HyokakijyunData = new List<HYOKA_KIJYUN_DAT>();
            string kantenMaster = TestDb.WriteMaster("KantenMaster.dat", new List<KANTEN_MST>
            {
                new KANTEN_MST { KANTEN_CD = 1, KYOKA_CD = 2, KANTEN_NAME = "知識・技能", BUNKATU = BunkatuCd.KnowledgeAndSkillTotal, ORDERNO = 1 },
                new KANTEN_MST { KANTEN_CD = 2, KYOKA_CD = 2, KANTEN_NAME = "思考・判断・表現", BUNKATU = BunkatuCd.NotBunkatu, ORDERNO = 2 },
                new KANTEN_MST { KANTEN_CD = 4, KYOKA_CD = 2, KANTEN_NAME = "知識", BUNKATU = BunkatuCd.KnowledgeAndSkillBunkatu, ORDERNO = 3 },
                new KANTEN_MST { KANTEN_CD = 5, KYOKA_CD = 2, KANTEN_NAME = "技能", BUNKATU = BunkatuCd.KnowledgeAndSkillBunkatu, ORDERNO = 4 },
            });
            try
            {
                var logic = new SetteiHyokaTangenLogic(BLCLSID.SetteiHyokaTangenLogic);
                var setting = new CurrentSettingValues { ClassCd = 101, GakunenCd = 3, GakkiCd = 1, KyokaCd = 2, GakkiseiCd = 3, TestOtherCd = 1 };
                var pupils = new List<JidoData> { new JidoData { JIDO_CD = 1, JIDO_NAME = "山田 太郎", SYUSSEKI_BANGO = 1 }, new JidoData { JIDO_CD = 2, JIDO_NAME = "川田 花子", SYUSSEKI_BANGO = 2 } };
                var shukei = new ShukeiDataContext();
                shukei.Connect(false);
                // The units of subject 2 in term 1.
                List<TangenData> units = logic.GetKyokaHasTangenListData(UnitsOfCache(shukei.TANGEN_DAT.FindLlst<TANGEN_DAT>()), 2, 1);
                List<JidoTokutenData> scores = logic.GetJidoTokutenOfOmomiData(shukei.TOKUTEN_DAT.FindLlst<TOKUTEN_DAT>(), units, pupils, setting);
                // Pairs of viewpoint code and unit code: both viewpoints are graded from the same
                // unit.
                var pairs = new List<KeyValuePair<string, string>> { new KeyValuePair<string, string>("1", "J03010299011"), new KeyValuePair<string, string>("2", "J03010299011") };
                // The open context is passed in as well, and it is disconnected right after this
                // call.
                List<GAKUSYU_DAT> grades = logic.ArrengeGakusyuList(pairs, scores, shukei, setting, units);
                shukei.DisConnect();

                // Both have 90 of 100: the parts (20 + 25) count for pupil 1, the whole (45) for pupil 2.
                Assert.Equal(new[] { 1, 1, 2, 2 }, grades.Select(g => g.JIDO_CD).OrderBy(c => c));
                Assert.All(grades, g => Assert.Equal((int)HANI_TENSU.A, g.HYOKA_HANTEI));
            }
            finally
            {
                System.IO.File.Delete(kantenMaster);
            }
        }

        /// <summary>
        /// The grading and save steps of the maths test, run inside that test's try block so that
        /// the viewpoint master file is deleted afterwards.
        /// </summary>
        private void GradeFromUnits()
        {
            var logic = new SetteiHyokaTangenLogic(BLCLSID.SetteiHyokaTangenLogic);
            var setting = new CurrentSettingValues { ClassCd = 101, GakunenCd = 3, GakkiCd = 1, KyokaCd = 3, GakkiseiCd = 3, TestOtherCd = 1 };
            var pupils = new List<JidoData> { new JidoData { JIDO_CD = 1, JIDO_NAME = "山田 太郎", SYUSSEKI_BANGO = 1 }, new JidoData { JIDO_CD = 2, JIDO_NAME = "川田 花子", SYUSSEKI_BANGO = 2 } };
            var shukei = new ShukeiDataContext();
            shukei.Connect(false);
            // The units the screen offers: the subject's units of the chosen term.
            List<TangenData> units = logic.GetKyokaHasTangenListData(UnitsOfCache(shukei.TANGEN_DAT.FindLlst<TANGEN_DAT>()), 3, 1);
            Assert.Equal(new[] { "かけ算" }, units.Select(u => u.TANGEN_NAME));
            // The scores of both pupils on the units offered for the term.
            List<JidoTokutenData> scores = logic.GetJidoTokutenOfOmomiData(shukei.TOKUTEN_DAT.FindLlst<TOKUTEN_DAT>(), units, pupils, setting);
            // Both viewpoints graded from the unit "かけ算".
            var pairs = new List<KeyValuePair<string, string>> { new KeyValuePair<string, string>("1", "J03010399011"), new KeyValuePair<string, string>("2", "J03010399011") };
            List<GAKUSYU_DAT> grades = logic.ArrengeGakusyuList(pairs, scores, shukei, setting, units);
            shukei.DisConnect();
            var tsuchi = new TsuchihyoDataContext();
            // The grades are saved into the Tsuchihyo data through its own context.
            Assert.True(TestDb.Save(tsuchi, c => logic.SetTangenHyoka(c, grades, setting)));

            List<GAKUSYU_DAT> saved = TestDb.Read(tsuchi, c => logic.GetCaheDataByClassOfGakusyu(c, 101));
            // Two pupils times two viewpoints gives four rows.
            Assert.Equal(4, saved.Count);
            // 90 % of the unit's points is A, 40 % is C (no thresholds of the class: 90 and 60).
            Assert.All(saved.Where(g => g.JIDO_CD == 1), g => Assert.Equal((int)HANI_TENSU.A, g.HYOKA_HANTEI));
            Assert.All(saved.Where(g => g.JIDO_CD == 2), g => Assert.Equal((int)HANI_TENSU.C, g.HYOKA_HANTEI));
            // Every row is stored under term 1, the setting's GakkiCd.
            Assert.All(saved, g => Assert.Equal(1, g.GAKKI_CD));
        }
        [Fact]
        public void LearningViewpointDefinitions_AreRenamedPerGradeAndSubjectAndATermCodeOutOfRangeIsSkipped()
        {
            UseShippedReports();
            var logic = new SetteiGakusyuKantenLogic(BLCLSID.SetteiGakusyuKantenLogic);
            // The file name is resolved against the ReportsPath set by UseShippedReports.
            string path = logic.GetXMLPathOfHyokaItemSetting("setting_gakusyukanten.xml");
            var setting = new CurrentSettingValues { GakunenCd = 3, KyokaCd = 3, TuutiKyokaCd = 3 };
            var kanten = new List<KantenData>
            {
                new KantenData { KANTEN_CD = 1, KYOKA_CD = 3, KANTEN_NAME = "知識・技能", ORDERNO = 1, YOROKU_ORDERNO = 1 },
                new KantenData { KANTEN_CD = 2, KYOKA_CD = 3, KANTEN_NAME = "思考・判断・表現", ORDERNO = 2, YOROKU_ORDERNO = 2 },
                new KantenData { KANTEN_CD = 1, KYOKA_CD = 1, KANTEN_NAME = "国語の観点", ORDERNO = 1, YOROKU_ORDERNO = 1 },
            };
            System.Xml.Linq.XElement xml = logic.GetSettingXML(path);
            // Nothing saved: the subject's viewpoints from the master.
            List<UserCustomKomokuData> items = logic.GetCustomTypeDataXML(xml, kanten, setting, false);
            Assert.Equal(new[] { "知識・技能", "思考・判断・表現" }, items.Select(i => i.CUSTOM_TYPE_NAME));
            // CUSTOM_TYPE_RENAME holds the new label, while CUSTOM_TYPE_NAME keeps the master's
            // name.
            items[1].CUSTOM_TYPE_RENAME = "考える力";
            logic.SetCustomTypeDataXML(xml, items, setting);
            xml.Save(path);

            System.Xml.Linq.XElement reread = logic.GetSettingXML(path);
            List<UserCustomKomokuData> saved = logic.GetCustomTypeDataXML(reread, kanten, setting, false);
            Assert.Equal(new[] { "知識・技能", "考える力" }, saved.Select(i => i.CUSTOM_TYPE_RENAME));
            // A hand-edited entry with a term code other than 0 to 3 is left out (and logged with its subject's name).
            List<KyokaData> subjects = cache.AppRecodeData.KyokaData;
            // The subject list is replaced with one that holds only subject 3; the old list is put
            // back right after the check.
            cache.AppRecodeData.KyokaData = new List<KyokaData> { new KyokaData { KYOKA_CD = 3, KYOKA_NAME = "算数" } };
            // The last setting element's gakkicd is set to 7, outside 0 to 3, and only one of the
            // two items remains.
            reread.Elements("setting").Last().SetAttributeValue("gakkicd", "7");
            Assert.Single(logic.GetCustomTypeDataXML(reread, kanten, setting, false));
            cache.AppRecodeData.KyokaData = subjects;
            // Another subject of the grade keeps the master's viewpoints.
            Assert.Equal(new[] { "国語の観点" }, logic.GetCustomTypeDataXML(reread, kanten, new CurrentSettingValues { GakunenCd = 3, KyokaCd = 1, TuutiKyokaCd = 1 }, false).Select(i => i.CUSTOM_TYPE_NAME));
        }
    }
}
