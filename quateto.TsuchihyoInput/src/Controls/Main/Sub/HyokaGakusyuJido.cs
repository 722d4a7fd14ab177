/*
 * Shows and edits one student's learning record as a grid of term rows. Each row holds HYOKA_
 * cells for viewpoint letters, HANTEI_ cells for numeric judgments and TOKUTEN_ source cells, with
 * a left grid beside it sharing the same row indices. InitializeControl sets the settings path and
 * current values. InitializeLoadData fills the cached lists. SetupGrid builds the columns, and
 * LoadGridData binds _dtGakusyuData and the term list. Keyboard, mini keyboard, soft keyboard,
 * paste and context-menu edits skip locked terms and call UpdataAggregateGrid to re-total.
 * SaveData writes the table in a TransactionScope and reloads the cached learning data; printing
 * builds a separate table through PrintLoadData.
 */
using quateto.Common.Controls;
using quateto.Common.Controls.Main;
using quateto.Common.Controls.Main.Navi;
using quateto.Common.Forms;
using quateto.Common.Misc;
using quateto.Settei.Logics;
using zaltaZo.Base.Extensions;
using zaltaZo.Common.Logics;
using zaltaZo.Common.Utils;
using zaltaZo.Data.Constants;
using zaltaZo.Data.Entities;
using zaltaZo.Data.Enums;
using zaltaZo.Data.Models;
using Infragistics.Documents.Excel;
using Infragistics.Win.UltraWinGrid;
using Infragistics.Win.UltraWinGrid.ExcelExport;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Drawing.Printing;
using System.IO;
using System.Linq;
using System.Transactions;
using System.Windows;
using System.Windows.Forms;
using System.Xml.Linq;
using quateto.TsuchihyoInput.Controls.Main.Navi;
using quateto.TsuchihyoInput.Logics;
using quateto.TsuchihyoInput.Reports;
using GrapeCity.ActiveReports;
using GrapeCity.ActiveReports.Document;

namespace quateto.TsuchihyoInput.Controls.Main.Sub
{
    /// <summary>
    /// 学習の記録・自動算出
    /// </summary>
    public class HyokaGakusyuJido : SubHasGridBase
    {
        /// <summary>
        /// 更新ボタンのタイトル
        /// </summary>
        const string ___TITLE = "学習の記録(個別)";
        /// <summary>
        /// 抽出対象の成績種別
        /// </summary>
        const int ___TEST_OTHER_CD = (int)TEST_OTHER_TYPE.NORMAL;

        /// <summary>
        /// インデックス区切り文字
        /// </summary>
        const Char ___INDEX_DELIMITER = '_';

        /// <summary>
        /// グリッドサイズ定数
        /// 項目列幅
        /// </summary>
        const int ___LEFT_GRID_WIDTH = 152;//(CLASSCD、ＢＡＮＧＯ、ＳＴＵＤＥＮＴＣＤ、ＳＴＵＤＥＮＴＮＡＭＥ)
        /// <summary>
        /// Layout offsets in pixels inside pnlSubBody, used by both SetupGrid and OnResize so the
        /// two grids keep the same geometry after a resize; the left grid starts 4 from the left
        /// edge and the right grid overlaps it by 2 (the negative offset) and stops 4 short of the
        /// right edge.
        /// </summary>
        const int ___GRID_LEFT_POSITION = 4;
        const int ___GRID_TOP_POSITION = 0;
        const int ___LEFT_RIGHT_SPACE_OFFSET = -2;
        const int ___RIGHT_SPACE_OFFSET = 4;
        const int ___BOTTOM_SPACE_OFFSET = 1;
        /// <summary>
        /// 年間の考査種別
        /// </summary>
        const int ___TASSEI_TEST_TYPE = 22;


        /// <summary>
        /// Right navigation panel passed to the constructor; its radio buttons supply the
        /// cursor-move direction, its function buttons are shown or hidden in InitializeRightNavi,
        /// and its events arrive through OnRightNaviChanged.
        /// </summary>
        RightNaviHyoka _rightNavi;

        /// <summary>
        /// 評価基準情報
        /// </summary>
        private List<HyokakijyunData> _hyokaKijyunData;
        /// <summary>
        /// 自動総括用 評価情報
        /// </summary>
        private List<JidoTokutenData> _jidoTotatudoData;
        /// <summary>
        /// 自動観対用 評価情報
        /// </summary>
        private List<JidoTokutenData> _jidoKanitaiData;
        /// <summary>
        /// 自動評価判定用 評価情報
        /// </summary>
        private List<JidoTokutenData> _jidoHyokaHanteiData;
        /// <summary>
        /// Judgment criteria derived in InitializeLoadData from the cached criteria and
        /// _kyokaHasKantenData; passed to both the single-cell auto calculation in
        /// ugdRight_AfterCellUpdate and the full recalculation on DO_RECALC.
        /// </summary>
        private List<HyoteikijyunData> _hyoteiKijyunData;

        //セルが選択モードか
        private bool _isCellSelectMulti = false;
        /// <summary>
        /// Set in InitializeControl; InitializeLoadData reads the XML from it, so InitializeControl
        /// has to run before any data load.
        /// </summary>
        private string _xmlPath;
        /// <summary>
        /// Parsed viewpoint settings; besides feeding GetKyokaHasKantenData it is queried for an
        /// enabled "setting" element of the current grade to decide whether an empty subject list
        /// is an error.
        /// </summary>
        private XElement _xelmSettei;

        /// <summary>
        /// 学習の記録用DataTable
        /// </summary>
        private DataTable _dtGakusyuData
        {
            // Table bound to ugdRight by LoadGridData; every cell edit lands in it,
            // UpdataAggregateGrid re-totals it, and SaveData writes it to the database.
            get;
            set;
        }
        /// <summary>
        /// 印刷用学習の記録用DataTable
        /// </summary>
        private DataTable _dtGakusyuDataForPrint
        {
            // Built only by PrintLoadData with the print flag set, so printing works on its own
            // table and the on-screen table is not changed by report filtering.
            get;
            set;
        }
        /// <summary>
        /// 教科観点対応情報
        /// </summary>
        private DataTable _dtGakusyu
        {
            get;
            set;
        }
        /// <summary>
        /// 教科観点対応情報
        /// </summary>
        private List<KyokaHasKantenData> _kyokaHasKantenData
        {
            // Subject-to-viewpoint data built in InitializeLoadData; it drives the right-grid
            // columns, the judgment criteria, auto recalculation and the report headers, so a
            // change of grade or class must reload it before SetupGrid.
            get;
            set;
        }
        /// <summary>
        /// コンストラクタ
        /// </summary>
        public HyokaGakusyuJido(LeftNavi uctlLeftNavi, RightNaviHyoka uctlRightNavi)
        {
            // The constructor recreates the selection list and the three logic objects before
            // InitializeComponent, then sets cache mode, title and navi references so the event
            // handlers wired below find them set.
            selectedCells = new List<UltraGridCell>();
            _isInitPage = true;
            HyokaGakusyuJidoLogic = new HyokaGakusyuJidoLogic(BLCLSID.HyokaGakusyuJidoLogic);
            SetteiGakusyuKantenLogic = new SetteiGakusyuKantenLogic(BLCLSID.SetteiGakusyuKantenLogic);
            SetteiAutoHyoteiLogic = new SetteiAutoHyoteiLogic(BLCLSID.SetteiAutoHyoteiLogic);

            // Creates the designer container; it must precede the grid event wiring below.
            InitializeComponent();

            //キャッシュモードをセレクトモードに設定します。
            this._useCacheModeType = CACHE_MODE_TYPE.TSUCHIHYO;

            // With this false, InitializeLeftNavi and OnLeftNaviChanged run their bodies instead
            // of skipping them.
            this.IsUnderDevelopmentFunc = false;

            //タイトル名を設定します。
            TitleName = "学習の記録（個別）";

            //-------------------------------------------
            // 各ナビの設定
            //-------------------------------------------
            //各ナビを保持する
            this._leftNavi = uctlLeftNavi;
            // The right navi keeps the page code so its events are tagged for this page.
            this._rightNavi = uctlRightNavi;
            //開始時点でどの画面か、をセットする
            this._rightNavi.subPageCode = (int)SUB_PAGE_CODE.HYOKA_GAKUSYU;

            //データ更新区分を年間平均に戻す
            this._quatetoCache.AppRecodeData.AutoHyoteiType = AUTO_HYOTEI_TYPE.NORMAL;

            // The print dialog created here is handed to the print window in Printout, so its
            // choices carry over between prints.
            this.GridContextMenuStrip = new ContextMenuStrip();
            this._PrintDialog = new PrintDialog();

            //-------------------------------------------
            // コントロールからのイベントハンドラを渡す
            //-------------------------------------------
            this.Resize += new EventHandler(OnResize);
            // These handlers are raised by the base page: navi changes, the update button and
            // resizing all arrive through them.
            this.LeftNaviChanged += new EventHandler(OnLeftNaviChanged);
            this.RightNaviChanged += new EventHandler(OnRightNaviChanged);
            this.UpdateData += new EventHandler(OnUpdateData);

            // The scroll and ugdLeft activation handlers named here come from the base class and
            // keep the two grids on the same rows.
            ugdLeft.AfterRowRegionScroll += new RowScrollRegionEventHandler(ugdLeft_AfterRowRegionScroll);
            ugdLeft.AfterCellActivate += new EventHandler(ugdLeft_AfterCellActivate);
            ugdRight.AfterRowRegionScroll += new RowScrollRegionEventHandler(ugdRight_AfterRowRegionScroll);

            // ugdRight uses the "2" variants of activation, which call the plain handlers and then
            // recolor row backgrounds.
            ugdRight.AfterCellActivate += new EventHandler(ugdRight_AfterCellActivate2);
            ugdRight.KeyPress += new KeyPressEventHandler(ugd_KeyPress);
            ugdRight.KeyDown += new KeyEventHandler(ugd_KeyDown);
            ugdRight.Enter += new EventHandler(ugdRight_Enter);
            ugdRight.AfterCellUpdate += ugdRight_AfterCellUpdate;
            ugdRight.DoubleClickCell += new DoubleClickCellEventHandler(ugd_DoubleClickCell);
            ugdRight.BeforeCellActivate += new CancelableCellEventHandler(ugdRight_BeforeCellActivate2);
            ugdRight.BeforeCellDeactivate += new CancelEventHandler(ugdRight_BeforeCellDeactivate);
            // InitializeRow disables and colors cells of locked terms and sets ABC font colors for
            // each row as it binds.
            ugdRight.InitializeRow += new Infragistics.Win.UltraWinGrid.InitializeRowEventHandler(this.ugd_InitializeRow);
            ugdRight.MouseDown += ugd_MouseDown; // 行移動後、コピー選択したセル情報をクリア

            // After editing ends, the value typed into the active cell is copied to the cells
            // collected in selectedCells by ugd_KeyPress.
            ugdRight.AfterExitEditMode += ugdRight_AfterExitEditMode;
        }


        // 複数選択用
        private List<UltraGridCell> selectedCells = new List<UltraGridCell>();

        //初期表示中true
        private bool _isInitPage = true;

        /// <summary>
        /// Logic objects created at declaration and again in the constructor; all data loading,
        /// column building, validation and saving go through them.
        /// </summary>
        private HyokaGakusyuJidoLogic HyokaGakusyuJidoLogic = new HyokaGakusyuJidoLogic(BLCLSID.HyokaGakusyuJidoLogic);
        private SetteiGakusyuKantenLogic SetteiGakusyuKantenLogic = new SetteiGakusyuKantenLogic(BLCLSID.SetteiGakusyuKantenLogic);
        private SetteiAutoHyoteiLogic SetteiAutoHyoteiLogic = new SetteiAutoHyoteiLogic(BLCLSID.SetteiAutoHyoteiLogic);

        /// <summary>
        /// コンストラクタ
        /// </summary>
        public HyokaGakusyuJido()
        {
        }


        #region ISubController/コントロール初期化関連

        /// <summary>
        /// コントロールに初期値をセットします。
        /// </summary>
        public override void InitializeControl()
        {
            // Errors here are logged and shown but not rethrown, so InitialaizeClassControl
            // continues to the navi setup even after a failure.
            try
            {
                // While _isInitPage is true, the judgment columns are forced to display on the
                // first show.
                if (_isInitPage)
                {
                    //初回は強制的に評定設定：表示にしておく
                    _CurrentSettingValues.DispHyotei = BOOL_YES_NO.YES;
                }
                // Cursor direction comes from the first radio button: checked gives RIGHT, and
                // unchecked or null gives DOWN; _MoveCursor and the mini keyboard's bulk input
                // read it.
                _CurrentSettingValues.CursorMove = (_rightNavi.rbtnMoveCursor_1.IsChecked == true) ? (int)CURSOR_MOVE.RIGHT : (int)CURSOR_MOVE.DOWN;
                //設定を開く
                _xmlPath = this.SetteiGakusyuKantenLogic.GetXMLPathOfHyokaItemSetting("setting_gakusyukanten.xml");

                // サブコントローラーを非表示
                pnlSubControl.Visible = false;

                // ドッキングスタイルを設定
                ugdLeft.Dock = ugdRight.Dock = DockStyle.None;

                // InterruptMode false keeps the return function hidden when InitializeRightNavi
                // runs.
                this.InterruptMode = false;
                this.SetCurrentSettingValues();

                // Title shows grade, class, term and student, in this order, through
                // MakeTitleInfo.
                _TitleInfoItems = new int[] { 
                    (int)LEFTNAVI_TYPE.GAKUNEN,
                    (int)LEFTNAVI_TYPE.CLASS,
                    (int)LEFTNAVI_TYPE.GAKKI,
                    (int)LEFTNAVI_TYPE.JIDO
                };

                // TestOtherCd is assigned after this second SetCurrentSettingValues call, so a
                // value written by that call does not replace it.
                this.SetCurrentSettingValues();
                _CurrentSettingValues.TestOtherCd = ___TEST_OTHER_CD;

                //タイトル名を表示します。
                this.UpdateTitle(this.TitleName, this.MakeTitleInfo(_TitleInfoItems));
                // The lock symbol is built from the current DataLock setting, the same setting
                // that CheckIsDataLockOfGakki checks per row.
                this.UpdateDataLockSymbol(HyokaGakusyuJidoLogic.GetDataLockList(_CurrentSettingValues.DataLock));
            }
            catch (Exception ex)
            {
                // Logged and shown to the user; the page stays up with whatever state was set
                // before the failure.
                LoggerWrap.Error(ex.Message, ex.StackTrace);
                this.ShowExceptionMessage(ex);
            }
        }

