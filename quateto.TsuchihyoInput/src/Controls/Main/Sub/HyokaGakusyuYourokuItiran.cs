// ReSharper disable InconsistentNaming
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Diagnostics.CodeAnalysis;
using System.Linq;
using System.Linq.Expressions;
using System.IO;
using System.Threading.Tasks;
using System.Transactions;
using System.Windows.Forms;
using System.Xml.Linq;
using GrapeCity.ActiveReports.Document;
using quateto.Common.Controls.Main.Navi;
using quateto.Common.Controls.Main.Other;
using quateto.Common.Forms;
using quateto.Common.Misc;
using quateto.Common.Utils;
using quateto.Settei.Logics;
using quateto.TsuchihyoInput.Controls.Main.Navi;
using quateto.TsuchihyoInput.Forms;
using quateto.TsuchihyoInput.Logics;
using quateto.TsuchihyoInput.Reports;
using zaltaZo.Base.Extensions;
using zaltaZo.Common.Utils;
using zaltaZo.Data;
using zaltaZo.Data.Constants;
using zaltaZo.Data.Entities;
using zaltaZo.Data.Enums;
using zaltaZo.Data.Models;
using zaltaZo.Settei.Logics;
using Infragistics.Documents.Excel;
using Infragistics.Win.Misc;
using Infragistics.Win.UltraWinGrid;
using Workbook = Infragistics.Documents.Excel.Workbook;
using PageInputType = zaltaZo.Data.Enums.PAGE_INPUT_TYPE;
using Visibility = System.Windows.Visibility;
using System.Drawing;

namespace quateto.TsuchihyoInput.Controls.Main.Sub
{
    /// <summary>
    /// Screen that lists a class's learning records in linked grids: students on the left,
    /// per-subject score, evaluation and grade columns on the right, and totals in the bottom
    /// grids. Editing targets columns whose key ends in the youroku term code 99, and the other
    /// score and evaluation columns are made read-only. The edit paths (keys, soft keyboard, navi
    /// buttons, paste, menu) check subject locks and that column rule, then call
    /// UpdataAggregateGrid to recompute totals. InitializeLoadData must run before SetupGrid and
    /// LoadGridData, which build columns and bind DataTables from what it gathers. SaveData writes
    /// records and subject locks to two databases on two threads that commit only when both
    /// succeed.
    /// </summary>
    public class HyokaGakusyuYourokuItiran : HyokaGakusyuBaseForExcelOutput
    {
        #region 定数
        private const string Title = "学習の記録(要録一覧)";
        /// <summary>
        ///  テスト表示位置：その他観点固定
        /// </summary>
        private const int ___TEST_OTHER_CD = 1;
        private const char ___INDEX_DELIMITER = '_';
       
        // 左GRID定数
        private const int ___LEFT_GRID_WIDTH = 152; // 固定値
        private const int ___GRID_LEFT_POSITION = 4;// 固定値
        private const int ___GRID_TOP_POSITION = 0; // 固定値
        // 左右GRID定数
        private const int ___LEFT_RIGHT_SPACE_OFFSET = -2;
        /// <summary>
        /// Gap kept free at the right edge of the upper right grid. The lower right totals grid
        /// subtracts a fixed 20 pixels instead, so the two right grids end at slightly different
        /// widths.
        /// </summary>
        private const int ___RIGHT_SPACE_OFFSET = 4;
        private const int ___BOTTOM_SPACE_OFFSET = 1;  // ｽｸﾛｰﾙﾊﾞｰの幅の分を差し引く
        // 他
        private const int ___TASSEI_TEST_TYPE = 22; // 達成度学力保証テスト
        /// <summary>
        /// Shown after an automatic youroku recalculation when
        /// SetteiAutoYourokuHyokaLogic.IsCompleteAutoCalcOfYourokuHyoka reads false afterwards,
        /// both in InitialaizeReturnControl and in the recalculation command of OnRightNaviChanged.
        /// </summary>
        private const string __IS_NOT_COMPLETE_AUTO_CALC_OF_YOUROKU = "要録評価が一つ以上空欄のため、" + "\n" +
                                                                        "自動計算が出来ない箇所がありました。";
        /// <summary>
        /// Added to the bottom band's total header height to give _ugdBottomHeight, which leaves
        /// room for the horizontal scrollbar of the lower right grid. A 40-pixel header gives
        /// bottom grids 65 pixels tall.
        /// </summary>
        private const int ___SCROLL_BAR = 25;
        /// <summary>
        /// 要録の学期コード
        /// </summary>
        private const int YourokuGakkiCd = 99;
        /// <summary>
        /// 列キーの構成数
        /// </summary>
        private const int NumberOfConstitution = 4;
        /// <summary>
        /// Column keys such as HYOKA_3_1_99 split on this separator into prefix, subject code,
        /// viewpoint code and term code. NumberOfConstitution (4) and GakkiIndex (3) describe that
        /// layout, so pattern[3] of HYOKA_3_1_99 is "99", the youroku term. The delimiters field
        /// holds the same separator in the array form that String.Split takes.
        /// </summary>
        private const string Delimiters = "_";
        /// <summary>
        /// 列キー内の学期コードの位置
        /// </summary>
        private const int GakkiIndex = 3;
        #endregion

        /// <summary>
        /// 右(日本語)navi
        /// </summary>
        private RightNaviHyoka _rightNavi = null;
        /// <summary>
        /// 自動要録評価_採用項目ﾀｲﾌﾟ基準値データ
        /// </summary>
        private List<AutoYourokuHyokaData> _yourokuHyokaKijyunData = null;
        /// <summary>
        /// 自動制御欄用データ
        /// </summary>
        private DataTable _dtJidoData = null;

        #region 印刷用の学習データを保持
        /// <summary>
        /// 印刷用に加工したデータ
        /// </summary>
        private DataTable _dtGakusyuDataForPrint { get; set; }
        #endregion

        #region 学習データを保持
        private DataTable _dtGakusyu { get; set; }
        #endregion

        
        /// <summary>
        /// コンストラクタ
        /// </summary>
        /// <param name="uctlLeftNavi"></param>
        /// <param name="uctlRightNavi"></param>
        public HyokaGakusyuYourokuItiran(quateto.Common.Controls.Main.Navi.LeftNavi uctlLeftNavi,
            quateto.TsuchihyoInput.Controls.Main.Navi.RightNaviHyoka uctlRightNavi)
        {          
            selectedCells = new List<UltraGridCell>();
            _isInitPage = true;
            // The three choices FrmHyokaExcelConvert offers for where grades go in the Excel
            // output. ExcelOutPut maps keys 1, 2 and 3 to DEFAULT, HANTEI_LEFT and HANTEI_RIGHT,
            // and _xlsConvDefaultValue preselects 1.
            _xlsConvItems = new[] { 
                                  new SelectItemData{ KeyName = "1" , ValueName = "教科の後ろ" }
                                , new SelectItemData{ KeyName = "2" , ValueName = "左端" }
                                , new SelectItemData{ KeyName = "3" , ValueName = "右端" }
            };
            _xlsConvDefaultValue = "1";
            delimiters = new string[] { "_" };
            #region 各Logicのインスタンス作成
            // 要録評価Logicのインスタンス作成
            HyokaGakusyuYourokuLogic = new HyokaGakusyuYourokuLogic(BLCLSID.HyokaGakusyuYourokuLogic);        
            // 一覧表Logicのインスタンス作成
            HyokaGakusyuYourokuItiranLogic = new HyokaGakusyuYourokuItiranLogic(BLCLSID.HyokaGakusyuYourokuItiranLogic);        
            // 学習活動観点設定Logicのインスタンス作成
            SetteiGakusyuKantenLogic = new SetteiGakusyuKantenLogic(BLCLSID.SetteiGakusyuKantenLogic);
            SetteiAutoHyoteiLogic = new SetteiAutoHyoteiLogic(BLCLSID.SetteiAutoHyoteiLogic);
            // 自動要録評価_採用項目ﾀｲﾌﾟ基準値設定Logicのインスタンス作成
            SetteiAutoYourokuHyokaLogic = new SetteiAutoYourokuHyokaLogic(BLCLSID.SetteiAutoYourokuHyokaLogic);
            #endregion
            InitializeComponent();      
            
            // 基底の一覧Logicに設定
            HyokaGakusyuItiranLogic = HyokaGakusyuYourokuItiranLogic;      
            
            #region Excel帳票印刷用の設定ファイルパス、設定フォルダパス設定
            // Excel帳票印刷用の設定ファイルパスを設定します。
            SettingXmlPath = @"reports\youroku\excel\setting_yourokuitiran_excelout.xml";
            // 設定ファイルのフォルダパスを設定します。
            SettingFolderPath = @"\reports\youroku\excel";
            _useCacheModeType = CACHE_MODE_TYPE.TSUCHIHYO;
            #endregion
            // The base class's download grid is reused as the export grid and kept hidden.
            // ExcelOutPut rebuilds its columns, binds a copy of the record table to it and exports
            // it, so it never shows on screen but is still listed in FormGrids.
            UgdExcel = ugdLeftDL;
            UgdExcel.Name = "ugdExcel";
            UgdExcel.Visible = false;
            IsUnderDevelopmentFunc = false;

            this.TitleName = Title;
            _leftNavi = uctlLeftNavi;
            _rightNavi = uctlRightNavi;
            _rightNavi.subPageCode = 502;
            _quatetoCache.AppRecodeData.AutoHyoteiType = AUTO_HYOTEI_TYPE.YOUROKU;
            IsForceStage3 = true;

            // The menu is filled later by InitializeRightNavi through CreateContexMenuOfGrid.
            // Clicks on its items arrive in ContexMenuOfGrid_ItemClicked.
            GridContextMenuStrip = new ContextMenuStrip();
            _PrintDialog = new PrintDialog();

            #region Event
            // 画面イベント
            this.Resize += OnResize;
            // 左ナビイベント
            this.LeftNaviChanged += OnLeftNaviChanged;
            // 右ナビイベント
            this.RightNaviChanged += OnRightNaviChanged;
            // データ更新イベント
            this.UpdateData += OnUpdateData;
            //左Grid連動
            ugdLeft.AfterRowRegionScroll += this.ugdLeft_AfterRowRegionScroll;
            ugdLeft.AfterCellActivate += this.ugdLeft_AfterCellActivate;
            //右Grid
            ugdRight.AfterRowRegionScroll += this.ugdRight_AfterRowRegionScroll;
            ugdRight.AfterCellActivate += this.ugdRight_AfterCellActivate;
            // Keyboard input is handled on the right grid only. KeyPress turns typed characters
            // into evaluation or grade words, and KeyDown handles cursor keys and Ctrl shortcuts.
            ugdRight.KeyPress += this.ugd_KeyPress;
            ugdRight.KeyDown += this.ugd_KeyDown;
            ugdRight.Enter += this.ugdRight_Enter;
            ugdRight.AfterCellUpdate += this.ugdRight_AfterCellUpdate;
            ugdRight.DoubleClickCell += this.ugd_DoubleClickCell;
            ugdRight.BeforeCellActivate += this.ugdRight_BeforeCellActivate;
            ugdRight.BeforeCellDeactivate += this.ugdRight_BeforeCellDeactivate;
            // The lower right totals grid drives the horizontal position of the upper right grid.
            // ugdRight_AfterColRegionScroll moves the totals grid the other way, and each handler
            // detaches the other while it sets the position.
            ugdRightB.AfterColRegionScroll += this.ugdRightB_AfterColRegionScroll;
            // Header checkboxes on subject columns toggle the subject lock and recolour that
            // subject's youroku columns. See BeforeHeaderCheckStateChanged.
            ugdRight.BeforeHeaderCheckStateChanged += this.BeforeHeaderCheckStateChanged;
            ugdRight.InitializeRow += this.ugd_InitializeRow;
            ugdRight.MouseDown += this.ugd_MouseDown;
            // After a key entry that started with several cells selected, this copies the finished
            // value into the other remembered cells.
            ugdRight.AfterExitEditMode += this.ugdRight_AfterExitEditMode;
            #endregion
        }


        #region フィールド
        /// <summary>
        /// 選択したセルの値を
        /// </summary>
        private List<Infragistics.Win.UltraWinGrid.UltraGridCell> selectedCells = new List<Infragistics.Win.UltraWinGrid.UltraGridCell>();

        /// <summary>
        /// ページを初めて開いたと同時に発火する動作に制限を掛けるためのフラグ
        /// </summary>
        private bool _isInitPage = true;

        /// <summary>
        /// 複数セル選択中かどうか
        /// </summary>
        private bool _isCellSelectMulti;
        #endregion

        #region Excel帳票印刷用の定数を定義

        SelectItemData[] _xlsConvItems = new[] { 
                                  new SelectItemData{ KeyName = "1" , ValueName = "教科の後ろ" }
                                , new SelectItemData{ KeyName = "2" , ValueName = "左端" }
                                , new SelectItemData{ KeyName = "3" , ValueName = "右端" }
        };

        string _xlsConvDefaultValue = "1";


        #endregion

        #region 他、フィールド 
        /// <summary>
        /// 要録評価Logic
        /// </summary>
        private HyokaGakusyuYourokuLogic HyokaGakusyuYourokuLogic = new HyokaGakusyuYourokuLogic(BLCLSID.HyokaGakusyuYourokuLogic);
        /// <summary>
        /// 要録評価一覧Logic
        /// </summary>
        private HyokaGakusyuYourokuItiranLogic HyokaGakusyuYourokuItiranLogic = new HyokaGakusyuYourokuItiranLogic(BLCLSID.HyokaGakusyuYourokuItiranLogic);
        /// <summary>
        /// 学習必須設定のLogicのインスタンス変数
        /// </summary>
        private SetteiGakusyuKantenLogic SetteiGakusyuKantenLogic = new SetteiGakusyuKantenLogic(BLCLSID.SetteiGakusyuKantenLogic);
        /// <summary>
        /// 自動評定設定Logic
        /// </summary>
        private SetteiAutoHyoteiLogic SetteiAutoHyoteiLogic = new SetteiAutoHyoteiLogic(BLCLSID.SetteiAutoHyoteiLogic);
        /// <summary>
        /// 自動要録評価_採用項目ﾀｲﾌﾟ基準値設定Logic
        /// </summary>
        private SetteiAutoYourokuHyokaLogic SetteiAutoYourokuHyokaLogic = new SetteiAutoYourokuHyokaLogic(BLCLSID.SetteiAutoYourokuHyokaLogic);
        /// <summary>
        /// 設定規約(パス)
        /// </summary>
        private string[] delimiters = new [] { "_" };     
        /// <summary>
        /// 設定XMLファイルのパス(学習活動観点設定用)
        /// </summary>
        private string _xmlPath;
        /// <summary>
        /// 設定XMLファイル(学習活動観点設定用)
        /// </summary>
        private XElement _xelmSettei;
        /// <summary>
        /// 教科ロックデータのコピー
        /// </summary>
        private List<KYOKA_LOCK_DAT> copyKyokaLockData;
        #endregion

        #region 標準コンストラクタ

        /// <summary>
        /// 標準コンストラクタ
        /// </summary>
        public HyokaGakusyuYourokuItiran()
        {
        }

        #endregion

        #region Public メソッド

        #region コントロール初期化
        /// <summary>
        /// コントロール初期化
        /// </summary>
        public override void InitializeControl()
        {
            try
            {
                // The two display settings are forced from the right navi only while _isInitPage
                // is true. CursorMove below is read again on every call.
                if (_isInitPage)
                {
                    // 画面を開いた時だけ、所定の値とする
                    this._CurrentSettingValues.DispHyotei = BOOL_YES_NO.YES;
                    // The first radio button selects GAKKI_ALL. SetupGrid shows the automatic
                    // youroku setting button only in that mode, and the automatic youroku
                    // recalculation paths also require it.
                    this._CurrentSettingValues.DispGakkiAll =
                        this._rightNavi.rbtnDispGakkiAll_1.IsChecked == true ? DISP_GAKKI_ALL.GAKKI_ALL : DISP_GAKKI_ALL.YOUROKU_ONLY;
                }

                // A checked first button gives 1, otherwise 2. _MoveCursor passes the value on to
                // GetNextMoveCell, and OnRightNaviChanged compares it with CURSOR_MOVE.DOWN to
                // choose between filling a column or a row.
                this._CurrentSettingValues.CursorMove = this._rightNavi.rbtnMoveCursor_1.IsChecked == true ? 1 : 2;

                // The path is kept in _xmlPath for InitializeLoadData, which loads the viewpoint
                // setting XML from it. InitializeControl therefore has to run before
                // InitializeLoadData.
                _xmlPath = SetteiGakusyuKantenLogic.GetXMLPathOfYourokuHyokaItemSetting("setting_gakusyukanten_youroku.xml");                      
                // 画面下部バックボタンを非表示にします（暫定）
                this.pnlSubControl.Visible = false;
                // Docking is switched off because SetupGrid and OnResize place the four grids with
                // explicit Left, Top, Width and Height values.
                this.ugdLeft.Dock = this.ugdRight.Dock = DockStyle.None;
                this.InterruptMode = false;
                // TestOtherCd is assigned after this call, so the fixed test position stays in
                // effect whatever SetCurrentSettingValues read.
                this.SetCurrentSettingValues();
                // Title info item 1 is passed to MakeTitleInfo for the header. OnLeftNaviChanged
                // builds the title from the same array.
                this._TitleInfoItems = new int[] { 1 };
                // テスト表示位置を設定
                this._CurrentSettingValues.TestOtherCd = ___TEST_OTHER_CD;
                // タイトル更新
                this.UpdateTitle(this.TitleName, MakeTitleInfo(this._TitleInfoItems));

                // 閲覧可否の状態を更新
                UpdateDataLockSymbol(HyokaGakusyuYourokuItiranLogic.GetDataLockList(_CurrentSettingValues.DataLock));
               
            }
            catch (Exception ex)
            {
                // Errors are logged and shown, and the method returns normally. Settings assigned
                // before the failing step stay in place.
                LoggerWrap.Error(ex.Message, ex.StackTrace);
                this.ShowExceptionMessage(ex);
            }
        }
        #endregion
        #region 左ナビ初期化
        /// <summary>
        /// 左ナビ初期化
        /// </summary>
        public override void InitializeLeftNavi()
        {
            // The constructor clears IsUnderDevelopmentFunc, so the left navi is normally
            // configured here. When the flag is true, the navi is left as it was.
            if (IsUnderDevelopmentFunc)
            {
                return;
            }

            // Of the selectors changed here, only the class one stays visible. The changes are
            // made between setting suspendMode to true and back to false, and
            // ResetGakunenOfCurrentClass runs after suspendMode is cleared.
            this._leftNavi.suspendMode = true;
            this._leftNavi.HideTangenListBox = true;
            this._leftNavi.grdGakunen.Visibility = Visibility.Collapsed;
            this._leftNavi.grdClass.Visibility = Visibility.Visible;
            this._leftNavi.grdTuutiKyoka.Visibility = Visibility.Collapsed;
            this._leftNavi.grdKyoka.Visibility = Visibility.Collapsed;
            this._leftNavi.grdGakki.Visibility = Visibility.Collapsed;
            this._leftNavi.grdTangen.Visibility = Visibility.Collapsed;
            this._leftNavi.grdJido.Visibility = Visibility.Collapsed;
            this._leftNavi.EnableKyokaListBox();
            this._leftNavi.HasNenkanGakkiListBox(true);
            this._leftNavi.suspendMode = false;
            this._leftNavi.ResetGakunenOfCurrentClass();
        }

