/*
 * Runs the per-student special activities screen: a left grid of per-row list data beside an
 * editable right grid whose NAIYO_ text columns and HYOKA_ rating columns come from the custom
 * type settings. Setup must run in order: InitializeControl loads the path and report XML,
 * InitializeLoadData reads settings, student data and limits from them, SetupGrid rebuilds the
 * columns and LoadGridData binds the tables. Cell edits set IsEdit, which drives the save prompts;
 * SaveData writes the bound table inside a transaction, then refreshes the cache and the student
 * data. Key, paste, bunrei and replace handlers share one length and rating check, and per-term
 * data locks disable cells and stop pastes. Printing builds a separate table and an ActiveReports
 * document for all students, the current one or an attendance-number range.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Diagnostics;
using System.Drawing.Printing;
using System.Linq;
using System.Windows;
using System.Windows.Forms;
using System.Xml.Linq;
using GrapeCity.ActiveReports.Document;
using quateto.Common;
using quateto.Common.Controls.Main;
using quateto.Common.Controls.Main.Navi;
using quateto.Common.Forms;
using quateto.Common.Misc;
using quateto.Settei.Logics;
using quateto.TsuchihyoInput.Controls.Main.Navi;
using quateto.TsuchihyoInput.Logics;
using quateto.TsuchihyoInput.Reports;
using zaltaZo.Base.Extensions;
using zaltaZo.Common.Extensions;
using zaltaZo.Common.Utils;
using zaltaZo.Data.Constants;
using zaltaZo.Data.Entities;
using zaltaZo.Data.Enums;

using Infragistics.Win;
using Infragistics.Win.UltraWinGrid;

namespace quateto.TsuchihyoInput.Controls.Main.Sub
{
    /// <summary>
    ///     [評価] 特別活動の記録（個人）
    /// </summary>
    public partial class HyokaTokubetuKatudoJido : SubHasGridBase
    {
        #region ■定数

        private const string ___TITLE = "特別活動の記録(個別)";
        /// <summary>
        /// Shown by the single-cell replace when nothing changed, and by the all-cells replace only
        /// when its count is zero.
        /// </summary>
        private const string NOT_REPLACE_MESSAGE = "置換対象がありませんでした。";
        /// <summary>
        /// Format string for the all-cells replace result; {0} receives the total replaceCount, so
        /// four replacements read "4件の置換を行いました。".
        /// </summary>
        private const string REPLACE_COUNT_MESSAGE = "{0}件の置換を行いました。";
        //テスト種別1：「総括ﾃｽﾄ」テスト種別2：「単元ﾃｽﾄ」でしたが、テストの分類は２からに変更になったため分かりにくくなるため１を直接設定
        private const int ___TEST_OTHER_CD = 1;
        //グリッドの列名分割区切り文字列
        private const char ___INDEX_DELIMITER = '_';
        private const int ___LEFT_GRID_WIDTH = 152;
        /// <summary>
        /// Left edge of the left grid inside pnlSubBody, and the first term of the position sum
        /// that places the right grid in SetupGrid and OnResize.
        /// </summary>
        private const int ___GRID_LEFT_POSITION = 4;
        private const int ___GRID_TOP_POSITION = 0;
        /// <summary>
        /// Negative gap, so the right grid starts 2 pixels before the left grid's right edge; for a
        /// left width of 150 the right grid's Left is 4 + 150 − 2 = 152.
        /// </summary>
        private const int ___LEFT_RIGHT_SPACE_OFFSET = -2;
        /// <summary>
        /// Margin kept free to the right of the right grid when its width is derived from the panel
        /// width.
        /// </summary>
        private const int ___RIGHT_SPACE_OFFSET = 4;
        private const int ___BOTTOM_SPACE_OFFSET = 1;
        /// <summary>
        /// Cast to SETTEI_PAGE_CD and handed to the right navi as the settings page it jumps to.
        /// </summary>
        private const int ___TASSEI_TEST_TYPE = 22;
        /// <summary>
        /// Fallback limit passed to CheckByteLength when no ValidateData entry matches a column;
        /// the error message halves it, so 120 is reported as 60 full-width characters.
        /// </summary>
        private const int ___INPUT_MAX_LENGTH = 120;// 最大入力文字数
        #endregion

        #region ■フィールド

        /// <summary>
        /// Right navigation passed to the constructor; its buttons and page code are set up here,
        /// and its commands reach OnRightNaviChanged.
        /// </summary>
        private RightNaviHyoka _rightNavi;
        /// <summary>
        /// Student records read in InitializeLoadData and reloaded after each successful save; both
        /// the bound table and the print table are built from them.
        /// </summary>
        private List<JidoSidoTuutiData> _jidoSidoTuutiData;
        /// <summary>
        /// Custom type settings; entries with IS_USE == 1, taken in ORDERNO order, decide which
        /// NAIYO_{CUSTOM_TYPE_CD} columns are validated, replaced and filled by bunrei paste.
        /// </summary>
        private List<UserCustomKomokuData> _tokubetuKatudoTypeData;
        /// <summary>
        /// Table bound to the right grid; cell edits land in it, and SaveData writes it as a whole.
        /// </summary>
        private DataTable _dtTokubetuKatudoGridData;
        /// <summary>
        /// Separate table built by PrintLoadData just before each print and filtered by
        /// PreviewPrint, so printing does not touch the bound table.
        /// </summary>
        private DataTable _dtTokubetuKatudoGridDataForPrint;
        /// <summary>
        /// Per-column length limits looked up under NAIYO_KANTEN_ keys; a missing entry falls back
        /// to ___INPUT_MAX_LENGTH.
        /// </summary>
        private List<ValidateData> _validateData;

        /// <summary>
        /// Report setting XML loaded in InitializeControl and read later by InitializeLoadData,
        /// SetupGrid and PreviewPrint, so InitializeControl has to run before them.
        /// </summary>
        private XElement _customConfigXML;
        /// <summary>
        /// Settings file path resolved in InitializeControl and read by InitializeLoadData.
        /// </summary>
        private string _xmlPath;
        /// <summary>
        /// Parsed settings from _xmlPath; in this class they serve only to build
        /// _tokubetuKatudoTypeData.
        /// </summary>
        private XElement _xelmSettei;

        private HyokaTokubetuKatudoJidoLogic HyokaTokubetuKatudoJidoLogic =
            new HyokaTokubetuKatudoJidoLogic(BLCLSID.HyokaTokubetuKatudoJidoLogic);
        private SetteiTokubetuKatudoTypeLogic SetteiTokubetuKatudoTypeLogic =
            new SetteiTokubetuKatudoTypeLogic(BLCLSID.SetteiTokubetuKatudoTypeLogic);
        #endregion

        #region ■初期処理

        /// <summary>
        ///     コンストラクタ
        /// </summary>
        /// <param name="uctlLeftNavi"></param>
        /// <param name="uctlRightNavi"></param>
        public HyokaTokubetuKatudoJido(LeftNavi uctlLeftNavi, RightNaviHyoka uctlRightNavi)
            : base()
        {
            // The constructor creates both logic objects again before InitializeComponent,
            // replacing the instances from the field initializers.
            HyokaTokubetuKatudoJidoLogic =
                new HyokaTokubetuKatudoJidoLogic(BLCLSID.HyokaTokubetuKatudoJidoLogic);
            SetteiTokubetuKatudoTypeLogic =
                new SetteiTokubetuKatudoTypeLogic(BLCLSID.SetteiTokubetuKatudoTypeLogic);

            // Grids and panels must exist before the handlers below are attached to them.
            InitializeComponent();

            // キャッシュデータ保持方式を指定
            _useCacheModeType = CACHE_MODE_TYPE.TSUCHIHYO;

            // With this flag false, InitializeLeftNavi and OnLeftNaviChanged run their full
            // bodies.
            this.IsUnderDevelopmentFunc = false;
            //タイトルバーの表示名
            this.TitleName = "特別活動の記録（個別）";

            //ナビの切り替え
            this._leftNavi = uctlLeftNavi;
            // Stored as RightNaviHyoka so members such as rbtnMoveCursor_1, the input-type radio
            // buttons and the data buttons can be used directly.
            this._rightNavi = uctlRightNavi;
            //設定画面遷移ページコードの設定
            this._rightNavi.subPageCode = 506;

            //複数行貼付の使用有無を設定
            this.SetIsUsePastMultiLineMode(true);

            // Starts empty; InitializeRightNavi fills it with copy, paste and delete items through
            // CreateContexMenuOfGrid.
            GridContextMenuStrip = new ContextMenuStrip();

            // One dialog shared by every Printout call and passed to FrmPrintPage as
            // MyPrintDialog.
            _PrintDialog = new PrintDialog();

            //イベントの登録
            this.Resize += new EventHandler(this.OnResize);
            // Class and student changes arrive here and trigger the reloads in OnLeftNaviChanged.
            this.LeftNaviChanged += new EventHandler(OnLeftNaviChanged);
            this.RightNaviChanged += new EventHandler(OnRightNaviChanged);
            // OnUpdateData saves only after a confirmation, and only when IsEdit is set.
            this.UpdateData += new EventHandler(OnUpdateData);

            //左グリッド
            this.ugdLeft.AfterRowRegionScroll += new RowScrollRegionEventHandler(this.ugdLeft_AfterRowRegionScroll);
            this.ugdLeft.AfterCellActivate += new EventHandler(this.ugdLeft_AfterCellActivate);

            //右グリッド
            this.ugdRight.AfterRowRegionScroll += new RowScrollRegionEventHandler(this.ugdRight_AfterRowRegionScroll);
            // KeyPress converts rating keys and moves the cursor on Enter; KeyDown handles the
            // copy, paste and delete shortcuts outside edit mode.
            this.ugdRight.KeyPress += ugd_KeyPress;
            this.ugdRight.KeyDown += ugd_KeyDown;
            //行色変更時に発生
            this.ugdRight.InitializeRow += new InitializeRowEventHandler(this.ugdRight_InitializeRow);
            this.ugdRight.Enter += new EventHandler(this.ugdRight_Enter);
            // AfterCellUpdate is where IsEdit becomes true, which drives the save prompts in
            // Validate, OnUpdateData and printing.
            this.ugdRight.AfterCellUpdate += new CellEventHandler(this.ugdRight_AfterCellUpdate);
            this.ugdRight.DoubleClickCell += new DoubleClickCellEventHandler(this.ugd_DoubleClickCell);
            // CellChange re-checks NAIYO_ text length while the user is still typing.
            this.ugdRight.CellChange += new CellEventHandler(this.ugdRight_CellChange);
            // The activate and deactivate pair set and reset the header, left-row and IME state
            // for the current cell.
            this.ugdRight.BeforeCellActivate += new CancelableCellEventHandler(this.ugdRight_BeforeCellActivate);
            this.ugdRight.BeforeCellDeactivate += new CancelEventHandler(this.ugdRight_BeforeCellDeactivate);
            this.ugdRight.MouseDown += DoMouseDown_ContextMenuStrip;
			// A second DoubleClickCell handler next to ugd_DoubleClickCell; both receive each
			// double-click.
			this.ugdRight.DoubleClickCell += DoDoubleClickCell_EnterEditMode;
        }

        /// <summary>
        ///     画面初期化
        /// </summary>
        public override void InitializeControl()
        {
            try
            {
                // Resolved first because InitializeLoadData reads the settings file from this
                // path.
                this._xmlPath = SetteiTokubetuKatudoTypeLogic.GetXMLPathOfHyokaItemSetting("setting_tokubetu_katudotype.xml");
                this.pnlSubControl.Visible = false;

                //左グリッドDockSytle
                this.ugdLeft.Dock = ugdRight.Dock = DockStyle.None;

                this.InterruptMode = false;
                // CursorMove is 1 when the first cursor radio button is checked and 2 otherwise,
                // including when IsChecked is null; _MoveCursor passes it to GetNextMoveCell.
                this._CurrentSettingValues.CursorMove = this._rightNavi.rbtnMoveCursor_1.IsChecked == true ? 1 : 2;

                //CurrentSettingValuesの設定
                this.SetCurrentSettingValues();

                // Set after SetCurrentSettingValues, so these values are what the settings object
                // holds when the title and data lock are computed below.
                this._CurrentSettingValues.BunreiUserType = BUNREI_USE_TYPE.TOKUBETU_KATUDO;
                this._TitleInfoItems = new int[] { 1, 5 };	// 年度、組名


                this._CurrentSettingValues.TestOtherCd = ___TEST_OTHER_CD;

                //画面左上のタイトルバー(年度,学年)設定
                this.UpdateTitle(this.TitleName, this.MakeTitleInfo(this._TitleInfoItems));

                // データロックボタン制御
                this.UpdateDataLockSymbol(
                    this.HyokaTokubetuKatudoJidoLogic.GetDataLockList(this._CurrentSettingValues.DataLock));
                // "506" matches the subPageCode given to the right navi in the constructor.
                _customConfigXML = HyokaTokubetuKatudoJidoLogic.GetCustomReportSettingXML("506", _CurrentSettingValues);
            }
            catch (Exception ex)
            {
                // Failures are logged and shown but not rethrown, so InitialaizeClassControl
                // continues with whatever fields were already set.
                LoggerWrap.Error(ex.Message, ex.StackTrace);
                this.ShowExceptionMessage(ex);
            }
        }

        /// <summary>
        ///     左ナビ初期化
        /// </summary>
        public override void InitializeLeftNavi()
        {
            if (this.IsUnderDevelopmentFunc == false)
            {
                // suspendMode brackets the visibility changes and is cleared before
                // ResetGakunenOfCurrentClass runs.
                _leftNavi.suspendMode = true;
                _leftNavi.HideTangenListBox = true;

                // Only the class and student selectors stay visible; grade, subject, term and unit
                // selectors are collapsed.
                _leftNavi.grdGakunen.Visibility = Visibility.Collapsed;
                _leftNavi.grdClass.Visibility = Visibility.Visible;
                _leftNavi.grdKyoka.Visibility = Visibility.Collapsed;
                _leftNavi.grdGakki.Visibility = Visibility.Collapsed;
                _leftNavi.grdTangen.Visibility = Visibility.Collapsed;
                _leftNavi.grdJido.Visibility = Visibility.Visible;

                _leftNavi.EnableKyokaListBox();
                _leftNavi.HasNenkanGakkiListBox(true);
                _leftNavi.suspendMode = false;
                _leftNavi.ResetGakunenOfCurrentClass();
            }
        }

        /// <summary>
        /// 右ナビ初期化のオーバーライド
        /// </summary>
        public override void InitializeRightNavi()
        {
            //再描画中フラグを立てる
            this._rightNavi.suspendMode = true;

            // 右ナビを初期化（すべてのボタンを使えない状態にする）
            this._rightNavi.InitializeRightNavi();

            // Starts from the navi's reset state and turns on save, print, input type and bunrei
            // functions; return stays hidden unless InterruptMode is set below.
            this._rightNavi.fncSave.Visibility = Visibility.Visible;
            this._rightNavi.fncPrint.Visibility = Visibility.Visible;
            this._rightNavi.fncReturn.Visibility = Visibility.Collapsed;
            this._rightNavi.fncInputType.Visibility = Visibility.Visible;
            this._rightNavi.fncReadBunrei.Visibility = Visibility.Visible;
            this._rightNavi.fncReadCustomBunrei.Visibility = Visibility.Visible;
            this._rightNavi.fncAddBunreiAll.Visibility = Visibility.Collapsed;
            this._rightNavi.fncAddBunreiSelect.Visibility = Visibility.Collapsed;

            //Excel出力（一覧印刷の下に配置）
            this._rightNavi.fncOutputExcel.Visibility = Visibility.Visible;

            // 設定ページJump制御
            this._rightNavi.fncSetteiKomoku.Visibility = Visibility.Visible;
            this._rightNavi.fncSettei.Visibility = Visibility.Visible;
            this._rightNavi.fncSetteiYourokuHyoka.Visibility = Visibility.Collapsed;

            this._rightNavi.fncGridControl.Visibility = Visibility.Visible;

            this._rightNavi.btnCopyData.Visibility = Visibility.Visible;
            this._rightNavi.btnClearData.Visibility = Visibility.Visible;
            this._rightNavi.btnFromEmpty.Visibility =  Visibility.Visible;
            this._rightNavi.btnSmallPastData.Visibility = Visibility.Collapsed;
            this._rightNavi.btnReplaceText.Visibility =  Visibility.Visible;

            this._rightNavi.SetSetteiPage = (SETTEI_PAGE_CD)___TASSEI_TEST_TYPE;

            // 「中断」が呼び出されている場合は、「戻る」ボタンを使えるように
            if (this.InterruptMode == true)
            {
                this._rightNavi.fncReturn.Visibility = Visibility.Visible;
            }

            // 文例使用の入力形態のラジオボタン名設定

            _rightNavi.rbtnInputType_1.Content = "個人別";
            // Labels are set here each time: the second and third data buttons are relabelled
            // paste and undo for this screen, and the per-student input type is preselected.
            _rightNavi.rbtnInputType_2.Content = "一覧表";
            _rightNavi.rbtnInputType_1.IsChecked = true;
            _rightNavi.btnCopyData.Content = "コピー";
            _rightNavi.btnClearData.Content = "貼り付け";
            _rightNavi.btnFromEmpty.Content = "元に戻す";

            //再描画中フラグを落とす
            this._rightNavi.suspendMode = false;

            // NAME values must match the case labels in ContexMenuOfGrid_ItemClicked ("copy",
            // "past", "del"); any other name makes the click do nothing.
            ContextMenuItems[] item = 
                new[]{ new ContextMenuItems(){NAME="copy",TEXT = "コピー",IS_USE=true},
                   new ContextMenuItems(){NAME="past", TEXT="貼り付け",IS_USE=true},
                   new ContextMenuItems(){NAME="del", TEXT = "削除", IS_USE=true}};
            CreateContexMenuOfGrid(item.ToList());

        }

        /// <summary>
        ///     組選択時の処理
        /// </summary>
        public override void InitialaizeClassControl()
        {
            // Runs control, left navi and right navi setup in that order; one try covers all
            // three, so an exception from the left navi setup skips the right navi setup.
            try
            {
                //画面の単位制御
                this.InitializeControl();

                //左側のナビゲーションの単位制御

                this.InitializeLeftNavi();

                //右側のナビゲーションの単位制御
                this.InitializeRightNavi();
            }
            catch (Exception ex)
            {
                LoggerWrap.Error(ex.Message, ex.StackTrace);
                ShowExceptionMessage(ex);
            }
        }

        /// <summary>
        ///     一覧表へ戻った際の処理
        /// </summary>
        public override void InitialaizeReturnControl()
        {
            // Rebuild order on return: navi and settings first, then data, then columns, then
            // rows, since each step reads what the previous one sets.
            this.InitializeLeftNavi();
            this.SetCurrentSettingValues();

            this.InitializeLoadData();
            this.PreLoadData();
            SetupGrid();
            LoadData();
        }

        /// <summary>
        ///     事前データ読み込み
        /// </summary>
        protected override void InitializeLoadData()
        {
            try
            {
                // Order matters: the settings XML feeds the type list, and the type list together
                // with _customConfigXML feeds the length limits.
                _xelmSettei = SetteiTokubetuKatudoTypeLogic.GetSettingXML(_xmlPath);
                _jidoSidoTuutiData = HyokaTokubetuKatudoJidoLogic.GetJidoSidoTuutiData(GetCacheOfTokubetuKatudoData, _CurrentSettingValues);
                _tokubetuKatudoTypeData = SetteiTokubetuKatudoTypeLogic.GetCustomTypeDataXML(_xelmSettei, SetteiTokubetuKatudoTypeLogic.GetDefaultCustomTypeDataTypeList(), _CurrentSettingValues, false);
                _validateData = HyokaTokubetuKatudoJidoLogic.GetValidateInputLength(_customConfigXML, _tokubetuKatudoTypeData);
            }
            catch (Exception ex)
            {
                LoggerWrap.Error(ex.Message, ex.StackTrace);
                ShowExceptionMessage(ex);
            }
        }

        /// <summary>
        /// 事前読み込みデータ
        /// </summary>
        protected override void PreLoadData()
        {
        }

        protected void InitializeGridData()
        {

        }

        /// <summary>
        /// グリッド配列をセット
        /// </summary>
        protected override UltraGrid[] FormGrids
        {
            // Both grids, left first, in a new array on each read.
            get { return new[] { ugdLeft, ugdRight }; }
        }

        /// <summary>
        ///     グリッドの表示制御
        /// </summary>
        protected override void SetupGrid()
        {
            // Base setup runs first; the data sources are then cleared so the band columns can be
            // rebuilt before LoadGridData binds new tables.
            base.SetupGrid();

            //キャッシュ対応用
            this.ugdLeft.DataSource = null;
            this.ugdRight.DataSource = null;

            //前の学期の左ナビを変更した時に行の幅が1ピクセル足りない部分ができることがあるのでその対応

            this.HyokaTokubetuKatudoJidoLogic.SetScaleOfGrid(_CurrentSettingValues);

            // 左グリッド : 名簿情報
            UltraGridBand band = this.ugdLeft.DisplayLayout.Bands[0];
            band.RowLayoutStyle = RowLayoutStyle.ColumnLayout;

            this.HyokaTokubetuKatudoJidoLogic.AddDataColumnLeft(band, null, false, false, _customConfigXML);

            // Width follows the column layout plus 2 pixels; OnResize reuses this stored value
            // instead of recomputing it.
            _ugdLefWidth = band.CardWidthResolved+2;

            // スクロールバー非表示
            this.ugdLeft.DisplayLayout.Scrollbars = Scrollbars.None;
            this.ugdLeft.DisplayLayout.EmptyRowSettings.ShowEmptyRows = true;

            this.ugdLeft.Left = ___GRID_LEFT_POSITION;
            this.ugdLeft.Top = ___GRID_TOP_POSITION;

			// One pixel shorter than the panel; the right grid copies this height below.
			this.ugdLeft.Height = pnlSubBody.Height - 1;
            this.ugdLeft.Width = _ugdLefWidth;


			// Both grids take their active-row colors from Constants, so the selection looks the
			// same on each side.
			this.ugdLeft.DisplayLayout.Override.ActiveAppearancesEnabled = DefaultableBoolean.True;
			this.ugdLeft.DisplayLayout.Override.ActiveRowAppearance.BackColor = Constants.INPUT_SENTAKU_BACKCOLOR; 
			this.ugdLeft.DisplayLayout.Override.ActiveRowAppearance.ForeColor = Constants.INPUT_SENTAKU_ROW_CHARACTER;

            // 右グリッドの動作設定
            UltraGridBand rband = this.ugdRight.DisplayLayout.Bands[0];
            rband.RowLayoutStyle = RowLayoutStyle.ColumnLayout;
			this.HyokaTokubetuKatudoJidoLogic.AddDataColumnRight(rband, null, false, false, _tokubetuKatudoTypeData,_customConfigXML);
            // セルのツールチップを表示しない
            this.ugdRight.DisplayLayout.Override.TipStyleCell = TipStyle.Hide;

            this.ugdRight.Top = this.ugdLeft.Top;
            // Same formula as OnResize: Left = 4 + left width − 2 and width = panel width − (left
            // width + 4 − 2) − 4; a panel of 700 with a left width of 150 gives Left 152 and width
            // 544.
            this.ugdRight.Left = ___GRID_LEFT_POSITION + this.ugdLeft.Width + ___LEFT_RIGHT_SPACE_OFFSET;
            this.ugdRight.Width = pnlSubBody.Width - (
                this.ugdLeft.Width + ___GRID_LEFT_POSITION +
                ___LEFT_RIGHT_SPACE_OFFSET) - ___RIGHT_SPACE_OFFSET;

            this.ugdRight.Height = ugdLeft.Height;


			this.ugdRight.DisplayLayout.Override.ActiveAppearancesEnabled = DefaultableBoolean.True;
			this.ugdRight.DisplayLayout.Override.ActiveRowAppearance.BackColor = Constants.INPUT_SENTAKU_BACKCOLOR; 
			this.ugdRight.DisplayLayout.Override.ActiveRowAppearance.ForeColor = Constants.INPUT_SENTAKU_ROW_CHARACTER; 

            // Extended selection lets users select cell ranges for the multi-cell copy, paste,
            // delete and bunrei-to-all operations.
            this.SetupDisplayLayoutCellSelectMode(ugdRight, CellClickAction.CellSelect,
                                                  SelectType.Extended);
        }

        /// <summary>
        ///     グリッドデータの読み込み
        /// </summary>
        /// <returns></returns>
        protected override bool LoadGridData()
        {

            try
            {
				// Left grid gets the list data from the current settings; right grid gets a table
				// built from student data, type settings and the cached student data.
				this.ugdLeft.DataSource = new BindingSource(HyokaTokubetuKatudoJidoLogic.GetGakkiListData(_CurrentSettingValues), null);
				_dtTokubetuKatudoGridData = HyokaTokubetuKatudoJidoLogic.CreateTokubetuKatudoGridData(_jidoSidoTuutiData, _tokubetuKatudoTypeData, GetCacheOfJidoData, _CurrentSettingValues);

				this.ugdRight.DataSource = new BindingSource(_dtTokubetuKatudoGridData, null);
                base.SetGridHyphenation(ugdRight);
               
            }
            catch (Exception ex)
            {
                LoggerWrap.Error(ex.Message, ex.StackTrace);
                // Unlike most handlers here, a failure is wrapped and rethrown, so the caller
                // decides how to report it.
                throw new ApplicationException("特別活動の記録グリッドデータの初期化に失敗しました。", ex);
            }

            // Returns true whenever no exception escapes.
            return true;
        }

        private void PrintLoadData()
        {
            // Same builder as LoadGridData with a trailing true, producing the print table without
            // disturbing the bound one.
            this._dtTokubetuKatudoGridDataForPrint = HyokaTokubetuKatudoJidoLogic.CreateTokubetuKatudoGridData(_jidoSidoTuutiData, _tokubetuKatudoTypeData, GetCacheOfJidoData, _CurrentSettingValues, true);
        }

        protected override bool SaveData()
        {
            // Saves with messages shown.
            return SaveData(true);
        }
        /// <summary>
        /// データ保存処理
        /// </summary>
        /// <returns></returns>
        protected override bool SaveData(bool messageDisp)
        {
            bool returnvalue = false;
            try
            {
                // PreSaveData runs before PreSave, which removes the active cells so any pending
                // cell edit is ended before the table is written.
                this.PreSaveData();

                PreSave();

                // Connect and write happen inside the scope; doCommit is reached only on
                // ProcessingSuccess, and any other path leaves the block without that call.
                using (var scope = new System.Transactions.TransactionScope())
                {
                    _dcOfTsuchi.Connect();
                    var result = HyokaTokubetuKatudoJidoLogic.SetTokubetuKatudoData(_dcOfTsuchi, _dtTokubetuKatudoGridData, _CurrentSettingValues);

                    if (result == ResultEnumStatus.ProcessingSuccess)
                    {
                        doCommit(scope, false);
                        string msg = string.Empty;
                        // Validation runs after the commit with messages suppressed; a limit
                        // violation does not undo the save, but its text is appended to the
                        // success notice.
                        if (this._ValidateSaveData(false, ref msg))
                        {
                            base.ShowNotifyInformationMessage("正常に登録しました");
                        }
                        else if (!string.IsNullOrEmpty(msg))
                        {
                            msg = string.Format("正常に登録しました\r\n{0}", msg);
                            base.ShowNotifyInformationMessage(msg);
                        }
                        returnvalue = true;

                        // Set after the check, overriding the false that _ValidateSaveData stores
                        // in its finally block when a cell is over its limit.
                        _quatetoCache.IsValidate = true;
                    }
                    else if (!string.IsNullOrEmpty(result.Message))
                    {
                        ShowNotifyErrorMessage(result.Message);
                    }
                }

                // Runs only after success and outside the transaction: the class's records are
                // reread into the cache and _jidoSidoTuutiData is rebuilt from it.
                if (returnvalue)
                {
                    // キャッシュ更新
                    var classcd = this._CurrentSettingValues.ClassCd;
                    _quatetoCache.AppRecodeData.TokubetuKatudoData =
                        HyokaTokubetuKatudoJidoLogic.GetCaheDataByClassOfTokubetuKatudo(
                            _dcOfTsuchi, classcd);

                    this._jidoSidoTuutiData = HyokaTokubetuKatudoJidoLogic.GetJidoSidoTuutiData(GetCacheOfTokubetuKatudoData,_CurrentSettingValues);
                }
            }
            catch (Exception ex)
            {
                // Exceptions are logged and shown, and the caller sees false.
                LoggerWrap.Warning(ex.Message, ex.StackTrace);
                this.ShowExceptionMessage(ex);
            }
            finally
            {
            // Disconnect runs on every path, including when Connect itself threw.
            _dcOfTsuchi.DisConnect();
            }
            return returnvalue;
        }

        /// <summary>
        /// 保存前処理
        /// </summary>
        public void PreSave()
        {
            try
            {
                //編集モードを抜ける
                ugdLeft.ActiveCell = null;
                // Clearing ActiveCell on both grids takes any cell out of edit mode so its text
                // reaches the bound table; the right grid's cell selection is dropped as well.
                ugdRight.ActiveCell = null;
                ugdRight.Selected.Cells.Clear();
            }
            catch (Exception ex)
            {
                // Failures are only logged, so the save continues.
                LoggerWrap.Warning(ex.Message, ex.StackTrace);
            }
        }

        /// <summary>
        /// フォーカスが外れた時の保存処理
        /// </summary>
        /// <returns></returns>
        public override bool Validate()
        {
            try
            {
				// Only an edited screen prompts; the three child windows are closed before the
				// question appears.
				if(this.IsEdit)
				{
					this.CloseTuutiBunreiWindow();
                    this.CloseReplaceTextWindow();
                    this.CloseInsertCustomBunreiWindow();
					if(this.ShowYesNoMessage("データが変更されております。保存しますか？"))
					{
						// A failed save leaves IsEdit set and marks the cache invalid; answering
						// no marks it valid and clears IsEdit without saving.
						if(SaveData(false) == false)
						{
							_quatetoCache.IsValidate = false;
						}
					}
					else
					{
						this._quatetoCache.IsValidate = true;
						this.IsEdit = false;
					}
				}
				// Always true; the outcome is reported through _quatetoCache.IsValidate, not
				// through the return value.
				return true; 
			}
			catch (Exception ex)
			{
                LoggerWrap.Error(ex.Message, ex.StackTrace);
                // Unlike most handlers, exceptions are rethrown after logging.
                throw;
            }
        }

        private bool _ValidateSaveData()
        {
            string dummyMsg = string.Empty;
            return _ValidateSaveData(true, ref dummyMsg);
        }

        /// <summary>
        /// 保存時に文字数制限等
        /// </summary>
        /// <returns></returns>
        private bool _ValidateSaveData(bool isShowMsg, ref string outMsg)
        {
            // Checks every row, and within each row every used type column in ORDERNO order
            // followed by NAIYO_99; the first failing cell ends the method, so at most one message
            // appears.
            bool returnvalue = true;
            UltraGridCell cell;
            string cellKey;
            try
            {
                var targetGrid = ugdRight;
                foreach (UltraGridRow row in targetGrid.Rows)
                {
					foreach(var col  in this._tokubetuKatudoTypeData.Where(q=> q.IS_USE == 1).OrderBy(o=> o.ORDERNO).ToList())
					{
						cellKey = col.CUSTOM_TYPE_CD.ToString();
						// Column key derived from the type code: a type with CUSTOM_TYPE_CD 3 is
						// checked in column "NAIYO_3".
						cell = row.Cells["NAIYO_" + cellKey];
						if (_IsEffectiveGridActiveValue(cell, cell.Value.ToString(), isShowMsg, ref outMsg) == false)
						{
							// Only a visible failing cell is put into edit mode with its text
							// selected.
							if (!cell.Column.Hidden)
							{
								targetGrid.PerformAction(UltraGridAction.EnterEditMode);
								cell.SelectAll();
							}
							returnvalue = false;
							return returnvalue;
						}
					}
					// NAIYO_99 is checked in every row regardless of the type settings, using its
					// displayed Text.
					cell = row.Cells["NAIYO_99"];
					if (_IsEffectiveGridActiveValue(cell,  cell.Text, isShowMsg,ref outMsg) == false)
					{
						if (!cell.Column.Hidden)
						{
							targetGrid.PerformAction(UltraGridAction.EnterEditMode);
							cell.SelectAll();
						}
						returnvalue = false;
						return returnvalue;
					}
                }
            }
            catch (Exception ex)
            {
                LoggerWrap.Error(ex.Message, ex.StackTrace);
                throw new ApplicationException("登録前ﾁｪｯｸで例外が発生しました。", ex);
            }
            finally
            {
                // The result is stored on the cache flag on every path, including when an
                // exception is converted.
                _quatetoCache.IsValidate = returnvalue;
            }

            return returnvalue;
        }

        /// <summary>
        /// 指定されたグリッドセルの値が最大入力文字数に引っ掛からないかチェックする
        /// </summary>
        /// <param name="cell"></param>
        /// <param name="targetValue">対象グリッドの文字列</param>
        /// <returns>true - 指定文字数以内</returns>
        /// <remarks>厳密な比較のため、活性化状態をチェックして、非活性の場合は最大文字数判定を行わない</remarks>
        private bool _IsEffectiveGridActiveValue(UltraGridCell cell, string targetValue, bool isShowMsg)
        {
            // Overload for callers that only need the message shown and do not read its text.
            string dummyOutMsg = string.Empty;
            return _IsEffectiveGridActiveValue(cell, targetValue, isShowMsg, ref dummyOutMsg);
        }

        /// <summary>
        /// 指定されたグリッドセルの値が最大入力文字数に引っ掛からないかチェックする
        /// </summary>
        /// <param name="cell"></param>
        /// <param name="targetValue">対象グリッドの文字列</param>
        /// <returns>true - 指定文字数以内</returns>
        /// <remarks>厳密な比較のため、活性化状態をチェックして、非活性の場合は最大文字数判定を行わない</remarks>
        private bool _IsEffectiveGridActiveValue(UltraGridCell cell, string targetValue, bool isShowMsg, ref string outMsg)
        {
            bool returnvalue = true;
            try
            {
				// Only editable cells are checked; disabled cells, such as those in a data-locked
				// term, always pass.
				if (cell.Column.Key.StartsWith("NAIYO_") && cell.Activation == Activation.AllowEdit)
                {
					// The limit key swaps the prefix, so "NAIYO_3" is looked up as
					// "NAIYO_KANTEN_3" in _validateData.
					string key = cell.Column.Key.Replace("NAIYO", "NAIYO_KANTEN");
					ValidateData data =this.HyokaTokubetuKatudoJidoLogic.GetValidateValue(_validateData,key);
					// A found entry's VALUE must parse as an integer; with no entry the 120
					// fallback applies.
					int maxLength = data!=null?int.Parse(data.VALUE):___INPUT_MAX_LENGTH;
					
                    // 入力項目が最大入力文字数をオーバーしていたら
                    if(!base.CheckByteLength(targetValue.Trim(),maxLength))
                    {
						// グリッドのセルをアクティブにしておく
						cell.Activate();
						// The title prefers the configured caption and falls back to the header
						// caption; the stated maximum is half the limit, so 120 is shown as 60.
						string titleName = data != null ? data.CAPTION : cell.Column.Header.Caption;
					    string tempMsg =
					        string.Format(
					            "「{0}」の入力文字数が制限をこえました。\n最大{1}文字（全角）までにしてください。",titleName,
					            maxLength / 2);
                        // outMsg receives the text even when it is not shown, which SaveData uses
                        // to extend its success notice.
                        outMsg = tempMsg;
						// メッセージ表示
						if (isShowMsg)
						{
							ShowNotifyErrorMessage(tempMsg);
						}

                        returnvalue = false;
                        return returnvalue;
                    }
                }
				else if (cell.Column.Key.StartsWith("HYOKA_") && cell.Activation == Activation.AllowEdit)
				{
					// Exact match against six values, so an empty rating or a lowercase "a" fails;
					// no outMsg is set for ratings.
					returnvalue = new string[] { "A", "B", "C", "3","2","1" }.Contains(targetValue);
				    if (!returnvalue)
				    {
				        if (isShowMsg)
				        {
				            ShowNotifyErrorMessage("A・B・C，3・2・1の何れかの値を入力してください");
				        }
				        return returnvalue;
				    }
				}
            }
            catch (Exception ex)
            {
                // An exception is logged and the value gathered so far is returned, which is true
                // unless a check had already failed.
                LoggerWrap.Warning(ex.Message, ex.StackTrace);
            }
            return returnvalue;
        }

        /// <summary>
        /// フォームのリサイズイベントを処理
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        protected override void OnResize(object sender, EventArgs e)
        {
            // Same layout as SetupGrid, reusing _ugdLefWidth so the left grid keeps its
            // column-based width while the right grid absorbs the change.
            ugdLeft.Height = pnlSubBody.Height - 1;
            ugdLeft.Width = _ugdLefWidth;


            ugdRight.Left = ___GRID_LEFT_POSITION + ugdLeft.Width + ___LEFT_RIGHT_SPACE_OFFSET;
            
            ugdRight.Width = 
                pnlSubBody.Width - (
                ugdLeft.Width + ___GRID_LEFT_POSITION +
                ___LEFT_RIGHT_SPACE_OFFSET) - ___RIGHT_SPACE_OFFSET;

            ugdRight.Height = ugdLeft.Height;
        }

        private void OnUpdateData(object sender, EventArgs e)
        {

            // Child windows close first; nothing else happens when IsNotEntryJido is true.
            this.CloseTuutiBunreiWindow();
            this.CloseReplaceTextWindow();
            this.CloseInsertCustomBunreiWindow();
            if (this.IsNotEntryJido())
                return;
            // Without edits the user is told the data is already saved; a declined prompt does
            // nothing.
            if (this.IsEdit)
            {
                if (ShowYesNoMessage("表示されている特別活動の設定を登録しますか？"))
                {
                    //登録処理
                    this.SaveData();
                }
            }
			else
			{
				ShowNotifyInformationMessage("既に登録済みです");
			}
        }

        private void _MoveCursor()
        {
			// Computes the movable range of the right grid, moves to the next cell according to
			// CursorMove, then enters edit mode with all text selected.
			var targetGrid = ugdRight;
			UltraGridBand band = targetGrid.DisplayLayout.Bands[0];
			int firstRow = 0;
			int lastRow = targetGrid.Rows.Count - 1;
			int firstCol = 0;
            var ugdItemColumns = base.GetColumnsCollectionArray(band.Columns);
            // Movable columns are those with a visible label that are not HEAD_ columns.
            var addGridColumns =
                ugdItemColumns.Where(
                q =>
                q.RowLayoutColumnInfo.LabelPosition != LabelPosition.None &&
                !(q.Key.StartsWith("HEAD_"))).ToArray();
			int lastCol = addGridColumns.Count() - 1;
			// Trailing hidden columns are removed from the range; with five columns whose last two
			// are hidden, lastCol goes from 4 to 2, and index 0 is never removed.
			for (int i = lastCol; i > 0; i--)
			{
			    if( addGridColumns[i].Hidden == true )
			    {
			        lastCol--;
			    }
			    else
			    {
			        break;
			    }
			}

			int cursorMove = this._CurrentSettingValues.CursorMove;
			// GetNextMoveCell receives rows 0 to Count − 1 and columns 0 to lastCol; with no rows
			// lastRow is −1.
			targetGrid.ActiveCell = this.GetNextMoveCell(targetGrid, firstRow, lastRow, firstCol, lastCol, cursorMove);
			targetGrid.PerformAction(UltraGridAction.EnterEditMode, false, false);
			targetGrid.PerformAction(UltraGridAction.SelectAllText, false, false);
        }

        /// <summary>
        ///     左ナビの学年、クラスの変更から、特別活動の記録一覧にデータを流し込む
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void OnLeftNaviChanged(object sender, EventArgs e)
        {
			if (!this.IsUnderDevelopmentFunc)
			{
				// Settings are refreshed first so the reload uses the newly chosen class or
				// student.
				this.SetCurrentSettingValues();

				// The args must be a NaviEventArgs; the cast throws for any other type.
				SubBase.NaviEventArgs e2 = (SubBase.NaviEventArgs)e;
				switch (e2.eventCommand)
				{
					// A class change repeats the whole setup: controls and navis, data, columns,
					// then rows.
					case (int)LEFTNAVI_EVENT_TYPE.CLASS_CHANGE: // クラス変更
						this.InitialaizeClassControl();
						this.InitializeLoadData();
						this.SetupGrid();
						this.LoadGridData();
						break;

					// Command 6 reloads only the grid rows and keeps the existing columns.
					case 6: // 生徒切り替え
						this.LoadGridData();
						break;
				}
			}

			//更新クリアが必要な箇所を追加
			this.UpdateTitle(this.TitleName, this.MakeTitleInfo(this._TitleInfoItems));
			// These run for every command, including ones the switch ignores.
			this.InitializeGridView();
        }

        /// <summary>
        ///     右ナビの「一覧印刷」、「文例」などのボタンが押された時の処理
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void OnRightNaviChanged(object sender, EventArgs e)
        {
            // Each command is tested by its own if block, and the numbers differ, so only one
            // block acts for a given command.
            var command = ((SubBase.NaviEventArgs)e).eventCommand;

            #region 文例

            if (command == 42) // 通知表文例
            {
                this.CloseReplaceTextWindow();
                this.CloseInsertCustomBunreiWindow();
                this.ShowTuutiBunreiWindow(this._CurrentSettingValues);
            }

            #endregion

            #region コピー／貼り付け／リセット
            // Copy, paste and reset need an active right-grid cell; without one these commands are
            // ignored.
            if (this.ugdRight.ActiveCell != null)
            {
                if (command == 21 && // コピー
                    this.ugdRight.ActiveCell != null)
                {
                        this.CopyMultiSelectedCellsOfGrid(ugdRight);

                }
                if (command == 19) // 貼り付け
                {
                    // The active row's GAKKI_CD must parse as an integer; a locked term stops the
                    // paste before any cell changes.
                    var gakkiCell = ugdRight.ActiveRow.Cells["GAKKI_CD"].Text;
                    if (this.CheckIsDataLockOfGakki(int.Parse(gakkiCell),true))
                    {
                        return;
                    }
                    this.PastMultiSelectedCellsOfGrid(ugdRight);
                    
                }
                if (command == 54) // リセット
                {
                    // Reset only takes the active cell out of edit mode.
                    this.ugdRight.PerformAction(UltraGridAction.ExitEditMode);
                }
            }

            #endregion

            #region 印刷

            if (command == 2) // 印刷
            {
                this.CloseTuutiBunreiWindow();
                this.CloseReplaceTextWindow();
                this.CloseInsertCustomBunreiWindow();

                if (this.IsNotEntryJido())
                    return;
                // Printing stops only when the user chooses to save and the save fails; answering
                // no continues to the print dialog.
                if (this.IsEdit && (ShowYesNoMessage("データが変更されております。保存しますか？")
                    && SaveData(false) == false))
                    return;
                // The print table is rebuilt on each print request.
                PrintLoadData();
                this.Printout();
            }

            #endregion

            #region Excel出力
            if (command == 3) // Excel出力
            {
                this.CloseTuutiBunreiWindow();
                this.CloseReplaceTextWindow();
                this.CloseInsertCustomBunreiWindow();

                if (this.IsNotEntryJido())
                    return;
                // Unlike printing, Excel output asks nothing about unsaved edits.
                this.ExcelOutPut();
            }
            #endregion

            #region 置換
            if (command == 56) // 置換ボタン
            {
                this.CloseTuutiBunreiWindow();
                this.CloseInsertCustomBunreiWindow();
                this.ShowReplaceTextWindow();
            }
            #endregion

            #region カスタム文例作成

            if (command == 45) // カスタム文例作成
            {
                this.CloseTuutiBunreiWindow();
                this.CloseReplaceTextWindow();
                // The custom bunrei window receives the current grade code.
                this.ShowInsertCustomBunreiWindow(this._CurrentSettingValues.GakunenCd);
            }

            #endregion
        }

        private void ugdRight_InitializeRow(object sender, InitializeRowEventArgs e)
        {
			// Lock styling is applied only on a row's first initialization; a reinitialized row
			// keeps the activation set earlier.
			if (e.ReInitialize == false)      // 再設定では無い場合
			{
				// GAKKI_CD must parse as an integer, so a row without a term code throws here.
				int gakkiCode = int.Parse(e.Row.Cells["GAKKI_CD"].Value.ToString());
				if (this.HyokaTokubetuKatudoJidoLogic.IsDataLockOfGakki(this._CurrentSettingValues, gakkiCode))
				{
					foreach (UltraGridCell cell in e.Row.Cells)
					{
						if (cell.Column.Key.StartsWith("HEAD") == false)
						{

							if (cell.Column.Key.StartsWith("NAIYO_") || cell.Column.Key.StartsWith("HYOKA_"))
							{

								// In a locked term only NAIYO_ and HYOKA_ cells are disabled and
								// colored; other columns stay as they are.
								cell.Activation = Activation.Disabled;
								cell.Appearance.BackColor = Constants.DATALOCK_COLOR;
							}
						}
					}
				}
			}
			//文字色の調整（ABCの自動文言入力部分等）
			foreach (UltraGridCell cell in e.Row.Cells)
			{
				// Rating colors are refreshed on every call, first or repeated, for each non-HEAD
				// column whose key contains HYOKA.
				if (cell.Column.Key.StartsWith("HEAD") == false)
				{
					if (cell.Column.Key.Contains("HYOKA") == true)
					{
						base.ChangeFontColorOfABC(cell);
					}
				}
			}
        }

        /// <summary>
        /// フォーカスを受け取ったらグリッドに初期選択セルを設定
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void ugdRight_Enter(object sender, EventArgs e)
        {
            try
            {
                // Gives the grid a starting cell when it receives focus with rows but no active
                // cell, so keyboard input has a target.
                var grid = ugdRight;
                // 行が１行以上ありかつカレントセルがNULLの時
                if (0 < grid.Rows.Count && grid.ActiveCell == null)
                {
                    // 001行目001列目にカレントセット
                    grid.ActiveCell = grid.Rows[0].Cells[0];
                }
            }
            catch (Exception ex)
            {
                LoggerWrap.Error(ex.Message, ex.StackTrace);
            }
        }

        private void ugd_DoubleClickCell(object sender, DoubleClickCellEventArgs e)
        {
            try
            {
                // セルの値が設定されているか
                if (e.Cell.Value == null)
                    return;

                // 評価
                if (e.Cell.Column.Key.StartsWith("HYOKA_"))
                {
					// A locked term ends the handler before the value changes.
					string gakkiCell = e.Cell.Row.Cells["GAKKI_CD"].Text;
					if (this.CheckIsDataLockOfGakki(int.Parse(gakkiCell), false))
					{
						return;
					}
                    string value = e.Cell.Value.ToNullOrString(true);
                    var hyokaString = string.Empty;
                    // Double-click cycles the rating A → B → C → empty → A; any other value,
                    // including "3", becomes A.
                    switch (value)
                    {
                        case "A":
                            hyokaString = "B";
                            break;
                        case "B":
                            hyokaString = "C";
                            break;
                        case "C":
                            hyokaString = string.Empty;
                            break;
                        default:
                            hyokaString = "A";
                            break;
                    }
                    e.Cell.SetValue(hyokaString, true);
                }
            }
            catch (Exception ex)
            {
                LoggerWrap.Error(ex.Message, ex.StackTrace);
                ShowExceptionMessage(ex);
            }
        }

        /// <summary>
        /// KeyPress時に評価の入力キーをA・B・Cに変換して入力する
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void ugd_KeyPress(object sender, KeyPressEventArgs e)
        {
            // Three guards end the handler before any key is read: no active cell, a non-editable
            // cell, or a column whose CellActivation is not AllowEdit.
            var grid = (UltraGrid)sender;
            try
            {
                // アクティブセルがない場合は何もしない
                if (grid.ActiveCell == null)
                {
                    return;
                }
                // アクティブ性コード
                if (grid.ActiveCell.Activation != Activation.AllowEdit)
                {
                    return;
                }
                // センシティブ制御
                if (grid.Rows.Band.Columns[grid.ActiveCell.Column.Key].CellActivation != Activation.AllowEdit)
                {
                    return;
                }

                // キー入力内容の確認
                if (e.KeyChar == '\r')    // Enterの場合はセルの移動を行う。
                {
                    // Enter outside edit mode moves to the next cell; inside edit mode it only
                    // runs the length check with a message, and the cursor stays.
                    if (grid.ActiveCell.Column.Key.StartsWith("NAIYO_")) // 内容セルの場合
                    {
                        if (grid.ActiveCell.IsInEditMode == false)
                        {
                            this._MoveCursor();
                        }
                        else
                        {
                            var outerCell = grid.ActiveCell.Text;
                            this._IsEffectiveGridActiveValue(
                                grid.ActiveCell, outerCell, true);
                        }
                    }
                    // Enter on a rating cell moves on directly.
                    if (grid.ActiveCell.Column.Key.StartsWith("HYOKA_"))
                    {
						this._MoveCursor();
                    }
                }
				else if (!Char.IsControl(e.KeyChar))	// コントロールキー以外が押された場合
				{
					if (grid.ActiveCell.Column.Key.StartsWith("HYOKA_"))
					{
						string value = null;
                        switch (e.KeyChar)
                        {
                            // Digits map onto letters, 3 → A, 2 → B, 1 → C, and letters are
                            // accepted in either case.
                            case '3':  case 'A':case 'a':
                                value = "A";
                                break;
                            case '2':  case 'B':case 'b':
                                value = "B";
                                break;
                            case '1':  case 'C':case 'c':
                                value = "C";
                                break;
                        }
						if (value != null)
						{
							// After storing the letter the cursor moves at once, so one key both
							// rates and advances.
							base.DoInputCellValue(grid,value.ToUpper());
							this._MoveCursor();
                            if (grid.ActiveCell.Value != null)
                            {
                                if (string.IsNullOrEmpty(grid.ActiveCell.Value.ToString()))
                                {
                                    // Marking the key handled keeps the character from reaching
                                    // the cell the cursor just moved to.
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
							// Any other printable key on a rating cell is rejected with a message
							// and swallowed.
							base.ShowNotifyErrorMessage("A・B・C，3・2・1の何れかの値を入力してください。");
							e.Handled = true;
						}
					}
					else if (this.IsKeyPressCanEnterEditMode(grid, e))
					{
						// 編集不可時、編集モードへ入る
						this.DoEnterEditMode(grid, e);
					}
				}
                else
                {
                    
                    if (char.IsControl(e.KeyChar))      // コントロールキーの場合は動作を行う。
                    {
                        return;
                    }
                    e.Handled = true;
                }

            }
            catch (Exception ex)
            {
                // Failures are only logged, so the key press continues normally.
                LoggerWrap.Warning(ex.Message, ex.StackTrace);
            }
        }

        /// <summary>
        /// グリッドのキーダウンイベントハンドラ
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void ugd_KeyDown(object sender, System.Windows.Forms.KeyEventArgs e)
        {
            try
            {
                var grid = (UltraGrid)sender;
                if (grid.ActiveCell == null)
                {
                    return;
                }
                // Arrow-key handling runs before the shortcuts below.
                base.SetActionCursorKeyOfGrid(grid, e);
                switch (e.KeyData)
                {
                    case Keys.Control | Keys.C:
                        // Shortcuts act on the cell selection only outside edit mode; inside it,
                        // text editing handles the keys.
                        if (!grid.ActiveCell.IsInEditMode)
                        {
                            base.CopyMultiSelectedCellsOfGrid(grid);
                            e.Handled = true;
                        }
                        break;
                    case Keys.Control | Keys.V:
                        if (!grid.ActiveCell.IsInEditMode)
                        {
                            PastMultiSelectedCellsOfGrid(grid);
                            e.Handled = true;
                        }
                        break;
                    case Keys.Delete:
                        if (!grid.ActiveCell.IsInEditMode)
                        {
                            DeleteMultiSelectedCellsOfGrid(grid);
                            e.Handled = true;
                        }
                        break;
                }
                // Any key other than Return on a NAIYO_ cell goes to CellActionEnterEditMode with
                // its modifiers.
                if (e.KeyData != Keys.Return && grid.ActiveCell.Column.Key.StartsWith("NAIYO_"))
                {
                    base.CellActionEnterEditMode(((UltraGrid)sender), e.Modifiers, e.KeyCode);
                }
            }
            catch (Exception ex)
            {
                LoggerWrap.Error(ex.Message, ex.StackTrace);
            }
        }

        /// <summary>
        /// グリッド内容変更時の思わぬ文字数の超過を確認したらエラー処理を行う
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void ugdRight_CellChange(object sender, CellEventArgs e)
        {
            if (e.Cell.Column.Key.StartsWith("NAIYO_"))
            {
                // The check runs during typing, so over-length text shows the error before the
                // cell is left; the text itself is not cut.
                this._IsEffectiveGridActiveValue(e.Cell, e.Cell.Text, true);
            }
        }

        /// <summary>
        /// セル更新後に編集フラグと評価の文字色を更新する
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void ugdRight_AfterCellUpdate(object sender, CellEventArgs e)
        {
            // Edits are flagged only when the string form differs, so retyping the same value
            // leaves IsEdit as it was.
            if (e.Cell.Value.ToString() != e.Cell.OriginalValue.ToString())
            {
                IsEdit = true;
            }

            if (e.Cell.Column.Key.StartsWith("HYOKA_"))
            {
                base.ChangeFontColorOfABC(e.Cell);
            }
        }


		/// <summary>
        /// カレントセルが変更される前のイベントハンドラ
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void ugdRight_BeforeCellActivate(object sender, CancelableCellEventArgs e)
        {
			var grid = ugdRight;

            if (e.Cell.Column.Key.StartsWith("NAIYO_") || e.Cell.Column.Key.StartsWith("HYOKA_"))
            {
                // The key is split on '_': "NAIYO_3" yields two parts and highlights the header
                // column "HEAD_NAIYO_3"; keys with another number of parts skip the header
                // highlight.
                var keys = e.Cell.Column.Key.Split(___INDEX_DELIMITER);
                var sibling = "";
                var rowIndex = e.Cell.Row.Index;
                //ヘッダーを色付け（状況）
                if (grid.DisplayLayout.Override.ActiveAppearancesEnabled == DefaultableBoolean.False)
                {
                    grid.DisplayLayout.Override.ActiveAppearancesEnabled = DefaultableBoolean.True;
                }
                // The left grid's active appearance is turned off while a right cell is current,
                // so only the manual highlight below marks that row.
                if (ugdLeft.DisplayLayout.Override.ActiveAppearancesEnabled == DefaultableBoolean.True)
                {
                    ugdLeft.DisplayLayout.Override.ActiveAppearancesEnabled = DefaultableBoolean.False;
                }
                if (keys.Count() == 2)
                {
                    sibling = "HEAD_" + keys[0] + "_" + keys[1];
                    e.Cell.Band.Columns[sibling].Header.
			            Appearance.BackColor = Constants.INPUT_SENTAKU_BACKCOLOR;
                }
				// The left grid is indexed with the right row's index, so both grids must list
				// their rows in the same order.
				ugdLeft.Rows[rowIndex].Cells["SYUSSEKI_BANGO"].Appearance.BackColor = Constants.INPUT_SENTAKU_BACKCOLOR;
				ugdLeft.Rows[rowIndex].Cells["JIDO_NAME"].Appearance.BackColor = Constants.INPUT_SENTAKU_BACKCOLOR;
				ugdRight.DisplayLayout.Override.ActiveRowAppearance.BackColor = Constants.INPUT_SENTAKU_BACKCOLOR;
                // IME is on for text columns and disabled for rating columns, which take single
                // letters.
                if (e.Cell.Column.Key.StartsWith("NAIYO_"))
                {
                    grid.ImeMode = ImeMode.On;
                }
                else
                {
                    grid.ImeMode = ImeMode.Disable;
                }
            }
            // The left grid's selection is cleared for any activated cell.
            ugdLeft.Selected.Cells.Clear();
        }

        /// <summary>
        /// カレントセルが解除されるイベントハンドラ
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void ugdRight_BeforeCellDeactivate(object sender, CancelEventArgs e)
        {
			// Reads the still-active cell, so ugdRight.ActiveCell must be set when deactivation
			// starts.
			var tmpKey = this.ugdRight.ActiveCell.Column.Key;

			if (tmpKey.StartsWith("NAIYO_") || tmpKey.StartsWith("HYOKA_"))
			{
				var keys = tmpKey.Split(___INDEX_DELIMITER);
				var sibling = "";
				var rowIndex = this.ugdRight.ActiveCell.Row.Index;
				// Undoes the BeforeCellActivate highlight on the same header and left-row cells,
				// then turns the left grid's active appearance back on.
				if (keys.Count() == 2)
				{
					sibling = "HEAD_" + keys[0] + "_" + keys[1];
					ugdRight.DisplayLayout.Bands[0].Columns[sibling].Header.
						Appearance.ResetBackColor();
				}
				ugdLeft.Rows[rowIndex].Cells["SYUSSEKI_BANGO"].Appearance.ResetBackColor();
				ugdLeft.Rows[rowIndex].Cells["JIDO_NAME"].Appearance.ResetBackColor();
				if (ugdLeft.DisplayLayout.Override.ActiveAppearancesEnabled == DefaultableBoolean.False)
				{
					ugdLeft.DisplayLayout.Override.ActiveAppearancesEnabled = DefaultableBoolean.True;
				}
			}
        }

        protected override void OnPastTuutiBunreiSetRequest(string value)
        {
            var grid = ugdRight;
            // Inserts first, then checks the resulting value's length with a message.
            this._OnTuutiBunreiEvent(grid, value);
            if (grid.ActiveCell != null)
            {
                if (grid.ActiveCell.Column.Key.StartsWith("NAIYO_"))
                {
                    var tempValue = grid.ActiveCell.Value != null
                                                ? grid.ActiveCell.Value.ToString()
                                                : string.Empty;

                    // 文字数をチェックする
                    _IsEffectiveGridActiveValue(
                                                grid.ActiveCell, tempValue, true);
                }
            }
        }

        /// <summary>
        /// 通知表文例ボタンの機能を処理する
        /// </summary>
        private void _OnTuutiBunreiEvent(UltraGrid grid, string pastValue)
        {
            try
            {
                // Insertion position is 0 unless the cell is in edit mode, where the caret
                // position SelStart is used.
                var cursorPosition = 0;
                if (grid.ActiveCell != null &&
                    grid.ActiveCell.Column.Key.StartsWith("NAIYO_")) // 内容セルの場合
                {
                    // The active row's term is checked first; a locked term ends the method before
                    // the cell changes.
                    var gakkiCell = ugdRight.ActiveRow.Cells["GAKKI_CD"].Text;
                    if (this.CheckIsDataLockOfGakki(int.Parse(gakkiCell), true))
                    {
                        return;
                    }
                    // 内容セルが編集中の場合は、文例使用位置(通知表記載文セットクラスで使用)を指定する
                    if (grid.ActiveCell.IsInEditMode == true)
                    {
                        cursorPosition = grid.ActiveCell.SelStart;
                    }
                    var tempValue = grid.ActiveCell.Value != null
                                        ? grid.ActiveCell.Value.ToString()
                                        : string.Empty;
                    grid.ActiveCell.SetValue(base.InsertContentToText(cursorPosition, tempValue, pastValue), true);
                }
                else
                {
                    // Without an active NAIYO_ cell the user is asked to select an input cell.
                    this.ShowNotifyErrorMessage("入力欄を選択してください");
                    return;
                }
            }
            catch (Exception ex)
            {
                LoggerWrap.Error(ex.Message, ex.StackTrace);
                // Rethrown after logging, so OnPastTuutiBunreiSetRequest and
                // CustomBunreiPasteRequest see the failure.
                throw;
            }
        }


        /// <summary>
        /// 印刷用ＡＲ生成処理
        /// </summary>
        /// <returns></returns>
        private SectionDocument PreviewPrint(PageSettings PageSettings, bool IsReduce, bool isPrevirw,int JidoAll,int from,int to)
        {
            // A progress window stays open while the report is built and is closed in finally.
            FrmProgress f = null;
            SectionDocument ardoc = null;
            try
            {
                f = new FrmProgress();
                f.Show();
                f.Refresh();

                DataTable printData = null;

                // JidoAll chooses the rows: 0 prints the whole table, 1 only rows whose JIDO_CD
                // equals the current student, any other value the inclusive attendance range; from
                // 3 and to 7 gives "JIDO_SYUSSEKI_BANGO >= 3 AND JIDO_SYUSSEKI_BANGO <= 7".
                if (JidoAll == 0)
                {
                    printData = _dtTokubetuKatudoGridDataForPrint;
                }
                else if (JidoAll == 1)
                {
                     printData =  DataRowsToDataTable(_dtTokubetuKatudoGridDataForPrint, _dtTokubetuKatudoGridDataForPrint.Select(string.Format("JIDO_CD = {0}", this._CurrentSettingValues.JidoCd)));
                }
                else
                {
                   printData = DataRowsToDataTable(_dtTokubetuKatudoGridDataForPrint,
                         _dtTokubetuKatudoGridDataForPrint.Select(string.Format(
                              "JIDO_SYUSSEKI_BANGO >= {0} AND JIDO_SYUSSEKI_BANGO <= {1}", from, to)));
                }

                // The report gets the setting XML and default settings, and its header is built
                // from the type data, current settings and cache.
                var ar = new RptHyokaTokubetuKatudoItiran
                {
                    PageType = PAGE_INPUT_TYPE.JIDO,
                    TitleName = "特別活動の記録",
                    CustomSettingXML = _customConfigXML,
                    DefaultSettingData = HyokaTokubetuKatudoJidoLogic.GetDefaultSettingData()
                };
                ar.MakeHeaderDetailObject(_tokubetuKatudoTypeData, _CurrentSettingValues, _quatetoCache);
                ar.DataSource = printData;

				if (PageSettings != null)
				{
					this.SetPageSettings(ar, PageSettings);
				}

                // Set after SetPageSettings, so these top and bottom margins replace whatever the
                // page settings carried.
                ar.PageSettings.Margins.Top = 0.5f;
                ar.PageSettings.Margins.Bottom = 0.25f;

                if (IsReduce)
                {
					this.SetIsReduce(ar);
                }

                // Run renders the pages; the returned document is null when any step above throws,
                // since both catch blocks only log.
                ar.Run();
                ardoc = ar.Document;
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
                // Close and Dispose are guarded separately, so a failure in one still lets the
                // other run.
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
            return ardoc;
        }

        /// <summary>
        /// Copies the given rows into a new table with the source's columns, so the report receives
        /// only the filtered rows.
        /// </summary>
        DataTable DataRowsToDataTable(DataTable srcDt ,DataRow[] rows)
        {
            if (rows.Length > 0)
            {
               
                // Clone copies the schema only; ImportRow then copies each row's values.
                DataTable results = srcDt.Clone();

                foreach (DataRow row in rows)
                {
                    results.ImportRow(row);
                }
                return results;
            }
            else
            {
                DataTable results = srcDt.Clone();
                results.NewRow();
                return results;
            }
        }

        /// <summary>
        /// Callback registered with FrmPrintPage; reruns PreviewPrint with the options the dialog
        /// chose and, when previewing, hands the document to the preview viewer.
        /// </summary>
        private SectionDocument ReportPrintRequest(PageSettings pageSettings, bool isPreview, bool isReduce,int JidoAll,int from,int to)
        {
            var ar = PreviewPrint(pageSettings, isReduce, isPreview, JidoAll, from, to);
            if (isPreview)
            {
                this.CreatePreviewViewerDocument(ar);
            }
            return ar;

        }

        private void Printout()
        {
            this.GetPreview();
            // Print header text: class name and term name, each followed by "／".
            this._CurrentSettingValues.PrintTestInfo =
                this.GetClassName + "／" + this.GetGakkiName + "／";
          
            var f = new FrmPrintPage();
            f.QuatetoCache = _quatetoCache;

            PrintCustomInfo.PdfSaveName = this.TitleName;
            f.PrintCustomInfo = PrintCustomInfo;
                        
            f.PreviewCloseMode = false;
            f.ListMode = false;
            // The initial document covers only the current student (JidoAll 1) with default page
            // settings.
            f.ARDocument = PreviewPrint(null, false, false,1, 0, 0);
            f.ReportPrintRequest += new ReportPrint(ReportPrintRequest);
            
            f.MyPrintDialog = _PrintDialog;
            f.ShowDialog(this);
            // The dialog is disposed once it closes.
            f.Dispose();
        }

        /// <summary>
        /// 科目別・特別活動グリッドのコンテキストメニュのイベント(コピー、貼り付け、選択行の削除)
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        protected override void ContexMenuOfGrid_ItemClicked(object sender, ToolStripItemClickedEventArgs e)
        {
            try
            {
                // ActiveGrid is resolved by the base; without one nothing happens, and the menu is
                // hidden in finally either way.
                if (ActiveGrid != null)
                {
                    var grid = ActiveGrid;
                    switch (e.ClickedItem.Name)
                    {
                        // それぞれのメニューから入った処理に分ける
                        case "copy":
                            base.CopyMultiSelectedCellsOfGrid(grid);
                            break;
                        case "past":
                            this.PastMultiSelectedCellsOfGrid(grid);
                            break;
                        case "del":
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
                GridContextMenuStrip.Hide();
            }
        }

		protected override List<UltraGridColumn> GetColmunsFilterSelectedCell(List<UltraGridColumn> colms)
        {
            // Only visible, non-disabled NAIYO and HYOKA columns take part in multi-cell
            // operations; the prefix test has no underscore.
            return colms.Where(q => !(q.Hidden) &&
                                    (q.Key.StartsWith("NAIYO") || q.Key.StartsWith("HYOKA")) &&
                                    (q.CellActivation != Activation.Disabled)).ToList();
        }

        protected override void SetCellPastData(UltraGrid grid, int row, UltraGridColumn column, string value)
        {
            var columnKey = column.Key;
            // Pasted blocks taller than the remaining rows are cut off at the last row.
            if (grid.Rows.Count <= row)
            {
                return;
            }

            var cell = grid.Rows[row].Cells[columnKey];
            // Locked or read-only cells are skipped without a message.
            if (cell.Activation != Activation.AllowEdit)
            {
                return;
            }

            // Validation applies only when IsColumnsSelectedCells returns false; an invalid rating
            // then becomes null, while over-length text is still written after the message.
            if (IsColumnsSelectedCells(grid,false) == false &&
                _IsEffectiveGridActiveValue(cell, value, true) == false)
            {
                if (cell.Column.Key.StartsWith("HYOKA_") )
                {
                    value = null;
                }
            }
            // An empty rating is stored as null.
            if( cell.Column.Key.StartsWith("HYOKA_") && value == string.Empty)
            {
                value = null;
            }
            cell.SetValue(value, true);
        }

        protected override void ReChangeFontColorOfABC(UltraGrid grid)
        {
            try
            {
                // Recolors every HYOKA cell in all rows, the same rule InitializeRow applies per
                // row.
                for (int i = 0; i < grid.Rows.Count(); i++)
                {
                    var row = grid.Rows[i];
                    foreach (UltraGridCell cell in row.Cells)
                    {
                        if (cell.Column.Key.StartsWith("HEAD") == false)
                        {
                            if (cell.Column.Key.Contains("HYOKA") == true)
                            {
                                base.ChangeFontColorOfABC(cell);
                            }
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                LoggerWrap.Warning(ex.Message, ex.StackTrace);
            }
        }

        protected override void OnReplaceTextSetRequest(string beforeText, string afterText)
        {
            bool bReplaced = false;
            // Single replace touches only the active cell, and only when it is editable, not in
            // edit mode, in a NAIYO_ column and _IsDataLock is false.
            if (ugdRight.ActiveCell != null && !ugdRight.ActiveCell.IsInEditMode &&
                ugdRight.ActiveCell.Activation == Activation.AllowEdit &&
                !_IsDataLock && ugdRight.ActiveCell.Column.Key.StartsWith("NAIYO_"))
            {
                // Every occurrence in the cell is replaced; an empty search text instead fills an
                // empty cell with afterText.
                if (!string.IsNullOrEmpty(beforeText) &&
                    ugdRight.ActiveCell.Value.ToString().Contains(beforeText))
                {
                    ugdRight.ActiveCell.SetValue(ugdRight.ActiveCell.Value.ToString().Replace(beforeText, afterText), true);
                    bReplaced = true;
                }
                else if (string.IsNullOrEmpty(beforeText) &&
                    string.IsNullOrEmpty(ugdRight.ActiveCell.Value.ToString()))
                {
                    ugdRight.ActiveCell.SetValue(afterText, true);
                    bReplaced = true;
                }
            }
            if (!bReplaced)
            {
                // The replace window's topmost flag is dropped while the message shows and
                // restored afterwards.
                SetTopMostReplaceTextWindow(false);
                ShowInformationMessage(NOT_REPLACE_MESSAGE);
                SetTopMostReplaceTextWindow(true);
            }
        }

		protected override void OnAllReplaceTextSetRequest(string beforeText, string afterText, ref int replaceCount)
		{
			// Covers all rows, the used type columns in ORDERNO order, then NAIYO_99, each only
			// when editable and not locked.
			foreach (var row in ugdRight.Rows)
			{
				foreach(var col  in this._tokubetuKatudoTypeData.Where(q=> q.IS_USE==1).OrderBy(o=>o.ORDERNO).ToList())
				{
					string key = col.CUSTOM_TYPE_CD.ToString();
					string key3 = "NAIYO_" + key;
					if ((row.Cells[key3].Activation == Activation.AllowEdit) &&
						!_IsDataLock)
					{
						if (!string.IsNullOrEmpty(beforeText) &&
							row.Cells[key3].Value.ToString().Contains(
							   beforeText))
						{
							// The count grows by CountOf on the text before replacement; all
							// occurrences are then replaced in one call.
							replaceCount = replaceCount +
								   row.Cells[key3].Value.ToString().CountOf(beforeText);
							row.Cells[key3].SetValue(row.Cells[key3].Value.ToString().Replace(
								  beforeText, afterText), true);
						}
						else if (string.IsNullOrEmpty(beforeText) &&
							string.IsNullOrEmpty(row.Cells[key3].Value.ToString()))
						{
							// Empty search text fills each empty cell and counts one per cell, so
							// three empty cells add 3.
							row.Cells[key3].SetValue(afterText, true);
							++replaceCount;
						}
					}
				}
				if ((row.Cells["NAIYO_99"].Activation == Activation.AllowEdit) &&
					!_IsDataLock)
				{
					if (!string.IsNullOrEmpty(beforeText) &&
						row.Cells["NAIYO_99"].Value.ToString().Contains(
						   beforeText))
					{
						replaceCount = replaceCount +
							   row.Cells["NAIYO_99"].Value.ToString().CountOf(beforeText);
						row.Cells["NAIYO_99"].SetValue(row.Cells["NAIYO_99"].Value.ToString().Replace(
							  beforeText, afterText), true);
					}
					else if (string.IsNullOrEmpty(beforeText) &&
						string.IsNullOrEmpty(row.Cells["NAIYO_99"].Value.ToString()))
					{
						row.Cells["NAIYO_99"].SetValue(afterText, true);
						++replaceCount;
					}
				}
			}
		}

        protected override void ShowAllReplaceResult(int replaceCount)
        {
            SetTopMostReplaceTextWindow(false);
            try
            {
                // A zero count reports that nothing was replaced; otherwise the count is formatted
                // into the result message.
                if (replaceCount == 0)
                {
                    ShowInformationMessage(NOT_REPLACE_MESSAGE);
                }
                else
                {
                    ShowInformationMessage(string.Format(REPLACE_COUNT_MESSAGE, replaceCount));
                }
                // Topmost is restored only when showing the message did not throw.
                SetTopMostReplaceTextWindow(true);
            }
            catch (Exception ex)
            {
                LoggerWrap.Warning(ex.Message, ex.StackTrace);
            }
        }

        protected override void CustomBunreiPasteRequest(string customBunreiData)
        {
            var grid = ugdRight;
            // The lock check runs before anything else and ends the request when it reports a
            // lock.
            if (this.CheckIsDataLockOfGakki(true))
            {
                return;
            }
            if (ugdRight.ActiveCell != null)
            {
                // An active cell that fails any of these conditions leaves the request ignored
                // without a message.
                if (!ugdRight.ActiveCell.IsInEditMode &&
                    ugdRight.ActiveCell.Activation == Activation.AllowEdit &&
                    !_IsDataLock && ugdRight.ActiveCell.Column.Key.StartsWith("NAIYO_"))
                {
                    _OnTuutiBunreiEvent(grid, customBunreiData);
                    return;
                }
            }
            else
            {
                this.ShowNotifyErrorMessage("入力欄を選択してください。");
            }
        }

		protected override void CustomBunreiAllPasteRequest(string customBunreiData)
		{
			if (this.CheckIsDataLockOfGakki(true))
			{
				return;
			}
			// The active cell must be in a NAIYO column, and it must also be selected for anything
			// to happen.
			if (ugdRight.ActiveCell != null && ugdRight.ActiveCell.Column.Key.StartsWith("NAIYO"))
			{
				if (ugdRight.ActiveCell.Selected)
				{
					// For each selected column that passes GetColmunsFilterSelectedCell, every row
					// whose matching cell is editable gets the bunrei inserted at position 0.
					var selectedCells = GetColmunsFilterSelectedCell(GetColumnsSelectedCells(ugdRight));
					foreach (var selectedCell in selectedCells)
					{
						var key = selectedCell.Key;
                        foreach (var row in ugdRight.Rows)
                        {
							foreach(var col in this._tokubetuKatudoTypeData.Where(q => q.IS_USE == 1).OrderBy(o=> o.ORDERNO).ToList())
							{
								var cellKey = col.CUSTOM_TYPE_CD.ToString();
								var cellName = "NAIYO_" + cellKey;
								if(key.Equals(cellName) && (row.Cells[cellName].Activation == Activation.AllowEdit) &&!_IsDataLock)
								{
									 row.Cells[cellName].SetValue(
											 base.InsertContentToText(
											 0, row.Cells[cellName].Value.ToString(), customBunreiData), true);
								}
						}
							// NAIYO_99 follows the same rule, filled only when it is among the
							// selected columns.
							if ((row.Cells["NAIYO_99"].Activation == Activation.AllowEdit) && !_IsDataLock && key.Equals("NAIYO_99"))
							{
								row.Cells["NAIYO_99"].SetValue(
										 base.InsertContentToText(
										 0, row.Cells["NAIYO_99"].Value.ToString(), customBunreiData), true);
							}
						}
					}
				 }
			}
			else
			{
				// Without a suitable active cell the user is asked to select an input cell.
				this.ShowNotifyErrorMessage("入力欄を選択してください");
			}
		}
        #endregion

        /// <summary>
        ///     コンストラクタ
        /// </summary>
        public HyokaTokubetuKatudoJido()
            : base()
        {
        }
    }
}
