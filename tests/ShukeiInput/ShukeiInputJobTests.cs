/*
 * Runs the score-entry jobs on the class from ShukeiClass: whole-class scores, one unit's scores,
 * right-or-wrong marks for the class and for one pupil, and attitude evaluations, plus the right
 * navi's page links read from XAML. Each score test builds the grid's DataTable from what AppCache
 * holds and writes cells as a teacher would. It then saves through ShukeiClass.Save with the
 * wrapper's save call, reads the rows back with ShukeiClass.Read, and rebuilds the grid to
 * compare. The failing-save tests check that Save returns false for a rejected cell and that
 * scores saved earlier stay. Some tests put read-back rows into the shared cache before rebuilding
 * grids.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Linq;
using System.Transactions;
using System.Xml.Linq;
using Infragistics.Win.UltraWinGrid;
using quateto.Common.Logics;
using quateto.ShukeiInput.Logics;
using quateto.Tests.Helpers;
using Xunit;
using zaltaZo.Data;
using zaltaZo.Data.Constants;
using zaltaZo.Data.Entities;
using zaltaZo.Data.Enums;
using zaltaZo.Data.Models;
using zaltaZo.Settei.Logics;

namespace quateto.Tests.ShukeiInput
{
    /// <summary>
    /// The score-entry screens' jobs, each through the screen's wrapper (quateto.ShukeiInput.Logics)
    /// as the screen calls it: wrapper → factory → jalleNo class → data context → SQL CE stand-in,
    /// on the class of ShukeiClass.
    /// </summary>
    public class ShukeiInputJobTests : IDisposable
    {
        /// <summary>
        /// The ShukeiClass class code, used by every read-back of stored rows.
        /// </summary>
        private const int ClassCd = ShukeiClass.ClassCd;
        /// <summary>
        /// A new ShukeiClass for each test, since xUnit makes one test-class instance per test; it
        /// is released in Dispose.
        /// </summary>
        private readonly ShukeiClass klass = new ShukeiClass();
        /// <summary>
        /// The shared AppCache: its viewpoint, score and question lists feed the grids, and some
        /// tests replace them with read-back rows.
        /// </summary>
        private readonly AppCache cache = AppCache.GetInstance();

        public void Dispose()
        {
            klass.Dispose();
        }

        /// <summary>
        /// Whole-class scores: entered cells are saved, read back, and shown again with their
        /// totals.
        /// </summary>
        [Fact]
        public void ClassScores_AreSavedAndReadBackWithTotals()
        {
            var itiran = new InputTensuItiranLogic(BLCLSID.InputTensuItiranLogic);
            var tangenLogic = new InputTensuTangenLogic(BLCLSID.InputTensuTangenLogic);
            CurrentSettingValues setting = ShukeiClass.Setting(null);
            // Setting(null) names no unit, so both T1 and T2 come back with their viewpoints, and
            // the grid gets a column group per unit.
            List<TangenHasKantenData> tangenKanten = tangenLogic.GetTangenHasKantenData(klass.Tangen, cache.AppRecodeData.KantenData, setting);
            Assert.Equal(new[] { "T1", "T2" }, tangenKanten.Select(t => t.TANGEN_CD));

            // The cached score rows are shaped into one grid row per pupil, three here.
            DataTable table = itiran.GetTokutenData(itiran.GetJidoRawTokutenData(klass.Tangen, cache.AppRecodeData.TokutenData, klass.Jido, setting), klass.Jido, tangenKanten, setting);
            Assert.Equal(3, table.Rows.Count);
            // The grid's entries, with the read-only totals the screen fills in.
            DataRow aoki = ShukeiClass.Row(table, 1), inoue = ShukeiClass.Row(table, 2), ueda = ShukeiClass.Row(table, 3);
            // Columns are named HAITEN_ plus viewpoint number plus unit code, and HAITEN_GOKEI_
            // plus unit for the total; 15 + 25 = 40 is entered by hand, as the screen fills it.
            aoki["HAITEN_01_T1"] = "15"; aoki["HAITEN_02_T1"] = "25"; aoki["HAITEN_GOKEI_T1"] = "40";
            aoki["HAITEN_01_T2"] = "10"; aoki["HAITEN_02_T2"] = "7"; aoki["HAITEN_GOKEI_T2"] = "17";
            inoue["HAITEN_01_T1"] = "12"; inoue["HAITEN_02_T1"] = "30"; inoue["HAITEN_GOKEI_T1"] = "42";
            // All three of 上田's T1 cells take the absence mark, which is stored as IS_SYUKKETU 1
            // instead of a score.
            foreach (string column in new[] { "HAITEN_01_T1", "HAITEN_02_T1", "HAITEN_GOKEI_T1" })
            {
                ueda[column] = Constants.KESSEKI_KIGO;
            }
            Assert.True(ShukeiClass.Save(dc => itiran.SetTokutenData(dc, table, setting, false, false)));

            // The read-back rows replace the cache's scores, so the grid below is built from what
            // was stored.
            cache.AppRecodeData.TokutenData = ShukeiClass.Read(dc => itiran.GetCaheDataByClassOfTokuten(dc, ClassCd));
            List<TOKUTEN_DAT> saved = cache.AppRecodeData.TokutenData;
            Assert.Equal(40, saved.Single(t => t.JIDO_CD == 1 && t.TANGEN_CD == "T1").TOKUTEN_GOKEI);
            Assert.Equal(1, saved.Single(t => t.JIDO_CD == 3 && t.TANGEN_CD == "T1").IS_SYUKKETU);
            // Entered values come back as strings; 井上's untouched T2 total is DBNull, and 上田's T1
            // total shows the absence mark again.
            DataTable read = itiran.GetTokutenData(itiran.GetJidoRawTokutenData(klass.Tangen, saved, klass.Jido, setting), klass.Jido, tangenKanten, setting);
            Assert.Equal("15", ShukeiClass.Row(read, 1)["HAITEN_01_T1"]);
            Assert.Equal("40", ShukeiClass.Row(read, 1)["HAITEN_GOKEI_T1"]);
            Assert.Equal("17", ShukeiClass.Row(read, 1)["HAITEN_GOKEI_T2"]);
            Assert.Equal("42", ShukeiClass.Row(read, 2)["HAITEN_GOKEI_T1"]);
            Assert.Equal(DBNull.Value, ShukeiClass.Row(read, 2)["HAITEN_GOKEI_T2"]);
            Assert.Equal(Constants.KESSEKI_KIGO, ShukeiClass.Row(read, 3)["HAITEN_GOKEI_T1"]);
        }

        /// <summary>
        /// Whole-class scores: a save that fails on a bad cell leaves the earlier save in place.
        /// </summary>
        [Fact]
        public void ClassScores_ASaveThatFailsHalfwayKeepsTheScoresSavedBefore()
        {
            var itiran = new InputTensuItiranLogic(BLCLSID.InputTensuItiranLogic);
            var tangenLogic = new InputTensuTangenLogic(BLCLSID.InputTensuTangenLogic);
            CurrentSettingValues setting = ShukeiClass.Setting(null);
            List<TangenHasKantenData> tangenKanten = tangenLogic.GetTangenHasKantenData(klass.Tangen, cache.AppRecodeData.KantenData, setting);
            // Rebuilds the class grid from any list of stored rows, so the second save starts from
            // what the first one stored.
            Func<List<TOKUTEN_DAT>, DataTable> grid = saved => itiran.GetTokutenData(itiran.GetJidoRawTokutenData(klass.Tangen, saved, klass.Jido, setting), klass.Jido, tangenKanten, setting);
            DataTable table = grid(cache.AppRecodeData.TokutenData);
            // Only viewpoint 1 and the total are filled, so the stored totals are 15 and 12.
            ShukeiClass.Row(table, 1)["HAITEN_01_T1"] = "15"; ShukeiClass.Row(table, 1)["HAITEN_GOKEI_T1"] = "15";
            ShukeiClass.Row(table, 2)["HAITEN_01_T1"] = "12"; ShukeiClass.Row(table, 2)["HAITEN_GOKEI_T1"] = "12";
            Assert.True(ShukeiClass.Save(dc => itiran.SetTokutenData(dc, table, setting, false, false)));

            // A text pasted into 井上's score cell can't be stored after 青木's row: the save says it failed
            // and keeps what was saved before.
            table = grid(ShukeiClass.Read(dc => itiran.GetCaheDataByClassOfTokuten(dc, ClassCd)));
            ShukeiClass.Row(table, 2)["HAITEN_02_T1"] = "-";
            // Save returns false instead of throwing, and 井上's T1 total read afterwards is still
            // the 12 from the first save.
            Assert.False(ShukeiClass.Save(dc => itiran.SetTokutenData(dc, table, setting, false, false)));
            List<TOKUTEN_DAT> kept = ShukeiClass.Read(dc => itiran.GetCaheDataByClassOfTokuten(dc, ClassCd));
            Assert.Equal(12, kept.Single(t => t.JIDO_CD == 2 && t.TANGEN_CD == "T1").TOKUTEN_GOKEI);
        }

        /// <summary>
        /// One unit's scores: the grid caps each viewpoint at its full marks, and entries are saved
        /// and read back.
        /// </summary>
        [Fact]
        public void UnitScores_AreSavedAndReadBack_AndTheGridRefusesMoreThanFullMarks()
        {
            var logic = new InputTensuTangenLogic(BLCLSID.InputTensuTangenLogic);
            // Setting("T1") picks unit T1, and GetTangenHasKantenSelect takes T1's entry, so the
            // columns have no unit suffix (HAITEN_01, HAITEN_02, HAITEN_GOKEI).
            CurrentSettingValues setting = ShukeiClass.Setting("T1");
            TangenHasKantenData unit = logic.GetTangenHasKantenSelect(logic.GetTangenHasKantenData(klass.Tangen, cache.AppRecodeData.KantenData, setting), "T1");
            var tangenKanten = new List<TangenHasKantenData> { unit };

            // The score columns the screen builds take 0 to the viewpoint's full marks only.
            logic.SetScaleOfGrid(setting);
            // SetScaleOfGrid is called before AddDataColumn, in the screen's order; the columns
            // then get MaxValue equal to T1's full marks, 20 and 30.
            UltraGridBand band = new UltraGrid().DisplayLayout.Bands[0];
            logic.AddDataColumn(band, null, false, false, unit, cache.AppRecodeData.TangenSyosetumonData, setting);
            Assert.Equal(20, band.Columns["HAITEN_01"].MaxValue);
            Assert.Equal(30, band.Columns["HAITEN_02"].MaxValue);

            DataTable table = logic.GetTokutenData(logic.GetJidoRawTokutenData(klass.Tangen, cache.AppRecodeData.TokutenData, klass.Jido, setting), klass.Jido, tangenKanten, setting);
            // 青木 gets 18 + 21 = 39 and 井上 only viewpoint 1, with total 9.
            ShukeiClass.Row(table, 1)["HAITEN_01"] = "18"; ShukeiClass.Row(table, 1)["HAITEN_02"] = "21"; ShukeiClass.Row(table, 1)["HAITEN_GOKEI"] = "39";
            ShukeiClass.Row(table, 2)["HAITEN_01"] = "9"; ShukeiClass.Row(table, 2)["HAITEN_GOKEI"] = "9";
            Assert.True(ShukeiClass.Save(dc => logic.SetTokutenData(dc, table, setting)));

            List<TOKUTEN_DAT> saved = ShukeiClass.Read(dc => logic.GetCaheDataByClassOfTokuten(dc, ClassCd));
            DataTable read = logic.GetTokutenData(logic.GetJidoRawTokutenData(klass.Tangen, saved, klass.Jido, setting), klass.Jido, tangenKanten, setting);
            Assert.Equal("21", ShukeiClass.Row(read, 1)["HAITEN_02"]);
            Assert.Equal("39", ShukeiClass.Row(read, 1)["HAITEN_GOKEI"]);
            Assert.Equal("9", ShukeiClass.Row(read, 2)["HAITEN_GOKEI"]);
            // 上田, left empty, reads back as DBNull.
            Assert.Equal(DBNull.Value, ShukeiClass.Row(read, 3)["HAITEN_GOKEI"]);
        }

        [Fact]
        public void UnitScores_ASaveThatFailsHalfwayKeepsTheScoresSavedBefore()
        {
            var logic = new InputTensuTangenLogic(BLCLSID.InputTensuTangenLogic);
            CurrentSettingValues setting = ShukeiClass.Setting("T1");
            var tangenKanten = new List<TangenHasKantenData> { logic.GetTangenHasKantenSelect(logic.GetTangenHasKantenData(klass.Tangen, cache.AppRecodeData.KantenData, setting), "T1") };
            // Rebuilds the one-unit grid from any list of stored rows, like the class-grid
            // version.
            Func<List<TOKUTEN_DAT>, DataTable> grid = saved => logic.GetTokutenData(logic.GetJidoRawTokutenData(klass.Tangen, saved, klass.Jido, setting), klass.Jido, tangenKanten, setting);
            DataTable table = grid(cache.AppRecodeData.TokutenData);
            ShukeiClass.Row(table, 1)["HAITEN_01"] = "18"; ShukeiClass.Row(table, 1)["HAITEN_GOKEI"] = "18";
            ShukeiClass.Row(table, 2)["HAITEN_01"] = "9"; ShukeiClass.Row(table, 2)["HAITEN_GOKEI"] = "9";
            Assert.True(ShukeiClass.Save(dc => logic.SetTokutenData(dc, table, setting)));

            // A text pasted into 井上's score cell can't be stored after 青木's row: the save says it failed
            // and keeps what was saved before.
            table = grid(ShukeiClass.Read(dc => logic.GetCaheDataByClassOfTokuten(dc, ClassCd)));
            ShukeiClass.Row(table, 2)["HAITEN_02"] = "-";
            Assert.False(ShukeiClass.Save(dc => logic.SetTokutenData(dc, table, setting)));
            List<TOKUTEN_DAT> kept = ShukeiClass.Read(dc => logic.GetCaheDataByClassOfTokuten(dc, ClassCd));
            // Single means pupil 2 has exactly one stored row here, and its total is still the 9
            // from the first save.
            Assert.Equal(9, kept.Single(t => t.JIDO_CD == 2).TOKUTEN_GOKEI);
        }

        /// <summary>
        /// Class right-or-wrong marks: stored per question and summed into each viewpoint's score.
        /// </summary>
        [Fact]
        public void RightOrWrongForTheClass_IsSavedPerQuestionAndTotalledPerViewpoint()
        {
            var itiran = new InputMarubatuItiranLogic(BLCLSID.InputMarubatuItiranLogic);
            var jidoLogic = new InputMarubatuJidoLogic(BLCLSID.InputMarubatuJidoLogic);
            CurrentSettingValues setting = ShukeiClass.Setting("T1");
            // T1's five questions, each with its viewpoint code and order number.
            List<TangenSetumonData> setumon = klass.Setumon("T1");
            Assert.Equal(5, setumon.Count);

            // Builds the class grid of per-question marks from the cached question scores.
            DataTable table = itiran.CreateTokutenForGridData(jidoLogic.GetJidoTokutenData(cache.AppRecodeData.TokutenSyosetumonData, klass.Jido, setting), setumon, klass.Jido, setting);
            // Questions 1-2 are viewpoint 1 (10 each), 3-5 viewpoint 2 (10 each).
            string[] aoki = { "○", "×", "○", "△", "○" }, inoue = { "○", "○", "×", "×", "abc" };
            for (int q = 0; q < 5; q++)
            {
                // Column name from viewpoint and order, zero-padded: viewpoint 2, order 3 would be
                // TOKUTEN_02_03.
                string column = "TOKUTEN_" + setumon[q].KANTEN_CD.ToString("00") + "_" + setumon[q].ORDERNO.ToString("00");
                ShukeiClass.Row(table, 1)[column] = aoki[q];
                ShukeiClass.Row(table, 2)[column] = inoue[q];
            }
            // Two steps in one Save: the marks are stored per question, then
            // SetTokutenSyomonToTensuData reads them back through the same data context and writes
            // the viewpoint totals into the T1 score row; && skips the second step if the first
            // fails.
            Assert.True(ShukeiClass.Save(dc => itiran.SetTokutenData(dc, klass.Jido, table, setting)
                && jidoLogic.SetTokutenSyomonToTensuData(dc, cache.AppRecodeData.KantenData, klass.Jido, jidoLogic.GetJidoTokutenData(dc, klass.Jido, setting), setumon, klass.Tangen.Single(t => t.TANGEN_CD == "T1"), setting)));

            List<TOKUTEN_SYOSETUMON_DAT> perQuestion = ShukeiClass.Read(dc => jidoLogic.GetCaheDataByClassOfTokutenSyosetumon(dc, ClassCd));
            // The stored 10, 0, 10, 5, 10 show ○ as 10, × as 0 and △ as 5 on these 10-point
            // questions.
            Assert.Equal(new int?[] { 10, 0, 10, 5, 10 }, perQuestion.Where(t => t.JIDO_CD == 1).OrderBy(t => t.ORDERNO).Select(t => t.TOKUTEN));
            // A mark that is not a score is not stored.
            Assert.Null(perQuestion.Single(t => t.JIDO_CD == 2 && t.ORDERNO == 5).TOKUTEN);
            List<TOKUTEN_DAT> totals = ShukeiClass.Read(dc => jidoLogic.GetCaheDataByClassOfTokuten(dc, ClassCd));
            TOKUTEN_DAT aokiTotal = totals.Single(t => t.JIDO_CD == 1 && t.TANGEN_CD == "T1");
            Assert.Equal(10, aokiTotal.TOKUTEN_1);
            // 青木 has viewpoint 1 = 10 + 0 = 10 and viewpoint 2 = 10 + 5 + 10 = 25; 井上's viewpoint
            // 1 is 10 + 10 = 20.
            Assert.Equal(25, aokiTotal.TOKUTEN_2);
            Assert.Equal(20, totals.Single(t => t.JIDO_CD == 2 && t.TANGEN_CD == "T1").TOKUTEN_1);
        }

        /// <summary>
        /// One pupil's right-or-wrong marks: the left and right grids are built, saved and read
        /// back.
        /// </summary>
        [Fact]
        public void RightOrWrongForOnePupil_BuildsItsGrids_IsSavedAndReadBack()
        {
            var logic = new InputMarubatuJidoLogic(BLCLSID.InputMarubatuJidoLogic);
            var itiran = new InputMarubatuItiranLogic(BLCLSID.InputMarubatuItiranLogic);
            CurrentSettingValues setting = ShukeiClass.Setting("T1");
            // JidoCd 2 makes 井上 the screen's pupil, and pupil holds only that pupil.
            setting.JidoCd = 2;
            List<JidoData> pupil = klass.Jido.Where(j => j.JIDO_CD == 2).ToList();
            List<TangenSetumonData> setumon = klass.Setumon("T1");

            // As InputMarubatuJido.SetupGrid: the left grid is headed by the unit's viewpoints with their full marks.
            UltraGrid left = new UltraGrid(), right = new UltraGrid();
            // The scale is set before any columns are added; the left columns come from the
            // questions' viewpoints, and the right columns are fixed.
            logic.SetScaleOfGrid(setting);
            logic.AddDataColumnLeft(left.DisplayLayout.Bands[0], null, false, false, itiran.GetSetumonKantenData(setumon));
            logic.AddDataColumnRight(right.DisplayLayout.Bands[0], null, false, false);
            // The captions carry the full marks, 20 and 30, and their sum 50 for the total.
            Assert.Equal(new[] { "20", "30", "50" }, new[] { "HAITEN_01", "HAITEN_02", "HAITEN_GOKEI" }.Select(c => left.DisplayLayout.Bands[0].Columns[c].Header.Caption));

            // LoadGridData: the pupil's totals on the left, one row a question on the right.
            Func<List<InputMarubatuGridData>> load = () =>
            {
                List<JidoTokutenData> jidoTokuten = logic.GetJidoTokutenData(cache.AppRecodeData.TokutenSyosetumonData, pupil, setting);
                List<InputMarubatuGridData> data = logic.CreateTokutenForGridData(jidoTokuten, setumon, pupil, setting);
                left.DataSource = logic.CreateJidoGokeiForGridData(jidoTokuten, setumon, pupil);
                right.DataSource = data;
                return data;
            };
            // rows is the list the right grid is bound to, and SetTokutenData below saves from it.
            List<InputMarubatuGridData> rows = load();
            Assert.Equal(5, right.Rows.Count);
            // A plain number is taken as a score, so "7" is stored as 7 next to the marks.
            string[] marks = { "○", "○", "△", "×", "7" };
            for (int q = 0; q < 5; q++)
            {
                right.Rows[q].Cells["TOKUTEN"].Value = marks[q];
            }
            Assert.True(ShukeiClass.Save(dc => logic.SetTokutenData(dc, pupil, rows, setting)
                && logic.SetTokutenSyomonToTensuData(dc, cache.AppRecodeData.KantenData, pupil, logic.GetJidoTokutenData(dc, pupil, setting), setumon, klass.Tangen.Single(t => t.TANGEN_CD == "T1"), setting)));

            // The stored marks go into the cache so that load() rebuilds both grids from them.
            cache.AppRecodeData.TokutenSyosetumonData = ShukeiClass.Read(dc => logic.GetCaheDataByClassOfTokutenSyosetumon(dc, ClassCd));
            Assert.Equal(new[] { "10", "10", "5", "0", "7" }, load().Select(r => r.TOKUTEN));
            // The left grid after reload shows viewpoint 1 = 10 + 10 = 20 and viewpoint 2 = 5 + 0
            // + 7 = 12.
            Assert.Equal(new object[] { "井上", "20", "12" }, new[] { "JIDO_NAME", "TOKUTEN_01", "TOKUTEN_02" }.Select(c => left.Rows[0].Cells[c].Value));
            TOKUTEN_DAT total = ShukeiClass.Read(dc => logic.GetCaheDataByClassOfTokuten(dc, ClassCd)).Single(t => t.JIDO_CD == 2);
            Assert.Equal(20, total.TOKUTEN_1);
            Assert.Equal(12, total.TOKUTEN_2);
            // The other pupils' marks are untouched.
            Assert.DoesNotContain(cache.AppRecodeData.TokutenSyosetumonData, t => t.JIDO_CD != 2);
        }

        [Fact]
        public void RightNaviPageLinks_SwitchToTheUnitAndClassPages()
        {
            // MainRightNaviInputBase switches on PAGE_SELECT with the link's number: on 201, 1 opens
            // InputTensuItiran and 2 InputTensuTangen; on 202, 1 InputMarubatuJido and 2 InputMarubatuItiran.
            // WPF does not load under Mono, so the links are read from the right navi's XAML as the build
            // compiles it: two buttons whose Click (RightNaviBase.btnPageSelect_Click) sends their Tag.
            string dir = Path.GetDirectoryName(typeof(ShukeiInputJobTests).Assembly.Location);
            // Walks up from the test output folder until it reaches a folder that holds the
            // quateto.ShukeiInput project.
            while (!Directory.Exists(Path.Combine(dir, "quateto.ShukeiInput")))
            {
                dir = Path.GetDirectoryName(dir);
            }
            XDocument xaml = XDocument.Load(Path.Combine(dir, "quateto.ShukeiInput", "src", "Controls", "Main", "Navi", "RightNaviInput.xaml"));
            // The link buttons' Tags, in document order, must be 1 then 2.
            Assert.Equal(new[] { "1", "2" }, xaml.Descendants().Where(e => (string)e.Attribute("Click") == "btnPageSelect_Click").Select(e => (string)e.Attribute("Tag")));
            // SwitchToContentBodyPage finds each page by its name in this part.
            foreach (string page in new[] { "InputTensuItiran", "InputTensuTangen", "InputMarubatuJido", "InputMarubatuItiran" })
            {
                // Type.GetType returns null for a name it can't resolve, so each page type must
                // exist under quateto.ShukeiInput.Controls.Main.Sub in that assembly.
                Assert.NotNull(Type.GetType(string.Format("quateto.{0}.Controls.Main.Sub.{1}, quateto.{0}", "ShukeiInput", page)));
            }
        }

        /// <summary>
        /// Attitude evaluations: grades entered for each item and unit are saved and read back.
        /// </summary>
        [Fact]
        public void AttitudeEvaluation_IsSavedAndReadBack()
        {
            // Two evaluation items for class 101, subject 3; SelectClass then reloads so that the
            // cache's KanitaiHyokaData holds them.
            klass.Db.Execute("ShukeiData2023", "INSERT INTO KANITAI_HYOKA_DAT (KANITAI_HYOKA_CD, CLASS_CD, KYOKA_CD, KANITAI_HYOKA_NAME, ORDERNO, IS_USE, IS_DEL) VALUES (1, 101, 3, '発言', 1, 1, 0)");
            klass.Db.Execute("ShukeiData2023", "INSERT INTO KANITAI_HYOKA_DAT (KANITAI_HYOKA_CD, CLASS_CD, KYOKA_CD, KANITAI_HYOKA_NAME, ORDERNO, IS_USE, IS_DEL) VALUES (2, 101, 3, '提出物', 2, 1, 0)");
            klass.SelectClass();
            var logic = new InputKanitaiLogic(BLCLSID.InputKanitaiLogic);
            // The settei wrapper comes from the shared factory and is used through its interface.
            var settei = (ISetteiKanitaiHyokaLogic)BLLogicLoader.GetBLFactory().CreateObject(BLCLSID.SetteiKanitaiHyokaLogic);
            CurrentSettingValues setting = ShukeiClass.Setting(null);
            List<KanitaiHyokaData> hyoka = settei.GetKanitaiHyokaDataByKyoka(cache.AppRecodeData.KanitaiHyokaData, setting, false);

            // Columns are named KANITAI_HYOKA_ plus item code plus unit code, with one row per
            // pupil.
            DataTable table = logic.CreateTokutenForGridData(logic.GetJidoTokutenKanitaiData(cache.AppRecodeData.TokutenKanitaiData, klass.Jido, setting), hyoka, klass.Jido, klass.Tangen, setting);
            Assert.Equal(3, table.Rows.Count);
            // GetDisplayHyokaMark gives the screen's marks for grades 1 and 3; the typed "B" reads
            // back as grade 2.
            ShukeiClass.Row(table, 1)["KANITAI_HYOKA_1_T1"] = logic.GetDisplayHyokaMark(1);
            ShukeiClass.Row(table, 2)["KANITAI_HYOKA_1_T1"] = logic.GetDisplayHyokaMark(3);
            ShukeiClass.Row(table, 2)["KANITAI_HYOKA_2_T1"] = "B";
            // A mark that is not an evaluation is stored as none (0), not as a grade.
            ShukeiClass.Row(table, 3)["KANITAI_HYOKA_1_T1"] = "abc";
            Assert.True(ShukeiClass.Save(dc => logic.SetTokutenData(dc, table, setting, klass.Tangen, hyoka)));

            cache.AppRecodeData.TokutenKanitaiData = ShukeiClass.Read(dc => logic.GetCaheDataByClassOfTokutenKanitai(dc, ClassCd));
            List<JidoTokutenData> read = logic.GetJidoTokutenKanitaiData(cache.AppRecodeData.TokutenKanitaiData, klass.Jido, setting);
            // The grades read back are 1, 3 and 2, and 上田's "abc" is 0.
            Assert.Equal(1, read.Single(r => r.JidoData.JIDO_CD == 1 && r.TANGEN_CD == "T1" && r.KANITAI_HYOKA_CD == 1).HYOKA);
            Assert.Equal(3, read.Single(r => r.JidoData.JIDO_CD == 2 && r.TANGEN_CD == "T1" && r.KANITAI_HYOKA_CD == 1).HYOKA);
            Assert.Equal(2, read.Single(r => r.JidoData.JIDO_CD == 2 && r.TANGEN_CD == "T1" && r.KANITAI_HYOKA_CD == 2).HYOKA);
            Assert.Equal(0, read.Single(r => r.JidoData.JIDO_CD == 3 && r.TANGEN_CD == "T1" && r.KANITAI_HYOKA_CD == 1).HYOKA);
            DataTable shown = logic.CreateTokutenForGridData(read, hyoka, klass.Jido, klass.Tangen, setting);
            // 井上's grade 3 shows in the rebuilt grid as "3".
            Assert.Equal("3", ShukeiClass.Row(shown, 2)["KANITAI_HYOKA_1_T1"]);
        }
    }
}
