/*
 * Builds per-KYOKA lists of KantenData, either from `<setting>` elements of an XML settings
 * element or from master data. It also filters TangenData and turns per-JIDO score data into
 * graded GAKUSYU_DAT rows, which are then written through a data context. GetKyokaHasKantenData
 * produces the KyokaHasKantenData list that GetKyokaHasKantenListData searches by name.
 * ArrengeGakusyuList maps TANGEN_CD values to KANTEN_CD through key/value pairs, sums scores per
 * JIDO_CD and KANTEN_CD, and grades each sum with GetTangenHyokaValue. SetTangenHyoka then deletes
 * and re-inserts one row per result. Failures are logged through LoggerWrap and are then either
 * rethrown as ApplicationException or reported as false or null.
 */
using System.Collections.Generic;
using zaltaZo.Data.Entities;
using zaltaZo.Common.Logics;
using zaltaZo.Data.Models;
using zaltaZo.Data.Enums;
using zaltaZo.Data.Constants;
using System;
using System.Linq;
using System.Xml.Linq;
using zaltaZo.Common.Utils;
using zaltaZo.Base.Extensions;
using zaltaZo.Settei.Logics;
using jalleNo.Common.Logics;

namespace jalleNo.Settei.Logics
{
    /// <summary>
    /// Implements ISetteiHyokaTangenLogic and relies on inherited members such as GetKantenMaster,
    /// GetKyokaDataByUseType, ConvertToCommonGakkiCd, InvalidCd and hanamaruCache.
    /// </summary>
    class SetteiHyokaTangenLogic : BaseLogic, ISetteiHyokaTangenLogic
    {

        /// <summary>
        /// Returns the KantenData list of the one entry whose KYOKA_NAME equals currentKyokaName,
        /// or a new empty list when none matches. SingleOrDefault throws if two entries share the
        /// name, so names in kantenList must be unique. The entry's own list object is returned, so
        /// changes the caller makes to it show up in kantenList.
        /// </summary>
        public List<KantenData> GetKyokaHasKantenListData(List<KyokaHasKantenData> kantenList, string currentKyokaName)
        {
            KyokaHasKantenData kyokaHasKantenData = kantenList.Where(item => item.KYOKA_NAME == currentKyokaName).SingleOrDefault();
            if (kyokaHasKantenData == null)
            {
                return new List<KantenData>();
            }
            return kyokaHasKantenData.KantenData;
        }

        public List<TangenData> GetKyokaHasTangenListData(List<TangenData> tangenList, int currentKyokaCD, int currentGakkiCD)
        {
            List<TangenData> tangens = new List<TangenData>();
            // A currentGakkiCD of 9 skips the GAKKI_CD filter and keeps every TangenData of the
            // KYOKA. Any other value also requires an equal GAKKI_CD, so a currentGakkiCD of 2
            // keeps only rows with GAKKI_CD 2.
            if (currentGakkiCD == 9)
            {
                tangens = tangenList.Where(tangenItem => tangenItem.KYOKA_CD == currentKyokaCD).ToList();
            }
            else
            {
                tangens = tangenList.Where(tangenItem => tangenItem.KYOKA_CD == currentKyokaCD && tangenItem.GAKKI_CD == currentGakkiCD).ToList();
            }

            //テスト以外単元除く
            return tangens.Where(item => item.TEST_OTHER_CD == (int)TEST_OTHER_TYPE.NORMAL).ToList();
        }
        
