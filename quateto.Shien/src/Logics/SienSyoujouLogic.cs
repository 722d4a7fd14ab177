using System.Collections.Generic;
using System.Data;
using quateto.Common.Logics;
using zaltaZo.Data.Entities;
using zaltaZo.Data.Enums;
using zaltaZo.Shien.Logics;

namespace quateto.Shien.Logics
{
    /// <summary>
    /// Wrapper for the certificates (賞状): certificate types and the certificate data of the
    /// chosen pupils. Every method forwards to the business logic created from the logic id.
    /// </summary>
    public class SienSyoujouLogic
    {
        private ISienSyoujouLogic sienSyoujouLogicBl;

        public SienSyoujouLogic(BLCLSID logicId)
        {
            sienSyoujouLogicBl = (ISienSyoujouLogic)BLLogicLoader.GetBLFactory().CreateObject(logicId);
        }

        public List<SyoujouTypeData> GetSyoujouTypeList()
        {
            return sienSyoujouLogicBl.GetSyoujouTypeList();
        }

        public SyoujouTypeData GetSyoujouDivisionTypeData(int type)
        {
            return sienSyoujouLogicBl.GetSyoujouDivisionTypeData(type);
        }

        public List<JidoData> GetJidoDataBySelected(List<JidoData> jidoData, CurrentSettingValues setting)
        {
            return sienSyoujouLogicBl.GetJidoDataBySelected(jidoData, setting);
        }

        /// <summary>
        /// 選択した児童の賞状データを作成
        /// </summary>
        public DataTable CreateJidoSyoujouData(List<JidoData> jidoData, SyoujouSettingValue syoujouSetting, CurrentSettingValues setting)
        {
            return sienSyoujouLogicBl.CreateSyoujouData(jidoData, syoujouSetting, setting);
        }
    }
}
