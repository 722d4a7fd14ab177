/*
 * Works out where report setting files live and loads grade-specific layout XML. It also builds
 * student, test-setting, attendance and tangen lists from the database or from cached entity
 * lists, decides whether tangen data for the selected gakki and kyoka may be updated, and converts
 * XML gakki codes to the codes used elsewhere. Failures are handled in three ways. The path
 * getters and most cache converters log a warning and return null or a partial list. The XML
 * loaders log and rethrow. The student and tangen-check methods log an error and throw
 * ApplicationException with the original as the inner exception.
 */
#region using statement
using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml.Linq;
using zaltaZo.Common.Utils;
using zaltaZo.Data.Enums;
using zaltaZo.Data.Entities;
using zaltaZo.Data.Models;
using System.IO;
using zaltaZo.Data.Constants;
using zaltaZo.Base.Extensions;
#endregion using statement

namespace jalleNo.Common.Logics
{
  public partial class BaseLogic : zaltaZo.Common.Logics.IBaseLogic, zaltaZo.Common.Logics.IBLLogic
  {
    /// <summary>
    /// Gets the XML path of youroku hyoka item setting.
    /// </summary>
    /// <param name="fileName">Name of the file.</param>
    /// <returns>
    /// return XPath of youroku hyoka item setting (as String)
    /// </returns>
    public string GetXMLPathOfYourokuHyokaItemSetting(string fileName)
    {
      // Stays null if the lookup throws, so callers must be ready for a null path.
      string path = null;

      try
      {
        // Util.GetXMLPathDefaultOrCustom gets a default folder, a custom folder and the file name,
        // and decides between them itself.
        path = Util.GetXMLPathDefaultOrCustom("\\reports\\youroku\\dat",
          "\\reports\\custom\\youroku\\dat", fileName);
      }
      catch (Exception ex)
      {
        // The exception is logged and swallowed, not rethrown.
        LoggerWrap.Warning(ex.Message, ex.StackTrace);
      }

      return path;
    }

    /// <summary>
    /// Gets the XML path of excel output item setting.
    /// </summary>
    /// <param name="fileName">Name of the file.</param>
    /// <returns>
    /// return XPath of Excel output item setting (as String)
    /// </returns>
    public virtual string GetXMLPathOfExcelOutputItemSetting(string fileName)
    {
      string path = null;
      try
      {
        path = Util.GetXMLPathDefaultOrCustom("\\reports\\dat\\",
          "\\reports\\excel\\dat\\", fileName);
      }
      catch (Exception ex)
      {
        LoggerWrap.Warning(ex.Message, ex.StackTrace);
      }

      return path;
    }

    /// <summary>
    /// Gets the XML path of excel output item setting.
    /// </summary>
    /// <param name="fileName">Name of the file.</param>
    /// <returns>
    /// return XPath of Excel output item setting (as String)
    /// </returns>
    public virtual string GetXMLPathOfYourokuExcelOutputItemSetting(string fileName)
    {
      string path = null;
      try
      {
        // Both folder arguments are the same here, so the default and custom choice resolves to
        // one directory.
        path = Util.GetXMLPathDefaultOrCustom("\\reports\\youroku\\excel\\dat",
          "\\reports\\youroku\\excel\\dat", fileName);
      }
      catch (Exception ex)
      {
        LoggerWrap.Warning(ex.Message, ex.StackTrace);
      }

      return path;
    }

    /// <summary>
    /// Gets the custom report setting XML.
    /// </summary>
    /// <param name="pageCode">The page code.</param>
    /// <param name="setting">The setting.</param>
    /// <returns>
    /// return report settting (as XML element)
    /// </returns>
    public XElement GetCustomReportSettingXML(string pageCode,
      CurrentSettingValues setting)
    {
      try
      {
        // Passing true loads the custom_setting file for the current grade; a missing file gives
        // null rather than an exception.
        XElement customSettingXML = GetCustomReportSettingXML(true, setting);
        if (customSettingXML != null)
        {
          // Only PageSetting elements under InputLayoutSetting children of the root are searched.
          // PageCode is compared as a string, so an element without the attribute reads as null
          // and never matches a non-null pageCode.
          var firstXML = customSettingXML.Elements("InputLayoutSetting").Elements("PageSetting").Where(
            p => (string)p.Attribute("PageCode") == pageCode);

          // If several PageSetting elements share the code, the first in document order wins; none
          // gives null.
          return firstXML.FirstOrDefault();
        }

        return null;
      }
      catch (Exception ex)
      {
        LoggerWrap.Warning(ex.Message, ex.StackTrace);
        // Unlike the path getters, load and parse errors reach the caller, with the stack trace
        // kept by the bare throw.
        throw;
      }
    }