        /// <summary>
        /// 左ナビにガイダンス文言をセットします。
        /// </summary>
        public override void InitializeLeftNavi()
        {
            // suspendMode is held true while visibility changes, so the navi does not raise change
            // events for each step; only the class and student selectors stay visible.
            if (!IsUnderDevelopmentFunc)
            {
                //再表示を避けるため、suspendMode=true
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

                // 年間の表示物に更新する（２学期までか３学期までか）
                _leftNavi.HasNenkanGakkiListBox(true);
                _leftNavi.suspendMode = false;
                // Called after suspendMode is turned off, so resetting the grade of the current
                // class is processed normally.
                _leftNavi.ResetGakunenOfCurrentClass();
            }

        }

        /// <summary>
        /// 右ナビをセットアップする
        /// </summary>
        public override void InitializeRightNavi()
        {
            //一旦予期しないイベント呼び出しを抑止
            _rightNavi.suspendMode = true;
            //右ナビを設定する
            _rightNavi.InitializeRightNavi();

            // Function buttons shown on this page: save, print, mini keyboard, settings, input
            // type, item and judgment setup, cursor move and soft keyboard; the rest are
            // collapsed.
            _rightNavi.fncSave.Visibility = Visibility.Visible;  // ファンクション・保存
            _rightNavi.fncPrint.Visibility = Visibility.Visible;  // ファンクション・印刷
            _rightNavi.fncReturn.Visibility = Visibility.Collapsed;  // ファンクション・戻る
            _rightNavi.fncMiniKeybord.Visibility = Visibility.Visible;  // ファンクション・ミニキーボード
            _rightNavi.fncSettei.Visibility = Visibility.Visible;  // ファンクション・設定
            _rightNavi.fncAutoCalc.Visibility = Visibility.Collapsed;  // ファンクション・自動計算
            _rightNavi.fncInputType.Visibility = Visibility.Visible;  // ファンクション・表示切替
            _rightNavi.fncReadBunrei.Visibility = Visibility.Collapsed;  // ファンクション・文例読込
            _rightNavi.fncAddBunreiAll.Visibility = Visibility.Collapsed;  // ファンクション・文例一括追加
            _rightNavi.fncAddBunreiSelect.Visibility = Visibility.Collapsed;  // ファンクション・文例選択して追加
            _rightNavi.fncOutputExcel.Visibility = Visibility.Collapsed;  // ファンクション・Excel出力
            _rightNavi.fncSetteiKomoku.Visibility = Visibility.Visible;  // ファンクション・項目登録
            _rightNavi.fncSetteiHyotei.Visibility = Visibility.Visible;  // ファンクション・評定登録
            _rightNavi.fncGridControl.Visibility = Visibility.Visible;  // ファンクション・カーソル移動
            _rightNavi.fncSoftKeybord.Visibility = Visibility.Visible;  // ファンクション・ソフトキーボード
            _rightNavi.fncSetteiYourokuHyoka.Visibility = Visibility.Collapsed;  // ファンクション・総合所見・指導に生かす評価文章の設定

            // Bulk-edit buttons whose events are handled in OnRightNaviChanged by FROM_EMPTY,
            // TO_EMPTY, PLOT_DATA, CLEAR_DATA and the copy commands.
            _rightNavi.btnCopyData.Visibility = Visibility.Visible;  // ボタン・総合欄一括入力
            _rightNavi.btnClearData.Visibility = Visibility.Visible;  // ボタン・クリアー
            _rightNavi.btnFromEmpty.Visibility = Visibility.Visible;  // ボタン・空白部分のみ入力
            _rightNavi.btnToEmpty.Visibility = Visibility.Visible;  // ボタン・空白のみ追加
            _rightNavi.btnSmallCopyData.Visibility = Visibility.Visible;  // ボタン・小テスト集計からコピー
            _rightNavi.btnSmallPastData.Visibility = Visibility.Visible;  // ボタン・小テストに戻す
            _rightNavi.btnToClipboard.Visibility = Visibility.Collapsed;  // ボタン・クリップボード

            // The settings button opens the learning-viewpoint settings page and is relabeled to
            // match.
            _rightNavi.SetSetteiPage = SETTEI_PAGE_CD.GAKUSYU_KANTEN; // 設定メニューの設定項目（設定｜設定ファンクショングループ１）
            _rightNavi.btnSetteiKomoku.Content = "観点の設定"; // 設定メニューの設定項目（設定｜設定ファンクショングループ１）

            // The return function is shown only when this page was opened in interrupt mode.
            if (this.InterruptMode == true)
            {
                _rightNavi.fncReturn.Visibility = Visibility.Visible;
            }


            //ミニキーボード
            _rightNavi.txtMiniKeybordSubject.Text = "ＡＢＣ入力";
            // Mini keyboard buttons are relabeled A, B, C and "all" variants; OnRightNaviChanged
            // maps their eventValue numbers to table indices.
            _rightNavi.btnMaru.Content = "Ａ";
            _rightNavi.btnMaruAll.Content = "全Ａ";
            _rightNavi.btnSankaku.Content = "Ｂ";
            _rightNavi.btnSankakuAll.Content = "全Ｂ";
            _rightNavi.btnBatu.Content = "Ｃ";
            _rightNavi.btnBatuAll.Content = "全Ｃ";

            //表示切替
            _rightNavi.rbtnInputType_1.Content = "個人別";
            // The individual view is selected by default each time the right navi is set up.
            _rightNavi.rbtnInputType_2.Content = "一覧表";
            _rightNavi.rbtnInputType_1.IsChecked = true;
            // suspendMode was set true at the start; it is released only after the checked state
            // is set.
            _rightNavi.suspendMode = false;

            // コンテキストメニュー生成
            var contextMenu = new ContextMenuItems[] { new ContextMenuItems { NAME = "copy", TEXT = "コピー", IS_USE = true }
                                                     , new ContextMenuItems { NAME = "past", TEXT = "貼り付け", IS_USE = true }
                                                     , new ContextMenuItems { NAME = "del", TEXT = "削除", IS_USE = true } };

            // The item names copy, past and del are the keys matched in
            // ContexMenuOfGrid_ItemClicked.
            CreateContexMenuOfGrid(contextMenu.ToList());
        }

