/*
 * Implements the unit-based diagnosis sheet: a sub-page that shows per-child score rows for test
 * units or proficiency units in one left grid and prints them as a report. The left and right
 * navigation panels drive it through LeftNaviChanged and RightNaviChanged, which rerun a fixed
 * pipeline: InitializeLoadData (cached source lists), PreLoadData (grid rows into _sindanData),
 * SetupGrid (columns and layout) and LoadGridData (binding). The fields _tangenType and
 * _dispModeType keep the right-panel choices between events and decide which logic method builds
 * the rows. Printing builds a separate list, _bunsekitangenList, filters it by the chosen children
 * and hands the resulting ActiveReports document to a print dialog.
 */
using System;
using System.Collections.Generic;

using System.Linq;

using System.Windows.Forms;
using System.Data;
using System.Diagnostics;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Drawing.Printing;
using Infragistics.Win;
using Infragistics.Win.UltraWinGrid;
using zaltaZo;
using quateto.Bunseki.Reports;
using quateto.Bunseki.Logics;
using quateto.Bunseki.Controls.Main.Navi;
using quateto.Common.Controls.Main;
using quateto.Common.Controls.Main.Navi;
using quateto.Common.Forms;
using quateto.Common.Misc;
using zaltaZo.Common.Utils;
using zaltaZo.Data;
using zaltaZo.Data.Entities;
using zaltaZo.Data.Enums;
using C1.Win.C1Chart;
using zaltaZo.Base.Extensions;
using GrapeCity.ActiveReports;
using quateto.Common.Controls;
using GrapeCity.ActiveReports.Document;


namespace quateto.Bunseki.Controls.Main.Sub {
    /// <summary>
    /// 診断シート（単元別）
    /// </summary>
    /// <remarks>独自機能-独自機能-Main-Controls-Sub-Bunseki</remarks>
    public class BunsekiSindanTangen : SubHasGridBase {
        /// <summary>
        ///  BunsekiSindanTangen　タイトル名
        /// 
        /// </summary>
        private const string ___TITLE = "診断シート（単元別）";

        /// <summary>
        ///  インデックスで使用する区切り文字
        /// 
        /// </summary>
        private const char ___INDEX_DELIMITER = '_';

        /// <summary>
        ///  左グリッド幅
        /// 
        /// </summary>
        private const int ___LEFT_GRID_WIDTH = 240;

        /// <summary>
        /// グリッドの X位置
        /// 
        /// </summary>
        private const int ___GRID_LEFT_POSITION = 4;

        /// <summary>
        /// グリッドの Y位置
        /// 
        /// </summary>
        private const int ___GRID_TOP_POSITION = 0;

        /// <summary>
        /// 左右スペースサイズ(Width)
        /// 
        /// </summary>
        private const int ___LEFT_RIGHT_SPACE_OFFSET = 30;

        /// <summary>
        /// 右スペースサイズ(Width)
        /// 
        /// </summary>
        private const int ___RIGHT_SPACE_OFFSET = 4;

        /// <summary>
        /// 下スペースサイズ(Width)
        /// 
        /// </summary>
        private const int ___BOTTOM_SPACE_OFFSET = 1;

        /// <summary>
        /// テストグラフタイプ
        /// </summary>
        private const int ___TASSEI_TEST_TYPE = 22;

        /// <summary>
        /// 単元別の種別
        /// </summary>
        public enum BUNSEKI_TANGEN_TYPE {
            /// <summary>
            /// テスト単元
            /// </summary>
            TEST_TYPE = 1,

            /// <summary>
            /// 習熟度単元
            /// </summary>
            JYUNKYO_TYPE
        }

        /// <summary>
        /// 右ナビ
        /// </summary>
        private RightNaviBunseki _rightNavi;

        /// <summary>
        /// 単元に紐付く観点データ一式
        /// </summary>
        private List<TangenHasKantenData> _tangenHasKantenData;

        /// <summary>
        /// 児童得点データ
        /// </summary>
        private List<JidoTokutenData> _jidoTokutenData;

        /// <summary>
        /// 習熟度単元データ
        /// </summary>
        private List<TangenData> _tangenJyunkyoData;

        /// <summary>
        /// 評価基準データ
        /// </summary>
        private List<HyokakijyunData> _hyokaKijyunData;

        /// <summary>
        /// テストリスト
        /// </summary>
        public List<TestData> TestList = new List<TestData>();

        /// <summary>
        /// 診断データ
        /// </summary>
        private List<BunsekiSindanTangenGridData> _sindanData = new List<BunsekiSindanTangenGridData>();

