/*
 * Wraps a business-logic object for class assignment settings and forwards almost every call to it
 * unchanged. The constructor picks that object by a BLCLSID through the BL factory.
 * AddDataColumnLeft is the one method with work of its own: it asks the object for column
 * settings, adds them to an UltraGrid band as unbound columns, and then sets the band's default
 * row height from the object's grid scale data. Every call goes to the single BL instance created
 * in the constructor, so any state that instance keeps is shared by all calls made through one
 * wrapper.
 */
using System.Collections.Generic;
using zaltaZo.Common.Logics;
using zaltaZo.Data.Entities;
using zaltaZo.Data.Enums;
using zaltaZo.Data.Models;
using zaltaZo.Settei.Logics;
using quateto.Common.Logics;
using Infragistics.Win.UltraWinGrid;

namespace quateto.Settei.Logics
{
    public class SetteiClassLogic
    {
        /// <summary>
        /// Assigned once in the constructor and never reassigned, so each public method below talks
        /// to the same BL instance.
        /// </summary>
        private ISetteiClassLogic setteiClassLogicBl;

        /// <summary>
        /// コンストラクタ
        /// </summary>
        /// <param name="logicId">クラス分け設定のロジッククラスID</param>
        public SetteiClassLogic(BLCLSID logicId)
        {
            // The factory result is cast to ISetteiClassLogic, so a class behind logicId that
            // lacks the interface throws InvalidCastException here. A null result would leave the
            // field null, and the first forwarded call would then throw NullReferenceException.
            this.setteiClassLogicBl = (ISetteiClassLogic)BLLogicLoader.GetBLFactory().CreateObject(logicId);
        }

        public void SetScaleOfGrid(CurrentSettingValues setting)
        {
            this.setteiClassLogicBl.SetScaleOfGrid(setting);
        }

        public void AddDataColumnLeft(UltraGridBand band, Infragistics.Win.Appearance rightAdjust, bool isTotal, bool light, List<KyokaData> kyokaData)
        {
            // グリッドに項目を追加
            List<zaltaZo.Common.Misc.AddGridColumnSetting> setList = this.setteiClassLogicBl.AddDataColumnLeft(kyokaData);
            // Columns are added before the row height is set. The fourth and sixth arguments are
            // always !light and light, so exactly one of those two flags is true on every call.
            FormCommonLogic.AddUnboundGridColumn(setList, band, rightAdjust, !light, isTotal, light);

            /* > STNクラスの高さ変更 */
            // デフォルトの高さを変更
            band.Override.DefaultRowHeight = this.setteiClassLogicBl.GetGridScaleData().DEFAULT_HEIGHT;
            /* < STNクラスの高さ変更 */
        }

        public List<ClassAssignData> GetClassAssignDataByTeacher(ConfigDataContext dc, CurrentSettingValues setting)
        {
            return this.setteiClassLogicBl.GetClassAssignDataByTeacher(dc, setting);
        }

        public List<ClassAssignData> GetClassAssignDataByGakunen(ConfigDataContext dc, CurrentSettingValues setting)
        {
            return this.setteiClassLogicBl.GetClassAssignDataByGakunen(dc, setting);
        }

        /// <summary>
        /// This overload works on a list already in memory rather than on a ConfigDataContext. The
        /// compiler picks between the two GetClassAssignDataByClassId overloads by the type of the
        /// first argument.
        /// </summary>
        public List<ClassAssignData> GetClassAssignDataByClassId(List<ClassAssignData> allClassSetting, CurrentSettingValues setting)
        {
            return this.setteiClassLogicBl.GetClassAssignDataByClassId(allClassSetting, setting);
        }

        public bool IsRegistClassAssignByTeacher(List<ClassAssignData> classSettingData, CurrentSettingValues setting)
        {
            return this.setteiClassLogicBl.IsRegistClassAssignByTeacher(classSettingData, setting);
        }

        public List<KyokaData> GetKyokaDataByGakunen(List<KyokaData> kyokaData, CurrentSettingValues setting)
        {
            return this.setteiClassLogicBl.GetKyokaDataByGakunen(kyokaData, setting);
        }

        public List<SetteiClassGridData> CreateClassSettingForGridData(List<ClassAssignData> classAssignData, List<KyokaData> kyokaData, CurrentSettingValues setting)
        {
            return this.setteiClassLogicBl.CreateClassSettingForGridData(classAssignData, kyokaData, setting);
        }

        /// <summary>
        /// This is the data-context form of GetClassAssignDataByClassId. Its result has the same
        /// list type that the in-memory overload accepts as input.
        /// </summary>
        public List<ClassAssignData> GetClassAssignDataByClassId(ConfigDataContext dc, CurrentSettingValues setting)
        {
            return this.setteiClassLogicBl.GetClassAssignDataByClassId(dc, setting);
        }

        public bool IsUsedClassTannin(List<ClassAssignData> classSettingData)
        {
            return this.setteiClassLogicBl.IsUsedClassTannin(classSettingData);
        }

        public bool IsUsedKyoka(List<ClassAssignData> classSettingData, int kyokaCd)
        {
            return this.setteiClassLogicBl.IsUsedKyoka(classSettingData, kyokaCd);
        }

        public bool SetClassAssignData(ConfigDataContext dc, List<SetteiClassGridData> settingGridData, CurrentSettingValues setting)
        {
            return this.setteiClassLogicBl.SetClassAssignData(dc, settingGridData, setting);
        }

        public bool SetWizClassAssignData(ConfigDataContext dc, ClassAssignData classSetting, CurrentSettingValues setting)
        {
            return this.setteiClassLogicBl.SetWizClassAssignData(dc, classSetting, setting);
        }

        /// <summary>
        /// isUpdate is passed by reference, so the BL object can change the caller's variable. The
        /// return type is a nullable byte, so callers have to handle a null result.
        /// </summary>
        public byte? GetValueOfIndex(string value, ref bool isUpdate)
        {
            return this.setteiClassLogicBl.GetValueOfIndex(value, ref isUpdate);
        }

        public List<CLASS_ASSIGN_DAT> GetCaheDataOfClassAssign(ConfigDataContext dc)
        {
            return this.setteiClassLogicBl.GetCaheDataOfClassAssign(dc);
        }

        public List<KyokaData> GetKyokaEachOfGakunen()
        {
            return this.setteiClassLogicBl.GetKyokaEachOfGakunen();
        }

        public List<ClassAssignData> GetKumiDataList()
        {
            return this.setteiClassLogicBl.GetKumiDataList();
        }

        public List<KyokaData> GetKyokaData()
        {
            return this.setteiClassLogicBl.GetKyokaData();
        }

    }
}
