using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Transactions;
using System.Windows;
using Infragistics.Win.UltraWinGrid;
using quateto.Common.Controls.Main;
using quateto.Common.Controls.Main.Navi;
using quateto.Common.Logics;
using quateto.ShukeiInput.Controls.Main.Navi;
using quateto.ShukeiInput.Logics;
using zaltaZo.Common.Utils;
using zaltaZo.Data.Entities;
using zaltaZo.Data.Enums;
using zaltaZo.Settei.Logics;

namespace quateto.ShukeiInput.Controls.Main.Sub
{
    /// <summary>
    /// 簡易態度評価入力：クラス全員の単元ごとの態度評価を入力する
    /// </summary>
    public class InputKanitai : SubHasGridBase
    {
        private RightNaviInput _rightNavi;
        private List<KanitaiHyokaData> _hyokaData;
        private DataTable _dtTokuten;

        private InputKanitaiLogic InputKanitaiLogic = new InputKanitaiLogic(BLCLSID.InputKanitaiLogic);
        private ISetteiKanitaiHyokaLogic SetteiKanitaiHyokaLogic = (ISetteiKanitaiHyokaLogic)BLLogicLoader.GetBLFactory().CreateObject(BLCLSID.SetteiKanitaiHyokaLogic);

        public InputKanitai(LeftNavi uctlLeftNavi, RightNaviInput uctlRightNavi) : base()
        {
            _useCacheModeType = CACHE_MODE_TYPE.SHUKEI;
            this.TitleName = "簡易態度評価入力";
            this._leftNavi = uctlLeftNavi;
            this._rightNavi = uctlRightNavi;
            this._rightNavi.subPageCode = (int)SUB_PAGE_CODE.INPUT_KANITAI;
            this.LeftNaviChanged += new EventHandler(OnLeftNaviChanged);
            this.UpdateData += new EventHandler(OnUpdateData);
        }

        public override void InitializeRightNavi()
        {
            this._rightNavi.InitializeRightNavi();
            this._rightNavi.fncSave.Visibility = Visibility.Visible;
            this._rightNavi.fncSetteiKanitai.Visibility = Visibility.Visible;
        }

        protected override UltraGrid[] FormGrids
        {
            get { return new[] { ugdLeft, ugdRight }; }
        }

        protected override void InitializeLoadData()
        {
            _hyokaData = SetteiKanitaiHyokaLogic.GetKanitaiHyokaDataByKyoka(GetCacheOfKanitaiHyokaData, _CurrentSettingValues, false);
        }

        protected override void SetupGrid()
        {
            base.SetupGrid();
            this.ugdLeft.DataSource = null;
            this.ugdRight.DataSource = null;
            InputKanitaiLogic.SetScaleOfGrid(_CurrentSettingValues);
            InputKanitaiLogic.AddDataColumnLeft(this.ugdLeft.DisplayLayout.Bands[0], null, false, false, _hyokaData);
            InputKanitaiLogic.AddDataColumnRight(this.ugdRight.DisplayLayout.Bands[0], null, false, false, _hyokaData, GetCacheOfTangenData, _CurrentSettingValues);
        }

        protected override bool LoadGridData()
        {
            List<JidoTokutenData> jidoTokuten = InputKanitaiLogic.GetJidoTokutenKanitaiData(GetCacheOfTokutenKanitaiData, GetCacheOfJidoData, _CurrentSettingValues);
            _dtTokuten = InputKanitaiLogic.CreateTokutenForGridData(jidoTokuten, _hyokaData, GetCacheOfJidoData, GetCacheOfTangenData, _CurrentSettingValues);
            this.ugdLeft.DataSource = GetCacheOfJidoData;
            this.ugdRight.DataSource = _dtTokuten;
            return true;
        }

        protected override bool SaveData()
        {
            bool result = false;
            try
            {
                this.ugdRight.ActiveCell = null;
                using (var scope = new TransactionScope())
                {
                    _dcOfShukei.Connect();
                    result = InputKanitaiLogic.SetTokutenData(_dcOfShukei, _dtTokuten, _CurrentSettingValues, GetCacheOfTangenData, _hyokaData);
                    if (result)
                    {
                        doCommit(scope, false);
                        base.ShowNotifyInformationMessage("正常に登録しました");
                    }
                }
                if (result)
                {
                    // キャッシュ更新
                    _quatetoCache.AppRecodeData.TokutenKanitaiData = InputKanitaiLogic.GetCaheDataByClassOfTokutenKanitai(_dcOfShukei, _CurrentSettingValues.ClassCd);
                }
            }
            catch (Exception ex)
            {
                LoggerWrap.Warning(ex.Message, ex.StackTrace);
            }
            finally
            {
                _dcOfShukei.DisConnect();
            }
            return result;
        }

        private void OnUpdateData(object sender, EventArgs e)
        {
            this.SaveData();
        }

        private void OnLeftNaviChanged(object sender, EventArgs e)
        {
            this.SetCurrentSettingValues();
            this.InitializeLoadData();
            this.SetupGrid();
            this.LoadGridData();
        }
    }
}
