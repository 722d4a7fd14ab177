/*
 * Provides an editing screen on two Infragistics grids: the left grid lists the rows and the right
 * grid shows TOKUTEN_ reference columns next to editable HYOKA_ and HANTEI_ columns for each
 * subject. InitializeControl sets the settings and the XML path. InitializeLoadData then pulls the
 * cached data and a working copy of the subject lock rows, SetupGrid builds the columns and
 * applies those locks, and LoadGridData binds a DataTable to the right grid. Every input path
 * (typing, right-navi buttons, soft keyboard, paste, context menu) checks the locks and that the
 * active row's GAKKI_CD is 99, then recomputes totals. SaveData writes the grid table and the lock
 * rows to two connections in parallel and commits only when both writes succeed. Printing builds a
 * separate table and an ActiveReports document.
 */
using Infragistics.Win.UltraWinGrid;
using Infragistics.Win.UltraWinGrid.ExcelExport;
using System;
using System.Collections.Generic;
using System.Linq;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using System.Threading.Tasks;
using System.Transactions;
using System.Xml.Linq;
using GrapeCity.ActiveReports;
using GrapeCity.ActiveReports.Document;
using zaltaZo.Data;
using zaltaZo.Data.Constants;
using zaltaZo.Data.Entities;
using zaltaZo.Data.Enums;
using zaltaZo.Data.Models;
using zaltaZo.Common.Utils;
using zaltaZo.Settei.Logics;
using quateto.Common.Controls;
using quateto.Common.Controls.Main;
using quateto.Common.Controls.Main.Navi;
using quateto.Common.Forms;
using quateto.Common.Misc;
using quateto.Settei.Logics;
using quateto.TsuchihyoInput.Logics;
using quateto.TsuchihyoInput.Reports;
using quateto.TsuchihyoInput.Controls.Main.Navi;
using zaltaZo.Base.Extensions;
using Infragistics.Win;
using Visibility = System.Windows.Visibility;

namespace quateto.TsuchihyoInput.Controls.Main.Sub
{
    /// <summary>
    /// Screen class built on SubHasGridBase, which provides the grids ugdLeft and ugdRight,
    /// _quatetoCache, _CurrentSettingValues and the multi-cell copy, paste and delete helpers that
    /// this class steers through its overrides.
    /// </summary>
    public class HyokaGakusyuYouroku : SubHasGridBase
    {
        #region [宣言](定数)
        //画面のタイトル
        private const string Title = "学習の記録(要録)";
        /// <summary>本来はDB(TEST_DAT)から取得しているが、仕様が未定のため性格検査に限定して定義する（画面で選択されているTEST_OTHER_CDを確認する）</summary>
        private const int ___TEST_OTHER_CD = 1;
        /// <summary>グリッドの内部キー生成文字</summary>
        private const char ___INDEX_DELIMITER = '_';
        /// <summary>左グリッドの列幅</summary>
        private const int ___LEFT_GRID_WIDTH = 152;
        /// <summary> 左グリッドの開始Left座標　</summary>
        private const int ___GRID_LEFT_POSITION = 4;
        /// <summary> グリッドの開始Top座標　</summary>
        private const int ___GRID_TOP_POSITION = 0;
        /// <summary> 左右グリッドの右側の塗り幅 </summary>
        private const int ___LEFT_RIGHT_SPACE_OFFSET = -2;
        /// <summary> 右グリッドの右側の塗り幅 </summary>
        private const int ___RIGHT_SPACE_OFFSET = 4;
        /// <summary> 左右グリッドの底部の塗り幅 </summary>
        private const int ___BOTTOM_SPACE_OFFSET = 1;
        private const int ___TASSEI_TEST_TYPE = 22;
        /// <summary> 要録評価未入力で自動計算の場合の説明　</summary>
        private const string __IS_NOT_COMPLETE_AUTO_CALC_OF_YOUROKU = "要録評価が一つ以空欄のため、" + "\n" +  "自動計算が出来ない箇所がありました。";
        /// <summary>
        /// GAKKI_CD value that marks the rows open to input. isYouroku, CheckIsOfYouroku and
        /// ugd_InitializeRow compare rows against it, and the lock reads and writes in
        /// InitializeLoadData, SetupGrid, the header check handler and SaveData pass it as the
        /// gakki of the lock rows.
        /// </summary>
        private const int YourokuGakkiCd = 99;
        #endregion
        #region [宣言](フィールド)

        /// <summary>
        /// Right navigation panel given to the constructor. InitializeRightNavi sets which of its
        /// functions show and how its buttons are captioned, and InitializeControl reads the cursor
        /// direction from its radio button.
        /// </summary>
        private RightNaviHyoka _rightNavi;
        /// <summary>
        /// Criteria and per-student data built by InitializeLoadData from the cache.
        /// CreateHanteiForGridData uses them when the grid and print tables are built, and the
        /// auto-calculation passes use them when recalculating.
        /// </summary>
        private List<HyokakijyunData> _hyokaKijyunData;
        private List<AutoYourokuHyokaData> _yourokuHyokaKijyunData;
        private List<JidoTokutenData> _jidoTotatudoData;
        private List<JidoTokutenData> _jidoKanitaiData;
        /// <summary>
        /// Rebuilt from the refreshed cache after a successful save, so the next table build starts
        /// from the saved rows.
        /// </summary>
        private List<JidoTokutenData> _jidoHyokaHanteiData;
        private List<HyoteikijyunData> _hyoteiKijyunData;
        /// <summary>
        /// Set in ugd_KeyPress when typing starts while more than one cell is selected.
        /// ugdRight_AfterExitEditMode then copies the typed value to the cells held in
        /// selectedCells and clears both.
        /// </summary>
        private bool _isCellSelectMulti;
        private IContainer components;
        #endregion

        /// <summary>
        /// Table bound to ugdRight through a BindingSource, so cell edits land in its rows.
        /// SaveData writes it through SetHyokaHanteiData, and UpdataAggregateGrid recounts totals
        /// inside it.
        /// </summary>
        private DataTable _dtGakusyuData { get; set; }
        /// <summary>
        /// Separate table filled by PrintLoadData for reports, so building a report never touches
        /// the bound table.
        /// </summary>
        private DataTable _dtGakusyuDataForPrint { get; set; }
        private DataTable _dtGakusyu { get; set; }
        /// <summary>
        /// Subject and kanten layout built from the XML setting. SetupGrid creates the right-hand
        /// columns from it, so it has to be loaded before SetupGrid runs.
        /// </summary>
        private List<KyokaHasKantenData> _kyokaHasKantenData { get; set; }

        /// <summary>
        /// Set in InitializeControl and read by InitializeLoadData, which is why InitializeControl
        /// has to run first.
        /// </summary>
        private string _xmlPath;
        private XElement _xelmSettei;

        /// <summary>教科ロックの内容コピーを持つ</summary>
        private List<KYOKA_LOCK_DAT> copyKyokaLockData;

        #region [初期化]
        /// <summary>
        /// Wires the two navigation panels and the grid events and sets the cache's AutoHyoteiType.
        /// Nothing is loaded here; data comes in through InitialaizeClassControl and the left-navi
        /// handler, or through InitialaizeReturnControl.
        /// </summary>
        public HyokaGakusyuYouroku(LeftNavi uctlLeftNavi, RightNaviHyoka uctlRightNavi): base()
        {
            InitializeComponent();
            this._useCacheModeType = CACHE_MODE_TYPE.TSUCHIHYO;
            this.IsUnderDevelopmentFunc = false;

            this.TitleName = HyokaGakusyuYouroku.Title;
            _leftNavi = uctlLeftNavi;
            _rightNavi = uctlRightNavi;
            // 右ナビHyokaにより変更が必要
            _rightNavi.subPageCode = 502;
            // 画面ロード時は学習の記録入力用で取得
            _quatetoCache.AppRecodeData.AutoHyoteiType = AUTO_HYOTEI_TYPE.YOUROKU;
            // 要録の観点 or クラスで「第３段階評価 '3'」で評価をDB保存する（"ABC"から"3"へ変更するタイミングを調整するフラグ）
            this.IsForceStage3 = true;

            // Created empty here. InitializeRightNavi passes the copy, paste and delete items to
            // CreateContexMenuOfGrid, and ContexMenuOfGrid_ItemClicked dispatches on their NAME
            // values.
            GridContextMenuStrip = new ContextMenuStrip();
            // Single dialog instance handed to FrmPrintPage on each Printout, so every print run
            // reuses it.
            _PrintDialog = new PrintDialog();

            this.Resize += new System.EventHandler(this.OnResize);
            base.LeftNaviChanged += OnLeftNaviChanged;
            base.RightNaviChanged += OnRightNaviChanged;
            base.UpdateData += new EventHandler(this.OnUpdateData);
            // The left grid gets only scroll and activation handlers; all input handling is
            // attached to the right grid below.
            ugdLeft.AfterRowRegionScroll += new RowScrollRegionEventHandler(this.ugdLeft_AfterRowRegionScroll);
            ugdLeft.AfterCellActivate += new EventHandler(this.ugdLeft_AfterCellActivate);
            ugdRight.AfterRowRegionScroll += new RowScrollRegionEventHandler(this.ugdRight_AfterRowRegionScroll);
            ugdRight.AfterCellActivate += new EventHandler(this.ugdRight_AfterCellActivate);
            // KeyDown fires before KeyPress for the same key. The Ctrl shortcuts in ugd_KeyDown
            // therefore set _isKeyPressOnCtrlKey before ugd_KeyPress clears it in its finally
            // block.
            ugdRight.KeyPress += ugd_KeyPress;
            ugdRight.KeyDown += ugd_KeyDown;
            ugdRight.Enter += new System.EventHandler(this.ugdRight_Enter);
            ugdRight.AfterCellUpdate += new CellEventHandler(this.ugdRight_AfterCellUpdate);
            ugdRight.DoubleClickCell += new DoubleClickCellEventHandler(this.ugd_DoubleClickCell);
            ugdRight.BeforeCellActivate += new CancelableCellEventHandler(this.ugdRight_BeforeCellActivate);
            ugdRight.BeforeCellDeactivate += new CancelEventHandler(ugdRight_BeforeCellDeactivate);
            // Header check boxes on the subject columns switch that subject's lock through this
            // handler.
            ugdRight.BeforeHeaderCheckStateChanged += new BeforeHeaderCheckStateChangedEventHandler(this.BeforeHeaderCheckStateChanged);
            ugdRight.InitializeRow += ugd_InitializeRow;
            ugdRight.MouseDown += ugd_MouseDown;
            // A value typed into one cell is spread over a multi-cell selection after the editor
            // closes.
            ugdRight.AfterExitEditMode += new EventHandler(this.ugdRight_AfterExitEditMode);

        }

        /// <summary>
        /// Editable cells collected by ugd_KeyPress from the current selection.
        /// ugdRight_AfterExitEditMode replaces the list with a new empty one after using it.
        /// </summary>
        private List<UltraGridCell> selectedCells = new List<UltraGridCell>();

        #endregion
        /// <summary>
        /// Gates the DispHyotei default in InitializeControl.
        /// </summary>
        private bool _isInitPage = true;

        /// <summary>
        /// Logic objects created once per screen instance and shared by the loading, saving,
        /// auto-calculation and printing paths below.
        /// </summary>
        private HyokaGakusyuYourokuLogic HyokaGakusyuYourokuLogic = new HyokaGakusyuYourokuLogic(BLCLSID.HyokaGakusyuYourokuLogic);
        private SetteiGakusyuKantenLogic SetteiGakusyuKantenLogic = new SetteiGakusyuKantenLogic(BLCLSID.SetteiGakusyuKantenLogic);
        private SetteiAutoHyoteiLogic SetteiAutoHyoteiLogic = new SetteiAutoHyoteiLogic(BLCLSID.SetteiAutoHyoteiLogic);
        private SetteiAutoYourokuHyokaLogic SetteiAutoYourokuHyokaLogic = new SetteiAutoYourokuHyokaLogic(BLCLSID.SetteiAutoYourokuHyokaLogic);

        public HyokaGakusyuYouroku()
        {
        }

        /// <summary>
        /// Prepares the settings for a load: cursor direction, XML path, grid docking, title and
        /// lock symbol. No grid data is read here; InitializeLoadData does that later, using the
        /// _xmlPath set here.
        /// </summary>
        public override void InitializeControl()
        {
            try
            {
                if (_isInitPage)
                {
                    // Only while _isInitPage is true is DispHyotei forced to YES; other calls keep
                    // the current value.
                    _CurrentSettingValues.DispHyotei = BOOL_YES_NO.YES;
                }

                // If radio button 1 is checked, CursorMove is 1. Anything else, including an unset
                // IsChecked, gives 2. _MoveCursor and OnRightNaviChanged read this value.
                _CurrentSettingValues.CursorMove = _rightNavi.rbtnMoveCursor_1.IsChecked == true ? 1 : 2;
                _xmlPath = SetteiGakusyuKantenLogic.GetXMLPathOfYourokuHyokaItemSetting("setting_gakusyukanten_youroku.xml");

                pnlSubControl.Visible = false;
                // Docking is turned off because SetupGrid and OnResize position both grids by
                // hand.
                ugdLeft.Dock = ugdRight.Dock = DockStyle.None;
                InterruptMode = false;      // 中断ﾓｰﾄﾞは解除しておく
                SetCurrentSettingValues();
                // タイトル情報の設定
                _TitleInfoItems = new int[] { 1, 5 };
                SetCurrentSettingValues();

                _CurrentSettingValues.TestOtherCd = ___TEST_OTHER_CD;
                UpdateTitle(TitleName, MakeTitleInfo(_TitleInfoItems));
                // ロックシンボル更新
                UpdateDataLockSymbol(HyokaGakusyuYourokuLogic.GetDataLockList(_CurrentSettingValues.DataLock));
            }
            catch (Exception ex)
            {
                LoggerWrap.Error(ex.Message, ex.StackTrace);
                ShowExceptionMessage(ex);
            }
        }

        /// <summary>
        /// Shows only the class and student lists in the left navi and enables the subject list
        /// with a whole-year gakki entry. When IsUnderDevelopmentFunc is true the navi is left
        /// untouched; the constructor sets it to false.
        /// </summary>
        public override void  InitializeLeftNavi()
        {
            if ( IsUnderDevelopmentFunc == false)
            {
                // 左ナビの教科リストに”学年末・学年評定”を表示
                _leftNavi.suspendMode = true;
                _leftNavi.HideTangenListBox = true;
                _leftNavi.grdGakunen.Visibility = Visibility.Collapsed;
                _leftNavi.grdClass.Visibility = Visibility.Visible;
                _leftNavi.grdTuutiKyoka.Visibility = Visibility.Collapsed;
                _leftNavi.grdKyoka.Visibility = Visibility.Collapsed;
                _leftNavi.grdGakki.Visibility = Visibility.Collapsed;
                _leftNavi.grdTangen.Visibility = Visibility.Collapsed;
                _leftNavi.grdJido.Visibility = Visibility.Visible;
                _leftNavi.EnableKyokaListBox();
                _leftNavi.HasNenkanGakkiListBox(true);
                _leftNavi.suspendMode = false;
                _leftNavi.ResetGakunenOfCurrentClass();
            }
        }

