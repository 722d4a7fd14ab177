/*
 * Runs an input screen with two grids: ugdLeft lists the children from _dtJidoData, and ugdRight
 * holds the matching comment text. In ugdRight, InitializeRow locks every column except HEAD
 * columns and keys ending in "_99". A left-navi change runs InitialaizeClassControl,
 * InitializeLoadData, SetupGrid and LoadGridData in that order, so the settings and the report
 * setting XML exist before columns are built and data is bound. Cell edits set IsEdit and are
 * checked against length limits read from that XML. Saving writes _dtSogoSyoken inside a
 * TransactionScope and then reloads the class cache and the notice data. Right-navi commands add
 * printing through a report, Excel and C4th output, text replacement, sentence insertion, and
 * tab-separated copy and paste across selected cells.
 */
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

using GrapeCity.ActiveReports.Document;

using quateto.Common.Controls.Main;
using quateto.Common.Controls.Main.Navi;
using quateto.Common.Forms;
using quateto.Common.Misc;
using quateto.Settei;
using quateto.TsuchihyoInput.Controls.Main.Navi;
using quateto.TsuchihyoInput.Logics;
using quateto.TsuchihyoInput.Reports;
using zaltaZo.Base.Extensions;
using zaltaZo.Common.Extensions;
using zaltaZo.Common.Misc;
using zaltaZo.Common.Utils;
using zaltaZo.Data;
using zaltaZo.Data.Constants;
using zaltaZo.Data.Entities;
using zaltaZo.Data.Enums;
using zaltaZo.TsuchihyoInput.Logics;

using Infragistics.Documents.Excel;
using Infragistics.Win.UltraWinGrid;
using Infragistics.Win.UltraWinGrid.ExcelExport;

namespace quateto.TsuchihyoInput.Controls.Main.Sub
{
    /// <summary>
    /// [総合所見（要録一覧）]の画面サブ部クラスです。
    /// </summary>
    public class HyokaSogoSyokenYourokuItiran : HyokaGakusyuBaseForExcelOutput
    {
        #region 定数
        private const string ___TITLE                    = "総合所見(要録一覧)";
        /// <summary>
        /// Messages for the text-replace feature; REPLACE_COUNT_MESSAGE goes through string.Format
        /// with the total, so a count of 3 reads "3件の置換を行いました。".
        /// </summary>
        private const string NOT_REPLACE_MESSAGE         = "置換対象がありませんでした。";
        private const string REPLACE_COUNT_MESSAGE       = "{0}件の置換を行いました。";
        /// <summary>
        /// Sole entry of _TitleInfoItems, which InitializeControl and OnLeftNaviChanged pass to
        /// MakeTitleInfo when the title is rebuilt.
        /// </summary>
        private const int ___TEST_OTHER_CD               = 1;
        /// <summary>
        /// Splits NAIYO column keys: "NAIYO_99".Split gives ["NAIYO", "99"], and the second part
        /// picks the left-grid column "GAKKI_DISP_99" when headers are highlighted or reset.
        /// </summary>
        private const char ___INDEX_DELIMITER            = '_';
        private const int ___LEFT_GRID_WIDTH             = 152;
        /// <summary>
        /// Layout offsets shared by SetupGrid and OnResize. With a left grid 152 wide, ugdRight
        /// starts at 4 + 152 - 2 = 154. On an 800-wide pnlSubBody it is 800 - (152 + 4 - 2) - 4 =
        /// 642 wide, so the two grids overlap by two units at their seam.
        /// </summary>
        private const int ___GRID_LEFT_POSITION          = 4;
        private const int ___GRID_TOP_POSITION           = 0;
        private const int ___LEFT_RIGHT_SPACE_OFFSET     = -2;
        private const int ___RIGHT_SPACE_OFFSET          = 4;
        /// <summary>
        /// Both grids are made one unit shorter than pnlSubBody so their bottom edge stays inside
        /// the panel.
        /// </summary>
        private const int ___BOTTOM_SPACE_OFFSET         = 1;
        private const int ___TASSEI_TEST_TYPE            = 22;
        /// <summary>
        /// Byte limit used when _validateData has no entry for a column. The error text divides the
        /// limit by two, so 400 is reported as 200 full-width characters.
        /// </summary>
        private const int ___INPUT_MAX_LENGTH            = 400;

        private HyokaSogoSyokenYourokuItiranLogic HyokaSogoSyokenYourokuItiranLogic = new HyokaSogoSyokenYourokuItiranLogic(BLCLSID.HyokaSogoSyokenYourokuItiranLogic);


        #endregion

        #region メンバ
        // 右ナビゲーションバー
        private RightNaviHyoka _rightNavi;

        /// <summary>
        /// Children table from GetJidoData, bound to ugdLeft in LoadGridData. Its rows are reached
        /// by the same row index as ugdRight when the active row is highlighted.
        /// </summary>
        DataTable _dtJidoData;
        /// <summary>
        /// Notice data rebuilt by InitializeLoadData and after each successful save.
        /// CopyGakkiAllToYouroku pastes from it, so it must be loaded before that command runs.
        /// </summary>
        List<JidoSidoTuutiData> _jidoSidoTuutiData;

        /// <summary>
        /// Report setting XML read in InitializeControl. SetupGrid passes it to both column
        /// builders, PreviewPrint hands it to the report, and _validateData is derived from it, so
        /// it has to be loaded first.
        /// </summary>
        XElement _customConfigXML;
        /// <summary>入力値チェック用データ</summary>
        private List<ValidateData> _validateData;

        /// <summary>
        /// Designer container created in InitializeComponent and released in Dispose.
        /// </summary>
        private IContainer components;
        #endregion

        #region プロパティ
        /// <summary>総合所見データ</summary>
        private DataTable _dtSogoSyoken { get; set; }
        /// <summary>印刷用総合所見データ</summary>
        private DataTable _dtSogoSyokenForPrint { get; set; }
        #endregion

        #region コンストラクタ・デストラクタ

        /// <summary>
        ///         総合所見（要録一覧）のサブ部オブジェクトを初期化します。
        /// </summary>
        ///  <param name="uctlLeftNavi">[左ナビゲーションオブジェクト]。</param>
        /// <param name="uctlRightNavi">[右ナビゲーションオブジェクト]。</param>
        public HyokaSogoSyokenYourokuItiran(LeftNavi uctlLeftNavi, RightNaviHyoka uctlRightNavi)
        {
            //　InitializeComponentより前に記述
            HyokaSogoSyokenYourokuItiranLogic = new HyokaSogoSyokenYourokuItiranLogic(BLCLSID.HyokaSogoSyokenYourokuItiranLogic);

            // ActiveReport の InitializeComponentよりも前に呼び出さないと
            // アドイン関連コンポーネントが動かない。
            InitializeComponent();

            // Grid and cache behaviour for the base class is fixed here, before any navi event can
            // trigger a load.
            _useCacheModeType = CACHE_MODE_TYPE.TSUCHIHYO;
            _GridCellClickAction = CellClickAction.Default;
            // With this false, InitializeLeftNavi and the reload branch of OnLeftNaviChanged both
            // run; with true they would be skipped.
            IsUnderDevelopmentFunc = false;
            TitleName = "総合所見（要録一覧）";

            // The navi objects passed in are kept; InitializeLeftNavi and InitializeRightNavi
            // reconfigure them on every class change.
            _leftNavi = uctlLeftNavi;
            _rightNavi = uctlRightNavi;
            _rightNavi.subPageCode = 508;

            // Turns on multi-line paste mode; GetConvertSelectedCellsToTSVData reads
            // isUsePastMultiLineMode to decide whether to quote each value.
            SetIsUsePastMultiLineMode(true);

            // Empty strip that InitializeRightNavi fills through CreateContexMenuOfGrid with the
            // copy, paste and delete items.
            GridContextMenuStrip = new ContextMenuStrip();

            // 印刷ダイアログ
            _PrintDialog = new PrintDialog();

            // Host-level events: navigation commands reach OnLeftNaviChanged and
            // OnRightNaviChanged, and a save request reaches OnUpdateData.
            Resize += OnResize;
            LeftNaviChanged                     += OnLeftNaviChanged;
            RightNaviChanged                    += OnRightNaviChanged;
            UpdateData                          += OnUpdateData;

            // ugdLeft only gets scroll and activation handlers; all key, edit and context-menu
            // handling is wired on ugdRight.
            ugdLeft.AfterRowRegionScroll += ugdLeft_AfterRowRegionScroll;
            ugdLeft.AfterCellActivate += ugdLeft_AfterCellActivate;

            ugdRight.KeyPress                   += ugd_KeyPress;
            ugdRight.KeyDown                    += ugd_KeyDown;
            ugdRight.InitializeRow              += ugdRight_InitializeRow;
            ugdRight.Enter                      += ugdRight_Enter;
            ugdRight.AfterRowRegionScroll       += ugdRight_AfterRowRegionScroll;
            ugdRight.AfterCellActivate          += ugdRight_AfterCellActivate;
            // AfterCellUpdate sets IsEdit, which Validate, OnUpdateData and the print path read to
            // decide whether to offer a save.
            ugdRight.AfterCellUpdate            += ugdRight_AfterCellUpdate;
            ugdRight.CellChange                 += ugdRight_CellChange;
            // These two work as a pair: BeforeCellActivate paints the column header and the
            // left-grid cells of the row, and BeforeCellDeactivate resets the same cells.
            ugdRight.BeforeCellActivate         += ugdRight_BeforeCellActivate;
            ugdRight.BeforeCellDeactivate       += ugdRight_BeforeCellDeactivate;
            ugdRight.MouseDown                  += DoMouseDown_ContextMenuStrip;
            ugdRight.DoubleClickCell            += DoDoubleClickCell_EnterEditMode;
        }

        /// <summary>
        /// デザイナ用のコンストラクタです。
        /// </summary>
        public HyokaSogoSyokenYourokuItiran()
        {
        }

