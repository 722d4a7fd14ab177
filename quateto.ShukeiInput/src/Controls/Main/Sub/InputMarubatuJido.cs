/*
 * Lets the user mark, for the one child picked in the left navi, each sub-question of the chosen
 * unit, using the load and save flow of SubInputBase. SetupGrid builds two grids: the left holds
 * the child's totals per viewpoint and the right holds one mark per sub-question. LoadGridData
 * fills both grids from the same cached scores and keeps the right grid's rows in _gridData.
 * SaveTokutenData writes those rows and then totals them into viewpoint scores in the same
 * transaction, and UpdateTokutenCache then reloads both score caches.
 */
using System.Collections.Generic;
using System.Linq;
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
    /// 問題ごとの○×入力（個人）：選択した児童の、選択単元の小問ごとの正誤を入力する
    /// </summary>
    public class InputMarubatuJido : SubInputBase
    {
        /// <summary>
        /// The right grid is bound to this list, and SaveTokutenData saves the same list, so the
        /// marks typed in the grid reach the save through it.
        /// </summary>
        private List<InputMarubatuGridData> _gridData;

        private InputMarubatuJidoLogic InputMarubatuJidoLogic = new InputMarubatuJidoLogic(BLCLSID.InputMarubatuJidoLogic);
        private InputMarubatuItiranLogic InputMarubatuItiranLogic = new InputMarubatuItiranLogic(BLCLSID.InputMarubatuItiranLogic);

        public InputMarubatuJido(LeftNavi uctlLeftNavi, RightNaviInput uctlRightNavi)
            : base(uctlLeftNavi, uctlRightNavi, "○×入力（個人）", SUB_PAGE_CODE.INPUT_MARUBATU)
        {
            // Keys 1 to 3 of the mark keyboard paste MARU_KIGO, BATU_KIGO and SANKAKU_KIGO, in
            // that order, into the selected right-grid cells; for example, key 2 pastes BATU_KIGO.
            this.RightNaviChanged += (sender, e) => PasteKeyboardValue(e, RIGHTNAVI_INPUT_EVENT_TYPE.MARUBATU_INPUT, Constants.MARU_KIGO, Constants.BATU_KIGO, Constants.SANKAKU_KIGO);
        }

        /// <summary>
        /// 左ナビで選択された児童
        /// </summary>
        private List<JidoData> SelectJidoData
        {
            // Re-queried on each read, so it follows the current JidoCd; the list is empty when no
            // cached child has that code.
            get { return GetCacheOfJidoData.Where(q => q.JIDO_CD == _CurrentSettingValues.JidoCd).ToList(); }
        }

        public override void InitializeLeftNavi()
        {
            base.InitializeLeftNavi();
            // Shows the child picker, which SubInputBase does not make visible.
            this._leftNavi.grdJido.Visibility = Visibility.Visible;
        }

        public override void InitializeRightNavi()
        {
            base.InitializeRightNavi();
            // Shows the keyboard whose keys the constructor's handler turns into marks.
            this._rightNavi.fncMiniKeybord.Visibility = Visibility.Visible;
        }

        protected override void SetupGrid()
        {
            base.SetupGrid();
            InputMarubatuJidoLogic.SetScaleOfGrid(_CurrentSettingValues);
            // The left columns also get the viewpoint of each sub-question, which the list-screen
            // logic builds from the cached sub-question data.
            InputMarubatuJidoLogic.AddDataColumnLeft(this.ugdLeft.DisplayLayout.Bands[0], null, false, false, InputMarubatuItiranLogic.GetSetumonKantenData(GetCacheOfTangenSyosetumonData));
            InputMarubatuJidoLogic.AddDataColumnRight(this.ugdRight.DisplayLayout.Bands[0], null, false, false);
        }

        protected override bool LoadGridData()
        {
            // The child's scores are read once and feed both grids, so the left totals and the
            // right marks come from the same data.
            List<JidoTokutenData> jidoTokuten = InputMarubatuJidoLogic.GetJidoTokutenData(GetCacheOfTokutenSyosetumonData, SelectJidoData, _CurrentSettingValues);
            _gridData = InputMarubatuJidoLogic.CreateTokutenForGridData(jidoTokuten, GetCacheOfTangenSyosetumonData, SelectJidoData, _CurrentSettingValues);
            // 左は児童の観点ごとの合計、右は小問ごとの正誤
            this.ugdLeft.DataSource = InputMarubatuJidoLogic.CreateJidoGokeiForGridData(jidoTokuten, GetCacheOfTangenSyosetumonData, SelectJidoData);
            this.ugdRight.DataSource = _gridData;
            return true;
        }

        protected override bool SaveTokutenData()
        {
            // Read once, so both save steps work on the same child list.
            List<JidoData> jido = SelectJidoData;
            // 小問ごとの得点を保存し、観点ごとの得点へ集計する
            return InputMarubatuJidoLogic.SetTokutenData(_dcOfShukei, jido, _gridData, _CurrentSettingValues)
                && SetTokutenSyomonToTensuData(InputMarubatuJidoLogic, jido);
        }

        protected override void UpdateTokutenCache()
        {
            // Both the per-question cache and the per-viewpoint cache are reloaded, because the
            // save writes both.
            UpdateTokutenSyosetumonCache(InputMarubatuJidoLogic);
        }
    }
}
