/*
 * Saves the per-class data-lock value as one configuration row through the given data context,
 * reporting the outcome as a bool instead of throwing.
 */
using System;
using System.Data.Common;
using System.Data.OleDb;

using zaltaZo.Common.Utils;
using zaltaZo.Data.Entities;
using zaltaZo.Data.Enums;
using zaltaZo.Data.Models;
using zaltaZo.Common.Misc;
using zaltaZo.Settei.Logics;

using jalleNo.Common.Logics;

namespace jalleNo.Settei.Logics
{
    /// <summary>
    /// データロック設定画面設定のビジネスロジック層です
    /// </summary>
    public class SetteiDataLockLogic : BaseLogic, ISetteiDataLockLogic
    {
        /// <summary>
        /// データロック設定値登録更新
        /// </summary>
        /// <returns></returns>
        public bool SetDataLockData(ConfigDataContext dc, CurrentSettingValues setting)
        {
            bool retValue = true;

            try
            {
                //データロック
                dc.CONFIG_INFO_DAT.SetPrepareOfUpdateOrInsertByClass();
                // Row is keyed by class scope, the current ClassCd, -1 for grade and teacher, and
                // the fixed key SETTING_DATALOCK, with setting.DataLock as its value.
                CONFIG_INFO_DAT dataLock = new CONFIG_INFO_DAT();
                dataLock.TYPE_CD = (int)CONFIG_INFO_TYPE.CLASS;//システム
                dataLock.GAKUNEN_CD = -1;
                dataLock.CLASS_CD = setting.ClassCd;
                dataLock.TEACHER_CD = -1;
                dataLock.KEY_NAME = "SETTING_DATALOCK"; //値は固定
                dataLock.KEY_VALUE = setting.DataLock;

                if (!dc.CONFIG_INFO_DAT.ExecuteParametrerOfUpdateOrInsert(dataLock))
                {
                    // A false result from the update-or-insert returns false at once, skipping the
                    // catch.
                    return false;
                }
            }
            catch (Exception ex)
            {
                // An exception is logged, and the method returns false.
                LoggerWrap.Warning(ex.Message, ex.StackTrace);
                retValue = false;
            }

            return retValue;
        }
    }
}