        /// <summary>
        /// 教科毎の観点データ取得処理
        /// </summary>
        /// <param name="xelm">xmlファイル</param>
        /// <param name="kyokaData">教科データ</param>
        /// <param name="kantenData">観点マスタ</param>
        public List<KyokaHasKantenData> GetKyokaHasKantenData(XElement xelm, List<KyokaData> kyokaData, List<KantenData> kantenData, CurrentSettingValues setting, bool isGengoMode )
        {
            // Result list; one entry per KyokaData that passes the display rules below, in the
            // order of the filtered kyokas list.
            List<KyokaHasKantenData> tempKyokaHasKantenData = new List<KyokaHasKantenData>();

            // KantenData gathered from the XML or from kantenData; grouped by KYOKA_CD in the
            // final loop.
            List<KantenData> xmlKantens = new List<KantenData>();

            try
            {
                // Only KyokaData of the current GakunenCd and of use type DEFAULT can become
                // entries in the result; the final loop runs over this list.
                List<KyokaData> kyokas = this.GetKyokaDataByUseType(kyokaData.Where(q => q.GAKUNEN_CD == setting.GakunenCd).ToList(), KYOKA_USE_TYPE.DEFAULT);
                //<setting>が1件以上ある場合
                if (xelm != null && xelm.Elements("setting").Count() > 0)
                {
                    // Only `<setting>` elements whose gakunencd attribute matches GakunenCd are
                    // used, ordered by the orderno attribute as text. The final per-KYOKA lists
                    // are re-sorted by the numeric ORDERNO. A missing gakunencd or orderno
                    // attribute makes .Value throw, which the catch turns into an
                    // ApplicationException.
                    var xmlDataList = xelm.Elements("setting")
                                                    .Where(q => q.Attribute("gakunencd").Value == setting.GakunenCd.ToString())
                                                    .OrderBy(o => o.Attribute("orderno").Value);

                    foreach (var xmlKantenData in xmlDataList.ToList())
                    {
                        // 言語モードでは分割観点を除く
                        if (isGengoMode && setting.AppRecodeData.AutoHyoteiType == AUTO_HYOTEI_TYPE.YOUROKU)
                        {
                            // When isGengoMode is set and AutoHyoteiType is YOUROKU, elements that
                            // KantenIdHelper.IsBunkatuKantenCd flags for their kyokacd and id
                            // attributes are skipped. The same check repeats in both later loops.
                            var kantenMaster = this.GetKantenMaster().ToList();
                            if (KantenIdHelper.IsBunkatuKantenCd(Int32.Parse(xmlKantenData.Attribute("kyokacd").Value), Int32.Parse(xmlKantenData.Attribute("id").Value), kantenMaster))
                            {
                                continue;
                            }
                        }
                        
                        // 自動集計に設定された学期コードにマッチする場合、または学年が選択されている場合に追加する
                        int gakkiCdType = ConvertToCommonGakkiCd(xmlKantenData, setting);
                        // ConvertToCommonGakkiCd maps the element to a GAKKI code; InvalidCd drops
                        // the element.
                        if (gakkiCdType == InvalidCd)
                        {
                            continue;
                        }

                        // When the selected GakkiCd is GAKKI_TYPE.NENKAN, only elements whose
                        // converted code is 9 are kept. For any other GakkiCd, code 9 or exactly
                        // the selected code is kept; for example, GakkiCd 2 keeps codes 2 and 9
                        // and drops 1 and 3.
                        if (setting.GakkiCd == (int)GAKKI_TYPE.NENKAN)
                        {
                            if (gakkiCdType != 9)
                            {
                                continue;
                            }
                        }
                        else if (gakkiCdType != 9 && gakkiCdType != setting.GakkiCd)
                        {
                            continue;
                        }

                        // Builds KantenData from the attributes. kyokacd, id and orderno must
                        // parse as integers, and KANTEN_C4TH_NAME falls back to value when
                        // rename_value is absent. DISP_FLG is true only for the exact text "true",
                        // and HYOKA_TYPE is 1 only for Constants.KantenCdAttitude.
                        KantenData xmlKanten = new KantenData();
                        xmlKanten.KYOKA_CD = int.Parse(xmlKantenData.Attribute("kyokacd").Value);
                        xmlKanten.KANTEN_CD = int.Parse(xmlKantenData.Attribute("id").Value);
                        xmlKanten.KANTEN_NAME = xmlKantenData.Attribute("value").Value;
                        xmlKanten.KANTEN_C4TH_NAME = xmlKantenData.Attribute("rename_value") != null ? xmlKantenData.Attribute("rename_value").Value : xmlKantenData.Attribute("value").Value;
                        xmlKanten.DISP_FLG = (xmlKantenData.Attribute("enable").Value == "true") ? true : false;
                        xmlKanten.ORDERNO = int.Parse(xmlKantenData.Attribute("orderno").Value);
                        xmlKanten.HYOKA_TYPE = (xmlKanten.KANTEN_CD == Constants.KantenCdAttitude) ? 1 : 0;
                        xmlKantens.Add(xmlKanten);
                    }
                }
                // <setting>タグない場合
                else
                {
                    // This branch runs only when xelm is null or has no `<setting>` elements at
                    // all. Here every master KantenData is copied as displayable, with
                    // KANTEN_C4TH_NAME equal to KANTEN_NAME. If elements exist but none match
                    // GakunenCd, the XML branch still runs, xmlKantens stays empty, and every
                    // KYOKA falls through to the master list below.
                    foreach (var kantenItem in kantenData.ToList())
                    {
                        // 言語モードでは分割観点を除く
                        if (isGengoMode && setting.AppRecodeData.AutoHyoteiType == AUTO_HYOTEI_TYPE.YOUROKU)
                        {
                            var kantenMaster = this.GetKantenMaster().ToList();
                            if (KantenIdHelper.IsBunkatuKantenCd(kantenItem.KYOKA_CD, kantenItem.KANTEN_CD, kantenMaster))
                            {
                                continue;
                            }
                        }

                        KantenData kantenDataItem = new KantenData();
                        kantenDataItem.KYOKA_CD = kantenItem.KYOKA_CD;
                        kantenDataItem.KANTEN_CD = kantenItem.KANTEN_CD;
                        kantenDataItem.KANTEN_NAME = kantenItem.KANTEN_NAME;
                        kantenDataItem.KANTEN_C4TH_NAME = kantenItem.KANTEN_NAME;
                        kantenDataItem.DISP_FLG = true;
                        kantenDataItem.ORDERNO = kantenItem.ORDERNO;
                        kantenDataItem.HYOKA_TYPE = kantenItem.HYOKA_TYPE;

                        xmlKantens.Add(kantenDataItem);
                    }
                }

                // 全教科分ループ
                foreach (KyokaData kyoka in kyokas)
                {
                    //教科コードが同じ観点があればTRUE
                    bool kantenExistFlg = xmlKantens.Where(q => q.KYOKA_CD == kyoka.KYOKA_CD).Count() > 0;

                    // Each KyokaData ends in one of three cases. If it has XML KantenData with
                    // DISP_FLG true, those are sorted by ORDERNO. If it has nothing in xmlKantens,
                    // it gets the master list ordered by YOROKU_ORDERNO. If all its KantenData are
                    // hidden, it is left out of the result entirely.
                    KyokaHasKantenData kyokaHasKantenData = new KyokaHasKantenData();
                    List<KantenData> sortedKantenData = new List<KantenData>();

                    if (kantenExistFlg)
                    {
                        //教科コードが同じで、観点データが表示可能であれば
                        sortedKantenData = xmlKantens.Where(q => q.KYOKA_CD == kyoka.KYOKA_CD && q.DISP_FLG == true).OrderBy(o => o.ORDERNO).ToList();
                    }

                    //観点が存在しない、又は表示可能な観点データがあれば
                    if (kantenExistFlg == false || sortedKantenData.Count != 0)
                    {
                        kyokaHasKantenData.KYOKA_CD = kyoka.KYOKA_CD;
                        kyokaHasKantenData.KYOKA_NAME = kyoka.KYOKA_NAME;

                        // sortedKantenData can only be non-empty when kantenExistFlg was true, so
                        // the else path serves KYOKA with nothing in xmlKantens.
                        if (sortedKantenData.Count > 0)
                        {
                            kyokaHasKantenData.KantenData = sortedKantenData;
                        }
                        else
                        {
                            kyokaHasKantenData.KantenData = new List<KantenData>();
                            //要録の並び順で観点リストを取得する
                            var kantenOrderByYorokuOrder = kantenData.Where(q => q.KYOKA_CD == kyoka.KYOKA_CD).OrderBy(o => o.YOROKU_ORDERNO).ToList();

                            foreach (KantenData kanten in kantenOrderByYorokuOrder.ToList())
                            {
                                // 言語モードでは分割観点を除く
                                if (isGengoMode && setting.AppRecodeData.AutoHyoteiType == AUTO_HYOTEI_TYPE.YOUROKU)
                                {
                                    var kantenMaster = this.GetKantenMaster().ToList();
                                    if (KantenIdHelper.IsBunkatuKantenCd(kanten.KYOKA_CD, kanten.KANTEN_CD, kantenMaster))
                                    {
                                        continue;
                                    }
                                }

                                KantenData ketenMasterData = new KantenData();
                                ketenMasterData.KYOKA_CD = kanten.KYOKA_CD;
                                ketenMasterData.KANTEN_CD = kanten.KANTEN_CD;
                                ketenMasterData.KANTEN_NAME = kanten.KANTEN_NAME;
                                ketenMasterData.DISP_FLG = true;
                                ketenMasterData.ORDERNO = kanten.ORDERNO;
                                ketenMasterData.HYOKA_TYPE = kanten.HYOKA_TYPE;

                                kyokaHasKantenData.KantenData.Add(ketenMasterData);
                            }
                        }

                        tempKyokaHasKantenData.Add(kyokaHasKantenData);
                    }
                }
            }
            catch (Exception ex)
            {
                LoggerWrap.Error(ex.Message, ex.StackTrace);
                // Any exception, including a failed int.Parse or a missing attribute, is logged
                // and rethrown with the original as inner exception, so callers never receive a
                // partial list.
                throw new ApplicationException("教科毎観点データの取得処理に失敗しました。", ex);
            }

            return tempKyokaHasKantenData;
        }