        /// <summary>
        /// 分析　単元別印刷　配列
        /// </summary>
        private List<BunsekiSindanTangenGridData> _bunsekitangenList = new List<BunsekiSindanTangenGridData>();

        /// <summary>
        /// 単元タイプ
        /// </summary>
        /// <remarks>独自機能-独自機能-Main-Controls-Sub-BunsekiSindanTangen</remarks>
        private TANGEN_TYPE _tangenType = TANGEN_TYPE.TEST;

        /// <summary>
        /// 表示モード
        /// </summary>
        private DISP_MODE _dispModeType = DISP_MODE.TOKUTEN;

        /// <summary>
        /// 評価基準
        /// </summary>
        private Hyokakijyun _hyokakijyunValue;

        /// <summary>
        /// 分析診断単元のロジック
        /// </summary>
        private BunsekiSindanTangenLogic BunsekiSindanTangenLogic;

        /// <summary>
        /// コンポーネント
        /// </summary>
        private System.ComponentModel.IContainer components;

        /// <summary>
        /// グラフ
        /// </summary>
        private C1.Win.C1Chart.C1Chart c1Chart1;

        /// <summary>
        /// コンストラクタ
        /// 
        /// </summary>
        /// <remarks>独自機能-独自機能-Main-Controls-Sub-BunsekiSindanTangen-BunsekiSindanTangen</remarks>
        public BunsekiSindanTangen(LeftNavi uctlLeftNavi, RightNaviBunseki uctlRightNavi) {

            // The logic object is created before InitializeComponent and before any event is
            // wired, so every handler below can rely on it being non-null.
            BunsekiSindanTangenLogic = new BunsekiSindanTangenLogic(BLCLSID.BunsekiSindanTangenLogic);
            InitializeComponent();

            //キャッシュモードを設定
            _useCacheModeType = CACHE_MODE_TYPE.SHUKEI;

            // Both navigation panels are owned by the caller and only referenced here; later
            // handlers read and write their controls directly.
            _leftNavi = uctlLeftNavi;
            _rightNavi = uctlRightNavi;

            this.TitleName = ___TITLE;
            // When this flag is true, InitializeLeftNavi, InitializeRightNavi and the body of
            // OnLeftNaviChanged are skipped, so it must stay false for the screen to react to
            // navigation.
            this.IsUnderDevelopmentFunc = false;

            //右ナビのサブページコード
            _rightNavi.subPageCode = 401;

            // 印刷設定
            this._PrintDialog = new PrintDialog();

            // The resize handler keeps the left grid sized to pnlSubBody, using the same offsets
            // as SetupGrid.
            this.Resize += OnResize;

            // Every row bound to the left grid passes through ugd_InitializeRow, which colours and
            // aligns the achievement cells.
            ugdLeft.InitializeRow += new InitializeRowEventHandler(ugd_InitializeRow);

            // These two handlers are the only entry points that rerun the load-setup-bind pipeline
            // after construction.
            this.LeftNaviChanged += new System.EventHandler(this.OnLeftNaviChanged);
            this.RightNaviChanged += new System.EventHandler(this.OnRightNaviChanged);
        }

        /// <summary>
        /// コントロールを初期化
        /// 
        /// </summary>
        /// <remarks>独自機能-独自機能-Main-Controls-Sub-BunsekiSindanTangen-_InitializeControl</remarks>
        public override void InitializeControl() {
            try {
                // The sub-control panel is hidden and the grids are undocked so that SetupGrid and
                // OnResize can place ugdLeft by explicit Left, Top, Width and Height.
                pnlSubControl.Visible = false;

                ugdLeft.Dock = ugdRight.Dock = DockStyle.None;

                this.InterruptMode = false;           //メイン画面との切り替え中断

                //左のグリッドが固定のため"学校名"、"学年名"、"クラス名"は表示する必要がない
                this._TitleInfoItems = new int[] { 3, 4, 5 };

                // The base values are refreshed first so that the overrides below are written on
                // top of them and are not replaced by them.
                base.SetCurrentSettingValues();

                //--パターン
                this._CurrentSettingValues.TestOtherCd = 1/*テスト系*/;
                // The setting and the _tangenType field are both reset to test units, so a class
                // change always returns the screen to test units whatever the right panel showed
                // before.
                this._CurrentSettingValues.DispTangenType = TANGEN_TYPE.TEST/*テスト単元*/;
                _tangenType = TANGEN_TYPE.TEST;
                // Class average defaults to YES and becomes NO unless the radio button reports
                // true; a null IsChecked counts as not checked.
                this._CurrentSettingValues.DispClassAvg = BOOL_YES_NO.YES;
                if (!(_rightNavi.rbtnDispClassAvg_1.IsChecked ?? false)) {//学級平均の表示が選択されていない場合
                    this._CurrentSettingValues.DispClassAvg = BOOL_YES_NO.NO;
                }

                // The title is rebuilt from items 3, 4 and 5 only, as set in _TitleInfoItems
                // above.
                UpdateTitle(this.TitleName, this.MakeTitleInfo(_TitleInfoItems));
            } catch (Exception ex) {
                // Errors are logged and shown to the user but not rethrown, so
                // InitialaizeClassControl goes on to the navigation setup after a failure here.
                LoggerWrap.Error(ex.Message, ex.StackTrace);
                this.ShowExceptionMessage(ex);
            }
        }

