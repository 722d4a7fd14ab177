/*
 * Wraps a business-logic object for gakko settings, chosen by a BLCLSID. It forwards reads and
 * writes of gakko, gakki and test settings, cached config rows, the hyoteikijyun reset and the
 * all-data initialization. The methods take different data contexts: ConfigDataContext for
 * settings, TsuchihyoDataContext for the reset, and ShukeiDataContext with TsuchihyoDataContext
 * for initialization. No method adds logic of its own, so results and exceptions are whatever the
 * BL object returns or throws.
 */
using System.Collections.Generic;
using System.Data;
using zaltaZo.Common.Logics;
using zaltaZo.Common.Misc;
using zaltaZo.Data.Entities;
using zaltaZo.Data.Enums;
using zaltaZo.Data.Models;
using zaltaZo.Settei.Logics;
using quateto.Common.Logics;

namespace quateto.Settei.Logics
{
    /// <summary>
    /// 学校設定ロジッククラス
    /// </summary>
    public class SetteiGakkoLogic
    {
        /// <summary>
        /// 学校設定ロジッククラス
        /// </summary>
        private ISetteiGakkoLogic setteiGakkoLogicBl;

        /// <summary>
        /// コンストラクタ
        /// </summary>
        /// <param name="logicId">学校設定のロジッククラスID</param>
        public SetteiGakkoLogic(BLCLSID logicId)
        {
            // An explicit cast to ISetteiGakkoLogic, so a BL class without the interface fails
            // here with InvalidCastException.
            this.setteiGakkoLogicBl = (ISetteiGakkoLogic)BLLogicLoader.GetBLFactory().CreateObject(logicId);
        }

        /// <summary>
        /// 学校設定情報取得処理
        /// </summary>
        /// <param name="gakkisei">学期制</param>
        /// <returns>学校設定情報</returns>
        public DataTable GetGakkoSetteingData(ref int gakkisei)
        {
            // gakkisei is passed by reference, so besides the DataTable the BL object can hand a
            // second value back in the caller's variable.
            return this.setteiGakkoLogicBl.GetGakkoSetteingData(ref gakkisei);
        }

        /// <summary>
        /// 学期情報取得処理
        /// </summary>
        /// <param name="cacheData">学期設定情報</param>
        /// <param name="nendo">年度</param>
        /// <returns>学期情報</returns>
        public List<GakkiStartEndData> GetGakkiSettingList(List<GAKKI_SETTING_DAT> cacheData, int nendo)
        {
            // This overload builds the list from GAKKI_SETTING_DAT rows already loaded, the same
            // type GetCaheDataOfGakkiSetting returns, rather than reading through a data context.
            return this.setteiGakkoLogicBl.GetGakkiSettingList(cacheData, nendo);
        }

        /// <summary>
        /// 学期情報取得処理
        /// </summary>
        /// <param name="dc">ConfigDataContext</param>
        /// <param name="nendo">年度</param>
        /// <returns>学期情報</returns>
        public List<GakkiStartEndData> GetGakkiSettingList(ConfigDataContext dc, int nendo)
        {
            // This overload reads through the ConfigDataContext. The compiler selects it when the
            // first argument is a data context instead of a row list.
            return this.setteiGakkoLogicBl.GetGakkiSettingList(dc, nendo);
        }

        /// <summary>
        /// 学校データ登録処理
        /// </summary>
        /// <param name="dc">ConfigDataContext</param>
        /// <param name="initAllData">全体設定の初期化フラグ</param>
        /// <param name="gakkoSetting">学校設定情報</param>
        /// <returns>処理の成否</returns>
        public bool SetGakkoData(ConfigDataContext dc, bool initAllData, DataTable gakkoSetting)
        {
            // initAllData and the DataTable are passed unchanged; the bool returned is the BL
            // object's success flag.
            return this.setteiGakkoLogicBl.SetGakkoData(dc, initAllData, gakkoSetting);
        }

        /// <summary>
        /// 学期・テスト区分情報登録処理
        /// </summary>
        /// <param name="dc">ConfigDataContext</param>
        /// <param name="gakkiStEdList">学期情報</param>
        /// <returns>処理の成否</returns>
        public bool SetGakkiSettingData(ConfigDataContext dc, List<GakkiStartEndData> gakkiStEdList)
        {
            // The gakki list has the same type that both GetGakkiSettingList overloads return.
            return this.setteiGakkoLogicBl.SetGakkiSettingData(dc, gakkiStEdList);
        }

        /// <summary>
        /// 評定基準リセット
        /// </summary>
        /// <param name="dcT">TsuchihyoDataContext</param>
        /// <returns>処理の成否</returns>
        public bool SetResetHyoteikijyun(TsuchihyoDataContext dcT)
        {
            // Of the methods here, only this one and SetInitlDataOfAll take a
            // TsuchihyoDataContext; this one takes no ConfigDataContext.
            return this.setteiGakkoLogicBl.SetResetHyoteikijyun(dcT);
        }

        public List<CONFIG_INFO_DAT> GetCaheDataOfConfigInfo(ConfigDataContext dc)
        {
            return this.setteiGakkoLogicBl.GetCaheDataOfConfigInfo(dc);
        }

        public List<GAKKI_SETTING_DAT> GetCaheDataOfGakkiSetting(ConfigDataContext dc)
        {
            return this.setteiGakkoLogicBl.GetCaheDataOfGakkiSetting(dc);
        }

        public List<TEST_SETTING_DAT> GetCaheDataOfTestSetting(ConfigDataContext dc)
        {
            return this.setteiGakkoLogicBl.GetCaheDataOfTestSetting(dc);
        }

        /// <summary>
        /// Unlike the other set methods, this one takes a ShukeiDataContext together with a
        /// TsuchihyoDataContext and no ConfigDataContext.
        /// </summary>
        public bool SetInitlDataOfAll(ShukeiDataContext dcS, TsuchihyoDataContext dcT)
        {
            return this.setteiGakkoLogicBl.SetInitlDataOfAll(dcS, dcT);
        }
    }
}
