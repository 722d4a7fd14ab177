/*
 * Shows, edits, saves and prints per-viewpoint diagnostic sentences for a class in one editable
 * grid, ugdLeft, while ugdRight stays hidden. InitialaizeClassControl applies the settings and
 * configures the navis. InitializeLoadData then computes student and class score lists once per
 * class. PreLoadData turns those lists into display rows, and SetupGrid plus LoadGridData build
 * the columns and bind them. Saving checks the byte length of every editable SINDAN_ cell, writes
 * the rows inside a TransactionScope and reloads the screen. Printing builds a separate full list
 * with PrintLoadData and feeds it to RptBunsekiSindanKanten; _CurrentSettingValues, the cached
 * lists, IsEdit and _quatetoCache.IsValidate are shared by all these paths.
 */
namespace quateto.Bunseki.Controls.Main.Sub
{
    using System;
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.Data;
    using System.Linq;
    using System.Windows.Forms;
    using C1.Win.C1Chart;
    using global::Infragistics.Win.UltraWinGrid;
    using quateto.Bunseki.Controls.Main.Navi;
    using quateto.Bunseki.Logics;
    using quateto.Bunseki.Reports;
    using quateto.Common.Controls.Main;
    using quateto.Common.Controls.Main.Navi;
    using quateto.Common.Forms;
    using quateto.Common.Misc;
    using zaltaZo.Base.Extensions;
    using zaltaZo.Common.Extensions;
    using zaltaZo.Common.Utils;
    using zaltaZo.Data.Entities;
    using zaltaZo.Data.Enums;
    using zaltaZo.Data.Models;
    using System.Transactions;
    using GrapeCity.ActiveReports;
    using GrapeCity.ActiveReports.Document;
    using Visibility = System.Windows.Visibility;

    /// <summary>
    /// 観点別診断文モジュール
    /// </summary>
    public partial class BunsekiSindanKanten : SubHasGridBase
    {
        /// <summary>
        /// Header title passed to UpdateTitle; Printout also uses it as the PDF save name.
        /// </summary>
        private const String ___TITLE = "診断シート（観点別）";
        private const Char ___INDEX_DELIMITER = '_';
        private const Int32 ___LEFT_GRID_WIDTH = 500;
        /// <summary>
        /// Placement constants used by SetupGrid and OnResize: the grid sits at (4, 0), is 1 pixel
        /// shorter than pnlSubBody, and is 2 × 4 = 8 pixels narrower.
        /// </summary>
        private const Int32 ___GRID_LEFT_POSITION = 4;
        private const Int32 ___GRID_TOP_POSITION = 0;
        private const Int32 ___LEFT_RIGHT_SPACE_OFFSET = 30;
        private const Int32 ___RIGHT_SPACE_OFFSET = 4;
        private const Int32 ___BOTTOM_SPACE_OFFSET = 1;
        private const Int32 ___TASSEI_TEST_TYPE = 22;
        /// <summary>
        /// 右ナビ
        /// </summary>
        RightNaviBunseki _rightNavi;


        /// <summary>
        /// 評価基準一覧データ
        /// </summary>
        private List<HyokakijyunData> _hyokaKijyunData = null;

        /// <summary>
        /// 教科一覧データ
        /// </summary>
        private List<KyokaData> _kyokaData = null;

        /// <summary>
        /// 児童得点一覧データ
        /// </summary>
        private List<JidoTokutenData> _jidoTokutenData = null;

        /// <summary>
        /// クラス集計データ
        /// </summary>
        private List<JidoTokutenData> _classTotatudoData = null;

        /// <summary>
        /// 印刷用の観点別診断データ
        /// </summary>
        private List<BunsekiSindanKantenGridData> _bunsekisindanKantenList = null;

        /// <summary>
        /// 表示用の観点別診断データ
        /// </summary>
        private List<BunsekiSindanKantenGridData> _sindanKantenData = null;

        /// <summary>
        /// 分析観点別診断文モジュールロジック
        /// </summary>
        private BunsekiSindanKantenLogic BunsekiSindanKantenLogic = new BunsekiSindanKantenLogic(BLCLSID.BunsekiSindanKantenLogic);

        /// <summary>
        /// 必要なデザイナ変数です。
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// 観点別診断シートモジュールコンストラクタ
        /// </summary>
        /// <param name="uctlLeftNavi">左ナビゲート</param>
        /// <param name="uctlRightNavi">右ナビゲート</param>
        public BunsekiSindanKanten(LeftNavi uctlLeftNavi, RightNaviBunseki uctlRightNavi)
        {
            // Must run before the event wiring below, because it creates c1RadarChart, which
            // PreLoadData and PrintLoadData later hand to the logic object.
            InitializeComponent();

            // Set again in InitializeControl after base.InitializeControl runs, so the module ends
            // up in SHUKEI cache mode either way.
            this._useCacheModeType = CACHE_MODE_TYPE.SHUKEI;
            this._leftNavi = uctlLeftNavi;
            this._rightNavi = uctlRightNavi;
            // Stamps this module's page code on the shared right navi before any navi event can
            // reach the handlers wired below.
            this._rightNavi.subPageCode = 401;
            TitleName = ___TITLE;

            // Created once and handed to every FrmPrintPage through MyPrintDialog, so all print
            // sessions of this control share the same dialog instance.
            this._PrintDialog = new PrintDialog();

            // These four handlers are the entry points for resizing, navi changes and the update
            // button; everything else is reached through them or through the base class.
            this.Resize += new EventHandler(OnResize);
            this.LeftNaviChanged += new EventHandler(OnLeftNaviChanged);
            this.RightNaviChanged += new EventHandler(OnRightNaviChanged);
            this.UpdateData += new EventHandler(OnUpdateData);

            // ugdLeft関連
            ugdLeft.KeyPress += new KeyPressEventHandler(ugd_KeyPress);
            // KeyPress handles Enter and starting edits, while KeyDown forwards every other key on
            // SINDAN_ cells, so the two handlers split the keyboard between them.
            ugdLeft.KeyDown += new KeyEventHandler(ugd_KeyDown);
            // The handlers from here on give double-click editing, a default active cell on focus,
            // the IsEdit flag, scroll reset, live length checks and row formatting.
            ugdLeft.DoubleClickCell += DoDoubleClickCell_EnterEditMode;
            ugdLeft.Enter += ugdLeft_Enter;
            ugdLeft.AfterCellUpdate += new CellEventHandler(ugdLeft_AfterCellUpdate);
            ugdLeft.BeforeCellActivate += ugdLeft_BeforeCellActivate;
            ugdLeft.CellChange += new CellEventHandler(ugdLeft_CellChange);
            ugdLeft.InitializeRow += new InitializeRowEventHandler(ugd_InitializeRow);

        }

