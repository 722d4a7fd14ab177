/*
 * Runs a two-grid editor. The left grid shows one row per pupil from dtJidoData, and the right
 * grid shows dtDoutoku, where only columns whose key ends in "_99" (plus any HEAD columns) stay
 * editable. Left and right navi events drive the work: reloads (InitializeLoadData, then
 * SetupGrid, then LoadGridData), saving through a TransactionScope, printing, Excel and C4th
 * export, text replacement and sentence pasting. Entered text is checked against per-column limits
 * from customConfigXML, or INPUT_MAX_LENGTH when none is configured. IsEdit is set by cell updates
 * and decides when a save prompt appears. InitializeControl must run before SetupGrid, because
 * SetupGrid builds its columns from customConfigXML.
 */
using Infragistics.Win.UltraWinGrid;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Windows.Forms;
using quateto.TsuchihyoInput.Logics;
using zaltaZo.Data.Enums;
using quateto.TsuchihyoInput.Controls.Main.Navi;
using quateto.Common.Controls.Main.Navi;
using quateto.TsuchihyoInput.Reports;
using Infragistics.Documents.Excel;
using zaltaZo.Data.Entities;
using System.Transactions;
using zaltaZo.Data.Constants;
using zaltaZo.Base.Extensions;
using zaltaZo.Common.Utils;
using zaltaZo.TsuchihyoInput.Logics;
using quateto.Common.Forms;
using GrapeCity.ActiveReports;
using GrapeCity.ActiveReports.Document;
using System.Drawing.Printing;
using PageSettings = System.Drawing.Printing.PageSettings;
using System.Xml.Linq;
using System.Linq;
using quateto.Common.Misc;

namespace quateto.TsuchihyoInput.Controls.Main.Sub
{
    /// <summary>
    /// 評価（道徳要録一覧）の入力を行うコントロールです。
    /// </summary>
    public class HyokaDoutokuYourokuItiran : HyokaGakusyuBaseForExcelOutput
    {
        #region 定数

        /// <summary>
        /// Tileテキスト
        /// </summary>
        private const string TITLE = "道徳(要録一覧)";

        /// <summary>
        /// 置換件数0件時のウィンドウに表示するメッセージ
        /// </summary>
        private const string NOT_REPLACE_MESSAGE = "置換対象がありませんでした。";

        /// <summary>
        /// 置換件数が0件以上時のウィンドウに表示するメッセージ
        /// </summary>
        private const string REPLACE_COUNT_MESSAGE = "{0}件の置換を行いました。";

        /// <summary>
        /// タイトル情報の表示項目
        /// </summary>
        private const int TEST_OTHER_CD = 1;

        /// <summary>
        /// 左グリッドの横幅
        /// </summary>
        private const int LEFT_GRID_WIDTH = 152;

        /// <summary>
        /// 列キーの区切り文字
        /// </summary>
        private const char INDEX_DELIMITER = '_';

        /// <summary>
        /// グリッド左方向表示位置
        /// </summary>
        private const int GRID_LEFT_POSITION = 4;

        /// <summary>
        /// グリッド上方向表示位置
        /// </summary>
        private const int GRID_TOP_POSITION = 0;

        /// <summary>
        /// グリッド横幅の調整値（左側）
        /// </summary>
        private const int LEFT_RIGHT_SPACE_OFFSET = -2;

        /// <summary>
        /// グリッド横幅の調整値（右側）
        /// </summary>
        private const int RIGHT_SPACE_OFFSET = 4;

        /// <summary>
        /// グリッド縦幅の調整値
        /// </summary>
        private const int BOTTOM_SPACE_OFFSET = 1;

        #region 観点評価グリッドで道徳性に係る成長の様子、及び学習状況の評価を表す文章が複数行入力できるように修正

        /// <summary>
        /// テスト区分
        /// </summary>
        private const int TASSEI_TEST_TYPE = 22;

        #endregion
        #region ひらがな、漢字混在状態でコピー&貼り付けを行うと1マスにしかペーストされない現象

        /// <summary>
        /// Limit entries read from customConfigXML in InitializeControl.
        /// _IsEffectiveGridActiveValue looks them up by column key with "_99" removed. The list
        /// stays null until InitializeControl runs successfully.
        /// </summary>
        private List<ValidateData> validateData;

        /// <summary>
        /// 入力可能な文字上限数
        /// </summary>
        const int INPUT_MAX_LENGTH = 400;

        #endregion

        #endregion

        /// <summary>
        /// 右側のナビをキャストした値です。
        /// </summary>
        private RightNaviHyoka rightNavi;

        /// <summary>
        /// 道徳（要録一覧）のロジックです。
        /// </summary>
        private HyokaDoutokuYourokuItiranLogic HyokaDoutokuYourokuItiranLogic = new HyokaDoutokuYourokuItiranLogic(zaltaZo.Data.Enums.BLCLSID.HyokaDoutokuYourokuItiranLogic);

        #region 道徳（要録）やったら開くと１行目固定ウィンドウが表示される

        /// <summary>
        /// Source of the left grid. LoadGridData rebuilds it from the pupil cache each time, and
        /// its row order must match dtDoutoku, because the highlight handlers use the right grid's
        /// row index on ugdLeft.
        /// </summary>
        private DataTable dtJidoData;
        /// <summary>
        /// Filled by InitializeLoadData and refreshed after each successful save. In this control
        /// it is read only by CopyGakkiAllToYouroku.
        /// </summary>
        private List<JidoSidoTuutiData> jidoSidoTuutiData;
        #endregion

        /// <summary>
        /// Settings XML fetched with code "503" in InitializeControl. It is used to build the grid
        /// columns in SetupGrid, to derive validateData, and as the report's CustomSettingXML when
        /// printing.
        /// </summary>
        private XElement customConfigXML;

        /// <summary>
        /// Container created by InitializeComponent and disposed in Dispose(bool) when disposing is
        /// true.
        /// </summary>
        private System.ComponentModel.IContainer components = null;


        #region プロパティ


        /// <summary>
        /// Right-grid source. Edits reach it through the BindingSource. SaveData passes this same
        /// table to SetDoutokuData, and the C4th command copies it before reshaping the copy.
        /// </summary>
        private DataTable dtDoutoku { get; set; }


        /// <summary>
        /// 印刷用のデータテーブルを取得する
        /// </summary>
        private DataTable dtDoutokuForPrint { get; set; }

        #endregion

        #region メソッド

        #region コンストラクタ

        /// <summary>
        /// 評価（道徳）入力のクラスのインスタンスを初期化します。
        /// </summary>
        public HyokaDoutokuYourokuItiran(LeftNavi uctlLeftNavi, RightNaviHyoka uctlRightNavi)
        {
            this.HyokaDoutokuYourokuItiranLogic = new HyokaDoutokuYourokuItiranLogic(zaltaZo.Data.Enums.BLCLSID.HyokaDoutokuYourokuItiranLogic);

            InitializeComponent();

            this._useCacheModeType = CACHE_MODE_TYPE.TSUCHIHYO;

            this._GridCellClickAction = CellClickAction.Default;
            this.IsUnderDevelopmentFunc = false;
            this.TitleName = "道徳（要録一覧）";
            this._leftNavi = uctlLeftNavi;
            this.rightNavi = uctlRightNavi;

            #region ナビ情報修正

            // Same code that InitializeControl passes to GetYourokuReportSettingXML, so the navi
            // and the loaded settings refer to the same page.
            this.rightNavi.subPageCode = 503;
            
            #endregion

            #region ひらがな、漢字混在状態でコピー&貼り付けを行うと1マスにしかペーストされない現象

            // Turns on the mode that GetConvertSelectedCellsToTSVData reads as
            // isUsePastMultiLineMode. In that mode each copied value is quoted, so text containing
            // line breaks survives as one cell.
            base.SetIsUsePastMultiLineMode(true);
            #endregion

            // Created empty here. InitializeRightNavi fills it with the copy, past and del items
            // that ContexMenuOfGrid_ItemClicked switches on.
            this.GridContextMenuStrip = new ContextMenuStrip();
            // One dialog instance per control. Printout hands it to FrmNonePrintRangePage on every
            // print, so each print run uses the same PrintDialog object.
            this._PrintDialog = new PrintDialog();

            #region イベント

            // All handlers are attached only in this constructor. The parameterless constructor
            // wires no events and sets no navis, so a control built that way reacts to nothing.
            base.Resize += new EventHandler(this.OnResize);
            base.LeftNaviChanged += new EventHandler(this.OnLeftNaviChanged);
            base.RightNaviChanged += new EventHandler(this.OnRightNaviChanged);
            base.UpdateData += new EventHandler(this.OnUpdateData);
            ugdLeft.AfterRowRegionScroll += new RowScrollRegionEventHandler(ugdLeft_AfterRowRegionScroll);
            #region 道徳（要録一覧）新Navi適応

            ugdLeft.AfterCellActivate += new EventHandler(ugdLeft_AfterCellActivate);
            #endregion
            ugdRight.KeyPress += new KeyPressEventHandler(this.ugd_KeyPress);
            ugdRight.KeyDown += new KeyEventHandler(this.ugd_KeyDown);
            // InitializeRow is where the non-"_99" columns are locked. CheckIsOfYouroku and the
            // length check rely on that lock to tell editable cells apart.
            ugdRight.InitializeRow += new InitializeRowEventHandler(this.ugdRight_InitializeRow);
            ugdRight.Enter += new EventHandler(this.ugdRight_Enter);
            ugdRight.AfterRowRegionScroll += new RowScrollRegionEventHandler(ugdRight_AfterRowRegionScroll);
            #region 道徳（要録一覧）新Navi適応

            ugdRight.AfterCellActivate += new EventHandler(ugdRight_AfterCellActivate);
            #endregion
            // AfterCellUpdate sets IsEdit, CellChange checks length while typing, and the Before
            // activate and deactivate pair adds and removes the row and column highlight.
            ugdRight.AfterCellUpdate += new CellEventHandler(this.ugdRight_AfterCellUpdate);
            ugdRight.CellChange += new CellEventHandler(this.ugdRight_CellChange);
            ugdRight.BeforeCellActivate += new CancelableCellEventHandler(this.ugdRight_BeforeCellActivate);
            ugdRight.BeforeCellDeactivate += new CancelEventHandler(this.ugdRight_BeforeCellDeactivate);
            ugdRight.MouseDown += new MouseEventHandler(this.DoMouseDown_ContextMenuStrip);
            ugdRight.DoubleClickCell += new DoubleClickCellEventHandler(this.DoDoubleClickCell_EnterEditMode);
            #endregion
        }

