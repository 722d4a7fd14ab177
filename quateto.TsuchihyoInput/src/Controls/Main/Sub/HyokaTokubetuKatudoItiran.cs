/*
 * Runs the list-style entry screen for the 特別活動 record: a left grid of student numbers and names
 * sits beside a right grid with one row per student, holding HYOKA_ evaluation cells, NAIYO_ text
 * cells for each used custom type, and a NAIYO_99 column. Setup runs InitializeControl and the two
 * navigators first, then InitializeLoadData (setting XML, notice data, type list, length limits),
 * PreLoadData (term lock), SetupGrid (columns and layout) and LoadGridData (binding). Typing,
 * pasting, replacing and inserting bunrei all write through cell SetValue and share
 * _IsEffectiveGridActiveValue for checks, and grid events raise IsEdit. SaveData writes the bound
 * DataTable inside a TransactionScope, refreshes the class cache and reloads; printing, Excel and
 * C4th output read the same table.
 */
using GrapeCity.ActiveReports.Document;


using System;
using System.Data;
using System.Linq;
using System.Windows.Forms;
using System.Xml.Linq;
using System.Collections.Generic;
using System.Drawing.Printing;
using quateto.TsuchihyoInput.Reports;
using zaltaZo.Common.Extensions;
using zaltaZo.Data.Models;
using zaltaZo.Data.Enums;
using zaltaZo.Data.Entities;
using quateto.TsuchihyoInput.Logics;

using zaltaZo.Common.Utils;

using zaltaZo.Data.Constants;

using Infragistics.Documents.Excel;
using quateto.TsuchihyoInput.Controls.Main.Navi;
using quateto.Common.Forms;
using zaltaZo.Base.Extensions;
using quateto.Common.Misc;
using System.Transactions;
using Infragistics.Win.UltraWinEditors;
using Infragistics.Win.UltraWinGrid;
using System.ComponentModel;
using quateto.Common.Controls.Main.Navi;
using Infragistics.Win;
using quateto.Settei.Logics;

namespace quateto.TsuchihyoInput.Controls.Main.Sub
{
    /// <summary>
    /// 特別活動の記録
    /// </summary>
    public class HyokaTokubetuKatudoItiran : HyokaGakusyuBaseForExcelOutput
    {
        #region "定数"
        /// <summary>
        /// 画面表示時のタイトル
        /// </summary>
        private const string ___TITLE = "特別活動の記録";
        /// <summary>
        /// Shown when a replace finds nothing, by both OnReplaceTextSetRequest and
        /// ShowAllReplaceResult.
        /// </summary>
        private const string NOT_REPLACE_MESSAGE = "置換対象がありませんでした。";
        /// <summary>
        /// The {0} receives the total built up through the ref count of OnAllReplaceTextSetRequest,
        /// so 7 replacements show as 7件.
        /// </summary>
        private const string REPLACE_COUNT_MESSAGE = "{0}件の置換を行いました。";
        /// <summary>
        /// InitializeControl copies this into _CurrentSettingValues.TestOtherCd before the title is
        /// built.
        /// </summary>
        private const int ___TEST_OTHER_CD = 1;
        private const char ___INDEX_DELIMITER = '_';
        /// <summary>
        /// 左側グリッドの幅
        /// </summary>
        private const int ___LEFT_GRID_WIDTH = 152;

        /// <summary>
        /// グリッドの左位置座標
        /// </summary>
        private const int ___GRID_LEFT_POSITION = 4;

        /// <summary>
        /// グリッドの上位置座標
        /// </summary>
        private const int ___GRID_TOP_POSITION = 0;

        /// <summary>
        /// 左右のグリッドのスペース
        /// </summary>
        private const int ___LEFT_RIGHT_SPACE_OFFSET = -2;

        /// <summary>
        /// 右のグリッドのスペース
        /// </summary>
        private const int ___RIGHT_SPACE_OFFSET = 4;

        /// <summary>
        /// 下のグリッドのスペース
        /// </summary>
        private const int ___BOTTOM_SPACE_OFFSET = 1;
        /// <summary>
        /// 特別活動タイプ設定XMLのページコード
        /// </summary>
        private const int ___TASSEI_TEST_TYPE = 22;
        /// <summary>
        /// 記述欄の最大入力サイズ
        /// </summary>
        private const int ___INPUT_MAX_LENGTH = 120;
        #endregion 定数

        #region "プライベート変数"

        //------------------------------------------------
        //右ナビ
        //------------------------------------------------
        /// <summary>
        /// 右ナビオブジェクト
        /// </summary>
        private RightNaviHyoka _rightNavi = null;


        //------------------------------------------------
        //変数
        //------------------------------------------------
        // 児童・生徒通知用データ
        private List<JidoSidoTuutiData> _jidoSidoTuutiData = null;
        //文言リスト
        private List<UserCustomKomokuData> _tokubetuKatudoTypeData = null;
        //表示グリッド用変数
        private DataTable _dtTokubetuKatudoGridData = null;
        //入力チェック用
        private List<ValidateData> _validateData = null;
        // 設定反映用XML
        private XElement _customConfigXML = null;   //印刷時の出力する印刷設定
        //XMLのフォルダパス
        private string _xmlPath = null;
        /// <summary>
        /// Setting XML read from _xmlPath on every InitializeLoadData; the type list is built from
        /// it, so it must be loaded before that list.
        /// </summary>
        private System.Xml.Linq.XElement _xelmSettei;

        /// <summary>
        /// Designer container; Dispose releases it only when it is non-null.
        /// </summary>
        private System.ComponentModel.IContainer components;

        #endregion

        #region "プロパティ"
        /// <summary>
        /// 特別活動評価ロジック
        /// </summary>
        private HyokaTokubetuKatudoItiranLogic HyokaTokubetuKatudoItiranLogic = new HyokaTokubetuKatudoItiranLogic(BLCLSID.HyokaTokubetuKatudoItiranLogic);
        /// <summary>
        /// 特別活動設定反映用ロジック
        /// </summary>
        private SetteiTokubetuKatudoTypeLogic SetteiTokubetuKatudoTypeLogic = new SetteiTokubetuKatudoTypeLogic(BLCLSID.SetteiTokubetuKatudoTypeLogic);

        #endregion


        /// <summary>
        /// コンストラクタ
        /// </summary>
        /// <param name="uctlLeftNavi"></param>
        /// <param name="uctlRightNavi"></param>
        public HyokaTokubetuKatudoItiran(LeftNavi uctlLeftNavi, RightNaviHyoka uctlRightNavi)
        {
            // The designer defaults for both grids are applied before any handler below is
            // attached.
            InitializeComponent();

            // Picks the cache the base class reads, for example through GetCacheOfJidoData and
            // GetCacheOfTokubetuKatudoData.
            this._useCacheModeType = CACHE_MODE_TYPE.TSUCHIHYO;
            this.IsUnderDevelopmentFunc = false;

            //画面表示時のラベルを初期化
            this.TitleName = ___TITLE;

            //ナビゲータを設定
            this._leftNavi = uctlLeftNavi;
            this._rightNavi = uctlRightNavi;
            // The same page code 506 is passed as a string to GetCustomReportSettingXML in
            // InitializeControl, so the two must change together.
            this._rightNavi.subPageCode = 506;

            // Switches the base class's paste handling to the multi-line mode used by
            // PastMultiSelectedCellsOfGrid.
            this.SetIsUsePastMultiLineMode(true);

            // The menu starts empty; InitializeRightNavi fills it, and
            // ContexMenuOfGrid_ItemClicked handles its clicks.
            GridContextMenuStrip = new ContextMenuStrip();
            this._PrintDialog = new PrintDialog();

            //画面のリサイズイベント
            this.Resize += new EventHandler(this.OnResize);

            //フォーム内のイベント
            this.LeftNaviChanged += new EventHandler(OnLeftNaviChanged);
            // Navigator events reach this screen only through these two handlers, which branch on
            // NaviEventArgs.eventCommand.
            this.RightNaviChanged += new EventHandler(OnRightNaviChanged);
            this.UpdateData += new EventHandler(this.OnUpdateData);
            // Only the left grid's scroll and cell activation are hooked; its editing keys and
            // cell events are not wired, so it acts as a row header for the right grid.
            this.ugdLeft.AfterRowRegionScroll += new RowScrollRegionEventHandler(this.ugdLeft_AfterRowRegionScroll);
            this.ugdLeft.AfterCellActivate += new System.EventHandler(this.ugdLeft_AfterCellActivate);
            this.ugdRight.AfterRowRegionScroll += new RowScrollRegionEventHandler(this.ugdRight_AfterRowRegionScroll);
            // KeyPress turns typed characters into evaluation values and Enter into cursor moves,
            // while KeyDown handles Ctrl+C, Ctrl+V and Delete; both use the same active-cell
            // checks.
            this.ugdRight.KeyPress += new KeyPressEventHandler(ugd_KeyPress);
            this.ugdRight.KeyDown += new System.Windows.Forms.KeyEventHandler(ugd_KeyDown);
            this.ugdRight.Enter += new System.EventHandler(this.ugdRight_Enter);
            this.ugdRight.AfterCellUpdate += new Infragistics.Win.UltraWinGrid.CellEventHandler(this.ugdRight_AfterCellUpdate);
            // Two DoubleClickCell handlers are attached; a multicast event calls them in the order
            // added, so ugd_DoubleClickCell's A/B/C cycle runs before
            // DoDoubleClickCell_EnterEditMode.
            this.ugdRight.DoubleClickCell += new Infragistics.Win.UltraWinGrid.DoubleClickCellEventHandler(ugd_DoubleClickCell);
            this.ugdRight.CellChange += new CellEventHandler(ugdRight_CellChange);
            this.ugdRight.BeforeCellActivate += new Infragistics.Win.UltraWinGrid.CancelableCellEventHandler(ugdRight_BeforeCellActivate);
            this.ugdRight.BeforeCellDeactivate += new System.ComponentModel.CancelEventHandler(ugdRight_BeforeCellDeactivate);
            this.ugdRight.InitializeRow += new Infragistics.Win.UltraWinGrid.InitializeRowEventHandler(ugd_InitializeRow);
            this.ugdRight.MouseDown += new MouseEventHandler(this.DoMouseDown_ContextMenuStrip);
            // Second double-click handler; see the first one above for the order the two run in.
            this.ugdRight.DoubleClickCell += new DoubleClickCellEventHandler(this.DoDoubleClickCell_EnterEditMode);
        }

        /// <summary>
        /// コンストラクタ
        /// </summary>
        public HyokaTokubetuKatudoItiran()
        {
        }

        #region "初期化とロード"
        /// <summary>
        /// Initialize時の画面コントロール初期化
        /// </summary>
        public override void InitializeControl()
        {
            // Errors here are logged and shown but not rethrown, so InitialaizeClassControl goes
            // on to set up the navigators even when this step fails.
            try
            {
                // Only the path is resolved here; InitializeLoadData reads the XML from it later,
                // so this must run first.
                this._xmlPath = SetteiTokubetuKatudoTypeLogic.GetXMLPathOfHyokaItemSetting("setting_tokubetu_katudotype.xml");

                // The right-hand sub panel is hidden, and SetupGrid and OnResize size both grids
                // against pnlSubBody instead.
                this.pnlSubControl.Visible = false;               //右バーを非表示にします

                // Dock is turned off because SetupGrid and OnResize set Left, Top, Width and
                // Height by hand, which docking would override.
                this.ugdLeft.Dock = System.Windows.Forms.DockStyle.None;
                this.ugdRight.Dock = System.Windows.Forms.DockStyle.None;

                //【メイン】
                //一時実行モードはOFFに設定
                this.InterruptMode = false;

                // CursorMove is 1 when rbtnMoveCursor_1 is checked and 2 otherwise; _MoveCursor
                // passes it to GetNextMoveCell to choose the direction. The lines after this also
                // load _customConfigXML for page 506, which InitializeLoadData and SetupGrid need.
                _CurrentSettingValues.CursorMove = _rightNavi.rbtnMoveCursor_1.IsChecked == true ? 1 : 2;

                //カレントの設定値を格納
                SetCurrentSettingValues();

                //文例の使用種別を特別活動に設定
                this._CurrentSettingValues.BunreiUserType = BUNREI_USE_TYPE.TOKUBETU_KATUDO;

                //画面タイトルの表示と設定
                _TitleInfoItems = new int[] { 1, 3 };
                // Set before UpdateTitle so MakeTitleInfo sees the value for title items 1 and 3.
                this._CurrentSettingValues.TestOtherCd = ___TEST_OTHER_CD;
                // OnLeftNaviChanged calls UpdateTitle with the same arguments after every
                // navigator change, so the title follows the current class and term.
                this.UpdateTitle(this.TitleName, MakeTitleInfo(_TitleInfoItems));

                //印刷時の出力する印刷設定
                this._customConfigXML = HyokaTokubetuKatudoItiranLogic.GetCustomReportSettingXML("506", this._CurrentSettingValues);
            }
            catch (Exception e)
            {
                // Only logged and shown; callers carry on with whatever fields were set before the
                // failure.
                LoggerWrap.Error(e.Message, e.StackTrace);
                this.ShowExceptionMessage(e);
            }
        }

