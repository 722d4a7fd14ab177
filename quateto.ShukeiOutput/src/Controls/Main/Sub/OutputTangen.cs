/*
 * Builds the unit-by-unit score summary screen. Four Infragistics grids show student rows in the
 * upper left and upper right and average rows beneath each, all filled from cached score, unit and
 * criteria data through OutputTangenLogic; the same data also feeds an ActiveReports print and an
 * Excel export. Data moves in a fixed order: InitializeLoadData fills the unit and student score
 * lists, PreLoadData pairs units with viewpoints, SetupGrid builds the DataTables and column
 * layouts and places the grids, and LoadGridData binds them and sends per-criterion counts to the
 * right navigation bar. Navigation events re-enter this chain at the step their setting affects,
 * so later steps read fields that earlier steps wrote. Paired handlers keep the two right grids
 * scrolled together horizontally, and a row handler recolours score, total and judgement cells.
 */
#region<使用定義>
using System;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Forms;
using Infragistics.Win;
using Infragistics.Win.UltraWinGrid;
using GrapeCity.ActiveReports;
using GrapeCity.ActiveReports.Document;
using System.Data;

using quateto.Common;
using quateto.Common.Controls;
using quateto.Common.Controls.Main;
using quateto.Common.Controls.Main.Navi;
using quateto.Common.Forms;
using quateto.Common.Logics;
using quateto.Common.Misc;
using quateto.ShukeiOutput.Controls.Main.Navi;
using quateto.ShukeiOutput.Logics;
using quateto.ShukeiOutput.Reports;

using zaltaZo;
using zaltaZo.Common;
using zaltaZo.Data;
using zaltaZo.Data.Constants;
using zaltaZo.Data.Entities;
using zaltaZo.Data.Enums;
using zaltaZo.Common.Utils;
#endregion

namespace quateto.ShukeiOutput.Controls.Main.Sub
{
    /// <summary>
    /// 単元別集計表のコントロールクラスです。
    /// </summary>
    public partial class OutputTangen : SubHasGridBase
    {
        #region <定数定義>
        /// <summary>タイトル</summary>
        protected new const string ___TITLE = "単元別得点集計表";
        /// <summary>定期テス他コード</summary>
        private const int ___TEST_OTHER_CD = 1;

        /// <summary>テキストボックスのサイズ</summary>
        private const int ___SCROLL_BAR = 18;

        /// <summary>
        /// 区切り文字
        /// </summary>
        private const char ___INDEX_DELIMITER = '_';

        /// <summary>
        /// 縦記録表 グリッドコントロールの幅（左）
        /// </summary>
        private const int ___LEFT_GRID_WIDTH = 256;

        /// <summary>
        /// 縦記録表 グリッドヘッダーB（左）の高さ
        /// </summary>
        private const int ___GRID_LEFTB_HEIGHT = 38;

        /// <summary>
        /// 縦記録表 グリッドコントロールの左端位置（共通）
        /// </summary>
        private const int ___GRID_LEFT_POSITION = 4;

        /// <summary>
        /// 縦記録表 グリッドコントロールの上端位置（左）
        /// </summary>
        private const int ___GRID_TOP_POSITION = 0;
        /// <summary>
        /// 左右のスペースを調整するオフセット値
        /// </summary>
        private const int ___LEFT_RIGHT_SPACE_OFFSET = -2;
        /// <summary>
        /// 右側のスペースを調整するオフセット値
        /// </summary>
        private const int ___RIGHT_SPACE_OFFSET = 4;

        /// <summary>
        /// 下側のスペースを調整するオフセット値
        /// </summary>
        private const int ___BOTTOM_SPACE_OFFSET = 1;

        /// <summary>
        /// 達成度テストのコード
        /// </summary>
        private const int ___TASSEI_TEST_TYPE = 22;
        #endregion

        #region <フィールド定義>
        /// <summary>右側のナビゲーションバー</summary>
        protected RightNaviOutput _rightNavi;

        /// <summary>評価基準</summary>
        private Hyokakijyun _kijyubn;
        /// <summary>単元データ</summary>
        private List<TangenData> _customTangenData;
        /// <summary>
        /// Units from _customTangenData paired with their viewpoints. PreLoadData fills it;
        /// SetupGrid reads it to build grid columns, and PreviewPrint reads it to build report
        /// headers.
        /// </summary>
        private List<TangenHasKantenData> _tangenHasKantenData;
        /// <summary>児童得点</summary>
        private DataTable _dtJidoTokuten;
        /// <summary>評価件数</summary>
        private DataTable _dtCountHyoka;
        /// <summary>平均得点</summary>
        private DataTable _dtHeikinTokuten;
        /// <summary>評価基準データ</summary>
        private List<HyokakijyunData> _hyokaKijyunData;
        /// <summary>
        /// Per-student weighted score rows built in InitializeLoadData from cached score, unit and
        /// student data; SetupGrid merges them into _dtJidoTokuten.
        /// </summary>
        private List<JidoTokutenData> _jidoTokutenData;
        /// <summary>
        /// Per-student rows built from the cached TokutenKanitai data the same way as
        /// _jidoTokutenData, and passed alongside it into CreateTokutenForGridData.
        /// </summary>
        private List<JidoTokutenData> _jidoKanitaiData;
        /// <summary>
        /// True until the first class change. InitializeControl writes the default display settings
        /// only while it is true, and InitialaizeClassControl clears it so later calls keep the
        /// current settings.
        /// </summary>
        private bool _isInitPage = true;
        /// <summary>
        /// One logic object, created with this control and reused by every data, layout and count
        /// step on this screen.
        /// </summary>
        private OutputTangenLogic OutputTangenLogic =
            new OutputTangenLogic(BLCLSID.OutputTangenLogic);
        #endregion

