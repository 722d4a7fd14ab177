/*
 * Builds automatic per-child achievement data and attitude ratings for a class. Score rows for the
 * given children and units are loaded once and weighted. They are then filtered by subject and
 * summed per term by CreateJidoTotatudoData. CreateNenkanData can fold those term rows into one
 * year row tagged with term code 9. GetJidoKanitaiData averages individual attitude ratings per
 * child, term and subject, and again per child and subject for the year, then turns each average
 * into a display mark. Both entry points log any exception and rethrow it wrapped in
 * ApplicationException.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using zaltaZo.Common.Utils;
using zaltaZo.Data.Models;
using zaltaZo.Data.Entities;
using zaltaZo.Common.Logics;
using zaltaZo.Data;
using zaltaZo.Data.Constants;
using System.Diagnostics;
using zaltaZo;

namespace jalleNo.Common.Logics
{
    /// <summary>
    /// ビジネスロジック基底クラス
    /// </summary>
    public partial class BaseLogic : IBaseLogic, IBLLogic
    {
        #region 自動評定処理
        /// <summary>
        /// 自動評定後の到達度データを取得する
        /// </summary>
        /// <param name="dc"></param>
        /// <param name="tangenData">単元データのリスト</param>
        /// <param name="jidoData">児童データのリスト</param>
        /// <param name="setting">現在の設定クラス</param>
        /// <param name="isNenkan">年間に登録するか</param>
        /// <param name="isAllKyoka">全教科対象とするか</param>
        /// <returns>自動評定後の到達度データのリスト</returns>
        /// <exception cref="System.ApplicationException">
        /// 到達度の取得処理に失敗した場合
        /// </exception>
        private List<JidoTokutenData> _GetJidoTotatudoData(ShukeiDataContext dc, List<TangenData> tangenData, List<JidoData> jidoData, CurrentSettingValues setting, bool isNenkan, bool isAllKyoka)
        {
            List<JidoTokutenData> tokutenDataAll = new List<JidoTokutenData>();
            List<JidoTokutenData> resultAll = new List<JidoTokutenData>();

            try
            {
                // Scores for all given children and units are read from the score table only here
                // and weighted by _GetJidoTokutenOfOmomi; each branch below just filters this list
                // by subject code.
                tokutenDataAll = _GetJidoTokutenOfOmomi(dc.TOKUTEN_DAT.FindListByJidoAndTangen(jidoData, tangenData).ToList(), tangenData, jidoData, setting);
                if (isAllKyoka)
                {
                    // 全教科の到達度を算出する
                    foreach (var kyoka in GetKyokaData())
                    {
                        var tokutenData = tokutenDataAll.Where(x => x.KYOKA_CD == kyoka.KYOKA_CD).ToList();
                        // The term codes depend only on the term-system setting, so each subject
                        // gets one CreateJidoTotatudoData call per term, and each call returns one
                        // row per child.
                        int[] gakkiList = GetListGakkiCode(setting.GakkiseiCd, 9);
                        foreach (int gakkiCd in gakkiList)
                        {
                            resultAll.AddRange(CreateJidoTotatudoData(jidoData, tokutenData, gakkiCd));
                        }
                        // resultAll here also holds earlier subjects' term and year rows.
                        // CreateNenkanData filters by subject code, so only this subject's rows
                        // feed its year totals.
                        if (isNenkan)
                        {
                            // 学期を除く教科は年間のデータを生成する
                            resultAll.AddRange(CreateNenkanData(resultAll, jidoData, kyoka.KYOKA_CD));
                        }
                    }
                }
                else
                {
                    // 選択中の科目の到達度を算出する
                    var tokutenData = tokutenDataAll.Where(x => x.KYOKA_CD == setting.KyokaCd).ToList();
                    int[] gakkiList = GetListGakkiCode(setting.GakkiseiCd, 9);
                    foreach (int gakkiCd in gakkiList)
                    {
                        resultAll.AddRange(CreateJidoTotatudoData(jidoData, tokutenData, gakkiCd));
                    }
                    if (isNenkan)
                    {
                        // 学期を除く教科は年間のデータを生成する
                        resultAll.AddRange(CreateNenkanData(resultAll, jidoData, setting.KyokaCd));
                    }
                }                
            }
            catch (Exception ex)
            {
                // The failure is logged with its stack trace before wrapping, so callers see an
                // ApplicationException whose InnerException is the original error.
                LoggerWrap.Error(ex.Message, ex.StackTrace);
                throw new ApplicationException("到達度の取得処理に失敗しました。", ex);
            }

            return resultAll;
        }

        /// <summary>
        /// 児童ごとの到達度データを作成する
        /// </summary>
        /// <param name="jidoData">児童データリスト</param>
        /// <param name="jidoTokutenData">児童ごとの到達度情報リスト</param>
        /// <returns>児童ごとの到達度データリスト</returns>
        private List<JidoTokutenData> CreateJidoTotatudoData(List<JidoData> jidoData, List<JidoTokutenData> jidoTokutenData, int gakkiCd)
        {
            var resultList = new List<JidoTokutenData>();
            // Every child gets a row even when no score rows match. Such a row keeps the KYOKA_CD
            // and GAKKI_CD a new JidoTokutenData starts with, and its lists stay unset.
            foreach (var jido in jidoData)
            {
                var jidoTotatuData = new JidoTokutenData();
                jidoTotatuData.JidoData = jido;
                // Only this term's rows for this child whose SYUKKETU is 0 are summed, so several
                // units in one term each add their allotment and points to the same row.
                foreach (var tokutenData in jidoTokutenData.Where(x => x.GAKKI_CD == gakkiCd && x.JidoData.JIDO_CD == jido.JIDO_CD && x.SYUKKETU == 0))
                {
                    int? totalHaitenGokei = 0;
                    foreach (int kantenCd in tokutenData.HaitenList.Keys)
                    {
                        // An allotment is added only when the row has a score for that kanten, so
                        // unscored tests do not lower the ratio. Example: allotment 20 with score
                        // 15, plus allotment 30 with no score, gives HaitenList 20 and TokutenList
                        // 15.
                        if (tokutenData.TokutenList[kantenCd].HasValue)
                        {
                            // 観点評価が未登録や再登録実施などで残っていないかチェック
                            if (!jidoTotatuData.HaitenList[kantenCd].HasValue && tokutenData.HaitenList[kantenCd].HasValue)
                            {
                                // 観点別配点が未登録の場合は0で初期化する
                                jidoTotatuData.HaitenList[kantenCd] = 0;
                            }
                            // 観点別配点
                            jidoTotatuData.HaitenList[kantenCd] += tokutenData.HaitenList[kantenCd] ?? 0;
                            totalHaitenGokei += tokutenData.HaitenList[kantenCd] ?? 0;
                        }
                        // 観点別素点
                        if (!jidoTotatuData.TokutenList[kantenCd].HasValue)
                        {
                            if (tokutenData.TokutenList[kantenCd].HasValue)
                            {
                                // 観点別素点が未登録の場合は0で初期化する
                                jidoTotatuData.TokutenList[kantenCd] = 0;
                            }
                        }
                        // Adding to a null int? yields null. Without the zero set above, the slot
                        // would stay null, and this rule also keeps a kanten with no score at all
                        // as null rather than 0.
                        jidoTotatuData.TokutenList[kantenCd] += tokutenData.TokutenList[kantenCd] ?? 0;
                    }
                    // Subject and term are copied from the last matched row. All matched rows
                    // share the term, and the caller passes rows of a single subject.
                    jidoTotatuData.KYOKA_CD = tokutenData.KYOKA_CD;
                    jidoTotatuData.GAKKI_CD = tokutenData.GAKKI_CD;
                    if (totalHaitenGokei.HasValue)
                    {
                        if (!jidoTotatuData.HAITEN_GOKEI.HasValue)
                        {
                            jidoTotatuData.HAITEN_GOKEI = 0;
                        }
                        // The total allotment is each row's GetHaitenGokeiForTokuten over the
                        // kanten master, summed across the matched rows.
                        jidoTotatuData.HAITEN_GOKEI += tokutenData.GetHaitenGokeiForTokuten(GetKantenMaster());
                    }
                    // 観点別評価データが存在しないと、観点別到達度合計が存在しない
                    if (tokutenData.TOKUTEN_GOKEI != null)
                    {
                        if (!jidoTotatuData.TOKUTEN_GOKEI.HasValue)
                        {
                            jidoTotatuData.TOKUTEN_GOKEI = 0;
                        }
                        jidoTotatuData.TOKUTEN_GOKEI += tokutenData.TOKUTEN_GOKEI;
                    }
                }
                // 観点別到達度を算出する
                for (int i = 1; i <= Constants.KantenCount; i++)
                {
                    // Ratios are computed for kanten codes 1 to KantenCount inclusive, so the
                    // lists are indexed by kanten code from 1. Null allotments or points reach
                    // GetTotatudo unchanged.
                    jidoTotatuData.TotatudoList[i] = GetTotatudo(jidoTotatuData.HaitenList[i], jidoTotatuData.TokutenList[i],false);
                }
                // 到達度合計を算出する
                jidoTotatuData.TOTATUDO_GOKEI = GetTotatudo(jidoTotatuData.HAITEN_GOKEI, jidoTotatuData.TOKUTEN_GOKEI,false);
                resultList.Add(jidoTotatuData);
            }
            return resultList;
        }

        /// <summary>
        /// 年間到達度用のデータを作成する
        /// </summary>
        /// <param name="gakkiTokutenData">学期末の到達度データリスト</param>
        /// <param name="jidoList">児童データリスト</param>
        /// <param name="kyokaCd">教科コード</param>
        /// <returns>年間到達度のデータリスト</returns>
        private List<JidoTokutenData> CreateNenkanData(List<JidoTokutenData> gakkiTokutenData, List<JidoData> jidoList, int kyokaCd)
        {
            var resultGakkimaList = new List<JidoTokutenData>();
            foreach (var jido in jidoList)
            {
                var yearData = new JidoTokutenData();
                yearData.JidoData = jido;
                yearData.KYOKA_CD = kyokaCd;
                // The year row uses term code 9, the same code the caller passes to
                // GetListGakkiCode.
                yearData.GAKKI_CD = 9;
                // gakkiTokutenData is the caller's accumulated list, so this filter keeps only
                // this child's rows for this subject.
                var jidoGakka = gakkiTokutenData.Where(x => x.JidoData.JIDO_CD == jido.JIDO_CD && x.KYOKA_CD == kyokaCd).ToList();
                for (int i = 1; i <= Constants.KantenCount; i++)
                {
                    // 配点もしくは素点がnullの場合はnullにする
                    if (jidoGakka.Select(x => x.HaitenList[i]).Where(x => x.HasValue).Any())
                    {
                        // Enumerable.Sum over int? skips nulls, so term allotments 20, null and 30
                        // give 50. The guard keeps a kanten null when no term has a value, rather
                        // than letting Sum return 0.
                        yearData.HaitenList[i] = jidoGakka.Select(x => x.HaitenList[i]).Sum();
                    }

                    if (jidoGakka.Select(x => x.TokutenList[i]).Where(x => x.HasValue).Any())
                    {
                        yearData.TokutenList[i] = jidoGakka.Select(x => x.TokutenList[i]).Sum();
                    }
                    yearData.TotatudoList[i] = GetTotatudo(yearData.HaitenList[i], yearData.TokutenList[i],false);
                }

                var kantenMaster = GetKantenMaster();
                var kantenMasterList = kantenMaster.Where(x => x.KANTEN_CD != Constants.KantenCdRating).ToList();
                // These totals have no guard, so Sum returns 0 when every term total is null or
                // the child has no rows.
                yearData.HAITEN_GOKEI = jidoGakka.Select(x=>x.HAITEN_GOKEI).Sum();
                yearData.TOKUTEN_GOKEI = jidoGakka.Select(x => x.TOKUTEN_GOKEI).Sum();
                yearData.TOTATUDO_GOKEI = GetTotatudo(yearData.HAITEN_GOKEI, yearData.TOKUTEN_GOKEI,false);
                // A year row is kept only when GetTotatudo yields a value for the totals; children
                // without one get no year row.
                if (yearData.TOTATUDO_GOKEI.HasValue)
                {
                    resultGakkimaList.Add(yearData);
                }
            }
            return resultGakkimaList;
        }
        #endregion

        #region 評定処理

        /// <summary>
        /// 児童評価データ(主体的態度)を取得する
        /// </summary>
        /// <param name="tokutenData">到達度観点データ</param>
        /// <param name="tangenData">単元のリスト</param>
        /// <param name="jidoData">児童のリスト</param>
        /// <param name="setting">現在の学期を含む値</param>
        /// <returns>児童評価情報データのリスト</returns>
        /// <exception cref="System.ApplicationException">
        /// 主体的態度の取得処理に失敗した場合
        /// </exception>
        public List<JidoTokutenData> GetJidoKanitaiData(List<TOKUTEN_KANITAI_DAT> tokutenData, List<TangenData> tangenData, List<JidoData> jidoData, 
            CurrentSettingValues setting)
        {
            var kanitaiData = new List<JidoTokutenData>();
            var resultHyokaList = new List<JidoTokutenData>();

            try
            {
                // _GetJidoKanitaiTokuten produces entries carrying child, term, subject and a
                // HYOKA rating. The same list feeds both groupings below.
                kanitaiData = _GetJidoKanitaiTokuten(tokutenData, tangenData, jidoData, setting);
                // 学期ごとの評価を求める
                var jidoHyokagk = from kanitai in kanitaiData.ToList()
                                  group kanitai by new { kanitai.JidoData.JIDO_CD,kanitai.GAKKI_CD ,kanitai.KYOKA_CD} into gp
                                  select new {
                                      // HYOKA_COUNT counts only rated entries and HYOKA sums their
                                      // ratings, so the average divides by rated entries only.
                                      gp.Key.JIDO_CD,
                                      gp.Key.GAKKI_CD,
                                      gp.Key.KYOKA_CD,
                                      HYOKA_COUNT = gp.Count(q => q.HYOKA.HasValue),
                                      HYOKA = gp.Count(q => q.HYOKA.HasValue) > 0 ? gp.Sum(q => q.HYOKA) : null,
                                  };
                foreach (var kanitai in jidoHyokagk.ToList())
                {
                    var jidoKanitaiData = new JidoTokutenData();
                    double hyokaCount = kanitai.HYOKA_COUNT;
                    // Every group holds at least one rating, since _GetJidoKanitaiTokuten skips
                    // unrated entries, so HYOKA has a value here.
                    double hyoka = kanitai.HYOKA.Value;
                    // The average rounds to one decimal with midpoints away from zero. Ratings 3,
                    // 2 and 2 give 7/3 = 2.333, which becomes 2.3. Four ratings summing to 9 give
                    // 2.25, which becomes 2.3 rather than the banker's 2.2.
                    double avg = Math.Round( hyoka / hyokaCount , 1, MidpointRounding.AwayFromZero);
                    // Only JIDO_CD is written into the JidoData instance that a new
                    // JidoTokutenData carries; other child fields are not copied from the grouped
                    // entries.
                    jidoKanitaiData.JidoData.JIDO_CD = kanitai.JIDO_CD;
                    jidoKanitaiData.GAKKI_CD = kanitai.GAKKI_CD;
                    jidoKanitaiData.KYOKA_CD = kanitai.KYOKA_CD;
                    // GetHyokaOfRange maps the rounded average to a rating, and
                    // GetDisplayHyokaMark turns that rating into the mark stored in HYOKA_ABC.
                    jidoKanitaiData.HYOKA_ABC = GetDisplayHyokaMark(GetHyokaOfRange(avg));
                    resultHyokaList.Add(jidoKanitaiData);
                }
                // 年間の評価を求める
                var jidoHyoka = from kanitai in kanitaiData.ToList()
                                group kanitai by new { kanitai.JidoData.JIDO_CD, kanitai.KYOKA_CD } into gp
                                select new
                                {
                                    // The year grouping drops the term, so the year mark averages
                                    // every individual rating, not the term averages. Term ratings
                                    // 3, 3 and 1 give 7/3 = 2.3, while averaging the term results
                                    // 3.0 and 1.0 would give 2.0.
                                    gp.Key.JIDO_CD,
                                    gp.Key.KYOKA_CD,
                                    HYOKA_COUNT = gp.Count(q => q.HYOKA.HasValue),
                                    HYOKA = gp.Count(q => q.HYOKA.HasValue) > 0 ? gp.Sum(q => q.HYOKA) : null,
                                };
                foreach (var kanitai in jidoHyoka.ToList())
                {
                    var jidoKanitaiData = new JidoTokutenData();
                    double hyokaCount = kanitai.HYOKA_COUNT;
                    // As in the term loop, every group holds at least one rating.
                    double hyoka = kanitai.HYOKA.Value;
                    double avg = Math.Round(hyoka / hyokaCount, 1, MidpointRounding.AwayFromZero);
                    jidoKanitaiData.JidoData.JIDO_CD = kanitai.JIDO_CD;
                    // Year rows use term code 9 and follow all term rows in the result.
                    jidoKanitaiData.GAKKI_CD = 9;
                    jidoKanitaiData.KYOKA_CD = kanitai.KYOKA_CD;
                    jidoKanitaiData.HYOKA_ABC = GetDisplayHyokaMark(GetHyokaOfRange(avg));
                    resultHyokaList.Add(jidoKanitaiData);
                }

            }
            catch (Exception ex)
            {
                LoggerWrap.Error(ex.Message, ex.StackTrace);
                throw new ApplicationException("主体的態度の取得処理に失敗しました。", ex);
            }
            // Each returned row carries only the child code, term, subject and HYOKA_ABC.
            return resultHyokaList;
        }

        #endregion
    }
}