    /// <summary>
    /// Gets the custom report setting XML (レイアウト設定ファイル情報).
    /// </summary>
    /// <param name="isCustom">if set to <c>true</c> [is custom].</param>
    /// <param name="setting">The setting.</param>
    /// <returns>
    /// return report Layout  (as XML element) .
    /// </returns>
    public XElement GetCustomReportSettingXML(bool isCustom, CurrentSettingValues setting)
    {
      try
      {
        // The name template keeps its {0} placeholder; it is handed to Util with the grade code to
        // build the full path. A null setting throws here and is rethrown.
        string resourceName = isCustom ? "custom_setting{0}.xml" : "youroku_setting{0}.xml";
        var settingPath = Util.GetCustomSettingXMLPath(resourceName, setting.GakunenCd);

        // A missing file returns null, but malformed XML makes XElement.Load throw, and that is
        // logged and rethrown.
        return (File.Exists(settingPath)) 
          ? XElement.Load(settingPath) : null;
      }
      catch (Exception ex)
      {
        LoggerWrap.Warning(ex.Message, ex.StackTrace);
        throw;
      }
    }
    /// <summary>
    /// Gets the youroku report setting XML.
    /// </summary>
    /// <param name="pageCode">The page code.</param>
    /// <param name="setting">The setting.</param>
    /// <returns>
    /// return report settting (as XML element)
    /// </returns>
    public XElement GetYourokuReportSettingXML(string pageCode,
      CurrentSettingValues setting)
    {
      try
      {
        XElement firstXML;
        // Same lookup as the pageCode overload of GetCustomReportSettingXML, but false selects the
        // youroku_setting file instead of the custom one.
        XElement youRokuSettingXML = GetCustomReportSettingXML(false, setting);
        if (youRokuSettingXML != null)
        {
          firstXML = youRokuSettingXML.Elements("InputLayoutSetting").Elements("PageSetting").Where(
            p => (string)p.Attribute("PageCode") == pageCode).FirstOrDefault();

          return firstXML;
        }

        return null;
      }
      catch (Exception ex)
      {
        LoggerWrap.Warning(ex.Message, ex.StackTrace);
        throw;
      }
    }

    /// <summary>
    /// Gets the PreViewHyoka config file path.
    /// </summary>
    /// <param name="fileName">Name of the file.</param>
    /// <returns>
    /// return file path of Preview setting (as String) .
    /// </returns>
    public string GetTuutiConfigFilePath(string fileName)
    {
      string path = null;

      try
      {
        // The default folder is the reports root and the custom folder is reports\custom.
        path = Util.GetXMLPathDefaultOrCustom("\\reports\\",
          "\\reports\\custom\\", fileName);
      }
      catch (Exception ex)
      {
        LoggerWrap.Warning(ex.Message, ex.StackTrace);
      }

      return path;
    }

