/*
 * Shows a per-student score table for the selected class, term and subject in four grids: a body
 * and a bottom grid on the left, and a body and a bottom grid on the right. The data goes through
 * a fixed chain. InitializeLoadData reads units, students and score lists through the config and
 * tally connections. PreLoadData builds the per-viewpoint data from those units, and SetupGrid
 * turns everything into the score and average tables and lays out the grids. LoadGridData then
 * binds the tables and pushes evaluation counts to the right navi. Left and right navi events
 * rerun all or the tail of that chain, and the same tables also feed printing and Excel export.
 */
using System;
using System.Data;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Windows;
using System.Windows.Forms;

using Infragistics.Win;
using Infragistics.Win.Misc;
using Infragistics.Win.UltraWinGrid;
using Infragistics.Win.UltraWinToolTip;
using Infragistics.Documents.Excel;
using Infragistics.Win.UltraWinGrid.ExcelExport;

using quateto.Common.Controls.Main;
using quateto.Common.Controls.Main.Navi;
using quateto.Common.Forms;

using zaltaZo.Common.Utils;
using zaltaZo.Data.Constants;
using zaltaZo.Data.Entities;
using zaltaZo.Data.Enums;
using zaltaZo.Data.Models;

using quateto.ShukeiOutput.Controls.Main.Navi;
using quateto.ShukeiOutput.Logics;
using quateto.ShukeiOutput.Reports;

namespace quateto.ShukeiOutput.Controls.Main.Sub
{
    /// <summary>
    /// 学年別集計表のユーザーコントロールです。
    /// </summary>
    public class OutputGakunen : SubHasGridBase
    {
        #region 定数

        /// <summary>
        /// Used as the control title, as the report title, as the PDF save name and in the default
        /// Excel file name.
        /// </summary>
        protected const string ___TITLE = "学年別集計表";
        /// <summary>
        /// 教科が「その他」のコード
        /// </summary>
        private const int ___TEST_OTHER_CD = 1;
        /// <summary>
        /// スクロールバーが表示された状態での横幅の調整値
        /// </summary>
        private const int ___SCROLL_BAR = 18;
        /// <summary>
        /// 添字分割文字
        /// </summary>
        private const char ___INDEX_DELIMITER = '_';
        /// <summary>
        /// 左側グリッドの表示領域幅
        /// </summary>
        private const int ___LEFT_GRID_WIDTH = 182;
        /// <summary>
        /// 第一学年上段グリッドの表示領域高さ
        /// </summary>
        private const int ___GRID_LEFTB_HEIGHT = 38;
        /// <summary>
        /// 左側グリッドのLeft位置
        /// </summary>
        private const int ___GRID_LEFT_POSITION = 4;
        /// <summary>
        /// 左側グリッドのTop位置
        /// </summary>
        private const int ___GRID_TOP_POSITION = 0;
        /// <summary>
        /// 左右グリッドの間隔オフセット
        /// </summary>
        private const int ___LEFT_RIGHT_SPACE_OFFSET = -2;
        /// <summary>
        /// グリッドの右余白
        /// </summary>
        private const int ___RIGHT_SPACE_OFFSET = 4;
        /// <summary>
        /// グリッドの下余白
        /// </summary>
        private const int ___BOTTOM_SPACE_OFFSET = 1;
        /// <summary>
        /// 生活力テストの場合のテスト種類
        /// </summary>
        private const int ___TASSEI_TEST_TYPE = 22;
        #endregion

        #region フィールド
        /// <summary>
        /// Set by the constructor; InitializeRightNavi chooses which of its functions are visible,
        /// and LoadGridData sends it the evaluation counts.
        /// </summary>
        protected RightNaviOutput _rightNavi;
        /// <summary>
        /// Student list read through the config connection in InitializeLoadData; it is passed to
        /// every score query and to the score table builder.
        /// </summary>
        private List<JidoData> _jidoData;
        /// <summary>
        /// Rebuilt by PreLoadData from _tangenData and the viewpoint master cache, so it must run
        /// after InitializeLoadData and before SetupGrid, which builds columns, the score table and
        /// the report header from it.
        /// </summary>
        private List<KantenHasTangenEachOfKantenData> _kantenHasTangenEachOfKantenData;
        /// <summary>
        /// Score table built in SetupGrid; ugdRight binds it directly, ugdLeft binds a table
        /// derived from it, and averages, evaluation counts, the report and the export all come
        /// from it.
        /// </summary>
        private DataTable _dtJidoTokuten;
        /// <summary>
        /// Count per overall evaluation, recomputed on every LoadGridData and handed to the right
        /// navi.
        /// </summary>
        private DataTable _dtCountHyoka;
        /// <summary>
        /// Average table derived from _dtJidoTokuten in SetupGrid; it feeds both bottom grids and
        /// the printed report.
        /// </summary>
        private DataTable _dtHeikinTokuten;
        private List<HyokakijyunData> _hyokaKijyunData;
        /// <summary>
        /// Per-term point totals computed from _tangenData without a database call; it feeds the
        /// right column headers and the report header.
        /// </summary>
        private List<TangenData> _haitenGokeiData;
        private List<JidoTokutenData> _jidoTokutenData;
        private List<JidoTokutenData> _jidoTotatudoData;
        private List<JidoTokutenData> _jidoKanitaiData;
        /// <summary>
        /// Filled in InitializeControl with two thresholds, 90 and 60, and the three labels A, B
        /// and C.
        /// </summary>
        private Hyokakijyun _kijyubn = new Hyokakijyun();
        /// <summary>
        /// Both logic objects are created once per control and reused by every load, layout and
        /// print.
        /// </summary>
        OutputGakunenLogic OutputGakunenLogic = new OutputGakunenLogic(BLCLSID.OutputGakunenLogic);
        OutputKantenLogic OutputKantenLogic = new OutputKantenLogic(BLCLSID.OutputKantenLogic);
        #endregion
        #region コンストラクタ

