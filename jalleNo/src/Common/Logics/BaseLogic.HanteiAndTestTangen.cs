/*
 * Turns scores and grade marks into judgement marks, numeric levels and counts, and builds the
 * unit list used for test scoring. Unit rows are built per term and test type from the test
 * setting that matches the current grade, subject and term, falling back to a default term when
 * none matches. Score records are then paired with those units to get per-index achievement
 * values. Most methods log exceptions and return null, an empty list or a partial list, while the
 * A/B/C count rethrows as an ApplicationException. The duplicate-check lists collect only unit
 * codes from terms other than the current one.
 */
using zaltaZo.Base.Extensions;
using zaltaZo.Common.Logics;
using zaltaZo.Common.Utils;
using zaltaZo.Data.Enums;
using zaltaZo.Data.Constants;
using zaltaZo.Data.Entities;
using zaltaZo.Data.Models;
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;

namespace jalleNo.Common.Logics
{
    public partial class BaseLogic: IBaseLogic, IBLLogic
    {
        /// <summary>
        /// Picks the display mark for a score from descending thresholds
        /// ValueKijyun_1..ValueKijyun_Level, read by property name at run time. For example, with
        /// Level 3, ValueKijyun_1 = 80 and ValueKijyun_2 = 50, a score of 85 gives DispKijyun_1, 60
        /// gives DispKijyun_2 and 30 gives DispKijyun_3.
        /// </summary>
        protected string GetMarkOfHantei(int value, KijyunData kijyunData)
        {
            try
            {
                // Scores at or above the first threshold return the top mark before the loop
                // starts.
                if (value >= kijyunData.ValueKijyun_1)
                {
                    return kijyunData.DispKijyun_1;
                }

                // Band i runs from ValueKijyun_i up to, but not including, ValueKijyun_(i-1). The
                // loop stops before Level, so the lowest band is handled after it.
                for (int i = 2; i < kijyunData.Level; i++)
                {
                    if (value < (int)kijyunData.GetPropertyValue("ValueKijyun_" + (i - 1).ToString()) &&
                        value >= (int)kijyunData.GetPropertyValue("ValueKijyun_" + i.ToString()))
                    {
                        return kijyunData.GetPropertyValue("DispKijyun_" + i.ToString()).ToNullOrString();
                    }
                }

                // Any score below ValueKijyun_(Level-1) gets the mark numbered by Level itself.
                return kijyunData.GetPropertyValue("DispKijyun_" + kijyunData.Level).ToNullOrString();
            }
            catch (Exception ex)
            {
                // A missing numbered property or a value that cannot be cast to int lands here,
                // and the method then returns null instead of a mark.
                LoggerWrap.Warning(ex.Message, ex.StackTrace);
            }

            return null;
        }


        /// <summary>
        /// チェックする値を設定値に変換する処理
        /// </summary>
        public int? GetValueOfIndex(String value)
        {
            // Half-width and full-width digits, letters and circle/triangle marks share levels, so
            // "Ａ", "3" and "◎" all give 3. Null gives null, and unknown text gives 0 unless it
            // matches one of the two invalid signs.
            int? valueInt = null;
            if (value == null)
            {
                return valueInt;
            }
            switch (value)
            {
                case "5":
                case "５":
                    valueInt = 5;
                    break;

                case "4":
                case "４":
                    valueInt = 4;
                    break;

                case "A":
                case "Ａ":
                case "3":
                case "３":
                case "◎":
                    valueInt = 3;
                    break;

                case "B":
                case "Ｂ":
                case "2":
                case "２":
                case "○":
                    valueInt = 2;
                    break;

                case "C":
                case "Ｃ":
                case "1":
                case "１":
                case "△":
                    valueInt = 1;
                    break;
                default:
                    valueInt = 0;
                    // The invalid-sign checks run only for text that no case above matched, and
                    // they set it apart from the plain 0 given to unknown input.
                    if (value == Constants.REPORT_INVALID_SIGN)
                    {
                        valueInt = -1;
                    }
                    else if (value == Constants.REPORT_INVALID_SIGN2)
                    {
                        valueInt = -2;
                    }
                    break;
            }

            return valueInt;
        }

