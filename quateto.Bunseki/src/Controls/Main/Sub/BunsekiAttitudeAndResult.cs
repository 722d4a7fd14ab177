/*
 * Shows one pupil's attitude-and-result breakdown as a data grid (ugdLeft) under a graph image
 * (ugdRight), and prints it for one, all or a numbered range of pupils. A change in the navigation
 * panels runs the pipeline InitializeLoadData → PreLoadData → SetupGrid → LoadGridData.
 * PreLoadData fills the shared state (_tangenList, _kantenList, _outputDataList, _gridDataTable,
 * _graphImageClass) that the later steps and the print path read. Printing goes through Printout,
 * which hands ReportPrintRequest to the print form; that calls PreviewPrint, which builds one
 * report page per pupil with CreatePage and merges them into one document.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Linq;
using System.Windows.Forms;
using Infragistics.Win.UltraWinGrid;
using C1.Win.C1Chart;
using quateto.Bunseki.Controls.Main.Navi;
using quateto.Bunseki.Logics;
using quateto.Common.Controls.Main;
using quateto.Common.Controls.Main.Navi;
using quateto.Common.Forms;
using quateto.Common.Misc;
using quateto.Common.Utils;
using zaltaZo.Common.Utils;
using zaltaZo.Data.Constants;
using zaltaZo.Data.Entities;
using zaltaZo.Data.Enums;
using quateto.Bunseki.Reports;
using quateto.Common.Controls.Main.Sub;
using Infragistics.Shared;
using Infragistics.Win;
using GrapeCity.ActiveReports.Document;
using GrapeCity.ActiveReports;
using Appearance = Infragistics.Win.Appearance;

namespace quateto.Bunseki.Controls.Main.Sub
{
    /// <summary>
    /// 分析-態度・結果を処理する機能を実装した入力コントロールです。
    /// </summary>
    public class BunsekiAttitudeAndResult : SubHasGridBase
    {
        #region 定数

        /// <summary>
        /// スクロールバックの幅です。
        /// </summary>
        private const Int32 ___SCROLL_BAR = 18;

        /// <summary>
        /// テスト自由項目番号を分割する文字です。
        /// </summary>
        private const Char ___INDEX_DELIMITER = '_';

        /// <summary>
        /// 左方グリッドの幅です。
        /// </summary>
        private const Int32 ___LEFT_GRID_WIDTH = 500;

        /// <summary>
        /// 左方グリッドの高さです。
        /// </summary>
        private const Int32 ___LEFT_GRID_HEIGHT = 284;

        /// <summary>
        /// グリッドの左位置です。
        /// </summary>
        private const Int32 ___GRID_LEFT_POSITION = 4;

        /// <summary>
        /// グリッドの上位置です。
        /// </summary>
        private const Int32 ___GRID_TOP_POSITION = 0;

        /// <summary>
        /// グラフ表示域における左右の余白です。
        /// </summary>
        private const Int32 ___LEFT_RIGHT_SPACE_OFFSET = 30;

        /// <summary>
        /// グラフ表示域における右の余白です。
        /// </summary>
        private const Int32 ___RIGHT_SPACE_OFFSET = 4;

        /// <summary>
        /// 左方グリッド下の余白です。
        /// </summary>
        private const Int32 ___BOTTOM_SPACE_OFFSET = 40;

        /// <summary>
        /// 達成テストのテストタイプです。
        /// </summary>
        private const Int32 ___TASSEI_TEST_TYPE = 22;

        #endregion

        #region 変数

        /// <summary>
        /// Right navigation panel given to the constructor; its radio buttons feed the
        /// class-average and judgement settings, and its print and average commands arrive through
        /// OnRightNaviChanged.
        /// </summary>
        private RightNaviBunseki _rightNavi;
        /// <summary>
        /// Viewpoint master rows for the current subject, refreshed in PreLoadData and passed to
        /// every graph-image build.
        /// </summary>
        private List<KantenData> _kantenList;
        /// <summary>
        /// Table for the lower grid, built in PreLoadData from the current pupil's output rows and
        /// bound to ugdLeft in LoadGridData.
        /// </summary>
        private DataTable _gridDataTable;
        /// <summary>
        /// Full unit list from the cache, loaded in InitializeLoadData; PreLoadData filters it, so
        /// it must be loaded first or the filter fails on a null source.
        /// </summary>
        private List<TangenData> _tangenAllData;
        /// <summary>
        /// Units for the current grade and subject, further narrowed to the term unless the term is
        /// the full year; in that case a total unit is put at index 0.
        /// </summary>
        private List<TangenData> _tangenList;
        /// <summary>
        /// Graph points for the displayed pupil, converted from that pupil's output rows and used
        /// to draw _graphImageClass.Graph.
        /// </summary>
        private List<BarAndLineImageData> _graphData;
        /// <summary>
        /// Holds the displayed pupil's graph image; ugdRight binds to this object, and a print of
        /// the current pupil reuses its Graph instead of redrawing it.
        /// </summary>
        private GraphImage _graphImageClass;
        /// <summary>
        /// Output rows keyed by pupil code, built once per PreLoadData for every pupil; the grid,
        /// the graph and all print paths look pupils up here, so a code missing from it throws
        /// KeyNotFoundException.
        /// </summary>
        private Dictionary<Int32, List<BunsekiAttitudeAndResultOutputData>> _outputDataList;

        /// <summary>診断観点ビジネスロジック</summary>
        private BunsekiSindanKantenLogic BunsekiSindanKantenLogic = new BunsekiSindanKantenLogic(BLCLSID.BunsekiSindanKantenLogic);
        /// <summary>診断単元ビジネスロジック</summary>
        private BunsekiSindanTangenLogic BunsekiSindanTangenLogic = new BunsekiSindanTangenLogic(BLCLSID.BunsekiSindanTangenLogic);
        /// <summary>態度・結果ビジネスロジック</summary>
        private BunsekiAttitudeAndResultLogic BunsekiAttitudeAndResultLogic;

        /// <summary>
        /// Component container released in Dispose when it is non-null.
        /// </summary>
        private System.ComponentModel.IContainer components;
        /// <summary>
        /// Hidden chart (Visible = false in InitializeComponent) that CreateGraphImage uses to draw
        /// each graph image for the screen and for print pages.
        /// </summary>
        protected C1.Win.C1Chart.C1Chart c1RadarChart;
        private C1.Win.C1Chart.C1Chart c1Chart1;
        
        #endregion
        /// <summary>
        /// 分析-態度・結果コントロールのコンストラクタです。
        /// </summary>
        public BunsekiAttitudeAndResult(LeftNavi uctlLeftNavi, RightNaviBunseki uctlRightNavi)
            : base()
        {
            // Created before InitializeComponent so that the image holder exists before any data
            // binding or print path reads it.
            _graphImageClass = new GraphImage();

            //ビジネスロジック初期化
            this.BunsekiAttitudeAndResultLogic = new BunsekiAttitudeAndResultLogic(BLCLSID.BunsekiAttitudeAndResultLogic);

            // Designer setup runs after the logic object exists and before the grids are given
            // handlers below, since the grids must be initialised first.
            InitializeComponent();

            // Selects the cache mode the base class uses when it serves the Tokuten, Jido and
            // Tangen cache getters used in PreLoadData.
            _useCacheModeType = CACHE_MODE_TYPE.SHUKEI;

            // Navigation panels are kept so the Initialize*Navi methods and the event handlers can
            // read and change their controls.
            _leftNavi = uctlLeftNavi;
            _rightNavi = uctlRightNavi;

            // Sets the right navi's subPageCode to the value this control uses.
            _rightNavi.subPageCode = 401;

            // ２　表題設定
            //印刷タイトル反映
            this.TitleName = (_CurrentSettingValues.GakkiCd == (int)GAKKI_TYPE.NENKAN) ? Constants.BUNSEKI_ATTITUDE_AND_RESULT_NENKAN_TITLE : Constants.BUNSEKI_ATTITUDE_AND_RESULT_TITLE;
            // A single print dialog is kept for the control's lifetime and handed to every print
            // form, so settings chosen in one print carry over to the next.
            _PrintDialog = new PrintDialog();

            // Layout, navigation and update events are routed to this control's handlers;
            // OnLeftNaviChanged and OnRightNaviChanged drive all data reloads.
            this.Resize += new EventHandler(this.OnResize);
            this.LeftNaviChanged += new EventHandler(OnLeftNaviChanged);
            this.RightNaviChanged += new EventHandler(this.OnRightNaviChanged);
            this.UpdateData += new EventHandler(this.OnUpdateData);

            // Key and double-click handlers on the lower grid; double-click uses the base method
            // that puts a cell into edit mode.
            ugdLeft.KeyPress += new KeyPressEventHandler(this.ugd_KeyPress);
            ugdLeft.KeyDown += new KeyEventHandler(this.ugd_KeyDown);
            ugdLeft.DoubleClickCell += new DoubleClickCellEventHandler(this.DoDoubleClickCell_EnterEditMode);        //分析-基本二態コントロールから移植

            // Cell and row events of both grids are wired to this control's own handlers.
            ugdLeft.Enter += new EventHandler(this.ugdLeft_Enter);
            ugdLeft.AfterCellUpdate += new CellEventHandler(this.ugdLeft_AfterCellUpdate);
            ugdLeft.BeforeCellActivate += new CancelableCellEventHandler(this.ugdLeft_BeforeCellActivate);
            ugdLeft.CellChange += new CellEventHandler(this.ugdLeft_CellChange);
            ugdLeft.InitializeRow += new InitializeRowEventHandler(this.ugdLeft_InitializeRow);
            ugdRight.InitializeRow += new InitializeRowEventHandler(this.ugdRight_InitializeRow);
        }

        #region 抽象メソッドの実装

        /// <summary>
        /// 抽象メソッドを実装したメソッドです。
        /// </summary>
        public override void InitializeControl()
        {
            // Errors are logged and shown to the user but not rethrown, so InitialaizeClassControl
            // goes on to set up the navi panels even if this step fails.
            try
            {
                // --------------------------------------------------
                //（１）画面のイニシャライズ
                // --------------------------------------------------
                pnlSubControl.Visible = false;
                // Initial state: body panel hidden and InterruptMode off.
                this.InterruptMode = false;

                //表題情報種別の設定（表示順に合わせてインデックス）
                this._TitleInfoItems = new Int32[] { (Int32)LEFTNAVI_TYPE.CLASS,       //実施場所
                                                     (Int32)LEFTNAVI_TYPE.TANGEN,      //テスト種別
                                                     (Int32)LEFTNAVI_TYPE.KYOKA         //学年教科・担任教師
                                                   };

                //現在の設定状態の更新
                SetCurrentSettingValues();
                //テスト種別は旧テスト以外
                _CurrentSettingValues.TestOtherCd = 1;

                // IsChecked is a nullable bool; an undetermined state (null) counts as unchecked,
                // so the class-average line is turned off.
                bool rbtnDispClassAverage = _rightNavi.rbtnDispClassAvg_1.IsChecked ?? false;
                // The radio button state is mapped to the YES/NO setting that CreateGraphImage
                // receives inside _CurrentSettingValues.
                if (rbtnDispClassAverage)
                    _CurrentSettingValues.DispClassAvg = BOOL_YES_NO.YES;
                else
                    _CurrentSettingValues.DispClassAvg = BOOL_YES_NO.NO;

                // 右NAVI--------------------
                //右ナビを種別　総合のみにする
                _CurrentSettingValues.DispTangenType = TANGEN_TYPE.TOTAL;

                //判定表示の設定
                bool hantei = _rightNavi.rbtnDispHantei_1.IsChecked ?? false;
                // Same null-as-NO mapping for the judgement display option.
                if (hantei)
                    _CurrentSettingValues.DispHantei = BOOL_YES_NO.YES;
                else
                    _CurrentSettingValues.DispHantei = BOOL_YES_NO.NO;

                // The title uses the class, unit and subject entries in the order given in
                // _TitleInfoItems above.
                UpdateTitle(this.TitleName, this.MakeTitleInfo(_TitleInfoItems));
            }
            catch (Exception ex)
            {
                // Failures are logged with their stack trace, then shown in a message box.
                LoggerWrap.Error(ex.Message, ex.StackTrace);
                ShowExceptionMessage(ex);
            }
        }

        /// <summary>
        /// 左ナビゲーションの初期化を行います。
        /// </summary>
        public override void InitializeLeftNavi()
        {
            //ＤＭ対応のため　11/09/28
            if (!IsUnderDevelopmentFunc) 
            {
                // 禁止中断の画面表示を行うか
                _leftNavi.suspendMode = true;

                // 分析-態度・結果の左ナビの表示
                _leftNavi.grdGakunen.Visibility = System.Windows.Visibility.Collapsed;
                // Only class, subject, term and pupil selectors are shown; grade and unit pickers
                // are hidden because the grade follows the class and units come from the term.
                _leftNavi.grdClass.Visibility = System.Windows.Visibility.Visible;
                _leftNavi.grdKyoka.Visibility = System.Windows.Visibility.Visible;
                _leftNavi.grdGakki.Visibility = System.Windows.Visibility.Visible;
                _leftNavi.grdTangen.Visibility = System.Windows.Visibility.Collapsed;
                _leftNavi.grdJido.Visibility = System.Windows.Visibility.Visible;

                // The subject list uses the default usage type, and the term list is allowed to
                // include the full-year entry, which PreLoadData handles on its own path.
                _leftNavi.KyokaUseType = KYOKA_USE_TYPE.DEFAULT;
                _leftNavi.EnableKyokaListBox();
                // Allows the full-year term that switches PreLoadData to CreateNenkanOutput.
                _leftNavi.HasNenkanGakkiListBox(true);

                // 禁止中断の画面表示を行うか
                _leftNavi.suspendMode = false;
                // Called after suspendMode is cleared, so the grade reset takes effect with the
                // navi active again.
                _leftNavi.ResetGakunenOfCurrentClass();
            }
        }

        /// <summary>
        /// 右ナビゲーションの初期化を行います。
        /// </summary>
        public override void InitializeRightNavi()
        {
            //DM対応のため　11/09/28
            if (!IsUnderDevelopmentFunc) 
            {
                // 禁止中断の画面表示を行うか
                _rightNavi.suspendMode = true;

                // Of the right-navi function groups, only print, the settings group and the
                // class-average toggle stay visible; save, Excel output and the other display
                // options are hidden.
                _rightNavi.fncSave.Visibility = System.Windows.Visibility.Collapsed;
                _rightNavi.fncPrint.Visibility = System.Windows.Visibility.Visible;
                _rightNavi.fncGakusyuTotatudo.Visibility = System.Windows.Visibility.Collapsed;
                _rightNavi.fncOutputType.Visibility = System.Windows.Visibility.Collapsed;
                _rightNavi.fncSettei.Visibility = System.Windows.Visibility.Visible;
                _rightNavi.fncDispKyoka.Visibility = System.Windows.Visibility.Collapsed;
                _rightNavi.fncDispMode.Visibility = System.Windows.Visibility.Collapsed;
                _rightNavi.fncDispClassAvg.Visibility = System.Windows.Visibility.Visible;
                _rightNavi.fncDispGengo.Visibility = System.Windows.Visibility.Collapsed;
                _rightNavi.fncDispHantei.Visibility = System.Windows.Visibility.Collapsed;
                _rightNavi.fncSetteiRadar.Visibility = System.Windows.Visibility.Collapsed;
                _rightNavi.fncSetteiSindanbunKanten.Visibility = System.Windows.Visibility.Collapsed;
                _rightNavi.fncOutputExcel.Visibility = System.Windows.Visibility.Collapsed;
                // Hidden like the other groups above.
                _rightNavi.fncGridControl.Visibility = System.Windows.Visibility.Collapsed;

                //平均線の表記を変更
                _rightNavi.txtDispClassAvg.Text = "クラス平均ライン";

                //出力タイプ
                _rightNavi.rbtnOutputType_3.IsChecked = true;

                // 禁止中断の画面表示を行うか
                _rightNavi.suspendMode = false;
            }
        }

        /// <summary>
        /// クラス制御のプロパティを初期化するメソッドです。
        /// </summary>
        public override void InitialaizeClassControl()
        {
            // Order is control settings, then left navi, then right navi; InitializeControl
            // catches its own errors, so a failure there does not stop the navi setup.
            try
            {
                //--------------------------------------------------
                // ２）クラス制御のプロパティを初期化します。
                //--------------------------------------------------

                //コントロールの初期化を行います。
                this.InitializeControl();

                //左ナビの初期化を行います。
                this.InitializeLeftNavi();

                //右ナビの初期化を行います。
                this.InitializeRightNavi();
            }
            catch (Exception ex)
            {
                // Failures in the navi setup are logged and shown, then swallowed.
                LoggerWrap.Error(ex.Message, ex.StackTrace);
                ShowExceptionMessage(ex);
            }
        }

        /// <summary>
        /// 入力データをデータベースから取得して、データパーツプロパティにセットします。
        /// </summary>
        protected override void InitializeLoadData()
        {
            // Only the unit cache is read here; all filtering waits for PreLoadData, which runs
            // after every navi change that needs fresh data.
            try
            {
                // -------------------------------------------------
                //（２）前処理（データのロードとテーブルオブジェクトのインスタンスを作成）
                // -------------------------------------------------

                // 単元データをキャッシュから取得します。
                this._tangenAllData = GetCacheOfTangenData;
            }
            catch (Exception ex)
            {
                // Logs and shows the error; _tangenAllData keeps its previous value, or null on
                // the first load.
                LoggerWrap.Error(ex.Message, ex.StackTrace);
                // Shown to the user without rethrowing.
                ShowExceptionMessage(ex);
            }
        }

        /// <summary>
        /// 事前にデータベースからデータを取得します。
        /// </summary>
        protected override void PreLoadData()
        {
            // Any failure is wrapped in an ApplicationException, so the caller sees it as a load
            // failure instead of the raw exception.
            try
            {
                //単元はデータロード時に表示する単元を絞り込む。　09/02/13
                this._tangenList = _tangenAllData.Where(x => x.GAKUNEN_CD == _CurrentSettingValues.GakunenCd
                                                          && x.KYOKA_CD == _CurrentSettingValues.KyokaCd).ToList();

                // FindAll keeps only viewpoints of the selected subject, returning an empty list
                // (not null) when none match.
                this._kantenList = GetCacheOfKantenMaster.FindAll(x => x.KYOKA_CD == _CurrentSettingValues.KyokaCd);

                //年間の場合はロジックが変わる
                if (_CurrentSettingValues.GakkiCd == (int)GAKKI_TYPE.NENKAN)
                {
                    // Full-year path: units stay filtered by grade and subject only, across all
                    // terms, and no total unit is inserted.
                    this._outputDataList = BunsekiAttitudeAndResultLogic.CreateNenkanOutput(this._tangenList,
                                                                                                              GetCacheOfTokutenData,
                                                                                                              GetCacheOfTokutenKanitaiData,
                                                                                                              GetCacheOfJidoData,
                                                                                                              _CurrentSettingValues
                                                                                                             );
                }
                else
                {
                    // 指定の学期でデータをさらにしぼる
                    this._tangenList = _tangenList.Where(x => x.GAKKI_CD == _CurrentSettingValues.GakkiCd).ToList();

                    //合計単元を先頭に追加する
                    _tangenList.Insert(0, this.BunsekiAttitudeAndResultLogic.CreateTotalTangen());


                    //態度・結果ロジック
                    this._outputDataList = BunsekiAttitudeAndResultLogic.CreateOutput(this._tangenList,
                                                                                                GetCacheOfTokutenData,
                                                                                                GetCacheOfTokutenKanitaiData,
                                                                                                GetCacheOfJidoData,
                                                                                                _CurrentSettingValues
                                                                                               );
                }

                //テーブル作成のためのデータをロード終了

                //同時に開いた時のために
                if (IsNotEntryJido())
                    return;

                // The grid and graph show only the selected pupil, looked up in the dictionary by
                // JidoCd; the return above skips this when no pupil is selected, leaving the
                // previous table and image in place.
                _gridDataTable = BunsekiAttitudeAndResultLogic.CreateDataTable(_outputDataList[_CurrentSettingValues.JidoCd]);

                // Graph points are converted from the same pupil's rows as the grid table, so the
                // grid and the graph describe the same pupil.
                _graphData = BunsekiAttitudeAndResultLogic.ConvertGraphData(_outputDataList[_CurrentSettingValues.JidoCd]);

                // The image is rendered through the hidden c1RadarChart and stored on the object
                // ugdRight is bound to.
                _graphImageClass.Graph = BunsekiAttitudeAndResultLogic.CreateGraphImage(_graphData, 
                                                                                        _kantenList, 
                                                                                        this.c1RadarChart,
                                                                                        this._CurrentSettingValues);

                //テーブルとイメージクラスのロードおわり
            }
            catch (Exception ex)
            {
                // Logged before being wrapped with a load-failure message.
                LoggerWrap.Error(ex.Message, ex.StackTrace);
                // The original exception is kept as InnerException.
                throw new ApplicationException("データベースの初期化に失敗しました。", ex);
            }
        }

        /// <summary>
        /// Called by the print command before Printout.
        /// </summary>
        private void PrintLoadData()
        {
        }

        /// <summary>
        /// Provides the InitializeGridData member with an empty body.
        /// </summary>
        protected void InitializeGridData() { }

        #region グリッドデータ設定

        /// <summary>
        /// コントロール配下に存在するすべてのグリッドを返します。
        /// </summary>
        protected override UltraGrid[] FormGrids
        {
            // A new array is built on each get, so callers may change it without affecting the
            // grids.
            get
            {
                // Both grids are listed: ugdLeft for data and ugdRight for the graph.
                return new UltraGrid[] { this.ugdLeft, this.ugdRight };
            }
        }

        /// <summary>
        /// グリッドのレイアウトを設定します。
        /// </summary>
        protected override void SetupGrid()
        {
            //プリントプレビューのためにデータをロードする前にグリッドを可視にする
            this.ugdRight.Visible = true;
            // 基底クラスのメソッドを実行します。
            base.SetupGrid();

            //Fontサイズにあわせて、スケールの大きさを調整
            BunsekiAttitudeAndResultLogic.SetScaleOfGrid(_CurrentSettingValues);

            // グリッドのレイアウトをセットアップします
            UltraGridBand topBand = this.ugdRight.DisplayLayout.Bands[0];
            // Column layout lets AddDataColumnTop place the graph column freely within the band.
            topBand.RowLayoutStyle = Infragistics.Win.UltraWinGrid.RowLayoutStyle.ColumnLayout;

            // The top band's columns depend on large-font mode.
            BunsekiAttitudeAndResultLogic.AddDataColumnTop(topBand, _CurrentSettingValues.AppRecodeData.IsLargeFontMode);

            // 空の行も表示する
            this.ugdRight.DisplayLayout.EmptyRowSettings.ShowEmptyRows = true;

            //左位置、上位置　取得（全域二態の集計表、態度結果の総合点グラフの位置に合わせるため）
            ugdRight.Left = ___GRID_LEFT_POSITION;
            // Both grids share the left offset; the top grid sits at the panel's top edge.
            ugdRight.Top = ___GRID_TOP_POSITION;

            // The graph grid's height comes from fixed constants chosen by font mode, not from the
            // panel size.
            ugdRight.Height = _CurrentSettingValues.AppRecodeData.IsLargeFontMode ? Constants.AttitudeLargeGraphSizeY : Constants.AttitudeGraphSizeY;
            // Width leaves the left offset on both sides; for example a 800-pixel panel gives 800
            // - 4*2 = 792.
            ugdRight.Width = pnlSubBody.Width - (___GRID_LEFT_POSITION * 2);

            // グリッド下方はレイアウトをセットアップします
            UltraGridBand bottomBand = this.ugdLeft.DisplayLayout.Bands[0];
            // The lower grid also uses column layout so its unit and viewpoint columns can be
            // arranged by AddDataColumnBottom.
            bottomBand.RowLayoutStyle = Infragistics.Win.UltraWinGrid.RowLayoutStyle.ColumnLayout;

            // Columns come from the current unit and viewpoint lists, so PreLoadData must have run
            // first; for a non-yearly term the total unit at index 0 becomes the first unit
            // column.
            BunsekiAttitudeAndResultLogic.AddDataColumnBottom(_tangenList, _kantenList, bottomBand, null, false, false, _CurrentSettingValues);

            // 空の行も表示する
            this.ugdLeft.DisplayLayout.EmptyRowSettings.ShowEmptyRows = true;

            //左位置、上位置　
            ugdLeft.Left = ___GRID_LEFT_POSITION;
            // The lower grid starts 5 pixels below the graph grid.
            ugdLeft.Top = ugdRight.Height + 5;  //余白が大きかったので直接合わせ微調整  //常に同じ高さのため。

            //上下と左右の余白をそれぞれ除く。
            ugdLeft.Height = pnlSubBody.Height - (ugdRight.Height + 1);
            // Same horizontal margins as the graph grid.
            ugdLeft.Width = pnlSubBody.Width - (___GRID_LEFT_POSITION * 2);

            // Full editor display draws every cell with its editor, and turning off active
            // appearances keeps the selected cell from being highlighted.
            this.ugdLeft.DisplayLayout.Override.CellDisplayStyle = Infragistics.Win.UltraWinGrid.CellDisplayStyle.FullEditorDisplay;
            // Active-cell and active-row colours are turned off, so the designer's highlight
            // colours do not show.
            this.ugdLeft.DisplayLayout.Override.ActiveAppearancesEnabled = DefaultableBoolean.False;

            //教科書二態コントロールから移植

            this.SetupDisplayLayoutCellSelectMode(this.ugdLeft,// UltraGridのDisplayLayout
                                                      CellClickAction.CellSelect,  //セルをクリックすると、どういう反応をするか
                                                      SelectType.Single            //行選択可能かどうか
                                                     );
        }

        #endregion

        #region グリッドデータロード

        /// <summary>
        /// グリッドのデータをロードするメソッドです。
        /// </summary>
        protected override bool LoadGridData()
        {
            // Each load wraps the data in a fresh BindingSource, so the old binding is dropped
            // each time.
            try
            {
                // ソースグリッドにデータをロードする
                this.ugdLeft.DataSource = new BindingSource(this._gridDataTable, null);

                // 表示グリッドにデータをロードする
                this.ugdRight.DataSource = new BindingSource(this._graphImageClass, null);
            }
            catch (Exception ex)
            {
                // Binding failures are logged and then rethrown wrapped.
                LoggerWrap.Error(ex.Message, ex.StackTrace);
                // The original exception is kept as InnerException.
                throw new ApplicationException("教科書会社選択リストの初期化に失敗しました。", ex);
            }

            // Returns true whenever binding did not throw.
            return true;
        }

        #endregion

        #region バリデーション
        /// <summary>
        /// Accepts every state.
        /// </summary>
        public override bool Validate()
        {
            // No checks are made.
            return true;
        }

        #endregion

        #endregion

        #region イベントハンドラ

        #region LeftNaviChangedイベントハンドラ

        /// <summary>
        /// 総括処理を実行します。
        /// </summary>
        private void OnLeftNaviChanged(object sender, System.EventArgs e)
        {
            //ＤＭ対応のため　11/09/28
            if (!IsUnderDevelopmentFunc) 
            {
                //親クラスの情報を新しく取得する。
                base.SetCurrentSettingValues();
                //表題の文字を取得
                //印刷タイトル反映
                this.TitleName = (_CurrentSettingValues.GakkiCd == (int)GAKKI_TYPE.NENKAN) ? Constants.BUNSEKI_ATTITUDE_AND_RESULT_NENKAN_TITLE : Constants.BUNSEKI_ATTITUDE_AND_RESULT_TITLE;

                // The cast throws InvalidCastException if the event carries plain EventArgs, since
                // the base raises this with NaviEventArgs.
                NaviEventArgs navi = (NaviEventArgs)e;

                // Commands not listed below do no reload; the title is still refreshed at the end.
                switch (navi.eventCommand)
                {
                    //クラスボタンをクリック
                    case (Int32)LEFTNAVI_EVENT_TYPE.CLASS_CHANGE:
                        // A class change reruns the whole setup, including the unit cache load,
                        // because the class decides the grade and the pupil list.
                        this.InitialaizeClassControl();
                        // Reloads the unit cache before PreLoadData filters it.
                        this.InitializeLoadData();
                        // Rebuilds the output rows, grid table and graph for the new class.
                        this.PreLoadData();
                        // Columns are rebuilt after PreLoadData, because they depend on the
                        // refreshed unit and viewpoint lists.
                        this.SetupGrid();
                        // Binds the new table and image last.
                        this.LoadGridData();
                        break;

                    //教科ボタンクリック
                    case (Int32)LEFTNAVI_EVENT_TYPE.KYOKA_CHANGE:
                        // Subject, unit and term changes reuse the cached unit list and only
                        // refilter, rebuild and rebind.
                        PreLoadData();
                        SetupGrid();
                        LoadGridData();
                        break;

                    //テスト変更ボタンクリック
                    case (Int32)LEFTNAVI_EVENT_TYPE.TANGEN_CHANGE:
                        // Same refilter, rebuild and rebind sequence as a subject change.
                        PreLoadData();
                        SetupGrid();
                        LoadGridData();
                        break;

                    //学期変更ボタンクリック
                    case (Int32)LEFTNAVI_EVENT_TYPE.GAKKI_CHANGE:
                        // A term change may switch between the yearly and per-term paths in
                        // PreLoadData, and so change the unit columns.
                        PreLoadData();
                        SetupGrid();
                        LoadGridData();
                        break;
                }
            }

            // Outside the development check, so the title is rebuilt even when the reload above is
            // skipped.
            UpdateTitle(this.TitleName, this.MakeTitleInfo(_TitleInfoItems));
        }

        #endregion

        #region RightNaviChangedイベントハンドラ

        /// <summary>
        /// 右ナビゲーションの変更イベントを処理するメソッドです。
        /// </summary>
        private void OnRightNaviChanged(object sender, System.EventArgs e)
        {
            // Same cast rule as the left navi: the event must carry NaviEventArgs.
            NaviEventArgs navi = (NaviEventArgs)e;

            // Only the print and average-display commands are handled; others are ignored.
            switch (navi.eventCommand)
            {
                //印刷ボタンを押したとき
                case (Int32)RIGHTNAVI_COMMON_EVENT_TYPE.PRINT:
                    //同時に開いた時のために
                    if (this.IsNotEntryJidoOrTangen())
                        break;

                    // Called just before Printout.
                    PrintLoadData();

                    // Opens the print form, which runs all page building through PreviewPrint.
                    this.Printout();
                    break;

                // Turning the class-average line on or off needs the graph redrawn, so data is
                // rebuilt and the grids set up again.
                case (Int32)RIGHTNAVI_COMMON_EVENT_TYPE.DISP_HEIKINTEN:
                    //再表示
                    PreLoadData();
                    // Columns are rebuilt from the refreshed lists before the base LoadData runs.
                    SetupGrid();
                    // The base LoadData method is called here rather than LoadGridData.
                    LoadData();
                    break;

            }
        }

        #endregion

        #region Resizeイベントハンドラ

        /// <summary>
        /// サイズ変更時のイベントを実行します。
        /// </summary>
        protected override void OnResize(object sender, EventArgs e)
        {
            // 左方グリッドの幅
            ugdLeft.Width = pnlSubBody.Width - (___GRID_LEFT_POSITION * 2);

            // グラフ表示コントロールも更新
            ugdRight.Width = pnlSubBody.Width - (___GRID_LEFT_POSITION * 2);

            // Width follows the panel as in SetupGrid; the graph grid keeps its fixed height and
            // the lower grid takes the rest, e.g. a 700-pixel panel with a 300-pixel graph grid
            // gives 700 - 301 = 399.
            ugdLeft.Height = pnlSubBody.Height - (ugdRight.Height + 1);

        }

        #endregion

        #region UpdateDataイベントハンドラ

        /// <summary>
        /// 更新ボタンのイベントを実行します。
        /// </summary>
        private void OnUpdateData(object sender, EventArgs e)
        {
        }

        #endregion

        #region 左方グリッド（ugdLeft）イベントハンドラ

        /// <summary>
        /// Row initialisation handler for the lower grid.
        /// </summary>
        private void ugdLeft_InitializeRow(object sender, InitializeRowEventArgs e)
        {
        }

        #endregion

        #region 右方グリッド（ugdRight）イベントハンドラ

        /// <summary>
        /// Row initialisation handler for the graph grid.
        /// </summary>
        private void ugdRight_InitializeRow(object sender, InitializeRowEventArgs e)
        {
        }

        #endregion

        /// <summary>
        /// ugdLeft へフォーカスが来たときのイベントハンドラです。
        /// </summary>
        private void ugdLeft_Enter(object sender, EventArgs e)
        {
        }
        #endregion

        #region キーハンドラ

        /// <summary>
        /// 左方グリッド個別キーハンドルメソッドです。
        /// </summary>
        private void ugd_KeyPress(object sender, KeyPressEventArgs e)
        {
        }

        /// <summary>
        /// 左方グリッド個別キーダウンハンドルメソッドです。
        /// </summary>
        private void ugd_KeyDown(object sender, KeyEventArgs e)
        {
        }

        #endregion

        #region マザーグリッドのカーソル移動メソッド

        /// <summary>
        /// 左方グリッドのフォーカスを移動させます。
        /// </summary>
        private void _MoveCursor()
        {
        }

        #endregion

        #region イベント処理

        #region cellChangeイベントハンドラ

        /// <summary>
        /// セルの値が更新される時に発生するイベントハンドラです。
        /// </summary>
        private void ugdLeft_CellChange(object sender, CellEventArgs e)
        {
        }
        #endregion

        #region AfterCellUpdateイベントハンドラ

        /// <summary>
        /// Handler wired to ugdLeft.AfterCellUpdate in the constructor.
        /// </summary>
        private void ugdLeft_AfterCellUpdate(object sender, CellEventArgs e)
        {
        }

        #endregion

        #region BeforeCellDeactivateイベントハンドラ

        /// <summary>
        /// Handler wired to ugdLeft.BeforeCellActivate in the constructor.
        /// </summary>
        private void ugdLeft_BeforeCellActivate(object sender, CancelableCellEventArgs e)
        {
        }

        /// <summary>
        /// Handler with the cell-deactivate signature.
        /// </summary>
        private void ugdLeft_BeforeCellDeactivate(object sender, System.ComponentModel.CancelEventArgs e)
        {
        }
        #endregion

        #endregion

        #region プリントアウト

        /// <summary>
        /// 印刷プレビュー
        /// </summary>
        /// <param name="PageSettings"></param>
        /// <param name="IsReduce"></param>
        /// <param name="isPrevirw"></param>
        /// <param name="JidoAll"></param>
        /// <param name="from"></param>
        /// <param name="to"></param>
        /// <returns></returns>
        private SectionDocument PreviewPrint(System.Drawing.Printing.PageSettings PageSettings, bool IsReduce, bool isPrevirw, int JidoAll, int from, int to)
        {
            // Declared outside the try so the finally block can close the progress form.
            FrmProgress frm = null;
            // Stays null unless a branch completes, so any failure while building pages returns
            // null.
            SectionDocument doc = null;

            // Builds pages for the chosen pupils; errors are logged rather than thrown, and the
            // caller gets a null document.
            try
            {
                //プログレスバーを出す
                frm = new FrmProgress();
                // Show plus Refresh paints the progress form at once, because page building blocks
                // the UI thread.
                frm.Show();
                // Forces the progress form to paint before the long page build begins.
                frm.Refresh();

                // The selection type chooses all pupils, the displayed pupil, or a range of
                // attendance numbers.
                if (JidoAll == (int)PRINT_SELECT_TYPE.ALL)
                {
                    //全員の場合（jidoAll==0)
                    RptBunsekiAttitudeAndResult ar = new RptBunsekiAttitudeAndResult();

                    // Every cached pupil gets a page, in cache order; each image is drawn fresh
                    // through the shared hidden chart.
                    foreach (JidoData jidoData in this.GetCacheOfJidoData)
                    {
                        // Throws KeyNotFoundException if the pupil has no output entry, which the
                        // general catch logs as a warning.
                        List<BarAndLineImageData> graphData = BunsekiAttitudeAndResultLogic.ConvertGraphData(_outputDataList[jidoData.JIDO_CD]);
                        // Each pupil's graph is redrawn through the shared hidden chart, one at a
                        // time.
                        System.Drawing.Image graphImage = BunsekiAttitudeAndResultLogic.CreateGraphImage(graphData, 
                                                                                                        _kantenList,
                                                                                                        this.c1RadarChart,
                                                                                                        this._CurrentSettingValues
                                                                                                        );

                        // Each pupil's report is run on its own, then only its first page is
                        // taken.
                        RptBunsekiAttitudeAndResult r = CreatePage(graphImage,
                                                                    jidoData.JIDO_CD, 
                                                                    jidoData.JIDO_NAME, 
                                                                    PageSettings, 
                                                                    IsReduce
                                                                    );

                        // Appending only page 0 means any extra pages a single pupil's report
                        // produces are dropped from the merged document.
                        ar.Document.Pages.Add(r.Document.Pages[0]);
                    }

                    // Set only after the loop ends, so a failure part way through returns null
                    // rather than a partial document.
                    doc = ar.Document;
                }
                else if (JidoAll == (int)PRINT_SELECT_TYPE.SELECT)
                {
                    //現在表示中を印刷
                    RptBunsekiAttitudeAndResult ar = CreatePage(_graphImageClass.Graph,
                                                                _CurrentSettingValues.JidoCd, 
                                                                _CurrentSettingValues.JidoName, 
                                                                PageSettings, 
                                                                IsReduce
                                                                );

                    // Reuses the on-screen image and pupil, so it prints whatever PreLoadData last
                    // drew.
                    doc = ar.Document;
                }
                else
                {
                    //通し番号から指定された児童

                    RptBunsekiAttitudeAndResult ar = new RptBunsekiAttitudeAndResult();

                    // The range includes both ends; from = 3 and to = 5 checks numbers 3, 4 and 5,
                    // and from greater than to gives an empty document.
                    for (int i = from; i <= to; i++)
                    {
                        //指定した番号をもつ児童を選択する
                        JidoData jido = this.GetCacheOfJidoData.FirstOrDefault(x => x.SYUSSEKI_BANGO == i);

                        // Numbers with no pupil are skipped silently; if two pupils share a
                        // number, FirstOrDefault takes the first in cache order.
                        if (jido != null)
                        {
                            // The same dictionary lookup as the all-pupils branch.
                            List<BarAndLineImageData> graphData = BunsekiAttitudeAndResultLogic.ConvertGraphData(_outputDataList[jido.JIDO_CD]);
                            // Drawn through the same hidden chart as the screen image.
                            System.Drawing.Image graphImage = BunsekiAttitudeAndResultLogic.CreateGraphImage(graphData, 
                                                                                                            _kantenList,
                                                                                                            this.c1RadarChart,
                                                                                                            this._CurrentSettingValues);

                            // Built and run the same way as in the all-pupils branch.
                            RptBunsekiAttitudeAndResult r = CreatePage(graphImage, 
                                                                        jido.JIDO_CD, 
                                                                        jido.JIDO_NAME, 
                                                                        PageSettings, 
                                                                        IsReduce
                                                                        );
                            // Again only the first page of each pupil's report is appended.
                            ar.Document.Pages.Add(r.Document.Pages[0]);
                        }
                    }

                    // Set only after the loop ends.
                    doc = ar.Document;
                }

            }
            catch (ApplicationException ex)
            {
                // Application-level failures are logged as errors.
                LoggerWrap.Error(ex.Message, ex.StackTrace);
            }
            catch (Exception ex)
            {
                // Any other failure is logged only as a warning; in both cases doc stays null.
                LoggerWrap.Warning(ex.Message, ex.StackTrace);
            }
            finally
            {
                // Close and Dispose are tried separately so a failure in Close still lets Dispose
                // run.
                if (frm != null)
                {
                    // A failure to close the form is logged and swallowed.
                    try
                    {
                        //プログレスバーを消す
                        frm.Close();
                    }
                    catch (Exception e2)
                    {
                        // Logged and swallowed so the document, or null, is still returned.
                        LoggerWrap.Error(e2.Message, e2.StackTrace);
                    }

                    // Runs even if Close threw.
                    try
                    {
                        // Releases the progress form's resources.
                        frm.Dispose();
                    }
                    catch (Exception e2)
                    {
                        // Logged and swallowed.
                        LoggerWrap.Error(e2.Message, e2.StackTrace);
                    }
                }
            }

            // May be null when page building failed.
            return doc;
        }

        /// <summary>
        /// Registered as the print form's ReportPrintRequest handler; it maps the form's argument
        /// order (preview, reduce) onto PreviewPrint's order (reduce, preview).
        /// </summary>
        private SectionDocument ReportPrintRequest(System.Drawing.Printing.PageSettings pageSettings,
                                                             bool isPreview,
                                                             bool isReduce,
                                                             int JidoAll,
                                                             int from,
                                                             int to)
        {
            // Builds the pages with the settings chosen in the print form.
            SectionDocument document = PreviewPrint(pageSettings, isReduce, isPreview, JidoAll, from, to);

            // For a preview, the same document is also handed to the base preview viewer.
            if (isPreview)
            {
                // The document is passed on as is.
                this.CreatePreviewViewerDocument(document);
            }

            // Returned so the form can print or show it; it may be null if page building failed.
            return document;
        }

        /// <summary>
        /// プリントを実行するメソッド。
        /// </summary>
        private void Printout()
        {
            // The using block disposes the print form after its modal dialog closes.
            using (FrmPrintPage frm = new FrmPrintPage())
            {
                // Shares this control's cache with the print form.
                frm.QuatetoCache = this._quatetoCache;

                // The PDF save name follows the current title, so full-year and per-term output
                // get different names.
                PrintCustomInfo.PdfSaveName = this.TitleName;
                // Passes the print settings with the new PDF name on to the form.
                frm.PrintCustomInfo = this.PrintCustomInfo;
                // Sets the form's preview-close and list modes off.
                frm.PreviewCloseMode = false;
                // List mode off.
                frm.ListMode = false;
                // An initial document is built before the dialog opens, with no page settings and
                // no reduction.
                frm.ARDocument = PreviewPrint(null, false, false, 1, 0, 0);
                // Later requests from the form come back through ReportPrintRequest, so pages are
                // rebuilt with the user's chosen settings.
                frm.ReportPrintRequest += new ReportPrint(this.ReportPrintRequest);
                // Reuses the dialog created in the constructor.
                frm.MyPrintDialog = this._PrintDialog;
                // Shown modally with this control as owner.
                frm.ShowDialog(this);
            }
        }

        /// <summary>
        /// 児童１人分の印刷ページを作成します。
        /// </summary>
        /// <param name="graphImage"></param>
        /// <param name="jidoCd"></param>
        /// <param name="jidoName"></param>
        /// <param name="PageSettings"></param>
        /// <param name="IsReduce"></param>
        /// <returns></returns>
        private RptBunsekiAttitudeAndResult CreatePage(System.Drawing.Image graphImage, 
                                                        int jidoCd, 
                                                        string jidoName, 
                                                        System.Drawing.Printing.PageSettings PageSettings, 
                                                        bool IsReduce
                                                        )
        {
            // A new report per call, so pages for different pupils share no report state.
            RptBunsekiAttitudeAndResult ar = new RptBunsekiAttitudeAndResult();

            // The report gets the whole pupil dictionary; AddOutputData then picks the given pupil
            // from it.
            ar.OutputDataList = _outputDataList;

            // The last argument is true only for the full-year term, telling the report which
            // layout to use.
            ar.InitializeControls(graphImage, 
                                    jidoName, 
                                    this._CurrentSettingValues.KyokaName, 
                                    _CurrentSettingValues.GakkiCd == (int)GAKKI_TYPE.NENKAN
                                    );

            // Fills the report with this pupil's rows; the code must be a key in _outputDataList.
            ar.AddOutputData(jidoCd);

            //ページ設定を引き継ぐ
            if (PageSettings != null)
            {

                //現在のページ設定情報をセットする。
                this.SetPageSettings(ar, PageSettings);
            }

            //設定
            ar.PageSettings.Margins.Top = 0.5f;
            // Margins are set after SetPageSettings, so a top of 0.5 and a bottom of 0 always
            // override the margins copied from the print settings.
            ar.PageSettings.Margins.Bottom = 0f;

            // Reduction targets A4 size only.
            if (IsReduce)
                this.SetIsReduceBySize(ar, PRINT_PAPER_SIZE.A4SIZE);

            // Run renders the report so that Document.Pages[0] exists for the callers that merge
            // pages.
            ar.Run();
            
            // Returned after Run has built its pages.
            return ar;
        }

        #endregion


        #region Dispose processing

        /// <summary>
        /// コンポーネントによって使用されたリソースを破棄します。
        /// </summary>
        /// <param name="disposing">マネージ リソースを破棄する場合は true。破棄しない場合は false。</param>
        protected override void Dispose(bool disposing)
        {
            // Disposes the component container only when called from Dispose() (disposing true)
            // and it exists.
            if (disposing && (components != null))
                components.Dispose();

            // The base class then releases its own grids and panels.
            base.Dispose(disposing);
        }

        #region コンポーネント デザイナで生成されたコード

        /// <summary>
        /// デザイナ サポートに必要なメソッドです。このメソッドの内容を
        /// コード エディタで変更しないでください。
        /// </summary>
        private void InitializeComponent()
        {
            Appearance appearance1 = new Appearance();
            Appearance appearance2 = new Appearance();
            Appearance appearance3 = new Appearance();
            Appearance appearance4 = new Appearance();
            Appearance appearance5 = new Appearance();
            Appearance appearance6 = new Appearance();
            Appearance appearance7 = new Appearance();
            Appearance appearance8 = new Appearance();
            Appearance appearance9 = new Appearance();
            Appearance appearance10 = new Appearance();
            Appearance appearance11 = new Appearance();
            Appearance appearance12 = new Appearance();
            Appearance appearance13 = new Appearance();
            Appearance appearance14 = new Appearance();
            Appearance appearance15 = new Appearance();
            Appearance appearance16 = new Appearance();
            Appearance appearance17 = new Appearance();
            Appearance appearance18 = new Appearance();
            Appearance appearance19 = new Appearance();
            Appearance appearance20 = new Appearance();
            Appearance appearance21 = new Appearance();
            Appearance appearance22 = new Appearance();
            Appearance appearance23 = new Appearance();
            Appearance appearance24 = new Appearance();
            Appearance appearance25 = new Appearance();
            Appearance appearance26 = new Appearance();
            Appearance appearance27 = new Appearance();
            Appearance appearance28 = new Appearance();
            Appearance appearance29 = new Appearance();
            Appearance appearance30 = new Appearance();
            Appearance appearance31 = new Appearance();
            Appearance appearance32 = new Appearance();
            Appearance appearance33 = new Appearance();
            Appearance appearance34 = new Appearance();
            Appearance appearance35 = new Appearance();
            Appearance appearance36 = new Appearance();
            Appearance appearance37 = new Appearance();
            Appearance appearance38 = new Appearance();
            Appearance appearance39 = new Appearance();
            Appearance appearance40 = new Appearance();
            Appearance appearance41 = new Appearance();
            Appearance appearance42 = new Appearance();
            Appearance appearance43 = new Appearance();
            Appearance appearance44 = new Appearance();
            Appearance appearance45 = new Appearance();
            Appearance appearance46 = new Appearance();
            Appearance appearance47 = new Appearance();
            Appearance appearance48 = new Appearance();
            Appearance appearance49 = new Appearance();
            Appearance appearance50 = new Appearance();
            Appearance appearance51 = new Appearance();
            Appearance appearance52 = new Appearance();
            Appearance appearance53 = new Appearance();
            Appearance appearance54 = new Appearance();
            UltraGridBand ultraGridBand1 = new UltraGridBand("", -1);
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(BunsekiAttitudeAndResult));
            this.c1RadarChart = new C1.Win.C1Chart.C1Chart();
            this.c1Chart1 = new C1.Win.C1Chart.C1Chart();
            this.pnlSubBody.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.ugdLeft)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ugdRight)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ugdRightB)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ugdLeftB)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ugdRightDL)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ugdLeftDL)).BeginInit();
            this.pnlPrefBox.SuspendLayout();
            this.pnlCityBox.SuspendLayout();
            this.pnlBatchSetBtn.SuspendLayout();
            this.pnlPlaceChoice.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.prefBox)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.cityBox)).BeginInit();
            this.pnlSubHeader.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.c1RadarChart)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.c1Chart1)).BeginInit();
            this.SuspendLayout();
            // 
            // pnlSubBody
            // 
            this.pnlSubBody.Controls.Add(this.c1Chart1);
            this.pnlSubBody.Controls.Add(this.c1RadarChart);
            this.pnlSubBody.Controls.SetChildIndex(this.pnlPlaceChoice, 0);
            this.pnlSubBody.Controls.SetChildIndex(this.ugdLeftDL, 0);
            this.pnlSubBody.Controls.SetChildIndex(this.ugdRightDL, 0);
            this.pnlSubBody.Controls.SetChildIndex(this.ugdLeftB, 0);
            this.pnlSubBody.Controls.SetChildIndex(this.ugdRightB, 0);
            this.pnlSubBody.Controls.SetChildIndex(this.ugdLeft, 0);
            this.pnlSubBody.Controls.SetChildIndex(this.ugdRight, 0);
            this.pnlSubBody.Controls.SetChildIndex(this.c1RadarChart, 0);
            this.pnlSubBody.Controls.SetChildIndex(this.c1Chart1, 0);
            // 
            // ugdLeft
            // 
            appearance1.BackColor = System.Drawing.SystemColors.Window;
            appearance1.BorderColor = System.Drawing.SystemColors.InactiveCaption;
            this.ugdLeft.DisplayLayout.Appearance = appearance1;
            this.ugdLeft.DisplayLayout.BorderStyle = Infragistics.Win.UIElementBorderStyle.Solid;
            this.ugdLeft.DisplayLayout.CaptionVisible = Infragistics.Win.DefaultableBoolean.False;
            this.ugdLeft.DisplayLayout.GroupByBox.BorderStyle = Infragistics.Win.UIElementBorderStyle.Solid;
            this.ugdLeft.DisplayLayout.MaxColScrollRegions = 1;
            this.ugdLeft.DisplayLayout.MaxRowScrollRegions = 1;
            appearance2.BackColor = System.Drawing.SystemColors.Window;
            appearance2.ForeColor = System.Drawing.SystemColors.ControlText;
            this.ugdLeft.DisplayLayout.Override.ActiveCellAppearance = appearance2;
            appearance3.BackColor = System.Drawing.SystemColors.Highlight;
            appearance3.ForeColor = System.Drawing.SystemColors.HighlightText;
            this.ugdLeft.DisplayLayout.Override.ActiveRowAppearance = appearance3;
            this.ugdLeft.DisplayLayout.Override.BorderStyleCell = Infragistics.Win.UIElementBorderStyle.Dotted;
            this.ugdLeft.DisplayLayout.Override.BorderStyleRow = Infragistics.Win.UIElementBorderStyle.Dotted;
            appearance4.BackColor = System.Drawing.SystemColors.Window;
            this.ugdLeft.DisplayLayout.Override.CardAreaAppearance = appearance4;
            appearance5.BorderColor = System.Drawing.Color.Silver;
            appearance5.TextTrimming = Infragistics.Win.TextTrimming.EllipsisCharacter;
            this.ugdLeft.DisplayLayout.Override.CellAppearance = appearance5;
            this.ugdLeft.DisplayLayout.Override.CellClickAction = Infragistics.Win.UltraWinGrid.CellClickAction.EditAndSelectText;
            this.ugdLeft.DisplayLayout.Override.CellPadding = 0;
            appearance6.BackColor = System.Drawing.SystemColors.Control;
            appearance6.BackColor2 = System.Drawing.SystemColors.ControlDark;
            appearance6.BackGradientAlignment = Infragistics.Win.GradientAlignment.Element;
            appearance6.BackGradientStyle = Infragistics.Win.GradientStyle.Horizontal;
            appearance6.BorderColor = System.Drawing.SystemColors.Window;
            this.ugdLeft.DisplayLayout.Override.GroupByRowAppearance = appearance6;
            appearance7.TextHAlignAsString = "Left";
            this.ugdLeft.DisplayLayout.Override.HeaderAppearance = appearance7;
            this.ugdLeft.DisplayLayout.Override.HeaderClickAction = Infragistics.Win.UltraWinGrid.HeaderClickAction.SortMulti;
            this.ugdLeft.DisplayLayout.Override.HeaderStyle = Infragistics.Win.HeaderStyle.WindowsXPCommand;
            appearance8.BackColor = System.Drawing.SystemColors.Window;
            appearance8.BorderColor = System.Drawing.Color.Silver;
            this.ugdLeft.DisplayLayout.Override.RowAppearance = appearance8;
            this.ugdLeft.DisplayLayout.Override.RowSelectors = Infragistics.Win.DefaultableBoolean.False;
            appearance9.BackColor = System.Drawing.SystemColors.ControlLight;
            this.ugdLeft.DisplayLayout.Override.TemplateAddRowAppearance = appearance9;
            this.ugdLeft.DisplayLayout.ScrollBounds = Infragistics.Win.UltraWinGrid.ScrollBounds.ScrollToFill;
            this.ugdLeft.DisplayLayout.ScrollStyle = Infragistics.Win.UltraWinGrid.ScrollStyle.Immediate;
            this.ugdLeft.DisplayLayout.ViewStyleBand = Infragistics.Win.UltraWinGrid.ViewStyleBand.OutlookGroupBy;
            // 
            // ugdRight
            // 
            appearance10.BackColor = System.Drawing.SystemColors.Window;
            appearance10.BorderColor = System.Drawing.SystemColors.InactiveCaption;
            this.ugdRight.DisplayLayout.Appearance = appearance10;
            this.ugdRight.DisplayLayout.BorderStyle = Infragistics.Win.UIElementBorderStyle.Solid;
            this.ugdRight.DisplayLayout.CaptionVisible = Infragistics.Win.DefaultableBoolean.False;
            this.ugdRight.DisplayLayout.GroupByBox.BorderStyle = Infragistics.Win.UIElementBorderStyle.Solid;
            this.ugdRight.DisplayLayout.MaxColScrollRegions = 1;
            this.ugdRight.DisplayLayout.MaxRowScrollRegions = 1;
            appearance11.BackColor = System.Drawing.SystemColors.Window;
            appearance11.ForeColor = System.Drawing.SystemColors.ControlText;
            this.ugdRight.DisplayLayout.Override.ActiveCellAppearance = appearance11;
            appearance12.BackColor = System.Drawing.SystemColors.Highlight;
            appearance12.ForeColor = System.Drawing.SystemColors.HighlightText;
            this.ugdRight.DisplayLayout.Override.ActiveRowAppearance = appearance12;
            this.ugdRight.DisplayLayout.Override.BorderStyleCell = Infragistics.Win.UIElementBorderStyle.Dotted;
            this.ugdRight.DisplayLayout.Override.BorderStyleRow = Infragistics.Win.UIElementBorderStyle.Dotted;
            appearance13.BackColor = System.Drawing.SystemColors.Window;
            this.ugdRight.DisplayLayout.Override.CardAreaAppearance = appearance13;
            appearance14.BorderColor = System.Drawing.Color.Silver;
            appearance14.TextTrimming = Infragistics.Win.TextTrimming.EllipsisCharacter;
            this.ugdRight.DisplayLayout.Override.CellAppearance = appearance14;
            this.ugdRight.DisplayLayout.Override.CellClickAction = Infragistics.Win.UltraWinGrid.CellClickAction.EditAndSelectText;
            this.ugdRight.DisplayLayout.Override.CellPadding = 0;
            appearance15.BackColor = System.Drawing.SystemColors.Control;
            appearance15.BackColor2 = System.Drawing.SystemColors.ControlDark;
            appearance15.BackGradientAlignment = Infragistics.Win.GradientAlignment.Element;
            appearance15.BackGradientStyle = Infragistics.Win.GradientStyle.Horizontal;
            appearance15.BorderColor = System.Drawing.SystemColors.Window;
            this.ugdRight.DisplayLayout.Override.GroupByRowAppearance = appearance15;
            appearance16.TextHAlignAsString = "Left";
            this.ugdRight.DisplayLayout.Override.HeaderAppearance = appearance16;
            this.ugdRight.DisplayLayout.Override.HeaderClickAction = Infragistics.Win.UltraWinGrid.HeaderClickAction.SortMulti;
            this.ugdRight.DisplayLayout.Override.HeaderStyle = Infragistics.Win.HeaderStyle.WindowsXPCommand;
            appearance17.BackColor = System.Drawing.SystemColors.Window;
            appearance17.BorderColor = System.Drawing.Color.Silver;
            this.ugdRight.DisplayLayout.Override.RowAppearance = appearance17;
            this.ugdRight.DisplayLayout.Override.RowSelectors = Infragistics.Win.DefaultableBoolean.False;
            appearance18.BackColor = System.Drawing.SystemColors.ControlLight;
            this.ugdRight.DisplayLayout.Override.TemplateAddRowAppearance = appearance18;
            this.ugdRight.DisplayLayout.ScrollBounds = Infragistics.Win.UltraWinGrid.ScrollBounds.ScrollToFill;
            this.ugdRight.DisplayLayout.ScrollStyle = Infragistics.Win.UltraWinGrid.ScrollStyle.Immediate;
            this.ugdRight.DisplayLayout.ViewStyleBand = Infragistics.Win.UltraWinGrid.ViewStyleBand.OutlookGroupBy;
            this.ugdRight.Visible = false;
            // 
            // ugdRightB
            // 
            appearance19.BackColor = System.Drawing.SystemColors.Window;
            appearance19.BorderColor = System.Drawing.SystemColors.InactiveCaption;
            this.ugdRightB.DisplayLayout.Appearance = appearance19;
            this.ugdRightB.DisplayLayout.BorderStyle = Infragistics.Win.UIElementBorderStyle.Solid;
            this.ugdRightB.DisplayLayout.CaptionVisible = Infragistics.Win.DefaultableBoolean.False;
            this.ugdRightB.DisplayLayout.GroupByBox.BorderStyle = Infragistics.Win.UIElementBorderStyle.Solid;
            this.ugdRightB.DisplayLayout.MaxColScrollRegions = 1;
            this.ugdRightB.DisplayLayout.MaxRowScrollRegions = 1;
            appearance20.BackColor = System.Drawing.SystemColors.Window;
            appearance20.ForeColor = System.Drawing.SystemColors.ControlText;
            this.ugdRightB.DisplayLayout.Override.ActiveCellAppearance = appearance20;
            appearance21.BackColor = System.Drawing.SystemColors.Highlight;
            appearance21.ForeColor = System.Drawing.SystemColors.HighlightText;
            this.ugdRightB.DisplayLayout.Override.ActiveRowAppearance = appearance21;
            this.ugdRightB.DisplayLayout.Override.BorderStyleCell = Infragistics.Win.UIElementBorderStyle.Dotted;
            this.ugdRightB.DisplayLayout.Override.BorderStyleRow = Infragistics.Win.UIElementBorderStyle.Dotted;
            appearance22.BackColor = System.Drawing.SystemColors.Window;
            this.ugdRightB.DisplayLayout.Override.CardAreaAppearance = appearance22;
            appearance23.BorderColor = System.Drawing.Color.Silver;
            appearance23.TextTrimming = Infragistics.Win.TextTrimming.EllipsisCharacter;
            this.ugdRightB.DisplayLayout.Override.CellAppearance = appearance23;
            this.ugdRightB.DisplayLayout.Override.CellClickAction = Infragistics.Win.UltraWinGrid.CellClickAction.EditAndSelectText;
            this.ugdRightB.DisplayLayout.Override.CellPadding = 0;
            appearance24.BackColor = System.Drawing.SystemColors.Control;
            appearance24.BackColor2 = System.Drawing.SystemColors.ControlDark;
            appearance24.BackGradientAlignment = Infragistics.Win.GradientAlignment.Element;
            appearance24.BackGradientStyle = Infragistics.Win.GradientStyle.Horizontal;
            appearance24.BorderColor = System.Drawing.SystemColors.Window;
            this.ugdRightB.DisplayLayout.Override.GroupByRowAppearance = appearance24;
            appearance25.TextHAlignAsString = "Left";
            this.ugdRightB.DisplayLayout.Override.HeaderAppearance = appearance25;
            this.ugdRightB.DisplayLayout.Override.HeaderClickAction = Infragistics.Win.UltraWinGrid.HeaderClickAction.SortMulti;
            this.ugdRightB.DisplayLayout.Override.HeaderStyle = Infragistics.Win.HeaderStyle.WindowsXPCommand;
            appearance26.BackColor = System.Drawing.SystemColors.Window;
            appearance26.BorderColor = System.Drawing.Color.Silver;
            this.ugdRightB.DisplayLayout.Override.RowAppearance = appearance26;
            this.ugdRightB.DisplayLayout.Override.RowSelectors = Infragistics.Win.DefaultableBoolean.False;
            appearance27.BackColor = System.Drawing.SystemColors.ControlLight;
            this.ugdRightB.DisplayLayout.Override.TemplateAddRowAppearance = appearance27;
            this.ugdRightB.DisplayLayout.ScrollBounds = Infragistics.Win.UltraWinGrid.ScrollBounds.ScrollToFill;
            this.ugdRightB.DisplayLayout.ScrollStyle = Infragistics.Win.UltraWinGrid.ScrollStyle.Immediate;
            this.ugdRightB.DisplayLayout.ViewStyleBand = Infragistics.Win.UltraWinGrid.ViewStyleBand.OutlookGroupBy;
            // 
            // ugdLeftB
            // 
            appearance28.BackColor = System.Drawing.SystemColors.Window;
            appearance28.BorderColor = System.Drawing.SystemColors.InactiveCaption;
            this.ugdLeftB.DisplayLayout.Appearance = appearance28;
            this.ugdLeftB.DisplayLayout.BorderStyle = Infragistics.Win.UIElementBorderStyle.Solid;
            this.ugdLeftB.DisplayLayout.CaptionVisible = Infragistics.Win.DefaultableBoolean.False;
            this.ugdLeftB.DisplayLayout.GroupByBox.BorderStyle = Infragistics.Win.UIElementBorderStyle.Solid;
            this.ugdLeftB.DisplayLayout.MaxColScrollRegions = 1;
            this.ugdLeftB.DisplayLayout.MaxRowScrollRegions = 1;
            appearance29.BackColor = System.Drawing.SystemColors.Window;
            appearance29.ForeColor = System.Drawing.SystemColors.ControlText;
            this.ugdLeftB.DisplayLayout.Override.ActiveCellAppearance = appearance29;
            appearance30.BackColor = System.Drawing.SystemColors.Highlight;
            appearance30.ForeColor = System.Drawing.SystemColors.HighlightText;
            this.ugdLeftB.DisplayLayout.Override.ActiveRowAppearance = appearance30;
            this.ugdLeftB.DisplayLayout.Override.BorderStyleCell = Infragistics.Win.UIElementBorderStyle.Dotted;
            this.ugdLeftB.DisplayLayout.Override.BorderStyleRow = Infragistics.Win.UIElementBorderStyle.Dotted;
            appearance31.BackColor = System.Drawing.SystemColors.Window;
            this.ugdLeftB.DisplayLayout.Override.CardAreaAppearance = appearance31;
            appearance32.BorderColor = System.Drawing.Color.Silver;
            appearance32.TextTrimming = Infragistics.Win.TextTrimming.EllipsisCharacter;
            this.ugdLeftB.DisplayLayout.Override.CellAppearance = appearance32;
            this.ugdLeftB.DisplayLayout.Override.CellClickAction = Infragistics.Win.UltraWinGrid.CellClickAction.EditAndSelectText;
            this.ugdLeftB.DisplayLayout.Override.CellPadding = 0;
            appearance33.BackColor = System.Drawing.SystemColors.Control;
            appearance33.BackColor2 = System.Drawing.SystemColors.ControlDark;
            appearance33.BackGradientAlignment = Infragistics.Win.GradientAlignment.Element;
            appearance33.BackGradientStyle = Infragistics.Win.GradientStyle.Horizontal;
            appearance33.BorderColor = System.Drawing.SystemColors.Window;
            this.ugdLeftB.DisplayLayout.Override.GroupByRowAppearance = appearance33;
            appearance34.TextHAlignAsString = "Left";
            this.ugdLeftB.DisplayLayout.Override.HeaderAppearance = appearance34;
            this.ugdLeftB.DisplayLayout.Override.HeaderClickAction = Infragistics.Win.UltraWinGrid.HeaderClickAction.SortMulti;
            this.ugdLeftB.DisplayLayout.Override.HeaderStyle = Infragistics.Win.HeaderStyle.WindowsXPCommand;
            appearance35.BackColor = System.Drawing.SystemColors.Window;
            appearance35.BorderColor = System.Drawing.Color.Silver;
            this.ugdLeftB.DisplayLayout.Override.RowAppearance = appearance35;
            this.ugdLeftB.DisplayLayout.Override.RowSelectors = Infragistics.Win.DefaultableBoolean.False;
            appearance36.BackColor = System.Drawing.SystemColors.ControlLight;
            this.ugdLeftB.DisplayLayout.Override.TemplateAddRowAppearance = appearance36;
            this.ugdLeftB.DisplayLayout.ScrollBounds = Infragistics.Win.UltraWinGrid.ScrollBounds.ScrollToFill;
            this.ugdLeftB.DisplayLayout.ScrollStyle = Infragistics.Win.UltraWinGrid.ScrollStyle.Immediate;
            this.ugdLeftB.DisplayLayout.ViewStyleBand = Infragistics.Win.UltraWinGrid.ViewStyleBand.OutlookGroupBy;
            // 
            // ugdRightDL
            // 
            appearance37.BackColor = System.Drawing.SystemColors.Window;
            appearance37.BorderColor = System.Drawing.SystemColors.InactiveCaption;
            this.ugdRightDL.DisplayLayout.Appearance = appearance37;
            this.ugdRightDL.DisplayLayout.BorderStyle = Infragistics.Win.UIElementBorderStyle.Solid;
            this.ugdRightDL.DisplayLayout.CaptionVisible = Infragistics.Win.DefaultableBoolean.False;
            this.ugdRightDL.DisplayLayout.GroupByBox.BorderStyle = Infragistics.Win.UIElementBorderStyle.Solid;
            this.ugdRightDL.DisplayLayout.MaxColScrollRegions = 1;
            this.ugdRightDL.DisplayLayout.MaxRowScrollRegions = 1;
            appearance38.BackColor = System.Drawing.SystemColors.Window;
            appearance38.ForeColor = System.Drawing.SystemColors.ControlText;
            this.ugdRightDL.DisplayLayout.Override.ActiveCellAppearance = appearance38;
            appearance39.BackColor = System.Drawing.SystemColors.Highlight;
            appearance39.ForeColor = System.Drawing.SystemColors.HighlightText;
            this.ugdRightDL.DisplayLayout.Override.ActiveRowAppearance = appearance39;
            this.ugdRightDL.DisplayLayout.Override.BorderStyleCell = Infragistics.Win.UIElementBorderStyle.Dotted;
            this.ugdRightDL.DisplayLayout.Override.BorderStyleRow = Infragistics.Win.UIElementBorderStyle.Dotted;
            appearance40.BackColor = System.Drawing.SystemColors.Window;
            this.ugdRightDL.DisplayLayout.Override.CardAreaAppearance = appearance40;
            appearance41.BorderColor = System.Drawing.Color.Silver;
            appearance41.TextTrimming = Infragistics.Win.TextTrimming.EllipsisCharacter;
            this.ugdRightDL.DisplayLayout.Override.CellAppearance = appearance41;
            this.ugdRightDL.DisplayLayout.Override.CellClickAction = Infragistics.Win.UltraWinGrid.CellClickAction.EditAndSelectText;
            this.ugdRightDL.DisplayLayout.Override.CellPadding = 0;
            appearance42.BackColor = System.Drawing.SystemColors.Control;
            appearance42.BackColor2 = System.Drawing.SystemColors.ControlDark;
            appearance42.BackGradientAlignment = Infragistics.Win.GradientAlignment.Element;
            appearance42.BackGradientStyle = Infragistics.Win.GradientStyle.Horizontal;
            appearance42.BorderColor = System.Drawing.SystemColors.Window;
            this.ugdRightDL.DisplayLayout.Override.GroupByRowAppearance = appearance42;
            appearance43.TextHAlignAsString = "Left";
            this.ugdRightDL.DisplayLayout.Override.HeaderAppearance = appearance43;
            this.ugdRightDL.DisplayLayout.Override.HeaderClickAction = Infragistics.Win.UltraWinGrid.HeaderClickAction.SortMulti;
            this.ugdRightDL.DisplayLayout.Override.HeaderStyle = Infragistics.Win.HeaderStyle.WindowsXPCommand;
            appearance44.BackColor = System.Drawing.SystemColors.Window;
            appearance44.BorderColor = System.Drawing.Color.Silver;
            this.ugdRightDL.DisplayLayout.Override.RowAppearance = appearance44;
            this.ugdRightDL.DisplayLayout.Override.RowSelectors = Infragistics.Win.DefaultableBoolean.False;
            appearance45.BackColor = System.Drawing.SystemColors.ControlLight;
            this.ugdRightDL.DisplayLayout.Override.TemplateAddRowAppearance = appearance45;
            this.ugdRightDL.DisplayLayout.ScrollBounds = Infragistics.Win.UltraWinGrid.ScrollBounds.ScrollToFill;
            this.ugdRightDL.DisplayLayout.ScrollStyle = Infragistics.Win.UltraWinGrid.ScrollStyle.Immediate;
            this.ugdRightDL.DisplayLayout.ViewStyleBand = Infragistics.Win.UltraWinGrid.ViewStyleBand.OutlookGroupBy;
            // 
            // ugdLeftDL
            // 
            appearance46.BackColor = System.Drawing.SystemColors.Window;
            appearance46.BorderColor = System.Drawing.SystemColors.InactiveCaption;
            this.ugdLeftDL.DisplayLayout.Appearance = appearance46;
            this.ugdLeftDL.DisplayLayout.BorderStyle = Infragistics.Win.UIElementBorderStyle.Solid;
            this.ugdLeftDL.DisplayLayout.CaptionVisible = Infragistics.Win.DefaultableBoolean.False;
            this.ugdLeftDL.DisplayLayout.GroupByBox.BorderStyle = Infragistics.Win.UIElementBorderStyle.Solid;
            this.ugdLeftDL.DisplayLayout.MaxColScrollRegions = 1;
            this.ugdLeftDL.DisplayLayout.MaxRowScrollRegions = 1;
            appearance47.BackColor = System.Drawing.SystemColors.Window;
            appearance47.ForeColor = System.Drawing.SystemColors.ControlText;
            this.ugdLeftDL.DisplayLayout.Override.ActiveCellAppearance = appearance47;
            appearance48.BackColor = System.Drawing.SystemColors.Highlight;
            appearance48.ForeColor = System.Drawing.SystemColors.HighlightText;
            this.ugdLeftDL.DisplayLayout.Override.ActiveRowAppearance = appearance48;
            this.ugdLeftDL.DisplayLayout.Override.BorderStyleCell = Infragistics.Win.UIElementBorderStyle.Dotted;
            this.ugdLeftDL.DisplayLayout.Override.BorderStyleRow = Infragistics.Win.UIElementBorderStyle.Dotted;
            appearance49.BackColor = System.Drawing.SystemColors.Window;
            this.ugdLeftDL.DisplayLayout.Override.CardAreaAppearance = appearance49;
            appearance50.BorderColor = System.Drawing.Color.Silver;
            appearance50.TextTrimming = Infragistics.Win.TextTrimming.EllipsisCharacter;
            this.ugdLeftDL.DisplayLayout.Override.CellAppearance = appearance50;
            this.ugdLeftDL.DisplayLayout.Override.CellClickAction = Infragistics.Win.UltraWinGrid.CellClickAction.EditAndSelectText;
            this.ugdLeftDL.DisplayLayout.Override.CellPadding = 0;
            appearance51.BackColor = System.Drawing.SystemColors.Control;
            appearance51.BackColor2 = System.Drawing.SystemColors.ControlDark;
            appearance51.BackGradientAlignment = Infragistics.Win.GradientAlignment.Element;
            appearance51.BackGradientStyle = Infragistics.Win.GradientStyle.Horizontal;
            appearance51.BorderColor = System.Drawing.SystemColors.Window;
            this.ugdLeftDL.DisplayLayout.Override.GroupByRowAppearance = appearance51;
            appearance52.TextHAlignAsString = "Left";
            this.ugdLeftDL.DisplayLayout.Override.HeaderAppearance = appearance52;
            this.ugdLeftDL.DisplayLayout.Override.HeaderClickAction = Infragistics.Win.UltraWinGrid.HeaderClickAction.SortMulti;
            this.ugdLeftDL.DisplayLayout.Override.HeaderStyle = Infragistics.Win.HeaderStyle.WindowsXPCommand;
            appearance53.BackColor = System.Drawing.SystemColors.Window;
            appearance53.BorderColor = System.Drawing.Color.Silver;
            this.ugdLeftDL.DisplayLayout.Override.RowAppearance = appearance53;
            this.ugdLeftDL.DisplayLayout.Override.RowSelectors = Infragistics.Win.DefaultableBoolean.False;
            appearance54.BackColor = System.Drawing.SystemColors.ControlLight;
            this.ugdLeftDL.DisplayLayout.Override.TemplateAddRowAppearance = appearance54;
            this.ugdLeftDL.DisplayLayout.ScrollBounds = Infragistics.Win.UltraWinGrid.ScrollBounds.ScrollToFill;
            this.ugdLeftDL.DisplayLayout.ScrollStyle = Infragistics.Win.UltraWinGrid.ScrollStyle.Immediate;
            this.ugdLeftDL.DisplayLayout.ViewStyleBand = Infragistics.Win.UltraWinGrid.ViewStyleBand.OutlookGroupBy;
            // 
            // prefBox
            // 
            ultraGridBand1.ColHeadersVisible = false;
            this.prefBox.DisplayLayout.BandsSerializer.Add(ultraGridBand1);
            this.prefBox.DisplayLayout.BorderStyle = Infragistics.Win.UIElementBorderStyle.Solid;
            this.prefBox.DisplayLayout.CaptionVisible = Infragistics.Win.DefaultableBoolean.False;
            this.prefBox.DisplayLayout.Override.BorderStyleCell = Infragistics.Win.UIElementBorderStyle.Dotted;
            this.prefBox.DisplayLayout.Override.BorderStyleRow = Infragistics.Win.UIElementBorderStyle.Dotted;
            this.prefBox.DisplayLayout.Override.RowSelectors = Infragistics.Win.DefaultableBoolean.False;
            this.prefBox.DisplayLayout.ScrollBounds = Infragistics.Win.UltraWinGrid.ScrollBounds.ScrollToFill;
            this.prefBox.DisplayLayout.ScrollStyle = Infragistics.Win.UltraWinGrid.ScrollStyle.Immediate;
            // 
            // cityBox
            // 
            this.cityBox.DisplayLayout.BorderStyle = Infragistics.Win.UIElementBorderStyle.Solid;
            this.cityBox.DisplayLayout.CaptionVisible = Infragistics.Win.DefaultableBoolean.False;
            this.cityBox.DisplayLayout.Override.BorderStyleCell = Infragistics.Win.UIElementBorderStyle.Dotted;
            this.cityBox.DisplayLayout.Override.BorderStyleRow = Infragistics.Win.UIElementBorderStyle.Dotted;
            this.cityBox.DisplayLayout.Override.RowSelectors = Infragistics.Win.DefaultableBoolean.False;
            this.cityBox.DisplayLayout.ScrollBounds = Infragistics.Win.UltraWinGrid.ScrollBounds.ScrollToFill;
            this.cityBox.DisplayLayout.ScrollStyle = Infragistics.Win.UltraWinGrid.ScrollStyle.Immediate;
            // 
            // pnlSubHeader
            // 
            this.pnlSubHeader.Controls.SetChildIndex(this.ulblTitle, 0);
            // 
            // c1RadarChart
            // 
            this.c1RadarChart.BackColor = System.Drawing.Color.Transparent;
            this.c1RadarChart.Interaction.RotateData = "AxesXY;None;Left";
            this.c1RadarChart.Interaction.ScaleData = "AxesXY;Control;Left";
            this.c1RadarChart.Interaction.TranslationData = "AxesXY;Shift;Left";
            this.c1RadarChart.Interaction.ZoomData = "AxisX;Alt;Left";
            this.c1RadarChart.Location = new System.Drawing.Point(467, 268);
            this.c1RadarChart.Name = "c1RadarChart";
            this.c1RadarChart.PropBag = resources.GetString("c1RadarChart.PropBag");
            this.c1RadarChart.Size = new System.Drawing.Size(200, 200);
            this.c1RadarChart.TabIndex = 5;
            this.c1RadarChart.Visible = false;
            // 
            // c1Chart1
            // 
            this.c1Chart1.BackColor = System.Drawing.Color.Transparent;
            this.c1Chart1.Font = new System.Drawing.Font("MS UI Gothic", 9F);
            this.c1Chart1.Location = new System.Drawing.Point(203, 224);
            this.c1Chart1.Name = "c1Chart1";
            this.c1Chart1.PropBag = resources.GetString("c1Chart1.PropBag");
            this.c1Chart1.Size = new System.Drawing.Size(306, 111);
            this.c1Chart1.TabIndex = 6;
            this.c1Chart1.Visible = false;
            // 
            // BunsekiAttitudeAndResult
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Cursor = System.Windows.Forms.Cursors.Default;
            this.Name = "BunsekiAttitudeAndResult";
            this.pnlSubBody.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.ugdLeft)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ugdRight)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ugdRightB)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ugdLeftB)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ugdRightDL)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ugdLeftDL)).EndInit();
            this.pnlPrefBox.ResumeLayout(false);
            this.pnlPrefBox.PerformLayout();
            this.pnlCityBox.ResumeLayout(false);
            this.pnlCityBox.PerformLayout();
            this.pnlBatchSetBtn.ResumeLayout(false);
            this.pnlPlaceChoice.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.prefBox)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.cityBox)).EndInit();
            this.pnlSubHeader.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.c1RadarChart)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.c1Chart1)).EndInit();
            this.ResumeLayout(false);

        }
        #endregion
        # endregion
    }
}
