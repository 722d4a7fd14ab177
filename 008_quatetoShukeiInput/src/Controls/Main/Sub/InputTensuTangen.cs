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
using zaltaZo.Base.Extensions;
using zaltaZo.Common.Utils;
using zaltaZo.Data.Constants;
using zaltaZo.Data.Entities;
using zaltaZo.Data.Enums;

namespace quateto.ShukeiInput.Controls.Main.Sub
{
    /// <summary>
    /// 得点入力（単元入力）：選択した単元の観点別得点をクラス全員分入力する
    /// </summary>
    public class InputTensuTangen : SubHasGridBase
    {
        private RightNaviInput _rightNavi;
        private List<TangenHasKantenData> _tangenKantenData;
        private DataTable _dtTokuten;

        private InputTensuTangenLogic InputTensuTangenLogic = new InputTensuTangenLogic(BLCLSID.InputTensuTangenLogic);

        public InputTensuTangen(LeftNavi uctlLeftNavi, RightNaviInput uctlRightNavi) : base()
        {
            _useCacheModeType = CACHE_MODE_TYPE.SHUKEI;
            this.TitleName = "得点入力（単元入力）";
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
            // 左ナビで選択された単元のみ
            List<TangenHasKantenData> all = InputTensuTangenLogic.GetTangenHasKantenData(GetCacheOfTangenData, GetCacheOfKantenMaster, _CurrentSettingValues);
            TangenHasKantenData select = InputTensuTangenLogic.GetTangenHasKantenSelect(all, _CurrentSettingValues.TangenCd);
            _tangenKantenData = select == null ? new List<TangenHasKantenData>() : new List<TangenHasKantenData> { select };
        }

        protected override void SetupGrid()
        {
            base.SetupGrid();
            this.ugdLeft.DataSource = null;
            this.ugdRight.DataSource = null;
            InputTensuTangenLogic.SetScaleOfGrid(_CurrentSettingValues);
            foreach (TangenHasKantenData tangen in _tangenKantenData)
            {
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

        protected override bool SaveData()
        {
            bool result = false;
            try
            {
                this.ugdRight.ActiveCell = null;
                SetTokutenGokei(_dtTokuten, string.Empty);
                using (var scope = new TransactionScope())
                {
                    _dcOfShukei.Connect();
                    result = InputTensuTangenLogic.SetTokutenData(_dcOfShukei, _dtTokuten, _CurrentSettingValues);
                    if (result)
                    {
                        doCommit(scope, false);
                        base.ShowNotifyInformationMessage("正常に登録しました");
                    }
                }
                if (result)
                {
                    // キャッシュ更新
                    _quatetoCache.AppRecodeData.TokutenData = InputTensuTangenLogic.GetCaheDataByClassOfTokuten(_dcOfShukei, _CurrentSettingValues.ClassCd);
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

        /// <summary>
        /// 読取専用の合計欄を入力された観点得点から求める（欠席の行はそのまま）。
        /// 分割観点（04・05、06～08）に値があればその和が01・02に代わる（保存時と同じ扱い）。
        /// </summary>
        /// <param name="suffix">単元別の列名の末尾（"_単元コード"、単元入力は空）</param>
        internal static void SetTokutenGokei(DataTable table, string suffix)
        {
            foreach (DataRow row in table.Rows)
            {
                if (row["HAITEN_GOKEI" + suffix].ToNullOrString(true) == Constants.KESSEKI_KIGO) continue;
                int?[] t = new int?[9];
                for (int i = 1; i <= 8; i++)
                {
                    string column = "HAITEN_" + i.ToString("00") + suffix;
                    int value;
                    if (table.Columns.Contains(column) && int.TryParse(row[column].ToNullOrString(true), out value)) t[i] = value;
                }
                int? t1 = (t[4] ?? t[5]) != null ? (t[4] ?? 0) + (t[5] ?? 0) : t[1];
                int? t2 = (t[6] ?? t[7] ?? t[8]) != null ? (t[6] ?? 0) + (t[7] ?? 0) + (t[8] ?? 0) : t[2];
                int? gokei = (t1 ?? t2 ?? t[3]) != null ? (t1 ?? 0) + (t2 ?? 0) + (t[3] ?? 0) : (int?)null;
                row["HAITEN_GOKEI" + suffix] = gokei.ToNullOrString() ?? (object)DBNull.Value;
            }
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
