/*
 * Reads and writes school-wide settings. It builds a one-row display table from
 * hanamaruCache.AppConfigInfo, turns term start and end dates into lists with week counts, and
 * saves settings, term dates and a reset of evaluation criteria through the given data contexts.
 * The two GetGakkiSettingList overloads differ only in where the term rows come from: a passed
 * list or the GAKKI_SETTING_DAT table. When there are none, both build a fixed seven-entry
 * calendar for the year nendo, and both compute SYU_COUNT with GetSyuanWeekNumber. The Set methods
 * return false on the first failed data call and log exceptions instead of throwing.
 */
using System;
using System.Collections.Generic;
using System.Data;
using jalleNo.Common.Logics;
using zaltaZo.Common.Utils;
using zaltaZo.Data.Constants;
using zaltaZo.Data.Entities;
using zaltaZo.Data.Enums;
using zaltaZo.Data.Models;
using zaltaZo.Settei.Logics;

namespace jalleNo.Settei.Logics
{
    /// <summary>
    /// 学校設定管理のビジネスロジックです。
    /// </summary>
    public class SetteiGakkoLogic : BaseLogic, ISetteiGakkoLogic
    {
        /// <summary>
        /// 学校設定情報データを取得します。
        /// </summary>
        /// <param name="gakkisei">学期制（1:2学期 2:3学期）参照渡し</param>
        /// <returns>学校設定情報</returns>
        public DataTable GetGakkoSetteingData(ref int gakkisei)
        {
            // On an exception this table is still returned, possibly with columns but no row, and
            // gakkisei keeps the caller's value if the assignment below was not reached.
            var returnValue = new DataTable();

            try
            {
                //取得した値を表示情報に変換
                returnValue.Columns.Add("GAKKO_NAME", typeof(string));
                // The two code columns are typed int, while the name and place columns are typed
                // string.
                returnValue.Columns.Add("GAKKO_GAKKISEI_CD", typeof(int));
                returnValue.Columns.Add("GAKKO_HYOTEI_STAGE_CD", typeof(int));
                returnValue.Columns.Add("PREFECTURE", typeof(string));
                returnValue.Columns.Add("CITY", typeof(string));

                DataRow row = returnValue.NewRow();
                row["GAKKO_NAME"] = hanamaruCache.AppConfigInfo.GAKKO_NAME;
                row["GAKKO_GAKKISEI_CD"] = hanamaruCache.AppConfigInfo.GAKKISEI_CD.ToString();
                row["GAKKO_HYOTEI_STAGE_CD"] = hanamaruCache.AppConfigInfo.HYOTEI_STAGE_CD.ToString();
                row["PREFECTURE"] = hanamaruCache.AppConfigInfo.PREFECTURE;
                row["CITY"] = hanamaruCache.AppConfigInfo.CITY;
                // The ref parameter receives the same term-system code as the row, as an int, so
                // callers need not read it back out of the table.
                gakkisei = hanamaruCache.AppConfigInfo.GAKKISEI_CD;
                returnValue.Rows.Add(row);
            }
            catch (Exception ex)
            {
                LoggerWrap.Warning(ex.Message, ex.StackTrace);
            }

            return returnValue;
        }