        #region 説明
        /// <summary>
        /// 学年別集計表のユーザーコントロールを初期化する
        /// </summary>
        /// <param name="uctlLeftNavi"></param>
        /// <param name="uctlRightNavi"></param>
        #endregion

        public OutputGakunen(LeftNavi uctlLeftNavi, RightNaviOutput uctlRightNavi)
        {
            // Creates the components container and sets font-based scaling before any field of the
            // control is touched.
            InitializeComponent();

            // Selects the tally cache mode and the title before the navis are stored, so later
            // title updates use ___TITLE.
            this._useCacheModeType = CACHE_MODE_TYPE.SHUKEI;
            this.TitleName = ___TITLE;

            this._leftNavi = uctlLeftNavi;
            this._rightNavi = uctlRightNavi;
            // This screen has no sub page, so the right navi is told not to use one.
            this._rightNavi.subPageCode = (int)SUB_PAGE_CODE.NO_USE;
            this._PrintDialog = new System.Windows.Forms.PrintDialog();

            // The same three handlers are also subscribed by AddEventHandler.
            this.Resize += new System.EventHandler(OnResize);        
            this.LeftNaviChanged += new System.EventHandler(OnLeftNaviChanged);
            this.RightNaviChanged += new System.EventHandler(OnRightNaviChanged);

            //横スクロールバーの動きをくっつける
            this.ugdLeft.AfterRowRegionScroll += new Infragistics.Win.UltraWinGrid.RowScrollRegionEventHandler(this.ugdLeft_AfterRowRegionScroll);
            // Row scrolling and cell activation on both body grids are linked through these
            // handlers.
            this.ugdLeft.AfterCellActivate += new EventHandler(this.ugdLeft_AfterCellActivate);
            this.ugdRight.AfterRowRegionScroll += new Infragistics.Win.UltraWinGrid.RowScrollRegionEventHandler(this.ugdRight_AfterRowRegionScroll);
            this.ugdRight.AfterCellActivate += new EventHandler(this.ugdRight_AfterCellActivate);
            this.ugdRight.AfterRowRegionScroll += new Infragistics.Win.UltraWinGrid.RowScrollRegionEventHandler(this.ugdRight_AfterRowRegionScroll);
            this.ugdRight.AfterCellActivate += new EventHandler(this.ugdRight_AfterCellActivate);

            // Horizontal scrolling of ugdRightB drives ugdRight. The reverse link from ugdRight is
            // attached inside ugdRightB_AfterColRegionScroll, so it is added the first time that
            // handler runs.
            ugdRightB.AfterColRegionScroll += new ColScrollRegionEventHandler(ugdRightB_AfterColRegionScroll);

            // Both body grids share one row initializer that colours total, judgement and score
            // cells.
            ugdRight.InitializeRow += new InitializeRowEventHandler(ugd_InitializeRow);
            ugdLeft.InitializeRow += new InitializeRowEventHandler(ugd_InitializeRow);
        }

        /// <summary>
        /// Builds an instance without InitializeComponent, navis or event wiring; the navi fields
        /// stay null.
        /// </summary>
        public OutputGakunen()
        {
        }
        #endregion
        #region public メソッド

        /// <summary>
        /// <para>イベントハンドラの登録を行います</para>
        /// </summary>
        public override void AddEventHandler()
        {
            // Subscribes the resize, left navi and right navi handlers, the same three that the
            // constructor attaches.
            this.Resize += new System.EventHandler(OnResize);
            this.LeftNaviChanged += new System.EventHandler(OnLeftNaviChanged);
            this.RightNaviChanged += new System.EventHandler(OnRightNaviChanged);
        }

        #region 説明
        /// <summary>
        /// 学年別集計表のユーザーコントロールを初期化する
        /// </summary>
        #endregion

        public override void InitializeControl()
        {
            // Any failure is logged and shown to the user, not rethrown, so the caller goes on
            // with whatever defaults were set before it.
            try
            {
                // Resets every display option to this screen's defaults; a class change runs this
                // again through InitialaizeClassControl.
                _CurrentSettingValues.GengoKanten = 2;
                _CurrentSettingValues.CursorMove = (int)CURSOR_MOVE.DOWN;
                _CurrentSettingValues.KantenDispOrder = (int)KANTEN_ORDER.YOUROKU_ORDER;
                _CurrentSettingValues.DispJidoOrder = DISP_ORDER.SYUSSEKI_BANGO;
                _CurrentSettingValues.DispModeType = DISP_MODE.TOKUTEN;
                _CurrentSettingValues.DispKantenGokei = BOOL_YES_NO.YES;
                _CurrentSettingValues.DispKanitai = BOOL_YES_NO.YES;
                _CurrentSettingValues.DispKantenBunkatu = KANTEN_BUNKATU.BUNKATU;
                _CurrentSettingValues.DispKantenThinkBunkatu = KANTEN_BUNKATU.NORMAL;
                _CurrentSettingValues.TestOtherCd = 1;
                _CurrentSettingValues.DispClassAvg = BOOL_YES_NO.YES;
                _CurrentSettingValues.DispShukeiToutatudo = BOOL_YES_NO.YES;
                _CurrentSettingValues.DispShukeiHantei = BOOL_YES_NO.YES;
                pnlSubControl.Visible = false;

                // Docking is turned off because SetupGrid and OnResize place both body grids with
                // explicit Left, Top, Width and Height.
                this.ugdLeft.Dock = ugdRight.Dock = DockStyle.None;

                this.InterruptMode = false;

                // Passed to MakeTitleInfo for every title update on this screen.
                this._TitleInfoItems = new int[] { 2, 3, 4 };

                // The base call refreshes the settings from the navis first. The division mode is
                // then set from the config value, so it replaces the BUNKATU default set above.
                base.SetCurrentSettingValues();
                _CurrentSettingValues.DispKantenBunkatu = (KANTEN_BUNKATU)GetCacheOfConfigInfoDataByGengoBunkatu;

                this.UpdateTitle(this.TitleName, MakeTitleInfo(this._TitleInfoItems));

                // Scores are compared against two thresholds, 90 and 60, and shown with one of
                // three labels.
                _kijyubn.ValueKijyunA = 90;
                _kijyubn.ValueKijyunB = 60;

                _kijyubn.DispKijyunA = "A";
                _kijyubn.DispKijyunB = "B";
                _kijyubn.DispKijyunC = "C";

            }
            catch (Exception ex)
            {
                LoggerWrap.Error(ex.Message, ex.StackTrace);
                ShowExceptionMessage(ex);
            }
        }