        /// <summary>
        /// 総合評価のカウントを返す処理
        /// </summary>
        public DataTable GetCountBySogoHantei(DataTable jidoTokuten, List<HyokakijyunData> kijyunData, CurrentSettingValues setting)
        {
            // All six columns are strings, and on success the table always holds exactly one row.
            DataTable dtResult = new DataTable();

            try
            {
                dtResult.Columns.Add("DISP_KIJYUN_A", typeof(String));
                dtResult.Columns.Add("DISP_KIJYUN_B", typeof(String));
                dtResult.Columns.Add("DISP_KIJYUN_C", typeof(String));
                dtResult.Columns.Add("COUNT_KIJYUN_A", typeof(String));
                dtResult.Columns.Add("COUNT_KIJYUN_B", typeof(String));
                dtResult.Columns.Add("COUNT_KIJYUN_C", typeof(String));

                int A = 0, B = 0, C = 0;
                // Default A and B thresholds, kept when no criteria row matches.
                int kijyunA = 90, kijyunB = 60;
                // KANTEN_CD 99 selects the criteria row for the current term and subject as a
                // whole, and the first match wins.
                var foundData = kijyunData.FirstOrDefault(q => q.GAKKI_CD == setting.GakkiCd && q.KYOKA_CD == setting.KyokaCd && q.KANTEN_CD == 99);
                if (foundData != null)
                {
                    kijyunA = foundData.HYOKA_KIJYUN_A;
                    kijyunB = foundData.HYOKA_KIJYUN_B;
                }
                string gakkiCd = setting.GakkiCd.ToString();
                bool isGakkiSei = true;
                // A plain SOGO_HANTEI column takes precedence. Otherwise the per-term column is
                // read, e.g. SOGO_HANTEI_2 when GakkiCd is 2, and a missing column throws into the
                // catch below.
                if (jidoTokuten.Columns.Contains("SOGO_HANTEI"))
                {
                    isGakkiSei = false;
                }
                foreach (DataRow dr in jidoTokuten.Rows)
                {
                    String value = isGakkiSei ? dr["SOGO_HANTEI_" + gakkiCd].ToString() : dr["SOGO_HANTEI"].ToString();
                    // Only exact half-width "A", "B" and "C" are counted; blanks, full-width
                    // letters and other marks are ignored.
                    switch (value)
                    {
                        case "A":
                            A++;
                            break;
                        case "B":
                            B++;
                            break;
                        case "C":
                            C++;
                            break;
                        default:
                            break;
                    }
                }
                DataRow drData = dtResult.NewRow();
                drData["DISP_KIJYUN_A"] = kijyunA.ToString();
                drData["DISP_KIJYUN_B"] = kijyunB.ToString();
                drData["DISP_KIJYUN_C"] = kijyunB.ToString();
                drData["COUNT_KIJYUN_A"] = A.ToString();
                drData["COUNT_KIJYUN_B"] = B.ToString();
                drData["COUNT_KIJYUN_C"] = C.ToString();
                dtResult.Rows.Add(drData);
            }
            catch (Exception ex)
            {
                LoggerWrap.Error(ex.Message, ex.StackTrace);
                // Unlike the other methods here, a failure is rethrown to the caller, with the
                // original exception kept as the inner exception.
                throw new ApplicationException("総合評価のカウントの取得処理に失敗しました。", ex);
            }

            return dtResult;
        }

        protected List<JidoTokutenData> ConvertTokutenDataList(List<TangenData> tangenList, List<TOKUTEN_DAT> tokutenDB)
        {
            // Keeps only score rows whose unit code appears in tangenList. An empty tangenList
            // therefore yields an empty list without ever reaching the FirstOrDefault calls
            // inside.
            var jidoTokuten = tokutenDB.Where(x => tangenList.Select(y => y.TANGEN_CD).Contains(x.TANGEN_CD)).Select(x =>
            {
                // The index keys always come from the first unit's allotment list, while the
                // allotments come from the unit that matches the row.
                var targetTokuTen = new JidoTokutenData(tangenList.FirstOrDefault().HaitenList.Keys.ToList(), x);
                targetTokuTen.HaitenList = tangenList.FirstOrDefault(y => y.TANGEN_CD == x.TANGEN_CD).HaitenList;
                targetTokuTen.TotatudoList = GetTotatudoList(targetTokuTen.HaitenList, targetTokuTen.TokutenList);

                return targetTokuTen;
            }).ToList();

            return jidoTokuten;
        }