    /// <summary>
    /// Gets the jido data by gakunen.
    /// </summary>
    /// <param name="dc">The dc.</param>
    /// <param name="setting">The setting.</param>
    /// <returns>
    /// 児童情報 List(JidoData)
    /// </returns>
    /// <exception cref="System.ApplicationException">
    /// 児童の取得処理に失敗しました。 + ex
    /// </exception>
    public virtual List<JidoData> GetJidoDataByGakunen(ConfigDataContext dc, CurrentSettingValues setting)
    {
      // Returned as is (empty) when the grade has no class assignments.
      List<JidoData> jido = new List<JidoData>();
      try
      {
        // Grouping on an anonymous type compares all three properties, so duplicate assignment
        // rows collapse. For example, two rows for CLASS_CD 3 with the same CLASS_ID and grade
        // become one entry.
        var classAssignList 
          = dc.CLASS_ASSIGN_DAT.FindLlstByGakunenCd(setting.GakunenCd)
          .GroupBy(classAssign => new
          {
            CLASS_CD = classAssign.CLASS_CD,
            CLASS_ID = classAssign.CLASS_ID,
            GAKUNEN_CD = classAssign.GAKUNEN_CD
          })
          .Select(gp => new
          {
            CLASS_CD = gp.Key.CLASS_CD,
            CLASS_ID = gp.Key.CLASS_ID,
            GAKUNEN_CD = gp.Key.GAKUNEN_CD
          });

        // Select returns a query object, not null, so this block always runs; a grade without
        // classes just yields empty arrays.
        if (classAssignList != null)
        {
          // Enumerates the grouped query to get the class codes passed to the student lookup.
          int[] classCodeList = classAssignList.Select(x => x.CLASS_CD).ToArray();
          // Only students with TENSYUTU equal to 0 are kept. If one CLASS_CD appeared under two
          // CLASS_IDs after grouping, the join would emit each such student twice.
          var queryData =
                (from jido_dat in dc.JIDO_DAT
                                                .FindLlstByClassCdList(classCodeList)
                                                .Where(q => q.TENSYUTU == 0)
                                                .OrderBy(o => o.SYUSSEKI_BANGO)
                                                .ToList()
                 join classAssign in classAssignList.ToList()
                 on jido_dat.CLASS_CD equals classAssign.CLASS_CD
                 select new
                 {
                   CLASS_CD = jido_dat.CLASS_CD,
                   CLASS_ID = classAssign.CLASS_ID,
                   GAKUNEN_CD = classAssign.GAKUNEN_CD,
                   JIDO_CD = jido_dat.JIDO_CD,
                   JIDO_NAME = jido_dat.JIDO_NAME,
                   SYUSSEKI_BANGO = jido_dat.SYUSSEKI_BANGO
                 })
                 .ToList();

          // Final order is CLASS_ID then SYUSSEKI_BANGO, which replaces the earlier
          // SYUSSEKI_BANGO-only sort.
          foreach (var temp in queryData.OrderBy(o => o.CLASS_ID).ThenBy(o => o.SYUSSEKI_BANGO).ToList())
          {
            JidoData jidoDataItem = new JidoData();
            jidoDataItem.CLASS_CD = temp.CLASS_CD;
            jidoDataItem.CLASS_ID = temp.CLASS_ID;
            jidoDataItem.GAKUNEN_CD = temp.GAKUNEN_CD;
            jidoDataItem.JIDO_CD = temp.JIDO_CD;
            jidoDataItem.JIDO_NAME = temp.JIDO_NAME;
            jidoDataItem.SYUSSEKI_BANGO = temp.SYUSSEKI_BANGO;

            jido.Add(jidoDataItem);
          }
        }
      }
      catch (Exception ex)
      {
        LoggerWrap.Error(ex.Message, ex.StackTrace);
        // The message is fixed; the inner exception carries the real cause for callers.
        throw new ApplicationException("児童の取得処理に失敗しました。", ex);
      }

      return jido;
    }

