/*
 * Provides a WinForms input screen, built on SubHasGridBase, where a fixed left grid lists
 * students and a right grid holds editable text cells looked up by the keys NAIYO_CUSTOM_{code},
 * one per enabled custom item. Start-up runs InitializeControl for the settings XML, cursor mode
 * and title, then the left and right navi set-up. InitializeLoadData then fills _xelmSettei,
 * _jidoSidoTuutiData, _customTypeData and _validateData, SetupGrid builds the columns from those
 * fields, and LoadGridData binds the data. The shared fields feed the grid layout and the
 * per-column byte-length checks that run on typing, Enter, paste and save. SaveData writes the
 * bound table in a TransactionScope and then reloads the cache. Right-navi commands route to copy,
 * paste, delete, sample-text insertion, find-and-replace, Excel output and printing, and printing
 * builds a separate table and an ActiveReports document filtered by student.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Windows;
using System.Windows.Forms;
using System.Drawing;
using System.Data;
using System.Transactions;
using System.Xml.Linq;
using GrapeCity.ActiveReports;
using GrapeCity.ActiveReports.Document;
using Infragistics.Win.UltraWinGrid;
using zaltaZo.Common.Utils;
using quateto.Common.Controls.Main;
using quateto.Common.Controls.Main.Navi;
using quateto.Common.Forms;
using quateto.Common.Misc;
using quateto.TsuchihyoInput.Reports;
using zaltaZo.Data.Entities;
using zaltaZo.Data.Enums;
using zaltaZo.Data.Constants;
using zaltaZo.Common.Extensions;
using quateto.Settei.Logics;
using quateto.Common.Controls;
using quateto.TsuchihyoInput.Controls.Main.Navi;
using quateto.TsuchihyoInput.Logics;

namespace quateto.TsuchihyoInput.Controls.Main.Sub
{
    /// <summary>
    /// 外国語活動の時間の記録(要録) 入力画面
    /// </summary>
    public class HyokaGaikokugoKatudoYouroku : SubHasGridBase
    {
        private const string ___TITLE = "外国語活動の時間の記録(要録)";

        /// <summary>
        /// 置換対象なしメッセージ
        /// </summary>
        private const string NOT_REPLACE_MESSAGE = "置換対象がありませんでした。";

        /// <summary>
        /// 置換件数メッセージ
        /// </summary>
        private const string REPLACE_COUNT_MESSAGE = "{0}件の置換を行いました。";
        /// <summary>
        /// テスト 他教科コード
        /// </summary>
        private const int ___TEST_OTHER_CD = 1;
        /// <summary>
        /// グリッドセルIndexの連結文字
        /// </summary>
        private const char ___INDEX_DELIMITER = '_';
        /// <summary>
        /// グリッドの横幅
        /// </summary>
        private const int ___LEFT_GRID_WIDTH = 152;
        /// <summary>
        /// グリッドの左位置
        /// </summary>
        private const int ___GRID_LEFT_POSITION = 4;
        /// <summary>
        /// グリッドの上位置
        /// </summary>
        private const int ___GRID_TOP_POSITION = 0;
        /// <summary>
        /// 左右スペースオフセット
        /// </summary>
        private const int ___LEFT_RIGHT_SPACE_OFFSET = -2;
        /// <summary>
        /// 右スペースオフセット
        /// </summary>
        private const int ___RIGHT_SPACE_OFFSET = 4;
        /// <summary>
        /// 下スペースオフセット
        /// </summary>
        private const int ___BOTTOM_SPACE_OFFSET = 1;
        /// <summary>
        /// 本試験タイプが達成のときの値
        /// </summary>
        private const int ___TASSEI_TEST_TYPE = 22;
        /// <summary>
        /// 入力最大長（全角125文字分のByte）
        /// </summary>
        private const int ___INPUT_MAX_LENGTH = 250;
        
        /// <summary>
        /// Both logic objects are created as field initializers, so they already exist when the
        /// constructor runs; every database, XML and grid-column call on this screen goes through
        /// one of these two instances.
        /// </summary>
        private HyokaGaikokugoKatudoYourokuLogic HyokaGaikokugoKatudoYourokuLogic = new HyokaGaikokugoKatudoYourokuLogic(BLCLSID.HyokaGaikokugoKatudoYourokuLogic);
        private SetteiGaikokugoKatudoTypeLogic SetteiGaikokugoKatudoTypeLogic = new SetteiGaikokugoKatudoTypeLogic(BLCLSID.SetteiGaikokugoKatudoTypeLogic);
        /// <summary>
        /// 右ナビ
        /// </summary>
        private RightNaviHyoka _rightNavi;
        /// <summary>
        /// グリッド情報の制御用XML
        /// </summary>
        private XElement _customConfigXML;
        /// <summary>
        /// ユーザー設定 のリストデータ
        /// </summary>
        private List<UserCustomKomokuData> _customTypeData;
        /// <summary>
        /// 児童生徒通知項目テーブル 都合上TEXTとしているが内容としては数値オンリー
        /// </summary>
        private List<JidoSidoTuutiData> _jidoSidoTuutiData;
        /// <summary>
        /// チェックロジック用の入力制限情報
        /// </summary>
        private List<ValidateData> _validateData;

        /// <summary>
        /// ユーザー設定XMLのパス情報
        /// </summary>
        private string _xmlPath;
        /// <summary>
        /// ユーザー設定XML
        /// </summary>
        private XElement _xelmSettei;
        /// <summary>
        /// グリッド表示用データ
        /// </summary>
        private DataTable _dtGaikokugoKatudo { get; set; }

        //印刷
        /// <summary>
        /// 印刷用データ
        /// </summary>
        private DataTable _dtGaikokugoKatudoForPrint { get; set; }

        #region コンストラクタ
        /// <summary>
        /// HyokaGaikokugoKatudoYouroku コンストラクタ
        /// </summary>
        public HyokaGaikokugoKatudoYouroku(LeftNavi uctlLeftNavi, RightNaviHyoka uctlRightNavi)
            : base()
        {
            InitializeComponent();

            // The cache mode is set before any handler or load method runs, because the cached
            // student and record data read later through GetCacheOfJidoData and
            // GetCacheOfGaikokugoKatudoData depend on it.
            this._useCacheModeType = CACHE_MODE_TYPE.TSUCHIHYO;
            this.IsUnderDevelopmentFunc = false;
            this.TitleName = "外国語活動の時間の記録（要録）";

            this._leftNavi = uctlLeftNavi;
            this._rightNavi = uctlRightNavi;
            // The same page code, as the string "504", is passed to GetYourokuReportSettingXML in
            // InitializeControl, so the two values have to change together.
            this._rightNavi.subPageCode = 504;

            this.SetIsUsePastMultiLineMode(true);

            //グリッドのコンテキストメニュー
            this.GridContextMenuStrip = new ContextMenuStrip();
            //印刷ダイアログのインスタンス生成
            this._PrintDialog = new PrintDialog();

            #region イベント

            // Handlers are attached once, here, per instance. The parameterless constructor
            // attaches none and sets no navi references, so an instance built with it has no grid
            // or navi event handling.
            this.Resize += new EventHandler(OnResize);
            //左ナビの変更ハンドラー
            this.LeftNaviChanged += new EventHandler(OnLeftNaviChanged);
            //右ナビの変更ハンドラー
            this.RightNaviChanged += new EventHandler(OnRightNaviChanged);

            //データ表示を更新した時のハンドラ
            this.UpdateData +=new EventHandler(OnUpdateData);

            //左グリッドスクロールイベントハンドラー
            this.ugdLeft.AfterRowRegionScroll += new RowScrollRegionEventHandler(ugdLeft_AfterRowRegionScroll);

            //左グリッド　セルがアクティブになったイベントハンドラー
            this.ugdLeft.AfterCellActivate += new EventHandler(ugdLeft_AfterCellActivate);

            //右グリッド 行の初期化が行われた時点でのイベント
            this.ugdRight.InitializeRow += new InitializeRowEventHandler(ugdRight_InitializeRow);
            //右グリッド　キープレスイベントハンドラー
            this.ugdRight.KeyPress += new KeyPressEventHandler(ugd_KeyPress);
            //右グリッド　キーダウンイベントハンドラー
            this.ugdRight.KeyDown += new KeyEventHandler(ugd_KeyDown);
            //右グリッド　グリッドにフォーカスが当たったイベントハンドラー
            this.ugdRight.Enter += new EventHandler(ugdRight_Enter);
            //右グリッド　横スクロールイベントハンドラー
            this.ugdRight.AfterRowRegionScroll += new RowScrollRegionEventHandler(ugdRight_AfterRowRegionScroll);
            //右グリッド　セルがアクティブになったイベントハンドラー
            this.ugdRight.AfterCellActivate += new EventHandler(ugdRight_AfterCellActivate);

            //右グリッド　セルの更新が行われた時点で発生するイベント
            this.ugdRight.AfterCellUpdate += new CellEventHandler(ugdRight_AfterCellUpdate);

            //右グリッド　値変化完了イベントハンドラー
            this.ugdRight.CellChange += new CellEventHandler(ugdRight_CellChange);

            //右グリッド　アクティブセルが期待されたときのイベントハンドラ
            this.ugdRight.BeforeCellActivate += new CancelableCellEventHandler(ugdRight_BeforeCellActivate);
            //右グリッド　アクティブセルが解放されたときのイベントハンドラ
            this.ugdRight.BeforeCellDeactivate += new CancelEventHandler(ugdRight_BeforeCellDeactivate);
            //右グリッド　マウスダウンイベントハンドラー
            this.ugdRight.MouseDown += new MouseEventHandler(DoMouseDown_ContextMenuStrip);

            // Double-clicking a cell is routed to the base-class handler that puts the cell into
            // edit mode; KeyPress and KeyDown below cover the keyboard route into edit mode.
            this.ugdRight.DoubleClickCell += new DoubleClickCellEventHandler(DoDoubleClickCell_EnterEditMode);
            #endregion
        }

        /// <summary>
        /// HyokaGaikokugoKatudoYouroku コンストラクタ
        /// </summary>
        public HyokaGaikokugoKatudoYouroku()
        {
        }
        #endregion

        #region 継承メソッドのオーバライド

        /// <summary>
        /// 画面 初期化処理
        ///  初期化時の動作を記述
        /// </summary>
        public override void InitializeControl()
        {
            // Exceptions are logged and shown, not rethrown, so InitialaizeClassControl still goes
            // on to set up both navis even if the XML path or the setting load fails.
            try
            {
                this._xmlPath = SetteiGaikokugoKatudoTypeLogic.GetXMLPathOfYourokuHyokaItemSetting("setting_gaikokugo_katudotype_youroku.xml");

                this.pnlSubControl.Visible = false;
                this.ugdLeft.Dock = this.ugdRight.Dock = DockStyle.None;
                this.InterruptMode = false;

                // IsChecked is a nullable bool, and `?? false` binds before the conditional, so a
                // null state counts as unchecked. Checked gives CURSOR_MOVE.DOWN; unchecked or
                // null gives RIGHT, which _MoveCursor later passes to GetNextMoveCell.
                this._CurrentSettingValues.CursorMove = (int)(this._rightNavi.rbtnMoveCursor_1.IsChecked ?? false ? CURSOR_MOVE.DOWN : CURSOR_MOVE.RIGHT);

                // MakeTitleInfo reads these two left-navi types (grade and term) whenever the
                // title is rebuilt here and in OnLeftNaviChanged.
                this._TitleInfoItems = new int[] { (int)LEFTNAVI_TYPE.GAKUNEN, (int)LEFTNAVI_TYPE.GAKKI };

                this.SetCurrentSettingValues();

                //入力形式
                this._CurrentSettingValues.BunreiUserType = BUNREI_USE_TYPE.GAIKOKUGO;

                // The title is built after SetCurrentSettingValues, so the grade and term in it
                // match the settings just read.
                this.UpdateTitle(this.TitleName, this.MakeTitleInfo(this._TitleInfoItems));

                //鍵アイコンの表示を更新
                this.UpdateDataLockSymbol(this.HyokaGaikokugoKatudoYourokuLogic.GetDataLockList(this._CurrentSettingValues.DataLock));

                //初期化時に一度XMLから設定を読んでおく
                this._customConfigXML = HyokaGaikokugoKatudoYourokuLogic.GetYourokuReportSettingXML("504", this._CurrentSettingValues);
            }
            catch (Exception exception)
            {
                LoggerWrap.Error(exception.Message, exception.StackTrace);
                this.ShowExceptionMessage(exception);
            }
        }


        /// <summary>
        /// 左ナビ 展開・初期化処理
        /// </summary>
        public override void InitializeLeftNavi()
        {
            // The constructor sets IsUnderDevelopmentFunc to false, so for a normally constructed
            // screen this block runs. OnLeftNaviChanged checks the same flag before reloading.
            if (!this.IsUnderDevelopmentFunc)
            {
                // 展開処理中は左ナビにその旨を知らせます（無限ループ防止）
                this._leftNavi.suspendMode = true;

                // The unit list box is hidden and reset before the visibility changes. Only the
                // class and student selectors stay visible for this screen.
                this._leftNavi.HideTangenListBox = true;
                this._leftNavi.InitTangenListBox();

                this._leftNavi.grdGakunen.Visibility = Visibility.Collapsed;
                this._leftNavi.grdClass.Visibility = Visibility.Visible;
                this._leftNavi.grdKyoka.Visibility = Visibility.Collapsed;
                this._leftNavi.grdGakki.Visibility = Visibility.Collapsed;
                this._leftNavi.grdTangen.Visibility = Visibility.Collapsed;
                this._leftNavi.grdJido.Visibility = Visibility.Visible;

                // The year/term list box is turned on while suspendMode is still true, so the navi
                // is in suspend mode during every change made above.
                this._leftNavi.HasNenkanGakkiListBox(true);
                this._leftNavi.suspendMode = false;

                // コントロールは展開されました。
                this._leftNavi.ResetGakunenOfCurrentClass();
            }
        }

        /// <summary>
        /// 右ナビ 展開・初期化処理
        /// </summary>
        public override void InitializeRightNavi()
        {
            //無限ループ防止
            this._rightNavi.suspendMode = true;
            // The base right-navi set-up runs first. Every visibility and label assignment after
            // it overrides what that call left in place.
            this._rightNavi.InitializeRightNavi();

            this._rightNavi.fncSave.Visibility = Visibility.Visible;
            this._rightNavi.fncPrint.Visibility = Visibility.Visible;
            this._rightNavi.fncReturn.Visibility = Visibility.Collapsed;

            //入力形式(個人別・一覧表)
            this._rightNavi.fncInputType.Visibility = Visibility.Visible;
            //通知文例
            this._rightNavi.fncReadBunrei.Visibility = Visibility.Visible;
            this._rightNavi.fncReadCustomBunrei.Visibility = Visibility.Visible;
            this._rightNavi.fncAddBunreiAll.Visibility = Visibility.Collapsed;
            this._rightNavi.fncAddBunreiSelect.Visibility = Visibility.Collapsed;
            this._rightNavi.fncOutputExcel.Visibility = Visibility.Visible;
            this._rightNavi.fncGridControl.Visibility = Visibility.Visible;            
            this._rightNavi.fncSetteiKomoku.Visibility = Visibility.Collapsed;
            this._rightNavi.fncSettei.Visibility = Visibility.Collapsed;

            //全グリッド
            this._rightNavi.fncGridControl.Visibility = Visibility.Visible;

            //貼り付け
            this._rightNavi.btnCopyData.Visibility = Visibility.Visible;
            this._rightNavi.btnClearData.Visibility = Visibility.Visible;
            this._rightNavi.btnFromEmpty.Visibility = Visibility.Visible;
            this._rightNavi.btnSmallCopyData.Visibility = Visibility.Collapsed;
            this._rightNavi.btnSmallPastData.Visibility = Visibility.Collapsed;
            this._rightNavi.btnReplaceText.Visibility = Visibility.Visible;
            // InitializeControl sets InterruptMode to false. When this method is reached through
            // InitialaizeClassControl, the return button therefore stays collapsed.
            if (this.InterruptMode)
            {
                this._rightNavi.fncReturn.Visibility = Visibility.Visible;
            }

            // The radio-button texts are replaced, and the third radio button is checked on every
            // right-navi set-up.
            this._rightNavi.rbtnInputType_1.Content = "個人別";
            this._rightNavi.rbtnInputType_2.Content = "一覧表";
            this._rightNavi.rbtnInputType_3.IsChecked = true;

            this._rightNavi.btnCopyData.Content = "コピー";
            this._rightNavi.btnClearData.Content = "貼り付け";
            this._rightNavi.btnFromEmpty.Content = "元に戻す";

            // The NAME values of the menu items built below ("copy", "past", "del") must match the
            // cases in ContexMenuOfGrid_ItemClicked; an item with any other name is ignored there.
            this._rightNavi.suspendMode = false;

            // コントロールは展開されました。

            //グリッド右クリック一覧を作成
            var items = new List<ContextMenuItems>()
            {
                new ContextMenuItems(){NAME = "copy",TEXT="コピー",IS_USE=true},
                new ContextMenuItems(){NAME = "past",TEXT="貼り付け",IS_USE=true}
                ,new ContextMenuItems(){NAME="del",TEXT="削除",IS_USE=true}
            };
            //右グリッドコンテキストメニューを作成
            this.CreateContexMenuOfGrid(items.ToList());
        }

        /// <summary>
        /// 画面 初期化処理
        ///  コントロール全体の初期化時の動作を記述
        /// </summary>
        public override void InitialaizeClassControl()
        {
            try
            {
                // InitializeControl must run first because it sets _xmlPath and _customConfigXML,
                // which InitializeLoadData and SetupGrid read later.
                this.InitializeControl();

                this.InitializeLeftNavi();
                this.InitializeRightNavi();
            }
            catch (Exception exception)
            {
                LoggerWrap.Error(exception.Message, exception.StackTrace);
                this.ShowExceptionMessage(exception);
            }
        }


        /// <summary>
        /// 画面 初期化処理
        ///  コントロール全体の初期化時の動作を記述
        /// </summary>
        public override void InitialaizeReturnControl()
        {
            // Unlike InitialaizeClassControl, this path does not call InitializeControl, so it
            // reuses the _xmlPath and _customConfigXML loaded earlier and only refreshes the navi,
            // settings and data.
            this.InitializeLeftNavi();

            //全体設定より設定値を取得
            this.SetCurrentSettingValues();

            // The order matters. InitializeLoadData fills _customTypeData and _validateData, and
            // SetupGrid builds the right grid's columns from _customTypeData, so swapping these
            // calls would build columns from stale or null data.
            this.InitializeLoadData();
            this.PreLoadData();

            // SetupGrid clears both data sources before rebuilding the columns, and LoadData binds
            // again afterwards.
            this.SetupGrid();
            this.LoadData();
        }
        #endregion
        #region 画面専有メソッド群

        /// <summary>
        /// 初期データを取得
        /// </summary>
        protected override void InitializeLoadData()
        {
            // Each field here depends on an earlier one. _xelmSettei needs _xmlPath from
            // InitializeControl, _customTypeData is read from _xelmSettei, and _validateData needs
            // both _customConfigXML and _customTypeData. If an exception is raised, the remaining
            // fields keep their previous values.
            try
            {
                //設定情報の保存場所
                this._xelmSettei = this.SetteiGaikokugoKatudoTypeLogic.GetSettingXML(this._xmlPath);
                //帳票出力できるような文字入力データにしておく
                this._jidoSidoTuutiData = this.HyokaGaikokugoKatudoYourokuLogic.GetJidoSidoTuutiData(this.GetCacheOfGaikokugoKatudoData, this._CurrentSettingValues);

                // The default custom type list is passed along with the XML, and the result
                // decides which NAIYO_CUSTOM_ columns the validation, replace and paste loops
                // visit (those with IS_USE == 1, in ORDERNO order).
                this._customTypeData = this.SetteiGaikokugoKatudoTypeLogic.GetCustomTypeDataXML(this._xelmSettei
                        , this.SetteiGaikokugoKatudoTypeLogic.GetDefaultCustomTypeDataTypeList()
                        , this._CurrentSettingValues, false);                
                //チェック用の入力制限フィールドだけ定義値を使用するため取りだしておく
                this._validateData = this.HyokaGaikokugoKatudoYourokuLogic.GetValidateInputLength(this._customConfigXML, this._customTypeData);
            }
            catch (Exception exception)
            {
                LoggerWrap.Error(exception.Message, exception.StackTrace);
                this.ShowExceptionMessage(exception);
            }
        }
        /// <summary>
        /// データ検索前に追加の処理
        /// </summary>
        protected override void PreLoadData()
        {
        }

        protected void InitializeGridData()
        {
        }

        /// <summary>
        /// A new two-element array is built on each read, with the left grid first and the right
        /// grid second.
        /// </summary>
        protected override UltraGrid[] FormGrids
        {
            get
            {
                return new UltraGrid[] { this.ugdLeft, this.ugdRight };
            }
        }
        /// <summary>
        /// グリッド設定
        /// </summary>
        protected override void SetupGrid()
        {
            // The base set-up runs first. The data sources are then detached so the column rebuild
            // below does not work against a bound table.
            base.SetupGrid();

            this.ugdLeft.DataSource = this.ugdRight.DataSource = null;

            this.HyokaGaikokugoKatudoYourokuLogic.SetScaleOfGrid(this._CurrentSettingValues);

            //左グリッド作成
            UltraGridBand leftBand = this.ugdLeft.DisplayLayout.Bands[0];
            leftBand.RowLayoutStyle = RowLayoutStyle.GroupLayout;

            // The left band's columns come from the report setting XML only. The band's resolved
            // card width plus 2 pixels is then stored in _ugdLefWidth, which OnResize reuses.
            this.HyokaGaikokugoKatudoYourokuLogic.AddDataColumnLeft(leftBand, null, false, false, this._customConfigXML);
            //ugdLeft幅は学期コード、探究コードの小項目が表示されると可変長のため算出してセット
            this._ugdLefWidth = leftBand.CardWidthResolved + 2;

            // The left grid has no scrollbars of its own. AfterRowRegionScroll handlers are
            // attached to both grids in the constructor.
            this.ugdLeft.DisplayLayout.Scrollbars = Scrollbars.None;
            this.ugdLeft.DisplayLayout.EmptyRowSettings.ShowEmptyRows = true;
            this.ugdLeft.Left = ___GRID_LEFT_POSITION;
            this.ugdLeft.Top = ___GRID_TOP_POSITION;
            this.ugdLeft.Height = this.pnlSubBody.Height - 1;
            this.ugdLeft.Width = this._ugdLefWidth;

            //右グリッド作成
            UltraGridBand rightBand = this.ugdRight.DisplayLayout.Bands[0];
            rightBand.RowLayoutStyle = RowLayoutStyle.GroupLayout;

            //ここにユーザー設定項目追加加
            this.HyokaGaikokugoKatudoYourokuLogic.AddDataColumnRight(rightBand, null, false, false, this._customTypeData, this._customConfigXML);

            this.ugdRight.DisplayLayout.Override.TipStyleCell = TipStyle.Show;
            this.ugdRight.DisplayLayout.EmptyRowSettings.ShowEmptyRows = true;

            this.ugdRight.Top = this.ugdLeft.Top;
            // The right grid starts where the left grid ends, minus 2 pixels of overlap. For
            // example, a left grid 200 wide gives a left position of 4 + 200 − 2 = 202.
            this.ugdRight.Left = ___GRID_LEFT_POSITION + this.ugdLeft.Width + ___LEFT_RIGHT_SPACE_OFFSET;
            // The right grid's width fills the panel less a 4-pixel right margin. With a panel
            // 1000 wide and a left grid 200 wide: 1000 − (200 + 4 − 2) − 4 = 794, so the right
            // edge sits at 202 + 794 = 996.
            this.ugdRight.Width = this.pnlSubBody.Width - (this.ugdLeft.Width + ___GRID_LEFT_POSITION + ___LEFT_RIGHT_SPACE_OFFSET) - ___RIGHT_SPACE_OFFSET;
            this.ugdRight.Height = this.ugdLeft.Height;

            this.ugdRight.DisplayLayout.Override.CellDisplayStyle = CellDisplayStyle.FullEditing;

            // Extended cell selection lets the copy, paste and delete helpers work on a block of
            // several cells at once.
            this.SetupDisplayLayoutCellSelectMode(this.ugdRight, CellClickAction.CellSelect, SelectType.Extended);
        }

        /// <summary>
        /// グリッドに指定したデータを反映
        /// </summary>
        protected override bool LoadGridData()
        {
            try
            {
                //左グリッド
                this.ugdLeft.DataSource = new BindingSource(this.HyokaGaikokugoKatudoYourokuLogic.GetGakkiListData(this._CurrentSettingValues), null);

                //右グリッド
                this._dtGaikokugoKatudo = this.HyokaGaikokugoKatudoYourokuLogic.CreateCustomTuutiKomokuForGridData(this._jidoSidoTuutiData, this._customTypeData, this.GetCacheOfJidoData, this._CurrentSettingValues, false);

                // _dtGaikokugoKatudo is the same table that SaveData writes, so edits made in the
                // grid reach it through this BindingSource. Unlike the other loaders, a failure
                // here is rethrown to the caller, wrapped in an ApplicationException.
                this.ugdRight.DataSource = new BindingSource(this._dtGaikokugoKatudo, null);

                this.SetGridHyphenation(this.ugdRight);
            }
            catch (Exception ex)
            {
                LoggerWrap.Error(ex.Message, ex.StackTrace);
                throw new ApplicationException("グリッド用データの初期化に失敗しました。", ex);
            }
            return true;
        }
        /// <summary>
        /// データを印刷用に再取得
        /// </summary>
        private void PrintLoadData()
        {
            // The print table is built from _jidoSidoTuutiData, the data last loaded or saved, and
            // not from the grid's table. Unsaved edits therefore appear in print only after a
            // save, which is why the print command offers to save first.
            this._dtGaikokugoKatudoForPrint = this.HyokaGaikokugoKatudoYourokuLogic.CreateCustomTuutiKomokuForGridData(this._jidoSidoTuutiData, this._customTypeData, this.GetCacheOfJidoData, this._CurrentSettingValues, true);
        }

        /// <summary>
        /// データを保存する
        /// </summary>
        protected override bool SaveData()
        {
            // This overload is used where result messages should be shown, such as from
            // OnUpdateData.
            return this.SaveData(true);
        }

        /// <summary>
        /// データを保存する
        /// </summary>
        protected override bool SaveData(bool messageDisp)
        {
            //更新も登録も同じ関数
            var rtnState = false;
            try
            {
                // 保存前の個別処理
                this.PreSaveData();
                // PreSave clears the active cell and the selection first. Taking the grid out of
                // its active cell ends any cell editing, so the edited value reaches the bound
                // table before it is written.
                this.PreSave();

                // Connect runs inside the scope and doCommit receives the scope. If the write does
                // not succeed, the scope is disposed at the end of the using block without that
                // commit.
                using (TransactionScope scope = new TransactionScope())
                {
                    this._dcOfTsuchi.Connect(false);
                    // The whole bound table is written in one call. Create and update go through
                    // the same function.
                    var result = this.HyokaGaikokugoKatudoYourokuLogic.SetGaikokugoKatudoData(this._dcOfTsuchi, this._dtGaikokugoKatudo, this._CurrentSettingValues);
                    if (result == ResultEnumStatus.ProcessingSuccess)
                    {
                        this.doCommit(scope, false);

                        //登録成功後に入力チェックを行ってメッセージを出すパターンとする
                        var validateMsg = string.Empty;
                        // The length check runs only after the commit. Text that is too long is
                        // therefore still saved, and the user is only told about it, either as a
                        // plain success notice or as the success notice followed by the limit
                        // message.
                        if (this._ValidateSaveData(false, ref validateMsg))
                        {
                            this.ShowNotifyInformationMessage("正常に登録しました");
                        }
                        else if (!string.IsNullOrEmpty(validateMsg))
                        {
                            validateMsg = string.Format("正常に登録しました\r\n{0}", validateMsg);
                            this.ShowNotifyInformationMessage(validateMsg);
                        }
                        rtnState = true;
                        // IsValidate is set after _ValidateSaveData, whose finally block may have
                        // set it to false, so a successful write always leaves IsValidate true.
                        this._quatetoCache.IsValidate = true;
                    }
                    else if (!string.IsNullOrEmpty(result.Message))
                    {
                        // A failed write with an empty message shows nothing, and rtnState stays
                        // false.
                        this.ShowNotifyErrorMessage(result.Message);
                    }
                }

                if (rtnState)
                {
                    // This runs before the finally block, so the connection opened by Connect is
                    // still open for the cache reload. _jidoSidoTuutiData is then rebuilt from the
                    // refreshed cache, which PrintLoadData reads later.
                    var classCd = this._CurrentSettingValues.ClassCd;
                    //登録した情報に置き換える
                    this._quatetoCache.AppRecodeData.GaikokugoKatudoData = HyokaGaikokugoKatudoYourokuLogic.GetCaheDataByClassOfGaikokugoKatudo(this._dcOfTsuchi, classCd);

                    //児童生徒通知項目テーブル専用データ
                    this._jidoSidoTuutiData = this.HyokaGaikokugoKatudoYourokuLogic.GetJidoSidoTuutiData(this.GetCacheOfGaikokugoKatudoData, this._CurrentSettingValues);
                }
            }
            catch (System.Exception ex)
            {
                // rtnState reflects the database write. If the write succeeded and the cache
                // reload then throws, the method still returns true.
                LoggerWrap.Warning(ex.Message, ex.StackTrace);
                this.ShowExceptionMessage(ex);
            }
            finally
            {
                // DisConnect runs on every path, including after an exception raised before
                // Connect was reached.
                this._dcOfTsuchi.DisConnect();
            }

            return rtnState;
        }

        public void PreSave()
        {
            try
            {
                // Exceptions are only logged, so SaveData goes on to the write even if clearing
                // the active cell or the selection fails.
                this.ugdLeft.ActiveCell = null;
                this.ugdRight.ActiveCell = null;
                this.ugdRight.Selected.Cells.Clear();
            }
            catch (Exception ex)
            {
                LoggerWrap.Warning(ex.Message, ex.StackTrace);
            }
        }

        /// <summary>
        /// 編集モード時の終了チェック
        /// </summary>
        public override bool Validate()
        {
            try
            {
                //編集モード時のみ確認面自動保存処理を行う
                if (this.IsEdit)
                {
                    //常駐フォームを隠しておく
                    this.CloseTuutiBunreiWindow();
                    this.CloseReplaceTextWindow();
                    this.CloseInsertCustomBunreiWindow();

                    // The three helper windows are closed before this question is shown. Answering
                    // yes and failing to save sets IsValidate to false. A successful save leaves
                    // it true through SaveData.
                    if (this.ShowYesNoMessage("データが変更されております。保存しますか？"))
                    {
                        //データを保存する
                        if (!this.SaveData(false))
                        {
                            //データが保存に失敗した場合は選択出来ないようにする
                            this._quatetoCache.IsValidate = false;
                        }
                    }
                    else
                    {
                        // Declining marks the screen as valid and clears IsEdit without restoring
                        // the grid's contents. The method returns true in every non-exception
                        // case, so callers read the outcome from _quatetoCache.IsValidate.
                        this._quatetoCache.IsValidate = true;
                        this.IsEdit = false;
                    }
                }

                return true;
            }
            catch (Exception exception)
            {
                LoggerWrap.Error(exception.Message, exception.StackTrace);
                throw;
            }
        }

        /// <summary>
        /// データ保存前のチェック
        /// </summary>
        /// <returns>false:チェックエラー</returns>
        private bool _ValidateSaveData()
        {
            var outMsg = string.Empty;
            return this._ValidateSaveData(true, ref outMsg);
        }
        /// <summary>
        /// データ保存前のチェック
        /// </summary>
        /// <returns>false:チェックエラー</returns>
        private bool _ValidateSaveData(bool isShowMsg, ref string outMsg)
        {
            var result = true;

            try
            {
                // Rows are checked in grid order and items in ORDERNO order, and the check stops
                // at the first cell over its limit.
                var grid = this.ugdRight;

                foreach (var row in grid.Rows)
                {
                    foreach (var itemData in this._customTypeData.Where(q => q.IS_USE == 1).OrderBy(o => o.ORDERNO).ToList())
                    {
                        var customTypeCD = itemData.CUSTOM_TYPE_CD.ToString();
                        // The indexer throws if an enabled item has no matching NAIYO_CUSTOM_
                        // column. That exception, like a null cell value, is rethrown wrapped in
                        // an ApplicationException.
                        var cell = row.Cells["NAIYO_CUSTOM_" + customTypeCD];
                        if (!this._IsEffectiveGridActiveValue(cell, cell.Value.ToString(), isShowMsg, ref outMsg))
                        {
                            // _IsEffectiveGridActiveValue has already activated the failing cell,
                            // so for a visible column the grid enters edit mode on it with all of
                            // its text selected.
                            if (!cell.Column.Hidden)
                            {
                                grid.PerformAction(UltraGridAction.EnterEditMode);
                                cell.SelectAll();
                            }

                            // result is set before the return so that the finally block writes
                            // false to IsValidate.
                            result = false;
                            return false;
                        }
                    }
                }
            }
            catch (Exception exception)
            {
                LoggerWrap.Error(exception.Message, exception.StackTrace);
                throw new ApplicationException("登録前ﾁｪｯｸで例外が発生しました。", exception);
            }
            finally
            {
                this._quatetoCache.IsValidate = result;
            }
            return result;
        }

        /// <summary>
        /// 指定したセルの入力文字数が制限内か判断
        /// </summary>
        /// <param name="targetValue">チェック対象の値</param>
        private bool _IsEffectiveGridActiveValue(UltraGridCell cell, string targetValue, bool isShowMsg)
        {
            // This overload throws the message away. Callers that need the text, such as the save
            // check, use the ref overload.
            var outMsg = string.Empty;
            return this._IsEffectiveGridActiveValue(cell, targetValue, isShowMsg, ref outMsg);
        }
        /// <summary>
        /// 指定したセルの入力文字数が制限内か判断
        /// </summary>
        /// <param name="targetValue">チェック対象の値</param>
        private bool _IsEffectiveGridActiveValue(UltraGridCell cell, string targetValue, bool isShowMsg, ref string outMsg)
        {
            var result = true;

            try
            {
                //入力制限対象
                if (cell.Activation == Activation.AllowEdit)
                {
                    // Limits are stored under KANTEN keys. For example, column "NAIYO_CUSTOM_3" is
                    // looked up as "NAIYO_KANTEN_3" in _validateData.
                    var key = cell.Column.Key.Replace("CUSTOM", "KANTEN");
                    var valid = HyokaGaikokugoKatudoYourokuLogic.GetValidateValue(this._validateData, key);

                    // Without a matching entry the limit is ___INPUT_MAX_LENGTH, 250 bytes. A
                    // VALUE that int.Parse rejects throws, is logged as a warning, and the method
                    // returns true.
                    var maxLen = valid != null ? int.Parse(valid.VALUE) : ___INPUT_MAX_LENGTH;
                    // The text is trimmed before measuring, so leading and trailing spaces do not
                    // count toward the byte limit.
                    if(!this.CheckByteLength(targetValue.Trim(), maxLen))
                    {
                        // The offending cell is activated so the user lands on it, even when no
                        // message is shown.
                        cell.Activate();
                        var capText = valid != null ? valid.CAPTION : string.Empty;
                        // The message gives the limit as full-width characters, which is bytes
                        // divided by 2. A limit of 250 reads as 125, and a limit of 201 reads as
                        // 100 through integer division. The caption is empty when no limit entry
                        // was found.
                        var messageText = string.Format("「{0}」の入力文字数が制限をこえました\n最大{1}文字（全角）までにしてください", capText, maxLen / 2);
                        // outMsg is filled whether or not a message is shown, so SaveData can show
                        // its own combined notice.
                        outMsg = messageText;
                        if (isShowMsg)
                        {
                            this.ShowNotifyErrorMessage(messageText);
                        }
                        result = false;
                    }
                }
            }
            catch (Exception exception)
            {
                LoggerWrap.Warning(exception.Message, exception.StackTrace);
            }
            return result;
        }
        #endregion

        #region イベントハンドラー

        /// <summary>
        /// リサイズイベント　画面の大きさに合わせる
        /// </summary>
        protected override void OnResize(object sender, EventArgs e)
        {
            // This repeats the layout from SetupGrid and reuses _ugdLefWidth measured there. Both
            // places must change together.
            this.ugdLeft.Height = this.pnlSubBody.Height - 1;
            this.ugdLeft.Width = this._ugdLefWidth;

            this.ugdRight.Left = ___GRID_LEFT_POSITION + this.ugdLeft.Width + ___LEFT_RIGHT_SPACE_OFFSET;
            this.ugdRight.Width = this.pnlSubBody.Width - (this.ugdLeft.Width + ___GRID_LEFT_POSITION + ___LEFT_RIGHT_SPACE_OFFSET) - ___RIGHT_SPACE_OFFSET;
            this.ugdRight.Height = this.ugdLeft.Height;
        }

        /// <summary>
        /// 最新状態に戻すイベント（実処理）
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void OnUpdateData(
            object sender,
            EventArgs e)
        {
            //常駐フォームを隠しておく
            this.CloseTuutiBunreiWindow();
            this.CloseReplaceTextWindow();
            this.CloseInsertCustomBunreiWindow();

            // Nothing happens when IsNotEntryJido returns true. Otherwise, unsaved edits are saved
            // only if the user confirms, and with no edits the user is told the data is already
            // saved.
            if (!this.IsNotEntryJido())
            {
                if (this.IsEdit)
                {
                    if (this.ShowYesNoMessage("表示されている外国語活動の記録の設定を登録しますか？"))
                    {
                        this.SaveData();
                    }
                }
                else
                {
                    this.ShowNotifyInformationMessage("既に登録済みです");
                }
            }
        }

        /// <summary>
        /// 左ナビ・変更時の処理
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void OnLeftNaviChanged(object sender, EventArgs e)
        {
            // The guard covers only the reload. The title update and InitializeGridView below run
            // for every left-navi event.
            if (!this.IsUnderDevelopmentFunc)
            {
                // The settings are refreshed first so that every load below reads the newly
                // selected class, term or student.
                this.SetCurrentSettingValues();

                // e must be a NaviEventArgs. The direct cast throws an InvalidCastException for
                // any other argument type, and this handler does not catch it.
                var eventArgs = (NaviEventArgs)e;
                switch (eventArgs.eventCommand)
                {
                    //学年が選択
                    case (int)LEFTNAVI_EVENT_TYPE.GAKUNEN_CHANGE:
                        // A grade change rebuilds everything: the XML config and both navis
                        // through InitialaizeClassControl, then the data, the columns and the
                        // binding.
                        this.InitialaizeClassControl();

                        this.InitializeLoadData();
                        this.PreLoadData();
                        this.SetupGrid();

                        this.LoadGridData();
                        break;

                    //学期が変更
                    case (int)LEFTNAVI_EVENT_TYPE.GAKKI_CHANGE:
                        // A term change only rebinds. The columns and limits from the last full
                        // load stay in place.
                        this.LoadGridData();
                        break;

                    default:
                        break;
                }
            }

            this.UpdateTitle(this.TitleName, this.MakeTitleInfo(this._TitleInfoItems));

            // This runs after every event type, including the default case and when the reload
            // guard skipped the work.
            this.InitializeGridView();
        }

        /// <summary>
        /// 右ナビ・メニュークリック時のイベント
        /// </summary>
        private void OnRightNaviChanged(object sender, EventArgs e)
        {
            //全件置き換え
            if ((int)RIGHTNAVI_COMMON_EVENT_TYPE.PAST_DATA == ((quateto.Common.Controls.Main.SubBase.NaviEventArgs)e).eventCommand)
            {
                // Pasting is refused when the term's data is locked. The helper is called with
                // true, the same argument used at every other call site before a write.
                if (this.CheckIsDataLockOfGakki(true)) return;

                this.PastMultiSelectedCellsOfGrid(this.ugdRight);
            }

            //観点指定文例参照
            if ((int)RIGHTNAVI_COMMON_EVENT_TYPE.TUUTI_BUNREI == ((quateto.Common.Controls.Main.SubBase.NaviEventArgs)e).eventCommand)
            {
                // Every command that opens a helper window first closes the others, so at most one
                // of the sample-text, replace and custom sample windows is open at a time.
                this.CloseReplaceTextWindow();
                this.CloseInsertCustomBunreiWindow();               
                this.ShowTuutiBunreiWindow(this._CurrentSettingValues);
            }

            //プレビュー・印刷
            if ((int)RIGHTNAVI_COMMON_EVENT_TYPE.PRINT == ((quateto.Common.Controls.Main.SubBase.NaviEventArgs)e).eventCommand)
            {
                this.CloseTuutiBunreiWindow();
                this.CloseReplaceTextWindow();
                this.CloseInsertCustomBunreiWindow();

                if (!this.IsNotEntryJido())
                {
                    // If the user declines to save, printing goes on with the last saved data. If
                    // the user agrees and the save fails, nothing is printed.
                    if (this.IsEdit && this.ShowYesNoMessage("データが変更されております。保存しますか？"))
                    {
                        if (!this.SaveData(false)) return;
                    }
                    // PrintLoadData must come before Printout because PreviewPrint reads
                    // _dtGaikokugoKatudoForPrint.
                    this.PrintLoadData();
                    this.Printout();
                }
            }

            // Copy, paste and delete need an active cell in the right grid. Without one, these
            // three commands do nothing.
            if (this.ugdRight.ActiveCell != null)
            {
                //コピー
                if ((int)RIGHTNAVI_COMMON_EVENT_TYPE.PLOT_DATA == ((quateto.Common.Controls.Main.SubBase.NaviEventArgs)e).eventCommand)
                {
                    this.CopyMultiSelectedCellsOfGrid(this.ugdRight);
                }

                //貼り付け
                if ((int)RIGHTNAVI_COMMON_EVENT_TYPE.CLEAR_DATA == ((quateto.Common.Controls.Main.SubBase.NaviEventArgs)e).eventCommand)
                {
                    // A CLEAR_DATA command pastes into the selected cells here, after the
                    // CheckIsOfYouroku check, which with true stops the paste when it returns
                    // true.
                    if (this.CheckIsOfYouroku(ugdRight, true)) return;

                    this.PastMultiSelectedCellsOfGrid(this.ugdRight);
                }

                //クリア
                if ((int)RIGHTNAVI_COMMON_EVENT_TYPE.FROM_EMPTY == ((quateto.Common.Controls.Main.SubBase.NaviEventArgs)e).eventCommand)
                {
                    // A FROM_EMPTY command clears the selected cells through the grid's own
                    // DeleteCells action.
                    this.ugdRight.PerformAction(UltraGridAction.DeleteCells);
                }
            }
            //エクセル出力
            if ((int)RIGHTNAVI_COMMON_EVENT_TYPE.EXCEL == ((quateto.Common.Controls.Main.SubBase.NaviEventArgs)e).eventCommand)
            {
                this.CloseTuutiBunreiWindow();
                this.CloseReplaceTextWindow();
                this.CloseInsertCustomBunreiWindow();

                if (!this.IsNotEntryJido())
                {
                    // Excel output runs only when IsNotEntryJido returns false, and it does not
                    // offer to save unsaved edits first.
                    this.ExcelOutPut();
                }
            }
            //置き換えたい文言
            if ((int)RIGHTNAVI_COMMON_EVENT_TYPE.REPLACE_TEXT == ((quateto.Common.Controls.Main.SubBase.NaviEventArgs)e).eventCommand)
            {
                this.CloseTuutiBunreiWindow();
                this.CloseInsertCustomBunreiWindow();

                this.ShowReplaceTextWindow();
            }
            //ユーザー定義文例参照
            if ((int)RIGHTNAVI_COMMON_EVENT_TYPE.TUUTI_CUSTOM_BUNREI == ((quateto.Common.Controls.Main.SubBase.NaviEventArgs)e).eventCommand)
            {
                this.CloseTuutiBunreiWindow();
                this.CloseReplaceTextWindow();

                // The custom sample window is opened for the currently selected grade code.
                this.ShowInsertCustomBunreiWindow(this._CurrentSettingValues.GakunenCd);
            }
        }
        #endregion

        #region グリッドイベントハンドラー

        /// <summary>
        /// グリッド行初期化後処理
        /// 非使用の場合色を変える
        /// </summary>
        private void ugdRight_InitializeRow(object sender, InitializeRowEventArgs e)
        {
            // Rows are styled only on their first initialization. A re-initialization leaves the
            // activation and colors set earlier, while a new binding in LoadGridData creates rows
            // that go through this again.
            if (!e.ReInitialize)
            {
                // GAKKI_CD must hold an integer string. A null value or one that int.Parse rejects
                // throws here.
                var gakkiCd = int.Parse(e.Row.Cells["GAKKI_CD"].Value.ToString());

                // A row is locked when its term code is not Constants.GakkiCdYouroku. A row with
                // that code is locked too when IsDataLockOfGakki returns true for the current
                // settings with argument 9.
                if (gakkiCd != Constants.GakkiCdYouroku || (gakkiCd == Constants.GakkiCdYouroku && this.HyokaGaikokugoKatudoYourokuLogic.IsDataLockOfGakki(this._CurrentSettingValues, 9)))
                {
                    //左固定列以外は編集不可に設定
                    foreach (UltraGridCell cell in e.Row.Cells)
                    {
                        // Only NAIYO_ columns that don't start with HEAD are locked. ActivateOnly
                        // lets a cell take focus but not edits, and the checks for AllowEdit in
                        // validation, replace and paste then skip it.
                        if (!cell.Column.Key.StartsWith("HEAD") && cell.Column.Key.Contains("NAIYO_"))
                        {
                            cell.Activation = Activation.ActivateOnly;
                            cell.Appearance.BackColor = Constants.DATALOCK_COLOR;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// グリッドEnterイベント処理
        /// </summary>
        private void ugdRight_Enter(object sender, EventArgs e)
        {
            try
            {
                UltraGrid grid = this.ugdRight;

                // On an empty grid nothing is activated. Otherwise the first cell of the first row
                // becomes active when focus arrives with none, so the key handlers, which return
                // early on a null ActiveCell, have a target.
                if (0 < grid.Rows.Count)
                {
                    if (grid.ActiveCell == null)
                    {
                        grid.ActiveCell = grid.Rows[0].Cells[0];
                    }
                }
            }
            catch (Exception exception)
            {
                LoggerWrap.Error(exception.Message, exception.StackTrace);
            }
        }

        /// <summary>
        /// グリッド KeyPressイベントハンドラー
        /// </summary>
        private void ugd_KeyPress(object sender, KeyPressEventArgs e)
        {
            var grid = (UltraGrid)sender;
            if (grid.ActiveCell == null) return;

            // Enter outside edit mode moves the cursor. Inside edit mode it only checks the
            // length: the result is ignored, so text over the limit shows a message but does not
            // block the key.
            if (e.KeyChar == '\r')
            {
                try
                {
                    //編集モードで無い場合は＋カーソル行き先の選択指定セルに移動
                    if (!grid.ActiveCell.IsInEditMode)
                    {
                        _MoveCursor();
                    }
                    //入力値の文字数チェック
                    else
                    {
                        var value = grid.ActiveCell.Text;
                        _IsEffectiveGridActiveValue(grid.ActiveCell, value, true);
                    }
                }
                catch (Exception exception)
                {
                    LoggerWrap.Error(exception.Message, exception.StackTrace);
                    this.ShowExceptionMessage(exception);
                }
            }
            else if (this.IsKeyPressCanEnterEditMode(grid, e))
            {
                // Any other key may start edit mode, depending on IsKeyPressCanEnterEditMode.
                this.DoEnterEditMode(grid, e);
            }
        }

        /// <summary>
        /// グリッドKeyDownイベントハンドラー
        /// </summary>
        private void ugd_KeyDown(object sender, KeyEventArgs e)
        {
            try
            {
                var grid = (UltraGrid)sender;
                if (grid.ActiveCell == null) return;

                // The base cursor-key handling runs before the shortcuts below, on every key.
                this.SetActionCursorKeyOfGrid(grid, e);

                switch (e.KeyData)
                {
                    //グリッドのコピー(1行のみ対応)
                    case (Keys.C | Keys.Control):
                        // Ctrl+C, Ctrl+V and Delete act on the grid only outside edit mode. Inside
                        // a cell editor they keep their normal text behavior, and e.Handled stops
                        // the grid's own handling after a grid-level action.
                        if (!grid.ActiveCell.IsInEditMode)
                        {
                            this.CopyMultiSelectedCellsOfGrid(grid);
                            e.Handled = true;
                        }
                        break;
                    //グリッドのペースト(1行のみ対応)
                    case (Keys.V | Keys.Control):
                        if (!grid.ActiveCell.IsInEditMode)
                        {
                            this.PastMultiSelectedCellsOfGrid(grid);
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
                    default:
                        break;
                }

                // LAST, キーコードをチェックして編集可能なセルに対してのみ編集モードに入る
                if (e.KeyData != Keys.Enter)
                {
                    // KeyData includes the modifiers, so only a plain Enter skips this.
                    // Shift+Enter still reaches CellActionEnterEditMode.
                    this.CellActionEnterEditMode((UltraGrid)sender, e.Modifiers, e.KeyCode);
                }
            }
            catch (Exception exception)
            {
                LoggerWrap.Error(exception.Message, exception.StackTrace);
            }
        }

        /// <summary>
        /// カーソル移動の動作
        /// </summary>
        private void _MoveCursor()
        {
            // This always moves within the right grid, whichever grid raised the key event.
            UltraGrid grid = this.ugdRight;

            int firstRow     = 0;
            int lastRow      = grid.Rows.Count - 1;
            int firstColumn  = 0;
            // The movable columns are those whose label is shown and whose key doesn't start with
            // HEAD_. lastColumn is their count minus one, for example 5 columns give 4.
            int lastColumn   = base.GetColumnsCollectionArray(grid.DisplayLayout.Bands[0].Columns)
                                    .Where(q => q.RowLayoutColumnInfo.LabelPosition != LabelPosition.None &&
                                                !q.Key.StartsWith("HEAD_")).ToArray().Count() - 1;

            //末尾の非表示列は移動対象から除く
            UltraGridColumn[] cols = base.GetColumnsCollectionArray(grid.DisplayLayout.Bands[0].Columns)
                                    .Where(q => q.RowLayoutColumnInfo.LabelPosition != LabelPosition.None && !q.Key.StartsWith("HEAD_")).ToArray();
            // Hidden columns are trimmed from the end of the list, but the loop stops at index 1,
            // so the first column is never trimmed. Example: 5 columns with the last two hidden
            // gives lastColumn = 4 − 2 = 2. With all of them hidden, lastColumn becomes 0.
            for (int i = cols.Count() - 1; i > 0; i--)
            {
                if (!cols[i].Hidden)
                {
                    break;
                }
                lastColumn--;
            }

            // CURSOR_MOVE.DOWN or RIGHT comes from the radio button read in InitializeControl.
            var cursorMode = this._CurrentSettingValues.CursorMove;

            grid.Selected.Cells.Clear();
            // A null result from GetNextMoveCell makes the next line throw. ugd_KeyPress catches
            // that, logs it and shows it.
            grid.ActiveCell = base.GetNextMoveCell(grid, firstRow, lastRow, firstColumn, lastColumn,  cursorMode);
            grid.ActiveCell.Selected = true;
        }

        /// <summary>
        ///  グリッドCellChangedイベントハンドラー
        ///  一文字ずつ動的に発生
        /// </summary>
        private void ugdRight_CellChange(object sender, CellEventArgs e)
        {
            // This fires on every keystroke and reads Text, the editor's current contents, so an
            // over-limit message can appear while the user is still typing.
            if (e.Cell.Column.Key.StartsWith("NAIYO_CUSTOM_"))
            {
                this._IsEffectiveGridActiveValue(e.Cell, e.Cell.Text, true);
            }
        }

        /// <summary>
        /// グリッドCellChangedイベントハンドラー
        /// 編集完了時のみ発生
        /// </summary>
        private void ugdRight_AfterCellUpdate(object sender, CellEventArgs e)
        {
            //コピー&ペーストの中から発生して想定外の行に保存にIsEditがTrueにされるのを防止
            if (e.Cell.OriginalValue != null && e.Cell.Value.ToString() != e.Cell.OriginalValue.ToString())
            {
                // Only a real change sets IsEdit. Retyping "abc" over "abc" does not, and a cell
                // whose OriginalValue is null never sets IsEdit here.
                this.IsEdit = true;
            }
        }

        /// <summary>
        /// 選択セルの見出しと児童欄を強調表示
        /// </summary>
        private void ugdRight_BeforeCellActivate(object sender, CancelableCellEventArgs e)
        {
            if (e.Cell.Column.Key.StartsWith("NAIYO_"))
            {
                // "NAIYO_CUSTOM_3" splits into three parts, so the header of "NAIYO_CUSTOM_3" is
                // highlighted. A key with a different number of parts gets no header highlight,
                // only the left-grid highlight.
                var keys = e.Cell.Column.Key.Split(___INDEX_DELIMITER);

                var naiyoColKey = "";
                var rowIndex = e.Cell.Row.Index;

                if (keys.Count() == 3)
                {
                    naiyoColKey = "NAIYO_CUSTOM_" + keys[2];
                    var cell_Selected = e.Cell.Band.Columns[naiyoColKey];
                    cell_Selected.Header.Appearance.BackColor = Constants.INPUT_SENTAKU_BACKCOLOR;
                }

                // The left grid is addressed by the right row's index, which assumes both grids
                // hold the same students in the same order. The left columns SYUSSEKI_BANGO and
                // JIDO_NAME must exist.
                this.ugdLeft.Rows[rowIndex].Cells["SYUSSEKI_BANGO"].Appearance.BackColor = Constants.INPUT_SENTAKU_BACKCOLOR;
                this.ugdLeft.Rows[rowIndex].Cells["JIDO_NAME"].Appearance.BackColor = Constants.INPUT_SENTAKU_BACKCOLOR;

                //カーソル位置でIME有効化
                this.ugdRight.ImeMode = ImeMode.On;
            }

            //グリッドを編集状態にしたとき、左グリッドについた選択表示は解除しておく
            this.ugdLeft.Selected.Cells.Clear();

        }

        private void ugdRight_BeforeCellDeactivate(object sender, System.ComponentModel.CancelEventArgs e)
        {
            // The highlight is removed from the cell being left, which is still ActiveCell at this
            // point. Any change to the key rules in ugdRight_BeforeCellActivate must be mirrored
            // here, or highlights will stay behind.
            var keyName = this.ugdRight.ActiveCell.Column.Key;
            if (keyName.StartsWith("NAIYO_"))
            {
                var keys = keyName.Split(___INDEX_DELIMITER);
                var customCd = "";
                var actvRowIndex = this.ugdRight.ActiveCell.Row.Index;

                if (keys.Count() == 3)
                {
                    customCd = "NAIYO_CUSTOM_" + keys[2];
                    var cell_Selected = this.ugdRight.DisplayLayout.Bands[0].Columns[customCd];
                    cell_Selected.Header.Appearance.ResetBackColor();

                }

                // The same two left-grid cells highlighted on activation are reset, again by row
                // index.
                this.ugdLeft.Rows[actvRowIndex].Cells["SYUSSEKI_BANGO"].Appearance.ResetBackColor();
                this.ugdLeft.Rows[actvRowIndex].Cells["JIDO_NAME"].Appearance.ResetBackColor();
            }
        }
       
        /// <summary>
        /// 通知文例・値セット処理
        /// </summary>
        /// <param name="value"></param>
        protected override void OnPastTuutiBunreiSetRequest(string value)
        {
            var grid = this.ugdRight;
            this._OnTuutiBunreiEvent(grid, value);
            // After the insertion the active cell's value is checked again and any over-limit
            // message is shown. This also runs when _OnTuutiBunreiEvent returned early without
            // inserting.
            if (grid.ActiveCell != null)
            {
                var val = grid.ActiveCell.Value != null ? grid.ActiveCell.Value.ToString() : string.Empty;
                this._IsEffectiveGridActiveValue(grid.ActiveCell, val, true);
            }
        }

        /// <summary>
        /// 通知分例
        /// </summary>
        private void _OnTuutiBunreiEvent(UltraGrid grid, string pastValue)
        {
            try
            {
                // The insertion point is 0, the start of the text, unless the cell is in edit
                // mode, where it is the caret index. A caret after two characters passes 2.
                var intentPoint = 0;

                if (grid.ActiveCell != null && grid.ActiveCell.Column.Key.StartsWith("NAIYO_"))
                {
                    // A true result from CheckIsOfYouroku ends the insertion without the "select
                    // an input cell" message.
                    if (this.CheckIsOfYouroku(this.ugdRight, true)) return;

                    if (grid.ActiveCell.IsInEditMode)
                    {
                        intentPoint = grid.ActiveCell.SelStart;
                    } 
                    
                    var road = grid.ActiveCell.Value != null ? grid.ActiveCell.Value.ToString() : string.Empty;
                    // A null value is treated as an empty string before the sample text is
                    // inserted.
                    grid.ActiveCell.Value = this.InsertContentToText(intentPoint, road, pastValue);
                }
                else
                {
                    this.ShowNotifyErrorMessage("入力欄を選択してください");
                    return;
                }
            }
            catch (Exception exception)
            {
                LoggerWrap.Error(exception.Message, exception.StackTrace);
                // The exception is rethrown after logging, so callers such as
                // OnPastTuutiBunreiSetRequest receive it.
                throw;
            }
        }

        private void ugdRight_BeforeExitEditMode(object sender, BeforeExitEditModeEventArgs e)
        {
            UltraGrid grid = (UltraGrid)sender;
            var selText = grid.ActiveCell.SelText;
            var selStart = grid.ActiveCell.SelStart;
            var selLength = grid.ActiveCell.SelLength;
        }

        #endregion

        #region 印刷処理
        /// <summary>
        /// プレビュー用　印刷ドキュメントを作成
        /// </summary>
        /// <param name="IsReduce"></param>
        /// <returns></returns>
        private SectionDocument PreviewPrint(System.Drawing.Printing.PageSettings PageSettings, bool IsReduce, bool isPrevirw, int JidoAll, int from, int to)
        {
            FrmProgress frmProgress = null;
            SectionDocument sectionDocument = null;
            try
            {
                //フォーム出力処理中
                frmProgress = new FrmProgress();
                // The progress form is shown before the report is built, and the finally block
                // always closes and disposes it, each step in its own try so a failing Close
                // doesn't skip Dispose.
                frmProgress.Show();
                frmProgress.Refresh();

                DataTable dt = null;
                // JidoAll selects the rows: 0 takes the whole print table, 1 takes the current
                // JidoCd, and any other value takes the attendance-number range from `from` to
                // `to`, both ends included. For example, 3 and 7 keep numbers 3 through 7.
                if (JidoAll == 0)
                {
                    dt = this._dtGaikokugoKatudoForPrint;
                }
                else if (JidoAll == 1)
                {
                    // DataTable.Select returns matching rows, which are copied into a new table
                    // with the same schema so the print table itself is not changed.
                    dt = DataRowsToDataTable(this._dtGaikokugoKatudoForPrint, this._dtGaikokugoKatudoForPrint.Select("JIDO_CD = " + this._CurrentSettingValues.JidoCd));
                }
                else
                {
                    dt = DataRowsToDataTable(this._dtGaikokugoKatudoForPrint, this._dtGaikokugoKatudoForPrint.Select("JIDO_SYUSSEKI_BANGO >= " + from + " AND JIDO_SYUSSEKI_BANGO <= " + to));
                }

                var tuutiCustomRpt = new RptHyokaCustomTypeItiran();
                tuutiCustomRpt.IsYouroku = true;
                tuutiCustomRpt.PageType = PAGE_INPUT_TYPE.SHIDOU_YOUROKU;
                tuutiCustomRpt.TitleName = "外国語活動の時間の記録";
                tuutiCustomRpt.DefaultSettingData = HyokaGaikokugoKatudoYourokuLogic.GetDefaultSettingData();
                tuutiCustomRpt.CustomSettingXML = this._customConfigXML;
                // This column prefix matches the one the length check maps NAIYO_CUSTOM_ keys
                // onto.
                tuutiCustomRpt.SettingColumnKey = "NAIYO_KANTEN_";

                tuutiCustomRpt.MakeHeaderDetailObject(this._customTypeData, this._CurrentSettingValues, this._quatetoCache);
                tuutiCustomRpt.DataSource = dt;
                //印刷設定
                if (PageSettings != null)
                {
                    this.SetPageSettings(tuutiCustomRpt, PageSettings);
                }
                // The top and bottom margins are set after any caller page settings are applied,
                // so they override those settings every time.
                tuutiCustomRpt.PageSettings.Margins.Top = 0.5F;
                tuutiCustomRpt.PageSettings.Margins.Bottom = 0.25F;
                //小さくなるか？のチェック
                if (IsReduce)
                {
                    this.SetIsReduce(tuutiCustomRpt);
                }

                tuutiCustomRpt.Run();
                sectionDocument = tuutiCustomRpt.Document;
            }
            catch (ApplicationException err)
            {
                // Exceptions are logged rather than rethrown, so a failed build returns a null
                // document to the print form.
                LoggerWrap.Error(err.Message, err.StackTrace);
            }
            catch (Exception exception)
            {
                LoggerWrap.Warning(exception.Message, exception.StackTrace);
            }
            finally
            {
                if (frmProgress != null)
                {
                    try { frmProgress.Close(); }
                    catch (Exception fex) { LoggerWrap.Error(fex.Message, fex.StackTrace); }
                    try { frmProgress.Dispose(); }
                    catch (Exception fex) { LoggerWrap.Error(fex.Message, fex.StackTrace); }
                }
            }

            return sectionDocument;
        }

        /// <summary>
        /// データからデータテーブルを作成
        /// </summary>
        private DataTable DataRowsToDataTable(DataTable srcDt, DataRow[] rows)
        {
            // Clone copies only the columns and constraints. ImportRow then copies each row's
            // values and row state. An empty array gives an empty table with the same columns.
            var dt = srcDt.Clone();
            foreach (DataRow row in rows)
            {
                dt.ImportRow(row);
            }
            return dt;
        }


        /// <summary>
        /// 印刷ドキュメント作成
        /// </summary>
        /// <param name="isPreview">プレビュー指定 true:指定　false:直接印刷</param>
        /// <param name="isReduce">印刷用紙に合わせた調整オン オフ</param>
        /// <returns></returns>
        private SectionDocument ReportPrintRequest(System.Drawing.Printing.PageSettings pageSettings, bool isPreview, bool isReduce , int JidoAll, int from, int to)
        {
            //プレビュー用ドキュメント作成

            SectionDocument document = this.PreviewPrint(pageSettings, isReduce, isPreview, JidoAll, from, to);

            // FrmPrintPage calls this through its ReportPrintRequest delegate with its own page
            // settings and student filter. A preview also prepares the viewer document, and the
            // built document is returned either way, possibly null.
            if (isPreview)
            {
                //プレビューを行う場合の処理

                //プレビュー表示用ドキュメントを作成
                this.CreatePreviewViewerDocument(document);
            }

            return document;
        }


        /// <summary>
        /// 印刷処理
        /// </summary>
        private void Printout()
        {
            // The base preview set-up and the class/term label are prepared before the print form
            // reads them.
            GetPreview();

            //帳票判別用
            this._CurrentSettingValues.PrintTestInfo = this.GetClassName + "／" + this.GetGakkiName + "／";

            using (var frmprint = new FrmPrintPage())
            {
                frmprint.QuatetoCache = this._quatetoCache;

                this.PrintCustomInfo.PdfSaveName = this.TitleName;
                frmprint.PrintCustomInfo = this.PrintCustomInfo;
                frmprint.PreviewCloseMode = false;

                // The first document is built with no page settings and JidoAll = 1, so it shows
                // only the current student and ignores `from` and `to`. Later requests come
                // through ReportPrintRequest.
                frmprint.ListMode = false;

                //プレビュー作成
                frmprint.ARDocument = PreviewPrint(null, false, false, 1, 0 ,0); //ページセッティング指定を行わないのでダミー


                // The using block disposes the print form after the modal dialog closes.
                frmprint.ReportPrintRequest += new ReportPrint(this.ReportPrintRequest);

                //印刷ダイアログを出力
                frmprint.MyPrintDialog = this._PrintDialog;

                //モーダルフォームで表示
                frmprint.ShowDialog(this);
            }
        }

        /// <summary>
        /// グリッドの右クリックから表示されるメニューの処理
        /// </summary>
        protected override void ContexMenuOfGrid_ItemClicked(object sender, ToolStripItemClickedEventArgs e)
        {
            try
            {
                // ActiveGrid comes from the base class, so the menu acts on whichever grid is
                // active. A null ActiveGrid does nothing, and unknown item names fall through the
                // switch.
                if (this.ActiveGrid != null)
                {
                    var grid = this.ActiveGrid;
                    switch (e.ClickedItem.Name)
                    {
                        case "copy":
                            this.CopyMultiSelectedCellsOfGrid(grid);
                            break;
                        case "past":
                            this.PastMultiSelectedCellsOfGrid(grid);
                            break;
                        case "del":
                            this.DeleteMultiSelectedCellsOfGrid(grid);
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
                // The menu is hidden in the finally block, so it also closes when an action
                // throws.
                this.GridContextMenuStrip.Hide();    // メニューを閉じる
            }
        }

        #endregion

        /// <summary>
        /// 置換・一括置換用に削る項目を追加実装
        /// </summary>
        /// <param name="colms"></param>
        /// <returns></returns>
        protected override List<UltraGridColumn> GetColmunsFilterSelectedCell(List<UltraGridColumn> colms)
        {
            // Only visible NAIYO columns that are not Disabled are kept. Locked rows are set per
            // cell to ActivateOnly and still pass this column filter, so per-cell checks such as
            // the one in SetCellPastData are what skip them.
            return colms.Where(q => !q.Hidden && q.Key.StartsWith("NAIYO") && (q.CellActivation != Activation.Disabled)).ToList();
        }

        /// <summary>
        /// 置換・一括置換用のセルのペースト処理
        /// </summary>
        /// <param name="row"></param>
        /// <param name="column"></param>
        /// <param name="value"></param>
        protected override void SetCellPastData(UltraGrid grid, int row, UltraGridColumn column, string value)
        {
            var colName = column.Key;
            // The indexer throws if the column key is missing from the row.
            var cell = grid.Rows[row].Cells[colName];

            //非活性なら抜ける
            if (cell.Activation != Activation.AllowEdit) return;

            // Cells that aren't AllowEdit have already returned above. The length message is shown
            // only when IsColumnsSelectedCells(grid, false) is false, and the value is set even
            // when it exceeds the limit, because the check only warns.
            var isMulti = this.IsColumnsSelectedCells(grid, false);
            if (!isMulti)
            {
                this._IsEffectiveGridActiveValue(cell, value, true);
            }

            cell.SetValue(value, true);
        }

        #region 置き換え文章

        /// <summary>
        /// 置き換え実行処理
        /// </summary>
        protected override void OnReplaceTextSetRequest(string beforeText, string afterText)
        {
            var isReplace = false;

            // Replacement needs a single active cell that is not being edited, allows editing and
            // is not under a data lock.
            if (this.ugdRight.ActiveCell != null
               && !this.ugdRight.ActiveCell.IsInEditMode
               && this.ugdRight.ActiveCell.Activation == Activation.AllowEdit
               && !this._IsDataLock)
            {
                // All occurrences in the cell are replaced. For example, "aXbX" with "X" and "Y"
                // becomes "aYbY".
                if (!string.IsNullOrEmpty(beforeText) && this.ugdRight.ActiveCell.Value.ToString().Contains(beforeText))
                {
                    this.ugdRight.ActiveCell.SetValue(this.ugdRight.ActiveCell.Value.ToString().Replace(beforeText, afterText), true);
                    isReplace = true;
                }
                else if (string.IsNullOrEmpty(beforeText) && string.IsNullOrEmpty(this.ugdRight.ActiveCell.Value.ToString()))
                {
                    // An empty search text matches only an empty cell, which is then filled with
                    // the replacement text.
                    this.ugdRight.ActiveCell.SetValue(afterText, true);
                    isReplace = true;
                }
            }
            
            if(!isReplace)
            {
                // The replace window's topmost flag is dropped while the message box shows, then
                // restored.
                this.SetTopMostReplaceTextWindow(false);
                base.ShowInformationMessage(HyokaGaikokugoKatudoYouroku.NOT_REPLACE_MESSAGE);
                this.SetTopMostReplaceTextWindow(true);
            }
        }

        /// <summary>
        /// 全て置き換え実行処理
        /// </summary>
        protected override void OnAllReplaceTextSetRequest(string beforeText, string afterText, ref int replaceCount)
        {
            // Every row and every enabled custom column are visited. replaceCount is passed by ref
            // and only added to, so the caller sets its starting value.
            foreach (var row in this.ugdRight.Rows)
            {
                foreach (var itemData in this._customTypeData.Where(q => q.IS_USE == 1).OrderBy(o => o.ORDERNO).ToList())
                {
                    var customTypeCD = itemData.CUSTOM_TYPE_CD.ToString();
                    var colKey = "NAIYO_CUSTOM_" + customTypeCD;
                    // Locked or non-editable cells are skipped.
                    if (row.Cells[colKey].Activation == Activation.AllowEdit
                       && !this._IsDataLock)
                    {
                        if (!string.IsNullOrEmpty(beforeText) && row.Cells[colKey].Value.ToString().Contains(beforeText))
                        {
                            // The count increases by CountOf's result for the search text in the
                            // cell before it is replaced.
                            replaceCount = replaceCount + row.Cells[colKey].Value.ToString().CountOf( beforeText);
                            row.Cells[colKey].SetValue(row.Cells[colKey].Value.ToString().Replace(beforeText, afterText), true);
                        }
                        else if(string.IsNullOrEmpty(beforeText) && string.IsNullOrEmpty(row.Cells[colKey].Value.ToString()))
                        {
                            // With an empty search text, each empty editable cell is filled and
                            // counts as 1. For example, three such cells add 3.
                            row.Cells[colKey].SetValue(afterText, true);
                            replaceCount = replaceCount + 1;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// 置き換え完了時処理
        /// </summary>
        protected override void ShowAllReplaceResult(int replaceCount)
        {
            this.SetTopMostReplaceTextWindow(false);
            try
            {
                // Zero shows the "nothing replaced" message. Any other count is formatted into
                // REPLACE_COUNT_MESSAGE.
                if (replaceCount == 0)
                {
                    base.ShowInformationMessage(HyokaGaikokugoKatudoYouroku.NOT_REPLACE_MESSAGE);
                }
                else
                {
                    base.ShowInformationMessage(string.Format(HyokaGaikokugoKatudoYouroku.REPLACE_COUNT_MESSAGE, replaceCount));
                }
                this.SetTopMostReplaceTextWindow(true);
            }
            catch(Exception e)
            {
                LoggerWrap.Warning(e.Message, e.StackTrace);
            }
        }

        #endregion

        #region 指定した文例

        /// <summary>
        /// ユーザ文例反映処理
        /// </summary>
        /// <param name="customBunreiData"></param>
        protected override void CustomBunreiPasteRequest(string customBunreiData)
        {
            var grid = this.ugdRight;
            // The term lock check runs before anything else, as in the other insertion commands.
            if (this.CheckIsDataLockOfGakki(true)) return;
            
            if (this.ugdRight.ActiveCell != null
                && this.ugdRight.ActiveCell.Column.Key.StartsWith("NAIYO"))
            {
                // Insertion happens only outside edit mode. _OnTuutiBunreiEvent therefore uses
                // position 0 and puts the sample text at the start. A cell in edit mode, a locked
                // cell or a cell that isn't AllowEdit is left unchanged, with no message and no
                // length check.
                if (!this.ugdRight.ActiveCell.IsInEditMode
                    && this.ugdRight.ActiveCell.Activation == Activation.AllowEdit
                    && !this._IsDataLock)
                {
                    this._OnTuutiBunreiEvent(grid, customBunreiData);
                }
            }
            else
            {
                this.ShowNotifyErrorMessage("入力欄を選択してください。");
            }
        }

        /// <summary>
        /// ユーザ文例全て反映処理
        /// </summary>
        /// <param name="customBunreiData"></param>
        protected override void CustomBunreiAllPasteRequest(string customBunreiData)
        {
            //選択された列の評価内容の先頭にユーザー定義文を挿入する

            if (this.CheckIsDataLockOfGakki(true)) return;
            
            //handlerで入らないことがあったので関数内でもチェック
            if (this.ugdRight.ActiveCell != null && this.ugdRight.ActiveCell.Column.Key.StartsWith("NAIYO"))
            {
                // An active cell that is not selected does nothing. Otherwise the selected cells'
                // columns, filtered by GetColmunsFilterSelectedCell, are processed.
                if (this.ugdRight.ActiveCell.Selected)
                {
                    // Each selected column is applied to every row of the grid, not only to the
                    // selected rows.
                    var columns = this.GetColmunsFilterSelectedCell(this.GetColumnsSelectedCells(this.ugdRight));

                    foreach (var itemCol in columns)
                    {
                        var colKey = itemCol.Key;

                        foreach (var row in this.ugdRight.Rows)
                        {
                            foreach (var itemData in this._customTypeData.Where(q => q.IS_USE == 1).OrderBy(o => o.ORDERNO).ToList())
                            {
                                var customTypeCD = itemData.CUSTOM_TYPE_CD.ToString();
                                var colKeyOfCustom = "NAIYO_CUSTOM_" + customTypeCD;

                                // The inner loop over _customTypeData confirms the column belongs
                                // to an enabled custom item. Only editable, unlocked cells in it
                                // are changed.
                                if (colKey.Equals(colKeyOfCustom) && row.Cells[colKeyOfCustom].Activation == Activation.AllowEdit
                                   && !this._IsDataLock)
                                {
                                    // The sample text is inserted at position 0, before the
                                    // existing text, and no length check follows.
                                    row.Cells[colKeyOfCustom].SetValue(
                                        this.InsertContentToText(0,
                                                                row.Cells[colKeyOfCustom].Value.ToString(),
                                                                customBunreiData),
                                        true);
                                }
                            }
                        }
                    }
                }
            }
            else
            {
                this.ShowNotifyErrorMessage("入力欄を選択してください。");
            }
        }
        #endregion        

        #region コンポーネント デザイナーで生成されたコード

        /// <summary> 
        /// 必要なデザイナー変数です。
        /// </summary>
        private IContainer components = null;

        /// <summary> 
        /// 使用中のリソースをすべてクリーンアップします。
        /// </summary>
        /// <param name="disposing">マネージ リソースが破棄される場合 true、破棄されない場合は false です。</param>
        protected override void Dispose(bool disposing)
        {
            // Designer components are disposed only on an explicit dispose, before the base class
            // disposes the rest.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary> 
        /// デザイナー サポートに必要なメソッドです。このメソッドの内容を 
        /// コード エディターで変更しないでください。
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
        }

        #endregion
    }
}
