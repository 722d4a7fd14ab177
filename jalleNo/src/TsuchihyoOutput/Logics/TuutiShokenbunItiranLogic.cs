/*
 * Builds the data behind a per-class list of written remarks and turns it into a flat DataTable
 * for a report. GetShokenbunSettingXML assembles six remark pages, coded 508, 503, 504, 505, 506
 * and 510, each with its items. ToCheckEnableItem gives every item its column key
 * CUSTOM_TYPE_FULL_CD and may switch an item off from the page's custom report settings.
 * ToCheckEnableByNaviButton and GetShokenbunItemCount then adjust and count what is in use. The
 * two GetShokenbunDataOfJido overloads flatten stored remarks into rows keyed by page, student,
 * term and item, and CreateReportDataOfShokenbunItiran joins those rows to the page schema by the
 * same keys, so the schema must already carry its item keys when the table is built.
 */
using jalleNo.Common.Logics;
using zaltaZo.Common.Utils;
using zaltaZo.Data.Entities;
using zaltaZo.Data.Enums;
using zaltaZo.Data.Models;
using jalleNo.Settei.Logics;
using zaltaZo.TsuchihyoOutput.Logics;
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Xml.Linq;

namespace jalleNo.TsuchihyoOutput.Logics
{
    /// <summary>
    /// 総合所見一覧のロジッククラスです。
    /// </summary>
    public class TuutiShokenbunItiranLogic : BaseLogic, ITuutiShokenbunItiranLogic
    {

        /// <summary>
        /// 学期のデータ
        /// </summary>
        GakkiData[] gakkiList = new GakkiData[] {
  new GakkiData{ GAKKI_TYPE_CD= 3, GAKKI_CD=1, GAKKI_NAME= "1" }
, new GakkiData{ GAKKI_TYPE_CD= 3, GAKKI_CD= 2, GAKKI_NAME="2" }
, new GakkiData{ GAKKI_TYPE_CD= 3, GAKKI_CD= 3, GAKKI_NAME= "3" }
, new GakkiData{ GAKKI_TYPE_CD= 3, GAKKI_CD= 9, GAKKI_NAME= "年" }
, new GakkiData{ GAKKI_TYPE_CD= 2, GAKKI_CD= 4, GAKKI_NAME= "前" }
, new GakkiData{ GAKKI_TYPE_CD= 2, GAKKI_CD= 5, GAKKI_NAME= "後" }
, new GakkiData{ GAKKI_TYPE_CD= 2, GAKKI_CD= 9, GAKKI_NAME= "年" }
};
        /// <summary>
        /// 項目の表示設定xmlファイル名
        /// </summary>
        string[] setteingXmlFiles = new string[] {
              "setting_gaikokugo_katudotype.xml"
            , "setting_sogogakusyu_jikantype.xml"
            , "setting_tokubetu_katudotype.xml"
            , "setting_customtype.xml"
        };

        /// <summary>
        /// その他の項目設定ロジック
        /// </summary>
        SetteiCustomTypeLogic setteiCustomTypeLogic = new SetteiCustomTypeLogic();
        /// <summary>
        /// 外国語活動の記録種別設定ロジック
        /// </summary>
        SetteiGaikokugoKatudoTypeLogic setteiGaikokugoKatudoTypeLogic = new SetteiGaikokugoKatudoTypeLogic();
        /// <summary>
        /// 総合的な学習の時間の記録設定ロジック
        /// </summary>
        SetteiSogoGakusyuJikanTypeLogic setteiSogoGakusyuJikanTypeLogic = new SetteiSogoGakusyuJikanTypeLogic();
        /// <summary>
        /// 特別活動の記録種別設定ロジック
        /// </summary>
        SetteiTokubetuKatudoTypeLogic setteiTokubetuKatudoTypeLogic = new SetteiTokubetuKatudoTypeLogic();

