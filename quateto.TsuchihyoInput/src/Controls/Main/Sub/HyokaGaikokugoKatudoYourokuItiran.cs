/*
 * Shows and edits the foreign-language activity record for a year-record list, using two
 * side-by-side Infragistics grids: the left grid holds one row per student and the right grid
 * holds one text column per enabled custom item, keyed NAIYO_CUSTOM_<code>_99. The order of calls
 * matters: InitializeControl resolves the settings XML path and the report setting XML, and
 * InitializeLoadData then uses both to read the source records, the custom items and the byte
 * limits. After that, SetupGrid builds and places the columns and LoadGridData binds the tables.
 * Edits are flagged through AfterCellUpdate into IsEdit, and SaveData writes _dtGaikokugoKatudo
 * inside a TransactionScope and then refreshes the class cache. Byte-length checks run while
 * typing, on Enter, on paste, on text insertion and after saving. Right-navigator commands are
 * routed to paste, copy, delete, Excel export, C4th preview, printing, copying every term into the
 * year record, text replacement and example-sentence insertion.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Drawing.Printing;
using System.Linq;
using System.Windows;
using System.Windows.Forms;
using System.Transactions;
using System.Xml.Linq;

using GrapeCity.ActiveReports.Document;

using Infragistics.Documents.Excel;
using Infragistics.Win;
using Infragistics.Win.UltraWinGrid;

using quateto.Common.Controls.Main;
using quateto.Common.Controls.Main.Navi;
using quateto.Common.Forms;
using quateto.Common.Misc;
using quateto.Common.Utils;
using zaltaZo.Base;
using zaltaZo.Base.Extensions;
using zaltaZo.Common;
using zaltaZo.Common.Extensions;
using zaltaZo.Common.Utils;
using zaltaZo.Data.Entities;
using zaltaZo.Data.Constants;
using zaltaZo.Data.Enums;
using zaltaZo.TsuchihyoInput.Logics;
using quateto.Settei.Logics;
using quateto.TsuchihyoInput.Controls.Main.Navi;
using quateto.TsuchihyoInput.Logics;
using quateto.TsuchihyoInput.Reports;

namespace quateto.TsuchihyoInput.Controls.Main.Sub
{
    /// <summary>
    /// G(評)52-2 外国語活動の時間の記録
    /// </summary>
    public class HyokaGaikokugoKatudoYourokuItiran : HyokaGakusyuBaseForExcelOutput
    {
        #region private const

        private const string ___TITLE = "外国語活動の時間の記録(要録一覧)";

        /// <summary>
        /// Shown by both the single-cell and the all-cell replace paths when nothing was changed.
        /// </summary>
        private const string NOT_REPLACE_MESSAGE = "置換対象がありませんでした。";

        /// <summary>
        /// Format string for the all-replace result; a count of 3 fills {0} and gives
        /// "3件の置換を行いました。".
        /// </summary>
        private const string REPLACE_COUNT_MESSAGE = "{0}件の置換を行いました。";

        private const int ___TEST_OTHER_CD = 1;

        /// <summary>
        /// Splits right-grid column keys in the activate and deactivate handlers;
        /// "NAIYO_CUSTOM_3_99" splits into the four parts NAIYO, CUSTOM, 3 and 99.
        /// </summary>
        private const char ___INDEX_DELIMITER = '_';

        private const int ___LEFT_GRID_WIDTH = 152;

        /// <summary>
        /// Origin of the left grid inside pnlSubBody; the right grid's position is derived from it
        /// in SetupGrid and OnResize.
        /// </summary>
        private const int ___GRID_LEFT_POSITION = 4;
        private const int ___GRID_TOP_POSITION = 0;

        /// <summary>
        /// Added to the right grid's left edge, so the two grids overlap by 2 pixels instead of
        /// leaving a gap.
        /// </summary>
        private const int ___LEFT_RIGHT_SPACE_OFFSET = -2;
        /// <summary>
        /// Space kept free between the right grid and the right edge of the panel.
        /// </summary>
        private const int ___RIGHT_SPACE_OFFSET = 4;

        /// <summary>
        /// Subtracted from the panel height so the bottom border of both grids stays inside the
        /// panel.
        /// </summary>
        private const int ___BOTTOM_SPACE_OFFSET = 1;

        // 習得観点の評価の習得試験フラグ
        private const int ___TASSEI_TEST_TYPE = 22;

        //入力文字数上限(250バイト→全角125文字)
        private const int ___INPUT_MAX_LENGTH = 250;

        #endregion

        #region プロパティ

        /// <summary>
        /// 外国語活動の時間の記録データテーブル
        /// </summary>
        private DataTable _dtGaikokugoKatudo { get; set; }

        /// <summary>
        /// 印刷用の外国語活動の時間の記録データテーブル
        /// </summary>
        private DataTable _dtGaikokugoKatudoForPrint { get; set; }
        #endregion

        #region private コントロール

        /// <summary>
        /// Shared right navigator; its buttons and radio buttons are configured in
        /// InitializeRightNavi and read in InitializeControl.
        /// </summary>
        RightNaviHyoka _rightNavi;

        #endregion

        #region private フィールド

        /// <summary>
        /// Screen logic that loads student and record data, builds the grid columns and tables,
        /// saves the table, supplies the validation limits and copies term data into the year
        /// record.
        /// </summary>
        private HyokaGaikokugoKatudoYourokuItiranLogic HyokaGaikokugoKatudoYourokuItiranLogic = new HyokaGaikokugoKatudoYourokuItiranLogic(BLCLSID.HyokaGaikokugoKatudoYourokuItiranLogic);

        /// <summary>
        /// Settings logic that resolves the settings XML path, reads that XML and turns it into the
        /// list of custom items.
        /// </summary>
        private SetteiGaikokugoKatudoTypeLogic SetteiGaikokugoKatudoTypeLogic = new SetteiGaikokugoKatudoTypeLogic(BLCLSID.SetteiGaikokugoKatudoTypeLogic);

        /// <summary>
        /// Report setting XML for page "504", fetched in InitializeControl; column building, the
        /// byte limits and the printed report all read it.
        /// </summary>
        private XElement _customConfigXML;

        /// <summary>
        /// Custom items; each one with IS_USE == 1 is looked up in the right grid as column
        /// NAIYO_CUSTOM_&lt;CUSTOM_TYPE_CD&gt;_99, and the validation and replace loops visit them
        /// in ORDERNO order.
        /// </summary>
        private List<UserCustomKomokuData> _customTypeData;

        /// <summary>
        /// Source records taken from the cache; they are rebuilt after every successful save so
        /// that later table builds and copies use the stored values.
        /// </summary>
        private List<JidoSidoTuutiData> _jidoSidoTuutiData;

        /// <summary>
        /// Table bound to the left grid in LoadGridData.
        /// </summary>
        private DataTable _dtJidoData;

        /// <summary>
        /// Per-column byte limits and captions, looked up with keys of the form
        /// NAIYO_KANTEN_&lt;code&gt;; a column without an entry falls back to ___INPUT_MAX_LENGTH.
        /// </summary>
        private List<ValidateData> _validateData;

        /// <summary>
        /// Path set in InitializeControl and read in InitializeLoadData, so the control must be
        /// initialized before the data is loaded.
        /// </summary>
        private string _xmlPath;

        /// <summary>
        /// Parsed settings XML, loaded in InitializeLoadData and used to build _customTypeData.
        /// </summary>
        private XElement _xelmSettei;

        /// <summary>
        /// Designer container created in InitializeComponent and released in Dispose.
        /// </summary>
        private IContainer components;

        #endregion

        #region コンストラクタ

        /// <summary>
        /// コンストラクタ
        /// </summary>
        /// <param name="uctlLeftNavi">左ナビゲータ</param>
        /// <param name="uctlRightNavi">右ナビゲータ</param>
        public HyokaGaikokugoKatudoYourokuItiran(LeftNavi uctlLeftNavi, RightNaviHyoka uctlRightNavi)
        {
            HyokaGaikokugoKatudoYourokuItiranLogic = new HyokaGaikokugoKatudoYourokuItiranLogic(BLCLSID.HyokaGaikokugoKatudoYourokuItiranLogic);
            SetteiGaikokugoKatudoTypeLogic = new SetteiGaikokugoKatudoTypeLogic(BLCLSID.SetteiGaikokugoKatudoTypeLogic);
            // Creates the components container before any other setup.
            InitializeComponent();

            _useCacheModeType = CACHE_MODE_TYPE.TSUCHIHYO;

            // Left false, so InitializeLeftNavi and OnLeftNaviChanged run their full paths; both
            // skip their work while this flag is true.
            IsUnderDevelopmentFunc = false;

            TitleName = "外国語活動の時間の記録（要録一覧）";

            _leftNavi = uctlLeftNavi;

            _rightNavi = uctlRightNavi;
            // Tells the shared right navigator which sub-page is active.
            _rightNavi.subPageCode = 504;

            // Multi-line paste mode; while isUsePastMultiLineMode is set,
            // GetConvertSelectedCellsToTSVData quotes each copied value.
            SetIsUsePastMultiLineMode(true);

            // Empty strip; InitializeRightNavi fills it with copy, paste and delete items through
            // CreateContexMenuOfGrid.
            GridContextMenuStrip = new ContextMenuStrip();

            // Dialog handed to the print-range form in Printout.
            _PrintDialog = new System.Windows.Forms.PrintDialog();

            // Keeps the two grids fitted to the panel whenever the control is resized.
            this.Resize += OnResize;

            // Navigator and update events drive reloading, the commands and saving.
            LeftNaviChanged += OnLeftNaviChanged;
            RightNaviChanged += OnRightNaviChanged;
            UpdateData += OnUpdateData;

            //UltraGridイベント登録
            ugdLeft.AfterRowRegionScroll += ugdLeft_AfterRowRegionScroll;
            ugdLeft.AfterCellActivate += ugdLeft_AfterCellActivate;

            // Locks every column except the heading and year-record columns as each row is
            // created.
            ugdRight.InitializeRow += new InitializeRowEventHandler(ugdRight_InitializeRow);
            // Key handling for Enter, copy, paste and delete is attached only to the right grid.
            ugdRight.KeyPress += new KeyPressEventHandler(ugd_KeyPress);
            ugdRight.KeyDown += new KeyEventHandler(ugd_KeyDown);
            ugdRight.Enter += ugdRight_Enter;
            ugdRight.AfterRowRegionScroll += ugdRight_AfterRowRegionScroll;
            ugdRight.AfterCellActivate += ugdRight_AfterCellActivate;
            // Sets IsEdit when a committed value differs from its original value.
            ugdRight.AfterCellUpdate += new CellEventHandler(ugdRight_AfterCellUpdate);
            // Runs the byte-length check as the text changes.
            ugdRight.CellChange += new CellEventHandler(ugdRight_CellChange);
            // Highlights the header and the matching left-grid cells while a record cell is
            // active, and clears them on leaving.
            ugdRight.BeforeCellActivate += ugdRight_BeforeCellActivate;
            ugdRight.BeforeCellDeactivate += ugdRight_BeforeCellDeactivate;
            ugdRight.MouseDown += DoMouseDown_ContextMenuStrip;
            // Double-clicking a cell puts it into edit mode.
            ugdRight.DoubleClickCell += DoDoubleClickCell_EnterEditMode;
        }
        #endregion

        #region public コンストラクタ

        /// <summary>
        /// Runs only the field initializers: InitializeComponent is not called and no navigator or
        /// grid handler is set up, so the fields that hold the navigators stay null.
        /// </summary>
        public HyokaGaikokugoKatudoYourokuItiran()
        {
        }

        #endregion

        #region public 初期化

        /// <summary>
        /// コントロールを初期化する
        /// </summary>
        public override void InitializeControl()
        {
            // Errors are logged and shown but not rethrown, so InitialaizeClassControl goes on to
            // set up the navigators.
            try
            {
                // Resolves the file name to a full path; InitializeLoadData reads the settings XML
                // from it.
                _xmlPath = SetteiGaikokugoKatudoTypeLogic.GetXMLPathOfYourokuHyokaItemSetting(
                            "setting_gaikokugo_katudotype_youroku.xml");

                //表示/非表示
                pnlSubControl.Visible = false;

                // Without docking, the grids are placed only by the explicit Left, Top, Width and
                // Height values in SetupGrid and OnResize.
                this.ugdLeft.Dock = this.ugdRight.Dock = DockStyle.None;
                //戻る表示の場合は確認メッセージ枠を表示しない
                InterruptMode = false;

                // Cursor move mode 1 or 2 from the radio buttons; _MoveCursor passes it to
                // GetNextMoveCell to choose the next cell after Enter.
                _CurrentSettingValues.CursorMove = _rightNavi.rbtnMoveCursor_1.IsChecked == true ? 1 : 2;

                // Title information items passed to MakeTitleInfo here and again after every
                // left-navigator change.
                _TitleInfoItems = new int[] { 1 };

                SetCurrentSettingValues();

                // Marks the example-sentence type as foreign-language activity for the
                // example-sentence windows.
                _CurrentSettingValues.BunreiUserType = BUNREI_USE_TYPE.GAIKOKUGO;

                UpdateTitle(this.TitleName, MakeTitleInfo(_TitleInfoItems));
                // Shows the lock symbol for the current lock list.
                UpdateDataLockSymbol(HyokaGaikokugoKatudoYourokuItiranLogic.GetDataLockList(_CurrentSettingValues.DataLock));
                // Must run before InitializeLoadData, because GetValidateInputLength reads
                // _customConfigXML to build the byte limits.
                _customConfigXML = HyokaGaikokugoKatudoYourokuItiranLogic.GetYourokuReportSettingXML("504", _CurrentSettingValues);
            }
            catch (Exception ex)
            {
                // Same handling in every initializer here: log the message and stack trace, then
                // show the exception.
                LoggerWrap.Error(ex.Message, ex.StackTrace);
                ShowExceptionMessage(ex);
            }
        }

        public override void InitializeLeftNavi()
        {
            // During development mode the left navigator keeps its previous layout.
            if (IsUnderDevelopmentFunc) //開発中のときは抜ける
            {
                return;
            }
            // Visibility changes are made between suspendMode true and false; the class is reset
            // only after suspension ends.
            _leftNavi.suspendMode = true;

            _leftNavi.HideTangenListBox = true;

            _leftNavi.InitTangenListBox();

            // Only the class selector stays visible; the grade, subject, term, unit and student
            // selectors are collapsed.
            _leftNavi.grdGakunen.Visibility = Visibility.Collapsed;
            _leftNavi.grdClass.Visibility = Visibility.Visible;
            _leftNavi.grdKyoka.Visibility = Visibility.Collapsed;
            _leftNavi.grdGakki.Visibility = Visibility.Collapsed;
            _leftNavi.grdTangen.Visibility = Visibility.Collapsed;
            _leftNavi.grdJido.Visibility = Visibility.Collapsed;

            // Adds the whole-year entry to the term list box.
            _leftNavi.HasNenkanGakkiListBox(true);

            _leftNavi.suspendMode = false;

            // Runs after suspendMode is cleared, so the grade for the current class is taken from
            // the live navigator.
            _leftNavi.ResetGakunenOfCurrentClass();
        }

        /// <summary>
        /// 右ナビゲータを初期化する
        /// </summary>
        public override void InitializeRightNavi()
        {
            // Navigator setup is bracketed by suspendMode, as in InitializeLeftNavi.
            _rightNavi.suspendMode = true;

            _rightNavi.InitializeRightNavi(); //ボタン押されたら一旦リセットを行う。

            // Save, print and input-type functions are shown; the return function stays hidden
            // unless InterruptMode is set.
            _rightNavi.fncSave.Visibility = Visibility.Visible;
            _rightNavi.fncPrint.Visibility = Visibility.Visible;
            _rightNavi.fncReturn.Visibility = Visibility.Collapsed;
            _rightNavi.fncInputType.Visibility = Visibility.Visible;

            // 記入要領の設定
            _rightNavi.fncReadBunrei.Visibility = Visibility.Visible;
            // Example-sentence and custom example-sentence reading are offered; the bulk
            // add-sentence functions are hidden.
            _rightNavi.fncReadCustomBunrei.Visibility = Visibility.Visible;
            _rightNavi.fncAddBunreiAll.Visibility = Visibility.Collapsed;
            _rightNavi.fncAddBunreiSelect.Visibility = Visibility.Collapsed;
            // Excel and C4th output raise the EXCEL and PRINT commands handled in
            // OnRightNaviChanged.
            _rightNavi.fncOutputExcel.Visibility = Visibility.Visible;
            _rightNavi.fncOutputC4th.Visibility = Visibility.Visible;
            _rightNavi.fncGridControl.Visibility = Visibility.Visible;
            _rightNavi.fncSetteiKomoku.Visibility = Visibility.Collapsed;
            _rightNavi.fncSettei.Visibility = Visibility.Visible;
            _rightNavi.fncGridControl.Visibility = Visibility.Visible;

            // Of the small data buttons only "元に戻す" and text replacement stay visible.
            _rightNavi.btnCopyData.Visibility = Visibility.Collapsed;
            _rightNavi.btnClearData.Visibility = Visibility.Collapsed;
            _rightNavi.btnFromEmpty.Visibility = Visibility.Visible;
            _rightNavi.btnSmallCopyData.Visibility = Visibility.Collapsed;
            _rightNavi.btnSmallPastData.Visibility = Visibility.Collapsed;
            _rightNavi.btnReplaceText.Visibility = Visibility.Visible;
            _rightNavi.fncCursor.Visibility = Visibility.Collapsed;

            // Shows the all-term display and the copy-all-terms-to-year-record function handled by
            // CopyGakkiAllToYouroku.
            _rightNavi.fncDispGakkiAll.Visibility = Visibility.Visible;
            _rightNavi.fncCopyGakkiAllToYouroku.Visibility = Visibility.Visible;

            // InterruptMode is set false in InitializeControl, so the return button appears here
            // only if it is set true after that.
            if (InterruptMode)
            {
                _rightNavi.fncReturn.Visibility = Visibility.Visible;
            }
            _rightNavi.rbtnInputType_1.Content = "個人別";
            _rightNavi.rbtnInputType_2.Content = "一覧表";

            // Selects input type 4 on the navigator.
            _rightNavi.rbtnInputType_4.IsChecked = true;

            // Relabels the copy, clear and from-empty buttons; of these, only the from-empty
            // button is visible.
            _rightNavi.btnCopyData.Content = "コピー";
            _rightNavi.btnClearData.Content = "貼り付け";
            _rightNavi.btnFromEmpty.Content = "元に戻す";
            _rightNavi.suspendMode = false;

            // コンテキストメニューオブジェクト作成
            var menues = new ContextMenuItems[]{
                            new ContextMenuItems(){ NAME = "copy", TEXT = "コピー", IS_USE = true },
                            new ContextMenuItems(){ NAME = "past", TEXT = "貼り付け", IS_USE = true },
                            new ContextMenuItems(){ NAME = "del", TEXT = "削除", IS_USE = true }
                        };
            // The item NAMEs "copy", "past" and "del" must match the cases in
            // ContexMenuOfGrid_ItemClicked.
            CreateContexMenuOfGrid(menues.ToList());
        }

        /// <summary>
        /// 画面イベントハンドラ登録に使用する共通処理
        /// </summary>
        public override void InitialaizeClassControl()
        {
            // Fixed order: the control (settings path and report XML) first, then the left
            // navigator, then the right navigator.
            try
            {
                // 初期化処理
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
        /// 画面イベントハンドラ登録
        /// </summary>
        public override void InitialaizeReturnControl()
        {
            // Rebuilds the screen in dependency order: the navigator, the settings, the data
            // loaded from the settings, the grid columns, and then the first data load.
            InitializeLeftNavi();
            SetCurrentSettingValues();
            InitializeLoadData();
            PreLoadData();
            SetupGrid();
            //最初の情報取得
            LoadData();
        }

        #endregion

        #region private 初期化

        /// <summary>
        /// 初期化データを読み込む
        /// </summary>
        protected override void InitializeLoadData()
        {
            // Reads _xmlPath and _customConfigXML, so InitializeControl must have run first; on
            // failure the shared fields keep their old values.
            try
            {
                _xelmSettei = SetteiGaikokugoKatudoTypeLogic.GetSettingXML(_xmlPath);

                // 字句要素ごとにDataTableを作成しておく
                _jidoSidoTuutiData = HyokaGaikokugoKatudoYourokuItiranLogic.GetJidoSidoTuutiData(base.GetCacheOfGaikokugoKatudoData, _CurrentSettingValues);

                // 設定内容XML
                _customTypeData = SetteiGaikokugoKatudoTypeLogic.GetCustomTypeDataXML(
                    _xelmSettei, SetteiGaikokugoKatudoTypeLogic.GetDefaultCustomTypeDataTypeList(), _CurrentSettingValues, false);

                // バリデーション
                _validateData = HyokaGaikokugoKatudoYourokuItiranLogic.GetValidateInputLength(_customConfigXML, _customTypeData);
            }
            catch (Exception ex)
            {
                // Errors are logged and shown; later steps then work with whatever the fields held
                // before.
                LoggerWrap.Error(ex.Message, ex.StackTrace);
                ShowExceptionMessage(ex);
            }
        }

        /// <summary>
        /// 事前に必要なデータを読込む
        /// </summary>
        protected override void PreLoadData()
        {
        }

        /// <summary>
        /// グリッドデータを初期化する
        /// </summary>
        protected void InitializeGridData()
        {
        }

        /// <summary>
        /// グリッド一覧
        /// </summary>
        protected override Infragistics.Win.UltraWinGrid.UltraGrid[] FormGrids
        {
            get
            {
                // Left grid first, then right grid.
                return new Infragistics.Win.UltraWinGrid.UltraGrid[] { ugdLeft, ugdRight };

            }
        }

        /// <summary>
        /// グリッドの内容を設定する
        /// </summary>
        protected override void SetupGrid()
        {
            // Runs the base setup first, then clears both data sources so the columns are rebuilt
            // before LoadGridData binds new tables.
            base.SetupGrid();

            // データクリア
            ugdLeft.DataSource = null;
            ugdRight.DataSource = null;
            // Applies the grid scale from the current settings before any column is added.
            HyokaGaikokugoKatudoYourokuItiranLogic.SetScaleOfGrid(_CurrentSettingValues);
            var bands1 = this.ugdLeft.DisplayLayout.Bands[0];
            // Column layout lets the logic place the header and data columns itself.
            bands1.RowLayoutStyle = RowLayoutStyle.ColumnLayout;

            // データ列の追加
            HyokaGaikokugoKatudoYourokuItiranLogic.AddDataColumnLeft(
                bands1, null, false, false, _customConfigXML, this._CurrentSettingValues);

            //左グリッドのデータ列は固定なのでセット
            this._ugdLefWidth = (bands1.CardWidthResolved
                + 2);

            // Left grid width is the band's resolved card width plus 2, computed just above;
            // OnResize reuses this stored width and does not recompute it.
            this.ugdLeft.DisplayLayout.Scrollbars = Scrollbars.Default;
            // Empty rows fill the space below the students so both grids look equally tall.
            this.ugdLeft.DisplayLayout.EmptyRowSettings.ShowEmptyRows = true;

            this.ugdLeft.Left = ___GRID_LEFT_POSITION;
            this.ugdLeft.Top = ___GRID_TOP_POSITION;
            // Height follows the panel minus ___BOTTOM_SPACE_OFFSET; the right grid copies it so
            // the rows line up.
            this.ugdLeft.Height = this.pnlSubBody.Height - ___BOTTOM_SPACE_OFFSET;
            this.ugdLeft.Width = _ugdLefWidth;

            // Right band receives one column per custom item, built from _customTypeData and the
            // report XML.
            var bands2 = this.ugdRight.DisplayLayout.Bands[0];
            bands2.RowLayoutStyle = RowLayoutStyle.ColumnLayout;

            //データ列の追加
            HyokaGaikokugoKatudoYourokuItiranLogic.AddDataColumnRight(
                bands2, null, false, false, _customTypeData, this._customConfigXML, this._CurrentSettingValues);

            // Cell tooltips are hidden on the right grid.
            this.ugdRight.DisplayLayout.Override.TipStyleCell = TipStyle.Hide;
            this.ugdRight.DisplayLayout.EmptyRowSettings.ShowEmptyRows = true;

            this.ugdRight.Top = this.ugdLeft.Top;
            // Worked example with a left width of 154: the right grid starts at 4 + 154 - 2 = 156.
            this.ugdRight.Left = ___GRID_LEFT_POSITION + this.ugdLeft.Width + ___LEFT_RIGHT_SPACE_OFFSET;
            // Continuing the example with a panel width of 1000: width = 1000 - (154 + 4 - 2 + 4)
            // = 840, so the right edge sits at 996, 4 pixels inside the panel.
            this.ugdRight.Width = this.pnlSubBody.Width - (this.ugdLeft.Width + ___GRID_LEFT_POSITION + ___LEFT_RIGHT_SPACE_OFFSET + ___RIGHT_SPACE_OFFSET);
            this.ugdRight.Height = this.ugdLeft.Height;

            // セル選択設定
            this.ugdRight.DisplayLayout.Override.CellDisplayStyle = CellDisplayStyle.PlainText;
            // Extended cell selection allows rectangular selections for the multi-cell copy, paste
            // and bulk insert handlers.
            this.SetupDisplayLayoutCellSelectMode(this.ugdRight, CellClickAction.CellSelect, SelectType.Extended);
        }

        /// <summary>
        /// グリッドにデータをセットする
        /// </summary>
        protected override bool LoadGridData()
        {
            // Unlike the other loaders, failures here are wrapped and rethrown, so the caller sees
            // a load error; true is returned only after both grids are bound.
            try
            {
                //左グリッドにデータをセット
                _dtJidoData = HyokaGaikokugoKatudoYourokuItiranLogic.GetJidoData(base.GetCacheOfJidoData, _CurrentSettingValues);
                // Student table for the left grid.
                ugdLeft.DataSource = new BindingSource(_dtJidoData, null);

                // 右グリッドにデータをセット
                _dtGaikokugoKatudo = HyokaGaikokugoKatudoYourokuItiranLogic.CreateCustomTuutiKomokuForGridData(
                    _jidoSidoTuutiData, _customTypeData, base.GetCacheOfJidoData, _CurrentSettingValues, false);
                // _dtGaikokugoKatudo is both the right grid's source and the table that SaveData
                // writes and PreviewPrint prints, so edits flow into it through the BindingSource.
                ugdRight.DataSource = new BindingSource(_dtGaikokugoKatudo, null);

                // Applies the base class's hyphenation setting to the right grid.
                base.SetGridHyphenation(ugdRight);
            }
            catch (Exception ex)
            {
                LoggerWrap.Error(ex.Message, ex.StackTrace);
                throw new ApplicationException("グリッド用データの初期化に失敗しました。", ex);
            }

            return true;
        }

        /// <summary>
        /// 印刷時にデータを読込む
        /// </summary>
        private void PrintLoadData()
        {
            _dtGaikokugoKatudoForPrint = HyokaGaikokugoKatudoYourokuItiranLogic.CreateCustomTuutiKomokuForGridData(
                       _jidoSidoTuutiData, _customTypeData, base.GetCacheOfJidoData, _CurrentSettingValues, true);
        }

        #endregion

        #region public 登録

        /// <summary>
        /// データ保存
        /// </summary>
        protected override bool SaveData()
        {
            // The parameterless save is used by the update command.
            return this.SaveData(true);
        }

        /// <summary>
        /// データ保存
        /// </summary>
        protected override bool SaveData(bool messageDisp)
        {
            // Stays false unless the logic reports ProcessingSuccess; it decides the cache refresh
            // and the return value.
            bool isSave = false;
            try
            {
                try
                {
                    #region 事前処理

                    // Clears the active and selected cells of both grids before the table is read.
                    base.PreSaveData();
                    PreSave();

                    #endregion

                    #region 入力値を整形

                    //画面に表示されている入力値を整形して変更前の入力値と比較し、
                    //変更が加えられているデータに対して更新処理を呼出す。

                    //今回はトランザクションが必要である
                    using (System.Transactions.TransactionScope scope = new System.Transactions.TransactionScope())
                    {
                        //データのセット
                        _dcOfTsuchi.Connect(false);

                        // Writes the bound table through the connection opened just above, inside
                        // the transaction scope.
                        zaltaZo.Data.Enums.ResultEnumStatus result =
                            this.HyokaGaikokugoKatudoYourokuItiranLogic.SetGaikokugoKatudoData(_dcOfTsuchi, _dtGaikokugoKatudo, this._CurrentSettingValues);
                        // Any status other than ProcessingSuccess leaves the scope uncommitted.
                        if (result == zaltaZo.Data.Enums.ResultEnumStatus.ProcessingSuccess)
                        {
                            // Commits first; the validation below only changes the message shown
                            // and cannot undo the save.
                            base.doCommit(scope, false);
                            String validateMsg = string.Empty;
                            // Validation runs without popups; when it fails and returns a message,
                            // the message is added to the success notice, and when it fails with
                            // no message, nothing is shown.
                            if (this._ValidateSaveData(false, ref validateMsg))
                            {
                                base.ShowNotifyInformationMessage("正常に登録しました");
                            }
                            else if (!String.IsNullOrEmpty(validateMsg))
                            {
                                validateMsg = string.Format("正常に登録しました\r\n{0}", validateMsg);
                                base.ShowNotifyInformationMessage(validateMsg);
                            }

                            // Marks the save as successful for the cache refresh and the caller.
                            isSave = true;

                            // Overwrites the flag that _ValidateSaveData's finally block set a
                            // moment earlier.
                            _quatetoCache.IsValidate = true;
                        }
                        else
                        {

                            // isSave stays false, so the cache refresh below is skipped and false
                            // is returned.
                            if (!String.IsNullOrEmpty(result.Message))
                            {
                                base.ShowNotifyErrorMessage(result.Message);
                            }
                            // RollBack処理はusing文を抜けるタイミングで実行される。
                        }
                    }
                    #endregion

                    #region 保存成功後の処理

                    // Reloads the class's stored records into the cache, then rebuilds
                    // _jidoSidoTuutiData from it; the grid itself is not rebound here.
                    if (isSave)
                    {
                        // Class code from the current settings selects which records are reloaded.
                        int classCd = _CurrentSettingValues.ClassCd;
                        //DB情報を更新します。
                        _quatetoCache.AppRecodeData.GaikokugoKatudoData
                            = HyokaGaikokugoKatudoYourokuItiranLogic.GetCaheDataByClassOfGaikokugoKatudo(
                            _dcOfTsuchi, classCd);

                        // Later table builds and the copy-to-record function read this rebuilt
                        // list.
                        _jidoSidoTuutiData = HyokaGaikokugoKatudoYourokuItiranLogic.GetJidoSidoTuutiData(
                            base.GetCacheOfGaikokugoKatudoData, _CurrentSettingValues);
                    }
                    #endregion
                }
                catch (Exception ex)
                {
                    //例外発生時はログを出力し、エラーを通知する
                    LoggerWrap.Warning(ex.Message, ex.StackTrace);
                    // Exceptions from the save path are logged as warnings and shown; isSave
                    // remains false.
                    ShowExceptionMessage(ex);
                }
            }
            finally
            {
                // The connection is closed on every path, including after a caught exception.
                _dcOfTsuchi.DisConnect();
            }

            // True only after a committed save.
            return isSave;
        }

        /// <summary>
        /// データ保存前に実行する
        /// </summary>
        public void PreSave()
        {
            /*左右グリッド共通処理 ここから*/
            try
            {
                // Drops the active cells of both grids and the right grid's selection before
                // saving; a failure here is only logged and the save goes on.
                this.ugdLeft.ActiveCell = null;
                this.ugdRight.ActiveCell = null;
                this.ugdRight.Selected.Cells.Clear();
            }
            catch (Exception ex)
            {
                LoggerWrap.Warning(ex.Message, ex.StackTrace);
            }
            /*左右グリッド共通処理 ここまで*/
        }

        /// <summary>
        /// 入力画面を閉じる前の妥当性チェック
        /// </summary>
        /// <returns>OK:true、NG:false</returns>
        public override bool Validate()
        {
            // Called before the screen closes; returning false keeps it open.
            try
            {
                // Without edits the screen closes without a prompt.
                if (this.IsEdit)
                {
                    // Closes the sentence and replace windows before asking.
                    this.CloseTuutiBunreiWindow();
                    this.CloseReplaceTextWindow();
                    this.CloseInsertCustomBunreiWindow();

                    // "Yes" saves without the extra notice handling; "No" discards the edits.
                    if (ShowYesNoMessage("データが変更されております。保存しますか？"))
                    {
                        // A failed save sets the cache flag false and blocks closing.
                        if (!this.SaveData(false))
                        {
                            _quatetoCache.IsValidate = false;
                            return false;
                        }
                    }
                    else
                    {
                        // Declining marks the data valid and clears IsEdit so the prompt is not
                        // repeated.
                        _quatetoCache.IsValidate = true;
                        this.IsEdit = false;
                    }
                }
                return true;
            }
            catch (Exception ex)
            {
                LoggerWrap.Error(ex.Message, ex.StackTrace);
                // Rethrows after logging, so the caller decides how to handle the error.
                throw;
            }
        }

        /// <summary>
        /// 未入力項目があるかをチェック
        /// </summary>
        /// <returns>全項目入力されている："true"、それ以外："false"</returns>
        private bool _ValidateSaveData()
        {
            string outMsg = string.Empty;
            return _ValidateSaveData(true, ref outMsg);
        }

        /// <summary>
        /// 未入力項目があるかをチェック
        /// </summary>
        /// <param name="isShowMsg">バリデーション処理で発生したメッセージをポップアップで通知の場合true</param>
        /// <param name="outMsg">バリデーション処理で発生したメッセージ</param>
        /// <returns>全項目入力されている："true"、それ以外："false"</returns>
        private bool _ValidateSaveData(bool isShowMsg, ref string outMsg)
        {
            // Walks every row and each enabled item in ORDERNO order, and stops at the first cell
            // that fails the byte check.
            bool isEffectiveValue = true;
            UltraGrid grid = null;

            try
            {
                // 「外国語活動の記録」項目をチェック
                grid = this.ugdRight;

                // Rows of the right grid, including any row whose record cells are read-only; such
                // cells always pass.
                foreach (UltraGridRow activeRow in grid.Rows)
                {
                    foreach (var komoku in _customTypeData.Where(q => q.IS_USE == 1).OrderBy(o => o.ORDERNO).ToList())
                    {
                        var strCustTypeCd = komoku.CUSTOM_TYPE_CD.ToString();

                        // 評価項目
                        UltraGridCell activeCell = activeRow.Cells["NAIYO_CUSTOM_" + strCustTypeCd + "_99"];
                        // Value.ToString() on a DBNull cell gives an empty string, which always
                        // fits the limit.
                        if (!this._IsEffectiveGridActiveValue(activeCell
                            , activeCell.Value.ToString(), isShowMsg, ref outMsg))
                        {
                            // The validator has already activated the failing cell; when its
                            // column is visible, edit mode is entered and the text is selected so
                            // it can be corrected.
                            if (!activeCell.Column.Hidden)
                            {
                                grid.PerformAction(UltraGridAction.EnterEditMode);
                                activeCell.SelectAll();
                            }
                            isEffectiveValue = false;
                            // Returns on the first failure, so only one message is produced.
                            return false;
                        }
                    }
                }
                return isEffectiveValue;
            }
            catch (Exception ex)
            {
                LoggerWrap.Error(ex.Message, ex.StackTrace);
                // Wrapped so callers get an ApplicationException with the save-check text.
                throw new ApplicationException("登録前ﾁｪｯｸで例外が発生しました。", ex);
            }
            finally
            {
                // Writes the outcome to the cache flag on every exit from the method.
                _quatetoCache.IsValidate = isEffectiveValue;
            }
        }

        /// <summary>
        /// 指定したグリッドの有効/無効状態を判定する
        /// </summary>
        /// <param name="cell"></param>
        /// <param name="targetValue"></param>
        /// <returns>有効の場合「true」</returns>
        private bool _IsEffectiveGridActiveValue(UltraGridCell cell, string targetValue, bool isShowMsg)
        {
            string tmpGarbage = string.Empty;
            // Same check with the message discarded.
            return _IsEffectiveGridActiveValue(cell, targetValue, isShowMsg, ref tmpGarbage);
        }

        /// <summary>
        /// 指定したグリッドの有効/無効状態を判定する
        /// </summary>
        /// <param name="cell">判定セル</param>
        /// <param name="targetValue">対象値</param>
        /// <param name="isShowMsg">バリデーション処理で発生したメッセージをポップアップで通知の場合true</param>
        /// <param name="outMsg">バリデーション処理で発生したメッセージ</param>
        /// <returns>有効の場合 true</returns>
        private bool _IsEffectiveGridActiveValue(UltraGridCell cell, string targetValue, bool isShowMsg, ref string outMsg)
        {
            // Only editable cells are checked; locked and heading cells always count as valid.
            bool isEffectiveValue = true;
            try
            {
                if (cell.Activation == Activation.AllowEdit)
                {
                    // バイト数制限
                    string columnKey = cell.Column.Key.Replace("CUSTOM", "KANTEN").Replace("_99", "");
                    // The lookup key is the column key with CUSTOM changed to KANTEN and "_99"
                    // removed, so NAIYO_CUSTOM_3_99 becomes NAIYO_KANTEN_3, the same prefix
                    // PreviewPrint sets as SettingColumnKey.
                    ValidateData header = HyokaGaikokugoKatudoYourokuItiranLogic.GetValidateValue(_validateData, columnKey);
                    // A limit is taken from the header's VALUE; with no header it is 250 bytes. A
                    // non-numeric VALUE throws, is logged below and leaves the cell valid.
                    int maxLength = header != null ? int.Parse(header.VALUE):___INPUT_MAX_LENGTH;
                    // Leading and trailing spaces are trimmed before the bytes are counted.
                    if (!this.CheckByteLength(targetValue.Trim(), maxLength))
                    {
                        // Activating the failing cell lets _ValidateSaveData enter edit mode on
                        // it.
                        cell.Activate();

                        // Uses the caption from the validation data when there is one, otherwise
                        // the grid header.
                        string cellText = header != null ? header.CAPTION : cell.Column.Header.Caption;
                        // The limit is shown in full-width characters as bytes divided by 2 with
                        // integer division: 250 gives 125, and 251 also gives 125.
                        string msg = string.Format(
                            "「{0}」の入力文字数が制限をこえました\n最大{1}文字（全角）までにしてください", cellText, maxLength / 2);

                        // The message is always returned through outMsg; isShowMsg only decides
                        // whether it also pops up.
                        outMsg = msg;

                        if (isShowMsg)
                        {
                            base.ShowNotifyErrorMessage(msg);
                        }

                        isEffectiveValue = false;
                    }
                }
            }
            catch (Exception ex)
            {
                // Errors are logged as warnings and the cell counts as valid.
                LoggerWrap.Warning(ex.Message, ex.StackTrace);
            }
            return isEffectiveValue;
        }

        #endregion

        #region 印刷・Excel出力

        #region 印刷

        /// <summary>
        /// Excel出力
        /// </summary>
        protected override void ExcelOutPut()
        {
            // Resets the selection colors so that highlights are not exported.
            this.ResetGridSelectColor(ugdLeft, ugdRight);

            // Default name is the class name followed by the screen title.
            string orgName = this._quatetoCache.LeftNaviInfo.CLASS_NAME + "_" + "外国語活動の時間の記録(要録一覧)";
            // Save dialog starts on the desktop with .xls as the default extension.
            string fileName = Util.GetSaveFileName(
                Environment.GetFolderPath(Environment.SpecialFolder.DesktopDirectory)
                 , orgName
                , ".xls"
                , "Excelファイル(*.xls;*.xlsx)|*.xls;*.xlsx|すべてのファイル(*.*)|*.*"
                );
            // Null means the dialog was cancelled, and nothing is written.
            if (fileName != null)
            {
                Workbook wb = new Workbook();
                // Both grids go to the first sheet starting at row 1: the left grid from column 0
                // and the right grid from column 3.
                this.ugeExcelExport.Export(this.ugdLeft, wb,
                    1,
                    0);// 1sheet目のどこに貼り付けるか
                this.ugeExcelExport.Export(this.ugdRight, wb,
                    1,
                    3);   // 1sheet目のどこに貼り付けるか
                try
                {
                    // Only IOException is caught on this path; other save errors propagate.
                    wb.Save(fileName);
                }
                catch (System.IO.IOException ex)
                {
                    LoggerWrap.Error(ex.Message, ex.StackTrace);
                    base.ShowNotifyErrorMessage("Excelファイルとして保存できませんでした\n同名のファイルが既に開かれている可能性があります");
                }
            }
        }

        #endregion

        #endregion

        #region イベントハンドラ

        /// <summary>
        /// リサイズ
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        protected override void OnResize(Object sender, EventArgs e)
        {
            // Repeats the SetupGrid geometry with the stored left width, so the right grid keeps
            // filling the remaining width.
            this.ugdLeft.Height = this.pnlSubBody.Height - ___BOTTOM_SPACE_OFFSET;
            this.ugdLeft.Width = _ugdLefWidth;
            this.ugdRight.Left = ___GRID_LEFT_POSITION + this.ugdLeft.Width + ___LEFT_RIGHT_SPACE_OFFSET;
            this.ugdRight.Width = this.pnlSubBody.Width - (this.ugdLeft.Width + ___GRID_LEFT_POSITION + ___LEFT_RIGHT_SPACE_OFFSET + ___RIGHT_SPACE_OFFSET);
            this.ugdRight.Height = this.ugdLeft.Height;
        }

        /// <summary>
        /// データ更新
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void OnUpdateData(Object sender, EventArgs e)
        {
            // Closes the sentence and replace windows before saving.
            this.CloseTuutiBunreiWindow();
            this.CloseReplaceTextWindow();
            this.CloseInsertCustomBunreiWindow();

            // Stops when IsNotEntryJido reports true.
            if (IsNotEntryJido())
            {
                return;
            }

            // Saves only after confirmation when there are edits; with no edits it reports that
            // the data is already saved.
            if (this.IsEdit)
            {
                if (ShowYesNoMessage("表示されている外国語活動の記録の設定を登録しますか？"))
                {
                    this.SaveData();
                }
            }
            else
            {
                base.ShowNotifyInformationMessage("既に登録済みです");
            }
        }

        /// <summary>
        /// 左ナビ ValueChanged
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void OnLeftNaviChanged(Object sender, EventArgs e)
        {
            // In development mode only the title and the grid view are refreshed.
            if (!IsUnderDevelopmentFunc)
            {
                // Settings are refreshed first so that the reloads below use the newly chosen
                // class.
                this.SetCurrentSettingValues();

                // The cast assumes every left-navigator event carries NaviEventArgs; any other
                // type throws InvalidCastException.
                NaviEventArgs eventArgs = (NaviEventArgs)e;
                switch (eventArgs.eventCommand)
                {
                    // A class change rebuilds everything: InitialaizeClassControl re-reads the
                    // report XML that InitializeLoadData then uses, and the columns are rebuilt
                    // before the data is bound.
                    case (Int32)LEFTNAVI_EVENT_TYPE.CLASS_CHANGE:  //クラス選択
                        InitialaizeClassControl();
                        InitializeLoadData();
                        PreLoadData();
                        SetupGrid();
                        LoadGridData();
                        break;
                    // A unit change keeps the columns and only rebinds the data.
                    case (Int32)LEFTNAVI_EVENT_TYPE.TANGEN_CHANGE:  //単元
                        LoadGridData();
                        break;
                    default:
                        break;
                }
            }

            // Runs for every event, including in development mode.
            UpdateTitle(this.TitleName, MakeTitleInfo(_TitleInfoItems));

            //行選択解除
            InitializeGridView();
        }

        /// <summary>
        /// 右ナビ ValueChanged
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void OnRightNaviChanged(Object sender, EventArgs e)
        {
            #region 貼り付け
            // Each command is tested in its own block, so the event passes through every check in
            // turn.
            if (((NaviEventArgs)e).eventCommand == (Int32)RIGHTNAVI_COMMON_EVENT_TYPE.PAST_DATA)
            {
                // Paste is refused while the term's data is locked.
                if (CheckIsDataLockOfGakki(true))
                {
                    return;
                }

                PastMultiSelectedCellsOfGrid(ugdRight, null);
            }
            #endregion

            #region 通知文例
            // Closes the replace and custom-sentence windows so only the example-sentence window
            // stays open.
            if (((NaviEventArgs)e).eventCommand == (Int32)RIGHTNAVI_COMMON_EVENT_TYPE.TUUTI_BUNREI)
            {
                //カスタム文例挿入画面を閉じる
                this.CloseReplaceTextWindow();
                this.CloseInsertCustomBunreiWindow();
                //通知文例登録
                this.ShowTuutiBunreiWindow(_CurrentSettingValues);
            }
            #endregion

            #region 右クリックコピー
            // Copy works only when the right grid has an active cell.
            if (((NaviEventArgs)e).eventCommand == (Int32)RIGHTNAVI_COMMON_EVENT_TYPE.COPY_DATA)
            {
                if (this.ugdRight.ActiveCell != null)
                {
                    CopyMultiSelectedCellsOfGrid(ugdRight);
                }
            }
            #endregion

            #region 貼付け
            // This paste is refused when the active cell is not editable; CheckIsOfYouroku shows
            // the message.
            if (((NaviEventArgs)e).eventCommand == (Int32)RIGHTNAVI_COMMON_EVENT_TYPE.PLOT_DATA)
            {
                if (this.ugdRight.ActiveCell != null)
                {
                    if (this.CheckIsOfYouroku(this.ugdRight, true))
                    {
                        return;
                    }
                    PastMultiSelectedCellsOfGrid(ugdRight, null);
                }
            }
            #endregion

            #region コピー削除
            // Clears the selected cells through the grid's DeleteCells action; the shift and
            // control flags are passed as false.
            if (((NaviEventArgs)e).eventCommand == (Int32)RIGHTNAVI_COMMON_EVENT_TYPE.CLEAR_DATA)
            {
                if (this.ugdRight.ActiveCell != null)
                {
                    UltraGrid grid = this.ugdRight;
                    grid.PerformAction(Infragistics.Win.UltraWinGrid.UltraGridAction.DeleteCells, false, false);
                }
            }
            #endregion

            #region Excel出力
            // Same export as ExcelOutPut, preceded by closing the windows and the student check.
            if (((NaviEventArgs)e).eventCommand == (Int32)RIGHTNAVI_COMMON_EVENT_TYPE.EXCEL)
            {
                //カスタム文例挿入画面を閉じる
                this.CloseReplaceTextWindow();
                this.CloseInsertCustomBunreiWindow();
                this.CloseTuutiBunreiWindow();

                if (this.IsNotEntryJido())
                {
                    return;
                }

                //Excel出力前にグリッドの選択色を戻す
                this.ResetGridSelectColor(ugdLeft, ugdRight);
                //Excel出力
                string fileName = string.Format("{0}_外国語活動の時間の記録(要録一覧)", base._quatetoCache.LeftNaviInfo.CLASS_NAME);
                // A null result from the dialog means cancel and skips the export.
                string saveFileName = Util.GetSaveFileName(
                    Environment.GetFolderPath(Environment.SpecialFolder.DesktopDirectory)
                    , fileName
                    , ".xls"
                    , "Excelファイル(*.xls;*.xlsx)|*.xls;*.xlsx|すべてのファイル(*.*)|*.*"
                    );

                if (saveFileName != null)
                {
                    Workbook wb = new Workbook();
                    // Left grid from column 0 and right grid from column 3, both on the first
                    // sheet from row 1.
                    ugeExcelExport.Export(ugdLeft, wb,
                        1,
                        0);// 1sheet目のどこに貼り付けるか
                    ugeExcelExport.Export(ugdRight, wb,
                        1,
                        3);   // 1sheet目のどこに貼り付けるか
                    // Only IOException, for example when the file is open in Excel, and
                    // UnauthorizedAccessException are caught here. Other errors propagate to the
                    // caller.
                    try
                    {
                        // Excelとして保存
                        wb.Save(saveFileName);
                    }
                    catch (System.IO.IOException ex)
                    {
                        LoggerWrap.Error(ex.Message, ex.StackTrace);
                        base.ShowNotifyErrorMessage("Excelファイルとして保存できませんでした\n同名のファイルが既に開かれている可能性があります");
                    }
                    catch (UnauthorizedAccessException ex)
                    {
                        LoggerWrap.Error(ex.Message, ex.StackTrace);
                        base.ShowNotifyErrorMessage("Excelファイルとして保存できませんでした");
                    }
                }
            }
            #endregion

            #region ハナマル君ビューワ(印刷プレビュー)
            // C4th preview: asks to save unsaved edits first; if the save fails the output stops,
            // and declining goes on with the unsaved grid values.
            if (((NaviEventArgs)e).eventCommand == (Int32)RIGHTNAVI_COMMON_EVENT_TYPE.PRINT)
            {
                //カスタム文例挿入画面を閉じる
                this.CloseReplaceTextWindow();
                this.CloseInsertCustomBunreiWindow();
                this.CloseTuutiBunreiWindow();

                if (this.IsNotEntryJido())
                {
                    return;
                }

                if ((IsEdit == true) && this.ShowYesNoMessage("データが変更されております。保存しますか？"))
                {
                    if (!this.SaveData(false))
                    {
                        return;
                    }
                }

                // Clone copies only the schema; rows are copied by ItemArray so that renaming
                // columns below leaves the bound table untouched.
                DataTable dtBk = _dtGaikokugoKatudo.Clone();
                foreach (DataRow row in _dtGaikokugoKatudo.Rows)
                {
                    dtBk.Rows.Add(row.ItemArray);
                }

                var data = new KyokaHasKantenData();
                data.KYOKA_NAME = "外国語活動の記録";
                data.KantenData = new List<KantenData>();
                // Each enabled item's column is renamed from NAIYO_CUSTOM_<cd>_99 to
                // HYOKA_0_0_<cd-1> and its KANTEN_CD is set to cd-1, so code 1 becomes column
                // HYOKA_0_0_0 with code 0.
                foreach (var komoku in _customTypeData.Where(komoku => komoku.IS_USE == 1).ToList())
                {
                    dtBk.Columns["NAIYO_CUSTOM_" + komoku.CUSTOM_TYPE_CD + "_99"].ColumnName = "HYOKA_0_0_" + (komoku.CUSTOM_TYPE_CD - 1);
                    var kData = new KantenData();
                    kData.KANTEN_NAME = komoku.CUSTOM_TYPE_NAME;
                    kData.KANTEN_CD = komoku.CUSTOM_TYPE_CD -1;
                    data.KantenData.Add(kData);
                }
                // Adds an empty HANTEI_0 column to the copied table before output.
                dtBk.Columns.Add("HANTEI_0");

                var config = new C4thColumnProperties();
                // Item text is left-aligned in the C4th output.
                config.Kanten.TextHAlign = InfragisticsHAlign.Left;
                OutputForC4th(dtBk, new List<KyokaHasKantenData> { data }, config);
            }
            #endregion

            #region ハナマル君ビューワ(印刷)
            // Printing shares the window-closing and student checks, but has no save prompt.
            if (((NaviEventArgs)e).eventCommand == (Int32)RIGHTNAVI_COMMON_EVENT_TYPE.CREATE_PRINT)
            {
                //カスタム文例挿入画面を閉じる
                this.CloseReplaceTextWindow();
                this.CloseInsertCustomBunreiWindow();
                this.CloseTuutiBunreiWindow();

                if (this.IsNotEntryJido())
                {
                    return;
                }

                // 印刷するデータを取得します
                this.Printout();
            }
            #endregion

            #region 要録へコピー
            // Copies every term into the year record after the confirmations in
            // CopyGakkiAllToYouroku.
            if ((((NaviEventArgs)e).eventCommand == (Int32)RIGHTNAVI_HYOKA_EVENT_TYPE.COPY_GAKKI_ALL_TO_YOUROKU))
            {
                //カスタム文例挿入画面を閉じる
                this.CloseReplaceTextWindow();
                this.CloseInsertCustomBunreiWindow();

                // 指導計画の観点ごとに全学期の指導計画を要録フィールドにコピー
               CopyGakkiAllToYouroku();
            }
            #endregion

            #region 個人所見置換
            // Opens the replace window; its requests come back through OnReplaceTextSetRequest and
            // OnAllReplaceTextSetRequest.
            if ((((NaviEventArgs)e).eventCommand == (Int32)RIGHTNAVI_COMMON_EVENT_TYPE.REPLACE_TEXT))
            {
                //カスタム文例挿入画面を閉じる
                this.CloseTuutiBunreiWindow();
                this.CloseInsertCustomBunreiWindow();

                this.ShowReplaceTextWindow();
            }
            #endregion

            #region カスタム文例挿入
            if (((NaviEventArgs)e).eventCommand == (Int32)RIGHTNAVI_COMMON_EVENT_TYPE.TUUTI_CUSTOM_BUNREI)
            {
                //通知文例登録画面を閉じる
                this.CloseTuutiBunreiWindow();
                this.CloseReplaceTextWindow();

                // The custom-sentence window is opened for the current grade code.
                this.ShowInsertCustomBunreiWindow(_CurrentSettingValues.GakunenCd);
            }
            #endregion
        }

        /// <summary>
        /// 要録へコピーメニュー押下時
        /// </summary>
        private void CopyGakkiAllToYouroku()
        {
            // Two confirmations: one for the copy, and a second only when a record cell already
            // holds data.
            if (!base.ShowYesNoMessage("全学期の備考を年間にコピーしてもよろしいですか？"))
            {
                // コピーを中止します
                return;
            }

            // 貼り付け領域に既にデータが存在しているか
            if (this._IsExistNaiyoData())
            {
                // 既にデータが入力されているかを問い合わせます
                if (!base.ShowYesNoMessage("すでに入力されているデータに上書きされますがよろしいですか？"))
                {
                    // 上書きを中止します
                    return;
                }
            }

            // The logic writes straight into the right grid's cells from _jidoSidoTuutiData, which
            // SaveData refreshes after each save.
            HyokaGaikokugoKatudoYourokuItiranLogic.GridCopyGakkiAllToYouroku(ugdRight, _jidoSidoTuutiData, _customTypeData, this._CurrentSettingValues);
        }

        /// <summary>
        /// 右グリッドの行が初期化されるときに発生するイベントです。
        /// </summary>
        /// <param name="sender">イベントの発生元</param>
        /// <param name="e">イベントの引数</param>
        private void ugdRight_InitializeRow(object sender, InitializeRowEventArgs e)
        {
            // Runs only on the first initialization of a row, so a re-initialization keeps
            // whatever activation and color are already set.
            if (!e.ReInitialize)
            {
                // 見出しと要録以外の列は編集不可にし、データロックカラーにしておく
                foreach (UltraGridCell cell in e.Row.Cells)
                {
                    // Every column not starting with "HEAD" and not ending in "_99" becomes
                    // activate-only with the lock color; this is why AllowEdit marks the record
                    // cells throughout.
                    if (!cell.Column.Key.StartsWith("HEAD")
                        && !cell.Column.Key.EndsWith("_99"))
                    {
                        cell.Activation = Activation.ActivateOnly;
                        cell.Appearance.BackColor = zaltaZo.Data.Constants.Constants.DATALOCK_COLOR;
                    }
                }
            }
        }

        /// <summary>
        /// 入力項目外イベント
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void ugdRight_Enter(object sender, EventArgs e)
        {
            // On entering the grid with no active cell, the first cell of the first row is
            // activated; that cell may belong to a locked column.
            try
            {
                UltraGrid grid = ugdRight;
                // アクティブセルがない場合は先頭のセルをアクティブにする
                if (0 < grid.Rows.Count && grid.ActiveCell == null)
                {
                    grid.ActiveCell = grid.Rows[0].Cells[0];
                }
            }
            catch (Exception ex)
            {
                LoggerWrap.Error(ex.Message, ex.StackTrace);
            }
        }

        /// <summary>
        /// グリッドキーパスイベント
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void ugd_KeyPress(Object sender, KeyPressEventArgs e)
        {
            // Handler attached only to the right grid; the sender is cast to UltraGrid.
            UltraGrid grid = (UltraGrid)sender;

            if (grid.ActiveCell == null) return;

            // Enter outside edit mode moves the cursor; Enter inside edit mode only checks the
            // typed text and does not move.
            if (e.KeyChar == '\r')   // Enter
            {
                try
                {
                    if (!grid.ActiveCell.IsInEditMode)
                    {
                        _MoveCursor();
                    }
                    else
                    {
                        string currentValue = grid.ActiveCell.Text;
                        _IsEffectiveGridActiveValue(grid.ActiveCell, currentValue, true);
                    }
                }
                catch (Exception ex)
                {
                    LoggerWrap.Error(ex.Message, ex.StackTrace);
                    base.ShowExceptionMessage(ex);
                }
            }
            else
            {
                // Other keys put the cell into edit mode when the base check allows it.
                if (base.IsKeyPressCanEnterEditMode(grid, e))
                {
                    base.DoEnterEditMode(grid, e);
                }
            }
        }

        /// <summary>
        /// グリッドキーダウンイベント
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void ugd_KeyDown(Object sender, KeyEventArgs e)
        {
            try
            {
                UltraGrid grid = (UltraGrid)sender;

                if (grid.ActiveCell == null) return;

                // Cursor keys are handled by the base class before the shortcuts are checked.
                base.SetActionCursorKeyOfGrid(grid, e);

                switch (e.KeyData)
                {
                    #region コピー
                    // Outside edit mode, Ctrl+C copies the selection and the key is marked
                    // handled; inside edit mode the editor's own copy applies.
                    case Keys.Control | Keys.C:
                        if (!grid.ActiveCell.IsInEditMode)
                        {
                            this.CopyMultiSelectedCellsOfGrid(grid);
                            e.Handled = true;
                        }
                        break;
                    #endregion

                    #region 貼り付け
                    // Ctrl+V follows the same edit-mode rule as copy.
                    case Keys.Control | Keys.V:
                        if (!grid.ActiveCell.IsInEditMode)
                        {
                            this.PastMultiSelectedCellsOfGrid(grid, null);
                            e.Handled = true;
                        }
                        break;
                    #endregion

                    #region 削除
                    // Delete outside edit mode clears every selected cell, not just the active
                    // one.
                    case Keys.Delete:
                        if (!grid.ActiveCell.IsInEditMode)
                        {
                            this.DeleteMultiSelectedCellsOfGrid(grid);
                            e.Handled = true;
                        }
                        break;
                        #endregion
                }

                // Every key except Return, including the shortcuts above, is passed to
                // CellActionEnterEditMode.
                if (e.KeyData != Keys.Return)
                {
                    CellActionEnterEditMode((UltraGrid)sender, e.Modifiers, e.KeyCode);
                }
            }
            catch (Exception ex)
            {
                // Key errors are logged only and never shown.
                LoggerWrap.Error(ex.Message, ex.StackTrace);
            }
        }

        /// <summary>
        /// カーソルを移動
        /// </summary>
        private void _MoveCursor()
        {
            // Sets the bounds for GetNextMoveCell; with no rows, the bottom index is -1.
            UltraGrid grid = ugdRight;

            int requireTopIndex = 0;
            int requireBottomIndex = grid.Rows.Count - 1;
            int requireLeftIndex = 0;

            // 右グリッド
            UltraGridColumn[] cols = base.GetColumnsCollectionArray(grid.DisplayLayout.Bands[0].Columns);
            // Movable columns exclude label-only columns and those whose key starts with "HEAD_".
            UltraGridColumn[] colAry = cols.Where(
                q => q.RowLayoutColumnInfo.LabelPosition != LabelPosition.LabelOnly && !q.Key.StartsWith("HEAD_")
            ).ToArray();
            int requireRightIndex = colAry.Count() - 1;
            // Moves the right bound left past hidden columns, but never below index 1; with five
            // columns of which the last two are hidden, 4 and 3 are skipped and the bound stops at
            // 2.
            for (int idx = requireRightIndex; 0 < idx; idx--)
            {
                if (colAry[idx].Hidden == false) break;
                requireRightIndex--;
            }


            // Mode 1 or 2, as read from the navigator in InitializeControl.
            int cursorMove = _CurrentSettingValues.CursorMove; // 設定情報を取得

            grid.Selected.Cells.Clear();
            grid.ActiveCell = base.GetNextMoveCell(grid, requireTopIndex, requireBottomIndex,
                                   requireLeftIndex, requireRightIndex, cursorMove);

            // The new active cell is also selected, so copy and delete act on it.
            grid.ActiveCell.Selected = true;
        }

        /// <summary>
        /// セル値変更イベント
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void ugdRight_CellChange(Object sender, Infragistics.Win.UltraWinGrid.CellEventArgs e)
        {
            // Checks the text as it is typed, before it is committed, only in the record columns.
            if (e.Cell.Column.Key.StartsWith("NAIYO_CUSTOM_"))
            {
                this._IsEffectiveGridActiveValue(e.Cell, e.Cell.Text, true);
            }
        }


        /// <summary>
        /// セル更新イベントハンドラ
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void ugdRight_AfterCellUpdate(Object sender, CellEventArgs e)
        {
            // 表示前と表示後の値が同じではない場合
            if (e.Cell.OriginalValue != null && e.Cell.Value.ToString() != e.Cell.OriginalValue.ToString())
            {
                // Set only when the committed value differs as text from OriginalValue; a cell
                // whose OriginalValue is null never sets it. IsEdit drives the save prompts in
                // Validate, OnUpdateData and the C4th preview.
                this.IsEdit = true;
            }
        }

        /// <summary>
        /// セルフォーカスアクティベート前のイベントハンドラ
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void ugdRight_BeforeCellActivate(System.Object sender, Infragistics.Win.UltraWinGrid.CancelableCellEventArgs e)
        {
            if (e.Cell.Column.Key.StartsWith("NAIYO_"))
            {
                // A key with exactly four parts gets header and left-cell highlights;
                // "NAIYO_CUSTOM_3_99" maps to the left cell "GAKKI_DISP_99".
                string[] keys = e.Cell.Column.Key.Split(___INDEX_DELIMITER);
                string evalKey = "";
                string evalLeftKey = "";
                int row = e.Cell.Row.Index;
                if (keys.Count() == 4)
                {
                    evalKey = e.Cell.Column.Key;
                    evalLeftKey = "GAKKI_DISP_" + keys[3];
                    // Highlights the active column's header.
                    e.Cell.Band.Columns[evalKey].Header.Appearance.BackColor = zaltaZo.Data.Constants.Constants.INPUT_SENTAKU_BACKCOLOR;
                    this.ugdLeft.Rows[row].Cells[evalLeftKey].Appearance.BackColor = zaltaZo.Data.Constants.Constants.INPUT_SENTAKU_BACKCOLOR;
                }
                // The student's number and name are always highlighted for a NAIYO_ column,
                // whatever the number of key parts.
                this.ugdLeft.Rows[row].Cells["SYUSSEKI_BANGO"].Appearance.BackColor = zaltaZo.Data.Constants.Constants.INPUT_SENTAKU_BACKCOLOR;
                this.ugdLeft.Rows[row].Cells["JIDO_NAME"].Appearance.BackColor = zaltaZo.Data.Constants.Constants.INPUT_SENTAKU_BACKCOLOR;
                // Turns the IME on for text entry in the record cells.
                this.ugdRight.ImeMode = ImeMode.On;
            }
            // 選択色リセット
            ugdLeft.Selected.Cells.Clear();
        }

        /// <summary>
        /// Mirrors BeforeCellActivate, reading the cell that is about to lose focus from
        /// ugdRight.ActiveCell and resetting the same highlights.
        /// </summary>
        private void ugdRight_BeforeCellDeactivate(System.Object sender, System.ComponentModel.CancelEventArgs e)
        {
            // 文字データ以外では選択色を変更しない
            string columnName = ugdRight.ActiveCell.Column.Key;
            if (columnName.StartsWith("NAIYO_"))
            {
                string[] keys = columnName.Split(___INDEX_DELIMITER);
                string evalKey = "";
                string evalLeftKey = "";
                int row = ugdRight.ActiveCell.Row.Index;
                if (keys.Count() == 4)
                {
                    evalKey = columnName;
                    evalLeftKey = "GAKKI_DISP_" + keys[3];
                    // ResetBackColor returns the header and cells to their default color, not to a
                    // stored value.
                    ugdRight.DisplayLayout.Bands[0].Columns[evalKey].Header.Appearance.ResetBackColor();
                    this.ugdLeft.Rows[row].Cells[evalLeftKey].Appearance.ResetBackColor();
                }
                this.ugdLeft.Rows[row].Cells["SYUSSEKI_BANGO"].Appearance.ResetBackColor();
                this.ugdLeft.Rows[row].Cells["JIDO_NAME"].Appearance.ResetBackColor();
            }
        }

        #region 通知文例挿入
        protected override void OnPastTuutiBunreiSetRequest(string value)
        {
            UltraGrid grid = this.ugdRight;

            // Inserts the sentence, then checks the resulting length with a popup.
            this._OnTuutiBunreiEvent(grid, value);
            if (grid.ActiveCell != null)
            {
                // 有効/無効チェック
                string targetValue = grid.ActiveCell.Value != null ? grid.ActiveCell.Value.ToString() : string.Empty;
                // A null value is checked as an empty string.
                _IsEffectiveGridActiveValue(grid.ActiveCell, targetValue, true);
            }
        }

        /// <summary>
        /// 文例をアクティブセルに挿入する
        /// </summary>
        /// <param name="grid"></param>
        /// <param name="pastValue"></param>
        private void _OnTuutiBunreiEvent(UltraGrid grid, string pastValue)
        {
            try
            {
                // Inserts at position 0 unless the cell is in edit mode, where the caret position
                // SelStart is used.
                int selectionStartIndex = 0;

                // Only NAIYO_ columns accept a sentence.
                if (grid.ActiveCell == null || !grid.ActiveCell.Column.Key.StartsWith("NAIYO_"))
                {
                    ShowNotifyErrorMessage("入力欄を選択してください");
                    return;
                }

                // Read-only cells are refused with a message.
                if (this.CheckIsOfYouroku(ugdRight, true))
                {
                    return;
                }

                // 編集モードの場合。修正しないと編集モード時にはリプレースできない
                if (grid.ActiveCell.IsInEditMode)
                {
                    selectionStartIndex = grid.ActiveCell.SelStart;
                }
                string targetValue = grid.ActiveCell.Value != null ? grid.ActiveCell.Value.ToString() : string.Empty;
                // The new value is written to the cell; the length check is left to the caller.
                grid.ActiveCell.Value = InsertContentToText(selectionStartIndex, targetValue, pastValue);
            }
            catch (Exception ex)
            {
                LoggerWrap.Error(ex.Message, ex.StackTrace);
                // Errors are rethrown after logging.
                throw;
            }
        }

        private void ugdRight_BeforeExitEditMode(Object sender, Infragistics.Win.UltraWinGrid.BeforeExitEditModeEventArgs e)
        {
            UltraGrid grid = (UltraGrid)sender;
            string activeCellText = grid.ActiveCell.SelText;
            int selStart = grid.ActiveCell.SelStart;
            int selLength = grid.ActiveCell.SelLength;
        }
        #endregion

        #region プレビュー/印刷

        /// <summary>
        /// 印刷プレビューを表示する
        /// </summary>
        private SectionDocument PreviewPrint(PageSettings PageSettings, bool IsReduce)
        {
            // A progress form is shown while the report runs and is closed in finally.
            FrmProgress progress = null;
            GrapeCity.ActiveReports.Document.SectionDocument document = null;
            try
            {
                progress = new FrmProgress();
                progress.Show();
                progress.Refresh();

                // Builds the list report; SettingColumnKey "NAIYO_KANTEN_" matches the keys used
                // for the byte limits.
                var rpt = new RptHyokaCustomTypeYourokuItiran();
                rpt.PageType = PAGE_INPUT_TYPE.ITIRAN;
                rpt.TitleName = "外国語活動の時間の記録";
                rpt.DefaultSettingData = HyokaGaikokugoKatudoYourokuItiranLogic.GetDefaultSettingData();
                rpt.CustomSettingXML = _customConfigXML;
                rpt.SettingColumnKey = "NAIYO_KANTEN_";

                // ヘッダー・ディティール項目を整形して帳票オブジェクトに設定する
                rpt.MakeHeaderDetailObject(_customTypeData, _CurrentSettingValues, _quatetoCache);
                // Prints the live bound table, so unsaved edits are included.
                rpt.DataSource = _dtGaikokugoKatudo;

                //ページ設定が指定された場合は帳票オブジェクトの設定内容に反映
                if (PageSettings != null)
                {
                    // Page settings are applied first, so the margins set below always win over
                    // them.
                    this.SetPageSettings(rpt, PageSettings);
                }
                // 余白を設定しなおす
                rpt.PageSettings.Margins.Top = 0.5f;
                rpt.PageSettings.Margins.Bottom = 0.25f;

                // Shrinks the report when reduction is requested.
                if (IsReduce)
                {
                    this.SetIsReduce(rpt);
                }

                //Runメソッドでは、帳票レイアウトにデータをセットする
                rpt.Run();

                // The document is returned only when the run completes.
                document = rpt.Document;

            }
            catch (ApplicationException ex)
            {
                // Any failure is logged and a null document is returned.
                LoggerWrap.Error(ex.Message, ex.StackTrace);
            }
            catch (Exception ex)
            {
                LoggerWrap.Warning(ex.Message, ex.StackTrace);
            }
            finally
            {
                // Close and Dispose each have their own try, so Dispose runs even when Close
                // throws.
                if (progress != null)
                {
                    try
                    {
                        progress.Close();
                    }
                    catch (Exception ex)
                    {
                        LoggerWrap.Error(ex.Message, ex.StackTrace);
                    }

                    try
                    {
                        progress.Dispose();
                    }
                    catch (Exception ex)
                    {
                        LoggerWrap.Error(ex.Message, ex.StackTrace);
                    }
                }
            }

            return document;
        }

        /// <summary>
        /// datatableを指定された行で切り出して新規dataTableを返します。
        /// </summary>
        /// <param name="srcDt">コピー元データテーブル</param>
        /// <param name="rows">切り出しを行うデータテーブル行列</param>
        /// <returns></returns>
        private DataTable DataRowsToDataTable(DataTable srcDt, DataRow[] rows)
        {
            DataTable dt = srcDt.Clone();
            dt.NewRow();
            foreach (var row in rows)
            {
                dt.ImportRow(row);
            }

            return dt;
        }

        /// <summary>
        /// レポートの印刷リクエスト処理
        /// </summary>
        /// <param name="isPreview">プレビューしますか？</param>
        /// <returns>ドキュメント</returns>
        private SectionDocument ReportPrintRequest(PageSettings pageSettings, Boolean isPreview, Boolean isReduce)
        {
            // Rebuilds the document with the requested page settings and reduction; the viewer
            // opens only for previews, but the document is returned either way.
            SectionDocument doc = this.PreviewPrint(pageSettings, isReduce);
            if (isPreview)
            {
                base.CreatePreviewViewerDocument(doc);
            }
            return doc;
        }

        /// <summary>
        /// 印刷処理を行います
        /// </summary>
        private void Printout()
        {
            // 各所見の印刷設定
            this.GetPreview();

            // 印刷内容情報に条件情報を設定
            _CurrentSettingValues.PrintTestInfo =
                this.GetClassName + "／" + this.GetGakkiName + "／";

            // 印刷選択画面表示
            using (var frm = new FrmNonePrintRangePage())
            {
                // The form starts with a document built with no page settings and no reduction,
                // and asks for new ones through ReportPrintRequest.
                frm.QuatetoCache = _quatetoCache;
                this.PrintCustomInfo.PdfSaveName = this.TitleName;
                frm.PrintCustomInfo = this.PrintCustomInfo;
                frm.PreviewCloseMode = false;
                frm.ARDocument = PreviewPrint(null, false);
                // The delegate lets the print form rebuild the report with its chosen settings.
                frm.ReportPrintRequest += new ReportPrintRequest(ReportPrintRequest);
                frm.MyPrintDialog = this._PrintDialog;
                // The dialog is modal, and the using block disposes the form when it closes.
                frm.ShowDialog(this);
            }
        }
        #endregion

        #region グリッドでのキーダウン操作
        /// <summary>
        /// グリッドコンテキストメニュー選択時のイベント
        /// </summary>
        /// <param name="sender">イベント発生元</param>
        /// <param name="e">選択したメニュー情報</param>
        protected override void ContexMenuOfGrid_ItemClicked(object sender, ToolStripItemClickedEventArgs e)
        {
            try
            {
                // Acts on ActiveGrid; if there is none, the menu only closes.
                if (this.ActiveGrid != null)
                {
                    UltraGrid grid = this.ActiveGrid;
                    // The names come from the items created in InitializeRightNavi.
                    switch (e.ClickedItem.Name)
                    {
                        // コピー
                        case "copy":
                            this.CopyMultiSelectedCellsOfGrid(grid);
                            break;
                        // 貼り付け
                        case "past":
                            this.PastMultiSelectedCellsOfGrid(grid, null);
                            break;
                        // 削除
                        case "del":
                            this.DeleteMultiSelectedCellsOfGrid(grid);
                            break;
                    }
                }
            }
            catch (Exception ex)
            {
                LoggerWrap.Warning(ex.Message, ex.StackTrace);
            }
            finally
            {
                // The menu is hidden on every path, including after an error.
                this.GridContextMenuStrip.Hide();
            }
        }

        /// <summary>
        /// グリッド操作のための条件付きカラムを取得する
        /// </summary>
        /// <param name="colms">カラム一覧</param>
        /// <returns>条件付きカラム一覧</returns>
        protected override List<UltraGridColumn> GetColmunsFilterSelectedCell(List<UltraGridColumn> colms)
        {
            //外国語活動の記録の観点項目をフィルタリング
            return colms.Where(q => !q.Hidden
                                  && q.Key.StartsWith("NAIYO")
                                  && q.CellActivation != Activation.Disabled).ToList();
        }

        /// <summary>
        /// グリッド操作のためのデータ形式を作成する
        /// グリッドから選択したセル値をTSV形式に変換する
        ///   選択セルの行数に依存する処理のため、
        ///   A、Bの２列選択しC行分のコピー値を作成する場合もA、B、A、B、A、B・・となるように作成する
        /// </summary>
        /// <param name="grid"></param>
        /// <param name="condColmuns">条件付きカラム一覧</param>
        /// <returns>TSV形式の文字列</returns>
        protected override string GetConvertSelectedCellsToTSVData(UltraGrid grid, List<UltraGridColumn> condColmuns)
        {
            // An error anywhere returns an empty string, so nothing is copied.
            string clip = "";

            try
            {
                int condColmunCount = condColmuns.Count();

                int selectedCellRowIndex = this.GetRowIndexSelectedCells(grid);
                int minSelectedCellRowIndex = this.GetRowMinIndexSelectedCells(grid);

                // 一度選択セルに設定してある素材データに分割
                int cSplit = this.getCountSplitColumns(condColmuns);

                // Keeps only the selected cells whose column is in the filtered list.
                List<UltraGridCell> list = new List<UltraGridCell>();
                foreach (var cell in grid.Selected.Cells)
                {
                    if (condColmuns.FirstOrDefault(q => q.Key == cell.Column.Key) != null)
                    {
                        list.Add(cell);
                    }
                }

                // One row for each group of cSplit cells; 6 cells across 2 column groups give 3
                // rows.
                int rowCount = list.Count / cSplit;
                string[,] dataAry = new string[rowCount, cSplit];
                int idx = 0, idx2 = 0;
                // Sorted by row index; OrderBy is stable, so cells in the same row keep their
                // selection order.
                foreach (var cell in list.OrderBy(i => i.Row.Index).ToList())
                {
                    // Starts a new output row after every cSplit cells.
                    if (idx2 == cSplit)
                    {
                        idx2 = 0;
                        idx += 1;
                    }

                    // A null value is copied as an empty string.
                    string val = cell.Value != null ? cell.Value.ToString() : string.Empty;

                    dataAry[idx, idx2] = val;
                    idx2++;
                }

                // tsvデータの作成
                string[] rowAry = new string[dataAry.GetLength(0)];

                for (int row = 0; row < dataAry.GetLength(0); row++)
                {
                    string[] colmAry = new string[dataAry.GetLength(1)];
                    for (int colm = 0; colm < dataAry.GetLength(1); colm++)
                    {
                        string val = dataAry[row, colm];

                        // With multi-line mode on, a"b with a CRLF before c becomes "a""b"
                        // followed by LF and c, all wrapped in quotes.
                        if (isUsePastMultiLineMode)
                        {
                            // 二重引用符に置き換えるのはExcelで開いた場合に二重引用符が含まれている
                            // セルを貼り付けした時に開始二重引用符なしでセルの値として許容されてしまい、次のタブまでセルの値として扱われてしまうため
                            val = val.Replace("\"", "\"\"");
                            //改行をLF等、Excelで解釈されない文字から変換
                            //ハナマルからCtrl+Vで入力された場合にも対応する為
                            //改行コードが単独でLFの場合は変換処理を行わないとCRLFと解釈されるため
                            val = val.Replace("\r\n", "\n");
                            // Wrapping in quotes lets Excel treat the embedded line feed as part
                            // of one cell.
                            val = "\"" + val + "\"";
                        }

                        colmAry[colm] = val;
                    }

                    // Columns are joined with tabs and rows with CRLF, the TSV layout the paste
                    // path splits again.
                    rowAry[row] = string.Join("\t", colmAry);
                }

                clip = string.Join("\r\n", rowAry);
            }
            catch (Exception ex)
            {
                LoggerWrap.Warning(ex.Message, ex.StackTrace);
            }

            return clip;
        }

        /// <summary>
        /// グリッドから選択したセル位置のカラムを取得する
        /// </summary>
        /// <param name="grid"></param>
        /// <returns>グリッドセルのカラムリスト</returns>
        protected override List<UltraGridColumn> GetColumnsSelectedCells(UltraGrid grid)
        {
            List<UltraGridColumn> returnValue = new List<UltraGridColumn>();
            // Distinct columns in selection order; with no selection, reading the first selected
            // cell throws and the catch returns the empty list.
            try
            {
                int cellRowIndex = grid.Selected.Cells[0].Row.Index;
                foreach (var cell in grid.Selected.Cells)
                {
                    int cellRow = cell.Row.Index;
                    // A column key is added only once.
                    if (returnValue.Count(q => q.Key == cell.Column.Key) <= 0)
                    {
                        returnValue.Add(cell.Column);
                    }
                }

            }
            catch (Exception ex)
            {
                LoggerWrap.Warning(ex.Message, ex.StackTrace);
            }

            return returnValue;
        }

        /// <summary>
        /// グリッドから指定されたIndexの数値に合う値を連結している文字エリアを探す
        /// </summary>
        /// <param name="columns"></param>
        /// <returns></returns>
        private int getCountSplitColumns(List<UltraGridColumn> columns)
        {
            // Counts distinct first-three-part prefixes of the keys; NAIYO_CUSTOM_1_99 and
            // NAIYO_CUSTOM_2_99 give 2. A key with fewer than three parts throws.
            List<string> splitKeys = new List<string>();
            foreach (var column in columns)
            {
                string[] keys = column.Key.Split('_');
                string equalParts = keys[0] + "_" + keys[1] + "_" + keys[2];

                if (splitKeys.IndexOf(equalParts) < 0)
                {
                    splitKeys.Add(equalParts);
                }
            }

            return splitKeys.Count;
        }

        /// <summary>
        /// グリッド貼り付け時の値を代入する
        /// </summary>
        /// <param name="grid"></param>
        /// <param name="row">行</param>
        /// <param name="column">カラム</param>
        /// <param name="value">値</param>
        protected override void SetCellPastData(UltraGrid grid, int row, UltraGridColumn column, string value)
        {
            // キー取得
            string key = column.Key;
            // 行対象のセルを取得
            UltraGridCell pastCell = grid.Rows[row].Cells[key];
            // 編集不可のセルはスキップ
            if (pastCell.Activation != Activation.AllowEdit) return;

            // The check popup appears only when the paste spans a single column; the value is
            // written in either case, even when it is too long.
            bool isMultiCell = this.IsColumnsSelectedCells(grid, false);

            if (isMultiCell == false)
            {
                this._IsEffectiveGridActiveValue(pastCell, value, true);
            }

            // セル値設定
            pastCell.SetValue(value, true);

        }

        /// <summary>
        /// 要録チェック
        /// </summary>
        /// <param name="grid">チェック対象のグリッド</param>
        /// <param name="dispMsg">メッセージ表示するかどうか。true:表示する</param>
        /// <returns>要録の場合（入力出来ない場合）true</returns>
        protected override bool CheckIsOfYouroku(UltraGrid grid, bool dispMsg)
        {
            // With no active cell the action counts as not allowed, and no message is shown.
            if (grid.ActiveCell == null)
            {
                return true;
            }
            // Editability is read from the right grid's active cell.
            bool isOfYouroku = (ugdRight.ActiveCell.Activation != Activation.AllowEdit);

            if (isOfYouroku)
            {
                if (dispMsg)
                {
                    this.ShowNotifyErrorMessage("この操作は無効です\n要録以外の内容を変更することはできません");
                }
            }

            return isOfYouroku;
        }
        #endregion

        #region グリッド貼り付け
        /// <summary>
        /// 要録にデータが存在するかどうかをチェックします。
        /// </summary>
        /// <returns>既にデータが入力されている場合true</returns>
        private bool _IsExistNaiyoData()
        {
            // already input data?
            bool isExistNaiyoData = false;

            // With no active row the method returns false without looking at the data.
            if (this.ugdRight.ActiveRow == null)
            {
                return false;
            }

            // 内容が入っているかのみのチェックを行います。
            foreach (UltraGridRow row in ugdRight.Rows)
            {
                // The break leaves only the inner loop; the outer loop goes on but the result
                // stays true.
                foreach (UltraGridCell cell in row.Cells)
                {
                    // Only year-record columns (NAIYO_ and _99) count; a cell is filled when the
                    // IsNullValue extension reports false.
                    if (cell.Column.Key.StartsWith("NAIYO_") == true &&
                    cell.Column.Key.EndsWith("_99") == true &&
                    !cell.Value.IsNullValue())
                    {
                        isExistNaiyoData = true;
                        break;
                    }
                }
            }

            return isExistNaiyoData;
        }
        #endregion グリッド貼り付け

        #region 置換

        /// <summary>
        /// 置換イベント
        /// </summary>
        /// <param name="beforeText">置換前テキスト</param>
        /// <param name="afterText">置換後テキスト</param>
        protected override void OnReplaceTextSetRequest(string beforeText, string afterText)
        {
            // Acts only on the active cell.
            bool isReplace = false;

            // Replacing is skipped with no active cell, in edit mode, in term columns and while
            // data is locked.
            if (ugdRight.ActiveCell != null &&
                ugdRight.ActiveCell.IsInEditMode == false &&
                ugdRight.ActiveCell.Activation == Activation.AllowEdit &&
                this._IsDataLock == false)
            {
                // 置換前テキストが空ではないかつ、セル値に含まれている時
                if (!string.IsNullOrEmpty(beforeText) && ugdRight.ActiveCell.Value.ToString().Contains(beforeText))
                {
                    // Replaces every occurrence within that one cell.
                    ugdRight.ActiveCell.SetValue(ugdRight.ActiveCell.Value.ToString().Replace(beforeText, afterText), true);
                    isReplace = true;
                }
                // 置換前テキストが空かつ、セル値が空の時
                else if (string.IsNullOrEmpty(beforeText) && string.IsNullOrEmpty(ugdRight.ActiveCell.Value.ToString()))
                {
                    // An empty search text fills an empty cell with the new text.
                    ugdRight.ActiveCell.SetValue(afterText, true);
                    isReplace = true;
                }
            }

            if (!isReplace)
            {
                // The replace window is lowered so the message box can appear in front, then
                // raised again.
                this.SetTopMostReplaceTextWindow(false);
                this.ShowInformationMessage(NOT_REPLACE_MESSAGE);
                this.SetTopMostReplaceTextWindow(true);
            }
        }

        /// <summary>
        /// 全置換イベント
        /// </summary>
        /// <param name="beforeText">置換前テキスト</param>
        /// <param name="afterText">置換後テキスト</param>
        /// <param name="replaceCount">置換数(参照)</param>
        protected override void OnAllReplaceTextSetRequest(string beforeText, string afterText, ref int replaceCount)
        {
            // Every row and enabled item is checked, and the result is added to the replaceCount
            // passed in.
            foreach (UltraGridRow row in ugdRight.Rows)
            {
                foreach (var komoku in _customTypeData.Where(q => q.IS_USE == 1).OrderBy(o => o.ORDERNO).ToList())
                {
                    var strCustTypeCd = komoku.CUSTOM_TYPE_CD.ToString();
                    var colmName = "NAIYO_CUSTOM_" + strCustTypeCd + "_99";

                    // 評価項目－観点項目
                    if (row.Cells[colmName].Activation == Activation.AllowEdit &&
                        this._IsDataLock == false
                        )
                    {
                        //置換前テキストが空ではない かつ
                        // 指定値が対象データに含まれている ⇒ 置換後テキスト値をセットして次の行へ
                        if (!string.IsNullOrEmpty(beforeText) && row.Cells[colmName].Value.ToString().Contains(beforeText))
                        {
                            // Counts occurrences before replacing; "ab ab" searched for "ab" adds
                            // 2.
                            replaceCount += row.Cells[colmName].Value.ToString().CountOf(beforeText);
                            row.Cells[colmName].SetValue(row.Cells[colmName].Value.ToString().Replace(beforeText, afterText), true);
                        }
                        //置換前テキストが空 かつ
                        // 対象データ値が空 ⇒ 置換後テキスト値をセットして次の行へ
                        else if (string.IsNullOrEmpty(beforeText) && string.IsNullOrEmpty(row.Cells[colmName].Value.ToString()))
                        {
                            // Filling an empty cell counts as one replacement.
                            row.Cells[colmName].SetValue(afterText, true);
                            replaceCount++;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// 全置換終了処理
        /// </summary>
        /// <param name="replaceCount">置換数</param>
        protected override void ShowAllReplaceResult(int replaceCount)
        {
            // Lowers the replace window for the message box and raises it again afterwards.
            this.SetTopMostReplaceTextWindow(false);
            try
            {
                if (replaceCount == 0)
                {
                    this.ShowInformationMessage(NOT_REPLACE_MESSAGE);
                }
                else
                {
                    // A count of 3 shows "3件の置換を行いました。".
                    this.ShowInformationMessage(string.Format(REPLACE_COUNT_MESSAGE, replaceCount));
                }
                this.SetTopMostReplaceTextWindow(true);
            }
            catch (Exception ex)
            {
                LoggerWrap.Warning(ex.Message, ex.StackTrace);
            }
        }
        #endregion 置換


        /// <summary>
        /// Insert（挿入）カスタム文例押下時
        /// </summary>
        /// <param name="customBunreiData">挿入文</param>
        protected override void CustomBunreiPasteRequest(string customBunreiData)
        {
            UltraGrid grid = this.ugdRight;

            // A lock on the term's data stops the insert with a message.
            if (this.CheckIsDataLockOfGakki(true))
            {
                return;
            }

            if (this.ugdRight.ActiveCell != null)
            {
                // 操作不能な状態では処理しない
                if (this.ugdRight.ActiveCell.IsInEditMode == false &&
                    this.ugdRight.ActiveCell.Activation == Activation.AllowEdit &&
                    this._IsDataLock == false)
                {
                    // Not in edit mode, so the sentence is inserted at the start of the cell's
                    // text.
                    this._OnTuutiBunreiEvent(grid, customBunreiData);
                }
            }
            else
            {
                base.ShowNotifyErrorMessage("入力欄を選択してください。");
            }
        }

        /// <summary>
        /// 「一括(Insert)」ボタン押下時の処理
        /// </summary>
        /// <param name="customBunreiData">挿入文</param>
        protected override void CustomBunreiAllPasteRequest(string customBunreiData)
        {
            if (this.CheckIsDataLockOfGakki(true))
            {
                return;
            }

            // Needs an active NAIYO column cell; otherwise asks for an input field.
            if (this.ugdRight.ActiveCell != null && this.ugdRight.ActiveCell.Column.Key.StartsWith("NAIYO"))
            {
                // Works only when the active cell is part of the selection.
                if (this.ugdRight.ActiveCell.Selected)
                {
                    // このグリッドの領域で選択されているカラムのみを取得する
                    // 右グリッドの文字入力列
                    var activeArea = GetColmunsFilterSelectedCell(this.GetColumnsSelectedCells(this.ugdRight));

                    // For each selected record column, the sentence is added to every row of the
                    // grid, not only to the selected rows.
                    foreach (var activeCol in activeArea)
                    {

                        var key = activeCol.Key;

                        foreach (var actRow in this.ugdRight.Rows)
                        {
                            foreach (var custType in this._customTypeData.Where(q => q.IS_USE == 1).OrderBy(o => o.ORDERNO).ToList())
                            {
                                var strCustTypeCd = custType.CUSTOM_TYPE_CD.ToString();
                                var colmName = "NAIYO_CUSTOM_" + strCustTypeCd + "_99";
                                if (key.Equals(colmName)
                                   && actRow.Cells[colmName].Activation == Activation.AllowEdit
                                   && this._IsDataLock == false)
                                {
                                    // Prepends the sentence at position 0 of each editable cell's
                                    // current text.
                                    actRow.Cells[colmName].SetValue(
                                        this.InsertContentToText(0
                                        , actRow.Cells[colmName].Value.ToString()
                                        , customBunreiData), true);
                                }
                            }
                        }
                    }
                }
            }
            else
            {
                base.ShowNotifyErrorMessage("入力欄を選択してください。");
            }
        }
        #endregion イベントハンドラ

        #region --- Dispose処理 ---
        /// <summary>
        /// 使用したリソースをすべてクリーンアップします。
        /// </summary>
        /// <param name="disposing">マネージ リソースを破棄する場合は true を指定し、その他の場合は false を指定します。</param>
        protected override void Dispose(bool disposing)
        {
            // Releases the designer container before the base class disposes.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region コンポーネント デザイナで生成されたコード

        /// <summary> コンポーネント デザイナで必要とされるメソッドです。
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
        }

        #endregion



        #endregion
    }
}
