/*
 * Creates a business-logic object from a factory keyed by logicId and forwards every grid,
 * validation, data and lock operation to it. The object sits in a protected field, so subclasses
 * such as HyokaSogoSyokenJidoLogic can view the same instance through a narrower interface. Grid
 * setup members add the returned column definitions to an Infragistics band and size its rows. The
 * data members come in pairs: one reads from a cached SOGO_SYOKEN_DAT list and the other from a
 * TsuchihyoDataContext. Lock state set through SetBoolIsDataLock is kept in the logic object, not
 * in this class.
 */
using quateto.Common.Logics;
using zaltaZo.Data.Entities;
using zaltaZo.Data.Models;
using zaltaZo.TsuchihyoInput.Logics;
using System.Collections.Generic;
using System.Data;
using System.Xml.Linq;

namespace quateto.TsuchihyoInput.Logics
{
    public class HyokaSogoSyokenItiranLogic
    {
        /// <summary>
        /// Created once in the constructor and shared with subclasses, which recast it; all members
        /// use this one instance.
        /// </summary>
        protected IHyokaSogoSyokenItiranLogic hyokaSogoSyokenItiranLogicBl = null;

        public HyokaSogoSyokenItiranLogic(zaltaZo.Data.Enums.BLCLSID logicId)
        {
            // The factory result is cast explicitly, so a logicId whose object lacks this
            // interface makes the constructor throw InvalidCastException.
            this.hyokaSogoSyokenItiranLogicBl = (IHyokaSogoSyokenItiranLogic)quateto.Common.Logics.BLLogicLoader.GetBLFactory().CreateObject(logicId);
        }

        /// <summary>
        /// Forwards through IBaseLogic. Members written this way need the object to implement that
        /// interface as well, or the cast throws when they are called.
        /// </summary>
        public void SetScaleOfGrid(CurrentSettingValues setting)
        {
            ((zaltaZo.Common.Logics.IBaseLogic)this.hyokaSogoSyokenItiranLogicBl).SetScaleOfGrid(setting);
        }

        public zaltaZo.Data.Entities.DefaultCustomSettingData GetDefaultSettingData()
        {
            return this.hyokaSogoSyokenItiranLogicBl.GetDefaultSettingData();
        }

        public List<zaltaZo.Data.Entities.ValidateData> GetValidateInputLength(XElement xparams)
        {
            return this.hyokaSogoSyokenItiranLogicBl.GetValidateInputLength(xparams);
        }

        public zaltaZo.Data.Entities.ValidateData GetValidateValue(List<zaltaZo.Data.Entities.ValidateData> validateData, string keyName)
        {
            return this.hyokaSogoSyokenItiranLogicBl.GetValidateValue(validateData, keyName);
        }

        public void AddDataColumnLeft(Infragistics.Win.UltraWinGrid.UltraGridBand band, Infragistics.Win.Appearance rightAdjust, bool isTotal, bool light, XElement xelm)
        {
            System.Drawing.Size size;
            var columnCollections = this.hyokaSogoSyokenItiranLogicBl.AddDataColumnLeft(xelm, out size);

            // light is passed both negated and as is, so the two flags always differ.
            quateto.Common.Logics.FormCommonLogic.AddUnboundGridColumn(columnCollections, band, rightAdjust, !light, isTotal, light);
            // Rows are one line tall here: the height is the returned size's height, with no span
            // or term-count multiplier.
            band.Override.DefaultRowHeight = size.Height;
        }

        public void AddDataColumnRight(Infragistics.Win.UltraWinGrid.UltraGridBand band, Infragistics.Win.Appearance rightAdjust, bool isTotal, bool light, XElement xelm)
        {
            System.Drawing.Size size;
            var columnCollections = this.hyokaSogoSyokenItiranLogicBl.AddDataColumnRight(xelm, out size);

            quateto.Common.Logics.FormCommonLogic.AddUnboundGridColumn(columnCollections, band, rightAdjust, !light, isTotal, light);
            band.Override.DefaultRowHeight = size.Height;
        }

        /// <summary>
        /// Two overloads: this one works from an already loaded SOGO_SYOKEN_DAT list, the next from
        /// the data context. GetCaheDataByClassOfSogoSyoken returns such a list for one class code.
        /// </summary>
        public List<zaltaZo.Data.Entities.JidoSidoTuutiData> GetJidoSidoTuutiData(List<zaltaZo.Data.Models.SOGO_SYOKEN_DAT> dataCache, CurrentSettingValues setting)
        {
            return this.hyokaSogoSyokenItiranLogicBl.GetJidoSidoTuutiData(dataCache, setting);
        }
        public List<zaltaZo.Data.Entities.JidoSidoTuutiData> GetJidoSidoTuutiData(zaltaZo.Data.Models.TsuchihyoDataContext dc, CurrentSettingValues setting)
        {
            return this.hyokaSogoSyokenItiranLogicBl.GetJidoSidoTuutiData(dc, setting);
        }

        /// <summary>
        /// Same pairing as above: cached list or data context, with the grid table built by the
        /// logic object.
        /// </summary>
        public DataTable CreateSogoSyokenForGridData(List<zaltaZo.Data.Models.SOGO_SYOKEN_DAT> cacheData, List<JidoData> jidoData, CurrentSettingValues setting)
        {
            return this.hyokaSogoSyokenItiranLogicBl.CreateSogoSyokenForGridData(cacheData, jidoData, setting);
        }
        public DataTable CreateSogoSyokenForGridData(zaltaZo.Data.Models.TsuchihyoDataContext dc, List<JidoData> jidoData, CurrentSettingValues setting)
        {
            return this.hyokaSogoSyokenItiranLogicBl.CreateSogoSyokenForGridData(dc, jidoData, setting);
        }

        public zaltaZo.Data.Enums.ResultEnumStatus SetSogoSyokenData(zaltaZo.Data.Models.TsuchihyoDataContext dc, DataTable sogoSyoken, CurrentSettingValues setting)
        {
            return this.hyokaSogoSyokenItiranLogicBl.SetSogoSyokenData(dc, sogoSyoken, setting);
        }

        public XElement GetCustomReportSettingXML(string pageCode, CurrentSettingValues setting)
        {
            return ((zaltaZo.Common.Logics.IBaseLogic)this.hyokaSogoSyokenItiranLogicBl).GetCustomReportSettingXML(pageCode, setting);
        }

        public bool IsDataLockOfGakki(CurrentSettingValues setting)
        {
            return ((zaltaZo.Common.Logics.IBaseLogic)this.hyokaSogoSyokenItiranLogicBl).IsDataLockOfGakki(setting);
        }
        /// <summary>
        /// Stores the flag in the logic object; this class keeps no copy of it.
        /// </summary>
        public void SetBoolIsDataLock(bool flag)
        {
            ((zaltaZo.Common.Logics.IBaseLogic)this.hyokaSogoSyokenItiranLogicBl).SetBoolIsDataLock(flag);
        }
        public List<SOGO_SYOKEN_DAT> GetCaheDataByClassOfSogoSyoken(zaltaZo.Data.Models.TsuchihyoDataContext dc, int classCd)
        {
            return ((zaltaZo.Common.Logics.IBaseLogic)this.hyokaSogoSyokenItiranLogicBl).GetCaheDataByClassOfSogoSyoken(dc, classCd);
        }
    }
}
