/*
 * Lets a user enter A, B or C ratings for a list of custom items, one row per pupil of the
 * selected class. The left grid shows each pupil's number, name and term cells, and the right grid
 * holds one editable column per item, keyed like HYOKA_<code>_<term>. Setup runs in a fixed order:
 * InitializeControl sets the XML path, InitializeLoadData reads the item list from it, SetupGrid
 * builds the columns from that list, and LoadGridData binds tables built from cached data. Typing,
 * double-clicks, the soft keyboard, the context menu and the right-navigation buttons all write
 * into the right grid, and most of them first pass CheckIsOfYouroku, which blocks cells that
 * cannot be edited. SaveData writes the bound table in a transaction and then refreshes the cache,
 * and printing, a plain Excel export and a school-system export all reuse the same tables.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net.Mime;
using System.Data;
using System.Drawing;
using System.Xml.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Forms;

using quateto.Common.Controls;
using quateto.Common.Controls.Main.Navi;
using quateto.Common.Misc;
using quateto.Common.Forms;
using zaltaZo.Data;
using zaltaZo.Common.Utils;
using zaltaZo.Common.Logics;
using zaltaZo.Data.Enums;
using Infragistics.Win.UltraWinGrid;
using Infragistics.Win;
using zaltaZo.Settei.Logics;
using zaltaZo.Data.Constants;
using zaltaZo.Data.Entities;
using zaltaZo.Base.Extensions;
using zaltaZo.Data.Models;
using quateto.TsuchihyoInput.Controls.Main.Navi;
using Infragistics.Win.UltraWinGrid.ExcelExport;
using Infragistics.Documents.Excel;
using System.Transactions;
using quateto.Settei.Logics;
using quateto.TsuchihyoInput.Logics;
using zaltaZo.TsuchihyoInput.Logics;
using quateto.TsuchihyoInput.Forms;
using quateto.TsuchihyoInput.Reports;
using System.ComponentModel;
using System.Drawing.Printing;
using GrapeCity.ActiveReports.Document;


namespace quateto.TsuchihyoInput.Controls.Main.Sub
{
    /// <summary>
    /// ugdRight is the input grid, and ugdLeft shows the pupil columns on the same row indexes
    /// beside it. ugdLeftDL is kept off screen as ugdExcel and is reused by both exports.
    /// </summary>
    public class HyokaKodoYourokuItiran : HyokaGakusyuBaseForExcelOutput
    {

        #region コンスタント定義
        private const string ___TITLE = "行動の記録(要録一覧)";
        #endregion

        private const int ___TEST_OTHER_CD = 1;  // 保存するテスト区分
        /// <summary>
        /// Separator of column keys such as HYOKA_3_99; getCountSplitColumns splits on it and keeps
        /// the first two parts to count distinct item columns.
        /// </summary>
        private const char ___INDEX_DELIMITER = '_';
        private const int ___LEFT_GRID_WIDTH = 152;
        /// <summary>
        /// Layout offsets used by SetupGrid and OnResize: the left grid starts at x=4, y=0, the
        /// right grid overlaps the left one by 2, and 4 is left free at the right edge of the
        /// panel.
        /// </summary>
        private const int ___GRID_LEFT_POSITION = 4;
        private const int ___GRID_TOP_POSITION = 0;
        private const int ___LEFT_RIGHT_SPACE_OFFSET = -2;
        private const int ___RIGHT_SPACE_OFFSET = 4;
        private const int ___BOTTOM_SPACE_OFFSET = 1;
        private const int ___TASSEI_TEST_TYPE = 22;  // 転出時の保存テスト区分
        #region 変数宣言
        /// <summary>
        /// Right navigation panel passed to the constructor. InitializeRightNavi configures its
        /// buttons, and its clicks arrive in OnRightNaviChanged as NaviEventArgs.
        /// </summary>
        private RightNaviHyoka _rightNavi;
        /// <summary>
        /// Item definitions read in InitializeLoadData. Each CUSTOM_TYPE_CD is matched against the
        /// middle part of HYOKA_ column keys to name the item for the soft keyboard, and the list
        /// feeds column building, printing and both exports.
        /// </summary>
        List<UserCustomKomokuData> _kodoTypeData;
        /// <summary>
        /// 各評価規準値を保存するリスト
        /// </summary>
        private List<AutoYourokuHyokaData> _yourokuHyokaKijyunData;

        /// <summary>
        /// 児童情報グリッドデータ(一覧計はなし)
        /// </summary>
        DataTable _dtJidoData;

        /// <summary>
        /// Table bound to ugdRight, so grid edits land here. SaveData writes it, ExcelOutPut and
        /// OutputForC4th copy it, and PreviewPrint computes its per-item totals from it.
        /// </summary>
        private DataTable _dtKodoGridData
        {
            get;
            set;
        }

        /// <summary>
        /// 印刷用グリッドにデータ設定（通常表示と異なり観点項目初期が0からなので）
        /// </summary>
        /// <returns></returns>
        private DataTable _dtKodoGridDataForPrint
        {
            // Filled only by PrintLoadData, which the print button handler runs just before
            // Printout. PreviewPrint uses it as the report's row source while the totals still
            // come from _dtKodoGridData.
            get;
            set;
        }

        /// <summary>
        /// 複数セル選択フラグ
        /// </summary>
        private bool _isCellSelectMulti = false;

        /// <summary>
        /// Editable cells that were selected when typing began on a multi-cell selection.
        /// ugd_KeyPress fills it, and ugdRight_AfterExitEditMode copies the typed value into each
        /// one and then replaces the list with an empty one.
        /// </summary>
        private List<UltraGridCell> selectedCells = new List<UltraGridCell>();

        /// <summary>
        /// Excel出力用グリッド
        /// </summary>
        private UltraGrid ugdExcel;

        /// <summary>
        /// Excel出力時の変換方法の選択肢
        /// </summary>
        private SelectItemData[] _xlsConvItems = new SelectItemData[]
        {
            new SelectItemData(){ KeyName = "1", ValueName = "ＡＢＣそのまま" },
            new SelectItemData(){ KeyName = "2", ValueName = "Ａのみ「○」（ＢＣは空白）" },
        };

        /// <summary>
        /// Excel出力時の変換方法の初期値
        /// </summary>
        private string _xlsConvDefaultValue = "1";

        /// <summary>
        /// Logic objects created once in the constructor; ExcelOutPutForKoumuRenkei creates a
        /// separate HyokaKodoYourokuItiranLogic of its own for reading the export settings.
        /// </summary>
        private HyokaKodoYourokuLogic HyokaKodoYourokuLogic;
        private HyokaKodoYourokuItiranLogic HyokaKodoYourokuItiranLogic;
        private SetteiKodoTypeLogic SetteiKodoTypeLogic;
        private SetteiAutoYourokuHyokaLogic SetteiAutoYourokuHyokaLogic;

        /// <summary>
        /// Created by InitializeComponent and disposed in Dispose.
        /// </summary>
        private System.ComponentModel.IContainer components = null;
        #endregion

        /// <summary>
        /// 作業用
        /// </summary>
        string _xmlPath;
        /// <summary>
        /// 作業用
        /// </summary>
        private XElement _xelmSettei;

        #region コンストラクタ

        /// <summary>
        /// コンストラクタ
        /// </summary>
        public HyokaKodoYourokuItiran(quateto.Common.Controls.Main.Navi.LeftNavi uctlLeftNavi,
                                        RightNaviHyoka uctlRightNavi)
        {
            // The logic objects are created before InitializeComponent and before any handler is
            // attached, so every handler below finds them set.
            HyokaKodoYourokuLogic = new HyokaKodoYourokuLogic(BLCLSID.HyokaKodoYourokuLogic);
            HyokaKodoYourokuItiranLogic = new HyokaKodoYourokuItiranLogic(BLCLSID.HyokaKodoYourokuItiranLogic);
            SetteiKodoTypeLogic = new SetteiKodoTypeLogic(BLCLSID.SetteiKodoTypeLogic);
            SetteiAutoYourokuHyokaLogic = new SetteiAutoYourokuHyokaLogic(BLCLSID.SetteiAutoYourokuHyokaLogic);

            InitializeComponent();

            // Relative paths of the custom export settings; ExcelOutPutForKoumuRenkei combines
            // SettingXmlPath with the user report folder to look for a custom layout file.
            SettingXmlPath = "reports\\youroku\\excel\\setting_yourokuitiran_excelout.xml";
            SettingFolderPath = "\\reports\\youroku\\excel";
            
            _useCacheModeType = CACHE_MODE_TYPE.TSUCHIHYO;
            // ugdLeftDL is renamed and kept invisible as the export grid: ExcelOutPut binds a copy
            // of the table to it, and OutputForC4th hands it to the export logic.
            ugdExcel = ugdLeftDL;
            ugdExcel.Name = "ugdExcel";
            ugdExcel.Visible = false;
            // With this flag false, InitializeLeftNavi and OnLeftNaviChanged run their navigation
            // logic; both skip it when the flag is true.
            IsUnderDevelopmentFunc = false ;
            //page title
            this.TitleName = "行動の記録（要録一覧）";
            _leftNavi = uctlLeftNavi;
            _rightNavi = uctlRightNavi;
            //要録一覧表ボタンのハイライト表示処理において、
            //指定画面IDのボタンを自動で選択状態に切り替えるままでは不具合が発生してしまうため、
            //後処理の画面に合わせた情報を送っておく。
            _rightNavi.subPageCode = 507;
            SetIsUsePastMultiLineMode(false);
            // A new, empty context menu; InitializeRightNavi fills it with copy, paste and delete
            // items through CreateContexMenuOfGrid.
            GridContextMenuStrip = new System.Windows.Forms.ContextMenuStrip();
            // PrintDialogインスタンス生成
            _PrintDialog = new System.Windows.Forms.PrintDialog();
            // Handlers are attached to the grid controls once here; SetupGrid only swaps data
            // sources and columns, so these subscriptions stay in place across reloads.
            this.Resize += new EventHandler(this.OnResize);
            this.LeftNaviChanged += new EventHandler(this.OnLeftNaviChanged);
            this.RightNaviChanged += new EventHandler(this.OnRightNaviChanged);
            this.UpdateData += new EventHandler(OnUpdateData);
            ugdLeft.AfterRowRegionScroll +=new RowScrollRegionEventHandler(ugdLeft_AfterRowRegionScroll);
            ugdLeft.AfterCellActivate += new EventHandler(this.ugdLeft_AfterCellActivate);
            ugdRight.AfterRowRegionScroll += new RowScrollRegionEventHandler(ugdRight_AfterRowRegionScroll);
            ugdRight.AfterCellActivate += new EventHandler(this.ugdRight_AfterCellActivate);
            ugdRight.KeyPress += new KeyPressEventHandler(this.ugd_KeyPress);
            ugdRight.KeyDown += new KeyEventHandler(this.ugd_KeyDown);
            ugdRight.Enter += new EventHandler(ugdRight_Enter);
            ugdRight.DoubleClickCell += new DoubleClickCellEventHandler(ugd_DoubleClickCell);
            // AfterCellUpdate marks the screen as edited, BeforeCellActivate and
            // BeforeCellDeactivate highlight and reset the matching left-grid cells, and
            // AfterExitEditMode copies a typed value into the other selected cells.
            ugdRight.AfterCellUpdate += new Infragistics.Win.UltraWinGrid.CellEventHandler(ugdRight_AfterCellUpdate);
            ugdRight.BeforeCellActivate += new CancelableCellEventHandler(ugdRight_BeforeCellActivate);
            ugdRight.BeforeCellDeactivate += new System.ComponentModel.CancelEventHandler(ugdRight_BeforeCellDeactivate);
            ugdRight.InitializeRow += new InitializeRowEventHandler(ugd_InitializeRow);
            ugdRight.MouseDown += new MouseEventHandler(base.DoMouseDown_ContextMenuStrip);
            ugdRight.AfterExitEditMode += new EventHandler(this.ugdRight_AfterExitEditMode);
        }



        #endregion

        #region ユーザ処理

        /// <summary>
        /// このコントロールを初期化
        /// </summary>
        public override void InitializeControl()
        {
            try
            {
                // _xmlPath must be set here before InitializeLoadData reads the item definitions
                // from it, which is why InitialaizeClassControl runs this method first.
                _xmlPath = SetteiKodoTypeLogic.GetXMLPathOfYourokuHyokaItemSetting("setting_kodotype_youroku.xml");
                // Cursor direction and term display come from the navigation radio buttons:
                // rbtnMoveCursor_1 checked gives RIGHT and anything else gives DOWN;
                // rbtnDispGakkiAll_1 checked gives GAKKI_ALL and otherwise YOUROKU_ONLY.
                _CurrentSettingValues.CursorMove = _rightNavi.rbtnMoveCursor_1.IsChecked == true ? (byte)CURSOR_MOVE.RIGHT : (byte)CURSOR_MOVE.DOWN;
                _CurrentSettingValues.DispGakkiAll = _rightNavi.rbtnDispGakkiAll_1.IsChecked == true ? DISP_GAKKI_ALL.GAKKI_ALL : DISP_GAKKI_ALL.YOUROKU_ONLY;
                // The sub panel is hidden and docking is removed because SetupGrid and OnResize
                // place both grids by explicit coordinates.
                pnlSubControl.Visible = false;
                ugdLeft.Dock = ugdRight.Dock = DockStyle.None;
                // InterruptMode false makes InitializeRightNavi show the return button.
                InterruptMode = false;

                // SetCurrentSettingValues runs before and after _TitleInfoItems is set to the
                // single class entry, and the title is built from that one entry.
                SetCurrentSettingValues();
                _TitleInfoItems = new int[] { (int)LEFTNAVI_TYPE.CLASS };
                SetCurrentSettingValues();
                _CurrentSettingValues.TestOtherCd = 1;
                UpdateTitle(this.TitleName, MakeTitleInfo(_TitleInfoItems));

                // The lock symbols shown come from the list the logic derives from the current
                // DataLock setting.
                UpdateDataLockSymbol(HyokaKodoYourokuItiranLogic.GetDataLockList(_CurrentSettingValues.DataLock));
                // 自動評価計算中の場合は、反映の矢印を表示する
                _rightNavi.dispIsAutoCalc.Visibility = _CurrentSettingValues.IsAutoYourokuHyoka ? System.Windows.Visibility.Visible : System.Windows.Visibility.Collapsed;
            }
            catch (Exception ex)
            {
                // Errors are logged and shown but not rethrown, so a failed initialization leaves
                // the screen open with whatever was set so far.
                LoggerWrap.Error(ex.Message, ex.StackTrace);
                ShowExceptionMessage(ex);
            }
        }

        /// <summary>
        /// 左ナビゲーションの初期化を行う
        /// </summary>
        public override void InitializeLeftNavi()
        {
            if(IsUnderDevelopmentFunc == false){
                // suspendMode is set for the duration of the changes and cleared before the grade
                // is reset; in between, only the class selector stays visible and the other
                // selectors are collapsed.
                _leftNavi.suspendMode = true;
                _leftNavi.HideTangenListBox = true;
                _leftNavi.InitTangenListBox();
                _leftNavi.grdGakunen.Visibility = System.Windows.Visibility.Collapsed;
                _leftNavi.grdClass.Visibility = System.Windows.Visibility.Visible;
                _leftNavi.grdKyoka.Visibility = System.Windows.Visibility.Collapsed;
                _leftNavi.grdGakki.Visibility = System.Windows.Visibility.Collapsed;
                _leftNavi.grdTangen.Visibility = System.Windows.Visibility.Collapsed;
                _leftNavi.grdJido.Visibility = System.Windows.Visibility.Collapsed;
                _leftNavi.EnableKyokaListBox();
                _leftNavi.HasNenkanGakkiListBox(true);
                _leftNavi.suspendMode = false;
                _leftNavi.ResetGakunenOfCurrentClass();
            }
        }

        /// <summary>
        /// 右ナビゲーションの初期化を行う
        /// </summary>
        public override void InitializeRightNavi()
        {
            // Same pattern as the left navigation: suspendMode is set, the panel is reinitialized,
            // and then each function is shown or collapsed for this screen.
            _rightNavi.suspendMode = true;
            _rightNavi.InitializeRightNavi();
            _rightNavi.fncSave.Visibility = System.Windows.Visibility.Visible;
            _rightNavi.fncPrint.Visibility = System.Windows.Visibility.Visible;
            _rightNavi.fncInputType.Visibility = System.Windows.Visibility.Visible;
            _rightNavi.fncMiniKeybord.Visibility = System.Windows.Visibility.Visible;
            _rightNavi.fncSettei.Visibility = System.Windows.Visibility.Visible;
            _rightNavi.fncReadBunrei.Visibility = System.Windows.Visibility.Collapsed;
            _rightNavi.fncAddBunreiAll.Visibility = System.Windows.Visibility.Collapsed;
            _rightNavi.fncAddBunreiSelect.Visibility = System.Windows.Visibility.Collapsed;
            _rightNavi.fncOutputExcel.Visibility = System.Windows.Visibility.Visible;
            _rightNavi.fncOutputKoumuRenkei.Visibility = System.Windows.Visibility.Visible;
            _rightNavi.fncSetteiKomoku.Visibility = System.Windows.Visibility.Collapsed;
            _rightNavi.fncSetteiYourokuHyoka.Visibility = System.Windows.Visibility.Visible;
            _rightNavi.fncGridControl.Visibility = System.Windows.Visibility.Visible;
            _rightNavi.btnClearData.Visibility = System.Windows.Visibility.Visible;
            _rightNavi.btnCopyData.Visibility = System.Windows.Visibility.Collapsed;
            _rightNavi.btnFromEmpty.Visibility = System.Windows.Visibility.Visible;
            _rightNavi.btnToEmpty.Visibility = System.Windows.Visibility.Visible;
            _rightNavi.btnSmallCopyData.Visibility = System.Windows.Visibility.Collapsed;
            _rightNavi.btnSmallPastData.Visibility = System.Windows.Visibility.Collapsed;
            _rightNavi.fncSoftKeybord.Visibility = System.Windows.Visibility.Visible;
            _rightNavi.fncDispGakkiAll.Visibility = System.Windows.Visibility.Visible;
            _rightNavi.SetSetteiPage = SETTEI_PAGE_CD.KODO_TYPE;  //要録一覧（行動の記録）

            // 戻るボタン表示切替
            if (InterruptMode)
            {
                _rightNavi.btnReturn.Visibility = System.Windows.Visibility.Collapsed;
            }
            else
            {
                _rightNavi.btnReturn.Visibility = System.Windows.Visibility.Visible;
            }

            // The mini keyboard buttons are relabelled as A, B, C and their fill-all variants;
            // their clicks come back to OnRightNaviChanged as MARUBATU_INPUT events with a numeric
            // eventValue.
            _rightNavi.txtMiniKeybordSubject.Text = "ＡＢＣ入力";
            _rightNavi.btnMaru.Content = "Ａ";
            _rightNavi.btnMaruAll.Content = "全Ａ";
            _rightNavi.btnSankaku.Content = "Ｂ";
            _rightNavi.btnSankakuAll.Content = "全Ｂ";
            _rightNavi.btnBatu.Content = "Ｃ";
            _rightNavi.btnBatuAll.Content = "全Ｃ";
            _rightNavi.rbtnInputType_1.Content = "個人別";
            _rightNavi.rbtnInputType_2.Content = "一覧表";
            _rightNavi.rbtnInputType_4.IsChecked = true;

            _rightNavi.suspendMode = false;

            //ここからコンテキストメニューの作成（生成のみ。入力可否のフィルタは別で実施）
            ContextMenuItems[] contextMenuItem = new ContextMenuItems[]
            { 
                new ContextMenuItems(){NAME = "copy", TEXT = "コピー", IS_USE = true},
                new ContextMenuItems(){NAME = "past", TEXT = "貼り付け", IS_USE = true},
                new ContextMenuItems(){NAME = "del", TEXT = "削除", IS_USE = true},
                
            };
            // The item names copy, past and del are the keys that ContexMenuOfGrid_ItemClicked
            // switches on, so renaming one here needs the same change there.
            base.CreateContexMenuOfGrid(contextMenuItem.ToList());
        }

        /// <summary>
        /// 画面初期化処理
        /// 他の画面から復帰の場合、呼び出されない。
        /// </summary>
        public override void InitialaizeClassControl()
        {
            try
            {
                // The order matters: InitializeControl sets the XML path and settings that the
                // navigation setup and later data loads depend on.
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
        /// 他の画面から復帰した場合の初期化処理
        /// </summary>
        public override void InitialaizeReturnControl()
        {
            // Unlike InitialaizeClassControl, this reruns the load path (navigation, settings,
            // item definitions, columns and data) without resetting the right navigation or the
            // control settings.
            InitializeLeftNavi();
            SetCurrentSettingValues();
            InitializeLoadData();
            PreLoadData();
            SetupGrid();
            LoadData();

            // 自動評価の設定画面から戻った場合は、要録の評価を再計算する
            if (_CurrentSettingValues.IsAutoYourokuHyoka
                && _CurrentSettingValues.DispGakkiAll == DISP_GAKKI_ALL.GAKKI_ALL
                && _quatetoCache.ClassObjectName == "SetteiAutoYourokuHyoka"
                && ShowYesNoMessage("すべての要録の評価を自動計算しますが、" + Environment.NewLine + "よろしいでしょうか？"))
            {
                LoadData();
                SetteiAutoYourokuHyokaLogic.SetAutoReCalcOfYourokuHyokaValue(ugdRight, _kodoTypeData
                                                                            , _yourokuHyokaKijyunData, _CurrentSettingValues);
            }
        }
        
        #region LeftNavi, RightNavi
        /// <summary>
        /// 左のナビ変更のイベントをオーバーライドする
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void OnLeftNaviChanged(object sender, EventArgs e)
        {
            if(IsUnderDevelopmentFunc == false){
                // Settings are refreshed first, so the reinitialization below reads the newly
                // selected class or term.
                SetCurrentSettingValues();
                
                NaviEventArgs nav = (NaviEventArgs)e;
                switch (nav.eventCommand)
                {
                    // A class change rebuilds everything: control and navigation setup, item
                    // definitions, columns and data. A term change only reloads the definitions,
                    // the columns and the data.
                    case (int)LEFTNAVI_EVENT_TYPE.CLASS_CHANGE:
                        InitialaizeClassControl();
									InitializeLoadData();
									SetupGrid();
									LoadGridData();
                        break;

                    case (int)LEFTNAVI_EVENT_TYPE.GAKKI_CHANGE:
                        InitializeLoadData();
                        SetupGrid();
                        LoadGridData();
                        break;

                    default:
                        break;
                }
            }
            // The title is refreshed for every left navigation event, including those that match
            // no case and those skipped by the flag.
            UpdateTitle(this.TitleName, MakeTitleInfo(_TitleInfoItems));
        }
        /// <summary>
        /// 右のナビ変更のイベントをオーバーライドする
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void OnRightNaviChanged(object sender, EventArgs e)
        {
            // Each command below is tested in its own if block, and only this first block needs an
            // active cell. Mini keyboard input is ignored unless the active cell is editable and
            // its column key contains HYOKA_.
            if ((ugdRight.ActiveCell != null) &&
                (((NaviEventArgs)e).eventCommand == (int)RIGHTNAVI_HYOKA_EVENT_TYPE.MARUBATU_INPUT))
            {
                // 入力欄の選択チェック
                if (CheckIsOfYouroku(ugdRight, true))
                {
                    return;
                }

                if (ugdRight.ActiveCell.Column.Key.Contains("HYOKA_") == false)
                {
                    return;
                }
                // eventValue is mapped to an index into Constants.HYOKA_TYPE_NAME: 1→3, 2→1, 3→2,
                // 4→4, 5→5 and 8→6, and any other value leaves index 0. For example, eventValue 3
                // writes HYOKA_TYPE_NAME[2].
                int hyokaTypeCode = 0;
                switch (((NaviEventArgs)e).eventValue)
                {
                    case 1:
                        hyokaTypeCode = 3;
                        break;
                    case 4:
                        hyokaTypeCode = 4;
                        break;
                    case 3:
                        hyokaTypeCode = 2;
                        break;
                    case 8:
                        hyokaTypeCode = 6;
                        break;
                    case 2:
                        hyokaTypeCode = 1;
                        break;
                    case 5:
                        hyokaTypeCode = 5;
                        break;
                }
                string inputData = Constants.HYOKA_TYPE_NAME[hyokaTypeCode];

                // Values below COMMON_MARU_ZEN are treated as one value for the selected cells,
                // and the rest as fill buttons. This relies on the numeric order of MARUBATU_TYPE.
                if (((NaviEventArgs)e).eventValue < (int)MARUBATU_TYPE.MARU_ALL)
                {
                    // 入力欄の選択チェック
                    if (CheckIsOfYouroku(ugdRight, true))
                    {
                        return;
                    }

                    // Single-value buttons write into every selected cell through
                    // PastMultiSelectedCellsOfGrid and then move the cursor on, as a typed key
                    // does.
                    PastMultiSelectedCellsOfGrid(ugdRight, inputData);
                    _MoveCursor();
                }
                else
                {
                    // 列カーソル移動モード
                    if (_CurrentSettingValues.CursorMove == (byte)CURSOR_MOVE.DOWN)
                    {
                        // With downward cursor movement, a fill button writes the value into the
                        // active column of every row. With rightward movement, it fills every
                        // editable HYOKA_ cell of the active row, so the fill direction follows
                        // the cursor setting.
                        string colKey = ugdRight.ActiveCell.Column.Key;
                        foreach (var row in ugdRight.Rows)
                        {
                            // 入力欄の選択チェック
                            if (CheckIsOfYouroku(ugdRight, false))
                            {
                                continue;
                            }

                            row.Cells[colKey].Value = inputData;
                        }
                    }
                    // 行カーソル移動モード
                    else
                    {
                        // 入力欄の選択チェック
                        if (CheckIsOfYouroku(ugdRight, true))
                        {
                            return;
                        }

                        foreach (var cell in ugdRight.ActiveRow.Cells)
                        {                            
                            // Only editable HYOKA_ cells of the row are filled, so the locked term
                            // columns keep their values.
                            if (cell.Column.Key.Contains("HYOKA_") && cell.Activation == Activation.AllowEdit)
                            {
                                inputData = Constants.HYOKA_TYPE_NAME[hyokaTypeCode];
                                cell.Value = inputData;
                            }
                        }
                    }
                }
            }

            // 全体･単元ボタン押下時の処理
            if (((NaviEventArgs)e).eventCommand == (int)RIGHTNAVI_HYOKA_EVENT_TYPE.DO_RECALC)
            {
                // 自動評価計算中であれば
                if (_CurrentSettingValues.IsAutoYourokuHyoka && ShowYesNoMessage("すべての要録の評価を自動計算しますが、" + Environment.NewLine + "よろしいでしょうか？"))
                {
                    // The recalculation needs the user's confirmation and is skipped entirely when
                    // automatic evaluation is off.
                    SetteiAutoYourokuHyokaLogic.SetAutoReCalcOfYourokuHyokaValue(ugdRight, _kodoTypeData
                                                                                , _yourokuHyokaKijyunData, _CurrentSettingValues);
                }
            }

            // 設定画面からの移動
            if (((NaviEventArgs)e).eventCommand == (int)RIGHTNAVI_COMMON_EVENT_TYPE.RETURN)
            {
                // Returning from a settings page with unsaved edits: a failed save cancels the
                // reload so the edits stay on screen, and declining the save clears IsEdit so the
                // reload discards them.
                if (this.IsEdit)
                {
                    if (this.ShowYesNoMessage("データが変更されております。保存しますか？"))
                    {
                        if (!this.SaveData(false))
                        {
                            // 保存失敗した場合は、移動しない
                            return;
                        }
                    }
                    else
                    {
                        // 編集データを破棄するので編集状態を解除しておく
                        IsEdit = false;
                    }
                }

                // SetupGrid detaches the data and rebuilds the columns from _kodoTypeData before
                // LoadGridData binds fresh tables from the cache.
                SetupGrid();
                LoadGridData();
            }

            // 印刷ボタン押下時の処理
            if (((NaviEventArgs)e).eventCommand == (int)RIGHTNAVI_COMMON_EVENT_TYPE.PRINT)
            {
                // 未分割学年が選択されている場合
                if (IsNotEntryJido())
                {
                    // 何もしない
                }
                else
                {
                    // Print data is rebuilt from the cache rather than from the grid, so edits are
                    // offered for saving first; declining still prints, but only the cached
                    // values.
                    if (this.IsEdit)
                    {
                        if (this.ShowYesNoMessage("データが変更されております。保存しますか？"))
                        {
                            if (!this.SaveData(false))
                            {
                                return;
                            }
                        }
                    }
                    // PrintLoadData must run before Printout so that _dtKodoGridDataForPrint holds
                    // data for PreviewPrint.
                    PrintLoadData();
                    Printout();
                }
            }

            // 未登録ボタンクリック時
            if (((NaviEventArgs)e).eventCommand == (int)RIGHTNAVI_COMMON_EVENT_TYPE.CLEAR_DATA)
            {
                // 入力欄の選択チェック
                if (CheckIsOfYouroku(ugdRight, true))
                {
                    return;
                }

                // This clears only the active pupil's row and asks for its own confirmation.
                _ClearAllHyokaData();
            }

            // 全て評価Bボタンクリック時
            if (((NaviEventArgs)e).eventCommand == (int)RIGHTNAVI_COMMON_EVENT_TYPE.FROM_EMPTY)
            {
                // Fills every empty, editable HYOKA_ cell in all rows with B.
                _PutDataFromEmpty("B");
            }

            // すべて未登録ボタンクリック時
            if (((NaviEventArgs)e).eventCommand == (int)RIGHTNAVI_COMMON_EVENT_TYPE.TO_EMPTY)
            {
                // Clears the B values after a confirmation; see _PutDataToEmpty.
                _PutDataToEmpty();
            }

            // ソフトキーボードへ移動
            if (((NaviEventArgs)e).eventCommand == (int)RIGHTNAVI_COMMON_EVENT_TYPE.SOFT_KEYBORD)
            {
                // The soft keyboard opens in alphabet mode with both cursor directions offered,
                // and then receives the pupil and item names of the current cell.
                var soft_type = new CURSOR_MOVE[] { CURSOR_MOVE.RIGHT, CURSOR_MOVE.DOWN };
                ShowSoftKeyWindow(SOFTKEYBORD_MODE.ALPHABET, false, soft_type);

                SendSoftKeybordParams(ugdRight);
            }

            // Excel出力ボタンが押下された場合
            if (((NaviEventArgs)e).eventCommand == (int)RIGHTNAVI_COMMON_EVENT_TYPE.EXCEL)
            {
                // Both exports are skipped when IsNotEntryJido returns true, just as printing is.
                if (IsNotEntryJido() == false)
                {
                    ExcelOutPut();
                }
            }

            if (((NaviEventArgs)e).eventCommand == (int)RIGHTNAVI_COMMON_EVENT_TYPE.KOUMU_RENKEI)
            {
                if (IsNotEntryJido() == false)
                {
                    ExcelOutPutForKoumuRenkei();
                }
            }

        }
        #endregion

        /// <summary>
        /// フォーカス取得時に先頭セルをアクティブにする
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void ugdRight_Enter(object sender, EventArgs e)
        {
            try
            {
                UltraGrid grid = ugdRight;
                // Cellがnullかつ行が一つ以上あれば
                if (grid.Rows.Count > 0 && grid.ActiveCell == null)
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
        /// グリッドの行初期化時
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void ugd_InitializeRow(object sender, InitializeRowEventArgs e)
        {
            // Row初期化時のイベントは、初回、Dataset変更時、SortComparer変更時に行われる。

            // 再初期化でない場合
            if (!e.ReInitialize)
            {
                // On first initialization, every cell whose key neither starts with HEAD nor ends
                // with _99 is made read-only and painted DATALOCK_COLOR; for example, HYOKA_3_99
                // stays editable while HYOKA_3_1 is locked. Reinitialization skips this step.
                foreach (UltraGridCell cell in e.Row.Cells)
                {
                    // 「評価」「中評価」のみ入力可(それ以外はReadOnly化して、色付け)
                    if (!(cell.Column.Key.StartsWith("HEAD")
                        || cell.Column.Key.EndsWith("_99")))
                    {
                        cell.Activation = Activation.NoEdit;
                        cell.Appearance.BackColor = Constants.DATALOCK_COLOR;
                    }
                }
            }

            // Font colours of the rating cells are refreshed on every initialization,
            // reinitialization included, so the colouring follows the current values.
            foreach (UltraGridCell cell in e.Row.Cells)
            {
                if (!cell.Column.Key.StartsWith("HEAD") && cell.Column.Key.Contains("HYOKA"))
                {
                    ChangeFontColorOfABC(cell);
                }
            }
        }

        private void ugd_DoubleClickCell(object sender, DoubleClickCellEventArgs e)
        {
            try
            {
                // A null value ends the handler, so a cell that has never been filled does not
                // start the cycle, while an empty string does.
                if (e.Cell.Value == null)
                {
                    return;
                }

                UltraGrid grid = (UltraGrid)sender;
                // Cells that are not editable are left unchanged.
                if (grid.ActiveCell.Activation != Activation.AllowEdit)
                {
                    return;
                }

                // 行動の記録の場合
                if (e.Cell.Column.Key.StartsWith("HYOKA_"))
                {
                    // Each double-click steps A→B→C→empty→A. Any other text, an empty string or a
                    // digit included, becomes A.
                    string nextValue = e.Cell.Value.ToNullOrString(); ;
                    string toValue = "";
                    switch (nextValue)
                    {
                        case "A": 
                            toValue = "B"; 
                            break;
                        case "B": 
                            toValue = "C";
                            break;
                        case "C": 
                            toValue = ""; 
                            break;
                        default: 
                            toValue = "A"; 
                            break;
                    }
                    e.Cell.Value = toValue;
                }
            }
            catch (Exception ex)
            {
                LoggerWrap.Error(ex.Message, ex.StackTrace);
                ShowExceptionMessage(ex);
            }
        }

        private void ugd_KeyPress(object sender, KeyPressEventArgs e)
        {
            const string ERR_MSG = "A・B・C，3・2・1の何れかの値を入力してください";

            UltraGrid grid = (UltraGrid)sender;
            try
            {
                if (grid.ActiveCell == null)
                {
                    return;
                }

                // Ctrlキー +　CとV以外
                if (!_isKeyPressOnCtrlKey)
                {
                    // 入力欄の選択チェック
                    if (CheckIsOfYouroku(grid, true))
                    {
                        return;
                    }
                }

                // Only HYOKA_ columns take typed ratings; other keys return without setting
                // Handled, so the grid's default handling applies.
                if (!grid.ActiveCell.Column.Key.StartsWith("HYOKA_"))
                {
                    return;
                }

                //グリッドが入力可 かつ アクティブセルの列が入力可でないと処理を実行しない
                if (grid.Rows.Band.Columns[grid.ActiveCell.Column.Key].CellActivation != Activation.AllowEdit)
                {
                    return;
                }

                // Enter moves the cursor and leaves the value unchanged.
                if (e.KeyChar == '\r')
                {
                    _MoveCursor();
                }
                else if (Char.IsLetterOrDigit(e.KeyChar))
                {
                    // Digits and letters map to ratings: 3, A or a give A; 2, B or b give B; 1, C
                    // or c give C. Any other letter or digit, such as 4 or D, shows the error
                    // message and is swallowed.
                    string value = null;
                    switch (e.KeyChar)
                    {
                        case '3':
                        case 'A':
                        case 'a':
                            value = "A"; break;
                        case '2':
                        case 'B':
                        case 'b':
                            value = "B"; break;
                        case '1':
                        case 'C':
                        case 'c':
                            value = "C"; break;
                    }
                    if (value != null)
                    {
                        // When the key would start editing, the selection is recorded first: with
                        // more than one selected cell, each editable one goes into selectedCells
                        // for ugdRight_AfterExitEditMode to fill later.
                        if (IsKeyPressCanEnterEditMode(grid, e))
                        {
                            _isCellSelectMulti = grid.Selected.Cells.Count > 1;

                            // 選択セルを登録
                            if (_isCellSelectMulti)
                            {
                                foreach (var row in grid.Selected.Cells)
                                {
                                    if (row.Activation == Activation.AllowEdit)
                                    {
                                        selectedCells.Add(row);
                                    }
                                }
                            }

                            DoEnterEditMode(grid, e);
                        }
                        // The mapped value is written and then the cursor moves, so the checks
                        // below look at the newly active cell.
                        DoInputCellValue(grid, value.ToUpper());
                        _MoveCursor();
                        // The key is marked handled in both branches so the raw character is not
                        // typed into the cell as well; with a value present, all of the new cell's
                        // text is selected so the next key replaces it.
                        if (grid.ActiveCell.Value != null)
                        {
                            if (String.IsNullOrEmpty(grid.ActiveCell.Value.ToString()))
                            {
                                e.Handled = true;
                            }
                            else
                            {
                                {
                                    e.Handled = true;
                                    grid.ActiveCell.Value = grid.ActiveCell.Value;
                                    grid.ActiveCell.SelectAll();
                                }

                            }
                        }
                    }
                    else
                    {
                        ShowNotifyErrorMessage(ERR_MSG);
                        e.Handled = true;
                    }
                }
                else
                {
                    // Control characters such as Backspace pass through to the grid, while any
                    // other symbol is swallowed.
                    if (Char.IsControl(e.KeyChar))
                    {
                        return;
                    }
                    e.Handled = true;
                }
            }
            catch (Exception ex)
            {
                // Failures here are only logged as warnings, and no message is shown.
                LoggerWrap.Warning(ex.Message, ex.StackTrace);
            }
        }

        private void ugd_KeyDown(object sender, KeyEventArgs e)
        {
            try
            {
                UltraGrid grid = (UltraGrid)sender;
                // Cursor keys go to the base helper first. Ctrl+A, Ctrl+C and Ctrl+V then set
                // _isKeyPressOnCtrlKey so the KeyPress that follows skips the CheckIsOfYouroku
                // test.
                SetActionCursorKeyOfGrid(grid, e);
                switch (e.KeyData)
                {
                    case Keys.A | Keys.Control:
                        SelectCellAllOfGrid(grid);

                        _isKeyPressOnCtrlKey = true;
                        e.Handled = true;
                        break;

                    case Keys.C | Keys.Control:
                        CopyMultiSelectedCellsOfGrid(grid);

                        _isKeyPressOnCtrlKey = true;
                        e.Handled = true;
                        break;

                    case Keys.V | Keys.Control:
                        PastMultiSelectedCellsOfGrid(grid, null);

                        _isKeyPressOnCtrlKey = true;
                        e.Handled = true;
                        break;

                    // Delete clears the selected cells through the base helper; Ctrl+B is matched
                    // but does nothing.
                    case Keys.Delete:
                        DeleteMultiSelectedCellsOfGrid(grid);
                        e.Handled = true;
                        break;

                    case Keys.B | Keys.Control:

                        break;
                }
            }
            catch (Exception ex)
            {
                LoggerWrap.Error(ex.Message, ex.StackTrace);
            }
        }

        /// <summary>
        /// カーソルの移動
        /// </summary>
        private void _MoveCursor()
        {
            UltraGrid grid = ugdRight;
            // Rows range from 0 to Rows.Count-1, so with no rows the maximum is -1.
            int rowMaxIndex = grid.Rows.Count;

            int rowMinIndex = 0;
            int rowMaxCount = rowMaxIndex - 1;
            int colMinIndex = 0;
            // Candidate columns leave out label-only columns and HEAD_ columns, and trailing
            // hidden ones are trimmed. With five candidates whose last two are hidden, colMaxIndex
            // goes 4→3→2 and stops at visible index 2; index 0 is never trimmed because the loop
            // ends at i>0.
            UltraGridColumn[] columnsCollection = base.GetColumnsCollectionArray(grid.DisplayLayout.Bands[0].Columns);
            //lockBgColor色の列にカーソルがあわないようにする
            UltraGridColumn[] arrHyoukaEditColumns = columnsCollection.Where(q => q.RowLayoutColumnInfo.LabelPosition != Infragistics.Win.UltraWinGrid.LabelPosition.LabelOnly 
                && !q.Key.StartsWith("HEAD_")).ToArray();
            //Hiddenとなってる科目があるとその列にカーソルが移動してしまうので、通さないようにする
            int colMaxIndex = arrHyoukaEditColumns.Count() - 1;
            for (int i = colMaxIndex; i > 0; i--)
            {
                if (!arrHyoukaEditColumns[i].Hidden)
                {
                    break;
                }
                colMaxIndex--;
            }

            // The cursor direction byte from the settings makes GetNextMoveCell step right or down
            // within these bounds.
            int sKind = _CurrentSettingValues.CursorMove;

            grid.ActiveCell = base.GetNextMoveCell(ugdRight, rowMinIndex, rowMaxCount, colMinIndex, colMaxIndex, sKind);

            // The new cell is put into edit mode and taken out again at once, so it ends up active
            // but not in edit mode.
            grid.PerformAction(UltraGridAction.EnterEditMode, false, false);
            grid.PerformAction(UltraGridAction.ExitEditMode, false, false);
        }

        /// <summary>
        /// 自身の処理、右クリックからのカット
        /// </summary>
        protected override void ugdRight_AfterCellActivate(object sender, EventArgs e)
        {
            try
            {
                UltraGrid grid = (UltraGrid)sender;
                // The soft keyboard gets the new cell's pupil and item before the base handler
                // runs, and errors there are logged without stopping the base call.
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
        /// ソフトキーボードに状況パラメータを送る
        /// </summary>
        /// <param name="grid"></param>
        private void SendSoftKeybordParams(UltraGrid grid)
        {
            // ソフトキーボードが無い場合
            if (_softKeyWindow == null)
            {
                return;
            }

            if (!SetInitialCellPosition(grid, "HYOKA_"))
            {
                return;
            }

            // The pupil code is parsed from the row's JIDO_CD text and looked up in the cached
            // pupil list; with no match, the name on the keyboard is left as it was.
            int jidoCd = int.Parse(grid.ActiveCell.Row.Cells["JIDO_CD"].Text);
            JidoData jidoData = this.GetCacheOfJidoData.Where(q => q.JIDO_CD == jidoCd).FirstOrDefault();
            if (jidoData != null)
            {
                _softKeyWindow.SetJidoName(jidoData.JIDO_NAME_BANGO);
            }

            string name = "";
            if (grid.ActiveCell.Column.Key.StartsWith("HYOKA_"))
            {
                // A key such as HYOKA_3_99 splits into three parts, and the middle part, 3, is
                // matched against CUSTOM_TYPE_CD to find the item name. A key with a different
                // part count, or a code not in _kodoTypeData, sends an empty name.
                string[] items = grid.ActiveCell.Column.Key.Split('_');
                if (items.Count() == 3)
                {
                    int hyokaCd = int.Parse(items[1]);
                    UserCustomKomokuData kodoData = _kodoTypeData.Where(q => q.CUSTOM_TYPE_CD == hyokaCd).FirstOrDefault();
                    if (kodoData != null)
                    {
                        name = kodoData.CUSTOM_TYPE_NAME;
                    }
                }
            }
            else if (grid.ActiveCell.Column.Key.StartsWith("KANITAI_HANTEI"))
            {
                name = "単元総合";
            }

            _softKeyWindow.SetKantenName(name);
        }

        /// <summary>
        /// データ更新イベント
        /// </summary>
        private void ugdRight_AfterCellUpdate(object sender, CellEventArgs e)
        {
            // Only real changes mark the screen edited, since the new and original values are
            // compared as text: writing A over A leaves IsEdit as it was. HEAD_ columns never set
            // it.
            if (!e.Cell.Column.Key.StartsWith("HEAD_")
                && e.Cell.Value.ToString() != e.Cell.OriginalValue.ToString())
            {
                this.IsEdit = true;
            }
        }

        /// <summary>
        /// ugdRight_BeforeCellActivate: セルアクティブ前に連動して、左のグリッドの、列ヘッダと児童名を同色でハイライトする
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void ugdRight_BeforeCellActivate(object sender, CancelableCellEventArgs e)
        {            
            // For HYOKA_ cells, the column header is highlighted, and so are the left grid's term
            // cell GAKKI_DISP_<term>, number and name on the same row index; for HYOKA_3_99 the
            // term cell is GAKKI_DISP_99. The two grids are matched by row index, so their rows
            // must stay in the same order.
            if (e.Cell.Column.Key.StartsWith("HYOKA_"))
            {
                // 行動の記録
                string[] items = e.Cell.Column.Key.Split('_');
                string hyokaColName = "";
                string gakkiColName = "";
                int row = e.Cell.Row.Index;
                if (items.Count() == 3)
                {
                    hyokaColName = e.Cell.Column.Key;
                    gakkiColName = "GAKKI_DISP_" + items[2];
                }
                e.Cell.Band.Columns[hyokaColName].Header.Appearance.BackColor = Constants.INPUT_SENTAKU_BACKCOLOR;

                // 行の背景色      
                ugdLeft.Rows[row].Cells[gakkiColName].Appearance.BackColor = Constants.INPUT_SENTAKU_BACKCOLOR;
                e.Cell.Column.Header.Appearance.BackColor = Constants.INPUT_SENTAKU_BACKCOLOR;
                ugdLeft.Rows[row].Cells["SYUSSEKI_BANGO"].Appearance.BackColor = Constants.INPUT_SENTAKU_BACKCOLOR;                
                ugdLeft.Rows[row].Cells["JIDO_NAME"].Appearance.BackColor = Constants.INPUT_SENTAKU_BACKCOLOR;
            }
            // Any selection in the left grid is cleared on every activation, whether or not the
            // cell is a HYOKA_ cell.
            ugdLeft.Selected.Cells.Clear();
        }

        /// <summary>
        /// ugdRight_BeforeCellDeactivate:	一つ前にいたセルの連動を、元に戻す
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void ugdRight_BeforeCellDeactivate(object sender, CancelEventArgs e)
        {
            // Undoes what ugdRight_BeforeCellActivate did for the cell being left, resetting the
            // same header and left-grid cells to their default back colour.
            string key = ugdRight.ActiveCell.Column.Key;
            if (key.StartsWith("HYOKA_"))
            {
                // 行動の記録(観点･評価･中標準･処理方法)
                string[] items = key.Split('_');
                string hyokaColName = "";
                string gakkiColName = "";
                int row = ugdRight.ActiveCell.Row.Index;
                if (items.Count() == 3)
                {
                    hyokaColName = key;
                    gakkiColName = "GAKKI_DISP_" + items[2];
                }
                ugdRight.DisplayLayout.Bands[0].Columns[hyokaColName].Header.Appearance.ResetBackColor();

                // 行の背景色(列ヘッダ),児童行と名前を戻す。              
                ugdLeft.Rows[row].Cells[gakkiColName].Appearance.ResetBackColor();
                ugdRight.ActiveCell.Column.Header.Appearance.ResetBackColor();
                ugdLeft.Rows[row].Cells["SYUSSEKI_BANGO"].Appearance.ResetBackColor();
                ugdLeft.Rows[row].Cells["JIDO_NAME"].Appearance.ResetBackColor();
            }
        }

        /// <summary>
        /// ソフトキーボード入力イベント
        /// </summary>
        /// <param name="eventName"></param>
        /// <param name="value"></param>
        /// <param name="score"></param>
        private void OnSoftKeyEvent(string eventName, bool? value, int? score)
        {
            // Shared entry for the three soft keyboard overrides: each one passes its event name,
            // and after the editable checks this dispatches with cursor movement turned on. For a
            // score request, value and score must both be non-null because .Value is read.
            var grid = ugdRight;
            if (grid == null)
            {
                return;
            }

            // 入力欄の選択チェック
            if (CheckIsOfYouroku(grid, true))
            {
                return;
            }

            // This extra test applies only when a row is active; without an active row, the
            // handlers below run their own checks.
            if (grid.ActiveRow != null && grid.ActiveCell.Activation != Activation.AllowEdit)
            {
                return;
            }

            switch (eventName)
            {
                case "OnSoftKeyMaxScoreSetRequest":
                    // A値が入る
                    SoftKeyMaxScoreSetRequest(true);        
                    break;
                case "OnSoftKeyScoreClearRequest":
                    // 空が入る
                    OnSoftKeyScoreClearRequest(true);            
                    break;
                case "OnSoftKeyScoreSetRequest":
                    // 各ボタン値が入る
                    OnSoftKeyScoreSetRequest(true, value.Value, score.Value);    
                    break;
            }
        }

        /// <summary>
        /// ソフトキーボード入力イベント
        /// </summary>
        /// <param name="value"></param>
        /// <param name="score"></param>
        protected override void OnSoftKeyScoreSetRequest(bool value, int score)
        {
            OnSoftKeyEvent("OnSoftKeyScoreSetRequest", value, score);
        }

        /// <summary>
        /// ソフトキーボード入力イベント
        /// </summary>
        /// <param name="value"></param>
        /// <param name="score"></param>
        private void OnSoftKeyScoreSetRequest(bool moveCursor, bool value, int score)
        {
            try
            {
                UltraGrid grid = ugdRight;

                if (grid.ActiveCell.Activation != Activation.AllowEdit)
                {
                    ShowNotifyErrorMessage("入力欄を選択してください");
                    return;
                }

                // The score is checked as text against A, B, C, 3, 2 and 1, so score 3 is accepted
                // and pasted as the text 3, while 4 or 0 shows the input message and writes
                // nothing.
                if (!_IsEffectiveGridActiveValue(grid.ActiveCell, score.ToString(), true))
                {
                    return;
                }

                PastMultiSelectedCellsOfGrid(grid, score.ToString());
                if (moveCursor)
                {
                    _MoveCursor();
                }
            }
            catch (Exception ex)
            {
                LoggerWrap.Error(ex.Message, ex.StackTrace);
                // Errors are logged and rethrown to the soft keyboard caller.
                throw;
            }
        }

        /// <summary>
        /// ソフトキーボード入力イベント
        /// </summary>
        protected override void OnSoftKeyMaxScoreSetRequest()
        {
            OnSoftKeyEvent("OnSoftKeyMaxScoreSetRequest", null, null);
        }

        /// <summary>
        /// Writes A into the selected cells once _ValidGridFillSoftKeybord confirms a visible,
        /// editable active cell, moves the cursor if asked, and marks the screen as edited.
        /// </summary>
        private void SoftKeyMaxScoreSetRequest(bool moveCursor)
        {
            try
            {
                UltraGrid grid = ugdRight;

                if (!_ValidGridFillSoftKeybord(grid))
                {
                    return;
                }

                string key = grid.ActiveCell.Column.Key;
                string value = "A";

                PastMultiSelectedCellsOfGrid(grid, value);

                if (moveCursor)
                {
                    _MoveCursor();
                }

                this.IsEdit = true;
            }
            catch (Exception ex)
            {
                LoggerWrap.Error(ex.Message, ex.StackTrace);
                throw;
            }
        }

        /// <summary>
        /// ソフトキーボード入力イベント
        /// </summary>
        protected override void OnSoftKeyScoreClearRequest()
        {
            OnSoftKeyEvent("OnSoftKeyScoreClearRequest", null, null);
        }

        /// <summary>
        /// Same path as the A request, but it pastes an empty string, which clears the selected
        /// cells.
        /// </summary>
        private void OnSoftKeyScoreClearRequest(bool moveCursor)
        {
            try
            {
                UltraGrid grid = ugdRight;
                if (!_ValidGridFillSoftKeybord(grid))
                {
                    return;
                }

                PastMultiSelectedCellsOfGrid(grid, "");
                if (moveCursor)
                {
                    _MoveCursor();
                }

                this.IsEdit = true;
            }
            catch (Exception ex)
            {
                LoggerWrap.Error(ex.Message, ex.StackTrace);
                throw;
            }
        }

        /// <summary>
        /// ソフトキーボード入力イベント
        /// </summary>
        /// <param name="enable"></param>
        protected override void OnSoftKeyAbsenteeSetRequest(bool enable)
        {
            // The absence button is refused with a message, and no cell changes.
            ShowNotifyErrorMessage("入力できないボタンです");
        }

        /// <summary>
        /// ソフトキーボード入力イベント
        /// </summary>
        /// <param name="grade"></param>
        protected override void OnSoftKeyGradeSetRequest(string grade)
        {
            UltraGrid grid = ugdRight;
            if (grid == null)
            {
                return;
            }

            // 入力欄の選択チェック
            if (CheckIsOfYouroku(grid, true))
            {
                return;
            }

            // Unlike the private overload, this entry shows a message when no editable column is
            // active; it then calls that overload with singleCell true so the cursor moves after
            // the input.
            if (grid.ActiveRow == null
                || grid.ActiveCell == null
                || grid.Rows.Band.Columns[grid.ActiveCell.Column.Key].CellActivation != Activation.AllowEdit)
            {
                ShowNotifyErrorMessage("入力欄を選択してください");
                return;
            }

            OnSoftKeyGradeSetRequest(grade, true);
        }

        /// <summary>
        /// ソフトキーボード入力イベント
        /// </summary>
        /// <param name="grade"></param>
        /// <param name="singleCell"></param>
        private void OnSoftKeyGradeSetRequest(string grade, bool singleCell)
        {
            try
            {
                // 各ボタンにより処理
                UltraGrid grid = ugdRight;

                // 入力欄の選択チェック
                if (CheckIsOfYouroku(grid, true))
                {
                    return;
                }

                //
                // ボタン押下によりActiveになるcellがなくなった場合の対応
                //   ・要録の場合はbuttonがdisableになるので処理なし。通常分割時の入力不可の場合のみ。
                //   
                if (grid == null 
                    || grid.ActiveCell == null 
                    || grid.Rows.Band.Columns[grid.ActiveCell.Column.Key].CellActivation != Activation.AllowEdit)
		        {
        		    return ;
                }

                // Grade D fills every empty editable cell with B, and grade E clears the B values
                // after a confirmation; both then leave edit mode and keep the cursor where it is.
                // Other grades go through _ConvertValueOfSoftKeybord, so an unknown grade pastes
                // null.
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
                    grid.PerformAction(UltraGridAction.ExitEditMode, false, false);
                }
                else
                {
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

        /// <summary>
        /// Soft keyboard cursor buttons check the matching navigation radio button: RIGHT checks
        /// rbtnMoveCursor_1 and DOWN checks rbtnMoveCursor2, and any other mode shows a message.
        /// </summary>
        protected override void OnSoftKeyCursorSetRequest(CURSOR_MOVE mode)
        {
            switch (mode)
            {
                case CURSOR_MOVE.RIGHT:
                    _rightNavi.rbtnMoveCursor_1.IsChecked = true;   // 行移動
                    break;
                case CURSOR_MOVE.DOWN:
                    _rightNavi.rbtnMoveCursor2.IsChecked = true;    // 列移動
                    break;
                default:
                    try
                    {
                        ShowNotifyErrorMessage("利用できないボタンです");
                    }
                    catch (Exception ex)
                    {
                        LoggerWrap.Error(ex.Message, ex.StackTrace);
                        throw;
                    }
                    break;
            }
        }

        /// <summary>
        /// Converts a keyboard grade to the notation of the active column: in HYOKA_ columns 3, A
        /// and a become A, and elsewhere the same inputs become 3; B/2 and C/1 work the same way,
        /// and other text returns null. The active cell must not be null, since its column key is
        /// read first.
        /// </summary>
        private string _ConvertValueOfSoftKeybord(UltraGrid grid, string value)
        {
            bool isHyoka = grid.ActiveCell.Column.Key.Contains("HYOKA_");
            try
            {
                var input = (string)null;
                switch (value)
                {
                    case "a":
                    case "A":
                    case "3":
                        input = isHyoka ? "A" : "3"; 
                        break;
                    case "b":
                    case "B":
                    case "2":
                        input = isHyoka ? "B" : "2"; 
                        break;
                    case "c":
                    case "C":
                    case "1":
                        input = isHyoka ? "C" : "1"; 
                        break;
                }

                return input;
            }
            catch (Exception ex)
            {
                LoggerWrap.Error(ex.Message, ex.StackTrace);
                throw;
            }
        }

        /// <summary>
        /// Returns true only for a grid with an active row and a visible active cell whose column
        /// is editable. Otherwise it shows the input message, except for a null grid, which returns
        /// false without one.
        /// </summary>
        private bool _ValidGridFillSoftKeybord(UltraGrid grid)
        {
            if (grid == null)
            {
                return false;
            }

            if (grid.ActiveRow == null
                || grid.ActiveCell == null
                || grid.ActiveCell.Column.Hidden
                || grid.Rows.Band.Columns[grid.ActiveCell.Column.Key].CellActivation != Activation.AllowEdit)
            {
                ShowNotifyErrorMessage("入力欄を選択してください");
                return false;
            }

            return true;
        }
        /// <summary>
        /// 印刷に使われるPageSettingオブジェクトを引数に渡す
        /// </summary>
        /// <param name="PageSettings"></param>
        /// <param name="IsReduce">true:縮小印刷</param>
        /// <returns></returns>
        private SectionDocument PreviewPrint(PageSettings PageSettings, bool IsReduce)
        {
            // Builds the report document, taking the per-item totals from _dtKodoGridData and the
            // rows from _dtKodoGridDataForPrint, so PrintLoadData must have run first. Any
            // exception is logged and the method returns null instead of throwing.
            SectionDocument ARDocument = null;
            FrmProgress f = null;

            try
            {   
                // The progress form stays open while the report runs; it is closed and disposed in
                // finally, each step in its own try so a failure there cannot replace the result.
                f = new FrmProgress();
                f.Show();
                f.Refresh();
                RptHyokaKodoYourokuItiran report = new RptHyokaKodoYourokuItiran();
                report.PageType = PAGE_INPUT_TYPE.ITIRAN;
                report.TitleName = "行動の記録";

                // 総計の観点単位合計リストを作成
                List<int[]> totalCountEachOfKanten = HyokaKodoYourokuLogic.GetTotalCountEachOfKanten(_dtKodoGridData);

                // 設定内容に応じたレポートヘッダ部分を構築
                report.MakeHeaderDetailObject(_kodoTypeData, totalCountEachOfKanten, this._CurrentSettingValues, this._quatetoCache);

                // レポートにデータソースを設定
                report.DataSource = _dtKodoGridDataForPrint;

                // Null page settings, as in the first preview built by Printout, keep the report's
                // own page setup.
                if (PageSettings != null)
                {
                    // 印刷設定のページ設定を、レポートに反映
                    SetPageSettings(report, PageSettings);
                }

            	// The top and bottom margins are set after the page settings, so they override any
            	// margins taken from the print dialog.
            	report.PageSettings.Margins.Top = (float)0.5;
            	report.PageSettings.Margins.Bottom = (float)0.25;

                // The reduction is applied before Run, which lays out the pages.
                if (IsReduce)
                {
                    SetIsReduce(report);
                }

                report.Run();

                ARDocument = report.Document;
            }
            catch (ApplicationException ex)
            {
                LoggerWrap.Error(ex.Message, ex.StackTrace);
            }
            catch (Exception ex)
            {
                LoggerWrap.Warning(ex.Message, ex.StackTrace);
            }
            finally
            {
                if (f != null)
                {
                    try
                    {
                        f.Close();
                    }
                    catch (Exception ex)
                    {
                        LoggerWrap.Error(ex.Message, ex.StackTrace);
                    }
                    try
                    {
                        f.Dispose();
                    }
                    catch (Exception ex)
                    {
                        LoggerWrap.Error(ex.Message, ex.StackTrace);
                    }
                }
            }

            return ARDocument;
        }

        /// <summary>
        /// DataRowを指定して、新しいデータテーブル作る
        /// </summary>
        /// <param name="srcDt"></param>
        /// <param name="rows"></param>
        /// <returns></returns>
        private DataTable DataRowsToDataTable(DataTable srcDt, DataRow[] rows )
        {
            // Clone copies only the schema; ImportRow then copies each given row, with its values
            // and row state, into the new table.
            DataTable dtJidoNotebookData = srcDt.Clone();
            dtJidoNotebookData.NewRow();

            foreach (DataRow row in rows)
            {
                dtJidoNotebookData.ImportRow(row);
            }
            return dtJidoNotebookData;
        }
        /// <summary>
        /// Delegate target handed to the print range form: it rebuilds the document with the user's
        /// page settings and reduction choice, and for a preview it also opens the viewer. A null
        /// document from PreviewPrint is passed on unchanged.
        /// </summary>
        private SectionDocument ReportPrintRequest(PageSettings pageSettings, bool isPreview, bool isReduce)
        {
            // ページ情報を返す
            SectionDocument ARDocument = PreviewPrint(pageSettings, isReduce);
            if (isPreview)
            {
                CreatePreviewViewerDocument(ARDocument);
            }
            return ARDocument;
        }
        /// <summary>
        /// 印刷処理のメソッド（データはすでに取得済み）
        /// </summary>
        private void Printout()
        {
            GetPreview();

            // The print info reads class name／term name／, so for class X and term Y it is X／Y／.
            _CurrentSettingValues.PrintTestInfo = this.GetClassName + "／" + this.GetGakkiName + "／";

            // 印刷は、範囲選択画面を表示してから
            using (FrmNonePrintRangePage fPrintRange = new FrmNonePrintRangePage())
            {
                fPrintRange.QuatetoCache = _quatetoCache;

                this.PrintCustomInfo.PdfSaveName = this.TitleName;
                fPrintRange.PrintCustomInfo = this.PrintCustomInfo;

                // プレビュー終了時の制御
                fPrintRange.PreviewCloseMode = false;

                // プレビュー用のドキュメントをセット
                fPrintRange.ARDocument = PreviewPrint(null, false);

                // 印刷要求のデリゲートをセット
                fPrintRange.ReportPrintRequest += new quateto.Common.Misc.ReportPrintRequest(ReportPrintRequest);

                // プリントダイアログを設定
                fPrintRange.MyPrintDialog = _PrintDialog;
                // The form is modal, and print and preview requests come back through
                // ReportPrintRequest while it is open; the using block disposes it afterwards.
                fPrintRange.ShowDialog(this);
            }
        }

        /// <summary>
        /// 設定画面への移動制御
        /// </summary>
        public override void AfterSubControllFilter()
        {
            RedirectSettingPage(_rightNavi, true, false, false);
        }

        /// <summary>
        /// 編集終了時、複数選択したセルにも同じ値を反映する
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        protected void ugdRight_AfterExitEditMode(object sender, EventArgs e)
        {
            // Runs only after ugd_KeyPress has recorded a multi-cell selection. The active cell's
            // value is copied to each recorded cell whose column is editable and not label-only,
            // if the value passes _IsEffectiveGridActiveValue; otherwise that cell is cleared.
            // Typing B with three cells selected writes B into all three.
            if (_isCellSelectMulti)
            {
                UltraGrid grid = (UltraGrid)sender;
                foreach (UltraGridCell selectedCell in selectedCells)
                {
                    if (selectedCell.Column.RowLayoutColumnInfo.LabelPosition != Infragistics.Win.UltraWinGrid.LabelPosition.LabelOnly
                        && selectedCell.Column.CellActivation == Activation.AllowEdit)
                    {
                        // The target cell is looked up again in the grid by its row and column
                        // index.
                        UltraGridCell targetCell = grid.Rows[selectedCell.Row.Index].Cells[selectedCell.Column.Index];
                        if (_IsEffectiveGridActiveValue(selectedCell, grid.ActiveCell.Text, false))
                        {
                            targetCell.SetValue(grid.ActiveCell.Value, true);
                            ChangeFontColorOfABC(targetCell);
                        }
                        else
                        {
                            targetCell.SetValue(null, true);
                        }
                    }
                }

                // The list and the flag are reset, so the next single-cell edit does not repeat
                // the copy.
                selectedCells = new List<UltraGridCell>();
                _isCellSelectMulti = false;
            }
        }

        /// <summary>
        /// グリッドのコンテキストメニュー選択時
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        protected override void ContexMenuOfGrid_ItemClicked(object sender, ToolStripItemClickedEventArgs e)
        {
            try
            {
                if (ActiveGrid != null)
                {
                    UltraGrid grid = ActiveGrid;
                    // The item names match those created in InitializeRightNavi; paste passes
                    // null, as the Ctrl+V handler does.
                    switch (e.ClickedItem.Name)
                    {
                        case "copy":
                            CopyMultiSelectedCellsOfGrid(grid);
                            break;
                        case "past":
                            PastMultiSelectedCellsOfGrid(grid, null);
                            break;
                        case "del":
                            DeleteMultiSelectedCellsOfGrid(grid);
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
                // The menu is hidden in finally, so it closes even when an action fails.
                GridContextMenuStrip.Hide();
            }
        }

        /// <summary>
        /// 貼り付けデータをセルに設定する
        /// </summary>
        /// <param name="grid"></param>
        /// <param name="row"></param>
        /// <param name="column"></param>
        /// <param name="value"></param>
        protected override void SetCellPastData(UltraGrid grid, int row, UltraGridColumn column, string value)
        {
            string key = column.Key;
            // Rows beyond the grid are ignored, so a paste taller than the remaining rows stops at
            // the last row.
            if (grid.Rows.Count <= row)
            {
                return;
            }

            UltraGridCell cell = grid.Rows[row].Cells[key];
            // Locked cells and the JIDO_CD column are never overwritten by a paste.
            if (cell.Activation != Activation.AllowEdit)
            {
                return;
            }

            if (key.Equals("JIDO_CD"))
            {
                return;
            }

            // Pasted text is converted to A/B/C notation first. A value that then passes
            // _IsEffectiveGridActiveValue is written, and anything else, an empty string included,
            // becomes null, so a pasted X clears the cell rather than being rejected.
            value = ConvertValueTo123OrABC(value, DISP_KIGO_TYPE.ALPHABET_ABC);
            if (_IsEffectiveGridActiveValue(cell, value, false))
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
            cell.SetValue(value, true);
        }

        /// <summary>
        /// 選択セルの対象となる列を絞り込む
        /// </summary>
        /// <param name="colms"></param>
        /// <returns></returns>
        protected override List<UltraGridColumn> GetColmunsFilterSelectedCell(List<UltraGridColumn> colms)
        {
            // Copy and paste act only on visible HYOKA_ columns that are not set to NoEdit at
            // column level.
            return colms.Where(q => !q.Hidden && q.Key.StartsWith("HYOKA_") && !(q.CellActivation == Activation.NoEdit)).ToList();
        }

        /// <summary>
        /// 選択セルをTSV形式の文字列に変換する
        /// </summary>
        /// <param name="grid"></param>
        /// <param name="condColmuns"></param>
        /// <returns></returns>
        protected override string GetConvertSelectedCellsToTSVData(UltraGrid grid, List<UltraGridColumn> condColmuns)
        {
            string tsvData = "";
            try
            {
                GetRowIndexSelectedCells(grid);
                GetRowMinIndexSelectedCells(grid);
                // The column count is the number of distinct key prefixes, such as HYOKA_3, among
                // the filter columns, and the row count is the number of matching selected cells
                // divided by it. Six cells in two columns give three rows, and the cells are
                // sorted by row index and filled in row by row.
                int colCount = getCountSplitColumns(condColmuns);

                // 対象列に含まれる選択セルを抽出
                List<UltraGridCell> targetCells = new List<UltraGridCell>();
                foreach (UltraGridCell cell in grid.Selected.Cells)
                {
                    if (condColmuns.FirstOrDefault(q => q.Key == cell.Column.Key) != null)
                    {
                        targetCells.Add(cell);
                    }
                }

                // With no filter columns colCount is zero and the division throws; the exception
                // is logged and an empty string is returned.
                int rowCount = targetCells.Count / colCount;
                string[,] values = new string[rowCount, colCount];
                int rowIndex = 0;
                int colIndex = 0;
                foreach (UltraGridCell cell in targetCells.OrderBy(q => q.Row.Index).ToList())
                {
                    if (colIndex == colCount)
                    {
                        colIndex = 0;
                        rowIndex++;
                    }
                    // Null cells become empty fields, so every line keeps its full column count.
                    values[rowIndex, colIndex] = cell.Value != null ? cell.Value.ToString() : string.Empty;
                    colIndex++;
                }

                string[] lines = new string[values.GetLength(0)];
                for (int r = 0; r < values.GetLength(0); r++)
                {
                    string[] items = new string[values.GetLength(1)];
                    for (int c = 0; c < values.GetLength(1); c++)
                    {
                        items[c] = values[r, c];
                    }
                    // Fields are joined by tabs and lines by CRLF, giving the same text layout
                    // that the paste side splits.
                    lines[r] = string.Join("\t", items);
                }
                tsvData = string.Join("\r\n", lines);
            }
            catch (Exception ex)
            {
                LoggerWrap.Warning(ex.Message, ex.StackTrace);
            }
            return tsvData;
        }

        /// <summary>
        /// 選択セルの列一覧を取得する
        /// </summary>
        /// <param name="grid"></param>
        /// <returns></returns>
        protected override List<UltraGridColumn> GetColumnsSelectedCells(UltraGrid grid)
        {
            // Returns the distinct columns of the selected cells in the order they are first met;
            // a key already in the list is skipped.
            List<UltraGridColumn> columns = new List<UltraGridColumn>();
            try
            {
                foreach (UltraGridCell cell in grid.Selected.Cells)
                {
                    if (columns.Count(q => q.Key == cell.Column.Key) <= 0)
                    {
                        columns.Add(cell.Column);
                    }
                }
            }
            catch (Exception ex)
            {
                LoggerWrap.Warning(ex.Message, ex.StackTrace);
            }
            return columns;
        }

        /// <summary>
        /// 列キーの先頭2要素で区別した列数を取得する
        /// </summary>
        /// <param name="columns"></param>
        /// <returns></returns>
        private int getCountSplitColumns(List<UltraGridColumn> columns)
        {
            // Keys are cut to their first two underscore parts, so HYOKA_3_99 and HYOKA_3_1 both
            // count as HYOKA_3 and make one column.
            List<string> keys = new List<string>();
            foreach (UltraGridColumn column in columns)
            {
                string[] items = column.Key.Split(___INDEX_DELIMITER);
                string key = items[0] + "_" + items[1];
                if (keys.IndexOf(key) < 0)
                {
                    keys.Add(key);
                }
            }
            return keys.Count;
        }

        #region EXCEL
        /// <summary>
        /// Excel出力
        /// </summary>
        protected override void ExcelOutPut()
        {
            // The dialog offers the two options in _xlsConvItems, with 1 preselected, and returns
            // the save path.
            string saveTitle = string.Format("{0}_行動の記録(要録一覧)", this._quatetoCache.LeftNaviInfo.CLASS_NAME);
            FrmHyokaExcelConvert dialog = new FrmHyokaExcelConvert(saveTitle, _xlsConvItems, _xlsConvDefaultValue);
            string fileName = null;
            if (dialog.ShowDialog() == DialogResult.OK)
            {
                fileName = dialog.SaveFilePath;

                var band = ugdExcel.DisplayLayout.Bands[0];
                // Export columns are rebuilt on the off-screen grid, which is bound to a copy of
                // the table, so the conversion below never changes the data on screen.
                band.RowLayoutStyle = RowLayoutStyle.ColumnLayout;

                HyokaKodoYourokuItiranLogic.AddDataColumnExcel(band, null, false, false, this._kodoTypeData, this._CurrentSettingValues);
                _dtKodoGridData.AcceptChanges();
                DataTable tmp = _dtKodoGridData.Copy();
                ugdExcel.DataSource = new BindingSource(tmp, null);
                // Option 2 turns each A in the HYOKA_ columns into ○ and empties every other
                // value, so B and C are exported blank.
                if (dialog.GetSelectedValue() == "2")
                {
                    foreach (var row in ugdExcel.Rows)
                    {
                        foreach (var cell in row.Cells)
                        {
                            if (cell.Column.Key.StartsWith("HYOKA_"))
                            {
                                if (cell.Text == "A")
                                {
                                    cell.Value = "○";
                                }
                                else
                                {
                                    cell.Value = null;
                                }
                            }
                        }
                    }
                }

                if (fileName != null)
                {
                    //ファイル作成 + SAVE
                    Workbook woorkBook = new Workbook();
                    // The grid is exported into a new workbook starting at row 1, column 0, and
                    // then saved to the chosen path.
                    this.ugeExcelExport.Export(this.ugdExcel, woorkBook, 1, 0);
                    
                    // 自身のデスクトップと既存ファイルのEXCEL名が同じ場合
                    try
                    {
                        // Only IOException, such as the file being open elsewhere, and
                        // UnauthorizedAccessException are caught here; other exceptions from
                        // saving reach the caller.
                        woorkBook.Save(fileName);
                    }
                    catch (System.IO.IOException ioex)
                    {
                        LoggerWrap.Error(ioex.Message, ioex.StackTrace);
                        ShowErrorMessage("Excelファイルとして保存できませんでした。\n同名のファイルが既に開かれている可能性があります。");
                    }
                    catch (UnauthorizedAccessException ex)
                    {
                        LoggerWrap.Error(ex.Message, ex.StackTrace);
                        ShowErrorMessage("Excelファイルとして保存できませんでした。");
                    }
                }
            }
        }

        /// <summary>
        ///  リサイズのイベントの再定義
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        protected override void OnResize(object sender, EventArgs e)
        {
            // The left grid keeps the width computed in SetupGrid and the right grid takes the
            // rest. With a panel 1000 wide and a left grid 152 wide, Left = 4 + 152 - 2 = 154 and
            // Width = 1000 - (152 + 4 - 2) - 4 = 842.
            ugdLeft.Height = this.pnlSubBody.Height - 1;
            ugdLeft.Width = _ugdLefWidth;

            // 左が文字のサイズで幅を再決めしている為、LeftとWidthは１行でなく、Leftから計算値を算出
            ugdRight.Left = ___GRID_LEFT_POSITION + ugdLeft.Width + ___LEFT_RIGHT_SPACE_OFFSET;
            ugdRight.Width = this.pnlSubBody.Width - (ugdLeft.Width + ___GRID_LEFT_POSITION + ___LEFT_RIGHT_SPACE_OFFSET) - ___RIGHT_SPACE_OFFSET;
            ugdRight.Height = ugdLeft.Height;
        }
        
        /// <summary>
        /// データ更新のイベントの再定義
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void OnUpdateData(object sender, EventArgs e)
        {
            // 未分割学年を選んでいた場合
            if (this.IsNotEntryJido())
            {
                return;
            }

            // Saving happens only when there are edits and the user confirms; without edits, the
            // user is told the data is already registered.
            if (this.IsEdit)
            {
                if (this.ShowYesNoMessage("表示されている行動の記録の設定を登録しますか？"))
                {
                    // 保存処理へ
                    this.SaveData();
                }
            }
            else
            {
                this.ShowNotifyInformationMessage("既に登録済みです");
            }
        }

        #endregion
        #region DataBase処理

        #region データ操作を伴うメソッド

        /// <summary>
        /// 初期情報ロードデータ
        /// </summary>
        protected override void InitializeLoadData()
        {
            try
            {
                // Reads the settings XML at _xmlPath, builds the item list from it and the default
                // item list, and loads the automatic-evaluation criteria from the cache. SetupGrid
                // and LoadGridData depend on _kodoTypeData being set here; on error the message is
                // shown and the previous lists stay.
                _xelmSettei = SetteiKodoTypeLogic.GetSettingXML(_xmlPath);
                _kodoTypeData = SetteiKodoTypeLogic.GetCustomTypeDataXML(this._xelmSettei, SetteiKodoTypeLogic.GetDefaultCustomTypeDataTypeList(), this._CurrentSettingValues, false);
                _yourokuHyokaKijyunData = SetteiAutoYourokuHyokaLogic.GetAutoYourokuHyokaKijyunData(GetCacheOfYourokuHyokakijyunData, this._CurrentSettingValues);
            }
            catch (Exception ex)
            {
                LoggerWrap.Error(ex.Message, ex.StackTrace);
                ShowExceptionMessage(ex);
            }
        }

        /// <summary>
        /// データロード前事前データ
        /// </summary>
        protected override void PreLoadData()
        {
        }

        protected void InitializeGridData()
        { }

        /// <summary>
        /// ウルトラグリッドを設定
        /// </summary>
        protected override UltraGrid[] FormGrids
        {
            get
            {
                // All three grids, the off-screen export grid included, are reported to the base
                // class.
                return new UltraGrid[] { ugdLeft, ugdRight, ugdExcel };
            }
        }

        protected override void SetupGrid()
        {
            // Data sources are detached before the columns are rebuilt, so no old table stays
            // bound to the new layout; LoadGridData binds new tables afterwards.
            base.SetupGrid();

            ugdLeft.DataSource = null;
            ugdRight.DataSource = null;
            ugdExcel.DataSource = null;

            //配置調整
            _rightNavi.fncSetteiYourokuHyoka.Visibility = _CurrentSettingValues.DispGakkiAll == DISP_GAKKI_ALL.GAKKI_ALL ? System.Windows.Visibility.Visible : System.Windows.Visibility.Collapsed;
            // 自動評価計算中の場合は、反映の矢印を表示する（全学期が選択されている場合も表示する）
            _rightNavi.dispIsAutoCalc.Visibility = _CurrentSettingValues.IsAutoYourokuHyoka && _CurrentSettingValues.DispGakkiAll == DISP_GAKKI_ALL.GAKKI_ALL ? System.Windows.Visibility.Visible : System.Windows.Visibility.Collapsed;

            // 拡大表示の値を設定する
            HyokaKodoYourokuItiranLogic.SetScaleOfGrid(_CurrentSettingValues);

            // 左のリスト(児童名など)表示
            var bandL = ugdLeft.DisplayLayout.Bands[0];

            bandL.RowLayoutStyle = RowLayoutStyle.ColumnLayout;
            HyokaKodoYourokuItiranLogic.AddDataColumn(bandL, null, false, false, this._kodoTypeData, this._CurrentSettingValues);
            // The left grid width is its resolved card width plus 2, and OnResize reuses this
            // value through _ugdLefWidth.
            _ugdLefWidth = bandL.CardWidthResolved + 2;

            ugdLeft.DisplayLayout.Scrollbars = Scrollbars.None;
            ugdLeft.DisplayLayout.EmptyRowSettings.ShowEmptyRows = true;
            ugdLeft.Left = ___GRID_LEFT_POSITION;
            ugdLeft.Top = ___GRID_TOP_POSITION;
            ugdLeft.Height = this.pnlSubBody.Height - 1;
            ugdLeft.Width = _ugdLefWidth;

            var bandR = ugdRight.DisplayLayout.Bands[0];
            bandR.RowLayoutStyle = RowLayoutStyle.ColumnLayout;
            HyokaKodoYourokuItiranLogic.AddDataColumnRight(bandR, null, false, false, this._kodoTypeData, this._CurrentSettingValues);
            ugdRight.Top = ugdLeft.Top;
            ugdRight.Left = ___GRID_LEFT_POSITION + ugdLeft.Width + ___LEFT_RIGHT_SPACE_OFFSET;
            ugdRight.Width = this.pnlSubBody.Width - (ugdLeft.Width + ___GRID_LEFT_POSITION + ___LEFT_RIGHT_SPACE_OFFSET) - ___RIGHT_SPACE_OFFSET;
            ugdRight.Height = ugdLeft.Height;

            // Extended cell selection lets the user select ranges of cells, which the multi-cell
            // copy, paste, delete and fill paths work on.
            SetupDisplayLayoutCellSelectMode(ugdRight, CellClickAction.CellSelect, SelectType.Extended);
        }

        /// <summary>
        /// Grid（根っこ）にデータ設定
        /// </summary>
        /// <returns></returns>
        protected override bool LoadGridData()
        {
            try
            {
                // キャッシュである児童情報を取得する
                _dtJidoData = HyokaKodoYourokuItiranLogic.GetJidoData(this.GetCacheOfJidoData, _CurrentSettingValues);
                this.ugdLeft.DataSource = new System.Windows.Forms.BindingSource(_dtJidoData, null);

                // 観点データにキャッシュデータを設定する
                _dtKodoGridData = HyokaKodoYourokuItiranLogic.CreateKodoForGridData(this.GetCacheOfKodoData, this._kodoTypeData, this.GetCacheOfJidoData, this._CurrentSettingValues, false);
                this.ugdRight.DataSource = new System.Windows.Forms.BindingSource(_dtKodoGridData, null);
            }
            catch (Exception ex)
            {
                LoggerWrap.Error(ex.Message, ex.StackTrace);
                // Any failure is logged and rethrown as ApplicationException, so callers must
                // handle it.
                throw new ApplicationException("教科書会社選択リストの初期化に失敗しました。", ex);
            }
            return true;
        }

        /// <summary>
        /// 印刷時のデータ設定
        /// </summary>
        /// <returns></returns>
        private void PrintLoadData()
        {
            try
            {
                // 観点データにキャッシュデータを設定する
                _dtKodoGridDataForPrint = HyokaKodoYourokuItiranLogic.CreateKodoForGridData(this.GetCacheOfKodoData, this._kodoTypeData, this.GetCacheOfJidoData, this._CurrentSettingValues, true);

            }
            catch (Exception ex)
            {
                LoggerWrap.Warning(ex.Message, ex.StackTrace);
            }
        }
        #endregion

        #region データ保存、削除
        /// <summary>
        /// データベースへの更新処理
        /// </summary>
        /// <returns></returns>
        protected override bool SaveData()
        {
            // Saves with messageDisp set to true.
            return this.SaveData(true);
        }

        /// <summary>
        /// データベースへの更新処理
        /// </summary>
        /// <returns></returns>
        protected override bool SaveData(bool messageDisp)
        {
            bool IsSave = false;
            try
            {
                // Order: validation, PreSaveData, PreSave to clear the active cells and selection,
                // then a transaction in which the grid table is written. After a successful save,
                // the cached record data for the class is reloaded from the database so later
                // loads and prints see the new values.
                if (_ValidateSaveData())
                {
                    try
                    {

                        // fncSaveDatasにて必須
                        this.PreSaveData();
                        // 保存前処理
                        PreSave();

                        // When SetHyokaData returns false, doCommit is not called and the scope
                        // ends without it.
                        using (TransactionScope txn = new TransactionScope())
                        {
                            _dcOfTsuchi.Connect(false);

                            //
                            // グリッドの評価データを登録
                            //
                            if (HyokaKodoYourokuItiranLogic.SetHyokaData(_dcOfTsuchi, _dtKodoGridData, this._CurrentSettingValues))
                            {
                                // DB用コミット処理
                                doCommit(txn);

                                IsSave = true;
                                // IsValidate true tells navigation that the save succeeded.
                                _quatetoCache.IsValidate = true;
                            }
                            else
                            {
                                ShowNotifyErrorMessage("登録に失敗しました");
                            }
                        }

                        // The cache is refreshed after the transaction scope has ended, still on
                        // the open connection, which DisConnect closes in finally.
                        if (IsSave)
                        {
                            int data_class = this._CurrentSettingValues.ClassCd;
                            _quatetoCache.AppRecodeData.KodoData = HyokaKodoYourokuItiranLogic.GetCaheDataByClassOfKodo( // 行動の記録
																										_dcOfTsuchi, 
																										data_class);

                        }
                    }
                    catch (Exception ex)
                    {
                        // Failures are logged as warnings and shown, and the caller gets false.
                        LoggerWrap.Warning(ex.Message, ex.StackTrace);
                        ShowExceptionMessage(ex);
                    }
                    finally
                    {
                        _dcOfTsuchi.DisConnect();
                    }
                }
            }
            catch (Exception ex)
            {
                // Errors from the outer try are only logged, and IsSave stays false.
                LoggerWrap.Warning(ex.Message, ex.StackTrace);
            }

            return IsSave;
        }

        /// <summary>
        /// 保存前処理
        /// </summary>
        public void PreSave()
        {
            try
            {
                // 更新エラー対応
                ugdLeft.ActiveCell = null;
                // Clearing the active cells and the selection before the write leaves no cell
                // active or selected while the table is saved.
                ugdRight.ActiveCell = null;
                ugdRight.Selected.Cells.Clear();
            }
            catch (Exception ex)
            {
                LoggerWrap.Warning(ex.Message, ex.StackTrace);
            }
        }
        #endregion

        #endregion

        /// <summary>
        /// 指定された条件より現在のデータを変更させようとする場合のValidateを行う
        /// </summary>
        /// <returns></returns>
        public override bool Validate()
        {
            // Returns true unless an exception is thrown. Whether navigation goes on is signalled
            // through _quatetoCache.IsValidate: false when the save fails, true when edits are
            // discarded. Without edits it is left as it is.
            try
            {
                if (this.IsEdit)
                {
                    if (this.ShowYesNoMessage("データが変更されております。保存しますか？"))
                    {
                        // 実行
                        if (!this.SaveData(false))
                        {
                            // もし、処理失敗した場合は次のページにいかないように
                            this._quatetoCache.IsValidate = false;
                        }
                    }
                    else
                    {
                        this._quatetoCache.IsValidate = true;
                        // 編集OFF状態でなければ、編集状態をOFFにする。
                        this.IsEdit = false;
                    }
                }
                return true;
            }
            catch (Exception ex)
            {
                LoggerWrap.Error(ex.Message, ex.StackTrace);
                throw;
            }
        }

        #region バリデートチェック

        /// <summary>
        /// 保存処理前のチェック
        /// </summary>
        /// <returns></returns>
        private bool _ValidateSaveData()
        {
            bool isValid = false;
            try
            {
                isValid = true;
            }
            catch (Exception ex)
            {
                LoggerWrap.Error(ex.Message, ex.StackTrace);
                throw new ApplicationException("登録前ﾁｪｯｸで例外が発生しました。", ex);
            }
            //
            // 入力チェック終了
            //
            return isValid;
        }

        private bool _IsEffectiveGridActiveValue(UltraGridCell cell, string targetValue, bool isShowMsg)
        {
            bool rtnValue = false;
            try
            {
                // Valid values are A, B, C, 3, 2 and 1, and only for columns whose key starts with
                // HYOKA. HANTEI_ columns pass the outer test but still return false, as every
                // other column does, and an empty string is invalid too.
                if (cell.Column.Key.StartsWith("HYOKA_") 
                    || cell.Column.Key.StartsWith("HANTEI_"))
                {
                    if (cell.Column.Key.StartsWith("HYOKA"))
                    {
                        rtnValue = new string[] { "A", "B", "C", "3", "2", "1" }.Contains(targetValue);
                        if (!rtnValue)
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

            return rtnValue;
        }
        private bool _IsEffectivePointValue(string strInput, int point, bool isShowMsg)
        {
            return true;
        }

        /// <summary>
        /// データがあるかどうか、チェック
        /// </summary>
        /// <param name="grid"></param>
        /// <param name="isAll">true:全行,false:選択行</param>
        /// <returns></returns>
        private bool _IsExistHyokaData(UltraGrid grid, bool isAll)
        {
            bool isExist = false;

            // Returns false when no row is active, even when isAll is true.
            if (grid.ActiveRow == null)
            {
                return false;
            }

            // With isAll, every row is scanned (the break leaves only the inner loop), and the
            // result turns true once any editable HYOKA_ cell holds a value. Without isAll, only
            // the active row is checked.
            if (isAll)
            {
                foreach (UltraGridRow row in grid.Rows)
                {
                    foreach (UltraGridCell cell in row.Cells)
                    {
                        if (cell.Column.Key.StartsWith("HYOKA_")
                            && cell.Activation == Activation.AllowEdit
                            && cell.Value.IsNullValue() == false)
                        {
                            isExist = true;
                            break;
                        }
                    }
                }
            }
            else
            {
                foreach (UltraGridCell cell in grid.ActiveRow.Cells)
                {
                    if (cell.Column.Key.StartsWith("HYOKA_")
                        && cell.Activation == Activation.AllowEdit
                        && cell.Value.IsNullValue() == false)
                    {
                        isExist = true;
                        break;
                    }
                }
            }

            return isExist;
        }
        #endregion

        #region 右ナビゲーションボタンクリック

        /// <summary>
        /// 未登録（行動の記録）
        /// </summary>
        private void _ClearAllHyokaData()
        {
            if (ugdRight.ActiveRow == null)
            {
                return;
            }

            // The confirmation appears only when the active row has an editable value; then every
            // editable, non-empty HYOKA_ cell of that row is set to null, and other rows are
            // untouched.
            if (_IsExistHyokaData(ugdRight, false)
                    && ShowYesNoMessage("選択した児童の全ての項目のデータをクリアしてもよろしいですか？"))
            {
                foreach (UltraGridCell cell in ugdRight.ActiveRow.Cells)
                {
                    if (cell.Column.Key.StartsWith("HYOKA_")
                        && cell.Activation == Activation.AllowEdit
                        && cell.Value.IsNullValue() == false)
                    {
                        cell.SetValue(null, true);
                    }
                }
            }
        }

        /// <summary>
        /// 未入力の項目に評価を一括入力
        /// </summary>
        private void _PutDataFromEmpty(string hyoka)
        {
            // The active row is only a guard, because the fill covers all rows. A cell counts as
            // empty when its value is null or its display text is empty, and locked cells are
            // skipped.
            if (ugdRight.ActiveRow == null)
            {
                return;
            }

            foreach (UltraGridRow row in ugdRight.Rows)
            {
                foreach (UltraGridCell cell in row.Cells)
                {
                    if (cell.Column.Key.StartsWith("HYOKA_")
                        && cell.Activation == Activation.AllowEdit)
                    {
                        if (cell.Value.IsNullValue() || cell.Text == "")
                        {                          
                            string putStr = hyoka;
                            cell.SetValue(putStr, true);
                        }
                    }
                }
            }

            // フォントカラーを戻す            
            ReChangeFontColorOfABC(ugdRight);
        }

        /// <summary>
        /// 全て評価Bクリア
        /// </summary>
        private void _PutDataToEmpty()
        {
            if (ugdRight.ActiveRow == null)
            {
                return;
            }

            // The confirmation appears only if the active row holds an editable value; after it,
            // cells across all rows whose value is B are set to null.
            if (_IsExistHyokaData(ugdRight, false) && ShowYesNoMessage("全ての項目「評価B」のデータをクリアしてもよろしいですか？"))
            {
                foreach (UltraGridRow row in ugdRight.Rows)
                {
                    foreach (UltraGridCell cell in row.Cells)
                    {
                        if ((cell.Column.Key.StartsWith("HYOKA_"))
                            && cell.Activation == Activation.AllowEdit
                            || cell.Text == "")
                        {
                            if (!cell.Value.IsNullValue() && cell.Value.ToString() == "B")
                            {
                                cell.SetValue(null, true);
                            }
                        }
                    }
                }
            }
        }

        #endregion
       
		/// <summary>
		/// 校務連携向けエクセル出力画面からの出力 
		/// </summary>

        protected void ExcelOutPutForKoumuRenkei()
        {
            // The save name is the class name followed by the fixed title.
            string saveTitle = String.Format("{0}_行動の記録（要録一覧）", this._quatetoCache.LeftNaviInfo.CLASS_NAME);
            string warnMessage1 = "出力可能な教科が見つかりませんでした。";
            string warnMessage2 = "設定を確認し再度実行してください。";
            string warnMessage = string.Format("{0}{1}{2}", warnMessage1, Environment.NewLine, warnMessage2);

            // A separate logic instance reads the export settings file setting_excelout.xml.
            HyokaKodoYourokuItiranLogic _HyokaKodoYourokuLogic = 
                new HyokaKodoYourokuItiranLogic(BLCLSID.HyokaKodoYourokuItiranLogic);

            string xmlPath = _HyokaKodoYourokuLogic.GetXMLPathOfYourokuExcelOutputItemSetting("setting_excelout.xml");
            // The term in the settings and in the shared cache is switched to the youroku term
            // code and name before the export runs.
            _CurrentSettingValues.GakkiCd   = Constants.GakkiCdYouroku;
            _quatetoCache.LeftNaviInfo.GAKKI_CD =  Constants.GakkiCdYouroku;
            _quatetoCache.LeftNaviInfo.GAKKI_NAME = "要録";
            XElement xelmExcelSettei = _HyokaKodoYourokuLogic.GetSettingXML(xmlPath);

            
            // Item text in the export is left-aligned.
            ExportC4thLogic c4thLogic = new ExportC4thLogic();
            C4thColumnProperties ColProp = new C4thColumnProperties();
            c4thLogic.ColProp = ColProp;
            c4thLogic.ColProp.Kanten.TextHAlign = InfragisticsHAlign.Left;
            
            //記号パターンを読み込む
            List<HyokaSymbolData> symbolData = c4thLogic.GetExcelHyokaSymbolDataXMLForKodo(xelmExcelSettei, this._CurrentSettingValues);
            FrmC4thExcelConvert dialog = new FrmC4thExcelConvert();

            //要録だけど行動の記録を転置して単元(情緒特性)の教科に合わせ込む
            List<KyokaData> tKyoKaData = CreateDummyDataOfKantenDataWithYourokuNameAsKantenName(_kodoTypeData, xelmExcelSettei);
            _kyokaHasKantenData = new List<KyokaHasKantenData>();
            _kyokaHasKantenData.Add(this.CreateDummy_kyokaHasKantenDataFromXML(this._kodoTypeData, "行動の記録"));

            //設定情報をダイアログ入力条件に設定
            dialog.SetDataOfExcelKyoka(tKyoKaData);
            dialog.SetDataOfExcelSymbol(symbolData);
            dialog.Init(_CurrentSettingValues.GakunenCd);
            dialog.saveFileName = saveTitle;
            dialog.changeControlForHyokaKodoYourokuItiran();
            dialog._isKodoC4th = true;
            
            string path = null;
            // Custom layouts are looked for under the user report folder, or under the parent
            // folder of the application start path when no report folder is set.
            string excelPath = zaltaZo.Common.Utils.Util.GetUserReportPath();

            if(excelPath == null)
            {
                excelPath = System.IO.Path.GetDirectoryName(System.Windows.Forms.Application.StartupPath);
            }
            
            // Edits can be saved before the dialog opens; OutputForC4th reads _dtKodoGridData, so
            // declining still exports the values on screen.
            if( IsEdit && ShowYesNoMessage("データが変更されております。保存しますか？") )
            {
                this.SaveData();
            }
            
            if(dialog.ShowDialog() == DialogResult.OK)
            {
                try
                {
                    string saveTargetPath = dialog.saveTargetPath;
                    string customOutputType = String.Empty;

                    c4thLogic.ConvertHyokaSymbolData = dialog.GetHyokaSymbolData();
                    c4thLogic.ConvertKyokaData = dialog.GetGridDataOfC4thKyokaData();

                    #region Excel出力
                    // 選択した教科はOutPuフラグが立っているものを抜粋する
                    List<int> selectedKyoka = c4thLogic.ConvertKyokaData.Where(q => q.IsOutput).Select(q => q.KYOKA_CD).ToList();
                    // Nothing is written when no item is marked for output.
                    if (selectedKyoka.Count == 0)
                    {
                        ShowNotifyErrorMessage(warnMessage);
                    }
                    else
                    {
                        // オーバライド処理[CustomExcelExport対応]
                        string custompath = System.IO.Path.Combine(excelPath, base.SettingXmlPath);
                        // A custom layout is used when a settings file exists at the combined path
                        // and loads; the returned path then selects the custom Excel branch below.
                        // A parse error or a missing file is only logged, and the standard output
                        // is used instead.
                        if (System.IO.File.Exists(custompath))
                        {
                            // CustomExcelExportの設定ファイル存在確認
                            try
                            {
                                path = LoadConfigFromXml(c4thLogic, custompath, ref customOutputType);
                            }
                            catch (Exception)
                            {
                                LoggerWrap.Error("設定ファイルのフォーマットが不正です。");
                            }
                        }
                        else
                        {
                            LoggerWrap.Error("設定ファイルがありません。");
                        }
                        // ここまで

                        #region C4th形式
                        if (dialog.saveExcelType == FrmC4thExcelConvert.SAVE_C4TH_EXCEL_TYPE.C4TH)
                        {
                            try
                            {
                                #region C4th
                                OutputForC4th(c4thLogic, saveTargetPath);
                                #endregion
                            }
                            catch (Exception ex)
                            {
                                LoggerWrap.Warning(ex.Message, ex.StackTrace);
                                ShowNotifyErrorMessage(String.Format("Excel{0}", HyokaGakusyuBaseForExcelOutput.ErrorMsg));
                            }

                        }
                        #endregion

                        #region CSV形式
                        else if (dialog.saveExcelType == FrmC4thExcelConvert.SAVE_C4TH_EXCEL_TYPE.CSV)
                        {
                            try
                            {
                                OutputForCsv(c4thLogic, saveTargetPath);
                            }
                            catch (Exception ex)
                            {
                                LoggerWrap.Warning(ex.Message, ex.StackTrace);
                                ShowNotifyErrorMessage(String.Format("CSV{0}", HyokaGakusyuBaseForExcelOutput.ErrorMsg));
                            }
                        }
                        #endregion

                        #region Excel形式
                        else
                        {
                            // The custom branch fills the template from a value map; when
                            // customOutputType is 0, the saved file is edited again with the pupil
                            // list.
                            if (path != null)
                            {
                                // CustomExcelExport
                                Dictionary<string, string> dd
                                    = HyokaGakusyuItiranLogic.CreateDataMapForCustomExcelExport(
                                            this._CurrentSettingValues, this.GetCacheOfJidoData,
                                            c4thLogic.ConvertKyokaData, _kyokaHasKantenData,
                                            _jidoTotatudoData, _jidoKanitaiData,
                                            _jidoHyokaHanteiData, _hyokaKijyunData);

                                if (!c4thLogic.OutputCustomExcelFile(path, dd, saveTargetPath))
                                {
                                    ShowNotifyErrorMessage(CustomExcelOutputErrorMsg);
                                }
                                else
                                {
                                    if(customOutputType.Equals("0"))
                                    {
                                        List<JidoData> jidoInfo = this.GetCacheOfJidoData;
                                        c4thLogic.EditCustomExcel(saveTargetPath, jidoInfo);
                                    }
                                }
                            }
                            else
                            {
                                try
                                {
                                    // Excel
                                    OutputForExcel(c4thLogic, saveTargetPath, selectedKyoka, dialog.GetGridDataOfC4thKyokaData());
                                }
                                catch (System.IO.IOException ioex)
                                {
                                    LoggerWrap.Error(ioex.Message, ioex.StackTrace);
                                    ShowNotifyErrorMessage(String.Format("Excel{0}", HyokaGakusyuBaseForExcelOutput.ErrorMsg));
                                }
                            }
                        }
                        #endregion
                    }
                    #endregion

                    #region 設定情報の書き出し【形式の違いでNameChange以外使われない項目もあるが、統一感のため全部記録】
                    // The dialog settings are written back when the user changed them or when the
                    // settings file does not exist yet, and the folder of xmlPath is created
                    // first.
                    if (dialog.IsValueEdit() || !System.IO.File.Exists(xmlPath))
                    {
                        if (!System.IO.Directory.Exists(xmlPath))
                        {
                            System.IO.Directory.CreateDirectory(System.IO.Path.GetDirectoryName(xmlPath));
                        }
                        xelmExcelSettei = RemakeXElement(dialog, c4thLogic, xelmExcelSettei);
                        try
                        {
                            SaveXmlData(xelmExcelSettei, xmlPath, false);
                        }
                        catch (Exception ex)
                        {
                            LoggerWrap.Warning(ex.Message, ex.StackTrace);
                        }
                    }
                    #endregion
                }
                catch (Exception ex)
                {
                    LoggerWrap.Warning(ex.Message, ex.StackTrace);
                }
                finally
                {
                    // The dialog is closed in finally, whatever the outcome of the export.
                    dialog.Close();
                }
            }
        }

		/// <summary>
		/// C4th出力基盤部 教科設定パートナシの要録一覧ロジック
		/// </summary>
		protected override void OutputForC4th(ExportC4thLogic c4thLogic, string targetPath)
		{

			// Works on a copy: Clone takes the schema and each row's values are added, so the
			// renames below leave the grid table alone.
			DataTable tbl = _dtKodoGridData.Clone();
			foreach (DataRow dr in _dtKodoGridData.Rows)
			{
				tbl.Rows.Add(dr.ItemArray);
			}
			// An empty HANTEI_0_99 column is added, and each HYOKA_<code>_99 column is renamed to
			// HYOKA_0_<code>_0, so for code 3 HYOKA_3_99 becomes HYOKA_0_3_0. An item code without
			// a _99 column makes the indexer return null and the rename throw.
			tbl.Columns.Add("HANTEI_0_99");
			foreach (UserCustomKomokuData customKomokuData in _kodoTypeData)
			{
				tbl.Columns["HYOKA_" + customKomokuData.CUSTOM_TYPE_CD + "_99"].ColumnName = "HYOKA_0_" + customKomokuData.CUSTOM_TYPE_CD + "_0";
			}
			List<int> removeIndex = new List<int>();
			// Export names are copied by index from ConvertKyokaData to the viewpoints, which
			// assumes both lists are in the same order, and the indexes of items not marked for
			// output are collected.
			for (int i = 0; i < c4thLogic.ConvertKyokaData.Count; i++)
			{
				_kyokaHasKantenData[0].KantenData[i].KANTEN_C4TH_NAME = c4thLogic.ConvertKyokaData[i].KYOKA_C4TH_NAME;
				if(!c4thLogic.ConvertKyokaData[i].IsOutput)
				{
					removeIndex.Add(i);
				}
			}
			// Removal runs from the highest index down so the earlier indexes stay valid: indexes
			// 1 and 3 are removed as 3, then 1.
			removeIndex.Reverse();
			foreach (int currentIndex in removeIndex)
			{
				_kyokaHasKantenData[0].KantenData.RemoveAt(currentIndex);
			}

			// The dialog's item list is replaced by one subject named 行動の記録, used for grades 1 to
			// 6 and marked for output.
			KyokaData tmp = new KyokaData();
			tmp.KYOKA_C4TH_NAME = "行動の記録";
			tmp.GAKUNEN_USE_LIST = new List<int> { 1, 2, 3, 4, 5, 6 };
			tmp.IsOutput = true;

			c4thLogic.ConvertKyokaData = new List<KyokaData>() { tmp };
			_CurrentSettingValues.ClassId = GetClassId;

			// The off-screen grid is handed to the logic, which builds the workbook from the pupil
			// cache, the trimmed viewpoint list and the renamed table.
			c4thLogic.myGrid = ugdLeftDL;
			c4thLogic.CreateC4thWorkBook(targetPath, 
										this.ugeExcelExport,
										base.GetCacheOfJidoData,
										_kyokaHasKantenData, tbl, _CurrentSettingValues);
		}

		/// <summary>
		/// 要録一覧教科設定分の入渠的な仕組みのため、C4th出力基盤部でデータ不足を補うための内容生成
		/// </summary>
		/// <param name="komokuDataList"></param>
		/// <param name="xelement"></param>
		/// <returns></returns>
		public List<KyokaData> CreateDummyDataOfKantenDataWithYourokuNameAsKantenName(List<UserCustomKomokuData> komokuDataList, XElement xelement)
		{
			try
			{
				List<XElement> xelmExcelSettei = null;
				// Setting rows under excelkyoka_kodo/setting are sorted by their orderno attribute
				// as text, so 10 sorts before 2.
				if (xelement != null && xelement.Elements("excelkyoka_kodo").Elements("setting").Count() > 0)
				{
					// orderno昇順で設定データ取得
					xelmExcelSettei = xelement.Elements("excelkyoka_kodo").Elements("setting").OrderBy(o => o.Attribute("orderno").Value).ToList();
				}
				List<KyokaData> ret = new List<KyokaData>();

				foreach (UserCustomKomokuData komokuData in komokuDataList)
				{
					bool isSettingDataFind = false;
					string yourokuName = null;
					int yourokuCd = -1;

					if (xelmExcelSettei != null)
					{
						try
						{
							// The setting whose yourokucd equals the item code is looked up; a
							// non-numeric yourokucd throws, is logged, and the item keeps its own
							// name and code.
							XElement yourokudata = xelmExcelSettei
											.Where(line => int.Parse(line.Attribute("yourokucd").Value) == komokuData.CUSTOM_TYPE_CD)
											.FirstOrDefault();
							yourokuName = (yourokudata != null && yourokudata.Attribute("yourokuname").Value.Length > 0) ? yourokudata.Attribute("yourokuname").Value : null;
							int.TryParse(yourokudata != null ? yourokudata.Attribute("yourokucd").Value : null, out yourokuCd);
							isSettingDataFind = true;
						}
						catch (Exception ex)
						{
							LoggerWrap.Error(ex.Message, ex.StackTrace);
						}
					}
					KyokaData tmp = new KyokaData();
					tmp.KYOKA_NAME = komokuData.CUSTOM_TYPE_NAME;
					// A missing or empty yourokuname falls back to CUSTOM_TYPE_NAME, and every
					// entry is offered for grades 1 to 6.
					tmp.KYOKA_C4TH_NAME = ( isSettingDataFind && (yourokuName != null) ) ? yourokuName : komokuData.CUSTOM_TYPE_NAME;
					tmp.KYOKA_CD = ( isSettingDataFind && (yourokuCd != -1) ) ? yourokuCd : komokuData.CUSTOM_TYPE_CD;
					tmp.GAKUNEN_USE_LIST = new List<int> { 1, 2, 3, 4, 5, 6 };
					ret.Add(tmp);
				}
				return ret;
			}
			catch (Exception ex)
			{
				LoggerWrap.Error(ex.Message, ex.StackTrace);
				throw new ApplicationException("C4th用教科データの取得に失敗しました。", ex);
			}
		}

		/// <summary>
		/// 要録一覧教科設定分の入渠的な仕組みのため、C4th出力基盤【KantenName機能のためだけの設置】
		/// </summary>
		/// <param name="komokuDataList"></param>
		/// <param name="kyokaName"></param>
		/// <returns></returns>
		public KyokaHasKantenData CreateDummy_kyokaHasKantenDataFromXML(List<UserCustomKomokuData> komokuDataList, string kyokaName)
		{
			try
			{
				// Reads no XML: it wraps the given items as viewpoints, copying each name and
				// code, under one subject named by kyokaName, in list order.
				KyokaHasKantenData ret = new KyokaHasKantenData();
				ret.KYOKA_NAME = kyokaName;
				ret.KantenData = new List<KantenData>();
				
				foreach (UserCustomKomokuData komokuData in komokuDataList)
				{
					KantenData kantenDataWork = new KantenData();
					kantenDataWork.KANTEN_NAME = komokuData.CUSTOM_TYPE_NAME;
					kantenDataWork.KANTEN_CD = komokuData.CUSTOM_TYPE_CD;
					ret.KantenData.Add(kantenDataWork);
				}
				return ret;
			}
			catch (Exception ex)
			{
				LoggerWrap.Error(ex.Message, ex.StackTrace);
				throw new ApplicationException("C4th用教科データの取得に失敗しました。", ex);
			}
		}


        /// <summary>
        /// 教科設定の保存機能付き
        /// </summary>
        /// <param name="dialog"></param>
        /// <param name="logic"></param>
        /// <param name="xelmExcelSettei"></param>
        /// <returns></returns>
        protected override XElement RemakeXElement(FrmC4thExcelConvert dialog, ExportC4thLogic logic, XElement xelmExcelSettei)
        {
            // The dialog's item and symbol choices are written into the given element, which is
            // changed in place and returned.
            List<KyokaData> convertKyokaData = dialog.GetGridDataOfC4thKyokaData();
            List<HyokaSymbolData> convertHyokaSymbolData = dialog.GetHyokaSymbolData();

            logic.SetC4thKyokaAndSymbolDataXMLForKodo(xelmExcelSettei, convertKyokaData, convertHyokaSymbolData, this._CurrentSettingValues);
            
            return xelmExcelSettei;
        }

        #region フォント色変更補助対応
        protected override void ReChangeFontColorOfABC(UltraGrid grid)
        {
            try
            {
                // Recolours every rating cell in all rows, using the same column test as
                // ugd_InitializeRow, after bulk fills that do not go through typing.
                int rowMaxIndex = grid.Rows.Count();
                UltraGridRow row = null;
                for (int rowIndex = 0; rowIndex < rowMaxIndex; rowIndex++)
                {
                    row = grid.Rows[rowIndex];
					foreach (UltraGridCell cell in row.Cells)
					{
						if (!cell.Column.Key.StartsWith("HEAD") && cell.Column.Key.Contains("HYOKA"))
						{
							base.ChangeFontColorOfABC(cell);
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

        /// <summary>
        /// 現在の入力欄が、要録かどうか
        /// </summary>
        protected override bool CheckIsOfYouroku(UltraGrid grid, bool dispMsg)
        {
            // Returns true to block the operation: when the grid has no active cell, or when
            // ugdRight's active cell is not editable, showing the message if dispMsg is set. The
            // editable test reads ugdRight whatever grid is passed.
            bool ret = true;
            try
            {
                if (grid.ActiveCell == null)
                {
                    return true;
                }

                // 入力可
                ret = (ugdRight.ActiveCell.Activation == Activation.AllowEdit) ? false : true;

                if (ret)
                {
                    if (dispMsg)
                    {
                            ShowNotifyErrorMessage("この操作は無効です" + "\n" + 
												"要録以外の内容を変更することはできません");
                    }
                }
            }
            catch (Exception ex)
            {
                // An exception leaves the result at its default of true, so a failure blocks the
                // operation.
                LoggerWrap.Warning(ex.Message, ex.StackTrace);
            }
            return ret;
        }

        #endregion

        /// <summary>
        /// 使用中のリソースをすべてクリーンアップします。
        /// </summary>
        /// <param name="disposing"></param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Creates the container that Dispose releases and sets font-based scaling.
        /// </summary>
        private void InitializeComponent()
        {
            components = new System.ComponentModel.Container();
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
        }

    }
}