        /// <summary>
        /// Runs the whole chain in dependency order. InitializeLoadData fills _tangenData,
        /// PreLoadData builds the viewpoint data from it, SetupGrid builds the tables and columns,
        /// and LoadData shows them.
        /// </summary>
        public override void InitialaizeReturnControl()
        {
            //ナビの設定をする際に呼ぶと、そのあと連動して呼ばれる各コントロールのセットが上書きされてしまうので注意
            this.SetCurrentSettingValues();

            this.InitializeLoadData();
            this.PreLoadData();
            this.SetupGrid();
            this.LoadData();
        }

        #region 説明
        /// <summary>
        /// 学年別集計表のユーザーコントロールの左ナビを初期化する
        /// </summary>
        #endregion

        public override void InitializeLeftNavi()
        {
            // Screens still under development leave the left navi as it is.
            if (IsUnderDevelopmentFunc)
                return;

            // Suspend mode is on while the list boxes are reconfigured and is cleared before the
            // grade of the current class is reset.
            _leftNavi.suspendMode = true;

            base.InitializeLeftNavi();
            _leftNavi.HideTangenListBox = true;
            _leftNavi.InitTangenListBox();

            // Of the selectors, only class, subject and term stay visible; grade, unit and student
            // are hidden.
            _leftNavi.grdGakunen.Visibility = Visibility.Collapsed;
            _leftNavi.grdClass.Visibility = Visibility.Visible;
            _leftNavi.grdKyoka.Visibility = Visibility.Visible;
            _leftNavi.grdGakki.Visibility = Visibility.Visible;
            _leftNavi.grdTangen.Visibility = Visibility.Collapsed;
            _leftNavi.grdJido.Visibility = Visibility.Collapsed;

            _leftNavi.EnableKyokaListBox();
            // The term list gets the whole-year entry, which InitializeLoadData and ExcelOutPut
            // handle through GAKKI_TYPE.NENKAN.
            _leftNavi.HasNenkanGakkiListBox(true);

            _leftNavi.suspendMode = false;

            _leftNavi.ResetGakunenOfCurrentClass();
        }

        #region 説明
        /// <summary>
        /// 学年別集計表のユーザーコントロールの右ナビを初期化する
        /// </summary>
        #endregion

