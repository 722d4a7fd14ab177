/*
 * Runs the 学習の記録 list screen: a WinForms control whose right grid holds evaluation symbols in
 * HYOKA_ columns, grades in HANTEI_ columns and read-only scores in TOKUTEN_ columns, with student
 * numbers and names in a left grid and per-column totals in two bottom grids. Loading goes in a
 * fixed order: InitializeLoadData fetches settings, criteria, scores and lock records, SetupGrid
 * builds the columns and lock colours from them, and LoadGridData binds the rows to
 * _dtGakusyuData. Edits come from keys, double clicks, the mini keyboard, right-navi commands, the
 * context menu and clipboard paste. Most edit paths check the term lock and the per-subject locks
 * held in copyKyokaLockData before writing, and most end by rebuilding the totals through
 * UpdataAggregateGrid. SaveData writes the grid table and the subject lock copies to two databases
 * in parallel, and each side commits only when both writes succeeded.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Diagnostics;
using System.Drawing;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using System.Transactions;
using System.Windows.Forms;
using System.Xml.Linq;
using Infragistics.Win.UltraWinGrid;
using GrapeCity.ActiveReports;
using GrapeCity.ActiveReports.Document;
using quateto.Common.Controls;
using quateto.Common.Controls.Main;
using quateto.Common.Controls.Main.Navi;
using quateto.Common.Forms;
using quateto.Common.Misc;
using quateto.Settei.Logics;
using zaltaZo.Common.Utils;
using zaltaZo.Data;
using zaltaZo.Data.Enums;
using zaltaZo.Data.Constants;
using zaltaZo.Data.Entities;
using zaltaZo.Data.Models;
using zaltaZo.Base.Extensions;
using quateto.TsuchihyoInput.Controls.Main.Navi;
using quateto.TsuchihyoInput.Logics;
using quateto.TsuchihyoInput.Reports;
using Visibility = System.Windows.Visibility;

namespace quateto.TsuchihyoInput.Controls.Main.Sub
{
    /// <summary>
    /// 学習の記録の入力クラス
    /// </summary>
    public class HyokaGakusyuItiran : HyokaGakusyuBaseForExcelOutput
    {
        #region 定数

        /// <summary>
        /// 画面タイトル
        /// </summary>
        private const string Title = "学習の記録";

        /// <summary>
        /// Excel/CSV出力：エラーメッセージ
        /// </summary>
        private const string ErrorMsg = "ファイルとして保存できませんでした\n同名のファイルが既に開かれている可能性があります";

        /// <summary>
        /// Excel/CSV出力(注意書き):評価種'abc'、評定'3/1'入力文言
        /// </summary>
        private const string CSVCaution1 = "＊＊評価は半角のABC、評定は半角の321で入力してください";

        /// <summary>
        /// Excel/CSV出力(注意書き):評価'ｘ/'入力文言
        /// </summary>
        private const string CSVCaution2 = @"＊＊評価の「評価なし」（ブラウザではバックスラッシュで表示）は半角の/（スラッシュ）で入力してください。(またこの注釈部分の上３行は削除しないでください)";

        /// <summary>
        /// Excel/CSV出力(ヘダー文言):出席番号
        /// </summary>
        private const string StudentNumber = "出席番号";

        /// <summary>
        /// Excel/CSV出力(ヘダー文言):評定
        /// </summary>
        private const string Evaluation = "評定";

        /// <summary>
        /// Excel/CSV出力:カンマ8個
        /// </summary>
        private const string EightCommas = ",,,,,,,,";

        /// <summary>
        /// Excel/CSV出力:カンマ
        /// </summary>
        private const string Comma = ",";

        /// <summary>
        /// Excel/CSV出力:スラッシュ
        /// </summary>
        private const string Slash = @"/";

        /// <summary>
        /// Excel/CSV出力:ハイフォン
        /// </summary>
        private const string Hyphen = @"-";

        /// <summary>
        /// 全学年コード
        /// </summary>
        private const string AllGradesCd = "0";

        /// <summary>
        /// 全学期コード
        /// </summary>
        private const string AllSemestersCd = "0";

        /// <summary>
        /// 評定の観点コード
        /// </summary>
        private const int HyoteisKantenCode = 9;

        /// <summary>
        /// Excel出力時に、教科数を抑えるためのもの
        /// </summary>
        private const int MaxOutputKanten = 6;

        /// <summary>
        /// 評定が入っているセルのインデックス
        /// </summary>
        private const int HyoteiValueIndex = 7;

        /// <summary>
        /// 'A'評価のインデックス
        /// </summary>
        private const int ASymbolIndex = 0;

        /// <summary>
        /// 'B'評価のインデックス
        /// </summary>
        private const int BSymbolIndex = 1;

        /// <summary>
        /// 'C'評価のインデックス
        /// </summary>
        private const int CSymbolIndex = 2;

        /// <summary>
        /// 右側の通知表Gridの授業評価種類CD/データの存在しない観点CD
        /// </summary>
        private const int ___TEST_OTHER_CD = 1;

        /// <summary>
        /// 区切り文字
        /// </summary>
        private const char ___INDEX_DELIMITER = '_';

        /// <summary>
        /// 通知表の左側にある出席番号・氏名リストの幅
        /// </summary>
        private const int ___LEFT_GRID_WIDTH = 152;

        /// <summary>
        /// グリッド位置左
        /// </summary>
        private const int ___GRID_LEFT_POSITION = 4;

        /// <summary>
        /// グリッド位置上
        /// </summary>
        private const int ___GRID_TOP_POSITION = 0;

        /// <summary>
        /// 左右のスクロールバー分のスペースのオフセット
        /// </summary>
        private const int ___LEFT_RIGHT_SPACE_OFFSET = -2;

        /// <summary>
        /// 右パネルのスクロールバー分のスペースのオフセット
        /// </summary>
        private const int ___RIGHT_SPACE_OFFSET = 4;

        /// <summary>
        /// 下のラインのスペースのオフセット
        /// </summary>
        private const int ___BOTTOM_SPACE_OFFSET = 1;

        /// <summary>
        /// テスト画面(確 [22] / 発 [21]）
        /// </summary>
        private const int ___TASSEI_TEST_TYPE = 22;

        /// <summary>
        /// スクロールバーの幅
        /// </summary>
        private const int ___SCROLL_BAR = 25;

        /// <summary>
        /// 汎用Excelファイルの出力失敗メッセージ
        /// </summary>
        private const string CustomExcelOutputErrorMsg = "汎用Excelファイルの出力に失敗しました。";

        #endregion


        #region フィールド

        /// <summary>
        /// 右ナビゲーションクラス
        /// </summary>
        private RightNaviHyoka _rightNavi;

        /// <summary>
        /// グリッドのセルにデータ入力時に、複数行を選択しているかどうかのフラグ
        /// </summary>
        private bool _isCellSelectMulti;

        /// <summary>
        /// 設定用のXML
        /// </summary>
        private XElement _xelmSettei;

        /// <summary>
        /// 学習の記録のデータ一覧
        /// </summary> 
        private DataTable _dtGakusyu
        {
            get;
            set;
        }

        /// <summary>
        /// セルを複数クリックした時に選択したセルを登録します。
        /// </summary>
        private List<UltraGridCell> selectedCells = new List<UltraGridCell>();

        /// <summary>
        /// Xmlのファイルパス
        /// </summary>
        private string _xmlPath;

        /// <summary>
        /// 初期処理用フラグ
        /// </summary>
        private bool _isInitPage = true;

        /// <summary>
        /// 観点設定画面のロジック
        /// </summary> 
        private SetteiGakusyuKantenLogic SetteiGakusyuKantenLogic = new SetteiGakusyuKantenLogic(
            BLCLSID.SetteiGakusyuKantenLogic);

        /// <summary>
        /// 自動計算設定画面のロジック
        /// </summary>
        private SetteiAutoHyoteiLogic SetteiAutoHyoteiLogic = new SetteiAutoHyoteiLogic(
            BLCLSID.SetteiAutoHyoteiLogic);
        /// <summary>
        /// 教科ロックデータのコピーを保持
        /// </summary>
        private List<KYOKA_LOCK_DAT> copyKyokaLockData;

        #endregion

        /// <summary>
        /// コンストラクタ
        /// </summary>
        /// <param name="uctlLeftNavi"></param>
        /// <param name="uctlRightNavi"></param>
        public HyokaGakusyuItiran(LeftNavi uctlLeftNavi, RightNaviHyoka uctlRightNavi)
        {
            // InitializeComponent here only creates the components container and sets font
            // auto-scaling. The grids and panels used below are inherited from the base control,
            // because this class is not partial.
            InitializeComponent();

            // 設定ロジックを取得
            this.HyokaGakusyuItiranLogic = new HyokaGakusyuItiranLogic(BLCLSID.HyokaGakusyuItiranLogic);
            // These are locations of the Excel-output setting XML and its folder. They are stored
            // in properties for the Excel-output base class and are not read anywhere in this
            // file.
            this.SettingXmlPath = @"reports\excel\setting_gakusyuitiran_excelout.xml";
            this.SettingFolderPath = @"\reports\excel";

            // 通知表上部ヘッダのキャッシュモード設定
            this._useCacheModeType = CACHE_MODE_TYPE.TSUCHIHYO;

            // Excel出力用のグリッドをフィールドに割り当てる
            UgdExcel = ugdLeftDL;
            // The hidden ugdLeftDL grid is reused as the Excel export grid under the name
            // ugdExcel. FormGrids also returns it, and SetupGrid clears its DataSource together
            // with the visible grids.
            UgdExcel.Name = "ugdExcel";
            // Excel出力用のグリッドは非表示にしておく
            UgdExcel.Visible = false;

            // Because IsUnderDevelopmentFunc is false, InitializeLeftNavi and OnLeftNaviChanged
            // both take their normal branches instead of leaving the left navigation untouched.
            IsUnderDevelopmentFunc = false;
            TitleName = Title;

            // Both navigation references are kept. InitializeLeftNavi reconfigures the left one.
            // The right one supplies button visibility, the cursor-direction radio buttons read in
            // InitializeControl, and the subpage code set just below.
            this._leftNavi = uctlLeftNavi;
            this._rightNavi = uctlRightNavi;
            this._rightNavi.subPageCode = 502;

            // 自動計算のタイプを設定
            _quatetoCache.AppRecodeData.AutoHyoteiType = AUTO_HYOTEI_TYPE.NORMAL;

            // Multi-line paste mode is switched off for this screen before any grid event handler
            // is attached.
            this.SetIsUsePastMultiLineMode(false);

            // A new context menu is created here and filled later by CreateContexMenuOfGrid in
            // InitializeRightNavi. Its item names copy, past and del are the cases that
            // ContexMenuOfGrid_ItemClicked switches on.
            GridContextMenuStrip = new ContextMenuStrip();

            // Printout hands this one PrintDialog instance to the print form each time, so
            // settings chosen on it stay with this screen between print runs.
            this._PrintDialog = new PrintDialog();

            // These are screen-level events. Resize lays out the four grids, the navigation events
            // reload data or dispatch commands, and UpdateData is the save-button path.
            this.Resize += new EventHandler(this.OnResize);

            this.LeftNaviChanged += new EventHandler(this.OnLeftNaviChanged);
            this.RightNaviChanged += new EventHandler(this.OnRightNaviChanged);
            this.UpdateData += new EventHandler(this.OnUpdateData);

            // Both main grids report vertical scrolling to handlers that keep the left name list
            // and the right data rows aligned.
            this.ugdLeft.AfterRowRegionScroll +=
                new RowScrollRegionEventHandler(this.ugdLeft_AfterRowRegionScroll);

            // Cell activation in the left grid is wired separately from the right grid's own
            // activation handlers registered below.
            this.ugdLeft.AfterCellActivate += new EventHandler(this.ugdLeft_AfterCellActivate);

            this.ugdRight.AfterRowRegionScroll +=
                new RowScrollRegionEventHandler(this.ugdRight_AfterRowRegionScroll);

            //改善のため標準グリッドのイベントをオーバーライドする
            this.ugdRight.AfterCellActivate += new EventHandler(this.ugdRight_AfterCellActivate2);

            // Only ugdRight takes typed input. ugd_KeyPress turns letters, digits, '-' and '/'
            // into stored words, and ugd_KeyDown handles the Ctrl shortcuts and Delete.
            this.ugdRight.KeyPress += new KeyPressEventHandler(this.ugd_KeyPress);

            this.ugdRight.KeyDown += new KeyEventHandler(this.ugd_KeyDown);

            // On entry ugdRight_Enter gives the grid an active cell if it has none.
            this.ugdRight.Enter += new EventHandler(this.ugdRight_Enter);

            // AfterCellUpdate sets IsEdit on real value changes and, when auto grading is on,
            // recalculates grades after a HYOKA_ edit.
            this.ugdRight.AfterCellUpdate += new CellEventHandler(this.ugdRight_AfterCellUpdate);

            // A double click cycles a HYOKA_ or HANTEI_ cell to its next value through
            // GetRepeatWord.
            this.ugdRight.DoubleClickCell += new DoubleClickCellEventHandler(this.ugd_DoubleClickCell);

            //改善のため標準グリッドのイベントをオーバーライドする
            this.ugdRight.BeforeCellActivate += new CancelableCellEventHandler(this.ugdRight_BeforeCellActivate2);

            // BeforeCellDeactivate resets the header and name highlighting that
            // ugdRight_BeforeCellActivate applies. The two must stay paired on the same column-key
            // rules, or colours will be left behind.
            this.ugdRight.BeforeCellDeactivate +=
                new System.ComponentModel.CancelEventHandler(this.ugdRight_BeforeCellDeactivate);

            // Horizontal scrolling of the totals grid under ugdRight is mirrored onto ugdRight.
            // The handler pair below keeps the two in step without echoing.
            this.ugdRightB.AfterColRegionScroll +=
                new ColScrollRegionEventHandler(this.ugdRightB_AfterColRegionScroll);

            // The check boxes on the subject headers toggle that subject's lock in
            // copyKyokaLockData; see BeforeHeaderCheckStateChanged.
            this.ugdRight.BeforeHeaderCheckStateChanged += new BeforeHeaderCheckStateChangedEventHandler(this.BeforeHeaderCheckStateChanged);

            // Each row's HYOKA/HANTEI cells get their symbol colour when the grid initializes the
            // row.
            this.ugdRight.InitializeRow += new InitializeRowEventHandler(this.ugd_InitializeRow);

            // Mouse down on ugdRight opens the context menu built in InitializeRightNavi.
            this.ugdRight.MouseDown += new MouseEventHandler(DoMouseDown_ContextMenuStrip);

            // After edit mode ends, a value typed while several cells were selected is copied into
            // all of them, using the list that ugd_KeyPress recorded.
            this.ugdRight.AfterExitEditMode += new EventHandler(ugdRight_AfterExitEditMode);
        }

        /// <summary>
        /// コンストラクタ
        /// </summary>
        public HyokaGakusyuItiran()
        {
        }

        /// <summary>
        /// 画面のコントロールを初期化
        /// </summary>
        public override void InitializeControl()
        {
            try
            {
                // The DispHyotei reset runs only while _isInitPage is still true, that is, on
                // calls made before InitialaizeClassControl has run. That method clears the flag
                // before it calls here.
                if (this._isInitPage)
                {
                    // 自動計算設定時の評定表示フラグ初期化
                    this._CurrentSettingValues.DispHyotei = BOOL_YES_NO.YES;
                }

                // カーソル移動方向を設定
                this._CurrentSettingValues.CursorMove = this._rightNavi.rbtnMoveCursor_1.IsChecked == true
                    ? (int)zaltaZo.Data.Enums.CURSOR_MOVE.RIGHT : (int)zaltaZo.Data.Enums.CURSOR_MOVE.DOWN;

                // This is the path of the 観点 setting XML that InitializeLoadData later reads
                // through GetSettingXML, so this method must run before InitializeLoadData.
                _xmlPath = this.SetteiGakusyuKantenLogic.GetXMLPathOfHyokaItemSetting("setting_gakusyukanten.xml");

                // The sub-control panel is hidden and both main grids are undocked because
                // SetupGrid and OnResize place them by explicit Left, Top, Width and Height
                // values.
                this.pnlSubControl.Visible = false;
                this.ugdLeft.Dock = DockStyle.None;
                this.ugdRight.Dock = DockStyle.None;

                // Initialization leaves interrupt mode off, so InitializeRightNavi keeps the
                // return button hidden unless InterruptMode is set again afterwards.
                this.InterruptMode = false;

                // 変更ワードボタンを押しても表示できる様に保存しておく
                this.SetCurrentSettingValues();

                // These item selectors are passed to MakeTitleInfo for the title bar.
                // OnLeftNaviChanged reuses the same array when it refreshes the title.
                this._TitleInfoItems = new int[] { 1, 3 };

                // テスト以外のコードを設定
                this._CurrentSettingValues.TestOtherCd = ___TEST_OTHER_CD;

                // 画面名を設定
                this.UpdateTitle(this.TitleName, this.MakeTitleInfo(this._TitleInfoItems));
            }
            catch (Exception ex)
            {
                // Failures are logged and shown to the user instead of being rethrown, so a failed
                // initialization leaves the screen open in whatever state it reached.
                LoggerWrap.Error(ex.Message, ex.StackTrace);
                this.ShowExceptionMessage(ex);
            }
        }

        /// <summary>
        /// 左ナビゲーションの項目を初期化し表示
        /// </summary>
        public override void InitializeLeftNavi()
        {
            // データ連携の画面として作成中の場合は左ナビ操作しない
            if (!IsUnderDevelopmentFunc)
            {
                // suspendMode brackets every change below and is set back to false at the end, so
                // new navigation changes belong inside this bracket. Only the class and term
                // selectors stay visible; the grade, subject, unit and student lists are hidden.
                this._leftNavi.suspendMode = true;
                this._leftNavi.HideTangenListBox = true;
                this._leftNavi.grdGakunen.Visibility = Visibility.Hidden;
                this._leftNavi.grdClass.Visibility = Visibility.Visible;
                this._leftNavi.grdTuutiKyoka.Visibility = Visibility.Hidden;
                this._leftNavi.grdKyoka.Visibility = Visibility.Hidden;
                this._leftNavi.grdGakki.Visibility = Visibility.Visible;
                this._leftNavi.grdTangen.Visibility = Visibility.Hidden;
                this._leftNavi.grdJido.Visibility = Visibility.Hidden;

                this._leftNavi.EnableKyokaListBox();
                // Year-long and term choices are enabled in the term list; InitializeLoadData
                // reads them through GetJidoTotatudoDataWithNenkan.
                this._leftNavi.HasNenkanGakkiListBox(true);
                this._leftNavi.suspendMode = false;
            }
        }

        /// <summary>
        /// 右ナビゲーションの項目を初期化し表示
        /// </summary>
        public override void InitializeRightNavi()
        {
            // The right navigation is first reset to show every button, then the lines below hide
            // what this screen does not use. Keep new visibility changes between the reset and the
            // suspendMode release.
            this._rightNavi.suspendMode = true;

            // 初期状態でボタン全表示
            this._rightNavi.InitializeRightNavi();
            this._rightNavi.fncSave.Visibility = Visibility.Visible;
            this._rightNavi.fncPrint.Visibility = Visibility.Visible;
            this._rightNavi.fncReturn.Visibility = Visibility.Hidden;
            this._rightNavi.fncMiniKeybord.Visibility = Visibility.Visible;
            this._rightNavi.fncSettei.Visibility = Visibility.Visible;
            // The auto-calc button is hidden here. SetupGrid separately shows dispIsAutoCalc only
            // when auto grading and grade display are both enabled.
            this._rightNavi.fncAutoCalc.Visibility = Visibility.Hidden;
            this._rightNavi.fncInputType.Visibility = Visibility.Visible;
            this._rightNavi.fncReadBunrei.Visibility = Visibility.Hidden;
            this._rightNavi.fncAddBunreiAll.Visibility = Visibility.Hidden;
            this._rightNavi.fncAddBunreiSelect.Visibility = Visibility.Hidden;
            this._rightNavi.fncOutputKoumuRenkei.Visibility = Visibility.Visible;
            this._rightNavi.fncSetteiKomoku.Visibility = Visibility.Visible;
            this._rightNavi.fncSetteiHyotei.Visibility = Visibility.Visible;
            this._rightNavi.fncGridControl.Visibility = Visibility.Visible;
            this._rightNavi.fncSoftKeybord.Visibility = Visibility.Visible;
            this._rightNavi.fncSetteiYourokuHyoka.Visibility = Visibility.Hidden;
            this._rightNavi.btnCopyData.Visibility = Visibility.Visible;
            this._rightNavi.btnClearData.Visibility = Visibility.Visible;
            this._rightNavi.btnFromEmpty.Visibility = Visibility.Hidden;
            this._rightNavi.btnToEmpty.Visibility = Visibility.Hidden;
            this._rightNavi.btnSmallCopyData.Visibility = Visibility.Hidden;
            this._rightNavi.btnSmallPastData.Visibility = Visibility.Hidden;
            this._rightNavi.btnToClipboard.Visibility = Visibility.Visible;
            this._rightNavi.btnSetteiTangenHyoka.Visibility = Visibility.Visible;
            this._rightNavi.btnToEmptySmallVersion.Visibility = Visibility.Visible;
            this._rightNavi.btnFromEmptySmallVersion.Visibility = Visibility.Visible;
            // The settings button opens the 観点 settings page, and its caption is changed to match.
            this._rightNavi.SetSetteiPage = SETTEI_PAGE_CD.GAKUSYU_KANTEN;
            this._rightNavi.btnSetteiKomoku.Content = "観点の設定";

            // 割り込みモード時は戻るボタンを表示
            if (this.InterruptMode)
            {
                // In interrupt mode the return button comes back. OnRightNaviChanged handles its
                // RETURN command by rebuilding the grid and reloading data.
                this._rightNavi.fncReturn.Visibility = Visibility.Visible;
            }

            #region ミニキーボードのボタン表示を変更する
            // The mini keyboard's three symbol buttons and their all-fill buttons are relabelled
            // for A/B/C input. OnRightNaviChanged maps their event values to indexes into
            // HYOKA_TYPE_NAME and HANTEI_TYPE_NAME.
            this._rightNavi.txtMiniKeybordSubject.Text = "ＡＢＣ入力";
            this._rightNavi.btnMaru.Content = "Ａ";
            this._rightNavi.btnMaruAll.Content = "全Ａ";
            this._rightNavi.btnSankaku.Content = "Ｂ";
            this._rightNavi.btnSankakuAll.Content = "全Ｂ";
            this._rightNavi.btnBatu.Content = "Ｃ";
            this._rightNavi.btnBatuAll.Content = "全Ｃ";

            // The list form (一覧表) radio button is checked because this control is the list view of
            // the two input types.
            this._rightNavi.rbtnInputType_1.Content = "個人別";
            this._rightNavi.rbtnInputType_2.Content = "一覧表";
            this._rightNavi.rbtnInputType_2.IsChecked = true;
            #endregion

            this._rightNavi.suspendMode = false;

            #region 右クリックの個別設定
            // The NAME values copy, past and del must match the case labels in
            // ContexMenuOfGrid_ItemClicked; renaming one here means renaming it there too.
            ContextMenuItems[] items = {
                                    new ContextMenuItems(){NAME="copy",TEXT="コピー",IS_USE=true},
                                    new ContextMenuItems(){NAME="past",TEXT="貼り付け",IS_USE=true},
                                    new ContextMenuItems(){NAME="del",TEXT="削除",IS_USE=true}
                                    };

            CreateContexMenuOfGrid(items.ToList<ContextMenuItems>());
            #endregion

        }

        /// <summary>
        /// 初回Page読み込み時　画面のコントロールを初期化
        /// </summary>
        public override void InitialaizeClassControl()
        {
            try
            {
                // _isInitPage is cleared before InitializeControl runs, so the DispHyotei reset
                // there is skipped on this path. The control, left navigation and right navigation
                // are then set up in that order.
                this._isInitPage = false;
                this.InitializeControl();
                this.InitializeLeftNavi();
                this.InitializeRightNavi();
            }
            catch (Exception ex)
            {
                LoggerWrap.Error(ex.Message, ex.StackTrace);
                this.ShowExceptionMessage(ex);
            }
        }

        /// <summary>
        /// 戻るボタン操作時の処理用メソッド
        /// </summary>
        public override void InitialaizeReturnControl()
        {
            // This is the reload sequence after returning from another page. Settings are read
            // first, then data, then grid columns, then binding, because SetupGrid needs
            // _kyokaHasKantenData and copyKyokaLockData from InitializeLoadData.
            this.InitializeLeftNavi();

            // 変更ワードボタンを押しても表示できる様に保存しておく
            this.SetCurrentSettingValues();

            this.InitializeLoadData();

            PreLoadData();

            SetupGrid();

            this.LoadData();

            // 戻り元が自動計算設定画面であった場合，自動計算する
            if (this._CurrentSettingValues.IsAutoHyotei && this._CurrentSettingValues.IsDispHyotei
                && this._quatetoCache.ClassObjectName == "SetteiAutoHyotei"
                && !this.CheckIsDataLockOfGakki(dispMsg: false)
                && this.ShowYesNoMessage(
                    string.Concat("すべての評定を自動計算しますが、", Environment.NewLine, "よろしいでしょうか？")))
            {
                // Recalculation happens only when auto grading and grade display are both on, the
                // previous page was SetteiAutoHyotei, the term is unlocked and the user confirms.
                // Data is then reloaded once more before SetAutoReCalcOfHyoteiValue recalculates
                // grade values in ugdRight with the freshly loaded criteria.
                this.LoadData();

                this.SetteiAutoHyoteiLogic.SetAutoReCalcOfHyoteiValue(
                    this.ugdRight,
                    this._kyokaHasKantenData,
                    this._hyoteiKijyunData,
                    this._CurrentSettingValues);
            }
        }

        /// <summary>
        /// データを取得
        /// </summary>
        protected override void InitializeLoadData()
        {
            // Each load depends on the one before it. The setting XML drives the subject list, the
            // subject list filters the auto-grade criteria, and all per-student data is keyed by
            // the current settings. Any exception is logged and shown, leaving the remaining
            // fields as they were.
            try
            {
                // 設置情報データ
                this._xelmSettei = this.SetteiGakusyuKantenLogic.GetSettingXML(this._xmlPath);

                // 評価基準データ
                this._hyokaKijyunData = base.GetCacheOfHyokakijyunData;

                // _kyokaHasKantenData lists the subjects with their 観点 for the current settings.
                // SetupGrid builds the right grid's columns from it and the criteria below are
                // derived from it, so it must be loaded before both.
                this._kyokaHasKantenData = 
                    this.HyokaGakusyuItiranLogic.GetKyokaHasKantenData(
                        this._xelmSettei,
                        this.GetCacheOfKyokaDataEachOfGakunen,
                        this.GetCacheOfKantenMaster,
                        this._CurrentSettingValues,
                        false);

                // An empty subject list is reported only when the XML has at least one setting
                // element with enable "true" and a gakunencd equal to the current grade. For
                // example, grade 3 with such an element but no subjects resolved shows the error;
                // with no enabled element for grade 3, an empty grid appears without a message.
                if (this._kyokaHasKantenData.Count() < 1 && this._xelmSettei.Elements("setting")
                        .Where(q =>
                            q.Attribute("enable").Value == "true" &&
                            q.Attribute("gakunencd").Value == this._CurrentSettingValues.GakunenCd.ToString()).Any())
                {
                    base.ShowNotifyErrorMessage(ErrorMessageConst.ErrorGetKyokaHasKanten);
                }

                // 自動評価基準
                this._hyoteiKijyunData = this.SetteiAutoHyoteiLogic.GetAutoHyoteiKijyunData(
                    this.GetCacheOfHyoteikijyunData,
                    this._kyokaHasKantenData,
                    this._CurrentSettingValues);

                // 児童ごとの得点 （全観点検索）
                this._jidoTotatudoData =
                    this.HyokaGakusyuItiranLogic.GetJidoTotatudoDataWithNenkan(
                        this.GetCacheOfTokutenData,
                        this.GetCacheOfTangenData,
                        this.GetCacheOfJidoData,
                        this._CurrentSettingValues);

                // 児童ごとの観点得点（単元指定可能）
                this._jidoKanitaiData =
                    this.HyokaGakusyuItiranLogic.GetJidoKanitaiData(
                        this.GetCacheOfTokutenKanitaiData,
                        this.GetCacheOfTangenData,
                        this.GetCacheOfJidoData,
                        this._CurrentSettingValues);

                // 児童ごとの評価判断データ
                this._jidoHyokaHanteiData =
                    this.HyokaGakusyuItiranLogic.GetJidoHyokaHanteiData(
                        this.GetCacheOfGakusyuData,
                        this.GetCacheOfJidoData,
                        this._CurrentSettingValues);

                // 学期ロックのチェック
                this._IsDataLock = this.HyokaGakusyuItiranLogic.IsDataLockOfGakki(this._CurrentSettingValues);
                // The term lock flag is stored both on this control and in the logic object, and
                // shown in the header. While it is set, SetupGrid disables every HYOKA/HANTEI
                // column, and most edit paths return early.
                this.HyokaGakusyuItiranLogic.SetBoolIsDataLock(this._IsDataLock);

                // ヘッダー部分にデータロック中であるかを表示を更新
                this.UpdateDataLockSymbol(this._IsDataLock);

                // These are the per-subject lock rows for the current grade, class and term.
                var listKyokaLockDat = HyokaGakusyuItiranLogic.SelectKyokaLockRecord(
                    this._CurrentSettingValues.GakunenCd,
                    this._CurrentSettingValues.ClassCd,
                    this._CurrentSettingValues.GakkiCd);
                // Each fetched record is rebuilt as a new KYOKA_LOCK_DAT in copyKyokaLockData.
                // Header check toggles change LOCK on these objects, every subject-lock check on
                // this screen reads them, and SaveData writes them back through SetKyokaLockState.
                copyKyokaLockData = new List<KYOKA_LOCK_DAT>();
                foreach (var item in listKyokaLockDat)
                {
                    var clone = new KYOKA_LOCK_DAT(item);
                    copyKyokaLockData.Add(clone);
                }
            }
            catch (Exception ex)
            {
                LoggerWrap.Error(ex.Message, ex.StackTrace);
                this.ShowExceptionMessage(ex);
            }
        }

        /// <summary>
        /// リロード時のデータ取得前処理
        /// </summary>
        protected override void PreLoadData()
        {
        }

        protected void InitializeGridData()
        { }
        /// <summary>
        /// データグリッドを形成するグリッド
        /// </summary>
        protected override UltraGrid[] FormGrids
        {
            get
            {
                // These are the grids that make up this screen, including the hidden Excel grid
                // assigned in the constructor.
                return new UltraGrid[] { this.ugdLeft, this.ugdRight, this.ugdLeftB, this.ugdRightB, this.UgdExcel };
            }
        }

        /// <summary>
        /// グリットを初期化
        /// </summary>
        protected override void SetupGrid()
        {
            // 最初に残りのスペースを出す
            base.SetupGrid();

            // グリッド表示
            this.ugdLeftB.Visible = true;
            // Both totals grids are made visible here because they are rebuilt together with the
            // main grids each time the layout is set up.
            this.ugdRightB.Visible = true;

            // グリット初期化
            this.ugdLeft.DataSource = null;
            // All five data sources are dropped before any band gets new columns, so the bands are
            // rebuilt against empty grids for the new class or term.
            this.ugdRight.DataSource = null;
            this.UgdExcel.DataSource = null;
            this.ugdRightB.DataSource = null;
            this.ugdLeftB.DataSource = null;

            // 自動計算ボタンの表示を設定
            _rightNavi.dispIsAutoCalc.Visibility =
                this._CurrentSettingValues.IsAutoHyotei && this._CurrentSettingValues.IsDispHyotei ?
                Visibility.Visible : Visibility.Collapsed;

            // Grid scale is applied through the logic object before any band receives its columns.
            this.HyokaGakusyuItiranLogic.SetScaleOfGrid(this._CurrentSettingValues);

            //左側グリットのバンドを取得
            UltraGridBand leftBand = ugdLeft.DisplayLayout.Bands[0];

            // 行結合を行う
            leftBand.RowLayoutStyle = RowLayoutStyle.ColumnLayout;

            // データ列を追加
            this.HyokaGakusyuItiranLogic.AddDataColumnLeft(leftBand, null, false, false);

            // 左側グリットのサイズを自動調整し，グリッドの幅計算
            this._ugdLefWidth = leftBand.CardWidthResolved + 2;

            // スクロールバーを非表示
            ugdLeft.DisplayLayout.Scrollbars = Scrollbars.None;
            // Empty rows are shown in the left grid, so its background stays filled when there are
            // few students.
            this.ugdLeft.DisplayLayout.EmptyRowSettings.ShowEmptyRows = true;

            // 左側グリットの設定
            this.ugdLeft.Left = ___GRID_LEFT_POSITION;
            this.ugdLeft.Top = ___GRID_TOP_POSITION;
            // The left grid fills the panel above the bottom grid, using whatever _ugdBottomHeight
            // holds when this line runs. OnResize recomputes the same height from the current
            // value.
            this.ugdLeft.Height = this.pnlSubBody.Height - (this._ugdBottomHeight + 1);
            this.ugdLeft.Width = this._ugdLefWidth;
            // アクティブ時の選択ｺﾝﾄﾛｰﾙ色を追加
            this.ugdLeft.DisplayLayout.Override.ActiveAppearancesEnabled = Infragistics.Win.DefaultableBoolean.True;
            // The active row in the name list is coloured, so the student being edited in ugdRight
            // stays visible on the left.
            this.ugdLeft.DisplayLayout.Override.ActiveRowAppearance.BackColor = Constants.INPUT_SENTAKU_BACKCOLOR;
            this.ugdLeft.DisplayLayout.Override.ActiveRowAppearance.ForeColor = Constants.INPUT_SENTAKU_ROW_CHARACTER;

            //下側のグリットのバンドを取得
            UltraGridBand rightBandB = ugdLeftB.DisplayLayout.Bands[0];
            // 行結合を行う
            rightBandB.RowLayoutStyle = RowLayoutStyle.ColumnLayout;
            // AddDataColumnLeftB builds the left totals band. Its header height plus the 25-pixel
            // scroll bar allowance becomes _ugdBottomHeight, which both bottom grids and OnResize
            // use.
            this.HyokaGakusyuItiranLogic.AddDataColumnLeftB(rightBandB, null, false, false, this._CurrentSettingValues);

            // 下側のグリットのサイズを自動調整
            this._ugdBottomHeight = rightBandB.TotalHeaderHeight + ___SCROLL_BAR;

            // 下側グリットの設定
            this.ugdLeftB.Left = ___GRID_LEFT_POSITION;
            // The bottom grid sits at the panel's foot. For example, a panel height of 600 with
            // _ugdBottomHeight 80 gives Top 519 and Height 80.
            this.ugdLeftB.Top = this.pnlSubBody.Height - (this._ugdBottomHeight + 1);
            this.ugdLeftB.Width = this._ugdLefWidth;
            this.ugdLeftB.Height = this._ugdBottomHeight;
            // スクロールバーを非表示
            this.ugdLeftB.DisplayLayout.Scrollbars = Scrollbars.None;


            #region 自動生成グリットの設定

            // 右側グリットのバンドを取得
            UltraGridBand rightBand = this.ugdRight.DisplayLayout.Bands[0];
            // 行結合を行う
            rightBand.RowLayoutStyle = RowLayoutStyle.ColumnLayout;
            // The right band gets one column set per subject and 観点 from _kyokaHasKantenData. The
            // column keys built here (HEAD_, TOKUTEN_, HYOKA_, HANTEI_, KANTEN_NAME_) are what
            // every handler below parses.
            this.HyokaGakusyuItiranLogic.AddDataColumnRight(
                rightBand,
                null,
                false,
                false,
                this._kyokaHasKantenData,
                this._CurrentSettingValues);

            // 右側グリットのサイズを自動調整
            ugdRight.Top = ugdLeft.Top;
            // The right grid starts 2 pixels inside the left grid's right edge. For a panel 1000
            // wide and a left grid 154 wide: Left = 4 + 154 - 2 = 156 and Width = 1000 - 156 - 4 =
            // 840.
            ugdRight.Left = ___GRID_LEFT_POSITION + ugdLeft.Width + ___LEFT_RIGHT_SPACE_OFFSET;
            ugdRight.Width = pnlSubBody.Width - (ugdLeft.Width + ___GRID_LEFT_POSITION + ___LEFT_RIGHT_SPACE_OFFSET) - ___RIGHT_SPACE_OFFSET;
            ugdRight.Height = ugdLeft.Height;

            //右側グリットの設定
            this.ugdRight.DisplayLayout.Scrollbars = Scrollbars.Vertical;

            this.ugdRightB.Top = this.ugdLeftB.Top;
            this.ugdRightB.Left = ___GRID_LEFT_POSITION + ugdLeft.Width + ___LEFT_RIGHT_SPACE_OFFSET;
            // The bottom right grid uses the same left edge but subtracts 20 instead of 4. With
            // the numbers above its width is 1000 - 156 - 20 = 824.
            this.ugdRightB.Width = this.pnlSubBody.Width - (ugdLeft.Width + ___GRID_LEFT_POSITION + ___LEFT_RIGHT_SPACE_OFFSET) - 20;
            this.ugdRightB.Height = this._ugdBottomHeight;
            // Only the bottom right grid shows a horizontal scroll bar. ugdRight follows it
            // through ugdRightB_AfterColRegionScroll.
            this.ugdRightB.DisplayLayout.Scrollbars = Scrollbars.Horizontal;

            #endregion

            // セル選択方法を個別に設定
            this.SetupDisplayLayoutCellSelectMode(ugdRight, CellClickAction.CellSelect, SelectType.Extended);

            // 編集できるセル背景と文字色を初期化
            int divLength = 0;
            // Each non-header column is classified by key. TOKUTEN columns are grey and read-only.
            // HYOKA/HANTEI columns are disabled in the lock colour or made editable white,
            // depending on the subject code, the term lock and the subject lock copy.
            foreach (UltraGridColumn col in this.ugdRight.DisplayLayout.Bands[0].Columns)
            {
                // Non-header TOKUTEN columns are always read-only. Their values are shown for
                // reference and are only copied into HYOKA columns by _CopyDataScoreToHyoka.
                if (!col.Key.StartsWith("HEAD") && col.Key.Contains("TOKUTEN"))
                {
                    col.CellActivation = Activation.Disabled;
                    col.CellAppearance.BackColor = Color.LightGray;
                    col.CellAppearance.BackColorDisabled = Color.LightGray;
                }
                else if (!col.Key.StartsWith("HEAD"))
                {
                    if (col.Key.Contains("HYOKA") || col.Key.Contains("HANTEI"))
                    {
                        // GetCurrentKyokaCode gives the column's subject code, or -1 when none is
                        // found. A -1 or an active term lock disables the column in the lock
                        // colour.
                        divLength = this.GetCurrentKyokaCode(col);
                        // データロック対応
                        if (divLength == -1 || this._IsDataLock)
                        {
                            col.CellActivation = Activation.Disabled;
                            col.CellAppearance.BackColor = Constants.DATALOCK_COLOR;
                            col.CellAppearance.BackColorDisabled = Constants.DATALOCK_COLOR;
                        }
                        else
                        {
                            // Otherwise the subject lock copy decides. A locked subject gets the
                            // lock colour and stays disabled; any other subject becomes editable
                            // white. BeforeHeaderCheckStateChanged repaints the same columns when
                            // the lock is toggled later.
                            var isKyokaLock = HyokaGakusyuItiranLogic.GetValidateKyokaLock(divLength,
                                        _CurrentSettingValues.GakkiCd,
                                        _CurrentSettingValues.ClassCd,
                                        copyKyokaLockData);

                            if (isKyokaLock)
                            {
                                col.CellActivation = Activation.Disabled;
                                col.CellAppearance.BackColor = Constants.DATALOCK_COLOR;
                                col.CellAppearance.BackColorDisabled = Constants.DATALOCK_COLOR;
                            }
                            else
                            {
                                col.CellActivation = Activation.AllowEdit;
                                col.CellAppearance.BackColor = Color.White;
                                col.CellAppearance.BackColorDisabled = Color.White;
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// データを取得し、出力します
        /// </summary>
        protected override bool LoadGridData()
        {
            try
            {
                // 児童ごとにデータ取得（児童のみ）
                this.ugdLeft.DataSource = new BindingSource(this.GetCacheOfJidoData, null);

                // データを表示
                this._dtGakusyuData =
                    this.HyokaGakusyuItiranLogic.CreateHanteiForGridData(
                        this._kyokaHasKantenData,
                        this._jidoTotatudoData,
                        this._jidoKanitaiData,
                        this._jidoHyokaHanteiData,
                        this._hyokaKijyunData,
                        this.GetCacheOfJidoData,
                        this._CurrentSettingValues);

                // The right grid binds to _dtGakusyuData, the table that SaveData writes and
                // PreviewPrint prints. The left grid binds to the student cache, and the
                // row-highlight code relies on both grids listing students in the same order.
                this.ugdRight.DataSource = new BindingSource(this._dtGakusyuData, null);

                // Per-student counts in the table are recomputed right after binding.
                // UpdataAggregateGrid at the end recomputes them again before it builds the totals
                // band.
                this.HyokaGakusyuItiranLogic.ReTotalCountEachOfJido(this._dtGakusyuData);// 数の更新

                // データが並んだ後にアクティブセルを最初に設定する。
                if (this.ugdLeft.Rows.Count > 0)
                {
                    // With rows present, the left grid is scrolled to the top, any prior row
                    // selection is cleared, and the first cell is activated, so each reload starts
                    // at the first student.
                    if (this.ugdLeft.ActiveRowScrollRegion != null)
                    {
                        // 表示スクロールを先頭に戻す
                        this.ugdLeft.ActiveRowScrollRegion.ScrollPosition = 0;
                    }

                    if (this.ugdLeft.ActiveRow != null)
                    {
                        // 行選択状態を解除
                        this.ugdLeft.ActiveRow.Selected = false;
                    }

                    this.ugdLeft.Rows[0].Activate(); // 行選択
                    this.ugdLeft.ActiveCell = this.ugdLeft.Rows[0].Cells[0];
                }

                // 下部計算部分リロード
                this.UpdataAggregateGrid();
            }
            catch (Exception e)
            {
                LoggerWrap.Error(e.Message, e.StackTrace);
                // Failures are rethrown wrapped in an ApplicationException. Callers of
                // LoadGridData therefore see an exception rather than a false return, and the
                // method returns true whenever it completes.
                throw new ApplicationException("教科書会社選択リストの初期化に失敗しました。", e);
            }
            return true;
        }

        /// <summary>
        /// 合計行を含む下側グリットを更新する
        /// </summary>
        private void UpdataAggregateGrid()
        {
            // Counts are recomputed in _dtGakusyuData first. The bottom band is then rebuilt from
            // that table by AddDataColumnRightB, so the totals reflect the latest cell values.
            // Most edit paths call this method after changing cells.
            this.HyokaGakusyuItiranLogic.ReTotalCountEachOfJido(this._dtGakusyuData);// 数の更新

            UltraGridBand rightBandB = this.ugdRightB.DisplayLayout.Bands[0];
            rightBandB.RowLayoutStyle = RowLayoutStyle.ColumnLayout;
            this.HyokaGakusyuItiranLogic.AddDataColumnRightB(
                rightBandB,
                null,
                false,
                false,
                this._kyokaHasKantenData,
                this._CurrentSettingValues,
                this._dtGakusyuData);

            // Both grids are refreshed so the rebuilt totals and any recoloured cells are painted
            // at once.
            ugdRightB.Refresh();
            ugdRight.Refresh();
        }

        #region スクロール同期

        /// <summary>
        /// 下側グリットのスクロールを右側に同期
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        protected virtual void ugdRightB_AfterColRegionScroll(object sender, Infragistics.Win.UltraWinGrid.ColScrollRegionEventArgs e)
        {
            // 無限ループしないように
            this.ugdRight.AfterColRegionScroll -= this.ugdRight_AfterColRegionScroll;

            // The opposite grid's scroll handler is detached before its position is set and
            // reattached afterwards. Moving ugdRight therefore does not fire a scroll back to
            // ugdRightB and start an endless exchange.
            this.ugdRight.ActiveColScrollRegion.Position = e.ColScrollRegion.Position;
            this.ugdRight.Refresh();

            this.ugdRight.AfterColRegionScroll += this.ugdRight_AfterColRegionScroll;
        }

        /// <summary>
        /// 右側グリットのスクロールを下側に同期
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        protected virtual void ugdRight_AfterColRegionScroll(object sender, Infragistics.Win.UltraWinGrid.ColScrollRegionEventArgs e)
        {
            // 無限ループしないように
            this.ugdRightB.AfterColRegionScroll -= this.ugdRightB_AfterColRegionScroll;

            // This mirrors the handler above in the other direction, with the same detach, move,
            // refresh and reattach order.
            this.ugdRightB.ActiveColScrollRegion.Position = e.ColScrollRegion.Position;
            this.ugdRightB.Refresh();

            this.ugdRightB.AfterColRegionScroll += this.ugdRightB_AfterColRegionScroll;

        }
        #endregion

        /// <summary>
        /// データを保存します。
        /// </summary>
        protected override bool SaveData()
        {
            // This is the parameterless save used by OnUpdateData. It delegates with messageDisp
            // set to true.
            return this.SaveData(true);
        }

        /// <summary>
        /// データを保存します。
        /// </summary>
        protected override bool SaveData(bool messageDisp)
        {
            bool hyokaHanteiSaveResult = false;  // 登録正しくできたか
            // finishDBCnt and lockObj are locals captured by the background task, and both sides
            // pass them by ref to NotifyOrWaitOther, which makes it a two-party meeting point. The
            // result flags and error states are shared the same way, so each side can read the
            // other's outcome.
            uint finishDBCnt = 0; // 処理を終えたDBの個数
            bool tsuchiDBResult = false; // 通知表DBの結果
            bool configDBResult = false; // 設定DBの結果
            CONNECT_ERR tsuchiErrState = CONNECT_ERR.NONE;
            CONNECT_ERR configErrState = CONNECT_ERR.NONE;

            Object lockObj = new Object();

            // 保存処理の計測
            LoggerWrap.Analyze(PerformanceEnum.Save, "HyokaGakusyuItiran_SaveData_S");

            try
            {
                // BOに対する内部的なお約束ごとをチェック
                LoggerWrap.Analyze(PerformanceEnum.Save, "this._ValidateSaveData_S");
                // _ValidateSaveData gates the whole save. When it returns false, nothing is
                // written and the method returns false.
                if (this._ValidateSaveData())
                {
                    LoggerWrap.Analyze(PerformanceEnum.Save, "this._ValidateSaveData_E");

                    // 保存前チェック
                    LoggerWrap.Analyze(PerformanceEnum.Save, "PreSaveData_S");
                    // PreSave drops the active and selected cells in both grids before the
                    // background task reads _dtGakusyuData.
                    this.PreSaveData();
                    LoggerWrap.Analyze(PerformanceEnum.Save, "PreSaveData_E");

                    LoggerWrap.Analyze(PerformanceEnum.Save, "PreSave_S");
                    PreSave();
                    LoggerWrap.Analyze(PerformanceEnum.Save, "PreSave_E");

                    #region 非同期処理
                    // The notification DB write runs on a thread-pool task with its own
                    // TransactionScope. Meanwhile this thread writes the config DB in a
                    // RequiresNew scope, so the two databases are committed as separate
                    // transactions.
                    var tsuchiTask = Task.Factory.StartNew(() =>
                        {
                            try
                            {
                                using (TransactionScope scope = new TransactionScope())
                                {
                                    try
                                    {
                                        #region 転送処理

                                        LoggerWrap.Analyze(PerformanceEnum.Save, "_dcOfTsuchi.Connect_S");
                                        this._dcOfTsuchi.Connect(true);
                                        LoggerWrap.Analyze(PerformanceEnum.Save, "_dcOfTsuchi.Connect_E");

                                        LoggerWrap.Analyze(PerformanceEnum.Save, "SetAutoHyoteiData_S");
                                        // SetHyokaHanteiData writes the grid table for the current
                                        // settings. Only a true return marks the notification side
                                        // as successful.
                                        if (this.HyokaGakusyuItiranLogic.SetHyokaHanteiData(
                                            this._dcOfTsuchi,
                                            this._dtGakusyuData,
                                            this._CurrentSettingValues))
                                        {
                                            LoggerWrap.Analyze(PerformanceEnum.Save, "SetAutoHyoteiData_E");
                                            tsuchiDBResult = true;
                                        }

                                        #endregion
                                    }
                                    finally
                                    {
                                        // This side reaches the meeting point exactly once,
                                        // whether or not the write succeeded or threw. The first
                                        // side to arrive waits there for the other, so the commit
                                        // check below sees the config result.
                                        NotifyOrWaitOther(ref finishDBCnt, ref lockObj);
                                    }

                                    // 両方のDBの転送処理が出来ていた場合だけコミットする
                                    if (tsuchiDBResult && configDBResult)
                                    {
                                        // The notification scope commits only when both writes
                                        // succeeded. Otherwise the scope is disposed at the end of
                                        // the using block without going through doCommit.
                                        base.doCommit(scope, false);

                                        var classCd = this._CurrentSettingValues.ClassCd;

                                        #region キャッシュ更新

                                        LoggerWrap.Analyze(PerformanceEnum.Save, "GetCaheDataByClassOfGakusyu_S");
                                        // After the commit, the cached gakusyu data, the
                                        // per-student evaluation data, the config info and the
                                        // grade criteria are reloaded from the databases, and the
                                        // settings are re-read. The screen then reflects what was
                                        // stored.
                                        this._quatetoCache.AppRecodeData.GakusyuData =
                                            this.HyokaGakusyuItiranLogic.GetCaheDataByClassOfGakusyu(
                                                this._dcOfTsuchi, classCd);
                                        LoggerWrap.Analyze(PerformanceEnum.Save, "GetCaheDataByClassOfGakusyu_E");

                                        LoggerWrap.Analyze(PerformanceEnum.Save, "GetJidoHyokaHanteiData_S");
                                        this._jidoHyokaHanteiData =
                                            this.HyokaGakusyuItiranLogic.GetJidoHyokaHanteiData(
                                                this.GetCacheOfGakusyuData,
                                                this.GetCacheOfJidoData,
                                                this._CurrentSettingValues);
                                        LoggerWrap.Analyze(PerformanceEnum.Save, "GetJidoHyokaHanteiData_E");

                                        this._quatetoCache.AppConfigInfo.SetDataSource(this.SetteiAutoHyoteiLogic.GetCaheDataOfConfigInfo(this._dcOfConfig));
                                        this._quatetoCache.AppRecodeData.HyoteikijyunData = this.SetteiAutoHyoteiLogic.GetCaheDataByClassOfHyoteikijyun(this._dcOfTsuchi, classCd);
                                        this.SetCurrentSettingValues();

                                        #endregion
                                    }
                                }
                            }
                            finally
                            {
                                // The connection error state is read before disconnecting. The
                                // retry logic after both sides finish uses it to tell a missing
                                // database from a lock conflict.
                                tsuchiErrState = this._dcOfTsuchi.ConectionErr;
                                if (this._dcOfTsuchi.IsOpen())
                                {
                                    this._dcOfTsuchi.DisConnect();
                                }
                            }
                        });
                    #endregion

                    try
                    {
                        using (TransactionScope scope = new TransactionScope(TransactionScopeOption.RequiresNew))
                        {
                            try
                            {
                                // The config DB connection and the subject-lock write run on this
                                // thread while the task works on the other database.
                                this._dcOfConfig.Connect(true);
                                if (this.HyokaGakusyuItiranLogic.SetKyokaLockState(
                                    this._dcOfConfig,
                                    copyKyokaLockData,
                                    _CurrentSettingValues.TeacherCd,
                                    _CurrentSettingValues.ClassCd,
                                    _CurrentSettingValues.GakkiCd))
                                {
                                    configDBResult = true;
                                }
                            }
                            finally
                            {
                                NotifyOrWaitOther(ref finishDBCnt, ref lockObj);
                            }

                            // Waiting here means the task's commit and cache refresh finish before
                            // this scope commits and before the results are checked below. An
                            // exception thrown inside the task surfaces here as an
                            // AggregateException and is logged by the catch.
                            tsuchiTask.Wait();
                            // 両方のDBの転送処理が出来ていた場合だけコミットする
                            if (tsuchiDBResult && configDBResult)
                            {
                                base.doCommit(scope);
                            }
                        }
                    }
                    catch (Exception e)
                    {
                        // An exception on this side is logged only. The flags then decide success
                        // or a retry prompt below.
                        LoggerWrap.Error(e.Message, e.StackTrace);
                    }
                    finally
                    {
                        configErrState = this._dcOfConfig.ConectionErr;
                        if (this._dcOfConfig.IsOpen())
                        {
                            this._dcOfConfig.DisConnect();
                        }
                    }

                    // Success marks the cache as validated. Validate uses this flag to decide
                    // whether a failed save should block leaving the page.
                    if (tsuchiDBResult && configDBResult)
                    {
                        this._quatetoCache.IsValidate = true;
                        hyokaHanteiSaveResult = true;
                    }
                    else
                    {
                        // On failure, the error states choose the retry prompt: a missing database
                        // takes precedence over a lock conflict, and anything else counts as an
                        // unknown cause. When RetryMessage returns true, the whole save runs again
                        // recursively, and that result becomes this call's result.
                        if (configErrState == CONNECT_ERR.UNFOUND_DB
                            || tsuchiErrState == CONNECT_ERR.UNFOUND_DB)
                        {
                            // DBコネクションクローズの場合再登録
                            if (DbLockUtil.RetryMessage(CONNECT_ERR.UNFOUND_DB))
                            {
                                hyokaHanteiSaveResult = this.SaveData(true);
                            }
                        }
                        else if (configErrState == CONNECT_ERR.EXCLUSION_DB
                            || tsuchiErrState == CONNECT_ERR.EXCLUSION_DB)
                        {
                            // DBロックの場合再登録
                            if (DbLockUtil.RetryMessage(CONNECT_ERR.EXCLUSION_DB))
                            {
                                hyokaHanteiSaveResult = this.SaveData(true);
                            }
                        }
                        else
                        {
                            // 想定外エラーの場合も再登録
                            if (DbLockUtil.RetryMessage(CONNECT_ERR.UNKNOWN_CAUSE_DB))
                            {
                                hyokaHanteiSaveResult = this.SaveData(true);
                            }
                        }
                    }
 
                }
            }
            catch (Exception e)
            {
                // Any exception escaping the save steps is logged as a warning and turns into a
                // false result rather than reaching the caller.
                LoggerWrap.Warning(e.Message, e.StackTrace);
                hyokaHanteiSaveResult = false;
            }

            return hyokaHanteiSaveResult;
        }

        /// <summary>
        /// 処理待ちに移行する
        /// 同期カウンタ用のオブジェクトをロックし同期カウンタをインクリメントする
        /// 同期カウンタの値が2未満であれば処理待状態となるため，ロックを解除
        /// 同期カウンタの値が2以上であれば処理を再開するよう伝える
        /// </summary>
        /// <param name="cnt"></param>
        /// <param name="locker"></param>
        protected static void NotifyOrWaitOther(ref uint cnt, ref Object locker)
        {
            // 同期カウンタ用のオブジェクトをロック
            Monitor.Enter(locker);
            // 同期カウンタをインクリメント
            cnt++;
            // Example: the background task finishes first, raises cnt to 1 and waits, which
            // releases the lock. The UI thread then raises cnt to 2, pulses and exits the lock,
            // after which the task wakes and exits too. The method assumes exactly two callers per
            // save, each calling once.
            if (cnt < 2)
            {
                // 待ち状態
                Monitor.Wait(locker);
            }
            else
            {
                //待ち状態のスレッドに処理を再開するように伝える
                Monitor.PulseAll(locker);
            }

            // The lock is released only after waiting or pulsing. A waiting caller reacquires it
            // on waking, so both callers pass through this exit.
            Monitor.Exit(locker);
        }

        /// <summary>
        /// 保存直前にする処理
        /// </summary>
        public void PreSave()
        {
            // Clearing the active cells and the selection happens before the save reads the table.
            // Any exception here is logged and does not stop the save.
            try
            {
                //ロック解除
                this.ugdLeft.ActiveCell = null;
                this.ugdRight.ActiveCell = null;
                //選択されたセルを解除
                this.ugdRight.Selected.Cells.Clear();
            }
            catch (Exception e)
            {
                LoggerWrap.Warning(e.Message, e.StackTrace);
            }
        }

        /// <summary>
        /// データ入力画面が、保存ダイアログに出させて良いかを返します。
        /// 原則trueを返すべきです。別画面への遷移を一切阻害してはいけません。
        /// </summary>
        /// <returns>保存ダイアログを出させて良いならtrue、させてはならないならばfalse</returns>
        public override bool Validate()
        {
            // The shown paths return true or rethrow, so leaving the page is never refused here. A
            // failed save only leaves IsValidate false for the caller to check.
            try
            {

                // ロック中
                if (CheckIsDataLockOfGakki(dispMsg: false))
                {
                    // While the term is locked nothing can have been edited, so there is no save
                    // prompt.
                    return true;
                }

                if (this.IsEdit)
                {
                    // If the user chooses to save, SaveData(false) runs, and a failure clears
                    // IsValidate.
                    if (this.ShowYesNoMessage("データが変更されております。保存しますか？"))
                    {
                        if (!this.SaveData(false))
                        {
                            this._quatetoCache.IsValidate = false;
                        }
                    }
                    else
                    {
                        // If the user declines, edits are discarded for navigation purposes: the
                        // cache is marked valid and IsEdit is cleared.
                        this._quatetoCache.IsValidate = true;
                        this.IsEdit = false;
                    }
                }

                return true;
            }
            catch (Exception e)
            {
                LoggerWrap.Error(e.Message, e.StackTrace);
                throw;
            }
        }

        /// <summary>
        /// 教科列ヘッダのチェック状態変更前の処理
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void BeforeHeaderCheckStateChanged(object sender, BeforeHeaderCheckStateChangedEventArgs e)
        {
            // While the term is locked the header check box is ignored, so no lock state or colour
            // changes.
            if (this._IsDataLock) return; // データロック中

            // 教科の児童評価/教科の得点/教科の児童評定のチェックボックス
            // 対象は[教科の児童評価],[教科の児童評定]
            var kyokaCd = e.Column.ToString().Split(new string[] { "HEAD_KYOKA_" }, StringSplitOptions.RemoveEmptyEntries).FirstOrDefault();
            int code;
            // The subject code comes from the header key. "HEAD_KYOKA_3" splits to "3" and gives
            // 3, while "HEAD_SOGOKEI" stays unsplit, fails TryParse and returns.
            if (!int.TryParse(kyokaCd, out code)) return;
            // Example for subject 3: the prefix HYOKA_3_ matches HYOKA_3_1 but not HYOKA_31_1, and
            // the grade column must be exactly HANTEI_3.
            string hyokaKey = string.Format("HYOKA_{0}_", code);
            string hanteiKey = string.Format("HANTEI_{0}", code);
            var backColor = Color.LightGray;
            var lockColor = Constants.DATALOCK_COLOR;
            var foreColor = Color.Gray;
            var activation = Activation.Disabled;

            // 対象列取得
            var cols = this.ugdRight.DisplayLayout.Bands[0].Columns.All
                .Where(q => ((UltraGridColumn)q).Key.StartsWith(hyokaKey) || ((UltraGridColumn)q).Key == hanteiKey);

            // ロック情報
            var lockedata = copyKyokaLockData.FirstOrDefault(q => q.KYOKA_CD == code && q.GAKKI_CD == _CurrentSettingValues.GakkiCd
                && q.CLASS_CD == _CurrentSettingValues.ClassCd);

            // ロックデータが存在する場合
            if (lockedata != null)
            {
                // 以前の状態がインデターミネート
                if (e.CurrentCheckState == CheckState.Indeterminate)
                {
                    // The handler is detached around the assignment to NewCheckState and
                    // reattached right after. An indeterminate header takes the stored lock state
                    // instead of toggling it.
                    this.ugdRight.BeforeHeaderCheckStateChanged -= this.BeforeHeaderCheckStateChanged;
                    e.NewCheckState = (lockedata.LOCK) ? CheckState.Checked : CheckState.Unchecked;
                    this.ugdRight.BeforeHeaderCheckStateChanged += this.BeforeHeaderCheckStateChanged;
                }
                // 状態変更時はロック差し替え
                else
                {
                    // Otherwise the stored lock is toggled against the old state: Checked gives
                    // LOCK false and Unchecked gives LOCK true, matching the new check state.
                    lockedata.LOCK = (e.CurrentCheckState == CheckState.Checked) ? false : true;
                    // Marking the screen edited makes Validate and OnUpdateData treat the lock
                    // change as unsaved, so SaveData writes copyKyokaLockData.
                    IsEdit = true;
                }
            }

            #region 入力操作を行う前に表示色等を変える

            // 全項目の色を替える
            foreColor = Color.Black;
            // Colours and editability follow the new check state, where Checked means locked. This
            // also applies when no lock record exists for the subject, in which case nothing is
            // stored.
            if (e.NewCheckState == CheckState.Checked)
            {
                activation = Activation.Disabled;
                backColor = Constants.DATALOCK_COLOR;
                lockColor = Constants.DATALOCK_COLOR;
            }
            else
            {
                activation = Activation.AllowEdit;
                backColor = Color.White;
                lockColor = Color.White;
            }

            // 該当列の色を替える
            // 評価・評定列（HYOKA,HANTEI）
            var targetCols = cols.Where(q => ((UltraGridColumn)q).Key.Contains("HYOKA") || ((UltraGridColumn)q).Key.Contains("HANTEI"));
            // Column appearance changes first, then every row's cell in those columns is
            // recoloured by ChangeFontColorOfABC, so symbol colours are painted over the new
            // background.
            foreach (UltraGridColumn col in targetCols)
            {
                // 編集時
                col.CellActivation = activation;
                col.CellAppearance.BackColor = backColor;
                col.CellAppearance.BackColorDisabled = lockColor;
                col.CellAppearance.ForeColor = foreColor;

                foreach (UltraGridRow row in this.ugdRight.Rows)
                {
                    // 色替え
                    base.ChangeFontColorOfABC(row.Cells[col]);
                }
            }
            #endregion

        }

        /// <summary>
        /// 登録前ﾁｪｯｸ
        /// </summary>
        /// <returns></returns>
        private bool _ValidateSaveData()
        {
            bool isValidarteSaveData = false;
            try
            {
                isValidarteSaveData = true;
            }
            catch (Exception e)
            {
                LoggerWrap.Error(e.Message, e.StackTrace);
                throw new ApplicationException(
                    "登録前ﾁｪｯｸで例外が発生しました。",
                    e);
            }

            return isValidarteSaveData;
        }

        // 入力値チェック
        private bool _IsEffectiveGridActiveValue(UltraGridCell cell, string targetValue, bool isShowMsg)
        {
            bool retBool = false;
            try
            {
                // A value is valid when it is one of the keys that GetArrayOfValidationKey returns
                // for the current settings. A message is shown only when isShowMsg is true, and an
                // exception is logged and yields false.
                var validationKey = HyokaGakusyuItiranLogic.GetArrayOfValidationKey(_CurrentSettingValues);
                retBool = validationKey.Contains(targetValue);

                if (!retBool)
                {
                    if (isShowMsg)
                    {
                        this.ShowNotifyErrorMessage(HyokaGakusyuItiranLogic.GetMessageOfValidation(_CurrentSettingValues));
                    }
                }
            }
            catch (Exception e)
            {
                LoggerWrap.Warning(e.Message, e.StackTrace);
            }

            return retBool;
        }

        // 点数の入力値チェック
        private bool _IsEffectivePointValue(string strInput, int point, bool isShowMsg)
        {
            return true;
        }
        #region Excel/CSV処理

        /// <summary>
        /// クリップボードより文字列を取得しグリッドに貼り付ける
        /// </summary>
        protected override void PasteExcelData()
        {
            string pasteText = string.Empty;
            // 貼り付け先：right
            var currentGrid = this.ugdRight;
            try
            {
                // Pasting needs an active cell in ugdRight as its starting point. Without one, the
                // user is asked to select an input cell.
                if (currentGrid.ActiveCell != null)
                {
                    if (Clipboard.ContainsText())
                    {
                        pasteText = Clipboard.GetText();
                    }
                    else
                    {
                        this.ShowNotifyErrorMessage("コピーされたデータがありません");
                    }

                    // The paste confirmation is asked even when the clipboard held no text, in
                    // which case pasteText is still empty.
                    if (this.ShowYesNoMessage("コピーされたデータを貼り付けてよろしいですか？"))
                    {
                        // Updates and row synchronization are suspended during the paste, and the
                        // finally block resumes both. Cells are then repainted once, not per
                        // value.
                        currentGrid.BeginUpdate();
                        currentGrid.SuspendRowSynchronization();
                        // Cells are switched to formatted-text display before the values are
                        // written.
                        this.ugdRight.DisplayLayout.Override.CellDisplayStyle = CellDisplayStyle.FormattedText;
                        //クリップボードデータ取得
                        _PasteExcelData(currentGrid, pasteText);
                        //合計欄データ取得更新
                        UpdataAggregateGrid();
                    }
                }
                else
                {
                    this.ShowNotifyErrorMessage("入力欄を選択してください");
                }
            }
            catch (Exception e)
            {
                LoggerWrap.Warning(e.Message, e.StackTrace);
            }
            finally
            {
                currentGrid.ResumeRowSynchronization();
                currentGrid.EndUpdate();
            }
        }

        #endregion

        /// <summary>
        /// 評価貼り付け
        /// </summary>
        /// <param name="grid"></param>
        /// <param name="pasteText"></param>
        private void _PasteExcelData(UltraGrid grid, string pasteText)
        {
            // The active cell's column index and the active row index mark the paste origin.
            // Pasted rows go downward from that row, and values go rightward across eligible
            // columns.
            int pasteStartColIndex = grid.ActiveCell.Column.Index; // クリックした列
            int pasteStartRowIndex = grid.ActiveRow.Index; // クリックした行
            int rowCount = grid.Rows.Count(); // 行の数

            // カラム取得
            UltraGridColumn[] colms = this.GetColumnsCollectionArray(grid.DisplayLayout.Bands[0].Columns);

            // 貼り付けられる列のカラム名
            UltraGridColumn[] finalColms = colms.Where(q =>
                {
                    // Paste targets are the visible HYOKA_ and HANTEI_ columns whose index is at
                    // or to the right of the clicked column, in collection order.
                    return !q.Hidden && ((q.Key.StartsWith("HYOKA_") || q.Key.StartsWith("HANTEI_"))
                        && q.Index >= pasteStartColIndex && !q.Key.StartsWith("HAITEN_GOKEI"));
                }
            ).ToArray();

            // 行の分割：改行
            string[] rowCharArray = new string[] { String.Empty };
            // 列の分割：タブ
            string[] colCharArray = new string[] { String.Empty };
            try
            {
                string newlineTabCode = ("\r\n"); // 改行コード
                // データのラストの改行を削除
                if (pasteText.EndsWith(newlineTabCode))
                {
                    // One trailing CRLF is stripped, so text copied from a spreadsheet does not
                    // add an empty final row.
                    pasteText = pasteText.Substring(
                        0, pasteText.Length - newlineTabCode.Length);
                }
                // Rows split on newlines after normalizing CRLF. For example, "A\tB\r\nC" gives
                // the rows "A\tB" and "C", and each row then splits on tabs.
                rowCharArray = pasteText.Replace("\r\n", "\n").Split('\n');

                // rowIndex walks grid rows from the start row and loopRow walks pasted rows. The
                // loop ends at the grid's last row or when the pasted rows run out, whichever
                // comes first.
                for (int rowIndex = pasteStartRowIndex, loopRow = 0; rowIndex < rowCount; rowIndex++)
                {
                    // 貼り付けデータが無い時点でループ終了
                    if (rowCharArray.Length < loopRow + 1)
                    {
                        break;
                    }

                    colCharArray = rowCharArray[loopRow].Split('\t');

                    int loopColms = 0;

                    // A value is consumed only when it is written. A non-editable column is
                    // skipped without advancing loopColms, so pasting A and B over a locked middle
                    // column puts A and B in the next two editable columns.
                    foreach (var colm in finalColms.ToList())
                    {
                        // 編集可能セルのみ
                        if (colm.CellActivation != Activation.AllowEdit)
                        {
                            continue;
                        }

                        // 評価記号(abc)/評定(321)以外は対象外とする
                        if (!(colm.Key.StartsWith("HYOKA_") || colm.Key.StartsWith("HANTEI_")))
                        {
                            continue;
                        }

                        // 貼り付けデータが無い時点でループ終了
                        if (colCharArray.Length <= loopColms)
                        {
                            // Running out of tab-separated values ends this row, and the remaining
                            // target columns keep their values.
                            break;
                        }

                        string setData = colCharArray[loopColms];

                        // 教科ロック中
                        if (this.CheckIsKyokaDataLockOfGakki(ugdRight, copyKyokaLockData))
                        {
                            // If CheckIsKyokaDataLockOfGakki reports a lock, the whole paste stops
                            // here. Cells written before that point keep their new values.
                            return;
                        }

                        // An invalid value shows the validation message once per value and is
                        // written as null, which clears the target. A valid empty string is also
                        // stored as null.
                        if (_IsEffectiveGridActiveValue(grid.ActiveCell, setData, true))
                        {
                            if (setData == string.Empty)
                            {
                                setData = null;
                            }
                        }
                        else
                        {
                            // 入力値チェックで×なら空に
                            setData = null;
                        }

                        string colKey = colm.Key;

                        // The target cell is looked up by column key in the current grid row, so
                        // column order in the clipboard maps onto finalColms order, not onto grid
                        // keys.
                        var gridCell = grid.Rows[rowIndex].Cells[colKey];
                        gridCell.Value = setData;

                        loopColms++;

                    }

                    loopRow++;

                }
            }
            catch (Exception e)
            {
                LoggerWrap.Error(e.Message, e.StackTrace);
            }
        }
        /// <summary>
        /// Reports whether any HYOKA_ cell, or also any HANTEI_ cell when isHantei is true, holds a
        /// value. The scan covers every row when isAll is true, or only the active row otherwise.
        /// Callers use it to decide whether a confirmation prompt is needed.
        /// </summary>
        private bool _IsExistHyokaData(bool isAll, bool isHantei)
        {
            bool ret = false;

            // Without an active row the result is false even in whole-grid mode, so the callers
            // then skip their confirmation and clearing.
            if (ugdRight.ActiveRow == null)
            {
                return false;
            }

            if (isAll)
            {
                foreach (UltraGridRow row in ugdRight.Rows)
                {
                    foreach (UltraGridCell cell in row.Cells)
                    {
                        if (cell.Column.Key.StartsWith("HYOKA_") || (isHantei && cell.Column.Key.StartsWith("HANTEI_")))
                        {
                            if (!cell.Value.IsNullValue())
                            {
                                ret = true;
                                // The break leaves only the current row's cell loop; the outer
                                // loop keeps scanning, but ret stays true once set.
                                break;
                            }
                        }
                    }
                }
            }
            else
            {
                foreach (UltraGridCell cell in ugdRight.ActiveRow.Cells)
                {
                    if (cell.Column.Key.StartsWith("HYOKA_") || (isHantei && cell.Column.Key.StartsWith("HANTEI_")))
                    {
                        if (!cell.Value.IsNullValue())
                        {
                            ret = true;
                            break;
                        }
                    }
                }
            }

            return ret;
        }
        /// <summary>
        /// 空白を指定値で埋める
        /// </summary>
        private void _PutDataFromEmpty(string hyoka, string hantei)
        {
            // Every editable cell in every row is visited, HYOKA_ and HANTEI_ alike. A null or
            // blank cell receives hyoka, or hantei when its key starts with HANTEI_.
            // OnRightNaviChanged and the mini keyboard call this with "B" and "2".
            foreach (UltraGridRow row in ugdRight.Rows)
            {
                foreach (UltraGridCell cell in row.Cells)
                {
                    if (this.IsAllowEditCell(cell))
                    {
                        if (cell.Value.IsNullValue() || cell.Text == "")
                        {
                            var set = hyoka;
                            if (cell.Column.Key.StartsWith("HANTEI_"))
                            {
                                set = hantei;
                            }
                            cell.SetValue(set, true);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// 評価Bを全部消す
        /// </summary>
        private void _PutDataToEmpty()
        {
            // Clearing starts only if some HYOKA_ or HANTEI_ value exists and the user confirms.
            if (_IsExistHyokaData(true, true))
            {
                if (this.ShowYesNoMessage("全ての項目「評価B」のデータをクリアしてもよろしいですか？"))
                {
                    foreach (UltraGridRow row in ugdRight.Rows)
                    {
                        foreach (UltraGridCell cell in row.Cells)
                        {
                            if (this.IsAllowEditCell(cell))
                            {
                                if (!cell.Value.IsNullValue())
                                {
                                    // Both the symbol B and the grade 2 are cleared, undoing what
                                    // _PutDataFromEmpty("B", "2") fills in. Other values stay.
                                    if (cell.Value.ToString() == "B" || cell.Value.ToString() == "2")
                                    {
                                        cell.SetValue(null, true);
                                    }
                                }
                            }
                        }
                    }

                    UpdataAggregateGrid();
                }
            }
        }

        /// <summary>
        /// 得点欄のA,B,Cを評価欄にコピーする
        /// ただし、入力がある場合は上書きの確認をする
        /// </summary>
        private void _CopyDataScoreToHyoka()
        {
            // 上書きチェック
            if (this._IsExistHyokaData(true, false))
            {
                // The overwrite prompt appears only when a HYOKA_ value already exists (grades are
                // not checked), and declining aborts the copy.
                if (!this.ShowYesNoMessage("すでに入力されているデータは消去されますがよろしいですか？")) return;
            }

            foreach (UltraGridRow row in this.ugdRight.Rows)
            {
                foreach (UltraGridCell cell in row.Cells)
                {
                    if (cell.Column.Key.Contains("TOKUTEN_"))
                    {
                        // A score is copied when its text is a non-empty substring of "ABC"; for
                        // example "A" or "B" pass, while "D" or "3" do not.
                        if (!cell.Value.IsNullValue()
                            && "ABC".Contains(cell.Value.ToString())
                            && cell.Value.ToString().Length != 0)
                        {
                            // The target cell shares the score column's key with TOKUTEN_ replaced
                            // by HYOKA_. A target in a column that is not editable (subject or
                            // term lock) is left unchanged.
                            string key = cell.Column.Key.Replace("TOKUTEN_", "HYOKA_");
                            var eCellKey = row.Cells[key];
                            if (eCellKey.Column.CellActivation != Activation.AllowEdit)
                            {
                                continue;
                            }
                            eCellKey.Value = cell.Value;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// 児童の評価をすべてクリアする
        /// </summary>
        private void _ClearAllHyokaData()
        {
            // This works on the active row only. The prompt appears only when that student has a
            // HYOKA_ value, and confirming clears every editable non-empty cell in the row, grades
            // included.
            if (_IsExistHyokaData(false, false))
            {
                if (this.ShowYesNoMessage("選択した児童の全ての項目「評価」のデータをクリアしてもよろしいですか？"))
                {
                    foreach (UltraGridCell cell in this.ugdRight.ActiveRow.Cells)
                    {
                        if (this.IsAllowEditCell(cell))
                        {
                            if (!cell.Value.IsNullValue())
                            {
                                cell.Value = null;
                            }
                        }
                    }

                    UpdataAggregateGrid();
                }
            }
        }
        /// <summary>
        /// This re-lays out the grids when the control resizes. For a panel 600 high with
        /// _ugdBottomHeight 80, both bottom grids get Top 519 and the left grid gets Height 521,
        /// overlapping the bottom grids by 2 pixels. Widths follow the same formulas as SetupGrid.
        /// </summary>
        protected override void OnResize(object sender, EventArgs e)
        {
            this.ugdLeft.Height = this.pnlSubBody.Height - (this._ugdBottomHeight + ___BOTTOM_SPACE_OFFSET) + 2;
            this.ugdLeftB.Top = this.pnlSubBody.Height - (this._ugdBottomHeight + ___BOTTOM_SPACE_OFFSET);
            this.ugdRight.Width = pnlSubBody.Width - (ugdLeft.Width + ___GRID_LEFT_POSITION + ___LEFT_RIGHT_SPACE_OFFSET) - ___RIGHT_SPACE_OFFSET;
            this.ugdRight.Height = ugdLeft.Height;
            this.ugdRightB.Top = pnlSubBody.Height - (this._ugdBottomHeight + ___BOTTOM_SPACE_OFFSET);
            this.ugdRightB.Width = this.pnlSubBody.Width - (ugdLeft.Width + ___GRID_LEFT_POSITION + ___LEFT_RIGHT_SPACE_OFFSET) - 20;
        }
        #region イベント

        /// <summary>
        /// 登録するボタンが押された場合にイベントを起こします。
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void OnUpdateData(object sender, EventArgs e)
        {
            // Saving needs a registered student and an unlocked term. With no unsaved edits, the
            // user is told the data is already registered.
            if (!this.IsNotEntryJido())
            {
                // 学期ロック中
                if(this.CheckIsDataLockOfGakki(true))
                {
                    return;
                }

                if (this.IsEdit)
                {
                    if (this.ShowYesNoMessage("表示されている学習の記録の設定を登録しますか？"))
                    {
                        LoggerWrap.Performance(PerformanceEnum.Save, "「入力通知表(学習の記録)」の保存理開始");
                        this.SaveData();
                        LoggerWrap.Performance(PerformanceEnum.Save, "「入力通知表(学習の記録)」の保存終了");
                    }
                }
                else
                {
                    this.ShowNotifyInformationMessage("既に登録済みです");
                }
            }
        }

        /// <summary>
        /// 左ナビが切り替えた場合にイベントを起こす
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void OnLeftNaviChanged(object sender, EventArgs e)
        {
            // データ連携の画面として作成中の場合は左ナビ操作しない
            if (!IsUnderDevelopmentFunc)
            {
                // Settings are re-read from the navigation before the command is handled, so the
                // reloads below use the newly selected class or term.
                this.SetCurrentSettingValues();

                var navi = (NaviEventArgs)e;
                switch (navi.eventCommand)
                {
                    // A class change redoes the full control and navigation setup before
                    // reloading. A term change only reloads data and rebuilds the grid.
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
                }
            }

            // 画面名を更新
            this.UpdateTitle(this.TitleName, this.MakeTitleInfo(this._TitleInfoItems));

            // The title and grid view are refreshed for every left-navigation event, including the
            // ones that skipped the reload.
            this.InitializeGridView();
        }

        /// <summary>
        /// 右ナビが切り替えた場合にイベントを起こす
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void OnRightNaviChanged(object sender, EventArgs e)
        {
            #region メッセージ系
            // Several independent command blocks follow, checked one after another. A lock or
            // confirmation return inside a block also skips the totals refresh at the end.
            string pushKigo = null;
            int code;

            switch (((NaviEventArgs)e).eventCommand)
            {
                // RETURN rebuilds the grid and reloads data without re-reading the settings first.
                case (int)RIGHTNAVI_COMMON_EVENT_TYPE.RETURN:
                    this.SetupGrid();
                    this.LoadData();
                    break;
                case (int)RIGHTNAVI_COMMON_EVENT_TYPE.TANGEN_HYOKA_JIDO_ERROR:
                    this.ShowNotifyErrorMessage("この操作は無効です\n先に児童設定から児童を登録してください");
                    break;
                case (int)RIGHTNAVI_COMMON_EVENT_TYPE.TANGEN_HYOKA_TEST_ERROR:
                    this.ShowNotifyErrorMessage("この操作は無効です\n先にテスト設定からテストを登録してください");
                    break;
                case (int)RIGHTNAVI_COMMON_EVENT_TYPE.TANGEN_HYOKA_LOCK_ERROR:
                    this.ShowNotifyErrorMessage("編集可能なクラスがありません\n学期ロックがされているため、単元評価の流し込みを行うことはできません");
                    break;
                default:
                    break;
            }

            #region 数字キー、アルファベットを入力した時の処理
            // Symbol input applies only when ugdRight has an active cell, the term is unlocked,
            // and the active column is a HYOKA_ or HANTEI_ column.
            if (this.ugdRight.ActiveCell != null && ((NaviEventArgs)e).eventCommand == (int)RIGHTNAVI_HYOKA_EVENT_TYPE.MARUBATU_INPUT)
            {
                // 学期ロック中
                if (CheckIsDataLockOfGakki(true))
                {
                    return;
                }

                //評価処理
                if (!(this.ugdRight.ActiveCell.Column.Key.Contains("HYOKA_")
                    || this.ugdRight.ActiveCell.Column.Key.Contains("HANTEI_")))
                {
                    return;
                }

                // 記号の番号
                code = 0;
                // The event value is mapped to an index into the symbol name tables. Values 1, 2
                // and 3 give 3, 1 and 2, values 4 and 5 keep their numbers, 8 gives 6, and
                // anything else gives 0. For example, value 2 in a HYOKA_ cell writes
                // HYOKA_TYPE_NAME[1].
                switch (((NaviEventArgs)e).eventValue)
                {
                    case 1:
                        code = 3;
                        break;
                    case 2:
                        code = 1;
                        break;
                    case 3:
                        code = 2;
                        break;
                    case 4:
                        code = 4; // 全部
                        break;
                    case 5:
                        code = 5; // 全部
                        break;
                    case 8:
                        code = 6; // 評価無し
                        break;
                }
                // The table depends on the active column, HYOKA_TYPE_NAME for evaluation columns
                // and HANTEI_TYPE_NAME for grade columns, with the same index into both.
                if (this.ugdRight.ActiveCell.Column.Key.Contains("HYOKA_"))
                {
                    pushKigo = Constants.HYOKA_TYPE_NAME[code];
                }
                else if (this.ugdRight.ActiveCell.Column.Key.Contains("HANTEI_"))
                {
                    pushKigo = Constants.HANTEI_TYPE_NAME[code];
                }

                // This relies on every single-cell MARUBATU_TYPE value being below MARU_ALL.
                if (((NaviEventArgs)e).eventValue < (int)MARUBATU_TYPE.MARU_ALL) // 単一セルへの入力
                {
                    // 教科ロック中
                    if (this.CheckIsKyokaDataLockOfGakki(ugdRight, copyKyokaLockData))
                    {
                        return;
                    }

                    //ナビの記号を入力する
                    PastMultiSelectedCellsOfGrid(this.ugdRight, pushKigo);
                    _MoveCursor();
                }
                else if (this._CurrentSettingValues.CursorMove == (int)CURSOR_MOVE.DOWN) // 全評価..カーソルパターン
                {
                    // 教科ロック中
                    if (this.CheckIsKyokaDataLockOfGakki(ugdRight, copyKyokaLockData))
                    {
                        return;
                    }

                    // 列の全児童に入力する
                    var key = ugdRight.ActiveCell.Column.Key;

                    // With the cursor moving down, an all-fill writes pushKigo into the active
                    // column for every student, after the subject-lock check above.
                    foreach (UltraGridRow row in this.ugdRight.Rows)
                    {
                        row.Cells[key].Value = pushKigo;
                    }
                }
                else // 全評価..通常
                {
                    if (this.IsAllKyokaDataLock(copyKyokaLockData))
                    {
                        return;
                    }

                    // With the cursor moving right, an all-fill writes across the active student's
                    // row. The symbol is re-picked per cell, because the row mixes HYOKA_ and
                    // HANTEI_ columns and each table gives a different word for the same index.
                    foreach (UltraGridCell cell in this.ugdRight.ActiveRow.Cells)
                    {
                        if (IsAllowEditCell(cell))
                        {
                            if (cell.Activation == Activation.AllowEdit && cell.Column.Key.Contains("HYOKA_"))
                            {
                                pushKigo = Constants.HYOKA_TYPE_NAME[code];
                            }
                            else // 判定は数字以外ない
                            {
                                pushKigo = Constants.HANTEI_TYPE_NAME[code];
                            }

                            cell.Value = pushKigo;
                        }
                    }
                }
            }
            #endregion

            #region コピー
            // Copy needs an active cell and copies the current multi-cell selection.
            if (((NaviEventArgs)e).eventCommand == (int)RIGHTNAVI_COMMON_EVENT_TYPE.COPY_DATA && this.ugdRight.ActiveCell != null)
            {
                CopyMultiSelectedCellsOfGrid(this.ugdRight);
            }
            #endregion コピー

            #region 貼り付け
            // Paste through the navigation checks only the term lock here, because the per-cell
            // subject check happens in SetCellPastData.
            if (((NaviEventArgs)e).eventCommand == (int)RIGHTNAVI_COMMON_EVENT_TYPE.PAST_DATA)
            {
                // 学期ロック中
                if (CheckIsDataLockOfGakki(true))
                {
                    return;
                }

                //貼り付けメソッド
                PastMultiSelectedCellsOfGrid(this.ugdRight);
            }
            #endregion 貼り付け

            #region 空白を埋める
            if (((NaviEventArgs)e).eventCommand == (int)RIGHTNAVI_COMMON_EVENT_TYPE.TO_EMPTY)
            {
                // 学期ロック中
                if (CheckIsDataLockOfGakki(true))
                {
                    return;
                }

                if (this.IsAllKyokaDataLock(copyKyokaLockData))
                {
                    return;
                }

                // The fill-blanks command writes B into empty evaluation cells and 2 into empty
                // grades, then repaints symbol colours across ugdRight.
                this._PutDataFromEmpty("B", "2");
                ReChangeFontColorOfABC(ugdRight);
            }
            #endregion

            #region 評価Bを消す
            // FROM_EMPTY clears the B and 2 values again through _PutDataToEmpty, which asks for
            // confirmation first.
            if (((NaviEventArgs)e).eventCommand == (int)RIGHTNAVI_COMMON_EVENT_TYPE.FROM_EMPTY)
            {
                // 学期ロック中
                if (CheckIsDataLockOfGakki(true))
                {
                    return;
                }

                if (this.IsAllKyokaDataLock(copyKyokaLockData))
                {
                    return;
                }

                this._PutDataToEmpty();
            }
            #endregion

            #region クリップボードにコピー
            // The clipboard export ignores locks because it only reads the grid.
            if (((NaviEventArgs)e).eventCommand == (int)RIGHTNAVI_COMMON_EVENT_TYPE.TO_CLIPBOARD) // Clipボード
            {
                this.AllDataToClipboard(ugdRight);
            }
            #endregion コピー

            #region 各々(得点→授業評価)
            // PLOT_DATA copies A/B/C scores from TOKUTEN_ columns into the matching HYOKA_
            // columns.
            if (((NaviEventArgs)e).eventCommand == (int)RIGHTNAVI_COMMON_EVENT_TYPE.PLOT_DATA)
            {
                // 学期ロック中
                if (CheckIsDataLockOfGakki(true))
                {
                    return;
                }

                if (this.IsAllKyokaDataLock(copyKyokaLockData))
                {
                    return;
                }

                this._CopyDataScoreToHyoka();
            }
            #endregion

            #region 1人分の評価データを全部消す
            // CLEAR_DATA empties every editable cell of the active student after confirmation.
            if (((NaviEventArgs)e).eventCommand == (int)RIGHTNAVI_COMMON_EVENT_TYPE.CLEAR_DATA)
            {
                // 学期ロック中
                if (CheckIsDataLockOfGakki(true))
                {
                    return;
                }

                if (this.IsAllKyokaDataLock(copyKyokaLockData))
                {
                    return;
                }

                this._ClearAllHyokaData();
            }
            #endregion

            #region 評定自動計算
            // A manual recalculation requires auto grading and grade display both enabled. The
            // term-lock check is silent here, unlike the other commands.
            if (((NaviEventArgs)e).eventCommand == (int)RIGHTNAVI_HYOKA_EVENT_TYPE.DO_RECALC
                && this._CurrentSettingValues.IsAutoHyotei && this._CurrentSettingValues.IsDispHyotei)
            {
                // 学期ロック中
                if (this.CheckIsDataLockOfGakki(dispMsg: false))
                {
                    return;
                }

                if (ShowYesNoMessage(
                        string.Concat("すべての評定を自動計算しますが、", Environment.NewLine, "よろしいでしょうか？")))
                {
                    this.SetteiAutoHyoteiLogic.SetAutoReCalcOfHyoteiValue(
                        this.ugdRight,
                        this._kyokaHasKantenData,
                        this._hyoteiKijyunData,
                        this._CurrentSettingValues);
                }
            }
            #endregion

            #region Print出力
            if (((NaviEventArgs)e).eventCommand == (int)RIGHTNAVI_COMMON_EVENT_TYPE.PRINT)
            {
                // 本人はロック中も出力できるようにする
                if (!this.IsNotEntryJido())
                {
                    // Printing asks to save unsaved edits first. It stops only when the user
                    // agrees and the save fails; declining prints the unsaved grid.
                    if (IsEdit && this.ShowYesNoMessage("データが変更されております。保存しますか？")
                        && !this.SaveData(false))
                    {
                        return;
                    }
                    this.Printout();
                }
            }
            #endregion

            #region ミニキーボードの表示
            if (((NaviEventArgs)e).eventCommand == (int)RIGHTNAVI_COMMON_EVENT_TYPE.SOFT_KEYBORD)
            {
                // The mini keyboard opens in alphabet mode with right and down as its cursor
                // choices. It then receives the current student and 観点 names.
                CURSOR_MOVE[] cursorMoves = { CURSOR_MOVE.RIGHT, CURSOR_MOVE.DOWN };

                ShowSoftKeyWindow(SOFTKEYBORD_MODE.ALPHABET, false, cursorMoves);
                this.SendSoftKeybordParams(this.ugdRight);
            }
            #endregion ミニキーボードの表示

            #region Excel出力
            // Both Excel exports need a registered student and run even while the term is locked.
            if (((NaviEventArgs)e).eventCommand == (int)RIGHTNAVI_COMMON_EVENT_TYPE.EXCEL)
            {
                // 本人
                if (!this.IsNotEntryJido())
                {
                    this.ExcelOutPut();
                }
            }
            #endregion Excel出力

            #region 教科連携Excel/CSVファイル作成
            if (((NaviEventArgs)e).eventCommand == (int)RIGHTNAVI_COMMON_EVENT_TYPE.C4TH)
            {
                // 本人
                if (!this.IsNotEntryJido())
                {
                    this.ExcelOutPutForKoumuRenkei();
                }
            }
            #endregion
            #endregion
            // Every command that reaches this point refreshes the totals, including commands that
            // changed nothing.
            this.UpdataAggregateGrid();
        }

        /// <summary>
        /// グリットを初期化
        /// </summary>
        private void ugd_InitializeRow(object sender, InitializeRowEventArgs e)
        {
            // HYOKA and HANTEI cells outside header columns get their symbol colour as each row
            // initializes.
            foreach (UltraGridCell cell in e.Row.Cells)
            {
                if (!cell.Column.Key.StartsWith("HEAD"))
                {
                    if (cell.Column.Key.Contains("HYOKA")
                        || cell.Column.Key.Contains("HANTEI"))
                    {
                        // 色替え
                        base.ChangeFontColorOfABC(cell);
                    }
                }
            }
        }

        /// <summary>
        /// Gridにフォーカスした時に最初のグリットをActiveCellに設定する。
        /// なくてもキーイベント使用できますが、日本語と英語に切り替え漢字入力すると、
        /// ActiveCellNullExceptionが出てしまうので…
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void ugdRight_Enter(object sender, EventArgs e)
        {
            try
            {
                UltraGrid ugdItiran = ugdRight;
                // If the grid has rows but no active cell, its first cell is activated so that
                // typed input has a target cell.
                if (0 < ugdItiran.Rows.Count && ugdItiran.ActiveCell == null)
                {
                    ugdItiran.ActiveCell = ugdItiran.Rows[0].Cells[0];
                }
            }
            catch (Exception ex)
            {
                LoggerWrap.Error(ex.Message, ex.StackTrace);
            }
        }

        /// <summary>
        /// グリットセルがダブルクリックされた時に値を順に切り替える。
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void ugd_DoubleClickCell(object sender, DoubleClickCellEventArgs e)
        {
            try
            {
                // 学期ロック中
                if(this.CheckIsDataLockOfGakki(true))
                {
                    return;
                }

                // Cells whose Value is null are ignored, as are double clicks while the term or
                // the cell's subject is locked.
                if (e.Cell.Value == null)
                {
                    return;
                }

                if (CheckIsKyokaDataLockOfGakki(ugdRight, copyKyokaLockData))
                {
                    return;
                }

                // ダブルクリックで値を変えられるようにする
                if (e.Cell.Column.Key.StartsWith("HYOKA_"))
                {
                    // GetRepeatWord gives the next value in the cycle for the current settings.
                    // The second argument is true for evaluation columns and false for grade
                    // columns.
                    var originalValue = e.Cell.Value.ToNullOrString();
                    var niceChangeValue = "";
                    niceChangeValue = HyokaGakusyuItiranLogic.GetRepeatWord(originalValue, true, _CurrentSettingValues);
                    e.Cell.Value = niceChangeValue;
                    ugdRight.Refresh();
                    ugdRightB.Refresh();
                }

                if (e.Cell.Column.Key.StartsWith("HANTEI_"))
                {
                    var originalValue = e.Cell.Value.ToNullOrString();
                    var niceChangeValue = "";
                    niceChangeValue = HyokaGakusyuItiranLogic.GetRepeatWord(originalValue, false, _CurrentSettingValues);
                    e.Cell.Value = niceChangeValue;
                    ugdRight.Refresh();
                    ugdRightB.Refresh();
                }

                // Totals are rebuilt after any double click that got past the checks, even when
                // the column was neither HYOKA_ nor HANTEI_.
                UpdataAggregateGrid(); // 合計列を更新
            }
            catch (Exception ex)
            {
                LoggerWrap.Error(ex.Message, ex.StackTrace);
                this.ShowExceptionMessage(ex);
            }
        }

        /// <summary>
        /// どこでもキー入力でAbc入力
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void ugd_KeyPress(object sender, KeyPressEventArgs e)
        {
            var ugd = (UltraGrid)sender;
            try
            {
                // Lock checks run only for characters that could change a cell, so control keys
                // still work while the term or subject is locked.
                if (Char.IsLetterOrDigit(e.KeyChar) || "-/".Contains(e.KeyChar))
                {
                    if (this.CheckIsDataLockOfGakki(dispMsg: true))
                    {
                        return;
                    }
                    // 教科ロック中
                    if(this.CheckIsKyokaDataLockOfGakki(ugdRight, copyKyokaLockData))
                    {
                        return;
                    }
                }

                // Without an active cell nothing is written, and the key falls through unhandled.
                if (ugd.ActiveCell == null)
                {
                    return;
                }

                string[] keyName = { ("TOKUTEN_") };
                if (keyName.Contains(ugd.ActiveCell.Column.Key) || ugd.ActiveCell.Hidden == true)
                {
                    return;
                }

                // Hidden cells and cells in columns that are not AllowEdit are ignored. SetupGrid
                // disables TOKUTEN and locked columns, so keys typed there do nothing.
                if (ugd.ActiveCell.Column.CellActivation != Activation.AllowEdit)
                {
                    return;
                }

                // Enter moves the cursor in the configured direction without changing the cell.
                if (e.KeyChar == '\r')
                {
                    _MoveCursor();
                }
                else if (Char.IsLetterOrDigit(e.KeyChar) || "-/".Contains(e.KeyChar))
                {
                    // 変更ワードを差し込む
                    string changeWord = null;
                    var checkHyouka = ( ugd.ActiveCell.Column.Key.Contains("HYOKA_")) ? true : false;
                    // GetWordToValue maps the typed character to the stored word for evaluation or
                    // grade columns. A null result means the key is not valid for this column
                    // type.
                    changeWord = HyokaGakusyuItiranLogic.GetWordToValue(e.KeyChar, checkHyouka, _CurrentSettingValues);

                    if (changeWord != null)
                    {
                        // Cellのイベントをエディットモードのままにしていると発生しないため
                        if (this.IsKeyPressCanEnterEditMode(ugd, e))
                        {
                            // When more than one cell is selected, the cells are recorded before
                            // edit mode starts. ugdRight_AfterExitEditMode then copies the typed
                            // value into all of them and clears the list.
                            this._isCellSelectMulti = ugd.Selected.Cells.Count > 1;
                            if (this._isCellSelectMulti)
                            {
                                foreach (UltraGridCell cell in ugd.Selected.Cells)
                                {
                                    selectedCells.Add(cell);
                                }
                            }
                            this.DoEnterEditMode(ugd, e);
                        }
                        // The stored word is written upper-cased, so a typed "a" lands as "A".
                        this.DoInputCellValue(ugd, changeWord.ToUpper());

                        // _MoveCursor has already moved the active cell by the time the checks
                        // below run, so they read the cell the cursor landed on.
                        _MoveCursor();

                        // prevent CellEventHandler event
                        if (ugd.ActiveCell.Value != null)
                        {
                            if (string.IsNullOrEmpty(ugd.ActiveCell.Value.ToString()))
                            {
                                e.Handled = true;
                            }
                            else
                            {
                                e.Handled = true;
                                ugd.ActiveCell.Value = ugd.ActiveCell.Value;
                            }
                        }
                        UpdataAggregateGrid();
                    }
                    else
                    {
                        // An invalid key shows the allowed-input message and is swallowed, so the
                        // cell keeps its previous value.
                        this.ShowNotifyErrorMessage(HyokaGakusyuItiranLogic.GetMessageOfValidation(_CurrentSettingValues));
                        e.Handled = true;
                    }
                }
                else
                {
                    // Control characters pass through to the grid, while any other printable key
                    // is blocked.
                    if (Char.IsControl(e.KeyChar))
                    {
                        // 制御キーはそのまま通す
                        return;
                    }
                    // それ以外のキーはブロックする
                    e.Handled = true;
                }
            }
            catch (Exception ex)
            {
                LoggerWrap.Warning(ex.Message, ex.StackTrace);
            }
        }

        /// <summary>
        /// キーボードを新規に押された押された時のイベント
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void ugd_KeyDown(object sender, KeyEventArgs e)
        {
            try
            {
                UltraGrid ugd = (UltraGrid)sender;

                // Arrow and other cursor keys are handled by the base helper before the shortcut
                // switch below.
                this.SetActionCursorKeyOfGrid(ugd, e);

                #region キー操作

                switch (e.KeyData)
                {
                    // Ctrl+A selects all cells and Ctrl+C copies the selection. Neither checks
                    // locks, because they do not change data.
                    case Keys.A | Keys.Control:
                        this.SelectCellAllOfGrid(ugd);
                        e.Handled = true;
                        break;
                    case Keys.C | Keys.Control:
                        this.CopyMultiSelectedCellsOfGrid(ugd);
                        e.Handled = true;
                        break;

                    // Ctrl+V and Delete check both locks before changing cells, then rebuild the
                    // totals.
                    case Keys.V | Keys.Control:
                        // 学期ロック中
                        if (this.CheckIsDataLockOfGakki(dispMsg:true))
                        {
                            return;
                        }

                        if (this.CheckIsKyokaDataLockOfGakki(ugdRight, copyKyokaLockData))
                        {
                            return;
                        }

                        this.PastMultiSelectedCellsOfGrid(ugd);
                        UpdataAggregateGrid();
                        e.Handled = true;
                        break;

                    case Keys.Delete:
                        // 学期ロック中
                        if (this.CheckIsDataLockOfGakki(dispMsg: true))
                        {
                            return;
                        }
                        if (this.CheckIsKyokaDataLockOfGakki(ugdRight, copyKyokaLockData))
                        {
                            return;
                        }
                        this.DeleteMultiSelectedCellsOfGrid(ugd);
                        UpdataAggregateGrid();
                        e.Handled = true;
                        break;

                    // Ctrl+Y and Ctrl+Z only refresh the totals; the redo or undo itself is left
                    // to the grid.
                    case Keys.Y | Keys.Control:
                        UpdataAggregateGrid();
                        break;
                    case Keys.Z | Keys.Control:
                        UpdataAggregateGrid();
                        break;

                    case Keys.B | Keys.Control:
                        break;
                    case Keys.W | Keys.Control:
                        break;
                    case Keys.X | Keys.Control:
                        break;
                }
                #endregion
            }
            catch (Exception ex)
            {
                LoggerWrap.Error(ex.Message, ex.StackTrace);
            }
        }

        // カーソル移動
        private void _MoveCursor()
        {
            // The cursor target is chosen among non-header, non-label columns within rows 0 to
            // Count-1. The starting column index is kept to detect a move back to an earlier
            // column.
            UltraGrid currentGrid = ugdRight;

            int topRow = 0;
            int bottomRow = currentGrid.Rows.Count - 1;
            int leftColumn = 0;
            int rightColumn = currentGrid.ActiveCell.Column.Index;

            // カラム取得
            UltraGridColumn[] colms = this.GetColumnsCollectionArray(currentGrid.DisplayLayout.Bands[0].Columns);

            // 移動対象のカラムを取得
            var movedReformColms = colms.Where(q => q.RowLayoutColumnInfo.LabelPosition != LabelPosition.LabelOnly && !q.Key.StartsWith("HEAD_")).ToArray();
            // Trailing hidden columns are trimmed from the right bound. For example, ten movable
            // columns with the last two hidden give posMax 9, then 8, then 7. Position 0 is never
            // trimmed.
            int posMax = movedReformColms.Count() - 1;
            // 一番最後の列が非表示項目の場合は除く
            for (var j = posMax; j > 0; j--)
            {
                if (movedReformColms[j].Hidden == false)
                {
                    break;
                }
                posMax--;
            }

            // GetNextMoveCell picks the next cell from the bounds and the configured direction.
            // The cell is then activated and edit mode is left, so the next key starts a fresh
            // edit.
            int cursorMoveIndex = this._CurrentSettingValues.CursorMove;
            currentGrid.ActiveCell = this.GetNextMoveCell(currentGrid, topRow, bottomRow, leftColumn, posMax, cursorMoveIndex);
            currentGrid.PerformAction(UltraGridAction.ActivateCell, false, false);
            currentGrid.PerformAction(UltraGridAction.ExitEditMode, false, false);

            // When the cursor lands on an earlier column, such as moving from the last column onto
            // the next row, the horizontal scroll goes back to the left edge.
            if (currentGrid.ActiveCell.Column.Index < rightColumn)
            {
                currentGrid.ActiveColScrollRegion.Position = 0;
            }
        }

        /// <summary>
        /// グリットのアクティブセル変更後のイベント
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        protected override void ugdRight_AfterCellActivate(object sender, EventArgs e)
        {
            try
            {
                var ugd = (UltraGrid)sender;
                if (ugd.ActiveCell != null)
                {
                    SendSoftKeybordParams(ugd);
                }
            }
            catch (Exception ex)
            {
                LoggerWrap.Warning(ex.Message, ex.StackTrace);
            }
            // The base handler runs after the soft keyboard update, even when that update threw.
            base.ugdRight_AfterCellActivate(sender, e);
        }

        /// <summary>
        /// 入力した値をキーボードに渡す
        /// </summary>
        private void SendSoftKeybordParams(UltraGrid grid)
        {
            // Nothing happens unless the mini keyboard window is open. The cell must also pass
            // SetInitialCellPosition for HYOKA_ columns before names are sent.
            if (this._softKeyWindow != null)
            {
                if (!this.SetInitialCellPosition(grid, "HYOKA_"))
                {
                    return;
                }

                // The student code is parsed from the row's JIDO_CD text, and the matching cached
                // student supplies the name shown on the keyboard.
                int jidoCd = int.Parse(grid.ActiveCell.Row.Cells["JIDO_CD"].Text);
                var jidoData = this.GetCacheOfJidoData.Where(q => q.JIDO_CD == jidoCd).FirstOrDefault();
                if (jidoData != null)
                {
                    this._softKeyWindow.SetJidoName(jidoData.JIDO_NAME_BANGO);
                }

                string name = "";
                string key = grid.ActiveCell.Column.Key;
                if (key.StartsWith("HYOKA_") || key.StartsWith("TOKUTEN_"))
                {
                    // Only a key with exactly three underscore-separated parts gets a 観点 name. For
                    // example, "HYOKA_3_2" looks up subject 3 and 観点 2 in the 観点 master, and any
                    // other shape leaves the name empty.
                    string[] keySplit = grid.ActiveCell.Column.Key.Split(___INDEX_DELIMITER);
                    if (keySplit.Count() == 3)
                    {
                        int kyokaCd = int.Parse(keySplit[1]);
                        int kantenCd = int.Parse(keySplit[2]);

                        var kantenData = this.GetCacheOfKantenMaster.FirstOrDefault(q => q.KYOKA_CD == kyokaCd && q.KANTEN_CD == kantenCd);
                        if (kantenData != null)
                        {
                            name = kantenData.KANTEN_NAME;
                        }
                    }
                }
                else if (grid.ActiveCell.Column.Key.StartsWith("HANTEI_"))
                {
                    // Grade columns show the fixed label 評定. The totals are rebuilt on every
                    // activation while the keyboard is open.
                    name = "評定";
                }

                this._softKeyWindow.SetKantenName(name);
                UpdataAggregateGrid();
            }
        }

        /// <summary>
        /// セルの値が更新された後に発生するイベント
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void ugdRight_AfterCellUpdate(object sender, CellEventArgs e)
        {
            // Header columns never count as edits, and other columns count only when the value's
            // text differs from the original.
            if (!e.Cell.Column.Key.StartsWith("HEAD_") && e.Cell.Value.ToString() != e.Cell.OriginalValue.ToString())
            {
                this.IsEdit = true;
            }

            // With auto grading on, a direct grade edit only sets IsEdit. An evaluation edit makes
            // SetAutoCalcOfHyoteiValue recalculate the grade value for that cell's subject from
            // _hyoteiKijyunData.
            if (this._CurrentSettingValues.IsAutoHyotei)
            {
                if (e.Cell.Column.Key.StartsWith("HANTEI"))
                {
                    this.IsEdit = true;
                    return;
                }
                else if (e.Cell.Column.Key.StartsWith("HYOKA_"))
                {
                    this.SetteiAutoHyoteiLogic.SetAutoCalcOfHyoteiValue(e.Cell, this._hyoteiKijyunData, this._CurrentSettingValues);
                }
            }
        }

        /// <summary>
        /// グリットが活性化する前のイベント
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void ugdRight_BeforeCellActivate(object sender, CancelableCellEventArgs e)
        {
            #region 選択セルに入っている列とコラムヘッダーの色を変更
            // 評価の列が選択された場合
            if (e.Cell.Column.Key.StartsWith("TOKUTEN_") || e.Cell.Column.Key.StartsWith("HYOKA_") || e.Cell.Column.Key.StartsWith("HANTEI_"))
            {
                // The key is split on underscores. Four parts (an evaluation or score column)
                // highlight the matching KANTEN_NAME_ column and the subject header; two parts
                // (HANTEI_n) highlight HEAD_HANTEI_n and HEAD_KYOKA_n.
                var splitKey = e.Cell.Column.Key.Split('_');

                // 列のkeyを取得
                string headerKey = "HEAD_SOGOKEI";
                // そして、行のタグを取得
                int tagRowIndex = e.Cell.Row.Index;
                // 評価の列の場合
                if (splitKey.Count() == 4)
                {
                    // With a four-part key such as HYOKA_3_x_y, the subject header becomes
                    // HEAD_KYOKA_3 and the 観点 name column KANTEN_NAME_3_x_y is coloured. Any other
                    // part count keeps HEAD_SOGOKEI.
                    headerKey = "HEAD_KYOKA_" + splitKey[1];
                    var headOfBand = e.Cell.Band;
                    headOfBand.Columns["KANTEN_NAME_" + splitKey[1] + "_" + splitKey[2] + "_" + splitKey[3]].Header.Appearance.BackColor = Constants.INPUT_SENTAKU_BACKCOLOR;
                    // 児童評価
                    if (e.Cell.Column.Key.StartsWith("TOKUTEN_"))
                    {
                        headOfBand.Columns["TOKUTEN_" + splitKey[1] + "_" + splitKey[2] + "_" + splitKey[3]].Header.Appearance.BackColor = Constants.INPUT_SENTAKU_BACKCOLOR;
                    }
                    // 行列共に教科観点とわかると良いだろう。
                    if (e.Cell.Column.Key.StartsWith("HYOKA_"))
                    {
                        headOfBand.Columns["HYOKA_" + splitKey[1] + "_" + splitKey[2] + "_" + splitKey[3]].Header.Appearance.BackColor = Constants.INPUT_SENTAKU_BACKCOLOR;
                    }
                }
                // 判定の列の場合
                else if (splitKey.Count() == 2)
                {
                    headerKey = "HEAD_KYOKA_" + splitKey[1];

                    // 行列共に教科観点と児童評定とわかると良いだろう。
                    if (e.Cell.Column.Key.StartsWith("HANTEI_"))
                    {
                        e.Cell.Band.Columns["HEAD_HANTEI_" + splitKey[1]].Header.Appearance.BackColor = Constants.INPUT_SENTAKU_BACKCOLOR;
                    }
                }
                // 各々教科のバンドの色とかえる
                e.Cell.Band.Columns[headerKey].Header.Appearance.BackColor = Constants.INPUT_SENTAKU_BACKCOLOR;

                // 列ヘッダの色を変える
                e.Cell.Column.Header.Appearance.BackColor = Constants.INPUT_SENTAKU_BACKCOLOR;

                // The left grid row is found by the right grid's row index, so both grids must
                // list students in the same order.
                this.ugdLeft.Rows[tagRowIndex].Cells["SYUSSEKI_BANGO"].Appearance.BackColor = Constants.INPUT_SENTAKU_BACKCOLOR;
                this.ugdLeft.Rows[tagRowIndex].Cells["JIDO_NAME"].Appearance.BackColor = Constants.INPUT_SENTAKU_BACKCOLOR;

            }

            // 左のアクティブ表示
            this.ugdLeft.Selected.Cells.Clear();
            #endregion

        }

        /// <summary>
        /// This undoes the highlighting applied by ugdRight_BeforeCellActivate, using the same key
        /// splitting on the cell being left. It resets header colours and the student's number and
        /// name cells to their defaults.
        /// </summary>
        private void ugdRight_BeforeCellDeactivate(object sender, System.ComponentModel.CancelEventArgs e)
        {

            #region 選択セルに入っている列とコラムヘッダーの色を変更
            // It reads ugdRight.ActiveCell, which is the cell being left because this runs before
            // deactivation completes.
            var checkActiveKey = this.ugdRight.ActiveCell.Column.Key;
            // 評価の列に居たとき
            if (checkActiveKey.StartsWith("TOKUTEN_") || checkActiveKey.StartsWith("HYOKA_") || checkActiveKey.StartsWith("HANTEI_"))
            {
                var splitKey = this.ugdRight.ActiveCell.Column.Key.Split('_');

                // 列のkeyを取得
                string headerKey = "HEAD_SOGOKEI";
                // そして、行のタグを取得
                int tagRowIndex = this.ugdRight.ActiveCell.Row.Index;
                // 評価の列の場合
                if (splitKey.Count() == 4)
                {
                    headerKey = "HEAD_KYOKA_" + splitKey[1];
                    this.ugdRight.DisplayLayout.Bands[0].Columns["KANTEN_NAME_" + splitKey[1] + "_" + splitKey[2] + "_" + splitKey[3]].Header.Appearance.ResetBackColor();

                    if (checkActiveKey.StartsWith("TOKUTEN_"))
                    {
                        this.ugdRight.DisplayLayout.Bands[0].Columns["TOKUTEN_" + splitKey[1] + "_" + splitKey[2] + "_" + splitKey[3]].Header.Appearance.ResetBackColor();
                    }

                    if (checkActiveKey.StartsWith("HYOKA_"))
                    {
                        this.ugdRight.DisplayLayout.Bands[0].Columns["HYOKA_" + splitKey[1] + "_" + splitKey[2] + "_" + splitKey[3]].Header.Appearance.ResetBackColor();
                    }
                }
                // 判定の列の場合
                else if (splitKey.Count() == 2)
                {
                    headerKey = "HEAD_KYOKA_" + splitKey[1];
                    // 行列共に教科観点と児童評定とわかると良いだろう。
                    if (checkActiveKey.StartsWith("HANTEI_"))
                    {
                        this.ugdRight.DisplayLayout.Bands[0].Columns["HEAD_HANTEI_" + splitKey[1]].Header.Appearance.ResetBackColor();
                    }
                }

                this.ugdRight.DisplayLayout.Bands[0].Columns[headerKey].Header.Appearance.ResetBackColor();
                ugdRight.ActiveCell.Column.Header.Appearance.ResetBackColor();

                this.ugdLeft.Rows[tagRowIndex].Cells["SYUSSEKI_BANGO"].Appearance.ResetBackColor();
                this.ugdLeft.Rows[tagRowIndex].Cells["JIDO_NAME"].Appearance.ResetBackColor();
            }
            #endregion
        }

        /// <summary>
        /// 改善のため，ベースで実装している同イベントをオーバーライドしている
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        protected void ugdRight_BeforeCellActivate2(object sender, CancelableCellEventArgs e)
        {
            // Headers and the student name are highlighted first. Then every row's background,
            // alpha mode and alpha level are reset, so a full pass over the rows runs on each
            // activation.
            ugdRight_BeforeCellActivate(sender,e);
            int iRowCnt = this.ugdRight.Rows.Count;
            for (int iIndex = 0; iIndex < iRowCnt; iIndex++)
            {
                Infragistics.Win.Appearance oAppearance = this.ugdRight.Rows[iIndex].Appearance;
                oAppearance.BackColor = Color.Empty;
                oAppearance.BackColorAlpha = Infragistics.Win.Alpha.Default;
                oAppearance.AlphaLevel = 0;
            }
        }

        /// <summary>
        /// 改善のため，ベースで実装している同イベントをオーバーライドしている
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        protected void ugdRight_AfterCellActivate2(object sender, EventArgs e)
        {
            // The activation override runs first, then the newly active row is painted red at
            // alpha level 230. The reset in ugdRight_BeforeCellActivate2 clears that colour again
            // on the next activation.
            ugdRight_AfterCellActivate(sender, e);
            Infragistics.Win.Appearance oAppearance = this.ugdRight.Rows[this.ugdRight.ActiveRow.Index].Appearance;
            oAppearance.BackColor = Color.Red;
            oAppearance.BackColorAlpha = Infragistics.Win.Alpha.Opaque;
            oAppearance.AlphaLevel = 230;
        }

        #endregion

        #region ﾐﾆｷｰﾎﾞｰﾄﾞのｲﾍﾞﾝﾄ
        /// <summary>
        /// ミニキーボードからの要求を振り分ける
        /// </summary>
        /// <param name="eventName"></param>
        /// <param name="value"></param>
        /// <param name="score"></param>
        private void OnSoftKeyEvent(string eventName, bool? value, int? score)
        {
            // 未取得時
            if (ugdRight == null)
            {
                return;
            }

            // 学期ロック中
            if(this.CheckIsDataLockOfGakki(true))
            {
                return;
            }

            // 教科ロック中
            if(this.CheckIsKyokaDataLockOfGakki(ugdRight, copyKyokaLockData))
            {
                return;
            }

            // After the grid and lock guards, the request is routed by name to the matching
            // private handler. Each handler is called with moveCursor true.
            switch (eventName)
            {
                case "OnSoftKeyMaxScoreSetRequest":
                    this.SoftKeyMaxScoreSetRequest(true);
                    break;
                case "OnSoftKeyScoreClearRequest":
                    this.OnSoftKeyScoreClearRequest(true);
                    break;
                case "OnSoftKeyScoreSetRequest":
                    this.OnSoftKeyScoreSetRequest(true, value.Value, score.Value);
                    break;
            }
        }

        /// <summary>
        /// The score from the keyboard is written through OnSoftKeyEvent, which applies the lock
        /// guards, and the totals are refreshed afterwards.
        /// </summary>
        protected override void OnSoftKeyScoreSetRequest(bool value, int score)
        {
            this.OnSoftKeyEvent("OnSoftKeyScoreSetRequest", value, score);
            this.UpdataAggregateGrid();
        }

        /// <summary>
        /// The score's text is validated, so 3 becomes "3", and an invalid score writes nothing. A
        /// valid one is pasted into the current selection, and then the cursor moves.
        /// </summary>
        private void OnSoftKeyScoreSetRequest(bool moveCursor, bool value, int score)
        {
            try
            {
                UltraGrid currentGrid = ugdRight;
                if (currentGrid.ActiveRow == null || currentGrid.ActiveCell == null)
                {
                    this.ShowNotifyErrorMessage("入力欄を選択してください");
                    return;
                }

                // 入力値チェック
                if (!_IsEffectiveGridActiveValue(currentGrid.ActiveCell, score.ToString(), true))
                {
                    // 入力値チェックで×なら無効とする
                    return;
                }

                // The score text is written to every selected cell, and cells in locked or
                // read-only columns are left to the paste helper's own checks.
                PastMultiSelectedCellsOfGrid(currentGrid, score.ToString());
                UpdataAggregateGrid();

                if (moveCursor)
                {
                    _MoveCursor();
                }
            }
            catch (Exception e)
            {
                LoggerWrap.Error(e.Message, e.StackTrace);
                throw;
            }
        }
        /// <summary>
        /// The keyboard's max-score button goes through the same guards as other soft-key requests.
        /// </summary>
        protected override void OnSoftKeyMaxScoreSetRequest()
        {
            this.OnSoftKeyEvent("OnSoftKeyMaxScoreSetRequest", null, null);
            this.UpdataAggregateGrid();
        }
      
        private void SoftKeyMaxScoreSetRequest(bool moveCursor)
        {
            try
            {
                UltraGrid currentGrid = ugdRight;

                if (!_ValidGridFillSoftKeybord(currentGrid))
                    return;

                // On this screen the max-score button writes "A" into the selection.
                string value = "A";

                PastMultiSelectedCellsOfGrid(currentGrid, value);
                UpdataAggregateGrid();

                if (moveCursor)
                {
                    _MoveCursor();
                }
                this.IsEdit = true;
            }
            catch (Exception e)
            {
                LoggerWrap.Error(e.Message, e.StackTrace);
                throw;
            }
        }
        /// <summary>
        /// The totals are refreshed before the clear request is dispatched, and the private handler
        /// refreshes them again after clearing.
        /// </summary>
        protected override void OnSoftKeyScoreClearRequest()
        {
            this.UpdataAggregateGrid();
            this.OnSoftKeyEvent("OnSoftKeyScoreClearRequest", null, null);
        }
        private void OnSoftKeyScoreClearRequest(bool moveCursor)
        {
            try
            {
                UltraGrid currentGrid = ugdRight;

                if (!_ValidGridFillSoftKeybord(currentGrid))
                    return;

                // An empty string is pasted into the selection. SetCellPastData then stores it as
                // null, provided the empty string passes validation.
                PastMultiSelectedCellsOfGrid(currentGrid, "");
                UpdataAggregateGrid();

                if (moveCursor)
                {
                    _MoveCursor();
                }
                this.IsEdit = true;
            }
            catch (Exception e)
            {
                LoggerWrap.Error(e.Message, e.StackTrace);
                throw;
            }
        }
        /// <summary>
        /// Absence marks do not apply to this screen, so the button only shows a message.
        /// </summary>
        protected override void OnSoftKeyAbsenteeSetRequest(bool enable)
        {
            this.UpdataAggregateGrid();
            this.ShowNotifyErrorMessage("入力できないボタンです");
        }
        /// <summary>
        /// This handler does its own grid, term-lock and active-cell checks instead of going
        /// through OnSoftKeyEvent.
        /// </summary>
        protected override void OnSoftKeyGradeSetRequest(string grade)
        {
            UltraGrid currentGrid = ugdRight;

            if (currentGrid == null)
            {
                return;
            }

            // 学期ロック中
            if(this.CheckIsDataLockOfGakki(true))
            {
                return;
            }

            if (currentGrid.ActiveRow == null || currentGrid.ActiveCell == null)
            {
                this.ShowNotifyErrorMessage("入力欄を選択してください");
                return;
            }

            this.OnSoftKeyGradeSetRequest(grade, true);
            UpdataAggregateGrid();
        }

        /// <summary>
        /// ミニキーボードで押された値を入力する
        /// </summary>
        /// <param name="grade"></param>
        /// <param name="singleCell"></param>
        private void OnSoftKeyGradeSetRequest(string grade, bool singleCell)
        {
            try
            {
                UltraGrid currentGrid = ugdRight;

                if (currentGrid == null || currentGrid.ActiveCell == null)
                {
                    return;
                }

                // "D" fills blanks with B and 2, and "E" clears them again, both across the whole
                // grid after the all-subject lock check. Edit mode is then left so the next key
                // starts fresh.
                if (grade == "D" || grade == "E")
                {
                    if (this.IsAllKyokaDataLock(copyKyokaLockData))
                    {
                        return;
                    }

                    // 空白補填
                    if (grade == "D")
                    { this._PutDataFromEmpty("B", "2"); }
                    // 評価Bをクリア
                    else
                    { this._PutDataToEmpty(); }
                    // 編集の状態のままであってはイケナイ
                    currentGrid.PerformAction(UltraGridAction.ExitEditMode, false, false);
                }
                else
                {
                    // 教科ロック中
                    if(this.CheckIsKyokaDataLockOfGakki(ugdRight, copyKyokaLockData))
                    { 
                        return; 
                    }

                    // Any other grade is turned into a stored word from its first character. An
                    // empty grade converts to null, which is pasted as is.
                    PastMultiSelectedCellsOfGrid(currentGrid, _ConvertValueOfSoftKeybord(currentGrid, grade));

                    if (singleCell)
                    {
                        _MoveCursor();
                    }
                }

                this.UpdataAggregateGrid();
                this.IsEdit = true;
            }
            catch (Exception e)
            {
                LoggerWrap.Error(e.Message, e.StackTrace);
                throw;
            }
        }

        /// <summary>
        /// ミニキーボードでカーソル移動方向を切り替える
        /// </summary>
        /// <param name="mode"></param>
        protected override void OnSoftKeyCursorSetRequest(CURSOR_MOVE mode)
        {
            switch (mode)
            {
                case CURSOR_MOVE.RIGHT:
                    // Only the radio buttons are changed here. InitializeControl later reads
                    // rbtnMoveCursor_1 to set CursorMove.
                    this._rightNavi.rbtnMoveCursor_1.IsChecked = true;
                    break;
                case CURSOR_MOVE.DOWN:
                    this._rightNavi.rbtnMoveCursor2.IsChecked = true;
                    break;
                default:
                    try
                    {
                        this.ShowNotifyErrorMessage("利用できないボタンです");
                    }
                    catch (Exception e)
                    {
                        LoggerWrap.Error(e.Message, e.StackTrace);
                        throw;
                    }
                    break;
            }
        }

        /// <summary>
        /// Converts a keyboard grade string to its stored word. It returns null for an empty string
        /// or a character that GetWordToValue rejects, and it throws if no cell is active.
        /// </summary>
        private string _ConvertValueOfSoftKeybord(UltraGrid grid, string value)
        {
            bool isHyoka = grid.ActiveCell.Column.Key.Contains("HYOKA_");
            try
            {
                char[] chars = value.ToCharArray();
                String convData = null;
                if (chars.Length > 0)
                {
                    convData = HyokaGakusyuItiranLogic.GetWordToValue(chars[0], isHyoka, _CurrentSettingValues);
                }
                return convData;
            }
            catch (Exception e)
            {
                LoggerWrap.Error(e.Message, e.StackTrace);
                throw;
            }
        }

        /// <summary>
        /// ミニキーボードで入力可能なセルが選択されているかを返す
        /// </summary>
        /// <param name="grid"></param>
        /// <returns></returns>
        private bool _ValidGridFillSoftKeybord(UltraGrid grid)
        {
            if (grid == null)
                return false;

            // A keyboard write needs an active row and cell in a visible column whose band column
            // is AllowEdit. Otherwise the user is asked to select an input cell.
            if (grid.ActiveRow == null || grid.ActiveCell == null
                || grid.ActiveCell.Column.Hidden || grid.Rows.Band.Columns[grid.ActiveCell.Column.Key].CellActivation != Activation.AllowEdit)
            {
                this.ShowNotifyErrorMessage("入力欄を選択してください");
                return false;
            }
            return true;
        }

        #endregion ミニキーボードのイベント

        #region ReportPrintRequest

        /// <summary>
        /// Builds the list report from _dtGakusyuData and returns its document, or null if building
        /// fails. A progress form is shown meanwhile and is always closed and disposed, with each
        /// step guarded separately.
        /// </summary>
        private SectionDocument PreviewPrint(System.Drawing.Printing.PageSettings PageSettings, bool IsReduce)
        {
            FrmProgress frm = null;
            SectionDocument doc = null;

            try
            {
                frm = new FrmProgress();
                frm.Show();
                frm.Refresh();

                // Counts are recomputed before the per-観点 totals are read, so the report prints
                // the current values.
                this.HyokaGakusyuItiranLogic.ReTotalCountEachOfJido(this._dtGakusyuData);// 数の更新
               
                RptHyokaGakusyuItiran rpt = new RptHyokaGakusyuItiran();
                rpt.PageType = PAGE_INPUT_TYPE.ITIRAN;

                // The per-観点 counts, the subject list, the settings and the cache are passed to
                // MakeHeaderDetailObject to build the report header and detail layout.
                List<int[]> counts = this.HyokaGakusyuItiranLogic.GetTotalCountEachOfKanten(this._dtGakusyuData);

                rpt.DataSource = this._dtGakusyuData;
                rpt.TitleName = Title;
                rpt.MakeHeaderDetailObject(this._kyokaHasKantenData, counts, this._CurrentSettingValues, this._quatetoCache);

                if (PageSettings != null)
                {
                    this.SetPageSettings(rpt, PageSettings);
                }
                // Top and bottom margins are fixed after any caller page settings are applied, so
                // they override those settings.
                rpt.PageSettings.Margins.Top = 0.5f;
                rpt.PageSettings.Margins.Bottom = 0.25f;

                // Reduction to A3 is applied last, after the page settings and margins.
                if (IsReduce)
                {
                    this.SetIsReduce(rpt, PRINT_PAPER_SIZE.A3SIZE);
                }

                // プレビュー作成
                rpt.Run();

                // The report runs before its document is read, so the returned document already
                // contains the rendered pages.
                doc = rpt.Document;
            }
            catch (ApplicationException e)
            {
                LoggerWrap.Error(e.Message, e.StackTrace);
            }
            catch (Exception e)
            {
                LoggerWrap.Error(e.Message, e.StackTrace);
                Console.Write(e.Message);
            }
            finally
            {
                // The progress form is closed and disposed in separate guarded steps, so a failure
                // in Close does not skip Dispose.
                if (frm != null)
                {
                    try
                    {
                        frm.Close();
                    }
                    catch (Exception e)
                    {
                        LoggerWrap.Error(e.Message, e.StackTrace);
                    }
                    try
                    {
                        frm.Dispose();
                    }
                    catch (Exception e)
                    {
                        LoggerWrap.Error(e.Message, e.StackTrace);
                    }
                }
            }
            return doc;
        }

        /// <summary>
        /// レポートの印刷/PDF作成処理
        /// </summary>
        /// <param name="pageSettings"></param>
        /// <param name="isPreview"></param>
        /// <param name="isReduce"></param>
        /// <returns></returns>
        private SectionDocument ReportPrintRequest(System.Drawing.Printing.PageSettings pageSettings, bool isPreview, bool isReduce)
        {
            // This is the print form's callback. It rebuilds the document with the form's page
            // settings and opens the preview viewer only when isPreview is true.
            SectionDocument doc = this.PreviewPrint(pageSettings, isReduce);

            if (isPreview)
            {
                this.CreatePreviewViewerDocument(doc);
            }

            return doc;
        }
        #endregion ReportPrintRequest

        /// <summary>
        /// 学習の記録の印刷を行います
        /// </summary>
        private void Printout()
        {
            GetPreview();
            // タイトルをセットする処理
            _CurrentSettingValues.PrintTestInfo = this.GetClassName + "／" + this.GetGakkiName + "／";

            using (FrmNonePrintRangePage frm = new FrmNonePrintRangePage())
            {
                frm.QuatetoCache = this._quatetoCache;
                this.PrintCustomInfo.PdfSaveName = this.TitleName;
                frm.PrintCustomInfo = this.PrintCustomInfo; // メンバ変数をForm側に渡す
                frm.PreviewCloseMode = false;
                // The first document is built with default page settings. Later print or PDF
                // requests from the form come back through ReportPrintRequest.
                frm.ARDocument = this.PreviewPrint(null, false);
                frm.ReportPrintRequest += new ReportPrintRequest(ReportPrintRequest);
                // 印刷ダイアログ設定
                frm.MyPrintDialog = this._PrintDialog;
                frm.ShowDialog();
            }
        }

        #region その他のグリッドアクション
        /// <summary>
        /// ミニキーボードの全てクリップボードにコピーを押下
        /// </summary>
        /// <param name="grid"></param>
        private void AllDataToClipboard(UltraGrid grid)
        {
            string setStr = "";

            // 行単位で横に連結してゆき、改行
            List<string> rowStrList = new List<string>();
            for (int row = 0; row < grid.Rows.Count(); row++)
            {
                List<string> colStrList = new List<string>();
                for (int col = 0; col < grid.Rows[row].Cells.Count; col++)
                {
                    var cell = grid.Rows[row].Cells[col];

                    // 出力するコラムを限定する。児童の名前と、評価と評定のみ
                    if (cell.Column.Key.StartsWith("JIDO_NAME")
                     || cell.Column.Key.StartsWith("HYOKA_")
                     || cell.Column.Key.StartsWith("HANTEI_") && this._CurrentSettingValues.IsDispHyotei)
                    {
                        // && binds tighter than ||, so the grade-display setting filters only
                        // HANTEI_ columns. JIDO_NAME and HYOKA_ columns are always copied.
                        colStrList.Add(cell.Text);
                    }
                }
                rowStrList.Add(String.Join("\t", colStrList.ToArray()));
            }
            // Each row is tab-separated and rows are joined with CRLF. For example, two students
            // give "A\tB\t3\r\nB\tC\t2".
            setStr = String.Join("\r\n", rowStrList.ToArray());

            //クリップボードにコピー
            Clipboard.SetDataObject(setStr);
            ShowNotifyInformationMessage("評価及び評定のデータをクリップボードにコピーしました");
        }
        #endregion その他グリッドアクション


        /// <summary>
        /// 右ナビAfterController
        /// </summary>
        /// <returns></returns>
        public override void AfterSubControllFilter()
        {
            // The settings pages opened from the right navigation are chosen with the student flag
            // on and the 準拠 and unit flags off.
            this.RedirectSettingPage(this._rightNavi, isJido: true,
                isJyunkyo:false, isTangen:false);
        }

        /// <summary>
        /// グリッドのセルにデータ入力時に、複数行を選択しているときしかEditmode終了時のイベントに処理が入らない
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        protected void ugdRight_AfterExitEditMode(object sender, EventArgs e)
        {
            // This only runs after a multi-selection edit started in ugd_KeyPress. Each recorded
            // editable cell receives the active cell's value, or null if that value fails
            // validation, and is recoloured.
            if (_isCellSelectMulti)
            {
                UltraGrid currentGrid = (UltraGrid)sender;
                foreach (UltraGridCell cell in selectedCells)
                {
                    if (cell.Column.RowLayoutColumnInfo.LabelPosition != LabelPosition.LabelOnly
                        && cell.Column.CellActivation == Activation.AllowEdit)
                    {
                        // Each recorded cell is looked up again by row and column index in the
                        // current grid before it is written.
                        var gridCell = currentGrid.Rows[cell.Row.Index].Cells[cell.Column.Index];
                        if (_IsEffectiveGridActiveValue(cell, currentGrid.ActiveCell.Text, false))
                        {
                            gridCell.SetValue(currentGrid.ActiveCell.Value, true);
                            ChangeFontColorOfABC(gridCell);
                        }
                        else
                        {
                            gridCell.SetValue(null, true);
                        }
                    }
                    
                }

                this.UpdataAggregateGrid();

                // The list and flag are reset, so the next single-cell edit does not copy into old
                // selections.
                selectedCells = new List<UltraGridCell>();
                this._isCellSelectMulti = false;
            }
        }

        /// <summary>
        /// グリットのコンテキストメニューのアイテムクリックイベント
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        protected override void ContexMenuOfGrid_ItemClicked(object sender, ToolStripItemClickedEventArgs e)
        {
            try
            {
                // Menu actions apply to the active grid. Paste and delete check the term and
                // subject locks first and then rebuild the totals.
                if (this.ActiveGrid != null)
                {
                    UltraGrid grid = this.ActiveGrid;

                    switch (e.ClickedItem.Name)
                    {
                        case "copy":
                            this.CopyMultiSelectedCellsOfGrid(grid);
                            break;
                        case "past":
                            if (this.CheckIsDataLockOfGakki(dispMsg: true))
                            {
                                return;
                            }

                            if (this.CheckIsKyokaDataLockOfGakki(ugdRight, copyKyokaLockData))
                            {
                                return;
                            }

                            this.PastMultiSelectedCellsOfGrid(grid);
                            this.UpdataAggregateGrid();
                            break;
                        case "del":
                            if (this.CheckIsDataLockOfGakki(dispMsg: true))
                            {
                                return;
                            }

                            if (this.CheckIsKyokaDataLockOfGakki(ugdRight, copyKyokaLockData))
                            {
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
                // The menu is hidden in every case, including when a lock check returns early.
                this.GridContextMenuStrip.Hide();
            }
        }

        /// <summary>
        /// グリットのセルに貼り付けデータを渡します
        /// </summary>
        /// <param name="grid">グリット</param>
        /// <param name="row">行</param>
        /// <param name="column">列</param>
        /// <param name="value">貼り付け値</param>
        protected override void SetCellPastData(UltraGrid grid, int row, UltraGridColumn column, string value)
        {
            string columnKey = column.Key;
            
            // セルの行数より、貼付け開始セル選択位置が大きい場合は抜ける
            if (grid.Rows.Count <= row)
            {
                // Rows beyond the grid end are ignored, so a paste taller than the remaining rows
                // is cut off.
                return;
            }

            UltraGridCell cell = grid.Rows[row].Cells[columnKey];

            
            // Cells in a locked subject, cells that are not editable, and the JIDO_CD column are
            // never overwritten by paste.
            if (CheckIsKyokaDataLockOfGakki(ugdRight, copyKyokaLockData) || cell.Activation != Activation.AllowEdit)
            {
                return;
            }

            if (columnKey.Equals("JIDO_CD") == true)
            {
                return;
            }
            // 表示記号を変換する
            if (cell.Column.Key.StartsWith("HYOKA_"))
            {
                // The pasted text is converted to the stored symbol form, ABC for evaluations and
                // 123 for grades, before it is validated. Invalid or empty values are stored as
                // null.
                value = this.ConvertValueTo123OrABC(value, DISP_KIGO_TYPE.ALPHABET_ABC);
            }
            else if (cell.Column.Key.StartsWith("HANTEI_"))
            {
                value = this.ConvertValueTo123OrABC(value, DISP_KIGO_TYPE.NUMERIC_123);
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

        /// <summary>
        /// Limits copy, paste and delete selections to visible HYOKA_ and HANTEI_ columns, so score
        /// and header columns are never touched.
        /// </summary>
        protected override List<UltraGridColumn> GetColmunsFilterSelectedCell(List<UltraGridColumn> colms)
        {
            var cols = colms.Where(
                q => !q.Hidden
                    && (q.Key.StartsWith("HYOKA_") || q.Key.StartsWith("HANTEI_"))
                );
            return cols.ToList();
        }

        /// <summary>
        /// リロード時に表示文字の色を変更する
        /// </summary>
        /// <param name="grid">データグリッド</param>
        protected override void ReChangeFontColorOfABC(UltraGrid grid)
        {
            try
            {
                // Every non-header HYOKA/HANTEI cell in every row is recoloured. Errors are logged
                // as warnings, and repainting stops at the failing cell.
                for (int row = 0; row < grid.Rows.Count(); row++)
                {
                    foreach (UltraGridCell cell in grid.Rows[row].Cells)
                    {
                        if (!cell.Column.Key.StartsWith("HEAD"))
                        {
                            if (cell.Column.Key.Contains("HYOKA")
                                ||
                                cell.Column.Key.Contains("HANTEI"))
                            {
                                // 色替え
                                base.ChangeFontColorOfABC(cell);
                            }
                        }
                    }
                }
            }
            catch (Exception e)
            {
                LoggerWrap.Warning(e.Message, e.StackTrace);
            }
        }

        #region Component Designer generated code
        /// <summary> 
        /// 必要なデザイナ変数です。
        /// </summary>
        private System.ComponentModel.IContainer components;

        /// <summary> 
        /// 使用中のリソースをすべてクリーンアップします。
        /// </summary>
        /// <param name="disposing">マネージ リソースを破棄する場合は true を指定し、その他の場合は false を指定します。</param>
        protected override void Dispose(bool disposing)
        {
            // The designer container is disposed only on an explicit Dispose, and the base control
            // is always disposed afterwards.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows フォーム デザイナで生成されたコード

        /// <summary>
        /// デザイナ サポートに必要なメソッドです。このメソッドの内容を
        /// コード エディタで変更しないでください。
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
        }

        #endregion

        #endregion
    }
}
