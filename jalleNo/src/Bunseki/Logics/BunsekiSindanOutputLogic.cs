/*
 * Builds per-student report rows for a score analysis layout, one row per student, subject and
 * unit, with an achievement value, a score total, a class average and a bar chart image for each.
 * The two public row builders handle two kinds of unit. One reads scores recorded per test unit
 * directly. The other first sums each student's scores into textbook units and then reads those
 * sums. Each has a ByJido wrapper that narrows the students to the one chosen in the settings. The
 * ABC thresholds are set per subject in a single object that is reused while that subject's units
 * are processed. GetKyokaDataBySelect separately narrows the subject list by display mode, grade
 * and a fixed set of four subjects.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Data;
using zaltaZo.Bunseki.Logics;
using jalleNo.Common.Logics;
using zaltaZo.Data.Entities;
using zaltaZo.Common.Logics;
using zaltaZo.Data.Enums;
using zaltaZo.Common.Utils;
using zaltaZo.Data.Constants;

namespace jalleNo.Bunseki.Logics
{
    /// <summary>
    /// 分析診断統計レイアウト
    /// </summary>
    public class BunsekiSindanOutputLogic : BaseLogic, IBunsekiSindanOutputLogic
    {
        /// <summary>
        /// 分析診断統計レイアウト(テスト単元)の得点が埋まっているデータを取得する
        /// </summary>
        /// <param name="tangenData"></param>
        /// <param name="jidoData"></param>
        /// <param name="kyokaData"></param>
        /// <param name="jidoTokutenData"></param>
        /// <param name="hyokaKijyunData"></param>
        /// <param name="setting"></param>
        /// <param name="chartinterface"></param>
        /// <returns></returns>
        public  List<BunsekiSindanTangenGridData> GetTokutenEachOfTestTangenDataByJido(
              List<TangenData> tangenData,
              List<JidoData> jidoData,
              List<KyokaData> kyokaData,
              List<JidoTokutenData> jidoTokutenData,
              List<HyokakijyunData> hyokaKijyunData,
              CurrentSettingValues setting,
              IChartImageLogic chartinterface)
        {
            // Keeps only students whose code equals setting.JidoCd. If none match, the result is
            // an empty list. If several match, each of them gets rows. Grid mode is always
            // requested from here.
            var jidoDataFiltered = jidoData.Where(q => q.JIDO_CD == setting.JidoCd).ToList();
            return GetTokutenEachOfTestTangenData(tangenData, jidoDataFiltered, kyokaData, jidoTokutenData, hyokaKijyunData, setting,chartinterface,true);

        }

        /// <summary>
        /// 分析診断統計レイアウト(テスト単元)の得点が埋まっているデータを取得する
        /// </summary>
        /// <param name="tangenData"></param>
        /// <param name="jidoData"></param>
        /// <param name="kyokaData"></param>
        /// <param name="jidoTokutenData"></param>
        /// <param name="hyokaKijyunData"></param>
        /// <param name="setting"></param>
        /// <returns></returns>
        public List<BunsekiSindanTangenGridData> GetTokutenEachOfTestTangenData(
             List<TangenData> tangenData,
             List<JidoData> jidoData,
             List<KyokaData> kyokaData,
             List<JidoTokutenData> jidoTokutenData,
             List<HyokakijyunData> hyokaKijyunData,
             CurrentSettingValues setting,
            IChartImageLogic chartinterface,
            bool isGrid)
        {

            var result = new List<BunsekiSindanTangenGridData>();

            try
            {
                
                    // One threshold object serves every subject. Its A/B values are overwritten at
                    // the top of each subject loop, before any unit of that subject is graded, so
                    // a grade always uses the current subject's thresholds. The display labels
                    // stay fixed.
                    var hantei = new Hyokakijyun();
                    hantei.DispKijyunA = "A";
                    hantei.DispKijyunB = "B";
                    hantei.DispKijyunC = "C";

                    foreach (var jido in jidoData.ToList())
                    {
                        foreach (var kyoka in kyokaData.ToList())
                        {
                            // Units are chosen for the setting's term and the current subject, and
                            // only where both TEST_OTHER_CD and IS_SYUKEI are YES. They are sorted
                            // by ORDERNO, which sets the row order within a subject.
                            var tangenDataFiltered = tangenData.Where(q => q.GAKKI_CD == setting.GakkiCd
                                && q.KYOKA_CD == kyoka.KYOKA_CD
                                && q.TEST_OTHER_CD == (int)BOOL_YES_NO.YES
                                && q.IS_SYUKEI == (int)BOOL_YES_NO.YES).OrderBy(o => o.ORDERNO).ToList();

                           // Only the criteria row with viewpoint code 99 for this term and
                           // subject is used. If several rows match, the first one wins.
                           var kijyunData = hyokaKijyunData.Where(q => q.GAKKI_CD == setting.GakkiCd && q.KYOKA_CD == kyoka.KYOKA_CD && q.KANTEN_CD == 99).FirstOrDefault();

                            if (kijyunData != null)
                            {
                                hantei.ValueKijyunA = kijyunData.HYOKA_KIJYUN_A;
                                hantei.ValueKijyunB = kijyunData.HYOKA_KIJYUN_B;
                            }
                            else
                            {
                                //ABC判定基準表が設定されていない場合、デフォルト値を設定
                                hantei.ValueKijyunA = 90;
                                // Without a criteria row, the fixed thresholds 90 and 60 are
                                // passed to GetHanteiABC.
                                hantei.ValueKijyunB = 60;
                            }

                            foreach (var tangen in tangenDataFiltered.ToList())
                            {
                                // Takes the first attendance-only score record for this student,
                                // unit and term. If the student has no such record, the row is
                                // still added, but TOTATU and TOKUTEN_GOKEI stay unset and the
                                // chart gets 0.
                                var jidoTokutenDataFiltered = jidoTokutenData.Where(q => q.TANGEN_CD == tangen.TANGEN_CD
                                    && q.JidoData.JIDO_CD == jido.JIDO_CD
                                    && q.GAKKI_CD == tangen.GAKKI_CD
                                    && q.SYUKKETU == (int)Syukketu.Attendance).FirstOrDefault();

                                //合計点の取得
                                      var totalPoint = jidoTokutenData.Where(q => q.TANGEN_CD == tangen.TANGEN_CD
                                                                      && q.GAKKI_CD == tangen.GAKKI_CD
                                                                      && q.SYUKKETU == (int)Syukketu.Attendance).ToList()
                                                                          .GroupBy(p=>p.TANGEN_CD)
                                      .Select(g => new { Id = g.Key, HaitenSum = g.Sum(p => p.HAITEN_GOKEI .HasValue ? p.HAITEN_GOKEI : 0),                                              TokutenSum = g.Sum(p => p.TOKUTEN_GOKEI.HasValue ? p.TOKUTEN_GOKEI : 0),    Count = g.Sum(p => p.TOKUTEN_GOKEI.HasValue ? 1 : 0) })
                                     .FirstOrDefault();


                                // Every record in the query below has the same TANGEN_CD, so the
                                // GroupBy yields at most one group. It holds all students'
                                // attendance records for this unit and term, and is null when
                                // there are none. Null HAITEN_GOKEI and TOKUTEN_GOKEI count as 0.
                                // For example, two records with 100/80 and 100/60 give HaitenSum
                                // 200 and TokutenSum 140.
                                var grid = new BunsekiSindanTangenGridData();
                                grid.GAKKI_CD = tangen.GAKKI_CD;
                                grid.KYOKA_CD = tangen.KYOKA_CD;
                                grid.JIDO_CD = jido.JIDO_CD;
                                grid.JIDO_NAME = jido.JIDO_NAME;
                                // A null SYUSSEKI_BANGO, ORDERNO, HAITEN_GOKEI or OMOMI makes
                                // .Value throw here. The catch block then wraps the error, so the
                                // method returns no partial list.
                                grid.SYUSSEKI_BANGO = jido.SYUSSEKI_BANGO.Value;
                                grid.TANGEN_CD = tangen.TANGEN_CD;
                                grid.TANGEN_JYUNKYO_NAME = tangen.TANGEN_NAME;
                                grid.TEST_TYPE_NAME = "テスト単元";
                                grid.ORDER_NO = tangen.ORDERNO.Value;
                                grid.TANGEN_JYUNKYO_CD = tangen.TANGEN_JYUNKYO_CD;
                                // The unit's maximum score is passed through GetValueOfOmomi with
                                // the unit's OMOMI. The textbook-unit path below stores the raw
                                // value instead.
                                grid.HAITEN_GOKEI = GetValueOfOmomi(tangen.HAITEN_GOKEI.Value, tangen.OMOMI.Value);//得点
                                
                                // Stays 0 when the student has no record, and that 0 is what the
                                // chart receives.
                                var totatudo = 0;
                                //得点埋めて
                                if (jidoTokutenDataFiltered != null)
                                {
                                    var partHaitenList = new List<int?>();
                                    foreach (var key in jidoTokutenDataFiltered.HaitenList.Keys.ToList())
                                    {
                                        partHaitenList.Add(jidoTokutenDataFiltered.TokutenList[key].HasValue ? jidoTokutenDataFiltered.HaitenList[key].Value : 0); 
                                    }

                                    // Both totals must be non-null on the student's record, or
                                    // .Value throws and the call fails as a whole.
                                    totatudo = GetTotatudo(jidoTokutenDataFiltered.HAITEN_GOKEI.Value, jidoTokutenDataFiltered.TOKUTEN_GOKEI.Value);
                                    var totatudoValue = totatudo.ToString(); 
                                    // In ALPHABET mode, the numeric achievement string is replaced
                                    // by the letter that GetHanteiABC derives from the current
                                    // subject's thresholds.
                                    if (setting.DispModeType == DISP_MODE.ALPHABET)
                                    {
                                        totatudoValue = GetHanteiABC(totatudo , hantei);
                                    }
                                    grid.TOTATU = totatudoValue;
                                    grid.TOKUTEN_GOKEI = GetTokutenValue(jidoTokutenDataFiltered.HAITEN_GOKEI.Value, jidoTokutenDataFiltered.TOKUTEN_GOKEI.Value, false);
                                }

                                // Computed from the all-student sums (HaitenSum, TokutenSum)
                                // rather than from this student's record. When the unit has no
                                // attendance records, it stays null.
                                int? classAvgTotatudo = null;
                                if (totalPoint != null)
                                {
                                    var totalHaitenSum = totalPoint.HaitenSum.Value;
                                    var totalTokutenSum = totalPoint.TokutenSum.Value;
                                    classAvgTotatudo = GetTotatudo(totalHaitenSum, totalTokutenSum);
                                }
                                // An empty string means no class data exists. "-" means the data
                                // exists but the setting hides the class average. Otherwise the
                                // number is written as text.
                                grid.TOTATU_CLASS_AVG = classAvgTotatudo.HasValue ? setting.DispClassAvg == BOOL_YES_NO.YES ? classAvgTotatudo.ToString() : "-" : string.Empty;

                                // The chart receives the class average and a flag saying whether
                                // to show it, matching the setting used for the text column.
                                var chartInputData = new BarChartImageData
                                {
                                    ORDER_NO = 1,
                                    TOUTATU = totatudo,
                                    TOUTATU_CLASS_AVG = classAvgTotatudo,
                                    IS_CLASS_AVG = setting.DispClassAvg == BOOL_YES_NO.YES,
                                };
                            
                                // One image is requested per row, so the number of chart calls
                                // equals the number of rows.
                                grid.GRAPH_IMAGE = chartinterface.GetBarChartImageWide(chartInputData, isGrid);

                                result.Add(grid);
                            }
                        }
                    }
                
            }
            catch (Exception e)
            {
                // Every failure, including a failure in chart generation, is logged and rethrown
                // as an ApplicationException that keeps the original as its inner exception.
                LoggerWrap.Error(e.Message, e.StackTrace);
                throw new ApplicationException("得点の取得処理に失敗しました。", e);
            }

            return result;
        }

        /// <summary>
        /// 分析診断統計レイアウト(教科書単元)の得点が埋まっているデータを取得する
        /// </summary>
        /// <param name="tangenData"></param>
        /// <param name="jidoData"></param>
        /// <param name="kyokaData"></param>
        /// <param name="jidoTokutenData"></param>
        /// <param name="hyokaKijyunData"></param>
        /// <param name="setting"></param>
        /// <returns></returns>
        public List<BunsekiSindanTangenGridData> GetTokutenEachOfJyunyoTangenDataByJido(
            List<TangenData> tangenData,
            List<JidoData> jidoData,
            List<KyokaData> kyokaData,
            List<JidoTokutenData> jidoTokutenData,
            List<HyokakijyunData> hyokaKijyunData,
             CurrentSettingValues setting,
            IChartImageLogic chartinterface)
        {
            // Narrows the students exactly as the test-unit wrapper does, and also always requests
            // grid mode.
            var jidoDataFiltered = jidoData.Where(q => q.JIDO_CD == setting.JidoCd).ToList();
            return GetTokutenEachOfJyunyoTangenData(tangenData, jidoDataFiltered, kyokaData, jidoTokutenData, hyokaKijyunData, setting, chartinterface,true);
        }

        /// <summary>
        /// 分析診断統計レイアウト(教科書単元)の得点が埋まっているデータを取得する
        /// </summary>
        /// <param name="tangenData"></param>
        /// <param name="jidoData"></param>
        /// <param name="kyokaData"></param>
        /// <param name="jidoTokutenData"></param>
        /// <param name="hyokaKijyunData"></param>
        /// <param name="setting"></param>
        /// <returns></returns>
        public List<BunsekiSindanTangenGridData> GetTokutenEachOfJyunyoTangenData(
            List<TangenData> tangenData,
            List<JidoData> jidoData,
            List<KyokaData> kyokaData,
            List<JidoTokutenData> jidoTokutenData,
            List<HyokakijyunData> hyokaKijyunData,
           CurrentSettingValues setting,
            IChartImageLogic chartinterface,
                        bool isGrid)
        {

            var result = new List<BunsekiSindanTangenGridData>();

            try
            {
                
                    var hantei = new Hyokakijyun();
                    hantei.DispKijyunA = "A";
                    hantei.DispKijyunB = "B";
                    hantei.DispKijyunC = "C";

                    // Holds one summed record per student, textbook unit, subject and term. The
                    // row loop searches these records instead of the raw scores.
                    var sumJidoTokutenData = new List<JidoTokutenData>();
                    //得点の合算
                    var sumEachJidoTokuten = jidoTokutenData.Where(q => q.SYUKKETU == (int)Syukketu.Attendance).ToList()
                                                             .GroupBy(tokuten => new
                                                             {
                                                                 tokuten.JidoData.JIDO_CD,
                                                                 tokuten.JidoData.JIDO_NAME,
                                                                 tokuten.TANGEN_JYUNKYO_CD,
                                                                 tokuten.JidoData.SYUSSEKI_BANGO,
                                                                 tokuten.KYOKA_CD,
                                                                 tokuten.GAKKI_CD
                                                             }).Select(gp => new
                                                             {
                                                                 JIDO_CD = gp.Key.JIDO_CD,
                                                                 JIDO_NAME = gp.Key.JIDO_NAME,
                                                                 TANGEN_JYUNKYO_CD = gp.Key.TANGEN_JYUNKYO_CD,
                                                                 SYUSSEKI_BANGO = gp.Key.SYUSSEKI_BANGO,
                                                                 KYOKA_CD = gp.Key.KYOKA_CD,
                                                                 GAKKI_CD = gp.Key.GAKKI_CD,
                                                                 SumHaitenList = new List<int?>{
                                                                    gp.Sum(p => p.TokutenList[1].HasValue ? p.HaitenList[1] : 0),
                                                                    gp.Sum(p => p.TokutenList[2].HasValue ? p.HaitenList[2] : 0),
                                                                    gp.Sum(p => p.TokutenList[3].HasValue ? p.HaitenList[3] : 0),
                                                                    gp.Sum(p => p.TokutenList[4].HasValue ? p.HaitenList[4] : 0),
                                                                    gp.Sum(p => p.TokutenList[5].HasValue ? p.HaitenList[5] : 0),
                                                                    gp.Sum(p => p.TokutenList[6].HasValue ? p.HaitenList[6] : 0),
                                                                    gp.Sum(p => p.TokutenList[7].HasValue ? p.HaitenList[7] : 0),
                                                                    gp.Sum(p => p.TokutenList[8].HasValue ? p.HaitenList[8] : 0),

                                                                 },
                                                                 HAITEN_GOKEI = gp.Sum(p => p.HAITEN_GOKEI),
                                                                 TOKUTEN_GOKEI = gp.Sum(p => p.TOKUTEN_GOKEI)
                                                             }).ToList();

                    //合算したデータをリストに追加
                    foreach (var list in sumEachJidoTokuten.ToList())
                    {
                        // This loop writes into data.JidoData and data.HaitenList right away, so
                        // it relies on a new JidoTokutenData already carrying both. Note that
                        // SYUSSEKI_BANGO.Value throws when the grouped number is null.
                        var data = new JidoTokutenData();
                        data.JidoData.SYUSSEKI_BANGO = list.SYUSSEKI_BANGO.Value;
                        data.TANGEN_JYUNKYO_CD = list.TANGEN_JYUNKYO_CD;
                        data.JidoData.JIDO_CD = list.JIDO_CD;
                        data.JidoData.JIDO_NAME = list.JIDO_NAME;
                        data.KYOKA_CD = list.KYOKA_CD;
                        data.GAKKI_CD = list.GAKKI_CD;

                        foreach (var key in data.HaitenList.Keys.ToList())
                        {
                            // The dictionary keys are 1-based, while the summed list has eight
                            // entries indexed from 0. So key 1 reads index 0 and key 8 reads index
                            // 7, and a key above 8 would throw. Each entry of the summed list
                            // (built in the grouping query above) counts a part's maximum only
                            // where that part has a score. The grouping reads TokutenList and
                            // HaitenList at indexes 1 to 8 of every record. For example, parts of
                            // 50 and 50 with scores 40 and null sum to 50.
                            data.HaitenList[key] = list.SumHaitenList[key - 1];
                        }

                        // These totals are plain nullable sums over the group, in which null
                        // values are skipped. Unlike the per-part sums, they keep a part's maximum
                        // even when its score is missing. So test records of 50/40 and 50/null
                        // give 100 and 40.
                        data.HAITEN_GOKEI = list.HAITEN_GOKEI;
                        data.TOKUTEN_GOKEI = list.TOKUTEN_GOKEI;

                        sumJidoTokutenData.Add(data);
                    }

                    foreach (var jido in jidoData.ToList())
                    {
                        foreach (var kyoka in kyokaData.ToList())
                        {
                            // Subject thresholds are looked up the same way as in the test-unit
                            // path, with the same 90/60 fallback.
                            var kijyunData = hyokaKijyunData.Where(q => q.GAKKI_CD == setting.GakkiCd && q.KYOKA_CD == kyoka.KYOKA_CD && q.KANTEN_CD == 99).FirstOrDefault();

                            if (kijyunData != null)
                            {
                                hantei.ValueKijyunA = kijyunData.HYOKA_KIJYUN_A;
                                hantei.ValueKijyunB = kijyunData.HYOKA_KIJYUN_B;
                            }
                            else
                            {
                                //ABC判定基準表が設定されていない場合、デフォルト値を設定
                                hantei.ValueKijyunA = 90;
                                hantei.ValueKijyunB = 60;
                            }

                            // Textbook units are filtered only by subject and term, without the
                            // TEST_OTHER_CD and IS_SYUKEI conditions used for test units, and are
                            // sorted by ORDERNO.
                            var tangenDataFiltered = tangenData.Where(q => q.KYOKA_CD == kyoka.KYOKA_CD
                                   && q.GAKKI_CD == setting.GakkiCd).OrderBy(o => o.ORDERNO).ToList();

                            foreach (var tangen in tangenDataFiltered.ToList())
                            {
                                // Matches a summed record on textbook unit code, student, term and
                                // subject. A student with no attendance records for the unit has
                                // no summed record, so the row keeps blank score fields.
                                var jidoTokutenDataFiltered = sumJidoTokutenData.Where(q => q.TANGEN_JYUNKYO_CD == tangen.TANGEN_JYUNKYO_CD
                                    && q.JidoData.JIDO_CD == jido.JIDO_CD
                                    && q.GAKKI_CD == tangen.GAKKI_CD
                                    && q.KYOKA_CD == kyoka.KYOKA_CD).FirstOrDefault();

                                var grid = new BunsekiSindanTangenGridData();
                                grid.GAKKI_CD = tangen.GAKKI_CD;
                                grid.KYOKA_CD = tangen.KYOKA_CD;
                                grid.JIDO_CD = jido.JIDO_CD;
                                grid.JIDO_NAME = jido.JIDO_NAME;
                                grid.SYUSSEKI_BANGO = jido.SYUSSEKI_BANGO.Value;
                                // TANGEN_CD holds the textbook unit code here, so in these rows it
                                // equals TANGEN_JYUNKYO_CD.
                                grid.TANGEN_CD = tangen.TANGEN_JYUNKYO_CD;
                                grid.TANGEN_JYUNKYO_NAME = tangen.TANGEN_JYUNKYO_NAME;
                                grid.TEST_TYPE_NAME = "教科書単元";
                                grid.ORDER_NO = tangen.ORDERNO.Value;
                                grid.TANGEN_JYUNKYO_CD = tangen.TANGEN_JYUNKYO_CD;
                                grid.HAITEN_GOKEI = tangen.HAITEN_GOKEI.Value;

                                var totatudo = 0;

                                //得点埋めて
                                if (jidoTokutenDataFiltered != null)
                                {
                                    // The summed totals go through the same GetTotatudo and
                                    // GetHanteiABC steps as the test-unit path. A group whose
                                    // HAITEN_GOKEI values are all null still sums to 0, not null.
                                    totatudo = GetTotatudo(jidoTokutenDataFiltered.HAITEN_GOKEI.Value, jidoTokutenDataFiltered.TOKUTEN_GOKEI.Value);
                                    var totatudoValue = totatudo.ToString();
                                    if (setting.DispModeType == DISP_MODE.ALPHABET)
                                    {
                                        totatudoValue = GetHanteiABC(totatudo, hantei);
                                    }
                                    grid.TOTATU = totatudoValue;
                                    grid.TOKUTEN_GOKEI = GetTokutenValue(jidoTokutenDataFiltered.HAITEN_GOKEI.Value, jidoTokutenDataFiltered.TOKUTEN_GOKEI.Value, false);
                                }

                                // No class average is computed in this path. The chart receives
                                // only the student's value, and TOTATU_CLASS_AVG is never set on
                                // these rows.
                                var chartInputData = new BarChartImageData
                                {
                                    ORDER_NO = 1,
                                    TOUTATU = totatudo
                                };

                                grid.GRAPH_IMAGE = chartinterface.GetBarChartImageWide(chartInputData, isGrid);

                                result.Add(grid);
                            }
                        }
                    }
                
            }
            catch (Exception e)
            {
                // Logs the error and wraps it in the same exception message as the test-unit path.
                LoggerWrap.Error(e.Message, e.StackTrace);
                throw new ApplicationException("得点の取得処理に失敗しました。", e);
            }

            return result;
        }

        /// <summary>
        /// 選択した教科のデータを取得する
        /// </summary>
        /// <param name="kyokaData">教科データ</param>
        /// <param name="setting">設定値</param>
        /// <returns></returns>
        public List<KyokaData> GetKyokaDataBySelect(
            List<KyokaData> kyokaData,
            CurrentSettingValues setting)
        {
            var result = new List<KyokaData>();

            try
            {
                // Only these four subject codes can ever appear in the result, whatever the
                // display mode.
                var useKyokaList = new List<int> { Constants.KyokaCdMath, Constants.KyokaCdJapanese, Constants.KyokaCdScience, Constants.KyokaCdSociety };

                // In HYOJYUN mode, only main subjects pass. In OTHER mode, only subjects flagged
                // as other pass. Any other mode applies no flag filter. In every mode, the
                // subject's grade list must contain the setting's grade. Sorting by ORDERNO here
                // sets the final order.
                var kyokaDataFiltered = kyokaData.Where(q => (setting.DispKyoka != DISP_KYOKA.HYOJYUN || q.IS_MAIN == (int)BOOL_YES_NO.YES) &&
                                        q.GAKUNEN_USE_LIST.Contains(setting.GakunenCd)).Where(q => setting.DispKyoka != DISP_KYOKA.OTHER || q.IS_OTHER == (int)BOOL_YES_NO.YES).OrderBy(o => o.ORDERNO)
                                        .ToList();

                // Restricts the result to the four codes and keeps the ORDERNO order. For example,
                // in HYOJYUN mode a main math subject used in the grade stays, while a main
                // subject outside the four codes is dropped.
                result = kyokaDataFiltered.Where(q => useKyokaList.Contains(q.KYOKA_CD)).ToList();
            }
            catch (Exception e)
            {
                // A failure is logged and rethrown with a subject-specific message. The empty
                // initial result is never returned in that case.
                LoggerWrap.Error(e.Message, e.StackTrace);
                throw new ApplicationException("選択した教科データ情報の取得処理に失敗しました。", e);
            }

            return result;

        }
    }
}
