/*
 * Builds on the shared custom-type wrapper, narrowing its business-logic reference to a more
 * specific interface. The default item list and the XML path lookup both go through that narrowed
 * reference.
 */
using System.Collections.Generic;

using zaltaZo.Data.Models;
using zaltaZo.Settei.Logics;
using zaltaZo.Data.Enums;
using zaltaZo.Data.Entities;


namespace quateto.Settei.Logics
{
    public class SetteiSogoGakusyuJikanTypeLogic : SetteiCustomTypeLogic
    {
        private ISetteiSogoGakusyuJikanTypeLogic setteiSogoGakusyuJikanTypeLogicBl = null;
        public SetteiSogoGakusyuJikanTypeLogic(BLCLSID logicId) : base(logicId)
        {
            // The base constructor has already run, so the inherited field is set. An object of
            // the wrong type makes this cast throw InvalidCastException.
            setteiSogoGakusyuJikanTypeLogicBl = (ISetteiSogoGakusyuJikanTypeLogic)setteiCustomTypeLogicBl;
        }

        public override List<UserCustomKomokuData> GetDefaultCustomTypeDataTypeList()
        {
            return setteiSogoGakusyuJikanTypeLogicBl.GetDefaultCustomTypeDataTypeList();
        }
        
        public string GetXMLPathOfYourokuHyokaItemSetting(string fileName)
        {
            // The path is built by the business logic from the file name passed in.
            return setteiSogoGakusyuJikanTypeLogicBl.GetXMLPathOfYourokuHyokaItemSetting(fileName);
        }
    }
}