        #region <メソッド定義>
        /// <summary>
        /// コンストラクタ
        /// </summary>
        /// <param name="uctlLeftNavi">左ナビバー</param>
        /// <param name="uctlRightNavi">右ナビバー</param>
        public OutputTangen(LeftNavi uctlLeftNavi, RightNaviOutput uctlRightNavi)
        {
            // Created here; InitializeControl later fills in its thresholds and display letters.
            _kijyubn = new Hyokakijyun();

            InitializeComponent();

            // Selects the SHUKEI cache mode in the base class before any cached data is read.
            _useCacheModeType = CACHE_MODE_TYPE.SHUKEI;
            TitleName = ___TITLE;
            _leftNavi = uctlLeftNavi;
            _rightNavi = uctlRightNavi;
            // This screen uses no sub page on the right navigation bar.
            _rightNavi.subPageCode = (int)SUB_PAGE_CODE.NO_USE;
            // Kept in a field so that Printout passes this same dialog instance to every print
            // window it opens.
            _PrintDialog = new PrintDialog();
            // イベントハンドラの結びつけ
            this.Resize += new System.EventHandler(this.OnResize);
            // Both navigation events are raised with NaviEventArgs; each handler casts e to that
            // type and switches on eventCommand.
            this.LeftNaviChanged += new EventHandler(OnLeftNaviChanged);
            this.RightNaviChanged += new EventHandler(OnRightNaviChanged);
            // 縦スクロールの相同期をとるため
            ugdLeft.AfterRowRegionScroll +=
                new RowScrollRegionEventHandler(this.ugdLeft_AfterRowRegionScroll);
            ugdLeft.AfterCellActivate += new EventHandler(this.ugdLeft_AfterCellActivate);
            ugdRight.AfterRowRegionScroll +=
                new RowScrollRegionEventHandler(this.ugdRight_AfterRowRegionScroll);
            ugdRight.AfterCellActivate += new EventHandler(this.ugdRight_AfterCellActivate);
            // 横スクロールの相同期をとるため
            ugdRight.AfterRowRegionScroll +=
                new RowScrollRegionEventHandler(this.ugdRight_AfterRowRegionScroll);
            ugdRight.AfterCellActivate += new EventHandler(this.ugdRight_AfterCellActivate);
            // Only the lower right grid's column scroll is hooked here.
            // ugdRight_AfterColRegionScroll is attached the first time
            // ugdRightB_AfterColRegionScroll runs, because that handler ends by adding it.
            ugdRightB.AfterColRegionScroll +=
                new ColScrollRegionEventHandler(ugdRightB_AfterColRegionScroll);

            // Both upper grids share one row handler, which colours score-related cells when each
            // row is first created.
            ugdRight.InitializeRow += new InitializeRowEventHandler(ugd_InitializeRow);
            ugdLeft.InitializeRow += new InitializeRowEventHandler(ugd_InitializeRow);
        }

        /// <summary>
        /// イベントハンドラの追加処理
        /// </summary>
        public override void AddEventHandler()
        {
            // イベントハンドラの結びつけ
            Resize += new System.EventHandler(this.OnResize);
            // Attaches the same three handlers that the constructor attaches.
            this.LeftNaviChanged += new EventHandler(OnLeftNaviChanged);
            this.RightNaviChanged += new EventHandler(OnRightNaviChanged);
        }

        /// <summary>
        /// ページコントロールの初期化
        /// </summary>
        public override void InitializeControl()
        {
            try
            {
                // Defaults apply only on the first initialisation. After a class change
                // _isInitPage is false, so the settings already in _CurrentSettingValues are kept.
                if (_isInitPage)
                {
                    // Initial values for the display settings that the right navigation bar
                    // exposes; GengoKanten is fixed at 2.
                    _CurrentSettingValues.GengoKanten = 2;
                    _CurrentSettingValues.CursorMove =
                        (int)CURSOR_MOVE.RIGHT;
                    _CurrentSettingValues.KantenDispOrder = (int)KANTEN_ORDER.TEST_ORDER;
                    _CurrentSettingValues.DispJidoOrder = DISP_ORDER.SYUSSEKI_BANGO;
                    _CurrentSettingValues.DispModeType = DISP_MODE.TOKUTEN;
                    _CurrentSettingValues.DispTangenType = TANGEN_TYPE.TEST;
                    _CurrentSettingValues.DispKanitai = BOOL_YES_NO.NO;
                    _CurrentSettingValues.DispKantenGokei = BOOL_YES_NO.YES;
                    _CurrentSettingValues.DispKantenBunkatu =
                        KANTEN_BUNKATU.BUNKATU;
                    _CurrentSettingValues.DispKantenThinkBunkatu =
                        KANTEN_BUNKATU.NORMAL;
                    // ___TEST_OTHER_CD is 1.
                    _CurrentSettingValues.TestOtherCd = ___TEST_OTHER_CD;

                    // 学級平均値の表示初期値は「する」
                    _CurrentSettingValues.DispClassAvg = BOOL_YES_NO.YES;
                    _CurrentSettingValues.DispShukeiHantei = BOOL_YES_NO.YES;
                }

                // The sub control panel is hidden and both upper grids are undocked, so SetupGrid
                // and OnResize can place them by explicit coordinates.
                pnlSubControl.Visible = false;

                ugdLeft.Dock = DockStyle.None;
                ugdRight.Dock = DockStyle.None;

                InterruptMode = false;
                // Title info lists class, then subject; OnLeftNaviChanged reuses this same array
                // for every later UpdateTitle call.
                _TitleInfoItems = new int[] {
					(int) LEFTNAVI_TYPE.CLASS,
					(int) LEFTNAVI_TYPE.KYOKA
				};
                SetCurrentSettingValues();

                // Runs on every call, not only the first, so DispKantenBunkatu always ends up as
                // the cached Gengo split setting, whatever default was written above.
                _CurrentSettingValues.DispKantenBunkatu
                    = (KANTEN_BUNKATU)GetCacheOfConfigInfoDataByGengoBunkatu;

                UpdateTitle(TitleName, MakeTitleInfo(_TitleInfoItems));

                // 評価基準の設定
                _kijyubn.ValueKijyunA = 90;
                // Criterion thresholds are fixed at 90 and 60, with display letters A, B and C.
                _kijyubn.ValueKijyunB = 60;
                _kijyubn.DispKijyunA = "A";
                _kijyubn.DispKijyunB = "B";
                _kijyubn.DispKijyunC = "C";
            }
            catch (Exception ex)
            {
                // Errors are logged and shown, not rethrown, so a failed initialisation leaves
                // whatever settings had already been applied.
                LoggerWrap.Error(ex.Message, ex.StackTrace);
                ShowExceptionMessage(ex);
            }
        }

