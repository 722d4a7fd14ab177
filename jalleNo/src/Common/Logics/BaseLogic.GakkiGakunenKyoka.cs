/*
 * Supplies school-year reference data: term month ranges read from an XML settings file and
 * checked, the current term worked out from term dates, and fixed lists of grades, classes and
 * subjects. SettingGakkiData writes checked months into the shared gakuki collection, which
 * GetGakkiDataByGakkisei then filters, so the setting step must run first if the filter should see
 * the XML values. GetKyokaData is the source table that GetKyokaEachOfGakunen expands into one row
 * per grade, and GetKyokaDataByUseType filters such rows by a usage flag and IsEnabled. The term
 * and XML methods catch exceptions, log a warning and return a fallback value, while the two
 * subject-expanding methods log an error and rethrow as ApplicationException.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.IO;
using System.Windows.Forms;
using System.Xml.Linq;
using zaltaZo.Common.Logics;
using zaltaZo.Common.Utils;
using zaltaZo.Data.Entities;
using zaltaZo.Data.Enums;
using zaltaZo.Data.Models;
using System.Security.Cryptography;
using zaltaZo.Common;

namespace jalleNo.Common.Logics
{
    /// <summary>
    /// 処理：基底クラス
    /// </summary>
    /// <remarks>各ロジックはこのクラスを継承して実装してください。</remarks>
    public partial class BaseLogic : IBaseLogic, IBLLogic
    {
        #region メソッド

        #region 学期データ

        /// <summary>
        /// 学期期間の設定を行う
        /// </summary>
        /// <returns>実行結果</returns>
        public bool SettingGakkiData()
        {
            // bRet is both the result and a gate: once one setting fails its month check, every
            // later setting skips both the check and the write into gakuki.
            bool bRet = true;

            try
            {
                // XMLファイルパスを取得する
                string xmlFilePath = this.GetXMLPathOfHyokaItemSetting("setting_gakki.xml");

                // XMLファイルから学期情報を取得する
                XElement root = this.GetSettingXML(xmlFilePath);

                // When no root comes back, or it has no setting elements, the method returns true
                // and gakuki keeps the months it already had.
                if (root != null)
                {
                    // 学期期間の設定ノードが存在するとき
                    if (root.Elements("setting").Count() > 0)
                    {
                        // 学期期間の設定ノードから学期情報を取得する
                        int startMonth = 0;
                        int endMonth = 0;
                        // Aggregate serves only as a loop over the settings in gakkicd order; the
                        // accumulator list never gets items and the result is thrown away. Order
                        // matters because a failure stops all later settings, and single-digit
                        // codes 1 to 5 sort as strings in numeric order.
                        root.Elements("setting")
                            .OrderBy(e => e.Attribute("gakkicd").Value)
                            .Aggregate(new List<XElement>(), (elementList, element) =>
                            {
                                // 開始月を取得する
                                startMonth = int.Parse(element.Attribute("starttuki").Value);
                                // 終了月を取得する
                                endMonth = int.Parse(element.Attribute("endtuki").Value);

                                // 月の入力チェック
                                if(bRet)
                                {
                                    // Work copies move January to March up to 13 to 15, so a range
                                    // that crosses New Year still counts upward; for example,
                                    // start 12 and end 3 become 12 and 15.
                                    int startMonthWork = startMonth;
                                    int endMonthWork = endMonth;

                                    if (startMonth <= 3)
                                    {
                                        startMonthWork = startMonth;
                                        startMonthWork += 12;
                                    }
                                    if (endMonth <= 3)
                                    {
                                        endMonthWork = endMonth;
                                        endMonthWork += 12;
                                    }

                                    // Codes other than 1 to 5 match no case, so bRet is left as it
                                    // was and their months are still written below.
                                    switch (int.Parse(element.Attribute("gakkicd").Value))
                                    {
                                        case 1:      // １学期
                                            // Term 1 needs both months within 4 to 8 and the start
                                            // before the end; 4 to 7 passes, while 7 to 7 fails.
                                            bRet = (startMonth >= endMonth || 4 > startMonth || startMonth > 8 || 4 > endMonth || endMonth > 8) ? false : true;
                                            break;
                                        case 2:      // ２学期
                                            // Term 2 uses raw months within 7 to 12, so a range
                                            // ending in January fails, because 1 is below the
                                            // start.
                                            bRet = (startMonth >= endMonth || 7 > startMonth || startMonth > 12 || 7 > endMonth || endMonth > 12) ? false : true;
                                            break;
                                        case 3:      // ３学期
                                            // Term 3 uses the shifted months within 12 to 15,
                                            // December to March; 1 to 3 becomes 13 to 15 and
                                            // passes, 12 to 3 becomes 12 to 15 and passes, and 2
                                            // to 1 becomes 14 to 13 and fails.
                                            bRet = (startMonthWork >= endMonthWork || 12 > startMonthWork || startMonthWork > 15 || 12 > endMonthWork || endMonthWork > 15) ? false : true;
                                            break;
                                        case 4:      // 前期
                                            // The first half-year uses raw months within 4 to 10.
                                            bRet = (startMonth >= endMonth || 4 > startMonth || startMonth > 10 || 4 > endMonth || endMonth > 10) ? false : true;
                                            break;
                                        case 5:      // 後期
                                            // The second half-year uses shifted months within 10
                                            // to 15; 10 to 3 becomes 10 to 15 and passes.
                                            bRet = (startMonthWork >= endMonthWork || 10 > startMonthWork || startMonthWork > 15 || 10 > endMonthWork || endMonthWork > 15) ? false : true;
                                            break;
                                    }

                                    // 学期期間の設定を行う
                                    gakuki.Aggregate(new List<GakkiData>(), (list, gakki) =>
                                    {
                                        if (gakki.GAKKI_CD == int.Parse(element.Attribute("gakkicd").Value))
                                        {
                                            gakki.START_TUKI = startMonth;
                                            gakki.END_TUKI = endMonth;
                                        }

                                        return list;
                                    });
                                }

                                // Returns the empty accumulator unchanged so the Aggregate goes on
                                // to the next setting.
                                return elementList;
                            });
                    }
                }
            }
            catch (Exception ex)
            {
                // エラーログを出力する
                LoggerWrap.Warning(ex.Message, ex.StackTrace);

                // A missing attribute or a month that is not a number ends the loop here; entries
                // already written into gakuki stay changed.
                bRet = false;
            }

            return bRet;
        }

        /// <summary>
        /// 学校制を取得する
        /// </summary>
        /// <param name="gakkiseiType">学校制の種類</param>
        /// <param name="nenkan">年間かどうか[true：年間、false：年間でない]</param>
        /// <returns>学期</returns>
        public List<GakkiData> GetGakkiDataByGakkisei(GAKKISEI_TYPE gakkiseiType, bool nenkan)
        {
            List<GakkiData> gakkiDataList = new List<GakkiData>();

            try
            {
                // With nenkan true, every entry of the requested type is returned; with false,
                // entries whose GAKKI_CD equals the NENKAN code are also dropped.
                gakkiDataList = gakuki.Where(q => nenkan ? q.GAKKI_TYPE_CD == (int)gakkiseiType : q.GAKKI_TYPE_CD == (int)gakkiseiType && q.GAKKI_CD != (int)GAKKI_TYPE.NENKAN).ToList();
            }
            catch (Exception ex)
            {
                // エラーログを出力する
                LoggerWrap.Warning(ex.Message, ex.StackTrace);
            }

            // Returns an empty list if filtering threw, for example when gakuki is null.
            return gakkiDataList;
        }

        /// <summary>
        /// 現在の学期を取得する
        /// </summary>
        /// <param name="gakkiData">学期データ</param>
        /// <param name="gakkiseiCd">学校制コード</param>
        /// <returns>学期コード</returns>
        public int GetNowGakki(List<GAKKI_SETTING_DAT> gakkiData, int gakkiseiCd)
        {
            List<GakkiStartEndData> gakkiSeEList = new List<GakkiStartEndData>();
            // 0 is also the result when gakkiData does not hold exactly seven rows, when no period
            // contains today, or when an exception is caught.
            int gakkiCd = 0;
            DateTime todayDataTime = DateTime.Today;

            try
            {
                // 学期データが正しく入っているか、チェック
                if (gakkiData.Count == 7)
                {
                    // Any code other than the three-term one takes the two-term branch.
                    if (gakkiseiCd == (int)GAKKISEI_TYPE.GAKKI_TYPE_3)
                    {
                        #region 学校制が３学期制の場合
                        GakkiStartEndData gakkiSeE;

                        gakkiSeE = new GakkiStartEndData();
                        gakkiSeE.GAKKI_CD = 0;
                        // Going back 99 years leaves the first period open into the past. Each
                        // period ends where the next row starts, not at its own END_DATE, so a gap
                        // between terms counts toward the earlier term. The code returned is the
                        // period's position, 0 to 2, not a GAKKI_CD from gakkiData.
                        gakkiSeE.START_DATE = gakkiData[0].START_DATE.AddYears(-99);
                        gakkiSeE.END_DATE = gakkiData[1].START_DATE;
                        gakkiSeEList.Add(gakkiSeE);

                        gakkiSeE = new GakkiStartEndData();
                        gakkiSeE.GAKKI_CD = 1;
                        gakkiSeE.START_DATE = gakkiData[1].START_DATE;
                        gakkiSeE.END_DATE = gakkiData[2].START_DATE;
                        gakkiSeEList.Add(gakkiSeE);

                        gakkiSeE = new GakkiStartEndData();
                        gakkiSeE.GAKKI_CD = 2;
                        gakkiSeE.START_DATE = gakkiData[2].START_DATE;
                        // Adding 99 years leaves the last period open into the future; a date
                        // whose shifted year falls outside DateTime's range throws, is caught, and
                        // gives 0.
                        gakkiSeE.END_DATE = gakkiData[2].END_DATE.AddYears(99);
                        gakkiSeEList.Add(gakkiSeE);
                        #endregion
                    }
                    else
                    {
                        #region 学校制が後期制の場合
                        GakkiStartEndData gakkiSeE;

                        gakkiSeE = new GakkiStartEndData();
                        gakkiSeE.GAKKI_CD = 0;
                        // In the two-term branch, period 0 ends at row 3's END_DATE and period 1
                        // starts at row 4's START_DATE, so a day between the two matches neither
                        // and gives 0.
                        gakkiSeE.START_DATE = gakkiData[3].START_DATE.AddYears(-99);
                        gakkiSeE.END_DATE = gakkiData[3].END_DATE;
                        gakkiSeEList.Add(gakkiSeE);

                        gakkiSeE = new GakkiStartEndData();
                        gakkiSeE.GAKKI_CD = 1;
                        gakkiSeE.START_DATE = gakkiData[4].START_DATE;
                        gakkiSeE.END_DATE = gakkiData[4].END_DATE.AddYears(99);
                        gakkiSeEList.Add(gakkiSeE);
                        #endregion
                    }

                    // 現在日時を含んでいるデータを取得する
                    var selectData = gakkiSeEList.Where(q => q.START_DATE <= todayDataTime && q.END_DATE > todayDataTime).FirstOrDefault();
                    if (selectData != null)
                    {
                        gakkiCd = selectData.GAKKI_CD;
                    }
                }
            }
            catch (Exception ex)
            {
                // エラーログを出力する
                LoggerWrap.Warning(ex.Message, ex.StackTrace);

                return gakkiCd;
            }

            return gakkiCd;
        }

        #endregion

        #region 共通

        /// <summary>
        /// 学年を取得する
        /// </summary>
        /// <returns>学年リスト</returns>
        public List<GakunenData> GetGakunenDataList()
        {
            // Builds a new list of six grades, codes 1 to 6, on each call, so callers may change
            // it freely.
            GakunenData[] gakunenList = { new GakunenData() { GAKUNEN_CD = 1, GAKUNEN_NAME = "１年生" }, 
                                    new GakunenData() { GAKUNEN_CD = 2, GAKUNEN_NAME = "２年生" }, 
                                    new GakunenData() { GAKUNEN_CD = 3, GAKUNEN_NAME = "３年生" }, 
                                    new GakunenData() { GAKUNEN_CD = 4, GAKUNEN_NAME = "４年生" }, 
                                    new GakunenData() { GAKUNEN_CD = 5, GAKUNEN_NAME = "５年生" }, 
                                    new GakunenData() { GAKUNEN_CD = 6, GAKUNEN_NAME = "６年生" }, 
                                };

            return gakunenList.ToList();
        }

        /// <summary>
        /// クラスを取得する
        /// </summary>
        /// <returns>クラス</returns>
        public List<ClassAssignData> GetKumiDataList()
        {
            // Ten classes, IDs 1 to 10, are built fresh on each call.
            var kumiList =  new ClassAssignData[]{ new ClassAssignData() { CLASS_ID = 1, CLASS_NAME = "１組" }, 
                                        new ClassAssignData() { CLASS_ID = 2, CLASS_NAME = "２組" }, 
                                        new ClassAssignData() { CLASS_ID = 3, CLASS_NAME = "３組" }, 
                                        new ClassAssignData() { CLASS_ID = 4, CLASS_NAME = "４組" }, 
                                        new ClassAssignData() { CLASS_ID = 5, CLASS_NAME = "５組" }, 
                                        new ClassAssignData() { CLASS_ID = 6, CLASS_NAME = "６組" }, 
                                        new ClassAssignData() { CLASS_ID = 7, CLASS_NAME = "７組" }, 
                                        new ClassAssignData() { CLASS_ID = 8, CLASS_NAME = "８組" }, 
                                        new ClassAssignData() { CLASS_ID = 9, CLASS_NAME = "９組" }, 
                                        new ClassAssignData() { CLASS_ID = 10, CLASS_NAME = "１０組" }
            };

            return kumiList.ToList();
        }

        /// <summary>
        /// 教科名を取得する
        /// </summary>
        /// <returns>教科</returns>
        virtual public List<KyokaData> GetKyokaData()
        {
            // IsEnabled is not set in this table; the per-grade flag comes from GAKUNEN_USE_LIST
            // through GetKyokaEachOfGakunen. ORDERNO 9 is shared by 体育 and 道徳 and 10 is unused;
            // because OrderBy is stable, a tie keeps this list's order.
            KyokaData[] kyokaList = { new KyokaData() { KYOKA_CD = 1, KYOKA_NAME = "国語", KYOKA_NAME_SMALL = "国", IsDefault = 1, IS_MAIN = 1, IS_OTHER = 0, IS_ALL = 1, IS_TASSEI = 1, IS_TUUTI = 1, IS_GT = 1, ORDERNO = 1, GT_ORDERNO = 1, GAKUNEN_USE_LIST = new List<int>() { 1, 2, 3, 4, 5, 6 }, DOWNLOAD_DIR = "kokugo"},
                                new KyokaData() { KYOKA_CD = 2, KYOKA_NAME = "社会", KYOKA_NAME_SMALL = "社", IsDefault = 1, IS_MAIN = 1, IS_OTHER = 0, IS_ALL = 1, IS_TASSEI = 0, IS_TUUTI = 1, IS_GT = 1, ORDERNO = 2, GT_ORDERNO = 3, GAKUNEN_USE_LIST = new List<int>() { 3, 4, 5, 6 }, DOWNLOAD_DIR = "shakai"},
                                new KyokaData() { KYOKA_CD = 3, KYOKA_NAME = "算数", KYOKA_NAME_SMALL = "算", IsDefault = 1, IS_MAIN = 1, IS_OTHER = 0, IS_ALL = 1, IS_TASSEI = 1, IS_TUUTI = 1, IS_GT = 1, ORDERNO = 3, GT_ORDERNO = 2, GAKUNEN_USE_LIST = new List<int>() { 1, 2, 3, 4, 5, 6 } , DOWNLOAD_DIR = "sansu"},
                                new KyokaData() { KYOKA_CD = 4, KYOKA_NAME = "理科", KYOKA_NAME_SMALL = "理", IsDefault = 1, IS_MAIN = 1, IS_OTHER = 0, IS_ALL = 1, IS_TASSEI = 0, IS_TUUTI = 1, IS_GT = 1, ORDERNO = 4, GT_ORDERNO = 4, GAKUNEN_USE_LIST = new List<int>() { 3, 4, 5, 6 }, DOWNLOAD_DIR = "rika" },
                                new KyokaData() { KYOKA_CD = 5, KYOKA_NAME = "生活", KYOKA_NAME_SMALL = "生", IsDefault = 1, IS_MAIN = 0, IS_OTHER = 1, IS_ALL = 1, IS_TASSEI = 0, IS_TUUTI = 1, IS_GT = 0, ORDERNO = 5, GAKUNEN_USE_LIST = new List<int>() { 1, 2 }, DOWNLOAD_DIR = "seikatsu" },
                                new KyokaData() { KYOKA_CD = 6, KYOKA_NAME = "音楽", KYOKA_NAME_SMALL = "音", IsDefault = 1, IS_MAIN = 0, IS_OTHER = 1, IS_ALL = 1, IS_TASSEI = 0, IS_TUUTI = 1, IS_GT = 0, ORDERNO = 6, GAKUNEN_USE_LIST = new List<int>() { 1, 2, 3, 4, 5, 6 }, DOWNLOAD_DIR = "ongaku" },
                                new KyokaData() { KYOKA_CD = 7, KYOKA_NAME = "図画工作", KYOKA_NAME_SMALL = "図", IsDefault = 1, IS_MAIN = 0, IS_OTHER = 1, IS_ALL = 1, IS_TASSEI = 0, IS_TUUTI = 1, IS_GT = 0, ORDERNO = 7, GAKUNEN_USE_LIST = new List<int>() { 1, 2, 3, 4, 5, 6 }, DOWNLOAD_DIR = "zukou"},
                                new KyokaData() { KYOKA_CD = 8, KYOKA_NAME = "家庭", KYOKA_NAME_SMALL = "家", IsDefault = 1, IS_MAIN = 0, IS_OTHER = 1, IS_ALL = 1, IS_TASSEI = 0, IS_TUUTI = 1, IS_GT = 0, ORDERNO = 8, GAKUNEN_USE_LIST = new List<int>() { 5, 6 }, DOWNLOAD_DIR = "kateika" },
                                new KyokaData() { KYOKA_CD = 9, KYOKA_NAME = "体育", KYOKA_NAME_SMALL = "体", IsDefault = 1, IS_MAIN = 0, IS_OTHER = 1, IS_ALL = 1, IS_TASSEI = 0, IS_TUUTI = 1, IS_GT = 0, ORDERNO = 9, GAKUNEN_USE_LIST = new List<int>() { 1, 2, 3, 4, 5, 6 }, DOWNLOAD_DIR = "hoken" },
                                new KyokaData() { KYOKA_CD = 10, KYOKA_NAME = "外国語", KYOKA_NAME_SMALL = "外", IsDefault = 1, IS_MAIN = 0, IS_OTHER = 1, IS_ALL = 1, IS_TASSEI = 0, IS_TUUTI = 1, IS_GT = 0, ORDERNO = 11, GAKUNEN_USE_LIST = new List<int>() { 1, 2, 3, 4, 5, 6 }, DOWNLOAD_DIR = "gaikokugo"},
                                new KyokaData() { KYOKA_CD = 11, KYOKA_NAME = "その他", KYOKA_NAME_SMALL = "他", IsDefault = 0, IS_MAIN = 0, IS_OTHER = 0, IS_ALL = 0, IS_TASSEI = 0, IS_TUUTI = 1, IS_GT = 0, ORDERNO = 12, GAKUNEN_USE_LIST = new List<int>() { 1, 2, 3, 4, 5, 6 }, DOWNLOAD_DIR = "sonota" },
                                new KyokaData() { KYOKA_CD = 12, KYOKA_NAME = "道徳", KYOKA_NAME_SMALL = "道", IsDefault = 0, IS_MAIN = 0, IS_OTHER = 0, IS_ALL = 0, IS_TASSEI = 0, IS_TUUTI = 0, IS_GT = 0, ORDERNO = 9, GAKUNEN_USE_LIST = new List<int>() { 1, 2, 3, 4, 5, 6 }, DOWNLOAD_DIR = "doutoku" }
                            };

            return kyokaList.ToList();
        }

        /// <summary>
        /// 教科ごとの学年データを取得する
        /// </summary>
        /// <returns>教科データ</returns>
        public List<KyokaData> GetKyokaEachOfGakunen()
        {
            List<KyokaData> kyokaEachOfGakunenDataList = new List<KyokaData>();
            // Called outside the try, so an exception from an override of GetKyokaData reaches the
            // caller without being wrapped.
            List<KyokaData> kyokaDataList = this.GetKyokaData();

            try
            {
                foreach (var kyokaData in kyokaDataList.ToList())
                {
                    // 教科ごとの学年を取得する
                    for (int gakunenCd = 1; gakunenCd <= 6; gakunenCd++)
                    {
                        KyokaData kyokaEachOfGakunenData = new KyokaData();

                        kyokaEachOfGakunenData.GAKUNEN_CD = gakunenCd;
                        kyokaEachOfGakunenData.KYOKA_CD = kyokaData.KYOKA_CD;
                        kyokaEachOfGakunenData.KYOKA_NAME = kyokaData.KYOKA_NAME;
                        kyokaEachOfGakunenData.KYOKA_NAME_SMALL = kyokaData.KYOKA_NAME_SMALL;
                        kyokaEachOfGakunenData.IsDefault = kyokaData.IsDefault;
                        kyokaEachOfGakunenData.IS_MAIN = kyokaData.IS_MAIN;
                        kyokaEachOfGakunenData.IS_OTHER = kyokaData.IS_OTHER;
                        kyokaEachOfGakunenData.IS_ALL = kyokaData.IS_ALL;
                        kyokaEachOfGakunenData.IS_TUUTI = kyokaData.IS_TUUTI;
                        kyokaEachOfGakunenData.IS_TASSEI = kyokaData.IS_TASSEI;
                        // A grade is enabled only if the subject's use list has it; 社会 lists 3 to
                        // 6, so grade 2 gets 0 and grade 3 gets 1, and 家庭 is enabled only for 5
                        // and 6.
                        kyokaEachOfGakunenData.IsEnabled = (byte)(kyokaData.GAKUNEN_USE_LIST.Contains(gakunenCd) ? 1 : 0);

                        kyokaEachOfGakunenDataList.Add(kyokaEachOfGakunenData);
                    }
                }
            }
            catch (Exception ex)
            {
                // エラーログを出力する
                LoggerWrap.Error(ex.Message, ex.StackTrace);

                // The caller gets an ApplicationException whose inner exception is the original
                // error.
                throw new ApplicationException("教科学年の取得処理に失敗しました。", ex);
            }

            return kyokaEachOfGakunenDataList;
        }

        /// <summary>
        /// 教科ごとの観点データを取得する
        /// </summary>
        /// <param name="kyokaData">教科データ</param>
        /// <param name="type">利用科目</param>
        /// <returns>教科データ</returns>
        public List<KyokaData> GetKyokaDataByUseType(List<KyokaData> kyokaData, KYOKA_USE_TYPE type)
        {
            List<KyokaData> kyokaDataList = new List<KyokaData>();

            try
            {
                // A type with no case leaves the list empty.
                switch (type)
                {
                    case KYOKA_USE_TYPE.DEFAULT:
                        // 通常型の場合
                        kyokaDataList = kyokaData.Where(q => q.IsDefault == (byte)1 && q.IsEnabled == (byte)1).OrderBy(o => o.ORDERNO).ToList();
                        break;
                    case KYOKA_USE_TYPE.MAIN_SUBJECT:
                        // メイン型の場合
                        kyokaDataList = kyokaData.Where(q => q.IS_MAIN == (byte)1 && q.IsEnabled == (byte)1).OrderBy(o => o.ORDERNO).ToList();
                        break;
                    case KYOKA_USE_TYPE.OTHER_SUBJECT:
                        // その他型の場合
                        kyokaDataList = kyokaData.Where(q => q.IS_OTHER == (byte)1 && q.IsEnabled == (byte)1).OrderBy(o => o.ORDERNO).ToList();
                        break;
                    case KYOKA_USE_TYPE.ALL:
                        // 総合型の場合
                        kyokaDataList = kyokaData.Where(q => q.IS_ALL == (byte)1 && q.IsEnabled == (byte)1).OrderBy(o => o.ORDERNO).ToList();
                        break;
                    case KYOKA_USE_TYPE.TASSEI:
                        // 習得状況型の場合
                        kyokaDataList = kyokaData.Where(q => q.IS_TASSEI == (byte)1 && q.IsEnabled == (byte)1).OrderBy(o => o.ORDERNO).ToList();
                        break;
                    case KYOKA_USE_TYPE.TUUTI:
                        // 通知表型の場合
                        kyokaDataList = kyokaData.Where(q => q.IS_TUUTI == (byte)1 && q.IsEnabled == (byte)1).OrderBy(o => o.ORDERNO).ToList();
                        break;
                    case KYOKA_USE_TYPE.ALL_SUBJECT:
                        // 総合所見の場合
                        kyokaDataList = kyokaData.Where(q => q.IsEnabled == (byte)1).OrderBy(o => o.ORDERNO).ToList();
                        break;
                }
            }
            catch (Exception ex)
            {
                // エラーログを出力する
                LoggerWrap.Error(ex.Message, ex.StackTrace);

                // Wraps the original error as the inner exception, as in GetKyokaEachOfGakunen.
                throw new ApplicationException("教科ごとの観点データ情報の取得処理に失敗しました。", ex);
            }

            return kyokaDataList;
        }

        /// <summary>
        /// 通知表用の学習状況の観点の初期テキストを取得する
        /// </summary>
        /// <returns>データ</returns>
        public XElement GetTuutiGakusyuKantenTextData()
        {
            XElement root = null;

            try
            {
                // XMLファイルパスを取得する
                string xmlFilePath = Path.Combine(Application.StartupPath, "gakusyu_default_kanten.xml");

                // XMLファイルから教科観点の文言情報を取得する
                root = this.GetSettingXML(xmlFilePath);
            }
            catch (Exception ex)
            {
                // エラーログを出力する
                LoggerWrap.Warning(ex.Message, ex.StackTrace);
            }

            // Returns null when reading threw; otherwise it returns whatever GetSettingXML gave
            // back.
            return root;
        }

        #endregion

        #endregion
    }
}
