/*
 * Wraps one business-logic object, created once by the factory from the given logic ID, and
 * forwards every screen call to it through the IHyokaTokubetuKatudoItiranLogic interface. Most
 * methods hand back the callee's result unchanged. The two column builders do more: they take
 * column settings and a row size from the business logic, add those columns to the grid band as
 * unbound columns, and then set the band's default row height from that size. Derived wrappers
 * reuse the same protected field and cast it to narrower interfaces, so every call made through a
 * derived wrapper reaches this one object.
 */
#region ç¨éã¤ã³ãã¼ã
using System.Collections.Generic;
using System.Transactions;
using System.Windows;
using System.Windows.Media;
using Infragistics.Win.UltraWinGrid;
using Infragistics.Documents.Excel;
using Infragistics.Win.UltraWinGrid.ExcelExport;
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
#endregion
using System.Drawing;

namespace quateto.TsuchihyoInput.Logics
{
public class HyokaTokubetuKatudoItiranLogic
{
        /// <summary>
        /// The only business-logic instance behind these methods. It is protected so that derived
        /// wrappers can cast this same object to their own interfaces instead of creating a second
        /// one.
        /// </summary>
        protected IHyokaTokubetuKatudoItiranLogic hyokaTokubetuKatudoItiranLogicBl = null;

        public HyokaTokubetuKatudoItiranLogic(BLCLSID logicId)
        {
            // This is an explicit cast. If the factory's object for logicId does not implement
            // IHyokaTokubetuKatudoItiranLogic, the constructor throws InvalidCastException, so no
            // wrapper can exist with a mismatched logic object.
            this.hyokaTokubetuKatudoItiranLogicBl = (IHyokaTokubetuKatudoItiranLogic)BLLogicLoader.GetBLFactory().CreateObject(logicId);
        }

        #region ç»é¢éæ¹æ³

        /// <summary>
        /// ã°ãªããã®ã¹ã±ã¼ã«ãè¨­å®ãã¾ãã
        /// </summary>
        /// <param name="setting"></param>
        public void SetScaleOfGrid(CurrentSettingValues setting)
        {
            // Only forwards the call; any scale change is made by the business logic from the
            // settings it is given.
            this.hyokaTokubetuKatudoItiranLogicBl.SetScaleOfGrid(setting);
        }

        /// <summary>
        /// ãã©ã«ãè¨­å®ãåå¾ãã¾ãã
        /// </summary>
        /// <returns></returns>
        public DefaultCustomSettingData GetDefaultSettingData()
        {
            return this.hyokaTokubetuKatudoItiranLogicBl.GetDefaultSettingData();
        }

        /// <summary>
        /// åã«ã¹ã¿ã é åç©ºç½æåå­æ°ã®ãã§ãã¯
        /// </summary>
        /// <param name="xparams">xml</param>
        /// <returns>maxOfData, minOfData, mojisuuOfClmn</returns>
        public List<ValidateData> GetValidateInputLength(XElement xparams, List<UserCustomKomokuData> customType)
        {
            // Returns the business logic's list as it is; that list is what GetValidateValue later
            // searches by key name.
            return this.hyokaTokubetuKatudoItiranLogicBl.GetValidateInputLength(xparams, customType);
        }

        /// <summary>
        /// æå®ã®keyãæã¤å¤ãåå¾ãã¾ãã
        /// </summary>
        /// <param name="validateData">èª¤å¥è£ç¨æå­å</param>
        /// <param name="keyName"></param>
        /// <returns>maxOfData or minOfData or mojisuuOfClmn</returns>
        public ValidateData GetValidateValue(List<ValidateData> validateData, string keyName)
        {
            // The business logic does the key lookup; this wrapper adds no handling of its own for
            // a key that is not found.
            return this.hyokaTokubetuKatudoItiranLogicBl.GetValidateValue(validateData, keyName);
        }

