/*
 * Shows a per-student learning status list as two side-by-side Infragistics grids: a fixed-width
 * left grid and a right grid that fills the rest of the panel. InitializeControl resolves the
 * settings XML paths and refreshes _CurrentSettingValues. InitializeLoadData then reads the XML
 * and cached data into the fields. SetupGrid rebuilds the columns of both grids, and LoadGridData
 * binds fresh tables to them. LoadGridData reads the fields that InitializeLoadData fills, so the
 * left-navi handler always runs them in that order. The right navigation's Excel command writes
 * both grids into one workbook.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Windows;
using System.Windows.Forms;
using System.Xml.Linq;
using Infragistics.Win.UltraWinGrid.ExcelExport;
using quateto.TsuchihyoInput.Logics;
using zaltaZo.Common.Utils;
using zaltaZo.Data.Entities;
using zaltaZo.Data.Enums;
using Infragistics.Win.UltraWinGrid;
using quateto.TsuchihyoOutput.Logics;
using Infragistics.Win;
using quateto.TsuchihyoOutput.Controls.Main.Navi;
using quateto.Settei.Logics;
using System.Drawing;



namespace quateto.TsuchihyoOutput.Controls.Main.Sub
{
    /// <summary>
    /// Overrides the page hooks of SubHasGridBase and wires its own resize and navigation handlers;
    /// the grid controls ugdLeft, ugdRight, pnlSubBody and pnlSubControl are used here but declared
    /// in the base.
    /// </summary>
    public class TuutiGakusyuJyokyoGrid : quateto.Common.Controls.Main.SubHasGridBase
    {
        #region コメント

        //　クラス 　     ： 学習状況の一覧
        //  バージョン     ： 1.0

        #endregion

        #region Constructor

        /// <summary>
        /// コンストラクタ
        /// </summary>
        /// <param name="uctlLeftNavi">左ナビゲーションユーザーコントロール</param>
        /// <param name="uctlRightNavi">右ナビゲーションユーザーコントロール</param>
        public TuutiGakusyuJyokyoGrid(quateto.Common.Controls.Main.Navi.LeftNavi uctlLeftNavi, RightNaviReport uctlRightNavi)
        {
            // The This call is required by the designer.
            InitializeComponent();
            // Marks this page as using the TSUCHIHYO cache mode and as not under development;
            // OnLeftNaviChanged only reloads while IsUnderDevelopmentFunc stays false.
            _useCacheModeType = CACHE_MODE_TYPE.TSUCHIHYO;
            IsUnderDevelopmentFunc = false;
            this.TitleName = ___TITLE;

            _leftNavi = uctlLeftNavi;
            _rightNavi = uctlRightNavi;
            // The right navigation is told this page has no sub page code.
            _rightNavi.subPageCode = (int)SUB_PAGE_CODE.NO_USE;

            _PrintDialog = new System.Windows.Forms.PrintDialog();

            // Resize and both navigation change events are routed to the handlers defined below.
            this.Resize += new EventHandler(this.OnResize);
            this.LeftNaviChanged += new EventHandler(this.OnLeftNaviChanged);
            this.RightNaviChanged += new EventHandler(this.OnRightNaviChanged);

            // Each grid reports scrolling and cell activation to its own handler.
            ugdLeft.AfterRowRegionScroll += new RowScrollRegionEventHandler(this.ugdLeft_AfterRowRegionScroll);
            ugdLeft.AfterCellActivate += new EventHandler(this.ugdLeft_AfterCellActivate);

            ugdRight.AfterRowRegionScroll += new RowScrollRegionEventHandler(this.ugdRight_AfterRowRegionScroll);
            ugdRight.AfterCellActivate += new EventHandler(this.ugdRight_AfterCellActivate);

        }
        #endregion

        #region  宣言・シーケンス

        #region　定数

        /// <summary>
        /// タイトルの名称
        /// </summary>
        private const string ___TITLE = "学習状況の一覧"; //DSB3

        /// <summary>
        /// 実施区分　回数テスト・単元テストのテスト
        /// </summary>
        private const int ___TEST_OTHER_CD = 1;

        /// <summary>
        /// 結合セルのキー結合文字
        /// </summary>
        private const char ___INDEX_DELIMITER = '_';

        /// <summary>
        /// 左側のグリッドの横幅
        /// </summary>
        private const int ___LEFT_GRID_WIDTH = 152;

        /// <summary>
        /// メイングリッドのLeft位置の使用可能エリア
        /// </summary>
        private const int ___GRID_LEFT_POSITION = 4;

        /// <summary>
        /// メイングリッドのTop位置の使用可能エリア
        /// </summary>
        private const int ___GRID_TOP_POSITION = 0;

        /// <summary>
        /// 左右のグリッド全体として余分に表示される横面積のオフセット
        /// </summary>
        private const int ___LEFT_RIGHT_SPACE_OFFSET = -2;

        /// <summary>
        /// 右側のグリッドの右側のオフセット
        /// </summary>
        private const int ___RIGHT_SPACE_OFFSET = 4;

        /// <summary>
        /// 右側のグリッドの下側部分のオフセット
        /// </summary>
        private const int ___BOTTOM_SPACE_OFFSET = 1;

        /// <summary>
        /// 　実施区分　（回数テスト、単元テスト
        /// </summary>
        private const int ___TASSEI_TEST_TYPE = 22;

        #endregion

        #region  メンバ変数
        /// <summary>
        /// 右側ナビゲーションユーザーコントロール
        /// </summary>
        private RightNaviReport _rightNavi;
        /// <summary>
        /// 授業ごとの表示観点取得用
        /// </summary>
        public List<KyokaHasKantenData> _kyokaHasKantenData;
        /// <summary>
        /// 行動観点用
        /// </summary>
        public List<UserCustomKomokuData> _kodoTypeData;
        /// <summary>
        /// 出欠項目の場合用
        /// </summary>
        public List<SyukketuKomokuDataList> _syukketuKomokuData;
        /// <summary>
        /// 学習状況一覧ファイルのパス
        /// </summary>
        private string _xmlGakusyuItiranPath;

        /// <summary>
        /// 学習状況一覧設定値ファイル
        /// </summary>
        private XElement _xelmGakusyuItiranSettei;

        /// <summary>
        /// 行動観点設定値ファイル
        /// </summary>
        private string _xmlKodoTypePath;
        /// <summary>
        /// 行動観点設定値ファイル
        /// </summary>
        private XElement _xelmKodoTypeSettei;
        /// <summary>
        /// 自動評価判定(合格素点範囲)の結果データ
        /// </summary>
        private List<JidoTokutenData> _jidoHyokaHanteiData;

        /// <summary>
        /// 自動連動用の行動観点データ
        /// </summary>
        private List<JidoSidoTuutiData> _jidoKodoData;

        /// <summary>
        /// 自動連動用の出欠データ
        /// </summary>
        private List<JidoSidoTuutiData> _jidoSyukketuData;

        /// <summary>
        /// Container created in InitializeComponent and released in Dispose when disposing is true.
        /// </summary>
        private System.ComponentModel.IContainer components;

        /// <summary>
        /// 表示する学習状況一覧データ
        /// </summary>
        private DataTable _dtGakusyuJyokyo { get; set; }
        #endregion

        #region メソッド

        /// <summary>
        /// Each logic object is built at field initialization with its own BLCLSID identifier, so
        /// it exists before either constructor body runs.
        /// </summary>
        private SetteiGakusyuKantenLogic SetteiGakusyuKantenLogic = new SetteiGakusyuKantenLogic(BLCLSID.SetteiGakusyuKantenLogic);

        private SetteiKodoTypeLogic SetteiKodoTypeLogic = new SetteiKodoTypeLogic(BLCLSID.SetteiKodoTypeLogic);

        private HyokaGakusyuItiranLogic HyokaGakusyuItiranLogic = new HyokaGakusyuItiranLogic(BLCLSID.HyokaGakusyuItiranLogic);

        private HyokaKodoItiranLogic HyokaKodoItiranLogic = new HyokaKodoItiranLogic(BLCLSID.HyokaKodoItiranLogic);

        private HyokaSyukketuJidoLogic HyokaSyukketuJidoLogic = new HyokaSyukketuJidoLogic(BLCLSID.HyokaSyukketuJidoLogic);

        private HyokaSyukketuItiranLogic HyokaSyukketuItiranLogic = new HyokaSyukketuItiranLogic(BLCLSID.HyokaSyukketuItiranLogic);

        private TuutiGakusyuJyokyoGridLogic TuutiGakusyuJyokyoGridLogic = new TuutiGakusyuJyokyoGridLogic(BLCLSID.TuutiGakusyuJyokyoGridLogic);

        private TuutiGakusyuJyokyoItiranLogic TuutiGakusyuJyokyoItiranLogic = new TuutiGakusyuJyokyoItiranLogic(BLCLSID.TuutiGakusyuJyokyoItiranLogic);



        /// <summary>
        /// コストラクタ
        /// </summary>
        public TuutiGakusyuJyokyoGrid()
        {
            // Only builds the component container; unlike the other constructor it assigns no
            // navigation controls and hooks no events.
            InitializeComponent();
        }

        /// <summary>
        /// Resolves the settings file paths and refreshes the title; it does not read the XML
        /// contents, which InitializeLoadData does later using these paths.
        /// </summary>
        public override void InitializeControl()
        {
            try
            {

                //「データ読み込み」は親画面の処理のため、

                // XMLパスを取得（学習状況一覧）
                _xmlGakusyuItiranPath = SetteiGakusyuKantenLogic.GetXMLPathOfHyokaItemSetting("setting_gakusyukanten.xml");
                // XMLパスを取得（行動観点定型文登録）
                _xmlKodoTypePath = SetteiKodoTypeLogic.GetXMLPathOfHyokaItemSetting("setting_kodotype.xml");

                // The sub control panel is hidden on this page.
                pnlSubControl.Visible = false;

       
                // Title info items 1 and 3 are kept in a field so OnLeftNaviChanged can rebuild
                // the same title later.
                _TitleInfoItems = new int[] { 1, 3 };
                SetCurrentSettingValues();
                // Set after SetCurrentSettingValues so the value 1 is what InitializeLoadData and
                // the grid logic find in _CurrentSettingValues.
                _CurrentSettingValues.TestOtherCd = ___TEST_OTHER_CD;

                UpdateTitle(this.TitleName, MakeTitleInfo(_TitleInfoItems));
            }
            catch (ArgumentException exp)
            {
                // Argument errors are logged and shown as a notification, not rethrown, so a
                // caller such as InitialaizeClassControl goes on to its next step.
                LoggerWrap.Error(exp.Message, exp.StackTrace);
                ShowNotifyErrorMessage(exp.Message);
            }
            catch (Exception exc)
            {
                // Any other exception is logged and shown through the exception dialog, and is
                // also swallowed here.
                LoggerWrap.Error(exc.Message, exc.StackTrace);
                ShowExceptionMessage(exc);
            }

        }

        /// <summary>
        /// 左ナビゲーションの初期化
        /// </summary>
        public override void InitializeLeftNavi()
        {
            // All visibility changes are bracketed by suspendMode true and false; only the class
            // selector is left visible.
            _leftNavi.suspendMode = true;
            _leftNavi.HideTangenListBox = true;
            _leftNavi.grdGakunen.Visibility = Visibility.Collapsed;     // 学年非表示に変更
            _leftNavi.grdClass.Visibility = Visibility.Visible;
            _leftNavi.grdKyoka.Visibility = Visibility.Collapsed;       // 教科非表示に変更
            _leftNavi.grdGakki.Visibility = Visibility.Collapsed;       // 学期非表示に変更
            _leftNavi.grdTangen.Visibility = Visibility.Collapsed;      // 単元非表示に変更
            _leftNavi.grdJido.Visibility = Visibility.Collapsed;        // 自動評価非表示に変更

            _leftNavi.EnableKyokaListBox();                             // 教科インデックス使用可能
            // The yearly term list box is turned off for this page.
            _leftNavi.HasNenkanGakkiListBox(false);

            _leftNavi.suspendMode = false;

            // Called only after suspendMode is back to false.
            _leftNavi.ResetGakunenOfCurrentClass();

        }

        /// <summary>
        /// 右ナビゲーションの初期化
        /// </summary>
        public override void InitializeRightNavi()
        {
            // Only print, settings and Excel output stay visible; save, import, evaluation
            // settings and list output are hidden.
            _rightNavi.suspendMode = true;
            _rightNavi.fncSave.Visibility = Visibility.Collapsed;
            _rightNavi.fncPrint.Visibility = Visibility.Visible;
            _rightNavi.fncImportSyosiki.Visibility = Visibility.Collapsed;
            _rightNavi.fncSetteiHyoka.Visibility = Visibility.Collapsed;
            _rightNavi.fncSettei.Visibility = Visibility.Visible;
            _rightNavi.fncOutputSidoItiran.Visibility = Visibility.Collapsed;
            _rightNavi.fncOutputExcel.Visibility = Visibility.Visible;
            _rightNavi.suspendMode = false;


        }

        /// <summary>
        /// クラスから変更があった場合の初期化
        /// </summary>
        public override void InitialaizeClassControl()
        {
            // Runs the control, left navi and right navi initializers in that order; an exception
            // from one stops the ones after it, and it is logged, not rethrown.
            try
            {
                this.InitializeControl();
                this.InitializeLeftNavi();
                this.InitializeRightNavi();

            }
            catch (Exception exc)
            {
                LoggerWrap.Error(exc.Message, exc.StackTrace);
                ShowExceptionMessage(exc);
            }
        }

        protected override void InitializeLoadData()
        {
            try
            {
                // The learning settings XML must be read before GetKyokaHasKantenData, which takes
                // it as its first argument.
                _xelmGakusyuItiranSettei = SetteiGakusyuKantenLogic.GetSettingXML(_xmlGakusyuItiranPath);
                _kyokaHasKantenData = HyokaGakusyuItiranLogic.GetKyokaHasKantenData(_xelmGakusyuItiranSettei, GetCacheOfKyokaDataEachOfGakunen, GetCacheOfKantenMaster, _CurrentSettingValues, false);
                //行動観点マスタの取得
                _xelmKodoTypeSettei = SetteiKodoTypeLogic.GetSettingXML(_xmlKodoTypePath);
                _kodoTypeData = SetteiKodoTypeLogic.GetCustomTypeDataXML(_xelmKodoTypeSettei, SetteiKodoTypeLogic.GetDefaultCustomTypeDataTypeList(), _CurrentSettingValues, false);
                // Keeps only behaviour types with IS_USE equal to 1, sorted by ORDERNO; this
                // filtered list is what GetJidoKodoData and the report table builder receive, so
                // it must be ready before them.
                _kodoTypeData = _kodoTypeData.Where(q => q.IS_USE == 1).OrderBy(o => o.ORDERNO).ToList();
                // 自動評価用の素点範囲を取得
                _jidoHyokaHanteiData = HyokaGakusyuItiranLogic.GetJidoHyokaHanteiData(GetCacheOfGakusyuData, GetCacheOfJidoData, _CurrentSettingValues);
                // 行動観点
                _jidoKodoData = TuutiGakusyuJyokyoItiranLogic.GetJidoKodoData(GetCacheOfKodoData, _kodoTypeData, GetCacheOfJidoData, _CurrentSettingValues);
                // 出欠項目取得
                _syukketuKomokuData = HyokaSyukketuItiranLogic.GetSyukketuKomokuDataList();
                // 自動連動出欠連動取得
                _jidoSyukketuData = TuutiGakusyuJyokyoItiranLogic.GetJidoSyukketuData(GetCacheOfSyukketuData, _CurrentSettingValues);
                //レポート用のデータテーブルを作成
                _dtGakusyuJyokyo = TuutiGakusyuJyokyoItiranLogic.CreateGakusyuJyokyoReportData(_kyokaHasKantenData, _kodoTypeData, _syukketuKomokuData, GetCacheOfJidoData, _jidoHyokaHanteiData, _jidoKodoData, _jidoSyukketuData, _CurrentSettingValues);
            }
            catch (Exception exc)
            {
                // On failure, fields assigned before the throwing call hold new values, and later
                // ones keep whatever they held before; the left-navi handler still goes on to
                // SetupGrid and LoadGridData.
                LoggerWrap.Error(exc.Message, exc.StackTrace);
                ShowExceptionMessage(exc);
            }
        }

        /// <summary>
        /// データ読み込み前処理
        /// </summary>
        protected override void PreLoadData()
        {

        }
        /// <summary>
        /// グリッド表示制御の初期化
        /// </summary>
        protected void InitializeGridData()
        {


        }


        #endregion

        #endregion

        #region 処理メソッド

        /// <summary>
        /// Builds a new two-element array on each access, left grid first.
        /// </summary>
        protected override UltraGrid[] FormGrids
        {
            get
            {
                return new UltraGrid[] { this.ugdLeft, this.ugdRight };
            }
        }
        /// <summary>
        /// グリッド
        /// </summary>
        protected override void SetupGrid()
        {

            // The base setup runs first; both data sources are then cleared so the columns can be
            // rebuilt without a bound table.
            base.SetupGrid();

            ugdLeft.DataSource = null;
            // Left grid cells get the vertical middle alignment filter defined at the end of this
            // file.
            ugdLeft.DrawFilter = new MiddleAlignDrawFilter();

            ugdRight.DataSource = null;

            UltraGridBand ubd1 = this.ugdLeft.DisplayLayout.Bands[0];
            ubd1.RowLayoutStyle = RowLayoutStyle.ColumnLayout;
            // Left columns are added by the logic class with no data and both flags false.
            this.TuutiGakusyuJyokyoGridLogic.AddDataColumnLeftOfKanten(ubd1, null, false, false);

            this.ugdLeft.DisplayLayout.Scrollbars = Scrollbars.Default;

            //グリッドの行が0件の場合もから行を表示する
            ugdLeft.DisplayLayout.EmptyRowSettings.ShowEmptyRows = true;

            //結合セルの制御
            ubd1.Columns["SYUSSEKI_BANGO"].MergedCellStyle = MergedCellStyle.Never;
            // The number column is never merged and is shown as formatted text.
            ubd1.Columns["SYUSSEKI_BANGO"].CellDisplayStyle = CellDisplayStyle.FormattedText;

            ugdLeft.Left = ___GRID_LEFT_POSITION;
            ugdLeft.Top = ___GRID_TOP_POSITION;
            // Left grid height is the panel height minus 1; its width is fixed at 152.
            ugdLeft.Height = pnlSubBody.Height - ___BOTTOM_SPACE_OFFSET;
            ugdLeft.Width = ___LEFT_GRID_WIDTH;

            UltraGridBand ubd2 = this.ugdRight.DisplayLayout.Bands[0];
            ubd2.RowLayoutStyle = RowLayoutStyle.ColumnLayout;
            // Right columns depend on the cached automatic data and the current settings, so
            // SetupGrid must run after SetCurrentSettingValues.
            this.TuutiGakusyuJyokyoGridLogic.AddDataColumnRightOfKanten(ubd2, null, false, false, GetCacheOfJidoData, _CurrentSettingValues); //DSB2

            ugdRight.Top = ugdLeft.Top;
            ugdRight.Left = ___GRID_LEFT_POSITION + ugdLeft.Width + ___LEFT_RIGHT_SPACE_OFFSET;
            // For a panel 800 wide, Left = 4 + 152 - 2 = 154 and Width = 800 - (152 + 4 - 2) - 4 =
            // 642, so the right grid ends 4 pixels before the panel edge and overlaps the left
            // grid by 2.
            ugdRight.Width = pnlSubBody.Width - (ugdLeft.Width + ___GRID_LEFT_POSITION + ___LEFT_RIGHT_SPACE_OFFSET) - ___RIGHT_SPACE_OFFSET;
            ugdRight.Height = ugdLeft.Height;

        }

        #endregion

        /// <summary>
        /// Binds the left grid and the right grid to two tables built from the same fields
        /// InitializeLoadData filled; it returns true only when both are bound.
        /// </summary>
        protected override bool LoadGridData()
        {
            try
            {
                //学習状況の一覧の表示に必要なデータを取得
                DataTable dt = TuutiGakusyuJyokyoGridLogic.GetItemsOfGakusyuJyokyoData(_kyokaHasKantenData, _kodoTypeData, _syukketuKomokuData, GetCacheOfJidoData, _jidoHyokaHanteiData, _jidoKodoData, _jidoSyukketuData, _CurrentSettingValues);

                // Each table is wrapped in a BindingSource before binding.
                ugdLeft.DataSource = new BindingSource(dt, null);

                //レポート用データを作成
                _dtGakusyuJyokyo = TuutiGakusyuJyokyoGridLogic.CreateGakusyuJyokyoReportDataOfJido(_kyokaHasKantenData, _kodoTypeData, _syukketuKomokuData, GetCacheOfJidoData, _jidoHyokaHanteiData, _jidoKodoData, _jidoSyukketuData, _CurrentSettingValues);
                // Replaces the report table built in InitializeLoadData with the one built here,
                // so the right grid always shows this version.
                ugdRight.DataSource = new BindingSource(_dtGakusyuJyokyo, null);
            }
            catch (Exception e)
            {
                LoggerWrap.Error(e.Message, e.StackTrace);
                // The failure is logged and rethrown wrapped in an ApplicationException;
                // OnLeftNaviChanged does not catch it.
                throw new ApplicationException("教科書会社選択リストの初期化に失敗しました。", e);
            }

            return true;
        }

        /// <summary>
        /// Excelファイルの出力
        /// </summary>
        private void ExcelOutPut()
        {
            // The save dialog opens on the desktop, with the title as the file name and .xls as
            // the extension.
            string filePath = Util.GetSaveFileName(Environment.GetFolderPath(System.Environment.SpecialFolder.DesktopDirectory), 
                                                    ___TITLE, ".xls", "Excelファイル(*.xls;*.xlsx)|*.xls;*.xlsx|すべてのファイル(*.*)|*.*");
            // A null path ends the method without exporting.
            if (filePath != null)
            {
                Infragistics.Documents.Excel.Workbook wBook = new Infragistics.Documents.Excel.Workbook();

                //Excelのオブジェクトを作成
                ugeExcelExport.Export(ugdLeft, wBook, 2, 0);
                // Both grids go into one workbook starting at row 2; the left grid starts at
                // column 0 and the right grid at column 2.
                ugeExcelExport.Export(ugdRight, wBook, 2, 2);
                try
                {
                    // Only IOException and UnauthorizedAccessException are handled here. Any other
                    // save error propagates to the caller of ExcelOutPut.
                    wBook.Save(filePath);
                }
                catch (System.IO.IOException exc)
                {
                    // A save that fails with an IOException is logged, and the user is told the
                    // file may already be open.
                    LoggerWrap.Error(exc.Message, exc.StackTrace);
                    this.ShowNotifyErrorMessage("Excelファイルとして保存できませんでした\n" +
                        "同名のファイルが既に開かれている可能性があります");
                }
                catch (UnauthorizedAccessException exc)
                {
                    // An access-denied save is logged and reported with the shorter message.
                    LoggerWrap.Error(exc.Message, exc.StackTrace);
                    this.ShowNotifyErrorMessage("Excelファイルとして保存できませんでした");
                }
            }
        }

        /// <summary>
        /// Resizeイベント実行
        /// </summary>
        /// <param name="sender">object</param>
        /// <param name="e">EventArgs</param>
        protected override void OnResize(object sender, EventArgs e)
        {
            // Recomputes the sizes with the same formulas as SetupGrid; the Top positions are not
            // touched.
            ugdLeft.Height = pnlSubBody.Height - ___BOTTOM_SPACE_OFFSET;
            ugdLeft.Width = ___LEFT_GRID_WIDTH;

            ugdRight.Left = ___GRID_LEFT_POSITION + ugdLeft.Width + ___LEFT_RIGHT_SPACE_OFFSET;
            ugdRight.Width = pnlSubBody.Width - (ugdLeft.Width + ___GRID_LEFT_POSITION + ___LEFT_RIGHT_SPACE_OFFSET) - ___RIGHT_SPACE_OFFSET;
            ugdRight.Height = ugdLeft.Height;

        }

        /// <summary>
        /// 左ナビゲーション押下時実行
        /// </summary>
        /// <param name="sender">object</param>
        /// <param name="e">EventArgs</param>
        private void OnLeftNaviChanged(object sender, EventArgs e)
        {
            // When IsUnderDevelopmentFunc is true, no data is reloaded, but the title and grid
            // view below are still refreshed.
            if (IsUnderDevelopmentFunc == false)
            {
                // Settings are refreshed before any reload, so the new navigation selection is in
                // _CurrentSettingValues.
                this.SetCurrentSettingValues();

                // The event argument is cast directly, so an argument of any other type throws
                // InvalidCastException.
                NaviEventArgs ev = (NaviEventArgs)e;
                switch (ev.eventCommand)
                {
                    // クラスコンボボックスの選択インデックス変更時
                    case (int)LEFTNAVI_EVENT_TYPE.CLASS_CHANGE:
                        // Runs the full chain: reinitialize controls and both navigations, then
                        // load data, rebuild columns and bind the grids.
                        this.InitialaizeClassControl();
                        this.InitializeLoadData();
                        this.SetupGrid();
                        this.LoadGridData();

                        break;

                    // 対象生徒数設定ボタン押下時
                    case 3:
                        // Skips reinitializing the controls and navigations and only reloads data
                        // and rebuilds the grids.
                        this.InitializeLoadData();
                        this.SetupGrid();
                        this.LoadGridData();

                        break;

                    default:
                        break;
                }
            }

            // Runs after every event, including ones that fall to the default case.
            base.UpdateTitle(this.TitleName, MakeTitleInfo(_TitleInfoItems));
            this.InitializeGridView();
        }

        /// <summary>
        /// 右ナビゲーションアイテム変更時実行
        /// </summary>
        /// <param name="sender">object</param>
        /// <param name="e">EventArgs</param>
        private void OnRightNaviChanged(object sender, EventArgs e)
        {
            // Same direct cast as in the left-navi handler.
            NaviEventArgs ev = (NaviEventArgs)e;

            switch (ev.eventCommand)
            {
                // Excel output is the only right-navigation command handled here.
                case (int)RIGHTNAVI_COMMON_EVENT_TYPE.EXCEL:

                    //表示クラスがない場合は処理しない
                    if (this.IsNotEntryJidoOrTangen())
                        break;
                    // Reached only when IsNotEntryJidoOrTangen returns false.
                    ExcelOutPut();

                    break;

                default:
                    // 各コントロール内で定義しているので、ここでは定義しない
                    break;
            }
        }

        /// <summary>
        /// リソース解放
        /// </summary>
        /// <param name="disposing">bool</param>
        protected override void Dispose(bool disposing)
        {
            // Disposes the container from InitializeComponent only on explicit disposal, then
            // always defers to the base.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region 開発者定義メソッド

        /// <summary>
        /// InitializeComponent
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.AutoScaleMode = AutoScaleMode.Font;
        }
        #endregion


    }

    /// <summary>
    /// 中央配置用のDrawFilter
    /// </summary>
    public class MiddleAlignDrawFilter : Infragistics.Win.IUIElementDrawFilter
    { 
        /// <summary>
        /// Forces vertical middle alignment on the element's appearance; returning false lets
        /// Infragistics go on with its default drawing of the text.
        /// </summary>
        bool Infragistics.Win.IUIElementDrawFilter.DrawElement(DrawPhase drawPhase, ref UIElementDrawParams drawParams)
        {
            drawParams.AppearanceData.TextVAlign = VAlign.Middle;
            return false;
        }

        DrawPhase Infragistics.Win.IUIElementDrawFilter.GetPhasesToFilter(ref UIElementDrawParams drawParams)
        {
            // Only editor text display elements are filtered, just before their text is drawn;
            // every other element gets DrawPhase.None and is drawn unchanged.
            if (drawParams.Element is EditorWithTextDisplayTextUIElement)
            {
                return DrawPhase.BeforeDrawElementText;
            }

            return DrawPhase.None;
        }
    }
}
