/*
 * Views the business-logic object that the base class builds as
 * IHyokaSogoGakusyuJikanYourokuLogic. It forwards term lists, grid-data creation, saving, report
 * settings and data-lock checks to that object. Nothing is computed here; each result is whatever
 * that object returns.
 */
using quateto.Common.Logics;
using zaltaZo.Data.Entities;
using System.Collections.Generic;
using System.Data;
using System.Xml.Linq;

namespace quateto.TsuchihyoInput.Logics
{
    public class HyokaSogoGakusyuJikanYourokuLogic : HyokaSogoGakusyuJikanItiranLogic
    {
        zaltaZo.TsuchihyoInput.Logics.IHyokaSogoGakusyuJikanYourokuLogic hyokaSogoGakusyuJikanYourokuLogicBl = null;

        public HyokaSogoGakusyuJikanYourokuLogic(zaltaZo.Data.Enums.BLCLSID logicId)
            : base(logicId)
        {
            // Explicit cast: the constructor throws InvalidCastException if the base class's
            // object lacks this interface.
            this.hyokaSogoGakusyuJikanYourokuLogicBl = (zaltaZo.TsuchihyoInput.Logics.IHyokaSogoGakusyuJikanYourokuLogic)this.hyokaSogoGakusyuJikanItiranLogicBl;
        }

        public DataTable GetGakkiListData(CurrentSettingValues setting)
        {
            return this.hyokaSogoGakusyuJikanYourokuLogicBl.GetGakkiListData(setting);
        }
        public DataTable CreateCustomTuutiKomokuForGridData(List<zaltaZo.Data.Entities.JidoSidoTuutiData> jidoSidoTuutiData, List<zaltaZo.Data.Entities.UserCustomKomokuData> customTypeData, List<zaltaZo.Data.Entities.JidoData> jidoData, CurrentSettingValues setting, bool isJidoAll)
        {
            return this.hyokaSogoGakusyuJikanYourokuLogicBl.CreateCustomTuutiKomokuForGridData(jidoSidoTuutiData, customTypeData, jidoData, setting, isJidoAll);
        }
        public zaltaZo.Data.Enums.ResultEnumStatus SetSogoGakusyuJikanData(zaltaZo.Data.Models.TsuchihyoDataContext dc, DataTable customGridData, CurrentSettingValues setting)
        {
            return this.hyokaSogoGakusyuJikanYourokuLogicBl.SetSogoGakusyuJikanData(dc, customGridData, setting);
        }
        /// <summary>
        /// Declared new, so it replaces the base member only when called through a reference typed
        /// as this class; a base-typed reference still runs the base version.
        /// </summary>
        public new List<DataLockData> GetDataLockList(string dataLock)
        {
            return ((zaltaZo.Common.Logics.IBaseLogic)this.hyokaSogoGakusyuJikanYourokuLogicBl).GetDataLockList(dataLock);
        }
        public new XElement GetYourokuReportSettingXML(string pageCode, CurrentSettingValues setting)
        {
            return ((zaltaZo.Common.Logics.IBaseLogic)this.hyokaSogoGakusyuJikanYourokuLogicBl).GetYourokuReportSettingXML(pageCode, setting);
        }
        /// <summary>
        /// Takes an explicit term number. Like the other new members, it reaches the object through
        /// IBaseLogic, which the object must implement or the call throws.
        /// </summary>
        public new bool IsDataLockOfGakki(CurrentSettingValues setting, int gakki)
        {
            return ((zaltaZo.Common.Logics.IBaseLogic)this.hyokaSogoGakusyuJikanYourokuLogicBl).IsDataLockOfGakki(setting, gakki);
        }
    }
}