        /// <summary>
        /// 所見のスキーマ情報を表示設定とカスタム項目情報から取得する
        /// </summary>
        /// <returns>所見スキーマのデータ</returns>
        public List<ShokenbunItiranData> GetShokenbunSettingXML(CurrentSettingValues setting)
        {
            // Pages are appended in a fixed order, and CreateReportDataOfShokenbunItiran lays out
            // its columns in the order of the list it is given.
            var itiranData = new List<ShokenbunItiranData>();
            try
            {
                var shkItiran = new ShokenbunItiranData();

                // Both variables are reused by each page below that reads a settings file, and
                // each of those pages reassigns both before use.
                XElement xelm = null;
                String settingFile = null;
                #region 総合所見
                shkItiran = new ShokenbunItiranData();
                // Page code 508 must equal the PAGE_CD that GetShokenbunDataOfJido writes for
                // overall remarks, or no text is matched to this page.
                shkItiran.SHOKENBUN_CD = "508";
                shkItiran.SHOKENBUN_NAME = "総合所見";
                // Pages 508 and 503 read no settings file and get one fixed item with type code 1.
                // This matches the ITEM_CD of 1 given to every 508 and 503 row in
                // GetShokenbunDataOfJido.
                var items = new UserCustomKomokuData[] {
                    new UserCustomKomokuData{
                          CUSTOM_TYPE_CD = 1
                        , CUSTOM_TYPE_NAME = "総合所見"
                        , ORDERNO = 1
                        , IS_USE = 1
                    }
                };
                shkItiran.SHOKENBUN_ITEM_DATA = items.ToList();

                // This runs after the item list is final so that every item gets its
                // CUSTOM_TYPE_FULL_CD. For page 508 the key is the plain "NAIYO".
                shkItiran.SHOKENBUN_ITEM_DATA = ToCheckEnableItem(shkItiran.SHOKENBUN_CD, shkItiran.SHOKENBUN_ITEM_DATA, setting);
                // IS_USE is set true for every page here. Only ToCheckEnableByNaviButton later
                // turns pages 506 and 510 off.
                shkItiran.IS_USE = true;
                itiranData.Add(shkItiran);
                #endregion
                #region 道徳
                // Page 503 is built the same way as 508, with one fixed item of type code 1.
                shkItiran = new ShokenbunItiranData();
                shkItiran.SHOKENBUN_CD = "503";
                shkItiran.SHOKENBUN_NAME = "道徳";
                var items2 = new UserCustomKomokuData[] {
                    new UserCustomKomokuData{
                          CUSTOM_TYPE_CD = 1
                        , CUSTOM_TYPE_NAME = "道徳"
                        , ORDERNO = 1
                        , IS_USE = 1
                    }
                };
                shkItiran.SHOKENBUN_ITEM_DATA = items2.ToList();

                shkItiran.SHOKENBUN_ITEM_DATA = ToCheckEnableItem(shkItiran.SHOKENBUN_CD, shkItiran.SHOKENBUN_ITEM_DATA, setting);
                shkItiran.IS_USE = true;
                itiranData.Add(shkItiran);
                #endregion
                #region 外国語活動の記録
                // Unlike the two pages above, page 504 takes its items from a settings file rather
                // than a fixed array.
                shkItiran = new ShokenbunItiranData();
                shkItiran.SHOKENBUN_CD = "504";
                shkItiran.SHOKENBUN_NAME = "外国活動の記録";
                // setteingXmlFiles is used by position: 0 for page 504, 1 for 505, 2 for 506 and 3
                // for 510. Reordering that array changes which settings each page reads.
                settingFile = GetXMLPathOfHyokaItemSetting(this.setteingXmlFiles[0]);
                // The loaded element goes to GetCustomTypeDataXML together with the page's own
                // default type list. The last argument is false for every page here.
                xelm = GetSettingXML(settingFile);
                // 要素を取得
                shkItiran.SHOKENBUN_ITEM_DATA = setteiCustomTypeLogic.GetCustomTypeDataXML(xelm, setteiGaikokugoKatudoTypeLogic.GetDefaultCustomTypeDataTypeList(), setting, false);
                // For page 504 the keys come out as "NAIYO_KANTEN_" plus the type code, so type 2
                // gives "NAIYO_KANTEN_2".
                shkItiran.SHOKENBUN_ITEM_DATA = ToCheckEnableItem(shkItiran.SHOKENBUN_CD, shkItiran.SHOKENBUN_ITEM_DATA, setting);
                shkItiran.IS_USE = true;
                itiranData.Add(shkItiran);
                #endregion
                #region 総合的な学習の時間の記録
                shkItiran = new ShokenbunItiranData();
                shkItiran.SHOKENBUN_CD = "505";
                shkItiran.SHOKENBUN_NAME = "総合的な学習の時間の記録";
                settingFile = GetXMLPathOfHyokaItemSetting(this.setteingXmlFiles[1]);
                xelm = GetSettingXML(settingFile);
                // 要素を取得
                shkItiran.SHOKENBUN_ITEM_DATA = setteiCustomTypeLogic.GetCustomTypeDataXML(xelm, setteiSogoGakusyuJikanTypeLogic.GetDefaultCustomTypeDataTypeList(), setting, false);
                // For page 505, ToCheckEnableItem turns type codes 1 to 3 into names, so code 1
                // gives "NAIYO_KATUDO". Other codes stay numeric.
                shkItiran.SHOKENBUN_ITEM_DATA = ToCheckEnableItem(shkItiran.SHOKENBUN_CD, shkItiran.SHOKENBUN_ITEM_DATA, setting);

                shkItiran.IS_USE = true;
                itiranData.Add(shkItiran);
                #endregion

                #region 特別活動の記録
                // Page 506 reads its items from the file as well, and then gets an extra item of
                // type 99 when the file does not supply one.
                shkItiran = new ShokenbunItiranData();
                shkItiran.SHOKENBUN_CD = "506";
                shkItiran.SHOKENBUN_NAME = "特別活動の記録";
                settingFile = GetXMLPathOfHyokaItemSetting(this.setteingXmlFiles[2]);
                xelm = GetSettingXML(settingFile);
                // 要素を取得
                shkItiran.SHOKENBUN_ITEM_DATA = setteiCustomTypeLogic.GetCustomTypeDataXML(xelm, setteiTokubetuKatudoTypeLogic.GetDefaultCustomTypeDataTypeList(), setting, false);
                // 特別活動は「ようす」がDBでは99の種別として登録あるのでここで登録しておく
                UserCustomKomokuData yosu = shkItiran.SHOKENBUN_ITEM_DATA.FirstOrDefault(q => q.CUSTOM_TYPE_CD == 99);
                // Type 99 is added only when the list from the file has no item with that code, so
                // no second 99 item is created. The new item goes at the end of the list with
                // ORDERNO 99 and is enabled.
                if (yosu == null)
                {
                    yosu = new UserCustomKomokuData();
                    // The grade code comes from the current setting, since this item is built here
                    // and not read from the file.
                    yosu.GAKUNEN_CD = setting.GakunenCd;
                    yosu.CUSTOM_TYPE_CD = 99;
                    yosu.CUSTOM_TYPE_NAME = "特別活動のようす";
                    yosu.IS_USE = 1;
                    yosu.ORDERNO = 99;
                    shkItiran.SHOKENBUN_ITEM_DATA.Add(yosu);
                }
                // Running this after the 99 item is appended gives that item the key "NAIYO_99".
                // It also lets the report settings switch it off like any other item.
                shkItiran.SHOKENBUN_ITEM_DATA = ToCheckEnableItem(shkItiran.SHOKENBUN_CD, shkItiran.SHOKENBUN_ITEM_DATA, setting);

                shkItiran.IS_USE = true;
                itiranData.Add(shkItiran);
                #endregion

                #region その他の項目
                shkItiran = new ShokenbunItiranData();
                shkItiran.SHOKENBUN_CD = "510";
                shkItiran.SHOKENBUN_NAME = "その他の項目";
                // Index 3 is the general custom-type file. Its defaults come from
                // setteiCustomTypeLogic itself rather than from a page-specific logic.
                settingFile = GetXMLPathOfHyokaItemSetting(this.setteingXmlFiles[3]);
                xelm = GetSettingXML(settingFile);
                // 要素を取得
                shkItiran.SHOKENBUN_ITEM_DATA = setteiCustomTypeLogic.GetCustomTypeDataXML(xelm, setteiCustomTypeLogic.GetDefaultCustomTypeDataTypeList(), setting, false);
                // For page 510 the keys take the form "NAIYO_CUSTOM_" plus the type code, so type
                // 1 gives "NAIYO_CUSTOM_1".
                shkItiran.SHOKENBUN_ITEM_DATA = ToCheckEnableItem(shkItiran.SHOKENBUN_CD, shkItiran.SHOKENBUN_ITEM_DATA, setting);

                shkItiran.IS_USE = true;
                itiranData.Add(shkItiran);
                #endregion
            }
            catch (Exception e)
            {
                // A failure is only logged, and the pages added before it are returned. Callers
                // can therefore receive fewer than six pages and should look pages up by
                // SHOKENBUN_CD rather than by position.
                LoggerWrap.Warning(e.Message, e.StackTrace);
            }
            // If the very first page fails, the result is an empty list.
            return itiranData;
        }

