using System.Collections.Generic;
using System.Data;
using quateto.Common.Logics;
using zaltaZo.Data.Entities;
using zaltaZo.Data.Enums;
using zaltaZo.Shien.Logics;

namespace quateto.Shien.Logics
{
    /// <summary>
    /// Wrapper for the name labels (名前シール): label sheet types and the label data of the
    /// chosen pupils. Every method forwards to the business logic created from the logic id.
    /// </summary>
    public class SienNameSealLogic
    {
        private ISienNameSealLogic sienNameSealLogicBl;

        public SienNameSealLogic(BLCLSID logicId)
        {
            sienNameSealLogicBl = (ISienNameSealLogic)BLLogicLoader.GetBLFactory().CreateObject(logicId);
        }

        public List<LabelSealTypeData> GetLabelSealTypeList()
        {
            return sienNameSealLogicBl.GetLabelSealTypeList();
        }

        public LabelSealTypeData GetLabelSealTypeData(int type)
        {
            return sienNameSealLogicBl.GetLabelSealTypeData(type);
        }

        public List<JidoData> GetJidoDataBySelected(List<JidoData> jidoData, CurrentSettingValues setting)
        {
            return sienNameSealLogicBl.GetJidoDataBySelected(jidoData, setting);
        }

        public DataTable CreateJidoSealData(List<JidoData> jidoData, NameSealSettingValue sealSetting, CurrentSettingValues setting)
        {
            return sienNameSealLogicBl.CreateJidoSealData(jidoData, sealSetting, setting);
        }
    }
}
