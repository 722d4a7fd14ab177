/*
 * Provides the shared behaviour of the score-input screens, which each show a left and a right
 * grid. The constructor wires left navi changes to a reload and the save event to SaveData. The
 * reload refreshes the settings and then runs InitializeLoadData, SetupGrid and LoadGridData in
 * that order. SaveData runs BeforeSaveTokuten outside the transaction, runs the screen's
 * SaveTokutenData inside one transaction on _dcOfShukei, and calls UpdateTokutenCache only after
 * the commit. SetTokutenGokei, PasteKeyboardValue and SetCellPastData are helpers the screens
 * share for totals and keyboard pasting.
 */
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
using zaltaZo.Base.Extensions;
using zaltaZo.Common.Utils;
using zaltaZo.Data.Constants;
using zaltaZo.Data.Entities;
using zaltaZo.Data.Enums;

namespace quateto.ShukeiInput.Controls.Main.Sub
{
    /// <summary>
    /// 集計入力画面の共通部分：左右のグリッド、保存ボタンの右ナビ、左ナビの選択欄とその変更での再読込、
    /// トランザクション内の保存とキャッシュ更新。各画面は列の追加、データの取得と保存の中身を持つ
    /// </summary>
    public abstract class SubInputBase : SubHasGridBase
    {
        protected RightNaviInput _rightNavi;

        protected SubInputBase(LeftNavi uctlLeftNavi, RightNaviInput uctlRightNavi, string titleName, SUB_PAGE_CODE subPageCode) : base()
        {
            _useCacheModeType = CACHE_MODE_TYPE.SHUKEI;
            this.TitleName = titleName;
            this._leftNavi = uctlLeftNavi;
            this._rightNavi = uctlRightNavi;
            // The right navi receives the screen's page code as an int; both score screens pass
            // INPUT_TENSU.
            this._rightNavi.subPageCode = (int)subPageCode;
            this.LeftNaviChanged += new EventHandler(OnLeftNaviChanged);
            this.UpdateData += new EventHandler(OnUpdateData);
        }

        public override void InitializeRightNavi()
        {
            this._rightNavi.InitializeRightNavi();
            this._rightNavi.fncSave.Visibility = Visibility.Visible;
        }

        /// <summary>
        /// 左ナビ：各画面が読むクラス・教科・学期・単元を表示する（児童・単元の有無は各画面で変える）
        /// </summary>
        public override void InitializeLeftNavi()
        {
            _leftNavi.suspendMode = true;
            base.InitializeLeftNavi();
            _leftNavi.EnableTangenListBox();
            _leftNavi.grdClass.Visibility = Visibility.Visible;
            _leftNavi.grdKyoka.Visibility = Visibility.Visible;
            _leftNavi.grdGakki.Visibility = Visibility.Visible;
            _leftNavi.grdTangen.Visibility = Visibility.Visible;
            _leftNavi.EnableKyokaListBox();
            _leftNavi.HasNenkanGakkiListBox(false);
            _leftNavi.suspendMode = false;
            _leftNavi.ResetGakunenOfCurrentClass();
        }

        protected override UltraGrid[] FormGrids
        {
            get { return new[] { ugdLeft, ugdRight }; }
        }

        /// <summary>
        /// グリッドの設定をし、データソースを外す（列は各画面が加える）
        /// </summary>
        protected override void SetupGrid()
        {
            base.SetupGrid();
            // Both grids show no data until LoadGridData binds new sources.
            this.ugdLeft.DataSource = null;
            this.ugdRight.DataSource = null;
        }

        protected override bool SaveData()
        {
            bool result = false;
            try
            {
                // Clearing the active cell takes the value still being typed into the bound data
                // before the totals and the save read it.
                this.ugdRight.ActiveCell = null;
                // Runs before the transaction, so the totals it writes into the table are part of
                // what SaveTokutenData saves.
                this.BeforeSaveTokuten();
                using (var scope = new TransactionScope())
                {
                    _dcOfShukei.Connect();
                    result = this.SaveTokutenData();
                    // Only a true result reaches doCommit; a false result or an exception leaves
                    // the scope without that call.
                    if (result)
                    {
                        doCommit(scope);
                    }
                }
                // Runs outside the scope but before the disconnect in finally, so the reload can
                // still use the connection.
                if (result)
                {
                    // キャッシュ更新
                    this.UpdateTokutenCache();
                }
            }
            catch (Exception ex)
            {
                // Exceptions are logged as warnings and not rethrown; if UpdateTokutenCache
                // throws, result is already true and is returned as such.
                LoggerWrap.Warning(ex.Message, ex.StackTrace);
            }
            finally
            {
                // Runs on every path, including when Connect itself threw.
                _dcOfShukei.DisConnect();
            }
            return result;
        }

        /// <summary>
        /// 保存の前処理（トランザクションの外）
        /// </summary>
        protected virtual void BeforeSaveTokuten()
        {
        }

        /// <summary>
        /// 接続済みの_dcOfShukeiへ、トランザクション内で得点を保存する
        /// </summary>
        protected abstract bool SaveTokutenData();

        /// <summary>
        /// 保存できたとき、保存した得点をキャッシュへ読み直す
        /// </summary>
        protected abstract void UpdateTokutenCache();