        /// <summary>
        /// 観点設定XMLのパス取得
        /// </summary>
        /// <param name="fileName">拡張子も含めた名前</param>
        /// <returns></returns>
        public string GetKantenSettingXML(string fileName)
        {
            // Stays null when Util.GetXMLPathDefaultOrCustom throws, because that failure is only
            // logged as a warning; callers must handle a null path.
            string xmlFilePath = null;

            try
            {
                //既定またはカスタムのXMLパスを取得する
                xmlFilePath = Util.GetXMLPathDefaultOrCustom("\\reports\\dat\\", "\\reports\\custom\\dat\\", fileName);
            }
            catch (Exception ex)
            {
                LoggerWrap.Warning(ex.Message, ex.StackTrace);
            }

            return xmlFilePath;
        }

        /// <summary>
        /// 単元評価をひょうてい基準をもとに算出
        /// </summary>
        /// <param name="haitenGokei">配点合計</param>
        /// <param name="tokutenGokei">得点合計</param>
        /// <returns>算出された評定：数値で返す</returns>
        private int GetTangenHyokaValue(int? haitenGokei, int? tokutenGokei, int gakkiCd, int classCd, int kyokaCd)
        {
            int hyokaValue = 0;
            // The percentage is computed in double and truncated by the cast: 45 of 60 gives 75,
            // and 59 of 70 gives 84.28…, stored as 84. Both nullable arguments are read with
            // .Value, so a null argument throws InvalidOperationException.
            int resultScore = (int)((double)tokutenGokei.Value / haitenGokei.Value * 100);

            // Criteria come from the cached AppRecodeData; only rows for this gakkiCd and kyokaCd
            // with KANTEN_CD 99 apply.
            var hyokaKijyunDatas = hanamaruCache.AppRecodeData.HyokakijyunData;

            if (hyokaKijyunDatas.Where(q => q.GAKKI_CD == gakkiCd && q.KANTEN_CD == 99 && q.KYOKA_CD == kyokaCd).Any())
            {
                List<HYOKA_KIJYUN_DAT> hyokaKijyunData = hyokaKijyunDatas.Where(q => q.GAKKI_CD == gakkiCd && q.KANTEN_CD == 99 && q.KYOKA_CD == kyokaCd).ToList();
                // With criteria present, A is chosen if any matching row has HYOKA_KIJYUN_A at or
                // below the score, otherwise B by the same test on HYOKA_KIJYUN_B, otherwise C.
                // With several rows, the lowest threshold decides. Example with A=80 and B=50: 84
                // gives A, 65 gives B, 40 gives C.
                if (hyokaKijyunData.Where(q => q.HYOKA_KIJYUN_A <= resultScore).Any())
                {
                    hyokaValue = (int)(HANI_TENSU.A);
                }
                else if (hyokaKijyunData.Where(q => q.HYOKA_KIJYUN_B <= resultScore).Any())
                {
                    hyokaValue = (int)(HANI_TENSU.B);
                }
                else
                {
                    hyokaValue = (int)(HANI_TENSU.C);
                }
            }
            else
            {
                // Without criteria, fixed cut-offs apply: 90 and above gives A, 60 to 89 gives B,
                // and below 60 gives C. For example, 84 gives B here but A under criteria with
                // A=80.
                if (90 <= resultScore)
                {
                    hyokaValue = (int)(HANI_TENSU.A);
                }
                else if (60 <= resultScore)
                {
                    hyokaValue = (int)(HANI_TENSU.B);
                }
                else
                {
                    hyokaValue = (int)(HANI_TENSU.C);
                }
            }

            return hyokaValue;
        }

