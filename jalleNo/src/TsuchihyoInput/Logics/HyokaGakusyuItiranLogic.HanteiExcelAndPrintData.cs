/*
 * Turns per-student evaluation data into flat DataTables with one row per student and one string
 * column per subject, viewpoint and term code. One method builds a grid for Excel for the current
 * term, the other a print table spanning the terms of the configured term system. Each method
 * first adds the fixed student columns and the coded column headers, then fills one row per
 * jidoData entry from the matching records in the passed lists. Column names built in the header
 * pass must match those built in the fill pass, or the row indexer throws. Cells with no matching
 * record keep DBNull, and any exception is logged and rethrown wrapped in an ApplicationException.
 */
namespace jalleNo.TsuchihyoInput.Logics
{
    using zaltaZo.Common;
    using zaltaZo.Common.Utils;
    using zaltaZo.Data;
    using zaltaZo.Data.Entities;
    using zaltaZo.Data.Enums;
    using System;
    using System.Collections.Generic;
    using System.Data;
    using System.Linq;
    using System.Linq.Expressions;
    using zaltaZo.Base.Extensions;
    using zaltaZo.Data.Constants;
    using static zaltaZo.Common.GlobalFLagEnum;

    public partial class HyokaGakusyuItiranLogic : HyokaBaseLogic, zaltaZo.TsuchihyoInput.Logics.IHyokaGakusyuItiranLogic
    {
        /// <summary>
        /// Builds the Excel grid for the current term (setting.GakkiCd) for the subjects whose
        /// codes appear in excelSetting. Each viewpoint gets a TOKUTEN_ cell (an A/B/C score mark)
        /// and a HYOKA_ cell (the evaluation mark), and each subject gets a HANTEI_ cell.
        /// </summary>
        public DataTable CreateHanteiForExcelGridData(List<KyokaHasKantenData> kyokaHasKantenData,
                                                      List<JidoTokutenData> jidoTotatudoData,
                                                      List<JidoTokutenData> jidoKanitaiData,
                                                      List<JidoTokutenData> jidoHyokaHanteiData,
                                                      List<HyokakijyunData> hyokaKijyunData,
                                                      List<JidoData> jidoData,
                                                      CurrentSettingValues setting,
                                                      List<int> excelSetting)
        {
            var table = new DataTable();

            try
            {
                // One criteria object is reused for every cell; its display letters stay fixed,
                // while ValueKijyunA/B are overwritten before each GetHanteiABC call.
                var hyokakijyun = new Hyokakijyun();
                hyokakijyun.DispKijyunA = "A";
                hyokakijyun.DispKijyunB = "B";
                hyokakijyun.DispKijyunC = "C";

                table.Columns.Add("NENDO", typeof(int));
                table.Columns.Add("CLASS_CD", typeof(int));
                table.Columns.Add("JIDO_CD", typeof(int));
                table.Columns.Add("SYUSSEKI_BANGO", typeof(int));
                table.Columns.Add("JIDO_NAME", typeof(string));

                // Keeps a subject once for each matching entry in excelSetting, in
                // kyokaHasKantenData order. A code listed twice in excelSetting adds the subject
                // twice, so the second Columns.Add of the same name throws DuplicateNameException.
                var kyokaList = kyokaHasKantenData
                    .Aggregate(new List<KyokaHasKantenData>(), (list, kyoka) =>
                    {
                        foreach (var d in excelSetting)
                        {
                            if (kyoka.KYOKA_CD == d)
                            {
                                list.Add(kyoka);
                            }
                        }

                        return list;
                    })
                .ToList();

                // 教科観点のヘッダーを作成
                foreach (var kyoka in kyokaList)
                {
                    // The "0" format writes the integer with no separators or padding, e.g.
                    // KYOKA_CD 12 gives "12".
                    var kyokaKey = kyoka.KYOKA_CD.ToString("0");

                    // 観点
                    var kantenData = kyoka.KantenData;
                    foreach (var kanten in kantenData)
                    {
                        var kantenKey = kanten.KANTEN_CD.ToString("0");
                        // Each viewpoint's name uses its own GAKKI_CD, e.g. subject 3, term 1,
                        // viewpoint 2 gives TOKUTEN_3_1_2 and HYOKA_3_1_2; the fill loop below
                        // rebuilds the same key.
                        table.Columns.Add("TOKUTEN_" + kyokaKey + "_" + kanten.GAKKI_CD + "_" + kantenKey, typeof(string));
                        table.Columns.Add("HYOKA_" + kyokaKey + "_" + kanten.GAKKI_CD + "_" + kantenKey, typeof(string));
                    }

                    // 判定
                    table.Columns.Add("HANTEI_" + kyokaKey, typeof(string));
                }

                // 児童のデータを作成
                foreach (var jido in jidoData)
                {
                    var row = table.NewRow();
                    row["CLASS_CD"] = jido.CLASS_CD;
                    row["JIDO_CD"] = jido.JIDO_CD;
                    row["JIDO_NAME"] = jido.JIDO_NAME;
                    row["SYUSSEKI_BANGO"] = jido.SYUSSEKI_BANGO;
                    row["NENDO"] = setting.Nendo;

                    // The fill pass walks kyokaList and KantenData in the same order as the header
                    // pass, so every key it writes names an existing column.
                    foreach (var kyoka in kyokaList.ToList())
                    {
                        var kyokaKey = kyoka.KYOKA_CD.ToString("0");

                        // 観点
                        var kantenData = kyoka.KantenData;
                        foreach (var kanten in kantenData.ToList())
                        {
                            var kantenKey = kanten.KANTEN_CD.ToString("0");

                            var key = $"{kyokaKey}_{kanten.GAKKI_CD}_{kantenKey}";

                            // Non-TUCHI viewpoints take their mark from jidoKanitaiData and write
                            // an empty string when no record matches. TUCHI viewpoints convert the
                            // entered score into a mark instead.
                            if (kanten.HYOKA_TYPE != (int)HYOKA_TYPE.TUCHI)
                            {
                                // 評価区分が通知表以外は、実態調査の観点をセットする
                                var kantenTokutenData = GetKantenTokutenData(jidoKanitaiData, jido.JIDO_CD, setting.GakkiCd, kyoka.KYOKA_CD, kanten);
                                row["TOKUTEN_" + key] = kantenTokutenData != null ? kantenTokutenData.HYOKA_ABC : string.Empty;
                            }
                            else
                            {
                                // 評価区分が通知表の場合は、総合通知表で入力された得点の観点をセットする
                                var hyokaKijyunValues = hyokaKijyunData.FirstOrDefault(q => q.GAKKI_CD == setting.GakkiCd
                                    && q.KYOKA_CD == kyoka.KYOKA_CD
                                    && q.KANTEN_CD == kanten.KANTEN_CD);
                                // The criteria lookup uses the current term from the settings, not
                                // the viewpoint's GAKKI_CD. A missing row falls back to the fixed
                                // defaults below.
                                if (hyokaKijyunValues != null)
                                {
                                    hyokakijyun.ValueKijyunA = hyokaKijyunValues.HYOKA_KIJYUN_A;
                                    hyokakijyun.ValueKijyunB = hyokaKijyunValues.HYOKA_KIJYUN_B;
                                }
                                else
                                {
                                    // 取得できない場合はデフォルトをセットする
                                    hyokakijyun.ValueKijyunA = 90;
                                    // These defaults hold only for this viewpoint; the next TUCHI
                                    // viewpoint sets both values again.
                                    hyokakijyun.ValueKijyunB = 60;
                                }

                                // 総合通知表の得点をセットする
                                var totatudoValues = GetKantenTokutenData(jidoTotatudoData, jido.JIDO_CD, setting.GakkiCd, kyoka.KYOKA_CD, kanten);
                                // With no score record for the student, TOKUTEN_ is left
                                // unassigned (DBNull). With a record but no usable value, it is
                                // set to null explicitly.
                                if (totatudoValues != null)
                                {
                                    int? totatudoData = null;

                                    // TotatudoList is keyed by viewpoint code. Both the key check
                                    // and HasValue must pass before the value is read.
                                    if (totatudoValues.TotatudoList.ContainsKey(kanten.KANTEN_CD))
                                    {
                                        if (totatudoValues.TotatudoList[kanten.KANTEN_CD].HasValue)
                                        {
                                            totatudoData = totatudoValues.TotatudoList[kanten.KANTEN_CD];
                                            row["TOKUTEN_" + key] = GetHanteiABC(totatudoData.Value, hyokakijyun);
                                            // The continue skips the evaluation lookup below, so
                                            // when a TUCHI score is found, this viewpoint's HYOKA_
                                            // cell stays DBNull.
                                            continue;
                                        }
                                    }
                                    row["TOKUTEN_" + key] = null;
                                }
                            }

                            // 評価画面の値をセットする
                            var kantenHyokaValues = GetKantenHyokaData(jidoHyokaHanteiData, jido.JIDO_CD, setting.GakkiCd, kyoka.KYOKA_CD, kanten);
                            // Found via GetKantenHyokaData on the same list that holds the overall
                            // judgement records. HYOKA is read by property name and cast to int
                            // once it is known to be non-null.
                            if (kantenHyokaValues != null)
                            {
                                if (!object.Equals(kantenHyokaValues.GetPropertyValue("HYOKA"), null))
                                {
                                    var hyokaVal = (int)kantenHyokaValues.GetPropertyValue("HYOKA");
                                    row["HYOKA_" + key] = GetDisplayHyokaMark(hyokaVal);
                                }
                                else
                                {
                                    row["HYOKA_" + key] = null;
                                }
                            }
                        }

                        // 判定
                        var hyokaHanteiValues = jidoHyokaHanteiData.FirstOrDefault(q => q.JidoData.JIDO_CD == jido.JIDO_CD
                                && q.GAKKI_CD == setting.GakkiCd
                                && q.KYOKA_CD == kyoka.KYOKA_CD
                                && q.KANTEN_CD == HanteiCode);
                        // The overall judgement is the record whose KANTEN_CD equals HanteiCode
                        // for this student, subject and current term. With no such record, the
                        // HANTEI_ cell stays DBNull.
                        if (hyokaHanteiValues != null)
                        {
                            if (!object.Equals(hyokaHanteiValues.GetPropertyValue("HYOKA"), null))
                            {
                                var hyokaVal = (int)hyokaHanteiValues.GetPropertyValue("HYOKA");
                                // Non-negative values are written as their digits (e.g. 3 gives
                                // "3"), -1 as REPORT_INVALID_SIGN, and anything below -1 as
                                // REPORT_INVALID_SIGN2.
                                row["HANTEI_" + kyokaKey] = hyokaVal > -1 ? hyokaVal.ToString() : hyokaVal == -1 ? Constants.REPORT_INVALID_SIGN : Constants.REPORT_INVALID_SIGN2;
                            }
                            else
                            {
                                row["HANTEI_" + kyokaKey] = null;
                            }
                        }
                    }

                    // The row is added only after all subjects are filled, so an exception partway
                    // through leaves it out; the partial table is not returned in that case.
                    table.Rows.Add(row);
                }
                return table;
            }
            catch (Exception e)
            {
                // Logs the message and stack trace, then rethrows with the original exception as
                // inner exception; callers never get a partially built table.
                LoggerWrap.Error(e.Message, e.StackTrace);
                throw new ApplicationException("学習の記録データの取得処理に失敗しました。", e);
            }
        }

