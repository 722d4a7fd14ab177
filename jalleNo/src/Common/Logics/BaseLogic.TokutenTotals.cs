/*
 * Builds per-pupil, per-unit score records (JidoTokutenData) by joining pupil rows to score rows
 * on JIDO_CD and then to unit rows on TANGEN_CD, keeping only units whose TEST_OTHER_CD equals
 * setting.TestOtherCd. GetJidoRawTokutenData returns unweighted scores. The two
 * _GetJidoTokutenOfOmomi overloads also keep only units with IS_SYUKEI == 1, scale scores and
 * point allocations by each unit's OMOMI, and recompute HAITEN_GOKEI through
 * GetHaitenGokeiForTokuten. _GetJidoTotatudoData narrows the weighted list to one subject or loops
 * over every subject, builds records for each term code, and can append yearly records; the three
 * public Totatudo methods only choose its two flags. Every method logs a failure and rethrows it
 * as ApplicationException, so a deep failure arrives wrapped once per level it passed through.
 */
using System;
using System.Collections.Generic;
using System.Linq;

using zaltaZo.Common.Utils;
using zaltaZo.Common.Logics;
using zaltaZo.Data.Entities;
using zaltaZo.Data.Models;

using System.Data.SqlClient;
using System.Data;

namespace jalleNo.Common.Logics
{
    public partial class BaseLogic : IBaseLogic, IBLLogic
    {
       /// <summary>
        /// 生得点を取得する
        /// </summary>
        /// <param name="dc"></param>
        /// <param name="tangenData"></param>
        /// <param name="jidoData"></param>
        /// <returns></returns>
        public List<JidoTokutenData> GetJidoRawTokutenData(zaltaZo.Data.Models.ShukeiDataContext dc, List<zaltaZo.Data.Entities.TangenData> tangenData, List<JidoData> jidoData, CurrentSettingValues setting)
        {
            // Stays empty, and is returned as such, when no pupil has a score row in a unit of the
            // current test type that passes the checks below.
            List<JidoTokutenData> serachData = new List<JidoTokutenData>();
            try
            {
                var rawTokuten = dc.TOKUTEN_DAT.FindListByJidoAndTangen(jidoData, tangenData);
                var fromTokuten = rawTokuten.Count();
                // FindListByJidoAndTangen is called again here when the query is built, and its
                // rows are joined only when joimData2 is enumerated in the loop below.
                var JidoAndTokuten = from jido in jidoData.ToList()
                                     join tokuten in dc.TOKUTEN_DAT.FindListByJidoAndTangen(jidoData, tangenData)
                                     on jido.JIDO_CD equals tokuten.JIDO_CD
                                     select new
                                     {
                                         tokuten = tokuten,
                                         jido = jido,
                                     };

                // A score row whose TANGEN_CD matches no unit of the current test type drops out
                // of this inner join, and a pupil with two score rows for one unit yields two
                // records.
                var joimData2 = from jidoTokuten in JidoAndTokuten
                                join tangen in tangenData.Where(q => q.TEST_OTHER_CD == setting.TestOtherCd).ToList()
                                on jidoTokuten.tokuten.TANGEN_CD equals tangen.TANGEN_CD
                                select new
                                {
                                    // The constructor gets the unit's HaitenList keys with the raw
                                    // score row; pupil identity goes into a fresh JidoData
                                    // carrying only JIDO_CD, SYUSSEKI_BANGO and JIDO_NAME from the
                                    // source pupil.
                                    jidoData = new JidoTokutenData(
                                    Enumerable.ToList(tangen.HaitenList.Keys),
                                    jidoTokuten.tokuten)
                                    {
                                        JidoData = new JidoData()
                                        {
                                            JIDO_CD = jidoTokuten.jido.JIDO_CD,
                                            SYUSSEKI_BANGO = jidoTokuten.jido.SYUSSEKI_BANGO,
                                            JIDO_NAME = jidoTokuten.jido.JIDO_NAME,
                                        },
                                        TANGEN_CD = tangen.TANGEN_CD,
                                        TANGEN_JYUNKYO_CD = tangen.TANGEN_JYUNKYO_CD,
                                        KYOKA_CD = tangen.KYOKA_CD,
                                        GAKKI_CD = tangen.GAKKI_CD,
                                        TOKUTEN_GOKEI = jidoTokuten.tokuten.TOKUTEN_GOKEI,
                                        SYUKKETU = jidoTokuten.tokuten.IS_SYUKKETU,
                                        HAITEN_GOKEI = tangen.HAITEN_GOKEI,
                                    },
                                };
                
                foreach (var jidoTestNaiyo in joimData2.ToList())
                {
                    // A record is kept when it has a score total or when SYUKKETU is 1; for
                    // example TOKUTEN_GOKEI null with SYUKKETU 0 is dropped, while null with
                    // SYUKKETU 1 is kept.
                    if (jidoTestNaiyo.jidoData.TOKUTEN_GOKEI.HasValue || jidoTestNaiyo.jidoData.SYUKKETU == 1)
                    {
                        // Units without a HAITEN_GOKEI are skipped whatever the score, so every
                        // returned record carries a non-null HAITEN_GOKEI.
                        if (jidoTestNaiyo.jidoData.HAITEN_GOKEI.HasValue)
                        {
                            serachData.Add(jidoTestNaiyo.jidoData);
                        }
                    }
                }
            }
            catch (Exception exc)
            {
                LoggerWrap.Error(exc.Message, exc.StackTrace);
                // The original exception is kept as InnerException, so callers always receive
                // ApplicationException whatever the underlying error was.
                throw new ApplicationException("得点の取得処理に失敗しました。", exc);
            }
            return serachData;
        }
        /// <summary>
        /// ウェイト付きデータを取得する
        /// </summary>
        /// <param name="tokutenData"></param>
        /// <param name="tangenData"></param>
        /// <param name="jidoData"></param>
        /// <returns></returns>
        public List<JidoTokutenData> _GetJidoTokutenOfOmomi(List<TOKUTEN_DAT> tokutenData, List<TangenData> tangenData, List<JidoData> jidoData, CurrentSettingValues setting)
        {
            // Works on an already-loaded score list rather than a data context; the result holds
            // weighted totals and weighted allocation lists for counted units only.
            List<JidoTokutenData> serachData = new List<JidoTokutenData>();
            try
            {
                var JidoAndTokuten = from jido in jidoData.ToList()
                                     join tokuten in tokutenData
                                     on jido.JIDO_CD equals tokuten.JIDO_CD
                                     select new
                                     {
                                         tokuten = tokuten,
                                         jido = jido,
                                     };

                // Materialized once so the join below reuses the filtered unit list instead of
                // re-filtering tangenData.
                List<TangenData> query = tangenData.Where(q => q.TEST_OTHER_CD == setting.TestOtherCd && q.IS_SYUKEI == 1).ToList();
                var joimData2 = from jidoTokuten in JidoAndTokuten
                                join tangen in query
                                on jidoTokuten.tokuten.TANGEN_CD equals tangen.TANGEN_CD
                                select new
                                {
                                    // Weighting happens in the projection: PutWeightToTokuten
                                    // scales the score row, PutWeightToList the allocation list
                                    // and GetValidValueOfOmomi the total, all with the unit's
                                    // OMOMI, and the total is weighted against the unit's own
                                    // HAITEN_GOKEI before the loop replaces it. OMOMI.Value throws
                                    // when a counted unit has no weight; since the query is
                                    // deferred, that happens during ToList below, inside the try.
                                    jidoData = new JidoTokutenData(
                                    Enumerable.ToList(tangen.HaitenList.Keys),
                                    PutWeightToTokuten(tangen.HaitenList,jidoTokuten.tokuten,tangen.OMOMI.Value) )
                                    {
                                        JidoData = new JidoData()
                                        {
                                            JIDO_CD = jidoTokuten.jido.JIDO_CD,
                                            SYUSSEKI_BANGO = jidoTokuten.jido.SYUSSEKI_BANGO,
                                            JIDO_NAME = jidoTokuten.jido.JIDO_NAME,
                                        },
                                        TANGEN_CD = tangen.TANGEN_CD,
                                        TANGEN_JYUNKYO_CD = tangen.TANGEN_JYUNKYO_CD,
                                        KYOKA_CD = tangen.KYOKA_CD,
                                        GAKKI_CD = tangen.GAKKI_CD,
                                        SYUKKETU = jidoTokuten.tokuten.IS_SYUKKETU,
                                        TOKUTEN_GOKEI = GetValidValueOfOmomi(tangen.HAITEN_GOKEI, jidoTokuten.tokuten.TOKUTEN_GOKEI, tangen.OMOMI.Value, false),
                                        HAITEN_GOKEI = tangen.HAITEN_GOKEI,
                                        HaitenList = PutWeightToList(tangen.HaitenList,tangen.OMOMI.Value),
                                    },
                                    omomi = tangen.OMOMI,
                                };
                // ウェイト付き得点データの取得
                foreach (var jidoTestNaiyo in joimData2.ToList())
                {
                    // This test sees the total already returned by GetValidValueOfOmomi, so a
                    // weighted total of null survives only when SYUKKETU is 1.
                    if (jidoTestNaiyo.jidoData.TOKUTEN_GOKEI.HasValue || jidoTestNaiyo.jidoData.SYUKKETU == 1)
                    {
                        if (jidoTestNaiyo.jidoData.HAITEN_GOKEI.HasValue)
                        {
                            // The maximum is recomputed by the record itself from the
                            // GetKantenMaster result, which is fetched again for every kept
                            // record; the unit's original HAITEN_GOKEI is then overwritten.
                            int? tokutenGokei = jidoTestNaiyo.jidoData.GetHaitenGokeiForTokuten(GetKantenMaster());
                            jidoTestNaiyo.jidoData.HAITEN_GOKEI = tokutenGokei;
                            serachData.Add(jidoTestNaiyo.jidoData);
                        }
                    }
                }
            }
            catch (Exception exc)
            {
                LoggerWrap.Error(exc.Message, exc.StackTrace);
                // A missing OMOMI on a counted unit reaches the caller through this wrapper, as
                // InvalidOperationException inside ApplicationException.
                throw new ApplicationException("得点の取得処理に失敗しました。", exc);
            }
            return serachData;
        }