        /// <summary>
        /// Computes one achievement value per allotment index through GetTotatudo. tokutenList must
        /// hold every key of haitenList, or the dictionary indexer throws KeyNotFoundException.
        /// </summary>
        private Dictionary<int, int?> GetTotatudoList(Dictionary<int, int?> haitenList, Dictionary<int, int?> tokutenList)
        {
            Dictionary<int, int?> totatudoList = new Dictionary<int, int?>();

            foreach (int index in haitenList.Keys)
            {
                totatudoList[index] = GetTotatudo(haitenList[index], tokutenList[index], false);
            }

            return totatudoList;
        }

        /// <summary>
        /// 現在の設定値を返す処理
        /// </summary>
        public TestSettingData GetCurrentTsetSettingData(List<TestSettingData> testSettingData, int gakkiCd, CurrentSettingValues setting)
        {
            // Looks up the setting for the given term first, then for a default term: 1 when the
            // term system is GAKKI_TYPE_3, otherwise 4. Returns null when neither exists or when
            // the lookup throws.
            TestSettingData currentInfo = null;
            try
            {
                currentInfo = testSettingData.FirstOrDefault(q => q.GAKUNEN_CD == setting.GakunenCd && q.KYOKA_CD == setting.KyokaCd && q.GAKKI_CD == gakkiCd);
                if (currentInfo == null)
                {
                    var defGakkiCd = (setting.GakkiseiCd == (int)GAKKISEI_TYPE.GAKKI_TYPE_3) ? 1 : 4;
                    currentInfo = testSettingData.FirstOrDefault(q => q.GAKUNEN_CD == setting.GakunenCd && q.KYOKA_CD == setting.KyokaCd && q.GAKKI_CD == defGakkiCd);
                    if (currentInfo == null)
                    {
                        return null;
                    }
                }
            }
            catch (Exception ex)
            {
                LoggerWrap.Warning(ex.Message, ex.StackTrace);
            }

            return currentInfo;
        }

        /// <summary>
        /// 分析単元マスタを返す処理
        /// </summary>
        public List<TangenData> GetTangenMasterDataByTestSettingData(List<TestSettingData> testSettingData, CurrentSettingValues setting)
        {
            // Builds one unit row per matching master entry, for each term and test type. A
            // running ORDERNO starts at 1 and continues across all terms and types.
            var result = new List<TangenData>();
            try
            {
                int[] globalGakkiCd = GetListGakkiCode(setting.GakkiseiCd, 9);

                int done = 1;
                foreach (int gakkiCd in globalGakkiCd.ToList())
                {
                    // If no setting is found for this term, currentInfo is null and reading
                    // TEST_TYPE_CD throws. That ends the whole loop, and the catch returns the
                    // units already collected.
                    TestSettingData currentInfo = GetCurrentTsetSettingData(testSettingData, gakkiCd, setting);
                    //学期順理と問題区分を取得
                    int[] typeList = GetTestTypeList(setting.TestOtherCd, currentInfo.TEST_TYPE_CD);

                    List<TANGEN_MST> targetList = GetTangenMaster(setting.GakunenCd, setting.KyokaCd, currentInfo.JYUNKYO_CD, setting.TestOtherCd);

                    foreach (var typeCd in typeList.ToList())
                    {
                        // Assignment lists are comma-separated codes matched as whole strings, so
                        // GAKKI_ASSIGN "1,3" matches term 3 but "13" does not. A unit assigned to
                        // several types is added once per type.
                        var unitList = targetList.Where(q => q.GAKKI_ASSIGN.Split(',').Contains(gakkiCd.ToString()) &&
                                                    q.TEST_TYPE_ASSIGN.Split(',').Contains(typeCd.ToString()) && q.TEST_OTHER_CD == setting.TestOtherCd);

                        foreach (var unit in unitList.ToList())
                        {
                            var tangenData = new TangenData(unit);
                            tangenData.TANGEN_CD = unit.TANGEN_CD;
                            tangenData.TANGEN_JYUNKYO_CD = unit.TANGEN_JYUNKYO_CD;
                            tangenData.TANGEN_NAME = unit.TANGEN_NAME;
                            tangenData.GAKUNEN_CD = unit.GAKUNEN_CD;
                            tangenData.GAKKI_CD = gakkiCd;
                            tangenData.KYOKA_CD = unit.KYOKA_CD;
                            tangenData.JYUNKYO_CD = unit.JYUNKYO_CD;
                            tangenData.HAKKO_CD = currentInfo.HAKKO_CD;
                            tangenData.TEST_TYPE_CD = typeCd;
                            tangenData.TEST_OTHER_CD = unit.TEST_OTHER_CD;
                            tangenData.KAISU = unit.ORDERNO;
                            tangenData.HAITEN_GOKEI = unit.HAITEN_GOKEI;

                            tangenData.KANTEN_BUNKATU = (byte)unit.KANTEN_BUNKATU;
                            // HAKKO_CD 99 marks the unit as JISAKU, which also rewrites its code
                            // below.
                            tangenData.JISAKU = (byte)((currentInfo.HAKKO_CD == 99) ? 1 : 0);
                            tangenData.IS_SYUKEI = (byte)1;
                            tangenData.IS_USE = (byte)1;
                            tangenData.OMOMI = unit.OMOMI;
                            tangenData.ORDERNO = done;
                            tangenData.KANTEN_ORDER = unit.KANTEN_WARIATE;
                            tangenData.DOWNLOAD_CD = unit.DOWNLOAD_CD;

                            if (tangenData.JISAKU == 1)
                            {
                                // Every "M" in the code becomes "A", so "M01" becomes "A01".
                                tangenData.TANGEN_CD = tangenData.TANGEN_CD.Replace("M", "A");
                            }

                            result.Add(tangenData);
                            done++;

                        }
                    }
                }
            }
            catch (Exception ex)
            {
                LoggerWrap.Warning(ex.Message, ex.StackTrace);
            }

            return result;

        }

