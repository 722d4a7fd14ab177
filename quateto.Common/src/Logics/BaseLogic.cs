/*
 * Wraps one business-logic object from BLLogicLoader's factory and forwards each call to it,
 * giving callers a single entry point for master lists, per-class entity loads, cache-to-model
 * conversions, settings XML and paths, grid sizing and data-lock checks. The constructor asks the
 * factory for the object matching a BLCLSID and keeps it in a private field. Every instance method
 * first builds a default result, then replaces it with the implementation's answer only when that
 * field is non-null. The per-class loaders return entity lists whose types match the inputs of the
 * cache methods, so data usually flows from a data context, through a GetCahe... call, into a
 * ...OfCache conversion. The two static lock checks ignore the field and request a fresh
 * BLCLSID.BaseLogic object on every call.
 */
using System.Collections.Generic;
using zaltaZo.Common.Logics;
using zaltaZo.Data.Entities;
using zaltaZo.Data.Enums;
using System.Data;
using System.Drawing;
using System.Xml.Linq;
using zaltaZo.Data.Models;

namespace quateto.Common.Logics
{
    /// <summary>
    /// Instances use whichever implementation the constructor's BLCLSID selects, while both static
    /// members always request BLCLSID.BaseLogic, so a static call and an instance call can reach
    /// different objects. Three members are virtual: GetKyokaData, SetScaleOfGrid and
    /// GetJidoDataByGakunen. Because the field is private, an override can reach the implementation
    /// only through base calls or the other public members.
    /// </summary>
    public class BaseLogic
    {
        #region [private members]

        /// <summary>
        /// Private and written only by the constructor, so it never changes after construction. It
        /// is null when the factory returns null, and from then on every instance method returns
        /// its default instead of throwing.
        /// </summary>
        private IBaseLogic baseLogicBl = null;

        #endregion

        #region [constructor]

        /// <summary>
        /// コンストラクタ
        /// </summary>
        /// <param name="logicId"></param>
        public BaseLogic(BLCLSID logicId)
        {
            // The explicit cast throws InvalidCastException if the factory returns an object that
            // does not implement IBaseLogic, so construction fails instead of producing a wrapper
            // that cannot forward. A null from the factory passes through the cast and leaves the
            // field null. Each BaseLogic makes its own CreateObject request, so state pushed
            // through one wrapper, such as the flag from SetBoolIsDataLock, reaches another
            // wrapper only if the factory hands both the same object.
            this.baseLogicBl = (IBaseLogic)BLLogicLoader.GetBLFactory().CreateObject(logicId);
        }

        #endregion

        #region [static method]

        /// <summary>
        /// 対象学期がデータ固定か
        /// </summary>
        /// <param name="dataLock"></param>
        /// <param name="gakki"></param>
        /// <returns></returns>
        public static bool IsDataLockOfGakki(string dataLock, int gakki)
        {
            // Defaults to false, so when the factory yields nothing the result reads as not locked
            // rather than locked.
            var isFlag = false;
            // Requested on every call and not cached, so this static check works before any
            // BaseLogic instance exists, at the cost of one CreateObject per check. dataLock and
            // gakki are passed unchanged; how the string encodes locks is decided entirely by the
            // implementation.
            var bl = (IBaseLogic)BLLogicLoader.GetBLFactory().CreateObject(BLCLSID.BaseLogic);
            if (bl != null) {
                isFlag = bl.IsDataLockOfGakki(dataLock, gakki);
            }

            return isFlag;
        }

        /// <summary>
        /// 全学期がデータ固定か
        /// </summary>
        /// <param name="dataLock"></param>
        /// <returns></returns>
        public static bool IsDataLockInGakkiAll(string dataLock)
        {
            // Follows the same pattern as the static IsDataLockOfGakki: a fresh BLCLSID.BaseLogic
            // object per call, and false when the factory returns null. Only the dataLock string
            // is passed, so the implementation judges every gakki from that string alone.
            bool isFlag = false;
            var bl = (IBaseLogic)BLLogicLoader.GetBLFactory().CreateObject(BLCLSID.BaseLogic);
            if (bl != null) {
                isFlag = bl.IsDataLockInGakkiAll(dataLock);
            }

            return isFlag;
        }

        #endregion

        #region [public method]

        /// <summary>
        /// 指定したCellの表示Widthを取得
        /// </summary>
        /// <param name="row"></param>
        /// <param name="col"></param>
        /// <returns></returns>
        public Size GetCellWidthAndHeightOfWinGrid(int row, int col, Font font)
        {
            // Size(0, 0) is the fallback, so without an implementation a caller sizing a cell from
            // this result gets Width 0 and Height 0 instead of an exception. row, col and font are
            // forwarded unchanged; any index base or font-based measuring rule belongs to the
            // implementation.
            Size size = new Size(0, 0);
            if (this.baseLogicBl != null) {
                size = this.baseLogicBl.GetCellWidthAndHeightOfWinGrid(row, col, font);
            }
            return size;
        }

        /// <summary>
        /// 単元重点データ取得
        /// </summary>
        /// <returns></returns>
        public List<JYUNKYO_MST> GetJyunkyoMaster()
        {
            // The new empty list is only a fallback. Once the implementation is called, its return
            // value replaces the list, so if the implementation returns null the caller receives
            // null. The same holds for every list-returning method in this class.
            List<JYUNKYO_MST> data = new List<JYUNKYO_MST>();
            if (this.baseLogicBl != null) {
                data = this.baseLogicBl.GetJyunkyoMaster();
            }
            return data;
        }

        /// <summary>
        /// 観点情報を取得
        /// </summary>
        /// <returns></returns>
        public List<KantenData> GetKantenMaster()
        {
            // Returns KantenData model objects rather than raw entities. That is the element type
            // GetTangenSyosetumonDataOfCache takes as kantenData, so this list can be passed
            // straight into that call.
            var data = new List<KantenData>();
            if (this.baseLogicBl != null) {
                data = this.baseLogicBl.GetKantenMaster();
            }
            return data;
        }

        /// <summary>
        /// 診断文観点データ取得
        /// </summary>
        /// <returns></returns>
        public List<SINDANBUN_KANTEN_MST> GetSindanbunKantenMaster()
        {
            // No arguments are passed, so the full list the implementation provides comes back,
            // and any narrowing by values the caller chooses is left to the caller.
            List<SINDANBUN_KANTEN_MST> data = new List<SINDANBUN_KANTEN_MST>();
            if (this.baseLogicBl != null) {
                data = this.baseLogicBl.GetSindanbunKantenMaster();
            }
            return data;
        }

        /// <summary>
        /// 漢字学習評価
        /// </summary>
        /// <returns></returns>
        public List<KANITAI_HYOKA_MST> GetKanitaiHyokaMaster()
        {
            // As with the other parameterless master getters, an empty result can mean either that
            // no implementation exists or that there are no rows. The wrapper offers no way to
            // tell the two cases apart.
            List<KANITAI_HYOKA_MST> data = new List<KANITAI_HYOKA_MST>();
            if (this.baseLogicBl != null) {
                data = this.baseLogicBl.GetKanitaiHyokaMaster();
            }
            return data;
        }

        /// <summary>
        /// 作成指導事項
        /// </summary>
        /// <returns></returns>
        public List<TANGEN_SYOSETUMON_MST> GetTangenSyosetumonMasterByGakunen(int gakunenCd)
        {
            // gakunenCd is forwarded without a range check, so an unknown code yields whatever the
            // implementation returns for it. When no implementation exists, any code yields an
            // empty list.
            List<TANGEN_SYOSETUMON_MST> data = new List<TANGEN_SYOSETUMON_MST>();
            if (this.baseLogicBl != null)
            {
                data = this.baseLogicBl.GetTangenSyosetumonMasterByGakunen(gakunenCd);
            }
            return data;
        }

        /// <summary>
        /// 文章表現重点データ取得
        /// </summary>
        /// <returns></returns>
        public List<TANGEN_JYUNKYO_MST> GetTangenJyunkyoMaster()
        {
            // Returns TANGEN_JYUNKYO_MST entities directly, unlike GetKantenMaster's model
            // objects, so callers work with the entity's own properties.
            List<TANGEN_JYUNKYO_MST> data = new List<TANGEN_JYUNKYO_MST>();
            if (this.baseLogicBl != null)
            {
                data = this.baseLogicBl.GetTangenJyunkyoMaster();
            }
            return data;
        }

        /// <summary>
        /// バイナリマスターからデータを取得する（List形式のみ）
        /// </summary>
        /// <typeparam name="T"></typeparam>
        /// <param name="fileName">ファイル名</param>
        /// <returns></returns>
        public List<T> GetBinaryMasterData<T>(string fileName) where T : new()
        {
            // The where clause makes the compiler reject any T without a public parameterless
            // constructor. fileName is handed over untouched, and resolving it, reading it and
            // building each T are all done by the implementation.
            var ret = new List<T>();
            if (this.baseLogicBl != null) {
                ret = this.baseLogicBl.GetBinaryMasterData<T>(fileName);
            }
            return ret;
        }

