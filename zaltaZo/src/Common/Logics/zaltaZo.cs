/*
 * Declares the logic-layer contracts and a few shared data definitions: interfaces whose methods
 * load master and cached rows, turn them into model lists, compute score tables and draw chart
 * images, plus constants and enums. IBaseLogic is the common contract, and each screen-specific
 * interface extends it, so an implementation of any of them must also supply every IBaseLogic
 * member. IBlClassFactory returns objects typed only as IBLLogic, chosen by a BLCLSID value, so
 * callers must cast to the specific interface before using its members. Many IBaseLogic methods
 * come in overload pairs, one taking already-loaded rows and one taking a data context.
 */
namespace zaltaZo.Common.Logics {
  using System.Collections.Generic;
  using System.Drawing;
  using zaltaZo.Common.Misc;
  using zaltaZo.Data;
  using zaltaZo.Data.Entities;
  using zaltaZo.Data.Enums;
  using zaltaZo.Data.Models;
  using System.Xml.Linq;
  using System.Data;

  /// <summary>
  /// Base contract shared by the screen logic interfaces; it adds no members of its own beyond
  /// those declared here, and it inherits IBLLogic, so every implementation is also an IBLLogic the
  /// factory can return.
  /// </summary>
  public interface IBaseLogic : IBLLogic
  {
    GridScaleData GetGridScaleData();

    /// <summary>
    /// Returns an integer Size, unlike IReportBaseLogic.GetCellWidthAndHeight, which returns a
    /// floating-point SizeF for the same row, column and font inputs.
    /// </summary>
    Size GetCellWidthAndHeightOfWinGrid(int row, int col, Font font);

    List<JYUNKYO_MST> GetJyunkyoMaster();

    List<KantenData> GetKantenMaster();

    List<SINDANBUN_KANTEN_MST> GetSindanbunKantenMaster();

    List<KANITAI_HYOKA_MST> GetKanitaiHyokaMaster();

    List<TANGEN_SYOSETUMON_MST> GetTangenSyosetumonMasterByGakunen(int gakunenCd);

    List<TANGEN_JYUNKYO_MST> GetTangenJyunkyoMaster();

    /// <summary>
    /// The new() constraint lets an implementation create each element with new T(), so T must have
    /// a public parameterless constructor; structs and such classes qualify.
    /// </summary>
    List<T> GetBinaryMasterData<T>(string fileName) where T : new();

    List<TEST_TYPE_MST> GetTestTypeMaster();

    List<TEST_TYPE_ASSIGN_MST> GetTestTypeAssignMasterByGakunen(int gakunenCd);

    List<KODO_TYPE_MST> GetKodoTypeMaster();

    bool SettingGakkiData();

    List<GakkiData> GetGakkiDataByGakkisei(GAKKISEI_TYPE gakkiseiType, bool nenkan);

    /// <summary>
    /// Takes the setting rows and a gakkisei code as arguments rather than reading stored state, so
    /// the result depends only on what the caller passes in.
    /// </summary>
    int GetNowGakki(List<GAKKI_SETTING_DAT> gakkiData, int gakkiseiCd);

    List<GakunenData> GetGakunenDataList();

    List<ClassAssignData> GetKumiDataList();

    List<KyokaData> GetKyokaData();

    List<KyokaData> GetKyokaEachOfGakunen();

    /// <summary>
    /// Filters or selects from a list the caller supplies instead of loading data, so it can be
    /// applied to the result of GetKyokaData or GetKyokaEachOfGakunen.
    /// </summary>
    List<KyokaData> GetKyokaDataByUseType(List<KyokaData> kyokaData, KYOKA_USE_TYPE type);

    XElement GetTuutiGakusyuKantenTextData();

    List<ClassAssignData> GetClassAssignDataByAll(List<CLASS_ASSIGN_DAT> cacheData);

    /// <summary>
    /// The two GetClassAssignDataByTeacher overloads differ only in source: this one works from
    /// CLASS_ASSIGN_DAT rows already in memory, the next from a ConfigDataContext.
    /// </summary>
    List<ClassAssignData> GetClassAssignDataByTeacher(List<CLASS_ASSIGN_DAT> cacheData, int teacherCd);

    List<ClassAssignData> GetClassAssignDataByTeacher(ConfigDataContext dc, int teacherCd);

    void SetScaleOfGrid(CurrentSettingValues setting);

    List<ConfigInfoData> GetAppSettingDataByType(ConfigDataContext dc, CONFIG_INFO_TYPE type, int? cd);

