/*
 * End-to-end tests of the output menu's jobs: each test seeds pupils and records through TestDb,
 * loads the class data through LeftNaviLogic's cache readers, then drives one logic class and
 * checks the bound report text boxes, the built DataTable or the written workbook cells. xUnit
 * creates a fresh instance per test, so the constructor's login, work folder and left-navi
 * selection are set up again for each one, and Dispose releases that test's database. The shared
 * AppCache selection is read by EnterSogoSyoken for the grade, so tests that switch grade set
 * GAKUNEN_CD before entering data. LoadClass reads whatever has been saved when it runs, so it
 * comes after the data entry, and RunLayout then renders one layout file over the resulting table.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Linq;
using GrapeCity.ActiveReports.SectionReportModel;
using NPOI.SS.UserModel;
using quateto.Common.Logics;
using quateto.Tests.Helpers;
using quateto.TsuchihyoOutput.Logics;
using quateto.TsuchihyoOutput.Reports;
using Xunit;
using zaltaZo.Common.Utils;
using zaltaZo.Data.Entities;
using zaltaZo.Data.Enums;
using zaltaZo.Data;
using zaltaZo.Data.Constants;
using zaltaZo.Data.Models;
using zaltaZo.TsuchihyoOutput.Logics;

namespace quateto.Tests.TsuchihyoOutput
{
    /// <summary>
    /// The output menu's jobs (011), each through the screen's wrapper (quateto.TsuchihyoOutput.Logics)
    /// as the screen calls it: wrapper → factory → jalleNo class → data context → SQL CE stand-in. The
    /// class data is read as the left navi caches it (LeftNaviLogic); the layouts and templates are the
    /// shipped ones copied beside the tests.
    /// </summary>
    public class TsuchihyoOutputJobTests : IDisposable
    {
        /// <summary>
        /// User code passed to Login in the constructor.
        /// </summary>
        private const int Teacher = 1;
        /// <summary>
        /// Class code every helper shares; pupil codes are derived from it as ClassCd * 100 +
        /// position, so the first pupil is 30101 and the second 30102.
        /// </summary>
        private const int ClassCd = 301;
        /// <summary>
        /// A new TestDb per test instance; its RootPath also anchors the work folder and the user
        /// report paths some tests set.
        /// </summary>
        private readonly TestDb db = new TestDb();
        /// <summary>
        /// The cache instance the tests write the left-navi selection into and hand to the reports'
        /// MakeHeaderDetailObject.
        /// </summary>
        private readonly AppCache cache = AppCache.GetInstance();
        /// <summary>
        /// Folder for the copied layouts, templates and workbooks the tests write; it lies under
        /// the database root.
        /// </summary>
        private readonly string work;

        public TsuchihyoOutputJobTests()
        {
            work = Path.Combine(db.RootPath, "out");
            Directory.CreateDirectory(work);
            // Logs in before any data context is opened by the helpers or tests.
            db.Login(Teacher);
            // The left navi's selection, as the screens leave it: class 301 of grade 3, term 1.
            cache.LeftNaviInfo.CLASS_CD = ClassCd;
            cache.LeftNaviInfo.GAKUNEN_CD = 3;
            cache.LeftNaviInfo.GAKKI_CD = 1;
        }

        public void Dispose()
        {
            // Only the database is disposed; the work folder sits under its root path.
            db.Dispose();
        }

        /// <summary>The setting the screens take from the left navi: grade 3, class 1, term 1 of three.</summary>
        private static CurrentSettingValues Setting(int gakunen = 3, int gakki = 1)
        {
            // ClassName follows the grade, so Setting(gakunen: 2) yields "2年1組", while
            // ClassBaseName stays "1組", the text the designer test expects in CLASS_NO. DispNenkan
            // is NO, which keeps the year-end column out of the comment list.
            return new CurrentSettingValues
            {
                Nendo = 2023, GakkiseiCd = 3, GakunenCd = gakunen, GakkiCd = gakki, ClassCd = ClassCd, ClassId = 1,
                ClassName = gakunen + "年1組", ClassBaseName = "1組", TeacherName = "佐藤 先生", DispNenkan = BOOL_YES_NO.NO
            };
        }

        /// <summary>Pupils of the class in attendance order.</summary>
        private void EnterPupils(params string[] names)
        {
            // The attendance number is the 1-based position, so the third name gets number 3 and
            // code 30103.
            for (int i = 0; i < names.Length; i++)
            {
                // The same code formula is used by EnterSogoSyoken and the tests' direct inserts,
                // so rows line up with pupils by position.
                db.AddPupil(ClassCd * 100 + i + 1, ClassCd, names[i], i + 1);
            }
        }

        /// <summary>A term's general remarks for each pupil in attendance order, as the remarks input screen saves them for the left navi's grade.</summary>
        private void EnterSogoSyoken(int gakki, params string[] texts)
        {
            // Each insert and the save as a whole are asserted, so a failed write fails the test
            // at once rather than in a later read.
            Assert.True(TestDb.Save(new TsuchihyoDataContext(), dc =>
            {
                // The insert statement is prepared once, before the loop's parameterised
                // executions.
                dc.SOGO_SYOKEN_DAT.SetPrepareOfInsert();
                for (int i = 0; i < texts.Length; i++)
                {
                    // GAKUNEN_CD comes from the cache, not a parameter: with the cache at grade 2
                    // the rows are written for grade 2. An empty string is still inserted, giving
                    // a row with empty text rather than no row.
                    Assert.True(dc.SOGO_SYOKEN_DAT.ExecuteParametrerOfInsert(new SOGO_SYOKEN_DAT { GAKUNEN_CD = cache.LeftNaviInfo.GAKUNEN_CD, CLASS_CD = ClassCd, GAKKI_CD = gakki, JIDO_CD = ClassCd * 100 + i + 1, NAIYO = texts[i] }));
                }
                return true;
            }));
        }

        /// <summary>The class's pupils and records as the left navi loads them into the cache the screens read.</summary>
        private TuutiCacheDataOfClass LoadClass(out List<JidoData> jido)
        {
            // Reads pupils and records exactly as the left navi caches them, so the logic classes
            // get the same shapes the screens give them.
            var leftNavi = new LeftNaviLogic(BLCLSID.LeftNaviLogic);
            var config = new ConfigDataContext();
            List<JIDO_DAT> pupils = TestDb.Read(config, c => leftNavi.GetCaheDataByClassOfJido(c, ClassCd));
            // Sorted by attendance number so the jido list, and the order of every per-pupil
            // assertion, follows attendance order.
            jido = leftNavi.GetJidoDataOfCache(pupils).OrderBy(j => j.SYUSSEKI_BANGO).ToList();
            // All nine caches are read through one data context; CacheOfMeiboData is left unset
            // here and is filled by LoadYouroku when needed.
            return TestDb.Read(new TsuchihyoDataContext(), dc => new TuutiCacheDataOfClass
            {
                CacheOfCustomTuutiKomokuData = leftNavi.GetCaheDataByClassOfCustomTuutiKomoku(dc, ClassCd),
                CacheOfGakusyuData = leftNavi.GetCaheDataByClassOfGakusyu(dc, ClassCd),
                CacheOfDoutokuData = leftNavi.GetCaheDataByClassOfDoutoku(dc, ClassCd),
                CacheOfGaikokugoKatudoData = leftNavi.GetCaheDataByClassOfGaikokugoKatudo(dc, ClassCd),
                CacheOfSogoGakusyuJikanData = leftNavi.GetCaheDataByClassOfSogoGakusyuJikan(dc, ClassCd),
                CacheOfTokubetuKatudoData = leftNavi.GetCaheDataByClassOfTokubetuKatudo(dc, ClassCd),
                CacheOfKodoData = leftNavi.GetCaheDataByClassOfKodo(dc, ClassCd),
                CacheOfSogoSyokenData = leftNavi.GetCaheDataByClassOfSogoSyoken(dc, ClassCd),
                CacheOfSyukketuData = leftNavi.GetCaheDataByClassOfSyukketu(dc, ClassCd)
            });
        }

        /// <summary>Runs one layout over the data as the print preview does and returns each page's bound text boxes.</summary>
        private static List<Dictionary<string, string>> RunLayout(string rpx, DataTable data, out int pages)
        {
            // One dictionary per detail Format event, that is one per data record, in print order.
            var filled = new List<Dictionary<string, string>>();
            using (var rpt = new RptTuutiBase())
            {
                using (var layout = System.Xml.XmlReader.Create(rpx))
                {
                    // The layout is loaded before DataSource is set so the loaded controls are the
                    // ones bound when the report runs.
                    rpt.LoadLayout(layout);
                }
                rpt.DataSource = data;
                // The layout must have a section named Detail; indexing by name fails otherwise.
                Section detail = rpt.Sections["Detail"];
                // Captures each text box's DataField and its formatted Text at the moment the
                // record is laid out; ToDictionary requires the DataFields in the section to be
                // distinct.
                detail.Format += (s, e) => filled.Add(detail.Controls.OfType<TextBox>().ToDictionary(c => c.DataField, c => c.Text));
                rpt.Run();
                // Page count is read after Run, once the document exists; with one record per page
                // two pupils give 2.
                pages = rpt.Document.Pages.Count;
            }
            return filled;
        }

        [Fact]
        public void ReportCard_BindsEachPupilsRecordsIntoTheShippedLayouts()
        {
            EnterPupils("山田 太郎", "川田 花子");
            EnterSogoSyoken(1, "よく頑張りました。", "友達に優しく接しました。");
            List<JidoData> jido;
            TuutiCacheDataOfClass classData = LoadClass(out jido);
            CurrentSettingValues setting = Setting();

            var settei = new TuutiSetteiLogic(BLCLSID.TuutiSetteiLogic);
            // The shipped settings file; checking its title proves it was found and parsed before
            // the data is built from it.
            TuutiSetteiData config = settei.readTuutiProperty(settei.GetTuutiConfigFilePath("rptTuutiConfig.xml"));
            Assert.Equal("通知表", config.TUUTI_TITLE);

            var sido = new TuutiSidoLogic(BLCLSID.TuutiSidoLogic);
            // true plus attendance-number order yields the front and back layouts; the empty
            // string is the path argument the other tests also pass for the default location.
            string[] layouts = sido.GetTuutiRpxPath(true, (int)DISP_ORDER.SYUSSEKI_BANGO, "", setting);
            Assert.Equal(new[] { "tuuti_1.rpx", "tuuti_2.rpx" }, layouts.Select(Path.GetFileName));
            // One table serves both layouts; each layout binds only the fields it has.
            DataTable data = sido.GetTuutiData(classData, layouts, jido, config, setting);

            int pages;
            List<Dictionary<string, string>> front = RunLayout(layouts[0], data, out pages);
            // Two pupils produce two pages from the front layout.
            Assert.Equal(2, pages);
            Assert.Equal(new[] { "山田 太郎", "川田 花子" }, front.Select(p => p["JIDO_NAME"]));
            Assert.Equal(new[] { "1", "2" }, front.Select(p => p["SYUSSEKI_NO"]));
            Assert.All(front, p => Assert.Equal("通知表", p["TITLE_NAME"]));
            Assert.All(front, p => Assert.Equal("1学期", p["GAKKI_NAME"]));
            // The back layout runs over the same table, picking up the term-1 remarks entered
            // above.
            List<Dictionary<string, string>> back = RunLayout(layouts[1], data, out pages);
            Assert.Equal(new[] { "よく頑張りました。", "友達に優しく接しました。" }, back.Select(p => p["SOGOSYOKEN_1"]));
            // No remarks entered for the second term: the field is bound but empty.
            Assert.All(back, p => Assert.Equal("", p["SOGOSYOKEN_2"]));
        }
        [Fact]
        public void ReportCardLayout_EditedAndSavedInTheDesigner_PrintsItsOldAndNewFields()
        {
            EnterPupils("山田 太郎", "川田 花子");
            List<JidoData> jido;
            TuutiCacheDataOfClass classData = LoadClass(out jido);
            CurrentSettingValues setting = Setting();
            var sido = new TuutiSidoLogic(BLCLSID.TuutiSidoLogic);
            // The designer works on a copy in the work folder, so the shipped layout stays as it
            // is for the other tests.
            string rpx = Path.Combine(work, "tuuti_1.rpx");
            // Order argument 0 here still yields the same first layout as the front page.
            File.Copy(sido.GetTuutiRpxPath(true, 0, "", setting)[0], rpx);

            // As the template screen opens the designer on a layout: load, add a field, save from the tool strip.
            zaltaZo.Config.AppConfig.Initialize();
            using (var form = new quateto.Common.Forms.FrmTuutiDesigner(rpx, setting))
            {
                // Showing the form creates its child controls so the search below can find them.
                form.Show();
                var controls = new List<System.Windows.Forms.Control> { form };
                // An index loop over a list that grows as it runs walks the whole control tree
                // breadth first; foreach would throw when AddRange changes the list.
                for (int i = 0; i < controls.Count; i++)
                {
                    controls.AddRange(controls[i].Controls.Cast<System.Windows.Forms.Control>());
                }
                // Single requires exactly one designer in the form.
                var designer = controls.OfType<GrapeCity.ActiveReports.Design.Designer>().Single();
                // The new box is bound to CLASS_NO, a field the original layout does not print in
                // this test's assertions.
                designer.Report.Sections["Detail"].Controls.Add(new TextBox { Name = "CLASS_NO", DataField = "CLASS_NO", Left = 720, Top = 5820, Width = 9360, Height = 360 });
                // The save button is found by its tooltip and clicked; Single needs exactly one
                // button with that tooltip across all tool strips. Leaving the using block closes
                // the form after the save.
                controls.OfType<System.Windows.Forms.ToolStrip>().SelectMany(t => t.Items.OfType<System.Windows.Forms.ToolStripButton>()).Single(b => b.ToolTipText == "保存").PerformClick();
            }

            // The next print reads the saved layout: the old fields and the new one are filled.
            DataTable data = sido.GetTuutiData(classData, new[] { rpx }, jido, new TuutiSetteiData(), setting);
            int pages;
            List<Dictionary<string, string>> printed = RunLayout(rpx, data, out pages);
            Assert.Equal(new[] { "山田 太郎", "川田 花子" }, printed.Select(p => p["JIDO_NAME"]));
            // CLASS_NO prints ClassBaseName from Setting, the same for both pupils.
            Assert.All(printed, p => Assert.Equal("1組", p["CLASS_NO"]));
        }

        /// <summary>The guidance-record material's data as TuutiSido loads it: this year's roster, the layouts' fields and each pupil's records.</summary>
        private List<YourokuItiranDataOfJido> LoadYouroku(TuutiSidoLogic sido, CurrentSettingValues setting, out DataTable data, out string[] layouts, out List<JidoData> jido)
        {
            // Order argument 0 gives the default layouts for the grade in the setting.
            layouts = sido.GetTuutiRpxPath(true, 0, "", setting);
            TuutiCacheDataOfClass classData = LoadClass(out jido);
            // The year's roster must be in the cache before GetSidoYourokuData builds the table
            // from it.
            classData.CacheOfMeiboData = sido.GetMeiboDataThisYear(setting);
            data = sido.GetSidoYourokuData(classData, layouts, jido, setting);
            // The per-pupil guidance-record list is derived from the table just built, so the two
            // calls keep this order.
            return sido.GetYourokuOfClassThisYear(setting, data);
        }

        [Fact]
        public void GuidanceRecord_IsWrittenToTheClassListWorkbookAndToEachPupilsWorkbook()
        {
            EnterPupils("山田 太郎", "川田 花子");
            // Grade 2's term-1 records and the year's guidance record (GAKKI 99): remarks, and Japanese's rating for the first pupil.
            cache.LeftNaviInfo.GAKUNEN_CD = 2;
            EnterSogoSyoken(1, "よく頑張りました。", "友達に優しく接しました。");
            EnterSogoSyoken(Constants.GakkiCdYouroku, "学習に意欲的に取り組んだ。", "係活動に熱心だった。");
            Assert.True(TestDb.Save(new TsuchihyoDataContext(), dc =>
            {
                dc.GAKUSYU_DAT.SetPrepareOfInsert();
                // One rating row per term for the first pupil's subject 1: term 1 holds 2 and the
                // GakkiCdYouroku term holds 3, so the sheet's value shows which term was used.
                foreach (int gakki in new[] { 1, Constants.GakkiCdYouroku })
                {
                    Assert.True(dc.GAKUSYU_DAT.ExecuteParametrerOfInsert(new GAKUSYU_DAT { CLASS_CD = ClassCd, JIDO_CD = ClassCd * 100 + 1, GAKUNEN_CD = 2, GAKKI_CD = gakki, KYOKA_CD = 1, KANTEN_CD = Constants.KantenCdRating, HYOKA_HANTEI = gakki == 1 ? 2 : 3 }));
                }
                return true;
            }));
            // The setting's grade matches the grade the data was entered for.
            CurrentSettingValues setting = Setting(gakunen: 2);
            var sido = new TuutiSidoLogic(BLCLSID.TuutiSidoLogic);
            DataTable data;
            string[] layouts;
            List<JidoData> jido;
            List<YourokuItiranDataOfJido> youroku = LoadYouroku(sido, setting, out data, out layouts, out jido);
            Assert.Equal(new[] { "山田 太郎", "川田 花子" }, youroku.Select(y => y.JidoName));

            // The class list (指導要録一覧): one block of six grade rows per pupil on every sheet.
            string list = Path.Combine(work, "2年1組_指導要録一覧.xlsx");
            // The list workbook is written to the work folder and its cells are read back with
            // NPOI below.
            Assert.True(new OutputYourokuItiranLogic(BLCLSID.OutputYourokuItiranLogic).OutputYourokuItiran(youroku, list));
            using (var stream = File.OpenRead(list))
            {
                // WorkbookFactory reads either workbook format, here the xlsx list.
                IWorkbook book = WorkbookFactory.Create(stream);
                ISheet meibo = book.GetSheet("名簿");
                // Names sit on rows 2 and 8, six rows apart, one block per pupil.
                Assert.Equal("山田 太郎", meibo.GetRow(2).GetCell(1).StringCellValue);
                Assert.Equal("川田 花子", meibo.GetRow(8).GetCell(1).StringCellValue);
                // Grade 2's row of each block: class 1, attendance numbers 1 and 2.
                Assert.Equal(new[] { 1.0, 1.0 }, new[] { meibo.GetRow(3).GetCell(3).NumericCellValue, meibo.GetRow(3).GetCell(4).NumericCellValue });
                // Row 9, the same offset in the second block, holds the second pupil's number 2.
                Assert.Equal(2.0, meibo.GetRow(9).GetCell(4).NumericCellValue);
                // Grade 2's row holds the guidance record, not term 1's values.
                Assert.Equal(new[] { "学習に意欲的に取り組んだ。", "係活動に熱心だった。" }, new[] { 3, 9 }.Select(r => book.GetSheet("道徳・外国語・総合学習・総合所見").GetRow(r).GetCell(8).StringCellValue));
                // 3.0 is the GakkiCdYouroku rating, not term 1's 2.
                Assert.Equal(3.0, book.GetSheet("学習の記録").GetRow(3).GetCell(6).NumericCellValue);
            }

            // Each pupil's workbook (指導要録資料): the template's two pages per pupil with its "$" cells filled.
            var info = new ExcelCustomInfo
            {
                SelectReportPage = layouts.Select(f => new ReportFileData { FILENAME = f, IS_USE = true }).ToList(),
                JidoRange = (int)PRINT_SELECT_TYPE.SELECT
            };
            var excel = new ExcelBaseLogic(BLCLSID.ExcelBaseLogic);
            foreach (JidoData pupil in jido)
            {
                // The data and range are handed to the exporter before each export; SELECT makes
                // it write the pupil named by setting.JidoCd.
                excel.SetJidoData(jido);
                excel.SetDataSource(data);
                excel.SetPrintRangeType(PRINT_SELECT_TYPE.SELECT);
                excel.SetExcelCustomInfo(info);
                // Selects this pupil for the SELECT range.
                setting.JidoCd = pupil.JIDO_CD;
                // One file per pupil, named by attendance number, so the second pupil's file ends
                // in 2番.
                info.TargetPath = Path.Combine(work, "指導要録資料_" + pupil.SYUSSEKI_BANGO + "番.xls");
                Assert.True(excel.ExportExcelOfTuutiSido("指導要録テンプレート.xls", setting));
            }
            using (var stream = File.OpenRead(Path.Combine(work, "指導要録資料_2番.xls")))
            {
                IWorkbook book = WorkbookFactory.Create(stream);
                // Sheets are named by attendance number and template page, and only this pupil's
                // two pages are present.
                Assert.Equal(new[] { "2番_P1", "2番_P2" }, Enumerable.Range(0, book.NumberOfSheets).Select(i => book.GetSheetName(i)));
                Assert.Equal("川田 花子", book.GetSheet("2番_P1").GetRow(0).GetCell(1).StringCellValue);
                Assert.Equal("友達に優しく接しました。", book.GetSheet("2番_P2").GetRow(0).GetCell(1).StringCellValue);
                // A field with no entry is blanked, not left as its "$" key.
                Assert.Equal("", book.GetSheet("2番_P2").GetRow(1).GetCell(1).StringCellValue);
            }
        }

        [Fact]
        public void GuidanceRecordImport_LinksLastYearsListToThePupilsByNameAndLeavesAnUnknownPupilUnlinked()
        {
            EnterPupils("山田 太郎", "川田 花子");
            cache.LeftNaviInfo.GAKUNEN_CD = 2;
            EnterSogoSyoken(Constants.GakkiCdYouroku, "学習に意欲的に取り組んだ。", "係活動に熱心だった。");
            var sido = new TuutiSidoLogic(BLCLSID.TuutiSidoLogic);
            DataTable data;
            string[] layouts;
            List<JidoData> jido;
            string list = Path.Combine(work, "2年1組_指導要録一覧.xlsx");
            // Last year's list is written from grade 2's data, with both pupils' guidance-record
            // remarks.
            Assert.True(new OutputYourokuItiranLogic(BLCLSID.OutputYourokuItiranLogic).OutputYourokuItiran(LoadYouroku(sido, Setting(gakunen: 2), out data, out layouts, out jido), list));

            // A year on, in grade 3, the second pupil has left and a new one has come; the new year's records start empty.
            db.Execute("TsuchihyoData2023", "DELETE FROM SOGO_SYOKEN_DAT");
            // Connected explicitly for the upsert and disconnected straight after it.
            var dc = new ConfigDataContext();
            dc.Connect(false);
            dc.JIDO_DAT.SetPrepareOfUpdateOrInsert();
            // Code 30102 keeps attendance number 2 but gets a new name, so by name it matches
            // nobody in last year's list.
            Assert.True(dc.JIDO_DAT.ExecuteParametrerOfUpdateOrInsert(new JIDO_DAT { JIDO_CD = ClassCd * 100 + 2, CLASS_CD = ClassCd, JIDO_NAME = "森 一郎", SYUSSEKI_BANGO = 2, TENSYUTU = 0 }));
            dc.DisConnect();
            // The cache moves to grade 3 before this year's data is loaded.
            cache.LeftNaviInfo.GAKUNEN_CD = 3;
            List<YourokuItiranDataOfJido> thisYear = LoadYouroku(sido, Setting(gakunen: 3), out data, out layouts, out jido);

            var input = new InputYourokuItiranLogic(BLCLSID.InputYourokuItiranLogic);
            // Wraps the written list file for the import steps below.
            List<ExcelWrap> files = input.GetExcelFiles(new[] { list }).ToList();
            Assert.True(input.ValidateFileFormat(files));
            List<ExcelWrap> past;
            // The list from a past grade passes and is returned in past; exactly one file
            // qualifies.
            Assert.True(input.ValidateFutureData(files, out past));
            Assert.Single(past);
            // The first pupil's name is unchanged and links; the renamed 30102 stays unlinked, in
            // this year's roster order.
            List<YourokuItiranDataOfJido> linked = input.SetJidoMatchingData(past, thisYear);
            Assert.Equal(new[] { "Connected", "None" }, linked.Select(y => y.LinkStatus.ToString()));

            List<YourokuItiranDataOfJido> imported;
            Assert.True(input.InputYourokuItiran(linked, out imported));
            // Only the linked pupil receives a grade-2 roster entry, with class 1 and attendance
            // number 1.
            MeiboData grade2 = imported[0].MeiboData.Single(m => m.GakunenCd == 2);
            Assert.Equal(new[] { 1, 1 }, new[] { grade2.ClassId, grade2.SyussekiBango });
            Assert.DoesNotContain(imported[1].MeiboData, m => m.GakunenCd == 2);

            // The screen's refresh after the import: the preview shows the first pupil's imported guidance-record remark.
            data = sido.GetSidoYourokuData(input.ConvertToTuutiCacheData(imported), layouts, jido, Setting(gakunen: 3));
            int pages;
            // The unlinked pupil's remark is empty.
            Assert.Equal(new[] { "学習に意欲的に取り組んだ。", "" }, RunLayout(layouts[1], data, out pages).Select(p => p["YOUROKU_SOGOSYOKEN"]));
        }

        [Fact]
        public void AuxiliaryLedger_AddsTheYearsGuidanceRecordToTheReportCardFields()
        {
            EnterPupils("山田 太郎", "川田 花子");
            EnterSogoSyoken(1, "よく頑張りました。", "友達に優しく接しました。");
            EnterSogoSyoken(Constants.GakkiCdYouroku, "学習に意欲的に取り組んだ。", "係活動に熱心だった。");
            List<JidoData> jido;
            TuutiCacheDataOfClass classData = LoadClass(out jido);
            CurrentSettingValues setting = Setting();
            // Selects the auxiliary ledger templates for the path lookup below.
            setting.RpxType = RPX_TEMPLATE_TYPE.HOJOBO_RPX;

            var settei = new TuutiSetteiLogic(BLCLSID.TuutiSetteiLogic);
            TuutiSetteiData config = settei.readTuutiProperty(settei.GetTuutiConfigFilePath("rptTuutiConfig.xml"));
            var hojobo = new TuutiHojoboLogic(BLCLSID.TuutiHojoboLogic);
            // Order argument 0, as in the guidance-record tests.
            string[] layouts = hojobo.GetTuutiRpxPath(true, 0, "", setting);
            // Built from the class cache and the shipped settings file, like the report card.
            DataTable data = hojobo.GetHojyoboData(classData, layouts, jido, config, setting);

            int pages;
            List<Dictionary<string, string>> back = RunLayout(layouts[1], data, out pages);
            // Two pupils, two pages from the back layout.
            Assert.Equal(2, pages);
            Assert.Equal(new[] { "学習に意欲的に取り組んだ。", "係活動に熱心だった。" }, back.Select(p => p["YOUROKU_SOGOSYOKEN"]));
            // The same back page also carries term 1's remarks.
            Assert.Equal(new[] { "よく頑張りました。", "友達に優しく接しました。" }, back.Select(p => p["SOGOSYOKEN_1"]));
        }

        [Fact]
        public void CommentList_HasARowPerPupilWithEachTermsRemarks()
        {
            EnterPupils("山田 太郎", "川田 花子");
            EnterSogoSyoken(1, "よく頑張りました。", "友達に優しく接しました。");
            // The second pupil's term-2 remark is an empty string, so its cell is "" rather than
            // DBNull.
            EnterSogoSyoken(2, "読書に親しみました。", "");
            List<JidoData> jido;
            TuutiCacheDataOfClass classData = LoadClass(out jido);
            // The setting used for the list's year view.
            CurrentSettingValues setting = Setting(gakki: 9);

            var logic = new TuutiShokenbunItiranLogic(BLCLSID.TuutiShokenbunItiranLogic);
            // The items come from the setting XML; item 508 must be among them.
            List<ShokenbunItiranData> items = logic.GetShokenbunSettingXML(setting);
            Assert.Contains(items, i => i.SHOKENBUN_CD == "508");
            List<ShokenNaiyoDataOfJido> remarks = logic.GetShokenbunDataOfJido(classData, setting);
            // Restricting to one item gives columns named P508_NAIYO_ followed by the term code.
            DataTable report = logic.CreateReportDataOfShokenbunItiran(jido, remarks, items.Where(i => i.SHOKENBUN_CD == "508").ToList(), setting);

            Assert.Equal(new[] { "山田 太郎", "川田 花子" }, report.Rows.Cast<DataRow>().Select(r => (string)r["JIDO_NAME"]));
            // DataRow values are objects, hence the object arrays.
            Assert.Equal(new object[] { "よく頑張りました。", "友達に優しく接しました。" }, report.Rows.Cast<DataRow>().Select(r => r["P508_NAIYO_1"]));
            Assert.Equal(new object[] { "読書に親しみました。", "" }, report.Rows.Cast<DataRow>().Select(r => r["P508_NAIYO_2"]));
            // The year-end column is shown only when DispNenkan is set.
            Assert.False(report.Columns.Contains("P508_NAIYO_9"));

            // Printed as TuutiShokenbunItiran previews it: one detail row per pupil, a remarks cell per term.
            var printed = new List<string>();
            using (var rpt = new RptTuutiShokenbunItiran())
            {
                // The item list is set first, since MakeHeaderDetailObject builds the report's
                // header and detail controls from it.
                rpt.ShokenbunItiranItemData = items.Where(i => i.SHOKENBUN_CD == "508").ToList();
                rpt.MakeHeaderDetailObject(setting, cache);
                rpt.DataSource = report;
                // Found by type, because the controls are created in code.
                Section detail = rpt.Sections.OfType<Detail>().Single();
                // Exactly one detail box is bound to term 1's remarks column.
                detail.Format += (s, e) => printed.Add(detail.Controls.OfType<TextBox>().Single(c => c.DataField == "P508_NAIYO_1").Text);
                rpt.Run();
                Assert.True(rpt.Document.Pages.Count > 0);
            }
            Assert.Equal(new[] { "よく頑張りました。", "友達に優しく接しました。" }, printed);
        }
        [Fact]
        public void CommentList_LeavesOutTheIntegratedStudyItemThatTheGradesLayoutSwitchesOff()
        {
            // Grade 3's layout gives the integrated study page's viewpoint item no characters a line.
            db.SetUserPath("ReportsPath", db.RootPath);
            string custom = Path.Combine(db.RootPath, "reports", "custom");
            Directory.CreateDirectory(custom);
            // The file name carries grade 3, the grade Setting uses by default.
            File.WriteAllText(Path.Combine(custom, "custom_setting_3.xml"),
                "<CustomSetting><InputLayoutSetting><PageSetting PageCode=\"505\">"
                + "<Properity Name=\"NAIYO_KATUDO\" LineCols=\"5\" LineLength=\"68\" />"
                + "<Properity Name=\"NAIYO_KANTEN\" LineCols=\"5\" LineLength=\"0\" />"
                + "</PageSetting></InputLayoutSetting></CustomSetting>");
            CurrentSettingValues setting = Setting(gakki: 9);

            var logic = new TuutiShokenbunItiranLogic(BLCLSID.TuutiShokenbunItiranLogic);
            // Only item 505's entries are kept for the header check.
            List<ShokenbunItiranData> page = logic.GetShokenbunSettingXML(setting).Where(i => i.SHOKENBUN_CD == "505").ToList();
            using (var rpt = new RptTuutiShokenbunItiran())
            {
                rpt.ShokenbunItiranItemData = page;
                rpt.MakeHeaderDetailObject(setting, cache);
                // The header keeps the activity item and adds the evaluation item, which this file
                // does not list; the viewpoint item with length 0 gets no column.
                Assert.Equal(new[] { "HEAD_P505_NAIYO_KATUDO", "HEAD_P505_NAIYO_HYOKA" },
                    rpt.Sections.OfType<PageHeader>().Single().Controls.OfType<TextBox>().Select(c => c.Name).Where(n => n.StartsWith("HEAD_P505_")));
            }
        }
        [Fact]
        public void TemplateCopy_ReplacesAGradesLayoutsWithTheNearestGradesAfterABackup()
        {
            // The user's report folder (ReportsPath), where the template screen keeps each grade's layouts.
            string root = Path.Combine(db.RootPath, "userreports");
            // All layouts, backups and copies below go under this folder.
            db.SetUserPath("ReportsPath", root);
            CurrentSettingValues grade3 = Setting(gakunen: 3);
            var syoshiki = new TuutiSyoshikiLogic(BLCLSID.TuutiSyoshikiLogic);
            var sido = new TuutiSidoLogic(BLCLSID.TuutiSidoLogic);

            // No grade has layouts yet: nothing to copy from.
            Assert.False(syoshiki.IsCanCopyTuutiSyoshikiFile(grade3));

            // The shipped layouts are found beside the test run's startup folder.
            string shipped = Path.Combine(Path.GetDirectoryName(System.Windows.Forms.Application.StartupPath), "reports", "tuuti", "2", "1");
            string grade2 = Path.Combine(root, "reports", "tuuti", "2", "1");
            string grade3Dir = Path.Combine(root, "reports", "tuuti", "3", "1");
            Directory.CreateDirectory(grade2);
            Directory.CreateDirectory(grade3Dir);
            foreach (string rpx in Directory.GetFiles(shipped, "*.rpx"))
            {
                File.Copy(rpx, Path.Combine(grade2, Path.GetFileName(rpx)));
            }
            // Grade 3 starts with its own placeholder layout.
            File.WriteAllText(Path.Combine(grade3Dir, "old.rpx"), "<ActiveReportsLayout />");

            // As the template screen's copy button does (TuutiEditDesign.copyReportFiles).
            Assert.True(syoshiki.IsCanCopyTuutiSyoshikiFile(grade3));
            // Grade 2 is the only grade with layouts, so it is the source.
            int from = syoshiki.GetGakunenOfEnableTuutiSyoshikiCopy(grade3.GakunenCd);
            Assert.Equal(2, from);
            // A backup is taken before the copy replaces grade 3's files.
            Assert.Equal(ResultEnumStatus.ProcessingSuccess, syoshiki.BackupReportsFile());
            // Rotation with a limit of 5 leaves the single new zip.
            syoshiki.RotateBackUpFile(5);
            Assert.Single(Directory.GetFiles(Path.Combine(root, "backup"), "*.zip"));
            // Copies grade 2's layouts and settings into grade 3.
            Assert.True(syoshiki.CopyTuutiSyoshikiFileAndSettingData(from, grade3.GakunenCd, grade3));

            // Grade 3's report card now prints from grade 2's layouts; grade 2 keeps its own.
            Assert.Equal(new[] { "tuuti_1.rpx", "tuuti_2.rpx" }, sido.GetTuutiRpxPath(true, 0, root, grade3).Select(Path.GetFileName));
            Assert.Equal(File.ReadAllText(Path.Combine(grade2, "tuuti_2.rpx")), File.ReadAllText(Path.Combine(grade3Dir, "tuuti_2.rpx")));
            // Grade 2 still has its two layouts.
            Assert.Equal(2, Directory.GetFiles(grade2, "*.rpx").Length);
        }
        [Fact]
        public void LearningStatusList_HasEachPupilsBehaviourAndAttendanceForTheTerm()
        {
            EnterPupils("山田 太郎", "川田 花子");
            Assert.True(TestDb.Save(new TsuchihyoDataContext(), dc =>
            {
                // Term 1's attendance totals (month 99) and the first behaviour item's rating.
                dc.SYUKKETU_DAT.SetPrepareOfInsert();
                // Month 99 rows hold the term totals; the first pupil has no sick absences.
                Assert.True(dc.SYUKKETU_DAT.ExecuteParametrerOfInsert(new SYUKKETU_DAT { CLASS_CD = ClassCd, JIDO_CD = ClassCd * 100 + 1, GAKUNEN_CD = 3, GAKKI_CD = 1, TUKI_CD = 99, JYUGYO_DAYS = 70, SYUSSEKI_DAYS = 70, IS_USE = 1 }));
                // The second pupil's totals: 70 lesson days, 68 attended and 2 sick days.
                Assert.True(dc.SYUKKETU_DAT.ExecuteParametrerOfInsert(new SYUKKETU_DAT { CLASS_CD = ClassCd, JIDO_CD = ClassCd * 100 + 2, GAKUNEN_CD = 3, GAKKI_CD = 1, TUKI_CD = 99, JYUGYO_DAYS = 70, SYUSSEKI_DAYS = 68, KESSEKI_BYOKI_DAYS = 2, IS_USE = 1 }));
                dc.KODO_DAT.SetPrepareOfInsert();
                // Only the first pupil gets a rating for behaviour type 1.
                Assert.True(dc.KODO_DAT.ExecuteParametrerOfInsert(new KODO_DAT { CLASS_CD = ClassCd, JIDO_CD = ClassCd * 100 + 1, GAKUNEN_CD = 3, GAKKI_CD = 1, KODO_TYPE_CD = 1, HYOKA = 3 }));
                return true;
            }));
            List<JidoData> jido;
            TuutiCacheDataOfClass classData = LoadClass(out jido);
            CurrentSettingValues setting = Setting();
            var masters = new BaseLogic(BLCLSID.BaseLogic);
            // The menu records the page it opens (MainLeftNaviBase).
            cache.AppConfigInfo.TransitionsPageName = "TuutiGakusyuJyokyoItiran";

            // As TuutiGakusyuJyokyoItiran loads its data (InitializeLoadData) and builds the print table (LoadPrintData).
            var kanten = new quateto.Settei.Logics.SetteiGakusyuKantenLogic(BLCLSID.SetteiGakusyuKantenLogic);
            var kodoType = new quateto.Settei.Logics.SetteiKodoTypeLogic(BLCLSID.SetteiKodoTypeLogic);
            var gakusyu = new quateto.TsuchihyoInput.Logics.HyokaGakusyuItiranLogic(BLCLSID.HyokaGakusyuItiranLogic);
            var syukketu = new quateto.TsuchihyoInput.Logics.HyokaSyukketuItiranLogic(BLCLSID.HyokaSyukketuItiranLogic);
            var logic = new TuutiGakusyuJyokyoItiranLogic(BLCLSID.TuutiGakusyuJyokyoItiranLogic);
            // The subjects and their viewpoints come from the setting XML combined with the
            // grade's subject and viewpoint masters.
            List<KyokaHasKantenData> kyoka = gakusyu.GetKyokaHasKantenData(kanten.GetSettingXML(kanten.GetXMLPathOfHyokaItemSetting("setting_gakusyukanten.xml")), masters.GetKyokaEachOfGakunen(), masters.GetKantenMaster(), setting, false);
            List<UserCustomKomokuData> kodo = kodoType.GetCustomTypeDataXML(kodoType.GetSettingXML(kodoType.GetXMLPathOfHyokaItemSetting("setting_kodotype.xml")), kodoType.GetDefaultCustomTypeDataTypeList(), setting, false)
                .Where(q => q.IS_USE == 1).OrderBy(o => o.ORDERNO).ToList();
            List<JidoTokutenData> hantei = gakusyu.GetJidoHyokaHanteiData(classData.CacheOfGakusyuData, jido, setting);
            List<JidoSidoTuutiData> jidoKodo = logic.GetJidoKodoData(classData.CacheOfKodoData, kodo, jido, setting);
            List<JidoSidoTuutiData> jidoSyukketu = logic.GetJidoSyukketuData(classData.CacheOfSyukketuData, setting);
            List<JidoData> withSums = logic.GetJidoDataWithSumCount(jido, setting);
            DataTable table = logic.CreateGakusyuJyokyoReportData(kyoka, kodo, syukketu.GetSyukketuKomokuDataList(), withSums, hantei, jidoKodo, jidoSyukketu, setting);

            // Count rows are in the same table, so pupil rows are picked out by matching a pupil's
            // code.
            DataRow[] pupils = table.Rows.Cast<DataRow>().Where(r => jido.Any(j => j.JIDO_CD == (int)r["JIDO_CD"])).ToArray();
            Assert.Equal(new[] { "山田 太郎", "川田 花子" }, pupils.Select(r => (string)r["JIDO_NAME"]));
            Assert.Equal(new object[] { "70", "68" }, pupils.Select(r => r["SYUSSEKI_DAYS_1"]));
            // No sick-day value gives DBNull, not "0".
            Assert.Equal(new object[] { DBNull.Value, "2" }, pupils.Select(r => r["KESSEKI_BYOKI_DAYS_1"]));
            // The stored rating 3 appears as "A" in the first type's term-1 column, built as KODO_
            // + type code + _1.
            Assert.Equal("A", pupils[0]["KODO_" + kodo[0].CUSTOM_TYPE_CD + "_1"]);
            Assert.Equal(DBNull.Value, pupils[1]["KODO_" + kodo[0].CUSTOM_TYPE_CD + "_1"]);
            // The class's count rows follow the pupils, starting with the count of A.
            Assert.Equal(9999, table.Rows[pupils.Length]["JIDO_CD"]);

            // Printed as the page previews the class view (swap type 1, every section shown).
            var attendance = new List<string>();
            using (var rpt = new RptTuutiGakusyuJyokyoItiran())
            {
                // Every section is switched on so the attendance column exists in the detail
                // section.
                rpt.SettingDispReport = new RightNaviInfo { SwapType = 1, IsDispNenkanHyoka = true, IsDispHyotei = true, IsDispABC = true, IsDispKodo = true, IsDispSyukketu = true };
                rpt.KyokaHasKantenData = kyoka;
                rpt.KodoTypeData = kodo;
                rpt.SyukketuKomokuData = syukketu.GetSyukketuKomokuDataList();
                rpt.MakeHeaderDetailObject(setting, cache);
                // Select with an empty filter passes every row, count rows included, as a DataRow
                // array.
                rpt.DataSource = table.Select(string.Empty);
                Section detail = rpt.Sections.OfType<Detail>().Single();
                detail.Format += (s, e) => attendance.Add(detail.Controls.OfType<TextBox>().Single(c => c.DataField == "SYUSSEKI_DAYS_1").Text);
                rpt.Run();
                Assert.True(rpt.Document.Pages.Count > 0);
            }
            // Only the first two detail rows are pupils; the count rows follow.
            Assert.Equal(new[] { "70", "68" }, attendance.Take(2));

            // The by-pupil view (swap type 2): a row per item, a column per pupil and term.
            DataTable byJido = logic.CreateGakusyuJyokyoReportDataByJido(kyoka, kodo, syukketu.GetSyukketuKomokuDataList(), withSums, hantei, jidoKodo, jidoSyukketu, setting);
            // Columns are named VALUE_ + pupil code + _ + term, so the second pupil's term-1
            // attendance is in VALUE_30102_1.
            DataRow days = byJido.Select("DISP_TYPE = 'HYOKA_SYUKKETU' AND SUB_COLUMNS_NAME = '出席日数'").Single();
            Assert.Equal(new object[] { "70", "68" }, jido.Select(j => days["VALUE_" + j.JIDO_CD + "_1"]));
            var perPupil = new List<string>();
            using (var rpt = new RptTuutiGakusyuJyokyoJido())
            {
                rpt.SettingDispReport = new RightNaviInfo { SwapType = 2, IsDispNenkanHyoka = true, IsDispHyotei = true, IsDispABC = true, IsDispKodo = true, IsDispSyukketu = true };
                rpt.SyukketuKomokuData = syukketu.GetSyukketuKomokuDataList();
                // The pupil list defines the report's per-pupil columns.
                rpt.JidoData = withSums;
                rpt.MakeHeaderDetailObject(setting, cache);
                rpt.DataSource = byJido.Select(string.Empty);
                Section detail = rpt.Sections.OfType<Detail>().Single();
                // Reads the second pupil's term-1 column on each item row.
                detail.Format += (s, e) => perPupil.Add(detail.Controls.OfType<TextBox>().Single(c => c.DataField == "VALUE_" + jido[1].JIDO_CD + "_1").Text);
                rpt.Run();
            }
            // Rows are items here, so the attendance value is looked for anywhere rather than at a
            // fixed position.
            Assert.Contains("68", perPupil);
        }
        [Fact]
        public void PupilWorkbook_ForAnAttendanceRangeHoldsThosePupils_AndARangeWithNoPupilSavesNothing()
        {
            EnterPupils("山田 太郎", "川田 花子", "森 一郎");
            CurrentSettingValues setting = Setting(gakunen: 2);
            var sido = new TuutiSidoLogic(BLCLSID.TuutiSidoLogic);
            DataTable data;
            string[] layouts;
            List<JidoData> jido;
            // Only the table, layouts and pupils are needed; the returned list is dropped.
            LoadYouroku(sido, setting, out data, out layouts, out jido);
            var excel = new ExcelBaseLogic(BLCLSID.ExcelBaseLogic);
            excel.SetJidoData(jido);
            excel.SetDataSource(data);
            var info = new ExcelCustomInfo
            {
                SelectReportPage = layouts.Select(f => new ReportFileData { FILENAME = f, IS_USE = true }).ToList(),
                JidoRange = (int)PRINT_SELECT_TYPE.FROM_TO, JidoFrom = 2, JidoTo = 3,
                TargetPath = Path.Combine(work, "range.xls")
            };
            excel.SetExcelCustomInfo(info);
            Assert.True(excel.ExportExcelOfTuutiSido("指導要録テンプレート.xls", setting));
            using (var stream = File.OpenRead(info.TargetPath))
            {
                IWorkbook book = WorkbookFactory.Create(stream);
                // Each selected pupil gets its two pages, in attendance order.
                Assert.Equal(new[] { "2番_P1", "2番_P2", "3番_P1", "3番_P2" }, Enumerable.Range(0, book.NumberOfSheets).Select(i => book.GetSheetName(i)));
                Assert.Equal("森 一郎", book.GetSheet("3番_P1").GetRow(0).GetCell(1).StringCellValue);
            }

            // Attendance numbers 5 to 6: nobody; no workbook, and the reason for the screen's message.
            info.JidoFrom = 5;
            info.JidoTo = 6;
            info.TargetPath = Path.Combine(work, "none.xls");
            // The export fails, writes no file and leaves a message for the screen.
            Assert.False(excel.ExportExcelOfTuutiSido("指導要録テンプレート.xls", setting));
            Assert.False(File.Exists(info.TargetPath));
            Assert.Equal("出力する有効な児童が選択されていません。", excel.GetResultMessage());
        }

        [Fact]
        public void PupilWorkbook_FromATemplateWithAFramedBlankCellAndASpareSheet_FillsEveryFieldAndKeepsOnlyThePupilsPages()
        {
            EnterPupils("山田 太郎");
            EnterSogoSyoken(1, "よく頑張りました。");
            CurrentSettingValues setting = Setting();
            var sido = new TuutiSidoLogic(BLCLSID.TuutiSidoLogic);
            DataTable data;
            string[] layouts;
            List<JidoData> jido;
            LoadYouroku(sido, setting, out data, out layouts, out jido);
            var excel = new ExcelBaseLogic(BLCLSID.ExcelBaseLogic);

            // The shipped template as a school edits it: a framed empty cell beside the name, and a third sheet.
            string template = Path.Combine(work, "指導要録テンプレート_枠.xls");
            // The shipped template is located by name and edited into a new file.
            using (var stream = File.OpenRead(excel.GetFilePathOfExcelTemplate("指導要録テンプレート.xls")))
            {
                IWorkbook book = WorkbookFactory.Create(stream);
                ICellStyle framed = book.CreateCellStyle();
                framed.BorderBottom = BorderStyle.Thin;
                // A bordered cell with no value is added on the first sheet, beside the existing
                // cells.
                book.GetSheetAt(0).GetRow(0).CreateCell(2).CellStyle = framed;
                // A third sheet is added with no fields.
                book.CreateSheet("P3");
                using (var saved = File.Create(template))
                {
                    book.Write(saved);
                }
            }

            excel.SetJidoData(jido);
            excel.SetDataSource(data);
            excel.SetExcelCustomInfo(new ExcelCustomInfo
            {
                SelectReportPage = layouts.Select(f => new ReportFileData { FILENAME = f, IS_USE = true }).ToList(),
                JidoRange = (int)PRINT_SELECT_TYPE.ALL,
                TargetPath = Path.Combine(work, "framed.xls")
            });
            // This time the full path of the edited template is passed instead of a name.
            Assert.True(excel.ExportExcelOfTuutiSido(template, setting));
            using (var stream = File.OpenRead(Path.Combine(work, "framed.xls")))
            {
                IWorkbook book = WorkbookFactory.Create(stream);
                // The added third sheet does not appear in the output.
                Assert.Equal(new[] { "1番_P1", "1番_P2" }, Enumerable.Range(0, book.NumberOfSheets).Select(i => book.GetSheetName(i)));
                // The second row's field is written as the text "1".
                Assert.Equal("1", book.GetSheet("1番_P1").GetRow(1).GetCell(1).StringCellValue);
                Assert.Equal("よく頑張りました。", book.GetSheet("1番_P2").GetRow(0).GetCell(1).StringCellValue);
            }
        }
    }
}