        /// <summary>
        /// 評価（道徳）入力のクラスのインスタンスを初期化します。
        /// </summary>
        public HyokaDoutokuYourokuItiran()
        {

        }
        #endregion

        /// <summary>
        /// 評価（道徳）入力の初期化を行います。
        /// </summary>
        public override void InitializeControl()
        {
            // Exceptions here are logged and shown, not rethrown, so InitialaizeClassControl still
            // goes on to the navis even if customConfigXML or validateData could not be loaded.
            try
            {
                pnlSubControl.Visible = false;
                ugdLeft.Dock = ugdRight.Dock = System.Windows.Forms.DockStyle.None;
                base.InterruptMode = false;

                #region ナビ情報修正

                // TEST_OTHER_CD is the only title item. MakeTitleInfo reads this array here and
                // again on every left navi change.
                base._TitleInfoItems = new int[] { TEST_OTHER_CD };

                #endregion

                // Every later step in this method reads _CurrentSettingValues, so it must be
                // filled first.
                base.SetCurrentSettingValues();
                #region 文例モードにif要素が無い

                // Set after SetCurrentSettingValues. The sentence windows later receive
                // _CurrentSettingValues, for example through ShowTuutiBunreiWindow.
                _CurrentSettingValues.BunreiUserType = BUNREI_USE_TYPE.DOUTOKU;
                #endregion
                base.UpdateTitle(this.TitleName, base.MakeTitleInfo(_TitleInfoItems));
                
                
                base.UpdateDataLockSymbol(this.HyokaDoutokuYourokuItiranLogic.GetDataLockList(this._CurrentSettingValues.DataLock));

                #region 道徳（要録一覧）新規設定項目追加制御対応

                // The page code must stay "503" to match rightNavi.subPageCode set in the
                // constructor.
                customConfigXML = this.HyokaDoutokuYourokuItiranLogic.GetYourokuReportSettingXML("503", _CurrentSettingValues);

                #endregion

                #region ひらがな、漢字混在状態でコピー&貼り付けを行うと1マスにしかペーストされない現象 
                // If the settings XML failed to load, this call receives whatever customConfigXML
                // held before, which is null on first load.
                validateData = this.HyokaDoutokuYourokuItiranLogic.GetValidateInputLength(customConfigXML);
                #endregion

            }
            catch (Exception ex)
            {
                LoggerWrap.Error(ex.Message, ex.StackTrace);
                base.ShowExceptionMessage(ex);
            }
        }



        /// <summary>
        /// コントロールで使用している左ナビの表示初期化を行います。
        /// </summary>
        public override void InitializeLeftNavi()
        {
            #region ナビ情報保持の修正

            // When IsUnderDevelopmentFunc is true the left navi is left as it is. The constructor
            // sets it false, so this normally runs.
            if (!this.IsUnderDevelopmentFunc)
            {
                #region 道徳（要録一覧）新Navi適応

                // suspendMode brackets the visibility changes, which leaves only the class list
                // and the yearly/term list box active.
                this._leftNavi.suspendMode = true;
                this._leftNavi.HideTangenListBox = true;
                this._leftNavi.InitTangenListBox();
                this._leftNavi.grdGakunen.Visibility = System.Windows.Visibility.Collapsed;
                this._leftNavi.grdClass.Visibility = System.Windows.Visibility.Visible;
                this._leftNavi.grdKyoka.Visibility = System.Windows.Visibility.Collapsed;
                this._leftNavi.grdGakki.Visibility = System.Windows.Visibility.Collapsed;
                this._leftNavi.grdTangen.Visibility = System.Windows.Visibility.Collapsed;
                this._leftNavi.grdJido.Visibility = System.Windows.Visibility.Collapsed;
                this._leftNavi.HasNenkanGakkiListBox(true);
                this._leftNavi.suspendMode = false;
                // Called after suspendMode is cleared, so it runs with the navi's events live
                // again.
                this._leftNavi.ResetGakunenOfCurrentClass();
                #endregion
            }
            #endregion
        }

        /// <summary>
        /// コントロールで使用している右ナビの表示初期化を行います。
        /// </summary>
        public override void InitializeRightNavi()
        {
            #region 道徳（要録一覧）新Navi適応

            //右ナビの更新中はイベントを抑止します。
            rightNavi.suspendMode = true;

            #region 表示整理

            // The navi is reset first, and each button's visibility is then set explicitly for
            // this page.
            rightNavi.InitializeRightNavi();
            rightNavi.fncSave.Visibility = System.Windows.Visibility.Visible;
            rightNavi.fncPrint.Visibility = System.Windows.Visibility.Visible;
            rightNavi.fncReturn.Visibility = System.Windows.Visibility.Collapsed;
            rightNavi.fncInputType.Visibility = System.Windows.Visibility.Visible;
            rightNavi.fncReadBunrei.Visibility = System.Windows.Visibility.Visible;
            rightNavi.fncReadCustomBunrei.Visibility = System.Windows.Visibility.Visible;
            rightNavi.fncAddBunreiAll.Visibility = System.Windows.Visibility.Collapsed;
            rightNavi.fncAddBunreiSelect.Visibility = System.Windows.Visibility.Collapsed;
            rightNavi.fncOutputExcel.Visibility = System.Windows.Visibility.Visible;
            rightNavi.fncOutputC4th.Visibility = System.Windows.Visibility.Visible;

            rightNavi.fncGridControl.Visibility = System.Windows.Visibility.Visible;
            rightNavi.fncSettei.Visibility = System.Windows.Visibility.Visible;
            rightNavi.btnCopyData.Visibility = System.Windows.Visibility.Collapsed;
            rightNavi.btnClearData.Visibility = System.Windows.Visibility.Collapsed;
            rightNavi.btnFromEmpty.Visibility = System.Windows.Visibility.Visible;
            rightNavi.btnSmallPastData.Visibility = System.Windows.Visibility.Collapsed;
            rightNavi.btnReplaceText.Visibility = System.Windows.Visibility.Visible;
            rightNavi.fncCopyGakkiAllToYouroku.Visibility = System.Windows.Visibility.Visible;
            rightNavi.fncCursor.Visibility = System.Windows.Visibility.Collapsed;
            rightNavi.fncDispGakkiAll.Visibility = System.Windows.Visibility.Visible;
            #endregion

            // InitializeControl sets InterruptMode to false, so after InitialaizeClassControl the
            // return button stays hidden unless InterruptMode is set to true in between.
            if (base.InterruptMode)
            {
                rightNavi.fncReturn.Visibility = System.Windows.Visibility.Visible;
            }

            // 入力形態
            rightNavi.rbtnInputType_1.Content = "個人別";
            rightNavi.rbtnInputType_2.Content = "一覧表";
            // Input type 4 is preselected, while only types 1 and 2 get captions here.
            rightNavi.rbtnInputType_4.IsChecked = true;

            // ボタン
            rightNavi.btnCopyData.Content = "コピー";
            rightNavi.btnClearData.Content = "貼り付け";
            rightNavi.btnFromEmpty.Content = "元に戻す";

            //処理の最後で右ナビの更新中の抑止フラグを元に戻します。
            rightNavi.suspendMode = false;
            #endregion

            #region 右クリックメニューの作成

            // The NAME values "copy", "past" and "del" are the keys switched on in
            // ContexMenuOfGrid_ItemClicked. Renaming one here requires the same change there.
            var contexItems = new ContextMenuItems[]
            {
                new ContextMenuItems{NAME = "copy", TEXT = "コピー", IS_USE = true},
                new ContextMenuItems{NAME = "past", TEXT = "貼り付け", IS_USE = true},
                new ContextMenuItems{NAME = "del", TEXT = "削除", IS_USE = true}
            };

            this.CreateContexMenuOfGrid(contexItems.ToList());

            #endregion
        }

        /// <summary>
        /// コントロールの初期化を行います。
        /// </summary>
        public override void InitialaizeClassControl()
        {
            // Order matters: InitializeControl loads settings and the config XML, and only then
            // are the left and right navis laid out.
            try
            {
                this.InitializeControl();
                this.InitializeLeftNavi();
                this.InitializeRightNavi();
            }
            catch (Exception ex)
            {
                LoggerWrap.Error(ex.Message, ex.StackTrace);
                base.ShowExceptionMessage(ex);
            }
        }

        /// <summary>
        /// コントロールに読み込むデータの初期化を行います。
        /// </summary>
        protected override void InitializeLoadData()
        {
            try
            {
                #region 道徳（要録）やったら開くと１行目固定ウィンドウが表示される
                // Reads from the cached data through GetCacheOfDoutokuData. SaveData repeats this
                // same call after refreshing the cache, so the copy-to-record command sees saved
                // text.
                jidoSidoTuutiData = this.HyokaDoutokuYourokuItiranLogic.GetJidoSidoTuutiData(this.GetCacheOfDoutokuData, this._CurrentSettingValues);
                #endregion
            }
            catch (Exception ex)
            {
                LoggerWrap.Error(ex.Message, ex.StackTrace);
                base.ShowExceptionMessage(ex);
            }
        }

        /// <summary>
        /// グリッドデータを取得前に実行する処理を記述します。
        /// </summary>
        protected override void PreLoadData()
        {
        }

        /// <summary>
        /// グリッドのデータの初期化を行います。
        /// </summary>
        protected void InitializeGridData()
        {
        }

        /// <summary>
        /// このコントロールで作成するグリッドの配列を取得します。
        /// </summary>
        /// <value>グリッドの配列を返します。</value>
        protected override UltraGrid[] FormGrids
        {
            get
            {
                // A new array is returned on each get, holding the left grid first and the right
                // grid second.
                return new UltraGrid[] { this.ugdLeft, this.ugdRight };
            }
        }