        /// <summary>
        /// 定期テスト種別情報を取得	
        /// </summary>
        /// <returns></returns>
        public List<TEST_TYPE_MST> GetTestTypeMaster()
        {
            // Returns an empty list on a missing implementation. The same empty result can also
            // mean that no test types are defined.
            var data = new List<TEST_TYPE_MST>();
            if (this.baseLogicBl != null) {
                data = this.baseLogicBl.GetTestTypeMaster();
            }
            return data;
        }

        /// <summary>
        /// 列学年を指定して、科目情報を取得する
        /// </summary>
        /// <param name="gakunenCd"></param>
        /// <returns></returns>
        public List<TEST_TYPE_ASSIGN_MST> GetTestTypeAssignMasterByGakunen(int gakunenCd)
        {
            // Narrows the assignments by gakunenCd inside the implementation; this wrapper adds no
            // filtering and no validation of the code.
            var data = new List<TEST_TYPE_ASSIGN_MST>();
            if (this.baseLogicBl != null) {
                data = this.baseLogicBl.GetTestTypeAssignMasterByGakunen(gakunenCd);
            }
            return data;
        }

        /// <summary>
        /// 児童評価情報を取得
        /// </summary>
        /// <returns></returns>
        public List<KODO_TYPE_MST> GetKodoTypeMaster()
        {
            // Like the other master getters, the fresh list survives only when baseLogicBl is
            // null; otherwise the implementation's list, or its null, is returned.
            var data = new List<KODO_TYPE_MST>();
            if (this.baseLogicBl != null) {
                data = this.baseLogicBl.GetKodoTypeMaster();
            }
            return data;
        }

        /// <summary>
        /// 学校情報を設定する
        /// </summary>
        /// <returns></returns>
        public bool SettingGakkiData()
        {
            // Returns false when no implementation exists, so a caller that treats false as a
            // failed setup step stops even though nothing was attempted. No arguments go in and
            // only a flag comes out, so any data this step sets up lives behind the
            // implementation, not in this wrapper.
            bool ret = false;
            if (this.baseLogicBl != null) {
                ret = this.baseLogicBl.SettingGakkiData();
            }
            return ret;
        }

        /// <summary>
        /// 学期情報を学期制ごとに取得
        /// </summary>
        /// <param name="gakkiseiType"></param>
        /// <returns></returns>
        public List<GakkiData> GetGakkiDataByGakkisei(GAKKISEI_TYPE gakkiseiType, bool nenkan)
        {
            // gakkiseiType and nenkan are both forwarded unchanged; this wrapper applies no
            // default for either.
            var gakkiData = new List<GakkiData>();
            if (this.baseLogicBl != null) {
                gakkiData = this.baseLogicBl.GetGakkiDataByGakkisei(gakkiseiType, nenkan);
            }
            return gakkiData;
        }
		
        /// <summary>
        /// 現在の学期を取得する
        /// </summary>
        /// <returns></returns>
        public int GetNowGakki(List<GAKKI_SETTING_DAT> gakkiData, int gakkiseiCd)
        {
            // Returns 0 when no implementation exists, so a caller must not mistake that value for
            // a real gakki. The GAKKI_SETTING_DAT list has the same type as
            // GetCaheDataOfGakkiSetting's result, so the two calls can be chained; gakkiseiCd is
            // forwarded with it.
            int nowGakki = 0;
            if (this.baseLogicBl != null) {
                nowGakki = this.baseLogicBl.GetNowGakki(gakkiData, gakkiseiCd);
            }
            return nowGakki;
        }

        /// <summary>
        /// 学年情報を取得
        /// </summary>
        /// <returns></returns>
        public List<GakunenData> GetGakunenDataList()
        {
            // No arguments are passed, so what the implementation returns here cannot depend on
            // any value the caller chooses.
            var ret = new List<GakunenData>();
            if (this.baseLogicBl != null) {
                ret = this.baseLogicBl.GetGakunenDataList();
            }
            return ret;
        }

        /// <summary>
        /// クラス情報を取得
        /// </summary>
        /// <returns></returns>
        public List<ClassAssignData> GetKumiDataList()
        {
            // Returns ClassAssignData model objects, the same type the GetClassAssignDataBy...
            // methods return, so the results can be merged or compared without conversion.
            var classData = new List<ClassAssignData>();
            if (this.baseLogicBl != null) {
                classData = this.baseLogicBl.GetKumiDataList();
            }
            return classData;
        }

        /// <summary>
        /// 対象学年マスターを取得
        /// </summary>
        /// <returns></returns>
        public virtual List<KyokaData> GetKyokaData()
        {
            // Virtual, so a subclass can replace this lookup. To reuse the implementation's list,
            // an override must call base.GetKyokaData(), because baseLogicBl is private.
            List<KyokaData> data = new List<KyokaData>();
            if (this.baseLogicBl != null) {
                data = this.baseLogicBl.GetKyokaData();
            }
            return data;
        }

        /// <summary>
        /// システムが保持する科目マスタを元に学年の科目定数から科目情報を取得する
        /// </summary>
        /// <returns></returns>
        public List<KyokaData> GetKyokaEachOfGakunen()
        {
            // Takes no gakunen argument, so any per-gakunen choice happens inside the
            // implementation.
            var kmList = new List<KyokaData>();
            if (this.baseLogicBl != null) {
                kmList = this.baseLogicBl.GetKyokaEachOfGakunen();
            }
            return kmList;
        }

        /// <summary>
        /// 利用用途ごとの科目を取得
        /// </summary>
        /// <param name="type"></param>
        /// <returns></returns>
        public List<KyokaData> GetKyokaDataByUseType(List<KyokaData> kyokaData ,KYOKA_USE_TYPE type)
        {
            // kyokaData is the list to select from, for example the result of GetKyokaData, and
            // type chooses the use. When no implementation exists, an empty list is returned
            // rather than the input, so every entry is dropped.
            var ret = new List<KyokaData>();
            if (this.baseLogicBl != null) {
                ret = this.baseLogicBl.GetKyokaDataByUseType(kyokaData, type);
            }
            return ret;
        }

        /// <summary>
        /// 通知学習観点情報XMLを取得
        /// </summary>
        /// <returns></returns>
        public XElement GetTuutiGakusyuKantenTextData()
        {
            // Returns null, not an empty element, when no implementation exists, so callers must
            // check for null before calling Elements or Attribute on the result.
            XElement xEle = null;
            if (this.baseLogicBl != null) {
                xEle = this.baseLogicBl.GetTuutiGakusyuKantenTextData();
            }
            return xEle;
        }

        /// <summary>
        /// インメモリのクラス別データから、処理対象クラス最大を取得する
        /// </summary>
        /// <returns></returns>
        public List<ClassAssignData> GetClassAssignDataByAll(List<CLASS_ASSIGN_DAT> cacheData)
        {
            // Works on the CLASS_ASSIGN_DAT list the caller passes, such as the result of
            // GetCaheDataOfClassAssign, instead of querying a data context, so repeated calls need
            // no database access from this class.
            var ret = new List<ClassAssignData>();
            if (this.baseLogicBl != null) {
                ret = this.baseLogicBl.GetClassAssignDataByAll(cacheData);
            }
            return ret;
        }

        /// <summary>
        /// インメモリのクラス別データから、処理対象教師を取得する
        /// </summary>
        /// <param name="teacherCd"></param>
        /// <returns></returns>
        public List<ClassAssignData> GetClassAssignDataByTeacher(List<CLASS_ASSIGN_DAT> cacheData, int teacherCd)
        {
            // Overload resolution picks this version when the first argument is a
            // List<CLASS_ASSIGN_DAT> and the next one when a ConfigDataContext is passed. Both
            // forward teacherCd unchanged and return an empty list when no implementation exists.
            List<ClassAssignData> ret = new List<ClassAssignData>();
            if (this.baseLogicBl != null) {
                ret = this.baseLogicBl.GetClassAssignDataByTeacher(cacheData, teacherCd);
            }
            return ret;
        }

        /// <summary>
        /// 処理対象教師を取得する
        /// </summary>
        /// <param name="dc"></param>
        /// <param name="teacherCd"></param>
        /// <returns></returns>
        public List<ClassAssignData> GetClassAssignDataByTeacher(ConfigDataContext dc, int teacherCd)
        {
            // The data context is only passed through and is never disposed here, so its lifetime
            // stays with the caller and must cover this call.
            List<ClassAssignData> ret = new List<ClassAssignData>();
            if (this.baseLogicBl != null) {
                ret = this.baseLogicBl.GetClassAssignDataByTeacher(dc, teacherCd);
            }
            return ret;
        }