        #endregion
        #region 右ナビ初期化
        /// <summary>
        /// 右ナビ初期化
        /// </summary>
        public override void InitializeRightNavi()
        {
            // The navi's own InitializeRightNavi resets it first, so the visibility list below is
            // applied on top of that common state.
            this._rightNavi.suspendMode = true;
            // ナビ共通処理初期化
            this._rightNavi.InitializeRightNavi();
            // 有したいボタンのみを表示
            _rightNavi.fncSave.Visibility = Visibility.Visible;// 登録
            _rightNavi.fncPrint.Visibility = Visibility.Visible;// 印刷
            _rightNavi.fncReturn.Visibility = Visibility.Collapsed;// 戻る 
            _rightNavi.fncMiniKeybord.Visibility = Visibility.Visible;// ＡＢＣ入力
            _rightNavi.fncSettei.Visibility = Visibility.Visible;// 設定
            _rightNavi.fncAutoCalc.Visibility = Visibility.Collapsed;
            _rightNavi.fncInputType.Visibility = Visibility.Visible;// 表示切替
            _rightNavi.fncReadBunrei.Visibility = Visibility.Collapsed;// 文例読込
            _rightNavi.fncAddBunreiAll.Visibility = Visibility.Collapsed;// 文例一括登録
            _rightNavi.fncAddBunreiSelect.Visibility = Visibility.Collapsed;// 文例選択登録
            _rightNavi.fncOutputKoumuRenkei.Visibility = Visibility.Visible;// 校務連携用ﾌｧｲﾙ出力
            _rightNavi.fncOutputExcel.Visibility = Visibility.Visible;// Excel取込
            _rightNavi.fncSetteiKomoku.Visibility = Visibility.Collapsed;// 学習活動観点設定
            _rightNavi.fncSetteiHyotei.Visibility = Visibility.Visible;// 自動評定設定
            _rightNavi.fncGridControl.Visibility = Visibility.Visible;// コピーボタン
            _rightNavi.fncSoftKeybord.Visibility = Visibility.Visible;// ソフトキーボード
            _rightNavi.fncSetteiYourokuHyoka.Visibility = Visibility.Visible;// 自動要録評価設定
            _rightNavi.btnCopyData.Visibility = Visibility.Visible;//「このセルをコピー」ボタン
            _rightNavi.btnClearData.Visibility = Visibility.Visible;//「全部の「評価」を消去」ボタン
            _rightNavi.btnFromEmpty.Visibility = Visibility.Visible;//「全部の評価を「空→」ボタン
            _rightNavi.btnToEmpty.Visibility = Visibility.Visible;//「全部の評価を「空←」ボタン 
            _rightNavi.btnSmallCopyData.Visibility = Visibility.Collapsed;// ｺﾋﾟｰ用小ﾎﾞﾀﾝ
            _rightNavi.btnSmallPastData.Visibility = Visibility.Collapsed;// 貼り付け用小ﾎﾞﾀﾝ
            _rightNavi.fncDispGakkiAll.Visibility = Visibility.Visible;// 全学期表示切替
            _rightNavi.btnToClipboard.Visibility = Visibility.Collapsed;// クリップボードへ
            // The settings button is pointed at the viewpoint settings page and relabelled to
            // match.
            _rightNavi.SetSetteiPage = SETTEI_PAGE_CD.GAKUSYU_KANTEN;
            _rightNavi.btnSetteiKomoku.Content = "観点の設定";
            // 中断復帰でのみ開かれた場合は戻るボタンを表示
            if (this.InterruptMode)
            {
                // When InitialaizeClassControl runs, InitializeControl has just cleared
                // InterruptMode, so on that path the return button stays collapsed.
                _rightNavi.fncReturn.Visibility = Visibility.Visible; // 戻る
            }
            _rightNavi.txtMiniKeybordSubject.Text = "ＡＢＣ入力";
            // The three mark buttons and their column-wide variants are relabelled as A, B and C.
            // OnRightNaviChanged turns their event values into indexes into HYOKA_TYPE_NAME or
            // HANTEI_TYPE_NAME.
            _rightNavi.btnMaru.Content = "Ａ";
            _rightNavi.btnMaruAll.Content = "全Ａ";
            _rightNavi.btnSankaku.Content = "Ｂ";
            _rightNavi.btnSankakuAll.Content = "全Ｂ";
            _rightNavi.btnBatu.Content = "Ｃ";
            _rightNavi.btnBatuAll.Content = "全Ｃ";
            _rightNavi.rbtnInputType_1.Content = "個人別";
            _rightNavi.rbtnInputType_2.Content = "一覧表";
            _rightNavi.rbtnInputType_4.IsChecked = true;
            this._rightNavi.suspendMode = false;

            // The item names copy, past and del are the values ContexMenuOfGrid_ItemClicked
            // switches on. Renaming one here means changing that switch as well.
            var list = new List<ContextMenuItems>{new ContextMenuItems(){NAME = "copy", TEXT = "コピー", IS_USE=true},
                new ContextMenuItems(){NAME="past", TEXT="貼り付け", IS_USE=true},
                new ContextMenuItems(){NAME="del", TEXT="削除", IS_USE=true}};
            this.CreateContexMenuOfGrid(list);
        }
        #endregion

        #region クラスコントロール初期化
        /// <summary>
        /// クラスコントロール初期化
        /// </summary>
        public override void InitialaizeClassControl()
        {
            // The control is set up first, then the left navi, then the right navi.
            // InitializeControl comes first so that InterruptMode is already cleared when
            // InitializeRightNavi decides whether to show the return button.
            try
            {
                InitializeControl();
                InitializeLeftNavi();
                InitializeRightNavi();
            }
            catch (Exception ex)
            {
                LoggerWrap.Error(ex.Message, ex.StackTrace);
                this.ShowExceptionMessage(ex);
            }
        }
        #endregion
        #region 戻るボタンクリック
        /// <summary>
        /// 戻るボタンクリック
        /// </summary>
        public override void InitialaizeReturnControl()
        {            
            // Rebuilds the screen on return from another page. Settings are read again, source
            // data is reloaded, and columns are rebuilt before LoadData, so changed settings take
            // effect.
            InitializeLeftNavi();
            SetCurrentSettingValues();
            InitializeLoadData();
            PreLoadData();
            SetupGrid();

            //gridの再読込
            LoadData();

            // Grade recalculation is offered only when ClassObjectName equals SetteiAutoHyotei,
            // automatic youroku grades are on and grades are displayed.
            if (_CurrentSettingValues.IsAutoHyoteiOfYouroku && _CurrentSettingValues.IsDispHyotei && _quatetoCache.ClassObjectName == "SetteiAutoHyotei")
            {
                if (ShowYesNoMessage("すべての評定を自動計算しますが、" + Environment.NewLine + "よろしいでしょうか？"))
                {
                    //gridの再読込
                    LoadData();
                    // LoadData runs again first, so the recalculation starts from freshly loaded
                    // values. Then SetAutoReCalcOfHyoteiValue works on ugdRight with the subject
                    // list and grade criteria.
                    SetteiAutoHyoteiLogic.SetAutoReCalcOfHyoteiValue(ugdRight, _kyokaHasKantenData, _hyoteiKijyunData, this._CurrentSettingValues);
                }                
            }
            // The same pattern applies after the automatic youroku evaluation page. That page also
            // needs DispGakkiAll to be GAKKI_ALL.
            if (_CurrentSettingValues.IsAutoYourokuHyoka && _CurrentSettingValues.DispGakkiAll == DISP_GAKKI_ALL.GAKKI_ALL && _quatetoCache.ClassObjectName == "SetteiAutoYourokuHyoka")
            {
                if (ShowYesNoMessage("すべての要録の評価を自動計算しますが、" + Environment.NewLine + "よろしいでしょうか？"))
                {
                    //gridの再読込
                    LoadData();
                    // Youroku evaluations are recalculated before grades, so a grade recalculation
                    // that follows sees the new evaluations in ugdRight.
                    SetteiAutoYourokuHyokaLogic.SetAutoReCalcOfYourokuHyokaValue(ugdRight, _kyokaHasKantenData, _yourokuHyokaKijyunData, this._CurrentSettingValues);
                    if (_CurrentSettingValues.IsAutoHyoteiOfYouroku && _CurrentSettingValues.IsDispHyotei)
                    {
                        SetteiAutoHyoteiLogic.SetAutoReCalcOfHyoteiValue(ugdRight, _kyokaHasKantenData, _hyoteiKijyunData, this._CurrentSettingValues);
                    }

                    // The completeness flag is read after the recalculation. False triggers the
                    // blank-evaluation warning.
                    if (!SetteiAutoYourokuHyokaLogic.IsCompleteAutoCalcOfYourokuHyoka)
                    {
                        this.ShowNotifyErrorMessage(__IS_NOT_COMPLETE_AUTO_CALC_OF_YOUROKU);
                    }
                }
            }
        }

        #endregion
        #region 各データ初期化
        /// <summary>
        /// 各データ初期化
        /// </summary>
        protected override void InitializeLoadData()
        {
            try
            {
                #region 各データ取得
                // Loads the viewpoint settings from _xmlPath. If InitializeControl has not set the
                // path yet, nothing valid is loaded.
                _xelmSettei = SetteiGakusyuKantenLogic.GetSettingXML(_xmlPath);

                // 評価基準取得
                _hyokaKijyunData = GetCacheOfHyokakijyunData;
                // 観点のある教科
                _kyokaHasKantenData = HyokaGakusyuYourokuItiranLogic.GetKyokaHasKantenData(_xelmSettei,
                    GetCacheOfKyokaDataEachOfGakunen,
                    GetCacheOfKantenMaster,
                    this._CurrentSettingValues,
                    true);
                // 自動評定の基準値設定
                _hyoteiKijyunData = SetteiAutoHyoteiLogic.GetAutoHyoteiKijyunData(GetCacheOfHyoteikijyunData,
                    this._kyokaHasKantenData,
                    this._CurrentSettingValues);
                 // 自動要録評価_採用項目ﾀｲﾌﾟ基準値取得
                _yourokuHyokaKijyunData = SetteiAutoYourokuHyokaLogic.GetAutoYourokuHyokaKijyunData(
                    GetCacheOfYourokuHyokakijyunData, this._CurrentSettingValues);
                // 児童ごとの到達度データ
                _jidoTotatudoData = HyokaGakusyuYourokuItiranLogic.GetJidoTotatudoDataWithNenkan(GetCacheOfTokutenData,
                    GetCacheOfTangenData,
                    GetCacheOfJidoData,
                    this._CurrentSettingValues);
                    
                _jidoKanitaiData = HyokaGakusyuYourokuItiranLogic.GetJidoKanitaiData(GetCacheOfTokutenKanitaiData,
                    GetCacheOfTangenData,
                    GetCacheOfJidoData,
                    this._CurrentSettingValues);
                // Evaluation and grade values already stored for each student. After a save,
                // SaveData refreshes this list from the reloaded cache so that printing uses the
                // saved state.
                _jidoHyokaHanteiData = HyokaGakusyuYourokuItiranLogic.GetJidoHyokaHanteiData(GetCacheOfGakusyuData,
                    GetCacheOfJidoData,
                    this._CurrentSettingValues);

                #endregion

                //教科ロックデータシートの取得
                var buf = HyokaGakusyuYourokuItiranLogic.SelectKyokaLockRecord(this._CurrentSettingValues.GakunenCd,
                    this._CurrentSettingValues.ClassCd, YourokuGakkiCd);

                // Lock records for this grade and class under term code 99 are each wrapped in a
                // new KYOKA_LOCK_DAT built from the record. The header checkboxes change the LOCK
                // flags in this list, the lock checks read it, and SaveData writes it back through
                // SetKyokaLockState.
                copyKyokaLockData = new List<KYOKA_LOCK_DAT>();
                //ロック情報をコピー
                copyKyokaLockData = buf.Aggregate(new List<KYOKA_LOCK_DAT>(),(list,kyokaLock)=>
                {
                    var item = new KYOKA_LOCK_DAT(kyokaLock);
                    list.Add(item);
                    return list;
                }).ToList();
            }
            catch (Exception ex)
            {
                // A failure is logged and shown, and the method returns normally. Fields assigned
                // before the failing step hold new data, while those after it keep their earlier
                // values.
                LoggerWrap.Error(ex.Message, ex.StackTrace);
                this.ShowExceptionMessage(ex);
            }
        }

        /// <summary>
        /// Empty override: this screen gathers its data in InitializeLoadData instead.
        /// </summary>
        protected override void PreLoadData()
        {

        }

        protected void InitializeGridData()
        {

        }
        #endregion

        #region Grid表生成

        /// <summary>
        /// gridアクセス用リストを返す
        /// </summary>
        protected override UltraGrid[] FormGrids
        {
            get
            {
                // All five grids, including the hidden export grid, for base-class code that walks
                // every grid of the screen.
                return new[] { ugdLeft, ugdLeftB, ugdRight, ugdRightB, UgdExcel };
            }
        }