    /// <summary>
    /// 選択情報から取得単元データ可否チェック.
    /// </summary>
    /// <param name="tangenData">選択学期の取得単元データ</param>
    /// <param name="testSettingData">学年の実施情報設定データ</param>
    /// <param name="setting">選択情報</param>
    /// <param name="isShowMsg">guidance message </param>
    /// <param name="isChangeTestSetting">The is change test setting.</param>
    /// <returns>
    /// true:更新可／false:更新不可.
    /// </returns>
    /// <exception cref="System.ApplicationException">
    /// 取得単元のチェックに失敗しました。 + ex
    /// </exception>
    public bool IsEnableUpdateTangenDataByKyokaAndGakki(
      List<TangenData> tangenData, List<TestSettingData> testSettingData, CurrentSettingValues setting
      , ref bool isChangeTestSetting, ref bool isShowMsg)
    {
      // Starts as allowed and is set to false in only two branches below.
      bool isEnableUpdate = true;

      try
      {
        // 取得単元データ.
        bool hasTestTypeCd = tangenData.Count(q => q.GAKKI_CD == setting.GakkiCd
          && q.KYOKA_CD == setting.KyokaCd && q.TEST_OTHER_CD == setting.TestOtherCd) > 0;

        // 実施情報設定データ.
        var tempData = testSettingData.FirstOrDefault(
          q => q.GAKUNEN_CD == setting.GakunenCd
            && q.KYOKA_CD == setting.KyokaCd && q.GAKKI_CD == setting.GakkiCd);

        // -1 stands for "no test setting found" for these codes.
        int jyunkyoCd = -1;
        int hakkoCd = -1;
        int testType = -1;
        bool hasTestTypeCdByKyokaAndGakki = false;
        if (tempData != null)
        {
          jyunkyoCd = tempData.JYUNKYO_CD;
          hakkoCd = tempData.HAKKO_CD;
          testType = tempData.TEST_TYPE_CD;
          hasTestTypeCdByKyokaAndGakki = true;
        }
        else
        {
          // ３学期:1 , ４学年:4
          int defGakkiCd = (setting.GakkiseiCd == (int)GAKKISEI_TYPE.GAKKI_TYPE_3) ? 1 : 4;

          var tempDataOrther = testSettingData.FirstOrDefault(
          q => q.GAKUNEN_CD == setting.GakunenCd
            && q.KYOKA_CD == setting.KyokaCd && q.GAKKI_CD == defGakkiCd);
          if (tempDataOrther != null)
          {
            jyunkyoCd = tempDataOrther.JYUNKYO_CD;
            hakkoCd = tempDataOrther.HAKKO_CD;
            testType = tempDataOrther.TEST_TYPE_CD;
            hasTestTypeCdByKyokaAndGakki = true;
          }
        }
        // Test types to compare against, derived from TestOtherCd and the setting's test type,
        // which may be -1.
        int[] readTestTypes = GetTestTypeList(setting.TestOtherCd, testType);

        // Case one is when nothing has been acquired yet for this gakki, kyoka and test-other
        // code.
        if (!hasTestTypeCd)
        {
          if (hasTestTypeCdByKyokaAndGakki)
          {
            var tangenMaster = GetTangenMaster(setting.GakunenCd, setting.KyokaCd, jyunkyoCd, setting.TestOtherCd);

            // GAKKI_ASSIGN is a comma-separated list matched by exact token. For example, "1,2"
            // contains "2", but "11" does not match "1", and tokens with spaces never match.
            var tangenByGakki = tangenMaster.Where(q => q.GAKKI_ASSIGN.Split(',').Contains(setting.GakkiCd.ToString()));

            bool hasReadTestType = false;
            // Where never returns null, so this check always passes.
            if (tangenByGakki != null)
            {
              // Stops at the first read test type listed in any master unit's TEST_TYPE_ASSIGN.
              foreach (int typeCd in readTestTypes.ToList())
              {
                if (tangenByGakki.Where(
                  q => q.TEST_TYPE_ASSIGN.Split(',').Contains(typeCd.ToString())).Count() > 0)
                {
                  hasReadTestType = true;
                  break;
                }
              }
            }

            if (hasReadTestType)
            {
              // The master has units for this term and test type, but none has been acquired, so
              // the update is blocked.
              isEnableUpdate = false;
            }
            else
            {
              // When grade 4 is paired with Constants.KyokaCdSociety, only the message flag is set
              // and the update stays allowed. Both ref flags are only ever set to true here, so
              // their incoming values carry through otherwise.
              if (setting.GakunenCd == 4 && setting.KyokaCd == Constants.KyokaCdSociety)
              {
                isShowMsg = true;
              }
            }
          }
        }
        else
        {
          // Case two is when data exists; it is checked against the setting's jyunkyo, hakko and
          // read test types.
          if (hasTestTypeCdByKyokaAndGakki)
          {
            // True when no acquired row matches all of the current test-setting codes.
            bool isExistsTangen = tangenData.Where(
              q => q.GAKUNEN_CD == setting.GakunenCd
                && q.GAKKI_CD == setting.GakkiCd
                && q.KYOKA_CD == setting.KyokaCd
                && q.JYUNKYO_CD == jyunkyoCd
                && q.HAKKO_CD == hakkoCd
                && readTestTypes.Contains(q.TEST_TYPE_CD)
                && q.TEST_OTHER_CD == setting.TestOtherCd).Count() < 1;

            // A HAKKO_CD of 99 gets a further check based on the JISAKU flag.
            if (hakkoCd == 99)
            {
              if (isExistsTangen)
              {
                // 自作単元コードがない場合、LevelがjisakuityがOR条件.
                var sameTestTangens = tangenData.Where(q => q.GAKUNEN_CD == setting.GakunenCd
                  && q.GAKKI_CD == setting.GakkiCd
                  && q.KYOKA_CD == setting.KyokaCd
                  && q.JYUNKYO_CD == jyunkyoCd
                  && q.TEST_OTHER_CD == setting.TestOtherCd).ToList();

                // The mismatch is cleared only when no row has JISAKU 0 and at least one has
                // JISAKU 1. For example, JISAKU values {1,1} allow the update, while {0,1} keep it
                // blocked.
                bool notSpecially = sameTestTangens.Count(q => q.JISAKU == 0) < 1;
                bool specially = sameTestTangens.Count(q => q.JISAKU == 1) > 0;
                if (notSpecially)
                {
                  if (specially)
                  {
                    isExistsTangen = false;
                  }
                }
              }
            }

            // The acquired data does not fit the current test setting, so the update is blocked
            // and the caller is told the setting changed.
            if (isExistsTangen)
            {
              isEnableUpdate = false;
              isChangeTestSetting = true;
            }
          }
        }
      }
      catch (Exception ex)
      {
        LoggerWrap.Error(ex.Message, ex.StackTrace);
        // Any failure, including null lists or setting, surfaces as this ApplicationException.
        throw new ApplicationException("取得単元のチェックに失敗しました。", ex);
      }

      return isEnableUpdate;
    }

