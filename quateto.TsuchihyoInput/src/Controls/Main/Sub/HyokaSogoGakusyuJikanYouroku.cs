/*
 * Shows and edits the yearly "comprehensive study period" record text for every student of the
 * selected class, with a narrow left grid and a wide editable right grid placed side by side.
 * InitializeControl must run first: it loads the type-setting XML path and the report setting XML.
 * InitializeLoadData then fills the student data, the in-use custom types and the length limits,
 * which SetupGrid and LoadGridData use to build the columns and bind a DataTable. Edits set
 * IsEdit. SaveData writes that table in a transaction and refreshes the cache, and printing builds
 * a separate table from the refreshed student data. The left and right navigation menus and the
 * grid keyboard, mouse and context-menu events drive every action through the handlers registered
 * in the constructor.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using System.Xml.Linq;
using Infragistics.Win.UltraWinGrid;
using quateto.TsuchihyoInput.Controls.Main.Navi;
using quateto.TsuchihyoInput.Logics;
using quateto.TsuchihyoInput.Reports;
using quateto.Settei.Logics;
using quateto.Common.Controls;
using quateto.Common.Controls.Main;
using quateto.Common.Controls.Main.Navi;
using quateto.Common.Forms;
using quateto.Common.Misc;
using quateto.Common.Utils;
using zaltaZo.Common.Extensions;
using zaltaZo.Common.Utils;
using zaltaZo.Data.Entities;
using zaltaZo.Data.Models;
using zaltaZo.Data.Enums;
using zaltaZo.Data.Constants;

using GrapeCity.ActiveReports;
using GrapeCity.ActiveReports.Document;
using GrapeCity.ActiveReports.Document.Section;
using System.Transactions;

using System.Linq;
using LeftNavi = quateto.Common.Controls.Main.Navi.LeftNavi;
using Visibility = System.Windows.Visibility;


namespace quateto.TsuchihyoInput.Controls.Main.Sub
{
    ///----------------------------------------------------
    /// <summary>
    ///     総合的な学習の時間の記録（要録）Class</summary>
    /// <remarks>
    /// 作成 : 2015/09/15
    /// </remarks>
    ///----------------------------------------------------
	public class HyokaSogoGakusyuJikanYouroku : SubHasGridBase
	{
        #region 定数

        /// <summary>画面タイトル(名称)</summary>
        private const string ___TITLE = "総合的な学習の時間の記録（要録）";

        /// <summary>
        /// Shown by both the single replace and the replace-all result when no cell text was
        /// changed.
        /// </summary>
        private const string NOT_REPLACE_MESSAGE = "置換対象がありませんでした。";
        /// <summary>
        /// Filled by ShowAllReplaceResult with the total replace count, so a count of 3 shows
        /// "3件の置換を行いました。".
        /// </summary>
        private const string REPLACE_COUNT_MESSAGE = "{0}件の置換を行いました。";

        /// <summary>テストその他コード</summary>
        private const int ___TEST_OTHER_CD = 1;

        /// <summary>
        ///単語区切り文字</summary>
        private const char ___INDEX_DELIMITER = '_';

        /// <summary> 左グリッドの初期値 </summary>
        private const int ___LEFT_GRID_WIDTH = 152;

        /// <summary> グリッド表示位置（左） </summary>
        private const int ___GRID_LEFT_POSITION = 4;

        /// <summary> グリッド表示位置（上） </summary>
        private const int ___GRID_TOP_POSITION = 0;

        /// <summary> 左グリッドの幅計算で使用 </summary>
        private const int ___LEFT_RIGHT_SPACE_OFFSET = -2;

        /// <summary> グリッドの幅計算で使用 </summary>
        private const int ___RIGHT_SPACE_OFFSET = 4;

        /// <summary> グリッドの幅計算で使用 </summary>
        private const int ___BOTTOM_SPACE_OFFSET = 1;

        /// <summary> 所見のカスタムテスト区分 </summary>
        private const int ___TASSEI_TEST_TYPE = 22;

        /// <summary> 入力最大長 </summary>
        private const int ___INPUT_MAX_LENGTH = 250;

        #endregion

        #region フィールド定義

        /// <summary>右ナビメニューオブジェクト</summary>
        private RightNaviHyoka _rightNavi;
        // 要録・報告表設定XML
        private XElement _customConfigXML;

        // カスタムテストの校内設定
        private List<UserCustomKomokuData> _customTypeData;

        // 児童マスタから取得した情報
        private List<JidoSidoTuutiData> _jidoSidoTuutiData;

        // 入力最大長チェックデータ
        private List<ValidateData> _validateData;

        /// <summary>
        /// Table bound to the right grid through a BindingSource in LoadGridData, so cell edits
        /// land in its rows. SaveData passes this same table to the logic, which makes it the
        /// source of what gets stored.
        /// </summary>
        private DataTable _dtSogoGakusyuJikan { get; set; }
        
        /// <summary>
        /// Print-only table, rebuilt by PrintLoadData just before printing. PreviewPrint filters
        /// its rows by student, so it must be filled before Printout runs.
        /// </summary>
        private DataTable _dtSogoGakusyuJikanForPrint { get; set; }

        // カスタムテスト種類区分が記載されているｘｍｌファイルのパス
        private string _xmlPath;

        /// <summary> 総合的な学習の時間の記録種類設定情報 </summary>
        private XElement _xelmSettei;

        /// <summary> 総合的な学習の時間の記録（要録）ロジック </summary>
        private HyokaSogoGakusyuJikanYourokuLogic HyokaSogoGakusyuJikanYourokuLogic = new HyokaSogoGakusyuJikanYourokuLogic(BLCLSID.HyokaSogoGakusyuJikanYourokuLogic);

        /// <summary> 総合的な学習の時間の記録種類設定ロジック </summary>
        private SetteiSogoGakusyuJikanTypeLogic SetteiSogoGakusyuJikanTypeLogic = new SetteiSogoGakusyuJikanTypeLogic(BLCLSID.SetteiSogoGakusyuJikanTypeLogic);

        /// <summary> コンポーネント </summary>
        private System.ComponentModel.IContainer components;

        #endregion

        #region コンストラクタ
        /// -------------------------------------------------------------------
        /// <summary>
        ///     Classコンストラクタ</summary>
        /// -------------------------------------------------------------------
        public HyokaSogoGakusyuJikanYouroku()
        {
        }

        #endregion

        #region SubBaseメソッド

        #region 乱立する種々のイベントを捌く

        /// -------------------------------------------------------------------
        /// <summary>
        ///     Class初期化</summary>
        /// -------------------------------------------------------------------
        /// <param name="uctlLeftNavi">  左画面ナビ</param>
        /// <param name="uctlRightNavi"> 右画面ナビ</param>
        public HyokaSogoGakusyuJikanYouroku(LeftNavi uctlLeftNavi, RightNaviHyoka uctlRightNavi)
        {
            // Both logic objects are created before InitializeComponent and before any handler is
            // attached, so every handler registered below finds them ready.
            HyokaSogoGakusyuJikanYourokuLogic = new HyokaSogoGakusyuJikanYourokuLogic(BLCLSID.HyokaSogoGakusyuJikanYourokuLogic);
            SetteiSogoGakusyuJikanTypeLogic = new SetteiSogoGakusyuJikanTypeLogic(BLCLSID.SetteiSogoGakusyuJikanTypeLogic);

            // Creates the components container that Dispose releases.
            InitializeComponent();

            // Chooses the cache mode used by the base class and sets the screen title shown by
            // UpdateTitle.
            _useCacheModeType = CACHE_MODE_TYPE.TSUCHIHYO;
            // With this false, InitializeLeftNavi and OnLeftNaviChanged run their full bodies
            // instead of skipping them.
            IsUnderDevelopmentFunc = false;
            this.TitleName = ___TITLE;

            // Both navis are kept because InitializeControl reads the right navi's cursor-move
            // radio buttons and the left navi is reconfigured on every class change.
            _leftNavi  = uctlLeftNavi;
            _rightNavi = uctlRightNavi;
            // ページコード設定
            _rightNavi.subPageCode = 505;

            // 過去データ一行改行モード
            SetIsUsePastMultiLineMode(true);

            // 右クリックメニュー生成
            GridContextMenuStrip = new ContextMenuStrip();
            // 帳票印刷ダイアログ作成
            _PrintDialog = new System.Windows.Forms.PrintDialog();

            // On resize the grids are not docked, so OnResize recomputes their size and position
            // by hand.
            this.Resize              += new EventHandler(OnResize);
            
            // Class and term changes in the left navi, menu commands in the right navi, and the
            // base register event are each routed to one handler of this class.
            LeftNaviChanged          += new EventHandler(OnLeftNaviChanged);
            RightNaviChanged         += new EventHandler(OnRightNaviChanged);
            // OnUpdateData is the entry point for the register command, which asks before saving.
            base.UpdateData +=new EventHandler(OnUpdateData);

            #region 左右グリッド スクロール(設定スタイルによる強制スクロール）

            // The left grid gets scroll and cell-activate handlers so it can follow the right grid
            // under the forced-scroll setting named by this region.
            ugdLeft.AfterRowRegionScroll += new RowScrollRegionEventHandler(this.ugdLeft_AfterRowRegionScroll);
            ugdLeft.AfterCellActivate += new EventHandler(this.ugdLeft_AfterCellActivate);

            // Row initialization locks the record cells of rows that must not be edited; see
            // ugdRight_InitializeRow.
            ugdRight.InitializeRow += new InitializeRowEventHandler(ugdRight_InitializeRow);
            // KeyPress handles Enter (move or length check) and typing that starts edit mode,
            // while KeyDown handles copy, paste and delete shortcuts.
            ugdRight.KeyPress += new KeyPressEventHandler(ugd_KeyPress);
            ugdRight.KeyDown += new KeyEventHandler(ugd_KeyDown);
            // フォーカス取得時
            ugdRight.Enter += new EventHandler(ugdRight_Enter);
            // The right grid gets the same scroll and activate hooks as the left grid, so
            // scrolling either one can keep the rows aligned.
            ugdRight.AfterRowRegionScroll += new RowScrollRegionEventHandler(this.ugdRight_AfterRowRegionScroll);
            ugdRight.AfterCellActivate += new EventHandler(this.ugdRight_AfterCellActivate);
            // AfterCellUpdate sets IsEdit when a value differs from its original, and CellChange
            // checks the length while typing.
            ugdRight.AfterCellUpdate += new CellEventHandler(ugdRight_AfterCellUpdate);
            ugdRight.CellChange += new CellEventHandler(ugdRight_CellChange);

            // This pair colours the header and the left-grid row of the cell being entered, and
            // resets them when the cell is left.
            ugdRight.BeforeCellActivate += new CancelableCellEventHandler(this.ugdRight_BeforeCellActivate);
            ugdRight.BeforeCellDeactivate += new CancelEventHandler(this.ugdRight_BeforeCellDeactivate);
            
            // A mouse down on the right grid opens the context menu built in InitializeRightNavi.
            ugdRight.MouseDown += new MouseEventHandler(this.DoMouseDown_ContextMenuStrip);

            // セルダブルクリック
            ugdRight.DoubleClickCell += new DoubleClickCellEventHandler(this.DoDoubleClickCell_EnterEditMode);
            #endregion
        }
        #endregion

        #region 初期化系

        /// -------------------------------------------------------------------
        /// <summary>
        ///     コントロール初期化</summary>
        /// -------------------------------------------------------------------
        public override void InitializeControl()
        {
            // Errors are logged and shown but not rethrown, so a failure leaves the fields below
            // with whatever values they held before.
            try
            {
                // _xmlPath must be set here before InitializeLoadData, which reads the
                // type-setting XML from this path.
                _xmlPath = SetteiSogoGakusyuJikanTypeLogic.GetXMLPathOfYourokuHyokaItemSetting("setting_sogogakusyu_jikantype_youroku.xml");

                // Docking is turned off so that SetupGrid and OnResize can place the two grids
                // next to each other by explicit coordinates.
                pnlSubControl.Visible = false;

                ugdLeft.Dock  = ugdRight.Dock = DockStyle.None;
                InterruptMode = false;

                // Cursor move is 1 only when the first radio button is checked, and 2 otherwise. A
                // null IsChecked gives GetValueOrDefault false, so it becomes 2. The value is
                // later passed to GetNextMoveCell in _MoveCursor.
                _CurrentSettingValues.CursorMove = _rightNavi.rbtnMoveCursor_1.IsChecked.GetValueOrDefault() && _rightNavi.rbtnMoveCursor_1.IsChecked.HasValue ? 1 : 2;
                // The same item list is passed to MakeTitleInfo here and again in
                // OnLeftNaviChanged, so both titles show the same items.
                _TitleInfoItems = new int[] { 1, 5 };

                // The navi selections are copied into _CurrentSettingValues first. The
                // sentence-example user type is assigned after this refresh, so the value set here
                // is the one in effect.
                SetCurrentSettingValues();
                _CurrentSettingValues.BunreiUserType = BUNREI_USE_TYPE.GAKUSYU;

                // The data-lock symbols come from the current lock setting. Right after this, the
                // report setting XML is loaded under page code 505, and later steps read that XML
                // for columns, length limits and printing.
                base.UpdateTitle(this.TitleName, MakeTitleInfo(_TitleInfoItems));
                base.UpdateDataLockSymbol(HyokaSogoGakusyuJikanYourokuLogic.GetDataLockList(_CurrentSettingValues.DataLock));
        
                // 要録・報告表設定XMLの取得
                _customConfigXML = HyokaSogoGakusyuJikanYourokuLogic.GetYourokuReportSettingXML("505", _CurrentSettingValues);
            }
            catch (Exception ex)
            {
                // Shows the error to the user instead of throwing, so the caller's remaining init
                // steps still run.
                LoggerWrap.Error(ex.Message, ex.StackTrace);
                ShowExceptionMessage(ex);
            }
        }

        /// -------------------------------------------------------------------
        /// <summary>
        ///     左ナビ初期化</summary>
        /// -------------------------------------------------------------------
        public override void InitializeLeftNavi()
        {
            // Only configures the navi when the screen is not flagged as under development.
            if(IsUnderDevelopmentFunc == false)
            {
                // The navi is suspended between here and the reset below, so the tangen list and
                // visibility changes are applied as one batch.
                _leftNavi.suspendMode = true;
                _leftNavi.HideTangenListBox = true;
                _leftNavi.InitTangenListBox();
                // コンボボックスの監視対象を限定して再描画に伴うちらつき対応、ナビ操作チャタリング対応
                // （当該画面で未使用コンボを非表示）
                _leftNavi.grdGakunen.Visibility    = Visibility.Collapsed;
                // Only the class and student selectors stay visible, because this screen works per
                // class and per student.
                _leftNavi.grdClass.Visibility      = System.Windows.Visibility.Visible;
                // The subject selector is hidden since the record is not per subject.
                _leftNavi.grdKyoka.Visibility      = Visibility.Collapsed;
                // 学期は下記でやっているのでここではいらぬ
                _leftNavi.grdGakki.Visibility      = Visibility.Collapsed;
                // The unit selector is hidden along with the subject one.
                _leftNavi.grdTangen.Visibility     = Visibility.Collapsed;
                // The student selector stays visible, which provides the JidoCd used by the
                // single-student print.
                _leftNavi.grdJido.Visibility       = Visibility.Visible;

                // 学期（年間）入力モード
                _leftNavi.HasNenkanGakkiListBox(true);
                // Resumes the navi once every visibility change is applied.
                _leftNavi.suspendMode = false;
                // クラス情報が未初期化になる動線があるのでクラスを再設定する
                _leftNavi.ResetGakunenOfCurrentClass();
            }
        }

        /// -------------------------------------------------------------------
        /// <summary>
        ///     右ナビ初期化</summary>
        /// -------------------------------------------------------------------
        public override void InitializeRightNavi()
        {
            // The right navi is suspended while its buttons are shown, hidden and relabelled, and
            // released after the labels are set.
            _rightNavi.suspendMode = true;

            // 右ナビ初期化(共通処理）
            _rightNavi.InitializeRightNavi();
            
            // Save, print, input type, both sentence-example readers and Excel output are offered.
            // Return is hidden unless InterruptMode is on.
            _rightNavi.fncSave.Visibility            = Visibility.Visible;
            _rightNavi.fncPrint.Visibility           = Visibility.Visible;
            // Return is shown only by the InterruptMode branch below, and InitializeControl sets
            // that flag to false.
            _rightNavi.fncReturn.Visibility          = Visibility.Collapsed;
            _rightNavi.fncInputType.Visibility       = Visibility.Visible;
            // Both sentence-example windows can be opened from here; OnRightNaviChanged closes the
            // others when one opens.
            _rightNavi.fncReadBunrei.Visibility      = Visibility.Visible;
            _rightNavi.fncReadCustomBunrei.Visibility= Visibility.Visible;
            // Bulk sentence-add functions are hidden on this screen.
            _rightNavi.fncAddBunreiAll.Visibility    = Visibility.Collapsed;
            _rightNavi.fncAddBunreiSelect.Visibility = Visibility.Collapsed;
            // Excel output is routed to ExcelOutPut in OnRightNaviChanged.
            _rightNavi.fncOutputExcel.Visibility     = Visibility.Visible;
            // The item-setting shortcut and general setting buttons are hidden, while grid
            // controls stay visible.
            _rightNavi.fncSetteiKomoku.Visibility    = Visibility.Collapsed;

            // The settings button is hidden even though a setting page is assigned below.
            _rightNavi.fncSettei.Visibility          = Visibility.Collapsed;
            // Grid control stays available for this screen.
            _rightNavi.fncGridControl.Visibility     = Visibility.Visible;

            // These three buttons are relabelled below as copy, paste and undo, and
            // OnRightNaviChanged handles them as COPY_DATA, PAST_DATA and FROM_EMPTY.
            _rightNavi.btnCopyData.Visibility        = Visibility.Visible;
            _rightNavi.btnClearData.Visibility       = Visibility.Visible;
            _rightNavi.btnFromEmpty.Visibility       = Visibility.Visible;
            // The small past-data button is not used here.
            _rightNavi.btnSmallPastData.Visibility   = Visibility.Collapsed;
            // Text replace opens the replace window handled by OnReplaceTextSetRequest and
            // OnAllReplaceTextSetRequest.
            _rightNavi.btnReplaceText.Visibility     = Visibility.Visible;

            // Page code that the right navi uses for its setting link.
            _rightNavi.SetSetteiPage = SETTEI_PAGE_CD.GAKUSYU_KANTEN;
            
            // InitializeControl resets InterruptMode to false, so this branch runs only when the
            // flag is set between that call and this one.
            if (InterruptMode == true)
            {
                // Return is shown only in interrupt mode.
                _rightNavi.fncReturn.Visibility = Visibility.Visible;
            }

            // 個票・一覧表対応
            _rightNavi.rbtnInputType_1.Content = "個人別";
            // The first two input-type buttons are relabelled, and the third one is checked by
            // default.
            _rightNavi.rbtnInputType_2.Content = "一覧表";
            // Selects the third input type as the starting mode.
            _rightNavi.rbtnInputType_3.IsChecked     = true;

            // The button labels are changed to match the actions OnRightNaviChanged gives them.
            _rightNavi.btnCopyData.Content = "コピー";
            // The clear-data button now pastes, through the PAST_DATA command.
            _rightNavi.btnClearData.Content = "貼り付け";
            // The from-empty button now undoes, through the FROM_EMPTY command.
            _rightNavi.btnFromEmpty.Content = "元に戻す";

            // Releases the navi after all changes are applied.
            _rightNavi.suspendMode = false;

            // The NAME values must match the cases in ContexMenuOfGrid_ItemClicked ("copy",
            // "past", "del"), or a click does nothing.
            var cmi = new[] {
                new ContextMenuItems { NAME = "copy" , TEXT = "コピー"  , IS_USE = true },
                new ContextMenuItems { NAME = "past" , TEXT = "貼り付け", IS_USE = true },
                new ContextMenuItems { NAME = "del"  , TEXT = "削除"    , IS_USE = true }
            }.ToList();
            
            // Builds GridContextMenuStrip from these items, and DoMouseDown_ContextMenuStrip then
            // shows it on the right grid.
            CreateContexMenuOfGrid(cmi);
        }

        /// -------------------------------------------------------------------
        /// <summary>
        ///     初期化処理(左ナビメニューのクラス押下時）</summary>
        /// -------------------------------------------------------------------
        public override void InitialaizeClassControl()
        {
            // Control init runs before the navis because it reads the right navi's radio state and
            // loads the report XML that later steps need.
            try
            {
                // コントロール初期化
                this.InitializeControl();
                // 左ナビ初期化
                this.InitializeLeftNavi();
                // 右ナビ初期化
                this.InitializeRightNavi();
            }
            catch (Exception ex)
            {
                // Any failure in the three init steps is logged and shown, and the remaining steps
                // are skipped.
                LoggerWrap.Error(ex.Message, ex.StackTrace);
                ShowExceptionMessage(ex);
            }
        }
        
        /// -------------------------------------------------------------------
        /// <summary>
        ///     初期化処理(保健室選択画面からの復帰時）</summary>
        /// -------------------------------------------------------------------
        public override void InitialaizeReturnControl()
        {
            // Return path from another screen: InitializeControl is not re-run, so the _xmlPath
            // and _customConfigXML from the last control init are reused.
            this.InitializeLeftNavi();
            // Settings are refreshed from the navi before data is loaded, because the load calls
            // read class, term and student from them.
            this.SetCurrentSettingValues();
            // Reloads student data, custom types and length limits before the columns are rebuilt.
            this.InitializeLoadData();
            // PreLoadData has an empty body in this class.
            this.PreLoadData();
            // Columns must exist before LoadData binds data to the grids.
            this.SetupGrid();
            // LoadData is the base entry point for filling the grids after setup.
            this.LoadData();
        }

        #endregion

        #region 個人情報の取得

        /// -------------------------------------------------------------------
        /// <summary>
        ///     画面のデータを読込む前処理(DBからデータ取得など）</summary>
        /// -------------------------------------------------------------------
        /// <remarks>
        /// 作成 : 2015/09/14
        /// </remarks>
        protected override void InitializeLoadData()
        {
            // A failure here is shown but not rethrown, so SetupGrid can run with custom type data
            // from an earlier load.
            try
            {
                // Reads the type-setting XML from the path set in InitializeControl. An empty path
                // there makes this step fail.
                _xelmSettei = SetteiSogoGakusyuJikanTypeLogic.GetSettingXML(_xmlPath);
                
                // Student guidance data is taken through the cache delegate, and SaveData calls
                // the same method after refreshing the cache.
                _jidoSidoTuutiData = HyokaSogoGakusyuJikanYourokuLogic.GetJidoSidoTuutiData(GetCacheOfSogoGakusyuJikanData, _CurrentSettingValues);
                // In-use custom types, each with IS_USE, ORDERNO and CUSTOM_TYPE_CD, drive the
                // right-grid columns, validation, replace and bulk paste. The length limits read
                // next are built from the report XML and this list together.
                _customTypeData = SetteiSogoGakusyuJikanTypeLogic.GetCustomTypeDataXML(_xelmSettei, SetteiSogoGakusyuJikanTypeLogic.GetDefaultCustomTypeDataTypeList(), _CurrentSettingValues, false);
                // 入力最大長チェックデータ
                _validateData = HyokaSogoGakusyuJikanYourokuLogic.GetValidateInputLength(_customConfigXML, _customTypeData);
            }
            catch (Exception ex)
            {
                // Logged and shown; the method returns normally.
                LoggerWrap.Error(ex.Message, ex.StackTrace);
                ShowExceptionMessage(ex);
            }
        }

        /// -------------------------------------------------------------------
        /// <summary>
        ///     データを読込む前の前処理</summary>
        /// -------------------------------------------------------------------
        protected override void PreLoadData()
        {
            
        }

        /// -------------------------------------------------------------------
        /// <summary>
        ///     グリッドの初期化</summary>
        /// -------------------------------------------------------------------
        protected void InitializeGridData()
        {
            
        }
        #endregion

        #region グリッド設定系
        /// -------------------------------------------------------------------
        /// <summary>
        ///     対象グリッド一覧を返す</summary>
        /// <value>
        ///     対象グリッド一覧プロパティ</value>
        /// -------------------------------------------------------------------
        protected override UltraGrid[] FormGrids {
            // The base class works with both grids through this list.
            get { 
                // A new array is built on every read, holding the left grid first and the right
                // grid second.
                return new UltraGrid[] { ugdLeft, ugdRight }; 
            }
        }

        /// -------------------------------------------------------------------
        /// <summary>
        ///     グリッド初期化</summary>
        /// -------------------------------------------------------------------
        protected override void SetupGrid()
        {
            // グリッドをクリアにしておく
            base.SetupGrid();
            // Data sources are detached before columns are added, so the new layout is not bound
            // to a previous table.
            ugdLeft.DataSource  = null;
            ugdRight.DataSource = null;

            // 表示倍率設定
            HyokaSogoGakusyuJikanYourokuLogic.SetScaleOfGrid(_CurrentSettingValues);

            // 左グリッドの設定
            var uBand = ugdLeft.DisplayLayout.Bands[0];
            // Column layout lets the logic place cells by row-layout position.
            uBand.RowLayoutStyle = RowLayoutStyle.ColumnLayout;
            // Left columns come from the report setting XML. Their resolved card width sets the
            // stored left width, measured plus 2 pixels, which both this method and OnResize use.
            HyokaSogoGakusyuJikanYourokuLogic.AddDataColumnLeft(uBand,null,false,false,_customConfigXML);
            // 列追加後でないとうまくサイズチェックできない
            _ugdLefWidth = uBand.CardWidthResolved + 2;
            // The left grid has no scrollbars of its own, and empty rows are shown so its height
            // matches the right grid.
            ugdLeft.DisplayLayout.Scrollbars = Scrollbars.None;
            // Empty rows fill the grid area when the class has few students.
            ugdLeft.DisplayLayout.EmptyRowSettings.ShowEmptyRows = true;
            // The left grid sits 4 pixels from the left and at the top of the body panel.
            ugdLeft.Left   = ___GRID_LEFT_POSITION;
            ugdLeft.Top    = ___GRID_TOP_POSITION;
            // Height is the panel height minus 1, so a 500-pixel panel gives 499.
            ugdLeft.Height = pnlSubBody.Height - ___BOTTOM_SPACE_OFFSET;
            // Uses the width measured after the columns were added.
            ugdLeft.Width  = _ugdLefWidth;

            // 右グリッドの設定
            var uBandRight = ugdRight.DisplayLayout.Bands[0];
            // Right columns are built from the in-use custom types and the report XML. Their keys
            // take the form NAIYO_CUSTOM_ plus the type code, and validation, replace and bulk
            // paste look cells up by that form.
            uBandRight.RowLayoutStyle = RowLayoutStyle.ColumnLayout;
            // Must run after InitializeLoadData, since it reads _customTypeData.
            HyokaSogoGakusyuJikanYourokuLogic.AddDataColumnRight(uBandRight, null, false, false, _customTypeData, _customConfigXML);
            // 右グリッドのみ文字表示でオーバーして表示列に続く文字列の表示対策としてツールチップ表示対応
            ugdRight.DisplayLayout.Override.TipStyleCell = TipStyle.Show;
            // Empty rows keep the right grid's row area aligned with the left one.
            ugdRight.DisplayLayout.EmptyRowSettings.ShowEmptyRows = true;

            // Both grids share the same top and height so that rows line up across them.
            ugdRight.Top = ugdLeft.Top;

            // The right grid starts at 4 plus the left width minus 2, overlapping the left grid by
            // 2 pixels. With a left width of 152 it starts at 154.
            ugdRight.Left = ___GRID_LEFT_POSITION + ugdLeft.Width + ___LEFT_RIGHT_SPACE_OFFSET;
            // Width is the panel width minus (left width + 4 − 2) minus 4. For an 800-pixel panel
            // and a 152 left width, that gives 800 − 154 − 4 = 642.
            ugdRight.Width = (pnlSubBody.Width - (ugdLeft.Width + ___GRID_LEFT_POSITION + ___LEFT_RIGHT_SPACE_OFFSET) - ___RIGHT_SPACE_OFFSET);
            // Heights match so the rows align.
            ugdRight.Height = ugdLeft.Height;
            // Formatted-text display is used for the record cells, and the next call allows
            // extended multi-cell selection for copy and paste.
            ugdRight.DisplayLayout.Override.CellDisplayStyle = CellDisplayStyle.FormattedText;
            // グリッドの選択設定を行方向の複数行選択に対応
            SetupDisplayLayoutCellSelectMode(ugdRight, CellClickAction.CellSelect, SelectType.Extended);
        }

        /// -------------------------------------------------------------------
        /// <summary>
        ///     グリッド設定読込み処理</summary>
        /// -------------------------------------------------------------------
        /// <returns>
        ///     読み込みの処理結果(成功:True、失敗or定義なし:False)</returns>
        /// -------------------------------------------------------------------
        protected override bool LoadGridData()
        {
            // Any failure is wrapped in an ApplicationException and rethrown. OnLeftNaviChanged
            // does not catch it, so it reaches that handler's caller.
            try
            {
                // The left grid is bound to the list that GetGakkiListData returns for the current
                // settings.
                ugdLeft.DataSource = new BindingSource(HyokaSogoGakusyuJikanYourokuLogic.GetGakkiListData(_CurrentSettingValues), null);
                // Builds the editable table from the student data, the in-use custom types and the
                // student cache. The result is kept in a field so SaveData can store it.
                _dtSogoGakusyuJikan = HyokaSogoGakusyuJikanYourokuLogic.CreateCustomTuutiKomokuForGridData(_jidoSidoTuutiData, _customTypeData, GetCacheOfJidoData, _CurrentSettingValues);
                // Binding goes through a BindingSource over the table, so grid edits change the
                // table rows directly.
                ugdRight.DataSource = new BindingSource(_dtSogoGakusyuJikan, null);

                // ハイフネーション設定
                SetGridHyphenation(ugdRight);

            }
            catch (Exception ex)
            {
                // Logs the cause, then wraps it.
                LoggerWrap.Error(ex.Message, ex.StackTrace);
                throw new ApplicationException("教科書会社選択リストの初期化に失敗しました。", ex);
            }
           // Returns true whenever no exception was thrown.
           return true;
        }

        /// <summary>
        /// 帳票印刷用データを用意する
        /// </summary>
        private void PrintLoadData()
        {
            // Same builder with the trailing flag set to true, which yields the print layout. It
            // reads _jidoSidoTuutiData, which reflects the last load or successful save rather
            // than unsaved grid edits.
            _dtSogoGakusyuJikanForPrint = HyokaSogoGakusyuJikanYourokuLogic.CreateCustomTuutiKomokuForGridData(_jidoSidoTuutiData, _customTypeData, GetCacheOfJidoData, _CurrentSettingValues, true);
        }

        #endregion

        #region データ登録系色々

        /// -------------------------------------------------------------------
        /// <summary>
        ///     データの保存</summary>
        /// -------------------------------------------------------------------
        protected override bool SaveData()
        {
            // The no-argument save passes true for messageDisp.
            return SaveData(true);
        }
        /// -------------------------------------------------------------------
        /// <summary>
        ///     データの保存</summary>
        /// -------------------------------------------------------------------
        protected override bool SaveData(bool messageDisp)
        {
            // Stays false unless the logic reports success and the commit returns, and that value
            // is what the caller receives.
            bool isCompleteSave = false;
            try
            {
                // Pre-save runs first, so any open cell editor is closed and its value reaches the
                // table before it is written.
                base.PreSaveData();
                PreSave();

                // If the result is not success, the scope is disposed without doCommit being
                // reached, so the ambient transaction is not completed.
                using (var scope = new System.Transactions.TransactionScope())
                {
                    // The connection is opened inside the scope and closed in finally whether the
                    // save succeeds or fails.
                    _dcOfTsuchi.Connect();                    
                    // Writes the bound table for the current class and settings.
                    var result = HyokaSogoGakusyuJikanYourokuLogic.SetSogoGakusyuJikanData( _dcOfTsuchi,_dtSogoGakusyuJikan, _CurrentSettingValues);

                    // Only the ProcessingSuccess status counts as a successful save.
                    if (result == ResultEnumStatus.ProcessingSuccess)
                    {
                        // The commit happens before the length check, so data that is too long is
                        // still stored, and the check only adds a notice.
                        base.doCommit(scope);
                        // Receives the length-error text because the check below runs without its
                        // own message box.
                        string valMsg = string.Empty;
                        // When every cell passes, only the success notice is shown.
                        if(_ValidateSaveData(false, ref valMsg))
                        {
                            ShowNotifyInformationMessage("正常に登録しました");
                        }
                        else if(!string.IsNullOrEmpty(valMsg))
                        {
                            // When a cell is too long, the notice combines success with that text.
                            // For example, a 300-byte cell with a 250 limit adds the "最大125文字"
                            // line.
                            valMsg = string.Format("正常に登録しました\r\n{0}", valMsg);
                            ShowNotifyInformationMessage(valMsg);
                        }
                        // Marks the save as done even if the length check failed.
                        isCompleteSave = true;
                        // Overrides the IsValidate value that _ValidateSaveData has just set in
                        // its finally.
                        _quatetoCache.IsValidate = true;
                    }
                    else
                    {
                        // A failed result without a message shows nothing.
                        if(!string.IsNullOrEmpty(result.Message)) 
                        {
                            // Shows the failure message that the logic returned.
                            ShowNotifyErrorMessage(result.Message);
                        }
                    }
                }
                // 当該保存データをキャッシュに再登録する
                if(isCompleteSave)
                {
                   
                    // After a commit, the class's saved data is re-read through the still-open
                    // connection into the app cache, so later screens and prints see it.
                    int classCd = _CurrentSettingValues.ClassCd;
                    var AppRecodeData = _quatetoCache.AppRecodeData;
                    // This read happens outside the transaction scope but before finally closes
                    // the connection.
                    var sogoData = HyokaSogoGakusyuJikanYourokuLogic.GetCaheDataByClassOfSogoGakusyuJikan(_dcOfTsuchi, classCd);
                    AppRecodeData.SogoGakusyuJikanData = sogoData;

                    // Re-deriving from the refreshed cache lets the next PrintLoadData use the
                    // saved values.
                    _jidoSidoTuutiData = HyokaSogoGakusyuJikanYourokuLogic.GetJidoSidoTuutiData(GetCacheOfSogoGakusyuJikanData, _CurrentSettingValues);
                }
            }
            catch (Exception ex)
            {
                // Any failure, including one from the commit, is logged and shown to the user.
                // The method then returns false.
                LoggerWrap.Warning(ex.Message, ex.StackTrace);
                // Shows the exception to the user after it is logged as a warning.
                ShowExceptionMessage(ex);
            }
            finally
            {
                // Closes the connection on every path, including after a failed connect.
                _dcOfTsuchi.DisConnect();
            }

            // True only when the commit and the result handling above completed.
            return isCompleteSave;
        }
        /// <summary>
        /// （データ登録前の処理）
        /// </summary>
        public void PreSave()
        {
            // Failures here are only logged, so saving continues.
            try
            {
                // 編集状態破棄の為のアクティブセル解除
                ugdLeft.ActiveCell = null;
                // Clearing both active cells ends the cell editor, so the typed text is applied
                // before the table is saved.
                ugdRight.ActiveCell = null;
                // 選択状態も解除し青空白対策
                ugdRight.Selected.Cells.Clear();
            }
            catch (Exception ex)
            {
                // Logged as a warning; PreSave never throws.
                LoggerWrap.Warning(ex.Message, ex.StackTrace);
            }
        }

        /// -------------------------------------------------------------------
        /// <summary>
        ///     登録前チェック処理</summary>
        /// -------------------------------------------------------------------
        /// <returns>
        ///     チェック結果(True：処理可能　False：処理不可）</returns>
        /// -------------------------------------------------------------------
        /// <remarks>
        /// 作成 : 2015/09/09
        /// </remarks>
        public override bool Validate()
        {
            // Asks about unsaved edits before the screen is left.
            try
            {
                // Nothing is asked when there are no edits.
                if(IsEdit)
                {
                    // Closes the three helper windows so they do not stay over the confirmation
                    // dialog.
                    CloseTuutiBunreiWindow();
                    CloseReplaceTextWindow();
                    CloseInsertCustomBunreiWindow();
                    // "Yes" saves without the normal success notice.
                    if(ShowYesNoMessage("データが変更されております。保存しますか？"))
                    {
                        // A failed save marks the cache as not validated.
                        if(!SaveData(false))
                        {
                            // Records that the unsaved edits were not stored.
                            _quatetoCache.IsValidate = false;
                        }
                    }
                    else
                    {
                        // "No" discards the edit flag and marks the cache as valid, so the changes
                        // are dropped.
                        _quatetoCache.IsValidate = true;
                        // Clears the edit flag so the question is not asked again.
                        IsEdit = false;
                    }
                }

                // Every path that does not throw returns true. The outcome is carried in
                // _quatetoCache.IsValidate instead.
                return true;
            }
            catch (Exception ex)
            {
                // Logs, then rethrows the original exception unchanged.
                LoggerWrap.Error(ex.Message, ex.StackTrace);
                // Keeps the original stack trace for the caller.
                throw;
            }
        }

        /// -------------------------------------------------------------------
        /// <summary>
        ///     グリッドのデータをチェックする</summary>
        /// -------------------------------------------------------------------
        /// <returns></returns>
        /// -------------------------------------------------------------------
        private bool _ValidateSaveData()
        {
            // The no-argument form shows the message box and drops the text.
            var msg = string.Empty;
            // Message is shown by the inner check.
            return _ValidateSaveData(true, ref msg);
        }
        /// -------------------------------------------------------------------
        /// <summary>
        ///     グリッドのデータをチェックする</summary>
        /// -------------------------------------------------------------------
        /// <param name="isShowMsg"></param>
        /// <param name="outMsg"></param>
        /// <returns></returns>
        /// -------------------------------------------------------------------
        private bool _ValidateSaveData(bool isShowMsg, ref string outMsg)
        {
            // Starts as true, so an empty grid or no in-use types passes.
            bool result = true;
            try
            {
                // Only the right grid holds the record cells.
                var grid = this.ugdRight;
            
                // Rows are checked in grid order, and the first failing cell stops the whole
                // check.
                foreach (UltraGridRow row in grid.Rows)
                {
                    // カスタムテスト対応
                    var keys = _customTypeData.Where(q=>q.IS_USE == 1).OrderBy(o=>o.ORDERNO).ToList();
                    foreach(var item in keys)
                    {
                        var key = item.CUSTOM_TYPE_CD.ToString();
                        var cell = row.Cells["NAIYO_CUSTOM_" + key];
                        // Each in-use type is checked in ORDERNO order through its NAIYO_CUSTOM_
                        // cell; a type code of 3 reads column NAIYO_CUSTOM_3.
                        if(!_IsEffectiveGridActiveValue(cell, cell.Value.ToString(), isShowMsg, ref outMsg))
                        {
                            // The failing cell was already activated by the check, so only a
                            // visible column is put into edit mode with its text selected.
                            if(!cell.Column.Hidden)
                            {
                                // Puts the active failing cell into edit mode.
                                grid.PerformAction(UltraGridAction.EnterEditMode);
                                // Selects all text so the user can retype it at once.
                                cell.SelectAll();
                            }
                            // Stops at the first over-long cell; the finally block still records
                            // false.
                            result = false;
                            // Returns early; the finally block still runs.
                            return result;
                        }

                    }
                }
            }
            catch (Exception ex)
            {
                // Errors are wrapped with a pre-save-check message and rethrown.
                LoggerWrap.Error(ex.Message, ex.StackTrace);
                // Wraps the cause in the new exception.
                throw new ApplicationException("登録前ﾁｪｯｸで例外が発生しました。", ex);
            }
            finally{
                // Records the result in the cache on every path, including an early return.
                _quatetoCache.IsValidate = result;
            }
            // True only when no cell failed.
            return result;
        }

        /// -------------------------------------------------------------------
        /// <summary>
        ///     対象のグリッドセルの入力文字の入力最大値チェック</summary>
        /// -------------------------------------------------------------------
        /// <param name="cell">対象セル</param>
        /// <param name="targetValue">対象値</param>
        /// <param name="isShowMsg"> エラーのメッセージの表示可否</param>
        /// <returns></returns>
        /// -------------------------------------------------------------------
        private bool _IsEffectiveGridActiveValue(UltraGridCell cell, string targetValue, bool isShowMsg)
        {
            // Overload for callers that only need the message box and not the text.
            string outMsg = string.Empty;
            // Delegates and discards the message text.
            return _IsEffectiveGridActiveValue(cell, targetValue, isShowMsg, ref outMsg);
        }
        /// -------------------------------------------------------------------
        /// <summary>
        ///     対象のグリッドセルの入力文字の入力最大値チェック</summary>
        /// -------------------------------------------------------------------
        /// <param name="cell">対象セル</param>
        /// <param name="targetValue">対象値</param>
        /// <param name="isShowMsg"> エラーのメッセージの表示可否</param>
        /// <param name="outMsg">エラーのメッセージ</param>
        /// <returns></returns>
        /// -------------------------------------------------------------------
        private bool _IsEffectiveGridActiveValue(UltraGridCell cell, string targetValue, bool isShowMsg, ref string outMsg)
        {
            // Cells that are not editable (locked rows) keep true and are never checked.
            bool result = true;
            try
            {
                // 編集状態の時のみチェック
                if(cell.Activation == Infragistics.Win.UltraWinGrid.Activation.AllowEdit)
                {
                    // Maps the grid key to the limit key, so NAIYO_CUSTOM_3 looks up
                    // NAIYO_KANTEN_3 in the validate data.
                    var key = cell.Column.Key.Replace("CUSTOM", "KANTEN");
                    // Looks up the configured limit and caption for that key.
                    var row = HyokaSogoGakusyuJikanYourokuLogic.GetValidateValue(_validateData, key);
                    // The configured limit must parse as an integer. Without a configured entry
                    // the limit is 250 bytes.
                    var _maxLength = row != null ? int.Parse(row.VALUE) : ___INPUT_MAX_LENGTH;
                    // Leading and trailing spaces are trimmed before the byte count, so they never
                    // count toward the limit.
                    if(!CheckByteLength(targetValue.Trim(), _maxLength))
                    {
                        // Activating the cell lets _ValidateSaveData put this cell into edit mode.
                        cell.Activate();
                        // The configured caption is preferred; the column header is the fallback.
                        var caption = row != null ? row.CAPTION : cell.Column.Header.Caption;
                        // The limit is shown in full-width characters as half the byte limit, so
                        // 250 appears as 125 characters.
                        var msg = string.Format("「{0}」の入力文字数が制限をこえました\n最大{1}文字（全角）までにしてください", caption, (_maxLength / 2));
                        // The text is returned even when no box is shown, so SaveData can append
                        // it to its notice.
                        outMsg = msg;
                        if(isShowMsg)
                        {
                            // Shows the limit message only when requested.
                            ShowNotifyErrorMessage(msg);
                        }
                        // Marks the value as too long.
                        result = false;
                    }
                }
            }
            catch (Exception ex)
            {
                // A parse failure or a missing column is only logged, and the value then counts as
                // valid.
                LoggerWrap.Warning(ex.Message, ex.StackTrace);
            }
            // True unless the byte check failed.
            return result;

        }
        #endregion

        #region イベント捌き

        /// -------------------------------------------------------------------
        /// <summary>
        ///     画面リサイズハンドラー</summary>
        /// -------------------------------------------------------------------
        protected override void OnResize(object sender, EventArgs e)
        {
            // Resize repeats the SetupGrid layout formulas with the stored left width, so both
            // grids keep their relation to the panel.
            ugdLeft.Height = pnlSubBody.Height - ___BOTTOM_SPACE_OFFSET;
            // Uses the width stored by the last SetupGrid.
            ugdLeft.Width  = _ugdLefWidth;
            // Same 4 + width − 2 offset as in SetupGrid.
            ugdRight.Left  = ___GRID_LEFT_POSITION + ugdLeft.Width + ___LEFT_RIGHT_SPACE_OFFSET;
            // Same remaining-width formula as in SetupGrid.
            ugdRight.Width = (pnlSubBody.Width - (ugdLeft.Width + ___GRID_LEFT_POSITION + ___LEFT_RIGHT_SPACE_OFFSET) - ___RIGHT_SPACE_OFFSET);
            // Keeps both heights equal so rows stay aligned.
            ugdRight.Height = ugdLeft.Height;
        }

        /// -------------------------------------------------------------------
        /// <summary>
        ///     登録メニューハンドラー</summary>
        /// -------------------------------------------------------------------
        /// <param name="sender"></param>
        /// <param name="e"></param>
        /// -------------------------------------------------------------------
        private void OnUpdateData(object sender, EventArgs e)
        {
            // Closes the helper windows before any dialog appears.
            CloseTuutiBunreiWindow();
            CloseReplaceTextWindow();
            CloseInsertCustomBunreiWindow();

            // 他処で展開のチェック
            if (IsNotEntryJido() == false)
            {
                // Saving is offered only when something changed.
                if (IsEdit == true)
                {
                    // 登録処理
                    if (ShowYesNoMessage("表示されている総合的な学習の時間の記録の設定を登録しますか？") == true)
                    {
                        // Uses the message-showing save.
                        SaveData();
                    }
                }
                else
                {
                    // Without changes, tells the user the data is already registered.
                    ShowNotifyInformationMessage("既に登録済みです");
                }
            }
        }
        #endregion

        #region 左右ナビイベント
        /// -------------------------------------------------------------------
        /// <summary>
        ///     左ナビイベントハンドラー（クラス・教科入替入）</summary>
        /// -------------------------------------------------------------------
        /// <param name="sender"></param>
        /// <param name="e"></param>
        /// -------------------------------------------------------------------
        private void OnLeftNaviChanged(object sender, EventArgs e)
        {
            // 未開発機能対応
            if(IsUnderDevelopmentFunc == false)
            {
                // ナビからクラス、教科、学期を取得する
                this.SetCurrentSettingValues();
                // イベントによる処理
                var al = ((NaviEventArgs)e).eventCommand;
                // The event args must be NaviEventArgs, or the cast above throws.
                switch(al)
                {
                    // クラス変更
                    case (int)LEFTNAVI_EVENT_TYPE.CLASS_CHANGE:
                        // A class change runs the full init, including InitializeControl, then
                        // reloads data, rebuilds columns and rebinds.
                        this.InitialaizeClassControl();
                        // Data is reloaded for the new class before the columns are rebuilt.
                        this.InitializeLoadData();
                        // Columns depend on the custom types just loaded.
                        this.SetupGrid();
                        // An exception from the bind is not caught in this handler.
                        this.LoadGridData();
                        // Ends the class-change case.
                        break;
                    // データ読み込み
                    case (int)LEFTNAVI_EVENT_TYPE.GAKKI_CHANGE:
                        // A term change only rebinds; columns and loaded student data stay as they
                        // are.
                        this.LoadGridData();
                        // Ends the term-change case.
                        break;
                    // Other commands change only the title and view.
                    default:
                        // No further action for other commands.
                        break;
                }
            }
            // タイトル更新
            base.UpdateTitle(this.TitleName, MakeTitleInfo(_TitleInfoItems));
            // Runs for every event, including when the development flag skips the switch.
            InitializeGridView();
        }
        /// -------------------------------------------------------------------
        /// <summary>
        ///     右ナビイベントハンドラー</summary>
        /// -------------------------------------------------------------------
        /// <param name="sender"></param>
        /// <param name="e"></param>
        /// -------------------------------------------------------------------
        private void OnRightNaviChanged(object sender, EventArgs e)
        {
            // Each command is checked by its own if, not a switch, and the event args must be
            // NaviEventArgs.
            var al = ((NaviEventArgs)e).eventCommand;
            // 貼付処理対応(全貼）
            if(al == (int)RIGHTNAVI_COMMON_EVENT_TYPE.TO_CLIPBOARD)
            {
                // Paste from the clipboard runs even without an active cell.
                PastMultiSelectedCellsOfGrid(ugdRight);
            }
            // 通知表文例
            if (al == (int)RIGHTNAVI_COMMON_EVENT_TYPE.TUUTI_BUNREI)
            {
                // Other helper windows are closed so only the sentence-example window is open.
                CloseReplaceTextWindow();
                CloseInsertCustomBunreiWindow();
                // The window receives the current settings to pick examples.
                ShowTuutiBunreiWindow(_CurrentSettingValues);    // データ更新
            }

            // null対応
            if (ugdRight.ActiveCell != null)
            {
                // コピー
                if (al == (int)RIGHTNAVI_COMMON_EVENT_TYPE.COPY_DATA)
                {
                    if (ugdRight.ActiveCell != null)
                    {
                        // Copies the selected record cells of the right grid.
                        CopyMultiSelectedCellsOfGrid(ugdRight);
                    }
                }
                // 貼付け
                if (al == (int)RIGHTNAVI_COMMON_EVENT_TYPE.PAST_DATA)
                {
                    // 書き込み不可な特活、道徳、体育行動を貼付け不能禁止
                    if(CheckIsOfYouroku(ugdRight, true))
                    {
                        // Stops the paste when CheckIsOfYouroku reports the target as not
                        // writable.
                        return;
                    }
                    // Pastes into the selected cells; SetCellPastData skips locked cells.
                    PastMultiSelectedCellsOfGrid(ugdRight);
                }
                // 元に戻す
                if (al == (int)RIGHTNAVI_COMMON_EVENT_TYPE.FROM_EMPTY)
                {
                    // Undo relies on the grid's own undo history.
                    ugdRight.PerformAction(UltraGridAction.Undo);
                }
            }  

            // 印刷
            if (al == (int)RIGHTNAVI_COMMON_EVENT_TYPE.PRINT)
            {
                // Closes the helper windows before the print flow.
                CloseTuutiBunreiWindow();
                CloseReplaceTextWindow();
                CloseInsertCustomBunreiWindow();
                // 児童未展開ﾁｪｯｸ
                if (IsNotEntryJido() == false)
                {
                    // 未保存データがあれば保存する
                    if (IsEdit && ShowYesNoMessage("データが変更されております。保存しますか？") && !SaveData(false))
                    {
                        // Printing stops only when the user chose to save and the save failed. If
                        // the user declines, printing goes on with the last saved data, not with
                        // the unsaved grid edits.
                        return;
                    }
                    // The print table must be rebuilt first, because Printout reads it through
                    // PreviewPrint.
                    PrintLoadData();
                    // Opens the print dialog.
                    Printout();
                }
            }
            // 帳票出力
            if (al == (int)RIGHTNAVI_COMMON_EVENT_TYPE.EXCEL)
            {
                // Closes the helper windows before the export.
                CloseTuutiBunreiWindow();
                CloseReplaceTextWindow();
                CloseInsertCustomBunreiWindow();
                // 児童未展開ﾁｪｯｸ
                if (IsNotEntryJido() == false)
                {
                    // Export runs only when the student check allows it.
                    ExcelOutPut();
                }
            }
            // 置換
            if(al == (int)RIGHTNAVI_COMMON_EVENT_TYPE.REPLACE_TEXT)
            {
                // Only the other two windows are closed, so the replace window can open.
                CloseTuutiBunreiWindow();
                CloseInsertCustomBunreiWindow();
                // Opens the replace window.
                ShowReplaceTextWindow();
            }
            // 一発貼付
            if(al == (int)RIGHTNAVI_COMMON_EVENT_TYPE.TUUTI_BUNREI_ADD)
            {
                // Keeps the bulk-paste window as the only one open.
                CloseTuutiBunreiWindow();
                CloseReplaceTextWindow();
                // The bulk-paste window is scoped to the current grade.
                ShowInsertCustomBunreiWindow(_CurrentSettingValues.GakunenCd);
            }
        }

        #endregion

        #region 左右グリッドイベントハンドラー

        /// -------------------------------------------------------------------
        /// <summary>
        ///     右グリッドの行初期化ハンドラ</summary>
        /// -------------------------------------------------------------------
        /// <param name="sender"></param>
        /// <param name="e"></param>
        /// -------------------------------------------------------------------
        private void ugdRight_InitializeRow(object sender, InitializeRowEventArgs e)
        {
            // 行データをコードで修正時はスルー
            if (e.ReInitialize == false)
            {
                // 学期データロック対応
                var gakkiCd = int.Parse(e.Row.Cells["GAKKI_CD"].Value.ToString());
                // 年間以外の学期は編集不可、年間はデータロックされている場合に編集不可
                if(gakkiCd != Constants.GakkiCdYouroku || (gakkiCd == Constants.GakkiCdYouroku && HyokaSogoGakusyuJikanYourokuLogic.IsDataLockOfGakki(_CurrentSettingValues, 9)))
                {
                    // Runs only on a first initialization. For a row whose GAKKI_CD is not the
                    // yearly record code, or that code when the lock check with 9 returns true,
                    // every NAIYO_ cell whose key does not start with HEAD is locked.
                    foreach (var ugc in e.Row.Cells)
                    {
                        // 「NAIYO_*」のセルを編集不可にしてロック色に変える
                        if (ugc.Column.Key.StartsWith("HEAD") == false && ugc.Column.Key.Contains("NAIYO_") == true)
                        {
                            // ActivateOnly lets the cursor enter but not edit. The length check,
                            // paste, replace and bulk paste all skip cells that are not AllowEdit.
                            ugc.Activation = Activation.ActivateOnly;
                            // The lock colour shows the user which cells are read-only.
                            ugc.Appearance.BackColor = zaltaZo.Data.Constants.Constants.DATALOCK_COLOR;
                        }
                    }
                }
            }
        }

        /// -------------------------------------------------------------------
        /// <summary>
        ///     グリッドの入力データをチェック処理</summary>
        /// -------------------------------------------------------------------
        /// <param name="sender"></param>
        /// <param name="e"></param>
        /// -------------------------------------------------------------------
        private void ugdRight_Enter(object sender, EventArgs e)
        {
            // Errors are only logged; the flag is reset in finally either way.
            try
            {
                // Only the right grid is handled here.
                var grid = ugdRight;
                // 再入力時AfterCellActivateによるアクティブセル再設定を無効にする
                if (_isInvalidResetOfActiveCell == true)
                {
                    // The flag suppresses a single Enter, because finally clears it.
                    return;
                }

                // On focus with no active cell, the first cell of the first row becomes active; an
                // empty grid is left alone.
                if (0 < grid.Rows.Count && grid.ActiveCell == null)
                {
                    // The first cell becomes the starting point for typing.
                    grid.ActiveCell = grid.Rows[0].Cells[0];
                }
            }
            catch (Exception ex)
            {
                // Logged only, so focus still enters the grid.
                LoggerWrap.Error(ex.Message, ex.StackTrace);
            }
            finally
            {
                // Clears the flag so the next Enter behaves normally.
                _isInvalidResetOfActiveCell = false;
            }
        }

        /// -------------------------------------------------------------------
        /// <summary>
        ///     グリッドの入力データをチェック処理</summary>
        /// -------------------------------------------------------------------
        /// <param name="sender"></param>
        /// <param name="e"></param>
        /// -------------------------------------------------------------------
        private void ugd_KeyPress(object sender, KeyPressEventArgs e)
        {
            // Keys do nothing while no cell is active.
            var grid = (UltraGrid)sender;
            if(grid.ActiveCell == null)
            {
                // Returns early without an active cell.
                return;
            }
            
            // Character 13 is Enter. Outside edit mode it moves the cursor; inside edit mode it
            // only checks the length, and the move is left to the grid.
            if (e.KeyChar == 13)
            {
                // Errors during the move or check are shown to the user.
                try
                {
                    // Enter outside edit mode moves to the next cell.
                    if (!grid.ActiveCell.IsInEditMode)
                    {
                        // データ入力状態を解除し、アクティブセル位置で折り返してカーソルを移動する
                        _MoveCursor();
                    }
                    else
                    {
                        // Uses Text, which holds the editor contents before they are committed to
                        // Value.
                        string target = grid.ActiveCell.Text;
                        // Shows the limit message if the text is too long.
                        _IsEffectiveGridActiveValue(grid.ActiveCell, target, true);
                    }
                }
                catch (Exception ex)
                {
                    // Logs and shows the error.
                    LoggerWrap.Error(ex.Message, ex.StackTrace);
                    // Shows the error to the user.
                    ShowExceptionMessage(ex);
                }
            }else if (IsKeyPressCanEnterEditMode(grid, e))     // true:編集モードへ移行対象のキーと判定された場合
            {
                // Starts editing with the pressed character.
                DoEnterEditMode(grid, e);        // 編集モードへ移行
            }
        }

        /// -------------------------------------------------------------------
        /// <summary>
        ///     グリッドのキー押下時の処理</summary>
        /// -------------------------------------------------------------------
        /// <param name="sender"></param>
        /// <param name="e"></param>
        /// -------------------------------------------------------------------
        private void ugd_KeyDown(object sender, KeyEventArgs e)
        {
            // Errors are logged only, so a failed shortcut does not interrupt typing.
            try
            {
                // The grid that raised the key event.
                var grid = (UltraGrid)sender;
                // Shortcuts need an active cell.
                if (grid.ActiveCell == null)
                {
                    // Returns early without an active cell.
                    return;
                }

                // カーソルキーのアクション状態設定
                this.SetActionCursorKeyOfGrid(grid, e);

                // 複数選択セルのコピー
                if (e.KeyData == (System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.C))
                {
                    // Ctrl+C copies the selected cells only outside edit mode; inside, the
                    // editor's own copy applies.
                    if (!grid.ActiveCell.IsInEditMode)
                    {
                        // 複数選択セルの対象列をフィルターしてコピー
                        CopyMultiSelectedCellsOfGrid(grid);
                        // Marks the key as handled so the grid does not also copy.
                        e.Handled = true;
                    }
                }

                // 複数選択セルの貼付け
                if (e.KeyData == (System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.V))
                {
                    // Ctrl+V pastes into the selected cells only outside edit mode.
                    if (!grid.ActiveCell.IsInEditMode)
                    {
                        // 複数選択セルの対象列をフィルターして選択セルの数分隠し列をガードして貼付け
                        PastMultiSelectedCellsOfGrid(grid);
                        // Marks the key as handled so the grid does not also paste.
                        e.Handled = true;
                    }
                }

                // 複数選択セルのDELETE
                if (e.KeyData == (System.Windows.Forms.Keys.Delete))
                {
                    // Delete clears the selected cells only outside edit mode, so in-editor
                    // deletion still works.
                    if (!grid.ActiveCell.IsInEditMode)
                    {
                        // 複数選択セルの対象列をフィルターして削除
                        DeleteMultiSelectedCellsOfGrid(grid);
                        // Marks the key as handled so the grid does not also delete.
                        e.Handled = true;
                    }
                }

                // Enter is left to ugd_KeyPress; other keys may start edit mode.
                if (e.KeyData != System.Windows.Forms.Keys.Enter)
                {
                    // Passes the modifiers and key code to the edit-mode helper.
                    CellActionEnterEditMode((UltraGrid)sender, e.Modifiers, e.KeyCode);
                }
            }
            catch (Exception ex)
            {
                LoggerWrap.Error(ex.Message, ex.StackTrace);
            }
        }


        /// -------------------------------------------------------------------
        /// <summary>
        ///     次の入力可能セルへ移動する</summary>
        /// -------------------------------------------------------------------
        private void _MoveCursor()
        {
            // Always moves within the right grid, whichever grid raised the key.
            var grid = this.ugdRight;
            // グリッドの全行を取得
            // -------------------
            // 変数宣言
            int intMinVisibleRow = 0;               // 最小の表示された行のインデックス。
            // The row range covers every row, from 0 to Count − 1.
            int intMaxVisibleRow = grid.Rows.Count - 1;    // 最大の表示された行のインデックス。
            // The column range starts at the first column.
            int intMinVisibleCol = 0;               // 最小の表示された列のインデックス。

            // グリッドから可視かつアクティブセルが操作できるカラム一覧を取得、最大列を取得
            UltraGridColumn[] columns = base.GetColumnsCollectionArray(grid.DisplayLayout.Bands[0].Columns);
            // Excludes label-only columns and HEAD_ columns, so the cursor moves only across data
            // cells.
            UltraGridColumn[] colmsArray = columns.Where(q => q.RowLayoutColumnInfo.LabelPosition != LabelPosition.LabelOnly && !q.Key.StartsWith("HEAD_")).ToArray();
            
            // Last index of the filtered columns.
            int intMaxVisibleCol = colmsArray.Count() - 1;
            // 末尾の非表示列を除外する
            for(int k = intMaxVisibleCol; 0 < k; k--)
            {
                // Trims trailing hidden columns. With five columns where the last two are hidden,
                // the index goes 4 to 3 to 2 and stops at the visible column 2. Index 0 is never
                // tested.
                if(colmsArray[k].Hidden == false) {
                    // Stops at the first visible column from the end.
                    break;
                }
                // Drops one hidden column from the range.
                intMaxVisibleCol -= 1;
            }
            // ------------------

            int cursorMove = _CurrentSettingValues.CursorMove;  // カーソル移動

            // 選択状態を解除し青空白対策
            grid.Selected.Cells.Clear();
            // The next cell follows the cursor-move mode, 1 or 2, set in InitializeControl.
            grid.ActiveCell = base.GetNextMoveCell(grid, intMinVisibleRow, intMaxVisibleRow, intMinVisibleCol, intMaxVisibleCol, cursorMove);
            // Selects the new cell so it is highlighted after the selection was cleared above.
            grid.ActiveCell.Selected = true;
        }

        /// -------------------------------------------------------------------
        /// <summary>
        ///     グリッド変更時のイベントハンドラー</summary>
        /// -------------------------------------------------------------------
        /// <param name="sender"></param>
        /// <param name="e"></param>
        /// -------------------------------------------------------------------
        /// <remarks>
        /// 作成 : 2015/09/09
        /// </remarks>
        void ugdRight_CellChange(object sender, CellEventArgs e)
        {
            // Only NAIYO_CUSTOM_ columns are checked while typing.
            var cell = e.Cell;
            // The column key decides whether a check applies.
            var key = cell.Column.Key;
            // Other columns are not length-checked while typing.
            if (key.StartsWith("NAIYO_CUSTOM_"))
            {
                // Checks the editor Text so the warning appears as soon as the limit is passed,
                // before the value is committed.
                _IsEffectiveGridActiveValue(e.Cell, e.Cell.Text, true);
            }
            
        }

        /// -------------------------------------------------------------------
        /// <summary>
        ///     グリッドの内容が変更されたらTrueをフィールドに設定
        /// </summary>
        /// -------------------------------------------------------------------
        /// <param name="sender"></param>
        /// <param name="e"></param>
        /// -------------------------------------------------------------------
        private void ugdRight_AfterCellUpdate(object sender, CellEventArgs e)
        {
            // グリッド内のデータに変更があったか 
            if( e.Cell.OriginalValue != null && e.Cell.Value.ToString() != e.Cell.OriginalValue.ToString())
            {
                // 編集有り
                IsEdit = true;
            }
        }

        /// -------------------------------------------------------------------
        /// <summary>
        ///     アクティブセル遷移前イベントハンドラ</summary>
        /// -------------------------------------------------------------------
        private void ugdRight_BeforeCellActivate(object sender, CancelableCellEventArgs e)
        {
            // 説明蘭色付処理
            if(e.Cell.Column.Key.StartsWith("NAIYO_"))
            {
                // Splits the key on '_'. A two-part key such as NAIYO_5 gives parent NAIYO_5,
                // while a three-part key such as NAIYO_CUSTOM_3 skips the header colouring.
                string[] aryColumnKey = e.Cell.Column.Key.Split(___INDEX_DELIMITER);
                // 親セル名を取得
                string strParentCellName = "";
                // The right-grid row index is reused for the left grid, so both grids must list
                // rows in the same order.
                var nowIndex = e.Cell.Row.Index;
                
                // Only two-part keys have a parent header.
                if (aryColumnKey.Count() == 2)
                {
                    // Rebuilds the parent column key from the suffix.
                    strParentCellName = "NAIYO_" + aryColumnKey[1];
                    // Marks the column header of the cell being entered.
                    e.Cell.Band.Columns[strParentCellName].Header.Appearance.BackColor = zaltaZo.Data.Constants.Constants.INPUT_SENTAKU_BACKCOLOR;
                }

                // Highlights the attendance number and name of the same row in the left grid.
                ugdLeft.Rows[nowIndex].Cells["SYUSSEKI_BANGO"].Appearance.BackColor = zaltaZo.Data.Constants.Constants.INPUT_SENTAKU_BACKCOLOR;
                // Colours the name cell the same way.
                ugdLeft.Rows[nowIndex].Cells["JIDO_NAME"].Appearance.BackColor = zaltaZo.Data.Constants.Constants.INPUT_SENTAKU_BACKCOLOR;

                // Turns the IME on for Japanese text entry in record cells.
                ugdRight.ImeMode = System.Windows.Forms.ImeMode.On;
            }
            
            // 選択蘭の色付けの為に左グリッドの選択をクリア
            ugdLeft.Selected.Cells.Clear();

        }

        /// -------------------------------------------------------------------
        /// <summary>
        ///     アクティブセル遷移前イベントハンドラ</summary>
        /// -------------------------------------------------------------------
        private void ugdRight_BeforeCellDeactivate(object sender, System.ComponentModel.CancelEventArgs e)
        {
            // 前の列の色付けを元に戻す
            string key = ugdRight.ActiveCell.Column.Key;
            // Undoes what BeforeCellActivate coloured, using the same two-part key rule.
            if (key.StartsWith("NAIYO_"))
            {
                // Splits the key by the same rule as on activation.
                string[] aryColumnKey = key.Split(___INDEX_DELIMITER);

                // 親セル名を取得
                string strParentCellName = "";
                // Same row index used on activation.
                var nowIndex = ugdRight.ActiveCell.Row.Index;
                // Only two-part keys had their header coloured.
                if (aryColumnKey.Count() == 2)
                {
                    // Rebuilds the parent key.
                    strParentCellName = "NAIYO_" + aryColumnKey[1];
                    // Resets the header colour to its default.
                    ugdRight.DisplayLayout.Bands[0].Columns[strParentCellName].Header.Appearance.ResetBackColor();
                }

                // Resets both left-grid cells of that row.
                ugdLeft.Rows[nowIndex].Cells["SYUSSEKI_BANGO"].Appearance.ResetBackColor();
                // Resets the name cell too.
                ugdLeft.Rows[nowIndex].Cells["JIDO_NAME"].Appearance.ResetBackColor();

            }
        }

        #endregion

        #region 置換系

        /// <summary>
        /// Inserts a sentence example into the active cell, then checks the result against the
        /// length limit.
        /// </summary>
        protected override void OnPastTuutiBunreiSetRequest(string value)
        {
            // Examples always go to the right grid.
            var grid = ugdRight;
            // グリッドに値を設定し、指定行へ遷移
            _OnTuutiBunreiEvent(grid, value);

            // No check runs when there is no active cell.
            if(grid.ActiveCell != null)
            {
                // A null value is treated as empty text.
                var txt  = grid.ActiveCell.Value != null ? grid.ActiveCell.Value.ToString() : string.Empty;
                // Shows the limit message when the inserted text makes the cell too long.
                _IsEffectiveGridActiveValue(grid.ActiveCell, txt, true);
            }
            
        }
        /// <summary>
        /// 文例をアクティブセルのカーソル位置に挿入する
        /// </summary>
        /// <param name="grid"></param>
        /// <param name="pastValue"></param>
        private void _OnTuutiBunreiEvent(UltraGrid grid, string pastValue)
        {
            // Exceptions are logged and rethrown to the caller.
            try
            {
                // Insert position defaults to 0, the start of the text.
                var curPos = 0;
                // Only NAIYO_ columns accept examples; otherwise an error notice is shown.
                if(grid.ActiveCell != null && grid.ActiveCell.Column.Key.StartsWith("NAIYO_"))
                {
                    // 写込不可な特活、道徳、体育行動を事前に書き込み不能のアラートで禁止
                    if(CheckIsOfYouroku(ugdRight, true))
                    {
                        // Stops when CheckIsOfYouroku reports the cell as not writable.
                        return;
                    }
                    // In edit mode, the example goes at the caret.
                    if(grid.ActiveCell.IsInEditMode)
                    {
                        // SelStart gives the caret position in the editor.
                        curPos = grid.ActiveCell.SelStart;
                    }
                    // A null value becomes empty text before the insert.
                    var val  = grid.ActiveCell.Value != null ? grid.ActiveCell.Value.ToString() : string.Empty;
                    // Writes the combined text through SetValue, so it counts as a user edit.
                    grid.ActiveCell.SetValue(InsertContentToText(curPos, val, pastValue), true);
                }
                else
                {
                    // Asks the user to pick an input cell.
                    ShowNotifyErrorMessage("入力欄を選択してください");
                    // Nothing is inserted.
                    return;
                }
            }
            catch (Exception ex)
            {
                // Logs the error before rethrowing.
                LoggerWrap.Error(ex.Message, ex.StackTrace);
                // Keeps the original exception.
                throw;
            }
        }
        #endregion
        #region 帳票印刷系
        #region 帳票印刷
        /// -------------------------------------------------------------------
        /// <summary>
        ///     プレビュー画面の作成</summary>
        /// -------------------------------------------------------------------
        /// <param name="PageSettings"></param>
        /// <param name="IsReduce"></param>
        /// <param name="isPrevirw"></param>
        /// <param name="JidoAll"></param>
        /// <param name="from"></param>
        /// <param name="to"></param>
        /// <returns></returns>
        private SectionDocument PreviewPrint(System.Drawing.Printing.PageSettings PageSettings, bool IsReduce, bool isPrevirw, int JidoAll, int from, int to)
        {
            // The progress form is created inside try and closed in finally.
            FrmProgress frmBar = null;
            // Stays null if building fails, and the caller then gets no document.
            SectionDocument ardoc = null;

            try
            {
                // データ設定前フォームを表示する。
                frmBar = new FrmProgress();
                // Shows the progress form during the build.
                frmBar.Show();
                // Refresh paints the form before the long build starts.
                frmBar.Refresh();

                // プレビューデータの作成(印刷に使うのでマスタの項目名と値にする)                             
                System.Data.DataTable dt = null;

                // JidoAll selects the rows: 0 prints the whole class, 1 the current student, and
                // any other value an attendance-number range.
                if (JidoAll == 0)
                { 
                    // Prints every row of the print table.
                    dt = _dtSogoGakusyuJikanForPrint;
                }
                else if (JidoAll == 1)
                {
                    // Picks the rows whose JIDO_CD equals the current student.
                    dt = this.DataRowsToDataTable(_dtSogoGakusyuJikanForPrint, _dtSogoGakusyuJikanForPrint.Select("JIDO_CD = " + _CurrentSettingValues.JidoCd));
                }
                else
                {
                    // The range is inclusive: from 3 to 7 gives "JIDO_SYUSSEKI_BANGO >= 3 AND
                    // JIDO_SYUSSEKI_BANGO <= 7".
                    dt = this.DataRowsToDataTable(_dtSogoGakusyuJikanForPrint, _dtSogoGakusyuJikanForPrint.Select(string.Format("JIDO_SYUSSEKI_BANGO >= {0} AND JIDO_SYUSSEKI_BANGO <= {1}", from, to)));
                }
                // レポート印刷設定：プレビュー表示と用紙設定ダイアログを表示するかどうかを指定する
                quateto.TsuchihyoInput.Reports.RptHyokaCustomTypeItiran report = new quateto.TsuchihyoInput.Reports.RptHyokaCustomTypeItiran();
                // Configures the list report as a record (youroku) page.
                report.IsYouroku  = true;
                // Sets the page type used by the report.
                report.PageType   = PAGE_INPUT_TYPE.SHIDOU_YOUROKU;
                // Title printed on the report.
                report.TitleName  = "総合的な学習の時間の記録";
                // Default settings come from the logic.
                report.DefaultSettingData            = HyokaSogoGakusyuJikanYourokuLogic.GetDefaultSettingData();

                // The same report XML that set the columns and limits.
                report.CustomSettingXML              = _customConfigXML;
                // Column prefix matching the NAIYO_KANTEN_ keys used for the length limits.
                report.SettingColumnKey              = "NAIYO_KANTEN_";

                // Builds the headers from the in-use custom types and the current settings.
                report.MakeHeaderDetailObject(_customTypeData, this._CurrentSettingValues, this._quatetoCache);
                // 所見一覧帳票設定情報からボディを作る
                report.DataSource                    = dt;
                // 印刷ページ設定
                if (PageSettings != null)
                {
                    // Applies the chosen page settings when they are given.
                    base.SetPageSettings(report, PageSettings);
                }
                // The margins are set after the page settings, so these values replace any margins
                // that came with them.
                report.PageSettings.Margins.Top      =  0.5f;
                // Bottom margin is likewise fixed.
                report.PageSettings.Margins.Bottom   = 0.25f;
                // レポートカスタム：ページ調整
                if (IsReduce)
                {
                    // Shrinks the report to fit when requested.
                    base.SetIsReduce(report);
                }

                // Run builds the pages.
                report.Run(); // ここで印刷データを生成
                // The document returned to the print form.
                ardoc = report.Document;
            }
            catch (ApplicationException appEx) 
            {
                // Application errors are logged and the document stays null.
                LoggerWrap.Error(appEx.Message, appEx.StackTrace);
            }
            catch (Exception ex)
            {
                // Other errors are logged as warnings with a null result.
                LoggerWrap.Warning(ex.Message, ex.StackTrace);
            }
            finally
            {
                // Close and Dispose each have their own guard, so a failure in one does not skip
                // the other.
                if(frmBar != null)
                {
                    // データ設定前フォームの終了
                    try{ frmBar.Close(); }catch(Exception ex){LoggerWrap.Error(ex.Message, ex.StackTrace); }
                    // Releases the progress form.
                    try{ frmBar.Dispose(); }catch(Exception ex){LoggerWrap.Error(ex.Message, ex.StackTrace); }
                }
            }
            // ARDocumentがnullの場合はプレビュー印刷ダイアログは開かない
            return ardoc;
        }

        /// <summary>
        /// Copies the selected rows into a new table that has the source's schema.
        /// </summary>
        private System.Data.DataTable DataRowsToDataTable(System.Data.DataTable srcDt, System.Data.DataRow[] rows)
        {

            // Clone copies columns and constraints but no rows.
            var result = srcDt.Clone();
            result.NewRow();
            // ImportRow keeps the values of each selected row.
            foreach(DataRow row in rows)
            {
                // Adds the copied row.
                result.ImportRow(row);
            }
            // An empty row array yields an empty table with the same columns.
            return result;

        }
        #endregion
        #region メニューからの帳票印刷処理
        /// -------------------------------------------------------------------
        /// <summary>
        ///     帳票印刷処理のリクエスト</summary>
        /// -------------------------------------------------------------------
        /// <param name="pageSettings"></param>
        /// <param name="isPreview"></param>
        /// <param name="isReduce"></param>
        /// <param name="JidoAll"></param>
        /// <param name="from"></param>
        /// <param name="to"></param>
        /// <returns></returns>
        private SectionDocument ReportPrintRequest(System.Drawing.Printing.PageSettings pageSettings, bool isPreview, bool isReduce, int JidoAll, int from, int to)
        { 
            // Callback used by the print form: it builds the document for the given settings and
            // student range.
            var document = this.PreviewPrint(pageSettings, isReduce, isPreview, JidoAll, from, to);  
            // プレビュー印刷可
            if(isPreview)
            {                
                // Opens a preview of that document when requested.
                CreatePreviewViewerDocument(document);
            }
            // The print form receives the same document.
            return document;
        }

        /// -------------------------------------------------------------------
        /// <summary>
        ///     プレビュー画面を開く</summary>
        /// -------------------------------------------------------------------
        private void Printout()
        {
            // Builds the preview data that GetPreview prepares.
            GetPreview(); // 印刷の帳票を作る．プレビュー印刷用．
            // 帳票印刷のタイトル情報
            _CurrentSettingValues.PrintTestInfo = GetClassName + "／" + GetGakkiName + "／";

            // The print form is disposed when the dialog closes.
            using (var FrmPrintPage = new FrmPrintPage())
            {
                // Passes the cache to the print form.
                FrmPrintPage.QuatetoCache    = _quatetoCache;
                // The title is used as the default PDF file name.
                PrintCustomInfo.PdfSaveName   = this.TitleName;     // 初期ファイル名
                // Hands the print info to the form.
                FrmPrintPage.PrintCustomInfo  = PrintCustomInfo;

                // The first document shown covers only the current student (JidoAll 1); other
                // ranges come through ReportPrintRequest.
                FrmPrintPage.PreviewCloseMode = false;
                // Turns off list mode for this print.
                FrmPrintPage.ListMode         = false;
                // プレビューのページを作る（ページ設定を取る）
                FrmPrintPage.ARDocument = this.PreviewPrint(null, false, false, 1, 0, 0);


                // The form calls ReportPrintRequest whenever it needs a document for a new range
                // or page setup.
                FrmPrintPage.ReportPrintRequest += new ReportPrint(ReportPrintRequest);
                // Reuses the print dialog created in the constructor.
                FrmPrintPage.MyPrintDialog = _PrintDialog;
                // Shown modally, owned by this control.
                FrmPrintPage.ShowDialog(this);
            }
        }
        #endregion
        #endregion
        #region 貼付とか処理


        /// -------------------------------------------------------------------
        /// <summary>
        ///     コンテキストメニューアイテムが押下した際の処理</summary>
        /// -------------------------------------------------------------------
        /// <param name="sender"></param>
        /// <param name="e"></param>
        /// -------------------------------------------------------------------
        protected override void ContexMenuOfGrid_ItemClicked(object sender, ToolStripItemClickedEventArgs e)
        {
            // Failures are logged, and finally always hides the menu.
            try
            {
                // No action without an active grid.
                if (this.ActiveGrid != null)
                {
                    // The grid the menu acts on.
                    var grid = this.ActiveGrid;
                    // Case names must match the NAME values set in InitializeRightNavi.
                    switch (e.ClickedItem.Name)
                    {
                        // コピー
                        case ("copy"):
                            {
                                // Copies the selected cells.
                                CopyMultiSelectedCellsOfGrid(grid);
                                // Ends the copy case.
                                break;
                            }
                        // 貼付
                        case ("past"):
                            {
                                // Pastes into the selected cells.
                                PastMultiSelectedCellsOfGrid(grid);
                                // Ends the paste case.
                                break;
                            }
                        // 削除
                        case ("del"):
                            {
                                // Clears the selected cells.
                                DeleteMultiSelectedCellsOfGrid(grid);
                                // Ends the delete case.
                                break;
                            }
                    }
                }
            }
            catch (Exception ex)
            {
                // Logged only.
                LoggerWrap.Warning(ex.Message, ex.StackTrace);
            }
            finally
            {
                // Hides the menu even after an error.
                this.GridContextMenuStrip.Hide();
            }
        }                 

        /// -------------------------------------------------------------------
        /// <summary>
        ///     複数複数コピー対象の列をフィルターして取得
        ///     （キーで対象列を抽出する）</summary>
        /// -------------------------------------------------------------------
        /// <param name="colms">    列一覧</param>
        /// <returns></returns>
        /// -------------------------------------------------------------------
        protected override List<UltraGridColumn> GetColmunsFilterSelectedCell(List<UltraGridColumn> colms)
        {
            // Multi-cell copy, paste, delete and bulk paste touch only visible NAIYO columns that
            // are not Disabled; locked ActivateOnly cells pass this filter and are skipped per
            // cell later.
            return colms.Where(q=> !q.Hidden && q.Key.StartsWith("NAIYO") && q.CellActivation != Activation.Disabled).ToList();
        }

        /// <summary>
        /// 複数貼付対象のセルに値を設定する
        /// </summary>
        /// <param name="grid"></param>
        /// <param name="row"></param>
        /// <param name="column"></param>
        /// <param name="value"></param>
        protected override void SetCellPastData(UltraGrid grid, int row, UltraGridColumn column,  string value)
        {
            // 対象セルを貼り付けまたは削除する処理
            string key = column.Key;    
            // Finds the target cell by row index and column key.
            UltraGridCell cell = grid.Rows[row].Cells[key];

            // 読込専用ｾﾙはｽﾙｰ
            if(cell.Activation != Activation.AllowEdit)
            {
                // Locked cells are skipped silently.
                return;
            }
            // 複数貼り付けの場合は入力チェックをスルー
            bool isMulti =  IsColumnsSelectedCells(grid, false);

            // The length check runs only for a single-cell paste, and even then it only warns,
            // because the value is set below either way.
            if(!isMulti)
            {
                // Shows the limit message if needed.
                _IsEffectiveGridActiveValue(cell, value, true);
            }

            // Sets the value as a user edit.
            cell.SetValue(value, true);
        }

        #endregion

        /// <summary>
        /// 置換処理(単独置換）
        /// </summary>
        /// <param name="beforeText"></param>
        /// <param name="afterText"></param>
        protected override void OnReplaceTextSetRequest(string beforeText, string afterText)
        {
            // Stays false when the cell is not editable, is locked, is in edit mode, or has no
            // match, so the no-target message is shown.
            bool isRepalced = false;
            // Only works outside edit mode.
            if(ugdRight.ActiveCell != null && !ugdRight.ActiveCell.IsInEditMode)
            {
                // Editable, unlocked cells only.
                if(ugdRight.ActiveCell.Activation == Activation.AllowEdit && !_IsDataLock)
                {
                    // Replaces every occurrence in the one cell: "AB AB" with AB→C becomes "C C".
                    if (!string.IsNullOrEmpty(beforeText) && ugdRight.ActiveCell.Value.ToString().Contains(beforeText))
                    {
                        // Writes the replaced text as a user edit.
                        ugdRight.ActiveCell.SetValue(ugdRight.ActiveCell.Value.ToString().Replace(beforeText, afterText), true);
                        // Marks that a replacement happened.
                        isRepalced = true;
                    }
                    // 対象文字の設定なしで空白セルの設定
                    else if(string.IsNullOrEmpty(beforeText) && string.IsNullOrEmpty(ugdRight.ActiveCell.Value.ToString())){
                        // An empty search text fills an empty cell with the replacement text.
                        ugdRight.ActiveCell.SetValue(afterText, true);
                        // Marks that the empty cell was filled.
                        isRepalced = true;
                    }
                }
            }
            if(!isRepalced)
            {
                // The replace window is taken off top-most so the message box shows above it, then
                // put back.
                SetTopMostReplaceTextWindow(false);
                // Reports that nothing was replaced.
                ShowInformationMessage(NOT_REPLACE_MESSAGE);
                // Restores the replace window.
                SetTopMostReplaceTextWindow(true);
            }
            // Ends the single replace.
            return;
        }
        protected override void OnAllReplaceTextSetRequest(string beforeText, string afterText, ref int replaceCount)
        {
            // Walks every row and every in-use type column; locked or non-editable cells are
            // skipped.
            foreach (UltraGridRow row in ugdRight.Rows)
            {
                // The in-use type list, in ORDERNO order.
                var keys = _customTypeData.Where(q=>q.IS_USE == 1).OrderBy(o=>o.ORDERNO).ToList();
                // One column per in-use type.
                foreach(var item in keys)
                {
                    // The type code gives the column key.
                    var key  = item.CUSTOM_TYPE_CD.ToString();
                    // Builds the NAIYO_CUSTOM_ key for the cell.
                    var _kye = "NAIYO_CUSTOM_"+key;
                    // Editable, unlocked cells only.
                    if (row.Cells[_kye].Activation == Activation.AllowEdit && !_IsDataLock)
                    {
                        // Null or empty search text never reaches this branch.
                        if (beforeText != null && beforeText != "" && row.Cells[_kye].Value.ToString().Contains(beforeText))
                        {
                            // Adds the occurrence count: "AB AB" adds 2 to replaceCount.
                            replaceCount += row.Cells[_kye].Value.ToString().CountOf(beforeText);
                            // Replaces every occurrence in the cell.
                            row.Cells[_kye].SetValue(row.Cells[_kye].Value.ToString().Replace(beforeText, afterText), true);
                        }
                        // 対象文字の設定なしで空白セルの設定
                        else if(string.IsNullOrEmpty(beforeText) && string.IsNullOrEmpty(row.Cells[_kye].Value.ToString())){
                            // With no search text, each empty cell is filled and counts as one.
                            row.Cells[_kye].SetValue(afterText, true);
                            // One count per filled cell.
                            replaceCount++;
                        }
                    }
                }
            }
        }
        /// <summary>
        /// 全置換の結果を表示する
        /// </summary>
        /// <param name="replaceCount"></param>
        protected override void ShowAllReplaceResult(int replaceCount)
        {
            // Takes the replace window off top-most so the result box is visible.
            SetTopMostReplaceTextWindow(false);
            // Errors while showing the result are logged as warnings.
            try
            {
                // A zero count shows the no-target message.
                if (replaceCount == 0)
                {
                    // Reports that nothing matched.
                    ShowInformationMessage(NOT_REPLACE_MESSAGE);
                }
                else
                {
                    // Shows the total count.
                    ShowInformationMessage(string.Format(REPLACE_COUNT_MESSAGE, replaceCount));
                }
                
                // Puts the replace window back on top.
                SetTopMostReplaceTextWindow(true);
            }
            catch (Exception ex)
            {
                // Logged only.
                LoggerWrap.Warning(ex.Message, ex.StackTrace);
            }
        }


        /// <summary>
        /// 定型文章貼付の際の処理
        /// </summary>
        /// <param name="customBunreiData"></param>
        protected override void CustomBunreiPasteRequest(string customBunreiData)
        {
            // The example goes into the right grid.
            var grid = this.ugdRight;
            // A term data lock stops the paste, with a message.
            if(CheckIsDataLockOfGakki(true)) {
                // Stops on lock.
                return;
            }

            // No active cell gives an error notice. An active cell in edit mode, or one that is
            // not editable, does nothing and shows no message.
            if(ugdRight.ActiveCell != null)
            {
                // Only works outside edit mode.
                if(!ugdRight.ActiveCell.IsInEditMode)
                {
                    // Only editable, unlocked cells get the text.
                    if (ugdRight.ActiveCell.Activation == Activation.AllowEdit && !_IsDataLock)
                    {
                        // Outside edit mode the text goes in at position 0, before the existing
                        // text.
                        _OnTuutiBunreiEvent(grid, customBunreiData);
                        // Done after the insert.
                        return;
                    }
                }
            }
            else
            {
                // Asks the user to pick an input cell.
                ShowNotifyErrorMessage("入力欄を選択してください。");
                    // Nothing is pasted.
                    return;
            }
        }
        /// <summary>
        /// 置換機能：一発貼付        
        /// </summary>
        /// <param name="customBunreiData"></param>
        protected override void CustomBunreiAllPasteRequest(string customBunreiData)
        {
            // A term data lock stops the bulk paste.
            if(CheckIsDataLockOfGakki(true)) {
                // Stops on lock.
                return;
            }

            // The active cell must be in a NAIYO column, or an error notice is shown.
            if(ugdRight.ActiveCell != null && ugdRight.ActiveCell.Column.Key.StartsWith("NAIYO")){
                // Runs only when the active cell is part of the selection.
                if(ugdRight.ActiveCell.Selected)
                {
                    // 選択している列をフィルターを通して列オブジェクトを取得する
                    var colms = GetColmunsFilterSelectedCell(GetColumnsSelectedCells(ugdRight));

                    // Every row in each selected record column gets the text at position 0, before
                    // its existing text.
                    foreach(var column in colms)
                    {
                        // Key of the selected column.
                        var key = column.Key;
                        // Every row, not only the selected ones.
                        foreach(UltraGridRow row in ugdRight.Rows)
                        {
                            // The in-use type list, in ORDERNO order.
                            var keys = _customTypeData.Where(q=>q.IS_USE == 1).OrderBy(o=>o.ORDERNO).ToList();
                            // Matches the column against each in-use type.
                            foreach(var item in keys)
                            {
                                // The type code gives the key.
                                var ky  = item.CUSTOM_TYPE_CD.ToString();
                                // Builds the NAIYO_CUSTOM_ key.
                                var _key = "NAIYO_CUSTOM_"+ky;
                                // Only cells whose key matches an in-use type, and that are
                                // editable and unlocked, are changed.
                                if(key.Equals(_key) && row.Cells[_key].Activation == Activation.AllowEdit && !_IsDataLock)
                                {
                                    // Inserts before the existing text as a user edit.
                                    row.Cells[_key].SetValue(InsertContentToText(0, row.Cells[_key].Value.ToString() ,customBunreiData), true);
                                }
                            }
                        }
                    }
                }
            }
            else
            {
                // Asks the user to pick an input cell.
                ShowNotifyErrorMessage("入力欄を選択してください。");
                // Nothing is pasted.
                return;
            }
        }

        #endregion

        #region Dispose処理
        /// -------------------------------------------------------------------
        /// <summary>
        ///     リソースを破棄する</summary>
        /// -------------------------------------------------------------------
        /// <param name="disposing">    マネージ リソースが破棄される場合 true、破棄されない場合は false</param>
        /// -------------------------------------------------------------------
        protected override void Dispose( bool disposing )
		{
			// Releases the container created in InitializeComponent only when disposing managed
			// resources.
			if( disposing && (components != null) )
			{
				// Disposes the components.
				components.Dispose();
			}
			// The base class then releases its own resources.
			base.Dispose( disposing );
        }
        #endregion

        #region コンポーネント初期化
        /// -------------------------------------------------------------------
        /// <summary>
        ///     コンポーネントの初期化</summary>
        /// -------------------------------------------------------------------
        private void InitializeComponent()
        {
            components = new System.ComponentModel.Container();
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
        }
        #endregion
    }
}