        /// <summary>
        /// グリッド行列のサイズ設定（高倍率対応）
        /// </summary>
        /// <param name="setting"></param>
        public virtual void SetScaleOfGrid(CurrentSettingValues setting)
        {
            // Virtual and void. With no implementation nothing touches setting, and the caller
            // gets no signal that scaling was skipped.
            if (this.baseLogicBl != null) {
                this.baseLogicBl.SetScaleOfGrid(setting);
            }
        }

        /// <summary>
        /// アプリケーション設定情報からデータ取得
        /// </summary>
        /// <param name="dc"></param>
        /// <param name="type"></param>
        /// <param name="cd"></param>
        /// <returns></returns>
        public List<ConfigInfoData> GetAppSettingDataByType(ConfigDataContext dc, CONFIG_INFO_TYPE type, int? cd)
        {
            // cd is nullable and forwarded as given, so null and a value such as 0 stay distinct
            // for the implementation. type selects the CONFIG_INFO_TYPE category.
            var ret = new List<ConfigInfoData>();
            if (this.baseLogicBl != null) {
                ret = this.baseLogicBl.GetAppSettingDataByType(dc, type, cd);
            }
            return ret;
        }

        /// <summary>
        /// データロック情報一覧をインスタンス化
        /// </summary>
        /// <param name="dataLock"></param>
        /// <returns></returns>
        public List<DataLockData> GetDataLockList(string dataLock)
        {
            // Turns the raw dataLock string into a list of DataLockData objects; the parsing rule
            // lives in the implementation. An empty list is returned when no implementation
            // exists.
            var dataList = new List<DataLockData>();
            if (this.baseLogicBl != null) {
                dataList = this.baseLogicBl.GetDataLockList(dataLock);
            }
            return dataList;
        }

        /// <summary>
        /// 選択対象の学期がデータ固定か
        /// </summary>
        /// <param name="setting"></param>
        /// <returns></returns>
        public bool IsDataLockOfGakki(CurrentSettingValues setting)
        {
            // Instance counterpart of the static check: it takes a CurrentSettingValues instead of
            // a raw string and uses this wrapper's implementation, not a freshly requested
            // BLCLSID.BaseLogic object.
            var ret = false;
            if (this.baseLogicBl != null) {
                ret = this.baseLogicBl.IsDataLockOfGakki(setting);
            }
            return ret;
        }

        /// <summary>
        /// 指定学期がデータ固定か（メニュー参照用）
        /// </summary>
        /// <param name="setting"></param>
        /// <returns></returns>
        public bool IsDataLockOfGakki( 
            CurrentSettingValues setting, int gakki)
        {
            // The extra gakki argument is forwarded alongside setting, so the implementation is
            // asked about that gakki explicitly. With no implementation the result is false, the
            // same as both other lock checks.
            var ret = false;
            if (this.baseLogicBl != null) {
                ret = this.baseLogicBl.IsDataLockOfGakki(setting, gakki);
            }
            return ret;
        }

        /// <summary>
        /// 選択対象の学期がデータ固定か（データ固定フラグのセット）
        /// </summary>
        /// <param name="flag"></param>
        public void SetBoolIsDataLock(bool flag)
        {
            // Pushes a flag into the implementation and returns nothing; with no implementation
            // the flag is simply dropped. The flag reaches only this wrapper's implementation
            // object.
            if (this.baseLogicBl != null) {
                this.baseLogicBl.SetBoolIsDataLock(flag);
            }
        }

        /// <summary>
        /// gakkiCdから学期名称を取得
        /// </summary>
        /// <param name="gakkiCd"></param>
        /// <returns></returns>
        public string GetGakkiNameOfValue(int gakkiCd)
        {
            // Returns string.Empty rather than null when no implementation exists, so the result
            // can be shown or concatenated without a null check.
            string ret = string.Empty;
            if (this.baseLogicBl != null) {
                ret = this.baseLogicBl.GetGakkiNameOfValue(gakkiCd);
            }
            return ret;
        }

        /// <summary>
        /// 定期テストの設定が無効の場合は破棄？
        /// </summary>
        /// <param name="testSettingData"></param>
        /// <param name="setting"></param>
        /// <returns></returns>
        public bool IsTestSettingByGakunenAndKyoka(List<TestSettingData> testSettingData, CurrentSettingValues setting)
        {
            // Defaults to true, the opposite of the lock checks' false, so without an
            // implementation callers get the same answer as a passing check.
            bool ret = true;
            if (this.baseLogicBl != null) {
                ret = this.baseLogicBl.IsTestSettingByGakunenAndKyoka(testSettingData, setting);
            }
            return ret;
        }

        /// <summary>
        /// 教師担当データ
        /// </summary>
        /// <param name="dc"></param>
        /// <param name="teacherCd"></param>
        /// <returns></returns>
        public TEACHER_DAT GetCaheDataOfTeacher(ConfigDataContext dc, int teacherCd)
        {
            // Returns a newly constructed TEACHER_DAT rather than null when no implementation
            // exists, so a null check cannot detect the missing implementation. A null returned by
            // the implementation still reaches the caller.
            var teacherData = new TEACHER_DAT();
            if (this.baseLogicBl != null) {
                teacherData = this.baseLogicBl.GetCaheDataOfTeacher(dc, teacherCd);
            }
            return teacherData;
        }

        /// <summary>
        /// 各種基本設定情報
        /// </summary>
        /// <param name="dc"></param>
        /// <returns></returns>
        public List<CONFIG_INFO_DAT> GetCaheDataOfConfigInfo(ConfigDataContext dc)
        {
            // Loads CONFIG_INFO_DAT entities through the given ConfigDataContext. The caller keeps
            // ownership of the context.
            var data = new List<CONFIG_INFO_DAT>();
            if (this.baseLogicBl != null) {
                data = this.baseLogicBl.GetCaheDataOfConfigInfo(dc);
            }
            return data;
        }

        /// <summary>
        /// 学期設定
        /// </summary>
        /// <param name="dc"></param>
        /// <returns></returns>
        public List<GAKKI_SETTING_DAT> GetCaheDataOfGakkiSetting(ConfigDataContext dc)
        {
            // Produces the GAKKI_SETTING_DAT list that GetNowGakki takes as gakkiData, so loading
            // once here and passing the list along avoids a second query.
            var gakkiData = new List<GAKKI_SETTING_DAT>();
            if (this.baseLogicBl != null) {
                gakkiData = this.baseLogicBl.GetCaheDataOfGakkiSetting(dc);
            }
            return gakkiData;
        }

        /// <summary>
        /// 定期テスト設定
        /// </summary>
        /// <param name="dc"></param>
        /// <returns></returns>
        public List<TEST_SETTING_DAT> GetCaheDataOfTestSetting(ConfigDataContext dc)
        {
            // Produces TEST_SETTING_DAT entities matching the input of GetTestSettingDataOfCache
            // and of the list overload of GetTestSettingData.
            var testData = new List<TEST_SETTING_DAT>();
            if (this.baseLogicBl != null) {
                testData = this.baseLogicBl.GetCaheDataOfTestSetting(dc);
            }
            return testData;
        }

        /// <summary>
        /// クラス編成データを取得する
        /// </summary>
        /// <param name="dc"></param>
        /// <returns></returns>
        public List<CLASS_ASSIGN_DAT> GetCaheDataOfClassAssign(ConfigDataContext dc)
        {
            // Produces the CLASS_ASSIGN_DAT list that GetClassAssignDataByAll and the list
            // overload of GetClassAssignDataByTeacher consume.
            var dat = new List<CLASS_ASSIGN_DAT>();
            if (this.baseLogicBl != null) {
                dat = this.baseLogicBl.GetCaheDataOfClassAssign(dc);
            }
            return dat;
        }

        /// <summary>
        /// クラスCd指定で児童総括データを取得する
        /// </summary>
        /// <param name="dc"></param>
        /// <param name="classCd"></param>
        /// <returns></returns>
        public List<JIDO_DAT> GetCaheDataByClassOfJido(ConfigDataContext dc, int classCd)
        {
            // Starts the per-class loaders. Each takes a data context plus classCd and returns
            // entities for that class. This JIDO_DAT list matches the input of GetJidoDataOfCache.
            // classCd is not validated here.
            var ret = new List<JIDO_DAT>();
            if (this.baseLogicBl != null) {
                ret = this.baseLogicBl.GetCaheDataByClassOfJido(dc, classCd);
            }
            return ret;
        }