        /// <summary>
        /// クラス変更時の初期化
        /// </summary>
        public override void InitialaizeClassControl()
        {
            // Runs control, left navi and right navi setup in that order; InitializeControl has to
            // be first because it sets _xmlPath and the cursor-move value.
            try
            {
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
        /// ガイダンスから再表示に戻るの処理
        /// </summary>
        public override void InitialaizeReturnControl()
        {
            try
            {
                //ガイダンス時 非表示→表示
                this.InitializeLeftNavi();

                // Reload order on return from a guidance or settings page: settings, cached lists,
                // grid columns, then data.
                this.SetCurrentSettingValues();
                this.InitializeLoadData();
                this.PreLoadData();
                this.SetupGrid();
                this.LoadData();
                // Auto recalculation is offered only when both auto judgment and judgment display
                // are on, the previous page was the auto-judgment settings page, and the user
                // confirms.
                if (_CurrentSettingValues.IsAutoHyotei && _CurrentSettingValues.IsDispHyotei &&
                    _quatetoCache.ClassObjectName == "SetteiAutoHyotei" && ShowYesNoMessage("すべての評定を自動計算しますが、" + Environment.NewLine + "よろしいでしょうか？"))
                {
                    // Reloads the grid data before recalculating so the new criteria act on fresh
                    // values.
                    LoadData();
                    SetteiAutoHyoteiLogic.SetAutoReCalcOfHyoteiValue(ugdRight, _kyokaHasKantenData, _hyoteiKijyunData, _CurrentSettingValues);
                }
            }
            catch (Exception ex)
            {
                LoggerWrap.Error(ex.Message, ex.StackTrace);
                this.ShowExceptionMessage(ex);
            }
        }
        #endregion


        #region ISubController/データロード

        /// <summary>
        /// 初回ロード
        /// </summary>
        protected override void InitializeLoadData()
        {
            // Builds every list the grid needs from the cache; _kyokaHasKantenData must be built
            // before _hyoteiKijyunData, which takes it as input.
            try
            {
                //XML
                _xelmSettei = SetteiGakusyuKantenLogic.GetSettingXML(_xmlPath);
                //評価基準
                _hyokaKijyunData = this.GetCacheOfHyokakijyunData;
                //教科情報
                _kyokaHasKantenData = HyokaGakusyuJidoLogic.GetKyokaHasKantenData(_xelmSettei, this.GetCacheOfKyokaDataEachOfGakunen, this.GetCacheOfKantenMaster, _CurrentSettingValues);
                // An empty subject list is reported only when the XML has a setting enabled for
                // the current grade; with none enabled an empty grid is expected and no message
                // appears.
                if (_kyokaHasKantenData.Count() < 1)
                {
                    if (_xelmSettei.Elements("setting").Where(q => q.Attribute("enable").Value == "true" && q.Attribute("gakunencd").Value == _CurrentSettingValues.GakunenCd.ToString()).Any()) 
                        ShowNotifyErrorMessage(ErrorMessageConst.ErrorGetKyokaHasKanten);
                }
                //評定基準
                _hyoteiKijyunData = SetteiAutoHyoteiLogic.GetAutoHyoteiKijyunData(this.GetCacheOfHyoteikijyunData, _kyokaHasKantenData, _CurrentSettingValues);
                //評価データ（総括）
                _jidoTotatudoData = HyokaGakusyuJidoLogic.GetJidoTotatudoDataWithNenkan(this.GetCacheOfTokutenData, this.GetCacheOfTangenData, this.GetCacheOfJidoData, _CurrentSettingValues);
                //評価データ（観対）
                _jidoKanitaiData = HyokaGakusyuJidoLogic.GetJidoKanitaiData(this.GetCacheOfTokutenKanitaiData, this.GetCacheOfTangenData, this.GetCacheOfJidoData, _CurrentSettingValues);
                //評価データ（評定判定）
                _jidoHyokaHanteiData = HyokaGakusyuJidoLogic.GetJidoHyokaHanteiData(this.GetCacheOfGakusyuData, this.GetCacheOfJidoData, _CurrentSettingValues);

            }
            catch (Exception ex)
            {
                // Logged and shown without rethrow; any list not yet reached keeps its previous
                // value, so a partial failure can leave lists from different loads.
                LoggerWrap.Error(ex.Message, ex.StackTrace);
                this.ShowExceptionMessage(ex);
            }
        }


        /// <summary>
        /// Called from InitialaizeReturnControl; this page needs no preparation at this point.
        /// </summary>
        protected override void PreLoadData()
        {
        }

        protected void InitializeGridData()
        {
        }


        #endregion ISubController/データロード

        #region SubHasGridBase

        /// <summary>
        /// Gives the base class both grids, left first, for its shared grid handling.
        /// </summary>
        protected override Infragistics.Win.UltraWinGrid.UltraGrid[] FormGrids
        {
            get { return new UltraGrid[] { this.ugdLeft, this.ugdRight }; }
        }

        #endregion SubHasGridBase

        #region ISubController/グリッド制御
        /// <summary>
        /// グリッドの設定をします。
        /// </summary>
        protected override void SetupGrid()
        {
            // Clears both data sources before columns are rebuilt, so old bindings do not clash
            // with the new layout.
            base.SetupGrid();

            this.ugdLeft.DataSource = null;
            this.ugdRight.DataSource = null;

            //レイアウト作成
            this._rightNavi.dispIsAutoCalc.Visibility = this._CurrentSettingValues.IsAutoHyotei && this._CurrentSettingValues.IsDispHyotei ? System.Windows.Visibility.Visible : System.Windows.Visibility.Collapsed;
            HyokaGakusyuJidoLogic.SetScaleOfGrid(_CurrentSettingValues);

            //グリッドLeft設定
            Infragistics.Win.UltraWinGrid.UltraGridBand gLeftBand = ugdLeft.DisplayLayout.Bands[0];
            gLeftBand.RowLayoutStyle = RowLayoutStyle.ColumnLayout;

            // Left columns are added first and their resolved width, plus 2, becomes _ugdLefWidth,
            // which then places the right grid.
            HyokaGakusyuJidoLogic.AddDataColumnLeft(gLeftBand, null, false, false);

            //ｸﾞﾘｯﾄﾞ1に合わせて左カラムの幅を取得する
            _ugdLefWidth = gLeftBand.CardWidthResolved + 2;

            // The left grid has no scrollbars; its vertical position follows the right grid
            // through the scroll handlers wired in the constructor.
            ugdLeft.DisplayLayout.Scrollbars = Scrollbars.None;
            ugdLeft.DisplayLayout.EmptyRowSettings.ShowEmptyRows = true;

            // Example with a panel 800 wide and a left width of 154: right.Left is 4 + 154 - 2 =
            // 156 and right.Width is 800 - (154 + 4 - 2 + 4) = 640, so the right edge sits at 796.
            ugdLeft.Left = ___GRID_LEFT_POSITION;
            ugdLeft.Top = ___GRID_TOP_POSITION;
            ugdLeft.Height = this.pnlSubBody.Height - ___BOTTOM_SPACE_OFFSET;
            ugdLeft.Width = _ugdLefWidth;

            ugdLeft.DisplayLayout.Override.ActiveAppearancesEnabled = Infragistics.Win.DefaultableBoolean.True;
            ugdLeft.DisplayLayout.Override.ActiveRowAppearance.BackColor = Constants.INPUT_SENTAKU_BACKCOLOR;
            ugdLeft.DisplayLayout.Override.ActiveRowAppearance.ForeColor = Constants.INPUT_SENTAKU_ROW_CHARACTER;

            //グリッド設定
            Infragistics.Win.UltraWinGrid.UltraGridBand gRightBand = ugdRight.DisplayLayout.Bands[0];
            // Right columns depend on _kyokaHasKantenData and current settings, so SetupGrid must
            // follow InitializeLoadData whenever grade or class changes.
            gRightBand.RowLayoutStyle = RowLayoutStyle.ColumnLayout;
            //観点、評定の列を追加
            HyokaGakusyuJidoLogic.AddDataColumnRight(gRightBand, null, false, false, _kyokaHasKantenData, _CurrentSettingValues);

            ugdRight.Top = ugdLeft.Top;
            ugdRight.Left = ___GRID_LEFT_POSITION + ugdLeft.Width + ___LEFT_RIGHT_SPACE_OFFSET;
            ugdRight.Width = pnlSubBody.Width - (ugdLeft.Width + ___GRID_LEFT_POSITION + ___LEFT_RIGHT_SPACE_OFFSET + ___RIGHT_SPACE_OFFSET);
            ugdRight.Height = ugdLeft.Height;

            // Extended cell selection lets the user pick several cells; the multi-cell paste,
            // delete and typed input act on that selection.
            SetupDisplayLayoutCellSelectMode(ugdRight, CellClickAction.CellSelect, SelectType.Extended);

        }

        /// <summary>
        /// コントロールにデータを設定します。
        /// </summary>
        protected override bool LoadGridData()
        {
            // Builds the screen table with the print flag false from the lists loaded in
            // InitializeLoadData, then binds the term list to ugdLeft and the table to ugdRight.
            try
            {
                // 成績と単元のデータを取得
                _dtGakusyuData = HyokaGakusyuJidoLogic.CreateHanteiForGridData(_kyokaHasKantenData, _jidoTotatudoData, _jidoKanitaiData, _jidoHyokaHanteiData, _hyokaKijyunData, this.GetCacheOfJidoData, _CurrentSettingValues, false);

                // 学期リストを表示
                ugdLeft.DataSource = new BindingSource(HyokaGakusyuJidoLogic.GetGakkiListData(_CurrentSettingValues), null);

                // データをリンクする
                ugdRight.DataSource = new BindingSource(_dtGakusyuData, null);

                //アクティブ行を先頭に設定しておく
                if (ugdLeft.Rows.Count > 0)
                {
                    // After a rebind the left grid is scrolled to the top and row 0, cell 0 is
                    // activated, with any previously selected row cleared first.
                    if (ugdLeft.ActiveRowScrollRegion != null)
                    {
                        ugdLeft.ActiveRowScrollRegion.ScrollPosition = 0;
                    }
                    if (ugdLeft.ActiveRow != null)
                        ugdLeft.ActiveRow.Selected = false;

                    ugdLeft.Rows[0].Activate();
                    ugdLeft.ActiveCell = ugdLeft.Rows[0].Cells[0];
                }

                // Totals are recomputed once the bound table is in place.
                UpdataAggregateGrid();
            }
            catch (Exception ex)
            {
                LoggerWrap.Error(ex.Message, ex.StackTrace);
                // Unlike InitializeLoadData, failures here are logged and rethrown wrapped in
                // ApplicationException, so callers see them.
                throw new System.ApplicationException("教科書会社選択リストの初期化に失敗しました。", ex);
            }
            return true;
        }

        /// <summary>
        /// 集計行更新
        /// </summary>
        private void UpdataAggregateGrid()
        {
            // Recomputes each student's totals inside _dtGakusyuData and repaints the grid; nearly
            // every edit path calls this after changing cells.
            HyokaGakusyuJidoLogic.ReTotalCountEachOfJido(_dtGakusyuData);
            ugdRight.Refresh();
        }

        /// <summary>
        /// 印刷用のデータ情報を設定
        /// </summary>
        private void PrintLoadData()
        {
            // Same inputs as LoadGridData but with the print flag true, producing a separate table
            // for PreviewPrint; the bound screen table is left as is.
            _dtGakusyuDataForPrint = HyokaGakusyuJidoLogic.CreateHanteiForGridData(_kyokaHasKantenData, _jidoTotatudoData, _jidoKanitaiData, _jidoHyokaHanteiData, _hyokaKijyunData, this.GetCacheOfJidoData, _CurrentSettingValues, true);
        }

        /// <summary>
        /// データを保存処理を実行します。
        /// </summary>
        protected override bool SaveData()
        {
            // The parameterless save passes true.
            return this.SaveData(true);
        }

        protected override bool SaveData(bool messageDisp)
        {
            // retVal turns true only when the logic writes the table successfully inside the
            // transaction; every other path returns false.
            bool retVal = false;
            try
            {
                // _ValidateSaveData returns true unless it throws, so in practice this gate
                // passes.
                if (_ValidateSaveData())
                {
                    try
                    {
                        // Base preparation runs, then PreSave clears active cells and the
                        // selection before the table is written.
                        this.PreSaveData();
                        this.PreSave();

                        //データ登録
                        using (TransactionScope trans = new TransactionScope())
                        {
                            // Connect, write and commit happen inside the TransactionScope; when
                            // SetHyokaHanteiData returns false, doCommit is skipped and disposing
                            // the scope without Complete rolls the work back.
                            _dcOfTsuchi.Connect();
                            if (HyokaGakusyuJidoLogic.SetHyokaHanteiData(_dcOfTsuchi, _dtGakusyuData, _CurrentSettingValues))
                            {
                                this.doCommit(trans);
                                retVal = true;
                                _quatetoCache.IsValidate = true;
                            }
                            else
                            {
                                ShowNotifyErrorMessage("登録に失敗しました");
                            }
                        }
                        // After a successful commit, the cached learning data for the class is
                        // reloaded and _jidoHyokaHanteiData rebuilt from it, so later grid builds
                        // start from the saved values.
                        if (retVal)
                        {
                            int GakkiCd = _CurrentSettingValues.ClassCd;
                            _quatetoCache.AppRecodeData.GakusyuData = HyokaGakusyuJidoLogic.GetCaheDataByClassOfGakusyu(_dcOfTsuchi, GakkiCd);
                            _jidoHyokaHanteiData = HyokaGakusyuJidoLogic.GetJidoHyokaHanteiData(this.GetCacheOfGakusyuData, this.GetCacheOfJidoData, _CurrentSettingValues);
                        }
                    }
                    catch (Exception ex)
                    {
                        // Save errors are logged as warnings, shown, and reported through a false
                        // return. DisConnect runs in every case.
                        LoggerWrap.Warning(ex.Message, ex.StackTrace);
                        ShowExceptionMessage(ex);
                    }
                    finally
                    {
                        _dcOfTsuchi.DisConnect();
                    }
                }
            }
            catch (Exception ex)
            {
                // Outer failures are only logged as warnings; the caller learns of them from the
                // false return.
                LoggerWrap.Warning(ex.Message, ex.StackTrace);
            }
            return retVal;
        }

        /// <summary>
        /// Clears the active cell of both grids and the right grid's selection; failures are logged
        /// as warnings and not rethrown, so saving continues.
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

        /// <summary>
        /// 画面遷移前に未保存データの確認を行う
        /// </summary>
        public override bool Validate()
        {
            // Returns true on every path that does not throw; the outcome of a save is passed on
            // through _quatetoCache.IsValidate instead of the return value.
            try
            {

                //変更を保存しない場合のタブ移動等の対応
                if (this.IsEdit)
                {
                    // Saving uses SaveData(false); a failed save leaves IsEdit as it was and marks
                    // the cache invalid.
                    if (this.ShowYesNoMessage("データが変更されております。保存しますか？"))
                    {
                        if (!this.SaveData(false))
                        {
                            _quatetoCache.IsValidate = false;
                        }
                    }
                    else
                    {
                        // Declining discards the pending state: the cache is marked valid and
                        // IsEdit cleared so the next navigation does not ask again.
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

        /// <summary>
        /// 登録前チェック
        /// </summary>
        /// <returns></returns>
        private bool _ValidateSaveData()
        {
            // Holds no checks yet: it sets true inside the try, and any exception becomes an
            // ApplicationException.
            bool retVal = false;
            try
            {
                retVal = true;
            }
            catch (Exception ex)
            {
                LoggerWrap.Error(ex.Message, ex.StackTrace);
                throw new System.ApplicationException("登録前ﾁｪｯｸで例外が発生しました。", ex);
            }
            return retVal;
        }


        /// <summary>
        /// 入力データのチェックを行います。
        /// </summary>
        /// <param name="cell"></param>
        /// <param name="targetValue"></param>
        private bool _IsEffectiveGridActiveValue(UltraGridCell cell, string targetValue, bool isShowMsg)
        {
            // A value passes only when it equals one of the strings from GetArrayOfValidationKey
            // for the current settings; the comparison is exact, and the cell argument does not
            // affect the result.
            bool retVal = false;
            try
            {

                string[] validationKeys = HyokaGakusyuJidoLogic.GetArrayOfValidationKey(_CurrentSettingValues);
                retVal = validationKeys.Contains(targetValue);
                if (!retVal)
                {
                    if (isShowMsg)
                    {
                        this.ShowNotifyErrorMessage(HyokaGakusyuJidoLogic.GetMessageOfValidation(_CurrentSettingValues));
                    }
                }
            }
            catch (Exception ex)
            {
                // Any exception is logged and the value counts as invalid.
                LoggerWrap.Warning(ex.Message, ex.StackTrace);
            }
            return retVal;
        }

        private bool _IsEffectivePointValue(string strInput, int point, bool isShowMsg)
        {
            return true;
        }

        /// <summary>
        /// Excel出力
        /// </summary>
        protected override void ExcelOutPut()
        {
            // Default name is the class name joined to the page title; the save dialog starts on
            // the desktop and offers xls or xlsx.
            string defaultFileName = string.Format("{0}_学習の記録(個別)", this._quatetoCache.LeftNaviInfo.CLASS_NAME);
            string fullPath = Util.GetSaveFileName(System.Environment.GetFolderPath(Environment.SpecialFolder.DesktopDirectory), defaultFileName, ".xls", "Excelファイル(*.xls;*.xlsx)|*.xls;*.xlsx|すべてのファイル(*.*)|*.*");

            // A null path means no file was chosen and nothing is exported.
            if (fullPath != null)
            {
                Workbook workbook = new Workbook();
                // Both grids go into the same workbook, the left one starting at row 1, column 0
                // and the right one at row 1, column 2.
                ugeExcelExport.Export(ugdLeft, workbook, 1, 0);
                ugeExcelExport.Export(ugdRight, workbook, 1, 2);

                //ファイル保存
                try
                {
                    // Save failures from a locked or open file and from denied access are caught
                    // separately, each with its own message; other exceptions propagate.
                    workbook.Save(fullPath);
                }
                catch (IOException ex)
                {
                    LoggerWrap.Error(ex.Message, ex.StackTrace);
                    this.ShowNotifyErrorMessage("Excelファイルとして保存できませんでした\n同名のファイルが既に開かれている可能性があります");
                }
                catch (UnauthorizedAccessException ex)
                {
                    LoggerWrap.Error(ex.Message, ex.StackTrace);
                    this.ShowNotifyErrorMessage("Excelファイルとして保存できませんでした");
                }
            }
        }
        #region ＥＸＣＥＬ操作・ソース貼付



        /// <summary>
        /// ＥＸＣＥＬペーストイベント
        /// </summary>
        protected override void PasteExcelData()
        {
            // Paste needs an active cell in ugdRight; the clipboard text is read once and passed
            // to _PasteExcelData.
            string wDataInput = string.Empty;
            var grid = this.ugdRight;
            try
            {
                if (!Equals(grid.ActiveCell, null))
                {
                    //クリップボードのチェック
                    if (System.Windows.Forms.Clipboard.ContainsText() == true)
                    {
                        // If the clipboard holds no text, the message is shown and wDataInput
                        // stays empty.
                        wDataInput = System.Windows.Forms.Clipboard.GetText();
                    }
                    else
                    {
                        this.ShowNotifyErrorMessage("コピーされたデータがありません");
                    }

                    if (this.ShowYesNoMessage("コピーされたデータを貼り付けてよろしいですか？"))
                    {
                        // Updates and row synchronization are suspended during the paste and
                        // restored in finally, so the grid redraws once at the end.
                        grid.BeginUpdate();
                        grid.SuspendRowSynchronization();
                        ugdRight.DisplayLayout.Override.CellDisplayStyle = CellDisplayStyle.PlainText;

                        // Writes the clipboard block starting at the active cell, then re-totals.
                        _PasteExcelData(grid, wDataInput);
                        UpdataAggregateGrid();
                    }
                }
                else
                {
                    this.ShowNotifyErrorMessage("入力欄を選択してください");
                }
            }
            catch (Exception ex)
            {
                LoggerWrap.Warning(ex.Message, ex.StackTrace);
            }
            finally
            {
                // The finally block resumes synchronization and ends the update on every exit
                // path.
                grid.ResumeRowSynchronization();
                grid.EndUpdate();
            }
        }

        private void _PasteExcelData(UltraGrid grid, string pasteText)
        {
            // Start column and start row come from the active cell; rows are filled from there
            // down to the last grid row.
            int pasteStartColIndex = grid.ActiveCell.Column.Index;//現在フォーカスのあるｾﾙ
            int intRowIndex = grid.ActiveRow.Index;//現在選択中の行ｲﾝﾃﾞｯｸｽ
            int rowCountOfGrid = grid.Rows.Count();//行の総件数

            //見えないColumn・集計データColumnは処理外とする
            var fixColmuns = this.GetColumnsCollectionArray(grid.DisplayLayout.Bands[0].Columns);
            // Target columns are visible HYOKA_ or HANTEI_ columns at or right of the start
            // column, in layout order; clipboard values are matched to them left to right.
            var wColArray = fixColmuns
                            .Where(q => (q.Hidden == false)
                                && (q.Key.StartsWith("HYOKA_") || q.Key.StartsWith("HANTEI_"))
                                && (q.Index >= pasteStartColIndex) && (q.Key.StartsWith("HAITEN_GOKEI") == false))
                            .ToArray();

            string[] separator1 = new string[] { String.Empty };
            string[] separator2 = new string[] { String.Empty };
            try
            {
                //行末にある改行のみを改行コードを削除する
                var newLine = "\r\n";
                // A single trailing CRLF is dropped so text copied from Excel does not yield an
                // empty last line.
                if (pasteText.EndsWith(newLine))
                {
                    pasteText = pasteText.Substring(0, pasteText.Length - newLine.Length);
                }

                // CRLF is normalized to LF before splitting, so each element is one clipboard line
                // and Split('\t') below gives its cells.
                separator1 = pasteText.Replace("\r\n", "\n").Split('\n');
                var cnt = 0;//貼り付け対象データの現在位置
                // cnt tracks the clipboard line and advances once per grid row, including rows
                // that are skipped.
                for (int targetRowIndex = intRowIndex; targetRowIndex < rowCountOfGrid; targetRowIndex++)
                {

                    //行ロックチェック
                    var wGakkiCD = grid.Rows[targetRowIndex].Cells["GAKKI_CD"].Text;
                    if (base.CheckIsDataLockOfGakki(int.Parse(wGakkiCD), true))
                    {
                        //ロック中は何もしない
                        cnt++;
                        continue;
                    }

                    //貼り付けるデータが見つからなかったら行イテレータを抜ける
                    if (separator1.Length < cnt + 1)
                    {
                        break;
                    }
                    // Tab-separated values for this row; valueCnt picks them in order across the
                    // target columns.
                    separator2 = separator1[cnt].Split('\t');



                    //貼り付け対象カラムイテレータ
                    var valueCnt = 0;
                    foreach (var fixColmun in wColArray.ToList())
                    {
                        //貼付対象項目列の場合は処理
                        if (fixColmun.CellActivation == Activation.AllowEdit)
                        {
                            if (fixColmun.Key.StartsWith("HYOKA_") || fixColmun.Key.StartsWith("HANTEI_"))
                            {
                                //貼り付けるデータが見つからなかったら貼付対象項目列イテレータを抜ける
                                if (separator2.Length <= valueCnt)
                                {
                                    break;
                                }

                                //貼付対象データ
                                string wWord = separator2[valueCnt];

                                // Each value is checked against the validation keys; a valid empty
                                // string and any invalid value both become null, so a bad value
                                // clears the cell instead of keeping the old one.
                                if (this._IsEffectiveGridActiveValue(grid.ActiveCell, wWord, true))
                                {
                                    //入力値検証OKの場合
                                    if (wWord == String.Empty) { wWord = null; }
                                }
                                else
                                {
                                    wWord = null;
                                }

                                string colKey = fixColmun.Key;
                                //グリッドの転記位置
                                var cell = grid.Rows[targetRowIndex].Cells[colKey];

                                // Assigning the value raises AfterCellUpdate, which sets IsEdit
                                // and may recalculate judgments.
                                cell.Value = wWord;
                                valueCnt++;
                            }
                        }
                    }
                    cnt++;
                }
            }
            catch (Exception ex)
            {
                // An exception stops the paste with rows already written kept; it is logged but
                // not shown.
                LoggerWrap.Error(ex.Message, ex.StackTrace);
            }

        }


        /// <summary>
        /// Reports whether any HYOKA_ cell, or HANTEI_ cell when isHantei is true, holds a non-null
        /// value; with no active row it returns false even when isAll is set.
        /// </summary>
        private bool _IsExistHyokaData(bool isAll, bool isHantei)
        {
            bool retVal = false;
            if (ugdRight.ActiveRow == null)
            { return false; }

            // In the all-rows scan the break only leaves the inner loop, so scanning continues row
            // by row, but the result stays true once set.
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
                                retVal = true;
                                break;
                            }
                        }
                    }
                }
            }
            else
            {
                foreach (var cell in ugdRight.ActiveRow.Cells)
                {
                    if (cell.Column.Key.StartsWith("HYOKA_") || (isHantei && cell.Column.Key.StartsWith("HANTEI_")))
                    {
                        if (!cell.Value.IsNullValue())
                        {
                            retVal = true;
                            break;
                        }
                    }
                }
            }

            return retVal;
        }

        /// <summary>
        /// Fills only empty cells of the active row: HYOKA_ cells get the hyoka value and HANTEI_
        /// cells the hantei value. Called with "B" and "2", a row with A, null, null in HYOKA_
        /// becomes A, B, B.
        /// </summary>
        private void _PutDataFromEmpty(string hyoka, string hantei)
        {
            if (ugdRight.ActiveRow == null)
            {
                return;
            }

            // A locked term row is left unchanged; the lock check shows its own message because
            // true is passed.
            var wGakkiCD = ugdRight.ActiveRow.Cells["GAKKI_CD"].Text;
            if (base.CheckIsDataLockOfGakki(int.Parse(wGakkiCD), true))
            {
                return;
            }


            foreach (UltraGridCell cell in ugdRight.ActiveRow.Cells)
            {
                if (cell.Column.Key.StartsWith("HYOKA_") || cell.Column.Key.StartsWith("HANTEI_"))
                {
                    if (cell.Value.IsNullValue() || cell.Text == "")
                    {
                        string outpust = hyoka;
                        if (cell.Column.Key.StartsWith("HANTEI_"))
                        {
                            outpust = hantei;
                        }
                        cell.Value = outpust;
                    }
                }
            }
            UpdataAggregateGrid();
        }

        /// <summary>
        /// Clears, in the active row, HYOKA_ and HANTEI_ cells whose value is exactly "B" or "2",
        /// and leaves other values alone.
        /// </summary>
        private void _PutDataToEmpty()
        {
            if (ugdRight.ActiveRow == null)
            {
                return;
            }

            var wGakkiCD = ugdRight.ActiveRow.Cells["GAKKI_CD"].Text;
            if (base.CheckIsDataLockOfGakki(int.Parse(wGakkiCD), true))
            {
                return;
            }

            // The prompt appears only when some HYOKA_ cell of the row has data; with none,
            // nothing is cleared and only the totals are recomputed.
            if (this._IsExistHyokaData(false, false) && ShowYesNoMessage("全ての項目「評価B」のデータをクリアしてもよろしいですか？"))
            {
                foreach (UltraGridCell cell in ugdRight.ActiveRow.Cells)
                {
                    if (cell.Column.Key.Contains("HYOKA_") || cell.Column.Key.Contains("HANTEI_"))
                    {
                        if (!cell.Value.IsNullValue())
                        {
                            if (cell.Value.ToString() == "B" || cell.Value.ToString() == "2")
                            {
                                cell.Value = null;
                            }
                        }
                    }
                }
            }
            UpdataAggregateGrid();
        }

        /// <summary>
        /// Copies TOKUTEN_ values into the HYOKA_ column with the same suffix; for example
        /// TOKUTEN_12_3 goes to HYOKA_12_3.
        /// </summary>
        private void _CopyDataScoreToHyoka()
        {
            if (ugdRight.ActiveRow == null)
            {
                return;
            }

            var wGakkiCD = ugdRight.ActiveRow.Cells["GAKKI_CD"].Text;
            if (base.CheckIsDataLockOfGakki(int.Parse(wGakkiCD), true))
            {
                return;
            }

            // If evaluations already exist the user must confirm overwriting; declining stops
            // before any copy.
            if (this._IsExistHyokaData(false, false) && !ShowYesNoMessage("すでに入力されているデータは消去されますがよろしいですか？"))
            {
                return;
            }

            foreach (UltraGridCell cell in ugdRight.ActiveRow.Cells)
            {
                if (cell.Column.Key.Contains("TOKUTEN_"))
                {
                    if (!cell.Value.IsNullValue())
                    {
                        // The test is "ABC".Contains(value), so "A", "B", "C" and substrings such
                        // as "AB" pass; the length check below rejects the empty string, which
                        // Contains also accepts.
                        if ("ABC".Contains(cell.Value.ToString()))
                        {
                            if (cell.Value.ToString().Length > 0)
                            {
                                var hyokaKey = cell.Column.Key.Replace("TOKUTEN_", "HYOKA_");
                                cell.Row.Cells[hyokaKey].Value = cell.Value;
                            }
                        }
                    }
                }
            }
            UpdataAggregateGrid();
        }

        /// <summary>
        /// Clears every non-null HYOKA_ and HANTEI_ cell of the active row after confirmation;
        /// totals are recomputed only when something was cleared.
        /// </summary>
        private void _ClearAllHyokaData()
        {
            if (ugdRight.ActiveRow == null)
            {
                return;
            }

            var wGakkiCD = ugdRight.ActiveRow.Cells["GAKKI_CD"].Text;
            if (base.CheckIsDataLockOfGakki(int.Parse(wGakkiCD), true))
            {
                return;
            }

            if (this._IsExistHyokaData(false, false) && ShowYesNoMessage("選択した学期の全ての項目「評価」のデータをクリアしてもよろしいですか？"))
            {
                foreach (UltraGridCell cell in ugdRight.ActiveRow.Cells)
                {
                    if (cell.Column.Key.Contains("HYOKA_") || cell.Column.Key.Contains("HANTEI_"))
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

        #endregion

        #endregion ISubController/グリッド制御

        #region ISubController/リサイズ&ナビッゲーションイベント

        /// <summary>
        /// リサイズ時
        /// </summary>
        /// <param name="sender">アクティブコントロール</param>
        /// <param name="e">イベント発生引数</param>
        protected override void OnResize(object sender, EventArgs e)
        {
            // Repeats the geometry from SetupGrid, so the right grid keeps filling the panel width
            // after a resize.
            ugdLeft.Height = this.pnlSubBody.Height - ___BOTTOM_SPACE_OFFSET;
            ugdLeft.Width = _ugdLefWidth;

            ugdRight.Left = ___GRID_LEFT_POSITION + ugdLeft.Width + ___LEFT_RIGHT_SPACE_OFFSET;
            ugdRight.Width = pnlSubBody.Width - (ugdLeft.Width + ___GRID_LEFT_POSITION + ___LEFT_RIGHT_SPACE_OFFSET + ___RIGHT_SPACE_OFFSET);
            ugdRight.Height = ugdLeft.Height;

        }

        /// <summary>
        /// 更新ﾎﾞﾀﾝｲﾍﾞﾝﾄ
        /// </summary>
        private void OnUpdateData(object sender, EventArgs e)
        {
            // IsNotEntryJido returns early before any save prompt; otherwise an edited grid is
            // saved after confirmation and an unedited one shows an already-registered notice.
            if (this.IsNotEntryJido())
            {
                return;
            }
            if (IsEdit)
            {
                if (ShowYesNoMessage("表示されている学習の記録の設定を登録しますか？"))
                {
                    this.SaveData();
                }
            }
            else
            {
                ShowNotifyInformationMessage("既に登録済みです");
            }
        }

        /// <summary>
        /// 左ナビ制御チェンジｲﾍﾞﾝﾄ
        /// 学期教科変更
        /// </summary>
        /// <param name="sender">アクティブコントロール</param>
        /// <param name="e">イベント発生引数</param>
        private void OnLeftNaviChanged(object sender, EventArgs e)
        {
            // Settings are reread first so each case below loads with the newly chosen navi
            // values.
            if (!IsUnderDevelopmentFunc)
            {
                this.SetCurrentSettingValues();
                NaviEventArgs nvArgs = (NaviEventArgs)e;
                switch (nvArgs.eventCommand)
                {
                    case (int)LEFTNAVI_EVENT_TYPE.CLASS_CHANGE://授業内容切り替え
                        // A class change reruns the full control and navi setup and then reloads
                        // the cached lists, grid columns and data.
                        this.InitialaizeClassControl();

                        InitializeLoadData();
                        SetupGrid();
                        LoadGridData();
                        break;
                    // A grade change reloads the cached lists before rebuilding, since subjects
                    // and viewpoints depend on the grade.
                    case (int)LEFTNAVI_EVENT_TYPE.GAKUNEN_CHANGE://学年変更
                        InitializeLoadData();
                        SetupGrid();
                        LoadGridData();
                        break;
                    // A term change reuses the loaded lists and only rebuilds columns and data.
                    case (int)LEFTNAVI_EVENT_TYPE.GAKKI_CHANGE://学期変更
                        SetupGrid();
                        LoadGridData();
                        break;
                    default:
                        break;
                }
            }
            // Title and grid view are refreshed after every left-navi event, including ignored
            // ones.
            this.UpdateTitle(this.TitleName, this.MakeTitleInfo(_TitleInfoItems));

            InitializeGridView();
        }

        /// <summary>
        /// 右ナビ制御チェンジｲﾍﾞﾝﾄ
        /// 全行・選択行・全体・カーソル移動・キーボード入力1～3・設定等が押されたときのイベント
        /// </summary>
        /// <param name="sender">アクティブコントロール</param>
        /// <param name="e">イベント発生引数</param>
        private void OnRightNaviChanged(object sender, EventArgs e)
        {
            // The handler checks each command in turn with separate ifs, not else-ifs, and ends
            // with UpdataAggregateGrid for every command.
            string colPrefix = null;
            switch (((NaviEventArgs)e).eventCommand)
            {
                // Switching display form rebuilds the columns and reloads the data.
                case (int)RIGHTNAVI_HYOKA_EVENT_TYPE.DISP_GAKKI_ALL://表示形式変更

                    this.SetupGrid();
                    this.LoadData();
                    break;
                default:
                    break;
            }

            // Mini keyboard input acts only when a HYOKA_ or HANTEI_ cell is active; any other
            // active cell ends the handler before the checks below.
            if (ugdRight.ActiveCell != null && ((NaviEventArgs)e).eventCommand == (int)RIGHTNAVI_HYOKA_EVENT_TYPE.MARUBATU_INPUT)//ミニキーボード
            {
                if (!ugdRight.ActiveCell.Column.Key.Contains("HYOKA_") && !ugdRight.ActiveCell.Column.Key.Contains("HANTEI_"))
                {
                    return;
                }

                int intABC = 0;

                // Button value to table index: 1 gives 3, 2 gives 1, 3 gives 2, 4, 5 and 8 give 4,
                // 5 and 6, and any other value leaves 0.
                switch (((NaviEventArgs)e).eventValue)
                {
                    case 1:
                        intABC = 3;
                        break;
                    case 2:
                        intABC = 1;
                        break;
                    case 3:
                        intABC = 2;
                        break;
                    case 4:
                        intABC = 4;
                        break;
                    case 5:
                        intABC = 5;
                        break;
                    case 8:
                        intABC = 6;
                        break;
                }

                // The same index selects a letter from HYOKA_TYPE_NAME for HYOKA_ cells or a
                // numeral from HANTEI_TYPE_NAME for HANTEI_ cells. Example: button 2 on a HYOKA_
                // cell writes HYOKA_TYPE_NAME[1].
                if (ugdRight.ActiveCell.Column.Key.Contains("HYOKA_"))
                {
                    colPrefix = Constants.HYOKA_TYPE_NAME[intABC];
                }
                else if (ugdRight.ActiveCell.Column.Key.Contains("HANTEI_"))
                {
                    colPrefix = Constants.HANTEI_TYPE_NAME[intABC];
                }

                // This relies on MARUBATU_TYPE declaring the three single-cell buttons before
                // MARU_ALL, BATU_ALL and SANKAKU_ALL. Reordering the enum would turn single-cell input into
                // bulk input.
                if (((NaviEventArgs)e).eventValue < (int)MARUBATU_TYPE.MARU_ALL) // 単独
                {
                    //行ロックチェック
                    var wGakkiCD = ugdRight.ActiveRow.Cells["GAKKI_CD"].Text;
                    // Single-button input writes colPrefix to the selected cells of an unlocked
                    // row and then moves the cursor.
                    if (base.CheckIsDataLockOfGakki(int.Parse(wGakkiCD), true))
                    {
                        return;
                    }
                    PastMultiSelectedCellsOfGrid(ugdRight, colPrefix);
                    this._MoveCursor();
                }
                else if (this._CurrentSettingValues.CursorMove == (int)CURSOR_MOVE.DOWN)// 縦方向
                {
                    // Downward bulk input writes the same value into the active column of every
                    // unlocked row, skipping locked term rows.
                    string wActiveCellKey = this.ugdRight.ActiveCell.Column.Key;

                    foreach (UltraGridRow row in ugdRight.Rows)
                    {
                        //行ロックチェック
                        var wGakkiCD = row.Cells["GAKKI_CD"].Text;
                        if (base.CheckIsDataLockOfGakki(int.Parse(wGakkiCD), true))
                        {
                            continue;
                        }
                        row.Cells[wActiveCellKey].Value = colPrefix;
                    }


                }
                else // 横方向
                {
                    //行ロックチェック
                    var wGakkiCD = ugdRight.ActiveRow.Cells["GAKKI_CD"].Text;
                    // Rightward bulk input fills each HYOKA_ and HANTEI_ cell of the active row,
                    // looking up the letter or numeral per column so mixed columns get matching
                    // symbols.
                    if (base.CheckIsDataLockOfGakki(int.Parse(wGakkiCD), true))
                    {
                        return;
                    }

                    foreach (var cell in ugdRight.ActiveRow.Cells)
                    {
                        if (cell.Column.Key.Contains("HYOKA_") || cell.Column.Key.Contains("HANTEI_"))
                        {
                            if (cell.Column.Key.Contains("HYOKA_"))
                            {
                                colPrefix = Constants.HYOKA_TYPE_NAME[intABC];
                            }
                            else
                            {
                                colPrefix = Constants.HANTEI_TYPE_NAME[intABC];
                            }
                            cell.Value = colPrefix;
                        }
                    }

                }

            }

            // Copy needs an active cell; paste does not check one here.
            if (((NaviEventArgs)e).eventCommand == (int)RIGHTNAVI_COMMON_EVENT_TYPE.COPY_DATA//クリップボードにコピー
                && ugdRight.ActiveCell != null) { CopyMultiSelectedCellsOfGrid(ugdRight); }

            if (((NaviEventArgs)e).eventCommand == (int)RIGHTNAVI_COMMON_EVENT_TYPE.PAST_DATA)//クリップボードから貼り付け
            { PastMultiSelectedCellsOfGrid(ugdRight); }

            // Fills empty cells of the active row with B and 2, then recolors the whole grid
            // because the new letters need their colors.
            if (((NaviEventArgs)e).eventCommand == (int)RIGHTNAVI_COMMON_EVENT_TYPE.FROM_EMPTY)//「総合」欄一括入力
            {
                _PutDataFromEmpty("B", "2");
                this.ReChangeFontColorOfABC(ugdRight);
            }
            if (((NaviEventArgs)e).eventCommand == (int)RIGHTNAVI_COMMON_EVENT_TYPE.TO_EMPTY)//クリア
            {
                _PutDataToEmpty();
            }
            if (((NaviEventArgs)e).eventCommand == (int)RIGHTNAVI_COMMON_EVENT_TYPE.PLOT_DATA)//小テスト集計から転記する
            {
                _CopyDataScoreToHyoka();
            }
            if (((NaviEventArgs)e).eventCommand == (int)RIGHTNAVI_COMMON_EVENT_TYPE.CLEAR_DATA)//評価のクリア
            {
                _ClearAllHyokaData();
            }

            // Full judgment recalculation runs only with auto judgment and judgment display on and
            // after confirmation.
            if (((NaviEventArgs)e).eventCommand == (int)RIGHTNAVI_HYOKA_EVENT_TYPE.DO_RECALC)//評定の自動計算
            {
                if (this._CurrentSettingValues.IsAutoHyotei && this._CurrentSettingValues.IsDispHyotei && ShowYesNoMessage("すべての評定を自動計算しますが、" + Environment.NewLine + "よろしいでしょうか？"))
                {
                    SetteiAutoHyoteiLogic.SetAutoReCalcOfHyoteiValue(ugdRight, _kyokaHasKantenData, _hyoteiKijyunData, _CurrentSettingValues);
                }
            }

            //印刷
            if (((NaviEventArgs)e).eventCommand == (int)RIGHTNAVI_COMMON_EVENT_TYPE.PRINT && !this.IsNotEntryJido())
            {
                // With unsaved edits the user is asked to save first; a failed save stops
                // printing, and declining prints without saving.
                if (IsEdit)
                {
                    if (ShowYesNoMessage("データが変更されております。保存しますか？"))
                    {
                        bool result = this.SaveData(false);
                        if (result == false)
                        {
                            return;
                        }
                    }
                }

                //印刷
                PrintLoadData();
                Printout();
            }

            //ソフトキーボード処理
            if (((NaviEventArgs)e).eventCommand == (int)RIGHTNAVI_COMMON_EVENT_TYPE.SOFT_KEYBORD)//ソフトキーボード
            {
                // The soft keyboard opens in alphabet mode with right and down cursor moves, then
                // receives the current cell's student and viewpoint names.
                CURSOR_MOVE[] curMoves = {
                    CURSOR_MOVE.RIGHT
                    , CURSOR_MOVE.DOWN
                };
                this.ShowSoftKeyWindow(SOFTKEYBORD_MODE.ALPHABET, false, curMoves);
                this.SendSoftKeybordParams(this.ugdRight);
            }

            //Excel出力
            if (((NaviEventArgs)e).eventCommand == (int)RIGHTNAVI_COMMON_EVENT_TYPE.EXCEL && !this.IsNotEntryJido())//Excel出力
            {
                // Excel export needs a student selected, as checked by IsNotEntryJido.
                ExcelOutPut();
            }

            UpdataAggregateGrid();
        }

        #endregion ISubController/グリッドイベント

        #region グリッドイベント


        #region グリッドの描画関係イベント
        /// <summary>
        /// On first initialization of a row in a locked term, its HYOKA and HANTEI cells are
        /// disabled and colored; ReInitialize calls skip this step.
        /// </summary>
        private void ugd_InitializeRow(object sender, Infragistics.Win.UltraWinGrid.InitializeRowEventArgs e)
        {

            if (!e.ReInitialize)
            {
                // The term code is read from GAKKI_CD with int.Parse, so every bound row must
                // carry a numeric term code.
                int wGakkiCD = int.Parse(e.Row.Cells["GAKKI_CD"].Value.ToString());
                if (HyokaGakusyuJidoLogic.IsDataLockOfGakki(_CurrentSettingValues, wGakkiCD))
                {
                    foreach (UltraGridCell cell in e.Row.Cells)
                    {
                        if (!cell.Column.Key.StartsWith("HEAD"))
                        {
                            if (cell.Column.Key.Contains("HYOKA") || cell.Column.Key.Contains("HANTEI"))
                            {
                                ChangeFontColorOfABC(cell);
                                cell.Activation = Activation.Disabled;
                                cell.Appearance.BackColor = Constants.DATALOCK_COLOR;
                            }
                        }
                    }
                }
            }
            //ABCを集計画面から参照する都合、ロック中関係なく文字色を修正しなければならない
            foreach (UltraGridCell cell in e.Row.Cells)
            {
                // Font colors are set for each row on every initialization, locked or not, because
                // the letters are read back from the totals view.
                if (!cell.Column.Key.StartsWith("HEAD"))
                {
                    if (cell.Column.Key.Contains("HYOKA") || cell.Column.Key.Contains("HANTEI"))
                    {
                        ChangeFontColorOfABC(cell);
                    }
                }
            }
        }
        #endregion グリッドの描画関係イベント

        #region グリッドのキー入力処理
        /// <summary>
        /// Enter時のﾌｫｰｶｽ移動動作
        /// </summary>
        private void ugdRight_Enter(object sender, EventArgs e)
        {
            // Entering the grid with no active cell activates row 0, cell 0 so key input has a
            // target.
            try
            {
                UltraGrid grid = this.ugdRight;

                if (0 < grid.Rows.Count && grid.ActiveCell == null)
                {
                    grid.ActiveCell = grid.Rows[0].Cells[0];//アクティブ行を先頭に設定しておく
                }
            }
            catch (Exception ex)
            {
                LoggerWrap.Error(ex.Message, ex.StackTrace);
            }
        }

        /// <summary>
        /// ダブルクリック時にデータ入力をする
        /// </summary>
        private void ugd_DoubleClickCell(object sender, DoubleClickCellEventArgs e)
        {
            try
            {
                // A cell whose Value is null is ignored; a DBNull value still goes on to the
                // checks below.
                if (e.Cell.Value == null)
                {
                    return;
                }

                UltraGrid grid = (UltraGrid)sender;

                if (grid.ActiveCell.Activation != Activation.AllowEdit)
                {
                    return;
                }


                // HYOKA_ cells get the letter that GetRepeatWord returns for the current text, and
                // HANTEI_ cells the numeric one; the value is replaced and totals recomputed.
                if (e.Cell.Column.Key.StartsWith("HYOKA_"))
                {
                    //入力用
                    string CurrentData = e.Cell.Value.ToNullOrString(true);
                    string DoubleClickData = "";
                    DoubleClickData = HyokaGakusyuJidoLogic.GetRepeatWord(CurrentData, true, this._CurrentSettingValues);
                    e.Cell.Value = DoubleClickData;

                }
                if (e.Cell.Column.Key.StartsWith("HANTEI_"))
                {
                    //入力用(数値のみです)
                    string CurrentData = e.Cell.Value.ToNullOrString(true);
                    string DoubleClickData = "";
                    DoubleClickData = HyokaGakusyuJidoLogic.GetRepeatWord(CurrentData, false, this._CurrentSettingValues);
                    e.Cell.Value = DoubleClickData;
                }

                UpdataAggregateGrid();
            }
            catch (Exception ex)
            {
                LoggerWrap.Error(ex.Message, ex.StackTrace);
                this.ShowExceptionMessage(ex);
            }
        }

        private void ugd_KeyPress(object sender, KeyPressEventArgs e)
        {

            // Guards run in order: active cell, term lock, cell activation, hidden cell, then
            // column activation; any failing guard returns with the key unhandled.
            UltraGrid grid = (UltraGrid)sender;

            try
            {
                //選択対象にする
                if (grid.ActiveCell == null)
                {
                    return;
                }

                //行ロックチェック
                var wGakkiCD = grid.ActiveRow.Cells["GAKKI_CD"].Text;
                if (base.CheckIsDataLockOfGakki(int.Parse(wGakkiCD), true))
                { return; }

                if (grid.ActiveCell.Activation != Activation.AllowEdit)
                {
                    return;
                }

                // 特定のセルは文字は対象外
                var targetCellKey = new string[] { "TOKUTEN_" };
                if (targetCellKey.Contains(grid.ActiveCell.Column.Key) || grid.ActiveCell.Hidden)
                {
                    return;
                }

                if (grid.Rows.Band.Columns[grid.ActiveCell.Column.Key].CellActivation != Activation.AllowEdit)
                {
                    return;
                }
                // Enter only moves the cursor in the configured direction.
                if (e.KeyChar == '\r')
                {

                    this._MoveCursor();
                }
                else if (char.IsLetterOrDigit(e.KeyChar) || new char[] { '-', '/' }.Contains(e.KeyChar))
                {
                    string wWord = null;
                    bool isHyoka = grid.ActiveCell.Column.Key.Contains("HYOKA_") ? true : false;
                    wWord = HyokaGakusyuJidoLogic.GetWordToValue(e.KeyChar, isHyoka, _CurrentSettingValues);
                    if (wWord != null)
                    {

                        // When the keypress starts editing with several cells selected, the
                        // editable ones are kept in selectedCells so ugdRight_AfterExitEditMode
                        // can copy the typed value into them.
                        if (base.IsKeyPressCanEnterEditMode(grid, e))
                        {
                            //選択セルが複数ある場合
                            _isCellSelectMulti = grid.Selected.Cells.Count > 1;
                            //選択しているセルがある場合は、複数セルに入力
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

                            base.DoEnterEditMode(grid, e);
                        }
                        // The value is entered in upper case and the cursor moves at once, so the
                        // checks below act on the cell the cursor moved to.
                        base.DoInputCellValue(grid, wWord.ToUpper());
                        this._MoveCursor();

                        //入力欄が空の場合エディット機能を抜ける
                        if (grid.ActiveCell.Value != null)
                        {
                            if (string.IsNullOrEmpty(grid.ActiveCell.Value.ToString()))
                            {
                                e.Handled = true;
                            }
                            else
                            {
                                // Both branches mark the key handled so the grid's editor does not
                                // insert the character a second time.
                                e.Handled = true;
                                grid.ActiveCell.Value = grid.ActiveCell.Value;
                            }
                        }

                        UpdataAggregateGrid();
                    }
                    else
                    {
                        this.ShowNotifyErrorMessage(HyokaGakusyuJidoLogic.GetMessageOfValidation(_CurrentSettingValues));
                        e.Handled = true;
                    }
                }
                else
                {
                    // Control characters such as backspace pass through to the grid; other
                    // characters are swallowed.
                    if (Char.IsControl(e.KeyChar)) { return; }
                    e.Handled = true;
                }
            }
            catch (Exception ex)
            {
                LoggerWrap.Warning(ex.Message, ex.StackTrace);
            }
        }


        private void ugd_KeyDown(object sender, KeyEventArgs e)
        {
            UltraGrid grid = (UltraGrid)sender;
            try
            {
                //選択対象にする
                if (grid.ActiveCell == null)
                {
                    return;
                }
                // The base class handles cursor keys before the shortcut switch runs.
                base.SetActionCursorKeyOfGrid(grid, e);

                switch (e.KeyData)
                {
                    // Ctrl+A, C, V and Delete act on the multi-cell selection and are marked
                    // handled; paste and delete re-total afterwards.
                    case Keys.Control | Keys.A: //全件選択
                        SelectCellAllOfGrid(grid);
                        e.Handled = true;
                        return;

                    case Keys.Control | Keys.C: //コピー
                        CopyMultiSelectedCellsOfGrid(grid);
                        e.Handled = true;
                        return;

                    case Keys.Control | Keys.V: //ペースト
                        PastMultiSelectedCellsOfGrid(grid);
                        UpdataAggregateGrid();

                        e.Handled = true;
                        return;

                    case Keys.Delete: //deleteクリアー
                        DeleteMultiSelectedCellsOfGrid(grid);
                        UpdataAggregateGrid();

                        e.Handled = true;
                        return;
                    // Ctrl+Y and Ctrl+Z only re-total and are not marked handled; Ctrl+B, W and X
                    // do nothing.
                    case Keys.Control | Keys.Y: //やりなおし 未定義処理
                        UpdataAggregateGrid();
                        return;

                    case Keys.Control | Keys.Z: //もとにもどす 未定義処理
                        UpdataAggregateGrid();
                        return;

                    case Keys.Control | Keys.B: //罫線 未定義処理
                        return;

                    case Keys.Control | Keys.W: //折り返し 未定義処理
                        return;

                    case Keys.Control | Keys.X: //切り取り 未定義処理
                        return;
                    default:
                        return;

                }
            }
            catch (Exception ex)
            {
                LoggerWrap.Error(ex.Message, ex.StackTrace);
            }
        }

        /// <summary>
        /// カーソル移動
        /// </summary>
        private void _MoveCursor()
        {
            // Movement bounds are rows 0 to count-1 and columns 0 to the last visible labeled
            // column, counted among columns that have a label and are not HEAD_.
            UltraGrid grid = this.ugdRight;
            int startIndex = 0;
            int endIndex = grid.Rows.Count - 1;
            int minCellIndex = 0;
            int pasteColIndex = grid.ActiveCell.Column.Index;//現在フォーカスのあるｾﾙ
            var fixColmuns = this.GetColumnsCollectionArray(grid.DisplayLayout.Bands[0].Columns);
            var filterdColmuns = fixColmuns
                                .Where(q => q.RowLayoutColumnInfo.LabelPosition != LabelPosition.None
                                        && !q.Key.StartsWith("HEAD_"))
                                .ToArray();

            // Hidden columns are trimmed from the right until a visible one is found. Example: six
            // filtered columns with the last two hidden gives maxCellIndex 5, then 4, then 3.
            var maxCellIndex = filterdColmuns.Count() - 1;
            for (int columnIndex = maxCellIndex; columnIndex > 0; columnIndex--)
            {
                if (filterdColmuns[columnIndex].Hidden == true)
                {
                    //非表示であった場合は、一つ左のセルを見るようにする。
                    maxCellIndex--;
                    continue;
                }
                break;
            }
            var wCursorMove = this._CurrentSettingValues.CursorMove;

            // GetNextMoveCell picks the next cell inside those bounds in the configured direction.
            grid.ActiveCell = GetNextMoveCell(grid, startIndex, endIndex, minCellIndex, maxCellIndex, wCursorMove);
            grid.PerformAction(UltraGridAction.NextCellByTabKey, false, false);

            //スクロールを左端に移動する。
            grid.PerformAction(UltraGridAction.PrevCellByTabKey, false, false);
            // When the new column lies left of where the cursor started, the column scroll region
            // returns to the left edge.
            if (grid.ActiveCell.Column.Index < pasteColIndex) //前の位置より列が前の時はスクロールを戻す
            {
                grid.ActiveColScrollRegion.Position = 0;
            }
        }


        /// <summary>
        /// Active変更時のイベント
        /// </summary>
        protected override void ugdRight_AfterCellActivate(object sender, EventArgs e)
        {
            //現在のグリッドのアクティブ位置内容を送信する
            try
            {
                // The soft keyboard is updated before the base handler runs.
                UltraGrid focusedGrid = (UltraGrid)sender;
                if (focusedGrid.ActiveCell != null)
                {
                    this.SendSoftKeybordParams(focusedGrid);
                }
            }
            catch (Exception ex)
            {
                LoggerWrap.Warning(ex.Message, ex.StackTrace);
            }

            base.ugdRight_AfterCellActivate(sender, e);

        }

        /// <summary>
        /// ソフトキーボードにｾﾙ選択時のﾃﾞｰﾀを送る
        /// </summary>
        private void SendSoftKeybordParams(UltraGrid grid)
        {
            // Runs only while the soft keyboard window is open; if SetInitialCellPosition with
            // "HYOKA_" returns false, nothing is sent.
            if (_softKeyWindow != null)
            {
                if (!this.SetInitialCellPosition(grid, "HYOKA_"))
                {
                    return;
                }

                // The student name comes from the cached student list matching the current student
                // code; without a match the name is left as it was.
                int jidoCd = this._CurrentSettingValues.JidoCd;
                var jidoData = this.GetCacheOfJidoData
                                .Where(q => q.JIDO_CD == jidoCd)
                                .FirstOrDefault();

                if (jidoData != null)
                {
                    _softKeyWindow.SetJidoName(jidoData.JIDO_NAME_BANGO);
                }

                string kantenName = "";
                string activeColumnKey = grid.ActiveCell.Column.Key;
                // Only keys of three parts give a viewpoint name. Example: HYOKA_12_3 reads
                // subject 12 and viewpoint 3 from the viewpoint master; other shapes leave the
                // name empty.
                if ((activeColumnKey.StartsWith("HYOKA_") || activeColumnKey.StartsWith("TOKUTEN_")) && false == string.IsNullOrEmpty(activeColumnKey))
                {
                    var keys = grid.ActiveCell.Column.Key.Split('_');

                    if (keys.Count() == 3)
                    {
                        int kyokaCd = int.Parse(keys[1]);
                        int kantenCd = int.Parse(keys[2]);

                        var tmp = this.GetCacheOfKantenMaster
                                .Where(q => q.KYOKA_CD == kyokaCd && q.KANTEN_CD == kantenCd)
                                .FirstOrDefault();

                        if (tmp != null)
                        {
                            kantenName = tmp.KANTEN_NAME;
                        }
                    }
                }
                else if (grid.ActiveCell.Column.Key.StartsWith("HANTEI_"))
                {
                    // Judgment cells show a fixed label instead of a viewpoint name.
                    kantenName = "評定";
                }
                _softKeyWindow.SetKantenName(kantenName);
            }
        }

        /// <summary>
        /// ｾﾙの値の代入後に数値をﾁｪｯｸし、集計情報へ反映
        /// </summary>
        private void ugdRight_AfterCellUpdate(object sender, CellEventArgs e)
        {
            // HEAD_ columns are ignored; a change against OriginalValue marks the page edited.
            if (!e.Cell.Column.Key.StartsWith("HEAD_"))
            {
                // Both Value and OriginalValue are converted with ToString, so a cell reaching
                // here must have non-null values for both.
                if (e.Cell.Value.ToString() != e.Cell.OriginalValue.ToString())
                {
                    IsEdit = true;
                }
                // With auto judgment on, a HANTEI change counts as an edit even when unchanged,
                // and a HYOKA_ change recalculates that row's judgment from the criteria.
                if (_CurrentSettingValues.IsAutoHyotei)
                {
                    if (e.Cell.Column.Key.StartsWith("HANTEI"))
                    {
                        IsEdit = true;
                    }
                    else if (e.Cell.Column.Key.StartsWith("HYOKA_"))
                    {
                        //評定再計算
                        SetteiAutoHyoteiLogic.SetAutoCalcOfHyoteiValue(e.Cell, _hyoteiKijyunData, _CurrentSettingValues);
                    }
                }
            }
        }

        /// <summary>
        /// セル選択時にヘッダーと左グリッドの背景色を変更する
        /// </summary>
        private void ugdRight_BeforeCellActivate(object sender, CancelableCellEventArgs e)
        {
            // Highlights the headers that belong to the cell about to become active, and the left
            // grid's number and name cells of the same row.
            string key = e.Cell.Column.Key;
            if (key.StartsWith("TOKUTEN_") || key.StartsWith("HYOKA_") || key.StartsWith("HANTEI_"))
            {
                //unit
                var keys = key.Split('_');
                var colKey = "HEAD_SOGOKEI";
                int RowIndex = e.Cell.Row.Index;
                // Four-part keys such as HYOKA_12_3_1 light HEAD_KYOKA_12, KANTEN_NAME_12_3_1 and
                // the matching column header. Two-part keys such as HANTEI_12 light HEAD_KYOKA_12
                // and HEAD_HANTEI_12. Other shapes fall back to HEAD_SOGOKEI.
                if (keys.Count() == 4)
                {
                    colKey = "HEAD_KYOKA_" + keys[1];
                    e.Cell.Band.Columns["KANTEN_NAME_" + keys[1] + "_" + keys[2] + "_" + keys[3]].Header.Appearance.BackColor = Constants.INPUT_SENTAKU_BACKCOLOR;

                    if (e.Cell.Column.Key.StartsWith("TOKUTEN_"))
                    {
                        e.Cell.Band.Columns["TOKUTEN_" + keys[1] + "_" + keys[2] + "_" + keys[3]].Header.Appearance.BackColor = Constants.INPUT_SENTAKU_BACKCOLOR;
                    }
                    if (e.Cell.Column.Key.StartsWith("HYOKA_"))
                    {
                        e.Cell.Band.Columns["HYOKA_" + keys[1] + "_" + keys[2] + "_" + keys[3]].Header.Appearance.BackColor = Constants.INPUT_SENTAKU_BACKCOLOR;
                    }
                }
                else if (keys.Count() == 2)
                {
                    colKey = "HEAD_KYOKA_" + keys[1];
                    if (e.Cell.Column.Key.StartsWith("HANTEI_"))
                    {
                        e.Cell.Band.Columns["HEAD_HANTEI_" + keys[1]].Header.Appearance.BackColor = Constants.INPUT_SENTAKU_BACKCOLOR;
                    }
                }

                e.Cell.Band.Columns[colKey].Header.Appearance.BackColor = Constants.INPUT_SENTAKU_BACKCOLOR;
                e.Cell.Column.Header.Appearance.BackColor = Constants.INPUT_SENTAKU_BACKCOLOR;

                // 左の名前と通し番号の背景変更
                ugdLeft.Rows[RowIndex].Cells["SYUSSEKI_BANGO"].Appearance.BackColor = Constants.INPUT_SENTAKU_BACKCOLOR;
                ugdLeft.Rows[RowIndex].Cells["JIDO_NAME"].Appearance.BackColor = Constants.INPUT_SENTAKU_BACKCOLOR;
            }
            // Clears the left grid's selection so only the right grid's selection is active.
            ugdLeft.Selected.Cells.Clear();

        }

        private void ugdRight_BeforeCellDeactivate(object sender, CancelEventArgs e)
        {
            // Undoes the highlight of ugdRight_BeforeCellActivate for the cell being left, using
            // the same key parsing; ActiveCell is still the old cell at this point.
            string key = ugdRight.ActiveCell.Column.Key;
            if (key.StartsWith("TOKUTEN_") || key.StartsWith("HYOKA_") || key.StartsWith("HANTEI_"))
            {
                //unit
                var keys = key.Split('_');
                var colKey = "HEAD_SOGOKEI";
                int RowIndex = ugdRight.ActiveCell.Row.Index;
                if (keys.Count() == 4)
                {
                    colKey = "HEAD_KYOKA_" + keys[1];
                    ugdRight.DisplayLayout.Bands[0].Columns["KANTEN_NAME_" + keys[1] + "_" + keys[2] + "_" + keys[3]].Header.Appearance.ResetBackColor();

                    if (key.StartsWith("TOKUTEN_"))
                    {
                        ugdRight.DisplayLayout.Bands[0].Columns["TOKUTEN_" + keys[1] + "_" + keys[2] + "_" + keys[3]].Header.Appearance.ResetBackColor();
                    }
                    if (key.StartsWith("HYOKA_"))
                    {
                        ugdRight.DisplayLayout.Bands[0].Columns["HYOKA_" + keys[1] + "_" + keys[2] + "_" + keys[3]].Header.Appearance.ResetBackColor();
                    }
                }
                else if (keys.Count() == 2)
                {
                    colKey = "HEAD_KYOKA_" + keys[1];
                    if (key.StartsWith("HANTEI_"))
                    {
                        ugdRight.DisplayLayout.Bands[0].Columns["HEAD_HANTEI_" + keys[1]].Header.Appearance.ResetBackColor();
                    }
                }

                ugdRight.DisplayLayout.Bands[0].Columns[colKey].Header.Appearance.ResetBackColor();
                ugdRight.ActiveCell.Column.Header.Appearance.ResetBackColor();

                // 左の名前と通し番号の背景変更
                ugdLeft.Rows[RowIndex].Cells["SYUSSEKI_BANGO"].Appearance.ResetBackColor();
                ugdLeft.Rows[RowIndex].Cells["JIDO_NAME"].Appearance.ResetBackColor();

            }
        }

        protected void ugdRight_BeforeCellActivate2(object sender, CancelableCellEventArgs e)
        {
            // Runs the header highlight, then removes the row tint from every row so only the new
            // active row is tinted afterwards.
            ugdRight_BeforeCellActivate(sender, e);

            //行背景の着色をクリア
            int wRowCount = ugdRight.Rows.Count;
            for (int i = 0; i < wRowCount; i++)
            {
                var 文写経obj = ugdRight.Rows[i].Appearance;
                文写経obj.BackColor = Color.Empty;
                文写経obj.BackColorAlpha = Infragistics.Win.Alpha.Default;
                文写経obj.AlphaLevel = 0;
            }
        }

        protected void ugdRight_AfterCellActivate2(object sender, EventArgs e)
        {
            // After activation the active row gets a red background at alpha level 230, a light
            // tint; the "2" Before handler cleared the previous one.
            ugdRight_AfterCellActivate(sender, e);

            //アクティブ行の背景を着色
            var RowIndex = ugdRight.ActiveRow.Index;
            var wActAppearance = ugdRight.Rows[RowIndex].Appearance;
            wActAppearance.BackColor = Color.Red;
            wActAppearance.BackColorAlpha = Infragistics.Win.Alpha.UseAlphaLevel;
            wActAppearance.AlphaLevel = 230;

        }
        #endregion

        #endregion

        #region 学期の記録

        /// <summary>
        /// ソフトキーボードの情報を送った上で実行する関数を指定する
        /// </summary>
        /// <param name="eventName"></param>
        /// <param name="value"></param>
        /// <param name="score"></param>
        private void OnSoftKeyEvent(string eventName, bool? value = null, int? score = null)
        {
            //グリッドの選択値が変更された
            UltraGrid grid = this.ugdRight;
            // Shared entry for the soft keyboard requests: the active row's term lock is checked
            // once, then the named action runs and totals are recomputed.
            if (grid == null)
            {
                return;
            }

            if (grid.ActiveRow != null)
            {
                //行ロックチェック
                var wGakkiCD = grid.ActiveRow.Cells["GAKKI_CD"].Text;
                if (base.CheckIsDataLockOfGakki(int.Parse(wGakkiCD), true)) { return; }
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
                    // The score-set case needs both value and score; calling it without them
                    // throws on .Value.
                    this.OnSoftKeyScoreSetRequest(true, value.Value, score.Value);
                    break;
            }
            UpdataAggregateGrid();
        }

        /// <summary>
        /// The soft keyboard's score button goes through OnSoftKeyEvent, which checks the lock, and
        /// then re-totals.
        /// </summary>
        protected override void OnSoftKeyScoreSetRequest(bool value, int score)
        {
            this.OnSoftKeyEvent("OnSoftKeyScoreSetRequest", value, score);
            UpdataAggregateGrid();
        }

        /// <summary>
        /// ソフトキーボードでセルに得点情報を入力する
        /// </summary>
        /// <param name="value"></param>
        /// <param name="score"></param>
        private void OnSoftKeyScoreSetRequest(bool moveCursor, bool value, int score)
        {
            // Requires an active row and cell; the score is written to the selection only when its
            // text passes the validation keys, and the cursor moves only then.
            try
            {
                UltraGrid grid = this.ugdRight;

                if (grid.ActiveRow == null || grid.ActiveCell == null)
                {
                    this.ShowNotifyErrorMessage("入力欄を選択してください");
                    return;
                }


                if (this._IsEffectiveGridActiveValue(grid.ActiveCell, score.ToString(), true))//選択セルの、入力が正しいか確認
                {//入力値検証OKの場合
                    PastMultiSelectedCellsOfGrid(grid, score.ToString());

                    if (moveCursor)
                    {
                        this._MoveCursor();
                    }
                }
                UpdataAggregateGrid();
            }
            catch (Exception ex)
            {
                LoggerWrap.Error(ex.Message, ex.StackTrace);
                throw;
            }
        }

        protected override void OnSoftKeyMaxScoreSetRequest()
        {
            this.OnSoftKeyEvent("OnSoftKeyMaxScoreSetRequest");
            UpdataAggregateGrid();
        }

        /// <summary>
        /// Writes "A" to the selected cells through the multi-cell paste after checking that an
        /// editable, visible cell is active, then moves the cursor and marks the page edited.
        /// </summary>
        private void SoftKeyMaxScoreSetRequest(bool moveCursor)
        {

            try
            {
                UltraGrid grid = this.ugdRight;

                //対象ｾﾙの取得
                if (!this._ValidGridFillSoftKeybord(grid))
                {
                    return;
                }

                string wWord = "A";

                PastMultiSelectedCellsOfGrid(grid, wWord);

                if (moveCursor)
                {
                    this._MoveCursor();
                }

                this.IsEdit = true;
                UpdataAggregateGrid();
            }
            catch (Exception ex)
            {
                LoggerWrap.Error(ex.Message, ex.StackTrace);
                throw;
            }
        }

        protected override void OnSoftKeyScoreClearRequest()
        {
            this.OnSoftKeyEvent("OnSoftKeyScoreClearRequest");
            UpdataAggregateGrid();
        }

        /// <summary>
        /// Clears the selected cells by pasting an empty string, which the paste path turns into
        /// null after validation.
        /// </summary>
        private void OnSoftKeyScoreClearRequest(bool moveCursor)
        {
            try
            {
                UltraGrid grid = this.ugdRight;

                //対象ｾﾙの取得
                if (!this._ValidGridFillSoftKeybord(grid))
                {
                    return;
                }

                PastMultiSelectedCellsOfGrid(grid, "");

                if (moveCursor)
                {
                    this._MoveCursor();
                }


                this.IsEdit = true;
                UpdataAggregateGrid();
            }
            catch (Exception ex)
            {
                LoggerWrap.Error(ex.Message, ex.StackTrace);
                throw;
            }
        }

        /// <summary>
        /// Absentee input does not apply to this page and only shows a message.
        /// </summary>
        protected override void OnSoftKeyAbsenteeSetRequest(bool enable)
        {
            this.ShowNotifyErrorMessage("入力できないボタンです");
        }

        /// <summary>
        /// ソフトキーボードから評価記号を入力する
        /// </summary>
        /// <param name="grade"></param>
        protected override void OnSoftKeyGradeSetRequest(string grade)
        {
            // Checks the target cell and term lock before passing on; single-cell mode moves the
            // cursor after input.
            UltraGrid grid = this.ugdRight;
            if (grid == null)
            {
                return;
            }

            if (grid.ActiveRow == null || grid.ActiveCell == null || grid.Rows.Band.Columns[grid.ActiveCell.Column.Key].CellActivation != Activation.AllowEdit)
            {
                this.ShowNotifyErrorMessage("入力欄を選択してください");
                return;
            }

            //行ロックチェック
            var wGakkiCD = grid.ActiveRow.Cells["GAKKI_CD"].Text;
            if (base.CheckIsDataLockOfGakki(int.Parse(wGakkiCD), true)) { return; }

            this.OnSoftKeyGradeSetRequest(grade, true);
            UpdataAggregateGrid();
        }

        /// <summary>
        /// ソフトキーボードの評価記号取得
        /// </summary>
        /// <param name="grade"></param>
        private void OnSoftKeyGradeSetRequest(string grade, bool singleCell)
        {
            try
            {
                //対象ｾﾙの取得
                UltraGrid grid = this.ugdRight;
                if (grid == null || grid.ActiveCell == null || grid.Rows.Band.Columns[grid.ActiveCell.Column.Key].CellActivation != Activation.AllowEdit)
                {
                    return;
                }

                // "D" fills empty cells of the active row with B and 2, and "E" clears B and 2
                // values; after either, a Shift-Tab action moves the active cell back one place.
                if (grade == "D" || grade == "E")
                {
                    if (grade == "D")
                    {
                        _PutDataFromEmpty("B", "2");
                    }
                    else
                    {
                        _PutDataToEmpty();
                    }
                    grid.PerformAction(UltraGridAction.PrevCellByTabKey, false, false);
                }
                else
                {
                    // Other grades are converted for the active column's kind and pasted into the
                    // selection; an unknown grade converts to null.
                    PastMultiSelectedCellsOfGrid(grid, this._ConvertValueOfSoftKeybord(grid, grade));

                    if (singleCell)
                    {
                        this._MoveCursor();
                    }
                }
                this.IsEdit = true;
                UpdataAggregateGrid();
            }
            catch (Exception ex)
            {
                LoggerWrap.Error(ex.Message, ex.StackTrace);
                throw;
            }
        }




        /// <summary>
        /// ソフトキーボードからカーソル移動設定の変更を処理する
        /// </summary>
        /// <param name="mode"></param>
        protected override void OnSoftKeyCursorSetRequest(CURSOR_MOVE mode)
        {
            // Cursor mode is set by checking the matching radio button in the right navi, which
            // InitializeControl reads back into CursorMove; any other mode shows a message.
            switch (mode)
            {
                case CURSOR_MOVE.RIGHT:
                    _rightNavi.rbtnMoveCursor_1.IsChecked = true;
                    break;

                case CURSOR_MOVE.DOWN:
                    _rightNavi.rbtnMoveCursor2.IsChecked = true;
                    break;

                default:
                    try
                    {
                        ShowNotifyErrorMessage("利用できないボタンです");
                    }
                    catch (Exception ex)
                    {
                        LoggerWrap.Error(ex.Message, ex.StackTrace);
                        throw;
                    }
                    break;
            }
        }

        /// <summary>
        /// 'a'⇒'A'など、ソフトキーボードの入力値を登録値に変換します
        /// </summary>
        /// <param name="value"></param>
        /// <returns></returns>
        private string _ConvertValueOfSoftKeybord(UltraGrid grid, string value)
        {
            //総括欄と評定欄でコンバートしようとする値を切り替えます       
            bool isHyoka = (grid.ActiveCell.Column.Key.Contains("HYOKA_")) ? true : false;

            // Maps a, A or 3 to "A" in a HYOKA_ column and "3" otherwise; b, B or 2 to "B" or "2";
            // c, C or 1 to "C" or "1"; any other input to null.
            try
            {
                string re = null;

                switch (value)
                {
                    case "a":
                    case "A":
                    case "3":
                        re = isHyoka ? "A" : "3";
                        break;
                    case "b":
                    case "B":
                    case "2":
                        re = isHyoka ? "B" : "2";
                        break;
                    case "c":
                    case "C":
                    case "1":
                        re = isHyoka ? "C" : "1";
                        break;
                    default:
                        break;
                }
                return re;
            }
            catch (Exception ex)
            {
                LoggerWrap.Error(ex.Message, ex.StackTrace);
                throw;
            }
        }

        /// <summary>
        /// ソフトキーボードの入力欄対象セルかを判定します。
        /// 対象でない場合はfalseを返します。
        /// </summary>
        /// <param name="grid"></param>
        /// <returns></returns>
        private bool _ValidGridFillSoftKeybord(UltraGrid grid)
        {
            // Accepts only a visible active cell whose column allows editing; otherwise a message
            // is shown and false returned.
            if (grid == null)
            {
                return false;
            }

            if (grid.ActiveRow == null || grid.ActiveCell == null || grid.ActiveCell.Column.Hidden || grid.Rows.Band.Columns[grid.ActiveCell.Column.Key].CellActivation != Activation.AllowEdit)
            {
                this.ShowNotifyErrorMessage("入力欄を選択してください");
                return false;
            }

            return true;
        }

        #endregion 学期の記録

        #region Private処理関数

        #region 印刷

        /// <summary>
        /// 印刷用　プレビュー　関数
        /// </summary>
        /// <param name="PageSettings">印刷設定</param>
        /// <param name="IsReduce">縮小区分</param>
        /// <param name="isPrevirw">プレビュー区分</param>
        /// <param name="JidoAll">印刷児童選択(0:全児童 1:選択児童 それ以外:範囲指定)</param>
        /// <param name="from">児童指定印刷from</param>
        /// <param name="to">児童指定印刷to</param>
        /// <returns></returns>
        private SectionDocument PreviewPrint(System.Drawing.Printing.PageSettings PageSettings, bool IsReduce, bool isPrevirw, int JidoAll, int from, int to)
        {
            // A progress window stays open while the report is built and is closed and disposed in
            // finally, each step in its own try.
            FrmProgress winProgress = null;
            SectionDocument document = null;
            try
            {
                winProgress = new FrmProgress();
                winProgress.Show();
                winProgress.Refresh();
                DataTable wDataTable = null;
                // Totals in the print table are recomputed before rows are chosen.
                HyokaGakusyuJidoLogic.ReTotalCountEachOfJido(_dtGakusyuDataForPrint);

                // JidoAll picks the rows: 0 keeps the whole table, 1 keeps the current student,
                // and anything else keeps attendance numbers from "from" to "to" inclusive, so 5
                // and 10 keep numbers 5 through 10.
                if (JidoAll == 0)           // 全児童
                {
                    wDataTable = _dtGakusyuDataForPrint;
                }
                else if (JidoAll == 1)      // 選択中の児童のみ
                {
                    // DataTable.Select returns matching rows, which DataRowsToDataTable copies
                    // into a new table with the same columns.
                    wDataTable = this.DataRowsToDataTable(_dtGakusyuDataForPrint, _dtGakusyuDataForPrint.Select(String.Format("JIDO_CD = {0}", _CurrentSettingValues.JidoCd)));
                }
                else                                        // 児童指定印刷
                {
                    wDataTable = this.DataRowsToDataTable(_dtGakusyuDataForPrint, _dtGakusyuDataForPrint.Select(String.Format("JIDO_SYUSSEKI_BANGO >= {0} AND JIDO_SYUSSEKI_BANGO <= {1}", from, to)));
                }

                // 帳票オブジェクトを作成する
                RptHyokaGakusyuItiran pg = new RptHyokaGakusyuItiran();
                // 学習の記録報告書グリッドの算出
                List<int[]> wGakusyuGridData = new List<int[]>();
                // The per-viewpoint total list passed to the header builder is empty in this
                // version of the report.
                pg.PageType = PAGE_INPUT_TYPE.JIDO;
                pg.TitleName = "学習の記録";

                pg.MakeHeaderDetailObject(this._kyokaHasKantenData, wGakusyuGridData, _CurrentSettingValues, this._quatetoCache);

                pg.DataSource = wDataTable;
                // 印刷設定の反映
                if (PageSettings != null) { this.SetPageSettings(pg, PageSettings); }
                // Margins are set after SetPageSettings, so these values override whatever the
                // page settings held.
                pg.PageSettings.Margins.Top = 0.5f; // マージンの再調整
                pg.PageSettings.Margins.Bottom = 0.25f;
                if (IsReduce) { this.SetIsReduce(pg); }

                // Run lays out the report; its Document is returned, or null if any step threw,
                // since exceptions are logged and not rethrown.
                pg.Run();
                document = pg.Document;
            }
            catch (ApplicationException ex)
            {
                LoggerWrap.Error(ex.Message, ex.StackTrace);
            }
            catch (Exception ex)
            {
                LoggerWrap.Warning(ex.Message, ex.StackTrace);
            }
            finally
            {
                if (winProgress != null)
                {
                    try { winProgress.Close(); }
                    catch (Exception ex)
                    {
                        LoggerWrap.Error(ex.Message, ex.StackTrace);
                    }
                    try { winProgress.Dispose(); }
                    catch (Exception ex)
                    {
                        LoggerWrap.Error(ex.Message, ex.StackTrace);
                    }
                }
            }
            return document;
        }

        /// <summary>
        /// DataRow配列をDataTableに変換します
        /// </summary>
        /// <param name="srcDt">元になるDataTable</param>
        /// <param name="rows">変換するDataRow配列</param>
        /// <returns>DataRow配列から生成したDataTableを返します</returns>
        private DataTable DataRowsToDataTable(DataTable srcDt, DataRow[] rows)
        {
            // Clone copies the columns and constraints without rows, and ImportRow copies each
            // row's values; an empty array gives an empty table with the same columns.
            DataTable newDt = srcDt.Clone();

            foreach (DataRow row in rows)
            {
                newDt.ImportRow(row);
            }
            return newDt;
        }

        /// <summary>
        /// 印刷用　プレビュー　関数
        /// </summary>
        /// <param name="PageSettings">印刷設定</param>
        /// <param name="IsReduce">縮小区分</param>
        /// <returns></returns>
        private SectionDocument PreviewPrint(System.Drawing.Printing.PageSettings PageSettings, bool IsReduce)
        {
            // Builds the report from the screen table instead of the filtered print table,
            // re-totalling _dtGakusyuData first.
            FrmProgress winProgress = null;
            SectionDocument document = null;
            try
            {
                winProgress = new FrmProgress();
                winProgress.Show();
                winProgress.Refresh();

                HyokaGakusyuJidoLogic.ReTotalCountEachOfJido(_dtGakusyuData);

                // Term code 9 takes the full-year report, built from a table that
                // CreateHanteiForPrintDataByNenkan derives from the screen table.
                if (_CurrentSettingValues.GakkiCd == 9) // 年間
                {
                    // 帳票オブジェクトを作成する
                    DataTable wDataTable = null;
                    wDataTable = HyokaGakusyuJidoLogic.CreateHanteiForPrintDataByNenkan(this._kyokaHasKantenData, this._jidoHyokaHanteiData, _dtGakusyuData, this.GetCacheOfJidoData, _CurrentSettingValues);
                    RptHyokaGakusyuByNenkanItiran pg = new RptHyokaGakusyuByNenkanItiran();

                    pg.DataSource = wDataTable;
                    pg.TitleName = "学習の記録";
                    pg.MakeHeaderDetailObject(_kyokaHasKantenData, _CurrentSettingValues, this._quatetoCache);

                    // 印刷設定の反映
                    if (PageSettings != null) { this.SetPageSettings(pg, PageSettings); }
                    pg.PageSettings.Margins.Top = 0.5f; // マージンの再調整
                    pg.PageSettings.Margins.Bottom = 0.25f;
                    // When reduction is requested, the report is fitted to B4 paper.
                    if (IsReduce) { this.SetIsReduce(pg, PRINT_PAPER_SIZE.B4SIZE); }

                    pg.Run();
                    document = pg.Document;
                }
                else
                {
                    // 帳票オブジェクトを作成する
                    RptHyokaGakusyuItiran pg = new RptHyokaGakusyuItiran();
                    // The term report takes per-viewpoint totals from the screen table but its
                    // rows from _dtGakusyuDataForPrint, so PrintLoadData has to have run before
                    // it.
                    List<int[]> wGakusyuGridData = HyokaGakusyuJidoLogic.GetTotalCountEachOfKanten(_dtGakusyuData);

                    pg.DataSource = _dtGakusyuDataForPrint;
                    pg.TitleName = "学習の記録";
                    pg.MakeHeaderDetailObject(_kyokaHasKantenData, wGakusyuGridData, _CurrentSettingValues, this._quatetoCache);

                    // 印刷設定の反映
                    if (PageSettings != null) { this.SetPageSettings(pg, PageSettings); }
                    pg.PageSettings.Margins.Top = 0.5f; // マージンの再調整
                    pg.PageSettings.Margins.Bottom = 0.25f;
                    if (IsReduce) { this.SetIsReduce(pg, PRINT_PAPER_SIZE.B4SIZE); }

                    pg.Run();
                    document = pg.Document;
                }
            }
            catch (ApplicationException ex)
            {
                LoggerWrap.Error(ex.Message, ex.StackTrace);
            }
            catch (Exception ex)
            {
                LoggerWrap.Warning(ex.Message, ex.StackTrace);
            }
            finally
            {
                if (winProgress != null)
                {
                    try { winProgress.Close(); }
                    catch (Exception ex)
                    {
                        LoggerWrap.Error(ex.Message, ex.StackTrace);
                    }
                    try { winProgress.Dispose(); }
                    catch (Exception ex)
                    {
                        LoggerWrap.Error(ex.Message, ex.StackTrace);
                    }
                }
            }
            return document;
        }

        /// <summary>
        /// ドキュメントの出力
        /// </summary>
        /// <param name="pageSettings">Print用パラメタ</param>
        /// <param name="isPreview">true Preview / false Print</param>
        /// <param name="isReduce">true Reduce all records in page / false Do not reduce records</param>
        /// <param name="JidoAll">印刷児童選択(0:全児童 1:選択児童 それ以外:範囲指定)</param>
        /// <param name="from">児童指定印刷from</param>
        /// <param name="to">児童指定印刷to</param>
        private SectionDocument ReportPrintRequest(System.Drawing.Printing.PageSettings pageSettings, bool isPreview, bool isReduce, int JidoAll, int from, int to)
        {
            // Handler the print window calls for each request; in preview mode the built document
            // is also placed in a preview viewer.
            SectionDocument retVal = PreviewPrint(pageSettings, isReduce, isPreview, JidoAll, from, to);
            if (isPreview)
            {
                this.CreatePreviewViewerDocument(retVal);
            }
            return retVal;
        }

        private void Printout()
        {
            // Prepares the base preview state and the print-log text of class and term before the
            // window opens.
            base.GetPreview();

            // 印刷ログ用文字列のセット
            this._CurrentSettingValues.PrintTestInfo = (this.GetClassName + "／" + this.GetGakkiName + "／");

            using (FrmPrintPage windowPrintPage = new FrmPrintPage())
            {
                windowPrintPage.QuatetoCache = this._quatetoCache;
                this.PrintCustomInfo.PdfSaveName = this.TitleName;
                windowPrintPage.PrintCustomInfo = this.PrintCustomInfo;
                windowPrintPage.PreviewCloseMode = false;
                windowPrintPage.ListMode = false; // 一覧印刷不可

                // ---- 印刷 / PDF作成
                windowPrintPage.ARDocument = PreviewPrint(null, false, false, 1, 0, 0);  // プレビュー用帳票オブジェクトの作成
                windowPrintPage.ReportPrintRequest += new ReportPrint(this.ReportPrintRequest);
                windowPrintPage.MyPrintDialog = this._PrintDialog;
                // The window is modal and disposed by the using block when it closes.
                windowPrintPage.ShowDialog();
            }
        }


        #endregion 印刷

        /// <summary>
        /// カーソルが右ナビ側に行って戻ってきた後に、左ナビの活性状態、右ナビの活性状態を再設定する。
        /// </summary>
        public override void AfterSubControllFilter()
        {
            // Restores the navi states after focus returns from the right navi.
            this.RedirectSettingPage(this._rightNavi, true, false, false);
        }

        #region グリッドの複数行選択処理

        protected void ugdRight_AfterExitEditMode(object sender, EventArgs e)
        {
            // Runs only after a keypress started editing with several cells selected; the text
            // left in the active cell is checked and copied to each collected cell.
            if (_isCellSelectMulti)
            {
                UltraGrid grid = (UltraGrid)sender;
                UltraGridCell targetCell;
                foreach (var cell in selectedCells)
                {
                    // Only cells in labeled columns whose column allows editing are written; the
                    // target is found again by row and column index in the sender grid.
                    if (cell.Column.RowLayoutColumnInfo.LabelPosition != LabelPosition.None &&
                        cell.Column.CellActivation == Activation.AllowEdit)
                    {
                        targetCell = grid.Rows[cell.Row.Index].Cells[cell.Column.Index];

                        // A value that passes validation is written with SetValue and recolored; a
                        // failing one clears each target to null.
                        if (this._IsEffectiveGridActiveValue(cell, grid.ActiveCell.Text, false))//選択セルの、入力が正しいか確認
                        {
                            targetCell.SetValue(grid.ActiveCell.Value, true);

                            this.ChangeFontColorOfABC(targetCell);


                        }
                        else
                        {
                            targetCell.SetValue(null, true);
                        }
                    }
                }

                // The list and flag are reset so the next edit starts with no pending targets.
                selectedCells = new List<UltraGridCell>();
                _isCellSelectMulti = false;
            }

        }

        /// <summary>
        /// コンテキストメニューのアイテムをクリックしたときの処理
        /// </summary>
        /// <param name="sender">コントロール</param>
        /// <param name="e">情報</param>
        protected override void ContexMenuOfGrid_ItemClicked(Object sender, ToolStripItemClickedEventArgs e)
        {
            // Context menu item names map to copy, paste and delete on the grid the base reports
            // as active; totals are recomputed and the menu hidden in finally, even after an
            // error.
            try
            {
                if (this.ActiveGrid != null)
                {
                    UltraGrid grid = this.ActiveGrid;

                    switch (e.ClickedItem.Name)
                    {
                        case "copy":
                            CopyMultiSelectedCellsOfGrid(grid);
                            break;
                        case "past":
                            PastMultiSelectedCellsOfGrid(grid);
                            break;
                        case "del":
                            DeleteMultiSelectedCellsOfGrid(grid);
                            break;
                    }
                    UpdataAggregateGrid();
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

        /// <summary>
        /// クリップボードからセルに張り付け
        /// </summary>
        /// <param name="grid">セルを持つグリッド</param>
        /// <param name="row">行ID</param>
        /// <param name="column">列ID</param>
        /// <param name="value">値</param>
        protected override void SetCellPastData(UltraGrid grid, int row, UltraGridColumn column, String value)
        {
            // Called per cell by the multi-cell paste: rows beyond the grid, non-editable cells
            // and the NENDO column are skipped.
            var colKey = column.Key;

            if (grid.Rows.Count <= row)
            {
                //行数を超えている場合は何もしない
                return;
            }

            var cell = grid.Rows[row].Cells[colKey];

            if (cell.Activation != Activation.AllowEdit)
            {
                return;//対象外の場合は、値を入れない
            }
            if (colKey.Equals("NENDO"))
            {
                return;
            }
            // HYOKA_ values are converted to letters and HANTEI_ values to numerals before
            // validation, so pasted "3" or "A" fits the column kind.
            if (cell.Column.Key.StartsWith("HYOKA_"))//評価は文字
            {
                value = ConvertValueTo123OrABC(value, DISP_KIGO_TYPE.ALPHABET_ABC);
            }
            else if (cell.Column.Key.StartsWith("HANTEI_"))//評定は数字
            {
                value = ConvertValueTo123OrABC(value, DISP_KIGO_TYPE.NUMERIC_123);
            }

            // Valid empty text and invalid values are both stored as null, so pasting bad text
            // clears the cell.
            if (this._IsEffectiveGridActiveValue(cell, value, false))//選択セルの、入力が正しいか確認
            {
                //入力値検証OKの場合
                if (value == String.Empty) { value = null; }
            }
            else
            {
                value = null;
            }
            cell.SetValue(value, true);
        }

        /// <summary>
        /// グリッドの貼り付け対象列を抽出
        /// </summary>
        /// <param name="colms">グリッドの列</param>
        /// <returns>ペーストのため検出した列</returns>
        protected override List<UltraGridColumn> GetColmunsFilterSelectedCell(List<UltraGridColumn> colms)
        {
            // Paste targets are visible HYOKA_ or HANTEI_ columns that are not disabled at column
            // level.
            return colms.Where(q => !q.Hidden &&
                                    (q.Key.StartsWith("HYOKA_") || q.Key.StartsWith("HANTEI_")) &&
                                    q.CellActivation != Activation.Disabled)
                                    .ToList();
        }



        /// <summary>
        /// ABCの文字色を決定
        /// </summary>
        /// <param name="grid">対象とするグリッド</param>
        protected override void ReChangeFontColorOfABC(UltraGrid grid)
        {
            // Recolors every non-HEAD cell whose key contains HYOKA or HANTEI in every row; errors
            // are logged as warnings.
            try
            {
                for (int rowCnt = 0; rowCnt < grid.Rows.Count(); rowCnt++)
                {
                    var row = grid.Rows[rowCnt];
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
            }
        }

        #endregion



        #endregion Private処理関数

        #region InitializeComponent

        /// <summary>
        /// 必要なデザイナ変数です。
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// 使用中のリソースをすべてクリーンアップします。
        /// </summary>
        /// <param name="disposing">マネージ リソースが破棄される場合 true、破棄されない場合は false です</param>
        protected override void Dispose(bool disposing)
        {
            // Disposes the designer container only when disposing from code, then lets the base
            // class release its own resources.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }


        /// <summary>
        /// デザイナ サポートに必要なメソッドです。このメソッドの内容を
        /// コード エディタで変更しないでください。
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;

        }

        #endregion InitializeComponent
    }
}
