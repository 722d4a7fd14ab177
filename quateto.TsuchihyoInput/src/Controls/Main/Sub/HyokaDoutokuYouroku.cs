/*
 * Drives an input screen with two side-by-side grids for one class's 道徳 text. The left grid lists
 * students by attendance number and name, and the right grid holds one editable NAIYO text cell
 * per row, bound to dtDoutoku. The left and right navigation panels raise events that trigger
 * reloading, saving, printing, Excel output, sample-text insertion and find-and-replace. Saving
 * writes dtDoutoku back inside a TransactionScope, then refreshes the cached class data. Printing
 * builds a separate table from that cache. Every edit path (typing, paste, sample text, replace)
 * sends the cell through the same byte-length check, whose limits come from the XML settings
 * loaded in InitializeControl. SetupGrid must run before LoadGridData.
 */
using Infragistics.Win;
using Infragistics.Win.UltraWinGrid;
using GrapeCity.ActiveReports.Document;
using quateto.Common.Controls.Main;
using quateto.Common.Controls.Main.Navi;
using quateto.Common.Forms;
using quateto.Common.Misc;
using zaltaZo.Common.Extensions;
using zaltaZo.Common.Utils;
using zaltaZo.Data.Constants;
using zaltaZo.Data.Entities;
using zaltaZo.Data.Enums;
using quateto.TsuchihyoInput.Controls.Main.Navi;
using quateto.TsuchihyoInput.Logics;
using quateto.TsuchihyoInput.Reports;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Linq;
using System.Transactions;
using System.Windows;
using System.Windows.Forms;
using System.Xml.Linq;

namespace quateto.TsuchihyoInput.Controls.Main.Sub
{
    /// <summary>
    /// 道徳コントロールクラス
    /// </summary>
    public class HyokaDoutokuYouroku : SubHasGridBase
    {
        #region FIELDS
        // 共通定数
        private const string TITLE = "道徳(要録)";
        private const string NOT_REPLACE_MESSAGE = "置換対象がありませんでした。";
        private const string REPLACE_COUNT_MESSAGE = "{0}件の置換を行いました。";
        private const int TEST_OTHER_CD = 1;
        private const char INDEX_DELIMITER = '_';
        private const int LEFT_GRID_WIDTH = 152;
        private const int GRID_LEFT_POSITION = 4;
        private const int GRID_TOP_POSITION = 0;
        private const int LEFT_RIGHT_SPACE_OFFSET = -2;
        private const int RIGHT_SPACE_OFFSET = 4;
        private const int BOTTOM_SPACE_OFFSET = 1;
        private const int TASSEI_TEST_TYPE = 22;

        //Validate
        private const int INPUT_MAX_LENGTH = 400;

        /// <summary>
        /// Panel passed to the constructor. This class sets its button visibility and captions in
        /// InitializeRightNavi, and its events arrive in OnRightNaviChanged.
        /// </summary>
        private RightNaviHyoka rightNavi;
        /// <summary>
        /// Logic object behind every data call on this screen: settings XML, grid columns, grid
        /// data, save, cache reload and data-lock checks.
        /// </summary>
        private HyokaDoutokuYourokuLogic HyokaDoutokuYourokuLogic = new HyokaDoutokuYourokuLogic(BLCLSID.HyokaDoutokuYourokuLogic);

        /// <summary>
        /// ヘッダ明細用データセット
        /// </summary>
        private DataTable dtDoutoku { get; set; }

        /// <summary>
        /// Table for the print report, rebuilt from the cached data by PrintLoadData before each
        /// print. It is kept apart from dtDoutoku, so the on-screen binding is never disturbed by
        /// printing.
        /// </summary>
        private DataTable dtDoutokuForPrint { get; set; }

        /// <summary>
        /// Report and input settings read in InitializeControl. SetupGrid uses them to add columns,
        /// validateData is derived from them, and they are handed to the report in PreviewPrint.
        /// </summary>
        private XElement customConfigXML;

        /// <summary>
        /// Per-column limits taken from customConfigXML. _IsEffectiveGridActiveValue looks them up
        /// by column key and falls back to INPUT_MAX_LENGTH when no entry matches.
        /// </summary>
        private List<ValidateData> validateData;

        private System.ComponentModel.IContainer components;
        #endregion

        /// <summary>
        /// Stores both navigation panels and wires this control's and the right grid's events.
        /// Because the handlers are attached here, each call to the Initialize and Load methods
        /// later only changes state and never adds handlers again.
        /// </summary>
        public HyokaDoutokuYouroku(LeftNavi uctlLeftNavi, RightNaviHyoka uctlRightNavi)
        {

            //インスタンスの初期化を行います。
            HyokaDoutokuYourokuLogic = new HyokaDoutokuYourokuLogic(BLCLSID.HyokaDoutokuYourokuLogic);

            // CtrlBaseCodeGeneratedによる
            this.InitializeComponent();

            // クラス非依存の初期化処理を行います。
            _useCacheModeType = CACHE_MODE_TYPE.TSUCHIHYO;
            _GridCellClickAction = CellClickAction.Default;
            this.IsUnderDevelopmentFunc = false;
            this.TitleName = "道徳（要録）";

            // 外部コントロールのイベントへの関連付け
            _leftNavi = uctlLeftNavi;
            this.rightNavi = uctlRightNavi;
            // The same page code "503" is passed as a string to GetYourokuReportSettingXML in
            // InitializeControl.
            this.rightNavi.subPageCode = 503;

            // Turns on the base class's multi-line paste mode, so pasted text containing line
            // breaks can be handled by PastMultiSelectedCellsOfGrid.
            SetIsUsePastMultiLineMode(true);

            // グリッドのコンテキストメニューを作成
            GridContextMenuStrip = new ContextMenuStrip();

            // プリントダイアログを生成
            _PrintDialog = new PrintDialog();

            // OnResize repeats the layout arithmetic from SetupGrid, so the right grid keeps
            // filling the panel when the control is resized.
            this.Resize += OnResize;
            this.LeftNaviChanged += OnLeftNaviChanged;
            this.RightNaviChanged += OnRightNaviChanged;

            this.UpdateData += OnUpdateData;
            this.ugdLeft.AfterRowRegionScroll += new RowScrollRegionEventHandler(this.ugdLeft_AfterRowRegionScroll);
            this.ugdLeft.AfterCellActivate += new EventHandler(this.ugdLeft_AfterCellActivate);

            // ++++ ugdRightのイベントハンドラー ++++
            this.ugdRight.KeyPress += new KeyPressEventHandler(this.ugd_KeyPress);
            // KeyDown handles the Ctrl+C, Ctrl+V and Delete shortcuts. KeyPress handles Enter and
            // starting edit mode on typed characters.
            this.ugdRight.KeyDown += new KeyEventHandler(this.ugd_KeyDown);
            this.ugdRight.InitializeRow += new InitializeRowEventHandler(this.ugdRight_InitializeRow);
            this.ugdRight.Enter += new EventHandler(this.ugdRight_Enter);

            this.ugdRight.AfterRowRegionScroll += new RowScrollRegionEventHandler(this.ugdRight_AfterRowRegionScroll);
            this.ugdRight.AfterCellActivate += new EventHandler(this.ugdRight_AfterCellActivate);
            this.ugdRight.AfterCellUpdate += new CellEventHandler(this.ugdRight_AfterCellUpdate);
            this.ugdRight.CellChange += new CellEventHandler(this.ugdRight_CellChange);
            this.ugdRight.BeforeCellActivate += new CancelableCellEventHandler(this.ugdRight_BeforeCellActivate);
            this.ugdRight.BeforeCellDeactivate += new CancelEventHandler(this.ugdRight_BeforeCellDeactivate);
            // Right-clicks open GridContextMenuStrip, whose items are built in InitializeRightNavi
            // and dispatched in ContexMenuOfGrid_ItemClicked.
            this.ugdRight.MouseDown += new MouseEventHandler(DoMouseDown_ContextMenuStrip);
            this.ugdRight.DoubleClickCell += new DoubleClickCellEventHandler(DoDoubleClickCell_EnterEditMode);
            // ---- ugdRightのイベントハンドラー ----
        }

        /// <summary>
        /// Parameterless constructor. It leaves both navigation panels unset and wires no events,
        /// so the Initialize methods that use _leftNavi or rightNavi cannot run on such an
        /// instance.
        /// </summary>
        public HyokaDoutokuYouroku() { }

        #region OVERRIDE METHODS

        /// <summary>
        /// 各コントロールの初期化処理
        /// </summary>
        public override void InitializeControl()
        {
            // Loads the settings that SetupGrid and the length checks depend on. A failure here is
            // logged and shown but not rethrown, so later steps can run with customConfigXML or
            // validateData still null.
            try
            {
                this.pnlSubControl.Visible = false;
                this.ugdLeft.Dock = this.ugdRight.Dock = DockStyle.None;
                this.InterruptMode = false;

                // Item codes passed to MakeTitleInfo for the title bar. OnLeftNaviChanged reuses
                // the same array after each navigation change.
                this._TitleInfoItems = new int[] { 1, 5 };
                this.SetCurrentSettingValues();
                // Set after SetCurrentSettingValues, because that call rebuilds
                // _CurrentSettingValues and would otherwise drop this sample-text type.
                this._CurrentSettingValues.BunreiUserType = BUNREI_USE_TYPE.DOUTOKU;

                // タイトル領域の設定
                base.UpdateTitle(this.TitleName, base.MakeTitleInfo(_TitleInfoItems));

                // データロックプルダウンの初期化
                this.UpdateDataLockSymbol(HyokaDoutokuYourokuLogic.GetDataLockList(_CurrentSettingValues.DataLock));

                // カスタムXML設定ファイルの読み込み
                customConfigXML = HyokaDoutokuYourokuLogic.GetYourokuReportSettingXML("503", _CurrentSettingValues);

                //validateDataの取得
                validateData = HyokaDoutokuYourokuLogic.GetValidateInputLength(customConfigXML);
            }
            catch (Exception ex)
            {
                // Exceptions end initialization at the failing step and are reported to the user.
                // InitialaizeClassControl then still goes on to the navigation panels.
                LoggerWrap.Error(ex.Message, ex.StackTrace);
                ShowExceptionMessage(ex);
            }
        }