        /// <summary>
        /// 特定のボタン用押下時に利用可の項目のみ対象と利用する
        /// </summary>
        /// <param name="shokenSchemeData">有効化対象の項目</param>
        /// <param name="setting">現在の設定値</param>
        public void ToCheckEnableByNaviButton(ref List<ShokenbunItiranData> shokenSchemeData, CurrentSettingValues setting)
        {
            // The page objects are changed in place, so the caller's list sees the result. Pages
            // 503, 504, 505 and 508 keep their current IS_USE.
            try
            {
                // 特別活動は表示設定による
                var sht = shokenSchemeData.FirstOrDefault(q => q.SHOKENBUN_CD == "506");
                if (sht != null)
                {
                    // IS_USE is both set and cleared here, so the page follows the current
                    // DispTokubetu value each time this runs.
                    sht.IS_USE = setting.DispTokubetu == BOOL_YES_NO.YES;
                }
                // その他欄
                sht = shokenSchemeData.FirstOrDefault(q => q.SHOKENBUN_CD == "510");
                // A missing page is skipped without error, as happens when GetShokenbunSettingXML
                // stopped early.
                if (sht != null)
                {
                    sht.IS_USE = setting.DispSonotaKomoku == BOOL_YES_NO.YES;
                }
            }
            catch (Exception e)
            {
                // Errors are logged and swallowed, and any change made before the failure stays.
                LoggerWrap.Warning(e.Message, e.StackTrace);
            }
        }