        /// <summary>
        /// 左特定初期化を行います。
        /// </summary>
        public override void InitializeLeftNavi() {

            if (!this.IsUnderDevelopmentFunc) {

                //初期化中はイベントを発生させない
                _leftNavi.suspendMode = true;
                // The base initialisation runs while suspendMode is true, so the list changes it
                // makes do not trigger OnLeftNaviChanged and a nested reload.
                base.InitializeLeftNavi();

                _leftNavi.grdClass.Visibility = System.Windows.Visibility.Visible;
                _leftNavi.grdKyoka.Visibility = System.Windows.Visibility.Visible;
                _leftNavi.grdGakki.Visibility = System.Windows.Visibility.Visible;
                _leftNavi.grdJido.Visibility = System.Windows.Visibility.Visible;

                //複数教科型の時のみ複数教科が使用可能
                _leftNavi.KyokaUseType = (_CurrentSettingValues.TestOtherCd == (int)TANGEN_TYPE.TEST && _quatetoCache.IsTestAllKyokaFlg) ? KYOKA_USE_TYPE.ALL_SUBJECT : KYOKA_USE_TYPE.DEFAULT;

                _leftNavi.EnableKyokaListBox();

                //年間の学期リストは使用できません
                _leftNavi.HasNenkanGakkiListBox(false);

                //初期化中はイベントを発生させない
                _leftNavi.suspendMode = false;

                //左ナビ学年リセット
                _leftNavi.ResetGakunenOfCurrentClass();
            }
        }

        /// <summary>
        /// 右特定初期化を行います。
        /// </summary>
        public override void InitializeRightNavi() {
            // The same development flag guards this as the left panel, so neither panel is
            // configured when it is set.
            if (!this.IsUnderDevelopmentFunc) {

                //初期化中はイベントを発生させない
                _rightNavi.suspendMode = true;

                // Only the print, output type, settings, display mode and class average groups are
                // left visible; the other function groups of the shared right panel are collapsed
                // for this screen.
                _rightNavi.fncPrint.Visibility = System.Windows.Visibility.Visible;
                _rightNavi.fncGakusyuTotatudo.Visibility = System.Windows.Visibility.Collapsed;
                _rightNavi.fncOutputType.Visibility = System.Windows.Visibility.Visible;
                _rightNavi.fncSettei.Visibility = System.Windows.Visibility.Visible;
                _rightNavi.fncGridControl.Visibility = System.Windows.Visibility.Collapsed;
                _rightNavi.fncDispKyoka.Visibility = System.Windows.Visibility.Collapsed;

                //単元別の表示モード
                _rightNavi.fncDispMode.Visibility = System.Windows.Visibility.Visible;

                //学級平均を表示
                _rightNavi.fncDispClassAvg.Visibility = System.Windows.Visibility.Visible;

                _rightNavi.fncDispGengo.Visibility = System.Windows.Visibility.Collapsed;
                _rightNavi.fncDispHantei.Visibility = System.Windows.Visibility.Collapsed;

                //使用しない為非表示
                _rightNavi.fncSetteiRadar.Visibility = System.Windows.Visibility.Collapsed;
                _rightNavi.fncSetteiSindanbunTangen.Visibility = System.Windows.Visibility.Collapsed;
                _rightNavi.fncSetteiSindanbunKanten.Visibility = System.Windows.Visibility.Collapsed;
                _rightNavi.fncOutputExcel.Visibility = System.Windows.Visibility.Collapsed;

                // The first output type is checked while events are suspended, so this default
                // does not raise a right-navigation event.
                _rightNavi.rbtnOutputType_1.IsChecked = true;

                //初期化中はイベントを発生させない
                _rightNavi.suspendMode = false;
            }
        }