        /// <summary>
        /// 左ナビ部分の初期化処理を行います
        /// </summary>
        public override void InitializeLeftNavi()
        {
            // While IsUnderDevelopmentFunc is true the left panel keeps whatever layout it had.
            // The constructor sets it to false, so this block normally runs. suspendMode brackets
            // the visibility changes so the panel raises no change events until
            // ResetGakunenOfCurrentClass runs after it is re-enabled.
            if (!this.IsUnderDevelopmentFunc)
            {
                // 左ナビが起動しないようにしておく
                _leftNavi.suspendMode = true;

                // 科目系統リストボックス非表示
                _leftNavi.HideTangenListBox = true;

                // 単元リストボックスを初期化
                _leftNavi.InitTangenListBox();

                // 学年選択の表示／非表示
                _leftNavi.grdGakunen.Visibility = Visibility.Collapsed;

                // クラス選択の表示／非表示
                _leftNavi.grdClass.Visibility = Visibility.Visible;

                // 教科選択の表示／非表示
                _leftNavi.grdKyoka.Visibility = Visibility.Collapsed;

                // 学期選択の表示／非表示
                _leftNavi.grdGakki.Visibility = Visibility.Collapsed;

                // 単元選択の表示／非表示
                _leftNavi.grdTangen.Visibility = Visibility.Collapsed;

                // 自動文例選択の表示／非表示
                _leftNavi.grdJido.Visibility = Visibility.Visible;

                // 左ナビ学年学期リストボックスの表示／非表示
                _leftNavi.HasNenkanGakkiListBox(true);

                // 左ナビが起動するようにしておく
                _leftNavi.suspendMode = false;

                // 左ナビ学年選択とクラス選択を初期化
                _leftNavi.ResetGakunenOfCurrentClass();
            }
        }

        /// <summary>
        /// 右ナビ部分の初期化処理を行います
        /// </summary>
        public override void InitializeRightNavi()
        {
            // 右ナビが起動しないようにしておく
            rightNavi.suspendMode = true;

            // 右ナビ機能ボタンの初期化
            rightNavi.InitializeRightNavi();

            // 登録の表示／非表示
            rightNavi.fncSave.Visibility = Visibility.Visible;

            // 印刷の表示／非表示
            rightNavi.fncPrint.Visibility = Visibility.Visible;

            // 前に戻るの表示／非表示
            rightNavi.fncReturn.Visibility = Visibility.Collapsed;

            // 個人別・一覧表表示画面切り替えの表示／非表示
            rightNavi.fncInputType.Visibility = Visibility.Visible;

            // 通知文例更新の表示／非表示
            rightNavi.fncReadBunrei.Visibility = Visibility.Visible;

            // 独自文例文を読み込むの表示／非表示
            rightNavi.fncReadCustomBunrei.Visibility = Visibility.Visible;

            // 一括置換するの表示／非表示
            rightNavi.fncAddBunreiAll.Visibility = Visibility.Collapsed;

            // カーソル部分置換するの表示／非表示
            rightNavi.fncAddBunreiSelect.Visibility = Visibility.Collapsed;

            // Excelで出力の表示／非表示
            rightNavi.fncOutputExcel.Visibility = Visibility.Visible;

            // グリッド操作の表示／非表示
            rightNavi.fncGridControl.Visibility = Visibility.Visible;

            // 蓄積データ活用ボタングループの表示／非表示
            rightNavi.btnCopyData.Visibility = Visibility.Visible;
            // The three accumulated-data buttons are reused with the captions コピー, 貼り付け and 元に戻す
            // set further down. OnRightNaviChanged maps their events to copy, paste and undo.
            rightNavi.btnClearData.Visibility = Visibility.Visible;
            rightNavi.btnFromEmpty.Visibility = Visibility.Visible;

            // 小学校の蓄積データを活用するの表示／非表示
            rightNavi.btnSmallPastData.Visibility = Visibility.Collapsed;

            // 置換操作ボタンの表示／非表示
            rightNavi.btnReplaceText.Visibility = Visibility.Visible;

            // 前画面へ戻るボタンの表示／非表示
            if (this.InterruptMode)
            {
                // When this runs through InitialaizeClassControl, InitializeControl has just set
                // InterruptMode to false, so in that order the return button stays collapsed.
                rightNavi.fncReturn.Visibility = Visibility.Visible;
            }

            // 右ナビテキストを変更
            rightNavi.rbtnInputType_1.Content = "個人別";
            rightNavi.rbtnInputType_2.Content = "一覧表";
            // Checks the third input-type option. The first two are only relabelled as 個人別 and
            // 一覧表.
            rightNavi.rbtnInputType_3.IsChecked = true;
            rightNavi.btnCopyData.Content = "コピー";
            rightNavi.btnClearData.Content = "貼り付け";
            rightNavi.btnFromEmpty.Content = "元に戻す";

            // 右ナビが起動するようにしておく
            rightNavi.suspendMode = false;

            // グリッドのコンテキストメニュー
            var contextMenuItems = new List<ContextMenuItems>
            {
                new ContextMenuItems()
                {
                    // The NAME values "copy", "past" and "del" are the exact strings switched on
                    // in ContexMenuOfGrid_ItemClicked. Renaming one here without renaming it there
                    // makes that menu item do nothing.
                    NAME = "copy",
                    TEXT = "コピー",
                    IS_USE = true
                },
                new ContextMenuItems()
                {
                    NAME = "past",
                    TEXT = "貼り付け",
                    IS_USE =  true
                },
                new ContextMenuItems()
                {
                    NAME = "del",
                    TEXT = "削除",
                    IS_USE = true
                }
            };
            // The list is rebuilt on every call, so each class change recreates the menu with the
            // same three items.
            CreateContexMenuOfGrid(contextMenuItems.ToList());
        }

        /// <summary>
        /// 各コントロールの初期化処理
        /// </summary>
        public override void InitialaizeClassControl()
        {
            // Runs the three initializers in a fixed order. InitializeControl must come first,
            // because it resets InterruptMode (read by InitializeRightNavi) and loads the settings
            // the later grid setup needs.
            try
            {
                // If any step throws, the remaining steps are skipped and the error is only logged
                // and shown.
                this.InitializeControl();
                this.InitializeLeftNavi();
                this.InitializeRightNavi();
            }
            catch (Exception ex)
            {
                LoggerWrap.Error(ex.Message, ex.StackTrace);
                ShowExceptionMessage(ex);
            }
        }

        /// <summary>
        /// データハンドルオブジェクトを初期化します。
        /// </summary>
        protected override void InitializeLoadData()
        {
        }

        /// <summary>
        /// LoadData前に呼び出され、用語マスタ等の画面で必要となるデータを
        /// 取得する場合に、オーバーライドして使用します。
        /// </summary>
        protected override void PreLoadData()
        {
        }

        /// <summary>
        /// データハンドルを初期化した後に呼び出され、
        /// 画面のデータを初期化します。
        /// </summary>
        protected void InitializeGridData()
        {
        }

        /// <summary>
        /// ユーザーコントロールが保持しているグリッドのコレクションを取得します。
        /// </summary>
        /// <value>ユーザーコントロール内に保持しているグリッドの配列</value>
        protected override UltraGrid[] FormGrids
        {
            // Both grids are returned so that the base class applies its shared grid handling to
            // the left list as well as the editable right grid.
            get { return new UltraGrid[] { this.ugdLeft, this.ugdRight }; }
        }