        /// <summary>
        /// 総合所見のデータを取得（設定値のクラスのみの対象で取得する）
        /// </summary>
        /// <returns>総合所見のデータ</returns>
        public List<ShokenNaiyoDataOfJido> GetShokenbunDataOfJido(TuutiCacheDataOfClass tuutiCacheData, CurrentSettingValues setting)
        {
            // Each row from the six caches becomes one flat row carrying PAGE_CD, JIDO_CD,
            // GAKKI_CD and ITEM_CD. These are the four keys that CreateReportDataOfShokenbunItiran
            // matches on.
            var shokenData = new List<ShokenNaiyoDataOfJido>();
            try
            {
                //総合所見の取得は道徳から全て明示的に取得する（GetShokenbunSettingXML()で取得している項目に依存はなし）

                #region 道徳
                var doutokuDataList = tuutiCacheData.CacheOfDoutokuData;
                // When the selected term is the year code every row passes; otherwise only rows of
                // that term pass. The cache lists are not filtered by class here, so every row
                // they hold is considered.
                var doutokuDataListOfClass = doutokuDataList.Where(q => setting.GakkiCd == (int)GAKKI_TYPE.NENKAN || q.GAKKI_CD == setting.GakkiCd);
                foreach (var res in doutokuDataListOfClass.ToList())
                {
                    var shokenbunData = new ShokenNaiyoDataOfJido();
                    shokenbunData.GAKKI_CD = res.GAKKI_CD;
                    shokenbunData.PAGE_CD = "503";
                    shokenbunData.JIDO_CD = res.JIDO_CD;
                    // Moral education has a single item, so ITEM_CD is fixed at 1 to match the
                    // type-1 item of page 503.
                    shokenbunData.ITEM_CD = 1;
                    shokenbunData.NAIYO = res.NAIYO;
                    shokenData.Add(shokenbunData);
                }
                #endregion

                #region 外国語活動の記録
                var gaikokugoDataList = tuutiCacheData.CacheOfGaikokugoKatudoData;
                var gaikokugoDataListOfClass = gaikokugoDataList.Where(q => setting.GakkiCd == (int)GAKKI_TYPE.NENKAN || q.GAKKI_CD == setting.GakkiCd);
                foreach (var res in gaikokugoDataListOfClass.ToList())
                {
                    var shokenbunData = new ShokenNaiyoDataOfJido();
                    shokenbunData.GAKKI_CD = res.GAKKI_CD;
                    shokenbunData.PAGE_CD = "504";
                    shokenbunData.JIDO_CD = res.JIDO_CD;
                    // The activity type code becomes ITEM_CD. It must equal an item's
                    // CUSTOM_TYPE_CD in the page schema for the text to reach a column.
                    shokenbunData.ITEM_CD = res.GAIKOKUGO_KATUDO_TYPE_CD;
                    shokenbunData.NAIYO = res.NAIYO;
                    shokenData.Add(shokenbunData);
                }
                #endregion

                #region 総合的な学習の時間の記録
                var sogougakushuDataList = tuutiCacheData.CacheOfSogoGakusyuJikanData;
                var sogougakushuDataListOfClass = sogougakushuDataList.Where(q => setting.GakkiCd == (int)GAKKI_TYPE.NENKAN || q.GAKKI_CD == setting.GakkiCd);
                foreach (var res in sogougakushuDataListOfClass.ToList())
                {
                    var shokenbunData = new ShokenNaiyoDataOfJido();
                    shokenbunData.GAKKI_CD = res.GAKKI_CD;
                    shokenbunData.PAGE_CD = "505";
                    shokenbunData.JIDO_CD = res.JIDO_CD;
                    // The type code here is the number before ToCheckEnableItem's renaming,
                    // because the report matches on CUSTOM_TYPE_CD, not on the key.
                    shokenbunData.ITEM_CD = res.SOGO_GAKUSYU_JIKAN_TYPE_CD;
                    shokenbunData.NAIYO = res.NAIYO;
                    shokenData.Add(shokenbunData);
                }
                #endregion

                #region 特別活動の記録
                var tokubetuDataList = tuutiCacheData.CacheOfTokubetuKatudoData;
                var tokubebtuDataListOfClass = tokubetuDataList.Where(q => setting.GakkiCd == (int)GAKKI_TYPE.NENKAN || q.GAKKI_CD == setting.GakkiCd);
                foreach (var res in tokubebtuDataListOfClass.ToList())
                {
                    var shokenbunData = new ShokenNaiyoDataOfJido();
                    shokenbunData.GAKKI_CD = res.GAKKI_CD;
                    shokenbunData.PAGE_CD = "506";
                    shokenbunData.JIDO_CD = res.JIDO_CD;
                    // Rows stored with type 99 match the item that GetShokenbunSettingXML adds for
                    // page 506.
                    shokenbunData.ITEM_CD = res.TOKUBETU_KATUDO_TYPE_CD;
                    shokenbunData.NAIYO = res.NAIYO;
                    shokenData.Add(shokenbunData);
                }
                #endregion

                #region 総合所見
                var soshokenbunList = tuutiCacheData.CacheOfSogoSyokenData;
                var soshokenbunListOfClass = soshokenbunList.Where(q => setting.GakkiCd == (int)GAKKI_TYPE.NENKAN || q.GAKKI_CD == setting.GakkiCd);
                foreach (var res in soshokenbunListOfClass.ToList())
                {
                    var shokenbunData = new ShokenNaiyoDataOfJido();
                    shokenbunData.GAKKI_CD = res.GAKKI_CD;
                    shokenbunData.PAGE_CD = "508";
                    shokenbunData.JIDO_CD = res.JIDO_CD;
                    // Fixed at 1 to match the single type-1 item of page 508.
                    shokenbunData.ITEM_CD = 1;
                    shokenbunData.NAIYO = res.NAIYO;
                    shokenData.Add(shokenbunData);
                }
                #endregion

                #region その他の項目
                var customDataList = tuutiCacheData.CacheOfCustomTuutiKomokuData;
                var customDataListOfClass = customDataList.Where(q => setting.GakkiCd == (int)GAKKI_TYPE.NENKAN || q.GAKKI_CD == setting.GakkiCd);
                foreach (var res in customDataListOfClass.ToList())
                {
                    var shokenbunData = new ShokenNaiyoDataOfJido();
                    shokenbunData.GAKKI_CD = res.GAKKI_CD;
                    shokenbunData.PAGE_CD = "510";
                    shokenbunData.JIDO_CD = res.JIDO_CD;
                    shokenbunData.ITEM_CD = res.CUSTOM_TYPE_CD;
                    // Custom items keep their text in NAIYO_CUSTOM rather than NAIYO.
                    shokenbunData.NAIYO = res.NAIYO_CUSTOM;
                    shokenData.Add(shokenbunData);
                }
                #endregion
            }
            catch (Exception e)
            {
                // Unlike the schema methods, a failure here is logged as an error and rethrown
                // wrapped in ApplicationException, so the caller never gets a partial list.
                LoggerWrap.Error(e.Message, e.StackTrace);
                throw new ApplicationException("総合所見のデータ取得に失敗しました。", e); ;
            }
            return shokenData;
        }