        /// <summary>
        /// Setup Grid
        /// </summary>
        protected override void SetupGrid()
        {
            // The base setup runs first. Then every grid's data source is cleared before the
            // columns are added to the bands below.
            base.SetupGrid();
            // 閉じるボタンを非表示としたため選択時の表示非表示処理を不要とするため
            // ここで表示を行う
            ugdLeftB.Visible = true;//左下
            ugdRightB.Visible = true;//右下
            ugdLeft.DataSource = null; ugdRight.DataSource = null; ugdLeftB.DataSource = null;
            ugdRightB.DataSource = null; UgdExcel.DataSource = null;
            // レイアウト調整
            this._rightNavi.fncSetteiYourokuHyoka.Visibility = _CurrentSettingValues.DispGakkiAll == DISP_GAKKI_ALL.GAKKI_ALL ? Visibility.Visible : Visibility.Collapsed;
            // The automatic-calculation indicator appears when automatic grades are on with grades
            // displayed, or when automatic youroku evaluation is on with all terms displayed. &&
            // binds tighter than ||, which gives exactly these two groups.
            this._rightNavi.dispIsAutoCalc.Visibility = _CurrentSettingValues.IsAutoHyoteiOfYouroku && _CurrentSettingValues.IsDispHyotei || _CurrentSettingValues.IsAutoYourokuHyoka && _CurrentSettingValues.DispGakkiAll == DISP_GAKKI_ALL.GAKKI_ALL ? Visibility.Visible : Visibility.Collapsed;
            // 文字サイズの適用
            HyokaGakusyuYourokuItiranLogic.SetScaleOfGrid(this._CurrentSettingValues);
            // 左上GRID
            var band = ugdLeft.DisplayLayout.Bands[0];
            band.RowLayoutStyle = RowLayoutStyle.ColumnLayout;
            HyokaGakusyuYourokuItiranLogic.AddDataColumnLeft(band, null, false, false, this._CurrentSettingValues);
            // The left grids' width is the band's resolved card width plus two pixels. The right
            // grids are placed from this width, so it must be set before them.
            _ugdLefWidth = band.CardWidthResolved + 2;
             ugdLeft.DisplayLayout.Scrollbars = Scrollbars.None;
            ugdLeft.DisplayLayout.EmptyRowSettings.ShowEmptyRows = true;
            ugdLeft.Left = ___GRID_LEFT_POSITION;
            ugdLeft.Top = ___GRID_TOP_POSITION;
            ugdLeft.Height = pnlSubBody.Height - ___BOTTOM_SPACE_OFFSET;
            ugdLeft.Width = _ugdLefWidth;

            // 左下GRID
            var bandB = ugdLeftB.DisplayLayout.Bands[0];
            bandB.RowLayoutStyle = RowLayoutStyle.ColumnLayout;
            HyokaGakusyuYourokuItiranLogic.AddDataColumnLeftB(bandB, null, false, false, this._CurrentSettingValues);
            // The bottom grids are as tall as the header plus ___SCROLL_BAR, and sit that far plus
            // ___BOTTOM_SPACE_OFFSET above the panel's bottom. With a 500-pixel panel and a
            // 40-pixel header, the height is 65 and Top is 500 - 66 = 434.
            _ugdBottomHeight = bandB.TotalHeaderHeight + ___SCROLL_BAR;
            ugdLeftB.Left = ___GRID_LEFT_POSITION;
            ugdLeftB.Top = pnlSubBody.Height - (_ugdBottomHeight + ___BOTTOM_SPACE_OFFSET);
            ugdLeftB.Width = _ugdLefWidth;
            ugdLeftB.Height = _ugdBottomHeight;
            ugdLeftB.DisplayLayout.Scrollbars = Scrollbars.None;

            // 右上GRID
            var bandR = ugdRight.DisplayLayout.Bands[0];
            bandR.RowLayoutStyle = RowLayoutStyle.ColumnLayout;
            HyokaGakusyuYourokuItiranLogic.AddDataColumnRight(bandR, null, false, false, this._kyokaHasKantenData,
                this._CurrentSettingValues);
            ugdRight.Top = ugdLeft.Top;
            // With a 1000-pixel panel and a 152-pixel left grid, Left = 4 + 152 - 2 = 154 and
            // Width = 1000 - (152 + 4 - 2 + 4) = 842. The grid overlaps the left one by two
            // pixels.
            ugdRight.Left = ___GRID_LEFT_POSITION + ugdLeft.Width + ___LEFT_RIGHT_SPACE_OFFSET;
            ugdRight.Width = pnlSubBody.Width - (ugdLeft.Width + ___GRID_LEFT_POSITION + ___LEFT_RIGHT_SPACE_OFFSET + ___RIGHT_SPACE_OFFSET);
            ugdRight.Height = ugdLeft.Height;
            // Only the upper right grid gets a vertical scrollbar, and the left grids have none.
            ugdRight.DisplayLayout.Scrollbars = Scrollbars.Vertical;

            // 右下GRID
            ugdRightB.Top = ugdLeftB.Top;
            ugdRightB.Left = ___GRID_LEFT_POSITION + ugdLeft.Width + ___LEFT_RIGHT_SPACE_OFFSET;
            // The totals grid subtracts a fixed 20 pixels instead of ___RIGHT_SPACE_OFFSET. In the
            // example above that gives 1000 - (152 + 4 - 2) - 20 = 826.
            ugdRightB.Width = pnlSubBody.Width - (ugdLeft.Width + ___GRID_LEFT_POSITION + ___LEFT_RIGHT_SPACE_OFFSET) - 20;
            ugdRightB.Height = _ugdBottomHeight;
            ugdRightB.DisplayLayout.Scrollbars = Scrollbars.Horizontal;

            // 各GRIDの初期設定
            SetupDisplayLayoutCellSelectMode(ugdRight, CellClickAction.CellSelect, SelectType.Extended);
            // Score columns become read-only and grey. Evaluation and grade columns start in the
            // lock colour, and ugd_InitializeRow and BeforeHeaderCheckStateChanged later open the
            // youroku ones for editing. Keys starting with HEAD are header columns and are left
            // unchanged.
            foreach (var col in ugdRight.DisplayLayout.Bands[0].Columns)
            {
                if (!col.Key.StartsWith("HEAD") && col.Key.Contains("TOKUTEN"))
                {
                    col.CellActivation = Activation.NoEdit;
                    col.CellAppearance.BackColor = Color.LightGray;
                    col.CellAppearance.BackColorDisabled = Color.LightGray;
                }
                else if (!col.Key.StartsWith("HEAD") && (col.Key.Contains("HYOKA") || col.Key.Contains("HANTEI")))
                {
                    col.CellAppearance.BackColor = Constants.DATALOCK_COLOR;
                    col.CellAppearance.BackColorDisabled = Constants.DATALOCK_COLOR;
                }
            }                        
        }
        #endregion

        #region データ取得
        /// <summary>
        /// データ取得
        /// </summary>
        protected override bool LoadGridData()
        {
            try
            {
                // The left grid is bound to the student table and the right grid to the record
                // table built from the cached lists. The final argument false gives the screen
                // form; PrintLoadData makes the same call with true.
                _dtJidoData = HyokaGakusyuYourokuItiranLogic.GetJidoData(GetCacheOfJidoData, this._CurrentSettingValues);
                this.ugdLeft.DataSource = new BindingSource(_dtJidoData, null);
                _dtGakusyuData =
                HyokaGakusyuYourokuItiranLogic.CreateHanteiForGridData(
                    _kyokaHasKantenData,
                    _jidoTotatudoData,
                    _jidoKanitaiData,
                    _jidoHyokaHanteiData,
                    _hyokaKijyunData,
                    GetCacheOfJidoData,
                    _CurrentSettingValues,
                    false);
                this.ugdRight.DataSource = new BindingSource(_dtGakusyuData, null);
                // Totals are recomputed only after the right grid is bound. UpdataAggregateGrid
                // passes _dtGakusyuData through UpdateGridData and rebuilds the totals columns
                // from it.
                UpdataAggregateGrid();
            }
            catch (Exception ex)
            {
                LoggerWrap.Error(ex.Message, ex.StackTrace);
                // Exceptions are logged and rethrown wrapped in ApplicationException.
                // OnLeftNaviChanged and OnRightNaviChanged call this without catching it.
                throw new ApplicationException("教科書会社選択リストの初期化に失敗しました。", ex);
            }

            return true;
        }
        #endregion

        #region 集約GRID作成
        /// <summary>
        /// 集約GRID作成
        /// </summary>
        private void UpdataAggregateGrid()
        {
            // Recomputes totals into _dtGakusyuData, rebuilds the lower right band's columns from
            // that table, and redraws both right grids. The edit paths call it after a change so
            // the totals row matches the grid.
            _dtGakusyuData = HyokaGakusyuYourokuItiranLogic.UpdateGridData(_dtGakusyuData);
            var bandB = ugdRightB.DisplayLayout.Bands[0];
            bandB.RowLayoutStyle = RowLayoutStyle.ColumnLayout;
            HyokaGakusyuYourokuItiranLogic.AddDataColumnRightB(bandB, null, false, false, this._kyokaHasKantenData,
                this._CurrentSettingValues, _dtGakusyuData);
            this.ugdRight.Refresh();
            this.ugdRightB.Refresh();
        }
        #endregion

        #region 印刷データ作成
        /// <summary>
        /// 印刷データ作成
        /// </summary>
        private void PrintLoadData()
        {
                    // Built with the print flag set from the cached source lists, not from
                    // _dtGakusyuData. PreviewPrint reads _dtGakusyuDataForPrint, so this must run
                    // before Printout, as the print command in OnRightNaviChanged does.
                    _dtGakusyuDataForPrint = 
            HyokaGakusyuYourokuItiranLogic.CreateHanteiForGridData(
                _kyokaHasKantenData,
                _jidoTotatudoData,
                _jidoKanitaiData,
                _jidoHyokaHanteiData,
                _hyokaKijyunData,
                GetCacheOfJidoData,
                _CurrentSettingValues,
                true);
        }
        #endregion

        #region 登録処理
        /// <summary>
        /// ﾒｯｾｰｼﾞを表示するためのオーバーロード
        /// </summary>
        /// <returns></returns>
        protected override bool SaveData()
        {
            // The parameterless override saves with messageDisp true. Validate and the
            // return-from-settings path call SaveData(false) directly.
            return SaveData(true);
        }

        protected override bool SaveData(bool messageDisp)
        {
            // The worker lambda captures finishDBCnt, lockObj and the result flags. Passing the
            // captured counter and lock by ref therefore makes NotifyOrWaitOther on both threads
            // use the same counter and monitor.
            bool res = false;
            uint finishDBCnt = 0;
            bool tsuchiDBResult = false;
            var configDbResult = false;
            var errState = CONNECT_ERR.NONE;
            var tsuchiErrState = CONNECT_ERR.NONE;
            object lockObj = new object();

            try
            {
                // _ValidateSaveData returns true unless it throws, so the save normally proceeds
                // past this check.
                if (_ValidateSaveData())
                {
                    this.PreSaveData();
                    PreSave();
                        
                    // 通知表DBへの登録は別スレッドで実行
                    var task = Task.Factory.StartNew(() =>
                    {
                        try
                        {
                            // On the worker thread, the record table goes to the tsuchi connection
                            // inside its own TransactionScope. Meanwhile the calling thread writes
                            // lock state to the config connection in a RequiresNew scope.
                            using (TransactionScope tsuchiScope = new TransactionScope())
                            {
                                try
                                {
                                    _dcOfTsuchi.Connect(true);
                                    if (HyokaGakusyuYourokuItiranLogic.SetHyokaHanteiData(_dcOfTsuchi, _dtGakusyuData, this._CurrentSettingValues))
                                    {
                                        tsuchiDBResult = true;
                                    }
                                }
                                finally
                                {
                                    // The rendezvous sits in finally, so the waiting thread is
                                    // released even if connecting or writing throws. Once it
                                    // returns, both result flags hold their final values.
                                    NotifyOrWaitOther(ref finishDBCnt, ref lockObj);
                                }

                                // Each thread commits its own scope only when both writes
                                // succeeded. When doCommit is skipped, the using block ends the
                                // scope without it.
                                if (tsuchiDBResult && configDbResult)
                                {
                                    // After the tsuchi commit, the caches that depend on stored
                                    // records are reloaded in this order: class records,
                                    // per-student evaluations, config info and grade criteria. The
                                    // current settings are read last so they see the reloaded
                                    // data.
                                    this.doCommit(tsuchiScope, false);
                                    // キャッシュの更新
                                    var classCd = this._CurrentSettingValues.ClassCd;
                                    LoggerWrap.Analyze(PerformanceEnum.Save, "GetCaheDataByClassOfGakusyu_S");
                                    _quatetoCache.AppRecodeData.GakusyuData = HyokaGakusyuYourokuLogic.GetCaheDataByClassOfGakusyu(_dcOfTsuchi, classCd);
                                    LoggerWrap.Analyze(PerformanceEnum.Save, "GetCaheDataByClassOfGakusyu_E");
                                    LoggerWrap.Analyze(PerformanceEnum.Save, "GetJidoHyokaHanteiData_S");
                                    _jidoHyokaHanteiData = HyokaGakusyuYourokuLogic.GetJidoHyokaHanteiData(GetCacheOfGakusyuData, GetCacheOfJidoData, this._CurrentSettingValues);
                                    LoggerWrap.Analyze(PerformanceEnum.Save, "GetJidoHyokaHanteiData_E");
                                    _quatetoCache.AppConfigInfo.SetDataSource(SetteiAutoHyoteiLogic.GetCaheDataOfConfigInfo(_dcOfConfig));
                                    _quatetoCache.AppRecodeData.HyoteikijyunData = SetteiAutoHyoteiLogic.GetCaheDataByClassOfHyoteikijyun(_dcOfTsuchi, classCd);
                                    ReloadCurrentSettingValues();
                                }
                            }
                        }
                        finally
                        {
                            // The connection error state is captured before disconnecting. The
                            // calling thread later compares it with EXCLUSION_DB to decide on a
                            // retry.
                            tsuchiErrState = _dcOfTsuchi.ConectionErr;
                            if (_dcOfTsuchi.IsOpen()) _dcOfTsuchi.DisConnect();
                        }
                    });

                    try
                    {
                        using (TransactionScope scope = new TransactionScope(TransactionScopeOption.RequiresNew))
                        {
                            try
                            {
                                _dcOfConfig.Connect(true);
                                if (HyokaGakusyuYourokuItiranLogic.SetKyokaLockState(_dcOfConfig,
                                copyKyokaLockData, this._CurrentSettingValues.TeacherCd, this._CurrentSettingValues.ClassCd,
                                YourokuGakkiCd))
                                {
                                    configDbResult = true;
                                }
                            }
                            finally
                            {
                                NotifyOrWaitOther(ref finishDBCnt, ref lockObj);
                            }
                            // The calling thread waits for the worker before it checks the flags,
                            // so the config commit happens only after the worker has finished its
                            // part, including the cache reload.
                            task.Wait();
                            if (tsuchiDBResult && configDbResult)
                            {
                                this.doCommit(scope);
                            }
                        }
                    }
                    catch (Exception ex)
                    {
                        // An exception here is only logged. A flag that was never set stays false,
                        // which leads to the retry or failure branch below.
                        LoggerWrap.Error(ex.Message, ex.StackTrace);
                    }
                    finally
                    {
                        errState = _dcOfConfig.ConectionErr;
                        if (_dcOfConfig.IsOpen()) _dcOfConfig.DisConnect();
                    }
                        
                    //スレッドの同期
                    if (tsuchiDBResult && configDbResult)
                    {
                        // Reached only when both writes succeeded. The cache is marked valid and
                        // the method reports success.
                        _quatetoCache.IsValidate = true;
                        res = true;                        
                    }
                    else if (errState == CONNECT_ERR.EXCLUSION_DB || tsuchiErrState == CONNECT_ERR.EXCLUSION_DB)
                    {
                        //リトライを行う
                        if (DbLockUtil.RetryMessage(CONNECT_ERR.EXCLUSION_DB))
                        {
                            // The retry runs a complete new save with its own counter and monitor.
                            // Its result becomes the result of this call.
                            res = SaveData(messageDisp: true);
                        }
                    }
                    else
                    {
                        // Reached when a write failed and neither connection reported an exclusion
                        // error.
                        ShowNotifyErrorMessage("登録に失敗しました");
                    }
                }
            }
            catch (Exception ex)
            {
                // Any other exception gives false without a message to the user.
                LoggerWrap.Warning(ex.Message, ex.StackTrace);
                res = false;
            }

            return res;
        }

        /// <summary>
        /// スレッド同期のためのメソッド
        /// </summary>
        /// <param name="cnt"></param>
        /// <param name="locker"></param>
        protected static void NotifyOrWaitOther(ref uint cnt, ref object locker)
        {
            // Two-party rendezvous. The first caller raises cnt from 0 to 1 and waits, which
            // releases the monitor; the second raises it to 2 and calls PulseAll, which wakes the
            // first. Both calls must share the same cnt and locker, and SaveData makes one call on
            // each thread.
            System.Threading.Monitor.Enter(locker);
            cnt++;
            if (cnt < 2)
            {
                System.Threading.Monitor.Wait(locker);
            }
            else
            {
                System.Threading.Monitor.PulseAll(locker);
            }

            System.Threading.Monitor.Exit(locker);
        }
        #endregion