    #region メモリ情報取得処理

    /// <summary>
    /// Gets the jido data of cache.
    /// </summary>
    /// <param name="cacheData">児童キャチデータ</param>
    /// <returns>
    /// 児童情報
    /// </returns>
    /// <exception cref="System.ApplicationException">
    /// 児童データ情報の取得処理に失敗しました。 + ex
    /// </exception>
    public List<JidoData> GetJidoDataOfCache(List<JIDO_DAT> cacheData)
    {
      List<JidoData> jido = new List<JidoData>();

      try
      {
        // Only students with TENSYUTU equal to 0, in SYUSSEKI_BANGO order; a null cacheData ends
        // in the wrapped exception below.
        foreach (JIDO_DAT temp in cacheData.Where(q => q.TENSYUTU == 0).OrderBy(o => o.SYUSSEKI_BANGO).ToList())
        {
          JidoData jidoDataItem = new JidoData();

          // Pads single-character numbers to width two. For example, 5 becomes " 5" and
          // JIDO_NAME_BANGO " 5 Name", while 12 gives "12 Name". Numbers of three or more digits
          // are not padded.
          string kensakuValue = temp.SYUSSEKI_BANGO.ToString();
          if (kensakuValue.Length < 2)
          {
            kensakuValue = " " + kensakuValue;
          }

          jidoDataItem.JIDO_CD = temp.JIDO_CD;
          jidoDataItem.CLASS_CD = temp.CLASS_CD;
          jidoDataItem.JIDO_NAME = temp.JIDO_NAME;
          jidoDataItem.JIDO_NAME_BANGO = kensakuValue + " " + temp.JIDO_NAME;
          jidoDataItem.JIDO_NAME_KANA = temp.JIDO_NAME_KANA;
          jidoDataItem.SYUSSEKI_BANGO = temp.SYUSSEKI_BANGO;
          jidoDataItem.SEIBETU = temp.SEIBETU;
          jidoDataItem.BIRTHDAY = temp.BIRTHDAY;
          jidoDataItem.JIDO_KANRI_CD = temp.JIDO_KANRI_CD;
          jido.Add(jidoDataItem);
        }
      }
      catch (Exception ex)
      {
        LoggerWrap.Error(ex.Message, ex.StackTrace);
        // Wrapped like GetJidoDataByGakunen, so callers catch ApplicationException.
        throw new ApplicationException("児童データ情報の取得処理に失敗しました。", ex);
      }

      return jido;
    }