        /// <summary>
        /// クラスCd指定で単元データを取得する
        /// </summary>
        /// <param name="dc"></param>
        /// <param name="classCd"></param>
        /// <returns></returns>
        public List<TANGEN_DAT> GetCaheDataByClassOfTangen(ShukeiDataContext dc, int classCd)
        {
            // Uses a ShukeiDataContext rather than the ConfigDataContext of the loaders above. The
            // TANGEN_DAT list matches the input of GetTangenDataOfCache.
            var ret = new List<TANGEN_DAT>();
            if (this.baseLogicBl != null) {
                ret = this.baseLogicBl.GetCaheDataByClassOfTangen(dc, classCd);
            }
            return ret;
        }

        /// <summary>
        /// クラスCd指定で単元作成指導事項データを取得する
        /// </summary>
        /// <param name="dc"></param>
        /// <param name="classCd"></param>
        /// <returns></returns>
        public List<TANGEN_SYOSETUMON_DAT> GetCaheDataByClassOfTangenSyosetumon(ShukeiDataContext dc, int classCd)
        {
            // The TANGEN_SYOSETUMON_DAT list matches the cacheData input of
            // GetTangenSyosetumonDataOfCache.
            var ret = new List<TANGEN_SYOSETUMON_DAT>();
            if (this.baseLogicBl != null) {
                ret = this.baseLogicBl.GetCaheDataByClassOfTangenSyosetumon(dc, classCd);
            }
            return ret;
        }
         
        /// <summary>
        /// クラスCd指定で漢字総括評価データを取得する
        /// </summary>
        /// <param name="dc"></param>
        /// <param name="classCd"></param>
        /// <returns></returns>
        public List<KANITAI_HYOKA_DAT> GetCaheDataByClassOfKanitaiHyoka(ShukeiDataContext dc, int classCd)
        {
            // Loads KANITAI_HYOKA_DAT entities for classCd through the ShukeiDataContext. An empty
            // list is returned when no implementation exists.
            var ret = new List<KANITAI_HYOKA_DAT>();
            if (this.baseLogicBl != null) {
                ret = this.baseLogicBl.GetCaheDataByClassOfKanitaiHyoka(dc, classCd);
            }
            return ret;
        }

        /// <summary>
        /// クラスCd指定で特別活動通知表文言データを取得する
        /// </summary>
        /// <param name="dc"></param>
        /// <param name="classCd"></param>
        /// <returns></returns>
        public List<TOKUTEN_DAT> GetCaheDataByClassOfTokuten(ShukeiDataContext dc, int classCd)
        {
            // The TOKUTEN_DAT list matches the tokutenData input of the list overloads of
            // GetJidoRawTokutenData and _GetJidoTokutenOfOmomi.
            var ret = new List<TOKUTEN_DAT>();
            if (this.baseLogicBl != null) {
                ret = this.baseLogicBl.GetCaheDataByClassOfTokuten(dc, classCd);
            }
            return ret;
        }

        /// <summary>
        /// クラスCd指定で特別活動作成指導事項取得通知表文言データを取得する
        /// </summary>
        /// <param name="dc"></param>
        /// <param name="classCd"></param>
        /// <returns></returns>
        public List<TOKUTEN_SYOSETUMON_DAT> GetCaheDataByClassOfTokutenSyosetumon(ShukeiDataContext dc, int classCd)
        {
            // Loads TOKUTEN_SYOSETUMON_DAT entities for classCd; the context is passed through
            // unchanged.
            var ret = new List<TOKUTEN_SYOSETUMON_DAT>();
            if (this.baseLogicBl != null) {
                ret = this.baseLogicBl.GetCaheDataByClassOfTokutenSyosetumon(dc, classCd);
            }
            return ret;
        }

        /// <summary>
        /// クラスCd指定で漢字総括コメントデータを取得する
        /// </summary>
        /// <param name="dc"></param>
        /// <param name="classCd"></param>
        /// <returns></returns>
        public List<TOKUTEN_KANITAI_DAT> GetCaheDataByClassOfTokutenKanitai(ShukeiDataContext dc, int classCd)
        {
            // The TOKUTEN_KANITAI_DAT list matches the tokutenData input of the list overload of
            // GetJidoKanitaiData.
            var ret = new List<TOKUTEN_KANITAI_DAT>();
            if (this.baseLogicBl != null) {
                ret = this.baseLogicBl.GetCaheDataByClassOfTokutenKanitai(dc, classCd);
            }
            return ret;
        }

        /// <summary>
        /// クラスCd指定で評価基準データを取得する
        /// </summary>
        /// <param name="dc"></param>
        /// <param name="classCd"></param>
        /// <returns></returns>
        public List<HYOKA_KIJYUN_DAT> GetCaheDataByClassOfHyokakijyun(ShukeiDataContext dc, int classCd)
        {
            // The HYOKA_KIJYUN_DAT list matches the input of GetHyokaKijyunDataOfCache.
            var ret = new List<HYOKA_KIJYUN_DAT>();
            if (this.baseLogicBl != null) {
                ret = this.baseLogicBl.GetCaheDataByClassOfHyokakijyun(dc, classCd);
            }
            return ret;
        }

        /// <summary>
        /// クラスCd指定で　身体データを取得する
        /// </summary>
        /// <param name="dc"></param>
        /// <param name="classCd"></param>
        /// <returns></returns>
        public List<SINTAI_DAT> GetCaheDataByClassOfSintai(ShukeiDataContext dc, int classCd)
        {
            // Loads SINTAI_DAT entities for classCd. The caller-owned ShukeiDataContext must still
            // be open during this call.
            var ret = new List<SINTAI_DAT>();
            if (this.baseLogicBl != null) {
                ret = this.baseLogicBl.GetCaheDataByClassOfSintai(dc, classCd);
            }
            return ret;
        }

        /// <summary>
        /// クラスCd指定でスポ測定データを取得する
        /// </summary>
        /// <param name="dc"></param>
        /// <param name="classCd"></param>
        /// <returns></returns>
        public List<SPORTS_TEST_DAT> GetCaheDataByClassOfSportsTest(ShukeiDataContext dc, int classCd)
        {
            // Loads SPORTS_TEST_DAT entities for classCd, following the same default-then-replace
            // pattern as the other loaders.
            var ret = new List<SPORTS_TEST_DAT>();
            if (this.baseLogicBl != null) {
                ret = this.baseLogicBl.GetCaheDataByClassOfSportsTest(dc, classCd);
            }
            return ret;
        }

        /// <summary>
        /// クラスCd指定で　修績簿取込データを取得する
        /// </summary>
        /// <param name="dc"></param>
        /// <param name="classCd"></param>
        /// <returns></returns>
        public List<JIDO_SHUSEKI_DAT> GetCaheDataByClassOfShusekibo(ShukeiDataContext dc, int classCd)
        {
            // The JIDO_SHUSEKI_DAT list matches the input of GetShusekiboDataOfCashe.
            var ret = new List<JIDO_SHUSEKI_DAT>();
            if (this.baseLogicBl != null) {
                ret = this.baseLogicBl.GetCaheDataByClassOfShusekibo(dc, classCd);
            }
            return ret;
        }

        /// <summary>
        /// クラスCd指定で　月別児童修績簿を取得する
        /// </summary>
        /// <param name="dc"></param>
        /// <param name="classCd"></param>
        /// <returns></returns>
        public List<MONTHLY_JIDO_SHUSEKI_DAT> GetCaheDataByClassOfMonthlyJidoShusekibo(ShukeiDataContext dc, int classCd)
        {
            // The MONTHLY_JIDO_SHUSEKI_DAT list matches the input of GetMonthlyShusekiDataOfCashe.
            var ret = new List<MONTHLY_JIDO_SHUSEKI_DAT>();
            if (this.baseLogicBl != null) {
                ret = this.baseLogicBl.GetCaheDataByClassOfMonthlyJidoShusekibo(dc, classCd);
            }
            return ret;
        }

        /// <summary>
        /// クラスCd指定でカスタマイズ項目データを取得する
        /// </summary>
        /// <param name="dc"></param>
        /// <param name="classCd"></param>
        /// <returns></returns>
        public List<CUSTOM_TUUTI_KOMOKU_DAT> GetCaheDataByClassOfCustomTuutiKomoku(TsuchihyoDataContext dc, int classCd)
        {
            // Starts the loaders that use a TsuchihyoDataContext, a third context type. Callers
            // need that context, not the Shukei or Config one, for the rest of this group.
            var ret = new List<CUSTOM_TUUTI_KOMOKU_DAT>();
            if (this.baseLogicBl != null) {
                ret = this.baseLogicBl.GetCaheDataByClassOfCustomTuutiKomoku(dc, classCd);
            }
            return ret;
        }