        /// <summary>
        /// 初期化
        /// </summary>
        public override void InitializeControl()
        {
            // Exceptions are logged and shown, not rethrown, so InitialaizeClassControl goes on to
            // configure the navis even if this step fails.
            try
            {
                // The base initialization runs first; the assignments after it override what it
                // sets for this module.
                base.InitializeControl();
                this._useCacheModeType = CACHE_MODE_TYPE.SHUKEI;
                this.pnlSubControl.Visible = false;
                // グリッド設定
                this.ugdLeft.Dock = this.ugdRight.Dock = System.Windows.Forms.DockStyle.None;
                // InterruptMode is a base-class flag; this module always turns it off on
                // initialization.
                this.InterruptMode = false;
                // Item list that MakeTitleInfo receives each time the title is refreshed here and
                // in OnLeftNaviChanged.
                this._TitleInfoItems = new Int32[] { 3, 5 };
                // Rebuilds _CurrentSettingValues from the navis; the explicit assignments after it
                // then override individual fields.
                this.SetCurrentSettingValues();
                this._CurrentSettingValues.DispKantenBunkatu = this.GetCacheOfConfigInfoDataByGengoBunkatu == 1 ? KANTEN_BUNKATU.BUNKATU : KANTEN_BUNKATU.NORMAL;
                this._CurrentSettingValues.TestOtherCd = 1;// 本テスト固定
                // This overwrites the value set two lines above, so DispKantenBunkatu ends up as
                // the raw cached config number cast to the enum, not the 1→BUNKATU mapping.
                this._CurrentSettingValues.DispKantenBunkatu = (KANTEN_BUNKATU)this.GetCacheOfConfigInfoDataByGengoBunkatu;
                // IsChecked is a nullable bool, so `== true` makes a null (indeterminate) radio
                // state fall to OTHER or NO.
                this._CurrentSettingValues.DispKyoka = this._rightNavi.rbtnDispKyoka_1.IsChecked == true ? DISP_KYOKA.HYOJYUN : DISP_KYOKA.OTHER;
                this._CurrentSettingValues.DispClassAvg = this._rightNavi.rbtnDispClassAvg_1.IsChecked == true ? BOOL_YES_NO.YES : BOOL_YES_NO.NO;
                this._CurrentSettingValues.DispHantei = this._rightNavi.rbtnDispHantei_1.IsChecked == true ? BOOL_YES_NO.YES : BOOL_YES_NO.NO;
                // Refreshes the header with the settings applied above.
                this.UpdateTitle(this.TitleName, this.MakeTitleInfo(this._TitleInfoItems));
            }
            catch (Exception ex)
            {
                LoggerWrap.Error(ex.Message, ex.StackTrace);
                ShowExceptionMessage(ex);
            }
        }

        /// <summary>
        /// 左ﾅﾋﾞ初期設定
        /// </summary>
        public override void InitializeLeftNavi()
        {
            // While IsUnderDevelopmentFunc is true, the left navi is left exactly as the previous
            // module configured it.
            if (!IsUnderDevelopmentFunc)
            {
                // suspendMode stays on while visibility and list options change and is cleared
                // before ResetGakunenOfCurrentClass, so that final call runs with the navi active.
                _leftNavi.suspendMode = true;
                // 学年
                _leftNavi.grdGakunen.Visibility = Visibility.Collapsed;
                // クラス
                _leftNavi.grdClass.Visibility = Visibility.Visible;
                // 教科
                _leftNavi.grdKyoka.Visibility = Visibility.Collapsed;
                // 学期
                _leftNavi.grdGakki.Visibility = Visibility.Visible;
                // 児童番号
                _leftNavi.grdJido.Visibility = Visibility.Visible;
                // 表示する教科
                _leftNavi.KyokaUseType = KYOKA_USE_TYPE.DEFAULT;
                // Kyoka list is enabled with KYOKA_USE_TYPE.DEFAULT even though its row is
                // collapsed above.
                _leftNavi.EnableKyokaListBox();
                // 学期選択列がいくつか(年間は×)
                _leftNavi.HasNenkanGakkiListBox(false);
                _leftNavi.suspendMode = false;
                _leftNavi.ResetGakunenOfCurrentClass();
            }
        }

        /// <summary>
        /// 右ナビ初期設定
        /// </summary>
        public override void InitializeRightNavi()
        {
            // Same guard as InitializeLeftNavi: under development, the right navi keeps its
            // current layout.
            if (!IsUnderDevelopmentFunc)
            {
                // All visibility and radio changes below are made with suspendMode set; it is
                // cleared at the end of the block.
                _rightNavi.suspendMode = true;
                // 保存
                _rightNavi.fncSave.Visibility = Visibility.Visible;
                // 印刷
                _rightNavi.fncPrint.Visibility = Visibility.Visible;
                // 学習の把握
                _rightNavi.fncGakusyuTotatudo.Visibility = Visibility.Collapsed;
                // 出力形式
                _rightNavi.fncOutputType.Visibility = Visibility.Visible;
                // 設定
                _rightNavi.fncSettei.Visibility = Visibility.Visible;
                // 表示科目
                _rightNavi.fncDispKyoka.Visibility = Visibility.Visible;
                // 表示モード
                _rightNavi.fncDispMode.Visibility = Visibility.Collapsed;
                // クラス平均ライン
                _rightNavi.fncDispClassAvg.Visibility = Visibility.Visible;
                // 元号区分
                _rightNavi.fncDispGengo.Visibility = Visibility.Visible;
                // 判定
                _rightNavi.fncDispHantei.Visibility = Visibility.Visible;
                // 設定
                _rightNavi.fncSetteiRadar.Visibility = Visibility.Collapsed;
                // 先頭診断文設定
                _rightNavi.fncSetteiSindanbunTangen.Visibility = Visibility.Collapsed;
                // 本文診断文設定
                _rightNavi.fncSetteiSindanbunKanten.Visibility = Visibility.Collapsed;
                // Excel出力
                _rightNavi.fncOutputExcel.Visibility = Visibility.Collapsed;
                // グリッド切替
                _rightNavi.fncGridControl.Visibility = Visibility.Visible;
                // クラス平均ライン
                _rightNavi.txtDispClassAvg.Text = "クラス平均ライン";
                // 出力形式は、先生の印刷を指定
                _rightNavi.rbtnOutputType_2.IsChecked = true;
                // 元号区分
                if (this.GetCacheOfConfigInfoDataByGengoBunkatu == 1)
                {
                    // 一桁元号
                    _rightNavi.rbtnDispGengo_1.IsChecked = true;
                }
                else
                {
                    // 二桁元号
                    _rightNavi.rbtnDispGengo_2.IsChecked = true;
                }
                // Navi events resume only after every default above is in place.
                _rightNavi.suspendMode = false;
            }
        }

