/*
 * Extends HyokaSogoSyokenItiranLogic by viewing the same logic object as
 * IHyokaSogoSyokenJidoLogic. It forwards term lists, grid-data creation with an isJidoAll switch,
 * saving and lock queries to that object.
 */
using quateto.Common.Logics;
using zaltaZo.Data.Entities;
using zaltaZo.Data.Models;
using System.Collections.Generic;
using System.Data;

namespace quateto.TsuchihyoInput.Logics
{
    public class HyokaSogoSyokenJidoLogic : HyokaSogoSyokenItiranLogic
    {
        zaltaZo.TsuchihyoInput.Logics.IHyokaSogoSyokenJidoLogic hyokaSogoSyokenJidoLogicBl = null;

        public HyokaSogoSyokenJidoLogic(zaltaZo.Data.Enums.BLCLSID logicId)
            : base(logicId)
        {
            // Reuses the base class's instance rather than creating another, so state set through
            // either class is shared. The explicit cast throws InvalidCastException if the object
            // lacks the interface.
            this.hyokaSogoSyokenJidoLogicBl = (zaltaZo.TsuchihyoInput.Logics.IHyokaSogoSyokenJidoLogic)this.hyokaSogoSyokenItiranLogicBl;
        }

        public DataTable GetGakkiListData(CurrentSettingValues setting)
        {
            return this.hyokaSogoSyokenJidoLogicBl.GetGakkiListData(setting);
        }

        /// <summary>
        /// These overloads add isJidoAll and sit beside the base three-argument versions, which
        /// still go through the base interface.
        /// </summary>
        public DataTable CreateSogoSyokenForGridData(List<zaltaZo.Data.Models.SOGO_SYOKEN_DAT> cacheData, List<JidoData> jidoData, CurrentSettingValues setting, bool isJidoAll)
        {
            return this.hyokaSogoSyokenJidoLogicBl.CreateSogoSyokenForGridData(cacheData, jidoData, setting, isJidoAll);
        }
        public DataTable CreateSogoSyokenForGridData(zaltaZo.Data.Models.TsuchihyoDataContext dc, List<JidoData> jidoData, CurrentSettingValues setting, bool isJidoAll)
        {
            return this.hyokaSogoSyokenJidoLogicBl.CreateSogoSyokenForGridData(dc, jidoData, setting, isJidoAll);
        }

        /// <summary>
        /// Same signature as the base member, so it hides it: a base-typed reference calls the base
        /// version.
        /// </summary>
        public zaltaZo.Data.Enums.ResultEnumStatus SetSogoSyokenData(zaltaZo.Data.Models.TsuchihyoDataContext dc, DataTable sogoSyoken, CurrentSettingValues setting)
        {
            return this.hyokaSogoSyokenJidoLogicBl.SetSogoSyokenData(dc, sogoSyoken, setting);
        }

        public List<DataLockData> GetDataLockList(string dataLock)
        {
            return ((zaltaZo.Common.Logics.IBaseLogic)this.hyokaSogoSyokenJidoLogicBl).GetDataLockList(dataLock);
        }

        /// <summary>
        /// Overloads the base one-argument check with an explicit term number.
        /// </summary>
        public bool IsDataLockOfGakki(CurrentSettingValues setting, int gakki)
        {
            return ((zaltaZo.Common.Logics.IBaseLogic)this.hyokaSogoSyokenJidoLogicBl).IsDataLockOfGakki(setting, gakki);
        }
    }
}