        /// <summary>
        /// グリッドを取得・設定する
        /// </summary>
        protected override void SetupGrid()
        {
            // グリッド共通設定の後に処理したいとき
            base.SetupGrid();

            // グリッドのデータソースを初期化する
            this.ugdLeft.DataSource = null;
            // Both data sources are cleared before columns are added to the bands. LoadGridData
            // rebinds them afterwards, so calling SetupGrid on its own leaves both grids empty.
            this.ugdRight.DataSource = null;

            // グリッド表示倍率の設定
            HyokaDoutokuYourokuLogic.SetScaleOfGrid(this._CurrentSettingValues);

            #region 左グリッド

            // グリッドのバンドに列を追加
            var leftBand = this.ugdLeft.DisplayLayout.Bands[0];
            // ColumnLayout mode lets AddDataColumnLeft place columns by row-layout info.
            // _MoveCursor later reads that same info (LabelPosition) to skip label-only columns.
            leftBand.RowLayoutStyle = RowLayoutStyle.ColumnLayout;
            // The left columns come from customConfigXML. The resolved band width plus 2 becomes
            // _ugdLefWidth. For example, a band resolved to 150 gives a left grid 152 pixels wide.
            HyokaDoutokuYourokuLogic.AddDataColumnLeft(leftBand, null, false, false, this.customConfigXML);

            // 左グリッドの横幅取得
            _ugdLefWidth = leftBand.CardWidthResolved + 2;
            // スクロールバーは既定の表示
            this.ugdLeft.DisplayLayout.Scrollbars = Scrollbars.Default;
            // 空の行を表示する
            this.ugdLeft.DisplayLayout.EmptyRowSettings.ShowEmptyRows = true;

            // 左グリッドの配置位置・幅・高さ設定
            this.ugdLeft.Left = GRID_LEFT_POSITION;
            this.ugdLeft.Top = GRID_TOP_POSITION;
            // Leaves one pixel of the body panel below the grid. The right grid copies this height
            // a few lines down.
            this.ugdLeft.Height = this.pnlSubBody.Height - 1;
            this.ugdLeft.Width = _ugdLefWidth;

            #endregion

            #region 右グリッド

            // グリッドのバンドに列を追加
            var rightBand = this.ugdRight.DisplayLayout.Bands[0];
            rightBand.RowLayoutStyle = RowLayoutStyle.ColumnLayout;
            HyokaDoutokuYourokuLogic.AddDataColumnRight(rightBand, null, false, false, this.customConfigXML);

            // セルのツールチップは表示しない
            this.ugdRight.DisplayLayout.Override.TipStyleCell = TipStyle.Hide;
            this.ugdRight.DisplayLayout.EmptyRowSettings.ShowEmptyRows = true; // 空の行を表示する
            this.ugdRight.Top = this.ugdLeft.Top;
            // Places the right grid just after the left one, overlapping it by 2 pixels. With a
            // left width of 152: 4 + 152 − 2 = 158.
            this.ugdRight.Left = GRID_LEFT_POSITION + this.ugdLeft.Width + LEFT_RIGHT_SPACE_OFFSET;
            // Fills the rest of the panel minus a 4-pixel right margin. With a 1000-pixel panel
            // and a 152-pixel left grid: 1000 − (152 + 4 − 2) − 4 = 842.
            this.ugdRight.Width = this.pnlSubBody.Width - (this.ugdLeft.Width + GRID_LEFT_POSITION + LEFT_RIGHT_SPACE_OFFSET) - RIGHT_SPACE_OFFSET;
            this.ugdRight.Height = this.ugdLeft.Height;
            // FullEditorDisplay draws every cell with its editor, so multi-line text looks the
            // same in and out of edit mode.
            this.ugdRight.DisplayLayout.Override.CellDisplayStyle = CellDisplayStyle.FullEditorDisplay;

            #endregion

            #region セルのセレクトモードを変更

            // セルのセレクトモードを設定
            SetupDisplayLayoutCellSelectMode(this.ugdRight, CellClickAction.RowSelect, SelectType.Extended);

            #endregion

        }

        /// <summary>
        /// グリッドにデータを読み込む
        /// </summary>
        /// <returns>True-読み込み成功/False-読み込み失敗</returns>
        protected override bool LoadGridData()
        {
            // The left list and dtDoutoku are rebuilt on each call from the cached class and
            // student data. No database query happens here.
            try
            {
                // 左グリッドにデータを流し込む
                this.ugdLeft.DataSource = new BindingSource(HyokaDoutokuYourokuLogic.GetGakkiListData(_CurrentSettingValues), null);

                //右グリッドにデータを流し込む
                this.dtDoutoku = HyokaDoutokuYourokuLogic.CreateDoutokuForGridData(this.GetCacheOfDoutokuData, this.GetCacheOfJidoData, _CurrentSettingValues, false);
                // dtDoutoku stays in a field because SaveData writes this same table back. Edits
                // made in the grid therefore reach the save through this binding.
                this.ugdRight.DataSource = new BindingSource(dtDoutoku, null);

                // プルダウン操作を設定する。後にグリッド初期化が入る場合は、共通設定の後に呼ぶ
                base.SetGridHyphenation(ugdRight);
            }
            catch (Exception e)
            {
                LoggerWrap.Error(e.Message, e.StackTrace);
                // Failures are wrapped and rethrown, so the method only ever returns true. Callers
                // see a failed load as an exception, not as false.
                throw new ApplicationException("道徳グリッドデータの初期化に失敗しました。", e);
            }
            return true;
        }

        /// <summary>
        /// 印刷用のデータを読み込みます。
        /// </summary>
        private void PrintLoadData()
        {
            try
            {
                // The final true argument asks CreateDoutokuForGridData for the print variant of
                // the table. The screen uses false for the same sources in LoadGridData.
                this.dtDoutokuForPrint = HyokaDoutokuYourokuLogic.CreateDoutokuForGridData(this.GetCacheOfDoutokuData, this.GetCacheOfJidoData, _CurrentSettingValues, true);
            }
            catch (Exception e)
            {
                // A failure only logs a warning, so dtDoutokuForPrint keeps its previous contents,
                // or stays null on the first print.
                LoggerWrap.Warning(e.Message, e.StackTrace);
            }
        }

        /// <summary>
        /// データの登録
        /// </summary>
        /// <returns>データの有無</returns>
        protected override bool SaveData()
        {
            // The parameterless overload is the one that shows the completion message. Validate
            // and the print path call SaveData(false) directly.
            return this.SaveData(true);
        }

        /// <summary>
        /// データの登録
        /// </summary>
        /// <param name="messageDisp">true:メッセージ表示/ false:メッセージ非表示</param>
        /// <returns>データの有無</returns>
        protected override bool SaveData(bool messageDisp)
        {
            // result turns true only after a successful commit. Validate and the print path rely
            // on it to decide whether to continue.
            var result = false;
            try
            {
                //基本データの入力チェック
                base.PreSaveData();

                // 登録前チェック
                this.PreSave();

                // トランザクションスコープ
                using (TransactionScope ts = new TransactionScope())
                {
                    //データベースに接続します。
                    _dcOfTsuchi.Connect(false);

                    // Writes the whole bound dtDoutoku table for the current settings in one call.
                    // Its status decides whether the transaction is committed.
                    ResultEnumStatus resultStatus = HyokaDoutokuYourokuLogic.SetDoutokuData(this._dcOfTsuchi, this.dtDoutoku, this._CurrentSettingValues);

                    // On any other status, doCommit is never reached. Only a non-empty status
                    // message is shown, so a failure without a message ends silently with result
                    // false.
                    if (resultStatus == ResultEnumStatus.ProcessingSuccess)
                    {
                        // The length check runs after the commit, so over-long text is saved
                        // anyway. The check only adds a warning to the success message.
                        base.doCommit(ts, false);

                        var msg = string.Empty;
                        // _ValidateSaveData also writes _quatetoCache.IsValidate in its finally
                        // block. The assignment to true a few lines down then overrides that
                        // result after every successful save.
                        if (this._ValidateSaveData(false, ref msg))
                        {
                            base.ShowNotifyInformationMessage("正常に登録しました");
                        }
                        else if (!string.IsNullOrEmpty(msg))
                        {
                            // When the check fails with a message, that message is appended to the
                            // success text. When it fails with an empty message, no notification
                            // appears at all.
                            msg = string.Format("正常に登録しました\r\n{0}", msg);
                            base.ShowNotifyInformationMessage(msg);
                        }

                        result = true;
                        // Marks the cache as valid so that Validate and screen switching treat the
                        // data as saved.
                        _quatetoCache.IsValidate = true;
                    }
                    else if (!string.IsNullOrEmpty(resultStatus.Message))
                    {
                        base.ShowNotifyErrorMessage(resultStatus.Message);
                    }
                }

                // The cache refresh runs outside the transaction scope but while the connection
                // opened above is still held, before the finally block disconnects.
                if (result)
                {
                    int classCd = _CurrentSettingValues.ClassCd;
                    // Reloads the class's data from the database into the shared cache.
                    // GetCacheOfDoutokuData and the next print build from this fresh data.
                    _quatetoCache.AppRecodeData.DoutokuData = HyokaDoutokuYourokuLogic.GetCaheDataByClassOfDoutoku(this._dcOfTsuchi, classCd);
                }
            }
            catch (Exception e)
            {
                // Exceptions are logged and reported, and result stays false. Validate() turns that into
                // IsValidate = false.
                LoggerWrap.Warning(e.Message, e.StackTrace);
                base.ShowNotifyErrorMessage("登録に失敗しました");
            }
            finally
            {
                // Runs on every path, including when PreSaveData or PreSave throws before Connect
                // has been called.
                this._dcOfTsuchi.DisConnect();
            }
            // False covers every case where the save was not committed: a failed status and any
            // caught exception.
            return result;
        }

        /// <summary>
        /// 登録前チェック
        /// </summary>
        public void PreSave()
        {
            try
            {
                // Clearing the active cells on both grids takes the right grid out of edit mode
                // before its bound table is written. The selection is cleared so that no
                // highlighted cells remain after the save.
                this.ugdLeft.ActiveCell = null;
                this.ugdRight.ActiveCell = null;
                this.ugdRight.Selected.Cells.Clear();
            }
            catch (Exception e)
            {
                LoggerWrap.Warning(e.Message, e.StackTrace);
            }
        }