        /// <summary>
        /// 使用中のリソースを解放します。
        /// </summary>
        /// <param name="disposing">マネージリソースを破棄する場合は true</param>
        protected override void Dispose(bool disposing)
        {
            // Only the designer container is disposed here; everything else is left to
            // base.Dispose, which runs on every call.
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// コンポーネントを初期化する
        /// </summary>
        private void InitializeComponent()
        {
            components = new Container();
            AutoScaleMode = AutoScaleMode.Font;
        }

        #endregion

        #region 初期化処理

        /// <summary>
        /// コントロールを初期化する
        /// </summary>
        public override void InitializeControl()
        {
            try
            {
                // The sub-control panel is hidden and docking is turned off, so SetupGrid and
                // OnResize can place both grids by explicit coordinates.
                pnlSubControl.Visible = false;

                ugdLeft.Dock = ugdRight.Dock = DockStyle.None;
                InterruptMode = false;
                // _TitleInfoItems must be set before UpdateTitle. SetCurrentSettingValues runs
                // first so the BunreiUserType assignment lands on the refreshed settings.
                _TitleInfoItems = new int[] { ___TEST_OTHER_CD };
                SetCurrentSettingValues();
                _CurrentSettingValues.BunreiUserType = BUNREI_USE_TYPE.SOGO_SYOKEN;

                // タイトル更新
                UpdateTitle(TitleName, MakeTitleInfo(_TitleInfoItems));
                // The lock symbol is derived from the DataLock value of the settings just
                // refreshed.
                UpdateDataLockSymbol(HyokaSogoSyokenYourokuItiranLogic.GetDataLockList(_CurrentSettingValues.DataLock));

                // The XML is fetched before _validateData because GetValidateInputLength reads the
                // length limits out of it.
                _customConfigXML = HyokaSogoSyokenYourokuItiranLogic.GetYourokuReportSettingXML("508", _CurrentSettingValues);
                _validateData = HyokaSogoSyokenYourokuItiranLogic.GetValidateInputLength(_customConfigXML);
            }
            catch (Exception exp)
            {
                // Failures are logged and shown but not rethrown, so InitialaizeClassControl goes
                // on to set up the navis with whatever state was set before the failure.
                LoggerWrap.Error(exp.Message, exp.StackTrace);
                ShowExceptionMessage(exp);
            }
        }

        /// <summary>
        /// 左ナビにおける個別初期化
        /// </summary>
        public override void InitializeLeftNavi()
        {
            // Skipped completely while IsUnderDevelopmentFunc is true; the constructor sets it to
            // false.
            if (!IsUnderDevelopmentFunc)
            {
                // All visibility changes happen between suspendMode true and false; of the grouped
                // selectors, only the class selector stays visible.
                _leftNavi.suspendMode = true;
                _leftNavi.HideTangenListBox = true;
                _leftNavi.InitTangenListBox();
                _leftNavi.grdGakunen.Visibility = Visibility.Collapsed;
                _leftNavi.grdClass.Visibility = Visibility.Visible;
                _leftNavi.grdKyoka.Visibility = Visibility.Collapsed;
                _leftNavi.grdGakki.Visibility = Visibility.Collapsed;
                _leftNavi.grdTangen.Visibility = Visibility.Collapsed;
                _leftNavi.grdJido.Visibility = Visibility.Collapsed;
                _leftNavi.HasNenkanGakkiListBox(true);
                _leftNavi.suspendMode = false;
                // ResetGakunenOfCurrentClass runs after suspendMode is cleared, so the grade is
                // re-derived from the current class at the end.
                _leftNavi.ResetGakunenOfCurrentClass();// 組み合わせで変更しているかも知れないので、再度
            }
        }

        /// <summary>
        /// 右ナビにおける個別初期化
        /// </summary>
        public override void InitializeRightNavi()
        {
            // Same suspendMode bracket as the left navi; InitializeRightNavi resets the bar before
            // the screen-specific visibility is applied.
            _rightNavi.suspendMode = true;

            _rightNavi.InitializeRightNavi();

            _rightNavi.fncSave.Visibility = Visibility.Visible;     // データ登録
            _rightNavi.fncPrint.Visibility = Visibility.Visible;   // 印刷
            _rightNavi.fncReturn.Visibility = Visibility.Collapsed;    // もどる
            _rightNavi.fncInputType.Visibility = Visibility.Visible; // 入力タイプ
            _rightNavi.fncReadBunrei.Visibility = Visibility.Visible; // 文例読込
            _rightNavi.fncAddBunreiAll.Visibility = Visibility.Collapsed;
            _rightNavi.fncReadCustomBunrei.Visibility = Visibility.Visible; // 文例読込【個人】
            _rightNavi.fncAddBunreiSelect.Visibility = Visibility.Collapsed;
            _rightNavi.fncOutputExcel.Visibility = Visibility.Visible; // Excel出力
            _rightNavi.fncOutputC4th.Visibility = Visibility.Visible;
            _rightNavi.fncGridControl.Visibility = Visibility.Visible; // グリッドカスタマイズ
            _rightNavi.fncSettei.Visibility = Visibility.Visible;       // 設定
            _rightNavi.btnCopyData.Visibility = Visibility.Collapsed;      // 指定時数コピー
            _rightNavi.btnClearData.Visibility = Visibility.Collapsed;     // データクリア
            _rightNavi.btnFromEmpty.Visibility = Visibility.Visible;     // データを戻す
            _rightNavi.btnSmallPastData.Visibility = Visibility.Collapsed;     // 字下げして貼り付ける
            _rightNavi.btnReplaceText.Visibility = Visibility.Visible;     // 文章置換
            _rightNavi.fncCopyGakkiAllToYouroku.Visibility = Visibility.Visible; // 学期全文章要録貼り付け
            _rightNavi.fncCursor.Visibility = Visibility.Collapsed; // カーソル移動
            _rightNavi.fncDispGakkiAll.Visibility = Visibility.Visible;//学年全文章表示

            // fncReturn is shown only in InterruptMode. InitializeControl sets InterruptMode to
            // false, so after a class change the button stays collapsed.
            if (InterruptMode)
            {
                _rightNavi.fncReturn.Visibility = Visibility.Visible;
            }

            _rightNavi.rbtnInputType_1.Content = "個人別";
            _rightNavi.rbtnInputType_2.Content = "一覧表";

            // Selects the fourth input-type option; the first two only get their captions changed
            // here.
            _rightNavi.rbtnInputType_4.IsChecked = true;

            _rightNavi.btnCopyData.Content = "コピー";

            _rightNavi.btnClearData.Content = "貼り付け";


            _rightNavi.btnFromEmpty.Content = "元に戻す";


            _rightNavi.suspendMode = false;

            // These NAME values must match the cases in ContexMenuOfGrid_ItemClicked ("copy",
            // "past", "del"); an item with any other name would appear but do nothing.
            var contextMenuItems = new ContextMenuItems[]
            {
                new ContextMenuItems() { NAME = "copy",  TEXT = "コピー",    IS_USE = true },
                new ContextMenuItems() { NAME = "past",  TEXT = "貼り付け",  IS_USE = true },
                new ContextMenuItems() { NAME = "del",  TEXT = "削除",  IS_USE = true }
            };

            CreateContexMenuOfGrid(contextMenuItems.ToList());
        }

        /// <summary>
        /// クラス変更時のコントロール初期化
        /// </summary>
        public override void InitialaizeClassControl()
        {
            // InitializeControl comes first because it refreshes the settings, title and XML that
            // both navi setups and the later SetupGrid depend on.
            try
            {
                InitializeControl();
                InitializeLeftNavi();
                InitializeRightNavi();
            }
            catch (Exception e)
            {
                zaltaZo.Common.Utils.LoggerWrap.Error(e.Message, e.StackTrace);
                base.ShowExceptionMessage(e);
            }
        }

        /// <summary>
        /// データをロードの初期化処理
        /// </summary>
        protected override void InitializeLoadData()
        {
            // On failure _jidoSidoTuutiData keeps its previous value and the error is shown but
            // not rethrown.
            try
            {
                // 通知文書データの取得
                _jidoSidoTuutiData = HyokaSogoSyokenYourokuItiranLogic.GetJidoSidoTuutiData(GetCacheOfSogoSyokenData, _CurrentSettingValues);
            }
            catch (Exception e)
            {
                zaltaZo.Common.Utils.LoggerWrap.Error(e.Message, e.StackTrace);
                base.ShowExceptionMessage(e);
            }
        }

        #endregion

        #region グリッド共通処理

        /// <summary>
        /// データロード前処理
        /// </summary>
        protected override void PreLoadData()
        {
        }


        /// <summary>
        /// 生徒所見の初期化
        /// </summary>
        protected void InitializeGridData()
        { }

        /// <summary>
        /// 画面のグリッド一覧
        /// </summary>
        protected override UltraGrid[] FormGrids
        {
            get
            {
                // Both grids are returned to the base class, left first.
                return new UltraGrid[] { ugdLeft, ugdRight };
            }
        }

        protected override void SetupGrid()
        {
            // base.SetupGrid runs first; then both DataSource values are cleared before the logic
            // adds the columns, and LoadGridData binds fresh tables afterwards.
            base.SetupGrid();
            // グリッドに固有のデータソースを削除
            ugdLeft.DataSource = null;
            ugdRight.DataSource = null;

            //グリッドスケールの設定
            HyokaSogoSyokenYourokuItiranLogic.SetScaleOfGrid(_CurrentSettingValues);

            #region 左グリッド
            // The left band uses column layout, and its columns come from AddDataColumnLeft,
            // driven by _customConfigXML and the current settings.
            UltraGridBand booundBandLeft = ugdLeft.DisplayLayout.Bands[0];
            booundBandLeft.RowLayoutStyle = RowLayoutStyle.ColumnLayout;
            // バインド
            HyokaSogoSyokenYourokuItiranLogic.AddDataColumnLeft(booundBandLeft, null, false, false, _customConfigXML, _CurrentSettingValues);

            //グリッドの売れ幅を記憶しておく
            _ugdLefWidth = booundBandLeft.CardWidthResolved + 2;

            //返却行の設定
            ugdLeft.DisplayLayout.Scrollbars = Scrollbars.Default;
            ugdLeft.DisplayLayout.EmptyRowSettings.ShowEmptyRows = true; //行追加時の空白行削除

            //座標の設定
            ugdLeft.Left = ___GRID_LEFT_POSITION;
            ugdLeft.Top = ___GRID_TOP_POSITION;
            ugdLeft.Height = pnlSubBody.Height - ___BOTTOM_SPACE_OFFSET;
            // The left width was stored as CardWidthResolved + 2 (a card width of 150 gives 152),
            // and OnResize reuses the stored value instead of reading the band again.
            ugdLeft.Width = _ugdLefWidth;
            #endregion

            #region 右グリッド
            // The right band is set up the same way, with its columns from AddDataColumnRight.
            UltraGridBand booundBandRight = ugdRight.DisplayLayout.Bands[0];
            booundBandRight.RowLayoutStyle = RowLayoutStyle.ColumnLayout;
            // バインド
            HyokaSogoSyokenYourokuItiranLogic.AddDataColumnRight(booundBandRight, null, false, false, _customConfigXML, _CurrentSettingValues);


            //ツールチップ
            ugdRight.DisplayLayout.Override.TipStyleCell = TipStyle.Hide;

            //返却行の設定
            ugdRight.DisplayLayout.EmptyRowSettings.ShowEmptyRows = true; //行追加時の空白行削除

            //座標の設定
            ugdRight.Top = ugdLeft.Top;
            // Worked example: left width 152 puts ugdRight at 4 + 152 - 2 = 154, and on an
            // 800-wide panel its width is 800 - 154 - 4 = 642.
            ugdRight.Left = ___GRID_LEFT_POSITION + ugdLeft.Width + ___LEFT_RIGHT_SPACE_OFFSET;
            ugdRight.Width = pnlSubBody.Width - (ugdLeft.Width + ___GRID_LEFT_POSITION + ___LEFT_RIGHT_SPACE_OFFSET) - ___RIGHT_SPACE_OFFSET;
            ugdRight.Height = ugdLeft.Height;

            //セルのまたぎを許す設定
            ugdRight.DisplayLayout.Override.CellDisplayStyle = CellDisplayStyle.FullEditorDisplay;

            // Extended cell selection lets several NAIYO cells be selected at once for the
            // multi-cell copy, paste and delete helpers.
            SetupDisplayLayoutCellSelectMode(ugdRight, CellClickAction.CellSelect, SelectType.Extended);

            #endregion
        }

        /// <summary>
        /// グリッドデータの描画
        /// </summary>
        /// <returns></returns>
        protected override bool LoadGridData()
        {
            try
            {
                // Both tables come from the same caches and settings. CreateSogoSyokenForGridData
                // gets false here, while PrintLoadData calls it with true to build the print
                // table.
                _dtJidoData = HyokaSogoSyokenYourokuItiranLogic.GetJidoData(GetCacheOfJidoData, _CurrentSettingValues);
                ugdLeft.DataSource = new BindingSource(_dtJidoData, null);

                _dtSogoSyoken = HyokaSogoSyokenYourokuItiranLogic.CreateSogoSyokenForGridData(GetCacheOfSogoSyokenData, GetCacheOfJidoData, _CurrentSettingValues, false);
                ugdRight.DataSource = new BindingSource(_dtSogoSyoken, null);

                //ハイフネーション
                this.SetGridHyphenation(ugdRight);

            }
            catch (Exception exp)
            {
                LoggerWrap.Error(exp.Message, exp.StackTrace);
                // Any failure is logged and rethrown wrapped in ApplicationException; otherwise
                // the method returns true.
                throw new ApplicationException("総合所見グリッドデータの初期化に失敗しました。", exp);
            }

            return true;
        }

        /// <summary>
        /// 印刷用のデータ読込
        /// </summary>
        private void PrintLoadData()
        {
            try
            {
                // The true flag builds a separate table for the report, so the on-screen
                // _dtSogoSyoken is not touched by printing.
                _dtSogoSyokenForPrint = HyokaSogoSyokenYourokuItiranLogic.CreateSogoSyokenForGridData(GetCacheOfSogoSyokenData, GetCacheOfJidoData, _CurrentSettingValues, true);
            }
            catch (Exception exp)
            {
                // On failure only a warning is logged, and PreviewPrint then binds whatever
                // _dtSogoSyokenForPrint already held, possibly null.
                LoggerWrap.Warning(exp.Message, exp.StackTrace);
            }
        }

        #endregion

        #region データ保存処理
        /// <summary>
        /// データ保存
        /// </summary>
        /// <returns>処理結果</returns>
        protected override bool SaveData()
        {
            // Delegates to the overload with messageDisp set to true.
            return SaveData(true);
        }

        /// <summary>
        /// データ保存
        /// </summary>
        /// <returns>処理結果</returns>
        protected override bool SaveData(bool messageDisp)
        {
            bool ret = false;
            try
            {
                // PreSave clears the active cells and selection, so a cell still in edit mode is
                // written back into _dtSogoSyoken before SetSogoSyokenData reads it.
                base.PreSaveData();

                // 総合所見登録
                PreSave();
                using (TransactionScope tScope = new TransactionScope())
                {
                    // _dcOfTsuchi is connected inside the scope, and the finally block disconnects
                    // it on every exit path.
                    _dcOfTsuchi.Connect(false);

                    // The logic writes _dtSogoSyoken for the current settings through _dcOfTsuchi
                    // and reports the outcome as a ResultEnumStatus.
                    ResultEnumStatus resultStatus = HyokaSogoSyokenYourokuItiranLogic.SetSogoSyokenData(
                        _dcOfTsuchi, _dtSogoSyoken, _CurrentSettingValues);

                    // doCommit runs only on ProcessingSuccess. Otherwise the scope is disposed
                    // without it, and the status message, if there is one, is shown as an error.
                    if (resultStatus == ResultEnumStatus.ProcessingSuccess)
                    {
                        //Commit処理
                        base.doCommit(tScope, false);
                        string outMsg = string.Empty;

                        // After the commit, the length rules run again without popups. If they
                        // pass, a plain success notice is shown; if not, the first failing message
                        // is appended after a line break. If that message is empty, nothing is
                        // shown, and the save still counts as successful.
                        if (_ValidateSaveData(false, ref outMsg))
                        {
                            ShowNotifyInformationMessage("正常に登録しました");
                        }
                        else
                        {
                            if (!string.IsNullOrEmpty(outMsg))
                            {
                                outMsg = string.Format("正常に登録しました\r\n{0}", outMsg);
                                ShowNotifyInformationMessage(outMsg);
                            }
                        }

                        ret = true;

                        // 入力状態の更新
                        _quatetoCache.IsValidate = true;
                    }
                    else
                    {
                        if (!string.IsNullOrEmpty(resultStatus.Message))
                        {
                            ShowNotifyErrorMessage(resultStatus.Message);
                        }
                    }
                }

                // キャッシュに保存
                if (ret)
                {
                    // After the scope is closed, the class's cache entry is reloaded from the
                    // database and the notice data is rebuilt, so later printing and copy-all work
                    // from the saved values.
                    int classCd = _CurrentSettingValues.ClassCd;
                    _quatetoCache.AppRecodeData.SogoSyokenData = HyokaSogoSyokenYourokuItiranLogic.GetCaheDataByClassOfSogoSyoken(_dcOfTsuchi, classCd);

                    // 自動通知（保護者向け）データ取得
                    _jidoSidoTuutiData = HyokaSogoSyokenYourokuItiranLogic.GetJidoSidoTuutiData(GetCacheOfSogoSyokenData, _CurrentSettingValues);
                }

            }
            catch (Exception exp)
            {
                // Exceptions are logged and shown here. The caller gets false.
                LoggerWrap.Warning(exp.Message, exp.StackTrace);
                ShowExceptionMessage(exp);
            }
            finally
            {
                // DisConnect runs on every path, including when an exception is raised before
                // Connect is reached.
                _dcOfTsuchi.DisConnect();
            }

            return ret;
        }

        /// <summary>
        /// 総合所見データ保存前処理
        /// </summary>
        public void PreSave()
        {
            try
            {
                // 現在の児童行を更新して、変更データをセットしておく
                ugdLeft.ActiveCell = null;
                // グリッドで編集しておく
                ugdRight.ActiveCell = null;
                // Clearing the selection as well leaves no highlighted cells. Failures here are
                // only logged, so the save goes on.
                ugdRight.Selected.Cells.Clear();
            }
            catch (Exception exp)
            {
                LoggerWrap.Warning(exp.Message, exp.StackTrace);
            }
        }

        #endregion

        #region 登録前ﾁｪｯｸ

        /// <summary>
        /// 画面の入力チェック処理
        /// </summary>
        /// <returns>処理の成否</returns>
        public override bool Validate()
        {
            try
            {
                // A prompt appears only when IsEdit is set, and all three helper windows are
                // closed before the question is asked.
                if (IsEdit)
                {
                    CloseTuutiBunreiWindow();
                    CloseReplaceTextWindow();
                    CloseInsertCustomBunreiWindow();
                    // Yes runs SaveData(false), and a failed save sets IsValidate to false. No
                    // discards the edited state by clearing IsEdit and marks the cache valid.
                    if (ShowYesNoMessage("データが変更されております。保存しますか？"))
                    {
                        // 保存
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
                // The method returns true on every non-exception path; the caller learns the
                // outcome only through _quatetoCache.IsValidate.
                return true;
            }
            catch (Exception e)
            {
                zaltaZo.Common.Utils.LoggerWrap.Error(e.Message, e.StackTrace);
                // Exceptions are logged and rethrown unchanged.
                throw;
            }
        }

        /// <summary>
        /// 保存数差しﾁｪｯｸ
        /// </summary>
        /// <returns></returns>
        private bool _ValidateSaveData()
        {
            // Overload that shows messages and discards the collected message text.
            string interruptMsg = string.Empty;
            return _ValidateSaveData(true, ref interruptMsg);
        }

        /// <summary>
        /// 保存前入力ﾁｪｯｸ処理
        /// </summary>
        /// <returns></returns>
        private bool _ValidateSaveData(bool isShowMsg, ref string outMsg)
        {
            bool ret = true;
            try
            {
                var grid = ugdRight;
                #region 右グリッドの入力ﾁｪｯｸ処理
                UltraGridCell ultraGridCell;
                // Rows are scanned in order, and the first failing row ends the scan.
                // _IsEffectiveGridActiveValue has already activated that cell, so unless its
                // column is hidden it is put into edit mode with all its text selected.
                foreach (var row in grid.Rows)
                {
                    ultraGridCell = row.Cells["NAIYO_99"];
                    if (!this._IsEffectiveGridActiveValue(ultraGridCell, ultraGridCell.Value.ToString(), isShowMsg, ref outMsg))
                    {
                        if (!ultraGridCell.Column.Hidden)
                        {
                            grid.PerformAction(UltraGridAction.EnterEditMode);
                            ultraGridCell.SelectAll();
                        }
                        ret = false;
                        return ret;
                    }
                }
                #endregion
            }
            catch (Exception e)
            {
                zaltaZo.Common.Utils.LoggerWrap.Error(e.Message, e.StackTrace);
                // Any exception is rethrown wrapped in ApplicationException after logging.
                throw new ApplicationException("登録前ﾁｪｯｸで例外が発生しました。", e);
            }
            finally
            {
                // ret is written to IsValidate on every exit, including the early return and the
                // exception path.
                _quatetoCache.IsValidate = ret;
            }

            return ret;
        }

        /// <summary>
        /// グリッド有効値ﾁｪｯｸ
        /// </summary>
        /// <param name="cell"></param>
        /// <param name="targetValue"></param>
        /// <param name="isShowMsg"></param>
        /// <returns></returns>
        private bool _IsEffectiveGridActiveValue(UltraGridCell cell, string targetValue, bool isShowMsg)
        {
            // Convenience overload whose collected message is discarded; callers use it where only
            // the popup matters.
            string outMsg = string.Empty;
            return _IsEffectiveGridActiveValue(cell, targetValue, isShowMsg, ref outMsg);
        }

        /// <summary>
        /// グリッド有効値ﾁｪｯｸ
        /// </summary>
        /// <param name="cell"></param>
        /// <param name="targetValue"></param>
        /// <param name="isShowMsg"></param>
        /// <param name="outMsg"></param>
        /// <returns></returns>
        private bool _IsEffectiveGridActiveValue(UltraGridCell cell, string targetValue, bool isShowMsg, ref string outMsg)
        {
            bool ret = true;
            try
            {
                // Only AllowEdit cells are checked; locked cells always pass with true.
                if (cell.Activation == Activation.AllowEdit)
                {
                    // "NAIYO_99" becomes "NAIYO", the key looked up in _validateData; when no
                    // entry matches, valData is null and the 400 fallback applies.
                    var colKey = cell.Column.Key.Replace("_99", "");
                    var valData = HyokaSogoSyokenYourokuItiranLogic.GetValidateValue(_validateData, colKey);

                    // VALUE is parsed with int.Parse. A non-numeric VALUE throws, the exception is
                    // caught below, and the method returns true.
                    int maxInputLength = valData != null ? int.Parse(valData.VALUE) : ___INPUT_MAX_LENGTH;
                    // The trimmed text is checked by CheckByteLength. Example: against a limit of
                    // 400, a failing value activates the cell and reports a maximum of 400 / 2 =
                    // 200 full-width characters.
                    if (!CheckByteLength(targetValue.Trim(), maxInputLength))
                    {
                        cell.Activate();
                        
                        // The caption from the validation data names the column in the message;
                        // without an entry, the stripped key such as "NAIYO" is shown.
                        string columnName = valData != null ? valData.CAPTION : colKey;
                        string message = string.Format("「{0}」の入力文字数が制限をこえました\n最大{1}文字（全角）までにしてください", columnName, maxInputLength/2);

                        outMsg = message;
                        if (isShowMsg)
                        {
                            ShowNotifyErrorMessage(message);
                        }
                        ret = false;
                    }
                }

            }
            catch (Exception e)
            {
                // Exceptions are logged as warnings, and the result computed so far is returned.
                zaltaZo.Common.Utils.LoggerWrap.Warning(e.Message, e.StackTrace);
            }
            return ret;
        }
        #endregion

        #region Excel出力

        /// <summary>
        /// Excel出力処理
        /// </summary>
        protected void ExcelOutPut()
        {
            // Selection highlight colours on both grids are reset before they are exported.
            this.ResetGridSelectColor(ugdLeft, ugdRight);

            // The class name comes first, so class "3-1" gives the default name "3-1_総合所見（要録一覧）"
            // in the desktop folder.
            String fileName = string.Format("{0}_" + TitleName, _quatetoCache.LeftNaviInfo.CLASS_NAME);

            //文字列からファイルパスを取得
            string fullPath = Util.GetSaveFileName(
                Environment.GetFolderPath(Environment.SpecialFolder.DesktopDirectory),
                fileName, ".xls",
                "Excelファイル(*.xls;*.xlsx)|*.xls;*.xlsx|すべてのファイル(*.*)|*.*");

            // A null path from GetSaveFileName exports nothing.
            if (fullPath != null)
            {
                var workbook = new Workbook();

                // Each grid goes into the same workbook starting at row 1: the left grid at column
                // 0 and the right grid at column 3.
                ugeExcelExport.Export(ugdLeft, workbook, 1, 0);
                ugeExcelExport.Export(ugdRight, workbook, 1, 3);
                

                try
                {
                    // Only IOException, for example when the target file is already open, and
                    // UnauthorizedAccessException are caught here.
                    workbook.Save(fullPath);
                }
                catch (IOException ioEx)
                {
                    zaltaZo.Common.Utils.LoggerWrap.Error(ioEx.Message, ioEx.StackTrace);
                    ShowNotifyErrorMessage("Excelファイルとして保存できませんでした\n同名のファイルが既に開かれている可能性があります");
                }
                catch (UnauthorizedAccessException uaEx)
                {
                    zaltaZo.Common.Utils.LoggerWrap.Error(uaEx.Message, uaEx.StackTrace);
                    ShowNotifyErrorMessage("Excelファイルとして保存できませんでした");
                }
            }
        }
        #endregion

        #region コントロールイベント

        /// <summary>
        /// コントロールのサイズが変更されたときのイベント
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        protected override void OnResize(object sender, EventArgs e)
        {
            // Repeats the SetupGrid placement arithmetic with the stored _ugdLefWidth, so only the
            // heights and the right grid's position and width follow the panel size.
            ugdLeft.Height = pnlSubBody.Height - ___BOTTOM_SPACE_OFFSET;
            ugdLeft.Width = _ugdLefWidth;
            ugdRight.Left = ___GRID_LEFT_POSITION + ugdLeft.Width + ___LEFT_RIGHT_SPACE_OFFSET;
            ugdRight.Width = pnlSubBody.Width - (ugdLeft.Width + ___GRID_LEFT_POSITION + ___LEFT_RIGHT_SPACE_OFFSET) - ___RIGHT_SPACE_OFFSET;
            ugdRight.Height = ugdLeft.Height;
        }

        /// <summary>
        /// データ登録が要求された場合のハンドリング
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void OnUpdateData(object sender, EventArgs e)
        {
            CloseTuutiBunreiWindow();
            CloseReplaceTextWindow();
            CloseInsertCustomBunreiWindow();
            // When IsNotEntryJido() is true nothing else happens. When nothing was edited, only
            // the "already registered" notice appears.
            if (!IsNotEntryJido())
            {
                if (IsEdit)
                {
                    string mes = string.Format("表示されている総合所見の設定を登録しますか？");

                    // ユーザ操作による保存実行前の確認メッセージ表示
                    if (ShowYesNoMessage(mes))
                    {
                        // Yes saves with messages shown; No leaves the edits in the grid with
                        // IsEdit still true.
                        SaveData();
                    }
                }
                else
                {
                    ShowNotifyInformationMessage("既に登録済みです");
                }
            }
        }

        /// <summary>
        /// 左ナビが変更されたときのイベント
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void OnLeftNaviChanged(object sender, EventArgs e)
        {
            // While IsUnderDevelopmentFunc is true, nothing is reloaded; only the title and the
            // grid view are refreshed below.
            if (!this.IsUnderDevelopmentFunc)
            {
                SetCurrentSettingValues();

                // The cast assumes NaviEventArgs; any other EventArgs type raises
                // InvalidCastException here.
                var args = (NaviEventArgs)e;

                switch (args.eventCommand)
                {
                    // A class change rebuilds everything, including the navis. A gakki change
                    // reloads the notice data, columns and rows. A gakunen change only reloads
                    // rows into the existing columns. Any other command just updates the title and
                    // view.
                    case (int)LEFTNAVI_EVENT_TYPE.CLASS_CHANGE:
                        // クラスの変更
                        InitialaizeClassControl();

                        // 初期化処理
                        InitializeLoadData();

                        // グリッドの初期化
                        SetupGrid();

                        // グリッドデータのロード
                        LoadGridData();
                        break;

                    case (int)LEFTNAVI_EVENT_TYPE.GAKKI_CHANGE:
                        // 初期化処理
                        InitializeLoadData();

                        // グリッドの初期化
                        SetupGrid();

                        // グリッドデータのロード
                        LoadGridData();
                        break;

                    case (int)LEFTNAVI_EVENT_TYPE.GAKUNEN_CHANGE:
                        LoadGridData();
                        break;
                }
            }


            // タイトル情報を更新
            UpdateTitle(TitleName, MakeTitleInfo(_TitleInfoItems));

            // グリッド表示状態の初期化
            InitializeGridView();
        }

        /// <summary>
        /// 右ナビが変更されたときのイベント
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void OnRightNaviChanged(object sender, EventArgs e)
        {
            if (((NaviEventArgs)e).eventCommand == (int)RIGHTNAVI_COMMON_EVENT_TYPE.TUUTI_BUNREI)
            {
                // テキスト置換と挿入文例を閉じてから通知文例を開く
                this.CloseReplaceTextWindow();
                this.CloseInsertCustomBunreiWindow();
                this.ShowTuutiBunreiWindow(_CurrentSettingValues);
            }

            if (((NaviEventArgs)e).eventCommand == (int)RIGHTNAVI_COMMON_EVENT_TYPE.TUUTI_BUNREI)
            {
                CloseTuutiBunreiWindow();
                CloseReplaceTextWindow();
                CloseInsertCustomBunreiWindow();
                if (IsEdit)
                {
                    // ユーザ操作による保存実行前の確認メッセージ表示
                    if (ShowYesNoMessage("データが変更されております。保存しますか？"))
                    {
                        if (!SaveData(false)) return;
                    }
                    else
                    {
                        IsEdit = false;
                    }
                }

                // グリッドの初期化
                SetupGrid();

                // グリッドデータのロード
                LoadGridData();
            }

            // Printing closes the helper windows and stops when IsNotEntryJido() is true. If data
            // was edited, it offers a save: a failed save aborts the print, and declining prints
            // without saving.
            if (((NaviEventArgs)e).eventCommand == (int)RIGHTNAVI_COMMON_EVENT_TYPE.PRINT)//印刷処理
            {
                CloseTuutiBunreiWindow();
                CloseReplaceTextWindow();
                CloseInsertCustomBunreiWindow();
                if (IsNotEntryJido()) return;
                if (IsEdit)
                {
                    // ユーザ操作による保存実行前の確認メッセージ表示
                    if (ShowYesNoMessage("データが変更されております。保存しますか？"))
                    {
                        // 保存確認を行わないので画面指定する。
                        if (!SaveData(false)) return;
                    }
                }
                // 印刷用データ取得
                PrintLoadData();
                // 印刷処理
                Printout();
            }
            // The copy, paste, clear and clipboard commands act only when ugdRight has an active
            // cell.
            if (ugdRight.ActiveCell != null)
            {
                if (((NaviEventArgs)e).eventCommand == (int)RIGHTNAVI_COMMON_EVENT_TYPE.PAST_DATA)
                {
                    PastMultiSelectedCellsOfGrid(ugdRight, null);
                }
                if (((NaviEventArgs)e).eventCommand == (int)RIGHTNAVI_COMMON_EVENT_TYPE.COPY_DATA && ugdRight.ActiveCell != null)
                {
                    CopyMultiSelectedCellsOfGrid(ugdRight);
                }
                if (((NaviEventArgs)e).eventCommand == (int)RIGHTNAVI_COMMON_EVENT_TYPE.CLEAR_DATA)
                {
                    // CLEAR_DATA refuses a non-editable active cell with a message; otherwise it
                    // pastes exactly like PAST_DATA.
                    if (CheckIsOfYouroku(ugdRight, true))
                    {
                        return;
                    }
                    PastMultiSelectedCellsOfGrid(ugdRight, null);
                }
                if (((NaviEventArgs)e).eventCommand == (int)RIGHTNAVI_COMMON_EVENT_TYPE.TO_CLIPBOARD)
                {
                    // TO_CLIPBOARD only moves the active cell to the last cell of its row.
                    ugdRight.PerformAction(UltraGridAction.LastCellInRow);
                }
            }

            if (((NaviEventArgs)e).eventCommand == (int)RIGHTNAVI_COMMON_EVENT_TYPE.EXCEL) //エクセル出力処理
            {
                CloseTuutiBunreiWindow();
                CloseReplaceTextWindow();
                CloseInsertCustomBunreiWindow();
                // Excel output is skipped when IsNotEntryJido() is true.
                if (IsNotEntryJido()) return;
                this.ExcelOutPut();
            }
            // C4th出力
            if (((NaviEventArgs)e).eventCommand == (int)RIGHTNAVI_COMMON_EVENT_TYPE.TUUTI_CUSTOM_BUNREI)
            {
                CloseTuutiBunreiWindow();
                CloseReplaceTextWindow();
                CloseInsertCustomBunreiWindow();
                if (IsNotEntryJido()) return;

                // Clone copies only the schema, and each row is re-added from its ItemArray. The
                // column rename below therefore affects only this copy, not the table bound to
                // ugdRight.
                var dt = _dtSogoSyoken.Clone();
                foreach (DataRow row in _dtSogoSyoken.Rows)
                {
                    dt.Rows.Add(row.ItemArray);
                }

                dt.Columns["NAIYO_99"].ColumnName = "HYOKA_0_0_0";  // 評価結果本体登録される項目を宛てる
                // An empty HANTEI_0 column is added, and the text is described as one subject with
                // one viewpoint, code 0, both captioned 総合所見.
                dt.Columns.Add("HANTEI_0");

                var kktchkList = new List<KyokaHasKantenData>()
                {
                    new KyokaHasKantenData()
                    {
                        KYOKA_NAME = "総合所見", 
                        KantenData = new List<KantenData>() 
                        { 
                            new KantenData()
                            { 
                                KANTEN_NAME = "総合所見", 
                                KANTEN_CD = 0
                            }
                        }
                    }
                };

                var propaties = new C4thColumnProperties();
                // The viewpoint text is left-aligned in the C4th output.
                propaties.Kanten.TextHAlign = InfragisticsHAlign.Left;

                this.OutputForC4th(dt, kktchkList, propaties);
            }

            // 学期共有化
            if (((NaviEventArgs)e).eventCommand == (int)RIGHTNAVI_HYOKA_EVENT_TYPE.COPY_GAKKI_ALL_TO_YOUROKU)
            {
                // The replace and custom-sentence windows are closed first; CopyGakkiAllToYouroku
                // asks for confirmation twice, the second time only when _IsExistNaiyoData finds
                // text.
                this.CloseReplaceTextWindow();
                this.CloseInsertCustomBunreiWindow();
                this.CopyGakkiAllToYouroku();
            }

            // 文章置換
            if (((NaviEventArgs)e).eventCommand == (int)RIGHTNAVI_COMMON_EVENT_TYPE.REPLACE_TEXT)
            {
                // The other two helper windows are closed before the replace window opens.
                this.CloseTuutiBunreiWindow();
                this.CloseInsertCustomBunreiWindow();
                this.ShowReplaceTextWindow();
            }

            if (((NaviEventArgs)e).eventCommand == (int)RIGHTNAVI_COMMON_EVENT_TYPE.TUUTI_CUSTOM_BUNREI)
            {
                this.CloseTuutiBunreiWindow();
                this.CloseReplaceTextWindow();
                // The custom-sentence window is opened for the current grade code.
                this.ShowInsertCustomBunreiWindow(
                    _CurrentSettingValues.GakunenCd);
            }
        }

        /// <summary>
        /// 学期文章をコピーして全てに適用
        /// </summary>
        private void CopyGakkiAllToYouroku()
        {
            // 処理確認メッセージ
            if (!ShowYesNoMessage("全文章を要録にコピーしてもよろしいですか？"))
                return;

            // 入力済みデータ存在チェック
            if (_IsExistNaiyoData())
            {
                // 入力済みデータ確認メッセージ
                if (!ShowYesNoMessage("すでに入力されているデータに上書きされますがよろしいですか？"))
                    return;
            }

            // グリッドに読み込んだ自動データをコピー貼り付けしておく
            HyokaSogoSyokenYourokuItiranLogic.GridCopyGakkiAllToYouroku(ugdRight, _jidoSidoTuutiData, _CurrentSettingValues);
        }

        /// <summary>
        /// 行初期化イベントに対する処理
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void ugdRight_InitializeRow(object sender, InitializeRowEventArgs e)
        {
            // Runs only on a row's first initialisation, so a reinitialised row keeps its
            // activation and colours.
            if (!e.ReInitialize)
            {
                var row = e.Row;
                foreach (UltraGridCell cell in row.Cells)
                {
                    // Every cell whose key neither starts with HEAD nor ends with "_99" becomes
                    // activate-only and gets the data-lock colour, which leaves the "_99" text
                    // columns as the editable ones.
                    if (!cell.Column.Key.StartsWith("HEAD") && !cell.Column.Key.EndsWith("_99"))
                    {
                        cell.Activation = Activation.ActivateOnly;
                        cell.Appearance.BackColor = Constants.DATALOCK_COLOR;
                    }
                }
            }
        }

        /// <summary>
        /// グリッドに入った時のCELL選択を制御
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void ugdRight_Enter(object sender, EventArgs e)
        {
            try
            {
                var grid = ugdRight;

                // An empty grid does nothing; otherwise, with no active cell, the first cell of
                // the first row becomes active.
                if (grid.Rows.Count >= 1 && grid.ActiveCell == null)
                {
                    grid.ActiveCell = grid.Rows[0].Cells[0];
                }
            }
            catch (Exception exp)
            {
                LoggerWrap.Error(exp.Message, exp.StackTrace);
            }
        }
            
        /// <summary>
        /// グリッドでキー入力された時の処理
        /// 入力制御
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void ugd_KeyPress(object sender, KeyPressEventArgs e)
        {
            var grid = (UltraGrid)sender;
            // Every key is ignored while no cell is active.
            if (grid.ActiveCell == null) return;

            // ENTERキー
            if (e.KeyChar == '\r')
            {
                try
                {
                    // Enter outside edit mode moves the cursor; inside edit mode it only checks
                    // the current text length and shows a message on failure.
                    if (!grid.ActiveCell.IsInEditMode)
                    {
                        _MoveCursor();
                    }
                    else
                    {
                        string currentCellText = grid.ActiveCell.Text;
                        _IsEffectiveGridActiveValue(grid.ActiveCell, currentCellText, true);
                    }
                }
                catch (Exception exp)
                {
                    LoggerWrap.Warning(exp.Message, exp.StackTrace);
                }
            }
            else if (IsKeyPressCanEnterEditMode(grid, e))
            {
                // Other keys may start edit mode, as decided by IsKeyPressCanEnterEditMode.
                DoEnterEditMode(grid, e);
            }
        }
            
        /// <summary>
        /// グリッドでキー押下された時の処理
        /// 入れ子グリッド制御
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void ugd_KeyDown(object sender, KeyEventArgs e)
        {
            try
            {
                var grid = (UltraGrid)sender;
                if (grid.ActiveCell == null) return;

                // Cursor-key handling runs before the shortcuts are examined.
                SetActionCursorKeyOfGrid(grid, e);

                switch (e.KeyData)
                {
                    // Ctrl+C, Ctrl+V and Delete act on the selected cells only outside edit mode;
                    // inside edit mode they are left unhandled for the cell editor.
                    case Keys.Control | Keys.C:
                        if (!grid.ActiveCell.IsInEditMode)
                        {
                            CopyMultiSelectedCellsOfGrid(grid);
                            e.Handled = true;
                        }

                        break;
                    case Keys.Control | Keys.V:
                        if (!grid.ActiveCell.IsInEditMode)
                        {
                            PastMultiSelectedCellsOfGrid(grid, null);
                            e.Handled = true;
                        }
                        break;
                    case Keys.Delete:
                        if (!grid.ActiveCell.IsInEditMode)
                        {
                            DeleteMultiSelectedCellsOfGrid(grid);
                            e.Handled = true;
                        }
                        break;
                    default:
                        break;
                }

                // ENTERキー
                if (e.KeyData != Keys.Enter)
                {
                    // Every key except plain Enter is also passed to CellActionEnterEditMode.
                    CellActionEnterEditMode((UltraGrid)sender, e.Modifiers, e.KeyCode);
                }
            }
            catch (Exception exp)
            {
                LoggerWrap.Error(exp.Message, exp.StackTrace);
            }
        }


        /// <summary>
        /// ENTERキー時のカーソル移動
        /// </summary>
        private void _MoveCursor()
        {
            var grid = ugdRight;

            int minRow = 0;
            int maxRow = grid.Rows.Count - 1;
            int minCol = 0;
            // Candidate columns exclude label-only columns and keys starting with "HEAD_".
            var columnsBand0ForVisible = GetColumnsCollectionArray(grid.DisplayLayout.Bands[0].Columns);
            var columnsBand0 = columnsBand0ForVisible
                .Where(q => q.RowLayoutColumnInfo.LabelPosition != LabelPosition.LabelOnly && !q.Key.StartsWith("HEAD_"))
                .ToArray();
            int maxCol = columnsBand0.Count() - 1;

            // Hidden columns are trimmed from the right, but index 0 is never checked. Example:
            // with three columns where the last two are hidden, maxCol goes from 2 to 0.
            for (int i = maxCol; i > 0; i--)
            {
                if (!columnsBand0[i].Hidden)
                {
                    break;
                }

                maxCol--;
            }

            var cursorMove = _CurrentSettingValues.CursorMove;

            // The selection is cleared first, so only the cell returned by GetNextMoveCell, chosen
            // using the CursorMove setting, ends up selected.
            grid.Selected.Cells.Clear();
            grid.ActiveCell = GetNextMoveCell(grid, minRow, maxRow, minCol, maxCol, cursorMove);
            grid.ActiveCell.Selected = true;
        }

        /// <summary>
        /// セルの値が変更されたときのイベント、入力チェックを行う
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void ugdRight_CellChange(object sender, CellEventArgs e)
        {
            var key = e.Cell.Column.Key;
            // Every change to a NAIYO column is checked against the displayed Text, so the limit
            // message can appear while typing.
            if (key.StartsWith("NAIYO"))
            {
                _IsEffectiveGridActiveValue(e.Cell, e.Cell.Text, true);
            } 
        }


        /// <summary>
        /// セル更新後のイベント、データ登録フラグを設定する
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void ugdRight_AfterCellUpdate(object sender, CellEventArgs e)
        {
            // Values are compared as strings, so retyping the original text does not set IsEdit.
            if (e.Cell.Value.ToString() != e.Cell.OriginalValue.ToString())
            {
                IsEdit = true;
            }
        }

        /// <summary>
        /// セルのアクティベート前イベント、通知表行の色を変更する
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void ugdRight_BeforeCellActivate(object sender, CancelableCellEventArgs e)
        { 
            if (e.Cell.Column.Key.StartsWith("NAIYO"))
            {
                // "NAIYO_99" splits into ["NAIYO", "99"], so the left-grid cell painted is
                // "GAKKI_DISP_99" on the same row.
                var key = e.Cell.Column.Key.Split(___INDEX_DELIMITER);
                var keyRight = e.Cell.Column.Key;
                var keyLeft = "GAKKI_DISP_";

                var rowIndex = e.Cell.Row.Index;

                var band = e.Cell.Band;

                band.Columns[keyRight].Header.Appearance.BackColor = Constants.INPUT_SENTAKU_BACKCOLOR;

                var rightRows = ugdLeft.Rows;
                // The right row's index addresses ugdLeft.Rows, so this relies on ugdLeft having a
                // row at that index.
                rightRows[rowIndex].Cells[keyLeft + key[1]].Appearance.BackColor = Constants.INPUT_SENTAKU_BACKCOLOR;

                rightRows[rowIndex].Cells["SYUSSEKI_BANGO"].Appearance.BackColor = Constants.INPUT_SENTAKU_BACKCOLOR;
                rightRows[rowIndex].Cells["JIDO_NAME"].Appearance.BackColor = Constants.INPUT_SENTAKU_BACKCOLOR;

                // The IME is turned on whenever a NAIYO cell is about to become active.
                ugdRight.ImeMode = ImeMode.On;
            }

            // Left-grid selection is cleared for every activation, including non-NAIYO cells.
            ugdLeft.Selected.Cells.Clear();
        }

        /// <summary>
        /// セルの非アクティブ化前イベント、通知表行の色を戻す
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        void ugdRight_BeforeCellDeactivate(object sender, CancelEventArgs e)
        {
            // Reads the cell that is about to lose activation and resets exactly the header and
            // left-grid cells that BeforeCellActivate painted.
            var activeCellKey = ugdRight.ActiveCell.Column.Key;
            if (activeCellKey.StartsWith("NAIYO"))
            {
                var key = activeCellKey.Split(___INDEX_DELIMITER);
                var keyRight = activeCellKey;
                var keyLeft = "GAKKI_DISP_";

                var rowIndex = ugdRight.ActiveCell.Row.Index;

                var band = ugdRight.DisplayLayout.Bands[0];

                band.Columns[keyRight].Header.Appearance.ResetBackColor();

                var rightRows = ugdLeft.Rows;
                rightRows[rowIndex].Cells[keyLeft + key[1]].Appearance.ResetBackColor();

                rightRows[rowIndex].Cells["SYUSSEKI_BANGO"].Appearance.ResetBackColor();
                rightRows[rowIndex].Cells["JIDO_NAME"].Appearance.ResetBackColor();
            }
        }
        #endregion

        #region リボン文章置換に関する処理
        /// <summary>
        /// リボン文章置換にて時数が選択されたとき
        /// </summary>
        /// <param name="beforeText">変更前テキスト</param>
        /// <param name="afterText">変更後テキスト</param>
        protected override void OnReplaceTextSetRequest(string beforeText, string afterText)
        {
            bool replace = false;

            // A single replace acts only on the active NAIYO_99 cell, and only when it is outside
            // edit mode, editable and not data-locked. With no active cell nothing is replaced.
            if (this.ugdRight.ActiveCell != null &&
                this.ugdRight.ActiveCell.IsInEditMode == false &&
                this.ugdRight.ActiveCell.Activation == Activation.AllowEdit &&
                _IsDataLock == false &&
                this.ugdRight.ActiveCell.Column.Key.StartsWith("NAIYO_99"))
            {
                // Every occurrence is replaced in one pass; "abca" with "a" replaced by "x"
                // becomes "xbcx". A cell that does not contain beforeText is left unchanged.
                if (!string.IsNullOrEmpty(beforeText) &&
                    this.ugdRight.ActiveCell.Value.ToString().Contains(beforeText))
                {
                    this.ugdRight.ActiveCell.SetValue(
                        this.ugdRight.ActiveCell.Value.ToString().Replace(beforeText, afterText),
                        true);

                    replace = true;
                }
                else
                {
                    // An empty beforeText matches only an empty cell, which then receives
                    // afterText as its whole value.
                    if (string.IsNullOrEmpty(beforeText) &&
                        string.IsNullOrEmpty(this.ugdRight.ActiveCell.Value.ToString()))
                    {
                        this.ugdRight.ActiveCell.SetValue(
                            afterText,
                            true);

                        replace = true;
                    }
                }
            }

            // The replace window loses TopMost while the message is shown and regains it
            // afterwards, so the message box is not hidden behind it.
            if (!replace)
            {
                this.SetTopMostReplaceTextWindow(false);
                this.ShowInformationMessage(NOT_REPLACE_MESSAGE);
                this.SetTopMostReplaceTextWindow(true);
            }
        }

        /// <summary>
        /// リボン文章置換にて置換(全て)が選択されたとき
        /// </summary>
        /// <param name="beforeText">変更前テキスト</param>
        /// <param name="afterText">変更後テキスト</param>
        /// <param name="replaceCount">置換件数</param>
        protected override void OnAllReplaceTextSetRequest(
            string beforeText, string afterText, ref int replaceCount)
        {
            // Each row's NAIYO_99 cell is handled independently; rows that are not AllowEdit, or
            // any row while _IsDataLock is true, are skipped.
            foreach (var row in this.ugdRight.Rows)
            {
                var colName = "NAIYO_99";
                if (row.Cells[colName].Activation == Activation.AllowEdit &&
                    _IsDataLock == false)
                {
                    if (!string.IsNullOrEmpty(beforeText) &&
                        row.Cells[colName].Value.ToString().Contains(beforeText))
                    {
                        // replaceCount is passed by reference and grows by the value CountOf
                        // returns for beforeText; ShowAllReplaceResult later reports the total.
                        replaceCount += row.Cells[colName].Value.ToString().CountOf(beforeText);

                        row.Cells[colName].SetValue(
                            row.Cells[colName].Value.ToString().Replace(beforeText, afterText),
                            true);
                    }
                    else
                    {
                        // With an empty beforeText, each empty editable cell is filled and counts
                        // as one replacement, so three empty cells add 3.
                        if (string.IsNullOrEmpty(beforeText) &&
                            string.IsNullOrEmpty(row.Cells[colName].Value.ToString()))
                        {
                            row.Cells[colName].SetValue(
                               afterText,
                               true);

                            replaceCount++;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// すべて置換後に置換件数を表示する
        /// </summary>
        /// <param name="replaceCount"></param>
        protected override void ShowAllReplaceResult(int replaceCount)
        {
            // TopMost is turned off before the message; if showing it throws, the window is left
            // without TopMost.
            this.SetTopMostReplaceTextWindow(false);

            try
            {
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
            catch (Exception e)
            {
                LoggerWrap.Warning(e.Message, e.StackTrace);
            }
        }

        /// <summary>
        /// 挿入文例リストからダブルクリックされた時
        /// </summary>
        /// <param name="customBunreiData">挿入文例データ</param>
        protected override void CustomBunreiPasteRequest(string customBunreiData)
        {
            var grid = this.ugdRight;
            // When the term is data-locked, CheckIsDataLockOfGakki returns true and nothing is
            // pasted.
            if (CheckIsDataLockOfGakki(true)) return;

            // An active NAIYO cell is required. If the further checks fail, for example because
            // the cell is in edit mode, nothing is inserted and no message is shown.
            if (this.ugdRight.ActiveCell != null && this.ugdRight.ActiveCell.Column.Key.StartsWith("NAIYO"))
            {
                if (this.ugdRight.ActiveCell.IsInEditMode == false &&
                    this.ugdRight.ActiveCell.Activation == Activation.AllowEdit &&
                    _IsDataLock == false &&
                    this.ugdRight.ActiveCell.Column.Key.StartsWith("NAIYO_99"))
                {
                    _OnTuutiBunreiEvent(grid, customBunreiData);
                }
            }
            else
            {
                this.ShowNotifyErrorMessage("入力欄を選択してください。");
            }
        }

        /// <summary>
        /// 挿入文例リストから挿入が要求された時
        /// </summary>
        /// <param name="customBunreiData">挿入文例データ</param>
        protected override void CustomBunreiAllPasteRequest(string customBunreiData)
        {
            if (CheckIsDataLockOfGakki(true)) return;

            // The active cell only has to be a NAIYO cell; the insertion then goes to every
            // editable NAIYO_99 cell, not just the active one.
            if (this.ugdRight.ActiveCell != null && this.ugdRight.ActiveCell.Column.Key.StartsWith("NAIYO"))
            {
                foreach (var row in this.ugdRight.Rows)
                {
                    var colName = "NAIYO_99";//gridホンタイ
                    if (row.Cells[colName].Activation == Activation.AllowEdit &&
                        _IsDataLock == false)
                    {
                        // Each cell gets the sentence through InsertContentToText with position 0
                        // and keeps its existing text.
                        row.Cells[colName].SetValue(
                            this.InsertContentToText(0, row.Cells[colName].Value.ToString(), customBunreiData),
                            true);
                    }
                }
            }
            else
            {
                this.ShowNotifyErrorMessage("入力欄を選択してください。");
            }
        }

        protected override void OnPastTuutiBunreiSetRequest(string value)
        {
            var grid = this.ugdRight;

            // After the insert, the active cell's full value is checked against the length limit,
            // with a popup on failure.
            this._OnTuutiBunreiEvent(grid, value);

            if (grid.ActiveCell != null)
            {
                var currentCellText = grid.ActiveCell.Value != null ? grid.ActiveCell.Value.ToString() : string.Empty;
                _IsEffectiveGridActiveValue(grid.ActiveCell, currentCellText, true);
            }
        }

        /// <summary>
        /// 文例入力ｲﾍﾞﾝﾄ
        /// </summary>
        /// <param name="grid">ｸﾞﾘｯﾄ</param>
        /// <param name="pastValue">挿入する文言</param>
        private void _OnTuutiBunreiEvent(UltraGrid grid, string pastValue)
        {
            try
            {
                var selectionStart = 0;
                if (grid.ActiveCell != null &&
                    (grid.ActiveCell.Column.Key.StartsWith("NAIYO")))
                {
                    // A non-editable active cell is refused with a message and left unchanged.
                    if (CheckIsOfYouroku(ugdRight, true))
                    {
                        return;
                    }

                    // In edit mode the sentence is inserted at the caret, for example at position
                    // 5 if SelStart is 5; outside edit mode it goes in at position 0.
                    if (grid.ActiveCell.IsInEditMode)
                    {
                        selectionStart = grid.ActiveCell.SelStart;
                    }

                    // A null cell value is treated as an empty string before the insertion.
                    var currentCellText = grid.ActiveCell.Value != null ? grid.ActiveCell.Value.ToString() : string.Empty;
                    grid.ActiveCell.SetValue(InsertContentToText(selectionStart, currentCellText, pastValue), true);
                }
                else
                {
                    ShowNotifyErrorMessage("入力欄を選択してください");
                }
            }
            catch (Exception e)
            {
                LoggerWrap.Error(e.Message, e.StackTrace);
                // Errors are logged and rethrown to the caller.
                throw;
            }
        }

        #region 印刷関係

        /// <summary>
        /// 印刷サンプル処理
        /// </summary>
        private SectionDocument PreviewPrint(PageSettings PageSettings, bool IsReduce)
        {
            FrmProgress frmProgress = null;
            GrapeCity.ActiveReports.Document.SectionDocument rpt = null;
            try
            {
                // A progress form is shown and refreshed before the report is built, and is closed
                // in finally.
                frmProgress = new FrmProgress();
                frmProgress.Show();
                frmProgress.Refresh();

                var report = new RptHyokaSogoSyokenYourokuItiran();
                report.PageType = PAGE_INPUT_TYPE.ITIRAN;
                report.TitleName = "総合所見";
                // The report gets default settings, the custom XML and header details from the
                // current settings and cache, then binds the print table.
                report.DefaultSettingData = HyokaSogoSyokenYourokuItiranLogic.GetDefaultSettingData();
                report.CustomSettingXML = _customConfigXML;
                report.MakeHeaderDetailObject(this._CurrentSettingValues, this._quatetoCache);
                // The report binds the print table built in PrintLoadData.
                report.DataSource = _dtSogoSyokenForPrint;

                // ページサイズ関係
                if (PageSettings != null)
                {
                    this.SetPageSettings(report, PageSettings);
                }
                // The margins are set after SetPageSettings, so the top 0.5 and bottom 0.25 always
                // override whatever the page settings carried.
                report.PageSettings.Margins.Top = 0.5f;
                report.PageSettings.Margins.Bottom = 0.25f;

                // 縮小
                if (IsReduce)
                {
                    // Reduction is applied only when IsReduce is true; Printout's first build
                    // passes false.
                    this.SetIsReduce(report);
                }

                // Run renders the report, and Document holds the result that is returned.
                report.Run(); //これで実行

                rpt = report.Document;
            }
            catch (ApplicationException aex)
            {
                // Both catch blocks only log, so any failure returns a null document instead of
                // throwing.
                LoggerWrap.Error(aex.Message, aex.StackTrace);
            }
            catch (Exception ex)
            {
                LoggerWrap.Warning(ex.Message, ex.StackTrace);
                // 印刷処理を続行
            }
            finally
            {
                // Close and Dispose each have their own try, so a failing Close still lets Dispose
                // run.
                if (frmProgress != null)
                {
                    try
                    {
                        frmProgress.Close();
                    }
                    catch(Exception e)
                    {
                        zaltaZo.Common.Utils.LoggerWrap.Error(e.Message, e.StackTrace);
                    }

                    try
                    {
                        frmProgress.Dispose();
                    }
                    catch (Exception e)
                    {
                        zaltaZo.Common.Utils.LoggerWrap.Error(e.Message, e.StackTrace);
                    }
                }
            }

            return rpt;
        }

        /// <summary>
        /// データテーブルの指定行を含んだデータテーブルを作成
        /// </summary>
        /// <param name="srcDt">参照データテーブル</param>
        /// <param name="rows">指定行</param>
        /// <returns></returns>
        private DataTable DataRowsToDataTable(DataTable srcDt, DataRow[] rows)
        {
            // 同じ構造で初期化
            var dt = srcDt.Clone();

            dt.NewRow();

            // データ取込
            foreach (DataRow row in rows)
            {
                // ImportRow copies each row's values into the cloned table, leaving the source
                // table unchanged.
                dt.ImportRow(row);
            }

            return dt;
        }

        /// <summary>
        /// プレビュー表示用ARDocument取得
        /// </summary>
        /// <param name="pageSettings"></param>
        /// <returns></returns>
        private SectionDocument ReportPrintRequest(PageSettings pageSettings, bool isPreview, bool isReduce)
        {
            // The document is always rebuilt; a viewer is created only when isPreview is true.
            var rpt = this.PreviewPrint(pageSettings, isReduce);
            if (isPreview)
            {
                //レポートを作成後、プレビュー画面を生成する
                CreatePreviewViewerDocument(rpt);
            }
            // The same document is returned whether or not a preview was created.
            return rpt;
        }

        /// <summary>
        /// 印刷範囲指定から開く印刷
        /// </summary>
        private void Printout()
        {
            GetPreview();

            // The print info is the class and term names, each followed by a separator, for
            // example "3-1／前期／".
            _CurrentSettingValues.PrintTestInfo = GetClassName + "／" + GetGakkiName + "／";

            using (FrmNonePrintRangePage frmKoujiPrintRange = new FrmNonePrintRangePage())
            {
                // The dialog gets the cache, the PDF name and the shared print dialog; its initial
                // document is built with no page settings and no reduction.
                frmKoujiPrintRange.QuatetoCache = _quatetoCache;

                PrintCustomInfo.PdfSaveName = TitleName;
                frmKoujiPrintRange.PrintCustomInfo = PrintCustomInfo;
                // ダイアログからプレビューを表示しない
                frmKoujiPrintRange.PreviewCloseMode = false;
                // プレビュー表示用オブジェクト(ARDocumentオブジェクト)
                frmKoujiPrintRange.ARDocument = PreviewPrint(null, false);

                // プレビュー用のARDocument取得イベント登録
                frmKoujiPrintRange.ReportPrintRequest += ReportPrintRequest;
                // 既存の印刷ダイアログ有
                frmKoujiPrintRange.MyPrintDialog = _PrintDialog;

                // The dialog is modal; while it is open it calls ReportPrintRequest to rebuild the
                // document with the chosen page settings, and the using block disposes it
                // afterwards.
                frmKoujiPrintRange.ShowDialog(this);
            }
        }
        #endregion
        #endregion

        #region グリッド右クリックメニュー関連メソッド
        /// <summary>
        /// 右クリックメニューのイベント
        /// </summary>
        /// <param name="sender">イベント発生コントロール</param>
        /// <param name="e">イベント</param>
        protected override void ContexMenuOfGrid_ItemClicked(object sender, ToolStripItemClickedEventArgs e)
        {
            try
            {
                //ｸﾞﾘｯﾄ右クリックメニュー処理
                if (ActiveGrid != null)
                {
                    var grid = ActiveGrid;
                    
                    // Item names match those created in InitializeRightNavi; nothing happens when
                    // ActiveGrid is null.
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
            catch (Exception exp)
            {
                LoggerWrap.Warning(exp.Message, exp.StackTrace);
            }
            finally
            {
                // The menu is hidden on every exit, even when the action threw.
                GridContextMenuStrip.Hide();
            }
        }
        #endregion

        #region グリッド選択セル操作関連メソッド
        /// <summary>
        ///  該当するコントロールを選択している数を取得
        /// </summary>
        /// <param name="colms"></param>
        /// <returns>該当する列コレクション</returns>
        protected override List<UltraGridColumn> GetColmunsFilterSelectedCell(List<UltraGridColumn> colms)
        {
            // Only visible NAIYO columns that are not Disabled take part in multi-cell operations.
            return colms.Where(q => !q.Hidden && q.Key.StartsWith("NAIYO") && q.CellActivation != Activation.Disabled).ToList();
        }
        /// <summary>
        /// 選択しているセルを取得
        /// </summary>
        /// <param name="grid"></param>
        /// <param name="condColmuns"></param>
        /// <returns></returns>
        protected override string GetConvertSelectedCellsToTSVData(UltraGrid grid, List<UltraGridColumn> condColmuns)
        {
            var convData = "";

            try
            {
                // The row and column starting points of the selection are computed before the
                // cells are collected.
                int minRowIndex = GetRowIndexSelectedCells(grid); // 右クリックしたグリッドの選択している行位置
                int minColIndex = GetRowMinIndexSelectedCells(grid);

                //選択した行列のみ取得
                int countSplitColumns = getCountSplitColumns(condColmuns); //選択行が複数行でも同一行を分割した場合の要素数を取得

                var selectedCells = new List<UltraGridCell>();
                // Selected cells outside the filtered columns are dropped before the array is
                // sized.
                foreach (UltraGridCell cell in grid.Selected.Cells)
                {
                    if (condColmuns.FirstOrDefault(q => q.Key == cell.Column.Key) != null)
                    {
                        selectedCells.Add(cell);
                    }
                }

                // The array has one row per group of countSplitColumns cells; 3 cells in one
                // column group give a 3 by 1 array.
                int cnt = selectedCells.Count / countSplitColumns;
                string[,] strCells = new string[cnt, countSplitColumns];

                int rowIndex = 0; // 列ずっと０に追加する
                int columnsIndex = 0;
                // Cells are sorted by row index and written in row-major order, wrapping to the
                // next row every countSplitColumns cells.
                foreach (var cell in selectedCells.OrderBy(i=>i.Row.Index).ToList())
                {
                    if (columnsIndex == countSplitColumns)
                    {
                        columnsIndex = 0;
                        rowIndex += 1;
                    }

                    var castStr = cell.Value != null ? cell.Value.ToString() : string.Empty;

                    strCells[rowIndex, columnsIndex] = castStr;
                    columnsIndex++;
                }

                string[] strResult = new string[strCells.GetLength(0)];

                for (int row = 0; row < strCells.GetLength(0); row++)
                {
                    string[] strLine = new string[strCells.GetLength(1)];

                    for (int col = 0; col < strCells.GetLength(1); col++)
                    {
                        string strVal = strCells[row, col];

                        // In multi-line mode, a value like a"b followed by CRLF and then c becomes
                        // "a""b", LF, c" wrapped in quotes, so one cell with a line break pastes
                        // as one cell.
                        if (isUsePastMultiLineMode)
                        {
                            strVal = strVal.Replace("\"", "\"\"");	// 単にダブルクォーテーションを二つ並べる
                            strVal = strVal.Replace("\r\n", "\n");	// 改行コードはExcel側でLF使用推奨なので変換
                            strVal = "\"" + strVal + "\"";	    // 改行があっても良いようにセルの前後をダブルクォーテーションで囲む
                        }

                        strLine[col] = strVal;
                    }

                    strResult[row] = string.Join("\t", strLine);
                }

                // Columns are joined by tabs and rows by CRLF. On any exception the empty string
                // is returned.
                convData = string.Join("\r\n", strResult);
            }
            catch (Exception exp)
            {
                LoggerWrap.Warning(exp.Message, exp.StackTrace);
            }

            return convData;
        }


        /// <summary>
        /// 選択したセルの列を取得する
        /// </summary>
        /// <param name="grid"></param>
        /// <returns></returns>
        protected override List<UltraGridColumn> GetColumnsSelectedCells(UltraGrid grid)
        {
            var cols = new List<UltraGridColumn>();
            try
            {
                // With an empty selection, Selected.Cells[0] throws; the exception is logged and
                // an empty list is returned.
                int wik_row = grid.Selected.Cells[0].Row.Index;
                foreach (UltraGridCell cell in grid.Selected.Cells)
                {
                    var row = cell.Row.Index;
                    // Columns are collected once per key, in the order their cells appear in the
                    // selection.
                    if (cols.Count(q => q.Key == cell.Column.Key) <= 0)
                    {
                        cols.Add(cell.Column);
                    }
                }
            }
            catch (Exception exp)
            {
                LoggerWrap.Warning(exp.Message, exp.StackTrace);
            }

            return cols;
        }

        /// <summary>
        /// コピーした値を張り付ける
        /// </summary>
        /// <param name="grid"></param>
        /// <param name="row"></param>
        /// <param name="column"></param>
        /// <param name="value"></param>
        protected override void SetCellPastData(UltraGrid grid, int row, UltraGridColumn column, string value)
        {
            var key = column.Key;
            //行不可の処理に備え
            var cell = grid.Rows[row].Cells[key];
            // A paste onto a cell that is not AllowEdit is silently skipped.
            if (cell.Activation != Activation.AllowEdit)
            {
                return;
            }

            // The length check runs only when IsColumnsSelectedCells(grid, false) is false.
            bool isColumns = base.IsColumnsSelectedCells(grid,false);
            // 総合所見ならば入力チェック
            if (!isColumns)
            {
                _IsEffectiveGridActiveValue(cell, value, true);
            }

            // The value is written even when the length check fails; the check only shows the
            // message.
            cell.SetValue(value, true);
        }

        /// <summary>
        /// 選択行数が１つでも、複数列が同じ行で分割され含まれている場合の要素数のチエック
        /// </summary>
        /// <param name="columns"></param>
        /// <returns></returns>
        private int getCountSplitColumns(List<UltraGridColumn> columns)
        {
            var sameCols = new List<string>();

            foreach (var col in columns)
            {
                // Only the part before the first underscore counts, so "NAIYO_99" and any other
                // "NAIYO_..." column form one group and return 1.
                var key = col.Key.Split('_');
                var kamoku = key[0];

                if (sameCols.IndexOf(kamoku) < 0)
                {
                    sameCols.Add(kamoku);
                }
            }

            return sameCols.Count;
        }
        #endregion

        #region グリッド内容の左クリック等のアクションに対するハンドリング


        /// <summary>
        /// 総合所見画面では入力可能セルを選択しているか判定する
        /// </summary>
        /// <param name="grid"></param>
        /// <param name="dispMsg">非表示できるメッセージ（セルクリアなどのメッセージは表示しない）</param>
        /// <returns></returns>
        protected override bool CheckIsOfYouroku(UltraGrid grid, bool dispMsg)
        {
            // With no active cell, the method returns true, so callers treat the action as
            // blocked.
            if (grid.ActiveCell == null)
            {
                return true;
            }

            // Editability is read from ugdRight's active cell; a non-editable cell returns true,
            // and the message is shown only when dispMsg is true.
            var isOfYouroku = ugdRight.ActiveCell.Activation != Activation.AllowEdit;
            if (isOfYouroku)
            {
                if (dispMsg)
                {
                    this.ShowNotifyErrorMessage("この操作は無効です\n要録以外の内容を変更することはできません");
                }
            }
            return isOfYouroku;
        }
        #endregion

        #region 内容を共有化
        /// <summary>
        /// 全教科評定欄の値が存在するか調べる
        /// </summary>
        /// <returns>値存在有無</returns>
        private bool _IsExistNaiyoData()
        {
            var ret = false;
            // Without an active row, the method reports no data, so CopyGakkiAllToYouroku skips
            // its overwrite question.
            if (ugdRight.ActiveRow == null)
            {
                return false;
            }
            foreach (var row in ugdRight.Rows)
            {
                foreach (var cell in row.Cells)
                {
                    // Only NAIYO columns ending in "_99" count; the break leaves the current row
                    // once a non-null value is found, and the result stays true.
                    if (cell.Column.Key.StartsWith("NAIYO") && 
                        cell.Column.Key.EndsWith("_99") &&
                        !cell.Value.IsNullValue())
                    {
                        ret = true;
                        break;
                    }
                }
            }
            return ret;
        }
        #endregion
    }
}