        /// <summary>
        /// ○×入力：保存した小問ごとの得点を観点ごとの得点へ集計する
        /// </summary>
        protected bool SetTokutenSyomonToTensuData(InputMarubatuJidoLogic logic, List<JidoData> jido)
        {
            // Re-reads the child's per-question scores through _dcOfShukei inside the same
            // transaction, after SetTokutenData has written them. The logic receives them with the
            // viewpoint master, the cached sub-question data and the cached unit whose code is
            // TangenCd, which is null if none matches.
            return logic.SetTokutenSyomonToTensuData(_dcOfShukei, GetCacheOfKantenMaster, jido,
                logic.GetJidoTokutenData(_dcOfShukei, jido, _CurrentSettingValues), GetCacheOfTangenSyosetumonData,
                GetCacheOfTangenData.FirstOrDefault(q => q.TANGEN_CD == _CurrentSettingValues.TangenCd), _CurrentSettingValues);
        }

        /// <summary>
        /// ○×入力：小問ごとと観点ごとの得点をキャッシュへ読み直す
        /// </summary>
        protected void UpdateTokutenSyosetumonCache(InputMarubatuJidoLogic logic)
        {
            _quatetoCache.AppRecodeData.TokutenSyosetumonData = logic.GetCaheDataByClassOfTokutenSyosetumon(_dcOfShukei, _CurrentSettingValues.ClassCd);
            _quatetoCache.AppRecodeData.TokutenData = logic.GetCaheDataByClassOfTokuten(_dcOfShukei, _CurrentSettingValues.ClassCd);
        }

        /// <summary>
        /// 読取専用の合計欄を入力された観点得点から求める（欠席の行はそのまま）。
        /// 分割観点（04・05、06～08）に値があればその和が01・02に代わる（保存時と同じ扱い）。
        /// </summary>
        /// <param name="suffix">単元別の列名の末尾（"_単元コード"、単元入力は空）</param>
        protected static void SetTokutenGokei(DataTable table, string suffix)
        {
            foreach (DataRow row in table.Rows)
            {
                // A row whose total reads as the absence mark is skipped, and its input cells are
                // not read.
                if (row["HAITEN_GOKEI" + suffix].ToNullOrString(true) == Constants.KESSEKI_KIGO) continue;
                // Index 0 is unused, so t[i] belongs to HAITEN_0i; a null entry means the cell is
                // empty, the column is missing or the text is not a number.
                int?[] t = new int?[9];
                for (int i = 1; i <= 8; i++)
                {
                    string column = "HAITEN_" + i.ToString("00") + suffix;
                    int value;
                    // A column that is absent from the table counts as empty.
                    if (table.Columns.Contains(column) && int.TryParse(row[column].ToNullOrString(true), out value)) t[i] = value;
                }
                // Columns 04 and 05 replace 01 when either has a value: 04=3 with 05 empty gives 3
                // even if 01 holds 5. When both are empty, 01 is used as it is.
                int? t1 = (t[4] ?? t[5]) != null ? (t[4] ?? 0) + (t[5] ?? 0) : t[1];
                // The same rule applies to columns 06 to 08, which replace 02.
                int? t2 = (t[6] ?? t[7] ?? t[8]) != null ? (t[6] ?? 0) + (t[7] ?? 0) + (t[8] ?? 0) : t[2];
                // For example, t1=3, t2=null and 03=4 give 7; when all three are null the total is
                // null, not 0.
                int? gokei = (t1 ?? t2 ?? t[3]) != null ? (t1 ?? 0) + (t2 ?? 0) + (t[3] ?? 0) : (int?)null;
                // A null total is stored as DBNull, which clears the cell.
                row["HAITEN_GOKEI" + suffix] = gokei.ToNullOrString() ?? (object)DBNull.Value;
            }
        }

        /// <summary>
        /// 右ナビのキーボード：keyboardの値1～values.Lengthを選択セルへ貼り付ける（「全て」・空欄を○の値は入れない）
        /// </summary>
        protected void PasteKeyboardValue(EventArgs e, RIGHTNAVI_INPUT_EVENT_TYPE keyboard, params string[] values)
        {
            NaviEventArgs args = (NaviEventArgs)e;
            // Events from another keyboard and key numbers outside 1 to values.Length return
            // without pasting.
            if (args.eventCommand != (int)keyboard || args.eventValue < 1 || args.eventValue > values.Length) return;
            // Key n pastes values[n-1]; for example, key 3 with "1","2","3","4" pastes "3".
            this.PastMultiSelectedCellsOfGrid(this.ugdRight, values[args.eventValue - 1]);
        }

        /// <summary>
        /// 貼り付け：入力できるセルだけに値を入れる
        /// </summary>
        protected override void SetCellPastData(UltraGrid grid, int row, UltraGridColumn column, string value)
        {
            // A paste that reaches past the last row is dropped.
            if (grid.Rows.Count <= row) return;
            UltraGridCell cell = grid.Rows[row].Cells[column.Key];
            // The value is written only when both the column and the cell allow editing, so
            // read-only cells keep their values.
            if (column.CellActivation == Activation.AllowEdit && cell.Activation == Activation.AllowEdit) cell.Value = value;
        }

        private void OnUpdateData(object sender, EventArgs e)
        {
            // The returned result is not used here.
            this.SaveData();
        }

        /// <summary>
        /// 左ナビの選択が変わったら読み直す（InitializeLoadDataを持たない画面では何もしない）
        /// </summary>
        private void OnLeftNaviChanged(object sender, EventArgs e)
        {
            // Settings are refreshed first, because the three steps that follow read
            // _CurrentSettingValues; the result of LoadGridData is ignored.
            this.SetCurrentSettingValues();
            this.InitializeLoadData();
            this.SetupGrid();
            this.LoadGridData();
        }
    }
}