        /// <summary>
        /// コントロールの変更確認を行います
        /// </summary>
        /// <returns>データの変更がない場合、またはメッセージで選択された'×'を押して消えた場合はTrue
        /// <br />データの変更がある場合で、メッセージで'はい'('了解')が選択された場合は、登録処理を行い、
        /// <br />データの変更処理が成功すればTrueを戻す。
        /// <br />失敗すればFalseを戻す。
        /// <br />メッセージで'いいえ'が選択された場合はデータを戻して、Trueを戻す
        /// </returns>
        public override bool Validate()
        {
            // An exception here is logged and rethrown unchanged. This is the only result that
            // differs from the normal return.
            try
            {
                // Validate always returns true. The outcome is recorded in
                // _quatetoCache.IsValidate instead.
                if (this.IsEdit)
                {
                    // ダイアログボックスの表示
                    this.CloseTuutiBunreiWindow();
                    this.CloseReplaceTextWindow();
                    this.CloseInsertCustomBunreiWindow();
                    // The three floating windows are closed first, so the yes/no prompt cannot end
                    // up behind them.
                    if (base.ShowYesNoMessage("データが変更されております。保存しますか？"))
                    {
                        // 登録処理
                        if (!this.SaveData(false))
                        {
                            // 失敗した場合
                            this._quatetoCache.IsValidate = false;
                        }
                    }
                    else
                    {
                        // 変更を破棄します
                        this._quatetoCache.IsValidate = true;
                        // Declining the save discards only the edit flag. Grid values are not
                        // reverted here, so the screen keeps showing the edited text.
                        this.IsEdit = false;
                    }
                }
                // 結果を返します
                return true;
            }
            catch (Exception e)
            {
                LoggerWrap.Error(e.Message, e.StackTrace);
                // Rethrowing with `throw;` keeps the original stack trace for the caller.
                throw;
            }
        }

        /// <summary>
        /// データの登録前チェック
        /// </summary>
        private bool _ValidateSaveData()
        {
            var outMsg = string.Empty;
            // The parameterless overload always shows the error message and discards the collected
            // text.
            return this._ValidateSaveData(true, ref outMsg);
        }

        #endregion

        #region VALIDATION EVENTS
        /// <summary>
        /// データの登録前チェック
        /// </summary>
        /// <param name="isShowMsg">メッセージを表示するかどうか</param>
        /// <param name="outMsg">チェックメッセージ</param>
        /// <returns>True-チェックOK/False-チェックNG</returns>
        private bool _ValidateSaveData(bool isShowMsg, ref string outMsg)
        {
            // Starts as true, so an empty grid passes.
            var result = true;
            try
            {
                var grid = this.ugdRight;
                // Checks rows in display order and stops at the first NAIYO cell that fails. At
                // most one message is produced per call.
                foreach (UltraGridRow row in grid.Rows)
                {
                    var cell = row.Cells["NAIYO"];
                    // The row's current Value is checked, not the editor text. Text still being
                    // typed is only covered after it has been committed to the cell.
                    if (!this._IsEffectiveGridActiveValue(cell, cell.Value.ToString(), isShowMsg, ref outMsg))
                    {
                        if (!cell.Column.Hidden)
                        {
                            // A visible failing cell is opened for editing with all its text
                            // selected, so the user can shorten it straight away. Hidden columns
                            // only return false.
                            grid.PerformAction(UltraGridAction.EnterEditMode);
                            cell.SelectAll();
                        }
                        result = false;
                        // Only the first failure is reported. Later over-long rows are found on
                        // the next check.
                        break;
                    }
                }
            }
            catch (Exception e)
            {
                LoggerWrap.Error(e.Message, e.StackTrace);
                throw new ApplicationException("登録前チェックで例外が発生しました。", e);
            }
            finally
            {
                // The finally block records the outcome in the cache even when the loop throws. In
                // that case the value is still true, and the exception is then wrapped and
                // rethrown.
                this._quatetoCache.IsValidate = result;
            }

            return result;
        }

        /// <summary>
        /// 入力規制チェック - 単一のグリッドのセルで実行されるチェック処理
        /// </summary>
        /// <param name="cell">セル要素</param>
        /// <param name="targetValue">対象となる値（更新前の場合もあるので独自に設定する）</param>
        /// <param name="isShowMsg">警告メッセージを表示するかどうか</param>
        /// <returns>True-入力規制OK/False-入力規制NG</returns>
        private bool _IsEffectiveGridActiveValue(UltraGridCell cell, string targetValue, bool isShowMsg)
        {
            var _outMsg = string.Empty;
            // The message text is discarded. Callers that want it use the four-argument overload.
            return this._IsEffectiveGridActiveValue(cell, targetValue, isShowMsg, ref _outMsg);
        }

        /// <summary>
        /// 入力規制チェック - 単一のグリッドのセルで実行されるチェック処理
        /// </summary>
        /// <param name="cell">セル要素</param>
        /// <param name="targetValue">対象となる値（更新前の場合もあるので独自に設定する）</param>
        /// <param name="isShowMsg">警告メッセージを表示するかどうか</param>
        /// <param name="outMsg">警告メッセージの内容</param>
        /// <returns>True-入力規制OK/False-入力規制NG</returns>
        private bool _IsEffectiveGridActiveValue(UltraGridCell cell, string targetValue, bool isShowMsg, ref string outMsg)
        {
            var result = true;

            try
            {
                // Cells that are not editable, such as locked NAIYO cells set to ActivateOnly, are
                // never checked and always pass.
                if (cell.Activation == Activation.AllowEdit)
                {
                    string column_key = cell.Column.Key;
                    ValidateData validateDatum = HyokaDoutokuYourokuLogic.GetValidateValue(validateData, column_key);
                    // The settings entry for the column key wins over the default of 400. A VALUE
                    // that int.Parse rejects throws into the catch below, and the method then
                    // returns true.
                    int _maxLength = validateDatum != null ? int.Parse(validateDatum.VALUE) : INPUT_MAX_LENGTH;

                    // The limit is a byte count on the trimmed text. The message halves it to give
                    // full-width characters, so 400 bytes is shown as 最大200文字.
                    if (!base.CheckByteLength(targetValue.Trim(), _maxLength))
                    {
                        cell.Activate();
                        var label = validateDatum != null ? validateDatum.CAPTION : cell.Column.Header.Caption;
                        // The label comes from the settings caption when an entry exists,
                        // otherwise from the grid column header.
                        var _outMsg = string.Format("「{0}」の入力文字数が制限をこえました\n最大{1}文字（全角）までにしてください", label, _maxLength / 2);
                        outMsg = _outMsg;

                        if (isShowMsg)
                        {
                            base.ShowNotifyErrorMessage(_outMsg);
                        }
                        result = false;
                    }
                }
            }
            catch (Exception e)
            {
                // Any exception during the check is logged as a warning and the cell is treated as
                // valid.
                LoggerWrap.Warning(e.Message, e.StackTrace);
            }
            return result;
        }
        #endregion

        #region CommonProcess
        /// <summary>
        /// フォームのリサイズ
        /// </summary>
        /// <param name="sender">イベント送信元</param>
        /// <param name="e">イベント</param>
        protected override void OnResize(object sender, EventArgs e)
        {
            // 左グリッドの配置位置・幅・高さ設定
            this.ugdLeft.Height = this.pnlSubBody.Height - 1;
            this.ugdLeft.Width = _ugdLefWidth;

            // 右グリッドの配置位置・幅・高さ設定
            this.ugdRight.Left = GRID_LEFT_POSITION + this.ugdLeft.Width + LEFT_RIGHT_SPACE_OFFSET;
            // Same arithmetic as in SetupGrid, but against the current panel size. Top is left as
            // set there.
            this.ugdRight.Width = this.pnlSubBody.Width - (this.ugdLeft.Width + GRID_LEFT_POSITION + LEFT_RIGHT_SPACE_OFFSET) - RIGHT_SPACE_OFFSET;
            this.ugdRight.Height = this.ugdLeft.Height;
        }
        #endregion

        #region LeftNavi/RightNavi Events

        /// <summary>
        /// 更新確認を行います
        /// </summary>
        /// <param name="sender">イベント関連付け時のオブジェクト</param>
        /// <param name="e">イベント</param>
        private void OnUpdateData(object sender, EventArgs e)
        {
            // ダイアログボックスの表示
            this.CloseTuutiBunreiWindow();
            this.CloseReplaceTextWindow();
            this.CloseInsertCustomBunreiWindow();
            // Nothing happens when IsNotEntryJido returns true. Otherwise an unchanged grid only
            // gets the 既に登録済みです notice.
            if (!this.IsNotEntryJido())
            {
                // データが変更されているか
                if (this.IsEdit == true)
                {
                    // Saving goes through the parameterless SaveData, so the success or failure
                    // notice is shown. The result is not used here.
                    string msg = "表示されている総合所見の設定を登録しますか？";
                    // 次画面処理前の確認メッセージ
                    if (this.ShowYesNoMessage(msg))
                    {
                        // 登録処理
                        this.SaveData();
                    }
                }
                else
                {
                    // データに変更がなければ登録済みメッセージ
                    this.ShowNotifyInformationMessage("既に登録済みです");
                }
            }
        }

        /// <summary>
        /// 左ナビ変更時の動作
        /// </summary>
        /// <param name="sender">イベント発生元のオブジェクト</param>
        /// <param name="e">イベント</param>
        private void OnLeftNaviChanged(object sender, EventArgs e)
        {
            // Settings are reread from the navigation panels before the switch, so the reload sees
            // the newly selected class or term. The title update and InitializeGridView below run
            // whatever the command is, even when IsUnderDevelopmentFunc skips the reload.
            if (!IsUnderDevelopmentFunc)
            {
                this.SetCurrentSettingValues();
                NaviEventArgs args = (NaviEventArgs)e;

                switch (args.eventCommand)
                {
                    // A class change rebuilds everything. Settings XML, validation limits and both
                    // navigation panels are reinitialized before the grid is rebuilt, because the
                    // columns and limits may differ per class.
                    case (int)LEFTNAVI_EVENT_TYPE.CLASS_CHANGE: // クラス変更
                        this.InitialaizeClassControl();
                        this.InitializeLoadData();
                        this.SetupGrid(); // グリッド列構造取得
                        this.LoadGridData(); // 画面データ読込み
                        break;
                    // A term change keeps the navigation panels and settings XML. It only rebuilds
                    // the columns and data, and SetupGrid must come before LoadGridData because it
                    // clears both data sources.
                    case (int)LEFTNAVI_EVENT_TYPE.GAKKI_CHANGE: // 学期変更
                        this.InitializeLoadData(); // データ初期化
                        this.SetupGrid(); // グリッド列構造取得
                        this.LoadGridData(); // 画面データ読込み
                        break;
                    // This command only rebinds the data, keeping the existing columns.
                    case 6: // 学年学期チェックボックス変更
                        this.LoadGridData(); // 画面データ読込み
                        break;
                    default:
                        break;
                }
            }

            // 下部タイトル表示
            this.UpdateTitle(this.TitleName, this.MakeTitleInfo(this._TitleInfoItems));

            // 選択行を先頭初期表示状態にする
            this.InitializeGridView();
        }