        /// <summary>
        /// クラス情報の初期化を行います。
        /// </summary>
        public override void InitialaizeClassControl() {
            // Order matters: InitializeControl refreshes _CurrentSettingValues first, and
            // InitializeLeftNavi reads TestOtherCd from it to choose the subject mode.
            try {

                //メイン画面初期化
                this.InitializeControl();

                //単元別用の左ナビ
                this.InitializeLeftNavi();

                //単元別用の右ナビ
                this.InitializeRightNavi();
            } catch (Exception ex) {
                LoggerWrap.Error(ex.Message, ex.StackTrace);
                this.ShowExceptionMessage(ex);
            }
        }

        /// <summary>
        /// 単元別データの初期化 
        /// </summary>
        protected override void InitializeLoadData() {
            try {
                // These cache reads supply the inputs that PreLoadData and PrintLoadData combine,
                // so this method must run at least once before either of them.
                _tangenData = GetCacheOfTangenData;

                _hyokaKijyunData = GetCacheOfHyokakijyunData;

                //習熟度単元用
                _tangenJyunkyoData = BunsekiSindanTangenLogic.GetTangenJyunkyoData(_tangenData, _CurrentSettingValues);

                //児童得点
                _jidoTokutenData = BunsekiSindanTangenLogic._GetJidoTokutenOfOmomi(GetCacheOfTokutenData, _tangenData, GetCacheOfJidoData, _CurrentSettingValues);

                //評価基準値
                _hyokakijyunValue = BunsekiSindanTangenLogic.GetHyokakijyunValue(_hyokaKijyunData, _CurrentSettingValues);
            } catch (Exception ex) {
                // Unlike PreLoadData, a failure here is only shown and not rethrown, so the fields
                // keep the values from the previous load.
                LoggerWrap.Error(ex.Message, ex.StackTrace);
                this.ShowExceptionMessage(ex);
            }
        }

        /// <summary>
        /// データベースの初期化
        /// 切り替わる度に処理
        /// </summary>
        protected override void PreLoadData() {
            try {
                // The display mode is copied into the settings before the rows are built, because
                // the logic methods receive only _CurrentSettingValues and not the field.
                _CurrentSettingValues.DispModeType = _dispModeType;

                //テスト単元or習熟度単元
                if (_tangenType == TANGEN_TYPE.TEST) {
                    // Test units build rows from _tangenData, and proficiency units from
                    // _tangenJyunkyoData. Both also take the chart control, which stays hidden on
                    // the form.
                    _sindanData = BunsekiSindanTangenLogic.GetTokutenEachOfTestTangenDataByJido(_tangenData, GetCacheOfJidoData, _jidoTokutenData, _hyokaKijyunData, _CurrentSettingValues, this.c1Chart1);
                } else {
                    _sindanData = BunsekiSindanTangenLogic.GetTokutenEachOfJyunyoTangenDataByJido(_tangenJyunkyoData, GetCacheOfJidoData, _jidoTokutenData, _hyokaKijyunData, _CurrentSettingValues, this.c1Chart1);
                }
            } catch (Exception ex) {
                LoggerWrap.Error(ex.Message, ex.StackTrace);
                // The failure is wrapped in an ApplicationException and rethrown, so the caller
                // stops before SetupGrid and LoadGridData bind stale rows.
                throw new ApplicationException("データベースの初期化に失敗しました。", ex);
            }
        }

        /// <summary>
        /// 印刷用データの読込
        /// </summary>
        private void PrintLoadData() {
            try {
                //テスト単元or習熟度単元
                if (_tangenType == TANGEN_TYPE.TEST) {
                    // These calls mirror PreLoadData but use the methods without the ByJido suffix
                    // and pass false as the last argument. Their result goes to
                    // _bunsekitangenList, so the on-screen rows in _sindanData are not touched by
                    // printing.
                    _bunsekitangenList = BunsekiSindanTangenLogic.GetTokutenEachOfTestTangenData(_tangenData, GetCacheOfJidoData, _jidoTokutenData, _hyokaKijyunData, _CurrentSettingValues, this.c1Chart1, false);
                } else {
                    _bunsekitangenList = BunsekiSindanTangenLogic.GetTokutenEachOfJyunyoTangenData(_tangenJyunkyoData, GetCacheOfJidoData, _jidoTokutenData, _hyokaKijyunData, _CurrentSettingValues, this.c1Chart1, false );
                }
            } catch (Exception ex) {
                LoggerWrap.Error(ex.Message, ex.StackTrace);
                throw new ApplicationException("データベースの初期化に失敗しました。", ex);
            }
        }

        /// <summary>
        /// Gridテーブルの初期化
        /// </summary>
        protected void InitializeGridData() {
        }

