/*
 * Turns per-student score records into letter marks and adds small numeric helpers for scores,
 * weights and percentages. GetJidoKanitaiData gets records from the context-based
 * _GetJidoKanitaiTokuten. That method joins the students with their records whose KANITAI_HYOKA_CD
 * is 99, and those with the units of the current TestOtherCd marked IS_SYUKEI 1. It keeps only
 * rows that have a HYOKA. The HYOKA values are then averaged per student, term and subject, and
 * again per student and subject across terms. Each average goes through GetHyokaOfRange and
 * GetDisplayHyokaMark to become a mark.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using zaltaZo.Base.Extensions;
using zaltaZo.Common.Logics;
using zaltaZo.Common.Utils;
using zaltaZo.Data.Constants;
using zaltaZo.Data.Entities;
using zaltaZo.Data.Models;

namespace jalleNo.Common.Logics
{
    public partial class BaseLogic : IBaseLogic, IBLLogic
    {
        /// <summary>
        /// Returns rows with only JIDO_CD, GAKKI_CD, KYOKA_CD and HYOKA_ABC filled: first one per
        /// student, term and subject, then one per student and subject. Any failure is logged and
        /// rethrown as an ApplicationException that wraps the original.
        /// </summary>
        public List<JidoTokutenData> GetJidoKanitaiData(ShukeiDataContext dc, List<TangenData> tangenData, List<JidoData> jidoData, CurrentSettingValues setting)
        {
            var retHenpo = new List<JidoTokutenData>();
            try
            {
                var jidoTokutenDat = _GetJidoKanitaiTokuten(dc, tangenData, jidoData, setting);
                //------
                var heikinData = from kanitai in jidoTokutenDat.ToList()
                                 group kanitai by new { kanitai.JidoData.JIDO_CD, kanitai.GAKKI_CD, kanitai.KYOKA_CD } into gp
                                 select new
                                 {
                                     // Every row reaching this grouping has a HYOKA, because
                                     // _GetJidoKanitaiTokuten skips the rest. So each group counts
                                     // at least 1 and HYOKA is never null here, which lets the
                                     // loop below call HYOKA.Value.
                                     JIDO_CD = gp.Key.JIDO_CD,
                                     GAKKI_CD = gp.Key.GAKKI_CD,
                                     KYOKA_CD = gp.Key.KYOKA_CD,
                                     HYOKA_COUNT = gp.Count(q => q.HYOKA.HasValue),
                                     HYOKA = gp.Count(q => q.HYOKA.HasValue) <= 0 ? (int?)null
                                        : gp.Sum(q => q.HYOKA),
                                 };
                foreach (var heikin in heikinData.ToList())
                {
                    var heikinTmp = new JidoTokutenData();
                    var sumHyokaCount = heikin.HYOKA_COUNT;
                    var HyokaSum = heikin.HYOKA.Value;
                    // The average is rounded to one decimal, halves away from zero. Example: HYOKA
                    // 3 and 2 give 5 / 2 = 2.5, range 3, mark "A". HYOKA 3, 2 and 2 give 7 / 3 =
                    // 2.3, range 2, mark "B".
                    var heikinRate = Math.Round((double)((double)HyokaSum / sumHyokaCount), 1, MidpointRounding.AwayFromZero);
                    // Writes through JidoData right after construction, so that property must
                    // already hold an object.
                    heikinTmp.JidoData.JIDO_CD = heikin.JIDO_CD;
                    heikinTmp.GAKKI_CD = heikin.GAKKI_CD;
                    heikinTmp.KYOKA_CD = heikin.KYOKA_CD;
                    heikinTmp.HYOKA_ABC = this.GetDisplayHyokaMark(this.GetHyokaOfRange(heikinRate));
                    retHenpo.Add(heikinTmp);
                }
                // Dropping GAKKI_CD from the key pools the individual records of all terms, rather
                // than averaging the term averages. Example: term 1 with 3 and 3 and term 2 with 1
                // give 7 / 3 = 2.3, mark "B". Averaging the two term averages 3 and 1 would give
                // 2.0 instead.
                var kyokahenpoData = from kanitai in jidoTokutenDat.ToList()
                                     group kanitai by new { kanitai.JidoData.JIDO_CD, kanitai.KYOKA_CD } into gp
                                     select new
                                     {
                                         JIDO_CD = gp.Key.JIDO_CD,
                                         KYOKA_CD = gp.Key.KYOKA_CD,
                                         HYOKA_COUNT = gp.Count(q => q.HYOKA.HasValue),
                                         HYOKA = gp.Count(q => q.HYOKA.HasValue) <= 0 ? (int?)null
                                         : gp.Sum(q => q.HYOKA),
                                     };
                foreach (var kyokaHenpo in kyokahenpoData.ToList())
                {
                    var heikinTmp = new JidoTokutenData();
                    var sumHyokaCount = kyokaHenpo.HYOKA_COUNT;
                    var HyokaSum = kyokaHenpo.HYOKA.Value;
                    var heikinRate = Math.Round((double)((double)HyokaSum / sumHyokaCount), 1, MidpointRounding.AwayFromZero);
                    heikinTmp.JidoData.JIDO_CD = kyokaHenpo.JIDO_CD;
                    // The pooled rows all get GAKKI_CD 9, while the per-term rows above carry the
                    // term code taken from the units.
                    heikinTmp.GAKKI_CD = 9;
                    heikinTmp.KYOKA_CD = kyokaHenpo.KYOKA_CD;
                    heikinTmp.HYOKA_ABC = this.GetDisplayHyokaMark(this.GetHyokaOfRange(heikinRate));
                    retHenpo.Add(heikinTmp);
                }
            }
            catch (Exception ex)
            {
                LoggerWrap.Error(ex.Message, ex.StackTrace);
                // The original exception stays as the inner exception, so its type and stack are
                // not lost for callers.
                throw new ApplicationException("主体的態度の取得処理に失敗しました。", ex);
            }
            return retHenpo;
        }
        /// <summary>
        /// Does the same work as the context-based overload below, except that the caller supplies
        /// the score records instead of having them loaded.
        /// </summary>
        private List<JidoTokutenData> _GetJidoKanitaiTokuten(List<TOKUTEN_KANITAI_DAT> tokutenData, List<TangenData> tangenData, List<JidoData> jidoData, CurrentSettingValues setting)
        {
            var ret = new List<JidoTokutenData>();
            try
            {
                //---
                var jidoKanitaiList = from jido in jidoData.ToList()

                                      join kanitai in tokutenData.Where(q => q.KANITAI_HYOKA_CD == 99)
                                      on jido.JIDO_CD equals kanitai.JIDO_CD
                                      select new { kanitai, jido };
                // A record whose TANGEN_CD matches no unit of the current TestOtherCd with
                // IS_SYUKEI 1 drops out here. If a code matches several such units, the record
                // yields one row per unit.
                var jidoKanitaiTokutenList = from jidoKanitai in jidoKanitaiList.ToList()
                                            join tangen in tangenData.Where(q => q.TEST_OTHER_CD == setting.TestOtherCd && q.IS_SYUKEI == 1).ToList()
                                            on jidoKanitai.kanitai.TANGEN_CD equals tangen.TANGEN_CD
                                            select new {
                                                JIDO_CD = jidoKanitai.jido.JIDO_CD,
                                                JIDO_NAME = jidoKanitai.jido.JIDO_NAME,
                                                KYOKA_CD = tangen.KYOKA_CD,
                                                GAKKI_CD = tangen.GAKKI_CD,
                                                SYUSSEKI_BANGO = jidoKanitai.jido.SYUSSEKI_BANGO,
                                                TANGEN_CD = tangen.TANGEN_CD,
                                                TANGEN_JYUNKYO_CD = tangen.TANGEN_JYUNKYO_CD,
                                                KANITAI_HYOKA_CD = jidoKanitai.kanitai.KANITAI_HYOKA_CD,
                                                HYOKA = jidoKanitai.kanitai.HYOKA
                                            };
                //---
                foreach (var jidoKanitaiTokuten in jidoKanitaiTokutenList.ToList())
                {
                    JidoTokutenData tokuten = new JidoTokutenData();
                    // Records without a HYOKA are left out entirely. The averaging in
                    // GetJidoKanitaiData relies on this.
                    if (!jidoKanitaiTokuten.HYOKA.HasValue) continue;
                    tokuten.JidoData.JIDO_CD = jidoKanitaiTokuten.JIDO_CD;
                    tokuten.JidoData.SYUSSEKI_BANGO = (int?)jidoKanitaiTokuten.SYUSSEKI_BANGO.Value;
                    tokuten.JidoData.JIDO_NAME = jidoKanitaiTokuten.JIDO_NAME;
                    tokuten.TANGEN_CD = jidoKanitaiTokuten.TANGEN_CD;
                    tokuten.TANGEN_JYUNKYO_CD = jidoKanitaiTokuten.TANGEN_JYUNKYO_CD;
                    tokuten.KYOKA_CD = jidoKanitaiTokuten.KYOKA_CD;
                    tokuten.GAKKI_CD = jidoKanitaiTokuten.GAKKI_CD;
                    tokuten.HYOKA = jidoKanitaiTokuten.HYOKA;
                    ret.Add(tokuten);
                }
            }
            catch (Exception ex)
            {
                LoggerWrap.Error(ex.Message, ex.StackTrace);
                throw new ApplicationException("主体的態度の取得処理に失敗しました。", ex);
            }
            return ret;
        }
        /// <summary>
        /// Loads the records through dc.TOKUTEN_KANITAI_DAT.FindListByJido for the given students,
        /// then filters and joins them like the list-based overload.
        /// </summary>
        private List<JidoTokutenData> _GetJidoKanitaiTokuten(ShukeiDataContext dc, List<TangenData> tangenData, List<JidoData> jidoData, CurrentSettingValues setting)
        {
            var ret = new List<JidoTokutenData>();
            try
            {
                //---
                var jidoKanitaiList = from jido in jidoData.ToList()
                                      join kanitai in dc.TOKUTEN_KANITAI_DAT.FindListByJido(jidoData).Where(q => q.KANITAI_HYOKA_CD == 99)
                                      on jido.JIDO_CD equals kanitai.JIDO_CD

                                      select new { kanitai, jido };
                var jidoKanitaiTokutenList = from jidoKanitai in jidoKanitaiList.ToList()
                                             join tangen in tangenData.Where(q => q.TEST_OTHER_CD == setting.TestOtherCd &&
                                                q.IS_SYUKEI == 1).ToList()
                                             on jidoKanitai.kanitai.TANGEN_CD equals tangen.TANGEN_CD
                                             select new
                                             {
                                                 JIDO_CD = jidoKanitai.jido.JIDO_CD,
                                                 JIDO_NAME = jidoKanitai.jido.JIDO_NAME,
                                                 KYOKA_CD = tangen.KYOKA_CD,
                                                 GAKKI_CD = tangen.GAKKI_CD,
                                                 SYUSSEKI_BANGO = jidoKanitai.jido.SYUSSEKI_BANGO,
                                                 TANGEN_CD = tangen.TANGEN_CD,
                                                 TANGEN_JYUNKYO_CD = tangen.TANGEN_JYUNKYO_CD,
                                                 KANITAI_HYOKA_CD = jidoKanitai.kanitai.KANITAI_HYOKA_CD,
                                                 HYOKA = jidoKanitai.kanitai.HYOKA
                                             };
                //---
                foreach (var jidoKanitaiTokuten in jidoKanitaiTokutenList.ToList())
                {
                    JidoTokutenData tokuten = new JidoTokutenData();
                    if (!jidoKanitaiTokuten.HYOKA.HasValue) continue;
                    tokuten.JidoData.JIDO_CD = jidoKanitaiTokuten.JIDO_CD;
                    tokuten.JidoData.SYUSSEKI_BANGO = (int?)jidoKanitaiTokuten.SYUSSEKI_BANGO.Value;
                    tokuten.JidoData.JIDO_NAME = jidoKanitaiTokuten.JIDO_NAME;
                    tokuten.TANGEN_CD = jidoKanitaiTokuten.TANGEN_CD;
                    tokuten.TANGEN_JYUNKYO_CD = jidoKanitaiTokuten.TANGEN_JYUNKYO_CD;
                    tokuten.KYOKA_CD = jidoKanitaiTokuten.KYOKA_CD;
                    tokuten.GAKKI_CD = jidoKanitaiTokuten.GAKKI_CD;
                    tokuten.HYOKA = jidoKanitaiTokuten.HYOKA;
                    ret.Add(tokuten);
                }
            }
            catch (Exception ex)
            {
                LoggerWrap.Error(ex.Message, ex.StackTrace);
                throw new ApplicationException("主体的態度の取得処理に失敗しました。", ex);
            }
            return ret;
        }



        /// <summary>
        /// Maps only 0 to null; null, negative and positive values pass through unchanged.
        /// </summary>
        protected int? GetIntZeroToNull(int? value)
        {
            if (value != null && value.Value == 0)
            {
                return null;
            }
            return value;
        }
        /// <summary>
        /// Null and 0 both become an empty string; any other value becomes its plain text, e.g. 5
        /// gives "5" and -3 gives "-3".
        /// </summary>
        protected string GetIntZeroToEmptyString(int? value)
        {
            if (this.GetIntZeroToNull(value) == null)
            {
                return string.Empty;
            }
            return value.ToString();
        }
        protected string GetStrNullToEmptyString(string value)
        {
            if (value == null)
            {
                return string.Empty;
            }
            return value;
        }
        /// <summary>
        /// Both operands are ints, so the quotient is truncated before the cast: a sum of 7 over a
        /// count of 2 gives 3. A count of 0 or less gives 0 when zero is true and null otherwise.
        /// </summary>
        protected int? GetAverage(int sumValue, int count, bool zero)
        {
            int? ret = 0;
            if (count > 0)
            {
                ret = (int)((sumValue / count) + 0.005);
            }
            else
            {
                ret = zero == true ? 0 : (int?)null;
            }
            return ret;
        }

        /// <summary>
        /// Reads the key column of the first row only, converted with ToNullOrString(true). An
        /// empty table yields string.Empty. An unknown column makes the DataRow indexer throw,
        /// which is logged as a warning and rethrown unchanged.
        /// </summary>
        public string GetHeikinDataTableValue(DataTable dt, string key)
        {
            string ret = string.Empty;
            try
            {
                if (dt.Rows.Count > 0)
                {
                    foreach (DataRow dr in dt.Rows)
                    {
                        ret = dr[key].ToNullOrString(true);
                        break;
                    }
                }
            }
            catch (Exception ex)
            {
                LoggerWrap.Warning(ex.Message, ex.StackTrace);
                throw;
            }
            return ret;
        }
        /// <summary>
        /// A missing or non-positive haiten, or a missing value, yields 0 when zeroOrNull is true
        /// and null otherwise. Any other value is returned as is, with no check against haiten.
        /// </summary>
        protected int? GetTokutenValue(int? haiten, int? value, bool zeroOrNull)
        {
            if (haiten == null || haiten <= 0)
            {
                return zeroOrNull ? 0 : (int?)null;
            }
            if (value == null)
            {
                return zeroOrNull ? 0 : (int?)null;
            }
            return value;
        }
        /// <summary>
        /// Takes omomi percent of haiten and rounds halves up by adding 0.5 and truncating.
        /// Example: haiten 45 and omomi 30 give 13.5, which becomes 14.0001 and then 14.
        /// </summary>
        protected int GetValueOfOmomi(int haiten, int omomi)
        {
            decimal value = (((decimal)haiten) * ((decimal)omomi / 100));
            return (int)(value + (decimal)0.0001 + (decimal)0.5);
        }

        /// <summary>
        /// Uses the same guards as GetTokutenValue, then applies the GetValueOfOmomi weighting to
        /// value. Example: value 7 and omomi 50 give 3.5, which becomes 4.
        /// </summary>
        public int? GetValidValueOfOmomi(int? haiten, int? value, int omomi, bool zeroOrNull)
        {
            if (haiten == null || haiten <= 0)
            {
                return zeroOrNull ? 0 : (int?)null;
            }
            if (value == null)
            {
                return zeroOrNull ? 0 : (int?)null;
            }
            return (int?)((decimal)value.Value * ((decimal)omomi / 100) + (decimal)0.0001 + (decimal)0.5);
        }


        /// <summary>
        /// Uses the same guards as GetTokutenValue, then returns the percentage truncated toward
        /// zero. Example: value 2 of haiten 3 gives 66.67, which becomes 66.
        /// </summary>
        protected int? GetTotatudo(int? haiten, int? value, bool zeroOrNull)
        {
            if (haiten == null || haiten <= 0)
            {
                return zeroOrNull ? 0 : (int?)null;
            }
            if (value == null)
            {
                return zeroOrNull ? 0 : (int?)null;
            }

            return (int?)((decimal)value.Value / (decimal)haiten.Value * 100);
        }
        /// <summary>
        /// A haiten of 0 returns 0 instead of dividing. Otherwise the percentage is truncated, e.g.
        /// 45 of 60 gives 75.
        /// </summary>
        protected int GetTotatudo(int haiten, int tokuten)
        {
            int totatuRitsu = 0;
            if (haiten != 0)
            {
                totatuRitsu = (int)((decimal)tokuten / (decimal)haiten * 100);
            }
            return totatuRitsu;
        }

        /// <summary>
        /// Values of 2.5 and up give 3, and values from 1.5 up to but not including 2.5 give 2.
        /// Anything else, including NaN, keeps the starting value 1. Example: 2.3 gives 2 and 1.4
        /// gives 1.
        /// </summary>
        protected int GetHyokaOfRange(double hyoka)
        {
            int ret = 1;
            try
            {
                if (hyoka >= 2.5)
                {
                    ret = 3;
                }
                else if (hyoka < 2.5 && hyoka >= 1.5)
                {
                    ret = 2;
                }
                else if (hyoka > 1.5)
                {
                    ret = 1;
                }
            }
            catch (Exception ex)
            {
                LoggerWrap.Warning(ex.Message, ex.StackTrace);
            }
            return ret;
        }
        /// <summary>
        /// Compares against ValueKijyunA first, then ValueKijyunB. Example with A at 80 and B at
        /// 50: 80 gives 3, 79 gives 2, 49 gives 1, and null stays null.
        /// </summary>
        protected int? GetHanteiNumeric(int? totatudo, Hyokakijyun setting)
        {
            if (totatudo == null)
                return null;
            if (totatudo >= setting.ValueKijyunA)
                return 3;
            if (totatudo >= setting.ValueKijyunB)
                return 2;
            return 1;
        }
        /// <summary>
        /// Uses the same thresholds as GetHanteiNumeric but returns the display strings from
        /// setting. Its input cannot be null.
        /// </summary>
        protected string GetHanteiABC(int totatudo, Hyokakijyun setting)
        {
            if (totatudo >= setting.ValueKijyunA)
                return setting.DispKijyunA;
            if (totatudo >= setting.ValueKijyunB)
                return setting.DispKijyunB;
            return setting.DispKijyunC;
        }
        /// <summary>
        /// Public entry that passes straight through to the protected _GetDisplayHyokaMark.
        /// </summary>
        public string GetDisplayHyokaMark(int? hyoka)
        {
            return this._GetDisplayHyokaMark(hyoka);
        }
        /// <summary>
        /// 3 maps to "A" and 2 maps to "B". Any other positive value, such as 1 or 5, maps to "C".
        /// -1 and -2 map to the two invalid-sign constants. Null, 0 and any other negative value
        /// give an empty string.
        /// </summary>
        protected string _GetDisplayHyokaMark(int? hyoka)
        {
            string ret = string.Empty;
            if (hyoka != null && hyoka > 0)
            {
                if (hyoka == 3)
                {
                    ret = "A";
                }
                else if (hyoka == 2)
                {
                    ret = "B";
                }
                else
                {
                    ret = "C";
                }
            }
            else if (hyoka == -1)
            {
                ret = Constants.REPORT_INVALID_SIGN;
            }
            else if (hyoka == -2)
            {
                ret = Constants.REPORT_INVALID_SIGN2;
            }
            return ret;
        }
    }
}
