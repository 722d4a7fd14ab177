/*
 * Runs a two-grid editing screen. The left grid lists the rows returned by GetGakkiListData, and
 * the right grid shows the editable NAIYO rows that CreateSogoSyokenForGridData builds from the
 * base cache getters. Setup runs in a fixed order: InitialaizeClassControl (control, left navi,
 * right navi), then SetupGrid to build columns and position the grids, then LoadGridData to bind
 * both grids; left navi events rerun part of that chain depending on what changed. Edits set
 * IsEdit, are length-checked against per-column limits read from the custom XML, and are written
 * by SaveData inside a TransactionScope, after which the cache is refreshed. Right navi commands
 * drive printing, Excel output, text replacement, template insertion and copy/paste, and the
 * highlight handlers expect the right grid's row index to address the same row in the left grid.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing.Printing;
using PageSettings = System.Drawing.Printing.PageSettings;
using System.Linq;
using System.Linq.Expressions;
using System.Windows.Forms;
using System.Xml.Linq;
using GrapeCity.ActiveReports;
using GrapeCity.ActiveReports.Document;
using quateto.TsuchihyoInput.Reports;
using Infragistics.Win;
using Infragistics.Win.UltraWinGrid;
using zaltaZo;
using zaltaZo.Data.Constants;
using zaltaZo.Data.Entities;
using zaltaZo.Data.Enums;
using quateto.TsuchihyoInput.Controls.Main.Navi;
using quateto.TsuchihyoInput.Logics;
using zaltaZo.Common.Extensions;
using zaltaZo.Common.Utils;
using quateto.Common.Controls.Main;
using quateto.Common.Controls.Main.Navi;
using quateto.Common.Forms;
using quateto.Common.Misc;
using zaltaZo.Data.Models;
using Visibility = System.Windows.Visibility;

namespace quateto.TsuchihyoInput.Controls.Main.Sub
{
    /// <summary>
    /// 総合所見(個人)コントロール(HyokaSogoSyokenJido.cs)
    /// </summary>
    public class HyokaSogoSyokenJido : SubHasGridBase
    {
        /// <summary>画面タイトル</summary>
        private const string ___TITLE = "総合所見(個人)";

        /// <summary>置換対象が0件時のメッセージ</summary>
        private const string NOT_REPLACE_MESSAGE = "置換対象がありませんでした。";

        /// <summary>置換件数表示のメッセージ</summary>
        private const string REPLACE_COUNT_MESSAGE = "{0}件の置換を行いました。";

        /// <summary>探求テストの種別コード</summary>
        private const int ___TEST_OTHER_CD = 1;

        /// <summary>「列ヘッダ名称_行番号」の形式時の区切り文字「_」</summary>
        private const char ___INDEX_DELIMITER = '_';

        /// <summary>左グリッドの初期幅</summary>
        private const int ___LEFT_GRID_WIDTH = 152;

        /// <summary>グリッドの左位置</summary>
        private const int ___GRID_LEFT_POSITION = 0 + 4;

        /// <summary>グリッドの上位置</summary>
        private const int ___GRID_TOP_POSITION = 0;

        /// <summary>左グリッドと右グリッドの間のスペースの調整値</summary>
        private const int ___LEFT_RIGHT_SPACE_OFFSET = 0 - 2;

        /// <summary>グリッドの右側のスペースの調整値</summary>
        private const int ___RIGHT_SPACE_OFFSET = 0 + 4;

        /// <summary>グリッドの下側のスペースの調整値</summary>
        private const int ___BOTTOM_SPACE_OFFSET = 1;

        /// <summary>探求テストとして扱われる種別コード</summary>
        private const int ___TASSEI_TEST_TYPE = 22;

        /// <summary>最大入力文字数（下限値）</summary>
        private const int ___INPUT_MAX_LENGTH = 400;

        /// <summary>右ナビパネル</summary>
        Navi.RightNaviHyoka _rightNavi;

        /// <summary>総合所見カスタムXMLデータ</summary>
        private XElement _customConfigXML;

        /// <summary>種目名等マスタのバリデート用情報</summary>
        private List<ValidateData> _validateData;

        /// <summary>コンポーネント</summary>
        private System.ComponentModel.IContainer components;

        /// <summary>総合所見親データ</summary>
        private DataTable _dtSogoSyoken { get; set; }

        /// <summary>印刷用情報テーブル</summary>
        private DataTable _dtSogoSyokenForPrint { get; set; }

        /// <summary>総合所見ロジック</summary>
        private HyokaSogoSyokenJidoLogic HyokaSogoSyokenJidoLogic = 
            new HyokaSogoSyokenJidoLogic(zaltaZo.Data.Enums.BLCLSID.HyokaSogoSyokenJidoLogic);
        
        /// <summary>
        /// コンストラクタ
        /// </summary>
        /// <param name="uctlLeftNavi">左ナビ</param>
        /// <param name="uctlRightNavi">右ナビ</param>
        public HyokaSogoSyokenJido(LeftNavi uctlLeftNavi, RightNaviHyoka uctlRightNavi)
        {
            // Creates the components container that Dispose releases; the parameterless
            // constructor below skips this and every event subscription, so only this constructor
            // yields a working screen.
            this.InitializeComponent();

            base._useCacheModeType = zaltaZo.Data.Enums.CACHE_MODE_TYPE.TSUCHIHYO;

            base._GridCellClickAction = CellClickAction.Default;
            this.IsUnderDevelopmentFunc = false;
            this.TitleName = "総合所見（個別）";

            base._leftNavi = uctlLeftNavi;
            _rightNavi = uctlRightNavi;
            // The page code 508 matches the string "508" passed to GetCustomReportSettingXML in
            // InitializeControl, so the two should be changed together.
            _rightNavi.subPageCode = 508;

            base.SetIsUsePastMultiLineMode(true);//複数行貼付対応 

            // The menu starts empty; InitializeRightNavi fills it through CreateContexMenuOfGrid,
            // and ContexMenuOfGrid_ItemClicked hides it after each click.
            this.GridContextMenuStrip = new ContextMenuStrip();

            // A single dialog instance is created here and handed to every FrmPrintPage opened by
            // Printout.
            _PrintDialog = new PrintDialog();

            // These four screen-level events route resize, navi selection and update requests to
            // the handlers below; each is subscribed once, in this constructor.
            this.Resize += new EventHandler(OnResize);
            this.LeftNaviChanged += new EventHandler(OnLeftNaviChanged);
            this.RightNaviChanged += new EventHandler(OnRightNaviChanged);
            this.UpdateData += new EventHandler(OnUpdateData);

            // The left grid only receives scroll and activation handlers; all editing, key and
            // validation handlers are attached to the right grid alone.
            this.ugdLeft.AfterRowRegionScroll += new RowScrollRegionEventHandler(this.ugdLeft_AfterRowRegionScroll);
            this.ugdLeft.AfterCellActivate += new EventHandler(this.ugdLeft_AfterCellActivate);

            // ugd_KeyPress and ugd_KeyDown cast the sender to UltraGrid, so they would also work
            // on another grid, but only the right grid is wired to them.
            this.ugdRight.KeyPress += new KeyPressEventHandler(ugd_KeyPress);
            this.ugdRight.KeyDown += new KeyEventHandler(ugd_KeyDown);
            this.ugdRight.InitializeRow += new InitializeRowEventHandler(ugdRight_InitializeRow);
            this.ugdRight.Enter += new EventHandler(ugdRight_Enter);

            this.ugdRight.AfterRowRegionScroll += new RowScrollRegionEventHandler(this.ugdRight_AfterRowRegionScroll);
            this.ugdRight.AfterCellActivate += new EventHandler(this.ugdRight_AfterCellActivate);

            // AfterCellUpdate marks the screen as edited, while CellChange runs the length check
            // on every keystroke in a NAIYO column.
            this.ugdRight.AfterCellUpdate += new CellEventHandler(ugdRight_AfterCellUpdate);
            this.ugdRight.CellChange += new CellEventHandler(ugdRight_CellChange);
            // This activate/deactivate pair sets and clears the highlight on the NAIYO header and
            // on the matching left-grid row.
            this.ugdRight.BeforeCellActivate += new CancelableCellEventHandler(ugdRight_BeforeCellActivate);
            this.ugdRight.BeforeCellDeactivate += new CancelEventHandler(ugdRight_BeforeCellDeactivate);
            this.ugdRight.MouseDown += DoMouseDown_ContextMenuStrip;
            this.ugdRight.DoubleClickCell += DoDoubleClickCell_EnterEditMode;
        }

        /// <summary>
        /// コンストラクタ
        /// </summary>
        public HyokaSogoSyokenJido()
        {
        }

        /// <summary>
        /// 初期化処理を行います
        /// </summary>
        public override void InitializeControl()
        {
            try
            {
                // The grids are placed by hand in pnlSubBody by SetupGrid and OnResize, so this
                // panel is not part of the layout.
                this.pnlSubControl.Visible = false;

                // Docking is turned off because docked controls have their bounds set by the
                // container, which would override the Left/Top/Width/Height values assigned in
                // SetupGrid and OnResize.
                this.ugdLeft.Dock = this.ugdRight.Dock = DockStyle.None;
                // InitializeRightNavi reads InterruptMode to decide whether the Return button is
                // shown; because InitialaizeClassControl calls this method first, that path always
                // leaves the button hidden.
                this.InterruptMode = false;

                //// 表題情報項目の指定
                this._TitleInfoItems = new int[] {
                    1,//クラス
                    5,//学期
                };

                // 追加情報の更新
                this.SetCurrentSettingValues();

                // This is set after SetCurrentSettingValues. OnLeftNaviChanged also calls
                // SetCurrentSettingValues, but only the class-change branch reapplies this value,
                // through InitialaizeClassControl.
                this._CurrentSettingValues.BunreiUserType = zaltaZo.Data.Enums.BUNREI_USE_TYPE.SOGO_SYOKEN;

                this.UpdateTitle(this.TitleName, this.MakeTitleInfo(this._TitleInfoItems));
                // The lock symbol comes from the DataLock field of the settings just refreshed
                // above.
                this.UpdateDataLockSymbol(this.HyokaSogoSyokenJidoLogic.GetDataLockList(this._CurrentSettingValues.DataLock));

                //総合所見カスタムデータ取得
                this._customConfigXML = this.HyokaSogoSyokenJidoLogic.GetCustomReportSettingXML("508", 
                    this._CurrentSettingValues);

                // This must follow the XML load because it is derived from _customConfigXML.
                // _IsEffectiveGridActiveValue looks up each column key in this list and falls back
                // to ___INPUT_MAX_LENGTH when no record matches.
                this._validateData = this.HyokaSogoSyokenJidoLogic.GetValidateInputLength(this._customConfigXML);

            }
            catch (Exception ex)
            {
                // Failures are logged and shown but not rethrown, so InitialaizeClassControl goes
                // on to the navi setup even if the XML or validation data was not assigned.
                LoggerWrap.Error(ex.Message, ex.StackTrace);
                ShowExceptionMessage(ex);
            }
        }

        /// <summary>
        /// 左ナビを初期化します。
        /// </summary>
        public override void InitializeLeftNavi()
        {
            //(開発者用)機能判定が成功なら、ナビ処理を行う
            if (this.IsUnderDevelopmentFunc == false)
            {
                // suspendMode is on while the selectors are rearranged and is turned off before
                // ResetGakunenOfCurrentClass runs.
                _leftNavi.suspendMode = true;
                _leftNavi.HideTangenListBox = true;

                _leftNavi.InitTangenListBox();
                // Of the selector groups, only class and jido stay visible on this screen;
                // gakunen, kyoka, gakki and tangen are collapsed.
                _leftNavi.grdGakunen.Visibility = Visibility.Collapsed;
                _leftNavi.grdClass.Visibility = Visibility.Visible;
                _leftNavi.grdKyoka.Visibility = Visibility.Collapsed;
                _leftNavi.grdGakki.Visibility = Visibility.Collapsed;
                _leftNavi.grdTangen.Visibility = Visibility.Collapsed;
                _leftNavi.grdJido.Visibility = Visibility.Visible;
                _leftNavi.HasNenkanGakkiListBox(true);
                _leftNavi.suspendMode = false;

                // 左ナビ.初期学年をクラスからセット
                _leftNavi.ResetGakunenOfCurrentClass();
            }
        }

        /// <summary>
        /// 右ナビを初期化します。
        /// </summary>
        public override void InitializeRightNavi()
        {
            // suspendMode surrounds every button and label change down to the reset below; the
            // context menu is built after it is cleared.
            _rightNavi.suspendMode = true;
            _rightNavi.InitializeRightNavi();
            //右ナビボタン＆ラジオ表示状態
            _rightNavi.fncSave.Visibility = Visibility.Visible;
            _rightNavi.fncPrint.Visibility = Visibility.Visible;
            _rightNavi.fncReturn.Visibility = Visibility.Collapsed;
            _rightNavi.fncInputType.Visibility = Visibility.Visible;
            _rightNavi.fncReadBunrei.Visibility = Visibility.Visible;
            _rightNavi.fncReadCustomBunrei.Visibility = Visibility.Visible;
            _rightNavi.fncAddBunreiAll.Visibility = Visibility.Collapsed;//総合所見は一括挿入の対応なし
            _rightNavi.fncAddBunreiSelect.Visibility = Visibility.Collapsed;//総合所見は一括挿入の対応なし
            _rightNavi.fncOutputExcel.Visibility = Visibility.Visible;
            _rightNavi.fncGridControl.Visibility = Visibility.Visible;
            _rightNavi.btnCopyData.Visibility = Visibility.Visible;
            _rightNavi.btnClearData.Visibility = Visibility.Visible;
            _rightNavi.btnFromEmpty.Visibility = Visibility.Visible;
            _rightNavi.btnSmallPastData.Visibility = Visibility.Collapsed;
            _rightNavi.btnReplaceText.Visibility = Visibility.Visible;//置換ﾎﾞﾀﾝ復活対応

            // fncReturn was collapsed above and is shown again only when the screen runs in
            // interrupt mode.
            if (base.InterruptMode == true)
            {
                _rightNavi.fncReturn.Visibility = Visibility.Visible;
            }

            _rightNavi.rbtnInputType_1.Content = "個人別";
            _rightNavi.rbtnInputType_2.Content = "一覧表";
            // The first input type starts checked each time the right navi is initialized.
            _rightNavi.rbtnInputType_1.IsChecked = true;
            _rightNavi.btnCopyData.Content = "コピー";
            // btnClearData is relabeled as paste, which matches OnRightNaviChanged: its CLEAR_DATA
            // command runs a lock check and then a paste instead of a clear.
            _rightNavi.btnClearData.Content = "貼り付け";
            _rightNavi.btnFromEmpty.Content = "元に戻す";

            _rightNavi.suspendMode = false;



            /* ｺﾝﾃｷｽﾄﾒﾆｭｰ設定 START */
            ContextMenuItems[] items = {
                                                  new ContextMenuItems() { NAME = "copy", TEXT = "コピー", IS_USE = true }
                                                  ,new ContextMenuItems() { NAME = "past", TEXT = "貼り付け", IS_USE = true }
                                                  ,new ContextMenuItems() { NAME = "del", TEXT = "削除", IS_USE = true }
                                                 };

            // The item names "copy", "past" and "del" must match the case labels in
            // ContexMenuOfGrid_ItemClicked, or a click does nothing.
            base.CreateContexMenuOfGrid(items.ToList());
            /* ｺﾝﾃｷｽﾄﾒﾆｭｰ設定 END */
        }

        /// <summary>
        /// コントロール、左ナビ、右ナビを初期化します。
        /// </summary>
        public override void InitialaizeClassControl()
        {
            // The three steps run in this order because InitializeControl loads the settings, XML
            // and validation data that the later grid setup relies on.
            try
            {
                //コントロールの初期化処理
                this.InitializeControl();

                //左ナビの初期化処理
                this.InitializeLeftNavi();

                //右ナビの初期化処理
                this.InitializeRightNavi();
            }
            catch (Exception ex)
            {
                // This catch only sees exceptions from the navi steps, since InitializeControl
                // handles its own.
                LoggerWrap.Error(ex.Message, ex.StackTrace);
                ShowExceptionMessage(ex);
            }
        }

        /// <summary>
        /// 表示情報を取得および設定
        /// </summary>
        protected override void InitializeLoadData()
        {
        }

        /// <summary>
        /// データ読込前の画面要素の操作を行う
        /// </summary>
        protected override void PreLoadData()
        {
        }

        /// <summary>
        /// グリッド表示情報を初期化します
        /// </summary>
        protected void InitializeGridData()
        {
        }

        /// <summary>
        /// フォームで使用されているグリッドを格納した配列を返します。
        /// </summary>
        /// <returns>配列</returns>
        protected override UltraGrid[] FormGrids { get { return new UltraGrid[]{ ugdLeft, ugdRight }; } }

        /// <summary>
        /// グリッドの設定を行います。
        /// </summary>
        protected override void SetupGrid()
        {
            // The base setup runs first; both data sources are then cleared so the band columns
            // can be rebuilt from scratch below.
            base.SetupGrid();

            // 表示クリア
            this.ugdLeft.DataSource = null;
            this.ugdRight.DataSource = null;

            // グリッドカラムスケール情報取得及び設定
            this.HyokaSogoSyokenJidoLogic.SetScaleOfGrid(this._CurrentSettingValues);

            #region 左グリッド(児童一覧)
            // Both grids use only band 0, so they are flat lists without child bands.
            UltraGridBand ulbLef = this.ugdLeft.DisplayLayout.Bands[0];

            #region 行レイアウト設定
            ulbLef.RowLayoutStyle = RowLayoutStyle.ColumnLayout; // 行レイアウト設定
            #endregion

            // Columns come from the logic and the custom XML, and the grid width is taken
            // afterwards from the resolved card width plus 2; for example, a resolved width of 150
            // gives a 152-pixel left grid.
            this.HyokaSogoSyokenJidoLogic.AddDataColumnLeft(ulbLef, null, false,false,this._customConfigXML);
            this._ugdLefWidth = ulbLef.CardWidthResolved + 2;

            this.ugdLeft.DisplayLayout.Scrollbars = Scrollbars.Default;
            this.ugdLeft.DisplayLayout.EmptyRowSettings.ShowEmptyRows = true;

            this.ugdLeft.Left = ___GRID_LEFT_POSITION;                            // グリッド左位置
            this.ugdLeft.Top = ___GRID_TOP_POSITION;                              // グリッド上位置
            // The bottom offset leaves one pixel of the panel free; for example, a 600-pixel
            // pnlSubBody gives a 599-pixel grid.
            this.ugdLeft.Height = this.pnlSubBody.Height - ___BOTTOM_SPACE_OFFSET; // グリッド高さ
            this.ugdLeft.Width = this._ugdLefWidth;                               // グリッド幅

            #endregion

            #region 右グリッド(総合所見)
            UltraGridBand ulbRight = this.ugdRight.DisplayLayout.Bands[0];

            #region 行レイアウト設定
            ulbRight.RowLayoutStyle = RowLayoutStyle.ColumnLayout; // 行レイアウト設定
            #endregion

            // The right grid's columns come from the same custom XML as the left grid, so both
            // match the XML loaded in InitializeControl.
            this.HyokaSogoSyokenJidoLogic.AddDataColumnRight(ulbRight, null, false, false,this._customConfigXML);

            // Cell tooltips are on so text that overflows a cell can be read without entering it.
            this.ugdRight.DisplayLayout.Override.TipStyleCell = TipStyle.Show;
            this.ugdRight.DisplayLayout.EmptyRowSettings.ShowEmptyRows = true;
            this.ugdRight.Top = this.ugdLeft.Top;
            // With the constants (left 4, space -2, right 4) and a 152-pixel left grid, Left = 4 +
            // 152 - 2 = 154; the right grid slightly overlaps the left grid's edge.
            this.ugdRight.Left = ___GRID_LEFT_POSITION + this.ugdLeft.Width + ___LEFT_RIGHT_SPACE_OFFSET;
            // Continuing the example with a 1000-pixel panel: Width = 1000 - (152 + 4 - 2) - 4 =
            // 842, so the right edge lands at 996. OnResize repeats this formula and must be kept
            // in step.
            this.ugdRight.Width = this.pnlSubBody.Width - (this.ugdLeft.Width + ___GRID_LEFT_POSITION + ___LEFT_RIGHT_SPACE_OFFSET) - ___RIGHT_SPACE_OFFSET;
            this.ugdRight.Height = this.ugdLeft.Height;
            this.ugdRight.DisplayLayout.Override.CellDisplayStyle = CellDisplayStyle.FullEditorDisplay;

            // Extended cell selection lets the multi-cell copy, paste and delete helpers act on
            // several cells at once.
            this.SetupDisplayLayoutCellSelectMode(this.ugdRight, CellClickAction.CellSelect, SelectType.Extended);

            #endregion
        }

        /// <summary>
        /// グリッドへの表示情報を取得
        /// </summary>
        protected override bool LoadGridData()
        {
            // The left list and the right table are built separately, so the rows match by index
            // only if both queries return rows in the same order.
            try
            {
                //左グリッドに児童一覧を取得
                this.ugdLeft.DataSource = new BindingSource(
                    this.HyokaSogoSyokenJidoLogic.GetGakkiListData(this._CurrentSettingValues),null);

                //総合所見データ取得
                this._dtSogoSyoken = this.HyokaSogoSyokenJidoLogic.CreateSogoSyokenForGridData(base.GetCacheOfSogoSyokenData,
                                                                                                base.GetCacheOfJidoData,
                                                                                                this._CurrentSettingValues, false);
                //総合所見データを右グリッドに表示
                this.ugdRight.DataSource = new BindingSource(this._dtSogoSyoken, null);
                base.SetGridHyphenation(this.ugdRight);
            }
            catch (Exception ex)
            { 
                LoggerWrap.Error(ex.Message, ex.StackTrace);
                // The error is wrapped and rethrown, so callers such as OnLeftNaviChanged, which
                // do not catch, let it propagate; this method never returns false.
                throw new ApplicationException("総合所見グリッドデータの初期化に失敗しました。", ex); 
            }
            return true;
        }

        /// <summary>
        /// Builds a separate table with the print flag set to true from the same cache getters as
        /// LoadGridData, so the print uses cache data rather than the grid. On failure it only logs
        /// a warning, and _dtSogoSyokenForPrint keeps its earlier value, which is still null before
        /// the first successful load.
        /// </summary>
        private void PrintLoadData()
        {
            try
            {
                //総合所見データ取得
                this._dtSogoSyokenForPrint = this.HyokaSogoSyokenJidoLogic.CreateSogoSyokenForGridData(base.GetCacheOfSogoSyokenData,
                                                                                                        base.GetCacheOfJidoData,
                                                                                                        this._CurrentSettingValues, true);
            }
            catch (Exception ex)
            { 
                LoggerWrap.Warning(ex.Message, ex.StackTrace);
            }
        }

        /// <summary>
        /// データを保存します。
        /// </summary>
        /// <returns>true:正常終了 false:異常終了</returns>
        protected override bool SaveData()
        {
            // Delegates to the overload below with messageDisp set to true.
            return this.SaveData(true);
        }

        /// <summary>
        /// データを保存します。
        /// </summary>
        /// <param name="messageDisp">問合せ画面の表示できた場合:true 表示しない場合:false</param>
        /// <returns>true:正常終了 false:異常終了</returns>
        protected override bool SaveData(bool messageDisp)
        {
            bool isReturn = false;
          
            try
            {
                //保存処理前に各グリッドの操作を終了させる 
                this.PreSaveData();
                // The active cells and selection are cleared before the table is written, so no
                // cell is left active or selected during the save.
                this.PreSave();

                //トランザクション開始
                using (System.Transactions.TransactionScope tran = new System.Transactions.TransactionScope())
                {
                    // DB接続処理
                    this._dcOfTsuchi.Connect(false);

                    // DB更新
                    zaltaZo.Data.Enums.ResultEnumStatus resultCode = this.HyokaSogoSyokenJidoLogic.SetSogoSyokenData(this._dcOfTsuchi,
                                                                                                                             this._dtSogoSyoken,
                                                                                                                             this._CurrentSettingValues);
                    // Only a success status commits; any other status leaves the using block
                    // without doCommit and shows the status message, if it has one.
                    if (resultCode == zaltaZo.Data.Enums.ResultEnumStatus.ProcessingSuccess)
                    {
                        // The length check below runs after the commit, so it cannot block the
                        // save; it only chooses which notice to show.
                        this.doCommit(tran, false);

                        string outMsg = string.Empty;
                        // Passing false suppresses the per-cell error message; when a cell exceeds
                        // its limit, the text returned in outMsg is appended to the success notice
                        // instead.
                        if (this._ValidateSaveData(false, ref outMsg))
                        {
                            this.ShowNotifyInformationMessage("正常に登録しました");
                        }
                        else
                        {
                            // If the check failed but produced no message, no notice is shown at
                            // all, although the data has already been committed.
                            if (!string.IsNullOrEmpty(outMsg))
                            {
                                outMsg = String.Format("正常に登録しました\r\n{0}", outMsg);
                                this.ShowNotifyInformationMessage(outMsg);
                            }
                        }

                        isReturn = true;
                        // _ValidateSaveData just set IsValidate to its own result in its finally
                        // block; this line then sets it to true after every successful save.
                        this._quatetoCache.IsValidate = true;
                    }
                    else
                    {
                        if (!string.IsNullOrEmpty(resultCode.Message))
                        {
                            this.ShowNotifyErrorMessage(resultCode.Message);
                        }
                    }
                }

                #region キャッシュ更新
                // The cache is reloaded after the transaction scope ends but before the finally
                // block disconnects, so _dcOfTsuchi is still connected for the reload.
                if (isReturn)
                {
                    int classCd = this._CurrentSettingValues.ClassCd;
                    _quatetoCache.AppRecodeData.SogoSyokenData = this.HyokaSogoSyokenJidoLogic.GetCaheDataByClassOfSogoSyoken(_dcOfTsuchi,classCd);
                }
                #endregion
            }
            catch(Exception ex)
            {
                LoggerWrap.Warning(ex.Message, ex.StackTrace);
                // Exceptions are shown to the user and the method returns false, because isReturn
                // is set to true only after the commit.
                ShowExceptionMessage(ex);
            }
            finally
            {
                // Setting this flag makes the next ugdRight_Enter skip jumping to the first cell,
                // so focus returning after a save keeps its position; the connection is closed on
                // every path, including when Connect fails.
                this._isInvalidResetOfActiveCell = true;
                this._dcOfTsuchi.DisConnect();
            }

            return isReturn;
        }

        /// <summary>
        /// データ保存前の後始末を行います。
        /// </summary>
        public void PreSave()
        {
            // Clearing the ActiveCell on both grids and the right grid's selection leaves nothing
            // active before saving; failures are only logged, so the save still goes ahead.
            try
            {
                //ActiveCellとセル選択状態を解除してから保存する。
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
        /// テキストが書き換えられているかどうかの確認を行います。
        /// </summary>
        public override bool Validate()
        {
            try
            {
                // With nothing edited, this returns true without any prompt. Before asking, it
                // closes the template, replace and custom-template windows.
                if (IsEdit)
                {
                    base.CloseTuutiBunreiWindow();
                    base.CloseReplaceTextWindow();
                    base.CloseInsertCustomBunreiWindow();
                    if (base.ShowYesNoMessage("データが変更されております。保存しますか？"))
                    {
                        // SaveData(false) sets IsValidate to true on success, so only a failed
                        // save needs to record false here; the method still returns true in both
                        // cases.
                        if (!this.SaveData(false))
                        {
                            _quatetoCache.IsValidate = false;
                        }
                    }
                    else
                    {
                        // Declining discards the pending state: the cache is marked valid and
                        // IsEdit is cleared without reloading the grid.
                        _quatetoCache.IsValidate = true;
                        IsEdit = false;
                    }
                }
                return true;
            }
            catch (Exception ex)
            {
                LoggerWrap.Error(ex.Message, ex.StackTrace);
                // The exception is logged and rethrown unchanged to the caller.
                throw;
            }
        }

        /// <summary>
        /// 登録前ﾁｪｯｸ処理：各欄が最大文字数を超えていないかを確認します。
        /// </summary>
        /// <returns></returns>
        private bool _ValidateSaveData()
        {
            string outMsg = string.Empty;
            // The parameterless form shows the error message for the first cell that fails.
            return _ValidateSaveData(true,ref outMsg);
        }

        /// <summary>
        /// 登録前ﾁｪｯｸ処理：各欄が最大文字数を超えていないかを確認します。
        /// </summary>
        /// <param name="isShowMsg"></param>
        /// <returns>登録可：true、 登録不可：false</returns>
        private bool _ValidateSaveData(bool isShowMsg, ref string outMsg)
        {
            bool isReturn = true;

            try
            {
                UltraGrid ultraGrid = this.ugdRight;
                UltraGridCell gridCell;
                // Rows are checked in grid order, and the loop stops at the first NAIYO cell over
                // its limit, so at most one message is produced.
                foreach (UltraGridRow row in ultraGrid.Rows)
                {
                    gridCell = row.Cells["NAIYO"];

                    // If a cell's Value is null, ToString throws; that exception is wrapped in the
                    // ApplicationException below.
                    if (!this._IsEffectiveGridActiveValue(gridCell, gridCell.Value.ToString(), isShowMsg, ref outMsg))
                    {
                        if (!gridCell.Column.Hidden)
                        {
                            // _IsEffectiveGridActiveValue has already activated the failing cell,
                            // so EnterEditMode and SelectAll act on that cell, and only when its
                            // column is visible.
                            ultraGrid.PerformAction(UltraGridAction.EnterEditMode);
                            gridCell.SelectAll();
                        }
                        isReturn = false;
                        break;
                    }
                }
            }
            catch (Exception ex)
            {
                LoggerWrap.Error(ex.Message, ex.StackTrace);
                throw new ApplicationException("登録前ﾁｪｯｸで例外が発生しました。" ,ex);
            }
            finally
            {
                // The result is stored in the cache even when an exception escapes; in that case
                // isReturn is still true, because it only turns false just before the loop breaks.
                _quatetoCache.IsValidate = isReturn;
            }


            return isReturn;
        }

        /// <summary>
        /// 入力値が最大文字数を超えていないかをﾁｪｯｸ
        /// </summary>
        /// <param name="cell"></param>
        /// <param name="targetValue"></param>
        /// <param name="isShowMsg"></param>
        /// <returns></returns>
        private bool _IsEffectiveGridActiveValue(UltraGridCell cell, string targetValue, bool isShowMsg)
        {
            string outMsg = string.Empty;
            // Callers that use this overload discard the message text, so it matters only when
            // isShowMsg is true.
            return _IsEffectiveGridActiveValue(cell, targetValue, isShowMsg, ref outMsg);
        }

        /// <summary>
        /// 各欄選択し最大文字数より多いかをﾁｪｯｸ
        /// </summary>
        /// <param name="cell"></param>
        /// <param name="targetValue"></param>
        /// <param name="isShowMsg"></param>
        /// <returns></returns>
        private bool _IsEffectiveGridActiveValue(UltraGridCell cell, string targetValue, bool isShowMsg ,ref string outMsg)
        {
            bool isReturn = true;
            try
            {
                //登録前チェック用　入力許可時のみチェック
                if (cell.Activation == Activation.AllowEdit)
                {
                    // Cells that are not AllowEdit, such as those locked by
                    // ugdRight_InitializeRow, skip the check and count as valid.
                    string columKey = cell.Column.Key;
                    var rec = this.HyokaSogoSyokenJidoLogic.GetValidateValue(this._validateData, columKey);
                    // A matching record's VALUE sets the limit, and the constant 400 is the
                    // default. If VALUE is not an integer, int.Parse throws, the catch below logs
                    // a warning, and the cell is treated as valid.
                    int maxInputLength = rec != null ? int.Parse(rec.VALUE) : ___INPUT_MAX_LENGTH;                    

                    //TMP_区分別設定_1
                    if (!base.CheckByteLength(targetValue.Trim(), maxInputLength))
                    {
                        cell.Activate();
                        String caption = rec != null ? rec.CAPTION : cell.Column.Header.Caption;
                        // The limit is shown halved as a full-width character count; for example,
                        // the default 400 appears as 200. The text is trimmed first, so leading
                        // and trailing spaces do not count.
                        string msg = String.Format("「{0}」の入力文字数が制限をこえました\n最大{1}文字（全角）までにしてください", caption, maxInputLength/2);                        
                        // outMsg is filled even when the message is not shown, which lets SaveData
                        // append it to the success notice.
                        outMsg = msg;
                        if (isShowMsg)
                        {
                            this.ShowNotifyErrorMessage(msg);
                        }
                        isReturn = false;
                        return isReturn;
                    }
                }
            }
            catch (Exception ex)
            {
                LoggerWrap.Warning(ex.Message, ex.StackTrace);
            }
            
            
            
            return isReturn;
        }

        /// <summary>
        /// サブパネルのサイズが変更された時の処理を行います。
        /// </summary>
        /// <param name="sender">イベントの送出元</param>
        /// <param name="e">送出元から渡された引数</param>
        protected override void OnResize(object sender, EventArgs e)
        {
            // Recomputes the same geometry as SetupGrid; the left width comes from _ugdLefWidth,
            // which SetupGrid last derived from the column layout.
            this.ugdLeft.Height = this.pnlSubBody.Height - ___BOTTOM_SPACE_OFFSET;
            this.ugdLeft.Width = this._ugdLefWidth;  //隊員障害_スクロール対応
            this.ugdRight.Left = ___GRID_LEFT_POSITION + this.ugdLeft.Width + ___LEFT_RIGHT_SPACE_OFFSET;
            this.ugdRight.Width = this.pnlSubBody.Width - (this.ugdLeft.Width +
                ___GRID_LEFT_POSITION + ___LEFT_RIGHT_SPACE_OFFSET) - ___RIGHT_SPACE_OFFSET;
            this.ugdRight.Height = this.ugdLeft.Height;
        }


        /// <summary>
        /// データ更新要求があったときの処理を行います。
        /// </summary>
        /// <param name="sender">イベントの送出元</param>
        /// <param name="e">送出元から渡された引数</param>
        private void OnUpdateData(object sender, EventArgs e)
        {
            // The three helper windows are closed before any prompt, so none of them stays open
            // over the save dialog.
            base.CloseTuutiBunreiWindow();
            base.CloseReplaceTextWindow();
            base.CloseInsertCustomBunreiWindow();

            //TMP_区分別入力有効無効_1
            if (!this.IsNotEntryJido())
            {
                if (this.IsEdit)
                {
                    if (this.ShowYesNoMessage("表示されている総合所見の設定を登録しますか？"))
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
        /// 左ナビの選択が変更された時の処理を行います。
        /// </summary>
        /// <param name="sender">イベントの送出元</param>
        /// <param name="e">送出元から渡された引数</param>
        private void OnLeftNaviChanged(object sender, EventArgs e)
        {
            // While IsUnderDevelopmentFunc is true, the reload is skipped, but the title update
            // and InitializeGridView below still run.
            if (this.IsUnderDevelopmentFunc == false)
            {
                this.SetCurrentSettingValues();
                // The cast assumes the sender always passes NaviEventArgs; any other EventArgs
                // type throws InvalidCastException here.
                NaviEventArgs args = (NaviEventArgs)e;

                switch (args.eventCommand)
                {
                    #region クラス
                    // A class change reruns the full initialization, which reloads the custom XML
                    // and validation limits, before rebuilding the columns and data.
                    case (int)LEFTNAVI_EVENT_TYPE.CLASS_CHANGE:
                        // クラスが変更された。
                        this.InitialaizeClassControl();
                        this.InitializeLoadData();
                        this.SetupGrid();
                        this.LoadGridData();
                        break;

                    #endregion

                    #region 学期
                    // A gakki change keeps the XML and navi state but rebuilds the columns and
                    // reloads the data.
                    case (int)LEFTNAVI_EVENT_TYPE.GAKKI_CHANGE:
                        // 学期が変更された。
                        this.InitializeLoadData();
                        this.SetupGrid();
                        this.LoadGridData();
                        break;
                    #endregion

                    #region 児童
                    // A jido change reloads data into the existing columns without calling
                    // SetupGrid; errors from LoadGridData propagate out of this handler.
                    case (int)LEFTNAVI_EVENT_TYPE.JIDO_CHANGE:
                        // 児童が変更された。
                        this.LoadGridData();
                        break;
                    #endregion

                }
            }

            // 表題の情報を更新
            this.UpdateTitle(this.TitleName, this.MakeTitleInfo(this._TitleInfoItems));
            this.InitializeGridView();
        }

        /// <summary>
        /// 右ナビでボタンがクリックされたときの処理を行います
        /// </summary>
        /// <param name="sender">イベントの送出元</param>
        /// <param name="e">送出元から渡された引数</param>
        private void OnRightNaviChanged(object sender, EventArgs e)
        {
            #region 右ナビの活用を反映
            //右ナビ「文例読込」ﾎﾞﾀﾝからのｲﾍﾞﾝﾄは呼出フォームを開く
            if (((quateto.Common.Controls.Main.SubBase.NaviEventArgs)e).eventCommand == (int)RIGHTNAVI_COMMON_EVENT_TYPE.TUUTI_BUNREI)
            {
                base.CloseReplaceTextWindow();
                base.CloseInsertCustomBunreiWindow();
                base.ShowTuutiBunreiWindow(this._CurrentSettingValues);
            }

            // Each command is tested with its own if, and none returns early except inside the
            // print and clear branches, so exactly one branch acts per event.
            if (((quateto.Common.Controls.Main.SubBase.NaviEventArgs)e).eventCommand == (int)RIGHTNAVI_COMMON_EVENT_TYPE.PRINT)
            {
                base.CloseTuutiBunreiWindow();
                base.CloseReplaceTextWindow();
                base.CloseInsertCustomBunreiWindow();

                //TMP_区分別入力有効無効_1
                if (!this.IsNotEntryJido())
                {
                    // Printing goes ahead if the user declines to save and stops only when an
                    // attempted save fails; the printed data comes from PrintLoadData, not from
                    // the grid.
                    if (this.IsEdit)
                    {
                        if (this.ShowYesNoMessage("データが変更されております。保存しますか？"))
                        {
                            if (!this.SaveData(false))
                            {
                                return;
                            }
                        }
                    }
                    this.PrintLoadData();
                    // PrintLoadData must run first because Printout and PreviewPrint read
                    // _dtSogoSyokenForPrint.
                    this.Printout();
                }
            }
            
            // 以下は処理
            if (this.ugdRight.ActiveCell != null)
            {
                // 貼付
                if (((quateto.Common.Controls.Main.SubBase.NaviEventArgs)e).eventCommand == (int)RIGHTNAVI_COMMON_EVENT_TYPE.PAST_DATA)
                {
                    // The paste, copy, clear and redo commands run only while the right grid has
                    // an active cell; otherwise they do nothing.
                    this.PastMultiSelectedCellsOfGrid(this.ugdRight, null);
                }
                if (((quateto.Common.Controls.Main.SubBase.NaviEventArgs)e).eventCommand == (int)RIGHTNAVI_COMMON_EVENT_TYPE.COPY_DATA)
                {
                    if (this.ugdRight.ActiveCell != null)
                        this.CopyMultiSelectedCellsOfGrid(this.ugdRight);
                }
                if (((quateto.Common.Controls.Main.SubBase.NaviEventArgs)e).eventCommand == (int)RIGHTNAVI_COMMON_EVENT_TYPE.CLEAR_DATA)
                {
                    // GAKKI_CD is read as text from the active row and parsed, so a non-numeric
                    // value throws FormatException; a locked gakki cancels the paste.
                    string gakkiCd = this.ugdRight.ActiveRow.Cells["GAKKI_CD"].Text;
                    if (base.CheckIsDataLockOfGakki(int.Parse(gakkiCd), true))
                    {
                        return;
                    }
                    //共通クリア機能無しとして、貼り付け
                    this.PastMultiSelectedCellsOfGrid(this.ugdRight, null);
                }
                // This command runs the grid's Redo action instead of a clipboard operation.
                if (((quateto.Common.Controls.Main.SubBase.NaviEventArgs)e).eventCommand == (int)RIGHTNAVI_COMMON_EVENT_TYPE.TO_CLIPBOARD)
                {
                    //ctrl+Y
                    this.ugdRight.PerformAction(UltraGridAction.Redo);
                }
            }
            
            if (((quateto.Common.Controls.Main.SubBase.NaviEventArgs)e).eventCommand == (int)RIGHTNAVI_COMMON_EVENT_TYPE.EXCEL)
            {
                base.CloseTuutiBunreiWindow();
                base.CloseReplaceTextWindow();
                base.CloseInsertCustomBunreiWindow();

                //TMP_区分別入力有効無効_1
                if (!this.IsNotEntryJido())
                {
                    // Excel output is skipped when IsNotEntryJido returns true, and no save prompt
                    // is shown first.
                    this.ExcelOutPut();
                }
            }
            if (((quateto.Common.Controls.Main.SubBase.NaviEventArgs)e).eventCommand == (int)RIGHTNAVI_COMMON_EVENT_TYPE.REPLACE_TEXT)
            {
                base.CloseTuutiBunreiWindow();
                base.CloseInsertCustomBunreiWindow();
                base.ShowReplaceTextWindow();
            }
            if (((quateto.Common.Controls.Main.SubBase.NaviEventArgs)e).eventCommand == (int)RIGHTNAVI_COMMON_EVENT_TYPE.TUUTI_CUSTOM_BUNREI)
            {
                base.CloseTuutiBunreiWindow();
                base.CloseReplaceTextWindow();
                // The custom template window is opened for the current gakunen code in the
                // settings.
                base.ShowInsertCustomBunreiWindow(this._CurrentSettingValues.GakunenCd);//学年向け種目文例
            }            
            #endregion
        }

        /// <summary>
        /// グリッド行初期化時の処理を行います。
        /// </summary>
        /// <param name="sender">イベントの送出元</param>
        /// <param name="e">送出元から渡された引数</param>
        private void ugdRight_InitializeRow(object sender, InitializeRowEventArgs e)
        {
            // The lock is applied only on the first initialization of each row, not on
            // reinitialization; if a row's gakki is locked, its NAIYO cells become NoEdit, which
            // also removes them from the length checks, replace and paste, since those act only on
            // AllowEdit cells.
            if (!e.ReInitialize)
            {
                //右グリッドから学期情報を取得
                int gakkiCd = int.Parse(e.Row.Cells["GAKKI_CD"].Value.ToString());

                // 学期ﾃﾞｰﾀﾛｯｸﾁｪｯｸ
                if (this.HyokaSogoSyokenJidoLogic.IsDataLockOfGakki(this._CurrentSettingValues, gakkiCd))
                {
                    // データロックされている
                    foreach (UltraGridCell cell in e.Row.Cells)
                    {
                        //置換ﾎﾞﾀﾝ復活対応
                        if (!cell.Column.Key.StartsWith("HEAD") && cell.Column.Key.Contains("NAIYO"))
                        {
                            // 変更不可
                            cell.Activation = Activation.NoEdit;
                            // データロック色
                            cell.Appearance.BackColor = zaltaZo.Data.Constants.Constants.DATALOCK_COLOR;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// グリッドにフォーカスが設定されたときの処理を行います
        /// </summary>
        /// <param name="sender">イベントの送出元</param>
        /// <param name="e">送出元から渡された引数</param>
        private void ugdRight_Enter(object sender, EventArgs e)
        {
            try
            {
                UltraGrid ultraGrid = this.ugdRight;//成績グリッド

                // After a save sets the flag, the first Enter leaves the current cell as it is;
                // the finally block clears the flag on every path, including this early return.
                if (this._isInvalidResetOfActiveCell)
                {
                    // ActiveCell 再設定閾値が有効になっている場合は、何もせず閾値を無効にし、処理を終了させる
                    return;
                }

                //ActiveCellがセットされていない場合、先頭のセルをActiveCellにする
                if (0 < ultraGrid.Rows.Count && ultraGrid.ActiveCell == null)
                {
                    // The first cell of the first row is used whatever its column, so it may not
                    // be a NAIYO cell.
                    ultraGrid.ActiveCell = ultraGrid.Rows[0].Cells[0];
                }
            }
            catch (Exception ex)
            {
                LoggerWrap.Error(ex.Message, ex.StackTrace);
            }
            finally
            {
                // 次回も操作できている事前提で、閾値を無効にしておく
                this._isInvalidResetOfActiveCell = false;
            }
        }

        /// <summary>
        /// グリッドでキーが押されたときの処理を行います。
        /// </summary>
        /// <param name="sender">イベントの送出元</param>
        /// <param name="e">送出元から渡された引数</param>
        private void ugd_KeyPress(object sender, KeyPressEventArgs e)
        {
            UltraGrid ug_ = (UltraGrid)sender;

            // Keys are ignored when the grid has no active cell.
            if (ug_.ActiveCell == null) return;

            if (e.KeyChar == (char)(Keys.Return))
            {
                try
                {
                    //入力中は通常のEnter機能
                    if (!ug_.ActiveCell.IsInEditMode)
                    {
                        // Outside edit mode, Enter moves to the next cell according to the
                        // CursorMove setting; inside edit mode it only checks the length and shows
                        // a message without leaving the cell.
                        this._MoveCursor();
                    }
                    else
                    {
                        //Enterでの最大文字数校正
                        string targetValue = ug_.ActiveCell.Text;
                        this._IsEffectiveGridActiveValue(ug_.ActiveCell, targetValue, true);
                    }

                }
                catch (Exception ex)
                {
                    LoggerWrap.Warning(ex.Message, ex.StackTrace);
                }
            }
            else
            {
                // Any other key can start editing, subject to the base class's check on the key
                // and grid.
                if (base.IsKeyPressCanEnterEditMode(ug_, e))
                {
                    base.DoEnterEditMode(ug_, e);
                }
            }
        }

        /// <summary>
        /// キーボードが押下されたときの処理を行います
        /// </summary>
        /// <param name="sender">イベントの送出元</param>
        /// <param name="e">送出元から渡された引数</param>
        private void ugd_KeyDown(object sender, KeyEventArgs e)
        {
            try
            { 
                UltraGrid ug_ = (UltraGrid)sender;

                if (ug_.ActiveCell == null) return;

                // Cursor-key handling runs before the shortcut switch, for every key.
                base.SetActionCursorKeyOfGrid(ug_, e);

                switch (e.KeyData)
                {
                    // Copy, paste and delete act on the multi-cell selection only when the active
                    // cell is not being edited; while editing, the editor's own text handling is
                    // left alone.
                    case (Keys.Control | Keys.C):
                        if (!ug_.ActiveCell.IsInEditMode)
                        {
                            this.CopyMultiSelectedCellsOfGrid(ug_);
                            e.Handled = true;
                        }
                        break;

                    case Keys.Control | Keys.V:
                        if (!ug_.ActiveCell.IsInEditMode)
                        {
                            this.PastMultiSelectedCellsOfGrid(ug_, null);
                            e.Handled = true;
                        }
                        break;

                    case Keys.Delete:
                        if (!ug_.ActiveCell.IsInEditMode)
                        {
                            this.DeleteMultiSelectedCellsOfGrid(ug_);
                            e.Handled = true;
                        }
                        break;
                }

                //改行終了機能無し。
                if (e.KeyData != Keys.Return)
                {
                    // This runs for every key except plain Return, including Ctrl+C and Ctrl+V
                    // after they were handled above.
                    base.CellActionEnterEditMode(sender as UltraGrid, e.Modifiers, e.KeyCode);
                }

            }
            catch (Exception ex)
            {
                LoggerWrap.Error(ex.Message, ex.StackTrace);
            }
        }
        
        /// <summary>
        /// ｶｰｿﾙを移動
        /// </summary>
        private void _MoveCursor()
        {
            UltraGrid grid = this.ugdRight;

            int minRow = 0;
            int maxRow = grid.Rows.Count - 1;
            int minColumn = 0;
            // Columns without a label, and those whose key starts with "HEAD_", are excluded, so
            // maxColumn counts only the remaining columns.
            UltraGridColumn[] colmns = base.GetColumnsCollectionArray(grid.DisplayLayout.Bands[0].Columns);
                colmns = colmns.Where(q => q.RowLayoutColumnInfo.LabelPosition != LabelPosition.None 
                                        && !q.Key.StartsWith("HEAD_")).ToArray();
            int maxColumn = colmns.Count() - 1;

            //DOMAIN_区分別設定_1
            for (int i = maxColumn; i > 0; i--)
            {
                if (!colmns[i].Hidden)
                {
                    break;
                }
                maxColumn--;
            }

            int nextMoveSetting = this._CurrentSettingValues.CursorMove;
            grid.Selected.Cells.Clear();
            // The cell chosen by GetNextMoveCell replaces the selection, and it is selected as
            // well as activated so that copy and paste act on it.
            grid.ActiveCell = base.GetNextMoveCell(grid, minRow, maxRow, minColumn, maxColumn, nextMoveSetting);
            grid.ActiveCell.Selected = true;
        }


        /// <summary>
        /// 登録前チェック用処理
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void ugdRight_CellChange(object sender, CellEventArgs e)
        {
            // Runs on every change to a cell whose key starts with "NAIYO"; it shows a message but
            // does not reject the text.
            if (e.Cell.Column.Key.StartsWith("NAIYO"))
            {
                this._IsEffectiveGridActiveValue(e.Cell, e.Cell.Text, true);
            }
        }

        /// <summary>
        /// 編集モード(入力可)のCellの値が変更された後の処理を行います。
        /// </summary>
        /// <param name="sender">イベントの送出元</param>
        /// <param name="e">送出元から渡された引数</param>
        private void ugdRight_AfterCellUpdate(object sender, CellEventArgs e)
        {
            // Values are compared as strings, so only a real change sets IsEdit. Nothing here
            // resets IsEdit; that happens in Validate.
            if(e.Cell.Value.ToString() != e.Cell.OriginalValue.ToString())
           {
               this.IsEdit = true;
           }
        }

        /// <summary>
        /// 各Cellがアクティブになる直前の処理を行います。
        /// </summary>
        /// <param name="sender">イベントの送出元</param>
        /// <param name="e">送出元から渡された引数</param>
        private void ugdRight_BeforeCellActivate(object sender, CancelableCellEventArgs e)
        {
            // The right grid's row index addresses the left grid directly, so both grids must hold
            // their rows in the same order.
            if (e.Cell.Column.Key.StartsWith("NAIYO"))
            {
                const string COLUMN_KEY = "NAIYO";
                var row = e.Cell.Row.Index;
                // The header of the "NAIYO" column is the one colored, even when the active
                // column's key only starts with "NAIYO".
                e.Cell.Band.Columns[COLUMN_KEY].Header.Appearance.BackColor = zaltaZo.Data.Constants.Constants.INPUT_SENTAKU_BACKCOLOR;
                this.ugdLeft.Rows[row].Cells["SYUSSEKI_BANGO"].Appearance.BackColor = zaltaZo.Data.Constants.Constants.INPUT_SENTAKU_BACKCOLOR;
                this.ugdLeft.Rows[row].Cells["JIDO_NAME"].Appearance.BackColor = zaltaZo.Data.Constants.Constants.INPUT_SENTAKU_BACKCOLOR;
                this.ugdRight.ImeMode = System.Windows.Forms.ImeMode.On;
            }
            // The left grid's selection is cleared on every activation, not only for NAIYO cells.
            this.ugdLeft.Selected.Cells.Clear();

        }

        /// <summary>
        /// 各Cellがアクティブでなくなるときの処理を行います。
        /// </summary>
        /// <param name="sender">イベントの送出元</param>
        /// <param name="e">送出元から渡された引数</param>
        private void ugdRight_BeforeCellDeactivate(object sender, CancelEventArgs e)
        {
            // Resets the same header and left-row colors that ugdRight_BeforeCellActivate set; the
            // IME mode set on activation is left as it is.
            string key = this.ugdRight.ActiveCell.Column.Key;
            if (key.StartsWith("NAIYO"))
            {
                const string COLUMN_KEY = "NAIYO";
                var row = this.ugdRight.ActiveCell.Row.Index;
                this.ugdRight.DisplayLayout.Bands[0].Columns[COLUMN_KEY].Header.Appearance.ResetBackColor();
                this.ugdLeft.Rows[row].Cells["SYUSSEKI_BANGO"].Appearance.ResetBackColor();
                this.ugdLeft.Rows[row].Cells["JIDO_NAME"].Appearance.ResetBackColor();
            }
        }

        /// <summary>
        /// 文例貼付け要求があった際に呼び出されるメソッドです
        /// </summary>
        /// <param name="value"></param>
        protected override void OnPastTuutiBunreiSetRequest(string value)
        {
            UltraGrid ultraGrid = this.ugdRight;

            //文例内容を挿入
            _OnTuutiBunreiEvent(ultraGrid, value);

            //現在のセル値を取得
            if(ultraGrid.ActiveCell != null)
            {
                // The length check runs after the insert, on the cell's new value.
                string targetValue = (ultraGrid.ActiveCell.Value != null) ? ultraGrid.ActiveCell.Value.ToString() : string.Empty;
                this._IsEffectiveGridActiveValue(ultraGrid.ActiveCell, targetValue, true);
            }
        }

        /// <summary>
        /// Inserts pastValue into the active NAIYO cell at the caret when the cell is in edit mode,
        /// and at index 0 otherwise. It does nothing but show an error when no NAIYO cell is
        /// active, and it stops when the active row's gakki is locked.
        /// </summary>
        private void _OnTuutiBunreiEvent(UltraGrid grid ,string pastValue)
        {
            try
            {
                int selectStartStringIndex = 0;
                if (grid.ActiveCell != null)
                {
                    string key = grid.ActiveCell.Column.Key;
                    if (key.StartsWith("NAIYO"))
                    {
                        // The lock check reads GAKKI_CD from ugdRight's active row, not from the
                        // grid passed in.
                        string gakkiCd = this.ugdRight.ActiveRow.Cells["GAKKI_CD"].Text;
                        if (base.CheckIsDataLockOfGakki(int.Parse(gakkiCd), true))
                        {
                            return;
                        }

                        if (grid.ActiveCell.IsInEditMode)
                        {
                            selectStartStringIndex = grid.ActiveCell.SelStart;
                        }

                        //文例をカーソル位置に挿入
                        grid.ActiveCell.SetValue(base.InsertContentToText(selectStartStringIndex, 
                                                                           (grid.ActiveCell.Value != null) ? grid.ActiveCell.Value.ToString() : string.Empty, 
                                                                           pastValue), true);

                    }
                    else
                    {
                        base.ShowNotifyErrorMessage("入力欄を選択してください");
                        return;
                    }
                }
                else
                {
                    base.ShowNotifyErrorMessage("入力欄を選択してください");
                    return;
                }
            }
            catch (Exception ex)
            {
                LoggerWrap.Error(ex.Message, ex.StackTrace);
                // Exceptions are logged and rethrown to the caller.
                throw;
            }
        }

        /// <summary>
        /// 帳票の出力処理を行います。
        /// </summary>
        private SectionDocument PreviewPrint(PageSettings PageSettings, bool IsReduce, bool isPrevirw,int JidoAll,int from,int to)
        {
            // The progress form is shown while the report runs and is closed and disposed in the
            // finally block, each step guarded separately.
            FrmProgress pgf = null;
            SectionDocument document = null;

            try
            {
                pgf = new FrmProgress();
                pgf.Show();
                pgf.Refresh();

                DataTable dtTarget = null;
                // JidoAll selects the rows: 0 prints all rows, 1 prints the current JidoCd, and
                // any other value prints an inclusive JIDO_SYUSSEKI_BANGO range; for example, from
                // 3 and to 5 gives "JIDO_SYUSSEKI_BANGO >= 3 AND JIDO_SYUSSEKI_BANGO <= 5".
                if (JidoAll == 0) //全児童
                {
                    dtTarget = this._dtSogoSyokenForPrint;
                }
                else if (JidoAll == 1) //児童単体
                {
                    dtTarget = this.DataRowsToDataTable(
                           this._dtSogoSyokenForPrint,
                           this._dtSogoSyokenForPrint.Select(
                               String.Format("JIDO_CD = {0}",
                               this._CurrentSettingValues.JidoCd)));
                }
                else 
                {
                    dtTarget = this.DataRowsToDataTable(
                           this._dtSogoSyokenForPrint,
                           this._dtSogoSyokenForPrint.Select(
                               String.Format("JIDO_SYUSSEKI_BANGO >= {0} AND " +
                                             "JIDO_SYUSSEKI_BANGO <= {1}",
                                             from, to)));
                }

                RptHyokaSogoSyokenItiran report = new RptHyokaSogoSyokenItiran();

                report.PageType = zaltaZo.Data.Enums.PAGE_INPUT_TYPE.JIDO;

                report.TitleName = "総合所見";

                report.DefaultSettingData = this.HyokaSogoSyokenJidoLogic.GetDefaultSettingData();
                report.CustomSettingXML = this._customConfigXML;

                // 出力ヘッダオブジェクトの整形
                report.MakeHeaderDetailObject(this._CurrentSettingValues, this._quatetoCache);

                report.DataSource = dtTarget;

                // 指定があれば出力条件を変更
                if (PageSettings != null)
                {
                    this.SetPageSettings(report, PageSettings);
                }

                // The margins are set after SetPageSettings, so these top and bottom values apply
                // even when page settings are passed in.
                report.PageSettings.Margins.Top = 0.500F;
                report.PageSettings.Margins.Bottom = 0.250F;

                // 集約する必要がある場合はこちら

                if (IsReduce)
                {
                    this.SetIsReduce(report);
                }

                // Any exception, including a null print table from a failed PrintLoadData, is
                // logged, and the method returns a null document.
                report.Run();

                document = report.Document;

            }
            catch (ApplicationException appEx)
            {
                LoggerWrap.Error(appEx.Message, appEx.StackTrace);
            }
            catch (Exception ex)
            {
                LoggerWrap.Warning(ex.Message, ex.StackTrace);
            }
            finally
            {
                if (pgf != null)
                {
                    try
                    {
                        pgf.Close();
                    }
                    catch (Exception ex)
                    {
                        LoggerWrap.Error(ex.Message, ex.StackTrace);
                    }
                    try
                    {
                        pgf.Dispose();
                    }
                    catch (Exception ex)
                    {
                        LoggerWrap.Error(ex.Message, ex.StackTrace);
                    }
                }
            }

            return document;
        }

        /// <summary>
        /// DataRow[]を検索情報を保った状態でDatTableに変換する(ActiveReport用)
        /// </summary>
        /// <param name="srcDt">印刷用のデータテーブル</param>
        /// <param name="rows">印刷対象に限定する場合のデータロー配列</param>
        /// <returns>印刷対象に限定する場合のデータテーブル</returns>
        private DataTable DataRowsToDataTable(DataTable srcDt, DataRow[] rows)
        {
            // Clone copies the schema only; ImportRow then copies each selected row's values and
            // row state into the new table.
            DataTable tmpDataTable = srcDt.Clone();
            tmpDataTable.NewRow();
            foreach (DataRow row in rows)
            {
                tmpDataTable.ImportRow(row);
            }
            return tmpDataTable;
        }

        /// <summary>
        /// 帳票印刷要求があったときに呼び出される関数です
        /// </summary>
        /// <param name="isPreview">プレビュー帳票表示有り(true)　プレビュー表示無し(false)</param>
        /// <returns></returns>
        private SectionDocument ReportPrintRequest(PageSettings pageSettings, bool isPreview, bool isReduce,int JidoAll,int from,int to)
        {
            // The preview viewer is filled only when isPreview is true; the document is returned
            // either way, and it may be null.
            SectionDocument document = this.PreviewPrint(pageSettings, isReduce, isPreview, JidoAll,from,to);

            // プレビュー生成
            if (isPreview)
            {
                this.CreatePreviewViewerDocument(document);
            }
            return document;
        }

        /// <summary>
        /// 帳票出力の前に呼び出され、帳票に対して出力の設定を行います
        /// </summary>
        private void Printout()
        {
            // PrintTestInfo is built from the class and gakki names, each followed by "／".
            GetPreview();
            this._CurrentSettingValues.PrintTestInfo = this.GetClassName + "／" + this.GetGakkiName + "／";
            using (quateto.Common.Forms.FrmPrintPage frmPrintPage = new quateto.Common.Forms.FrmPrintPage())
            {
                frmPrintPage.QuatetoCache = this._quatetoCache;
                PrintCustomInfo.PdfSaveName = this.TitleName;
                frmPrintPage.PrintCustomInfo = this.PrintCustomInfo;
                frmPrintPage.PreviewCloseMode = false;
                frmPrintPage.ListMode = false;        //リストプレビューをしない
                // The dialog opens with a one-student document (JidoAll 1); later choices made in
                // the dialog come back through ReportPrintRequest with their own range and
                // options.
                frmPrintPage.ARDocument = this.PreviewPrint(null,false,false,1,0,0);
                frmPrintPage.ReportPrintRequest += new ReportPrint(this.ReportPrintRequest);
                frmPrintPage.MyPrintDialog = this._PrintDialog;
                frmPrintPage.ShowDialog(this);
            }
        }

        /// <summary>
        /// 単一置換処理のリクエスト要求で呼ばれます
        /// </summary>
        /// <param name="beforeText"></param>
        /// <param name="afterText"></param>
        protected override void OnReplaceTextSetRequest(string beforeText, string afterText)
        {
            //置き換えたかどうかのフラグ
            bool isReplaced = false;

            UltraGrid grid = this.ugdRight;

            // Replacement applies only to a NAIYO cell that is active, not in edit mode,
            // AllowEdit, and not covered by _IsDataLock.
            if (grid.ActiveCell != null && !grid.ActiveCell.IsInEditMode && grid.ActiveCell.Activation == Activation.AllowEdit &&
                    !_IsDataLock  && grid.ActiveCell.Column.Key.StartsWith("NAIYO"))
            {
                // 空文字で空文字の置換も対象とする
                if (!string.IsNullOrEmpty(beforeText) && grid.ActiveCell.Value.ToString().Contains(beforeText))
                {
                    // Replace changes every occurrence in the cell; for example, "abab" with "ab"
                    // replaced by "x" becomes "xx".
                    grid.ActiveCell.SetValue(grid.ActiveCell.Value.ToString().Replace(beforeText, afterText), true);
                    isReplaced = true;
                }
                else if (string.IsNullOrEmpty(beforeText) && string.IsNullOrEmpty(grid.ActiveCell.Value.ToString()))
                {
                    // An empty search text matches only an empty cell, which is then set to
                    // afterText.
                    grid.ActiveCell.SetValue(afterText, true);
                    isReplaced = true;
                }
            }

            if (!isReplaced)
            {
                // Topmost is turned off on the replace window while the message box is open and
                // turned back on afterwards.
                this.SetTopMostReplaceTextWindow(false);
                this.ShowInformationMessage(NOT_REPLACE_MESSAGE);
                this.SetTopMostReplaceTextWindow(true);
            }
        }

        /// <summary>
        /// 一括置換処理のリクエスト要求で呼ばれます
        /// </summary>
        /// <param name="beforeText"></param>
        /// <param name="afterText"></param>
        /// <param name="replaceCount"></param>
        protected override void OnAllReplaceTextSetRequest(string beforeText, string afterText, ref int replaceCount)
        {
            // Each row's NAIYO cell is processed if it is AllowEdit; the _IsDataLock flag blocks
            // every row at once.
            foreach (UltraGridRow row in this.ugdRight.Rows)
            {
                const string COLUMN_KEY = "NAIYO";

                if (row.Cells[COLUMN_KEY].Activation == Activation.AllowEdit && !_IsDataLock)
                {
                    // 空文字で空文字の置換も対象とする
                    if (!string.IsNullOrEmpty(beforeText) && row.Cells[COLUMN_KEY].Value.ToString().Contains(beforeText))
                    {
                        // The count adds each occurrence, not each cell; "abab" with "ab" adds 2.
                        replaceCount += row.Cells[COLUMN_KEY].Value.ToString().CountOf(beforeText);
                        row.Cells[COLUMN_KEY].SetValue(row.Cells[COLUMN_KEY].Value.ToString().Replace(beforeText, afterText), true);
                    }
                    else if (string.IsNullOrEmpty(beforeText) && string.IsNullOrEmpty(row.Cells[COLUMN_KEY].Value.ToString()))
                    {
                        // Filling an empty cell counts as one replacement.
                        row.Cells[COLUMN_KEY].SetValue(afterText, true);

                        // 空文字で空文字を置換する度に件数を+1
                        replaceCount += 1;
                    }
                }
            }
        }

        /// <summary>
        /// 一括置換の置き換えた件数を表示します
        /// </summary>
        /// <param name="replaceCount"></param>
        protected override void ShowAllReplaceResult(int replaceCount)
        {
            // Topmost is lowered so the result message appears above the replace window; it is
            // restored only if the message call succeeds.
            this.SetTopMostReplaceTextWindow(false);

            try
            {
                if (replaceCount == 0)
                {
                    this.ShowInformationMessage(NOT_REPLACE_MESSAGE);
                }
                else
                {
                    this.ShowInformationMessage(String.Format(REPLACE_COUNT_MESSAGE, replaceCount));
                }

                this.SetTopMostReplaceTextWindow(true);
            }
            catch(Exception ex)
            {
                LoggerWrap.Warning(ex.Message, ex.StackTrace);
            }
        }

        /// <summary>
        /// 文例挿入メニューのクリック時の共通処理
        /// </summary>
        /// <param name="customBunreiData"></param>
        protected override void CustomBunreiPasteRequest(string customBunreiData)
        {
            UltraGrid ultraGrid = this.ugdRight;

            // 選択中の学期データロックの確認
            if (base.CheckIsDataLockOfGakki(true))
            {
                return;
            }

            if (ultraGrid.ActiveCell != null)
            {
                if (ultraGrid.ActiveCell != null && ultraGrid.ActiveCell.Column.Key.StartsWith("NAIYO"))
                {
                    // The template is inserted only when the cell is not in edit mode, so
                    // _OnTuutiBunreiEvent always inserts it at index 0. In edit mode, or for a
                    // NoEdit cell, nothing happens and no message is shown.
                    if (!ultraGrid.ActiveCell.IsInEditMode && ultraGrid.ActiveCell.Activation == Activation.AllowEdit &&
                            !_IsDataLock && ultraGrid.ActiveCell.Column.Key.StartsWith("NAIYO"))
                    {
                        this._OnTuutiBunreiEvent(ultraGrid, customBunreiData);
                    }
                }
                else
                {
                    base.ShowNotifyErrorMessage("入力欄を選択してください。");
                    return;
                }
            }
            else
            {
                base.ShowNotifyErrorMessage("入力欄を選択してください。");
                return;
            }
        }

        /// <summary>
        /// 文例挿入をグリッド全体へ反映
        /// </summary>
        /// <param name="customBunreiData"></param>
        protected override void CustomBunreiAllPasteRequest(string customBunreiData)
        {
            UltraGrid ultraGrid = this.ugdRight;
            if (base.CheckIsDataLockOfGakki(true))
            {
                return;
            }

            // The active cell only has to be in a NAIYO column; the template is then inserted at
            // index 0 in every editable row's NAIYO cell, not only in the active one.
            if (ultraGrid.ActiveCell != null && ultraGrid.ActiveCell.Column.Key.StartsWith("NAIYO"))
            {
                foreach (UltraGridRow row in ultraGrid.Rows)
                {
                    const string COLUMN_KEY = "NAIYO";
                    if (row.Cells[COLUMN_KEY].Activation == Activation.AllowEdit && !_IsDataLock)
                    {
                        row.Cells[COLUMN_KEY].SetValue(this.InsertContentToText(0, 
                                                                         row.Cells[COLUMN_KEY].Value.ToString(), customBunreiData), true);
                    }
                }
            }
            else
            {
                base.ShowNotifyErrorMessage("入力欄を選択してください。");
                return;
            }

        }

        /// <summary>
        /// グリッドのコンテキストメニュー項目がクリックされたときの処理を行います。
        /// (型：UltraWinGrid)
        /// </summary>
        protected override void ContexMenuOfGrid_ItemClicked(object sender, ToolStripItemClickedEventArgs e)
        {
            try
            { 
                // Actions go to whichever grid is active, not only the right grid; the menu is
                // hidden afterwards even when an action throws.
                if (this.ActiveGrid != null)
                {
                    UltraGrid ultraGrid = this.ActiveGrid;

                    switch (e.ClickedItem.Name)
                    {
                        case "copy":   //コピー
                            this.CopyMultiSelectedCellsOfGrid(ultraGrid);
                            break;
                        case "past":   //貼り付け
                            this.PastMultiSelectedCellsOfGrid(ultraGrid, null);
                            break;
                        case "del":    //削除
                            this.DeleteMultiSelectedCellsOfGrid(ultraGrid);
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
                this.GridContextMenuStrip.Hide();
            }
        }

        /// <summary>
        /// カレムを制限
        /// </summary>
        /// <param name="colms"></param>
        /// <returns></returns>
        protected override List<UltraGridColumn> GetColmunsFilterSelectedCell(List<UltraGridColumn> colms)
        {
            // Limits multi-cell operations to visible columns whose key starts with "NAIYO" and
            // whose activation is not Disabled.
            return colms.Where(q => q.Hidden == false && q.Key.StartsWith("NAIYO") &&
                                    q.CellActivation != Activation.Disabled).ToList();
        }

        /// <summary>
        /// ペースト処理
        /// </summary>
        /// <param name="grid"></param>
        /// <param name="row"></param>
        /// <param name="column"></param>
        /// <param name="value"></param>
        protected override void SetCellPastData(UltraGrid grid, int row, UltraGridColumn column, string value)
        {
            string key = column.Key;
            UltraGridCell gridCell = grid.Rows[row].Cells[key];

            //入力不可のセルには反映しない
            if (gridCell.Activation != Activation.AllowEdit)
            {
                return;
            }

            //選択範囲が複数の時に、ヘッダ部にあたるセルの場合には登録前ﾁｪｯｸをﾊﾟｽさせ更新する。
            bool isHeadCell = base.IsColumnsSelectedCells(grid, false);

            // The length check shows a message but does not stop the value from being written on
            // the next line.
            if (!isHeadCell)
            { 
                this._IsEffectiveGridActiveValue(gridCell, value, true);
            }
            gridCell.SetValue(value, true);
        }

        /// <summary>
        /// リソースの解放
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            // The components container is disposed only on an explicit dispose, before the base
            // class releases its own resources.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Creates the container that Dispose releases and scales the control by font.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
        }

    }
}
