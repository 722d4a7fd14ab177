/*
 * Shows and edits one class's list of evaluation items in a single Infragistics grid, ugdLeft,
 * bound through a BindingSource to the _kanitaiHyokaData list. The list is read from the cache by
 * SetteiKanitaiHyokaLogic. Right-navi buttons add rows (at most ten, each taking the lowest free
 * code from 1 to 10), delete rows, move rows up or down with ORDERNO kept tied to position, or
 * replace the list with initial values. Name cells are checked for length while typing, on Enter
 * and again before saving. Saving writes the list through the logic inside a TransactionScope,
 * refreshes the cached class data and rebinds the grid. The IsEdit flag decides when the user is
 * asked to save, and _quatetoCache.IsValidate records the outcome of the last check or save.
 * SetupGrid clears and rebuilds the grid's columns, so it must run before LoadGridData whenever
 * the layout is rebuilt.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Data.SqlClient;
using System.Transactions;
using Infragistics.Win.UltraWinGrid;
using System.Windows.Forms;

using quateto.Common.Controls.Main;
using zaltaZo.Common.Utils;
using zaltaZo.Data.Entities;
using zaltaZo.Data.Enums;
using zaltaZo.Data;
using quateto.Common.Controls.Main.Navi;
using zaltaZo.Data.Models;
using quateto.Settei.Controls.Main.Navi;
using quateto.Settei.Logics;

namespace quateto.Settei.Controls.Main.Sub
{
    /// <summary>
    /// 評価項目編集画面の実装です。
    /// </summary>
    public class SetteiKanitaiHyoka : SubHasGridBase
    {
        /// <summary>自作の自作分野以外の明細グリッドへのデータのセットに利用する</summary>
        private const char ___INDEX_DELIMITER = '_';

        /// <summary>明細グリッドの左位置</summary>
        private const int ___GRID_LEFT_POSITION = 4;

        /// <summary>明細グリッドの上位置</summary>
        private const int ___GRID_TOP_POSITION = 0;

        /// <summary>
        /// Form右端座標と画面右端座標の差。
        /// </summary>
        private const int ___RIGHT_SPACE_OFFSET = 4;

        /// <summary>
        /// Form上端座標と画面エリアの差。
        /// </summary>
        private const int ___BOTTOM_SPACE_OFFSET = 1;

        /// <summary>評価項目名登録桁数(返却値の単位は「バイト」なので全角は２を掛けておく)</summary>
        private const int ___VALID_HYOKA_NAME_MAX_LENGTH = 8 * 2;

        /// <summary>評価項目の最大数</summary>
        private const int ___MAX_KANTEN_HYOKA = 10;

        /// <summary>
        /// 上方向にこれ以上行移動できなかった場合に表示されるメッセージ
        /// </summary>
        private const string ___NOT_MOVEUP_ROW_MSG = "上方向に評価項目情報が存在しないため、行移動できません。";

        /// <summary>
        /// 下方向にこれ以上行移動できなかった場合に表示されるメッセージ
        /// </summary>
        private const string ___NOT_MOVEDOWN_ROW_MSG = "下方向に評価項目情報が存在しないため、行移動できません。";

        /// <summary>
        /// 削除確認用のメッセージ
        /// </summary>
        private const string ___MSG_DELETE_KANTE_HYOKA = "本当にこの評価項目を削除してもよろしいですか？";

        /// <summary>
        /// 表示されている評価項目データ
        /// </summary>
        private List<KanitaiHyokaData> _kanitaiHyokaData = new List<KanitaiHyokaData>();

        /// <summary>
        /// SetteiKanitaiHyokaLogicへの参照
        /// </summary>
        private SetteiKanitaiHyokaLogic SetteiKanitaiHyokaLogic = new SetteiKanitaiHyokaLogic(BLCLSID.SetteiKanitaiHyokaLogic);

        /// <summary>
        /// 右側ナビゲーションへの参照
        /// </summary>
        protected RightNaviSettei _rightNavi;

        /// <summary>
        /// コンストラクタ
        /// </summary>
        /// <param name="uctlLeftNavi">使用される左側ナビゲーションコントロール</param>
        /// <param name="uctlRightNavi">使用される右側ナビゲーションコントロール</param>
        public SetteiKanitaiHyoka(LeftNavi uctlLeftNavi, RightNaviSettei uctlRightNavi)
            : base()
        {
            // 内部コンポーネント初期化
            this.InitializeComponent();

            // The base class reads these settings; IsUnderDevelopmentFunc must stay false, because
            // both navi initializers below skip all of their work when it is true.
            _useCacheModeType = CACHE_MODE_TYPE.CONFIG;
            this.IsUnderDevelopmentFunc = false;
            this.TitleName = "主体的態度の評価項目設定";

            // Both navis are kept in fields here, so they must not be null; InitializeLeftNavi and
            // InitializeRightNavi dereference them without checks.
            _leftNavi = uctlLeftNavi;
            _rightNavi = uctlRightNavi;
            _rightNavi.subPageCode = 0;
            // OnResize re-applies the same size formula that SetupGrid uses, so the grid keeps
            // following pnlSubBody after the panel is resized.
            this.Resize += new EventHandler(this.OnResize);

            // 各種イベントハンドラの組込み
            this.UpdateData += new EventHandler(this.OnUpdateData);

            // The add, delete, move and reset buttons of the right navi all arrive at
            // OnRightNaviChanged, which dispatches them by event command.
            this.RightNaviChanged += new EventHandler(OnRightNaviChanged);

            // 左側グリッド
            this.ugdLeft.InitializeRow += new Infragistics.Win.UltraWinGrid.InitializeRowEventHandler(this.ugdLeft_InitializeRow);
            // When the grid receives focus with nothing active, ugd_Enter activates the first cell
            // of the first row.
            this.ugdLeft.Enter += new EventHandler(this.ugd_Enter);
            this.ugdLeft.AfterCellActivate += new EventHandler(this.ugdLeft_AfterCellActivate);
            // KeyPress catches Enter so that the name is checked before the cursor moves on to
            // another cell.
            this.ugdLeft.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.ugd_KeyPress);
            // KeyDown lets Tab and Shift+Tab leave the grid when the cursor is at the last or
            // first cell.
            this.ugdLeft.KeyDown += new System.Windows.Forms.KeyEventHandler(this.ugd_KeyDown);
            this.ugdLeft.Enter += new EventHandler(this.ugd_Enter);
            this.ugdLeft.BeforeExitEditMode += new Infragistics.Win.UltraWinGrid.BeforeExitEditModeEventHandler(this.ugdLeft_BeforeExitEditMode);
            // BeforeRowsDeleted turns off the grid's built-in delete prompt, because
            // ugdLeft_DeleteRow asks for its own confirmation first.
            this.ugdLeft.BeforeRowsDeleted += new Infragistics.Win.UltraWinGrid.BeforeRowsDeletedEventHandler(this.ugdLeft_BeforeRowsDeleted);
            this.ugdLeft.BeforeRowUpdate += new Infragistics.Win.UltraWinGrid.CancelableRowEventHandler(this.ugdLeft_BeforeRowUpdate);
            // CellChange re-checks the name length while the user types and marks the screen as
            // edited.
            this.ugdLeft.CellChange += new Infragistics.Win.UltraWinGrid.CellEventHandler(this.ugdLeft_CellChange);
        }

        /// <summary>
        /// デフォルトコンストラクタ(基礎クラスの定義上、デフォルトコンストラクタが無いとコンパイルエラーになるので用意したが、0.0.0.5 では利用しないこと)
        /// </summary>
        public SetteiKanitaiHyoka() : base() { }

        #region 基本操作メソッド

        /// <summary>
        /// 初期化処理
        /// </summary>
        public override void InitializeControl()
        {
            // Any failure here is logged and shown to the user, but it is not rethrown to the
            // caller.
            try
            {
                // The sub-control panel is hidden, so the single grid gets the whole body panel to
                // itself.
                this.pnlSubControl.Visible = false;
                // ドッキング解除
                this.ugdLeft.Dock = this.ugdRight.Dock = DockStyle.None;

                this.InterruptMode = false;

                // Only the class is listed in the title information, which matches the navi, where
                // every other selector is hidden.
                this._TitleInfoItems = new int[] { (int)LEFTNAVI_TYPE.CLASS };

                // This fills _CurrentSettingValues, and later steps read from it: ClassCd and
                // KyokaCd for new rows and for saving, and CursorMove for moving with Enter.
                base.SetCurrentSettingValues();  // 設定値を保持する

                this.UpdateTitle(this.TitleName, this.MakeTitleInfo(_TitleInfoItems));
            }
            catch (System.Exception ex)
            {
                LoggerWrap.Error(ex.Message, ex.StackTrace);
                this.ShowExceptionMessage(ex);
            }
        }

        /// <summary>
        /// 左ナビゲーションの初期化
        /// </summary>
        public override void InitializeLeftNavi()
        {
            // The constructor sets IsUnderDevelopmentFunc to false, so this body runs on the
            // normal path.
            if (!this.IsUnderDevelopmentFunc)
            {
                // suspendMode is held true while the navi is reconfigured and is set back to false
                // at the end of this block.
                _leftNavi.suspendMode = true;

                base.InitializeLeftNavi();

                // Grade, class, subject, term, unit and pupil selectors are all collapsed, so the
                // list is edited only for the class already held in the current settings.
                _leftNavi.grdGakunen.Visibility = Visibility.Collapsed;
                _leftNavi.grdClass.Visibility = Visibility.Collapsed;
                _leftNavi.grdKyoka.Visibility = Visibility.Collapsed; // 科目はいらないよね
                _leftNavi.grdGakki.Visibility = Visibility.Collapsed; // 学期もいらない
                _leftNavi.grdTangen.Visibility = Visibility.Collapsed; // 単元もいらないよね・・・
                _leftNavi.grdJido.Visibility = Visibility.Collapsed; // 児童もいらないよね

                // The annual/term list box is also turned off for this screen.
                base._leftNavi.HasNenkanGakkiListBox(false);

                _leftNavi.suspendMode = false;
            }
        }

        /// <summary>
        /// 右ナビゲーションの初期化
        /// </summary>
        public override void InitializeRightNavi()
        {
            if (!this.IsUnderDevelopmentFunc)
            {
                _rightNavi.suspendMode = true;

                // Both the save panel and the grid-control panel are shown, because every editing
                // action on this screen is started from these buttons.
                _rightNavi.fncSave.Visibility = Visibility.Visible;
                _rightNavi.fncGridControl.Visibility = Visibility.Visible;

                // The generic grid buttons are relabelled so that they refer to evaluation items.
                _rightNavi.btnGridAddNew.Content = "評価項目追加";
                _rightNavi.btnGridDelete.Content = "評価項目削除";
                _rightNavi.btnGridMoveUp.Content = "▲評価項目移動";
                _rightNavi.btnGridMoveDown.Content = "▼評価項目移動";

                // The reset button sends INIT_VALUE, which OnRightNaviChanged routes to
                // _InitKantenHyokaData.
                _rightNavi.btnInitializeValue.Visibility = Visibility.Visible;

                _rightNavi.btnGridAddNew.Visibility = Visibility.Visible;
                _rightNavi.btnGridDelete.Visibility = Visibility.Visible;
                _rightNavi.btnGridMoveDown.Visibility = Visibility.Visible;
                _rightNavi.btnGridMoveUp.Visibility = Visibility.Visible;

                _rightNavi.suspendMode = false;
            }
        }

        /// <summary>
        /// 画面表示のために一度だけロードするデータの取得
        /// </summary>
        protected override void InitializeLoadData()
        {
            try
            {
                // The third argument is false here and after a save, but true in
                // _InitKantenHyokaData, which asks for the initial values instead. The grid keeps
                // showing the old list until LoadGridData binds this new one.
                _kanitaiHyokaData = this.SetteiKanitaiHyokaLogic.GetKanitaiHyokaDataByKyoka(base.GetCacheOfKanitaiHyokaData, _CurrentSettingValues, false);
            }
            catch (System.Exception ex)
            {
                LoggerWrap.Error(ex.Message, ex.StackTrace);
                this.ShowExceptionMessage(ex);
            }
        }

        /// <summary>
        /// データロード前処理
        /// </summary>
        protected override void PreLoadData()
        {
        }

        /// <summary>
        /// グリッドの初期化
        /// </summary>
        protected void InitializeGridData()
        {
        }

        /// <summary>
        /// 初期化を行うコントロールの格納先
        /// </summary>
        protected override UltraGrid[] FormGrids
        {
            get
            {
                // Only ugdLeft is handed to the base class; ugdRight is hidden in SetupGrid and
                // holds no data.
                return new UltraGrid[] { this.ugdLeft};
            }
        }

        /// <summary>
        /// グリッドのセットアップ設定をする
        /// </summary>
        protected override void SetupGrid()
        {
            // After the base setup, the grid is unbound before the band's columns are rebuilt.
            // This is why LoadGridData must follow SetupGrid before any rows show again.
            base.SetupGrid();

            this.ugdLeft.DataSource = null;

            this.ugdRight.Visible = false; // グリッドのセットアップ設定をする
            // The scale comes from the current settings, and it is applied before the columns are
            // added.
            this.SetteiKanitaiHyokaLogic.SetScaleOfGrid(this._CurrentSettingValues);

            UltraGridBand band = this.ugdLeft.DisplayLayout.Bands[0];
            // ColumnLayout lets each column's RowLayoutColumnInfo decide its placement;
            // _MoveCursor relies on this when it filters columns by LabelPosition.
            band.RowLayoutStyle = RowLayoutStyle.ColumnLayout;

            // The cell keys that this file reads—KANITAI_HYOKA_NAME, ORDERNO and
            // KANITAI_HYOKA_CD—must exist in band 0 after this call.
            this.SetteiKanitaiHyokaLogic.AddDataColumnLeft(band, null, false, false, this._CurrentSettingValues);

            // The grid is placed 4 pixels in from the left and at the top. Its width leaves 4
            // pixels on each side and its height leaves 1 pixel; for example, an 800×600 body
            // panel gives a 792×599 grid.
            this.ugdLeft.Left = ___GRID_LEFT_POSITION;
            this.ugdLeft.Top = ___GRID_TOP_POSITION;
            this.ugdLeft.Height = this.pnlSubBody.Height - ___BOTTOM_SPACE_OFFSET;
            this.ugdLeft.Width = this.pnlSubBody.Width - (___GRID_LEFT_POSITION * 2);

            // The IME is switched on, because item names are typed in full-width characters.
            this.ugdLeft.ImeMode = ImeMode.On;
        }

        /// <summary>
        /// グリッドにデータをロードするのは全て共通化。都度必要な時にオーバーライドする処理を追加。
        /// 別のグリッドに作る時は、FormGridのプロパティで外部からグリッドを設定してしまえば、共通処理が使えるはず
        /// </summary>
        protected override bool LoadGridData()
        {
            try
            {
                // The BindingSource wraps the list itself, so cell edits, rows added with
                // _BindingSource.Add and row deletes all change _kanitaiHyokaData, which is the
                // object SaveData hands to the logic.
                this._BindingSource = new BindingSource(this._kanitaiHyokaData, null);
                this.ugdLeft.DataSource = this._BindingSource;
            }
            catch (System.Exception ex)
            {
                LoggerWrap.Error(ex.Message, ex.StackTrace);
                // The failure is wrapped and rethrown; callers such as SaveData and
                // _InitKantenHyokaData catch it and show it.
                throw new System.ApplicationException("教科書会社選択リストの初期化に失敗しました。", ex);
            }

            // True is returned on every path that does not throw.
            return true;
        }

        /// <summary>
        /// データ保存処理
        /// </summary>
        /// <returns>保存できたかどうかを返却する</returns>
        protected override bool SaveData()
        {
            // The parameterless overload always shows errors; Validate calls the other overload
            // with false.
            return this.SaveData(true);
        }

        /// <summary>
        /// データ保存処理(メッセージ表示モード指定可能)
        /// </summary>
        /// <returns>保存できたかどうかを返却する</returns>
        protected override bool SaveData(bool messageDisp)
        {
            // ret becomes true only after the logic reports success and the scope is committed;
            // every other path returns false.
            bool ret = false;

            try
            {
                // If any name fails the length check, nothing is written. _ValidateSaveData has
                // already focused the offending cell and shown a message.
                if (this._ValidateSaveData())
                {
                    try
                    {
                        base.PreSaveData();
                        // Clearing the active cell ends any open edit, so the last typed value
                        // reaches the bound object before the list is written.
                        this.PreSave();   // 編集確定処理を追加

                        // The connection is opened inside the scope so that the logic's writes
                        // share the transaction. If the logic returns false, the scope is disposed
                        // without doCommit being called and ret stays false.
                        using (TransactionScope scope = new TransactionScope())
                        {
                            this._dcOfShukei.Connect(false);

                            if (this.SetteiKanitaiHyokaLogic.SetKanitaiHyokaData(this._dcOfShukei, _kanitaiHyokaData, _CurrentSettingValues))
                            {
                                base.doCommit(scope);
                                ret = true;

                                // A committed save marks the cache as valid.
                                this._quatetoCache.IsValidate = true;
                            }
                        }

                        // The refresh runs after the scope is disposed, so the cached data is
                        // re-read outside the transaction.
                        if (ret)
                        {
                            // The evaluation-item cache and the score cache are both reloaded for
                            // the same class code.
                            int classCd = this._CurrentSettingValues.ClassCd;
                            this._quatetoCache.AppRecodeData.KanitaiHyokaData = this.SetteiKanitaiHyokaLogic.GetCaheDataByClassOfKanitaiHyoka(this._dcOfShukei, classCd);
                            this._quatetoCache.AppRecodeData.TokutenKanitaiData = this.SetteiKanitaiHyokaLogic.GetCaheDataByClassOfTokutenKanitai(this._dcOfShukei, classCd);
                            // The list is rebuilt from the refreshed cache rather than kept as
                            // typed, so the grid then shows the data as it was stored. The layout
                            // is unchanged, so only LoadGridData is needed here.
                            _kanitaiHyokaData = this.SetteiKanitaiHyokaLogic.GetKanitaiHyokaDataByKyoka(base.GetCacheOfKanitaiHyokaData, _CurrentSettingValues, false);
                            this.LoadGridData();
                        }
                    }
                    catch (Exception ex1)
                    {
                        // Errors from the save itself are logged as warnings, and a message is
                        // shown only when messageDisp is true.
                        LoggerWrap.Warning(ex1.Message, ex1.StackTrace);
                        if (messageDisp)
                        {
                            this.ShowExceptionMessage(ex1);
                        }
                    }
                    finally
                    {
                        // The connection is closed whenever the name check passed, whether the
                        // save succeeded, returned false or threw.
                        this._dcOfShukei.DisConnect();
                    }
                }
            }
            catch (Exception ex2)
            {
                // An exception from _ValidateSaveData lands here and is only logged; the method
                // then returns false and shows no message.
                LoggerWrap.Warning(ex2.Message, ex2.StackTrace);
            }

            return ret;
        }

        /// <summary>
        /// データ保存前処理
        /// </summary>
        public void PreSave()
        {
            try
            {
                // Setting ActiveCell to null makes the grid leave edit mode on the current cell;
                // any failure is only logged.
                this.ugdLeft.ActiveCell = null;
            }
            catch (System.Exception ex)
            {
                LoggerWrap.Warning(ex.Message, ex.StackTrace);
            }
        }

        #endregion

        #region イベント処理

        /// <summary>
        /// このサブ画面からフォーカスが抜けた時の処理
        /// </summary>
        /// <returns>このサブ画面からフォーカスを抜けてもよい場合はTrueを返却する</returns>
        public override bool Validate()
        {
            try
            {
                // The user is asked only when there are unsaved changes; otherwise leaving the
                // screen needs no check.
                if (this.IsEdit)
                {
                    if (this.ShowYesNoMessage("データが変更されております。保存しますか？"))
                    {
                        // データ保存処理
                        if (!this.SaveData(false))
                        {
                            // A failed save does not block leaving the screen; the failure is
                            // recorded in IsValidate instead.
                            this._quatetoCache.IsValidate = false;
                        }
                    }
                    else
                    {
                        // Choosing "No" only resets the flags; neither the list nor the grid is
                        // reloaded here.
                        this._quatetoCache.IsValidate = true;
                        this.IsEdit = false;
                    }
                }

                // True is returned on every path that does not throw, so this screen never refuses
                // to give up focus.
                return true;
            }
            catch (Exception ex)
            {
                LoggerWrap.Error(ex.Message, ex.StackTrace);
                // The exception is logged and rethrown unchanged to the caller.
                throw;
            }
        }

        /// <summary>
        /// データ保存時の事前チェック処理
        /// </summary>
        /// <returns>データに問題なければ真</returns>
        private bool _ValidateSaveData()
        {
            bool ret = true;

            try
            {

                #region 自作分野

                // The rows are checked in grid order, and the loop stops at the first invalid
                // name. That row is activated, put into edit mode and its text selected, so the
                // user can retype it straight away.
                UltraGrid leftGrid = ugdLeft;

                foreach (UltraGridRow row in leftGrid.Rows)
                {
                    // The two-argument overload also shows the limit message, so the user is told
                    // why the save stopped.
                    if (!this._IsEffectiveInputLength(leftGrid, row, "KANITAI_HYOKA_NAME"))
                    {
                        leftGrid.ActiveRow = row;
                        leftGrid.ActiveCell = row.Cells["KANITAI_HYOKA_NAME"];
                        leftGrid.PerformAction(UltraGridAction.EnterEditMode);
                        leftGrid.ActiveCell.SelectAll();
                        ret = false;
                        break;
                    }
                }
                #endregion

            }
            catch (Exception ex)
            {
                LoggerWrap.Error(ex.Message, ex.StackTrace);
                // An unexpected error is wrapped and rethrown; SaveData's outer catch logs it and
                // returns false.
                throw new System.ApplicationException("登録前ﾁｪｯｸで例外が発生しました。", ex);
            }
            finally
            {
                // The result is stored in IsValidate on every path, including the throwing one,
                // where ret keeps whatever value it had reached.
                _quatetoCache.IsValidate = ret;
            }

            return ret;
        }

        /// <summary>
        /// 指定したグリッドの行データが指定サイズ内か判定
        /// </summary>
        /// <param name="grid">判定対象のグリッド</param>
        /// <param name="row">判定対象のグリッドの行</param>
        /// <param name="gridKey">判定対象のグリッドの行のセルの名前</param>
        /// <returns>制限以下ならtrue</returns>
        private bool _IsEffectiveInputLength(UltraGrid grid, UltraGridRow row, string gridKey)
        {
            return this._IsEffectiveInputLength(grid, row, gridKey, true);
        }

        /// <summary>
        /// 指定したグリッドの行データが指定サイズ内か判定
        /// </summary>
        /// <param name="grid">判定対象のグリッド</param>
        /// <param name="row">判定対象のグリッドの行</param>
        /// <param name="gridKey">判定対象のグリッドの行のセルの名前</param>
        /// <param name="isShowMs">不正なデータの場合のメッセージの要否</param>
        /// <returns>制限以下ならtrue</returns>
        private bool _IsEffectiveInputLength(UltraGrid grid, UltraGridRow row, string gridKey, bool isShowMs)
        {
            bool ret = true;

            try
            {
                // The byte limit comes from validation settings looked up by the cell key. When
                // none is found, 16 bytes is used, which is 8 full-width characters.
                ValidateData validateData = this.SetteiKanitaiHyokaLogic.GetValidateValue(gridKey);
                // If VALUE cannot be parsed as an integer, the exception is caught below and the
                // method returns true.
                int byteLength = validateData != null ? int.Parse(validateData.VALUE) : ___VALID_HYOKA_NAME_MAX_LENGTH;

                // 文字長チェック
                if (!this.CheckByteLengthAndEmpty(row.Cells[gridKey].Text.Trim(), byteLength))
                {
                    // The trimmed cell text is checked against byteLength by the base helper; any
                    // failure makes the row invalid.
                    ret = false;

                    if (isShowMs)
                    {
                        // The failing cell is activated before the message is shown, so the user
                        // can see which row is meant.
                        row.Cells[gridKey].Activate();
                        grid.ActiveRow = row;
                        grid.ActiveCell = row.Cells[gridKey];

                        string caption = validateData.CAPTION;

                        // The limit is shown in full-width characters by dividing the bytes by two
                        // with integer division. For example, 16 shows as 8, and 15 would show as
                        // 7.
                        string msg = string.Format("「{0}」の入力文字数が制限をこえました\n1～最大{1}文字（全角）までにしてください", caption, byteLength / 2);
                        this.ShowNotifyErrorMessage(msg);
                    }
                }
            }
            catch (Exception ex)
            {
                // Errors are only logged as warnings; ret keeps its value, which is still true
                // unless the length check had already failed.
                LoggerWrap.Warning(ex.Message, ex.StackTrace);
            }

            return ret;
        }

        /// <summary>
        /// 再表示処理
        /// </summary>
        protected override void OnResize(object sender, EventArgs e)
        {
            // Only the size is updated here; the left and top positions set in SetupGrid stay as
            // they are.
            this.ugdLeft.Height = this.pnlSubBody.Height - ___BOTTOM_SPACE_OFFSET;
            this.ugdLeft.Width = this.pnlSubBody.Width - (___GRID_LEFT_POSITION * 2);
        }

        /// <summary>
        /// 左ナビボタンイベント
        /// </summary>
        private void OnLeftNaviChanged(Object sender, EventArgs e)
        {
            // Pending edits are settled through Validate before the settings are refreshed, so any
            // save still uses the old class and subject.
            NaviEventArgs naviEventArgs = (NaviEventArgs)e;
            this.Validate();
            this.SetCurrentSettingValues();
            switch (naviEventArgs.eventCommand)
            {
                // A grade change reloads the list from the cache before rebuilding and rebinding
                // the grid.
                case (int)LEFTNAVI_EVENT_TYPE.GAKUNEN_CHANGE:
                    this.InitializeLoadData();
                    this.PreLoadData();
                    this.SetupGrid();
                    this.LoadGridData();

                    break;
                // A class change rebuilds the columns and rebinds the list that is already in
                // memory, without reloading it.
                case (int)LEFTNAVI_EVENT_TYPE.CLASS_CHANGE:
                    this.PreLoadData();
                    this.SetupGrid();
                    this.LoadGridData();

                    break;
            }
            // The title is refreshed for every command, including ones that neither case handles.
            this.UpdateTitle(this.TitleName, this.MakeTitleInfo(_TitleInfoItems));
        }

        /// <summary>
        /// 右ナビボタンイベント
        /// </summary>
        private void OnRightNaviChanged(Object sender, EventArgs e)
        {
            UltraGrid grid = ugdLeft;
            // The row count is taken before dispatch; only the add and reset commands are allowed
            // to go on when it is zero.
            int count = grid.Rows.Count;

            // With an empty grid, every command below except add and reset is refused.
            if (count <= 0 && ((NaviEventArgs)e).eventCommand != (int)RIGHTNAVI_COMMON_EVENT_TYPE.GRID_ADD_NEW && ((NaviEventArgs)e).eventCommand != (int)RIGHTNAVI_COMMON_EVENT_TYPE.INIT_VALUE)
            {
                this.ShowNotifyErrorMessage("自作の単元以外はこの操作は有効ではありません");
                return;
            }

            // The cast assumes that the right navi always raises NaviEventArgs; any other argument
            // type throws here.
            NaviEventArgs naviEventArgs = (NaviEventArgs)e;

            switch (naviEventArgs.eventCommand)
            {
                case (int)RIGHTNAVI_COMMON_EVENT_TYPE.GRID_ADD_NEW:
                    this.ugdLeft_AddNewRow(sender, e);
                    break;

                case (int)RIGHTNAVI_COMMON_EVENT_TYPE.GRID_DELETE:
                    this.ugdLeft_DeleteRow(sender, e);
                    break;

                case (int)RIGHTNAVI_COMMON_EVENT_TYPE.GRID_MOVE_UP:
                    this.ugdLeft_MoveUpRow(sender, e);
                    break;

                case (int)RIGHTNAVI_COMMON_EVENT_TYPE.GRID_MOVE_DOWN:
                    this.ugdLeft_MoveDownRow(sender, e);
                    break;

                // These four commands are accepted, but this screen does nothing for them.
                case (int)RIGHTNAVI_COMMON_EVENT_TYPE.RELOAD_DATA:

                    break;

                case (int)RIGHTNAVI_COMMON_EVENT_TYPE.PAST_DATA:

                    break;

                case (int)RIGHTNAVI_COMMON_EVENT_TYPE.COPY_DATA:

                    break;

                case (int)RIGHTNAVI_COMMON_EVENT_TYPE.CLEAR_DATA:

                    break;

                case (int)RIGHTNAVI_COMMON_EVENT_TYPE.INIT_VALUE:
                    _InitKantenHyokaData();
                    break;
            }
        }

        /// <summary>
        /// 確定ボタンイベント処理
        /// </summary>
        private void OnUpdateData(object sender, EventArgs e)
        {
            // When the base check IsNotEntryJidoOrTangen returns true, the confirm button does
            // nothing at all.
            if (!this.IsNotEntryJidoOrTangen())
            {
                // 現在表示内容が保存対象か？
                if (IsEdit)
                {
                    // Saving through the parameterless SaveData shows any error to the user.
                    if (this.ShowYesNoMessage("表示されている評価項目の設定を保存しますか？"))
                    {
                        this.SaveData();
                    }
                }
                else 
                {
                    // Without edits, the button only reports that the data is already stored.
                    this.ShowNotifyInformationMessage("既に登録済みです");
                }
            }
        }
        #endregion

        #region 右ナビゲーションボタン押下時処理

        /// <summary>
        /// 右サブ画面に対象情報を表示するデータがコードが見つからない場合に初期化データを取得するメソッド
        /// </summary>
        private void _InitKantenHyokaData()
        {
            try
            {
                // The warning says that existing data is removed on save. Nothing is written here,
                // though: the initial values only replace the list in memory.
                bool result = this.ShowYesNoMessage("初期値に戻します。登録の際、登録済みの主体的態度情報は、\n評価項目情報等とともに削除されますがよろしいですか？");
                if (result)
                {
                    // Passing true asks the logic for the initial values instead of the cached
                    // list.
                    _kanitaiHyokaData = this.SetteiKanitaiHyokaLogic.GetKanitaiHyokaDataByKyoka(base.GetCacheOfKanitaiHyokaData, _CurrentSettingValues, true);
                    // SetupGrid runs before LoadGridData, because it unbinds the grid and rebuilds
                    // the columns.
                    this.SetupGrid();
                    this.LoadGridData();
                    // IsEdit is set, so the reset is kept only if the user saves, and Validate
                    // asks before leaving the screen.
                    this.IsEdit = true;
                }
            }
            catch (System.Exception ex)
            {
                LoggerWrap.Error(ex.Message, ex.StackTrace);
                this.ShowExceptionMessage(ex);
            }
        }

        /// <summary>
        /// 評価項目を新規追加
        /// </summary>
        /// <param name="sender">呼出し元</param>
        /// <param name="e">引数</param>
        private void ugdLeft_AddNewRow(object sender, EventArgs e)
        {
            try
            {
                var grid = ugdLeft;
                // New rows are allowed only while fewer than ten rows are shown.
                if (___MAX_KANTEN_HYOKA > grid.Rows.Count)
                {
                    int kanitaiHyokaCd = 0;
                    // The lowest code from 1 to 10 that is not yet used in the list is chosen. For
                    // example, codes {1, 2, 4} give 3, and a deleted code becomes free again for
                    // the next new row.
                    for (int i = 1; i <= ___MAX_KANTEN_HYOKA; i++)
                    {
                        KanitaiHyokaData target = _kanitaiHyokaData.FirstOrDefault(q => q.KANITAI_HYOKA_CD == i);
                        if (null == target)
                        {
                            kanitaiHyokaCd = i;
                            break;
                        }
                    }

                    // kanitaiHyokaCd stays 0 only when every code from 1 to 10 is already used in
                    // the list; then no row is added.
                    if (0 == kanitaiHyokaCd)
                    {
                        this.ShowNotifyErrorMessage("評価項目のＩＤを生成できませんでした");
                        return;
                    }

                    var newKanitaiHyoka = new KanitaiHyokaData();

                    newKanitaiHyoka.CLASS_CD = _CurrentSettingValues.ClassCd;
                    newKanitaiHyoka.KYOKA_CD = _CurrentSettingValues.KyokaCd;
                    newKanitaiHyoka.KANITAI_HYOKA_CD = kanitaiHyokaCd;
                    newKanitaiHyoka.KANITAI_HYOKA_NAME = "新しい評価項目";
                    // A new row starts with IS_USE set to 1 and IS_DEL set to 0. Its class and
                    // subject come from the current settings, so it is saved under the screen's
                    // current selection.
                    newKanitaiHyoka.IS_USE = 1;
                    newKanitaiHyoka.IS_DEL = 0;
                    // ORDERNO places the new row last; for example, with 3 rows it gets 4.
                    newKanitaiHyoka.ORDERNO = grid.Rows.Count + 1;
                    // Adding through the BindingSource puts the object into _kanitaiHyokaData and
                    // shows it as a new grid row in one step.
                    this._BindingSource.Add(newKanitaiHyoka);

                    // Adding a row counts as an edit, so Validate and the confirm button will ask
                    // to save it.
                    this.IsEdit = true;
                }
                else 
                {
                    this.ShowNotifyErrorMessage("最大登録数を超えるため、行追加ができません");
                }
            }
            catch (System.Exception ex)
            {
                LoggerWrap.Error(ex.Message, ex.StackTrace);
                this.ShowExceptionMessage(ex);
            }
        }

        /// <summary>
        /// 評価項目を削除
        /// </summary>
        /// <param name="sender">呼出し元</param>
        /// <param name="e">引数</param>
        private void ugdLeft_DeleteRow(object sender, EventArgs e)
        {
            try
            {
                var grid = ugdLeft;
                string msg = ___MSG_DELETE_KANTE_HYOKA;
                if (0 < grid.Rows.Count)
                {
                    // 選択行が存在しているか
                    if (!object.Equals(grid.ActiveRow, null))
                    {
                        if (this.ShowYesNoMessage(msg))
                        {
                            // The index and ORDERNO are read before Delete, because the row can no
                            // longer be read afterwards.
                            int rowIndex = grid.ActiveRow.Index;
                            int orderNo = Convert.ToInt32(grid.ActiveRow.Cells["ORDERNO"].Value);
                            int oldKanitaiHyokaCd = Convert.ToInt32(grid.ActiveRow.Cells["KANITAI_HYOKA_CD"].Value);

                            // The grid's own prompt is suppressed in ugdLeft_BeforeRowsDeleted, so
                            // the confirmation above is the only one the user sees.
                            grid.ActiveRow.Delete();

                            // 初期化
                            if (grid.Rows.Count == rowIndex)
                            {
                                if (0 < grid.Rows.Count)
                                {
                                    grid.Rows[rowIndex - 1].Activate();
                                }
                            }

                            // 行繰り上げ
                            this._StuffRowData(grid, rowIndex, orderNo, "0", "ORDERNO");

                            // 順番も再採番
                            for (int i = 0; i < grid.Rows.Count; i++)
                            {
                                // All rows are then renumbered 1..n as integers. For example,
                                // orders 1,2,3,4 with order 2 deleted end up as 1,2,3.
                                grid.Rows[i].Cells["ORDERNO"].Value = i + 1;
                            }

                            this.IsEdit = true;
                        }
                    }
                    else
                    {
                        // Deleting needs an active row; nothing is removed without one.
                        this.ShowNotifyErrorMessage("評価項目の情報が選択されていません");
                    }
                }
                else
                {
                    this.ShowNotifyErrorMessage("最大登録数を超えるため、行追加ができません");
                }
            }
            catch (System.Exception ex)
            {
                LoggerWrap.Error(ex.Message, ex.StackTrace);
                this.ShowExceptionMessage(ex);
            }
        }

        /// <summary>
        /// 行を上に移動
        /// </summary>
        private void ugdLeft_MoveUpRow(object sender, EventArgs e)
        {
            try
            {
                var grid = ugdLeft;
                if (!object.Equals(grid.ActiveRow, null))
                {
                    // 一行目は移動させられないのでエラーメッセージを表示
                    if (0 < grid.ActiveRow.Index)
                    {
                        // The active row swaps places with the row above it. Row 0 has no row
                        // above, so it is refused.
                        this._SwapGridRowData(grid.ActiveRow.Index, grid.ActiveRow.Index - 1);
                        this.IsEdit = true;
                    }
                    else
                    {
                        this.ShowNotifyErrorMessage(___NOT_MOVEUP_ROW_MSG);
                    }
                }
                else
                {
                    this.ShowNotifyErrorMessage("評価項目が選択されていません");
                }
            }
            catch (System.Exception ex)
            {
                LoggerWrap.Error(ex.Message, ex.StackTrace);
                this.ShowExceptionMessage(ex);
            }
        }

        /// <summary>
        /// 行を下に移動
        /// </summary>
        private void ugdRight_MoveDownRow(object sender, EventArgs e)
        {
            try
            {
                var grid = ugdRight;
                if (!object.Equals(grid.ActiveRow, null))
                {

                    // 末尾行は移動させられないのでエラーメッセージを表示
                    if ((grid.Rows.Count - 1) > grid.ActiveRow.Index)
                    {
                        this._SwapGridRowData(grid.ActiveRow.Index, grid.ActiveRow.Index + 1);
                        this.IsEdit = true;
                    }
                    else
                    {
                        this.ShowNotifyErrorMessage(___NOT_MOVEDOWN_ROW_MSG);
                    }
                }
                else
                {
                    this.ShowNotifyErrorMessage("評価項目が選択されていません");
                }
            }
            catch (System.Exception ex)
            {
                LoggerWrap.Error(ex.Message, ex.StackTrace);
                this.ShowExceptionMessage(ex);
            }
        }
        /// <summary>
        /// 行を下に移動
        /// </summary>
        private void ugdLeft_MoveDownRow(object sender, EventArgs e)
        {
            try
            {
                var grid = ugdLeft;
                if (!object.Equals(grid.ActiveRow, null))
                {

                    // 末尾行は移動させられないのでエラーメッセージを表示
                    if ((grid.Rows.Count - 1) > grid.ActiveRow.Index)
                    {
                        this._SwapGridRowData(grid.ActiveRow.Index, grid.ActiveRow.Index + 1);
                        this.IsEdit = true;
                    }
                    else
                    {
                        this.ShowNotifyErrorMessage(___NOT_MOVEDOWN_ROW_MSG);
                    }
                }
                else
                {
                    this.ShowNotifyErrorMessage("評価項目が選択されていません");
                }
            }
            catch (System.Exception ex)
            {
                LoggerWrap.Error(ex.Message, ex.StackTrace);
                this.ShowExceptionMessage(ex);
            }
        }

        /// <summary>
        /// 行削除後の繰り上げを行います。
        /// </summary>
        /// <param name="grid">対象Grid</param>
        /// <param name="startRowIndex">始め繰り上げる行</param>
        /// <param name="startNumber">開始番号</param>
        /// <param name="format">フォーマット(有れば)</param>
        /// <param name="cellName">対象セル名</param>
        private void _StuffRowData(UltraGrid grid, int startRowIndex, int startNumber, string format, string cellName)
        {
            try
            {
                // Rows from startRowIndex to the end get startNumber, startNumber+1 and so on.
                // With an empty format the number is stored as an int; otherwise it is formatted
                // text, so start 2 with "0" writes "2", "3".
                int num = startNumber;
                string strNum = string.Empty;
                for (int i = startRowIndex; i < grid.Rows.Count; i++)
                {
                    if (string.Equals(format, string.Empty))
                    {
                        grid.Rows[i].Cells[cellName].Value = num;
                    }
                    else
                    {
                        strNum = num.ToString(format);
                        grid.Rows[i].Cells[cellName].Value = strNum;
                    }

                    num++;
                }
            }
            catch (System.Exception ex)
            {
                LoggerWrap.Error(ex.Message, ex.StackTrace);
                // The wrapped exception goes to ugdLeft_DeleteRow's catch, which shows it to the
                // user.
                throw new ApplicationException("行削除後の繰り上げ処理に失敗しました。", ex);
            }
        }

        /// <summary>
        /// 行を入れ替える
        /// </summary>
        /// <param name="swapFromRowIndex">入れ替え元行</param>
        /// <param name="swapToRowIndex">入れ替え先行</param>
        private void _SwapGridRowData(int swapFromRowIndex, int swapToRowIndex)
        {
            try
            {
                // This always works on ugdLeft, and it assumes that the active row is the one at
                // swapFromRowIndex, which is what both move buttons pass in.
                UltraGrid grid = ugdLeft;
                // Both ORDERNO values are read before the move, because Move changes which row
                // sits at each index.
                int fromOrderNo = Convert.ToInt32(grid.Rows[swapFromRowIndex].Cells["ORDERNO"].Value);
                int toOrderNo = Convert.ToInt32(grid.Rows[swapToRowIndex].Cells["ORDERNO"].Value);

                // Move shifts the active row to the target index, so the two rows trade positions.
                grid.Rows.Move(grid.ActiveRow, swapToRowIndex);

                // 順序を入れ替える前に、インデックスの若い順番をセットする
                grid.Rows[swapFromRowIndex].Cells["ORDERNO"].Value = fromOrderNo;
                // The numbers are written back by position, so ORDERNO stays tied to position. For
                // example, with A(1) and B(2), moving B up leaves B at index 0 with 1 and A at
                // index 1 with 2.
                grid.Rows[swapToRowIndex].Cells["ORDERNO"].Value = toOrderNo;
            }
            catch (System.Exception ex)
            {
                LoggerWrap.Error(ex.Message, ex.StackTrace);
                // A failed swap is logged and shown, and it is not rethrown; the calling button
                // handler still sets IsEdit afterwards.
                this.ShowExceptionMessage(ex);
            }
        }
        #endregion

        #region ugdLeft のイベントハンドラ処理

        /// <summary>
        /// 左側明細グリッド内容削除前処理
        /// </summary>
        private void ugdLeft_BeforeRowsDeleted(object sender, Infragistics.Win.UltraWinGrid.BeforeRowsDeletedEventArgs e)
        {
            try
            {
                // Turning off the grid's built-in prompt lets the single confirmation in
                // ugdLeft_DeleteRow decide whether a row goes.
                e.DisplayPromptMsg = false;
            }
            catch (ApplicationException ae)
            {
                LoggerWrap.Error(ae.Message, ae.StackTrace);
                this.ShowNotifyErrorMessage(ae.Message);
            }
            catch (System.Exception ex)
            {
                LoggerWrap.Error(ex.Message, ex.StackTrace);
                this.ShowExceptionMessage(ex);
            }
        }

        /// <summary>
        /// 左側明細グリッド行初期化
        /// </summary>
        private void ugdLeft_InitializeRow(object sender, InitializeRowEventArgs e)
        {
            if (e.ReInitialize) return;
        }

        /// <summary>
        /// カーソル移動を行う
        /// </summary>
        private void _MoveCursor(UltraGrid grid)
        {
            // 移動位置を特定
            int startRow = 0;
            // The cursor may move over all rows, but only over columns that have a label and whose
            // key does not start with "HEAD_".
            int endRow = grid.Rows.Count - 1;
            int startColumn = 0;
            UltraGridColumn[] allColumns = this.GetColumnsCollectionArray(grid.DisplayLayout.Bands[0].Columns);
            UltraGridColumn[] cls = allColumns.Where(q => q.RowLayoutColumnInfo.LabelPosition != LabelPosition.None && !q.Key.StartsWith("HEAD_")).ToArray();
            int endColumn = cls.Count() - 1; // 見えている列だけを考慮して、endColumn を設定する事。

            // Hidden 考慮
            for (int i = endColumn; i > 0; i--)
            {
                if (!cls[i].Hidden) break;
                endColumn--;
            }

            // カーソル移動
            int cursorMove = this._CurrentSettingValues.CursorMove;
            UltraGridCell currentCell = grid.ActiveCell;

            grid.ActiveCell = this.GetNextMoveCell(grid, startRow, endRow, startColumn, endColumn, cursorMove);
            // The next cell is opened for editing at once, so the user can keep typing after
            // Enter.
            grid.PerformAction(UltraGridAction.EnterEditMode, false, false);
        }

        /// <summary>
        /// 指定した文字列がグリッドの値として有効か判定
        /// </summary>
        /// <param name="cell">判定する文字列の格納先となるセル</param>
        /// <param name="targetValue">判定する文字列</param>
        /// <param name="isShowMsg">問題有りの場合にメッセージ表示を行うならtrueを指定</param>
        /// <returns>有効ならtrueを返す</returns>
        private bool _IsEffectiveGridActiveValue(UltraGridCell cell, string targetValue, bool isShowMsg)
        {
            bool ret = true;
            try
            {
                string errorMsg = "";

                // 年度評価項目名
                if (cell.Column.Key.Equals("KANITAI_HYOKA_NAME") && cell.Activated)
                {
                    // Only an activated name cell is checked here, and it is measured in
                    // characters, not bytes: 1 to 15 characters pass. For example, 15 characters
                    // pass and 16 fail; every other column always passes.
                    errorMsg = (targetValue.Length < (___VALID_HYOKA_NAME_MAX_LENGTH) &&
                                targetValue.Length > 0)
                                ? ""
                                : "評価項目名は１-16文字以内で入力してください。";
                    if (errorMsg != "")
                    {
                        ret = false;
                    }
                }
            }
            catch (Exception ex)
            {
                // Errors are only logged, and the value counts as valid.
                LoggerWrap.Warning(ex.Message, ex.StackTrace);
            }

            return ret;
        }

        /// <summary>
        /// グリッド確定キー押下時処理
        /// </summary>
        private void ugd_KeyDown(object sender, KeyEventArgs e)
        {
            try
            {
                var grid = (UltraGrid)sender;
                switch (e.KeyData)
                {
                    case Keys.Tab:
                        var cell = grid.ActiveCell;
                        if (null != cell)
                        {
                            // The last column index counts every column in band 0, including
                            // hidden ones.
                            var beginViewableColIndex =
                                grid.DisplayLayout.Bands[0].Columns
                                .Count - 1;

                            var beginRowIndex = grid.Rows.Count - 1;

                            if (cell.Column.Index.Equals(beginViewableColIndex))
                            {
                                // Tab leaves the grid forward only from the last column of the
                                // last row, and the key is marked as handled; anywhere else the
                                // grid moves between cells itself.
                                if (cell.Row.Index.Equals(beginRowIndex))
                                {
                                    this.SelectNextControl(this.ActiveControl, true, true, true, true);
                                    e.Handled = true;
                                }
                            }
                        }
                        break;
                    case Keys.Tab | Keys.Shift:
                        var cell2 = grid.ActiveCell;
                        if (null != cell2)
                        {
                            if (cell2.Column.Index.Equals(0))
                            {
                                // Shift+Tab leaves the grid backward only from the first column of
                                // the first row.
                                if (cell2.Row.Index.Equals(0))
                                {
                                    this.SelectNextControl(this.ActiveControl, false, true, true, true);
                                    e.Handled = true;
                                }
                            }
                        }

                        break;
                }
                // Enter,上下方向キーを押したときはキャンセルする
                this.CellActionEnterEditMode((UltraGrid)sender, e.Modifiers, e.KeyCode);
            }
            catch (System.Exception ex)
            {
                LoggerWrap.Error(ex.Message, ex.StackTrace);
            }
        }

        /// <summary>
        /// グリッドでアクティブセル未選択状態になった際に先頭行のデータを選択させる
        /// </summary>
        private void ugd_Enter(object sender, EventArgs e)
        {
            try
            {
                var grid = (UltraGrid)sender;
                // Nothing happens for an empty grid or when a cell is already active.
                if (0 < grid.Rows.Count && null == grid.ActiveCell)
                {
                    grid.ActiveCell = grid.Rows[0].Cells[0];
                }
            }
            catch (System.Exception ex)
            {
                LoggerWrap.Error(ex.Message, ex.StackTrace);
            }
        }

        /// <summary>
        /// Enter打鍵処理を無効化するための対応
        /// </summary>
        private void ugd_KeyPress(object sender, KeyPressEventArgs e)
        {
            var grid = (UltraGrid)sender;

            // enterを押した場合にイベントを使用中止にし、自前でメッセージを表示する
            if (e.KeyChar == '\r')
            {
                try
                {
                    // Enter with no active cell is ignored.
                    if (null == grid.ActiveCell)
                    {
                        return;
                    }

                    // マスクの値をemptyにしたもので判断
                    string validTxt = grid.ActiveCell.Text.Replace(___INDEX_DELIMITER.ToString(), string.Empty);

                    // 評価項目名以外の場合はカーソルを移動させる
                    if (this._IsEffectiveGridActiveValue(grid.ActiveCell, validTxt, true))
                    {
                        // A valid value moves the cursor according to the CursorMove setting; an
                        // invalid one keeps the cell and selects its text.
                        this._MoveCursor(grid);
                    }
                    else
                    {
                        // グリッドの値は、モードによって変化するので、一回値の再取得
                        grid.ActiveCell.Value = grid.ActiveCell.Value;
                        // Selecting all the text lets the user overwrite the rejected name
                        // directly.
                        grid.ActiveCell.SelectAll();
                    }
                }
                catch (System.Exception ex)
                {
                    LoggerWrap.Error(ex.Message, ex.StackTrace);
                    this.ShowExceptionMessage(ex);
                }
            }
        }

        /// <summary>
        /// データの編集確定前処理
        /// </summary>
        private void ugdLeft_BeforeExitEditMode(object sender, Infragistics.Win.UltraWinGrid.BeforeExitEditModeEventArgs e)
        {
            if (e.CancellingEditOperation) return;
        }

        /// <summary>
        /// 行の更新前処理
        /// </summary>
        private void ugdLeft_BeforeRowUpdate(object sender, Infragistics.Win.UltraWinGrid.CancelableRowEventArgs e)
        {
        }

        /// <summary>
        /// セル値変更チェック用
        /// </summary>
        private void ugdLeft_CellChange(object sender, CellEventArgs e)
        {
            // Every change to a cell whose key starts with KANITAI_HYOKA_NAME re-checks the byte
            // limit, so the message appears as soon as the text grows past it.
            if (e.Cell.Column.Key.StartsWith("KANITAI_HYOKA_NAME"))
            {
                this._IsEffectiveInputLength((UltraGrid)sender, e.Cell.Row, e.Cell.Column.Key);
            }
            // Any cell change marks the screen as edited, including cells that are not names.
            this.IsEdit = true;
        }
        #endregion

        #region GC

        /// <summary>
        /// デストラクタ
        /// </summary>
        /// <param name="disposing"></param>
        protected override void Dispose(bool disposing)
        {
            // The designer container is disposed only on an explicit dispose, and the base class
            // always gets the call.
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #endregion

        #region 自動生成領域

        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// 本メソッドは、変更しないでください。
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();

            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
        }
        #endregion

    }
}