        /// <summary>
        /// Class用ｺﾝﾄﾛｰﾙ初期化
        /// </summary>
        public override void InitialaizeClassControl()
        {
            // Order matters: InitializeControl reads the right navi's display radio buttons into
            // _CurrentSettingValues before InitializeRightNavi resets the output-type and gengo
            // buttons.
            try
            {
                this.InitializeControl();
                this.InitializeLeftNavi();
                this.InitializeRightNavi();
            }
            catch (Exception ex)
            {
                // A failure is logged and shown; the navis may be left partly configured.
                LoggerWrap.Error(ex.Message, ex.StackTrace);
                ShowExceptionMessage(ex);
            }
        }

        /// <summary>
        /// データのロード前処理(最低限1回しか取得しないデータなど)
        /// </summary>
        protected override void InitializeLoadData()
        {
            // Runs once per class (see OnLeftNaviChanged case 2). PreLoadData and PrintLoadData
            // reuse _jidoTokutenData and _classTotatudoData without recomputing them, so both
            // lists must be refreshed here whenever the class changes.
            try
            {
                // Tangen and evaluation-criteria lists come straight from the base cache; if a
                // later line throws, the score lists keep their previous values.
                this._tangenData = base.GetCacheOfTangenData;
                this._hyokaKijyunData = base.GetCacheOfHyokakijyunData;
                // 児童得点
                this._jidoTokutenData = this.BunsekiSindanKantenLogic.GetJidoTotatudoData(base.GetCacheOfTokutenData, this._tangenData, base.GetCacheOfJidoData, this._CurrentSettingValues);
                // クラス得点
                this._classTotatudoData = this.BunsekiSindanKantenLogic.GetTotatudoOfClass(base.GetCacheOfTokutenData, this._tangenData, base.GetCacheOfJidoData, this._CurrentSettingValues);
            }
            catch (Exception ex)
            {
                LoggerWrap.Error(ex.Message, ex.StackTrace);
                ShowExceptionMessage(ex);
            }
        }

        /// <summary>
        /// 前処理
        /// </summary>
        protected override void PreLoadData()
        {
            // Recomputes the display rows from the current settings; it runs again after every
            // grid-affecting navi change and after each successful save or reset.
            try
            {
                // 教科
                this._kyokaData = this.BunsekiSindanKantenLogic.GetKyokaDataByType(base.GetCacheOfKyokaMaster, this._CurrentSettingValues);
                // The inner try only logs a warning on failure, which leaves _sindanKantenData
                // unchanged; LoadGridData then binds whatever list it still holds.
                try
                {
                    // Opened here and closed in the finally block, so the shukei connection never
                    // stays open across calls, even when the logic throws.
                    this._dcOfShukei.Connect(false);
                    // 児童得点
                    this._sindanKantenData = this.BunsekiSindanKantenLogic.GetSindanKantenDataByJido(this._dcOfShukei, this._kyokaData, base.GetCacheOfKantenMaster, this._jidoTokutenData, this._classTotatudoData, base.GetCacheOfJidoData, this._hyokaKijyunData, this._CurrentSettingValues, this.c1RadarChart);
                }
                catch (Exception ex)
                {
                    LoggerWrap.Warning(ex.Message, ex.StackTrace);
                }
                finally
                {
                    this._dcOfShukei.DisConnect();
                }
            }
            catch (Exception ex)
            {
                LoggerWrap.Error(ex.Message, ex.StackTrace);
                ShowExceptionMessage(ex);
            }
        }
        
        /// <summary>
        /// 前処理(印刷時は全部出す
        /// </summary>
        private void PrintLoadData()
        {
            // Same connect/compute/disconnect shape as PreLoadData, but it fills
            // _bunsekisindanKantenList with GetSindanKantenData (last argument false). It reuses
            // _kyokaData from the last PreLoadData, so PreLoadData must have run first.
            try
            {
                try
                {
                    this._dcOfShukei.Connect(false);
                    // 児童得点
                    this._bunsekisindanKantenList = this.BunsekiSindanKantenLogic.GetSindanKantenData(this._dcOfShukei, this._kyokaData, base.GetCacheOfKantenMaster, this._jidoTokutenData, this._classTotatudoData, base.GetCacheOfJidoData, this._hyokaKijyunData, this._CurrentSettingValues, this.c1RadarChart, false);
                }
                catch (Exception ex)
                {
                    // Failure only logs a warning; PreviewPrint then filters whatever list
                    // _bunsekisindanKantenList still holds.
                    LoggerWrap.Warning(ex.Message, ex.StackTrace);
                }
                finally
                {
                    this._dcOfShukei.DisConnect();
                }
            }
            catch (Exception ex)
            {
                LoggerWrap.Error(ex.Message, ex.StackTrace);
                ShowExceptionMessage(ex);
            }
        }

        /// <summary>
        /// GridDataの初期化
        /// </summary>
        protected void InitializeGridData()
        {
        }
        
        /// <summary>
        /// このモジュールで利用する表を取得
        /// </summary>
        protected override UltraGrid[] FormGrids
        {
            get
            {
                // The base class receives both grids, although SetupGrid hides ugdRight and only
                // ugdLeft carries data.
                return new UltraGrid[] { this.ugdLeft, this.ugdRight };
            }
        }