        /// <summary>
        /// 表示するグリッドの数
        /// </summary>
        protected override UltraGrid[] FormGrids {
            get {
                // A new array is returned on each read, holding the left grid first and the right
                // grid second.
                return new UltraGrid[] { ugdLeft /*LEFT*/, ugdRight /*RIGHT*/ };
            }
        }

        /// <summary>
        /// 各グリッドに列を追加する。
        /// </summary>
        protected override void SetupGrid() {

            // 現時点では右表示させないものとする。
            ugdRight.Visible = false;

            // ugdRight is hidden before the base setup runs, so only ugdLeft is shown even though
            // FormGrids still returns both grids.
            base.SetupGrid();

            //文字の大きさ
            BunsekiSindanTangenLogic.SetScaleOfGrid(_CurrentSettingValues);

            //表示コンテンツ(表示対象)の追加
            var band = this.ugdLeft.DisplayLayout.Bands[0];
            // Column layout is set on band 0 before the logic adds the columns, so the columns it
            // creates are arranged by that layout.
            band.RowLayoutStyle = RowLayoutStyle.ColumnLayout;
            this.BunsekiSindanTangenLogic.AddDataColumnLeft(this._tangenHasKantenData, band, null, false, false);

            //表示コンテンツ(表示対象を含む)データがない場合も空行を表示する
            this.ugdLeft.DisplayLayout.EmptyRowSettings.ShowEmptyRows = true;

            // ugdLeft starts at x = 4 and is 8 px narrower than the panel, leaving 4 px on each
            // side. With an 800 px panel the grid is 792 px wide and spans x = 4 to 796; its
            // height is 1 px less than the panel's.
            this.ugdLeft.Left = ___GRID_LEFT_POSITION;
            this.ugdLeft.Top = ___GRID_TOP_POSITION;
            this.ugdLeft.Height = this.pnlSubBody.Height - 1;
            this.ugdLeft.Width = this.pnlSubBody.Width - 8;

            //ハイライト(選択行)行マーク　等の消去
            this.ugdLeft.DisplayLayout.Override.ActiveAppearancesEnabled = DefaultableBoolean.False;

        }

        /// <summary>
        /// ページ毎のItemsSourceにデータを設定
        /// </summary>
        protected override bool LoadGridData() {
            try {
                // The current _sindanData list is wrapped in a new BindingSource on every call, so
                // the grid shows whatever PreLoadData built last. The columns must already exist
                // from SetupGrid.
                this.ugdLeft.DataSource = new BindingSource(_sindanData, null);

            } catch (Exception ex) {
                LoggerWrap.Error(ex.Message, ex.StackTrace);
                throw new ApplicationException("教科書会社選択リストの初期化に失敗しました。", ex);
            }
            // The method returns true on every path that does not throw.
            return true;
        }

        /// <summary>
        /// 入力値チェックを行います。
        /// </summary>
        /// <returns>true:入力値が正常 false:入力値が不正</returns>
        public override bool Validate() {
            try {
                // No check is made; the method reports valid input on every call.
                return true;//入力値に間違いがない場合はtrue
            } catch (Exception ex) {
                LoggerWrap.Error(ex.Message, ex.StackTrace);
                throw;
            }
        }

        #region イベント
        /// <summary>
        /// 【独自】左ナビゲーションの変更後イベントを処理します。
        /// </summary>
        /// <param name="sender">発生源</param>
        /// <param name="e">イベント引数</param>
        private void OnLeftNaviChanged(object sender, EventArgs e) {

            if (!this.IsUnderDevelopmentFunc) {
                // The settings are refreshed from the navigation panels before the switch, so
                // every branch below reads the new selection.
                this.SetCurrentSettingValues();

                var naviEvent = (NaviEventArgs)e;
                switch (naviEvent.eventCommand) {
                    // A class change reruns the whole chain, including the cache reads in
                    // InitializeLoadData. Subject, term and unit changes reuse the cached lists
                    // and only rebuild the rows, the grid and the binding.
                    case (int)LEFTNAVI_EVENT_TYPE.CLASS_CHANGE:
                        this.InitialaizeClassControl();
                        InitializeLoadData();
                        PreLoadData();
                        SetupGrid();
                        LoadGridData();
                        break;
                    case (int)LEFTNAVI_EVENT_TYPE.KYOKA_CHANGE:
                    case (int)LEFTNAVI_EVENT_TYPE.GAKKI_CHANGE:
                    case (int)LEFTNAVI_EVENT_TYPE.TANGEN_CHANGE:
                        PreLoadData();
                        SetupGrid();
                        LoadGridData();
                        break;
                }
            }
            // This line is outside the development-flag check and the switch, so the title is
            // refreshed after every left-navigation event, including commands that match no case.
            this.UpdateTitle(this.TitleName, this.MakeTitleInfo(_TitleInfoItems));
        }

