/*
 * A WinForms control for viewing and editing one class's text records. It uses two Infragistics
 * grids side by side: a left grid with each student's attendance number and name, and a right grid
 * with one editable "NAIYO_CUSTOM_<code>" column for each configured item in use. Loading runs in
 * a fixed order: InitializeControl, then InitializeLoadData, PreLoadData, SetupGrid and
 * LoadGridData, which binds a DataTable built from the stored records. Edits are checked against
 * per-column byte limits and raise IsEdit. SaveData writes that DataTable inside a
 * TransactionScope and then refreshes the cached records. The navi and context-menu handlers drive
 * copy, paste, undo, text replace, phrase insert, printing and the table exports, and most editing
 * commands first check the term lock.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Diagnostics;
using System.Drawing;
using System.Linq;
using System.Windows;
using System.Windows.Forms;
using quateto.Common.Controls;
using quateto.Common.Controls.Main.Navi;
using quateto.Common.Controls.Main.Sub;
using quateto.Common.Forms;
using quateto.Common.Misc;
using quateto.Settei.Logics;
using quateto.TsuchihyoInput.Controls.Main.Navi;
using quateto.TsuchihyoInput.Logics;
using quateto.TsuchihyoInput.Reports;
using zaltaZo.Common.Extensions;
using zaltaZo.Common.Utils;
using zaltaZo.Data.Constants;
using zaltaZo.Data.Entities;
using zaltaZo.Data.Enums;
using zaltaZo.TsuchihyoInput.Logics;
using Infragistics.Win;
using Infragistics.Win.UltraWinGrid;
using Infragistics.Shared;
using GrapeCity.ActiveReports;
using GrapeCity.ActiveReports.Document;
using System.Xml.Linq;
using System.Data.Common;
using System.Transactions;

namespace quateto.TsuchihyoInput.Controls.Main.Sub
{
    public class HyokaGaikokugoKatudoItiran : quateto.TsuchihyoInput.Controls.Main.Sub.HyokaGakusyuBaseForExcelOutput
    {
        /// <summary>
        /// Used both as the control's title and as the printed report's title in PreviewPrint.
        /// </summary>
        private const string ___TITLE = "外国語活動の時間の記録";
        /// <summary>
        /// Shown by both replace handlers when nothing matched; REPLACE_COUNT_MESSAGE below is a
        /// format string that takes the replacement count.
        /// </summary>
        private const string NOT_REPLACE_MESSAGE = "置換対象がありませんでした。";
        private const string REPLACE_COUNT_MESSAGE = "{0}件の置換を行いました。";
        private const int ___TEST_OTHER_CD = 1;
        /// <summary>
        /// Splits right-grid column keys, e.g. "NAIYO_CUSTOM_3" into the three parts "NAIYO",
        /// "CUSTOM" and "3", so the activation handlers can rebuild the header key.
        /// </summary>
        private const char ___INDEX_DELIMITER = '_';
        private const int ___LEFT_GRID_WIDTH = 152;
        /// <summary>
        /// Layout offsets shared by SetupGrid and OnResize. With a left grid 150 px wide, the right
        /// grid's Left is 4 + 150 - 2 = 152. In an 800 px panel its Width is 800 - (150 + 4 - 2) -
        /// 4 = 644, so it ends 4 px short of the panel edge.
        /// </summary>
        private const int ___GRID_LEFT_POSITION = 4;
        private const int ___GRID_TOP_POSITION = 0;
        private const int ___LEFT_RIGHT_SPACE_OFFSET = -2;
        private const int ___RIGHT_SPACE_OFFSET = 4;
        private const int ___BOTTOM_SPACE_OFFSET = 1;
        private const int ___TASSEI_TEST_TYPE = 22;    //達成度評価結果入力
        /// <summary>
        /// Fallback byte limit for a column that has no validation entry. The error message shows
        /// half of it (125) as full-width characters.
        /// </summary>
        private const int ___INPUT_MAX_LENGTH = 250;    //規定文字数

        private quateto.TsuchihyoInput.Controls.Main.Navi.RightNaviHyoka _rightNavi;
        /// <summary>
        /// Custom report configuration loaded in InitializeControl. It feeds left-grid column
        /// setup, the per-column length limits and the printed report.
        /// </summary>
        private System.Xml.Linq.XElement _customConfigXML;
        /// <summary>
        /// Item definitions for the right grid. Only entries with IS_USE == 1, taken in ORDERNO
        /// order, are validated, replaced into or exported, and their CUSTOM_TYPE_CD forms the
        /// "NAIYO_CUSTOM_" column keys.
        /// </summary>
        private List<zaltaZo.Data.Entities.UserCustomKomokuData> _customTypeData;
        /// <summary>
        /// Stored records for the current class and term. They are rebuilt in InitializeLoadData
        /// and again after every successful save from the refreshed cache.
        /// </summary>
        private List<zaltaZo.Data.Entities.JidoSidoTuutiData> _jidoSidoTuutiData;
        /// <summary>
        /// Length limits, looked up by column key with "CUSTOM" replaced by "KANTEN"; see
        /// _IsEffectiveGridActiveValue.
        /// </summary>
        private List<zaltaZo.Data.Entities.ValidateData> _validateData;

        /// <summary>
        /// Settings XML path, resolved in InitializeControl and read in InitializeLoadData, so the
        /// control must be initialized before data is loaded.
        /// </summary>
        private string _xmlPath;
        private System.Xml.Linq.XElement _xelmSettei;
        private System.ComponentModel.IContainer components;
        /// <summary>
        /// Table bound to the right grid through a BindingSource. Cell edits land in it, and it is
        /// what SaveData writes, PreviewPrint prints and the table export copies.
        /// </summary>
        private DataTable _dtGaikokugoKatudo
        {
            get;
            set;
        }
        /// <summary>
        /// Logic object used for record fetching, grid column building, length-limit lookup,
        /// term-lock state and the database write.
        /// </summary>
        HyokaGaikokugoKatudoItiranLogic HyokaGaikokugoKatudoItiranLogic = new HyokaGaikokugoKatudoItiranLogic(zaltaZo.Data.Enums.BLCLSID.HyokaGaikokugoKatudoItiranLogic);

        SetteiGaikokugoKatudoTypeLogic SetteiGaikokugoKatudoTypeLogic = new SetteiGaikokugoKatudoTypeLogic(zaltaZo.Data.Enums.BLCLSID.SetteiGaikokugoKatudoTypeLogic);

        /// <summary>
        /// Wires all event handlers. The left grid only gets scroll and cell-activate handlers,
        /// while keyboard input, validation, edit tracking and header highlighting are attached to
        /// the right grid only.
        /// </summary>
        public HyokaGaikokugoKatudoItiran(quateto.Common.Controls.Main.Navi.LeftNavi uctlLeftNavi, quateto.TsuchihyoInput.Controls.Main.Navi.RightNaviHyoka uctlRightNavi)
        {
            InitializeComponent();
            
            this._useCacheModeType = zaltaZo.Data.Enums.CACHE_MODE_TYPE.TSUCHIHYO;
            this.IsUnderDevelopmentFunc = false;

            //タイトル
            this.TitleName = ___TITLE;

            this._leftNavi = uctlLeftNavi;

            this._rightNavi = uctlRightNavi;

            // Same code value that InitializeControl passes as the string "504" when loading the
            // custom report settings.
            this._rightNavi.subPageCode = 504;
            this.SetIsUsePastMultiLineMode(true);

            //右クリックメニュー用のコンテキストメニュー
            this.GridContextMenuStrip = new ContextMenuStrip();

            // Kept for the life of the control and handed to each print dialog in Printout.
            _PrintDialog = new PrintDialog();

            // OnResize repeats SetupGrid's position math, because the grids are placed by
            // coordinates rather than docking.
            this.Resize += new EventHandler(this.OnResize);
            this.LeftNaviChanged += OnLeftNaviChanged;
            this.RightNaviChanged += OnRightNaviChanged;
            this.UpdateData += OnUpdateData;

            this.ugdLeft.AfterRowRegionScroll +=new RowScrollRegionEventHandler(ugdLeft_AfterRowRegionScroll);
            this.ugdLeft.AfterCellActivate += new EventHandler(ugdLeft_AfterCellActivate);

            this.ugdRight.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.ugd_KeyPress);     
            this.ugdRight.KeyDown += new KeyEventHandler(this.ugd_KeyDown);           
            this.ugdRight.Enter += new EventHandler(this.ugdRight_Enter);
            this.ugdRight.AfterRowRegionScroll += new RowScrollRegionEventHandler(this.ugdRight_AfterRowRegionScroll);
            this.ugdRight.AfterCellActivate += new EventHandler(this.ugdRight_AfterCellActivate);
            this.ugdRight.AfterCellUpdate += new Infragistics.Win.UltraWinGrid.CellEventHandler(this.ugdRight_AfterCellUpdate);
            this.ugdRight.CellChange += new CellEventHandler(ugdRight_CellChange);
            this.ugdRight.BeforeCellActivate += new CancelableCellEventHandler(this.ugdRight_BeforeCellActivate);
            this.ugdRight.BeforeCellDeactivate += new System.ComponentModel.CancelEventHandler(this.ugdRight_BeforeCellDeactivate);

            //コンテキストメニュー
            this.ugdRight.MouseDown += new System.Windows.Forms.MouseEventHandler(base.DoMouseDown_ContextMenuStrip);
            //セルダブルクリック時の編集モードに
            this.ugdRight.DoubleClickCell += new Infragistics.Win.UltraWinGrid.DoubleClickCellEventHandler(this.DoDoubleClickCell_EnterEditMode);

        }

        /// <summary>
        /// Does not call InitializeComponent or attach any handler, so the navi fields stay null;
        /// all setup lives in the two-argument constructor.
        /// </summary>
        public HyokaGaikokugoKatudoItiran()
        {
            
        }
        #region 初期化処理

        /// <summary>
        /// コントロールの初期化
        /// （データは、この処理では読み込まないこと）
        /// </summary>
        public override void InitializeControl()
        {
            // Must not load data. It only prepares paths, settings and titles that
            // InitializeLoadData and SetupGrid rely on. Exceptions are shown and swallowed, so the
            // later steps can run with these fields unset.
            try
            {
                //XMLファイルの絶対パス
                _xmlPath = SetteiGaikokugoKatudoTypeLogic.GetXMLPathOfHyokaItemSetting("setting_gaikokugo_katudotype.xml");
                // サブコンポーネントの表示切替
                this.pnlSubControl.Visible = false;
                //初期化の時はとりあえず変数に入れておく
                this.ugdLeft.Dock = this.ugdRight.Dock = DockStyle.None;
                //通常モード
                base.InterruptMode = false;
                // The first cursor radio button selects movement to the right. Otherwise the
                // cursor moves down.
                this._CurrentSettingValues.CursorMove = (this._rightNavi.rbtnMoveCursor_1.IsChecked == true) ?
                       (int)zaltaZo.Data.Enums.CURSOR_MOVE.RIGHT : (int)zaltaZo.Data.Enums.CURSOR_MOVE.DOWN;
                
                // 未保存メッセージのタイトル情報
                this._TitleInfoItems = new int[] { (int)zaltaZo.Data.Enums.LEFTNAVI_TYPE.GAKUNEN, (int)zaltaZo.Data.Enums.LEFTNAVI_TYPE.GAKKI };


                //カレント変数共通初期設定をする。
                base.SetCurrentSettingValues();

                // Assigned after the common setup call, so this phrase-use type is the value in
                // effect for the rest of the screen.
                _CurrentSettingValues.BunreiUserType = BUNREI_USE_TYPE.GAIKOKUGO;

                this.UpdateTitle(this.TitleName, this.MakeTitleInfo(_TitleInfoItems));

                //カスタムXMLよりカラム情報を取得
                _customConfigXML = HyokaGaikokugoKatudoItiranLogic.GetCustomReportSettingXML("504", _CurrentSettingValues);
            }
            catch (Exception ex)
            {
                LoggerWrap.Error(ex.Message, ex.StackTrace);
                this.ShowExceptionMessage(ex);
            }
        }
        /// <summary>
        /// 左ナビゲーションの制御
        /// </summary>
        public override void InitializeLeftNavi()
        {
            // The constructor sets IsUnderDevelopmentFunc to false, so this block runs. Only the
            // class and term selectors stay visible, and the visibility changes are made while
            // suspendMode is true.
            if (this.IsUnderDevelopmentFunc == false)
            {
                this._leftNavi.suspendMode = true;
                this._leftNavi.HideTangenListBox = true;
                this._leftNavi.InitTangenListBox();

                this._leftNavi.grdGakunen.Visibility = System.Windows.Visibility.Collapsed;
                this._leftNavi.grdClass.Visibility = System.Windows.Visibility.Visible;
                this._leftNavi.grdKyoka.Visibility = System.Windows.Visibility.Collapsed;
                this._leftNavi.grdGakki.Visibility = System.Windows.Visibility.Visible;
                this._leftNavi.grdTangen.Visibility = System.Windows.Visibility.Collapsed;
                this._leftNavi.grdJido.Visibility = System.Windows.Visibility.Collapsed;

                this._leftNavi.HasNenkanGakkiListBox(true);
                this._leftNavi.suspendMode = false;

                // Called after suspendMode is cleared, once the selector layout is final.
                this._leftNavi.ResetGakunenOfCurrentClass();
            }
        }
        /// <summary>
        /// 右ナビゲーションの制御
        /// </summary>
        public override void InitializeRightNavi()
        {
            // The changes are grouped between suspendMode true and false. Return is shown only in
            // InterruptMode, which InitializeControl resets to false, so on the normal path it
            // stays hidden.
            this._rightNavi.suspendMode = true;
            this._rightNavi.fncSave.Visibility = System.Windows.Visibility.Visible;
            this._rightNavi.fncPrint.Visibility = System.Windows.Visibility.Visible;
            this._rightNavi.fncReturn.Visibility = System.Windows.Visibility.Collapsed;
            this._rightNavi.fncInputType.Visibility = System.Windows.Visibility.Visible;
            this._rightNavi.fncReadBunrei.Visibility = System.Windows.Visibility.Visible;
            this._rightNavi.fncReadCustomBunrei.Visibility = System.Windows.Visibility.Visible;
            this._rightNavi.fncAddBunreiAll.Visibility = System.Windows.Visibility.Collapsed;
            this._rightNavi.fncAddBunreiSelect.Visibility = System.Windows.Visibility.Collapsed;
            this._rightNavi.fncOutputExcel.Visibility = System.Windows.Visibility.Visible;
            this._rightNavi.fncOutputC4th.Visibility = System.Windows.Visibility.Visible;
            this._rightNavi.fncSetteiKomoku.Visibility = System.Windows.Visibility.Collapsed;
            this._rightNavi.fncSettei.Visibility = System.Windows.Visibility.Visible;
            this._rightNavi.fncCursor.Visibility = System.Windows.Visibility.Visible;
            this._rightNavi.fncDispGakkiAll.Visibility = System.Windows.Visibility.Collapsed;
            this._rightNavi.fncGridControl.Visibility = System.Windows.Visibility.Visible;
            this._rightNavi.btnCopyData.Visibility = System.Windows.Visibility.Visible;
            this._rightNavi.btnClearData.Visibility = System.Windows.Visibility.Visible;
            this._rightNavi.btnFromEmpty.Visibility = System.Windows.Visibility.Visible;
            this._rightNavi.btnSmallCopyData.Visibility = System.Windows.Visibility.Collapsed;
            this._rightNavi.btnSmallPastData.Visibility = System.Windows.Visibility.Collapsed;
            this._rightNavi.btnReplaceText.Visibility = System.Windows.Visibility.Visible;

            this._rightNavi.SetSetteiPage = zaltaZo.Data.Enums.SETTEI_PAGE_CD.GAIKOKUGO_KATUDO_TYPE;

            if (this.InterruptMode == true)
            {
                this._rightNavi.fncReturn.Visibility = System.Windows.Visibility.Visible;
            }

            this._rightNavi.rbtnInputType_1.Content = "個人別";
            this._rightNavi.rbtnInputType_2.Content = "一覧表";
            //初期は、"一覧表"にしておく。
            this._rightNavi.rbtnInputType_2.IsChecked = true;

            this._rightNavi.btnCopyData.Content = "コピー";
            this._rightNavi.btnClearData.Content = "貼り付け";
            this._rightNavi.btnFromEmpty.Content = "元に戻す";

            this._rightNavi.suspendMode = false;

            //右クリックメニュー
            var contextMenuItems = new ContextMenuItems[]{
                new ContextMenuItems(){NAME="copy",TEXT="コピー",IS_USE=true},
                new ContextMenuItems(){NAME="past",TEXT="貼り付け",IS_USE=true},
                new ContextMenuItems(){NAME="del",TEXT="削除",IS_USE=true}
            }.ToList();
            this.CreateContexMenuOfGrid(contextMenuItems);
        }

        #endregion

        #region カテゴリコンボボックスナビイベント
        /// <summary>
        /// ターンの基底コントロールがコール
        /// </summary>
        public override void InitialaizeClassControl()
        {
            // Order matters: InitializeControl sets _xmlPath and _customConfigXML before the navis
            // are configured and before any caller loads data. A failure in any step is shown and
            // not rethrown.
            try
            {
                //コントロールの初期化
                this.InitializeControl();
                //左ナビゲーションの制御
                this.InitializeLeftNavi();
                //右ナビゲーションの制御
                this.InitializeRightNavi();

            }
            catch (Exception ex)
            {
                LoggerWrap.Error(ex.Message, ex.StackTrace);
                this.ShowExceptionMessage(ex);
            }
        }
        #endregion

        /// <summary>
        /// 「戻る」ボタンでの戻りのためのコントロールの初期化処理
        /// </summary>
        /// <remarks>
        /// 戻るボタンで戻った際は、連絡表の点検・戻す前の値に戻す・重複データチェックは不要のため、
        /// InitializeLoadDataの初期化処理〜ロード以外をオーバーライドする
        /// </remarks>
        public override void InitialaizeReturnControl()
        {
            //前画面に戻る時は、左ナビの保持クラス情報は再作成しない
            this.InitializeLeftNavi();

            //カレント変数共通初期設定をする。
            base.SetCurrentSettingValues();

            InitializeLoadData();

            PreLoadData();

            SetupGrid();

            // The final step is the base LoadData rather than LoadGridData directly.
            LoadData();
        }
        #region データロード処理

        /// <summary>
        /// 各クラスプロパティにターンデータなどロードする
        /// </summary>
        protected override void InitializeLoadData()
        {
            // The steps depend on one another: the settings XML supplies the item types, and the
            // limits are derived from the custom report XML plus those item types. A failure is
            // shown and swallowed, so later fields keep their previous values.
            try
            {
                //項目の取得
                _xelmSettei = SetteiGaikokugoKatudoTypeLogic.GetSettingXML(_xmlPath);

                //外国語活動の記録データを取得する
                _jidoSidoTuutiData = HyokaGaikokugoKatudoItiranLogic.GetJidoSidoTuutiData(GetCacheOfGaikokugoKatudoData, _CurrentSettingValues);

                //追加項目の取得
                _customTypeData =  SetteiGaikokugoKatudoTypeLogic.GetCustomTypeDataXML(_xelmSettei, SetteiGaikokugoKatudoTypeLogic.GetDefaultCustomTypeDataTypeList(), _CurrentSettingValues, false);

                //規定文字数取得
                _validateData = HyokaGaikokugoKatudoItiranLogic.GetValidateInputLength(_customConfigXML, _customTypeData);


            }
            catch (Exception ex)
            {
                LoggerWrap.Error(ex.Message, ex.StackTrace);
                this.ShowExceptionMessage(ex);
            }
        }
        /// <summary>
        /// ロード前の共通の事前データ編集を行う
        /// 学期ロック中かどうかの取得など
        /// </summary>
        protected override void PreLoadData()
        {
            // The lock state is stored here, passed into the logic object and shown on screen.
            // Editing commands and replace handlers consult _IsDataLock or CheckIsDataLockOfGakki.
            this._IsDataLock = HyokaGaikokugoKatudoItiranLogic.IsDataLockOfGakki(this._CurrentSettingValues);
            this.HyokaGaikokugoKatudoItiranLogic.SetBoolIsDataLock(_IsDataLock);
            this.UpdateDataLockSymbol(_IsDataLock);
        }
        protected void InitializeGridData()
        {
        }
        protected override UltraGrid[] FormGrids
        {
            // Returns a new array holding the left and right grids each time it is read.
            get { return new UltraGrid[] { this.ugdLeft, this.ugdRight }; }
        }
        /// <summary>
        /// グリッドのカラム等初期化
        /// </summary>
        protected override void SetupGrid()
        {
            base.SetupGrid();

            // Both data sources are cleared before the bands get their columns; LoadGridData binds
            // fresh sources afterwards.
            this.ugdLeft.DataSource = null;
            this.ugdRight.DataSource = null;

            this.HyokaGaikokugoKatudoItiranLogic.SetScaleOfGrid(this._CurrentSettingValues);

            UltraGridBand bndRow = this.ugdLeft.DisplayLayout.Bands[0];
            bndRow.RowLayoutStyle = RowLayoutStyle.ColumnLayout;

            HyokaGaikokugoKatudoItiranLogic.AddDataColumnLeft(bndRow, null, false, false, _customConfigXML);

            // The left grid's width comes from the band's resolved width plus 2 px and is stored
            // for OnResize.
            this._ugdLefWidth = bndRow.CardWidthResolved + 2;

            // The left grid has no scrollbars; its scroll position is set from the right grid,
            // e.g. when validation selects a failing cell.
            this.ugdLeft.DisplayLayout.Scrollbars = Scrollbars.None;
            this.ugdLeft.DisplayLayout.EmptyRowSettings.ShowEmptyRows = true;

            this.ugdLeft.Left = ___GRID_LEFT_POSITION;
            this.ugdLeft.Top = ___GRID_TOP_POSITION;
            this.ugdLeft.Height = this.pnlSubBody.Height - 1;
            this.ugdLeft.Width = this._ugdLefWidth;

            UltraGridBand bnd = this.ugdRight.DisplayLayout.Bands[0];
            bnd.RowLayoutStyle = RowLayoutStyle.ColumnLayout;

            HyokaGaikokugoKatudoItiranLogic.AddDataColumnRight(bnd, null, false, false, _customTypeData, _customConfigXML);

            this.ugdRight.DisplayLayout.Override.TipStyleCell = TipStyle.Show;
            this.ugdRight.DisplayLayout.EmptyRowSettings.ShowEmptyRows = true;

            this.ugdRight.Top = this.ugdLeft.Top;
            // See the offset constants: with a 150 px left grid, the right grid starts at 152 px
            // and fills the panel minus a 4 px right margin.
            this.ugdRight.Left = ___GRID_LEFT_POSITION + this.ugdLeft.Width + ___LEFT_RIGHT_SPACE_OFFSET;
            this.ugdRight.Width = pnlSubBody.Width - (this.ugdLeft.Width + ___GRID_LEFT_POSITION + ___LEFT_RIGHT_SPACE_OFFSET) - ___RIGHT_SPACE_OFFSET;
            this.ugdRight.Height = this.ugdLeft.Height;

            this.ugdRight.DisplayLayout.Override.CellDisplayStyle = CellDisplayStyle.FullEditing; //文章を複数行表示しながら編集出来るモード
            // Extended cell selection lets several cells be selected for the multi-cell copy,
            // paste, delete and "insert into all" operations.
            SetupDisplayLayoutCellSelectMode(this.ugdRight, CellClickAction.CellSelect, SelectType.Extended);
        }
        
        /// <summary>
        /// グリッドにデータをセットする
        /// </summary>
        /// <returns>処理が成功したかどうか</returns>
        protected override bool LoadGridData()
        {
                    
            // 右グリッド
            try
            {
                //学習把握データ
                this.ugdLeft.DataSource = new BindingSource(GetCacheOfJidoData, null);

                this._dtGaikokugoKatudo = HyokaGaikokugoKatudoItiranLogic.CreateCustomTuutiKomokuForGridData(_jidoSidoTuutiData, _customTypeData, this.GetCacheOfJidoData, _CurrentSettingValues);

                this.ugdRight.DataSource = new BindingSource(this._dtGaikokugoKatudo, null);

                this.SetGridHyphenation(this.ugdRight);
            }
            catch (Exception ex)
            {
                LoggerWrap.Error(ex.Message, ex.StackTrace);
                // Unlike the other load steps, a failure here is rethrown as an
                // ApplicationException. Otherwise the method always returns true.
                throw new ApplicationException("グリッド用データの初期化に失敗しました。", ex);
            }

            return true;
        }

        /// <summary>
        /// 「上書き保存」ボタンクリック時処理
        /// </summary>
        /// <returns>保存処理の正常終了フラグ</returns>
        protected override bool SaveData()
        {
            // The parameterless overload calls SaveData(true).
            return this.SaveData(true);
        }

        /// <summary>
        /// 「上書き保存」ボタンクリック時処理
        /// </summary>
        /// <param name="messageDisp">メッセージ表示可否</param>
        /// <returns>保存処理の正常終了フラグ</returns>
        protected override bool SaveData(bool messageDisp)
        {
            bool retFlag = false;

            try
            {
                // PreSave clears the active and selected cells so any in-progress cell edit is
                // ended before the DataTable is written.
                base.PreSaveData();
                PreSave();

                // The connection is opened inside the scope. If the write does not report
                // ProcessingSuccess, doCommit is not called and only the returned message, if any,
                // is shown.
                using (TransactionScope scope = new TransactionScope())
                {
                    _dcOfTsuchi.Connect(false);
                    var query = HyokaGaikokugoKatudoItiranLogic.SetGaikokugoKatudoData(_dcOfTsuchi, _dtGaikokugoKatudo, _CurrentSettingValues);

                    if (query == ResultEnumStatus.ProcessingSuccess)
                    {
                        base.doCommit(scope, false);

                        var validMsg = string.Empty;
                        // The data is already committed, so the length check here only decides the
                        // notice. If all cells are within limits, "saved normally" is shown.
                        // Otherwise the first over-limit message is appended, and if that message
                        // is empty no notice appears.
                        if (this._ValidateSaveData(false, ref validMsg)) {
                            this.ShowNotifyInformationMessage("正常に登録しました");
                        } else if (!string.IsNullOrEmpty(validMsg)){
                            validMsg = string.Format("正常に登録しました\r\n{0}", validMsg);
                            this.ShowNotifyInformationMessage(validMsg);
                        }

                        retFlag = true;
                        // This overrides the value _ValidateSaveData stored in its finally block.
                        _quatetoCache.IsValidate = true;
                    }
                    else if (!String.IsNullOrEmpty(query.Message))
                    {
                        this.ShowNotifyErrorMessage(query.Message);
                    }
                }
                // The refresh runs after the scope is disposed. It reloads the class's records
                // into the shared cache and rebuilds _jidoSidoTuutiData, but the bound table is
                // not rebuilt.
                if (retFlag == true)
                {
                    //キャッシュ再取得
                    int classCd = _CurrentSettingValues.ClassCd;

                    _quatetoCache.AppRecodeData.GaikokugoKatudoData = HyokaGaikokugoKatudoItiranLogic.GetCaheDataByClassOfGaikokugoKatudo(_dcOfTsuchi, classCd);

                    _jidoSidoTuutiData = HyokaGaikokugoKatudoItiranLogic.GetJidoSidoTuutiData(GetCacheOfGaikokugoKatudoData, _CurrentSettingValues);
                }
            }
            catch (Exception ex)
            {
                // Any failure, including a failed commit, is logged and shown, and the method
                // returns false.
                LoggerWrap.Warning(ex.Message, ex.StackTrace);
                this.ShowExceptionMessage(ex);
            }
            finally
            {
                // Runs on every path, including when Connect itself threw.
                _dcOfTsuchi.DisConnect();
            }

            return retFlag;
        }
        public void PreSave()
        {
            // Failures while clearing the cells are only logged, so saving continues.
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
        /// 別画面遷移時の登録チェック処理
        /// </summary>
        /// <returns>チェックエラーで処理中断したかどうか</returns>
        public override bool Validate()
        {
            // Returns true on every non-exception path. While the term is locked no prompt
            // appears. With unsaved edits the user chooses: saving through SaveData(false), where
            // a failure sets IsValidate to false, or discarding, which clears IsEdit.
            try
            {
                //学期ロック中ならそのままreturn
                if (CheckIsDataLockOfGakki(false) == true) return true;

                if (IsEdit)
                {
                    //吹出しを閉じる
                    this.CloseTuutiBunreiWindow();
                    //文字列置換を閉じる
                    this.CloseReplaceTextWindow();
                    this.CloseInsertCustomBunreiWindow();

                    if (this.ShowYesNoMessage("データが変更されております。保存しますか？"))
                    {
                        if (!this.SaveData(false))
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
                // The error is logged and then rethrown to the caller.
                throw;
            }
        }

        /// <summary>
        /// 保存前のﾁｪｯｸ処理
        /// </summary>
        /// <returns></returns>
        private bool _ValidateSaveData()
        {
            string msg = string.Empty;

            // This overload calls the worker with messages shown.
            return _ValidateSaveData(true, ref msg);
        }
        /// <summary>
        /// 保存前のﾁｪｯｸ処理
        /// </summary>
        /// <param name="msg">規定文字超え時にメッセージを返却する</param>
        /// <returns></returns>
        private bool _ValidateSaveData(bool isShowMsg, ref string outMsg)
        {
            // Checks every row against every in-use column in ORDERNO order and stops at the first
            // over-limit cell. For 30 rows and 3 columns that is up to 90 checks. The result is
            // stored in the cache's IsValidate in finally.
            bool ret = true;
            try
            {
                var grid = ugdRight;

                var jidoRanges = new List<int>();
                foreach (var row in grid.Rows)
                {
                    foreach (var col in _customTypeData.Where(q=>q.IS_USE == 1).OrderBy(o=>o.ORDERNO).ToList())
                    {
                        var typeCdStr = col.CUSTOM_TYPE_CD.ToString();
                        var key = "NAIYO_CUSTOM_" + typeCdStr;

                        var cell = row.Cells[key];
                        var cellValue = cell.Value.ToString();

                        if (!_IsEffectiveGridActiveValue(cell, cellValue, isShowMsg, ref outMsg))
                        {
                            // _IsEffectiveGridActiveValue has already activated the failing cell.
                            // For a visible column, this leaves edit mode, selects the cell and
                            // aligns the left grid's scroll position with the right grid's.
                            if (!cell.Column.Hidden)
                            {
                                grid.PerformAction(UltraGridAction.ExitEditMode);
                                cell.SelectAll();
                                ugdLeft.ActiveRowScrollRegion.ScrollPosition = grid.ActiveRowScrollRegion.ScrollPosition;
                            }
                            ret = false;
                            return ret;
                        }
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
                _quatetoCache.IsValidate = ret;
            }

            return ret;
        }

        private bool _IsEffectiveGridActiveValue(UltraGridCell cell, string targetValue, bool isShowMsg)
        {
            // Discards the message text for callers that only show it.
            var outMsg = string.Empty;
            return _IsEffectiveGridActiveValue(cell, targetValue, isShowMsg, ref outMsg);
        }

        /// <summary>
        /// グリッド上の値が有効かどうかを返却する
        /// </summary>
        /// <param name="cell"></param>
        /// <param name="targetValue"></param>
        /// <returns></returns>
        private bool _IsEffectiveGridActiveValue(UltraGridCell cell, string targetValue, bool isShowMsg, ref string outMsg)
        {
            // Any exception, including an unparsable VALUE, is logged as a warning and the value
            // counts as valid.
            var ret = true;
            try
            {
                //入力文字数
                var key = cell.Column.Key.Replace("CUSTOM", "KANTEN");
                var validVal = HyokaGaikokugoKatudoItiranLogic.GetValidateValue(_validateData, key);

                var maxBytes = validVal != null ? int.Parse(validVal.VALUE) : ___INPUT_MAX_LENGTH; //文字数

                // The value is trimmed before its byte length is checked. A limit of 250 bytes is
                // reported as "max 125 full-width characters". The message is shown only when
                // isShowMsg is true, but it is always returned through outMsg.
                if (!CheckByteLength(targetValue.Trim(), maxBytes))
                {
                    cell.Activate();

                    string caption = validVal != null ? validVal.CAPTION : cell.Column.Header.Caption;

                    string errText = string.Format("「{0}」の入力文字数が制限をこえました\n最大{1}文字（全角）までにしてください", caption, maxBytes / 2);
                    outMsg = errText;
                    if (isShowMsg)
                    {
                        this.ShowNotifyErrorMessage(errText);
                    }
                    ret = false;
                }
            }
            catch (Exception ex)
            {
                LoggerWrap.Warning(ex.Message, ex.StackTrace);
            }

            return ret;
        }

        #endregion
        #region 画面更新

        //画面のリサイズにきている
        protected override void OnResize(object sender, System.EventArgs e)
        {
            // Uses the same formula as SetupGrid, reading the stored left width instead of
            // recomputing it.
            this.ugdLeft.Height = pnlSubBody.Height - 1;
            this.ugdLeft.Width = this._ugdLefWidth;
            this.ugdRight.Left = ___GRID_LEFT_POSITION + this.ugdLeft.Width + ___LEFT_RIGHT_SPACE_OFFSET;
            this.ugdRight.Width = pnlSubBody.Width - (this.ugdLeft.Width + ___GRID_LEFT_POSITION + ___LEFT_RIGHT_SPACE_OFFSET) - ___RIGHT_SPACE_OFFSET;
            this.ugdRight.Height = this.ugdLeft.Height;
        }
        #endregion

        #region イベント処理

        /// <summary>
        /// 上書き保存ボタンの処理
        /// </summary>
        private void OnUpdateData(object sender, EventArgs e)
        {
            //吹出しを閉じる
            this.CloseTuutiBunreiWindow();
            //文字列置換を閉じる
            this.CloseReplaceTextWindow();
            //自由選択を閉じる
            this.CloseInsertCustomBunreiWindow();

            //児童一覧の登録チェック
            if (this.IsNotEntryJido()) return;

            //学期ロック中ならreturn
            if (CheckIsDataLockOfGakki(true) == true) return;

            // With no edits, only a "already registered" notice appears. With edits, saving
            // happens only after the user confirms.
            if (this.IsEdit == true)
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
        /// <summary>
        /// Naviのコマンドにより、スコープにより取得対象のクラスが変更されたときに発生するイベントハンドラ
        /// </summary>
        private void OnLeftNaviChanged(object sender, EventArgs e)
        {
            // SetCurrentSettingValues runs first so the new class or term is read from the navi. A
            // class change re-runs the full initialization, including InitializeControl. A term
            // change only refreshes the lock, grid layout and data. Unsaved edits are not checked
            // here.
            if (this.IsUnderDevelopmentFunc == false)
            {
                //カレント変数共通初期設定をする。
                SetCurrentSettingValues();

                quateto.Common.Controls.Main.SubBase.NaviEventArgs arg = (quateto.Common.Controls.Main.SubBase.NaviEventArgs)e;
                switch (arg.eventCommand)
                {
                    case (int)LEFTNAVI_EVENT_TYPE.CLASS_CHANGE:
                        this.InitialaizeClassControl();
                        InitializeLoadData();
                        PreLoadData();
                        SetupGrid();
                        LoadGridData();
                        break;
                    case (int)LEFTNAVI_EVENT_TYPE.GAKKI_CHANGE:
                        PreLoadData();
                        SetupGrid();
                        LoadGridData();
                        break;
                }
            }
            this.UpdateTitle(this.TitleName, this.MakeTitleInfo(_TitleInfoItems));
            //画面モード描画
            this.InitializeGridView();
        }

        /// <summary>
        /// Naviのコマンドにより処理を振る
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void OnRightNaviChanged(object sender, EventArgs e)
        {
            // The command is compared against several separate if and switch blocks, and each
            // block acts only for its own command values.
            if (((quateto.Common.Controls.Main.SubBase.NaviEventArgs)e).eventCommand == ((int)RIGHTNAVI_COMMON_EVENT_TYPE.TUUTI_BUNREI))
            {
                //吹出し情報表示
                //学期ロック中ならreturn
                if (this.CheckIsDataLockOfGakki(true) == true) return;
                //貼付けと同じ処理とする
                this.PastMultiSelectedCellsOfGrid(this.ugdRight);
            }

            if (((quateto.Common.Controls.Main.SubBase.NaviEventArgs)e).eventCommand == ((int)RIGHTNAVI_COMMON_EVENT_TYPE.TUUTI_CUSTOM_BUNREI))
            {
                //自由選択表示
                base.CloseReplaceTextWindow();
                base.CloseInsertCustomBunreiWindow();
                base.ShowTuutiBunreiWindow(_CurrentSettingValues);
            }


            switch (((quateto.Common.Controls.Main.SubBase.NaviEventArgs)e).eventCommand)
            {
                case (int)RIGHTNAVI_HYOKA_EVENT_TYPE.DISP_GAKKI_ALL:
                    break;
                case (int)RIGHTNAVI_COMMON_EVENT_TYPE.INPUT_TYPE:
                    break;
                // After closing the helper windows, edits can be saved, and a failed save returns
                // before Printout. With no student entries, nothing more happens.
                case (int)RIGHTNAVI_COMMON_EVENT_TYPE.RETURN:
                    //吹出しを閉じる
                    base.CloseTuutiBunreiWindow();
                    //文字列置換を閉じる
                    this.CloseReplaceTextWindow();
                    this.CloseInsertCustomBunreiWindow();

                    if (this.IsNotEntryJido()) break;

                    if (this.IsEdit == true)
                    {
                        if (base.ShowYesNoMessage("データが変更されております。保存しますか？"))
                        {
                            if (!this.SaveData(false)) return;
                        }
                    }

                    Printout();
                    break;
            }

            // Copy, paste and undo only act while the right grid has an active cell, and each
            // checks the term lock first.
            if (this.ugdRight.ActiveCell != null)
            {
                switch (((quateto.Common.Controls.Main.SubBase.NaviEventArgs)e).eventCommand)
                {
                    case (int)RIGHTNAVI_COMMON_EVENT_TYPE.COPY_DATA:
                        //学期ロック中ならreturn
                        if (this.CheckIsDataLockOfGakki(true) == true) return;
                        if (this.ugdRight.ActiveCell != null)
                        {
                            //コピー
                            this.CopyMultiSelectedCellsOfGrid(this.ugdRight);
                        }
                        break;
                    case (int)RIGHTNAVI_COMMON_EVENT_TYPE.PAST_DATA:
                        //貼付け
                        //学期ロック中ならreturn
                        if (this.CheckIsDataLockOfGakki(true) == true) return;
                        this.PastMultiSelectedCellsOfGrid(this.ugdRight);
                        break;
                    case (int)RIGHTNAVI_COMMON_EVENT_TYPE.CLEAR_DATA:
                        //セルを貼付け前の値に戻す
                        //学期ロック中ならreturn
                        if (this.CheckIsDataLockOfGakki(true) == true) return;
                        // Reverts the grid's recorded edits; see the undo argument passed to
                        // SetValue in the paste and replace code.
                        this.ugdRight.PerformAction(Infragistics.Win.UltraWinGrid.UltraGridAction.Undo);
                        break;
                }
            }

            switch (((quateto.Common.Controls.Main.SubBase.NaviEventArgs)e).eventCommand)
            {
                case (int)RIGHTNAVI_COMMON_EVENT_TYPE.EXCEL:
                    //吹出し情報表示
                    this.CloseTuutiBunreiWindow();
                    //文字列置換を閉じる
                    this.CloseReplaceTextWindow();
                    this.CloseInsertCustomBunreiWindow();

                    //児童一覧の登録チェック
                    if (this.IsNotEntryJido()) break;

                    //Excel出力
                    ExcelOutPut();

                    break;
                case (int)RIGHTNAVI_COMMON_EVENT_TYPE.C4TH:
                    //吹出し情報表示
                    this.CloseTuutiBunreiWindow();
                    //文字列置換を閉じる
                    this.CloseReplaceTextWindow();
                    this.CloseInsertCustomBunreiWindow();

                    //児童一覧の登録チェック
                    if (this.IsNotEntryJido()) break;

                    //C4th出力
                    var tableC4th = _dtGaikokugoKatudo.Clone();
                    foreach (DataRow dr in _dtGaikokugoKatudo.Rows)
                    {
                        tableC4th.Rows.Add(dr.ItemArray);
                    }

                    //C4th出力用にデータテーブルを変更する
                    var customTypeDataUseType1 = _customTypeData.Where(komoku => komoku.IS_USE == 1);//4th用の観点名に変える

                    var kyoka = new KyokaHasKantenData();
                    kyoka.KYOKA_NAME = "外国語活動の記録";
                    kyoka.KantenData = new System.Collections.Generic.List<KantenData>();

                    foreach (var item in customTypeDataUseType1)
                    {
                        // Item code 1 becomes "HYOKA_0_0_0" and code 3 becomes "HYOKA_0_0_2".
                        // KANTEN_CD uses the same code minus one so each column pairs with its
                        // entry, while columns of unused items keep their names.
                        tableC4th.Columns["NAIYO_CUSTOM_" + item.CUSTOM_TYPE_CD].ColumnName = "HYOKA_0_0_" + (item.CUSTOM_TYPE_CD - 1);

                        var kantenData = new KantenData();
                        kantenData.KANTEN_NAME = item.CUSTOM_TYPE_NAME;
                        kantenData.KANTEN_CD = item.CUSTOM_TYPE_CD - 1;

                        kyoka.KantenData.Add(kantenData);
                    }
                    //判定というカラムを追加
                    tableC4th.Columns.Add("HANTEI_0");

                    var columnPropertiesC4th = new C4thColumnProperties();
                    //セルの水平方向の配置
                    columnPropertiesC4th.Kanten.TextHAlign = InfragisticsHAlign.Left;

                    OutputForC4th(tableC4th, new List<KyokaHasKantenData>() { kyoka }, columnPropertiesC4th);
                    break;
            }
            if (((quateto.Common.Controls.Main.SubBase.NaviEventArgs)e).eventCommand == (int)RIGHTNAVI_COMMON_EVENT_TYPE.REPLACE_TEXT)
            {
                //吹出し情報表示
                base.CloseTuutiBunreiWindow();
                //自由選択を閉じる
                base.CloseInsertCustomBunreiWindow();
                base.ShowReplaceTextWindow();
            }

            if (((quateto.Common.Controls.Main.SubBase.NaviEventArgs)e).eventCommand == (int)RIGHTNAVI_COMMON_EVENT_TYPE.TUUTI_BUNREI_ADD)
            {
                //吹出し情報表示
                base.CloseTuutiBunreiWindow();
                //文字列置換を閉じる
                base.CloseReplaceTextWindow();
                // The insert window is opened for the current grade code.
                base.ShowInsertCustomBunreiWindow(this._CurrentSettingValues.GakunenCd);
            }
        }

        //グリッドの上のラベルは表示してるけど、グリッドにはフォーカスは与えていない状態のため、
        //移動などができない状態
        //そのため、Enterのフォーカス取得時にグリッドの先頭にカーソルを持っていく
        private void ugdRight_Enter(object sender, EventArgs e)
        {
            try
            {
                var grid = this.ugdRight;
                // Only acts when rows exist and no cell is active, and then picks the first cell
                // of the first row.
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

        private void ugd_KeyPress(object sender, System.Windows.Forms.KeyPressEventArgs e)
        {
            UltraGrid ugdControl = (UltraGrid)sender;
            // Enter outside edit mode moves the cursor. Enter inside edit mode only checks the
            // current text length and shows a message without blocking the input. Other keys start
            // editing when the base class allows it.
            if (ugdControl.ActiveCell == null) return;

            //Enterを押下行わずにセルの値を変更した時などにつかう
            if (e.KeyChar == '\r')
            {
                try
                {
                    //編集モードを抜ける
                    if (ugdControl.ActiveCell.IsInEditMode == false)
                    {
                        _MoveCursor();
                    }
                    else
                    {
                        var text = ugdControl.ActiveCell.Text;
                        this._IsEffectiveGridActiveValue(ugdControl.ActiveCell, text, true);
                    }
                }
                catch (Exception ex)
                {
                    LoggerWrap.Error(ex.Message, ex.StackTrace);
                    base.ShowExceptionMessage(ex);
                }
            }
            else if (base.IsKeyPressCanEnterEditMode(ugdControl, e))
            {
                base.DoEnterEditMode(ugdControl, e);
            }
        }

        private void ugd_KeyDown(object sender, KeyEventArgs e)
        {
            try
            {
                UltraGrid ugdControl = (UltraGrid)sender;
                if (ugdControl.ActiveCell == null) return;

                // Base cursor-key handling runs first. Ctrl+C, Ctrl+V and Delete act on the
                // selection only outside edit mode, and e.Handled stops the grid from also
                // processing them.
                base.SetActionCursorKeyOfGrid(ugdControl, e);

                switch (e.KeyData)
                {
                    case Keys.Control | Keys.C:
                        if (ugdControl.ActiveCell.IsInEditMode == false) { this.CopyMultiSelectedCellsOfGrid(ugdControl); e.Handled = true; }
                        break;
                    case Keys.Control | Keys.V:
                        if (ugdControl.ActiveCell.IsInEditMode == false) { this.PastMultiSelectedCellsOfGrid(ugdControl); e.Handled = true; }
                        break;
                    case Keys.Delete:
                        if (ugdControl.ActiveCell.IsInEditMode == false) { this.DeleteMultiSelectedCellsOfGrid(ugdControl); e.Handled = true; }
                        break;
                }
                //Excelグリッド上でのEnter押下時Control値をＯＮにして、所定の文字位置に移動させる
                //全角文字の途中でキャレットが止まったりする不具合があるため、自動改行を入れないように
                //編集モードへ入ることとした。
                if (e.KeyData != Keys.Return) this.CellActionEnterEditMode((UltraGrid)sender, e.Modifiers, e.KeyCode);
            }
            catch (Exception ex)
            {
                LoggerWrap.Error(ex.Message, ex.StackTrace);
            }
        }
        /// <summary>
        /// Enter押下時のカーソル移動制御
        /// </summary>
        private void _MoveCursor()
        {
            // rowIndex and colIndex are passed as 0, and GetNextMoveCell chooses the target.
            var grid = ugdRight;

            var rowIndex = 0;
            var rowIndexMax = grid.Rows.Count - 1;
            var colIndex = 0;

            // Only labelled columns not starting with "HEAD_" count. The upper bound then skips
            // trailing hidden columns, e.g. with 5 columns and the last two hidden, colIndexMax
            // goes 4 → 3 → 2. Index 0 is never tested.
            var columnsColl = base.GetColumnsCollectionArray(grid.DisplayLayout.Bands[0].Columns);
            var columnsArray = columnsColl.Where(q => q.RowLayoutColumnInfo.LabelPosition != LabelPosition.None
                                                   && !q.Key.StartsWith("HEAD_")).ToArray();
            var colIndexMaxOrigin = columnsArray.Count() - 1;
            var colIndexMax = colIndexMaxOrigin;               
            for (int i = colIndexMax; i > 0; i--)
            {
                if (!columnsArray[i].Hidden) break;
                colIndexMax--;
            }
            var cursorMove = _CurrentSettingValues.CursorMove;

            grid.Selected.Cells.Clear();
            grid.ActiveCell = base.GetNextMoveCell(grid, rowIndex, rowIndexMax, colIndex, colIndexMax, cursorMove);
            grid.ActiveCell.Selected = true;
        }

        private void ugdRight_CellChange(object sender, CellEventArgs e)
        {
            // Runs as the user types, so the limit message can appear mid-edit, but the input is
            // kept.
            if (e.Cell.Column.Key.StartsWith("NAIYO_CUSTOM_"))
            {
                var grid = (UltraGrid)sender;
                this._IsEffectiveGridActiveValue(e.Cell, e.Cell.Text, true);
            }
        }

        private void ugdRight_AfterCellUpdate(object sender, Infragistics.Win.UltraWinGrid.CellEventArgs e)
        {
            // Marks edits only when the new value's text differs from a non-null original. IsEdit
            // is never cleared here; Validate clears it when changes are discarded.
            if (e.Cell.OriginalValue != null && e.Cell.Value.ToString() != e.Cell.OriginalValue.ToString()) this.IsEdit = true;
        }

        private void ugdRight_BeforeCellActivate(object sender, Infragistics.Win.UltraWinGrid.CancelableCellEventArgs e)
        {
            // For a three-part key the matching header is highlighted, and the same row index in
            // the left grid gets its number and name cells highlighted. The left grid's selection
            // is cleared on every activation.
            if (e.Cell.Column.Key.StartsWith("NAIYO_"))
            {
                string[] keys = e.Cell.Column.Key.Split(___INDEX_DELIMITER);

                string sCol = "";
                int rIdx = e.Cell.Row.Index;

                if (keys.Count() == 3)
                {
                    //背景色の更新
                    sCol = "NAIYO_CUSTOM_" + keys[2];
                    (e.Cell.Band.Columns[sCol].Header).Appearance.BackColor = zaltaZo.Data.Constants.Constants.INPUT_SENTAKU_BACKCOLOR;
                }
                var grid2 = ugdLeft;
                var band = grid2.DisplayLayout.Bands[0];

                grid2.Rows[rIdx].Cells["SYUSSEKI_BANGO"].Appearance.BackColor = zaltaZo.Data.Constants.Constants.INPUT_SENTAKU_BACKCOLOR;
                grid2.Rows[rIdx].Cells["JIDO_NAME"].Appearance.BackColor = zaltaZo.Data.Constants.Constants.INPUT_SENTAKU_BACKCOLOR;

                ugdRight.ImeMode = System.Windows.Forms.ImeMode.On;  //NAIYO_が入っている最後はNAIYOだから
            }

            ugdLeft.Selected.Cells.Clear();
        }
        private void ugdRight_BeforeCellDeactivate(Object sender, System.ComponentModel.CancelEventArgs e)
        {
            // Reverses the highlighting from ugdRight_BeforeCellActivate for the cell being left.
            string key = this.ugdRight.ActiveCell.Column.Key;
            if (key.StartsWith("NAIYO_"))
            {
                string[] keys = key.Split(___INDEX_DELIMITER);

                string sCol = "";
                int rIdx = this.ugdRight.ActiveCell.Row.Index;

                //観点背景色だけ戻す
                if (keys.Count() == 3)
                {
                    sCol = "NAIYO_CUSTOM_" + keys[2];
                    this.ugdRight.DisplayLayout.Bands[0].Columns[sCol].Header.Appearance.ResetBackColor();
                }

                var grid2 = ugdLeft;
                var band = grid2.DisplayLayout.Bands[0];

                grid2.Rows[rIdx].Cells["SYUSSEKI_BANGO"].Appearance.ResetBackColor();
                grid2.Rows[rIdx].Cells["JIDO_NAME"].Appearance.ResetBackColor();
            }
        }

        protected override void OnPastTuutiBunreiSetRequest(string value)
        {
            // After the insert, the active cell's new value is checked and any limit message is
            // shown.
            var grid = ugdRight;

            //学期ロック中ならreturn
            if (this.CheckIsDataLockOfGakki(true) == true) return;

            this._OnTuutiBunreiEvent(grid, value);

            if (grid.ActiveCell != null)
            {
                var active = grid.ActiveCell.Value != null ? grid.ActiveCell.Value.ToString() : string.Empty;
                _IsEffectiveGridActiveValue(grid.ActiveCell, active, true);
            }
        }

        private void _OnTuutiBunreiEvent(UltraGrid grid, string pastValue)
        {
            try
            {
                // Inserts at the caret when the cell is being edited, otherwise at position 0. A
                // non-"NAIYO_" cell or no active cell gives an error notice instead.
                if (grid.ActiveCell != null && grid.ActiveCell.Column.Key.StartsWith("NAIYO_"))
                {
                    int selStart = 0;
                    if (grid.ActiveCell.IsInEditMode)
                    {
                        selStart = grid.ActiveCell.SelStart;
                    }

                    string originalValue = grid.ActiveCell.Value != null ? grid.ActiveCell.Value.ToString() : string.Empty;
                    grid.ActiveCell.Value = base.InsertContentToText(selStart, originalValue, pastValue);
                }
                else
                {
                    this.ShowNotifyErrorMessage("入力欄を選択してください");
                    return;
                }
            }
            catch (Exception ex)
            {
                LoggerWrap.Error(ex.Message, ex.StackTrace);
                throw;
            }
        }
        private void ugdRight_BeforeExitEditMode(object sender, BeforeExitEditModeEventArgs e)
        {
            var grid = ((UltraGrid)sender);
            var active = grid.ActiveCell.SelText;
            var off = grid.ActiveCell.SelStart;
            var len = grid.ActiveCell.SelLength;
        }

        #endregion
        #region 印刷

        private SectionDocument PreviewPrint(System.Drawing.Printing.PageSettings PageSettings, bool IsReduce)
        {
            // The progress form is shown while the report is built. On any exception the error is
            // logged and null is returned. Close and Dispose each have their own try, so a failing
            // Close still lets Dispose run.
            FrmProgress pro = null;
            SectionDocument document = null;

            try
            {
                pro = new FrmProgress();
                pro.Show();
                pro.Refresh();

                RptHyokaCustomTypeItiran report = new RptHyokaCustomTypeItiran();

                report.TitleName = ___TITLE;

                report.DefaultSettingData = HyokaGaikokugoKatudoItiranLogic.GetDefaultSettingData();

                report.CustomSettingXML = _customConfigXML;
                // The report is given "NAIYO_KANTEN_" as its setting column key, the same prefix
                // used for the length-limit lookup.
                report.SettingColumnKey = "NAIYO_KANTEN_";

                report.MakeHeaderDetailObject(_customTypeData, this._CurrentSettingValues, this._quatetoCache);

                report.DataSource = _dtGaikokugoKatudo;

                if (PageSettings != null)
                {
                    // Page settings are applied only when the print dialog supplies them; the
                    // first build in Printout passes null.
                    base.SetPageSettings(report, PageSettings);
                }

                //印刷上部の余白(0.5cm)に変更する
                report.PageSettings.Margins.Top = 0.5f;
                report.PageSettings.Margins.Bottom = 0.25f;

                if (IsReduce)
                {
                    base.SetIsReduce(report);
                }

                // Run renders the report from _dtGaikokugoKatudo, so unsaved grid edits appear in
                // the output.
                report.Run();

                document = report.Document;
            }
            catch (ApplicationException appex)
            {
                LoggerWrap.Error(appex.Message, appex.StackTrace);
            }
            catch (Exception ex)
            {
                LoggerWrap.Warning(ex.Message, ex.StackTrace);
            }
            finally
            {
                if (pro != null)
                {
                    try
                    {
                        pro.Close();
                    }
                    catch (Exception ex)
                    {
                        LoggerWrap.Error(ex.Message, ex.StackTrace);
                    }
                    try
                    {
                        pro.Dispose();
                    }
                    catch (Exception ex)
                    {
                        LoggerWrap.Error(ex.Message, ex.StackTrace);
                    }
                }
            }

            return document;
        }
        private SectionDocument ReportPrintRequest(System.Drawing.Printing.PageSettings pageSettings, bool isPreview, bool isReduce)
        {
            // Handler for the print dialog's re-render requests, so a change of paper or reduction
            // rebuilds the document and optionally shows a preview.
            SectionDocument pages = this.PreviewPrint(pageSettings, isReduce);

            if (isPreview)
            {
                base.CreatePreviewViewerDocument(pages);
            }

            return pages;
        }


        /// <summary>
        /// 印刷ボタン押下時の出力処理
        /// </summary>
        private void Printout()
        {
            //出力する帳票のプレビュー画面を開く
            base.GetPreview();

            //テスト印刷をするときに使う情報をセットする
            this._CurrentSettingValues.PrintTestInfo =
                base.GetClassName + "／" + base.GetGakkiName + "／";

            using (FrmNonePrintRangePage printDialog = new FrmNonePrintRangePage())
            {
                printDialog.QuatetoCache = this._quatetoCache;

                this.PrintCustomInfo.PdfSaveName = this.TitleName;
                printDialog.PrintCustomInfo = this.PrintCustomInfo;
                printDialog.PreviewCloseMode = false;
                // The dialog opens with a document built with default page settings and no
                // reduction.
                printDialog.ARDocument = PreviewPrint(null, false);

                printDialog.ReportPrintRequest += ReportPrintRequest;

                // 印刷のプリントダイアログ対応
                printDialog.MyPrintDialog = this._PrintDialog;
                printDialog.ShowDialog();
            }
        }

        #endregion

        #region コンテキストメニュー
        protected override void ContexMenuOfGrid_ItemClicked(object sender, ToolStripItemClickedEventArgs e)
        {
            try
            {
                // Acts on ActiveGrid, and the menu is hidden in finally whatever happens.
                // Exceptions are only logged.
                if (this.ActiveGrid != null)
                {
                    switch (e.ClickedItem.Name)
                    {
                        case "copy":
                            this.CopyMultiSelectedCellsOfGrid(this.ActiveGrid);
                            break;
                        case "past":
                            this.PastMultiSelectedCellsOfGrid(this.ActiveGrid);
                            break;
                        case "del":
                            this.DeleteMultiSelectedCellsOfGrid(this.ActiveGrid);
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

        protected override List<UltraGridColumn> GetColmunsFilterSelectedCell(List<UltraGridColumn> colms)
        {
            // Multi-cell copy, paste and delete are limited to visible "NAIYO" columns that are
            // not disabled.
            return colms.Where(q => !q.Hidden && q.Key.StartsWith("NAIYO") &&
                        q.CellActivation != Activation.Disabled).ToList();
        }

        /// <summary>
        /// セルに値を貼り付ける。
        /// </summary>
        /// <param name="grid">グリッド</param>
        /// <param name="row">行</param>
        /// <param name="column">列</param>
        /// <param name="value">貼り付け値</param>
        protected override void SetCellPastData(UltraGrid grid, int row, UltraGridColumn column, string value)
        {
            var key = column.Key;
            var activeCell = grid.Rows[row].Cells[key];

            // Cells that are not editable are skipped silently.
            if (activeCell.Activation != Activation.AllowEdit)
            {
                return;
            }

            // The length message is shown unless whole columns are selected. The value is stored
            // even when it is over the limit, and the true argument records it for the grid's
            // undo.
            var isColsSelct = base.IsColumnsSelectedCells(grid, false);
            if (!isColsSelct)
            {
                this._IsEffectiveGridActiveValue(activeCell, value, true);
            }

            activeCell.SetValue(value, true);
        }


        /// <summary>
        /// 文字列置換一部更新イベントハンドラ
        /// </summary>
        protected override void OnReplaceTextSetRequest(string beforeText, string afterText)
        {
            var replaceTargetExists = false;

            // Only the active cell is changed, and only when it is not being edited, is editable
            // and the term is unlocked. For example, "abcabc" with "b" → "x" gives "axcaxc". An
            // empty search text fills the cell only if it is empty.
            if (ugdRight.ActiveCell != null
                && ugdRight.ActiveCell.IsInEditMode == false
                && ugdRight.ActiveCell.Activation == Activation.AllowEdit
                && this._IsDataLock == false)
            {
                if (!string.IsNullOrEmpty(beforeText)
                    && ugdRight.ActiveCell.Value.ToString().Contains(beforeText))
                {
                    ugdRight.ActiveCell.SetValue(ugdRight.ActiveCell.Value.ToString().Replace(beforeText, afterText), true);
                    replaceTargetExists = true;
                }
                else if (string.IsNullOrEmpty(beforeText)
                    && string.IsNullOrEmpty(ugdRight.ActiveCell.Value.ToString()))
                {
                    ugdRight.ActiveCell.SetValue(afterText, true);
                    replaceTargetExists = true;
                }
            }

            if (replaceTargetExists == false)
            {
                // The replace window's topmost flag is turned off around the message, so the
                // message box is not hidden behind it.
                this.SetTopMostReplaceTextWindow(false);
                this.ShowInformationMessage(NOT_REPLACE_MESSAGE);
                this.SetTopMostReplaceTextWindow(true);
            }
        }


        /// <summary>
        /// 文字列置換全て更新イベントハンドラ
        /// </summary>
        protected override void OnAllReplaceTextSetRequest(string beforeText, string afterText, ref int replaceCount)
        {
            // Walks every row and in-use column, skipping cells that are not editable or are
            // locked. The count is added from CountOf before the replacement. With an empty search
            // text, each empty editable cell is filled and counted once.
            foreach (UltraGridRow row in ugdRight.Rows)
            {
                foreach (var col in _customTypeData.Where(q => q.IS_USE == 1).OrderBy(o => o.ORDERNO).ToList())
                {
                    var typeCdStr = col.CUSTOM_TYPE_CD.ToString();
                    var key = "NAIYO_CUSTOM_" + typeCdStr;

                    if (row.Cells[key].Activation == Activation.AllowEdit
                        && this._IsDataLock == false)
                    {
                        if (!string.IsNullOrEmpty(beforeText)
                            && row.Cells[key].Value.ToString().Contains(beforeText))
                        {
                            replaceCount += row.Cells[key].Value.ToString().CountOf(beforeText);
                            row.Cells[key].SetValue(row.Cells[key].Value.ToString().Replace(beforeText, afterText), true);
                        }
                        else if (string.IsNullOrEmpty(beforeText)
                            && string.IsNullOrEmpty(row.Cells[key].Value.ToString()))
                        {
                            row.Cells[key].SetValue(afterText, true);
                            replaceCount += 1;
                        }

                    }
                }
            }
        }

        /// <summary>
        /// 文字列置換全て更新完了通知イベントハンドラ
        /// </summary>
        protected override void ShowAllReplaceResult(int replaceCount)
        {
            // Topmost is turned off for the message and restored afterwards. An exception while
            // showing it is only logged.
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
            catch (Exception ex)
            {
                LoggerWrap.Warning(ex.Message, ex.StackTrace);
            }
        }

        /// <summary>
        /// 自由選択　一部挿入更新イベントハンドラ
        /// </summary>
        protected override void CustomBunreiPasteRequest(string customBunreiData)
        {
            var grid = ugdRight;

            //学期ロック中ならreturn
            if (this.CheckIsDataLockOfGakki(true) == true) return;

            // Insertion happens only outside edit mode, so _OnTuutiBunreiEvent always inserts at
            // position 0. A non-editable or locked cell is left unchanged with no message, and no
            // length check follows.
            if (ugdRight.ActiveCell != null)
            {
                if (ugdRight.ActiveCell.IsInEditMode == false
                && ugdRight.ActiveCell.Activation == Activation.AllowEdit
                && this._IsDataLock == false)
                {
                    this._OnTuutiBunreiEvent(grid, customBunreiData);
                }
            }
            else
            {
                base.ShowNotifyErrorMessage("入力欄を選択してください。");
            }

        }

        /// <summary>
        /// 自由選択　全て挿入更新イベントハンドラ
        /// </summary>
        protected override void CustomBunreiAllPasteRequest(string customBunreiData)
        {
            //学期ロック中ならreturn
            if (this.CheckIsDataLockOfGakki(true) == true) return;

            if (ugdRight.ActiveCell != null && ugdRight.ActiveCell.Column.Key.StartsWith("NAIYO"))
            {
                // Only runs when the active cell is part of the selection. For each selected
                // editable "NAIYO" column matching an in-use item, every row gets the phrase
                // inserted at position 0.
                if (ugdRight.ActiveCell.Selected) //複数選択済みで自由選択から反映
                {
                    var selectColumns = this.GetColmunsFilterSelectedCell(this.GetColumnsSelectedCells(ugdRight));

                    foreach (var col in selectColumns)
                    {
                        var colKey = col.Key;
                        foreach (UltraGridRow row in ugdRight.Rows)
                        {

                            foreach (var custom in _customTypeData.Where(q => q.IS_USE == 1).OrderBy(o => o.ORDERNO).ToList())
                            {
                                var typeCdStr = custom.CUSTOM_TYPE_CD.ToString();
                                var key = "NAIYO_CUSTOM_" + typeCdStr;

                                if (
                                     colKey.Equals(key)
                                     && row.Cells[key].Activation == Activation.AllowEdit
                                     && this._IsDataLock == false)
                                {
                                    row.Cells[key].SetValue(this.InsertContentToText(0, row.Cells[key].Value.ToString(), customBunreiData), true);
                                }
                            }

                        }
                    }
                }
            }
            else
            {
                base.ShowNotifyErrorMessage("入力欄を選択してください。");
            }
        }

        #endregion

        /// <summary>
        /// 使用中のリソースをすべてクリーンアップします。
        /// </summary>
        /// <param name="disposing"></param>
        protected override void Dispose(bool disposing)
        {
            // Disposes the components container when present, then lets the base class dispose the
            // rest.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Only creates the components container and sets font-based auto scaling.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
        }
    }
}
