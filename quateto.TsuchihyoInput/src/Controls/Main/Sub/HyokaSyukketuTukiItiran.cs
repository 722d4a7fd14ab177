/*
 * Runs a WinForms sub-screen that shows one Infragistics grid, ugdLeft, bound to a DataTable. Each
 * row holds day-count columns for several periods (keys containing "_DAYS_"), a NAIYO text column
 * and _GAKKI_GOKEI total columns; ugdRight is kept hidden. A left-navi class or GakkiCd change
 * runs InitializeLoadData, SetupGrid and LoadGridData in that order: they read cached lists,
 * rebuild the columns through HyokaSyukketuItiranLogic and bind the table. A typed value is
 * checked in BeforeExitEditMode, and AfterCellUpdate then derives YO_SYUSSEKI_DAYS and
 * SYUSSEKI_DAYS and rewrites the row totals. The shared flags _isBatchWork, _ugdLeftSuspend,
 * _isValid and _isUseValidation keep those handlers from reacting to the code's own writes. Saving
 * validates every row, writes the table inside a TransactionScope, refreshes the caches and
 * reloads, while right-navi commands add printing, Excel export, clipboard copy/paste/delete,
 * blank/zero conversion and filling from monthly attendance data.
 */
namespace quateto.TsuchihyoInput.Controls.Main.Sub
{
    #region using

    using System;
    using System.Collections.Generic;
    using System.Data;
    using System.Drawing.Printing;
    using System.Linq;
    using System.Transactions;
    using System.Windows.Forms;
    using System.Windows.Media;

    using GrapeCity.ActiveReports;
    using GrapeCity.ActiveReports.Document;

    using quateto.Common.Controls.Main;
    using quateto.Common.Controls.Main.Navi;
    using quateto.Common.Forms;
    using quateto.Common.Misc;
    using quateto.Common.Utils;
    using quateto.TsuchihyoInput.Controls.Main.Navi;
    using quateto.TsuchihyoInput.Logics;
    using quateto.TsuchihyoInput.Reports;

    using zaltaZo.Base.Extensions;
    using zaltaZo.Common;
    using zaltaZo.Common.Extensions;
    using zaltaZo.Common.Utils;
    using zaltaZo.Data.Constants;
    using zaltaZo.Data.Enums;
    using zaltaZo.Data.Entities;

    using Infragistics.Win;
    using Infragistics.Win.UltraWinGrid;

    using Visibility = System.Windows.Visibility;

    #endregion using

    /// <summary>
    /// 評価出欠月別一覧
    /// </summary>
    public class HyokaSyukketuTukiItiran : SubHasGridBase
    {
        // 画面タイトル
        private const string ___TITLE = "出欠の記録（一覧形式）";

        #region 定数
        /// <summary>
        /// InitializeControl writes this into _CurrentSettingValues.TestOtherCd right after
        /// refreshing the settings. The title built there, and any later reader of the shared
        /// settings object, therefore sees 1 for this screen.
        /// </summary>
        private const int ___TEST_OTHER_CD = 1;

        // String分割の基準文字
        private const char ___INDEX_DELIMITER = '_';

        // グリッドの左側の幅
        private const int ___LEFT_GRID_WIDTH = 152;

        // グリッドの位置
        // 左
        private const int ___GRID_LEFT_POSITION = 4;

        // 上
        private const int ___GRID_TOP_POSITION = 0;

        /// <summary>
        /// 画面左端に出来る大きな空白を縮めるオフセット
        /// </summary>
        private const int ___LEFT_RIGHT_SPACE_OFFSET = -2;

        /// <summary>
        /// 画面右端に出来る大きな空白を縮めるオフセット
        /// </summary>
        private const int ___RIGHT_SPACE_OFFSET = 4;

        /// <summary>
        /// 右のグリッドの高さ
        /// </summary>
        private const int ___GRID_RIGHT_HIGHT = 84;

        /// <summary>
        /// 画面下に出来る大きな空白を縮めるオフセット
        /// </summary>
        private const int ___BOTTOM_SPACE_OFFSET = 1;
        private const int ___TASSEI_TEST_TYPE = 22;

        // 入力できる最大文字数
        private const int ___INPUT_MAX_LENGTH = 255;
        #endregion 定数

        #region ローカル変数
        /// <summary>
        /// 自動評価リスト
        /// </summary>
        private List<JidoSidoTuutiData> _jidoSidoTuutiData = null;
        /// <summary>
        /// True only while InitialaizeClassControl reruns the three initializers.
        /// InitializeRightNavi reads it and then skips resetting the merge radios and
        /// MergeKibiki/MergeKesseki to NO. A class change therefore keeps the user's current merge
        /// choice, while a first initialization always starts from NO.
        /// </summary>
        private bool isChangeClass = false;

        /// <summary>
        /// 自動内容リスト
        /// </summary>
        private List<JidoSidoTuutiData> _jidoNaiyoData = null;

        /// <summary>
        /// グリッド表示データ
        /// </summary>
        private DataTable _dtSyukketuTukiGridData = null;

        /// <summary>
        /// 右ナビゲーション
        /// </summary>
        private RightNaviHyoka _rightNavi = null;

        /// <summary>
        /// 月別出席データ
        /// </summary>
        private List<MonthlyShusekiData> _monthlySyussekidata;

        /// <summary>
        /// 一括処理中
        /// </summary>
        private bool _isBatchWork;

        /// <summary>
        /// 複数セル選択中
        /// </summary>
        private bool _isCellSelectMulti;

        /// <summary>
        /// 上書き確認
        /// </summary>
        private bool isOverWriteCheck;
        
        /// <summary>
        /// 小学校集計時間テーブル
        /// </summary>
        private DataTable _dtSogoGakusyuJikan { get; set; }
        #endregion

        #region 生成と破棄
        /// <summary>
        /// 評価一覧テストクラスを新しく生成します。
        /// </summary>
        public HyokaSyukketuTukiItiran(LeftNavi uctlLeftNavi, RightNaviHyoka uctlRightNavi)
            : base()
        {
            //バリデーション制御
            this._isValid = true;
            this._isUseValidation = true;
            this.HyokaSyukketuItiranLogic = new HyokaSyukketuItiranLogic(BLCLSID.HyokaSyukketuItiranLogic);

            this.InitializeComponent();

            this._useCacheModeType = CACHE_MODE_TYPE.TSUCHIHYO;
            
            this.IsUnderDevelopmentFunc = false;
            this.TitleName = ___TITLE;

            this._leftNavi = uctlLeftNavi;
            this._rightNavi = uctlRightNavi;
            this._rightNavi.subPageCode = 509;

            // 履歴では使用しない
            this.SetIsUsePastMultiLineMode(false);

            // 右クリックメニューを作成
            this.GridContextMenuStrip = new ContextMenuStrip();

            // 印刷ダイアログのコピー
            this._PrintDialog = new PrintDialog();

            // Only ugdLeft's events are wired here; SetupGrid keeps ugdRight hidden. One edit
            // passes through several of these handlers. KeyPress and KeyDown start editing or move
            // the cursor, and BeforeExitEditMode validates and may cancel. CellChange turns
            // emptied text into DBNull, AfterCellUpdate derives dependent days and totals, and
            // AfterExitEditMode spreads the final value over a multi-cell selection.
            this.Resize += new EventHandler(this.OnResize);
            this.LeftNaviChanged += new EventHandler(OnLeftNaviChanged);
            this.RightNaviChanged += new EventHandler(OnRightNaviChanged);
            this.UpdateData += OnUpdateData;
            this.ugdLeft.KeyPress += new KeyPressEventHandler(this.ugd_KeyPress);
            this.ugdLeft.KeyDown += new KeyEventHandler(this.ugd_KeyDown);
            this.ugdLeft.DoubleClickCell += new DoubleClickCellEventHandler(this.DoDoubleClickCell_EnterEditMode);
            this.ugdLeft.Enter += new EventHandler(this.ugdLeft_Enter);
            this.ugdLeft.AfterCellActivate += new EventHandler(ugdLeft_AfterCellActivate);
            this.ugdLeft.BeforeExitEditMode += new BeforeExitEditModeEventHandler(this.ugdLeft_BeforeExitEditMode);
            this.ugdLeft.AfterCellUpdate += new CellEventHandler(ugdLeft_AfterCellUpdate);
            this.ugdLeft.CellChange += new CellEventHandler(ugdLeft_CellChange);
            this.ugdLeft.BeforeCellActivate += new CancelableCellEventHandler(ugdLeft_BeforeCellActivate);
            this.ugdLeft.BeforeCellDeactivate += new System.ComponentModel.CancelEventHandler(ugdLeft_BeforeCellDeactivate);
            this.ugdLeft.MouseDown += new MouseEventHandler(this.DoMouseDown_ContextMenuStrip);
            this.ugdLeft.DoubleClickCell += new DoubleClickCellEventHandler(this.DoDoubleClickCell_EnterEditMode);
            this.ugdLeft.AfterExitEditMode += new EventHandler(this.ugdLeft_AfterExitEditMode);

        }
        /// <summary>
        /// 入力値が有効か
        /// </summary>
        private bool _isValid = true;
        /// <summary>
        /// When false, _IsEffectiveGridActiveValue accepts any value without checking and
        /// copyValueToAll does nothing. PastMultiSelectedCellsOfGrid clears it for the whole paste
        /// and restores it in its finally block, so pasted numbers never meet the cross-column day
        /// rules.
        /// </summary>
        private bool _isUseValidation = true;

        /// <summary>
        /// ugd_KeyPress fills this when a digit starts editing while more than one cell is
        /// selected. ugdLeft_AfterExitEditMode then writes the finished value into each recorded
        /// cell and replaces the list with an empty one.
        /// </summary>
        private List<UltraGridCell> selectedCells = new List<UltraGridCell>();

        /// <summary>
        /// ロジック処理
        /// </summary>
        private HyokaSyukketuItiranLogic HyokaSyukketuItiranLogic = new HyokaSyukketuItiranLogic(BLCLSID.HyokaSyukketuItiranLogic);

        /// <summary>
        /// 評価一覧テストクラスを新しく生成します。
        /// </summary>
        public HyokaSyukketuTukiItiran()
        {
        }

        #endregion 生成と破棄

        #region 初期化系
        /// <summary>
        /// コントロールのデータを初期化します。
        /// </summary>
        public override void InitializeControl()
        {
            try
            {
                //右側のグリッドは消す。
                this.pnlSubControl.Visible = false;
                // Undocking lets SetupGrid and OnResize place ugdLeft by explicit Left, Top, Width
                // and Height. A docked grid would be sized by its container and ignore those
                // values.
                this.ugdLeft.Dock = DockStyle.None;
                this.ugdRight.Dock = DockStyle.None;

                //ｺﾝﾄﾛｰﾙの表示ｽﾀｲﾙ
                this.InterruptMode = false;

                this.SetCurrentSettingValues();

                // OnLeftNaviChanged passes the same item codes to MakeTitleInfo again, so the
                // title keeps showing the same items after every navigation change.
                this._TitleInfoItems = new int[]
                                           {
                                               1, 
                                               3
                                           };

                this.SetCurrentSettingValues();
                this._CurrentSettingValues.TestOtherCd = ___TEST_OTHER_CD;
                // The title is built from the refreshed settings, which by now include the
                // TestOtherCd set on the previous line.
                this.UpdateTitle(this.TitleName, this.MakeTitleInfo(this._TitleInfoItems));
            }
            catch (Exception ex)
            {
                // Failures are logged and shown to the user but not rethrown. A caller such as
                // InitialaizeClassControl therefore goes on to the navi setup even if this part
                // failed.
                LoggerWrap.Error(ex.Message, ex.StackTrace);
                this.ShowExceptionMessage(ex);
            }
        }

        /// <summary>
        /// 左ナビゲーションの初期化
        /// </summary>
        public override void InitializeLeftNavi()
        {
            // Skipped only while IsUnderDevelopmentFunc is true; the two-argument constructor sets
            // it to false.
            if (!IsUnderDevelopmentFunc)
            {
                // Every selector change below happens while suspendMode is true, and the flag is
                // cleared before ResetGakunenOfCurrentClass runs last. Of the six selector grids,
                // only grdClass and grdGakki stay visible, matching OnLeftNaviChanged, which
                // reacts only to CLASS_CHANGE and GAKKI_CHANGE.
                this._leftNavi.suspendMode = true;

                this._leftNavi.HideTangenListBox = true;
                this._leftNavi.grdGakunen.Visibility = Visibility.Collapsed;
                this._leftNavi.grdClass.Visibility = Visibility.Visible;
                this._leftNavi.grdKyoka.Visibility = Visibility.Collapsed;
                this._leftNavi.grdGakki.Visibility = Visibility.Visible;
                this._leftNavi.grdTangen.Visibility = Visibility.Collapsed;
                this._leftNavi.grdJido.Visibility = Visibility.Collapsed;

                this._leftNavi.EnableKyokaListBox();
                this._leftNavi.HasNenkanGakkiListBox(true);
                this._leftNavi.suspendMode = false;

                this._leftNavi.ResetGakunenOfCurrentClass();
            }
        }

        /// <summary>
        /// 右ナビゲーションの初期化
        /// </summary>
        public override void InitializeRightNavi()
        {
            if (!IsUnderDevelopmentFunc)
            {
                this._rightNavi.suspendMode = true;

                // The navi's own initialization runs first, so every visibility and caption set
                // below overrides what it chose. suspendMode stays true until all of them have
                // been applied.
                this._rightNavi.InitializeRightNavi();

                this._rightNavi.fncSave.Visibility = Visibility.Visible;
                this._rightNavi.fncPrint.Visibility = Visibility.Visible;
                this._rightNavi.fncReturn.Visibility = Visibility.Collapsed;
                this._rightNavi.fncInputType.Visibility = Visibility.Visible;
                this._rightNavi.fncSettei.Visibility = Visibility.Collapsed;
                this._rightNavi.fncSoftKeybord.Visibility = Visibility.Visible;
                this._rightNavi.fncReadBunrei.Visibility = Visibility.Collapsed;
                this._rightNavi.fncAddBunreiAll.Visibility = Visibility.Collapsed;
                this._rightNavi.fncAddBunreiSelect.Visibility = Visibility.Collapsed;
                this._rightNavi.fncGridControl.Visibility = Visibility.Visible;
                this._rightNavi.btnCopyData.Visibility = Visibility.Visible;
                this._rightNavi.btnClearData.Visibility = Visibility.Visible;
                this._rightNavi.fncOutputExcel.Visibility = Visibility.Visible;
                this._rightNavi.btnSmallCopyData.Visibility = Visibility.Visible;
                this._rightNavi.btnSmallPastData.Visibility = Visibility.Visible;
                this._rightNavi.fncSyussekiboDataInput.Visibility = Visibility.Visible;

                // InitializeControl sets InterruptMode to false. In the InitialaizeClassControl
                // sequence, which runs InitializeControl before this method, fncReturn therefore
                // stays collapsed.
                if (this.InterruptMode)
                {
                    this._rightNavi.fncReturn.Visibility = Visibility.Visible;
                }

                this._rightNavi.fncSoftKeybord.Visibility = Visibility.Visible;
                // The two data buttons are relabelled for this screen's blank-to-zero and
                // zero-to-blank conversions. InitializeLoadData later hides both when GakkiCd is 9
                // and shows them for any other value.
                this._rightNavi.btnCopyData.Content = "空白を０で埋める";
                this._rightNavi.btnClearData.Content = "０を空白にする";

                // Only two input-type radios remain visible, and the first is checked, so the
                // screen always comes up with rbtnInputType_1 selected after initialization.
                this._rightNavi.rbtnInputType_1.Content = "一覧形式";
                this._rightNavi.rbtnInputType_2.Content = "出欠簿式";
                this._rightNavi.rbtnInputType_3.Visibility = Visibility.Collapsed;
                this._rightNavi.rbtnInputType_4.Visibility = Visibility.Collapsed;

                this._rightNavi.rbtnInputType_1.IsChecked = true;

                this._rightNavi.fncCursor.Visibility = Visibility.Collapsed; //カーソル移動を非表示に

                this._rightNavi.fncMergeKibiki.Visibility = Visibility.Visible;
                this._rightNavi.fncMergeKesseki.Visibility = Visibility.Visible;

                // On a first initialization both merge options are reset to their _1 radio, which
                // InitializeLoadData reads back as NO. During a class change isChangeClass is
                // true, so the radios keep their state and InitializeLoadData picks up the same
                // choice again when GakkiCd is 9.
                if (!isChangeClass)
                {
                    this._rightNavi.rbtnMergeKibiki_1.IsChecked = true;
                    this._CurrentSettingValues.MergeKibiki = BOOL_YES_NO.NO;
                    this._rightNavi.rbtnMergeKesseki_1.IsChecked = true;
                    this._CurrentSettingValues.MergeKesseki = BOOL_YES_NO.NO;
                }


                // Collapsed here; InitializeLoadData shows it only when GakkiCd is 9. The caption
                // contains Environment.NewLine, so the button text breaks onto two lines.
                this._rightNavi.fncCopyGakkiAllToYouroku.Visibility = Visibility.Collapsed;
                this._rightNavi.btnCopyGakkiAllToYouroku.Content = "各学期の備考を" + Environment.NewLine + "年間にコピー";
                this._rightNavi.suspendMode = false;

                // コンテキストメニュー作成
                ContextMenuItems[] contextMenuItems =
                {
                    new ContextMenuItems() { NAME = "copy", TEXT = "コピー", IS_USE = true},
                    new ContextMenuItems() { NAME = "past", TEXT = "貼り付け", IS_USE = true},
                    new ContextMenuItems() { NAME = "del", TEXT = "削除", IS_USE = true}
                };

                // ContexMenuOfGrid_ItemClicked switches on these NAME values ("copy", "past",
                // "del"). An item with any other name would appear in the menu but do nothing when
                // clicked.
                this.CreateContexMenuOfGrid(contextMenuItems.ToList());
            }
        }

