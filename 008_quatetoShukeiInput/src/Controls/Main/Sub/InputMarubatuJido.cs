using System;
using System.Collections.Generic;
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
    /// 問題ごとの○×入力（個人）：選択した児童の、選択単元の小問ごとの正誤を入力する
    /// </summary>
    public class InputMarubatuJido : SubHasGridBase
    {
        private RightNaviInput _rightNavi;
        private List<InputMarubatuGridData> _gridData;

        private InputMarubatuJidoLogic InputMarubatuJidoLogic = new InputMarubatuJidoLogic(BLCLSID.InputMarubatuJidoLogic);

        public InputMarubatuJido(LeftNavi uctlLeftNavi, RightNaviInput uctlRightNavi) : base()
        {
            _useCacheModeType = CACHE_MODE_TYPE.SHUKEI;
            this.TitleName = "○×入力（個人）";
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

        /// <summary>
        /// 左ナビで選択された児童
        /// </summary>
        private List<JidoData> SelectJidoData
        {
            get { return GetCacheOfJidoData.Where(q => q.JIDO_CD == _CurrentSettingValues.JidoCd).ToList(); }
        }

        protected override void SetupGrid()
        {
            base.SetupGrid();
            this.ugdLeft.DataSource = null;
            this.ugdRight.DataSource = null;
            InputMarubatuJidoLogic.SetScaleOfGrid(_CurrentSettingValues);
            InputMarubatuJidoLogic.AddDataColumnLeft(this.ugdLeft.DisplayLayout.Bands[0], null, false, false, GetCacheOfKantenMaster);
            InputMarubatuJidoLogic.AddDataColumnRight(this.ugdRight.DisplayLayout.Bands[0], null, false, false);
        }

        protected override bool LoadGridData()
        {
            List<JidoTokutenData> jidoTokuten = InputMarubatuJidoLogic.GetJidoTokutenData(GetCacheOfTokutenSyosetumonData, SelectJidoData, _CurrentSettingValues);
            _gridData = InputMarubatuJidoLogic.CreateTokutenForGridData(jidoTokuten, GetCacheOfTangenSyosetumonData, SelectJidoData, _CurrentSettingValues);
            this.ugdLeft.DataSource = _gridData;
            this.ugdRight.DataSource = _gridData;
            return true;
        }

        protected override bool SaveData()
        {
            bool result = false;
            try
            {
                this.ugdRight.ActiveCell = null;
                List<JidoData> jido = SelectJidoData;
                using (var scope = new TransactionScope())
                {
                    _dcOfShukei.Connect();
                    // 小問ごとの得点を保存し、観点ごとの得点へ集計する
                    result = InputMarubatuJidoLogic.SetTokutenData(_dcOfShukei, jido, _gridData, _CurrentSettingValues)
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