        /// <summary>
        /// 右ナビゲーションの変更後イベントを処理します。
        /// </summary>
        /// <param name="sender">発生源</param>
        /// <param name="e">イベント引数</param>
        private void OnRightNaviChanged(object sender, EventArgs e) {
            switch (((NaviEventArgs)e).eventCommand) {
                case (int)RIGHTNAVI_COMMON_EVENT_TYPE.PRINT:
                    // Printing stops here without building the print list when the inherited check
                    // returns true.
                    if (this.IsNotEntryJidoOrTangen()) return;

                    // The print list is rebuilt on every print request, so it reflects the current
                    // unit type and settings.
                    PrintLoadData();

                    Printout();
                    break;

                case (int)RIGHTNAVI_COMMON_EVENT_TYPE.DISP_TANGEN_TYPE:
                    // An event value of 1 selects test units, and any other value selects
                    // proficiency units. The choice is kept in _tangenType for later PreLoadData
                    // and PrintLoadData calls.
                    _tangenType = ((NaviEventArgs)e).eventValue == 1 ? TANGEN_TYPE.TEST : TANGEN_TYPE.JYUNKYO;
                    PreLoadData();
                    SetupGrid();
                    LoadGridData();
                    break;

                case (int)RIGHTNAVI_COMMON_EVENT_TYPE.DISP_MODE:
                    // Only a value equal to ALPHABET selects that mode; every other value falls
                    // back to TOKUTEN. PreLoadData then copies the mode into the settings.
                    _dispModeType =
                        ((NaviEventArgs)e).eventValue == (int)DISP_MODE.ALPHABET ? DISP_MODE.ALPHABET//一覧表示
                                                           : DISP_MODE.TOKUTEN;//全部表示
                    PreLoadData();
                    SetupGrid();
                    LoadGridData();
                    break;

                case (int)RIGHTNAVI_COMMON_EVENT_TYPE.DISP_HEIKINTEN:
                    PreLoadData();
                    SetupGrid();
                    // This branch calls LoadData rather than LoadGridData, unlike the other
                    // display branches.
                    LoadData();
                    break;
            }
        }
        #endregion

        /// <summary>
        /// フォームのリサイズ終了時に発生します。
        /// </summary>
        protected override void OnResize(object sender, EventArgs e) {
            //表示コンテンツ(表示対象)の表示 Left
            this.ugdLeft.Height = this.pnlSubBody.Height - 1;
            // Only ugdLeft is resized, with the same -1 height and -8 width offsets that SetupGrid
            // uses.
            this.ugdLeft.Width = this.pnlSubBody.Width - 8;
        }