    /// <summary>
    /// Gets the test setting data of cache.
    /// </summary>
    /// <param name="cacheData">実施情報設定データ キャッシュ</param>
    /// <returns>
    /// 実施情報設定データ Listを返す
    /// </returns>
    public List<TestSettingData> GetTestSettingDataOfCache(List<TEST_SETTING_DAT> cacheData)
    {
      List<TestSettingData> testSetting = new List<TestSettingData>();

      try
      {
        // Straight field copy; IS_KIMATS takes its value from the entity's IS_KIMATSU.
        foreach (TEST_SETTING_DAT temp in cacheData)
        {
          TestSettingData testSettingDataItem = new TestSettingData();

          testSettingDataItem.GAKUNEN_CD = temp.GAKUNEN_CD;
          testSettingDataItem.GAKKI_CD = temp.GAKKI_CD;
          testSettingDataItem.KYOKA_CD = temp.KYOKA_CD;
          testSettingDataItem.JYUNKYO_CD = temp.JYUNKYO_CD;
          testSettingDataItem.HAKKO_CD = temp.HAKKO_CD;
          testSettingDataItem.TEST_TYPE_CD = temp.TEST_TYPE_CD;
          testSettingDataItem.IS_USE = temp.IS_USE;
          testSettingDataItem.IS_KIMATS = temp.IS_KIMATSU;
          testSettingDataItem.IS_CHALLENGESEAT = temp.IS_CHALLENGESEAT;
          testSettingDataItem.SIMPLE_TESTTYPE_CD = temp.SIMPLE_TESTTYPE_CD;

          testSetting.Add(testSettingDataItem);
        }
      }
      catch (Exception ex)
      {
        // Errors are only logged, so the caller gets the items copied so far, or an empty list for
        // a null input.
        LoggerWrap.Warning(ex.Message, ex.StackTrace);
      }

      return testSetting;
    }

    /// <summary>
    /// Gets the shusekibo data of cahe.
    /// </summary>
    /// <param name="cacheData">児童就席情報 キャチデータ</param>
    /// <returns>児童就席情報 Listを返す</returns>
    public List<ShusekiboData> GetShusekiboDataOfCahe(List<JIDO_SHUSEKI_DAT> cacheData)
    {
      List<ShusekiboData> shusekibo = new List<ShusekiboData>();

      try
      {
        foreach (JIDO_SHUSEKI_DAT temp in cacheData)
        {
          ShusekiboData shusekiboDataItem = new ShusekiboData();

          shusekiboDataItem.CLASS_CD = temp.CLASS_CD;
          shusekiboDataItem.JIDO_CD = temp.JIDO_CD;
          shusekiboDataItem.MONTH = temp.MONTH;
          shusekiboDataItem.DAY = temp.DAY;
          shusekiboDataItem.SHUSEKI_CD = temp.SHUSEKI_CD;
          shusekiboDataItem.IS_HOLIDAY = temp.IS_HOLIDAY;

          shusekibo.Add(shusekiboDataItem);
        }
      }
      catch (Exception ex)
      {
        // As with test settings, a failure returns a partial or empty list rather than throwing.
        LoggerWrap.Warning(ex.Message, ex.StackTrace);
      }

      return shusekibo;
    }

