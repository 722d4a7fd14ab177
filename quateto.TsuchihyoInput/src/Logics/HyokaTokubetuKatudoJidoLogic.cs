/*
 * Extends the list wrapper with calls that take a term number, reaching the same business-logic
 * object through the narrower IHyokaTokubetuKatudoJidoLogic interface. The base constructor runs
 * first and fills the shared field, and only then is the field cast here. Every method returns the
 * callee's result without change.
 */
using System.Collections.Generic;
using System.Transactions;
using System.Windows;
using Infragistics.Win.UltraWinGrid;
using Infragistics.Documents.Excel;
using Infragistics.Win.UltraWinGrid.ExcelExport;
using System.Data;
using quateto.Common.Logics;
using quateto.Common;
using quateto.TsuchihyoInput.Logics;
using zaltaZo.Data.Models;
using zaltaZo.Data.Enums;
using zaltaZo.Data.Entities;
using zaltaZo.Common.Misc;
using zaltaZo.Common.Logics;
using zaltaZo.TsuchihyoInput.Logics;

namespace quateto.TsuchihyoInput.Logics
{
    public class HyokaTokubetuKatudoJidoLogic : HyokaTokubetuKatudoItiranLogic
    {
        /// <summary>
        /// The same object as the base field, seen through the derived interface; it is never a
        /// separate instance.
        /// </summary>
        private IHyokaTokubetuKatudoJidoLogic hyokaTokubetuKatudoJidoLogicBl = null;

        public HyokaTokubetuKatudoJidoLogic(BLCLSID logicId) : base(logicId)
        {
            // The base constructor has already filled the field by this point. If that object
            // lacks IHyokaTokubetuKatudoJidoLogic, this cast throws InvalidCastException and the
            // wrapper is not created.
            this.hyokaTokubetuKatudoJidoLogicBl = (IHyokaTokubetuKatudoJidoLogic)this.hyokaTokubetuKatudoItiranLogicBl;
        }

        /// <summary>
        /// å­¦ææä¸è¦§ã®å­¦æãã¼ã¿ãåå¾ãã¾ãã
        /// </summary>
        /// <param name="setting">è¨­å®æå ±</param>
        /// <returns>è¨­å®æå ±xml</returns>
        public DataTable GetGakkiListData(CurrentSettingValues setting)
        {
            return this.hyokaTokubetuKatudoJidoLogicBl.GetGakkiListData(setting);
        }

        /// <summary>
        /// ã¯ã©ã¹ãã¼ã¿ã®å­¦æãåæã«ã°ãªããã¼ã¿ä½æï¼ã¯ã©ã¹ãã¼ã¿
        /// </summary>
        /// <param name="jidoSidoTuutiData">æ¦æèªåå¸å£°éç¥æå ±ãã¼ã¿</param>
        /// <param name="tokubetuKatudoTypeData">æ¦æççµæãã¼ã¿ã®åªå¯¾ç¨ã«ãã¹ã¿ãã¼ã¿</param>
        /// <param name="jidoData">ã¯ã©ã¹ãã¼ã¿</param>
        /// <param name="setting">è¨­å®æå ±</param>
        /// <param name="isJidoAll">ã¯ã©ã¹ãã¼ã¿ã®å­¦æãåæãè¡ãã¯ã©ã¹</param>
        /// <returns>ã°ãªããè¡¨ç¤ºç¨ãã¼ã¿</returns>
        public DataTable CreateTokubetuKatudoGridData(List<JidoSidoTuutiData> jidoSidoTuutiData, List<UserCustomKomokuData> tokubetuKatudoTypeData, List<JidoData> jidoData, CurrentSettingValues setting, bool isJidoAll)
        {
            // Adds isJidoAll to the base four-argument version. That version stays callable and
            // still goes through the base interface.
            return this.hyokaTokubetuKatudoJidoLogicBl.CreateTokubetuKatudoGridData(jidoSidoTuutiData, tokubetuKatudoTypeData, jidoData, setting, isJidoAll);
        }

        /// <summary>
        /// è¦å¶ãã¼ã¿ä¿å­å¦ç
        /// </summary>
        /// <param name="dc"></param>
        /// <param name="tokubetuKatudoGridData"></param>
        /// <param name="setting"></param>
        public ResultEnumStatus SetTokubetuKatudoData(zaltaZo.Data.Models.TsuchihyoDataContext dc, DataTable tokubetuKatudoGridData, CurrentSettingValues setting)
        {
            // Routed through the derived interface reference, so the save reaches this interface's
            // implementation on the shared object.
            return this.hyokaTokubetuKatudoJidoLogicBl.SetTokubetuKatudoData(dc, tokubetuKatudoGridData, setting);
        }

        /// <summary>
        /// ãã¼ã¿ã­ãã¯æ å ±ã®ãç¹å¥æ´»åãåå¾ãã¾ãã
        /// </summary>
        /// <param name="dataLock">ãã¼ã¿ã­ãã¯æ å ±</param>
        /// <returns></returns>
        public List<DataLockData> GetDataLockList(string dataLock)
        {
            // Passes the raw data-lock string to the business logic and returns the list it
            // builds.
            return this.hyokaTokubetuKatudoJidoLogicBl.GetDataLockList(dataLock);
        }

        /// <summary>
        /// ã¢ã³ãã¼ãã¿ã¤ãã¢ã¦ãã·ã¹ãã å¨æ¸¬å®
        /// </summary>
        /// <param name="setting"></param>
        /// <param name="gakki"></param>
        /// <returns></returns>
        public bool IsDataLockOfGakki(CurrentSettingValues setting, int gakki)
        {
            // Overloads the inherited one-argument check by adding a term number; both overloads
            // reach the same object.
            return this.hyokaTokubetuKatudoJidoLogicBl.IsDataLockOfGakki(setting, gakki);
        }
    }
}