        /// <summary>
        /// 評価計算（得点を足す）
        /// </summary>
        /// <param name="pairComboBox">観点コードと単元コードの組</param>
        /// <param name="jidoTokutenData">学習の記録対象得点取得</param>
        /// <param name="_dcOfShukei"></param>
        /// <param name="tangenList"></param>
        /// <returns>学習の記録取込情報</returns>
        public List<GAKUSYU_DAT> ArrengeGakusyuList(List<KeyValuePair<string, string>> pairComboBox, List<JidoTokutenData> jidoTokutenData, ShukeiDataContext _dcOfShukei, CurrentSettingValues currentSetting, List<TangenData> tangenList)
        {
            var tokutenRecords = new List<GAKUSYU_DAT>();

            //tangencdからKeyValuePairで単元コードが取得できている　得点での取得
            var tokuten = new List<JidoTokutenData>();
            var JidoTokutendata = new JidoTokutenData();
            var JidoTokutenarray = new List<JidoTokutenData>();

            #region 配点と得点の入っていたデータを配点を紐づける形で単元ごとに格納する -->最終形:JidoTokutenarray
            // Each pair's Key is parsed as a KANTEN_CD, and its Value is compared as text with
            // TANGEN_CD. Every matching JidoTokutenData is copied once per pair and tagged with
            // that KANTEN_CD, so a row named by two pairs appears twice.
            foreach (var tangencd in pairComboBox)
            {
                //自動取込単元を取得
                tokuten = jidoTokutenData.FindAll(q => q.TANGEN_CD.ToString() == tangencd.Value);

                foreach (var tokutendata in tokuten)
                {
                    JidoTokutendata = new JidoTokutenData();
                    JidoTokutendata.TANGEN_CD = tokutendata.TANGEN_CD;
                    JidoTokutendata.KANTEN_CD = int.Parse(tangencd.Key);
                    // Both dictionaries are copied key by key using the keys of the source
                    // HaitenList.
                    foreach (var key in tokutendata.HaitenList.Keys.ToList())
                    {
                        JidoTokutendata.HaitenList[key] = tokutendata.HaitenList[key];
                        JidoTokutendata.TokutenList[key] = tokutendata.TokutenList[key];
                    }
                    // Sums start at zero and are filled in the second loop.
                    JidoTokutendata.HAITEN_GOKEI = 0;
                    JidoTokutendata.TOKUTEN_GOKEI = 0;

                    JidoTokutendata.JidoData.JIDO_CD = tokutendata.JidoData.JIDO_CD;
                    JidoTokutendata.JidoData.JIDO_NAME = tokutendata.JidoData.JIDO_NAME;
                    JidoTokutendata.GAKKI_CD = tokutendata.GAKKI_CD;
                    JidoTokutendata.KYOKA_CD = tokutendata.KYOKA_CD;

                    // CLASS_CD comes from the current setting, not from the source row.
                    JidoTokutendata.JidoData.CLASS_CD = currentSetting.ClassCd;

                    JidoTokutenarray.Add(JidoTokutendata);
                }
            }

            var ArrengeGakusyuTokutendataList = new List<JidoTokutenData>();
            foreach (var jidoTokuten in JidoTokutenarray)
            {
                // 単元内で単元コードが一致するTangenDataを取得する
                TangenData matchTangen = tangenList.Where(x =>
                    x.TANGEN_NAME != "未選択" &&
                    x.TANGEN_CD == jidoTokuten.TANGEN_CD &&
                    x.HaitenList.Values != null).FirstOrDefault();

                // The keys to sum come from the first TangenData with the same TANGEN_CD whose
                // TANGEN_NAME is not "未選択". Removing keys from this copy leaves both dictionaries
                // untouched.
                var haitenKeys = matchTangen.HaitenList.Keys.ToList();
                //教科が外国語or社会or国語だったら下記を回す
                if (matchTangen.KYOKA_CD == Constants.KyokaCdForeignLanguage || matchTangen.KYOKA_CD == Constants.KyokaCdSociety || matchTangen.KYOKA_CD == Constants.KyokaCdJapanese)
                {
                    // 知識技能の内訳に配点と得点がある場合は知識技能を除く
                    if (
                        (matchTangen.HaitenList[Constants.KantenCdKnowledgeAndSkill_1] != null
                       || matchTangen.HaitenList[Constants.KantenCdKnowledgeAndSkill_2] != null)
                      &&
                        (jidoTokuten.TokutenList[Constants.KantenCdKnowledgeAndSkill_1] != null
                       || jidoTokuten.TokutenList[Constants.KantenCdKnowledgeAndSkill_2] != null)
                       )
                    {
                        // Reached when either KantenCdKnowledgeAndSkill_1 or _2 has a haiten in
                        // the TangenData and either has a tokuten in the score row, not
                        // necessarily the same one.
                        haitenKeys.Remove(Constants.KantenCdKnowledgeAndSkill);
                    }

                    if (matchTangen.KYOKA_CD == Constants.KyokaCdJapanese)
                    {
                        if (
                            (matchTangen.HaitenList[Constants.KantenCdTalk] != null
                           || matchTangen.HaitenList[Constants.KantenCdWrite] != null
                            || matchTangen.HaitenList[Constants.KantenCdRead] != null)
                          &&
                            (jidoTokuten.TokutenList[Constants.KantenCdTalk] != null
                           || jidoTokuten.TokutenList[Constants.KantenCdWrite] != null
                            || jidoTokuten.TokutenList[Constants.KantenCdRead] != null)
                          )
                        {
                            // For KyokaCdJapanese only, KantenCdThinking is dropped in the same
                            // way when any of KantenCdTalk, KantenCdWrite or KantenCdRead has a
                            // haiten and any has a tokuten.
                            haitenKeys.Remove(Constants.KantenCdThinking);
                        }
                    }

                }
                //得点合計を算出
                foreach (var kanten in haitenKeys)
                {
                    // Null tokuten values count as 0; remaining keys holding 8, null and 12 give a
                    // TOKUTEN_GOKEI of 20.
                    jidoTokuten.TOKUTEN_GOKEI += jidoTokuten.TokutenList[kanten] ?? 0;
                }

                // HAITEN_GOKEI is computed by GetHaitenGokeiForTokuten from the kanten master, not
                // from the reduced haitenKeys list.
                jidoTokuten.HAITEN_GOKEI += jidoTokuten.GetHaitenGokeiForTokuten(this.GetKantenMaster());
                ArrengeGakusyuTokutendataList.Add(jidoTokuten);
            }
            #endregion 配点と得点の入っていたデータを配点を紐づける形で単元ごとに格納する -->最終形:JidoTokutenarray

            //児童コードを取得
            int[] getJidoCd = ArrengeGakusyuTokutendataList.Select(cd => cd.JidoData.JIDO_CD).Distinct().ToArray();
            var getJidoTokutenData = new List<JidoTokutenData>();
            var JidoTokutenDataItem = new JidoTokutenData();

            // For each distinct JIDO_CD and each pair, all rows of that KANTEN_CD are merged into
            // one item. A KANTEN_CD already merged for that JIDO_CD, because an earlier pair had
            // the same Key, is skipped. Example: two rows under KANTEN 3 scoring 20/25 and 15/25
            // become one item with TOKUTEN_GOKEI 35 and HAITEN_GOKEI 50.
            foreach (var jidoCode in getJidoCd)
            {
                // 児童CDでデータを抽出する
                var arrageGakusyuTokutenData = ArrengeGakusyuTokutendataList.Where(item => item.JidoData.JIDO_CD == jidoCode).ToList();
                foreach (var tangencd in pairComboBox)
                {
                    //観点・児童で集計済みのデータ
                    var existTokuten = getJidoTokutenData.Where(item => item.KANTEN_CD == int.Parse(tangencd.Key) && item.JidoData.JIDO_CD == jidoCode);
                    //集計済みかどうか
                    bool tokutenExistFlg = existTokuten.Any();
                    // A pair with no matching rows adds no item.
                    if (!tokutenExistFlg)
                    {
                        var newtokuten = arrageGakusyuTokutenData.Where(item => item.KANTEN_CD.ToString() == tangencd.Key);
                        if (!newtokuten.Any())
                        {
                            continue;
                        }
                        // A fresh object is needed for each group because the previous one is
                        // already held in getJidoTokutenData.
                        JidoTokutenDataItem = new JidoTokutenData();
                        JidoTokutenDataItem.HAITEN_GOKEI = 0;
                        JidoTokutenDataItem.TOKUTEN_GOKEI = 0;
                        // Sums accumulate across the group, while GAKKI_CD, TANGEN_CD, KYOKA_CD,
                        // CLASS_CD and the names keep the values of the last merged row.
                        foreach (var tokutenItem in newtokuten)
                        {
                            JidoTokutenDataItem.GAKKI_CD = tokutenItem.GAKKI_CD;
                            JidoTokutenDataItem.TANGEN_CD = tokutenItem.TANGEN_CD;
                            JidoTokutenDataItem.KANTEN_CD = tokutenItem.KANTEN_CD;
                            JidoTokutenDataItem.JidoData.JIDO_CD = tokutenItem.JidoData.JIDO_CD;
                            JidoTokutenDataItem.JidoData.JIDO_NAME = tokutenItem.JidoData.JIDO_NAME;
                            JidoTokutenDataItem.HAITEN_GOKEI += tokutenItem.HAITEN_GOKEI;
                            JidoTokutenDataItem.TOKUTEN_GOKEI += tokutenItem.TOKUTEN_GOKEI;
                            JidoTokutenDataItem.KYOKA_CD = tokutenItem.KYOKA_CD;
                            JidoTokutenDataItem.JidoData.CLASS_CD = tokutenItem.JidoData.CLASS_CD;
                        }

                        getJidoTokutenData.Add(JidoTokutenDataItem);
                    }
                }
            }
            #region 得点のリストに値を入れるためのデータ作成　得点の処理部分
            // Each merged item becomes one GAKUSYU_DAT. GAKKI_CD selects the grading criteria but
            // is not set on the record; SetTangenHyoka supplies it from the setting.
            foreach (var getJidoTokuten in getJidoTokutenData)
            {
                //学習の記録データを作成
                var jidoTokutenplusdata = new GAKUSYU_DAT();
                jidoTokutenplusdata.CLASS_CD = getJidoTokuten.JidoData.CLASS_CD;
                jidoTokutenplusdata.KYOKA_CD = getJidoTokuten.KYOKA_CD;
                jidoTokutenplusdata.KANTEN_CD = getJidoTokuten.KANTEN_CD;
                //配点合計と得点合計から評価を算出する
                jidoTokutenplusdata.HYOKA_HANTEI = GetTangenHyokaValue(getJidoTokuten.HAITEN_GOKEI, getJidoTokuten.TOKUTEN_GOKEI, getJidoTokuten.GAKKI_CD, getJidoTokuten.JidoData.CLASS_CD, getJidoTokuten.KYOKA_CD);
                jidoTokutenplusdata.JIDO_CD = getJidoTokuten.JidoData.JIDO_CD;

                tokutenRecords.Add(jidoTokutenplusdata);
            }

            #endregion 得点のリストに値を入れるためのデータ作成　得点の処理部分
            return tokutenRecords;
        }