        /// <summary>
        /// グリッドの初期化
        /// </summary>
        protected override void SetupGrid()
        {
            // 右グリッドは使用しない
            ugdRight.Visible = false;
            // The base grid setup runs after ugdRight is hidden, and before the left band's layout
            // and columns are rebuilt below.
            base.SetupGrid();

            // グリッド設定
            ugdLeft.DataSource = null;
            // The scale is set on the logic object before AddDataColumnLeft builds the columns.
            this.BunsekiSindanKantenLogic.SetScaleOfGrid(this._CurrentSettingValues); // スケールの決定
            // Only the first band is configured; the rows bound in LoadGridData are flat.
            UltraGridBand leftBand = ugdLeft.DisplayLayout.Bands[0];
            leftBand.RowLayoutStyle = RowLayoutStyle.ColumnLayout;
            // Columns are rebuilt on every SetupGrid call, which is why reload paths always call
            // SetupGrid before LoadGridData or LoadData.
            this.BunsekiSindanKantenLogic.AddDataColumnLeft(leftBand, null, false, false, this._CurrentSettingValues);
            // Without this, empty filler rows would show below the data rows.
            ugdLeft.DisplayLayout.EmptyRowSettings.ShowEmptyRows = false;
            this.ugdLeft.Left = ___GRID_LEFT_POSITION;
            this.ugdLeft.Top = ___GRID_TOP_POSITION;
            // Same sizing as OnResize; for an 800×600 body panel the grid becomes 792 wide and 599
            // high.
            this.ugdLeft.Height = pnlSubBody.Height - ___BOTTOM_SPACE_OFFSET;
            this.ugdLeft.Width = pnlSubBody.Width - (___RIGHT_SPACE_OFFSET+___RIGHT_SPACE_OFFSET);
            // FullEditing draws every cell in its editor style, not only the active one.
            ugdLeft.DisplayLayout.Override.CellDisplayStyle = CellDisplayStyle.FullEditing;

            //セルを選択可能にする
            SetupDisplayLayoutCellSelectMode(ugdLeft, CellClickAction.CellSelect, SelectType.Single);
        }

        /// <summary>
        /// Gridへの値のセット
        /// </summary>
        /// <returns>取得結果が0件であったらfalse</returns>
        protected override bool LoadGridData()
        {
            try
            {
                // Wraps the current display list in a BindingSource; grid edits therefore flow
                // back into _sindanKantenData, which SaveData later writes.
                this.ugdLeft.DataSource = new BindingSource(this._sindanKantenData, null);
            }
            catch (Exception ex)
            {
                LoggerWrap.Error(ex.Message, ex.StackTrace);
                // Any binding failure is logged and rethrown wrapped in ApplicationException;
                // otherwise the method returns true.
                throw new ApplicationException("教科書会社選択リストの初期化に失敗しました。", ex);
            }
            return true;
            
        }

        /// <summary>
        /// 診断文の初期化
        /// </summary>
        /// <returns>初期化できたらtrue</returns>
        private Boolean RemoveData()
        {
            // Clears the stored diagnostic sentences for the current settings; it returns true
            // only if the logic reports success and the commit step is reached.
            Boolean retOkFlag = false;
            try
            {
                // Base-class pre-save step, run before the transaction is opened.
                this.PreSaveData();
                // If InitKantenShindanbunData returns false or throws, doCommit is skipped and the
                // scope is disposed without it; retOkFlag stays false.
                using (TransactionScope ts = new TransactionScope())
                {
                    // The connection is opened inside the scope and closed in the finally block
                    // before the scope ends.
                    this._dcOfShukei.Connect(false);
                    try
                    {
                        if (this.BunsekiSindanKantenLogic.InitKantenShindanbunData(this._dcOfShukei, this._CurrentSettingValues) == true)
                        {
                            // コミット
                            this.doCommit(ts, false);
                            // Marks the cache as valid after a committed reset.
                            this._quatetoCache.IsValidate = true;                            
                            retOkFlag = true;
                        }                        
                    }
                    catch (Exception ex)
                    {
                        LoggerWrap.Warning(ex.Message, ex.StackTrace);
                    }
                    finally
                    {
                        this._dcOfShukei.DisConnect();
                    }
                }
                // Reloads only after a successful reset, so the grid shows the cleared sentences;
                // a failure leaves the current screen untouched.
                if (retOkFlag == true)
                {
                    this.PreLoadData();
                    this.SetupGrid();
                    this.LoadData();
                }
            }
            catch (Exception ex)
            {
                LoggerWrap.Warning(ex.Message, ex.StackTrace);
            }
            return retOkFlag;
        }

        /// <summary>
        /// 診断文の保存
        /// </summary>
        /// <returns>保存できたらtrue</returns>
        protected override bool SaveData(Boolean messageDisp)
        {
            // Validation, pre-save, edit commit, write, and reload run in that order; any
            // exception ends as a logged warning and a false return.
            Boolean retOkFlag = false;
            try
            {
                // Stops the save as soon as any editable SINDAN_ cell exceeds the length limit;
                // _ValidateSaveData has already activated that cell and shown the message.
                if (this._ValidateSaveData())
                {
                    this.PreSaveData();

                    // Clearing the active cell ends an open edit, so text still being typed
                    // reaches _sindanKantenData before SetKantenSindanbunData reads it.
                    this.PreSave();
                    using (TransactionScope ts = new TransactionScope())
                    {
                        this._dcOfShukei.Connect(false);
                        try
                        {
                            // Writes the bound rows; only a true result leads to the commit and a
                            // true return.
                            if (this.BunsekiSindanKantenLogic.SetKantenSindanbunData(this._dcOfShukei, this._sindanKantenData, base.GetCacheOfKantenMaster, this._CurrentSettingValues) == true)
                            {
                                // コミット
                                this.doCommit(ts);
                                // Marks the cache as valid after a committed save.
                                this._quatetoCache.IsValidate = true;
                                retOkFlag = true;
                            }
                        }
                        catch (Exception ex)
                        {
                            LoggerWrap.Warning(ex.Message, ex.StackTrace);
                        }
                        finally
                        {
                            this._dcOfShukei.DisConnect();
                        }
                    }
                    // After a committed save, the rows are rebuilt from storage and rebound.
                    if (retOkFlag == true)
                    {
                        this.PreLoadData();
                        this.SetupGrid();
                        this.LoadData();
                    }
                }
            }
            catch (Exception ex)
            {
                LoggerWrap.Warning(ex.Message, ex.StackTrace);
            }
            return retOkFlag;
        }

        /// <summary>
        /// 事前処理
        /// </summary>
        public void PreSave()
        {
            try
            {
                // Setting ActiveCell to null leaves edit mode on each grid; the right grid's
                // selection is cleared as well.
                ugdLeft.ActiveCell = null;  // 編集中であれば強制EXIT
                ugdRight.ActiveCell = null; // 編集中であれば強制EXIT
                ugdRight.Selected.Cells.Clear();
            }
            catch (Exception ex)
            {
                LoggerWrap.Warning(ex.Message, ex.StackTrace);
            }
        }

        /// <summary>
        /// 診断文の保存
        /// </summary>
        /// <returns></returns>
        protected override bool SaveData()
        {
            // The parameterless override used by the base class and OnUpdateData passes true for
            // messageDisp.
            return this.SaveData(true);
        }