        /// <summary>
        /// ウェイト付きデータを取得する
        /// </summary>
        /// <param name="dc"></param>
        /// <param name="tangenData"></param>
        /// <param name="jidoData"></param>
        /// <returns></returns>
        public List<JidoTokutenData> _GetJidoTokutenOfOmomi(zaltaZo.Data.Models.ShukeiDataContext dc, List<TangenData> tangenData, List<JidoData> jidoData, CurrentSettingValues setting)
        {
            // Gives the same kind of result as the list overload, but loads the score rows through
            // the context first.
            List<JidoTokutenData> serachData = new List<JidoTokutenData>();
            try
            {
                // The inner ToList runs the fetch as soon as the query is built, so the context is
                // read once here rather than during enumeration.
                var JidoAndTokuten = from jido in jidoData.ToList()
                                     join tokuten in dc.TOKUTEN_DAT.FindListByJidoAndTangen(jidoData, tangenData).ToList()
                                     on jido.JIDO_CD equals tokuten.JIDO_CD
                                     select new
                                     {
                                         tokuten = tokuten,
                                         jido = jido,
                                     };

                // Same unit filter as the list overload: current test type and IS_SYUKEI equal to
                // 1.
                List<TangenData> query = tangenData.Where(q => q.TEST_OTHER_CD == setting.TestOtherCd && q.IS_SYUKEI == 1).ToList();
                var joimData2 = from jidoTokuten in JidoAndTokuten
                                join tangen in query
                                on jidoTokuten.tokuten.TANGEN_CD equals tangen.TANGEN_CD
                                select new
                                {
                                    // Unlike the list overload, TOKUTEN_GOKEI is copied raw in
                                    // this projection, and the unit's OMOMI is carried alongside
                                    // as omomi so the loop can weight the total later.
                                    jidoData = new JidoTokutenData(
                                    Enumerable.ToList(tangen.HaitenList.Keys),
                                    PutWeightToTokuten(tangen.HaitenList, jidoTokuten.tokuten, tangen.OMOMI.Value))
                                    {
                                        JidoData = new JidoData()
                                        {
                                            JIDO_CD = jidoTokuten.jido.JIDO_CD,
                                            SYUSSEKI_BANGO = jidoTokuten.jido.SYUSSEKI_BANGO,
                                            JIDO_NAME = jidoTokuten.jido.JIDO_NAME,
                                        },
                                        TANGEN_CD = tangen.TANGEN_CD,
                                        TANGEN_JYUNKYO_CD = tangen.TANGEN_JYUNKYO_CD,
                                        KYOKA_CD = tangen.KYOKA_CD,
                                        GAKKI_CD = tangen.GAKKI_CD,
                                        SYUKKETU = jidoTokuten.tokuten.IS_SYUKKETU,
                                        HAITEN_GOKEI = tangen.HAITEN_GOKEI,
                                        TOKUTEN_GOKEI = jidoTokuten.tokuten.TOKUTEN_GOKEI,
                                        HaitenList = PutWeightToList(tangen.HaitenList, tangen.OMOMI.Value),
                                    },
                                    omomi = tangen.OMOMI,
                                };
                // ウェイト付き得点データの取得
                foreach (var jidoTestNaiyo in joimData2.ToList())
                {
                    // The keep-or-drop test here uses the raw score total, because weighting only
                    // happens after the record has been accepted.
                    if (jidoTestNaiyo.jidoData.TOKUTEN_GOKEI.HasValue || jidoTestNaiyo.jidoData.SYUKKETU == 1)
                    {
                        if (jidoTestNaiyo.jidoData.HAITEN_GOKEI.HasValue)
                        {
                            // The score is weighted against the unit's own maximum, as in the
                            // list overload above, before the maximum is recalculated.
                            jidoTestNaiyo.jidoData.TOKUTEN_GOKEI = GetValidValueOfOmomi(jidoTestNaiyo.jidoData.HAITEN_GOKEI, jidoTestNaiyo.jidoData.TOKUTEN_GOKEI, jidoTestNaiyo.omomi.Value, false);
                            // GetKantenMaster is called once for each kept record, just as in the
                            // list overload.
                            jidoTestNaiyo.jidoData.HAITEN_GOKEI = jidoTestNaiyo.jidoData.GetHaitenGokeiForTokuten(GetKantenMaster());
                            serachData.Add(jidoTestNaiyo.jidoData);
                        }
                    }
                }
            }
            catch (Exception exc)
            {
                LoggerWrap.Error(exc.Message, exc.StackTrace);
                // Wrapping here means a failed fetch and a missing OMOMI look alike to callers
                // except through InnerException.
                throw new ApplicationException("得点の取得処理に失敗しました。", exc);
            }
            return serachData;
        }

