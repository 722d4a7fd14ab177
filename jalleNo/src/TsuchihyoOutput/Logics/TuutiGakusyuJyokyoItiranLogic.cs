/*
 * Builds the data behind a class-wide learning-status report: student lists, behaviour ratings,
 * attendance totals, and two DataTable layouts of the same figures. GetJidoDataWithSumCount
 * appends pseudo students coded 9999 down to 9995 to the roster. The two table builders treat
 * those codes as tally rows, filling them with counts of how many records carry a given grade
 * instead of one student's values. GetJidoKodoData and GetJidoSyukketuData each have a cached-list
 * form and a data-context form, and both shape records into JidoSidoTuutiData, which the builders
 * look up by student, term and item. Each public method wraps its main work in a try block that
 * logs failures and rethrows them as ApplicationException.
 */
using System;
using System.Data;
using System.Linq;
using System.Collections.Generic;
using jalleNo.Common.Logics;
using zaltaZo.Base.Extensions;
using zaltaZo.Common;
using zaltaZo.Common.Utils;
using zaltaZo.Data.Enums;
using zaltaZo.Data;
using zaltaZo.Data.Constants;
using zaltaZo.Data.Entities;
using zaltaZo.Data.Models;
using zaltaZo.TsuchihyoOutput.Logics;
using CommonConstants = zaltaZo.Data.Constants.Constants;


namespace jalleNo.TsuchihyoOutput.Logics
{
    /// <summary>
    /// Report logic built on BaseLogic, from which it takes the gakuki term list and
    /// GetDisplayHyokaMark. Throughout the class, JIDO_CD values 9999, 9998, 9997, 9996 and 9995
    /// mark pseudo students that hold counts rather than one student's results. Real student codes
    /// must therefore never use those five values, or their rows would be filled with tallies and
    /// "!" markers instead of their own data.
    /// </summary>
    public class TuutiGakusyuJyokyoItiranLogic : BaseLogic , ITuutiGakusyuJyokyoItiranLogic
    {
        /// <summary>
        /// Kanten code under which the per-subject overall grade (hyotei) record is stored, as
        /// opposed to the per-viewpoint evaluations. CreateGakusyuJyokyoReportDataByJido filters on
        /// this constant; CreateGakusyuJyokyoReportData writes the same value as the literal 9, so
        /// both must change together.
        /// </summary>
        private const int HanteiCode = 9;

        /// <summary>
        /// Returns a new list holding the given students followed by pseudo tally rows, one per
        /// grade the current grading scale allows. The report builders recognise these rows by
        /// JIDO_CD and put counts in them. With HyoteiStageCd 5 the result gets five extra entries;
        /// with 4 it gets four; with any other value it gets three. A null jidoData or setting
        /// fails inside the try and comes back as ApplicationException.
        /// </summary>
        public List<JidoData> GetJidoDataWithSumCount(List<JidoData> jidoData, CurrentSettingValues setting)
        {
            List<JidoData> newJidoData = new List<JidoData>();

            try
            {
                //カウント付き児童一覧を返す
                foreach (JidoData jd in jidoData.ToList())
                {
                    // Real students are added first, in input order, through DeepCopy. The pseudo
                    // rows are appended after them, so the tally rows come last in the returned
                    // order.
                    var jido = jd.DeepCopy();
                    newJidoData.Add(jido);
                }

                //判定５段階の時は５つ（児童データはA～E：カウント付）追加
                if (setting.HyoteiStageCd == 5)
                {
                    // Class, class id and grade-year codes are taken from the current setting, so
                    // a pseudo row carries the same class identifiers as the real students it
                    // summarises.
                    var jidoA = new JidoData();
                    jidoA.CLASS_CD = setting.ClassCd;
                    jidoA.CLASS_ID = setting.ClassId;
                    jidoA.GAKUNEN_CD = setting.GakunenCd;
                    jidoA.JIDO_CD = 9999;
                    jidoA.SYUSSEKI_BANGO = 99;
                    jidoA.JIDO_NAME = "Ａ・５カウント";
                    newJidoData.Add(jidoA);

                    var jidoB = new JidoData();
                    jidoB.CLASS_CD = setting.ClassCd;
                    jidoB.CLASS_ID = setting.ClassId;
                    jidoB.GAKUNEN_CD = setting.GakunenCd;
                    jidoB.JIDO_CD = 9998;
                    jidoB.SYUSSEKI_BANGO = 98;
                    jidoB.JIDO_NAME = "Ｂ・４カウント";
                    newJidoData.Add(jidoB);

                    var jidoC = new JidoData();
                    jidoC.CLASS_CD = setting.ClassCd;
                    jidoC.CLASS_ID = setting.ClassId;
                    jidoC.GAKUNEN_CD = setting.GakunenCd;
                    jidoC.JIDO_CD = 9997;
                    jidoC.SYUSSEKI_BANGO = 97;
                    jidoC.JIDO_NAME = "Ｃ・３カウント";
                    newJidoData.Add(jidoC);

                    var jidoD = new JidoData();
                    jidoD.CLASS_CD = setting.ClassCd;
                    jidoD.CLASS_ID = setting.ClassId;
                    jidoD.GAKUNEN_CD = setting.GakunenCd;
                    jidoD.JIDO_CD = 9996;
                    jidoD.SYUSSEKI_BANGO = 96;
                    jidoD.JIDO_NAME = "Ｄ・２カウント";
                    newJidoData.Add(jidoD);

                    var jidoE = new JidoData();
                    jidoE.CLASS_CD = setting.ClassCd;
                    jidoE.CLASS_ID = setting.ClassId;
                    jidoE.GAKUNEN_CD = setting.GakunenCd;
                    jidoE.JIDO_CD = 9995;
                    jidoE.SYUSSEKI_BANGO = 95;
                    jidoE.JIDO_NAME = "Ｅ・１カウント";
                    newJidoData.Add(jidoE);
                }
                else if (setting.HyoteiStageCd == 4)
                {
                    var jidoA = new JidoData();
                    jidoA.CLASS_CD = setting.ClassCd;
                    jidoA.CLASS_ID = setting.ClassId;
                    jidoA.GAKUNEN_CD = setting.GakunenCd;
                    jidoA.JIDO_CD = 9999;
                    jidoA.SYUSSEKI_BANGO = 99;
                    jidoA.JIDO_NAME = "Ａ・４カウント";
                    newJidoData.Add(jidoA);

                    var jidoB = new JidoData();
                    jidoB.CLASS_CD = setting.ClassCd;
                    jidoB.CLASS_ID = setting.ClassId;
                    jidoB.GAKUNEN_CD = setting.GakunenCd;
                    jidoB.JIDO_CD = 9998;
                    jidoB.SYUSSEKI_BANGO = 98;
                    jidoB.JIDO_NAME = "Ｂ・３カウント";
                    newJidoData.Add(jidoB);

                    var jidoC = new JidoData();
                    jidoC.CLASS_CD = setting.ClassCd;
                    jidoC.CLASS_ID = setting.ClassId;
                    jidoC.GAKUNEN_CD = setting.GakunenCd;
                    jidoC.JIDO_CD = 9997;
                    jidoC.SYUSSEKI_BANGO = 97;
                    jidoC.JIDO_NAME = "Ｃ・２カウント";
                    newJidoData.Add(jidoC);

                    var jidoD = new JidoData();
                    jidoD.CLASS_CD = setting.ClassCd;
                    jidoD.CLASS_ID = setting.ClassId;
                    jidoD.GAKUNEN_CD = setting.GakunenCd;
                    jidoD.JIDO_CD = 9996;
                    jidoD.SYUSSEKI_BANGO = 96;
                    jidoD.JIDO_NAME = "Ｄ・１カウント";
                    newJidoData.Add(jidoD);
                }
                else
                {
                    var jidoA = new JidoData();
                    jidoA.CLASS_CD = setting.ClassCd;
                    jidoA.CLASS_ID = setting.ClassId;
                    jidoA.GAKUNEN_CD = setting.GakunenCd;
                    jidoA.JIDO_CD = 9999;
                    jidoA.SYUSSEKI_BANGO = 99;
                    jidoA.JIDO_NAME = "Ａ・３カウント";
                    newJidoData.Add(jidoA);

                    var jidoB = new JidoData();
                    jidoB.CLASS_CD = setting.ClassCd;
                    jidoB.CLASS_ID = setting.ClassId;
                    jidoB.GAKUNEN_CD = setting.GakunenCd;
                    jidoB.JIDO_CD = 9998;
                    jidoB.SYUSSEKI_BANGO = 98;
                    jidoB.JIDO_NAME = "Ｂ・２カウント";
                    newJidoData.Add(jidoB);

                    var jidoC = new JidoData();
                    jidoC.CLASS_CD = setting.ClassCd;
                    jidoC.CLASS_ID = setting.ClassId;
                    jidoC.GAKUNEN_CD = setting.GakunenCd;
                    jidoC.JIDO_CD = 9997;
                    jidoC.SYUSSEKI_BANGO = 97;
                    jidoC.JIDO_NAME = "Ｃ・１カウント";
                    newJidoData.Add(jidoC);
                }
            }
            catch (Exception ex)
            {
                // Logs the message and stack trace, then rethrows with the original exception as
                // the inner exception. Callers see one failure type whatever went wrong, such as a
                // null list or null setting.
                LoggerWrap.Error(ex.Message, ex.StackTrace);
                throw new System.ApplicationException("ＡＢＣカウント付き児童名簿の取得処理に失敗しました。", ex);
            }

            return newJidoData;
        }


