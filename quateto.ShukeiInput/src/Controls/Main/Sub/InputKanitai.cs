/*
 * Input screen for simplified attitude ratings of the whole class per unit, built on
 * SubInputBase's hooks. InitializeLoadData loads the rating definitions for the current subject
 * into _hyokaData, which the column setup, the table build and the save all read. LoadGridData
 * binds the pupils to the left grid and a score table, _dtTokuten, to the right grid. That same
 * table is what SaveTokutenData writes back, after which UpdateTokutenCache reloads the class's
 * cached ratings.
 */
using System.Collections.Generic;
using System.Data;
using System.Windows;
using quateto.Common.Controls.Main.Navi;
using quateto.Common.Logics;
using quateto.ShukeiInput.Controls.Main.Navi;
using quateto.ShukeiInput.Logics;
using zaltaZo.Data.Entities;
using zaltaZo.Data.Enums;
using zaltaZo.Settei.Logics;

namespace quateto.ShukeiInput.Controls.Main.Sub
{
    /// <summary>
    /// 簡易態度評価入力：クラス全員の単元ごとの態度評価を入力する
    /// </summary>
    public class InputKanitai : SubInputBase
    {
        /// <summary>
        /// Rating definitions as last loaded by InitializeLoadData; SetupGrid, LoadGridData and
        /// SaveTokutenData all pass this list on.
        /// </summary>
        private List<KanitaiHyokaData> _hyokaData;
        /// <summary>
        /// The same table object is bound to the right grid and handed to SetTokutenData on save.
        /// </summary>
        private DataTable _dtTokuten;

        private InputKanitaiLogic InputKanitaiLogic = new InputKanitaiLogic(BLCLSID.InputKanitaiLogic);
        /// <summary>
        /// The settings logic is taken straight from the factory and used through its interface,
        /// while the input logic goes through its wrapper class.
        /// </summary>
        private ISetteiKanitaiHyokaLogic SetteiKanitaiHyokaLogic = (ISetteiKanitaiHyokaLogic)BLLogicLoader.GetBLFactory().CreateObject(BLCLSID.SetteiKanitaiHyokaLogic);

        public InputKanitai(LeftNavi uctlLeftNavi, RightNaviInput uctlRightNavi)
            : base(uctlLeftNavi, uctlRightNavi, "簡易態度評価入力", SUB_PAGE_CODE.INPUT_KANITAI)
        {
        }

        public override void InitializeRightNavi()
        {
            base.InitializeRightNavi();
            // Adds the simplified attitude rating settings button to the right navi.
            this._rightNavi.fncSetteiKanitai.Visibility = Visibility.Visible;
        }

        protected override void InitializeLoadData()
        {
            _hyokaData = SetteiKanitaiHyokaLogic.GetKanitaiHyokaDataByKyoka(GetCacheOfKanitaiHyokaData, _CurrentSettingValues, false);
        }

        protected override void SetupGrid()
        {
            base.SetupGrid();
            // Scale is set from the current settings before the columns of both grids are added.
            InputKanitaiLogic.SetScaleOfGrid(_CurrentSettingValues);
            InputKanitaiLogic.AddDataColumnLeft(this.ugdLeft.DisplayLayout.Bands[0], null, false, false, _hyokaData);
            InputKanitaiLogic.AddDataColumnRight(this.ugdRight.DisplayLayout.Bands[0], null, false, false, _hyokaData, GetCacheOfTangenData, _CurrentSettingValues);
        }

        protected override bool LoadGridData()
        {
            List<JidoTokutenData> jidoTokuten = InputKanitaiLogic.GetJidoTokutenKanitaiData(GetCacheOfTokutenKanitaiData, GetCacheOfJidoData, _CurrentSettingValues);
            // The grid table combines the pupil scores with the rating definitions, pupils and
            // units.
            _dtTokuten = InputKanitaiLogic.CreateTokutenForGridData(jidoTokuten, _hyokaData, GetCacheOfJidoData, GetCacheOfTangenData, _CurrentSettingValues);
            this.ugdLeft.DataSource = GetCacheOfJidoData;
            this.ugdRight.DataSource = _dtTokuten;
            return true;
        }

        protected override bool SaveTokutenData()
        {
            return InputKanitaiLogic.SetTokutenData(_dcOfShukei, _dtTokuten, _CurrentSettingValues, GetCacheOfTangenData, _hyokaData);
        }

        protected override void UpdateTokutenCache()
        {
            // Reloads the class's ratings from _dcOfShukei and replaces the cached entry, so later
            // reads see what was just saved.
            _quatetoCache.AppRecodeData.TokutenKanitaiData = InputKanitaiLogic.GetCaheDataByClassOfTokutenKanitai(_dcOfShukei, _CurrentSettingValues.ClassCd);
        }
    }
}