        /// <summary>
        /// 年間到達度付きの到達度の生データを取得する
        /// </summary>
        /// <param name="tokutenData"></param>
        /// <param name="tangenData"></param>
        /// <param name="jidoData"></param>
        /// <param name="setting"></param>
        /// <returns></returns>
        public List<JidoTokutenData> GetJidoTotatudoDataWithNenkan(List<TOKUTEN_DAT> tokutenData, List<TangenData> tangenData, List<JidoData> jidoData, CurrentSettingValues setting)
        {
            List<JidoTokutenData> retData = new List<JidoTokutenData>();
            try
            {
                // isNenkan true adds yearly records; isAllKyoka false restricts the work to
                // setting.KyokaCd.
                retData = this._GetJidoTotatudoData(tokutenData, tangenData, jidoData, setting, true, false);
            }
            catch (Exception exc)
            {
                LoggerWrap.Error(exc.Message, exc.StackTrace);
                // The worker already wraps its own failures, so callers get this exception around
                // the worker's, which in turn wraps the weighting step's.
                throw new ApplicationException("到達度（年間あり）の取得処理に失敗しました。", exc);
            }
            return retData;
        }


        /// <summary>
        /// 全教科の年間到達度付きの到達度の生データを取得する
        /// </summary>
        /// <param name="tokutenData"></param>
        /// <param name="tangenData"></param>
        /// <param name="jidoData"></param>
        /// <param name="setting"></param>
        /// <returns></returns>
        public List<JidoTokutenData> GetJidoTotatudoDataAllKyoka(List<TOKUTEN_DAT> tokutenData, List<TangenData> tangenData, List<JidoData> jidoData, CurrentSettingValues setting)
        {
            List<JidoTokutenData> retData = new List<JidoTokutenData>();
            try
            {
                // Both flags true: every subject from GetKyokaData gets term records and yearly
                // records.
                retData = this._GetJidoTotatudoData(tokutenData, tangenData, jidoData, setting, true, true);
            }
            catch (Exception exc)
            {
                LoggerWrap.Error(exc.Message, exc.StackTrace);
                // Uses the same message as the selected-subject variant, so the text alone does
                // not tell which of the two failed.
                throw new ApplicationException("到達度（年間あり）の取得処理に失敗しました。", exc);
            }
            return retData;
        }