        /// <summary>
        /// 更新中表示中に行う処理ならこれを使ってください
        /// </summary>
        public void PreSave()
        {
            try
            {
                ugdLeft.ActiveCell = null;
                ugdRight.ActiveCell = null;

                ugdRight.Selected.Cells.Clear();
            }
            catch (Exception ex)
            {
                LoggerWrap.Warning(ex.Message, ex.StackTrace);
            }
        }
        #region 学習記録登録前チェック
        /// <summary>
        /// 学習記録登録前チェック
        /// </summary>
        public override bool Validate()
        {
            try
            {
                // Runs when the screen is left with unsaved edits. A confirmed save that fails
                // marks the cache invalid, and a declined save clears the edited state and marks
                // the cache valid. The method returns true whenever no exception occurs.
                if (IsEdit)
                {
                    if (ShowYesNoMessage("データが変更されております。保存しますか？"))
                    {
                        if (!SaveData(false))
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
        }
        #endregion
        #endregion
        #region イベント

        /// <summary>
        /// ロック対象の教科名のチェックをしたときのイベント
        /// </summary>
        private void BeforeHeaderCheckStateChanged( object sender, BeforeHeaderCheckStateChangedEventArgs e )
        {
            //まずは教科コードを抜き出す
            int kyokaCode;
            // The subject code is the text after HEAD_KYOKA_; for example, HEAD_KYOKA_3 gives 3. A
            // header whose remaining text does not parse as a number is ignored.
            var buf = e.Column.ToString().Split(new[]{ "HEAD_KYOKA_" }, StringSplitOptions.RemoveEmptyEntries);
            if ( !int.TryParse( buf.FirstOrDefault(), out kyokaCode ) ) {
                return;
            }
            // Prefixes such as HYOKA_3_ and HANTEI_3_ match every evaluation and grade column of
            // the subject across all terms. The loop below picks the youroku ones among them.
            string hyokaKey = string.Format( "HYOKA_{0}_", kyokaCode );
            string hanteiKey = string.Format("HANTEI_{0}_", kyokaCode);
            var colorBuf = Color.LightGray;
            var dataLockBuf = Constants.DATALOCK_COLOR;
            var foreColorBuf = Color.Gray;
            var activation = Activation.NoEdit;

            //同様の文字列を同じ教科に持っているコレクションを取り出す
            var maru = ugdRight.DisplayLayout.Bands[0].Columns.All.Where( q => ((UltraGridColumn)q ).Key.StartsWith( hyokaKey ) || ((UltraGridColumn)q).Key.StartsWith( hanteiKey ) );
            //教科ロックデータシートを取り出す
            var kyokaLock = copyKyokaLockData.FirstOrDefault(q => q.KYOKA_CD == kyokaCode &&
                                                            q.GAKKI_CD == YourokuGakkiCd &&
                                                            q.CLASS_CD == _CurrentSettingValues.ClassCd);

            //「名前タグ」のチェックをクリックしたときと、表示の時の処理が通るのでどっちか判定
            if (kyokaLock != null)
            {
                //表示の時はここ
                if (e.CurrentCheckState == CheckState.Indeterminate)
                {
                    //イベント処理を一旦解除
                    ugdRight.BeforeHeaderCheckStateChanged -= BeforeHeaderCheckStateChanged;
                    // Indeterminate marks the first display of the checkbox. The state is set from
                    // the stored LOCK flag with this handler detached around the assignment.
                    e.NewCheckState = kyokaLock.LOCK ? CheckState.Checked : CheckState.Unchecked;
                    ugdRight.BeforeHeaderCheckStateChanged += BeforeHeaderCheckStateChanged;
                }
                else
                {
                    // A click flips the stored flag: a box that was checked becomes unlocked and
                    // an unchecked one becomes locked. The change counts as an edit, so SaveData
                    // writes it. Without a lock record nothing is stored, but the columns are
                    // still recoloured.
                    kyokaLock.LOCK = (e.CurrentCheckState == CheckState.Checked) ? false : true;
                    IsEdit = true;
                }
            }

            // A four-part key is treated as lockable only when its term part is 99. Keys with
            // another part count keep the current value of dispType.
            bool dispType = true;
            foreach ( var row in ugdRight.Rows) {
                foreach ( UltraGridColumn col in maru) {
                    var key = col.Key;
                    var pattern = key.Split(delimiters , StringSplitOptions.RemoveEmptyEntries);
                 
                    if (pattern.Length == NumberOfConstitution)
                    {
                        //要録の学期コードであるかの判定
                        if ((pattern[GakkiIndex] == YourokuGakkiCd.ToString()))
                        {
                            dispType = true;//その列を表示対象とする
                        }
                        else
                        {
                            dispType = false;// 要録以外の列は表示対象外
                        }
                    }

                    //表示対象のカラムのみ
                    if (dispType)
                    {
                        foreColorBuf = Color.Black;
                        //チェックされていればロック処理、それ以外は入力可能
                        if (e.NewCheckState == CheckState.Checked)
                        {
                            // Checked means locked: the column becomes read-only in the lock
                            // colour. Unchecked opens it for editing on white. Text turns black in
                            // both cases.
                            activation = Activation.NoEdit;
                            colorBuf = Constants.DATALOCK_COLOR;
                            dataLockBuf = Constants.DATALOCK_COLOR;
                        }
                        else
                        {
                            activation = Activation.AllowEdit;
                            colorBuf = Color.White;
                            dataLockBuf = Color.White;
                        }

                        // Activation and colours are column properties. The row loop repeats them
                        // for each row, so ChangeFontColorOfABC can recolour that row's cell in
                        // the column.
                        col.CellActivation = activation;
                        col.CellAppearance.BackColor = colorBuf;
                        col.CellAppearance.BackColorDisabled = dataLockBuf;
                        col.CellAppearance.ForeColor = foreColorBuf;
                        ChangeFontColorOfABC(row.Cells[col]);
                    }
                }
            }
        }
        /// <summary>
        /// save処理前チェック
        /// </summary>
        /// <returns>この値がfalse（エラー）の場合、保存処理は行われません</returns>
        private bool _ValidateSaveData()
        {
            // Holds no check. It returns true, and any exception inside is logged and rethrown as
            // ApplicationException.
            bool res = false;
            try
            {
                // 備考登録できる学期チェック(現状入力規制を行っていないためなし)

                res = true;
            }
            catch (Exception ex)
            {
                LoggerWrap.Error(ex.Message, ex.StackTrace);
                throw new ApplicationException("登録前ﾁｪｯｸで例外が発生しました。", ex);
            }
            return res;
        }


        /// <summary>
        /// 自動処理用ロジック[有効なデータかチェック]処理
        /// </summary>
        private bool _IsEffectiveGridActiveValue(UltraGridCell cell, string targetValue, bool isShowMsg)
        {
            // The decision depends only on targetValue and the allowed list from
            // GetArrayOfValidationKey for the current settings. The cell parameter does not affect
            // it, and an exception is logged and counts as invalid.
            bool res = false;

            try
            {
                //入力可能な値の一覧を取得
                var valids = HyokaGakusyuYourokuItiranLogic.GetArrayOfValidationKey(this._CurrentSettingValues);    
                
                res = valids.Contains(targetValue);
                if (!res)
                {
                    if (isShowMsg)
                    {
                        ShowNotifyErrorMessage(HyokaGakusyuYourokuItiranLogic.GetMessageOfValidation(this._CurrentSettingValues));
                    }
                }
            }
            catch (Exception ex)
            {
                LoggerWrap.Warning(ex.Message, ex.StackTrace);
            }

            return res;
        }

        private bool _IsEffectivePointValue(string strInput, int point, bool isShowMsg)
        {
            return true; // 得点ﾁｪｯｸ処理は現状無し
        }

        /// <summary>
        /// Excel帳票印刷処理
        /// </summary>
        protected override void ExcelOutPut()
        {
            // The suggested file name is the class name from the left navi followed by the screen
            // title.
            string buffileName = string.Format("{0}_学習の記録(要録一覧)", this._quatetoCache.LeftNaviInfo.CLASS_NAME);
            var frmExcelConv = new FrmHyokaExcelConvert(buffileName, _xlsConvItems, _xlsConvDefaultValue);
            frmExcelConv.SetHeadLineText("評定の表示位置");
            string fileName = null;
            if (frmExcelConv.ShowDialog() == DialogResult.OK)
            {
                // DEFAULT is the default, and a selection other than 1 to 3 keeps it.
                var pastMode = EXCELOUTEPUT_TYPE.HANTEI_RIGHT;
                pastMode = EXCELOUTEPUT_TYPE.DEFAULT;
                switch (frmExcelConv.GetSelectedValue ())
                {
                    case "1":
                        pastMode = EXCELOUTEPUT_TYPE.DEFAULT;
                        break;
                    case "2":
                        pastMode = EXCELOUTEPUT_TYPE.HANTEI_LEFT;
                        break;
                    case "3":
                        pastMode = EXCELOUTEPUT_TYPE.HANTEI_RIGHT;
                        break;
                }

                // SaveFilePath can be null. In that case the export grid is still rebuilt and
                // bound, but no file is written.
                fileName = frmExcelConv.SaveFilePath;
                //DLには常時最大表示を行う
                var band = UgdExcel.DisplayLayout.Bands[0];
                band.RowLayoutStyle = RowLayoutStyle.ColumnLayout;
                // Columns are rebuilt on each export with the grade position chosen in the dialog,
                // so the export follows the current subject list and settings.
                HyokaGakusyuYourokuItiranLogic.AddDataColumnExcel(band, null, false, false, this._kyokaHasKantenData, this._CurrentSettingValues, pastMode);
                // AcceptChanges commits pending row edits in _dtGakusyuData. Copy then gives the
                // export grid its own table, so binding it leaves ugdRight's binding alone.
                _dtGakusyuData.AcceptChanges();
                //DataTableをコピーして与える
                var dt = _dtGakusyuData.Copy();
                UgdExcel.DataSource = new BindingSource(dt, null);
                if (fileName != null)
                {                  
                    // Excelに出力
                    Workbook book = new Workbook();
                    // Exports the hidden grid into the workbook starting at row 1, column 0. IO
                    // and access errors during Save are reported to the user, and the method
                    // returns normally.
                    ugeExcelExport.Export(UgdExcel, book, 1, 0);
                    try
                    {
                        book.Save(fileName);                       
                    }
                    catch(IOException io)
                    {
                        LoggerWrap.Error(io.Message,io.StackTrace);
                        ShowNotifyErrorMessage("Excelファイルとして保存できませんでした" + "\n" + "同名のファイルが既に開かれている可能性があります");
                    }                   
                    catch(UnauthorizedAccessException ua)
                    {
                        LoggerWrap.Error(ua.Message,ua.StackTrace);
                        ShowNotifyErrorMessage("Excelファイルとして保存できませんでした");
                    }
                }
            }
        }

        #region Excel貼り付け

        /// <summary>
        /// Excel貼り付け
        /// </summary>
        protected override void PasteExcelData()
        {
            var allValue = string.Empty; // excelからコピーした値を初期化
            var grid = ugdRight;
            try
            {
                // Pasting starts from the right grid's active cell. Without an active cell, the
                // user is only asked to select an input cell.
                if (!Equals(grid.ActiveCell, null))//ActiveCellがnullでないことが条件
                {
                    if (Clipboard.ContainsText())
                    {
                        allValue = Clipboard.GetText(); // Clipboardからデータを取るここで問題が無ければ、そのﾃﾞｰﾀを貼り付けていく
                    }
                    else
                    {
                        ShowNotifyErrorMessage("コピーされたデータがありません");
                    }

                    if (ShowYesNoMessage("コピーされたデータを貼り付けてよろしいですか？"))
                    {
                        // Painting and row synchronization are suspended for the bulk write, and
                        // the finally block resumes them.
                        grid.BeginUpdate();
                        grid.SuspendRowSynchronization();
                        grid.DisplayLayout.Override.CellDisplayStyle = CellDisplayStyle.PlainText;

                        // _PasteExcelData writes the cells, then the totals are recomputed once
                        // for the whole paste.
                        _PasteExcelData(grid, allValue);//操作対象GRID

                        UpdataAggregateGrid();
                    }
                }
                else
                {
                    ShowNotifyErrorMessage("入力欄を選択してください");
                }
                return;
            }
            catch (Exception ex)
            {
                LoggerWrap.Warning(ex.Message, ex.StackTrace);
            }
            finally
            {
                grid.ResumeRowSynchronization();
                grid.EndUpdate();
            }
        }

        /// <summary>
        /// Excelデータ貼り付け(貼り付け処理時の条件分岐を行わないため)
        /// </summary>
        /// <param name="grid"></param>
        /// <param name="pasteText"></param>
        private void _PasteExcelData( UltraGrid grid, string pasteText)
        {
            var pasteStartColIndex = grid.ActiveCell.Column.Index;
            var columnCount = grid.ActiveRow.Cells.Count;
            var pasteStartRowIndex = grid.ActiveRow.Index;
            var rowCount = grid.Rows.Count();
            // Target columns are the visible HYOKA_ and HANTEI_ columns from the active column
            // rightwards, in the order GetColumnsCollectionArray returns them.
            var columns = base.GetColumnsCollectionArray( grid.DisplayLayout.Bands[0].Columns );
            var columnsArray = columns.Where( q =>{ return !q.Hidden &&                                  
                                 (q.Key.StartsWith("HYOKA_") || q.Key.StartsWith("HANTEI_")) &&
                                 q.Index >= pasteStartColIndex &&
                                 !q.Key.StartsWith("HAITEN_GOKEI");} ).ToArray();
            string[] rows = new[] { string.Empty };
            string[] columnData = new[] { string.Empty };

            try
            {
                // Copied cell text usually ends with CRLF. Dropping it avoids an empty last row,
                // so "A tab B CRLF C CRLF" yields the rows "A tab B" and "C".
                var buf = "\r\n";
                if (pasteText.EndsWith(buf))
                {
                    pasteText = pasteText.Substring(0, pasteText.Length - buf.Length);
                }

                // CRLF is turned into LF first, so text with either line ending splits into the
                // same rows.
                rows = pasteText.Replace("\r\n", "\n").Split('\n');

                #region 貼り付け対象箇所分ループさせる処理
                var excelRows = 0;
                // Grid rows advance from the active row, and clipboard lines advance through
                // excelRows. A row whose term is locked still uses up a clipboard line, which
                // keeps later lines on their matching grid rows.
                for (int i = pasteStartRowIndex; i < rowCount; i++)
                {
                    //貼り付け対象のセルの学期CDを取得（入力制限確認用）
                    var gakkiCd = grid.Rows[i].Cells["GAKKI_CD"].Text;
                    //ロック中はExcel貼り付け処理は飛ばす
                    if (base.CheckIsDataLockOfGakki(int.Parse(gakkiCd), false))
                    {
                        excelRows++;//次に進める
                        continue;
                    }

                    // Stops when the clipboard lines run out. Two lines pasted from row 5 fill
                    // rows 5 and 6 only; without this check rows[excelRows] would go out of range.
                    if (rows.Length < excelRows + 1)
                    {  // excel用変数の長さがrow[n]のnを超えていると例外発生なのでループを抜ける
                        break;
                    }
                    columnData = rows[excelRows].Split('\t');

                    var currentColCount = 0;

                    // Each column that allows editing takes the next tab field. Read-only columns
                    // are skipped without using a field, so the fields fill the editable columns
                    // left to right.
                    foreach (var gridCol in columnsArray.ToList())
                    {
                        if (gridCol.CellActivation == Activation.AllowEdit)
                        {
                            if (gridCol.Key.StartsWith("HYOKA_") || gridCol.Key.StartsWith("HANTEI_"))
                            {

                                if (columnData.Length > currentColCount)
                                {

                                    var value = columnData[currentColCount];
                                    // A value outside the allowed list shows the validation
                                    // message and is written as null. An allowed empty string is
                                    // also stored as null, so a bad or empty field clears its
                                    // cell.
                                    if (_IsEffectiveGridActiveValue(grid.ActiveCell, value, true))
                                    {
                                        if (value == string.Empty)
                                        {
                                            value = null;
                                        }
                                    }
                                    else
                                    {
                                        value = null;
                                    }

                                    var gridColKey = gridCol.Key;
                                    var cell = grid.Rows[i].Cells[gridColKey];//GRIDの値を取得する

                                    cell.Value = value;

                                    currentColCount++;
                                }
                            }
                        }
                    }

                    excelRows++;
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
        /// 要録評価を行っているか確認（すべてのセルを走査）
        /// </summary>
        /// <param name="isAll"></param>
        /// <returns></returns>
        private bool _IsExistHyokaData(bool isAll,bool isHantei)
        {
            bool res = false;

            // Returns false at once when no row is active, even for a whole-grid check. With isAll
            // every row is scanned, otherwise only the active row. HANTEI_ cells count only when
            // isHantei is true, and any non-null HYOKA_ value makes the result true.
            var hasAct = (ugdRight.ActiveRow != null);
            if (!hasAct) return false;

            if (isAll)
            {
                foreach (UltraGridRow row in ugdRight.Rows)
                {
                    foreach (UltraGridCell cell in row.Cells)
                    {
                        if (cell.Column.Key.StartsWith("HYOKA_") || (isHantei && cell.Column.Key.StartsWith("HANTEI_")))
                            if (!(cell.Value).IsNullValue())
                            {
                                res = true;
                                break;
                            }
                    }
                }
            }
            else
            {
                foreach (UltraGridCell cell in ugdRight.ActiveRow.Cells)
                {
                    if (cell.Column.Key.StartsWith("HYOKA_") || (isHantei && cell.Column.Key.StartsWith("HANTEI_")))
                        if (!(cell.Value).IsNullValue())
                        {
                            res = true;
                            break;
                        }
                }
            }
            return res;
        }

        /// <summary>
        /// 要録評価の学期行か調べて戻り値を返却
        /// </summary>
        /// <param name="row"></param>
        /// <returns></returns>
        private bool isYouroku(UltraGridRow row)
        {
            // Looks at the first cell whose column text starts with HYOKA. A four-part key is
            // youroku when its term part is 99, as in HYOKA_3_1_99. A row without such a cell
            // gives false, and a key of another length leaves the result true.
            bool res = true;
            string key = string.Empty;
            var buf = row.Cells.All.FirstOrDefault(q => ((UltraGridCell)q).Column.ToString().StartsWith( "HYOKA"));
            if ( buf == null) {
                return false;
            }
            var strArrayKey = buf.ToString().Split(delimiters, StringSplitOptions.RemoveEmptyEntries);
            if (strArrayKey.Length == NumberOfConstitution)
            {
                if ((strArrayKey[GakkiIndex] == YourokuGakkiCd.ToString()))
                {
                    res = true;
                }
                else
                {
                    res = false;// 要録以外は対象外
                }
            }

            return res;
        }
        /// <summary>
        /// 要録評価の学期行か調べて戻り値を返却 カラム版
        /// </summary>
        /// <param name="col"></param>
        /// <returns></returns>
        private bool isYouroku( UltraGridColumn col)
        {
            bool res = false;
            int Col;

            // The last underscore part is taken as the term code: HANTEI_3_99 and HYOKA_3_1_99
            // give 99 and true, while HYOKA_3_1_2 gives false. A last part that is not a number
            // leaves Col at 0, which gives false.
            var strArrayKey = col.ToString().Split(delimiters, StringSplitOptions.RemoveEmptyEntries);
            int.TryParse(strArrayKey[strArrayKey.Length - 1], out Col);

            if (Col == YourokuGakkiCd)
            {
                res = true;
            }
            else
            {
                res = false;//要録以外は対象外
            }

            return res;
        }
        #endregion

        #region 貼り付けボタンメソッド

        private void _PutDataFromEmpty(string hyoka,string hantei)
        {
            // Fills blank cells across all rows. A cell qualifies if it is in a youroku column,
            // editable by IsAllowEditCell and by column activation, visible, and null or shown as
            // empty. HANTEI_ columns get hantei and all others get hyoka; OnRightNaviChanged and
            // the soft keyboard pass B and 2.
            foreach (var row in ugdRight.Rows)
            {
                foreach (var cell in row.Cells)
                {
                    //条件：「要録である」、「入力が可能である」、「非表示で無い」
                    if (this.isYouroku(cell.Column) && IsAllowEditCell(cell) && !cell.Hidden && cell.Column.CellActivation == Activation.AllowEdit)
                    {
                        if ((cell.Value.IsNullValue()) || cell.Text == string.Empty)
                        {
                            var writeValue = hyoka;
                            if (cell.Column.Key.StartsWith("HANTEI_")) writeValue = hantei;
                            cell.SetValue(writeValue, true);
                        }
                    }

                }
            }
        }

        private void _PutDataToEmpty()
        {
            // Runs only when some HYOKA_ value exists anywhere and the user confirms. Editable
            // youroku cells holding exactly B or 2 are then cleared, which reverses
            // _PutDataFromEmpty but also clears B or 2 typed by hand.
            if (this._IsExistHyokaData(true, false))
            {
                if (ShowYesNoMessage("全ての項目「評価B」のデータをクリアしてもよろしいですか？"))
                {                 
                    foreach (var row in ugdRight.Rows)
                    {
                        foreach (var cell in row.Cells)
                        {
                            //条件：「要録である」、「入力が可能である」、「入力可能なセルである」、「値がNULLでない」
                            if (this.isYouroku(cell.Column) &&
                                IsAllowEditCell(cell) &&
                                cell.Column.CellActivation == Activation.AllowEdit &&
                                !cell.Value.IsNullValue())
                            {
                                //「B」か「2」ならば消す
                                if ((cell.Value.ToString() == "B") || (cell.Value.ToString() == "2"))
                                {
                                    cell.SetValue(null, true);
                                }
                                
                            }
                        }
                    }
                }
            }
        }

        private void _CopyDataScoreToHyoka()
        {
            // The confirmation looks at every row, as the copy below covers every row.
            if (this._IsExistHyokaData(true, false))
            {
                if (ShowYesNoMessage("すでに入力されているデータは消去されますがよろしいですか？") == false)
                {
                    return;
                }
            }

            // Copies A, B or C from each score column into the evaluation column with the same
            // key, so TOKUTEN_3_1_99 goes to HYOKA_3_1_99. The length test is needed because
            // "ABC".Contains("") is true, which would otherwise let an empty score pass.
            foreach (var row in ugdRight.Rows)
            {
                foreach (var cell in row.Cells)
                {
                    //条件：「得点の列である」、「得点に空文字列が入力されていない」、「得点がAかBかCである」
                    if (cell.Column.Key.Contains("TOKUTEN_") &&
                        !cell.Value.IsNullValue() &&
                        "ABC".Contains(cell.Value.ToString()) &&
                        cell.Value.ToString().Length != 0)
                    {
                        //背景色を変えて無い状態で行う
                        var cellName = cell.Column.Key.Replace("TOKUTEN_", "HYOKA_");
                        // The target is written only when both its column and its own cell allow
                        // editing. Locked subjects and non-youroku evaluation columns, which
                        // ugd_InitializeRow made read-only, are therefore left unchanged.
                        if ((cell.Row.Cells[cellName].Column.CellActivation == Activation.AllowEdit) 
                            && 
                            (cell.Row.Cells[cellName].Activation == Activation.AllowEdit))
                        {
                            cell.Row.Cells[cellName].SetValue(cell.Value, true);//ﾃﾞｰﾀｾｯﾄ
                        }
                    }
                }
            }
        }

        private void _ClearAllHyokaData()
        {
            if (ugdRight.ActiveRow == null || ugdRight.ActiveCell == null)
            {
                ShowNotifyErrorMessage("入力欄を選択してください");//GRIDに選択肢がないとき
                return;
            }

            // 「要録である」を確認
            if (!isYouroku(ugdRight.ActiveCell.Column))
            {
                ShowNotifyErrorMessage("この操作は無効です" + "\n" + "要録以外の内容を変更することはできません");
                return;
            }

            // Both the check and the clearing cover only the active row, and the active column
            // must be youroku. In that row, every editable youroku cell with a value is cleared,
            // grades included.
            if (_IsExistHyokaData(false, false))
            {
                if (ShowYesNoMessage("選択した学期の全ての項目「評価」のデータをクリアしてもよろしいですか？"))
                {

                    foreach (var cell in ugdRight.ActiveRow.Cells)
                    {
                        //条件：「入力可能なセルである」、「値がNULLでない」、「要録である」
                        if (IsAllowEditCell(cell) &&
                            !cell.Value.IsNullValue() &&
                            this.isYouroku(cell.Column))
                        {
                            cell.SetValue(null, true);
                        }
                    }
                }
            }
        }
        #endregion

        /// <summary>
        /// 画面が最小化などのイベントが起こった際の値調整処理
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        protected override void OnResize(object sender, EventArgs e)
        {         
            // Repeats SetupGrid's placement for the new panel size. Here the upper grids end two
            // pixels below the top of the bottom grids: a 500-pixel panel with a 65-pixel bottom
            // height gives 500 - 66 + 2 = 436, and the bottom Top is 434. The left width and the
            // bottom heights are kept.
            ugdLeft.Height = pnlSubBody.Height - (_ugdBottomHeight + ___BOTTOM_SPACE_OFFSET) + 2;
            ugdLeftB.Top = pnlSubBody.Height - (_ugdBottomHeight + ___BOTTOM_SPACE_OFFSET);
            ugdRight.Width = pnlSubBody.Width - (ugdLeft.Width + ___GRID_LEFT_POSITION + ___LEFT_RIGHT_SPACE_OFFSET + ___RIGHT_SPACE_OFFSET);
            ugdRight.Height = ugdLeft.Height;
            ugdRightB.Top = pnlSubBody.Height - (_ugdBottomHeight + ___BOTTOM_SPACE_OFFSET);
            ugdRightB.Width = pnlSubBody.Width - (ugdLeft.Width + ___GRID_LEFT_POSITION + ___LEFT_RIGHT_SPACE_OFFSET) - 20;//heightはそのまま適用
        }

        #region 他、任意のメソッド
        /// <summary>
        /// 次画面へ
        /// </summary>
        public override void AfterSubControllFilter()
        {
            this.RedirectSettingPage(_rightNavi, true, false, false);
        }
        #endregion
        #region Navi Event
        /// <summary>
        /// 更新パネルデータ変更イベント
        /// </summary>
        private void OnUpdateData(object sender, EventArgs e)
        {
            // Returns early when IsNotEntryJido is true. Otherwise it saves after confirmation
            // only when there are unsaved edits, and reports that the data is already saved when
            // there are none.
            if (IsNotEntryJido()) return;

            if (IsEdit)
            {
                if (ShowYesNoMessage("表示されている学習の記録の設定を登録しますか？"))
                {
                    // 学習記録画面更新処理
                    SaveData();
                }
            }
            else
            {
                // 更新データがない場合は以降の処理はしない
                ShowNotifyInformationMessage("既に登録済みです");
            }
        }

        /// <summary>
        /// 左ナビ変更イベント
        /// </summary>
        private void OnLeftNaviChanged(object sender, EventArgs e)
        {
            // Settings are read again before acting so the new selection is used. A class change
            // reinitializes the controls, reloads source data, and rebuilds and rebinds the grids.
            // The title and grid view are refreshed for any event.
            if (!IsUnderDevelopmentFunc)
            {
                //入力値の状態を確定させる
                SetCurrentSettingValues();

                var arg = (NaviEventArgs)e;
                switch (arg.eventCommand)
                {
                    //クラス変更
                    case (int)LEFTNAVI_EVENT_TYPE.CLASS_CHANGE:
                        // 画面ｺﾝﾄﾛｰﾙ初期化
                        this.InitialaizeClassControl();

                        InitializeLoadData();
                        SetupGrid();
                        LoadGridData();
                        break;
                }
            }


            // タイトル更新
            this.UpdateTitle(this.TitleName, MakeTitleInfo(_TitleInfoItems));
            InitializeGridView();
        }


        /// <summary>
        /// 右ナビ変更イベント
        /// </summary>
        private void OnRightNaviChanged(object sender, EventArgs e)
        {
            //キーワードの宣言
            string keyWord = null;

            //全学期表示時の切り替え処理処理の場合，ここでGRID再描画処理を行う。
            if (( (NaviEventArgs)e ).eventCommand == 40 )
            {
                // Command 40 rebuilds the columns and reloads data before the checks below, so the
                // display switch applies to the grid the rest of this handler works on.
                SetupGrid();//GRIDのｾｯﾄ
                LoadData();//ﾃﾞｰﾀのﾛｰﾄﾞだけはしておく(書かないと、全学期から切り替えても観点の入力値が対象になる)
            }

            //評価種別ボタンが押された場合の処理
            if ( this.ugdRight.ActiveCell != null && ( (NaviEventArgs)e ).eventCommand == (int)RIGHTNAVI_HYOKA_EVENT_TYPE.MARUBATU_INPUT )
            {
                //表示対象の列でない場合にキーワードの宣言前に処理を抜ける
                if ( !ugdRight.ActiveCell.Column.Key.Contains("HYOKA_") && !ugdRight.ActiveCell.Column.Key.Contains("HANTEI_") )
                {
                    return;
                }

                // Maps the navi button value to an index into HYOKA_TYPE_NAME or HANTEI_TYPE_NAME:
                // value 1 uses index 3, value 2 uses index 1, and value 3 uses index 2. A value
                // that is not listed keeps index 0.
                var isHanteiNum = 0;

                //引数を評価
                switch ( ( (NaviEventArgs)e ).eventValue )
                {
                    case 1:
                        isHanteiNum = 3;
                        break;
                    case 2:
                        isHanteiNum = 1;
                        break;
                    case 3:
                        isHanteiNum = 2;
                        break;
                    case 4:
                        isHanteiNum = 4;
                        break;
                    case 5:
                        isHanteiNum = 5;
                        break;
                    case 8:
                        isHanteiNum = 6;
                        break;
                }

                //分岐してキーワードを確定させる
                if ( ugdRight.ActiveCell.Column.Key.Contains("HYOKA_") )
                {
                    keyWord = Constants.HYOKA_TYPE_NAME[isHanteiNum];
                }
                else if ( ugdRight.ActiveCell.Column.Key.Contains( "HANTEI_" ) )
                {
                    keyWord = Constants.HANTEI_TYPE_NAME[isHanteiNum];
                }

                // Values below MARU_ALL are the single-mark buttons and paste into the selected
                // cells. Larger values fill a whole column when the cursor moves down, and the
                // active row otherwise.
                if ( ( (NaviEventArgs)e ).eventValue < (int)MARUBATU_TYPE.MARU_ALL )
                {
                    //ロック判定
                    if ( CheckIsKyokaDataLockOfGakki(ugdRight, copyKyokaLockData) ) return;

                    //キーワードチェック
                    if (!isYouroku(ugdRight.ActiveCell.Column))
                    {
                        ShowNotifyErrorMessage("この操作は無効です" + "\n" + "要録以外の内容を変更することはできません");
                        return;
                    }

                    //貼り付け処理に送る
                    PastMultiSelectedCellsOfGrid(ugdRight, keyWord);
                    _MoveCursor();
                }
                //列方向に一括入力する場合の処理
                else if ( this._CurrentSettingValues.CursorMove == (int)CURSOR_MOVE.DOWN )
                {
                    //ロック判定
                    if ( CheckIsKyokaDataLockOfGakki(ugdRight, copyKyokaLockData) ) return;

                    var key = ugdRight.ActiveCell.Column.Key;
                    var pattern = key.Split('_');
                    if ( pattern.Length != NumberOfConstitution ) return;

                    // The active column's key is rebuilt with term 99, so HYOKA_3_1_2 targets
                    // HYOKA_3_1_99. Only four-part keys reach this line; a three-part key such as
                    // HANTEI_3_99 has already returned.
                    var keyword = string.Format("{0}_{1}_{2}_{3}", pattern[0], pattern[1], pattern[2], YourokuGakkiCd.ToString());

                    int kyokaCd;
                    if (!int.TryParse(pattern[1], out kyokaCd))
                    {
                        return;
                    }
                    //ロック配下判定
                    var kyokaLock = copyKyokaLockData.SingleOrDefault(q => q.KYOKA_CD == kyokaCd &&
                                                                              q.GAKKI_CD == YourokuGakkiCd &&
                                                                              q.CLASS_CD == _CurrentSettingValues.ClassCd);
                    // A locked subject refuses the fill with a message. Otherwise every row's cell
                    // in that column gets the word, without checking each cell's activation.
                    if (kyokaLock != null && kyokaLock.LOCK)
                    {
                        var msg = string.Format("{0}{1}{2}",
                            "データの入力が保護されています。", Environment.NewLine, "入力するには教科ロックを解除してください。");
                        this.ShowNotifyErrorMessage(msg);
                        return;
                    }

                    //ロックしていないならデータを入力する
                    foreach ( var row in ugdRight.Rows )
                    {
                        row.Cells[keyword].Value = keyWord;
                    }
                }
                else
                {
                    //すべてロックされている場合は無効とする
                    if ( IsAllKyokaDataLock(copyKyokaLockData) ) return;

                    //キーワードチェック
                    if (!isYouroku(ugdRight.ActiveCell.Column))
                    {
                        ShowNotifyErrorMessage("この操作は無効です" + "\n" + "要録以外の内容を変更することはできません");
                        return;
                    }

                    // Row fill: in the active row, each HYOKA_ or HANTEI_ cell that is editable at
                    // both column and cell level gets the evaluation or grade word for its column
                    // type.
                    foreach ( var col in ugdRight.ActiveRow.Cells )
                    {
                        if ( col.Column.Key.Contains( "HYOKA_" ) || col.Column.Key.Contains( "HANTEI_" ) )
                        {
                            if ( col.Column.CellActivation == Activation.AllowEdit && col.Activation == Activation.AllowEdit )
                            {
                                if ( col.Column.Key.Contains( "HYOKA_" ) )
                                {
                                    keyWord = Constants.HYOKA_TYPE_NAME[isHanteiNum];
                                }
                                else
                                {
                                    keyWord = Constants.HANTEI_TYPE_NAME[isHanteiNum];
                                }
                                col.Value = keyWord;
                            }
                        }
                    }
                }
            }

            // 空欄を「B」「2」で埋めるボタン
            if ( ( (NaviEventArgs)e ).eventCommand == 54 )
            {
                // Commands 54, 55, 21 and 19 below each do nothing when every subject is locked.
                // Otherwise each one hands off to the matching bulk helper.
                if ( IsAllKyokaDataLock(copyKyokaLockData) ) return;

                this._PutDataFromEmpty("B", "2");
                // ReChangeFontColorOfABC recolours every evaluation and grade cell after the bulk
                // fill.
                this.ReChangeFontColorOfABC(this.ugdRight);
            }

            // 「B」「2」を空欄に戻すボタン
            if ( ( (NaviEventArgs)e ).eventCommand == 55 )
            {
                if ( IsAllKyokaDataLock(copyKyokaLockData) ) return;

                this._PutDataToEmpty();
            }

            // 得点からｺﾋﾟｰﾎﾞﾀﾝ
            if ( ( (NaviEventArgs)e ).eventCommand == 21 )
            {
                if ( IsAllKyokaDataLock(copyKyokaLockData) ) return;

                this._CopyDataScoreToHyoka();
                this.ReChangeFontColorOfABC(this.ugdRight);
            }

            // 全てをクリアするﾀﾞｲｱﾛｸﾞ
            if ( ( (NaviEventArgs)e ).eventCommand == 19 )
            {
                if ( IsAllKyokaDataLock(copyKyokaLockData) ) return;

                this._ClearAllHyokaData();
            }

            // 自動集計
            if ( ( (NaviEventArgs)e ).eventCommand == (int)RIGHTNAVI_HYOKA_EVENT_TYPE.DO_RECALC )
            {
                // With both automatic modes active, youroku evaluations are recalculated first and
                // grades second, so the grades see the new evaluations. The completeness flag is
                // read whether or not the user confirmed.
                if ( this._CurrentSettingValues.IsAutoHyoteiOfYouroku && this._CurrentSettingValues.IsDispHyotei &&
                     this._CurrentSettingValues.IsAutoYourokuHyoka && this._CurrentSettingValues.DispGakkiAll == DISP_GAKKI_ALL.GAKKI_ALL )
                {
                    if ( ShowYesNoMessage( "すべての評定及び要録評価を自動計算しますが、" + Environment.NewLine + "よろしいでしょうか？" ) )
                    {
                        SetteiAutoYourokuHyokaLogic.SetAutoReCalcOfYourokuHyokaValue(ugdRight, _kyokaHasKantenData, _yourokuHyokaKijyunData, this._CurrentSettingValues);
                        SetteiAutoHyoteiLogic.SetAutoReCalcOfHyoteiValue(ugdRight, _kyokaHasKantenData, _hyoteiKijyunData, this._CurrentSettingValues);
                    }

                    if (!SetteiAutoYourokuHyokaLogic.IsCompleteAutoCalcOfYourokuHyoka)
                    {
                        this.ShowNotifyErrorMessage(__IS_NOT_COMPLETE_AUTO_CALC_OF_YOUROKU);
                    }
                }
                else if ( this._CurrentSettingValues.IsAutoHyoteiOfYouroku && this._CurrentSettingValues.IsDispHyotei )
                {
                    if ( ShowYesNoMessage( "すべての評定を自動計算しますが、" + Environment.NewLine + "よろしいでしょうか？" ) )
                    {
                        SetteiAutoHyoteiLogic.SetAutoReCalcOfHyoteiValue(ugdRight, _kyokaHasKantenData, _hyoteiKijyunData, this._CurrentSettingValues);
                    }
                }
                else if ( this._CurrentSettingValues.IsAutoYourokuHyoka && this._CurrentSettingValues.DispGakkiAll == DISP_GAKKI_ALL.GAKKI_ALL )
                {
                    if ( ShowYesNoMessage( "すべての要録評価を自動計算しますが、" + Environment.NewLine + "よろしいでしょうか？" ) )
                    {
                        SetteiAutoYourokuHyokaLogic.SetAutoReCalcOfYourokuHyokaValue(ugdRight, _kyokaHasKantenData, _yourokuHyokaKijyunData, this._CurrentSettingValues);
                    }

                    if (!SetteiAutoYourokuHyokaLogic.IsCompleteAutoCalcOfYourokuHyoka)
                    {
                        this.ShowNotifyErrorMessage(__IS_NOT_COMPLETE_AUTO_CALC_OF_YOUROKU);
                    }
                }
            }

            // 自動設定画面からの戻るﾎﾞﾀﾝイベント
            if ( ( (NaviEventArgs)e ).eventCommand == 107 )
            {
                // なにかしらの入力画面で入力中の場合、保存確認ﾀﾞｲｱﾛｸﾞを表示
                if ( IsEdit )
                {
                    // Return from an automatic settings page. Unsaved edits can be saved first,
                    // and a failed save stops before the grid is rebuilt; declining clears the
                    // edited state. The grid is then rebuilt and reloaded so the new settings
                    // show.
                    if (ShowYesNoMessage("データが変更されております。保存しますか？"))
                    {
                        // 保存失敗
                        if (!SaveData(false))
                        {
                            return;
                        }
                    }
                    else
                    {
                        this.IsEdit = false;
                    }
                }

                SetupGrid();//データ表示設定のため
                LoadGridData();//このままだと活動内容などが初期化されているため戻るボタンでも再描画
            }

            // 印刷
            if ( ( (NaviEventArgs)e ).eventCommand == (int)RIGHTNAVI_COMMON_EVENT_TYPE.PRINT && !IsNotEntryJido() )
            {
                // 設定画面表示中に保存処理確認ﾀﾞｲｱﾛｸﾞを表示
                if (IsEdit && ShowYesNoMessage("データが変更されております。保存しますか？") && !SaveData(false))
                {
                    // Printing stops only when the user agrees to save and the save fails.
                    // Declining the save goes straight on to printing.
                    return;
                }

                //先に印刷用にデータを作成しておく
                PrintLoadData();
                // The print table is built by PrintLoadData just before this, from the cached
                // source lists rather than from _dtGakusyuData.
                Printout();
            }

            // ＡＢＣ入力
            if ( ((NaviEventArgs)e).eventCommand == (int)RIGHTNAVI_COMMON_EVENT_TYPE.SOFT_KEYBORD )
            {
                // The soft keyboard opens in alphabet mode offering down and right cursor
                // movement. SendSoftKeybordParams then passes it the active cell's student and
                // viewpoint names.
                var cursor = new CURSOR_MOVE[]{CURSOR_MOVE.DOWN, CURSOR_MOVE.RIGHT};
                base.ShowSoftKeyWindow(SOFTKEYBORD_MODE.ALPHABET, false, cursor);//ＡＢＣ入力ｳｨﾝﾄﾞｳを表示
                SendSoftKeybordParams(ugdRight);
            }

            // Excel出力
            if ( ( (NaviEventArgs)e ).eventCommand == (int)RIGHTNAVI_COMMON_EVENT_TYPE.EXCEL && !IsNotEntryJido() )
            {
                this.ExcelOutPut();
            }

            // 校務連携用ﾌｧｲﾙ出力
            if ( ( (NaviEventArgs)e ).eventCommand == (int)RIGHTNAVI_COMMON_EVENT_TYPE.KOUMU_RENKEI && !IsNotEntryJido() )
            {
                this.ExcelOutPutForKoumuRenkei();
            }
            // 画面のｾｯﾄ
            UpdataAggregateGrid();
        }
        #endregion
        #region Grid Event
        /// <summary>
        /// Gridの初期化時に発火 親の親のメソッドをオーバーライド
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void ugd_InitializeRow(object sender, InitializeRowEventArgs e)
        {
            // On first initialization, every data cell outside HEAD, TOKUTEN and youroku (_99)
            // columns is recoloured and its column made read-only.
            if (!e.ReInitialize)
            {
                //同じセルに対し、文字色を変えないようにする。
                foreach (var cell in e.Row.Cells)
                {
                    //条件：「教科か教科年間時数か要録の列では無い」
                    if (!cell.Column.Key.StartsWith("HEAD") && !cell.Column.Key.StartsWith("TOKUTEN") && !cell.Column.Key.EndsWith("_99"))
                    {
                        ChangeFontColorOfABC(cell);
                        cell.Column.CellActivation = Activation.NoEdit;
                    }
                }
            }

            // On every initialization, youroku HYOKA and HANTEI cells are made editable at cell
            // level, while their column's activation follows the subject lock through
            // IsKyokaLockCell.
            foreach (var cell in e.Row.Cells)
            {
                //条件：「ヘッダでは無い」、「要録の列である」
                if (!cell.Column.Key.StartsWith("HEAD") & cell.Column.Key.EndsWith("_99"))
                {
                    //HYOKAかHANTEIを含んでいる
                    if (cell.Column.Key.Contains("HYOKA") || cell.Column.Key.Contains("HANTEI"))
                    {
                        cell.Activation = Activation.AllowEdit;
                        //常にエディット、ロック配下も確認
                        cell.Column.CellActivation = (IsKyokaLockCell(cell, copyKyokaLockData)) ? Activation.NoEdit : Activation.AllowEdit;
                        ChangeFontColorOfABC(cell);
                    }
                }
            }
        }

        /// <summary>
        /// 入力可能なセルをクリックした時に発火
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void ugdRight_Enter(object sender, EventArgs e)
        {
            try
            {
                var grid = ugdRight;
                // Entering the grid with no active cell activates the first cell of the first row,
                // so the key and soft keyboard handlers have a cell to work on.
                if (0 < this.ugdRight.Rows.Count && grid.ActiveCell == null)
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
        /// セルをダブルクリックしたときに発火
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void ugd_DoubleClickCell(object sender, DoubleClickCellEventArgs e)
        {
            try
            {
                // Empty cells are ignored. After the lock and youroku checks, the cell's text goes
                // to GetRepeatWord, flagged true for HYOKA_ columns and false for HANTEI_ columns,
                // and the returned word replaces the value.
                if (e.Cell.Value == null) return;

                //学期ロック確認
                if ( CheckIsKyokaDataLockOfGakki(ugdRight , copyKyokaLockData) )
                {
                    return;
                }

                if (!isYouroku(ugdRight.ActiveCell.Column))
                {
                    ShowNotifyErrorMessage("この操作は無効です" + "\n" + "要録以外の内容を変更することはできません");
                    return;
                }
                //変数宣言
                string word = "";
                //もし文字列が「評価」行の中にあった場合の処理
                if (e.Cell.Column.Key.StartsWith("HYOKA_"))
                {
                    string v = e.Cell.Value.ToNullOrString(true); ;
                    word = HyokaGakusyuYourokuLogic.GetRepeatWord(v, true, this._CurrentSettingValues);
                    //対象セルにかえす
                    e.Cell.Value = word;
                }
                if (e.Cell.Column.Key.StartsWith("HANTEI_"))
                {
                    string v = e.Cell.Value.ToNullOrString(true); ;
                    word = HyokaGakusyuYourokuLogic.GetRepeatWord(v, false, this._CurrentSettingValues);
                    //対象セルにかえす
                    e.Cell.Value = word;
                }

                UpdataAggregateGrid();
            }
            catch (Exception ex)
            {
                LoggerWrap.Error(ex.Message, ex.StackTrace);
                ShowExceptionMessage(ex);
            }
        }

        /// <summary>
        /// KeyPressイベント
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void ugd_KeyPress(object sender, KeyPressEventArgs e)
        {
            var grid = (UltraGrid)sender;
            try
            {
                // Handling, in order: no active cell, a key equal to TOKUTEN_ or a hidden cell
                // returns at once. Enter moves the cursor; letters, digits, minus and slash are
                // converted and entered; other control keys pass to the grid; anything else is
                // swallowed.
                if (grid.ActiveCell == null)
                {
                    return;
                }

                //条件：「得点欄である」、「非表示でない」
                string[] strArrayBetonLastIndexCount = { "TOKUTEN_" };
                if (strArrayBetonLastIndexCount.Contains(grid.ActiveCell.Column.Key) || grid.ActiveCell.Hidden)
                {
                    return;
                }
                
                // [Enter]ﾎﾞﾀﾝの場合は移動
                if ( e.KeyChar == '\r' )
                {
                    _MoveCursor();
                }
                // 文字数と数値、「-」、「/」が入力された場合は入力を決定
                else if ( Char.IsLetterOrDigit( e.KeyChar ) || (new[] {'-', '/'}).Contains( e.KeyChar ) )
                {
                    //ロック判定
                    if ( CheckIsKyokaDataLockOfGakki(ugdRight, copyKyokaLockData) )
                    {
                        return;
                    }

                    if (!isYouroku(grid.ActiveCell.Column))
                    {
                        ShowNotifyErrorMessage("この操作は無効です" + "\n" + "要録以外の内容を変更することはできません");
                        return;
                    }

                    //変数宣言 
                    string word = null;
                    // hanteiFlg is true for HYOKA_ columns. GetWordToValue returns the stored word
                    // for the key, or null when the key is not allowed, in which case the
                    // validation message is shown and the key swallowed.
                    var hanteiFlg = grid.ActiveCell.Column.Key.Contains("HYOKA_");
                    word = HyokaGakusyuYourokuLogic.GetWordToValue(e.KeyChar, hanteiFlg, this._CurrentSettingValues);

                    //変数から値を取り出して確定される前の場合は処理しない
                    if ( word != null )
                    {
                        //編集モード判定
                        if ( base.IsKeyPressCanEnterEditMode(grid, e) )
                        {
                            //複数セル選択中かどうか
                            this._isCellSelectMulti = grid.Selected.Cells.Count > 1;
                            // With several cells selected, the editable ones are remembered in
                            // selectedCells. ugdRight_AfterExitEditMode later copies the entered
                            // value into them.
                            if ( this._isCellSelectMulti )
                            {
                                foreach ( UltraGridCell cell in grid.Selected.Cells )
                                {
                                    //入力可能なセルのみ
                                    if ( cell.Activation == Activation.AllowEdit )
                                    {
                                        this.selectedCells.Add( cell );//リストに保持
                                    }
                                }
                            }

                            base.DoEnterEditMode(grid, e);
                        }

                        // The word is entered in upper case before _MoveCursor moves on to the
                        // next cell.
                        base.DoInputCellValue(grid, word.ToUpper());//この段階で文字列数が入力制限されている可能性がある。
                        _MoveCursor();

                        // After the move, ActiveCell is the next cell. When its value is not null,
                        // the key is marked handled in both branches.
                        if ( grid.ActiveCell.Value != null )
                        {
                            //キーは全て阻止し，別で値を確定させる
                            if ( string.IsNullOrEmpty(grid.ActiveCell.Value.ToString()) )
                            {
                                e.Handled = true;
                            }
                            else
                            {
                                e.Handled = true;
                                //文字列が入力制限をかけられていた場合は空文字で返す
                                grid.ActiveCell.Value = grid.ActiveCell.Value;
                            }
                        }
                        
                        UpdataAggregateGrid();
                    }
                    else
                    {
                        this.ShowNotifyErrorMessage(HyokaGakusyuYourokuLogic.GetMessageOfValidation(this._CurrentSettingValues));
                        e.Handled = true;
                    }
                }
                // BackSpaceはなにもしない
                else if ( Char.IsControl( e.KeyChar ) )
                {
                    // Backspace and other control characters are left to the grid.
                    return;
                }
                else
                {
                    e.Handled = true;
                }
            }
            catch (Exception ex)
            {
                LoggerWrap.Warning(ex.Message, ex.StackTrace);
            }
        }

        /// <summary>
        /// KeyDownイベント
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void ugd_KeyDown(object sender, KeyEventArgs e)
        {
            try
            {
                UltraGrid grid = (UltraGrid)sender;
                if (grid.ActiveCell == null)
                {
                    return;
                }

                // The base cursor-key handling runs first for every key. The shortcuts then select
                // all, copy, paste or delete, with paste and delete refused for locked subjects
                // and non-youroku columns. Ctrl+Y and Ctrl+Z only recompute totals, and Ctrl+B, W
                // and X match with no action.
                base.SetActionCursorKeyOfGrid(grid, e);

                switch (e.KeyData)
                {
                    case Keys.A | Keys.Control://コントロールAキーが押されたとき
                        this.SelectCellAllOfGrid(grid);
                        this._isKeyPressOnCtrlKey = true;
                        e.Handled = true;
                        break;
                    case Keys.C | Keys.Control://コントロールCキーが押されたとき
                        this.CopyMultiSelectedCellsOfGrid(grid);
                        this._isKeyPressOnCtrlKey = true;
                        e.Handled = true;
                        break;
                    case Keys.V | Keys.Control://コントロールVキーが押されたとき
                        //ロック判定
                        if ( CheckIsKyokaDataLockOfGakki(ugdRight, copyKyokaLockData) )
                        {
                            return;
                        }
                        //要録確認 
                        if (!isYouroku(grid.ActiveCell.Column))
                        {
                            ShowNotifyErrorMessage("この操作は無効です" + "\n" + "要録以外の内容を変更することはできません");
                            return;
                        }
                        this.PastMultiSelectedCellsOfGrid(grid, null);
                        this._isKeyPressOnCtrlKey = true;
                        this.UpdataAggregateGrid();
                        e.Handled = true;
                        break;
                    case Keys.Y | Keys.Control://コントロールYキーが押されたとき
                        this.UpdataAggregateGrid();
                        break;
                    case Keys.Z | Keys.Control://コントロールZキーが押されたとき
                        this.UpdataAggregateGrid();
                        break;

                    case Keys.Delete://ｷｰﾎﾞｰﾄﾞのdleteが押された時
                        //ロック判定
                        if ( CheckIsKyokaDataLockOfGakki(ugdRight, copyKyokaLockData) ) return;

                        if (!isYouroku(grid.ActiveCell.Column))
                        {
                            ShowNotifyErrorMessage("この操作は無効です" + "\n" + "要録以外の内容を変更することはできません");
                            return;
                        }
                        this.DeleteMultiSelectedCellsOfGrid(grid);
                        this.UpdataAggregateGrid();
                        e.Handled = true;
                        break;
                    case Keys.B | Keys.Control://コントロールBキーが押されたとき
                        break;
                    case Keys.W | Keys.Control://コントロールWキーが押されたとき
                        break;
                    case Keys.X | Keys.Control://コントロールXキーが押されたとき
                        break;
                }
            }
            catch (Exception ex)
            {
                LoggerWrap.Error(ex.Message, ex.StackTrace);
            }
        }
        /// <summary>
        /// カーソルの移動先を確定させる処理
        /// </summary>
        private void _MoveCursor()
        {
            UltraGrid grid = ugdRight;
            //行
            int colStartIndex = 0;
            // rowCount holds the last row index, so 30 rows give 29.
            int rowCount = grid.Rows.Count() - 1;  // Indexは、「0～」なので、配列の個数から１引く
            //列
            var rowStartIndex = 0;
            var currentColIndex = grid.ActiveCell.Column.Index;
            var columns = base.GetColumnsCollectionArray(grid.DisplayLayout.Bands[0].Columns);
            // Candidate columns exclude label-only and HEAD_ columns. colCount starts at the last
            // index and steps past trailing hidden columns to the rightmost visible one: 10
            // columns with the last two hidden give 7. Index 0 itself is never tested.
            var columnsArray = columns.Where(q => q.RowLayoutColumnInfo.LabelPosition != LabelPosition.LabelOnly
                                                 && !q.Key.StartsWith("HEAD_")).ToArray();
            //非表示であるカラムを除くマイナスする
            int colCount = columnsArray.Count() - 1;  //         columnsArray.Count()=カラムの個数 -1
            for (var i = colCount; i > 0; i--)//一番右端の非表示カラムがわからないため，ループ
            {
                if (!columnsArray[i].Hidden)
                {
                    break;
                }
                colCount--;
            }

            var passMode = this._CurrentSettingValues.CursorMove;
            grid.ActiveCell = base.GetNextMoveCell(
                grid,
                colStartIndex,
                rowCount,
                rowStartIndex,
                colCount,
                passMode);

            // 次のセルへ移動
            if (grid.ActiveCell == null)
            {
                // When GetNextMoveCell returns no cell, a tab action moves to the next cell
                // instead.
                grid.PerformAction(UltraGridAction.NextCellByTab, false, false);
            }

            // ｾﾙの選択処理
            grid.PerformAction(UltraGridAction.EnterEditMode, false, false);

            // A move to a lower column index means the cursor went back to an earlier column, so
            // the column scroll is reset to the left edge.
            if (grid.ActiveCell.Column.Index < currentColIndex)
            {
                //スクロールを左にしないと，タブキーで項目の左に行った時に，スクロールされないため，動かす．
                grid.ActiveColScrollRegion.Position = 0;
            }
        }

        /// <summary>
        /// Gridにフォーカスが当たった際に発火
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        protected override void ugdRight_AfterCellActivate(object sender, EventArgs e)
        {
            try
            {
                var grid = (UltraGrid)sender;
                if (grid.ActiveCell != null)
                {
                    // When the soft keyboard is open, it is told about the new cell before the
                    // base handler runs.
                    SendSoftKeybordParams(grid);
                }
            }
            catch (Exception ex)
            {
                LoggerWrap.Warning(ex.Message, ex.StackTrace);
            }

            base.ugdRight_AfterCellActivate(sender, e);
        }

        /// <summary>
        /// SoftKeybordにセルの情報を送る
        /// </summary>
        private void SendSoftKeybordParams(UltraGrid grid)
        {
            if (_softKeyWindow != null)
            {
                // 判定種別を取得
                if (!this.SetInitialCellPosition(grid, "HYOKA_"))
                {
                    return;
                }

                //自動制御欄の取得
                int jidoCd = int.Parse(grid.ActiveCell.Row.Cells["JIDO_CD"].Text);
                // JIDO_CD in the row identifies the student in the cached list. When the student
                // is found, the name-and-number text becomes the keyboard's student label.
                var jidoData = GetCacheOfJidoData.Where(q => q.JIDO_CD == jidoCd).FirstOrDefault();
                if (jidoData != null)
                {
                    _softKeyWindow.SetJidoName(jidoData.JIDO_NAME_BANGO);
                }

                // 観点名ではなく，「評価」をﾀｲﾄﾙに設定
                string kantenOrHyoka = "";

                var tag = grid.ActiveCell.Column.Key;
                if (tag.StartsWith("HYOKA_") || tag.StartsWith("TOKUTEN_"))
                {
                    // For four-part HYOKA_ and TOKUTEN_ keys, the subject and viewpoint parts look
                    // up the viewpoint name, so HYOKA_3_1_99 uses subject 3 and viewpoint 1.
                    // HANTEI_ columns show the shared Evaluation caption instead.
                    var columnKeys = grid.ActiveCell.Column.Key.Split('_');
                    if (columnKeys.Count() == NumberOfConstitution)//キーが4つか確認
                    {
                        int kyokaCd = int.Parse(columnKeys[1]);//教科コード取得
                        int kantenCd = int.Parse(columnKeys[2]);//観点コード取得
                        var datarow = GetCacheOfKantenMaster.FirstOrDefault(q => q.KYOKA_CD == kyokaCd && q.KANTEN_CD == kantenCd);//観点名取得
                        if (datarow != null)
                        {
                            kantenOrHyoka = datarow.KANTEN_NAME;
                        }
                    }
                }
                else if (grid.ActiveCell.Column.Key.StartsWith("HANTEI_"))
                {
                    kantenOrHyoka = HyokaGakusyuBaseForExcelOutput.Evaluation;
                }

                _softKeyWindow.SetKantenName(kantenOrHyoka);



            }
        }

        /// <summary>
        /// 入力を確定させるたび実行され、値がnullじゃない場合は変更状態とする
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void ugdRight_AfterCellUpdate(object sender, CellEventArgs e)
        {
            // 各GRIDの共通
            if (!e.Cell.Column.Key.StartsWith("HEAD_"))
            {
                // Edits outside HEAD_ columns mark the screen edited when the text differs from
                // the original value. With automatic youroku grades on, a HYOKA_ change
                // recalculates the grade from that cell, while HANTEI changes only mark the edit,
                // so typed grades stay as typed.
                if (e.Cell.Value.ToString() != e.Cell.OriginalValue.ToString())
                {
                    IsEdit = true;
                }

                //自動評定をチェックしている場合のみ関数を実行
                if (this._CurrentSettingValues.IsAutoHyoteiOfYouroku)
                {
                    //カラム名に評定が付いていた場合には計算処理を実行しない（変更状態にのみ）
                    if (e.Cell.Column.Key.StartsWith("HANTEI"))
                    {
                        IsEdit = true;
                        return;
                    }
                    if (e.Cell.Column.Key.StartsWith("HYOKA_"))
                    {
                        this.SetteiAutoHyoteiLogic.SetAutoCalcOfHyoteiValue(e.Cell, this._hyoteiKijyunData, this._CurrentSettingValues);
                    }
                }
            }
        }

        /// <summary>
        /// 集計表のスクロールに上の表を合わせる
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        protected virtual void ugdRightB_AfterColRegionScroll(object sender, ColScrollRegionEventArgs e)
        {
            // The opposite handler is detached while the position is copied, so moving one grid
            // does not bounce back into this handler.
            ugdRight.AfterColRegionScroll -= ugdRight_AfterColRegionScroll;
            ugdRight.ActiveColScrollRegion.Position = e.ColScrollRegion.Position;
            ugdRight.Refresh();
            ugdRight.AfterColRegionScroll += ugdRight_AfterColRegionScroll;
        }

        protected virtual void ugdRight_AfterColRegionScroll(object sender, ColScrollRegionEventArgs e)
        {
            // Mirror of ugdRightB_AfterColRegionScroll: the upper grid's position is copied to the
            // totals grid with that grid's handler detached.
            ugdRightB.AfterColRegionScroll -= ugdRightB_AfterColRegionScroll;
            ugdRightB.ActiveColScrollRegion.Position = e.ColScrollRegion.Position;
            ugdRightB.Refresh();
            ugdRightB.AfterColRegionScroll += ugdRightB_AfterColRegionScroll;
        }

        /// <summary>
        /// カーソルが、
        /// 「得点」、
        /// 「評価」、
        /// 「評定」の列について該当した時に
        /// header縁色を変える処理。
        /// 文字列でのキーに対してこの判定を行っているため、定数として扱わせていただいた次第です
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void ugdRight_BeforeCellActivate(object sender, CancelableCellEventArgs e)
        {
            // Highlights the headers for the cell about to become active. For HYOKA_3_1_99 that is
            // KANTEN_NAME_3_1, its own header and HEAD_KYOKA_3; for HANTEI_3_99 it is
            // HEAD_HANTEI_3 and HEAD_KYOKA_3. Other part counts fall back to HEAD_SOGOKEI.
            if (e.Cell.Column.Key.StartsWith("TOKUTEN_") || e.Cell.Column.Key.StartsWith("HYOKA_") || e.Cell.Column.Key.StartsWith("HANTEI_"))
            {
                //何の列がオーバーしたかの判定をおこない、preKeyにセットする
                var keyArray = e.Cell.Column.Key.Split('_');
                var preKey = "HEAD_SOGOKEI";//「preKey」とはその列を含んだ教科のことを示している。初期値としてセットしている

                var selectRowIndex = e.Cell.Row.Index;

                //学習活動観点が属する教科に、カーソル上でのﾀﾞｲﾚｸﾄ
                if (keyArray.Count() == NumberOfConstitution)
                {
                    preKey = "HEAD_KYOKA_" + keyArray[1];
                    // 観点名の列
                    e.Cell.Band.Columns[string.Format("KANTEN_NAME_{0}_{1}", keyArray[1], keyArray[2])].Header.Appearance.BackColor = Constants.INPUT_SENTAKU_BACKCOLOR;

                    //「TOKUTEN_」である場合
                    if (e.Cell.Column.Key.StartsWith("TOKUTEN_"))
                    {
                        e.Cell.Band.Columns[string.Format("TOKUTEN_{0}_{1}_{2}", keyArray[1], keyArray[2], keyArray[3])].Header.Appearance.BackColor = Constants.INPUT_SENTAKU_BACKCOLOR;
                    }
                    //「HYOKA_」である場合
                    if (e.Cell.Column.Key.StartsWith("HYOKA_"))
                    {
                        e.Cell.Band.Columns[string.Format("HYOKA_{0}_{1}_{2}", keyArray[1], keyArray[2], keyArray[3])].Header.Appearance.BackColor = Constants.INPUT_SENTAKU_BACKCOLOR;
                    }
                }
                else if (keyArray.Count() == 3)
                {
                    //学期，教科
                    preKey = "HEAD_KYOKA_" + keyArray[1];
                    if (e.Cell.Column.Key.StartsWith("HANTEI_"))
                    {
                        e.Cell.Band.Columns["HEAD_HANTEI_" + keyArray[1]].Header.Appearance.BackColor = Constants.INPUT_SENTAKU_BACKCOLOR;
                    }
                }
                
                // 対象の列
                e.Cell.Band.Columns[preKey].Header.Appearance.BackColor = Constants.INPUT_SENTAKU_BACKCOLOR;
                // The cell's own header is marked too. The next two lines mark the student's
                // number and name cells in ugdLeft at the same row index, so both grids must keep
                // students in the same order.
                e.Cell.Column.Header.Appearance.BackColor = Constants.INPUT_SENTAKU_BACKCOLOR;

                // 対象の行
                ugdLeft.Rows[selectRowIndex].Cells["SYUSSEKI_BANGO"].Appearance.BackColor = Constants.INPUT_SENTAKU_BACKCOLOR;
                ugdLeft.Rows[selectRowIndex].Cells["JIDO_NAME"].Appearance.BackColor = Constants.INPUT_SENTAKU_BACKCOLOR;
            }

            // Any selection in the left grid is cleared on each activation.
            ugdLeft.Selected.Cells.Clear();
        }

        /// <summary>
        /// セル変更時に変更された行の背景色を初期状態に戻す 処理前
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void ugdRight_BeforeCellDeactivate(object sender, CancelEventArgs e)
        {
            // 判定種別を取得
            var target = ugdRight.ActiveCell.Column.Key;
            // Undoes the highlighting of ugdRight_BeforeCellActivate for the cell being left,
            // using the same key parsing and header names and resetting each back colour.
            if (target.StartsWith("TOKUTEN_") || target.StartsWith("HYOKA_") || target.StartsWith("HANTEI_"))
            {
                //判定HEADをリセット
                var keyArray = target.Split('_');
                var preKey = "HEAD_SOGOKEI";

                var selectRowIndex = ugdRight.ActiveCell.Row.Index;

                //活動、観点のダイクレト
                if (keyArray.Count() == NumberOfConstitution)
                {
                    preKey = "HEAD_KYOKA_" + keyArray[1];
                    ugdRight.DisplayLayout.Bands[0].Columns[string.Format("KANTEN_NAME_{0}_{1}", keyArray[1], keyArray[2])].Header.Appearance.ResetBackColor();

                    if (target.StartsWith("TOKUTEN_"))
                    {
                        ugdRight.DisplayLayout.Bands[0].Columns[string.Format("TOKUTEN_{0}_{1}_{2}", keyArray[1], keyArray[2], keyArray[3])].Header.Appearance.ResetBackColor();
                    }
                    if (target.StartsWith("HYOKA_"))
                    {
                        ugdRight.DisplayLayout.Bands[0].Columns[string.Format("HYOKA_{0}_{1}_{2}", keyArray[1], keyArray[2], keyArray[3])].Header.Appearance.ResetBackColor();
                    }
                }
                else if (keyArray.Count() == 3)
                {
                    preKey = "HEAD_KYOKA_" + keyArray[1];
                    if (target.StartsWith("HANTEI_"))
                    {
                        ugdRight.DisplayLayout.Bands[0].Columns["HEAD_HANTEI_" + keyArray[1]].Header.Appearance.ResetBackColor();
                    }
                }
                
                ugdRight.DisplayLayout.Bands[0].Columns[preKey].Header.Appearance.ResetBackColor();
                ugdRight.ActiveCell.Column.Header.Appearance.ResetBackColor();

                ugdLeft.Rows[selectRowIndex].Cells["SYUSSEKI_BANGO"].Appearance.ResetBackColor();
                ugdLeft.Rows[selectRowIndex].Cells["JIDO_NAME"].Appearance.ResetBackColor();
            }
        }
        #endregion
        #region ソフトキーボードを使った時のイベント

        private void OnSoftKeyEvent(string eventName,bool? value, int? score)
        {

            // Shared gate for the soft keyboard: the lock and youroku checks run once, then the
            // request is dispatched by name with cursor movement on. value and score are unboxed
            // only for the score request, the one caller that passes them.
            if (base.ugdRight == null)
            {
                return;
            }
            //ロック判定
            if ( CheckIsKyokaDataLockOfGakki(ugdRight, copyKyokaLockData) )
            {
                return;
            }

            if (!isYouroku(ugdRight.ActiveCell.Column))
            {
                ShowNotifyErrorMessage("この操作は無効です" + "\n" + "要録以外の内容を変更することはできません");
                return;
            }

            switch (eventName)
            {
                case "OnSoftKeyMaxScoreSetRequest":
                    this.SoftKeyMaxScoreSetRequest(true);
                    break;
                case "OnSoftKeyScoreClearRequest":
                    this.OnSoftKeyScoreClearRequest(true);
                    break;
                case "OnSoftKeyScoreSetRequest":
                    this.OnSoftKeyScoreSetRequest(true,(bool)value,(int)score);
                    break;
            }
            
            UpdataAggregateGrid();
        }


        /// <summary>
        /// ①すべての「入力値（◎○△×−、A～D）」に対してのイベント
        /// </summary>
        /// <param name="value"></param>
        /// <param name="score">押されたキー</param>
        protected override void OnSoftKeyScoreSetRequest(bool value, int score)
        {
            // The public overrides route through OnSoftKeyEvent so the lock and youroku checks
            // apply, and the totals are recomputed again on return.
            this.OnSoftKeyEvent("OnSoftKeyScoreSetRequest",value,score);
            UpdataAggregateGrid();
        }

        private void OnSoftKeyScoreSetRequest(bool moveCursor, bool value, int score)
        {
            try
            {
                if (ugdRight.ActiveRow == null || ugdRight.ActiveCell == null)
                {
                    ShowNotifyErrorMessage("入力欄を選択してください");//GRIDに選択肢がないとき
                    return;
                }

                //入力値が規約値にに入っているか判定処理
                if (_IsEffectiveGridActiveValue(ugdRight.ActiveCell, score.ToString(), true))
                {
                    // The pressed score is pasted as text into the selected cells only when it is
                    // an allowed value. The cursor then moves on when moveCursor is set.
                    PastMultiSelectedCellsOfGrid(ugdRight, score.ToString());//貼り付け処理

                    UpdataAggregateGrid();

                    if (moveCursor)
                    {
                        _MoveCursor();//セル移動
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
        /// ②「標準（「─と／」を含めた標準値）」を押した際のイベント
        /// </summary>
        protected override void OnSoftKeyMaxScoreSetRequest()
        {
            this.OnSoftKeyEvent("OnSoftKeyMaxScoreSetRequest", null,null);
            UpdataAggregateGrid();
        }

        private void SoftKeyMaxScoreSetRequest(bool moveCursor)
        {
            try
            {
                //値がNULLでないことが条件
                if (!_ValidGridFillSoftKeybord(ugdRight))
                {
                    return;
                }               
                var value = "A";
                PastMultiSelectedCellsOfGrid(ugdRight, value);                

                UpdataAggregateGrid();
                if (moveCursor)
                {
                    _MoveCursor();//セル移動
                }
                //変更状態にする
                IsEdit = true;
            }
            catch (Exception ex)
            {
                LoggerWrap.Error(ex.Message, ex.StackTrace);
                throw;
            }
        }


        /// <summary>
        /// ③「クリア」を押した際のイベント
        /// </summary>
        protected override void OnSoftKeyScoreClearRequest()
        {
            this.OnSoftKeyEvent("OnSoftKeyScoreClearRequest",null,null);
            UpdataAggregateGrid();
        }

        private void OnSoftKeyScoreClearRequest(bool moveCursor)
        {
            try
            {
                //値がNULLでないことが条件
                if (!_ValidGridFillSoftKeybord(ugdRight))
                {
                    return;
                }

                // Pasting an empty string clears the selected cells, then the edited state is set.
                PastMultiSelectedCellsOfGrid(ugdRight, "");//全ての値をクリアで貼り付け

                UpdataAggregateGrid();
                if (moveCursor)
                {
                    _MoveCursor();//ｾﾙ移動
                }
                //変更状態にする
                IsEdit = true;
            }
            catch (Exception ex)
            {
                LoggerWrap.Error(ex.Message, ex.StackTrace);
                throw;
            }
        }


        /// <summary>
        /// ④「欠席」を押した際のイベント
        /// </summary>
        protected override void OnSoftKeyAbsenteeSetRequest( bool enable )
        {
            // Absence input is not supported on this screen, so the button only shows a message.
            this.ShowNotifyErrorMessage("入力できないボタンです");
            UpdataAggregateGrid();
        }

        /// <summary>
        /// ⑤12段階SoftKeybord以外の「あ～か～」に対してのイベント
        /// </summary>
        protected override void OnSoftKeyGradeSetRequest(string grade)
        {
            if (ugdRight == null)
            {
                return;
            }

            //値がNULLでないことが条件
            if (ugdRight.ActiveRow == null || ugdRight.ActiveCell == null)
            {
                ShowNotifyErrorMessage("入力欄を選択してください");//GRIDに選択肢がないとき
                return;
            }

            this.OnSoftKeyGradeSetRequest(grade, true);
        }

        private void OnSoftKeyGradeSetRequest(string grade, bool singleCell)
        {
            try
            {
                if (ugdRight.ActiveRow == null || ugdRight.ActiveCell == null)
                {
                    ShowNotifyErrorMessage("入力欄を選択してください");//GRIDに選択肢がないとき
                    return;
                }

                // D and E are the fill and reset buttons: D fills blanks with B and 2, E clears B
                // and 2, and both are refused only when every subject is locked. Other grades go
                // through the lock and youroku checks and are converted to the column's letter or
                // digit before pasting.
                if (grade == "D" || grade == "E")
                {
                    if ( IsAllKyokaDataLock(copyKyokaLockData) ) return;

                    if (grade == "D")
                    {
                        _PutDataFromEmpty("B", "2");//空欄を「B」「2」で埋める
                    }
                    else
                    {
                        _PutDataToEmpty();//「B」「2」を空欄に戻す
                    }

                    ugdRight.PerformAction(UltraGridAction.EnterEditMode, false, false);
                }
                else
                {
                    //ロック判定
                    if ( CheckIsKyokaDataLockOfGakki(ugdRight, copyKyokaLockData) )
                    {
                        return;
                    }

                    if (!isYouroku(ugdRight.ActiveCell.Column))
                    {
                        ShowNotifyErrorMessage("この操作は無効です" + "\n" + "要録以外の内容を変更することはできません");
                        return;
                    }

                    //キーワードチェック
                    PastMultiSelectedCellsOfGrid(ugdRight, _ConvertValueOfSoftKeybord(ugdRight, grade));
                    if (singleCell)
                    {
                        _MoveCursor();
                    }
                }

                IsEdit = true;//変更状態にする
                UpdataAggregateGrid();
            }
            catch (Exception ex)
            {
                LoggerWrap.Error(ex.Message, ex.StackTrace);
                throw;
            }
        }

        /// <summary>
        /// カーソルの移動先を変更します。
        /// 左右に移動＝垂直、上下に移動＝水平です。
        /// (表示と入力方向が逆なだけでロジックに問題はありません）
        /// </summary>
        /// <param name="mode">移動方向</param>
        protected override void OnSoftKeyCursorSetRequest(CURSOR_MOVE mode)
        {
            // Only a radio button is checked here. InitializeControl reads rbtnMoveCursor_1 to set
            // CursorMove.
            switch (mode)
            {
                case CURSOR_MOVE.DOWN:
                    _rightNavi.rbtnMoveCursor_1.IsChecked = true;
                    break;
                case CURSOR_MOVE.RIGHT:
                    _rightNavi.rbtnMoveCursor2.IsChecked = true;
                    break;
                default:
                    try
                    {
                        this.ShowNotifyErrorMessage("利用できないボタンです");
                    }
                    catch (Exception ex)
                    {
                        LoggerWrap.Error(ex.Message, ex.StackTrace);
                        throw;
                    }
                    break;
            }
        }



        private string _ConvertValueOfSoftKeybord(UltraGrid grid, string value)
        {
            //ｴﾃﾞｨｯﾄｷｰがHYOKAを含んでいるかどうかのBoolean。固定値の設置場所を縮小できる
            bool hanteiFlag = grid.ActiveCell.Column.Key.Contains("HYOKA_") ? true : false;

            try
            {
                string res = null;
                // Letter, lower-case and digit forms are treated alike and converted to the
                // column's form. On a HYOKA_ column b, B and 2 all give B; elsewhere they give 2.
                // Anything else gives null.
                switch (value)
                {
                    case "a":
                    case "A":
                    case "3":
                        res = hanteiFlag ? "A" : "3";
                        break;
                    case "b":
                    case "B":
                    case "2":
                        res = hanteiFlag ? "B" : "2";
                        break;
                    //「Ｃ」と「c」と「1」については同様のメソッドタグを付けておくことで、
                    //キーが入力された際に反応するためわかりやすく知らせることを念頭に置く
                    case "c":
                    case "C":
                    case "1":
                        res = hanteiFlag ? "C" : "1";
                        break;
                }

                return res;
            }
            catch (Exception ex)
            {
                LoggerWrap.Error(ex.Message, ex.StackTrace);
                throw;
            }
        }

        /// <summary>
        /// 各ボタンを押されたとき著じＡＢＣ入力ボタンの値を渡すメソッド
        /// </summary>
        /// <param name="grid"></param>
        /// <returns></returns>
        private bool _ValidGridFillSoftKeybord(UltraGrid grid)
        {
            if (grid == null)
            {
                return false;
            }

            // Needs an active row and a visible active cell. Otherwise the user is asked to select
            // an input cell and the request stops.
            if (grid.ActiveRow == null || grid.ActiveCell == null || grid.ActiveCell.Column.Hidden)
            {
                ShowNotifyErrorMessage("入力欄を選択してください");
                return false;
            }

            return true;
        }
        #endregion

        #region Private 印刷系メソッド
        /// <summary>
        /// プレビュー表示
        /// </summary>
        /// <param name="PageSettings"></param>
        /// <param name="IsReduce"></param>
        /// <returns></returns>
        private SectionDocument PreviewPrint(System.Drawing.Printing.PageSettings PageSettings, bool IsReduce)
        {
            FrmProgress shinkukProgress = null;

            SectionDocument ardoc = null;

            try
            {
                // 処理中メッセージを表示
                shinkukProgress = new FrmProgress();
                // A progress window stays up while the report is built. In finally it is closed
                // and disposed, each step in its own try, so a failure in one does not skip the
                // other.
                shinkukProgress.Show();
                shinkukProgress.Refresh();
 
                var rep = new RptHyokaGakusyuYourokuItiran();

                // Per-student totals are recomputed on the print table before it becomes the
                // report's data source. Per-viewpoint totals and the subject list feed the report
                // header.
                this.HyokaGakusyuYourokuItiranLogic.ReTotalCountEachOfJido(this._dtGakusyuDataForPrint);
                
                rep.DataSource = this._dtGakusyuDataForPrint;
                var countEachOfKanten = this.HyokaGakusyuYourokuItiranLogic.GetTotalCountEachOfKanten(this._dtGakusyuDataForPrint);
                rep.PageType = PageInputType.ITIRAN;
                rep.TitleName = HyokaGakusyuBaseForExcelOutput.Title;

                rep.MakeHeaderDetailObject(this._kyokaHasKantenData, countEachOfKanten, this._CurrentSettingValues, this._quatetoCache);
     
                    

                // 印刷条件設定
                if (PageSettings != null)
                {
                    // Page settings from the print dialog are applied when given. The top and
                    // bottom margins are set afterwards, so these values replace theirs.
                    base.SetPageSettings(rep, PageSettings);
                }
                // 余白を明示的に指定
                rep.PageSettings.Margins.Top = 0.5f;
                rep.PageSettings.Margins.Bottom = 0.25f;

                // 縮小印刷の場合は、印刷紙に合わせて印刷結果を縮小
                if (IsReduce)
                {
                    // Reduced printing fits the report to A3 paper.
                    this.SetIsReduce(rep, PRINT_PAPER_SIZE.A3SIZE);
                }

                rep.Run();
                ardoc = rep.Document;

            }
            catch (ApplicationException ex)
            {
                // Errors are logged and the method returns null, which callers pass on as the
                // document.
                LoggerWrap.Error(ex.Message, ex.StackTrace);
            }
            catch (Exception ex)
            {
                LoggerWrap.Warning(ex.Message, ex.StackTrace);
            }
            finally
            {
                if (shinkukProgress != null)
                {
                    try
                    {
                        shinkukProgress.Close();
                    }
                    catch (Exception ex)
                    {
                        LoggerWrap.Error(ex.Message, ex.StackTrace);
                    }

                    try
                    {
                        shinkukProgress.Dispose();
                    }
                    catch (Exception ex)
                    {
                        LoggerWrap.Error(ex.Message, ex.StackTrace);
                    }
                }
            }
            return ardoc;
        }



        private DataTable DataRowsToDataTable(DataTable srcDt, DataRow[] rows)
        {
            // Clone copies the table's schema without rows, and ImportRow then copies each given
            // row into the new table.
            var newDt = srcDt.Clone();

            var buf = newDt.NewRow();

            foreach (DataRow row in rows)
            {
                newDt.ImportRow(row);
            }
            return newDt;
        }


        /// <summary>
        /// 印刷確認PDF保存イベント
        /// </summary>
        /// <param name="pageSettings"></param>
        /// <returns></returns>
        private SectionDocument ReportPrintRequest(System.Drawing.Printing.PageSettings pageSettings, bool isPreview, bool isReduce)
        {
            // Callback for the print form: builds the document with the chosen page settings and
            // reduction, and shows it in the preview viewer when isPreview is set.
            var doc = PreviewPrint(pageSettings, isReduce);
            if (isPreview)
            {
                CreatePreviewViewerDocument(doc);
            }
            return doc;
        }


        /// <summary>
        /// 印刷
        /// </summary>
        private void Printout()
        {
            GetPreview();
            _CurrentSettingValues.PrintTestInfo = GetClassName + "／";

            using (FrmNonePrintRangePage frm = new FrmNonePrintRangePage())
            {
                frm.QuatetoCache = this._quatetoCache;

                PrintCustomInfo.PdfSaveName = this.TitleName;
                frm.PrintCustomInfo = this.PrintCustomInfo;
                frm.PreviewCloseMode = false;
                // The form opens with a document built without page settings or reduction. Later
                // print or preview requests from the form come back through ReportPrintRequest.
                frm.ARDocument = PreviewPrint(null, false);
                frm.ReportPrintRequest += ReportPrintRequest;
                frm.MyPrintDialog = _PrintDialog;
                frm.ShowDialog();
            }
        }

        #endregion

        #region フィールド編集可能切り替え系
        /// <summary>
        /// 移動の際、複数選択のリストで値を更新後に、値をもとどおりにしておきます
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        protected void ugdRight_AfterExitEditMode(object sender, EventArgs e)
        {
            // After a multi-cell entry ends, each remembered editable cell gets the active cell's
            // value if it is valid, or null otherwise. The list is then replaced and the flag
            // cleared, so the next entry starts fresh.
            if (_isCellSelectMulti)
            {
                var grid = (UltraGrid)sender;
                foreach (var cell in selectedCells)
                {
                    if (cell.Column.RowLayoutColumnInfo.LabelPosition != LabelPosition.LabelOnly)
                    {
                        //条件：「入力可能なカラムである」
                        if (cell.Column.CellActivation == Activation.AllowEdit)
                        {
                            // The cell is looked up again by row and column index in the sender
                            // grid, so the write goes to the cell now at that position.
                            var newCell = grid.Rows[cell.Row.Index].Cells[cell.Column.Index];
                            if (_IsEffectiveGridActiveValue(cell, grid.ActiveCell.Text, false))
                            {
                                newCell.SetValue(grid.ActiveCell.Value, true);
                                this.ChangeFontColorOfABC(newCell);
                            }
                            else
                            {
                                //値をNULL値で挿入する
                                newCell.SetValue(null, true);
                            }
                        }
                    }
                }
                selectedCells = new List<UltraGridCell>();
                this._isCellSelectMulti = false;
            }
        }
        #endregion

        #region ContextMenu
        /// <summary>
        ///  グリッドのコンテキストメニュー項目クリック時の処理
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        protected override void ContexMenuOfGrid_ItemClicked( object sender, ToolStripItemClickedEventArgs e ) {
            try
            {
                // Copy works on any cell. Paste and delete are refused for locked subjects and
                // non-youroku columns, and recompute totals afterwards. The menu is hidden in
                // finally in every case.
                if (this.ActiveGrid != null)
                {
                    var grid = this.ActiveGrid;
                    switch (e.ClickedItem.Name)
                    {
                        case "copy":
                            CopyMultiSelectedCellsOfGrid(grid);
                            break;
                        case "past":
                            //ロック判定
                            if ( CheckIsKyokaDataLockOfGakki(ugdRight, copyKyokaLockData) )
                            {
                                return;
                            }
                            if (!isYouroku(grid.ActiveCell.Column))
                            {
                                ShowNotifyErrorMessage("この操作は無効です" + "\n" + "要録以外の内容を変更することはできません");
                                return;
                            }
                            this.PastMultiSelectedCellsOfGrid(grid, null);
                            this.UpdataAggregateGrid();
                            break;
                        case "del":
                            //ロック判定
                            if ( CheckIsKyokaDataLockOfGakki(ugdRight, copyKyokaLockData) ) return;
                            if (!isYouroku(grid.ActiveCell.Column))
                            {
                                ShowNotifyErrorMessage("この操作は無効です" + "\n" + "要録以外の内容を変更することはできません");
                                return;
                            }
                            this.DeleteMultiSelectedCellsOfGrid(grid);
                            this.UpdataAggregateGrid();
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
                GridContextMenuStrip.Hide();
            }
        }

        protected override void SetCellPastData(UltraGrid grid, int row, UltraGridColumn column, string value)
        {
            // Called for each target cell when pasting. Rows past the end are skipped, as are
            // locked subjects and cells that do not allow editing.
            var colKey = column.Key;
            //下限を超えた時は処理を飛ばす
            if (grid.Rows.Count() <= row)
            {
                return;
            }
            var cell = grid.Rows[row].Cells[colKey];

            //ロック判定
            if (CheckIsKyokaDataLockOfGakki(ugdRight, copyKyokaLockData))
            {
                return;
            }

            if (cell.Activation != Activation.AllowEdit)
            {//trueなら抜ける。
                return;
            }

            // 評価判定
            if (cell.Column.Key.StartsWith("HYOKA_"))
            {
                // Evaluation columns take ABC form and grade columns 123 form before validation.
                // An invalid value or an accepted empty string is stored as null.
                value = ConvertValueTo123OrABC(value, DISP_KIGO_TYPE.ALPHABET_ABC);
            }
            // 評定判定
            else if (cell.Column.Key.StartsWith("HANTEI_"))
            {
                value = ConvertValueTo123OrABC(value, DISP_KIGO_TYPE.NUMERIC_123);
            }

            if (_IsEffectiveGridActiveValue(cell, value, false))
            {
                if (value == string.Empty)
                {
                    value = null;
                }
            }
            else
            {
                value = null;
            }

            cell.SetValue(value, true);
        }

        protected override void ReChangeFontColorOfABC(UltraGrid grid)
        {
            try
            {
                // 全ての行に対し
                var rowCount = grid.Rows.Count();
                // Recolours every HYOKA and HANTEI cell outside HEAD columns in all rows. The bulk
                // fill and score copy commands call it after writing.
                for (var i = 0; i < rowCount; i++)
                {
                    var row = grid.Rows[i];
                    // 全てのセルに対し
                    foreach (var cell in row.Cells)
                    {
                        // ヘッダ部を除く
                        if (!cell.Column.Key.StartsWith("HEAD"))
                        {
                            // 総合評価の文字色を変更できるように条件追加
                            if (cell.Column.Key.Contains("HYOKA") || cell.Column.Key.Contains("HANTEI"))
                            {
                                ChangeFontColorOfABC(cell);
                            }
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                LoggerWrap.Warning(ex.Message, ex.StackTrace);
            }
        }

        protected override List<UltraGridColumn> GetColmunsFilterSelectedCell(List<UltraGridColumn> colms)
        {
            // Copy and paste only consider visible evaluation and grade columns.
            return colms.Where(q => !q.Hidden && (q.Key.StartsWith("HYOKA_") || q.Key.StartsWith("HANTEI_"))).ToList();
        }

        protected override string GetConvertSelectedCellsToTSVData(UltraGrid grid, List<UltraGridColumn> condColmuns)
        {
            var res = "";

            try
            {
                var colCount = condColmuns.Count();
                var rowCount = GetRowIndexSelectedCells(grid);
                var minRow = base.GetRowMinIndexSelectedCells(grid);

                // cellType is the number of distinct column groups from getCountSplitColumns, and
                // it sets the width of each TSV row.
                var cellType = getCountSplitColumns(condColmuns);

                var cells = new List<UltraGridCell>();

                foreach (UltraGridCell cell in grid.Selected.Cells)
                {
                    if (condColmuns.FirstOrDefault(q => q.Key == cell.Column.Key) != null)
                    {
                        cells.Add(cell);
                    }
                }

                // Selected cells in those columns are laid out row by row, cellType per row, so
                // six cells over two columns give three rows. OrderBy is stable, so cells in one
                // row keep their selection order.
                var rowTimes = cells.Count / cellType;

                var results = new string[rowTimes, cellType];

                var row = 0;
                var col = 0;

                var ordeds = cells.OrderBy(i => i.Row.Index).ToList();
                foreach (var cell in ordeds)
                {
                    if (col == cellType)
                    {
                        col = 0;
                        row++;
                    }
                    var val = cell.Value != null ? cell.Value.ToString() : string.Empty;

                    results[row, col] = val;

                    col++;
                }

                var rows = new string[results.GetLength(0)];
                for (var r = 0; r < results.GetLength(0); r++)
                {
                    var items = new string[results.GetLength(1)];
                    for (var c = 0; c < results.GetLength(1); c++)
                    {
                        var value = results[r, c];
                        items[c] = value;
                    }

                    rows[r] = string.Join("\t", items);
                }
                // Fields are joined with tabs and rows with CRLF, the form _PasteExcelData splits
                // back apart.
                res = string.Join("\r\n", rows);
            }
            catch (Exception ex)
            {
                // Errors are logged and give an empty string, including a zero column count or a
                // cell count that is not a multiple of cellType.
                LoggerWrap.Warning(ex.Message, ex.StackTrace);
            }

            return res;
        }

        protected override List<UltraGridColumn> GetColumnsSelectedCells(UltraGrid grid)
        {
            List<UltraGridColumn> res = new List<UltraGridColumn>();

            try
            {
                // Collects each selected cell's column once, in the order first seen. An empty
                // selection makes Selected.Cells[0] throw, which is logged, and an empty list is
                // returned.
                var rowCount = grid.Selected.Cells[0].Row.Index;

                foreach (UltraGridCell cell in grid.Selected.Cells)
                {

                    var compRow = cell.Row.Index;

                    if (res.Count(q => q.Key == cell.Column.Key) <= 0)
                    {
                        res.Add(cell.Column);
                    }
                }
            }
            catch (Exception ex)
            {
                LoggerWrap.Warning(ex.Message, ex.StackTrace);
            }
            return res;
        }

        private int getCountSplitColumns(List<Infragistics.Win.UltraWinGrid.UltraGridColumn> columns)
        {
            List<string> gakkis = new List<string>();
            foreach (var col in columns)
            {
                // Columns are grouped by key without the term part: HYOKA_3_1_99 and HYOKA_3_1_2
                // both give HYOKA_3_1, and HANTEI_3_99 gives HANTEI_3. The number of distinct
                // groups is returned.
                var cols = col.Key.Split('_');
                var gakki = "";
                if (cols[0] != "HANTEI")
                {
                    gakki = cols[0] + "_" + cols[1] + "_" + cols[2];
                }
                else
                {
                    gakki = cols[0] + "_" + cols[1];
                }

                if (gakkis.IndexOf(gakki) < 0)
                {
                    gakkis.Add(gakki);
                }
            }

            return gakkis.Count();
        }
        /// <summary>
        /// 全体選択
        /// </summary>
        /// <param name="grid"></param>
        protected override void SelectCellAllOfGrid(UltraGrid grid)
        {
            try
            {
                // Collects every visible cell row by row, activates the last one, then adds them
                // all to the selection. This local list is separate from the selectedCells field
                // used for multi-cell entry.
                var selectedCells = new List<UltraGridCell>();

                var rowCount = grid.Rows.Count();

                for (int r = 0; r < rowCount; r++)
                {
                    foreach (UltraGridCell c in grid.Rows[r].Cells)
                    {
                        if (!c.Hidden)
                        {
                            selectedCells.Add(c);
                        }
                    }
                }

                if (selectedCells.Count > 0)
                {
                    selectedCells[(selectedCells.Count - 1)].Activate();
                }

                grid.Selected.Cells.AddRange(selectedCells.ToArray());
            }
            catch (Exception ex)
            {
                LoggerWrap.Warning(ex.Message, ex.StackTrace);

            }
        }
        #endregion

        #region コンポーネントデザイナで生成されたコード
        /// <summary>
        /// 必要なデザイン サポート メソッド - コード エディタを使って
        /// このメソッドの内容を修正しないでください。
        /// </summary>
        private IContainer components = null;

        /// <summary>
        ///リソースを解放し、またマネージ リソースがディスポーズされている場合のアンマネージ リソースを解放します。
        /// </summary>
        /// <param name="disposing">マネージ リソースをディスポーズする場合は true を指定し、その他の場合は false を指定します。</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }

            base.Dispose(disposing);
        }


        /// <summary>
        /// initializeComponent
        /// 
        /// </summary>
        private void InitializeComponent()
        {

            this.components = new System.ComponentModel.Container();
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
        }


        #endregion

        #region Local method
        /// <summary>
        /// 設定値の再取得
        /// </summary>
        private void ReloadCurrentSettingValues()
        {
            // Called on the save worker after the caches are reloaded, so the settings reflect the
            // saved state.
            this.SetCurrentSettingValues();
        }
        #endregion
    }
}