        /// <summary>
        /// クラスCd指定で 外国語活動データを取得する
        /// </summary>
        /// <param name="dc"></param>
        /// <param name="classCd"></param>
        /// <returns></returns>
        public List<GAIKOKUGO_KATUDO_DAT> GetCaheDataByClassOfGaikokugoKatudo(TsuchihyoDataContext dc, int classCd)
        {
            // Loads GAIKOKUGO_KATUDO_DAT entities for classCd through the TsuchihyoDataContext.
            var ret = new List<GAIKOKUGO_KATUDO_DAT>();
            if (this.baseLogicBl != null) {
                ret = this.baseLogicBl.GetCaheDataByClassOfGaikokugoKatudo(dc, classCd);
            }
            return ret;

        }

        /// <summary>
        /// クラスCd指定で総合的な学習の時間データを取得する
        /// </summary>
        /// <param name="dc"></param>
        /// <param name="classCd"></param>
        /// <returns></returns>
        public List<SOGO_GAKUSYU_JIKAN_DAT> GetCaheDataByClassOfSogoGakusyuJikan(TsuchihyoDataContext dc, int classCd)
        {
            // Loads SOGO_GAKUSYU_JIKAN_DAT entities for classCd; an empty list is returned when no
            // implementation exists.
            var ret = new List<SOGO_GAKUSYU_JIKAN_DAT>();
            if (this.baseLogicBl != null) {
                ret = this.baseLogicBl.GetCaheDataByClassOfSogoGakusyuJikan(dc, classCd);
            }
            return ret;
        }

        /// <summary>
        /// クラスCd指定で学習通知表データを取得する
        /// </summary>
        /// <param name="dc"></param>
        /// <param name="classCd"></param>
        /// <returns></returns>
        public List<GAKUSYU_DAT> GetCaheDataByClassOfGakusyu(TsuchihyoDataContext dc, int classCd)
        {
            // Loads GAKUSYU_DAT entities for classCd; classCd and the context are forwarded
            // unchanged.
            var ret = new List<GAKUSYU_DAT>();
            if (this.baseLogicBl != null) {
                ret = this.baseLogicBl.GetCaheDataByClassOfGakusyu(dc, classCd);
            }
            return ret;
        }

        /// <summary>
        /// クラスCd指定で「特別活動の記録」データを取得する
        /// </summary>
        /// <param name="dc"></param>
        /// <param name="classCd"></param>
        /// <returns></returns>
        public List<TOKUBETU_KATUDO_DAT> GetCaheDataByClassOfTokubetuKatudo(TsuchihyoDataContext dc, int classCd)
        {
            // Loads TOKUBETU_KATUDO_DAT entities for classCd through the TsuchihyoDataContext.
            var ret = new List<TOKUBETU_KATUDO_DAT>();
            if (this.baseLogicBl != null) {
                ret = this.baseLogicBl.GetCaheDataByClassOfTokubetuKatudo(dc, classCd);
            }
            return ret;
        }

        /// <summary>
        /// クラスCd指定で行動データを取得する
        /// </summary>
        /// <param name="dc"></param>
        /// <param name="classCd"></param>
        /// <returns></returns>
        public List<KODO_DAT> GetCaheDataByClassOfKodo(TsuchihyoDataContext dc, int classCd)
        {
            // Loads KODO_DAT entities for classCd. A null result from the implementation is passed
            // on as null.
            var ret = new List<KODO_DAT>();
            if (this.baseLogicBl != null) {
                ret = this.baseLogicBl.GetCaheDataByClassOfKodo(dc, classCd);
            }
            return ret;
        }

        /// <summary>
        /// クラスCd指定で総合所見データを取得する
        /// </summary>
        /// <param name="dc"></param>
        /// <param name="classCd"></param>
        /// <returns></returns>
        public List<SOGO_SYOKEN_DAT> GetCaheDataByClassOfSogoSyoken(TsuchihyoDataContext dc, int classCd)
        {
            // Loads SOGO_SYOKEN_DAT entities for classCd through the caller's context.
            var ret = new List<SOGO_SYOKEN_DAT>();
            if (this.baseLogicBl != null) {
                ret = this.baseLogicBl.GetCaheDataByClassOfSogoSyoken(dc, classCd);
            }
            return ret;
        }

        /// <summary>
        /// クラスCd指定で出欠データを取得する
        /// </summary>
        /// <param name="dc"></param>
        /// <param name="classCd"></param>
        /// <returns></returns>
        public List<SYUKKETU_DAT> GetCaheDataByClassOfSyukketu(TsuchihyoDataContext dc, int classCd)
        {
            // Loads SYUKKETU_DAT entities for classCd, following the same pattern as the other
            // Tsuchihyo loaders.
            var ret = new List<SYUKKETU_DAT>();
            if (this.baseLogicBl != null) {
                ret = this.baseLogicBl.GetCaheDataByClassOfSyukketu(dc, classCd);
            }
            return ret;
        }

        /// <summary>
        /// クラスCd指定で通知表用評価基準を取得
        /// </summary>
        /// <param name="dc"></param>
        /// <param name="classCd"></param>
        /// <returns></returns>
        public List<HYOTEI_KIJYUN_DAT> GetCaheDataByClassOfHyoteikijyun(TsuchihyoDataContext dc, int classCd)
        {
            // Returns HYOTEI_KIJYUN_DAT entities from the TsuchihyoDataContext, a different entity
            // type from the HYOKA_KIJYUN_DAT that GetCaheDataByClassOfHyokakijyun loads from the
            // Shukei context.
            var ret = new List<HYOTEI_KIJYUN_DAT>();
            if (this.baseLogicBl != null) {
                ret = this.baseLogicBl.GetCaheDataByClassOfHyoteikijyun(dc, classCd);
            }
            return ret;
        }

        /// <summary>
        /// クラスCd指定で「用語」＆12学年以上「留学因数」の観点別評価基準を取得
        /// </summary>
        /// <param name="dc"></param>
        /// <param name="classCd"></param>
        /// <returns></returns>
        public List<YOUROKU_HYOKA_KIJYUN_DAT> GetCaheDataByClassOfYourokuHyokakijyun(TsuchihyoDataContext dc, int classCd)
        {
            // Forwards to the implementation member GetCaheDataByClassOfYourokuHyokajyun, whose
            // name differs from this wrapper's. A search for callers or implementers has to use
            // both spellings.
            var ret = new List<YOUROKU_HYOKA_KIJYUN_DAT>();
            if (this.baseLogicBl != null) {
                ret = this.baseLogicBl.GetCaheDataByClassOfYourokuHyokajyun(dc, classCd);
            }
            return ret;
        }

        /// <summary>
        /// 作成者による編集データ取得
        /// </summary>
        /// <param name="dc"></param>
        /// <param name="setting"></param>
        /// <returns></returns>
        public List<HyokakijyunData> GetHyokaKijyunData(ShukeiDataContext dc, CurrentSettingValues setting)
        {
            // Unlike GetHyokaKijyunDataOfCache, which converts a list already in memory, this
            // version reads through the ShukeiDataContext and uses setting to choose the data.
            List<HyokakijyunData> data = new List<HyokakijyunData>();
            if (this.baseLogicBl != null) {
                data = this.baseLogicBl.GetHyokaKijyunData(dc, setting);
            }
            return data;
        }

        /// <summary>
        /// XMLデータ取得
        /// </summary>
        /// <param name="path"></param>
        /// <returns></returns>
        public XElement GetSettingXML(string path)
        {
            // Returns null when no implementation exists. path is forwarded as given, so how a
            // relative path is resolved is up to the implementation.
            XElement xDoc = null;
            if (this.baseLogicBl != null) {
                xDoc = this.baseLogicBl.GetSettingXML(path);
            }
            return xDoc;
        }

        /// <summary>
        /// UserReportSettingのxmlから、属性名の値を取得
        /// </summary>
        /// <param name="xelm">対象値</param>
        /// <param name="attr">属性名</param>
        /// <returns></returns>
        public XElement GetValueOfCustomReportSetting(XElement xelm, string attr)
        {
            // Forwards the element and the attribute name unchanged and returns null when no
            // implementation exists, so a missing implementation looks the same as a missing
            // attribute value.
            XElement ret = null;
            if (this.baseLogicBl != null) {
                ret = this.baseLogicBl.GetValueOfCustomReportSetting(xelm, attr);
            }
            return ret;
        }

        /// <summary>
        /// 成績・評価向上支援画面項目設定XMLパス
        /// </summary>
        /// <param name="fileName"></param>
        /// <returns></returns>
        public string GetXMLPathOfHyokaItemSetting(string fileName)
        {
            // Returns null, unlike GetGakkiNameOfValue's string.Empty, so a caller passing the
            // result to a file API must check it first.
            string ret = null;
            if (this.baseLogicBl != null) {
                ret = this.baseLogicBl.GetXMLPathOfHyokaItemSetting(fileName);
            }
            return ret;
        }

