/*
 * Runs a two-grid input screen for per-student records of the integrated study period. The left
 * grid is a fixed-width row header, and the right grid has one editable text column for each
 * enabled custom item; rows in the two grids are paired by index. Setup runs in a fixed order:
 * InitializeControl loads the settings path and the report config, then InitializeLoadData reads
 * the notification data, custom items and length limits, then SetupGrid builds columns from them,
 * and LoadGridData binds the tables. Typing, pasting, template insertion and text replacement all
 * write into right-grid cells, skipping cells of locked gakki, and AfterCellUpdate raises IsEdit.
 * SaveData writes the bound table inside a TransactionScope and reloads the cache, while printing
 * builds a separate table that is filtered by student into an ActiveReports document.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Windows;
using System.Windows.Forms;
using Infragistics.Win.UltraWinEditors;
using Infragistics.Win.UltraWinGrid;

using zaltaZo.Common;
using zaltaZo.Data;
using zaltaZo.Data.Enums;
using zaltaZo.Data.Models;
using zaltaZo.Data.Entities;
using zaltaZo.Common.Utils;
using zaltaZo.Common.Extensions;
using zaltaZo.Data.Constants;

using quateto.Common.Controls;
using quateto.Common.Controls.Main;
using quateto.Common.Controls.Main.Navi;
using quateto.Common.Controls.Main.Sub;
using quateto.Common.Forms;
using quateto.Common.Misc;

using quateto.TsuchihyoInput.Controls.Main.Navi;
using quateto.TsuchihyoInput.Logics;
using quateto.TsuchihyoInput.Forms;
using quateto.TsuchihyoInput.Reports;

using quateto.Settei.Logics;

namespace quateto.TsuchihyoInput.Controls.Main.Sub
{
    public class HyokaSogoGakusyuJikanJido : SubHasGridBase
    {
        #region "定数"

        private const string ___TITLE = "総合的な学習の時間の記録(個別)";

        /// <summary>
        /// Shown by OnReplaceTextSetRequest when the active cell was not changed, and by
        /// ShowAllReplaceResult when the counted total is zero.
        /// </summary>
        private const string NOT_REPLACE_MESSAGE = "置換対象がありませんでした。";    //置換対象がなかった場合のメッセージ
        /// <summary>
        /// Format string for ShowAllReplaceResult; {0} receives the total counted by
        /// OnAllReplaceTextSetRequest, so a count of 3 is inserted in place of {0}.
        /// </summary>
        private const string REPLACE_COUNT_MESSAGE = "{0}件の置換を行いました。";    //一括置換の結果メッセージ

        /// <summary>
        /// 文例参照テスト項目値
        /// </summary>
        private const int ___TEST_OTHER_CD = 1;

        /// <summary>
        /// Splits right-grid column keys in the cell activate and deactivate handlers; "NAIYO_X"
        /// splits into two parts, while "NAIYO_CUSTOM_3" splits into three.
        /// </summary>
        private const char ___INDEX_DELIMITER = '_';
        private const int ___LEFT_GRID_WIDTH = 152;

        /// <summary>
        /// Left edge of the left grid inside pnlSubBody; SetupGrid and OnResize also add it into
        /// the right grid's left position and width.
        /// </summary>
        private const int ___GRID_LEFT_POSITION = 4;
        private const int ___GRID_TOP_POSITION = 0;

        /// <summary>
        /// 左右グリッドのスペースを調整するためのオフセット
        /// </summary>
        private const int ___LEFT_RIGHT_SPACE_OFFSET = -2;

        /// <summary>
        /// 右側グリッドのスペースを調整するためのオフセット
        /// </summary>
        private const int ___RIGHT_SPACE_OFFSET = 0 + 4;

        private const int ___BOTTOM_SPACE_OFFSET = 0 + 1;

        private const int ___TASSEI_TEST_TYPE = 22;

        /// <summary>
        /// Fallback byte limit used by _IsEffectiveGridActiveValue when _validateData has no entry
        /// for the column; the error message halves it, so 250 is reported as 125 full-width
        /// characters.
        /// </summary>
        private const int ___INPUT_MAX_LENGTH = 250;

        #endregion

        #region メンバ変数
        /// <summary>
        /// Right navigation panel passed to the constructor; InitializeRightNavi reconfigures its
        /// buttons and radio buttons, and its commands arrive through OnRightNaviChanged.
        /// </summary>
        private RightNaviHyoka _rightNavi;

        /// <summary>
        /// Loaded in InitializeControl for page code "505"; it feeds column building for both
        /// grids, the length limits read in InitializeLoadData, and the print report's
        /// CustomSettingXML.
        /// </summary>
        private System.Xml.Linq.XElement _customConfigXML = null;   // 帳票用カスタム項目の設定XMLを格納
        /// <summary>
        /// Custom items with their use flags. Validation, bulk replace and bulk paste walk only the
        /// entries with IS_USE 1, in ORDERNO order, and each entry maps to a right-grid column
        /// keyed "NAIYO_CUSTOM_" plus its CUSTOM_TYPE_CD.
        /// </summary>
        private List<UserCustomKomokuData> _customTypeData = null;   // カスタム項目の設定データを格納
        /// <summary>
        /// Per-student notification data read through the cache. It is the source of both the bound
        /// grid table and the print table, and SaveData reloads it after a successful save.
        /// </summary>
        private List<JidoSidoTuutiData> _jidoSidoTuutiData = null;
        /// <summary>
        /// Per-column input limits built from the report config and the custom items;
        /// _IsEffectiveGridActiveValue looks entries up by column key.
        /// </summary>
        private List<ValidateData> _validateData = null;
        /// <summary>
        /// Bound to the right grid by LoadGridData and passed to SetSogoGakusyuJikanData by
        /// SaveData, so grid edits reach the database through this table.
        /// </summary>
        private System.Data.DataTable _dtSogoGakusyuJikan { get; set; }  // 陳述文用のDataTable

        /// <summary>
        /// Built by PrintLoadData just before printing, separate from the bound table; PreviewPrint
        /// filters its rows by student.
        /// </summary>
        private System.Data.DataTable _dtSogoGakusyuJikanForPrint { get; set; }  // 陳述文用のDataTable（印刷用）

        /// <summary>
        /// Set in InitializeControl and read by InitializeLoadData, so InitializeControl has to run
        /// first.
        /// </summary>
        private string _xmlPath;                // カスタム項目の設定XMLファイルのパスを格納
        /// <summary>
        /// Parsed settings from _xmlPath; InitializeLoadData passes it to GetCustomTypeDataXML to
        /// produce _customTypeData.
        /// </summary>
        private System.Xml.Linq.XElement _xelmSettei;   // 設定XMLファイルから読み込んだ設定

        #endregion



        #region コンストラクタ

        /// <summary>
        /// Logic object that reads data, builds grid columns and tables, checks gakki locks and
        /// saves the grid table.
        /// </summary>
        HyokaSogoGakusyuJikanJidoLogic HyokaSogoGakusyuJikanJidoLogic = new HyokaSogoGakusyuJikanJidoLogic(BLCLSID.HyokaSogoGakusyuJikanJidoLogic);
        /// <summary>
        /// Resolves the settings XML path and reads the custom item definitions from that XML.
        /// </summary>
        SetteiSogoGakusyuJikanTypeLogic SetteiSogoGakusyuJikanTypeLogic = new SetteiSogoGakusyuJikanTypeLogic(BLCLSID.SetteiSogoGakusyuJikanTypeLogic);

        /// <summary>
        /// Wires the navigation panels and every grid event handler; no data is loaded here, which
        /// is left to the Initialize and Load methods.
        /// </summary>
        public HyokaSogoGakusyuJikanJido(LeftNavi uctlLeftNavi, RightNaviHyoka uctlRightNavi)
        {
            // 画面部品の初期化
            this.InitializeComponent();

            _useCacheModeType = CACHE_MODE_TYPE.TSUCHIHYO;
            // Keeping this false lets InitializeLeftNavi and OnLeftNaviChanged run their bodies;
            // both skip their work when it is true.
            this.IsUnderDevelopmentFunc = false;

            this.TitleName = "総合的な学習の時間の記録（個別）";

            //ナビ開始
            this._leftNavi = uctlLeftNavi;
            // The next step sets the panel's subPageCode to 505, the same page code that
            // InitializeControl passes to GetCustomReportSettingXML.
            this._rightNavi = uctlRightNavi;
            //サブページのコードを設定
            this._rightNavi.subPageCode = 505;

            base.SetIsUsePastMultiLineMode(true);

            // ActiveGrid取得用コンテキストメニュー生成
            this.GridContextMenuStrip = new System.Windows.Forms.ContextMenuStrip();


            // Kept for the life of the control and handed to FrmPrintPage in Printout as its print
            // dialog.
            this._PrintDialog = new System.Windows.Forms.PrintDialog();
            // サブ画面サイズ変更イベントハンドラ
            this.Resize += new EventHandler(this.OnResize);
            // OnLeftNaviChanged handles class and gakki switches; OnRightNaviChanged handles the
            // button commands.
            this.LeftNaviChanged += new EventHandler(this.OnLeftNaviChanged);
            this.RightNaviChanged += new EventHandler(this.OnRightNaviChanged);
            this.UpdateData += new EventHandler(this.OnUpdateData);

            // 左グリッドのスクロールイベントハンドラ
            this.ugdLeft.AfterRowRegionScroll += new RowScrollRegionEventHandler(this.ugdLeft_AfterRowRegionScroll);
            this.ugdLeft.AfterCellActivate += new EventHandler(this.ugdLeft_AfterCellActivate);

            // 右グリッドのイベントハンドラ
            this.ugdRight.InitializeRow += new InitializeRowEventHandler(this.ugdRight_InitializeRow);
            // KeyPress moves the cursor or validates on Enter, and KeyDown handles copy, paste and
            // delete shortcuts outside edit mode.
            this.ugdRight.KeyPress += new KeyPressEventHandler(this.ugd_KeyPress);
            this.ugdRight.KeyDown += new KeyEventHandler(this.ugd_KeyDown);
            this.ugdRight.Enter += new EventHandler(this.ugdRight_Enter);
            this.ugdRight.AfterRowRegionScroll += new RowScrollRegionEventHandler(this.ugdRight_AfterRowRegionScroll);
            this.ugdRight.AfterCellActivate += new EventHandler(this.ugdRight_AfterCellActivate);
            // AfterCellUpdate raises IsEdit when a value really changed, and CellChange checks the
            // length of custom columns while the user types.
            this.ugdRight.AfterCellUpdate += new CellEventHandler(this.ugdRight_AfterCellUpdate);
            this.ugdRight.CellChange += new CellEventHandler(this.ugdRight_CellChange);
            // The before-activate and before-deactivate handlers work as a pair: the first
            // highlights the column header and the matching left-grid row, and the second resets
            // them.
            this.ugdRight.BeforeCellActivate += new CancelableCellEventHandler(this.ugdRight_BeforeCellActivate);
            this.ugdRight.BeforeCellDeactivate += new System.ComponentModel.CancelEventHandler(this.ugdRight_BeforeCellDeactivate);

            // 右グリッドのマウスダウン時にイベントハンドラを使用してコンテキストメニューを表示させる場合
            this.ugdRight.MouseDown += new System.Windows.Forms.MouseEventHandler(this.DoMouseDown_ContextMenuStrip);

            // 列選択時にセル編集状態にする
            this.ugdRight.DoubleClickCell += new DoubleClickCellEventHandler(DoDoubleClickCell_EnterEditMode);
        }

        /// <summary>
        /// Performs no setup: InitializeComponent is not called, and no navigation panel or event
        /// handler is set.
        /// </summary>
        public HyokaSogoGakusyuJikanJido()
        {
        }

        #endregion

        #region オーバーライドメソッド

        /// <summary>
        /// Reads configuration that later steps depend on: the settings XML path, the cursor-move
        /// direction, the title items and the custom report config; it also refreshes the title and
        /// the data-lock symbol.
        /// </summary>
        public override void InitializeControl()
        {
            try
            {
                // InitializeLoadData reads this path later, so this call must run before it.
                this._xmlPath = SetteiSogoGakusyuJikanTypeLogic.GetXMLPathOfHyokaItemSetting("setting_sogogakusyu_jikantype.xml");

                this.pnlSubControl.Visible = false;
                // Undocking both grids lets SetupGrid and OnResize place them by explicit Left,
                // Top, Width and Height.
                this.ugdLeft.Dock = ugdRight.Dock = DockStyle.None;
                this.InterruptMode = false;


                // Stores 1 when the first cursor-move radio button is checked and 2 otherwise;
                // _MoveCursor passes the value to GetNextMoveCell as the direction.
                _CurrentSettingValues.CursorMove = this._rightNavi.rbtnMoveCursor_1.IsChecked == true ? 1 : 2;
                // Item codes given to MakeTitleInfo, both here and in OnLeftNaviChanged, so the
                // title shows the same information after each navigation change.
                this._TitleInfoItems = new[] { 1, 5 };
                base.SetCurrentSettingValues();

                // 分例の利用状態を初期化
                _CurrentSettingValues.BunreiUserType = BUNREI_USE_TYPE.GAKUSYU;

                base.UpdateTitle(this.TitleName, base.MakeTitleInfo(this._TitleInfoItems));
                // The lock list is derived from the current DataLock setting, which
                // SetCurrentSettingValues has just refreshed.
                base.UpdateDataLockSymbol(HyokaSogoGakusyuJikanJidoLogic.GetDataLockList(_CurrentSettingValues.DataLock));

                // 帳票用カスタム項目設定情報
                this._customConfigXML = this.HyokaSogoGakusyuJikanJidoLogic.GetCustomReportSettingXML("505", _CurrentSettingValues);


            }
            catch (Exception e)
            {
                // Errors are logged and shown but not rethrown, so callers continue with whichever
                // fields were assigned before the failure.
                LoggerWrap.Error(e.Message, e.StackTrace);
                this.ShowExceptionMessage(e);
            }
        }

        /// <summary>
        /// Sets up the left navi to show only the class and student panels and turns on
        /// HasNenkanGakkiListBox; nothing is done while IsUnderDevelopmentFunc is true.
        /// </summary>
        public override void InitializeLeftNavi()
        {
            if (!this.IsUnderDevelopmentFunc)
            {
                // suspendMode is held true while the tangen list and the panels change, then
                // cleared before ResetGakunenOfCurrentClass, so that final call runs with it off.
                _leftNavi.suspendMode = true;

                _leftNavi.HideTangenListBox = true;
                _leftNavi.InitTangenListBox();

                _leftNavi.grdGakunen.Visibility = Visibility.Collapsed;
                _leftNavi.grdClass.Visibility = Visibility.Visible;
                _leftNavi.grdKyoka.Visibility = Visibility.Collapsed;
                _leftNavi.grdGakki.Visibility = Visibility.Collapsed;
                _leftNavi.grdTangen.Visibility = Visibility.Collapsed;
                _leftNavi.grdJido.Visibility = Visibility.Visible;

                _leftNavi.HasNenkanGakkiListBox(true);
                _leftNavi.suspendMode = false;
                _leftNavi.ResetGakunenOfCurrentClass();
            }

            return;
        }

        /// <summary>
        /// Chooses which right-navi functions appear, relabels the input-type radio buttons and the
        /// copy/paste/undo buttons, and builds the grid context menu; changes are made while
        /// suspendMode is true.
        /// </summary>
        public override void InitializeRightNavi()
        {
            this._rightNavi.suspendMode = true;
            this._rightNavi.InitializeRightNavi();

            this._rightNavi.fncSave.Visibility = Visibility.Visible;   // 保存
            this._rightNavi.fncPrint.Visibility = Visibility.Visible;   // 印刷
            this._rightNavi.fncReturn.Visibility = Visibility.Collapsed; // 戻る
            this._rightNavi.fncInputType.Visibility = Visibility.Visible; // 入力形式
            this._rightNavi.fncReadBunrei.Visibility = Visibility.Visible; // 定型分例参照
            this._rightNavi.fncReadCustomBunrei.Visibility = Visibility.Visible; // カスタム項目参照
            this._rightNavi.fncAddBunreiAll.Visibility = Visibility.Collapsed;   // カスタム項目全追加
            this._rightNavi.fncAddBunreiSelect.Visibility = Visibility.Collapsed;   // カスタム項目選択追加
            this._rightNavi.fncOutputExcel.Visibility = Visibility.Visible; // 評価一覧表出力
            this._rightNavi.fncSetteiKomoku.Visibility = Visibility.Collapsed; // 項目設定
            this._rightNavi.fncSettei.Visibility = Visibility.Visible; // 設定
            this._rightNavi.fncCursor.Visibility = Visibility.Visible; // カーソル
            this._rightNavi.fncDispGakkiAll.Visibility = Visibility.Collapsed;   // 全学期表示切替
            this._rightNavi.fncGridControl.Visibility = Visibility.Visible; // グリッドコントロール

            this._rightNavi.btnCopyData.Visibility = Visibility.Visible; // 値のコピー
            this._rightNavi.btnClearData.Visibility = Visibility.Visible; // 値の貼付け
            this._rightNavi.btnFromEmpty.Visibility = Visibility.Visible; // 貼付け前に戻す
            this._rightNavi.btnSmallPastData.Visibility = Visibility.Collapsed; // 貼付け
            this._rightNavi.btnReplaceText.Visibility = Visibility.Visible; // 置換

            this._rightNavi.SetSetteiPage = SETTEI_PAGE_CD.GAKUSYU_KANTEN;

            // InitializeControl sets InterruptMode to false, so after it runs the return button
            // stays hidden unless InterruptMode is set in between.
            if (this.InterruptMode)
            {
                this._rightNavi.fncReturn.Visibility = Visibility.Visible; // 戻る
            }

            // 入力形式ボタンの再定義
            this._rightNavi.rbtnInputType_1.Content = "個人別";
            this._rightNavi.rbtnInputType_2.Content = "一覧表";

            // The individual input type is selected by default each time the right navi is
            // initialized.
            this._rightNavi.rbtnInputType_1.IsChecked = true;

            this._rightNavi.btnCopyData.Content = "コピー";
            // btnClearData is relabeled as paste; OnRightNaviChanged's CLEAR_DATA branch performs
            // a paste after a lock check.
            this._rightNavi.btnClearData.Content = "貼り付け";
            this._rightNavi.btnFromEmpty.Content = "元に戻す";


            this._rightNavi.suspendMode = false;

            // コンテキストメニューの作成
            var content = new ContextMenuItems[] {
            new ContextMenuItems(){NAME = "copy", TEXT = "コピー", IS_USE = true},
            new ContextMenuItems(){NAME = "past", TEXT = "貼り付け", IS_USE = true},
            new ContextMenuItems(){NAME = "del", TEXT = "削除", IS_USE = true},
            };
            // The item names "copy", "past" and "del" must match the cases in
            // ContexMenuOfGrid_ItemClicked.
            this.CreateContexMenuOfGrid(content.ToList());
        }

        /// <summary>
        /// InitializeControl runs first so that _xmlPath and _customConfigXML exist before data
        /// loading; a failure in any step is logged and shown, and the remaining steps are skipped.
        /// </summary>
        public override void InitialaizeClassControl()
        {
            try
            {
                this.InitializeControl();
                this.InitializeLeftNavi();
                this.InitializeRightNavi();
            }
            catch (Exception e)
            {
                LoggerWrap.Error(e.Message, e.StackTrace);
                this.ShowExceptionMessage(e);
            }
        }

        /// <summary>
        /// Rebuilds the screen after returning from another page: navi, settings, data, columns,
        /// then binding, in the same dependency order as a class change.
        /// </summary>
        public override void InitialaizeReturnControl()
        {
            // 左ナビを再設定する
            this.InitializeLeftNavi();

            // 設定情報を取得する
            base.SetCurrentSettingValues();

            // データを読込む
            this.InitializeLoadData();
            this.PreLoadData();

            // グリッドの設定を行う。
            this.SetupGrid();

            // データを読込む
            this.LoadData();
        }

        /// <summary>
        /// Needs _xmlPath and _customConfigXML from InitializeControl, and derives the length
        /// limits from the custom items read just before them; SetupGrid and LoadGridData rely on
        /// everything loaded here.
        /// </summary>
        protected override void InitializeLoadData()
        {
            try
            {
                this._xelmSettei = SetteiSogoGakusyuJikanTypeLogic.GetSettingXML(this._xmlPath);


                // 児童別通知情報を取得
                this._jidoSidoTuutiData = this.HyokaSogoGakusyuJikanJidoLogic.GetJidoSidoTuutiData(GetCacheOfSogoGakusyuJikanData, _CurrentSettingValues);

                // 利用設定を含めたカスタム項目リストを取得
                this._customTypeData = SetteiSogoGakusyuJikanTypeLogic.GetCustomTypeDataXML(this._xelmSettei, SetteiSogoGakusyuJikanTypeLogic.GetDefaultCustomTypeDataTypeList(), _CurrentSettingValues, false);
                // Limits depend on both the report config and the custom item list, so this must
                // follow GetCustomTypeDataXML.
                _validateData = HyokaSogoGakusyuJikanJidoLogic.GetValidateInputLength(_customConfigXML, _customTypeData);
            }
            catch (Exception e)
            {
                LoggerWrap.Error(e.Message, e.StackTrace);
                this.ShowExceptionMessage(e);
            }
        }

        protected override void PreLoadData()
        {
        }

        protected void InitializeGridData()
        {
        }

        /// <summary>
        /// Exposes both grids to the base class as the screen's grids.
        /// </summary>
        protected override UltraGrid[] FormGrids
        {
            get
            {
                return new UltraGrid[]
                {
                    ugdLeft,
                    ugdRight
                };
            }
        }

        /// <summary>
        /// Rebuilds both grids' columns from the current settings and lays them out side by side;
        /// it must run after InitializeLoadData, because the right grid's columns come from
        /// _customTypeData.
        /// </summary>
        protected override void SetupGrid()
        {
            base.SetupGrid();
            // データソースをクリア。Boundごっそり消したときデザイナが死ぬのでデータソースから
            this.ugdLeft.DataSource = null;
            this.ugdRight.DataSource = null;

            // グリッドの文字サイズ・行・列高さを修正
            this.HyokaSogoGakusyuJikanJidoLogic.SetScaleOfGrid(_CurrentSettingValues);

            // 左グリッド
            UltraGridBand bandLeft = this.ugdLeft.DisplayLayout.Bands[0];

            bandLeft.RowLayoutStyle = RowLayoutStyle.ColumnLayout;
            // Left columns depend only on the custom report config, not on the custom item list.
            this.HyokaSogoGakusyuJikanJidoLogic.AddDataColumnLeft(bandLeft, null, false, false, this._customConfigXML);

            // The left grid's width is the band's resolved card width plus 2, stored in
            // _ugdLefWidth so that OnResize keeps the same fixed width.
            this._ugdLefWidth = bandLeft.CardWidthResolved + 2;
            this.ugdLeft.DisplayLayout.Scrollbars = Scrollbars.Default;
            this.ugdLeft.DisplayLayout.EmptyRowSettings.ShowEmptyRows = true;

            // グリッドの表示位置とサイズ
            this.ugdLeft.Left = ___GRID_LEFT_POSITION;
            this.ugdLeft.Top = ___GRID_TOP_POSITION;
            // Fills the body height minus one pixel; the right grid copies this height.
            this.ugdLeft.Height = this.pnlSubBody.Height - (1 + 0);
            this.ugdLeft.Width = this._ugdLefWidth;

            // 右グリッド
            UltraGridBand bandRight = this.ugdRight.DisplayLayout.Bands[0];

            // Column layout places the right band's columns by row-layout info, which _MoveCursor
            // reads through LabelPosition.
            bandRight.RowLayoutStyle = RowLayoutStyle.ColumnLayout;

            // 列の構築

            this.HyokaSogoGakusyuJikanJidoLogic.AddDataColumnRight(bandRight, null, false, false, this._customTypeData, this._customConfigXML);

            this.ugdRight.DisplayLayout.Override.TipStyleCell = TipStyle.Hide;
            this.ugdRight.DisplayLayout.EmptyRowSettings.ShowEmptyRows = true;

            // グリッドの表示位置とサイズ
            this.ugdRight.Top = this.ugdLeft.Top;
            // Starts the right grid 2 pixels inside the left grid's right edge; with a left width
            // of 154 this gives 4 + 154 - 2 = 156.
            this.ugdRight.Left = (___GRID_LEFT_POSITION) + this.ugdLeft.Width + ___LEFT_RIGHT_SPACE_OFFSET;
            // Takes the rest of the body width minus a 4-pixel right margin; a body 800 wide with
            // a left width of 154 gives 800 - (154 + 4 - 2) - 4 = 640.
            this.ugdRight.Width = this.pnlSubBody.Width - (this.ugdLeft.Width + (___GRID_LEFT_POSITION) + ___LEFT_RIGHT_SPACE_OFFSET) - (___RIGHT_SPACE_OFFSET);
            this.ugdRight.Height = this.ugdLeft.Height;


            // 通常の表示設定（グループ以外）
            this.ugdRight.DisplayLayout.Override.CellDisplayStyle = CellDisplayStyle.FullEditorDisplay;
            // セル範囲選択イベントハンドラ付きの右グリッドのセルモードを「複数選択-範囲選択モード」に更新
            SetupDisplayLayoutCellSelectMode(this.ugdRight, CellClickAction.CellSelect, SelectType.Extended);
        }

        /// <summary>
        /// Binds both grids from the data loaded by InitializeLoadData; it is also called alone on
        /// a gakki change, reusing the existing columns.
        /// </summary>
        protected override Boolean LoadGridData()
        {
            try
            {
                // Row i of the left grid pairs with row i of the right grid; the activate and
                // deactivate handlers index ugdLeft.Rows by the right cell's row index.
                ugdLeft.DataSource = new System.Windows.Forms.BindingSource(this.HyokaSogoGakusyuJikanJidoLogic.GetGakkiListData(_CurrentSettingValues), null);

                // Creates a fresh table from the notification data, the custom items and the
                // student cache; it replaces the previous table, so unsaved grid edits are
                // dropped.
                this._dtSogoGakusyuJikan = this.HyokaSogoGakusyuJikanJidoLogic.CreateCustomTuutiKomokuForGridData(this._jidoSidoTuutiData, this._customTypeData, GetCacheOfJidoData, _CurrentSettingValues);
                ugdRight.DataSource = new System.Windows.Forms.BindingSource(this._dtSogoGakusyuJikan, null);

                // Applied after binding, so it acts on the newly bound rows.
                this.SetGridHyphenation(ugdRight);
            }
            catch (System.Exception ex)
            {
                LoggerWrap.Error(ex.Message, ex.StackTrace);
                // Errors are wrapped and rethrown; OnLeftNaviChanged calls this method without a
                // catch of its own.
                throw new System.ApplicationException("教科書会社選択リストの初期化に失敗しました。", ex);
            }

            return true;
        }

        private void PrintLoadData()
        {
            // Same builder as the grid table, with a trailing true argument that selects the print
            // variant; it reads the saved notification data, not the grid, which is why the print
            // path offers to save first.
            this._dtSogoGakusyuJikanForPrint = this.HyokaSogoGakusyuJikanJidoLogic.CreateCustomTuutiKomokuForGridData(this._jidoSidoTuutiData, this._customTypeData, GetCacheOfJidoData, _CurrentSettingValues, true);
        }

        /// <summary>
        /// Delegates to the overload with messages enabled.
        /// </summary>
        protected override bool SaveData()
        {
            return this.SaveData(true);
        }

        /// <summary>
        /// Saves the grid table in a transaction, reports the result, and on success reloads the
        /// class's cached data; it returns true only when the logic reports success and the reload
        /// does not throw.
        /// </summary>
        protected override bool SaveData(bool messageDisp)
        {

            var result = false;


            try
            {
                // Base preparation runs first, then PreSave clears the grid's active cell and
                // selection before the table is written.
                base.PreSaveData();
                this.PreSave();
                // doCommit receives the scope only on success; any other result leaves the block
                // without reaching it.
                using (var tran = new System.Transactions.TransactionScope())
                {
                    // Connect comes inside the scope, and the matching DisConnect sits in the
                    // finally block.
                    _dcOfTsuchi.Connect(false);

                    ResultEnumStatus updateResult;
                    // Writes the bound table, which holds the grid's current values, for the
                    // current settings.
                    updateResult = this.HyokaSogoGakusyuJikanJidoLogic.SetSogoGakusyuJikanData(this._dcOfTsuchi, this._dtSogoGakusyuJikan, _CurrentSettingValues);

                    if (updateResult == ResultEnumStatus.ProcessingSuccess)
                    {
                        this.doCommit(tran, false);

                        var msg = string.Empty;
                        // Length checks run after the commit, so over-limit text is still saved;
                        // the failure text is appended to the success message instead of blocking
                        // the save.
                        if (this._ValidateSaveData(false, ref msg))
                        {
                            this.ShowNotifyInformationMessage("正常に登録しました");
                        }
                        else if (!string.IsNullOrEmpty(msg))
                        {
                            msg = string.Format("正常に登録しました\r\n{0}", msg);
                            this.ShowNotifyInformationMessage(msg);
                        }

                        // IsValidate is set to true right after validation, replacing the false
                        // that _ValidateSaveData may have stored, so a saved screen can always be
                        // left.
                        result = true;

                        this._quatetoCache.IsValidate = true;

                    }
                    else if (!string.IsNullOrEmpty(updateResult.Message))
                    {
                        // When the result carries no message, a failed save shows nothing and the
                        // method returns false.
                        this.ShowNotifyErrorMessage(updateResult.Message);
                    }

                }

                // 登録状態なら
                if (result)
                {
                    // 再読込みデータ取得＆キャッシュ格納
                    int classCd = _CurrentSettingValues.ClassCd;
                    // Refreshes the cached data for the current class from the database so that
                    // later reads see the saved values.
                    this._quatetoCache.AppRecodeData.SogoGakusyuJikanData = this.HyokaSogoGakusyuJikanJidoLogic.GetCaheDataByClassOfSogoGakusyuJikan(this._dcOfTsuchi, classCd);

                    // Rebuilds the notification data from the refreshed cache; the grid stays
                    // bound to the table it already had.
                    this._jidoSidoTuutiData = this.HyokaSogoGakusyuJikanJidoLogic.GetJidoSidoTuutiData(GetCacheOfSogoGakusyuJikanData, _CurrentSettingValues);
                }



                return result;
            }
            catch (System.Exception ex)
            {
                // Exceptions are logged as warnings and shown to the user, and the save is
                // reported as failed, including a failure during the reload.
                LoggerWrap.Warning(ex.Message, ex.StackTrace);
                this.ShowExceptionMessage(ex);
                return false;
            }
            finally
            {
                // Runs on every path, including when PreSaveData or PreSave throws before Connect
                // is reached.
                this._dcOfTsuchi.DisConnect();
            }
        }


        /// <summary>
        /// SaveData の事前処理。
        /// SaveData前に行いたい何かがあった場合、各コンテンツで上書き
        /// </summary>
        /// <remarks></remarks>
        public void PreSave()
        {
            // ActiveCellをリセット
            try
            {
                // Clearing both active cells and the right grid's selection leaves no cell active
                // before saving.
                this.ugdLeft.ActiveCell = null;
                this.ugdRight.ActiveCell = null;
                this.ugdRight.Selected.Cells.Clear();
            }
            catch (System.Exception ex)
            {
                LoggerWrap.Warning(ex.Message, ex.StackTrace);
                // A failure here is logged as a warning and the save continues.
                return;
            }
        }
        #endregion

        #region イベントフック

        /// <summary>
        /// 他の画面に遷移する時に更新チェックを行います
        /// </summary>
        /// <returns></returns>
        /// <remarks></remarks>
        public override bool Validate()
        {
            // When there are unsaved edits, the open template, replace and custom windows are
            // closed and the user is asked whether to save; declining clears IsEdit and allows
            // leaving.
            try
            {
                if (this.IsEdit)
                {
                    // 通知分例が開かれているときは閉じる
                    base.CloseTuutiBunreiWindow();
                    base.CloseReplaceTextWindow();
                    base.CloseInsertCustomBunreiWindow();
                    if (base.ShowYesNoMessage("データが変更されております。保存しますか？"))
                    {
                        // Messages are suppressed here, and a failed save marks the cache so that
                        // leaving the screen is blocked.
                        if (!this.SaveData(false))
                        {
                            // 保存できなければ遷移不能
                            this._quatetoCache.IsValidate = false;
                        }
                    }
                    else
                    {
                        // 保存しない場合は遷移可
                        this._quatetoCache.IsValidate = true;
                        this.IsEdit = false;
                    }
                }

                // This always returns true; whether leaving the screen is allowed is carried by
                // _quatetoCache.IsValidate.
                return true;
            }
            catch (Exception ex)
            {
                LoggerWrap.Error(ex.Message, ex.StackTrace);
                throw;
            }
        }

        /// <summary>
        /// 登録前チェック
        /// </summary>
        /// <returns></returns>
        private bool _ValidateSaveData()
        {
            string msg = string.Empty;
            // Runs the check with messages shown and discards the returned message text.
            return this._ValidateSaveData(true, ref msg);
        }

        /// <summary>
        /// 登録前チェック
        /// </summary>
        /// <param name="isShowMsg">メッセージを表示するかどうか</param>
        /// <param name="outMsg"></param>
        /// <returns></returns>
        private bool _ValidateSaveData(bool isShowMsg, ref string outMsg)
        {
            // Walks each right-grid row and each used custom column, checking lengths until the
            // first failure; the outcome is stored in the cache as IsValidate.
            bool result = true;

            try
            {
                var ugd = this.ugdRight;

                // 右グリッドの値をチェック
                foreach (var row in ugd.Rows)
                {

                    // Column order follows ORDERNO, so when several cells fail, the first failing
                    // column of the first failing row is the one reported.
                    foreach (UserCustomKomokuData cData in this._customTypeData.Where(q => q.IS_USE == 1).OrderBy(o => o.ORDERNO).ToList())
                    {
                        string custom_type_cd = cData.CUSTOM_TYPE_CD.ToString();

                        // Each used custom item must have a matching "NAIYO_CUSTOM_" column in the
                        // right grid.
                        var cell = row.Cells["NAIYO_CUSTOM_" + custom_type_cd];
                        if (!this._IsEffectiveGridActiveValue(cell, cell.Value.ToString(), isShowMsg, ref outMsg))
                        {
                            // Hidden columns are still checked, but only visible cells get edit
                            // mode ended and their text selected.
                            if (!cell.Column.Hidden)
                            {
                                ugd.PerformAction(UltraGridAction.ExitEditMode);
                                cell.SelectAll();
                            }
                            result = false;
                            // Returns at the first failure, so the out message describes only one
                            // cell.
                            return result;
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                LoggerWrap.Error(ex.Message, ex.StackTrace);
                // Errors are wrapped in an ApplicationException; the finally block still records
                // the result.
                throw new ApplicationException("登録前ﾁｪｯｸで例外が発生しました。", ex);
            }
            finally
            {
                // Stores the result on every path; when an exception is rethrown, result is still
                // true, because false is set only just before the return.
                this._quatetoCache.IsValidate = result;
            }

            return result;
        }

        /// <summary>
        /// 指定のグリッドセルの設定バイト数を有効値チェック
        /// </summary>
        /// <param name="cell">グリッドセル</param>
        /// <param name="targetValue">有効値を取得するための入力値</param>
        /// <param name="isShowMsg">メッセージを表示するかどうか</param>
        /// <returns></returns>
        private bool _IsEffectiveGridActiveValue(UltraGridCell cell, string targetValue, bool isShowMsg)
        {
            var msg = string.Empty;
            return this._IsEffectiveGridActiveValue(cell, targetValue, isShowMsg, ref msg);
        }

        /// <summary>
        /// 指定のグリッドセルの設定バイト数を有効値チェック
        /// </summary>
        /// <param name="cell">グリッドセル</param>
        /// <param name="targetValue">有効値を取得するための入力値</param>
        /// <param name="isShowMsg">メッセージを表示するかどうか</param>
        /// <param name="outMsg"></param>
        /// <returns></returns>
        private bool _IsEffectiveGridActiveValue(UltraGridCell cell, string targetValue, bool isShowMsg, ref string outMsg)
        {
            // Checks the byte length of the trimmed text against the column's configured limit; it
            // returns false and fills outMsg when the limit is exceeded.
            var result = true;
            try
            {
                // Cells locked by ugdRight_InitializeRow are ActivateOnly, so they pass without a
                // check.
                if (cell.Activation == Activation.AllowEdit)
                {
                    // 文貫のカラム名を作成（キーがカスタム用のときは桁数制限用のキーを作成）

                    var key = cell.Column.Key.Replace("CUSTOM", "KANTEN");

                    // The lookup key swaps "CUSTOM" for "KANTEN" in the column key, so
                    // "NAIYO_CUSTOM_3" becomes "NAIYO_KANTEN_3", the same prefix that PreviewPrint
                    // uses as SettingColumnKey.
                    ValidateData vData = HyokaSogoGakusyuJikanJidoLogic.GetValidateValue(_validateData, key);

                    // A configured VALUE such as "200" sets a limit of 200 bytes; with no entry,
                    // the default of 250 is used.
                    int len = vData != null ? int.Parse(vData.VALUE) : ___INPUT_MAX_LENGTH;    //入力欄に入力出来るデフォルトの文字数に設定
                    // Trimming means leading and trailing spaces do not count toward the limit.
                    if (!this.CheckByteLength(targetValue.Trim(), len))
                    {
                        // Moves focus to the offending cell before the message is built.
                        cell.Activate();
                        string word = vData != null ? vData.CAPTION : cell.Column.Header.Caption;
                        // Integer division halves the byte limit for the message, so a limit of
                        // 201 is shown as 100 characters.
                        var ermsg = $"「{word}」の入力文字数が制限をこえました\n最大{len / 2}文字（全角）までにしてください";
                        outMsg = ermsg;
                        if (isShowMsg)
                        {
                            this.ShowNotifyErrorMessage(ermsg);
                        }

                        result = false;
                    }
                }
            }

            catch (Exception ex)
            {
                // Exceptions are logged as warnings and the result stays true unless it had
                // already been set to false.
                LoggerWrap.Warning(ex.Message, ex.StackTrace);
            }

            return result;
        }
        #endregion

        #region イベントフック
        /// <summary>
        /// サブ画面のサイズ変更時に呼出されるイベント
        /// </summary>
        /// <param name="sender">呼出元オブジェクト</param>
        /// <param name="e">イベントの引数</param>
        protected override void OnResize(Object sender, EventArgs e)
        {
            // 縦方向は常に最大サイズ
            this.ugdLeft.Height = this.pnlSubBody.Height - (1 + 0);

            // 横方向はSubBodyの範囲内でレイアウト
            // 左グリッドは固定幅
            this.ugdLeft.Width = this._ugdLefWidth;
            // 右グリッドは流動幅
            this.ugdRight.Left = (___GRID_LEFT_POSITION) + this.ugdLeft.Width + ___LEFT_RIGHT_SPACE_OFFSET;
            // Same geometry as SetupGrid: the left grid keeps its width and the right grid absorbs
            // any change in body width.
            this.ugdRight.Width = this.pnlSubBody.Width - (this.ugdLeft.Width + (___GRID_LEFT_POSITION) + ___LEFT_RIGHT_SPACE_OFFSET) - (___RIGHT_SPACE_OFFSET);
            this.ugdRight.Height = this.ugdLeft.Height;

        }

        /// <summary>
        /// 更新ボタン押下時イベント
        /// </summary>
        /// <remarks></remarks>
        private void OnUpdateData(object sender, EventArgs e)
        {
            // Closes the template, replace and custom windows before any prompt is shown.
            base.CloseTuutiBunreiWindow();
            base.CloseReplaceTextWindow();
            base.CloseInsertCustomBunreiWindow();
            // Nothing happens when IsNotEntryJido is true; otherwise the user is asked to save
            // when there are edits, or told the data is already saved.
            if (!this.IsNotEntryJido())
            {
                if (IsEdit)
                {
                    if (this.ShowYesNoMessage("表示されている総合的な学習の時間の記録の設定を登録しますか？"))
                    {
                        // はい押されたら保存処理
                        this.SaveData();
                    }
                }
                else
                {
                    this.ShowNotifyInformationMessage("既に登録済みです");
                }
            }
        }

        /// <summary>
        /// 左ナビゲーションの更新を通知するイベント
        /// </summary>
        /// <remarks></remarks>
        private void OnLeftNaviChanged(object sender, EventArgs e)
        {
            if (!this.IsUnderDevelopmentFunc)
            {
                // サブ側の設定値を取得
                base.SetCurrentSettingValues();

                // The event arguments must be NaviEventArgs; the command code selects the reload.
                var evt = (NaviEventArgs)e;
                switch (evt.eventCommand)
                {
                    // 学級の切替
                    case (int)LEFTNAVI_EVENT_TYPE.CLASS_CHANGE:
                        // 設定を変更 → 各処理
                        this.InitialaizeClassControl();
                        // A class change runs the full sequence: control, navis, data, columns and
                        // binding, because the custom items and limits can differ between classes.
                        this.InitializeLoadData();
                        this.SetupGrid();
                        this.LoadGridData();
                        break;

                    // 学期の切替
                    case (int)LEFTNAVI_EVENT_TYPE.GAKKI_CHANGE:
                        // A gakki change rebinds only, reusing the current columns, notification
                        // data and limits.
                        this.LoadGridData();
                        break;
                }
            }

            // タイトル表示情報更新
            this.UpdateTitle(this.TitleName, this.MakeTitleInfo(this._TitleInfoItems));

            // 集計情報表示欄表示情報更新
            this.InitializeGridView();
        }

        /// <summary>
        /// 右ナビゲーションの更新を通知するイベント
        /// </summary>
        /// <remarks></remarks>
        private void OnRightNaviChanged(object sender, EventArgs e)
        {
            // The paste command acts on the current selection without the gakki lock check that
            // CLEAR_DATA does.
            if (((NaviEventArgs)e).eventCommand == (int)RIGHTNAVI_COMMON_EVENT_TYPE.PAST_DATA)
            {
                // 貼付け処理
                base.PastMultiSelectedCellsOfGrid(this.ugdRight, null);
            }

            // 文例参照
            if (((NaviEventArgs)e).eventCommand == (int)RIGHTNAVI_COMMON_EVENT_TYPE.TUUTI_BUNREI)
            {
                // 開かれている他の画面を閉じる
                base.CloseReplaceTextWindow();
                base.CloseInsertCustomBunreiWindow();
                // Other windows are closed first, so only the template window stays open.
                base.ShowTuutiBunreiWindow(this._CurrentSettingValues);
            }

            // カーソルセルがない場合は以下の処理を行わない
            if (this.ugdRight.ActiveCell != null)
            {
                // Copy, paste and undo below run only while the right grid has an active cell.
                if (((NaviEventArgs)e).eventCommand == (int)RIGHTNAVI_COMMON_EVENT_TYPE.COPY_DATA && this.ugdRight.ActiveCell != null)
                {
                    // コピー
                    base.CopyMultiSelectedCellsOfGrid(this.ugdRight);
                }

                if (((NaviEventArgs)e).eventCommand == (int)RIGHTNAVI_COMMON_EVENT_TYPE.CLEAR_DATA)
                {
                    // Reads the active row's gakki and stops when that gakki is locked, before
                    // pasting.
                    var gakkiCd = this.ugdRight.ActiveRow.Cells["GAKKI_CD"].Text;
                    if (this.CheckIsDataLockOfGakki(int.Parse(gakkiCd), true))
                    {
                        return;
                    }

                    // 貼付け
                    base.PastMultiSelectedCellsOfGrid(this.ugdRight, null);
                }

                // 値の貼り付け後に戻す
                if (((NaviEventArgs)e).eventCommand == (int)RIGHTNAVI_COMMON_EVENT_TYPE.FROM_EMPTY)
                {
                    // Undo applies to the grid's last action, which includes a paste.
                    this.ugdRight.PerformAction(UltraGridAction.Undo);
                }
            }

            // 印刷ボタン押下時
            if (((NaviEventArgs)e).eventCommand == (int)RIGHTNAVI_COMMON_EVENT_TYPE.INPUT_TYPE)
            {
                // 設定値をクリア
                base.CloseTuutiBunreiWindow();
                base.CloseReplaceTextWindow();
                base.CloseInsertCustomBunreiWindow();

                if (!this.IsNotEntryJido())
                {
                    // The prompt appears only when IsEdit is true; declining still prints the
                    // saved data, while a failed save stops printing.
                    if (this.IsEdit == true && this.ShowYesNoMessage("データが変更されております。保存しますか？") && !this.SaveData(false))
                    {
                        return;
                    }

                    // 画面に表示されている区分を印刷サブ用のDataTable形式に変換
                    this.PrintLoadData();

                    // 印刷処理
                    this.Printout();
                }
            }

            // 評価表出力
            if (((NaviEventArgs)e).eventCommand == (int)RIGHTNAVI_COMMON_EVENT_TYPE.TUUTI_CUSTOM_BUNREI)
            {
                // 設定値をクリア
                base.CloseTuutiBunreiWindow();
                base.CloseReplaceTextWindow();
                base.CloseInsertCustomBunreiWindow();

                if (!this.IsNotEntryJido())
                {
                    // This command also matches the later block for the custom-item window, so
                    // after the Excel output that window is opened as well.
                    this.ExcelOutPut();
                }


            }

            // 置換ボタン押下時イベント
            if (((NaviEventArgs)e).eventCommand == (int)RIGHTNAVI_COMMON_EVENT_TYPE.REPLACE_TEXT)
            {
                // 設定値をクリア
                base.CloseTuutiBunreiWindow();
                base.CloseInsertCustomBunreiWindow();
                // The replace window opens after the template and custom windows are closed.
                base.ShowReplaceTextWindow();
            }

            // カスタム項目参照ボタン押下時イベント
            if (((NaviEventArgs)e).eventCommand == (int)RIGHTNAVI_COMMON_EVENT_TYPE.TUUTI_CUSTOM_BUNREI)
            {
                // 設定値をクリア
                base.CloseTuutiBunreiWindow();
                // The custom-item window opens for the current gakunen after the other windows are
                // closed.
                base.CloseReplaceTextWindow();
                // 現在の学年情報でカスタム項目参照を開始
                base.ShowInsertCustomBunreiWindow(this._CurrentSettingValues.GakunenCd);
            }

        }

        /// <summary>
        /// 右グリッド初期化イベント
        /// </summary>
        /// <remarks></remarks>
        private void ugdRight_InitializeRow(object sender, InitializeRowEventArgs e)
        {
            // Runs only on a row's first initialization and locks the text cells of rows whose
            // gakki is data-locked.
            if (e.ReInitialize == false)
            {
                // Every bound row needs a numeric GAKKI_CD value for the parse.
                var gakkiCd = int.Parse(e.Row.Cells["GAKKI_CD"].Value.ToString());
                // 学期をロックチェック
                if (this.HyokaSogoGakusyuJikanJidoLogic.IsDataLockOfGakki(this._CurrentSettingValues, gakkiCd))
                {
                    foreach (var cell in e.Row.Cells)
                    {
                        // ヘッダを除く、且つNAIYO_を含む場合のみ、ロックする
                        if (!cell.Column.Key.StartsWith("HEAD") && cell.Column.Key.Contains("NAIYO_"))
                        {
                            // ActivateOnly cells are skipped by the length checks, SetCellPastData
                            // and both replace paths.
                            cell.Activation = Activation.ActivateOnly;
                            cell.Appearance.BackColor = Constants.DATALOCK_COLOR;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// 右グリッド入力エリア（ActiveCell）がエンターした時イベント
        /// </summary>
        /// <remarks></remarks>
        private void ugdRight_Enter(object sender, EventArgs e)
        {
            try
            {
                // 行が0でない、かつ　セルが非アクティブなら
                var ugd = ugdRight;
                // Gives the grid a starting cell when focus arrives with rows present and no
                // active cell.
                if (0 < ugd.Rows.Count && ugd.ActiveCell == null)
                {
                    // 行を0(初期行)にアクティブセット
                    ugd.ActiveCell = ugd.Rows[0].Cells[0];
                }
            }
            catch (Exception ex)
            {
                LoggerWrap.Error(ex.Message, ex.StackTrace);
            }
        }

        /// <summary>
        /// 左右グリッド共通 セル入力イベント
        /// </summary>
        /// <param name="sender">イベント発生元</param>
        /// <param name="e">イベント引数</param>
        private void ugd_KeyPress(object sender, KeyPressEventArgs e)
        {
            // The grid comes from sender, so this handler works for whichever grid raised the
            // event.
            var ugd = (UltraGrid)sender;

            // ActiveCellがなければ退出
            if (ugd.ActiveCell == null) return;

            // Enter moves the cursor outside edit mode; inside edit mode it checks the length of
            // the typed text.
            if (e.KeyChar == (char)Keys.Enter)
            {
                // アクティブセルが編集中でなければカーソル移動
                try
                {
                    if (!ugd.ActiveCell.IsInEditMode)
                    {
                        // _MoveCursor always works on ugdRight, whatever grid sent the key.
                        this._MoveCursor();
                    }
                    else
                    {
                        // Uses the cell's Text, which includes uncommitted edits, rather than its
                        // Value.
                        var strActiveCell = ugd.ActiveCell.Text;

                        // 入力値の妥当性検証
                        this._IsEffectiveGridActiveValue(ugd.ActiveCell, strActiveCell, true);
                    }
                }
                catch (Exception exc)
                {
                    LoggerWrap.Error(exc.Message, exc.StackTrace);
                    this.ShowExceptionMessage(exc);
                }
            }
            else
            {
                // 編集モードへ入れるキーであれば編集モードにする
                if (base.IsKeyPressCanEnterEditMode(ugd, e))
                {
                    base.DoEnterEditMode(ugd, e);
                }
            }
        }

        /// <summary>
        /// 左右グリッド共通 セルキーダウンイベント
        /// </summary>
        /// <param name="sender">イベント発生元</param>
        /// <param name="e">イベント引数</param>
        private void ugd_KeyDown(object sender, KeyEventArgs e)
        {
            try
            {
                // Cursor keys go through SetActionCursorKeyOfGrid first; Ctrl+C, Ctrl+V and Delete
                // act on selected cells only outside edit mode, so text editing keeps its normal
                // keys.
                UltraGrid grd = (UltraGrid)sender;

                // ActiveCellがなければ退出
                if (grd.ActiveCell == null) return;
                // 移動カーソルキーは特別な処理をさせる
                this.SetActionCursorKeyOfGrid(grd, e);

                switch (e.KeyData)
                {
                    case Keys.C | Keys.Control:
                        if (!grd.ActiveCell.IsInEditMode)
                        {
                            base.CopyMultiSelectedCellsOfGrid(grd);
                            // Marking the key handled stops the grid from also processing the
                            // shortcut.
                            e.Handled = true;
                        }

                        break;
                    case Keys.V | Keys.Control:
                        if (!grd.ActiveCell.IsInEditMode)
                        {
                            base.PastMultiSelectedCellsOfGrid(grd);
                            e.Handled = true;
                        }

                        break;
                    case Keys.Delete:
                        if (!grd.ActiveCell.IsInEditMode)
                        {
                            base.DeleteMultiSelectedCellsOfGrid(grd);
                            e.Handled = true;
                        }

                        break;
                }

                // 編集モードへのキーであれば編集モードにする（Enter以外）
                if (e.KeyData != Keys.Enter)
                {
                    // Any key except Enter may put the cell into edit mode; Enter is left to
                    // ugd_KeyPress.
                    this.CellActionEnterEditMode((UltraGrid)sender, e.Modifiers, e.KeyCode);
                }
            }
            catch (Exception ex)
            {
                LoggerWrap.Error(ex.Message, ex.StackTrace);
            }
        }

        /// <summary>
        /// カーソル移動処理
        /// </summary>
        /// <remarks></remarks>
        private void _MoveCursor()
        {
            // Picks the next cell in the configured direction within the right grid's rows and its
            // input columns.
            var ugd = ugdRight;
            var minRowIndex = 0;
            var maxRowIndex = ugd.Rows.Count - 1;
            var minColumnIndex = 0;
            var colStatusControl = this.GetColumnsCollectionArray(ugd.DisplayLayout.Bands[0].Columns);

            // 入力位置表示欄を除いたカラムでのｱｸﾃｨﾌﾞｾﾙの位置が必要
            var colActiveColumControl =
                colStatusControl.Where(q => q.RowLayoutColumnInfo.LabelPosition != LabelPosition.None && !q.Key.StartsWith("HEAD_")).ToArray();
            // Counts only columns with a label that are not "HEAD_" columns, so header columns are
            // never cursor targets.
            var maxColumnIndex = colActiveColumControl.Count() - 1;


            // Trims trailing hidden columns from the range; with four columns of which the last
            // two are hidden, the index falls from 3 to 1. Index 0 is never trimmed.
            for (var i = maxColumnIndex; i > 0; i--)
            {
                if (colActiveColumControl[i].Hidden == false)
                {
                    break;
                }
                else
                {
                    maxColumnIndex--;
                }
            }


            // カーソルの移動方向取得
            var cursorMove = _CurrentSettingValues.CursorMove;

            // 選択解除
            ugd.Selected.Cells.Clear();
            // Clears the selection before moving, then selects the new active cell so that only it
            // is selected.
            ugd.ActiveCell = GetNextMoveCell(ugd, minRowIndex, maxRowIndex, minColumnIndex, maxColumnIndex, cursorMove);
            ugd.ActiveCell.Selected = true;
        }

        /// <summary>
        /// 右グリッド評価列指定イベント
        /// </summary>
        /// <remarks></remarks>
        private void ugdRight_CellChange(object sender, CellEventArgs e)
        {
            // ActiveCellがカスタムならonChange
            if (e.Cell.Column.Key.StartsWith("NAIYO_CUSTOM_"))
            {
                // 入力値の妥当性検証
                this._IsEffectiveGridActiveValue(e.Cell, e.Cell.Text, true);
            }
        }

        /// <summary>
        /// 右グリッド指定のセルで値を修正出来たらisEdit=Trueさせる
        /// </summary>
        /// <remarks></remarks>
        private void ugdRight_AfterCellUpdate(object sender, CellEventArgs e)
        {
            // 前の値がnullなら通過
            if (e.Cell.OriginalValue != null)
            {
                // 前の値の文言、今の文言が異なるなら？
                if (e.Cell.Value.ToString() != e.Cell.OriginalValue.ToString())
                {
                    // Applies only when an original value exists and differs as text; a change
                    // from a null original does not raise IsEdit.
                    IsEdit = true;      // データが編集されました
                }
            }
        }

        /// <summary>
        /// 右グリッドヘッダ以外がアクティブになる時を捉えたイベント
        /// </summary>
        /// <remarks></remarks>
        private void ugdRight_BeforeCellActivate(object sender, CancelableCellEventArgs e)
        {
            // カラム列が下記を含んでいる場合
            if (e.Cell.Column.Key.StartsWith("NAIYO_"))
            {
                // '_'で分解した文字列を配列化
                string[] strCurrentColumnKeys = e.Cell.Column.Key.Split(___INDEX_DELIMITER);

                // 分解した文字列を処理条件に渡す時に、必要な要素を抽出する変数（処理条件の判定に利用）
                string currentColumnKeySlotId = "";

                // カレントセルの行インデックス
                int iCurrentRowIndex = e.Cell.Row.Index;

                // 分解した数が２なら
                if (strCurrentColumnKeys.Count() == 2)
                {
                    // 分解配列の2番目の文字列を条件パラメータ格納する
                    currentColumnKeySlotId = "NAIYO_" + strCurrentColumnKeys[1];
                    // 列ヘッダの背景色を選択色にする
                    e.Cell.Band.Columns[currentColumnKeySlotId].Header.Appearance.BackColor = Constants.INPUT_SENTAKU_BACKCOLOR;
                }

                // 左グリッドの対応する行の背景色を選択色にする
                this.ugdLeft.Rows[iCurrentRowIndex].Cells["SYUSSEKI_BANGO"].Appearance.BackColor = Constants.INPUT_SENTAKU_BACKCOLOR;
                // Row-pairing by index means the right row's index must exist in the left grid.
                this.ugdLeft.Rows[iCurrentRowIndex].Cells["JIDO_NAME"].Appearance.BackColor = Constants.INPUT_SENTAKU_BACKCOLOR;

                // IMEをオンにする
                this.ugdRight.ImeMode = ImeMode.On;
            }

            // 左のセルをselectionをクリアしておかないと、左右同時にinputができてしまう
            this.ugdLeft.Selected.Cells.Clear();
        }

        /// <summary>
        /// 右グリッドヘッダ以外がデアクティブになる時を捉えたイベント
        /// </summary>
        /// <remarks></remarks>
        private void ugdRight_BeforeCellDeactivate(object sender, System.ComponentModel.CancelEventArgs e)
        {
            // Reads ugdRight's current active cell, the one about to lose activation, and resets
            // the same header and left-row colors that the activate handler set.
            if (this.ugdRight.ActiveCell.Column.Key.StartsWith("NAIYO_"))
            {
                // '_'で分解した文字列を配列化
                string[] strCurrentColumnKeys = this.ugdRight.ActiveCell.Column.Key.Split(___INDEX_DELIMITER);
                // 分解した文字列を処理条件に渡す時に、必要な要素を抽出する変数（処理条件の判定に利用）
                string sCurrentColumnKeySlotId = "";

                // カレントセルの行インデックス
                int iCurrentRowIndex = this.ugdRight.ActiveCell.Row.Index;

                // 分解した数が２なら
                if (strCurrentColumnKeys.Count() == 2)
                {
                    // 分解配列の2番目の文字列を条件パラメータ格納する。
                    sCurrentColumnKeySlotId = "NAIYO_" + strCurrentColumnKeys[1];
                    // 列ヘッダの背景色を元に戻す
                    this.ugdRight.DisplayLayout.Bands[0].Columns[sCurrentColumnKeySlotId].Header.Appearance.ResetBackColor();
                }

                // ActiveCellと対になる左グリッドの行の背景色を戻す
                this.ugdLeft.Rows[iCurrentRowIndex].Cells["SYUSSEKI_BANGO"].Appearance.ResetBackColor();
                this.ugdLeft.Rows[iCurrentRowIndex].Cells["JIDO_NAME"].Appearance.ResetBackColor();
            }
        }


        /// <summary>
        /// 通知分例からの貼り付けイベント
        /// </summary>
        /// <param name="value">貼り付け</param>
        /// <remarks></remarks>
        protected override void OnPastTuutiBunreiSetRequest(string value)
        {
            // Inserts the template text into ugdRight, then rechecks the active cell's length with
            // messages shown.
            var ugd = ugdRight;

            // 設定値を代入
            this._OnTuutiBunreiEvent(ugd, value);

            // 入力値の妥当性検証
            if (ugd.ActiveCell != null)
            {
                var actVal = ugd.ActiveCell.Value != null ? ugd.ActiveCell.Value.ToString() : string.Empty;
                // A null value is checked as an empty string.
                this._IsEffectiveGridActiveValue(ugd.ActiveCell, actVal, true);
            }
        }

        /// <summary>
        /// 通知分例の設定値を陳述文に貼り付け
        /// </summary>
        /// <param name="grid">対象のグリッドオブジェクト</param>
        /// <param name="pastValue">通知分例設定値</param>
        /// <remarks></remarks>
        private void _OnTuutiBunreiEvent(UltraGrid grid, string pastValue)
        {
            try
            {
                // Outside edit mode the insert position stays 0, so the template is placed at the
                // start of the existing text.
                int beginSelStart = 0;

                if (grid.ActiveCell != null && grid.ActiveCell.Column.Key.StartsWith("NAIYO_"))
                {
                    // The lock is checked against the gakki of ugdRight's active row.
                    var gakkiCd = this.ugdRight.ActiveRow.Cells["GAKKI_CD"].Text;
                    if (this.CheckIsDataLockOfGakki(int.Parse(gakkiCd), true))
                    {
                        return;
                    }

                    // 編集モードの場合のみカーソル位置から挿入を行う
                    if (grid.ActiveCell.IsInEditMode)
                    {
                        // In edit mode the template goes in at the caret position.
                        beginSelStart = grid.ActiveCell.SelStart;
                    }
                    var activeCellValue = (grid.ActiveCell.Value != null) ? grid.ActiveCell.Value.ToString() : string.Empty;
                    // SetValue is called with its second argument true.
                    grid.ActiveCell.SetValue(this.InsertContentToText(beginSelStart, activeCellValue, pastValue), true);

                    return;
                }
                else
                {
                    // 設定値が入力可能なセルかどうか
                    base.ShowNotifyErrorMessage("入力欄を選択してください");
                    return;
                }
            }
            catch (Exception ex)
            {
                LoggerWrap.Error(ex.Message, ex.StackTrace);
                throw;
            }
        }

        /// <summary>
        /// プレビュー印刷処理
        /// </summary>
        /// <param name="pageSettings"></param>
        /// <param name="IsReduce"></param>
        /// <param name="isPrevirw"></param>
        /// <returns></returns>
        /// <remarks></remarks>
        GrapeCity.ActiveReports.Document.SectionDocument PreviewPrint(System.Drawing.Printing.PageSettings PageSettings, bool IsReduce, bool isPrevirw, int JidoAll, int from, int to)
        {
            // Filters the print table, builds and runs the ActiveReports report and returns its
            // document, or null on any error. A progress form is shown during the run and closed
            // afterwards.
            FrmProgress frm = null;
            GrapeCity.ActiveReports.Document.SectionDocument doc = null;
            try
            {
                frm = new FrmProgress();
                frm.Show();
                frm.Refresh();

                System.Data.DataTable dataTable = null;

                // 0 prints every student, 1 prints only the current student, and any other value
                // prints students whose attendance numbers fall between from and to, inclusive.
                if (JidoAll == 0)
                {
                    dataTable = this._dtSogoGakusyuJikanForPrint;
                }
                else if (JidoAll == 1)
                {
                    // 表示対象児童のみを抽出する

                    dataTable =
                        DataRowsToDataTable(this._dtSogoGakusyuJikanForPrint,
                                            this._dtSogoGakusyuJikanForPrint.Select(
                                                string.Format("JIDO_CD = {0}",
                                                    this._CurrentSettingValues.JidoCd)));
                }
                else
                {
                    // 選択した持ち番範囲の児童のみを抽出する
                    dataTable =
                        DataRowsToDataTable(this._dtSogoGakusyuJikanForPrint,
                                            this._dtSogoGakusyuJikanForPrint.Select(
                                                string.Format(
                                                    "JIDO_SYUSSEKI_BANGO >= {0} AND JIDO_SYUSSEKI_BANGO <= {1}", from, to)));
                }

                // The report is set up before Run: header details are built from the custom items,
                // then the filtered table is attached.
                RptHyokaCustomTypeItiran rptTypeItiran = new RptHyokaCustomTypeItiran();

                rptTypeItiran.PageType = PAGE_INPUT_TYPE.JIDO;
                rptTypeItiran.TitleName = "総合的な学習の時間の記録";
                rptTypeItiran.DefaultSettingData = this.HyokaSogoGakusyuJikanJidoLogic.GetDefaultSettingData();
                rptTypeItiran.CustomSettingXML = this._customConfigXML;
                // Matches the "KANTEN" keys produced in _IsEffectiveGridActiveValue.
                rptTypeItiran.SettingColumnKey = "NAIYO_KANTEN_";
                rptTypeItiran.MakeHeaderDetailObject(this._customTypeData, _CurrentSettingValues, _quatetoCache);
                rptTypeItiran.DataSource = dataTable;

                if (PageSettings != null)
                {
                    // ページ設定を渡す
                    base.SetPageSettings(rptTypeItiran, PageSettings);
                }
                // Set after any passed page settings, so these top and bottom margins always
                // apply.
                rptTypeItiran.PageSettings.Margins.Top = 0.5f;
                rptTypeItiran.PageSettings.Margins.Bottom = 0.25f;

                if (IsReduce)
                {
                    base.SetIsReduce(rptTypeItiran);
                }
                // Run must follow all the settings above; the document is read from the report
                // afterwards.
                rptTypeItiran.Run();
                doc = rptTypeItiran.Document;
            }
            catch (ApplicationException exa)
            {
                LoggerWrap.Error(exa.Message, exa.StackTrace);
                doc = null;
            }
            catch (Exception ex)
            {
                LoggerWrap.Warning(ex.Message, ex.StackTrace);
                doc = null;
            }
            finally
            {
                // Close and Dispose each have their own try, so a failed Close still lets Dispose
                // run.
                if (frm != null)
                {
                    try
                    {
                        frm.Close();
                    }
                    catch (Exception exClose)
                    {
                        LoggerWrap.Error(exClose.Message, exClose.StackTrace);
                    }
                    try
                    {
                        frm.Dispose();
                    }
                    catch (Exception exDispose)
                    {
                        LoggerWrap.Error(exDispose.Message, exDispose.StackTrace);
                    }
                }
            }

            // Callers receive null after an error.
            return doc;
        }

        private DataTable DataRowsToDataTable(DataTable srcDt, DataRow[] rows)
        {
            // Clone copies only the schema, so the result starts empty with the same columns.
            DataTable dt = srcDt.Clone();
            foreach (DataRow row in rows)
            {
                // ImportRow copies each selected row, with its values, into the new table.
                dt.ImportRow(row);
            }

            return dt;
        }

        /// <summary>
        /// 印刷が要求された際の処理帰還メソッド
        /// </summary>
        /// <param name="pageSettings"></param>
        /// <param name="isPreview"></param>
        /// <param name="isReduce"></param>
        /// <returns></returns>
        /// <remarks></remarks>
        GrapeCity.ActiveReports.Document.SectionDocument ReportPrintRequest(System.Drawing.Printing.PageSettings pageSettings, bool isPreview, bool isReduce, int JidoAll, int from, int to)
        {
            // Rebuilds the document with the dialog's choices; in preview mode it is also opened
            // in the viewer.
            var doc = PreviewPrint(pageSettings, isReduce, isPreview, JidoAll, from, to);

            // プレビューモードなら
            if (isPreview)
            {
                // 印刷プレビューページを展開
                base.CreatePreviewViewerDocument(doc);
            }

            return doc;
        }

        /// <summary>
        /// 印刷処理
        /// </summary>
        /// <remarks></remarks>
        private void Printout()
        {
            // 最新データに更新してプレビュー表示する
            base.GetPreview();

            // 印刷情報にクラス名、学期名を設定する
            this._CurrentSettingValues.PrintTestInfo = this.GetClassName + "／" + this.GetGakkiName + "／";
            // 画面を表示する
            using (FrmPrintPage frmPrtPage = new FrmPrintPage())
            {
                // Sets up and shows the modal print dialog; its first document covers only the
                // current student, and later requests come back through ReportPrintRequest.
                frmPrtPage.QuatetoCache = this._quatetoCache;

                // PdfSaveName is set before PrintCustomInfo is handed to the form.
                PrintCustomInfo.PdfSaveName = TitleName;

                frmPrtPage.PrintCustomInfo = this.PrintCustomInfo;
                frmPrtPage.PreviewCloseMode = false;
                // 一覧印刷かどうか
                frmPrtPage.ListMode = false;

                // JidoAll 1 prints only the current student; from and to are not used for that
                // choice.
                frmPrtPage.ARDocument = this.PreviewPrint(null, false, false, 1, 0, 0);
                // The dialog calls back here to rebuild the document with its own page settings
                // and student range.
                frmPrtPage.ReportPrintRequest += new ReportPrint(this.ReportPrintRequest);
                frmPrtPage.MyPrintDialog = _PrintDialog;

                frmPrtPage.ShowDialog(this);
            }
        }

        /// <summary>
        /// フォームグリッド用のコンテクストメニューのItemClickedイベント
        /// </summary>
        /// <param name="sender">イベントオブジェクト</param>
        /// <param name="e">発生イベント</param>
        protected override void ContexMenuOfGrid_ItemClicked(object sender, ToolStripItemClickedEventArgs e)
        {
            try
            {
                // Acts on ActiveGrid with the names registered in InitializeRightNavi; the menu is
                // hidden in every case.
                if (this.ActiveGrid != null)
                {
                    var grid = this.ActiveGrid;

                    switch (e.ClickedItem.Name)
                    {
                        // コピー
                        case "copy":
                            base.CopyMultiSelectedCellsOfGrid(grid);
                            break;
                        // 貼り付け
                        case "past":
                            base.PastMultiSelectedCellsOfGrid(grid);
                            break;
                        // 削除
                        case "del":
                            base.DeleteMultiSelectedCellsOfGrid(grid);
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
                this.GridContextMenuStrip.Hide();
            }
        }

        /// <summary>
        /// 選択セル一覧からコピー可能な情報のみ残したコレクションを取得
        /// </summary>
        /// <param name="colms"></param>
        /// <returns></returns>
        protected override List<UltraGridColumn> GetColmunsFilterSelectedCell(List<UltraGridColumn> colms)
        {
            // Keeps only visible "NAIYO" columns that are not disabled, so copying, pasting and
            // bulk paste never touch header columns.
            return colms.Where(q => q.Hidden == false && q.Key.StartsWith("NAIYO") && !(q.CellActivation == Activation.Disabled)).ToList();
        }

        /// <summary>
        /// 指定のグリッドの行、列にデータを貼り付け処理を各コンテンツに対応させる
        /// </summary>
        /// <param name="grid">grid 表示用のグリッドオブジェクト</param>
        /// <param name="row">貼り付け行</param>
        /// <param name="column">貼り付け列</param>
        /// <param name="value">貼り付けデータ</param>
        /// <remarks></remarks>
        protected override void SetCellPastData(UltraGrid grid, int row, UltraGridColumn column, string value)
        {
            string columnKey = column.Key;

            // Uses the row index and column key given by the base paste routine.
            var cell = grid.Rows[row].Cells[columnKey];

            // コピー不可カラムならスキップ
            if (cell.Activation != Activation.AllowEdit)
                return;

            // "NENDO" cells are skipped even when they are editable.
            if (columnKey.Equals("NENDO"))
                return;

            // 複数範囲選択状態かどうかを取得
            var isMultiSelect = base.IsColumnsSelectedCells(grid, false);

            // 複数選択であればエラーチェックは行わない
            if (!isMultiSelect)
            {
                // 入力値の妥当性検証
                this._IsEffectiveGridActiveValue(cell, value, true);
            }
            // The value is written even when the length check failed; over-limit text is caught at
            // save time.
            cell.SetValue(value, true);
        }

        /// <summary>
        /// 置換えイベント
        /// </summary>
        /// <param name="beforeText">置換え前文字列</param>
        /// <param name="afterText">置換え後文字列</param>
        protected override void OnReplaceTextSetRequest(string beforeText, string afterText)
        {
            // Replaces text only in the active right-grid cell, and only when it is editable, not
            // in edit mode and the screen is not locked.
            bool replaceComplete = false;

            // ActiveCellの値を置き換え

            if (ugdRight.ActiveCell != null
                && !ugdRight.ActiveCell.IsInEditMode
                && ugdRight.ActiveCell.Activation == Activation.AllowEdit
                && !_IsDataLock)
            {
                // Replace swaps every occurrence in the cell: replacing "a" with "b" in "aXa"
                // gives "bXb".
                if (!string.IsNullOrEmpty(beforeText) && ugdRight.ActiveCell.Value.ToString().Contains(beforeText))
                {
                    ugdRight.ActiveCell.SetValue(ugdRight.ActiveCell.Value.ToString().Replace(beforeText, afterText), true);
                    replaceComplete = true;
                }
                else if (string.IsNullOrEmpty(beforeText) && string.IsNullOrEmpty(ugdRight.ActiveCell.Value.ToString()))
                {
                    // An empty search text fills only an empty cell.
                    ugdRight.ActiveCell.SetValue(afterText, true);
                    replaceComplete = true;
                }
            }

            // 置換対象がなかった場合
            if (replaceComplete == false)
            {
                // Turns off the replace window's topmost state while the message shows, then turns
                // it back on.
                base.SetTopMostReplaceTextWindow(false);
                base.ShowInformationMessage(NOT_REPLACE_MESSAGE);
                base.SetTopMostReplaceTextWindow(true);
            }
        }

        /// <summary>
        /// 陳述文 一括置き換え
        /// </summary>
        /// <param name="beforeText">置き換え対象</param>
        /// <param name="afterText">置き換え文</param>
        /// <param name="replaceCount">置き換え件数</param>
        protected override void OnAllReplaceTextSetRequest(string beforeText, string afterText, ref int replaceCount)
        {
            // Walks every row and used custom column, replacing in editable cells and adding the
            // number of occurrences to replaceCount.
            foreach (UltraGridRow gridRow in ugdRight.Rows)
            {
                // カスタム項目数分ループ開始
                foreach (UserCustomKomokuData cData in this._customTypeData.Where(q => q.IS_USE == 1).OrderBy(o => o.ORDERNO).ToList())
                {
                    string custom_type_cd = cData.CUSTOM_TYPE_CD.ToString();
                    string key = "NAIYO_CUSTOM_" + custom_type_cd;

                    // グリッドのセルが編集可能 かつ 入力画面のデータがロックされていない場合
                    if (gridRow.Cells[key].Activation == Activation.AllowEdit && !_IsDataLock)
                    {
                        if (!string.IsNullOrEmpty(beforeText) && gridRow.Cells[key].Value.ToString().Contains(beforeText))
                        {
                            // Adds the occurrence count from CountOf before replacing; two matches
                            // in one cell add 2.
                            replaceCount = replaceCount + (gridRow.Cells[key].Value.ToString()).CountOf(beforeText);
                            gridRow.Cells[key].SetValue(gridRow.Cells[key].Value.ToString().Replace(beforeText, afterText), true);
                        }
                        else if (string.IsNullOrEmpty(beforeText) && string.IsNullOrEmpty(gridRow.Cells[key].Value.ToString()))
                        {
                            // An empty search text fills each empty editable cell and counts 1 per
                            // cell.
                            gridRow.Cells[key].SetValue(afterText, true);
                            replaceCount = replaceCount + 1;
                        }
                    }
                }
                // カスタム項目数分ループ終了
            }
        }

        /// <summary>
        /// 全置換えの結果を表示する
        /// </summary>
        /// <param name="replaceCount">置き換え件数</param>
        protected override void ShowAllReplaceResult(int replaceCount)
        {
            // Topmost is turned off so the message shows in front of the replace window.
            base.SetTopMostReplaceTextWindow(false);
            try
            {
                if (replaceCount == 0)
                {
                    base.ShowInformationMessage(NOT_REPLACE_MESSAGE);
                    //置換対象がない場合
                }
                else
                {
                    base.ShowInformationMessage(string.Format(REPLACE_COUNT_MESSAGE, replaceCount));
                    // n件の置き換え
                }
                base.SetTopMostReplaceTextWindow(true);
            }
            catch (Exception ex)
            {
                LoggerWrap.Warning(ex.Message, ex.StackTrace);
            }
        }

        /// <summary>
        /// カスタム項目参照画面からの貼り付けイベント
        /// </summary>
        /// <param name="customBunreiData">カスタム項目文例</param>
        /// <remarks></remarks>
        protected override void CustomBunreiPasteRequest(string customBunreiData)
        {
            var ugd = ugdRight;

            // Stops at once when the gakki lock check reports a lock.
            if (base.CheckIsDataLockOfGakki(true))
            {
                return;
            }

            // 設定値を代入
            if (ugd.ActiveCell != null)
            {
                // Nothing is inserted and no message is shown when the cell is in edit mode, not
                // editable or locked.
                if (!ugd.ActiveCell.IsInEditMode
                    && ugd.ActiveCell.Activation == Activation.AllowEdit
                    && !_IsDataLock)
                {
                    this._OnTuutiBunreiEvent(ugd, customBunreiData);
                }
            }
            else
            {
                base.ShowNotifyErrorMessage("入力欄を選択してください。");
            }
        }

        /// <summary>
        /// カスタム項目参照画面から全学級に貼り付け
        /// </summary>
        /// <remarks></remarks>
        protected override void CustomBunreiAllPasteRequest(string customBunreiData)
        {
            // Prepends the text to every editable row's cell in each selected custom column, after
            // a gakki lock check.
            if (base.CheckIsDataLockOfGakki(true))
            {
                return;
            }

            if (ugdRight.ActiveCell != null)
            {
                // An active cell outside the "NAIYO" columns shows an error; an active cell that
                // is not selected does nothing.
                if (!ugdRight.ActiveCell.Column.Key.StartsWith("NAIYO"))
                {
                    //　　　入力欄を選択してください。               
                    base.ShowNotifyErrorMessage("入力欄を選択してください。");
                }
                else if (ugdRight.ActiveCell.Selected) // セルが選択されているかどうか
                {
                    //全カスタム項目全列分のコピー対象取得開始

                    var selectedColumns = this.GetColumnsSelectedCells(this.ugdRight);

                    // フィルタ処理を行いコピー列を整理する
                    var copyColumn = this.GetColmunsFilterSelectedCell(selectedColumns);

                    // Three nested loops: each selected column is matched against each used custom
                    // item key, and matching columns are filled in every row.
                    foreach (UltraGridColumn column in copyColumn)
                    {
                        string columnKey = column.Key;
                        // カスタム項目に対するループ開始
                        //全カスタム項目全行分のコピー対象取得開始
                        foreach (UltraGridRow gridRow in ugdRight.Rows)
                        {
                            //カスタム項目の数分ループ開始
                            foreach (UserCustomKomokuData cData in this._customTypeData.Where(q => q.IS_USE == 1).OrderBy(o => o.ORDERNO).ToList())
                            {
                                string custom_type_cd = cData.CUSTOM_TYPE_CD.ToString();
                                string key = "NAIYO_CUSTOM_" + custom_type_cd;
                                if (columnKey.Equals(key))
                                {
                                    // グリッドのセルが編集可能 かつ 入力画面のデータがロックされていない場合
                                    if (gridRow.Cells[key].Activation == Activation.AllowEdit && !_IsDataLock)
                                    {
                                        // Inserts at position 0, so with 30 rows the text is
                                        // prepended to up to 30 cells of that column.
                                        gridRow.Cells[key].SetValue(this.InsertContentToText(0, gridRow.Cells[key].Value.ToString(), customBunreiData), true);
                                    }
                                }
                            }
                        }
                    }
                }
            }
            else
            {
                //　　　入力欄を選択してください。               
                base.ShowNotifyErrorMessage("入力欄を選択してください。");
            }
        }
        #endregion

        #region コンポーネントデザイナで生成されたコード
        private System.ComponentModel.IContainer components;

        /// <summary>
        /// 使用中のリソースをすべてクリーンアップします。
        /// </summary>
        /// <param name="disposing">マネージ リソースが破棄される場合 true、破棄されない場合は false です。</param>
        protected override void Dispose(bool disposing)
        {
            // Disposes the designer container only when disposing and when it exists, then lets
            // the base class dispose.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region コンポーネント デザイナで生成されたコード

        /// <summary> 
        /// デザイナ サポートに必要なメソッドです。
        /// このメソッドの内容をコード エディタで変更しないでください。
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
