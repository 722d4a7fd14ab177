/*
 * Runs the summary output jobs end to end on a small fixture of three pupils. The constructor
 * writes unit scores, one absence and per-question marks, reloads the class into the shared cache
 * and sets the display options that each test starts from. Each test calls the output logic in the
 * order a screen does: fetch scores and the viewpoint or unit structure, set the grid scale, build
 * the grid DataTable, then derive averages or counts from that table. The tables are checked by
 * column name, then fed to a section report through Printed or laid into grids and read back
 * through Exported. Tests that change the database call SelectClass again before building, because
 * the logic is given the cache's records.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Linq;
using Infragistics.Win.UltraWinGrid;
using Infragistics.Win.UltraWinGrid.ExcelExport;
using NPOI.SS.UserModel;
using quateto.ShukeiInput.Logics;
using quateto.ShukeiOutput.Logics;
using quateto.ShukeiOutput.Reports;
using GrapeCity.ActiveReports.SectionReportModel;
using quateto.Tests.Helpers;
using Xunit;
using zaltaZo.Data;
using zaltaZo.Data.Constants;
using zaltaZo.Data.Entities;
using zaltaZo.Data.Enums;
using zaltaZo.Data.Models;

namespace quateto.Tests.ShukeiOutput
{
    /// <summary>
    /// The summary screens' jobs, each through the screen's wrappers (quateto.ShukeiOutput.Logics)
    /// in the order the screen calls them (InitializeLoadData, PreLoadData, SetupGrid, LoadGridData),
    /// on scores the test enters for the class of ShukeiClass: T1 青木 15+25, 井上 12+30, 上田 absent;
    /// T2 青木 10+7, 井上 5+5; and right/wrong marks for T1's five questions.
    /// </summary>
    public class ShukeiOutputJobTests : IDisposable
    {
        /// <summary>
        /// xUnit builds a new instance for each test, so every test gets its own fixture, and
        /// Dispose releases it afterwards.
        /// </summary>
        private readonly ShukeiClass klass = new ShukeiClass();
        /// <summary>
        /// The tests read AppRecodeData and LeftNaviInfo from here, so the data is only current
        /// after a SelectClass call.
        /// </summary>
        private readonly AppCache cache = AppCache.GetInstance();
        /// <summary>
        /// Tests change this object (GakkiCd and display flags), and the changes last only for the
        /// test's own instance.
        /// </summary>
        private readonly CurrentSettingValues setting = ShukeiClass.Setting("T1");

        public ShukeiOutputJobTests()
        {
            // Pupil 1 is 青木 and pupil 2 is 井上. The two points go to viewpoints 1 and 2, as the
            // viewpoint totals 15 + 10 and 25 + 7 asserted below show.
            klass.Score("T1", 1, 15, 25);
            klass.Score("T1", 2, 12, 30);
            // This row holds IS_SYUKKETU 1 and no points for pupil 3. The tests see it as the
            // absence mark in unit columns and as DBNull totals.
            klass.Db.Execute("ShukeiData2023", "INSERT INTO TOKUTEN_DAT (TANGEN_CD, TANGEN_JYUNKYO_CD, CLASS_CD, JIDO_CD, GAKUNEN_CD, KYOKA_CD, IS_SYUKKETU) VALUES ('T1', 'JT1', 101, 3, 3, 3, 1)");
            klass.Score("T2", 1, 10, 7);
            klass.Score("T2", 2, 5, 5);
            // The five values are the marks for questions 1 to 5, where 10 is full, 5 partial and
            // 0 wrong. That gives totals of 35, 20 and 10, and full-mark counts per question of 2,
            // 1, 2, 0 and 1.
            klass.Answers(1, 10, 0, 10, 5, 10);
            klass.Answers(2, 10, 10, 0, 0, 0);
            klass.Answers(3, 0, 0, 10, 0, 0);
            // This runs after every write so that the cache holds the scores, the absence and the
            // marks.
            klass.SelectClass();
            // Every test's tables and exports are built with these options. The Excel test turns
            // on more of them later.
            setting.DispTangenType = TANGEN_TYPE.TEST;
            setting.DispModeType = DISP_MODE.TOKUTEN;
            setting.DispKyoka = DISP_KYOKA.ALL;
            setting.DispKanitai = BOOL_YES_NO.NO;
            setting.DispKantenGokei = BOOL_YES_NO.YES;
            setting.DispClassAvg = BOOL_YES_NO.YES;
            setting.DispShukeiHantei = BOOL_YES_NO.YES;
        }

        public void Dispose()
        {
            klass.Dispose();
        }

        /// <summary>Runs a report and gives the text of one detail field as each detail line is formatted.</summary>
        private static List<string> Printed(GrapeCity.ActiveReports.SectionReport report, string field)
        {
            // Single() throws unless the report has exactly one Detail section.
            Detail detail = report.Sections.OfType<Detail>().Single();
            var printed = new List<string>();
            // The handler is attached before Run and fires once per data row, so the list follows
            // the table's row order. An absent pupil's DBNull total reads as "".
            detail.Format += (sender, e) => printed.Add(((TextBox)detail.Controls[field]).Text);
            report.Run();
            // This also checks that the run produced at least one page.
            Assert.NotEmpty(report.Document.Pages);
            return printed;
        }

        /// <summary>
        /// The property is evaluated on every access, so after a second SelectClass it returns the
        /// newly saved criteria.
        /// </summary>
        private List<HyokakijyunData> Kijyun => klass.BaseLogic.GetHyokaKijyunDataOfCache(cache.AppRecodeData.HyokakijyunData);

        [Fact]
        public void ViewpointSummary_TotalsEachViewpointOverTheTermsUnitsAndPrintsThem()
        {
            var logic = new OutputKantenLogic(BLCLSID.OutputKantenLogic);
            List<TangenData> tangen = klass.Tangen;
            List<JidoTokutenData> tokuten = logic.GetJidoTokutenOfOmomiData(cache.AppRecodeData.TokutenData, tangen, klass.Jido, setting);
            List<JidoTokutenData> totatudo = logic.GetJidoTotatudoDataWithNenkan(cache.AppRecodeData.TokutenData, tangen, klass.Jido, setting);
            List<JidoTokutenData> kanitai = logic.GetJidoKanitaiData(cache.AppRecodeData.TokutenKanitaiData, tangen, klass.Jido, setting);
            List<KantenHasTangenEachOfKantenData> kanten = logic.GetKantenHasTangenEachOfKantenData(tangen, cache.AppRecodeData.KantenData, setting);
            // The screen's order: scale first, then the table built from the four lists above.
            logic.SetScaleOfGrid(setting);
            // Columns are suffixed _1 for term 1, with _01 or _02 for the viewpoint, as the
            // asserts below read them.
            DataTable table = logic.CreateTokutenForGridDataWithNenkan(kanten, kanitai, tokuten, totatudo, klass.Jido, Kijyun, setting);

            // 青木: viewpoint 1 is 15 + 10 of 30 (83 %), viewpoint 2 25 + 7 of 40 (80 %), 57 of 70 overall.
            Assert.Equal("25", ShukeiClass.Row(table, 1)["KANTEN_GOKEI_1_01"]);
            // 25 / 30 is 83.3, shown as "83".
            Assert.Equal("83", ShukeiClass.Row(table, 1)["KANTEN_TOTATU_1_01"]);
            Assert.Equal("B", ShukeiClass.Row(table, 1)["KANTEN_HANTEI_1_01"]);
            Assert.Equal("32", ShukeiClass.Row(table, 1)["KANTEN_GOKEI_1_02"]);
            Assert.Equal("57", ShukeiClass.Row(table, 1)["SOGO_GOKEI_1"]);
            // 57 / 70 is 81.4, shown as "81". With no saved criteria, 80, 81 and 83 % are all
            // judged B.
            Assert.Equal("81", ShukeiClass.Row(table, 1)["SOGO_TOTATU_1"]);
            // 井上: 17 of 30 on viewpoint 1 is below 60 %.
            Assert.Equal("C", ShukeiClass.Row(table, 2)["KANTEN_HANTEI_1_01"]);
            // The absent pupil's unit cell holds the absence mark, while the totals stay DBNull.
            Assert.Equal(Constants.KESSEKI_KIGO, ShukeiClass.Row(table, 3)["TOKUTEN_1_01_T1"]);
            Assert.Equal(DBNull.Value, ShukeiClass.Row(table, 3)["SOGO_GOKEI_1"]);

            // The class averages leave the absent pupil out: (25 + 17) / 2, (57 + 52) / 2.
            DataTable heikin = logic.CreateHeikinForGridData(table, setting);
            Assert.Equal("21", heikin.Rows[0]["RAW_KANTEN_GOKEI_1_01"]);
            // (57 + 52) / 2 is 54.5 and shows as "55", so the average is rounded and not
            // truncated.
            Assert.Equal("55", heikin.Rows[0]["SOGO_GOKEI_1"]);
            DataTable count = logic.GetCountBySogoHantei(table, Kijyun, setting);
            // Both pupils who were present are at B overall (81 % and 52 / 70 = 74 %). The absent
            // pupil falls in no bucket, so the counts sum to 2.
            Assert.Equal(new object[] { "0", "2", "0" }, new[] { count.Rows[0]["COUNT_KIJYUN_A"], count.Rows[0]["COUNT_KIJYUN_B"], count.Rows[0]["COUNT_KIJYUN_C"] });

            // Printed as the screen's print preview builds it: one line per pupil, with the class averages.
            var report = new RptOutputKanten { TitleName = "観点別得集計表", dtHeikinTokuten = heikin };
            // The header comes from the viewpoint list and each term's allotted total, which is 70
            // for term 1.
            report.MakeHeaderDetailObject(kanten, logic.GetHaitenGokeiEachOfGakki(tangen, setting), setting);
            report.DataSource = table;
            // 井上's viewpoint 1 total is 12 + 5 = 17. The absent pupil prints empty.
            Assert.Equal(new[] { "25", "17", "" }, Printed(report, "KANTEN_GOKEI_1_01"));
        }

        [Fact]
        public void ViewpointSummary_WholeYearJudgesEachTermByThatTermsCriteria()
        {
            // Term 1's criteria as the criteria settings screen saves them: viewpoint 1 stricter, the overall milder; none for the year.
            const string criterion = "INSERT INTO HYOKA_KIJYUN_DAT (CLASS_CD, GAKKI_CD, KYOKA_CD, KANTEN_CD, HYOKA_KIJYUN_A, HYOKA_KIJYUN_B) VALUES (101, 1, 3, {0}, {1}, {2})";
            // Viewpoint 1 gets A at 95 and B at 85.
            klass.Db.Execute("ShukeiData2023", string.Format(criterion, 1, 95, 85));
            // The 99 row holds the overall criteria: A at 80 and B at 60.
            klass.Db.Execute("ShukeiData2023", string.Format(criterion, 99, 80, 60));
            // Reloading is needed so that Kijyun returns the two inserted rows.
            klass.SelectClass();
            // Term code 9 selects the whole year, which is the same code the year columns (_9)
            // carry in the results list.
            setting.GakkiCd = 9;
            var logic = new OutputKantenLogic(BLCLSID.OutputKantenLogic);
            List<TangenData> tangen = klass.Tangen;
            List<JidoTokutenData> tokuten = logic.GetJidoTokutenOfOmomiData(cache.AppRecodeData.TokutenData, tangen, klass.Jido, setting);
            List<JidoTokutenData> totatudo = logic.GetJidoTotatudoDataWithNenkan(cache.AppRecodeData.TokutenData, tangen, klass.Jido, setting);
            List<JidoTokutenData> kanitai = logic.GetJidoKanitaiData(cache.AppRecodeData.TokutenKanitaiData, tangen, klass.Jido, setting);
            List<KantenHasTangenEachOfKantenData> kanten = logic.GetKantenHasTangenEachOfKantenData(tangen, cache.AppRecodeData.KantenData, setting);
            logic.SetScaleOfGrid(setting);
            DataTable table = logic.CreateTokutenForGridDataWithNenkan(kanten, kanitai, tokuten, totatudo, klass.Jido, Kijyun, setting);

            // 青木 in term 1: 83 % on viewpoint 1 is below its B of 85; 81 % overall reaches its A of 80.
            Assert.Equal("C", ShukeiClass.Row(table, 1)["KANTEN_HANTEI_1_01"]);
            Assert.Equal("A", ShukeiClass.Row(table, 1)["SOGO_HANTEI_1"]);
        }

        [Fact]
        public void UnitSummary_TotalsAndJudgesEachUnit()
        {
            var logic = new OutputTangenLogic(BLCLSID.OutputTangenLogic);
            List<TangenData> tangen = klass.Tangen;
            List<JidoTokutenData> tokuten = logic.GetJidoTokutenOfOmomiData(cache.AppRecodeData.TokutenData, tangen, klass.Jido, setting);
            List<JidoTokutenData> kanitai = logic.GetJidoKanitaiData(cache.AppRecodeData.TokutenKanitaiData, tangen, klass.Jido, setting);
            List<TangenHasKantenData> units = logic.GetTangenHasKantenEachOfTangenData(tangen, cache.AppRecodeData.KantenData, setting);
            logic.SetScaleOfGrid(setting);
            DataTable table = logic.CreateTokutenForGridData(units, kanitai, tokuten, klass.Jido, Kijyun, setting);

            // 15 + 25 of T1's 20 + 30 allotted points is 80 %, which is judged B.
            Assert.Equal("40", ShukeiClass.Row(table, 1)["TANGEN_GOKEI_T1"]);
            Assert.Equal("B", ShukeiClass.Row(table, 1)["TANGEN_HANTEI_T1"]);
            Assert.Equal("17", ShukeiClass.Row(table, 1)["TANGEN_GOKEI_T2"]);
            // 井上's 10 of 20 on T2 is below 60 %.
            Assert.Equal("C", ShukeiClass.Row(table, 2)["TANGEN_HANTEI_T2"]);
            // 42 on T1 plus 10 on T2.
            Assert.Equal("52", ShukeiClass.Row(table, 2)["SOGO_GOKEI"]);
            Assert.Equal(Constants.KESSEKI_KIGO, ShukeiClass.Row(table, 3)["TOKUTEN_01_T1"]);
            DataTable heikin = logic.CreateHeikinForGridData(table, setting);
            // (40 + 42) / 2 is exactly 41.
            Assert.Equal("41", heikin.Rows[0]["RAW_TANGEN_GOKEI_T1"]);
            // (17 + 10) / 2 is 13.5, rounded up to 14.
            Assert.Equal("14", heikin.Rows[0]["RAW_TANGEN_GOKEI_T2"]);

            // Printed as the screen's preview builds it.
            var report = new RptOutputTangen { TitleName = "単元別得点集計表", dtHeikinTokuten = heikin };
            report.MakeHeaderDetailObject(units, setting, cache);
            report.DataSource = table;
            // 井上's T1 is 12 + 30 = 42.
            Assert.Equal(new[] { "40", "42", "" }, Printed(report, "TANGEN_GOKEI_T1"));
        }

        [Fact]
        public void UnitSummary_AViewpointAllottedNoPointsGetsAnEmptyColumn()
        {
            // T2 is set up with no points on viewpoint 2, as the unit settings screen saves a viewpoint left at 0.
            klass.Db.Execute("ShukeiData2023", "UPDATE TANGEN_DAT SET HAITEN_2 = 0, HAITEN_GOKEI = 10 WHERE TANGEN_CD = 'T2'");
            // Reloading is needed because the unit structure is read from the cache.
            klass.SelectClass();
            var logic = new OutputTangenLogic(BLCLSID.OutputTangenLogic);
            List<TangenHasKantenData> units = logic.GetTangenHasKantenEachOfTangenData(klass.Tangen, cache.AppRecodeData.KantenData, setting);

            KantenData viewpoint2 = units.Single(u => u.TANGEN_CD == "T2").KantenData.Single(k => k.KANTEN_CD == 2);
            // An allotment of 0 is expected to come back as null, while its weighted allotment is
            // 0. An untouched viewpoint keeps its value (20 for T1's viewpoint 1).
            Assert.Null(viewpoint2.KANTEN_HAITEN);
            Assert.Equal(0, viewpoint2.KANTEN_OMOMI_HAITEN);
            Assert.Equal(20, units.Single(u => u.TANGEN_CD == "T1").KantenData.Single(k => k.KANTEN_CD == 1).KANTEN_OMOMI_HAITEN);
        }

        [Fact]
        public void ResultsList_ShowsEachSubjectsAttainmentPerTerm()
        {
            var logic = new OutputSeisekiItiranLogic(BLCLSID.OutputSeisekiItiranLogic);
            List<TangenData> tangen = klass.Tangen;
            // This list gets attainment percentages rather than weighted points, so the cells
            // below are percentages.
            List<JidoTokutenData> tokuten = logic.GetJidoTotatudoDataWithNenkan(cache.AppRecodeData.TokutenData, tangen, klass.Jido, setting);
            List<JidoTokutenData> kanitai = logic.GetJidoKanitaiData(cache.AppRecodeData.TokutenKanitaiData, tangen, klass.Jido, setting);
            // One entry per subject with its viewpoints. The class's own subject must be among
            // them.
            List<TangenOrKantenEachOfOther> kyoka = logic.GetKantenEachOfKyoka(cache.AppRecodeData.KyokaData, cache.AppRecodeData.KantenData, setting);
            Assert.Contains(kyoka, k => k.KYOKA_CD == ShukeiClass.Kyoka);
            // The whole year, as the screen opens (every term of the left navi's list).
            DataTable table = logic.CreateTokutenForGridData(kyoka, cache.LeftNaviInfo.GakkiList, tokuten, kanitai, klass.Jido, Kijyun, setting);

            // The columns read TOKUTEN_<subject>_<viewpoint>_<term>, with GOKEI standing for the
            // subject total. Here 25/30 = 83 and 32/40 = 80.
            Assert.Equal("83", ShukeiClass.Row(table, 1)["TOKUTEN_3_1_1"]);
            Assert.Equal("80", ShukeiClass.Row(table, 1)["TOKUTEN_3_2_1"]);
            Assert.Equal("81", ShukeiClass.Row(table, 1)["TOKUTEN_3_GOKEI_1"]);
            // Only term 1 holds scores, so the year value equals term 1's 81.
            Assert.Equal("81", ShukeiClass.Row(table, 1)["TOKUTEN_3_GOKEI_9"]);
            // 井上's 52 / 70 is 74.3, shown as "74".
            Assert.Equal("74", ShukeiClass.Row(table, 2)["TOKUTEN_3_GOKEI_1"]);
            // Terms without scores and the absent pupil stay empty.
            Assert.Equal(DBNull.Value, ShukeiClass.Row(table, 1)["TOKUTEN_3_GOKEI_2"]);
            Assert.Equal(DBNull.Value, ShukeiClass.Row(table, 3)["TOKUTEN_3_GOKEI_1"]);
            // A subject without scores (science) has no year value of its own.
            Assert.Equal(DBNull.Value, ShukeiClass.Row(table, 1)["TOKUTEN_4_GOKEI_9"]);

            var report = new RptOutputSeiseki();
            report.MakeHeaderDetailObject(kyoka, setting, cache);
            report.DataSource = table;
            Assert.Equal(new[] { "81", "74", "" }, Printed(report, "TOKUTEN_3_GOKEI_1"));
        }

        [Fact]
        public void SPTable_OrdersPupilsByScoreAndQuestionsByCorrectAnswers()
        {
            var logic = new OutputHannoSPLogic(BLCLSID.OutputHannoSPLogic);
            // The S-P table takes per-question marks, which are read from TokutenSyosetumonData
            // through the mark input logic.
            var marubatu = new InputMarubatuJidoLogic(BLCLSID.InputMarubatuJidoLogic);
            List<TangenSetumonData> setumon = klass.Setumon("T1");
            List<JidoTokutenData> tokuten = marubatu.GetJidoTokutenData(cache.AppRecodeData.TokutenSyosetumonData, klass.Jido, setting);
            // The order matters: students need problems, and the caution index needs both. The
            // last argument switches S-P mode on.
            List<OutputHannoSPData> problems = logic.GetProblemScoreData(setumon, tokuten, setting, true);
            List<OutputHannoSPData> students = logic.GetStudentScoreData(klass.Jido, tokuten, problems, setting, true);
            List<OutputHannoSPData> caution = logic.GetTyuuiKeisuData(klass.Jido, tokuten, students, problems, setting, true);
            Assert.NotNull(logic.GetHeikinStudentScoreData(students, caution));

            DataTable pupils = logic.CreateJidoForGridData(students, caution);
            // Rows are sorted by total, 35, 20 and 10. That happens to be pupil order here, but 上田
            // still appears because marks exist even though the unit score is an absence.
            Assert.Equal(new[] { "青木", "井上", "上田" }, pupils.Rows.Cast<DataRow>().Select(r => r["JIDO_NAME"]));
            // SEITOSU counts full marks, 3 of 5 questions, and SEITORITU is 3 / 5 = 60 %.
            Assert.Equal(new object[] { "35", "3", "60" }, new[] { pupils.Rows[0]["TOKUTEN"], pupils.Rows[0]["SEITOSU"], pupils.Rows[0]["SEITORITU"] }.Select(v => v.ToString()));
            // 井上 answers the hard question 2 but misses the easy question 3: a caution index of 0.50.
            Assert.Equal("0.50", pupils.Rows[1]["TYUUI"].ToString());

            DataTable marks = logic.CreateTokutenForGridData(students, problems, tokuten);
            string[] questionColumns = marks.Columns.Cast<DataColumn>().Select(c => c.ColumnName).Where(c => c.StartsWith("TOKUTEN_")).ToArray();
            // Questions are sorted by full-mark count: q1 2, q3 2, q2 1, q5 1, q4 0. In this data,
            // ties keep question order.
            Assert.Equal(new[] { "TOKUTEN_1", "TOKUTEN_3", "TOKUTEN_2", "TOKUTEN_5", "TOKUTEN_4" }, questionColumns);
            // 青木's partial 5 on question 4 shows as △.
            Assert.Equal(new object[] { "○", "○", "×", "○", "△" }, questionColumns.Select(c => marks.Rows[0][c]));

            var report = new RptOutputHannoSP();
            // The header needs the sorted problems, the students and the average row, all built
            // above.
            report.MakeHeaderDetailObject(problems, students, logic.GetHeikinStudentScoreData(students, caution), setting, cache, true);
            report.DataSource = marks;
            // The detail lines follow the score order 35, 20, 10.
            Assert.Equal(new[] { "35", "20", "10" }, Printed(report, "TOKUTEN"));
        }

        [Fact]
        public void GradeSummary_TakesEveryClassOfTheGrade()
        {
            // Class 102 belongs to the same grade (GAKUNEN_CD 3) with class id 2.
            klass.Db.Execute("ConfigData2023", "INSERT INTO CLASS_ASSIGN_DAT (CLASS_CD, CLASS_NAME, TEACHER_CD, GAKUNEN_CD, CLASS_ID, CLASS_TYPE_CD) VALUES (102, '2組', 2, 3, 2, 0)");
            klass.Db.AddPupil(4, 102, "江藤", 1);
            // The extra argument places these scores in class 102 rather than the default class.
            klass.Score("T1", 4, 20, 30, 102);
            var kantenLogic = new OutputKantenLogic(BLCLSID.OutputKantenLogic);
            var logic = new OutputGakunenLogic(BLCLSID.OutputGakunenLogic);
            var dc = new ShukeiDataContext();
            var cdc = new ConfigDataContext();
            DataTable table;
            // The finally block disconnects both contexts even when a call or assert inside fails.
            try
            {
                cdc.Connect(false);
                dc.Connect(false);
                // These overloads read through the open contexts rather than the cache. No
                // SelectClass follows the inserts for class 102.
                List<TangenData> tangen = kantenLogic.GetTangenDataByClass(dc, setting);
                List<JidoData> jido = logic.GetJidoDataByGakunen(cdc, setting);
                // The grade holds class 101's three pupils plus 江藤.
                Assert.Equal(4, jido.Count);
                List<JidoTokutenData> tokuten = kantenLogic.GetJidoTokutenOfOmomiData(dc, tangen, jido, setting);
                List<JidoTokutenData> totatudo = kantenLogic.GetJidoTotatudoDataWithNenkan(dc, tangen, jido, setting);
                List<JidoTokutenData> kanitai = kantenLogic.GetJidoKanitaiData(dc, tangen, jido, setting);
                // The structure comes from the grade logic, while scores and the table come from
                // the viewpoint logic, as the grade screen combines them.
                List<KantenHasTangenEachOfKantenData> kanten = logic.GetKantenHasTangenEachOfKantenData(tangen, cache.AppRecodeData.KantenData, setting);
                logic.SetScaleOfGrid(setting);
                table = kantenLogic.CreateTokutenForGridDataWithNenkan(kanten, kanitai, tokuten, totatudo, jido, Kijyun, setting);
            }
            finally
            {
                dc.DisConnect();
                cdc.DisConnect();
            }

            Assert.Equal(2, ShukeiClass.Row(table, 4)["CLASS_ID"]);
            // T1 allots 20 to viewpoint 1, so 江藤's 20 is 100 %.
            Assert.Equal("100", ShukeiClass.Row(table, 4)["KANTEN_TOTATU_1_01"]);
            Assert.Equal("A", ShukeiClass.Row(table, 4)["SOGO_HANTEI_1"]);
            Assert.Equal("57", ShukeiClass.Row(table, 1)["SOGO_GOKEI_1"]);
            // The grade's averages: (25 + 17 + 20) / 3 on viewpoint 1, (57 + 52 + 50) / 3 overall.
            DataTable heikin = kantenLogic.CreateHeikinForGridData(table, setting);
            // (25 + 17 + 20) / 3 is 20.67, rounded to 21.
            Assert.Equal("21", heikin.Rows[0]["RAW_KANTEN_GOKEI_1_01"]);
            // (57 + 52 + 50) / 3 is exactly 53.
            Assert.Equal("53", heikin.Rows[0]["SOGO_GOKEI_1"]);
        }

        /// <summary>A grid as SetupGrid builds it (row layout, the logic's columns) and LoadGridData binds it.</summary>
        private static UltraGrid Grid(Action<UltraGridBand> addColumns, DataTable data = null)
        {
            var grid = new UltraGrid();
            // Set before the columns are added, matching SetupGrid.
            grid.DisplayLayout.Bands[0].RowLayoutStyle = RowLayoutStyle.ColumnLayout;
            addColumns(grid.DisplayLayout.Bands[0]);
            // Only the upper grids are bound. The average grids get no data, so the averages reach
            // the sheet through the columns those calls add.
            if (data != null) grid.DataSource = new System.Windows.Forms.BindingSource(data, null);
            return grid;
        }

        /// <summary>Exports the grids at (row, column) into one workbook as ExcelOutPut does, saves it and reads the sheet's texts back.</summary>
        private string[][] Exported(params (UltraGrid grid, int row, int column)[] exports)
        {
            var book = new Infragistics.Documents.Excel.Workbook();
            // Every grid goes into the same workbook at its own row and column, and all are read
            // back from the first sheet.
            foreach (var export in exports) new UltraGridExcelExporter().Export(export.grid, book, export.row, export.column);
            // Each call overwrites the same file, so only the latest export is read.
            string file = Path.Combine(klass.Db.RootPath, "export.xls");
            book.Save(file);
            using (var stream = File.OpenRead(file))
            {
                // NPOI reads the saved file, so the asserts see what was actually written rather
                // than the in-memory workbook.
                ISheet sheet = WorkbookFactory.Create(stream).GetSheetAt(0);
                // LastRowNum is an index, hence the + 1. A missing row becomes an empty array so
                // that row indexes stay aligned. LastCellNum is one past the last cell, and
                // missing cells give null.
                return Enumerable.Range(0, sheet.LastRowNum + 1).Select(r => sheet.GetRow(r))
                    .Select(row => row == null ? new string[0] : Enumerable.Range(0, row.LastCellNum).Select(c => row.GetCell(c)?.ToString()).ToArray()).ToArray();
            }
        }

        /// <summary>
        /// Each screen's Excel output: its grids set up and bound as SetupGrid and LoadGridData do, then exported at the
        /// rows and columns of its ExcelOutPut (the screens host WPF and can't load here).
        /// </summary>
        [Fact]
        public void ExcelOutput_EachSummaryHasThePupilsNamesBesideTheirValues()
        {
            // Viewpoint summary: left 2 layout columns wide, header 3 lines from row 2, averages after the pupils.
            var kantenLogic = new OutputKantenLogic(BLCLSID.OutputKantenLogic);
            List<TangenData> tangen = klass.Tangen;
            List<JidoTokutenData> tokuten = kantenLogic.GetJidoTokutenOfOmomiData(cache.AppRecodeData.TokutenData, tangen, klass.Jido, setting);
            List<JidoTokutenData> totatudo = kantenLogic.GetJidoTotatudoDataWithNenkan(cache.AppRecodeData.TokutenData, tangen, klass.Jido, setting);
            List<JidoTokutenData> kanitai = kantenLogic.GetJidoKanitaiData(cache.AppRecodeData.TokutenKanitaiData, tangen, klass.Jido, setting);
            List<KantenHasTangenEachOfKantenData> kanten = kantenLogic.GetKantenHasTangenEachOfKantenData(tangen, cache.AppRecodeData.KantenData, setting);
            kantenLogic.SetScaleOfGrid(setting);
            DataTable table = kantenLogic.CreateTokutenForGridDataWithNenkan(kanten, kanitai, tokuten, totatudo, klass.Jido, Kijyun, setting);
            DataTable heikin = kantenLogic.CreateHeikinForGridData(table, setting);
            // The bottom grids start at row 2 + 3 + 3: the start row, three pupil rows and three
            // header lines. The pupils fill rows 5 to 7, and the averages go on row 8.
            string[][] sheet = Exported(
                (Grid(b => kantenLogic.AddDataColumnLeft(b, null, false, false, kanten, setting), kantenLogic.GetJidoDataLeftGrid(table, setting)), 2, 0),
                (Grid(b => kantenLogic.AddDataColumnRight(b, null, false, false, kanten, kantenLogic.GetHaitenGokeiEachOfGakki(tangen, setting), setting), table), 2, 2),
                (Grid(b => kantenLogic.AddDataColumnLeftB(b, null, false, false, heikin)), 2 + 3 + 3, 0),
                (Grid(b => kantenLogic.AddDataColumnRightB(b, null, false, false, kanten, heikin, setting)), 2 + 3 + 3, 2));
            // Row 4 is the last header line, ending with term 1's allotted total of 70.
            Assert.Equal(new[] { "番号", "名前／単元配点", "70" }, sheet[4].Take(3));
            // The row reads: overall total, attainment, judgement, then T1's 15, T2's 10 and the
            // viewpoint 1 total 25.
            Assert.Equal(new[] { "1", "青木", "57", "81", "B", "15", "10", "25" }, sheet[5].Take(8));
            Assert.Equal(new[] { "上田", Constants.KESSEKI_KIGO }, new[] { sheet[7][1], sheet[7][5] });
            // The overall average 55 sits at column 2 and the viewpoint 1 average 21 at column 7.
            Assert.Equal(new[] { "学級平均", "55", "21" }, new[] { sheet[8][1], sheet[8][2], sheet[8][7] });

            // Unit summary: left 5 layout columns wide, header 3 lines.
            var tangenLogic = new OutputTangenLogic(BLCLSID.OutputTangenLogic);
            List<TangenHasKantenData> units = tangenLogic.GetTangenHasKantenEachOfTangenData(tangen, cache.AppRecodeData.KantenData, setting);
            tangenLogic.SetScaleOfGrid(setting);
            table = tangenLogic.CreateTokutenForGridData(units, kanitai, tangenLogic.GetJidoTokutenOfOmomiData(cache.AppRecodeData.TokutenData, tangen, klass.Jido, setting), klass.Jido, Kijyun, setting);
            heikin = tangenLogic.CreateHeikinForGridData(table, setting);
            // The right grid starts at column 5, after number, name, overall total, attainment and
            // judgement.
            sheet = Exported(
                (Grid(b => tangenLogic.AddDataColumnLeft(b, null, false, false, units, setting), tangenLogic.GetJidoDataLeftGrid(table)), 2, 0),
                (Grid(b => tangenLogic.AddDataColumnRight(b, null, false, false, units, setting), table), 2, 5),
                (Grid(b => tangenLogic.AddDataColumnLeftB(b, null, false, false, heikin)), 2 + 3 + 3, 0),
                (Grid(b => tangenLogic.AddDataColumnRightB(b, null, false, false, units, heikin, setting)), 2 + 3 + 3, 5));
            Assert.Equal(new[] { "1", "青木", "57", "81", "B", "15", "25" }, sheet[5].Take(7));
            // T1's total and judgement fall at columns 8 and 9. 井上's T2 judgement at column 14 is
            // C (10 of 20).
            Assert.Equal(new[] { "40", "B", "井上", "C" }, new[] { sheet[5][8], sheet[5][9], sheet[6][1], sheet[6][14] });
            Assert.Equal(new[] { "学級平均", "55", "41" }, new[] { sheet[8][1], sheet[8][2], sheet[8][8] });

            // Results list (whole year): header 2 lines, one line per term in each pupil's record.
            var seisekiLogic = new OutputSeisekiItiranLogic(BLCLSID.OutputSeisekiItiranLogic);
            // Turning on every term and the year gives each pupil four lines, for terms 1, 2, 3
            // and the year.
            setting.DispGakki_One = setting.DispGakki_Two = setting.DispGakki_Three = setting.DispGakki_Nenkan = BOOL_YES_NO.YES;
            setting.DispItiranGoukei = BOOL_YES_NO.YES;
            List<TangenOrKantenEachOfOther> kyoka = seisekiLogic.GetKantenEachOfKyoka(cache.AppRecodeData.KyokaData, cache.AppRecodeData.KantenData, setting);
            seisekiLogic.SetScaleOfGrid(setting);
            table = seisekiLogic.CreateTokutenForGridData(kyoka, cache.LeftNaviInfo.GakkiList, seisekiLogic.GetJidoTotatudoDataWithNenkan(cache.AppRecodeData.TokutenData, tangen, klass.Jido, setting),
                seisekiLogic.GetJidoKanitaiData(cache.AppRecodeData.TokutenKanitaiData, tangen, klass.Jido, setting), klass.Jido, Kijyun, setting);
            sheet = Exported(
                (Grid(b => seisekiLogic.AddDataColumnLeft(b, null, false, false, setting), seisekiLogic.GetJidoData(klass.Jido, setting)), 2, 0),
                (Grid(b => seisekiLogic.AddDataColumnRight(b, null, false, false, kyoka, setting), table), 2, 3));
            // The subject and viewpoint captions take header rows 2 and 3.
            Assert.Equal(new[] { "算数", "知識・技能" }, new[] { sheet[2][5], sheet[3][5] });
            // 青木's record starts at row 4, where column 2 names the line's term.
            Assert.Equal(new[] { "青木", "1", "83", "81" }, new[] { sheet[4][1], sheet[4][2], sheet[4][5], sheet[4][8] });
            Assert.Equal(new[] { "1", "2", "3", "年" }, Enumerable.Range(4, 4).Select(r => sheet[r][2]));
            // 青木's year line is row 7, so 井上 starts at row 8 with 74.
            Assert.Equal(new[] { "81", "井上", "74" }, new[] { sheet[7][8], sheet[8][1], sheet[8][8] });

            // Response analysis, as listed and as the S-P table (questions by correct answers, and the caution index):
            // header 4 lines; the right grids at column 6, or 7 beside the S-P mode's caution index.
            var hannoLogic = new OutputHannoSPLogic(BLCLSID.OutputHannoSPLogic);
            // The marks are read once and reused in both modes. Problems, students and caution are
            // rebuilt per mode because the ordering depends on it.
            List<JidoTokutenData> marks = new InputMarubatuJidoLogic(BLCLSID.InputMarubatuJidoLogic).GetJidoTokutenData(cache.AppRecodeData.TokutenSyosetumonData, klass.Jido, setting);
            foreach (bool isSP in new[] { false, true })
            {
                List<OutputHannoSPData> problems = hannoLogic.GetProblemScoreData(klass.Setumon("T1"), marks, setting, isSP);
                List<OutputHannoSPData> students = hannoLogic.GetStudentScoreData(klass.Jido, marks, problems, setting, isSP);
                List<OutputHannoSPData> caution = hannoLogic.GetTyuuiKeisuData(klass.Jido, marks, students, problems, setting, isSP);
                hannoLogic.SetScaleOfGrid(setting);
                // In S-P mode the caution index takes column 6, so the questions start at 7.
                int right = isSP ? 7 : 6;
                // The bottom grids start at row 2 + 3 + 4: the start row, three pupils and four
                // header lines.
                sheet = Exported(
                    (Grid(b => hannoLogic.AddDataColumnLeft(b, null, false, false, isSP), hannoLogic.CreateJidoForGridData(students, caution)), 2, 0),
                    (Grid(b => hannoLogic.AddDataColumnRight(b, null, false, false, problems), hannoLogic.CreateTokutenForGridData(students, problems, marks)), 2, right),
                    (Grid(b => hannoLogic.AddDataColumnLeftB(b, null, false, false, hannoLogic.GetHeikinStudentScoreData(students, caution), isSP)), 2 + 3 + 4, 0),
                    (Grid(b => hannoLogic.AddDataColumnRightB(b, null, false, false, problems)), 2 + 3 + 4, right));
                // The first pupil sits on row 6 in both modes, because the top score also comes
                // first in pupil order.
                Assert.Equal(new[] { "1", "青木", "35", "3", "60", "2" }, sheet[6].Take(6));
                // Question 1 heads the right grid in both orders. The average score 22 is 65 / 3 =
                // 21.67 rounded.
                Assert.Equal(new[] { "1", "○", "22", "2" }, new[] { sheet[2][right], sheet[6][right], sheet[9][2], sheet[10][right] });
            }
            // In S-P mode the caution index and its average stay at column 6, beside the questions.
            Assert.Equal(new[] { "注意係数", "0.50", "0.16" }, new[] { sheet[2][6], sheet[7][6], sheet[9][6] });

            // Grade summary for the whole year: left 3 wide (class, number, name), header 4 lines, the viewpoint summary's right grids.
            var gakunenLogic = new OutputGakunenLogic(BLCLSID.OutputGakunenLogic);
            // From here on the settings select the whole year.
            setting.GakkiCd = 9;
            kanten = gakunenLogic.GetKantenHasTangenEachOfKantenData(tangen, cache.AppRecodeData.KantenData, setting);
            // Both logics are scaled because the left grids come from the grade logic and the
            // right grids from the viewpoint logic.
            kantenLogic.SetScaleOfGrid(setting);
            gakunenLogic.SetScaleOfGrid(setting);
            // The grade's pupils are read through a config context. In this test the grade holds
            // only class 101's three pupils.
            List<JidoData> grade = TestDb.Read(new ConfigDataContext(), dc => gakunenLogic.GetJidoDataByGakunen(dc, setting));
            table = kantenLogic.CreateTokutenForGridDataWithNenkan(kanten, kanitai, tokuten, totatudo, grade, Kijyun, setting);
            heikin = kantenLogic.CreateHeikinForGridData(table, setting);
            sheet = Exported(
                (Grid(b => gakunenLogic.AddDataColumnLeft(b, null, false, false, kanten, setting), kantenLogic.GetJidoDataLeftGrid(table, setting)), 2, 0),
                (Grid(b => kantenLogic.AddDataColumnRight(b, null, false, false, kanten, kantenLogic.GetHaitenGokeiEachOfGakki(tangen, setting), setting), table), 2, 3),
                (Grid(b => gakunenLogic.AddDataColumnLeftB(b, null, false, false, heikin)), 2 + 3 + 4, 0),
                (Grid(b => kantenLogic.AddDataColumnRightB(b, null, false, false, kanten, heikin, setting)), 2 + 3 + 4, 3));
            // The header takes rows 2 to 5, and its last line adds the class column before number
            // and name.
            Assert.Equal(new[] { "組", "番号", "名前／単元配点", "70" }, sheet[5].Take(4));
            Assert.Equal(new[] { "1", "1", "青木", "57", "81", "B" }, sheet[6].Take(6));
            // The average row is labelled as the grade's. Its 55 and 21 equal the class values
            // because the grade here is the one class.
            Assert.Equal(new[] { "上田", "学年平均", "55", "21" }, new[] { sheet[8][2], sheet[9][2], sheet[9][3], sheet[9][15] });
        }
    }
}