        /// <summary>
        /// Chooses which right-navi functions are visible and relabels the mark buttons with the
        /// letters A to C. Their presses still arrive as MARUBATU_INPUT values, which
        /// OnRightNaviChanged turns into names for the column type.
        /// </summary>
        public override void InitializeRightNavi()
        {
            _rightNavi.suspendMode = true;
            _rightNavi.InitializeRightNavi();
            _rightNavi.fncSave.Visibility = Visibility.Visible;
            _rightNavi.fncPrint.Visibility = Visibility.Visible;
            _rightNavi.fncReturn.Visibility = Visibility.Collapsed;
            _rightNavi.fncMiniKeybord.Visibility = Visibility.Visible;
            _rightNavi.fncSettei.Visibility = Visibility.Collapsed;
            _rightNavi.fncAutoCalc.Visibility = Visibility.Collapsed;
            _rightNavi.fncInputType.Visibility = Visibility.Visible;
            _rightNavi.fncReadBunrei.Visibility = Visibility.Collapsed;
            _rightNavi.fncAddBunreiAll.Visibility = Visibility.Collapsed;
            _rightNavi.fncAddBunreiSelect.Visibility = Visibility.Collapsed;
            _rightNavi.fncOutputExcel.Visibility = Visibility.Collapsed;
            _rightNavi.fncSetteiKomoku.Visibility = Visibility.Collapsed;
            _rightNavi.fncSetteiHyotei.Visibility = Visibility.Visible;
            _rightNavi.fncGridControl.Visibility = Visibility.Visible;
            _rightNavi.fncSoftKeybord.Visibility = Visibility.Visible;
            _rightNavi.fncSetteiYourokuHyoka.Visibility = Visibility.Visible;
            _rightNavi.btnCopyData.Visibility = Visibility.Visible;
            _rightNavi.btnClearData.Visibility = Visibility.Visible;
            _rightNavi.btnFromEmpty.Visibility = Visibility.Visible;
            _rightNavi.btnToEmpty.Visibility = Visibility.Visible;
            _rightNavi.btnSmallCopyData.Visibility = Visibility.Visible;
            _rightNavi.btnSmallPastData.Visibility = Visibility.Visible;
            _rightNavi.btnToClipboard.Visibility = Visibility.Collapsed;
            _rightNavi.SetSetteiPage = SETTEI_PAGE_CD.GAKUSYU_KANTEN;
            _rightNavi.btnSetteiKomoku.Content = "観点の設定";

            // The return button appears only in InterruptMode. InitializeControl turns that mode
            // off, so on the InitialaizeClassControl path the button stays hidden.
            if (InterruptMode == true)
                _rightNavi.fncReturn.Visibility = Visibility.Visible;
            _rightNavi.txtMiniKeybordSubject.Text = "ＡＢＣ入力";
            _rightNavi.btnMaru.Content = "Ａ";
            _rightNavi.btnMaruAll.Content = "全Ａ";
            _rightNavi.btnSankaku.Content = "Ｂ";
            _rightNavi.btnSankakuAll.Content = "全Ｂ";
            _rightNavi.btnBatu.Content = "Ｃ";
            _rightNavi.btnBatuAll.Content = "全Ｃ";
            _rightNavi.rbtnInputType_1.Content = "個人別";
            _rightNavi.rbtnInputType_2.Content = "一覧表";
            _rightNavi.rbtnInputType_3.IsChecked = true;
            _rightNavi.suspendMode = false;

            // 右クリックメニュー作成
            CreateContexMenuOfGrid(new List<ContextMenuItems>
            {
                new ContextMenuItems { NAME = "copy", TEXT = "コピー", IS_USE = true },
                new ContextMenuItems { NAME = "past", TEXT = "貼り付け", IS_USE = true },
                new ContextMenuItems { NAME = "del", TEXT = "削除", IS_USE = true },

            }.ToList());
        }

        #region グリッド初期化

        /// <summary>
        /// Full re-initialisation in a fixed order. InitializeControl runs first because it sets
        /// _xmlPath and the settings that the navis and later loading read. An exception is logged
        /// and shown, and the remaining steps are skipped.
        /// </summary>
        public override void InitialaizeClassControl()
        {
            try
            {
                InitializeControl();
                InitializeLeftNavi();
                InitializeRightNavi();
            }
            catch (Exception ex)
            {
                LoggerWrap.Error(ex.Message, ex.StackTrace);
                base.ShowExceptionMessage(ex);
            }
        }
        #endregion
        #region 「戻る」押下による画面切り替え

        /// <summary>
        /// Runs when coming back from another page. It reloads the caches and lock copies, rebuilds
        /// the columns and binds the data, in that order, because SetupGrid needs
        /// _kyokaHasKantenData and copyKyokaLockData from InitializeLoadData.
        /// _quatetoCache.ClassObjectName names the page returned from, and only the two
        /// auto-calculation settings pages lead to a recalculation prompt.
        /// </summary>
        public override void InitialaizeReturnControl()
        {
            InitializeLeftNavi();
            base.SetCurrentSettingValues();
            //二重読み込み防止設定
            InitializeLoadData();
            PreLoadData();
            SetupGrid();
            LoadData();
            // Example: returning from SetteiAutoHyotei with IsAutoHyoteiOfYouroku and IsDispHyotei
            // both true asks once. On yes the grid is reloaded before the hyotei pass runs, so the
            // pass starts from freshly loaded rows.
            if (this._CurrentSettingValues.IsAutoHyoteiOfYouroku &&              // 自動計算の設定で「評定のみ」の計算を「有り」に設定されて
                this._CurrentSettingValues.IsDispHyotei &&                       // 且つ設定画面ですべての評定を自動計算する設定となっているとき
                _quatetoCache.ClassObjectName == "SetteiAutoHyotei"  &&         // 設定画面の自動計算設定から戻った場合で
                ShowYesNoMessage("すべての評定を自動計算しますが、" + Environment.NewLine + "よろしいでしょうか？"))
            {
                // 全項目（評定や要録評価等）を一度クリアする
                LoadData();
                // 全項目の自動計算を実行後
                SetteiAutoHyoteiLogic.SetAutoReCalcOfHyoteiValue(ugdRight, _kyokaHasKantenData, _hyoteiKijyunData, _CurrentSettingValues);
            }

            // The Youroku evaluation pass runs before the optional hyotei pass. Both write into
            // ugdRight, so the hyotei pass works on the grid as the first pass left it.
            if (this._CurrentSettingValues.IsAutoYourokuHyoka &&                // 自動計算の設定で「要録評価」の計算を「有り」に設定されて
                _quatetoCache.ClassObjectName == "SetteiAutoYourokuHyoka" &&   // 設定画面の自動計算設定から戻った場合で
                ShowYesNoMessage("すべての要録の評価を自動計算しますが、" + Environment.NewLine + "よろしいでしょうか？"))
            {
                // 全項目（評定や要録評価等）を一度クリアする
                LoadData();
                // 自動計算の設定により全項目の自動計算を処理
                SetteiAutoYourokuHyokaLogic.SetAutoReCalcOfYourokuHyokaValue(ugdRight, _kyokaHasKantenData, _yourokuHyokaKijyunData, _CurrentSettingValues);
                // 全項目の自動計算を実行後
                if (this._CurrentSettingValues.IsAutoHyoteiOfYouroku                &&              // 自動計算の設定で「評定のみ」の計算を「有り」に設定されて
                    this._CurrentSettingValues.IsDispHyotei                         )               // 且つ設定画面ですべての評定を自動計算する設定となっているとき
                {
                    SetteiAutoHyoteiLogic.SetAutoReCalcOfHyoteiValue(ugdRight, _kyokaHasKantenData, _hyoteiKijyunData, _CurrentSettingValues);
                }
                // IsCompleteAutoCalcOfYourokuHyoka is read after the passes to decide whether to
                // show the incomplete-calculation notice.
                if (!SetteiAutoYourokuHyokaLogic.IsCompleteAutoCalcOfYourokuHyoka)
                {
                    ShowNotifyErrorMessage(__IS_NOT_COMPLETE_AUTO_CALC_OF_YOUROKU);
                }
            }
        }
        /// <summary>
        /// 画面起動時や「戻る」で戻った時に実行される（下記情報の取得を遅延させる）
        /// </summary>
        /// <remarks>
        ///  ※起動時は外部関数でデータ取得させているため、外部関数では取得できずここで取得させている</remarks>
        protected override void InitializeLoadData()
        {
            // Order matters: the XML settings feed _kyokaHasKantenData, and that in turn feeds the
            // hyotei criteria. If a step throws, the error is shown and the fields not yet reached
            // keep their previous values.
            try
            {
                _xelmSettei = SetteiGakusyuKantenLogic.GetSettingXML(_xmlPath);
                _hyokaKijyunData = GetCacheOfHyokakijyunData;
                _kyokaHasKantenData = HyokaGakusyuYourokuLogic.GetKyokaHasKantenData(_xelmSettei,
                                                                                     GetCacheOfKyokaDataEachOfGakunen, GetCacheOfKantenMaster,
                                                                                     _CurrentSettingValues, true);
                _hyoteiKijyunData = SetteiAutoHyoteiLogic.GetAutoHyoteiKijyunData(GetCacheOfHyoteikijyunData, _kyokaHasKantenData, this._CurrentSettingValues);
                _yourokuHyokaKijyunData = SetteiAutoYourokuHyokaLogic.GetAutoYourokuHyokaKijyunData(GetCacheOfYourokuHyokakijyunData, _CurrentSettingValues);
                _jidoTotatudoData = HyokaGakusyuYourokuLogic.GetJidoTotatudoDataWithNenkan(GetCacheOfTokutenData, GetCacheOfTangenData, GetCacheOfJidoData,
                                                                                     _CurrentSettingValues);
                _jidoKanitaiData = HyokaGakusyuYourokuLogic.GetJidoKanitaiData(GetCacheOfTokutenKanitaiData, GetCacheOfTangenData, GetCacheOfJidoData,
                                                                                     _CurrentSettingValues);

                _jidoHyokaHanteiData = HyokaGakusyuYourokuLogic.GetJidoHyokaHanteiData(GetCacheOfGakusyuData, GetCacheOfJidoData,
                                                                                     _CurrentSettingValues);

                // 教科ロックの読み出し
                var srcKyokaLockData = HyokaGakusyuYourokuLogic.SelectKyokaLockRecord(_CurrentSettingValues.GakunenCd, _CurrentSettingValues.ClassCd, YourokuGakkiCd);
                // Each lock row is rebuilt as a new KYOKA_LOCK_DAT from its source row. Header
                // check changes edit these instances, SetupGrid and the input guards read them,
                // and SaveData hands the list to SetKyokaLockState.
                copyKyokaLockData = new List<KYOKA_LOCK_DAT>();
                foreach (var n in srcKyokaLockData)
                {
                    var ln = new KYOKA_LOCK_DAT(n);
                    copyKyokaLockData.Add(ln);
                }

            }
            catch (Exception ex)
            {
                LoggerWrap.Error(ex.Message, ex.StackTrace);
                base.ShowExceptionMessage(ex);
            }
        }

        /// <summary>
        /// グリッド初期化前処理
        /// </summary>
        protected override void PreLoadData()
        {
        }

        protected void InitializeGridData()
        {
        }

        #endregion


        /// <summary>
        /// Returns a new two-element array on each read, left grid first.
        /// </summary>
        protected override UltraGrid[] FormGrids
        {
            get { return new UltraGrid[] { ugdLeft, ugdRight }; }
        }