    /// <summary>
    /// Parses a single string into DataLockData entries; the IsDataLockOfGakki and
    /// IsDataLockInGakkiAll overloads that take a string accept the same form of input.
    /// </summary>
    List<DataLockData> GetDataLockList(string dataLock);

    /// <summary>
    /// Three IsDataLockOfGakki overloads exist: from the current settings alone, from settings plus
    /// an explicit gakki code, and from a raw lock string plus a gakki code.
    /// </summary>
    bool IsDataLockOfGakki(CurrentSettingValues setting);

    bool IsDataLockOfGakki(CurrentSettingValues setting, int gakki);

    /// <summary>
    /// A void setter with no return or query counterpart here, so any effect it has lives in the
    /// implementing object's own state.
    /// </summary>
    void SetBoolIsDataLock(bool flag);

    bool IsDataLockOfGakki(string dataLock, int gakki);

    bool IsDataLockInGakkiAll(string dataLock);

    string GetGakkiNameOfValue(int gakkiCd);

    bool IsTestSettingByGakunenAndKyoka(List<TestSettingData> testSettingData, CurrentSettingValues setting);

    /// <summary>
    /// The GetCaheData... methods each take a data context and, for the class-scoped ones, a class
    /// code, and return entity rows that the ...OfCache converters below accept as input.
    /// </summary>
    TEACHER_DAT GetCaheDataOfTeacher(ConfigDataContext dc, int teacherCd);

    List<CONFIG_INFO_DAT> GetCaheDataOfConfigInfo(ConfigDataContext dc);

    List<GAKKI_SETTING_DAT> GetCaheDataOfGakkiSetting(ConfigDataContext dc);

    List<TEST_SETTING_DAT> GetCaheDataOfTestSetting(ConfigDataContext dc);

    List<CLASS_ASSIGN_DAT> GetCaheDataOfClassAssign(ConfigDataContext dc);

    List<JIDO_DAT> GetCaheDataByClassOfJido(ConfigDataContext dc, int classCd);

    /// <summary>
    /// From here the class-scoped loaders switch from ConfigDataContext to ShukeiDataContext, and
    /// later to TsuchihyoDataContext, so callers must hold the context that matches each method.
    /// </summary>
    List<TANGEN_DAT> GetCaheDataByClassOfTangen(ShukeiDataContext dc, int classCd);

    List<TANGEN_SYOSETUMON_DAT> GetCaheDataByClassOfTangenSyosetumon(ShukeiDataContext dc, int classCd);

    List<KANITAI_HYOKA_DAT> GetCaheDataByClassOfKanitaiHyoka(ShukeiDataContext dc, int classCd);

    List<TOKUTEN_DAT> GetCaheDataByClassOfTokuten(ShukeiDataContext dc, int classCd);

    List<TOKUTEN_SYOSETUMON_DAT> GetCaheDataByClassOfTokutenSyosetumon(ShukeiDataContext dc, int classCd);

    List<TOKUTEN_KANITAI_DAT> GetCaheDataByClassOfTokutenKanitai(ShukeiDataContext dc, int classCd);

    List<HYOKA_KIJYUN_DAT> GetCaheDataByClassOfHyokakijyun(ShukeiDataContext dc, int classCd);

    List<SINTAI_DAT> GetCaheDataByClassOfSintai(ShukeiDataContext dc, int classCd);

    List<SPORTS_TEST_DAT> GetCaheDataByClassOfSportsTest(ShukeiDataContext dc, int classCd);

    List<JIDO_SHUSEKI_DAT> GetCaheDataByClassOfShusekibo(ShukeiDataContext dc, int classCode);

    List<MONTHLY_JIDO_SHUSEKI_DAT> GetCaheDataByClassOfMonthlyJidoShusekibo(ShukeiDataContext dc, int classCode);

    List<CUSTOM_TUUTI_KOMOKU_DAT> GetCaheDataByClassOfCustomTuutiKomoku(TsuchihyoDataContext dc, int classCd);

    List<DOUTOKU_DAT> GetCaheDataByClassOfDoutoku(TsuchihyoDataContext dc, int classCd);

    List<GAIKOKUGO_KATUDO_DAT> GetCaheDataByClassOfGaikokugoKatudo(TsuchihyoDataContext dc, int classCd);

    List<SOGO_GAKUSYU_JIKAN_DAT> GetCaheDataByClassOfSogoGakusyuJikan(TsuchihyoDataContext dc, int classCd);

