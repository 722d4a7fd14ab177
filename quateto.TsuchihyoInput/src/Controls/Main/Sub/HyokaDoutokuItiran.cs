/*
 * Shows a two-grid entry screen: the left grid lists the cached Jido rows and the right grid edits
 * a DataTable, built by HyokaDoutokuItiranLogic, with one NAIYO text cell per row. The left and
 * right navis raise events that this control routes to reloads, saving, printing, Excel and C4th
 * output, copy/paste/undo, text replacement and bunrei insertion. Edits mark IsEdit, and SaveData
 * writes dtDoutoku inside a TransactionScope and then reloads the class's cached data. Input
 * length is checked against per-column limits read from the custom report XML, with 400 as the
 * fallback. InitializeControl has to run before SetupGrid and LoadGridData, because it loads the
 * settings, customConfigXML and validateData that they use.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Data;
using System.Windows.Forms;
using System.Drawing;
using System.Drawing.Printing;
using System.Transactions;
using System.Xml.Linq;
using Visibility = System.Windows.Visibility;

using quateto.Common.Forms;
using quateto.Common.Controls.Main.Sub;
using quateto.Common.Controls.Main.Navi;
using zaltaZo.Common.Extensions;
using quateto.Common.Misc;
using zaltaZo.Common.Utils;
using zaltaZo.Data.Constants;
using zaltaZo.Data.Enums;
using zaltaZo.Data.Entities;

using quateto.TsuchihyoInput.Logics;
using Infragistics.Win.UltraWinGrid;
using Infragistics.Win;
using quateto.TsuchihyoInput.Controls.Main.Navi;
using zaltaZo.TsuchihyoInput.Logics;

namespace quateto.TsuchihyoInput.Controls.Main.Sub
{
    /// <summary>
    /// 道徳一覧-点検・評価画面クラス。
    /// </summary>
    public class HyokaDoutokuItiran : HyokaGakusyuBaseForExcelOutput
    {
        #region プロパティ宣言

        /// <summary>
        /// Used as the screen title, as the report title in PreviewPrint, and as KYOKA_NAME in the
        /// C4th export.
        /// </summary>
        private const string TITLE = "道徳";
        /// <summary>
        /// Shown when a single or bulk replace changes nothing.
        /// </summary>
        private const string NOT_REPLACE_MESSAGE = "置換対象がありませんでした。";
        /// <summary>
        /// Format string for the bulk replace result; {0} takes the summed replaceCount.
        /// </summary>
        private const string REPLACE_COUNT_MESSAGE = "{0}件の置換を行いました。";

        private const int TEST_OTHER_CD = 1;
        private const char INDEX_DELIMITER = '_';
        /// <summary>
        /// Layout constants used by SetupGrid and OnResize to place the two grids side by side
        /// inside pnlSubBody.
        /// </summary>
        private const int LEFT_GRID_WIDTH = 152;
        private const int GRID_LEFT_POSITION = 4;
        private const int GRID_TOP_POSITION = 0;
        /// <summary>
        /// Negative on purpose: the right grid starts 2 pixels before the left grid's right edge,
        /// so the borders overlap instead of leaving a gap.
        /// </summary>
        private const int LEFT_RIGHT_SPACE_OFFSET = -2;
        /// <summary>
        /// Gap kept between the right grid's right edge and the right edge of pnlSubBody.
        /// </summary>
        private const int RIGHT_SPACE_OFFSET = 4;
        /// <summary>
        /// Subtracted from the panel height in OnResize; SetupGrid uses the same 1 as a literal.
        /// </summary>
        private const int BOTTOM_SPACE_OFFSET = 1;
        private const int TASSEI_TEST_TYPE = 22;
        /// <summary>
        /// Fallback limit when validateData has no entry for a column key. The error message halves
        /// it, so 400 is reported as 200 full-width characters.
        /// </summary>
        private const int INPUT_MAX_LENGTH = 400;

        /// <summary>
        /// A single logic object that handles column building, data loading, saving, validation
        /// settings and lock state for this screen.
        /// </summary>
        HyokaDoutokuItiranLogic HyokaDoutokuItiranLogic = new HyokaDoutokuItiranLogic(zaltaZo.Data.Enums.BLCLSID.HyokaDoutokuItiranLogic);
        /// <summary>
        /// The right grid's data source. It is rebuilt by LoadGridData and is also the data handed
        /// to the save logic, the printed report and the C4th export.
        /// </summary>
        private DataTable dtDoutoku { get; set; }

        /// <summary>
        /// Kept so InitializeRightNavi can set button visibility and captions, and so the
        /// constructor can set subPageCode.
        /// </summary>
        private RightNaviHyoka rightNavi; // 評価画面右ツールバー
        /// <summary>
        /// Loaded in InitializeControl; feeds column creation in SetupGrid, the length limits in
        /// validateData, and the printed report.
        /// </summary>
        private XElement customConfigXML;

        // 入力チェック内容。
        private List<ValidateData> validateData;

        /// <summary>
        /// Container created in InitializeComponent and disposed in Dispose.
        /// </summary>
        private System.ComponentModel.IContainer components;

        #endregion

        #region コントラクタ
        /// <summary>
        /// コンストラクタ
        /// </summary>
        public HyokaDoutokuItiran(LeftNavi uctlLeftNavi, RightNaviHyoka uctlRightNavi)
        {
            // Runs first so that components exists before anything else uses the control.
            InitializeComponent();
            // セルバージョン生成。今は旧点検・評価から引用。
            this._useCacheModeType = CACHE_MODE_TYPE.TSUCHIHYO;
            // Starting click action only; SetupGrid later switches the right grid to CellSelect
            // with extended selection.
            this._GridCellClickAction = CellClickAction.Default;
            this.IsUnderDevelopmentFunc = false;
            this.TitleName = TITLE;

            this._leftNavi = uctlLeftNavi;
            this.rightNavi = uctlRightNavi;
            // 503 is the same code that InitializeControl passes as "503" when it loads the custom
            // report XML.
            this.rightNavi.subPageCode = 503;

            //過去データタブで複数行ペーストの対応を行っている。
            this.SetIsUsePastMultiLineMode(true);

            // Created empty here; InitializeRightNavi fills it with the copy, past and del items
            // through CreateContexMenuOfGrid.
            this.GridContextMenuStrip = new ContextMenuStrip();
            // The same PrintDialog instance is handed to each print form opened by Printout.
            this._PrintDialog = new PrintDialog();
            //ここでナビサブクラスと親クラスのメソッドをバインドする。
            this.Resize += new EventHandler(this.OnResize);
            // Left-navi changes reload settings and, for class or gakki changes, rebuild and
            // refill both grids.
            this.LeftNaviChanged += new EventHandler(this.OnLeftNaviChanged);
            // Right-navi commands are dispatched by eventCommand in OnRightNaviChanged.
            this.RightNaviChanged += new EventHandler(this.OnRightNaviChanged);
            // The update request asks whether to save pending edits, or reports that they are
            // already saved.
            this.UpdateData += new EventHandler(OnUpdateData);

            // The left grid also gets scroll and cell-activation handlers, next to the right
            // grid's handlers below.
            ugdLeft.AfterRowRegionScroll += new RowScrollRegionEventHandler(this.ugdLeft_AfterRowRegionScroll);
            ugdLeft.AfterCellActivate += new EventHandler(this.ugdLeft_AfterCellActivate);

            // KeyPress handles Enter (cursor move or length check) and starting edit mode on other
            // keys; KeyDown handles Ctrl+C, Ctrl+V and Delete.
            ugdRight.KeyPress += new KeyPressEventHandler(this.ugd_KeyPress);
            ugdRight.KeyDown += new KeyEventHandler(this.ugd_KeyDown);
            ugdRight.DoubleClickCell += new DoubleClickCellEventHandler(DoDoubleClickCell_EnterEditMode);
            // On entering the grid, the first cell is activated unless _isInvalidResetOfActiveCell
            // asks to skip this once.
            ugdRight.Enter += new EventHandler(this.ugdRight_Enter);
            ugdRight.AfterRowRegionScroll += new RowScrollRegionEventHandler(this.ugdRight_AfterRowRegionScroll);
            ugdRight.AfterCellActivate += new EventHandler(this.ugdRight_AfterCellActivate);
            // AfterCellUpdate sets IsEdit, and CellChange runs the length check while the user
            // types.
            ugdRight.AfterCellUpdate += new CellEventHandler(this.ugdRight_AfterCellUpdate);
            ugdRight.CellChange += new CellEventHandler(this.ugdRight_CellChange);
            // These two handlers highlight the NAIYO header and the matching left-grid cells on
            // activation, and clear the highlight on deactivation.
            ugdRight.BeforeCellActivate += new CancelableCellEventHandler(this.ugdRight_BeforeCellActivate);
            ugdRight.BeforeCellDeactivate += new System.ComponentModel.CancelEventHandler(this.ugdRight_BeforeCellDeactivate);

            ugdRight.MouseDown += new MouseEventHandler(this.DoMouseDown_ContextMenuStrip);

            ugdRight.DoubleClickCell += new DoubleClickCellEventHandler(DoDoubleClickCell_EnterEditMode);
        }

        /// <summary>
        /// コンストラクタ
        /// </summary>
        public HyokaDoutokuItiran()
        {
        }
        #endregion

        #region イベント Load
        /// <summary>
        /// 初期化
        /// </summary>
        public override void InitializeControl()
        {
            // Exceptions are logged and shown, not rethrown. If a step fails, the fields set after
            // it keep their earlier values, or stay null on the first call.
            try
            {
                // Docking is turned off because SetupGrid and OnResize set the grids' position and
                // size by hand.
                this.pnlSubControl.Visible = false;
                this.ugdLeft.Dock = this.ugdRight.Dock = DockStyle.None;

                this.InterruptMode = false;
                // Indexes passed to MakeTitleInfo to build the title line; OnLeftNaviChanged
                // reuses them on each navi change.
                this._TitleInfoItems = new int[] { 1, 3 };
                // Must run before the next statements, which read and change
                // _CurrentSettingValues.
                this.SetCurrentSettingValues(); //現在の設定値を取得する

                // 標準（略語）／詳細（アイテム本体文章）で出力する。
                this._CurrentSettingValues.BunreiUserType = BUNREI_USE_TYPE.DOUTOKU;

                //タイトル表示
                this.UpdateTitle(this.TitleName, this.MakeTitleInfo(this._TitleInfoItems));

                //カスタム帳票設定XML
                customConfigXML = HyokaDoutokuItiranLogic.GetCustomReportSettingXML("503", _CurrentSettingValues);

                // 道徳の入力チェックデータ取得。
                validateData = HyokaDoutokuItiranLogic.GetValidateInputLength(customConfigXML);
            }
            catch (Exception ex)
            {
                // The error is logged with its stack trace and then shown to the user.
                LoggerWrap.Error(ex.Message, ex.StackTrace);
                this.ShowExceptionMessage(ex);
            }
        } 
        #endregion

        #region 初期化処理
        /// <summary>
        /// 左ナビ初期化
        /// </summary>
        public override void InitializeLeftNavi()
        {
            // The whole setup is skipped when IsUnderDevelopmentFunc is true; the main constructor
            // sets it false.
            if (!this.IsUnderDevelopmentFunc)
            {
                // The flag stays set while the list box and visibility change, and is cleared
                // before ResetGakunenOfCurrentClass runs.
                this._leftNavi.suspendMode = true;

                this._leftNavi.HideTangenListBox = true;
                this._leftNavi.InitTangenListBox();
                // Only the class and gakki selectors stay visible; grade, kyoka, tangen and jido
                // are collapsed.
                this._leftNavi.grdGakunen.Visibility = Visibility.Collapsed;
                this._leftNavi.grdClass.Visibility = Visibility.Visible;
                this._leftNavi.grdKyoka.Visibility = Visibility.Collapsed;
                this._leftNavi.grdGakki.Visibility = Visibility.Visible;
                this._leftNavi.grdTangen.Visibility = Visibility.Collapsed;
                this._leftNavi.grdJido.Visibility = Visibility.Collapsed;
                this._leftNavi.HasNenkanGakkiListBox(true);//年間学期チェックボックスをアクティブにする
                this._leftNavi.suspendMode = false;

                // Runs after suspendMode has been cleared.
                this._leftNavi.ResetGakunenOfCurrentClass();
            }
        }

        /// <summary>
        /// 右ナビの初期化と表示制御を行う。
        /// </summary>
        public override void InitializeRightNavi()
        {
            this.rightNavi.suspendMode = true;  // 右ナビイベント抑制フラグ設定
            this.rightNavi.InitializeRightNavi();

            // Each button's visibility is set explicitly, so this state does not depend on what an
            // earlier screen left behind.
            this.rightNavi.fncSave.Visibility = Visibility.Visible;
            this.rightNavi.fncPrint.Visibility = Visibility.Visible;
            // Return is hidden by default and shown only in InterruptMode. When reached through
            // InitialaizeClassControl, InitializeControl has just set InterruptMode to false.
            this.rightNavi.fncReturn.Visibility = Visibility.Collapsed;
            this.rightNavi.fncInputType.Visibility = Visibility.Visible;
            this.rightNavi.fncReadBunrei.Visibility = Visibility.Visible;
            this.rightNavi.fncReadCustomBunrei.Visibility = Visibility.Visible;
            this.rightNavi.fncAddBunreiAll.Visibility = Visibility.Collapsed;
            this.rightNavi.fncAddBunreiSelect.Visibility = Visibility.Collapsed;
            this.rightNavi.fncOutputExcel.Visibility = Visibility.Visible;
            this.rightNavi.fncOutputC4th.Visibility = Visibility.Visible;
            this.rightNavi.fncGridControl.Visibility = Visibility.Visible;
            this.rightNavi.btnCopyData.Visibility = Visibility.Visible;
            this.rightNavi.btnClearData.Visibility = Visibility.Visible;
            this.rightNavi.btnFromEmpty.Visibility = Visibility.Visible;
            this.rightNavi.btnSmallPastData.Visibility = Visibility.Collapsed;
            this.rightNavi.btnReplaceText.Visibility = Visibility.Visible;

            // The return button is shown only when the screen runs in InterruptMode.
            if (this.InterruptMode)
            {
                this.rightNavi.fncReturn.Visibility = Visibility.Visible;
            }

            // 個別・一覧表
            this.rightNavi.rbtnInputType_1.Content = "個人別";
            // This screen opens in list mode, so the second radio button is checked.
            this.rightNavi.rbtnInputType_2.Content = "一覧表";
            this.rightNavi.rbtnInputType_2.IsChecked = true;

            // グリッド制御用
            this.rightNavi.btnCopyData.Content = "コピー";
            // btnClearData gets the paste caption and btnFromEmpty gets the undo caption.
            // OnRightNaviChanged runs copy, paste and Undo for COPY_DATA, PAST_DATA and
            // CLEAR_DATA.
            this.rightNavi.btnClearData.Content = "貼り付け";
            this.rightNavi.btnFromEmpty.Content = "元に戻す";

            this.rightNavi.suspendMode = false; // 右ナビイベント抑制フラグ解除

            // グリッドのコンテキストメニュー制御
            ContextMenuItems[] containItems = new ContextMenuItems[]{
                            new ContextMenuItems{NAME = "copy", TEXT = "コピー", IS_USE = true},
                            new ContextMenuItems{NAME = "past", TEXT = "貼り付け", IS_USE = true},
                            new ContextMenuItems{NAME = "del", TEXT = "削除", IS_USE = true},
                        };
            // The NAME values "copy", "past" and "del" must match the cases in
            // ContexMenuOfGrid_ItemClicked, or a click does nothing.
            this.CreateContexMenuOfGrid(containItems.ToList());

        } 
        #endregion

        #region InitialaizeClassControl
        /// <summary>
        /// クラスが変更されたときのみ初期化する
        /// </summary>
        public override void InitialaizeClassControl()
        {
            // Order matters: InitializeControl loads the current settings, XML and validation data
            // before the two navis are rebuilt.
            try
            {
                this.InitializeControl();
                this.InitializeLeftNavi();
                this.InitializeRightNavi();
            }
            catch (Exception ex)
            {
                // Failures in any of the three steps are logged and shown; the remaining steps are
                // skipped.
                LoggerWrap.Error(ex.Message, ex.StackTrace);
                this.ShowExceptionMessage(ex);
            }
        } 
        #endregion

        #region 初期化データ取得
        /// <summary>
        /// 初期化情報取得処理
        /// </summary>
        protected override void InitializeLoadData()
        {
            try
            {
                // Lock state of the current gakki. Replace and bunrei handlers also test
                // _IsDataLock before they change cells.
                this._IsDataLock = HyokaDoutokuItiranLogic.IsDataLockOfGakki(this._CurrentSettingValues);
                // The logic object receives the same flag so that its own processing sees the
                // lock.
                HyokaDoutokuItiranLogic.SetBoolIsDataLock(this._IsDataLock);
                // Shows or hides the lock indicator to match the flag.
                this.UpdateDataLockSymbol(this._IsDataLock);
            }
            catch (Exception ex)
            {
                // A failure here is logged and shown, and _IsDataLock keeps its previous value.
                LoggerWrap.Error(ex.Message, ex.StackTrace);
                this.ShowExceptionMessage(ex);
            }
        }

        /// <summary>
        /// 初期化情報取得前処理
        /// </summary>
        protected override void PreLoadData()
        {
        }

        /// <summary>
        /// 初期化情報グリッドデータ生成処理
        /// </summary>
        protected void InitializeGridData()
        {
        }
        #endregion

        #region データグリッド初期化

        /// <summary>
        /// Lists both grids for base-class code that works on every grid of the form.
        /// </summary>
        protected override UltraGrid[] FormGrids
        {
            get { return new UltraGrid[] { this.ugdLeft, this.ugdRight }; }
        }

        /// <summary>
        /// グリッドのセットアップを行う。
        /// </summary>
        protected override void SetupGrid()
        {
            // Base setup runs first; then both data sources are cleared so the columns below are
            // built on empty bands.
            base.SetupGrid();

            // 左グリッド初期化
            this.ugdLeft.DataSource = null;
            this.ugdRight.DataSource = null;

            // Grid scale is set from the current settings before the columns are added.
            HyokaDoutokuItiranLogic.SetScaleOfGrid(this._CurrentSettingValues);
            UltraGridBand ugdLeftBand = this.ugdLeft.DisplayLayout.Bands[0];
            ugdLeftBand.RowLayoutStyle = RowLayoutStyle.ColumnLayout;
            // Left columns come from the custom report XML; the null and false arguments are
            // passed unchanged to the logic.
            HyokaDoutokuItiranLogic.AddDataColumnLeft(ugdLeftBand, null, false, false, this.customConfigXML); //メニュー情報を追加する

            // グリッドの幅が左表示メンバ列幅＋2
            _ugdLefWidth = ugdLeftBand.CardWidthResolved + 2;
            // _ugdLefWidth is set from the band's resolved card width and reused by OnResize to
            // keep the left grid's width.
            this.ugdLeft.DisplayLayout.Scrollbars = Scrollbars.Default;
            this.ugdLeft.DisplayLayout.EmptyRowSettings.ShowEmptyRows = true;
            this.ugdLeft.Left = GRID_LEFT_POSITION;
            this.ugdLeft.Top = GRID_TOP_POSITION;
            // Same result as OnResize, which subtracts BOTTOM_SPACE_OFFSET (1) from the panel
            // height.
            this.ugdLeft.Height = pnlSubBody.Height - 1;
            this.ugdLeft.Width = _ugdLefWidth;

            // 右グリッド初期化
            UltraGridBand ugdRightBand = this.ugdRight.DisplayLayout.Bands[0];
            ugdRightBand.RowLayoutStyle = RowLayoutStyle.ColumnLayout;
            // Right columns are built from the same XML, which also supplies the NAIYO length
            // limit.
            HyokaDoutokuItiranLogic.AddDataColumnRight(ugdRightBand, null, false, false, this.customConfigXML); //メニュー情報を追加する
            this.ugdRight.DisplayLayout.EmptyRowSettings.ShowEmptyRows = true;
            this.ugdRight.DisplayLayout.Override.TipStyleCell = TipStyle.Hide;
            this.ugdRight.Top = this.ugdLeft.Top;
            // Example: with a left width of 150, Left = 4 + 150 + (-2) = 152.
            this.ugdRight.Left = GRID_LEFT_POSITION + this.ugdLeft.Width + LEFT_RIGHT_SPACE_OFFSET;
            // Example: with a panel width of 800 and a left width of 150, Width = 800 - (150 + 4 -
            // 2) - 4 = 644, so the right edge is at 796, 4 pixels from the panel edge.
            this.ugdRight.Width = pnlSubBody.Width - (this.ugdLeft.Width + GRID_LEFT_POSITION + LEFT_RIGHT_SPACE_OFFSET) - RIGHT_SPACE_OFFSET;
            // Both grids share Top and Height so their rows line up.
            this.ugdRight.Height = this.ugdLeft.Height;

            //道徳では入力型の設定を切り替えに関わらず維持する
            this.ugdRight.DisplayLayout.Override.CellDisplayStyle = CellDisplayStyle.PlainText;

            //入力方向の制御は矢印キー必要無しのためグリッドセレクトモード
            SetupDisplayLayoutCellSelectMode(this.ugdRight, CellClickAction.CellSelect, SelectType.Extended);
        }

        #endregion

        #region グリッドデータ初期化
        /// <summary>
        /// グリッドに点検・評価データを格納する。
        /// </summary>
        protected override bool LoadGridData()
        {
            try
            {
                // The left grid is bound directly to the cached Jido data; the right grid's table
                // is built from both the Doutoku and Jido caches.
                this.ugdLeft.DataSource = new BindingSource(this.GetCacheOfJidoData, null);
                dtDoutoku = HyokaDoutokuItiranLogic.CreateDoutokuForGridData(this.GetCacheOfDoutokuData, this.GetCacheOfJidoData, this._CurrentSettingValues);
                // BeforeCellActivate indexes ugdLeft rows with the right grid's row index, so it
                // relies on both sources having the same row order.
                this.ugdRight.DataSource = new BindingSource(dtDoutoku, null);
                this.SetGridHyphenation(ugdRight);
                return true;
            }
            catch (Exception ex)
            {
                LoggerWrap.Error(ex.Message, ex.StackTrace);
                // Unlike the other loaders, this one rethrows, wrapped in an ApplicationException,
                // so the caller sees the failure.
                throw new ApplicationException("道徳グリッドデータの初期化に失敗しました。", ex);
            }
        }
        #endregion

        #region 登録処理
        /// <summary>
        /// 登録ボタン押下処理
        /// </summary>
        protected override bool SaveData()
        {
            // The button path calls the main overload with messageDisp set to true.
            return this.SaveData(true);
        }

        /// <summary>
        /// 登録処理
        /// </summary>
        protected override bool SaveData(bool messageDisp)
        {
            // Becomes true only after the logic reports ProcessingSuccess and doCommit has been
            // called.
            bool saveResult = false;
            try
            {
                // Pre-save work runs before PreSave clears active cells and selection, and both
                // run before dtDoutoku is handed to the logic.
                this.PreSaveData();

                // 光ってる箇所を初期化
                PreSave();

                #region 登録処理

                // Under System.Transactions rules, a scope disposed without being completed rolls
                // back; only the success branch calls doCommit.
                using (var transactionScope = new TransactionScope())
                {
                    // The connection is opened inside the scope; the finally block disconnects it
                    // on every path.
                    _dcOfTsuchi.Connect(false);

                    ResultEnumStatus registedStatus = 
                        HyokaDoutokuItiranLogic.SetDoutokuData(_dcOfTsuchi, this.dtDoutoku, this._CurrentSettingValues);

                    // Any other status skips the commit, and the error is shown only if the status
                    // has a message.
                    if (registedStatus == ResultEnumStatus.ProcessingSuccess)
                    {
                        this.doCommit(transactionScope, false);
                        string m_message = string.Empty;
        
                        // Validation runs after the commit, so over-length text is already saved;
                        // the result only decides whether the notice adds the check message.
                        if (this._ValidateSaveData(false, ref m_message))
                        {
                            this.ShowNotifyInformationMessage("正常に登録しました");
                        }
                        else if (!string.IsNullOrEmpty(m_message))
                        {
                            // Example: if the check fails with a length message, the notice shows
                            // the saved text first and that message on the next line.
                            m_message = string.Format("正常に登録しました\r\n{0}", m_message);
                            this.ShowNotifyInformationMessage(m_message);
                        }

                        saveResult = true;
                        // Overwrites the IsValidate value that _ValidateSaveData's finally block
                        // just set, so a successful save leaves it true.
                        this._quatetoCache.IsValidate = true;
                    }
                    else if (!string.IsNullOrEmpty(registedStatus.Message))
                    {
                        this.ShowNotifyErrorMessage(registedStatus.Message);
                    }
                }

                #endregion

                if (saveResult)
                {
                    int classCd = this._CurrentSettingValues.ClassCd;
                    // After the transaction scope has ended, the class's Doutoku data is read
                    // again from the database into the application cache.
                    this._quatetoCache.AppRecodeData.DoutokuData = HyokaDoutokuItiranLogic.GetCaheDataByClassOfDoutoku(_dcOfTsuchi, classCd);
                }
            }
            catch (Exception e)
            {
                // A failure anywhere in saving is logged as a warning, shown to the user and
                // reported to the caller as a false return.
                LoggerWrap.Warning(e.Message, e.StackTrace);
                // The exception is shown to the user and the method returns false.
                this.ShowExceptionMessage(e);
            }
            finally
            {
                // Makes the next ugdRight_Enter skip moving to the first cell, so focus returning
                // after save does not jump.
                this._isInvalidResetOfActiveCell = true;
                // Runs on every path, including when Connect or the save threw.
                this._dcOfTsuchi.DisConnect();
            }

            return saveResult;
        }
        #endregion

        /// <summary>
        /// Clears active cells on both grids and the right grid's selection. Errors are only logged
        /// as warnings, so the save continues.
        /// </summary>
        public void PreSave()
        {
            try
            {
                this.ugdLeft.ActiveCell = null;
                this.ugdRight.ActiveCell = null;
                this.ugdRight.Selected.Cells.Clear();
                
            }
            catch (Exception e)
            {
                LoggerWrap.Warning(e.Message, e.StackTrace);
            }
        }

        /// <summary>
        /// 終了ボタンクリック時の入力チェック
        /// </summary>
        /// <returns></returns>
        public override bool Validate()
        {
            // Returns true on every non-exception path; the outcome reaches the caller through
            // _quatetoCache.IsValidate.
            try
            {
                //データ会計時は中断する
                if (this.CheckIsDataLockOfGakki(false)) return true;

                if (IsEdit)
                {
                    // Open helper windows are closed before the yes/no prompt is shown.
                    this.CloseTuutiBunreiWindow();
                    this.CloseReplaceTextWindow();
                    this.CloseInsertCustomBunreiWindow();

                    if (this.ShowYesNoMessage("データが変更されております。保存しますか？"))
                    {
                        //登録
                        if (!this.SaveData(false))
                        {
                            //バリ結果を公民てNG時はEnd終了を中断
                            this._quatetoCache.IsValidate = false;
                        }
                    }
                    else
                    {
                        // Declining the save marks the cache valid and drops the edit flag, so
                        // unsaved edits are discarded from the check.
                        this._quatetoCache.IsValidate = true;
                        this.IsEdit = false;
                    }
                }

                return true;
            }
            catch (Exception ex)
            {
                LoggerWrap.Error(ex.Message, ex.StackTrace);
                // The error is logged and rethrown to the caller.
                throw;
            }
        }

        // 入力チェック
        private bool _ValidateSaveData()
        {
            string resultMessage = string.Empty;
            // Overload that shows messages and ignores the message text.
            return this._ValidateSaveData(true, ref resultMessage);
        }

        // 入力チェック(メッセージOut)
        private bool _ValidateSaveData(bool isShowMsg, ref string outMsg)
        {
            // Stays true unless a row fails; the finally block copies it into the cache on every
            // exit.
            bool isValidate = true;
            try
            {
                var ugdTarget = this.ugdRight;

                // 各行の入力値を検証する。
                foreach (UltraGridRow row in ugdTarget.Rows)
                {
                    // Only the NAIYO cell of each row is checked. The loop stops at the first row
                    // that fails.
                    UltraGridCell activeCell = row.Cells["NAIYO"];
                    // ターゲットは入力値一つのみ。
                    if (!this._IsEffectiveGridActiveValue(activeCell, activeCell.Value.ToString(),
                            isShowMsg, ref outMsg))
                    {
                        // The failing cell was just activated by _IsEffectiveGridActiveValue. If
                        // it is visible, edit mode starts on it, its text is selected, and the
                        // left grid is scrolled to the same position.
                        if (!activeCell.Column.Hidden)
                        {
                            ugdTarget.PerformAction(UltraGridAction.EnterEditMode);
                            activeCell.SelectAll();
                            this.ugdLeft.ActiveRowScrollRegion.ScrollPosition = ugdTarget.ActiveRowScrollRegion.ScrollPosition;
                        }
                        isValidate = false;
                        // Returning from inside try still runs the finally block, so IsValidate is
                        // set to false.
                        return isValidate;
                    }
                }
            }
            catch (Exception ex)
            {
                LoggerWrap.Error(ex.Message, ex.StackTrace);
                // Exceptions are logged and rethrown as an ApplicationException; the finally block
                // still records isValidate.
                throw new ApplicationException("登録前チェックで例外が発生しました。", ex);
            }
            finally
            {
                // Runs on every exit, including the failing-row return and exceptions.
                this._quatetoCache.IsValidate = isValidate;
            }
            return isValidate;
        }

        /// <summary>
        /// 有効なアクティブセル値かどうかを検証する
        /// </summary>
        /// <param name="cell">対象セル</param>
        /// <param name="targetValue">検証値</param>
        /// <param name="isShowMsg">メッセージ出力要否</param>
        /// <returns>検証成功可否</returns>
        private bool _IsEffectiveGridActiveValue(UltraGridCell cell, string targetValue, bool isShowMsg)
        {
            string outMsg = string.Empty;
            // Overload for callers that need only the result, not the message text.
            return this._IsEffectiveGridActiveValue(cell, targetValue, isShowMsg, ref outMsg);
        }

        /// <summary>
        /// 有効なアクティブセル値かどうかを検証する
        /// </summary>
        /// <param name="cell">対象セル</param>
        /// <param name="targetValue">検証値</param>
        /// <param name="isShowMsg">メッセージ出力要否</param>
        /// <param name="outMsg">出力メッセージ</param>
        /// <returns>検証成功可否</returns>
        private bool _IsEffectiveGridActiveValue(UltraGridCell cell, string targetValue,bool isShowMsg, ref string outMsg)
        {
            // Defaults to valid. An exception, for example a VALUE that is not a number, is logged
            // and the value is accepted.
            bool returnValue = true;
            try
            {
                //入力文字数チェック
                var keyName = cell.Column.Key;
                // Looks up the length setting by column key; null means the 400 fallback applies.
                var found = HyokaDoutokuItiranLogic.GetValidateValue(validateData, keyName);
                //magicNumber。桁数未指定は制限制度いっぱいの400
                var inputMaxLength = found != null ? int.Parse(found.VALUE) : INPUT_MAX_LENGTH;

                // Trimmed before the check, so leading and trailing spaces do not count toward the
                // limit.
                if (!CheckByteLength(targetValue.Trim(), inputMaxLength))
                {
                    // Activating the cell lets callers such as _ValidateSaveData start edit mode
                    // on the failing cell.
                    cell.Activate();
                    // Uses the configured caption when the setting exists, otherwise the grid
                    // header text.
                    string caption = found != null ? found.CAPTION : cell.Column.Header.Caption;
                    string message = string.Format("「{0}」の入力文字数が制限をこえました\n最大{1}文字（全角）までにしてください",
                                                    caption, inputMaxLength / 2);
                    // outMsg is set even when isShowMsg is false, so SaveData can add it to its
                    // notice.
                    outMsg = message;

                    if (isShowMsg)
                    {
                        this.ShowNotifyErrorMessage(message);
                    }
                    returnValue = false;
                }
            }
            catch (Exception ex)
            {
                LoggerWrap.Warning(ex.Message, ex.StackTrace);
            }
            return returnValue;
        }

        #region OnResize
        /// <summary>
        /// リサイズ処理（画面サイズの変更に伴う）
        /// </summary>
        /// <remarks>
        /// Leftグリッド
        ///   Width {Leftグリッド見出し幅(データ長＋10)}
        /// 
        /// Rightグリッド
        ///   Left {BGridのLeft}＋{Leftグリッド見出し幅}＋{スペース(-2)}
        ///   Width {View領域のWidth}－{Leftグリッドのwidth}－(Rightグリッドのleft－Leftグリッドのleft)］－{スペース(4)}
        /// </remarks>
        protected override void OnResize(object sender, EventArgs e)
        {
            // Uses the same offsets as SetupGrid. Example: with a panel of 1000 by 600 and a left
            // width of 160, the left grid is 599 high, the right grid's Left is 162 and its Width
            // is 834.
            this.ugdLeft.Height = this.pnlSubBody.Height - BOTTOM_SPACE_OFFSET;
            // Width comes from _ugdLefWidth, which SetupGrid computed, so the left grid keeps its
            // column-based width on every resize.
            this.ugdLeft.Width = _ugdLefWidth;

            this.ugdRight.Left = GRID_LEFT_POSITION + this.ugdLeft.Width + LEFT_RIGHT_SPACE_OFFSET;
            this.ugdRight.Width = pnlSubBody.Width - (this.ugdLeft.Width + GRID_LEFT_POSITION + LEFT_RIGHT_SPACE_OFFSET) - RIGHT_SPACE_OFFSET;
            //縦幅もTop位置調整を行わないのでリサイズしておく。
            this.ugdRight.Height = this.ugdLeft.Height;
        } 
        #endregion

        #region 更新前イベント
        /// <summary>
        /// Helper windows are closed first. The rest runs only when IsNotEntryJido returns false.
        /// </summary>
        private void OnUpdateData(object sender, EventArgs e)
        {
            this.CloseTuutiBunreiWindow();
            this.CloseReplaceTextWindow();
            this.CloseInsertCustomBunreiWindow();

            if (!IsNotEntryJido())
            {
                //会計処理終了時は実行しない
                if (this.CheckIsDataLockOfGakki(true)) return;

                //登録
                if (this.IsEdit)
                {
                    // Saving uses the SaveData() overload, which shows messages. Declining leaves
                    // IsEdit unchanged.
                    if (this.ShowYesNoMessage("表示されている道徳の設定を登録しますか？"))
                    {
                        this.SaveData();
                    }
                } 
                else
                {
                    // No edits since the last save, so only a notice is shown.
                    ShowNotifyInformationMessage("既に登録済みです");
                }
            }
        } 
        #endregion

        #region 左ナビの制御
        /// <summary>
        /// 左ナビ変更時の制御
        /// </summary>
        private void OnLeftNaviChanged(object sender, EventArgs e)
        {
            if (!this.IsUnderDevelopmentFunc)
            {
                // Settings are read again before the switch so that the reload steps use the newly
                // chosen class or gakki.
                this.SetCurrentSettingValues();//現在の設定値(Sub.Commonで実装)
                // e is cast to NaviEventArgs; eventCommand picks the reload path.
                switch (((NaviEventArgs)e).eventCommand)
                {
                    //クラス変更、点検評価登録画面更新
                    case (int)LEFTNAVI_EVENT_TYPE.CLASS_CHANGE:
                        // A class change rebuilds controls, navis and XML, then the lock state,
                        // columns and data, in that order.
                        this.InitialaizeClassControl();
                        this.InitializeLoadData();
                        this.SetupGrid();
                        this.LoadGridData();
                        break;
                    // A gakki change keeps the controls and XML, and reloads only the lock state,
                    // columns and data.
                    case (int)LEFTNAVI_EVENT_TYPE.GAKKI_CHANGE:
                        this.InitializeLoadData();
                        this.SetupGrid();
                        this.LoadGridData();
                        break;
                    // Other commands only refresh the title and grid view below.
                    default:
                        break;
                }
            }
            // Runs for every command, even when IsUnderDevelopmentFunc skipped the reload.
            this.UpdateTitle(this.TitleName, this.MakeTitleInfo(this._TitleInfoItems));
            this.InitializeGridView();
        }
        #endregion

        #region 右ナビの制御
        private void OnRightNaviChanged(object sender, EventArgs e)
        {
            // Each command is tested with a separate if, not else-if; a given eventCommand matches
            // only one branch.
            if (((NaviEventArgs)e).eventCommand == (int)RIGHTNAVI_COMMON_EVENT_TYPE.TUUTI_BUNREI)
            {
                this.CloseReplaceTextWindow();
                this.CloseInsertCustomBunreiWindow();
                this.ShowTuutiBunreiWindow(this._CurrentSettingValues);
            }            

            if (((NaviEventArgs)e).eventCommand == (int)RIGHTNAVI_COMMON_EVENT_TYPE.PRINT)
            {
                this.CloseTuutiBunreiWindow();
                this.CloseReplaceTextWindow();
                this.CloseInsertCustomBunreiWindow();

                // Printing happens only when IsNotEntryJido returns false.
                if (!this.IsNotEntryJido())
                {
                    if (IsEdit)
                    {
                        if (this.ShowYesNoMessage("データが変更されております。保存しますか？"))
                        {
                            // A failed save stops the print. Declining the save still prints,
                            // using dtDoutoku in its current state.
                            if (!this.SaveData(false))
                            {
                                return;
                            }
                        }
                    }
                    this.Printout();
                }
            }

            // Copy, paste and undo need an active right-grid cell; without one, these commands do
            // nothing.
            if (this.ugdRight.ActiveCell != null)
            {
                if (((NaviEventArgs)e).eventCommand == (int)RIGHTNAVI_COMMON_EVENT_TYPE.COPY_DATA)
                {
                    // 会計処理終了時は実行しない
                    if (this.CheckIsDataLockOfGakki(true)) return;

                    if (this.ugdRight.ActiveCell != null)
                    {
                        this.CopyMultiSelectedCellsOfGrid(this.ugdRight);
                    }
                }
                if (((NaviEventArgs)e).eventCommand == (int)RIGHTNAVI_COMMON_EVENT_TYPE.PAST_DATA)
                {
                    // 会計処理終了時は実行しない
                    if (this.CheckIsDataLockOfGakki(true)) return;
                    this.PastMultiSelectedCellsOfGrid(this.ugdRight, null);
                }
                if (((NaviEventArgs)e).eventCommand == (int)RIGHTNAVI_COMMON_EVENT_TYPE.CLEAR_DATA)
                {
                    // 会計処理終了時は実行しない
                    if (this.CheckIsDataLockOfGakki(true)) return;
                    // CLEAR_DATA performs the grid's Undo, which matches the undo caption given to
                    // btnFromEmpty.
                    this.ugdRight.PerformAction(UltraGridAction.Undo);
                }
            }

            if (((NaviEventArgs)e).eventCommand == (int)RIGHTNAVI_COMMON_EVENT_TYPE.EXCEL)
            {
                this.CloseTuutiBunreiWindow();
                this.CloseReplaceTextWindow();
                this.CloseInsertCustomBunreiWindow();

                if (!this.IsNotEntryJido())
                {
                    // The Excel export also needs IsNotEntryJido to return false.
                    this.ExcelOutPut();
                }
            }

            if (((NaviEventArgs)e).eventCommand == (int)RIGHTNAVI_COMMON_EVENT_TYPE.C4TH)
            {
                this.CloseTuutiBunreiWindow();
                this.CloseReplaceTextWindow();
                this.CloseInsertCustomBunreiWindow();

                if (!this.IsNotEntryJido())
                {
                    // 出力用に列名を変換したデータを作成する
                    DataTable dtOutput = this.dtDoutoku.Clone();
                    // Clone copies only the schema, so each row's ItemArray is added to build a
                    // copy. Renaming columns then leaves dtDoutoku and the grid binding unchanged.
                    foreach (DataRow row in this.dtDoutoku.Rows)
                    {
                        dtOutput.Rows.Add(row.ItemArray);
                    }
                    // NAIYO is renamed to HYOKA_0_0_0, and an empty HANTEI_0 column is added for
                    // the C4th output layout.
                    dtOutput.Columns["NAIYO"].ColumnName = "HYOKA_0_0_0";
                    dtOutput.Columns.Add("HANTEI_0");

                    // Describes a single kyoka, TITLE, with one kanten whose name becomes the
                    // column heading for the text.
                    KyokaHasKantenData kyokaData = new KyokaHasKantenData();
                    kyokaData.KYOKA_NAME = TITLE;

                    KantenData kantenData = new KantenData();
                    kantenData.KANTEN_NAME = "学習状況及び道徳性に係る成長の様子";
                    kyokaData.KantenData = new List<KantenData> { kantenData };

                    C4thColumnProperties columnProperties = new C4thColumnProperties();
                    // The kanten text is aligned left in the C4th output.
                    columnProperties.Kanten.TextHAlign = InfragisticsHAlign.Left;
                    this.OutputForC4th(dtOutput, new List<KyokaHasKantenData> { kyokaData }, columnProperties);
                }
            }

            if (((NaviEventArgs)e).eventCommand == (int)RIGHTNAVI_COMMON_EVENT_TYPE.REPLACE_TEXT)
            {
                this.CloseTuutiBunreiWindow();
                this.CloseInsertCustomBunreiWindow();
                // The bunrei and custom bunrei windows are closed before the replace window opens,
                // so only one helper window is shown at a time.
                this.ShowReplaceTextWindow();
            }

            if (((NaviEventArgs)e).eventCommand == (int)RIGHTNAVI_COMMON_EVENT_TYPE.TUUTI_CUSTOM_BUNREI)
            {
                this.CloseTuutiBunreiWindow();
                this.CloseReplaceTextWindow();
                // The custom bunrei window opens for the current GakunenCd.
                this.ShowInsertCustomBunreiWindow(this._CurrentSettingValues.GakunenCd);
            }
        }
        #endregion

        #region グリッドへの入力情報イベント
        private void ugdRight_Enter(object sender, EventArgs e)
        {
            try
            {
                // 右グリッド
                var ugdTarget = this.ugdRight;

                // キー操作ではないエリアに入るとき、アクティブセルを初期化する(グリッド外から再度入る場合を考慮)
                if (this._isInvalidResetOfActiveCell) return;

                // SetFocus時も反映させる
                if (0 < ugdTarget.Rows.Count && ugdTarget.ActiveCell == null)
                {
                    // Activates the top-left cell when the grid is entered with rows present and
                    // no active cell.
                    ugdTarget.ActiveCell = ugdTarget.Rows[0].Cells[0];
                }
            }
            catch (Exception ex)
            {
                LoggerWrap.Error(ex.Message, ex.StackTrace);
            }
            finally 
            {
                // Cleared even after the early return, so a save suppresses the reset for only one
                // Enter event.
                this._isInvalidResetOfActiveCell = false;
            }
        }

        /// <summary>
        ///ugdRightグリッドキー操作前制御
        /// </summary>
        private void ugdRight_PreviewKeyDown(object sender, PreviewKeyDownEventArgs e)
        {
            try
            {
                UltraGrid ugdTarget = (UltraGrid)sender;

                EditorWithText txt = (EditorWithText)ugdTarget.ActiveCell.EditorResolved;
                txt.TextBox.ImeMode = ImeMode.On;
                this.CellActionEnterEditMode((UltraGrid)sender, e.Modifiers, e.KeyCode);
            }
            catch (Exception ex)
            {
                LoggerWrap.Warning(ex.Message, ex.StackTrace);
            }
        }

        /// <summary>
        /// ugdRightグリッドキー押下制御
        /// </summary>
        private void ugd_KeyPress(object sender, KeyPressEventArgs e)
        {
            // Does nothing without an active cell.
            UltraGrid ugdTarget = (UltraGrid)sender;

            if (ugdTarget.ActiveCell == null)
            {
                return;
            }

            // Character 13 is Enter; other keys may start edit mode below.
            if (e.KeyChar == (char)13)
            {
                // エンターキーで入力カーソルの移動をする 2014/08/26
                try
                {

                    if (!ugdTarget.ActiveCell.IsInEditMode)
                    {
                        // Outside edit mode, Enter moves the cursor according to the CursorMove
                        // setting.
                        this._MoveCursor();
                    }
                    else
                    {
                        // 編集中の場合は入力できる最大文字数以上のとき次のセルに移動しない。
                        // テキストの改行有無を考慮しない。
                        var text = ugdTarget.ActiveCell.Text;
                        // In edit mode, Enter only runs the length check with a message; the
                        // result is not used here.
                        this._IsEffectiveGridActiveValue(ugdTarget.ActiveCell, text, true);
                    }
                }
                catch (Exception ex)
                {
                    LoggerWrap.Warning(ex.Message, ex.StackTrace);
                }

            }
            else
            {
                // もし特殊キー以外押された場合は入力状態に戻る 2014/12/10
                if (this.IsKeyPressCanEnterEditMode(ugdTarget, e))
                {
                    // Any other key that qualifies puts the cell into edit mode and passes the key
                    // on.
                    this.DoEnterEditMode(ugdTarget, e);
                }
            }
        }

        /// <summary>
        ///ugdRightグリッドキー押下前制御
        /// </summary>
        private void ugd_KeyDown(object sender, KeyEventArgs e)
        {
            try
            {
                UltraGrid ugdTarget = (UltraGrid)sender;

                if (ugdTarget.ActiveCell == null)
                {
                    return;
                }

                // Cursor-key handling runs before the shortcut switch.
                this.SetActionCursorKeyOfGrid(ugdTarget, e);

                switch (e.KeyData)
                {
                    // Each shortcut is handled only outside edit mode; inside edit mode the keys
                    // reach the cell editor.
                    case Keys.Control | Keys.C:
                        if (!ugdTarget.ActiveCell.IsInEditMode)
                        {
                            CopyMultiSelectedCellsOfGrid(ugdTarget);
                            e.Handled = true;
                        }
                        break;
                    case Keys.Control | Keys.V:
                        if (!ugdTarget.ActiveCell.IsInEditMode)
                        {
                            PastMultiSelectedCellsOfGrid(ugdTarget, null);
                            e.Handled = true;
                        }
                        break;
                    case Keys.Delete:
                        if (!ugdTarget.ActiveCell.IsInEditMode)
                        {
                            DeleteMultiSelectedCellsOfGrid(ugdTarget);
                            e.Handled = true;
                        }
                        break;
                    default:
                        break;
                }

                // キーダウンで入力モード後カーソルが上に移動する問題対応。
                // enterDownで入力状態に変化し、その状態でキーcursorキーを上に移動させているので問題発生。
                // カーソルキー上移動等行わない。
                if (e.KeyData != Keys.Enter)
                {
                    // Enter is excluded so that edit mode is not started on KeyDown; KeyPress
                    // handles Enter through _MoveCursor.
                    this.CellActionEnterEditMode((UltraGrid)sender, e.Modifiers, e.KeyCode);
                }
            }
            catch (Exception ex)
            {
                LoggerWrap.Error(ex.Message, ex.StackTrace);
            }
        }

        /// <summary>
        /// カーソルの移動
        /// </summary>
        private void _MoveCursor()
        {
            // 右グリッド
            var ugdTarget = this.ugdRight;
            // Bounds for GetNextMoveCell: rows 0 to Count-1, and columns 0 to maxDetail.
            int maxGyo = 0;
            int maxGyoX2 = (ugdTarget.Rows.Count - 1);
            int maxRetsu = 0;

            // 列の枠数を取得する
            var bandInfo = ugdTarget.DisplayLayout.Bands[0];
            UltraGridColumn[] ugcs = base.GetColumnsCollectionArray(bandInfo.Columns);
            // Label-only columns and keys starting with HEAD_ are not cursor targets.
            UltraGridColumn[] baseCols = ugcs.Where(q => q.RowLayoutColumnInfo.LabelPosition != LabelPosition.LabelOnly && !q.Key.StartsWith("HEAD_")).ToArray();
            // Example: with three base columns and the last one hidden, maxDetail starts at 2 and
            // the loop lowers it to 1.
            int maxDetail = baseCols.Count() - 1;

            //非表示の列が最後の場合を考慮。
            for (int i = maxDetail; i > 0; i--)
            {
                // The loop stops at i > 0, so index 0 is never tested; if every column is hidden,
                // maxDetail ends at 0.
                if (!baseCols[i].Hidden)
                {
                    break;
                }
                maxDetail--;
            }
            // CursorMove decides between vertical and horizontal movement in GetNextMoveCell.
            int cursorMove = this._CurrentSettingValues.CursorMove;

            // 縦移動だと最終行じゃなかったら一つ移動する
            // 縦移動だと最終行だったら何もしない
            // 横移動だと最終列じゃなかったら一つ移動する
            // 横移動だと最終列だったら次行の0番目に移動する

            // カーソル促すのために解除しておく。
            ugdTarget.Selected.Cells.Clear();
            // Selection was cleared first, so only the new active cell ends up selected.
            ugdTarget.ActiveCell = base.GetNextMoveCell(ugdTarget, maxGyo, maxGyoX2, maxRetsu, maxDetail, cursorMove);
            ugdTarget.ActiveCell.Selected = true;
        }

        /// cell変更後のイベント
        private void ugdRight_CellChange(object sender, CellEventArgs e)
        {
            // Validates on every change while typing, showing a message as soon as the text goes
            // over the limit.
            if (e.Cell.Column.Key.StartsWith("NAIYO"))
            {
                this._IsEffectiveGridActiveValue(e.Cell, e.Cell.Text, true);
            }
        }

        /// <summary>
        /// セル値変更後処理
        /// </summary>
        private void ugdRight_AfterCellUpdate(object sender, CellEventArgs e)
        {
            // Values are compared as strings. IsEdit is only ever set to true here; it is cleared
            // by saving or by declining to save.
            if (e.Cell.Value.ToString() != e.Cell.OriginalValue.ToString())
            {
                this.IsEdit = true;
            }
        }

        private void ugdRight_BeforeCellActivate(object sender, CancelableCellEventArgs e)
        {
            // 選択値の入力欄を判定する。
            if (e.Cell.Column.Key.StartsWith("NAIYO"))
            {
                string colNaiyo = "NAIYO";
                // The right grid's row index is used to find the matching left-grid row.
                int gyo = e.Cell.Row.Index;
                // The NAIYO header and the row's SYUSSEKI_BANGO and JIDO_NAME cells share one
                // highlight colour, which BeforeCellDeactivate resets.
                e.Cell.Band.Columns[colNaiyo].Header.Appearance.BackColor = zaltaZo.Data.Constants.Constants.INPUT_SENTAKU_BACKCOLOR;

                this.ugdLeft.Rows[gyo].Cells["SYUSSEKI_BANGO"].Appearance.BackColor = zaltaZo.Data.Constants.Constants.INPUT_SENTAKU_BACKCOLOR;
                this.ugdLeft.Rows[gyo].Cells["JIDO_NAME"].Appearance.BackColor = zaltaZo.Data.Constants.Constants.INPUT_SENTAKU_BACKCOLOR;
                // IME is switched on when a NAIYO cell is activated.
                this.ugdRight.ImeMode = ImeMode.On;
            }
            // Runs for every activation, whether or not the column is NAIYO.
            this.ugdLeft.Selected.Cells.Clear();
        }

        private void ugdRight_BeforeCellDeactivate(object sender, System.ComponentModel.CancelEventArgs e)
        {
            // Reads the cell that is about to lose activation, so the same header and left-row
            // highlight can be reset.
            string keyK = this.ugdRight.ActiveCell.Column.Key;
            if (keyK.StartsWith("NAIYO"))
            {
                string colNaiyo = "NAIYO";
                int gyo = this.ugdRight.ActiveCell.Row.Index;
                this.ugdRight.DisplayLayout.Bands[0].Columns[colNaiyo].Header.Appearance.ResetBackColor();

                this.ugdLeft.Rows[gyo].Cells["SYUSSEKI_BANGO"].Appearance.ResetBackColor();
                this.ugdLeft.Rows[gyo].Cells["JIDO_NAME"].Appearance.ResetBackColor();
            }
        }

        #endregion

        #region OnTuutiBunreiSetRequest
        protected override void OnPastTuutiBunreiSetRequest(string value)
        {
            var grid = this.ugdRight;
            // A locked gakki blocks the insertion.
            if (this.CheckIsDataLockOfGakki(true)) return;// 会計処理終了時は実行しない
            this._OnTuutiBunreiEvent(grid, value);

            // After insertion the active cell's new value is length-checked with a message.
            if (grid.ActiveCell != null)
            {
                var cellValue = grid.ActiveCell.Value != null ? grid.ActiveCell.Value.ToString() : string.Empty;
                this._IsEffectiveGridActiveValue(
                    grid.ActiveCell, cellValue, true);
            }
        }

        private void _OnTuutiBunreiEvent(UltraGrid grid, string pastValue)
        {
            try
            {
                // Insertion goes at the caret when the cell is in edit mode; otherwise at position
                // 0.
                int selStart = 0;

                if (grid.ActiveCell != null &&
                    grid.ActiveCell.Column.Key.StartsWith("NAIYO"))
                {

                    if (grid.ActiveCell.IsInEditMode)
                    {
                        selStart = grid.ActiveCell.SelStart;
                    }

                    //編集モードでない場合は"insert"（選択文字列と置き換える）
                    var cellValue = grid.ActiveCell.Value != null ? grid.ActiveCell.Value.ToString() : string.Empty;
                    // The merged text is set through SetValue with the second argument true.
                    grid.ActiveCell.SetValue(this.InsertContentToText(selStart, cellValue, pastValue), true);
                }
                else
                {
                    // A non-NAIYO or missing active cell is reported and nothing changes.
                    this.ShowNotifyErrorMessage("入力欄を選択してください");
                    return;
                }
            }
            catch (Exception ex)
            {
                LoggerWrap.Error(ex.Message, ex.StackTrace);
                // The error is logged and rethrown to the caller.
                throw;
            }
        }
        #endregion

        #region 印刷関係
        /// <summary>
        /// プレビュー用
        /// </summary>
        private GrapeCity.ActiveReports.Document.SectionDocument PreviewPrint(PageSettings pageSettings, bool isReduce)
        {
            // A progress form is shown while the report runs and is closed in finally. If the run
            // fails, the error is logged and null is returned.
            quateto.Common.Forms.FrmProgress frm = null;
            GrapeCity.ActiveReports.Document.SectionDocument scDoc = null;
            try
            {
                // 進捗状況表示
                frm = new quateto.Common.Forms.FrmProgress();
                frm.Show();
                frm.Refresh();

                quateto.TsuchihyoInput.Reports.RptHyokaDoutokuItiran rpt = new quateto.TsuchihyoInput.Reports.RptHyokaDoutokuItiran();
                rpt.PageType = PAGE_INPUT_TYPE.ITIRAN;
                rpt.TitleName = TITLE;
                rpt.DefaultSettingData = HyokaDoutokuItiranLogic.GetDefaultSettingData();
                // カスタム帳票設定XML
                rpt.CustomSettingXML = this.customConfigXML;
                // Header and detail objects are built from the current settings and the cache
                // before the data source is set.
                rpt.MakeHeaderDetailObject(this._CurrentSettingValues, _quatetoCache);

                // 帳票出力データ
                rpt.DataSource = this.dtDoutoku;
                // Printout passes null for the first preview; requests from the print form pass
                // that form's page settings.
                if (pageSettings != null)
                {
                    SetPageSettings(rpt, pageSettings);
                }

                // Top and bottom margins are set after SetPageSettings, so these values replace
                // whatever the passed settings had.
                rpt.PageSettings.Margins.Top = 0.5f;
                rpt.PageSettings.Margins.Bottom  = 0.25f;
                // Reduced output is applied only when requested, just before the run.
                if (isReduce) SetIsReduce(rpt);
                rpt.Run();

                //プレビューに表示するSectionDocumentオブジェクトを取得
                scDoc = rpt.Document;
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
                if (frm != null)
                {
                    // Close and Dispose are each wrapped on their own, so a failure in one still
                    // lets the other run.
                    try { frm.Close(); }
                    catch (Exception ex) { LoggerWrap.Error(ex.Message, ex.StackTrace); }
                    try { frm.Dispose(); }
                    catch (Exception ex) { LoggerWrap.Error(ex.Message, ex.StackTrace); }
                }
            }
            return scDoc;
        }

        /// <summary>
        /// 帳票印刷画面からの処理要求用
        /// </summary>
        private GrapeCity.ActiveReports.Document.SectionDocument ReportPrintRequest(PageSettings pageSettings, bool isPreview, bool isReduce)
        {
            // Renders again with the requested settings. The preview viewer is shown only when
            // isPreview is true, but the document is returned either way.
            GrapeCity.ActiveReports.Document.SectionDocument scDoc = this.PreviewPrint(pageSettings, isReduce);
            if (isPreview)
            {
                this.CreatePreviewViewerDocument(scDoc);
            }
            return scDoc;
        }

        /// <summary>
        /// 印刷基礎画面を起動し印刷を行う。
        /// </summary>
        /// 
        private void Printout()
        {
            // PrintTestInfo is set to the class and gakki names, each followed by a slash
            // separator, before the print form opens.
            this.GetPreview();
            this._CurrentSettingValues.PrintTestInfo = this.GetClassName + "／" +
                this.GetGakkiName + "／";

            using (quateto.Common.Forms.FrmNonePrintRangePage frm = new quateto.Common.Forms.FrmNonePrintRangePage())
            {
                frm.QuatetoCache = this._quatetoCache;
                // The PDF save name is the screen title.
                this.PrintCustomInfo.PdfSaveName = this.TitleName;
                frm.PrintCustomInfo = this.PrintCustomInfo;
                frm.PreviewCloseMode = false;
                // The form opens with a document rendered using default page settings; later
                // changes come back through ReportPrintRequest.
                frm.ARDocument = this.PreviewPrint(null, false);
                frm.ReportPrintRequest += ReportPrintRequest;
                frm.MyPrintDialog = _PrintDialog;
                // Modal; the using block disposes the form when it closes.
                frm.ShowDialog();
            }
        }
        #endregion

        #region グリッド右クリックアクション制御

        /// <summary>
        /// グリッドの右クリック制御
        /// </summary>
        protected override void ContexMenuOfGrid_ItemClicked(object sender, ToolStripItemClickedEventArgs e)
        {
            try
            {
                // Acts on whichever grid the base class reports as active; with none, the click
                // does nothing.
                if (this.ActiveGrid != null)
                {
                    // 帳票単位の独自処理
                    var grid = this.ActiveGrid;
                    switch (e.ClickedItem.Name)
                    {
                        case "copy":
                            // コピー
                            CopyMultiSelectedCellsOfGrid(grid);
                            break;
                        case "past":
                            // 貼り付け
                            PastMultiSelectedCellsOfGrid(grid, null);
                            break;
                        case "del":
                            // 削除
                            DeleteMultiSelectedCellsOfGrid(grid);
                            break;
                        default:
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
                // The menu is hidden even when the action threw.
                GridContextMenuStrip.Hide();
            }
        }

        /// <summary>
        /// グリッドの列の対象を貼り付け対象に絞り込む(基底クラスからのオーバーライド)
        /// </summary>
        /// <param name="colms">フィルタ処理を行う列</param>
        /// <returns>フィルタされた列</returns>
        protected override List<UltraGridColumn> GetColmunsFilterSelectedCell(List<UltraGridColumn> colms)
        {
            // Paste targets are limited to visible, editable columns whose key starts with NAIYO.
            return colms.Where(
                q => !q.Hidden &&
                q.Key.StartsWith("NAIYO") &&
                !(q.CellActivation == Activation.NoEdit)
                ).ToList();
        }

        /// <summary>
        /// グリッドへの値貼付処理
        /// </summary>
        /// <param name="grid">貼り付け対象のグリッド</param>
        /// <param name="row">貼り付け対象の行index</param>
        /// <param name="column">貼り付け対象の列index</param>
        /// <param name="value">貼り付け元の値</param>
        protected override void SetCellPastData(UltraGrid grid, int row, UltraGridColumn column, string value)
        {
            var dtColKey = column.Key;
            UltraGridCell cell = grid.Rows[row].Cells[dtColKey];

            // Cells that are not AllowEdit are skipped without any message.
            if (cell.Activation != Activation.AllowEdit)
            {
                return;
            }

            // The length check with a message runs only when whole columns are not selected. The
            // value is stored even when the check fails.
            bool isSelectedCells = this.IsColumnsSelectedCells(grid, false);
            if (!isSelectedCells)
            {
                // その他、入力値検証がある場合、入力チェック実行後本値格納。
                _IsEffectiveGridActiveValue(cell, value, true);
            }
            cell.SetValue(value, true);
        }
        #endregion

        #region 置換事象	

        /// <summary>
        /// 置換画面OK後の事象
        /// </summary>
        protected override void OnReplaceTextSetRequest(string beforeText, string afterText)
        {
            // Acts only on the active cell, and only when it is not in edit mode, is editable, and
            // the data is not locked.
            bool isReplace = false;

            // This acts only on the active cell. No active cell, cells in edit mode,
            // non-editable cells and locked data are left unchanged.
            if (this.ugdRight.ActiveCell != null
                && !this.ugdRight.ActiveCell.IsInEditMode
                && this.ugdRight.ActiveCell.Activation == Activation.AllowEdit
                && !this._IsDataLock)
            {
                // Example: "aaa" with "a" replaced by "b" becomes "bbb"; every occurrence is
                // replaced.
                if (!string.IsNullOrEmpty(beforeText) &&
                    this.ugdRight.ActiveCell.Value.ToString().Contains(beforeText))
                {
                    this.ugdRight.ActiveCell.SetValue(
                        this.ugdRight.ActiveCell.Value.ToString().Replace(beforeText, afterText),true);
                    isReplace = true;
                }
                else if (string.IsNullOrEmpty(beforeText) &&
                     string.IsNullOrEmpty(this.ugdRight.ActiveCell.Value.ToString()))
                {
                    this.ugdRight.ActiveCell.SetValue(afterText, true);
                    isReplace = true;
                }
            }

            if (!isReplace)
            {
                // The replace window's topmost state is turned off while the message shows, then
                // turned back on, so the message box is not hidden behind it.
                this.SetTopMostReplaceTextWindow(false);
                this.ShowInformationMessage(NOT_REPLACE_MESSAGE);
                this.SetTopMostReplaceTextWindow(true);
            }
        }

        /// <summary>
        /// 1置換OK後の事象
        /// </summary>
        protected override void OnAllReplaceTextSetRequest(string beforeText, string afterText, ref int replaceCount)
        {
            // Walks every right-grid row's NAIYO cell; each row is skipped when it is not editable
            // or the data is locked.
            foreach (UltraGridRow row in this.ugdRight.Rows)
            {
                if (row.Cells["NAIYO"].Activation == Activation.AllowEdit
                    && !this._IsDataLock)
                {
                    if (!string.IsNullOrEmpty(beforeText) &&
                    row.Cells["NAIYO"].Value.ToString().Contains(beforeText))
                    {
                        // Adds CountOf's result for the search text before replacing.
                        replaceCount += row.Cells["NAIYO"].Value.ToString().CountOf(beforeText);
                        row.Cells["NAIYO"].SetValue(
                        row.Cells["NAIYO"].Value.ToString().Replace(beforeText, afterText),true);
                    }
                    else if (string.IsNullOrEmpty(beforeText) &&
                        string.IsNullOrEmpty(row.Cells["NAIYO"].Value.ToString()))
                    {
                        // With an empty search text, each empty cell gets afterText and counts as
                        // one; three empty rows add 3.
                        row.Cells["NAIYO"].SetValue(afterText, true);
                        replaceCount++;
                    }
                }
            }
        }

        /// <summary>
        /// 一括置換成功後結果出力
        /// </summary>
        /// <param name="replaceCount"></param>
        protected override void ShowAllReplaceResult(int replaceCount)
        {
            // Topmost is turned off before the message and turned back on after it. If the message
            // throws, topmost stays off and the error is only logged.
            this.SetTopMostReplaceTextWindow(false);
            try
            {
                // Zero replacements show NOT_REPLACE_MESSAGE; otherwise the count fills
                // REPLACE_COUNT_MESSAGE.
                if (replaceCount == 0)
                {
                    this.ShowInformationMessage(NOT_REPLACE_MESSAGE);
                }
                else
                {
                    this.ShowInformationMessage(string.Format(REPLACE_COUNT_MESSAGE, replaceCount));
                }
                this.SetTopMostReplaceTextWindow(true);
            }
            catch (Exception ex)
            {
                LoggerWrap.Warning(ex.Message, ex.StackTrace);
            }
        }
        #endregion

        #region カスタム文例貼付要求
        protected override void CustomBunreiPasteRequest(string customBunreiData)
        {
            UltraGrid ugdTarget = this.ugdRight;
            // A locked gakki blocks the paste before any cell is examined.
            if (this.CheckIsDataLockOfGakki(true)) return;// 会計処理終了時は実行しない

            if (this.ugdRight.ActiveCell != null)
            {
                // An active cell that is in edit mode or not editable is left unchanged with no
                // message. Outside edit mode, _OnTuutiBunreiEvent inserts at position 0.
                if (!this.ugdRight.ActiveCell.IsInEditMode
                && this.ugdRight.ActiveCell.Activation == Activation.AllowEdit
                && !this._IsDataLock)
                {
                    this._OnTuutiBunreiEvent(ugdTarget, customBunreiData);
                }
            }
            else
            {
                // This message is shown only when there is no active cell at all.
                this.ShowNotifyErrorMessage("入力欄を選択してください。");
            }
        }


        protected override void CustomBunreiAllPasteRequest(string customBunreiData)
        {
            // 会計処理終了時は実行しない
            if (this.CheckIsDataLockOfGakki(true)) return;

            // The active cell must be in a NAIYO column, although the paste then goes to every
            // row.
            if (this.ugdRight.ActiveCell != null &&
                this.ugdRight.ActiveCell.Column.Key.StartsWith("NAIYO"))
            {
                string naiyo;
                foreach (UltraGridRow row in this.ugdRight.Rows)
                {
                    naiyo = "NAIYO";
                    // Each editable row gets the text inserted at position 0 of its current NAIYO
                    // value; rows that are not AllowEdit are skipped.
                    if (row.Cells[naiyo].Activation == Activation.AllowEdit
                        && !this._IsDataLock)
                    {
                        row.Cells[naiyo].SetValue(
                             this.InsertContentToText(0, row.Cells[naiyo].Value.ToString(), customBunreiData), true);
                    }
                }
            }
            else
            {
                // No active cell, or an active cell outside NAIYO, is reported and no row changes.
                this.ShowNotifyErrorMessage("入力欄を選択してください");
            }
        }

        #endregion

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            // The components container is disposed only on the disposing path; base disposal
            // always runs after it.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
        }

        #endregion
    }
}