        #region 勉強からの移植
        /// <summary>
        /// Rebuilds both grid layouts without data. Bands and columns come from the logic class,
        /// then positions and colours are set, then each column's activation follows the subject
        /// locks. LoadGridData binds the rows afterwards. The columns are built from whatever
        /// _kyokaHasKantenData and copyKyokaLockData hold at that moment, so InitializeLoadData has
        /// to run before this.
        /// </summary>
        protected override void SetupGrid()
        {
            base.SetupGrid();

            // データ初期化
            ugdLeft.DataSource = null;
            // Both data sources are cleared first, so the column setup below starts on unbound
            // bands.
            ugdRight.DataSource = null;

            // 自動計算方法を表示
            this._rightNavi.dispIsAutoCalc.Visibility = (this._CurrentSettingValues.IsAutoHyoteiOfYouroku && this._CurrentSettingValues.IsDispHyotei
                                                            || this._CurrentSettingValues.IsAutoYourokuHyoka)
                                                        ? Visibility.Visible : Visibility.Collapsed;

            // The auto-calc indicator above is shown when IsAutoHyoteiOfYouroku and IsDispHyotei
            // are both true, or when IsAutoYourokuHyoka is true, because && binds tighter than ||.
            // For example, IsAutoYourokuHyoka alone shows it, while IsAutoHyoteiOfYouroku alone
            // does not.
            HyokaGakusyuYourokuLogic.SetScaleOfGrid(_CurrentSettingValues);

            // 左グリッドの設定
            var band = ugdLeft.DisplayLayout.Bands[0];
            band.RowLayoutStyle = RowLayoutStyle.ColumnLayout;
            HyokaGakusyuYourokuLogic.AddDataColumnLeft(band, null, false, false);
            // The left width is the resolved card width plus 2. OnResize reuses _ugdLefWidth, so
            // the left grid keeps this width when the panel is resized.
            _ugdLefWidth = band.CardWidthResolved + 2;

            ugdLeft.DisplayLayout.Scrollbars = Scrollbars.None;
            ugdLeft.DisplayLayout.EmptyRowSettings.ShowEmptyRows = true;
            ugdLeft.Left = ___GRID_LEFT_POSITION;
            ugdLeft.Top = ___GRID_TOP_POSITION;
            // The height leaves ___BOTTOM_SPACE_OFFSET (1) pixel free at the bottom; OnResize uses
            // the literal 1 for the same gap.
            ugdLeft.Height = pnlSubBody.Height - ___BOTTOM_SPACE_OFFSET;
            ugdLeft.Width = _ugdLefWidth;
            //塗りつぶし範囲の調整
            ugdLeft.DisplayLayout.Override.ActiveAppearancesEnabled = DefaultableBoolean.True;
            ugdLeft.DisplayLayout.Override.ActiveRowAppearance.BackColor = Constants.INPUT_SENTAKU_BACKCOLOR;
            ugdLeft.DisplayLayout.Override.ActiveRowAppearance.ForeColor = Constants.INPUT_SENTAKU_ROW_CHARACTER;

            // 右グリッドの設定
            var rightGridBand = ugdRight.DisplayLayout.Bands[0];
            rightGridBand.RowLayoutStyle = RowLayoutStyle.ColumnLayout;
            // The handlers below split column keys on '_' and expect the forms HYOKA_k_n,
            // TOKUTEN_k_n, KANTEN_NAME_k_n, HANTEI_k, HEAD_KYOKA_k and HEAD_HANTEI_k.
            HyokaGakusyuYourokuLogic.AddDataColumnRight(rightGridBand, null, false, false, _kyokaHasKantenData, _CurrentSettingValues);

            ugdRight.Top = ugdLeft.Top;
            // Worked example: with _ugdLefWidth 152 and a 1000-pixel panel, Left = 4 + 152 - 2 =
            // 154 and Width = 1000 - (152 + 4 - 2) - 4 = 842. The right grid thus overlaps the
            // left by 2 pixels and stops 4 pixels short of the panel edge.
            ugdRight.Left = ___GRID_LEFT_POSITION + ugdLeft.Width + ___LEFT_RIGHT_SPACE_OFFSET;
            //-2は最小化時の不具合対応
            ugdRight.Width = pnlSubBody.Width - (ugdLeft.Width + ___GRID_LEFT_POSITION + ___LEFT_RIGHT_SPACE_OFFSET)
                             - ___RIGHT_SPACE_OFFSET;

            ugdRight.Height = ugdLeft.Height;

            //塗りつぶし範囲の調整
            ugdRight.DisplayLayout.Override.ActiveAppearancesEnabled = DefaultableBoolean.True;
            ugdRight.DisplayLayout.Override.ActiveRowAppearance.BackColor = Constants.INPUT_SENTAKU_BACKCOLOR;
            ugdRight.DisplayLayout.Override.ActiveRowAppearance.ForeColor = Constants.INPUT_SENTAKU_ROW_CHARACTER;

            // 複数セルとランダムセルのデータ不備を回避
            SetupDisplayLayoutCellSelectMode(ugdRight, CellClickAction.CellSelect, SelectType.Extended);

            var ki = 0;
            var isDataLock = false;
            // HEAD columns are left as built. TOKUTEN columns become disabled grey reference
            // cells. HYOKA and HANTEI columns get the lock colour and are enabled only when their
            // subject code is known and the subject is not locked for gakki 99 in the current
            // class. Example: a HYOKA column whose GetCurrentKyokaCode is -1 stays disabled
            // without any lock lookup.
            foreach (var col in ugdRight.DisplayLayout.Bands[0].Columns)
            {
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
                        ki = GetCurrentKyokaCode(col);
                        col.CellAppearance.BackColor = Constants.DATALOCK_COLOR;
                        col.CellAppearance.BackColorDisabled = Constants.DATALOCK_COLOR;
                        if (ki == -1)
                        {
                            // カラム作成する際に教科CDがー１だったら編集不可
                            col.CellActivation = Activation.Disabled;
                        }
                        else
                        {
                            // 教科ロック設定取得
                            isDataLock = HyokaGakusyuYourokuLogic.GetValidateKyokaLock(ki, YourokuGakkiCd, _CurrentSettingValues.ClassCd, copyKyokaLockData);
                            if (isDataLock)
                            {
                                col.CellActivation = Activation.Disabled;
                            }
                            else
                            {
                                col.CellActivation = Activation.AllowEdit;
                            }
                        }

                    }
                }
            }
        } // SetupGrid
        #endregion

        #region [読込み]

        /// <summary>
        /// Builds the grid table from the data loaded by InitializeLoadData and binds both grids;
        /// the right grid gets _dtGakusyuData. Any failure is logged and replaced by an
        /// ApplicationException with a fixed message, so callers never see the inner exception.
        /// Otherwise the result is true.
        /// </summary>
        protected override bool LoadGridData()
        {
            #region 教科データ読込み
            try
            {
                // グリッドの入力データ作成
                _dtGakusyuData = HyokaGakusyuYourokuLogic.CreateHanteiForGridData(_kyokaHasKantenData, _jidoTotatudoData, _jidoKanitaiData,
                                                                                _jidoHyokaHanteiData, _hyokaKijyunData,
                                                                                GetCacheOfJidoData, _CurrentSettingValues, false);
                // 左グリッドのデータ設定
                ugdLeft.DataSource = new BindingSource(HyokaGakusyuYourokuLogic.GetGakkiListData(_CurrentSettingValues), null);
                // 右グリッドのデータ設定
                ugdRight.DataSource = new BindingSource(_dtGakusyuData, null);

                // Totals are recomputed right after binding, so the first display already shows
                // them.
                UpdataAggregateGrid();
            }
            catch (Exception ex)
            {
                LoggerWrap.Error(ex.Message, ex.StackTrace);
                throw new ApplicationException("データの取得に失敗しました。");
            }
            #endregion

            return true;


        }

        /// <summary>
        /// データ参照による集計更新
        /// </summary>
        private void UpdataAggregateGrid()
        {
            // Recounts the per-student totals inside _dtGakusyuData, then refreshes ugdRight so
            // the recounted values are drawn. Almost every edit path calls this after changing
            // cells.
            HyokaGakusyuYourokuLogic.ReTotalCountEachOfJido(_dtGakusyuData);
            ugdRight.Refresh();
        }

        private void PrintLoadData()
        {
            // Uses the same builder as LoadGridData but passes true as the last argument and
            // writes into the separate print table.
            _dtGakusyuDataForPrint = HyokaGakusyuYourokuLogic.CreateHanteiForGridData(_kyokaHasKantenData, _jidoTotatudoData, _jidoKanitaiData,
                                                                                _jidoHyokaHanteiData, _hyokaKijyunData,
                                                                                GetCacheOfJidoData, _CurrentSettingValues, true);
        }

        #endregion

        #region[データ登録]
        protected override bool SaveData()
        {
            // Parameterless save that always passes true.
            return SaveData(true);
        }

        /// <summary>
        /// Writes the grid table over the tsuchi connection on a worker task, and the subject lock
        /// list over the config connection on the calling thread, each in its own TransactionScope.
        /// NotifyOrWaitOther holds each side until both have finished writing, so both result flags
        /// are settled before either side decides to commit. Nothing is committed unless both
        /// writes returned true. On the worker side, a commit is followed by a refresh of the
        /// caches from the tsuchi connection.
        /// </summary>
        protected override  bool SaveData(bool messageDisp)
        {
            var resultDB = false;
            uint finishDBCnt = 0;
            bool tsuchiDBResult = false, configDBResult= false;
            // Connection error states are captured in the finally blocks before disconnecting;
            // they decide below whether a retry is offered.
            CONNECT_ERR tsuchiErrState = 0;
            CONNECT_ERR configErrState = 0;
            // lockObj and finishDBCnt are captured by the lambda, so the worker and this thread
            // share one storage location for each when they pass them by ref to NotifyOrWaitOther.
            object lockObj = new object();
            Task doSubTsuchi;

            try
            {
                if (_ValidateSaveData())
                {
                    // 登録前の準備処理
                    base.PreSaveData();
                    // 自身の登録前の準備処理
                    PreSave();
                    // The worker's TransactionScope is created inside the task, apart from the
                    // RequiresNew scope opened on this thread below.
                    doSubTsuchi = Task.Factory.StartNew(() =>
                    {
                        try
                        {
                            using (var ct = new TransactionScope())
                            {
                                try
                                {
                                    _dcOfTsuchi.Connect(true);

                                    //先に学習等観点登録
                                    if (HyokaGakusyuYourokuLogic.SetHyokaHanteiData(_dcOfTsuchi, _dtGakusyuData, _CurrentSettingValues))
                                    {
                                        tsuchiDBResult = true;
                                    }
                                }
                                finally
                                {
                                    // Called in finally so the config side is released even when
                                    // Connect or the write throws; otherwise its Monitor.Wait
                                    // would have nobody to wake it.
                                    NotifyOrWaitOther(ref finishDBCnt, ref lockObj);
                                }

                                // Both flags are settled here because the barrier above returns
                                // only after each side has set or skipped its flag.
                                if (tsuchiDBResult && configDBResult)
                                {

                                    doCommit(ct, false);
                                    // キャッシュに登録成功情報を反映
                                    var classCd = _CurrentSettingValues.ClassCd;
                                    LoggerWrap.Analyze(PerformanceEnum.Save, $"GetCaheDataByClassOfGakusyu_S");
                                    // After the commit, the class's Gakusyu cache is reloaded and
                                    // _jidoHyokaHanteiData is rebuilt from it; the config info and
                                    // hyotei criteria caches are reloaded too, and the settings
                                    // are read again.
                                    _quatetoCache.AppRecodeData.GakusyuData = HyokaGakusyuYourokuLogic.GetCaheDataByClassOfGakusyu(_dcOfTsuchi, classCd);
                                    LoggerWrap.Analyze(PerformanceEnum.Save, $"GetCaheDataByClassOfGakusyu_E");

                                    LoggerWrap.Analyze(PerformanceEnum.Save, $"GetJidoHyokaHanteiData_S");
                                    _jidoHyokaHanteiData = HyokaGakusyuYourokuLogic.GetJidoHyokaHanteiData(GetCacheOfGakusyuData, GetCacheOfJidoData,
                                                                                         _CurrentSettingValues);
                                    LoggerWrap.Analyze(PerformanceEnum.Save, $"GetJidoHyokaHanteiData_E");

                                    _quatetoCache.AppConfigInfo.SetDataSource(SetteiAutoHyoteiLogic.GetCaheDataOfConfigInfo(_dcOfConfig));
                                    _quatetoCache.AppRecodeData.HyoteikijyunData = SetteiAutoHyoteiLogic.GetCaheDataByClassOfHyoteikijyun(_dcOfTsuchi, classCd);

                                    base.SetCurrentSettingValues();
                                }
                            }
                        }
                        finally
                        {
                            // The connection error is captured before disconnecting. An EXCLUSION_DB
                            // state here or on the config side triggers the retry prompt further
                            // down.
                            tsuchiErrState = _dcOfTsuchi.ConectionErr;
                            if(_dcOfTsuchi.IsOpen())
                            {
                                _dcOfTsuchi.DisConnect();
                            }
                        }
                    }
                        );

                    try
                    {
                        // RequiresNew keeps this scope independent of any ambient transaction on
                        // the calling thread.
                        using (var ct = new TransactionScope(TransactionScopeOption.RequiresNew))
                        {
                            try
                            {
                                _dcOfConfig.Connect(true);

                                // 教科ロック状態の登録
                                if (HyokaGakusyuYourokuLogic.SetKyokaLockState(_dcOfConfig, copyKyokaLockData, _CurrentSettingValues.TeacherCd,
                                                                               _CurrentSettingValues.ClassCd, YourokuGakkiCd))
                                {
                                    configDBResult = true;
                                }
                            }
                            finally
                            {
                                // The config side's barrier call; whichever side arrives second
                                // wakes the first.
                                NotifyOrWaitOther(ref finishDBCnt, ref lockObj);
                            }

                            // Waits for the worker, so its commit and cache refresh are finished
                            // before this side commits and before the result is evaluated.
                            doSubTsuchi.Wait();

                            if (tsuchiDBResult && configDBResult)
                            {
                                doCommit(ct);
                            }
                        }
                    }
                    catch (Exception ex)
                    {
                        LoggerWrap.Error(ex.Message, ex.StackTrace);
                    }
                    finally
                    {
                        configErrState = _dcOfConfig.ConectionErr;
                        if (_dcOfConfig.IsOpen())
                        {
                            _dcOfConfig.DisConnect();
                        }
                    }

                    // If both writes succeeded, the cache is marked valid. An EXCLUSION_DB state
                    // on either connection offers a retry that calls SaveData(true) again from the
                    // start, as often as the user accepts. Any other failure shows a generic
                    // notice.
                    if (tsuchiDBResult && configDBResult)
                    {
                        _quatetoCache.IsValidate = true;
                        resultDB = true;
                    }
                    else if (configErrState == CONNECT_ERR.EXCLUSION_DB || tsuchiErrState == CONNECT_ERR.EXCLUSION_DB)
                    {
                        if (DbLockUtil.RetryMessage(CONNECT_ERR.EXCLUSION_DB))
                        {
                            resultDB = SaveData(true);
                        }
                    }
                    else
                    {
                        ShowNotifyErrorMessage("登録に失敗しました");
                    }
                }

            }
            catch (Exception ex)
            {
                // An exception outside the config block, for example from the pre-save steps or
                // the validation, ends with a warning log and false, with no message.
                LoggerWrap.Warning(ex.Message, ex.StackTrace);
                resultDB = false;
            }
            return resultDB;
        }

        /// <summary>
        /// Two-party barrier on a Monitor. The first caller raises cnt to 1 and waits, which
        /// releases the lock. The second raises it to 2 and pulses all waiters, so both return only
        /// after both have arrived. Example: if the worker arrives first it waits at 1, and the
        /// config side's call makes 2 and wakes it. The count is never reset here, and SaveData
        /// creates a fresh counter and lock on every call, retries included.
        /// </summary>
        protected static void NotifyOrWaitOther(ref uint cnt, ref object locker)
        {
            // 相手側の処理の完了を待ち合わせる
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

        public void PreSave()
        {
            // Clears the active cells on both grids and the right grid's selection, so no cell is
            // active or selected while the table is written. Errors are only logged.
            try
            {
                // 非表示のふるふるセル移植解除
                ugdLeft.ActiveCell = null;
                // セルコンボ表示解除
                ugdRight.ActiveCell = null;
                ugdRight.Selected.Cells.Clear();
            }
            catch (Exception ex)
            {
                LoggerWrap.Warning(ex.Message, ex.StackTrace);
                // 致命的では無いので例外は出さない
            }
        }

        public override bool Validate()
        {
            // Returns true whenever no exception escapes. With unsaved edits the user chooses to
            // save, via SaveData(false), where a failed save marks the cache invalid, or to
            // discard, which marks it valid and clears IsEdit. Exceptions are logged and rethrown.
            try
            {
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
                        IsEdit = false;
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

        /// <summary>
        /// 教科ヘッダのチェック状態変更時（教科ロックの切り替え）
        /// </summary>
        private void BeforeHeaderCheckStateChanged(object sender, BeforeHeaderCheckStateChangedEventArgs e)
        {
            // The subject code is the text after HEAD_KYOKA_ in the column name. For example,
            // HEAD_KYOKA_3 splits to 3, while a header such as HEAD_SOGOKEI gives no number and
            // the handler returns at once.
            int kyokaCode;
            string[] separator = { "HEAD_KYOKA_" };
            string columnName = e.Column.ToString();
            if (!int.TryParse(columnName.Split(separator, StringSplitOptions.RemoveEmptyEntries).FirstOrDefault(), out kyokaCode))
            {
                return;
            }

            // HYOKA_3_ keeps its trailing underscore, so HYOKA_30_1 is not taken for subject 3;
            // HANTEI_3 is matched exactly.
            string hyokaKey = string.Format("HYOKA_{0}_", kyokaCode);
            string hanteiKey = string.Format("HANTEI_{0}", kyokaCode);
            Color backColor = Color.LightGray;
            Color backColorDisabled = Constants.DATALOCK_COLOR;
            Color foreColor = Color.Gray;
            Activation activation = Activation.Disabled;

            IEnumerable<object> targetColumns = ((object[])ugdRight.DisplayLayout.Bands[0].Columns.All).Where(q =>
                ((UltraGridColumn)q).Key.StartsWith(hyokaKey) || ((UltraGridColumn)q).Key == hanteiKey);

            // Lock row for this subject, gakki 99 and the current class. If none exists, no stored
            // flag changes, but the columns are still recoloured below.
            var lockData = copyKyokaLockData.FirstOrDefault(q => q.KYOKA_CD == kyokaCode
                                                              && q.GAKKI_CD == YourokuGakkiCd
                                                              && q.CLASS_CD == _CurrentSettingValues.ClassCd);
            if (lockData != null)
            {
                // Indeterminate is the state before the first display: the new state is taken from
                // the stored LOCK flag, with this handler detached while NewCheckState is set and
                // attached again afterwards.
                if (e.CurrentCheckState == CheckState.Indeterminate)
                {
                    // 初期表示時はロック状態に合わせる
                    ugdRight.BeforeHeaderCheckStateChanged -= new BeforeHeaderCheckStateChangedEventHandler(this.BeforeHeaderCheckStateChanged);
                    e.NewCheckState = lockData.LOCK ? CheckState.Checked : CheckState.Unchecked;
                    ugdRight.BeforeHeaderCheckStateChanged += new BeforeHeaderCheckStateChangedEventHandler(this.BeforeHeaderCheckStateChanged);
                }
                else
                {
                    // A user toggle. Leaving the Checked state sets LOCK to false; any other
                    // current state sets it to true. IsEdit marks the change as unsaved, so
                    // SaveData writes the list through SetKyokaLockState.
                    lockData.LOCK = e.CurrentCheckState != CheckState.Checked;
                    IsEdit = true;
                }
            }

            // Only rows with GAKKI_CD 99 are recoloured. CellActivation is a column setting, so
            // enabling or disabling applies to every row of the column, while the colours are set
            // cell by cell. Checked disables and paints the lock colour; unchecked enables with a
            // white background.
            bool isYourokuRow = true;
            foreach (UltraGridRow row in ugdRight.Rows)
            {
                isYourokuRow = isYouroku(row);
                foreach (UltraGridColumn column in targetColumns)
                {
                    if (isYourokuRow)
                    {
                        foreColor = Color.Black;
                        if (e.NewCheckState == CheckState.Checked)
                        {
                            activation = Activation.Disabled;
                            backColor = Constants.DATALOCK_COLOR;
                            backColorDisabled = Constants.DATALOCK_COLOR;
                        }
                        else
                        {
                            activation = Activation.AllowEdit;
                            backColor = Color.White;
                            backColorDisabled = Color.White;
                        }
                        column.CellActivation = activation;
                        row.Cells[column].Appearance.BackColor = backColor;
                        row.Cells[column].Appearance.BackColorDisabled = backColorDisabled;
                        row.Cells[column].Appearance.ForeColor = foreColor;
                        ChangeFontColorOfABC(row.Cells[column]);
                    }
                }
            }
        }

        /// <summary>
        /// 要録の行か判定する
        /// </summary>
        private bool isYouroku(UltraGridRow row)
        {
            // A GAKKI_CD that does not parse leaves gakki at 0, which differs from 99, so such a
            // row counts as not Youroku.
            int gakki;
            int.TryParse(row.Cells["GAKKI_CD"].Value.ToString(), out gakki);
            if (gakki != YourokuGakkiCd)
            {
                return false;
            }
            return true;
        }

        /// <summary>
        /// 登録前ﾁｪｯｸ
        /// </summary>
        /// <returns></returns>
        private bool _ValidateSaveData()
        {
            bool result = false;
            try
            {

                result = true;
            }
            catch (Exception ex)
            {
                LoggerWrap.Error(ex.Message, ex.StackTrace);
                throw new ApplicationException("登録前ﾁｪｯｸで例外が発生しました。", ex);
            }
            return result;
        }

        /// <summary>
        /// 参照項目の入力が正しいか判定する（貼り付け、下記のセル操作時に利用する項目の正当性判定）
        /// </summary>
        /// <param name="targetValue">ターゲットセルの値</param>
        /// <param name="isShowMsg">対象外の値の場合にメッセージを表示するかどうか</param>
        /// <returns>
        ///   true : 入力値が有効な値（修正可能な状態・値が正しい）
        ///   false: 入力値が無効となる場合（読み取り専用かつ値が不正）
        /// </returns>
        private bool _IsEffectiveGridActiveValue(UltraGridCell cell, string targetValue, bool isShowMsg)
        {
            // The value is valid only if it is one of the keys returned by GetArrayOfValidationKey
            // for the current settings. If the lookup throws, a warning is logged and false is
            // returned.
            bool result = false;
            try
            {
                var comboKeys = HyokaGakusyuYourokuLogic.GetArrayOfValidationKey(_CurrentSettingValues);
                result = comboKeys.Contains(targetValue);
                if (!result)
                {
                    if (isShowMsg)
                    {
                        ShowNotifyErrorMessage(HyokaGakusyuYourokuLogic.GetMessageOfValidation(_CurrentSettingValues));
                    }
                }
            }
            catch (Exception ex)
            {
                LoggerWrap.Warning(ex.Message, ex.StackTrace);
                // 致命的では無いので例外は出さない
            }
            return result;
        }

        private bool _IsEffectivePointValue(string strInput, int point, bool isShowMsg)
        {
            return true;
        }
        #endregion

        #region [Excel出力用]
        /// <summary>
        /// Exports both grids into one workbook: the left grid starting at row 1, column 0, and the
        /// right grid starting at row 1, column 2. A cancelled file dialog returns a null path, and
        /// then nothing is exported. IO and access errors on save are logged and shown; other
        /// exceptions propagate.
        /// </summary>
        protected override void ExcelOutPut()
        {
            string filename = string.Format("{0}_学習の記録(要録)", _quatetoCache.LeftNaviInfo.CLASS_NAME);
            string filepath = Util.GetSaveFileName(Environment.GetFolderPath(Environment.SpecialFolder.DesktopDirectory),
                                                    filename, ".xls", "Excelファイル(*.xls;*.xlsx)|*.xls;*.xlsx|すべてのファイル(*.*)|*.*");
            if (filepath != null)
            {
                var wb = new Infragistics.Documents.Excel.Workbook();
                ugeExcelExport.Export(ugdLeft, wb, 1, 0);
                ugeExcelExport.Export(ugdRight, wb, 1, 2);
                try
                {
                    wb.Save(filepath);
                }
                catch (System.IO.IOException ex)
                {
                    LoggerWrap.Error(ex.Message, ex.StackTrace);
                    ShowNotifyErrorMessage("Excelファイルとして保存できませんでした" + "\n" +
                                              "同名のファイルが既に開かれている可能性があります");
                }
                catch (UnauthorizedAccessException ex)
                {
                    LoggerWrap.Error(ex.Message, ex.StackTrace);
                    ShowNotifyErrorMessage("Excelファイルとして保存できませんでした");
                }
            }
        }
        #endregion

        #region [ 右クリック貼り付け処理 ]

        /// <summary>
        /// Pastes clipboard text into ugdRight from the active cell after a confirmation. Without
        /// an active cell, or without text on the clipboard, a notice is shown and nothing changes.
        /// Totals are recomputed after the paste.
        /// </summary>
        protected override void PasteExcelData()
        {
            string readData = string.Empty;
            var grid = ugdRight;
            try
            {
                if (!Equals(grid.ActiveCell, null))
                {
                    if (Clipboard.ContainsText())
                    {
                        readData = Clipboard.GetText();
                    }
                    else
                    {
                        ShowNotifyErrorMessage("コピーされたデータがありません");
                        return;
                    }

                    if (ShowYesNoMessage("コピーされたデータを貼り付けてよろしいですか？"))
                    {
                        grid.BeginUpdate();
                        grid.SuspendRowSynchronization();
                        // Excelでの貼り付け開始が先頭行/クラスランク列じゃない場合、クラスランクの結合表示不備を回避
                        ugdRight.DisplayLayout.Override.CellDisplayStyle = CellDisplayStyle.FullEditorDisplay;
                        _PasteExcelData(grid, readData);
                        UpdataAggregateGrid();
                    }
                }
                else
                {
                    ShowNotifyErrorMessage("入力欄を選択してください");
                }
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

        private void _PasteExcelData(UltraGrid grid, string pasteText)
        {
            // Target columns are the visible HYOKA_ and HANTEI_ columns at or right of the active
            // column, in band order. Each clipboard line goes to one grid row, starting at the
            // active row. Each tab-separated value goes to the next target column that allows
            // editing; a column that does not allow editing takes no value, so the following value
            // lands on the next editable column.
            int pasteStartColIndex = grid.ActiveCell.Column.Index;
            int activeCellCnt = grid.ActiveRow.Cells.Count;      // 選択セルからの列数
            int pasteStartRowIndex = grid.ActiveRow.Index;
            int gridRowCnt = grid.Rows.Count();
            var gridColms = GetColumnsCollectionArray(grid.DisplayLayout.Bands[0].Columns);
            var filterdColms = gridColms.Where(q =>
                !q.Hidden
                && (
                     (
                      (q.Key.StartsWith("HYOKA_") || q.Key.StartsWith("HANTEI_"))
                      && q.Index >= pasteStartColIndex
                      && !q.Key.StartsWith("HAITEN_GOKEI")
                     )
                )
            ).ToArray();

            string[] lines = { string.Empty };
            string[] vValues = { string.Empty };


            try
            {
                // 末尾の改行を取り除く
                const string Newline = "\r\n";

                // One trailing CRLF is removed first, so the newline that ends a copied block does
                // not become an extra empty line.
                if (pasteText.EndsWith(Newline))
                {
                    pasteText = pasteText.Substring(0, pasteText.Length - Newline.Length);
                }

                // 書式は 改行区切り単位で分割
                lines = pasteText.Replace("\r\n", "\n").Split('\n');

                int lineIndex = 0;
                for (int i = pasteStartRowIndex; i < gridRowCnt; i++)
                {
                    // 学期データロック中はスキップ
                    var strGakki = grid.Rows[i].Cells["GAKKI_CD"].Text;
                    if (CheckIsDataLockOfGakki(int.Parse(strGakki), false))
                    {
                        lineIndex++;
                        continue;
                    }
                    
                    // Stops once every line is used; grid rows past the last line keep their
                    // values.
                    if (lines.Length < lineIndex + 1)
                    {
                        break;
                    }

                    vValues = lines[lineIndex].Split('\t');
                        
                    int vIndex = 0;

                    foreach (UltraGridColumn col in filterdColms.ToList())
                    {
                        if (col.CellActivation == Activation.AllowEdit)
                        {
                            if (col.Key.StartsWith("HYOKA_") || col.Key.StartsWith("HANTEI_"))
                            {
                                if (vValues.Length > vIndex)
                                {
                                    String newValue = vValues[vIndex];

                                    // A value outside the allowed keys shows the validation notice
                                    // and is written as null, clearing the cell; an empty string
                                    // is also written as null.
                                    if (_IsEffectiveGridActiveValue(grid.ActiveCell, newValue, true)
                                    )
                                    {
                                        if (newValue == String.Empty)
                                        {
                                            newValue = null;
                                        }
                                    }
                                    else
                                    {
                                        newValue = null;
                                    }
                                    var key = col.Key;
                                    var cell = grid.Rows[i].Cells[key];
                                    cell.Value = newValue;
                                    vIndex++;
                                }
                            }
                        }
                    }
                    lineIndex++;
                }
            }
            catch (Exception ex)
            {
                // Any failure, such as a GAKKI_CD that int.Parse rejects, stops the paste at that
                // point; rows already written keep their new values.
                LoggerWrap.Error(ex.Message, ex.StackTrace);
            }
        }

        #endregion
        #region [ 左クリック動作 ]
        /// <summary>
        /// 入力対象が存在するか判定する
        /// </summary>
        /// <param name="isAll"></param>
        /// <param name="isHantei"></param>
        /// <returns>存在する：true, 存在しない：false</returns>
        private bool _IsExistHyokaData(bool isAll , bool isHantei)
        {
            // Reports whether any HYOKA_ cell holds a value, plus HANTEI_ cells when isHantei is
            // true, across all rows when isAll is true or in the active row otherwise. With no
            // active row the result is false. Every call in this class passes isHantei false.
            bool result = false;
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
                                result = true;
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
                            result = true;
                            break;
                        }
                    }
                }
            }

            return result;
        }

        /// <summary>
        /// 空欄の入力対象に値を入力する
        /// </summary>
        /// <param name="hyoka">評価値</param>
        /// <param name="hantei">評定値</param>
        private void _PutDataFromEmpty(string hyoka, string hantei)
        {
            // Fills only empty cells (null value or empty text) in rows with GAKKI_CD 99 that are
            // visible and editable at both cell and column level. HANTEI_ columns get hantei and
            // all other such columns get hyoka. Example: with the arguments B and 2 used in this
            // class, an empty HYOKA_2_1 becomes B and an empty HANTEI_2 becomes 2; filled cells
            // are untouched.
            if (ugdRight.ActiveRow == null) { return; }

            foreach (UltraGridRow row in ugdRight.Rows)
            {
                if (isYouroku(row))
                {
                    foreach (UltraGridCell cell in row.Cells)
                    {
                        if (IsAllowEditCell(cell) && !cell.Hidden && cell.Activation == Activation.AllowEdit
                                                  && cell.Column.CellActivation == Activation.AllowEdit)
                        {
                            if (cell.Value.IsNullValue() || cell.Text == "")
                            {
                                var newValue = hyoka;
                                if (cell.Column.Key.StartsWith("HANTEI_")) { newValue = hantei;}
                                cell.SetValue(newValue, true);
                            }
                        }
                    }
                }
            }

            UpdataAggregateGrid();      // ←全項目一括はデータ数が多いので確認はとらないことにする
        }

        private void _PutDataToEmpty()
        {
            // Asks for confirmation only when some HYOKA_ cell in any row holds a value. On yes it
            // clears the editable cells in rows with GAKKI_CD 99 whose value is exactly B or 2;
            // other values such as A or 3 are kept.
            if (ugdRight.ActiveRow == null) { return; }
            if (_IsExistHyokaData(true, false))
            {
                if (ShowYesNoMessage("全ての項目「評価B」のデータをクリアしてもよろしいですか？"))
                {
                    foreach (UltraGridRow row in ugdRight.Rows)
                    {
                        if (isYouroku(row))
                        {
                            foreach (UltraGridCell cell in row.Cells)
                            {
                                if (IsAllowEditCell(cell) && cell.Activation == Activation.AllowEdit 
                                                          && cell.Column.CellActivation == Activation.AllowEdit
                                                          && !cell.Value.IsNullValue())
                                {
                                    if(cell.Value.ToString() == "B" || cell.Value.ToString() == "2")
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

        private void _CopyDataScoreToHyoka()
        {
            // Copies each TOKUTEN_k_n value found in the text ABC into the HYOKA_k_n cell of the
            // same row, provided that cell and its column allow editing. The confirmation depends
            // on the active row alone, while the copy covers all rows with GAKKI_CD 99. Example:
            // TOKUTEN_2_1 = B writes B into HYOKA_2_1; an empty value is skipped.
            if (ugdRight.ActiveRow == null) { return; }
            if (_IsExistHyokaData(false, false))
            {
                if (!ShowYesNoMessage("すでに入力されているデータは消去されますがよろしいですか？"))
                {
                    return;
                }
            }
            foreach (UltraGridRow row in ugdRight.Rows)
            {
                if (isYouroku(row))
                {
                    foreach (UltraGridCell cell in row.Cells)
                    {
                        if (cell.Column.Key.Contains("TOKUTEN_"))
                        {
                            if (!cell.Value.IsNullValue() && "ABC".Contains(cell.Value.ToString()) &&
                                cell.Value.ToString().Length != 0)
                            {
                                String targetKey = cell.Column.Key.Replace("TOKUTEN_", "HYOKA_");
                                if (cell.Row.Cells[targetKey].Column.CellActivation == Activation.AllowEdit
                                    && cell.Row.Cells[targetKey].Activation == Activation.AllowEdit)
                                {
                                    cell.Row.Cells[targetKey].Value = cell.Value;
                                }
                            }
                        }
                    }
                }
            }

            UpdataAggregateGrid();      // ←全項目一括はデータ数が多いので確認はとらないことにする
        }

        /// <summary>
        /// 学習記録（要録）未作成状態を作る（全教科／評価対象）
        /// </summary>
        private void _ClearAllHyokaData()
        {
            // Clears the editable cells of the active row after a confirmation. CheckIsOfYouroku
            // returns true, after its notice, for a row that is not gakki 99, which ends the
            // method. The confirmation is asked only when the active row holds HYOKA_ data.
            if (ugdRight.ActiveRow == null) { return; }
            // 要録チェック学期以外は何もしない
            if (CheckIsOfYouroku(ugdRight, YourokuGakkiCd)) { return; }

            if (_IsExistHyokaData(false, false))
            {
                if (ShowYesNoMessage("選択した学期の全ての項目「評価」のデータをクリアしてもよろしいですか？"))
                {
                    foreach (UltraGridCell cell in ugdRight.ActiveRow.Cells)
                    {
                        if (IsAllowEditCell(cell) && !cell.Value.IsNullValue())
                        {
                            cell.Value = null;
                        }
                    }
                    UpdataAggregateGrid();      // ←全項目一括はデータ数が多いので確認はとらないことにする
                }
            }
        }
        #endregion

        #region [イベント]

        #region ☆Subフォーム統一ボタン（右ナビ）
        /// <summary>
        /// コントロールのレイアウト変更
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        protected override void OnResize(object sender, System.EventArgs e)
        {
            // Repeats the SetupGrid placement with literal offsets 1, -2 and 4, equal to
            // ___BOTTOM_SPACE_OFFSET, ___LEFT_RIGHT_SPACE_OFFSET and ___RIGHT_SPACE_OFFSET. The
            // two layouts match only while these values agree.
            ugdLeft.Height = pnlSubBody.Height - 1;
            ugdLeft.Width = _ugdLefWidth;
            ugdRight.Left = ___GRID_LEFT_POSITION + ugdLeft.Width + -2;   //-2は最小化時の不具合対応
            ugdRight.Width = pnlSubBody.Width - (ugdLeft.Width + ___GRID_LEFT_POSITION + -2) - 4;  //-2は最小化時の不具合対応
            ugdRight.Height = ugdLeft.Height;
        }
        /// <summary>
        /// 更新ボタン
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void OnUpdateData(object sender, System.EventArgs e)
        {
            // Saves only when IsNotEntryJido is false and there are unsaved edits, after a
            // confirmation; with no edits it just reports that the data is already saved.
            if (!IsNotEntryJido())
            {
                if (IsEdit)
                {
                    if (ShowYesNoMessage("表示されている学習の記録の設定を登録しますか？"))
                    {
                        SaveData();
                    }
                }
                else
                {
                    ShowNotifyInformationMessage("既に登録済みです");
                }
            }
        }

        #endregion

        #region ★左ナビイベント
        //-----------------------------------
        // 説明：ユーザーが左ナビで変更した処理
        // 引数：SubToLeftNaviEventArgs 引数
        // 戻値：なし
        //-----------------------------------
        private void OnLeftNaviChanged(object sender, System.EventArgs e)
        {
            // How much is reloaded depends on what changed. A class change re-runs the full
            // control setup and then reloads the data, grid and rows. A gakki change reloads the
            // data, grid and rows. Command 6 only rebuilds the grid and rebinds. The title and
            // grid view are refreshed in every case, including when IsUnderDevelopmentFunc skips
            // the reload.
            if (IsUnderDevelopmentFunc == false)
            {
                this.SetCurrentSettingValues();
                NaviEventArgs naviE = (NaviEventArgs)e;
                switch (naviE.eventCommand)
                {
                    case (int)LEFTNAVI_EVENT_TYPE.CLASS_CHANGE://ｸﾗｽ
                        // InitialaizeClassControl loads no data, so InitializeLoadData and the
                        // grid steps follow it explicitly.
                        InitialaizeClassControl();
                        InitializeLoadData();
                        SetupGrid();
                        LoadGridData(); /*再描画*/
                        break;
                    case (int)LEFTNAVI_EVENT_TYPE.GAKKI_CHANGE://学期
                        InitializeLoadData();
                        SetupGrid();
                        LoadGridData(); /*再描画*/
                        break;
                    case 6://教科
                        SetupGrid();
                        LoadGridData(); /*再描画*/
                        break;
                }
            }

            UpdateTitle(TitleName, MakeTitleInfo(_TitleInfoItems));
            InitializeGridView();
        }

        #endregion

        #region ★右ナビイベント
        //-----------------------------------
        /// <summary>
        /// ユーザーが右ナビで変更した処理
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e">SubToLeftNaviEventArgs 引数</param>
        private void OnRightNaviChanged(object sender, System.EventArgs e)
        {
            // Single handler for all right-navi commands. Each block below tests eventCommand, so
            // more than one block could act on an event. A block that runs into a lock or a
            // non-Youroku row returns early, which also skips the recolouring and total refresh at
            // the end.
            var naviE = (NaviEventArgs)e;
            string newScore = null;
            int fontSize;

            // Command 40 rebuilds the grid and reloads the data.
            if (naviE.eventCommand == 40)
            {
                SetupGrid();
                LoadData();
            }
            //各ボタン
            if ((ugdRight.ActiveCell != null && naviE.eventCommand == (int)RIGHTNAVI_HYOKA_EVENT_TYPE.MARUBATU_INPUT)   /*all*/)
            {
                if (!ugdRight.ActiveCell.Column.Key.Contains("HYOKA_") && !ugdRight.ActiveCell.Column.Key.Contains("HANTEI_"))
                {
                    return;
                }

                // fontSize is used as an index into HYOKA_TYPE_NAME or HANTEI_TYPE_NAME and is
                // chosen from eventValue: 1 gives 3, 2 gives 1, 3 gives 2, 4 gives 4, 5 gives 5, 8
                // gives 6, and any other value leaves 0.
                fontSize = 0;
                switch (naviE.eventValue) //event value hyoka param
                {
                    case 1://三角
                        fontSize = 3;
                        break;
                    case 2://丸
                        fontSize = 1;
                        break;
                    case 3://ばつ
                        fontSize = 2;
                        break;
                    case 4:
                        fontSize = 4;
                        break;
                    case 5:
                        fontSize = 5;
                        break;
                    case 8:
                        fontSize = 6;
                        break;
                }

                if (ugdRight.ActiveCell.Column.Key.Contains("HYOKA_"))
                {
                    newScore = Constants.HYOKA_TYPE_NAME[fontSize];
                }
                else if (ugdRight.ActiveCell.Column.Key.Contains("HANTEI_"))
                {
                    newScore = Constants.HANTEI_TYPE_NAME[fontSize];
                }

                // There are three ways to apply the name. Values below MARU_ALL paste into the
                // selection and move the cursor. Otherwise, with downward cursor movement, only
                // the active cell is set. Otherwise every editable cell of the active row is set,
                // each column taking the name from its own list.
                if (naviE.eventValue < (int)MARUBATU_TYPE.MARU_ALL)
                {
                    // 要録データが入力不可な場合処理終了
                    if ((CheckIsKyokaDataLockOfGakki(ugdRight, copyKyokaLockData))) { return; }// メッセージ表示済みで終了
                    // 要録チェック学期以外は何もしない
                    if (CheckIsOfYouroku(ugdRight, YourokuGakkiCd)) { return; }

                    // 選択矩形ﾃﾞｰﾀの貼り付け
                    PastMultiSelectedCellsOfGrid(ugdRight, newScore);
                    // カーソル移動
                    _MoveCursor();
                }
                else if (_CurrentSettingValues.CursorMove == (int)CURSOR_MOVE.DOWN)
                {
                    // 要録データが入力不可な場合処理終了
                    if ((CheckIsKyokaDataLockOfGakki(ugdRight, copyKyokaLockData))) { return; }// メッセージ表示済みで終了
                    // 要録チェック学期以外は何もしない
                    if (CheckIsOfYouroku(ugdRight, YourokuGakkiCd)) { return; }

                    ugdRight.ActiveCell.Value = newScore;
                }
                else
                {
                    // 全要録データが入力不可な場合処理終了
                    if (IsAllKyokaDataLock(copyKyokaLockData)) { return; }
                    // 要録チェック学期以外は何もしない
                    if (CheckIsOfYouroku(ugdRight, YourokuGakkiCd)) { return; }

                    foreach (UltraGridCell cell in ugdRight.ActiveRow.Cells)
                    {
                        if (IsAllowEditCell(cell))
                        {
                            if (cell.Column.Key.Contains("HYOKA_"))
                            {
                                newScore = Constants.HYOKA_TYPE_NAME[fontSize];
                            }
                            else
                            {
                                newScore = Constants.HANTEI_TYPE_NAME[fontSize];
                            }
                            cell.Value = newScore;
                        }
                    }
                }
            }

            // Copy needs an active cell. Paste first checks the locks and the gakki-99 row, then
            // passes null to PastMultiSelectedCellsOfGrid.
            if (naviE.eventCommand == (int)RIGHTNAVI_COMMON_EVENT_TYPE.COPY_DATA && ugdRight.ActiveCell != null) /* copyall*/
            {
                CopyMultiSelectedCellsOfGrid(ugdRight);      

            }

            if (naviE.eventCommand == (int)RIGHTNAVI_COMMON_EVENT_TYPE.PAST_DATA) /*all*/
            {
                // 要録データが入力不可な場合処理終了
                if ((CheckIsKyokaDataLockOfGakki(ugdRight, copyKyokaLockData))) { return; }
                // 要録チェック学期以外は何もしない
                if (CheckIsOfYouroku(ugdRight, YourokuGakkiCd)) { return; }

                PastMultiSelectedCellsOfGrid(ugdRight, null);
            }

            // Commands 54, 55, 21 and 19 run the bulk helpers; each is refused outright when
            // IsAllKyokaDataLock reports the lock list as fully locked.
            if (naviE.eventCommand == 54)
            {
                if (IsAllKyokaDataLock(copyKyokaLockData)) { return; }
                _PutDataFromEmpty("B", "2");
                ReChangeFontColorOfABC(ugdRight);
            }

            if (naviE.eventCommand == 55)
            {
                if (IsAllKyokaDataLock(copyKyokaLockData)) { return; }
                _PutDataToEmpty();
            }
            // 観点評価を評価欄にコピー
            if (naviE.eventCommand == 21)
            {
                if (IsAllKyokaDataLock(copyKyokaLockData)) { return; }
                _CopyDataScoreToHyoka();
            }

            if (naviE.eventCommand == 19)
            {
                if (IsAllKyokaDataLock(copyKyokaLockData)) { return; }
                _ClearAllHyokaData();
            }

            //学習履歴より　自動計算
            if (naviE.eventCommand == (int)RIGHTNAVI_HYOKA_EVENT_TYPE.DO_RECALC)
            {
                // Recalculation follows the configured modes. With both modes on, the Youroku
                // evaluation pass and then the hyotei pass run after one confirmation. With only
                // one mode on, that pass runs after its own confirmation. The incomplete notice is
                // checked only in the branches that include the Youroku evaluation pass.
                if (this._CurrentSettingValues.IsAutoHyoteiOfYouroku && this._CurrentSettingValues.IsDispHyotei &&
                    this._CurrentSettingValues.IsAutoYourokuHyoka)
                {
                    //全教科を自動計算しますが、よろしいでしょうか？
                    if (ShowYesNoMessage(
                        "すべての評定及び要録評価を自動計算しますが、" + Environment.NewLine + "よろしいでしょうか？"))
                    {
                        // 自動計算の設定により全項目の自動計算を処理、先に要録評価から算出
                        SetteiAutoYourokuHyokaLogic.SetAutoReCalcOfYourokuHyokaValue(ugdRight, _kyokaHasKantenData,
                            _yourokuHyokaKijyunData, _CurrentSettingValues);
                        // 全項目の自動計算を実行後
                        SetteiAutoHyoteiLogic.SetAutoReCalcOfHyoteiValue(ugdRight, _kyokaHasKantenData,
                            _hyoteiKijyunData, _CurrentSettingValues);
                    }

                    if (!SetteiAutoYourokuHyokaLogic.IsCompleteAutoCalcOfYourokuHyoka)
                    {
                        ShowNotifyErrorMessage(__IS_NOT_COMPLETE_AUTO_CALC_OF_YOUROKU);
                    }
                }
                else if (this._CurrentSettingValues.IsAutoHyoteiOfYouroku && this._CurrentSettingValues.IsDispHyotei)
                {
                    //全教科を自動計算しますが、よろしいでしょうか？
                    if (ShowYesNoMessage(
                        "すべての評定を自動計算しますが、" + Environment.NewLine + "よろしいでしょうか？"))
                    {
                        // 自動計算の設定により全項目の自動計算を処理
                        SetteiAutoHyoteiLogic.SetAutoReCalcOfHyoteiValue(ugdRight, _kyokaHasKantenData,
                            _hyoteiKijyunData, _CurrentSettingValues);
                    }
                }
                else if (this._CurrentSettingValues.IsAutoYourokuHyoka)
                {
                    if (ShowYesNoMessage(
                        "すべての要録評価を自動計算しますが、" + Environment.NewLine + "よろしいでしょうか？"))
                    {
                        // 自動計算の設定により全項目の自動計算を処理
                        SetteiAutoYourokuHyokaLogic.SetAutoReCalcOfYourokuHyokaValue(ugdRight, _kyokaHasKantenData,
                            _yourokuHyokaKijyunData, _CurrentSettingValues);
                    }

                    if (!SetteiAutoYourokuHyokaLogic.IsCompleteAutoCalcOfYourokuHyoka)
                    {
                        ShowNotifyErrorMessage(__IS_NOT_COMPLETE_AUTO_CALC_OF_YOUROKU);
                    }
                }
            }
            //印刷
            if (naviE.eventCommand == (int)RIGHTNAVI_COMMON_EVENT_TYPE.PRINT )
            {
                // Printing first offers to save unsaved edits. A failed save cancels the print;
                // declining the save goes on to print.
                if (!IsNotEntryJido())
                {
                    if (IsEdit)
                    {
                        if (ShowYesNoMessage("データが変更されております。保存しますか？"))
                        {
                            if (!SaveData(false))
                            {
                                return;
                            }
                        }
                    }
                    PrintLoadData();
                    Printout();
                }
            }
            //ソフトキーボード表示
            if (naviE.eventCommand == (int)RIGHTNAVI_COMMON_EVENT_TYPE.SOFT_KEYBORD)
            {
                // The soft keyboard opens in alphabet mode and immediately receives the current
                // student and kanten names.
                ShowSoftKeyWindow(SOFTKEYBORD_MODE.ALPHABET, false, null);
                SendSoftKeybordParams(ugdRight);
            }

            //Excel出力
            if (naviE.eventCommand == (int)RIGHTNAVI_COMMON_EVENT_TYPE.EXCEL )
            {
                if (!IsNotEntryJido())
                {
                    ExcelOutPut();
                }
            }
            // Reached only when no block above returned early.
            ReChangeFontColorOfABC(ugdRight);
            UpdataAggregateGrid();
        }
        #endregion

        #region ★グリッドイベント

        private void ugd_InitializeRow(object sender, InitializeRowEventArgs e)
        {

            /*要録チェック対象外ははっきり*/
            if (!e.ReInitialize)
            {
                // Styling runs only on a row's first initialisation (ReInitialize false), and a
                // non-numeric GAKKI_CD makes Int32.Parse throw. Rows that are not gakki 99, and
                // gakki 99 rows when IsDataLockOfGakki reports a lock for gakki 9, get the lock
                // colour on their HYOKA and HANTEI cells. Otherwise HYOKA_1_5 and HYOKA_1_6 are
                // disabled and coloured, and so is HYOKA_9_3 when GakunenCd is below 3 (for
                // example 2 but not 3). Disabling is column-wide.
                var gakki = Int32.Parse(e.Row.Cells["GAKKI_CD"].Value.ToString());
                if (gakki != YourokuGakkiCd ||
                    (gakki == YourokuGakkiCd && HyokaGakusyuYourokuLogic.IsDataLockOfGakki(_CurrentSettingValues, 9)))
                {
                    IEnumerable<object> edts = ((object[])e.Row.Cells.All).Where(q =>
                        !((UltraGridCell)q).Column.Key.StartsWith("HEAD") && (((UltraGridCell)q).Column.Key.Contains("HYOKA") || ((UltraGridCell)q).Column.Key.Contains("HANTEI")));
                    foreach (UltraGridCell cell in edts)
                    {
                        if (!cell.Column.Key.StartsWith("HEAD"))
                        {
                            if (cell.Column.Key.Contains("HYOKA") || cell.Column.Key.Contains("HANTEI"))
                            {
                                ChangeFontColorOfABC(cell);
                                cell.Appearance.BackColor = Constants.DATALOCK_COLOR;
                            }
                        }
                    }
                }
                else
                {
                    foreach (UltraGridCell dw in e.Row.Cells)
                    {
                        if (dw.Column.Key.StartsWith("HYOKA_1_5") ||
                            dw.Column.Key.Contains("HYOKA_1_6"))
                        {
                            ChangeFontColorOfABC(dw);
                            dw.Column.CellActivation = Activation.Disabled;
                            dw.Appearance.BackColor = Constants.DATALOCK_COLOR;
                        }

                        if (_CurrentSettingValues.GakunenCd < 3 && dw.Column.Key.StartsWith("HYOKA_9_3"))
                        {
                            ChangeFontColorOfABC(dw);
                            dw.Column.CellActivation = Activation.Disabled;
                            dw.Appearance.BackColor = Constants.DATALOCK_COLOR;
                        }
                    }
                }
            }
        }//end of method

        //右グリッドエンター時
        private void ugdRight_Enter(object sender, System.EventArgs e)
        {
            try
            {
                UltraGrid grid = ugdRight;
                // Entering the grid without an active cell activates the first cell of the first
                // row, so the key handlers find an ActiveCell; an empty grid is left as it is.
                if (0 < grid.Rows.Count && grid.ActiveCell == null)
                {
                    grid.ActiveCell = grid.Rows[0].Cells[0];
                }
            }
            catch (Exception ex)
            {
                LoggerWrap.Error(ex.Message, ex.StackTrace);
            }
        }

        private void ugd_DoubleClickCell(object sender, DoubleClickCellEventArgs e)
        {
            try
            {
                // A double click replaces a HYOKA_ or HANTEI_ value with what GetRepeatWord
                // returns for it, where the boolean tells the column type. The same lock and
                // gakki-99 checks as for typing come first, and a null value ends the handler even
                // before those.
                if (e.Cell.Value == null) { return; }
                // 要録データが入力不可な場合処理終了
                if ((CheckIsKyokaDataLockOfGakki(ugdRight, copyKyokaLockData))) { return; }
                // 要録チェック学期以外は何もしない
                if (CheckIsOfYouroku(ugdRight, YourokuGakkiCd)) { return; }


                if (e.Cell.Column.Key.StartsWith("HYOKA_"))
                {
                    var keyString = e.Cell.Value.ToNullOrString(true);
                    var word = "";
                    word = HyokaGakusyuYourokuLogic.GetRepeatWord(keyString, true, _CurrentSettingValues);
                    e.Cell.Value = word;
                }
                if (e.Cell.Column.Key.StartsWith("HANTEI_"))
                {
                    var keyString = e.Cell.Value.ToNullOrString(true);
                    var word = "";
                    word = HyokaGakusyuYourokuLogic.GetRepeatWord(keyString, false, _CurrentSettingValues);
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
        /// キーの実装
        /// </summary>
        /// <param name="sender">Object型</param>
        /// <param name="e">KeyPressEventArgs</param>
        /// <remarks> 先頭カラムの出席番号等の入力処理を回避のためコード内容の変更を含む</remarks>
        private void ugd_KeyPress(object sender, KeyPressEventArgs e)
        {
            // Typed input path. Enter moves the cursor. A letter, digit, '-' or '/' is mapped by
            // GetWordToValue to a value for the column type, and a null result shows the
            // validation notice and swallows the key. Other printable keys are swallowed, while
            // control characters pass so Ctrl shortcuts keep working.
            UltraGrid grid = (UltraGrid)sender;
            try
            {
                if (grid.ActiveCell == null)
                {
                    return;
                }

                string[] unTarget = { "TOKUTEN_" };
                if (unTarget.Contains(grid.ActiveCell.Column.Key) || grid.ActiveCell.Hidden)
                {
                    // 特定のカラム変更対象外
                    return;
                }
                if (e.KeyChar == (char)Keys.Enter)
                {
                    _MoveCursor();
                }
                else if (Char.IsLetterOrDigit(e.KeyChar) || new char[] { '-', '/' }.Contains(e.KeyChar))
                {
                    // 要録データが入力不可な場合処理終了
                    if ((CheckIsKyokaDataLockOfGakki(ugdRight, copyKyokaLockData))) { return; }
                    // 要録チェック学期以外は何もしない
                    if (CheckIsOfYouroku(ugdRight, YourokuGakkiCd)) { return; }

                    String newScore = null;

                    bool isHyoka = grid.ActiveCell.Column.Key.Contains("HYOKA_");
                    newScore = HyokaGakusyuYourokuLogic.GetWordToValue(e.KeyChar, isHyoka, _CurrentSettingValues);

                    if (newScore != null)
                    {
                        // When the key starts an edit over several selected cells, the editable
                        // ones are remembered so ugdRight_AfterExitEditMode can give them the same
                        // value later.
                        if (IsKeyPressCanEnterEditMode(grid, e))
                        {
                            _isCellSelectMulti = grid.Selected.Cells.Count > 1;
                            if (_isCellSelectMulti)
                            {
                                foreach (var cell in grid.Selected.Cells)
                                {
                                    if (cell.Activation == Activation.AllowEdit)
                                    {
                                        selectedCells.Add(cell);
                                    }
                                }
                            }
                            DoEnterEditMode(grid, e);
                        }

                        // The value is upper-cased before it is written, so a mapped a is stored
                        // as A.
                        DoInputCellValue(grid, newScore.ToUpper());

                        _MoveCursor();

                        if (grid.ActiveCell.Value != null)
                        {
                            if (string.IsNullOrEmpty(grid.ActiveCell.Value.ToString()))
                            {
                                e.Handled = true;
                            }
                            else
                            {
                                e.Handled = true;

                                grid.ActiveCell.Value = grid.ActiveCell.Value;  //textboxのset→get的な処理
                            }
                        }

                        UpdataAggregateGrid();
                    }
                    else
                    {
                        ShowNotifyErrorMessage(HyokaGakusyuYourokuLogic.GetMessageOfValidation(_CurrentSettingValues));
                        e.Handled = true;
                    }
                }
                else
                {
                    if (Char.IsControl(e.KeyChar))
                    {
                        // CTRL キーはコマンド処理として無効にしない
                    }
                    else
                    {
                        e.Handled = true;
                    }
                }
            }
            catch (Exception ex)
            {
                LoggerWrap.Warning(ex.Message, ex.StackTrace);
            }
            finally
            {
                // Clearing the Ctrl flag in finally ends the window that ugd_KeyDown opened for
                // Ctrl+A, C or V. Every KeyPress that reaches this point, early returns included,
                // ends with the HYOKA and HANTEI cells recoloured.
                _isKeyPressOnCtrlKey = false;
                ReChangeFontColorOfABC(ugdRight);
            }

        } //end of method

        /// <summary>
        /// [システムキーの実装]
        /// ウィンドウ矢印キー・ESCキー・Ctrl＋A・C・V・N・Zのキー操作
        /// </summary>
        /// <remarks> グリッド内の画面矢印キー操作処理を基本クラス、ショートカットキー処理をSub画面個別に分けて独自処理</remarks>
        private void ugd_KeyDown(object sender, KeyEventArgs e)
        {
            try
            {
                // Arrow keys go to SetActionCursorKeyOfGrid first. Ctrl+A selects all, Ctrl+C
                // copies, Ctrl+V pastes and Delete clears the selection, the last two only after
                // the lock and gakki-99 checks, and each of these marks the key handled. Ctrl+Y
                // and Ctrl+Z only recompute totals and leave Handled unset.
                UltraGrid grid = (UltraGrid)sender;
                if (grid.ActiveCell == null)
                {
                    return;
                }

                //// カーソルキー矢印判定して編集回避処理
                SetActionCursorKeyOfGrid(grid, e);

                switch (e.KeyData)
                {
                    case Keys.A | Keys.Control:
                        SelectCellAllOfGrid(grid);
                        _isKeyPressOnCtrlKey = true;
                        e.Handled = true;
                        break;
                    case Keys.C | Keys.Control:
                        CopyMultiSelectedCellsOfGrid(grid);
                        _isKeyPressOnCtrlKey = true;
                        e.Handled = true;
                        break;
                    case Keys.V | Keys.Control:
                        // 要録データが入力不可な場合処理終了
                        if ((CheckIsKyokaDataLockOfGakki(ugdRight, copyKyokaLockData))) { return; }
                        // 要録チェック学期以外は何もしない
                        if (CheckIsOfYouroku(ugdRight, YourokuGakkiCd)) { return; }
                        // 選択矩形を貼り付け
                        PastMultiSelectedCellsOfGrid(grid, null);
                        UpdataAggregateGrid();
                        _isKeyPressOnCtrlKey = true;
                        e.Handled = true;
                        break;
                    case Keys.Delete:
                        // 要録データが入力不可な場合処理終了
                        if ((CheckIsKyokaDataLockOfGakki(ugdRight, copyKyokaLockData))) { return; }
                        // 要録チェック学期以外は何もしない
                        if (CheckIsOfYouroku(ugdRight, YourokuGakkiCd)) { return; }

                        // 選択矩形を削除
                        DeleteMultiSelectedCellsOfGrid(grid);
                        UpdataAggregateGrid();
                        e.Handled = true;
                        break;
                    case Keys.Y | Keys.Control:
                        UpdataAggregateGrid();
                        break;
                    case Keys.Z | Keys.Control:
                        UpdataAggregateGrid();
                        break;
                    // 以下 [操作は任意に定義していく]
                    case Keys.B | Keys.Control:
                        break;
                    case Keys.W | Keys.Control:
                        break;
                    case Keys.X | Keys.Control:
                        break;
                }
            }
            catch (Exception ex)
            {
                LoggerWrap.Error(ex.Message, ex.StackTrace);
            }

        }

        /// <summary>
        /// グリッドごとを対象にカーソル移動処理を行う
        /// </summary>
        private void _MoveCursor()
        {
            // Picks the next cell over the whole grid: all rows, and the columns that are neither
            // label-only nor HEAD_. Trailing hidden columns are dropped from the end index, but
            // index 0 is never dropped; for example, with 10 such columns of which the last two
            // are hidden, selectEndColIndex goes from 9 to 7. After GetNextMoveCell, BelowCell and
            // EnterEditMode are performed, and a move to a column left of the old one scrolls the
            // column region back to 0.
            var grid = ugdRight;

            int selectStartRowIndex = 0;
            int selectEndRowIndex = grid.Rows.Count() - 1;
            int selectStartColIndex = 0;

            int selectStartColIndexOld = grid.ActiveCell.Column.Index;

            var gridColms = GetColumnsCollectionArray(grid.DisplayLayout.Bands[0].Columns);
            var filterdColms = gridColms.Where( q => 
                                                q.RowLayoutColumnInfo.LabelPosition != LabelPosition.LabelOnly &&
                                                !q.Key.StartsWith("HEAD_")
                                 ).ToArray();
            int selectEndColIndex = filterdColms.Count() - 1;           //後ろの方にHideの連続列がある場合、cursor２回押下
            for(int i = selectEndColIndex; i > 0 ; i--)
            {
                if (!filterdColms[i].Hidden)
                {
                    break;
                }
                selectEndColIndex--;
            }

            int moveType = _CurrentSettingValues.CursorMove;

            grid.ActiveCell = GetNextMoveCell(grid, selectStartRowIndex, selectEndRowIndex, selectStartColIndex, selectEndColIndex, moveType);

            grid.PerformAction(UltraGridAction.BelowCell);
            grid.PerformAction(UltraGridAction.EnterEditMode);

            if (grid.ActiveCell.Column.Index < selectStartColIndexOld)
            {
                grid.ActiveColScrollRegion.Position = 0;
            }
        }

        /// <summary>
        /// グリッド行選択イベント時
        /// </summary>
        protected override void ugdRight_AfterCellActivate(object sender, EventArgs e)
        {
            // Sends the new cell's context to an open soft keyboard, then runs the base handler; a
            // failure in the first step is logged and does not stop the base call.
            try
            {
                var grid = (UltraGrid)sender;

                //セル情報送信
                if (grid.ActiveCell != null)
                {
                    SendSoftKeybordParams(grid);
                }
            }
            catch (Exception ex)
            {
                LoggerWrap.Warning(ex.Message, ex.StackTrace);
                // 致命的では無いので例外なしで終了
            }

            base.ugdRight_AfterCellActivate(sender, e);

        }

        private void SendSoftKeybordParams(UltraGrid grid)
        {
            // Acts only while the soft keyboard window exists and SetInitialCellPosition accepts
            // the grid for HYOKA_ columns. The student name comes from the cached student with the
            // current JidoCd. For HYOKA_k_n and TOKUTEN_k_n the kanten name is looked up with k as
            // KYOKA_CD and n as KANTEN_CD, so HYOKA_2_3 finds subject 2, kanten 3. A HANTEI_
            // column sends a fixed label, and any other column an empty name.
            if (_softKeyWindow != null)
            {
                if (!SetInitialCellPosition(grid, "HYOKA_"))
                {
                    return;
                }

                int ji_cd = _CurrentSettingValues.JidoCd;
                var jidoData = GetCacheOfJidoData.Where(q => q.JIDO_CD == ji_cd).FirstOrDefault();
                if (jidoData != null)
                {
                    _softKeyWindow.SetJidoName(jidoData.JIDO_NAME_BANGO);
                }
                var kantenName = "";
                var key = grid.ActiveCell.Column.Key;
                if (key.StartsWith("HYOKA_") || key.StartsWith("TOKUTEN_"))
                {
                    var keyInfo = grid.ActiveCell.Column.Key.Split('_');
                    if (keyInfo.Count() == 3)
                    {
                        int k_cd = int.Parse(keyInfo[1]);
                        int ka_cd = int.Parse(keyInfo[2]);
                        var kanten = GetCacheOfKantenMaster.Where(q => q.KYOKA_CD == k_cd
                                                                       && q.KANTEN_CD == ka_cd).FirstOrDefault();
                        if (kanten != null)
                        {
                            kantenName = kanten.KANTEN_NAME;
                        }
                    }
                }
                else if (grid.ActiveCell.Column.Key.StartsWith("HANTEI_"))
                {
                    kantenName = "評定";
                }

                _softKeyWindow.SetKantenName(kantenName);

            }
        }

        /// <summary>
        /// グリッドセル編集確定イベント時
        /// </summary>
        private void ugdRight_AfterCellUpdate(object sender, CellEventArgs e)
        {
            // Marks the screen as edited when the value's text differs from the original. With
            // IsAutoHyoteiOfYouroku on, a hand-entered HANTEI value is kept as typed, and a change
            // to a HYOKA_ cell calls SetAutoCalcOfHyoteiValue for that cell with the hyotei
            // criteria.
            if (!e.Cell.Column.Key.StartsWith("HEAD_"))
            {
                if (e.Cell.Value.ToString() != e.Cell.OriginalValue.ToString())
                {
                    IsEdit = true;
                }

                if (this._CurrentSettingValues.IsAutoHyoteiOfYouroku)
                {
                    // 手入力された評定列のイベント処理（強制的に評定を自動計算フラグをはずす）
                    if (e.Cell.Column.Key.StartsWith("HANTEI"))
                    {
                        IsEdit = true;
                        return;
                    }
                    // 評価列の設定値から評定を自動計算
                    else if (e.Cell.Column.Key.StartsWith("HYOKA_"))
                    {
                        SetteiAutoHyoteiLogic.SetAutoCalcOfHyoteiValue(e.Cell, _hyoteiKijyunData, this._CurrentSettingValues);
                    }
                }

            }
        }

        /// <summary>
        /// グリッドセル活性化イベント時
        /// </summary>
        private void ugdRight_BeforeCellActivate(object sender, CancelableCellEventArgs e)
        {
            //選択セルハイライト処理
            //HEAD_xx列はキーを受け付けない設定となっているため、その他のキー情報でとらえる
            if (e.Cell.Column.Key.StartsWith("TOKUTEN_") || e.Cell.Column.Key.StartsWith("HYOKA_") || e.Cell.Column.Key.StartsWith("HANTEI_"))
            {
                // Highlights the headers belonging to the cell about to be activated, and the
                // student cells of the left grid. A three-part key k_n lights KANTEN_NAME_k_n and
                // HEAD_KYOKA_k, plus the cell's own header. A two-part HANTEI_k lights
                // HEAD_HANTEI_k and HEAD_KYOKA_k. Any other shape falls back to HEAD_SOGOKEI. The
                // left row is taken by the same index, so both grids have to list rows in the same
                // order.
                var keyInfo = e.Cell.Column.Key.Split('_');
                string rowKey = "HEAD_SOGOKEI";
                var activeRowindex = e.Cell.Row.Index;
                if (keyInfo.Count() == 3)
                {
                    rowKey = "HEAD_KYOKA_" + keyInfo[1];

                    e.Cell.Band.Columns["KANTEN_NAME_" + keyInfo[1] + "_" + keyInfo[2]].Header.Appearance.BackColor = Constants.INPUT_SENTAKU_BACKCOLOR;
                    if (e.Cell.Column.Key.StartsWith("TOKUTEN_"))
                    {
                        e.Cell.Band.Columns["TOKUTEN_" + keyInfo[1] + "_" + keyInfo[2]].Header.Appearance.BackColor = Constants.INPUT_SENTAKU_BACKCOLOR;
                    }
                    if (e.Cell.Column.Key.StartsWith("HYOKA_"))
                    {
                        e.Cell.Band.Columns["HYOKA_" + keyInfo[1] + "_" + keyInfo[2]].Header.Appearance.BackColor = Constants.INPUT_SENTAKU_BACKCOLOR;
                    }
                }
                else if (keyInfo.Count() == 2)
                {
                    rowKey = "HEAD_KYOKA_" + keyInfo[1];
                    if (e.Cell.Column.Key.StartsWith("HANTEI_"))
                    {
                        e.Cell.Band.Columns["HEAD_HANTEI_" + keyInfo[1]].Header.Appearance.BackColor = Constants.INPUT_SENTAKU_BACKCOLOR;
                    }
                }
               
                e.Cell.Band.Columns[rowKey].Header.Appearance.BackColor = Constants.INPUT_SENTAKU_BACKCOLOR;
                e.Cell.Column.Header.Appearance.BackColor = Constants.INPUT_SENTAKU_BACKCOLOR;
                ugdLeft.Rows[activeRowindex].Cells["SYUSSEKI_BANGO"].Appearance.BackColor = Constants.INPUT_SENTAKU_BACKCOLOR;
                ugdLeft.Rows[activeRowindex].Cells["JIDO_NAME"].Appearance.BackColor = Constants.INPUT_SENTAKU_BACKCOLOR;

            }
            // The left grid's own selection is cleared on every activation, so only the right grid
            // shows selected cells.
            ugdLeft.Selected.Cells.Clear();
        }
        /// <summary>
        /// グリッドセル非活性イベント時
        /// </summary>
        private void ugdRight_BeforeCellDeactivate(object sender, CancelEventArgs e)
        {
            //選択セルハイライト処理
            //HEAD_xx列はキーを受け付けない設定となっているため、その他のキー情報でとらえる
            var key = ugdRight.ActiveCell.Column.Key;
            // Mirror of ugdRight_BeforeCellActivate: it resets the same headers and left-grid
            // cells, computed from the key of the cell being left, so a change to one handler
            // needs the same change in the other.
            if (key.StartsWith("TOKUTEN_") || key.StartsWith("HYOKA_") || key.StartsWith("HANTEI_"))
            {
                var keyInfo = key.Split('_');
                string rowKey = "HEAD_SOGOKEI";
                var activeRowindex = ugdRight.ActiveCell.Row.Index;
                if (keyInfo.Count() == 3)
                {
                    rowKey = "HEAD_KYOKA_" + keyInfo[1];
                    ugdRight.DisplayLayout.Bands[0].Columns["KANTEN_NAME_" + keyInfo[1] + "_" + keyInfo[2]].Header.Appearance.ResetBackColor();
                    if (key.StartsWith("TOKUTEN_"))
                    {
                        ugdRight.DisplayLayout.Bands[0].Columns["TOKUTEN_" + keyInfo[1] + "_" + keyInfo[2]].Header.Appearance.ResetBackColor();
                    }
                    if (key.StartsWith("HYOKA_"))
                    {
                        ugdRight.DisplayLayout.Bands[0].Columns["HYOKA_" + keyInfo[1] + "_" + keyInfo[2]].Header.Appearance.ResetBackColor();
                    }
                }
                else if (keyInfo.Count() == 2)
                {
                    rowKey = "HEAD_KYOKA_" + keyInfo[1];
                    if (key.StartsWith("HANTEI_"))
                    {
                        ugdRight.DisplayLayout.Bands[0].Columns["HEAD_HANTEI_" + keyInfo[1]].Header.Appearance.ResetBackColor();
                    }
                }
                ugdRight.DisplayLayout.Bands[0].Columns[rowKey].Header.Appearance.ResetBackColor();
                ugdRight.ActiveCell.Column.Header.Appearance.ResetBackColor();
                ugdLeft.Rows[activeRowindex].Cells["SYUSSEKI_BANGO"].Appearance.ResetBackColor();
                ugdLeft.Rows[activeRowindex].Cells["JIDO_NAME"].Appearance.ResetBackColor();
            }
        }
        #endregion

        #region ★ソフトキーイベント
        private void OnSoftKeyEvent(string eventName, bool? value, int? score)
        {
            // Common gate for soft keyboard requests: nothing happens when the subject is locked
            // or the active row is not gakki 99. Only the score-set request passes non-null value
            // and score, which its casts require. Every request that passes the gate ends with the
            // cells recoloured.
            if (ugdRight == null) return;
            // 要録データが入力不可な場合処理終了
            if ((CheckIsKyokaDataLockOfGakki(ugdRight, copyKyokaLockData))) { return; }// メッセージ表示済みで終了
            // 要録チェック学期以外は何もしない
            if (CheckIsOfYouroku(ugdRight, YourokuGakkiCd)) { return; }

            switch (eventName)
            {
                case "OnSoftKeyMaxScoreSetRequest":// Ａ
                    SoftKeyMaxScoreSetRequest(true);
                    break;
                case "OnSoftKeyScoreClearRequest":// 消
                    OnSoftKeyScoreClearRequest(true);
                    break;
                case "OnSoftKeyScoreSetRequest":
                    OnSoftKeyScoreSetRequest(true, (bool)value , (int) score);
                    break;
            }

            ReChangeFontColorOfABC(ugdRight);

        }

        /// <summary>
        /// 点数入力要求処理
        /// </summary>
        /// <param name="value"></param>
        /// <param name="score"></param>
        protected override void OnSoftKeyScoreSetRequest(bool value, int score)
        {
            // The overrides route through OnSoftKeyEvent so the lock and gakki checks apply, then
            // recompute totals.
            OnSoftKeyEvent("OnSoftKeyScoreSetRequest", value, score); 
            UpdataAggregateGrid();
        }

        private void OnSoftKeyScoreSetRequest(bool moveCursor, bool value, int score)
        {
            try
            {
                // Without an active row or cell a notice is shown. The score's text has to be one
                // of the allowed keys: a score of 3 is pasted as 3 only if GetArrayOfValidationKey
                // contains 3; otherwise the validation notice ends the request.
                if (ugdRight.ActiveRow == null || ugdRight.ActiveCell == null)
                {
                    ShowNotifyErrorMessage("入力欄を選択してください");
                    return;
                }

                // 入力値の検証
                if (!_IsEffectiveGridActiveValue(ugdRight.ActiveCell, score.ToString(), true))
                {
                    return;
                }

                // 選択矩形を貼り付け
                PastMultiSelectedCellsOfGrid(ugdRight, score.ToString());

                if (moveCursor)
                {
                    _MoveCursor();
                }
            }
            catch (Exception ex)
            {
                LoggerWrap.Error(ex.Message, ex.StackTrace);
                throw;
            }
        }

        protected override void OnSoftKeyMaxScoreSetRequest()
        {
            OnSoftKeyEvent("OnSoftKeyMaxScoreSetRequest", null, null);
            UpdataAggregateGrid();
        }

        private void SoftKeyMaxScoreSetRequest(bool moveCursor)
        {
            try
            {
                // Pastes the letter A into the selection, recomputes totals, moves the cursor when
                // asked and marks the screen as edited.
                if (!_ValidGridFillSoftKeybord(ugdRight))
                {
                    return;
                }

                var newScore = "A";

                // 選択矩形を貼り付け
                PastMultiSelectedCellsOfGrid(ugdRight, newScore);
                UpdataAggregateGrid();
                if (moveCursor)
                {
                    _MoveCursor();
                }
                IsEdit = true;
            }
            catch (Exception ex)
            {
                LoggerWrap.Error(ex.Message, ex.StackTrace);
                throw;
            }
        }


        protected override void OnSoftKeyScoreClearRequest()
        {
            OnSoftKeyEvent("OnSoftKeyScoreClearRequest", null, null);
            UpdataAggregateGrid();
        }

        private void OnSoftKeyScoreClearRequest(bool moveCursor)
        {
            try
            {
                // Pastes an empty string into the selection, which clears it, and marks the screen
                // as edited.
                if (!_ValidGridFillSoftKeybord(ugdRight))
                {
                    return;
                }
                // 選択矩形を貼り付け
                PastMultiSelectedCellsOfGrid(ugdRight, "");
                UpdataAggregateGrid();
                if (moveCursor)
                {
                    _MoveCursor();
                }
                IsEdit = true;
            }
            catch (Exception ex)
            {
                LoggerWrap.Error(ex.Message, ex.StackTrace);
                throw;
            }
        }

        protected override void OnSoftKeyAbsenteeSetRequest(bool enable)
        {
            // The absence button is refused with a notice on this screen.
            ShowNotifyErrorMessage("入力できないボタンです");
        }

        protected override void OnSoftKeyGradeSetRequest(string grade)
        {
            // Requires an active row and cell, and always calls the worker with singleCell true,
            // so a letter grade moves the cursor afterwards.
            var _grid = ugdRight;
            if (_grid == null)
            {
                return;
            }

            if (_grid.ActiveRow == null || _grid.ActiveCell == null)
            {
                ShowNotifyErrorMessage("入力欄を選択してください");
                return;
            }

            OnSoftKeyGradeSetRequest(grade, true);
            UpdataAggregateGrid();
        }

        /// <summary>
        /// グレード入力要求処理
        /// </summary>
        /// <param name="grade"></param>
        /// <param name="singleCell"></param>
        private void OnSoftKeyGradeSetRequest(String grade, bool singleCell)
        {
            try
            {
                // D and E are bulk operations: D fills empty cells with B and 2, and E clears B
                // and 2 values. They skip the gakki-99 check because both helpers test each row
                // with isYouroku themselves. Other grades go through the lock and gakki checks and
                // are converted by _ConvertValueOfSoftKeybord before pasting.
                if (ugdRight == null || ugdRight.ActiveCell == null) return;

                if (grade == "D" || grade == "E")
                {
                    //埋める
                    // 全要録データが入力不可な場合処理終了
                    if (IsAllKyokaDataLock(copyKyokaLockData)) { return; }
                    if (grade == "D")
                    {
                        _PutDataFromEmpty("B", "2");
                    }
                    else
                    {
                        _PutDataToEmpty();
                    }
                    ugdRight.PerformAction(UltraGridAction.EnterEditMode);
                }
                else
                {
                    // 要録データが入力不可な場合処理終了
                    if ((CheckIsKyokaDataLockOfGakki(ugdRight, copyKyokaLockData))) { return; }
                    // 要録チェック学期以外は何もしない
                    if (CheckIsOfYouroku(ugdRight, YourokuGakkiCd)) { return; }

                    // 選択矩形を貼り付け
                    PastMultiSelectedCellsOfGrid(ugdRight, _ConvertValueOfSoftKeybord(ugdRight, grade));
                    if (singleCell)
                    {
                        _MoveCursor();
                    }
                }
                IsEdit = true;
                ReChangeFontColorOfABC(ugdRight);
                UpdataAggregateGrid();
            }
            catch (Exception ex)
            {
                LoggerWrap.Error(ex.Message, ex.StackTrace);
                throw;
            }
        }




        /// <summary>
        /// カーソル設定要求処理
        /// </summary>
        /// <param name="mode"></param>
        protected override void OnSoftKeyCursorSetRequest(CURSOR_MOVE mode)
        {
            try
            {
                // Cursor direction changes from the soft keyboard are refused here with a notice.
                ShowNotifyErrorMessage("利用できないボタンです");
            }
            catch (Exception ex)
            {
                LoggerWrap.Error(ex.Message, ex.StackTrace);
                throw;
            }
        }

        /// <summary>
        /// ソフトキーボードの入力値をセルの値に変換する
        /// </summary>
        /// <param name="value"></param>
        /// <returns></returns>
        private string _ConvertValueOfSoftKeybord(UltraGrid grid, String value)
        {
            // Maps a soft keyboard key to the notation of the active column. a, A or 3 gives A in
            // a HYOKA_ column and 3 otherwise; b, B or 2 gives B or 2; c, C or 1 gives C or 1. Any
            // other key gives null.
            bool isHyoka = grid.ActiveCell.Column.Key.Contains("HYOKA_");

            try
            {
                string result = null;
                switch (value)
                {
                    case "a":
                    case "A":
                    case "3":
                        result = isHyoka ? "A" : "3";
                        break;
                    case "b":
                    case "B":
                    case "2":
                        result = isHyoka ? "B" : "2";
                        break;
                    case "c":
                    case "C":
                    case "1":
                        result = isHyoka ? "C" : "1";
                        break;
                }
                return result;
            }
            catch (Exception ex)
            {
                LoggerWrap.Error(ex.Message, ex.StackTrace);
                throw;
            }
        }

        /// <summary>
        /// ソフトキーボードの入力対象セルが選択されているか判定する
        /// </summary>
        /// <param name="grid">UltraGrid型</param>
        /// <returns></returns>
        private bool _ValidGridFillSoftKeybord(UltraGrid grid)
        {
            // A null grid fails silently. A missing active row or cell, or a hidden active column,
            // fails with the selection notice.
            if (grid == null) { return false; }
            if (grid.ActiveRow == null || grid.ActiveCell == null || grid.ActiveCell.Column.Hidden)
            {
                ShowNotifyErrorMessage("入力欄を選択してください");
                return false;
            }
            return true;
        }
        #endregion

        #endregion

        #region [帳票印刷]

        /// <summary>
        /// プレビュー印刷
        /// </summary>
        /// <param name="PageSettings"></param>
        /// <param name="IsReduce"></param>
        /// <returns></returns>
        private SectionDocument PreviewPrint(System.Drawing.Printing.PageSettings PageSettings, bool IsReduce,bool isPrevirw,
                                                                                int JidoAll,int from,int to)
        {
            // Builds the report document from _dtGakusyuDataForPrint, so PrintLoadData has to run
            // first. JidoAll selects the rows: 0 takes the whole table, 1 only rows whose JIDO_CD
            // equals the current student, and any other value rows whose JIDO_SYUSSEKI_BANGO lies
            // between from and to inclusive. For example, from 3 and to 7 give the filter
            // JIDO_SYUSSEKI_BANGO >= 3 AND JIDO_SYUSSEKI_BANGO <= 7. On an exception the log entry
            // is written and null is returned.
            FrmProgress fmProg = null;
            SectionDocument sd = null;
            try
            {
                fmProg = new FrmProgress();
                fmProg.Show();
                fmProg.Refresh();

                DataTable dt = null;

                // Totals are recomputed on the print table before filtering, so the copied rows
                // carry the recomputed values.
                HyokaGakusyuYourokuLogic.ReTotalCountEachOfJido(_dtGakusyuDataForPrint);
                if (JidoAll == 0)
                {
                    dt = _dtGakusyuDataForPrint;
                }
                else if (JidoAll == 1)
                {
                    dt = DataRowsToDataTable(_dtGakusyuDataForPrint,
                                            _dtGakusyuDataForPrint.Select(string.Format("JIDO_CD = {0}", _CurrentSettingValues.JidoCd)));

                }
                else
                {
                    dt = DataRowsToDataTable(_dtGakusyuDataForPrint,
                                                _dtGakusyuDataForPrint.Select(
                                                    string.Format("JIDO_SYUSSEKI_BANGO >= {0} AND JIDO_SYUSSEKI_BANGO <= {1}", from, to)));
                }



                var rrt = new RptHyokaGakusyuItiran();
                rrt.IsYouroku = true;
                List<int[]> tateCells = new List<int[]>();

                rrt.PageType = PAGE_INPUT_TYPE.SHIDOU_YOUROKU;
                //学習の記録
                rrt.TitleName = "学習の記録";
                rrt.MakeHeaderDetailObject(_kyokaHasKantenData, tateCells, _CurrentSettingValues, _quatetoCache);
                rrt.DataSource = dt;
                if (PageSettings != null)
                {
                    SetPageSettings(rrt, PageSettings);
                }

                // The margins are set after any page settings have been applied, so these top and
                // bottom values override them.
                rrt.PageSettings.Margins.Top = 0.5f;
                rrt.PageSettings.Margins.Bottom = 0.25f;
                if (IsReduce)
                {
                    SetIsReduce(rrt);
                }

                rrt.Run();
                sd = rrt.Document;

            }
            catch (ApplicationException exApp)
            {
                LoggerWrap.Error(exApp.Message, exApp.StackTrace);
            }
            catch (Exception ex)
            {
                LoggerWrap.Warning(ex.Message, ex.StackTrace);
            }
            finally
            {
                // Close and Dispose are each guarded separately, so a failure in Close does not
                // skip Dispose, and neither replaces the returned document.
                if (fmProg != null)
                {
                    try
                    {
                        fmProg.Close();
                    }
                    catch (Exception ex)
                    {
                        LoggerWrap.Error(ex.Message, ex.StackTrace);
                    }

                    try
                    {
                        fmProg.Dispose();
                    }
                    catch (Exception ex)
                    {
                        LoggerWrap.Error(ex.Message, ex.StackTrace);
                    }
                }
            }
            return sd;
        }

        private DataTable DataRowsToDataTable(DataTable srcDt, DataRow[] rows)
        {
            // Clone copies only the schema. ImportRow then copies each selected row into the
            // clone, so the result has the source columns and just the given rows, or no rows for
            // an empty array.
            DataTable dt = srcDt.Clone();
            DataRow dr = dt.NewRow();
            foreach (var item in rows) { dt.ImportRow(item); }
            return dt;
        }

        /// <summary>
        /// プレビュー印刷
        /// </summary>
        /// <param name="PageSettings"></param>
        /// <param name="IsReduce"></param>
        /// <returns></returns>
        private SectionDocument PreviewPrint(System.Drawing.Printing.PageSettings PageSettings, bool IsReduce)
        {
            FrmProgress fmProg = null;
            SectionDocument sd = null;
            try
            {
                fmProg = new FrmProgress();
                fmProg.Show();
                fmProg.Refresh();

                HyokaGakusyuYourokuLogic.ReTotalCountEachOfJido(_dtGakusyuData);
                if (_CurrentSettingValues.GakkiCd == 9)
                {
                    DataTable dtNenkan;
                    dtNenkan = HyokaGakusyuYourokuLogic.CreateHanteiForPrintDataByNenkan(_kyokaHasKantenData, _jidoHyokaHanteiData, _dtGakusyuData, GetCacheOfJidoData,
                                                                 _CurrentSettingValues);
                    var rrtN = new RptHyokaGakusyuByNenkanItiran();
                    rrtN.DataSource = dtNenkan;
                    rrtN.TitleName = "総合所見";
                    rrtN.MakeHeaderDetailObject(_kyokaHasKantenData, _CurrentSettingValues, _quatetoCache);

                    if (PageSettings != null)
                    {
                        SetPageSettings(rrtN, PageSettings);
                    }

                    rrtN.PageSettings.Margins.Top = 0.5f;
                    rrtN.PageSettings.Margins.Bottom = 0.25f;
                    if (IsReduce)
                    {
                        SetIsReduce(rrtN, PRINT_PAPER_SIZE.A4SIZE);
                    }

                    rrtN.Run();
                    sd = rrtN.Document;
                }
                else
                {
                    var rrt = new RptHyokaGakusyuItiran();
                    rrt.IsYouroku = true;
                    List<int[]> tateCells = HyokaGakusyuYourokuLogic.GetTotalCountEachOfKanten(_dtGakusyuData);
                    rrt.DataSource = _dtGakusyuDataForPrint;
                    rrt.TitleName = "総合所見";
                    rrt.MakeHeaderDetailObject(_kyokaHasKantenData, tateCells, _CurrentSettingValues, _quatetoCache);

                    if (PageSettings != null)
                    {
                        SetPageSettings(rrt, PageSettings);
                    }

                    rrt.PageSettings.Margins.Top = 0.5f;
                    rrt.PageSettings.Margins.Bottom = 0.25f;
                    if (IsReduce)
                    {
                        SetIsReduce(rrt, PRINT_PAPER_SIZE.A4SIZE);
                    }

                    rrt.Run();
                    sd = rrt.Document;
                }
            }
            catch (ApplicationException exApp)
            {
                LoggerWrap.Error(exApp.Message, exApp.StackTrace);
            }
            catch (Exception ex)
            {
                LoggerWrap.Warning(ex.Message, ex.StackTrace);
            }
            finally
            {
                if (fmProg != null)
                {
                    try
                    {
                        fmProg.Close();
                    }
                    catch (Exception ex)
                    {
                        LoggerWrap.Error(ex.Message, ex.StackTrace);
                    }

                    try
                    {
                        fmProg.Dispose();
                    }
                    catch (Exception ex)
                    {
                        LoggerWrap.Error(ex.Message, ex.StackTrace);
                    }
                }
            }
            return sd;
        }


        /// <summary>
        /// バッチモードの印刷　※画面のプレビューボタンから直接利用してはいけない
        /// </summary>
        private SectionDocument ReportPrintRequest(System.Drawing.Printing.PageSettings pageSettings, bool isPreview, bool isReduce,
                                                                                    int JidoAll,int from,int to)
        {
            // Handler that FrmPrintPage invokes through its ReportPrintRequest event to rebuild
            // the document with the arguments it passes; with isPreview true it also creates the
            // preview viewer document.
            var sd = PreviewPrint(pageSettings, isReduce, isPreview, JidoAll, from, to);
            if (isPreview)
            {
                CreatePreviewViewerDocument(sd);
            }
            return sd;
        }



        /// <summary>
        /// ［プリント印刷要求］イベント
        /// </summary>
        private void Printout()
        {
            // プレビュー画面を隠すメソッドを先にしてしまうと続けて印刷画面する際などにプレビュー画面の作りなおしに失敗する場合があるため
            // 以下の順の処理を強制しておく
            GetPreview();


            // PrintTestInfo is set to the class and gakki names before the form is built. The
            // first document is made with no page settings, no reduction and JidoAll 1, which
            // means the current student only; later rebuilds go through ReportPrintRequest. The
            // form is shown modally and disposed by the using block.
            _CurrentSettingValues.PrintTestInfo = base.GetClassName + "／" + base.GetGakkiName + "／";
            using (var frm = new FrmPrintPage())

            {
                frm.QuatetoCache = _quatetoCache;
                PrintCustomInfo.PdfSaveName = TitleName;
                frm.PrintCustomInfo = PrintCustomInfo;
                frm.PreviewCloseMode = false;
                frm.ListMode = false;

                frm.ARDocument = PreviewPrint(null, false, false, 1, 0, 0);
                frm.ReportPrintRequest += new ReportPrint(ReportPrintRequest);
                frm.MyPrintDialog = _PrintDialog;
                frm.ShowDialog();
            }
        }

        #endregion

        #region [その他あるメソッド]


        /// <summary>
        /// 選択行が要録の学期でない場合はメッセージを表示して true を返す
        /// </summary>
        private bool CheckIsOfYouroku(UltraGrid grid, int YourokuCode)
        {
            // Returns true, meaning the caller must stop, when there is no active cell (silently)
            // or the active row's GAKKI_CD differs from YourokuCode (with a notice). A GAKKI_CD
            // that does not parse counts as 0. If reading the row throws, a warning is logged and
            // false is returned, so the caller goes on.
            var result = false;

            try
            {
                if (grid.ActiveCell == null) { return true; }

                int gakki;
                Int32.TryParse(grid.ActiveRow.Cells["GAKKI_CD"].Value.ToString(), out gakki);
                if (gakki != YourokuCode)
                {
                    ShowNotifyErrorMessage("この操作は無効です\n要録以外の内容を変更することはできません");
                    result = true;
                    //編集不可
                }
            }
            catch (Exception ex)
            {
                LoggerWrap.Warning(ex.Message, ex.StackTrace);
            }
            return result;
        }

        #endregion

        #region [override処理]
        public override void AfterSubControllFilter()
        {
            // Forwards to RedirectSettingPage with the right navi and fixed flags.
            RedirectSettingPage(_rightNavi, true, false, false);
        }


        protected void ugdRight_AfterExitEditMode(object sender, EventArgs e)
        {
            // Finishes a multi-cell typed entry. Each remembered cell that is not label-only, and
            // whose column allows editing, gets the active cell's final value if that text is an
            // allowed key, and null otherwise. Example: three cells selected and B typed leave all
            // three holding B once editing ends. The list and the flag are then reset.
            if (_isCellSelectMulti) {
                UltraGrid grid = (UltraGrid)sender;
                foreach (var cell in selectedCells)
                {
                    if (cell.Column.RowLayoutColumnInfo.LabelPosition != LabelPosition.LabelOnly &&
                        cell.Column.CellActivation == Activation.AllowEdit)
                    {
                        UltraGridCell colGrid = grid.Rows[cell.Row.Index].Cells[cell.Column.Index];
                        if (_IsEffectiveGridActiveValue(cell, grid.ActiveCell.Text, false))
                        {
                            colGrid.SetValue(grid.ActiveCell.Value, true);
                            ChangeFontColorOfABC(colGrid);
                        }
                        else
                        {
                            colGrid.SetValue(null, true);
                        }

                    }
                }
                selectedCells = new List<UltraGridCell>();
                _isCellSelectMulti = false;
            }
        }



        /// <summary>
        /// 右クリック貼り付け処理
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        protected override void ContexMenuOfGrid_ItemClicked(object sender, ToolStripItemClickedEventArgs e)
        {
            try
            {
                // Dispatches on the Name of the clicked item set up in InitializeRightNavi. Paste
                // and delete check the locks and the gakki-99 row on ugdRight first. An early
                // return skips the total refresh, but the finally block still hides the menu and
                // recolours the cells.
                if (ActiveGrid != null)
                {
                    UltraGrid grid = ActiveGrid;
                    switch (e.ClickedItem.Name)
                    {
                        case "copy":
                            CopyMultiSelectedCellsOfGrid(grid);
                            break;
                        case "past":
                            // 要録データが入力不可な場合処理終了
                            if ((CheckIsKyokaDataLockOfGakki(ugdRight, copyKyokaLockData))) { return; }
                            // 要録チェック学期以外は何もしない
                            if (CheckIsOfYouroku(ugdRight, YourokuGakkiCd)) { return; }
                            PastMultiSelectedCellsOfGrid(grid, null);
                            break;
                        case "del":
                            // 要録データが入力不可な場合処理終了
                            if ((CheckIsKyokaDataLockOfGakki(ugdRight, copyKyokaLockData))) { return; }
                            // 要録チェック学期以外は何もしない
                            if (CheckIsOfYouroku(ugdRight, YourokuGakkiCd)) { return; }

                            DeleteMultiSelectedCellsOfGrid(grid);
                            break;
                    }
                    UpdataAggregateGrid();
                }
            }
            catch (Exception ex)
            {
                LoggerWrap.Warning(ex.Message, ex.StackTrace);
                // 致命的では無いので例外なしで終了
            }
            finally
            {
                GridContextMenuStrip.Hide();

                ReChangeFontColorOfABC(ugdRight);
            }
        }

        protected override void SetCellPastData(UltraGrid grid, int row, UltraGridColumn column, string value)
        {
            // Per-cell paste hook overridden from the base. A row index beyond the grid is
            // ignored. Values are converted to the column's notation before validation, ABC for
            // HYOKA_ and 123 for HANTEI_, and an invalid or empty value is written as null,
            // clearing the cell.
            String key = column.Key;
            // 行数を超える場合は処理しない
            if (grid.Rows.Count <= row)
            {
                return;
            }
            UltraGridCell cell = grid.Rows[row].Cells[key];
            // A locked subject takes no paste. Otherwise only editable cells in Youroku rows
            // accept it.
            if (CheckIsKyokaDataLockOfGakki(ugdRight, copyKyokaLockData)) { return; }
            // 要録データの貼り付けの場合は通す
            if (!(cell.Activation == Activation.AllowEdit && isYouroku(cell.Row))) { return; }

            // The NENDO column never takes pasted data.
            if (key.Equals("NENDO")) { return; }

            // 列の種類に合わせて値を変換
            if (cell.Column.Key.StartsWith("HYOKA_"))
            {
                value = ConvertValueTo123OrABC(value, DISP_KIGO_TYPE.ALPHABET_ABC);
            }
            else if (cell.Column.Key.StartsWith("HANTEI_"))
            {
                value = ConvertValueTo123OrABC(value, DISP_KIGO_TYPE.NUMERIC_123);
            }

            if (_IsEffectiveGridActiveValue(cell, value, false))
            {
                if (value == String.Empty)
                {
                    value = null;
                }
            }
            else
            {
                value = null;           //貼り付けを無効にさせる
            }

            cell.SetValue(value, true);
            ReChangeFontColorOfABC(ugdRight);            
        }

        protected override List<UltraGridColumn> GetColmunsFilterSelectedCell(List<UltraGridColumn> colms)
        {
            // Keeps only the visible HYOKA_ and HANTEI_ columns from the list it is given.
            return colms.Where(q =>
                                    !q.Hidden
                                    && (
                                        q.Key.StartsWith("HYOKA_") || q.Key.StartsWith("HANTEI_")
                                       )
                                ).ToList();
        }

        /// <summary>
        /// 評価や点数を表示するグリッドのセルの色を再度設定し直す
        /// </summary>
        /// <param name="grid">対象グリッド</param>
        protected override void ReChangeFontColorOfABC(UltraGrid grid)
        {
            try
            {
                // Walks every row and applies ChangeFontColorOfABC to each non-HEAD cell whose key
                // contains HYOKA or HANTEI. Errors are logged only.
                for (int i = 0; i < grid.Rows.Count(); i++)
                {
                    UltraGridRow row = grid.Rows[i];
                    foreach (UltraGridCell cell in row.Cells)
                    {
                        if (!cell.Column.Key.StartsWith("HEAD"))
                        {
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
                // 致命的では無いので例外なしで終了
            }
        }

        #endregion
        #region [リソース]
        protected override void Dispose(bool disposing)
        {
            // Disposes the components container created in InitializeComponent, then the base.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }




        /// <summary>
        /// Creates the components container that Dispose releases and sets font-based auto-scaling.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
        }
        #endregion
    }
}