        /// <summary>
        /// 学期開始、終了日を取得します。
        /// </summary>
        /// <param name="cacheData">学期開始、終了日データ</param>
        /// <param name="nendo">年度</param>
        /// <returns>開始、終了日設定リスト</returns>
        public List<GakkiStartEndData> GetGakkiSettingList(List<GAKKI_SETTING_DAT> cacheData, int nendo)
        {
            var gakkiSetting = new List<GAKKI_SETTING_DAT>();
            var gakkiStEdList = new List<GakkiStartEndData>();
            TimeSpan slist;
            slist = new TimeSpan();

            try
            {
                // The caller's list is used directly; null or an empty list selects the fixed
                // calendar below.
                gakkiSetting = cacheData;

                // The fixed calendar has seven entries. Codes 1–3 run Apr 5–Jul 27, Sep 3–Dec 26
                // and Jan 7–Mar 29. Codes 4–5 split Apr 5–Mar 29 at Oct 12 and Oct 15. Codes 6–7
                // cover Jul 30–Aug 31 and Dec 27–Jan 4. Each SYU_COUNT here is that period's own
                // count, not a running total.
                if (gakkiSetting == null || gakkiSetting.Count == 0)
                {
                    // 学期区分、学期期間リスト作成
                    GakkiStartEndData gakkiStEd = new GakkiStartEndData();
                    gakkiStEd.GAKKI_CD = 1;
                    gakkiStEd.START_DATE = new DateTime(nendo, 4, 5);
                    gakkiStEd.END_DATE = new DateTime(nendo, 7, 27);
                    slist = gakkiStEd.END_DATE - gakkiStEd.START_DATE;
                    gakkiStEd.SYU_COUNT = GetSyuanWeekNumber(gakkiStEd.START_DATE, slist.Days);
                    gakkiStEdList.Add(gakkiStEd);
                    gakkiStEd = new GakkiStartEndData();
                    gakkiStEd.GAKKI_CD = 2;
                    gakkiStEd.START_DATE = new DateTime(nendo, 9, 3);
                    gakkiStEd.END_DATE = new DateTime(nendo, 12, 26);
                    slist = gakkiStEd.END_DATE - gakkiStEd.START_DATE;
                    gakkiStEd.SYU_COUNT = GetSyuanWeekNumber(gakkiStEd.START_DATE, slist.Days);
                    gakkiStEdList.Add(gakkiStEd);
                    gakkiStEd = new GakkiStartEndData();
                    gakkiStEd.GAKKI_CD = 3;
                    // Code 3 falls wholly in nendo+1, and codes 5 and 7 end there, so the year
                    // argument changes within the list.
                    gakkiStEd.START_DATE = new DateTime(nendo + 1, 1, 7);
                    gakkiStEd.END_DATE = new DateTime(nendo + 1, 3, 29);
                    slist = gakkiStEd.END_DATE - gakkiStEd.START_DATE;
                    gakkiStEd.SYU_COUNT = GetSyuanWeekNumber(gakkiStEd.START_DATE, slist.Days);
                    gakkiStEdList.Add(gakkiStEd);
                    gakkiStEd = new GakkiStartEndData();
                    gakkiStEd.GAKKI_CD = 4;
                    gakkiStEd.START_DATE = new DateTime(nendo, 4, 5);
                    gakkiStEd.END_DATE = new DateTime(nendo, 10, 12);
                    slist = gakkiStEd.END_DATE - gakkiStEd.START_DATE;
                    gakkiStEd.SYU_COUNT = GetSyuanWeekNumber(gakkiStEd.START_DATE, slist.Days);
                    gakkiStEdList.Add(gakkiStEd);
                    gakkiStEd = new GakkiStartEndData();
                    gakkiStEd.GAKKI_CD = 5;
                    gakkiStEd.START_DATE = new DateTime(nendo, 10, 15);
                    gakkiStEd.END_DATE = new DateTime(nendo + 1, 3, 29);
                    slist = gakkiStEd.END_DATE - gakkiStEd.START_DATE;
                    gakkiStEd.SYU_COUNT = GetSyuanWeekNumber(gakkiStEd.START_DATE, slist.Days);
                    gakkiStEdList.Add(gakkiStEd);
                    gakkiStEd = new GakkiStartEndData();
                    gakkiStEd.GAKKI_CD = 6;
                    gakkiStEd.START_DATE = new DateTime(nendo, 7, 30);
                    gakkiStEd.END_DATE = new DateTime(nendo, 8, 31);
                    slist = gakkiStEd.END_DATE - gakkiStEd.START_DATE;
                    gakkiStEd.SYU_COUNT = GetSyuanWeekNumber(gakkiStEd.START_DATE, slist.Days);
                    gakkiStEdList.Add(gakkiStEd);
                    gakkiStEd = new GakkiStartEndData();
                    gakkiStEd.GAKKI_CD = 7;
                    gakkiStEd.START_DATE = new DateTime(nendo, 12, 27);
                    gakkiStEd.END_DATE = new DateTime(nendo + 1, 1, 4);
                    slist = gakkiStEd.END_DATE - gakkiStEd.START_DATE;
                    gakkiStEd.SYU_COUNT = GetSyuanWeekNumber(gakkiStEd.START_DATE, slist.Days);
                    gakkiStEdList.Add(gakkiStEd);
                }
                else
                {
                    // Each row's SYU_COUNT is its own week count plus the previous row's
                    // SYU_COUNT, so the result depends on the order of the list. Example: codes
                    // 1,2,3,4,5 with 16,17,12,28,25 weeks give 16,33,45,73,25, because the total
                    // restarts after code 4.
                    int baseCount = 0;
                    foreach (var gsData in gakkiSetting)
                    {
                        var gakkiStEd = new GakkiStartEndData();
                        gakkiStEd.GAKKI_CD = gsData.GAKKI_CD;
                        gakkiStEd.START_DATE = gsData.START_DATE;
                        gakkiStEd.END_DATE = gsData.END_DATE;
                        // TimeSpan.Days counts whole days from start to end; GetSyuanWeekNumber
                        // adds one so that both end days are counted.
                        slist = gakkiStEd.END_DATE - gakkiStEd.START_DATE;
                        gakkiStEd.SYU_COUNT = baseCount + GetSyuanWeekNumber(gakkiStEd.START_DATE, slist.Days);
                        gakkiStEdList.Add(gakkiStEd);
                        baseCount = gakkiStEd.SYU_COUNT;

                        // Only code 4 resets the total, so the row after it starts counting from
                        // zero again.
                        if (gsData.GAKKI_CD == 4)
                        {
                            baseCount = 0;
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                // Exceptions, including those rethrown by GetSyuanWeekNumber, are logged here, and
                // the entries added before the failure are returned.
                LoggerWrap.Warning(ex.Message, ex.StackTrace);
            }

            return gakkiStEdList;
        }

        /// <summary>
        /// 学期開始、終了日を取得します。
        /// </summary>
        /// <param name="dc">データベースコンテキスト</param>
        /// <param name="nendo">年度</param>
        /// <returns>開始、終了日設定リスト</returns>
        public List<GakkiStartEndData> GetGakkiSettingList(ConfigDataContext dc, int nendo)
        {
            var gakkiSetting = new List<GAKKI_SETTING_DAT>();
            var gakkiStEdList = new List<GakkiStartEndData>();
            TimeSpan slist;
            slist = new TimeSpan();

            try
            {
                // Works like the list overload, but the rows come from GAKKI_SETTING_DAT in the
                // order FindLlstByAll returns them, and that order drives the running total below.
                gakkiSetting = dc.GAKKI_SETTING_DAT.FindLlstByAll();

                // Same fixed seven-entry calendar as the list overload, with each period counted
                // on its own.
                if (gakkiSetting == null || gakkiSetting.Count == 0)
                {
                    // 学期区分、学期期間リスト作成
                    GakkiStartEndData gakkiStEd = new GakkiStartEndData();
                    gakkiStEd.GAKKI_CD = 1;
                    gakkiStEd.START_DATE = new DateTime(nendo, 4, 5);
                    gakkiStEd.END_DATE = new DateTime(nendo, 7, 27);
                    slist = gakkiStEd.END_DATE - gakkiStEd.START_DATE;
                    gakkiStEd.SYU_COUNT = GetSyuanWeekNumber(gakkiStEd.START_DATE, slist.Days);
                    gakkiStEdList.Add(gakkiStEd);
                    gakkiStEd = new GakkiStartEndData();
                    gakkiStEd.GAKKI_CD = 2;
                    gakkiStEd.START_DATE = new DateTime(nendo, 9, 3);
                    gakkiStEd.END_DATE = new DateTime(nendo, 12, 26);
                    slist = gakkiStEd.END_DATE - gakkiStEd.START_DATE;
                    gakkiStEd.SYU_COUNT = GetSyuanWeekNumber(gakkiStEd.START_DATE, slist.Days);
                    gakkiStEdList.Add(gakkiStEd);
                    gakkiStEd = new GakkiStartEndData();
                    gakkiStEd.GAKKI_CD = 3;
                    gakkiStEd.START_DATE = new DateTime(nendo + 1, 1, 7);
                    gakkiStEd.END_DATE = new DateTime(nendo + 1, 3, 29);
                    slist = gakkiStEd.END_DATE - gakkiStEd.START_DATE;
                    gakkiStEd.SYU_COUNT = GetSyuanWeekNumber(gakkiStEd.START_DATE, slist.Days);
                    gakkiStEdList.Add(gakkiStEd);
                    gakkiStEd = new GakkiStartEndData();
                    gakkiStEd.GAKKI_CD = 4;
                    gakkiStEd.START_DATE = new DateTime(nendo, 4, 5);
                    gakkiStEd.END_DATE = new DateTime(nendo, 10, 12);
                    slist = gakkiStEd.END_DATE - gakkiStEd.START_DATE;
                    gakkiStEd.SYU_COUNT = GetSyuanWeekNumber(gakkiStEd.START_DATE, slist.Days);
                    gakkiStEdList.Add(gakkiStEd);
                    gakkiStEd = new GakkiStartEndData();
                    gakkiStEd.GAKKI_CD = 5;
                    gakkiStEd.START_DATE = new DateTime(nendo, 10, 15);
                    gakkiStEd.END_DATE = new DateTime(nendo + 1, 3, 29);
                    slist = gakkiStEd.END_DATE - gakkiStEd.START_DATE;
                    gakkiStEd.SYU_COUNT = GetSyuanWeekNumber(gakkiStEd.START_DATE, slist.Days);
                    gakkiStEdList.Add(gakkiStEd);
                    gakkiStEd = new GakkiStartEndData();
                    gakkiStEd.GAKKI_CD = 6;
                    gakkiStEd.START_DATE = new DateTime(nendo, 7, 30);
                    gakkiStEd.END_DATE = new DateTime(nendo, 8, 31);
                    slist = gakkiStEd.END_DATE - gakkiStEd.START_DATE;
                    gakkiStEd.SYU_COUNT = GetSyuanWeekNumber(gakkiStEd.START_DATE, slist.Days);
                    gakkiStEdList.Add(gakkiStEd);
                    gakkiStEd = new GakkiStartEndData();
                    gakkiStEd.GAKKI_CD = 7;
                    gakkiStEd.START_DATE = new DateTime(nendo, 12, 27);
                    gakkiStEd.END_DATE = new DateTime(nendo + 1, 1, 4);
                    slist = gakkiStEd.END_DATE - gakkiStEd.START_DATE;
                    gakkiStEd.SYU_COUNT = GetSyuanWeekNumber(gakkiStEd.START_DATE, slist.Days);
                    gakkiStEdList.Add(gakkiStEd);
                }
                else
                {
                    // Running total as in the list overload: cumulative per row, restarted after
                    // code 4.
                    int baseCount = 0;
                    foreach (var gsData in gakkiSetting)
                    {
                        var gakkiStEd = new GakkiStartEndData();
                        gakkiStEd.GAKKI_CD = gsData.GAKKI_CD;
                        gakkiStEd.START_DATE = gsData.START_DATE;
                        gakkiStEd.END_DATE = gsData.END_DATE;
                        slist = gakkiStEd.END_DATE - gakkiStEd.START_DATE;
                        gakkiStEd.SYU_COUNT = baseCount + GetSyuanWeekNumber(gakkiStEd.START_DATE, slist.Days);
                        gakkiStEdList.Add(gakkiStEd);
                        baseCount = gakkiStEd.SYU_COUNT;

                        if (gsData.GAKKI_CD == 4)
                        {
                            baseCount = 0;
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                // A failed read or date calculation is logged, and the entries built so far are
                // returned.
                LoggerWrap.Warning(ex.Message, ex.StackTrace);
            }

            return gakkiStEdList;
        }

        /// <summary>
        /// 学校データ設定
        /// </summary>
        /// <param name="dc">データベースコンテキストクラス</param>
        /// <param name="initAllData">全初期化フラグ</param>
        /// <param name="gakkoSettingDataTable">設定データテーブル</param>
        /// <returns>true(成功)/false(失敗)</returns>
        public bool SetGakkoData(ConfigDataContext dc, bool initAllData, DataTable gakkoSettingDataTable)
        {
            var returnValue = true;

            try
            {
                // 全初期化の場合
                if (initAllData)
                {
                    // A full reset deletes all test settings and then CONFIG_INFO_DAT via
                    // DeleteByInit before anything is written. If either call fails, the method
                    // returns false and writes no setting.
                    if (!dc.TEST_SETTING_DAT.DeleteAll<TEST_SETTING_DAT>())
                    {
                        return false;
                    }
                    if (!dc.CONFIG_INFO_DAT.DeleteByInit())
                    {
                        return false;
                    }
                }

                // Prepares the update-or-insert that runs once per column below.
                dc.CONFIG_INFO_DAT.SetPrepareOfUpdateOrInsertByDefault();
                // Only the first row is read; an empty table throws at this index, and the catch
                // turns that into false.
                var rows = gakkoSettingDataTable.Rows[0];

                // Each column becomes one default-scope record, with KEY_NAME as the column name,
                // KEY_VALUE as the cell's text and -1 for grade, class and teacher. Example: a
                // CITY column yields KEY_NAME "CITY". A DBNull cell becomes an empty string
                // through ToString.
                foreach (DataColumn c in gakkoSettingDataTable.Columns)
                {
                    var settingKey = c.ColumnName.ToString();
                    var dmp = new CONFIG_INFO_DAT();
                    dmp.TYPE_CD = (int)CONFIG_INFO_TYPE.DEFAULT;
                    dmp.GAKUNEN_CD = -1;
                    dmp.CLASS_CD = -1;
                    dmp.TEACHER_CD = -1;
                    dmp.KEY_NAME = settingKey;
                    dmp.KEY_VALUE = rows[settingKey].ToString();
                    // The first failed upsert returns false; columns handled before it stay
                    // written, and later columns are skipped.
                    if (!dc.CONFIG_INFO_DAT.ExecuteParametrerOfUpdateOrInsert(dmp))
                    {
                        return false;
                    }
                }
            }
            catch (Exception ex)
            {
                LoggerWrap.Warning(ex.Message, ex.StackTrace);
                returnValue = false;
            }

            return returnValue;
        }

        /// <summary>
        /// 学校開始終了日データ設定
        /// </summary>
        /// <param name="dc">データベースコンテキストクラス</param>
        /// <param name="gakkiStEdList">学期開始、終了日リスト</param>
        /// <returns>true(成功)/false(失敗)</returns>
        public bool SetGakkiSettingData(ConfigDataContext dc, List<GakkiStartEndData> gakkiStEdList)
        {
            var returnValue = true;

            try
            {
                // Delete runs before any insert; if it fails, nothing is inserted.
                if (!dc.GAKKI_SETTING_DAT.Delete())
                {
                    return false;
                }

                // Prepares the insert reused for each list item.
                dc.GAKKI_SETTING_DAT.SetPrepareOfInsert();
                foreach (var gakkiStEd in gakkiStEdList)
                {
                    // Only the code and the two dates are stored; SYU_COUNT is not saved, and
                    // GetGakkiSettingList recomputes it on read.
                    var dmp = new GAKKI_SETTING_DAT();
                    dmp.GAKKI_CD = gakkiStEd.GAKKI_CD;
                    dmp.START_DATE = gakkiStEd.START_DATE;
                    dmp.END_DATE = gakkiStEd.END_DATE;
                    // A failed insert stops the loop and returns false; rows inserted earlier in
                    // this call remain.
                    if (!dc.GAKKI_SETTING_DAT.ExecuteParametrerOfInsert(dmp))
                    {
                        return false;
                    }
                }
            }
            catch (Exception ex)
            {
                LoggerWrap.Warning(ex.Message, ex.StackTrace);
                returnValue = false;
            }

            return returnValue;
        }

        /// <summary>
        /// 評定基準初期化データ設定
        /// </summary>
        /// <param name="dcT">通知表データベースコンテキストクラス</param>
        /// <returns>true(成功)/false(失敗)</returns>
        public bool SetResetHyoteikijyun(TsuchihyoDataContext dcT)
        {
            var returnValue = true;

            try
            {
                // Removes all HYOTEI_KIJYUN_DAT rows. Both a false result and an exception yield
                // false.
                if (!dcT.HYOTEI_KIJYUN_DAT.DeleteAll<HYOTEI_KIJYUN_DAT>())
                {
                    return false;
                }
            }
            catch (Exception ex)
            {
                LoggerWrap.Warning(ex.Message, ex.StackTrace);
                returnValue = false;
            }

            return returnValue;
        }

        /// <summary>
        /// 週間数カウントを返します。
        /// </summary>
        /// <param name="startDate">開始日</param>
        /// <param name="intervalDays">期間の総区切日数</param>
        /// <returns>週間数</returns>
        private int GetSyuanWeekNumber(DateTime startDate, int intervalDays)
        {
            // Counts the calendar weeks the span touches. The inclusive day count divided by 7
            // gives full weeks. A remainder adds one week. A start on any day other than Monday
            // adds one more week.
            var count = 0;
            try
            {
                // intervalDays arrives as end minus start, so adding one counts both ends; for
                // example, Apr 5 to Apr 11 gives 6, which becomes 7 days.
                intervalDays += 1;

                // ToString("d") on DayOfWeek gives its numeric value, and "1" is Monday.
                bool d1 = startDate.DayOfWeek.ToString("d") == "1";
                bool dr = intervalDays % 7 > 0;

                //週間数 = 期間の総日数 / 7 + (余りがあれば1または2) + (余りが0で、1と2以外　→　1）
                count = (intervalDays / 7) + ((dr) ? 1 + ((d1) ? 0 : 1) : ((d1) ? 0 : 1));
            }
            catch (Exception ex)
            {
                LoggerWrap.Warning(ex.Message, ex.StackTrace);
                // Logs and then rethrows; the calls from both GetGakkiSettingList overloads sit
                // inside their try blocks.
                throw;
            }

            return count;
        }
    }
}