        /// <summary>
        /// 総合所見のデータを取得（一覧用なので設定値も持たないチェックはなし）
        /// </summary>
        /// <returns>総合所見のデータ</returns>
        public List<ShokenNaiyoDataOfJido> GetShokenbunDataOfJido(TsuchihyoDataContext dc, CurrentSettingValues setting)
        {
            // The flattening is the same as in the cache overload, but each source is read through
            // dc with setting.ClassCd. The term filter and key mapping are identical, so both
            // overloads feed the same report table.
            var shokenData = new List<ShokenNaiyoDataOfJido>();
            try
            {
                //総合所見の取得は道徳から全て明示的に取得する（GetShokenbunSettingXML()で取得している項目に依存はなし）

                #region 道徳
                var doutokuDataList = dc.DOUTOKU_DAT.FindLlstByClassCd(setting.ClassCd);
                // Keep this filter and mapping in step with the cache overload. A change made to
                // only one of them makes the two sources give different report contents.
                var doutokuDataListOfClass = doutokuDataList.Where(q => setting.GakkiCd == (int)GAKKI_TYPE.NENKAN || q.GAKKI_CD == setting.GakkiCd);
                foreach (var res in doutokuDataListOfClass.ToList())
                {
                    var shokenbunData = new ShokenNaiyoDataOfJido();
                    shokenbunData.GAKKI_CD = res.GAKKI_CD;
                    shokenbunData.PAGE_CD = "503";
                    shokenbunData.JIDO_CD = res.JIDO_CD;
                    shokenbunData.ITEM_CD = 1;
                    shokenbunData.NAIYO = res.NAIYO;
                    shokenData.Add(shokenbunData);
                }
                #endregion

                #region 外国語活動の記録
                var gaikokugoDataList = dc.GAIKOKUGO_KATUDO_DAT.FindLlstByClassCd(setting.ClassCd);
                var gaikokugoDataListOfClass = gaikokugoDataList.Where(q => setting.GakkiCd == (int)GAKKI_TYPE.NENKAN || q.GAKKI_CD == setting.GakkiCd);
                foreach (var res in gaikokugoDataListOfClass.ToList())
                {
                    var shokenbunData = new ShokenNaiyoDataOfJido();
                    shokenbunData.GAKKI_CD = res.GAKKI_CD;
                    shokenbunData.PAGE_CD = "504";
                    shokenbunData.JIDO_CD = res.JIDO_CD;
                    // As in the cache overload, the type code goes into ITEM_CD unchanged.
                    shokenbunData.ITEM_CD = res.GAIKOKUGO_KATUDO_TYPE_CD;
                    shokenbunData.NAIYO = res.NAIYO;
                    shokenData.Add(shokenbunData);
                }
                #endregion

                #region 総合的な学習の時間の記録
                var sogougakushuDataList = dc.SOGO_GAKUSYU_JIKAN_DAT.FindLlstByClassCd(setting.ClassCd);
                var sogougakushuDataListOfClass = sogougakushuDataList.Where(q => setting.GakkiCd == (int)GAKKI_TYPE.NENKAN || q.GAKKI_CD == setting.GakkiCd);
                foreach (var res in sogougakushuDataListOfClass.ToList())
                {
                    var shokenbunData = new ShokenNaiyoDataOfJido();
                    shokenbunData.GAKKI_CD = res.GAKKI_CD;
                    shokenbunData.PAGE_CD = "505";
                    shokenbunData.JIDO_CD = res.JIDO_CD;
                    shokenbunData.ITEM_CD = res.SOGO_GAKUSYU_JIKAN_TYPE_CD;
                    shokenbunData.NAIYO = res.NAIYO;
                    shokenData.Add(shokenbunData);
                }
                #endregion

                #region 特別活動の記録
                var tokubetuDataList = dc.TOKUBETU_KATUDO_DAT.FindLlstByClassCd(setting.ClassCd);
                var tokubebtuDataListOfClass = tokubetuDataList.Where(q => setting.GakkiCd == (int)GAKKI_TYPE.NENKAN || q.GAKKI_CD == setting.GakkiCd);
                foreach (var res in tokubebtuDataListOfClass.ToList())
                {
                    var shokenbunData = new ShokenNaiyoDataOfJido();
                    shokenbunData.GAKKI_CD = res.GAKKI_CD;
                    shokenbunData.PAGE_CD = "506";
                    shokenbunData.JIDO_CD = res.JIDO_CD;
                    shokenbunData.ITEM_CD = res.TOKUBETU_KATUDO_TYPE_CD;
                    shokenbunData.NAIYO = res.NAIYO;
                    shokenData.Add(shokenbunData);
                }
                #endregion

                #region 総合所見
                var soshokenbunList = dc.SOGO_SYOKEN_DAT.FindLlstByClassCd(setting.ClassCd);
                var soshokenbunListOfClass = soshokenbunList.Where(q => setting.GakkiCd == (int)GAKKI_TYPE.NENKAN || q.GAKKI_CD == setting.GakkiCd);
                foreach (var res in soshokenbunListOfClass.ToList())
                {
                    var shokenbunData = new ShokenNaiyoDataOfJido();
                    shokenbunData.GAKKI_CD = res.GAKKI_CD;
                    shokenbunData.PAGE_CD = "508";
                    shokenbunData.JIDO_CD = res.JIDO_CD;
                    // Fixed at 1 for page 508, the same as in the cache overload.
                    shokenbunData.ITEM_CD = 1;
                    shokenbunData.NAIYO = res.NAIYO;
                    shokenData.Add(shokenbunData);
                }
                #endregion

                #region その他の項目
                var customDataList = dc.CUSTOM_TUUTI_KOMOKU_DAT.FindLlstByClassCd(setting.ClassCd);
                var customDataListOfClass = customDataList.Where(q => setting.GakkiCd == (int)GAKKI_TYPE.NENKAN || q.GAKKI_CD == setting.GakkiCd);
                foreach (var res in customDataListOfClass.ToList())
                {
                    var shokenbunData = new ShokenNaiyoDataOfJido();
                    shokenbunData.GAKKI_CD = res.GAKKI_CD;
                    shokenbunData.PAGE_CD = "510";
                    shokenbunData.JIDO_CD = res.JIDO_CD;
                    shokenbunData.ITEM_CD = res.CUSTOM_TYPE_CD;
                    // Custom text again comes from NAIYO_CUSTOM.
                    shokenbunData.NAIYO = res.NAIYO_CUSTOM;
                    shokenData.Add(shokenbunData);
                }
                #endregion
            }
            catch (Exception e)
            {
                // Failures are rethrown wrapped, as in the cache overload.
                LoggerWrap.Error(e.Message, e.StackTrace);
                throw new ApplicationException("総合所見のデータ取得に失敗しました。", e); ;
            }
            return shokenData;
        }