        /// <summary>
        /// クラス変更画面を初期化します。
        /// </summary>
        public override void InitialaizeClassControl()
        {
            try
            {
                // The flag brackets the three initializers so that InitializeRightNavi keeps the
                // merge choices. InitializeControl catches its own errors, but an exception from
                // the navi initializers skips the reset to false below and lands in the catch,
                // leaving the flag true for later calls.
                isChangeClass = true;
                this.InitializeControl();
                this.InitializeLeftNavi();
                this.InitializeRightNavi();
                isChangeClass = false;
            }
            catch (Exception ex)
            {
                LoggerWrap.Error(ex.Message, ex.StackTrace);
                this.ShowExceptionMessage(ex);
            }
        }

        /// <summary>
        /// 必要データの初期化
        /// </summary>
        protected override void InitializeLoadData()
        {
            try
            {
                // 年間
                if (this._CurrentSettingValues.GakkiCd == 9)
                {
                    // For GakkiCd 9 the merge settings are read from the radios, with a checked _1
                    // radio meaning NO, so every reload keeps the user's choice. fncSettei and
                    // fncCopyGakkiAllToYouroku become visible, while the blank/zero buttons and
                    // fncSyussekiboDataInput are hidden.
                    this._CurrentSettingValues.MergeKibiki = this._rightNavi.rbtnMergeKibiki_1.IsChecked == true ? BOOL_YES_NO.NO : BOOL_YES_NO.YES;
                    this._CurrentSettingValues.MergeKesseki = this._rightNavi.rbtnMergeKesseki_1.IsChecked == true ? BOOL_YES_NO.NO : BOOL_YES_NO.YES;

                    this._rightNavi.fncSettei.Visibility = Visibility.Visible;
                    this._rightNavi.btnCopyData.Visibility = Visibility.Collapsed;
                    this._rightNavi.btnClearData.Visibility = Visibility.Collapsed;
                    //note 各学期の備考を年間にコピーボタンを非表示/表示
                    this._rightNavi.fncCopyGakkiAllToYouroku.Visibility = Visibility.Visible;
                    this._rightNavi.fncSyussekiboDataInput.Visibility = Visibility.Collapsed;
                }
                else
                {
                    // Any other GakkiCd forces both merges to NO whatever the radios show, and
                    // reverses every visibility set in the GakkiCd 9 branch.
                    this._CurrentSettingValues.MergeKibiki = BOOL_YES_NO.NO;
                    this._CurrentSettingValues.MergeKesseki = BOOL_YES_NO.NO;

                    this._rightNavi.fncSettei.Visibility = Visibility.Collapsed;
                    this._rightNavi.btnCopyData.Visibility = Visibility.Visible;
                    this._rightNavi.btnClearData.Visibility = Visibility.Visible;
                    //note 各学期の備考を年間にコピーボタンを非表示/表示
                    this._rightNavi.fncCopyGakkiAllToYouroku.Visibility = Visibility.Collapsed;
                    this._rightNavi.fncSyussekiboDataInput.Visibility = Visibility.Visible;
                }

                this.LoadGakkiDataFromXml(this._CurrentSettingValues);

                // Both lists are built from the cached data returned by GetCacheOfSyukketuData;
                // nothing is read from the database here. SaveData refreshes that cache from the
                // database and rebuilds these two lists after a successful write.
                this._jidoSidoTuutiData = this.HyokaSyukketuItiranLogic.GetJidoSidoTuutiData(this.GetCacheOfSyukketuData, this._CurrentSettingValues);
                this._jidoNaiyoData = this.HyokaSyukketuItiranLogic.GetJidoNaiyoData(this.GetCacheOfSyukketuData, this._CurrentSettingValues);
                // Kept for the SYUSSEKIBO_INPUT command in OnRightNaviChanged, which hands it to
                // the logic to fill the grid's table.
                this._monthlySyussekidata = this.GetCasheOfMonthlyJidoShusekiData;

                // データロック
                this._IsDataLock = HyokaSyukketuItiranLogic.IsDataLockOfGakki(this._CurrentSettingValues);
                // The lock result is stored on the control, passed to the logic object and shown
                // as a symbol. Save, paste, blank/zero conversion and soft-key entry check
                // CheckIsDataLockOfGakki before changing data, and Validate skips its save prompt
                // while the data is locked.
                this.HyokaSyukketuItiranLogic.SetBoolIsDataLock(this._IsDataLock);
                this.UpdateDataLockSymbol(this._IsDataLock);
            }
            catch (Exception ex)
            {
                LoggerWrap.Error(ex.Message, ex.StackTrace);
                this.ShowExceptionMessage(ex);
            }
        }

        /// <summary>
        /// データ読込の直前に呼び出される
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
        /// 表示コントロールを作る
        /// </summary>
        protected override UltraGrid[] FormGrids
        {
            get
            {
                // Both grids are listed even though only ugdLeft is shown; ExcelOutPut likewise
                // exports both.
                return new UltraGrid[]
                           {
                               this.ugdLeft, this.ugdRight
                           };
            }
        }

        /// <summary>
        /// グリッドの表示エリア作成
        /// </summary>
        protected override void SetupGrid()
        {
            // Both data sources are cleared before the band is rebuilt, so the grid shows nothing
            // until LoadGridData binds the table again. Every caller in this class follows
            // SetupGrid with LoadGridData or LoadData.
            base.SetupGrid();

            this.ugdLeft.DataSource = null;
            this.ugdRight.DataSource = null;
            this.ugdLeft.Visible = true;
            this.ugdRight.Visible = false;

            this.HyokaSyukketuItiranLogic.SetScaleOfGrid(this._CurrentSettingValues);

            var band = this.ugdLeft.DisplayLayout.Bands[0];
            // ColumnLayout positions columns by their RowLayoutColumnInfo. MoveCursor,
            // OnSoftKeyEvent and ugdLeft_AfterExitEditMode later use
            // RowLayoutColumnInfo.LabelPosition to pass over White_Space filler columns.
            band.RowLayoutStyle = RowLayoutStyle.ColumnLayout;

            // The logic builds the band's columns from the cached GakkiData and the settings.
            // Every key this class looks up later must exist in the band after this call, or the
            // lookup throws. These are the day prefixes with their suffixes, the _GAKKI_GOKEI
            // totals, NAIYO, HEAD_NAIYO, HEAD_GAKKI_GOKEI, the HEAD_KIKAN_ headers, JIDO_CD,
            // JIDO_NAME and SYUSSEKI_BANGO.
            this.HyokaSyukketuItiranLogic.AddDataColumnLeftTuki(band, null, false, false, this.GetCacheOfGakkiData, this._CurrentSettingValues);

            //ツールチップを表示しない
            this.ugdLeft.DisplayLayout.Override.TipStyleCell = TipStyle.Hide;
            //空行を表示する
            this.ugdLeft.DisplayLayout.EmptyRowSettings.ShowEmptyRows = true;

            // The grid sits 4 pixels from the left and fills pnlSubBody less 8 pixels of width and
            // 1 of height; OnResize repeats the same arithmetic. For a body 600 wide and 400 high,
            // the grid becomes 592 by 399 at position 4, 0.
            this.ugdLeft.Left = ___GRID_LEFT_POSITION;
            this.ugdLeft.Top = ___GRID_TOP_POSITION;
            this.ugdLeft.Height = this.pnlSubBody.Height - 1;
            this.ugdLeft.Width = this.pnlSubBody.Width - 8;

            // Clicking a cell selects its row, and Extended allows several selections at once.
            this.SetupDisplayLayoutCellSelectMode(this.ugdLeft, CellClickAction.RowSelect, SelectType.Extended);
        }

        /// <summary>
        /// Attaches hyphenation_AfterEnterEditMode to the grid, then makes a decision for the NAIYO
        /// column. If the column is visible, not read-only and set to AllowEdit, it gets a new
        /// EditorWithText with a Hyphenation data filter; otherwise any existing editor just loses
        /// its filter. LoadGridData calls this after every bind, so the choice follows the column
        /// state of the current load.
        /// </summary>
        protected override void SetGridHyphenation(UltraGrid grid)
        {
            grid.AfterEnterEditMode += new EventHandler(this.hyphenation_AfterEnterEditMode);
            foreach (UltraGridColumn column in grid.DisplayLayout.Bands[0].Columns)
            {
                if (column.Key.Equals("NAIYO"))
                {
                    bool can = false;
                    if (!column.Hidden && !column.IsReadOnly && (column.CellActivation == Activation.AllowEdit))
                    {
                        can = true;
                    }

                    if (can)
                    {
                        var editor = new EditorWithText();
                        editor.DataFilter = new quateto.Common.Filter.Hyphenation();
                        column.Editor = editor;
                    }
                    else if (column.Editor != null)
                    {
                        column.Editor.DataFilter = null;
                    }
                }
            }
        }

        /// <summary>
        /// 必要データのAPによる読込
        /// </summary>
        /// <returns></returns>
        protected override bool LoadGridData()
        {
            try
            {
                // Reset before every load because CreateSyukketuForGridData reports only through
                // this ref argument. The SYUSSEKIBO_INPUT command later reads it to decide whether
                // to ask before replacing the data.
                this.isOverWriteCheck = false;
                // 取得基データセット作成
                this._dtSyukketuTukiGridData = 
                    this.HyokaSyukketuItiranLogic.CreateSyukketuForGridData(
                                                       this._jidoSidoTuutiData,
                                                       GetCacheOfJidoData,
                                                       this.GetCacheOfGakkiData,
                                                       this._CurrentSettingValues,
                                                       ref this.isOverWriteCheck);

                // Binding through a BindingSource makes grid edits land in
                // _dtSyukketuTukiGridData. SaveData writes this same table, the report prints it
                // and the register fill changes it.
                this.ugdLeft.DataSource = new BindingSource(this._dtSyukketuTukiGridData, null);

                this.SetGridHyphenation(this.ugdLeft);
            }
            catch (Exception ex)
            {
                LoggerWrap.Error(ex.Message, ex.StackTrace);
                // Unlike the other load steps, a failure here is wrapped in an
                // ApplicationException and rethrown, so callers such as OnLeftNaviChanged receive
                // it.
                throw new ApplicationException("教科書会社選択リストの初期化に失敗しました。", ex);
            }

            return true;
        }

        /// <summary>
        /// データ保存
        /// </summary>
        /// <returns></returns>
        protected override bool SaveData()
        {
            return this.SaveData(true);
        }

        /// <summary>
        /// オーバーライド：データ保存
        /// </summary>
        /// <remarks>メッセージ表示無し</remarks>
        /// <returns></returns>
        protected override bool SaveData(bool messageDisp)
        {
            bool res = false;
            try
            {
                // Validation runs first. A failure skips all writing, keeps res false and leaves
                // the validator's message and cell selection on screen.
                if (this._ValidateSaveData())
                {
                    try
                    {
                        // PreSave clears the active cell and the selection, so a cell still in
                        // edit mode leaves it before the table is written.
                        this.PreSaveData();
                        this.PreSave();

                        // The connection is opened inside the scope so that its work takes part in
                        // the ambient transaction. doCommit is reached only when SetSyukketuData
                        // returns true; otherwise the scope ends without it and res stays false.
                        using (TransactionScope scope = new TransactionScope())
                        {
                            this._dcOfTsuchi.Connect(false);

                            if (this.HyokaSyukketuItiranLogic.SetSyukketuData(this._dcOfTsuchi, this._dtSyukketuTukiGridData, this.GetCacheOfGakkiData, this._CurrentSettingValues))
                            {
                                //通知表キャッシュ更新
                                this.doCommit(scope);

                                res = true;
                                // IsValidate becomes true only on a committed write; a failed
                                // validation has already set it false in the finally block of
                                // _ValidateSaveData.
                                this._quatetoCache.IsValidate = true;
                            }
                       }

                        // Only after a successful commit is the class's cache reread from the
                        // database and both per-row lists rebuilt from it. All of this happens
                        // before the finally block closes the connection.
                        if (res)
                        {
                            // キャッシュを更新する
                            int classCd = this._CurrentSettingValues.ClassCd;
                            this._quatetoCache.AppRecodeData.SyukketuData = this.HyokaSyukketuItiranLogic.GetCaheDataByClassOfSyukketu(this._dcOfTsuchi, classCd);
                            this._jidoSidoTuutiData = this.HyokaSyukketuItiranLogic.GetJidoSidoTuutiData(this.GetCacheOfSyukketuData, this._CurrentSettingValues);
                            this._jidoNaiyoData = this.HyokaSyukketuItiranLogic.GetJidoNaiyoData(this.GetCacheOfSyukketuData, this._CurrentSettingValues);
                        }
                    }
                    catch (Exception ex)
                    {
                        // Failures are logged and shown. The caller learns of them through the
                        // false return.
                        LoggerWrap.Warning(ex.Message, ex.StackTrace);
                        this.ShowExceptionMessage(ex);
                    }
                    finally
                    {
                        // Runs on every path out of the inner try, including a rejected or failed
                        // write.
                        this._dcOfTsuchi.DisConnect();
                    }

                    // Reruns the load step to refresh the lists, the merge settings and the lock
                    // state; the grid keeps its current binding.
                    if (res)
                    {
                        this.InitializeLoadData();
                    }
                }
            }
            catch (Exception ex)
            {
                // Catches what escapes validation, such as the ApplicationException that
                // _ValidateSaveData throws. It is only logged, and false is returned without a
                // message.
                LoggerWrap.Warning(ex.Message, ex.StackTrace);
            }

            return res;
        }

        /// <summary>
        /// 登録実行前の処理
        /// </summary>
        public void PreSave()
        {
            try
            {
                // Any exception from clearing is only logged, so the save still proceeds.
                this.ugdLeft.ActiveCell = null;
                this.ugdLeft.Selected.Cells.Clear();
            }
            catch (Exception exp)
            {
                LoggerWrap.Warning(exp.Message, exp.StackTrace);
            }
        }

