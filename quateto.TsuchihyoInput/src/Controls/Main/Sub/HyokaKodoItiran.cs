/*
 * Runs an editing screen for per-pupil behaviour-record ratings. A left grid lists pupils, a right
 * grid holds one rating column per configured item, and two bottom grids show per-column totals.
 * Item definitions come from an XML setting file, and HyokaKodoItiranLogic turns cached record and
 * pupil data into a DataTable that the right grid binds to. Keys, double-clicks, soft-keyboard
 * requests, navigation buttons and paste all write into that grid, and most of them then call
 * UpdataAggregateGrid to recompute the totals. Navigation changes rerun InitializeLoadData,
 * PreLoadData, SetupGrid and LoadGridData in that order, because each step reads fields set by the
 * step before. Saving uses a TransactionScope and reloads the cached record data on success, and
 * printing, Excel export and the OutputForC4th export each work from a table built the same way.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Transactions;
using System.Windows.Forms;

using GrapeCity.ActiveReports.Document;
using Infragistics.Win.UltraWinGrid;

using quateto.Common.Controls.Main.Navi;
using quateto.Common.Forms;
using quateto.Common.Misc;
using quateto.Settei.Logics;
using quateto.TsuchihyoInput.Controls.Main;
using quateto.TsuchihyoInput.Controls.Main.Navi;
using quateto.TsuchihyoInput.Logics;

using zaltaZo.Base.Extensions;
using zaltaZo.Common.Utils;
using zaltaZo.Data.Constants;
using zaltaZo.Data.Entities;
using zaltaZo.Data.Enums;
using zaltaZo.TsuchihyoInput.Logics;

using Visibility = System.Windows.Visibility;

namespace quateto.TsuchihyoInput.Controls.Main.Sub
{
    /// <summary>
    /// 行動の記録一覧編集画面コントロールビュー
    /// </summary>
    public class HyokaKodoItiran : HyokaGakusyuBaseForExcelOutput
    {
        #region "部品変数"

        /// <summary>
        ///  タイトル名
        /// </summary>
        const string ___TITLE = "行動の記録";

        /// <summary>
        /// 評価及び判定データを有しないﾃｽﾄ形態
        /// </summary>
        const int ___TEST_OTHER_CD = 1;

        /// <summary>
        /// 項目列名const値生成区切り文字 
        /// </summary>
        const char ___INDEX_DELIMITER = '_';


        /// <summary>
        /// 現在選択中の右ナビ
        /// </summary>
        private RightNaviHyoka _rightNavi;

        /// <summary>
        /// const定義
        /// </summary>
        private const int ___LEFT_GRID_WIDTH = 152;
        /// <summary>
        /// Pixel offsets shared by SetupGrid and OnResize, which must stay in step. The left edge
        /// of the right-hand grids is ___GRID_LEFT_POSITION plus the left grid width plus
        /// ___LEFT_RIGHT_SPACE_OFFSET, so the negative value lets the two grids overlap by two
        /// pixels.
        /// </summary>
        private const int ___GRID_LEFT_POSITION = 4;
        private const int ___GRID_TOP_POSITION = 0;
        private const int ___LEFT_RIGHT_SPACE_OFFSET = -2;
        private const int ___RIGHT_SPACE_OFFSET = 4;
        private const int ___BOTTOM_SPACE_OFFSET = 1;
        private const int ___TASSEI_TEST_TYPE = 22;

        /// <summary>
        /// Added to the bottom-left band's total header height to give the fixed height of both
        /// bottom grids. For example, a 40-pixel header gives _ugdBottomHeight = 65.
        /// </summary>
        private const int ___SCROLL_BAR = 25;

        /// <summary>
        /// 行動の記録の項目
        /// </summary>
        private List<UserCustomKomokuData> _kodoTypeData;

        /// <summary>
        /// Set by ugd_KeyPress when a rating key starts an edit while more than one cell is
        /// selected. ugdRight_AfterExitEditMode reads it and then resets it.
        /// </summary>
        private bool _isCellSelectMulti;
        /// <summary>
        /// Holds the cells that were selected when a multi-cell edit began.
        /// ugdRight_AfterExitEditMode copies the edited value into each of them and then replaces
        /// the list with a new empty one.
        /// </summary>
        private List<UltraGridCell> selectedCells = new List<UltraGridCell>();

        /// <summary>
        /// データ提供元
        /// </summary>
        private DataTable _dtKodoGridData { get; set; }
        /// <summary>
        /// Filled only by PrintLoadData, from the cached record and pupil data rather than from the
        /// table on screen. PreviewPrint reads it both for the report rows and for the per-item
        /// totals.
        /// </summary>
        private DataTable _dtKodoPrintData { get; set; }
        /// <summary>
        /// XMLパス
        /// </summary>
        private string _xmlPath;

        /// <summary>
        /// Parsed settings document that InitializeLoadData loads from _xmlPath. Because of that,
        /// InitializeControl must have set the path before any data load runs.
        /// </summary>
        private System.Xml.Linq.XElement _xelmSettei;

        /// <summary>
        /// Designer container. InitializeComponent creates it and Dispose releases it.
        /// </summary>
        private System.ComponentModel.IContainer components;
        #endregion

        #region "_cwin-ug.win2-0"
        /// <summary>
        /// Not a separate control: the constructor points this field at ugdLeftDL and hides it.
        /// ExcelOutPut builds export columns on it and exports it, so its layout never shows on
        /// screen.
        /// </summary>
        private UltraGrid ugdExcel;

        #endregion

        #region "ビジネスロジック"

        /// <summary>
        /// 行動の記録ビジネスロジック
        /// </summary>
        private HyokaKodoItiranLogic HyokaKodoItiranLogic { get; set; }

        /// <summary>
        /// 行動の記録項目設定ビジネスロジック
        /// </summary>
        private SetteiKodoTypeLogic SetteiKodoTypeLogic { get; set; }

        #endregion
        
        #region "コンストラクタ"

        /// <summary>
        /// Builds the two logic objects before InitializeComponent, fixes the cache mode and title,
        /// keeps references to both navigation panels, creates an empty context menu, and
        /// subscribes every grid and screen handler. The menu items themselves are added later by
        /// InitializeRightNavi.
        /// </summary>
        public HyokaKodoItiran(LeftNavi uctlLeftNavi, RightNaviHyoka uctlRightNavi)
        {
            HyokaKodoItiranLogic = new HyokaKodoItiranLogic(BLCLSID.HyokaKodoItiranLogic);
            SetteiKodoTypeLogic = new SetteiKodoTypeLogic(BLCLSID.SetteiKodoTypeLogic);

            InitializeComponent();

            // Selects the cache family the base class serves to GetCacheOfKodoData and
            // GetCacheOfJidoData for this screen.
            _useCacheModeType = CACHE_MODE_TYPE.TSUCHIHYO;

            // Reuses an existing hidden grid as the export surface instead of creating one.
            // Renaming it lets it be told apart from the on-screen grids in FormGrids.
            ugdExcel = ugdLeftDL;
            ugdExcel.Name = "ugdExcel";
            ugdExcel.Visible = false;

            // 開発中かどうか
            IsUnderDevelopmentFunc = false;

            // TitleName is also the report title and the prefix of the PDF save name used by
            // Printout.
            this.TitleName = ___TITLE;

            _leftNavi = uctlLeftNavi;
            _rightNavi = uctlRightNavi;
            _rightNavi.subPageCode = 507;
            // Turns off the base class's multi-line paste mode, so pasted clipboard text is
            // treated as it comes.
            SetIsUsePastMultiLineMode(false);

            GridContextMenuStrip = new ContextMenuStrip();
            _PrintDialog = new PrintDialog();

            #region "イベント登録"
            // Screen-level events: the resize handler re-lays out the four visible grids, and the
            // navigation and update events drive loading, editing, printing and saving.
            this.Resize += OnResize;
            this.LeftNaviChanged += OnLeftNaviChanged;
            this.RightNaviChanged += OnRightNaviChanged;
            this.UpdateData += OnUpdateData;

            ugdLeft.AfterRowRegionScroll += new RowScrollRegionEventHandler(ugdLeft_AfterRowRegionScroll);
            ugdLeft.AfterCellActivate += new EventHandler(ugdLeft_AfterCellActivate);
            ugdLeft.AfterRowRegionScroll += new RowScrollRegionEventHandler(ugdLeft_AfterRowRegionScroll);
            
            // The right grid's scroll and activation handlers are defined in the base class, which
            // is why the right grid's handler is overridden further down.
            this.ugdRight.AfterRowRegionScroll += new RowScrollRegionEventHandler(ugdRight_AfterRowRegionScroll);
            this.ugdRight.AfterCellActivate += new EventHandler(ugdRight_AfterCellActivate);
            
            // Key handlers: KeyPress turns 3/2/1 and A/B/C into ratings, and KeyDown handles
            // cursor keys and clipboard shortcuts.
            this.ugdRight.KeyPress += new KeyPressEventHandler(ugd_KeyPress);
            this.ugdRight.KeyDown += new KeyEventHandler(ugd_KeyDown);
            this.ugdRight.Enter += ugdRight_Enter;
            this.ugdRight.DoubleClickCell += new DoubleClickCellEventHandler(ugd_DoubleClickCell);
            // AfterCellUpdate raises IsEdit. Validate, OnUpdateData and the print path use that
            // flag to decide whether to offer a save.
            this.ugdRight.AfterCellUpdate += ugdRight_AfterCellUpdate;
            this.ugdRight.AfterRowRegionScroll += new RowScrollRegionEventHandler(ugdRight_AfterRowRegionScroll);
            // The BeforeCellActivate and BeforeCellDeactivate pair first sets and then resets the
            // highlight on the item headers and the pupil's left-grid cells.
            this.ugdRight.BeforeCellActivate += ugdRight_BeforeCellActivate;
            this.ugdRight.BeforeCellDeactivate += ugdRight_BeforeCellDeactivate;
            // InitializeRow colours A/B/C values whenever a row is bound or refreshed.
            this.ugdRight.InitializeRow += new InitializeRowEventHandler(ugd_InitializeRow);
            this.ugdRight.MouseDown += new MouseEventHandler(DoMouseDown_ContextMenuStrip);
            // AfterExitEditMode finishes a multi-cell edit that ugd_KeyPress started.
            this.ugdRight.AfterExitEditMode += ugdRight_AfterExitEditMode;

            // Keeps the bottom totals grid scrolled horizontally in line with the right grid. The
            // matching handler on ugdRight is attached while this one runs.
            this.ugdRightB.AfterColRegionScroll += new ColScrollRegionEventHandler(ugdRightB_AfterColRegionScroll);
            
            #endregion
        }

        #endregion

        #region 初期化処理

        /// <summary>
        /// コントロール初期化
        /// </summary>
        public override void InitializeControl()
        {
            // Prepares screen-wide state before any data load. Errors are logged and shown but not
            // rethrown, so InitialaizeClassControl still goes on to set up both navigation panels.
            try
            {
                // Resolves the item-setting XML file that InitializeLoadData will parse.
                _xmlPath = SetteiKodoTypeLogic.GetXMLPathOfHyokaItemSetting("setting_kodotype.xml");
                // Stores 1 when the first cursor radio button is checked and 2 otherwise.
                // _MoveCursor passes this value on, and the "fill all" input compares it with
                // CURSOR_MOVE.DOWN to choose between a column fill and a row fill.
                _CurrentSettingValues.CursorMove = _rightNavi.rbtnMoveCursor_1.IsChecked == true ? 1 : 2;
                pnlSubControl.Visible = false;
                // Docking is turned off because SetupGrid and OnResize place and size these grids
                // by hand.
                this.ugdRight.Dock = this.ugdLeft.Dock = DockStyle.None;
                this.InterruptMode = false;

                SetCurrentSettingValues();

                 // タイトル情報更新タイプ
                _TitleInfoItems = new int[]{1,3};

                SetCurrentSettingValues();
                // Assigned after the last SetCurrentSettingValues call, so later loads and the
                // title see this value, which equals ___TEST_OTHER_CD.
                _CurrentSettingValues.TestOtherCd = 1;
                UpdateTitle(this.TitleName, this.MakeTitleInfo(_TitleInfoItems));

            }
            catch (Exception ex)
            {
                LoggerWrap.Error(ex.Message, ex.StackTrace);
                ShowExceptionMessage(ex);
            }
        }

        /// <summary>
        /// 左列コントロール初期化
        /// </summary>
        public override void InitializeLeftNavi()
        {
            // The whole left-panel setup is skipped when IsUnderDevelopmentFunc is true. The
            // constructor sets it to false.
            if (! IsUnderDevelopmentFunc)
            {
                // All visibility and list changes are made between setting suspendMode to true and
                // back to false. ResetGakunenOfCurrentClass runs only after it is cleared.
                _leftNavi.suspendMode = true;

                _leftNavi.HideTangenListBox = true;
                _leftNavi.InitTangenListBox();

                // Only the class selector and the term selector stay visible. grdGakunen,
                // grdKyoka, grdTangen and grdJido are collapsed.
                _leftNavi.grdGakunen.Visibility = Visibility.Collapsed;
                _leftNavi.grdClass.Visibility = Visibility.Visible;
                _leftNavi.grdKyoka.Visibility = Visibility.Collapsed ;
                _leftNavi.grdGakki.Visibility = Visibility.Visible;
                _leftNavi.grdTangen.Visibility = Visibility.Collapsed ;

                _leftNavi.grdJido.Visibility = Visibility.Collapsed;

                _leftNavi.EnableKyokaListBox();

                // Makes the term list offer the whole-year choice as well.
                _leftNavi.HasNenkanGakkiListBox(true);
                _leftNavi.suspendMode = false;
                _leftNavi.ResetGakunenOfCurrentClass();
            }
        }

        /// <summary>
        /// 右列コントロール初期化
        /// </summary>
        public override void InitializeRightNavi()
        {
            // Reconfigures the shared right panel for this screen between suspendMode true and
            // false, then builds the grid context menu.
            _rightNavi.suspendMode = true;

            _rightNavi.InitializeRightNavi();

            _rightNavi.fncSave.Visibility = Visibility.Visible;
            _rightNavi.fncPrint.Visibility = Visibility.Visible;
            _rightNavi.fncInputType.Visibility = Visibility.Visible;
            _rightNavi.fncMiniKeybord.Visibility = Visibility.Visible;
            _rightNavi.fncSettei.Visibility = Visibility.Visible;
            _rightNavi.fncReadBunrei.Visibility = Visibility.Collapsed;
            _rightNavi.fncAddBunreiAll.Visibility = Visibility.Collapsed;
            _rightNavi.fncAddBunreiSelect.Visibility = Visibility.Collapsed;
            _rightNavi.fncOutputExcel.Visibility = Visibility.Visible;
            // Both export buttons are shown. Their commands arrive in OnRightNaviChanged as EXCEL
            // and C4TH.
            _rightNavi.fncOutputC4th.Visibility = Visibility.Visible;

            _rightNavi.fncSetteiKomoku.Visibility = Visibility.Visible;
            _rightNavi.fncSetteiYourokuHyoka.Visibility = Visibility.Collapsed;

            // The grid-control group holds the clear, fill-empty, clear-all and small copy/paste
            // buttons set just below.
            _rightNavi.fncGridControl.Visibility = Visibility.Visible;

            _rightNavi.btnClearData.Visibility = Visibility.Visible;
            _rightNavi.btnCopyData.Visibility = Visibility.Collapsed;
            _rightNavi.btnFromEmpty.Visibility = Visibility.Visible;
            _rightNavi.btnToEmpty.Visibility = Visibility.Visible;
            _rightNavi.btnSmallCopyData.Visibility = Visibility.Visible;
            _rightNavi.btnSmallPastData.Visibility = Visibility.Visible;
            _rightNavi.fncSoftKeybord.Visibility = Visibility.Visible;
            _rightNavi.dispIsAutoCalc.Visibility = Visibility.Collapsed;

            // Points the settings button at the behaviour item settings page that
            // AfterSubControllFilter redirects to.
            _rightNavi.SetSetteiPage = SETTEI_PAGE_CD.KODO_TYPE;
            // InitializeControl sets InterruptMode to false, so on that path the return button is
            // always shown.
            if (InterruptMode)
            {
                _rightNavi.btnReturn.Visibility = Visibility.Collapsed;
            }
            else
            {
                _rightNavi.btnReturn.Visibility = Visibility.Visible;
            }

            _rightNavi.txtMiniKeybordSubject.Text = "ＡＢＣ入力";

            // The generic mark buttons are relabelled as rating buttons. Their clicks reach
            // OnRightNaviChanged as MARUBATU_INPUT with an eventValue that the switch there maps
            // to an index into the rating names.
            _rightNavi.btnMaru.Content = "Ａ";
            _rightNavi.btnMaruAll.Content = "全Ａ";

            _rightNavi.btnSankaku.Content = "Ｂ";
            _rightNavi.btnSankakuAll.Content = "全Ｂ";

            _rightNavi.btnBatu.Content = "Ｃ";
            _rightNavi.btnBatuAll.Content = "全Ｃ";

            _rightNavi.rbtnInputType_1.Content = "個人別";
            _rightNavi.rbtnInputType_2.Content = "一覧表";
            // Starts in the list mode, which is the only layout this screen builds.
            _rightNavi.rbtnInputType_2.IsChecked = true;
            _rightNavi.suspendMode = false;


            // The NAME values must match the cases in ContexMenuOfGrid_ItemClicked ("copy",
            // "past", "del"). Otherwise a clicked item does nothing.
            ContextMenuItems[] items =
            {
                new ContextMenuItems {  NAME = "copy", TEXT = "コピー", IS_USE = true },
                new ContextMenuItems {  NAME = "past", TEXT = "貼り付け", IS_USE = true },
                new ContextMenuItems {  NAME = "del", TEXT = "削除", IS_USE = true }
            };
            CreateContexMenuOfGrid(items.ToList());
        }

        /// <summary>
        /// Full reinitialisation used on a class change. InitializeControl has to run first,
        /// because it sets _xmlPath and the cursor mode that the later loads read.
        /// </summary>
        public override void InitialaizeClassControl()
        {
            try
            {
                InitializeControl();

                InitializeLeftNavi();
                InitializeRightNavi();
            }
            catch (Exception ex)
            {
                LoggerWrap.Error(ex.Message, ex.StackTrace);
                ShowExceptionMessage(ex);
            }
        }
        
        /// <summary>
        /// グリッド初期化
        /// </summary>
        public override void InitialaizeReturnControl()
        {
            // Re-entry path: reloads settings and data and rebuilds the grids in the same order
            // the navigation handlers use, and finishes with the base class's LoadData.
            InitializeLeftNavi();

            SetCurrentSettingValues();
            InitializeLoadData();
            PreLoadData();
            SetupGrid();
            LoadData();
        }

        #endregion

        #region Dataロード

        /// <summary>
        /// 初期Dataロード
        /// </summary>
        protected override void InitializeLoadData()
        {
            // Loads, in dependency order, the XML settings, then the item list built from them,
            // then the grid table built from the item list and the caches. If a step throws, the
            // message is shown and the fields keep whatever was assigned before the failure.
            try
            {
                //XML設定値の読み込み
                _xelmSettei = SetteiKodoTypeLogic.GetSettingXML(_xmlPath);
                
                //行動の記録項目を取得する
                _kodoTypeData = SetteiKodoTypeLogic.GetCustomTypeDataXML
                    (_xelmSettei, SetteiKodoTypeLogic.GetDefaultCustomTypeDataTypeList(), _CurrentSettingValues, false);
                
                //一覧表データの作成
                _dtKodoGridData = HyokaKodoItiranLogic.CreateKodoForGridData(
                    GetCacheOfKodoData, _kodoTypeData, GetCacheOfJidoData, _CurrentSettingValues);
            }
            catch (Exception ex)
            {
                LoggerWrap.Error(ex.Message, ex.StackTrace);
                ShowExceptionMessage(ex);
            }
        }

        /// <summary>
        /// ロード前Data取得
        /// </summary>
        protected override void PreLoadData()
        {
            try
            {
                // Reads whether the selected term is locked and passes the same flag to the logic
                // object, so both hold the same lock state before the grid columns are built.
                _IsDataLock = HyokaKodoItiranLogic.IsDataLockOfGakki(_CurrentSettingValues);

                HyokaKodoItiranLogic.SetBoolIsDataLock(_IsDataLock);

                UpdateDataLockSymbol(_IsDataLock);
            }
            catch (Exception ex)
            {
                LoggerWrap.Error(ex.Message, ex.StackTrace);
                // Unlike most loaders here, this failure is rethrown wrapped, so the caller's load
                // sequence stops.
                throw new ApplicationException("グリッドのバインディングソースの初期化に失敗しました。", ex);
            }
        }

        protected void InitializeGridData()
        {
        }

        #endregion

        #region "_cwin-ug.win2-3"
        /// <summary>
        /// Lists all five grids this screen owns, the hidden export grid included, so the base
        /// class's grid-wide operations cover each of them.
        /// </summary>
        protected override UltraGrid[] FormGrids
        {
            get
            {
                return new UltraGrid[]{ugdLeft,ugdRight, ugdLeftB, ugdRightB, ugdExcel };
            }
        }

        /// <summary>
        /// 各グリットの初期化
        /// </summary>
        protected override void SetupGrid()
        {
            // The base setup runs first. All data sources are then cleared so the column building
            // below starts from unbound bands. LoadGridData rebinds them afterwards.
            base.SetupGrid();

            ugdRightB.Visible = true;
            ugdLeftB.Visible = true;

            //表示されているグリッドをクリアしておく。
            ugdLeft.DataSource = null;
            ugdRight.DataSource = null;
            ugdLeftB.DataSource = null;
            ugdRightB.DataSource = null;
            ugdExcel.DataSource = null;

            // Applies the display scale from the current settings before the columns are created,
            // so the resolved widths and heights read below reflect it.
            HyokaKodoItiranLogic.SetScaleOfGrid(_CurrentSettingValues);

            #region 左グリッド列生成 

            // Builds the pupil columns on the left band, then sizes the left grid from the
            // resolved card width.
            var ic = ugdLeft.DisplayLayout.Bands[0];
            ic.RowLayoutStyle = RowLayoutStyle.ColumnLayout;

            HyokaKodoItiranLogic.AddDataColumn(ic, null, false, false, _kodoTypeData);

            // Two extra pixels on the resolved width. For example, a 150-pixel card makes the left
            // grid 152 wide.
            _ugdLefWidth = ic.CardWidthResolved + 1 + 1;

            // The left grid has no scroll bars of its own. Vertical movement follows the right
            // grid through the row-scroll handlers.
            ugdLeft.DisplayLayout.Scrollbars = Scrollbars.None;
            ugdLeft.DisplayLayout.EmptyRowSettings.ShowEmptyRows = true;

            ugdLeft.Left = ___GRID_LEFT_POSITION;
            ugdLeft.Top = ___GRID_TOP_POSITION;

            // Leaves room at the bottom for the totals grid. For example, a 600-pixel panel with
            // _ugdBottomHeight 65 gives 600 - (65 + 1) = 534.
            ugdLeft.Height = pnlSubBody.Height - (_ugdBottomHeight + ___BOTTOM_SPACE_OFFSET);
            ugdLeft.Width = _ugdLefWidth;
            ugdLeft.DisplayLayout.Override.ActiveAppearancesEnabled = Infragistics.Win.DefaultableBoolean.True;
            ugdLeft.DisplayLayout.Override.ActiveRowAppearance.BackColor = Constants.INPUT_SENTAKU_BACKCOLOR;
            ugdLeft.DisplayLayout.Override.ActiveRowAppearance.ForeColor = Constants.INPUT_SENTAKU_ROW_CHARACTER;

            #endregion
            #region 下部グリッド左列生成

            var ib = ugdLeftB.DisplayLayout.Bands[0];
            ib.RowLayoutStyle = RowLayoutStyle.ColumnLayout;

            HyokaKodoItiranLogic.AddDataColumnLeftB(ib, null, false, false, _kodoTypeData);
            // The bottom height comes from this band's headers plus ___SCROLL_BAR and is shared by
            // both bottom grids, by the left grid height and by OnResize.
            _ugdBottomHeight = ib.TotalHeaderHeight + ___SCROLL_BAR;
            ugdLeftB.Left = ___GRID_LEFT_POSITION;
            // Puts the bottom-left grid directly under the left grid using the same formula, for
            // example 600 - 66 = 534.
            ugdLeftB.Top = pnlSubBody.Height - (_ugdBottomHeight + ___BOTTOM_SPACE_OFFSET);
            ugdLeftB.Width = _ugdLefWidth;
            ugdLeftB.Height = _ugdBottomHeight;
            ugdLeftB.DisplayLayout.Scrollbars = Scrollbars.None;

            #endregion
            #region 右グリッド列生成

            var ir = ugdRight.DisplayLayout.Bands[0];
            ir.RowLayoutStyle = RowLayoutStyle.ColumnLayout;
            
            // Builds one rating column per configured item on the right band. The last argument
            // differs from the left-side call.
            HyokaKodoItiranLogic.AddDataColumnRight(ir, null, false, false, _kodoTypeData, true);

            ugdRight.Top = ugdLeft.Top;
            // For example, a 152-pixel left grid gives 4 + 152 - 2 = 154, so the right grid
            // overlaps the left one by two pixels.
            ugdRight.Left = ___GRID_LEFT_POSITION + ugdLeft.Width + ___LEFT_RIGHT_SPACE_OFFSET;
            // Takes the rest of the panel. For example, on a 1000-pixel panel: 1000 - (152 + 4 -
            // 2) - 4 = 842.
            ugdRight.Width = pnlSubBody.Width - (ugdLeft.Width + ___GRID_LEFT_POSITION + ___LEFT_RIGHT_SPACE_OFFSET) - ___RIGHT_SPACE_OFFSET;
            ugdRight.Height = ugdLeft.Height;
            ugdRight.DisplayLayout.Override.ActiveAppearancesEnabled = Infragistics.Win.DefaultableBoolean.True;
            ugdRight.DisplayLayout.Override.ActiveRowAppearance.BackColor = Constants.INPUT_SENTAKU_BACKCOLOR;
            ugdRight.DisplayLayout.Override.ActiveRowAppearance.ForeColor = Constants.INPUT_SENTAKU_ROW_CHARACTER;

            #endregion
            #region 下部グリッド生成

            ugdRightB.Top = ugdLeftB.Top;
            ugdRightB.Left = ___GRID_LEFT_POSITION + ugdLeft.Width + ___LEFT_RIGHT_SPACE_OFFSET;
            // Same as ugdRight's width, less another 16 pixels. With the figures above, that is
            // 826.
            ugdRightB.Width = pnlSubBody.Width - (ugdLeft.Width + ___GRID_LEFT_POSITION + ___LEFT_RIGHT_SPACE_OFFSET) - (___RIGHT_SPACE_OFFSET + 16);
            ugdRightB.Height = _ugdBottomHeight;

            #endregion

            #region 各グリッド共通設定
            // Extended cell selection on the right grid is what lets the copy, paste, delete and
            // fill commands act on several cells at once.
            SetupDisplayLayoutCellSelectMode(ugdRight, CellClickAction.CellSelect, SelectType.Extended);
            #endregion
        }
        #endregion

        #region "_cwin-ug.win3-0

        /// <summary>
        /// グリッドに取得データ設定
        /// </summary>
        protected override bool LoadGridData()
        {
            try
            {
                // The left grid binds to the pupil list and the right grid to the rating table.
                // BeforeCellActivate and BeforeCellDeactivate use the same row index in both, so
                // the two sources must keep the same order.
                ugdLeft.DataSource = new BindingSource(GetCacheOfJidoData, null);
                ugdRight.DataSource = new BindingSource(_dtKodoGridData, null);
                // Fills the totals grid right after binding, so the bottom row matches the loaded
                // data.
                UpdataAggregateGrid();
            }
            catch (Exception ex)
            {
                LoggerWrap.Error(ex.Message, ex.StackTrace);
                throw new ApplicationException("教科書会社選択リストの初期化に失敗しました。", ex);
            }

            // Returns true whenever binding succeeds. A failure throws instead of returning false.
            return true;
        }

        /// <summary>
        /// Recomputes the totals from the rating table through the logic object, rebuilds the
        /// bottom-right columns from the result, and repaints both right-hand grids. Almost every
        /// edit path calls this method, so it has to stay cheap enough to run per keystroke.
        /// </summary>
        private void UpdataAggregateGrid()
        {
            //計算して _dtKodoGridDataにいれて再描画
            _dtKodoGridData = HyokaKodoItiranLogic.UpdataDataTableOfJido(_dtKodoGridData, _kodoTypeData);

            var ib = ugdRightB.DisplayLayout.Bands[0];
            ib.RowLayoutStyle = RowLayoutStyle.ColumnLayout;

            HyokaKodoItiranLogic.AddDataColumnRightB(ib, null, false, false, _kodoTypeData, _dtKodoGridData);
            ugdRight.Refresh();
            ugdRightB.Refresh();
        }

        /// <summary>
        /// 印刷データの取得
        /// </summary>
        void PrintLoadData()
        {
            // Builds a separate table for the report from the caches. The print path calls this
            // after any pending save, so a successful save refreshes the cache first. A failure is
            // only logged, and the previous print table remains.
            try
            {
                //一覧表データの作成
                _dtKodoPrintData = HyokaKodoItiranLogic.CreateKodoForGridData(
                    GetCacheOfKodoData, _kodoTypeData, GetCacheOfJidoData, _CurrentSettingValues);
            }
            catch (Exception ex)
            {
                LoggerWrap.Warning(ex.Message, ex.StackTrace);
            }
        }
        #endregion

        #region "_cwin-ug.win4-0"

        /// <summary>
        /// 照会制御エディット画面登録
        /// </summary>
        /// <returns>true:データ保存成功 false:データ保存失敗</returns>
        protected override bool SaveData()
        {
            // The parameterless form passes true for the message-display argument.
            return SaveData(true);
        }

        /// <summary>
        /// Dataの保存
        /// </summary>
        protected override bool SaveData(bool messageDisp)
        {
            // Stays false unless SetHyokaData succeeds and the commit call returns. Every failure
            // path leads to false.
            bool returnBool = false;
            try
            {
                //登録前チェック
                if (_ValidateSaveData())
                {
                    //トランザクション スコープ作成
                    try
                    {
                        // Clearing the grids' active cells before the write ends any cell edit
                        // still in progress, so the typed value reaches _dtKodoGridData before
                        // SetHyokaData reads it.
                        base.PreSaveData();
                        PreSave();

                        // If the block is left without the scope being completed, the pending
                        // writes are rolled back when the scope is disposed.
                        using (TransactionScope ts = new TransactionScope())
                        {
                            _dcOfTsuchi.Connect(false);
                            
                            //行動の記録一覧
                            if (HyokaKodoItiranLogic.SetHyokaData(_dcOfTsuchi, 
                                _dtKodoGridData, _CurrentSettingValues))
                            {
                                //登録完了
                                base.doCommit(ts);
                                returnBool = true;
                                // A successful save marks the cache as valid. Validate sets it to
                                // false when a prompted save fails.
                                _quatetoCache.IsValidate = true;
                            }
                            else
                            {
                                ShowNotifyErrorMessage("登録に失敗しました");
                            }
                        }

                        // The cache is reloaded from the database only after a successful save,
                        // and while the connection is still open, because DisConnect runs in the
                        // finally block below.
                        if (returnBool)
                        {
                            //登録後の行動の記録データをキャッシュする。
                            int classCd = _CurrentSettingValues.ClassCd;
                            // Replaces the cached record data for the current class, so the next
                            // print or reload sees what was just saved.
                            _quatetoCache.AppRecodeData.KodoData = 
                            HyokaKodoItiranLogic.GetCaheDataByClassOfKodo(_dcOfTsuchi, classCd);
                        }
                    }
                    catch (Exception ex)
                    {
                        // Failures are logged and shown, and the caller sees false.
                        LoggerWrap.Warning(ex.Message, ex.StackTrace);
                        ShowExceptionMessage(ex);
                    }
                    finally
                    {
                        // Runs whether the save succeeded, failed or threw, so the connection
                        // opened above is always closed.
                        _dcOfTsuchi.DisConnect();
                    }
                }

            }
            catch (Exception ex)
            {
                // Catches what escapes the inner block, such as an ApplicationException from
                // _ValidateSaveData. It is only logged, and the method returns false.
                LoggerWrap.Warning(ex.Message, ex.StackTrace);
            }

            return returnBool;
        }

        /// <summary>
        /// Called by SaveData just before the write. Errors are logged and ignored so the save can
        /// still go ahead.
        /// </summary>
        public void PreSave()
        {
            try
            {
                this.ugdLeft.ActiveCell = null;
                this.ugdRight.ActiveCell = null;
                this.ugdRight.Selected.Cells.Clear();
            }
            catch (Exception ex)
            {
                LoggerWrap.Warning(ex.Message, ex.StackTrace);
            }
        }

		/// <summary>
		/// バリデートイベント
		/// </summary>
        public override bool Validate()
        {
            // Called before leaving the screen. A locked term lets the user leave without any
            // prompt. Otherwise, unsaved edits trigger a save prompt. The method returns true
            // unless an exception is rethrown.
            try
            {
                //児童データの確認
                if (CheckIsDataLockOfGakki(false))
                {
                    return true;
                }

                if (this.IsEdit)
                {
                    if (ShowYesNoMessage("データが変更されております。保存しますか？"))
                    {
                        // A failed save marks the cache invalid but still returns true below.
                        if (!SaveData(false)) // 登録
                        {
                            _quatetoCache.IsValidate = false;
                        }
                    }
                    else
                    {
                        // Declining discards the edit flag, so the next check will not ask again.
                        _quatetoCache.IsValidate = true;
                        IsEdit = false;
                    }
                }
          
                return true;
            }
            catch (Exception ex)
            {
                LoggerWrap.Error(ex.Message, ex.StackTrace);
                // Rethrown after logging, so the caller decides what a failed check means.
                throw;
            }
        }

        /// <summary>
        /// 登録前ﾁｪｯｸ
        /// </summary>
        /// <returns>true/OK false/NG</returns>
        private bool _ValidateSaveData()
        {
            // The wrapper turns any failure into an ApplicationException, which SaveData's outer
            // catch logs.
            bool blRetBool = false;
            try
            {
                blRetBool = true;
            }
            catch (Exception ex)
            {
                LoggerWrap.Error(ex.Message, ex.StackTrace);
                throw new ApplicationException("登録前ﾁｪｯｸで例外が発生しました。", ex);
            }
            return blRetBool;
        }

        /// <summary>
        /// 評価欄の値は有効か（A,B,C,3,2,1の何れか）
        /// </summary>
        /// <param name="cell"></param>
        /// <param name="targetValue"></param>
        /// <returns>true:有効 false:無効</returns>
        private bool _IsEffectiveGridActiveValue(UltraGridCell cell, string targetValue, bool isShowMsg)
        {
            // Returns true only for a column whose key starts with "HYOKA_" and a value among the
            // six listed. Columns starting with "HANTEI_" and all other columns return false. The
            // comparison is case-sensitive, so "b" in "HYOKA_3" is rejected, and the message
            // appears only when isShowMsg is true. Errors are logged and give false.
            bool blRetBool = false;
            try
            {
                if (cell.Column.Key.StartsWith("HYOKA_") || cell.Column.Key.StartsWith("HANTEI_"))
                {
                    if (cell.Column.Key.StartsWith("HYOKA"))
                    {
                        blRetBool = new[] { "A", "B", "C", "3", "2", "1" }.Contains(targetValue);

                        if (!blRetBool)
                        {
                            if (isShowMsg)
                            {
                                ShowNotifyErrorMessage("A・B・C，3・2・1の何れかの値を入力してください");
                            }
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                LoggerWrap.Warning(ex.Message, ex.StackTrace);
            }

            return blRetBool;
        }

        private bool _IsEffectivePointValue(string strInput, int point, bool isShowMsg)
        {
            return true;
        }

        /// <summary>
        /// 値を持っているか
        /// </summary>
        private bool _IsExistHyokaData(UltraGrid grid, bool isAll)
        {
            // With no active row, the method returns false even when isAll is true.
            bool isExist = false;
            if (grid.ActiveRow == null)
            {
                return false;
            }

            // The break only leaves the cell loop. With isAll set, the row loop keeps going, but
            // isExist stays true once any HYOKA_ cell holds a value.
            if (isAll)
            {
                foreach (UltraGridRow r in grid.Rows)
                {
                    foreach (UltraGridCell c in r.Cells)
                    {
                        if (c.Column.Key.StartsWith("HYOKA_") && !c.Value.IsNullValue())
                        {
                            isExist = true;
                            break;
                        }
                    }
                }
            }
            else
            {
                foreach (UltraGridCell c in grid.ActiveRow.Cells)
                {
                    if (c.Column.Key.StartsWith("HYOKA_") && !c.Value.IsNullValue())
                    {
                        isExist = true;
                        break;
                    }
                }
            }

            return isExist;
        }

        /// <summary>
        /// すべて「なし」クリア
        /// </summary>
        private void _ClearAllHyokaData()
        {

            // Works only on the active row, and asks for confirmation only when that row holds at
            // least one rating.
            if (_IsExistHyokaData(ugdRight, false))
            {
                if (ShowYesNoMessage("選択した児童の全ての項目のデータをクリアしてもよろしいですか？"))
                {

                    foreach (UltraGridCell c in ugdRight.ActiveRow.Cells)
                    {
                        // SetValue's second argument records the change in the grid's undo
                        // history, which is why the Ctrl+Z branch in ugd_KeyDown recalculates the
                        // totals.
                        if (c.Column.Key.Contains("HYOKA_") && !c.Value.IsNullValue())
                        {
                            c.SetValue(null, true);
                        }
                    }

                    UpdataAggregateGrid();

                }
            }
        }

        /// <summary>
        /// 未入力欄の一括入力
        /// </summary>
        private void _PutDataFromEmpty(string hyoka)
        {
            // Writes the given rating into every HYOKA_ cell in every row that is null or shows
            // empty text. Filled cells are left as they are. For example, "B" turns a row reading
            // A, empty, C into A, B, C.
            foreach (UltraGridRow r in ugdRight.Rows)
            {
                foreach (UltraGridCell c in r.Cells)
                {
                    if (c.Column.Key.StartsWith("HYOKA_"))
                    {
                        if (c.Value.IsNullValue() || c.Text == "")
                        {
                            string value = hyoka;
                            c.SetValue(value, true);
                        }
                    }
                }
            }

            UpdataAggregateGrid();

            //入力した値の文字色を更新する
            ReChangeFontColorOfABC(ugdRight);
        }

        /// <summary>
        /// 一括クリア
        /// </summary>
        private void _PutDataToEmpty()
        {
            // Asks for confirmation only when some rating exists anywhere in the grid. Only cells
            // whose value is exactly "B" are cleared, so A and C stay.
            if (_IsExistHyokaData(ugdRight, true))
            {
                if (ShowYesNoMessage("全ての項目「評価B」のデータをクリアしてもよろしいですか？"))
                {
                    foreach (UltraGridRow r in ugdRight.Rows)
                    {
                        foreach (UltraGridCell c in r.Cells)
                        {
                            if (c.Column.Key.StartsWith("HYOKA_") || c.Text == "")
                            {
                                //Ｂ評価だけクリアする
                                if (!c.Value.IsNullValue() && c.Value.ToString() == "B")
                                {
                                    c.SetValue(null, true);
                                }
                            }
                        }
                    }

                    UpdataAggregateGrid();
                }
            }
        }

        protected override void ExcelOutPut()
        {
            // Rebuilds the export columns on the hidden grid each time and binds it to the
            // on-screen table, not the print table, so unsaved edits are exported too.
            var ir = ugdExcel.DisplayLayout.Bands[0];

            ir.RowLayoutStyle = RowLayoutStyle.ColumnLayout;
            HyokaKodoItiranLogic.AddDataColumnExcel(ir, null, false, false, _kodoTypeData, _CurrentSettingValues);

            ugdExcel.DataSource = new BindingSource(_dtKodoGridData, null);

            // The default file name is the class name followed by the screen title. It is offered
            // in the desktop folder.
            string excelName = string.Format("{0}_行動の記録", _quatetoCache.LeftNaviInfo.CLASS_NAME);
            string filePath = Util.GetSaveFileName(Environment.GetFolderPath(Environment.SpecialFolder.DesktopDirectory),
                excelName, ".xls", "Excelファイル(*.xls;*.xlsx)|*.xls;*.xlsx|すべてのファイル(*.*)|*.*");

            // A null path means the save dialog was cancelled, and nothing is written.
            if (filePath != null)
            {
                Infragistics.Documents.Excel.Workbook book = new Infragistics.Documents.Excel.Workbook();
                // Copies the hidden grid into a new workbook, starting at row offset 1 and column
                // offset 0.
                this.ugeExcelExport.Export(ugdExcel, book, 1, 0);
                try
                {
                    // Only IO and access errors are caught and turned into messages. Any other
                    // exception from the save propagates.
                    book.Save(filePath);
                }
                catch (System.IO.IOException ex)
                {
                    LoggerWrap.Error(ex.Message, ex.StackTrace);
                    ShowNotifyErrorMessage("Excelファイルとして保存できませんでした\n同名のファイルが既に開かれている可能性があります");
                }
                catch (UnauthorizedAccessException ex)
                {
                    LoggerWrap.Error(ex.Message, ex.StackTrace);
                    ShowNotifyErrorMessage("Excelファイルとして保存できませんでした");
                }
            }
        }

        protected override void OnResize(object sender, EventArgs e)
        {
            // Repeats SetupGrid's size formulas when the panel changes size. Left positions stay
            // fixed, the left grid is made 2 pixels taller than in SetupGrid, and the literal 4
            // equals ___GRID_LEFT_POSITION.
            ugdLeft.Height = pnlSubBody.Height - (_ugdBottomHeight + ___BOTTOM_SPACE_OFFSET) + 2;
            ugdLeftB.Top = pnlSubBody.Height - (_ugdBottomHeight + ___BOTTOM_SPACE_OFFSET);
            ugdRight.Width = pnlSubBody.Width - (ugdLeft.Width + 4 + ___LEFT_RIGHT_SPACE_OFFSET) - ___RIGHT_SPACE_OFFSET;
            ugdRight.Height = ugdLeft.Height;
            ugdRightB.Top = pnlSubBody.Height - (_ugdBottomHeight + ___BOTTOM_SPACE_OFFSET);
            ugdRightB.Width = pnlSubBody.Width - (ugdLeft.Width + 4 + ___LEFT_RIGHT_SPACE_OFFSET) - (___RIGHT_SPACE_OFFSET + 16);
        }
        #endregion

        #region "イベント"

        /// <summary>
        /// サブコントロールの登録ボタンイベント
        /// </summary>
        private void OnUpdateData(object sender, EventArgs e)
        {
            // Does nothing when no pupils are registered. Otherwise a locked term stops the save,
            // and unchanged data only produces an information message.
            if (!IsNotEntryJido())
            {
                //児童データの確認
                if (CheckIsDataLockOfGakki(true))
                {
                    return;
                }

                if (IsEdit)
                {
                    if (ShowYesNoMessage("表示されている行動の記録の設定を登録しますか？"))
                    {
                        SaveData(); // 登録
                    }
                }
                else
                {
                    ShowNotifyInformationMessage("既に登録済みです");
                }
            }
        }
        /// <summary>
        /// 左ナビ変更
        /// </summary>
        private void OnLeftNaviChanged(object sender, EventArgs e)
        {
            if (!IsUnderDevelopmentFunc)
            {
                // 現在の各設定値を取得

                SetCurrentSettingValues();
                // The cast assumes the event always carries NaviEventArgs. Any other argument type
                // throws InvalidCastException.
                NaviEventArgs eventArgs = (NaviEventArgs)e;

                switch (eventArgs.eventCommand)
                {

                    // A class change repeats the full control setup before reloading, because the
                    // XML path, the cursor mode and the panels may have to be rebuilt. A pupil
                    // change only reloads the data and rebuilds the grids.
                    case (int)LEFTNAVI_EVENT_TYPE.CLASS_CHANGE:
                        InitialaizeClassControl();
                        InitializeLoadData();
                        PreLoadData();
                        SetupGrid();
                        LoadGridData();
                        break;
                    case (int)LEFTNAVI_EVENT_TYPE.JIDO_CHANGE:
                        // 再表示
                        InitializeLoadData();
                        PreLoadData();
                        SetupGrid();
                        LoadGridData();
                        break;
                }
            }

            // Runs for every left-panel event, including commands neither case handles.
            UpdateTitle(this.TitleName, this.MakeTitleInfo(_TitleInfoItems));
        }

        /// <summary>
        /// 右ナビ変更
        /// </summary>
        private void OnRightNaviChanged(object sender, EventArgs e)
        {
            // Each command is checked by its own if statement rather than an else chain, so at
            // most the branches whose command matches will run. An early return in one branch
            // skips all later checks.
            string input = null;
            int getIntex = 0;

            // Rating buttons only act when a right-grid cell is active, the term is not locked and
            // the active column is a HYOKA_ column.
            if (ugdRight.ActiveCell != null && ((NaviEventArgs)e).eventCommand == (int)RIGHTNAVI_HYOKA_EVENT_TYPE.MARUBATU_INPUT)
            {
                //児童データの確認
                if (CheckIsDataLockOfGakki(true))
                {
                    return;
                }

                if (!ugdRight.ActiveCell.Column.Key.Contains("HYOKA_"))
                {
                    return;
                }

                // Maps the button's eventValue to an index into Constants.HYOKA_TYPE_NAME: 1→3,
                // 2→1, 3→2, 4→4, 5→5 and 8→6. Any other value leaves index 0.
                switch (((NaviEventArgs)e).eventValue)
                {
                    //なし
                    case 1:
                        getIntex = 3;
                        break;
                    //A
                    case 2:
                        getIntex = 1;
                        break;
                    //B
                    case 3:
                        getIntex = 2;
                        break;
                    //C
                    case 4:
                        getIntex = 4;
                        break;
                    //S
                    case 5:
                        getIntex = 5;
                        break;
                    //全A
                    case 8:
                        getIntex = 6;
                        break;
                }

                input = Constants.HYOKA_TYPE_NAME[getIntex];
                
                // Values below MARU_ALL paste the rating into the selected cells and advance the
                // cursor. Higher values fill many cells at once. For example, eventValue 8 with
                // CursorMove equal to DOWN writes the rating into the active column of every row.
                if (((NaviEventArgs)e).eventValue < (int)MARUBATU_TYPE.MARU_ALL)
                {
                    PastMultiSelectedCellsOfGrid(ugdRight, input);

                    _MoveCursor();
                }
                else
                {
                    //縦にのみ入力するモードだった場合、縦だけに入力する。
                    if (_CurrentSettingValues.CursorMove == (int)CURSOR_MOVE.DOWN)
                    {
                        string activeColumnKey = ugdRight.ActiveCell.Column.Key;

                        foreach (UltraGridRow row in ugdRight.Rows)
                        {
                            // Direct Value assignment, unlike SetValue elsewhere, so these bulk
                            // fills are not stored in the grid's undo history.
                            row.Cells[activeColumnKey].Value = input;
                        }
                    }
                    else
                    {
                        // In right-moving mode, the fill covers every HYOKA_ cell of the active
                        // row only.
                        foreach (UltraGridCell c in ugdRight.ActiveRow.Cells)
                        {
                            if (c.Column.Key.Contains("HYOKA_"))
                            {
                                input = Constants.HYOKA_TYPE_NAME[getIntex];

                                c.Value = input;
                            }
                        }
                    }
                }

                UpdataAggregateGrid();
            }

            // Printing needs registered pupils. If there are unsaved edits, a save is offered, and
            // a failed save cancels the print. If the user declines, the print goes ahead from the
            // cache-built table, without the unsaved edits.
            if (((NaviEventArgs)e).eventCommand == (int)RIGHTNAVI_COMMON_EVENT_TYPE.PRINT)
            {
                //児童データの確認
                if (IsNotEntryJido())
                {
                    return;
                }
                if (IsEdit)
                {
                    if (ShowYesNoMessage("データが変更されております。保存しますか？"))
                    {
                        if (!SaveData(false)) // 登録
                        {
                            return;
                        }
                    }
                }
                PrintLoadData();
                Printout();
            }

            // Copy needs an active cell but ignores the lock, since it does not change data.
            if (((NaviEventArgs)e).eventCommand == (int)RIGHTNAVI_COMMON_EVENT_TYPE.COPY_DATA
                && ugdRight.ActiveCell != null)
            {
                CopyMultiSelectedCellsOfGrid(ugdRight);
            }

            if (((NaviEventArgs)e).eventCommand == (int)RIGHTNAVI_COMMON_EVENT_TYPE.PAST_DATA)
            {
                //児童データの確認
                if (CheckIsDataLockOfGakki(true))
                {
                    return;
                }

                PastMultiSelectedCellsOfGrid(ugdRight, null);

                UpdataAggregateGrid();
            }

            //ページクリア
            if (((NaviEventArgs)e).eventCommand == (int)RIGHTNAVI_COMMON_EVENT_TYPE.TO_EMPTY)
            {
                //児童データの確認
                if (CheckIsDataLockOfGakki(true))
                {
                    return;
                }
                _ClearAllHyokaData();
                UpdataAggregateGrid();
            }

            //未入力欄の一括入力「B」
            if (((NaviEventArgs)e).eventCommand == (int)RIGHTNAVI_COMMON_EVENT_TYPE.FROM_EMPTY)
            {
                //児童データの確認
                if (CheckIsDataLockOfGakki(true))
                {
                    return;
                }
                _PutDataFromEmpty("B");
                UpdataAggregateGrid();
            }

            //一括クリア「B」
            if (((NaviEventArgs)e).eventCommand == (int)RIGHTNAVI_COMMON_EVENT_TYPE.CLEAR_DATA)
            {
                //児童データの確認
                if (CheckIsDataLockOfGakki(true))
                {
                    return;
                }
                _PutDataToEmpty();
                UpdataAggregateGrid();
            }

            //ソフトキーボード表示
            if (((NaviEventArgs)e).eventCommand == (int)RIGHTNAVI_COMMON_EVENT_TYPE.SOFT_KEYBORD)
            {
                // The soft keyboard is limited to the two cursor modes this screen maps to its
                // radio buttons in OnSoftKeyCursorSetRequest.
                var cursolModes = new[] { CURSOR_MOVE.RIGHT, CURSOR_MOVE.DOWN };
                ShowSoftKeyWindow(SOFTKEYBORD_MODE.ALPHABET, false, cursolModes);
                SendSoftKeybordParams(ugdRight);
                UpdataAggregateGrid();
            }

            if (((NaviEventArgs)e).eventCommand == (int)RIGHTNAVI_COMMON_EVENT_TYPE.EXCEL
                && !IsNotEntryJido())
            {
                ExcelOutPut();
            }

            if (((NaviEventArgs)e).eventCommand == (int)RIGHTNAVI_COMMON_EVENT_TYPE.C4TH)
            {
                // Closes the other helper windows before the export.
                CloseTuutiBunreiWindow();
                CloseReplaceTextWindow();
                CloseInsertCustomBunreiWindow();

                if (!IsNotEntryJido())
                {
                    // DataTable.Clone copies only the schema, so the rows are copied value by
                    // value. The renaming below then leaves the on-screen table untouched.
                    var dt = _dtKodoGridData.Clone();

                    //Cloneでは値を持たないのでインポートする
                    foreach (DataRow row in _dtKodoGridData.Rows)
                    {
                        dt.Rows.Add(row.ItemArray);
                    }

                    var kyokaHasKanten = new KyokaHasKantenData();
                    kyokaHasKanten.KYOKA_NAME = ___TITLE;
                    kyokaHasKanten.KantenData = new List<KantenData>();

                    // Each used item's column "HYOKA_<cd>" is renamed to the zero-based export
                    // form. For example, CUSTOM_TYPE_CD 3 becomes "HYOKA_0_0_2" with KANTEN_CD 2.
                    // If such a column is missing, the DataColumnCollection indexer returns null
                    // and the rename throws.
                    foreach (var komoku in this._kodoTypeData.Where(komoku => komoku.IS_USE == 1))
                    {
                        dt.Columns["HYOKA_" + komoku.CUSTOM_TYPE_CD].ColumnName
                            = "HYOKA_0_0_" + Convert.ToString((komoku.CUSTOM_TYPE_CD) - 1);

                        var kanten = new KantenData();
                        kanten.KANTEN_NAME = komoku.CUSTOM_TYPE_NAME;
                        kanten.KANTEN_CD = komoku.CUSTOM_TYPE_CD - 1;
                        kyokaHasKanten.KantenData.Add(kanten);
                    }
                    // Adds an empty judgement column alongside the item columns for the export.
                    dt.Columns.Add("HANTEI_0");

                    var cop = new C4thColumnProperties();
                    cop.Kanten.TextHAlign = InfragisticsHAlign.Center;

                    OutputForC4th(dt, new List<KyokaHasKantenData> { kyokaHasKanten }, cop);
                }
            }
        }

        private void ugdRight_Enter(object sender, EventArgs e)
        {
            try
            {
                var grid = ugdRight;
                // Entering the grid with nothing active selects the first cell of the first row.
                // An empty grid is left alone.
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


        void ugd_InitializeRow(object sender, InitializeRowEventArgs e)
        {
            // Key filter: contains "HYOKA" but does not start with "HEAD". This skips the
            // header-mirror columns and keeps every rating column. ReChangeFontColorOfABC uses the
            // same filter.
            foreach (Infragistics.Win.UltraWinGrid.UltraGridCell cell in e.Row.Cells)
            {
                if (!cell.Column.Key.StartsWith("HEAD") && cell.Column.Key.Contains("HYOKA"))
                {
                    ChangeFontColorOfABC(cell);
                }
            }
        }

        private void ugd_DoubleClickCell(object sender, DoubleClickCellEventArgs e)
        {
            // Only a null value is skipped. A bound empty cell usually holds DBNull, which falls
            // through to the default case and becomes "A".
            if (e.Cell.Value == null)
            {
                return;
            }

            if (e.Cell.Column.Key.StartsWith("HYOKA_"))
            {
                // Ignores double-clicks on columns that are not editable, for example when the
                // term is locked.
                if (e.Cell.Row.Band.Columns[e.Cell.Column.Key].CellActivation != Activation.AllowEdit)
                {
                    return;
                }

                string cellValue = e.Cell.Value.ToNullOrString();
                string inputValue = "";

                // Cycles the rating: empty or other → A → B → C → empty. For example, two
                // double-clicks on "A" give "C".
                switch (cellValue)
                {
                    case "A":
                        inputValue = "B";
                        break;
                    case "B":
                        inputValue = "C";
                        break;
                    case "C":
                        inputValue = "";
                        break;
                    default:
                        inputValue = "A";
                        break;
                }

                e.Cell.Value = inputValue;

                UpdataAggregateGrid();

            }
        }

        void ugdRight_ClickCell(object sender, ClickCellEventArgs e)
        {
            // Same cycle as ugd_DoubleClickCell, but without the null and editability checks.
            if (e.Cell.Column.Key.StartsWith("HYOKA_"))
            {
                string cellValue = e.Cell.Value.ToNullOrString();
                string inputValue = "";

                switch (cellValue)
                {
                    case "A":
                        inputValue = "B";
                        break;
                    case "B":
                        inputValue = "C";
                        break;
                    case "C":
                        inputValue = "";
                        break;
                    default:
                        inputValue = "A";
                        break;
                }

                e.Cell.Value = inputValue;

                UpdataAggregateGrid();
            }
        }

        /// <summary>
        /// [OnKeyPress]グリッドのKeyPressイベント
        /// </summary>
        private void ugd_KeyPress(object sender, KeyPressEventArgs e)
        {
            // Rating keys are handled only in editable HYOKA_ cells. Other cells receive
            // keystrokes unchanged.
            var grid = (UltraGrid)sender;
            try
            {
                if (grid.ActiveCell == null)
                {
                    return;
                }

                if (!grid.ActiveCell.Column.Key.StartsWith("HYOKA_"))
                {
                    return;
                }

                if (grid.Rows.Band.Columns[grid.ActiveCell.Column.Key].CellActivation != Activation.AllowEdit)
                {
                    return;
                }

                //評価入力判定
                if (e.KeyChar == '\r')
                {
                    _MoveCursor();
                }
                else if (char.IsLetterOrDigit(e.KeyChar))
                {
                    //登録
                    string value = null;
                    // 3, A or a give "A"; 2, B or b give "B"; 1, C or c give "C". Any other letter
                    // or digit is rejected with a message below.
                    if (e.KeyChar == '3' || e.KeyChar == 'A' ||
                        e.KeyChar == 'a')
                    {
                        value = "A";
                    }
                    else if (e.KeyChar == '2' || e.KeyChar == 'B' ||
                        e.KeyChar == 'b')
                    {
                        value = "B";
                    }
                    else if (e.KeyChar == '1' || e.KeyChar == 'C' ||
                        e.KeyChar == 'c')
                    {
                        value = "C";
                    }

                    if (value != null)
                    {
                        //編集モードに入れるか
                        if (IsKeyPressCanEnterEditMode(grid, e))
                        {
                            // The multi-selection is recorded before editing starts, because
                            // entering edit mode may change the selection.
                            // ugdRight_AfterExitEditMode later copies the value into these cells.
                            _isCellSelectMulti = grid.Selected.Cells.Count > 1;
                            if (_isCellSelectMulti)
                            {
                                foreach (var cell in grid.Selected.Cells)
                                {
                                    this.selectedCells.Add(cell);
                                }
                            }
                            
                            DoEnterEditMode(grid, e);
                        }

                        DoInputCellValue(grid, value.ToUpper());

                        // The cursor moves before the checks below, so those checks look at the
                        // newly activated cell.
                        _MoveCursor();

                        if (grid.ActiveCell.Value != null)
                        {
                            if (string.IsNullOrEmpty(grid.ActiveCell.Value.ToString()))
                            {
                                // Both branches mark the key as handled, so the typed character is
                                // not also inserted into the editor once DoInputCellValue has
                                // written the rating. If the new cell's Value is null, the key is
                                // not marked.
                                e.Handled = true;
                            }
                            else
                            {
                                e.Handled = true;
                                grid.ActiveCell.Value = grid.ActiveCell.Value;
                                grid.ActiveCell.SelectAll();
                            }
                        }
                    }
                    else
                    {
                        ShowNotifyErrorMessage("A・B・C，3・2・1の何れかの値を入力してください");
                        e.Handled = true;
                    }

                    UpdataAggregateGrid();
                }
                else if (!char.IsControl(e.KeyChar))
                {
                    // Printable characters that are not letters or digits are swallowed. Control
                    // characters such as Backspace pass through unchanged.
                    e.Handled = true;
                    return;
                }
                else
                {
                    return;
                }

            }
            catch (Exception ex)
            {
                LoggerWrap.Warning(ex.Message, ex.StackTrace);
            }
        }

        /// <summary>
        /// [OnKeyDown]グリッドのKeyDownイベント
        /// </summary>
        private void ugd_KeyDown(object sender, KeyEventArgs e)
        {
            try
            {
            var grid = (UltraGrid)sender;

            // Cursor-key movement is applied first, then the shortcut switch. Handled is set only
            // for the shortcuts this screen performs itself.
            this.SetActionCursorKeyOfGrid(grid, e);

            switch (e.KeyData)
            {
                case Keys.Control | Keys.A:
                    SelectCellAllOfGrid(grid);
                    e.Handled = true;
                    break;
                case Keys.Control | Keys.C:
                    CopyMultiSelectedCellsOfGrid(grid);
                    e.Handled = true;
                    break;
                case Keys.Control | Keys.V:
                    // Paste goes through the same path as the menu and the navigation button, and
                    // then the totals are recomputed.
                    PastMultiSelectedCellsOfGrid(grid, null);

                    UpdataAggregateGrid();
                    e.Handled = true;
                    break;
                // Ctrl+Y and Ctrl+Z are not marked handled, so the grid's own redo and undo still
                // apply. The totals are only recalculated here.
                case Keys.Control | Keys.Y:
                    UpdataAggregateGrid();
                    break;
                case Keys.Control | Keys.Z:
                    UpdataAggregateGrid();
                    break;
                case Keys.Delete:
                    DeleteMultiSelectedCellsOfGrid(grid);
                    UpdataAggregateGrid();
                    e.Handled = true;
                    break;
                // Ctrl+B, Ctrl+W and Ctrl+X fall through with no action in this handler.
                case Keys.Control | Keys.B:
                    break;
                case Keys.Control | Keys.W:
                    break;
                case Keys.Control | Keys.X:
                    break;
            }
            }
            catch (Exception ex)
            {
                LoggerWrap.Error(ex.Message, ex.StackTrace);
            }
        }

        #region "カーソル移動操作編集"


        /// <summary>
        /// カーソル移動操作編集
        /// キーを押下した後に、対象のグリッドにおいて次にアクティブにするセルへ
        /// 現在のカーソル移動モードに応じて移動する。
        /// </summary>
        private void _MoveCursor()
        {
            // Works out the movable area of the right grid, from the first row to the last and
            // from column 0 to the last visible data column, then lets GetNextMoveCell choose the
            // next cell for the current cursor mode.
            var Grid = ugdRight;
            var intStartRow = 0; // 移動対象外行数

            var intEndRow = Grid.Rows.Count - 1; // ﾚｺｰﾄﾞ数(0ｵﾘｼﾞﾝ)
            var intStartColumn = 0; // 移動対象外列数

            // Columns with no label position and HEAD_ columns are left out, so the column indices
            // count data columns only.
            UltraGridColumn[] allColumns = GetColumnsCollectionArray(Grid.DisplayLayout.Bands[0].Columns)
            .Where(q => !(q.RowLayoutColumnInfo.LabelPosition == LabelPosition.None) && !q.Key.StartsWith("HEAD_")).ToArray();

            //配列番号なので-1 表示対象外行数
            var intEndColumn = allColumns.Count() - 1;
            // Trims trailing hidden columns but stops at index 1, so the result never goes below
            // 0. For example, 5 columns with the last two hidden give intEndColumn 2.
            for (int q = intEndColumn; q > 0; q--)
            {
                if (!allColumns[q].Hidden)
                {
                    break;
                }
                intEndColumn--;
            }

            //カーソル移動モード
            int curModeNum = _CurrentSettingValues.CursorMove;

            Grid.ActiveCell = GetNextMoveCell(
                    Grid, intStartRow,intEndRow,intStartColumn,intEndColumn,curModeNum);
            // Opens the new cell for editing with its text selected, so the next keystroke
            // replaces the old rating.
            Grid.PerformAction(UltraGridAction.EnterEditMode, false, false);
            Grid.PerformAction(UltraGridAction.SelectAllText, false, false);
        }

        #endregion

        /// <summary>
        /// Keeps the soft keyboard's pupil and item labels in step with the new cell, then runs the
        /// base handler.
        /// </summary>
        protected override void ugdRight_AfterCellActivate(object sender, EventArgs e)
        {
            try
            {
                var grid = (UltraGrid)sender;

                if (grid.ActiveCell != null)
                {
                    SendSoftKeybordParams(grid);

                }
            }
            catch (Exception ex)
            {
                LoggerWrap.Warning(ex.Message, ex.StackTrace);
            }

            base.ugdRight_AfterCellActivate(sender, e);
        }

        /// <summary>
        /// The other grid's handler is detached while the position is copied, so the two handlers
        /// do not keep triggering each other, and is attached again afterwards.
        /// </summary>
        protected virtual void ugdRightB_AfterColRegionScroll(object sender, ColScrollRegionEventArgs e)
        {

            // スクロールイベントを解除
            ugdRight.AfterColRegionScroll -= new ColScrollRegionEventHandler(ugdRight_AfterColRegionScroll);

            ugdRight.ActiveColScrollRegion.Position = e.ColScrollRegion.Position;
            ugdRight.Refresh();

            // スクロールイベントを再登録
            ugdRight.AfterColRegionScroll += new ColScrollRegionEventHandler(ugdRight_AfterColRegionScroll);
        }

        /// <summary>
        /// Mirror of ugdRightB_AfterColRegionScroll, in the opposite direction.
        /// </summary>
        protected virtual void ugdRight_AfterColRegionScroll(object sender, ColScrollRegionEventArgs e)
        {

            // スクロールイベントを解除
            ugdRightB.AfterColRegionScroll -= new ColScrollRegionEventHandler(ugdRightB_AfterColRegionScroll);

            ugdRightB.ActiveColScrollRegion.Position = e.ColScrollRegion.Position;
            ugdRightB.Refresh();

            // スクロールイベントを再登録
            ugdRightB.AfterColRegionScroll += new ColScrollRegionEventHandler(ugdRightB_AfterColRegionScroll);
        }

        /// <summary>
        /// ソフトキーボードをグリッドのアクティブセルと同期する
        /// </summary>
        /// <param name="grid"></param>
        void SendSoftKeybordParams(UltraGrid grid)
        {
            //ソフトキーが開いているときだけ処理を実行する。
            if (_softKeyWindow != null)
            {
                // Leaves the labels unchanged when SetInitialCellPosition reports no usable HYOKA_
                // cell.
                if (!SetInitialCellPosition(grid, "HYOKA_"))
                {
                    return;
                }

                // The pupil code is parsed from the row's JIDO_CD text. Empty or non-numeric text
                // throws FormatException, and the caller's catch logs it.
                int jidoCd = Int32.Parse(grid.ActiveCell.Row.Cells["JIDO_CD"].Text);
                JidoData jido = GetCacheOfJidoData.Where(q => q.JIDO_CD == jidoCd).FirstOrDefault();
                if (jido != null)
                {
                    _softKeyWindow.SetJidoName(jido.JIDO_NAME_BANGO);
                }

                string kanten = "";
                //列名が「HYOKA_」から始まっているときは項目名を取得
                if (grid.ActiveCell.Column.Key.StartsWith("HYOKA_"))
                {
                    // A key such as "HYOKA_4" splits on ___INDEX_DELIMITER into two parts and
                    // gives item code 4, whose name is shown. A key with any other number of parts
                    // leaves the name empty.
                    var split = grid.ActiveCell.Column.Key.Split(___INDEX_DELIMITER);
                    if (split.Count() == 2)
                    {
                        int hyokaCd = Int32.Parse(split[1]);
                        UserCustomKomokuData kantenItem =_kodoTypeData
                            .Where(q => q.CUSTOM_TYPE_CD == hyokaCd).FirstOrDefault();
                        if (kantenItem != null)
                        {
                            kanten = kantenItem.CUSTOM_TYPE_NAME;
                        }
                    }
                }
                else if (grid.ActiveCell.Column.Key.StartsWith("KANITAI_HANTEI"))
                {
                    //判定欄の場合は単元総合を入れる。
                    kanten = "単元総合";
                }
                
                _softKeyWindow.SetKantenName(kanten);
            }
        }

        private void ugdRight_AfterCellUpdate(object sender, CellEventArgs e)
        {
            // Raises IsEdit only when the cell text differs from its original value. For example,
            // retyping "B" over "B" leaves the flag unchanged, and HEAD_ columns never set it.
            if (!e.Cell.Column.Key.StartsWith("HEAD_") && 
                e.Cell.Value.ToString() != e.Cell.OriginalValue.ToString())
            {
                IsEdit = true;
            }
        }

        private void ugdRight_BeforeCellActivate(object sender, CancelableCellEventArgs e)
        {

            // For a rating cell, highlights both the item header and the matching HEAD_HYOKA_
            // header, plus the pupil's number and name cells in the left grid at the same row
            // index.
            if (e.Cell.Column.Key.StartsWith("HYOKA_"))
            {
                string[] splits = e.Cell.Column.Key.Split(___INDEX_DELIMITER);
                string headKey = "";
                int rowIndex = e.Cell.Row.Index;
                if (splits.Count() == 2)
                {
                    headKey = "HEAD_HYOKA_" + splits[1] ;
                }

                e.Cell.Band.Columns[headKey].Header.Appearance.BackColor =
                    zaltaZo.Data.Constants.Constants.INPUT_SENTAKU_BACKCOLOR;
                e.Cell.Column.Header.Appearance.BackColor =
                zaltaZo.Data.Constants.Constants.INPUT_SENTAKU_BACKCOLOR;

                ugdLeft.Rows[rowIndex].Cells["SYUSSEKI_BANGO"].Appearance.BackColor
                    = zaltaZo.Data.Constants.Constants.INPUT_SENTAKU_BACKCOLOR;
                ugdLeft.Rows[rowIndex].Cells["JIDO_NAME"].Appearance.BackColor
                    = zaltaZo.Data.Constants.Constants.INPUT_SENTAKU_BACKCOLOR;

            }

            // Clears any left-grid selection so only the right-grid position stays highlighted.
            ugdLeft.Selected.Cells.Clear();

        }

        private void ugdRight_BeforeCellDeactivate(object sender, CancelEventArgs e)
        {
            // Reverses BeforeCellActivate's highlight for the cell being left. It reads
            // ugdRight.ActiveCell directly, so it expects that an active cell exists.
            string targetColumnKey = ugdRight.ActiveCell.Column.Key;
            if (targetColumnKey.StartsWith("HYOKA_"))
            {

                string[] splits = targetColumnKey.Split(___INDEX_DELIMITER);
                string headKey = "";
                int rowIndex = ugdRight.ActiveCell.Row.Index;

                if (splits.Count() == 2)
                {
                    headKey = "HEAD_HYOKA_" + splits[1];
                }
                ugdRight.DisplayLayout.Bands[0].Columns[headKey].Header.Appearance.ResetBackColor();
                ugdRight.ActiveCell.Column.Header.Appearance.ResetBackColor();

                ugdLeft.Rows[rowIndex].Cells["SYUSSEKI_BANGO"].Appearance.ResetBackColor();
                ugdLeft.Rows[rowIndex].Cells["JIDO_NAME"].Appearance.ResetBackColor();

            }
        }

        #region "_cwin-etc soft-key"
        /// <summary>
        /// The single entry for soft-keyboard input: checks the lock and then dispatches by event
        /// name. The public overrides route through here so every request goes through the lock
        /// check. The score request needs both value and score to be non-null.
        /// </summary>
        private void OnSoftKeyEvent(string eventName, bool? value, int? score)
        {
            var grid = this.ugdRight;
            if (grid == null) return;

            //児童データの確認
            if (CheckIsDataLockOfGakki(true))
            {
                return;
            }

            switch (eventName)
            {
                case "OnSoftKeyMaxScoreSetRequest":
                    SoftKeyMaxScoreSetRequest(true);
                    UpdataAggregateGrid();
                    break;
                case "OnSoftKeyScoreClearRequest":
                    OnSoftKeyScoreClearRequest(true);
                    UpdataAggregateGrid();
                    break;
                case "OnSoftKeyScoreSetRequest":
                    OnSoftKeyScoreSetRequest(true, value.Value, score.Value);
                    UpdataAggregateGrid();
                    break;
            }
        }

        protected override void OnSoftKeyScoreSetRequest(bool value, int score)
        {
            this.OnSoftKeyEvent("OnSoftKeyScoreSetRequest", value, score);

            UpdataAggregateGrid();
        }

        private void OnSoftKeyScoreSetRequest(bool moveCursor, bool value, int score)
        {
            try
            {
                var grid = this.ugdRight;

                // Needs an active cell. The score is passed as digits, so for example 3 becomes
                // "3", which is accepted only in HYOKA_ columns and then pasted into the selected
                // cells.
                if (grid.ActiveRow == null || grid.ActiveCell == null)
                {
                    ShowNotifyErrorMessage("入力欄を選択してください");
                    return;
                }

                if (_IsEffectiveGridActiveValue(grid.ActiveCell, score.ToString(), true))
                {
                    PastMultiSelectedCellsOfGrid(grid, score.ToString());
                    if (moveCursor)
                    {
                        _MoveCursor();
                    }
                }

                UpdataAggregateGrid();
            }
            catch (Exception ex)
            {
                LoggerWrap.Error(ex.Message, ex.StackTrace);
                throw;
            }
        }

        protected override void OnSoftKeyMaxScoreSetRequest()
        {
            this.OnSoftKeyEvent("OnSoftKeyMaxScoreSetRequest", null, null);

            UpdataAggregateGrid();
        }

        private void SoftKeyMaxScoreSetRequest(bool moveCursor)
        {
            try
            {
                var grid = this.ugdRight;
                // Pastes the highest rating "A" into the selected cells after the editability
                // check, moves the cursor and marks the screen as edited.
                if (!_ValidGridFillSoftKeybord(grid)) return;

                string input = "A";

                PastMultiSelectedCellsOfGrid(grid, input);

                if (moveCursor)
                {
                    _MoveCursor();
                }

                this.IsEdit = true;

                UpdataAggregateGrid();
            }
            catch (Exception ex)
            {
                LoggerWrap.Error(ex.Message, ex.StackTrace);
                throw;
            }
        }

        protected override void OnSoftKeyScoreClearRequest()
        {
            this.OnSoftKeyEvent("OnSoftKeyScoreClearRequest", null, null);

            UpdataAggregateGrid();
        }

        private void OnSoftKeyScoreClearRequest(bool moveCursor)
        {
            try
            {
                var grid = this.ugdRight;
                if (!_ValidGridFillSoftKeybord(grid)) return;

                // Pastes an empty string to clear the selected cells, then moves the cursor and
                // marks the screen as edited.
                PastMultiSelectedCellsOfGrid(grid,"");
                if (moveCursor)
                {
                    _MoveCursor();
                }

                this.IsEdit = true;

                UpdataAggregateGrid();

            }
            catch (Exception ex)
            {
                LoggerWrap.Error(ex.Message, ex.StackTrace);
                throw;
            }
        }

        protected override void OnSoftKeyAbsenteeSetRequest(bool enable)
        {
            // This screen has no absence entry, so the button only shows a message.
            this.ShowNotifyErrorMessage( "入力できないボタンです");
        }

        protected override void OnSoftKeyGradeSetRequest(string grade)
        {
            var grid = this.ugdRight;

            if (grid == null) return;

            //児童データの確認
            if (CheckIsDataLockOfGakki(true))
            {
                return;
            }
            
            //選択されたセルが存在しない場合
            if (grid.ActiveRow == null || grid.ActiveCell == null
                || grid.Rows.Band.Columns[grid.ActiveCell.Column.Key].CellActivation != Activation.AllowEdit)
            {
                ShowNotifyErrorMessage("入力欄を選択してください");
                return;
            }

            this.OnSoftKeyGradeSetRequest(grade, true);
            
            UpdataAggregateGrid();
        }

        private void OnSoftKeyGradeSetRequest(string grade, bool singleCell)
        {
            try
            {
                var grid = ugdRight;
                //アクティブセルがない場合処理しない
                if (grid == null || grid.ActiveCell == null
                    || grid.Rows.Band.Columns[grid.ActiveCell.Column.Key].CellActivation != Activation.AllowEdit)
                {
                    return;
                }

                // "D" and "E" are bulk commands: D fills every empty rating with B, and E clears
                // every B rating. Any other grade is converted and pasted into the selected cells.
                if (grade == "D" || grade == "E")
                {
                    if (grade == "D")
                    {
                        _PutDataFromEmpty("B");
                    }
                    else
                    {
                        _PutDataToEmpty();
                    }
                    grid.PerformAction(UltraGridAction.SelectAllText, false, false);
                }
                else
                {

                    // An unmapped grade converts to null, which is passed to the paste unchanged.
                    PastMultiSelectedCellsOfGrid(grid, _ConvertValueOfSoftKeybord(grid, grade));

                    if (singleCell)
                    {
                        _MoveCursor();
                    }
                }

                this.IsEdit = true;
            }
            catch (Exception ex)
            {
                LoggerWrap.Error(ex.Message, ex.StackTrace);
                throw;
            }

        }

        protected override void OnSoftKeyCursorSetRequest(CURSOR_MOVE mode)
        {
            // Reflects the soft keyboard's cursor choice in the right panel's radio buttons. Other
            // modes only show a message.
            switch (mode)
            {
                case CURSOR_MOVE.RIGHT:
                    _rightNavi.rbtnMoveCursor_1.IsChecked = true;
                    break;
                case CURSOR_MOVE.DOWN:
                    _rightNavi.rbtnMoveCursor2.IsChecked = true;
                    break;
                default:
                    try
                    {
                        this.ShowNotifyErrorMessage("利用できないボタンです");
                    }
                    catch (Exception ex)
                    {
                        LoggerWrap.Error(ex.Message, ex.StackTrace);
                        throw;
                    }
                    break;
            }
        }

        private string _ConvertValueOfSoftKeybord(UltraGrid grid, string value)
        {
            // HYOKA_ columns take letters and other columns take digits. For example, "3" becomes
            // "A" in a rating column and stays "3" elsewhere, and any unmapped value gives null.
            // ActiveCell is read before the try block, so callers check it first.
            var isHyoka = grid.ActiveCell.Column.Key.Contains("HYOKA_");

            try
            {
                string retValue = null;
                switch (value)
                {
                    case "a":
                    case "A":
                    case "3":
                        retValue = isHyoka ? "A" : "3";
                        break;
                    case "b":
                    case "B":
                    case "2":
                        retValue = isHyoka ? "B" : "2";
                        break;
                    case "c":
                    case "C":
                    case "1":
                        retValue = isHyoka ? "C" : "1";
                        break;
                }
                return retValue;
            }
            catch (Exception ex)
            {
                LoggerWrap.Error(ex.Message, ex.StackTrace);
                throw;
            }
        }

        private bool _ValidGridFillSoftKeybord(UltraGrid grid)
        {
            // Returns false for a missing grid. It also returns false, with a message, when there
            // is no active row or cell, or when the active column is hidden or not editable.
            if (grid == null)
            {
                return false;
            }

            //行アクティブ取得
            //セルアクティブ取得
            //アクティブ　nullチェック
            if (grid.ActiveRow == null || grid.ActiveCell == null || grid.ActiveCell.Column.Hidden
                || grid.Rows.Band.Columns[grid.ActiveCell.Column.Key].CellActivation != Activation.AllowEdit)
            {
                ShowNotifyErrorMessage("入力欄を選択してください");
                return false;
            }
            return true;
        }
        #endregion

        #region "印刷関係"

        private GrapeCity.ActiveReports.Document.SectionDocument PreviewPrint
            (System.Drawing.Printing.PageSettings PageSettings, bool IsReduce)
        {
            // Shows a progress window while the report runs. Close and Dispose each have their own
            // try in the finally block, so a failure in one still lets the other run.
            FrmProgress loadProgres = null;
            GrapeCity.ActiveReports.Document.SectionDocument returnValue = null;

            try
            {
                // 　プログレスバー起動
                loadProgres = new FrmProgress();
                loadProgres.Show();
                loadProgres.Refresh();

                var reports = new quateto.TsuchihyoInput.Reports.RptHyokaKodoItiran();

                //タイトルごとに初期化されるので設定する。
                reports.TitleName = ___TITLE;

                // Per-item totals are taken from the print table, so the report header and body
                // come from the same data.
                var eachkantenTotalCount =
                    HyokaKodoItiranLogic.GetTotalCountEachOfKanten(_dtKodoPrintData);

                reports.MakeHeaderDetailObject(_kodoTypeData, eachkantenTotalCount, _CurrentSettingValues , _quatetoCache);

                //DSのDataを印刷データに格納
                reports.DataSource = _dtKodoPrintData;

                // Page settings are copied only when the caller passes them. The first build from
                // Printout passes null and keeps the report's defaults.
                if (PageSettings != null)
                {
                    SetPageSettings(reports, PageSettings);
                }
                reports.PageSettings.Margins.Top = 0.5f;
                reports.PageSettings.Margins.Bottom = 0.25f;

                //ActiveReportsの印刷プレビュー画面から「縮小して全体を印刷する」にチェックが
                //入って印刷された場合に、強制的に横に印刷されていまうのを防止する
                if (IsReduce)
                {
                    SetIsReduce(reports, PRINT_PAPER_SIZE.A4SIZE);
                }

                // Any exception while building is logged and null is returned instead of a
                // document.
                reports.Run();

                returnValue = reports.Document;
            }
            catch (ApplicationException ex)
            {
                LoggerWrap.Error(ex.Message, ex.StackTrace);
            }
            catch (Exception ex)
            {
                // エラーログ記録
                LoggerWrap.Warning(ex.Message,ex.StackTrace);
            }
            finally
            {
                // プログレスバーが起動していれば終了する
                if (loadProgres != null)
                {
                    try
                    {
                        loadProgres.Close();
                    }
                    catch (Exception ex)
                    {
                        LoggerWrap.Error(ex.Message, ex.StackTrace);
                    }
                    try
                    {
                        loadProgres.Dispose();
                    }
                    catch (Exception ex)
                    {
                        LoggerWrap.Error(ex.Message, ex.StackTrace);
                    }
                }
            }

            return returnValue;
        }
        
        /// <summary>
        /// 印刷プレビューに印刷書類を表示する。
        /// </summary>
        /// <param name="pageSettings"></param>
        /// <param name="isPreview"></param>
        /// <param name="isReduce"></param>
        /// <returns></returns>
        private GrapeCity.ActiveReports.Document.SectionDocument ReportPrintRequest(
            System.Drawing.Printing.PageSettings pageSettings, bool isPreview, bool isReduce)
        {
            // Rebuilds the document with the requested page settings each time the print window
            // asks, and shows it in the preview viewer only when isPreview is true.
            GrapeCity.ActiveReports.Document.SectionDocument ret = PreviewPrint(pageSettings, isReduce);

            if (isPreview)
            {
                this.CreatePreviewViewerDocument(ret);
            }

            return ret;
        }

        /// <summary>
        /// 印刷処理
        /// </summary>
        private void Printout()
        {
            GetPreview();

            // Fills the print header text with the class name and term name, each followed by "／".
            _CurrentSettingValues.PrintTestInfo = GetClassName + "／"
                + GetGakkiName + "／";
            
            using (FrmNonePrintRangePage win = new FrmNonePrintRangePage())
            {
                win.QuatetoCache = _quatetoCache;
                PrintCustomInfo.PdfSaveName = this.TitleName;
                win.PrintCustomInfo = PrintCustomInfo;
                win.PreviewCloseMode = false;
                // The window opens with a document built without page settings. Later reprints
                // with other settings come through the ReportPrintRequest callback hooked up next.
                win.ARDocument = PreviewPrint(null,false);
                win.ReportPrintRequest += new ReportPrintRequest(ReportPrintRequest);
                win.MyPrintDialog = _PrintDialog;
                // 印刷画面を表示
                win.ShowDialog();
            }
        }

        #endregion
        
        #region "単元判定"

        public override void AfterSubControllFilter()
        {
            // Sends the user to the settings page that InitializeRightNavi registered for the
            // right panel.
            RedirectSettingPage(_rightNavi, true, false, false);
        }

        protected void ugdRight_AfterExitEditMode(object sender, EventArgs e)
        {
            // Finishes a multi-cell edit by copying the final value of the active cell into each
            // cell recorded by ugd_KeyPress that has a label and is editable. A value that fails
            // the rating check clears the target instead. The list and the flag are then reset.
            if (this._isCellSelectMulti)
            {
                var grid = (UltraGrid)sender;
                foreach (var cell in this.selectedCells)
                {
                    if (cell.Column.RowLayoutColumnInfo.LabelPosition != LabelPosition.None &&
                        cell.Column.CellActivation == Activation.AllowEdit)
                    {
                        var target = grid.Rows[cell.Row.Index].Cells[cell.Column.Index];
                        if (_IsEffectiveGridActiveValue(cell, grid.ActiveCell.Text, false))
                        {
                            target.SetValue(grid.ActiveCell.Value, true);
                            ChangeFontColorOfABC(target);
                        }
                        else
                        {
                            target.SetValue(null, true);
                        }
                    }
                }
                this.selectedCells = new List<UltraGridCell>();
                _isCellSelectMulti = false;
            }
        }

        protected override void ContexMenuOfGrid_ItemClicked(object sender, ToolStripItemClickedEventArgs e)
        {
            try
            {
                // Menu items are matched by the names set in InitializeRightNavi. Paste and delete
                // recompute the totals, and the menu is hidden in the finally block, even after an
                // error.
                if (ActiveGrid != null)
                {
                    var targetGrid = ActiveGrid;
                    switch (e.ClickedItem.Name)
                    {
                        case "copy":
                            CopyMultiSelectedCellsOfGrid(targetGrid);
                            break;
                        case "past":
                            PastMultiSelectedCellsOfGrid(targetGrid, null);
                            UpdataAggregateGrid();
                            break;
                        case "del":
                            DeleteMultiSelectedCellsOfGrid(targetGrid);
                            UpdataAggregateGrid();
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
                GridContextMenuStrip.Hide();
            }
        }

        protected override void SetCellPastData(UltraGrid grid, int row, Infragistics.Win.UltraWinGrid.UltraGridColumn column, string value)
        {
            var columnKey = column.Key;

            // Paste hook for a single cell: rows beyond the grid, non-editable cells and JIDO_CD
            // are skipped. The value is converted to its 1/2/3 form and checked, and an empty or
            // invalid value is stored as null, so an invalid paste clears the cell.
            if (grid.Rows.Count <= row)
            {
                return;
            }

            UltraGridCell destinationGridCell = grid.Rows[row].Cells[columnKey];

            if (destinationGridCell.Activation != Activation.AllowEdit)
            {
                return;
            }
            //児童番号の貼り付けは未対応
            if (columnKey.Equals("JIDO_CD"))
            {
                return;
            }

            //略号は３or2 or 1に変換してから処理を行う
            value = ConvertValueTo123OrABC(value , DISP_KIGO_TYPE.NUMERIC_123);

            // 評価欄の値チェック
            if (_IsEffectiveGridActiveValue(destinationGridCell, value, false))
            {
                if (value == string.Empty)
                {
                    value = null;
                }
            }
            else
            {
                value = null;
            }

            destinationGridCell.SetValue(value, true);
        }

        protected override List<UltraGridColumn> GetColmunsFilterSelectedCell(List<UltraGridColumn> colms)
        {
            // Limits selection-based operations to visible, non-disabled HYOKA_ columns.
            return colms.Where(q => !q.Hidden && q.Key.StartsWith("HYOKA_") &&
                q.CellActivation != Activation.Disabled).ToList();
        }

        protected override void ReChangeFontColorOfABC(UltraGrid grid)
        {
            try
            {
                // Reapplies the A/B/C colours to every rating cell after bulk writes that do not
                // trigger InitializeRow. Errors are logged only.
                for (int i = 0; i < grid.Rows.Count(); i++)
                {
                    Infragistics.Win.UltraWinGrid.UltraGridRow row = grid.Rows[i];
                    foreach (Infragistics.Win.UltraWinGrid.UltraGridCell cell in row.Cells)
                    {
                        if (!cell.Column.Key.StartsWith("HEAD") && cell.Column.Key.Contains("HYOKA"))
                        {
                            ChangeFontColorOfABC(cell);
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                LoggerWrap.Warning(ex.Message, ex.StackTrace);
            }
        }

        #endregion

        #endregion

        #region dispose

        protected override void Dispose(bool disposing)
        {
            // Releases the designer container before the base disposal.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #endregion

        #region コンポーネント デザイナーで生成されたコード

        /// <summary>
        /// Creates only the container and the font-based scaling. The grids themselves come from
        /// the base class.
        /// </summary>
        private void InitializeComponent()
        {
            components = new System.ComponentModel.Container();
            this.AutoScaleMode = AutoScaleMode.Font;
        }

        #endregion

    }
}
