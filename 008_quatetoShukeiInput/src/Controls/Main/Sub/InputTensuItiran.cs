using System;
using System.Collections.Generic;
using System.Data;
using System.Transactions;
using System.Windows;
using Infragistics.Win.UltraWinGrid;
using quateto.Common.Controls.Main;
using quateto.Common.Controls.Main.Navi;
using quateto.ShukeiInput.Controls.Main.Navi;
using quateto.ShukeiInput.Logics;
using zaltaZo.Common.Utils;
using zaltaZo.Data.Entities;
using zaltaZo.Data.Enums;

namespace quateto.ShukeiInput.Controls.Main.Sub
{
    /// <summary>
    /// 得点入力（一覧入力）：クラス全員の単元ごと観点別得点を一覧で入力する
    /// </summary>
    public class InputTensuItiran : SubHasGridBase
    {
        private RightNaviInput _rightNavi;
        private List<TangenHasKantenData> _tangenKantenData;
        private DataTable _dtTokuten;

        private InputTensuItiranLogic InputTensuItiranLogic = new InputTensuItiranLogic(BLCLSID.InputTensuItiranLogic);
        private InputTensuTangenLogic InputTensuTangenLogic = new InputTensuTangenLogic(BLCLSID.InputTensuTangenLogic);

        public InputTensuItiran(LeftNavi uctlLeftNavi, RightNaviInput uctlRightNavi) : base()
        {
            _useCacheModeType = CACHE_MODE_TYPE.SHUKEI;
            this.TitleName = "得点入力（一覧入力）";
            this._leftNavi = uctlLeftNavi;
            this._rightNavi = uctlRightNavi;
            this._rightNavi.subPageCode = (int)SUB_PAGE_CODE.INPUT_TENSU;
            this.LeftNaviChanged += new EventHandler(OnLeftNaviChanged);
            this.UpdateData += new EventHandler(OnUpdateData);
        }

        public override void InitializeRightNavi()
        {
            this._rightNavi.InitializeRightNavi();
            this._rightNavi.fncSave.Visibility = Visibility.Visible;
        }

        protected override UltraGrid[] FormGrids
        {
            get { return new[] { ugdLeft, ugdRight }; }
        }

        protected override void InitializeLoadData()
        {
            _tangenKantenData = InputTensuTangenLogic.GetTangenHasKantenData(GetCacheOfTangenData, GetCacheOfKantenMaster, _CurrentSettingValues);
        }

        protected override void SetupGrid()
        {
            base.SetupGrid();
            this.ugdLeft.DataSource = null;
            this.ugdRight.DataSource = null;
            InputTensuItiranLogic.SetScaleOfGrid(_CurrentSettingValues);
            InputTensuItiranLogic.AddDataColumnLeft(this.ugdLeft.DisplayLayout.Bands[0], null, false, false);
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

        protected override bool SaveData()
        {
            bool result = false;
            try
            {
                this.ugdRight.ActiveCell = null;
                foreach (TangenHasKantenData tangen in _tangenKantenData)
                {
                    InputTensuTangen.SetTokutenGokei(_dtTokuten, "_" + tangen.TANGEN_CD);
                }
                using (var scope = new TransactionScope())
                {
                    _dcOfShukei.Connect();
                    result = InputTensuItiranLogic.SetTokutenData(_dcOfShukei, _dtTokuten, _CurrentSettingValues,
                        _CurrentSettingValues.DispKantenBunkatu == KANTEN_BUNKATU.BUNKATU, _CurrentSettingValues.DispKantenThinkBunkatu == KANTEN_BUNKATU.BUNKATU);
                    if (result)
                    {
                        doCommit(scope, false);
                        base.ShowNotifyInformationMessage("正常に登録しました");
                    }
                }
                if (result)
                {
                    // キャッシュ更新
                    _quatetoCache.AppRecodeData.TokutenData = InputTensuItiranLogic.GetCaheDataByClassOfTokuten(_dcOfShukei, _CurrentSettingValues.ClassCd);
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