        /// <summary>
        /// 重複チェック用の単元を取得処理
        /// </summary>
        public List<TangenData> GetCahcekTangenDataOfDuplicate(List<TangenData> tangenData, CurrentSettingValues setting)
        {
            // Collects unit codes from every term in the list except the current one, filtered by
            // subject and test category. The returned TangenData objects carry only TANGEN_CD, and
            // repeated codes are not removed.
            List<TangenData> tangenOfDuplicateCheck = new List<TangenData>();
            try
            {
                //今年度の学期
                int[] gakkiGlobalCd = GetListGakkiCode(setting.GakkiseiCd, setting.GakkiCd);
                foreach (int gakkiCd in gakkiGlobalCd.Where(x => x != setting.GakkiCd).ToList())
                {
                    List<TangenData> tmpTangenData = tangenData.Where(q => q.GAKKI_CD == gakkiCd && q.KYOKA_CD == setting.KyokaCd && q.TEST_OTHER_CD == setting.TestOtherCd).ToList();
                    foreach (TangenData tan in tmpTangenData.ToList())
                    {
                        var tanData = new TangenData();
                        tanData.TANGEN_CD = tan.TANGEN_CD;
                        tangenOfDuplicateCheck.Add(tanData);
                    }
                }
            }
            catch (Exception ex)
            {
                LoggerWrap.Warning(ex.Message, ex.StackTrace);
            }
            return tangenOfDuplicateCheck;
        }

        /// <summary>
        /// 重複チェック用の単元を返す(共通テスト用）
        /// </summary>
        public List<TangenData> GetCahcekTangenDataOfDuplicate(List<TangenData> tangenData, int curGakkiCd, CurrentSettingValues setting)
        {
            // Works like the overload above, except the excluded term is curGakkiCd, while the
            // term list is still built from setting.GakkiCd.
            List<TangenData> tangenOfDuplicateCheck = new List<TangenData>();
            try
            {
                //今年度の学期
                int[] gakkiGlobalCd = GetListGakkiCode(setting.GakkiseiCd, setting.GakkiCd);
                foreach (int gakkiCd in gakkiGlobalCd.Where(x => x != curGakkiCd).ToList())
                {
                    List<TangenData> tmpTangenData = tangenData.Where(q => q.GAKKI_CD == gakkiCd && q.KYOKA_CD == setting.KyokaCd && q.TEST_OTHER_CD == setting.TestOtherCd).ToList();
                    foreach (TangenData tan in tmpTangenData.ToList())
                    {
                        var tanData = new TangenData();
                        tanData.TANGEN_CD = tan.TANGEN_CD;
                        tangenOfDuplicateCheck.Add(tanData);
                    }
                }
            }
            catch (Exception ex)
            {
                LoggerWrap.Warning(ex.Message, ex.StackTrace);
            }
            return tangenOfDuplicateCheck;
        }
        
    }
}
