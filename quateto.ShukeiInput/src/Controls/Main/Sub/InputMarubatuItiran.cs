/*
 * Input screen for marking each sub-question of the selected unit right or wrong for the whole
 * class, with pupils in the left grid and a DataTable of marks in the right. Two logic objects
 * share the work: the list logic sets up columns, builds the table and saves it. The per-pupil
 * logic reads the pupils' sub-question scores, totals them after a save and refreshes the cache.
 * The right navi's mini keyboard pastes mark symbols through the RightNaviChanged handler.
 */
using System.Collections.Generic;
using System.Data;
using System.Windows;
using quateto.Common.Controls.Main.Navi;
using quateto.ShukeiInput.Controls.Main.Navi;
using quateto.ShukeiInput.Logics;
using zaltaZo.Data.Constants;
using zaltaZo.Data.Entities;
using zaltaZo.Data.Enums;

namespace quateto.ShukeiInput.Controls.Main.Sub
{
    /// <summary>
    /// 問題ごとの○×入力（一覧）：クラス全員の、選択単元の小問ごとの正誤を一覧で入力する
    /// </summary>
    public class InputMarubatuItiran : SubInputBase
    {
        /// <summary>
        /// Table bound to the right grid; SaveTokutenData passes this same object to the list
        /// logic.
        /// </summary>
        private DataTable _dtTokuten;

        private InputMarubatuItiranLogic InputMarubatuItiranLogic = new InputMarubatuItiranLogic(BLCLSID.InputMarubatuItiranLogic);
        private InputMarubatuJidoLogic InputMarubatuJidoLogic = new InputMarubatuJidoLogic(BLCLSID.InputMarubatuJidoLogic);

        public InputMarubatuItiran(LeftNavi uctlLeftNavi, RightNaviInput uctlRightNavi)
            : base(uctlLeftNavi, uctlRightNavi, "○×入力（一覧）", SUB_PAGE_CODE.INPUT_MARUBATU)
        {
            // Every right navi event goes to PasteKeyboardValue with the mark-input event type and
            // the symbols MARU_KIGO, BATU_KIGO and SANKAKU_KIGO.
            this.RightNaviChanged += (sender, e) => PasteKeyboardValue(e, RIGHTNAVI_INPUT_EVENT_TYPE.MARUBATU_INPUT, Constants.MARU_KIGO, Constants.BATU_KIGO, Constants.SANKAKU_KIGO);
        }

        public override void InitializeRightNavi()
        {
            base.InitializeRightNavi();
            // Shows the mini keyboard whose key presses reach the RightNaviChanged handler set in
            // the constructor.
            this._rightNavi.fncMiniKeybord.Visibility = Visibility.Visible;
        }

        protected override void SetupGrid()
        {
            base.SetupGrid();
            InputMarubatuItiranLogic.SetScaleOfGrid(_CurrentSettingValues);
            // Left columns come from GetSetumonKantenData applied to the unit sub-question cache,
            // while the right columns take that cache directly.
            InputMarubatuItiranLogic.AddDataColumnLeft(this.ugdLeft.DisplayLayout.Bands[0], null, false, false, InputMarubatuItiranLogic.GetSetumonKantenData(GetCacheOfTangenSyosetumonData));
            InputMarubatuItiranLogic.AddDataColumnRight(this.ugdRight.DisplayLayout.Bands[0], null, false, false, GetCacheOfTangenSyosetumonData, _CurrentSettingValues);
        }

        protected override bool LoadGridData()
        {
            // Scores are read by the per-pupil logic and turned into the grid table by the list
            // logic.
            List<JidoTokutenData> jidoTokuten = InputMarubatuJidoLogic.GetJidoTokutenData(GetCacheOfTokutenSyosetumonData, GetCacheOfJidoData, _CurrentSettingValues);
            _dtTokuten = InputMarubatuItiranLogic.CreateTokutenForGridData(jidoTokuten, GetCacheOfTangenSyosetumonData, GetCacheOfJidoData, _CurrentSettingValues);
            this.ugdLeft.DataSource = GetCacheOfJidoData;
            this.ugdRight.DataSource = _dtTokuten;
            return true;
        }

        protected override bool SaveTokutenData()
        {
            // The pupil list is read once so both save steps work on the same list.
            List<JidoData> jido = GetCacheOfJidoData;
            // 小問ごとの得点を保存し、観点ごとの得点へ集計する
            return InputMarubatuItiranLogic.SetTokutenData(_dcOfShukei, jido, _dtTokuten, _CurrentSettingValues)
                && SetTokutenSyomonToTensuData(InputMarubatuJidoLogic, jido);
        }

        protected override void UpdateTokutenCache()
        {
            // The cache refresh is left to the base, using the per-pupil logic.
            UpdateTokutenSyosetumonCache(InputMarubatuJidoLogic);
        }
    }
}