        public override void InitializeRightNavi()
        {
            // Same development guard as the left navi, followed by a suspended block in which each
            // function's visibility is set.
            if (IsUnderDevelopmentFunc)
                return;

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
            _rightNavi.fncDispThink.Visibility = Visibility.Visible;
            _rightNavi.fncOutputExcel.Visibility = Visibility.Visible;
            _rightNavi.fncDispShukeiHantei.Visibility = Visibility.Visible;
            _rightNavi.fncDispShukeiToutatudo.Visibility = Visibility.Visible;
            _rightNavi.fncDispGakki_One.Visibility = Visibility.Collapsed;
            _rightNavi.fncDispGakki_Two.Visibility = Visibility.Collapsed;
            _rightNavi.fncDispGakki_Three.Visibility = Visibility.Collapsed;
            _rightNavi.fncDispGakki_Nenkan.Visibility = Visibility.Collapsed;
            _rightNavi.fncDispItiranGoukei.Visibility = Visibility.Collapsed;
            _rightNavi.fncDispItiranKanitai.Visibility = Visibility.Collapsed;

            // The language and thinking options only apply to Japanese. The radio button is chosen
            // from the config value: 1 checks rbtnDispGengo_1, and any other value checks
            // rbtnDispGengo_2.
            if (_quatetoCache.LeftNaviInfo.KYOKA_CD == Constants.KyokaCdJapanese)
            {
                if (GetCacheOfConfigInfoDataByGengoBunkatu == 1)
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

            // The class-average toggle is relabelled here, because on this screen it controls the
            // grade-wide average.
            _rightNavi.txtDispClassAvg.Text = "学年平均点";
            _rightNavi.suspendMode = false;
        }

        #region 説明
        /// <summary>
        /// 画面表示時クラスが来た時にクラス別になったら呼ばれる初期化のメソッド
        /// </summary>
        #endregion

        public override void InitialaizeClassControl()
        {
            // Resets the defaults, then the left navi, then the right navi; an exception in any of
            // them is logged and shown, and the later steps are skipped.
            try
            {
                this.InitializeControl();
                this.InitializeLeftNavi();
                this.InitializeRightNavi();
            }
            catch (Exception ex)
            {
                LoggerWrap.Error(ex.Message, ex.StackTrace);
                ShowExceptionMessage(ex);
            }
        }
        #region 説明
        /// <summary>
        /// グリッドのデータ内容をデータベースから読み込む
        /// </summary>
        #endregion
        protected override void InitializeLoadData()
        {
            // The outer handler covers the cache read and the disconnects; the inner one covers
            // the queries.
            try
            {
                // キャッシュデータ
                _hyokaKijyunData = GetCacheOfHyokakijyunData;

                // A failed query is only logged as a warning. Fields assigned before the failure
                // hold new data, and the later ones keep their previous values, so the screen can
                // show a mix of old and new data.
                try
                {

                    // Both connections are opened together, and the finally block closes them in
                    // reverse order even when a query throws.
                    this._dcOfConfig.Connect(false);
                    this._dcOfShukei.Connect(false);

                    // 単元取得
                    this._tangenData = this.OutputKantenLogic.GetTangenDataByClass(this._dcOfShukei, this._CurrentSettingValues);

                    // 配点合計取得
                    this._haitenGokeiData = this.OutputKantenLogic.GetHaitenGokeiEachOfGakki(this._tangenData, this._CurrentSettingValues);

                    // Students are read by grade through the config connection; the three score
                    // queries below all take this list together with _tangenData.
                    this._jidoData = this.OutputGakunenLogic.GetJidoDataByGakunen(this._dcOfConfig, this._CurrentSettingValues);

                    // 児童得点取得
                    this._jidoTokutenData = this.OutputKantenLogic.GetJidoTokutenOfOmomiData(this._dcOfShukei, this._tangenData, this._jidoData, this._CurrentSettingValues);
                        // Reached-degree data includes the whole-year figures, so the score table
                        // built in SetupGrid can also show the whole-year term.
                        _jidoTotatudoData = OutputKantenLogic.GetJidoTotatudoDataWithNenkan(_dcOfShukei, _tangenData, _jidoData, _CurrentSettingValues);
                        _jidoKanitaiData = OutputKantenLogic.GetJidoKanitaiData(_dcOfShukei, _tangenData, _jidoData, _CurrentSettingValues);
                   }

                catch (Exception ex)
                {
                    LoggerWrap.Warning(ex.Message, ex.StackTrace);
                }
                finally
                {
                    this._dcOfShukei.DisConnect();
                    this._dcOfConfig.DisConnect();
                }

            }
            catch (Exception ex)
            {
                LoggerWrap.Error(ex.Message, ex.StackTrace);
                ShowExceptionMessage(ex);
            }
        }

        /// <summary>
        /// 検索条件により取得したデータをキャッシュする
        /// </summary>
        protected override void PreLoadData()
        {
            // Unlike InitializeLoadData, a failure here is wrapped in an ApplicationException and
            // rethrown, so a navi handler that calls this stops before SetupGrid.
            try
            {
                // 観点データ取得
                this._kantenHasTangenEachOfKantenData = this.OutputGakunenLogic.GetKantenHasTangenEachOfKantenData(this._tangenData, this.GetCacheOfKantenMaster, this._CurrentSettingValues);

            }
            catch (Exception ex)
            {
                LoggerWrap.Error(ex.Message, ex.StackTrace);
                throw new ApplicationException("データベースの初期化に失敗しました。", ex);
            }
        }

        #region 説明
        /// <summary>
        /// グリッドに情報を追加する為のデータを取得する
        /// </summary>
        #endregion
        protected void InitializeGridData()
        {
        }

        #region 説明
        /// <summary>
        /// プロパティ
        /// </summary>
        #endregion

        /// <summary>
        /// 左側と右側の表示されているグリッド
        /// </summary>
        protected override UltraGrid[] FormGrids
        {
            // Returns the four grids in the order left body, left bottom, right body, right
            // bottom.
            get
            {
                return new UltraGrid[] { ugdLeft, ugdLeftB, ugdRight, ugdRightB };
            }
        }

        #region 説明
        /// <summary>
        /// グリッドにレイアウトを設定する
        /// </summary>
        #endregion

        protected override void SetupGrid()
        {
            // All four grids are unbound before their bands get new columns; LoadGridData binds
            // the two body grids again.
            base.SetupGrid();

            //左側グリッド
            this.ugdLeftB.Visible = true;
            this.ugdRightB.Visible = true;

            this.ugdLeft.DataSource = null;
            this.ugdRight.DataSource = null;
            this.ugdLeftB.DataSource = null;
            this.ugdRightB.DataSource = null;

            // Both logic objects read the scale from the current settings before any column is
            // built.
            OutputKantenLogic.SetScaleOfGrid(_CurrentSettingValues);
            OutputGakunenLogic.SetScaleOfGrid(_CurrentSettingValues);

            // If building the score table fails, the warning is logged and _dtJidoTokuten keeps
            // its previous table, which is null on the first call; the averages below are then
            // built from it.
            try
            {
                this._dcOfShukei.Connect(false);
                _dtJidoTokuten = this.OutputKantenLogic.CreateTokutenForGridDataWithNenkan(this._kantenHasTangenEachOfKantenData,
                    _jidoKanitaiData, _jidoTokutenData, _jidoTotatudoData, _jidoData, _hyokaKijyunData, _CurrentSettingValues);
            }
            catch (Exception ex)
            {
                LoggerWrap.Warning(ex.Message, ex.StackTrace);
            }
            finally
            {
                this._dcOfShukei.DisConnect();
            }

            _dtHeikinTokuten = OutputKantenLogic.CreateHeikinForGridData(_dtJidoTokuten, _CurrentSettingValues);

            UltraGridBand ugbLeft = this.ugdLeft.DisplayLayout.Bands[0];
            ugbLeft.RowLayoutStyle = RowLayoutStyle.ColumnLayout;
            // The left columns depend on the viewpoint data and the settings. The resolved band
            // width plus 2 becomes _ugdLefWidth, which sets the width of both left grids and the
            // left edge of both right grids.
            OutputGakunenLogic.AddDataColumnLeft(ugbLeft, null, false, false, _kantenHasTangenEachOfKantenData, _CurrentSettingValues);

            _ugdLefWidth = (ugbLeft.CardWidthResolved + 2);

            // The left grid shows no scrollbars: ugdRight has the vertical bar and ugdRightB the
            // horizontal one.
            ugdLeft.DisplayLayout.Scrollbars = Scrollbars.None;

            ugdLeft.DisplayLayout.EmptyRowSettings.ShowEmptyRows = true;

            this.ugdLeft.Left = ___GRID_LEFT_POSITION;
            this.ugdLeft.Top = ___GRID_TOP_POSITION;
            // This uses the _ugdBottomHeight left by the previous layout, because it is
            // recalculated only below. With a panel 600 high and a bottom height of 60, the grid
            // is 600 - 61 + 2 = 541 high and overlaps the bottom grid by 2 pixels.
            this.ugdLeft.Height = this.pnlSubBody.Height - (this._ugdBottomHeight + ___BOTTOM_SPACE_OFFSET) + 2;
            this.ugdLeft.Width = _ugdLefWidth;

            this.ugdLeft.DisplayLayout.Override.ActiveAppearancesEnabled = Infragistics.Win.DefaultableBoolean.True;
            this.ugdLeft.DisplayLayout.Override.ActiveRowAppearance.BackColor = Constants.INPUT_SENTAKU_BACKCOLOR;
            this.ugdLeft.DisplayLayout.Override.ActiveRowAppearance.ForeColor = Constants.INPUT_SENTAKU_ROW_CHARACTER;

            UltraGridBand ugbLeftB = this.ugdLeftB.DisplayLayout.Bands[0];
            ugbLeftB.RowLayoutStyle = RowLayoutStyle.ColumnLayout;
            OutputGakunenLogic.AddDataColumnLeftB(ugbLeftB, null, false, false, _dtHeikinTokuten);

            // The bottom height is the header height plus 18 for a horizontal scrollbar; a 42
            // pixel header gives 60.
            _ugdBottomHeight = ugbLeftB.TotalHeaderHeight + ___SCROLL_BAR;

            this.ugdLeftB.Left = ___GRID_LEFT_POSITION;
            // Keeps the bottom grid 1 pixel above the panel's lower edge: for a height of 600 and
            // a bottom height of 60, Top is 539 and the grid ends at 599.
            this.ugdLeftB.Top = this.pnlSubBody.Height - (this._ugdBottomHeight + ___BOTTOM_SPACE_OFFSET);
            this.ugdLeftB.Width = _ugdLefWidth;
            this.ugdLeftB.Height = _ugdBottomHeight;

            ugdLeftB.DisplayLayout.Scrollbars = Scrollbars.None;

            //右側グリッド
            UltraGridBand ugbRight = this.ugdRight.DisplayLayout.Bands[0];
            ugbRight.RowLayoutStyle = RowLayoutStyle.ColumnLayout;
            OutputKantenLogic.AddDataColumnRight(ugbRight, null, false, false, _kantenHasTangenEachOfKantenData, _haitenGokeiData, _CurrentSettingValues);
            this.ugdRight.Top = this.ugdLeft.Top;
            // The right grid starts 2 pixels inside the left grid's right edge: with a left width
            // of 184 it sits at 4 + 184 - 2 = 186.
            this.ugdRight.Left = ___GRID_LEFT_POSITION + this.ugdLeft.Width + ___LEFT_RIGHT_SPACE_OFFSET;
            // Fills the rest of the panel minus a 4 pixel right margin. With a panel 1000 wide and
            // a left width of 184, the width is 1000 - 190 = 810, so the grid ends at 996.
            this.ugdRight.Width = this.pnlSubBody.Width - (this.ugdLeft.Width + ___GRID_LEFT_POSITION + ___LEFT_RIGHT_SPACE_OFFSET + ___RIGHT_SPACE_OFFSET);
            this.ugdRight.Height = this.ugdLeft.Height;

            this.ugdRight.DisplayLayout.Scrollbars = Scrollbars.Vertical;

            this.ugdRight.DisplayLayout.Override.ActiveAppearancesEnabled = Infragistics.Win.DefaultableBoolean.True;
            this.ugdRight.DisplayLayout.Override.ActiveRowAppearance.BackColor = Constants.INPUT_SENTAKU_BACKCOLOR;
            this.ugdRight.DisplayLayout.Override.ActiveRowAppearance.ForeColor = Constants.INPUT_SENTAKU_ROW_CHARACTER;

            UltraGridBand ugbRightB = this.ugdRightB.DisplayLayout.Bands[0];
            ugbRightB.RowLayoutStyle = RowLayoutStyle.ColumnLayout;
            OutputKantenLogic.AddDataColumnRightB(ugbRightB, null, false, false, _kantenHasTangenEachOfKantenData, _dtHeikinTokuten, _CurrentSettingValues);
            this.ugdRightB.Top = this.ugdLeftB.Top;
            this.ugdRightB.Left = ___GRID_LEFT_POSITION + this.ugdLeft.Width + ___LEFT_RIGHT_SPACE_OFFSET;
            // The right bottom grid is 20 pixels short of the remaining width: for the same panel
            // it is 1000 - 186 - 20 = 794, 16 pixels narrower than ugdRight.
            this.ugdRightB.Width = this.pnlSubBody.Width - (this.ugdLeft.Width + ___GRID_LEFT_POSITION + ___LEFT_RIGHT_SPACE_OFFSET) - 20;
            this.ugdRightB.Height = _ugdBottomHeight;
            ugdRightB.DisplayLayout.Scrollbars = Scrollbars.Horizontal;
        }

        #region 説明
        /// <summary>
        /// グリッドに情報を追加する
        /// </summary>
        #endregion

        protected override bool LoadGridData()
        {
            try
            {
                // The left grid gets a table derived from the score table, and the right grid gets
                // the score table itself, so both show rows from the same source.
                this.ugdLeft.DataSource = new BindingSource(this.OutputKantenLogic.GetJidoDataLeftGrid(this._dtJidoTokuten, this._CurrentSettingValues), null);
                this.ugdRight.DataSource = new BindingSource(this._dtJidoTokuten, null);

                // Counts are taken per overall evaluation against the evaluation criteria cache,
                // and the right navi shows them.
                _dtCountHyoka = OutputKantenLogic.GetCountBySogoHantei(_dtJidoTokuten, _hyokaKijyunData, _CurrentSettingValues);
                _rightNavi.SetJidoCountByHyokaKijyun(_dtCountHyoka);
            }
            catch (Exception ex)
            {
                LoggerWrap.Error(ex.Message, ex.StackTrace);
                // The failure is wrapped and rethrown, so true is returned only when binding and
                // counting both succeed.
                throw new ApplicationException("教科書会社選択リストの初期化に失敗しました。", ex);
            }
            return true;
        }

        #region 説明
        /// <summary>
        /// Excelボタンクリック時のイベント
        /// </summary>
        #endregion

        protected override void ExcelOutPut()
        {
            // The default name is the class name, an underscore and TitleName, placed on the
            // desktop with the .xls extension; a null result means the user cancelled and nothing
            // is written.
            string fileName = string.Format("{0}_" + TitleName, _quatetoCache.LeftNaviInfo.CLASS_NAME);
            string saveFile = Util.GetSaveFileName(
                                    Environment.GetFolderPath(Environment.SpecialFolder.DesktopDirectory),
                                    fileName, ".xls",
                                    "Excelファイル(*.xls;*.xlsx)|*.xls;*.xlsx|すべてのファイル(*.*)|*.*");
            if (saveFile != null)
            {
                Workbook book = new Workbook();

                // Both body grids start at row 2 of the same sheet, the left one from column 0 and
                // the right one from column 3.
                this.ugeExcelExport.Export(this.ugdLeft, book, 2, 0);
                this.ugeExcelExport.Export(this.ugdRight, book, 2, 3);
                if (_CurrentSettingValues.DispClassAvg == BOOL_YES_NO.YES)
                {
                    // The bottom grids go below the students: with 30 rows they start at row 2 +
                    // 30 + 3 = 35, or 36 when the whole-year term is selected. They are exported
                    // only while the class-average display is on.
                    int wkjido = _CurrentSettingValues.GakkiCd == (int)GAKKI_TYPE.NENKAN ? 4 : 3;
                    int index = this.ugdLeft.Rows.Count + wkjido;
                    this.ugeExcelExport.Export(this.ugdLeftB, book, 2 + index, 0);
                    this.ugeExcelExport.Export(this.ugdRightB, book, 2 + index, 3);
                }

                // Only IOException and UnauthorizedAccessException are caught here, for a file
                // that cannot be written. Any other exception from Save reaches the caller.
                try
                {
                    book.Save(saveFile);
                }
                catch (System.IO.IOException ex)
                {
                    LoggerWrap.Error(ex.Message, ex.StackTrace);
                    // An IOException gets an extra line saying that a file with the same name may
                    // already be open.
                    this.ShowNotifyErrorMessage("Excelファイルとして保存できませんでした" + "\n" + "同名のファイルが既に開かれている可能性があります");
                }
                catch (UnauthorizedAccessException ex)
                {
                    LoggerWrap.Error(ex.Message, ex.StackTrace);
                    this.ShowNotifyErrorMessage("Excelファイルとして保存できませんでした");
                }
            }
        }
        #region 説明
        /// <summary>
        /// 画面がリサイズされた時のイベント
        /// </summary>
        #endregion

        protected override void OnResize(object sender, EventArgs e)
        {
            // Keep in step with SetupGrid so a resize reproduces the same layout.
            this.ugdLeft.Height = this.pnlSubBody.Height - (this._ugdBottomHeight + ___BOTTOM_SPACE_OFFSET) + 2;
            // Same formula as SetupGrid: for a height of 600 and a bottom height of 60, both
            // bottom grids move to 539. Widths of the left grids don't depend on the panel, so
            // they are not touched.
            this.ugdLeftB.Top = this.pnlSubBody.Height - (this._ugdBottomHeight + ___BOTTOM_SPACE_OFFSET);
            // Equals the SetupGrid width: 1000 - (184 + 4 - 2) - 4 = 810 for a panel 1000 wide.
            this.ugdRight.Width = this.pnlSubBody.Width - (this.ugdLeft.Width + ___GRID_LEFT_POSITION + ___LEFT_RIGHT_SPACE_OFFSET) - ___RIGHT_SPACE_OFFSET;
            this.ugdRight.Height = this.ugdLeft.Height;
            this.ugdRightB.Top = this.pnlSubBody.Height - (this._ugdBottomHeight + ___BOTTOM_SPACE_OFFSET);
            this.ugdRightB.Width = this.pnlSubBody.Width - (this.ugdLeft.Width + ___GRID_LEFT_POSITION + ___LEFT_RIGHT_SPACE_OFFSET) - 20;
        }

        protected void OnLeftNaviChanged(object sender, EventArgs e)
        {
            // The cast throws InvalidCastException when the event does not carry NaviEventArgs.
            SubBase.NaviEventArgs arg = (SubBase.NaviEventArgs)e;

            this.UpdateTitle(this.TitleName, MakeTitleInfo(this._TitleInfoItems));

            // The settings are refreshed from the navi before any reload, so the queries read the
            // new class, term or subject.
            base.SetCurrentSettingValues();

            switch (arg.eventCommand)
            {
                //クラス
                case (int)LEFTNAVI_EVENT_TYPE.CLASS_CHANGE:
                    {
                        // A class change first restores the defaults and both navis, then reruns
                        // the whole load chain.
                        this.InitialaizeClassControl();
                        this.InitializeLoadData();
                        this.PreLoadData();
                        this.SetupGrid();
                        this.LoadGridData();

                        break;
                    }
                // A term or subject change keeps the current control state and reloads from the
                // database through LoadGridData.
                case (int)LEFTNAVI_EVENT_TYPE.GAKKI_CHANGE:
                case (int)LEFTNAVI_EVENT_TYPE.KYOKA_CHANGE:
                    {
                        this.InitializeLoadData();
                        this.PreLoadData();
                        this.SetupGrid();
                        this.LoadGridData();
                        break;
                    }
                // This path also rebuilds the viewpoint data, so it matches the new scores.
                case (int)LEFTNAVI_EVENT_TYPE.TANGEN_CHANGE:
                    {
                        this.InitializeLoadData();
                        this.PreLoadData();
                        this.SetupGrid();
                        this.LoadGridData();
                        break;
                    }
            }

            // Runs after every left navi event, so the language and thinking options follow the
            // newly selected subject just as in InitializeRightNavi.
            if (this._CurrentSettingValues.KyokaCd == Constants.KyokaCdJapanese)
            {
                this._rightNavi.fncDispGengo.Visibility = Visibility.Visible;
                this._rightNavi.fncDispThink.Visibility = Visibility.Visible;
            }
            else
            {
                this._rightNavi.fncDispGengo.Visibility = Visibility.Collapsed;
                this._rightNavi.fncDispThink.Visibility = Visibility.Collapsed;
            }

            // The grid view is reinitialised after every left navi event, including events that
            // did not reload anything.
            this.InitializeGridView();
        }

        #region 説明
        /// <summary>
        /// 右ナビのイベントが発生したときに呼ばれる
        /// </summary>
        /// <param name="sender">イベント発行元</param>
        /// <param name="e">イベントメッセージ</param>
        #endregion

        private void OnRightNaviChanged(object sender, EventArgs e)
        {
            // Most of the handled commands rebuild the layout and tables from data already in
            // memory, without querying the database again.
            SubBase.NaviEventArgs arg = (SubBase.NaviEventArgs)e;

            switch (arg.eventCommand)
            {
                case 5:
                    {
                        this.SetupGrid();
                        this.LoadData();
                        break;
                    }
                case 10:
                    {
                        this.SetupGrid();
                        this.LoadData();
                        break;
                    }
                case 24:
                    {
                        SetupGrid();
                        LoadData();
                        break;
                    }
                case 25:
                    {
                        SetupGrid();
                        LoadData();
                        break;
                    }
                case 34:
                    {
                        SetupGrid();
                        LoadData();
                        break;
                    }
                case 35:
                    {
                        SetupGrid();
                        LoadData();
                        break;
                    }
                case 36:
                    {
                        // These two commands also rebuild the viewpoint data from the cached units
                        // before the layout is rebuilt.
                        PreLoadData();
                        SetupGrid();
                        LoadData();
                        break;
                    }
                case 37:
                    {
                        PreLoadData();
                        SetupGrid();
                        LoadData();
                        break;
                    }
                case 26:
                case 27:
                    {
                        this.SetupGrid();
                        this.LoadData();
                        break;
                    }
                case 28:
                    {
                        // Commands 28 to 33, and any command not listed, change nothing here;
                        // print and Excel output are checked separately below.
                        break;
                    }
                case 29:
                    {
                        break;
                    }
                case 30:
                    {
                        break;
                    }
                case 31:
                    {
                        break;
                    }
                case 32:
                    {
                        break;
                    }
                case 33:
                    {
                        break;
                    }
            }

            // 「印刷」イベント
            if (arg.eventCommand == (int)RIGHTNAVI_COMMON_EVENT_TYPE.PRINT && !IsNotEntryJidoOrTangen())
            {
                this.Printout();
            }
            // 「Excel出力」イベント
            if (arg.eventCommand == (int)RIGHTNAVI_COMMON_EVENT_TYPE.EXCEL && !IsNotEntryJidoOrTangen())
            {
                this.ExcelOutPut();
            }
        }

        #region 説明
        /// <summary>
        /// 右側グリッドの横スクロールに合わせて、上段の横スクロールを合わせる
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        #endregion

        protected virtual void ugdRightB_AfterColRegionScroll(object sender, Infragistics.Win.UltraWinGrid.ColScrollRegionEventArgs e)
        {
            // The handler on the other grid is detached while its position is set and attached
            // again afterwards, so a scroll event raised by that assignment does not scroll this
            // grid back.
            this.ugdRight.AfterColRegionScroll -= new Infragistics.Win.UltraWinGrid.ColScrollRegionEventHandler(this.ugdRight_AfterColRegionScroll);
            this.ugdRight.ActiveColScrollRegion.Position = e.ColScrollRegion.Position;
            this.ugdRight.Refresh();
            this.ugdRight.AfterColRegionScroll += new Infragistics.Win.UltraWinGrid.ColScrollRegionEventHandler(this.ugdRight_AfterColRegionScroll);
        }

        #region 説明
        /// <summary>
        /// 左側グリッドの横スクロールに合わせて下段の横スクロールを合わせる
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        #endregion

        protected virtual void ugdRight_AfterColRegionScroll(object sender, Infragistics.Win.UltraWinGrid.ColScrollRegionEventArgs e)
        {
            // Mirror of ugdRightB_AfterColRegionScroll: ugdRight's horizontal position is copied
            // to ugdRightB, with ugdRightB's handler detached meanwhile.
            this.ugdRightB.AfterColRegionScroll -= new Infragistics.Win.UltraWinGrid.ColScrollRegionEventHandler(this.ugdRightB_AfterColRegionScroll);
            this.ugdRightB.ActiveColScrollRegion.Position = e.ColScrollRegion.Position;
            this.ugdRightB.Refresh();
            this.ugdRightB.AfterColRegionScroll += new Infragistics.Win.UltraWinGrid.ColScrollRegionEventHandler(this.ugdRightB_AfterColRegionScroll);
        }

        #region 説明
        /// <summary>
        /// グリッド表示用字行時に呼ばれるイベントハンドラ
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        #endregion

        private void ugdLeft_InitializeRow(object sender, InitializeRowEventArgs e)
        {
        }

        private void ugd_InitializeRow(object sender, InitializeRowEventArgs e)
        {
            // Runs only on a row's first initialisation. Columns whose key starts with HEAD are
            // skipped, and any other key containing GOKEI, HANTEI or TOKUTEN gets the base ABC
            // font colour, so a key like HEAD_GOKEI stays uncoloured.
            if (!e.ReInitialize)
                foreach (var item in e.Row.Cells)
                {
                    if (!item.Column.Key.StartsWith("HEAD"))
                    {
                        if (item.Column.Key.Contains("GOKEI") || item.Column.Key.Contains("HANTEI") || item.Column.Key.Contains("TOKUTEN"))
                        {
                            base.ChangeFontColorOfABC(item);
                        }
                    }
                }
        }

        #region プレビュー関連
        /// <summary>
        /// 印刷、又はプレビュー表示処理
        /// </summary>
        private GrapeCity.ActiveReports.Document.SectionDocument PreviewPrint(System.Drawing.Printing.PageSettings PageSettings, Boolean IsReduce, Boolean isPrevirw)
        {
            // Shows a progress form while the report is built from the same tables and viewpoint
            // data as the grids. Any exception is logged and null is returned instead of a
            // document.
            FrmProgress frmProgress = null;

            GrapeCity.ActiveReports.Document.SectionDocument ARDoc = null;

            try
            {
                frmProgress = new FrmProgress();
                frmProgress.Show();
                frmProgress.Refresh();

                RptOutputKanten rptOutputKanten = new RptOutputKanten();

                rptOutputKanten.TitleName = this.TitleName;
                rptOutputKanten.dtHeikinTokuten = _dtHeikinTokuten;
                rptOutputKanten.MakeHeaderDetailObject(this._kantenHasTangenEachOfKantenData, _haitenGokeiData, _CurrentSettingValues);
                rptOutputKanten.DataSource = _dtJidoTokuten;

                // Page settings are applied only when given. The top margin of 0.5 and the bottom
                // margin of 0.25 are set afterwards, so they replace whatever those settings held.
                if (PageSettings != null)
                {
                    this.SetPageSettings(rptOutputKanten, PageSettings);
                }
                rptOutputKanten.PageSettings.Margins.Top = 0.5F;
                rptOutputKanten.PageSettings.Margins.Bottom = 0.25F;

                if (IsReduce)
                {
                    SetIsReduce(rptOutputKanten);
                }

                // Run lays out the report; its document is only taken once Run has returned.
                rptOutputKanten.Run();

                ARDoc = rptOutputKanten.Document;

            }
            catch (ApplicationException ax)
            {
                LoggerWrap.Error(ax.Message, ax.StackTrace);
            }
            catch (Exception ex)
            {
                LoggerWrap.Warning(ex.Message, ex.StackTrace);
            }
            finally
            {
                // Close and Dispose each have their own handler, so a failing Close still lets
                // Dispose run.
                if (frmProgress != null)
                {
                    try
                    {
                        frmProgress.Close();
                    }
                    catch (Exception ex)
                    {
                        zaltaZo.Common.Utils.LoggerWrap.Error(ex.Message, ex.StackTrace);

                    }

                    try
                    {
                        frmProgress.Dispose();
                    }
                    catch (Exception ex)
                    {
                        zaltaZo.Common.Utils.LoggerWrap.Error(ex.Message, ex.StackTrace);

                    }
                }
            }

            return ARDoc;

        }

        /// <summary>
        /// レポートのプレビュー/印刷依頼
        /// </summary>
        private GrapeCity.ActiveReports.Document.SectionDocument ReportPrintRequest(System.Drawing.Printing.PageSettings pageSettings, Boolean isPreview, Boolean isReduce)
        {
            // The callee takes isReduce before isPreview, the reverse of this method's own
            // parameter order. The viewer is created only for a preview, possibly with a null
            // document.
            GrapeCity.ActiveReports.Document.SectionDocument sectionDocument = this.PreviewPrint(pageSettings, isReduce, isPreview);

            if (isPreview)
            {
                CreatePreviewViewerDocument(sectionDocument);
            }
            return sectionDocument;
        }

        /// <summary>
        /// 印刷処理を行います。
        /// </summary>
        private void Printout()
        {
            // The print header joins the grade, term and subject names with a full-width slash.
            _CurrentSettingValues.PrintTestInfo = GetGakunenName + "／" + GetGakkiName + "／" + GetKyokaName;

            FrmNonePrintRangePage frmNonePrintRangePage = new FrmNonePrintRangePage();

            try
            {
                frmNonePrintRangePage.QuatetoCache = _quatetoCache;

                this.PrintCustomInfo.PdfSaveName = this.TitleName;
                frmNonePrintRangePage.PrintCustomInfo = this.PrintCustomInfo;

                frmNonePrintRangePage.PreviewCloseMode = false;
                // The dialog opens with a report built without page settings or reduction, and it
                // calls ReportPrintRequest again when it needs a rebuilt document.
                frmNonePrintRangePage.ARDocument = this.PreviewPrint(null, false, false);

                frmNonePrintRangePage.ReportPrintRequest += new quateto.Common.Misc.ReportPrintRequest(this.ReportPrintRequest);
                frmNonePrintRangePage.MyPrintDialog = _PrintDialog;
                // Shown modally, and the finally block disposes it however the dialog ends.
                frmNonePrintRangePage.ShowDialog(this);
            }
            finally
            {
                if (frmNonePrintRangePage != null)
                {
                    frmNonePrintRangePage.Dispose();
                }
            }
        }
        #endregion
        #region Component Designer generated code
        /// <summary> 
        /// 必要なデザイナ変数です。
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary> 
        /// 使用中のリソースをすべてクリーンアップします。
        /// </summary>
        /// <param name="disposing">マネージ リソースを破棄する場合は true を指定し、その他の場合は false を指定します。</param>
        protected override void Dispose(bool disposing)
        {
            // The components container is released only on explicit disposal, and the base class
            // is always called.
            if (disposing)
            {
                if (components != null)
                {
                    components.Dispose();
                }
            }
            base.Dispose(disposing);
        }

        #region Inport メソッド
        /// <summary>
        /// Only creates the components container and sets font scaling; the constructor calls this
        /// first so the container exists for Dispose.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
        }
        #endregion
        #endregion
        #endregion
    }
}