        /// <summary>
        /// 評価（道徳）のグリッドの初期化を行います。
        /// </summary>
        protected override void SetupGrid()
        {
            #region グリッド前処理を整理してください。

            // Base setup runs first. Then both grids are unbound before their bands are rebuilt,
            // so SetupGrid must always be followed by LoadGridData to rebind them.
            // OnLeftNaviChanged and command 107 both follow that order.
            base.SetupGrid();
            #endregion

            ugdLeft.DataSource = null;
            ugdRight.DataSource = null;

            // Scale is applied before the columns are added, which lets the column widths below,
            // and so CardWidthResolved, follow the current scale.
            this.HyokaDoutokuYourokuItiranLogic.SetScaleOfGrid(this._CurrentSettingValues);

            
            var leftBand = this.ugdLeft.DisplayLayout.Bands[0];

            leftBand.RowLayoutStyle = RowLayoutStyle.ColumnLayout;

            //ugdLeftの列を初期化する。
            this.HyokaDoutokuYourokuItiranLogic.AddDataColumnLeft(
                leftBand, 
                null,
                false, 
                false, 
                customConfigXML,
                _CurrentSettingValues);

            #region 道徳（要録）,道徳（要録一覧）で左側グリッド幅をピッタリ目にする

            // Two pixels are added to the band's card width. For example, a CardWidthResolved of
            // 150 gives a grid 152 wide. OnResize reuses this stored width.
            _ugdLefWidth = leftBand.CardWidthResolved + 2;//左右の罫線分を考慮

            #endregion

            #region 道徳（要録一覧）横スクロールバーが表示されるのを修正してください。

            ugdLeft.DisplayLayout.Scrollbars = Scrollbars.Default;
            #endregion
            #region 道徳（要録一覧）行が5行以下だと罫線が表示されない現象

            ugdLeft.DisplayLayout.EmptyRowSettings.ShowEmptyRows = true;
            #endregion

            ugdLeft.Left = GRID_LEFT_POSITION;
            ugdLeft.Top = GRID_TOP_POSITION;
            #region 道徳（要録一覧）縦スクロールバーが表示されるのを修正してください。

            // Fills the panel height less BOTTOM_SPACE_OFFSET. For example, a 600 px panel gives a
            // 599 px grid, and ugdRight copies this height below.
            this.ugdLeft.Height = this.pnlSubBody.Height - BOTTOM_SPACE_OFFSET;
            #endregion

            #region 道徳（要録一覧）横スクロールバーが表示されるのを修正してください。

            ugdLeft.Width = _ugdLefWidth;
            #endregion


            // The right band gets the same column-layout style and is filled from the same config
            // XML as the left band.
            var rightBand = this.ugdRight.DisplayLayout.Bands[0];

            rightBand.RowLayoutStyle = RowLayoutStyle.ColumnLayout;

            //ugdRightの列を初期化する。
            this.HyokaDoutokuYourokuItiranLogic.AddDataColumnRight(
                rightBand,
                null,
                false,
                false,
                customConfigXML,
                _CurrentSettingValues);


            #region ポップアップ表示非対応のテキストボックスへの対応

            // Cell tooltips are hidden for the right grid.
            ugdRight.DisplayLayout.Override.TipStyleCell = TipStyle.Hide;
            #endregion

            #region 観点道徳系列：行が5行以下だと罫線が表示されない

            ugdRight.DisplayLayout.EmptyRowSettings.ShowEmptyRows = true;
            #endregion
            ugdRight.Top = ugdLeft.Top;
            // Example with a panel 800 wide and a left grid 152 wide: Left is 4+152-2=154 and
            // Width is 800-152-4+2-4=642. The right grid then overlaps the left one by 2 px and
            // ends 4 px short of the panel's right edge. OnResize repeats both formulas.
            ugdRight.Left = GRID_LEFT_POSITION + ugdLeft.Width + LEFT_RIGHT_SPACE_OFFSET;
            ugdRight.Width = this.pnlSubBody.Width - ugdLeft.Width - GRID_LEFT_POSITION - LEFT_RIGHT_SPACE_OFFSET - RIGHT_SPACE_OFFSET;
            ugdRight.Height = this.ugdLeft.Height;

            this.ugdRight.DisplayLayout.Override.CellDisplayStyle = CellDisplayStyle.FullEditorDisplay;
            // Extended cell selection lets the user select several cells. The copy, paste and
            // delete helpers then work on grid.Selected.Cells.
            SetupDisplayLayoutCellSelectMode(this.ugdRight, CellClickAction.CellSelect, SelectType.Extended);

        }

        /// <summary>
        /// グリッドにデータを読み込みます。
        /// </summary>
        /// <returns>成功した場合は<c>true</c>、失敗した場合は<c>false</c>を返します。</returns>
        protected override bool LoadGridData()
        {
            #region 道徳（要録）やったら開くと１行目固定ウィンドウが表示される

            try
            {
                // Both tables come from the caches. The last argument of CreateDoutokuForGridData
                // is false here and true in PrintLoadData, which builds a separate table for the
                // report.
                this.dtJidoData = this.HyokaDoutokuYourokuItiranLogic.GetJidoData(this.GetCacheOfJidoData, this._CurrentSettingValues);
                this.ugdLeft.DataSource = new BindingSource(this.dtJidoData, null);

                this.dtDoutoku = this.HyokaDoutokuYourokuItiranLogic.CreateDoutokuForGridData(this.GetCacheOfDoutokuData, this.GetCacheOfJidoData, this._CurrentSettingValues, false);

                this.ugdRight.DataSource = new BindingSource(dtDoutoku, null);
                // Hyphenation is applied after binding, since it works on the bound right grid.
                base.SetGridHyphenation(ugdRight);
            }
            catch (Exception ex)
            {
                LoggerWrap.Error(ex.Message, ex.StackTrace);
                // Failures are wrapped and rethrown, so this method never returns false. Callers
                // such as OnLeftNaviChanged do not check its result.
                throw new ApplicationException("道徳グリッドデータの初期化に失敗しました。", ex);
            }

            #endregion

            return true;
        }


        /// <summary>
        /// 印刷用データ取得します
        /// </summary>
        private void PrintLoadData()
        {
            try
            {
                // A failure is only logged, so dtDoutokuForPrint keeps its previous value (null
                // before the first success). PreviewPrint then binds the report to that value.
                this.dtDoutokuForPrint = this.HyokaDoutokuYourokuItiranLogic.CreateDoutokuForGridData(this.GetCacheOfDoutokuData, this.GetCacheOfJidoData, this._CurrentSettingValues, true);
            }
            catch (Exception ex)
            {
                LoggerWrap.Warning(ex.Message, ex.StackTrace);
            }
        }


        /// <summary>
        /// データを保存します。
        /// </summary>
        /// <returns>結果を返します</returns>
        protected override bool SaveData()
        {
            return this.SaveData(true);
        }


        /// <summary>
        /// データを保存します。
        /// </summary>
        /// <returns>結果を返します</returns>
        protected override bool SaveData(bool messageDisp)
        {
            // Steps run in this order: base pre-save, PreSave (no active or selected cells),
            // connect, write dtDoutoku, commit, then a length check and a cache refresh. The
            // method returns true only when SetDoutokuData reports ProcessingSuccess and nothing
            // throws.
            bool isSuccess = false;
            try
            {
                //登録前処理呼び出し
                base.PreSaveData();

                PreSave();

                // Connect and SetDoutokuData run inside the scope. doCommit is called only on
                // ProcessingSuccess, and on any other result the scope is disposed without it.
                using (var scope = new TransactionScope())
                {
                    _dcOfTsuchi.Connect(false);
                    ResultEnumStatus resultEnum = this.HyokaDoutokuYourokuItiranLogic.SetDoutokuData(_dcOfTsuchi, dtDoutoku, this._CurrentSettingValues);
                    if (resultEnum == ResultEnumStatus.ProcessingSuccess)
                    {
                        base.doCommit(scope, false);
                        #region 評価：道徳：DBエラー回避のため、備考の入力制限数の入力を行ってください。　
                        string messageWork = string.Empty;
                        // The length check runs after the commit with its messages turned off.
                        // Over-limit text is therefore already saved, and its message is appended
                        // to the success notice. If the check fails with an empty message, no
                        // notice is shown.
                        if (this._ValidateSaveData(false, ref messageWork))
                        {
                            this.ShowNotifyInformationMessage("正常に登録しました");
                        }
                        else if (!string.IsNullOrEmpty(messageWork))
                        {
                            messageWork = $"正常に登録しました\r\n{messageWork}";
                            this.ShowNotifyInformationMessage(messageWork);
                        }
                        #endregion
                        #region システム：他機能への影響確認

                        isSuccess = true;
                        // _ValidateSaveData has just written its own result to IsValidate in its
                        // finally block. This line sets it back to true because the save itself
                        // succeeded.
                        _quatetoCache.IsValidate = true;
                        #endregion
                    }
                    else if (!string.IsNullOrEmpty(resultEnum.Message))
                    {
                        this.ShowNotifyErrorMessage(resultEnum.Message);
                    }
                }
                #region 観点評価：保存時にキャッシュを更新してください

                if (isSuccess)
                {
                    // The cache is refreshed only after a successful save, while _dcOfTsuchi is
                    // still connected. The finally block disconnects it afterwards.
                    // jidoSidoTuutiData is then rebuilt through the same call InitializeLoadData
                    // uses.
                    int classCd = _CurrentSettingValues.ClassCd;
                    _quatetoCache.AppRecodeData.DoutokuData = this.HyokaDoutokuYourokuItiranLogic.GetCaheDataByClassOfDoutoku(this._dcOfTsuchi, classCd);
                    this.jidoSidoTuutiData = this.HyokaDoutokuYourokuItiranLogic.GetJidoSidoTuutiData(this.GetCacheOfDoutokuData, this._CurrentSettingValues);
                }

                #endregion
            }
            catch (Exception ex)
            {
                // Any exception is logged and shown, and the method then returns false. Validate and
                // the print and reload commands treat that as a failed save.
                LoggerWrap.Warning(ex.Message, ex.StackTrace);
                base.ShowExceptionMessage(ex);
            }
            finally
            {
                // Runs on every path, including when an exception is thrown before Connect was
                // reached.
                _dcOfTsuchi.DisConnect();

            }

            return isSuccess;
        }