        /// <summary>
        /// Builds the print table for every term of the configured term system. Per-term marks come
        /// from jidoHyokaHanteiData, and the "_9" columns are copied from hyokaNenkanDataTable.
        /// </summary>
        public DataTable CreateHanteiForPrintDataByNenkan(List<KyokaHasKantenData> kyokaHasKantenData,
                                                          List<JidoTokutenData> jidoHyokaHanteiData,
                                                          DataTable hyokaNenkanDataTable,
                                                          List<JidoData> jidoData,
                                                          CurrentSettingValues setting)
        {
            var table = new DataTable();

            try
            {

                // The terms come from gakuki filtered by the term system in the settings. This list
                // must include GAKKI_CD 9 for the "_9" columns written below to exist.
                var gakkiCdList = gakuki.Where(q => q.GAKKI_TYPE_CD == setting.GakkiseiCd).ToList();

                // These five fixed columns match the Excel grid. The coded columns below put the
                // viewpoint code before the term code, which is the reverse of the Excel grid's
                // order.
                table.Columns.Add("NENDO", typeof(int));
                table.Columns.Add("CLASS_CD", typeof(int));
                table.Columns.Add("JIDO_CD", typeof(int));
                table.Columns.Add("SYUSSEKI_BANGO", typeof(int));
                table.Columns.Add("JIDO_NAME", typeof(string));

                // 教科観点のヘッダーを作成
                foreach (var kyoka in kyokaHasKantenData.ToList())
                {
                    var kyokaKey = kyoka.KYOKA_CD.ToString("0");

                    // 観点
                    var kantenData = kyoka.KantenData;
                    foreach (var kanten in kantenData.ToList())
                    {
                        var kantenKey = kanten.KANTEN_CD.ToString("0");
                        // One HYOKA_ column is added per term in gakkiCdList, including a term
                        // equal to NENKAN, so an annual column exists for the copy step at the
                        // end.
                        foreach (var gakki in gakkiCdList.ToList())
                        {
                            var gakkiKey = gakki.GAKKI_CD.ToString();
                            // Example: subject 3, viewpoint 2, term 1 gives HYOKA_3_2_1.
                            table.Columns.Add("HYOKA_" + kyokaKey + "_" + kantenKey + "_" + gakkiKey, typeof(string));
                        }
                    }

                    // 判定
                    foreach (var gakki in gakkiCdList.ToList())
                    {
                        var gakkiKey = gakki.GAKKI_CD.ToString();
                        // Example: subject 3, term 2 gives HANTEI_3_2, one per term after all of
                        // that subject's viewpoint columns.
                        table.Columns.Add("HANTEI_" + kyokaKey + "_" + gakkiKey, typeof(string));
                    }

                }

                // 児童のデータを作成
                foreach (var jido in jidoData)
                {
                    var row = table.NewRow();
                    row["CLASS_CD"] = jido.CLASS_CD;
                    row["JIDO_CD"] = jido.JIDO_CD;
                    row["JIDO_NAME"] = jido.JIDO_NAME;
                    row["SYUSSEKI_BANGO"] = jido.SYUSSEKI_BANGO;
                    row["NENDO"] = setting.Nendo;

                    foreach (var kyoka in kyokaHasKantenData.ToList())
                    {
                        var kyokaKey = kyoka.KYOKA_CD.ToString("0");

                        // 観点
                        var kantenData = kyoka.KantenData;
                        foreach (var kanten in kantenData.ToList())
                        {
                            var kantenKey = kanten.KANTEN_CD.ToString("0");

                            // The term suffix is appended per term below, giving the same
                            // kyoka_kanten_gakki order as the header pass.
                            var key = $"{kyokaKey}_{kantenKey}";

                            // Terms equal to GAKKI_TYPE.NENKAN are skipped here, so their cells
                            // are filled only by the annual copy at the end of the row.
                            foreach (var gakki in gakkiCdList.Where(q => q.GAKKI_CD != (int)GAKKI_TYPE.NENKAN).ToList())
                            {
                                var sKeyGakki = gakki.GAKKI_CD.ToString();

                                var key2 = $"{key}_{sKeyGakki}";

                                // 評価画面の値をセットする
                                var kantenHyokaValues = jidoHyokaHanteiData.FirstOrDefault(q => q.JidoData.JIDO_CD == jido.JIDO_CD
                                    && q.GAKKI_CD == gakki.GAKKI_CD
                                    && q.KYOKA_CD == kyoka.KYOKA_CD
                                    && q.KANTEN_CD == kanten.KANTEN_CD);
                                if (kantenHyokaValues != null)
                                {
                                    if (!object.Equals(kantenHyokaValues.GetPropertyValue("HYOKA"), null))
                                    {
                                        var hyokaVal = (int)kantenHyokaValues.GetPropertyValue("HYOKA");
                                        row["HYOKA_" + key2] = GetDisplayHyokaMark(hyokaVal);
                                    }
                                    else
                                    {
                                        row["HYOKA_" + key2] = null;
                                    }
                                }
                            }
                        }

                        // 判定
                        foreach (var gakki in gakkiCdList.Where(q => q.GAKKI_CD != (int)GAKKI_TYPE.NENKAN).ToList())
                        {
                            var sKeyGakki = gakki.GAKKI_CD.ToString();
                            var key = $"{kyokaKey}_{sKeyGakki}";

                            var hyokaHanteiValues = jidoHyokaHanteiData.FirstOrDefault(q => q.JidoData.JIDO_CD == jido.JIDO_CD
                                && q.GAKKI_CD == gakki.GAKKI_CD
                                && q.KYOKA_CD == kyoka.KYOKA_CD
                                && q.KANTEN_CD == HanteiCode);

                            // A missing judgement record for a term leaves that HANTEI_ cell
                            // DBNull, while a record with null HYOKA sets it to null.
                            if (hyokaHanteiValues != null)
                            {
                                if (!object.Equals(hyokaHanteiValues.GetPropertyValue("HYOKA"), null))
                                {
                                    var hyokaVal = (int)hyokaHanteiValues.GetPropertyValue("HYOKA");
                                    // Same mapping as the Excel grid: digits for non-negative
                                    // values, REPORT_INVALID_SIGN for -1, REPORT_INVALID_SIGN2
                                    // below -1.
                                    row["HANTEI_" + key] = hyokaVal > -1 ? hyokaVal.ToString() : hyokaVal == -1 ? Constants.REPORT_INVALID_SIGN : Constants.REPORT_INVALID_SIGN2;
                                }
                                else
                                {
                                    row["HANTEI_" + key] = null;
                                }
                            }
                        }
                    }

                    //（※2）対象児童の通知表　年間データを取得
                    var dataRows = hyokaNenkanDataTable.Select("JIDO_CD = " + jido.JIDO_CD);
                    // If several annual rows share the student's JIDO_CD, later rows overwrite
                    // earlier ones column by column; with none, the "_9" cells stay DBNull.
                    foreach (var dataRow in dataRows)
                    {
                        foreach (DataColumn col in dataRow.Table.Columns)
                        {
                            // Contains matches the text anywhere in the name, and other columns
                            // such as JIDO_CD are skipped. A matched name whose "_9" form is
                            // missing from this table makes the indexer throw, which ends up in
                            // the catch below.
                            if (col.ColumnName.Contains("HYOKA_"))
                            {
                                // Example: annual column HYOKA_3_2 is copied into HYOKA_3_2_9, and
                                // HANTEI_3 into HANTEI_3_9.
                                row[col.ColumnName + "_9"] = dataRow[col.ColumnName];
                            }
                            else if (col.ColumnName.Contains("HANTEI_"))
                            {
                                row[col.ColumnName + "_9"] = dataRow[col.ColumnName];
                            }

                        }
                    }

                    //（※4）（※2）分と（※3）分を、１つのデータテーブル（帳票専用）にデータを渡す。
                    table.Rows.Add(row);

                }
                // Rows appear in jidoData order, each holding every term's marks plus the annual
                // "_9" values.
                return table;
            }
            catch (Exception e)
            {
                // Same handling as the Excel grid: log, then wrap and rethrow, with no partial
                // table returned.
                LoggerWrap.Error(e.Message, e.StackTrace);
                throw new ApplicationException("学習の記録データの取得処理に失敗しました。", e);
            }
        }

    }

    
}
