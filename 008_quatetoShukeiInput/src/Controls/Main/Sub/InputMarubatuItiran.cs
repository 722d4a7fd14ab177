using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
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
    /// 問題ごとの○×入力（一覧）：クラス全員の、選択単元の小問ごとの正誤を一覧で入力する
    /// </summary>
    public class InputMarubatuItiran : SubHasGridBase
    {
        private RightNaviInput _rightNavi;
        private DataTable _dtTokuten;

        private InputMarubatuItiranLogic InputMarubatuItiranLogic = new InputMarubatuItiranLogic(BLCLSID.InputMarubatuItiranLogic);
        private InputMarubatuJidoLogic InputMarubatuJidoLogic = new InputMarubatuJidoLogic(BLCLSID.InputMarubatuJidoLogic);

        public InputMarubatuItiran(LeftNavi uctlLeftNavi, RightNaviInput uctlRightNavi) : base()
        {
            _useCacheModeType = CACHE_MODE_TYPE.SHUKEI;
            this.TitleName = "○×入力（一覧）";
            this._leftNavi = uctlLeftNavi;
            this._rightNavi = uctlRightNavi;
            this._rightNavi.subPageCode = (int)SUB_PAGE_CODE.INPUT_MARUBATU;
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

        protected override void SetupGrid()
        {
            base.SetupGrid();
            this.ugdLeft.DataSource = null;
            this.ugdRight.DataSource = null;
            InputMarubatuItiranLogic.SetScaleOfGrid(_CurrentSettingValues);
            InputMarubatuItiranLogic.AddDataColumnLeft(this.ugdLeft.DisplayLayout.Bands[0], null, false, false, InputMarubatuItiranLogic.GetSetumonKantenData(GetCacheOfTangenSyosetumonData));
            InputMarubatuItiranLogic.AddDataColumnRight(this.ugdRight.DisplayLayout.Bands[0], null, false, false, GetCacheOfTangenSyosetumonData, _CurrentSettingValues);
        }

        protected override bool LoadGridData()
        {
            List<JidoTokutenData> jidoTokuten = InputMarubatuJidoLogic.GetJidoTokutenData(GetCacheOfTokutenSyosetumonData, GetCacheOfJidoData, _CurrentSettingValues);
            _dtTokuten = InputMarubatuItiranLogic.CreateTokutenForGridData(jidoTokuten, GetCacheOfTangenSyosetumonData, GetCacheOfJidoData, _CurrentSettingValues);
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
                List<JidoData> jido = GetCacheOfJidoData;
                using (var scope = new TransactionScope())
                {
                    _dcOfShukei.Connect();
                    // 小問ごとの得点を保存し、観点ごとの得点へ集計する
                    result = InputMarubatuItiranLogic.SetTokutenData(_dcOfShukei, jido, _dtTokuten, _CurrentSettingValues)
                        && InputMarubatuJidoLogic.SetTokutenSyomonToTensuData(_dcOfShukei, GetCacheOfKantenMaster, jido,
                            InputMarubatuJidoLogic.GetJidoTokutenData(_dcOfShukei, jido, _CurrentSettingValues), GetCacheOfTangenSyosetumonData,
                            GetCacheOfTangenData.FirstOrDefault(q => q.TANGEN_CD == _CurrentSettingValues.TangenCd), _CurrentSettingValues);
                    if (result)
                    {
                        doCommit(scope, false);
                        base.ShowNotifyInformationMessage("正常に登録しました");
                    }
                }
                if (result)
                {
                    // キャッシュ更新
                    _quatetoCache.AppRecodeData.TokutenSyosetumonData = InputMarubatuJidoLogic.GetCaheDataByClassOfTokutenSyosetumon(_dcOfShukei, _CurrentSettingValues.ClassCd);
                    _quatetoCache.AppRecodeData.TokutenData = InputMarubatuJidoLogic.GetCaheDataByClassOfTokuten(_dcOfShukei, _CurrentSettingValues.ClassCd);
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
            this.SetupGrid();
            this.LoadGridData();
        }
    }
}
