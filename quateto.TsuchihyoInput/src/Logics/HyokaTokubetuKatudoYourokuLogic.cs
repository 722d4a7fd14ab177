/*
 * Gives the record screen a wrapper that reaches the shared business-logic object through
 * IHyokaTokubetuKatudoYourokuLogic. It adds a term list, grid building that takes a flag, saving,
 * a data-lock list, record-report settings and a lock check for one term, and each returns the
 * callee's result unchanged. Column building and the other screen calls come from the base
 * wrapper, whose column builders set a single, unscaled row height.
 */
using System.Collections.Generic;
using System.Transactions;
using System.Windows;
using Infragistics.Win.UltraWinGrid;
using System.Data;
using System.Xml.Linq;
using quateto.Common.Logics;
using quateto.Common;
using quateto.TsuchihyoInput.Logics;
using zaltaZo.Data.Models;
using zaltaZo.Data.Enums;
using zaltaZo.Data.Entities;
using zaltaZo.Common.Logics;
using zaltaZo.TsuchihyoInput.Logics;

namespace quateto.TsuchihyoInput.Logics
{
    public class HyokaTokubetuKatudoYourokuLogic : HyokaTokubetuKatudoItiranLogic
    {
        /// <summary>
        /// The same object as the base field, viewed through the record interface; it is set once
        /// in the constructor.
        /// </summary>
        private IHyokaTokubetuKatudoYourokuLogic hyokaTokubetuKatudoYourokuLogicBl = null;
        public HyokaTokubetuKatudoYourokuLogic(BLCLSID logicId):base(logicId)
        {
            // The base constructor has already created the object. If it does not implement
            // IHyokaTokubetuKatudoYourokuLogic, this cast throws InvalidCastException and
            // construction fails.
            hyokaTokubetuKatudoYourokuLogicBl = (IHyokaTokubetuKatudoYourokuLogic)this.hyokaTokubetuKatudoItiranLogicBl;
        }

        /// <summary>
        /// å­¦ææä¸è¦§ã®å­¦æãã¼ã¿ãåå¾ãã¾ãã
        /// </summary>
        /// <param name="setting">è¨­å®æå ±</param>
        /// <returns>è¨­å®æå ±xml</returns>
        public DataTable GetGakkiListData(CurrentSettingValues setting)
        {
            return this.hyokaTokubetuKatudoYourokuLogicBl.GetGakkiListData(setting);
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
            // Overload with isJidoAll; the base four-argument version remains available through
            // the base interface.
            return this.hyokaTokubetuKatudoYourokuLogicBl.CreateTokubetuKatudoGridData(jidoSidoTuutiData, tokubetuKatudoTypeData, jidoData, setting, isJidoAll);
        }

        /// <summary>
        /// è¦å¶ãã¼ã¿ä¿å­å¦ç
        /// </summary>
        /// <param name="dc"></param>
        /// <param name="tokubetuKatudoGridData"></param>
        /// <param name="setting"></param>
        public ResultEnumStatus SetTokubetuKatudoData(zaltaZo.Data.Models.TsuchihyoDataContext dc, DataTable tokubetuKatudoGridData, CurrentSettingValues setting)
        {
            // The save status comes directly from the derived interface call; this wrapper does
            // nothing before or after it.
            return this.hyokaTokubetuKatudoYourokuLogicBl.SetTokubetuKatudoData(dc, tokubetuKatudoGridData, setting);
        }

        /// <summary>
        /// ãã¼ã¿ã­ãã¯æ å ±ã®ãç¹å¥æ´»åãåå¾ãã¾ãã
        /// </summary>
        /// <param name="dataLock">ãã¼ã¿ã­ãã¯æ å ±</param>
        /// <returns></returns>
        public List<DataLockData> GetDataLockList(string dataLock)
        {
            // Returns whatever list the business logic builds from the raw data-lock string.
            return this.hyokaTokubetuKatudoYourokuLogicBl.GetDataLockList(dataLock);

        }

        /// <summary>
        /// ã¡ã¤ã³è¨­å®åquatetoSetting.xmlï¼æ¦æææ­£ä¸è¦§è¡¨ç¤ºæåï¼ãåå¾ãã¾ãã
        /// </summary>
        /// <param name="pageCode">ç»é¢ã³ã¼ã</param>
        /// <param name="setting">è¨­å®æå ±</param>
        /// <returns>è¨­å®æå ±xml</returns>
        public XElement GetYourokuReportSettingXML(string pageCode, CurrentSettingValues setting)
        {
            // Returns the record-report settings XML for the given page code.
            return this.hyokaTokubetuKatudoYourokuLogicBl.GetYourokuReportSettingXML(pageCode, setting);
        }

        /// <summary>
        /// ã¾ã¬ã°å¥åæ©è½å¶éãã§ãã¯
        /// ã¯ã°å¸å£°å¥åæ¸ã¿ã¾ãã¯ãçæ¸ã¿ãã®å ´åãã·ã¹ãã å¨ãå¥åæ¸ã¿ãã®å ´åã¯ã¡ãã»ã¼ã¸ãè¡¨ç¤º
        /// </summary>
        /// <param name="setting"></param>
        /// <param name="gakki"></param>
        /// <returns></returns>
        public bool IsDataLockOfGakki(CurrentSettingValues setting, int gakki)
        {
            // Overloads the inherited one-argument check by adding a term number; whether that
            // term is locked is decided entirely by the business logic.
            return this.hyokaTokubetuKatudoYourokuLogicBl.IsDataLockOfGakki(setting, gakki);
        }
    }
}