        /// <summary>
        /// Initialize時の左側のナビゲータの表示と初期化
        /// </summary>
        public override void InitializeLeftNavi()
        {
            //次期機能非表示判定
            if (!IsUnderDevelopmentFunc)
            {
                //左ナビのクラスと学期のみを表示
                _leftNavi.suspendMode = true;

                // The left navigator is held in suspendMode while the list boxes are shown or
                // hidden; only the class and term parts stay visible.
                _leftNavi.HideTangenListBox = true;

                // 学年, 教科, 単元 and 児童 selectors are collapsed because this screen takes only a class
                // and a term.
                _leftNavi.grdGakunen.Visibility = System.Windows.Visibility.Collapsed;
                _leftNavi.grdClass.Visibility = System.Windows.Visibility.Visible;

                _leftNavi.grdKyoka.Visibility = System.Windows.Visibility.Collapsed;

                _leftNavi.grdGakki.Visibility = System.Windows.Visibility.Visible;

                _leftNavi.grdTangen.Visibility = System.Windows.Visibility.Collapsed;
                _leftNavi.grdJido.Visibility = System.Windows.Visibility.Collapsed;

                _leftNavi.EnableKyokaListBox();
                _leftNavi.HasNenkanGakkiListBox(true);

                // suspendMode is turned off before ResetGakunenOfCurrentClass, so that call runs
                // with the navigator active again.
                _leftNavi.suspendMode = false;

                //1度クラスを再読み込みさせた方が表示される
                _leftNavi.ResetGakunenOfCurrentClass();
            }
        }

        /// <summary>
        /// Initialize時の右側のナビゲータの表示と初期化
        /// </summary>
        public override void InitializeRightNavi()
        {
            // suspendMode stays on from here to the line after the labels are set, so the right
            // navigator is reconfigured as one batch.
            this._rightNavi.suspendMode = true;

            //いったん初期化してから特別活動で使用する情報を登録する
            this._rightNavi.InitializeRightNavi();

            //機能ボタンの表示設定
            this._rightNavi.fncSave.Visibility = System.Windows.Visibility.Visible;
            this._rightNavi.fncPrint.Visibility = System.Windows.Visibility.Visible;
            this._rightNavi.fncReturn.Visibility = System.Windows.Visibility.Collapsed;
            this._rightNavi.fncInputType.Visibility = System.Windows.Visibility.Visible;
            //文例読込ボタンを表示
            this._rightNavi.fncReadBunrei.Visibility = System.Windows.Visibility.Visible;
            this._rightNavi.fncReadCustomBunrei.Visibility = System.Windows.Visibility.Visible;
            this._rightNavi.fncAddBunreiAll.Visibility = System.Windows.Visibility.Collapsed;
            this._rightNavi.fncAddBunreiSelect.Visibility = System.Windows.Visibility.Collapsed;
            this._rightNavi.fncOutputExcel.Visibility = System.Windows.Visibility.Visible; //画面を表示出力
            this._rightNavi.fncOutputC4th.Visibility = System.Windows.Visibility.Visible;
            this._rightNavi.fncSetteiKomoku.Visibility = System.Windows.Visibility.Visible;
            this._rightNavi.fncSettei.Visibility = System.Windows.Visibility.Visible;
            this._rightNavi.fncSetteiYourokuHyoka.Visibility = System.Windows.Visibility.Collapsed;
            this._rightNavi.fncGridControl.Visibility = System.Windows.Visibility.Visible;
            this._rightNavi.btnCopyData.Visibility = System.Windows.Visibility.Visible;
            this._rightNavi.btnClearData.Visibility = System.Windows.Visibility.Visible;
            this._rightNavi.btnFromEmpty.Visibility = System.Windows.Visibility.Visible;
            this._rightNavi.btnSmallPastData.Visibility = System.Windows.Visibility.Collapsed;
            //置換ボタンを表示
            this._rightNavi.btnReplaceText.Visibility = System.Windows.Visibility.Visible;

            //設定画面のページ(xmlファイルと対応)
            this._rightNavi.SetSetteiPage = (SETTEI_PAGE_CD)___TASSEI_TEST_TYPE;

            //一時実行時は戻るボタンを表示
            if (InterruptMode)
            {
                this._rightNavi.fncReturn.Visibility = System.Windows.Visibility.Visible;
            }

            //画面に表示する記録名称に更新する
            this._rightNavi.rbtnInputType_1.Content = "個人別";
            // The second radio button is the list view and starts checked, which matches the grid
            // layout this screen builds.
            this._rightNavi.rbtnInputType_2.Content = "一覧表";
            // 個人別 is offered as the other input type, but this screen itself only builds the list
            // layout.
            this._rightNavi.rbtnInputType_2.IsChecked = true;

            // btnCopyData, btnClearData and btnFromEmpty are relabelled to copy, paste and undo,
            // whatever their names suggest.
            this._rightNavi.btnCopyData.Content = "コピー";
            this._rightNavi.btnClearData.Content = "貼り付け";
            this._rightNavi.btnFromEmpty.Content = "元に戻す";

            // The navigator is released before the context menu is built, and that menu does not
            // depend on navigator state.
            this._rightNavi.suspendMode = false;

            // The NAME values copy, past and del must match the switch cases in
            // ContexMenuOfGrid_ItemClicked, or a click does nothing.
            var ctxItems = new List<ContextMenuItems> {
  				new ContextMenuItems{NAME = "copy", TEXT = "コピー", IS_USE = true},
  				new ContextMenuItems{NAME = "past", TEXT = "貼り付け", IS_USE = true},
  				new ContextMenuItems{NAME = "del", TEXT = "削除", IS_USE = true},
  			};
            // Builds GridContextMenuStrip's items; DoMouseDown_ContextMenuStrip, wired in the
            // constructor, shows the menu.
            this.CreateContexMenuOfGrid(ctxItems);

            return;
        }

        /// <summary>
        /// フォームイベント時の初期化
        /// </summary>
        public override void InitialaizeClassControl()
        {
            try
            {
                // The order matters: InitializeControl loads _xmlPath, _customConfigXML and
                // CursorMove, which the later steps and InitializeLoadData use.
                InitializeControl();
                InitializeLeftNavi();
                InitializeRightNavi();
            }
            catch (Exception e)
            {
                LoggerWrap.Error(e.Message, e.StackTrace);
                this.ShowExceptionMessage(e);
            }
        }

        /// <summary>
        /// Enter時のコンテンツの再初期化とロード
        /// </summary>
        public override void InitialaizeReturnControl()
        {
            // Re-entry refreshes the navigator and settings before data is reloaded, then runs the
            // same load sequence a class change uses: load, lock state, grid setup, binding.
            InitializeLeftNavi();
            SetCurrentSettingValues();
            // Must run before SetupGrid, because AddDataColumnRight builds the right grid's
            // columns from _tokubetuKatudoTypeData.
            this.InitializeLoadData();
            this.PreLoadData();

            // SetupGrid clears both DataSources, and LoadData then binds fresh ones.
            this.SetupGrid();
            this.LoadData();
        }

        /// <summary>
        /// 外観の初期化　オーバーライド
        /// </summary>
        protected override void InitializeLoadData()
        {
            // Errors are logged and shown without rethrowing, so on failure the lists keep their
            // earlier values and the grid is built from those.
            try
            {
                // 設定値XMLの読み込み
                this._xelmSettei = this.SetteiTokubetuKatudoTypeLogic.GetSettingXML(this._xmlPath);

                //児童・生徒通知用データ
                _jidoSidoTuutiData = HyokaTokubetuKatudoItiranLogic.GetJidoSidoTuutiData(GetCacheOfTokubetuKatudoData, _CurrentSettingValues);
                //文言リスト　クラス情報に依存するため、学年情報を書き換えた後実行する必要がある
                _tokubetuKatudoTypeData = SetteiTokubetuKatudoTypeLogic.GetCustomTypeDataXML(this._xelmSettei, this.SetteiTokubetuKatudoTypeLogic.GetDefaultCustomTypeDataTypeList(), _CurrentSettingValues, false);

                // Length limits are read from the report settings XML and the type list;
                // _IsEffectiveGridActiveValue looks them up by a NAIYO_KANTEN_ key and falls back
                // to ___INPUT_MAX_LENGTH when none is found.
                this._validateData = HyokaTokubetuKatudoItiranLogic.GetValidateInputLength(this._customConfigXML, this._tokubetuKatudoTypeData);
            }
            catch (Exception e)
            {
                LoggerWrap.Error(e.Message, e.StackTrace);
                this.ShowExceptionMessage(e);
            }
        }

        /// <summary>
        /// 外観の初期化　オーバーライド
        /// </summary>
        protected override void PreLoadData()
        {
            // _IsDataLock is later read by the replace and custom bunrei paths to skip editing.
            try
            {
                //学期データロック状態
                _IsDataLock = HyokaTokubetuKatudoItiranLogic.IsDataLockOfGakki(this._CurrentSettingValues);

                //学期データロック状態のステートに保存されたカレントの学期データロック情報を再格納
                HyokaTokubetuKatudoItiranLogic.SetBoolIsDataLock(_IsDataLock);
                //学期データロックシンボルの描画状態の更新
                base.UpdateDataLockSymbol(_IsDataLock);
            }
            catch (Exception e)
            {
                LoggerWrap.Error(e.Message, e.StackTrace);
                // Unlike the other load steps, a failure here is wrapped and rethrown, so the
                // caller's load sequence stops.
                throw new ApplicationException("グリッドのバインディングソースの初期化に失敗しました。", e);
            }

        }

        /// <summary>
        /// Empty; the table is built in LoadGridData instead.
        /// </summary>
        protected void InitializeGridData()
        {
        }
        #endregion

        #region "グリッドの設定とデータの読み込み"
        //フォーム情報としてグリッドを取得するメソッドのオーバーライド
        protected override UltraGrid[] FormGrids { get { return new UltraGrid[] { ugdLeft, ugdRight }; } }

