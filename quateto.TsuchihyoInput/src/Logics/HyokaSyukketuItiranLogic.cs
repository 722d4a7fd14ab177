/*
 * Backs the attendance-list screen with a business object that the constructor obtains from the
 * factory by BLCLSID. Most public methods pass their arguments straight to that object and return
 * its result. GridCopyGakkiAllToYouroku runs here: it joins per-term auto-fetched text into each
 * grid row's NAIYO cell, using the built-in term table. The health-management methods also run
 * here. GetJidoSidoTuutiDataByShussekibo copies monthly attendance records into
 * MonthlyShusekiData. CreateSyukketuForGridDataBySyussekibo looks those records up by month and
 * pupil to fill the per-month and per-term total columns of a given DataTable, taking the months
 * of the selected term from _GetGakkiHasTukiData.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using zaltaZo.Data.Entities;
using zaltaZo.TsuchihyoInput.Logics;
using System.Data;
using zaltaZo.Data.Models;
using Infragistics.Documents.Excel;
using Infragistics.Win.UltraWinGrid.ExcelExport;
using zaltaZo.Common.Misc;
using zaltaZo.Base.Extensions;
using quateto.Common.Logics;
using Infragistics.Win.UltraWinGrid;
using Infragistics.Win;
using zaltaZo.Common.Logics;
using zaltaZo.Common.Utils;
using zaltaZo.Data.Enums;

namespace quateto.TsuchihyoInput.Logics
{
    /// <summary>
    /// 出欠席一覧画面C#版　ロジック
    /// </summary>
    public class HyokaSyukketuItiranLogic
    {
        /// <summary>
        /// Business object that receives every delegated call; it is assigned once in the
        /// constructor and not replaced anywhere in this class.
        /// </summary>
        private IHyokaSyukketuItiranLogic hyokaSyukketuItiranLogicBl;

        /// <summary>
        /// Built-in term table, read only by GridCopyGakkiAllToYouroku, and only for GAKKI_TYPE_CD
        /// and GAKKI_CD. Type 3 holds terms 1, 2 and 3, type 2 holds terms 4 and 5, and each type
        /// also has a GAKKI_CD 9 row named 年間.
        /// </summary>
        private GakkiData[] gakkiList = new GakkiData[]{
                new GakkiData(){ GAKKI_TYPE_CD = 3, GAKKI_CD = 1, GAKKI_NAME = "1学期", START_TUKI = 4, END_TUKI = 8} ,
                new GakkiData(){ GAKKI_TYPE_CD = 3, GAKKI_CD = 2, GAKKI_NAME = "2学期", START_TUKI = 7, END_TUKI = 12} ,
                new GakkiData(){ GAKKI_TYPE_CD = 3, GAKKI_CD = 3, GAKKI_NAME = "3学期", START_TUKI = 12, END_TUKI = 3} ,
                new GakkiData(){ GAKKI_TYPE_CD = 3, GAKKI_CD = 9, GAKKI_NAME = "年間", START_TUKI = 4, END_TUKI = 3},
                new GakkiData(){ GAKKI_TYPE_CD = 2, GAKKI_CD = 4, GAKKI_NAME = "前期", START_TUKI = 4, END_TUKI = 10} ,
                new GakkiData(){ GAKKI_TYPE_CD = 2, GAKKI_CD = 5, GAKKI_NAME = "後期", START_TUKI = 10, END_TUKI = 3} ,
                new GakkiData(){ GAKKI_TYPE_CD = 2, GAKKI_CD = 9, GAKKI_NAME = "年間", START_TUKI = 4, END_TUKI = 3}
            };

        /// <summary>
        /// ロジッククラス　初期化処理
        /// </summary>
        /// <param name="logicId"></param>
        public HyokaSyukketuItiranLogic(BLCLSID logicId)
        {
            // The cast fixes the interface of the object the factory builds for logicId. If that
            // object does not implement IHyokaSyukketuItiranLogic, the cast throws
            // InvalidCastException, so a wrong id fails at construction rather than at a later
            // call.
            hyokaSyukketuItiranLogicBl = (IHyokaSyukketuItiranLogic)quateto.Common.Logics.BLLogicLoader.GetBLFactory().CreateObject(logicId);
        }

        /// <summary>
        /// 出欠席一覧　スケール設定処理
        /// </summary>
        /// <param name="setting"></param>
        public void SetScaleOfGrid(CurrentSettingValues setting)
        {
            // Scale values are applied inside the business object; AddDataColumnLeftTuki later
            // reads DEFAULT_HEIGHT back from it through GetGridScaleData.
            hyokaSyukketuItiranLogicBl.SetScaleOfGrid(setting);
        }

        /// <summary>
        /// 出欠席連絡欄　項目選択ウィンドウ　データ取得処理
        /// </summary>
        /// <returns></returns>
        public List<SyukketuKomokuDataList> GetSyukketuKomokuDataListBase()
        {
            return hyokaSyukketuItiranLogicBl.GetSyukketuKomokuDataListBase();
        }

        /// <summary>
        /// 出欠席連絡欄　項目選択ウィンドウ　データ取得処理
        /// </summary>
        /// <returns></returns>
        public List<SyukketuKomokuDataList> GetSyukketuKomokuDataList()
        {
            // Same item type as the base list above, but fetched through a separate business call.
            return hyokaSyukketuItiranLogicBl.GetSyukketuKomokuDataList();
        }
        
        /// <summary>
        /// 出欠連絡欄の左側の月列作成
        /// </summary>
        /// <param name="band">バンド</param>
        /// <param name="rightAdjust">背景カラー</param>
        /// <param name="isTotal">合計列フラグ</param>
        /// <param name="light">薄めフラグ</param>
        /// <param name="gakkiData">学期データ</param>
        public void AddDataColumnLeftTuki(UltraGridBand band, Appearance rightAdjust, bool isTotal, bool light, List<GakkiData> gakkiData, CurrentSettingValues setting)
        {
            // Filled by the business call and used for the row height DEFAULT_HEIGHT × (9 −
            // rangeCount). For example, DEFAULT_HEIGHT 20 and rangeCount 3 give rows 120 high. The
            // light flag is passed to the column helper both negated and as is.
            int rangeCount;
            //列追加情報取得
            List<AddGridColumnSetting> addColSetting = hyokaSyukketuItiranLogicBl.AddDataColumnLeftTuki(gakkiData, setting, out rangeCount);
            //列追加
            FormCommonLogic.AddUnboundGridColumn(addColSetting, band, rightAdjust, !light, isTotal, light);
            //行サイズをセット
            band.Override.DefaultRowHeight = hyokaSyukketuItiranLogicBl.GetGridScaleData().DEFAULT_HEIGHT * (9 - rangeCount);
        }

        /// <summary>
        /// 出欠連絡欄の自動取得データを取得
        /// </summary>
        /// <param name="cacheData">キャシュデータ</param>
        /// <param name="setting">定義値情報</param>
        /// <returns></returns>
        public List<JidoSidoTuutiData> GetJidoSidoTuutiData(List<SYUKKETU_DAT> cacheData, CurrentSettingValues setting)
        {
            return hyokaSyukketuItiranLogicBl.GetJidoSidoTuutiData(cacheData, setting);
        }

        /// <summary>
        /// 出欠連絡欄の自動取得データを取得
        /// </summary>
        /// <param name="dc">データコンテキスト</param>
        /// <param name="setting">定義値情報</param>
        /// <returns></returns>
        public List<JidoSidoTuutiData> GetJidoSidoTuutiData(TsuchihyoDataContext dc, CurrentSettingValues setting)
        {
            // Data-context overload; the cache-list overload above returns the same type from
            // already loaded SYUKKETU_DAT rows instead.
            return hyokaSyukketuItiranLogicBl.GetJidoSidoTuutiData(dc, setting);
        }

        /// <summary>
        /// グリッドに表示する出欠情報 作成
        /// </summary>
        /// <param name="jidoSidoTuutiData">自動出欠情報データ</param>
        /// <param name="jidoData">児童マスタ</param>
        /// <param name="gakkiData">学期データ</param>
        /// <param name="setting">定義値情報</param>
        /// <param name="isExist">[OUT] 出欠情報存在フラグ</param>
        /// <returns></returns>
        public DataTable CreateSyukketuForGridData(List<JidoSidoTuutiData> jidoSidoTuutiData, List<JidoData> jidoData, List<GakkiData> gakkiData, CurrentSettingValues setting, ref bool isExist)
        {
            // isExist is passed by ref so the business object can report whether attendance data
            // exists; the caller sees whatever value that object leaves.
            return hyokaSyukketuItiranLogicBl.CreateSyukketuForGridData(jidoSidoTuutiData, jidoData, gakkiData, setting, ref isExist);
        }

        /// <summary>
        /// 自動出欠通知データを取得
        /// </summary>
        /// <param name="cacheData">出欠データ</param>
        /// <returns>自動出欠通知内容データ一覧</returns>
        public List<JidoSidoTuutiData> GetJidoNaiyoData(List<SYUKKETU_DAT> cacheData, CurrentSettingValues setting)
        {
            return hyokaSyukketuItiranLogicBl.GetJidoNaiyoData(cacheData, setting);
        }

        /// <summary>
        /// 自動出欠通知データを取得
        /// </summary>
        /// <param name="dc">データコンテキスト</param>
        /// <returns>自動出欠通知内容データ一覧</returns>
        public List<JidoSidoTuutiData> GetJidoNaiyoData(TsuchihyoDataContext dc, CurrentSettingValues setting)
        {
            // Data-context counterpart of the cache-list overload above; both return the business
            // object's list unchanged.
            return hyokaSyukketuItiranLogicBl.GetJidoNaiyoData(dc, setting);
        }

        /// <summary>
        /// 出欠連絡欄[学期全て取得]から[出欠取得者に受け渡し]へのデータに変換する
        /// </summary>
        /// <param name="grid">対象グリッド</param>
        /// <param name="data">変換するデータ</param>
        public void GridCopyGakkiAllToYouroku(UltraGrid grid, List<JidoSidoTuutiData> data, CurrentSettingValues setting)
        {
            // Terms of the current term system (GakkiseiCd matched against GAKKI_TYPE_CD), without
            // the GAKKI_CD 9 row, in table order: 1, 2, 3 for type 3 and 4, 5 for type 2. Any
            // other GakkiseiCd gives an empty list, and then no cell is written.
            List<GakkiData> gakkiDataList = gakkiList.Where(q => q.GAKKI_TYPE_CD == setting.GakkiseiCd && q.GAKKI_CD != 9).ToList();

            // Any exception, for example a JIDO_CD cell that int.Parse cannot read, is logged as a
            // warning and stops the whole loop. Rows already handled keep their new text and the
            // remaining rows are left untouched.
            try
            {
                int rowCount = grid.Rows.Count;
                foreach (UltraGridRow row in grid.Rows)
                {
                    // Gathers one line per term that has text, in term order. For example, text A
                    // for term 1, none for term 2 and C for term 3 gives A, a line break, C and a
                    // line break.
                    string strContent = string.Empty;
                    //学期の順番に自動取得データを設定　なければ空
                    foreach (var gakki in gakkiDataList.ToList())
                    {
                        string strGokkiCd = gakki.GAKKI_CD.ToString();
                        List<JidoSidoTuutiData> searchList = data;
                        // Matches only entries with TUKI_CD 99 for this term and this row's pupil;
                        // if several match, only the first in data is used. The JIDO_CD cell text
                        // is parsed again for each entry checked.
                        JidoSidoTuutiData jidoSidoTuuti = searchList.FirstOrDefault(q => q.GAKKI_CD == gakki.GAKKI_CD && q.TUKI_CD == 99 && q.JIDO_CD == int.Parse(row.Cells["JIDO_CD"].Text));
                        if (jidoSidoTuuti != null)
                        {
                            // Text is normalised through ToNullOrString(true), and the term is
                            // skipped when that gives an empty string.
                            string naiyo = jidoSidoTuuti.NAIYO.ToNullOrString(true);
                            if (naiyo != String.Empty)
                            {
                                strContent += naiyo + Environment.NewLine;
                            }
                        }
                    }

                    // The trailing line break is removed before writing. When no term had text,
                    // the cell keeps its existing value instead of being cleared.
                    if (strContent.TrimEnd('\r', '\n') != string.Empty)
                    {
                        row.Cells["NAIYO"].Value = strContent.TrimEnd('\r', '\n');
                    }
                }
            }
            catch (Exception ex)
            {
                LoggerWrap.Warning(ex.Message, ex.StackTrace);
            }
        }

        #region 保健管理システム

        /// <summary>
        /// 自動出欠通知データを取得（保健管理システム）
        /// </summary>
        /// <param name="cacheData">出欠データ</param>
        /// <returns>自動出欠通知内容データ一覧</returns>
        public List<MonthlyShusekiData> GetJidoSidoTuutiDataByShussekibo(List<MONTHLY_JIDO_SHUSEKI_DAT> cacheData, CurrentSettingValues setting)
        {
            //取得先クラスコードを設定
            List<MonthlyShusekiData> retList = new List<MonthlyShusekiData>();

            // A null cacheData makes ToList throw ArgumentNullException. Like any other failure
            // here, it is logged and rethrown as ApplicationException with the original as the
            // inner exception.
            try
            {
                //出欠情報
                List<MONTHLY_JIDO_SHUSEKI_DAT> syukketuRangeData = cacheData.ToList();

                // Each input record becomes one MonthlyShusekiData in the same order, with no
                // filtering or grouping; every field assigned below is copied as it is.
                foreach (MONTHLY_JIDO_SHUSEKI_DAT c in syukketuRangeData.ToList())
                {
                    //クラス検索条件
                    MonthlyShusekiData jd = new MonthlyShusekiData();

                    //検索条件
                    jd.CLASS_CD = c.CLASS_CD;
                    jd.JIDO_CD = c.JIDO_CD;
                    jd.MONTH = c.MONTH;
                    jd.JUGYO_NISSU = c.JUGYO_NISSU;
                    jd.SHUSEKI = c.SHUSEKI;
                    jd.SHUSEKI_TEISHI = c.SHUSEKI_TEISHI;
                    jd.KIBIKI = c.KIBIKI;
                    jd.BYOUKETSU = c.BYOUKETSU;
                    jd.JIKOKETSU = c.JIKOKETSU;
                    jd.TIKOKU = c.TIKOKU;
                    jd.SOUTAI = c.SOUTAI;
                    jd.BIKOU = c.BIKOU;
                    jd.YOU_SHUSEKI = c.YOU_SHUSEKI;
                    retList.Add(jd);
                }
            }
            catch (Exception ex)
            {
                LoggerWrap.Error(ex.Message, ex.StackTrace);
                throw new ApplicationException("児童の出欠の確認のデータ取得に失敗しました。", ex);
            }

            return retList;
        }

        /// <summary>
        ///  グリッドに表示する出欠情報 作成（保健管理システム）
        /// </summary>
        /// <param name="jidoSidoTuutiData">自動出欠連絡</param>
        /// <param name="jidoData">児童マスタ情報</param>
        /// <param name="gakkiData">学期データ</param>
        /// <param name="setting">砲弾値情報</param>
        /// <param name="syussekiboData">出欠データテーブル</param>
        /// <param name="monthlySyussekiData">週出欠データ</param>
        /// <returns></returns>
        public DataTable CreateSyukketuForGridDataBySyussekibo(List<JidoSidoTuutiData> jidoSidoTuutiData, List<JidoData> jidoData
            , List<GakkiData> gakkiData, CurrentSettingValues setting, DataTable syussekiboData, List<MonthlyShusekiData> monthlySyussekiData)
        {
            // The caller's table is filled in place and the same instance is returned, so the
            // caller sees the changes even without using the return value.
            DataTable retDt = syussekiboData;

            try
            {
                // For GakkiCd 9 the month loop is skipped, so every total column is written as 0
                // and NAIYO as empty text.
                bool isDetail = setting.GakkiCd == 9;
                // Column names join a prefix, this term code and a two-digit month; for example,
                // GakkiCd 2 and month 7 give JYUGYO_DAYS_2_07. A missing column makes the DataRow
                // indexer throw, which ends in the ApplicationException below.
                string fieldName = setting.GakkiCd.ToString("0");

                List<SyukketuKomokuDataList> syuketuKomokuList = hyokaSyukketuItiranLogicBl.GetSyukketuKomokuDataListBase();
                // gakkiData must contain a term with GakkiCd. Otherwise gakkiItem is null, the
                // next line throws NullReferenceException, and the method ends in the
                // ApplicationException.
                GakkiData gakkiItem = gakkiData.FirstOrDefault(q => q.GAKKI_CD == setting.GakkiCd);
                List<TukiData> tukiDataList = _GetGakkiHasTukiData(gakkiItem.START_TUKI, gakkiItem.END_TUKI);

                // Every row of the table is processed. Its JIDO_CD value is cast to int for the
                // lookup, so that column must hold int values or the cast throws.
                foreach (DataRow dr in syussekiboData.Rows)
                {
                    // Running term totals for one pupil; they are reset for each row.
                    int jyugyo_days_go = 0;
                    int teisi_days_go = 0;
                    int kibiki_days_go = 0;
                    int yo_day_go = 0;
                    int kesseki_byoki_days_go = 0;
                    int kesseki_kega_days_go = 0;
                    int syussekiKesseki_days_go = 0;
                    int tikoku_days_go = 0;
                    int sotai_days_go = 0;
                    string naiyo = string.Empty;

                    if (!isDetail)
                    {
                        foreach (var tuki in tukiDataList.ToList())
                        {
                            // Two-digit month text for the column names; parsing it back gives the
                            // same month number for the lookup.
                            string tukiCd = tuki.TUKI_CD.ToString("00");

                            //対象の出欠データを取得
                            int month = int.Parse(tukiCd);
                            // Only the first record for this month and pupil counts. With no
                            // record, each month column gets 0 and the totals are unchanged.
                            MonthlyShusekiData syukketuDetail = monthlySyussekiData.FirstOrDefault(q => q.MONTH == month && q.JIDO_CD == (int)dr["JIDO_CD"]);


                            dr["JYUGYO_DAYS_" + fieldName + "_" + tukiCd] = (syukketuDetail == null) ? 0 : syukketuDetail.JUGYO_NISSU;
                            jyugyo_days_go = jyugyo_days_go + ((syukketuDetail == null) ? 0 : syukketuDetail.JUGYO_NISSU);

                            dr["TEISI_DAYS_" + fieldName + "_" + tukiCd] = (syukketuDetail == null) ? 0 : syukketuDetail.SHUSEKI_TEISHI;
                            teisi_days_go = teisi_days_go + ((syukketuDetail == null) ? 0 : syukketuDetail.SHUSEKI_TEISHI);

                            dr["KIBIKI_DAYS_" + fieldName + "_" + tukiCd] = (syukketuDetail == null) ? 0 : syukketuDetail.KIBIKI;
                            kibiki_days_go = kibiki_days_go + ((syukketuDetail == null) ? 0 : syukketuDetail.KIBIKI);

                            dr["YO_SYUSSEKI_DAYS_" + fieldName + "_" + tukiCd] = (syukketuDetail == null) ? 0 : syukketuDetail.YOU_SHUSEKI;
                            yo_day_go = yo_day_go + ((syukketuDetail == null) ? 0 : syukketuDetail.YOU_SHUSEKI);

                            dr["KESSEKI_BYOKI_DAYS_" + fieldName + "_" + tukiCd] = (syukketuDetail == null) ? 0 : syukketuDetail.BYOUKETSU;
                            kesseki_byoki_days_go = kesseki_byoki_days_go + ((syukketuDetail == null) ? 0 : syukketuDetail.BYOUKETSU);

                            // JIKOKETSU goes to the KESSEKI_KEGA columns and SHUSEKI to the
                            // SYUSSEKI columns; the pairing of source fields and column prefixes
                            // is fixed in these lines.
                            dr["KESSEKI_KEGA_DAYS_" + fieldName + "_" + tukiCd] = (syukketuDetail == null) ? 0 : syukketuDetail.JIKOKETSU;
                            kesseki_kega_days_go = kesseki_kega_days_go + ((syukketuDetail == null) ? 0 : syukketuDetail.JIKOKETSU);

                            dr["SYUSSEKI_DAYS_" + fieldName + "_" + tukiCd] = (syukketuDetail == null) ? 0 : syukketuDetail.SHUSEKI;
                            syussekiKesseki_days_go = syussekiKesseki_days_go + ((syukketuDetail == null) ? 0 : syukketuDetail.SHUSEKI);

                            dr["TIKOKU_DAYS_" + fieldName + "_" + tukiCd] = (syukketuDetail == null) ? 0 : syukketuDetail.TIKOKU;
                            tikoku_days_go = tikoku_days_go + ((syukketuDetail == null) ? 0 : syukketuDetail.TIKOKU);

                            dr["SOTAI_DAYS_" + fieldName + "_" + tukiCd] = (syukketuDetail == null) ? 0 : syukketuDetail.SOUTAI;
                            sotai_days_go = sotai_days_go + ((syukketuDetail == null) ? 0 : syukketuDetail.SOUTAI);
                            // BIKOU texts of the term's months are appended in month order with no
                            // separator between them.
                            naiyo = naiyo + ((syukketuDetail == null) ? string.Empty : syukketuDetail.BIKOU);
                        }
                    }

                    //学期合計を設定
                    dr["JYUGYO_DAYS_GAKKI_GOKEI"] = jyugyo_days_go;
                    // Totals are written after the month loop, so each GAKKI_GOKEI column holds
                    // the sum over the term's months; for example, 18 and 20 lesson days give 38.
                    dr["TEISI_DAYS_GAKKI_GOKEI"] = teisi_days_go;
                    dr["KIBIKI_DAYS_GAKKI_GOKEI"] = kibiki_days_go;
                    dr["YO_SYUSSEKI_DAYS_GAKKI_GOKEI"] = yo_day_go;
                    dr["KESSEKI_BYOKI_DAYS_GAKKI_GOKEI"] = kesseki_byoki_days_go;
                    dr["KESSEKI_KEGA_DAYS_GAKKI_GOKEI"] = kesseki_kega_days_go;
                    dr["SYUSSEKI_DAYS_GAKKI_GOKEI"] = syussekiKesseki_days_go;
                    dr["TIKOKU_DAYS_GAKKI_GOKEI"] = tikoku_days_go;
                    dr["SOTAI_DAYS_GAKKI_GOKEI"] = sotai_days_go;
                    dr["NAIYO"] = naiyo;
                }
            }
            catch (Exception ex)
            {
                LoggerWrap.Error(ex.Message, ex.StackTrace);
                // Any failure while filling is logged and rethrown wrapped, with the original as
                // the inner exception.
                throw new ApplicationException("特別活動の記録のデータ取得に失敗しました。", ex);
            }

            return retDt;
        }

        /// <summary>
        /// 学期に設定されている月を取得
        /// </summary>
        /// <param name="startTuki">開始月</param>
        /// <param name="endTuki">終了月</param>
        /// <returns>学期に設定されている月リスト</returns>
        private List<TukiData> _GetGakkiHasTukiData(int startTuki, int endTuki)
        {
            //月データ配列を設定
            List<TukiData> retList = new List<TukiData>();
            try
            {
                int i = 0;

                //繰り返し回数
                int maxCount = 0;
                // An end month below the start wraps past December. Start 12 and end 3 give
                // maxCount (13−12)+3−1 = 3, so four months: 12, 1, 2, 3. Start 4 and end 3 give
                // 11, so twelve months.
                if (endTuki < startTuki)
                {
                    maxCount = (13 - startTuki) + endTuki - 1;
                }
                else
                {
                    // Same-year range: start 4 and end 8 give 4, so the loop yields five months, 4
                    // to 8; an equal start and end give one month.
                    maxCount = endTuki - startTuki;
                }
                // Begins one below startTuki because the loop increments before each use.
                int nextCnt = startTuki - 1;

                for (i = 0; i <= maxCount; i++)
                {
                    //次へカウンタ
                    nextCnt = nextCnt + 1;
                    // Turns 13 back into 1 so that months after December continue from January.
                    if (nextCnt > 12)
                    {
                        nextCnt = 1;
                    }
                    TukiData jd = new TukiData();
                    jd.TUKI_CD = nextCnt;
                    jd.TUKI_NAME = nextCnt.ToString() + "月";
                    retList.Add(jd);
                }
            }
            catch (Exception ex)
            {
                // A failure is only logged, and the months added so far are still returned.
                LoggerWrap.Warning(ex.Message, ex.StackTrace);
            }

            return retList;
        }

        #endregion

        /// <summary>
        /// グリッドの自動取得以外の値をDBに書き込み
        /// </summary>
        /// <param name="dc">データコンテキスト</param>
        /// <param name="syukketuGridData">グリッドのデータテーブル</param>
        /// <param name="gakkiData">学期データ一覧</param>
        /// <param name="setting">定義値情報</param>
        /// <returns>true:書き込み成功, false:書き込み失敗</returns>
        public bool SetSyukketuData(TsuchihyoDataContext dc, DataTable syukketuGridData, List<GakkiData> gakkiData, CurrentSettingValues setting)
        {
            // Writing happens in the business object; its success flag is returned unchanged.
            return hyokaSyukketuItiranLogicBl.SetSyukketuData(dc, syukketuGridData, gakkiData, setting);
        }

        /// <summary>
        /// 入力チェックされているカラムキーを取得
        /// </summary>
        /// <param name="isFirst">最初のコントロールフォーカスフラグ</param>
        /// <param name="colKey">コントロールフォーカス開始カラムキー</param>
        /// <param name="gakkiData">学期データ一覧</param>
        /// <param name="setting">定義値情報</param>
        /// <returns>入力チェックされているカラムキー一覧</returns>
        public List<string> GetColumnKeyOfGridRange(bool isFirst, string colKey, List<GakkiData> gakkiData, CurrentSettingValues setting)
        {
            // The column keys are worked out by the business object from the start key, the
            // first-focus flag and the terms.
            return hyokaSyukketuItiranLogicBl.GetColumnKeyOfGridRange(isFirst, colKey, gakkiData, setting);
        }

        /// <summary>
        /// 年間を含めた出欠項目データ一覧を取得
        /// </summary>
        /// <param name="setting">定義値</param>
        /// <returns>出欠項目データ一覧</returns>
        public List<SyukketuKomokuDataList> GetKomokuDataListWithNenkan(CurrentSettingValues setting)
        {
            return hyokaSyukketuItiranLogicBl.GetKomokuDataListWithNenkan(setting);
        }

        /// <summary>
        /// 今現在の学期のデータが帳簿の学期データ取得可能学期になっているかどうかの判定
        /// </summary>
        /// <param name="setting">定義値</param>
        /// <returns>true:取得不可(データロック), false:取得可能</returns>
        public bool IsDataLockOfGakki(CurrentSettingValues setting)
        {
            // The lock decision comes entirely from the business object.
            return hyokaSyukketuItiranLogicBl.IsDataLockOfGakki(setting);
        }

        /// <summary>
        /// 出欠席一覧で必要なキャッシュを返す
        /// IHyokaNendoSettingManager.FillMasterCacheData3で読み込んだキャシュから必要なクラス限定のキャッシュをかえす
        /// </summary>
        /// <param name="dc">システムデータベースコンテキスト</param>
        /// <param name="classCd">クラスコード</param>
        /// <returns>出欠席一覧で必要なキャシュデータ</returns>
        public List<SYUKKETU_DAT> GetCaheDataByClassOfSyukketu(TsuchihyoDataContext dc, int classCd)
        {
            // Narrowing the cache to one class is done by the business object; this class keeps no
            // cache of its own.
            return hyokaSyukketuItiranLogicBl.GetCaheDataByClassOfSyukketu(dc, classCd);
        }

        /// <summary>
        /// Boolean型のデータロック情報を設定する
        /// </summary>
        /// <param name="flag">値</param>
        public void SetBoolIsDataLock(bool flag)
        {
            // This class keeps no lock state; the flag is passed straight to the business object.
            hyokaSyukketuItiranLogicBl.SetBoolIsDataLock(flag);
        }
    }
}