        /// <summary>
        /// 表示コンテンツの初期化
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void ugd_InitializeRow(object sender, InitializeRowEventArgs e) {

            // Rows are styled only on their first initialisation, so later reinitialisations of
            // the same row do not repeat the work.
            if (!e.ReInitialize) {//再初期化時は処理しない

                foreach (UltraGridCell cell in e.Row.Cells) {

                    //到達度列の文字色と配置を設定する
                    if (!cell.Column.Key.StartsWith("HEAD") && cell.Column.Key.Contains("TOTATU")) {
                        base.ChangeFontColorOfABC(cell);
                        // A single grade letter such as "B" is a substring of "ABCDE" and is
                        // centred, while a numeric score such as "72" is right-aligned.
                        if ("ABCDE".Contains(cell.Text)) {
                            cell.Appearance.TextHAlign = HAlign.Center;

                        } else {
                            cell.Appearance.TextHAlign = HAlign.Right;
                        }
                    }
                }

            }
        }
        #region 印刷
        /// <summary>
        /// レポート印刷（プレビュー）
        /// </summary>
        /// <param name="PageSettings"></param>
        /// <param name="IsReduce">(縮小）</param>
        /// <param name="isPrevirw"></param>
        /// <param name="JidoAll"></param>
        /// <param name="from">印刷ページ</param>
        /// <param name="to">印刷ページ</param>
        /// <returns></returns>
        private SectionDocument PreviewPrint(System.Drawing.Printing.PageSettings PageSettings, bool IsReduce, bool isPrevirw, int JidoAll, int from, int to) {
            FrmProgress frmProgress1 = null;
            SectionDocument document = null;
            try {
                // A progress form is shown and refreshed at once so that it paints before the
                // report work below blocks the UI thread.
                frmProgress1 = new FrmProgress();
                frmProgress1.Show();
                frmProgress1.Refresh();

                List<BunsekiSindanTangenGridData> list = null;
                // The list comes from _bunsekitangenList, so PrintLoadData must have run first.
                // ALL takes every row. SELECT keeps rows matching the left panel's child, term and
                // subject. Any other code keeps rows whose attendance number lies in from..to,
                // inclusive, for the current term and subject. For example, from = 3 and to = 5
                // keeps numbers 3, 4 and 5.
                switch (JidoAll) {
                    case (int)PRINT_SELECT_TYPE.ALL: {   //全児童
                            list = _bunsekitangenList;
                        }
                        break;
                    case (int)PRINT_SELECT_TYPE.SELECT: {   //選択中の児童
                            list = _bunsekitangenList.Where(q => q.JIDO_CD == _quatetoCache.LeftNaviInfo.JIDO_CD && q.GAKKI_CD == _quatetoCache.LeftNaviInfo.GAKKI_CD&&q.KYOKA_CD ==_quatetoCache.LeftNaviInfo.KYOKA_CD).ToList();
                        }
                        break;
                    default: { //出席番号の範囲
                            list = _bunsekitangenList.Where(q => q.SYUSSEKI_BANGO >= from && q.SYUSSEKI_BANGO <= to && q.GAKKI_CD == _quatetoCache.LeftNaviInfo.GAKKI_CD && q.KYOKA_CD == _quatetoCache.LeftNaviInfo.KYOKA_CD).ToList();
                        }
                        break;
                }

                var report = new RptBunsekiSindanTangen();
                // The legend reuses the B threshold for C. If the thresholds render as 80 and 60,
                // it reads "A=80以上 B=60以上 C=60未満".
                var strHyokaKijyun = string.Format("A={0}以上 B={1}以上 C={1}未満"
                                        , _hyokakijyunValue.ValueKijyunA.ToNullOrString(true)
                                        , _hyokakijyunValue.ValueKijyunB.ToNullOrString(true));
                report.SetTitle(_quatetoCache, strHyokaKijyun);//タイトル
                report.DataSource = list;


                // Page settings are applied only when given; Printout passes null for the first
                // build, so the report's own page setup is used then.
                if (PageSettings != null) {
                    this.SetPageSettings(report, PageSettings);
                }

                //余白はSetPageSettingsの後に設定する
                report.PageSettings.Margins.Top = 0.5f;
                report.PageSettings.Margins.Bottom = 0.25f;

                if (IsReduce) {
                    this.SetIsReduce(report);
                }
                // The report is run before its Document is read, so the returned document holds
                // rendered pages.
                report.Run();
                document = report.Document;
            } catch (ApplicationException aex) {
                LoggerWrap.Error(aex.Message, aex.StackTrace);
            } catch (Exception ex) {
                LoggerWrap.Warning(ex.Message, ex.StackTrace);
            } finally {
                if (frmProgress1 != null) {
                    // Close and Dispose are guarded separately so that a failure in Close still
                    // lets Dispose run.
                    try {
                        frmProgress1.Close();
                    } catch (Exception ex) {
                        LoggerWrap.Error(ex.Message, ex.StackTrace);
                    }
                    try {
                        frmProgress1.Dispose();
                    } catch (Exception ex) {
                        LoggerWrap.Error(ex.Message, ex.StackTrace);
                    }
                }
            }

            return document;
        }
        /// <summary>
        /// 印刷(プレビュー)リクエスト取得処理
        /// </summary>
        /// <param name="isPreview">プレビューであるか判定</param>
        /// <param name="pageSettings"></param>
        /// <param name="isReduce"></param>
        /// <returns></returns>
        private SectionDocument ReportPrintRequest(System.Drawing.Printing.PageSettings pageSettings, bool isPreview, bool isReduce, int JidoAll, int from, int to) {
            // Both the dialog's print path and its preview path build the document the same way;
            // only the preview path also loads it into the preview viewer.
            SectionDocument reportDocument = PreviewPrint(pageSettings, isReduce, isPreview, JidoAll, from, to);
            if (isPreview) {
                this.CreatePreviewViewerDocument(reportDocument);
            }

            return reportDocument;
        }

