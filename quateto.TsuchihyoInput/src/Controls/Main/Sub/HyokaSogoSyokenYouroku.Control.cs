/*
 * Lets users edit one NAIYO text per row in a right grid that sits beside a fixed left grid whose
 * rows carry SYUSSEKI_BANGO and JIDO_NAME cells. The right grid is bound to a DataTable built by
 * HyokaSogoSyokenYourokuLogic from cached data. Left and right navi events drive reloads, saving,
 * printing, Excel export, sentence example insertion and text replacement. Grid key, mouse and
 * cell events handle editing, copy and paste, and per-cell length checks against limits read from
 * the report setting XML. InitializeControl has to run before SetupGrid and LoadGridData, because
 * it loads the setting XML and the limits those steps use. IsEdit and the cache's IsValidate flag
 * carry the edit state and the check state between events.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Drawing.Printing;
using System.Linq;
using System.Windows;
using System.Windows.Documents;
using System.Windows.Forms;
using System.Windows.Media;
using System.Xml.Linq;
using quateto.Common.Controls.Main;
using quateto.Common.Controls.Main.Navi;
using quateto.Common.Properties;
using quateto.TsuchihyoInput.Controls.Main.Navi;
using quateto.TsuchihyoInput.Logics;
using quateto.TsuchihyoInput.Reports;
using zaltaZo.Common.Extensions;
using zaltaZo.Common.Utils;
using zaltaZo.Data.Constants;
using zaltaZo.Data.Entities;
using zaltaZo.Data.Enums;
using zaltaZo.Data.Models;
using Infragistics.Shared;
using Infragistics.Win;
using Infragistics.Win.UltraWinGrid;
using Infragistics.Win.UltraWinGrid.ExcelExport;
using quateto.Common.Misc;
using quateto.Common.Forms;
using System.Transactions;
using GrapeCity.ActiveReports.Document;

namespace quateto.TsuchihyoInput.Controls.Main.Sub {
    public class HyokaSogoSyokenYouroku : SubHasGridBase {
        #region メンバー定義
        /// <summary>
        /// One logic instance serves every step here: grid columns, left and right grid data, the
        /// setting XML and its limits, the save, and the cache reload after a save.
        /// </summary>
        private HyokaSogoSyokenYourokuLogic HyokaSogoSyokenYourokuLogic = new HyokaSogoSyokenYourokuLogic(BLCLSID.HyokaSogoSyokenYourokuLogic);

        private const string ___TITLE = "総合所見(要録)";
        private const string NOT_REPLACE_MESSAGE = "置換対象がありませんでした。";
        private const string REPLACE_COUNT_MESSAGE = "{0}件の置換を行いました。";

        private const int ___TEST_OTHER_CD = 1;
        private const char ___INDEX_DELIMITER = '_';
        private const int ___LEFT_GRID_WIDTH = 152;
        private const int ___GRID_LEFT_POSITION = 4;
        private const int ___GRID_TOP_POSITION = 0;
        private const int ___LEFT_RIGHT_SPACE_OFFSET = -2;
        private const int ___RIGHT_SPACE_OFFSET = 4;
        private const int ___BOTTOM_SPACE_OFFSET = 1;
        private const int ___TASSEI_TEST_TYPE = 22;
        /// <summary>
        /// Fallback byte limit for a NAIYO cell when _validateData has no entry for the column key;
        /// _IsEffectiveGridActiveValue halves it for the full-width character count shown to the
        /// user, so 400 appears as 200.
        /// </summary>
        private const int ___INPUT_MAX_LENGTH = 400;

        private System.ComponentModel.IContainer components;
        #endregion

        #region プロパティ定義

        #region 右ナビ


        /// <summary>
        /// Right navi handed in by the constructor; the initialisation methods and
        /// OnRightNaviChanged read and configure it.
        /// </summary>
        private RightNaviHyoka _rightNavi;
        #endregion 右ナビ
        #region 設定値/データベース関連
        /// <summary>
        /// Report setting XML read in InitializeControl; SetupGrid passes it to both column
        /// builders, _validateData is derived from it, and PreviewPrint gives it to the report as
        /// CustomSettingXML.
        /// </summary>
        private XElement _customConfigXML;
        /// <summary>
        /// Per-column input limits looked up by column key in _IsEffectiveGridActiveValue; a key
        /// with no entry falls back to ___INPUT_MAX_LENGTH.
        /// </summary>
        private List<ValidateData> _validateData;

        /// <summary>
        /// グリッドで使用する通知表情報
        /// </summary>
        /// <remarks>
        /// </remarks>
        private DataTable _dtSogoSyoken { get; set; }
        /// <summary>
        /// 印刷で使用する通知表情報
        /// </summary>
        /// <remarks>
        /// </remarks>
        private DataTable _dtSogoSyokenForPrint { get; set; }
        #endregion 設定値/データベース関連
        #endregion プロパティ定義

        #region コンストラクタ
        /// <summary>
        /// 通知表文例登録
        /// </summary>
        /// <param name="uctlLeftNavi">左ナビ</param>
        /// <param name="uctlRightNavi">右ナビ</param>
        public HyokaSogoSyokenYouroku(LeftNavi uctlLeftNavi, RightNaviHyoka uctlRightNavi) {
            InitializeComponent();

            _useCacheModeType = zaltaZo.Data.Enums.CACHE_MODE_TYPE.TSUCHIHYO;
            _GridCellClickAction = CellClickAction.Default;
            IsUnderDevelopmentFunc = false; // デバッグホスト実行用
            this.TitleName = "総合所見（要録）";
            _leftNavi = uctlLeftNavi;
            _rightNavi = uctlRightNavi;
            // 508 ties the right navi to this page; InitializeControl reads the report setting XML
            // with the same code as a string.
            _rightNavi.subPageCode = 508;
            SetIsUsePastMultiLineMode(true);

            // The context menu starts empty and InitializeRightNavi fills it with the copy, past
            // and del items; the print dialog created here is reused by every Printout call.
            GridContextMenuStrip = new ContextMenuStrip();
            _PrintDialog = new PrintDialog();

            // Resize re-lays out the grids, navi changes go to OnLeftNaviChanged and
            // OnRightNaviChanged, and UpdateData goes to the save prompt in OnUpdateData.
            this.Resize += new EventHandler(this.OnResize);
            this.LeftNaviChanged += new EventHandler(OnLeftNaviChanged);
            this.RightNaviChanged += new EventHandler(OnRightNaviChanged);
            this.UpdateData += new EventHandler(OnUpdateData);

            //イベントを定義
            //左グリッド
            this.ugdLeft.AfterRowRegionScroll += new RowScrollRegionEventHandler(ugdLeft_AfterRowRegionScroll);
            // The left grid gets only scroll and activation handlers; every editing, validation
            // and copy or paste handler is attached to the right grid.
            this.ugdLeft.AfterCellActivate += new EventHandler(ugdLeft_AfterCellActivate);
            //右グリッド
            this.ugdRight.KeyPress += new KeyPressEventHandler(ugd_KeyPress);
            this.ugdRight.KeyDown += new KeyEventHandler(ugd_KeyDown);
            this.ugdRight.InitializeRow += new InitializeRowEventHandler(ugdRight_InitializeRow);
            this.ugdRight.Enter += new EventHandler(ugdRight_Enter);
            this.ugdRight.AfterRowRegionScroll += new RowScrollRegionEventHandler(ugdRight_AfterRowRegionScroll);
            this.ugdRight.AfterCellActivate += new EventHandler(ugdRight_AfterCellActivate);
            //セルの編集反映タイミング
            this.ugdRight.AfterCellUpdate += new CellEventHandler(ugdRight_AfterCellUpdate);
            // CellChange checks the length while the user types, AfterCellUpdate marks IsEdit once
            // a committed value differs from the original, and the before-activate and
            // before-deactivate pair paints and clears the row highlight in both grids.
            this.ugdRight.CellChange += new CellEventHandler(ugdRight_CellChange);
            this.ugdRight.BeforeCellActivate += new CancelableCellEventHandler(ugdRight_BeforeCellActivate);
            this.ugdRight.BeforeCellDeactivate += new System.ComponentModel.CancelEventHandler(ugdRight_BeforeCellDeactivate);
            this.ugdRight.MouseDown += new System.Windows.Forms.MouseEventHandler(base.DoMouseDown_ContextMenuStrip);
            this.ugdRight.DoubleClickCell += new DoubleClickCellEventHandler(DoDoubleClickCell_EnterEditMode);

        }
        /// <summary>
        /// 通知表文例登録
        /// </summary>
        public HyokaSogoSyokenYouroku() {
        }
        #endregion


        #region 共通
        #region 画面初期化関連
        /// <summary>
        /// 画面初期化
        /// </summary>
        public override void InitializeControl() {
            // Errors are logged and shown, not thrown, so a failure here leaves _customConfigXML
            // and _validateData at their earlier values (null on the first run), and later steps
            // run with those values.
            try {
                this.pnlSubControl.Visible = false;

                // Docking is turned off because SetupGrid and OnResize position and size both
                // grids by hand.
                this.ugdLeft.Dock = System.Windows.Forms.DockStyle.None;
                this.ugdRight.Dock = System.Windows.Forms.DockStyle.None;

                base.InterruptMode = false;

                // The title shows the class and term navi values; OnLeftNaviChanged reuses this
                // array each time it refreshes the title.
                _TitleInfoItems = new int[] {
                    (int)LEFTNAVI_TYPE.CLASS,
                    (int)LEFTNAVI_TYPE.GAKKI,
                };

                // Refreshes _CurrentSettingValues first; the title, the lock list and the setting
                // XML below are all built from it.
                SetCurrentSettingValues();
                _CurrentSettingValues.BunreiUserType = BUNREI_USE_TYPE.SOGO_SYOKEN;
                base.UpdateTitle(this.TitleName, base.MakeTitleInfo(_TitleInfoItems));

                // データのロック対応
                base.UpdateDataLockSymbol(this.HyokaSogoSyokenYourokuLogic.GetDataLockList(_CurrentSettingValues.DataLock));
                // The setting XML is read before _validateData because the limits are extracted
                // from it.
                _customConfigXML = HyokaSogoSyokenYourokuLogic.GetYourokuReportSettingXML("508", _CurrentSettingValues);
                _validateData = HyokaSogoSyokenYourokuLogic.GetValidateInputLength(_customConfigXML);
            }
            catch (Exception ex) {
                LoggerWrap.Error(ex.Message, ex.StackTrace);
                ShowExceptionMessage(ex);
            }
        }
        /// <summary>
        /// 左ナビの初期化
        /// </summary>
        public override void InitializeLeftNavi() {

            // Skipped while IsUnderDevelopmentFunc is true, and the constructor sets it to false.
            // Only the class and student pickers stay visible, and the term list is set up through
            // HasNenkanGakkiListBox(true).
            if (!IsUnderDevelopmentFunc) {
                _leftNavi.suspendMode = true;
                _leftNavi.HideTangenListBox = true;
                _leftNavi.InitTangenListBox();
                _leftNavi.grdGakunen.Visibility = System.Windows.Visibility.Collapsed;
                _leftNavi.grdClass.Visibility = System.Windows.Visibility.Visible;
                _leftNavi.grdKyoka.Visibility = System.Windows.Visibility.Collapsed;
                _leftNavi.grdGakki.Visibility = System.Windows.Visibility.Collapsed;
                _leftNavi.grdTangen.Visibility = System.Windows.Visibility.Collapsed;
                _leftNavi.grdJido.Visibility = System.Windows.Visibility.Visible;
                _leftNavi.HasNenkanGakkiListBox(true);
                _leftNavi.suspendMode = false;

                _leftNavi.ResetGakunenOfCurrentClass();
            }
        }
        /// <summary>
        /// 右ナビの初期化
        /// </summary>
        public override void InitializeRightNavi() {

            _rightNavi.suspendMode = true;
            _rightNavi.InitializeRightNavi();
            _rightNavi.fncSave.Visibility = System.Windows.Visibility.Visible;
            _rightNavi.fncPrint.Visibility = System.Windows.Visibility.Visible;
            _rightNavi.fncReturn.Visibility = System.Windows.Visibility.Collapsed;
            _rightNavi.fncInputType.Visibility = System.Windows.Visibility.Visible;
            _rightNavi.fncReadBunrei.Visibility = System.Windows.Visibility.Visible;
            _rightNavi.fncReadCustomBunrei.Visibility = System.Windows.Visibility.Visible;
            _rightNavi.fncAddBunreiAll.Visibility = System.Windows.Visibility.Collapsed;
            _rightNavi.fncAddBunreiSelect.Visibility = System.Windows.Visibility.Collapsed;

            _rightNavi.fncOutputExcel.Visibility = System.Windows.Visibility.Visible;
            _rightNavi.fncGridControl.Visibility = System.Windows.Visibility.Visible;
            _rightNavi.btnCopyData.Visibility = System.Windows.Visibility.Visible;
            _rightNavi.btnClearData.Visibility = System.Windows.Visibility.Visible;
            _rightNavi.btnFromEmpty.Visibility = System.Windows.Visibility.Visible;
            _rightNavi.btnSmallPastData.Visibility = System.Windows.Visibility.Collapsed;
            _rightNavi.btnReplaceText.Visibility = System.Windows.Visibility.Visible;
            // InitializeControl clears InterruptMode before this method runs on the
            // InitialaizeClassControl path, so on that path the return button stays collapsed.
            if (base.InterruptMode) {
                _rightNavi.fncReturn.Visibility = System.Windows.Visibility.Visible;
            }
            // 名称の変更。 
            _rightNavi.rbtnInputType_1.Content = "個人別";
            _rightNavi.rbtnInputType_2.Content = "一覧表";
            _rightNavi.rbtnInputType_3.IsChecked = true;
            // Captions are replaced here: btnCopyData shows copy, btnClearData shows paste and
            // btnFromEmpty shows undo.
            _rightNavi.btnCopyData.Content = "コピー";
            _rightNavi.btnClearData.Content = "貼り付け";
            _rightNavi.btnFromEmpty.Content = "元に戻す";


            _rightNavi.suspendMode = false;
            //----- 右ナビ作成終 -----

            // 右クリックメニューにアイテム追加
            ContextMenuItems[] items = new ContextMenuItems[]{
                new ContextMenuItems() {
                    // The NAME values copy, past and del are the keys that
                    // ContexMenuOfGrid_ItemClicked switches on, so renaming one here means
                    // changing that switch as well.
                    NAME="copy",
                    TEXT="コピー",
                    IS_USE=true
                },
                new ContextMenuItems() {
                    NAME="past",
                    TEXT="貼り付け",
                    IS_USE=true
                },
                new ContextMenuItems() {
                    NAME="del",
                    TEXT="削除",
                    IS_USE=true
                }
            };
            base.CreateContexMenuOfGrid(items.ToList());
        }
        /// <summary>
        /// 所見データ入力画面初期化
        /// </summary>
        public override void InitialaizeClassControl() {
            // InitializeControl loads the settings and the setting XML before both navis are
            // configured. Any failure is logged and shown rather than passed to the caller.
            try {
                // 画面の初期化
                InitializeControl();

                // 左ナビの初期化
                InitializeLeftNavi();

                // 右ナビの初期化
                InitializeRightNavi();

            }
            catch (Exception ex) {
                LoggerWrap.Error(ex.Message, ex.StackTrace);
                ShowExceptionMessage(ex);
            }
        }
        #endregion 画面初期化関連

        #region グリッド関連
        /// <summary>
        /// グリッド表示
        /// </summary>
        protected override void InitializeLoadData() {

        }

        /// <summary>
        /// 事前読込
        /// </summary>
        protected override void PreLoadData() {
        }

        /// <summary>
        /// グリッドデータの初期化
        /// </summary>
        protected void InitializeGridData() {
        }

        /// <summary>
        /// 画面のグリッド
        /// </summary>
        protected override UltraGrid[] FormGrids { get { return new UltraGrid[] { this.ugdLeft, this.ugdRight }; } }


        /// <summary>
        /// グリッドの作成
        /// </summary>
        protected override void SetupGrid() {
            // Rebuilds columns and layout only; LoadGridData binds the data afterwards, which is
            // the order OnLeftNaviChanged uses.
            base.SetupGrid();

            //グリッドのデータソース解除
            this.ugdLeft.DataSource = null;
            this.ugdRight.DataSource = null;

            // 初期化時にグリッドのWidthが通知票作成時に(たぶん)変更しているためここでスケールに合わせて変更
            this.HyokaSogoSyokenYourokuLogic.SetScaleOfGrid(_CurrentSettingValues);

            // 左グリッド したカラムを作成する
            var bandLeft = this.ugdLeft.DisplayLayout.Bands[0];
            bandLeft.RowLayoutStyle = RowLayoutStyle.ColumnLayout;
            // Columns come from the setting XML, so the width of the left grid depends on that
            // XML.
            this.HyokaSogoSyokenYourokuLogic.AddDataColumnLeft(bandLeft, null, false, false, _customConfigXML);

            // Left width is the band's card width plus 2; it is stored in _ugdLefWidth so OnResize
            // can reuse it without measuring the band again.
            _ugdLefWidth = bandLeft.CardWidthResolved + 2;
            this.ugdLeft.DisplayLayout.Scrollbars = Scrollbars.Default;
            this.ugdLeft.DisplayLayout.EmptyRowSettings.ShowEmptyRows = true;

            this.ugdLeft.Left = ___GRID_LEFT_POSITION;
            this.ugdLeft.Top = ___GRID_TOP_POSITION;
            // The height leaves one pixel free at the bottom of pnlSubBody.
            this.ugdLeft.Height = this.pnlSubBody.Height - 1;
            this.ugdLeft.Width = _ugdLefWidth;

            // 右グリッド したカラムを作成する
            var bandRight = this.ugdRight.DisplayLayout.Bands[0];
            bandRight.RowLayoutStyle = RowLayoutStyle.ColumnLayout;
            this.HyokaSogoSyokenYourokuLogic.AddDataColumnRight(bandRight, null, false, false, _customConfigXML);

            this.ugdRight.DisplayLayout.Override.TipStyleCell = TipStyle.Show;
            this.ugdRight.DisplayLayout.EmptyRowSettings.ShowEmptyRows = true;
            this.ugdRight.Top = this.ugdLeft.Top;
            // With left width L and panel width W, the right grid starts at 4 + L - 2 = L + 2 and
            // is W - (L + 2) - 4 wide, so it ends 4 pixels before the panel edge, matching the
            // 4-pixel left margin. For L = 152 and W = 1000 it starts at 154 and is 842 wide.
            this.ugdRight.Left = ___GRID_LEFT_POSITION + this.ugdLeft.Width + ___LEFT_RIGHT_SPACE_OFFSET;
            this.ugdRight.Width = this.pnlSubBody.Width - (this.ugdLeft.Width + ___GRID_LEFT_POSITION + ___LEFT_RIGHT_SPACE_OFFSET) - ___GRID_LEFT_POSITION;
            this.ugdRight.Height = this.ugdLeft.Height;

            // Full in-place editing plus extended cell selection lets users edit cells directly
            // and select several NAIYO cells for the multi-cell copy, paste and delete helpers.
            this.ugdRight.DisplayLayout.Override.CellDisplayStyle = CellDisplayStyle.FullEditing;
            base.SetupDisplayLayoutCellSelectMode(this.ugdRight, CellClickAction.CellSelect, SelectType.Extended);
        }




        /// <summary>
        /// グリッド表示
        /// </summary>
        protected override bool LoadGridData() {
            //グリッドへのデータバインド
            try {
                //総合所見（タイトル列）
                this.ugdLeft.DataSource = new BindingSource(HyokaSogoSyokenYourokuLogic.GetGakkiListData(_CurrentSettingValues), null);

                //総合所見（右グリッド）
                _dtSogoSyoken = this.HyokaSogoSyokenYourokuLogic.CreateSogoSyokenForGridData(GetCacheOfSogoSyokenData, GetCacheOfJidoData, _CurrentSettingValues, false);
                // This DataTable is the one SaveData writes, so edits made in the grid reach the
                // save through this binding. It is built with the print flag false, while
                // PrintLoadData builds a separate table with the flag true.
                this.ugdRight.DataSource = new BindingSource(_dtSogoSyoken, null);

                // ハイフネーションの設定
                base.SetGridHyphenation(ugdRight);
            }
            catch (Exception ex) {
                LoggerWrap.Error(ex.Message, ex.StackTrace);
                // Failures are logged and rethrown wrapped in an ApplicationException, so callers
                // such as OnLeftNaviChanged receive them; otherwise the method returns true.
                throw new ApplicationException("総合所見グリッドデータの初期化に失敗しました。", ex);
            }

            return true;
        }

        /// <summary>
        /// 印刷用データテーブル作成
        /// </summary>
        private void PrintLoadData() {
            try {
                // The print table is a separate object, so building it leaves the grid's bound
                // table untouched.
                _dtSogoSyokenForPrint = this.HyokaSogoSyokenYourokuLogic.CreateSogoSyokenForGridData(GetCacheOfSogoSyokenData, GetCacheOfJidoData, _CurrentSettingValues, true);
            }
            catch (Exception ex) {
                // A failure is only logged, so _dtSogoSyokenForPrint keeps its earlier value (null
                // if it was never built), and PreviewPrint then works from that value.
                LoggerWrap.Warning(ex.Message, ex.StackTrace);
            }
        }
        #endregion グリッド関連



        #region データ登録処理
        /// <summary>
        /// データ登録処理
        /// </summary>
        /// <returns></returns>
        protected override bool SaveData() {
            // Passes true; Validate and the print path call the overload with false.
            return SaveData(true);
        }
        /// <summary>
        /// Flow: commit the active cell, open a TransactionScope, connect, write _dtSogoSyoken
        /// through the logic, and call doCommit only on ProcessingSuccess. Without doCommit the
        /// scope is disposed uncommitted, and the work is rolled back. The method returns false for
        /// a failed write and for any exception.
        /// </summary>
        protected override bool SaveData(bool messageDisp) {
            var blNoError = false;

            try {
                // The base pre-save step runs first, then PreSave pushes the active cell's pending
                // edit into the table so it is included in the write.
                base.PreSaveData();

                //登録クリック時にセルを確定
                PreSave();

                using (var scope = new TransactionScope()) {
                    _dcOfTsuchi.Connect();

                    ResultEnumStatus ret = HyokaSogoSyokenYourokuLogic.SetSogoSyokenData(_dcOfTsuchi, this._dtSogoSyoken, _CurrentSettingValues);

                    if (ret == ResultEnumStatus.ProcessingSuccess) {

                        base.doCommit(scope);

                        // 登録後に入力チェックを行い、結果をメッセージに含める
                        string outMsg = string.Empty;
                        // The length check runs after the commit with popups off, so the data is
                        // saved whether or not it passes. A pass shows the plain success message,
                        // a failure with text adds that text to it, and a failure with empty text
                        // shows no message.
                        if (_ValidateSaveData(false, ref outMsg)) {
                            ShowNotifyInformationMessage("正常に登録しました");
                        }
                        else if (!String.IsNullOrEmpty(outMsg)) {
                            outMsg = string.Format("正常に登録しました\r\n{0}", outMsg);
                            ShowNotifyInformationMessage(outMsg);
                        }
                        // blNoError is true whenever the write succeeded, even if the length check
                        // failed; the cache's IsValidate flag is then set to true, replacing the
                        // value _ValidateSaveData stored.
                        blNoError = true;


                        // キャッシュの入力チェックを行ったステータスに変更しておく
                        _quatetoCache.IsValidate = true;
                    }
                    else {
                        // エラーメッセージ
                        if (!String.IsNullOrEmpty(ret.Message)) {
                            // Only a non-empty ret.Message is shown, and the method returns false
                            // on this branch.
                            ShowNotifyErrorMessage(ret.Message);
                        }
                    }
                }
                if (blNoError) {
                    // The cached class data is reloaded only after a successful write, outside the
                    // transaction and while the connection is still open; finally closes the
                    // connection afterwards.
                    int classCd = _CurrentSettingValues.ClassCd;    //総合所見(文例登録は学期が無い為)
                    _quatetoCache.AppRecodeData.SogoSyokenData = this.HyokaSogoSyokenYourokuLogic.GetCaheDataByClassOfSogoSyoken(_dcOfTsuchi, classCd);
                }
            }
            catch (Exception ex) {
                LoggerWrap.Warning(ex.Message, ex.StackTrace);
                ShowExceptionMessage(ex);
            }
            finally {
                // Runs on every path, including exceptions. Those are logged and shown, and the
                // method then returns false.
                _dcOfTsuchi.DisConnect();
            }
            return blNoError;
        }
        #region データ登録前事前確認
        /// <summary>
        /// データ登録事前チェック処理
        /// </summary>
        public void PreSave() {
            try {

                //最後のセルを確定するための処理 ※　メインのグリッドにセルがアクティブな状態で登録ボタンを押下
                ugdLeft.ActiveCell = null;
                ugdRight.ActiveCell = null;
                // Clearing the selection too leaves no highlighted cells once the save starts.
                ugdRight.Selected.Cells.Clear();
            }
            catch (Exception ex) {
                LoggerWrap.Warning(ex.Message, ex.StackTrace);
            }
        }
        #endregion

        #region 画面更新事前確認
        /// <summary>
        /// 画面遷移処理
        /// </summary>
        /// <returns></returns>
        public override bool Validate() {
            try {
                // Runs before the screen is left. Open side windows are closed before the prompt.
                // Yes saves the data, and a failed save clears IsValidate and returns false so the
                // user stays on this screen. No discards the edits: IsValidate becomes true and
                // IsEdit is cleared, so the next check does not prompt again.
                if (IsEdit) {
                    base.CloseTuutiBunreiWindow();
                    base.CloseReplaceTextWindow();
                    base.CloseInsertCustomBunreiWindow();

                    if (ShowYesNoMessage("データが変更されております。保存しますか？")) {
                        if (SaveData(false) == false) {
                            _quatetoCache.IsValidate = false;
                            return false;
                        }
                    }
                    else {
                        // 破棄した場合
                        _quatetoCache.IsValidate = true;
                        IsEdit = false;
                    }
                }
            }
            catch (Exception ex) {
                LoggerWrap.Error(ex.Message, ex.StackTrace);
                // Unlike most handlers here, this one logs an exception and then rethrows it, so
                // the caller decides what happens to the navigation.
                throw;

            }
            return true;
        }
        #endregion
        #region 検査処理
        #region 登録前ﾁｪｯｸ（全てのグリッド）
        /// <summary>
        /// 全てのグリッド登録前ﾁｪｯｸ
        /// </summary>
        /// <returns></returns>
        private bool _ValidateSaveData() {
            // Checks every row with popups on and discards the message text.
            string outMsg = string.Empty;
            return _ValidateSaveData(true, ref outMsg);
        }
        /// <summary>
        /// 全てのグリッド登録前ﾁｪｯｸ
        /// </summary>
        /// <returns></returns>
        private bool _ValidateSaveData(bool isShowMsg, ref string outMsg) {
            // Stops at the first NAIYO cell over its limit. That cell is selected if its column is
            // visible and the method returns false, so later rows go unchecked and only the first
            // message is reported.
            bool result = true;
            try {
                UltraGrid ugd = ugdRight;
                foreach (UltraGridRow ugdData in ugd.Rows) {

                    // 入力文字数チェック
                    UltraGridCell ce = ugdData.Cells["NAIYO"];
                    if (!_IsEffectiveGridActiveValue(ce, ce.Value.ToString(), isShowMsg, ref outMsg)) {

                        if (!ce.Column.Hidden) {
                            ugd.PerformAction(UltraGridAction.ExitEditMode);
                            ce.SelectAll();
                        }
                        result = false;
                        return result;
                    }
                }
            }
            catch (Exception ex) {
                LoggerWrap.Error(ex.Message, ex.StackTrace);
                throw new ApplicationException("登録前ﾁｪｯｸで例外が発生しました。", ex);
            }
            finally {
                // The result is copied to the cache flag on every path; if an exception comes
                // before any row fails, the flag is left true while the wrapped exception
                // propagates.
                _quatetoCache.IsValidate = result;
            }
            return result;
        }
        #endregion

        /// <summary>
        /// セルが有効か検査します。
        /// </summary>
        /// <param name="cell">検査対象のセル</param>
        /// <param name="isShowMsg">検査メッセージを表示するか</param>
        /// <returns></returns>
        private bool _IsEffectiveGridActiveValue(UltraGridCell cell, string targetValue, bool isShowMsg) {
            // Overload that discards the message text.
            string outMsg = string.Empty;
            return _IsEffectiveGridActiveValue(cell, targetValue, isShowMsg, ref outMsg);
        }
        /// <summary>
        /// セルが有効か検査します。
        /// </summary>
        /// <param name="cell">検査対象のセル</param>
        /// <param name="isShowMsg">検査メッセージを表示するか</param>
        /// <param name="outMsg">エラー時はメッセージが返ります</param>
        /// <returns></returns>
        private bool _IsEffectiveGridActiveValue(UltraGridCell cell, string targetValue, bool isShowMsg, ref string outMsg) {
            bool result = true;

            try {
                // Only editable cells are checked; cells that ugdRight_InitializeRow set to
                // ActivateOnly always pass.
                if (cell.Activation == Activation.AllowEdit) {

                    // 入力フォームの入力されたキー
                    string key = cell.Column.Key;

                    // 上限文字数の検査
                    ValidateData maxData = HyokaSogoSyokenYourokuLogic.GetValidateValue(_validateData, key);
                    // The limit is the matching ValidateData VALUE parsed as an int, or
                    // ___INPUT_MAX_LENGTH when there is no entry. A VALUE of 300 leads to a
                    // message asking for at most 150 full-width characters; the default gives 200.
                    int maxLength = maxData != null ? int.Parse(maxData.VALUE) : ___INPUT_MAX_LENGTH;

                    // Leading and trailing white space is trimmed before the byte check, so it
                    // does not count toward the limit.
                    if (!CheckByteLength(targetValue.Trim(), maxLength)) {
                        // Activating the failing cell moves the user to it while the message
                        // appears.
                        cell.Activate();

                        // 上限文字数
                        string caption = maxData != null ? maxData.CAPTION : cell.Column.Header.Caption;
                        string str = string.Format("「{0}」の入力文字数が制限をこえました\n最大{1}文字（全角）までにしてください", caption, (maxLength / 2));
                        // outMsg is filled even when isShowMsg is false, which is how SaveData
                        // adds the problem to its success message.
                        outMsg = str;
                        if (isShowMsg) {
                            ShowNotifyErrorMessage(str);
                        }
                        result = false;
                    }
                }
            }
            catch (Exception ex) {
                // Any exception, including a VALUE that int.Parse rejects, is logged as a warning,
                // and the cell is then treated as valid.
                LoggerWrap.Warning(ex.Message, ex.StackTrace);
            }
            return result;
        }
        #endregion 検査処理
        #endregion データ登録処理

        #region イベント
        /// <summary>
        /// リサイズ
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        /// <remarks>
        /// 画面のリサイズにより、データの再取得をしているので、
        /// グリッドの実装に関しては、Parentで使用しているものから除外。
        /// </remarks>
        protected override void OnResize(object sender, EventArgs e) {
            // グリッドをリサイズする
            this.ugdLeft.Height = this.pnlSubBody.Height - 1;
            // Repeats the SetupGrid arithmetic with the stored left width; columns are not
            // rebuilt, so only the heights and the right grid's position and width follow the
            // panel size.
            this.ugdLeft.Width = _ugdLefWidth;

            this.ugdRight.Left = ___GRID_LEFT_POSITION + this.ugdLeft.Width + ___LEFT_RIGHT_SPACE_OFFSET;
            this.ugdRight.Width = this.pnlSubBody.Width - (this.ugdLeft.Width + ___GRID_LEFT_POSITION + ___LEFT_RIGHT_SPACE_OFFSET) - ___GRID_LEFT_POSITION;
            this.ugdRight.Height = this.ugdLeft.Height;
        }

        /// <summary>
        /// 登録
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void OnUpdateData(object sender, EventArgs e) {
            CloseTuutiBunreiWindow();
            CloseReplaceTextWindow();
            CloseInsertCustomBunreiWindow();

            // Nothing happens when IsNotEntryJido returns true. With no edits the user is told the
            // data is already saved; with edits a yes/no prompt guards SaveData, which shows its
            // own messages.
            if (IsNotEntryJido() == true) { return; }
            if (IsEdit) {
                if (ShowYesNoMessage("表示されている総合所見の設定を登録しますか？")) {
                    SaveData();
                }
            }
            else {
                ShowNotifyInformationMessage("既に登録済みです");
            }
        }
        #region イベント（ナビ系）
        #region 左ナビ
        /// <summary>
        /// 左ナビの変更イベント
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void OnLeftNaviChanged(object sender, EventArgs e) {
            // 開発機能中はイベントを捨てる
            if (IsUnderDevelopmentFunc) {

            }
            else {
                // オーバーライドしたものから、呼び出す場合はこうする
                SetCurrentSettingValues();

                quateto.Common.Controls.Main.SubBase.NaviEventArgs eventArgs = (quateto.Common.Controls.Main.SubBase.NaviEventArgs)e;
                // How much work runs depends on what changed. A class change repeats the whole
                // setup (settings, setting XML, both navis) and then rebuilds and reloads the
                // grids. A student change rebuilds the columns and reloads the data. A term change
                // only reloads the data.
                switch (eventArgs.eventCommand) {
                    case (int)LEFTNAVI_EVENT_TYPE.CLASS_CHANGE:
                        InitialaizeClassControl(); ;
                        InitializeLoadData();
                        SetupGrid();
                        LoadGridData();
                        break;
                    case (int)LEFTNAVI_EVENT_TYPE.JIDO_CHANGE:
                        InitializeLoadData();
                        SetupGrid();
                        LoadGridData();
                        break;
                    case (int)LEFTNAVI_EVENT_TYPE.GAKKI_CHANGE:
                        LoadGridData();
                        break;
                    default:
                        break;
                }
            }
            // The title and the grid view are refreshed for every event, including when the
            // development flag drops the command.
            base.UpdateTitle(this.TitleName, base.MakeTitleInfo(_TitleInfoItems));
            InitializeGridView();
        }
        #endregion 左ナビ
        #region 右ナビ
        /// <summary>
        /// 右ナビの変更イベント
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void OnRightNaviChanged(object sender, EventArgs e) {
            #region 先生からの通知機能
            // 通知ボタン（通知文例画面を開く）。
            if (((SubBase.NaviEventArgs)e).eventCommand == (int)RIGHTNAVI_COMMON_EVENT_TYPE.TUUTI_BUNREI) {
                // Each block below tests the command on its own rather than through else-if. Each
                // window opener closes the other two side windows first, so this handler leaves at
                // most one of the three open.
                CloseReplaceTextWindow();
                CloseInsertCustomBunreiWindow();
                ShowTuutiBunreiWindow(_CurrentSettingValues);
            }
            #endregion


            #region 印刷
            // 印刷
            if (((SubBase.NaviEventArgs)e).eventCommand == (int)LEFTNAVI_EVENT_TYPE.CLASS_CHANGE) {
                // This print block runs when the command equals LEFTNAVI_EVENT_TYPE.CLASS_CHANGE.
                // With unsaved edits the user is offered a save: declining still prints, and a
                // failed save cancels printing. PrintLoadData rebuilds the print table before
                // Printout shows the dialog.
                CloseTuutiBunreiWindow();
                CloseReplaceTextWindow();
                CloseInsertCustomBunreiWindow();

                if (this.IsNotEntryJido()) { return; }

                if (IsEdit == true) {
                    if (ShowYesNoMessage("データが変更されております。保存しますか？")) {
                        if (SaveData(false) == false) {
                            return;
                        }
                    }
                }
                PrintLoadData();
                Printout();        
            }
            #endregion

            #region コピー(ペースト)
            // Copy, paste, clipboard paste and clear act only while the right grid has an active
            // cell; without one these commands do nothing.
            if (this.ugdRight.ActiveCell != null) {
                // 貼り付け
                if (((SubBase.NaviEventArgs)e).eventCommand == (int)RIGHTNAVI_COMMON_EVENT_TYPE.PAST_DATA) {
                    PastMultiSelectedCellsOfGrid(this.ugdRight);
                }
                // コピー
                if (((SubBase.NaviEventArgs)e).eventCommand == (int)RIGHTNAVI_COMMON_EVENT_TYPE.COPY_DATA) {
                    if (this.ugdRight.ActiveCell != null) {
                        CopyMultiSelectedCellsOfGrid(this.ugdRight);
                    }
                }
                // コピー貼り付け
                if (((SubBase.NaviEventArgs)e).eventCommand == (int)RIGHTNAVI_COMMON_EVENT_TYPE.TO_CLIPBOARD) {
                    // 良いところを伸ばす教育との併用
                    if (CheckIsOfYouroku(this.ugdRight, true)) { return; }
                    // The clipboard paste stops first when CheckIsOfYouroku returns true for the
                    // right grid.
                    PastMultiSelectedCellsOfGrid(this.ugdRight);
                }

                // 選択中のセルを削除する
                if (((SubBase.NaviEventArgs)e).eventCommand == (int)RIGHTNAVI_COMMON_EVENT_TYPE.CLEAR_DATA) {
                    this.ugdRight.PerformAction(UltraGridAction.ExcludeFromSelected);
                }
            }
            #endregion コピー(ペースト)

            #region EXCEL出力
            // EXCEL出力
            if (((SubBase.NaviEventArgs)e).eventCommand == (int)LEFTNAVI_EVENT_TYPE.JIDO_CHANGE) {
                // This Excel block runs when the command equals LEFTNAVI_EVENT_TYPE.JIDO_CHANGE,
                // and it stops when IsNotEntryJido returns true.
                CloseTuutiBunreiWindow();
                CloseReplaceTextWindow();
                CloseInsertCustomBunreiWindow();

                if (this.IsNotEntryJido()) { return; }
                ExcelOutPut();
            }
            #endregion EXCEL出力

            #region 置換
            if (((SubBase.NaviEventArgs)e).eventCommand == (int)RIGHTNAVI_COMMON_EVENT_TYPE.REPLACE_TEXT) {
                CloseTuutiBunreiWindow();
                CloseInsertCustomBunreiWindow();
                ShowReplaceTextWindow();
            }
            #endregion 置換

            #region カスタム文例追加
            if (((SubBase.NaviEventArgs)e).eventCommand == (int)RIGHTNAVI_COMMON_EVENT_TYPE.TUUTI_BUNREI_ADD) {
                CloseTuutiBunreiWindow();
                CloseReplaceTextWindow();
                // The custom sentence window opens for the current grade code.
                ShowInsertCustomBunreiWindow(_CurrentSettingValues.GakunenCd);
            }
            #endregion カスタム文例追加
        }
        #endregion 右ナビ
        #endregion イベント（ナビ系）

        #region イベント（グリッド系）
        #region ugdRight
        /// <summary>
        /// ugdRight - 初期化
        /// </summary>
        /// <param name="sender">ugdRight</param>
        /// <param name="e"></param>
        void ugdRight_InitializeRow(object sender, InitializeRowEventArgs e) {
            // 行の再初期化
            if (!e.ReInitialize) {
                // Runs only on first initialisation (ReInitialize false), so a row keeps the lock
                // state set when it was first bound. Rows whose GAKKI_CD is not
                // Constants.GakkiCdYouroku are always locked; that term's row is locked when
                // IsDataLockOfGakki reports a lock.
                int gakkiCd = int.Parse(e.Row.Cells["GAKKI_CD"].Value.ToString());
                // 年間(99)以外、または年間でデータロック中の場合は入力不可にする
                if ((gakkiCd != Constants.GakkiCdYouroku) || (gakkiCd == Constants.GakkiCdYouroku && HyokaSogoSyokenYourokuLogic.IsDataLockOfGakki(_CurrentSettingValues, 9))) {
                    // 行初期化
                    foreach (var cell in e.Row.Cells) {
                        // Only NAIYO columns whose keys do not start with HEAD are locked.
                        // ActivateOnly lets such a cell take focus but not be edited, and
                        // _IsEffectiveGridActiveValue skips it.
                        if (!cell.Column.Key.StartsWith("HEAD") && cell.Column.Key.Contains("NAIYO")) {
                            cell.Activation = Activation.ActivateOnly;
                            cell.Appearance.BackColor = Constants.DATALOCK_COLOR;
                        }
                    }
                }
            }
        }
        /// <summary>
        /// 右エリアにフォーカスが来た場合の処理
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void ugdRight_Enter(object sender, EventArgs e) {
            try {
                var ugd = this.ugdRight;
                // When focus enters the grid with no active cell, the first cell of the first row
                // becomes active, so the key handlers, which return early without an active cell,
                // can work.
                if (0 < ugd.Rows.Count && ugd.ActiveCell == null) {
                    ugd.ActiveCell = ugd.Rows[0].Cells[0];
                }
            }
            catch (Exception ex) {
                LoggerWrap.Error(ex.Message, ex.StackTrace);
            }
        }
        /// <summary>
        /// ugdRight - キー入力処理
        /// </summary>
        /// <param name="sender">ugdRight</param>
        /// <param name="e"></param>
        private void ugd_KeyPress(object sender, KeyPressEventArgs e) {
            // エリアにフォーカスが無い場合は処理は行わない
            UltraGrid ugd = (UltraGrid)sender;
            // Key presses are ignored while no cell is active.
            if (ugd.ActiveCell == null) { return; }

            // Enterキー処理
            if ('\r' == e.KeyChar) {
                try {
                    //編集モードじゃなかったらカーソル移動
                    if (ugd.ActiveCell.IsInEditMode == false) {
                        // Enter outside edit mode moves to the next cell through _MoveCursor;
                        // inside edit mode it checks the typed text with a popup but does not stop
                        // the key.
                        _MoveCursor();
                    }
                    else {
                        // 編集中は入力値を検査する
                        string text = ugd.ActiveCell.Text;
                        _IsEffectiveGridActiveValue(ugd.ActiveCell, text, true);
                    }
                }
                catch (Exception ex) {
                    LoggerWrap.Warning(ex.Message, ex.StackTrace);
                }
            }
            // 他の文字は編集モードにする
            else if (IsKeyPressCanEnterEditMode(ugd, e)) {

                // Enterキー以外の時は編集モードにする。（見た目が悪かったため一旦選択状態にしてから編集モードに入る。
                DoEnterEditMode(ugd, e);
            }
        }

        /// <summary>
        /// ugdRight - キー入力処理
        /// </summary>
        /// <param name="sender">ugdRight</param>
        /// <param name="e"></param>
        private void ugd_KeyDown(object sender, KeyEventArgs e) {
            try {
                UltraGrid ugd = (UltraGrid)sender;
                if (ugd.ActiveCell == null) { return; }

                // 矢印キー処理
                SetActionCursorKeyOfGrid(ugd, e);

                #region コピー＆ペースト＆削除
                // KeyData includes the modifiers, so each case matches one exact combination:
                // Ctrl+Shift+C does not copy. The later Enter test also compares KeyData, so
                // Shift+Enter still goes to CellActionEnterEditMode.
                switch (e.KeyData) {
                    // CTRLキー + Cキー
                    case Keys.Control | Keys.C:
                        // Copy, paste and Delete act on the selected cells only outside edit mode,
                        // so while a cell is being edited these keys reach the editor. Handled is
                        // set so the grid does not process them a second time.
                        if (!ugd.ActiveCell.IsInEditMode) {
                            CopyMultiSelectedCellsOfGrid(ugd);
                            e.Handled = true;
                        }
                        break;

                    // CTRLキー + Vキー
                    case Keys.Control | Keys.V:
                        if (!ugd.ActiveCell.IsInEditMode) {
                            PastMultiSelectedCellsOfGrid(ugd);
                            e.Handled = true;
                        }
                        break;

                    case Keys.Delete:
                        if (!ugd.ActiveCell.IsInEditMode) {
                            DeleteMultiSelectedCellsOfGrid(ugd);
                            e.Handled = true;
                        }
                        break;
                }
                #endregion コピー＆ペースト＆削除

                #region その他右グリッド用実装
                // Enterキー以外の時はセルを編集モードにする（テキストボックス一旦選択状態にしてから編集モードに入る。）
                if (e.KeyData != Keys.Enter) {
                    // セルを編集モードにする。
                    CellActionEnterEditMode(ugd, e.Modifiers, e.KeyCode);
                }
                #endregion その他右グリッド用実装
            }
            catch (Exception ex) {
                LoggerWrap.Error(ex.Message, ex.StackTrace);
            }
        }

        /// <summary>
        /// Finds the cell that Enter moves to. The row range is the whole grid, and the column
        /// range covers labelled columns whose keys do not start with HEAD_.
        /// </summary>
        private void _MoveCursor() {
            var ugd = this.ugdRight;
            var firstRowIndex = 0;
            var lastRowIndex = ugd.Rows.Count - 1;
            var firstColIndex = 0;

            var columns = base.GetColumnsCollectionArray(ugd.DisplayLayout.Bands[0].Columns);
            var targetCols = columns
                .Where(q =>
                    q.RowLayoutColumnInfo.LabelPosition != LabelPosition.None &&    // ラベルが存在する属性のみ抽出
                    !q.Key.StartsWith("HEAD_")                                      // Jido表示カラム除外
                 ).ToArray();

            var lastColIndex = targetCols.Count() - 1;

            // 右端の、非表示セルを除いて詰める処理
            for (int i = lastColIndex; 0 < i; i--) {
                // Trailing hidden columns are removed from the range, but index 0 is never removed
                // because the loop stops at 1. With three candidate columns where the last two are
                // hidden, lastColIndex goes 2, 1, 0.
                if (!targetCols[i].Hidden) { break; }
                lastColIndex--;
            }

            int cursorMode = _CurrentSettingValues.CursorMove;
            // The selection is cleared before the move so only the new cell ends up selected.
            ugd.Selected.Cells.Clear();
            // GetNextMoveCell picks the target from these index bounds and the CursorMove setting.
            ugd.ActiveCell = base.GetNextMoveCell(ugd, firstRowIndex, lastRowIndex, firstColIndex, lastColIndex, cursorMode);
            ugd.ActiveCell.Selected = true;
        }

        /// <summary>
        /// グリッドでデータが変更された際のイベント
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        void ugdRight_CellChange(object sender, CellEventArgs e) {
            // Checks on every edit with a popup, using Text (the editor's current content) rather
            // than the committed Value.
            if (e.Cell.Column.Key.StartsWith("NAIYO") == true) {
                // 総合所見に影響
                _IsEffectiveGridActiveValue(e.Cell, e.Cell.Text, true);
            }
        }
        #region セルの編集反映タイミング
        /// <summary>
        /// 総合所見：セルの値が変更したら登録対象となる。
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        void ugdRight_AfterCellUpdate(object sender, CellEventArgs e) {
            // Comparing string forms means a DBNull original and an empty new value both give an
            // empty string, so that change does not set IsEdit. This handler only sets the flag;
            // Validate clears it when edits are discarded.
            if (e.Cell.Value.ToString() != e.Cell.OriginalValue.ToString()) {
                IsEdit = true;
            }
        }
        #endregion セルの編集反映タイミング

        #region カラム背景化
        /// <summary>
        /// セルがアクティブになる前、背景を付ける。
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        void ugdRight_BeforeCellActivate(object sender, CancelableCellEventArgs e) {
            // Highlights the NAIYO header and the SYUSSEKI_BANGO and JIDO_NAME cells in the
            // left-grid row with the same index, which assumes both grids list their rows in the
            // same order. IME is switched on for text entry.
            if (e.Cell.Column.Key.StartsWith("NAIYO")) {
                var key = "NAIYO";
                var index = e.Cell.Row.Index;
                e.Cell.Band.Columns[key].Header.Appearance.BackColor = Constants.INPUT_SENTAKU_BACKCOLOR;
                this.ugdLeft.Rows[index].Cells["SYUSSEKI_BANGO"].Appearance.BackColor = Constants.INPUT_SENTAKU_BACKCOLOR;
                this.ugdLeft.Rows[index].Cells["JIDO_NAME"].Appearance.BackColor = Constants.INPUT_SENTAKU_BACKCOLOR;
                this.ugdRight.ImeMode = System.Windows.Forms.ImeMode.On;
            }
            // The left grid's selection is cleared for every activated cell, not only for NAIYO
            // cells.
            this.ugdLeft.Selected.Cells.Clear();
        }
        /// <summary>
        /// セル離れる前、背景を解除する。
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        void ugdRight_BeforeCellDeactivate(object sender, System.ComponentModel.CancelEventArgs e) {
            // セルの背景色を戻す
            var key = this.ugdRight.ActiveCell.Column.Key;
            // ActiveCell is still the cell being left at this point, so its row index locates the
            // same header and left-grid cells that ugdRight_BeforeCellActivate painted.
            if (key.StartsWith("NAIYO")) {
                var setKey = "NAIYO";
                var index = this.ugdRight.ActiveCell.Row.Index;
                this.ugdRight.DisplayLayout.Bands[0].Columns[setKey].Header.Appearance.ResetBackColor();
                this.ugdLeft.Rows[index].Cells["SYUSSEKI_BANGO"].Appearance.ResetBackColor();
                this.ugdLeft.Rows[index].Cells["JIDO_NAME"].Appearance.ResetBackColor();
            }
        }
        #endregion カラム背景化
        #endregion ugdRight
        #region 文例通知


        /// <summary>
        /// 文例通知
        /// </summary>
        /// <param name="value"></param>
        protected override void OnPastTuutiBunreiSetRequest(string value) {
            // Inserts the chosen sentence into the active cell and then checks the resulting Value
            // with a popup; a null Value is checked as empty text.
            var grid = this.ugdRight;

            // 文例通知
            _OnTuutiBunreiEvent(grid, value);

            // 貼り付け後の値を検査する。
            if (grid.ActiveCell != null) {
                var outValue = grid.ActiveCell.Value ?? string.Empty;
                _IsEffectiveGridActiveValue(grid.ActiveCell, outValue.ToString(), true);
            }
        }
        /// <summary>
        /// 通知文例　イベント部分 
        /// </summary>
        /// <param name="grid">挿入対象のグリッドを渡してください</param>
        /// <param name="pastValue">貼付文を入れてください</param>
        void _OnTuutiBunreiEvent(UltraGrid grid, string pastValue) {
            try {
                int insertPoint = 0;
                // Only an active NAIYO cell accepts the text; no active cell, or any other cell,
                // shows an error asking the user to pick an input cell. The insert is also
                // cancelled when CheckIsOfYouroku returns true.
                if (grid.ActiveCell != null && grid.ActiveCell.Column.Key.StartsWith("NAIYO")) {
                    // 良いところを伸ばす教育との併用
                    if (CheckIsOfYouroku(this.ugdRight, true)) { return; }
                    // The insert offset is 0 unless the cell is in edit mode, in which case the
                    // caret position SelStart is used; outside edit mode the text therefore goes
                    // at the start.
                    if (grid.ActiveCell.IsInEditMode) {
                        insertPoint = grid.ActiveCell.SelStart;
                    }
                    var lastValue = grid.ActiveCell.Value ?? string.Empty;
                    // 現在のカーソル挿入位置に文章挿入
                    grid.ActiveCell.SetValue(base.InsertContentToText(insertPoint, lastValue.ToString(), pastValue), true);
                }
                else {
                    //エラーメッセージの入力欄選択を促す
                    base.ShowNotifyErrorMessage("入力欄を選択してください");
                    return;
                }
            }
            catch (Exception ex) {
                LoggerWrap.Error(ex.Message, ex.StackTrace);
                // Exceptions are logged and rethrown to the caller.
                throw;
            }
        }
        #endregion 文例通知

        #region PDF印刷
        /// <summary>
        /// プレビューページ作成
        /// </summary>
        private SectionDocument PreviewPrint(System.Drawing.Printing.PageSettings PageSettings, bool IsReduce, bool isPrevirw, int JidoAll, int from, int to) {
            // Builds a report document from _dtSogoSyokenForPrint while a progress window is
            // shown, and returns null when anything fails.
            FrmProgress obj = null;
            SectionDocument result = null;

            try {
                obj = new FrmProgress();
                obj.Show();
                obj.Refresh();


                DataTable srcTable = null;
                // JidoAll chooses the rows: 0 keeps the whole print table, 1 keeps rows whose
                // JIDO_CD equals the current student, and any other value keeps an inclusive
                // JIDO_SYUSSEKI_BANGO range. For from 3 and to 7 the filter is JIDO_SYUSSEKI_BANGO
                // >= 3 AND JIDO_SYUSSEKI_BANGO <= 7.
                if (JidoAll == 0) {
                    srcTable = this._dtSogoSyokenForPrint;
                }
                /*select default jido rows
                 */
                else if (JidoAll == 1) {
                    // Select returns rows that still belong to the print table, so they are copied
                    // into a table with the same columns before being used as the data source.
                    srcTable = DataRowsToDataTable(this._dtSogoSyokenForPrint, this._dtSogoSyokenForPrint.Select(string.Format("JIDO_CD = {0}", this._CurrentSettingValues.JidoCd)));
                }
                /*select range jido rows
                 */
                else {
                    srcTable = DataRowsToDataTable(this._dtSogoSyokenForPrint,
                        this._dtSogoSyokenForPrint.Select(
                            string.Format("JIDO_SYUSSEKI_BANGO >= {0} AND JIDO_SYUSSEKI_BANGO <= {1}",
                            from, to))
                        );
                }

                // The report is set up with the page type, title, default settings and custom
                // setting XML before the data source is attached.
                var rptComment = new RptHyokaSogoSyokenItiran();

                rptComment.IsYouroku = true;
                rptComment.PageType = PAGE_INPUT_TYPE.SHIDOU_YOUROKU;
                rptComment.TitleName = "総合所見";

                rptComment.DefaultSettingData = this.HyokaSogoSyokenYourokuLogic.GetDefaultSettingData();
                rptComment.CustomSettingXML = _customConfigXML;
                rptComment.MakeHeaderDetailObject(_CurrentSettingValues, _quatetoCache);

                rptComment.DataSource = srcTable;

                if (PageSettings != null) {
                    //PreviewDialogが閉じられたら選択したPageSettingsが返される
                    base.SetPageSettings(rptComment, PageSettings);
                }

                // These margins are set after SetPageSettings, so they replace the top and bottom
                // margins of any page settings passed in.
                rptComment.PageSettings.Margins.Top = 0.5f;
                rptComment.PageSettings.Margins.Bottom = 0.25f;

                if (IsReduce) {
                    base.SetIsReduce(rptComment);
                }

                // Run renders the report, and Document holds the rendered pages returned to the
                // caller.
                rptComment.Run();
                result = rptComment.Document;
            }
            catch (ApplicationException ex) {
                // Both kinds of exception are only logged, ApplicationException as an error and
                // any other as a warning, and result stays null.
                LoggerWrap.Error(ex.Message, ex.StackTrace);
            }
            catch (Exception ex) {
                LoggerWrap.Warning(ex.Message, ex.StackTrace);
            }
            finally {
                // Close and Dispose each have their own try block, so a failing Close still lets
                // Dispose run.
                if (obj != null) {
                    try {
                        obj.Close();
                    }
                    catch (Exception ex) {
                        LoggerWrap.Error(ex.Message, ex.StackTrace);
                    }
                    try {
                        obj.Dispose();
                    }
                    catch (Exception ex) {
                        LoggerWrap.Error(ex.Message, ex.StackTrace);
                    }
                }
            }
            return result;
        }
        DataTable DataRowsToDataTable(DataTable srcDt, DataRow[] rows) {

            // Clone copies the columns and constraints without rows; ImportRow then copies each
            // selected row with its values and row state.
            DataTable myDataTable = srcDt.Clone();

            myDataTable.NewRow();

            // An empty rows array yields an empty table with the source's columns.
            foreach (DataRow row in rows) {
                myDataTable.ImportRow(row);
            }

            return myDataTable;
        }

        /// <summary>
        /// 印刷要求
        /// </summary>
        /// <param name="pageSettings"></param>
        /// <param name="isPreview"></param>
        /// <param name="isReduce"></param>
        /// <param name="JidoAll"></param>
        /// <param name="from"></param>
        /// <param name="to"></param>
        /// <returns></returns>
        private SectionDocument ReportPrintRequest(PageSettings pageSettings, bool isPreview, bool isReduce, int JidoAll, int from, int to) {

            // FrmPrintPage calls this through its ReportPrintRequest event. For a preview the
            // document is also handed to the base viewer, and either way it is returned, or null
            // if building it failed.
            SectionDocument result = PreviewPrint(pageSettings, isReduce, isPreview, JidoAll, from, to);
            if (isPreview) {
                base.CreatePreviewViewerDocument(result);
            }
            return result;
        }
        /// <summary>
        /// 印刷
        /// </summary>
        private void Printout() {
            // プリントプレビュー取得処理
            base.GetPreview();

            // The print info is the class name and the term name, each followed by a slash.
            _CurrentSettingValues.PrintTestInfo = base.GetClassName + "／" + base.GetGakkiName + "／";

            // The using block disposes the dialog when ShowDialog returns. Its first preview uses
            // no page settings, no reduction and only the current student (JidoAll 1); later
            // requests come through ReportPrintRequest with the choices made in the dialog.
            using (FrmPrintPage frmPrintPage = new FrmPrintPage()) {
                frmPrintPage.QuatetoCache = _quatetoCache;
                // The PDF save name is the screen title.
                this.PrintCustomInfo.PdfSaveName = this.TitleName;
                frmPrintPage.PrintCustomInfo = PrintCustomInfo;
                frmPrintPage.PreviewCloseMode = false;
                frmPrintPage.ListMode = false;
                frmPrintPage.ARDocument = this.PreviewPrint(null, false, false, 1, 0, 0);
                frmPrintPage.ReportPrintRequest += new ReportPrint(this.ReportPrintRequest);
                frmPrintPage.MyPrintDialog = _PrintDialog;

                frmPrintPage.ShowDialog(this);
            }
        }
        #endregion PDF印刷

        #region 置換
        /// <summary>
        /// 置換
        /// </summary>
        /// <param name="beforeText"></param>
        /// <param name="afterText"></param>
        protected override void OnReplaceTextSetRequest(string beforeText, string afterText) {
            // Replaces text only in the active NAIYO cell, and only when that cell is editable,
            // not in edit mode and the screen is not data-locked.
            bool IsReplace = false;

            // 選択されているグリッドが右グリッドだった場合
            // 表示されている文章の置き換えのみ
            if (this.ugdRight.ActiveCell != null &&
                    !this.ugdRight.ActiveCell.IsInEditMode &&
                    this.ugdRight.ActiveCell.Activation == Activation.AllowEdit &&
                    !this._IsDataLock &&
                    this.ugdRight.ActiveCell.Column.Key.StartsWith("NAIYO")) {

                // 値が入っていて置換対象文字列がある場合
                if (!string.IsNullOrEmpty(beforeText) && this.ugdRight.ActiveCell.Value.ToString().Contains(beforeText)) {
                    // Replace changes every occurrence in the cell: replacing abc with x turns abc
                    // abc into x x.
                    this.ugdRight.ActiveCell.SetValue(this.ugdRight.ActiveCell.Value.ToString().Replace(beforeText, afterText), true);
                    IsReplace = true;
                }
                // 置換対象文字列が空で対象セルの値に入力されていない場合
                else if (string.IsNullOrEmpty(beforeText) && string.IsNullOrEmpty(this.ugdRight.ActiveCell.Value.ToString())) {
                    // An empty search text fills the cell with afterText only when the cell is
                    // empty; on a cell with text it counts as no replacement.
                    this.ugdRight.ActiveCell.SetValue(afterText, true);
                    IsReplace = true;
                }
            }

            // セルに置換された内容がなかった場合
            if (!IsReplace) {
                // When nothing was replaced, the replace window stops being top-most while the
                // information message is shown and becomes top-most again afterwards.
                base.SetTopMostReplaceTextWindow(false);
                base.ShowInformationMessage(NOT_REPLACE_MESSAGE);
                base.SetTopMostReplaceTextWindow(true);
            }
        }

        /// <summary>
        /// 全置換
        /// </summary>
        /// <param name="beforeText"></param>
        /// <param name="afterText"></param>
        /// <param name="replaceCount"></param>
        protected override void OnAllReplaceTextSetRequest(string beforeText, string afterText, ref int replaceCount) {

            // The count is occurrences, not cells: a cell holding abc abc adds 2 to replaceCount
            // when abc is replaced. An empty search text fills each editable empty cell with
            // afterText and adds 1 per cell. While _IsDataLock is set no row changes.
            foreach (UltraGridRow row in this.ugdRight.Rows) {
                var colKey = "NAIYO";
                // 活性のセルのみ
                // データロックしていない
                // 値が入っていて置換対象文字列がある場合 
                if (row.Cells[colKey].Activation == Activation.AllowEdit && !this._IsDataLock) {
                    if (!string.IsNullOrEmpty(beforeText) && row.Cells[colKey].Value.ToString().Contains(beforeText)) {
                        replaceCount += row.Cells[colKey].Value.ToString().CountOf(beforeText);
                        row.Cells[colKey].SetValue(row.Cells[colKey].Value.ToString().Replace(beforeText, afterText), true);
                    }
                    // 置換対象文字列が空で対象セルの値に入力されていない場合
                    else if (string.IsNullOrEmpty(beforeText) && string.IsNullOrEmpty(row.Cells[colKey].Value.ToString())) {
                        row.Cells[colKey].SetValue(afterText, true);
                        replaceCount++;
                    }
                }
            }
        }

        /// <summary>
        /// 全置換結果表示
        /// </summary>
        /// <param name="replaceCount"></param>
        protected override void ShowAllReplaceResult(int replaceCount) {
            base.SetTopMostReplaceTextWindow(false);
            try {
                // A replaceCount of 3 formats the count message with 3; zero shows the no-target
                // message instead.
                if (replaceCount == 0) {
                    base.ShowInformationMessage(NOT_REPLACE_MESSAGE);
                }
                else {
                    base.ShowInformationMessage(string.Format(REPLACE_COUNT_MESSAGE, replaceCount));
                }
                base.SetTopMostReplaceTextWindow(true);
            }
            catch (Exception ex) {
                LoggerWrap.Warning(ex.Message, ex.StackTrace);
            }
        }
        #endregion 置換

        #region 貼りつけ

        /// <summary>
        /// カスタム文例貼り付け
        /// </summary>
        /// <param name="customBunreiData"></param>
        protected override void CustomBunreiPasteRequest(string customBunreiData)
        {
            UltraGrid ugdTenyuGrid = this.ugdRight;
            // Returns first when CheckIsDataLockOfGakki reports a lock. The paste needs an active
            // NAIYO cell that is editable, not in edit mode and not data-locked; since edit mode
            // is excluded, _OnTuutiBunreiEvent inserts at offset 0.
            if (this.CheckIsDataLockOfGakki(true)) { return; }
            // セルが活性化している場合
            // セルがNaiyoセルだった場合
            // and 
            // - セルが編集モードでない
            // - Activationがアクティブである
            // - セルがロックしていない

            if (this.ugdRight.ActiveCell != null && this.ugdRight.ActiveCell.Column.Key.StartsWith("NAIYO"))
            {
                // When an active NAIYO cell fails these conditions nothing is pasted and no
                // message appears; the error is shown only when no NAIYO cell is active.
                if (!this.ugdRight.ActiveCell.IsInEditMode &&
                        this.ugdRight.ActiveCell.Activation == Activation.AllowEdit &&
                        !this._IsDataLock &&
                        this.ugdRight.ActiveCell.Column.Key.StartsWith("NAIYO"))
                {
                    // 貼り付け
                    _OnTuutiBunreiEvent(ugdTenyuGrid, customBunreiData);
                    return;
                }
            }
            else
            {
                //エラーメッセージの入力欄選択を促す
                base.ShowNotifyErrorMessage("入力欄を選択してください。");
            }
        }
        /// <summary>
        /// カスタム文例AllPasteボタン
        /// </summary>
        /// <param name="customBunreiData"></param>
        protected override void CustomBunreiAllPasteRequest(string customBunreiData)
        {
            // Uses the same lock check as the single paste. The text is inserted at offset 0 into
            // every editable NAIYO cell, but only while the active NAIYO cell is also selected; an
            // active cell that is not selected does nothing.
            if (this.CheckIsDataLockOfGakki(true)) { return; }
            // セルが活性化している場合
            // セルがNaiyoセルだった場合
            // and 
            // - セルが選択状態だった
            // - 編集モードでない
            // - Activationがアクティブである
            // - セルがロックしていない

            if (this.ugdRight.ActiveCell != null && this.ugdRight.ActiveCell.Column.Key.StartsWith("NAIYO"))
            {
                if (this.ugdRight.ActiveCell.Selected)
                {

                    foreach (UltraGridRow row in this.ugdRight.Rows)
                    {
                        var colKey = "NAIYO";
                        // 活性のセルのみ
                        // データロックしていない
                        if (row.Cells[colKey].Activation == Activation.AllowEdit && !this._IsDataLock)
                        {
                            // ここで差し込む
                            row.Cells[colKey].SetValue(InsertContentToText(0, row.Cells[colKey].Value.ToString(), customBunreiData), true);
                        }
                    }

                }
            }
            else
            {
                //エラーメッセージの入力欄選択を促す
                base.ShowNotifyErrorMessage("入力欄を選択してください。");
            }
        }
        #endregion

        #region 右クリックメニュー
        /// <summary>
        /// 右クリックメニュー クリックイベント
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        protected override void ContexMenuOfGrid_ItemClicked(object sender, ToolStripItemClickedEventArgs e) {
            try {
                // Acts on whichever grid the base class reports as active, and the item names
                // match those registered in InitializeRightNavi. The menu is hidden in finally,
                // even when the action throws.
                if (this.ActiveGrid != null) {
                    var ugd = this.ActiveGrid;
                    switch (e.ClickedItem.Name) {
                        // コピー
                        case "copy":
                            CopyMultiSelectedCellsOfGrid(ugd);
                            break;
                        // 貼付
                        case "past":
                            PastMultiSelectedCellsOfGrid(ugd);
                            break;
                        // 削除
                        case "del":
                            DeleteMultiSelectedCellsOfGrid(ugd);
                            break;
                    }
                }
            }
            catch (Exception ex) {
                LoggerWrap.Warning(ex.Message, ex.StackTrace);
            }
            finally {
                //右クリックメニューを消す
                this.GridContextMenuStrip.Hide();
                // ----- ここまで -----
            }
        }
        /// <summary>
        /// Keeps only visible NAIYO columns whose CellActivation is not Disabled; HEAD columns and
        /// other columns are dropped.
        /// </summary>
        protected override List<UltraGridColumn> GetColmunsFilterSelectedCell(List<UltraGridColumn> colms) {
            return colms
                .Where(q => !q.Hidden)
                .Where(q => q.Key.StartsWith("NAIYO"))
                .Where(q => q.CellActivation != Activation.Disabled)
                .ToList();
        }
        /// <summary>
        /// Pastイベント
        /// </summary>
        /// <param name="grid"></param>
        /// <param name="row"></param>
        /// <param name="column"></param>
        /// <param name="value"></param>
        protected override void SetCellPastData(UltraGrid grid, int row, UltraGridColumn column, string value) {

            // Writes one pasted value into the cell at the given row and column key.
            string key = column.Key;
            var cell = grid.Rows[row].Cells[key];

            // 所見欄データ入力可セルのみ対象とする
            if (cell.Activation != Activation.AllowEdit) { return; }

            // 複数選択中の貼り付けでは、入力チェックのポップアップを表示しない
            bool is_multi_past = base.IsColumnsSelectedCells(grid, false);
            // A single-cell paste is checked with a popup and a multi-cell paste is not. In both
            // cases the value is written, so an over-length paste stays in the cell until a later
            // check, such as the one that runs after saving.
            if (!is_multi_past) {
                _IsEffectiveGridActiveValue(cell, value, true);
            }
            // そっちの方が上書き的に、信頼して処理できそうだった
            cell.SetValue(value, true);
        }
        #endregion

        #endregion イベント（グリッド系）
        #endregion イベント
        #endregion 共通

        #region Dispose
        /// <summary>
        /// Dispose
        /// </summary>
        /// <param name="disposing"></param>
        protected override void Dispose(bool disposing) {
            // Disposes the components container only on the disposing path, then lets the base
            // class release its own resources.
            if (disposing && (components != null)) {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
        #endregion Dispose

        /// <summary>
        /// Creates the components container and sets font-based scaling.
        /// </summary>
        private void InitializeComponent() {
            this.components = new System.ComponentModel.Container();
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
        }

    }
}