        /// <summary>
        /// フォームに配置したグリッドの親子や表示形式、色などの設定
        /// </summary>
        /// <remarks>
        /// 印刷機能もこのグリッド設定を元に行う
        /// </remarks>
        protected override void SetupGrid()
        {
            //基本設定を実行
            base.SetupGrid();

            //グリッドのデータをクリア
            this.ugdLeft.DataSource = null;
            // Both grids are unbound before their bands are rebuilt, so columns are added to an
            // empty layout.
            this.ugdRight.DataSource = null;

            //拡大縮小設定
            this.HyokaTokubetuKatudoItiranLogic.SetScaleOfGrid(this._CurrentSettingValues);

            //左側のグリッドの設定
            UltraGridBand ugdLeftBand = this.ugdLeft.DisplayLayout.Bands[0];

            // ColumnLayout lets AddDataColumnLeft place columns by row-layout position; the card
            // width read below depends on it.
            ugdLeftBand.RowLayoutStyle = RowLayoutStyle.ColumnLayout;
            //グリッドのカラムを設定する
            this.HyokaTokubetuKatudoItiranLogic.AddDataColumnLeft(ugdLeftBand, null, false, false, this._customConfigXML);

            //左のグリッドのサイズを合わせる
            this._ugdLefWidth = ugdLeftBand.CardWidthResolved + 2;

            //スクロールバーを表示しない
            this.ugdLeft.DisplayLayout.Scrollbars = Infragistics.Win.UltraWinGrid.Scrollbars.None;
            //データがない行も表示する
            this.ugdLeft.DisplayLayout.EmptyRowSettings.ShowEmptyRows = true;

            //配置を指定
            this.ugdLeft.Left = ___GRID_LEFT_POSITION;
            this.ugdLeft.Top = ___GRID_TOP_POSITION;
            // The left grid fills the panel height less 1 pixel, and the right grid copies this
            // height so the rows line up.
            this.ugdLeft.Height = pnlSubBody.Height - ___BOTTOM_SPACE_OFFSET;
            this.ugdLeft.Width = this._ugdLefWidth;

            //アイテムをアクティブにした場合に背景色があるように設定
            this.ugdLeft.DisplayLayout.Override.ActiveAppearancesEnabled = DefaultableBoolean.True;
            this.ugdLeft.DisplayLayout.Override.ActiveRowAppearance.BackColor = Constants.INPUT_SENTAKU_BACKCOLOR;
            this.ugdLeft.DisplayLayout.Override.ActiveRowAppearance.ForeColor = Constants.INPUT_SENTAKU_ROW_CHARACTER;

            //右側のグリッドの設定
            UltraGridLayout ugdRightLayout = this.ugdRight.DisplayLayout;

            UltraGridBand ugdRightBand = this.ugdRight.DisplayLayout.Bands[0];

            ugdRightBand.RowLayoutStyle = RowLayoutStyle.ColumnLayout;

            // 設定に応じて行う
            this.HyokaTokubetuKatudoItiranLogic.AddDataColumnRight(ugdRightBand, null, false, false, this._tokubetuKatudoTypeData, this._customConfigXML);

            //右グリッドの表示プロパティの設定
            ugdRightLayout.Override.TipStyleCell = Infragistics.Win.UltraWinGrid.TipStyle.Hide;
            /*右列のグリッドのサイズ設定*/

            this.ugdRight.Top = this.ugdLeft.Top;
            // With ___LEFT_RIGHT_SPACE_OFFSET at -2 the right grid starts 2 pixels inside the left
            // grid's right edge: a left width of 150 gives Left = 4 + 150 - 2 = 152, while the
            // left grid ends at 154.
            this.ugdRight.Left = ___GRID_LEFT_POSITION + this.ugdLeft.Width + ___LEFT_RIGHT_SPACE_OFFSET;

            // Width = panel width - (left width + 4 - 2) - 4; for a panel of 800 and a left width
            // of 150 that is 800 - 152 - 4 = 644, so the right edge sits at 796, 4 pixels inside
            // the panel.
            this.ugdRight.Width = pnlSubBody.Width - (this.ugdLeft.Width + ___GRID_LEFT_POSITION + ___LEFT_RIGHT_SPACE_OFFSET) - ___RIGHT_SPACE_OFFSET;
            this.ugdRight.Height = this.ugdLeft.Height;

            //アイテムをアクティブにした場合に背景色があるように設定
            this.ugdRight.DisplayLayout.Override.ActiveAppearancesEnabled = DefaultableBoolean.True;
            this.ugdRight.DisplayLayout.Override.ActiveRowAppearance.BackColor = Constants.INPUT_SENTAKU_BACKCOLOR;
            this.ugdRight.DisplayLayout.Override.ActiveRowAppearance.ForeColor = Constants.INPUT_SENTAKU_ROW_CHARACTER;

            //セル単位の選択とする
            this.SetupDisplayLayoutCellSelectMode(this.ugdRight, CellClickAction.CellSelect, SelectType.Extended);
        }

        /// <summary>
        /// グリッドにデータを読み込ませるメソッドクラス
        /// </summary>
        protected override bool LoadGridData()
        {
            // Both grids are bound from the same student cache; the right table is built from it
            // too, so row i of each grid belongs to the same student, which the cell-activation
            // handlers rely on.
            try
            {
                //左側の生徒氏名のみのグリッドにデータを読み込み
                this.ugdLeft.DataSource = new BindingSource(GetCacheOfJidoData, null);

                //表示のグリッドに表示するデータを作成
                this._dtTokubetuKatudoGridData = this.HyokaTokubetuKatudoItiranLogic.CreateTokubetuKatudoGridData(
                    this._jidoSidoTuutiData,
                    this._tokubetuKatudoTypeData,
                    GetCacheOfJidoData,
                    _CurrentSettingValues);

                //読込んだデータのデータセットを表示のグリッドに読み込み
                this.ugdRight.DataSource = new BindingSource(this._dtTokubetuKatudoGridData, null);

                // Applied after binding, when the right grid's rows exist.
                SetGridHyphenation(ugdRight);
            }
            catch (Exception e)
            {
                LoggerWrap.Error(e.Message, e.StackTrace);
                // Rethrown as ApplicationException after logging; the success path always returns
                // true.
                throw new ApplicationException("特別活動の記録グリッドデータの初期化に失敗しました。", e);
            }
            return true;
        }
        #endregion

        #region "データの保存"
        /// <summary>
        /// 特別活動データの保存処理を実行するメソッド　オーバーライド
        /// </summary>
        protected override bool SaveData()
        {
            // The parameterless overload always asks for messages; Validate and the print path
            // call SaveData(false) instead.
            return this.SaveData(true);
        }

        /// <summary>
        /// 特別活動データの保存処理を実行するメソッド　オーバーロード
        /// </summary>
        protected override bool SaveData(bool messageDisp)
        {
            // Stays false unless the logic reports ProcessingSuccess; both the cache refresh and
            // the reload after the finally block depend on it.
            bool IsSaveData = false;
            try
            {
                //PreSave
                base.PreSaveData();
                // Clearing the active cell and selection first means no cell is left active or
                // selected while the bound table is written.
                PreSave();

                // The connect, the write and doCommit share this scope; when the status is not
                // success, doCommit is never reached.
                using (TransactionScope ts = new TransactionScope())
                {

                    // Opened inside the scope so its work joins the transaction; the finally block
                    // below always calls DisConnect.
                    this._dcOfTsuchi.Connect(false);

                    ResultEnumStatus status;
                    // Writes the whole bound DataTable for the current settings; the status object
                    // carries the error text shown on failure.
                    status = HyokaTokubetuKatudoItiranLogic.SetTokubetuKatudoData(this._dcOfTsuchi, this._dtTokubetuKatudoGridData, this._CurrentSettingValues);

                    // Success commits first; the length check after it only affects messages, and
                    // a failing check still counts as saved.
                    if (status == ResultEnumStatus.ProcessingSuccess)
                    {
                        //****原簿登録処理****
                        this.doCommit(ts, false);

                        string strOutMsg = string.Empty;
                        // Runs with messages off and collects the first error text; when the check
                        // passes only 正常に登録しました is shown, and when it fails that text is prefixed
                        // to the error.
                        if (_ValidateSaveData(false, ref strOutMsg))
                        {
                            ShowNotifyInformationMessage("正常に登録しました");
                        }
                        else
                        {
                            if (!string.IsNullOrEmpty(strOutMsg))
                            {
                                strOutMsg = string.Format("正常に登録しました\r\n{0}", strOutMsg);
                                ShowNotifyInformationMessage(strOutMsg);
                            }
                        }

                        // IsValidate is set true here, though the check above writes its own
                        // result into the same flag in its finally block.
                        IsSaveData = true;
                        _quatetoCache.IsValidate = true;
                    }
                    else
                    {
                        // A failed status with an empty message shows nothing, and the method
                        // returns false.
                        if (!string.IsNullOrEmpty(status.Message))
                        {
                            ShowNotifyErrorMessage(status.Message);
                        }
                    }
                }

                //原簿が登録できた後にキャッシュデータも更新する
                if (IsSaveData)
                {
                    //クラス判定
                    int intSaveClassCd = _CurrentSettingValues.ClassCd;

                    //キャッシュ更新
                    _quatetoCache.AppRecodeData.TokubetuKatudoData = HyokaTokubetuKatudoItiranLogic.GetCaheDataByClassOfTokubetuKatudo(this._dcOfTsuchi, intSaveClassCd);
                    // The notice data is rebuilt from the refreshed cache for the class read into
                    // intSaveClassCd, so later reloads see what was saved.
                    this._jidoSidoTuutiData = HyokaTokubetuKatudoItiranLogic.GetJidoSidoTuutiData(GetCacheOfTokubetuKatudoData, _CurrentSettingValues);


                }
            }
            catch (Exception e)
            {
                // Exceptions are logged and shown to the user, and the caller sees a false return.
                LoggerWrap.Warning(e.Message, e.StackTrace);
                this.ShowExceptionMessage(e);
            }
            finally
            {
                // Runs on success, failure or exception.
                this._dcOfTsuchi.DisConnect();
            }


            // After a save, InitializeLoadData re-reads the setting XML, notice data, type list
            // and limits; the grid itself is not rebound here.
            if (IsSaveData)
            {
                InitializeLoadData();
            }

            // True only when the logic reported success; an exception or a failed status gives
            // false.
            return IsSaveData;
        }

        #endregion

        #region 原簿保存前の処理
        /// <summary>原簿保存前の処理</summary>
        public void PreSave()
        {
            try
            {
                // Both grids drop their active cell and the right grid clears its selection; a
                // failure is only logged so the save goes on.
                this.ugdLeft.ActiveCell = null;
                this.ugdRight.ActiveCell = null;
                this.ugdRight.Selected.Cells.Clear();
            }
            catch (Exception e)
            {
                LoggerWrap.Warning(e.Message, e.StackTrace);
            }
        }
        #endregion ****原簿保存前の処理****


        /// <summary>
        /// プロセスの左右のナビゲータ入力規制チェックメソッド
        /// </summary>
        /// <returns></returns>
        public override bool Validate()
        {
            try
            {
                // A locked term returns true at once: no prompt, and IsEdit and IsValidate are
                // left unchanged.
                if (this.CheckIsDataLockOfGakki(false))
                {
                    return true;
                }

                //データ値の変更判定
                if (base.IsEdit)
                {
                    // The three helper windows are closed before the question so they cannot cover
                    // it.
                    base.CloseTuutiBunreiWindow();
                    base.CloseReplaceTextWindow();
                    base.CloseInsertCustomBunreiWindow();
                    // Yes saves; No falls through to the code below, which clears IsEdit, so
                    // unsaved edits are dropped from tracking.
                    if (base.ShowYesNoMessage("データが変更されております。保存しますか？"))
                    {
                        // A failed save marks the cache invalid and returns false to the caller.
                        if (!this.SaveData(false))
                        {
                            _quatetoCache.IsValidate = false;
                            return false;
                        }
                        return true;
                    }
                }

                // Reached when nothing was edited or the user chose not to save.
                _quatetoCache.IsValidate = true;
                IsEdit = false;

                return true;
            }
            catch (Exception ex)
            {
                LoggerWrap.Error(ex.Message, ex.StackTrace);
                throw;
            }
        }
        /// <summary>
        /// Shows messages directly; this overload's collected text is thrown away.
        /// </summary>
        private bool _ValidateSaveData()
        {
            string strOutMsg = string.Empty;
            return _ValidateSaveData(true, ref strOutMsg);
        }