    /// <summary>
    /// Gets the monthly shusekibo data of cahe.
    /// </summary>
    /// <param name="cacheData">児童月間就席情報 キャチデータ</param>
    /// <returns>児童月間就席情報 Listを返す</returns>
    public List<MonthlyShusekiData> GetMonthlyShusekiDataOfCahe(List<MONTHLY_JIDO_SHUSEKI_DAT> cacheData)
    {
      List<MonthlyShusekiData> result = new List<MonthlyShusekiData>();

      try
      {
        foreach (MONTHLY_JIDO_SHUSEKI_DAT temp in cacheData)
        {
          MonthlyShusekiData monthlyShusekiDataItem = new MonthlyShusekiData();

          monthlyShusekiDataItem.CLASS_CD = temp.CLASS_CD;
          monthlyShusekiDataItem.JIDO_CD = temp.JIDO_CD;
          monthlyShusekiDataItem.MONTH = temp.MONTH;
          monthlyShusekiDataItem.GAKKI_CD = temp.GAKKI_CD;
          monthlyShusekiDataItem.JUGYO_NISSU = temp.JUGYO_NISSU;
          monthlyShusekiDataItem.SHUSEKI_TEISHI = temp.SHUSEKI_TEISHI;
          monthlyShusekiDataItem.KIBIKI = temp.KIBIKI;
          monthlyShusekiDataItem.YOU_SHUSEKI = temp.YOU_SHUSEKI;
          monthlyShusekiDataItem.BYOUKETSU = temp.BYOUKETSU;
          monthlyShusekiDataItem.JIKOKETSU = temp.JIKOKETSU;
          monthlyShusekiDataItem.SHUSEKI = temp.SHUSEKI;
          monthlyShusekiDataItem.TIKOKU = temp.TIKOKU;
          monthlyShusekiDataItem.SOUTAI = temp.SOUTAI;
          monthlyShusekiDataItem.BIKOU = temp.BIKOU;

          result.Add(monthlyShusekiDataItem);
        }
      }
      catch (Exception ex)
      {
        // Failures are logged and the rows converted before the error are returned.
        LoggerWrap.Warning(ex.Message, ex.StackTrace);
      }

      return result;
    }

    /// <summary>
    /// Gets the tangen data of cache.
    /// </summary>
    /// <param name="cacheData">取得単元データ キャチデータ</param>
    /// <param name="gakkiseiCd">The gakkisei cd.</param>
    /// <returns>
    /// 取得単元データ Listを返す
    /// </returns>
    public List<TangenData> GetTangenDataOfCache(List<TANGEN_DAT> cacheData, int gakkiseiCd)
    {
      List<TangenData> tangen = new List<TangenData>();
      List<TANGEN_DAT> bTangen;

      try
      {
        // The three-term system keeps gakki 1 to 3, and any other gakkisei keeps 4 and 5; rows
        // with other GAKKI_CD values are dropped.
        List<int> useGakkis = (gakkiseiCd == (int)GAKKISEI_TYPE.GAKKI_TYPE_3)
          ? new List<int>() { 1, 2, 3 } :  new List<int>() { 4, 5 };
        // LINQ OrderBy is stable, so rows with equal ORDERNO keep their cache order.
        bTangen = cacheData
          .Where(q => useGakkis.Contains(q.GAKKI_CD))
          .OrderBy(o => o.ORDERNO)
          .ToList();

        foreach (TANGEN_DAT temp in bTangen)
        {
          // Built from the entity and then assigned field by field; KANTEN_ORDER is taken from
          // KANTEN_WARIATE.
          TangenData tangenDataItem = new TangenData(temp);
          tangenDataItem.TANGEN_CD = temp.TANGEN_CD;
          tangenDataItem.TANGEN_JYUNKYO_CD = temp.TANGEN_JYUNKYO_CD;
          tangenDataItem.TANGEN_NAME = temp.TANGEN_NAME;
          tangenDataItem.CLASS_CD = temp.CLASS_CD;
          tangenDataItem.GAKUNEN_CD = temp.GAKUNEN_CD;
          tangenDataItem.GAKKI_CD = temp.GAKKI_CD;
          tangenDataItem.KYOKA_CD = temp.KYOKA_CD;
          tangenDataItem.JYUNKYO_CD = temp.JYUNKYO_CD;
          tangenDataItem.HAKKO_CD = temp.HAKKO_CD;
          tangenDataItem.TEST_TYPE_CD = temp.TEST_TYPE_CD;
          tangenDataItem.TEST_OTHER_CD = temp.TEST_OTHER_CD;
          tangenDataItem.HAITEN_GOKEI = temp.HAITEN_GOKEI;
          tangenDataItem.KANTEN_BUNKATU = temp.KANTEN_BUNKATU;
          tangenDataItem.OMOMI = temp.OMOMI;
          tangenDataItem.JISAKU = temp.JISAKU;
          tangenDataItem.IS_USE = temp.IS_USE;
          tangenDataItem.IS_SYUKEI = temp.IS_SYUKEI;
          tangenDataItem.ORDERNO = temp.ORDERNO;
          tangenDataItem.KANTEN_ORDER = temp.KANTEN_WARIATE;
          tangenDataItem.DOWNLOAD_CD = temp.DOWNLOAD_CD;
          tangen.Add(tangenDataItem);
        }
      }
      catch (Exception ex)
      {
        // A failure is logged and the partial list is returned.
        LoggerWrap.Warning(ex.Message, ex.StackTrace);
      }

      return tangen;
    }