        /// <summary>
        /// 右ナビ変更時の動作
        /// </summary>
        /// <param name="sender">イベント発生元のオブジェクト</param>
        /// <param name="e">イベント</param>
        private void OnRightNaviChanged(object sender, EventArgs e)
        {

            // Each command is tested by a separate if, not an else-if chain, so one event runs at
            // most the branches whose command value matches.
            if (((NaviEventArgs)e).eventCommand == (int)RIGHTNAVI_COMMON_EVENT_TYPE.TUUTI_BUNREI)
            {
                // 通知文例
                this.CloseReplaceTextWindow();
                this.CloseInsertCustomBunreiWindow();
                this.ShowTuutiBunreiWindow(_CurrentSettingValues);
            }

            // Print closes the floating windows, then offers to save unsaved edits. A failed save
            // returns without printing, while declining the save goes straight to printing.
            if (((NaviEventArgs)e).eventCommand == (int)RIGHTNAVI_COMMON_EVENT_TYPE.PRINT)
            {
                // 印刷
                this.CloseTuutiBunreiWindow();
                this.CloseReplaceTextWindow();
                this.CloseInsertCustomBunreiWindow();
                if (!this.IsNotEntryJido())
                {
                    if (IsEdit)
                    {
                        if (ShowYesNoMessage("データが変更されております。保存しますか？"))
                        {
                            if (!SaveData(false))
                            {
                                return;
                            }
                        }
                    }

                    // The print table is rebuilt just before Printout, so the report reflects the
                    // cache as it stands after any save above.
                    this.PrintLoadData();
                    this.Printout();
                }
            }

            // The copy, paste and undo commands apply only while a right-grid cell is active.
            // Without one they are ignored silently.
            if (this.ugdRight.ActiveCell != null)
            {
                if (((NaviEventArgs)e).eventCommand == (int)RIGHTNAVI_COMMON_EVENT_TYPE.PAST_DATA)
                {
                    // 貼り付け
                    this.PastMultiSelectedCellsOfGrid(this.ugdRight, null);
                }

                // The extra ActiveCell test repeats the outer condition and has no further effect.
                if (((NaviEventArgs)e).eventCommand == 21 && this.ugdRight.ActiveCell != null)
                {
                    // コピー
                    this.CopyMultiSelectedCellsOfGrid(this.ugdRight);
                }

                // Unlike the plain paste branch above, this paste first runs CheckIsOfYouroku and
                // returns without pasting when it reports true.
                if (((NaviEventArgs)e).eventCommand == 19)
                {
                    // 貼り付け（要録チェックあり）
                    if (this.CheckIsOfYouroku(this.ugdRight, true))
                    {
                        return;
                    }
                    this.PastMultiSelectedCellsOfGrid(this.ugdRight, null);
                }

                // ExitEditModeWithUndo cancels only the edit in progress in the active cell. It
                // has no effect on values already committed.
                if (((NaviEventArgs)e).eventCommand == 54)
                {
                    //元に戻す
                    this.ugdRight.PerformAction(UltraGridAction.ExitEditModeWithUndo);
                }
            }

            // Excel output uses the same gate as printing, IsNotEntryJido, but never prompts to
            // save.
            if (((NaviEventArgs)e).eventCommand == (int)RIGHTNAVI_COMMON_EVENT_TYPE.EXCEL)
            {
                // Excel出力
                this.CloseTuutiBunreiWindow();
                this.CloseReplaceTextWindow();
                this.CloseInsertCustomBunreiWindow();
                if (!this.IsNotEntryJido())
                {
                    this.ExcelOutPut();
                }
            }

            // The replace window is shown after the other two windows are closed. Its results come
            // back through OnReplaceTextSetRequest and OnAllReplaceTextSetRequest.
            if (((NaviEventArgs)e).eventCommand == (int)RIGHTNAVI_COMMON_EVENT_TYPE.REPLACE_TEXT)
            {
                // 置換処理
                CloseTuutiBunreiWindow();
                CloseInsertCustomBunreiWindow();
                ShowReplaceTextWindow();
            }

            // The current grade code is passed so the custom sample-text window can offer texts
            // for that grade. The text it returns arrives in CustomBunreiPasteRequest or
            // CustomBunreiAllPasteRequest.
            if (((NaviEventArgs)e).eventCommand == (int)RIGHTNAVI_COMMON_EVENT_TYPE.TUUTI_CUSTOM_BUNREI)
            {
                // 独自文例を読み込む
                CloseTuutiBunreiWindow();
                CloseReplaceTextWindow();
                ShowInsertCustomBunreiWindow(_CurrentSettingValues.GakunenCd);
            }
        }
        #endregion