        /// <summary>
        /// コントロールのValidateメソッド
        /// データが変更されている場合は、保存確認を表示します。
        /// </summary>
        /// <returns>
        /// 保存確認で「いいえ」を選択した場合：true
        /// 「はい」を選択した場合：保存処理結果
        /// </returns>
        public override bool Validate()
        {
            try
            {
                // データロック中は保存確認、保存を行わない
                if (this.CheckIsDataLockOfGakki(false))
                {
                    // While the data is locked, this returns true at once without a prompt and
                    // leaves IsEdit and any pending edits as they are.
                    return true;
                }

                // Every non-throwing path returns true, even when the save fails. A failed save
                // shows only as _quatetoCache.IsValidate false. Choosing No discards the edited
                // state and marks the cache valid.
                if (this.IsEdit)
                {
                    if (this.ShowYesNoMessage("データが変更されております。保存しますか？"))
                    {
                        if (!this.SaveData(false))
                        {
                            this._quatetoCache.IsValidate = false;
                        }
                    }
                    else
                    {
                        this._quatetoCache.IsValidate = true;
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
        #endregion 初期化系

        #region データ読込／保存処理
        /// <summary>
        /// グリッドの検証
        /// </summary>
        /// <returns></returns>
        private bool _ValidateSaveData()
        {
            bool res = true;

            try
            {
                UltraGrid grid = this.ugdLeft;
                List<int> invalidList = new List<int>();

                foreach (UltraGridRow row in grid.Rows)
                {
                    foreach (var column in row.Cells)
                    {
                        // Only editable, visible day columns are checked. A DBNull cell is checked
                        // as "0", so the cross-column rules still apply to it. For example, an
                        // empty JYUGYO_DAYS cell with TEISI_DAYS 1 fails because 0 < 1 + 0.
                        if (column.Column.Key.Contains("_DAYS_") && column.Column.CellActivation == Activation.AllowEdit && !column.Column.Hidden)
                        {
                            string value = column.Value != DBNull.Value ? column.Value.ToString() : "0";
                            if (!this._IsEffectiveGridActiveValue(column, value, true))
                            {
                                res = false;
                                // Stops at the first failing cell; the validator has already shown
                                // its message and may have put that cell into edit mode. The
                                // finally block still records res in _quatetoCache.IsValidate.
                                return res;
                            }
                        }
                    }
                }

                // 備考欄の最大文字数チェック
                foreach (UltraGridRow row in grid.Rows)
                {
                    // NAIYO length is measured after Trim, so leading and trailing spaces don't
                    // count toward the 255-character limit. Only the first over-long row is made
                    // active, has its text selected and is reported.
                    if (row.Cells["NAIYO"].Text.Trim().Length > ___INPUT_MAX_LENGTH)
                    {
                        grid.ActiveRow = row;
                        grid.ActiveCell = row.Cells["NAIYO"];

                        // セルのテキストを全選択
                        grid.PerformAction(UltraGridAction.EnterEditMode);
                        grid.ActiveCell.SelectAll();

                        res = false;
                        this.ShowNotifyErrorMessage("入力する文字数が制限をこえました");
                        break;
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
                // Runs on every exit, including the early return and the wrapped exception, so
                // IsValidate always holds res at the moment the method leaves.
                this._quatetoCache.IsValidate = res;
            }

            return res;
        }

        /// <summary>
        /// グリッドの有効性をチェック
        /// </summary>
        /// <param name="cell">対象セル</param>
        /// <param name="targetValue">対象の値</param>
        /// <param name="isShowMsg">エラーメッセージを表示する</param>
        /// <returns></returns>
        private bool _IsEffectiveGridActiveValue(UltraGridCell cell, string targetValue, bool isShowMsg)
        {
            UltraGrid grid = this.ugdLeft;
            //エラーメッセージ出たか判別
            bool blnMsg = false;

            // With validation off, every value passes without any check; a paste relies on this.
            if (!this._isUseValidation)
            {
                return true;
            }

            try
            {
                // ﾁｪｯｸ対象以外の場合は無効
                string[] StrCheck = new string[] { "SYUSSEKI_BANGO", "JIDO_NAME", "NAIYO" };
                // SYUSSEKI_BANGO, JIDO_NAME and NAIYO columns, and hidden cells, pass unchecked;
                // every other cell is treated as a day cell.
                for (int i = 0; i < StrCheck.Count(); i++)
                {
                    if (cell.Column.Key.StartsWith(StrCheck[i]) || cell.Hidden)
                    {
                        return true;
                    }
                }

                if (!cell.Column.Key.StartsWith("NAIYO"))
                {

                    int target = -1;

                    //セルをアクティベートした際に行が特定できなくなるため、列キーから判定
                    string _suffix = cell.Column.Key.Substring(cell.Column.Key.Length - 5, 5);

                    // 最大日数
                    target = 365;

                    // The numeric and range result becomes the default return value. The
                    // cross-column checks below can only turn it false, and only when isShowMsg is
                    // true.
                    blnMsg = this._IsEffectivePointValue(targetValue, target, isShowMsg);

                    //関係する他のセルの値をチェック
                    int JyugyoDays = cell.Row.Cells["JYUGYO_DAYS" + _suffix].Text != "" ? int.Parse(cell.Row.Cells["JYUGYO_DAYS" + _suffix].Text) : 0;
                    // Sibling values are read from their display text, with blank counting as 0.
                    // Non-numeric sibling text, or a non-numeric targetValue in the parse below,
                    // throws. The catch at the end logs it and returns the _IsEffectivePointValue
                    // result: false for non-numeric input, and true for an empty string, whose
                    // parse also throws.
                    int YoSyussekiDays = cell.Row.Cells["YO_SYUSSEKI_DAYS" + _suffix].Text != "" ? int.Parse(cell.Row.Cells["YO_SYUSSEKI_DAYS" + _suffix].Text) : 0;
                    int TeisiDays = cell.Row.Cells["TEISI_DAYS" + _suffix].Text != "" ? int.Parse(cell.Row.Cells["TEISI_DAYS" + _suffix].Text) : 0;
                    int KibikiDays = cell.Row.Cells["KIBIKI_DAYS" + _suffix].Text != "" ? int.Parse(cell.Row.Cells["KIBIKI_DAYS" + _suffix].Text) : 0;
                    int KessekiByokiDays = cell.Row.Cells["KESSEKI_BYOKI_DAYS" + _suffix].Text != "" ? int.Parse(cell.Row.Cells["KESSEKI_BYOKI_DAYS" + _suffix].Text) : 0;
                    int KessekiKegaDays = cell.Row.Cells["KESSEKI_KEGA_DAYS" + _suffix].Text != "" ? int.Parse(cell.Row.Cells["KESSEKI_KEGA_DAYS" + _suffix].Text) : 0;
                    int SyussekiDays = cell.Row.Cells["SYUSSEKI_DAYS" + _suffix].Text != "" ? int.Parse(cell.Row.Cells["SYUSSEKI_DAYS" + _suffix].Text) : 0;
                    int TikokuDays = cell.Row.Cells["TIKOKU_DAYS" + _suffix].Text != "" ? int.Parse(cell.Row.Cells["TIKOKU_DAYS" + _suffix].Text) : 0;
                    int SotaiDays = cell.Row.Cells["SOTAI_DAYS" + _suffix].Text != "" ? int.Parse(cell.Row.Cells["SOTAI_DAYS" + _suffix].Text) : 0;
                    int i_targetValue = int.Parse(targetValue);

                    //要出席
                    if (cell.Column.Key.StartsWith("JYUGYO_DAYS"))
                    {
                        // JYUGYO_DAYS must cover TEISI plus KIBIKI. For example, 10 with TEISI 4
                        // and KIBIKI 7 fails because 10 < 11.
                        if (i_targetValue < TeisiDays + KibikiDays)
                        {
                            //存在要出席 < 停止 + 忌引
                            if (isShowMsg)
                            {
                                this.ShowNotifyErrorMessage("要出席数が0日より低く設定できません");
                                cell.Activate();
                                if (cell.Text != "")
                                {
                                    grid.PerformAction(UltraGridAction.EnterEditMode);
                                    cell.SelectAll();
                                }

                                return false;
                            }
                        }
                        // It must also leave room for both absence counts. With JYUGYO 20, TEISI
                        // 2, KIBIKI 1, KESSEKI_BYOKI 10 and KESSEKI_KEGA 8, the check fails
                        // because 20 − 3 = 17 < 18. The check is skipped when the JYUGYO cell text
                        // is empty.
                        if (cell.Row.Cells["JYUGYO_DAYS" + _suffix].Text != "" && ((i_targetValue - (TeisiDays + KibikiDays)) < (KessekiByokiDays + KessekiKegaDays)))
                        {
                            //存在要出席 < 病気 + 家欠
                            if (isShowMsg)
                            {
                                this.ShowNotifyErrorMessage("要出席数が0日より低く設定できません");
                                cell.Activate();
                                if (cell.Text != "")
                                {
                                    grid.PerformAction(UltraGridAction.EnterEditMode);
                                    cell.SelectAll();
                                }

                                return false;
                            }
                        }
                    }

                    //停止
                    if (cell.Column.Key.StartsWith("TEISI_DAYS"))
                    {
                        // TEISI_DAYS is rejected when JYUGYO − (new TEISI + KIBIKI) falls below
                        // SOTAI_DAYS. For example, with JYUGYO 20, KIBIKI 2 and SOTAI 5, a TEISI
                        // of 14 fails because 20 − 16 = 4 < 5.
                        if (cell.Row.Cells["JYUGYO_DAYS" + _suffix].Text != "" && ((JyugyoDays - (i_targetValue + KibikiDays)) < SotaiDays))
                        {
                            //存在要出席 < 早退
                            if (isShowMsg)
                            {
                                this.ShowNotifyErrorMessage("要出席数が0日より低く設定できません");
                                cell.Activate();
                                if (cell.Text != "")
                                {
                                    grid.PerformAction(UltraGridAction.EnterEditMode);
                                    cell.SelectAll();
                                }

                                return false;
                            }
                        }
                    }

                    //忌引
                    if (cell.Column.Key.StartsWith("KIBIKI_DAYS"))
                    {
                        // KIBIKI_DAYS is rejected when TEISI plus the new value exceeds JYUGYO.
                        // For example, JYUGYO 10 with TEISI 6 rejects 5.
                        if (cell.Row.Cells["JYUGYO_DAYS" + _suffix].Text != "" && (JyugyoDays < (TeisiDays + i_targetValue)))
                        {
                            //存在要出席 < 停止+忌引
                            if (isShowMsg)
                            {
                                this.ShowNotifyErrorMessage("要出席数が0日より低く設定できません");
                                cell.Activate();
                                if (cell.Text != "")
                                {
                                    grid.PerformAction(UltraGridAction.EnterEditMode);
                                    cell.SelectAll();
                                }

                                return false;
                            }
                        }
                    }

                    //病欠
                    if (cell.Column.Key.StartsWith("KESSEKI_BYOKI_DAYS"))
                    {
                        // Both absence columns follow one rule, each with the typed value in its
                        // own place: JYUGYO − (TEISI + KIBIKI) must be at least KESSEKI_BYOKI +
                        // KESSEKI_KEGA. For example, 20 − 0 = 20 rejects a BYOKI of 15 when KEGA
                        // is 6.
                        if (cell.Row.Cells["JYUGYO_DAYS" + _suffix].Text != "" && ((JyugyoDays - (TeisiDays + KibikiDays)) < (i_targetValue + KessekiKegaDays)))
                        {
                            //存在要出席 < 病気+家欠
                            if (isShowMsg)
                            {
                                this.ShowNotifyErrorMessage("要出席数が0日より低く設定できません");
                                cell.Activate();
                                if (cell.Text != "")
                                {
                                    grid.PerformAction(UltraGridAction.EnterEditMode);
                                    cell.SelectAll();
                                }

                                return false;
                            }
                        }
                    }

                    //家欠
                    if (cell.Column.Key.StartsWith("KESSEKI_KEGA_DAYS"))
                    {
                        if (cell.Row.Cells["JYUGYO_DAYS" + _suffix].Text != "" && ((JyugyoDays - (TeisiDays + KibikiDays)) < (KessekiByokiDays + i_targetValue)))
                        {
                            //存在要出席 < 病気+家欠
                            if (isShowMsg)
                            {
                                this.ShowNotifyErrorMessage("要出席数が0日より低く設定できません");
                                cell.Activate();
                                if (cell.Text != "")
                                {
                                    grid.PerformAction(UltraGridAction.EnterEditMode);
                                    cell.SelectAll();
                                }

                                return false;
                            }
                        }
                    }

                    //遅刻
                    if (cell.Column.Key.StartsWith("TIKOKU_DAYS"))
                    {
                        //出席 < 遅刻
                        if (cell.Row.Cells["SYUSSEKI_DAYS" + _suffix].Text != "" && SyussekiDays < TikokuDays)
                        {
                            // The TIKOKU_DAYS and SOTAI_DAYS checks compare SYUSSEKI_DAYS with the
                            // TIKOKU/SOTAI values read from the row's cell text rather than with
                            // targetValue. The check is skipped when SYUSSEKI_DAYS is blank.
                            if (isShowMsg)
                            {
                                this.ShowNotifyErrorMessage("出席日数より高く設定できません");
                                cell.Activate();
                                if (cell.Text != "")
                                {
                                    grid.PerformAction(UltraGridAction.EnterEditMode);
                                    cell.SelectAll();
                                }

                                return false;
                            }
                        }
                    }

                    //早退
                    if (cell.Column.Key.StartsWith("SOTAI_DAYS"))
                    {
                        //出席 < 早退
                        if (cell.Row.Cells["SYUSSEKI_DAYS" + _suffix].Text != "" && SyussekiDays < SotaiDays)
                        {
                            if (isShowMsg)
                            {
                                this.ShowNotifyErrorMessage("出席日数より高く設定できません");
                                cell.Activate();
                                if (cell.Text != "")
                                {
                                    grid.PerformAction(UltraGridAction.EnterEditMode);
                                    cell.SelectAll();
                                }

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

            // Reached when no rule rejected the value, or when a rule failed while isShowMsg was
            // false; the numeric and range result then decides.
            return blnMsg;
        }

        /// <summary>
        /// 単一のセルの有効性をチェック
        /// </summary>
        /// <param name="strInput"></param>
        /// <param name="point"></param>
        /// <param name="isShowMsg"></param>
        /// <returns></returns>
        private bool _IsEffectivePointValue(string strInput, int point, bool isShowMsg)
        {
            // Empty input counts as valid here; callers decide what a blank means.
            bool effective = true;

            try
            {
                if (strInput.Length == 0)
                {
                    return effective;
                }

                // Both messages appear only when isShowMsg is true. For a numeric value, point
                // (365 from the caller), 0 and the parsed input are handed to IsValueInsideRange,
                // and a false result rejects the value with the "0 or more" message.
                if (!this.IsConvertToInt(strInput))
                {
                    effective = false;

                    if (isShowMsg)
                    {
                        this.ShowNotifyErrorMessage("値は半角数字で入力してください");
                    }
                }
                else
                {
                    var activeCell = this.ugdLeft.ActiveCell;

                    if (!this.IsValueInsideRange<int>(point, 0, int.Parse(strInput)))
                    {
                        effective = false;

                        if (isShowMsg)
                        {
                            this.ShowNotifyErrorMessage("値は０以上で入力してください");
                        }
                    }                    
                }
            }
            catch (Exception ex)
            {
                LoggerWrap.Error(ex.Message, ex.StackTrace);
                // Unlike the soft failures above, an exception here is wrapped and rethrown. The
                // catch in _IsEffectiveGridActiveValue then logs it and returns false, its
                // default.
                throw new ApplicationException("値チェックに失敗しました。", ex);
            }

            return effective;
        }

        /// <summary>
        /// Sets to 0 every empty cell whose key contains "_DAYS_" and not "_GAKKI_GOKEI", hidden or
        /// not, then recomputes each row's totals. _isBatchWork makes AfterCellUpdate and
        /// BeforeExitEditMode return early. As a result, YO_SYUSSEKI_DAYS and SYUSSEKI_DAYS are not
        /// derived again; only the totals change.
        /// </summary>
        private void _ConvertBlankToZero()
        {
            try
            {
                this._isBatchWork = true;

                foreach (UltraGridRow row in this.ugdLeft.Rows)
                {
                    foreach (UltraGridCell cell in row.Cells)
                    {
                        if (cell.Column.Key.Contains("_DAYS_") && !cell.Column.Key.Contains("_GAKKI_GOKEI"))
                        {
                            if (cell.Value.IsNullValue())
                            {
                                cell.Value = 0;
                            }
                        }
                    }
                    // Totals are recomputed per row after all its cells are set, because
                    // AfterCellUpdate, which normally does this, is silenced by the batch flag.
                    gridValueTotalCalc(row.Index);
                }

                this._isBatchWork = false;
                this.IsEdit = true;
            }
            catch (Exception ex)
            {
                LoggerWrap.Error(ex.Message, ex.StackTrace);
            }

        }

        /// <summary>
        /// Mirror of _ConvertBlankToZero: a cell whose display text is "0" becomes DBNull. Totals
        /// are then recomputed row by row with the derivations skipped, and the screen is marked
        /// edited.
        /// </summary>
        private void _ConvertZeroToBlank()
        {
            try
            {
                this._isBatchWork = true;

                foreach (UltraGridRow row in this.ugdLeft.Rows)
                {
                    foreach (UltraGridCell cell in row.Cells)
                    {
                        if (cell.Column.Key.Contains("_DAYS_") && !cell.Column.Key.Contains("_GAKKI_GOKEI"))
                        {
                            if (cell.Text == "0")
                            {
                                cell.Value = System.DBNull.Value;
                            }
                        }
                    }
                    gridValueTotalCalc(row.Index);
                }

                this._isBatchWork = false;
                this.IsEdit = true;
            }
            catch (Exception ex)
            {
                LoggerWrap.Error(ex.Message, ex.StackTrace);
            }

        }
        #endregion データ読込／保存処理

        #region エクセル出力
        /// <summary>
        /// オーバーライド：エクセル出力
        /// </summary>
        protected override void ExcelOutPut()
        {
            this.ResetGridSelectColor(this.ugdLeft, this.ugdRight);

            // ファイル名決定
            string strFileName = string.Format("{0}_" + ___TITLE, this._quatetoCache.LeftNaviInfo.CLASS_NAME);

            // The suggested name is the left-navi class name joined to the screen title, in the
            // desktop folder. A null result skips the export entirely.
            string fileName = Util.GetSaveFileName(System.Environment.GetFolderPath(Environment.SpecialFolder.DesktopDirectory), strFileName, ".xls", "Excelファイル(*.xls;*.xlsx)|*.xls;*.xlsx|すべてのファイル(*.*)|*.*");
            if (fileName != null)
            {
                // ワークブックを作成
                Infragistics.Documents.Excel.Workbook book = new Infragistics.Documents.Excel.Workbook();

                // Both grids go into the same new workbook starting at row 2, ugdLeft at column 0
                // and ugdRight at column 2.
                this.ugeExcelExport.Export(this.ugdLeft, book, 2, 0);
                this.ugeExcelExport.Export(this.ugdRight, book, 2, 2);

                //保存
                try
                {
                    book.Save(fileName);
                }
                catch (System.IO.IOException ioex)
                {
                    // Only IOException and UnauthorizedAccessException are handled here. Other
                    // exceptions propagate to the caller.
                    LoggerWrap.Warning(ioex.Message, ioex.StackTrace);
                    this.ShowNotifyErrorMessage("Excelファイルとして保存できませんでした\n同名のファイルが既に開かれている可能性があります");
                }
                catch (UnauthorizedAccessException uaex)
                {
                    LoggerWrap.Warning(uaex.Message, uaex.StackTrace);
                    this.ShowNotifyErrorMessage("Excelファイルとして保存できませんでした");
                }
            }
        }
        #endregion エクセル出力

        #region イベントハンドラ
        /// <summary>
        /// OnResizeイベントハンドラ
        /// </summary>
        /// <param name="sender">イベントの発生元</param>
        /// <param name="e">イベントデータ</param>
        protected override void OnResize(object sender, EventArgs e)
        {
            // Repeats the sizing from SetupGrid so that ugdLeft keeps its 1-pixel and 8-pixel
            // margins inside pnlSubBody; the position is not changed here.
            this.ugdLeft.Height = this.pnlSubBody.Height - 1;
            this.ugdLeft.Width = this.pnlSubBody.Width - 8;
        }

        /// <summary>
        /// OnUpdateDataイベントハンドラ
        /// </summary>
        /// <param name="sender">イベントの発生元</param>
        /// <param name="e">イベントデータ</param>
        private void OnUpdateData(object sender, EventArgs e)
        {
            // Returns silently when IsNotEntryJido is true, and refuses while the data is locked.
            // A save happens only when IsEdit is set and the user confirms; an unedited screen
            // just reports that the data is already registered.
            if( this.IsNotEntryJido() )
            {
                return;
            }

            // データロック中は保存しない
            if (this.CheckIsDataLockOfGakki(true))
            {
                return;
            }

            if (this.IsEdit)
            {
                if (this.ShowYesNoMessage("表示されている出欠の記録の設定を登録しますか？"))
                {
                    // SaveData validates and writes, and shows its own messages on failure; its
                    // result is not used here.
                    this.SaveData();
                }
            }
            else
            {
                this.ShowNotifyInformationMessage("既に登録済みです");
            }
        }

        /// <summary>
        /// OnLeftNaviChangedイベントハンドラ
        /// </summary>
        /// <param name="sender">イベントの発生元</param>
        /// <param name="e">イベントデータ</param>
        private void OnLeftNaviChanged(object sender, EventArgs e)
        {
            if (!this.IsUnderDevelopmentFunc)
            {
                // The settings are refreshed before the switch so that the reload steps read the
                // newly chosen class or GakkiCd.
                this.SetCurrentSettingValues();

                NaviEventArgs ne = (NaviEventArgs)e;

                switch (ne.eventCommand)
                {
                    // クラス変更
                    case (int)LEFTNAVI_EVENT_TYPE.CLASS_CHANGE:
                        // A class change first reruns every initializer, then loads, rebuilds the
                        // grid and binds. LoadGridData builds its table from _jidoSidoTuutiData,
                        // which InitializeLoadData sets, into the columns that SetupGrid has just
                        // created.
                        this.InitialaizeClassControl();
                        this.InitializeLoadData();
                        this.SetupGrid();
                        this.LoadGridData();
                        break;
                    // A GakkiCd change keeps the class-level initialization and only reloads.
                    case (int)LEFTNAVI_EVENT_TYPE.GAKKI_CHANGE:
                        this.InitializeLoadData();
                        this.SetupGrid();
                        this.LoadGridData();
                        break;
                }
            }

            // Runs for every left-navi event, including ones that neither case handles.
            this.UpdateTitle(this.TitleName, this.MakeTitleInfo(this._TitleInfoItems));
            this.InitializeGridView();
        }

        /// <summary>
        /// OnRightNaviChangedイベントハンドラ
        /// </summary>
        /// <param name="sender">イベントの発生元</param>
        /// <param name="e">イベントデータ</param>
        private void OnRightNaviChanged(object sender, EventArgs e)
        {
            // ソフトキーボードの起動
            if (((NaviEventArgs)e).eventCommand == (int)RIGHTNAVI_COMMON_EVENT_TYPE.SOFT_KEYBORD)
            {               
                // The soft keyboard is opened and immediately sent the current row's name and item
                // label.
                this.ShowSoftKeyWindow();
                //ソフトキーウィンドウに値を送る
                this.SendSoftKeybordParams(this.ugdLeft);
            }
            
            // 0に変換
            if (((NaviEventArgs)e).eventCommand == 21)
            {
                // データロック中は処理を行わない
                if (this.CheckIsDataLockOfGakki(true))
                {
                    return;
                }

                // Command 21 runs the blank-to-zero conversion and command 19 the zero-to-blank
                // one; both are refused while the data is locked.
                this._ConvertBlankToZero();
            }

            // 空白に変換
            if (((NaviEventArgs)e).eventCommand == 19)
            {                
                // データロック中は処理を行わない
                if (this.CheckIsDataLockOfGakki(true))
                {
                    return;
                }

                this._ConvertZeroToBlank();
            }

            // 印刷
            if (((NaviEventArgs)e).eventCommand == (int)RIGHTNAVI_COMMON_EVENT_TYPE.PRINT)
            {
                if (this.IsNotEntryJido())
                {
                    return;
                }

                // With unsaved edits the user may save first, and a failed save abandons the
                // print. Answering No prints anyway, and because the report reads
                // _dtSyukketuTukiGridData directly, the printout includes the unsaved values.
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

                this.Printout();
            }

            // コピー
            if (((NaviEventArgs)e).eventCommand == (int)RIGHTNAVI_COMMON_EVENT_TYPE.COPY_DATA)
            {
                // Copy needs an active cell and is not lock-checked; paste, below, is refused
                // while the data is locked.
                if (this.ugdLeft.ActiveCell != null)
                {
                    this.CopyMultiSelectedCellsOfGrid(this.ugdLeft);
                }
            }

            // 貼り付け
            if (((NaviEventArgs)e).eventCommand == (int)RIGHTNAVI_COMMON_EVENT_TYPE.PAST_DATA)
            {
                // データロック中は処理を行わない
                if (this.CheckIsDataLockOfGakki(true))
                {
                    return;
                }

                this.PastMultiSelectedCellsOfGrid(this.ugdLeft, null);
            }

            // エクセル出力
            if (((NaviEventArgs)e).eventCommand == (int)RIGHTNAVI_COMMON_EVENT_TYPE.EXCEL)
            {
                if (this.IsNotEntryJido())
                {
                    return;
                }

                this.ExcelOutPut();
            }

            // 組み合わせ変更イベント
            if (((NaviEventArgs)e).eventCommand == (int)RIGHTNAVI_HYOKA_EVENT_TYPE.MERGE_KIBIKI)
            {
                // A change to either merge option rebuilds the columns and reloads through
                // LoadData.
                this.SetupGrid();
                this.LoadData();
            }
            // 取消し
            if (((NaviEventArgs)e).eventCommand == (int)RIGHTNAVI_HYOKA_EVENT_TYPE.MERGE_KESSEKI)
            {
                // 内容ファイルの再ロード
                this.SetupGrid();
                this.LoadData();
            }

            if (((NaviEventArgs)e).eventCommand == (int)RIGHTNAVI_HYOKA_EVENT_TYPE.COPY_GAKKI_ALL_TO_YOUROKU)
            {
                this.CopyGakkiAllToYouroku();
            }

            if (((NaviEventArgs)e).eventCommand == (int)RIGHTNAVI_COMMON_EVENT_TYPE.SYUSSEKIBO_INPUT)
            {

                if (this.IsNotEntryJido())
                {
                    return;
                }

                // The user is asked to confirm only when the last load reported existing data or
                // the screen has edits; otherwise the table is filled at once. In both cases the
                // logic writes into _dtSyukketuTukiGridData from the monthly data, and the screen
                // is marked edited, so the result still has to be saved.
                if (this.isOverWriteCheck || this.IsEdit)
                {
                    if (this.ShowYesNoMessage("すでに入力されているデータは削除されますがよろしいですか？"))
                    {
                        //出欠簿のデータを登録する
                        this.HyokaSyukketuItiranLogic.CreateSyukketuForGridDataBySyussekibo(this._jidoSidoTuutiData, GetCacheOfJidoData,
                                                                 this.GetCacheOfGakkiData, this._CurrentSettingValues, this._dtSyukketuTukiGridData, this._monthlySyussekidata);
                        this.IsEdit = true;
                    }
                }
                else
                {
                    //出欠簿のデータを登録する
                    this.HyokaSyukketuItiranLogic.CreateSyukketuForGridDataBySyussekibo(this._jidoSidoTuutiData, GetCacheOfJidoData,
                                                             this.GetCacheOfGakkiData, this._CurrentSettingValues, this._dtSyukketuTukiGridData, this._monthlySyussekidata);
                    this.IsEdit = true;
                }

                // The logic changes the bound table directly, so Refresh makes the grid repaint
                // with the new values.
                this.ugdLeft.Refresh();
            }
        }
        /// <summary>
        /// After confirmation, the logic copies into the grid using _jidoNaiyoData. The screen is
        /// only marked edited; nothing is written until the user saves.
        /// </summary>
        private void CopyGakkiAllToYouroku()
        {
            if (this.ShowYesNoMessage("すでに入力されているデータは削除されますがよろしいですか？"))
            {
                //note 各学期の備考を年間にコピー
                this.HyokaSyukketuItiranLogic.GridCopyGakkiAllToYouroku(this.ugdLeft, this._jidoNaiyoData, this._CurrentSettingValues);

                this.IsEdit = true;
            }
        }
        /// <summary>
        /// グリッド左Enterイベントハンドラ
        /// </summary>
        /// <param name="sender">イベントの発生元</param>
        /// <param name="e">イベントデータ</param>
        private void ugdLeft_Enter(object sender, EventArgs e)
        {
            try
            {
                var grid = this.ugdLeft;
                // Entering a grid with no active cell activates the first cell of the first row,
                // so the keyboard handlers, which start by checking ActiveCell, have a cell to
                // work on.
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
        /// グリッドKeyPressイベントハンドラ
        /// </summary>
        /// <param name="sender">イベントの発生元</param>
        /// <param name="e">押されたキーに関するﾃﾞｰﾀ</param>
        private void ugd_KeyPress(object sender, KeyPressEventArgs e)
        {
            var grid = (UltraGrid)sender;
            if (grid.ActiveCell == null)
            {
                return;
            }

            // Enter on a non-NAIYO cell validates the current text with messages and moves the
            // cursor only if the text passes. Enter in NAIYO falls through to the last branch,
            // which may start editing.
            if (e.KeyChar == '\r' && !grid.ActiveCell.Column.Key.StartsWith("NAIYO"))
            {
                try
                {
                    string targetVal = grid.ActiveCell.Text;

                    if (this._IsEffectiveGridActiveValue(grid.ActiveCell, targetVal, true))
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
            //備考は日本語が入力できるため、個別ハンドリングを行う
            else if(!grid.ActiveCell.Column.Key.StartsWith("NAIYO"))
            {
                // In non-NAIYO columns only digits may start editing. Other printable characters
                // are swallowed through Handled, while control characters such as Backspace pass
                // through.
                if (char.IsDigit(e.KeyChar))
                {
                    if (this.IsKeyPressCanEnterEditMode(grid, e))
                    {
                        // With several cells selected, the digit starts editing the active cell
                        // and the selection is remembered, so that AfterExitEditMode can copy the
                        // finished value into all of those cells.
                        this._isCellSelectMulti = grid.Selected.Cells.Count > 1;

                        if (this._isCellSelectMulti)
                        {
                            foreach (var cell in grid.Selected.Cells)
                            {
                                this.selectedCells.Add(cell);
                            }
                        }                        
                        this.DoEnterEditMode(grid, e);
                    }                        
                }
                else
                {
                    if (char.IsControl(e.KeyChar))
                    {
                        return;
                    }
                    e.Handled = true;
                }                
            }
            else if (this.IsKeyPressCanEnterEditMode(grid, e))
            {
                // In NAIYO any character may start editing, which allows Japanese text input.
                this.DoEnterEditMode(grid, e);
            }
        }

        /// <summary>
        /// グリッドのkeydownイベントハンドラ
        /// </summary>
        /// <param name="sender">イベントの発生元</param>
        /// <param name="e">押されたキーに関するﾃﾞｰﾀ</param>
        private void ugd_KeyDown(object sender, KeyEventArgs e)
        {
            try
            {
                UltraGrid grid = (UltraGrid)sender;
                if (grid.ActiveCell == null)
                {
                    return;
                }

                bool fieldChange = true;

                string activeKey = grid.ActiveCell.Column.Key;
               
                if (grid.ActiveCell.IsInEditMode)
                {
                    // セルが編集モードなら上下キー、左右キーの処理は行わない（備考欄入力中に囲い止め等の表記をしようとすると左右キーがからむため）
                    if (!fieldChange)
                    {
                        return;
                    }

                    switch (e.KeyData)
                    {
                        // Tab
                        case Keys.Tab:
                            grid.PerformAction(UltraGridAction.ExitEditMode, false, false);
                            grid.PerformAction(UltraGridAction.NextCellByTab);
                            e.Handled = true;
                            break;

                        // ShiftキーとTabキーが押されたときの処理
                        case Keys.Shift | Keys.Tab:
                            grid.PerformAction(UltraGridAction.ExitEditMode, false, false);
                            grid.PerformAction(UltraGridAction.PrevCellByTab);
                            e.Handled = true;
                            break;
                    }
                }
                else
                {
                    // The second label in each vertical case is a Keys combination whose bits
                    // equal Shift+Up (2|4|32 = 38, the value of Keys.Up, plus Shift) and
                    // Shift+Down (8|32 = 40, Keys.Down, plus Shift). Shift with an arrow therefore
                    // moves the same way as the plain arrow.
                    switch (e.KeyData)
                    {
                        // 上
                        case Keys.Up:
                            //セルの移動をするために必要
                        case Keys.Shift | Keys.MButton | Keys.Space | Keys.RButton:
                            //セル移動する場合
                            if (activeKey.StartsWith("JYUGYO_DAYS") || activeKey.StartsWith("NAIYO"))
                            {
                                //上へ移動
                                int originalCell = activeKey.StartsWith("NAIYO") ? 0 : 8;
                                // Up from JYUGYO_DAYS lands on the previous row at column index +
                                // 8, and Down from SOTAI_DAYS lands on the next row at index − 8,
                                // so the two moves undo each other. NAIYO keeps its own index. All
                                // other columns use AboveCell and BelowCell.
                                grid.PerformAction(UltraGridAction.ExitEditMode, false, false);
                                grid.Selected.Cells.Clear();
                                // When there is no previous row, GetSibling returns null, the
                                // indexer throws and the outer catch only logs it, so Up on the
                                // first row does nothing in these columns.
                                grid.ActiveCell = grid.ActiveRow.GetSibling(SiblingRow.Previous).Cells[grid.ActiveCell.Column.Index + originalCell];
                                grid.ActiveCell.Selected = true;
                                
                            }
                            else
                            {
                                grid.PerformAction(UltraGridAction.ExitEditMode, false, false);
                                grid.PerformAction(UltraGridAction.AboveCell);
                            }

                            e.Handled = true;
                            break;
                        // Down
                        case Keys.Down:
                            //セルの移動をするためには必要
                        case Keys.Back | Keys.Space | Keys.Shift:
                            //セル移動する場合
                            if (activeKey.StartsWith("SOTAI_DAYS") || activeKey.StartsWith("NAIYO"))
                            {
                                //最終行でなければ下に移動
                                int originalCell = activeKey.StartsWith("NAIYO") ? 0 : 8;
                                // Down from SOTAI_DAYS or NAIYO on the last row moves nothing but
                                // still marks the key as handled.
                                if (grid.ActiveCell.Row.Index < grid.Rows.Count() - 1)
                                {
                                    grid.PerformAction(UltraGridAction.ExitEditMode, false, false);
                                    grid.Selected.Cells.Clear();
                                    grid.ActiveCell = grid.ActiveRow.GetSibling(SiblingRow.Next).Cells[grid.ActiveCell.Column.Index - originalCell];
                                    grid.ActiveCell.Selected = true;
                                }
                            }
                            else
                            {
                                //上記以外は下のセルへ移動
                                grid.PerformAction(UltraGridAction.ExitEditMode, false, false);
                                grid.PerformAction(UltraGridAction.BelowCell);
                            }
                            e.Handled = true;
                            break;

                        // 右
                        case Keys.Right:
                            // Left and Right leave edit mode and move in tab order, the same as
                            // Tab and Shift+Tab in edit mode.
                            grid.PerformAction(UltraGridAction.ExitEditMode, false, false);
                            grid.PerformAction(UltraGridAction.NextCellByTab);
                            e.Handled = true;
                            break;

                        // 左
                        case Keys.Left:
                            grid.PerformAction(UltraGridAction.ExitEditMode, false, false);
                            grid.PerformAction(UltraGridAction.PrevCellByTab);
                            e.Handled = true;
                            break;

                        // Enter
                        case Keys.Enter:
                            // Enter is left alone here; ugd_KeyPress handles '\r'.
                            break;

                        default:
                            break;
                    }
                }

                // The copy, paste and delete shortcuts act on the selection only outside edit
                // mode, so inside an editor Ctrl+C, Ctrl+V and Delete keep their usual text
                // behaviour.
                switch (e.KeyData)
                {
                    // Control+C
                    case Keys.C | Keys.Control:

                        if (!grid.ActiveCell.IsInEditMode)
                        {
                            this.CopyMultiSelectedCellsOfGrid(grid);
                            e.Handled = true;
                        }
                        break;

                    // Control+V
                    case Keys.V | Keys.Control:

                        if (!grid.ActiveCell.IsInEditMode)
                        {
                            this.PastMultiSelectedCellsOfGrid(grid, null);
                            e.Handled = true;
                        }
                        break;
                    case Keys.Delete:
                        if (!grid.ActiveCell.IsInEditMode)
                        {
                            this.DeleteMultiSelectedCellsOfGrid(grid);
                            e.Handled = true;
                        }
                        break;
                }

                if (e.KeyData != Keys.Enter)
                {
                    if (grid.ActiveCell.Column.Key.StartsWith("NAIYO"))
                    {
                        this.CellActionEnterEditMode((UltraGrid)sender, e.Modifiers, e.KeyCode);
                    }
                }
            }
            catch (Exception ex)
            {
                LoggerWrap.Warning(ex.Message, ex.StackTrace);
            }
        }

        /// <summary>
        /// EnterKeyPressedイベントハンドラ
        /// </summary>
        protected override void MoveCursor()
        {
            UltraGrid grid = this.ugdLeft;
            int topRewIdx = 0;
            // The search stays inside one period's block. leftColumIdx is one column before that
            // period's JYUGYO_DAYS (14 for NAIYO), and rightColumIdx is the last visible column
            // after filler and HEAD_ columns are removed.
            int bottomRowIdx = grid.Rows.Count - 1;
            int leftColumIdx = 0;

            var columns = this.GetColumnsCollectionArray(grid.DisplayLayout.Bands[0].Columns);
            // Filler and header columns are dropped before the right edge is found. The loop below
            // then moves rightColumIdx back past hidden columns at the end.
            var cols = columns.Where(q => { return q.RowLayoutColumnInfo.LabelPosition != LabelPosition.White_Space && !q.Key.StartsWith("HEAD_"); }).ToArray();
            int rightColumIdx = cols.Count() - 1;

            // 右端の特殊セル対策
            for (int k = rightColumIdx; k > 0; k--)
            {
                if (!cols[k].Hidden)
                {
                    break;
                }

                rightColumIdx--;
            }

            // カーソル移動方向の切り替え
            int acellMode = this._CurrentSettingValues.CursorMove;

            //アクティブセル
            UltraGridCell aCell = grid.ActiveCell;

            bool isChengeActiveCell = false;

            int targetRowCount = bottomRowIdx - topRewIdx + 1;

            // Each row allows up to nine candidates. With 3 rows the search gives up after 28
            // rejected cells (3 × 9 + 1), and the cursor stays where it is.
            int targetCellCount = targetRowCount * 9;
            int errorCellCount = 0;
            if (grid.ActiveCell.Column.Key.Contains("_DAYS") && !grid.ActiveCell.Column.Key.EndsWith("GOKEI"))
            {
                //日数列だったら日数の列をセット
                string suffix = grid.ActiveCell.Column.Key.Split(new string[] { "DAYS_" }, StringSplitOptions.None).Last();
                // For a day column, the text after "DAYS_" selects the period, and the block
                // starts one column before its JYUGYO_DAYS cell, so the first step after a row
                // wrap lands on JYUGYO_DAYS.
                leftColumIdx = grid.ActiveRow.Cells["JYUGYO_DAYS_" + suffix].Column.Index - 1;
            }
            else 
            {
                //備考だったら備考の下の列をセット
                leftColumIdx = 14;
            }
            do
            {
                // カーソル移動先を求める
                int currentRow = aCell.Row.Index;
                int currentCol = aCell.Column.Index;

                int nextRow = currentRow;
                int nextCol = currentCol;

                // The search wraps from SOTAI_DAYS or the right edge. On any row but the last it
                // moves to the next row and restarts at the block's JYUGYO_DAYS. On the bottom row
                // it jumps to the top row but keeps the column, so the next candidate is the
                // column just to the right, or leftColumIdx if that lies outside the block.
                if (aCell.Column.Key.StartsWith("SOTAI_DAYS") || currentCol == rightColumIdx)
                {
                    if (currentRow == bottomRowIdx)
                    {
                        nextRow = topRewIdx;
                    }
                    else
                    {
                        nextRow++;
                        nextCol = leftColumIdx;
                    }
                }

                // 次の列へ
                nextCol++;
                // A step outside the block resets to leftColumIdx itself, one column before
                // JYUGYO_DAYS, and that cell is tested like any other candidate.
                if (nextCol < leftColumIdx || rightColumIdx < nextCol)
                {
                    nextCol = leftColumIdx;
                }

                // カーソル移動先を選択（アクティブセルにセットしておく）
                aCell = grid.Rows[nextRow].Cells[nextCol];

                // Each rejected candidate becomes the next starting point, so the search walks
                // past non-editable cells instead of retrying them.
                if (this._IsPossibleEditCell(aCell))
                {
                    isChengeActiveCell = true;
                    break;
                }
                else
                {
                    errorCellCount++;
                }
            }
            while (errorCellCount < targetCellCount + 1);

            // 移動するセルがなければ元に戻す
            if (!isChengeActiveCell)
            {
                aCell = grid.ActiveCell;
            }

            grid.ActiveCell = aCell;
            grid.Selected.Cells.Clear();
            // Edit mode opens on the chosen cell, or on the original cell when no editable
            // candidate was found, and that cell becomes the only selected one.
            grid.PerformAction(UltraGridAction.EnterEditMode, false, false);
            grid.ActiveCell.Selected = true;
        }

        /// <summary>
        /// グリッドAfterCellActivateイベントハンドラ
        /// </summary>
        /// <param name="sender">イベントの発生元</param>
        /// <param name="e">イベントデータ</param>
        protected override void ugdLeft_AfterCellActivate(object sender, EventArgs e)
        {
            try
            {
                //ソフトキーボードにパラメータを送る
                UltraGrid grid = (UltraGrid)sender;
                // Nothing is sent when the grid has no rows or no active cell.
                // SendSoftKeybordParams itself acts only when the soft keyboard window is open.
                if (0 < grid.Rows.Count && grid.ActiveCell != null)
                {
                    this.SendSoftKeybordParams(grid);
                }
            }
            catch (Exception ex)
            {
                LoggerWrap.Error(ex.Message, ex.StackTrace);
                this.ShowNotifyErrorMessage(ex.Message);
            }
        }

        /// <summary>
        /// ソフトキーボードにパラメータを渡す
        /// </summary>
        /// <param name="grid"></param>
        private void SendSoftKeybordParams(UltraGrid grid)
        {
            //ソフトキーウィンドウに値を送る
            if (this._softKeyWindow != null)
            {
                // If no cell is active, the first JYUGYO_DAYS cell of row 0 is activated; the
                // method returns early when that isn't possible.
                if (!this.SetInitialCellPosition(grid, "JYUGYO_DAYS"))
                {
                    return;
                }

                //選択されている児童の児童名を送る
                int jidoCd = int.Parse(grid.ActiveCell.Row.Cells["JIDO_CD"].Text);
                // The row's JIDO_CD text is parsed as an int and matched against the cached rows;
                // with no match, no name is sent.
                var jidoData = this.GetCacheOfJidoData.Where(q => q.JIDO_CD == jidoCd).FirstOrDefault();
                if (jidoData != null)
                {
                    this._softKeyWindow.SetJidoName(jidoData.JIDO_NAME_BANGO);
                }

                //選択されている項目名を送る
                string key = grid.ActiveCell.Column.Key;
                string komokuName = "";

                if (key.Contains("_DAYS_"))
                {
                    //日数
                    if (key.Contains("_GOKEI"))
                    {
                        //合計
                        komokuName = "学期合計";
                    }
                    else
                    {
                        // The item key is the column key up to and including "_DAYS", looked up in
                        // the base item list. A key ending in "_DAYS_NAME" is labelled without a
                        // month. Any other key gets the number in its last two characters, so a
                        // key ending in "04" produces the item name plus " 4月".
                        int len = key.IndexOf("_DAYS_");                    
                        string itemKey = key.Substring(0, len + "_DAYS".Length);
                        //欠席、早退などは月を付与しない。
                        var komoku = this.HyokaSyukketuItiranLogic.GetSyukketuKomokuDataListBase().Where(q => q.KOMOKU_CD == itemKey).FirstOrDefault();
                        if (komoku != null)
                        {
                            komokuName = komoku.KOMOKU_NAME;
                            if (!key.EndsWith("_DAYS_NAME"))
                            {
                                //列キー末尾の月を付与する
                                int strlen = key.Length;
                                int month = int.Parse(key.Substring(strlen - 2, 2));

                                komokuName = komokuName + " " + month.ToString() + "月";
                            }
                        }
                    }

                }
                else if (key == "NAIYO")
                {
                    komokuName = "備考内容";
                }

                this._softKeyWindow.SetKantenName(komokuName);
            }
        }

        /// <summary>
        /// AfterCellUpdateイベントハンドラ
        /// </summary>
        /// <param name="sender">イベントの発生元</param>
        /// <param name="e">値を変更された後に発火する</param>
        private void ugdLeft_AfterCellUpdate(object sender, CellEventArgs e)
        {
            // 一括処理中リターン
            if (this._isBatchWork)
            {
                return;
            }

            //値チェックに引っかかったら実行しない
            if (!this._ugdLeftSuspend)
            {
                // _isValid is false only after BeforeExitEditMode rejected a value and until one
                // passes. Derivations and totals are then skipped for the update, and the flag is
                // set back to true below.
                if (this._isValid)
                {
                    // Entering JYUGYO_DAYS in the first row offers to copy it to every other row.
                    if (e.Cell.Row.Index == 0 && e.Cell.Column.Key.Contains("JYUGYO_DAYS"))
                    {
                        this.copyValueToAll(sender, e.Cell.Column.Index);
                    }

                    //出席を自動計算
                    if (e.Cell.Column.Key.StartsWith("JYUGYO_DAYS") || e.Cell.Column.Key.StartsWith("TEISI_DAYS") || e.Cell.Column.Key.StartsWith("KIBIKI_DAYS"))
                    {
                        // Changes to JYUGYO, TEISI or KIBIKI recompute YO_SYUSSEKI_DAYS, and
                        // changes to YO_SYUSSEKI or either KESSEKI column recompute SYUSSEKI_DAYS.
                        // Both write through the row's cells.
                        this.autoCalcJyugyoDay(e.Cell);
                    }
                    else
                    {
                        if (e.Cell.Column.Key.StartsWith("YO_SYUSSEKI_DAYS") || e.Cell.Column.Key.StartsWith("KESSEKI_KEGA_DAYS") || e.Cell.Column.Key.StartsWith("KESSEKI_BYOKI_DAYS"))
                        {
                            this.autoCalcYoSyussekiDay(e.Cell);
                        }
                    }

                    // 学期合計は表示のみの演算のため対象外とする
                    if (e.Cell.Column.Key.EndsWith("_GOKEI"))
                    {
                        // Total and NAIYO updates stop here; only day cells go on to the row total
                        // recalculation.
                        return;
                    }

                    // 備考
                    if (e.Cell.Column.Key.Contains("NAIYO"))
                    {
                        return;
                    }

                    int rowIndex = 0;
                    rowIndex = e.Cell.Row.Index;

                    this.gridValueTotalCalc(rowIndex);
                }

                // Reached even after a rejected value, so the next update is processed normally;
                // any update that isn't suspended marks the screen edited.
                this._isValid = true;

                this.IsEdit = true;
            }
        }

        /// <summary>
        /// 列キーから項目名を除いた接尾辞を取得します。
        /// </summary>
        /// <param name="cell"></param>
        /// <returns></returns>
        private string _getColumSufixKey(UltraGridCell cell)
        {
            // Returns whatever follows the first matching prefix, so "TEISI_DAYS" + s yields s.
            // The autoCalc methods call it only for keys that start with one of these six
            // prefixes.
            string suffix = null;
            string[] keys = new string[] { "JYUGYO_DAYS", "TEISI_DAYS", "KIBIKI_DAYS", "YO_SYUSSEKI_DAYS", "KESSEKI_KEGA_DAYS", "KESSEKI_BYOKI_DAYS" };
            foreach (string key in keys)
            {
                if (cell.Column.Key.StartsWith(key))
                {
                    suffix = cell.Column.Key.Replace(key, "");
                    break;
                }
            }

            return suffix;
        }

        /// <summary>
        /// 要出席数を計算します。
        /// 授業日数＝　停止＋忌引＋要出席数とすると
        /// 授業日数－停止－忌引＝要出席数として算出する
        /// </summary>
        /// <param name="cell"></param>
        private void autoCalcJyugyoDay(UltraGridCell cell)
        {
            // YO_SYUSSEKI_DAYS = JYUGYO − (TEISI + KIBIKI), with a blank counting as 0 once either
            // of the two is filled. For example, 20 with 1 and blank gives 19, and 20 with both
            // blank copies 20 unchanged. A blank JYUGYO blanks the result, and negative results
            // are written as they are.
            string suffix = this._getColumSufixKey(cell);
            int? teisi = null;
            int? kibiki = null;
            int? jyugyo = null;
            if (!cell.Row.Cells["JYUGYO_DAYS" + suffix].Value.IsNullValue())
            {
                jyugyo = int.Parse(cell.Row.Cells["JYUGYO_DAYS" + suffix].Value.ToString());
                if (!cell.Row.Cells["TEISI_DAYS" + suffix].Value.IsNullValue())
                {
                    teisi = int.Parse(cell.Row.Cells["TEISI_DAYS" + suffix].Value.ToString());
                }
                if (!cell.Row.Cells["KIBIKI_DAYS" + suffix].Value.IsNullValue())
                {
                    kibiki = int.Parse(cell.Row.Cells["KIBIKI_DAYS" + suffix].Value.ToString());
                }

                if (teisi != null || kibiki != null)
                {
                    teisi = teisi.HasValue ? teisi : 0;
                    kibiki = kibiki.HasValue ? kibiki : 0;

                    jyugyo = jyugyo - (teisi + kibiki);
                }
            }
            else
            {
                jyugyo = null;
            }

            cell.Row.Cells["YO_SYUSSEKI_DAYS" + suffix].Value = jyugyo != null ? (object)jyugyo : DBNull.Value;
        }

        /// <summary>
        /// 出席日数を計算します。
        /// 要出席数＝　病欠＋家欠＋出席日数とすると
        /// 要出席数ー病欠ー家欠＝出席日数として算出する
        /// </summary>
        /// <param name="cell"></param>
        private void autoCalcYoSyussekiDay(UltraGridCell cell)
        {
            // The same pattern one level down: SYUSSEKI_DAYS = YO_SYUSSEKI − (KESSEKI_BYOKI +
            // KESSEKI_KEGA). For example, 19 with 2 and blank gives 17, and a blank YO_SYUSSEKI
            // blanks SYUSSEKI.
            string suffix = this._getColumSufixKey(cell);
            int? kessekiByoki = null;
            int? kessekiKega = null;
            int? yoSyusseki = null;
            if (!cell.Row.Cells["YO_SYUSSEKI_DAYS" + suffix].Value.IsNullValue())
            {
                yoSyusseki = int.Parse(cell.Row.Cells["YO_SYUSSEKI_DAYS" + suffix].Value.ToString());
                if (!cell.Row.Cells["KESSEKI_KEGA_DAYS" + suffix].Value.IsNullValue())
                {
                    kessekiKega = int.Parse(cell.Row.Cells["KESSEKI_KEGA_DAYS" + suffix].Value.ToString());
                }
                if (!cell.Row.Cells["KESSEKI_BYOKI_DAYS" + suffix].Value.IsNullValue())
                {
                    kessekiByoki = int.Parse(cell.Row.Cells["KESSEKI_BYOKI_DAYS" + suffix].Value.ToString());
                }

                if (kessekiByoki != null || kessekiKega != null)
                {
                    kessekiByoki = kessekiByoki.HasValue ? kessekiByoki : 0;
                    kessekiKega = kessekiKega.HasValue ? kessekiKega : 0;

                    yoSyusseki = yoSyusseki - (kessekiByoki + kessekiKega);
                }
            }
            else
            {
                yoSyusseki = null;
            }
            cell.Row.Cells["SYUSSEKI_DAYS" + suffix].Value = yoSyusseki != null ? (object)yoSyusseki : DBNull.Value;
        }

        /// <summary>
        /// 上の行のセルの値を下の行の対応するセルにコピーします。
        /// </summary>
        /// <param name="sender"></param>
        private void copyValueToAll(object sender, int colIndex)
        {
            try
            {
                UltraGrid grid = (UltraGrid)sender;

                if (!this._isUseValidation)
                {
                    //参照権限時は操作不可
                    return;
                }

                // Needs at least two rows. The prompt names the period by the caption of the
                // HEAD_KIKAN_ column formed from the last two characters of the edited column's
                // key.
                if (grid.Rows.Count > 1)
                {
                    string activekey = grid.ActiveRow.Cells[colIndex].Column.Key;
                    string strindex = activekey.Substring(activekey.Length - 2, 2);
                    string strIndexCaption = grid.ActiveCell.Band.Columns["HEAD_KIKAN_" + strindex].Header.Caption;

                    if (this.ShowYesNoMessage(strIndexCaption + "の授業日数を他の児童の値としてコピーしますか？"))
                    {
                        int? value = null;
                        // The value is read from the active row (row 0, since only row-0 updates
                        // call this) and copied into rows 1 onward, or blanked there when the
                        // source is DBNull.
                        if (!object.Equals(grid.ActiveRow.Cells[colIndex].Value, DBNull.Value))
                        {
                            value = int.Parse(grid.ActiveRow.Cells[colIndex].Text);
                        }

                        //値がnullの場合は他の行もDBnullにする
                        for (int i = 1; i < grid.Rows.Count; i++)
                        {
                            if (value != null)
                            {
                                grid.Rows[i].Cells[colIndex].Value = value;
                            }
                            else
                            {
                                grid.Rows[i].Cells[colIndex].Value = System.DBNull.Value;
                            }
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                LoggerWrap.Error(ex.Message, ex.StackTrace);
            }
        }

        /// <summary>
        /// 各項目から合計を求め代入する
        /// </summary>
        /// <param name="rowIndex"></param>
        private void gridValueTotalCalc(int rowIndex)
        {
            // Sums each day prefix across the row's visible columns, skipping _NAME, _GOKEI, NAIYO
            // and SYUSSEKI_BANGO, and writes the nine _GAKKI_GOKEI cells. A total stays DBNull
            // when none of its cells has a value; for example, JYUGYO values of 20, 18 and blank
            // give 38.
            UltraGridRow row = this.ugdLeft.Rows[rowIndex];

            bool isJyugyo = false;
            bool isTeisi = false;
            bool isKibiki = false;
            bool isYoSyusseki = false;
            bool isKessekiKega = false;
            bool isKessekiByoki = false;
            bool isSyusseki = false;
            bool isTikoku = false;
            bool isSotai = false;
            int resultJyugyo = 0;
            int ressultTeisi = 0;
            int resultKibiki = 0;
            int resultYoSyusseki = 0;
            int resultKessekiKega = 0;
            int resultKessekiByok = 0;
            int resultSyusseki = 0;
            int resultTikoku = 0;
            int resultSotai = 0;

            String[] StrCheck;

            foreach (UltraGridCell target in row.Cells)
            {
                //画面のグリッドではないカラムまで取得してるのでとりあえずこんな感じでガードいれる
                StrCheck = new string[] { "_NAME", "_GOKEI" };
                if (target.Column.Key.EndsWith(StrCheck[0]) || target.Column.Key.EndsWith(StrCheck[1]))
                {
                    continue;
                }

                bool isSkip = false;
                StrCheck = new string[] { "NAIYO", "SYUSSEKI_BANGO" }; 
                for (var i = 0; i < StrCheck.Count(); i++)
                {
                    // Hidden columns are skipped, so the totals cover only the periods currently
                    // shown.
                    if (target.Column.Key.StartsWith(StrCheck[i]) || target.Column.Hidden)
                    {
                        isSkip = true;
                        break;
                    }                        
                }

                if (isSkip)
                {
                    continue;
                }

                String[] cellKey = target.Column.Key.Split('_');
                int cellKeyNum = cellKey.Count() - 1;
                int cellKeySuffix = cellKeyNum - 1;
                String strClass = cellKey[cellKeyNum];
                String strTarget = cellKey[cellKeySuffix];

                // 授業日数
                if (target.Column.Key.StartsWith("JYUGYO_DAYS"))
                {
                    // Values are unboxed with (int), so the table's day columns must hold Int32
                    // values.
                    if (!object.Equals(row.Cells[target.Column.Key].Value, DBNull.Value))
                    {
                        resultJyugyo += (int)row.Cells[target.Column.Key].Value;
                        isJyugyo = true; //データが１つもなければ表示させないようにするためのフラグ立てる
                    }
                }

                //停止
                if (target.Column.Key.StartsWith("TEISI_DAYS"))
                {
                    if (!object.Equals(row.Cells[target.Column.Key].Value, DBNull.Value))
                    {
                        ressultTeisi += (int)row.Cells[target.Column.Key].Value;
                        isTeisi = true; //データが１つもなければ表示させないようにするためのフラグ立てる
                    }
                }

                // 忌引
                if (target.Column.Key.StartsWith("KIBIKI_DAYS"))
                {
                    if (!object.Equals(row.Cells[target.Column.Key].Value, DBNull.Value))
                    {
                        resultKibiki += (int)row.Cells[target.Column.Key].Value;
                        isKibiki = true; //データが１つもなければ表示させないようにするためのフラグ立てる
                    }
                }

                //要出席
                if (target.Column.Key.StartsWith("YO_SYUSSEKI_DAYS"))
                {
                    if (!object.Equals(row.Cells[target.Column.Key].Value, DBNull.Value))
                    {
                        resultYoSyusseki += (int)row.Cells[target.Column.Key].Value;
                        isYoSyusseki = true; //データが１つもなければ表示させないようにするためのフラグ立てる
                    }
                }

                //病欠
                if (target.Column.Key.StartsWith("KESSEKI_KEGA_DAYS"))
                {
                    if (!object.Equals(row.Cells[target.Column.Key].Value, DBNull.Value))
                    {
                        resultKessekiKega += (int)row.Cells[target.Column.Key].Value;
                        isKessekiKega = true; //データが１つもなければ表示させないようにするためのフラグ立てる
                    }
                }

                //家欠
                if (target.Column.Key.StartsWith("KESSEKI_BYOKI_DAYS"))
                {
                    if (!object.Equals(row.Cells[target.Column.Key].Value, DBNull.Value))
                    {
                        resultKessekiByok += (int)row.Cells[target.Column.Key].Value;
                        isKessekiByoki = true; //データが１つもなければ表示させないようにするためのフラグ立てる
                    }
                }
                
                //出席
                if (target.Column.Key.StartsWith("SYUSSEKI_DAYS"))
                {
                    // StartsWith keeps YO_SYUSSEKI_DAYS out of the SYUSSEKI_DAYS sum, and keeps
                    // KESSEKI_KEGA and KESSEKI_BYOKI apart.
                    if (!object.Equals(row.Cells[target.Column.Key].Value, DBNull.Value))
                    {
                        resultSyusseki += (int)row.Cells[target.Column.Key].Value;
                        isSyusseki = true; //データが１つもなければ表示させないようにするためのフラグ立てる
                    }
                }

                //遅刻
                if (target.Column.Key.StartsWith("TIKOKU_DAYS"))
                {
                    if (!object.Equals(row.Cells[target.Column.Key].Value, DBNull.Value))
                    {
                        resultTikoku += (int)row.Cells[target.Column.Key].Value;
                        isTikoku = true; //データが１つもなければ表示させないようにするためのフラグ立てる
                    }
                }

                //早退
                if (target.Column.Key.StartsWith("SOTAI_DAYS"))
                {
                    if (!object.Equals(row.Cells[target.Column.Key].Value, DBNull.Value))
                    {
                        resultSotai += (int)row.Cells[target.Column.Key].Value;
                        isSotai = true; //データが１つもなければ表示させないようにするためのフラグ立てる
                    }
                }

            }
            // The totals are written under _ugdLeftSuspend so that AfterCellUpdate and CellChange
            // don't treat them as user edits or start another recalculation.
            this._ugdLeftSuspend = true;
            //データがあれば代入
            row.Cells["JYUGYO_DAYS_GAKKI_GOKEI"].Value = isJyugyo ? (object)resultJyugyo : System.DBNull.Value;
            row.Cells["TEISI_DAYS_GAKKI_GOKEI"].Value = isTeisi ? (object)ressultTeisi : System.DBNull.Value;
            row.Cells["KIBIKI_DAYS_GAKKI_GOKEI"].Value = isKibiki ? (object)resultKibiki : System.DBNull.Value;
            row.Cells["YO_SYUSSEKI_DAYS_GAKKI_GOKEI"].Value = isYoSyusseki ? (object)resultYoSyusseki : System.DBNull.Value;
            row.Cells["KESSEKI_KEGA_DAYS_GAKKI_GOKEI"].Value = isKessekiKega ? (object)resultKessekiKega : System.DBNull.Value;
            row.Cells["KESSEKI_BYOKI_DAYS_GAKKI_GOKEI"].Value = isKessekiByoki ? (object)resultKessekiByok : System.DBNull.Value;
            row.Cells["SYUSSEKI_DAYS_GAKKI_GOKEI"].Value = isSyusseki ? (object)resultSyusseki : System.DBNull.Value;
            row.Cells["TIKOKU_DAYS_GAKKI_GOKEI"].Value = isTikoku ? (object)resultTikoku : System.DBNull.Value;
            row.Cells["SOTAI_DAYS_GAKKI_GOKEI"].Value = isSotai ? (object)resultSotai : System.DBNull.Value;
            this._ugdLeftSuspend = false;
        }

        /// <summary>
        /// grid左CellChangeイベントハンドラ
        /// </summary>
        /// <param name="sender">イベントの発生元</param>
        /// <param name="e">セルの値が変更されたに発火する</param>
        private void ugdLeft_CellChange(object sender, CellEventArgs e)
        {
            if (!this._ugdLeftSuspend)
            {
                // Clearing a cell's text stores DBNull rather than an empty string, the value the
                // totals and the conversions treat as blank.
                if (e.Cell.Text == "")
                {
                    e.Cell.Value = System.DBNull.Value;
                }
                this.IsEdit = true;
            }
        }

        /// <summary>
        /// グリッド左BeforeExitEditModeイベントハンドラ
        /// </summary>
        /// <param name="sender">イベントの発生元</param>
        /// <param name="e">編集モードが終了されるまでに発火する</param>
        private void ugdLeft_BeforeExitEditMode(object sender, BeforeExitEditModeEventArgs e)
        {
            // 一括処理中リターン
            if (this._isBatchWork)
            {
                return;
            }

            var grid = (UltraGrid)sender;
            // Messages are on, so a failure is reported and, for the cross-column rules, the cell
            // is also reactivated and its text selected.
            if (!this._IsEffectiveGridActiveValue(grid.ActiveCell, grid.ActiveCell.Text, true))
            {
                // Cancelling keeps the cell in edit mode with the rejected value. The write-back
                // runs under suspension so no change handler reacts to it. _isValid set to false
                // makes an update of the rejected value skip the derivations; a value that passes
                // resets it.
                e.Cancel = true;
                this._ugdLeftSuspend = true;
                grid.ActiveCell.Value = grid.ActiveCell.Value;
                grid.ActiveCell.SelectAll();
                this._ugdLeftSuspend = false;
                this._isValid = false;
            }
            else
            {
                this._isValid = true;
            }
        }

        /// <summary>
        /// OnSoftKeyAbsenteeSetRequestハンドラ
        /// </summary>
        /// <param name="enable">型</param>
        protected override void OnSoftKeyAbsenteeSetRequest(bool enable)
        {
            try
            {
                // 入力できないボタンのメッセージを表示
                this.ShowNotifyErrorMessage("入力できないボタンです");
            }
            catch (Exception ex)
            {
                LoggerWrap.Error(ex.Message, ex.StackTrace);
                this.ShowNotifyErrorMessage(ex.Message);
            }
        }

        /// <summary>
        /// 要出欠入力
        /// </summary>
        /// <param name="singleCell"></param>
        private void OnSoftKeyAbsenteeSetRequest(bool enable, bool singleCell)
        {
            // Both overloads end in the same "cannot input" message.
            this.OnSoftKeyAbsenteeSetRequest(enable);
        }

        /// <summary>
        /// OnSoftKeyGradeSetRequestハンドラ
        /// </summary>
        /// <param name="grade">成績</param>
        protected override void OnSoftKeyGradeSetRequest(string grade)
        {
            // 複数セル入力
            UltraGrid grid = ugdRight;
            if (grid == null)
            {
                return;
            }

            // 入力できないボタンのメッセージを表示
            this.ShowNotifyErrorMessage("入力できないボタンです");
        }


        /// <summary>
        /// 観点に対して成績を入力する
        /// </summary>
        /// <param name="grade">成績</param>
        /// <param name="singleCell">単一セル入力か</param>
        private void OnSoftKeyGradeSetRequest(string grade, bool singleCell)
        {
        }

        /// <summary>
        /// OnSoftKeyMaxScoreSetRequestハンドラ
        /// </summary>
        protected override void OnSoftKeyMaxScoreSetRequest()
        {
            // Routed through OnSoftKeyEvent, so the lock check and the multi-cell handling run
            // before SoftKeyMaxScoreSetRequest shows its "cannot input" message.
            this.OnSoftKeyEvent("OnSoftKeyMaxScoreSetRequest", null, null);
        }

        /// <summary>
        /// 満点設定イベントメソッド
        /// </summary>
        /// <param name="moveCursor"></param>
        private void SoftKeyMaxScoreSetRequest(bool moveCursor)
        {
            try
            {
                // 入力できないボタンのメッセージを表示
                this.ShowNotifyErrorMessage("入力できないボタンです");
            }
            catch (Exception ex)
            {
                LoggerWrap.Error(ex.Message, ex.StackTrace);
                throw;
            }
        }

        /// <summary>
        /// OnSoftKeyClearRequestハンドラ
        /// </summary>
        protected override void OnSoftKeyScoreClearRequest()
        {
            this.OnSoftKeyEvent("OnSoftKeyScoreClearRequest", null, null);
        }

        /// <summary>
        /// スコアクリアイベント
        /// </summary>
        /// <param name="moveCursor"></param>
        private void OnSoftKeyScoreClearRequest(bool moveCursor)
        {          
            try
            {
                UltraGrid grid = this.ugdLeft;
                if (grid.ActiveRow == null || grid.ActiveCell == null)
                {
                    this.ShowNotifyErrorMessage("入力欄を選択してください");
                    return;
                }

                // Cells whose column isn't AllowEdit are skipped silently, so a multi-cell clear
                // passes over read-only cells. Allowed cells are blanked without any validation.
                if (grid.ActiveCell.Column.CellActivation != Activation.AllowEdit)
                {
                    return;
                }

                grid.ActiveCell.Value = System.DBNull.Value;                

                // Only the active row changed, so only its totals are recomputed here.
                this.gridValueTotalCalc(grid.ActiveCell.Row.Index);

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
        /// OnSoftKeyLeightSetRequestハンドラ
        /// </summary>
        protected override void OnSoftKeyScoreSetRequest(bool value, int score)
        {
            this.OnSoftKeyEvent("OnSoftKeyScoreSetRequest", value, score);
        }

        /// <summary>
        /// 単一のセルに対して成績を入力する
        /// </summary>
        private void OnSoftKeyEvent(string eventName, bool? value, int? score)
        {
            // Shared entry point for the three soft-key actions. It refuses while the data is
            // locked, then applies the action either to one cell with cursor movement or to every
            // selected cell without it. value and score are dereferenced only for
            // OnSoftKeyScoreSetRequest, the only event that passes them.
            UltraGrid grid = ugdLeft;

            // グリッドが表示されていないときは処理を行わない
            if (grid == null)
            {
                return;
            }

            // データロック中は処理を行わない
            if (this.CheckIsDataLockOfGakki(true))
            {
                return;
            }

            // 列選択されているときは、選択されてるセルにも選択の背景色を表示させる
            // 列が選択されていないことを確認してから実行する
            List<UltraGridColumn> columsList = this.GetSelectedCoulumns(grid);
            // When whole columns are selected, their visible non-filler cells in every row are
            // selected too, so the multi-cell branch below covers them.
            if (!columsList.Count.Equals(0))
            {
                foreach (UltraGridRow row in grid.Rows)
                {
                    foreach (UltraGridColumn col in columsList)
                    {
                        if (!col.Hidden && col.RowLayoutColumnInfo.LabelPosition != LabelPosition.White_Space)
                        {
                            row.Cells[col.Key].Selected = true;
                        }
                    }
                }
            }

            // With one selected cell or none, the action applies to the active cell and the cursor
            // moves afterwards.
            if (grid.Selected.Cells.Count() <= 1)
            {
                switch (eventName)
                {
                    case "OnSoftKeyMaxScoreSetRequest":
                        this.SoftKeyMaxScoreSetRequest(true);
                        break;
                    case "OnSoftKeyScoreClearRequest":
                        this.OnSoftKeyScoreClearRequest(true);
                        break;
                    case "OnSoftKeyScoreSetRequest":
                        this.OnSoftKeyScoreSetRequest(true, value.Value, score.Value);
                        break;
                    default:
                        break;
                }

                return;
            }
            {
                // 複数セルすべてに入力
                UltraGridCell activeCell = grid.ActiveCell;
                foreach (UltraGridCell selCell in grid.Selected.Cells)
                {
                    // Each eligible cell is made active in turn because the single-cell methods
                    // work on ActiveCell; the original active cell is restored at the end.
                    if (selCell.Column.RowLayoutColumnInfo.LabelPosition != LabelPosition.White_Space && selCell != null && selCell.Column != grid.DisplayLayout.Bands[0].Columns["JIDO_NAME"] &&
                        selCell.Column != grid.DisplayLayout.Bands[0].Columns["SYUSSEKI_BANGO"])
                    {
                        grid.ActiveCell = selCell;
                        switch (eventName)
                        {
                            case "OnSoftKeyMaxScoreSetRequest":
                                this.SoftKeyMaxScoreSetRequest(false);
                                break;
                            case "OnSoftKeyScoreClearRequest":
                                this.OnSoftKeyScoreClearRequest(false);
                                break;
                            case "OnSoftKeyScoreSetRequest":
                                this.OnSoftKeyScoreSetRequest(false, value.Value, score.Value);
                                break;
                            default:
                                break;
                        }
                    }
                }

                grid.ActiveCell = activeCell;
            }
        }

        /// <summary>
        /// 単一のセルに対して成績を入力する
        /// </summary>
        /// <param name="value">欠（TRUE、未（FALSE</param>
        private void OnSoftKeyScoreSetRequest(bool moveCursor, bool value, int score)
        {
            try
            {
                UltraGrid grid = this.ugdLeft;

                if (grid.ActiveRow == null || grid.ActiveCell == null)
                {
                    this.ShowNotifyErrorMessage("入力欄を選択してください");
                    return;
                }

                if (grid.ActiveCell.Column.CellActivation != Activation.AllowEdit)
                {
                    return;
                }

                // 値が有効な場合は入力
                if (this._IsEffectiveGridActiveValue(grid.ActiveCell, score.ToString(), true))
                {
                    // The score must pass the day rules of its column first; SetValue with true
                    // records the change for undo, and the row totals are then recomputed.
                    grid.ActiveCell.SetValue(score, true);
                    this.gridValueTotalCalc(grid.ActiveCell.Row.Index);

                    //矢印移動
                    if (moveCursor)
                    {
                        this.MoveCursor();
                    }
                }
            }
            catch (Exception ex)
            {
                LoggerWrap.Error(ex.Message, ex.StackTrace);
                throw;
            }
        }

        /// <summary>
        /// OnSoftKeyCursorSetRequestハンドラ
        /// </summary>
        /// <param name="mode">移動方向</param>
        protected override void OnSoftKeyCursorSetRequest(CURSOR_MOVE mode)
        {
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

        #endregion イベントハンドラ

        #region グリッドのイベント
        /// <summary>
        /// ugdRight_AfterHeaderCheckStateChanged
        /// ヘッダーのチェック状態変更時に編集状態にする。
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void ugdRight_AfterHeaderCheckStateChanged(object sender, AfterHeaderCheckStateChangedEventArgs e)
        {
            // Header check changes mark the screen edited unless the right grid's handlers are
            // suspended.
            if (!this._ugdRightSuspend)
            {
                this.IsEdit = true;
            }

        }

        /// <summary>
        /// グリッド左BeforeCellActivateイベントハンドラ
        /// </summary>
        /// <param name="sender">イベントの発生元</param>
        /// <param name="e">セルをアクティベートする前に発せられる</param>
        private void ugdLeft_BeforeCellActivate(object sender, CancelableCellEventArgs e)
        {
            // Highlights the labels of the cell being activated: its header (HEAD_KIKAN_ plus the
            // last key part, HEAD_GAKKI_GOKEI or HEAD_NAIYO), the row's matching _NAME cell, and
            // the row's SYUSSEKI_BANGO and JIDO_NAME cells. ugdLeft_BeforeCellDeactivate resets
            // the same set.
            if (e.Cell.Column.Key.Contains("_DAYS_") || e.Cell.Column.Key.StartsWith("NAIYO"))
            {
                string[] keyFrag = e.Cell.Column.Key.Split('_');
                string targetHead = "";
                if (e.Cell.Column.Key.StartsWith("NAIYO"))
                {
                    targetHead = "HEAD_NAIYO";
                    this.ugdLeft.DisplayLayout.Bands[0].Columns[targetHead].Header.Appearance.BackColor = Constants.INPUT_SENTAKU_BACKCOLOR;
                }
                else if (!e.Cell.Column.Key.Contains("_NAME"))
                {
                    if (e.Cell.Column.Key.Contains("_DAYS_"))
                    {
                        if (e.Cell.Column.Key.EndsWith("GOKEI"))
                        {
                            targetHead = "HEAD_GAKKI_GOKEI";
                        }
                        else
                        {
                            String strTargetName = keyFrag[0] + "_" + keyFrag[1] + "_NAME";
                            int head_end = 3;
                            // A two-word prefix splits into four parts and a three-word prefix
                            // into five. For example, KESSEKI_BYOKI_DAYS plus two parts gives the
                            // name key KESSEKI_BYOKI_DAYS_NAME and the header HEAD_KIKAN_ plus
                            // part 4.
                            if (keyFrag.Count() == 5)
                            {
                                strTargetName = keyFrag[0] + "_" + keyFrag[1] + "_" + keyFrag[2] + "_NAME";
                                head_end = 4;
                            }
                            targetHead = "HEAD_KIKAN_" + keyFrag[head_end];
                            e.Cell.Row.Cells[strTargetName].Appearance.BackColor = Constants.INPUT_SENTAKU_BACKCOLOR;
                        }
                    }
                    this.ugdLeft.DisplayLayout.Bands[0].Columns[targetHead].Header.Appearance.BackColor = Constants.INPUT_SENTAKU_BACKCOLOR;
                }
                e.Cell.Row.Cells["SYUSSEKI_BANGO"].Appearance.BackColor = Constants.INPUT_SENTAKU_BACKCOLOR;
                e.Cell.Row.Cells["JIDO_NAME"].Appearance.BackColor = Constants.INPUT_SENTAKU_BACKCOLOR;

                // NAIYO turns the IME on and disables the context menu and the small copy/paste
                // buttons. Day cells disable the IME so only direct digit input is possible, and
                // re-enable those controls.
                if (e.Cell.Column.Key.StartsWith("NAIYO"))
                {
                    //contextmenustripと半角入力モードの切り替え
                    this.GridContextMenuStrip.Enabled = false;
                    this._rightNavi.btnSmallCopyData.IsEnabled = false;
                    this._rightNavi.btnSmallCopyData.Foreground = System.Windows.Media.Brushes.Gray;
                    this._rightNavi.btnSmallPastData.IsEnabled = false;
                    this._rightNavi.btnSmallPastData.Foreground = System.Windows.Media.Brushes.Gray;
                    this.ugdLeft.ImeMode = ImeMode.On;
                }
                else
                {
                    //contextmenustripと半角入力モードの切り替え
                    this.GridContextMenuStrip.Enabled = true;
                    this._rightNavi.btnSmallCopyData.IsEnabled = true;
                    this._rightNavi.btnSmallCopyData.Foreground = System.Windows.Media.Brushes.Black;
                    this._rightNavi.btnSmallPastData.IsEnabled = true;
                    this._rightNavi.btnSmallPastData.Foreground = System.Windows.Media.Brushes.Black;
                    this.ugdLeft.ImeMode = ImeMode.Disable;
                }
            }
        }

        /// <summary>
        /// グリッド左BeforeCellDeactivateイベントハンドラ
        /// </summary>
        /// <param name="sender">イベントの発生元</param>
        /// <param name="e">セルからアクティベートが外れる前に発せられる</param>
        private void ugdLeft_BeforeCellDeactivate(object sender, System.ComponentModel.CancelEventArgs e)
        {
            // Reads ugdLeft.ActiveCell, the cell about to lose activation, so the highlight
            // BeforeCellActivate gave it is undone.
            String _strKey = this.ugdLeft.ActiveCell.Column.Key;
            if (_strKey.Contains("_DAYS_") || _strKey.Contains("NAIYO"))
            {
                string[] keyFrag = _strKey.Split('_');
                string targetHead = "";
                if (_strKey.StartsWith("NAIYO"))
                {
                    targetHead = "HEAD_NAIYO";
                    this.ugdLeft.DisplayLayout.Bands[0].Columns[targetHead].Header.Appearance.ResetBackColor();
                }
                else if (!_strKey.Contains("_NAME"))
                {
                    if (_strKey.Contains("_DAYS_"))
                    {
                        if (_strKey.EndsWith("GOKEI"))
                        {
                            targetHead = "HEAD_GAKKI_GOKEI";
                        }
                        else
                        {
                            String strTargetName = keyFrag[0] + "_" + keyFrag[1] + "_NAME";
                            int head_end = 3;
                            if (keyFrag.Count() == 5)
                            {
                                strTargetName = keyFrag[0] + "_" + keyFrag[1] + "_" + keyFrag[2] + "_NAME";
                                head_end = 4;
                            }
                            targetHead = "HEAD_KIKAN_" + keyFrag[head_end];
                            this.ugdLeft.ActiveCell.Row.Cells[strTargetName].Appearance.ResetBackColor();
                        }
                    }
                    if (targetHead != "")
                    {
                        this.ugdLeft.DisplayLayout.Bands[0].Columns[targetHead].Header.Appearance.ResetBackColor();
                    }
                }
                this.ugdLeft.ActiveCell.Row.Cells["SYUSSEKI_BANGO"].Appearance.ResetBackColor();
                this.ugdLeft.ActiveCell.Row.Cells["JIDO_NAME"].Appearance.ResetBackColor();
            }
        }
        #endregion グリッドのイベント

        #region カーソル位置初期化
        /// <summary>
        /// カーソル位置の初期化
        /// </summary>
        /// <param name="grid">対象のグリッド</param>
        /// <param name="keyName">対象列</param>
        /// <returns>カーソル位置の初期化が正常に行われていればtrue,それ以外はfalse</returns>
        protected override bool SetInitialCellPosition(UltraGrid grid, string keyName)
        {
            bool ret = true;
            try
            {
                // An existing active cell is kept and reported as success. Otherwise the first
                // column of row 0 whose key starts with keyName, other than JYUGYO_DAYS_NAME, is
                // activated. No rows, or no such column, gives false.
                if (grid.ActiveCell == null)
                {
                    if (grid.Rows.Count > 0)
                    {
                        foreach (UltraGridCell c in grid.Rows[0].Cells)
                        {
                            if (c.Column.Key.StartsWith(keyName) && c.Column.Key != "JYUGYO_DAYS_NAME")
                            {
                                c.Activate();
                                break;
                            }
                        }

                        if (grid.ActiveCell == null)
                        {
                            ret = false;
                        }
                    }
                    else
                    {
                        ret = false;
                    }
                }
            }
            catch (Exception ex)
            {
                LoggerWrap.Warning(ex.Message, ex.StackTrace);
            }

            return ret;
        }
        #endregion カーソル位置初期化
        #region レポート作成
        /// <summary>
        /// 印刷プレビュー
        /// </summary>
        /// <param name="PageSettings"></param>
        /// <param name="IsReduce"></param>
        /// <returns></returns>
        private SectionDocument PreviewPrint(System.Drawing.Printing.PageSettings PageSettings, bool IsReduce)
        {
            FrmProgress frmProgress = null;
            SectionDocument doc = null;

            try
            {
                //遅いかもしれない処理なので、画面を固めるとまずいから、フォームを出す
                frmProgress = new FrmProgress();
                // The progress form is shown and refreshed before the report runs, so it is
                // painted while the UI thread is busy. The finally block closes and disposes it in
                // separate trys, so a failed Close still leads to Dispose.
                frmProgress.Show();
                frmProgress.Refresh();

                // レポートの生成
                var rpt = new RptHyokaSyukketuTukiItiran();
                rpt.TitleName = "出欠の記録";

                //ヘッダー設定
                rpt.MakeHeaderDetailObject(this.GetCacheOfGakkiData, this._CurrentSettingValues, this._quatetoCache);
                
                // The report reads the bound table directly, so it prints whatever the grid holds,
                // saved or not.
                rpt.DataSource = this._dtSyukketuTukiGridData;

                // ページ設定
                if (PageSettings != null)
                {
                    // Page settings are applied only when supplied; the first preview from
                    // Printout passes null.
                    this.SetPageSettings(rpt, PageSettings);
                }

                // 用紙マージン設定
                rpt.PageSettings.Margins.Top = 0.5f;
                rpt.PageSettings.Margins.Bottom = 0.25f;

                if (IsReduce)
                {
                    this.SetIsReduce(rpt, PRINT_PAPER_SIZE.A3SIZE);
                }

                // Run generates the pages; its Document is what both the first preview and later
                // print requests receive.
                rpt.Run();
                doc = rpt.Document;
            }
            catch (ApplicationException appEx)
            {
                // Failures are logged, not shown, and null is returned as the document.
                LoggerWrap.Error(appEx.Message, appEx.StackTrace);
            }
            catch (Exception exc)
            {
                LoggerWrap.Warning(exc.Message, exc.StackTrace);
            }
            finally
            {
                if (frmProgress != null)
                {
                    try
                    {
                        frmProgress.Close();
                    }
                    catch (Exception exc)
                    {
                        LoggerWrap.Error(exc.Message, exc.StackTrace);
                    }

                    try
                    {
                        frmProgress.Dispose();
                    }
                    catch (Exception exc)
                    {
                        LoggerWrap.Error(exc.Message, exc.StackTrace);
                    }
                }
            }

            return doc;
        }

        /// <summary>
        /// Handles the print form's print request. It builds a document with the chosen page
        /// settings and, for a preview, passes it to CreatePreviewViewerDocument before returning
        /// it.
        /// </summary>
        private SectionDocument ReportPrintRequest(System.Drawing.Printing.PageSettings pageSettings, bool isPreview, bool isReduce)
        {
            SectionDocument d = this.PreviewPrint(pageSettings, isReduce);

            if (isPreview)
            {
                this.CreatePreviewViewerDocument(d);
            }

            return d;
        }

        #endregion レポート作成

        #region 操作
        /// <summary>
        /// 印刷
        /// </summary>
        private void Printout()
        {
            //プレビュー
            base.GetPreview();

            // PrintTestInfo is built as the class name and the gakki name, each followed by "／".
            this._CurrentSettingValues.PrintTestInfo = this.GetClassName + "／" + this.GetGakkiName + "／";

            using (FrmNonePrintRangePage frmPrintPage = new FrmNonePrintRangePage())
            {
                frmPrintPage.QuatetoCache = this._quatetoCache;

                this.PrintCustomInfo.PdfSaveName = this.TitleName;

                frmPrintPage.PrintCustomInfo = this.PrintCustomInfo;

                // True:[Esc] Close or False:Preview Close
                frmPrintPage.PreviewCloseMode = false;

                // Show FirstDocument 
                frmPrintPage.ARDocument = this.PreviewPrint(null, false);

                // Event Set.
                frmPrintPage.ReportPrintRequest += this.ReportPrintRequest;

                // The print form opens with a document built without page settings. Requests with
                // settings come back through ReportPrintRequest, and the control's own
                // _PrintDialog is shared with the form.
                frmPrintPage.MyPrintDialog = this._PrintDialog;

                // ShowDialog blocks until the print form closes, and the using block then disposes
                // it.
                frmPrintPage.ShowDialog();
            }
        }

        /// <summary>
        /// ugdLeft_AfterExitEditMode
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        protected void ugdLeft_AfterExitEditMode(object sender, EventArgs e)
        {
            //フラグ制御で選択時のみ処理を行う
            if (this._isCellSelectMulti)
            {
                // Applies the value just typed in the active cell to every remembered cell whose
                // column is editable and not filler: a valid value is copied, and an invalid one
                // blanks the cell. Validation runs without messages, so only the number and range
                // checks decide.
                UltraGrid grid = (UltraGrid)sender;
                UltraGridCell cell;

                foreach (UltraGridCell initialCell in this.selectedCells)
                {
                    if (initialCell.Column.RowLayoutColumnInfo.LabelPosition != LabelPosition.White_Space && initialCell.Column.CellActivation == Activation.AllowEdit)
                    {
                        cell = grid.Rows[initialCell.Row.Index].Cells[initialCell.Column.Index];
                        if (this._IsEffectiveGridActiveValue(initialCell, grid.ActiveCell.Text, false))
                        {
                            cell.SetValue(grid.ActiveCell.Value, true);
                        }
                        else
                        {
                            cell.SetValue(null, true);
                        }
                    }
                }

                //フラグの初期化
                this.selectedCells = new List<UltraGridCell>();
                // Cleared so that a later single-cell edit doesn't apply again to the old
                // selection.
                this._isCellSelectMulti = false;
            }           
        }

        /// <summary>
        /// ContexMenuOfGrid_ItemClicked
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        protected override void ContexMenuOfGrid_ItemClicked(object sender, ToolStripItemClickedEventArgs e)
        {
            try
            {
                if (this.ActiveGrid != null)
                {
                    UltraGrid grid = this.ActiveGrid;

                    // The case labels match the NAME values created in InitializeRightNavi; the
                    // finally block hides the menu whatever happens.
                    switch (e.ClickedItem.Name)
                    {
                        // コピー
                        case "copy":

                            int MultiSelectedCells = grid.Selected.Columns.Count;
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
                this.GridContextMenuStrip.Hide();
            }
        }


        /// <summary>
        /// 指定した列のうち対象セルの処置をするべき列のみを返す
        /// </summary>
        /// <returns></returns>
        protected override List<UltraGridColumn> GetColmunsFilterSelectedCell(List<UltraGridColumn> colms)
        {
            // Keeps visible columns whose key contains "_DAYS" and doesn't end in "_NAME". The
            // _GAKKI_GOKEI totals pass this filter, so callers that write check AllowEdit
            // themselves.
            return colms.Where(q => !q.Hidden && !q.Key.EndsWith("_NAME") && q.Key.Contains("_DAYS")).ToList();
        }

        /// <summary>
        /// 複数選択したデータをコピーを実行する
        /// </summary>
        /// <returns>コピー済テキスト</returns>
        protected override string GetConvertSelectedCellsToTSVData(UltraGrid grid, List<UltraGridColumn> condColmuns)
        {
            string res = "";

            try
            {
                int colmunsCnt = condColmuns.Count();

                //UltraGridRowコレクション内の先頭行番号≠Viewの上に見える行順
                int rowIdx = this.GetRowIndexSelectedCells(grid);

                //グリッドの最上位のインデックスを求めます。
                int minRowIdx = this.GetRowMinIndexSelectedCells(grid);

                // The width of each TSV line is the number of distinct last key parts among the
                // columns. Two columns ending in "04" and "05" give two values per line, while two
                // columns both ending in "04" count once, so their cells go on separate lines.
                int rowSplitNum = this.getCountSplitColumns(condColmuns);
                //①次に処理対象とする列の抽出
                List<UltraGridCell> condCells = new List<UltraGridCell>();

                //選択セルのうち処理対象の列のセルのみをデータ配列に載せる
                foreach (UltraGridCell c in grid.Selected.Cells)
                {
                    // 現在の選択cellが「処理対象条件：condColmuns」に該当するかどうかを判定する
                    if (condColmuns.FirstOrDefault(q => q.Key == c.Column.Key) != null)
                    {
                        condCells.Add(c);
                    }
                }
                // The cell count divided by that width gives the number of lines. With no
                // qualifying columns the width is 0, the division throws and the catch leaves the
                // result empty.
                int displayRowCnt = condCells.Count / rowSplitNum;
                string[,] displayArray = new string[displayRowCnt, rowSplitNum];
                int _i = 0;
                int _j = 0;
                
                // Cells are ordered by row index only, and OrderBy is stable, so cells in the same
                // row keep the order of grid.Selected.Cells.
                foreach (UltraGridCell c in condCells.OrderBy(i => i.Row.Index).ToList())
                {
                    if (_j == rowSplitNum)
                    {
                        _j = 0;
                        _i++;
                    }

                    // A DBNull value becomes an empty string through ToString, as a null does
                    // here.
                    string value = c.Value != null ? c.Value.ToString() : string.Empty;
                    displayArray[_i, _j] = value;
                    _j++;
                }

                List<String> outList = new List<string>();
                for (int i = 0; i < displayArray.GetLength(0); i++)
                {
                    string[] subOutList = new string[displayArray.GetLength(1)];
                    for (int j = 0; j < displayArray.GetLength(1); j++)
                    {
                        string temp = displayArray[i, j];
                        subOutList[j] = temp;
                    }
                    outList.Add(string.Join("\t", subOutList));
                }
                // Lines are joined with CRLF and values with tabs, the layout
                // PastMultiSelectedCellsOfGrid splits on tabs when it parses clipboard text.
                res = string.Join("\r\n", outList.ToArray());
            }
            catch (Exception exp)
            {
                LoggerWrap.Warning(exp.Message, exp.StackTrace);
            }

            return res;
        }

        /// <summary>
        /// 複数セルの選択中の列を取得する。
        /// 重複する列は含まない。
        /// </summary>
        /// <returns></returns>
        protected override List<UltraGridColumn> GetColumnsSelectedCells(UltraGrid grid)
        {
            List<UltraGridColumn> reslut = new List<UltraGridColumn>();

            try
            {
                // An empty selection makes Cells[0] throw, and the catch returns the empty list.
                int rowIndex = grid.Selected.Cells[0].Row.Index;
                foreach (UltraGridCell c in grid.Selected.Cells)
                {
                    int index = c.Row.Index;
                    // 重複チェック
                    if (reslut.Count(q => q.Key == c.Column.Key) <= 0)
                    {
                        // Each column is kept once, in the order its first cell appears in the
                        // selection.
                        reslut.Add(c.Column);
                    }
                }
            }
            catch (Exception ex)
            {
                LoggerWrap.Warning(ex.Message, ex.StackTrace);
            }

            return reslut;
        }

        /// <summary>
        /// 指定したリスト内の文字列を区切り文字で分割した際の配列要素が同じであれば同じカウントとする
        /// </summary>
        /// <param name="columns"></param>
        private int getCountSplitColumns(List<UltraGridColumn> columns)
        {
            List<string> keyFrag = new List<string>();
            foreach (UltraGridColumn column in columns)
            {
                var _keys = column.Key.Split('_');
                // Only the text after the last underscore counts, so keys differing only in their
                // prefix collapse to one value.
                var _key = _keys[_keys.Length - 1];
                if (keyFrag.IndexOf(_key) < 0)
                {
                    keyFrag.Add(_key);
                }
            }
            return keyFrag.Count;
        }

        /// <summary>
        /// グリッドのセルに貼り付けるデータをセットする。
        /// </summary>
        /// <param name="grid">対象のグリッド</param>
        /// <param name="row">対象の行</param>
        /// <param name="column">対象の列</param>
        /// <param name="value">対象セルに貼り付けるデータ</param>
        protected override void SetCellPastData(UltraGrid grid, int row, UltraGridColumn column, string value)
        {
            string key = column.Key;
            UltraGridCell cell = grid.Rows[row].Cells[key];

            // Three gates apply before writing: the cell's activation, numeric text, and the
            // column's activation. A non-numeric value is dropped silently.
            if (cell.Activation != Activation.AllowEdit)
            {
                return;
            }

            this.IsColumnsSelectedCells(grid, false);

            // 数値以外は貼り付けない
            if (!value.IsNumeric())
            {
                return;
            }

            if (cell.Column.CellActivation != Activation.AllowEdit)
            {
                return;
            }


            // Written through SetValue with undo; during a paste _isUseValidation is false, so no
            // day rule is checked.
            cell.SetValue(value, true);
        }

        /// <summary>
        /// グリッドに対し複数セル貼り付けを実行する
        /// </summary>
        /// <param name="directValue">コピー済値</param>
        protected override void PastMultiSelectedCellsOfGrid(UltraGrid grid, string directValue, bool isPerfectScore)
        {
            string strCopyValues = string.Empty; // クリップボードデータ格納用
            string newLineChar = Environment.NewLine; // 改行文字格納用
            string[,] setCellInfoOfClipBoard = null; // クリップボードの行・列情報格納用
            // Validation stays off for the whole paste and is restored in finally, so pasted
            // numbers skip the cross-column rules; only the numeric and activation checks in
            // SetCellPastData remain.
            this._isUseValidation = false;


            try
            {
                if (!object.Equals(grid.ActiveCell, null))
                {
                    //ダイレクト貼り付けかどうか
                    bool isDirect = false;
                    // クリップボードからの貼り付け

                    if (Clipboard.ContainsText() || directValue != null)
                    {
                        //データ取得
                        if (directValue == null)
                        {
                            // directValue is used when given; otherwise clipboard text is read.
                            // With neither, a message is shown and nothing changes.
                            strCopyValues = Clipboard.GetText();
                        }
                        else
                        {
                            strCopyValues = directValue;
                            isDirect = true;
                        }

                        // 行・列情報をセット（クリップボードに保存されているデータを１行ごとに配置、「列」はTSVをsplitして格納）
                        setCellInfoOfClipBoard = this.ParseCSVToArray(strCopyValues, '\t', isDirect);
                    }
                    else // クリップボード上にデータがない場合
                    {
                        this.ShowNotifyErrorMessage("コピーされたデータがありません");

                        return;
                    }


                    // A selected active cell pastes over the selection, or downward from it when
                    // exactly one cell qualifies. An unselected active cell receives the whole
                    // text as one value.
                    if (grid.ActiveCell.Selected)
                    {
                        //選択されている列のキーを文字列分割
                        List<UltraGridColumn> selectedColumns = this.GetColmunsFilterSelectedCell(this.GetColumnsSelectedCells(grid)).ToList();
                        //選択されている文字列で対象のセルチェック
                        int rowSplitNum = this.getCountSplitColumns(selectedColumns);

                        //①次に処理対象とする列の抽出
                        List<UltraGridCell> condCells = new List<UltraGridCell>();

                        //選択セルのうち処理対象の列のセルのみをデータ配列に載せる
                        foreach (UltraGridCell c in grid.Selected.Cells)
                        {
                            // 現在の選択cellが「処理対象条件：condColmuns」に該当するかどうかを判定する
                            if (selectedColumns.FirstOrDefault(q => q.Key == c.Column.Key) != null)
                            {
                                condCells.Add(c);
                            }
                        }
                        // The product checked below is 1 exactly when one column qualifies and one
                        // cell of it is selected.
                        int selCols = condCells.Count / rowSplitNum;
                        int clipRows = 0;
                        int clipCols = 0;
                        //選択可能なデータが存在しない場合は実行しない
                        if (setCellInfoOfClipBoard == null)
                            return;

                        // A null parse result ends the paste before any cell changes; the
                        // clipboard's column count limits how many values each line supplies.
                        clipRows = setCellInfoOfClipBoard.GetLength(0);
                        clipCols = setCellInfoOfClipBoard.GetLength(1);

                        if (rowSplitNum * selCols == 1)
                        {
                            List<string> keyUnderNote = new List<string>();
                            List<UltraGridCell> condCellsForSplit = new List<UltraGridCell>();
                            //表記項目の下まで選択対象として取得して置く
                            if (grid.ActiveCell.Column.CellActivation != Activation.Disabled)
                            {
                                // From a single cell the paste spreads downward. For each row from
                                // the active one to the last, the logic returns the column keys in
                                // the active column's range, and each existing cell is collected;
                                // missing keys are only logged.
                                string targetColumnKey = grid.ActiveCell.Column.Key;
                                var startRow = grid.ActiveCell.Row.Index;
                                for (int row = startRow; row < grid.Rows.Count(); row++)
                                {
                                    //月名と備考のみそれぞれの月名の所属を調べて列選択を行う
                                    keyUnderNote = this.HyokaSyukketuItiranLogic.GetColumnKeyOfGridRange(startRow == row, grid.ActiveCell.Column.Key, this.GetCacheOfGakkiData, this._CurrentSettingValues);

                                    foreach (string key in keyUnderNote)
                                    {
                                        try
                                        {
                                            condCellsForSplit.Add(grid.Rows[row].Cells[key]);
                                        }
                                        catch (Exception exc)
                                        {
                                            LoggerWrap.Warning(exc.Message, exc.StackTrace);
                                        }
                                    }
                                }

                                // The columns found on the starting row set the line width, so
                                // each clipboard line fills one row's set of columns.
                                selectedColumns = new List<UltraGridColumn>();
                                foreach (UltraGridCell cell in condCellsForSplit.Where(q => q.Row.Index == startRow).ToList())
                                {
                                    selectedColumns.Add(cell.Column);
                                }
                                //選択されている文字列で対象のセルチェック
                                rowSplitNum = this.getCountSplitColumns(selectedColumns);


                                int min = grid.ActiveCell.Row.Index;
                                int max = condCellsForSplit[condCellsForSplit.Count() - 1].Row.Index;
                                if (min > max)
                                {
                                    max = grid.Selected.Cells[0].Row.Index;
                                    min = grid.Selected.Cells[grid.Selected.Cells.Count - 1].Row.Index;
                                }

                                int rey = 0;
                                int rex = 0;
                                // Cells are filled row by row. Clipboard values beyond the line
                                // width are ignored, and cells beyond the clipboard's column count
                                // keep their values.
                                foreach (UltraGridCell c in condCellsForSplit.OrderBy(i => i.Row.Index).ToList())
                                {
                                    if (rex == rowSplitNum)
                                    {
                                        rex = 0;
                                        rey++;
                                    }
                                    if (clipCols > rex)
                                    {
                                        string value = setCellInfoOfClipBoard[rey, rex];
                                        this.SetCellPastData(grid, c.Row.Index, c.Column, value);
                                    }
                                    rex++;
                                }
                            }
                            int _se = condCellsForSplit.Count();
                        }
                        else//選択セル数が1以下でなかったら通常のペースト
                        {
                            int min = grid.Selected.Cells[0].Row.Index;
                            int max = grid.Selected.Cells[grid.Selected.Cells.Count - 1].Row.Index;
                            if (min > max)
                            {
                                max = grid.Selected.Cells[0].Row.Index;
                                min = grid.Selected.Cells[grid.Selected.Cells.Count - 1].Row.Index;
                            }

                            int _y = 0;
                            int _x = 0;
                            // A multi-cell selection is filled like the copy layout: the n-th
                            // group of rowSplitNum cells, in row order, takes clipboard line n.
                            foreach (UltraGridCell c in condCells.OrderBy(i => i.Row.Index).ToList())
                            {
                                if (_x == rowSplitNum)
                                {
                                    _x = 0;
                                    _y++;
                                }
                                if (clipCols > _x)
                                {
                                    string value = setCellInfoOfClipBoard[_y, _x];
                                    this.SetCellPastData(grid, c.Row.Index, c.Column, value);
                                }
                                _x++;
                            }
                        }
                    }
                    else
                    {
                        if (isPerfectScore)
                        {
                            // With isPerfectScore, the active column's header caption is pasted
                            // instead of the clipboard text.
                            strCopyValues = grid.DisplayLayout.Bands[0].Columns[grid.ActiveCell.Column.Key].Header.Caption;
                        }
                        this.SetCellPastData(grid, grid.ActiveCell.Row.Index, grid.ActiveCell.Column, strCopyValues);
                    }
                    // Runs after whichever paste path was taken, as long as there was an active
                    // cell.
                    this.ReChangeFontColorOfABC(grid);
                }
            }
            catch (Exception exp)
            {
                LoggerWrap.Warning(exp.Message, exp.StackTrace);
            }
            finally
            {
                // Restored on every exit, including the early returns for missing data.
                this._isUseValidation = true;
            }
        }

        /// <summary>
        /// グリッドに対し複数セル削除を実行する
        /// </summary>
        protected override void DeleteMultiSelectedCellsOfGrid(UltraGrid grid)
        {
            try
            {
                // Only visible AllowEdit day columns in the selection are cleared; each cell is
                // blanked through SetValue with undo.
                List<UltraGridColumn> condColmuns = this.GetColmunsFilterSelectedCell(this.GetColumnsSelectedCells(grid)).Where(q => q.CellActivation == Activation.AllowEdit).ToList();
                foreach (UltraGridCell cell in grid.Selected.Cells)
                {
                    if (condColmuns.FirstOrDefault(q => q.Key == cell.Column.Key) != null)
                    {
                        UltraGridCell targtCell = grid.Rows[cell.Row.Index].Cells[cell.Column.Index];
                        targtCell.SetValue(System.DBNull.Value, true);
                    }
                }
            }
            catch (Exception exp)
            {
                LoggerWrap.Warning(exp.Message, exp.StackTrace);
            }
        }
        #endregion 操作

        #region 自動コードで生成された
        /// <summary>
        /// 使用されている資源をすべてクリーンアップします。
        /// </summary>
        /// <param name="disposing">マネージ リソースが破棄される場合 true、破棄されない場合は false です。</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (this.components != null))
            {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }

        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// デザイナー サポートに必要なメソッドです。このメソッドの内容を
        /// コード エディターで変更しないでください。
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
        }
        #endregion
    }
}