    List<GAKUSYU_DAT> GetCaheDataByClassOfGakusyu(TsuchihyoDataContext dc, int classCd);

    List<TOKUBETU_KATUDO_DAT> GetCaheDataByClassOfTokubetuKatudo(TsuchihyoDataContext dc, int classCd);

    List<KODO_DAT> GetCaheDataByClassOfKodo(TsuchihyoDataContext dc, int classCd);

    List<SOGO_SYOKEN_DAT> GetCaheDataByClassOfSogoSyoken(TsuchihyoDataContext dc, int classCd);

    List<SYUKKETU_DAT> GetCaheDataByClassOfSyukketu(TsuchihyoDataContext dc, int classCd);

    List<HYOTEI_KIJYUN_DAT> GetCaheDataByClassOfHyoteikijyun(TsuchihyoDataContext dc, int classCd);

    List<YOUROKU_HYOKA_KIJYUN_DAT> GetCaheDataByClassOfYourokuHyokajyun(TsuchihyoDataContext dc, int classCd);

    List<HyokakijyunData> GetHyokaKijyunData(ShukeiDataContext dc, CurrentSettingValues setting);

    XElement GetSettingXML(string path);

    XElement GetValueOfCustomReportSetting(XElement xelm, string attr);

    string GetXMLPathOfHyokaItemSetting(string fileName);

    string GetXMLPathOfYourokuHyokaItemSetting(string fileName);

    string GetXMLPathOfExcelOutputItemSetting(string fileName);

    string GetXMLPathOfYourokuExcelOutputItemSetting(string fileName);

    XElement GetCustomReportSettingXML(string pageCode, CurrentSettingValues setting);

    XElement GetCustomReportSettingXML(bool isCustom, CurrentSettingValues setting);

    XElement GetYourokuReportSettingXML(string pageCode, CurrentSettingValues setting);

    string GetTuutiConfigFilePath(string fileName);

    List<JidoData> GetJidoDataByGakunen(ConfigDataContext dc, CurrentSettingValues setting);

    /// <summary>
    /// Both ref flags are extra outputs besides the bool result; C# requires the caller's variables
    /// to be definitely assigned before the call, and the implementation may overwrite them.
    /// </summary>
    bool IsEnableUpdateTangenDataByKyokaAndGakki(List<TangenData> tangenData, List<TestSettingData> testSettingData, CurrentSettingValues setting, ref bool isChangeTestSetting, ref bool isShowMsg);

    List<JidoData> GetJidoDataOfCache(List<JIDO_DAT> cacheData);

    List<ShusekiboData> GetShusekiboDataOfCahe(List<JIDO_SHUSEKI_DAT> casheData);

    List<MonthlyShusekiData> GetMonthlyShusekiDataOfCahe(List<MONTHLY_JIDO_SHUSEKI_DAT> casheData);

    List<TestSettingData> GetTestSettingDataOfCache(List<TEST_SETTING_DAT> cacheData);

    /// <summary>
    /// Unlike the other ...OfCache converters, this one also needs a gakkisei code, so the same
    /// TANGEN_DAT rows can yield different results for different codes.
    /// </summary>
    List<TangenData> GetTangenDataOfCache(List<TANGEN_DAT> cacheData, int gakkiseiCd);

    /// <summary>
    /// Converts only the rows for one tangenCd and takes the kanten list as a lookup, so callers
    /// must load kanten master data (for example via GetKantenMaster) first.
    /// </summary>
    List<TangenSetumonData> GetTangenSyosetumonDataOfCache(List<TANGEN_SYOSETUMON_DAT> cacheData, string tangenCd, List<KantenData> kantenData);

    List<HyokakijyunData> GetHyokaKijyunDataOfCache(List<HYOKA_KIJYUN_DAT> cacheData);

    List<TestSettingData> GetTestSettingData(List<TEST_SETTING_DAT> cacheData, CurrentSettingValues setting);

    List<TestSettingData> GetTestSettingData(ConfigDataContext dc, CurrentSettingValues setting);

    List<TangenData> GetTangenDataByClass(ShukeiDataContext dc, CurrentSettingValues setting);

    List<TangenData> GetTangenDataByClass(ShukeiDataContext dc, int classCd, int gakkiseiCd);

    List<JidoTokutenData> GetJidoTotatudoData(List<TOKUTEN_DAT> tokutenData, List<TangenData> tangenData, List<JidoData> jidoData, CurrentSettingValues setting);

    List<JidoTokutenData> GetJidoTotatudoData(ShukeiDataContext dc, List<TangenData> tangenData, List<JidoData> jidoData, CurrentSettingValues setting);