        /// <summary>
        /// 印刷
        /// </summary>
        private void Printout() {
            using (var frmOut = new FrmPrintPage()) {
                frmOut.QuatetoCache = _quatetoCache;
                // The PDF save name is set on the shared PrintCustomInfo before it is handed to
                // the dialog, so saved files take the screen title.
                PrintCustomInfo.PdfSaveName = TitleName;
                frmOut.PrintCustomInfo = PrintCustomInfo;

                frmOut.PreviewCloseMode = false;
                frmOut.ListMode = false;
                // An initial document is built with no page settings, no reduction, selection code
                // 1 and a 0..0 range. Later rebuilds with the user's choices go through the
                // ReportPrintRequest callback wired below.
                frmOut.ARDocument = this.PreviewPrint(null, false, false, 1, 0, 0);
                frmOut.ReportPrintRequest += new ReportPrint(this.ReportPrintRequest);
                frmOut.MyPrintDialog = this._PrintDialog;
                // The dialog is modal and is disposed by the using block when it closes; the print
                // dialog it receives is created once in the constructor and reused.
                frmOut.ShowDialog(this);

            }
        }
        #endregion

        /// <summary>
        /// 使用中のリソースをすべてクリーンアップします。
        /// </summary>
        /// <param name="disposing">マネージ リソースを破棄する場合は true</param>
        protected override void Dispose(bool disposing) {
            // Only the designer's components container is disposed here; the grids and other
            // controls are left to the base Dispose.
            if (disposing && components != null) {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region コンポーネント デザイナーで生成されたコード
        /// <summary>
        /// デザイナー サポートに必要なメソッドです。
        /// </summary>
        private void InitializeComponent() {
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
            Infragistics.Win.Appearance appearance19 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance20 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance21 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance22 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance23 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance24 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance25 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance26 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance27 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance28 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance29 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance30 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance31 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance32 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance33 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance34 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance35 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance36 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance37 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance38 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance39 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance40 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance41 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance42 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance43 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance44 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance45 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance46 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance47 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance48 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance49 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance50 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance51 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance52 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance53 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance54 = new Infragistics.Win.Appearance();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(BunsekiSindanTangen));
            this.c1Chart1 = new C1.Win.C1Chart.C1Chart();
            this.pnlSubBody.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.ugdLeft)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ugdRight)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ugdRightB)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ugdLeftB)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ugdRightDL)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ugdLeftDL)).BeginInit();
            this.pnlSubHeader.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.c1Chart1)).BeginInit();
            this.SuspendLayout();
            // 
            // pnlSubBody
            // 
            this.pnlSubBody.Controls.Add(this.c1Chart1);
            this.pnlSubBody.Controls.SetChildIndex(this.ugdLeftB, 0);
            this.pnlSubBody.Controls.SetChildIndex(this.ugdRightB, 0);
            this.pnlSubBody.Controls.SetChildIndex(this.ugdLeftDL, 0);
            this.pnlSubBody.Controls.SetChildIndex(this.ugdRightDL, 0);
            this.pnlSubBody.Controls.SetChildIndex(this.ugdLeft, 0);
            this.pnlSubBody.Controls.SetChildIndex(this.ugdRight, 0);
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
            appearance6.BackGradientStyle = Infragistics.Win.GradientStyle.VerticalBump;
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
            appearance15.BackGradientStyle = Infragistics.Win.GradientStyle.VerticalBump;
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
            appearance24.BackGradientStyle = Infragistics.Win.GradientStyle.VerticalBump;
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
            appearance33.BackGradientStyle = Infragistics.Win.GradientStyle.VerticalBump;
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
            appearance42.BackGradientStyle = Infragistics.Win.GradientStyle.VerticalBump;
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
            appearance51.BackGradientStyle = Infragistics.Win.GradientStyle.VerticalBump;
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
            // pnlSubHeader
            // 
            this.pnlSubHeader.Controls.SetChildIndex(this.ulblTitle, 0);
            // 
            // c1Chart1
            // 
            this.c1Chart1.BackColor = System.Drawing.Color.Transparent;
            this.c1Chart1.Font = new System.Drawing.Font("MS UI Gothic", 9F);
            this.c1Chart1.Location = new System.Drawing.Point(345, 297);
            this.c1Chart1.Name = "c1Chart1";
            this.c1Chart1.PropBag = resources.GetString("c1Chart1.PropBag");
            this.c1Chart1.Size = new System.Drawing.Size(306, 85);
            this.c1Chart1.TabIndex = 2;
            this.c1Chart1.Visible = false;
            // 
            // BunsekiSindanTangen
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Cursor = System.Windows.Forms.Cursors.Default;
            this.Name = "BunsekiSindanTangen";
            this.pnlSubBody.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.ugdLeft)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ugdRight)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ugdRightB)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ugdLeftB)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ugdRightDL)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ugdLeftDL)).EndInit();
            this.pnlSubHeader.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.c1Chart1)).EndInit();
            this.ResumeLayout(false);

        }
        #endregion
    }
}