        #region GridEvents
        /// <summary>
        /// グリッドの行が初期化されたときに発生します。
        /// </summary>
        /// <param name="sender">イベント送信元</param>
        /// <param name="e">イベント</param>
        private void ugdRight_InitializeRow(object sender, InitializeRowEventArgs e)
        {
            // Runs only on a row's first initialization, so a cell's lock is decided once per
            // binding and is not recalculated when a row is refreshed.
            if (!e.ReInitialize)
            {
                // int.Parse throws when GAKKI_CD is empty or not numeric. Every bound row is
                // expected to carry a term code.
                var GakkiCd = int.Parse(e.Row.Cells["GAKKI_CD"].Value.ToString());

                // A row is locked when its term is not the record term (Constants.GakkiCdYouroku),
                // or when it is that term and IsDataLockOfGakki reports a lock. Only unlocked
                // record-term rows stay editable.
                if (GakkiCd != Constants.GakkiCdYouroku || (GakkiCd == Constants.GakkiCdYouroku && this.HyokaDoutokuYourokuLogic.IsDataLockOfGakki(_CurrentSettingValues, 9)))
                {
                    foreach (UltraGridCell gridCell in e.Row.Cells)
                    {
                        // Matches every column whose key contains NAIYO but does not start with
                        // HEAD, so any header-style NAIYO columns keep their look.
                        if (!gridCell.Column.Key.StartsWith("HEAD")
                                && gridCell.Column.Key.Contains("NAIYO"))
                        {
                            // ActivateOnly lets the cell be focused and copied but not edited. The
                            // length check and all paste and replace paths skip such cells because
                            // they test for AllowEdit.
                            gridCell.Activation = Activation.ActivateOnly;
                            gridCell.Appearance.BackColor = zaltaZo.Data.Constants.Constants.DATALOCK_COLOR;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// アクティングセルの初期セット（コントロールがアクティブになった時発行）
        /// </summary>
        /// <param name="sender">イベント送信元</param>
        /// <param name="e">イベント</param>
        private void ugdRight_Enter(object sender, EventArgs e)
        {
            try
            {
                UltraGrid grid = this.ugdRight;
                // When focus enters a non-empty grid with no active cell, the first cell of the
                // first row becomes active, so keyboard handlers always find an ActiveCell.
                if(0 < grid.Rows.Count && grid.ActiveCell == null)
                {
                    grid.ActiveCell = grid.Rows[0].Cells[0];
                }
            }
            catch(Exception ex)
            {
                LoggerWrap.Error(ex.Message, ex.StackTrace);
            }
        }

        /// <summary>
        /// グリッドキー押下時（編集モード時のキー押下）
        /// </summary>
        /// <param name="sender">イベント送信元</param>
        /// <param name="e">イベント</param>
        private void ugd_KeyPress(object sender, KeyPressEventArgs e)
        {
            // sender is cast directly, so this handler only works for UltraGrid sources. The
            // constructor attaches it to ugdRight only.
            UltraGrid grid = (UltraGrid)sender;
            var cell = grid.ActiveCell;

            // アクティブなセルがない場合は処理しない。
            if(cell == null)
            {
                return;
            }

            // Enter outside edit mode moves the cursor. Enter inside edit mode only checks the
            // text being typed and shows a message when it is too long.
            if(e.KeyChar == '\r')
            {
                try
                {
                    if(!grid.ActiveCell.IsInEditMode)
                    {
                        // カーソル移動と縦or横モードに応じてアクティブなセルを動かす。
                        this._MoveCursor();
                    }
                    else
                    {
                        // Text is used instead of Value because the typed characters have not been
                        // committed to the cell yet.
                        var value = grid.ActiveCell.Text;
                        // グリッド入力規制
                        this._IsEffectiveGridActiveValue(grid.ActiveCell, value, true);
                    }
                }
                catch(Exception ex)
                {
                    LoggerWrap.Warning(ex.Message, ex.StackTrace);
                }
            }
            else if(this.IsKeyPressCanEnterEditMode(grid, e)) // 編集モードにできる場合は編集モードにする。
            {
                this.DoEnterEditMode(grid, e);
            }
        }

        /// <summary>
        /// グリッドキー押下
        /// </summary>
        /// <param name="sender">イベント送信元</param>
        /// <param name="e">イベント</param>
        private void ugd_KeyDown(object sender, KeyEventArgs e)
        {
            try
            {
                // As in KeyPress, sender is assumed to be an UltraGrid.
                UltraGrid grid = (UltraGrid)sender;
                var cell = grid.ActiveCell;

                // アクティブなセルがない場合は処理しない。
                if(cell == null)
                {
                    return;
                }

                // Arrow-key handling from the base class runs before the shortcuts below, for
                // every key.
                this.SetActionCursorKeyOfGrid(grid, e);

                switch(e.KeyData)
                {
                    // Copy, paste and delete act on the multi-cell selection only when the cell is
                    // not in edit mode. Inside the editor the keys keep their normal text
                    // behaviour, and Handled stays false.
                    case Keys.Control | Keys.C: // コピー
                        if(!grid.ActiveCell.IsInEditMode)
                        {
                            this.CopyMultiSelectedCellsOfGrid(grid);
                            e.Handled = true;
                        }
                        break;
                    case Keys.Control | Keys.V: // 貼り付け
                        if(!grid.ActiveCell.IsInEditMode)
                        {
                            this.PastMultiSelectedCellsOfGrid(grid, null);
                            e.Handled = true;
                        }
                        break;
                    case Keys.Delete: // 削除
                        if(!grid.ActiveCell.IsInEditMode)
                        {
                            DeleteMultiSelectedCellsOfGrid(grid);
                            e.Handled = true;
                        }
                        break;
                    default:
                        break;
                }

                // Every key except a plain Enter, including the shortcuts above, is passed on so
                // the base class can decide whether the key starts edit mode.
                if(e.KeyData != Keys.Enter)
                {
                    this.CellActionEnterEditMode((UltraGrid)sender, e.Modifiers, e.KeyCode);
                }
            }
            catch(Exception ex)
            {
                LoggerWrap.Error(ex.Message, ex.StackTrace);
            }
        }

        /// <summary>
        /// Picks the next cell after Enter among the data columns, using the vertical or horizontal
        /// move setting. Row bounds are the first and last rows, and column bounds come from the
        /// filtered column list.
        /// </summary>
        private void _MoveCursor()
        {
            var grid = this.ugdRight; // 評価のみで良い。
            int _ugdTopRow = 0; //先頭行は0固定。
            // With no rows this is −1, which is passed unchanged to GetNextMoveCell.
            int _ugdBottomRow = grid.Rows.Count - 1; //最終行は行数

            int _ugdLeftColumn = 0;//先頭列は0固定。

            // 右グリッドのカラムを受け取る。
            var gridHeader = this.GetColumnsCollectionArray(grid.DisplayLayout.Bands[0].Columns);

            // ラベルのみでないものを対象にする。
            var _gridHeaderNotRowSelect = gridHeader
                                            .Where((q) => q.RowLayoutColumnInfo.LabelPosition != LabelPosition.LabelOnly
                                                        && !q.Key.StartsWith("HEAD_"))
                                            .ToArray();

            // Starts from the last data column and walks left past hidden ones. For example, with
            // three candidates where only the last is hidden, the loop checks index 2 (hidden,
            // becomes 1), then index 1 (visible, stop), giving 1.
            int _ugdRightColumn = _gridHeaderNotRowSelect.Count() - 1;

            // 右グリッドで非表示になっている項目は対象としないため、ループから抜けるまで右カラム位置の算出を行う。
            for(var idx = _ugdRightColumn; 0 < idx; idx--)
            {
                // Index 0 is never tested, so when every column after it is hidden the result is 0
                // whatever the first column's visibility.
                var col = _gridHeaderNotRowSelect[idx];
                if(!col.Hidden)
                {
                    break;
                }
                _ugdRightColumn--;
            }

            // カーソル移動モードを取得する。
            int cursorMoveMode = this._CurrentSettingValues.CursorMove;

            // 選択状態を明確にしておく。
            grid.Selected.Cells.Clear();

            // Selection is cleared first, so after the move exactly the new active cell is
            // selected.
            grid.ActiveCell = this.GetNextMoveCell(grid,
                                                   _ugdTopRow,
                                                   _ugdBottomRow,
                                                   _ugdLeftColumn,
                                                   _ugdRightColumn,
                                                   cursorMoveMode);
            grid.ActiveCell.Selected = true;
        }

        /// <summary>
        /// グリッドのセルの値が変わったとき
        /// </summary>
        /// <param name="sender">イベント送信元</param>
        /// <param name="e">イベント</param>
        private void ugdRight_CellChange(object sender, CellEventArgs e)
        {
            // 内容欄の入力規制チェック
            if(e.Cell.Column.Key.StartsWith("NAIYO"))
            {
                // Runs on every keystroke in a NAIYO cell against the editor text, so the length
                // warning appears as soon as the limit is crossed.
                this._IsEffectiveGridActiveValue(e.Cell, e.Cell.Text, true);
            }
        }

        /// <summary>
        /// グリッドのセルの値が変わった後に発生
        /// </summary>
        /// <param name="sender">イベント送信元</param>
        /// <param name="e">イベント</param>
        private void ugdRight_AfterCellUpdate(object sender, CellEventArgs e)
        {
            // The edit flag is set only when the committed value differs from the original as a
            // string. It is never cleared here, only by Validate's discard path.
            if(e.Cell.Value.ToString() != e.Cell.OriginalValue.ToString())
            {
                this.IsEdit = true;
            }
        }

        /// <summary>
        /// セルがアクティブになる前
        /// </summary>
        /// <param name="sender">イベント継続元</param>
        /// <param name="e">イベント</param>
        private void ugdRight_BeforeCellActivate(object sender, CancelableCellEventArgs e)
        {
            // 選択中の内容欄の見出しと左グリッドの行を強調表示する
            if(e.Cell.Column.Key.StartsWith("NAIYO"))
            {
                var headerKey = "NAIYO";
                // Highlights the NAIYO header and the student's number and name cells in the left
                // grid. The same row index is used on ugdLeft, which assumes both grids list
                // students in the same order and count.
                var idx = e.Cell.Row.Index;
                e.Cell.Band.Columns[headerKey].Header.Appearance.BackColor = zaltaZo.Data.Constants.Constants.INPUT_SENTAKU_BACKCOLOR;

                this.ugdLeft.Rows[idx].Cells["SYUSSEKI_BANGO"].Appearance.BackColor = zaltaZo.Data.Constants.Constants.INPUT_SENTAKU_BACKCOLOR;
                this.ugdLeft.Rows[idx].Cells["JIDO_NAME"].Appearance.BackColor = zaltaZo.Data.Constants.Constants.INPUT_SENTAKU_BACKCOLOR;

                // グリッドで選択された時にImeが変わるような対策
                this.ugdRight.ImeMode = ImeMode.On;
            }

            // Any selection in the left grid is dropped whenever a right-grid cell is about to
            // activate, whatever the column.
            this.ugdLeft.Selected.Cells.Clear();
        }

        /// <summary>
        /// セルが非アクティブになる前
        /// </summary>
        /// <param name="sender">イベント継続元</param>
        /// <param name="e">イベント</param>
        private void ugdRight_BeforeCellDeactivate(object sender, CancelEventArgs e)
        {
            // Reads ActiveCell without a null check. The event fires only while a cell is active,
            // which makes it non-null here.
            var cell_key = this.ugdRight.ActiveCell.Column.Key;

            // 表示色を戻す。
            if(cell_key.StartsWith("NAIYO"))
            {
                var headerKey = "NAIYO";
                var idx = this.ugdRight.ActiveCell.Row.Index;
                this.ugdRight.DisplayLayout.Bands[0].Columns[headerKey].Header.Appearance.ResetBackColor();

                this.ugdLeft.Rows[idx].Cells["SYUSSEKI_BANGO"].Appearance.ResetBackColor();
                this.ugdLeft.Rows[idx].Cells["JIDO_NAME"].Appearance.ResetBackColor();
            }
        }
        #endregion

        #region 共通ボタンイベント
        /// <summary>
        /// 通知文例が貼り付けられた場合に発生
        /// </summary>
        /// <param name="value">文例値</param>
        protected override void OnPastTuutiBunreiSetRequest(string value)
        {
            // Inserts the sample text and then checks the cell's new stored value, showing a
            // message if it is now too long.
            var grid = this.ugdRight;
            this._OnTuutiBunreiEvent(grid, value);

            if(grid.ActiveCell != null)
            {
                // A null Value is treated as an empty string, so an empty cell does not throw.
                var orgValue = grid.ActiveCell.Value != null ? grid.ActiveCell.Value.ToString() : string.Empty;
                this._IsEffectiveGridActiveValue(grid.ActiveCell, orgValue, true);
            }
        }

        /// <summary>
        /// 通知文例が貼り付けられた場合に発生
        /// </summary>
        /// <param name="grid">グリッド</param>
        /// <param name="pastValue">文例値</param>
        private void _OnTuutiBunreiEvent(UltraGrid grid, string pastValue)
        {
            try
            {
                // Insertion position defaults to 0, so outside edit mode the sample text goes in
                // front of the existing text.
                var cursor = 0;
                if(grid.ActiveCell != null && grid.ActiveCell.Column.Key.StartsWith("NAIYO"))
                {
                    // 入力不可セルは除く
                    if(this.CheckIsOfYouroku(this.ugdRight, true))
                    {
                        // When CheckIsOfYouroku reports true, nothing is inserted.
                        return;
                    }

                    // 編集中の場合はカーソル位置を保持する。
                    if(grid.ActiveCell.IsInEditMode)
                    {
                        // In edit mode the caret position is used, so the text lands where the
                        // user is typing. For example, SelStart 5 in "abcdefgh" inserts after
                        // "abcde".
                        cursor = grid.ActiveCell.SelStart;
                    }

                    var orgValue = grid.ActiveCell.Value != null ? grid.ActiveCell.Value.ToString() : string.Empty;
                    // The merged text is written with SetValue, so it goes through AfterCellUpdate
                    // and can raise IsEdit.
                    grid.ActiveCell.SetValue(this.InsertContentToText(cursor, orgValue, pastValue), true);
                }
                else
                {
                    // Any non-NAIYO or missing active cell gets this message, and no text is
                    // inserted.
                    this.ShowNotifyErrorMessage("入力欄を選択してください");
                    return;
                }
            }
            catch(Exception e)
            {
                LoggerWrap.Error(e.Message, e.StackTrace);
                throw;
            }
        }

        /// <summary>
        /// 印刷プレビュー生成処理
        /// </summary>
        /// <param name="PageSettings">印刷時のページ設定クラス</param>
        private GrapeCity.ActiveReports.Document.SectionDocument PreviewPrint(System.Drawing.Printing.PageSettings PageSettings, bool IsReduce, bool isPrevirw, int JidoAll, int from, int to)
        {
            // Shows a progress form while the report is built, and closes it in the finally block
            // whatever happens.
            FrmProgress frmProgress = null;
            SectionDocument sd = null;
            try
            {
                //データ作成中のフォームを表示
                frmProgress = new FrmProgress();
                frmProgress.Show();
                frmProgress.Refresh();

                // JidoAll selects the rows: 0 prints everyone, 1 prints the current student, and
                // any other value prints an inclusive attendance-number range.
                DataTable dtTarget = null;
                //印刷対象明細データを作成し
                if (JidoAll == 0)
                {
                    // Uses the same table object as dtDoutokuForPrint, unlike the other two cases,
                    // which copy rows into a new table.
                    dtTarget = this.dtDoutokuForPrint;
                }
                else if (JidoAll == 1)
                {
                    // The filter is built with string.Format, so JidoCd must be numeric for
                    // DataTable.Select to parse it.
                    dtTarget = DataRowsToDataTable(dtDoutokuForPrint, dtDoutokuForPrint.Select(string.Format("JIDO_CD = {0}", _CurrentSettingValues.JidoCd)));
                }
                else
                {
                    // Both ends of the range are included. For example, from 3 and to 7 select
                    // attendance numbers 3, 4, 5, 6 and 7.
                    dtTarget = DataRowsToDataTable(dtDoutokuForPrint, dtDoutokuForPrint.Select(
                        string.Format(
                            "JIDO_SYUSSEKI_BANGO >= {0} AND JIDO_SYUSSEKI_BANGO <= {1}",
                            from,
                            to
                        )));
                }

                // セクションレポートを生成
                var rptDoutoku = new RptHyokaDoutokuItiran();
                // The report is set up in record mode with this screen's settings XML.
                // MakeHeaderDetailObject reads the current settings and cache before the data is
                // attached.
                rptDoutoku.IsYouroku = true;
                rptDoutoku.PageType = PAGE_INPUT_TYPE.SHIDOU_YOUROKU;
                rptDoutoku.TitleName = "道徳";
                rptDoutoku.DefaultSettingData = HyokaDoutokuYourokuLogic.GetDefaultSettingData();
                rptDoutoku.CustomSettingXML = customConfigXML;
                rptDoutoku.MakeHeaderDetailObject(this._CurrentSettingValues, this._quatetoCache);
                rptDoutoku.DataSource = dtTarget;

                if (PageSettings != null)
                {
                    this.SetPageSettings(rptDoutoku, PageSettings);
                }
                // Fixed top and bottom margins are set after SetPageSettings, so they replace
                // whatever the page settings supplied.
                rptDoutoku.PageSettings.Margins.Top = 0.5F;
                rptDoutoku.PageSettings.Margins.Bottom = 0.25F;
                if (IsReduce)
                {
                    this.SetIsReduce(rptDoutoku);
                }

                //印刷レポートの実行
                rptDoutoku.Run();

                //生成されたドキュメントを返す
                sd = rptDoutoku.Document;
            }
            catch (ApplicationException ex)
            {
                // Any exception is only logged and sd stays null. Callers receive null and the
                // caller gets no other sign of failure.
                LoggerWrap.Error(ex.Message, ex.StackTrace);
            }
            catch (Exception ex)
            {
                LoggerWrap.Warning(ex.Message, ex.StackTrace);
            }
            finally
            {
                // Close and Dispose are wrapped separately, so a failure closing the form still
                // lets Dispose run.
                if (frmProgress != null)
                {
                    try
                    {
                        frmProgress.Close();
                    }
                    catch (Exception ex)
                    {
                        LoggerWrap.Error(ex.Message, ex.StackTrace);
                    }

                    try
                    {
                        frmProgress.Dispose();
                    }
                    catch (Exception ex)
                    {
                        LoggerWrap.Error(ex.Message, ex.StackTrace);
                    }
                }
            }
            // Null when the report could not be built, otherwise the finished document.
            return sd;
        }
        //プレビューで見るため、処理の都合上DataRowを強引にDataTableに移す
        private DataTable DataRowsToDataTable(DataTable srcDt, DataRow[] rows)
        {
            // Clone copies only the schema, and ImportRow copies each matching row into it. The
            // report therefore gets its own table, and the source rows stay in dtDoutokuForPrint.
            DataTable dt = srcDt.Clone();
            dt.NewRow();
            foreach (DataRow row in rows)
            {
                dt.ImportRow(row);
            }
            return dt;
        }

        /// <summary>
        /// レポートインスタンス生成要求処理
        /// </summary>
        /// <param name="pageSettings">ページ設定クラス</param>
        /// <param name="isPreview">true:プレビュー/false:印刷</param>
        /// <param name="isReduce">縮小印刷するかどうか</param>
        /// <returns>印刷するドキュメント</returns>
        private GrapeCity.ActiveReports.Document.SectionDocument ReportPrintRequest(System.Drawing.Printing.PageSettings pageSettings, bool isPreview, bool isReduce, int JidoAll, int from, int to)
        {
            // Called back by FrmPrintPage for each print or preview request with the user's page,
            // reduce and range choices. The preview flag additionally opens the viewer.
            var sd = this.PreviewPrint(pageSettings, isReduce, isPreview, JidoAll, from, to);

            if (isPreview)
            {
                // プレビュー画面作成
                base.CreatePreviewViewerDocument(sd);
            }

            // 印刷するドキュメントを返す
            return sd;
        }

        /// <summary>
        /// 印刷
        /// </summary>
        private void Printout()
        {
            // プレビューの取得
            base.GetPreview();

            //印刷のプログレスバーのタイトル表示用に情報を編集する
            _CurrentSettingValues.PrintTestInfo = this.GetClassName + "／" + this.GetGakkiName + "／";

            // PrintTestInfo is set just before the form opens so the progress title shows the
            // class and term names. PdfSaveName is set to the screen title for PDF output.
            using (var frm = new FrmPrintPage())
            {
                frm.QuatetoCache = this._quatetoCache;
                this.PrintCustomInfo.PdfSaveName = TitleName;
                frm.PrintCustomInfo = this.PrintCustomInfo;

                // The form is given a document for the current student (JidoAll = 1) up front, so
                // the first preview opens without waiting. Other choices are rebuilt through the
                // ReportPrintRequest callback.
                frm.PreviewCloseMode = false;
                frm.ListMode = false;

                //プレビュー効率化（印刷前に先にプレビュー用のドキュメント作成しておく）。

                frm.ARDocument = PreviewPrint(null, false, false, 1, 0, 0);

                // 印刷するドキュメントを印刷・プレビュー時に作成する関数のポインタをイベントハンドラーに教える。
                frm.ReportPrintRequest += new ReportPrint(ReportPrintRequest);
                frm.MyPrintDialog = _PrintDialog;
                frm.ShowDialog(this);
            }
        }
        #endregion

        #region ContextMenuOfGridItem_Events
        /// <summary>
        /// グリッドのコンテキストメニューアイテムクリック時の処理
        /// </summary>
        /// <param name="sender">イベント送信元</param>
        /// <param name="e">イベント</param>
        protected override void ContexMenuOfGrid_ItemClicked(object sender, ToolStripItemClickedEventArgs e)
        {
            try
            {
                // Items act on whichever grid the base class reports as active, and nothing
                // happens when there is none.
                if(this.ActiveGrid != null)
                {
                    UltraGrid grid = this.ActiveGrid;

                    // The cases must match the NAME values given in InitializeRightNavi. An
                    // unknown name does nothing.
                    switch(e.ClickedItem.Name)
                    {
                        case "copy": // コピー
                            this.CopyMultiSelectedCellsOfGrid(grid);
                            break;
                        case "past": // 貼り付け
                            this.PastMultiSelectedCellsOfGrid(grid, null);
                            break;
                        case "del": // 削除
                            this.DeleteMultiSelectedCellsOfGrid(grid);
                            break;
                    }
                }
            }
            catch(Exception ex)
            {
                LoggerWrap.Warning(ex.Message, ex.StackTrace);
            }
            finally
            {
                // コンテキストメニューを必ず閉じる
                GridContextMenuStrip.Hide();
            }
        }
        #endregion

        #region 一括・部分共通処理
        /// <summary>
        /// 対象となるグリッドの列コレクションのフィルタリングを行う
        /// </summary>
        /// <param name="colms">対象列情報</param>
        /// <returns>対象列の一覧</returns>
        protected override List<UltraGridColumn> GetColmunsFilterSelectedCell(List<UltraGridColumn> colms)
        {
            // Limits multi-cell copy, paste and delete to visible NAIYO columns that are not
            // Disabled. Locked cells (ActivateOnly) still pass this filter and are skipped later
            // in SetCellPastData.
            return colms
                        .Where(q => q.Hidden == false
                                    && q.Key.StartsWith("NAIYO")
                                    && q.CellActivation != Activation.Disabled)
                        .ToList();
        }
        #endregion

        #region 貼り付け処理
        /// <summary>
        /// セルに貼り付けを行う
        /// </summary>
        /// <param name="grid">対象のグリッドオブジェクト</param>
        /// <param name="row">対象の行位置</param>
        /// <param name="column">対象行に所属する列情報</param>
        /// <param name="value">貼り付ける値</param>
        protected override void SetCellPastData(UltraGrid grid, int row, UltraGridColumn column, string value)
        {
            var columnKey = column.Key;

            // row is a position in grid.Rows, and the cell is found by the column key of the
            // filtered column.
            var cell = grid.Rows[row].Cells[columnKey];
            // Non-editable cells, including locked term rows, are silently skipped.
            if(cell.Activation != Activation.AllowEdit)
            {
                return;
            }

            // Length warnings are shown per cell only when the selection is not a whole column, so
            // a column-wide paste does not raise one message per row.
            var isColumnsSelectedCells = this.IsColumnsSelectedCells(grid, false);
            if(!isColumnsSelectedCells)
            {
                // グリッド入力規制
                this._IsEffectiveGridActiveValue(cell, value, true);
            }
            // The value is written whether or not the check passed. The check only warns the user.
            cell.SetValue(value, true);
        }
        #endregion

        #region 置換処理

        /// <summary>
        /// 置換イベント
        /// </summary>
        /// <param name="beforeText">置換前テキスト</param>
        /// <param name="afterText">置換後テキスト</param>
        protected override void OnReplaceTextSetRequest(string beforeText, string afterText)
        {
            // Replaces only in the active cell, and only outside edit mode on an editable,
            // unlocked cell. Anything else falls through to the "nothing replaced" message.
            var replaced = false;

            // _IsDataLock is checked in addition to the cell's Activation, so a screen-wide lock
            // blocks replacement even on cells still marked editable.
            if(this.ugdRight.ActiveCell != null && !this.ugdRight.ActiveCell.IsInEditMode && this.ugdRight.ActiveCell.Activation == Activation.AllowEdit && !this._IsDataLock)
            {
                // 部分置換
                if(!string.IsNullOrEmpty(beforeText)
                    && this.ugdRight.ActiveCell.Value.ToString().Contains(beforeText))
                {
                    // String.Replace changes every occurrence in the cell. For example, replacing
                    // "a" with "b" in "aXa" gives "bXb".
                    this.ugdRight.ActiveCell.SetValue(this.ugdRight.ActiveCell.Value.ToString().Replace(beforeText, afterText), true);
                    replaced = true;
                }
                else if(string.IsNullOrEmpty(beforeText)
                        && string.IsNullOrEmpty(this.ugdRight.ActiveCell.Value.ToString()))
                {
                    // An empty search text matches only an empty cell, and it is then filled with
                    // the replacement text.
                    this.ugdRight.ActiveCell.SetValue(afterText, true);
                    replaced = true;
                }
            }

            if(!replaced)
            {
                // The replace window's topmost flag is lowered so the message box is not hidden
                // behind it, and then raised again.
                base.SetTopMostReplaceTextWindow(false);
                base.ShowInformationMessage(NOT_REPLACE_MESSAGE);
                base.SetTopMostReplaceTextWindow(true);
            }
        }

        /// <summary>
        /// 一括置換イベント
        /// </summary>
        /// <param name="beforeText">置換前テキスト</param>
        /// <param name="afterText">置換後テキスト</param>
        /// <param name="replaceCount">置換回数</param>
        protected override void OnAllReplaceTextSetRequest(string beforeText, string afterText, ref int replaceCount)
        {
            // 右グリッドのデータ列を処理する
            foreach(UltraGridRow row in this.ugdRight.Rows)
            {
                // Each row's NAIYO cell is checked with the same editable and unlocked rules as
                // the single replace. replaceCount is added to, never reset, so the caller's
                // starting value is kept.
                if(row.Cells["NAIYO"].Activation == Activation.AllowEdit && !this._IsDataLock)
                {
                    if(!string.IsNullOrEmpty(beforeText)
                    && row.Cells["NAIYO"].Value.ToString().Contains(beforeText))
                    {
                        // The count comes from CountOf on the cell's text before replacing, so
                        // several matches in one cell add several to the total.
                        replaceCount += row.Cells["NAIYO"].Value.ToString().CountOf(beforeText);
                        row.Cells["NAIYO"].SetValue(row.Cells["NAIYO"].Value.ToString().Replace(beforeText, afterText), true);
                    }
                    else if(string.IsNullOrEmpty(beforeText)
                            && string.IsNullOrEmpty(row.Cells["NAIYO"].Value.ToString()))
                    {
                        // With an empty search text, each empty editable cell is filled and counts
                        // as one replacement.
                        row.Cells["NAIYO"].SetValue(afterText, true);
                        replaceCount++;
                    }
                }
            }
        }

        /// <summary>
        /// 一括置換後メッセージ表示処理
        /// </summary>
        /// <param name="replaceCount">置き換え回数</param>
        protected override void ShowAllReplaceResult(int replaceCount)
        {
            // The topmost flag is lowered before the message and restored after it, as in the
            // single replace.
            base.SetTopMostReplaceTextWindow(false);
            try
            {
                // Zero gives the "nothing to replace" text. Any other count is formatted into
                // REPLACE_COUNT_MESSAGE.
                if(replaceCount == 0)
                {
                    base.ShowInformationMessage(NOT_REPLACE_MESSAGE);
                }
                else
                {
                    base.ShowInformationMessage(string.Format(REPLACE_COUNT_MESSAGE, replaceCount));
                }
                base.SetTopMostReplaceTextWindow(true);
            }
            catch(Exception e)
            {
                LoggerWrap.Warning(e.Message, e.StackTrace);
            }
        }
        #endregion

        #region 独自文言貼り付け処理
        /// <summary>
        /// 今の欄に文言貼り付けを行う
        /// </summary>
        /// <param name="customBunreiData">文言</param>
        protected override void CustomBunreiPasteRequest(string customBunreiData)
        {
            var grid = this.ugdRight;

            // A term-level data lock stops the paste before any cell checks.
            // CheckIsDataLockOfGakki is called with true.
            if(this.CheckIsDataLockOfGakki(true))
            {
                return;
            }

            // Requires an active NAIYO cell. Otherwise the user is asked to pick an input cell.
            if(this.ugdRight.ActiveCell != null && this.ugdRight.ActiveCell.Column.Key.StartsWith("NAIYO"))
            {
                // When the cell is in edit mode, not editable, or the screen is locked, the method
                // returns without inserting and without a message.
                if(!this.ugdRight.ActiveCell.IsInEditMode && this.ugdRight.ActiveCell.Activation == Activation.AllowEdit && !this._IsDataLock)
                {
                    this._OnTuutiBunreiEvent(grid, customBunreiData);
                    return;
                }
            }
            else
            {
                // This message appears only when no NAIYO cell is active. The silent case above is
                // reached for NAIYO cells that cannot take the paste.
                this.ShowNotifyErrorMessage("入力欄を選択してください。");
            }
        }

        /// <summary>
        /// 全部貼り付け
        /// </summary>
        /// <param name="customBunreiData">全部貼り付けする文言</param>
        protected override void CustomBunreiAllPasteRequest(string customBunreiData)
        {
            // Same term-lock check as the single paste, done before touching any row.
            if(this.CheckIsDataLockOfGakki(true))
            {
                return;
            }

            if(this.ugdRight.ActiveCell != null && this.ugdRight.ActiveCell.Column.Key.StartsWith("NAIYO"))
            {
                // The active NAIYO cell only gates the operation. The text is then added to every
                // editable, unlocked row, not just the active one.
                foreach(UltraGridRow row in this.ugdRight.Rows)
                {
                    var headerKey = "NAIYO";
                    if(row.Cells[headerKey].Activation == Activation.AllowEdit && !this._IsDataLock)
                    {
                        // Inserts at position 0, so the custom text goes in front of each row's
                        // existing text. Each cell is set through SetValue, so IsEdit is raised
                        // for any that change.
                        row.Cells[headerKey].SetValue(InsertContentToText(0, row.Cells[headerKey].Value.ToString(), customBunreiData), true);
                    }
                }
            }
            else
            {
                this.ShowNotifyErrorMessage("入力欄を選択してください。");
            }
        }
        #endregion

        #region Component Designer generated code
        /// <summary>
        /// コンポーネント デザイナ サポートに必要なメソッドです。
        /// このメソッドの内容を、コード エディタで変更しないでください。
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            AutoScaleMode = AutoScaleMode.Font;
        }

        /// <summary>
        /// 使用中の、すべてのリソースをクリーンアップします。
        /// </summary>
        /// <param name="disposing">マネージド リソースが破棄されるとき true、破棄されない場合は false です。</param>
        protected override void Dispose(bool disposing)
        {
            // Only components created in InitializeComponent are disposed here. Everything else is
            // passed to the base class's Dispose.
            if (disposing && (components != null))
            {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }
        #endregion
    }
}