        /// <summary>
        /// 送信の所見一覧用にレポーティングのデータソース用データテーブルを作成する
        /// </summary>
        /// <returns>レポーティングのデータソース用</returns>
        public DataTable CreateReportDataOfShokenbunItiran(List<JidoData> jidoData, List<ShokenNaiyoDataOfJido> shokenNaiyoDataOfJido, List<ShokenbunItiranData> shokenItiranItemData, CurrentSettingValues setting)
        {
            // The table gets one row per student and one text column per page, item and shown
            // term.
            var newTbl = new DataTable();
            try
            {
                // The shown terms are those of the current term system (GakkiseiCd matched against
                // GAKKI_TYPE_CD), narrowed to the selected term unless the whole year is selected.
                // The entry whose code is the year code is dropped unless DispNenkan is YES. With
                // GakkiseiCd 3 and a single selected term 2, only the entry with code 2 and name
                // "2" remains.
                var disGakkiData = gakkiList.Where(q => q.GAKKI_TYPE_CD == setting.GakkiseiCd).Where(q => setting.GakkiCd == (int)GAKKI_TYPE.NENKAN || q.GAKKI_CD== setting.GakkiCd).Where(q => setting.DispNenkan == BOOL_YES_NO.YES || !(q.GAKKI_CD == (int)GAKKI_TYPE.NENKAN)).ToList();
                // 列定義
                newTbl.Columns.Add("SYUSSEKI_BANGO", typeof(int));
                // The fixed student columns come first, followed by one label column per shown
                // term, such as "GAKKI_NAME_1".
                newTbl.Columns.Add("JIDO_CD", typeof(int));
                newTbl.Columns.Add("JIDO_NAME", typeof(string));
                foreach (var gakki in disGakkiData)
                {
                    var gakkiCdStr = gakki.GAKKI_CD.ToString();
                    newTbl.Columns.Add("GAKKI_NAME_" + gakkiCdStr, typeof(string));
                }
                // カラム項目名確定
                foreach (var page in shokenItiranItemData.ToList())
                {
                    // Columns are made for every page and every item whether or not IS_USE is set,
                    // so disabled items still appear as empty columns.
                    foreach (var item in page.SHOKENBUN_ITEM_DATA)
                    {
                        foreach (var gakki in disGakkiData)
                        {
                            int gakkiCdint = gakki.GAKKI_CD;
                            var gakkiCdStr = gakkiCdint.ToString();
                            // The name joins the page code, the item key and the term code, so
                            // page 504, key "NAIYO_KANTEN_2" and term 1 give
                            // "P504_NAIYO_KANTEN_2_1". CUSTOM_TYPE_FULL_CD must already be set,
                            // and two items with the same key on one page make Columns.Add throw a
                            // duplicate-name error.
                            var colmunName = "P" + page.SHOKENBUN_CD + "_" + item.CUSTOM_TYPE_FULL_CD + "_" + gakkiCdStr;
                            newTbl.Columns.Add(colmunName, typeof(string));
                        }
                    }
                }

                // 行定義
                foreach (var jido in jidoData.ToList())
                {
                    // Rows follow the order of jidoData. The student number, code and name are
                    // copied from each entry.
                    var newRow = newTbl.NewRow();
                    newRow["SYUSSEKI_BANGO"] = jido.SYUSSEKI_BANGO;
                    newRow["JIDO_CD"] = jido.JIDO_CD;
                    newRow["JIDO_NAME"] = jido.JIDO_NAME;
                    foreach (var gakki in disGakkiData)
                    {
                        var gakkiCdStr = gakki.GAKKI_CD.ToString();
                        // Every row repeats the term's display name so that the report can print
                        // it beside that student's remarks.
                        newRow["GAKKI_NAME_" + gakkiCdStr] = gakki.GAKKI_NAME;
                    }
                    foreach (var page in shokenItiranItemData.ToList())
                    {
                        foreach (var item in page.SHOKENBUN_ITEM_DATA)
                        {
                            foreach (var gakki in disGakkiData)
                            {
                                // Each cell is found by a linear search over all content rows for
                                // a match on page, student, term and item code, taking the first
                                // hit. The cost grows with students times items times terms times
                                // content rows.
                                ShokenNaiyoDataOfJido hit = (shokenNaiyoDataOfJido.Where(q => q.PAGE_CD == page.SHOKENBUN_CD && q.JIDO_CD == jido.JIDO_CD && q.GAKKI_CD == gakki.GAKKI_CD && q.ITEM_CD == item.CUSTOM_TYPE_CD).FirstOrDefault());
                                var gakkiCdStr = gakki.GAKKI_CD;
                                var naiyoStr = gakkiCdStr.ToString();
                                // The name is rebuilt exactly as in the header loop so that the
                                // lookup hits an existing column.
                                var colmunName = "P" + page.SHOKENBUN_CD + "_" + item.CUSTOM_TYPE_FULL_CD + "_" + naiyoStr;
                                // With no matching content the cell stays DBNull, and a hit with
                                // null text is written as an empty string.
                                if (hit != null)
                                {
                                    newRow[colmunName] = hit.NAIYO ?? String.Empty;
                                }
                            }
                        }
                    }
                    newTbl.Rows.Add(newRow);
                }
            }
            catch (Exception e)
            {
                // Any failure, including a duplicate column name, is logged and rethrown wrapped,
                // so no partial table is returned.
                LoggerWrap.Error(e.Message, e.StackTrace);
                throw new ApplicationException("総合所見のデータ取得に失敗しました。", e);
            }
            return newTbl;
        }