    List<JidoTokutenData> GetJidoRawTokutenData(List<TangenData> tangenData, List<TOKUTEN_DAT> tokutenData, List<JidoData> jidoData, CurrentSettingValues setting);

    List<JidoTokutenData> GetJidoRawTokutenData(ShukeiDataContext dc, List<TangenData> tangenData, List<JidoData> jidoData, CurrentSettingValues setting);

    /// <summary>
    /// Leading underscore kept as declared; like its neighbours it has one overload over
    /// TOKUTEN_DAT rows and one over a ShukeiDataContext.
    /// </summary>
    List<JidoTokutenData> _GetJidoTokutenOfOmomi(List<TOKUTEN_DAT> tokutenData, List<TangenData> tangenData, List<JidoData> jidoData, CurrentSettingValues setting);

    List<JidoTokutenData> _GetJidoTokutenOfOmomi(ShukeiDataContext dc, List<TangenData> tangenData, List<JidoData> jidoData, CurrentSettingValues setting);

    List<JidoTokutenData> GetJidoTotatudoDataWithNenkan(List<TOKUTEN_DAT> tokutenData, List<TangenData> tangenData, List<JidoData> jidoData, CurrentSettingValues setting);

    List<JidoTokutenData> GetJidoTotatudoDataWithNenkan(ShukeiDataContext dc, List<TangenData> tangenData, List<JidoData> jidoData, CurrentSettingValues setting);

    /// <summary>
    /// Has no data-context overload, so the caller must already hold the TOKUTEN_DAT rows.
    /// </summary>
    List<JidoTokutenData> GetJidoTotatudoDataAllKyoka(List<TOKUTEN_DAT> tokutenData, List<TangenData> tangenData, List<JidoData> jidoData, CurrentSettingValues setting);

    List<JidoTokutenData> GetJidoKanitaiData(List<TOKUTEN_KANITAI_DAT> tokutenData, List<TangenData> tangenData, List<JidoData> jidoData, CurrentSettingValues setting);

    List<JidoTokutenData> GetJidoKanitaiData(ShukeiDataContext dc, List<TangenData> tangenData, List<JidoData> jidoData, CurrentSettingValues setting);

    string GetHeikinDataTableValue(DataTable dt, string key);

    /// <summary>
    /// All of haiten, value and the result are nullable, so a missing score can pass through as
    /// null; zeroOrNull is a plain bool, so only two behaviours can be selected.
    /// </summary>
    int? GetValidValueOfOmomi(int? haiten, int? value, int omomi, bool zeroOrNull);

    string GetDisplayHyokaMark(int? hyoka);

    int? GetValueOfIndex(string value);

    /// <summary>
    /// Reads a DataTable of per-child scores together with criteria rows and returns another
    /// DataTable, so column names form the contract between the producer and this method.
    /// </summary>
    DataTable GetCountBySogoHantei(DataTable jidoTokuten, List<HyokakijyunData> kijyunData, CurrentSettingValues setting);

    TestSettingData GetCurrentTsetSettingData(List<TestSettingData> testSettingData, int gakkiCd, CurrentSettingValues setting);

    List<TangenData> GetTangenMasterDataByTestSettingData(List<TestSettingData> testSettingData, CurrentSettingValues setting);

    /// <summary>
    /// Two overloads: this one takes its gakki code from the settings, while the next one accepts
    /// an explicit curGakkiCd.
    /// </summary>
    List<TangenData> GetCahcekTangenDataOfDuplicate(List<TangenData> tangenData, CurrentSettingValues setting);

    List<TangenData> GetCahcekTangenDataOfDuplicate(List<TangenData> tangenData, int curGakkiCd, CurrentSettingValues setting);

    List<TangenData> GetUpdateTangenData(List<TangenData> orgTangenData, List<TestSettingData> testSettingData, bool isInit, CurrentSettingValues setting);

    /// <summary>
    /// Takes the original tangen list plus test settings and a data context; GetUpdateTangenData
    /// has the same list inputs without a context, so it can compute the changed list without
    /// writing it.
    /// </summary>
    bool UpdateTangenData(ShukeiDataContext dc, List<TangenData> orgTangenData, List<TestSettingData> testSettingData, CurrentSettingValues setting);

    bool SetUpdateTangenData(ShukeiDataContext dc, List<TangenData> tangenData, bool isInit, CurrentSettingValues setting);

    bool RemoveAllDataOfTangen(ShukeiDataContext dc, CurrentSettingValues setting);

