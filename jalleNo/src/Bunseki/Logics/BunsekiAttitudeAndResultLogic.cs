/*
 * Turns stored scores and attitude ratings into per-student rows for a grid and a bar-and-line
 * chart that compare knowledge/skill attainment, thinking attainment and the average attitude
 * rating, either per unit or per term. CreateOutput (per unit) or CreateNenkanOutput (per term)
 * builds a dictionary keyed by student code. Each student's list then goes to CreateDataTable for
 * the grid or to ConvertGraphData for the chart. The grid layout comes from AddDataColumnBottom
 * and AddDataColumnTop, and SetScaleOfGrid must run before AddDataColumnBottom because that method
 * reads gridScaleData.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Linq;

using zaltaZo.Bunseki.Logics;
using jalleNo.Common.Logics;

using zaltaZo.Data.Entities;
using zaltaZo.Data.Models;
using zaltaZo.Data.Enums;
using zaltaZo.Data.Constants;
using zaltaZo.Common.Utils;
using zaltaZo.Common.Misc;
using zaltaZo.Common.Logics;

namespace jalleNo.Bunseki.Logics
{
    public class BunsekiAttitudeAndResultLogic : BaseLogic, IBunsekiAttitudeAndResultLogic
    {
        /// <summary>
        /// Replaces gridScaleData with a fresh instance, so sizes from an earlier call never carry
        /// over. Large-font mode widens default cells from 100 to 150, custom cells from 390 to
        /// 500, raises height from 26 to 36 and raises the caption font from 9 to 14.
        /// </summary>
        public override void SetScaleOfGrid(CurrentSettingValues setting)
        {
            this.gridScaleData = new GridScaleData();
            gridScaleData.DEFAULT_WIDTH = setting.AppRecodeData.IsLargeFontMode ? 150 : 100;
            gridScaleData.DEFAULT_HEIGHT = setting.AppRecodeData.IsLargeFontMode ? 36 : 26;
            gridScaleData.CUSTOM_WIDTH = setting.AppRecodeData.IsLargeFontMode ? 500 : 390;
            gridScaleData.FONT_SIZE_CAPTION = setting.AppRecodeData.IsLargeFontMode ? 14 : 9;
        }

        /// <summary>
        /// Lays out a two-row grid with four columns. Row 0 holds the captions at X = 0..3, and row
        /// 1 holds the data cells at the same X positions, so each caption sits above its value.
        /// The tangenList argument is not read here.
        /// </summary>
        public List<AddGridColumnSetting> AddDataColumnBottom(List<TangenData> tangenList, List<KantenData> kantenList, CurrentSettingValues setting)
        {
            List<AddGridColumnSetting> result = new List<AddGridColumnSetting>();

            int originX = 0;
            int originY = 0;
            // The first caption reads "学期" (term) when the setting is the whole-year term code,
            // matching the term rows built by CreateNenkanOutput, and "単元名" (unit name) otherwise.
            result.Add(new AddGridColumnSetting()
            {
                ColumnName = "HEAD_LABEL_NAME",
                HeaderCaption = setting.GakkiCd == (int)GAKKI_TYPE.NENKAN ? "学期" : "単元名",
                OriginXY = new int[] { originX, originY },
                SpanXY = new int[] { 1, 1 },
                PreferredLabelSizeWH = new Size(gridScaleData.CUSTOM_WIDTH, gridScaleData.DEFAULT_HEIGHT),
                LabelPosition = InfragisticsLabelPosition.Top,
                HeaderTextHAlign = InfragisticsHAlign.Center,
                TextHAlign = InfragisticsHAlign.Center,
                HeaderFontSize = gridScaleData.FONT_SIZE_CAPTION,
            });
            originX++;
            // kantenList must hold an entry for each of the three viewpoint codes used here.
            // FirstOrDefault returns null for a missing code, and reading KANTEN_NAME then throws.
            result.Add(new AddGridColumnSetting()
            {
                ColumnName = "HEAD_KNOWLEDGE",
                HeaderCaption = kantenList.FirstOrDefault(x => x.KANTEN_CD == Constants.KantenCdKnowledgeAndSkill).KANTEN_NAME,
                OriginXY = new int[] { originX, originY },
                SpanXY = new int[] { 1, 1 },
                PreferredLabelSizeWH = new Size(gridScaleData.DEFAULT_WIDTH, gridScaleData.DEFAULT_HEIGHT),
                LabelPosition = InfragisticsLabelPosition.Top,
                HeaderTextHAlign = InfragisticsHAlign.Center,
                TextHAlign = InfragisticsHAlign.Center,
                HeaderFontSize = gridScaleData.FONT_SIZE_CAPTION,
            });
            originX++;
            result.Add(new AddGridColumnSetting()
            {
                ColumnName = "HEAD_THINKING",
                HeaderCaption = kantenList.FirstOrDefault(x => x.KANTEN_CD == Constants.KantenCdThinking).KANTEN_NAME,
                OriginXY = new int[] { originX, originY },
                SpanXY = new int[] { 1, 1 },
                PreferredLabelSizeWH = new Size(gridScaleData.DEFAULT_WIDTH, gridScaleData.DEFAULT_HEIGHT),
                LabelPosition = InfragisticsLabelPosition.Top,
                HeaderTextHAlign = InfragisticsHAlign.Center,
                TextHAlign = InfragisticsHAlign.Center,
                HeaderFontSize = gridScaleData.FONT_SIZE_CAPTION,
            });
            originX++;
            result.Add(new AddGridColumnSetting()
            {
                ColumnName = "HEAD_ATTITUDE",
                HeaderCaption = kantenList.FirstOrDefault(x => x.KANTEN_CD == Constants.KantenCdAttitude).KANTEN_NAME,
                OriginXY = new int[] { originX, originY },
                SpanXY = new int[] { 1, 1 },
                PreferredLabelSizeWH = new Size(gridScaleData.DEFAULT_WIDTH, gridScaleData.DEFAULT_HEIGHT),
                LabelPosition = InfragisticsLabelPosition.Top,
                HeaderTextHAlign = InfragisticsHAlign.Center,
                TextHAlign = InfragisticsHAlign.Center,
                HeaderFontSize = gridScaleData.FONT_SIZE_CAPTION,
            });
            
            // X is reset and Y advanced so the data cells start a second row directly under the
            // captions.
            originX = 0;
            originY++;
            // These four ColumnName values must match the columns created in CreateDataTable,
            // because the grid binds cells by name. All data cells are read-only and also take the
            // inherited isDataLock flag.
            result.Add(new AddGridColumnSetting()
            {
                ColumnName = "LABEL_NAME",
                HeaderCaption = string.Empty,
                OriginXY = new int[] { originX, originY },
                SpanXY = new int[] { 1, 1 },
                LabelPosition = InfragisticsLabelPosition.Left,
                HeaderTextHAlign = InfragisticsHAlign.Center,
                BackColor = Color.LightYellow,
                IsLockWriteCell = isDataLock,
                IsReadOnly = true,
                CellFontSize = gridScaleData.FONT_SIZE_CAPTION,
            });
            originX++;
            result.Add(new AddGridColumnSetting()
            {
                ColumnName = "KNOWLEDGE_TOKUTEN",
                HeaderCaption = string.Empty,
                OriginXY = new int[] { originX, originY },
                SpanXY = new int[] { 1, 1 },
                LabelPosition = InfragisticsLabelPosition.Left,
                HeaderTextHAlign = InfragisticsHAlign.Center,
                TextHAlign = InfragisticsHAlign.Center,
                BackColor = Color.White,
                IsLockWriteCell = isDataLock,
                IsReadOnly = true,
                CellFontSize = gridScaleData.FONT_SIZE_CAPTION,
            });
            originX++;
            result.Add(new AddGridColumnSetting()
            {
                ColumnName = "THINKING_TOKUTEN",
                HeaderCaption = string.Empty,
                OriginXY = new int[] { originX, originY },
                SpanXY = new int[] { 1, 1 },
                LabelPosition = InfragisticsLabelPosition.Left,
                HeaderTextHAlign = InfragisticsHAlign.Center,
                TextHAlign = InfragisticsHAlign.Center,
                BackColor = Color.White,
                IsLockWriteCell = isDataLock,
                IsReadOnly = true,
                CellFontSize = gridScaleData.FONT_SIZE_CAPTION,
            });
            originX++;
            result.Add(new AddGridColumnSetting()
            {
                ColumnName = "ATTITUDE_AVERAGE",
                HeaderCaption = string.Empty,
                OriginXY = new int[] { originX, originY },
                SpanXY = new int[] { 1, 1 },
                LabelPosition = InfragisticsLabelPosition.Left,
                HeaderTextHAlign = InfragisticsHAlign.Center,
                TextHAlign = InfragisticsHAlign.Center,
                BackColor = Color.White,
                IsLockWriteCell = isDataLock,
                IsReadOnly = true,
                CellFontSize = gridScaleData.FONT_SIZE_CAPTION,
            });

            return result;
        }

        /// <summary>
        /// Builds a single read-only "Graph" cell. Its width is a fixed constant that depends on
        /// large mode, and its nominal height is 1.
        /// </summary>
        public List<AddGridColumnSetting> AddDataColumnTop(bool isLarge)
        {
            List<AddGridColumnSetting> result = new List<AddGridColumnSetting>();

            result.Add(new AddGridColumnSetting()
            {
                ColumnName = "Graph",
                HeaderCaption = string.Empty,
                OriginXY = new int[] { 0, 0 },
                SpanXY = new int[] { 1, 1 },
                PreferredCellSizeWH = new Size(isLarge ? Constants.AttitudeLargeGraphSizeX : Constants.AttitudeGraphSizeX, 1),
                LabelPosition = InfragisticsLabelPosition.Left,
                TextHAlign = InfragisticsHAlign.Center,
                TextVAlign = InfragisticsVAlign.Middle,
                IsReadOnly = true,
            });

            return result;
        }

        /// <summary>
        /// Builds one string-typed row per output entry, in list order. An empty list yields a
        /// table with its four columns and no rows.
        /// </summary>
        public DataTable CreateDataTable(List<BunsekiAttitudeAndResultOutputData> outputDataList)
        {
            DataTable result = new DataTable();

            try
            {
                result.Columns.Add("LABEL_NAME", typeof(string));
                result.Columns.Add("KNOWLEDGE_TOKUTEN", typeof(string));
                result.Columns.Add("THINKING_TOKUTEN", typeof(string));
                result.Columns.Add("ATTITUDE_AVERAGE", typeof(string));

                foreach (BunsekiAttitudeAndResultOutputData output in outputDataList)
                {
                    DataRow dr = result.NewRow();
                    dr["LABEL_NAME"] = output.LabelName;
                    // Calling ToString on a nullable value with no value yields an empty string,
                    // so a unit without a score shows a blank cell rather than a number.
                    dr["KNOWLEDGE_TOKUTEN"] = output.KnowledgeTotatudo.ToString();
                    dr["THINKING_TOKUTEN"] = output.ThinkingTotatudo.ToString();
                    // One decimal place is used, so 3.456 is shown as "3.5". A null average
                    // formats as an empty string.
                    dr["ATTITUDE_AVERAGE"] = string.Format("{0:0.0}", output.AttitudeAverage);
                    result.Rows.Add(dr);
                }
            }
            catch (Exception ex)
            {
                // Any failure while filling the table is logged and rethrown as an
                // ApplicationException carrying a fixed Japanese message ("failed to get scores"),
                // with the original exception as its inner exception.
                LoggerWrap.Error(ex.Message, ex.StackTrace);
                throw new ApplicationException("得点の取得処理に失敗しました。", ex);
            }

            return result;
        }

        /// <summary>
        /// Passes the chart data, viewpoint list and settings straight to the supplied chart logic
        /// and returns its image unchanged.
        /// </summary>
        public System.Drawing.Image CreateGraphImage(List<BarAndLineImageData> graphDataList, List<KantenData> kantenList, IChartImageLogic chartImageLogic, CurrentSettingValues setting)
        {
            return chartImageLogic.GetBarAndLineChartImage(graphDataList, kantenList, setting);
        }

        /// <summary>
        /// Produces per-unit rows for each student. Each list has one entry per unit in tangenList
        /// order, and a unit with no score for that student stays an entry with default values.
        /// Scores are first converted, and then a total entry per student is added under
        /// TangenCdOfTotal, so a total unit in tangenList finds the aggregated data.
        /// </summary>
        public Dictionary<int, List<BunsekiAttitudeAndResultOutputData>> CreateOutput(List<TangenData> tangenList, List<TOKUTEN_DAT> tokutenDB, List<TOKUTEN_KANITAI_DAT> attitudeTokutenDB, List<JidoData> jidoList, CurrentSettingValues setting)
        {
            Dictionary<int, List<BunsekiAttitudeAndResultOutputData>> resultDic = new Dictionary<int, List<BunsekiAttitudeAndResultOutputData>>();
            List<JidoTokutenData> allTokutenList = ConvertTokutenData(tangenList, tokutenDB);
            allTokutenList = AddTotalData(allTokutenList, attitudeTokutenDB, jidoList, setting);

            foreach (JidoData jido in jidoList)
            {
                List<BunsekiAttitudeAndResultOutputData> resultList = new List<BunsekiAttitudeAndResultOutputData>();
                foreach (TangenData tangen in tangenList)
                {
                    BunsekiAttitudeAndResultOutputData resultData = new BunsekiAttitudeAndResultOutputData();
                    resultData.LabelName = tangen.TANGEN_NAME;
                    // Every student's entry for this unit is kept, because the class-wide averages
                    // below are calculated over all of them, not just the current student.
                    List<JidoTokutenData> currentTokutenList = allTokutenList.Where(x => x.TANGEN_CD == tangen.TANGEN_CD).ToList();
                    JidoTokutenData currentJidoTokutenData = currentTokutenList.FirstOrDefault(x => x.JidoData.JIDO_CD == jido.JIDO_CD);
                    // When the student has no score entry for this unit, none of the five values
                    // are set, and the row still goes into the list.
                    if (currentJidoTokutenData != null)
                    {
                        resultData.KnowledgeTotatudo = GetTotatudo(currentJidoTokutenData.HaitenList[Constants.KantenCdKnowledgeAndSkill], currentJidoTokutenData.TokutenList[Constants.KantenCdKnowledgeAndSkill], false);
                        resultData.ThinkingTotatudo = GetTotatudo(currentJidoTokutenData.HaitenList[Constants.KantenCdThinking], currentJidoTokutenData.TokutenList[Constants.KantenCdThinking], false);
                        // Class-wide attainment for the unit: all students' weighted scores are
                        // summed and divided by their summed maximums.
                        resultData.KnowledgeTotatudoAverage = CalcTotalTotatudo(currentTokutenList, Constants.KantenCdKnowledgeAndSkill);
                        resultData.ThinkingTotatudoAverage = CalcTotalTotatudo(currentTokutenList, Constants.KantenCdThinking);
                        // For the total unit, the attitude value is the average already computed
                        // in AddTotalData, which is restricted to the current term and subject.
                        if (tangen.TANGEN_CD == Constants.TangenCdOfTotal)
                        {
                            resultData.AttitudeAverage = currentJidoTokutenData.HyokaAverage;
                        }
                        else
                        {
                            // For a normal unit, ratings are matched only by unit and student.
                            // Rows with KANITAI_HYOKA_CD 99 or no HYOKA are dropped, and Average
                            // over nullable values returns null when nothing is left.
                            resultData.AttitudeAverage = attitudeTokutenDB.Where(x =>
                                    x.TANGEN_CD == tangen.TANGEN_CD
                                    && x.JIDO_CD == jido.JIDO_CD
                                    && x.KANITAI_HYOKA_CD != 99
                                    && x.HYOKA.HasValue
                                    ).Select(x => x.HYOKA).Average();
                        }
                    }

                    resultList.Add(resultData);
                }

                // Dictionary.Add throws if jidoList contains the same JIDO_CD twice.
                resultDic.Add(jido.JIDO_CD, resultList);
            }
            return resultDic;
        }

        /// <summary>
        /// Produces per-term rows for the whole-year view. Each student gets one entry per term of
        /// the configured term system, excluding the whole-year term itself. No total entry is
        /// added here, and the score conversion is repeated for every student and term pair.
        /// </summary>
        public Dictionary<int, List<BunsekiAttitudeAndResultOutputData>> CreateNenkanOutput(List<TangenData> tangenList, List<TOKUTEN_DAT> tokutenDB, List<TOKUTEN_KANITAI_DAT> attitudeTokutenDB, List<JidoData> jidoList, CurrentSettingValues setting)
        {
            Dictionary<int, List<BunsekiAttitudeAndResultOutputData>> resultDic = new Dictionary<int, List<BunsekiAttitudeAndResultOutputData>>();

            foreach (JidoData jido in jidoList)
            {
                List<BunsekiAttitudeAndResultOutputData> resultList = new List<BunsekiAttitudeAndResultOutputData>();
                // gakuki is an inherited term list. Only terms whose GAKKI_TYPE_CD equals the
                // setting's term-system code are kept, and the whole-year term is left out.
                foreach (GakkiData gakki in gakuki.Where(x => x.GAKKI_TYPE_CD == setting.GakkiseiCd && x.GAKKI_CD != (int)GAKKI_TYPE.NENKAN))
                {
                    BunsekiAttitudeAndResultOutputData resultData = new BunsekiAttitudeAndResultOutputData();
                    resultData.LabelName = gakki.GAKKI_NAME;

                    List<TangenData> currentTangenList = tangenList.Where(x => x.GAKKI_CD == gakki.GAKKI_CD).ToList();
                    // When a term has no units, no score rows match, so the list is empty and
                    // every attainment value for that term becomes null.
                    List<JidoTokutenData> currentTokutenList = ConvertTokutenData(currentTangenList, tokutenDB);
                    resultData.KnowledgeTotatudoAverage = CalcTotalTotatudo(currentTokutenList, Constants.KantenCdKnowledgeAndSkill);
                    resultData.ThinkingTotatudoAverage = CalcTotalTotatudo(currentTokutenList, Constants.KantenCdThinking);

                    List<JidoTokutenData> currentJidoTokutenList = currentTokutenList.Where(x => x.JidoData.JIDO_CD == jido.JIDO_CD).ToList();
                    // The student's attainment for the term is pooled over all units in the term:
                    // summed scores divided by summed maximums, not an average of per-unit
                    // percentages.
                    resultData.KnowledgeTotatudo = CalcTotalTotatudo(currentJidoTokutenList, Constants.KantenCdKnowledgeAndSkill);
                    resultData.ThinkingTotatudo = CalcTotalTotatudo(currentJidoTokutenList, Constants.KantenCdThinking);
                    // Unlike the per-unit path, this filter also requires the setting's subject.
                    // Code 99 and missing ratings are excluded, and an empty match gives null.
                    resultData.AttitudeAverage = attitudeTokutenDB.Where(x =>
                        x.GAKKI_CD == gakki.GAKKI_CD
                        && x.JIDO_CD == jido.JIDO_CD
                        && x.KYOKA_CD == setting.KyokaCd
                        && x.KANITAI_HYOKA_CD != 99
                        && x.HYOKA.HasValue
                        ).Select(x => x.HYOKA).Average();

                    resultList.Add(resultData);
                }

                resultDic.Add(jido.JIDO_CD, resultList);
            }

            return resultDic;
        }

        /// <summary>
        /// Maps each output row to chart data, keeping the order. Labels longer than 10 characters
        /// are cut, and every missing value becomes -1.
        /// </summary>
        public List<BarAndLineImageData> ConvertGraphData(List<BunsekiAttitudeAndResultOutputData> outputDataList)
        {
            List<BarAndLineImageData> result = new List<BarAndLineImageData>();

            foreach (BunsekiAttitudeAndResultOutputData output in outputDataList)
            {
                BarAndLineImageData graphData = new BarAndLineImageData();
                // Counts characters, so a 12-character label such as "ABCDEFGHIJKL" is shortened
                // to "ABCDEFGHIJ", and a label of exactly 10 stays whole.
                if (output.LabelName.Count() > 10)
                {
                    graphData.LabelName = output.LabelName.Substring(0, 10);
                }
                else
                {
                    graphData.LabelName = output.LabelName;
                }
                // -1 stands in for "no value" because the chart fields are not nullable.
                // Attainment values are 0 or more, so -1 cannot clash with a real value.
                graphData.KnowledgeTotatudo = output.KnowledgeTotatudo.HasValue ? output.KnowledgeTotatudo.Value : -1;
                graphData.ThinkingTotatudo = output.ThinkingTotatudo.HasValue ? output.ThinkingTotatudo.Value : -1;
                graphData.KnowledgeTotatudoAverage = output.KnowledgeTotatudoAverage.HasValue ? (double)output.KnowledgeTotatudoAverage.Value : -1;
                graphData.ThinkingTotatudoAverage = output.ThinkingTotatudoAverage.HasValue ? (double)output.ThinkingTotatudoAverage.Value : -1;
                graphData.AttitudeAverage = output.AttitudeAverage.HasValue ? (double)output.AttitudeAverage.Value : -1;
                result.Add(graphData);
            }

            return result;
        }

        /// <summary>
        /// Returns an integer percentage of summed scores over summed maximums for one viewpoint,
        /// or null when no entry has a score or the maximums sum to 0. Every entry must have a
        /// TokutenList key for kantenCd.
        /// </summary>
        private int? CalcTotalTotatudo(List<JidoTokutenData> currentJidoTokutenList, int kantenCd)
        {
            int? result = null;
            // Entries without a score are removed before both sums, so their maximum does not
            // lower the percentage.
            List<JidoTokutenData> tokutenList = currentJidoTokutenList.Where(x => x.TokutenList[kantenCd] != null).ToList();
            List<int?> sekijiTemp = tokutenList.Select(x => x.TokutenList[kantenCd]).ToList();
            // An empty list gives null here instead of the 0 that Sum would return.
            int? sekiji = sekijiTemp.Count() == 0 ? null : sekijiTemp.Sum();
            List<int?> haitenTemp = tokutenList.Select(x => x.HaitenList[kantenCd]).ToList();
            int? haiten = haitenTemp.Count() == 0 ? null : haitenTemp.Sum();
            if (haiten != null && haiten != 0)
            {
                // Integer division truncates. For example, scores 30 and 40 against maximums 50
                // and 55 give 70 * 100 / 105 = 66, not 66.67.
                result = (sekiji * 100) / haiten;
            }

            return result;
        }

        /// <summary>
        /// Keeps only score rows whose unit is in tangenList and wraps each one with its unit's
        /// weighted scores, maximums and subject code. Every matching unit must have OMOMI set,
        /// because .Value is read without a check.
        /// </summary>
        private List<JidoTokutenData> ConvertTokutenData(List<TangenData> tangenList, List<TOKUTEN_DAT> tokutenDB)
        {
            List<JidoTokutenData> result = tokutenDB.Where(x => tangenList.Select(y => y.TANGEN_CD).Contains(x.TANGEN_CD)).Select(x =>
            {
                // The viewpoint key set is taken from the first unit in the list, so all units are
                // expected to share the same viewpoint codes. The score part is weighted with the
                // row's own unit maximums and OMOMI.
                JidoTokutenData data = new JidoTokutenData(tangenList.FirstOrDefault().HaitenList.Keys.ToList(), PutWeightToTokuten(tangenList.FirstOrDefault(y => y.TANGEN_CD == x.TANGEN_CD).HaitenList, x, tangenList.FirstOrDefault(y => y.TANGEN_CD == x.TANGEN_CD).OMOMI.Value));
                TangenData tangen = tangenList.FirstOrDefault(y => y.TANGEN_CD == x.TANGEN_CD);
                // The stored maximums are weighted with the same OMOMI as the scores, which keeps
                // the later score/maximum ratios consistent.
                data.HaitenList = PutWeightToList(tangen.HaitenList, tangen.OMOMI.Value);
                data.KYOKA_CD = tangen.KYOKA_CD;
                return data;
            }).ToList();

            return result;
        }

        /// <summary>
        /// Adds one total entry per student, holding summed weighted maximums and scores for
        /// knowledge and thinking, plus the attitude average for the current term and subject.
        /// </summary>
        private List<JidoTokutenData> AddTotalData(List<JidoTokutenData> tokutenList, List<TOKUTEN_KANITAI_DAT> attitudeTokutenDB, List<JidoData> jidoList, CurrentSettingValues setting)
        {
            // result is the same list object as tokutenList, so the caller's list gains the total
            // entries as well. currentJidoList is copied with ToList before each insert.
            List<JidoTokutenData> result = tokutenList;
            foreach (JidoData jido in jidoList)
            {
                List<JidoTokutenData> currentJidoList = tokutenList.Where(x => x.JidoData.JIDO_CD == jido.JIDO_CD).ToList();
                JidoTokutenData allData = new JidoTokutenData();
                allData.JidoData.JIDO_CD = jido.JIDO_CD;
                allData.TANGEN_CD = Constants.TangenCdOfTotal;
                // Only units where the student has a knowledge score contribute. If there are
                // none, the total keeps whatever default the JidoTokutenData constructor provides
                // for that viewpoint.
                List<JidoTokutenData> temp = currentJidoList.Where(x => x.TokutenList[Constants.KantenCdKnowledgeAndSkill] != null).ToList();
                if (temp.Any())
                {
                    allData.HaitenList[Constants.KantenCdKnowledgeAndSkill] = temp.Select(x => x.HaitenList[Constants.KantenCdKnowledgeAndSkill]).Sum();
                    allData.TokutenList[Constants.KantenCdKnowledgeAndSkill] = temp.Select(x => x.TokutenList[Constants.KantenCdKnowledgeAndSkill]).Sum();
                }
                temp = currentJidoList.Where(x => x.TokutenList[Constants.KantenCdThinking] != null).ToList();
                if (temp.Count() != 0)
                {
                    // The ?? 0 gives the same sum as skipping nulls. As with knowledge, only units
                    // with a thinking score add their maximum to the total.
                    allData.HaitenList[Constants.KantenCdThinking] = temp.Select(x => (x.HaitenList[Constants.KantenCdThinking] ?? 0)).Sum();
                    allData.TokutenList[Constants.KantenCdThinking] = temp.Select(x => (x.TokutenList[Constants.KantenCdThinking] ?? 0)).Sum();
                }

                // Uses the current term and subject from the settings and excludes code 99 and
                // missing ratings. The result is null when nothing matches.
                allData.HyokaAverage = attitudeTokutenDB.Where(x => x.JIDO_CD == jido.JIDO_CD
                    && x.GAKKI_CD == setting.GakkiCd
                    && x.KYOKA_CD == setting.KyokaCd
                    && x.KANITAI_HYOKA_CD != 99
                    && x.HYOKA.HasValue
                    ).Select(x => x.HYOKA).Average();

                // Each total is inserted at index 0, so totals end up before unit entries in
                // reverse student order. Callers look entries up by unit and student code, so this
                // order does not matter to them.
                result.Insert(0, allData);
            }

            return result;
        }
    }
}
