/*
 * Tests the analysis screens' logic against one small class whose scores the constructor records.
 * Each test builds its options with Setting, calls the screen logic with the cached score lists,
 * and compares the resulting rates, totals, grades or texts with values worked out by hand from
 * those scores. The two report tests run the section reports on hand-built data sources. They
 * record a text box's text from a report event, keyed by the JIDO_CD field, to see what each
 * pupil's sheet shows.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using C1.Win.C1Chart;
using GrapeCity.ActiveReports.SectionReportModel;
using quateto.Bunseki.Logics;
using quateto.Bunseki.Reports;
using quateto.Tests.Helpers;
using Xunit;
using zaltaZo.Data.Entities;
using zaltaZo.Data.Enums;
using zaltaZo.Data.Models;

namespace quateto.Tests.Bunseki
{
    /// <summary>
    /// The analysis screens' jobs (401 diagnosis sheets, 402 diagnosis output, 403 attitude and
    /// results), each through the screen's wrapper (quateto.Bunseki.Logics) as the screen calls it:
    /// wrapper → factory → jalleNo class → data context → SQL CE stand-in, on the math class the
    /// left navi loaded, with the scores of its three pupils in units T1 (20 + 30) and T2 (10 + 10).
    /// </summary>
    public class BunsekiJobTests : IDisposable
    {
        /// <summary>
        /// xUnit creates a new instance for each test, so these fields, and the scores the
        /// constructor records, are set up anew per test. Dispose then releases the chart and c.
        /// </summary>
        private readonly ShukeiClass c = new ShukeiClass();
        private readonly C1Chart chart = new C1Chart();
        private readonly BunsekiSindanKantenLogic kanten = new BunsekiSindanKantenLogic(BLCLSID.BunsekiSindanKantenLogic);
        private readonly BunsekiSindanTangenLogic tangen = new BunsekiSindanTangenLogic(BLCLSID.BunsekiSindanTangenLogic);

        /// <summary>
        /// With unit maxima of 20 and 30 in T1 and 10 and 10 in T2, pupil 1 has 16 + 5 = 21 of 30
        /// knowledge points and 24 + 5 = 29 of 40 thinking points. Pupil 3 has only T1's 20 of 20
        /// and 30 of 30.
        /// </summary>
        public BunsekiJobTests()
        {
            // viewpoint 1 / viewpoint 2 of T1 and T2; pupil 3 missed T2.
            c.Score("T1", 1, 16, 24);
            c.Score("T1", 2, 10, 15);
            c.Score("T1", 3, 20, 30);
            c.Score("T2", 1, 5, 5);
            c.Score("T2", 2, 10, 10);
            // SelectClass comes after every Score call. AttitudeAndResult calls it again after its
            // own insert, before it reads the cache.
            c.SelectClass();
        }

        public void Dispose()
        {
            chart.Dispose();
            c.Dispose();
        }

        /// <summary>
        /// Every test shares these display options (class average and judgement shown, score mode,
        /// test units), so only the pupil code varies. The output tests pass 0 and get rows for
        /// every pupil.
        /// </summary>
        private static CurrentSettingValues Setting(int jidoCd)
        {
            CurrentSettingValues setting = ShukeiClass.Setting(null);
            setting.JidoCd = jidoCd;
            setting.DispClassAvg = BOOL_YES_NO.YES;
            setting.DispHantei = BOOL_YES_NO.YES;
            setting.DispModeType = DISP_MODE.TOKUTEN;
            setting.DispTangenType = TANGEN_TYPE.TEST;
            return setting;
        }

        /// <summary>The viewpoint diagnosis of one pupil in math, as BunsekiSindanSogo/Kanten load it.</summary>
        private BunsekiSindanKantenGridData LoadKanten(CurrentSettingValues setting)
        {
            // The scores, the subjects chosen by the settings, the pupil's rates and the class
            // rates are computed first, then read together into the grid rows inside
            // ShukeiClass.Read.
            List<TOKUTEN_DAT> scores = c.Cache.AppRecodeData.TokutenData;
            List<KyokaData> kyoka = kanten.GetKyokaDataBySelect(c.Cache.AppRecodeData.KyokaData, setting);
            List<JidoTokutenData> jido = kanten.GetJidoTotatudoData(scores, c.Tangen, c.Jido, setting);
            List<JidoTokutenData> klass = kanten.GetTotatudoOfClass(scores, c.Tangen, c.Jido, setting);
            List<BunsekiSindanKantenGridData> rows = ShukeiClass.Read(dc => kanten.GetSindanKantenDataByJido(dc, kyoka, c.Cache.AppRecodeData.KantenData,
                jido, klass, c.Jido, new List<HyokakijyunData>(), setting, chart));
            // Single throws unless exactly one row belongs to ShukeiClass.Kyoka, so the math row
            // is neither missing nor repeated.
            return rows.Single(r => r.KYOKA_CD == ShukeiClass.Kyoka);
        }

        [Fact]
        public void SindanSogo_EditedDiagnosisText_IsSavedReadBackAndReset()
        {
            CurrentSettingValues setting = Setting(1);
            BunsekiSindanKantenGridData row = LoadKanten(setting);
            // Pupil 1: 21 of 30 knowledge points (70), 29 of 40 thinking points (72.5, cut to 72).
            Assert.Equal(new[] { "知識・技能", "思考・判断・表現" }, new[] { row.KANTEN_NAME_1, row.KANTEN_NAME_2 });
            Assert.Equal(new[] { "70", "72" }, new[] { row.TOTATU_1, row.TOTATU_2 });
            Assert.Equal(new[] { "B", "B" }, new[] { row.HYOKA_1, row.HYOKA_2 });

            row.SINDAN_1 = "計算の仕方を説明できました。";
            var rows = new List<BunsekiSindanKantenGridData> { row };
            // The list holds only the edited row; Save must return true before the text is read
            // back.
            Assert.True(ShukeiClass.Save(dc => kanten.SetKantenSindanbunData(dc, rows, c.Cache.AppRecodeData.KantenData, setting)));

            Assert.Equal("計算の仕方を説明できました。", LoadKanten(setting).SINDAN_1);
            // Only SINDAN_1 was edited, so the second viewpoint's text stays empty.
            Assert.Equal(string.Empty, LoadKanten(setting).SINDAN_2);
            // The text is the pupil's own: pupil 2 has none.
            Assert.Equal(string.Empty, LoadKanten(Setting(2)).SINDAN_1);

            // 初期化 (reset) removes the edited texts of the class and term.
            Assert.True(ShukeiClass.Save(dc => kanten.InitKantenShindanbunData(dc, setting)));
            // After the reset, pupil 1's text is empty again, the same as a pupil whose text was
            // never edited.
            Assert.Equal(string.Empty, LoadKanten(setting).SINDAN_1);
        }

        [Fact]
        public void SindanSogo_SheetOfAPupilWithNoViewpointRow_ShowsNoneOfTheLastPupilsViewpoints()
        {
            // Only pupil 1 has a viewpoint row; pupil 2's sheet prints after it.
            var report = new RptBunsekiSindanSougou();
            report.MakeHeaderDetailObject(Setting(1));
            report.sindanKantenData = new List<BunsekiSindanKantenGridData> { LoadKanten(Setting(1)) };
            report.DataSource = new List<BunsekiSindanTangenGridData> { new BunsekiSindanTangenGridData { JIDO_CD = 1 }, new BunsekiSindanTangenGridData { JIDO_CD = 2 } };
            // The section holding KANTEN_NAME_1 is looked up by its control, and its text box is
            // kept so the handler below can read its text per page.
            TextBox name = (TextBox)report.Sections.Single(s => s.Controls["KANTEN_NAME_1"] != null).Controls["KANTEN_NAME_1"];
            var shown = new Dictionary<int, string>();
            // Each page start stores the text under the current pupil, so a later page of the same
            // pupil overwrites the earlier entry.
            report.PageStart += (sender, e) => shown[(int)report.Fields["JIDO_CD"].Value] = name.Text;
            report.Run();

            Assert.Equal("知識・技能", shown[1]);
            // Passing shown[2] as the message prints any text carried over from pupil 1.
            Assert.True(string.IsNullOrEmpty(shown[2]), shown[2]);
        }

        [Fact]
        public void SindanKantenAndTangen_RatesOfThePupilPerViewpointAndUnit()
        {
            CurrentSettingValues setting = Setting(3);
            // Pupil 3 has full marks in T1 and missed T2.
            BunsekiSindanKantenGridData row = LoadKanten(setting);
            // T2 is missing for pupil 3 and counts in neither the points nor the maxima: 20 of 20
            // and 30 of 30 both give 100.
            Assert.Equal(new[] { "100", "100" }, new[] { row.TOTATU_1, row.TOTATU_2 });
            Assert.Equal("A", row.HYOKA_1);

            List<JidoTokutenData> scores = tangen._GetJidoTokutenOfOmomi(c.Cache.AppRecodeData.TokutenData, c.Tangen, c.Jido, setting);
            List<BunsekiSindanTangenGridData> units = tangen.GetTokutenEachOfTestTangenDataByJido(c.Tangen, c.Jido, scores, new List<HyokakijyunData>(), setting, chart);
            Assert.Equal(new[] { "かけ算", "わり算" }, units.Select(u => u.TANGEN_JYUNKYO_NAME));
            Assert.All(units, u => Assert.Equal(3, u.JIDO_CD));
            // T1 totals 20 + 30 = 50, and the missed T2 gives null. The maxima stay 20 + 30 = 50
            // and 10 + 10 = 20 either way.
            Assert.Equal(new int?[] { 50, null }, units.Select(u => u.TOKUTEN_GOKEI));
            Assert.Equal(new[] { 50, 20 }, units.Select(u => u.HAITEN_GOKEI));
        }

        [Fact]
        public void AttitudeAndResult_RatesPerUnitAgainstTheClassAverage()
        {
            // Pupil 1 gets attitude grade 3 for unit T1 in class 101, term 1, subject 3. Pupil 2
            // gets no row.
            c.Db.Execute("ShukeiData2023", "INSERT INTO TOKUTEN_KANITAI_DAT (TANGEN_CD, TANGEN_JYUNKYO_CD, CLASS_CD, JIDO_CD, GAKKI_CD, KYOKA_CD, KANITAI_HYOKA_CD, HYOKA) VALUES ('T1', 'JT1', 101, 1, 1, 3, 1, 3)");
            c.SelectClass();
            CurrentSettingValues setting = Setting(1);
            var logic = new BunsekiAttitudeAndResultLogic(BLCLSID.BunsekiAttitudeAndResultLogic);
            List<TangenData> units = c.Tangen.Where(t => t.GAKKI_CD == 1).ToList();
            // The total line goes at index 0, ahead of term 1's units.
            units.Insert(0, logic.CreateTotalTangen());

            Dictionary<int, List<BunsekiAttitudeAndResultOutputData>> output = logic.CreateOutput(units, c.Cache.AppRecodeData.TokutenData,
                c.Cache.AppRecodeData.TokutenKanitaiData, c.Jido, setting);

            Assert.Equal(new[] { 1, 2, 3 }, output.Keys.OrderBy(k => k));
            BunsekiAttitudeAndResultOutputData t1 = output[1].Single(o => o.LabelName == "かけ算");
            // Pupil 1's T1 scores: 16 of 20 gives 80, and 24 of 30 gives 80.
            Assert.Equal(80, t1.KnowledgeTotatudo);
            Assert.Equal(80, t1.ThinkingTotatudo);
            Assert.Equal(3, t1.AttitudeAverage);
            Assert.Null(output[2].Single(o => o.LabelName == "かけ算").AttitudeAverage);
            // Pupil 2's T1 knowledge score is 10 of 20, which gives 50. With no attitude row, the
            // average stays null.
            Assert.Equal(50, output[2].Single(o => o.LabelName == "かけ算").KnowledgeTotatudo);
            Assert.Equal(3, logic.ConvertGraphData(output[1]).Count);

            // The year (学期 9) shows one line a term, from every unit of the term.
            setting.GakkiCd = 9;
            List<BunsekiAttitudeAndResultOutputData> year = logic.CreateNenkanOutput(c.Tangen, c.Cache.AppRecodeData.TokutenData,
                c.Cache.AppRecodeData.TokutenKanitaiData, c.Jido, setting)[1];
            Assert.Equal(3, year.Count);
            // Term 1's line covers both units: 21 of 30 gives 70. A term with no scores gives
            // null.
            Assert.Equal(70, year[0].KnowledgeTotatudo);
            Assert.Null(year[1].KnowledgeTotatudo);
        }

        [Fact]
        public void SindanOutput_EveryPupilsUnitsOfTheChosenSubjects()
        {
            CurrentSettingValues setting = Setting(0);
            var logic = new BunsekiSindanOutputLogic(BLCLSID.BunsekiSindanOutputLogic);
            List<KyokaData> kyoka = logic.GetKyokaDataBySelect(c.Cache.AppRecodeData.KyokaData, setting);
            List<JidoTokutenData> scores = tangen._GetJidoTokutenOfOmomi(c.Cache.AppRecodeData.TokutenData, c.Tangen, c.Jido, setting);

            List<BunsekiSindanTangenGridData> rows = logic.GetTokutenEachOfTestTangenData(c.Tangen, c.Jido, kyoka, scores, new List<HyokakijyunData>(), setting, chart, false);

            // Two units for each of the three pupils, six rows in all, each in the math subject.
            Assert.Equal(new[] { 1, 1, 2, 2, 3, 3 }, rows.Select(r => r.JIDO_CD).OrderBy(j => j));
            Assert.All(rows, r => Assert.Equal(ShukeiClass.Kyoka, r.KYOKA_CD));
            Func<int, string, int?> total = (jido, name) => rows.Single(r => r.JIDO_CD == jido && r.TANGEN_JYUNKYO_NAME == name).TOKUTEN_GOKEI;
            // Pupil 1: 16 + 24 = 40 and 5 + 5 = 10. Pupil 3: 20 + 30 = 50 and null for the missed
            // T2.
            Assert.Equal(new int?[] { 40, 10, 50, null }, new[] { total(1, "かけ算"), total(1, "わり算"), total(3, "かけ算"), total(3, "わり算") });
        }

        [Fact]
        public void SindanOutput_SheetOfAPupilWithNoViewpointRow_ShowsNoneOfTheLastPupilsViewpoints()
        {
            // Only pupil 1 has a viewpoint row; pupil 2's sheet prints after it.
            var report = new RptBunsekiSindanOutput();
            report.MakeHeaderDetailObject(Setting(0));
            report.sindanKantenData = new List<BunsekiSindanKantenGridData> { LoadKanten(Setting(1)) };
            report.DataSource = new[] { 1, 2 }.Select(j => new BunsekiSindanTangenGridData { JIDO_CD = j, KYOKA_CD = ShukeiClass.Kyoka }).ToList();
            GroupHeader subject = report.Sections.OfType<GroupHeader>().Single(g => g.DataField == "KYOKA_CD");
            var shown = new Dictionary<int, string>();
            // The subject group header is read when it formats, once per subject of each pupil, so
            // the last format of each pupil is the one kept.
            subject.Format += (sender, e) => shown[(int)report.Fields["JIDO_CD"].Value] = ((TextBox)subject.Controls["KANTEN_NAME_1"]).Text;
            report.Run();

            Assert.Equal("知識・技能", shown[1]);
            // Unlike the SindanSogo report, an empty string is required here, not merely null or
            // empty.
            Assert.Equal(string.Empty, shown[2]);
        }
    }
}