        /// <summary>
        /// å·¦åã«åãªã¹ãåãåæãã¾ãã
        /// </summary>
        /// <param name="band">åãã³ã</param>
        /// <param name="rightAdjust">ä½¿ç¨ãã¦ããªã</param>
        /// <param name="isTotal">åè¨è¡ãå¤å¥</param>
        /// <param name="light"></param>
        /// <param name="xelm">xml</param>
        public void AddDataColumnLeft(UltraGridBand band, Infragistics.Win.Appearance rightAdjust, bool isTotal, bool light, XElement xelm)
        {
            // The callee must assign an out parameter, so the height used below is whatever the
            // business logic writes, not this zero default.
            System.Drawing.Size gridRowSize = new System.Drawing.Size();
            List<AddGridColumnSetting> addGridClumnSetting = this.hyokaTokubetuKatudoItiranLogicBl.AddDataColumnLeft(xelm, out gridRowSize);
            // The third argument is !light and the last is light, so the two flags passed to the
            // shared column helper are always opposite.
            FormCommonLogic.AddUnboundGridColumn(addGridClumnSetting, band, rightAdjust, !light, isTotal, light);
            // Every row gets the single reported height unchanged. For example, a reported height
            // of 24 gives rows of height 24.
            band.Override.DefaultRowHeight = gridRowSize.Height;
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
        public void AddDataColumnRight(UltraGridBand band, Infragistics.Win.Appearance rightAdjust, bool isTotal, bool light, List<UserCustomKomokuData> customType, XElement xelm)
        {
            System.Drawing.Size gridRowSize = new System.Drawing.Size();
            // Same flow as the left builder, except that customType is also passed to the business
            // logic for the right-hand columns.
            List<AddGridColumnSetting> addGridClumnSetting = this.hyokaTokubetuKatudoItiranLogicBl.AddDataColumnRight(customType, xelm, out gridRowSize);
            FormCommonLogic.AddUnboundGridColumn(addGridClumnSetting, band, rightAdjust, !light, isTotal, light);
            band.Override.DefaultRowHeight = gridRowSize.Height;
        }

        /// <summary>
        /// æ¦æèªåå¸å£°éç¥æå ±ãã¼ã¿ãåå¾ãï¼äººæ°å¥å¤ç»é¢ç¨ï¼
        /// </summary>
        /// <param name="cacheData">æ¿å¥è¦è«è¨é²æå ±</param>
        /// <param name="setting">è¨­å®æå ±</param>
        /// <returns>æ¦æèªåå¸å£°éç¥æå ±ãã¼ã¿</returns>
        public List<JidoSidoTuutiData> GetJidoSidoTuutiData(List<TOKUBETU_KATUDO_DAT> cacheData, CurrentSettingValues setting)
        {
            // This overload passes already-loaded TOKUBETU_KATUDO_DAT records, such as the list
            // returned by GetCaheDataByClassOfTokubetuKatudo.
            return this.hyokaTokubetuKatudoItiranLogicBl.GetJidoSidoTuutiData(cacheData, setting);
        }

        /// <summary>
        /// æ¦æèªåå¸å£°éç¥æå ±ãã¼ã¿ãåå¾ãï¼100%çæç»é¢ç¨ï¼
        /// </summary>
        /// <param name="dc">DataContext</param>
        /// <param name="setting">è¨­å®æå ±</param>
        /// <returns>æ¦æèªåå¸å£°éç¥æå ±ãã¼ã¿</returns>
        public List<JidoSidoTuutiData> GetJidoSidoTuutiData(TsuchihyoDataContext dc, CurrentSettingValues setting)
        {
            // This overload passes the data context instead of preloaded records.
            return this.hyokaTokubetuKatudoItiranLogicBl.GetJidoSidoTuutiData(dc, setting);
        }

        /// <summary>
        /// ã°ãªããã¼ã¿ä½æ
        /// </summary>
        /// <param name="jidoSidoTuutiData">æ¦æèªåå¸å£°éç¥æå ±ãã¼ã¿</param>
        /// <param name="tokubetuKatudoTypeData">æ¦æççµæãã¼ã¿ã®åªå¯¾ç¨ã«ãã¹ã¿ãã¼ã¿</param>
        /// <param name="jidoData">ã¯ã©ã¹ãã¼ã¿</param>
        /// <param name="setting">è¨­å®æå ±</param>
        /// <returns>ã°ãªããè¡¨ç¤ºç¨ãã¼ã¿</returns>
        public DataTable CreateTokubetuKatudoGridData(List<JidoSidoTuutiData> jidoSidoTuutiData, List<UserCustomKomokuData> tokubetuKatudoTypeData, List<JidoData> jidoData, CurrentSettingValues setting)
        {
            // Builds the grid table from notice data, custom item definitions and pupils; a table
            // of this type is what SetTokubetuKatudoData accepts for saving.
            return this.hyokaTokubetuKatudoItiranLogicBl.CreateTokubetuKatudoGridData(jidoSidoTuutiData, tokubetuKatudoTypeData, jidoData, setting);
        }

        /// <summary>
        /// è¦å¶ãã¼ã¿ä¿å­å¦ç
        /// </summary>
        /// <param name="dc"></param>
        /// <param name="tokubetuKatudoGridData"></param>
        /// <param name="setting"></param>
        public ResultEnumStatus SetTokubetuKatudoData(TsuchihyoDataContext dc, DataTable tokubetuKatudoGridData, CurrentSettingValues setting)
        {
            // Returns the business logic's status unchanged. This wrapper opens no transaction
            // itself, so whatever the data context does is left to the callee and the caller.
            return this.hyokaTokubetuKatudoItiranLogicBl.SetTokubetuKatudoData(dc, tokubetuKatudoGridData, setting);
        }

        /// <summary>
        /// Blåasæãéåµããªãæ°å¤ãåãã¦ãã¾ãã
        /// </summary>
        /// <param name="flag"></param>
        public void SetBoolIsDataLock(bool flag)
        {
            // The flag goes only to the business logic object. Derived wrappers share that object,
            // so setting the flag through any of them affects the same instance.
            this.hyokaTokubetuKatudoItiranLogicBl.SetBoolIsDataLock(flag);
        }

                /// <summary>
        /// ã¡ã¤ã³è¨­å®åquatetoKobetuSetting.xmlï¼ãã¤ã©ã¤ã25ç®æã¯ã©ãªè² æ¹å¼ãè¡¨ç¤ºæåï¼ãåå¾ãã¾ãã
        /// </summary>
        /// <param name="pageCode">ç»é¢ã³ã¼ã</param>
        /// <param name="setting">è¨­å®æå ±</param>
        /// <returns>è¨­å®æå ±xml</returns>
        public XElement GetCustomReportSettingXML(string pageCode, CurrentSettingValues setting)
        {
            return this.hyokaTokubetuKatudoItiranLogicBl.GetCustomReportSettingXML(pageCode, setting);
        }

        /// <summary>
        /// ã¢ã³ãã¼ãã¿ã¤ãã¢ã¦ãã·ã¹ãã å¨æ¸¬å®
        /// </summary>
        /// <param name="setting"></param>
        /// <returns></returns>
        public bool IsDataLockOfGakki(CurrentSettingValues setting)
        {
            // Variant without a term number; derived wrappers add an overload that also takes one.
            return this.hyokaTokubetuKatudoItiranLogicBl.IsDataLockOfGakki(setting);
        }

        /// <summary>
        /// ç¹å¥æ´»åå¸å£°ã¯ã©ã¹ã§ããã¿ã¼ã³1ãä½¿ç¨ãã¼ã¿ã®ãã­ãã·ã¼ãåå¾ãã¾ãã
        /// </summary>
        /// <param name="dc"></param>
        /// <param name="classCd"></param>
        /// <returns></returns>
        public List<TOKUBETU_KATUDO_DAT> GetCaheDataByClassOfTokubetuKatudo(TsuchihyoDataContext dc, int classCd)
        {
            // The returned record list matches the input type of the first GetJidoSidoTuutiData
            // overload.
            return this.hyokaTokubetuKatudoItiranLogicBl.GetCaheDataByClassOfTokubetuKatudo(dc, classCd);
        }

        #endregion ç»é¢éæ¹æ³
    }
}