        /// <summary>
        /// 各コントロールの再設定
        /// </summary>
        public override void InitialaizeReturnControl()
        {
            // Runs the whole chain in dependency order: settings, cached data, unit-viewpoint
            // pairing, grid build, then the base LoadData.
            SetCurrentSettingValues();
            InitializeLoadData();
            PreLoadData();
            SetupGrid();
            LoadData();
        }
        #endregion

        #region <PrivateMethod>
        /// <summary>
        /// 学年・クラス選択バーの初期化
        /// </summary>
        public override void InitializeLeftNavi()
        {
            // Nothing is changed while IsUnderDevelopmentFunc is set.
            if (!IsUnderDevelopmentFunc)
            {
                // suspendMode stays true for all the visibility changes and is false again before
                // the final ResetGakunenOfCurrentClass call.
                _leftNavi.suspendMode = true;

                base.InitializeLeftNavi();
                _leftNavi.HideTangenListBox = true;
                _leftNavi.InitTangenListBox();

                // Only grdClass, grdKyoka and grdGakki remain visible; grdGakunen, grdTangen and
                // grdJido are collapsed.
                _leftNavi.grdGakunen.Visibility = Visibility.Collapsed;
                _leftNavi.grdClass.Visibility = Visibility.Visible;
                _leftNavi.grdKyoka.Visibility = Visibility.Visible;
                _leftNavi.grdGakki.Visibility = Visibility.Visible;
                _leftNavi.grdTangen.Visibility = Visibility.Collapsed;
                _leftNavi.grdJido.Visibility = Visibility.Collapsed;

                _leftNavi.EnableKyokaListBox();

                _leftNavi.HasNenkanGakkiListBox(false);

                _leftNavi.suspendMode = false;

                _leftNavi.ResetGakunenOfCurrentClass();
            }
        }

        /// <summary>
        /// 設問選択バーの初期化
        /// </summary>
        public override void InitializeRightNavi()
        {
            if (!IsUnderDevelopmentFunc)
            {
                _rightNavi.suspendMode = true;

                // Visibility of each right-bar function on this screen. fncDispGengo is set again
                // below, depending on the subject.
                _rightNavi.fncPrint.Visibility = Visibility.Visible;
                _rightNavi.fncHyokaKijyun.Visibility = Visibility.Visible;
                _rightNavi.fncOutputType.Visibility = Visibility.Collapsed;
                _rightNavi.fncSettei.Visibility = Visibility.Visible;
                _rightNavi.fncDispOrderBy.Visibility = Visibility.Visible;
                _rightNavi.fncDispKyoka.Visibility = Visibility.Collapsed;
                _rightNavi.fncDispMode.Visibility = Visibility.Visible;
                _rightNavi.fncDispKantenGokei.Visibility = Visibility.Visible;
                _rightNavi.fncDispKanitai.Visibility = Visibility.Visible;
                _rightNavi.fncDispClassAvg.Visibility = Visibility.Visible; // 学級平均値
                _rightNavi.fncDispGengo.Visibility = Visibility.Visible;
                _rightNavi.fncOutputExcel.Visibility = Visibility.Visible;
                _rightNavi.fncDispShukeiHantei.Visibility = Visibility.Visible; // 集計判定
                _rightNavi.fncDispShukeiToutatudo.Visibility = Visibility.Collapsed;
                _rightNavi.fncDispItiranGoukei.Visibility = Visibility.Collapsed;
                _rightNavi.fncDispItiranKanitai.Visibility = Visibility.Collapsed;
                _rightNavi.fncDispGakki_One.Visibility = Visibility.Collapsed;
                _rightNavi.fncDispGakki_Two.Visibility = Visibility.Collapsed;
                _rightNavi.fncDispGakki_Three.Visibility = Visibility.Collapsed;
                _rightNavi.fncDispGakki_Nenkan.Visibility = Visibility.Collapsed;
                _rightNavi.fncDispThink.Visibility = Visibility.Collapsed;

                // The Kanitai radio pair mirrors the setting: rbtnDispKanitai_2 for NO,
                // rbtnDispKanitai_1 for any other value.
                if (_CurrentSettingValues.DispKanitai == BOOL_YES_NO.NO)
                {
                    _rightNavi.rbtnDispKanitai_2.IsChecked = true;
                }
                else
                {
                    _rightNavi.rbtnDispKanitai_1.IsChecked = true;
                }

                // The Gengo option is shown only for Constants.KyokaCdJapanese. rbtnDispGengo_1 is
                // checked when the cached split setting equals 1, and rbtnDispGengo_2 for any
                // other value.
                if (_quatetoCache.LeftNaviInfo.KYOKA_CD == Constants.KyokaCdJapanese)
                {
                    _rightNavi.fncDispGengo.Visibility = Visibility.Visible;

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
                }

                // The viewpoint-total label is given this screen's own text.
                _rightNavi.txtDispKantenGokei.Text = "単元別合計";

                _rightNavi.suspendMode = false;
            }
        }