        /// <summary>
        /// 画面遷移前に未保存データの確認を行います
        /// </summary>
        /// <returns>遷移が可能ならばTrue</returns>
        public override bool Validate()
        {
            // Always returns true, so navigation is never blocked here; the user's choice only
            // affects _quatetoCache.IsValidate and IsEdit. For example, answering yes to a failing
            // save sets IsValidate to false, and answering no discards the edit flag.
            try
            {
                if (this.IsEdit)
                {
                    if (ShowYesNoMessage("データが変更されております。保存しますか？"))
                    {
                        // Called with messageDisp false, because the user already confirmed in the
                        // prompt above.
                        if (this.SaveData(false) == false)
                        {
                            this._quatetoCache.IsValidate = false;
                        }
                    }
                    else
                    {
                        this._quatetoCache.IsValidate = true;
                        this.IsEdit = false;
                    }
                }
                return true;
            }
            catch(Exception ex)
            {
                LoggerWrap.Error(ex.Message, ex.StackTrace);
                // Unlike most methods here, unexpected errors are rethrown to the caller after
                // logging.
                throw;
            }
        }

        /// <summary>
        /// 保存前の入力ﾃﾞｰﾀﾁｪｯｸ
        /// </summary>
        /// <returns>true:OK false:NG</returns>
        private bool _ValidateSaveData()
        {
            // Scans rows in grid order and stops at the first invalid cell, so only one message is
            // shown per save attempt.
            bool isOk = true;
            try
            {
                foreach (UltraGridRow row in this.ugdLeft.Rows)
                {
                    foreach (UltraGridCell cell in row.Cells)
                    {
                        // 入力可能のCELLのみチェック
                        if (cell.Column.Key.Contains("SINDAN_") && cell.Column.CellActivation == Activation.AllowEdit)
                        {
                            // 有効じゃないデータがある場合、チェックを終了する
                            if (!this._IsEffectiveGridActiveValue(cell, cell.Text, true))
                            {
                                isOk = false;
                                // Leaves the cell loop; the check below then leaves the row loop.
                                break;
                            }
                        }
                    }
                    if (!isOk)
                    {
                        break;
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
                // Runs even when the check throws, so IsValidate always reflects the last result
                // of this check.
                this._quatetoCache.IsValidate = isOk;
            }
            return isOk;
        }

        /// <summary>
        /// 入力値の有効性チェック
        /// </summary>
        /// <param name="cell">確認するセル</param>
        /// <param name="targetValue">確認する値</param>
        /// <param name="isShowMsg">メッセージを表示するか</param>
        private Boolean _IsEffectiveGridActiveValue(UltraGridCell cell, string targetValue, Boolean isShowMsg)
        {
            // Returns true for any column whose key does not start with SINDAN_, and also when the
            // check itself throws, because the catch only logs.
            Boolean isEffectiveValidate = true;
            try
            {
                // 診断文だけ
                if (cell.Column.Key.StartsWith("SINDAN_"))
                {
                    // 111 full-width characters at 2 bytes each gives a 222-byte limit; the
                    // message divides by 2 to show 111.
                    Int32 maxByteCount = 111*2;
                    // 診断文はバイト数が超える場合
                    if (base.CheckByteLength(targetValue.Trim(), maxByteCount) == false)
                    {
                        if (isShowMsg == true)
                        {
                            // Moves focus to the offending cell before the message, so the user
                            // lands on the text to shorten.
                            cell.Activate();
                            // 診断文の文字数制限
                            base.ShowNotifyErrorMessage(string.Format("「観点診断文」の入力文字数が制限をこえました\n最大{0}文字（全角）までにしてください"
                                , maxByteCount/2));
                        }
                        isEffectiveValidate = false;
                    }
                }
            }
            catch (Exception ex)
            {
                LoggerWrap.Warning(ex.Message, ex.StackTrace);
            }
            return isEffectiveValidate;
        }

        /// <summary>
        /// 左ﾅﾋﾞｹﾞｰﾄ変更時動作ｲﾍﾞﾝﾄ
        /// </summary>
        /// <param name="sender">Object</param>
        /// <param name="e">EventArgs</param>
        private void OnLeftNaviChanged(object sender, EventArgs e)
        {
            // While under development, grid reloads are skipped but the title is still refreshed
            // at the end.
            if (IsUnderDevelopmentFunc == false)
            {
                this.SetCurrentSettingValues();
                // The cast requires the event to carry NaviEventArgs; any other EventArgs type
                // throws InvalidCastException.
                NaviEventArgs eventLeft = (NaviEventArgs)e;
                switch (eventLeft.eventCommand)
                {
                    // A class change reruns the full chain, including InitializeLoadData, because
                    // the score lists are computed per class.
                    case 2:
                        // クラスの変更
                        this.InitialaizeClassControl();
                        this.InitializeLoadData();
                        this.PreLoadData();
                        this.SetupGrid();
                        this.LoadGridData();
                        break;
                    // A grade change only rebuilds the display rows from the already loaded
                    // scores.
                    case 3:
                        // 学年の変更
                        this.PreLoadData();
                        this.SetupGrid();
                        this.LoadGridData();
                        break;
                    // A term change follows the same path as a grade change.
                    case 6:
                        // 学期の変更
                        this.PreLoadData();
                        this.SetupGrid();
                        this.LoadGridData();
                        break;
                    default:
                        break;
                }
            }
            // Runs for every left-navi event, including codes the switch ignores.
            this.UpdateTitle(this.TitleName, this.MakeTitleInfo(this._TitleInfoItems));
        }

        /// <summary>
        /// 右ﾅﾋﾞｹﾞｰﾄ変更時動作ｲﾍﾞﾝﾄ
        /// </summary>
        /// <param name="sender">Object</param>
        /// <param name="e">EventArgs</param>
        private void OnRightNaviChanged(object sender, EventArgs e)
        {
            // Same cast requirement as OnLeftNaviChanged; the switch handles grid reloads, and the
            // print check after it runs separately.
            NaviEventArgs eventRight = (NaviEventArgs)e;
            switch (eventRight.eventCommand)
            {
                // Switching the judgement display needs new rows and new columns, so the full
                // PreLoadData/SetupGrid/LoadData chain runs.
                case 23:
                    // 判定を切り替え    
                    this.PreLoadData();
                    this.SetupGrid();
                    this.LoadData();
                    break;
                // Reset only runs after explicit confirmation; RemoveData already reloads on
                // success, and the screen is reloaded once more here before the notice.
                case 20:
                    // 初期化
                    if (this.ShowYesNoMessage("「学習の様子」の診断文を初期化してもよろしいですか？\n初期化した場合には入力された文章は削除されます。"))
                    {
                        if (RemoveData() == true)
                        {
                            this.PreLoadData();
                            this.SetupGrid();
                            this.LoadData();
                            this.ShowNotifyInformationMessage("「学習の様子」の診断文は初期化されました");
                        }
                    }
                    break;
                // Codes 35, 37 and 39 fall through to one shared reload, because each changes
                // which rows or columns are shown.
                case 35:
                    // クラス平均ラインの切替
                case 37:
                    // 教科の表示切替
                case 39:
                    // 表示ポイントの切替
                    this.PreLoadData();
                    this.SetupGrid();
                    this.LoadData();
                    break;
                // Codes 36 and 38 are accepted without any action.
                case 36:
                case 38:
                    break;
                default:
                    break;
            }
            // 診断文用の印刷データを作り直す
            if (eventRight.eventCommand == (int)RIGHTNAVI_COMMON_EVENT_TYPE.PRINT)
            {
                // Printing proceeds only when students and tangen are registered. A pending edit
                // may be saved first; the save result is not checked before the print data is
                // rebuilt.
                if (this.IsNotEntryJidoOrTangen() == false)
                {
                    if (IsEdit)
                    {
                        if (ShowYesNoMessage("データが変更されております。印刷の前に一度診断文を保存しますか？"))
                        {
                            this.SaveData(false);
                        }
                    }
                    // 印刷前に診断文格納用のデータを作る
                    this.PrintLoadData();
                    // 印刷プレビュー
                    Printout();
                }
            }
        }

        /// <summary>
        /// フォームリサイズイベント
        /// </summary>
        /// <param name="sender">Object</param>
        /// <param name="e">EventArgs</param>
        protected override void OnResize(object sender, EventArgs e)
        {
            // Resizes the grid only, using the same offsets as SetupGrid.
            this.ugdLeft.Height = pnlSubBody.Height- ___BOTTOM_SPACE_OFFSET;
            this.ugdLeft.Width = pnlSubBody.Width- (___RIGHT_SPACE_OFFSET + ___RIGHT_SPACE_OFFSET);
        }

        /// <summary>
        /// 更新クリックイベント　呼び出し元の「児童一覧」や「単元一覧」で階層選択されているのを対象に更新を行う
        /// </summary>
        /// <param name="sender">イベント発生元</param>
        /// <param name="e">付随情報を持つﾊﾟﾗﾒｰﾀ</param>
        private void OnUpdateData(object sender, EventArgs e)
        {
            // Runs only when students are registered; an unsaved edit asks for confirmation and
            // then saves, otherwise the user is told the data is already registered.
            if (this.IsNotEntryJido() == false)
            { 
                if (this.IsEdit)
                {
                    if (ShowYesNoMessage("表示されている観点の診断文を登録しますか？"))
                    {
                        // Uses the parameterless overload, which saves with messageDisp true.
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
        /// 行初期化ｲﾍﾞﾝﾄ
        /// </summary>
        /// <param name="sender">ｲﾍﾞﾝﾄの発生ｺﾝﾄﾛｰﾙ</param>
        /// <param name="e">ｲﾍﾞﾝﾄの付加情報</param>
        private void ugd_InitializeRow(object sender, InitializeRowEventArgs e)
        {
            // ReInitialize is false only the first time a row is initialized. This keeps
            // KYOKA_NAME from being rewritten again, which would add another leading newline to
            // text that is already vertical.
            if (e.ReInitialize == false)
            {
                // Every cell is visited; the two checks below are independent, so a KYOKA_NAME
                // cell is rewritten whatever its other key rules say.
                foreach (UltraGridCell cell in e.Row.Cells)
                {
                    // 教科列の処理
                    if (cell.Column.Key.StartsWith("HEAD") == false)
                    {
                        // 評価_ABCの場合は文字色を変更
                        if (cell.Column.Key.Contains("HYOKA"))
                        {
                            // Colouring applies to any non-HEAD column whose key contains HYOKA.
                            this.ChangeFontColorOfABC(cell);
                        }
                    }
                    // 教科名は縦書きで表示
                    if (cell.Column.Key.Equals("KYOKA_NAME"))
                    {
                        // Stores the vertical text back into the bound value, prefixed with a
                        // newline.
                        cell.Value = "\n" + cell.Text.VerticalWrite();
                    }
                }
            }
        }

        /// <summary>
        /// ugdLeft用フォーカスイベント
        /// </summary>
        /// <param name="sender">ｲﾍﾞﾝﾄの発生ｺﾝﾄﾛｰﾙ</param>
        /// <param name="e">ｲﾍﾞﾝﾄの付加情報</param>
        private void ugdLeft_Enter(object sender, EventArgs e)
        {
            try
            {
                // When focus arrives with rows present but no active cell, the first cell of the
                // first row is activated, so the key handlers always find an ActiveCell.
                UltraGrid activeGrid = this.ugdLeft;
                if ((0 < activeGrid.Rows.Count) && (activeGrid.ActiveCell == null))
                {
                    activeGrid.ActiveCell = activeGrid.Rows[0].Cells[0];
                }
            }
            catch (Exception ex)
            {
                LoggerWrap.Error(ex.Message, ex.StackTrace);
            }
        }

        /// <summary>
        /// KeyPressイベント処理
        /// </summary>
        /// <param name="sender">ｲﾍﾞﾝﾄの発生ｺﾝﾄﾛｰﾙ</param>
        /// <param name="e">ｲﾍﾞﾝﾄの付加情報</param>
        private void ugd_KeyPress(Object sender, KeyPressEventArgs e)
        {
            // Every branch below depends on an active cell, so keys pressed with none are ignored.
            UltraGrid activeGrid = (UltraGrid)sender;
            if (activeGrid.ActiveCell == null)
            {
                return;
            }

            // Enter arrives here as '\r'. On a diagnostic cell it moves the cursor when not
            // editing; during editing it only runs the length check and keeps the caret in place.
            if (e.KeyChar == '\r')
            {
                if (activeGrid.ActiveCell.Column.Key.StartsWith("SINDAN_") == true)
                {
                    try
                    {
                        // 編集モード中に入力した文字が入力制限はみ出し時は勝手にカーソル移動させない（入力制限の旨はメッセージ表示時）
                        if (activeGrid.ActiveCell.IsInEditMode == false)
                        {
                            // カーソル移動
                            this._MoveCursor();
                        }
                        else
                        {
                            // The validation result is ignored; the call exists to show the
                            // over-limit message while the text is still being edited.
                            String currentValue = activeGrid.ActiveCell.Text;
                            // 有効データ以外時は処理しない
                            this._IsEffectiveGridActiveValue(activeGrid.ActiveCell, currentValue, true);
                        }
                    }
                    catch (Exception ex)
                    {
                        // An error during cursor movement is logged and shown, then input
                        // continues.
                        LoggerWrap.Error(ex.Message, ex.StackTrace);
                        base.ShowExceptionMessage(ex);
                    }
                }
            }
            else if (activeGrid.ActiveCell.Column.Key.StartsWith("SINDAN_") && IsKeyPressCanEnterEditMode(activeGrid, e))
            {
                //編集モードの開始
                DoEnterEditMode(activeGrid, e);
            }
        }

        /// <summary>
        /// KeyDownイベント処理 ※バックスペースキーの場合の文字入力も兼ねて
        /// </summary>
        /// <param name="sender">ｲﾍﾞﾝﾄの発生ｺﾝﾄﾛｰﾙ</param>
        /// <param name="e">ｲﾍﾞﾝﾄの付加情報</param>
        private void ugd_KeyDown(Object sender, KeyEventArgs e)
        {
            // Plain Enter is left to ugd_KeyPress. Because KeyData includes modifiers, Shift+Enter
            // does not equal Keys.Enter and is forwarded to CellActionEnterEditMode.
            try
            {
                UltraGrid activeGrid = (UltraGrid)sender;
                if (activeGrid.ActiveCell == null)
                {
                    return;
                }

                //現在のセルが編集可能なセルの場合、編集モードに入る
                if (e.KeyData != Keys.Enter && activeGrid.ActiveCell.Column.Key.StartsWith("SINDAN_") == true)
                {
                    // The base class decides, from the modifiers and the key code, whether to
                    // start editing.
                    base.CellActionEnterEditMode((UltraGrid)sender, e.Modifiers, e.KeyCode);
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
            // Works on the left grid regardless of which grid raised the key event.
            UltraGrid activeUltraGrid = this.ugdLeft;

            // Bounds for GetNextMoveCell: rows 0 to Count−1 (−1 for an empty grid), and columns
            // taken from the filtered array below.
            Int32 minRow = 0;
            Int32 maxRow = activeUltraGrid.Rows.Count - 1;
            Int32 minCol = 0;
            UltraGridColumn[] checkCol = base.GetColumnsCollectionArray(activeUltraGrid.DisplayLayout.Bands[0].Columns);
            // Label-only columns and HEAD_ columns are left out, so the cursor moves only among
            // data cells.
            UltraGridColumn[] colArray = checkCol
                                        .Where(q
                                            => q.RowLayoutColumnInfo.LabelPosition != LabelPosition.LabelOnly
                                            && !q.Key.StartsWith("HEAD_"))
                                        .ToArray();
            // Trailing hidden columns are trimmed. With 5 columns where the last two are hidden,
            // maxCol goes from 4 to 2. The loop stops at index 1, so maxCol never drops below 0.
            Int32 maxCol = colArray.Count() - 1;
            // 非表示の右を左に配置しているために、表示の最大の右のカラムを見つける
            for (Int32 index = maxCol; 0 < index; index--)
            {
                if (!colArray[index].Hidden)
                {
                    break;
                }
                maxCol--;
            }

            // 設定のカーソル移動方向
            Int32 cursuorMovement = this._CurrentSettingValues.CursorMove;
            // Selection is cleared before the jump, so only the new cell ends up selected.
            UltraGridCell currentCell = activeUltraGrid.ActiveCell;
            // 選択行のクリア
            activeUltraGrid.Selected.Cells.Clear();
            // 次のセルの位置を取得
            activeUltraGrid.ActiveCell = this.GetNextMoveCell(activeUltraGrid, minRow, maxRow, minCol, maxCol, cursuorMovement);
            activeUltraGrid.ActiveCell.Selected = true;
        }

        /// <summary>
        /// ｾﾙの値を変更時のイベント
        /// </summary>
        /// <param name="sender">ｲﾍﾞﾝﾄの発生ｺﾝﾄﾛｰﾙ</param>
        /// <param name="e">ｲﾍﾞﾝﾄの付加情報</param>
        private void ugdLeft_CellChange(Object sender, CellEventArgs e)
        {
            // センサータブレットが入力中にも反映されないので、イベントでキャッチ
            if (e.Cell.Column.Key.StartsWith("SINDAN_"))
            {
                UltraGrid ultraGrid = (UltraGrid)sender;
                // The check runs on the live Text while typing, before the value is committed; the
                // result is ignored, so input is never blocked, only warned about.
                String currentValue = e.Cell.Text;
                // 有効データ以外時は処理しない
                this._IsEffectiveGridActiveValue(e.Cell, currentValue, true);
            }
        }

        /// <summary>
        /// ｾﾙの値を変更時のイベント
        /// </summary>
        /// <param name="sender">ｲﾍﾞﾝﾄの発生ｺﾝﾄﾛｰﾙ</param>
        /// <param name="e">ｲﾍﾞﾝﾄの付加情報</param>
        private void ugdLeft_AfterCellUpdate(Object sender, CellEventArgs e)
        {
            // 診断文が変更された場合は編集中とする
            if (e.Cell.Column.Key.StartsWith("SINDAN_") && e.Cell.Value.ToNullOrString(false) != e.Cell.OriginalValue.ToNullOrString(false))
            {
                // Only a real change counts: Value and OriginalValue are compared after
                // ToNullOrString, so re-entering the same text leaves IsEdit unchanged.
                this.IsEdit = true;   // 入力中
            }
        }

        private void ugdLeft_BeforeCellActivate(Object sender, CancelableCellEventArgs e)
        {
            // Runs before every cell activation and always scrolls the region back to the first
            // row.
            this.ugdLeft.ActiveRowScrollRegion.FirstRow = this.ugdLeft.Rows[0];  // スクロールした際に一行目のみ表示されて画面がおかしくなるために戻しておく
        }

        /// <summary>
        /// GridがBeforeRowDeactivateの時のイベント
        /// </summary>
        /// <param name="sender">ｲﾍﾞﾝﾄの発生ｺﾝﾄﾛｰﾙ</param>
        /// <param name="e">ｲﾍﾞﾝﾄの付加情報</param>
        private void ugdLeft_BeforeCellDeactivate(object sender, System.ComponentModel.CancelEventArgs e)
        {
        }

        /// <summary>
        /// 印刷プレビュー表示
        /// </summary>
        /// <param name="isReduce">印刷サイズを小さくするorしないフラグ</param>
        /// <param name="PageSettings">ページ印刷設定情報</param>
        private SectionDocument PreviewPrint(System.Drawing.Printing.PageSettings PageSettings, bool IsReduce, Boolean isPrevirw, Int32 JidoAll, Int32 from, Int32 to)
        {
            // Builds the report document for one of three row sets. PRINT_SELECT_TYPE.ALL prints
            // the whole print list. SELECT prints the current student in the current term. Any
            // other value prints attendance numbers from..to inclusive in the current term, so
            // 3..5 gives students 3, 4 and 5.
            FrmProgress frmProgress = null;
            SectionDocument document = null;
            try
            {
                // プログレスバーの表示
                frmProgress = new FrmProgress();
                frmProgress.Show();
                frmProgress.Refresh();

                // データの取得
                List<BunsekiSindanKantenGridData> newPrintModuleData = null;
                // All three branches filter _bunsekisindanKantenList, which PrintLoadData must
                // have filled beforehand.
                if (JidoAll == (int)PRINT_SELECT_TYPE.ALL)
                {
                    // クラスごと
                    newPrintModuleData = this._bunsekisindanKantenList;
                }
                else if (JidoAll == (int)PRINT_SELECT_TYPE.SELECT)
                {
                    newPrintModuleData = this._bunsekisindanKantenList.Where(q => q.JIDO_CD == this._quatetoCache.LeftNaviInfo.JIDO_CD
                                                                                && q.GAKKI_CD == this._quatetoCache.LeftNaviInfo.GAKKI_CD)
                                                                                .ToList();
                }
                else
                {
                    newPrintModuleData = this._bunsekisindanKantenList.Where(q => q.SYUSSEKI_BANGO >= from && q.SYUSSEKI_BANGO <= to
                                                                                && q.GAKKI_CD == this._quatetoCache.LeftNaviInfo.GAKKI_CD)
                                                                                .ToList();
                }

                //報告書の準備
                RptBunsekiSindanKanten report = new RptBunsekiSindanKanten();
                // Header objects and title are set before the data source is assigned and the
                // report runs.
                report.MakeHeaderDetailObject(this._CurrentSettingValues);
                report.SetTitle(this._quatetoCache);
                report.DataSource = newPrintModuleData;
                // ページ設定
                if (PageSettings != null)
                {
                    // Page settings apply only when the caller passes them; Printout's initial
                    // call passes null.
                    this.SetPageSettings(report, PageSettings);
                }
                // Set after SetPageSettings, so these top and bottom margins override whatever the
                // passed settings contained.
                report.PageSettings.Margins.Top = 0.5F;
                report.PageSettings.Margins.Bottom = 1F / 4F;

                // 1ページに収める
                if (IsReduce)
                {
                    // Shrink-to-fit is applied last, after page size and margins are fixed.
                    this.SetIsReduce(report);
                }

                //プレビュー表示
                report.Run();
                // The document is assigned only after a successful run; on any exception the
                // method returns null.
                document = report.Document;
            }
            catch (ApplicationException ex)
            {
                LoggerWrap.Error(ex.Message, ex.StackTrace);
            }
            catch(Exception ex)
            {
                LoggerWrap.Warning(ex.Message, ex.StackTrace);
            }
            finally
            {
                // Close and Dispose are in separate try blocks, so a failing Close still lets
                // Dispose run.
                if (frmProgress != null)
                {
                    try
                    {
                        // メッセージ表示用に作られたフォームを閉じる
                        frmProgress.Close();
                    }
                    catch (Exception ex)
                    {
                        LoggerWrap.Error(ex.Message, ex.StackTrace);
                    }
                    try
                    {
                        frmProgress.Dispose();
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
        /// プレビュー帳票の印刷及び表示
        /// </summary>
        /// <param name="pageSettings">ﾌﾟﾚﾋﾞｭｰする対象帳票ﾍﾟｰｼﾞ</param>
        /// <param name="isPreview">プレビューをするか</param>
        /// <param name="isReduce">ページに収めるか</param>
        /// <returns></returns>
        private SectionDocument ReportPrintRequest(System.Drawing.Printing.PageSettings pageSettings, Boolean isPreview, Boolean isReduce, Int32 JidoAll, Int32 from, Int32 to)
        {
            // プレビュー内容を表示
            SectionDocument document = this.PreviewPrint(pageSettings, isReduce, isPreview, JidoAll, from, to);
            // Callback for FrmPrintPage: the document is always built, but only handed to the
            // preview viewer when isPreview is true.
            if (isPreview)
            {
                // プレビュー表示のときだけ
                this.CreatePreviewViewerDocument(document);
            }
            return document;
        }

        /// <summary>
        /// 印刷用のフォーム
        /// </summary>
        private void Printout()
        {
            // The using block disposes the print form after ShowDialog returns.
            using (FrmPrintPage frmPrintPage = new FrmPrintPage())
            {
                frmPrintPage.QuatetoCache = this._quatetoCache;
                // PDF出力時のタイトル
                PrintCustomInfo.PdfSaveName = this.TitleName;
                // PrintCustomInfo is updated with the PDF save name before it is passed to the
                // form.
                frmPrintPage.PrintCustomInfo = PrintCustomInfo;
                frmPrintPage.PreviewCloseMode = false;
                frmPrintPage.ListMode = false;
                // The first document is built with JidoAll 1 and a 0..0 range; later documents are
                // requested through ReportPrintRequest.
                frmPrintPage.ARDocument = this.PreviewPrint(null, false, false, 1, 0, 0);
                frmPrintPage.ReportPrintRequest += new ReportPrint(ReportPrintRequest);
                frmPrintPage.MyPrintDialog = this._PrintDialog;
                // フォーム表示
                frmPrintPage.ShowDialog(this);
            }
        }
        #region Windows フォーム デザイナで生成されたコード

        /// <summary>
        /// 使用されているリソースに後処理を実行します。
        /// </summary>
        /// <param name="disposing">マネージ リソースが破棄される場合 true、破棄されない場合は false です。</param>
        protected override void Dispose(bool disposing)
        {
            // Disposes components only when disposing is true and the container exists;
            // base.Dispose always runs.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #endregion
    }
}