        /// <summary>
        /// Turns cached behaviour-record rows into display entries for each student, active
        /// behaviour item and term, using the records passed in rather than querying the data
        /// context. The loops run student, then item, then term, so entries come out grouped by
        /// student with items in ORDERNO order. Combinations with no record produce no entry at
        /// all, and the table builders treat a missing entry as a blank cell.
        /// </summary>
        public List<JidoSidoTuutiData> GetJidoKodoData(List<KODO_DAT> cacheData, List<UserCustomKomokuData> kodoTypeData, List<JidoData> jidoData, CurrentSettingValues setting)
        {
            List<JidoSidoTuutiData> completeJidoSidoData = new List<JidoSidoTuutiData>();
            // Terms are the inherited gakuki entries whose GAKKI_TYPE_CD equals the setting's term
            // system. This runs before the try block, so a failure here is not wrapped in
            // ApplicationException.
            var gakkis =  (from q in this.gakuki where q.GAKKI_TYPE_CD == setting.GakkiseiCd select q).ToList();

            try
            {
                var kodoCache = cacheData;

                // Only items with IS_USE equal to 1 are included, ordered by ORDERNO. The table
                // builders apply the same filter and ordering, so their KODO columns and rows line
                // up with these entries.
                var kodoTypeDatas = (from k in kodoTypeData where k.IS_USE == 1 orderby k.ORDERNO select k).ToList();

                //児童数分ループ
                foreach (var jido in jidoData.ToList())
                {
                    //行動の記録数分ループ
                    foreach (var kodoType in kodoTypeDatas.ToList())
                    {
                        //学期数分ループ
                        foreach (var gakki in gakkis.ToList())
                        {
                            // Scans the whole cache for the first record matching student, term
                            // and behaviour type. If the cache holds duplicates for one
                            // combination, only the first is used and the rest are ignored.
                            var hyokaData = kodoCache.Where(q => q.JIDO_CD == jido.JIDO_CD && q.GAKKI_CD == gakki.GAKKI_CD && q.KODO_TYPE_CD == kodoType.CUSTOM_TYPE_CD).FirstOrDefault();

                            // No record means no entry for this student, term and item. A blank
                            // cell in the report therefore means no data, not a zero.
                            if (hyokaData == null) continue;
                            var jsData = new JidoSidoTuutiData();
                            jsData.CLASS_CD = jido.CLASS_CD;
                            jsData.JIDO_CD = jido.JIDO_CD;
                            jsData.GAKKI_CD = gakki.GAKKI_CD;
                            jsData.KODO_TYPE_CD = kodoType.CUSTOM_TYPE_CD;
                            // The stored rating goes through GetDisplayHyokaMark, so HYOKA here
                            // holds the display mark. Later steps compare it against "A", "B" and
                            // "C" when counting pseudo-row tallies.
                            jsData.HYOKA = this.GetDisplayHyokaMark(hyokaData.HYOKA);
                            completeJidoSidoData.Add(jsData);
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                LoggerWrap.Error(ex.Message, ex.StackTrace);
                throw new System.ApplicationException("行動の記録データ情報の取得処理に失敗しました。", ex);
            }

            return completeJidoSidoData;
        }

        /// <summary>
        /// Same result as the cached overload, but it loads the behaviour records itself through
        /// the data context for setting.ClassCd. The student, item and term loops and the
        /// skip-on-missing rule are identical.
        /// </summary>
        public List<JidoSidoTuutiData> GetJidoKodoData(TsuchihyoDataContext dc, List<UserCustomKomokuData> kodoTypeData, List<JidoData> jidoData, CurrentSettingValues setting)
        {
            List<JidoSidoTuutiData> completeJidoSidoData = new List<JidoSidoTuutiData>();
            var gakkis =  (from q in this.gakuki where q.GAKKI_TYPE_CD == setting.GakkiseiCd select q).ToList();

            try
            {
                // The class's records are fetched once per call. Every lookup below then filters
                // that in-memory list, so the query runs only once per call, not once per student
                // or term.
                var kodoCache = dc.KODO_DAT.FindLlstByClassCd(setting.ClassCd);
                var kodoTypeDatas = (from k in kodoTypeData where k.IS_USE == 1 orderby k.ORDERNO select k).ToList();

                //児童数分ループ
                foreach (var jido in jidoData.ToList())
                {
                    //行動の記録数分ループ
                    foreach (var kodoType in kodoTypeDatas.ToList())
                    {
                        //学期数分ループ
                        foreach (var gakki in gakkis.ToList())
                        {
                            var hyokaData = kodoCache.Where(q => q.JIDO_CD == jido.JIDO_CD && q.GAKKI_CD == gakki.GAKKI_CD && q.KODO_TYPE_CD == kodoType.CUSTOM_TYPE_CD).FirstOrDefault();

                            if (hyokaData == null) continue;
                            var jsData = new JidoSidoTuutiData();
                            jsData.CLASS_CD = jido.CLASS_CD;
                            jsData.JIDO_CD = jido.JIDO_CD;
                            jsData.GAKKI_CD = gakki.GAKKI_CD;
                            jsData.KODO_TYPE_CD = kodoType.CUSTOM_TYPE_CD;
                            jsData.HYOKA = this.GetDisplayHyokaMark(hyokaData.HYOKA);
                            completeJidoSidoData.Add(jsData);
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                LoggerWrap.Error(ex.Message, ex.StackTrace);
                throw new System.ApplicationException("行動の記録データ情報の取得処理に失敗しました。", ex);
            }

            return completeJidoSidoData;
        }

        /// <summary>
        /// 児童の出欠の確認のデータ取得
        /// </summary>
        /// <param name="cacehData"></param>
        /// <param name="setting"></param>
        /// <returns></returns>
        public List<JidoSidoTuutiData> GetJidoSyukketuData(List<SYUKKETU_DAT> cacehData, CurrentSettingValues setting)
        {
            List<JidoSidoTuutiData> reslutList = new List<JidoSidoTuutiData>();
            int[] useGakkis;

            // A three-term system sums terms 1, 2 and 3. Any other GakkiseiCd sums terms 4 and 5.
            // Term codes outside the chosen set are still copied by the first step, but they are
            // left out of the GAKKI_CD 9 total.
            if (setting.GakkiseiCd == (int)GAKKISEI_TYPE.GAKKI_TYPE_3)
            {
                useGakkis = new int[] { 1, 2, 3 };
            }
            else
            {
                useGakkis = new int[] { 4, 5 };
            }

            try
            {
                //年間だけのデータを取得
                var wSyssekiCache = (from q in cacehData
                                     where q.TUKI_CD == 99
                                     select q).ToList();
                //年間のデータを結果に追加
                foreach (var data in wSyssekiCache.ToList())
                {
                    var hanteiData =new JidoSidoTuutiData();
                    hanteiData.CLASS_CD = data.CLASS_CD;
                    hanteiData.JIDO_CD = data.JIDO_CD;
                    hanteiData.TUKI_CD = data.TUKI_CD;
                    hanteiData.GAKKI_CD = data.GAKKI_CD;
                    hanteiData.JYUGYO_DAYS = data.JYUGYO_DAYS;
                    hanteiData.TEISI_DAYS = data.TEISI_DAYS;
                    hanteiData.KIBIKI_DAYS = data.KIBIKI_DAYS;
                    hanteiData.YO_SYUSSEKI_DAYS = data.YO_SYUSSEKI_DAYS;
                    hanteiData.KESSEKI_KEGA_DAYS = data.KESSEKI_KEGA_DAYS;
                    hanteiData.KESSEKI_BYOKI_DAYS = data.KESSEKI_BYOKI_DAYS;
                    hanteiData.SYUSSEKI_DAYS = data.SYUSSEKI_DAYS;
                    hanteiData.TIKOKU_DAYS = data.TIKOKU_DAYS;
                    hanteiData.SOTAI_DAYS = data.SOTAI_DAYS;
                    hanteiData.NAIYO = data.NAIYO;
                    hanteiData.IS_USE = data.IS_USE;
                    reslutList.Add(hanteiData);
                }

                //PARENT_CDが年間の子供データの開始
                //まずGroupでグルーピングする。（GakkiType＝一学期・二学期・三学期・二学期制）毎に月を合算して、学期の累計を計算する。
                var childSyukketuCache = (from q in cacehData
                                          where useGakkis.Contains(q.GAKKI_CD) && q.TUKI_CD == 99
                                          select q).ToList().GroupBy(syukketu => new { syukketu.CLASS_CD, syukketu.JIDO_CD, syukketu.TUKI_CD }).Select(gp => new
                                          {
                                              gp.Key.CLASS_CD,
                                              gp.Key.JIDO_CD,
                                              gp.Key.TUKI_CD,
                                              JYUGYO_DAYS = gp.Sum(p => p.JYUGYO_DAYS),
                                              IS_JYUGYO_DAYS = gp.Sum(p => (p.JYUGYO_DAYS == null) ? 0 : 1),
                                              TEISI_DAYS = gp.Sum(p => p.TEISI_DAYS),
                                              IS_TEISI_DAYS = gp.Sum(p => (p.TEISI_DAYS == null) ? 0 : 1),
                                              KIBIKI_DAYS = gp.Sum(p => p.KIBIKI_DAYS),
                                              IS_KIBIKI_DAYS = gp.Sum(p => (p.KIBIKI_DAYS == null) ? 0 : 1),
                                              YO_SYUSSEKI_DAYS = gp.Sum(p => p.YO_SYUSSEKI_DAYS),
                                              IS_YO_SYUSSEKI_DAYS = gp.Sum(p => (p.YO_SYUSSEKI_DAYS == null) ? 0 : 1),
                                              KESSEKI_KEGA_DAYS = gp.Sum(p => p.KESSEKI_KEGA_DAYS),
                                              IS_KESSEKI_KEGA_DAYS = gp.Sum(p => (p.KESSEKI_KEGA_DAYS == null) ? 0 : 1),
                                              KESSEKI_BYOKI_DAYS = gp.Sum(p => p.KESSEKI_BYOKI_DAYS),
                                              IS_KESSEKI_BYOKI_DAYS = gp.Sum(p => (p.KESSEKI_BYOKI_DAYS == null) ? 0 : 1),
                                              SYUSSEKI_DAYS = gp.Sum(p => p.SYUSSEKI_DAYS),
                                              IS_SYUSSEKI_DAYS = gp.Sum(p => (p.SYUSSEKI_DAYS == null) ? 0 : 1),
                                              TIKOKU_DAYS = gp.Sum(p => p.TIKOKU_DAYS),
                                              IS_TIKOKU_DAYS = gp.Sum(p => (p.TIKOKU_DAYS == null) ? 0 : 1),
                                              SOTAI_DAYS = gp.Sum(p => p.SOTAI_DAYS),
                                              IS_SOTAI_DAYS = gp.Sum(p => (p.SOTAI_DAYS == null) ? 0 : 1),
                                          });

                //forで回して、学期の累計を年間に足しこんでいく
                var wSyukketu = (from q in childSyukketuCache where q.TUKI_CD == 99 select q);
                // Rebuilds each summed field as null when no term had a value. For example,
                // JYUGYO_DAYS of 70, null and 65 across three terms sums to 135 with
                // IS_JYUGYO_DAYS 2, giving 135. If all three are null, the sum is 0 and the count
                // is 0, so the field becomes null.
                foreach (var syukketu in wSyukketu.ToList())
                {
                    try
                    {
                        int? jyugyoDays = (syukketu.IS_JYUGYO_DAYS > 0) ? syukketu.JYUGYO_DAYS : null;
                        int? teisiDays = (syukketu.IS_TEISI_DAYS > 0) ? syukketu.TEISI_DAYS : null;
                        int? kibikiDays = (syukketu.IS_KIBIKI_DAYS > 0) ? syukketu.KIBIKI_DAYS : null;
                        int? kessekiKegadays = (syukketu.IS_KESSEKI_KEGA_DAYS > 0) ? syukketu.KESSEKI_KEGA_DAYS : null;
                        int? kessekiBiokiDays = (syukketu.IS_KESSEKI_BYOKI_DAYS > 0) ? syukketu.KESSEKI_BYOKI_DAYS : null;
                        int? tikokuDays = (syukketu.IS_TIKOKU_DAYS > 0) ? syukketu.TIKOKU_DAYS : null;
                        int? sotaiDays = (syukketu.IS_SOTAI_DAYS > 0) ? syukketu.SOTAI_DAYS : null;
                        int? yoSyussekiDays = (syukketu.IS_YO_SYUSSEKI_DAYS > 0) ? syukketu.YO_SYUSSEKI_DAYS : null;
                        int? syussekiDays = (syukketu.IS_SYUSSEKI_DAYS > 0) ? syukketu.SYUSSEKI_DAYS : null;

                        var newR = new JidoSidoTuutiData();
                        newR.CLASS_CD = syukketu.CLASS_CD;
                        newR.JIDO_CD = syukketu.JIDO_CD;
                        newR.TUKI_CD = syukketu.TUKI_CD;
                        // The summed row is tagged with term code 9, so it cannot collide with the
                        // copied per-term rows when the builders search by JIDO_CD and GAKKI_CD.
                        // NAIYO and IS_USE are not set on it.
                        newR.GAKKI_CD = 9; //年間用
                        newR.JYUGYO_DAYS = jyugyoDays;
                        newR.TEISI_DAYS = teisiDays;
                        newR.KIBIKI_DAYS = kibikiDays;
                        newR.YO_SYUSSEKI_DAYS = yoSyussekiDays;
                        newR.KESSEKI_KEGA_DAYS = kessekiKegadays;
                        newR.KESSEKI_BYOKI_DAYS = kessekiBiokiDays;
                        newR.SYUSSEKI_DAYS = syussekiDays;
                        newR.TIKOKU_DAYS = tikokuDays;
                        newR.SOTAI_DAYS = sotaiDays;
                        reslutList.Add(newR);
                    }
                    catch (Exception e)
                    {
                        // A failure while building one student's total is logged as a warning and
                        // that student's summed row is skipped. The loop continues, so the
                        // remaining students still get their totals.
                        LoggerWrap.Warning(e.Message, e.StackTrace);
                    }
                }
            }
            catch (Exception ex)
            {
                // Any failure outside the per-student block, such as a null cache list or null
                // setting, ends the call here and is rethrown wrapped.
                LoggerWrap.Error(ex.Message, ex.StackTrace);
                throw new System.ApplicationException("児童の出欠の確認のデータ取得に失敗しました。", ex);
            }

            return reslutList;
        }

        /// <summary>
        /// 児童の出欠の確認のデータ取得
        /// </summary>
        /// <param name="dc"></param>
        /// <param name="setting"></param>
        /// <returns></returns>
        public List<JidoSidoTuutiData> GetJidoSyukketuData(TsuchihyoDataContext dc, CurrentSettingValues setting)
        {
            List<JidoSidoTuutiData> reslutList = new List<JidoSidoTuutiData>();
            int[] useGakkis;

            if (setting.GakkiseiCd == (int)GAKKISEI_TYPE.GAKKI_TYPE_3)
            {
                useGakkis = new int[] { 1, 2, 3 };
            }
            else
            {
                useGakkis = new int[] { 4, 5 };
            }

            try
            {
                //年間だけのデータを取得
                var wSyssekiCache = (from q in dc.SYUKKETU_DAT.FindLlstByClassCd(setting.ClassCd)
                                     where q.TUKI_CD == 99
                                     select q).ToList();

                //年間のデータを結果に追加
                foreach (var data in wSyssekiCache.ToList())
                {
                    var hanteiData =new JidoSidoTuutiData();
                    hanteiData.CLASS_CD = data.CLASS_CD;
                    hanteiData.JIDO_CD = data.JIDO_CD;
                    hanteiData.TUKI_CD = data.TUKI_CD;
                    hanteiData.GAKKI_CD = data.GAKKI_CD;
                    hanteiData.JYUGYO_DAYS = data.JYUGYO_DAYS;
                    hanteiData.TEISI_DAYS = data.TEISI_DAYS;
                    hanteiData.KIBIKI_DAYS = data.KIBIKI_DAYS;
                    hanteiData.YO_SYUSSEKI_DAYS = data.YO_SYUSSEKI_DAYS;
                    hanteiData.KESSEKI_KEGA_DAYS = data.KESSEKI_KEGA_DAYS;
                    hanteiData.KESSEKI_BYOKI_DAYS = data.KESSEKI_BYOKI_DAYS;
                    hanteiData.SYUSSEKI_DAYS = data.SYUSSEKI_DAYS;
                    hanteiData.TIKOKU_DAYS = data.TIKOKU_DAYS;
                    hanteiData.SOTAI_DAYS = data.SOTAI_DAYS;
                    hanteiData.NAIYO = data.NAIYO;
                    hanteiData.IS_USE = data.IS_USE;
                    reslutList.Add(hanteiData);
                }

                //PARENT_CDが年間の子供データの開始
                var childSyukketuCache = (from q in dc.SYUKKETU_DAT.FindLlstByClassCd(setting.ClassCd)
                                          where useGakkis.Contains(q.GAKKI_CD) && q.TUKI_CD == 99
                                          select q).ToList().GroupBy(syukketu => new { syukketu.CLASS_CD, syukketu.JIDO_CD, syukketu.TUKI_CD }).Select(gp => new
                                          {
                                              gp.Key.CLASS_CD,
                                              gp.Key.JIDO_CD,
                                              gp.Key.TUKI_CD,
                                              JYUGYO_DAYS = gp.Sum(p => p.JYUGYO_DAYS),
                                              IS_JYUGYO_DAYS = gp.Sum(p => (p.JYUGYO_DAYS == null) ? 0 : 1),
                                              TEISI_DAYS = gp.Sum(p => p.TEISI_DAYS),
                                              IS_TEISI_DAYS = gp.Sum(p => (p.TEISI_DAYS == null) ? 0 : 1),
                                              KIBIKI_DAYS = gp.Sum(p => p.KIBIKI_DAYS),
                                              IS_KIBIKI_DAYS = gp.Sum(p => (p.KIBIKI_DAYS == null) ? 0 : 1),
                                              YO_SYUSSEKI_DAYS = gp.Sum(p => p.YO_SYUSSEKI_DAYS),
                                              IS_YO_SYUSSEKI_DAYS = gp.Sum(p => (p.YO_SYUSSEKI_DAYS == null) ? 0 : 1),
                                              KESSEKI_KEGA_DAYS = gp.Sum(p => p.KESSEKI_KEGA_DAYS),
                                              IS_KESSEKI_KEGA_DAYS = gp.Sum(p => (p.KESSEKI_KEGA_DAYS == null) ? 0 : 1),
                                              KESSEKI_BYOKI_DAYS = gp.Sum(p => p.KESSEKI_BYOKI_DAYS),
                                              IS_KESSEKI_BYOKI_DAYS = gp.Sum(p => (p.KESSEKI_BYOKI_DAYS == null) ? 0 : 1),
                                              SYUSSEKI_DAYS = gp.Sum(p => p.SYUSSEKI_DAYS),
                                              IS_SYUSSEKI_DAYS = gp.Sum(p => (p.SYUSSEKI_DAYS == null) ? 0 : 1),
                                              TIKOKU_DAYS = gp.Sum(p => p.TIKOKU_DAYS),
                                              IS_TIKOKU_DAYS = gp.Sum(p => (p.TIKOKU_DAYS == null) ? 0 : 1),
                                              SOTAI_DAYS = gp.Sum(p => p.SOTAI_DAYS),
                                              IS_SOTAI_DAYS = gp.Sum(p => (p.SOTAI_DAYS == null) ? 0 : 1),
                                          });

                //forで回して、学期の累計を年間に足しこんでいく
                var wSyukketu =  (from q in childSyukketuCache where q.TUKI_CD == 99 select q);
                // Each group's sum becomes null when none of its terms had a value, and stays as
                // the sum otherwise. For example, terms 4 and 5 with TIKOKU_DAYS of 2 and null
                // give 2; both null gives null.
                foreach (var syukketu in wSyukketu.ToList())
                {
                    try
                    {
                        int? jyugyoDays = (syukketu.IS_JYUGYO_DAYS > 0) ? syukketu.JYUGYO_DAYS : null;
                        int? teisiDays = (syukketu.IS_TEISI_DAYS > 0) ? syukketu.TEISI_DAYS : null;
                        int? kibikiDays = (syukketu.IS_KIBIKI_DAYS > 0) ? syukketu.KIBIKI_DAYS : null;
                        int? kessekiKegadays = (syukketu.IS_KESSEKI_KEGA_DAYS > 0) ? syukketu.KESSEKI_KEGA_DAYS : null;
                        int? kessekiBiokiDays = (syukketu.IS_KESSEKI_BYOKI_DAYS > 0) ? syukketu.KESSEKI_BYOKI_DAYS : null;
                        int? syussekiDays = (syukketu.IS_SYUSSEKI_DAYS > 0) ? syukketu.SYUSSEKI_DAYS : null;
                        int? tikokuDays = (syukketu.IS_TIKOKU_DAYS > 0) ? syukketu.TIKOKU_DAYS : null;
                        int? sotaiDays = (syukketu.IS_SOTAI_DAYS > 0) ? syukketu.SOTAI_DAYS : null;
                        int? yoSyussekiDays = (syukketu.IS_YO_SYUSSEKI_DAYS > 0) ? syukketu.YO_SYUSSEKI_DAYS : null;

                        var newR =new JidoSidoTuutiData();
                        newR.CLASS_CD = syukketu.CLASS_CD;
                        newR.JIDO_CD = syukketu.JIDO_CD;
                        newR.TUKI_CD = syukketu.TUKI_CD;
                        // Term code 9 keeps the summed row apart from the copied per-term rows.
                        newR.GAKKI_CD = 9;
                        newR.JYUGYO_DAYS = jyugyoDays;
                        newR.TEISI_DAYS = teisiDays;
                        newR.KIBIKI_DAYS = kibikiDays;
                        newR.YO_SYUSSEKI_DAYS = yoSyussekiDays;
                        newR.KESSEKI_KEGA_DAYS = kessekiKegadays;
                        newR.KESSEKI_BYOKI_DAYS = kessekiBiokiDays;
                        newR.SYUSSEKI_DAYS = syussekiDays;
                        newR.TIKOKU_DAYS = tikokuDays;
                        newR.SOTAI_DAYS = sotaiDays;

                        //年間は表示しないから、内容保存不要

                        reslutList.Add(newR);
                    }
                    catch (Exception e)
                    {
                        // Only this student's summed row is lost. The warning is logged and the
                        // loop moves on.
                        LoggerWrap.Warning(e.Message, e.StackTrace);
                    }
                }
            }
            catch (Exception ex)
            {
                LoggerWrap.Error(ex.Message, ex.StackTrace);
                throw new System.ApplicationException("児童の出欠の確認のデータ取得に失敗しました。", ex);
            }

            return reslutList;
        }

        /// <summary>
        /// 学習状況の一覧データの取得処理
        /// </summary>
        /// <param name="kyokaHasKantenData"></param>
        /// <param name="kodoTypeData"></param>
        /// <param name="syukketuKomokuData"></param>
        /// <param name="jidoData"></param>
        /// <param name="jidoHyokaHanteiData"></param>
        /// <param name="jidoKodoData"></param>
        /// <param name="jidoSyukketuData"></param>
        /// <param name="setting"></param>
        /// <returns></returns>
        public DataTable CreateGakusyuJyokyoReportData(
            List<KyokaHasKantenData> kyokaHasKantenData, 
            List<UserCustomKomokuData> kodoTypeData,
            List<SyukketuKomokuDataList> syukketuKomokuData,
            List<JidoData> jidoData,
            List<JidoTokutenData> jidoHyokaHanteiData,
            List<JidoSidoTuutiData> jidoKodoData,
            List<JidoSidoTuutiData> jidoSyukketuData,
            CurrentSettingValues setting)
        {
            // Produces one row per entry in jidoData, pseudo rows included, with every term's
            // figures spread across columns. Column names combine item codes with the term code,
            // so each value's column is named from its subject, viewpoint, behaviour item or
            // attendance key plus the term.
            var FirstTable = new DataTable();

            // Same active, ORDERNO-sorted behaviour items as GetJidoKodoData. This runs before the
            // try block.
            var CustomKodos = (from k in kodoTypeData where k.IS_USE == 1 orderby k.ORDERNO select k).ToList();

            try
            {

                // hyokas supplies both the HYOKA_COUNT column suffixes and the marks matched when
                // counting behaviour ratings. hyoteis only names the HYOTEI_COUNT columns, so all
                // five grade-count columns exist whatever the grading scale.
                var hyokas = new string[]{"A","B","C"};
                var hyoteis = new string[]{"A","B","C","D","E"};
                

                // Fixed identity columns come first. All term-specific columns are appended after
                // them in term order.
                FirstTable.Columns.Add("JIDO_CD", typeof(int));
                FirstTable.Columns.Add("SYUSSEKI_BANGO", typeof(int));
                FirstTable.Columns.Add("JIDO_NAME", typeof(string));
                FirstTable.Columns.Add("NENDO", typeof(int));
                FirstTable.Columns.Add("CLASS_CD", typeof(int));

                // The term list decides how many column sets the table gets. With three matching
                // terms, every per-term column below appears three times, once with each term code
                // as its suffix.
                var useGakkis = (from q in this.gakuki where q.GAKKI_TYPE_CD == setting.GakkiseiCd select q).ToList();

                // Column order for one term is: per-subject viewpoint and grade columns, then
                // evaluation counts, grade counts, behaviour items, and attendance items. For
                // example, subject 1 with viewpoints 1 and 2 in term 1 gives HYOKA_1_1_1,
                // HYOKA_1_2_1, then HYOTEI_1_1.
                foreach (var gakki in useGakkis.ToList())
                {
                    var Gakki = gakki.GAKKI_CD.ToString();
                    foreach (var kyoka in kyokaHasKantenData.ToList())
                    {
                        var Kyoka = kyoka.KYOKA_CD.ToString("0");

                        foreach (var kanten in kyoka.KantenData.ToList())
                        {
                            // Viewpoint columns are created from kyoka.KantenData here. Rows are
                            // filled from the same list below, so the two must see the same
                            // viewpoints or a row write would name a missing column.
                            FirstTable.Columns.Add("HYOKA_" + Kyoka + "_" + kanten.KANTEN_CD.ToString("0") + "_" + Gakki, typeof(string)); 
                        }

                        FirstTable.Columns.Add("HYOTEI_" + Kyoka + "_" + Gakki, typeof(string));
                    }

                    foreach (var hyoka in hyokas)
                    {
                        FirstTable.Columns.Add("HYOKA_COUNT_" + hyoka + "_" + Gakki, typeof(string));
                    }

                    foreach (var hyotei in hyoteis)
                    {
                        FirstTable.Columns.Add("HYOTEI_COUNT_" + hyotei + "_" + Gakki, typeof(string));
                    }

                    foreach (var kodoType in CustomKodos.ToList())
                    {
                        var KodoType = kodoType.CUSTOM_TYPE_CD.ToString();
                        FirstTable.Columns.Add("KODO_" + KodoType + "_" + Gakki, typeof(string));
                    }

                    foreach (var syukketu in syukketuKomokuData.ToList())
                    {
                        var key = syukketu.KOMOKU_CD;
                        // Attendance columns are named by KOMOKU_CD plus term. Two items sharing a
                        // KOMOKU_CD would make Columns.Add throw a duplicate-name error, ending
                        // the call as ApplicationException.
                        FirstTable.Columns.Add(key + "_" + Gakki, typeof(string));
                    }
                }

                // Each student, real or pseudo, gets one row. All of that row's term columns are
                // filled before it is added to the table.
                foreach (var jido in jidoData.ToList())
                {
                    DataRow newRow = FirstTable.NewRow();
                    newRow["CLASS_CD"] = jido.CLASS_CD;
                    newRow["JIDO_CD"] = jido.JIDO_CD;
                    newRow["JIDO_NAME"] = jido.JIDO_NAME;
                    newRow["SYUSSEKI_BANGO"] = jido.SYUSSEKI_BANGO;
                    newRow["NENDO"] = setting.Nendo;

                    foreach (var gakki in useGakkis.ToList())
                    {
                        var Gakki = gakki.GAKKI_CD.ToString();

                        // Tallies restart for each term, so each term's count columns cover only
                        // that term's subjects and viewpoints.
                        var hyokaACount = 0; 
                        var hyokaBCount = 0;
                        var hyokaCCount = 0;
                        var hyoteiACount = 0;
                        var hyoteiBCount = 0;
                        var hyoteiCCount = 0;
                        var hyoteiDCount = 0; 
                        var hyoteiECount = 0; 

                        foreach (var kyoka in kyokaHasKantenData.ToList())
                        {
                            var Kyoka = kyoka.KYOKA_CD.ToString("0");

                            string KyokaKey = "HYOTEI_" + Kyoka + "_" + Gakki;

                            // Real students get their own grade. Pseudo rows instead receive a
                            // count of how many grade records equal the value tied to their code.
                            if (jido.JIDO_CD != 9999
                                && jido.JIDO_CD != 9998
                                && jido.JIDO_CD != 9997
                                && jido.JIDO_CD != 9996
                                && jido.JIDO_CD != 9995)
                            {

                                // The overall subject grade is the record with KANTEN_CD 9 for
                                // this student, term and subject. Only the first match is used.
                                var jidoKyokaHyotei = (from q in jidoHyokaHanteiData
                                                       where (q.JidoData.JIDO_CD == jido.JIDO_CD && q.GAKKI_CD == gakki.GAKKI_CD && q.KYOKA_CD == kyoka.KYOKA_CD && q.KANTEN_CD == 9)
                                                       select q).FirstOrDefault();

                                if (jidoKyokaHyotei != null)
                                {
                                    if (!jidoKyokaHyotei.HYOKA.IsNullValue())
                                    {
                                        var hyotei = (int)jidoKyokaHyotei.HYOKA;
                                        // Positive grades are shown as their number. A value of -1
                                        // shows REPORT_INVALID_SIGN, and 0 or any other negative
                                        // value shows REPORT_INVALID_SIGN2.
                                        string Hyotei = (hyotei > 0) ? hyotei.ToString() : (hyotei == -1) ? CommonConstants.REPORT_INVALID_SIGN : CommonConstants.REPORT_INVALID_SIGN2;

                                        newRow[KyokaKey] = Hyotei;

                                        // Grades map to the A to E tallies by scale, with the
                                        // highest grade counted as A. On a 5-stage scale, 5 counts
                                        // as A and 1 as E. On a 4-stage scale, 4 counts as A and 1
                                        // as D, and a 5 is not counted. On any other scale, 3
                                        // counts as A and 1 as C. Grades of 0 or less, or grades
                                        // above the scale, are displayed but never counted.
                                        switch (hyotei.ToString())
                                        {
                                            case "5":
                                                if (setting.HyoteiStageCd == 5) { hyoteiACount += 1; }
                                                break;
                                            case "4":
                                                if (setting.HyoteiStageCd == 5) { hyoteiBCount += 1; }
                                                else if (setting.HyoteiStageCd == 4) { hyoteiACount += 1; }
                                                break;
                                            case "3":
                                                if (setting.HyoteiStageCd == 5) { hyoteiCCount += 1; }
                                                else if (setting.HyoteiStageCd == 4) { hyoteiBCount += 1; }
                                                else { hyoteiACount += 1; }
                                                break;
                                            case "2":
                                                if (setting.HyoteiStageCd == 5) { hyoteiDCount += 1; }
                                                else if (setting.HyoteiStageCd == 4) { hyoteiCCount += 1; }
                                                else { hyoteiBCount += 1; }
                                                break;
                                            case "1":
                                                if (setting.HyoteiStageCd == 5) { hyoteiECount += 1; }
                                                else if (setting.HyoteiStageCd == 4) { hyoteiDCount += 1; }
                                                else { hyoteiCCount += 1; }
                                                break;
                                        }
                                    }
                                    else
                                    {
                                        newRow[KyokaKey] = null;
                                    }
                                }
                            }
                            else
                            {
                                // Picks the grade this pseudo row counts. On a 4-stage scale, 9999
                                // counts 4s, 9998 counts 3s, 9997 counts 2s, and 9996 counts 1s.
                                // On a 3-stage scale, 9996 and 9995 get 9, and on a 4-stage scale
                                // 9995 gets 9. GetJidoDataWithSumCount does not create those rows
                                // for those scales anyway.
                                int hanteiValue = 3;

                                if (jido.JIDO_CD == 9999)
                                {
                                    hanteiValue = setting.HyoteiStageCd == 5 ? 5 : setting.HyoteiStageCd == 4 ? 4 : 3;
                                }
                                else if (jido.JIDO_CD == 9998)
                                {
                                    hanteiValue = setting.HyoteiStageCd == 5 ? 4 : setting.HyoteiStageCd == 4 ? 3 : 2;
                                }
                                else if (jido.JIDO_CD == 9997)
                                {
                                    hanteiValue = setting.HyoteiStageCd == 5 ? 3 : setting.HyoteiStageCd == 4 ? 2 : 1;
                                }
                                else if (jido.JIDO_CD == 9996)
                                {
                                    hanteiValue = setting.HyoteiStageCd == 5 ? 2 : setting.HyoteiStageCd == 4 ? 1 : 9;
                                }
                                else
                                {
                                    hanteiValue = setting.HyoteiStageCd == 5 ? 1 : 9;
                                }

                                // Counts every record in jidoHyokaHanteiData for this term and
                                // subject whose grade equals the chosen value, whoever the student
                                // is. The cell therefore reports how many students got that grade.
                                var jidoKyokaHyokaCount = (from q in jidoHyokaHanteiData
                                                           where (q.GAKKI_CD == gakki.GAKKI_CD && q.KYOKA_CD == kyoka.KYOKA_CD && q.HYOKA == hanteiValue && q.KANTEN_CD == 9)
                                                           select q).Count();

                                newRow[KyokaKey] = jidoKyokaHyokaCount.ToString();
                            }

                            // Runs for real and pseudo rows alike. The per-student lookup just
                            // below is computed every time, but only real students use its result.
                            foreach (var kanten in kyoka.KantenData.ToList())
                            {
                                var Kanten = kanten.KANTEN_CD.ToString();
                                string KantenKey = "HYOKA_" + Kyoka + "_" + Kanten + "_" + Gakki;

                                // Finds this student's evaluation for one viewpoint in this term
                                // and subject. Only the first matching record is used.
                                var jidoKyokaHyoka = (from q in jidoHyokaHanteiData
                                                      where (q.JidoData.JIDO_CD == jido.JIDO_CD && q.GAKKI_CD == gakki.GAKKI_CD && q.KYOKA_CD == kyoka.KYOKA_CD && q.KANTEN_CD == kanten.KANTEN_CD)
                                                      select q).FirstOrDefault();

                                if (jido.JIDO_CD != 9999
                                    && jido.JIDO_CD != 9998
                                    && jido.JIDO_CD != 9997
                                    && jido.JIDO_CD != 9996
                                    && jido.JIDO_CD != 9995)
                                {
                                    if (jidoKyokaHyoka != null)
                                    {
                                        if (!jidoKyokaHyoka.HYOKA.IsNullValue())
                                        {
                                            var hyoka = (int)jidoKyokaHyoka.HYOKA;
                                            var displayHyoka = GetDisplayHyokaMark(hyoka);
                                            newRow[KantenKey] = displayHyoka;

                                            // Every displayed A, B or C adds one to this term's
                                            // evaluation tallies. Any other mark is shown but not
                                            // counted.
                                            switch (displayHyoka)
                                            {
                                                case "A":
                                                    hyokaACount += 1;
                                                    break;
                                                case "B":
                                                    hyokaBCount += 1;
                                                    break;
                                                case "C":
                                                    hyokaCCount += 1;
                                                    break;
                                            }
                                        }
                                        else
                                        {
                                            newRow[KantenKey] = null;
                                        }
                                    }
                                }
                                else if (jido.JIDO_CD == 9999
                                    || jido.JIDO_CD == 9998
                                    || jido.JIDO_CD == 9997
                                    )
                                {

                                    // Viewpoint tallies use fixed numeric values whatever the
                                    // grading scale: 9999 counts evaluations stored as 3, 9998
                                    // counts 2, and 9997 counts 1. These are compared against the
                                    // raw HYOKA, not the display mark.
                                    int hanteiValue = 3;

                                    if (jido.JIDO_CD == 9998)
                                    {
                                        hanteiValue = 2;
                                    }
                                    else if (jido.JIDO_CD == 9997)
                                    {
                                        hanteiValue = 1;
                                    }

                                    var jidoKyokaHyokaCount = (from q in jidoHyokaHanteiData
                                                               where (q.GAKKI_CD == gakki.GAKKI_CD && q.KYOKA_CD == kyoka.KYOKA_CD && q.HYOKA == hanteiValue && q.KANTEN_CD == kanten.KANTEN_CD)
                                                               select q).Count();

                                    newRow[KantenKey] = jidoKyokaHyokaCount.ToString();

                                }
                                else
                                {

                                    // Pseudo rows 9996 and 9995 have no viewpoint tally, so their
                                    // cells get the "!" marker.
                                    newRow[KantenKey] = "!";
                                }
                            }
                        }


                        if (jido.JIDO_CD != 9999
                            && jido.JIDO_CD != 9998
                            && jido.JIDO_CD != 9997
                            && jido.JIDO_CD != 9996
                            && jido.JIDO_CD != 9995)
                        {
                            // Takes the first attendance entry for this student whose GAKKI_CD
                            // equals the term. Each listed attendance item is then read from it by
                            // KOMOKU_CD through GetPropertyValue. If no entry exists, the cells
                            // stay empty.
                            var jidoSyukketu = (from q in jidoSyukketuData where (q.JIDO_CD == jido.JIDO_CD && q.GAKKI_CD == gakki.GAKKI_CD) select q).FirstOrDefault();
                            if (jidoSyukketu != null)
                            {
                                foreach (var syukketu in syukketuKomokuData.ToList())
                                {
                                    newRow[syukketu.KOMOKU_CD + "_" + Gakki] = jidoSyukketu.GetPropertyValue(syukketu.KOMOKU_CD);
                                }
                            }
                        }
                        else
                        {
                            // Pseudo rows show "!" in every attendance cell, since attendance is
                            // not tallied.
                            foreach (var syukketu in syukketuKomokuData.ToList())
                            {
                                newRow[syukketu.KOMOKU_CD + "_" + Gakki] = "!";
                            }
                        }

                        foreach (var kodoType in CustomKodos.ToList())
                        {
                            var KodoType = kodoType.CUSTOM_TYPE_CD.ToString();
                            string KodoKey = "KODO_" + KodoType + "_" + Gakki;

                            if (jido.JIDO_CD != 9999
                                && jido.JIDO_CD != 9998
                                && jido.JIDO_CD != 9997
                                && jido.JIDO_CD != 9996
                                && jido.JIDO_CD != 9995)
                            {

                                // Real students show their behaviour mark as produced by
                                // GetJidoKodoData. No entry leaves the cell empty.
                                var JidoKodo = (from q in jidoKodoData where (q.JIDO_CD == jido.JIDO_CD && q.GAKKI_CD == gakki.GAKKI_CD && q.KODO_TYPE_CD == kodoType.CUSTOM_TYPE_CD) select q).FirstOrDefault();
                                if (JidoKodo != null)
                                {
                                    newRow[KodoKey] = JidoKodo.HYOKA;
                                }
                            }
                            else
                            {
                                // The count starts at 0, so pseudo rows 9996 and 9995 end up with
                                // 0 in behaviour cells rather than "!".
                                var cacount = 0; 

                                if (jido.JIDO_CD == 9999
                                    || jido.JIDO_CD == 9998
                                    || jido.JIDO_CD == 9997)
                                {

                                    // 9999 counts "A", 9998 counts "B", and 9997 counts "C". Each
                                    // is counted over every behaviour entry for this term and
                                    // item, across all students.
                                    string hyoka = hyokas[0];
                                    if (jido.JIDO_CD == 9998)
                                    {
                                        hyoka = hyokas[1];
                                    }
                                    else if (jido.JIDO_CD == 9997)
                                    {
                                        hyoka = hyokas[2];
                                    }

                                    cacount = (from q in jidoKodoData
                                                where (q.GAKKI_CD == gakki.GAKKI_CD && q.KODO_TYPE_CD == kodoType.CUSTOM_TYPE_CD && q.HYOKA == hyoka)
                                                select q).Count();
                                }

                                // For 9996 and 9995 no query runs, so 0 is written.
                                newRow[KodoKey] = cacount;
                            }
                        }


                        #region "判定枠"
                        // Real students get the tallies gathered over this term's subjects and
                        // viewpoints. Pseudo rows get "!" in every count column.
                        if (jido.JIDO_CD != 9999
                            && jido.JIDO_CD != 9998
                            && jido.JIDO_CD != 9997
                            && jido.JIDO_CD != 9996
                            && jido.JIDO_CD != 9995)
                        {
                            newRow["HYOKA_COUNT_A_" + Gakki] = hyokaACount;
                            newRow["HYOKA_COUNT_B_" + Gakki] = hyokaBCount;
                            newRow["HYOKA_COUNT_C_" + Gakki] = hyokaCCount;

                            newRow["HYOTEI_COUNT_A_" + Gakki] = hyoteiACount;
                            newRow["HYOTEI_COUNT_B_" + Gakki] = hyoteiBCount;
                            newRow["HYOTEI_COUNT_C_" + Gakki] = hyoteiCCount;
                            newRow["HYOTEI_COUNT_D_" + Gakki] = hyoteiDCount;
                            newRow["HYOTEI_COUNT_E_" + Gakki] = hyoteiECount;
                        }
                        else
                        {
                            newRow["HYOKA_COUNT_A_" + Gakki] = "!";
                            newRow["HYOKA_COUNT_B_" + Gakki] = "!";
                            newRow["HYOKA_COUNT_C_" + Gakki] = "!";

                            newRow["HYOTEI_COUNT_A_" + Gakki] = "!";
                            newRow["HYOTEI_COUNT_B_" + Gakki] = "!";
                            newRow["HYOTEI_COUNT_C_" + Gakki] = "!";
                            newRow["HYOTEI_COUNT_D_" + Gakki] = "!";
                            newRow["HYOTEI_COUNT_E_" + Gakki] = "!";
                        }
                        #endregion
                    }

                    // The row is added only after all terms are filled. An exception partway
                    // through therefore leaves no half-built row in the table, and the whole call
                    // fails.
                    FirstTable.Rows.Add(newRow);
                }
            }
            catch (Exception ex)
            {
                // Any failure, such as a missing column name or a null input list, ends the call
                // and is rethrown wrapped.
                LoggerWrap.Error(ex.Message, ex.StackTrace);
                throw new System.ApplicationException("学習状況の一覧データの取得処理に失敗しました。", ex);
            }

            return FirstTable;
        }

        /// <summary>
        /// Builds the same report turned sideways: each row is one item, and each student and term
        /// pair is a column. DISP_TYPE and COLUMNS_TYPE tell the layout which block a row belongs
        /// to. The row blocks come in this order: viewpoint rows, evaluation-count rows, subject
        /// grade rows, grade-count rows, behaviour rows, then attendance rows. Counts for real
        /// students are gathered while the item rows are built and summed afterwards into the count
        /// rows.
        /// </summary>
        public DataTable CreateGakusyuJyokyoReportDataByJido(
            List<KyokaHasKantenData> kyokaHasKantenData,
            List<UserCustomKomokuData> kodoTypeData,
            List<SyukketuKomokuDataList> syukketuKomokuData,
            List<JidoData> jidoData,
            List<JidoTokutenData> jidoHyokaHanteiData,
            List<JidoSidoTuutiData> jidoKodoData,
            List<JidoSidoTuutiData> jidoSyukketuData,
            CurrentSettingValues setting)
        {
            var FirstTable = new DataTable();

            var CustomKodos = (from k in kodoTypeData where k.IS_USE == 1 orderby k.ORDERNO select k).ToList();

            try
            {

                // These are full-width labels, used both as the SUB_COLUMNS_NAME of the count rows
                // and as the switch keys that pick which tally to show. Changing one without the
                // other leaves cells unfilled.
                var hyokas = new string[]{"Ａ","Ｂ","Ｃ"};
                var hyoteis = new string[] { "５", "４", "３", "２", "１" };

                // Descriptive columns: SUB_COLUMNS_COUNT holds how many sibling rows share the
                // same heading. For example, it is the viewpoint count of a subject for that
                // subject's viewpoint rows.
                FirstTable.Columns.Add("DISP_TYPE", typeof(string));
                FirstTable.Columns.Add("COLUMNS_TYPE", typeof(string));
                FirstTable.Columns.Add("COLUMNS_NAME", typeof(string));
                FirstTable.Columns.Add("SUB_COLUMNS_NAME", typeof(string));
                FirstTable.Columns.Add("SUB_COLUMNS_COUNT", typeof(int));

                var useGakkis = (from q in this.gakuki where q.GAKKI_TYPE_CD == setting.GakkiseiCd select q).ToList();

                // Adds one VALUE column for each student and term pair, such as VALUE_12_1. A
                // JIDO_CD appearing twice in jidoData makes Columns.Add throw a duplicate-name
                // error.
                foreach (var jido in jidoData)
                {
                    var JidoCode = jido.JIDO_CD.ToString();
                    foreach (var gakki in useGakkis.ToList())
                    {
                        var Gakki = gakki.GAKKI_CD.ToString();
                        FirstTable.Columns.Add("VALUE_" + JidoCode + "_" + Gakki, typeof(string));
                    }
                }

                // Gathers one KantenCount per real student, term and viewpoint, each flagging at
                // most one of A, B or C. These are summed later into the evaluation-count rows.
                var kantenCountList = new List<KantenCount>();

                var kyokaCount = 0;

                foreach (var kyoka in kyokaHasKantenData)
                {
                    // The running subject number gives each viewpoint row the suffix GAKUSYU_1,
                    // GAKUSYU_2 and so on, following list order rather than KYOKA_CD.
                    kyokaCount++;

                    foreach (var kanten in kyoka.KantenData.ToList())
                    {
                        // One row per viewpoint of each subject. Its VALUE cells hold each real
                        // student's mark, or a count for pseudo rows.
                        DataRow newRow = FirstTable.NewRow();
                        newRow["DISP_TYPE"] = "HYOKA_GAKUSYU";
                        newRow["COLUMNS_TYPE"] = "GAKUSYU_" + kyokaCount.ToString();
                        newRow["COLUMNS_NAME"] = kyoka.KYOKA_NAME.ToString();
                        newRow["SUB_COLUMNS_NAME"] = kanten.KANTEN_NAME.ToString();
                        newRow["SUB_COLUMNS_COUNT"] = kyoka.KantenData.Count;

                        foreach (var jido in jidoData)
                        {
                            var JidoCode = jido.JIDO_CD.ToString();
                            foreach (var gakki in useGakkis.ToList())
                            {
                                var Gakki = gakki.GAKKI_CD.ToString();

                                string GakkiKey = "VALUE_" + JidoCode + "_" + Gakki;

                                if (jido.JIDO_CD != 9999
                                    && jido.JIDO_CD != 9998
                                    && jido.JIDO_CD != 9997
                                    && jido.JIDO_CD != 9996
                                    && jido.JIDO_CD != 9995)
                                {

                                    var jidoKyokaKanten = (from q in jidoHyokaHanteiData
                                                       where (q.JidoData.JIDO_CD == jido.JIDO_CD && 
                                                              q.GAKKI_CD == gakki.GAKKI_CD && 
                                                              q.KYOKA_CD == kyoka.KYOKA_CD && 
                                                              q.KANTEN_CD == kanten.KANTEN_CD)
                                                       select q).FirstOrDefault();

                                    // A tally record is added for every real student, term and
                                    // viewpoint, whether or not an evaluation was found. When none
                                    // was found, no count field is set.
                                    var kyokaKanten = new KantenCount();
                                    kyokaKanten.JIDO_CD = jido.JIDO_CD;
                                    kyokaKanten.GAKKI_CD = gakki.GAKKI_CD;

                                    if (jidoKyokaKanten != null)
                                    {
                                        if (!jidoKyokaKanten.HYOKA.IsNullValue())
                                        {
                                            var hyoka = (int)jidoKyokaKanten.HYOKA;
                                            var displayHyoka = GetDisplayHyokaMark(hyoka);
                                            newRow[GakkiKey] = displayHyoka;

                                            // Only the marks A, B and C set a flag. Any other
                                            // display mark is written to the cell but adds nothing
                                            // to the counts.
                                            switch (displayHyoka)
                                            {
                                                case "A":
                                                    kyokaKanten.KANTEN_A_COUNT = 1;
                                                    break;
                                                case "B":
                                                    kyokaKanten.KANTEN_B_COUNT = 1;
                                                    break;
                                                case "C":
                                                    kyokaKanten.KANTEN_C_COUNT = 1;
                                                    break;
                                            }
                                        }
                                        else
                                        {
                                            newRow[GakkiKey] = null;
                                        }
                                    }

                                    kantenCountList.Add(kyokaKanten);
                                }
                                else if (jido.JIDO_CD == 9999
                                    || jido.JIDO_CD == 9998
                                    || jido.JIDO_CD == 9997)
                                {
                                    // Counts use fixed raw values regardless of the scale: 3 for
                                    // 9999, 2 for 9998 and 1 for 9997. Each is counted across all
                                    // students for this term, subject and viewpoint.
                                    int hanteiValue = 3;

                                    if (jido.JIDO_CD == 9998)
                                    {
                                        hanteiValue = 2;
                                    }
                                    else if (jido.JIDO_CD == 9997)
                                    {
                                        hanteiValue = 1;
                                    }

                                    var jidoKyokaHyokaCount = (from q in jidoHyokaHanteiData
                                                               where (q.GAKKI_CD == gakki.GAKKI_CD && 
                                                                      q.KYOKA_CD == kyoka.KYOKA_CD && 
                                                                      q.HYOKA == hanteiValue && 
                                                                      q.KANTEN_CD == kanten.KANTEN_CD)
                                                               select q).Count();

                                    newRow[GakkiKey] = jidoKyokaHyokaCount.ToString();

                                }
                                else
                                {
                                    // Pseudo rows 9996 and 9995 have no viewpoint tally and show
                                    // "!".
                                    newRow[GakkiKey] = "!";
                                }
                            }
                        }

                        FirstTable.Rows.Add(newRow);
                    }

                }

                // Sums the flags per student and term over all subjects and viewpoints. For
                // example, a student with marks A, A, B across three viewpoints in term 1 ends
                // with A 2, B 1, C 0.
                var countGp = (from gp in kantenCountList
                               group gp by new { gp.JIDO_CD, gp.GAKKI_CD }
                                   into countData
                               select new
                               {
                                   countData.Key.JIDO_CD,
                                   countData.Key.GAKKI_CD,
                                   KANTEN_A_COUNT = countData.Sum(p => p.KANTEN_A_COUNT),
                                   KANTEN_B_COUNT = countData.Sum(p => p.KANTEN_B_COUNT),
                                   KANTEN_C_COUNT = countData.Sum(p => p.KANTEN_C_COUNT)
                               }
                              );


                // Adds three count rows, Ａ, Ｂ and Ｃ. Each real student's cell shows that mark's
                // total for the term.
                foreach (var hyoka in hyokas.ToList())
                {
                    DataRow hyokaRow = FirstTable.NewRow();
                    hyokaRow["DISP_TYPE"] = "HYOKA_GAKUSYU_HYOKA_COUNT";
                    hyokaRow["COLUMNS_TYPE"] = "HYOKA_COUNT";
                    hyokaRow["COLUMNS_NAME"] = " ";
                    hyokaRow["SUB_COLUMNS_NAME"] = hyoka.ToString();
                    hyokaRow["SUB_COLUMNS_COUNT"] = 3;

                    foreach (var jido in jidoData)
                    {
                        var JidoCode = jido.JIDO_CD.ToString();
                        foreach (var gakki in useGakkis.ToList())
                        {
                            var Gakki = gakki.GAKKI_CD.ToString();

                            string GakkiKey = "VALUE_" + JidoCode + "_" + Gakki;

                            if (jido.JIDO_CD != 9999
                                    && jido.JIDO_CD != 9998
                                    && jido.JIDO_CD != 9997
                                    && jido.JIDO_CD != 9996
                                    && jido.JIDO_CD != 9995)
                            {

                                // Finds this student and term's summed tallies. A pair with no
                                // tallies shows "0" below rather than an empty cell.
                                var kantenCount = (from q in countGp where (q.JIDO_CD == jido.JIDO_CD && q.GAKKI_CD == gakki.GAKKI_CD) select q).FirstOrDefault();

                                if (kantenCount != null)
                                {
                                    switch (hyoka)
                                    {
                                        case "Ａ":
                                            hyokaRow[GakkiKey] = kantenCount.KANTEN_A_COUNT.ToString();
                                            break;
                                        case "Ｂ":
                                            hyokaRow[GakkiKey] = kantenCount.KANTEN_B_COUNT.ToString();
                                            break;
                                        case "Ｃ":
                                            hyokaRow[GakkiKey] = kantenCount.KANTEN_C_COUNT.ToString();
                                            break;
                                    }
                                }
                                else
                                {
                                    hyokaRow[GakkiKey] = "0";
                                }

                            }
                            else
                            {
                                // Pseudo rows get "!" in the evaluation-count rows.
                                hyokaRow[GakkiKey] = "!";
                            }
                        }
                    }

                    FirstTable.Rows.Add(hyokaRow);
                }



                // Holds one record per real student, term and subject for the overall grade. One
                // of five flags, A to E, is set according to the grade and scale.
                var kantenCountList2 = new List<KantenCount>();


                foreach (var kyoka in kyokaHasKantenData)
                {
                    DataRow newRow = FirstTable.NewRow();
                    newRow["DISP_TYPE"] = "HYOKA_GAKUSYU_HYOTEI";
                    // kyokaCount is left at the number of subjects by the viewpoint loop above, so
                    // every grade row gets the same COLUMNS_TYPE suffix.
                    newRow["COLUMNS_TYPE"] = "GAKUSYU_HYOTEI_" + kyokaCount.ToString();
                    newRow["COLUMNS_NAME"] = "教科";
                    newRow["SUB_COLUMNS_NAME"] = kyoka.KYOKA_NAME.ToString();
                    // Every subject's grade row reports the total number of subjects as its
                    // sibling count.
                    newRow["SUB_COLUMNS_COUNT"] = kyokaHasKantenData.Count;

                    foreach (var jido in jidoData)
                    {
                        var JidoCode = jido.JIDO_CD.ToString();
                        foreach (var gakki in useGakkis.ToList())
                        {
                            var Gakki = gakki.GAKKI_CD.ToString();

                            string GakkiKey = "VALUE_" + JidoCode + "_" + Gakki;

                            if (jido.JIDO_CD != 9999
                                && jido.JIDO_CD != 9998
                                && jido.JIDO_CD != 9997
                                && jido.JIDO_CD != 9996
                                && jido.JIDO_CD != 9995)
                            {

                                // The overall grade is the record stored under HanteiCode for this
                                // student, term and subject. Only the first match is used.
                                var jidoKyokaHyotei = (from q in jidoHyokaHanteiData
                                                       where (q.JidoData.JIDO_CD == jido.JIDO_CD && 
                                                              q.GAKKI_CD == gakki.GAKKI_CD && 
                                                              q.KYOKA_CD == kyoka.KYOKA_CD && 
                                                              q.KANTEN_CD == HanteiCode)
                                                       select q).FirstOrDefault();

                                var kyokaKanten = new KantenCount();
                                kyokaKanten.JIDO_CD = jido.JIDO_CD;
                                kyokaKanten.GAKKI_CD = gakki.GAKKI_CD;

                                if (jidoKyokaHyotei != null)
                                {
                                    if (!jidoKyokaHyotei.HYOKA.IsNullValue())
                                    {
                                        var hyotei = (int)jidoKyokaHyotei.HYOKA;
                                        // Positive grades show as digits. A value of -1 shows
                                        // REPORT_INVALID_SIGN, and 0 or other negatives show
                                        // REPORT_INVALID_SIGN2.
                                        string Hyotei = (hyotei > 0) ? hyotei.ToString() : (hyotei == -1) ? CommonConstants.REPORT_INVALID_SIGN : CommonConstants.REPORT_INVALID_SIGN2;

                                        newRow[GakkiKey] = Hyotei;

                                        // Switches on the displayed text. A grade of 3 on a
                                        // 4-stage scale sets flag B, and the same 3 on a 3-stage
                                        // scale sets flag A. Grades outside 1 to 5, or above the
                                        // current scale, set no flag.
                                        switch (Hyotei)
                                        {
                                            case "5":
                                                if (setting.HyoteiStageCd == 5) { kyokaKanten.KANTEN_A_COUNT = 1; }
                                                break;
                                            case "4":
                                                if (setting.HyoteiStageCd == 5) { kyokaKanten.KANTEN_B_COUNT = 1; }
                                                else if (setting.HyoteiStageCd == 4) { kyokaKanten.KANTEN_A_COUNT = 1; }
                                                break;
                                            case "3":
                                                if (setting.HyoteiStageCd == 5) { kyokaKanten.KANTEN_C_COUNT = 1; }
                                                else if (setting.HyoteiStageCd == 4) { kyokaKanten.KANTEN_B_COUNT = 1; }
                                                else { kyokaKanten.KANTEN_A_COUNT = 1; }
                                                break;
                                            case "2":
                                                if (setting.HyoteiStageCd == 5) { kyokaKanten.KANTEN_D_COUNT = 1; }
                                                else if (setting.HyoteiStageCd == 4) { kyokaKanten.KANTEN_C_COUNT = 1; }
                                                else { kyokaKanten.KANTEN_B_COUNT = 1; }
                                                break;
                                            case "1":
                                                if (setting.HyoteiStageCd == 5) { kyokaKanten.KANTEN_E_COUNT = 1; }
                                                else if (setting.HyoteiStageCd == 4) { kyokaKanten.KANTEN_D_COUNT = 1; }
                                                else { kyokaKanten.KANTEN_C_COUNT = 1; }
                                                break;
                                        }
                                    }
                                    else
                                    {
                                        newRow[GakkiKey] = null;
                                    }
                                }

                                // The tally record is added even when no grade was found or it was
                                // null-valued, with no flag set.
                                kantenCountList2.Add(kyokaKanten);

                            }
                            else
                            {
                                // Each pseudo row counts the grade its position implies, worked
                                // out from the scale. On a 5-stage scale, 9999 through 9995 count
                                // 5, 4, 3, 2 and 1. On a 4-stage scale, 9999 through 9996 count 4,
                                // 3, 2 and 1. 9995 always counts 1.
                                int hyotei = 9;

                                if (jido.JIDO_CD == 9999)
                                {
                                    hyotei = setting.HyoteiStageCd;
                                }
                                else if (jido.JIDO_CD == 9998)
                                {
                                    hyotei = setting.HyoteiStageCd - 1;
                                }
                                else if (jido.JIDO_CD == 9997)
                                {
                                    hyotei = setting.HyoteiStageCd - 2;
                                }
                                else if (jido.JIDO_CD == 9996)
                                {
                                    hyotei = setting.HyoteiStageCd - 3;
                                }
                                else
                                {
                                    hyotei = 1;
                                }

                                // Counts grade records for this term and subject across all
                                // students whose value equals the chosen grade.
                                var jidoKyokaHyokaCount = (from q in jidoHyokaHanteiData
                                                           where (q.GAKKI_CD == gakki.GAKKI_CD && 
                                                                  q.KYOKA_CD == kyoka.KYOKA_CD && 
                                                                  q.HYOKA == hyotei && 
                                                                  q.KANTEN_CD == HanteiCode)
                                                           select q).Count();

                                newRow[GakkiKey] = jidoKyokaHyokaCount.ToString();

                            }
                        }
                    }

                    FirstTable.Rows.Add(newRow);

                }


                // Sums the five grade flags per student and term over all subjects.
                var countGp2 = (from gp in kantenCountList2
                               group gp by new { gp.JIDO_CD, gp.GAKKI_CD }
                                   into countData
                                   select new
                                   {
                                       countData.Key.JIDO_CD,
                                       countData.Key.GAKKI_CD,
                                       KANTEN_A_COUNT = countData.Sum(p => p.KANTEN_A_COUNT),
                                       KANTEN_B_COUNT = countData.Sum(p => p.KANTEN_B_COUNT),
                                       KANTEN_C_COUNT = countData.Sum(p => p.KANTEN_C_COUNT),
                                       KANTEN_D_COUNT = countData.Sum(p => p.KANTEN_D_COUNT),
                                       KANTEN_E_COUNT = countData.Sum(p => p.KANTEN_E_COUNT)
                                   }
                              );

                // Skips the grades above the scale. With HyoteiStageCd 3, the stage value is 5
                // minus 3, which is 2, so only the rows ３, ２ and １ are built. A scale above 5
                // makes the start index negative and indexing hyoteis fails.
                var stage = hyoteis.Count() - setting.HyoteiStageCd;
                for (int i = stage; i < hyoteis.Count(); i++)
                {
                    var hyoteikai = hyoteis[i];
                    DataRow hyokaRow2 = FirstTable.NewRow();
                    hyokaRow2["DISP_TYPE"] = "HYOKA_GAKUSYU_HYOTEI_COUNT";
                    hyokaRow2["COLUMNS_TYPE"] = "HYOTEI_COUNT";
                    hyokaRow2["COLUMNS_NAME"] = " ";
                    hyokaRow2["SUB_COLUMNS_NAME"] = hyoteikai.ToString();
                    hyokaRow2["SUB_COLUMNS_COUNT"] = setting.HyoteiStageCd;

                    foreach (var jido in jidoData)
                    {
                        var JidoCode = jido.JIDO_CD.ToString();
                        foreach (var gakki in useGakkis.ToList())
                        {
                            var Gakki = gakki.GAKKI_CD.ToString();

                            string GakkiKey = "VALUE_" + JidoCode + "_" + Gakki;

                            if (jido.JIDO_CD != 9999
                                    && jido.JIDO_CD != 9998
                                    && jido.JIDO_CD != 9997
                                    && jido.JIDO_CD != 9996
                                    && jido.JIDO_CD != 9995)
                            {

                                var kantenCount = (from q in countGp2 where (q.JIDO_CD == jido.JIDO_CD && q.GAKKI_CD == gakki.GAKKI_CD) select q).FirstOrDefault();

                                if (kantenCount != null)
                                {
                                    // Reads the tally that matches this grade on the current
                                    // scale, the reverse of the mapping used to set the flags. On
                                    // a 4-stage scale, the ４ row reads A and the １ row reads D.
                                    switch (hyoteikai)
                                    {
                                        case "５":
                                            hyokaRow2[GakkiKey] = kantenCount.KANTEN_A_COUNT.ToString();
                                            break;
                                        case "４":
                                            if (setting.HyoteiStageCd == 5)
                                            {
                                                hyokaRow2[GakkiKey] = kantenCount.KANTEN_B_COUNT.ToString();
                                            }
                                            else
                                            {
                                                hyokaRow2[GakkiKey] = kantenCount.KANTEN_A_COUNT.ToString();
                                            }
                                            break;
                                        case "３":
                                            if (setting.HyoteiStageCd == 5)
                                            {
                                                hyokaRow2[GakkiKey] = kantenCount.KANTEN_C_COUNT.ToString();
                                            }
                                            else if (setting.HyoteiStageCd == 4)
                                            {
                                                hyokaRow2[GakkiKey] = kantenCount.KANTEN_B_COUNT.ToString();
                                            }
                                            else
                                            {
                                                hyokaRow2[GakkiKey] = kantenCount.KANTEN_A_COUNT.ToString();
                                            }
                                            break;
                                        case "２":
                                            if (setting.HyoteiStageCd == 5)
                                            {
                                                hyokaRow2[GakkiKey] = kantenCount.KANTEN_D_COUNT.ToString();
                                            }
                                            else if (setting.HyoteiStageCd == 4)
                                            {
                                                hyokaRow2[GakkiKey] = kantenCount.KANTEN_C_COUNT.ToString();
                                            }
                                            else
                                            {
                                                hyokaRow2[GakkiKey] = kantenCount.KANTEN_B_COUNT.ToString();
                                            }
                                            break;
                                        case "１":
                                            if (setting.HyoteiStageCd == 5)
                                            {
                                                hyokaRow2[GakkiKey] = kantenCount.KANTEN_E_COUNT.ToString();
                                            }
                                            else if (setting.HyoteiStageCd == 4)
                                            {
                                                hyokaRow2[GakkiKey] = kantenCount.KANTEN_D_COUNT.ToString();
                                            }
                                            else
                                            {
                                                hyokaRow2[GakkiKey] = kantenCount.KANTEN_C_COUNT.ToString();
                                            }
                                            break;
                                    }
                                }
                                else
                                {
                                    // A student and term with no grade tallies shows "0".
                                    hyokaRow2[GakkiKey] = "0";
                                }

                            }
                            else
                            {
                                hyokaRow2[GakkiKey] = "!";
                            }
                        }
                    }

                    FirstTable.Rows.Add(hyokaRow2);
                }


                // One row per active behaviour item. Real students show their mark; 9999, 9998 and
                // 9997 show how many entries for that term and item have A, B or C.
                foreach (var kodoType in CustomKodos.ToList())
                {
                    DataRow newRow = FirstTable.NewRow();
                    newRow["DISP_TYPE"] = "HYOKA_KODO";
                    newRow["COLUMNS_TYPE"] = "HYOKA_KODO";
                    newRow["COLUMNS_NAME"] = "行動の記録";
                    newRow["SUB_COLUMNS_NAME"] = kodoType.CUSTOM_TYPE_NAME.ToString();
                    newRow["SUB_COLUMNS_COUNT"] = CustomKodos.Count;

                    foreach (var jido in jidoData)
                    {
                        var JidoCode = jido.JIDO_CD.ToString();
                        foreach (var gakki in useGakkis.ToList())
                        {
                            var Gakki = gakki.GAKKI_CD.ToString();

                            string GakkiKey = "VALUE_" + JidoCode + "_" + Gakki;

                            if (jido.JIDO_CD != 9999
                                    && jido.JIDO_CD != 9998
                                    && jido.JIDO_CD != 9997
                                    && jido.JIDO_CD != 9996
                                    && jido.JIDO_CD != 9995)
                            {

                                var JidoKodo = (from q in jidoKodoData where (q.JIDO_CD == jido.JIDO_CD && q.GAKKI_CD == gakki.GAKKI_CD && q.KODO_TYPE_CD == kodoType.CUSTOM_TYPE_CD) select q).FirstOrDefault();
                                if (JidoKodo != null)
                                {
                                    // Writes the mark produced by GetJidoKodoData. A student with
                                    // no entry leaves the cell empty.
                                    newRow[GakkiKey] = JidoKodo.HYOKA;
                                }
                            }
                            else if (jido.JIDO_CD == 9999
                                || jido.JIDO_CD == 9998
                                || jido.JIDO_CD == 9997)
                            {
                                string hyoka = "A";
                                if (jido.JIDO_CD == 9998)
                                {
                                    hyoka = "B";
                                }
                                else if (jido.JIDO_CD == 9997)
                                {
                                    hyoka = "C";
                                }

                                var kodoTypeTargetCount = (from q in jidoKodoData
                                           where (q.GAKKI_CD == gakki.GAKKI_CD && q.KODO_TYPE_CD == kodoType.CUSTOM_TYPE_CD && q.HYOKA == hyoka)
                                           select q).Count();

                                newRow[GakkiKey] = kodoTypeTargetCount;
                            }
                            else
                            {
                                // Unlike CreateGakusyuJyokyoReportData, which writes 0 here,
                                // pseudo rows 9996 and 9995 get "!" in behaviour rows.
                                newRow[GakkiKey] = "!";
                            }
                        }
                    }

                    FirstTable.Rows.Add(newRow);
                }



                // Attendance rows come from the fixed syukketuKomokuList, in ORDERNO order. The
                // sibling count is therefore always that list's length.
                foreach (var syukketu in syukketuKomokuList.OrderBy(o => o.ORDERNO).ToList())
                {
                    DataRow newRow = FirstTable.NewRow();
                    newRow["DISP_TYPE"] = "HYOKA_SYUKKETU";
                    newRow["COLUMNS_TYPE"] = "HYOKA_SYUKKETU";
                    newRow["COLUMNS_NAME"] = "出欠の記録";
                    newRow["SUB_COLUMNS_NAME"] = syukketu.NAME.ToString();
                    newRow["SUB_COLUMNS_COUNT"] = syukketuKomokuList.Count();

                    foreach (var jido in jidoData)
                    {
                        var JidoCode = jido.JIDO_CD.ToString();
                        foreach (var gakki in useGakkis.ToList())
                        {
                            var Gakki = gakki.GAKKI_CD.ToString();

                            string GakkiKey = "VALUE_" + JidoCode + "_" + Gakki;

                            if (jido.JIDO_CD != 9999
                                    && jido.JIDO_CD != 9998
                                    && jido.JIDO_CD != 9997
                                    && jido.JIDO_CD != 9996
                                    && jido.JIDO_CD != 9995)
                            {
                                var jidoSyukketu = (from q in jidoSyukketuData where (q.JIDO_CD == jido.JIDO_CD && q.GAKKI_CD == gakki.GAKKI_CD) select q).FirstOrDefault();
                                if (jidoSyukketu != null)
                                {
                                    // Reads the field named by the item's KEY from the student's
                                    // first attendance entry for this term. No entry leaves the
                                    // cell empty.
                                    newRow[GakkiKey] = jidoSyukketu.GetPropertyValue(syukketu.KEY);
                                }
                            }
                            else
                            {
                                // Pseudo rows show "!" for attendance.
                                newRow[GakkiKey] = "!";
                            }
                        }
                    }

                    FirstTable.Rows.Add(newRow);
                }
            }
            catch (Exception ex)
            {
                LoggerWrap.Error(ex.Message, ex.StackTrace);
                throw new System.ApplicationException("学習状況の一覧データの取得処理に失敗しました。", ex);
            }

            return FirstTable;
        }

        /// <summary>
        /// Adds two nullable counts, treating a missing side as absent rather than zero. (3, 4)
        /// gives 7, (3, null) gives 3, (null, 4) gives 4, and (null, null) gives null.
        /// </summary>
        private int? ValuePlus(int? a, int? b)
        {
            if (a != null && b != null)
            {
                if (a != null && b != null)
                {
                    return a + b;
                }
                else
                {
                    return null;
                }
            }
            else if (a != null && b == null)
            {
                return a;
            }
            else if (a == null && b != null)
            {
                return b;
            }

            return null;
        }

        /// <summary>
        /// Subtracts nullable counts in the same style. (5, 2) gives 3, (5, null) gives 5, (null,
        /// 2) gives -2, and (null, null) gives null.
        /// </summary>
        private int? ValueMinus(int? a, int? b)
        {
            if (a != null && b != null)
            {
                if (a != null && b != null)
                {
                    return a - b;
                }
                else
                {
                    return null;
                }
            }
            else if (a != null && b == null)
            {
                return a;
            }
            else if (a == null && b != null)
            {
                if (b == null)
                { return null; }
                else
                { return (-(int)b); }
            }

            return null;
        }

        /// <summary>
        /// Fixed list of the nine attendance items for the sideways report. Each KEY must match a
        /// JidoSidoTuutiData property name, because GetPropertyValue reads the cell value by that
        /// name. NAME is shown as the row label, and ORDERNO sets the row order.
        /// </summary>
        ColumnData[] syukketuKomokuList =  new ColumnData[]{
            new ColumnData(){KEY="JYUGYO_DAYS",NAME="授業日数",ORDERNO=1},
            new ColumnData(){KEY="TEISI_DAYS",NAME="出席停止",ORDERNO=2},
            new ColumnData(){KEY="KIBIKI_DAYS",NAME="忌引日数",ORDERNO=3},
            new ColumnData(){KEY="YO_SYUSSEKI_DAYS",NAME="要出席数",ORDERNO=4},
            new ColumnData(){KEY="KESSEKI_KEGA_DAYS",NAME="欠席・事故",ORDERNO=5},
            new ColumnData(){KEY="KESSEKI_BYOKI_DAYS",NAME="欠席・病気",ORDERNO=6},
            new ColumnData(){KEY="SYUSSEKI_DAYS",NAME="出席日数",ORDERNO=7},
            new ColumnData(){KEY="TIKOKU_DAYS",NAME="遅刻",ORDERNO=8},
            new ColumnData(){KEY="SOTAI_DAYS",NAME="早退",ORDERNO=9}
        };

    }
}
