/*
 * Builds and shows a class's per-student score summary, grouped by assessment viewpoint, in four
 * grids, and exports it to Excel or prints it as a report. Cached score, unit and student data go
 * through OutputKantenLogic in a fixed order: InitializeLoadData derives the score lists,
 * PreLoadData builds the viewpoint groupings, SetupGrid turns both into _dtJidoTokuten and
 * _dtHeikinTokuten and lays out the grid columns, and LoadGridData binds the tables and refreshes
 * the judgement counts. Each step reads fields filled by the one before, so a caller that skips a
 * step gets columns or rows from stale data. Left and right navi events choose how many of these
 * steps to repeat. The Excel export and the report read the same two tables.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Drawing.Printing;
using System.Windows.Forms;
using Infragistics.Win;
using Infragistics.Win.UltraWinGrid;
using GrapeCity.ActiveReports.Document;
using quateto.Common.Forms;
using quateto.Common.Misc;
using quateto.ShukeiOutput.Reports;
using quateto.ShukeiOutput.Controls.Main.Navi;
using quateto.ShukeiOutput.Logics;
using zaltaZo.Common.Utils;
using zaltaZo.Data.Constants;
using zaltaZo.Data.Entities;
using zaltaZo.Data.Enums;
using Visibility = System.Windows.Visibility;

namespace quateto.ShukeiOutput.Controls.Main.Sub
{
    /// <summary>
    /// Four grids are used: ugdLeft holds the fixed student columns, ugdRight the score columns,
    /// and ugdLeftB and ugdRightB sit under them with averages built from the same table. Only
    /// ugdRight scrolls vertically and only ugdRightB scrolls horizontally. The horizontal position
    /// is copied between ugdRight and ugdRightB so their columns stay lined up.
    /// </summary>
    public class OutputKanten : Common.Controls.Main.SubHasGridBase
    {
        //画面タイトル
        protected const string ___TITLE = "観点別得点集計表";

        /// <summary>
        /// Copied into TestOtherCd only during the first InitializeControl call. Later calls keep
        /// whatever value is then in the settings.
        /// </summary>
        private const int ___TEST_OTHER_CD = 1;
        /// <summary>
        /// Room left for the horizontal scroll bar. SetupGrid adds it to the bottom band's header
        /// height to get _ugdBottomHeight.
        /// </summary>
        private const int ___SCROLL_BAR = 18;
        private const Char ___INDEX_DELIMITER = '_';

        private const int ___LEFT_GRID_WIDTH = 152;
        /// <summary>
        /// Used only for ugdLeft's first height in SetupGrid; OnResize uses _ugdBottomHeight
        /// instead. With a 500-pixel body panel: 500 - (38 + 1) + 2 = 463.
        /// </summary>
        private const int ___GRID_LEFTB_HEIGHT = 38;
        private const int ___GRID_LEFT_POSITION = 4;
        private const int ___GRID_TOP_POSITION = 0;

        /// <summary>
        /// A negative gap, so the right grids overlap the left grid by 2 pixels. With ugdLeft 152
        /// wide: Left = 4 + 152 - 2 = 154.
        /// </summary>
        private const int ___LEFT_RIGHT_SPACE_OFFSET = -2;
        /// <summary>
        /// Right margin used for ugdRight's width in SetupGrid. OnResize writes the same 4 as a
        /// literal.
        /// </summary>
        private const int ___RIGHT_SPACE_OFFSET = 4;
        private const int ___BOTTOM_SPACE_OFFSET = 1;

        private const int ___TASSEI_TEST_TYPE = 22;

        #region  宣言

        //右ナビ
        protected RightNaviOutput _rightNavi;
        /// <summary>
        /// Viewpoint groupings built by PreLoadData from the unit data and the viewpoint master.
        /// They decide the columns of both right grids and the report header, so they must be
        /// rebuilt before SetupGrid whenever a setting that affects grouping changes.
        /// </summary>
        private List<KantenHasTangenEachOfKantenData> _kantenHasTangenEachOfKantenData;
        //行内容の編集用
        private Hyokakijyun _kijyubn = new Hyokakijyun();
        /// <summary>
        /// Per-student table rebuilt in every SetupGrid call. LoadGridData binds it to ugdRight
        /// and, through GetJidoDataLeftGrid, to ugdLeft. It is also the report's data source.
        /// </summary>
        private DataTable _dtJidoTokuten;
        /// <summary>
        /// Number of students per overall judgement. It is recomputed from _dtJidoTokuten on each
        /// LoadGridData call and pushed to the right navi.
        /// </summary>
        private DataTable _dtCountHyoka;
        //平均
        private DataTable _dtHeikinTokuten;

        /// <summary>
        /// Evaluation-criteria cache read in InitializeLoadData. It feeds both the grid table and
        /// the judgement counts.
        /// </summary>
        private List<HyokakijyunData> _hyokaKijyunData;
        /// <summary>
        /// Point totals per term, built from the unit data. SetupGrid uses them for the right-grid
        /// columns and the print path for the report header.
        /// </summary>
        private List<TangenData> _haitenGokeiData;
        /// <summary>
        /// This list and the next two are derived in InitializeLoadData from the cached score data.
        /// All three go together into CreateTokutenForGridDataWithNenkan.
        /// </summary>
        private List<JidoTokutenData> _jidoTokutenData;
        private List<JidoTokutenData> _jidoTotatudoData;
        private List<JidoTokutenData> _jidoKanitaiData;

        /// <summary>
        /// True until InitialaizeClassControl clears it. While true, InitializeControl writes the
        /// default display settings; afterwards they are left alone.
        /// </summary>
        private bool _isInitPage = true;
        
        //入力ロジック
        private OutputKantenLogic OutputKantenLogic = new OutputKantenLogic(BLCLSID.OutputKantenLogic);

        private IContainer components = null;

        #endregion

        #region  初期処理 

        /// <summary>
        /// コンストラクター 
        /// </summary>
        /// <param name="uctlLeftNavi"></param>
        /// <param name="uctlRightNavi"></param>
        public OutputKanten(Common.Controls.Main.Navi.LeftNavi uctlLeftNavi, RightNaviOutput uctlRightNavi)
        {
            // この呼び出しはデザイナー コードで必要です。
            InitializeComponent();

            // ---フォーム（画面）が使用可能なリソースを追加---
            _useCacheModeType = CACHE_MODE_TYPE.SHUKEI;
            //タイトルの設定
            TitleName = ___TITLE;

            //navi
            _leftNavi = uctlLeftNavi;
            _rightNavi = uctlRightNavi;
            _rightNavi.subPageCode = 201;
            
            //印刷ダイアログ
            _PrintDialog = new PrintDialog();
            
            //イベントの登録 
            Resize += OnResize;
            // The navi-changed events drive all reloading. Resize keeps the four grids placed
            // without docking.
            LeftNaviChanged += OnLeftNaviChanged;
            RightNaviChanged += OnRightNaviChanged;

            // Each main grid gets row-scroll and cell-activate handlers. The bottom right grid
            // gets a column-scroll handler that pushes its horizontal position into ugdRight.
            ugdLeft.AfterRowRegionScroll += ugdLeft_AfterRowRegionScroll;
            ugdLeft.AfterCellActivate += ugdLeft_AfterCellActivate;

            ugdRight.AfterRowRegionScroll += ugdRight_AfterRowRegionScroll;
            ugdRight.AfterCellActivate += ugdRight_AfterCellActivate;

            ugdRightB.AfterColRegionScroll += ugdRightB_AfterColRegionScroll;

            // Both main grids share one row-initialize handler, which colours total, judgement and
            // score cells when a row is first initialized.
            ugdRight.InitializeRow += ugd_InitializeRow;
            ugdLeft.InitializeRow += ugd_InitializeRow;

        }

        /// <summary>
        /// デザイナー用コンストラクター
        /// </summary>
        public OutputKanten()
        {
        }

        /// <summary>
        /// イベント付加
        /// </summary>

        public override void AddEventHandler()
        {
            // Re-attaches only the resize and navi handlers. The grid handlers stay as the
            // constructor wired them.
            Resize += OnResize;
            LeftNaviChanged += OnLeftNaviChanged;
            RightNaviChanged += OnRightNaviChanged;
        }

        /// <summary>
        /// 画面とコントロールの初期化
        /// 
        /// </summary>

        override public void InitializeControl()
        {
            // Any exception is logged and shown, then swallowed, so callers such as
            // InitialaizeClassControl keep running with whatever settings were applied before the
            // failure.
            try
            {
                #region  親クラスの初期化

                //初期化の場合
                if (_isInitPage)
                {
                    //初期値設定-表示関係 
                    _CurrentSettingValues.GengoKanten = 2;
                    _CurrentSettingValues.CursorMove = (int)CURSOR_MOVE.RIGHT;
                    _CurrentSettingValues.KantenDispOrder = (int)KANTEN_ORDER.TEST_ORDER;
                    _CurrentSettingValues.DispJidoOrder = DISP_ORDER.SYUSSEKI_BANGO;
                    _CurrentSettingValues.DispModeType = DISP_MODE.TOKUTEN;
                    _CurrentSettingValues.DispKantenGokei = BOOL_YES_NO.YES;
                    _CurrentSettingValues.DispKanitai = BOOL_YES_NO.YES;
                    _CurrentSettingValues.DispKantenBunkatu = KANTEN_BUNKATU.BUNKATU; //｢ABCD｣はコンフィグを見て変更を行う
                    _CurrentSettingValues.DispKantenThinkBunkatu = KANTEN_BUNKATU.NORMAL;
                    _CurrentSettingValues.TestOtherCd = ___TEST_OTHER_CD;
                    _CurrentSettingValues.DispClassAvg = BOOL_YES_NO.YES;   //クラス平均表示
                    _CurrentSettingValues.DispShukeiHantei = BOOL_YES_NO.YES; //状況判定
                    _CurrentSettingValues.DispShukeiToutatudo = BOOL_YES_NO.YES; //到達度
                }
                

                //各画面で上記の機能は表示／非表示とする 
                pnlSubControl.Visible = false;
                
                // Docking is turned off because SetupGrid and OnResize place each grid with
                // explicit Left, Top, Width and Height values.
                ugdLeft.Dock = DockStyle.None;
                ugdRight.Dock = DockStyle.None;

                //INDEX情報
                InterruptMode = false;
                // Passed to MakeTitleInfo for the title built here, and again after every
                // left-navi change.
                _TitleInfoItems = new[] { 3, 4 };

                
                //親クラスの色々な初期設定
                SetCurrentSettingValues();

                // This runs after SetCurrentSettingValues, so the division from config always
                // replaces the KANTEN_BUNKATU.BUNKATU default set above.
                _CurrentSettingValues.DispKantenBunkatu = (KANTEN_BUNKATU)GetCacheOfConfigInfoDataByGengoBunkatu;

                // The title is refreshed after the settings are loaded, so it reflects the current
                // settings rather than the stale ones.
                UpdateTitle(TitleName, MakeTitleInfo(_TitleInfoItems));

                // 初期値設定-その他
                _kijyubn.ValueKijyunA = 90;
                _kijyubn.ValueKijyunB = 60;
                _kijyubn.DispKijyunA = "A";
                _kijyubn.DispKijyunB = "B";
                _kijyubn.DispKijyunC = "C";


                #endregion
                
            }
            catch (Exception e)
            {
                // The error is reported to the user and not rethrown.
                LoggerWrap.Error(e.Message,e.StackTrace);
                ShowExceptionMessage(e);
            }
        }

        /// <summary>
        /// 画面戻り
        /// </summary>
        public override void InitialaizeReturnControl()
        {
            //親クラスの色々な初期設定
            SetCurrentSettingValues();

            // 2012-04-03 情報の読み込み
            InitializeLoadData();
            // Full reload for returning to the screen, in the required order: settings, cached
            // lists, groupings, grid layout, then data. PreLoadData must come before SetupGrid
            // because SetupGrid reads _kantenHasTangenEachOfKantenData.
            PreLoadData();

            //グリッドの再設定
            SetupGrid();

            //データの再読み込み
            LoadData();
        }



        /// <summary>
        ///左ナビの初期化
        /// </summary>
        override public void InitializeLeftNavi()
        {
            // The visibility changes are bracketed by suspendMode true and false.
            // ResetGakunenOfCurrentClass runs only after the suspend is lifted.
            if (!IsUnderDevelopmentFunc)
            {
                _leftNavi.suspendMode = true;
                base.InitializeLeftNavi();
                //非表示
                _leftNavi.HideTangenListBox = true;
                //単元非表示
                _leftNavi.InitTangenListBox();

                //表示／非表示
                _leftNavi.grdGakunen.Visibility = Visibility.Collapsed;
                _leftNavi.grdClass.Visibility = Visibility.Visible;
                _leftNavi.grdKyoka.Visibility = Visibility.Visible;
                _leftNavi.grdGakki.Visibility = Visibility.Visible;
                _leftNavi.grdTangen.Visibility = Visibility.Collapsed;
                _leftNavi.grdJido.Visibility = Visibility.Collapsed;

                _leftNavi.EnableKyokaListBox();
                // Lets the term list offer the whole-year choice, which other code here checks
                // through GAKKI_TYPE.NENKAN.
                _leftNavi.HasNenkanGakkiListBox(true);
                _leftNavi.suspendMode = false;

                _leftNavi.ResetGakunenOfCurrentClass();
            }
        }

        /// <summary>
        /// 右ナビの初期化
        /// </summary>
        override public void InitializeRightNavi()
        {
            if (!IsUnderDevelopmentFunc)
            {
                //ボタンはFixVisible関数で使われる。
               _rightNavi.suspendMode = true;


               _rightNavi.fncPrint.Visibility = Visibility.Visible;
               _rightNavi.fncHyokaKijyun.Visibility = Visibility.Visible;
               _rightNavi.fncOutputType.Visibility = Visibility.Collapsed;
               _rightNavi.fncSettei.Visibility = Visibility.Visible;
               _rightNavi.fncDispOrderBy.Visibility = Visibility.Visible;
               _rightNavi.fncDispKyoka.Visibility = Visibility.Collapsed;
               _rightNavi.fncDispMode.Visibility = Visibility.Visible;
               _rightNavi.fncDispKantenGokei.Visibility = Visibility.Visible;
               _rightNavi.fncDispKanitai.Visibility = Visibility.Visible;
               _rightNavi.fncDispClassAvg.Visibility = Visibility.Visible;
               _rightNavi.fncDispGengo.Visibility = Visibility.Visible;
               _rightNavi.fncOutputExcel.Visibility = Visibility.Visible;
               _rightNavi.fncDispShukeiHantei.Visibility = Visibility.Visible;
               _rightNavi.fncDispShukeiToutatudo.Visibility = Visibility.Visible;
               _rightNavi.fncDispItiranGoukei.Visibility = Visibility.Collapsed;
               _rightNavi.fncDispItiranKanitai.Visibility = Visibility.Collapsed;

               //コントロールのタッチチェックでGakkuJissiClassがnothingなどで落ちているので
               // Visible.Collapsdにしとく。
               _rightNavi.fncDispGakki_One.Visibility = Visibility.Collapsed;
               _rightNavi.fncDispGakki_Two.Visibility = Visibility.Collapsed;
               _rightNavi.fncDispGakki_Three.Visibility = Visibility.Collapsed;
               _rightNavi.fncDispGakki_Nenkan.Visibility = Visibility.Collapsed;

               
               //日本語の場合
               if (_quatetoCache.LeftNaviInfo.KYOKA_CD == Constants.KyokaCdJapanese)
               {
                   _rightNavi.fncDispGengo.Visibility = Visibility.Visible;

                   _rightNavi.fncDispThink.Visibility = Visibility.Visible;
                   if (GetCacheOfConfigInfoDataByGengoBunkatu == (int)KANTEN_BUNKATU.BUNKATU)
                   {
                       _rightNavi.rbtnDispGengo_1.IsChecked = true;
                   }
                   else
                   {
                       _rightNavi.rbtnDispGengo_2.IsChecked = true;
                   }
               }
               else
               {
                   _rightNavi.fncDispGengo.Visibility = Visibility.Collapsed;
                   _rightNavi.fncDispThink.Visibility = Visibility.Collapsed;
               }


                _rightNavi.suspendMode = false;
            }
        }

        /// <summary>
        /// 初期表示（学級変更後)
        /// </summary>

        public override void InitialaizeClassControl()
        {
            try
            {
                // Clearing the flag first makes InitializeControl skip the defaults, so a class
                // change keeps the current display settings. The navis are then rebuilt for the
                // new class.
                _isInitPage = false;
                //画面コントロール、フォーマッター
                InitializeControl();
                InitializeLeftNavi(); //こちらに移動しました。
                InitializeRightNavi(); //こちらに移動しました。

            }
            catch (Exception e)
            {
                // Exceptions are logged and shown, not rethrown. A left-navi class change
                // therefore goes on to load data even if this step failed.
                LoggerWrap.Error(e.Message,e.StackTrace);
                ShowExceptionMessage(e);
            }
        }
        #endregion

        #region  表示  初期（データ読込とグリッド調整)

        /// <summary>
        /// データの初期化
        /// （このページに遷移したときに一回だけ呼ばれる。次に呼ばれていない
        /// </summary>
        protected override void InitializeLoadData()
        {
            // Rebuilds the derived lists from the caches. Every logic call takes
            // _CurrentSettingValues, so the settings must be loaded first. Fields are assigned one
            // at a time, so a failure part-way leaves the earlier ones updated and the rest
            // holding previous values. The exception is shown but not rethrown.
            try
            {

                // The same cached unit data feeds all four derived lists below, and PreLoadData as
                // well.
                _tangenData = GetCacheOfTangenData;
                _hyokaKijyunData = GetCacheOfHyokakijyunData;
                
                //拡張した端元data
                _haitenGokeiData = OutputKantenLogic.GetHaitenGokeiEachOfGakki(_tangenData, _CurrentSettingValues);
                //拡張した児童点(児童点取得)
                _jidoTokutenData = OutputKantenLogic.GetJidoTokutenOfOmomiData(GetCacheOfTokutenData, _tangenData, GetCacheOfJidoData, _CurrentSettingValues);
                // Score, attainment and partial-score lists are derived separately. The last one
                // uses its own cache, GetCacheOfTokutenKanitaiData, instead of
                // GetCacheOfTokutenData.
                _jidoTotatudoData = OutputKantenLogic.GetJidoTotatudoDataWithNenkan(GetCacheOfTokutenData, _tangenData, GetCacheOfJidoData, _CurrentSettingValues); //到達度を求める場合
                _jidoKanitaiData = OutputKantenLogic.GetJidoKanitaiData(GetCacheOfTokutenKanitaiData, _tangenData, GetCacheOfJidoData, _CurrentSettingValues);

            }
            catch (Exception e)
            {
                LoggerWrap.Error(e.Message,e.StackTrace);
                ShowExceptionMessage(e);
            }
        }

        /// <summary>
        /// 前処理
        /// 前データ　SetupGridやLoadDataを呼ぶときなどに呼ばれる。
        /// </summary>
        protected override void PreLoadData()
        {
            // Unlike InitializeLoadData, a failure here is wrapped and rethrown. Of the right-navi
            // events, only the language-division and display-mode changes call this. The other
            // display toggles reuse the existing groupings.
            try
            {

                _kantenHasTangenEachOfKantenData = OutputKantenLogic.GetKantenHasTangenEachOfKantenData(_tangenData, GetCacheOfKantenMaster, _CurrentSettingValues);

            }
            catch (Exception e)
            {
                LoggerWrap.Error(e.Message,e.StackTrace);
                throw new ApplicationException("データベースの初期化に失敗しました。", e);
            }

        }



        protected void InitializeGridData()
        {

        }

        /// <summary>
        /// グリッド領域取得
        /// </summary>
        /// <value></value>
        /// <returns></returns>
        protected override UltraGrid[] FormGrids
        {
            // A new array of the four grids is returned on each access, in the order left, left
            // bottom, right, right bottom.
            get { return new[] { ugdLeft, ugdLeftB, ugdRight, ugdRightB }; 
            }
        }

        /// <summary>
        /// グリッドの初期化
        /// </summary>

        protected override void SetupGrid()
        {
            // Each call throws away the previous grid state. It unbinds all grids, rebuilds both
            // tables from the current lists and settings, regenerates every band's columns, and
            // recomputes position and size. Column sets follow the settings, so this must run
            // after any display setting changes.
            base.SetupGrid();

            ugdLeftB.Visible = true;
            ugdRightB.Visible = true;

            // Bindings are cleared before the columns are rebuilt. LoadGridData rebinds ugdLeft
            // and ugdRight. The bottom bands get their average data through AddDataColumnLeftB and
            // AddDataColumnRightB.
            ugdLeft.DataSource = null;
            ugdRight.DataSource = null;
            ugdLeftB.DataSource = null;
            ugdRightB.DataSource = null;


            // The grid scale is set from the settings before the tables and columns are built.
            OutputKantenLogic.SetScaleOfGrid(_CurrentSettingValues);

            // The averages table is derived from the per-student table built just before it, so
            // the two always match for this layout.
            _dtJidoTokuten = OutputKantenLogic.CreateTokutenForGridDataWithNenkan(_kantenHasTangenEachOfKantenData, _jidoKanitaiData, _jidoTokutenData, _jidoTotatudoData, GetCacheOfJidoData, _hyokaKijyunData, _CurrentSettingValues);
            _dtHeikinTokuten = OutputKantenLogic.CreateHeikinForGridData(_dtJidoTokuten, _CurrentSettingValues);


            //gridLeft
            var leftBand = ugdLeft.DisplayLayout.Bands[0]; //堅め枠の追加
            leftBand.RowLayoutStyle = RowLayoutStyle.ColumnLayout;
            // The left band's columns are generated first. Its resolved card width plus 2 becomes
            // the left grid width; for example, a resolved width of 150 gives 152.
            OutputKantenLogic.AddDataColumnLeft(leftBand, null, false, false, _kantenHasTangenEachOfKantenData, _CurrentSettingValues);
            //横幅の確定
            _ugdLefWidth = leftBand.CardWidthResolved + 2;
            // The left grid has no scroll bars; vertical scrolling comes from ugdRight. Empty rows
            // fill the space below the last student.
            ugdLeft.DisplayLayout.Scrollbars = Scrollbars.None;
            ugdLeft.DisplayLayout.EmptyRowSettings.ShowEmptyRows = true;
            ugdLeft.Left = ___GRID_LEFT_POSITION; 
            ugdLeft.Top = ___GRID_TOP_POSITION;
            ugdLeft.Height = pnlSubBody.Height - (___GRID_LEFTB_HEIGHT + ___BOTTOM_SPACE_OFFSET) + 2;
            ugdLeft.Width = _ugdLefWidth;
           
            ugdLeft.DisplayLayout.Override.ActiveAppearancesEnabled = DefaultableBoolean.True;
            ugdLeft.DisplayLayout.Override.ActiveRowAppearance.BackColor = Constants.INPUT_SENTAKU_BACKCOLOR;
            ugdLeft.DisplayLayout.Override.ActiveRowAppearance.ForeColor = Constants.INPUT_SENTAKU_ROW_CHARACTER;
          
            //grideLeftB
            var ugdLefBottomBand = ugdLeftB.DisplayLayout.Bands[0]; //堅め枠の追加
            ugdLefBottomBand.RowLayoutStyle = RowLayoutStyle.ColumnLayout;
            OutputKantenLogic.AddDataColumnLeftB(ugdLefBottomBand, null, false, false, _dtHeikinTokuten);
            // The bottom grids are as tall as their band header plus the scroll-bar allowance. For
            // example, a 40-pixel header gives 58.
            _ugdBottomHeight = ugdLefBottomBand.TotalHeaderHeight + ___SCROLL_BAR;

            ugdLeftB.Left = ___GRID_LEFT_POSITION;
            // The bottom grid sits flush with the panel bottom. With a 500-pixel panel and
            // _ugdBottomHeight 58: Top = 500 - (58 + 1) = 441.
            ugdLeftB.Top = pnlSubBody.Height - (_ugdBottomHeight + ___BOTTOM_SPACE_OFFSET);
            ugdLeftB.Width = _ugdLefWidth; //最終的に幅は左と上のが縮められて、 gridRight1の幅は冗長になる。それで調整
            ugdLeftB.Height = _ugdBottomHeight;
            ugdLeftB.DisplayLayout.Scrollbars = Scrollbars.None;

            //gridRight
            var rightBand = ugdRight.DisplayLayout.Bands[0];
            rightBand.RowLayoutStyle = RowLayoutStyle.ColumnLayout;
            // The right band's columns come from the groupings and the per-term point totals, so
            // both must be current before this call.
            OutputKantenLogic.AddDataColumnRight(rightBand, null, false, false, _kantenHasTangenEachOfKantenData, _haitenGokeiData, _CurrentSettingValues);

            ugdRight.Top = ugdLeft.Top;
            // The right grid starts just after the left grid. With ugdLeft 152 wide: Left = 4 +
            // 152 - 2 = 154.
            ugdRight.Left = ___GRID_LEFT_POSITION + ugdLeft.Width + ___LEFT_RIGHT_SPACE_OFFSET;
            // The right grid fills the remaining width. With an 800-pixel panel and a 152-pixel
            // left grid: 800 - (152 + 4 - 2) - 4 = 642.
            ugdRight.Width = pnlSubBody.Width - (ugdLeft.Width + ___GRID_LEFT_POSITION + ___LEFT_RIGHT_SPACE_OFFSET) - ___RIGHT_SPACE_OFFSET;
            ugdRight.Height = ugdLeft.Height;
            // Only vertical scrolling is enabled here. Horizontal scrolling lives in ugdRightB,
            // and the column-scroll handlers copy the position across.
            ugdRight.DisplayLayout.Scrollbars = Scrollbars.Vertical;

            ugdRight.DisplayLayout.Override.ActiveAppearancesEnabled = DefaultableBoolean.True;
            ugdRight.DisplayLayout.Override.ActiveRowAppearance.BackColor = Constants.INPUT_SENTAKU_BACKCOLOR;
            ugdRight.DisplayLayout.Override.ActiveRowAppearance.ForeColor = Constants.INPUT_SENTAKU_ROW_CHARACTER;
         

            //gridRightBの設定
            var ugdRightBottomBand = ugdRightB.DisplayLayout.Bands[0]; //堅め枠の追加
            ugdRightBottomBand.RowLayoutStyle = RowLayoutStyle.ColumnLayout;
            OutputKantenLogic.AddDataColumnRightB(ugdRightBottomBand, null, false, false, _kantenHasTangenEachOfKantenData, _dtHeikinTokuten, _CurrentSettingValues);

            ugdRightB.Top = ugdLeftB.Top;
            ugdRightB.Left = ___GRID_LEFT_POSITION + ugdLeft.Width +  ___LEFT_RIGHT_SPACE_OFFSET;
            // The bottom right grid is 20 pixels narrower than the remaining space. With an
            // 800-pixel panel and a 152-pixel left grid: 800 - 154 - 20 = 626.
            ugdRightB.Width = pnlSubBody.Width - (ugdLeft.Width  + +___GRID_LEFT_POSITION +  ___LEFT_RIGHT_SPACE_OFFSET) -20;
            ugdRightB.Height = _ugdBottomHeight;
            ugdRightB.DisplayLayout.Scrollbars = Scrollbars.Horizontal;

        }

        /// <summary>
        /// データの読込
        /// </summary>

        protected override bool LoadGridData()
        {
            // Both main grids are bound to data from the same _dtJidoTokuten: the left grid gets
            // the projection returned by GetJidoDataLeftGrid, and the right grid gets the whole
            // table. The judgement counts are then recomputed and sent to the right navi. A
            // failure is wrapped and rethrown; otherwise the method returns true.
            try
            {

                //データ更新
                ugdLeft.DataSource = new BindingSource(OutputKantenLogic.GetJidoDataLeftGrid(_dtJidoTokuten, _CurrentSettingValues), null);
                ugdRight.DataSource = new BindingSource(_dtJidoTokuten, null);
                //人数の集計

                _dtCountHyoka = OutputKantenLogic.GetCountBySogoHantei(_dtJidoTokuten,_hyokaKijyunData, _CurrentSettingValues);

                //再入力したときに人数を新した方がいいので
                _rightNavi.SetJidoCountByHyokaKijyun(_dtCountHyoka);
            }
            catch (Exception e)
            {
                LoggerWrap.Error(e.Message,e.StackTrace);
                throw new ApplicationException("グリッドデータの初期化に失敗しました。", e);
            }
            return true;
        }

        #endregion

        #region  有効性のチェック


        /// <summary>
        /// 有効な配点の大きさかどうか
        /// 2012-1-xx 点数が記号なら何もかえさないで、あとは今まで通り。
        /// </summary>
        /// <param name="cell"></param>
        /// <param name="targetValue"></param>
        /// <param name="isShowMsg"></param>
        /// <returns></returns>
        bool _IsEffectiveGridActiveValue(UltraGridCell cell, string targetValue, bool isShowMsg)
        {

            // 2011-09-14 それ以下(0点)も許すように
            bool result = false;
            // The full score for the cell is parsed from its column's header caption, not from the
            // cell. A caption that is not an integer raises an exception here, which is logged as
            // a warning, and the result stays false.
            try
            {
                //配点はcellの配点ではないので、ヘッダーの部分からとる。
                int point = int.Parse(cell.Band.Header.Band.Columns[cell.Column.Key].Header.Caption);

                result = _IsEffectivePointValue(targetValue, point, isShowMsg);


            }
            catch (Exception ex)
            {
                LoggerWrap.Warning(ex.Message,ex.StackTrace);
            }
            return result;
        }



        /// <summary>
        /// 有効な配点かどうか
        /// 2012-1-xx 点数が記号なら何もかえさないで、あとは今まで通り。
        /// </summary>
        /// <param name="strInput"></param>
        /// <param name="point"></param>
        /// <param name="isShowMsg"></param>
        /// <returns></returns>
        bool _IsEffectivePointValue(string strInput, int point, bool isShowMsg)
        {

            // Input is checked in order: an empty string passes as true, a non-integer string
            // fails with the half-width-digits message, and a value failing IsValueInsideRange
            // fails with the range message. A message is shown only when isShowMsg is true. A null
            // input throws on Length, which is caught and rethrown as ApplicationException.
            bool result = true;
            try
            {

                //データなしなら通す
                if (strInput.Length == 0)
                {
                    return result;
                }

                //2012-05-18
                if (!IsConvertToInt(strInput))
                {
                    result = false;
                    if (isShowMsg)
                    {
                        ShowNotifyErrorMessage("得点は半角数字で入力してください");
                    }
                    return result;

                }

                if (!IsValueInsideRange(point, 0, int.Parse(strInput)))
                {
                    result = false;
                    if (isShowMsg)
                    {
                        ShowNotifyErrorMessage("得点は配点の範囲で入力してください");
                    }
                    return result;
                }


            }
            catch (Exception e)
            {
                LoggerWrap.Error(e.Message,e.StackTrace);
                throw new ApplicationException("得点の入力値チェックに失敗しました。", e);
            }
            return result;
        }
        #endregion



        #region Excel出力処理

        /// <summary>
        /// デフォルト保存パス内容で返すように
        /// 
        /// </summary>
        /// <remarks></remarks>

        protected override void ExcelOutPut()
        {
            //デフォルト保存パス内容で返すように

            var title = string.Format("{0}_観点別得点集計表", _quatetoCache.LeftNaviInfo.CLASS_NAME);

            // The save dialog opens at the desktop with the default name "<class name>_観点別得点集計表"
            // and the .xls extension. A null result means no file was chosen, and nothing is
            // exported.
            string saveFileName = Util.GetSaveFileName(System.Environment.GetFolderPath(Environment.SpecialFolder.DesktopDirectory), title, ".xls", "Excelファイル(*.xls;*.xlsx)|*.xls;*.xlsx|すべてのファイル(*.*)|*.*");

            if (saveFileName != null)
            {
                //組の平均出力用グリッド（ugdLeftB,ugdRightB を出力しなければならないのでアフターオートファイットだめ。）
                var book = new Infragistics.Documents.Excel.Workbook();

                //上の行共通部分
                ugeExcelExport.Export(ugdLeft, book, 2/*top_index*/, 0/*left_index*/);
                //集計が出力される部分
                ugeExcelExport.Export(ugdRight, book, 2/*top_index*/, 2/*left_index*/);

                //クラスの得点---　出力用のテーブルを作成
                if (_CurrentSettingValues.DispClassAvg == BOOL_YES_NO.YES)
                {
                    // When class averages are shown, the two bottom grids are written below the
                    // student rows with a gap of 3 rows, or 4 for the whole-year term. Example: 30
                    // students in one term put them at row 2 + 30 + 3 = 35; for the whole year, at
                    // 36.
                    var rowCount =  ugdLeft.Rows.Count;
                    //平均  集計二つ
                    var baseRowCount = 3; //１行（黒枠）平均出力用に3行ほど
                    //年間はもう一つ行がある。
                    if (_CurrentSettingValues.GakkiCd == (int)GAKKI_TYPE.NENKAN)
                    {
                        baseRowCount = baseRowCount + 1;
                    }
                    

                    rowCount = rowCount + baseRowCount; 

                    ugeExcelExport.Export(ugdLeftB, book, 2/*top_index*/ + rowCount, 0/*left_index*/);
                    //集計が出力される部分
                    ugeExcelExport.Export(ugdRightB, book, 2/*top_index*/ + rowCount, 2/*left_index*/);
                }

                try
                {
                    // Only an IOException or UnauthorizedAccessException is caught and reported to
                    // the user. Any other error from saving propagates to the caller.
                    book.Save(saveFileName);
                }
                catch (System.IO.IOException e)
                {
                    LoggerWrap.Error(e.Message,e.StackTrace);

                    ShowNotifyErrorMessage("Excelファイルとして保存できませんでした\n同名のファイルが既に開かれている可能性があります");
                }
                catch (UnauthorizedAccessException e)
                {
                    LoggerWrap.Error(e.Message,e.StackTrace);

                    ShowNotifyErrorMessage("Excelファイルとして保存できませんでした");
                }

            }
        }

        #endregion

        #region サイズ変更

        /// <summary>
        /// アプリケーションサイズ変更
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        /// <remarks></remarks>
        protected override void OnResize(object sender, EventArgs e)
        {
            // Only heights, tops and right-side widths are recomputed. The left width and all left
            // positions keep their SetupGrid values, and _ugdBottomHeight is the value from the
            // last SetupGrid call.
            ugdLeft.Height = pnlSubBody.Height - (_ugdBottomHeight + ___BOTTOM_SPACE_OFFSET) + 2;
            ugdLeftB.Top = pnlSubBody.Height - (_ugdBottomHeight + ___BOTTOM_SPACE_OFFSET);

            // Same width formula as SetupGrid, with 4 written in place of ___RIGHT_SPACE_OFFSET.
            // For example, 800 - (152 + 4 - 2) - 4 = 642.
            ugdRight.Width = pnlSubBody.Width - (ugdLeft.Width  + ___GRID_LEFT_POSITION + ___LEFT_RIGHT_SPACE_OFFSET) -4;
            ugdRight.Height = ugdLeft.Height;

            ugdRightB.Top = pnlSubBody.Height - (_ugdBottomHeight + ___BOTTOM_SPACE_OFFSET);
            ugdRightB.Width = pnlSubBody.Width  - (ugdLeft.Width + ___GRID_LEFT_POSITION + ___LEFT_RIGHT_SPACE_OFFSET) -20;
        }

        #endregion

        #region  左ナビのイベント

        /// <summary>
        /// 左ナビ変更用
        /// 
        /// </summary>
        protected void OnLeftNaviChanged(object sender, EventArgs e)
        {
            // The settings are refreshed before the switch, so each reload step sees the new
            // left-navi selection.
            if (!IsUnderDevelopmentFunc)
            {
                //親クラスでstaticで保管するもの・・・左コンボボックスの条件結果とか・・・
                SetCurrentSettingValues();

                // The event args are cast directly, so this handler expects a NaviEventArgs on
                // every call.
                var ee = (NaviEventArgs)e;

                switch (ee.eventCommand)
                {
                    // A class change re-runs control and navi setup and then the full reload. Term
                    // and subject changes do the full reload without re-running setup.
                    case (int)LEFTNAVI_EVENT_TYPE.CLASS_CHANGE:
                        //学度 
                        InitialaizeClassControl();
                        InitializeLoadData();
                        PreLoadData();
                        SetupGrid();
                        LoadGridData();
                        break;
                    case (int)LEFTNAVI_EVENT_TYPE.GAKKI_CHANGE:
                    case (int)LEFTNAVI_EVENT_TYPE.KYOKA_CHANGE:
                        // 学期   教科
                        InitializeLoadData();
                        PreLoadData();
                        SetupGrid();
                        LoadGridData();
                        break;
                    // A grade change skips PreLoadData, so SetupGrid uses the groupings built for
                    // the previous selection.
                    case (int)LEFTNAVI_EVENT_TYPE.GAKUNEN_CHANGE:
                        //組まい
                        InitializeLoadData();
                        SetupGrid();
                        LoadGridData();
                        break;
                }
            }

            // The title and the language/thinking option visibility are refreshed after every
            // left-navi event, whatever its type and the development flag.
            UpdateTitle(TitleName, MakeTitleInfo(_TitleInfoItems));

            #region タイトルを隠す処理


            //教科が国語だったら、言語、観点、思考が使える

            if (_CurrentSettingValues.KyokaCd == Constants.KyokaCdJapanese)
            {
                _rightNavi.fncDispGengo.Visibility = Visibility.Visible;

                _rightNavi.fncDispThink.Visibility = Visibility.Visible;
            }
            else
            {
                _rightNavi.fncDispGengo.Visibility = Visibility.Collapsed;
                _rightNavi.fncDispThink.Visibility = Visibility.Collapsed;
            }

            #endregion


            // Called last, after the grids have been rebuilt for the new selection.
            InitializeGridView();
        }

        #endregion

        #region  右ナビのイベント

        /// <summary>
        /// 右ナビ変更用
        /// 
        /// </summary>
        private void OnRightNaviChanged(object sender, EventArgs e)
        {
        
            // Most display toggles rebuild the columns and call the base LoadData without
            // re-deriving the cached lists. The language-division and display-mode toggles also
            // rebuild the groupings first. The remaining listed commands are accepted with no
            // work.
            switch (((NaviEventArgs) e).eventCommand)
            {
                case (int)RIGHTNAVI_COMMON_EVENT_TYPE.DISP_KANTEN_GOKEI:
                    SetupGrid();
                    LoadData();
                    break;
                case (int)RIGHTNAVI_COMMON_EVENT_TYPE.DISP_KANITAI:
                    SetupGrid();
                    LoadData();
                    break;
                case (int)RIGHTNAVI_COMMON_EVENT_TYPE.DISP_HEIKINTEN:
                    SetupGrid();
                    LoadData();
                    break;
                case (int)RIGHTNAVI_COMMON_EVENT_TYPE.DISP_GAKKI_ONE:
                    SetupGrid();
                    LoadData();
                    break;
                case (int)RIGHTNAVI_COMMON_EVENT_TYPE.DISP_GAKKI_TWO:
                    SetupGrid();
                    LoadData();
                    break;
                case (int)RIGHTNAVI_COMMON_EVENT_TYPE.DISP_GAKKI_THREE:
                    SetupGrid();
                    LoadData();
                    break;
                case (int)RIGHTNAVI_COMMON_EVENT_TYPE.DISP_GAKKI_NENKAN:
                    SetupGrid();
                    LoadData();
                    break;
                case (int)RIGHTNAVI_COMMON_EVENT_TYPE.DISP_KANTEN_THINK_BUNKATU:
                    SetupGrid();
                    LoadData();
                    break;
                case (int)RIGHTNAVI_COMMON_EVENT_TYPE.DISP_KANTEN_LANG_BUNKATU:
                    PreLoadData();
                    SetupGrid();
                    LoadData();
                    break; 
                case (int)RIGHTNAVI_COMMON_EVENT_TYPE.DISP_MODE:
                    PreLoadData();
                    SetupGrid();
                    LoadData();
                    break; 
                case (int)RIGHTNAVI_COMMON_EVENT_TYPE.DISP_ITIRAN_GOUKEI:
                    break;
                case (int)RIGHTNAVI_COMMON_EVENT_TYPE.DISP_ITIRAN_KANITAI:
                    break;
                case (int)RIGHTNAVI_COMMON_EVENT_TYPE.DISP_SHUKEI_HANTEI:
                    break;
                case (int)RIGHTNAVI_COMMON_EVENT_TYPE.DISP_SHUKEI_TOUTATUDO:
                    break;
                case (int)RIGHTNAVI_COMMON_EVENT_TYPE.DISP_KYOKA:
                    break;
                case (int)RIGHTNAVI_COMMON_EVENT_TYPE.DISP_HYOTEI:
                    break;
                default:
                    //処理なし
                    break;
            }
            

            // Print and Excel are handled after the switch and run only when
            // IsNotEntryJidoOrTangen returns false.
            if (((NaviEventArgs) e).eventCommand == (int)RIGHTNAVI_COMMON_EVENT_TYPE.PRINT)
            {
                if (!IsNotEntryJidoOrTangen())
                {
                    Printout();
                }
            }
            if (((NaviEventArgs) e).eventCommand == (int)RIGHTNAVI_COMMON_EVENT_TYPE.EXCEL)
            {
                if (!IsNotEntryJidoOrTangen())
                {
                    ExcelOutPut();
                }
            }

        }
        #endregion

        #region  グリッドのイベント

        protected virtual void ugdRightB_AfterColRegionScroll(object sender, Infragistics.Win.UltraWinGrid.ColScrollRegionEventArgs e)
        {

            // The opposite grid's handler is detached before its position is set, so the change
            // does not bounce back into this grid, then attached again. Because of this += step,
            // ugdRight_AfterColRegionScroll becomes subscribed after the first bottom-grid scroll.
            ugdRight.AfterColRegionScroll -= ugdRight_AfterColRegionScroll;
            ugdRight.ActiveColScrollRegion.Position = e.ColScrollRegion.Position;
            ugdRight.Refresh();
            ugdRight.AfterColRegionScroll += ugdRight_AfterColRegionScroll;

        }

        protected virtual void ugdRight_AfterColRegionScroll(object sender, Infragistics.Win.UltraWinGrid.ColScrollRegionEventArgs e)
        {
            // This mirrors the handler above in the other direction: the handler is detached, the
            // position copied, the grid refreshed, and the handler attached again.
            ugdRightB.AfterColRegionScroll -= ugdRightB_AfterColRegionScroll;
            ugdRightB.ActiveColScrollRegion.Position = e.ColScrollRegion.Position;
            ugdRightB.Refresh();
            ugdRightB.AfterColRegionScroll += ugdRightB_AfterColRegionScroll;
            
        }

        private void ugdLeft_InitializeRow(object sender, InitializeRowEventArgs e)
        {
        }

        private void ugd_InitializeRow(object sender, InitializeRowEventArgs e)
        {
            // Runs only on a row's first initialization. A reinitialized row keeps the colours it
            // got the first time.
            if (!e.ReInitialize)
            {
                //ちょっと。この処理は初期値時しか使えない・・・
                //余韻センター
                foreach (var cell in e.Row.Cells)
                {
                    // Keys starting with HEAD are skipped. Other keys containing GOKEI, HANTEI or
                    // TOKUTEN are recoloured. For example, a key "K1_GOKEI" is coloured and
                    // "HEAD_NAME" is not.
                    if (!cell.Column.Key.StartsWith("HEAD"))
                    {
                        if (cell.Column.Key.Contains("GOKEI") || cell.Column.Key.Contains("HANTEI") ||
                            cell.Column.Key.Contains("TOKUTEN"))
                        {
                            ChangeFontColorOfABC(cell);
                        }
                    }
                }
            }
        }
        #endregion

        #region  印刷出力

        /// <summary>
        /// A progress form stays visible while the report is built from the current tables and
        /// groupings. Any exception is logged and null is returned. The progress form is closed and
        /// disposed in separate guarded steps, so a failure to close it does not prevent disposal.
        /// </summary>
        private SectionDocument PreviewPrint(PageSettings PageSettings, bool IsReduce, bool isPrevirw)
        {
            FrmProgress frm = null;
            SectionDocument previewDoc = null;

            try
            {
                frm = new FrmProgress();

                frm.Show();
                frm.Refresh();
                var rpt = new RptOutputKanten();
                rpt.TitleName = ("観点別得集計表");

                // レポートの明細部を作成する。
                rpt.dtHeikinTokuten = _dtHeikinTokuten;
                // The averages table must be assigned before the header and detail objects are
                // built from the groupings and the point totals.
                rpt.MakeHeaderDetailObject(_kantenHasTangenEachOfKantenData, _haitenGokeiData, _CurrentSettingValues);

                rpt.DataSource = _dtJidoTokuten;

                if (PageSettings != null)
                {
                    SetPageSettings(rpt, PageSettings);
                }
                // The margins are set after SetPageSettings, so they override it. Margin values
                // are in inches: 1440 / 2 / 1440.0 = 0.5 at the top and 360 / 1440.0 = 0.25 at the
                // bottom.
                rpt.PageSettings.Margins.Top = (float) (1440/2/1440.0);
                rpt.PageSettings.Margins.Bottom = (float) (360/1440.0);

                //縮小印刷 
                if (IsReduce)
                {
                    SetIsReduce(rpt);
                }


                rpt.Run();

                previewDoc = rpt.Document;
            }
            catch (ApplicationException e)
            {
                LoggerWrap.Error(e.Message, e.StackTrace);
            }
            catch (Exception ex)
            {
                LoggerWrap.Warning(ex.Message,ex.StackTrace);
            }
            finally
            {
                if (frm != null)
                {
                    try
                    {
                        frm.Close();
                    }
                    catch (Exception e)
                    {
                        LoggerWrap.Error(e.Message,e.StackTrace);
                    }

                    try
                    {
                        frm.Dispose();
                    }
                    catch (Exception e)
                    {
                        LoggerWrap.Error(e.Message,e.StackTrace);
                    }
                }

            }

            return previewDoc;
        }

        /// <summary>
        /// 各プレビュー画面で実装する
        /// </summary>
        /// <param name="pageSettings"></param>
        /// <param name="isPreview"></param>
        /// <param name="isReduce">【解像度印刷】縮小モード</param>
        /// <returns></returns>

        private SectionDocument ReportPrintRequest(PageSettings pageSettings, bool isPreview, bool isReduce)
        {
            // Invoked by the print dialog when it needs a new document. In preview mode the
            // document, which may be null, is also passed to the viewer.
            var pdoc = PreviewPrint(pageSettings, isReduce, isPreview);

            if (isPreview)
            {
                CreatePreviewViewerDocument(pdoc);
            }

            return pdoc;
        }

        /// <summary>
        /// 印刷　2012-04-17　カスタム印刷をPreviewClose系に変更
        /// </summary>
        private void Printout()
        {
            //PDF
            _CurrentSettingValues.PrintTestInfo = GetClassName + "／" + GetGakkiName + "／" + GetKyokaName;


            //フォームは分けます。
            using (var frm = new FrmNonePrintRangePage())
            {
                // The print info line joins class, term and subject with "／". The dialog opens
                // with a document built without page settings or reduction; later requests come
                // through ReportPrintRequest. The shared _PrintDialog from the constructor keeps
                // printer choices between prints, and the using block disposes the form after
                // ShowDialog returns.
                frm.QuatetoCache = _quatetoCache;

                PrintCustomInfo.PdfSaveName = TitleName;
                frm.PrintCustomInfo = PrintCustomInfo;

                frm.PreviewCloseMode = false;

                //初期画面用のドキュメント
                frm.ARDocument = PreviewPrint(null, false, false);
                //プレビューダイアログのrb_Previewを選択した時、印刷処理の通知を受ける
                frm.ReportPrintRequest += ReportPrintRequest;
                //印刷設定を上書き
                frm.MyPrintDialog = _PrintDialog;

                frm.ShowDialog(this);
            }
        }
        #endregion

        #region コンポーネント デザイナーで生成されたコード

        /// <summary>
        /// 使用中のリソースをすべてクリーンアップします。
        /// </summary>
        /// <param name="disposing"></param>
        protected override void Dispose(bool disposing)
        {
            // Only the components container is disposed here. Everything else is left to the base
            // class.
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// デザイナー サポートに必要なメソッドです。
        /// </summary>
        private void InitializeComponent()
        {
            Infragistics.Win.Appearance appearance1 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance2 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance3 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance4 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance5 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance6 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance7 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance8 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance9 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance10 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance11 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance12 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance13 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance14 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance15 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance16 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance17 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance18 = new Infragistics.Win.Appearance();
            this.pnlSubBody.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.ugdLeft)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ugdRight)).BeginInit();
            this.pnlSubHeader.SuspendLayout();
            this.SuspendLayout();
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
            appearance6.BackGradientStyle = Infragistics.Win.GradientStyle.Vertical;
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
            appearance15.BackGradientStyle = Infragistics.Win.GradientStyle.Vertical;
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
            // 
            // pnlSubHeader
            // 
            this.pnlSubHeader.Controls.SetChildIndex(this.ulblTitle, 0);
            // 
            // OutputKanten
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Cursor = System.Windows.Forms.Cursors.Default;
            this.Name = "OutputKanten";
            this.pnlSubBody.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.ugdLeft)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ugdRight)).EndInit();
            this.pnlSubHeader.ResumeLayout(false);
            this.ResumeLayout(false);
        }

        #endregion

    }
}
