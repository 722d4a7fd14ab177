/*
 * Checks the shared calculation rules directly: terms and the current term, weighted scores and
 * attainment, evaluation thresholds and input keys, the data lock and the subject lock. Protected
 * BaseLogic helpers are reached through the nested Calc subclass; interface-based logics come from
 * BLLogicLoader's factory through Create. Two tests build a database with ShukeiClass or TestDb.
 * The subject-lock test writes lock rows into the AppCache config, and the term test swaps the
 * cached subject list, then puts back an empty source and the saved list respectively.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Xml.Linq;
using jalleNo.Common.Logics;
using quateto.Common.Logics;
using quateto.Tests.Helpers;
using Xunit;
using zaltaZo.Common.Logics;
using zaltaZo.Common.Misc;
using zaltaZo.Data;
using zaltaZo.Data.Constants;
using zaltaZo.Data.Entities;
using zaltaZo.Data.Enums;
using zaltaZo.Data.Models;
using zaltaZo.Settei.Logics;
using zaltaZo.TsuchihyoInput.Logics;

namespace quateto.Tests.Logic
{
    /// <summary>
    /// The rules the jobs rest on, in BaseLogic and the shared calculations: terms, weighted scores
    /// and attainment, evaluation thresholds and the data lock.
    /// </summary>
    public class RuleTests
    {
        /// <summary>Reaches BaseLogic's protected calculations as its subclasses do.</summary>
        private class Calc : jalleNo.Common.Logics.BaseLogic
        {
            /// <summary>
            /// Each wrapper only forwards to the protected method of the same meaning, so the tests
            /// see the base results unchanged.
            /// </summary>
            public int Omomi(int haiten, int omomi) { return GetValueOfOmomi(haiten, omomi); }
            public int Totatudo(int haiten, int tokuten) { return GetTotatudo(haiten, tokuten); }
            public int? Totatudo(int? haiten, int? value, bool zeroOrNull) { return GetTotatudo(haiten, value, zeroOrNull); }
            public int Range(double average) { return GetHyokaOfRange(average); }
            public int? Hantei(int? totatudo, Hyokakijyun kijyun) { return GetHanteiNumeric(totatudo, kijyun); }
            public string HanteiABC(int totatudo, Hyokakijyun kijyun) { return GetHanteiABC(totatudo, kijyun); }
            public int CommonGakkiCd(string xmlGakkiCd, int gakkiseiCd)
            {
                // Builds a settings element with the given term code and fixed subject, id and
                // value attributes; only the term code and term system vary per call.
                var element = new XElement("setting", new XAttribute("gakkicd", xmlGakkiCd), new XAttribute("kyokacd", "1"), new XAttribute("id", "1"), new XAttribute("value", "知識・技能"));
                return ConvertToCommonGakkiCd(element, new CurrentSettingValues { GakkiseiCd = gakkiseiCd, GakunenCd = 3 });
            }
        }

        private static T Create<T>(BLCLSID id) where T : class
        {
            // The factory returns an object for the class id, and the cast to the requested
            // interface throws if the types do not match.
            return (T)BLLogicLoader.GetBLFactory().CreateObject(id);
        }

        private static CurrentSettingValues Setting()
        {
            // Grade 3, class 3010 and a three-stage grade scale, with the cached AppRecodeData
            // attached.
            return new CurrentSettingValues { AppRecodeData = AppCache.GetInstance().AppRecodeData, GakkiseiCd = 3, GakunenCd = 3, ClassCd = 3010, HyoteiStageCd = 3 };
        }

        [Fact]
        public void TermsOfEachSystemAndTheCurrentTerm()
        {
            var calc = new Calc();
            // The three-term system gives codes 1-3; the two-term list called with true gives 4, 5
            // and 9, where 9 is the code the settings XML's 0 converts to below.
            Assert.Equal(new[] { 1, 2, 3 }, calc.GetGakkiDataByGakkisei(GAKKISEI_TYPE.GAKKI_TYPE_3, false).Select(q => q.GAKKI_CD));
            Assert.Equal(new[] { 4, 5, 9 }, calc.GetGakkiDataByGakkisei(GAKKISEI_TYPE.GAKKI_TYPE_2, true).Select(q => q.GAKKI_CD));

            // Seven setting rows: terms 1 to 3, then the two halves (and two more rows).
            DateTime today = DateTime.Today;
            Func<int, int, int, GAKKI_SETTING_DAT> row = (cd, start, end) => new GAKKI_SETTING_DAT { GAKKI_CD = cd, START_DATE = today.AddDays(start), END_DATE = today.AddDays(end) };
            // Today lies in term 2 (-29..40 days) and in half 5 (-9..150 days).
            var inSecondTerm = new List<GAKKI_SETTING_DAT> { row(1, -120, -30), row(2, -29, 40), row(3, 41, 120), row(4, -200, -10), row(5, -9, 150), row(6, 0, 0), row(7, 0, 0) };
            // The result is a position, not a term code: term 2 is index 1 among terms 1-3, and
            // half 5 is index 1 among halves 4-5.
            Assert.Equal(1, calc.GetNowGakki(inSecondTerm, 3));
            Assert.Equal(1, calc.GetNowGakki(inSecondTerm, 2));
            var beforeEverything = new List<GAKKI_SETTING_DAT> { row(1, 10, 60), row(2, 61, 120), row(3, 121, 200), row(4, 10, 100), row(5, 101, 200), row(6, 0, 0), row(7, 0, 0) };
            // With every range in the future, the result is 0.
            Assert.Equal(0, calc.GetNowGakki(beforeEverything, 3));
            // Rows missing: no current term can be told, the first is taken.
            Assert.Equal(0, calc.GetNowGakki(inSecondTerm.Take(5).ToList(), 3));

            // Term codes of the settings XML: the two-term system's 1 and 2 are 4 and 5, 0 is the year.
            // An out-of-range code is logged with the subject's name, as at login the cache holds the subjects.
            var kyokaBefore = AppCache.GetInstance().AppRecodeData.KyokaData;
            // The real subject list is put into the cache for the logging call, and the saved list
            // goes back in finally because AppCache is shared by all tests.
            AppCache.GetInstance().AppRecodeData.KyokaData = calc.GetKyokaData();
            try
            {
                // In the two-term system XML codes 1 and 2 become 4 and 5, in the three-term
                // system 2 stays 2, 0 becomes 9, and 3 under two terms has no match and gives -1.
                Assert.Equal(4, calc.CommonGakkiCd("1", 2));
                Assert.Equal(5, calc.CommonGakkiCd("2", 2));
                Assert.Equal(2, calc.CommonGakkiCd("2", 3));
                Assert.Equal(9, calc.CommonGakkiCd("0", 3));
                Assert.Equal(-1, calc.CommonGakkiCd("3", 2));
            }
            finally
            {
                AppCache.GetInstance().AppRecodeData.KyokaData = kyokaBefore;
            }
        }

        [Fact]
        public void WeightedScoresRoundHalfUpAndAttainmentTruncates()
        {
            var calc = new Calc();
            // The weighted value is points × weight / 100, rounded half up: 25×30/100 = 7.5 gives
            // 8, and 50×30/100 = 15.
            Assert.Equal(8, calc.Omomi(25, 30));
            Assert.Equal(15, calc.Omomi(50, 30));
            // Attainment is the score as a percentage, truncated: 47/60 = 78.3% gives 78; zero
            // points gives 0 rather than a division by zero.
            Assert.Equal(78, calc.Totatudo(60, 47));
            Assert.Equal(0, calc.Totatudo(0, 5));
            // In the nullable form null points give null, a null score gives 0 when the flag is
            // true, and 5 of 10 gives 50.
            Assert.Null(calc.Totatudo(null, 5, false));
            Assert.Equal(0, calc.Totatudo(60, null, true));
            Assert.Equal(50, calc.Totatudo(10, 5, false));
        }

        [Fact]
        public void WeightedScoresOfATotalTypedWithoutViewpointScoresAreTheSameFromTheCacheAndTheDatabase()
        {
            using (var klass = new ShukeiClass())
            {
                // Pupil 1 is scored 15 and 25 on T1's two viewpoints, a total of 40.
                klass.Score("T1", 1, 15, 25);
                // The total-score input keeps a total typed without the viewpoint cells.
                klass.Db.Execute("ShukeiData2023", "INSERT INTO TOKUTEN_DAT (TANGEN_CD, TANGEN_JYUNKYO_CD, CLASS_CD, JIDO_CD, GAKUNEN_CD, KYOKA_CD, TOKUTEN_GOKEI, IS_SYUKKETU) VALUES ('T1', 'JT1', 101, 2, 3, 3, 35, 0)");
                var logic = new quateto.ShukeiOutput.Logics.OutputKantenLogic(BLCLSID.OutputKantenLogic);
                var setting = ShukeiClass.Setting("T1");
                List<TangenData> tangen = klass.Tangen;
                List<JidoData> jido = klass.Jido;
                List<JidoTokutenData> fromDb = ShukeiClass.Read(dc => logic.GetJidoTokutenOfOmomiData(dc, tangen, jido, setting));
                // The same calculation runs once against the context and once against a list read
                // from it; both must give pupil 1's 40 and pupil 2's typed 35.
                List<JidoTokutenData> fromList = ShukeiClass.Read(dc => logic.GetJidoTokutenOfOmomiData(dc.TOKUTEN_DAT.FindLlst<TOKUTEN_DAT>(), tangen, jido, setting));
                Assert.Equal(new int?[] { 40, 35 }, fromList.OrderBy(q => q.JidoData.JIDO_CD).Select(q => q.TOKUTEN_GOKEI));
                Assert.Equal(new int?[] { 40, 35 }, fromDb.OrderBy(q => q.JidoData.JIDO_CD).Select(q => q.TOKUTEN_GOKEI));
            }
        }

        [Fact]
        public void PupilsOfAGradeKeepTheirClassCodeBesideTheClassNumber()
        {
            using (var db = new TestDb())
            {
                // Two grade-3 classes, with codes 301 and 302 and class numbers 1 and 2.
                db.Execute("ConfigData2023", "INSERT INTO CLASS_ASSIGN_DAT (CLASS_CD, CLASS_NAME, TEACHER_CD, GAKUNEN_CD, CLASS_ID, CLASS_TYPE_CD) VALUES (301, '1組', 1, 3, 1, 0)");
                db.Execute("ConfigData2023", "INSERT INTO CLASS_ASSIGN_DAT (CLASS_CD, CLASS_NAME, TEACHER_CD, GAKUNEN_CD, CLASS_ID, CLASS_TYPE_CD) VALUES (302, '2組', 2, 3, 2, 0)");
                db.AddPupil(1, 302, "江藤", 1);
                db.AddPupil(2, 301, "青木", 1);
                db.AddPupil(3, 301, "井上", 2);
                var logic = new quateto.Common.Logics.BaseLogic(BLCLSID.BaseLogic);
                List<JidoData> jido = TestDb.Read(new ConfigDataContext(), dc => logic.GetJidoDataByGakunen(dc, new CurrentSettingValues { GakunenCd = 3 }));
                // Pupils sort by class number, then seat: 青木 and 井上 of class 1 before 江藤 of class
                // 2, even though 江藤 was added first.
                Assert.Equal(new[] { 2, 3, 1 }, jido.Select(q => q.JIDO_CD));
                Assert.Equal(new[] { 1, 1, 2 }, jido.Select(q => q.CLASS_ID));
                // Each pupil keeps its own class code next to the class number.
                Assert.Equal(new[] { 301, 301, 302 }, jido.Select(q => q.CLASS_CD));
            }
        }

        [Fact]
        public void EvaluationThresholds()
        {
            var calc = new Calc();
            // Averages of 2.5 and above give 3, from 1.5 up to 2.5 give 2, and 1.49 gives 1, so
            // both bounds are inclusive.
            Assert.Equal(3, calc.Range(2.5));
            Assert.Equal(2, calc.Range(1.5));
            Assert.Equal(1, calc.Range(1.49));

            var kijyun = new Hyokakijyun { ValueKijyunA = 80, ValueKijyunB = 50, DispKijyunA = "A", DispKijyunB = "B", DispKijyunC = "C" };
            // An attainment of 80 reaches A (3), 50-79 gives B (2), below 50 gives C (1), and null
            // stays null; 50 as text gives "B".
            Assert.Equal(3, calc.Hantei(80, kijyun));
            Assert.Equal(2, calc.Hantei(79, kijyun));
            Assert.Equal(1, calc.Hantei(49, kijyun));
            Assert.Null(calc.Hantei(null, kijyun));
            Assert.Equal("B", calc.HanteiABC(50, kijyun));
            // Marks map 3 to "A" and 1 to "C"; -1 shows the invalid sign and null shows an empty
            // string.
            Assert.Equal("A", calc.GetDisplayHyokaMark(3));
            Assert.Equal("C", calc.GetDisplayHyokaMark(1));
            Assert.Equal(Constants.REPORT_INVALID_SIGN, calc.GetDisplayHyokaMark(-1));
            Assert.Equal(string.Empty, calc.GetDisplayHyokaMark(null));

            // The automatic grade: the first threshold reached from the top gives the grade.
            var auto = Create<ISetteiAutoHyoteiLogic>(BLCLSID.SetteiAutoHyoteiLogic);
            var setting = Setting();
            // A three-stage subject 1 with A = 7 and B = 4.
            var kijyunList = new List<HyoteikijyunData> { new HyoteikijyunData { KYOKA_CD = 1, KIJYUN_A = 7, KIJYUN_B = 4 } };
            // 7 reaches A for "3", 6 reaches only B for "2", and 3 is below both for "1"; subject
            // 2 has no row and gives null.
            Assert.Equal("3", auto.GetValueHyoteiByAutoCalc(kijyunList, 1, 7, setting));
            Assert.Equal("2", auto.GetValueHyoteiByAutoCalc(kijyunList, 1, 6, setting));
            Assert.Equal("1", auto.GetValueHyoteiByAutoCalc(kijyunList, 1, 3, setting));
            Assert.Null(auto.GetValueHyoteiByAutoCalc(kijyunList, 2, 9, setting));
            // With five stages C = 3 and D = 2 are added, so 3 reaches the third threshold and
            // gives "3", while 1 is below D and gives "1".
            setting.HyoteiStageCd = 5;
            kijyunList[0].KIJYUN_C = 3;
            kijyunList[0].KIJYUN_D = 2;
            Assert.Equal("3", auto.GetValueHyoteiByAutoCalc(kijyunList, 1, 3, setting));
            Assert.Equal("1", auto.GetValueHyoteiByAutoCalc(kijyunList, 1, 1, setting));

            // Keys typed into the grade cells: marks in evaluation columns, digits up to the stage in grade columns.
            var itiran = Create<IHyokaGakusyuItiranLogic>(BLCLSID.HyokaGakusyuItiranLogic);
            setting.HyoteiStageCd = 3;
            // In evaluation columns the lower-case 'a' is taken as "A" and digits are refused; in
            // grade columns '3' is accepted at stage 3 and '4' is beyond it.
            Assert.Equal("A", itiran.GetWordToValue('a', true, setting));
            Assert.Null(itiran.GetWordToValue('3', true, setting));
            Assert.Equal("3", itiran.GetWordToValue('3', false, setting));
            Assert.Null(itiran.GetWordToValue('4', false, setting));
            // Repeating steps to the next value: A to B, C to empty, and an empty grade cell to
            // "3", the top of a three-stage scale.
            Assert.Equal("B", itiran.GetRepeatWord("A", true, setting));
            Assert.Equal(string.Empty, itiran.GetRepeatWord("C", true, setting));
            Assert.Equal("3", itiran.GetRepeatWord(string.Empty, false, setting));
        }

        [Fact]
        public void DataLockMakesTheLockedPagesCellsReadOnly()
        {
            var calc = new Calc();
            var setting = Setting();
            // The comma list is read per term: term 1 maps to the first 0, term 2 to the second
            // element 1, and term 9 reads as locked here, matching the final 1.
            setting.DataLock = "0,1,0,0,0,1";
            Assert.False(calc.IsDataLockOfGakki(setting, 1));
            Assert.True(calc.IsDataLockOfGakki(setting, 2));
            Assert.True(calc.IsDataLockOfGakki(setting, 9));
            // A term code with no place in the list is not locked.
            Assert.False(calc.IsDataLockOfGakki(setting, 99));
            Assert.True(calc.IsDataLockInGakkiAll(setting.DataLock));

            var kodoTypes = new List<UserCustomKomokuData> { new UserCustomKomokuData { CUSTOM_TYPE_CD = 1, CUSTOM_TYPE_NAME = "基本的な生活習慣", IS_USE = 1, ORDERNO = 1 } };
            // The list page and the yearly-record list lock their evaluation cells; unlocked they stay editable.
            var itiran = Create<IHyokaKodoItiranLogic>(BLCLSID.HyokaKodoItiranLogic);
            itiran.SetScaleOfGrid(setting);
            // The lock flag is set before AddDataColumnRight, so the columns built in each call
            // reflect it.
            itiran.SetBoolIsDataLock(true);
            AssertLocked(itiran.AddDataColumnRight(kodoTypes), true);
            itiran.SetBoolIsDataLock(false);
            AssertLocked(itiran.AddDataColumnRight(kodoTypes), false);

            var youroku = Create<IHyokaKodoYourokuItiranLogic>(BLCLSID.HyokaKodoYourokuItiranLogic);
            youroku.SetScaleOfGrid(setting);
            youroku.SetBoolIsDataLock(true);
            List<GakkiData> gakki;
            // The yearly-record list also returns its terms through gakki; only its columns are
            // checked.
            AssertLocked(youroku.AddDataColumnRight(kodoTypes, setting, out gakki), true);
        }

        private static void AssertLocked(List<AddGridColumnSetting> columns, bool locked)
        {
            // Only columns whose names start with HYOKA_ count, and there must be at least one.
            var cells = columns.Where(q => q.ColumnName.StartsWith("HYOKA_")).ToList();
            Assert.NotEmpty(cells);
            Assert.All(cells, q => Assert.Equal(locked, q.IsReadOnly));
            // Locked cells use DATALOCK_COLOR and unlocked ones stay white, matching IsReadOnly.
            Assert.All(cells, q => Assert.Equal(locked ? Constants.DATALOCK_COLOR : Color.White, q.BackColor));
        }

        [Fact]
        public void SubjectLockCarriesForwardFromTheLatestLockedTerm()
        {
            // Class 3010 has term-1 rows for subjects 1 (locked) and 2 (unlocked); class 3020 has
            // only a term-2 row.
            AppCache.GetInstance().AppConfigInfo.SetKyokaLockSource(new List<KYOKA_LOCK_DAT>
            {
                new KYOKA_LOCK_DAT { TEACHER_CD = 1, CLASS_CD = 3010, GAKKI_CD = 1, KYOKA_CD = 1, LOCK = true },
                new KYOKA_LOCK_DAT { TEACHER_CD = 1, CLASS_CD = 3010, GAKKI_CD = 1, KYOKA_CD = 2, LOCK = false },
                new KYOKA_LOCK_DAT { TEACHER_CD = 1, CLASS_CD = 3020, GAKKI_CD = 2, KYOKA_CD = 1, LOCK = false },
            });
            var logic = Create<IHyokaGakusyuItiranLogic>(BLCLSID.HyokaGakusyuItiranLogic);
            // Asking for term 2 returns the two term-1 rows of class 3010, which are the latest at
            // or before that term.
            List<KYOKA_LOCK_DAT> term2 = logic.SelectKyokaLockRecord(3010, 2);
            Assert.Equal(2, term2.Count);
            // Subject 1 is locked by the carried row and subject 2 is not.
            Assert.True(logic.GetValidateKyokaLock(1, 2, 3010, term2));
            Assert.False(logic.GetValidateKyokaLock(2, 2, 3010, term2));
            // Nothing stored up to term 1 for another class: the screen then starts from unlocked rows.
            Assert.Empty(logic.SelectKyokaLockRecord(3020, 1));
            // The initial rows are all unlocked and carry the requested class code.
            List<KYOKA_LOCK_DAT> init = logic.SetInitLockData(3, 3020, 1);
            Assert.NotEmpty(init);
            Assert.All(init, q => Assert.False(q.LOCK));
            Assert.All(init, q => Assert.Equal(3020, q.CLASS_CD));
            // An empty source is put back so that other tests do not see these lock rows.
            AppCache.GetInstance().AppConfigInfo.SetKyokaLockSource(new List<KYOKA_LOCK_DAT>());
        }
    }
}