        /// <summary>
        /// 登録前処理
        /// </summary>
        public void PreSave()
        {
            try
            {
                // Clearing both active cells and the right selection leaves no cell active or
                // selected while dtDoutoku is written.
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
        /// データの検証をおこないます。
        /// </summary>
        /// <returns>検証結果を返します。</returns>
        public override bool Validate()
        {
            #region 学期更新処理が正常に行われない箇所

            // Returns true on every path that does not throw, even when the save fails. A failed
            // save is reported only through _quatetoCache.IsValidate being false. Answering No
            // discards the edit flag and marks the data valid.
            try
            {
                //データに変更があるかどうか確認する。
                if (this.IsEdit)
                {
                    #region 累積文処理追加

                    // Open sentence, replace and custom-sentence windows are closed before the
                    // prompt.
                    base.CloseTuutiBunreiWindow();
                    base.CloseReplaceTextWindow();
                    base.CloseInsertCustomBunreiWindow();
                    #endregion

                    if (this.ShowYesNoMessage("データが変更されております。保存しますか？"))
                    {
                        if (!this.SaveData(false))
                        {
                            _quatetoCache.IsValidate = false;
                        }
                    }
                    else
                    {
                        _quatetoCache.IsValidate = true;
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

            #endregion
        }
        /// <summary>
        /// Overload used when the check should show its error message itself. Its message text is
        /// discarded.
        /// </summary>
        private bool _ValidateSaveData()
        {
            string messageWork = string.Empty;
            return this._ValidateSaveData(true, ref messageWork);
        }
        /// <summary>
        /// データを検証をおこないます。
        /// </summary>
        /// <returns></returns>
        private bool _ValidateSaveData(bool isShowMsg, ref string outMsg)
        {
            // Rows are scanned in order and the scan stops at the first NAIYO_99 cell over its
            // limit. If that column is visible, the grid enters edit mode with the text selected.
            // The finally block writes the result to _quatetoCache.IsValidate, also on the early
            // return.
            var result = true;
            try
            {

                var targetGrid = this.ugdRight;

                var notNullRIndexes = new List<int>();
                foreach (var row in targetGrid.Rows)
                {
                    var cell = row.Cells["NAIYO_99"];
                    if (!this._IsEffectiveGridActiveValue(cell, cell.Value.ToString(), isShowMsg, ref outMsg))
                    {
                        if(cell.Column.Hidden == false)
                        {
                            targetGrid.PerformAction(UltraGridAction.EnterEditMode);
                            cell.SelectAll();
                        }
                        #region データ更新特記事項の修正

                        result = false;
                        return result;
                        #endregion
                    }
                }
            }
            catch (Exception ex)
            {
                LoggerWrap.Error(ex.Message, ex.StackTrace);
                // Any failure during the scan is wrapped and rethrown as an ApplicationException.
                throw new ApplicationException("登録前チェックで例外が発生しました。", ex);
            }
            finally
            {
                _quatetoCache.IsValidate = result;
            }
            return result;

        }



        /// <summary>
        /// データが有効であるかの検証をおこないます。
        /// </summary>
        /// <param name="cell">グリッドセル</param>
        /// <param name="targetValue">セルの対象値</param>
        /// <param name="isShowMsg">メッセージ表示するかどうか</param>
        /// <returns>結果を返します。</returns>
        private bool _IsEffectiveGridActiveValue(UltraGridCell cell, string targetValue, bool isShowMsg)
        {
            // Overload for callers that only want the message shown, such as the key, change and
            // paste handlers.
            string outMsg = string.Empty;
            return this._IsEffectiveGridActiveValue(cell, targetValue, isShowMsg, ref outMsg);
        }

        /// <summary>
        /// データが有効であるかの検証をおこないます。
        /// </summary>
        /// <param name="cell">グリッドセル</param>
        /// <returns>結果を返します。</returns>
        private bool _IsEffectiveGridActiveValue(UltraGridCell cell, string targetValue, bool isShowMsg, ref string outMsg)
        {
            // Returns false only for an editable cell whose trimmed text fails CheckByteLength.
            // Cells that are not AllowEdit always pass. A parse or lookup exception is logged and
            // leaves the result true.
            var result = true;
            try
            {
                #region 道徳（要録）入力制限数が適切ではない　
                #region ひらがな、漢字混在状態でコピー&貼り付けを行うと1マスにしかペーストされない現象

                if (cell.Activation == Activation.AllowEdit)
                {

                    // "NAIYO_99" becomes "NAIYO", the key under which the limit is looked up in
                    // validateData.
                    var key = cell.Column.Key.Replace("_99", "");
                    var cond = HyokaDoutokuYourokuItiranLogic.GetValidateValue(this.validateData, key);

                    // With no configured entry the limit is INPUT_MAX_LENGTH (400). A configured
                    // VALUE must parse as an int, otherwise the catch below returns true.
                    var overLength = cond != null ? int.Parse(cond.VALUE) : INPUT_MAX_LENGTH;
                    #region 備考入力エディタの入力上限数の修正

                    if (!this.CheckByteLength(targetValue.Trim(), overLength))
                    {

                        // The failing cell is activated before the message, which leaves the
                        // cursor on it.
                        cell.Activate();
                        var caption = cond != null ? cond.CAPTION : cell.Column.Header.Caption;
                        // The message halves the limit to give a count of full-width characters.
                        // For example, a limit of 400 is shown as 200 characters.
                        var message = $"「{caption}」の入力文字数が制限をこえました\n最大{overLength / 2}文字（全角）までにしてください";
                        outMsg = message;//メッセージ返却用
                        if (isShowMsg)
                        {
                            this.ShowNotifyErrorMessage(message);
                        }

                        result = false;
                    }

                    #endregion

                }

                #endregion
                #endregion
            }
            catch (Exception ex)
            {
                LoggerWrap.Warning(ex.Message, ex.StackTrace);
            }
            return result;
        }

        #region 表示処理（Excel出力）

        /// <summary>
        /// Excel出力を実行します。
        /// </summary>
        protected void ExcelOutPut()
        {
            this.ResetGridSelectColor(ugdLeft,ugdRight);


            //ファイル保存用の名前をつくる
            var fileName=$@"{_quatetoCache.LeftNaviInfo.CLASS_NAME}_{this.TitleName}";
            string savewWork = zaltaZo.Common.Utils.Util.GetSaveFileName(System.Environment.GetFolderPath(System.Environment.SpecialFolder.DesktopDirectory), fileName, ".xls", "Excelファイル(*.xls;*.xlsx)|*.xls;*.xlsx|すべてのファイル(*.*)|*.*");

            // A null result means the dialog was cancelled, and nothing is exported.
            if (savewWork != null)
            {
                var workbook = new Workbook();
                // Both grids go into one workbook starting at row 1: the left grid from column 0
                // and the right grid from column 3. The left grid's export must therefore fit in
                // columns 0 to 2.
                this.ugeExcelExport.Export(this.ugdLeft, workbook, 1, 0);
                this.ugeExcelExport.Export(this.ugdRight, workbook, 1, 3);


                try
                {
                    workbook.Save(savewWork);
                }
                #region 道徳（要録記録）Excel出力で同名ファイルを名前を付けて保存したときのエラーハンドルを改修してください

                catch (System.IO.IOException ex)
                {
                    // Only IOException, such as the file being open elsewhere, and
                    // UnauthorizedAccessException are handled here. Other errors go to the caller.
                    LoggerWrap.Error(ex.Message, ex.StackTrace);
                    ShowNotifyErrorMessage("Excelファイルとして保存できませんでした\n同名のファイルが既に開かれている可能性があります");
                }
                catch (UnauthorizedAccessException ex)
                {
                    LoggerWrap.Error(ex.Message, ex.StackTrace);
                    ShowNotifyErrorMessage("Excelファイルとして保存できませんでした");
                }
                #endregion
            }
        }

        #endregion

        #region 表示処理（コントロール内のイベント処理）

        /// <summary>
        /// コントロールのサイズ変更時の処理を行います。
        /// </summary>
        /// <param name="sender">イベント生成オブジェクト</param>
        /// <param name="e">引数</param>
        protected override void OnResize(object sender, EventArgs e)
        {
            #region リサイズ処理の統一

            // Uses the same layout formulas as SetupGrid and the _ugdLefWidth computed there. A
            // change to either place must be made in both.
            this.ugdLeft.Height = this.pnlSubBody.Height - BOTTOM_SPACE_OFFSET;
            ugdLeft.Width = _ugdLefWidth;
            ugdRight.Left = GRID_LEFT_POSITION + ugdLeft.Width + LEFT_RIGHT_SPACE_OFFSET;
            ugdRight.Width = this.pnlSubBody.Width - ugdLeft.Width - GRID_LEFT_POSITION - LEFT_RIGHT_SPACE_OFFSET - RIGHT_SPACE_OFFSET;
            ugdRight.Height = this.ugdLeft.Height;
            #endregion
        }

        /// <summary>
        /// 編集後のデータ反映が行われた時の処理を行います。
        /// </summary>
        /// <param name="sender">イベント生成オブジェクト</param>
        /// <param name="e">引数</param>
        private void OnUpdateData(object sender, EventArgs e)
        {

            #region 累積文リンク中に保存を行うと文例記号が変わらない現象

            // Open helper windows are closed before saving so none is left open over the saved
            // data.
            base.CloseTuutiBunreiWindow();
            base.CloseReplaceTextWindow();
            base.CloseInsertCustomBunreiWindow();
            #endregion

            // Nothing happens when IsNotEntryJido returns true. Otherwise the user is asked to
            // save only when there are edits, and is told the data is already registered when
            // there are none.
            if (!this.IsNotEntryJido())
            {
                if (this.IsEdit)
                {
                    if (this.ShowYesNoMessage("表示されている道徳の設定を登録しますか？"))
                    {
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
        /// 左ナビの変更時の処理
        /// </summary>
        /// <param name="sender">イベントの発生元</param>
        /// <param name="e">イベント情報</param>
        private void OnLeftNaviChanged(object sender, EventArgs e)
        {
            #region 道徳（要録一覧）の開発中機能を実装時に表示するように制御

            // Settings are refreshed first, so every reload below uses the new selection. A class
            // change redoes the whole setup including the navis and config XML. A term change
            // reloads data and grid only. Command 6 only rebinds data.
            if (!IsUnderDevelopmentFunc)
            {
                base.SetCurrentSettingValues();
                // The cast requires the event to carry NaviEventArgs. Other EventArgs would throw
                // here.
                var naviEventArgs = (NaviEventArgs)e;
                switch (naviEventArgs.eventCommand)
                {
                    case (int)LEFTNAVI_EVENT_TYPE.CLASS_CHANGE:
                        this.InitialaizeClassControl();
                        this.InitializeLoadData();
                        this.SetupGrid();
                        this.LoadGridData();
                        break;
                    case (int)LEFTNAVI_EVENT_TYPE.GAKKI_CHANGE:
                        this.InitializeLoadData();
                        this.SetupGrid();
                        this.LoadGridData();
                        break;
                    case 6:
                        this.LoadGridData();
                        break;
                }
            }
            #endregion
            // The title and grid view are updated on every left navi event, including when
            // IsUnderDevelopmentFunc skipped the reload.
            base.UpdateTitle(this.TitleName, base.MakeTitleInfo(_TitleInfoItems));

            this.InitializeGridView();
        }

        /// <summary>
        /// 右ナビの変更時の処理
        /// </summary>
        /// <param name="sender">イベントの発生元</param>
        /// <param name="e">イベント情報</param>
        private void OnRightNaviChanged(object sender, EventArgs e)
        {

            // Each command is tested by its own if rather than an else chain. Opening one helper
            // window always closes the other two first.
            if (((NaviEventArgs)e).eventCommand == (int)RIGHTNAVI_COMMON_EVENT_TYPE.TUUTI_BUNREI)
            {
                this.CloseReplaceTextWindow();
                this.CloseInsertCustomBunreiWindow();
                base.ShowTuutiBunreiWindow(_CurrentSettingValues);
            }

            // Command 107 rebuilds the grid. With edits present, Yes saves and a failed save
            // aborts the rebuild, while No drops IsEdit. SetupGrid and LoadGridData then reload
            // from the cache, discarding unsaved grid edits.
            if (((NaviEventArgs)e).eventCommand == 107)
            {
                base.CloseTuutiBunreiWindow();
                base.CloseReplaceTextWindow();
                base.CloseInsertCustomBunreiWindow();
                if (this.IsEdit)
                {
                    if (this.ShowYesNoMessage("データが変更されております。保存しますか？"))
                    {
                        if (!this.SaveData(false))
                        {
                            return;
                        }
                    }
                    else
                    {
                        this.IsEdit = false;
                    }
                }
                this.SetupGrid();
                this.LoadGridData();
            }

            #region 印刷

            if (((NaviEventArgs)e).eventCommand == (int)RIGHTNAVI_COMMON_EVENT_TYPE.PRINT)
            {
                base.CloseTuutiBunreiWindow();
                base.CloseReplaceTextWindow();
                base.CloseInsertCustomBunreiWindow();
                if (!this.IsNotEntryJido())
                {
                    // Saving is offered only when something was edited. Answering No prints the
                    // saved records and keeps IsEdit, and a failed save cancels printing.
                    if (this.IsEdit && this.ShowYesNoMessage("データが変更されております。保存しますか？") && !this.SaveData(false))
                    {
                        return;
                    }
                    // PrintLoadData must come first, because PreviewPrint binds the report to
                    // dtDoutokuForPrint.
                    this.PrintLoadData();
                    this.Printout();
                }
            }
            #endregion

            // Copy, paste and move commands are acted on only while the right grid has an active
            // cell.
            if (ugdRight.ActiveCell != null)
            {

                // This paste path does not call CheckIsOfYouroku. Command 19 below checks it and
                // stops when the active cell is not editable.
                if (((NaviEventArgs)e).eventCommand == (int)RIGHTNAVI_COMMON_EVENT_TYPE.PAST_DATA)
                {
                    PastMultiSelectedCellsOfGrid(ugdRight, null);
                }
                #region 道徳要録記録：グリッド操作（全操作含む）の修正

                if (((NaviEventArgs)e).eventCommand == 21 && ugdRight.ActiveCell != null)
                {
                    CopyMultiSelectedCellsOfGrid(ugdRight);
                }
                if (((NaviEventArgs)e).eventCommand == 19)
                {

                    if (this.CheckIsOfYouroku(ugdRight, true))
                    {
                        return;
                    }
                    PastMultiSelectedCellsOfGrid(ugdRight, null);
                }
                #endregion

                // Command 54 moves the active cell down one row.
                if (((NaviEventArgs)e).eventCommand == 54)
                {
                    this.ugdRight.PerformAction(UltraGridAction.BelowCell);
                }
            }

            #region Excel出力

            if (((NaviEventArgs)e).eventCommand == (int)RIGHTNAVI_COMMON_EVENT_TYPE.EXCEL)
            {
                base.CloseTuutiBunreiWindow();
                base.CloseReplaceTextWindow();
                base.CloseInsertCustomBunreiWindow();
                if (!this.IsNotEntryJido())
                {
                    this.ExcelOutPut();
                }
            }
            #endregion
            #region 観点評価グリッドで道徳性に係る成長の様子、及び学習状況の評価を表す文章が複数行入力できるように修正

            if (((NaviEventArgs)e).eventCommand == (int)RIGHTNAVI_COMMON_EVENT_TYPE.C4TH)
            {
                base.CloseTuutiBunreiWindow();
                base.CloseReplaceTextWindow();
                base.CloseInsertCustomBunreiWindow();
                if (this.IsNotEntryJido())
                    return;

                // Clone copies only the schema, and the rows are then copied by value. Renaming
                // NAIYO_99 and adding the empty HANTEI_0 column therefore change only this copy,
                // not the grid's source table.
                var dt = dtDoutoku.Clone();
                foreach (DataRow row in dtDoutoku.Rows)
                {
                    dt.Rows.Add(row.ItemArray);
                }


                dt.Columns["NAIYO_99"].ColumnName = "HYOKA_0_0_0";
                dt.Columns.Add("HANTEI_0");

                // The C4th output gets a single subject with a single viewpoint, whose column is
                // HYOKA_0_0_0. Its text is left-aligned.
                var kyokaHasKantenDatas = new List<KyokaHasKantenData>();
                var kyokaHasKantenData = new KyokaHasKantenData();
                kyokaHasKantenData.KYOKA_NAME = "道徳";
                kyokaHasKantenDatas.Add(kyokaHasKantenData);

                var kantenDatas = new List<KantenData>();
                {
                    var kantenData = new KantenData();
                    kantenData.KANTEN_NAME = "学習状況及び道徳性に係る成長の様子";
                    kantenDatas.Add(kantenData);
                }
                #region 道徳（要録）で改行が有効にならない現象

                kyokaHasKantenData.KantenData = kantenDatas;

                var configCols = new C4thColumnProperties();
                configCols.Kanten.TextHAlign = InfragisticsHAlign.Left;
                this.OutputForC4th(dt, kyokaHasKantenDatas, configCols);
                #endregion
            }
            #endregion

            #region 道徳（要録一覧）新Navi適応

            // Copies every term's sentences into the record column through the logic class.
            if (((NaviEventArgs)e).eventCommand == (int)RIGHTNAVI_HYOKA_EVENT_TYPE.COPY_GAKKI_ALL_TO_YOUROKU)
            {
                base.CloseReplaceTextWindow();
                base.CloseInsertCustomBunreiWindow();
                this.CopyGakkiAllToYouroku();
            }
            #endregion

            #region　置換

            if (((NaviEventArgs)e).eventCommand == (int)RIGHTNAVI_COMMON_EVENT_TYPE.REPLACE_TEXT)
            {
                base.CloseTuutiBunreiWindow();
                base.CloseInsertCustomBunreiWindow();
                base.ShowReplaceTextWindow();
            }

            #endregion

            #region 文例設定

            if (((NaviEventArgs)e).eventCommand == (int)RIGHTNAVI_COMMON_EVENT_TYPE.TUUTI_CUSTOM_BUNREI)
            {
                base.CloseTuutiBunreiWindow();
                base.CloseReplaceTextWindow();
                base.ShowInsertCustomBunreiWindow(_CurrentSettingValues.GakunenCd);
            }

            #endregion
        }

        #region 道徳（要録一覧）新Navi適応

        /// <summary>
        /// 全文章を要録にコピー
        /// </summary>
        private void CopyGakkiAllToYouroku()
        {
            // Two confirmations are used. The overwrite question appears only when
            // _IsExistNaiyoData finds an existing value in a NAIYO..._99 cell.
            if (!this.ShowYesNoMessage("全文章を要録にコピーしてもよろしいですか？")) return;
            if (this._IsExistNaiyoData())
            {
                if (!this.ShowYesNoMessage("すでに入力されているデータに上書きされますがよろしいですか？")) return;
            }

            // The logic writes into the right grid's cells using jidoSidoTuutiData, so the copy
            // reflects data as of the last load or save.
            this.HyokaDoutokuYourokuItiranLogic.GridCopyGakkiAllToYouroku(this.ugdRight, this.jidoSidoTuutiData, this._CurrentSettingValues);

        }
        #endregion

        #endregion

        #region イベント

        #region グリッドイベント

        /// <summary>
        /// 右グリッドの行が生成される時のイベントです。
        /// </summary>
        /// <remarks>
        /// 要録以外の列のセルはロックし、ロック色を設定します。
        /// </remarks>
        /// <param name="sender">イベント生成オブジェクト</param>
        /// <param name="e">引数</param>
        private void ugdRight_InitializeRow(object sender, InitializeRowEventArgs e)
        {


            // Runs only on a row's first initialization. For example, "NAIYO_1" becomes
            // ActivateOnly with the lock colour, while "NAIYO_99" and any "HEAD..." column stay as
            // created. Code that treats only AllowEdit cells as editable depends on this split.
            if (!e.ReInitialize)
            {
                foreach (var cell in e.Row.Cells)
                {
                    if (!cell.Column.Key.StartsWith("HEAD") && !cell.Column.Key.EndsWith("_99"))
                    {
                        cell.Activation = Activation.ActivateOnly;
                        cell.Appearance.BackColor = zaltaZo.Data.Constants.Constants.DATALOCK_COLOR;
                    }
                }
            }
        }

        /// <summary>
        /// 右グリッドがフォーカスされた場合の処理です。
        /// </summary>
        /// <param name="sender">イベント生成オブジェクト</param>
        /// <param name="e">引数</param>
        private void ugdRight_Enter(object sender, EventArgs e)
        {
            #region グリッド：カーソルの挙動が不安定を修正しました

            try
            {
                UltraGrid grid = this.ugdRight;
                // On entering a grid with rows and no active cell, the first cell of the first row
                // becomes active. An empty grid is left alone.
                if (0 < grid.Rows.Count && grid.ActiveCell == null)
                {
                    grid.ActiveCell = grid.Rows[0].Cells[0];
                }
            }
            catch (Exception ex)
            {
                LoggerWrap.Error(ex.Message, ex.StackTrace);
            }

            #endregion
        }

        #endregion

        #region キーイベント
        /// <summary>
        /// グリッドに文字列が入力された場合の処理です。
        /// </summary>
        /// <param name="sender">イベント生成オブジェクト</param>
        /// <param name="e">引数</param>
        private void ugd_KeyPress(object sender, KeyPressEventArgs e)
        {
            UltraGrid grid = (UltraGrid)sender;
            if (grid.ActiveCell == null) return;

            // Enter outside edit mode moves the cursor with _MoveCursor. Inside edit mode it only
            // runs the length check with a message. e.Handled is not set, so the key still reaches
            // the editor.
            if (e.KeyChar == '\r')
            {
                try
                {
                    #region 道徳の備考改善

                    if (grid.ActiveCell.IsInEditMode == false)
                    {
                        this._MoveCursor();
                    }
                    else
                    {
                        string activeText = grid.ActiveCell.Text;
                        this._IsEffectiveGridActiveValue(grid.ActiveCell, activeText, true);
                    }
                    #endregion
                }
                catch (Exception ex)
                {
                    LoggerWrap.Warning(ex.Message, ex.StackTrace);
                }
            }
            else if (this.IsKeyPressCanEnterEditMode(grid, e))
            {
                #region 観点系列の編集モード対応

                this.DoEnterEditMode(grid, e);
                #endregion
            }
        }

        /// <summary>
        /// キーが押された場合の処理です。
        /// </summary>
        /// <param name="sender">イベント生成オブジェクト</param>
        /// <param name="e">引数</param>
        private void ugd_KeyDown(object sender, KeyEventArgs e)
        {
            try
            {
                UltraGrid grid = (UltraGrid)sender;
                if (grid.ActiveCell == null) return;

                #region 道徳要録記録：グリッド操作（全操作含む）の修正

                //カーソルキーの個別対応に対する処理
                this.SetActionCursorKeyOfGrid(grid, e);
                //コピー
                switch (e.KeyData)
                {
                    case (Keys.C | Keys.Control):
                        if (!grid.ActiveCell.IsInEditMode)
                        {
                            this.CopyMultiSelectedCellsOfGrid(grid);
                            e.Handled = true;
                        }
                        break;

                    //貼り付け
                    case (Keys.V | Keys.Control):
                        if (!grid.ActiveCell.IsInEditMode)
                        {
                            this.PastMultiSelectedCellsOfGrid(grid, null);
                            e.Handled = true;
                        }
                        break;

                    //削除
                    case (Keys.Delete):
                        if (!grid.ActiveCell.IsInEditMode)
                        {
                            this.DeleteMultiSelectedCellsOfGrid(grid);
                            e.Handled = true;
                        }
                        break;
                }

                //キー押下で編集モード
                if (e.KeyData != (Keys.Enter))
                {
                    this.CellActionEnterEditMode((UltraGrid)sender, e.Modifiers, e.KeyCode);
                }

                #endregion
            }
            catch (Exception ex)
            {
                LoggerWrap.Error(ex.Message, ex.StackTrace);
            }
        }

        #endregion
        /// <summary>
        /// 道徳要録のグリッドを操作をするカーソルの処理を行います。
        /// </summary>
        private void _MoveCursor()
        {
            // Builds the bounds for GetNextMoveCell: rows 0 to Rows.Count-1, and columns 0 to
            // count4 among the columns that are not label-only and not HEAD_. The move direction
            // comes from the CursorMove setting.
            var grid = this.ugdRight;
            var count1 = 0;
            var count2 = grid.Rows.Count - 1;
            var count3 = 0;

            var bandCollecton = GetColumnsCollectionArray(grid.DisplayLayout.Bands[0].Columns);
            var c1 =
                bandCollecton
                .Where(
                    q => q.RowLayoutColumnInfo.LabelPosition != LabelPosition.LabelOnly && q.Key.StartsWith("HEAD_") == false)
                .ToArray();

            // count4 ends as the index of the last visible column. With 5 columns whose last two
            // are hidden, it goes 4, then 3, then stops at 2. The loop stops at index 1, so index
            // 0 is never checked.
            var count4 = c1.Count() - 1;
            for (var i = count4; i > 0; --i)
            {
                if(c1[i].Hidden == false)
                {
                    break;
                }
                count4 -= 1;
            }

            var cursorMovePos = _CurrentSettingValues.CursorMove;
            grid.Selected.Cells.Clear();
            grid.ActiveCell = this.GetNextMoveCell(grid, count1, count2, count3, count4, cursorMovePos);
            grid.ActiveCell.Selected = true;
        }

        #region 右グリッドセルイベント

        /// <summary>
        /// グリッドのセルで値が変更された時に行う処理を記述します。
        /// </summary>
        /// <param name="sender">イベント生成オブジェクト</param>
        /// <param name="e">引数</param>
        private void ugdRight_CellChange(object sender, CellEventArgs e)
        {
            // Runs while the text is still being edited, so the check reads e.Cell.Text, the text
            // currently in the editor.
            if (e.Cell.Column.Key.StartsWith("NAIYO"))
            {
                this._IsEffectiveGridActiveValue(e.Cell, e.Cell.Text, true);
            }
        }

        /// <summary>
        /// グリッドのセルが更新時に行う処理を記述します。
        /// </summary>
        /// <param name="sender">イベント生成オブジェクト</param>
        /// <param name="e">引数</param>
        private void ugdRight_AfterCellUpdate(object sender, CellEventArgs e)
        {
            // IsEdit is set only when the new value differs from the original as a string. Nothing
            // in this handler clears it, and it stays set until Validate or a navi command resets
            // it.
            if (e.Cell.Value.ToString() != e.Cell.OriginalValue.ToString())
            {
                this.IsEdit = true;
            }
        }

        #endregion

        /// <summary>
        /// 右グリッドのセルがアクティブ化される時に行う処理を記述します。
        /// </summary>
        /// <param name="sender">イベント生成オブジェクト</param>
        /// <param name="e">引数</param>
        private void ugdRight_BeforeCellActivate(object sender, CancelableCellEventArgs e)
        {
            var key = e.Cell.Column.Key;

            // Only NAIYO columns are highlighted. The column header, the matching left-row cells
            // and the IME mode are all switched, and the left grid's selection is cleared for
            // every activation.
            if ((key.StartsWith("NAIYO")))
            {
                // The part after the first '_' picks the left column. For example, "NAIYO_99"
                // gives "99", so "GAKKI_DISP_99" in the same row is coloured.
                string[] keyWork = e.Cell.Column.Key.Split(INDEX_DELIMITER);

                var columnKey = e.Cell.Column.Key;

                //左列のヘッダー
                var prefix = "GAKKI_DISP_";
                var rowIndex = e.Cell.Row.Index;
                e.Cell.Band.Columns[columnKey].Header.Appearance.BackColor = Constants.INPUT_SENTAKU_BACKCOLOR;
                ugdLeft.Rows[rowIndex].Cells[prefix + keyWork[1]].Appearance.BackColor = Constants.INPUT_SENTAKU_BACKCOLOR;

                #region 指導要録のバグ修正

                // The right grid's row index is used on ugdLeft, so both grids must hold the same
                // rows in the same order.
                ugdLeft.Rows[rowIndex].Cells["SYUSSEKI_BANGO"].Appearance.BackColor = Constants.INPUT_SENTAKU_BACKCOLOR;
                ugdLeft.Rows[rowIndex].Cells["JIDO_NAME"].Appearance.BackColor = Constants.INPUT_SENTAKU_BACKCOLOR;
                #endregion
                ugdRight.ImeMode = ImeMode.On;
            }

            #region 道徳要録文例グリッドを行単位で選択可能に　解除

            ugdLeft.Selected.Cells.Clear();
            #endregion
        }



        /// <summary>
        /// 右グリッドのセルのアクティブを解除する時に行う処理を記述します。
        /// </summary>
        /// <param name="sender">イベント生成オブジェクト</param>
        /// <param name="e">引数</param>
        private void ugdRight_BeforeCellDeactivate(object sender, CancelEventArgs e)
        {
            // CancelEventArgs carries no cell, so the cell being left is read from
            // ugdRight.ActiveCell. The keys and cells reset here must mirror those coloured in
            // BeforeCellActivate.
            var key = ugdRight.ActiveCell.Column.Key;
            if (key.StartsWith("NAIYO"))
            {
                string[] keyWork = key.Split(INDEX_DELIMITER);

                var columnKey = key;

                //左列のヘッダーのマークを解除
                var prefix = "GAKKI_DISP_";
                var rowIndex = ugdRight.ActiveCell.Row.Index;
                ugdRight.DisplayLayout.Bands[0].Columns[columnKey].Header.Appearance.ResetBackColor();
                ugdLeft.Rows[rowIndex].Cells[prefix + keyWork[1]].Appearance.ResetBackColor();

                #region 指導要録のバグ修正
                ugdLeft.Rows[rowIndex].Cells["SYUSSEKI_BANGO"].Appearance.ResetBackColor();
                ugdLeft.Rows[rowIndex].Cells["JIDO_NAME"].Appearance.ResetBackColor();
                #endregion
            }

        }
        #endregion

        #region コントロールメソッド処理
        #region 右クリック-貼り付け
        /// <summary>
        /// 右ナビ or 右クリック(同時複数貼り付けなし) からの貼り付け通知/表示処理
        /// </summary>
        /// <param name="value">貼り付け値</param>
        protected override void OnPastTuutiBunreiSetRequest(string value)
        {
            // Inserts the text first, then checks the active cell's resulting length and shows a
            // message if it is over the limit.
            var targetGrid = this.ugdRight;
            this._OnTuutiBunreiEvent(targetGrid, value);
            if (targetGrid.ActiveCell != null)
            {
                var cell = targetGrid.ActiveCell;
                var cellValue = cell.Value != null ? cell.Value.ToString() : string.Empty;
                #region 道徳（要録一覧）挿入文章時の文字数カウント処理を追加

                this._IsEffectiveGridActiveValue(targetGrid.ActiveCell, cellValue, true);
                #endregion
            }
        }
        #endregion

        #region 累積文処理追加

        /// <summary>
        /// 共通の文例・通知文呼び込み時の処理
        /// </summary>
        /// <param name="grid">処理を行うグリッド</param>
        /// <param name="pastValue">貼り付け値</param>
        private void _OnTuutiBunreiEvent(Infragistics.Win.UltraWinGrid.UltraGrid grid, string pastValue)
        {
            try
            {
                // The insertion point is the caret position while the cell is in edit mode, and 0
                // otherwise. A non-NAIYO or missing active cell gets a message, and a locked cell
                // stops at CheckIsOfYouroku, which shows its own message.
                var selLastIndex = 0;

                if (grid.ActiveCell != null && grid.ActiveCell.Column.Key.StartsWith("NAIYO"))
                {
                    if (this.CheckIsOfYouroku(ugdRight, true)) return;

                    if (grid.ActiveCell.IsInEditMode)
                    {
                        selLastIndex = grid.ActiveCell.SelStart;
                    }

                    var value = grid.ActiveCell.Value != null ? grid.ActiveCell.Value.ToString() : string.Empty;

                    grid.ActiveCell.SetValue(this.InsertContentToText(selLastIndex, value, pastValue), true);
                }
                else
                {
                    this.ShowNotifyErrorMessage("入力欄を選択してください");
                    return;
                }
            }
            catch (Exception ex)
            {
                LoggerWrap.Error(ex.Message, ex.StackTrace);
                // Unlike most handlers here, failures are logged and rethrown to the caller.
                throw;
            }
        }
        #endregion

        #region プレビュー
        /// <summary>
        /// 印刷時に使用する、印刷対象のセクションドキュメントを生成します。セクションドキュメントを返します。
        /// </summary>
        /// <param name="PageSettings"></param>
        /// <param name="IsReduce"></param>
        /// <returns></returns>
        private SectionDocument PreviewPrint(PageSettings PageSettings, bool IsReduce)
        {

            // A progress form is shown while the report runs. The report's data comes from
            // dtDoutokuForPrint and its settings from customConfigXML and the defaults. Any
            // exception is logged and the method returns null, and the progress form is closed and
            // disposed in separate tries so one failure does not skip the other.
            FrmProgress frmProgress = null;
            SectionDocument returnDoc = null;
            try
            {

                frmProgress = new FrmProgress();
                frmProgress.Show();
                frmProgress.Refresh();

                #region 観点評価グリッドで道徳性に係る成長の様子、及び学習状況の評価を表す文章が複数行入力できるように修正。印刷処理追加。

                RptHyokaDoutokuYourokuItiran report = new RptHyokaDoutokuYourokuItiran();
                report.PageType = PAGE_INPUT_TYPE.ITIRAN;
                report.TitleName = "道徳";
                report.DefaultSettingData = this.HyokaDoutokuYourokuItiranLogic.GetDefaultSettingData();

                report.CustomSettingXML = this.customConfigXML;
                report.MakeHeaderDetailObject(_CurrentSettingValues, _quatetoCache);

                report.DataSource = dtDoutokuForPrint;

                if (PageSettings != null)
                {
                    this.SetPageSettings(report, PageSettings);
                }

                // Set after SetPageSettings, so these top and bottom margins replace whatever the
                // passed settings held.
                report.PageSettings.Margins.Top = 0.5F;
                report.PageSettings.Margins.Bottom = 0.25F;

                if (IsReduce)
                {
                    this.SetIsReduce(report);
                }

                // The document is taken only after Run completes. If Run throws, returnDoc stays
                // null.
                report.Run();
                #endregion

                returnDoc = report.Document;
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
                if (frmProgress != null)
                {
                    try
                    {
                        frmProgress.Close();
                    }
                    catch (Exception eX)
                    {
                        LoggerWrap.Error(eX.Message, eX.StackTrace);
                    }
                    try
                    {
                        frmProgress.Dispose();
                    }
                    catch (Exception eX)
                    {
                        LoggerWrap.Error(eX.Message, eX.StackTrace);
                    }
                }
            }
            return returnDoc;
        }

        private System.Data.DataTable DataRowsToDataTable(DataTable srcDt, DataRow[] rows)
        {
            // Clone gives an empty table with the same columns.
            DataTable retDt = srcDt.Clone();
            retDt.NewRow();
            
            // データをコピーしていく
            foreach (var row in rows)
            {
                // ImportRow copies the row's values together with its row state into the new
                // table.
                retDt.ImportRow(row); // 選択された行を新しいDataTableにコピー
            }

            return retDt;
        }

        /// <summary>
        /// 印刷内容とプレビューを画面に表示するイベントです。
        /// </summary>
        /// <param name="pageSettings"></param>
        /// <param name="isPreview"></param>
        /// <param name="isReduce"></param>
        /// <returns></returns>
        private SectionDocument ReportPrintRequest(PageSettings pageSettings, bool isPreview, bool isReduce)
        {
            // Callback handed to the print dialog. Each request rebuilds the document with the
            // given page settings and reduction, and shows it in the base preview viewer when
            // asked.
            SectionDocument doc = this.PreviewPrint(pageSettings, isReduce);

            if (isPreview)
            {
                base.CreatePreviewViewerDocument(doc);
            }

            return doc;
        }
        #endregion

        /// <summary>
        /// 印刷処理を記述します。
        /// </summary>
        private void Printout()
        {
            this.GetPreview();

            // The class and term names are stored in the settings, separated by '／', for use by
            // later print steps.
            _CurrentSettingValues.PrintTestInfo = $"{GetClassName}／{GetGakkiName}／";

            using (var dialog = new FrmNonePrintRangePage())
            {
                dialog.QuatetoCache = _quatetoCache;
                PrintCustomInfo.PdfSaveName = this.TitleName;
                dialog.PrintCustomInfo = PrintCustomInfo;
                dialog.PreviewCloseMode = false;
                // The first document is built with no page settings and no reduction. Later
                // changes in the dialog come back through ReportPrintRequest.
                dialog.ARDocument = this.PreviewPrint(null, false);
                dialog.ReportPrintRequest += new ReportPrintRequest(ReportPrintRequest);
                dialog.MyPrintDialog = _PrintDialog;
                #region 印刷部数設定の新たな反映問題を対応してください。 
                dialog.ShowDialog(this);
                #endregion
            }
        }
        #region グリッドへの右クリック時の表示を共通化

        protected override void ContexMenuOfGrid_ItemClicked(object sender, ToolStripItemClickedEventArgs e)
        {
            try
            {
                // Acts on the base class's ActiveGrid. The finally block hides the menu on every
                // path, including errors and a null grid.
                if (this.ActiveGrid != null)
                {
                    var targetGrid = this.ActiveGrid;
                    switch (e.ClickedItem.Name)
                    {
                        case "copy":
                            this.CopyMultiSelectedCellsOfGrid(targetGrid);
                            break;

                        case "past":
                            this.PastMultiSelectedCellsOfGrid(targetGrid, null);
                            break;

                        case "del":
                            this.DeleteMultiSelectedCellsOfGrid(targetGrid);
                            break;
                    }
                }
            }
            #region 気づき（ひと言）通知文対応
            catch (Exception ex)
            {
                LoggerWrap.Warning(ex.Message, ex.StackTrace);
            }
            finally
            {
                this.GridContextMenuStrip.Hide();
            }
            #endregion
        }
        #endregion

        protected override List<UltraGridColumn> GetColmunsFilterSelectedCell(List<UltraGridColumn> colms)
        {
            // Only visible NAIYO columns that are not Disabled take part in multi-cell operations.
            // Locked ActivateOnly columns still pass this filter.
            return colms.Where(q => q.Hidden == false && q.Key.StartsWith("NAIYO") && (q.CellActivation != Activation.Disabled)).ToList();
        }

        protected override string GetConvertSelectedCellsToTSVData(UltraGrid grid, List<UltraGridColumn> condColmuns)
        {
            var dataText = "";
            try
            {

                var colsCount = condColmuns.Count();
                var rowsCount = GetRowIndexSelectedCells(grid);
                var minRowIndex = GetRowMinIndexSelectedCells(grid);

                var cells = new List<UltraGridCell>();
                foreach (var cell in grid.Selected.Cells)
                {
                    #region 道徳(要録一覧)-複数行の監督フォーマット編集ができない現象
                    if (condColmuns.FirstOrDefault(q => q.Key == cell.Column.Key) != null)
                    {
                        cells.Add(cell as UltraGridCell);
                    }
                    #endregion
                }
                // Rows are derived by dividing the matching selected cells by the number of
                // distinct key prefixes. For example, three selected NAIYO_99 cells with prefix
                // count 1 give a 3x1 array.
                var rowsTotal = cells.Count / this.getCountSplitColumns(condColmuns);

                var originalvalues = new string[rowsTotal, this.getCountSplitColumns(condColmuns)];
                int originalIndex_i = 0;
                int originalIndex_j = 0;
                // Cells are ordered by row index and fill the array row by row, moving to the next
                // row after each prefix count of cells.
                foreach (var cell in cells.OrderBy(i => i.Row.Index).ToList())
                {
                    if (originalIndex_j == this.getCountSplitColumns(condColmuns))
                    {
                        originalIndex_j = 0;
                        originalIndex_i++;
                    }
                    var val = cell.Value != null ? cell.Value.ToString() : string.Empty;
                    originalvalues[originalIndex_i, originalIndex_j] = val;
                    ++originalIndex_j;
                }


                var rowsOfval = new string[originalvalues.GetLength(0)];
                for (var i = 0; i < originalvalues.GetLength(0); ++i)
                {
                    var values = new string[originalvalues.GetLength(1)];
                    for (var j = 0; j < originalvalues.GetLength(1); j++)
                    {

                        var curcolval = originalvalues[i, j];
                        // In multi-line mode, quotes are doubled, CRLF becomes LF and the value is
                        // wrapped in quotes. For example, a"b followed by CRLF and c becomes
                        // "a""b" then LF then c", all inside one pair of outer quotes.
                        if (this.isUsePastMultiLineMode)
                        {
                            curcolval = curcolval.Replace("\"", "\"\"");
                            curcolval = curcolval.Replace("\r\n", "\n");
                            curcolval = "\"" + curcolval + "\"";
                        }
                        values[j] = curcolval;
                    }
                    rowsOfval[i] = string.Join("\t", values);
                }
                // Values are tab-separated within a row, and rows are joined with CRLF. After an
                // exception the empty string is returned.
                dataText = string.Join("\r\n", rowsOfval);
            }
            catch (Exception ex)
            {
                LoggerWrap.Warning(ex.Message, ex.StackTrace);
            }
            return dataText;
        }

        protected override List<UltraGridColumn> GetColumnsSelectedCells(UltraGrid grid)
        {
            var columns = new List<UltraGridColumn>();
            try
            {

                // With no selected cells, indexing throws, and the catch returns an empty list.
                // Columns are kept once each, in the order they are first met in the selection.
                var startRowIndex = grid.Selected.Cells[0].Row.Index;

                foreach (var cell in grid.Selected.Cells)
                {
                    var rowIndex = cell.Row.Index;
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

        protected override void SetCellPastData(UltraGrid grid, int row, UltraGridColumn column, string value)
        {

            var key = column.Key;
            var cell = grid.Rows[row].Cells[key];
            // Non-editable cells are skipped silently. The length check only warns when single
            // cells are pasted, and the value is written even when it is over the limit.
            if (cell.Activation != Activation.AllowEdit) return;
            var isSelectedCells = IsColumnsSelectedCells(grid, false);

            if (!isSelectedCells)
            {
                #region 道徳（要録一覧）挿入文章時の文字数カウント処理を追加
                this._IsEffectiveGridActiveValue(cell, value, true);
                #endregion
            }
            cell.SetValue(value, true);
        }

        private int getCountSplitColumns(List<UltraGridColumn> columns)
        {
            List<string> columnKeys = new List<string>();
            foreach (var col in columns)
            {
                // Only the part before the first '_' counts. For example, "NAIYO_1" and "NAIYO_99"
                // count as 1, and "NAIYO_99" and "HEAD_1" count as 2.
                string[] keyWork = col.Key.Split(INDEX_DELIMITER);
                var key = keyWork[0];
                if (columnKeys.IndexOf(key) < 0)
                {
                    columnKeys.Add(key);
                }
            }
            return columnKeys.Count;
        }

        protected override bool CheckIsOfYouroku(UltraGrid grid, bool dispMsg)
        {
            // Returns true, meaning the operation is refused, when there is no active cell or when
            // the right grid's active cell is not AllowEdit. The grid argument is used only for
            // the null check.
            if (grid.ActiveCell == null) return true;
            var isYouroku = ugdRight.ActiveCell.Activation != Activation.AllowEdit;
            if (isYouroku)
            {
                if (dispMsg)
                {
                    this.ShowNotifyErrorMessage("この操作は無効です\n要録以外の内容を変更することはできません");
                }
            }
            return isYouroku;
        }

        #region 道徳（要録一覧）新Navi適応

        /// <summary>
        /// データが存在するかどうかチェックする
        /// </summary>
        /// <returns></returns>
        private bool _IsExistNaiyoData()
        {
            var result = false;
            // Returns false when the right grid has no active row, whatever the cells hold. The
            // break leaves only the inner cell loop, and the result stays true once set.
            if (this.ugdRight.ActiveRow == null) return false;
            foreach (var row in this.ugdRight.Rows)
            {
                foreach (var cell in row.Cells)
                {
                    if (cell.Column.Key.StartsWith("NAIYO") && cell.Column.Key.EndsWith("_99") && !cell.Value.IsNullValue())
                    {
                        result = true;
                        break;
                    }
                }
            }
            return result;
        }

        #endregion

        #endregion

        #region オーバーライドメソッド

        #region 累積文処理追加

        /// <summary>
        /// 置換テキストウィンドウから置換通知時の処理
        /// </summary>
        /// <param name="beforeText">置換前</param>
        /// <param name="afterText">置換後</param>
        protected override void OnReplaceTextSetRequest(string beforeText, string afterText)
        {

            var isSuccess = false;
            // Works only on the active right cell when it is not in edit mode, is editable and the
            // data is not locked. Every occurrence is replaced, for example "AAB" with A to C
            // gives "CCB". An empty search text fills only an empty cell.
            if (ugdRight.ActiveCell != null && ugdRight.ActiveCell.IsInEditMode == false && ugdRight.ActiveCell.Activation == Activation.AllowEdit && this._IsDataLock == false)
            {
                if ((!string.IsNullOrEmpty(beforeText)) && ugdRight.ActiveCell.Value.ToString().Contains(beforeText))
                {
                    ugdRight.ActiveCell.SetValue(ugdRight.ActiveCell.Value.ToString().Replace(beforeText, afterText), true);
                    isSuccess = true;
                }
                else if (string.IsNullOrEmpty(beforeText) && string.IsNullOrEmpty(ugdRight.ActiveCell.Value.ToString()))
                {
                    ugdRight.ActiveCell.SetValue(afterText, true);
                    isSuccess = true;
                }
            }

            if (isSuccess == false)
            {
                // The replace window drops its always-on-top state while the message is shown,
                // then gets it back.
                base.SetTopMostReplaceTextWindow(false);
                base.ShowInformationMessage(NOT_REPLACE_MESSAGE);
                base.SetTopMostReplaceTextWindow(true);
            }
                
            return;
        }

        /// <summary>
        /// 全置換テキストウィンドウから置換通知時の処理
        /// </summary>
        /// <param name="beforeText">置換前</param>
        /// <param name="afterText">置換後</param>
        /// <param name="replaceCount">置換件数</param>
        protected override void OnAllReplaceTextSetRequest(string beforeText, string afterText, ref int replaceCount)
        {
            // Works over every row's NAIYO_99 cell. The count adds each occurrence, so "AAB"
            // searched for "A" adds 2. An empty search text fills each empty editable cell and
            // adds 1 per cell. replaceCount is added to, never reset.
            foreach (UltraGridRow row in ugdRight.Rows)
            {
                if (row.Cells["NAIYO_99"].Activation == Activation.AllowEdit && this._IsDataLock == false)
                {
                    if ((!string.IsNullOrEmpty(beforeText)) && row.Cells["NAIYO_99"].Value.ToString().Contains(beforeText))
                    {
                        replaceCount += zaltaZo.Common.Extensions.StringExtensions.CountOf(row.Cells["NAIYO_99"].Value.ToString(), beforeText);
                        row.Cells["NAIYO_99"].SetValue(row.Cells["NAIYO_99"].Value.ToString().Replace(beforeText, afterText), true);
                    }
                    else if (string.IsNullOrEmpty(beforeText) && string.IsNullOrEmpty(row.Cells["NAIYO_99"].Value.ToString()))
                    {
                        row.Cells["NAIYO_99"].SetValue(afterText, true);
                        replaceCount++;
                    }
                }
            }
        }

        /// <summary>
        /// 全置換終了通知時の処理
        /// </summary>
        /// <param name="replaceCount">置換件数</param>
        protected override void ShowAllReplaceResult(int replaceCount)
        {
            base.SetTopMostReplaceTextWindow(false);
            try
            {

                // Zero gives the nothing-replaced message. Otherwise the count is formatted into
                // REPLACE_COUNT_MESSAGE.
                if (replaceCount == 0)
                {
                    base.ShowInformationMessage(NOT_REPLACE_MESSAGE);
                }
                else
                {
                    base.ShowInformationMessage(string.Format(REPLACE_COUNT_MESSAGE, replaceCount));
                }

                base.SetTopMostReplaceTextWindow(true);
            }
            catch (Exception ex)
            {
                LoggerWrap.Warning(ex.Message, ex.StackTrace);
            }
        }

        /// <summary>
        /// 文例設定ウィンドウから文例貼り付け要求時の処理
        /// </summary>
        /// <param name="customBunreiData">文例文字</param>
        protected override void CustomBunreiPasteRequest(string customBunreiData)
        {

            var grid = this.ugdRight;
            // A term data lock stops the paste, with a message. With a NAIYO cell active, the
            // paste still does nothing when that cell is in edit mode, locked or the data is
            // locked.
            if (CheckIsDataLockOfGakki(true)) return;
            if (ugdRight.ActiveCell != null && ugdRight.ActiveCell.Column.Key.StartsWith("NAIYO"))
            {
                if (ugdRight.ActiveCell.IsInEditMode == false && 
                    ugdRight.ActiveCell.Activation == Activation.AllowEdit && 
                    _IsDataLock == false)
                {
                    this._OnTuutiBunreiEvent(grid, customBunreiData);
                }
            }
            else
            {
                this.ShowNotifyErrorMessage("入力欄を選択してください。");
            }
        }

        /// <summary>
        /// 文例設定ウィンドウから全員の文例貼り付け要求時の処理
        /// </summary>
        /// <param name="customBunreiData">文例文字</param>
        protected override void CustomBunreiAllPasteRequest(string customBunreiData)
        {
            if (CheckIsDataLockOfGakki(true)) return;

            // The active NAIYO cell only gates the action. The text is then inserted at index 0 of
            // every editable NAIYO_99 cell, the same position _OnTuutiBunreiEvent uses for a cell
            // not in edit mode.
            if (ugdRight.ActiveCell != null && ugdRight.ActiveCell.Column.Key.StartsWith("NAIYO"))
            {
                foreach (UltraGridRow row in ugdRight.Rows)
                {
                    const string key = "NAIYO_99";
                    if (row.Cells[key].Activation == Activation.AllowEdit && this._IsDataLock == false)
                    {
                        row.Cells[key].SetValue(base.InsertContentToText(0, row.Cells[key].Value.ToString(), customBunreiData), true);
                    }
                }
            }
            else
            {
                this.ShowNotifyErrorMessage("入力欄を選択してください。");
            }
        }
        #endregion
        #endregion

        #region コンポーネント

        /// <summary>
        /// 使用中のリソースをすべてクリーンアップします。
        /// </summary>
        /// <param name="disposing">マネージ リソースを破棄する場合は true を指定します。</param>
        protected override void Dispose(bool disposing)
        {
            // The designer container is disposed only when disposing is true, and the base control
            // is always disposed afterwards.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// コンポーネントを初期化します。
        /// </summary>
        private void InitializeComponent()
        {
            components = new System.ComponentModel.Container();
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
        }

        #endregion

        #endregion
    }
}