        /// <summary>
        /// 年間到達度付きの到達度の生データを取得する
        /// </summary>
        /// <param name="dc"></param>
        /// <param name="tangenData"></param>
        /// <param name="jidoData"></param>
        /// <param name="setting"></param>
        /// <returns></returns>
        public List<JidoTokutenData> GetJidoTotatudoDataWithNenkan(zaltaZo.Data.Models.ShukeiDataContext dc, List<zaltaZo.Data.Entities.TangenData> tangenData, List<JidoData> jidoData, CurrentSettingValues setting)
        {
            List<JidoTokutenData> retData = new List<JidoTokutenData>();
            try
            {
                // Same flags as the list overload, handing the data context on in place of loaded
                // score rows.
                retData = this._GetJidoTotatudoData(dc, tangenData, jidoData, setting, true, false);
            }
            catch (Exception exc)
            {
                LoggerWrap.Error(exc.Message, exc.StackTrace);
                throw new ApplicationException("到達度（年間あり）の取得処理に失敗しました。", exc);
            }
            return retData;
        }

        /// <summary>
        /// 到達度付きの児童の生データを取得する
        /// </summary>
        /// <param name="tokutenData"></param>
        /// <param name="tangenData"></param>
        /// <param name="jidoData"></param>
        /// <param name="setting"></param>
        /// <param name="isNenkan"></param>
        /// <param name="isAllKyoka"></param>
        /// <returns></returns>
        private List<JidoTokutenData> _GetJidoTotatudoData(List<TOKUTEN_DAT> tokutenData, List<TangenData> tangenData, List<JidoData> jidoData, CurrentSettingValues setting, bool isNenkan, bool isAllKyoka)
        {
            List<JidoTokutenData> tokutenDataList = new List<JidoTokutenData>();
            // Collects term records and, when isNenkan, yearly records across every subject
            // processed; returned empty if no subject yields any.
            List<JidoTokutenData> retJidoData = new List<JidoTokutenData>();
            try
            {
                // All later steps work from this weighted, counted-unit list, while jidoData is
                // passed on unchanged to the record builders.
                tokutenDataList = this._GetJidoTokutenOfOmomi(tokutenData, tangenData, jidoData, setting);
                // isAllKyoka chooses between looping over every subject and handling only
                // setting.KyokaCd.
                if (isAllKyoka) {
                    // すべての教科で到達度を算出する
                    foreach (KyokaData kyoka in GetKyokaData()) {
                        // この教科のデータに絞り込み
                        List<JidoTokutenData> condKyokaData = tokutenDataList.Where(x => x.KYOKA_CD == kyoka.KYOKA_CD).ToList();

                        // The term codes depend only on setting.GakkiseiCd and the fixed 9, so
                        // each subject gets the same list, although it is recomputed on every pass
                        // of the subject loop.
                        int[] gakkiCodeList = this.GetListGakkiCode(setting.GakkiseiCd, 9);
                        foreach (int gakkiCode in gakkiCodeList) {
                            // Each term's records are appended in the order of gakkiCodeList,
                            // after all records from subjects handled earlier.
                            retJidoData.AddRange(this.CreateJidoTotatudoData(jidoData, condKyokaData, gakkiCode));
                        }
                        if (isNenkan) {
                            // CreateNenkanData receives the whole accumulated list, which by now
                            // includes earlier subjects' term and yearly records, together with
                            // the current subject code.
                            retJidoData.AddRange(this.CreateNenkanData(retJidoData, jidoData, kyoka.KYOKA_CD));
                        }
                    }
                } else {
                    // 選択教科で到達度を算出
                    // 教科コードで絞り込み
                    List<JidoTokutenData> condKyokaData = tokutenDataList.Where(x => x.KYOKA_CD == setting.KyokaCd).ToList();

                    // 学期、年間分をまとめて紐づけして返却
                    int[] gakkiCodeList = this.GetListGakkiCode(setting.GakkiseiCd, 9);
                    foreach (int gakkiCode in gakkiCodeList) {
                        // Term records for the selected subject only, appended in the order the
                        // term codes were returned.
                        retJidoData.AddRange(this.CreateJidoTotatudoData(jidoData, condKyokaData, gakkiCode));
                    }
                    if (isNenkan) {
                        // Here retJidoData holds only this subject's term records when the yearly
                        // records are built, and they are appended after them.
                        retJidoData.AddRange(this.CreateNenkanData(retJidoData, jidoData, setting.KyokaCd));
                    }
                }
            }
            catch (Exception exc)
            {
                LoggerWrap.Error(exc.Message, exc.StackTrace);
                // Logged again at this level, so one failure can appear in the log once per
                // wrapping method it passed through.
                throw new ApplicationException("到達度の取得処理に失敗しました。", exc);
            }
            return retJidoData;
        }
    }
}