        /// <summary>
        /// 用語評価向上支援画面項目設定XMLパス
        /// </summary>
        /// <param name="fileName"></param>
        /// <returns></returns>
        public string GetXMLPathOfYourokuHyokaItemSetting(string fileName)
        {
            // Has the same null fallback and the same fileName pass-through as
            // GetXMLPathOfHyokaItemSetting, but calls the Youroku member of the implementation.
            string ret = null;
            if (this.baseLogicBl != null) {
                ret = this.baseLogicBl.GetXMLPathOfYourokuHyokaItemSetting(fileName);
            }
            return ret;
        }

        /// <summary>
        /// Excel出力設定画面項目設定XMLパス
        /// </summary>
        /// <param name="fileName"></param>
        /// <returns></returns>
        public string GetXMLPathOfExcelOutputItemSetting(string fileName)
        {
            // fileName is forwarded unchanged; null comes back when no implementation exists.
            string ret = null;
            if (this.baseLogicBl != null) {
                ret = this.baseLogicBl.GetXMLPathOfExcelOutputItemSetting(fileName);
            }
            return ret;
        }

        /// <summary>
        /// カスタマイズ条件設定XMLのデータを取得する
        /// </summary>
        /// <param name="pageCode"></param>
        /// <param name="setting"></param>
        /// <returns></returns>
        public XElement GetCustomReportSettingXML(string pageCode, CurrentSettingValues setting)
        {
            // The string pageCode overload. Overload resolution chooses it over the bool isCustom
            // version by argument type, so a string argument always lands here.
            XElement ret = null;
            if (this.baseLogicBl != null) {
                ret = this.baseLogicBl.GetCustomReportSettingXML(pageCode, setting);
            }
            return ret;
        }

        /// <summary>
        /// カスタマイズ条件設定XMLへの条件設定値を参照する（通知票一括出力用）
        /// </summary>
        /// <param name="isCustom"></param>
        /// <param name="setting"></param>
        /// <returns></returns>
        public XElement GetCustomReportSettingXML(bool isCustom, CurrentSettingValues setting)
        {
            // The bool isCustom overload. Both overloads return null without an implementation, so
            // the caller must null-check whichever one it uses.
            XElement ret = null;
            if (this.baseLogicBl != null) {
                ret = this.baseLogicBl.GetCustomReportSettingXML(isCustom, setting);
            }
            return ret;
        }

        /// <summary>
        /// カスタマイズ条件設定XMLのデータを取得する
        /// </summary>
        /// <param name="pageCode"></param>
        /// <param name="setting"></param>
        /// <returns></returns>
        public XElement GetYourokuReportSettingXML(string pageCode, CurrentSettingValues setting)
        {
            // Mirrors GetCustomReportSettingXML(string, setting) in shape but calls the
            // implementation's Youroku member, so the two may return different XML for the same
            // pageCode.
            XElement ret = null;
            if (this.baseLogicBl != null) {
                ret = this.baseLogicBl.GetYourokuReportSettingXML(pageCode, setting);
            }
            return ret;
        }

        /// <summary>
        /// 通知票一括作成設定XMLのパスを取得する
        /// </summary>
        /// <returns></returns>
        public string GetTuutiConfigFilePath(string fileName)
        {
            // Returns null when no implementation exists; fileName is forwarded unchanged.
            string ret = null;
            if (this.baseLogicBl != null) {
                ret = this.baseLogicBl.GetTuutiConfigFilePath(fileName);
            }
            return ret;
        }

        /// <summary>
        /// 学年別の児童データをシステム保持から取得する
        /// </summary>
        /// <param name="setting"></param>
        /// <returns></returns>
        public virtual List<JidoData> GetJidoDataByGakunen(ConfigDataContext dc, CurrentSettingValues setting)
        {
            // Virtual, so a subclass may change how the JidoData list is built for a gakunen. An
            // override that needs the implementation's result must call base, because the field is
            // private.
            List<JidoData> ret = new List<JidoData>();
            if (this.baseLogicBl != null) {
                ret = this.baseLogicBl.GetJidoDataByGakunen(dc, setting);
            }
            return ret;
        }

        /// <summary>
        /// 科目のチェック返却を行う
        /// </summary>
        /// <param name="tangenData"></param>
        /// <param name="testSettingData"></param>
        /// <param name="setting"></param>
        /// <returns></returns>
        public bool IsEnableUpdateTangenDataByKyokaAndGakki(List<TangenData> tangenData, List<TestSettingData> testSettingData, CurrentSettingValues setting, ref bool isChangeTestSetting, ref bool isShowMsg)
        {
            // The two ref flags are passed through, so the implementation can overwrite them. With
            // no implementation they keep the values the caller set, and the method returns true.
            bool ret = true;
            if (this.baseLogicBl != null) {
                ret = this.baseLogicBl.IsEnableUpdateTangenDataByKyokaAndGakki(tangenData, testSettingData, setting, ref isChangeTestSetting, ref isShowMsg);
            }
            return ret;
        }


        #endregion

        #region [Cache method]

        /// <summary>
        /// 引数cacheDataの児童総括データを取得
        /// </summary>
        /// <param name="cacheData"></param>
        /// <returns></returns>
        public List<JidoData> GetJidoDataOfCache(List<JIDO_DAT> cacheData)
        {
            // Converts a JIDO_DAT list already in memory, such as the result of
            // GetCaheDataByClassOfJido, into JidoData models without touching a data context.
            List<JidoData> ret = new List<JidoData>();
            if (this.baseLogicBl != null) {
                ret = this.baseLogicBl.GetJidoDataOfCache(cacheData);
            }
            return ret;
        }

        /// <summary>
        /// 修績簿の取込済みデータをインメモリのデータから取得する
        /// </summary>
        /// <param name="casheData"></param>
        /// <returns></returns>
        public List<ShusekiboData> GetShusekiboDataOfCashe(List<JIDO_SHUSEKI_DAT> casheData)
        {
            // Forwards to the implementation member GetShusekiboDataOfCahe, whose spelling differs
            // from this wrapper's name.
            List<ShusekiboData> retData = new List<ShusekiboData>();
            if (this.baseLogicBl != null) {
                retData = this.baseLogicBl.GetShusekiboDataOfCahe(casheData);
            }
            return retData;
        }

        /// <summary>
        /// 月別児童修績簿のデータを取得
        /// </summary>
        /// <param name="casheData"></param>
        /// <returns></returns>
        public List<MonthlyShusekiData> GetMonthlyShusekiDataOfCashe(List<MONTHLY_JIDO_SHUSEKI_DAT> casheData)
        {
            // Forwards to GetMonthlyShusekiDataOfCahe on the implementation; the casheData list is
            // passed as given.
            List<MonthlyShusekiData> retData = new List<MonthlyShusekiData>();
            if (this.baseLogicBl != null) {
                retData = this.baseLogicBl.GetMonthlyShusekiDataOfCahe(casheData);
            }
            return retData;
        }

        /// <summary>
        /// インメモリのデータリストから定期テスト設定データを取得
        /// </summary>
        /// <param name="cacheData"></param>
        /// <returns></returns>
        public List<TestSettingData> GetTestSettingDataOfCache(List<TEST_SETTING_DAT> cacheData)
        {
            // Converts the whole TEST_SETTING_DAT list. The GetTestSettingData overload further
            // down also takes setting, so that one is the version to use when the result must
            // depend on the caller's settings.
            List<TestSettingData> testSettingData = new List<TestSettingData>();
            if (this.baseLogicBl != null) {
                testSettingData = this.baseLogicBl.GetTestSettingDataOfCache(cacheData);
            }
            return testSettingData;
        }

        /// <summary>
        /// インメモリの単元データリストから単元データを取得
        /// </summary>
        /// <param name="cacheData">キャッシュ</param>
        /// <param name="gakkiseiCd"></param>
        /// <returns></returns>
        public List<TangenData> GetTangenDataOfCache(List<TANGEN_DAT> cacheData, int gakkiseiCd)
        {
            // gakkiseiCd is forwarded with the cached TANGEN_DAT list, so the same cache can be
            // converted under different gakkiseiCd values without reloading.
            List<TangenData> retData = new List<TangenData>();
            if (this.baseLogicBl != null) {
                retData = this.baseLogicBl.GetTangenDataOfCache(cacheData, gakkiseiCd);
            }
            return retData;
        }