    #endregion メモリ情報取得処理

    #region 学期コード変換

    /// <summary>
    /// Same as the literal 3 added to two-term XML gakki codes in ConvertToCommonGakkiCd.
    /// </summary>
    protected const int DifferenceOfXmlGakkiCd = 3;
    /// <summary>
    /// Returned by ConvertToCommonGakkiCd when the XML gakki code is out of range for the term
    /// system.
    /// </summary>
    protected const int InvalidCd = -1;

    protected int ConvertToCommonGakkiCd(XElement xmlKantenData, CurrentSettingValues setting)
    {
        XAttribute gakki_cd_attr = xmlKantenData.Attribute("gakkicd");
        // With no gakkicd attribute the result is 9, the same value the year-long code maps to.
        int gakkiCd = 9;

        if (gakki_cd_attr != null)
        {
            // The ParseInt extension is given Constants.XmlGakkiCdNenkan as its second argument.
            gakkiCd = gakki_cd_attr.Value.ParseInt(Constants.XmlGakkiCdNenkan);

            // The accepted range runs from XmlGakkiCdNenkan to 2 for the two-term system, and from
            // XmlGakkiCdNenkan to 3 for the three-term system. Any other GakkiseiCd always takes
            // the invalid branch.
            if ((setting.GakkiseiCd == (int)GAKKISEI_TYPE.GAKKI_TYPE_2 && (Constants.XmlGakkiCdNenkan <= gakkiCd && gakkiCd <= 2)) ||
                (setting.GakkiseiCd == (int)GAKKISEI_TYPE.GAKKI_TYPE_3 && (Constants.XmlGakkiCdNenkan <= gakkiCd && gakkiCd <= 3)))
            {
                // The year-long code becomes 9. Two-term codes shift by 3 (1 becomes 4, 2 becomes
                // 5), matching the 4 and 5 used in GetTangenDataOfCache, and three-term codes 1 to
                // 3 stay unchanged.
                if (gakkiCd == Constants.XmlGakkiCdNenkan)
                {
                    gakkiCd = 9;
                }
                else if (setting.GakkiseiCd == (int)GAKKISEI_TYPE.GAKKI_TYPE_2)
                {
                    gakkiCd += 3;
                }
            }
            else
            {
                // Reads kyokacd with TuutiKyokaCd as the ParseInt argument, and reads the value
                // attribute, only to build the warning text.
                int kyokaCd = xmlKantenData.Attribute("kyokacd").Value.ParseInt(setting.TuutiKyokaCd);
                string kantenName = xmlKantenData.Attribute("value").Value;
                // The warning shows the grade, the kyoka name from hanamaruCache.AppRecodeData,
                // the kanten value and the raw gakki code.
                LoggerWrap.Warning(string.Format("学期コードに不正な値が入力されています。[学年:{0}] [教科:{1}] [観点:{2}] [学期:{3}]", setting.GakunenCd, hanamaruCache.AppRecodeData.GetKyokaName(kyokaCd), kantenName, gakkiCd));
                // Callers must check for InvalidCd before using the result as a gakki code.
                gakkiCd = InvalidCd;
            }
        }
        // Returns 9 when there is no attribute, the converted code when it is in range, or
        // InvalidCd.
        return gakkiCd;
    }

    #endregion 学期コード変換
  }
}
