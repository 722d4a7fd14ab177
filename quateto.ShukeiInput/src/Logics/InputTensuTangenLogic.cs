/*
 * A thin front for unit-based score entry: the constructor asks the BL factory for a logic object
 * by id and casts it to IInputTensuTangenLogic, and nearly every method passes its arguments to
 * that object and returns its result unchanged. Only AddDataColumn does more. It gets column
 * settings from the logic object, adds them to the grid band as unbound columns, and then sets the
 * band's default row height from the logic object's grid scale data.
 */
using System.Collections.Generic;
using System.Data;
using System.Transactions;
using quateto.Common.Logics;
using zaltaZo.Common.Misc;
using zaltaZo.Data.Entities;
using zaltaZo.Data.Models;
using zaltaZo.Data.Enums;
using zaltaZo.ShukeiInput.Logics;
using zaltaZo.Common.Logics;
using Infragistics.Win.UltraWinGrid;
using Infragistics.Win;

namespace quateto.ShukeiInput.Logics
{
    /// <summary>
    /// 単元別点数入力用の検索などを行います。
    /// </summary>
    public class InputTensuTangenLogic
    {
        /// <summary>
        /// Every call goes to this one instance created in the constructor, so any state the
        /// implementation keeps is shared by all methods of this wrapper.
        /// </summary>
        private IInputTensuTangenLogic inputTensuTangenLogicBl;
        public InputTensuTangenLogic(BLCLSID logicId)
        {
            // The cast throws if the object the factory creates for logicId does not implement
            // IInputTensuTangenLogic.
            inputTensuTangenLogicBl = (IInputTensuTangenLogic)BLLogicLoader.GetBLFactory().CreateObject(logicId);
        }

        public void SetScaleOfGrid(CurrentSettingValues setting)
        {
            inputTensuTangenLogicBl.SetScaleOfGrid(setting);
        }

        public void AddDataColumn(UltraGridBand band, Appearance rightAdjust, bool isTotal, bool light, TangenHasKantenData tangenKantenData,
            List<TANGEN_SYOSETUMON_DAT> syosetumonDataList, CurrentSettingValues setting)
        {
            // The column list is built by the logic object from the unit, its viewpoints and the
            // sub-question rows, and is only handed on to the grid here.
            List<AddGridColumnSetting> dataset = inputTensuTangenLogicBl.AddDataColumn(tangenKantenData, syosetumonDataList, setting);

            // PGヘッダ情報列の追加
            FormCommonLogic.AddUnboundGridColumn(dataset, band, rightAdjust, !light, isTotal, light);

            // Row height is read after the columns are added and comes from whatever scale data
            // the logic object holds at this point.
            band.Override.DefaultRowHeight = inputTensuTangenLogicBl.GetGridScaleData().DEFAULT_HEIGHT;
        }

        public List<TangenHasKantenData> GetTangenHasKantenData(List<TangenData> tangenData, List<KantenData> kantenData, CurrentSettingValues setting)
        {
            return inputTensuTangenLogicBl.GetTangenHasKantenData(tangenData, kantenData, setting);
        }

        public TangenHasKantenData GetTangenHasKantenSelect(List<TangenHasKantenData> tangenHasKantenData, string tangenCd)
        {
            return inputTensuTangenLogicBl.GetTangenHasKantenSelect(tangenHasKantenData, tangenCd);
        }

        public DataTable GetTokutenData(List<JidoTokutenData> jidoTokutenData, List<JidoData> jidoData, List<TangenHasKantenData> tangenKantenData, CurrentSettingValues setting)
        {
            return inputTensuTangenLogicBl.GetTokutenData(jidoTokutenData, jidoData, tangenKantenData, setting);
        }

        public DataTable GetTokutenDataTableCopy(List<JidoData> jidoData, List<TangenHasKantenData> tangenKantenData, CurrentSettingValues setting, DataTable dataTableOrg)
        {
            return inputTensuTangenLogicBl.GetTokutenDataTableCopy(jidoData, tangenKantenData, setting, dataTableOrg);
        }

        public bool SetTokutenData(ShukeiDataContext dc, DataTable tokutenData, CurrentSettingValues setting)
        {
            return inputTensuTangenLogicBl.SetTokutenData(dc, tokutenData, setting);
        }

        public List<JidoTokutenData> GetJidoRawTokutenData(List<TangenData> tangenData, List<TOKUTEN_DAT> tokutenData, List<JidoData> jidoData, CurrentSettingValues setting)
        {
            return inputTensuTangenLogicBl.GetJidoRawTokutenData(tangenData, tokutenData, jidoData, setting);
        }

        public bool IsDataLockOfGakki(CurrentSettingValues setting)
        {
            return inputTensuTangenLogicBl.IsDataLockOfGakki(setting);
        }

        /// <summary>
        /// The wrapper keeps no lock flag of its own; the flag is only passed on to the logic
        /// object.
        /// </summary>
        public void SetBoolIsDataLock(bool flag)
        {
            inputTensuTangenLogicBl.SetBoolIsDataLock(flag);
        }

        public List<TOKUTEN_DAT> GetCaheDataByClassOfTokuten(ShukeiDataContext dc, int classCd)
        {
            return inputTensuTangenLogicBl.GetCaheDataByClassOfTokuten(dc, classCd);
        }
    }
}