        /// <summary>
        /// 作成指導観点の条件に合致する作成指導事項と重点をインメモリ―のデータから取得する
        /// </summary>
        /// <param name="cacheData"></param>
        /// <param name="tangenCd"></param>
        /// <param name="kantenData"></param>
        /// <returns></returns>
        public List<TangenSetumonData> GetTangenSyosetumonDataOfCache(
            List<TANGEN_SYOSETUMON_DAT> cacheData,
            string tangenCd, List<KantenData> kantenData)
        {
            // The three inputs are forwarded together. kantenData can be the result of
            // GetKantenMaster and cacheData the result of GetCaheDataByClassOfTangenSyosetumon;
            // tangenCd is a string, not an int, so it must be passed in the form the
            // implementation expects.
            List<TangenSetumonData> retData = new List<TangenSetumonData>();
            if (this.baseLogicBl != null) {
                retData = this.baseLogicBl.GetTangenSyosetumonDataOfCache(cacheData, tangenCd, kantenData);
            }
            return retData;
        }

        /// <summary>
        /// インメモリのデータリストから評価基準データを取得
        /// </summary>
        /// <param name="cacheData"></param>
        /// <returns></returns>
        public List<HyokakijyunData> GetHyokaKijyunDataOfCache(List<HYOKA_KIJYUN_DAT> cacheData)
        {
            // Converts the in-memory HYOKA_KIJYUN_DAT list; no data context is involved, so it can
            // be called after the context is closed.
            List<HyokakijyunData> retData = new List<HyokakijyunData>();
            if (this.baseLogicBl != null) {
                retData = this.baseLogicBl.GetHyokaKijyunDataOfCache(cacheData);
            }
            return retData;
        }

        /// <summary>
        /// インメモリのデータリストから定期テスト設定データを取得
        /// </summary>
        /// <param name="cacheData"></param>
        /// <returns></returns>
        public List<TestSettingData> GetTestSettingData(List<TEST_SETTING_DAT> cacheData, CurrentSettingValues setting)
        {
            // The list overload: selection by setting happens over the caller's cacheData, so the
            // list has to contain the rows the setting refers to.
            List<TestSettingData> retData = new List<TestSettingData>();
            if (this.baseLogicBl != null) {
                retData = this.baseLogicBl.GetTestSettingData(cacheData, setting);
            }
            return retData;
        }

        /// <summary>
        /// 指定学年の定期テスト設定データを取得します
        /// </summary>
        /// <param name="dc"></param>
        /// <param name="setting"></param>
        /// <returns></returns>
        public List<TestSettingData> GetTestSettingData(
            ConfigDataContext dc, CurrentSettingValues setting)
        {
            // The ConfigDataContext overload. It returns the same TestSettingData type as the list
            // overload, so callers can switch between the two depending on whether a cache is at
            // hand.
            List<TestSettingData> retData = new List<TestSettingData>();
            if (this.baseLogicBl != null) {
                retData = this.baseLogicBl.GetTestSettingData(dc, setting);
            }
            return retData;
        }

        #endregion

        #region [未分類]


        /// <summary>
        /// 単元データから単元階層情報をセット
        /// </summary>
        /// <param name="dc"></param>
        /// <param name="setting"></param>
        /// <returns></returns>
        public List<TangenData> GetTangenDataByClass(ShukeiDataContext dc, CurrentSettingValues setting)
        {
            // The setting overload; the int overload below takes classCd and gakkiseiCd explicitly
            // instead. Both read through a ShukeiDataContext.
            List<TangenData> retData = new List<TangenData>();
            if (this.baseLogicBl != null) {
                retData = this.baseLogicBl.GetTangenDataByClass(dc, setting);
            }
            return retData;
        }

        /// <summary>
        /// クラスCD、学期制CDを指定して単元データを取得する
        /// </summary>
        /// <param name="dc"></param>
        /// <param name="classCd"></param>
        /// <param name="gakkiseiCd"></param>
        public List<TangenData> GetTangenDataByClass(ShukeiDataContext dc, int classCd, int gakkiseiCd)
        {
            // classCd and gakkiseiCd are forwarded unchanged; an empty list is returned when no
            // implementation exists.
            List<TangenData> retData = new List<TangenData>();
            if (this.baseLogicBl != null) {
                retData = this.baseLogicBl.GetTangenDataByClass(dc, classCd, gakkiseiCd);
            }
            return retData;
        }

        /// <summary>
        /// 児童得点データ取得
        /// </summary>
        /// <param name="tangenData"></param>
        /// <param name="tokutenData"></param>
        /// <param name="jidoData"></param>
        /// <param name="setting"></param>
        /// <returns></returns>
        public List<JidoTokutenData> GetJidoRawTokutenData(
            List<TangenData> tangenData,
            List<TOKUTEN_DAT> tokutenData,
            List<JidoData> jidoData,
            CurrentSettingValues setting)
        {
            // The list overload: tokutenData comes from the caller, for example
            // GetCaheDataByClassOfTokuten, so no context access happens in this call.
            List<JidoTokutenData> ret = new List<JidoTokutenData>();
            if (this.baseLogicBl != null) {
                ret = this.baseLogicBl.GetJidoRawTokutenData(tangenData, tokutenData, jidoData, setting);
            }
            return ret;
        }

        /// <summary>
        ///児童得点データ取得
        /// </summary>
        /// <param name="dc"></param>
        /// <param name="tangenData"></param>
        /// <param name="jidoData"></param>
        /// <param name="setting"></param>
        /// <returns></returns>
        public List<JidoTokutenData> GetJidoRawTokutenData(
            ShukeiDataContext dc,
            List<TangenData> tangenData,
            List<JidoData> jidoData,
            CurrentSettingValues setting)
        {
            // The context overload, for when the TOKUTEN_DAT rows have not been loaded yet;
            // tangenData and jidoData are still supplied by the caller.
            List<JidoTokutenData> ret = new List<JidoTokutenData>();
            if (this.baseLogicBl != null) {
                ret = this.baseLogicBl.GetJidoRawTokutenData(dc, tangenData, jidoData, setting);
            }
            return ret;
        }

        /// <summary>
        /// 特別活動の記録の評価基準への該当様子区分を取得する
        /// </summary>
        /// <param name="setting"></param>
        /// <returns></returns>
        public List<JidoTokutenData> _GetJidoTokutenOfOmomi(
            List<TOKUTEN_DAT> tokutenData,
            List<TangenData> tangenData,
            List<JidoData> jidoData,
            CurrentSettingValues setting)
        {
            // Public despite the leading underscore. This overload takes TOKUTEN_DAT rows already
            // in memory; the next one reads them through a ShukeiDataContext.
            List<JidoTokutenData> ret = new List<JidoTokutenData>();
            if (this.baseLogicBl != null) {
                ret = this.baseLogicBl._GetJidoTokutenOfOmomi(tokutenData, tangenData, jidoData, setting);
            }
            return ret;
        }

        /// <summary>
        /// 特別活動の記録の評価基準への該当様子区分を取得する
        /// </summary>
        /// <param name="dc"></param>
        /// <param name="tangenData"></param>
        /// <param name="jidoData"></param>
        /// <param name="setting"></param>
        /// <returns></returns>
        public List<JidoTokutenData> _GetJidoTokutenOfOmomi(
            ShukeiDataContext dc,
            List<TangenData> tangenData,
            List<JidoData> jidoData, CurrentSettingValues setting)
        {
            // Returns the same JidoTokutenData shape as the list overload, so either can feed the
            // same consumer.
            List<JidoTokutenData> ret = new List<JidoTokutenData>();
            if (this.baseLogicBl != null) {
                ret = this.baseLogicBl._GetJidoTokutenOfOmomi(dc, tangenData, jidoData, setting);
            }
            return ret;
        }

        /// <summary>
        /// 特別活動作成指導事項評価取得
        /// </summary>
        /// <param name="setting"></param>
        /// <returns></returns>
        public List<JidoTokutenData> GetJidoKanitaiData(
            List<TOKUTEN_KANITAI_DAT> tokutenData,
            List<TangenData> tangenData,
            List<JidoData> jidoData,
            CurrentSettingValues setting)
        {
            // Takes TOKUTEN_KANITAI_DAT rows from the caller, for example
            // GetCaheDataByClassOfTokutenKanitai, rather than reading them here.
            List<JidoTokutenData> ret = new List<JidoTokutenData>();
            if (this.baseLogicBl != null) {
                ret = this.baseLogicBl.GetJidoKanitaiData(tokutenData, tangenData, jidoData, setting);
            }
            return ret;
        }

        /// <summary>
        /// The ShukeiDataContext overload of GetJidoKanitaiData, for when the TOKUTEN_KANITAI_DAT
        /// rows are not yet in memory; tangenData, jidoData and setting are passed through as in
        /// the list overload.
        /// </summary>
        public List<JidoTokutenData> GetJidoKanitaiData(
            ShukeiDataContext dc,
            List<TangenData> tangenData,
            List<JidoData> jidoData,
            CurrentSettingValues setting)
        {
            List<JidoTokutenData> ret = new List<JidoTokutenData>();
            if (this.baseLogicBl != null) {
                ret = this.baseLogicBl.GetJidoKanitaiData(dc, tangenData, jidoData, setting);
            }
            return ret;
        }

