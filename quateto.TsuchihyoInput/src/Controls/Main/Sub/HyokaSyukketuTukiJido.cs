/*
 * Runs a two-grid attendance entry screen: ugdLeft lists the pupils from the pupil cache, and
 * ugdRight holds one DataTable row per pupil with day-count columns per period, per-row
 * "_GAKKI_GOKEI" totals and a NAIYO remarks column. A navigation change runs InitializeLoadData to
 * fetch cached notice, remarks, monthly data and the lock state, then SetupGrid to build the
 * columns through HyokaSyukketuJidoLogic, then LoadGridData to bind the table. Each edit is
 * checked in BeforeExitEditMode by _IsEffectiveGridActiveValue, and AfterCellUpdate then derives
 * the dependent day counts and the row totals. The flags _isBatchWork, _ugdLeftSuspend and
 * _isValid are shared by these handlers so that bulk or derived writes do not re-run validation or
 * recalculation. Saving validates the whole grid again, writes the table inside a
 * TransactionScope, and reloads the cache on success.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Data;
using System.Linq;
using System.Windows;
using System.Windows.Media;
using System.Windows.Forms;
using System.Windows.Forms.Integration;
using Infragistics.Win.UltraWinGrid;
using Infragistics.Shared;
using Infragistics.Win;
using Infragistics.Documents.Excel;
using System.Data.SqlTypes;
using System.Data.SqlClient;

using quateto.TsuchihyoInput.Controls;
using quateto.TsuchihyoInput.Controls.Main.Navi;
using quateto.TsuchihyoInput.Logics;
using zaltaZo;
using zaltaZo.Base;
using zaltaZo.Base.Extensions;
using zaltaZo.Data.Enums;
using zaltaZo.Data.Constants;
using zaltaZo.Data.Models;
using zaltaZo.Data.Entities;
using zaltaZo.Common.Extensions;
using zaltaZo.Common.Utils;

using GrapeCity.ActiveReports;
using GrapeCity.ActiveReports.Document;
using GrapeCity.ActiveReports.SectionReportModel;

using System.Transactions;
namespace quateto.TsuchihyoInput.Controls.Main.Sub
{
    /// <summary>
    /// 評価／出欠画面：出欠記録（出欠簿式）クラスです。
    /// </summary>
    public class HyokaSyukketuTukiJido : quateto.Common.Controls.Main.SubHasGridBase
    {
        #region 定数
        /// <summary>画面タイトル名</summary>
        private const string ___TITLE = "出欠の記録（出欠簿式）";
        /// <summary>テスト種別ｺｰﾄﾞ:その他ﾃｽﾄ</summary>
        private const int ___TEST_OTHER_CD = 1;
        /// <summary>インデックス文字区切り文字</summary>
        private const char ___INDEX_DELIMITER = '_';
        /// <summary>左グリッド幅</summary>
        private const int ___LEFT_GRID_WIDTH = 152;
        /// <summary>グリッド左位置</summary>
        private const int ___GRID_LEFT_POSITION = 4;
        /// <summary>グリッド上位置</summary>
        private const int ___GRID_TOP_POSITION = 0;
        /// <summary>左、右グリッド左右余白</summary>
        private const int ___LEFT_RIGHT_SPACE_OFFSET = -2;
        /// <summary>右グリッド右余白</summary>
        private const int ___RIGHT_SPACE_OFFSET = 4;
        /// <summary>グリッド高さ</summary>
        private const int ___GRID_RIGHT_HIGHT = 84;
        /// <summary>グリッド上下余白</summary>
        private const int ___BOTTOM_SPACE_OFFSET = 1;

        /// <summary>テストタイプ：その他テスト</summary>
        private const int ___TASSEI_TEST_TYPE = 22;
        /// <summary>
        /// Upper limit for the trimmed length of a NAIYO cell's text, checked by _ValidateSaveData
        /// before a save; 256 or more characters after trimming blocks the save.
        /// </summary>
        private const int ___INPUT_MAX_LENGTH = 255;
        #endregion


        #region 画面メンバ変数
        /// <summary>年間選択時、クラス変更した場合はTRUE</summary>
        private bool isChangeClass = false;
        /// <summary>通知データ</summary>
        private List<JidoSidoTuutiData> _jidoSidoTuutiData;

        /// <summary>備考データ</summary>
        private List<JidoSidoTuutiData> _jidoNaiyoData;
        /// <summary>出欠簿データ</summary>
        private List<MonthlyShusekiData> _monthlySyussekidata;

        /// <summary>グリッド表示データテーブル</summary>
        private System.Data.DataTable _dtSyukketuTukiGridData;




        private System.Data.DataTable _dtSogoGakusyuJikan { get; set; }



        /// <summary>
        /// Set by the two-argument constructor and used to toggle right-navigation buttons and to
        /// read the merge radio buttons; the parameterless constructor leaves it null.
        /// </summary>
        private RightNaviHyoka _rightNavi = null;

        /// <summary>
        /// Raised by _ConvertBlankToZero and _ConvertZeroToBlank while they rewrite many cells, so
        /// that AfterCellUpdate and BeforeExitEditMode return at once; those loops recompute each
        /// row's totals themselves instead.
        /// </summary>
        private bool _isBatchWork = false;

        /// <summary>
        /// Set in ugd_KeyPress to whether more than one cell was selected when a digit key started
        /// editing; selectedCells collects those cells at the same time.
        /// </summary>
        private bool _isCellSelectMulti = false;
        /// <summary>
        /// Reset to false and then filled by reference in LoadGridData from
        /// CreateSyukketuForGridData; when it is true, the transfer from the monthly register
        /// (KOUMU_RENKEI) asks before replacing grid values.
        /// </summary>
        private bool isOverWriteCheck = false;

        private System.ComponentModel.IContainer components = null;
        #endregion

        #region コンストラクタ

        /// <summary>
        /// Cleared when an edit is rejected in BeforeExitEditMode and set again when one passes.
        /// While it is false, AfterCellUpdate skips derived values and totals and sets it back to true.
        /// </summary>
        private bool _isValid = true;
        /// <summary>
        /// When false, _IsEffectiveGridActiveValue accepts every value and copyValueToAll returns
        /// without copying; it starts as true and nothing in this class changes it.
        /// </summary>
        private bool _isUseValidation = true;

        /// <summary>
        /// Receives every selected cell each time a digit key starts editing while more than one
        /// cell is selected.
        /// </summary>
        private List<UltraGridCell> selectedCells = new List<UltraGridCell>();
        /// <summary>
        /// Supplies grid scaling, column creation, the grid DataTable, the register transfer, the
        /// save and the term lock check.
        /// </summary>
        private HyokaSyukketuJidoLogic HyokaSyukketuJidoLogic = new HyokaSyukketuJidoLogic(zaltaZo.Data.Enums.BLCLSID.HyokaSyukketuJidoLogic);
        /// <summary>
        /// Supplies the notice and remarks lists read from the attendance cache, the item-name list
        /// for the soft keyboard label, the per-class cache reload after a save, and the copy of
        /// term remarks into the yearly column.
        /// </summary>
        private Logics.HyokaSyukketuItiranLogic HyokaSyukketuItiranLogic = new Logics.HyokaSyukketuItiranLogic(zaltaZo.Data.Enums.BLCLSID.HyokaSyukketuItiranLogic);

        /// <summary>
        /// Wires every grid and screen event for this screen. ugdRight's BeforeCellActivate and
        /// BeforeCellDeactivate are routed to the handlers named ugdLeft_..., which highlight
        /// ugdRight's headers together with the matching ugdLeft row, and BeforeExitEditMode is
        /// attached next to AfterCellUpdate because the _isValid flag it sets is read by
        /// AfterCellUpdate.
        /// </summary>
        public HyokaSyukketuTukiJido(quateto.Common.Controls.Main.Navi.LeftNavi uctlLeftNavi, RightNaviHyoka uctlRightNavi)
        {
            // Creates the components container before any other setup, so Dispose has something to
            // release.
            InitializeComponent();
            _useCacheModeType = CACHE_MODE_TYPE.TSUCHIHYO;
            IsUnderDevelopmentFunc = false;
            this.TitleName = ___TITLE;

            _leftNavi = uctlLeftNavi;
            _rightNavi = uctlRightNavi;
            _rightNavi.subPageCode = 509;
            base.SetIsUsePastMultiLineMode(false);
            GridContextMenuStrip = new ContextMenuStrip();
            _PrintDialog = new System.Windows.Forms.PrintDialog();

            Resize += new EventHandler(OnResize);
            LeftNaviChanged += new EventHandler(OnLeftNaviChanged);
            RightNaviChanged += new EventHandler(OnRightNaviChanged);
            UpdateData += new EventHandler(OnUpdateData);
            ugdLeft.AfterRowRegionScroll += new RowScrollRegionEventHandler(ugdLeft_AfterRowRegionScroll);
            ugdLeft.AfterCellActivate += new EventHandler(ugdLeft_AfterCellActivate);

            ugdRight.AfterRowRegionScroll += new RowScrollRegionEventHandler(ugdRight_AfterRowRegionScroll);
            ugdRight.KeyPress += new KeyPressEventHandler(ugd_KeyPress);
            ugdRight.KeyDown += new KeyEventHandler(ugd_KeyDown);
            ugdRight.DoubleClickCell += new DoubleClickCellEventHandler(DoDoubleClickCell_EnterEditMode);
            ugdRight.Enter += new EventHandler(ugdRight_Enter);

            ugdRight.AfterCellActivate += new EventHandler(ugdRight_AfterCellActivate);
            
            ugdRight.BeforeExitEditMode += new BeforeExitEditModeEventHandler(ugdRight_BeforeExitEditMode);
            ugdRight.AfterCellUpdate += new CellEventHandler(ugdRight_AfterCellUpdate);
            ugdRight.CellChange += new CellEventHandler(ugdRight_CellChange);
            ugdRight.BeforeCellActivate += new CancelableCellEventHandler(ugdLeft_BeforeCellActivate);
            ugdRight.BeforeCellDeactivate += new CancelEventHandler(ugdLeft_BeforeCellDeactivate);
            ugdRight.MouseDown += new MouseEventHandler(DoMouseDown_ContextMenuStrip);
            ugdRight.DoubleClickCell += new DoubleClickCellEventHandler(DoDoubleClickCell_EnterEditMode);
        }

        /// <summary>
        /// Creates the control without navigation objects, grid handlers or the components
        /// container.
        /// </summary>
        public HyokaSyukketuTukiJido()
        {
        }

        /// <summary>
        /// ハイフネーションフィールド設定
        /// </summary>
        /// <param name="grid"></param>
        protected override void SetGridHyphenation(UltraGrid grid)
        {
            // ハイフネーションチェックフィルタを設定する
            grid.AfterEnterEditMode += new EventHandler(hyphenation_AfterEnterEditMode);

            foreach (UltraGridColumn col in grid.DisplayLayout.Bands[0].Columns)
            {
                if (col.Key.Equals("NAIYO"))
                {
                    bool isEditable = false;
                    // All three conditions must hold; a hidden or read-only NAIYO column keeps
                    // whatever editor it already had, only without a filter.
                    if (!col.Hidden && !col.IsReadOnly && col.CellActivation == Activation.AllowEdit)
                        isEditable = true;

                    if (isEditable)
                    {
                        EditorWithText editorTxt = new EditorWithText();
                        editorTxt.DataFilter = new quateto.Common.Filter.Hyphenation();
                        col.Editor = editorTxt;
                    }
                    else
                    {
                        // A column can have no editor, so the filter is cleared only when one is
                        // present.
                        if (col.Editor != null)
                            col.Editor.DataFilter = null;
                    }
                }
            }
        }

        #endregion

        #region サブ画面共通処理
        /// <summary>
        /// コントロールの初期化
        /// </summary>
        public override void InitializeControl()
        {
            // Any exception is logged and shown, and the later steps are skipped. The title info
            // items are set before the second SetCurrentSettingValues call, and TestOtherCd is
            // forced to ___TEST_OTHER_CD before the title is built.
            try
            {
                pnlSubControl.Visible = false;
                // With DockStyle.None the Left, Top, Width and Height set in SetupGrid and
                // OnResize take effect; a docked grid would have its bounds set by its parent
                // instead.
                this.ugdLeft.Dock = this.ugdRight.Dock = DockStyle.None;
                this.InterruptMode = false;

                // 画面モードの情報取得
                this.SetCurrentSettingValues();
                // MakeTitleInfo builds the title suffix from these two left-navigation items,
                // grade and term.
                this._TitleInfoItems = new int[] { (int)LEFTNAVI_TYPE.GAKUNEN, (int)LEFTNAVI_TYPE.GAKKI };
                this.SetCurrentSettingValues();

                // テスト種別固定表示にする
                this._CurrentSettingValues.TestOtherCd = ___TEST_OTHER_CD;
                // The title is built after the settings are read, so it reflects the current grade
                // and term.
                this.UpdateTitle(this.TitleName, this.MakeTitleInfo(this._TitleInfoItems));
            }
            catch (Exception ex)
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
            // Runs only when IsUnderDevelopmentFunc is false. The visibility changes sit between
            // suspendMode true and false, leaving only the class and term selectors visible.
            // ResetGakunenOfCurrentClass runs after the suspension has been lifted.
            if(IsUnderDevelopmentFunc == false)
            {
                this._leftNavi.suspendMode = true;

                this._leftNavi.HideTangenListBox = true;
                this._leftNavi.grdGakunen.Visibility = System.Windows.Visibility.Collapsed; //学年
                this._leftNavi.grdClass.Visibility = System.Windows.Visibility.Visible; //組
                this._leftNavi.grdKyoka.Visibility = System.Windows.Visibility.Collapsed; //教科
                this._leftNavi.grdGakki.Visibility = System.Windows.Visibility.Visible; //学期
                this._leftNavi.grdTangen.Visibility = System.Windows.Visibility.Collapsed; //単元
                this._leftNavi.grdJido.Visibility = System.Windows.Visibility.Collapsed; //児童

                this._leftNavi.EnableKyokaListBox();
                this._leftNavi.HasNenkanGakkiListBox(true);

                this._leftNavi.suspendMode = false;

                _leftNavi.ResetGakunenOfCurrentClass();
            }            
        }

        /// <summary>
        /// 右ナビゲーションの初期化
        /// </summary>
        public override void InitializeRightNavi()
        {
            // Sets which right-navigation functions and labels this screen shows, between
            // suspendMode true and false, and builds the grid context menu. fncReturn becomes
            // visible only when InterruptMode is true, and InitializeControl sets it to false
            // earlier in InitialaizeClassControl.
            if(IsUnderDevelopmentFunc == false)
            {
                this._rightNavi.suspendMode = true;

                this._rightNavi.InitializeRightNavi();

                this._rightNavi.fncSave.Visibility = System.Windows.Visibility.Visible;
                this._rightNavi.fncPrint.Visibility = System.Windows.Visibility.Visible;
                this._rightNavi.fncReturn.Visibility = System.Windows.Visibility.Collapsed;
                this._rightNavi.fncInputType.Visibility = System.Windows.Visibility.Visible;
                this._rightNavi.fncSettei.Visibility = System.Windows.Visibility.Collapsed;
                this._rightNavi.fncSoftKeybord.Visibility = System.Windows.Visibility.Visible;
                this._rightNavi.fncReadBunrei.Visibility = System.Windows.Visibility.Collapsed;
                this._rightNavi.fncAddBunreiAll.Visibility = System.Windows.Visibility.Collapsed;
                this._rightNavi.fncAddBunreiSelect.Visibility = System.Windows.Visibility.Collapsed;
                this._rightNavi.fncGridControl.Visibility = System.Windows.Visibility.Visible;
                this._rightNavi.btnCopyData.Visibility = System.Windows.Visibility.Visible;
                this._rightNavi.btnClearData.Visibility = System.Windows.Visibility.Visible;
                this._rightNavi.fncOutputExcel.Visibility = System.Windows.Visibility.Visible;
                this._rightNavi.btnSmallCopyData.Visibility = System.Windows.Visibility.Visible;
                this._rightNavi.btnSmallPastData.Visibility = System.Windows.Visibility.Visible;
                this._rightNavi.fncSyussekiboDataInput.Visibility = System.Windows.Visibility.Visible;

                // 画面制御フラグ
                if (this.InterruptMode == true)
                {
                    this._rightNavi.fncReturn.Visibility = System.Windows.Visibility.Visible;
                }
                this._rightNavi.fncSoftKeybord.Visibility = System.Windows.Visibility.Visible;

                // These labels match what _ConvertBlankToZero and _ConvertZeroToBlank do to the
                // day cells.
                this._rightNavi.btnCopyData.Content = "空白を０で埋める";
                this._rightNavi.btnClearData.Content = "０を空白にする";
                this._rightNavi.rbtnInputType_1.Content = "一覧形式";
                this._rightNavi.rbtnInputType_2.Content = "出欠簿式";
                this._rightNavi.rbtnInputType_3.Visibility = Visibility.Collapsed;
                this._rightNavi.rbtnInputType_4.Visibility = Visibility.Collapsed;
                // The second input-type option is checked, the one labelled as the register style
                // above, and the third and fourth options are hidden.
                this._rightNavi.rbtnInputType_2.IsChecked = true;

                this._rightNavi.fncCursor.Visibility = Visibility.Collapsed;
                this._rightNavi.fncMergeKibiki.Visibility = Visibility.Visible;
                this._rightNavi.fncMergeKesseki.Visibility = Visibility.Visible;
                // While isChangeClass is false, both merge choices are reset to their first radio
                // button and the settings to NO; when it is true, the earlier merge choices stay
                // on the navigation.
                if (this.isChangeClass == false)
                {
                    this._rightNavi.rbtnMergeKibiki_1.IsChecked = true;
                    this._CurrentSettingValues.MergeKibiki = BOOL_YES_NO.NO;

                    this._rightNavi.rbtnMergeKesseki_1.IsChecked = true;
                    this._CurrentSettingValues.MergeKesseki = BOOL_YES_NO.NO;
                }
                this._rightNavi.fncCopyGakkiAllToYouroku.Visibility = System.Windows.Visibility.Collapsed;
                this._rightNavi.btnCopyGakkiAllToYouroku.Content = "各学期の備考を" + System.Environment.NewLine + "年間にコピー";
                this._rightNavi.suspendMode = false;

                // The NAME values "copy", "past" and "del" must match the case labels in
                // ContexMenuOfGrid_ItemClicked, or a click does nothing.
                ContextMenuItems[] cmiEtites = {
                 new ContextMenuItems() { NAME = "copy", TEXT = "コピー", IS_USE = true }
                ,new ContextMenuItems() { NAME = "past", TEXT = "貼り付け", IS_USE = true }
                ,new ContextMenuItems() { NAME = "del", TEXT = "削除", IS_USE = true }
                };
                this.CreateContexMenuOfGrid(cmiEtites.ToList());

            }
        }

        /// <summary>
        /// 画面の初期化
        /// </summary>
        public override void InitialaizeClassControl()
        {
            // Runs the control, left-navigation and right-navigation setup in that order; an
            // exception in one step is logged and shown and the remaining steps are skipped.
            try
            {
                this.InitializeControl();
                this.InitializeLeftNavi();
                this.InitializeRightNavi();
            }
            catch (Exception ex)
            {
                LoggerWrap.Error(ex.Message, ex.StackTrace);
                this.ShowExceptionMessage(ex);
            }
        }

        /// <summary>
        /// サブ画面の初期化
        /// </summary>
        protected override void InitializeLoadData()
        {
            // For GakkiCd 9 the merge settings are read from the radio buttons and the yearly-only
            // functions are shown; for any other term both merges are forced to NO and the
            // blank/zero and register-input functions are shown. It then loads the class term
            // data, the notice and remarks lists and the monthly data from cache, and finally
            // reads the term lock. Exceptions are logged and shown, not rethrown.
            try
            {
                // 年間の場合は合算設定を画面から取得する
                if (_CurrentSettingValues.GakkiCd == 9)
                {
                    // The first radio button means NO and any other state means YES; for example,
                    // a null IsChecked on rbtnMergeKibiki_1 sets MergeKibiki to YES.
                    _CurrentSettingValues.MergeKibiki = (_rightNavi.rbtnMergeKibiki_1.IsChecked == true) ? BOOL_YES_NO.NO : BOOL_YES_NO.YES;
                    _CurrentSettingValues.MergeKesseki = (_rightNavi.rbtnMergeKesseki_1.IsChecked == true) ? BOOL_YES_NO.NO : BOOL_YES_NO.YES;
                    _rightNavi.fncSettei.Visibility = System.Windows.Visibility.Visible;
                    _rightNavi.btnCopyData.Visibility = System.Windows.Visibility.Collapsed;
                    _rightNavi.btnClearData.Visibility = System.Windows.Visibility.Collapsed;
                    _rightNavi.fncCopyGakkiAllToYouroku.Visibility = System.Windows.Visibility.Visible;
                    _rightNavi.fncSyussekiboDataInput.Visibility = System.Windows.Visibility.Collapsed;
                }
                else
                {
                    _CurrentSettingValues.MergeKibiki = BOOL_YES_NO.NO;
                    _CurrentSettingValues.MergeKesseki = BOOL_YES_NO.NO;
                    _rightNavi.fncSettei.Visibility = System.Windows.Visibility.Collapsed;
                    _rightNavi.btnCopyData.Visibility = System.Windows.Visibility.Visible;
                    _rightNavi.btnClearData.Visibility = System.Windows.Visibility.Visible;
                    _rightNavi.fncCopyGakkiAllToYouroku.Visibility = System.Windows.Visibility.Collapsed;
                    _rightNavi.fncSyussekiboDataInput.Visibility = System.Windows.Visibility.Visible;
                }

                // ﾅﾋﾞの組情報を取得
                this.LoadGakkiDataFromXml(this._CurrentSettingValues);

                //評価通知
                _jidoSidoTuutiData = HyokaSyukketuItiranLogic.GetJidoSidoTuutiData(GetCacheOfSyukketuData, _CurrentSettingValues);

                //備考
                _jidoNaiyoData = HyokaSyukketuItiranLogic.GetJidoNaiyoData(GetCacheOfSyukketuData, _CurrentSettingValues);

                // This monthly data is used only by the KOUMU_RENKEI transfer in
                // OnRightNaviChanged.
                _monthlySyussekidata = GetCasheOfMonthlyJidoShusekiData;

                // 入力ロックを取得
                _IsDataLock = HyokaSyukketuJidoLogic.IsDataLockOfGakki(_CurrentSettingValues);
                // The same lock value goes to the logic object, to the lock symbol on screen and
                // to _IsDataLock, which CheckIsDataLockOfGakki is expected to test before edits.
                HyokaSyukketuJidoLogic.SetBoolIsDataLock(_IsDataLock);
                this.UpdateDataLockSymbol(this._IsDataLock);
            }
            catch (Exception ex)
            {
                LoggerWrap.Error(ex.Message, ex.StackTrace);
                this.ShowExceptionMessage(ex);
            }
        }

        /// <summary>
        /// 前画面からのパラメータでサブ画面の初期を行う。
        /// プレロードが必要な場合実装してください。
        /// </summary>
        protected override void PreLoadData()
        {
        }

        /// <summary>
        /// サブ画面の初期化
        /// </summary>
        protected void InitializeGridData()
        {
        }

        /// <summary>
        /// サブ表示グリッド欄オブジェクトの生成
        /// </summary>
        protected override UltraGrid[] FormGrids
        {
            get
            {
                // A new array is built on each read, left grid first and right grid second.
                return new UltraGrid[] { ugdLeft, ugdRight };
            }
        }

        /// <summary>
        /// ｸﾞﾘｯﾄﾞのｾｯﾄアップ
        /// </summary>
        protected override void SetupGrid()
        {
            // Both grids are unbound before their columns are rebuilt and are bound again only in
            // LoadGridData, so each caller has to load data after this; OnLeftNaviChanged calls
            // LoadGridData and the merge events call LoadData.
            base.SetupGrid();

            ugdLeft.DataSource = null;
            ugdRight.DataSource = null;

            this.ugdLeft.Visible = true;
            this.ugdRight.Visible = true;

            HyokaSyukketuJidoLogic.SetScaleOfGrid(_CurrentSettingValues);

            UltraGridBand bandLeft = this.ugdLeft.DisplayLayout.Bands[0];
            bandLeft.RowLayoutStyle = RowLayoutStyle.ColumnLayout;
            HyokaSyukketuJidoLogic.AddDataColumnLeftTuki(bandLeft, null, false, false, base.GetCacheOfGakkiData, _CurrentSettingValues);

            // The left width comes from the band's resolved card width plus 2 and is stored so
            // that OnResize can reuse it without rebuilding columns.
            this._ugdLefWidth = bandLeft.CardWidthResolved + 2;
            this.ugdLeft.DisplayLayout.Scrollbars = Scrollbars.Default;
            this.ugdLeft.DisplayLayout.EmptyRowSettings.ShowEmptyRows = true;

            // These literals equal ___GRID_LEFT_POSITION and ___GRID_TOP_POSITION; the height
            // leaves one pixel of the panel free.
            this.ugdLeft.Left = 4;
            this.ugdLeft.Top = 0;
            this.ugdLeft.Height = this.pnlSubBody.Height - 1;
            this.ugdLeft.Width = this._ugdLefWidth;

            ugdLeft.DisplayLayout.Override.ActiveAppearancesEnabled = DefaultableBoolean.True;
            ugdLeft.DisplayLayout.Override.ActiveRowAppearance.BackColor = Constants.INPUT_SENTAKU_BACKCOLOR;
            ugdLeft.DisplayLayout.Override.ActiveRowAppearance.ForeColor = Constants.INPUT_SENTAKU_ROW_CHARACTER;

            UltraGridBand bandRight = this.ugdRight.DisplayLayout.Bands[0];
            bandRight.RowLayoutStyle = RowLayoutStyle.ColumnLayout;
            HyokaSyukketuJidoLogic.AddDataColumnRight(bandRight, null, false, false, base.GetCacheOfGakkiData, _CurrentSettingValues);

            this.ugdRight.DisplayLayout.Override.TipStyleCell = TipStyle.Hide;

            this.ugdRight.Top = this.ugdLeft.Top;
            // Worked example with a left width of 152: Left = 4 + 152 - 2 = 154, so the right grid
            // overlaps the left one by two pixels.
            this.ugdRight.Left = ___GRID_LEFT_POSITION + this.ugdLeft.Width + ___LEFT_RIGHT_SPACE_OFFSET;

            // With a panel width of 1000 and left width 152, Width = 1000 - (152 + 4 - 2) - 4 =
            // 842, so the right grid ends at 154 + 842 = 996, four pixels from the panel edge.
            this.ugdRight.Width = this.pnlSubBody.Width - (this.ugdLeft.Width + ___GRID_LEFT_POSITION + ___LEFT_RIGHT_SPACE_OFFSET) - ___RIGHT_SPACE_OFFSET;
            this.ugdRight.Height = this.ugdLeft.Height;
            ugdRight.DisplayLayout.Override.ActiveAppearancesEnabled = DefaultableBoolean.True;
            ugdRight.DisplayLayout.Override.ActiveRowAppearance.BackColor = Constants.INPUT_SENTAKU_BACKCOLOR;
            ugdRight.DisplayLayout.Override.ActiveRowAppearance.ForeColor = Constants.INPUT_SENTAKU_ROW_CHARACTER;

            // Extended cell selection lets the user select several cells, which the copy, paste,
            // delete and soft-keyboard multi-cell paths rely on.
            this.SetupDisplayLayoutCellSelectMode(this.ugdRight, CellClickAction.CellSelect, SelectType.Extended);
        }

        /// <summary>
        /// ｸﾞﾘｯﾄ欄にデータ表示（ﾘﾛｰﾄﾞ）
        /// </summary>
        /// <returns></returns>
        protected override bool LoadGridData()
        {
            // Binds the pupil cache to the left grid, builds a fresh DataTable for the right grid
            // from the notice data, pupils and term data, binds it, and reapplies the NAIYO editor
            // settings. A failure is logged and rethrown wrapped in an ApplicationException;
            // otherwise it returns true.
            try
            {
                ugdLeft.DataSource = new BindingSource(GetCacheOfJidoData, null);

                isOverWriteCheck = false;
                // isOverWriteCheck is cleared first so that only this load decides whether a later
                // register transfer must ask before overwriting.
                this._dtSyukketuTukiGridData = HyokaSyukketuJidoLogic.CreateSyukketuForGridData(this._jidoSidoTuutiData, GetCacheOfJidoData, GetCacheOfGakkiData, this._CurrentSettingValues, ref isOverWriteCheck);
                ugdRight.DataSource = new BindingSource(this._dtSyukketuTukiGridData, null);

                SetGridHyphenation(ugdRight);
            }
            catch (Exception ex)
            {
                LoggerWrap.Error(ex.Message, ex.StackTrace);
                throw new System.ApplicationException("教科書会社選択リストの初期化に失敗しました。", ex);
            }
            return true;
        }

        /// <summary>
        /// グリッドデータの登録
        /// </summary>
        /// <returns></returns>
        protected override bool SaveData()
        {
            return SaveData(true);
        }
        /// <summary>
        /// Runs _ValidateSaveData, closes any active editing, and writes the grid table through
        /// SetSyukketuData in a transaction. On success it reloads the class attendance cache and
        /// the derived lists and reruns InitializeLoadData. Errors during writing or reloading are
        /// logged and shown; an exception from validation is only logged. The result is true only
        /// when SetSyukketuData returned true and nothing threw afterwards.
        /// </summary>
        protected override bool SaveData(bool messageDisp)
        {
            bool result = false;

            try
            {
                if (this._ValidateSaveData())
                {
                    try
                    {
                        // 画面情報のディープコピー
                        PreSaveData();

                        //保存前処理
                        PreSave();

                        using (var scope = new TransactionScope())
                        {

                            // DbConnect
                            _dcOfTsuchi.Connect(false);

                            // The scope is committed through base.doCommit only when
                            // SetSyukketuData returns true; leaving the using block without that
                            // call ends the transaction without committing it.
                            if (HyokaSyukketuJidoLogic.SetSyukketuData(this._dcOfTsuchi, this._dtSyukketuTukiGridData, base.GetCacheOfGakkiData, _CurrentSettingValues))
                            {
                                base.doCommit(scope);
                                result = true;

                                //キャッシュは正しい
                                this._quatetoCache.IsValidate = true;
                            }
                        }

                        if (result)
                        {
                            // The cache is refilled from the database for the current class so
                            // that the notice and remarks lists below are rebuilt from saved rows.
                            int selectedClassCd = this._CurrentSettingValues.ClassCd;

                            // キャッシュにクラスでの登録データを改めて取得する。
                            this._quatetoCache.AppRecodeData.SyukketuData = HyokaSyukketuItiranLogic.GetCaheDataByClassOfSyukketu(this._dcOfTsuchi, selectedClassCd);

                            _jidoSidoTuutiData = HyokaSyukketuItiranLogic.GetJidoSidoTuutiData(GetCacheOfSyukketuData, _CurrentSettingValues);
                            _jidoNaiyoData = HyokaSyukketuItiranLogic.GetJidoNaiyoData(GetCacheOfSyukketuData, _CurrentSettingValues);
                        }
                    }
                    catch (Exception ex)
                    {
                        // Any failure while writing or reloading is logged and shown, and the
                        // method then returns false.
                        LoggerWrap.Warning(ex.Message, ex.StackTrace);
                        this.ShowExceptionMessage(ex);
                    }
                    finally
                    {
                        // Runs whether the write succeeded, returned false or threw, so the
                        // connection opened inside the scope is released in every case.
                        this._dcOfTsuchi.DisConnect();
                    }

                    //評価通知
                    if (result)
                    {
                        // Rereads the notice, remarks and monthly data and the lock state after a
                        // successful save; the right grid stays bound to the same table.
                        this.InitializeLoadData();
                    }
                }
            }
            catch (Exception ex)
            {
                // Catches the ApplicationException that _ValidateSaveData throws; it is logged
                // without a message to the user, and the method returns false.
                LoggerWrap.Warning(ex.Message, ex.StackTrace);
            }

            return result;
        }


        /// <summary>
        /// 保存前処理
        /// </summary>
        public void PreSave()
        {
            // Clears the active cell of both grids and the right grid's selection, so no editor
            // stays open and no cell stays selected while the table is written.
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
        /// 画面遷移を検証する。
        /// 検証結果によって遷移の可否が分かれる。
        /// </summary>
        /// <returns></returns>
        public override bool Validate()
        {
            // Returns true on every path that does not throw. With the term locked, it returns
            // without asking. With unsaved edits, a yes saves without the save message and marks
            // the cache invalid if the save fails; a no discards the edit flag and marks the cache
            // valid.
            try
            {
                if (CheckIsDataLockOfGakki(false) == true)
                {
                    return true;
                }

                // 更新されている場合は確認メッセージ出力
                if (this.IsEdit == true)
                {
                    if (ShowYesNoMessage("データが変更されております。保存しますか？"))
                    {
                        if (SaveData(false) == false)
                        {
                            _quatetoCache.IsValidate = false;
                        }
                    }
                    else
                    {
                        _quatetoCache.IsValidate = true;
                        IsEdit = false;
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

        #endregion

        #region プライベートメソッド
        #region 更新処理プライベートメソッド
        /// <summary>
        /// 登録前検証
        /// </summary>
        /// <returns></returns>
        private bool _ValidateSaveData()
        {
            // Checks every visible, editable "_DAYS_" cell of every row through
            // _IsEffectiveGridActiveValue and stops at the first rejection, whose message that
            // method shows. It then finds the first row whose trimmed NAIYO text is over the
            // limit, opens that cell for editing and shows an error. The finally block stores the
            // result in the cache's IsValidate flag, and any exception is rethrown wrapped in an
            // ApplicationException.
            bool result = true;

            try
            {

                var ugd = this.ugdRight;

                foreach (UltraGridRow row in ugd.Rows)
                {
                    //日数の入力値判定
                    foreach (UltraGridCell cell in row.Cells)
                    {
                        if (cell.Column.Key.Contains("_DAYS_") == true && cell.Column.CellActivation == Activation.AllowEdit && cell.Column.Hidden == false)
                        {
                            // A blank cell is checked as "0", so it passes both the digit check
                            // and the range check; rows with blank day cells do not block a save.
                            string val = (cell.Value != DBNull.Value) ? cell.Value.ToString() : "0";
                            bool ret = _IsEffectiveGridActiveValue(cell, val, isShowMsg: true);

                            if (ret == false)
                            {
                                result = false;
                                return result;
                            }
                        }
                    }
                }
                //備考 Length
                foreach (UltraGridRow row in ugd.Rows)
                {

                    // Leading and trailing spaces are not counted; for example, 250 characters
                    // followed by 10 spaces passes.
                    if (row.Cells["NAIYO"].Text.Trim().Length > ___INPUT_MAX_LENGTH)
                    {
                        ugd.ActiveRow = row;
                        ugd.ActiveCell = row.Cells["NAIYO"];
                        ugd.PerformAction(UltraGridAction.EnterEditMode);
                        ugd.ActiveCell.SelectAll();
                        result = false;
                        ShowNotifyErrorMessage("入力する文字数が制限をこえました。");
                        break;
                    }
                }
            }
            catch (Exception ex)
            {
                LoggerWrap.Error(ex.Message, ex.StackTrace);
                throw new System.ApplicationException("登録前ﾁｪｯｸで例外が発生しました。", ex);
            }
            finally
            {
                this._quatetoCache.IsValidate = result;
            }

            return result;
        }

        /// <summary>
        /// 入力値有効性検証・表示処理
        /// </summary>
        /// <param name="cell">対象セル</param>
        /// <param name="targetValue">入力値</param>
        /// <param name="isShowMsg">メッセージ表示有無</param>
        private bool _IsEffectiveGridActiveValue(UltraGridCell cell, string targetValue, bool isShowMsg)
        {
            // Returns true at once for SYUSSEKI_BANGO, JIDO_NAME and NAIYO columns and for hidden
            // cells. For a day column it first sets the result from the 0..365 check and then
            // applies cross-column rules that read the other cells of the same period. A rule
            // rejects only when isShowMsg is true: it shows a message, reopens the cell and
            // returns false. Any exception, including a failed int.Parse, is logged and the
            // current result is returned.
            var ugd = this.ugdRight;
            bool result = false;

            if (!this._isUseValidation) return true;

            try
            {
                //対象外列チェック
                string[] keyArray = { "SYUSSEKI_BANGO", "JIDO_NAME", "NAIYO" };
                for (int i = 0; i < keyArray.Count(); i++)
                {
                    if ((cell.Column.Key.StartsWith(keyArray[i])) || (cell.Hidden == true))
                    {
                        return true;
                    }
                }

                if (!cell.Column.Key.StartsWith("NAIYO"))
                {
                    // The period suffix is the key's last five characters, and every rule below
                    // joins it to an item prefix; for a key ending in "_1_04", the rules read
                    // "JYUGYO_DAYS_1_04", "TEISI_DAYS_1_04" and so on.
                    var kiCol = cell.Column.Key.Substring(cell.Column.Key.Length - 5, 5);
                    // The range result is kept, but the cross-column rules below can still return
                    // false before it is used.
                    result = _IsEffectivePointValue(targetValue, 365, isShowMsg);

                    //授業日数チェック
                    //授業日数は０以上
                    int jyugyoDay = (!string.IsNullOrEmpty(cell.Row.Cells["JYUGYO_DAYS" + kiCol].Text)) ? int.Parse(cell.Row.Cells["JYUGYO_DAYS" + kiCol].Text) : 0;

                    //要出席日数は０以上
                    int yoSyussekiDays = (!string.IsNullOrEmpty(cell.Row.Cells["YO_SYUSSEKI_DAYS" + kiCol].Text)) ? int.Parse(cell.Row.Cells["YO_SYUSSEKI_DAYS" + kiCol].Text) : 0;

                    //その他日数(停止日数+忌引日数+病欠日数)
                    int teishiDays = (!string.IsNullOrEmpty(cell.Row.Cells["TEISI_DAYS" + kiCol].Text)) ? int.Parse(cell.Row.Cells["TEISI_DAYS" + kiCol].Text) : 0;
                    int kibikiDays = (!string.IsNullOrEmpty(cell.Row.Cells["KIBIKI_DAYS" + kiCol].Text)) ? int.Parse(cell.Row.Cells["KIBIKI_DAYS" + kiCol].Text) : 0;
                    int kessekiByokiDays = (!string.IsNullOrEmpty(cell.Row.Cells["KESSEKI_BYOKI_DAYS" + kiCol].Text)) ? int.Parse(cell.Row.Cells["KESSEKI_BYOKI_DAYS" + kiCol].Text) : 0;
                    int kessekiKegaDays = (!string.IsNullOrEmpty(cell.Row.Cells["KESSEKI_KEGA_DAYS" + kiCol].Text)) ? int.Parse(cell.Row.Cells["KESSEKI_KEGA_DAYS" + kiCol].Text) : 0;
                    int syussekiDays = (!string.IsNullOrEmpty(cell.Row.Cells["SYUSSEKI_DAYS" + kiCol].Text)) ? int.Parse(cell.Row.Cells["SYUSSEKI_DAYS" + kiCol].Text) : 0;
                    int tikokuDays = (!string.IsNullOrEmpty(cell.Row.Cells["TIKOKU_DAYS" + kiCol].Text)) ? int.Parse(cell.Row.Cells["TIKOKU_DAYS" + kiCol].Text) : 0;
                    int sotaiDays = (!string.IsNullOrEmpty(cell.Row.Cells["SOTAI_DAYS" + kiCol].Text)) ? int.Parse(cell.Row.Cells["SOTAI_DAYS" + kiCol].Text) : 0;

                    //今の値を整数変換
                    int targetDay = int.Parse(targetValue);

                    //列名はJYUGYO_DAYS_00（数字は学期コード）で
                    //授業日数は他の要因は授業日数を超える場合
                    if (cell.Column.Key.StartsWith("JYUGYO_DAYS"))
                    {
                        // The class days must not fall below suspension plus mourning days; for
                        // example, with TEISI 2 and KIBIKI 1, entering 2 is rejected and 3 is
                        // accepted.
                        if (targetDay < teishiDays + kibikiDays)
                        {
                            if (isShowMsg)
                            {
                                ShowNotifyErrorMessage("要出席数が0日より低く設定できません");
                                // After a rejection the cell is activated and, if it holds text,
                                // reopened in edit mode with its text selected so the user can
                                // retype it.
                                cell.Activate(); if (!string.IsNullOrEmpty(cell.Text)) { ugd.PerformAction(UltraGridAction.EnterEditMode); cell.SelectAll(); }
                                return false;
                            }
                        }

                        // The required days (target minus TEISI minus KIBIKI) must cover both
                        // absence counts; for example, 20 - 2 - 1 = 17 is rejected when
                        // KESSEKI_BYOKI is 10 and KESSEKI_KEGA is 8, since 18 > 17.
                        if (!string.IsNullOrEmpty(cell.Row.Cells["JYUGYO_DAYS" + kiCol].Text) && (targetDay - teishiDays - kibikiDays) < (kessekiByokiDays + kessekiKegaDays))
                        {
                            if (isShowMsg)
                            {
                                ShowNotifyErrorMessage("要出席数が0日より低く設定できません");
                                cell.Activate(); if (!string.IsNullOrEmpty(cell.Text)) { ugd.PerformAction(UltraGridAction.EnterEditMode); cell.SelectAll(); }
                                return false;
                            }
                        }
                    }
                    //停止日数
                    if (cell.Column.Key.StartsWith("TEISI_DAYS"))
                    {
                        // A new TEISI value must leave room for SOTAI_DAYS; for example, with
                        // JYUGYO 20, target 15 and KIBIKI 3, the remainder 2 is below SOTAI 3 and
                        // is rejected. The rule applies only when the class-day cell is not blank.
                        if (!string.IsNullOrEmpty(cell.Row.Cells["JYUGYO_DAYS" + kiCol].Text) && (jyugyoDay - targetDay - kibikiDays) < sotaiDays)
                        {
                            if (isShowMsg)
                            {
                                ShowNotifyErrorMessage("要出席数が0日より低く設定できません");
                                cell.Activate(); if (!string.IsNullOrEmpty(cell.Text)) { ugd.PerformAction(UltraGridAction.EnterEditMode); cell.SelectAll(); }
                                return false;
                            }
                        }
                    }
                    //忌引日数
                    //停止日数と忌引日数の合計が授業日数を超える場合
                    if (cell.Column.Key.StartsWith("KIBIKI_DAYS"))
                    {
                        // KIBIKI may not exceed class days minus TEISI; for example, 20 - 5 = 15,
                        // so 16 is rejected and 15 is accepted.
                        if (!string.IsNullOrEmpty(cell.Row.Cells["JYUGYO_DAYS" + kiCol].Text) && (jyugyoDay - teishiDays) < targetDay)
                        {
                            if (isShowMsg)
                            {
                                ShowNotifyErrorMessage("要出席数が0日より低く設定できません");
                                cell.Activate(); if (!string.IsNullOrEmpty(cell.Text)) { ugd.PerformAction(UltraGridAction.EnterEditMode); cell.SelectAll(); }
                                return false;
                            }
                        }
                    }
                    //病欠日数
                    //欠席日数の合計が要出席日数を超える場合
                    if (cell.Column.Key.StartsWith("KESSEKI_BYOKI_DAYS"))
                    {
                        // The two absence counts together must fit in class days minus TEISI and
                        // KIBIKI; for example, with 20, 2 and 1 the limit is 17, so a new value of
                        // 10 with KESSEKI_KEGA 8 is rejected.
                        if (!string.IsNullOrEmpty(cell.Row.Cells["JYUGYO_DAYS" + kiCol].Text) && (jyugyoDay - teishiDays - kibikiDays) < (targetDay + kessekiKegaDays))
                        {
                            if (isShowMsg)
                            {
                                ShowNotifyErrorMessage("要出席数が0日より低く設定できません");
                                cell.Activate(); if (!string.IsNullOrEmpty(cell.Text)) { ugd.PerformAction(UltraGridAction.EnterEditMode); cell.SelectAll(); }
                                return false;
                            }
                        }
                    }
                    //公欠日数
                    //欠席日数の合計が要出席日数を超える場合
                    if (cell.Column.Key.StartsWith("KESSEKI_KEGA_DAYS"))
                    {
                        // The same limit as the rule above, with the roles of the two absence
                        // columns swapped.
                        if (!string.IsNullOrEmpty(cell.Row.Cells["JYUGYO_DAYS" + kiCol].Text) && (jyugyoDay - teishiDays - kibikiDays) < (kessekiByokiDays + targetDay))
                        {
                            if (isShowMsg)
                            {
                                ShowNotifyErrorMessage("要出席数が0日より低く設定できません");
                                cell.Activate(); if (!string.IsNullOrEmpty(cell.Text)) { ugd.PerformAction(UltraGridAction.EnterEditMode); cell.SelectAll(); }
                                return false;
                            }
                        }
                    }
                    //遅刻日数
                    if (cell.Column.Key.StartsWith("TIKOKU_DAYS"))
                    {
                        //出席日数があり、かつ出席日数より遅刻日数が上回る場合
                        if (!string.IsNullOrEmpty(cell.Row.Cells["SYUSSEKI_DAYS" + kiCol].Text) && syussekiDays < tikokuDays)
                        {
                            if (isShowMsg)
                            {
                                ShowNotifyErrorMessage("出席日数より高く設定できません");
                                cell.Activate(); if (!string.IsNullOrEmpty(cell.Text)) { ugd.PerformAction(UltraGridAction.EnterEditMode); cell.SelectAll(); }
                                return false;
                            }
                        }
                    }
                    //早退日数
                    if (cell.Column.Key.StartsWith("SOTAI_DAYS"))
                    {
                        //出席日数があり、かつ出席日数より早退日数が上回る場合
                        if (!string.IsNullOrEmpty(cell.Row.Cells["SYUSSEKI_DAYS" + kiCol].Text) && syussekiDays < sotaiDays)
                        {
                            if (isShowMsg)
                            {
                                ShowNotifyErrorMessage("出席日数より高く設定できません");
                                cell.Activate(); if (!string.IsNullOrEmpty(cell.Text)) { ugd.PerformAction(UltraGridAction.EnterEditMode); cell.SelectAll(); }
                                return false;
                            }
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                LoggerWrap.Warning(ex.Message, ex.StackTrace);
            }
            return result;
        }


        /// <summary>
        /// ﾎﾟｲﾝﾄ値が有効かを検証する
        /// </summary>
        /// <param name="strInput">入力値</param>
        /// <param name="point">上限値</param>
        /// <returns>判定結果</returns>
        private bool _IsEffectivePointValue(string strInput, int point, bool isShowMsg)
        {
            // An empty string passes. Text that IsConvertToInt rejects fails with a message to use
            // half-width digits. Otherwise the parsed value must pass IsValueInsideRange with
            // point and 0, and the callers here pass 365 as point. Messages appear only when
            // isShowMsg is true, and any exception is rethrown wrapped in an ApplicationException.
            bool result = true;

            try
            {
                if(strInput.Length == 0)
                {
                    return result;
                }

                // 半角英数記号文字列以外は入力できない
                if (IsConvertToInt(strInput) == false)
                {
                    result = false;
                    if (isShowMsg) this.ShowNotifyErrorMessage("値は半角数字で入力してください");
                }
                else
                {
                    //入力エリアの場合
                    if (!IsValueInsideRange(point, 0, int.Parse(strInput)))
                    {
                        result = false;
                        if (isShowMsg) this.ShowNotifyErrorMessage("値は０以上で入力してください");
                    }
                }
            }
            catch (Exception ex)
            {
                LoggerWrap.Error(ex.Message, ex.StackTrace);
                throw new System.ApplicationException("値チェックに失敗しました。", ex);
            }
            return result;
        }

        /// <summary>
        /// Puts 0 into every blank day cell whose key has no "_GAKKI_GOKEI", with no check of
        /// whether the cell is hidden or editable, then recomputes that row's totals. Because
        /// _isBatchWork stops AfterCellUpdate, the derived required-days and attendance cells are
        /// not recalculated.
        /// </summary>
        private void _ConvertBlankToZero()
        {
            try {
                _isBatchWork = true;
                foreach(UltraGridRow row in ugdRight.Rows) {
                    foreach(UltraGridCell cell in row.Cells) {
                        // IsNullValue decides what counts as blank, so cells holding DBNull are
                        // filled and cells holding 0 stay as they are.
                        if (cell.Column.Key.Contains("_DAYS_") && !cell.Column.Key.Contains("_GAKKI_GOKEI") && cell.Value.IsNullValue()) {
                            cell.Value = 0;
                        }
                    }
                    gridValueTotalCalc(row.Index);
                }
                _isBatchWork = false;
                this.IsEdit = true;
            } catch (Exception ex) {
                LoggerWrap.Error(ex.Message, ex.StackTrace);
            }
        }

        /// <summary>
        /// The reverse of _ConvertBlankToZero: a day cell whose displayed text is exactly "0"
        /// becomes DBNull, and the row totals are recomputed without validation or derived
        /// recalculation.
        /// </summary>
        private void _ConvertZeroToBlank() {
            try {
                _isBatchWork = true;
                foreach (UltraGridRow row in ugdRight.Rows) {
                    foreach (UltraGridCell cell in row.Cells) {
                        if (cell.Column.Key.Contains("_DAYS_") && !cell.Column.Key.Contains("_GAKKI_GOKEI") && cell.Text=="0") {
                            cell.Value = DBNull.Value;
                        }
                    }
                    gridValueTotalCalc(row.Index);
                }
                _isBatchWork = false;
                this.IsEdit = true;
            } catch (Exception ex) {
                LoggerWrap.Error(ex.Message, ex.StackTrace);
            }
        }
        #endregion

        #region イベント処理プライベートメソッド
        /// <summary>
        /// Excel出力
        /// </summary>
        protected override void ExcelOutPut()
        {
            // The default file name is the class name joined to the screen title with an
            // underscore, and the dialog starts in the desktop folder.
            string outFileName = string.Format("{0}_{1}", this._quatetoCache.LeftNaviInfo.CLASS_NAME, "出欠の記録（出欠簿式）");

            // ファイル保存ダイアログで初期ファイル名にクラス名を加える
            string saveFileName = zaltaZo.Common.Utils.Util.GetSaveFileName(Environment.GetFolderPath(Environment.SpecialFolder.DesktopDirectory), outFileName, ".xls", "Excelファイル(*.xls;*.xlsx)|*.xls;*.xlsx|すべてのファイル(*.*)|*.*");

            // A null name means the dialog was cancelled, and nothing is exported.
            if (saveFileName != null) {
                Workbook wbook = new Workbook();
                // Both grids go into one workbook starting at row index 2; the right grid starts
                // at column index 2, beside the left grid's columns.
                ugeExcelExport.Export(this.ugdLeft, wbook, 2, 0);
                ugeExcelExport.Export(this.ugdRight, wbook, 2, 2);

                try {
                    // Only IOException and UnauthorizedAccessException are caught and reported;
                    // any other save error propagates to the caller.
                    wbook.Save(saveFileName);
                } catch (System.IO.IOException ex) {
                    LoggerWrap.Error(ex.Message, ex.StackTrace);
                    ShowNotifyErrorMessage("Excelファイルとして保存できませんでした\n同名のファイルが既に開かれている可能性があります");
                } catch (UnauthorizedAccessException ex) {
                    LoggerWrap.Error(ex.Message, ex.StackTrace);
                    ShowNotifyErrorMessage("Excelファイルとして保存できませんでした");
                }
            }
        }

        /// <summary>
        /// サイズ変更
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        protected override void OnResize(object sender, EventArgs e)
        {
            // Uses the same layout formulas as SetupGrid, with the stored left width, so the right
            // grid keeps filling the panel up to four pixels from its edge.
            this.ugdLeft.Height = this.pnlSubBody.Height - 1;
            this.ugdLeft.Width = this._ugdLefWidth;

            this.ugdRight.Left = 4 + this.ugdLeft.Width + ___LEFT_RIGHT_SPACE_OFFSET;
            this.ugdRight.Width = this.pnlSubBody.Width - (this.ugdLeft.Width + 4 + ___LEFT_RIGHT_SPACE_OFFSET) - ___RIGHT_SPACE_OFFSET;
            this.ugdRight.Height = this.ugdLeft.Height;
        }

        /// <summary>
        /// ﾒﾆｭｰ項目を画面更新処理に割付
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void OnUpdateData(object sender, EventArgs e)
        {
            // Does nothing when IsNotEntryJido is true or the term is locked. With unsaved edits
            // it asks before saving; with none it only says the data is already saved.
            if (!IsNotEntryJido())
            {
                if (CheckIsDataLockOfGakki(true) == true)
                {
                    return;
                }

                if (this.IsEdit)
                {
                    if (this.ShowYesNoMessage("表示されている出欠の記録の設定を登録しますか？"))
                    {
                        SaveData();
                    }
                }
                else
                {
                    this.ShowNotifyInformationMessage("既に登録済みです");
                }
            }
        }

        /// <summary>
        /// ナビゲーションの変更によるイベントを処理を実行する。
        /// </summary>
        /// <returns></returns>
        private void OnLeftNaviChanged(object sender, EventArgs e)
        {
            // A term change reruns the full control and navigation setup before loading, while a
            // class change only reloads data and rebuilds the grids. The title update and
            // InitializeGridView run for every event, even when IsUnderDevelopmentFunc skips the
            // switch.
            if (IsUnderDevelopmentFunc == false)
            {
                this.SetCurrentSettingValues();
                var arg = (NaviEventArgs)e;
                switch (arg.eventCommand)
                {
                    case (int)LEFTNAVI_EVENT_TYPE.GAKKI_CHANGE: //組返し
                        InitialaizeClassControl();
                        InitializeLoadData();
                        SetupGrid();
                        LoadGridData();
                        break;
                    case (int)LEFTNAVI_EVENT_TYPE.CLASS_CHANGE: //組
                        InitializeLoadData();
                        SetupGrid();
                        LoadGridData();
                        break;
                    default:
                        break;
                }
            }

            base.UpdateTitle(this.TitleName, this.MakeTitleInfo(this._TitleInfoItems));

            InitializeGridView();
        }

        /// <summary>
        /// ナビゲーションの変更によるイベントを処理を実行する。
        /// </summary>
        /// <returns></returns>
        private void OnRightNaviChanged(object sender, EventArgs e)
        {
            // Each command is tested in its own if, so the handler checks the event against every
            // command in turn. Commands that change data return early when the term is locked.
            if (((NaviEventArgs)e).eventCommand == (int)RIGHTNAVI_COMMON_EVENT_TYPE.SOFT_KEYBORD)
            {
                this.ShowSoftKeyWindow();
                this.SendSoftKeybordParams(this.ugdRight);
            }
            if (((NaviEventArgs)e).eventCommand == (int)RIGHTNAVI_COMMON_EVENT_TYPE.PAST_DATA)
            {
                if (CheckIsDataLockOfGakki(true) == true)
                {
                    return;
                }
                this._ConvertBlankToZero();
            }
            if (((NaviEventArgs)e).eventCommand == (int)RIGHTNAVI_COMMON_EVENT_TYPE.CLEAR_DATA)
            {
                if (CheckIsDataLockOfGakki(true) == true)
                {
                    return;
                }
                this._ConvertZeroToBlank();
            }
            if (((NaviEventArgs)e).eventCommand == (int)RIGHTNAVI_COMMON_EVENT_TYPE.PRINT)
            {
                if (!IsNotEntryJido()) {

                    // If the user declines to save, printing still goes ahead; the report reads
                    // _dtSyukketuTukiGridData, so unsaved edits appear in the printout.
                    if (IsEdit == true && ShowYesNoMessage("データが変更されております。保存しますか？") == true)
                    {
                        if (this.SaveData(false) == false)
                        {
                            return;
                        }
                    }
                    this.Printout();
                }

            }
            if (((NaviEventArgs)e).eventCommand == (int)RIGHTNAVI_COMMON_EVENT_TYPE.TUUTI_BUNREI)
            {
                // Copying needs an active cell in the right grid; with none, the command is
                // ignored.
                if (this.ugdRight.ActiveCell != null)
                {
                    CopyMultiSelectedCellsOfGrid(ugdRight);
                }
            }
            if (((NaviEventArgs)e).eventCommand == (int)RIGHTNAVI_COMMON_EVENT_TYPE.TUUTI_BUNREI_ADD)
            {
                if (CheckIsDataLockOfGakki(true) == true)
                {
                    return;
                }
                PastMultiSelectedCellsOfGrid(ugdRight, null);
            }
            if (((NaviEventArgs)e).eventCommand == (int)RIGHTNAVI_COMMON_EVENT_TYPE.EXCEL && !IsNotEntryJido())
            {
                this.ExcelOutPut();
            }
            if (((NaviEventArgs)e).eventCommand == (int)RIGHTNAVI_HYOKA_EVENT_TYPE.MERGE_KIBIKI)
            {
                // Merge options change which columns exist, so the grid is rebuilt before the data
                // is loaded again.
                this.SetupGrid();
                this.LoadData();
            }
            if (((NaviEventArgs)e).eventCommand == (int)RIGHTNAVI_HYOKA_EVENT_TYPE.MERGE_KESSEKI)
            {
                this.SetupGrid();
                this.LoadData();
            }
            if(((NaviEventArgs)e).eventCommand == (int)RIGHTNAVI_HYOKA_EVENT_TYPE.COPY_GAKKI_ALL_TO_YOUROKU)
            {
                this.CopyGakkiAllToYouroku();
            }
            if (((NaviEventArgs)e).eventCommand == (int)RIGHTNAVI_COMMON_EVENT_TYPE.KOUMU_RENKEI && !IsNotEntryJido())
            {
                //出欠簿からの転記
                if (isOverWriteCheck == true || IsEdit == true)
                {
                    if (this.ShowYesNoMessage("すでに入力されているデータは削除されますがよろしいですか？"))
                    {
                        // The logic writes the monthly-register values straight into the bound
                        // DataTable, so only a Refresh is needed for the grid to show them.
                        HyokaSyukketuJidoLogic.CreateSyukketuForGridDataBySyussekibo(_jidoSidoTuutiData, GetCacheOfJidoData, GetCacheOfGakkiData, _CurrentSettingValues, this._dtSyukketuTukiGridData, _monthlySyussekidata);
                        this.IsEdit = true;
                    }
                }
                else {
                    HyokaSyukketuJidoLogic.CreateSyukketuForGridDataBySyussekibo(_jidoSidoTuutiData, GetCacheOfJidoData, GetCacheOfGakkiData, _CurrentSettingValues, this._dtSyukketuTukiGridData, _monthlySyussekidata);
                    this.IsEdit = true;
                }
                ugdRight.Refresh();
            }


        }

        /// <summary>
        /// After a confirmation, the logic copies each term's remarks into the yearly remarks in
        /// ugdRight and the screen is marked edited; declining changes nothing.
        /// </summary>
        private void CopyGakkiAllToYouroku()
        {
            if (this.ShowYesNoMessage("すでに入力されているデータは削除されますがよろしいですか？"))
            {
                HyokaSyukketuItiranLogic.GridCopyGakkiAllToYouroku(ugdRight, _jidoNaiyoData, _CurrentSettingValues);
                this.IsEdit = true;
            }
        }

        /// <summary>
        /// When the grid gains focus with rows but no active cell, the first cell of the first row
        /// is activated so that keyboard input has a target.
        /// </summary>
        private void ugdRight_Enter(Object sender,EventArgs e)
        {
            try
            {
                var ugd = this.ugdRight;
                if (0 < ugd.Rows.Count && ugd.ActiveCell == null)
                {
                    ugd.ActiveCell = ugd.Rows[0].Cells[0];
                }
            }
            catch (Exception ex)
            {
                LoggerWrap.Error(ex.Message, ex.StackTrace);
            }
        }

        /// <summary>
        /// Ignores keys when there is no active cell or its column is not AllowEdit. In a day
        /// column, Enter validates the current text and moves the cursor only if it passes, a digit
        /// opens the editor (recording a multi-cell selection first), control characters pass
        /// through, and any other character is swallowed. In NAIYO, any key that
        /// IsKeyPressCanEnterEditMode allows opens the editor.
        /// </summary>
        private void ugd_KeyPress(object sender, KeyPressEventArgs e)
        {
            var ugd = (UltraGrid)sender;

            try
            {
                if (ugd.ActiveCell == null)
                    return;

                if (ugd.Rows.Band.Columns[ugd.ActiveCell.Column.Key].CellActivation != Activation.AllowEdit)
                {
                    return;
                }
                if ((e.KeyChar == '\r') && (!ugd.ActiveCell.Column.Key.StartsWith("NAIYO")))
                {
                    try
                    {
                        //入力された値チェック
                        var val = ugd.ActiveCell.Text;

                        bool isMove = _IsEffectiveGridActiveValue(ugd.ActiveCell, val, isShowMsg: true);

                        //入力済みかつ有効な値であればカーソル移動する
                        if (isMove == true)
                        {
                            this.MoveCursor();
                        }
                    }
                    catch (Exception ex)
                    {
                        LoggerWrap.Error(ex.Message, ex.StackTrace);
                        this.ShowExceptionMessage(ex);
                    }
                }
                else if (!ugd.ActiveCell.Column.Key.StartsWith("NAIYO"))
                {
                    if (char.IsDigit(e.KeyChar))
                    {
                        if (IsKeyPressCanEnterEditMode(ugd, e))
                        {
                            _isCellSelectMulti = (ugd.Selected.Cells.Count > 1);
                            if(_isCellSelectMulti == true)
                            {
                                foreach(var scell in ugd.Selected.Cells)
                                {
                                    selectedCells.Add(scell);
                                }
                            }

                            DoEnterEditMode(ugd, e);
                        }
                    }
                    else
                    {
                        //制御文字はそのまま処理する
                        if (char.IsControl(e.KeyChar))
                        {
                            return;
                        }
                        //数字以外はキーPressは処理しない
                        e.Handled = true;
                    }
                }
                else
                {
                    //備考欄はそのままEdit遷移
                    if (IsKeyPressCanEnterEditMode(ugd, e))
                    {
                        DoEnterEditMode(ugd, e);
                    }
                }
            }
            catch (Exception ex)
            {
                LoggerWrap.Warning(ex.Message, ex.StackTrace);
            }
        }

        /// <summary>
        /// The base cursor-key handling runs first. Ctrl+C, Ctrl+V and Delete act on the selection
        /// only when the cell is not being edited, and are marked handled so the grid does not also
        /// process them. In NAIYO, any key except Return goes to CellActionEnterEditMode.
        /// </summary>
        private void ugd_KeyDown(object sender, KeyEventArgs e)
        {
            try
            {
                var ugd = (UltraGrid)sender;

                if (ugd.ActiveCell == null)
                    return;

                //ナビゲーションとカーソルキー判定
                base.SetActionCursorKeyOfGrid(ugd, e);

                switch (e.KeyData)
                {
                    case (Keys.C | Keys.Control):
                        if(ugd.ActiveCell.IsInEditMode == false) {
                            CopyMultiSelectedCellsOfGrid(ugd);
                            e.Handled = true;
                        }
                        break;
                    case (Keys.V | Keys.Control):
                        if (ugd.ActiveCell.IsInEditMode == false) {
                            PastMultiSelectedCellsOfGrid(ugd, null);
                            e.Handled = true;
                        }
                        break;
                    case (Keys.Delete):
                        if (ugd.ActiveCell.IsInEditMode == false) {
                            DeleteMultiSelectedCellsOfGrid(ugd);
                            e.Handled = true;
                        }
                        break;
                }
                if ((e.KeyData != Keys.Return) && ugd.ActiveCell.Column.Key.StartsWith("NAIYO"))
                {
                    this.CellActionEnterEditMode((UltraGrid)sender, e.Modifiers, e.KeyCode);
                }
            }
            catch (Exception ex)
            {
                LoggerWrap.Error(ex.Message, ex.StackTrace);
            }
        }

        /// <summary>
        /// Finds the next editable cell after the active one, moving right within one period's
        /// block of columns and then down to the next pupil. The search is capped at nine steps per
        /// row. If no editable cell is found, the active cell stays where it was; either way the
        /// chosen cell is selected alone and opened for editing.
        /// </summary>
        protected override void MoveCursor()
        {
            UltraGrid ugd = this.ugdRight;

            int rowStartIdx = 0;
            int rowEndIdx = ugd.Rows.Count - 1;

            int colStartIdx = 0;
            var cols = base.GetColumnsCollectionArray(ugd.DisplayLayout.Bands[0].Columns);
            // Label-only columns and "HEAD_" header columns are dropped, and colEndIdx is then
            // moved back over trailing hidden columns, stopping at index 1.
            var vCols = cols.Where(q => q.RowLayoutColumnInfo.LabelPosition != LabelPosition.LabelOnly && !q.Key.StartsWith("HEAD_")).ToArray();
            int colEndIdx = vCols.Count() - 1;

            for (int i=colEndIdx; 0<i; i--)
            {
                if (vCols[i].Hidden == false) {
                    break;
                }
                colEndIdx--;
            }
          
            int cursorMove = this._CurrentSettingValues.CursorMove;

            UltraGridCell myactiveCell = ugd.ActiveCell;
            bool futureCell = false;

            int rows = rowEndIdx - rowStartIdx + 1;
            // For example, with 30 rows the cap is 270, and the loop below runs at most 271 times.
            int maxCountCursorEnt = rows * 9;
            int count = 0;

            if (ugd.ActiveCell.Column.Key.Contains("_DAYS") && !ugd.ActiveCell.Column.Key.EndsWith("GOKEI"))
            {
                // For a key such as "TEISI_DAYS_1_04", splitting on "DAYS_" leaves "1_04", so the
                // block starts at "JYUGYO_DAYS_1_04"; any other column starts from index 15.
                string[] temp = ugd.ActiveCell.Column.Key.Split(new string[] { "DAYS_" }, StringSplitOptions.None);
                string kikanCd = temp.Last();
                colStartIdx = ugd.ActiveRow.Cells["JYUGYO_DAYS_" + kikanCd].Column.Index;
            }
            else {
                colStartIdx = 15;
            }
            // The start is set one column before the first column, because the loop adds one
            // before it reads a cell.
            colStartIdx = colStartIdx - 1;

            do
            {
                // 空いているﾌｨｰﾙﾄﾞが見つかるまでｶｰｿﾙを移動する
                int rowIdx = myactiveCell.Row.Index;
                int colIdx = myactiveCell.Column.Index;

                // ｶｰｿﾙ移動前の設定
                int nextRowIdx = rowIdx;
                int nextColIdx = colIdx;

                //右へ
                if (myactiveCell.Column.Key.StartsWith("SOTAI_DAYS") || colIdx == colEndIdx)
                {
                    if (rowIdx == rowEndIdx)
                    {
                        nextRowIdx = rowStartIdx;
                    }
                    else
                    {
                        nextRowIdx = nextRowIdx + 1;
                        nextColIdx = colStartIdx;
                    }
                }

                //次項目
                nextColIdx = nextColIdx + 1;
                // An index outside the block range is set back to the block start, so the search
                // never reads a column to the left of the block or past the last visible one.
                if(nextColIdx < colStartIdx || colEndIdx < nextColIdx) {
                    nextColIdx = colStartIdx;
                }
                myactiveCell = ugd.Rows[nextRowIdx].Cells[nextColIdx];

                // 入力可能な入力エリア欄の以外のｾﾙの場合は次のｾﾙが見つかるまでｶｰｿﾙを移動する。
                if (this._IsPossibleEditCell(myactiveCell))
                {
                    //入力可能なｾﾙの場合はｶｰｿﾙを固定しﾙｰﾌﾟを脱出する。
                    futureCell = true;
                    break;
                }

                count += 1;
            }
            while (count < maxCountCursorEnt + 1);   // 9ｶ月の最大行数ｾｯﾄ

            if (!futureCell) {
                myactiveCell = ugd.ActiveCell;
            }
            ugd.ActiveCell = myactiveCell;
            ugd.Selected.Cells.Clear();
            ugd.PerformAction(UltraGridAction.EnterEditMode, false, false);
            ugd.ActiveCell.Selected = true;
        }

        /// <summary>
        /// Sends the active cell of whichever grid raised the event to the soft keyboard, but only
        /// when that grid has rows and an active cell.
        /// </summary>
        protected override void ugdLeft_AfterCellActivate(object sender, System.EventArgs e)
        {
            try
            {
                var ugd = (UltraGrid)sender;
                if (0 < ugd.Rows.Count && ugd.ActiveCell != null)
                {
                    this.SendSoftKeybordParams(ugd);
                }
            }
            catch (Exception ex)
            {
                LoggerWrap.Error(ex.Message, ex.StackTrace);
                this.ShowNotifyErrorMessage(ex.Message);
            }
        }

        /// <summary>　ソフトキーボードにデータを送る
        /// </summary>
        /// <param name="grid"></param>
        private void SendSoftKeybordParams(UltraGrid grid)
        {
            // Does nothing when no soft keyboard window is open, or when no cell can be activated.
            // The pupil is found by JIDO_CD in the active row, so both grids need that column. The
            // label is "学期合計" for totals, the item name from GetSyukketuKomokuDataListBase for day
            // columns, with " N月" taken from the key's last two digits except for "_DAYS_NAME"
            // columns, and "備考内容" for NAIYO.
            if (_softKeyWindow != null)
            {
                if (!this.SetInitialCellPosition(grid, "JYUGYO_DAYS"))
                {
                    return;
                }

                int jidoCd = int.Parse(grid.ActiveCell.Row.Cells["JIDO_CD"].Text);
                var jidoData = GetCacheOfJidoData.Where(q => q.JIDO_CD == jidoCd).FirstOrDefault();
                if (jidoData != null)
                {
                    _softKeyWindow.SetJidoName(jidoData.JIDO_NAME_BANGO);
                }

                //左上欄表示
                string KantenName = "";
                string ColName = grid.ActiveCell.Column.Key;
                
                //日数項目欄の内容
                if (ColName.Contains("_DAYS_"))
                {
                    if (ColName.Contains("_GOKEI"))
                    {
                        KantenName = "学期合計";
                    }
                    else
                    {
                        int index = ColName.IndexOf("_DAYS_");
                        // IndexOf finds the first "_DAYS_", and adding the length of "_DAYS" keeps
                        // the prefix up to and including "_DAYS"; "KIBIKI_DAYS_1_04" gives
                        // "KIBIKI_DAYS".
                        string itemKey = ColName.Substring(0, index + "_DAYS".Length);
                        SyukketuKomokuDataList data = HyokaSyukketuItiranLogic.GetSyukketuKomokuDataListBase().FirstOrDefault(q => q.KOMOKU_CD == itemKey);
                        if (data != null)
                        {
                            KantenName = data.KOMOKU_NAME;
                            if (!ColName.EndsWith("_DAYS_NAME"))
                            {
                                int length = ColName.Length;
                                // The month is the integer value of the last two characters;
                                // "…_04" gives 4 and the label ends in " 4月".
                                int month = int.Parse(ColName.Substring(length - 2, 2));
                                KantenName = KantenName + " " + month.ToString() + "月";
                            }
                        }
                    }
                }
                //備考内容の場合
                else if (ColName == "NAIYO")
                {
                    KantenName = "備考内容";
                }
                _softKeyWindow.SetKantenName(KantenName);
            }
        }

        /// <summary>
        /// Returns at once during bulk conversions or while totals are being written. For an
        /// accepted edit it offers to copy a first-row class-day value to every pupil, recalculates
        /// the derived day counts, and recomputes that row's totals. It then resets _isValid and
        /// sets the edit flag.
        /// </summary>
        private void ugdRight_AfterCellUpdate(object sender, CellEventArgs e)
        {
            if(_isBatchWork== true) {
                return;
            }

            if (_ugdLeftSuspend == true)
            {
                return;
            }

            // After a rejected edit this flag is false until a value passes BeforeExitEditMode. An
            // update while it is false skips derived values and totals, and the flag is reset below.
            if (_isValid == true)
            {
                // Only an edit of a class-day column in the first row triggers the copy prompt;
                // the copies land in other rows, so they do not prompt again.
                if(e.Cell.Row.Index==0 && e.Cell.Column.Key.Contains("JYUGYO_DAYS")) {
                    this.copyValueToAll(sender, e.Cell.Column.Index);
                }
                //授業日数・停止日数・忌引日数列が更新された場合、呼出す
                if (e.Cell.Column.Key.StartsWith("JYUGYO_DAYS") || e.Cell.Column.Key.StartsWith("TEISI_DAYS") || e.Cell.Column.Key.StartsWith("KIBIKI_DAYS"))
                {
                    // A change to class, suspension or mourning days recalculates YO_SYUSSEKI_DAYS
                    // for the same period.
                    this.autoCalcJyugyoDay(e.Cell);
                }

                //要出席日数・欠席日数列が更新された場合、呼出す
                if (e.Cell.Column.Key.StartsWith("YO_SYUSSEKI_DAYS") || e.Cell.Column.Key.StartsWith("KESSEKI_KEGA_DAYS") || e.Cell.Column.Key.StartsWith("KESSEKI_BYOKI_DAYS"))
                {
                    // A change to required days or either absence count recalculates SYUSSEKI_DAYS
                    // for the same period.
                    this.autoCalcYoSyussekiDay(e.Cell);
                }

                //小計列なら処理なし
                if (e.Cell.Column.Key.EndsWith("_GOKEI"))
                {
                    // Totals and NAIYO return here without resetting _isValid; NAIYO still sets
                    // the edit flag, and neither triggers a total recalculation.
                    return;
                }
                //備考列なら小計計算しない
                if (e.Cell.Column.Key.Contains("NAIYO"))
                {
                    IsEdit = true;
                    return;
                }

                int rowIndex = 0;
                rowIndex = e.Cell.Row.Index;

                //行ごとに合計を求める
                this.gridValueTotalCalc(rowIndex);
            }
            _isValid = true;
            IsEdit = true;
        }

        /// <summary>
        /// Returns the part of the key after the first matching prefix, in the order listed;
        /// "KIBIKI_DAYS_1_04" gives "_1_04". For a column with none of these prefixes it returns
        /// null.
        /// </summary>
        private string _getColumSufixKey(UltraGridCell cell)
        {
            string kiCol = null;

            string[] keyNameList = new string[] { "JYUGYO_DAYS", "TEISI_DAYS", "KIBIKI_DAYS", "YO_SYUSSEKI_DAYS", "KESSEKI_KEGA_DAYS", "KESSEKI_BYOKI_DAYS" };
            foreach (string keyName in keyNameList)
            {
                if (cell.Column.Key.StartsWith(keyName))
                {
                    kiCol = cell.Column.Key.Replace(keyName, "");
                    break;
                }
            }

            return kiCol;
        }

        /// <summary>
        /// 要出席日数を授業日数から自動で計算して設定
        /// </summary>
        /// <param name="cell"></param>
        private void autoCalcJyugyoDay(UltraGridCell cell)
        {
            string kiCol = _getColumSufixKey(cell);

            // 要出席日数
            int? yoSyussekiDays = null;

            // 停止日数
            int? teisiDays = null;
            // 忌引日数
            int? kibikiDays = null;

            if (cell.Row.Cells["JYUGYO_DAYS" + kiCol].Value.IsNullValue() == false)
            {
                yoSyussekiDays = int.Parse(cell.Row.Cells["JYUGYO_DAYS" + kiCol].Value.ToString());
                if (cell.Row.Cells["TEISI_DAYS" + kiCol].Value.IsNullValue() == false)
                {
                    teisiDays = int.Parse(cell.Row.Cells["TEISI_DAYS" + kiCol].Value.ToString());
                }
                if (cell.Row.Cells["KIBIKI_DAYS" + kiCol].Value.IsNullValue() == false)
                {
                    kibikiDays = int.Parse(cell.Row.Cells["KIBIKI_DAYS" + kiCol].Value.ToString());
                }

                if (teisiDays != null || kibikiDays != null)
                {
                    teisiDays = (teisiDays != null) ? teisiDays : 0;
                    kibikiDays = (kibikiDays != null) ? kibikiDays : 0;
                    yoSyussekiDays = yoSyussekiDays - (teisiDays + kibikiDays);
                }
            }
            else
            {
                yoSyussekiDays = null;
            }
            cell.Row.Cells["YO_SYUSSEKI_DAYS" + kiCol].Value = (yoSyussekiDays != null) ? (object)yoSyussekiDays : DBNull.Value;
        }


        /// <summary>
        /// 出席日数を要出席日数から自動で計算して設定
        /// </summary>
        /// <param name="cell"></param>
        private void autoCalcYoSyussekiDay(UltraGridCell cell)
        {
            string kiCol = _getColumSufixKey(cell);

            // 出席日数
            int? jyugyoDays = null;

            // 欠席日数
            int? byokiDays = null;
            int? kegaDays = null;

            if (cell.Row.Cells["YO_SYUSSEKI_DAYS" + kiCol].Value.IsNullValue() == false)
            {
                jyugyoDays = int.Parse(cell.Row.Cells["YO_SYUSSEKI_DAYS" + kiCol].Value.ToString());
                if (cell.Row.Cells["KESSEKI_KEGA_DAYS" + kiCol].Value.IsNullValue() == false)
                {
                    byokiDays = int.Parse(cell.Row.Cells["KESSEKI_KEGA_DAYS" + kiCol].Value.ToString());
                }
                if (cell.Row.Cells["KESSEKI_BYOKI_DAYS" + kiCol].Value.IsNullValue() == false)
                {
                    kegaDays = int.Parse(cell.Row.Cells["KESSEKI_BYOKI_DAYS" + kiCol].Value.ToString());
                }

                if (byokiDays != null || kegaDays != null)
                {
                    byokiDays = (byokiDays != null) ? byokiDays : 0;
                    kegaDays = (kegaDays != null) ? kegaDays : 0;
                    jyugyoDays = jyugyoDays - (byokiDays + kegaDays);
                }
            }
            else
            {
                jyugyoDays = null;
            }
            cell.Row.Cells["SYUSSEKI_DAYS" + kiCol].Value = (jyugyoDays != null) ? (object)jyugyoDays : DBNull.Value;
        }

        /// <summary>
        /// With more than one row, it asks, using the HEAD_KIKAN header caption for the key's last
        /// two characters, whether to copy the active row's value in this column to rows 1 and
        /// beyond. A blank value is copied as DBNull. Exceptions are logged only.
        /// </summary>
        private void copyValueToAll(object sender, int colIndex) {
            try {
                UltraGrid ugd = (UltraGrid)sender;
                if (!this._isUseValidation) return;

                //２行目以降の児童に1行目の児童の値をコピー
                if (ugd.Rows.Count > 1) {
                    string ColName = ugd.ActiveRow.Cells[colIndex].Column.Key;
                    string kiCol = ColName.Substring(ColName.Length - 2, 2);
                    string colCaption = ugd.ActiveCell.Band.Columns["HEAD_KIKAN_" + kiCol].Header.Caption;
                    if (!this.ShowYesNoMessage(colCaption + "の授業日数を他の児童の値としてコピーしますか？")){
                        return;
                    }
                    int? val = null;
                    if (!object.Equals(ugd.ActiveRow.Cells[colIndex].Value, DBNull.Value)) {
                        val = int.Parse(ugd.ActiveRow.Cells[colIndex].Text);
                    }
                    for (int i = 1; i < ugd.Rows.Count; i++) {
                        if (val.HasValue) {
                            ugd.Rows[i].Cells[colIndex].Value = val;
                        }
                        else {
                            ugd.Rows[i].Cells[colIndex].Value = DBNull.Value;
                        }
                    }
                }
            } catch (Exception ex) {
                LoggerWrap.Error(ex.Message, ex.StackTrace);
            }
        }

        /// <summary>
        /// Adds up, by item prefix, every visible day cell of the row whose key does not end in
        /// "_NAME" or "_GOKEI", skipping NAIYO and SYUSSEKI_BANGO, and writes the nine
        /// "_GAKKI_GOKEI" cells. A total stays blank when every cell of that item is blank; for
        /// example, class days 20, blank and 18 give 38. Values are unboxed as int, so the bound
        /// columns must hold int values.
        /// </summary>
        private void gridValueTotalCalc(int rowIndex)
        {

            UltraGridRow row = ugdRight.Rows[rowIndex];
            //勤怠区分の初期化
            bool kojyo = false;
            bool teishi = false;
            bool kibiki = false;
            bool yoshussei = false;
            bool kessekiKega = false;
            bool kessekiByoki = false;
            bool shusseki = false;
            bool tikoku = false;
            bool sotai = false;

            int kojyoTotal = 0;
            int teishiTotal = 0;
            int kibikiTotal = 0;
            int yoshusseiTotal = 0;
            int kessekiKegaTotal = 0;
            int kessekiByokiTotal = 0;
            int shussekiTotal = 0;
            int tikokuTotal = 0;
            int sotaiTotal = 0;

            foreach (UltraGridCell cell in row.Cells)
            {
                // ｶﾗﾑが名称、合計でない場合
                if ((cell.Column.Key.EndsWith("_NAME") == false) && (cell.Column.Key.EndsWith("_GOKEI") == false))
                {
                    string[] keyArray = { "NAIYO", "SYUSSEKI_BANGO" };
                    bool breakFlag = false;
                    for(int i = 0; i < keyArray.Count(); i++)
                    {
                        // Hidden columns are skipped, so periods hidden by the current layout do
                        // not count toward the totals.
                        if ((cell.Column.Key.StartsWith(keyArray[i])) || (cell.Column.Hidden == true))
                        {
                            breakFlag = true;
                            break;
                        }
                    }
                    if(breakFlag == true) { continue; }

                    var keys = cell.Column.Key.Split('_');
                    int length = keys.Count() - 1;
                    int preLength = length - 1;
                    var key1 = keys[length];
                    var key2 = keys[preLength];

                    if (cell.Column.Key.StartsWith("JYUGYO_DAYS"))
                    {
                        //授業日数列が空欄でない場合
                        if (!object.Equals(row.Cells[cell.Column.Key].Value, DBNull.Value))
                        {
                            kojyoTotal += (int)row.Cells[cell.Column.Key].Value;
                            kojyo = true;
                        }
                    }

                    if (cell.Column.Key.StartsWith("TEISI_DAYS"))
                    {
                        //停止列が空欄でない場合
                        if (!object.Equals(row.Cells[cell.Column.Key].Value, DBNull.Value))
                        {
                            teishiTotal += (int)row.Cells[cell.Column.Key].Value;
                            teishi = true;
                        }
                    }

                    if (cell.Column.Key.StartsWith("KIBIKI_DAYS"))
                    {
                        //忌引列が空欄でない場合
                        if (!object.Equals(row.Cells[cell.Column.Key].Value, DBNull.Value))
                        {
                            kibikiTotal += (int)row.Cells[cell.Column.Key].Value;
                            kibiki = true;
                        }
                    }

                    if (cell.Column.Key.StartsWith("YO_SYUSSEKI_DAYS"))
                    {
                        //要出席列が空欄でない場合
                        if (!object.Equals(row.Cells[cell.Column.Key].Value, DBNull.Value))
                        {
                            yoshusseiTotal += (int)row.Cells[cell.Column.Key].Value;
                            yoshussei = true;
                        }
                    }

                    if (cell.Column.Key.StartsWith("KESSEKI_KEGA_DAYS"))
                    {
                        //公欠列が空欄でない場合
                        if (!object.Equals(row.Cells[cell.Column.Key].Value, DBNull.Value))
                        {
                            kessekiKegaTotal += (int)row.Cells[cell.Column.Key].Value;
                            kessekiKega = true;
                        }
                    }

                    if (cell.Column.Key.StartsWith("KESSEKI_BYOKI_DAYS"))
                    {
                        //病欠列が空欄でない場合
                        if (!object.Equals(row.Cells[cell.Column.Key].Value, DBNull.Value))
                        {
                            kessekiByokiTotal += (int)row.Cells[cell.Column.Key].Value;
                            kessekiByoki = true;
                        }
                    }

                    // StartsWith keeps "YO_SYUSSEKI_DAYS" cells out of this attendance total,
                    // since they begin with "YO_".
                    if (cell.Column.Key.StartsWith("SYUSSEKI_DAYS"))
                    {
                        //出席列が空欄でない場合
                        if (!object.Equals(row.Cells[cell.Column.Key].Value, DBNull.Value))
                        {
                            shussekiTotal += (int)row.Cells[cell.Column.Key].Value;
                            shusseki = true;
                        }
                    }

                    if (cell.Column.Key.StartsWith("TIKOKU_DAYS"))
                    {
                        //遅刻列が空欄でない場合
                        if (!object.Equals(row.Cells[cell.Column.Key].Value, DBNull.Value))
                        {
                            tikokuTotal += (int)row.Cells[cell.Column.Key].Value;
                            tikoku = true;
                        }
                    }
                    if (cell.Column.Key.StartsWith("SOTAI_DAYS"))
                    {
                        //早退列が空欄でない場合
                        if (!object.Equals(row.Cells[cell.Column.Key].Value, DBNull.Value))
                        {
                            sotaiTotal += (int)row.Cells[cell.Column.Key].Value;
                            sotai = true;
                        }
                    }
                }
            }

            //合計列の設定
            _ugdLeftSuspend = true;
            row.Cells["JYUGYO_DAYS_GAKKI_GOKEI"].Value = (kojyo == true) ? (object)kojyoTotal : DBNull.Value;
            row.Cells["TEISI_DAYS_GAKKI_GOKEI"].Value = (teishi == true) ? (object)teishiTotal : DBNull.Value;
            row.Cells["KIBIKI_DAYS_GAKKI_GOKEI"].Value = (kibiki == true) ? (object)kibikiTotal : DBNull.Value;
            row.Cells["YO_SYUSSEKI_DAYS_GAKKI_GOKEI"].Value = (yoshussei == true) ? (object)yoshusseiTotal : DBNull.Value;
            row.Cells["KESSEKI_KEGA_DAYS_GAKKI_GOKEI"].Value = (kessekiKega == true) ? (object)kessekiKegaTotal : DBNull.Value;
            row.Cells["KESSEKI_BYOKI_DAYS_GAKKI_GOKEI"].Value = (kessekiByoki == true) ? (object)kessekiByokiTotal : DBNull.Value;
            row.Cells["SYUSSEKI_DAYS_GAKKI_GOKEI"].Value = (shusseki == true) ? (object)shussekiTotal : DBNull.Value;
            row.Cells["TIKOKU_DAYS_GAKKI_GOKEI"].Value = (tikoku == true) ? (object)tikokuTotal : DBNull.Value;
            row.Cells["SOTAI_DAYS_GAKKI_GOKEI"].Value = (sotai == true) ? (object)sotaiTotal : DBNull.Value;
            _ugdLeftSuspend = false;
        }


        /// <summary>
        /// セル内容変更時の処理
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void ugdRight_CellChange(object sender, CellEventArgs e)
        {
            // While the user types, an emptied cell becomes DBNull rather than an empty string,
            // and any change sets the edit flag; writes made while _ugdLeftSuspend is set are
            // ignored.
            if (_ugdLeftSuspend == true)
            {
                return;
            }

            if (e.Cell.Text == "")
            {
                e.Cell.Value = DBNull.Value;
            }
            this.IsEdit = true;
        }

        private void ugdRight_BeforeExitEditMode(object sender, BeforeExitEditModeEventArgs e)
        {
            // Bulk conversions set cell values directly, so validation is skipped for them.
            if (_isBatchWork == true) {
                return;
            }
            var ugd = (UltraGrid)sender;

            // A rejected value cancels the exit and keeps the editor open. The value is reassigned
            // with _ugdLeftSuspend set so no update handler runs for it, and _isValid makes an
            // update of the rejected value skip derived values. A value that passes resets it.
            bool ret = _IsEffectiveGridActiveValue(ugd.ActiveCell, ugd.ActiveCell.Text, isShowMsg: true);

            if (ret == false)
            {
                e.Cancel = true;
                _ugdLeftSuspend = true;
                ugd.ActiveCell.Value = ugd.ActiveCell.Value;
                ugd.ActiveCell.SelectAll();
                _ugdLeftSuspend = false;
                _isValid = false;
            }
            else
            {
                _isValid = true;
            }
        }

        /// <summary>
        /// 欠席を押下した
        /// </summary>
        /// <param name="enable"></param>
        protected override void OnSoftKeyAbsenteeSetRequest(bool enable)
        {
            // Unavailable on this screen: it only shows an error message.
            try
            {
                this.ShowNotifyErrorMessage("入力できないボタンです");
            }
            catch (Exception ex)
            {
                LoggerWrap.Error(ex.Message, ex.StackTrace);
                this.ShowNotifyErrorMessage(ex.Message);
            }
        }

        /// <summary>
        /// Forwards to the single-argument override; the singleCell flag is not used.
        /// </summary>
        private void OnSoftKeyAbsenteeSetRequest(bool enable, bool singleCell)
        {
            this.OnSoftKeyAbsenteeSetRequest(enable);
        }

        /// <summary>
        /// 合計点を押下した
        /// </summary>
        /// <param name="grade"></param>
        protected override void OnSoftKeyGradeSetRequest(string grade)
        {
            // Shows the unavailable-button message when the right grid exists.
            UltraGrid ugd = this.ugdRight;

            if (ugd == null)
            {
                return;
            }
            this.ShowNotifyErrorMessage("入力できないボタンです");
        }
        private void OnSoftKeyGradeSetRequest(string grade, bool singleCell)
        {
        }

        /// <summary>
        /// 最高点を押下した
        /// </summary>
        protected override void OnSoftKeyMaxScoreSetRequest()
        {
            // Goes through OnSoftKeyEvent so that the lock check and the multi-cell handling
            // apply; the final action only shows the unavailable-button message.
            OnSoftKeyEvent("OnSoftKeyMaxScoreSetRequest");
        }

        private void SoftKeyMaxScoreSetRequest(bool moveCursor)
        {
            try
            {
                this.ShowNotifyErrorMessage("入力できないボタンです");

            }
            catch (Exception ex)
            {
                LoggerWrap.Error(ex.Message, ex.StackTrace);
                throw;
            }
        }


        /// <summary>
        /// ｸﾘｱを押下した
        /// </summary>
        protected override void OnSoftKeyScoreClearRequest()
        {
            OnSoftKeyEvent("OnSoftKeyScoreClearRequest");
        }

        /// <summary>
        /// Needs an active row and an editable active cell. It clears the cell to DBNull,
        /// recomputes the row totals, moves the cursor only in the single-cell path, and sets the
        /// edit field directly.
        /// </summary>
        private void OnSoftKeyScoreClearRequest(bool moveCursor)
        {
            try
            {
                UltraGrid ugd = this.ugdRight;

                if (ugd.ActiveRow == null || ugd.ActiveCell == null)
                {
                    this.ShowNotifyErrorMessage("入力欄を選択してください");
                    return;
                }

                if (ugd.ActiveCell.Column.CellActivation != Activation.AllowEdit)
                {
                    return;
                }

                ugd.ActiveCell.Value = System.DBNull.Value;
                gridValueTotalCalc(ugd.ActiveCell.Row.Index);

                if (moveCursor)
                {
                    this.MoveCursor();
                }

                this._isEdit = true;
            }
            catch (Exception ex)
            {
                LoggerWrap.Error(ex.Message, ex.StackTrace);
                throw;
            }
        }

        /// <summary>
        /// 点数ｾｯﾄ要求
        /// </summary>
        /// <param name="score"></param>
        protected override void OnSoftKeyScoreSetRequest(bool value, int score)
        {
            OnSoftKeyEvent("OnSoftKeyScoreSetRequest", value, score);
        }

        /// <summary>
        /// Stops when the term is locked. Columns selected through their headers first have all
        /// their visible, non-label cells selected. With one selected cell or none, the action runs
        /// on the active cell and then moves the cursor. With more, each eligible selected cell
        /// becomes active in turn and the action runs without moving the cursor; the original
        /// active cell is restored at the end.
        /// </summary>
        private void OnSoftKeyEvent(string eventName, bool? value = null, int? score = null)
        {
            UltraGrid ugd = this.ugdRight;

            if (ugd == null)
            {
                return;
            }

            if (CheckIsDataLockOfGakki(true) == true)
            {
                return;
            }

            // 複数選択
            List<UltraGridColumn> selectedCols = base.GetSelectedCoulumns(ugd);
            if (!selectedCols.Count.Equals(0))
            {
                // 同じ列を全てSelectにする
                foreach (var row in ugd.Rows)
                {
                    foreach(var selectedCol in selectedCols)
                    {
                        if (!selectedCol.Hidden && !selectedCol.RowLayoutColumnInfo.LabelPosition.Equals(LabelPosition.LabelOnly))
                        {
                            row.Cells[selectedCol.Key].Selected = true;
                        }
                    }
                }
            }

            if(ugd.Selected.Cells.Count <= 1)
            {
                switch (eventName)
                {
                    case "OnSoftKeyMaxScoreSetRequest":
                        SoftKeyMaxScoreSetRequest(true);
                        break;
                    case "OnSoftKeyScoreClearRequest":
                        OnSoftKeyScoreClearRequest(true);
                        break;
                    case "OnSoftKeyScoreSetRequest":
                        // OnSoftKeyScoreSetRequest is the only caller that passes value and score,
                        // so reading .Value here does not hit a null.
                        OnSoftKeyScoreSetRequest(true, value.Value, score.Value);
                        break;
                    default:
                        break;
                }
            }
            else
            {
                UltraGridCell orgAciveCell = ugd.ActiveCell;
                foreach(UltraGridCell cell in ugd.Selected.Cells)
                {
                    // Label-only columns and the name and number columns are skipped, so a
                    // selection that spans them only changes day and remarks cells.
                    if(cell.Column.RowLayoutColumnInfo.LabelPosition != LabelPosition.LabelOnly 
                        && cell != null && cell.Column != ugd.DisplayLayout.Bands[0].Columns["JIDO_NAME"] && cell.Column != ugd.DisplayLayout.Bands[0].Columns["SYUSSEKI_BANGO"])
                    {
                        ugd.ActiveCell = cell;
                        switch (eventName)
                        {
                            case "OnSoftKeyMaxScoreSetRequest":
                                SoftKeyMaxScoreSetRequest(false);
                                break;
                            case "OnSoftKeyScoreClearRequest":
                                OnSoftKeyScoreClearRequest(false);
                                break;
                            case "OnSoftKeyScoreSetRequest":
                                OnSoftKeyScoreSetRequest(false, value.Value, score.Value);
                                break;
                            default:
                                break;
                        }
                    }
                }
                ugd.ActiveCell = orgAciveCell;
            }
        }


        /// <summary>
        /// 点数ｾｯﾄ要求
        /// </summary>
        /// <param name="score"></param>
        private void OnSoftKeyScoreSetRequest(bool moveCursor, bool value, int score)
        {
            // Needs an active row and an editable active cell, and the score must pass
            // _IsEffectiveGridActiveValue with messages shown. The value is then set through
            // SetValue, the row totals are recomputed, and the cursor moves only when requested.
            // During a multi-cell run each rejected cell shows its own message.
            try
            {
                UltraGrid ugd = this.ugdRight;

                if (ugd.ActiveRow == null || ugd.ActiveCell == null)
                {
                    this.ShowNotifyErrorMessage("入力欄を選択してください");
                    return;
                }

                if (ugd.ActiveCell.Column.CellActivation != Activation.AllowEdit)
                {
                    return;
                }

                if (!this._IsEffectiveGridActiveValue(ugd.ActiveCell, score.ToString(), isShowMsg: true))
                {
                    return;
                }

                ugd.ActiveCell.SetValue(score, true);
                gridValueTotalCalc(ugd.ActiveCell.Row.Index);

                if (moveCursor)
                {
                    MoveCursor();
                }
            }
            catch (Exception ex)
            {
                LoggerWrap.Error(ex.Message, ex.StackTrace);
                throw;
            }
        }

        /// <summary>
        /// 前へｾﾙへのｱｸｼｮﾝ要求
        /// </summary>
        protected override void OnSoftKeyCursorSetRequest(CURSOR_MOVE mode)
        {
            // Cursor buttons are unavailable on this screen; the message is shown and any
            // exception is rethrown.
            try
            {
                this.ShowNotifyErrorMessage("利用できないボタンです");
            }
            catch (Exception ex)
            {
                LoggerWrap.Error(ex.Message, ex.StackTrace);
                throw;
            }
        }

        /// <summary>
        /// Sets the edit flag when a header check box changes, unless _ugdRightSuspend is set.
        /// </summary>
        private void ugdRight_AfterHeaderCheckStateChanged(Object sender, AfterHeaderCheckStateChangedEventArgs e)
        {
            if (_ugdRightSuspend == true)
            {
                return;
            }

            IsEdit = true;
        }
        /// <summary>
        /// グリッドの選択行色を付ける
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void ugdLeft_BeforeCellActivate(object sender, CancelableCellEventArgs e)
        {
            // Attached to ugdRight. For a day or NAIYO cell it colours the matching period and
            // item headers of ugdRight and the pupil's number and name cells in ugdLeft, whose
            // rows are assumed to line up by index. A NAIYO cell turns on Japanese input and
            // disables copy and paste, while other cells do the reverse.
            if (e.Cell.Column.Key.Contains("_DAYS_") || e.Cell.Column.Key.StartsWith("NAIYO"))
            {
                string[] temp = e.Cell.Column.Key.Split(new char[] { '_' });
                string colKey = "";
                int rowindex = e.Cell.Row.Index;
                if (e.Cell.Column.Key.StartsWith("NAIYO"))
                {
                    colKey = "HEAD_NAIYO";
                    this.ugdRight.DisplayLayout.Bands[0].Columns[colKey].Header.Appearance.BackColor = Constants.INPUT_SENTAKU_BACKCOLOR;
                }
                else if (e.Cell.Column.Key.Contains("_DAYS_"))
                {
                    if (e.Cell.Column.Key.EndsWith("GOKEI"))
                    {
                        colKey = "HEAD_GAKKI_GOKEI";
                    }
                    else {
                        // 項目名
                        string itemKey = "HEAD_KOMOKU_NAME_" + temp[0] + "_" + temp[1] + "_" + temp[3];

                        // ３：項目名列、４：期間列
                        int colStartIndex = 3;
                        // 項目名列に"　日時指定"などのサフィックスが付与されている場合は5項目
                        if (temp.Count() == 5)
                        {
                            itemKey = "HEAD_KOMOKU_NAME_" + temp[0] + "_" + temp[1] + "_" + temp[2] + "_" + temp[4];
                            colStartIndex = 4;
                        }

                        colKey = "HEAD_KIKAN_" + temp[colStartIndex];
                        this.ugdRight.DisplayLayout.Bands[0].Columns[itemKey].Header.Appearance.BackColor = Constants.INPUT_SENTAKU_BACKCOLOR;
                    }

                    this.ugdRight.DisplayLayout.Bands[0].Columns[colKey].Header.Appearance.BackColor = Constants.INPUT_SENTAKU_BACKCOLOR;
                }

                this.ugdLeft.Rows[rowindex].Cells["SYUSSEKI_BANGO"].Appearance.BackColor = Constants.INPUT_SENTAKU_BACKCOLOR;
                this.ugdLeft.Rows[rowindex].Cells["JIDO_NAME"].Appearance.BackColor = Constants.INPUT_SENTAKU_BACKCOLOR;

                if (e.Cell.Column.Key.StartsWith("NAIYO"))
                {
                    this.GridContextMenuStrip.Enabled = false;
                    this._rightNavi.btnSmallCopyData.IsEnabled = false;
                    this._rightNavi.btnSmallCopyData.Foreground = System.Windows.Media.Brushes.Gray;
                    this._rightNavi.btnSmallPastData.IsEnabled = false;
                    this._rightNavi.btnSmallPastData.Foreground = System.Windows.Media.Brushes.Gray;

                    //備考欄に自由入力できるように日本語入力できるようにする
                    ugdRight.ImeMode = ImeMode.On;
                }
                else
                {
                    this.GridContextMenuStrip.Enabled = true;
                    this._rightNavi.btnSmallCopyData.IsEnabled = true;
                    this._rightNavi.btnSmallCopyData.Foreground = System.Windows.Media.Brushes.Black;
                    this._rightNavi.btnSmallPastData.IsEnabled = true;
                    this._rightNavi.btnSmallPastData.Foreground = System.Windows.Media.Brushes.Black;

                    //備考欄以外は規定通り
                    ugdRight.ImeMode = ImeMode.Disable;
                }

                // Clearing the left grid's selection leaves only the row colouring as the marker
                // of the pupil being edited.
                ugdLeft.Selected.Cells.Clear();
            }
        }

        /// <summary>
        /// グリッドの選択行色を戻す
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void ugdLeft_BeforeCellDeactivate(object sender, CancelEventArgs e)
        {
            // Undoes ugdLeft_BeforeCellActivate for the cell about to lose activation, using the
            // same key-splitting rules to find which headers and left-grid cells to reset. It
            // reads ugdRight.ActiveCell, so an active cell must exist when the event fires.
            string activeKey = this.ugdRight.ActiveCell.Column.Key;
            if (activeKey.Contains("_DAYS_") || activeKey.Contains("NAIYO"))
            {
                string[] temp = activeKey.Split(new char[] { '_' });
                string colKey = "";
                int rowindex = this.ugdRight.ActiveCell.Row.Index;
                if (activeKey.StartsWith("NAIYO"))
                {
                    colKey = "HEAD_NAIYO";
                    this.ugdRight.DisplayLayout.Bands[0].Columns[colKey].Header.Appearance.ResetBackColor();
                }
                else if (activeKey.Contains("_DAYS_"))
                {
                    if (activeKey.EndsWith("GOKEI"))
                    {
                        colKey = "HEAD_GAKKI_GOKEI";
                    }
                    else
                    {
                        // 項目名
                        string itemKey = "HEAD_KOMOKU_NAME_" + temp[0] + "_" + temp[1] + "_" + temp[3];

                        // ３：項目名列、４：期間列
                        int colStartIndex = 3;
                        // 項目名列に"　日時指定"などのサフィックスが付与されている場合は5項目
                        if (temp.Count() == 5)
                        {
                            itemKey = "HEAD_KOMOKU_NAME_" + temp[0] + "_" + temp[1] + "_" + temp[2] + "_" + temp[4];
                            colStartIndex = 4;
                        }
                        
                        colKey = "HEAD_KIKAN_" + temp[colStartIndex];
                        this.ugdRight.DisplayLayout.Bands[0].Columns[itemKey].Header.Appearance.ResetBackColor();
                    }
                    if(colKey !="") {
                        this.ugdRight.DisplayLayout.Bands[0].Columns[colKey].Header.Appearance.ResetBackColor();
                    }
                }

                this.ugdLeft.Rows[rowindex].Cells["SYUSSEKI_BANGO"].Appearance.ResetBackColor();
                this.ugdLeft.Rows[rowindex].Cells["JIDO_NAME"].Appearance.ResetBackColor();

            }
        }

        /// <summary>
        /// 画面に表示されている年間データの該当列で、初期位置のセルをアクティブにする
        /// </summary>
        /// <param name="grid"></param>
        /// <param name="keyName"></param>
        protected override bool SetInitialCellPosition(UltraGrid grid, string keyName)
        {
            // When no cell is active, it activates the first cell in row 0 whose key starts with
            // keyName, except "JYUGYO_DAYS_NAME". It returns false when there are no rows or no
            // such column. When a cell is already active it changes nothing and returns true.
            bool result = true;
            try
            {
                //タイトル名が一致した最初の行の入力欄セルを取得
                if (grid.ActiveCell == null)
                {
                    if(0<grid.Rows.Count) {
                        foreach(var cell in grid.Rows[0].Cells)
                        {
                            if(cell.Column.Key.StartsWith(keyName) && cell.Column.Key != "JYUGYO_DAYS_NAME")
                            {
                                cell.Activate();
                                break;
                            }
                        }
                        if(grid.ActiveCell == null)
                        {
                            result = false;
                        }
                    } else {
                        result = false;
                    }
                }
            }
            catch (Exception ex) {
                LoggerWrap.Warning(ex.Message, ex.StackTrace);
            }

            return result;
        }
        #endregion

        #region レポート印刷

        /// <summary>
        /// Shows a progress window while the section report is built from _dtSyukketuTukiGridData,
        /// the term data and the current settings. It applies the given page settings, fixes the
        /// top and bottom margins, and optionally shrinks the report to A4. Errors are logged and
        /// null is returned. The progress window is closed and disposed in separate try blocks so
        /// that a failure in one does not skip the other.
        /// </summary>
        private GrapeCity.ActiveReports.Document.SectionDocument PreviewPrint(
            System.Drawing.Printing.PageSettings PageSettings, bool IsReduce)
        {
            Common.Forms.FrmProgress wfdlg = null;

            // ActiveReportsインスタンス生成
            GrapeCity.ActiveReports.Document.SectionDocument doc = null;
            try
            {
                wfdlg = new Common.Forms.FrmProgress();
                wfdlg.Show();
                wfdlg.Refresh();
               
                quateto.TsuchihyoInput.Reports.RptHyokaSyukketuTukiJido rpt = new Reports.RptHyokaSyukketuTukiJido();

                rpt.TitleName = TitleName;
                rpt.MakeHeaderDetailObject(GetCacheOfGakkiData, _CurrentSettingValues, _quatetoCache);
                
                rpt.DataSource = this._dtSyukketuTukiGridData;
                
                // 指定されている場合、レポートの印刷ページ設定を行う。
                if (PageSettings != null)
                {
                    this.SetPageSettings(rpt, PageSettings);          // ページ設定
                }

                // These margins are set after SetPageSettings, so they replace whatever top and
                // bottom margins the page settings carried.
                rpt.PageSettings.Margins.Top = 0.5f;
                rpt.PageSettings.Margins.Bottom = 0.25f;

                if (IsReduce == true)
                {
                    SetIsReduce(rpt, PRINT_PAPER_SIZE.A4SIZE);
                }

                // -----------------------------------------
                // プレビュー(タイトル等はセクションレポート内で記述)
                // -----------------------------------------
                rpt.Run();

                doc = rpt.Document;
            }
            catch (System.ApplicationException ex)
            {
                LoggerWrap.Error(ex.Message, ex.StackTrace);
            }
            catch (Exception ex)
            {
                LoggerWrap.Warning(ex.Message, ex.StackTrace);
            }
            finally
            {
                if (wfdlg != null)
                {
                    try {
                        wfdlg.Close();
                    } catch (Exception ex) {
                        LoggerWrap.Error(ex.Message, ex.StackTrace);
                    }
                    try {
                        wfdlg.Dispose();
                    } catch (Exception ex) {
                        LoggerWrap.Error(ex.Message, ex.StackTrace);
                    }
                }
            }


            return doc;
        }

        /// <summary>
        /// Called back by the print form with its page settings; it rebuilds the document and also
        /// opens the preview viewer when isPreview is true.
        /// </summary>
        private GrapeCity.ActiveReports.Document.SectionDocument ReportPrintRequest(System.Drawing.Printing.PageSettings pageSettings, bool isPreview, bool isReduce)
        {
            //セクションレポートを作成する
            SectionDocument sectionDocument = this.PreviewPrint(pageSettings, isReduce);

            if (isPreview == true)
            {
                this.CreatePreviewViewerDocument(sectionDocument);
            }
            return sectionDocument;
        }

        /// <summary>
        /// 印刷処理
        /// </summary>
        private void Printout()
        {
            // The print info text is the class name and term name, each followed by "／". The first
            // document is built without page settings or reduction, and the form calls
            // ReportPrintRequest when it needs a new one. The using block disposes the form after
            // its dialog closes.
            this.GetPreview();
            _CurrentSettingValues.PrintTestInfo = this.GetClassName + "／" + this.GetGakkiName + "／";

            using (var frm = new quateto.Common.Forms.FrmNonePrintRangePage())
            {
                frm.QuatetoCache = this._quatetoCache;

                this.PrintCustomInfo.PdfSaveName = this.TitleName;
                frm.PrintCustomInfo = this.PrintCustomInfo;

                // 印刷ボタン押下時にプレビューに戻るのを防ぐ
                frm.PreviewCloseMode = false;

                frm.ARDocument = this.PreviewPrint(null, false);
                frm.ReportPrintRequest += new quateto.Common.Misc.ReportPrintRequest(this.ReportPrintRequest);   // レポート印刷要求発生メソッド

                // 印刷ダイアログを設定する
                frm.MyPrintDialog = this._PrintDialog;

                // プレビュー画面表示
                frm.ShowDialog();

            }

        }
        #endregion

        #region 右クリック拡張
        /// <summary>
        /// グリッドの文脈メニューをクリックしたときに処理。
        /// 選択セルのコピー、貼り付け、削除を行う。
        /// </summary>
        protected override void ContexMenuOfGrid_ItemClicked(object sender, ToolStripItemClickedEventArgs e)
        {
            // Acts on whichever grid is active. The menu is hidden in finally even when the action
            // throws, and the exception is only logged.
            try
            {
                if (ActiveGrid != null)
                {
                    UltraGrid grid = ActiveGrid;

                    switch (e.ClickedItem.Name)
                    {
                        case "copy":
                            //コピー
                            CopyMultiSelectedCellsOfGrid(grid);
                            break;
                        case "past":
                            //貼り付け
                            PastMultiSelectedCellsOfGrid(grid, null);
                            break;
                        case "del":
                            //削除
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
                GridContextMenuStrip.Hide();
            }
        }
        /// <summary>
        /// コピーを実行したときに、選択したグリッドの対象列のフィルタ用関数。
        /// 非表示列・名称列を除き、日数列と備考列に適用される
        /// </summary>
        /// <param name="colms">コピー対象列</param>
        /// <returns>絞ったコピー対象列</returns>
        protected override List<UltraGridColumn> GetColmunsFilterSelectedCell(List<UltraGridColumn> colms)
        {
            // Keeps visible NAIYO columns and visible day columns whose key does not end in
            // "_NAME"; "JYUGYO_DAYS_NAME" is dropped, while "JYUGYO_DAYS_GAKKI_GOKEI" is kept, and
            // the delete path filters it out by editability.
            return colms.Where(q => q.Hidden == false 
            && (q.Key.StartsWith("NAIYO") || (q.Key.EndsWith("_NAME") == false && q.Key.Contains("_DAYS") == true))).ToList();
        }

        /// <summary>
        /// 貼り付けを実行したときに1セルずつ処理する。
        /// </summary>
        /// <param name="grid">貼り付け対象のグリッド</param>
        /// <param name="row">貼り付け対象の行番号</param>
        /// <param name="column">貼り付け対象列</param>
        /// <param name="value">貼り付け値</param>
        protected override void SetCellPastData(UltraGrid grid, int row, UltraGridColumn column, string value)
        {
            // Writes one pasted value into a cell only when both the cell and its column are
            // AllowEdit and the text passes IsNumeric; anything else, including remarks text, is
            // skipped without a message.
            string colkey = column.Key;

            //貼り付け対象のセルを取得
            UltraGridCell cell = grid.Rows[row].Cells[colkey];

            //貼り付け対象列が入力列では無い場合は貼り付けは行わない
            if (cell.Activation != Activation.AllowEdit)
            {
                return;
            }


            base.IsColumnsSelectedCells(grid, false);


            //数値以外は貼り付けない
            if (!value.IsNumeric()) return;
            if (cell.Column.CellActivation != Activation.AllowEdit)
            {
                return;
            }

            //セル値の設定
            cell.SetValue(value, true);
        }

        /// <summary>
        /// 選択セルを削除を実行したときに1セルずつ処理する。
        /// </summary>
        /// <param name="grid">削除対象のグリッド</param>
        protected override void DeleteMultiSelectedCellsOfGrid(UltraGrid grid)
        {
            // Clears to DBNull each selected cell whose column passes the copy filter and is
            // AllowEdit. Using SetValue lets the grid's update events run for each cleared cell,
            // and exceptions are logged only.
            try
            {
                //選択したセル情報から、削除できる列の情報をListに格納
                var Columns = GetColumnsSelectedCells(grid);
                var Colms_DelPossible = GetColmunsFilterSelectedCell(Columns).Where(q => q.CellActivation == Activation.AllowEdit).ToList();

                foreach (UltraGridCell cell in grid.Selected.Cells)
                {
                    //選択したセル列が入力可能状態になっている場合に行番号、列名をキーに削除処理を実行
                    if (Colms_DelPossible.FirstOrDefault(q => q.Key == cell.Column.Key) != null)
                    {
                        //セル値の設定
                        UltraGridCell Cell = grid.Rows[cell.Row.Index].Cells[cell.Column.Index];
                        Cell.SetValue(DBNull.Value, true);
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

        /// <summary>
        /// Releases the components container only when disposing and only if it was created, then
        /// hands over to the base class.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Creates the components container that Dispose releases and sets font-based auto scaling.
        /// </summary>
        private void InitializeComponent()
        {
            components = new System.ComponentModel.Container();
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
        }
    }
}