        /// <summary>
        /// 評価テーブル登録
        /// </summary>
        /// <returns></returns>
        public bool SetTangenHyoka(TsuchihyoDataContext dc, List<GAKUSYU_DAT> tokutenlist, CurrentSettingValues setting)
        {
            bool result = true;
            try
            {
                // For each record, the existing row matching the setting's ClassCd and GakkiCd
                // plus the record's KYOKA_CD, JIDO_CD and KANTEN_CD is deleted and then inserted
                // anew. The first failed delete or insert returns false at once without processing
                // later records.
                foreach (GAKUSYU_DAT tokutendata in tokutenlist)
                {
                    if (!dc.GAKUSYU_DAT.DeleteByKojin(setting.ClassCd, setting.GakkiCd, tokutendata.KYOKA_CD, tokutendata.JIDO_CD, tokutendata.KANTEN_CD))
                    {
                        return false;
                    }

                    // Insert preparation is repeated for every record, between that record's
                    // delete and its insert.
                    dc.GAKUSYU_DAT.SetPrepareOfInsert();
                    // GAKKI_CD and GAKUNEN_CD come from the setting, and HYOKA_HANTEI comes from
                    // the computed record.
                    var insertParam = new GAKUSYU_DAT
                    {
                        CLASS_CD = setting.ClassCd,
                        GAKKI_CD = setting.GakkiCd,
                        KANTEN_CD = tokutendata.KANTEN_CD,
                        JIDO_CD = tokutendata.JIDO_CD,
                        KYOKA_CD = tokutendata.KYOKA_CD,
                        GAKUNEN_CD = setting.GakunenCd,
                        HYOKA_HANTEI = tokutendata.HYOKA_HANTEI
                    };
                    if (!dc.GAKUSYU_DAT.ExecuteParametrerOfInsert(insertParam))
                    {
                        return false;
                    }
                }
            }
            catch (Exception ex)
            {
                // Exceptions are logged as warnings and reported as false instead of being
                // rethrown.
                LoggerWrap.Warning(ex.Message, ex.StackTrace);
                result = false;
            }
            return result;
        }

