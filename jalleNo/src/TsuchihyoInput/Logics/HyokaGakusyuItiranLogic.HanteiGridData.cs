/*
 * Builds the data behind a learning-record grid. GetKantenDataByXml turns XML viewpoint elements
 * into KantenData and drops any that are filtered out or have no usable term. Both
 * GetJidoHyokaHanteiData overloads join the pupil list with GAKUSYU_DAT rows, taken either from a
 * cached list or from the data context by class, and produce one JidoTokutenData per match.
 * CreateHanteiForGridData accepts that result as its jidoHyokaHanteiData argument, together with
 * subject and viewpoint groups, scores and thresholds. It lays them out as one DataTable row per
 * pupil, with columns built from subject, term and viewpoint codes. Any failure in the three data
 * methods is logged and rethrown as an ApplicationException that keeps the original as its inner
 * exception.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using jalleNo.Common.Logics;
using zaltaZo.Base.Extensions;
using zaltaZo.Common.Utils;
using zaltaZo.Data.Constants;
using zaltaZo.Data.Entities;
using zaltaZo.Data.Enums;
using zaltaZo.Data.Models;
using zaltaZo.TsuchihyoInput.Logics;
using System.Xml.Linq;

namespace jalleNo.TsuchihyoInput.Logics
{
    public partial class HyokaGakusyuItiranLogic : HyokaBaseLogic, IHyokaGakusyuItiranLogic
    {
        #region "Public Method"
		/// <summary>
		/// XMLファイルを読み込み観点リストを生成
		/// </summary>
		/// <param name="xmlKantenList"></param>
		public List<KantenData> GetKantenDataByXml(List<XElement> xmlKantenList, bool isGengoMode, CurrentSettingValues setting)
        {
            var KantenDataList = new List<KantenData>();
            foreach (var element in xmlKantenList)
            {
                // In gengo mode with the YOUROKU auto-judgement type, elements that
                // KantenIdHelper.IsBunkatuKantenCd flags against the master list are skipped.
                // int.Parse here throws on a missing or non-numeric kyokacd or id, unlike the
                // defaulting ParseInt calls further down.
                if (isGengoMode && setting.AppRecodeData.AutoHyoteiType == AUTO_HYOTEI_TYPE.YOUROKU)
                {
                    // The master list is fetched again for every element that reaches this branch.
                    List<KantenData> kantenList = GetKantenMaster();
                    if (KantenIdHelper.IsBunkatuKantenCd(int.Parse(element.Attribute("kyokacd").Value), int.Parse(element.Attribute("id").Value), kantenList))
                    {
                        continue;
                    }
                }
				// A term code of -1 marks an element with no usable term, and that element is left
				// out of the result.
				var grakkiCd = ConvertToCommonGakkiCd(element, setting);
	            if(grakkiCd == -1)
	            {
		            continue;
	            }
                // ParseInt falls back to setting.TuutiKyokaCd, DefaultKantenCd or
                // DefaultKantenOrderNumber when the text does not parse. Only rename_value is
                // checked for absence, and it falls back to value. DISP_FLG is true only for the
                // exact, case-sensitive text "true". HYOKA_TYPE becomes 1 only for the attitude
                // viewpoint code, and that flag later decides how CreateHanteiForGridData fills
                // the TOKUTEN cell.
                var data = new KantenData
                {
                    
                    KYOKA_CD = element.Attribute("kyokacd").Value.ParseInt(setting.TuutiKyokaCd),
                    KANTEN_CD = element.Attribute("id").Value.ParseInt(Constants.DefaultKantenCd),
                    ORDERNO = element.Attribute("orderno").Value.ParseInt(Constants.DefaultKantenOrderNumber),
                    KANTEN_NAME = element.Attribute("value").Value,
                    KANTEN_C4TH_NAME = element.Attribute("rename_value") != null ? element.Attribute("rename_value").Value : element.Attribute("value").Value,
                    DISP_FLG = element.Attribute("enable").Value == "true" ? true : false,
                    HYOKA_TYPE = element.Attribute("id").Value.ParseInt(Constants.DefaultKantenCd) == Constants.KantenCdAttitude ? 1 : 0,
					GAKKI_CD = grakkiCd
                };
                KantenDataList.Add(data);
            }
            return KantenDataList;
        }

        /// <summary>
        /// 共通テーブルから自動評価判定データを取得
        /// </summary>
        /// <param name="cacheData"></param>
        public List<JidoTokutenData> GetJidoHyokaHanteiData(List<GAKUSYU_DAT> cacheData, List<JidoData> jidoData, CurrentSettingValues setting)
        {
            var rtn = new List<JidoTokutenData>();
            try
            {
                // This is an inner join on JIDO_CD alone: pupils without rows and rows without a
                // pupil drop out, and a pupil with several rows yields several results. CLASS_CD
                // comes from the pupil list, not from the stored row.
                var query = from jido in jidoData.ToList()
                            join hyoka in cacheData
                            on jido.JIDO_CD equals hyoka.JIDO_CD
                            select new
                            {
                                jido.CLASS_CD,
                                jido.JIDO_CD,
                                hyoka.GAKKI_CD,
                                hyoka.KYOKA_CD,
                                hyoka.KANTEN_CD,
                                hyoka.HYOKA_HANTEI
                            };
                // Each joined record is copied field by field, and HYOKA_HANTEI is carried over as
                // HYOKA.
                foreach (var current in query.ToList())
                {
                    var data = new JidoTokutenData();

                    data.JidoData.CLASS_CD = current.CLASS_CD;
                    data.GAKKI_CD = current.GAKKI_CD;
                    data.JidoData.JIDO_CD = current.JIDO_CD;
                    data.KANTEN_CD = current.KANTEN_CD;
                    data.KYOKA_CD = current.KYOKA_CD;
                    data.HYOKA = current.HYOKA_HANTEI;
                    rtn.Add(data);
                }
            }
            catch (Exception ex)
            {
                LoggerWrap.Error(ex.Message, ex.StackTrace);
                // The original exception stays attached as the inner exception so that callers can
                // see the cause.
                throw new ApplicationException("学習の記録データ情報の取得処理に失敗しました。", ex);
            }
            return rtn;
        }

        /// <summary>
        /// 共通テーブルから自動評価判定データを取得
        /// </summary>
        /// <param name="dc"></param>
        public List<JidoTokutenData> GetJidoHyokaHanteiData(TsuchihyoDataContext dc, List<JidoData> jidoData, CurrentSettingValues setting)
        {
            var rtn = new List<JidoTokutenData>();
            try
            {
                // Same join as the cached overload, but the rows are read from the data context
                // filtered to setting.ClassCd, so pupils from other classes find no match.
                var query = from jido in jidoData.ToList()
                            join hyoka in dc.GAKUSYU_DAT.FindLlstByClassCd(setting.ClassCd)
                            on jido.JIDO_CD equals hyoka.JIDO_CD
                            select new
                            {
                                jido.CLASS_CD,
                                jido.JIDO_CD,
                                hyoka.GAKKI_CD,
                                hyoka.KYOKA_CD,
                                hyoka.KANTEN_CD,
                                hyoka.HYOKA_HANTEI
                            };
                foreach (var current in query.ToList())
                {
                    var data = new JidoTokutenData();

                    data.JidoData.CLASS_CD = current.CLASS_CD;
                    data.GAKKI_CD = current.GAKKI_CD;
                    data.JidoData.JIDO_CD = current.JIDO_CD;
                    data.KANTEN_CD = current.KANTEN_CD;
                    data.KYOKA_CD = current.KYOKA_CD;
                    data.HYOKA = current.HYOKA_HANTEI;
                    rtn.Add(data);
                }
            }
            catch (Exception ex)
            {
                LoggerWrap.Error(ex.Message, ex.StackTrace);
                throw new ApplicationException("学習の記録データ情報の取得処理に失敗しました。", ex);
            }
            return rtn;
        }

		/// <summary>
		/// 学習の記録で使用するDataTableを生成
		/// </summary>
		public DataTable CreateHanteiForGridData(List<KyokaHasKantenData> kyokaHasKantenData, List<JidoTokutenData> jidoTotatudoData,
			List<JidoTokutenData> jidoKanitaiData, List<JidoTokutenData> jidoHyokaHanteiData,
            List<HyokakijyunData> hyokaKijyunData, List<JidoData> jidoData, CurrentSettingValues setting)
        {
            var resultTable = new DataTable();
            try
            {
                // A single threshold object is shared by every score cell. Its letters are fixed
                // here, and its A/B values are overwritten for each viewpoint before GetHanteiABC
                // uses them.
                var kijyun = new Hyokakijyun();
                kijyun.DispKijyunA = "A";
                kijyun.DispKijyunB = "B";
                kijyun.DispKijyunC = "C";
                // TOTAL_JIDO_COUNT_1 to _5 are created but not filled by this method, so they stay
                // DBNull.
                resultTable.Columns.Add("NENDO", typeof(int));
                resultTable.Columns.Add("CLASS_CD", typeof(int));
                resultTable.Columns.Add("JIDO_CD", typeof(int));
                resultTable.Columns.Add("SYUSSEKI_BANGO", typeof(int));
                resultTable.Columns.Add("JIDO_NAME", typeof(string));
                resultTable.Columns.Add("TOTAL_JIDO_COUNT_A", typeof(int));
                resultTable.Columns.Add("TOTAL_JIDO_COUNT_B", typeof(int));
                resultTable.Columns.Add("TOTAL_JIDO_COUNT_C", typeof(int));
                resultTable.Columns.Add("TOTAL_JIDO_COUNT_1", typeof(int));
                resultTable.Columns.Add("TOTAL_JIDO_COUNT_2", typeof(int));
                resultTable.Columns.Add("TOTAL_JIDO_COUNT_3", typeof(int));
                resultTable.Columns.Add("TOTAL_JIDO_COUNT_4", typeof(int));
                resultTable.Columns.Add("TOTAL_JIDO_COUNT_5", typeof(int));

                // For each subject, two columns are added per viewpoint and then one judgement
                // column. For example, subject 3, term 1, viewpoint 2 gives TOKUTEN_3_1_2 and
                // HYOKA_3_1_2, followed by HANTEI_3. A repeated subject/term/viewpoint triple
                // makes DataTable throw on the duplicate column name, which the catch block
                // rewraps.
                foreach (var kyoka in kyokaHasKantenData.ToList())
                {
                    var kyokaCd = kyoka.KYOKA_CD.ToString("0");
                    var kantenList = kyoka.KantenData;
                    foreach (var kanten in kantenList)
                    {
                        var kantenCd = kanten.KANTEN_CD.ToString("0");
                        var gakkicd = kanten.GAKKI_CD.ToString("0");
                        resultTable.Columns.Add(String.Concat("TOKUTEN_", kyokaCd, "_", kanten.GAKKI_CD, "_", kantenCd), typeof(string));
                        resultTable.Columns.Add("HYOKA_" + kyokaCd + "_" + gakkicd + "_" + kantenCd, typeof(string));
                    }
                    resultTable.Columns.Add("HANTEI_" + kyokaCd, typeof(string));
                }

                // The A/B/C counters restart for each pupil and add up across all of that pupil's
                // subjects.
                foreach (var jido in jidoData)
                {
                    var totalCountA = 0;
                    var totalCountB = 0;
                    var totalCountC = 0;
                    var row = resultTable.NewRow();
                    row["CLASS_CD"] = jido.CLASS_CD;
                    row["JIDO_CD"] = jido.JIDO_CD;
                    row["JIDO_NAME"] = jido.JIDO_NAME;
                    row["SYUSSEKI_BANGO"] = jido.SYUSSEKI_BANGO;
                    row["NENDO"] = setting.Nendo;
                    foreach (var kyokaResult in kyokaHasKantenData.ToList())
                    {
                        var kyokaCd = kyokaResult.KYOKA_CD.ToString("0");
                        var kantenlist = kyokaResult.KantenData;
						foreach (var kanten in kantenlist.ToList())
						{
							var kantenCd = kanten.KANTEN_CD.ToString("0");
							var gakkicd = kanten.GAKKI_CD.ToString("0");

                            var keyString = kyokaCd + "_" + gakkicd + "_" + kantenCd;
                            // Lookups use setting.GakkiCd, the current term, rather than the
                            // viewpoint's own GAKKI_CD. Attitude viewpoints show HYOKA_ABC from
                            // jidoKanitaiData, or an empty string when the pupil has no entry.
                            if (kanten.HYOKA_TYPE != 0)
                            {
                                var jidoTokuten = GetKantenTokutenData(jidoKanitaiData, jido.JIDO_CD, setting.GakkiCd, kyokaResult.KYOKA_CD, kanten);
                                row["TOKUTEN_" + keyString] = jidoTokuten != null ? (object)jidoTokuten.HYOKA_ABC : string.Empty;
                            }
                            else
                            {
                                // Thresholds come from the entry matching the current term,
                                // viewpoint and subject, and default to A=90 and B=60 when there
                                // is none.
                                var kijyunData = hyokaKijyunData.FirstOrDefault(q => q.GAKKI_CD == setting.GakkiCd && q.KANTEN_CD == kanten.KANTEN_CD && q.KYOKA_CD == kyokaResult.KYOKA_CD);
                                //評価基準
                                if (kijyunData != null)
                                {
                                    kijyun.ValueKijyunA = kijyunData.HYOKA_KIJYUN_A;
                                    kijyun.ValueKijyunB = kijyunData.HYOKA_KIJYUN_B;
                                }
                                else
                                {
                                    kijyun.ValueKijyunA = 90;
                                    kijyun.ValueKijyunB = 60;
                                }

                                // A score present in TotatudoList under this viewpoint code is
                                // converted to a letter. A missing or null score writes null. With
                                // no score record at all, the cell keeps its new-row DBNull.
                                var jidoTotatudo = GetKantenTokutenData(jidoTotatudoData, jido.JIDO_CD, setting.GakkiCd, kyokaResult.KYOKA_CD, kanten);
                                if (jidoTotatudo != null)
                                {
                                    int? jidoTotatudoValue = null;
                                    if (jidoTotatudo.TotatudoList.ContainsKey(kanten.KANTEN_CD) && jidoTotatudo.TotatudoList[kanten.KANTEN_CD] != null)
                                    {
                                        jidoTotatudoValue = jidoTotatudo.TotatudoList[kanten.KANTEN_CD];
                                        row["TOKUTEN_" + keyString] = GetHanteiABC(jidoTotatudoValue.Value, kijyun);
                                    }
                                    else
                                    {
                                        row["TOKUTEN_" + keyString] = null;
                                    }
                                }
                            }
                            // A missing record leaves the HYOKA cell unset. A null HYOKA writes
                            // null. Otherwise the value passes through GetDisplayHyokaMark.
                            var HantaiData = GetKantenHyokaData(jidoHyokaHanteiData, jido.JIDO_CD, setting.GakkiCd, kyokaResult.KYOKA_CD, kanten);
                            if (HantaiData != null){
                                if (!Object.Equals(HantaiData.GetPropertyValue("HYOKA"), null))
                                {
                                    var hyokaData = (int)HantaiData.GetPropertyValue("HYOKA");
                                    row["HYOKA_" + keyString] = GetDisplayHyokaMark(hyokaData);
                                    var dispData = row["HYOKA_" + keyString].ToString();
                                    // The counters work on the displayed text, so only marks
                                    // rendered exactly as "A", "B" or "C" are counted.
                                    switch (dispData)
                                    {
                                        case "A":
                                            totalCountA++;
                                            break;
                                        case "B":
                                            totalCountB++;
                                            break;
                                        case "C":
                                            totalCountC++;
                                            break;
                                    }
                                }
                                else
                                {
                                    row["HYOKA_" + keyString] = null;
                                }
                            }
                        }
                        // The subject's overall judgement is the current-term entry whose
                        // KANTEN_CD equals HanteiCode, so it is kept apart from the per-viewpoint
                        // cells.
                        var result = jidoHyokaHanteiData.Where(q => q.JidoData.JIDO_CD == jido.JIDO_CD && q.GAKKI_CD == setting.GakkiCd && q.KYOKA_CD == kyokaResult.KYOKA_CD && q.KANTEN_CD == HanteiCode).FirstOrDefault();
                        if (result != null)
                        {
                            if (!Object.Equals(result.GetPropertyValue("HYOKA"), null))
                            {
                                var hantei = (int)result.GetPropertyValue("HYOKA");
                                // Values of zero or more are shown as digits, for example 3
                                // becomes "3". -1 shows REPORT_INVALID_SIGN, and any lower value
                                // shows REPORT_INVALID_SIGN2.
                                row["HANTEI_" + kyokaCd] = hantei > -1 ? hantei.ToString() : hantei == -1 ? Constants.REPORT_INVALID_SIGN : Constants.REPORT_INVALID_SIGN2;
                            }
                            else
                            {
                                row["HANTEI_" + kyokaCd] = null;
                            }
                        }
                    }
                    // The totals are written only after every subject has been scanned, so they
                    // cover the whole row.
                    row["TOTAL_JIDO_COUNT_A"] = totalCountA;
                    row["TOTAL_JIDO_COUNT_B"] = totalCountB;
                    row["TOTAL_JIDO_COUNT_C"] = totalCountC;
                    resultTable.Rows.Add(row);
                }
            }

            catch (Exception ex)
            {
                // The partly built table is discarded. Callers get an ApplicationException
                // wrapping the cause, not a partial result.
                LoggerWrap.Error(ex.Message, ex.StackTrace);
                throw new ApplicationException("学習の記録データの取得処理に失敗しました。", ex);
            }
            return resultTable;
        }
        #endregion
    }
}