        /// <summary>
        /// 指定した平均データテーブルからキーを指定して、その行から
        /// 値を取得
        /// </summary>
        /// <param name="dt"></param>
        /// <param name="key"></param>
        /// <returns></returns>
        public string GetHeikinDataTableValue(DataTable dt, string key)
        {
            // Returns string.Empty when no implementation exists, so a missing key and a missing
            // implementation look the same to the caller.
            string ret = string.Empty;
            if (this.baseLogicBl != null) {
                ret = this.baseLogicBl.GetHeikinDataTableValue(dt, key);
            }
            return ret;
        }

        /// <summary>
        /// 値の有効性チェック・該当様子区分取得を行う
        /// </summary>
        /// <param name="haiten"></param>
        /// <param name="value"></param>
        /// <param name="zeroOrNull">null返却フラグ</param>
        /// <returns></returns>
        public int? GetValidValueOfOmomi(int? haiten, int? value, int omomi, bool zeroOrNull)
        {
            // Returns null when no implementation exists, whatever zeroOrNull says. The flag is
            // interpreted only by the implementation, and haiten, value and omomi are forwarded
            // unchanged.
            int? ret = null;
            if (this.baseLogicBl != null) {
                ret = this.baseLogicBl.GetValidValueOfOmomi(haiten, value, omomi, zeroOrNull);
            }
            return ret;
        }

        /// <summary>
        /// 値から表示評価マークを取得
        /// </summary>
        /// <param name="hyoka"></param>
        /// <returns></returns>
        public string GetDisplayHyokaMark(int? hyoka)
        {
            // hyoka may be null and is forwarded as such; string.Empty is returned when no
            // implementation exists.
            string ret = string.Empty;
            if (this.baseLogicBl != null) {
                ret = this.baseLogicBl.GetDisplayHyokaMark(hyoka);
            }
            return ret;
        }

        /// <summary>
        /// 値からインデックスを取得し値を返却する
        /// </summary>
        /// <param name="value"></param>
        /// <returns></returns>
        public int? GetValueOfIndex(string value)
        {
            // Returns null when no implementation exists, so callers must handle a missing value
            // before using the int.
            int? ret = null;
            if (this.baseLogicBl != null) {
                ret = this.baseLogicBl.GetValueOfIndex(value);
            }
            return ret;
        }

        /// <summary>
        /// 総合判定マーク数の合計値を取得
        /// </summary>
        /// <param name="jidoTokuten"></param>
        /// <param name="kijyunData"></param>
        /// <returns></returns>
        public DataTable GetCountBySogoHantei(DataTable jidoTokuten, List<HyokakijyunData> kijyunData, CurrentSettingValues setting)
        {
            // Returns a new DataTable with no columns and no rows when no implementation exists,
            // so code reading a named column finds nothing rather than zeros.
            DataTable ret = new DataTable();
            if (this.baseLogicBl != null) {
                ret = this.baseLogicBl.GetCountBySogoHantei(jidoTokuten, kijyunData, setting);
            }
            return ret;
        }

        /// <summary>
        /// 指定学期の定期テスト設定情報を取得
        /// </summary>
        /// <param name="gakkiCd"></param>
        /// <returns></returns>
        public TestSettingData GetCurrentTsetSettingData(List<TestSettingData> testSettingData, int gakkiCd, CurrentSettingValues setting)
        {
            // Returns null when no implementation exists, so callers must check before reading
            // properties of the TestSettingData.
            TestSettingData ret = null;
            if (this.baseLogicBl != null) {
                ret = this.baseLogicBl.GetCurrentTsetSettingData(testSettingData, gakkiCd, setting);
            }
            return ret;
        }

        /// <summary>
        /// パラメータで指定された学期の単元・学校テストデータを取得
        /// </summary>
        /// <param name="tangenData"></param>
        /// <param name="setting"></param>
        /// <returns></returns>
        public List<TangenData> GetCahcekTangenDataOfDuplicate(List<TangenData> tangenData, CurrentSettingValues setting)
        {
            // Uses the gakki from setting; the overload below takes curGakkiCd explicitly, so a
            // caller can ask about a different gakki without changing setting.
            List<TangenData> ret = new List<TangenData>();
            if (this.baseLogicBl != null) {
                ret = this.baseLogicBl.GetCahcekTangenDataOfDuplicate(tangenData, setting);
            }
            return ret;
        }

        /// <summary>
        /// パラメータで指定された学期の単元・学校テストデータを取得
        /// </summary>
        /// <param name="curGakkiCd"></param>
        /// <returns></returns>
        public List<TangenData> GetCahcekTangenDataOfDuplicate(List<TangenData> tangenData, int curGakkiCd, CurrentSettingValues setting)
        {
            // curGakkiCd is forwarded alongside setting, and an empty list comes back when no
            // implementation exists.
            List<TangenData> ret = new List<TangenData>();
            if (this.baseLogicBl != null) {
                ret = this.baseLogicBl.GetCahcekTangenDataOfDuplicate(tangenData, curGakkiCd, setting);
            }
            return ret;
        }

        /// <summary>
        /// 指定したクラス・学年の指定した科目の単元・学校テストデータを更新する
        /// 教科混合対応
        /// </summary>
        /// <param name="dc"></param>
        /// <param name="orgTangenData"></param>
        /// <param name="testSettingData"></param>
        /// <param name="setting"></param>
        /// <returns></returns>
        public bool UpdateTangenData(
            ShukeiDataContext dc,
            List<TangenData> orgTangenData,
            List<TestSettingData> testSettingData,
            CurrentSettingValues setting)
        {
            // Returns true without an implementation, so a caller reads success even though
            // nothing was written. Any transaction or SubmitChanges on dc is left to the
            // implementation or the caller.
            bool ret = true;
            if (this.baseLogicBl != null) {
                ret = this.baseLogicBl.UpdateTangenData(dc, orgTangenData, testSettingData, setting);
            }
            return ret;
        }

        /// <summary>
        /// 指定したクラス・学年の指定した科目の単元・学校テストデータを更新する
        /// 教科混合対応
        /// </summary>
        /// <param name="dc"></param>
        /// <param name="tangenData"></param>
        /// <param name="isInit">true：初期設定画面、false：単元＆定期テスト設定画面（学校テストあり）</param>
        /// <param name="setting"></param>
        /// <returns></returns>
        public bool SetUpdateTangenData(
            ShukeiDataContext dc,
            List<TangenData> tangenData,
            bool isInit,
            CurrentSettingValues setting)
        {
            // isInit is forwarded unchanged and, without an implementation, the result is true,
            // matching UpdateTangenData.
            bool ret = true;
            if (this.baseLogicBl != null) {
                ret = this.baseLogicBl.SetUpdateTangenData(dc, tangenData, isInit, setting);
            }
            return ret;
        }

        /// <summary>
        /// (初期化用)単元・定期テスト情報のデータを削除する
        /// </summary>
        /// <param name="dc"></param>
        /// <param name="setting"></param>
        /// <returns></returns>
        public bool RemoveAllDataOfTangen(ShukeiDataContext dc, CurrentSettingValues setting)
        {
            // A removal that reports true when no implementation exists, so nothing is deleted and
            // the caller cannot tell from the result.
            bool ret = true;
            if (this.baseLogicBl != null) {
                ret = this.baseLogicBl.RemoveAllDataOfTangen(dc, setting);
            }
            return ret;
        }

        /// <summary>
        /// 初期化画面の初期値をセットする
        /// </summary>
        /// <param name="dcS"></param>
        /// <param name="dcT"></param>
        /// <returns></returns>
        public bool SetInitlDataOfAll(ShukeiDataContext dcS, TsuchihyoDataContext dcT)
        {
            // Takes two different contexts, Shukei and Tsuchihyo, and returns true without an
            // implementation; both contexts stay owned by the caller.
            bool ret = true;
            if (this.baseLogicBl != null) {
                ret = this.baseLogicBl.SetInitlDataOfAll(dcS, dcT);
            }
            return ret;
        }

        /// <summary>
        /// 基本設定情報からの拡大表示モードを更新
        /// </summary>
        /// <param name="dc"></param>
        /// <param name="isLargeFont"></param>
        /// <param name="teacherCd"></param>
        public bool SetConfigInfoDataOfIsLargeFontMode(ConfigDataContext dc, bool isLargeFont, int teacherCd)
        {
            // isLargeFont and teacherCd go to the implementation with the ConfigDataContext; true
            // is returned without an implementation, so a missing implementation looks like a
            // successful save.
            bool ret = true;
            if (this.baseLogicBl != null) {
                ret = this.baseLogicBl.SetConfigInfoDataOfIsLargeFontMode(dc, isLargeFont, teacherCd);
            }
            return ret;
        }

        #endregion
    }
}
