/*
 * Adapts the list wrapper so that the height of each grid row is scaled by a count the business
 * logic returns. The three column builders follow one pattern. Each fetches column settings and a
 * per-line row size through out parameters, adds the columns to the band as unbound columns, and
 * then sets DefaultRowHeight. The left builder multiplies that height by a returned row count, the
 * right builder by the number of term entries returned, and the Excel builder uses the height
 * unchanged. The remaining methods forward to the shared business-logic object through
 * IHyokaTokubetuKatudoYourokuItiranLogic.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Transactions;
using System.Windows;
using System.Windows.Media;
using Infragistics.Win.UltraWinGrid;
using System.Data;
using System.Xml.Linq;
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
    public class HyokaTokubetuKatudoYourokuItiranLogic : HyokaTokubetuKatudoItiranLogic
    {
        /// <summary>
        /// The base business-logic object viewed through this screen's interface; it is assigned
        /// only in the constructor.
        /// </summary>
        private IHyokaTokubetuKatudoYourokuItiranLogic hyokaTokubetuKatudoYourokuItiranLogicBl = null;
        public HyokaTokubetuKatudoYourokuItiranLogic(BLCLSID logicId):base(logicId)
        {
            // Runs after the base constructor has set the field. If that object does not implement
            // IHyokaTokubetuKatudoYourokuItiranLogic, the constructor throws InvalidCastException.
            hyokaTokubetuKatudoYourokuItiranLogicBl = (IHyokaTokubetuKatudoYourokuItiranLogic)this.hyokaTokubetuKatudoItiranLogicBl;
            
        }
        /// <summary>
        /// å·¦åã«åãªã¹ãåãåæãã¾ãã
        /// </summary>
        /// <param name="band">åãã³ã</param>
        /// <param name="rightAdjust">ä½¿ç¨ãã¦ããªã</param>
        /// <param name="isTotal">åè¨è¡ãå¤å¥</param>
        /// <param name="light"></param>
        /// <param name="xelm">xml</param>
        /// <param name="setting">è¨­å®æå ±</param>
        public void AddDataColumnLeft(UltraGridBand band, Infragistics.Win.Appearance rightAdjust, bool isTotal, bool light, XElement xelm, CurrentSettingValues setting)
        {
            System.Drawing.Size gridRowSize = new System.Drawing.Size();
            int rowCount = 0;
            // Unlike the base left builder, this also passes setting to the business logic. Both
            // gridRowSize and rowCount are written by the callee, so their starting values never
            // reach the band.
            List<AddGridColumnSetting> addGridClumnSetting = this.hyokaTokubetuKatudoYourokuItiranLogicBl.AddDataColumnLeft(xelm, setting, out gridRowSize, out rowCount);
            FormCommonLogic.AddUnboundGridColumn(addGridClumnSetting, band, rightAdjust, !light, isTotal, light);
            // The row height is the per-line height times rowCount. For example, a height of 20
            // with a count of 3 gives 60, and a count of 0 gives a height of 0.
            band.Override.DefaultRowHeight = gridRowSize.Height * rowCount;
        }

        /// <summary>
        /// å³åã«åãªã¹ãåãåæãã¾ãã
        /// </summary>
        /// <param name="band">åãã³ã</param>
        /// <param name="rightAdjust">ä½¿ç¨ãã¦ããªã</param>
        /// <param name="isTotal">åè¨è¡ãå¤å¥</param>
        /// <param name="light"></param>
        /// <param name="customType">ä¸ãã¤ãè©ä¾¡ãã¼ã¿</param>
        /// <param name="xelm">xml</param>
        /// <param name="setting">è¨­å®æå ±</param>
        public void AddDataColumnRight(UltraGridBand band, Infragistics.Win.Appearance rightAdjust, bool isTotal, bool light, List<UserCustomKomokuData> customType, XElement xelm, CurrentSettingValues setting)
        {
            System.Drawing.Size gridRowSize = new System.Drawing.Size();
            // The out argument replaces this empty list, so only the list returned by the business
            // logic is counted below.
            List<GakkiData> gakkiListData = new List<GakkiData>();
            List<AddGridColumnSetting> addGridClumnSetting = this.hyokaTokubetuKatudoYourokuItiranLogicBl.AddDataColumnRight(customType, xelm, setting, out gridRowSize, out gakkiListData);
            FormCommonLogic.AddUnboundGridColumn(addGridClumnSetting, band, rightAdjust, !light, isTotal, light);
            // Allows one line per returned term entry. For example, a height of 18 with 3 entries
            // gives 54. The returned list must not be null, because Count() on null throws
            // ArgumentNullException.
            band.Override.DefaultRowHeight = gridRowSize.Height * gakkiListData.Count();
        }

        /// <summary>
        /// ãã¯ã»ã«åºåã«åãªã¹ãåãåæãã¾ãã
        /// </summary>
        /// <param name="band">åãã³ã</param>
        /// <param name="rightAdjust">ä½¿ç¨ãã¦ããªã</param>
        /// <param name="isTotal">åè¨è¡ãå¤å¥</param>
        /// <param name="light"></param>
        /// <param name="customType">ä¸ãã¤ãè©ä¾¡ãã¼ã¿</param>
        public void AddDataColumnExcel(UltraGridBand band, Infragistics.Win.Appearance rightAdjust, bool isTotal, bool light, List<UserCustomKomokuData> customType, XElement xelm, CurrentSettingValues setting)
        {
            System.Drawing.Size gridRowSize = new System.Drawing.Size();
            // The Excel builder takes customType, the XML and the settings, but returns no count.
            List<AddGridColumnSetting> addGridClumnSetting = this.hyokaTokubetuKatudoYourokuItiranLogicBl.AddDataColumnExcel(customType, xelm, setting, out gridRowSize);
            FormCommonLogic.AddUnboundGridColumn(addGridClumnSetting, band, rightAdjust, !light, isTotal, light);
            // No multiplication here, so exported rows keep the single reported height even though
            // the on-screen right builder scales it by the number of terms.
            band.Override.DefaultRowHeight = gridRowSize.Height;
        }

        /// <summary>
        /// å­¦ææä¸è¦§ã®å­¦æãã¼ã¿ãåå¾ãã¾ãã
        /// </summary>
        /// <param name="setting">è¨­å®æå ±</param>
        /// <returns>è¨­å®æå ±xml</returns>
        public DataTable GetGakkiListData(CurrentSettingValues setting)
        {
            // The business logic builds and returns the table of terms.
            return this.hyokaTokubetuKatudoYourokuItiranLogicBl.GetGakkiListData(setting);
        }

        /// <summary>
        /// Gets the pupil data as a table.
        /// </summary>
        /// <param name="jidoData">ã¯ã©ã¹ãã¼ã¿</param>
        /// <param name="setting">è¨­å®æå ±</param>
        /// <returns></returns>
        public DataTable GetJidoData(List<JidoData> jidoData, CurrentSettingValues setting)
        {
            // Converts the given pupil list into a table through the business logic; the list
            // itself is passed unchanged.
            return this.hyokaTokubetuKatudoYourokuItiranLogicBl.GetJidoData(jidoData, setting);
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
            // The extra isJidoAll flag selects the derived interface's grid builder; the inherited
            // four-argument version still exists.
            return this.hyokaTokubetuKatudoYourokuItiranLogicBl.CreateTokubetuKatudoGridData(jidoSidoTuutiData, tokubetuKatudoTypeData, jidoData, setting, isJidoAll);
        }

        /// <summary>
        /// è¦å¶ãã¼ã¿ä¿å­å¦ç
        /// </summary>
        /// <param name="dc"></param>
        /// <param name="tokubetuKatudoGridData"></param>
        /// <param name="setting"></param>
        public ResultEnumStatus SetTokubetuKatudoData(zaltaZo.Data.Models.TsuchihyoDataContext dc, DataTable tokubetuKatudoGridData, CurrentSettingValues setting)
        {
            // Saves through the derived interface reference and returns its status unchanged.
            return this.hyokaTokubetuKatudoYourokuItiranLogicBl.SetTokubetuKatudoData(dc, tokubetuKatudoGridData, setting);
        }

        /// <summary>
        /// ãã¼ã¿ã­ãã¯æ å ±ã®ãç¹å¥æ´»åãåå¾ãã¾ãã
        /// </summary>
        /// <param name="dataLock">ãã¼ã¿ã­ãã¯æ å ±</param>
        /// <returns></returns>
        public List<DataLockData> GetDataLockList(string dataLock)
        {
            // Returns the data-lock list exactly as the business logic builds it from the string.
            return this.hyokaTokubetuKatudoYourokuItiranLogicBl.GetDataLockList(dataLock);

        }

        /// <summary>
        /// ã¡ã¤ã³è¨­å®åquatetoSetting.xmlï¼æ¦æææ­£ä¸è¦§è¡¨ç¤ºæåï¼ãåå¾ãã¾ãã
        /// </summary>
        /// <param name="pageCode">ç»é¢ã³ã¼ã</param>
        /// <param name="setting">è¨­å®æå ±</param>
        /// <returns>è¨­å®æå ±xml</returns>
        public XElement GetYourokuReportSettingXML(string pageCode, CurrentSettingValues setting)
        {
            // Returns the record-report settings XML for the page code, obtained from the same
            // shared object.
            return this.hyokaTokubetuKatudoYourokuItiranLogicBl.GetYourokuReportSettingXML(pageCode, setting);
        }
    }
}
