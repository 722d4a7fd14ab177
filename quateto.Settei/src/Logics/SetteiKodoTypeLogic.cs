/*
 * Builds on the shared custom-type wrapper for a kind of evaluation item whose definitions come
 * from XML. The constructor narrows the base class's business-logic reference to a more specific
 * interface. The XML read and write methods, the text-data method and the path lookup all delegate
 * to that narrowed reference. The two overrides send the base operations through it as well.
 */
using System.Collections.Generic;
using System.Xml.Linq;

using zaltaZo.Data.Models;
using zaltaZo.Settei.Logics;
using zaltaZo.Data.Enums;
using zaltaZo.Data.Entities;

namespace quateto.Settei.Logics
{
    public class SetteiKodoTypeLogic : SetteiCustomTypeLogic
    {
        private ISetteiKodoTypeLogic setteiKodoTypeLogicBl = null;
        public SetteiKodoTypeLogic(BLCLSID logicId) : base(logicId)
        {
            // The base constructor runs before this body, so setteiCustomTypeLogicBl is already
            // set here. If the object built from this logic id does not implement
            // ISetteiKodoTypeLogic, the cast throws InvalidCastException.
            setteiKodoTypeLogicBl = (ISetteiKodoTypeLogic)setteiCustomTypeLogicBl;
        }

        public override List<UserCustomKomokuData> GetDefaultCustomTypeDataTypeList()
        {
            return setteiKodoTypeLogicBl.GetDefaultCustomTypeDataTypeList();
        }
        public XElement GetTuutiKodoKantenTextData()
        {
            return setteiKodoTypeLogicBl.GetTuutiKodoKantenTextData();
        }
        /// <summary>
        /// XMLファイルから観点情報を取得する。
        /// </summary>
        /// <param name="xelm"></param>
        /// <param name="defaultTypeData"></param>
        /// <param name="setting"></param>
        /// <param name="initFlag"></param>
        /// <returns></returns>
        public List<UserCustomKomokuData> GetCustomTypeDataXML(XElement xelm, List<UserCustomKomokuData> defaultTypeData, CurrentSettingValues setting, bool initFlag)
        {
            // defaultTypeData is passed through with the XML element. initFlag separates the first
            // load from a reload after the screen changes.
            return setteiKodoTypeLogicBl.GetCustomTypeDataXML(xelm, defaultTypeData, setting, initFlag);
        }
        public override bool SetCustomTypeDataXML(XElement xelm, List<UserCustomKomokuData> customTypeData, CurrentSettingValues setting)
        {
            // This overrides the base write so that saving the XML goes through the narrowed
            // interface.
            return setteiKodoTypeLogicBl.SetCustomTypeDataXML(xelm, customTypeData, setting);
        }
        
        public string GetXMLPathOfYourokuHyokaItemSetting(string fileName)
        {
            return setteiKodoTypeLogicBl.GetXMLPathOfYourokuHyokaItemSetting(fileName);
        }
    }
}
