/*
 * Lets the user enter the viewpoint scores of every child in the class for all units of the term
 * in one wide grid, so the left navi hides the unit picker. InitializeLoadData gets the units with
 * their viewpoints, and SetupGrid adds a group of columns for each of those units. LoadGridData
 * binds the children to the left grid and a DataTable of their scores to the right grid. Before
 * saving, each unit's total column is recomputed. After a successful save, the class's score cache
 * is reloaded.
 */
using System.Collections.Generic;
using System.Data;
using System.Windows;
using quateto.Common.Controls.Main.Navi;
using quateto.ShukeiInput.Controls.Main.Navi;
using quateto.ShukeiInput.Logics;
using zaltaZo.Data.Entities;
using zaltaZo.Data.Enums;

namespace quateto.ShukeiInput.Controls.Main.Sub
{
    /// <summary>
    /// 得点入力（一覧入力）：クラス全員の単元ごと観点別得点を一覧で入力する
    /// </summary>
    public class InputTensuItiran : SubInputBase
    {
        /// <summary>
        /// Set by InitializeLoadData and read by SetupGrid, LoadGridData and BeforeSaveTokuten, so
        /// it must be loaded before any of them runs.
        /// </summary>
        private List<TangenHasKantenData> _tangenKantenData;
        /// <summary>
        /// The grid edits this table in place, SetTokutenGokei writes totals into it, and
        /// SaveTokutenData saves it as it stands.
        /// </summary>
        private DataTable _dtTokuten;

        private InputTensuItiranLogic InputTensuItiranLogic = new InputTensuItiranLogic(BLCLSID.InputTensuItiranLogic);
        private InputTensuTangenLogic InputTensuTangenLogic = new InputTensuTangenLogic(BLCLSID.InputTensuTangenLogic);

        public InputTensuItiran(LeftNavi uctlLeftNavi, RightNaviInput uctlRightNavi)
            : base(uctlLeftNavi, uctlRightNavi, "得点入力（一覧入力）", SUB_PAGE_CODE.INPUT_TENSU)
        {
            // Keys 1 to 4 of the number keyboard paste "1" to "4"; other keys and other keyboards'
            // events are ignored by PasteKeyboardValue.
            this.RightNaviChanged += (sender, e) => PasteKeyboardValue(e, RIGHTNAVI_INPUT_EVENT_TYPE.NUMBER_INPUT, "1", "2", "3", "4");
        }

        /// <summary>
        /// 学期の全単元を表示するので、単元は選ばない
        /// </summary>
        public override void InitializeLeftNavi()
        {
            base.InitializeLeftNavi();
            this._leftNavi.HideTangenListBox = true;
            // Runs after the base method, which made the unit panel visible, so collapsing it here
            // takes effect.
            this._leftNavi.grdTangen.Visibility = Visibility.Collapsed;
        }

        protected override void InitializeLoadData()
        {
            // Called again on every left navi change, before SetupGrid, so the unit columns follow
            // the chosen class, subject and term.
            _tangenKantenData = InputTensuTangenLogic.GetTangenHasKantenData(GetCacheOfTangenData, GetCacheOfKantenMaster, _CurrentSettingValues);
        }

        protected override void SetupGrid()
        {
            base.SetupGrid();
            InputTensuItiranLogic.SetScaleOfGrid(_CurrentSettingValues);
            InputTensuItiranLogic.AddDataColumnLeft(this.ugdLeft.DisplayLayout.Bands[0], null, false, false);
            // Unlike the single-unit screen, the right grid gets columns for every unit in
            // _tangenKantenData in one call.
            InputTensuItiranLogic.AddDataColumnRight(this.ugdRight.DisplayLayout.Bands[0], null, false, false, _tangenKantenData, GetCacheOfTangenSyosetumonDataOfRaw, _CurrentSettingValues);
        }

        protected override bool LoadGridData()
        {
            List<JidoTokutenData> jidoTokuten = InputTensuItiranLogic.GetJidoRawTokutenData(GetCacheOfTangenData, GetCacheOfTokutenData, GetCacheOfJidoData, _CurrentSettingValues);
            _dtTokuten = InputTensuItiranLogic.GetTokutenData(jidoTokuten, GetCacheOfJidoData, _tangenKantenData, _CurrentSettingValues);
            this.ugdLeft.DataSource = GetCacheOfJidoData;
            this.ugdRight.DataSource = _dtTokuten;
            return true;
        }

        protected override void BeforeSaveTokuten()
        {
            foreach (TangenHasKantenData tangen in _tangenKantenData)
            {
                // Each unit's columns end in "_" plus its unit code; for example, code 3 gives
                // HAITEN_GOKEI_3, computed from HAITEN_01_3 to HAITEN_08_3.
                SetTokutenGokei(_dtTokuten, "_" + tangen.TANGEN_CD);
            }
        }

        protected override bool SaveTokutenData()
        {
            // Each of the two flags is true when its viewpoint display setting equals BUNKATU.
            return InputTensuItiranLogic.SetTokutenData(_dcOfShukei, _dtTokuten, _CurrentSettingValues,
                _CurrentSettingValues.DispKantenBunkatu == KANTEN_BUNKATU.BUNKATU, _CurrentSettingValues.DispKantenThinkBunkatu == KANTEN_BUNKATU.BUNKATU);
        }

        protected override void UpdateTokutenCache()
        {
            // Replaces the whole class's score cache with what the database now holds; _dcOfShukei
            // is still connected at this point.
            _quatetoCache.AppRecodeData.TokutenData = InputTensuItiranLogic.GetCaheDataByClassOfTokuten(_dcOfShukei, _CurrentSettingValues.ClassCd);
        }
    }
}
