/*
 * Drives the evaluation-input wrappers end to end against a fresh database for each test. Each
 * test seeds pupils with Pupils, builds a screen's DataTable through the wrapper's Create… method,
 * and edits cells as a user would. It then saves through Save or SaveStatus and reads the class
 * cache back to rebuild the grid and check what was kept. Pupils must run before any grid is
 * built, because every grid takes the pupil list it returns. Tests that use AppCache log in first,
 * change the singleton's TransitionsPageName, and put it back in a finally block, because that
 * singleton outlives the test. ItemsAreSavedAndReadBack, KodoOfTheClass and LearningGrid each run
 * one pattern that several tests share.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Xml.Linq;
using Infragistics.Win.UltraWinGrid;
using Infragistics.Win.UltraWinGrid.ExcelExport;
using NPOI.SS.UserModel;
using quateto.Settei.Logics;
using quateto.Tests.Helpers;
using quateto.TsuchihyoInput.Logics;
using quateto.TsuchihyoInput.Reports;
using GrapeCity.ActiveReports.SectionReportModel;
using Xunit;
using zaltaZo.Data;
using zaltaZo.Data.Entities;
using zaltaZo.Data.Enums;
using zaltaZo.Data.Models;

namespace quateto.Tests.TsuchihyoInput
{
    /// <summary>
    /// The evaluation-input screens' jobs (report card and guidance record, 502–510), each through
    /// the screen's wrapper (quateto.TsuchihyoInput.Logics) as the screen calls it: wrapper →
    /// factory → jalleNo class → data context → SQL CE stand-in.
    /// </summary>
    public class TsuchihyoInputJobTests : IDisposable
    {
        /// <summary>
        /// Class code the seeded pupils, the settings and every cache read use. Klass + 1 stands
        /// for a second class that a save of this class must leave alone.
        /// </summary>
        private const int Klass = 301;
        /// <summary>
        /// xUnit builds a new instance of the class for each fact, so each test gets its own TestDb
        /// and the Dispose method below releases it.
        /// </summary>
        private readonly TestDb db = new TestDb();

        /// <summary>
        /// Called by xUnit after each fact, so the next test never sees this one's rows.
        /// </summary>
        public void Dispose()
        {
            // Releases the TestDb built for this test instance.
            db.Dispose();
        }

        /// <summary>Three pupils of class 3-1 and one who moved away, as the left navi hands them to a screen.</summary>
        private List<JidoData> Pupils()
        {
            // AddPupil takes the pupil code, the class, a name and a number; the export test
            // expects these numbers (1, 3, 4) under its number heading.
            db.AddPupil(11, Klass, "青木 花", 1);
            // The extra argument on pupil 12 is what drops it from the returned list, so rows 0, 1
            // and 2 of every class grid are pupils 11, 13 and 14.
            db.AddPupil(12, Klass, "井上 翔", 2, 1);
            db.AddPupil(13, Klass, "上田 陽", 3);
            db.AddPupil(14, Klass, "江藤 凛", 4);
            // The pupil rows are read through ConfigDataContext, not the TsuchihyoDataContext that
            // the evaluation saves use.
            List<JIDO_DAT> rows = TestDb.Read(new ConfigDataContext(), config => config.JIDO_DAT.FindLlst<JIDO_DAT>());
            // GetJidoDataOfCache turns the raw rows into the JidoData list the screens get; the
            // first test pins its result to codes 11, 13 and 14.
            return new quateto.Common.Logics.BaseLogic(BLCLSID.BaseLogic).GetJidoDataOfCache(rows);
        }

        /// <summary>The settings a screen of class 3-1 (three-term year) hands to its wrapper.</summary>
        private static CurrentSettingValues Setting(int gakkiCd, int jidoCd = 0)
        {
            // GakkiCd picks the view: 1 to 3 are terms, 9 is the year and 99 is the guidance
            // record. JidoCd 0 means the whole class. DataLock holds comma-separated flags, and
            // the lock check at the end of the first test shows that its first flag governs term
            // 1.
            return new CurrentSettingValues { Nendo = 2023, GakunenCd = 3, ClassCd = Klass, GakkiseiCd = 3, GakkiCd = gakkiCd, JidoCd = jidoCd, DataLock = "0,0,0,0,0,0" };
        }

        /// <summary>Runs a save as the screens do: one TransactionScope, committed when the save says so.</summary>
        private static bool Save(Func<TsuchihyoDataContext, bool> save) => TestDb.Save(new TsuchihyoDataContext(), save);

        /// <summary>Reads what a screen reloads into the cache after a save.</summary>
        private static T Read<T>(Func<TsuchihyoDataContext, T> read) => TestDb.Read(new TsuchihyoDataContext(), read);

        /// <summary>
        /// Gives one column of a table as strings, so assertions can compare int and string columns
        /// alike.
        /// </summary>
        private static string[] Column(DataTable table, string column)
        {
            // DBNull becomes null and every other value its ToString, so an empty string stays "".
            // Several tests depend on that difference, and others map "" to null before comparing.
            return table.Rows.Cast<DataRow>().Select(r => r[column] == DBNull.Value ? null : r[column].ToString()).ToArray();
        }

        /// <summary>
        /// Walks the class list, one pupil's terms, and one pupil's record in turn. Each step
        /// starts from what the step before it saved.
        /// </summary>
        [Fact]
        public void Doutoku_ClassTermPupilAndRecord_AreSavedAndReadBack()
        {
            // Seeds the four pupils and keeps the three the screens show.
            List<JidoData> pupils = Pupils();
            // Pupil 12 is absent, so the row index and pupil code line up as 0→11, 1→13, 2→14 for
            // the rest of the test.
            Assert.Equal(new[] { 11, 13, 14 }, pupils.Select(p => p.JIDO_CD));

            // Class list, term 1 (HyokaDoutokuItiran).
            var itiran = new HyokaDoutokuItiranLogic(BLCLSID.HyokaDoutokuItiranLogic);
            // Term 1 of the whole class, with JidoCd 0.
            CurrentSettingValues term1 = Setting(1);
            // From an empty cache the grid still has one row per pupil, with no text in it.
            DataTable grid = itiran.CreateDoutokuForGridData(new List<DOUTOKU_DAT>(), pupils, term1);
            // Row 0 is pupil 11.
            grid.Rows[0]["NAIYO"] = "友達の気持ちを考えて行動できました。";
            // Row 2 is pupil 14; pupil 13 in row 1 is left blank.
            grid.Rows[2]["NAIYO"] = "きまりを守ることの大切さに気づきました。";
            // The save counts as done only when the wrapper returns ProcessingSuccess; the
            // comparison's bool is what tells Save to commit.
            Assert.True(Save(dc => itiran.SetDoutokuData(dc, grid, term1) == ResultEnumStatus.ProcessingSuccess));
            // Reloads every DOUTOKU_DAT of the class, as the screen refreshes its cache after a
            // save.
            List<DOUTOKU_DAT> saved = Read(dc => itiran.GetCaheDataByClassOfDoutoku(dc, Klass));
            // Pupil 13 comes back as an empty string, not null, after the term was saved. That
            // differs from term 2 below, which was never saved.
            Assert.Equal(new[] { "友達の気持ちを考えて行動できました。", "", "きまりを守ることの大切さに気づきました。" },
                Column(itiran.CreateDoutokuForGridData(saved, pupils, term1), "NAIYO"));
            // Term 2 of the class is still empty.
            Assert.All(Column(itiran.CreateDoutokuForGridData(saved, pupils, Setting(2)), "NAIYO"), Assert.Null);

            // One pupil, every term (HyokaDoutokuJido): term 1 comes from the class list.
            var jido = new HyokaDoutokuJidoLogic(BLCLSID.HyokaDoutokuJidoLogic);
            // Pupil 14 in term 1: the pupil screen shows every term of this one pupil.
            CurrentSettingValues pupil = Setting(1, 14);
            // The last argument is false, so only pupil 14's rows are built and not the whole
            // class.
            DataTable terms = jido.CreateDoutokuForGridData(saved, pupils, pupil, false);
            // Four rows in term order: terms 1, 2 and 3, then the year (9).
            Assert.Equal(new[] { "1", "2", "3", "9" }, Column(terms, "GAKKI_CD"));
            // Row 0 is term 1 and shows the text that the class list saved for pupil 14.
            Assert.Equal("きまりを守ることの大切さに気づきました。", terms.Rows[0]["NAIYO"]);
            // Row 1 is term 2.
            terms.Rows[1]["NAIYO"] = "進んで係の仕事に取り組みました。";
            // The pupil screen saves all four of its rows in one call.
            Assert.True(Save(dc => jido.SetDoutokuData(dc, terms, pupil) == ResultEnumStatus.ProcessingSuccess));
            // Reloads after the save, so the next checks see what was actually stored.
            saved = Read(dc => itiran.GetCaheDataByClassOfDoutoku(dc, Klass));
            // In the term-2 class view only pupil 14, the third row, has text, so the pupil save
            // wrote term 2 for pupil 14 alone.
            Assert.Equal(new[] { null, null, "進んで係の仕事に取り組みました。" }, Column(itiran.CreateDoutokuForGridData(saved, pupils, Setting(2)), "NAIYO"));
            // Pupil 11's term 1 text survives the pupil-14 save.
            Assert.Equal("友達の気持ちを考えて行動できました。", itiran.CreateDoutokuForGridData(saved, pupils, term1).Rows[0]["NAIYO"]);

            // Guidance record of one pupil (HyokaDoutokuYouroku): the record row comes first.
            var youroku = new HyokaDoutokuYourokuLogic(BLCLSID.HyokaDoutokuYourokuLogic);
            // The record view (99) of pupil 11.
            CurrentSettingValues record = Setting(99, 11);
            // The record row comes first in the pupil's rows, the terms follow.
            DataTable rows = youroku.CreateDoutokuForGridData(saved, pupils, record, false);
            // The check goes through ToString, so it holds whether GAKKI_CD comes back as an int
            // or as a string.
            Assert.Equal("99", rows.Rows[0]["GAKKI_CD"].ToString());
            // Only the record row is edited; the term rows are saved back unchanged.
            rows.Rows[0]["NAIYO"] = "思いやりの心が育っている。";
            // Saves pupil 11's rows, the record row among them, through the youroku wrapper.
            Assert.True(Save(dc => youroku.SetDoutokuData(dc, rows, record) == ResultEnumStatus.ProcessingSuccess));
            // Reloads the class cache again, so the record row and the term rows can be checked
            // side by side.
            saved = Read(dc => itiran.GetCaheDataByClassOfDoutoku(dc, Klass));
            // Single also proves that there is exactly one record row for pupil 11.
            Assert.Equal("思いやりの心が育っている。", saved.Single(d => d.JIDO_CD == 11 && d.GAKKI_CD == 99).NAIYO);
            // The record save kept pupil 11's term 1 row beside the new record row.
            Assert.Equal("友達の気持ちを考えて行動できました。", saved.Single(d => d.JIDO_CD == 11 && d.GAKKI_CD == 1).NAIYO);

            // A locked term is refused by the screens: the wrapper reports the lock of that term only.
            term1.DataLock = "1,0,0,0,0,0";
            // The class list checks the term that the setting itself holds, term 1 here.
            Assert.True(itiran.IsDataLockOfGakki(term1));
            // The pupil wrapper is asked about term 2 explicitly. Its flag is still 0, so term 1's
            // lock does not spill over to term 2.
            Assert.False(jido.IsDataLockOfGakki(term1, 2));
        }
        /// <summary>
        /// Same flow as the previous test for SOGO_SYOKEN_DAT, with term 2 as the class view and a
        /// record list that covers the whole class.
        /// </summary>
        [Fact]
        public void SogoSyoken_ClassTermPupilAndRecordList_AreSavedAndReadBack()
        {
            List<JidoData> pupils = Pupils();
            var itiran = new HyokaSogoSyokenItiranLogic(BLCLSID.HyokaSogoSyokenItiranLogic);
            CurrentSettingValues term2 = Setting(2);
            // From an empty cache, term 2 of the whole class.
            DataTable grid = itiran.CreateSogoSyokenForGridData(new List<SOGO_SYOKEN_DAT>(), pupils, term2);
            // Rows 0 and 1 are pupils 11 and 13; pupil 14 stays blank.
            grid.Rows[0]["NAIYO"] = "学習に意欲的に取り組みました。";
            grid.Rows[1]["NAIYO"] = "読書の量が増えました。";
            // Commits only when the wrapper reports ProcessingSuccess.
            Assert.True(Save(dc => itiran.SetSogoSyokenData(dc, grid, term2) == ResultEnumStatus.ProcessingSuccess));
            List<SOGO_SYOKEN_DAT> saved = Read(dc => itiran.GetCaheDataByClassOfSogoSyoken(dc, Klass));
            // The blank pupil 14 reads back as "", as in the first test.
            Assert.Equal(new[] { "学習に意欲的に取り組みました。", "読書の量が増えました。", "" }, Column(itiran.CreateSogoSyokenForGridData(saved, pupils, term2), "NAIYO"));

            // One pupil, every term: saving it keeps the other pupils' terms.
            var jido = new HyokaSogoSyokenJidoLogic(BLCLSID.HyokaSogoSyokenJidoLogic);
            // Pupil 13; the term in the setting does not limit which rows the pupil grid holds.
            CurrentSettingValues pupil = Setting(2, 13);
            // Builds pupil 13's grid from the class cache saved just before.
            DataTable terms = jido.CreateSogoSyokenForGridData(saved, pupils, pupil, false);
            // Rows are found by GAKKI_CD, not by position; the cast shows the column holds an int.
            Assert.Equal("読書の量が増えました。", terms.Rows.Cast<DataRow>().Single(r => (int)r["GAKKI_CD"] == 2)["NAIYO"]);
            // Writes pupil 13's term 3 text in the pupil's own grid.
            terms.Rows.Cast<DataRow>().Single(r => (int)r["GAKKI_CD"] == 3)["NAIYO"] = "発表の回数が増えました。";
            // Saves pupil 13's rows, the new term 3 text among them.
            Assert.True(Save(dc => jido.SetSogoSyokenData(dc, terms, pupil) == ResultEnumStatus.ProcessingSuccess));
            // Reloads the class so that term 3 and term 2 can both be checked.
            saved = Read(dc => itiran.GetCaheDataByClassOfSogoSyoken(dc, Klass));
            // In term 3 only pupil 13 has text.
            Assert.Equal(new[] { null, "発表の回数が増えました。", null }, Column(itiran.CreateSogoSyokenForGridData(saved, pupils, Setting(3)), "NAIYO"));
            // Term 2 of pupil 11 is unchanged after the pupil save.
            Assert.Equal("学習に意欲的に取り組みました。", itiran.CreateSogoSyokenForGridData(saved, pupils, term2).Rows[0]["NAIYO"]);

            // Guidance-record list of the class, record column only (HyokaSogoSyokenYourokuItiran).
            var list = new HyokaSogoSyokenYourokuItiranLogic(BLCLSID.HyokaSogoSyokenYourokuItiranLogic);
            // The record list starts from the whole class (JidoCd 0).
            CurrentSettingValues record = Setting(99);
            // Even with every term asked for, the test expects no term column next to the record.
            record.DispGakkiAll = DISP_GAKKI_ALL.GAKKI_ALL;
            // The last argument asks for the whole class, so there is one row per pupil with
            // NAIYO_99 as the record column.
            DataTable records = list.CreateSogoSyokenForGridData(saved, pupils, record, true);
            Assert.False(records.Columns.Contains("NAIYO_2"));
            // Rows 0 and 2 are pupils 11 and 14; pupil 13 is left with no record.
            records.Rows[0]["NAIYO_99"] = "責任感が強く、係活動に励んだ。";
            records.Rows[2]["NAIYO_99"] = "思いやりがあり、友達から信頼されている。";
            // The record list saves each pupil's record column in one call.
            Assert.True(Save(dc => list.SetSogoSyokenData(dc, records, record) == ResultEnumStatus.ProcessingSuccess));
            // Reloads the class cache to check the record and the terms together.
            saved = Read(dc => itiran.GetCaheDataByClassOfSogoSyoken(dc, Klass));
            // Pupil 13 reads back null, so no record text exists for pupil 13.
            Assert.Equal(new[] { "責任感が強く、係活動に励んだ。", null, "思いやりがあり、友達から信頼されている。" },
                Column(list.CreateSogoSyokenForGridData(saved, pupils, record, true), "NAIYO_99"));
            // The terms are kept beside the record.
            Assert.Equal(3, saved.Count(d => d.GAKKI_CD != 99 && !string.IsNullOrEmpty(d.NAIYO)));

            // One pupil's guidance record (HyokaSogoSyokenYouroku) shows the record first, then the terms.
            var youroku = new HyokaSogoSyokenYourokuLogic(BLCLSID.HyokaSogoSyokenYourokuLogic);
            // Pupil 14's record view, read from the cache the record list just saved.
            DataTable one = youroku.CreateSogoSyokenForGridData(saved, pupils, Setting(99, 14), false);
            Assert.Equal("99", one.Rows[0]["GAKKI_CD"].ToString());
            // Row 0 holds the text written into the third row of the record list, which is pupil
            // 14's row.
            Assert.Equal("思いやりがあり、友達から信頼されている。", one.Rows[0]["NAIYO"]);

            // Text longer than the limit the screens check against is refused (default 1024 characters).
            ValidateData limit = itiran.GetValidateValue(itiran.GetValidateInputLength(null), "NAIYO");
            // VALUE is compared as the string "1024".
            Assert.Equal("1024", limit.VALUE);
        }
        /// <summary>
        /// Behaviour marks per item, saved as numbers and shown as letters, for the class list, one
        /// pupil and one record.
        /// </summary>
        [Fact]
        public void Kodo_ClassTermPupilAndRecord_AreSavedAndReadBack()
        {
            List<JidoData> pupils = Pupils();
            var type = new SetteiKodoTypeLogic(BLCLSID.SetteiKodoTypeLogic);
            // The items come from setting_kodotype.xml over the default type list; the test
            // expects ten of them.
            List<UserCustomKomokuData> items = type.GetCustomTypeDataXML(type.GetSettingXML(type.GetXMLPathOfHyokaItemSetting("setting_kodotype.xml")), type.GetDefaultCustomTypeDataTypeList(), Setting(1), false);
            Assert.Equal(10, items.Count);
            // The class-list wrapper whose cache read every grid in this test is built from.
            var itiran = new HyokaKodoItiranLogic(BLCLSID.HyokaKodoItiranLogic);
            // Every call reads the class cache again, so each grid reflects the latest save.
            Func<CurrentSettingValues, DataTable> classGrid = s => itiran.CreateKodoForGridData(Read(dc => itiran.GetCaheDataByClassOfKodo(dc, Klass)), items, pupils, s);

            // Class list, term 1: marks are entered as A, B or C (or 3, 2, 1); a mark the code does not know is not kept.
            CurrentSettingValues term1 = Setting(1);
            // Columns are HYOKA_ followed by the item number; rows are pupils 11, 13 and 14.
            DataTable grid = classGrid(term1);
            grid.Rows[0]["HYOKA_1"] = "A";
            grid.Rows[0]["HYOKA_2"] = "A";
            // A digit is accepted as a mark: "2" comes back as B below.
            grid.Rows[1]["HYOKA_1"] = "2";
            // Z is not a known mark, so the save drops it and pupil 14's cell comes back empty.
            grid.Rows[2]["HYOKA_1"] = "Z";
            // SetHyokaData returns a bool, used directly as the commit decision.
            Assert.True(Save(dc => itiran.SetHyokaData(dc, grid, term1)));
            DataTable read = classGrid(term1);
            // "" and null are both counted as empty, because the grid may use either for a missing
            // mark.
            Assert.Equal(new[] { "A", "B", null }, Column(read, "HYOKA_1").Select(v => v == "" ? null : v));
            // Pupil 11 has A on items 1 and 2, so the A count on that row is 2.
            Assert.Equal("2", read.Rows[0]["TOTAL_JIDO_COUNT_A"].ToString());

            // One pupil, every term.
            var jido = new HyokaKodoJidoLogic(BLCLSID.HyokaKodoJidoLogic);
            CurrentSettingValues pupil = Setting(1, 13);
            // Pupil 13's terms, built from the reloaded cache.
            DataTable terms = jido.CreateKodoForGridData(Read(dc => itiran.GetCaheDataByClassOfKodo(dc, Klass)), items, pupils, pupil, false);
            // Row 0 is term 1, where the class list saved B for pupil 13.
            Assert.Equal("B", terms.Rows[0]["HYOKA_1"]);
            // Row 1 is term 2, item 4.
            terms.Rows[1]["HYOKA_4"] = "C";
            // Saves pupil 13's rows through the pupil wrapper.
            Assert.True(Save(dc => jido.SetHyokaData(dc, terms, pupil)));
            // Only pupil 13, the middle row, has a term-2 mark on item 4.
            Assert.Equal(new[] { null, "C", null }, Column(classGrid(Setting(2)), "HYOKA_4").Select(v => v == "" ? null : v));
            // The term-1 marks of the class list are unchanged.
            Assert.Equal(new[] { "A", "B", null }, Column(classGrid(term1), "HYOKA_1").Select(v => v == "" ? null : v));

            // One pupil's guidance record.
            var youroku = new HyokaKodoYourokuLogic(BLCLSID.HyokaKodoYourokuLogic);
            // Pupil 11's record view (99).
            CurrentSettingValues record = Setting(99, 11);
            DataTable rows = youroku.CreateKodoForGridData(Read(dc => itiran.GetCaheDataByClassOfKodo(dc, Klass)), items, pupils, record, false);
            // Row 0 is the record row.
            Assert.Equal("99", rows.Rows[0]["GAKKI_CD"].ToString());
            // Marks item 6 on the record row.
            rows.Rows[0]["HYOKA_6"] = "A";
            // Saves pupil 11's rows through the record wrapper.
            Assert.True(Save(dc => youroku.SetHyokaData(dc, rows, record)));
            // Reads the stored rows themselves, so HYOKA can be checked as a number.
            List<KODO_DAT> saved = Read(dc => itiran.GetCaheDataByClassOfKodo(dc, Klass));
            // A is stored as 3 on the record row.
            Assert.Equal(3, saved.Single(k => k.JIDO_CD == 11 && k.GAKKI_CD == 99 && k.KODO_TYPE_CD == 6).HYOKA);
            // The term-1 A on item 1 is also stored as 3, kept beside the record; with "2" shown
            // as B above, the stored scale reads A=3, B=2.
            Assert.Equal(3, saved.Single(k => k.JIDO_CD == 11 && k.GAKKI_CD == 1 && k.KODO_TYPE_CD == 1).HYOKA);
        }

        /// <summary>Saves term-1 marks of pupils 11 and 13 through the class list, then gives the term-1 rows of the table that wholeClass builds for the whole class.</summary>
        private DataTable KodoOfTheClass(Func<List<KODO_DAT>, List<UserCustomKomokuData>, List<JidoData>, DataTable> wholeClass)
        {
            // Seeds the pupils, then loads the items from the same setting file as the Kodo test.
            List<JidoData> pupils = Pupils();
            var type = new SetteiKodoTypeLogic(BLCLSID.SetteiKodoTypeLogic);
            // Loads the ten items from setting_kodotype.xml over the default type list.
            List<UserCustomKomokuData> items = type.GetCustomTypeDataXML(type.GetSettingXML(type.GetXMLPathOfHyokaItemSetting("setting_kodotype.xml")), type.GetDefaultCustomTypeDataTypeList(), Setting(1), false);
            // The class-list wrapper both reads the class cache and saves the term-1 marks.
            var itiran = new HyokaKodoItiranLogic(BLCLSID.HyokaKodoItiranLogic);
            CurrentSettingValues term1 = Setting(1);
            // Built from the current cache, which is empty for a fresh test database.
            DataTable grid = itiran.CreateKodoForGridData(Read(dc => itiran.GetCaheDataByClassOfKodo(dc, Klass)), items, pupils, term1);
            // Row 0 is pupil 11.
            grid.Rows[0]["HYOKA_1"] = "A";
            // Row 1 is pupil 13; pupil 14 gets no mark.
            grid.Rows[1]["HYOKA_1"] = "B";
            // Commits the two term-1 marks before the whole-class table is built.
            Assert.True(Save(dc => itiran.SetHyokaData(dc, grid, term1)));
            // wholeClass gets the reloaded cache, the items and the pupils, and builds its table
            // from them.
            DataTable all = wholeClass(Read(dc => itiran.GetCaheDataByClassOfKodo(dc, Klass)), items, pupils);
            // Clone copies the columns but no rows, so term starts empty with the same schema.
            DataTable term = all.Clone();
            // Select filters on the term-1 rows; ImportRow copies each into the clone with its
            // values.
            all.Select("GAKKI_CD = 1").ToList().ForEach(r => term.ImportRow(r));
            // Every row left is a term-1 row, one per pupil.
            return term;
        }

        /// <summary>
        /// The pupil wrapper with its whole-class flag builds the table that the print uses.
        /// </summary>
        [Fact]
        public void KodoPupil_ThePrintOfTheWholeClassShowsEachPupilsMarks()
        {
            // Pupil 13's screen prints the whole class (isJidoAll).
            var jido = new HyokaKodoJidoLogic(BLCLSID.HyokaKodoJidoLogic);
            // The setting names pupil 13, but the true flag makes the table hold every pupil.
            DataTable term1 = KodoOfTheClass((cache, items, pupils) => jido.CreateKodoForGridData(cache, items, pupils, Setting(1, 13), true));
            // Pupils 11, 13 and 14 show A, B and nothing.
            Assert.Equal(new[] { "A", "B", null }, Column(term1, "HYOKA_1").Select(v => v == "" ? null : v));
            // Each pupil's A count: 1 for pupil 11, 0 for the others.
            Assert.Equal(new[] { "1", "0", "0" }, Column(term1, "TOTAL_JIDO_COUNT_A"));
        }

        /// <summary>
        /// The same check for the record wrapper's whole-class table.
        /// </summary>
        [Fact]
        public void KodoRecord_ThePrintOfTheWholeClassShowsEachPupilsMarks()
        {
            // Pupil 13's guidance record screen prints the whole class (isJidoAll).
            var youroku = new HyokaKodoYourokuLogic(BLCLSID.HyokaKodoYourokuLogic);
            // The record setting (99) still gives term-1 rows for every pupil, which the helper
            // filters out.
            DataTable term1 = KodoOfTheClass((cache, items, pupils) => youroku.CreateKodoForGridData(cache, items, pupils, Setting(99, 13), true));
            // Term 1 of pupils 11, 13 and 14 shows A, B and nothing.
            Assert.Equal(new[] { "A", "B", null }, Column(term1, "HYOKA_1").Select(v => v == "" ? null : v));
        }

        /// <summary>
        /// Attendance by month: columns are named by item, term and two-digit month, and the year
        /// view sums them per term.
        /// </summary>
        [Fact]
        public void SyukketuTuki_MonthsAreSavedAndSumToTermTotals()
        {
            List<JidoData> pupils = Pupils();
            // The term list for the three-term year; the save and the grid both need it.
            List<GakkiData> gakki = new quateto.Common.Logics.BaseLogic(BLCLSID.BaseLogic).GetGakkiDataByGakkisei(GAKKISEI_TYPE.GAKKI_TYPE_3, true);
            var itiran = new HyokaSyukketuItiranLogic(BLCLSID.HyokaSyukketuItiranLogic);
            // Rebuilds the grid from a fresh cache read on every call; the exists flag is returned
            // by reference but not checked here.
            Func<CurrentSettingValues, DataTable> grid = s =>
            {
                bool exists = false;
                List<JidoSidoTuutiData> saved = itiran.GetJidoSidoTuutiData(Read(dc => itiran.GetCaheDataByClassOfSyukketu(dc, Klass)), s);
                return itiran.CreateSyukketuForGridData(saved, pupils, gakki, s, ref exists);
            };

            // Term 1 of the class, by month (April to August).
            CurrentSettingValues term1 = Setting(1);
            // Term 1 of the whole class, one row per pupil.
            DataTable months = grid(term1);
            // Term 1 runs to month 08, so its columns end with JYUGYO_DAYS_1_08.
            Assert.Contains("JYUGYO_DAYS_1_08", months.Columns.Cast<DataColumn>().Select(c => c.ColumnName));
            foreach (DataRow row in months.Rows)
            {
                // Every pupil gets 18 class days in April.
                row["JYUGYO_DAYS_1_04"] = 18;
                // And 20 in May.
                row["JYUGYO_DAYS_1_05"] = 20;
            }
            // Pupil 11 has one sick day in April.
            months.Rows[0]["KESSEKI_BYOKI_DAYS_1_04"] = 1;
            // And two in May.
            months.Rows[0]["KESSEKI_BYOKI_DAYS_1_05"] = 2;
            // Pupil 13 is late once in May.
            months.Rows[1]["TIKOKU_DAYS_1_05"] = 1;
            // Saves the term-1 months for the whole class.
            Assert.True(Save(dc => itiran.SetSyukketuData(dc, months, gakki, term1)));
            DataTable read = grid(term1);
            // Every pupil's April class days come back as 18.
            Assert.Equal(new[] { "18", "18", "18" }, Column(read, "JYUGYO_DAYS_1_04"));
            // Only pupil 11 has sick days in May.
            Assert.Equal(new[] { "2", null, null }, Column(read, "KESSEKI_BYOKI_DAYS_1_05"));

            // One pupil's screen (HyokaSyukketuTukiJido) holds the class's rows too and saves them all: a June entry for pupil 13.
            var jido = new HyokaSyukketuJidoLogic(BLCLSID.HyokaSyukketuJidoLogic);
            // Pupil 13's screen for term 1.
            CurrentSettingValues pupil = Setting(1, 13);
            // The found flag is returned by reference but not checked.
            bool found = false;
            // Built from the class cache reloaded after the term-1 save.
            DataTable one = jido.CreateSyukketuForGridData(itiran.GetJidoSidoTuutiData(Read(dc => itiran.GetCaheDataByClassOfSyukketu(dc, Klass)), pupil), pupils, gakki, pupil, ref found);
            // The pupil screen holds the whole class's rows, so pupil 13's row is found by code.
            DataRow row13 = one.Rows.Cast<DataRow>().Single(r => (int)r["JIDO_CD"] == 13);
            // Pupil 13's May class days from the class save.
            Assert.Equal("20", row13["JYUGYO_DAYS_1_05"].ToString());
            // June class days for pupil 13.
            row13["JYUGYO_DAYS_1_06"] = 21;
            // Three injury absences in June.
            row13["KESSEKI_KEGA_DAYS_1_06"] = 3;
            // This saves every row of the grid, the other pupils' rows among them, which is why
            // their months are still there in the year view.
            Assert.True(Save(dc => jido.SetSyukketuData(dc, one, gakki, pupil)));

            // The year view totals each term's months per pupil; a term with no month entered stays empty.
            DataTable year = grid(Setting(9));
            // Term 1 class days: pupil 11 and pupil 14 have 18 + 20 = 38; pupil 13 has 18 + 20 +
            // 21 = 59.
            Assert.Equal(new[] { "38", "59", "38" }, Column(year, "JYUGYO_DAYS_9_01"));
            // Sick days of pupil 11: 1 + 2 = 3.
            Assert.Equal(new[] { "3", null, null }, Column(year, "KESSEKI_BYOKI_DAYS_9_01"));
            // Injury absences: only pupil 13, with 3.
            Assert.Equal(new[] { null, "3", null }, Column(year, "KESSEKI_KEGA_DAYS_9_01"));
            // Late days: only pupil 13, with 1.
            Assert.Equal(new[] { null, "1", null }, Column(year, "TIKOKU_DAYS_9_01"));
            // Term 3 has no month entered, so its total stays null rather than 0.
            Assert.Equal(new string[] { null, null, null }, Column(year, "JYUGYO_DAYS_9_03"));
        }

        /// <summary>
        /// A class with no months entered can still save and reload a remark in the year view.
        /// </summary>
        [Fact]
        public void SyukketuYear_RemarkOfAClassWithNoMonthsIsSavedAndShownAgain()
        {
            List<JidoData> pupils = Pupils();
            List<GakkiData> gakki = new quateto.Common.Logics.BaseLogic(BLCLSID.BaseLogic).GetGakkiDataByGakkisei(GAKKISEI_TYPE.GAKKI_TYPE_3, true);
            var itiran = new HyokaSyukketuItiranLogic(BLCLSID.HyokaSyukketuItiranLogic);
            // The year view (9) of the whole class.
            CurrentSettingValues year = Setting(9);
            // Rebuilds the year grid from a fresh cache read on every call.
            Func<DataTable> grid = () =>
            {
                bool exists = false;
                return itiran.CreateSyukketuForGridData(itiran.GetJidoSidoTuutiData(Read(dc => itiran.GetCaheDataByClassOfSyukketu(dc, Klass)), year), pupils, gakki, year, ref exists);
            };

            // No month is entered yet; the year view keeps only the remarks.
            DataTable rows = grid();
            // Row 1 is pupil 13.
            rows.Rows[1]["NAIYO"] = "皆勤";
            // Saves the year view's rows, the remark among them.
            Assert.True(Save(dc => itiran.SetSyukketuData(dc, rows, gakki, year)));
            // The remark reloads for pupil 13 only.
            Assert.Equal(new[] { null, "皆勤", null }, Column(grid(), "NAIYO"));
        }

        /// <summary>
        /// Fills a pupil's term from the monthly attendance register instead of typed values, and
        /// checks the per-term totals.
        /// </summary>
        [Fact]
        public void SyukketuPupil_MonthlyRegisterFillsClassDaysAndTheirTotal()
        {
            List<JidoData> pupils = Pupils();
            List<GakkiData> gakki = new quateto.Common.Logics.BaseLogic(BLCLSID.BaseLogic).GetGakkiDataByGakkisei(GAKKISEI_TYPE.GAKKI_TYPE_3, true);
            var jido = new HyokaSyukketuJidoLogic(BLCLSID.HyokaSyukketuJidoLogic);
            // Pupil 11 in term 1.
            CurrentSettingValues pupil = Setting(1, 11);
            // The found flag is returned by reference but not checked.
            bool found = false;
            // Starts from no saved data, so every value in the grid comes from the register.
            DataTable grid = jido.CreateSyukketuForGridData(new List<JidoSidoTuutiData>(), pupils, gakki, pupil, ref found);
            // Pupil 11's April and May in the attendance register, as the register screen keeps them.
            var register = new List<MONTHLY_JIDO_SHUSEKI_DAT>
            {
                new MONTHLY_JIDO_SHUSEKI_DAT { CLASS_CD = Klass, GAKKI_CD = 1, JIDO_CD = 11, MONTH = 4, JUGYO_NISSU = 18, SHUSEKI = 17, BYOUKETSU = 1 },
                new MONTHLY_JIDO_SHUSEKI_DAT { CLASS_CD = Klass, GAKKI_CD = 1, JIDO_CD = 11, MONTH = 5, JUGYO_NISSU = 20, SHUSEKI = 20 },
            };
            // Maps the register to JidoSidoTuutiData for the pupil and writes it into the grid in
            // place; the return value is not used.
            jido.CreateSyukketuForGridDataBySyussekibo(new List<JidoSidoTuutiData>(), pupils, gakki, pupil, grid, jido.GetJidoSidoTuutiDataByShussekibo(register, pupil));
            // Pupil 11 gets 18 days for April; the other pupils get "0", not null.
            Assert.Equal(new[] { "18", "0", "0" }, Column(grid, "JYUGYO_DAYS_1_04"));
            // Term total of class days: 18 + 20 = 38.
            Assert.Equal(new[] { "38", "0", "0" }, Column(grid, "JYUGYO_DAYS_GAKKI_GOKEI"));
            // Term total of attended days: 17 + 20 = 37.
            Assert.Equal(new[] { "37", "0", "0" }, Column(grid, "SYUSSEKI_DAYS_GAKKI_GOKEI"));
            // The class list reads the register through its own copy of the same mapping.
            Assert.Equal(18, new HyokaSyukketuItiranLogic(BLCLSID.HyokaSyukketuItiranLogic).GetJidoSidoTuutiDataByShussekibo(register, pupil)[0].JUGYO_NISSU);
        }


        /// <summary>What the learning-record list (HyokaGakusyuItiran) holds for term 1: two viewpoints of Japanese, of arithmetic and of social studies, with grades.</summary>
        private static DataTable LearningGrid(List<KyokaHasKantenData> subjects, List<JidoData> pupils)
        {
            // The grid starts with the pupil code; each pupil's marks follow it.
            var grid = new DataTable();
            grid.Columns.Add("JIDO_CD", typeof(int));
            foreach (KyokaHasKantenData subject in subjects)
            {
                // One column per viewpoint, named by subject, term and viewpoint.
                subject.KantenData.ForEach(k => grid.Columns.Add(string.Format("HYOKA_{0}_{1}_{2}", k.KYOKA_CD, k.GAKKI_CD, k.KANTEN_CD), typeof(string)));
                // Each subject's grade column follows its viewpoints.
                grid.Columns.Add("HANTEI_" + subject.KYOKA_CD, typeof(string));
            }
            // Only three marks are defined, so the grid expects at most three pupils.
            string[] marks = { "A", "B", "C" };
            // Row i belongs to the i-th pupil of the list.
            for (int i = 0; i < pupils.Count; i++)
            {
                DataRow row = grid.NewRow();
                row["JIDO_CD"] = pupils[i].JIDO_CD;
                foreach (DataColumn column in grid.Columns.Cast<DataColumn>().Where(c => c.ColumnName.StartsWith("HYOKA_")))
                {
                    // Pupil i gets the same mark on every viewpoint: A, B, C for pupils 11, 13,
                    // 14.
                    row[column] = marks[i];
                }
                foreach (DataColumn column in grid.Columns.Cast<DataColumn>().Where(c => c.ColumnName.StartsWith("HANTEI_")))
                {
                    // Grades count down from 3: pupil 11 gets "3", pupil 13 "2" and pupil 14 "1".
                    row[column] = (3 - i).ToString();
                }
                grid.Rows.Add(row);
            }
            return grid;
        }

        /// <summary>
        /// Writes the term-1 learning grid to a C4th workbook, one sheet per subject, then fills
        /// the grade-3 template through its $ cells.
        /// </summary>
        [Fact]
        public void LearningList_IsExportedForC4thAndIntoTheGradesTemplate()
        {
            List<JidoData> pupils = Pupils();
            var subjects = new List<KyokaHasKantenData>();
            // Subjects 1, 2 and 3, each with viewpoints 1 and 2 in term 1.
            foreach (var subject in new[] { new { Cd = 1, Name = "国語" }, new { Cd = 2, Name = "社会" }, new { Cd = 3, Name = "算数" } })
            {
                subjects.Add(new KyokaHasKantenData { KYOKA_CD = subject.Cd, KYOKA_NAME = subject.Name,
                    KantenData = new[] { 1, 2 }.Select(k => new KantenData { KYOKA_CD = subject.Cd, KANTEN_CD = k, GAKKI_CD = 1, KANTEN_NAME = "観点" + k, DISP_FLG = true }).ToList() });
            }
            CurrentSettingValues term1 = Setting(1);
            // ClassId and the grade code in the setting give the class label, and a later check
            // expects 1組.
            term1.ClassId = 1;
            // Grades are shown, so the grade column is part of the export.
            term1.IsDispHyotei = true;
            DataTable grid = LearningGrid(subjects, pupils);

            // The output settings the dialog starts from: the shipped marks, the subjects of the subject master.
            var itiran = new HyokaGakusyuItiranLogic(BLCLSID.HyokaGakusyuItiranLogic);
            XElement settings = itiran.GetSettingXML(itiran.GetXMLPathOfExcelOutputItemSetting("setting_excelout.xml"));
            // The output settings file must load before the symbol and subject lists are built
            // from it.
            Assert.NotNull(settings);
            // The exporter works on its own UltraGrid.
            var export = new ExportC4thLogic { myGrid = new UltraGrid() };
            // The symbol list starts from the settings file.
            export.ConvertHyokaSymbolData = export.GetExcelHyokaSymbolDataXML(settings, term1);
            // A is changed to ◎, and both outputs below show that replacement.
            export.ConvertHyokaSymbolData.Single(s => s.symbolKey == "A").symbolValue = "◎";
            // The subject list comes from the subject master, filtered by the settings file.
            export.ConvertKyokaData = export.GetC4thExcelKyokaDataXML(settings, new quateto.Common.Logics.BaseLogic(BLCLSID.BaseLogic).GetKyokaData(), term1);
            // Subject 12 is absent from the list built from the settings file and the subject
            // master.
            Assert.DoesNotContain(export.ConvertKyokaData, k => k.KYOKA_CD == 12);
            // Social studies is left out of the output in the dialog.
            export.ConvertKyokaData.ForEach(k => k.IsOutput = k.KYOKA_CD != 2);

            // The workbook is written under the database's root folder.
            string c4th = System.IO.Path.Combine(db.RootPath, "c4th.xlsx");
            // Returns true when the workbook was written.
            Assert.True(export.CreateC4thWorkBook(c4th, new UltraGridExcelExporter(), pupils, subjects, grid, term1));
            using (var stream = System.IO.File.OpenRead(c4th))
            {
                // NPOI opens the written .xlsx to read it back.
                IWorkbook book = WorkbookFactory.Create(stream);
                // Two sheets, named after the subjects, in subject order; subject 2 is left out.
                Assert.Equal(new[] { "国語", "算数" }, Enumerable.Range(0, book.NumberOfSheets).Select(i => book.GetSheetName(i)));
                // Each sheet: a header line, then one line per pupil; the mark A is written as chosen.
                Func<string, int, string, string> cell = (name, r, header) =>
                {
                    // Gets the sheet named after the subject.
                    ISheet sheet = book.GetSheet(name);
                    // LastCellNum bounds the search, and the null-conditional covers cells that
                    // were never written.
                    int c = Enumerable.Range(0, sheet.GetRow(0).LastCellNum).Last(i => sheet.GetRow(0).GetCell(i)?.ToString() == header);
                    // A missing cell gives null.
                    return sheet.GetRow(r).GetCell(c)?.ToString();
                };
                // The number column carries the numbers given to AddPupil: 1, 3 and 4.
                Assert.Equal(new[] { "1", "3", "4" }, new[] { 1, 2, 3 }.Select(r => cell("国語", r, "番号")));
                // The first pupil's line carries the grade label from GakunenCd 3 and the class
                // label from ClassId 1.
                Assert.Equal(new[] { "青木 花", "3年", "1組" }, new[] { "氏名", "学年", "組" }.Select(h => cell("国語", 1, h)));
                // Viewpoint 2 shows ◎ in place of A, while B and C are written unchanged.
                Assert.Equal(new[] { "◎", "B", "C" }, new[] { 1, 2, 3 }.Select(r => cell("国語", r, "観点2")));
                // The grade column of the arithmetic sheet holds 3, 2 and 1 from LearningGrid.
                Assert.Equal(new[] { "3", "2", "1" }, new[] { 1, 2, 3 }.Select(r => cell("算数", r, "評定")));
                // Viewpoint 1 of arithmetic also shows ◎.
                Assert.Equal("◎", cell("算数", 1, "観点1"));
            }

            // The same term into the grade's own template (reports\excel), its $ cells filled from the list.
            string deleteFlag = null;
            // The XML is loaded from the reports\excel folder one level above the test output
            // folder; "3" is the grade.
            string template = export.readCustomExcelExportXml(XElement.Load(System.IO.Path.Combine(AppDomain.CurrentDomain.BaseDirectory, @"..\reports\excel\setting_gakusyuitiran_excelout.xml")),
                "3", "0", @"\reports\excel", ref deleteFlag);
            // The grade-3 template is chosen.
            Assert.EndsWith("gakusyuitiran_3.xlsx", template);
            // Keys are the names in the template's $ cells; the SYUKEI_1_3_ keys hold the three
            // marks of the first pupil's arithmetic cells.
            var map = new Dictionary<string, string> { { "SYUSSEKI_BANGO_1", "1" }, { "JIDO_NAME_1", "青木 花" }, { "SYUKEI_1_3_1", "A" }, { "SYUKEI_1_3_2", "/" }, { "SYUKEI_1_3_3", "Z" } };
            // The filled template is written to its own file under the root folder.
            string custom = System.IO.Path.Combine(db.RootPath, "custom.xlsx");
            // Returns true when the file was written.
            Assert.True(export.OutputCustomExcelFile(template, map, custom));
            using (var stream = System.IO.File.OpenRead(custom))
            {
                // Reads the first sheet of the filled template.
                ISheet sheet = WorkbookFactory.Create(stream).GetSheetAt(0);
                // Row 3 counted from zero is the first pupil's line of the template.
                IRow pupil1 = sheet.GetRow(3);
                // Cell 1 holds the name from JIDO_NAME_1.
                Assert.Equal("青木 花", pupil1.GetCell(1).ToString());
                // Arithmetic is the second subject of grade 3: A becomes the chosen mark, "/" stays, an unknown mark is left blank.
                Assert.Equal(new[] { "◎", "/", "" }, new[] { 8, 9, 10 }.Select(c => pupil1.GetCell(c).ToString()));
                // A cell the list has no value for is emptied.
                Assert.Equal("", sheet.GetRow(4).GetCell(1).ToString());
            }
        }

        /// <summary>
        /// A pupil whose grade is still DBNull is exported with an empty grade cell, not a missing
        /// sheet.
        /// </summary>
        [Fact]
        public void LearningList_PupilWithNoGradeYet_IsExportedForC4thWithTheGradeEmpty()
        {
            List<JidoData> pupils = Pupils();
            // Arithmetic alone, with viewpoints 1 and 2 in term 1.
            var arithmetic = new KyokaHasKantenData { KYOKA_CD = 3, KYOKA_NAME = "算数",
                KantenData = new[] { 1, 2 }.Select(k => new KantenData { KYOKA_CD = 3, KANTEN_CD = k, GAKKI_CD = 1, KANTEN_NAME = "観点" + k, DISP_FLG = true }).ToList() };
            CurrentSettingValues term1 = Setting(1);
            term1.ClassId = 1;
            term1.IsDispHyotei = true;
            // LearningGrid gives pupil 14 (row 2) the grade "1" before the grade is cleared.
            DataTable grid = LearningGrid(new List<KyokaHasKantenData> { arithmetic }, pupils);
            // The third pupil's grade is not entered yet.
            grid.Rows[2]["HANTEI_3"] = DBNull.Value;

            // Empty symbol and subject lists: the sheet is still written, with marks as they are.
            var export = new ExportC4thLogic { myGrid = new UltraGrid(), ConvertKyokaData = new List<KyokaData>(), ConvertHyokaSymbolData = new List<zaltaZo.TsuchihyoInput.Logics.HyokaSymbolData>() };
            // The workbook is written under the database's root folder.
            string c4th = System.IO.Path.Combine(db.RootPath, "c4th.xlsx");
            // The export returns true even with a grade cell holding DBNull.
            Assert.True(export.CreateC4thWorkBook(c4th, new UltraGridExcelExporter(), pupils, new List<KyokaHasKantenData> { arithmetic }, grid, term1));
            using (var stream = System.IO.File.OpenRead(c4th))
            {
                // The sheet is named after the only subject.
                ISheet sheet = WorkbookFactory.Create(stream).GetSheet("算数");
                // Finds the grade heading in row 0, taking the last match.
                int grade = Enumerable.Range(0, sheet.GetRow(0).LastCellNum).Last(i => sheet.GetRow(0).GetCell(i)?.ToString() == "評定");
                // A missing cell and an empty one both read as "".
                Assert.Equal(new[] { "3", "2", "" }, new[] { 1, 2, 3 }.Select(r => sheet.GetRow(r).GetCell(grade)?.ToString() ?? ""));
            }
        }


        /// <summary>
        /// Viewpoint set-up, automatic grades, counts and saves of the learning record through the
        /// class list, one pupil and one record.
        /// </summary>
        [Fact]
        public void Gakusyu_ViewpointMarksAndAutomaticGradesOfClassPupilAndRecord_AreSavedAndCounted()
        {
            List<JidoData> pupils = Pupils();
            // Logs in before AppCache is used; the cache supplies AppRecodeData below.
            db.Login(1);
            AppCache cache = AppCache.GetInstance();
            // The page name is kept here and put back in finally, because the singleton outlives
            // this test.
            string page = cache.AppConfigInfo.TransitionsPageName;
            try
            {
                // The screen sets its page name when it is made; the viewpoint set-up reads it.
                cache.AppConfigInfo.TransitionsPageName = "HyokaGakusyuItiran";
                // Three viewpoints of Japanese and of arithmetic, as the viewpoint master gives them,
                // set up for grade 3 as the viewpoint settings screen saves them.
                var master = new List<KantenData>();
                // Subjects 1 and 3 get the same three viewpoints.
                foreach (int kyoka in new[] { 1, 3 })
                {
                    // Only viewpoint 3 has HYOKA_TYPE 1; ORDERNO and YOROKU_ORDERNO follow the
                    // viewpoint code.
                    master.AddRange(new[] { 1, 2, 3 }.Select(k => new KantenData { KYOKA_CD = kyoka, KANTEN_CD = k, ORDERNO = k, YOROKU_ORDERNO = k, HYOKA_TYPE = k == 3 ? 1 : 0, KANTEN_NAME = "観点" + k }));
                }
                var kantenSetting = new SetteiGakusyuKantenLogic(BLCLSID.SetteiGakusyuKantenLogic);
                // One settings element that both subjects' set-ups are written into.
                var items = new XElement("root");
                foreach (int kyoka in new[] { 1, 3 })
                {
                    // Set-up for one subject of grade 3; TuutiKyokaCd and KyokaCd are both set to
                    // the subject.
                    var settei = new CurrentSettingValues { GakunenCd = 3, ClassCd = Klass, GakkiseiCd = 3, TuutiKyokaCd = kyoka, KyokaCd = kyoka };
                    // Reads the subject's types from the master and writes them back into the
                    // shared element.
                    kantenSetting.SetCustomTypeDataXML(items, kantenSetting.GetCustomTypeDataXML(items, master, settei, true), settei);
                }

                var itiran = new HyokaGakusyuItiranLogic(BLCLSID.HyokaGakusyuItiranLogic);
                CurrentSettingValues term1 = Setting(1);
                // Subjects of grade 3 built from the shared element, the subject master and the
                // viewpoint master.
                List<KyokaHasKantenData> subjects = itiran.GetKyokaHasKantenData(items, new quateto.Common.Logics.BaseLogic(BLCLSID.BaseLogic).GetKyokaEachOfGakunen(), master, term1, false);
                // Arithmetic shows viewpoints 1, 2 and 3.
                Assert.Equal(new[] { 1, 2, 3 }, subjects.Single(s => s.KYOKA_CD == 3).KantenData.Select(k => k.KANTEN_CD));
                // Subject 2 had no set-up, so it has no viewpoints.
                Assert.Empty(subjects.Single(s => s.KYOKA_CD == 2).KantenData);
                // Japanese viewpoint columns in viewpoint order; japanese[2] is the last one.
                string[] japanese = subjects.Single(s => s.KYOKA_CD == 1).KantenData.Select(k => string.Format("HYOKA_1_{0}_{1}", k.GAKKI_CD, k.KANTEN_CD)).ToArray();

                // No scores, no units and no criteria, so every mark in the grid comes from the
                // saved learning rows of the class.
                Func<CurrentSettingValues, DataTable> classGrid = s => itiran.CreateHanteiForGridData(subjects, itiran.GetJidoTotatudoDataWithNenkan(new List<TOKUTEN_DAT>(), new List<TangenData>(), pupils, s),
                    itiran.GetJidoKanitaiData(new List<TOKUTEN_KANITAI_DAT>(), new List<TangenData>(), pupils, s),
                    itiran.GetJidoHyokaHanteiData(Read(dc => itiran.GetCaheDataByClassOfGakusyu(dc, Klass)), pupils, s), new List<HyokakijyunData>(), pupils, s);

                // Class list: marks per viewpoint and a grade per subject; the counts of A per pupil follow the marks.
                DataTable grid = classGrid(term1);
                foreach (string column in japanese)
                {
                    // Pupil 11 gets A on all three viewpoints of Japanese.
                    grid.Rows[0][column] = "A";
                    // Pupil 13 gets B on all three of them.
                    grid.Rows[1][column] = "B";
                }
                // Then pupil 13's last viewpoint is changed to C.
                grid.Rows[1][japanese[2]] = "C";
                // With automatic grades on, a mark entered in the grid sets the subject's grade from
                // the viewpoint marks against the grade thresholds (A/B/C count 3/2/1): 9 gives 3, 5 gives 2.
                term1.IsAutoHyotei = true;
                // The wrapper reads from AppRecodeData when it works out automatic grades.
                term1.AppRecodeData = cache.AppRecodeData;
                var autoGrade = new SetteiAutoHyoteiLogic(BLCLSID.SetteiAutoHyoteiLogic);
                // Thresholds built from no saved rows, so the defaults apply.
                List<HyoteikijyunData> thresholds = autoGrade.GetAutoHyoteiKijyunData(new List<HYOTEI_KIJYUN_DAT>(), subjects, term1);
                // The screen's right grid: the subject columns laid out by the wrapper, then bound to the list.
                var ugd = new UltraGrid();
                // ColumnLayout is set before columns are added, so each column gets a row layout
                // origin.
                ugd.DisplayLayout.Bands[0].RowLayoutStyle = RowLayoutStyle.ColumnLayout;
                // SetScaleOfGrid runs before the columns are laid out.
                itiran.SetScaleOfGrid(term1);
                // Adds the subject columns to the band.
                itiran.AddDataColumnRight(ugd.DisplayLayout.Bands[0], null, false, false, subjects, term1);
                // Binding makes the cells write through to the DataTable, which is where the
                // grades are read from below.
                ugd.DataSource = grid;
                // With grades shown, each subject's grade column follows its last viewpoint; social studies, with no viewpoints, has it under its own heading.
                CurrentSettingValues shown = Setting(1);
                shown.IsDispHyotei = true;
                // A separate grid, laid out but never bound.
                var layout = new UltraGrid();
                layout.DisplayLayout.Bands[0].RowLayoutStyle = RowLayoutStyle.ColumnLayout;
                // Lays out the subject columns with grades shown.
                itiran.AddDataColumnRight(layout.DisplayLayout.Bands[0], null, false, false, subjects, shown);
                // Gives a column's horizontal origin in the layout.
                Func<string, int> x = key => layout.DisplayLayout.Bands[0].Columns[key].RowLayoutColumnInfo.OriginX;
                // HANTEI_1 sits one step right of the last Japanese viewpoint, and HANTEI_2 sits
                // at subject 2's heading.
                Assert.Equal(new[] { x(japanese[2]) + 1, x("HEAD_KYOKA_2") }, new[] { x("HANTEI_1"), x("HANTEI_2") });
                // Calculated from the last viewpoint cell of each of the two edited rows; pupil
                // 14's row is never calculated.
                autoGrade.SetAutoCalcOfHyoteiValue(ugd.Rows[0].Cells[japanese[2]], thresholds, term1);
                autoGrade.SetAutoCalcOfHyoteiValue(ugd.Rows[1].Cells[japanese[2]], thresholds, term1);
                // Pupil 11 gets grade 3, pupil 13 grade 2, and pupil 14 nothing.
                Assert.Equal(new[] { "3", "2", null }, Column(grid, "HANTEI_1").Select(v => v == "" ? null : v));
                // Recounts the marks across the viewpoint columns of each row.
                itiran.ReTotalCountEachOfJido(grid);
                // Pupil 11 has three A.
                Assert.Equal(new[] { "3", "0", "0" }, Column(grid, "TOTAL_JIDO_COUNT_A"));
                // Pupil 13 has the single C.
                Assert.Equal(new[] { "0", "1", "0" }, Column(grid, "TOTAL_JIDO_COUNT_C"));
                // Class 3-2 has a pupil of the same code with a mark of the same term, subject and viewpoint.
                var other = new GAKUSYU_DAT { CLASS_CD = Klass + 1, JIDO_CD = 11, GAKUNEN_CD = 3, GAKKI_CD = 1, KYOKA_CD = 1, KANTEN_CD = 1, HYOKA_HANTEI = 7 };
                // Inserted directly through the data context, apart from any wrapper.
                Assert.True(Save(dc => dc.GAKUSYU_DAT.SetPrepareOfInsert() && dc.GAKUSYU_DAT.ExecuteParametrerOfInsert(other)));
                // Saves the class list of class Klass.
                Assert.True(Save(dc => itiran.SetHyokaHanteiData(dc, grid, term1)));
                // The other class's row is still the only one and still 7, so the save touched
                // class Klass alone.
                Assert.Equal(7, Read(dc => itiran.GetCaheDataByClassOfGakusyu(dc, Klass + 1)).Single().HYOKA_HANTEI);
                // Rebuilds the class list from the reloaded cache.
                DataTable read = classGrid(term1);
                // The first Japanese viewpoint of pupils 11 and 13 reads back A and B.
                Assert.Equal(new[] { "A", "B", null }, Column(read, japanese[0]).Select(v => v == "" ? null : v));
                // The C on pupil 13's last viewpoint survived the save.
                Assert.Equal(new[] { "A", "C", null }, Column(read, japanese[2]).Select(v => v == "" ? null : v));
                // The automatic grades were saved as well.
                Assert.Equal(new[] { "3", "2", null }, Column(read, "HANTEI_1").Select(v => v == "" ? null : v));

                // One pupil (HyokaGakusyuJido), a line per term: pupil 14's term-1 marks of arithmetic; the class's stay.
                var jido = new HyokaGakusyuJidoLogic(BLCLSID.HyokaGakusyuJidoLogic);
                // Pupil 14.
                CurrentSettingValues pupil = Setting(1, 14);
                // No scores or criteria, so the grid is built from the saved learning rows alone.
                DataTable one = jido.CreateHanteiForGridData(subjects, new List<JidoTokutenData>(), new List<JidoTokutenData>(),
                    jido.GetJidoHyokaHanteiData(Read(dc => jido.GetCaheDataByClassOfGakusyu(dc, Klass)), pupils, pupil), new List<HyokakijyunData>(), pupils, pupil, false);
                // Four lines in term order: terms 1, 2 and 3, then the year (9).
                Assert.Equal(new[] { "1", "2", "3", "9" }, Column(one, "GAKKI_CD"));
                // The term-1 line of pupil 14.
                DataRow row14 = one.Rows.Cast<DataRow>().Single(r => (int)r["GAKKI_CD"] == 1);
                foreach (KantenData k in subjects.Single(s => s.KYOKA_CD == 3).KantenData)
                {
                    // B on every arithmetic viewpoint of term 1.
                    row14[string.Format("HYOKA_3_{0}_{1}", k.GAKKI_CD, k.KANTEN_CD)] = "B";
                }
                // Saves pupil 14's four lines through the pupil wrapper.
                Assert.True(Save(dc => jido.SetHyokaHanteiData(dc, one, pupil)));
                // Rebuilds the class list after the pupil save.
                read = classGrid(term1);
                // Arithmetic viewpoint 1 is B for pupil 14 only.
                Assert.Equal(new[] { null, null, "B" }, Column(read, "HYOKA_3_" + subjects.Single(s => s.KYOKA_CD == 3).KantenData[0].GAKKI_CD + "_1").Select(v => v == "" ? null : v));
                // The Japanese marks of pupils 11 and 13 are unchanged.
                Assert.Equal(new[] { "A", "B", null }, Column(read, japanese[0]).Select(v => v == "" ? null : v));

                // One pupil's guidance record (HyokaGakusyuYouroku).
                var youroku = new HyokaGakusyuYourokuLogic(BLCLSID.HyokaGakusyuYourokuLogic);
                // Pupil 11's record view (99).
                CurrentSettingValues record = Setting(99, 11);
                // Like the class list, the record wrapper reads from AppRecodeData.
                record.AppRecodeData = cache.AppRecodeData;
                // The subjects are built again for the record setting.
                List<KyokaHasKantenData> recordSubjects = youroku.GetKyokaHasKantenData(items, new quateto.Common.Logics.BaseLogic(BLCLSID.BaseLogic).GetKyokaEachOfGakunen(), master, record, false);
                // Rebuilt from a fresh cache read on every call.
                Func<DataTable> recordRows = () => youroku.CreateHanteiForGridData(recordSubjects, new List<JidoTokutenData>(), new List<JidoTokutenData>(),
                    youroku.GetJidoHyokaHanteiData(Read(dc => youroku.GetCaheDataByClassOfGakusyu(dc, Klass)), pupils, record), new List<HyokakijyunData>(), pupils, record, false);
                // The record line comes first, then the terms; term 1 shows what the class list saved.
                DataTable rows = recordRows();
                // The record line comes first, then terms 1 to 3, then the year.
                Assert.Equal(new[] { "99", "1", "2", "3", "9" }, Column(rows, "GAKKI_CD"));
                Assert.Equal(new[] { "A", "3" }, new[] { Column(rows, "HYOKA_1_1")[1], Column(rows, "HANTEI_1")[1] });
                // B on every Japanese viewpoint of the record line.
                new[] { "HYOKA_1_1", "HYOKA_1_2", "HYOKA_1_3" }.ToList().ForEach(c => rows.Rows[0][c] = "B");
                // Grade 2 on the record line.
                rows.Rows[0]["HANTEI_1"] = "2";
                // Saves pupil 11's lines through the record wrapper.
                Assert.True(Save(dc => youroku.SetHyokaHanteiData(dc, rows, record)));
                DataTable again = recordRows();
                // The record's B and term 1's A are kept apart.
                Assert.Equal(new[] { "B", "A" }, Column(again, "HYOKA_1_2").Take(2));
                // The record's grade 2 and term 1's grade 3 are likewise kept apart.
                Assert.Equal(new[] { "2", "3" }, Column(again, "HANTEI_1").Take(2));
            }
            finally
            {
                // Restores the page name the test found.
                cache.AppConfigInfo.TransitionsPageName = page;
            }
        }


        /// <summary>
        /// Viewpoint marks worked out from test scores, for a class with scores and a pupil with
        /// none.
        /// </summary>
        [Fact]
        public void GakusyuList_ViewpointGradesComeFromTheScores()
        {
            // The math class of ShukeiClass (T1: viewpoints of 20 and 30, T2: 10 and 10) and a fourth pupil with no score.
            using (var klass = new ShukeiClass())
            {
                // Pupil 4 has no score.
                klass.Db.AddPupil(4, ShukeiClass.ClassCd, "江藤", 4);
                // Read as pupil and two viewpoint scores: pupil 1 has 19 + 10 = 29 of 30 and 28 +
                // 9 = 37 of 40.
                klass.Score("T1", 1, 19, 28);
                klass.Score("T2", 1, 10, 9);
                // Pupil 2 has 14 + 7 = 21 of 30 and 21 + 7 = 28 of 40, which is 70% on each
                // viewpoint.
                klass.Score("T1", 2, 14, 21);
                klass.Score("T2", 2, 7, 7);
                // Pupil 3 has 6 + 3 = 9 of 30 and 9 + 3 = 12 of 40, which is 30% on each
                // viewpoint.
                klass.Score("T1", 3, 6, 9);
                klass.Score("T2", 3, 3, 3);
                // Selects the class, as the left navi does, before the cache is read.
                klass.SelectClass();
                // The page name is set on the cache of ShukeiClass.
                klass.Cache.AppConfigInfo.TransitionsPageName = "HyokaGakusyuItiran";
                // The term-1 setting of ShukeiClass.
                CurrentSettingValues term1 = ShukeiClass.Setting(null);

                // HyokaGakusyuItiran's load: subjects with the master's viewpoints, the rates per pupil, then the grid.
                var itiran = new HyokaGakusyuItiranLogic(BLCLSID.HyokaGakusyuItiranLogic);
                // With an empty settings element, the subjects take the viewpoints of the cached
                // master.
                List<KyokaHasKantenData> subjects = itiran.GetKyokaHasKantenData(new XElement("root"), klass.BaseLogic.GetKyokaEachOfGakunen(), klass.Cache.AppRecodeData.KantenData, term1, false);
                // The pupils of ShukeiClass.
                List<JidoData> pupils = klass.Jido;
                // Scores, units and criteria all come from the cache; no learning rows are saved.
                DataTable grid = itiran.CreateHanteiForGridData(subjects, itiran.GetJidoTotatudoDataWithNenkan(klass.Cache.AppRecodeData.TokutenData, klass.Tangen, pupils, term1),
                    itiran.GetJidoKanitaiData(klass.Cache.AppRecodeData.TokutenKanitaiData, klass.Tangen, pupils, term1), itiran.GetJidoHyokaHanteiData(new List<GAKUSYU_DAT>(), pupils, term1),
                    klass.BaseLogic.GetHyokaKijyunDataOfCache(klass.Cache.AppRecodeData.HyokakijyunData), pupils, term1);
                // Viewpoint 1 of arithmetic gives A, B and C for pupils 1 to 3, and nothing for
                // pupil 4.
                Assert.Equal(new[] { "A", "B", "C", null }, Column(grid, "TOKUTEN_3_1_1"));
                // Viewpoint 2 gives the same marks.
                Assert.Equal(new[] { "A", "B", "C", null }, Column(grid, "TOKUTEN_3_1_2"));
            }
        }

        /// <summary>
        /// The class's record list: edit, recount, save, reload, print and export of two pupils'
        /// marks.
        /// </summary>
        [Fact]
        public void GakusyuRecordList_MarksOfTwoPupilsAreSavedReloadedPrintedAndExported()
        {
            List<JidoData> pupils = Pupils();
            // Logs in first, because the record uses the cache's AppRecodeData.
            db.Login(1);
            AppCache cache = AppCache.GetInstance();
            // Kept here and restored in finally.
            string page = cache.AppConfigInfo.TransitionsPageName;
            try
            {
                // The record-list page name.
                cache.AppConfigInfo.TransitionsPageName = "HyokaGakusyuYourokuItiran";
                // The record view (99) of the whole class.
                CurrentSettingValues record = Setting(99);
                // Grades are shown on the record list.
                record.IsDispHyotei = true;
                // The record list reads from AppRecodeData.
                record.AppRecodeData = cache.AppRecodeData;
                // Arithmetic's two viewpoints from the viewpoint master (no viewpoint settings saved).
                var master = new[] { 1, 2 }.Select(k => new KantenData { KYOKA_CD = 3, KANTEN_CD = k, ORDERNO = k, YOROKU_ORDERNO = k, KANTEN_NAME = "観点" + k }).ToList();
                var list = new HyokaGakusyuYourokuItiranLogic(BLCLSID.HyokaGakusyuYourokuItiranLogic);
                // The last argument is true here, whereas the per-pupil screens pass false.
                List<KyokaHasKantenData> subjects = list.GetKyokaHasKantenData(new XElement("root"), new quateto.Common.Logics.BaseLogic(BLCLSID.BaseLogic).GetKyokaEachOfGakunen(), master, record, true);
                // The flag is passed through as the last argument of CreateHanteiForGridData:
                // false for the screen grid, true for the print table.
                Func<bool, DataTable> load = total => list.CreateHanteiForGridData(subjects, new List<JidoTokutenData>(), new List<JidoTokutenData>(),
                    list.GetJidoHyokaHanteiData(Read(dc => list.GetCaheDataByClassOfGakusyu(dc, Klass)), pupils, record), new List<HyokakijyunData>(), pupils, record, total);

                // A line per pupil, the record and the terms stacked in it; the marks go into the record's cells.
                DataTable grid = load(false);
                // One line per pupil, with no record of pupil 12.
                Assert.Equal(new[] { 11, 13, 14 }, grid.Rows.Cast<DataRow>().Select(r => (int)r["JIDO_CD"]));
                // Pupil 11, viewpoint 1 of arithmetic on the record.
                grid.Rows[0]["HYOKA_3_1_99"] = "A";
                // Pupil 11's arithmetic grade on the record.
                grid.Rows[0]["HANTEI_3_99"] = "3";
                // Pupil 14, viewpoint 2 on the record.
                grid.Rows[2]["HYOKA_3_2_99"] = "C";
                // The screen recounts and lays out the class's record counts under the grid after each edit.
                list.UpdateGridData(grid);
                // Runs before the bottom columns are laid out.
                list.SetScaleOfGrid(record);
                // The bottom grid, laid out in columns.
                var bottom = new UltraGrid();
                bottom.DisplayLayout.Bands[0].RowLayoutStyle = RowLayoutStyle.ColumnLayout;
                // Passing the grid puts the counts into the bottom columns' header captions.
                list.AddDataColumnRightB(bottom.DisplayLayout.Bands[0], null, false, false, subjects, record, grid);
                // One A on viewpoint 1 (pupil 11) and one C on viewpoint 2 (pupil 14).
                Assert.Equal(new[] { "1", "1" }, new[] { "TOTAL_A_KANTEN_NAME_3_99_1", "TOTAL_C_KANTEN_NAME_3_99_2" }.Select(k => bottom.DisplayLayout.Bands[0].Columns[k].Header.Caption));
                // Saves the record list of the class.
                Assert.True(Save(dc => list.SetHyokaHanteiData(dc, grid, record)));
                List<GAKUSYU_DAT> saved = Read(dc => list.GetCaheDataByClassOfGakusyu(dc, Klass));
                // The grade is stored as viewpoint 9, beside the viewpoint rows.
                Assert.Equal(new[] { "11:1", "11:9", "14:2" }, saved.Where(g => g.GAKKI_CD == 99).Select(g => g.JIDO_CD + ":" + g.KANTEN_CD).OrderBy(k => k));
                // Three rows in all: blank cells and other terms write nothing.
                Assert.Equal(3, saved.Count);
                // Reloaded from the saved rows.
                DataTable again = load(false);
                // Viewpoint 1 reloads for pupil 11 only.
                Assert.Equal(new[] { "A", null, null }, Column(again, "HYOKA_3_1_99"));
                // Viewpoint 2 reloads for pupil 14 only.
                Assert.Equal(new[] { null, null, "C" }, Column(again, "HYOKA_3_2_99"));

                // Printed as the screen's preview does: the print table with totals, the counts per viewpoint, the report.
                DataTable print = load(true);
                // Fills the per-pupil counts in the print table.
                list.ReTotalCountEachOfJido(print);
                // Collects the text of every bound TextBox for each printed line.
                var printed = new List<Dictionary<string, string>>();
                // The report is disposed after it has run.
                using (var rep = new RptHyokaGakusyuYourokuItiran { DataSource = print, PageType = PAGE_INPUT_TYPE.ITIRAN, TitleName = "学習の記録" })
                {
                    // Builds the header and detail controls from the subjects and the
                    // per-viewpoint counts; this must happen before Run.
                    rep.MakeHeaderDetailObject(subjects, list.GetTotalCountEachOfKanten(print), record, cache);
                    // The report has exactly one Detail section.
                    Section detail = rep.Sections.OfType<Detail>().Single();
                    // Format fires once for each line, after the bound TextBoxes hold that line's
                    // values, so each entry holds one pupil's printed values.
                    detail.Format += (s, e) => printed.Add(detail.Controls.OfType<TextBox>().Where(c => !string.IsNullOrEmpty(c.DataField)).ToDictionary(c => c.DataField, c => c.Text));
                    // Runs the report and fills printed.
                    rep.Run();
                }
                // One entry per pupil: the A shows for pupil 11 only.
                Assert.Equal(new[] { "A", "", "" }, printed.Select(p => p["HYOKA_3_1_99"]));
                // The grade shows for pupil 11 only.
                Assert.Equal(new[] { "3", "", "" }, printed.Select(p => p["HANTEI_3_99"]));
                // The A count is 1 for pupil 11.
                Assert.Equal(new[] { "1", "0", "0" }, printed.Select(p => p["TOTAL_JIDO_COUNT_A_99"]));
                // The C count is 1 for pupil 14.
                Assert.Equal(new[] { "0", "0", "1" }, printed.Select(p => p["TOTAL_JIDO_COUNT_C_99"]));

                // The Excel dialog's output: the grid's table under the Excel columns, through the exporter.
                var excel = new UltraGrid();
                excel.DisplayLayout.Bands[0].RowLayoutStyle = RowLayoutStyle.ColumnLayout;
                // Lays out the Excel columns for the default output type.
                list.AddDataColumnExcel(excel.DisplayLayout.Bands[0], null, false, false, subjects, record, EXCELOUTEPUT_TYPE.DEFAULT);
                // Copy binds the exporter to its own table, apart from the grid just checked.
                excel.DataSource = again.Copy();
                // The workbook the exporter fills.
                var book = new Infragistics.Documents.Excel.Workbook();
                // Writes the grid into the workbook, with the start row and column as the last two
                // arguments.
                new UltraGridExcelExporter().Export(excel, book, 1, 0);
                // The workbook is saved under the root folder and read back with NPOI.
                string file = System.IO.Path.Combine(db.RootPath, "youroku.xlsx");
                book.Save(file);
                using (var stream = System.IO.File.OpenRead(file))
                {
                    // Reads the first sheet of the saved workbook.
                    ISheet sheet = WorkbookFactory.Create(stream).GetSheetAt(0);
                    // Each row that exists becomes an array of cell texts, with "" for cells that
                    // were never written.
                    var rows = Enumerable.Range(0, sheet.LastRowNum + 1).Select(sheet.GetRow).Where(r => r != null)
                        .Select(r => Enumerable.Range(0, Math.Max(0, (int)r.LastCellNum)).Select(c => r.GetCell(c)?.ToString() ?? "").ToArray()).ToList();
                    // Finds the one row with a cell equal to the text; Single throws when none or
                    // several match.
                    Func<string, string[]> line = text => rows.Single(r => r.Contains(text));
                    // The record's marks stand under the subject's viewpoint and grade headings, on each pupil's line.
                    int kanten1 = Array.IndexOf(line("観点1"), "観点1"), kanten2 = Array.IndexOf(line("観点2"), "観点2"), hantei = Array.IndexOf(line("評定"), "評定", Array.IndexOf(line("算数"), "算数"));
                    // Pupil 11's line: A under viewpoint 1, nothing under viewpoint 2, and grade
                    // 3.
                    Assert.Equal(new[] { "A", "", "3" }, new[] { line("青木 花")[kanten1], line("青木 花")[kanten2], line("青木 花")[hantei] });
                    // A subject with no viewpoints keeps its grade column under its own heading.
                    Assert.Equal("評定", line("評定")[Array.IndexOf(line("国語"), "国語")]);
                    // Pupil 14's C stands under viewpoint 2.
                    Assert.Equal("C", line("江藤 凛")[kanten2]);
                }
            }
            finally
            {
                // Restores the page name the test found.
                cache.AppConfigInfo.TransitionsPageName = page;
            }
        }

        /// <summary>
        /// The record list fills each pupil's record from the three terms by the class's saved
        /// criteria, and saves the record alone.
        /// </summary>
        [Fact]
        public void KodoRecordList_RecordIsSetFromTheTermsByTheSavedCriteriaAndSaved()
        {
            List<JidoData> pupils = Pupils();
            // Logs in first, because the criteria and the record read AppRecodeData.
            db.Login(1);
            AppCache cache = AppCache.GetInstance();
            // Kept here and restored in finally.
            string page = cache.AppConfigInfo.TransitionsPageName;
            try
            {
                // The screen sets its page name when it is made; the record criteria are kept per page.
                cache.AppConfigInfo.TransitionsPageName = "HyokaKodoYourokuItiran";
                // The record view (99) of the whole class.
                CurrentSettingValues record = Setting(99);
                // The grid shows the record column alone.
                record.DispGakkiAll = DISP_GAKKI_ALL.YOUROKU_ONLY;
                // The record list reads from AppRecodeData.
                record.AppRecodeData = cache.AppRecodeData;

                // The criteria (three term marks → record mark) as the record-evaluation settings screen first saves them.
                var criteria = new SetteiAutoYourokuHyokaLogic(BLCLSID.SetteiAutoYourokuHyokaLogic);
                // The class's saved criteria, as the left navi caches them when the class is chosen.
                cache.AppRecodeData.YourokuHyokakijyunData = Read(dc => criteria.GetCaheDataByClassOfYourokuHyokakijyun(dc, Klass));
                // Saves the initial criteria for the record.
                Assert.True(Save(dc => criteria.SetAutoYourokuHyokaData(dc, criteria.GetInitAutoYourokuHyoukaData(record), record)));
                // Reads back the rules that the recalculation applies.
                List<zaltaZo.Settei.Logics.AutoYourokuHyokaData> rules = Read(dc => criteria.GetAutoYourokuHyokaKijyunData(dc, record));

                var type = new SetteiKodoTypeLogic(BLCLSID.SetteiKodoTypeLogic);
                // A null settings element leaves the default item types.
                List<UserCustomKomokuData> items = type.GetCustomTypeDataXML(null, type.GetDefaultCustomTypeDataTypeList(), record, false);
                var list = new HyokaKodoYourokuItiranLogic(BLCLSID.HyokaKodoYourokuItiranLogic);
                // The last argument asks for every pupil; columns are HYOKA_ followed by the item
                // and the term.
                DataTable grid = list.CreateKodoForGridData(new List<KODO_DAT>(), items, pupils, record, true);
                // Pupil 11: A, A, B.
                grid.Rows[0]["HYOKA_1_1"] = "A";
                grid.Rows[0]["HYOKA_1_2"] = "A";
                grid.Rows[0]["HYOKA_1_3"] = "B";
                // Pupil 13: C, C, B.
                grid.Rows[1]["HYOKA_1_1"] = "C";
                grid.Rows[1]["HYOKA_1_2"] = "C";
                grid.Rows[1]["HYOKA_1_3"] = "B";
                // Pupil 14 has marks for two terms only: no record mark, and the run reports it is incomplete.
                grid.Rows[2]["HYOKA_1_1"] = "B";
                grid.Rows[2]["HYOKA_1_2"] = "B";
                // Works out each pupil's record column from the three term columns by the rules.
                criteria.SetAutoReCalcOfYourokuHyokaValue(new UltraGrid { DataSource = grid }, items, rules, record);
                Assert.False(criteria.IsCompleteAutoCalcOfYourokuHyoka);
                // Pupil 11's A, A, B gives A, pupil 13's C, C, B gives C, and pupil 14 gets
                // nothing.
                Assert.Equal(new[] { "A", "C", null }, Column(grid, "HYOKA_1_99").Select(v => v == "" ? null : v));

                // Saves the record list of the class.
                Assert.True(Save(dc => list.SetHyokaData(dc, grid, record)));
                // Reads the stored rows themselves, to check the numbers.
                List<KODO_DAT> saved = Read(dc => list.GetCaheDataByClassOfKodo(dc, Klass));
                // A is stored as 3 and C as 1.
                Assert.Equal(new int?[] { 3, 1 }, new[] { 11, 13 }.Select(j => saved.Single(k => k.JIDO_CD == j && k.GAKKI_CD == 99 && k.KODO_TYPE_CD == 1).HYOKA));
                // The record list writes the record only; the terms belong to the term screens.
                Assert.All(saved, k => Assert.Equal(99, k.GAKKI_CD));
            }
            finally
            {
                // Restores the page name the test found.
                cache.AppConfigInfo.TransitionsPageName = page;
            }
        }

        /// <summary>
        /// One pupil's record is filled from terms 1 to 3, read in term order, by a criterion row
        /// set up for the test.
        /// </summary>
        [Fact]
        public void KodoRecordOfAPupil_IsSetFromTheTermsInTermOrderByTheTeachersCriteria()
        {
            List<JidoData> pupils = Pupils();
            // Logs in before AppCache is used.
            db.Login(1);
            AppCache cache = AppCache.GetInstance();
            // Kept here and restored in finally.
            string page = cache.AppConfigInfo.TransitionsPageName;
            try
            {
                // The screen key of the criterion below is taken from this page name.
                cache.AppConfigInfo.TransitionsPageName = "HyokaKodoYouroku";
                CurrentSettingValues record = Setting(99, 11);
                // The ABC mode; the criterion row carries the same mode.
                record.YourokuHyokaMode = YourokuHyokaModeEnum.ABC.ModeNo;
                // The teacher made terms A, B, C give A on the record; C, B, A keeps its default B.
                var criteria = new SetteiAutoYourokuHyokaLogic(BLCLSID.SetteiAutoYourokuHyokaLogic);
                // The rule reads terms A, B, C as key "ABC" and gives 3, which shows as A on the
                // record.
                var saved = new YOUROKU_HYOKA_KIJYUN_DAT { MODE = record.YourokuHyokaMode, CLASS_CD = Klass, HYOKA_KEY = "ABC", HYOKA_KIJYUN = 3, SCREEN_KEY = cache.AppConfigInfo.GetTransitionsPageNameKey() };
                // Rules are built from the list, with no database read.
                List<zaltaZo.Settei.Logics.AutoYourokuHyokaData> rules = criteria.GetAutoYourokuHyokaKijyunData(new List<YOUROKU_HYOKA_KIJYUN_DAT> { saved }, record);

                var type = new SetteiKodoTypeLogic(BLCLSID.SetteiKodoTypeLogic);
                // A null settings element leaves the default item types.
                List<UserCustomKomokuData> items = type.GetCustomTypeDataXML(null, type.GetDefaultCustomTypeDataTypeList(), record, false);
                // The pupil's grid: the record row, then terms 1 to 3, then the year.
                DataTable grid = new HyokaKodoYourokuLogic(BLCLSID.HyokaKodoYourokuLogic).CreateKodoForGridData(new List<KODO_DAT>(), items, pupils, record, false);
                // Row 1 is term 1.
                grid.Rows[1]["HYOKA_1"] = "A";
                // Row 2 is term 2.
                grid.Rows[2]["HYOKA_1"] = "B";
                // Row 3 is term 3.
                grid.Rows[3]["HYOKA_1"] = "C";
                // Recalculates the record row from the term rows by the rules.
                criteria.SetAutoReCalcOfYourokuHyokaValue(new UltraGrid { DataSource = grid }, items, rules, record);
                // Row 0, the record row, shows A.
                Assert.Equal("A", grid.Rows[0]["HYOKA_1"]);
            }
            finally
            {
                // Restores the page name the test found.
                cache.AppConfigInfo.TransitionsPageName = page;
            }
        }


        /// <summary>
        /// One area's item screens as they save and reload: the class list of a term (Itiran), one
        /// pupil's terms (Jido) and one pupil's guidance record (Youroku), each grid built from what
        /// the screen reloads after the save before.
        /// </summary>
        private void ItemsAreSavedAndReadBack(string column, Func<TsuchihyoDataContext, CurrentSettingValues, List<JidoSidoTuutiData>> read,
            Func<List<JidoSidoTuutiData>, CurrentSettingValues, DataTable> classGrid, Func<TsuchihyoDataContext, DataTable, CurrentSettingValues, ResultEnumStatus> saveClass,
            Func<List<JidoSidoTuutiData>, CurrentSettingValues, DataTable> pupilGrid, Func<TsuchihyoDataContext, DataTable, CurrentSettingValues, ResultEnumStatus> savePupil,
            Func<List<JidoSidoTuutiData>, CurrentSettingValues, DataTable> recordGrid, Func<TsuchihyoDataContext, DataTable, CurrentSettingValues, ResultEnumStatus> saveRecord)
        {
            // Rebuilds the class list from a fresh read on every call and maps "" to null, so
            // blank and missing text compare alike.
            Func<CurrentSettingValues, string[]> classColumn = s => Column(classGrid(Read(dc => read(dc, s)), s), column).Select(v => v == "" ? null : v).ToArray();

            // Term 1 of the whole class.
            CurrentSettingValues term1 = Setting(1);
            // Built from the reloaded data for term 1.
            DataTable grid = classGrid(Read(dc => read(dc, term1)), term1);
            // Rows are pupils 11, 13 and 14.
            Assert.Equal(new[] { 11, 13, 14 }, grid.Rows.Cast<DataRow>().Select(r => (int)r["JIDO_CD"]));
            // Pupil 11.
            grid.Rows[0][column] = "進んで取り組んだ。";
            // Pupil 13; pupil 14 is left blank.
            grid.Rows[1][column] = "友達と協力した。";
            // Compares the wrapper's own status, so a failure shows which status came back.
            Assert.Equal(ResultEnumStatus.ProcessingSuccess, SaveStatus(dc => saveClass(dc, grid, term1)));
            // The class list reloads both texts; pupil 14 stays empty.
            Assert.Equal(new[] { "進んで取り組んだ。", "友達と協力した。", null }, classColumn(term1));
            // Term 2 was never written.
            Assert.Equal(new string[] { null, null, null }, classColumn(Setting(2)));

            // Pupil 14 in term 1.
            CurrentSettingValues pupil = Setting(1, 14);
            // Pupil 14's term rows, built from the reloaded data.
            DataTable terms = pupilGrid(Read(dc => read(dc, pupil)), pupil);
            // Four rows in term order: terms 1 to 3 and the year.
            Assert.Equal(new[] { "1", "2", "3", "9" }, Column(terms, "GAKKI_CD"));
            // Row 1 is term 2.
            terms.Rows[1][column] = "最後までやり遂げた。";
            // Saves pupil 14's rows through the pupil wrapper.
            Assert.Equal(ResultEnumStatus.ProcessingSuccess, SaveStatus(dc => savePupil(dc, terms, pupil)));
            // Only pupil 14 has term 2 text.
            Assert.Equal(new[] { null, null, "最後までやり遂げた。" }, classColumn(Setting(2)));
            // Term 1 of the class is unchanged after the pupil save.
            Assert.Equal(new[] { "進んで取り組んだ。", "友達と協力した。", null }, classColumn(term1));

            // A null record grid stops the check after the pupil screen; saveRecord is then not
            // used.
            if (recordGrid == null)
            {
                return;
            }
            // Pupil 11's record view (99).
            CurrentSettingValues record = Setting(99, 11);
            // Built from the reloaded data for the record view.
            DataTable rows = recordGrid(Read(dc => read(dc, record)), record);
            // The record row comes first.
            Assert.Equal("99", rows.Rows[0]["GAKKI_CD"].ToString());
            // Writes pupil 11's record text.
            rows.Rows[0][column] = "意欲的に活動した。";
            // Saves through the record wrapper.
            Assert.Equal(ResultEnumStatus.ProcessingSuccess, SaveStatus(dc => saveRecord(dc, rows, record)));
            // The record text reloads.
            Assert.Equal("意欲的に活動した。", recordGrid(Read(dc => read(dc, record)), record).Rows[0][column]);
            // Term 1 of the class is kept beside the record.
            Assert.Equal(new[] { "進んで取り組んだ。", "友達と協力した。", null }, classColumn(term1));
        }

        /// <summary>
        /// Runs a save that returns a ResultEnumStatus: the status decides the commit, and the
        /// caller gets the status itself instead of a bool.
        /// </summary>
        private static ResultEnumStatus SaveStatus(Func<TsuchihyoDataContext, ResultEnumStatus> save)
        {
            // Starts at success and is overwritten by the lambda when the save runs.
            var status = ResultEnumStatus.ProcessingSuccess;
            // The assignment inside the lambda carries the status out of the transaction.
            Save(dc => (status = save(dc)) == ResultEnumStatus.ProcessingSuccess);
            // Returns the status the wrapper reported.
            return status;
        }

        /// <summary>
        /// Runs the shared item flow on column NAIYO_CUSTOM_1, with the three Gaikokugo wrappers.
        /// </summary>
        [Fact]
        public void GaikokugoKatudo_ClassTermPupilAndRecord_AreSavedAndReadBack()
        {
            List<JidoData> pupils = Pupils();
            // Loads the items from setting_gaikokugo_katudotype.xml over the default type list.
            var type = new SetteiGaikokugoKatudoTypeLogic(BLCLSID.SetteiGaikokugoKatudoTypeLogic);
            List<UserCustomKomokuData> items = type.GetCustomTypeDataXML(type.GetSettingXML(type.GetXMLPathOfHyokaItemSetting("setting_gaikokugo_katudotype.xml")), type.GetDefaultCustomTypeDataTypeList(), Setting(1), false);
            var itiran = new HyokaGaikokugoKatudoItiranLogic(BLCLSID.HyokaGaikokugoKatudoItiranLogic);
            var jido = new HyokaGaikokugoKatudoJidoLogic(BLCLSID.HyokaGaikokugoKatudoJidoLogic);
            var youroku = new HyokaGaikokugoKatudoYourokuLogic(BLCLSID.HyokaGaikokugoKatudoYourokuLogic);
            // The wrappers' save methods are passed as method groups; their signatures match the
            // ResultEnumStatus delegates.
            ItemsAreSavedAndReadBack("NAIYO_CUSTOM_1", (dc, s) => itiran.GetJidoSidoTuutiData(itiran.GetCaheDataByClassOfGaikokugoKatudo(dc, Klass), s),
                (d, s) => itiran.CreateCustomTuutiKomokuForGridData(d, items, pupils, s), itiran.SetGaikokugoKatudoData,
                (d, s) => jido.CreateCustomTuutiKomokuForGridData(d, items, pupils, s, false), jido.SetGaikokugoKatudoData,
                (d, s) => youroku.CreateCustomTuutiKomokuForGridData(d, items, pupils, s, false), youroku.SetGaikokugoKatudoData);
        }

        /// <summary>
        /// Runs the shared item flow on column NAIYO_CUSTOM_2, with the SogoGakusyuJikan wrappers.
        /// </summary>
        [Fact]
        public void SogoGakusyuJikan_ClassTermPupilAndRecord_AreSavedAndReadBack()
        {
            List<JidoData> pupils = Pupils();
            // Loads the items from setting_sogogakusyu_jikantype.xml over the default type list.
            var type = new SetteiSogoGakusyuJikanTypeLogic(BLCLSID.SetteiSogoGakusyuJikanTypeLogic);
            List<UserCustomKomokuData> items = type.GetCustomTypeDataXML(type.GetSettingXML(type.GetXMLPathOfHyokaItemSetting("setting_sogogakusyu_jikantype.xml")), type.GetDefaultCustomTypeDataTypeList(), Setting(1), false);
            var itiran = new HyokaSogoGakusyuJikanItiranLogic(BLCLSID.HyokaSogoGakusyuJikanItiranLogic);
            var jido = new HyokaSogoGakusyuJikanJidoLogic(BLCLSID.HyokaSogoGakusyuJikanJidoLogic);
            var youroku = new HyokaSogoGakusyuJikanYourokuLogic(BLCLSID.HyokaSogoGakusyuJikanYourokuLogic);
            // The read uses the class cache of SogoGakusyuJikan.
            ItemsAreSavedAndReadBack("NAIYO_CUSTOM_2", (dc, s) => itiran.GetJidoSidoTuutiData(itiran.GetCaheDataByClassOfSogoGakusyuJikan(dc, Klass), s),
                (d, s) => itiran.CreateCustomTuutiKomokuForGridData(d, items, pupils, s), itiran.SetSogoGakusyuJikanData,
                (d, s) => jido.CreateCustomTuutiKomokuForGridData(d, items, pupils, s, false), jido.SetSogoGakusyuJikanData,
                (d, s) => youroku.CreateCustomTuutiKomokuForGridData(d, items, pupils, s, false), youroku.SetSogoGakusyuJikanData);
        }

        /// <summary>
        /// Runs the shared item flow on column NAIYO_3, through CreateTokubetuKatudoGridData and
        /// not the custom-item builder.
        /// </summary>
        [Fact]
        public void TokubetuKatudo_ClassTermPupilAndRecord_AreSavedAndReadBack()
        {
            List<JidoData> pupils = Pupils();
            // Loads the items from setting_tokubetu_katudotype.xml over the default type list.
            var type = new SetteiTokubetuKatudoTypeLogic(BLCLSID.SetteiTokubetuKatudoTypeLogic);
            List<UserCustomKomokuData> items = type.GetCustomTypeDataXML(type.GetSettingXML(type.GetXMLPathOfHyokaItemSetting("setting_tokubetu_katudotype.xml")), type.GetDefaultCustomTypeDataTypeList(), Setting(1), false);
            var itiran = new HyokaTokubetuKatudoItiranLogic(BLCLSID.HyokaTokubetuKatudoItiranLogic);
            var jido = new HyokaTokubetuKatudoJidoLogic(BLCLSID.HyokaTokubetuKatudoJidoLogic);
            var youroku = new HyokaTokubetuKatudoYourokuLogic(BLCLSID.HyokaTokubetuKatudoYourokuLogic);
            // The read uses the class cache of TokubetuKatudo.
            ItemsAreSavedAndReadBack("NAIYO_3", (dc, s) => itiran.GetJidoSidoTuutiData(itiran.GetCaheDataByClassOfTokubetuKatudo(dc, Klass), s),
                (d, s) => itiran.CreateTokubetuKatudoGridData(d, items, pupils, s), itiran.SetTokubetuKatudoData,
                (d, s) => jido.CreateTokubetuKatudoGridData(d, items, pupils, s, false), jido.SetTokubetuKatudoData,
                (d, s) => youroku.CreateTokubetuKatudoGridData(d, items, pupils, s, false), youroku.SetTokubetuKatudoData);
        }

        /// <summary>
        /// Runs the shared item flow on column NAIYO_CUSTOM_4 for the class list and one pupil
        /// only.
        /// </summary>
        [Fact]
        public void CustomType_ClassTermAndPupil_AreSavedAndReadBack()
        {
            List<JidoData> pupils = Pupils();
            // Loads the items from setting_customtype.xml over the default type list.
            var type = new SetteiCustomTypeLogic(BLCLSID.SetteiCustomTypeLogic);
            List<UserCustomKomokuData> items = type.GetCustomTypeDataXML(type.GetSettingXML(type.GetXMLPathOfHyokaItemSetting("setting_customtype.xml")), type.GetDefaultCustomTypeDataTypeList(), Setting(1), false);
            var itiran = new HyokaCustomTypeItiranLogic(BLCLSID.HyokaCustomTypeItiranLogic);
            var jido = new HyokaCustomTypeJidoLogic(BLCLSID.HyokaCustomTypeJidoLogic);
            // The user-defined items are on the report card only: no guidance record.
            ItemsAreSavedAndReadBack("NAIYO_CUSTOM_4", (dc, s) => itiran.GetJidoSidoTuutiData(itiran.GetCaheDataByClassOfCustomTuutiKomoku(dc, Klass), s),
                (d, s) => itiran.CreateCustomTuutiKomokuForGridData(d, items, pupils, s), itiran.SetCustomKomokuData,
                (d, s) => jido.CreateCustomTuutiKomokuForGridData(d, items, pupils, s, false), jido.SetCustomKomokuData, null, null);
        }
    }
}