        /// <summary>
        /// Wraps _GetJidoTokutenOfOmomi. Its failures are logged and rethrown as
        /// ApplicationException with the original exception inside.
        /// </summary>
        public List<JidoTokutenData> GetJidoTokutenOfOmomiData(List<TOKUTEN_DAT> tokutenData, List<TangenData> tangenData, List<JidoData> jidoData, CurrentSettingValues setting)
        {
            List<JidoTokutenData> omomiData = new List<JidoTokutenData>();
            try
            {
                omomiData = _GetJidoTokutenOfOmomi(tokutenData, tangenData, jidoData, setting);
            }
            catch (Exception ex)
            {
                LoggerWrap.Error(ex.Message, ex.StackTrace);
                throw new ApplicationException("得点の取得処理に失敗しました。", ex);
            }
            return omomiData;
        }

        /// <summary>
        /// 学習の記録データ取得処理
        /// </summary>
        /// <param name="cacheData"></param>
        /// <param name="jidoData"></param>
        /// <param name="setting"></param>
        /// <returns></returns>
        public List<JidoTokutenData> GetJidoHyokaHanteiData(List<GAKUSYU_DAT> cacheData, List<JidoData> jidoData, CurrentSettingValues setting)
        {
            List<JidoTokutenData> cacheOfBunshoData = new List<JidoTokutenData>();

            try
            {
                // Inner join on JIDO_CD. GAKUSYU_DAT rows without matching JidoData are dropped,
                // and a JIDO_CD that occurs twice in jidoData duplicates its rows. CLASS_CD is
                // taken from JidoData; the other fields come from the GAKUSYU_DAT row.
                var query = from jido in jidoData.ToList()
                            join hyoka in cacheData.ToList()
                            on jido.JIDO_CD equals hyoka.JIDO_CD
                            select new { jido.CLASS_CD, jido.JIDO_CD, hyoka.GAKKI_CD, hyoka.KYOKA_CD, hyoka.KANTEN_CD, hyoka.HYOKA_HANTEI, };

                foreach (var data in query.ToList())
                {
                    JidoTokutenData cacheOfBunsho = new JidoTokutenData();
                    cacheOfBunsho.JidoData.CLASS_CD = data.CLASS_CD;
                    cacheOfBunsho.GAKKI_CD = data.GAKKI_CD;
                    cacheOfBunsho.JidoData.JIDO_CD = data.JIDO_CD;
                    cacheOfBunsho.KANTEN_CD = data.KANTEN_CD;
                    cacheOfBunsho.KYOKA_CD = data.KYOKA_CD;
                    // HYOKA_HANTEI from the stored row is carried over into HYOKA.
                    cacheOfBunsho.HYOKA = data.HYOKA_HANTEI;

                    cacheOfBunshoData.Add(cacheOfBunsho);
                }
            }
            catch (Exception ex)
            {
                LoggerWrap.Error(ex.Message, ex.StackTrace);
                // Join or copy failures are logged and rethrown with the original inside, so no
                // partial list is returned.
                throw new ApplicationException("学習の記録データ情報の取得処理に失敗しました。", ex);
            }
            return cacheOfBunshoData;
        }
    }
}