        /// <summary>
        /// ページごとに所見の利用する個数を求める
        /// </summary>
        /// <param name="shokenbunSchemeData">ページごとの所見項目設定</param>
        /// <param name="setting">現在の設定値</param>
        /// <returns>所見の利用する個数</returns>
        public int GetShokenbunItemCount(List<ShokenbunItiranData> shokenbunSchemeData, CurrentSettingValues setting)
        {
            // Enabled items are counted across enabled pages. For page 508 with one enabled item,
            // page 506 turned off, and page 510 with three items of which one has IS_USE 0, the
            // result is 1 + 2 = 3.
            int i = 0;
            try
            {
                for (int j = 0; shokenbunSchemeData.Count > j; j++)
                {
                    // 外の利用可不可を見る
                    if (shokenbunSchemeData[j].IS_USE)
                    {
                        // 内部利用可不可を見る
                        var ocnt = shokenbunSchemeData[j].SHOKENBUN_ITEM_DATA.Where(q => q.IS_USE == 1).Count();
                        i += ocnt;
                    }
                }
            }
            catch (Exception e)
            {
                // On a failure, such as a page whose item list is null, the count summed so far is
                // returned.
                LoggerWrap.Warning(e.Message, e.StackTrace);
            }
            return i;
        }

        /// <summary>
        /// 各所見スキーマで利用可とする項目の判定を行い、その利用可不可を項目に設定する
        /// </summary>
        /// <param name="pageCd">帳票のページコード</param>
        /// <param name="komokuData">利用できる所見項目</param>
        /// <param name="setting">現在の設定値</param>
        /// <returns>対象外のデータはクリアした対象のデータ</returns>
        List<UserCustomKomokuData> ToCheckEnableItem(string pageCd, List<UserCustomKomokuData> komokuData, CurrentSettingValues setting)
        {
            // Each item's CUSTOM_TYPE_FULL_CD is set here. When the page has custom report
            // settings, IS_USE is also set to 0 for items whose LineLength is "0".
            try
            {
                // A null result means this page has no custom report settings. Items are then
                // keyed, but none is disabled.
                XElement xelm = GetCustomReportSettingXML(pageCd, setting); ;

                // Builds the attribute-name pattern for each page. 503 and 508 use plain "NAIYO".
                // 504 becomes "NAIYO_KANTEN_{0}", and 510 becomes "NAIYO_CUSTOM_{0}". Any
                // other page, including 505 and 506, keeps "NAIYO_{0}".
                string naiyoFormat = "NAIYO_{0}";
                if (pageCd == "503")
                {
                    // With no placeholder the type code is ignored by Format, so every item on
                    // this page gets the same key "NAIYO". That key stays distinct only because
                    // page 503 carries a single item.
                    naiyoFormat = "NAIYO";
                }
                else if (pageCd == "504")
                {
                    // string.Format inserts "KANTEN_{0}" as literal text, so its placeholder
                    // survives for the second Format call per item.
                    naiyoFormat = string.Format(naiyoFormat, "KANTEN_{0}");
                }
                else if (pageCd == "505")
                {
                    naiyoFormat = "NAIYO_{0}";
                }
                else if (pageCd == "508")
                {
                    // Page 508 also has a single item, so the shared key "NAIYO" does not collide.
                    naiyoFormat = "NAIYO";
                }
                else if (pageCd == "510")
                {
                    naiyoFormat = string.Format(naiyoFormat, "CUSTOM_{0}");
                }

                if (xelm != null)
                {
                    // okNum walks komokuData in step with the snapshot, which has the same order
                    // and length, so each write goes to the item being read.
                    var okNum = 0;
                    // 内容部分にない項目を探す
                    foreach (UserCustomKomokuData res in komokuData.ToList())
                    {
                        var rescode = res.CUSTOM_TYPE_CD.ToString() ?? String.Empty;
                        // On page 505, type codes 1, 2 and 3 are replaced with names before
                        // formatting. For example, code 2 gives "NAIYO_KANTEN". Other codes
                        // stay numeric.
                        if (pageCd == "505")
                        {
                            switch (rescode)
                            {
                                case "1":
                                    rescode = "KATUDO";
                                    break;
                                case "2":
                                    rescode = "KANTEN";
                                    break;
                                case "3":
                                    rescode = "HYOKA";
                                    break;
                            }
                        }

                        // On page 506, for example, code 99 gives "NAIYO_99".
                        var attKey = string.Format(naiyoFormat, rescode);
                        komokuData[okNum].CUSTOM_TYPE_FULL_CD = attKey;
                        // Only direct children are searched, and the first match is taken. A child
                        // without a Name attribute casts to null and is skipped rather than
                        // causing an exception.
                        var customNode = xelm.Elements().Where(q => (string)q.Attribute("Name") == attKey).FirstOrDefault();
                        // A missing node or LineLength leaves IS_USE as it came in. This code
                        // never sets it back to 1, so an item that was already disabled stays
                        // disabled.
                        if (customNode != null && customNode.Attribute("LineLength") != null)
                        {
                            var naiyo = customNode.Attribute("LineLength").Value.ToString();
                            // Only the exact text "0" disables an item; other values, including
                            // "00" or blank, leave it as it was.
                            if (naiyo == "0")
                            {
                                // 利用しない
                                komokuData[okNum].IS_USE = 0;
                            }
                        }
                        okNum++;
                    }
                }
                else
                {
                    // Items are keyed the same way as above, with no LineLength check.
                    var okNum = 0;
                    // 内容部分にない項目を探す
                    foreach (UserCustomKomokuData res in komokuData.ToList())
                    {
                        var rescode = res.CUSTOM_TYPE_CD.ToString() ?? String.Empty;
                        // This mapping must match the switch above, or the keys would differ
                        // depending on whether settings exist.
                        if (pageCd == "505")
                        {
                            if (rescode == "1")
                            {
                                rescode = "KATUDO";
                            }
                            if (rescode == "2")
                            {
                                rescode = "KANTEN";
                            }
                            if (rescode == "3")
                            {
                                rescode = "HYOKA";
                            }
                        }
                        var attKey = string.Format(naiyoFormat, rescode);
                        komokuData[okNum].CUSTOM_TYPE_FULL_CD = attKey;
                        okNum++;
                    }
                }
            }
            catch (Exception e)
            {
                // Errors are logged, and the list is returned only as far as it was updated. Any
                // later items keep their earlier CUSTOM_TYPE_FULL_CD; if that is unset, they all
                // produce the same column name in CreateReportDataOfShokenbunItiran.
                LoggerWrap.Warning(e.Message, e.StackTrace);
            }
            // The same list instance is returned after being changed in place.
            return komokuData;
        }
    }
}
