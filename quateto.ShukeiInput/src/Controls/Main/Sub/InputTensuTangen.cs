/*
 * Lets the user enter the viewpoint scores of every child in the class for the one unit chosen in
 * the left navi. InitializeLoadData narrows the term's units to that unit, and SetupGrid adds its
 * columns to the right grid. LoadGridData binds the children to the left grid and a DataTable of
 * their scores to the right grid. Saving recomputes the total column first, then writes the table,
 * then reloads the class's score cache.
 */
using System.Collections.Generic;
using System.Data;
using quateto.Common.Controls.Main.Navi;
using quateto.ShukeiInput.Controls.Main.Navi;
using quateto.ShukeiInput.Logics;
using zaltaZo.Data.Entities;
using zaltaZo.Data.Enums;

namespace quateto.ShukeiInput.Controls.Main.Sub
{
    /// <summary>
    /// 得点入力（単元入力）：選択した単元の観点別得点をクラス全員分入力する
    /// </summary>
    public class InputTensuTangen : SubInputBase
    {
        /// <summary>
        /// Holds zero or one unit, as set by InitializeLoadData.
        /// </summary>
        private List<TangenHasKantenData> _tangenKantenData;
        private DataTable _dtTokuten;

        private InputTensuTangenLogic InputTensuTangenLogic = new InputTensuTangenLogic(BLCLSID.InputTensuTangenLogic);

        public InputTensuTangen(LeftNavi uctlLeftNavi, RightNaviInput uctlRightNavi)
            : base(uctlLeftNavi, uctlRightNavi, "得点入力（単元入力）", SUB_PAGE_CODE.INPUT_TENSU)
        {
            // Keys 1 to 4 paste "1" to "4"; keys outside that range do nothing.
            this.RightNaviChanged += (sender, e) => PasteKeyboardValue(e, RIGHTNAVI_INPUT_EVENT_TYPE.NUMBER_INPUT, "1", "2", "3", "4");
        }

        protected override void InitializeLoadData()
        {
            // 左ナビで選択された単元のみ
            List<TangenHasKantenData> all = InputTensuTangenLogic.GetTangenHasKantenData(GetCacheOfTangenData, GetCacheOfKantenMaster, _CurrentSettingValues);
            TangenHasKantenData select = InputTensuTangenLogic.GetTangenHasKantenSelect(all, _CurrentSettingValues.TangenCd);
            // When no unit matches TangenCd, the list is empty, so SetupGrid adds no unit columns
            // instead of failing on null.
            _tangenKantenData = select == null ? new List<TangenHasKantenData>() : new List<TangenHasKantenData> { select };
        }

        protected override void SetupGrid()
        {
            base.SetupGrid();
            InputTensuTangenLogic.SetScaleOfGrid(_CurrentSettingValues);
            // This loop runs at most once, because the list holds at most one unit.
            foreach (TangenHasKantenData tangen in _tangenKantenData)
            {
                // This screen adds no columns to the left grid itself.
                InputTensuTangenLogic.AddDataColumn(this.ugdRight.DisplayLayout.Bands[0], null, false, false, tangen, GetCacheOfTangenSyosetumonDataOfRaw, _CurrentSettingValues);
            }
        }

        protected override bool LoadGridData()
        {
            List<JidoTokutenData> jidoTokuten = InputTensuTangenLogic.GetJidoRawTokutenData(GetCacheOfTangenData, GetCacheOfTokutenData, GetCacheOfJidoData, _CurrentSettingValues);
            _dtTokuten = InputTensuTangenLogic.GetTokutenData(jidoTokuten, GetCacheOfJidoData, _tangenKantenData, _CurrentSettingValues);
            this.ugdLeft.DataSource = GetCacheOfJidoData;
            this.ugdRight.DataSource = _dtTokuten;
            return true;
        }

        protected override void BeforeSaveTokuten()
        {
            // With a single unit, the column names have no suffix: HAITEN_GOKEI and HAITEN_01 to
            // HAITEN_08.
            SetTokutenGokei(_dtTokuten, string.Empty);
        }

        protected override bool SaveTokutenData()
        {
            return InputTensuTangenLogic.SetTokutenData(_dcOfShukei, _dtTokuten, _CurrentSettingValues);
        }

        protected override void UpdateTokutenCache()
        {
            // Reloaded only after a commit, because SaveData calls this only then.
            _quatetoCache.AppRecodeData.TokutenData = InputTensuTangenLogic.GetCaheDataByClassOfTokuten(_dcOfShukei, _CurrentSettingValues.ClassCd);
        }
    }
}
