/*
 * Wraps a business-logic object for data lock settings, created from a BLCLSID through the BL
 * factory. Registration, list lookup and CONFIG_INFO_DAT cache reads are forwarded to it, and
 * arguments and results pass through unchanged.
 */
using System.Collections.Generic;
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
    /// データロック設定ロジッククラス
    /// </summary>
    public class SetteiDataLockLogic
    {
        /// <summary>
        /// データロック設定ロジッククラス
        /// </summary>
        private ISetteiDataLockLogic setteiDataLockLogicBl;

        /// <summary>
        /// コンストラクタ
        /// </summary>
        /// <param name="logicId">データロック設定のロジッククラスID</param>
        public SetteiDataLockLogic(BLCLSID logicId)
        {
            // An explicit cast to ISetteiDataLockLogic, so a BL class behind logicId that lacks
            // the interface throws InvalidCastException at construction.
            this.setteiDataLockLogicBl = (ISetteiDataLockLogic)BLLogicLoader.GetBLFactory().CreateObject(logicId);
        }

        /// <summary>
        /// データロック設定情報を登録する
        /// </summary>
        /// <param name="dc">ConfigDataContext</param>
        /// <param name="setting">現在設定値</param>
        public bool SetDataLockData(ConfigDataContext dc, CurrentSettingValues setting)
        {
            return this.setteiDataLockLogicBl.SetDataLockData(dc, setting);
        }

        /// <summary>
        /// データロック設定情報を取得する
        /// </summary>
        /// <param name="dataLock">データロック</param>
        /// <returns>データロック設定情報</returns>
        public List<DataLockData> GetDataLockList(string dataLock)
        {
            // This lookup takes a string instead of a ConfigDataContext, so unlike the other two
            // methods it does not read through a data context here.
            return this.setteiDataLockLogicBl.GetDataLockList(dataLock);
        }

        /// <summary>
        /// SetteiGakkoLogic forwards a call with the same name and the same CONFIG_INFO_DAT result
        /// type to its own BL object.
        /// </summary>
        public List<CONFIG_INFO_DAT> GetCaheDataOfConfigInfo(ConfigDataContext dc)
        {
            return this.setteiDataLockLogicBl.GetCaheDataOfConfigInfo(dc);
        }

    }
}