        /// <summary>
        /// クラスの変更時の初期化
        /// </summary>
        public override void InitialaizeClassControl()
        {
            try
            {
                // Cleared before InitializeControl so that a class change keeps the current
                // display settings instead of restoring the defaults.
                _isInitPage = false;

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
        /// DBより引用するデータを取得
        /// </summary>
        protected override void InitializeLoadData()
        {
            try
            {
                // _tangenData is a base field. Both score builders below receive it, so they work
                // on all cached units even when _customTangenData is a derived list.
                _tangenData = GetCacheOfTangenData;
                _hyokaKijyunData = GetCacheOfHyokakijyunData;

                // カスタム単元を取得
                if (_CurrentSettingValues.DispTangenType == TANGEN_TYPE.TEST)
                {
                    // In TEST mode the cached list is used as is, as the same reference. JYUNKYO
                    // mode asks the logic for a derived unit list instead.
                    _customTangenData = _tangenData;
                }
                else
                {
                    _customTangenData =
                        OutputTangenLogic.GetTangenJyunkyoData(
                        _tangenData, _CurrentSettingValues);
                }

                // 各カスタム単元の合計得点データを取得
                _jidoTokutenData = OutputTangenLogic.GetJidoTokutenOfOmomiData(
                    GetCacheOfTokutenData, _tangenData,
                    GetCacheOfJidoData,
                    _CurrentSettingValues);

                // Built from the same cached units, students and settings as _jidoTokutenData, but
                // from the TokutenKanitai cache.
                _jidoKanitaiData = OutputTangenLogic.GetJidoKanitaiData(
                    GetCacheOfTokutenKanitaiData, _tangenData, 
                    GetCacheOfJidoData, _CurrentSettingValues);
            }
            catch (Exception ex)
            {
                // Failures are logged and shown; fields not reached keep their earlier values for
                // the steps that follow.
                LoggerWrap.Error(ex.Message, ex.StackTrace);
                ShowExceptionMessage(ex);
            }
        }

        /// <summary>
        /// テーブル形式のデータの列数と行数を調整する
        /// </summary>
        protected override void PreLoadData()
        {
            try
            {
                // Rebuilt from _customTangenData, so it must run after InitializeLoadData whenever
                // the unit type changes.
                _tangenHasKantenData =
                    OutputTangenLogic.GetTangenHasKantenEachOfTangenData(
                        _customTangenData, GetCacheOfKantenMaster, _CurrentSettingValues);
            }
            catch (Exception ex)
            {
                LoggerWrap.Error(ex.Message, ex.StackTrace);
                // Unlike InitializeLoadData, errors here are wrapped and rethrown. The SetupGrid
                // and LoadGridData calls that follow in the same handler therefore do not run.
                throw new ApplicationException("データベースの初期化に失敗しました。", ex);
            }
        }

        /// <summary>
        /// DBより引用するグリッド用データを初期化
        /// </summary>
        protected void InitializeGridData()
        {
        }

        /// <summary>
        /// 初期化設定
        /// </summary>
        protected override UltraGrid[] FormGrids
        {
            // All four grids are handed to the base class in this order: upper left, lower left,
            // upper right, lower right.
            get { return new UltraGrid[] { ugdLeft, ugdLeftB, ugdRight, ugdRightB }; }
        }

        /// <summary>
        /// グリッドの初期化
        /// </summary>
        protected override void SetupGrid()
        {
            // グリッドのセットアップ
            base.SetupGrid();

            // Bindings on all four grids are cleared before the column layouts are rebuilt;
            // LoadGridData binds the new tables afterwards.
            ugdLeftB.Visible = true;
            ugdRightB.Visible = true;
            ugdLeft.DataSource = null;
            ugdRight.DataSource = null;
            ugdLeftB.DataSource = null;
            ugdRightB.DataSource = null;

            //  表示スケールを設定
            OutputTangenLogic.SetScaleOfGrid(_CurrentSettingValues);

            // 児童の得点データを作成
            _dtJidoTokuten = OutputTangenLogic.CreateTokutenForGridData(
                _tangenHasKantenData, _jidoKanitaiData,
                _jidoTokutenData, GetCacheOfJidoData,
                _hyokaKijyunData, _CurrentSettingValues);

            // 各列の平均と計の列を作成する
            _dtHeikinTokuten = OutputTangenLogic.CreateHeikinForGridData(_dtJidoTokuten, _CurrentSettingValues);

            // ここから左側の設定
            UltraGridBand ugrBand = ugdLeft.DisplayLayout.Bands[0];
            // With ColumnLayout, AddDataColumnLeft places the headers and cells, and the resulting
            // CardWidthResolved then sets the grid width.
            ugrBand.RowLayoutStyle = RowLayoutStyle.ColumnLayout;
            OutputTangenLogic.AddDataColumnLeft(ugrBand, null, false, false,
                _tangenHasKantenData, _CurrentSettingValues);

            // Width is the band's resolved card width plus 2. For example, a 250-pixel layout
            // gives a 252-pixel grid, and both left grids use this width.
            _ugdLefWidth = ugrBand.CardWidthResolved + 2;
            // The upper left grid shows no scrollbars of its own.
            ugdLeft.DisplayLayout.Scrollbars = Scrollbars.None;
            ugdLeft.DisplayLayout.EmptyRowSettings.ShowEmptyRows = true;
            ugdLeft.Left = ___GRID_LEFT_POSITION;
            ugdLeft.Top = ___GRID_TOP_POSITION;
            // Fills the panel height minus the current _ugdBottomHeight and a 1-pixel offset. For
            // example, panel 600 and _ugdBottomHeight 58 give 541.
            ugdLeft.Height = pnlSubBody.Height - _ugdBottomHeight - ___BOTTOM_SPACE_OFFSET;
            ugdLeft.Width = _ugdLefWidth;

            // 選択行の色
            ugdLeft.DisplayLayout.Override.ActiveAppearancesEnabled = DefaultableBoolean.True;
            // Selected rows use the shared input-selection colours in both upper grids.
            ugdLeft.DisplayLayout.Override.ActiveRowAppearance.BackColor =
                Constants.INPUT_SENTAKU_BACKCOLOR;
            ugdLeft.DisplayLayout.Override.ActiveRowAppearance.ForeColor =
                Constants.INPUT_SENTAKU_ROW_CHARACTER;

            // ここから左下側の設定
            UltraGridBand ugrBandB = ugdLeftB.DisplayLayout.Bands[0];
            ugrBandB.RowLayoutStyle = RowLayoutStyle.ColumnLayout;
            OutputTangenLogic.AddDataColumnLeftB(ugrBandB, null, false, false, _dtHeikinTokuten);
            // The lower grid height is the average band's header height plus ___SCROLL_BAR (18).
            // For example, 40 + 18 = 58, and this value is stored for OnResize.
            _ugdBottomHeight = ugrBandB.TotalHeaderHeight + ___SCROLL_BAR;
            ugdLeftB.Left = ___GRID_LEFT_POSITION;
            // Anchored to the panel bottom: 600 - (58 + 1) = 541.
            ugdLeftB.Top = pnlSubBody.Height - (_ugdBottomHeight + ___BOTTOM_SPACE_OFFSET);
            ugdLeftB.Width = _ugdLefWidth;
            ugdLeftB.Height = _ugdBottomHeight;
            ugdLeftB.DisplayLayout.Scrollbars = Scrollbars.None;

            // ここから右側設定

            UltraGridBand ugrRight = ugdRight.DisplayLayout.Bands[0];
            ugdRight.DisplayLayout.Override.ActiveAppearancesEnabled = DefaultableBoolean.True;
            ugdRight.DisplayLayout.Override.ActiveRowAppearance.BackColor =
                Constants.INPUT_SENTAKU_BACKCOLOR;
            ugdRight.DisplayLayout.Override.ActiveRowAppearance.ForeColor =
                Constants.INPUT_SENTAKU_ROW_CHARACTER;

            ugrRight.RowLayoutStyle = RowLayoutStyle.ColumnLayout;
            OutputTangenLogic.AddDataColumnRight(ugrRight, null, false, false, 
                _tangenHasKantenData, _CurrentSettingValues);

            ugdRight.Top = ugdLeft.Top;
            // Starts 2 pixels before the left grid's right edge, because
            // ___LEFT_RIGHT_SPACE_OFFSET is -2. With width 252 this gives 4 + 252 - 2 = 254.
            ugdRight.Left = ___GRID_LEFT_POSITION + ugdLeft.Width + ___LEFT_RIGHT_SPACE_OFFSET;
            // Takes the rest of the panel minus ___RIGHT_SPACE_OFFSET. For example, 1000 - (252 +
            // 4 - 2) - 4 = 742.
            ugdRight.Width = pnlSubBody.Width - (ugdLeft.Width + ___GRID_LEFT_POSITION + ___LEFT_RIGHT_SPACE_OFFSET) - ___RIGHT_SPACE_OFFSET;
            ugdRight.Height = ugdLeft.Height;
            // Only the upper right grid has a vertical scrollbar.
            ugdRight.DisplayLayout.Scrollbars = Scrollbars.Vertical;

            // 右下
            UltraGridBand ugrRightB = ugdRightB.DisplayLayout.Bands[0];
            ugrRightB.RowLayoutStyle = RowLayoutStyle.ColumnLayout;
            OutputTangenLogic.AddDataColumnRightB(ugrRightB, null, false, false,
                _tangenHasKantenData, _dtHeikinTokuten, _CurrentSettingValues);

            ugdRightB.Top = ugdLeftB.Top;
            ugdRightB.Left = ___GRID_LEFT_POSITION + ugdLeft.Width + ___LEFT_RIGHT_SPACE_OFFSET;
            // Narrower than ugdRight by ___SCROLL_BAR + ___LEFT_RIGHT_SPACE_OFFSET = 16 pixels,
            // leaving room for the vertical scrollbar of the grid above. For example, 742 - 16 =
            // 726.
            ugdRightB.Width = pnlSubBody.Width - (ugdLeft.Width + ___GRID_LEFT_POSITION + ___LEFT_RIGHT_SPACE_OFFSET) - (___RIGHT_SPACE_OFFSET + ___SCROLL_BAR + ___LEFT_RIGHT_SPACE_OFFSET);

            ugdRightB.Height = _ugdBottomHeight;
            // Only the lower right grid shows a horizontal scrollbar; the column scroll handlers
            // copy its position to ugdRight.
            ugdRightB.DisplayLayout.Scrollbars = Scrollbars.Horizontal;
        }

        /// <summary>
        /// グリッドデータの再読み込み
        /// </summary>
        /// <returns></returns>
        protected override bool LoadGridData()
        {
            try
            {
                // Both upper grids bind data taken from _dtJidoTokuten, so SetupGrid must have
                // built that table first.
                ugdLeft.DataSource = new BindingSource(OutputTangenLogic.GetJidoDataLeftGrid(_dtJidoTokuten), null);

                ugdRight.DataSource = new BindingSource(_dtJidoTokuten, null);

                // 児童の評価件数
                _dtCountHyoka = OutputTangenLogic.GetCountBySogoHantei(
                    _dtJidoTokuten, _hyokaKijyunData, _CurrentSettingValues);

                // Counts per criterion, computed from the bound student table, are pushed to the
                // right navigation bar.
                _rightNavi.SetJidoCountByHyokaKijyun(_dtCountHyoka);
            }
            catch (Exception ex)
            {
                LoggerWrap.Error(ex.Message, ex.StackTrace);
                // Wrapped and rethrown, so true is returned only on success.
                throw new ApplicationException("グリッドデータの初期化に失敗しました。", ex);
            }
            return true;
        }

        /// <summary>
        /// グリッドのアクティブセルに入力された値のチェック
        /// </summary>
        /// <param name="cell"></param>
        /// <param name="targetValue"></param>
        /// <param name="isShowMsg"></param>
        /// <returns></returns>
        private bool _IsEffectiveGridActiveValue(UltraGridCell cell, string targetValue, bool isShowMsg)
        {
            bool ret = false;
            try
            {
                // The column header caption is parsed as the point value. A non-numeric caption
                // throws, is logged as a warning, and the method returns false.
                int point = int.Parse(
                        cell.Band.Header.Band.Columns[cell.Column.Key].Header.Caption);
                ret = _IsEffectivePointValue(targetValue, point, isShowMsg);
            }
            catch (Exception ex)
            {
                LoggerWrap.Warning(ex.Message, ex.StackTrace);
            }
            return ret;
        }

        /// <summary>
        /// 入力された児童点に対してバリエーションチェックする
        /// </summary>
        /// <param name="strInput"></param>
        /// <param name="point"></param>
        /// <param name="isShowMsg"></param>
        /// <returns></returns>
        private bool _IsEffectivePointValue(string strInput, int point, bool isShowMsg)
        {
            bool ret = true;
            try
            {
                // Empty input counts as valid.
                if (strInput.Length == 0)
                {
                    return ret;
                }

                // 文字判定
                if (!IsConvertToInt(strInput))
                {
                    // Input that is not an integer fails; a message is shown only when isShowMsg
                    // is true.
                    ret = false;
                    if (isShowMsg)
                    {
                        ShowNotifyErrorMessage("得点は半角数字で入力してください");
                    }
                    return ret;
                }

                // 範囲判定
                if (!IsValueInsideRange(point, 0, int.Parse(strInput)))
                {
                    // IsValueInsideRange receives point and the parsed input. Both failure paths
                    // return false without throwing.
                    ret = false;
                    if (isShowMsg)
                    {
                        ShowNotifyErrorMessage("得点は配点の範囲で入力してください");
                    }
                    return ret;
                }
            }
            catch (Exception ex)
            {
                LoggerWrap.Error(ex.Message, ex.StackTrace);
                // Any exception, such as a null strInput reaching Length, is rethrown wrapped.
                throw new ApplicationException("得点の入力値チェックに失敗しました。", ex);
            }
            return ret;
        }
        /// <summary>
        /// EXCEL出力処理
        /// </summary>
        protected override void ExcelOutPut()
        {

            // The default file name is the class name, an underscore, then the title. For example,
            // class 1組 gives 1組_単元別得点集計表.
            string fileName = string.Format("{0}_" + TitleName, _quatetoCache.LeftNaviInfo.CLASS_NAME);	       
            // The save dialog starts on the desktop with .xls as the default extension. A null
            // result means cancel, and nothing is written.
            string choosenFile = Util.GetSaveFileName(Environment.GetFolderPath(Environment.SpecialFolder.DesktopDirectory),
                                                    fileName, ".xls", "Excelファイル(*.xls;*.xlsx)|*.xls;*.xlsx|すべてのファイル(*.*)|*.*");
            
            // ファイル名取得
            if (choosenFile != null)
            {
                // One workbook receives every grid: the upper left grid at row 2, column 0, and
                // the upper right grid at row 2, column 5.
                Infragistics.Documents.Excel.Workbook workbook = new Infragistics.Documents.Excel.Workbook();

                // Excelにデータを書き込む
                ugeExcelExport.Export(this.ugdLeft, workbook, 0 + 2, 0);

                // Excelにデータを書き込む（右側）
                ugeExcelExport.Export(this.ugdRight, workbook, 0 + 2, 5);

                // The average grids are exported only when the class average is shown. They start
                // at row 2 + left row count + 3, so 30 students place them at row 35.
                if (this._CurrentSettingValues.DispClassAvg == BOOL_YES_NO.YES)
                {
                    //平均値のレコードまでの数
                    int recordNum = ugdLeft.Rows.Count + 3;

                    // Excelにデータを書き込む（左側・平均値）
                    ugeExcelExport.Export(this.ugdLeftB, workbook, 0 + 2 + recordNum, 0);

                    // Excelにデータを書き込む（右側・平均値）
                    ugeExcelExport.Export(this.ugdRightB, workbook, 0 + 2 + recordNum, 5);
                }
                // Only IO and access errors are caught and shown as messages; any other save error
                // propagates to the caller.
                try
                {
                    // 名前を付けて保存
                    workbook.Save(choosenFile);
                }
                catch (System.IO.IOException err)
                {
                    LoggerWrap.Error(err.Message, err.StackTrace);
                    ShowNotifyErrorMessage("Excelファイルとして保存できませんでした\n同名のファイルが既に開かれている可能性があります");
                }
                catch (UnauthorizedAccessException err)
                {
                    LoggerWrap.Error(err.Message, err.StackTrace);
                    ShowNotifyErrorMessage("Excelファイルとして保存できませんでした");
                }
            }
        }
        #endregion

        #region <Event>

        /// <summary>
        /// グリッドコントロールの再配置処理
        /// </summary>
        /// <param name="sender">イベント送信者</param>
        /// <param name="e">イベント引数</param>
        protected override void OnResize(object sender, System.EventArgs e)
        {
            // Repeats the SetupGrid placement formulas using the stored _ugdLefWidth and
            // _ugdBottomHeight. Only positions and sizes change, not columns.
            ugdLeft.Height = pnlSubBody.Height - _ugdBottomHeight - ___BOTTOM_SPACE_OFFSET;
            ugdLeft.Width = _ugdLefWidth;

            ugdRight.Left = ___GRID_LEFT_POSITION + ugdLeft.Width + ___LEFT_RIGHT_SPACE_OFFSET;
            ugdRight.Width = pnlSubBody.Width - (ugdLeft.Width + ___GRID_LEFT_POSITION + ___LEFT_RIGHT_SPACE_OFFSET) - ___RIGHT_SPACE_OFFSET;
            ugdRight.Height = ugdLeft.Height;

            // ugdLeftB keeps its Left, Width and Height; only its Top follows the panel bottom.
            ugdLeftB.Top = pnlSubBody.Height - (_ugdBottomHeight + ___BOTTOM_SPACE_OFFSET);

            ugdRightB.Top = pnlSubBody.Height - (_ugdBottomHeight + ___BOTTOM_SPACE_OFFSET);
            ugdRightB.Width = pnlSubBody.Width - (ugdLeft.Width + ___GRID_LEFT_POSITION + ___LEFT_RIGHT_SPACE_OFFSET) - (___RIGHT_SPACE_OFFSET + ___SCROLL_BAR + ___LEFT_RIGHT_SPACE_OFFSET);
        }

        #region 左側のナビゲーションメニューの変更時の処理

        /// <summary>
        /// 単元別集計表の再表示
        /// </summary>
        protected void OnLeftNaviChanged(object sender, EventArgs e)
        {
            // While under development, the data refresh is skipped, but the title, Gengo
            // visibility and grid view are still updated.
            if (!IsUnderDevelopmentFunc)
            {
                // Settings are refreshed before any data step runs.
                SetCurrentSettingValues();
                // Any EventArgs other than NaviEventArgs makes this cast throw.
                NaviEventArgs eNavi = (NaviEventArgs)e;
                switch (eNavi.eventCommand)
                {
                    // クラス
                    case (int)LEFTNAVI_EVENT_TYPE.CLASS_CHANGE:
                        // A class change also resets both navigation bars and reloads cached data.
                        // Subject and term changes start at PreLoadData and reuse the unit and
                        // score lists already loaded.
                        InitialaizeClassControl();
                        InitializeLoadData();
                        PreLoadData();
                        SetupGrid();
                        LoadGridData();
                        break;

                    // 教科
                    case (int)LEFTNAVI_EVENT_TYPE.KYOKA_CHANGE:
                    // 学期
                    case (int)LEFTNAVI_EVENT_TYPE.GAKKI_CHANGE:
                        PreLoadData();
                        SetupGrid();
                        LoadGridData();
                        break;
                }
            }
            // The title is refreshed for every event, including events that match no case.
            UpdateTitle(TitleName, MakeTitleInfo(_TitleInfoItems));

            // 教科第１は元号表示設定可能
            if (_CurrentSettingValues.KyokaCd == Constants.KyokaCdJapanese)
            {
                // Same subject rule as InitializeRightNavi, but this one reads
                // _CurrentSettingValues.KyokaCd.
                _rightNavi.fncDispGengo.Visibility = Visibility.Visible;
            }
            else
            {
                _rightNavi.fncDispGengo.Visibility = Visibility.Collapsed;
            }
            InitializeGridView();
        }

        #endregion

        #region 右側のナビゲーションメニューの変更時の処理

        /// <summary>
        /// 集計表の再表示
        /// </summary>
        private void OnRightNaviChanged(object sender, EventArgs e)
        {
            // Each case re-enters the refresh chain at the earliest step its setting affects; most
            // cases only rebuild the grids and call the base LoadData.
            NaviEventArgs eNavi = (NaviEventArgs)e;
            switch (eNavi.eventCommand)
            {
                // 順序設定
                case (int)RIGHTNAVI_COMMON_EVENT_TYPE.ORDERBY:
                    SetupGrid();
                    LoadData();
                    break;
                // 児童点一覧表 四捨五入
                case (int)RIGHTNAVI_COMMON_EVENT_TYPE.DISP_MODE:
                    SetupGrid();
                    LoadData();
                    break;
                // 並べ順
                case (int)RIGHTNAVI_COMMON_EVENT_TYPE.KANTEN_ORDER:
                    SetupGrid();
                    LoadData();
                    break;
                // 単元の種類
                case (int)RIGHTNAVI_COMMON_EVENT_TYPE.DISP_TANGEN_TYPE:
                    // eventValue 1 selects TEST and any other value selects JYUNKYO. Because the
                    // unit list changes, the chain restarts at InitializeLoadData and ends with
                    // LoadGridData.
                    _CurrentSettingValues.DispTangenType = (eNavi.eventValue == 1)
                        ? TANGEN_TYPE.TEST : TANGEN_TYPE.JYUNKYO;
                    InitializeLoadData();
                    PreLoadData();
                    SetupGrid();
                    LoadGridData();
                    break;
                // 評価基準設定
                case (int)RIGHTNAVI_COMMON_EVENT_TYPE.DISP_SHUKEI_TOUTATUDO:
                    SetupGrid();
                    LoadData();
                    break;
                case (int)RIGHTNAVI_COMMON_EVENT_TYPE.DISP_KANITAI:
                    SetupGrid();
                    LoadData();
                    break;

                // 集計判定
                case (int)RIGHTNAVI_COMMON_EVENT_TYPE.DISP_SHUKEI_HANTEI:
                    SetupGrid();
                    LoadData();
                    break;

                // These two cases also recompute the unit-viewpoint pairs before rebuilding.
                case (int)RIGHTNAVI_COMMON_EVENT_TYPE.DISP_HEIKINTEN:
                    PreLoadData();
                    SetupGrid();
                    LoadData();
                    break;
                case (int)RIGHTNAVI_COMMON_EVENT_TYPE.DISP_KANTEN_GOKEI:
                    PreLoadData();
                    SetupGrid();
                    LoadData();
                    break;
            }

            // Print and Excel sit outside the switch; each runs only when IsNotEntryJidoOrTangen
            // returns false.
            if (eNavi.eventCommand == (int)RIGHTNAVI_COMMON_EVENT_TYPE.PRINT && !IsNotEntryJidoOrTangen())
            {
                Printout();
            }
            if (eNavi.eventCommand == (int)RIGHTNAVI_COMMON_EVENT_TYPE.EXCEL && !IsNotEntryJidoOrTangen())
            {
                ExcelOutPut();
            }
        }

        /// <summary>
        /// 横スクロールの同期（右下→右）
        /// </summary>
        protected virtual void ugdRightB_AfterColRegionScroll(object sender, ColScrollRegionEventArgs e)
        {
            // The partner's handler is removed while the position is copied, so the scroll raised
            // on ugdRight does not call back into this grid; it is re-added afterwards.
            ugdRight.AfterColRegionScroll -= new ColScrollRegionEventHandler(ugdRight_AfterColRegionScroll);
            ugdRight.ActiveColScrollRegion.Position = e.ColScrollRegion.Position;
            ugdRight.Refresh();
            ugdRight.AfterColRegionScroll += new ColScrollRegionEventHandler(ugdRight_AfterColRegionScroll);
        }

        /// <summary>
        /// 横スクロールの同期（右→右下）
        /// </summary>
        protected virtual void ugdRight_AfterColRegionScroll(object sender, ColScrollRegionEventArgs e)
        {
            // Mirror of ugdRightB_AfterColRegionScroll, copying the upper grid's position down to
            // the lower one.
            ugdRightB.AfterColRegionScroll -= new ColScrollRegionEventHandler(ugdRightB_AfterColRegionScroll);
            ugdRightB.ActiveColScrollRegion.Position = e.ColScrollRegion.Position;
            ugdRightB.Refresh();
            ugdRightB.AfterColRegionScroll += new ColScrollRegionEventHandler(ugdRightB_AfterColRegionScroll);
        }
        #endregion

        #region 選択行の初期化処理
        private void ugd_InitializeRow(object sender, InitializeRowEventArgs e)
        {
            // Runs only on the first initialisation of a row, not when ReInitialize is true.
            if (!e.ReInitialize)
            {
                foreach (UltraGridCell cell in e.Row.Cells)
                {
                    if (!cell.Column.Key.StartsWith("HEAD"))
                    {
                        // Cells whose key does not start with HEAD and that contain GOKEI, HANTEI
                        // or TOKUTEN take their colour from ChangeFontColorOfABC.
                        if ( cell.Column.Key.Contains("GOKEI") 
                            || cell.Column.Key.Contains("HANTEI")
                            || cell.Column.Key.Contains("TOKUTEN")
                            )
                        { 
                            base.ChangeFontColorOfABC(cell);
                        }
                    }
                }
            }
        }
        #endregion
        #endregion

        /// <summary>
        /// Builds an ActiveReports document from the same fields the grids use, showing a progress
        /// window while the report runs. Returns null if building fails.
        /// </summary>
        private SectionDocument PreviewPrint(System.Drawing.Printing.PageSettings PageSettings
            , bool IsReduce)
        {
            FrmProgress frmProgress = null;
            SectionDocument ret = null;
            try
            {
                frmProgress = new FrmProgress();
                // The progress window is shown and repainted before the report work begins.
                frmProgress.Show();
                frmProgress.Refresh();
                quateto.ShukeiOutput.Reports.RptOutputTangen rpt = new quateto.ShukeiOutput.Reports.RptOutputTangen();

                // タイトルを設定する
                rpt.TitleName = "単元別得点集計表";
                // The averages come from _dtHeikinTokuten and the headers from
                // _tangenHasKantenData, so SetupGrid and PreLoadData must have run first.
                rpt.dtHeikinTokuten = _dtHeikinTokuten;
                rpt.MakeHeaderDetailObject(_tangenHasKantenData, _CurrentSettingValues
                    , _quatetoCache);

                rpt.DataSource = _dtJidoTokuten;
                // Page settings are copied only when given; Printout's first call passes null.
                if (PageSettings != null)
                {
                    SetPageSettings(rpt, PageSettings);
                }
                // The margins are set after any copied settings, so they override them.
                rpt.PageSettings.Margins.Top = 0.5f;
                rpt.PageSettings.Margins.Bottom = 0.25f;
                if (IsReduce)
                {
                    SetIsReduce(rpt);
                }
                rpt.Run();

                ret = rpt.Document;
            }
            catch (ApplicationException appEx)
            {
                // Exceptions are logged, not rethrown, so callers receive null.
                LoggerWrap.Error(appEx.Message, appEx.StackTrace);
            }
            catch (Exception ex)
            {
                LoggerWrap.Warning(ex.Message, ex.StackTrace);
            }
            finally
            {
                // Close and Dispose each have their own try, so a failure in one still lets the
                // other run.
                if (frmProgress != null)
                {
                    try
                    {
                        frmProgress.Close();
                    }
                    catch (Exception ex)
                    {
                        LoggerWrap.Error(ex.Message, ex.StackTrace);
                    }
                    try
                    {
                        frmProgress.Dispose();
                    }
                    catch (Exception ex)
                    {
                        LoggerWrap.Error(ex.Message, ex.StackTrace);
                    }
                }
            }
            return ret;
        }

        /// <summary>
        /// Handler given to the print window. It rebuilds the document with the window's page
        /// settings and reduce flag, and also opens a preview viewer when isPreview is true.
        /// </summary>
        private SectionDocument ReportPrintRequest(System.Drawing.Printing.PageSettings pageSettings
            , bool isPreview, bool isReduce)
        {
            SectionDocument doc = PreviewPrint(pageSettings, isReduce);
            if (isPreview) CreatePreviewViewerDocument(doc);
            return doc;
        }

        /// <summary>
        /// 印刷プレビュー
        /// </summary>
        private void Printout()
        {
            GetPreview();
            // The print header text is the class, term and subject joined by a full-width slash.
            _CurrentSettingValues.PrintTestInfo =
                 base.GetClassName + "／" +
                 base.GetGakkiName + "／" + base.GetKyokaName;
            FrmNonePrintRangePage frm = new FrmNonePrintRangePage();
            try
            {
                frm.QuatetoCache = _quatetoCache;
                PrintCustomInfo.PdfSaveName = TitleName;
                frm.PrintCustomInfo = PrintCustomInfo;
                frm.PreviewCloseMode = false;
                // The window opens with a document built with no page settings and no reduction;
                // later rebuilds go through ReportPrintRequest.
                frm.ARDocument = PreviewPrint(null, false);
                frm.ReportPrintRequest += ReportPrintRequest;
                frm.MyPrintDialog = _PrintDialog;
                frm.ShowDialog();
            }
            finally
            {
                // The window is disposed after the modal dialog closes, and also when setup
                // throws.
                if (frm != null) frm.Dispose();
            }
        }
    }
}