    /// <summary>
    /// Takes two different data contexts, so one call spans both the Shukei and Tsuchihyo stores.
    /// </summary>
    bool SetInitlDataOfAll(ShukeiDataContext dcS, TsuchihyoDataContext dcT);

    bool SetConfigInfoDataOfIsLargeFontMode(ConfigDataContext dc, bool isLargeFont, int teacherCd);
  }

    /// <summary>
    /// Every method returns a System.Drawing.Image, which is IDisposable, so each returned image
    /// holds GDI+ resources until it is disposed.
    /// </summary>
    public interface IChartImageLogic
    {
        Image GetBarChartImage(BarChartImageData data, bool isGrid);

        Image GetChartImage(List<RaderChartImageData> dataList, bool isGrid, bool isLarge, bool isAvg);

        Image GetBarChartImageWide(BarChartImageData data, bool isGrid);

        Image GetBarAndLineChartImage(List<BarAndLineImageData> graphDataList, List<KantenData> kantenList, CurrentSettingValues setting);
    }

    /// <summary>
    /// Listing IBLLogic again after IBaseLogic is redundant in C#, because IBaseLogic already
    /// inherits it; the same holds for the interfaces below.
    /// </summary>
    public interface ICommonTuutiBunreiLogic : IBaseLogic, IBLLogic
    {
        List<BunreiUseTypeData> GetBunreiUseTypeData();

        string GetBunreiUseTypeName(CurrentSettingValues setting);

        List<TuutiBunreiData> GetTuutiBunreiData(CurrentSettingValues setting);

        List<TuutiBunreiData> GetBunreiKeyList(List<TuutiBunreiData> tuutiBunreiData);

        /// <summary>
        /// Returns a plain int even when tangenCd has no matching entry, so the implementation must
        /// fall back to some value instead of returning null.
        /// </summary>
        int GetInitOmomiValue(List<TangenData> omomiData, string tangenCd);
    }

    /// <summary>
    /// Both this interface and the next declare an AddDataColumnLeft with the same signature; a
    /// class that implements both satisfies them with one method unless it uses explicit
    /// implementation.
    /// </summary>
    public interface IFrmInsertCustomBunreiLogic : IBaseLogic, IBLLogic
    {
        List<AddGridColumnSetting> AddDataColumnLeft();

        /// <summary>
        /// Builds grid data from an XML file path combined with a gakunen and class code, while
        /// GetClassNameList reads the same file keyed only by gakunen.
        /// </summary>
        DataTable CreateCustomBunreiForGridData(string xmlFilePath, int gakunenCd, int classCd);

        Dictionary<int, string> GetClassNameList(string xmlFilePath, int gakunenCd);
    }

    public interface IFrmYourokuIkkatsuReplaceTextLogic : IBaseLogic, IBLLogic
    {
        List<AddGridColumnSetting> AddDataColumnLeft();

        DataTable CreateReplaceTextGridData(string xmlFilePath);

        /// <summary>
        /// The bool result reports whether the grid contents were written back to the same XML path
        /// that CreateReplaceTextGridData reads.
        /// </summary>
        bool WriteReplaceTextForGridData(string xmlFilePath, DataTable dtReplaceTextData);
    }

    public interface ILeftNaviLogic : IBaseLogic, IBLLogic
    {
        List<KyokaData> GetKyokaList(List<KyokaData> kyokaData, List<ClassAssignData> classAssignData, int classCd, KYOKA_USE_TYPE kyokaUseType);

        List<JidoData> GetJidoDataByClass(ConfigDataContext dc, int classCd);

        /// <summary>
        /// GetGakunenCode and GetClassCode look up in opposite directions over the same
        /// ClassAssignData list: class code to gakunen code, and gakunen code to class code.
        /// </summary>
        int GetGakunenCode(List<ClassAssignData> classSetting, int classCd);

        int GetClassCode(List<ClassAssignData> classSetting, int gakunenCd);

        List<ClassAssignData> GetRenameListOfClassAssign(List<ClassAssignData> classAssignData);
    }

    public interface IReportBaseLogic : IBaseLogic, IBLLogic
    {
        /// <summary>
        /// Maps a string value to a drawing Color, returning a Color struct that is never null.
        /// </summary>
        Color GetColorOfABC(string value);

        SizeF GetCellWidthAndHeight(int row, int col, Font font);
    }

