/*
 * Wraps a business-logic object for custom bunrei settings, created from a BLCLSID in the
 * constructor. Grid-data reading, writing and class-name lookup are forwarded to it, each keyed by
 * an XML file path plus gakunen and class codes. AddDataColumnLeft adds the object's column
 * settings to an UltraGrid band as unbound columns and then fixes the row height at 70 instead of
 * reading it from the object.
 */
using System.Collections.Generic;
using System.Data;
using zaltaZo.Data.Enums;
using zaltaZo.Data.Entities;
using zaltaZo.Settei.Logics;
using quateto.Common.Logics;
using Infragistics.Win.UltraWinGrid;
using Infragistics.Win;

namespace quateto.Settei.Logics
{
    public class SetteiCustomBunreiLogic
    {
        /// <summary>
        /// ロジッククラス
        /// </summary>
        protected ISetteiCustomBunreiLogic setteiCustomBunreiLogicBl;

        /// <summary>
        /// コンストラクタ
        /// </summary>
        /// <param name="logicId">ロジッククラスID</param>
        public SetteiCustomBunreiLogic(BLCLSID logicId)
        {
            // An explicit cast to ISetteiCustomBunreiLogic, so a BL class without that interface
            // fails here with InvalidCastException rather than later.
            this.setteiCustomBunreiLogicBl = (ISetteiCustomBunreiLogic)BLLogicLoader.GetBLFactory().CreateObject(logicId);
        }

        /// <summary>
        /// グリッドのスケール値を設定
        /// </summary>
        /// <param name="setting">会計年度、帳票種類、学年コード、クラスコード、職員コード</param>
        public void SetScaleOfGrid(CurrentSettingValues setting)
        {
            this.setteiCustomBunreiLogicBl.SetScaleOfGrid(setting);
        }

        /// <summary>
        /// グリッドに項目を追加
        /// </summary>
        /// <param name="band">グリッドのバンド</param>
        /// <param name="rightAdjust">右位置調整用の枠</param>
        /// <param name="isTotal">合計欄か</param>
        /// <param name="light">ライトか</param>
        public void AddDataColumnLeft(UltraGridBand band, Appearance rightAdjust, bool isTotal, bool light)
        {
            // グリッドに項目を追加
            List<zaltaZo.Common.Misc.AddGridColumnSetting> setList = this.setteiCustomBunreiLogicBl.AddDataColumnLeft();
            // Columns are added first, then the height. Unlike the class and hyokakijyun wrappers,
            // the height here does not depend on SetScaleOfGrid or on any grid scale data.
            FormCommonLogic.AddUnboundGridColumn(setList, band, rightAdjust, !light, isTotal, light);

            // デフォルトの高さを変更 (STN変更、マジックナンバー使用)
            band.Override.DefaultRowHeight = 70;
        }

        public DataTable CreateCustomBunreiForGridData(string xmlFilePath, int gakunenCd, int classCd)
        {
            return this.setteiCustomBunreiLogicBl.CreateCustomBunreiForGridData(xmlFilePath, gakunenCd, classCd);
        }

        /// <summary>
        /// The DataTable is passed by reference and not copied in this wrapper, and the bool comes
        /// back from the BL object as it is.
        /// </summary>
        public bool WriteBunreiForGridData(string xmlFilePath, int gakunenCd, int classCd, DataTable dtCustomBunreiData)
        {
            return this.setteiCustomBunreiLogicBl.WriteBunreiForGridData(xmlFilePath, gakunenCd, classCd, dtCustomBunreiData);
        }

        /// <summary>
        /// The dictionary is keyed by int codes with string values, and only gakunenCd narrows the
        /// lookup, not a class code.
        /// </summary>
        public Dictionary<int, string> GetClassNameList(string xmlFilePath, int gakunenCd)
        {
            return this.setteiCustomBunreiLogicBl.GetClassNameList(xmlFilePath, gakunenCd);
        }
    }
}
