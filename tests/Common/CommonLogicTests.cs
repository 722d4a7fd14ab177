/*
 * Runs the shared UI-side logic wrappers against a test database and the shipped settings files,
 * checking what each wrapper returns: the left navigation's pupil and class lists, the per-teacher
 * large-font setting, phrase templates, custom phrases, the bulk-replace list and hyphen-aware
 * sorting. Each wrapper is built from its BLCLSID and then driven as its screen would drive it.
 * Tests that open a ConfigDataContext connect it first and disconnect it in a finally block. Tests
 * that touch a settings file work on a copy from the TestDb, or restore the shipped text
 * afterwards.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Linq;
using quateto.Common.Logics;
using quateto.Tests.Helpers;
using Xunit;
using zaltaZo.Data;
using zaltaZo.Data.Entities;
using zaltaZo.Data.Enums;
using zaltaZo.Data.Models;

namespace quateto.Tests.Common
{
    /// <summary>
    /// The UI-side wrappers of quateto.Common as the left navi and the dialogs call them: created with their
    /// BLCLSID, through BLLogicLoader's factory to the jalleNo class, on a db folder made from the
    /// shipped schema and on the shipped settings XML.
    /// </summary>
    public class CommonLogicTests : IDisposable
    {
        /// <summary>
        /// xUnit builds a new instance of this class for every fact, so each test gets a fresh
        /// TestDb, which Dispose releases afterwards.
        /// </summary>
        private readonly TestDb db = new TestDb();

        public void Dispose()
        {
            db.Dispose();
        }

        [Fact]
        public void LeftNavi_ListsAClassPupilsInSeatOrder_WithoutTransferredPupils_AndNamesClassesWithTheirGrade()
        {
            // AddPupil takes the pupil code, class code, name and seat number; two pupils of class
            // 10 are added out of seat order so the sort is tested.
            db.AddPupil(1, 10, "山田 太郎", 12);
            db.AddPupil(2, 10, "川田 花子", 3);
            // This pupil carries an extra argument of 1 and is expected to be missing from the
            // class list below.
            db.AddPupil(3, 10, "森 一郎", 5, 1);
            db.AddPupil(4, 11, "林 次郎", 1);

            var logic = new LeftNaviLogic(BLCLSID.LeftNaviLogic);
            var ctx = new ConfigDataContext();
            // The context is opened before the query and closed in finally, so a failed assertion
            // still releases it.
            ctx.Connect(false);
            try
            {
                List<JidoData> pupils = logic.GetJidoDataByClass(ctx, 10);
                // Class 10 yields seats 3 then 12. Pupil 4 (class 11) and pupil 3 are left out,
                // and each seat number is right-aligned in two characters before the name.
                Assert.Equal(new[] { " 3 川田 花子", "12 山田 太郎" }, pupils.Select(p => p.JIDO_NAME_BANGO));
            }
            finally
            {
                ctx.DisConnect();
            }

            var classes = new List<ClassAssignData>
            {
                new ClassAssignData { CLASS_CD = 20, GAKUNEN_CD = 2, CLASS_ID = 1, CLASS_NAME = "1組" },
                new ClassAssignData { CLASS_CD = 10, GAKUNEN_CD = 1, CLASS_ID = 2, CLASS_NAME = null },
            };
            // Grade and class name are joined, so grade 2 with "1組" gives "2年1組" and a null name
            // leaves "1年 " with a trailing space; the grade-1 entry comes first although it is
            // second in the input.
            Assert.Equal(new[] { "1年 ", "2年1組" }, logic.GetRenameListOfClassAssign(classes).Select(c => c.CLASS_NAME));
            Assert.Equal(2, logic.GetGakunenCode(classes, 20));
            // A class code that is not in the list yields 0 rather than an exception.
            Assert.Equal(0, logic.GetClassCode(classes, 6));
        }

        [Fact]
        public void LargeFontSetting_IsSavedPerTeacher_AndReadAtLogin()
        {
            var logic = new BaseLogic(BLCLSID.BaseLogic);
            var ctx = new ConfigDataContext();
            ctx.Connect(false);
            try
            {
                // Each call saves the flag under the given teacher code, so teachers 5 and 6 hold
                // opposite values.
                Assert.True(logic.SetConfigInfoDataOfIsLargeFontMode(ctx, true, 5));
                Assert.True(logic.SetConfigInfoDataOfIsLargeFontMode(ctx, false, 6));
            }
            finally
            {
                ctx.DisConnect();
            }
            // Login loads the teacher's settings into AppCache, which is where the flag is read
            // back.
            db.Login(5);
            Assert.True(AppCache.GetInstance().AppRecodeData.IsLargeFontMode);
            db.Login(6);
            Assert.False(AppCache.GetInstance().AppRecodeData.IsLargeFontMode);

            // Switching back updates teacher 5's row rather than adding a second one.
            ctx.Connect(false);
            try
            {
                Assert.True(logic.SetConfigInfoDataOfIsLargeFontMode(ctx, false, 5));
                // Exactly one IS_LARGE_FONT_MODE row must remain for teacher 5 after the second
                // save.
                Assert.Single(ctx.CONFIG_INFO_DAT.FindLlst<CONFIG_INFO_DAT>().Where(c => c.TEACHER_CD == 5 && c.KEY_NAME == "IS_LARGE_FONT_MODE"));
            }
            finally
            {
                ctx.DisConnect();
            }
            db.Login(5);
            Assert.False(AppCache.GetInstance().AppRecodeData.IsLargeFontMode);
        }

        [Fact]
        public void PhraseTemplates_AreTheGradesPhrasesOfTheUseType_InOrder_WithTheirKeys()
        {
            // Three grade-2 SOGO_SYOKEN rows in mixed ORDERNO, plus a DOUTOKU row and a grade-3
            // row that the filter has to drop.
            var rows = new List<SYOKENBUNREI_MST>
            {
                new SYOKENBUNREI_MST { GAKUNEN_CD = 2, BUNREI_USE_TYPE = (int)BUNREI_USE_TYPE.SOGO_SYOKEN, BUNREI_KOMOKU_KEY = "生活", BUNREI_COMMENT = "進んであいさつができました。", ORDERNO = 2 },
                new SYOKENBUNREI_MST { GAKUNEN_CD = 2, BUNREI_USE_TYPE = (int)BUNREI_USE_TYPE.SOGO_SYOKEN, BUNREI_KOMOKU_KEY = "学習", BUNREI_COMMENT = "計算が速く正確です。", ORDERNO = 1 },
                new SYOKENBUNREI_MST { GAKUNEN_CD = 2, BUNREI_USE_TYPE = (int)BUNREI_USE_TYPE.SOGO_SYOKEN, BUNREI_KOMOKU_KEY = "生活", BUNREI_COMMENT = "係の仕事を続けました。", ORDERNO = 3 },
                new SYOKENBUNREI_MST { GAKUNEN_CD = 2, BUNREI_USE_TYPE = (int)BUNREI_USE_TYPE.DOUTOKU, BUNREI_KOMOKU_KEY = "道徳", BUNREI_COMMENT = "友達の考えを聞きました。", ORDERNO = 4 },
                new SYOKENBUNREI_MST { GAKUNEN_CD = 3, BUNREI_USE_TYPE = (int)BUNREI_USE_TYPE.SOGO_SYOKEN, BUNREI_KOMOKU_KEY = "学習", BUNREI_COMMENT = "三年の文例", ORDERNO = 1 },
            };
            // WriteMaster writes the rows to a master file and returns its path; the finally block
            // deletes it again.
            string file = TestDb.WriteMaster("SyokenBunreiMaster.dat", rows);
            try
            {
                var logic = new CommonTuutiBunreiLogic(BLCLSID.CommonTuutiBunreiLogic);
                var setting = new CurrentSettingValues { GakunenCd = 2, BunreiUserType = BUNREI_USE_TYPE.SOGO_SYOKEN };
                List<TuutiBunreiData> phrases = logic.GetTuutiBunreiData(setting);
                // Results follow ORDERNO (1, 2, 3), not the order the rows were written.
                Assert.Equal(new[] { "計算が速く正確です。", "進んであいさつができました。", "係の仕事を続けました。" }, phrases.Select(p => p.BUNREI_COMMENT));
                // Keys are distinct and in phrase order, so "生活" appears once though two phrases
                // carry it.
                Assert.Equal(new[] { "学習", "生活" }, logic.GetBunreiKeyList(phrases).Select(k => k.BUNREI_KOMOKU_NAME));
                Assert.Equal("総合所見", logic.GetBunreiUseTypeName(setting));

                // The custom item takes every use type of the grade.
                setting.BunreiUserType = BUNREI_USE_TYPE.CUSTOM_KOMOKU;
                // With CUSTOM_KOMOKU all four grade-2 rows count, the DOUTOKU row included; the
                // grade-3 row stays out.
                Assert.Equal(4, logic.GetTuutiBunreiData(setting).Count);
            }
            finally
            {
                File.Delete(file);
            }
        }

        [Fact]
        public void CustomPhraseInsertion_ListsTheGradesClasses_AndShowsOnlyThePhrasesOfTheChosenClass()
        {
            var logic = new FrmInsertCustomBunreiLogic(BLCLSID.FrmInsertCustomBunreiLogic);
            Dictionary<int, string> classNames = logic.GetClassNameList(db.CopyShipped(@"settings/customBunrei/settingClassName.xml"), 2);
            // For grade 2 the list starts with "学年" ahead of the shipped class names.
            Assert.Equal(new[] { "学年", "1組", "2組", "3組" }, classNames.Values);

            // Phrases as the custom-phrase settings page writes them into the shipped class file.
            string classFile = db.CopyShipped(@"settings/customBunrei/settingClassBunrei.xml");
            var doc = System.Xml.Linq.XDocument.Load(classFile);
            // The class-1 setting element of grade 2 in the copied file takes one data element,
            // with the same attributes the settings page writes.
            var grade2Class1 = doc.Root.Elements("setting").Single(s => (string)s.Attribute("gakunencd") == "2" && (string)s.Attribute("classcd") == "1");
            grade2Class1.Add(new System.Xml.Linq.XElement("data", new System.Xml.Linq.XAttribute("targetcd", "1"), new System.Xml.Linq.XAttribute("date", "2023/05/01"), new System.Xml.Linq.XAttribute("text", "よく発表しました。"), new System.Xml.Linq.XAttribute("memo", "国語")));
            doc.Save(classFile);

            // Only the chosen grade and class are read; the phrase text appears in the NAIYO
            // column, and class 2 of the same grade gives an empty table.
            DataTable phrases = logic.CreateCustomBunreiForGridData(classFile, 2, 1);
            Assert.Equal(new[] { "よく発表しました。" }, phrases.Rows.Cast<DataRow>().Select(r => (string)r["NAIYO"]));
            Assert.Equal(0, logic.CreateCustomBunreiForGridData(classFile, 2, 2).Rows.Count);
        }

        [Fact]
        public void CustomPhraseInsertion_ChoosingAnotherGrade_ShowsThatGradesPhrases()
        {
            // The grade phrases the dialog reads beside the start-up folder's parent, as the build ships them.
            string file = Path.Combine(Path.GetDirectoryName(System.Windows.Forms.Application.StartupPath), "settings", "customBunrei", "settingGakuneBunrei.xml");
            string shipped = File.ReadAllText(file);
            try
            {
                var doc = System.Xml.Linq.XDocument.Load(file);
                foreach (string grade in new[] { "1", "2" })
                {
                    // One phrase is added to each of grades 1 and 2, and its text names the grade
                    // so the grid shows which grade it loaded.
                    doc.Root.Elements("setting").Single(s => (string)s.Attribute("gakunencd") == grade).Add(new System.Xml.Linq.XElement("data",
                        new System.Xml.Linq.XAttribute("targetcd", "1"), new System.Xml.Linq.XAttribute("date", "2023/05/01"), new System.Xml.Linq.XAttribute("text", grade + "年の文例"), new System.Xml.Linq.XAttribute("memo", "")));
                }
                doc.Save(file);

                // As the program's start does before its first form.
                zaltaZo.Config.AppConfig.Initialize();
                // Built with grade 1, the dialog first shows grade 1's phrases.
                using (var dialog = new quateto.Common.Forms.FrmInsertCustomBunrei(1))
                {
                    var grid = (Infragistics.Win.UltraWinGrid.UltraGrid)dialog.Controls.Find("ultraGridInsertCustonBunrei", true)[0];
                    // The lambda reads the grid through its BindingSource each time it is called,
                    // so it reflects whatever the grid is bound to at that moment.
                    Func<IEnumerable<string>> shown = () => ((DataTable)((System.Windows.Forms.BindingSource)grid.DataSource).DataSource).Rows.Cast<DataRow>().Select(r => (string)r["NAIYO"]);
                    Assert.Equal(new[] { "1年の文例" }, shown());

                    ((System.Windows.Forms.ComboBox)dialog.Controls.Find("GakunenCombo", true)[0]).SelectedItem = "2年";
                    Assert.Equal(new[] { "2年の文例" }, shown());
                }
            }
            finally
            {
                // The file is put back even when an assertion fails, so later runs start from the
                // shipped content.
                File.WriteAllText(file, shipped);
            }
        }

        [Fact]
        public void BulkReplaceList_ReadsTheShippedSlots_SavesTheEditedPairs_AndAddsNoUnknownCode()
        {
            var logic = new FrmYourokuIkkatsuReplaceTextLogic(BLCLSID.FrmYourokuIkkatsuReplaceTextLogic);
            string file = db.CopyShipped(@"settings/replaceText/yourokuReplaceText.xml");
            DataTable pairs = logic.CreateReplaceTextGridData(file);
            // The shipped file holds ten slots, and every BEFORE_TEXT is empty.
            Assert.Equal(10, pairs.Rows.Count);
            Assert.All(pairs.Rows.Cast<DataRow>(), r => Assert.Equal(string.Empty, r["BEFORE_TEXT"]));

            pairs.Rows[0]["BEFORE_TEXT"] = "がんばった";
            pairs.Rows[0]["AFTER_TEXT"] = "努力した";
            // An extra row with code 99, a code the shipped slots do not have, is added to check
            // that the save drops it.
            DataRow unknown = pairs.NewRow();
            unknown["TARGET_CODE"] = "99";
            unknown["BEFORE_TEXT"] = "x";
            unknown["AFTER_TEXT"] = "y";
            pairs.Rows.Add(unknown);
            Assert.True(logic.WriteReplaceTextForGridData(file, pairs));

            DataTable saved = logic.CreateReplaceTextGridData(file);
            // Still ten rows after reloading: the unknown code was not saved, while the edited
            // pair in the first slot was.
            Assert.Equal(10, saved.Rows.Count);
            Assert.Equal("がんばった", saved.Rows[0]["BEFORE_TEXT"]);
            Assert.Equal("努力した", saved.Rows[0]["AFTER_TEXT"]);
        }

        [Fact]
        public void HyphenSortedColumn_OrdersCodesByEachNumber()
        {
            var table = new DataTable();
            table.Columns.Add("NO", typeof(string));
            // Compared as plain strings these would sort "3-10", "3-2", "3-20", "3-9".
            foreach (string no in new[] { "3-10", "3-9", "3-2", "3-20" })
            {
                table.Rows.Add(no);
            }
            var grid = new Infragistics.Win.UltraWinGrid.UltraGrid { DataSource = table };
            var setting = new zaltaZo.Common.Misc.AddGridColumnSetting { ColumnName = "NO", HeaderCaption = "番号", IsSortWithHyphenSeparator = true };
            // With IsSortWithHyphenSeparator set, AddUnboundGridColumn gives the column a comparer
            // that compares the numbers on either side of the hyphen.
            FormCommonLogic.AddUnboundGridColumn(new List<zaltaZo.Common.Misc.AddGridColumnSetting> { setting }, grid.DisplayLayout.Bands[0], null, false, false, false);

            var cells = grid.Rows.Select(r => r.Cells["NO"]).ToList();
            // The column's SortComparer is called directly, so no UI sort is needed.
            cells.Sort(grid.DisplayLayout.Bands[0].Columns["NO"].SortComparer.Compare);
            Assert.Equal(new[] { "3-2", "3-9", "3-10", "3-20" }, cells.Select(c => c.Value));
        }
    }
}