    public interface IBlClassFactory
    {
        /// <summary>
        /// Returns the base IBLLogic type, so the caller must cast to the interface matching the
        /// requested BLCLSID.
        /// </summary>
        IBLLogic CreateObject(BLCLSID clsid);
    }
}

namespace zaltaZo.Data {
  /// <summary>
  /// Every criterion property is nullable while KYOKA_CD is not, so consumers must handle any of
  /// the four criteria being unset.
  /// </summary>
  public interface IHyoteikijyunData
  {
    int KYOKA_CD { get; set; }

    int? KIJYUN_A { get; set; }

    int? KIJYUN_B { get; set; }

    int? KIJYUN_C { get; set; }

    int? KIJYUN_D { get; set; }
  }
}

namespace zaltaZo.Data.Constants {

  /// <summary>
  /// Holds only compile-time constants; C# inlines const values into calling assemblies, so
  /// changing one here requires rebuilding every consumer.
  /// </summary>
  public static class CommonConst
  {
    /// <summary>
    /// Written in full-width characters; a font family name must match the installed font's name
    /// exactly.
    /// </summary>
    public const string CellFontName = "ＭＳ ゴシック";

    /// <summary>
    /// The month constants 1 to 12 match DateTime.Month numbering, so they can be compared directly
    /// against dates.
    /// </summary>
    public const int January = 1;

    public const int February = 2;

    public const int March = 3;

    public const int April = 4;

    public const int May = 5;

    public const int June = 6;

    public const int July = 7;

    public const int August = 8;

    public const int September = 9;

    public const int October = 10;

    public const int November = 11;

    public const int December = 12;

    /// <summary>
    /// The period codes share one numeric space: 1 to 3, then 4 and 5, then 6 and 7, then 9; no
    /// constant here uses 8.
    /// </summary>
    public const int FirstSemesterCd = 1;

    public const int SecondSemesterCd = 2;

    public const int ThirdSemesterCd = 3;

    public const int FirstHalfCd = 4;

    public const int SecondHalfCd = 5;

    public const int SummerVacationCd = 6;

    public const int WinterVacationCd = 7;

    public const int YearCd = 9;
  }

    public struct DATABASE
    {
        /// <summary>
        /// Written as a connection-string fragment with key, quoted value and a trailing semicolon,
        /// so it can be concatenated onto other connection-string parts.
        /// </summary>
        public const string PASSWORD = "Password=\"<DB_PASSWORD>\";";
    }

    /// <summary>
    /// A struct holding a single const, used only as a named container; it has no instance state.
    /// </summary>
    public struct IGNORE_PRINTER
    {
        public const string XPS_PRT_NAME = "Microsoft XPS Document Writer";
    }

    /// <summary>
    /// The string values are the names actually found in setting_gakki.xml, so editing them changes
    /// what is read from existing files.
    /// </summary>
    public static class XmlGakkiConst
    {
        public const string FileName = "setting_gakki.xml";

        public const string Tag = "setting";

        public const string GakkiCd = "gakkicd";

        public const string StartMonth = "starttuki";

        public const string EndMonth = "endtuki";
    }

    public static class XmlGakusyuKantenConst
    {
        public const string FileName = "setting_gakusyukanten.xml";

        /// <summary>
        /// Uses the same "setting" tag as XmlGakkiConst; the two are kept apart only by file name.
        /// </summary>
        public const string Tag = "setting";

        public const string GakunenCd = "gakunencd";

        public const string KyokaCd = "kyokacd";

        /// <summary>
        /// The constant names differ from the XML names (KantenCd is "id", KantenName is "value"),
        /// so search for the string value when tracing file contents.
        /// </summary>
        public const string KantenCd = "id";

        public const string GakkiCd = "gakkicd";

        public const string OrderNo = "orderno";

        public const string KantenName = "value";

        public const string KantenC4thName = "rename_value";

        public const string KantenText = "text";

        public const string DispFlag = "enable";
    }
}

namespace zaltaZo.Data.Enums {

    /// <summary>
    /// Members carry no explicit values, so COMMON is 0 through USER as 3; reordering them changes
    /// the numbers of any values already stored.
    /// </summary>
    public enum APP_CACHE_SETTING_TYPE
    {
        COMMON,
        GAKUNEN,
        CLASS,
        USER
    }

    /// <summary>
    /// Numbering starts at 1, so YOUROKU is 2, and default(AUTO_HYOTEI_TYPE) is 0, which matches no
    /// named member.
    /// </summary>
    public enum AUTO_HYOTEI_TYPE
    {
        NORMAL = 1,
        YOUROKU
    }
}