        /// <summary>
        /// Scans every row of the right grid, checking each used type's NAIYO_ cell in ORDERNO
        /// order and then NAIYO_99; the first failure ends the scan. The finally block copies the
        /// result into _quatetoCache.IsValidate.
        /// </summary>
        private bool _ValidateSaveData(bool isShowMsg, ref string outMsg)
        {
            bool result = true;
            try
            {
                UltraGrid grid = this.ugdRight;

                foreach (UltraGridRow row in grid.Rows)
                {
                    // Only types with IS_USE == 1 are checked, so text columns of unused types are
                    // never length-tested.
                    foreach (UserCustomKomokuData komoku in _tokubetuKatudoTypeData.Where(q => q.IS_USE == 1).OrderBy(o => o.ORDERNO).ToList())
                    {
                        string cd = komoku.CUSTOM_TYPE_CD.ToString();
                        // The column key is NAIYO_ plus CUSTOM_TYPE_CD; CUSTOM_TYPE_CD 3 gives
                        // NAIYO_3.
                        UltraGridCell kantenCell = row.Cells["NAIYO_" + cd];

                        // A failing cell in a visible column is put into edit mode with its text
                        // selected; for a hidden column only the result changes.
                        if (!this._IsEffectiveGridActiveValue(kantenCell, ((kantenCell).Value).ToString(), isShowMsg, ref outMsg))
                        {
                            if (!kantenCell.Column.Hidden)
                            {
                                //初期化後、アクティブセルに設定する
                                grid.PerformAction(UltraGridAction.EnterEditMode);
                                kantenCell.SelectAll();
                                //左のグリッドも同じスクロール位置になるようにする
                                this.ugdLeft.ActiveRowScrollRegion.ScrollPosition = grid.ActiveRowScrollRegion.ScrollPosition;
                            }
                            result = false;
                            return result;
                        }
                    }

                    //活動のようすチェック
                    {
                        // The fixed NAIYO_99 column is checked with its display Text, while the
                        // type columns above use Value.
                        UltraGridCell kantenCell = row.Cells["NAIYO_99"];
                        if (!this._IsEffectiveGridActiveValue(kantenCell, kantenCell.Text, isShowMsg, ref outMsg))
                        {
                            if (!kantenCell.Column.Hidden)
                            {
                                //初期化後、アクティブセルに設定する
                                grid.PerformAction(UltraGridAction.EnterEditMode);
                                kantenCell.SelectAll();
                            }
                            result = true;
                            return result;
                        }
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
                _quatetoCache.IsValidate = result;
            }
            return result;
        }

        /// <summary>入力値のチェックロジック</summary>
        /// <param name="cell">変更がかかったセル</param>
        /// <param name="targetValue">チェック対象の値</param>
        /// <param name="isShowMsg">エラー時メッセージ表示：しない場合：false</param>
        private bool _IsEffectiveGridActiveValue(UltraGridCell cell, string targetValue, bool isShowMsg)
        {
            string outMsg = string.Empty;
            return _IsEffectiveGridActiveValue(cell, targetValue, isShowMsg, ref outMsg);
        }

        /// <summary>入力値のチェックロジック</summary>
        /// <param name="cell">変更がかかったセル</param>
        /// <param name="targetValue">チェック対象の値</param>
        /// <param name="isShowMsg">エラー時メッセージ表示：しない場合：false</param>
        private bool _IsEffectiveGridActiveValue(UltraGridCell cell, string targetValue, bool isShowMsg, ref string outMsg)
        {
            // True means valid; a cell whose key starts with neither NAIYO_ nor HYOKA_ passes
            // unchecked.
            bool result = true; //true:正常終了　false:異常終了

            try
            {
                // Text columns are checked for byte length against a per-column limit.
                if (cell.Column.Key.StartsWith("NAIYO_")) //記述欄
                {
                    // Builds the limit key: NAIYO_3 becomes NAIYO_KANTEN_3, and NAIYO_99 becomes
                    // NAIYO_KANTEN_99.
                    string searchKey = cell.Column.Key.Replace("NAIYO", "NAIYO_KANTEN");
                    ValidateData validate = HyokaTokubetuKatudoItiranLogic.GetValidateValue(this._validateData, searchKey);
                    // The limit is VALUE from the matched entry or 120 when none matches. A
                    // non-numeric VALUE makes int.Parse throw; the catch below only logs it, and
                    // result stays true.
                    int inputMaxLen = (validate != null) ? int.Parse(validate.VALUE) : ___INPUT_MAX_LENGTH; //目安値の存在チェック

                    // Leading and trailing spaces are trimmed before measuring, so they do not
                    // count toward the limit.
                    if (!this.CheckByteLength(targetValue.Trim(), inputMaxLen))
                    {
                        cell.Activate();
                        string caption = (validate != null) ? validate.CAPTION : cell.Column.Header.Caption;
                        // The message gives half the byte limit as full-width characters: a limit
                        // of 120 shows 60, and 81 shows 40.
                        string strOutMsg = string.Format("「{0}」の入力文字数が制限をこえました\n最大{1}文字（全角）までにしてください", caption, inputMaxLen / 2);
                        outMsg = strOutMsg;
                        if (isShowMsg)
                        {
                            ShowNotifyErrorMessage(strOutMsg);
                        }
                        result = false;
                    }
                }
                else if (cell.Column.Key.StartsWith("HYOKA_")) //評価欄
                {
                    // Evaluation cells accept only these six exact strings, so an empty string, a
                    // lowercase a or a space fails.
                    result = (new[]{
                        "A",
                        "B",
                        "C",
                        "3",
                        "2",
                        "1",
                     }.Contains(targetValue));

                    if (!result)
                    {
                        string strOutMsg = string.Format("A・B・C，3・2・1の何れかの値を入力してください", new object[] { });
                        outMsg = strOutMsg;
                        if (isShowMsg)
                        {
                            ShowNotifyErrorMessage(strOutMsg);
                        }
                    }
                }

            }
            catch (Exception ex)
            {
                LoggerWrap.Warning(ex.Message, ex.StackTrace);
            }
            // Also true when an exception was caught, so an error during the check never blocks
            // input.
            return result;
        }
        #region "外観の調整"
        /// <summary>
        /// フォームのリサイズイベントプロセス
        /// </summary>
        protected override void OnResize(object sender, EventArgs e)
        {
            // Repeats SetupGrid's size math on every resize; the left width stays at the value
            // SetupGrid measured and only the heights and right width follow the panel.
            this.ugdLeft.Height = pnlSubBody.Height - ___BOTTOM_SPACE_OFFSET;
            this.ugdLeft.Width = this._ugdLefWidth;

            // Same formulas as SetupGrid: a 150-pixel left grid in an 800-pixel panel puts the
            // right grid at 152 with width 644.
            this.ugdRight.Left = ___GRID_LEFT_POSITION + this.ugdLeft.Width + ___LEFT_RIGHT_SPACE_OFFSET;
            this.ugdRight.Width = pnlSubBody.Width - (this.ugdLeft.Width + ___GRID_LEFT_POSITION + ___LEFT_RIGHT_SPACE_OFFSET) - ___RIGHT_SPACE_OFFSET;
            this.ugdRight.Height = this.ugdLeft.Height;
        }

        /// <summary>
        /// 原簿更新ボタンイベント
        /// </summary>
        private void OnUpdateData(object sender, EventArgs e)
        {
            // Helper windows close before any check, so they close even when the update stops
            // early.
            base.CloseTuutiBunreiWindow();
            base.CloseReplaceTextWindow();
            base.CloseInsertCustomBunreiWindow();
            //対象生徒が存在しない場合は処理を抜ける
            if (this.IsNotEntryJido())
            {
                return;
            }

            // Passing true lets the lock check report the lock itself; a locked term never reaches
            // the save prompt.
            if (base.CheckIsDataLockOfGakki(true))
            {
                return;
            }

            // Saving runs only when something changed and the user confirms; No returns with the
            // edits kept.
            if (IsEdit)
            {
                if (ShowYesNoMessage("表示されている特別活動の設定を登録しますか？"))
                {
                    //特別活動データの保存
                    this.SaveData();
                }
                else
                {
                    return;
                }

            }
            else
            {
                // With no edits, only a note that the data is already registered is shown.
                ShowNotifyInformationMessage("既に登録済みです");
            }
        }

        /// <summary>セルが更新された際の処理</summary>
        private void _MoveCursor()
        {
            //セルを移動
            UltraGrid grid = ugdRight;

            // The row range is the whole right grid, 0 to Rows.Count - 1; an empty grid gives
            // rowMax = -1.
            int rowMin = 0;
            int rowMax = grid.Rows.Count - 1;
            int columnMin = 0;
            UltraGridColumn[] columns = this.GetColumnsCollectionArray(grid.DisplayLayout.Bands[0].Columns);
            // Header HEAD_ columns and LabelOnly columns are left out, so the indexes count only
            // cells that can be input targets.
            var rightColumns = columns //LabelPositionが「LabelOnly」でないカラムのみ
                .Where(q => q.RowLayoutColumnInfo.LabelPosition != LabelPosition.LabelOnly && !q.Key.StartsWith("HEAD_")).ToArray();

            //Hiddenになったカラムを除いた後列インデックスを取得
            var columnMaxIndex = rightColumns.Count() - 1;

            // Walks back from the last column while it is hidden; for five columns with the last
            // two hidden it goes 4, 3 and stops at 2. Index 0 is never tested.
            for (int i = columnMaxIndex; i > 0; i--)
            {
                if (!rightColumns[i].Hidden)
                {
                    break;
                }
                columnMaxIndex--;
            }

            // 1 or 2 as set from the navigator's radio buttons in InitializeControl.
            int cursorMove = _CurrentSettingValues.CursorMove;

            // GetNextMoveCell chooses the next cell within these bounds, and it becomes the active
            // cell before edit mode is entered.
            grid.ActiveCell = GetNextMoveCell(grid, rowMin, rowMax, columnMin, columnMaxIndex, cursorMove);
            // Edit mode is entered on the new cell and then its selection is toggled, so the cell
            // is ready to type into.
            grid.PerformAction(UltraGridAction.EnterEditMode, false, false);
            grid.PerformAction(UltraGridAction.ToggleCellSel, false, false);
        }
        #endregion

        #region "メニュー操作"
        /// <summary>
        /// フォーム左ナビ変更イベント（年度・学期など）
        /// </summary>
        private void OnLeftNaviChanged(object sender, EventArgs e)
        {
            //次期機能非表示判定
            if (!IsUnderDevelopmentFunc)
            {
                //カレントの設定値を格納
                this.SetCurrentSettingValues();

                // The cast throws if another argument type is raised; the outer code has no catch.
                NaviEventArgs ev = (NaviEventArgs)e;

                //データ反映時
                switch (ev.eventCommand)
                {
                    // A class change repeats the whole setup, including navigators, report
                    // settings and data load, because the type list depends on class information.
                    case (int)LEFTNAVI_EVENT_TYPE.CLASS_CHANGE:
                        //初期化
                        this.InitialaizeClassControl();
                        //外観の初期化
                        this.InitializeLoadData();
                        this.PreLoadData();

                        //グリッドの設定
                        this.SetupGrid();
                        //グリッドデータの読込み
                        this.LoadGridData();
                        break;
                    // A term change only re-reads the lock state and rebinds, reusing the lists
                    // loaded by the last InitializeLoadData.
                    case (int)LEFTNAVI_EVENT_TYPE.GAKKI_CHANGE:
                        //外観の初期化
                        this.PreLoadData();
                        //グリッドの設定
                        this.SetupGrid();
                        //グリッドデータの読込み
                        this.LoadGridData();
                        break;
                }
            }
            //タイトルをカレント情報の表示にリセットする
            base.UpdateTitle(this.TitleName, MakeTitleInfo(_TitleInfoItems));

            //グリッドカラムの開閉状態を保持
            InitializeGridView();
        }

        /// <summary>
        /// フォーム右ナビ変更イベント（input・output・settingなど）
        /// </summary>
        private void OnRightNaviChanged(object sender, EventArgs e)
        {
            //[文例]ボタン
            if (((NaviEventArgs)e).eventCommand == (int)RIGHTNAVI_COMMON_EVENT_TYPE.TUUTI_BUNREI)
            {
                // Only one helper window is open at a time: the other two close before the bunrei
                // window opens.
                base.CloseReplaceTextWindow();
                base.CloseInsertCustomBunreiWindow();
                //通知文例の表示
                base.ShowTuutiBunreiWindow(_CurrentSettingValues);
            }

            //コピー・貼り付け・元に戻す
            if (ugdRight.ActiveCell != null)
            {
                //貼り付け
                if (((NaviEventArgs)e).eventCommand == (int)RIGHTNAVI_COMMON_EVENT_TYPE.PAST_DATA)
                {
                    if (base.CheckIsDataLockOfGakki(true))
                    {
                        return;
                    }
                    PastMultiSelectedCellsOfGrid(ugdRight, null);
                }

                //コピー
                if (((NaviEventArgs)e).eventCommand == 21)
                {
                    if (base.CheckIsDataLockOfGakki(true))
                    {
                        return;
                    }

                    if (ugdRight.ActiveCell != null)
                    {
                        CopyMultiSelectedCellsOfGrid(ugdRight);
                    }
                }

                //貼り付け
                if (((NaviEventArgs)e).eventCommand == 19)
                {
                    if (base.CheckIsDataLockOfGakki(true))
                    {
                        return;
                    }
                    PastMultiSelectedCellsOfGrid(ugdRight, null);
                }

                //元に戻す
                if (((NaviEventArgs)e).eventCommand == 54)
                {
                    if (base.CheckIsDataLockOfGakki(true))
                    {
                        return;
                    }
                    ugdRight.PerformAction(UltraGridAction.Undo);
                }
            }

            //一覧表印刷画面を開く
            if (((NaviEventArgs)e).eventCommand == (int)RIGHTNAVI_COMMON_EVENT_TYPE.PRINT)
            {
                // Printing closes the helper windows and skips everything when the class has no
                // students.
                base.CloseTuutiBunreiWindow();
                base.CloseReplaceTextWindow();
                base.CloseInsertCustomBunreiWindow();
                //対象生徒が存在しない場合は処理しない
                if (!this.IsNotEntryJido())
                {
                    // Short-circuit order: no edits means no prompt; answering No prints the
                    // unsaved grid; answering Yes and failing the save stops before printing.
                    if (IsEdit && base.ShowYesNoMessage("データが変更されております。保存しますか？") && !SaveData(false))
                    {
                        return;
                    }
                    // Printout builds the report from _dtTokubetuKatudoGridData, so unsaved edits
                    // in the bound table are printed too.
                    Printout();
                }
            }

            //Excel出力
            if (((NaviEventArgs)e).eventCommand == (int)RIGHTNAVI_COMMON_EVENT_TYPE.EXCEL)
            {
                base.CloseTuutiBunreiWindow();
                base.CloseReplaceTextWindow();
                base.CloseInsertCustomBunreiWindow();
                //対象生徒が存在しない場合は処理しない
                if (!this.IsNotEntryJido())
                {
                    ExcelOutPut();
                }
            }

            //C4th出力
            if (((NaviEventArgs)e).eventCommand == (int)RIGHTNAVI_COMMON_EVENT_TYPE.C4TH)
            {
                base.CloseTuutiBunreiWindow();
                base.CloseReplaceTextWindow();
                base.CloseInsertCustomBunreiWindow();
                //対象生徒が存在しない場合は処理しない
                if (!this.IsNotEntryJido())
                {
                    // Clone copies only the schema, so the rows are copied one by one below;
                    // renaming columns on this copy leaves the bound table's keys alone.
                    DataTable dtOutput = _dtTokubetuKatudoGridData.Clone();

                    //Cloneではデータがコピーされないため行を追加する
                    foreach (DataRow row in _dtTokubetuKatudoGridData.Rows)
                    {
                        // ItemArray copies the values into a new row, so later changes to dtOutput
                        // do not reach the grid's table.
                        dtOutput.Rows.Add(row.ItemArray);
                    }

                    // One entry describes all output columns, titled with the screen title; its
                    // KantenData list order follows the renamed columns.
                    KyokaHasKantenData KyokaKantenData = new KyokaHasKantenData();
                    KyokaKantenData.KYOKA_NAME = ___TITLE;
                    KyokaKantenData.KantenData = new List<KantenData>();
                    // Used evaluation columns become HYOKA_0_0_0 upward: with used codes 1, 2 and
                    // 3, HYOKA_1 to HYOKA_3 become HYOKA_0_0_0 to HYOKA_0_0_2.
                    foreach (UserCustomKomokuData komoku in _tokubetuKatudoTypeData.Where(komoku => komoku.IS_USE == 1))
                    {
                        // The suffix is CUSTOM_TYPE_CD - 1, so the names stay distinct and
                        // gap-free only when the used codes run from 1 to the used count.
                        dtOutput.Columns["HYOKA_" + komoku.CUSTOM_TYPE_CD].ColumnName = "HYOKA_0_0_" + (komoku.CUSTOM_TYPE_CD - 1);
                        KantenData kantenItem = new KantenData();
                        kantenItem.KANTEN_NAME = komoku.CUSTOM_TYPE_NAME;
                        kantenItem.KANTEN_CD = komoku.CUSTOM_TYPE_CD - 1;
                        KyokaKantenData.KantenData.Add(kantenItem);
                    }
                    // The used count offsets the text columns so they follow the evaluation
                    // columns.
                    int customTypeCount = _tokubetuKatudoTypeData.Where(komoku => komoku.IS_USE == 1).Count();
                    foreach (UserCustomKomokuData komoku in _tokubetuKatudoTypeData.Where(komoku => komoku.IS_USE == 1))
                    {
                        // With three used types, NAIYO_1 to NAIYO_3 become HYOKA_0_0_3 to
                        // HYOKA_0_0_5, each KANTEN_CD matching its suffix.
                        dtOutput.Columns["NAIYO_" + komoku.CUSTOM_TYPE_CD].ColumnName = "HYOKA_0_0_" + (komoku.CUSTOM_TYPE_CD - 1 + customTypeCount);
                        KantenData kantenItem = new KantenData();
                        kantenItem.KANTEN_NAME = komoku.CUSTOM_TYPE_NAME;
                        kantenItem.KANTEN_CD = komoku.CUSTOM_TYPE_CD - 1 + customTypeCount;
                        KyokaKantenData.KantenData.Add(kantenItem);
                    }
                    //"NAIYO_99"は活動のようす欄なので追加
                    dtOutput.Columns["NAIYO_99"].ColumnName = "HYOKA_0_0_" + (customTypeCount * 2);
                    // NAIYO_99 is renamed just before this to HYOKA_0_0_ plus twice the used
                    // count, HYOKA_0_0_6 for three types, right after the text columns.
                    KantenData memoKantenItem = new KantenData();
                    memoKantenItem.KANTEN_NAME = "活動のようす";
                    memoKantenItem.KANTEN_CD = customTypeCount * 2;
                    KyokaKantenData.KantenData.Add(memoKantenItem);

                    //判定列を追加する
                    dtOutput.Columns.Add("HANTEI_0");

                    // Adds an empty HANTEI_0 column just before this, and left-aligns the Kanten
                    // text for the output.
                    zaltaZo.TsuchihyoInput.Logics.C4thColumnProperties properties = new zaltaZo.TsuchihyoInput.Logics.C4thColumnProperties();
                    properties.Kanten.TextHAlign = InfragisticsHAlign.Left;

                    //C4th出力
                    OutputForC4th(dtOutput, new List<KyokaHasKantenData> { KyokaKantenData }, properties);
                }
            }

            // 「置換」ボタンがクリックされたとき
            if (((NaviEventArgs)e).eventCommand == (int)RIGHTNAVI_COMMON_EVENT_TYPE.REPLACE_TEXT)
            {
                // Replace keeps its own window open; the two other helper windows close first.
                base.CloseTuutiBunreiWindow();
                base.CloseInsertCustomBunreiWindow();
                base.ShowReplaceTextWindow();
            }

            //カスタム文例呼出
            if (((NaviEventArgs)e).eventCommand == (int)RIGHTNAVI_COMMON_EVENT_TYPE.TUUTI_CUSTOM_BUNREI)
            {
                // The custom bunrei window is opened for the current 学年 code.
                base.CloseTuutiBunreiWindow();
                base.CloseReplaceTextWindow();
                base.ShowInsertCustomBunreiWindow(this._CurrentSettingValues.GakunenCd);
            }
        }
        #endregion

        #region ugd
        void ugdRight_Enter(object sender, EventArgs e)
        {
            try
            {
                // On entering the grid with no active cell, the first cell of the first row
                // becomes active; an empty grid is left alone.
                var ugdTargetedit = this.ugdRight;
                if (0 < ugdTargetedit.Rows.Count && ugdTargetedit.ActiveCell == null)
                {
                    ugdTargetedit.ActiveCell = ugdTargetedit.Rows[0].Cells[0];
                }
            }
            catch (Exception ex)
            {
                LoggerWrap.Error(ex.Message, ex.StackTrace);
            }
        }

        void ugd_InitializeRow(object sender, InitializeRowEventArgs e)
        {
            //全セルのイニシャライズ
            foreach (UltraGridCell cell in e.Row.Cells)
            {
                // Header columns are skipped first: HEAD_HYOKA_1 contains HYOKA but starts with
                // HEAD, so only evaluation data cells are recoloured.
                if (!cell.Column.Key.StartsWith("HEAD") && cell.Column.Key.Contains("HYOKA"))
                {
                    base.ChangeFontColorOfABC(cell);
                }
            }
        }

        void ugd_DoubleClickCell(object sender, DoubleClickCellEventArgs e)
        {
            try
            {
                // A null value ends the handler, so the A/B/C cycle runs only on cells holding a
                // value.
                if (e.Cell.Value == null)
                {
                    return;
                }

                //評価欄
                if (e.Cell.Column.Key.StartsWith("HYOKA_"))
                {
                    // Checks the column's CellActivation, so read-only evaluation columns are
                    // never cycled.
                    if (e.Cell.Row.Band.Columns[e.Cell.Column.Key].CellActivation != Activation.AllowEdit)
                    {
                        return;
                    }
                    // Ａ ⇔ Ｂ ⇔ Ｃ の入れ替え
                    string strWaku = e.Cell.Value.ToNullOrString(true);
                    string strTugiWaku = "";
                    // Cycles A, B, C, then empty; any other value, such as empty or 3, becomes A.
                    switch (strWaku)
                    {
                        case "A": strTugiWaku = "B"; break;
                        case "B": strTugiWaku = "C"; break;
                        case "C": strTugiWaku = ""; break;
                        default:
                            strTugiWaku = "A"; break;
                    }
                    // SetValue with true goes through the grid's update path, so AfterCellUpdate
                    // sets IsEdit and recolours the cell.
                    e.Cell.SetValue(strTugiWaku, true);
                }
            }
            catch (Exception ex)
            {
                LoggerWrap.Error(ex.Message, ex.StackTrace);
                this.ShowExceptionMessage(ex);
            }
        }

        /// <summary>
        /// キー押下イベント
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        void ugd_KeyPress(object sender, KeyPressEventArgs e)
        {
            // Shared handler, so the grid is taken from sender; in this file only ugdRight is
            // wired to it.
            UltraGrid grid = (UltraGrid)sender;
            try
            {
                // No active cell or a non-editable column means the key is left to the grid
                // unchanged.
                if (grid.ActiveCell == null)
                {
                    return;
                }

                //編集不可の場合は何もしない
                if (grid.Rows.Band.Columns[grid.ActiveCell.Column.Key].CellActivation != Activation.AllowEdit)
                {
                    return;
                }

                //Enter時は次にカーソル移動
                if (e.KeyChar == (char)(Keys.Enter))
                {
                    // Enter in a text cell moves only when not editing; while editing it only runs
                    // the length check, which shows a message if the limit is exceeded.
                    if (grid.ActiveCell.Column.Key.StartsWith("NAIYO_"))
                    {
                        //Editモード以外ならカーソル移動する
                        if (!grid.ActiveCell.IsInEditMode)
                        {
                            _MoveCursor();
                        }
                        else
                        {
                            //入力チェック
                            string strTargetValue = grid.ActiveCell.Text;
                            // Messages are shown, but the result is ignored and the key is not
                            // handled.
                            _IsEffectiveGridActiveValue(grid.ActiveCell, strTargetValue, true);
                        }
                    }
                    else if (grid.ActiveCell.Column.Key.StartsWith("HYOKA_"))
                    {
                        // Enter in an evaluation cell always moves the cursor.
                        _MoveCursor();
                    }
                }
                else if (!char.IsControl(e.KeyChar))
                {
                    //評価欄はA・B・C，3・2・1のみ受け付ける
                    if (grid.ActiveCell.Column.Key.StartsWith("HYOKA_"))
                    {
                        // Printable keys in evaluation cells are mapped: 3, A or a give A; 2, B or
                        // b give B; 1, C or c give C. Any other character shows an error and is
                        // swallowed.
                        string resultVal = null;
                        switch (e.KeyChar)
                        {
                            case '3':
                            case 'A':
                            case 'a':
                                resultVal = "A";
                                break;
                            case '2':
                            case 'B':
                            case 'b':
                                resultVal = "B";
                                break;

                            case '1':
                            case 'C':
                            case 'c':
                                resultVal = "C";
                                break;

                        }
                        if (null != resultVal)
                        {
                            // The value is written into the current cell before _MoveCursor; per
                            // the existing note, moving first fails on the bottom row.
                            this.DoInputCellValue(grid, resultVal.ToUpper());

                            //値をセットしてからカーソル移動しないと最下段の行でカーソルが下に移動できない
                            _MoveCursor();

                            // After the move, ActiveCell is the new target cell, so this check and
                            // the SelectAll apply to the next cell, not the one just written.
                            if (null != grid.ActiveCell.Value)
                            {
                                if (string.IsNullOrEmpty(grid.ActiveCell.Value.ToString()))
                                {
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
                            // Handled is set so a rejected character never reaches the cell.
                            ShowNotifyErrorMessage("A・B・C，3・2・1の何れかの値を入力してください");
                            e.Handled = true;
                        }
                    }
                    else if (IsKeyPressCanEnterEditMode(grid, e))
                    {
                        // Printable keys in other columns start editing only when
                        // IsKeyPressCanEnterEditMode allows it.
                        base.DoEnterEditMode(grid, e);
                    }
                }
            }
            catch (Exception ex)
            {
                LoggerWrap.Warning(ex.Message, ex.StackTrace);
            }
        }

        void ugd_KeyDown(object sender, System.Windows.Forms.KeyEventArgs e)
        {
            try
            {
                // Like KeyPress, this does nothing without an active cell.
                UltraGrid grid = (UltraGrid)sender;
                if (grid.ActiveCell == null)
                {
                    return;
                }

                // Arrow and cursor keys go to the base handler before the shortcut checks below.
                base.SetActionCursorKeyOfGrid(grid, e);

                //セルのコピー：Ctrl+c：
                //セルの貼り付け：Ctrl+v：
                //セルの削除：Del：
                switch (e.KeyData)
                {
                    // KeyData must equal exactly Ctrl+C; with Shift also held it does not match.
                    // Copy, paste and delete run only outside edit mode, so those keys keep their
                    // text-box meaning while typing.
                    case Keys.C | Keys.Control:
                        if (!grid.ActiveCell.IsInEditMode)
                        {
                            CopyMultiSelectedCellsOfGrid(grid);
                            e.Handled = true;
                        }
                        break;
                    case Keys.V | Keys.Control:
                        if (!grid.ActiveCell.IsInEditMode)
                        {
                            PastMultiSelectedCellsOfGrid(grid, null);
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

                //Enter時はEnterEditMode挿入のロジックを通さない
                if (e.KeyData != Keys.Return)
                {
                    //記述欄では
                    if (grid.ActiveCell.Column.Key.StartsWith("NAIYO_"))
                    {
                        // Every key except Return in a text cell goes to the base edit-mode
                        // helper; Return is left to KeyPress.
                        base.CellActionEnterEditMode((UltraGrid)sender, e.Modifiers, e.KeyCode);
                    }
                }
            }
            catch (Exception ex)
            {
                LoggerWrap.Error(ex.Message, ex.StackTrace);
            }
        }

        void ugdRight_CellChange(object sender, CellEventArgs e)
        {
            // Text cells are length-checked on each change, with messages shown as the user types.
            if (e.Cell.Column.Key.StartsWith("NAIYO_"))
            {
                _IsEffectiveGridActiveValue(e.Cell, e.Cell.Text, true);
            }
        }
        void ugdRight_AfterCellUpdate(object sender, Infragistics.Win.UltraWinGrid.CellEventArgs e)
        {
            // Any stored value that differs from the original marks the screen edited; Validate,
            // OnUpdateData and printing then prompt to save.
            if (e.Cell.Value.ToString() != e.Cell.OriginalValue.ToString())
            {
                this.IsEdit = true;
            }

            //評価欄は文字色を変更
            if ((e.Cell.Column.Key).StartsWith("HYOKA_"))
            {
                // Evaluation cells are recoloured after every update so the colour follows the new
                // value.
                base.ChangeFontColorOfABC(e.Cell);
            }
        }

        void ugdRight_BeforeCellActivate(object sender, CancelableCellEventArgs e)
        {
            // Highlighting follows the cell about to be activated; BeforeCellDeactivate undoes it
            // for the old cell.
            UltraGrid targetGrid = ugdRight;
            //入力欄と評価欄の場合
            if (e.Cell.Column.Key.StartsWith("NAIYO_") || e.Cell.Column.Key.StartsWith("HYOKA_"))
            {
                // Splitting on '_' gives, for NAIYO_3, the parts NAIYO and 3, from which the
                // header column HEAD_NAIYO_3 is found; keys with more than two parts get no header
                // highlight.
                string[] arrColumnCodes = e.Cell.Column.Key.Split('_');
                string KeyCol = "";
                //ActiveCellの行を変数に入れておく
                int ActiveCellRow = e.Cell.Row.Index;

                //一覧表の背景を左右共に色つける
                if (ugdRight.DisplayLayout.Override.ActiveAppearancesEnabled == DefaultableBoolean.False)
                {
                    // Active highlighting is on for the right grid and off for the left, so the
                    // left row is marked only by the cell colours set below.
                    ugdRight.DisplayLayout.Override.ActiveAppearancesEnabled = DefaultableBoolean.True;
                }
                if (ugdLeft.DisplayLayout.Override.ActiveAppearancesEnabled == DefaultableBoolean.True)
                {
                    // Turning off the left grid's active appearance keeps its own active row from
                    // being coloured as well.
                    ugdLeft.DisplayLayout.Override.ActiveAppearancesEnabled = DefaultableBoolean.False;
                }

                //アクティブにした欄のHEADに色をつける
                if (arrColumnCodes.Count() == 2)
                {
                    // Assumes every two-part NAIYO_ or HYOKA_ column has a matching HEAD_ column;
                    // a missing one makes the Columns lookup throw.
                    KeyCol = "HEAD_" + arrColumnCodes[0] + "_" + arrColumnCodes[1];
                    e.Cell.Band.Columns[KeyCol].Header.Appearance.BackColor = Constants.INPUT_SENTAKU_BACKCOLOR;
                }

                //左側グリッド一覧表の出席番号・生徒名の背景も色をつける
                ugdLeft.Rows[ActiveCellRow].Cells["SYUSSEKI_BANGO"].Appearance.BackColor = Constants.INPUT_SENTAKU_BACKCOLOR;
                ugdLeft.Rows[ActiveCellRow].Cells["JIDO_NAME"].Appearance.BackColor = Constants.INPUT_SENTAKU_BACKCOLOR;

                //一覧表の行選択の色付け
                ugdRight.DisplayLayout.Override.ActiveRowAppearance.BackColor = Constants.INPUT_SENTAKU_BACKCOLOR;

                //入力欄のみIMEをONにする
                if (e.Cell.Column.Key.StartsWith("NAIYO_"))
                {
                    // IME is on for free-text cells and disabled for evaluation cells, where
                    // KeyPress expects single ASCII characters.
                    targetGrid.ImeMode = System.Windows.Forms.ImeMode.On;
                }
                else
                {
                    targetGrid.ImeMode = System.Windows.Forms.ImeMode.Disable;
                }
            }
            //左側のグリッドのセルを選択状態にしない
            ugdLeft.Selected.Cells.Clear();
        }

        void ugdRight_BeforeCellDeactivate(object sender, CancelEventArgs e)
        {
            // Reads the cell being left; Infragistics raises this only while a cell is active.
            string key = ugdRight.ActiveCell.Column.Key;
            //入力欄と評価欄の場合
            if (key.StartsWith("NAIYO_") || key.StartsWith("HYOKA_"))
            {
                // Same key split as on activation, so the same header and left-grid cells are
                // reset.
                string[] arrColumnCodes = key.Split('_');
                string KeyCol = "";
                //ActiveCellの行を変数に入れておく
                int ActiveCellRow = ugdRight.ActiveCell.Row.Index;

                //HEADの色を元に戻す
                if (arrColumnCodes.Count() == 2)
                {
                    // ResetBackColor returns the header to its layout default.
                    KeyCol = "HEAD_" + arrColumnCodes[0] + "_" + arrColumnCodes[1];
                    ugdRight.DisplayLayout.Bands[0].Columns[KeyCol].Header.Appearance.ResetBackColor();
                }

                //左側グリッド一覧表の出席番号・生徒名の背景色を元に戻す
                ugdLeft.Rows[ActiveCellRow].Cells["SYUSSEKI_BANGO"].Appearance.ResetBackColor();
                // Both left cells of that row lose the highlight colour, relying on the same row
                // index as the right grid.
                ugdLeft.Rows[ActiveCellRow].Cells["JIDO_NAME"].Appearance.ResetBackColor();
            }
        }

        /// <summary>置換機能の置換処理</summary>
        /// <remarks>「一つ置換」で使用する</remarks>
        /// <param name="beforeText">置換前</param>
        /// <param name="afterText">置換後</param>
        protected override void OnReplaceTextSetRequest(string beforeText, string afterText)
        {
            // Stays false unless one of the two replace branches writes the cell.
            bool isReplace = false;

            //入力可能なセルに選択されていること
            if (ugdRight.ActiveCell != null && !ugdRight.ActiveCell.IsInEditMode && ugdRight.ActiveCell.Activation == Activation.AllowEdit && !_IsDataLock && (ugdRight.ActiveCell.Column.Key).StartsWith("NAIYO_"))
            {
                // Requires an active text cell that is editable, not in edit mode, and in an
                // unlocked term; every match in that one cell is replaced.
                if (!string.IsNullOrEmpty(beforeText) && ugdRight.ActiveCell.Value.ToString().Contains(beforeText))
                {
                    ugdRight.ActiveCell.SetValue(ugdRight.ActiveCell.Value.ToString().Replace(beforeText, afterText), true);
                    isReplace = true;
                }
                //置換前が空で、セルも空の場合は置換後の文字を設定する
                else if ((string.IsNullOrEmpty(beforeText)) && string.IsNullOrEmpty(ugdRight.ActiveCell.Value.ToString()))
                {
                    // An empty search text only fills a cell that is already empty; a non-empty
                    // cell is left alone and counts as not found.
                    ugdRight.ActiveCell.SetValue(afterText, true);
                    isReplace = true;
                }
            }

            //置換対象が見つからなかった場合
            if (!isReplace)
            {
                // The replace window is taken off top-most while the message box is shown and then
                // put back, so the box is not hidden behind it.
                SetTopMostReplaceTextWindow(false);
                base.ShowInformationMessage(NOT_REPLACE_MESSAGE);
                SetTopMostReplaceTextWindow(true);
            }

        }

        /// <summary>置換機能の置換処理</summary>
        /// <remarks>「全置換」で使用する</remarks>
        /// <param name="beforeText">置換前</param>
        /// <param name="afterText">置換後</param>
        protected override void OnAllReplaceTextSetRequest(string beforeText, string afterText, ref int replaceCount)
        {
            // Visits every row; in each, the used types' NAIYO_ cells in ORDERNO order and then
            // NAIYO_99. Cells that are not editable, or any cell in a locked term, are skipped.
            foreach (UltraGridRow row in ugdRight.Rows)
            {
                // Unused types' text columns are never replaced.
                foreach (UserCustomKomokuData komoku in _tokubetuKatudoTypeData.Where(q => q.IS_USE == 1).OrderBy(o => o.ORDERNO).ToList())
                {
                    string cd = komoku.CUSTOM_TYPE_CD.ToString();
                    string key = "NAIYO_" + cd;  //項目コードを指定

                    // _IsDataLock is checked per cell, so a locked term leaves replaceCount
                    // unchanged.
                    if (row.Cells[key].Activation == Activation.AllowEdit && !_IsDataLock)
                    {
                        //対象が見つかった場合
                        if (!string.IsNullOrEmpty(beforeText) && row.Cells[key].Value.ToString().Contains(beforeText))
                        {
                            // The count grows by CountOf for that cell before Replace changes it;
                            // a cell holding the search text twice adds CountOf's result for it.
                            replaceCount += row.Cells[key].Value.ToString().CountOf(beforeText);
                            row.Cells[key].SetValue(row.Cells[key].Value.ToString().Replace(beforeText, afterText), true);
                        }
                        //置き換え前文字が空で、セルも空の場合
                        else if (string.IsNullOrEmpty(beforeText) && string.IsNullOrEmpty(row.Cells[key].Value.ToString()))
                        {
                            // With an empty search text each empty editable cell receives the new
                            // text and counts as one.
                            row.Cells[key].SetValue(afterText, true);
                            replaceCount = replaceCount + 1;
                        }
                    }
                }
                // NAIYO_99 is handled apart from the type loop because it is not in
                // _tokubetuKatudoTypeData.
                string key2 = "NAIYO_99";  //活動のようす欄

                // Same rules as for the type columns.
                if (row.Cells[key2].Activation == Activation.AllowEdit && !_IsDataLock)
                {
                    //対象が見つかった場合
                    if (!string.IsNullOrEmpty(beforeText) && row.Cells[key2].Value.ToString().Contains(beforeText))
                    {
                        replaceCount += row.Cells[key2].Value.ToString().CountOf(beforeText);
                        row.Cells[key2].SetValue(row.Cells[key2].Value.ToString().Replace(beforeText, afterText), true);
                    }
                    //置き換え前文字が空で、セルも空の場合
                    else if (string.IsNullOrEmpty(beforeText) && string.IsNullOrEmpty(row.Cells[key2].Value.ToString()))
                    {
                        row.Cells[key2].SetValue(afterText, true);
                        replaceCount = replaceCount + 1;
                    }
                }
            }
        }

        /// <summary>置換結果の表示</summary>
        /// <remarks>「全置換」で使用する</remarks>
        protected override void ShowAllReplaceResult(int replaceCount)
        {
            // Top-most is lowered before the message and raised again inside the try; if showing
            // the message throws, it stays lowered.
            SetTopMostReplaceTextWindow(false);
            try
            {
                // Zero shows the not-found text; any other count is formatted into
                // REPLACE_COUNT_MESSAGE.
                if (replaceCount == 0)
                {
                    base.ShowInformationMessage(NOT_REPLACE_MESSAGE);
                }
                else
                {
                    base.ShowInformationMessage(string.Format(REPLACE_COUNT_MESSAGE, replaceCount));
                }
                SetTopMostReplaceTextWindow(true);
            }
            catch (Exception ex)
            {
                LoggerWrap.Warning(ex.Message, ex.StackTrace);
            }
        }

        #endregion

        #region 印刷

        /// <summary>
        /// 印刷用レポートを作るメソッド
        /// </summary>
        /// <param name="PageSettings">プレビュー情報</param>
        /// <returns>印刷用のレポートを返します</returns>
        private SectionDocument PreviewPrint(PageSettings PageSettings, bool IsReduce)
        {
            // Returns null when building the report throws, because ARDocument is set only after
            // Run succeeds.
            FrmProgress frmPrgs = null;
            SectionDocument ARDocument = null;
            try
            {
                // A progress form is shown while the report runs and is always closed and disposed
                // in finally.
                frmPrgs = new FrmProgress();
                frmPrgs.Show();
                frmPrgs.Refresh();

                // The report takes its column settings from _customConfigXML and the defaults, and
                // its header and detail layout from the type list and cache.
                RptHyokaTokubetuKatudoItiran rptHyokaitiran = new RptHyokaTokubetuKatudoItiran();

                //タイトルをセット
                rptHyokaitiran.TitleName = ___TITLE;

                //*********印刷カラム設定用
                rptHyokaitiran.CustomSettingXML = _customConfigXML;
                rptHyokaitiran.DefaultSettingData = HyokaTokubetuKatudoItiranLogic.GetDefaultSettingData();

                //データセット（データセットのヘッダ明細オブジェクトを作成）
                rptHyokaitiran.MakeHeaderDetailObject(_tokubetuKatudoTypeData, _CurrentSettingValues, _quatetoCache);

                // The report reads the same table as the grid, including edits not yet saved.
                rptHyokaitiran.DataSource = this._dtTokubetuKatudoGridData;

                // Null settings, as Printout passes for the first preview, keep the report's own
                // page settings.
                if (PageSettings != null)
                {
                    this.SetPageSettings(rptHyokaitiran, PageSettings);
                }
                // Top and bottom margins are set after any passed settings, so they always end up
                // at 0.5 and 0.25.
                rptHyokaitiran.PageSettings.Margins.Top = 0.5f;
                rptHyokaitiran.PageSettings.Margins.Bottom = 0.25f;
                //縮小印刷
                if (IsReduce)
                {
                    this.SetIsReduce(rptHyokaitiran);
                }
                // Run builds the pages; Document is read only after this succeeds.
                rptHyokaitiran.Run();

                ARDocument = rptHyokaitiran.Document;
            }
            catch (ApplicationException e)
            {
                // ApplicationException is logged as an error and any other exception as a warning;
                // both return null.
                LoggerWrap.Error(e.Message, e.StackTrace);
            }
            catch (Exception e)
            {
                LoggerWrap.Warning(e.Message, e.StackTrace);
            }
            finally
            {
                // Close and Dispose are wrapped separately, so a failing Close still lets Dispose
                // run.
                if (frmPrgs != null)
                {
                    try { frmPrgs.Close(); }
                    catch (Exception e)
                    {
                        LoggerWrap.Error(e.Message, e.StackTrace);
                    }
                    try { frmPrgs.Dispose(); }
                    catch (Exception e)
                    {
                        LoggerWrap.Error(e.Message, e.StackTrace);
                    }
                }
            }
            // May be null; ReportPrintRequest passes it to the preview viewer unchecked.
            return ARDocument;
        }

        //  レポートを印刷する
        /// <summary>
        /// データを元にレポートを作成し、プレビューまたは直接印刷する。
        /// </summary>
        /// <param name="isPreview">印刷前にプレビュー表示：する場合：true</param>
        /// <remarks>
        /// 印刷ダイアログからの印刷処理はFrmNonePrintRangePageでこのメソッドのコールバックにより行っている
        /// </remarks>
        private SectionDocument ReportPrintRequest(PageSettings pageSettings, bool isPreview, bool isReduce)
        {
            //印刷用のデータを作成する
            SectionDocument ARDocument = this.PreviewPrint(pageSettings, isReduce);

            //プレビューの場合
            if (isPreview)
            {
                base.CreatePreviewViewerDocument(ARDocument);
            }

            // The dialog calls this through the callback to rebuild with its page settings and
            // reduce option, optionally showing a preview.
            return ARDocument;
        }

        /// <summary>
        /// 印刷処理を実行するメソッド
        /// </summary>
        private void Printout()
        {
            //プレビュー情報を取得
            this.GetPreview();

            // PrintTestInfo is the class name and the term name, each followed by ／.
            _CurrentSettingValues.PrintTestInfo = this.GetClassName + "／" + this.GetGakkiName + "／";

            //プレビュー画面を起動
            using (FrmNonePrintRangePage frmNPRP = new FrmNonePrintRangePage())
            {
                //印刷ダイアログ内の学年・クラス情報にデータを渡す
                frmNPRP.QuatetoCache = _quatetoCache;
                this.PrintCustomInfo.PdfSaveName = this.TitleName;
                frmNPRP.PrintCustomInfo = this.PrintCustomInfo;
                frmNPRP.PreviewCloseMode = false;
                // The first document is built with default page settings and no reduction; later
                // rebuilds go through the callback below.
                frmNPRP.ARDocument = this.PreviewPrint(null, false);
                // FrmNonePrintRangePage calls ReportPrintRequest whenever it needs a document for
                // other settings.
                frmNPRP.ReportPrintRequest += new quateto.Common.Misc.ReportPrintRequest(this.ReportPrintRequest);
                frmNPRP.MyPrintDialog = this._PrintDialog;
                // Modal; the using block disposes the dialog once it closes.
                frmNPRP.ShowDialog();
            }
        }
        #endregion

        /// <summary>
        /// Menu items act on ActiveGrid; with no active grid a click only hides the menu.
        /// </summary>
        protected override void ContexMenuOfGrid_ItemClicked(System.Object sender, ToolStripItemClickedEventArgs e)
        {
            try
            {
                if (ActiveGrid != null)
                {
                    UltraGrid grid = ActiveGrid;
                    // Names match those given in InitializeRightNavi.
                    switch (e.ClickedItem.Name)
                    {
                        case "copy":
                            CopyMultiSelectedCellsOfGrid(grid);
                            break;
                        case "past":
                            PastMultiSelectedCellsOfGrid(grid, null);
                            break;
                        case "del":
                            DeleteMultiSelectedCellsOfGrid(grid);
                            break;
                    }
                }
            }
            catch (Exception ue)
            {
                LoggerWrap.Warning(ue.Message, ue.StackTrace);
            }
            finally
            {
                //右クリックメニュー非表示
                this.GridContextMenuStrip.Hide();
            }
        }


        /// <summary>
        /// Copy, paste and delete of selections act only on visible NAIYO and HYOKA columns that
        /// are not Disabled; the HEAD_ columns are excluded.
        /// </summary>
        protected override List<UltraGridColumn> GetColmunsFilterSelectedCell(List<UltraGridColumn> colms)
        {
            return colms.Where(q => !q.Hidden
                && (q.Key.StartsWith("NAIYO") || q.Key.StartsWith("HYOKA"))
                && q.CellActivation != Activation.Disabled).ToList();
        }

        /// <summary>
        /// Called once per target cell when a copied block is pasted.
        /// </summary>
        protected override void SetCellPastData(UltraGrid grid, int row, UltraGridColumn column, string value)
        {
            string key = column.Key;
            //Rowの存在チェック
            if (grid.Rows.Count <= row)
            {
                // Rows below the last one are ignored, so a block taller than the space left is
                // cut off.
                return;
            }

            UltraGridCell cell = grid.Rows[row].Cells[key];
            // Only AllowEdit cells take pasted values.
            if (cell.Activation != Activation.AllowEdit)
            {
                return;
            }
            // Values are checked only when whole columns are not selected; in that case an invalid
            // value is pasted unchecked.
            bool isColumnsSelectedCells = IsColumnsSelectedCells(grid, false);

            //チェック
            if (!isColumnsSelectedCells)
            {
                // A failed evaluation check turns the value into null; a text value that is too
                // long is still pasted, after the message.
                if (!_IsEffectiveGridActiveValue(cell, value, true))
                {
                    //セルのチェックにかかった場合の挙動
                    if (cell.Column.Key.StartsWith("HYOKA_"))
                    {
                        //評価欄にA-C以外を入力しようとした場合
                        value = null;
                    }
                }
            }

            // An empty evaluation value is stored as null, matching the check's null result for
            // invalid ones.
            if (cell.Column.Key.StartsWith("HYOKA_"))
            {
                if (string.Empty == value)
                {
                    value = null;
                }
            }

            // Writes through the grid's update path, so IsEdit and the evaluation colour are
            // updated.
            cell.SetValue(value, true);
        }

        /// <summary>
        /// 評価欄の文字色を再設定
        /// </summary>
        /// <param name="grid"></param>
        protected override void ReChangeFontColorOfABC(UltraGrid grid)
        {
            // Recolours every evaluation cell in all rows with the same rule ugd_InitializeRow
            // uses per row.
            try
            {
                //対象の行を取得
                UltraGridRow row;
                for (int i = 0; i < grid.Rows.Count(); i++)
                {
                    row = grid.Rows[i];

                    //全セルのイニシャライズ
                    foreach (UltraGridCell cell in row.Cells)
                    {
                        // HEAD columns are skipped before the HYOKA test, as in ugd_InitializeRow.
                        if (!cell.Column.Key.StartsWith("HEAD") && cell.Column.Key.Contains("HYOKA"))
                        {
                            base.ChangeFontColorOfABC(cell);
                        }
                    }
                }
            }
            catch (Exception e)
            {
                LoggerWrap.Warning(e.Message, e.StackTrace);
            }
        }

        #region 通知文例関連

        #region 通知文例

        /// <summary>
        /// A locked term stops the insert; otherwise the text goes in at the caret and the cell is
        /// length-checked with messages.
        /// </summary>
        protected override void OnPastTuutiBunreiSetRequest(string value)
        {
            UltraGrid grid = ugdRight;
            if (CheckIsDataLockOfGakki(true))
            {
                return;
            }

            // Throws again if the insert fails; only a wrong column target is reported as a
            // message.
            _OnTuutiBunreiEvent(grid, value);

            if (grid.ActiveCell != null)
            {
                // Validation runs on the active cell after the insert, with null treated as an
                // empty string.
                if (grid.ActiveCell.Column.Key.StartsWith("NAIYO_"))
                {
                    string strContent = grid.ActiveCell.Value != null ? grid.ActiveCell.Value.ToString() : string.Empty;
                    _IsEffectiveGridActiveValue(grid.ActiveCell, strContent, true);
                }
            }
        }

        /// <summary>
        /// Inserts pastValue into the active NAIYO_ cell at the caret when it is being edited, or
        /// at position 0 otherwise; InsertContentToText builds the new text.
        /// </summary>
        private void _OnTuutiBunreiEvent(UltraGrid grid, string pastValue)
        {
            try
            {
                // 0 means the bunrei is put in front of the existing text when the cell is not in
                // edit mode.
                int selStart = 0;
                if (grid.ActiveCell != null
                    && grid.ActiveCell.Column.Key.StartsWith("NAIYO_")
                    )
                {
                    // SelStart holds the caret only while editing, so it is read only in that
                    // case.
                    if (grid.ActiveCell.IsInEditMode)
                    {
                        selStart = grid.ActiveCell.SelStart;
                    }
                    string strContent = grid.ActiveCell.Value != null ? grid.ActiveCell.Value.ToString() : string.Empty;
                    // A null value counts as an empty string, so the result is just the inserted
                    // text.
                    grid.ActiveCell.SetValue(InsertContentToText(selStart, strContent, pastValue), true);
                }
                else
                {
                    // Called with no active text cell, only the message is shown and the cell is
                    // unchanged.
                    ShowNotifyErrorMessage("入力欄を選択してください");
                    return;
                }
            }
            catch (Exception e)
            {
                LoggerWrap.Error(e.Message, e.StackTrace);
                // Rethrown after logging, so OnPastTuutiBunreiSetRequest and
                // CustomBunreiPasteRequest see the failure.
                throw;
            }
        }
        #endregion

        #region カスタム文例
        /// <summary>
        /// A single custom bunrei is inserted only into an editable, unlocked NAIYO_ cell that is
        /// not in edit mode.
        /// </summary>
        protected override void CustomBunreiPasteRequest(string customBunreiData)
        {
            UltraGrid grid = ugdRight;
            if (CheckIsDataLockOfGakki(true))
            {
                return;
            }

            // The outer test checks NAIYO without an underscore; the inner one requires NAIYO_
            // before the insert.
            if (ugdRight.ActiveCell != null && ugdRight.ActiveCell.Column.Key.StartsWith("NAIYO"))
            {
                // With the cursor inside the cell nothing is inserted and no message is shown.
                if (ugdRight.ActiveCell.IsInEditMode == false)        //カーソルが入っている場合は反映しない
                {
                    // Any of these failing leaves the cell unchanged without a message.
                    if (ugdRight.ActiveCell.Activation == Activation.AllowEdit && !_IsDataLock && ugdRight.ActiveCell.Column.Key.StartsWith("NAIYO_"))
                    {
                        _OnTuutiBunreiEvent(grid, customBunreiData);
                    }
                }
            }
            else
            {
                ShowNotifyErrorMessage("入力欄を選択してください。");
            }
        }

        /// <summary>
        /// Puts the bunrei in front of the text in every editable row of each selected text column;
        /// a locked term or no active text cell stops it.
        /// </summary>
        protected override void CustomBunreiAllPasteRequest(string customBunreiData)
        {
            if (CheckIsDataLockOfGakki(true))
            {
                return;
            }
            //選択セルに対して更新、作成処理を行う
            if (ugdRight.ActiveCell != null && ugdRight.ActiveCell.Column.Key.StartsWith("NAIYO"))
            {

                // Acts only when the active cell is part of the selection; otherwise nothing
                // happens and no message is shown.
                if (ugdRight.ActiveCell.Selected)
                {

                    //選択された列のみを対象にする
                    var columns = GetColmunsFilterSelectedCell(GetColumnsSelectedCells(ugdRight));

                    // Selected HYOKA columns pass the filter but match no NAIYO key below, so they
                    // are left untouched.
                    foreach (UltraGridColumn column in columns)
                    {
                        string key = column.Key;
                        foreach (UltraGridRow row in ugdRight.Rows)
                        {
                            foreach (UserCustomKomokuData komoku in _tokubetuKatudoTypeData.Where(q => q.IS_USE == 1).OrderBy(o => o.ORDERNO).ToList())
                            {
                                string cd = komoku.CUSTOM_TYPE_CD.ToString();
                                string cdKey = "NAIYO_" + cd;  //項目コードを指定

                                // Only the type whose key equals the selected column is written:
                                // selecting NAIYO_2 changes only the NAIYO_2 cells.
                                if (key.Equals(cdKey) && row.Cells[cdKey].Activation == Activation.AllowEdit && !_IsDataLock)
                                {
                                    //先頭に文例を挿入
                                    row.Cells[cdKey].SetValue(InsertContentToText(0, row.Cells[cdKey].Value.ToString(), customBunreiData), true);
                                }
                            }
                            // NAIYO_99 is handled outside the type loop, as elsewhere in this
                            // class.
                            if (row.Cells["NAIYO_99"].Activation == Activation.AllowEdit && !_IsDataLock && key.Equals("NAIYO_99"))
                            {
                                //先頭に文例を挿入
                                row.Cells["NAIYO_99"].SetValue(InsertContentToText(0, row.Cells["NAIYO_99"].Value.ToString(), customBunreiData), true);
                            }
                        }
                    }
                }
            }
            else
            {
                ShowNotifyErrorMessage("入力欄を選択してください。");
            }
        }
        #endregion カスタム文例

        #endregion

        #region "デザイナー"
        /// <summary>
        /// Releases the designer container and then hands disposing to the base class.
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
        /// Designer-style setup of both grids' default appearance and behaviour; SetupGrid later
        /// changes columns, positions and active-row colours on top of it.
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
            this.pnlSubHeader.SuspendLayout();
            this.pnlSubBody.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.ugdRight)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ugdLeft)).BeginInit();
            this.SuspendLayout();
            // 
            // ugdRight
            // 
            appearance1.BackColor = System.Drawing.SystemColors.Window;
            appearance1.BorderColor = System.Drawing.SystemColors.InactiveCaption;
            this.ugdRight.DisplayLayout.Appearance = appearance1;
            this.ugdRight.DisplayLayout.BorderStyle = Infragistics.Win.UIElementBorderStyle.Solid;
            this.ugdRight.DisplayLayout.CaptionVisible = Infragistics.Win.DefaultableBoolean.False;
            this.ugdRight.DisplayLayout.GroupByBox.BorderStyle = Infragistics.Win.UIElementBorderStyle.Solid;
            this.ugdRight.DisplayLayout.GroupByBox.Hidden = true;
            this.ugdRight.DisplayLayout.MaxColScrollRegions = 1;
            this.ugdRight.DisplayLayout.MaxRowScrollRegions = 1;
            appearance2.BackColor = System.Drawing.SystemColors.Window;
            appearance2.ForeColor = System.Drawing.SystemColors.ControlText;
            this.ugdRight.DisplayLayout.Override.ActiveCellAppearance = appearance2;
            appearance3.BackColor = System.Drawing.SystemColors.Highlight;
            appearance3.ForeColor = System.Drawing.SystemColors.HighlightText;
            this.ugdRight.DisplayLayout.Override.ActiveRowAppearance = appearance3;
            this.ugdRight.DisplayLayout.Override.BorderStyleCell = Infragistics.Win.UIElementBorderStyle.Dotted;
            this.ugdRight.DisplayLayout.Override.BorderStyleRow = Infragistics.Win.UIElementBorderStyle.Dotted;
            appearance4.BackColor = System.Drawing.SystemColors.Window;
            this.ugdRight.DisplayLayout.Override.CardAreaAppearance = appearance4;
            appearance5.BorderColor = System.Drawing.Color.Silver;
            appearance5.TextTrimming = Infragistics.Win.TextTrimming.EllipsisCharacter;
            this.ugdRight.DisplayLayout.Override.CellAppearance = appearance5;
            this.ugdRight.DisplayLayout.Override.CellClickAction = Infragistics.Win.UltraWinGrid.CellClickAction.EditAndSelectText;
            this.ugdRight.DisplayLayout.Override.CellPadding = 0;
            appearance6.BackColor = System.Drawing.SystemColors.Control;
            appearance6.BackColor2 = System.Drawing.SystemColors.ControlDark;
            appearance6.BackGradientAlignment = Infragistics.Win.GradientAlignment.Element;
            appearance6.BackGradientStyle = Infragistics.Win.GradientStyle.Vertical;
            appearance6.BorderColor = System.Drawing.SystemColors.Window;
            this.ugdRight.DisplayLayout.Override.GroupByRowAppearance = appearance6;
            appearance7.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(192)))), ((int)(((byte)(255)))), ((int)(((byte)(255)))));
            appearance7.BackColor2 = System.Drawing.Color.FromArgb(((int)(((byte)(192)))), ((int)(((byte)(255)))), ((int)(((byte)(255)))));
            appearance7.TextHAlignAsString = "Left";
            this.ugdRight.DisplayLayout.Override.HeaderAppearance = appearance7;
            this.ugdRight.DisplayLayout.Override.HeaderClickAction = Infragistics.Win.UltraWinGrid.HeaderClickAction.SortMulti;
            this.ugdRight.DisplayLayout.Override.HeaderStyle = Infragistics.Win.HeaderStyle.Standard;
            appearance8.BackColor = System.Drawing.SystemColors.Window;
            appearance8.BorderColor = System.Drawing.Color.Silver;
            this.ugdRight.DisplayLayout.Override.RowAppearance = appearance8;
            this.ugdRight.DisplayLayout.Override.RowSelectors = Infragistics.Win.DefaultableBoolean.False;
            appearance9.BackColor = System.Drawing.SystemColors.ControlLight;
            this.ugdRight.DisplayLayout.Override.TemplateAddRowAppearance = appearance9;
            this.ugdRight.DisplayLayout.ScrollBounds = Infragistics.Win.UltraWinGrid.ScrollBounds.ScrollToFill;
            this.ugdRight.DisplayLayout.ScrollStyle = Infragistics.Win.UltraWinGrid.ScrollStyle.Immediate;
            this.ugdRight.Size = new System.Drawing.Size(505, 524);
            // 
            // ugdLeft
            // 
            appearance10.BackColor = System.Drawing.SystemColors.Window;
            appearance10.BorderColor = System.Drawing.SystemColors.InactiveCaption;
            this.ugdLeft.DisplayLayout.Appearance = appearance10;
            this.ugdLeft.DisplayLayout.BorderStyle = Infragistics.Win.UIElementBorderStyle.Solid;
            this.ugdLeft.DisplayLayout.CaptionVisible = Infragistics.Win.DefaultableBoolean.False;
            this.ugdLeft.DisplayLayout.GroupByBox.BorderStyle = Infragistics.Win.UIElementBorderStyle.Solid;
            this.ugdLeft.DisplayLayout.GroupByBox.Hidden = true;
            this.ugdLeft.DisplayLayout.MaxColScrollRegions = 1;
            this.ugdLeft.DisplayLayout.MaxRowScrollRegions = 1;
            appearance11.BackColor = System.Drawing.SystemColors.Window;
            appearance11.ForeColor = System.Drawing.SystemColors.ControlText;
            this.ugdLeft.DisplayLayout.Override.ActiveCellAppearance = appearance11;
            appearance12.BackColor = System.Drawing.SystemColors.Highlight;
            appearance12.ForeColor = System.Drawing.SystemColors.HighlightText;
            this.ugdLeft.DisplayLayout.Override.ActiveRowAppearance = appearance12;
            this.ugdLeft.DisplayLayout.Override.BorderStyleCell = Infragistics.Win.UIElementBorderStyle.Dotted;
            this.ugdLeft.DisplayLayout.Override.BorderStyleRow = Infragistics.Win.UIElementBorderStyle.Dotted;
            appearance13.BackColor = System.Drawing.SystemColors.Window;
            this.ugdLeft.DisplayLayout.Override.CardAreaAppearance = appearance13;
            appearance14.BorderColor = System.Drawing.Color.Silver;
            appearance14.TextTrimming = Infragistics.Win.TextTrimming.EllipsisCharacter;
            this.ugdLeft.DisplayLayout.Override.CellAppearance = appearance14;
            this.ugdLeft.DisplayLayout.Override.CellClickAction = Infragistics.Win.UltraWinGrid.CellClickAction.EditAndSelectText;
            this.ugdLeft.DisplayLayout.Override.CellPadding = 0;
            appearance15.BackColor = System.Drawing.SystemColors.Control;
            appearance15.BackColor2 = System.Drawing.SystemColors.ControlDark;
            appearance15.BackGradientAlignment = Infragistics.Win.GradientAlignment.Element;
            appearance15.BackGradientStyle = Infragistics.Win.GradientStyle.Vertical;
            appearance15.BorderColor = System.Drawing.SystemColors.Window;
            this.ugdLeft.DisplayLayout.Override.GroupByRowAppearance = appearance15;
            appearance16.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(192)))), ((int)(((byte)(255)))), ((int)(((byte)(255)))));
            appearance16.BackColor2 = System.Drawing.Color.FromArgb(((int)(((byte)(192)))), ((int)(((byte)(255)))), ((int)(((byte)(255)))));
            appearance16.TextHAlignAsString = "Left";
            this.ugdLeft.DisplayLayout.Override.HeaderAppearance = appearance16;
            this.ugdLeft.DisplayLayout.Override.HeaderClickAction = Infragistics.Win.UltraWinGrid.HeaderClickAction.SortMulti;
            this.ugdLeft.DisplayLayout.Override.HeaderStyle = Infragistics.Win.HeaderStyle.Standard;
            appearance17.BackColor = System.Drawing.SystemColors.Window;
            appearance17.BorderColor = System.Drawing.Color.Silver;
            this.ugdLeft.DisplayLayout.Override.RowAppearance = appearance17;
            this.ugdLeft.DisplayLayout.Override.RowSelectors = Infragistics.Win.DefaultableBoolean.False;
            appearance18.BackColor = System.Drawing.SystemColors.ControlLight;
            this.ugdLeft.DisplayLayout.Override.TemplateAddRowAppearance = appearance18;
            this.ugdLeft.DisplayLayout.ScrollBounds = Infragistics.Win.UltraWinGrid.ScrollBounds.ScrollToFill;
            this.ugdLeft.DisplayLayout.ScrollStyle = Infragistics.Win.UltraWinGrid.ScrollStyle.Immediate;
            this.ugdLeft.Size = new System.Drawing.Size(207, 524);
            // 
            // HyokaTokubetuKatudoItiran
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Name = "HyokaTokubetuKatudoItiran";
            this.pnlSubHeader.ResumeLayout(false);
            this.pnlSubBody.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.ugdRight)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ugdLeft)).EndInit();
            this.ResumeLayout(false);
        }
        #endregion
    }
}
