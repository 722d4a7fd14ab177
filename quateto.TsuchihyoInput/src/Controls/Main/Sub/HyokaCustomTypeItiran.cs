/*
 * Shows an editing screen with two grids side by side: students on the left, and one text column
 * per enabled custom item on the right, for the class and term chosen in the left navigation.
 * InitializeControl loads the report configuration XML. InitializeLoadData then reads the item
 * definitions, the stored notice data and the length limits, which SetupGrid and LoadGridData turn
 * into columns and a bound DataTable. Later steps depend on earlier ones, so this order has to be
 * kept. Edits go to that DataTable, are checked against byte limits, and are saved inside a
 * TransactionScope. Right-navigation commands drive copy, paste, undo, printing, Excel output,
 * text replacement and sample-sentence insertion.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Linq;
using System.Windows.Controls;
using System.Windows.Forms;
using System.Xml.Linq;
using Infragistics.Win.UltraWinGrid;
using System.Transactions;
using quateto.TsuchihyoInput.Logics;
using quateto.Settei.Logics;
using quateto.TsuchihyoInput.Controls.Main.Navi;
using quateto.TsuchihyoInput.Reports;
using zaltaZo.Common.Utils;
using zaltaZo.Common.Extensions;
using zaltaZo.Data.Constants;
using zaltaZo.Base;
using zaltaZo.Data.Models;
using GrapeCity.ActiveReports.Document;
using System.Drawing.Printing;
using zaltaZo.Data.Entities;
using GrapeCity;
using zaltaZo.Base.Extensions;
using zaltaZo.Data.Enums;
using quateto.Common.Misc;
using quateto.Common.Forms;
using quateto.Common.Controls;
using quateto.Common.Controls.Main.Navi;
using quateto.Common.Controls.Main;

namespace quateto.TsuchihyoInput.Controls.Main.Sub
{
    public partial class HyokaCustomTypeItiran : SubHasGridBase
    {
        /// <summary>
        /// Screen title, also passed to the report as its title and used as the PDF save name when
        /// printing.
        /// </summary>
        private const string ___TITLE = "その他の項目";

        /// <summary>
        /// Shown by both the single-cell and the all-rows replace paths when nothing was changed.
        /// </summary>
        private const string NOT_REPLACE_MESSAGE = "置換対象がありませんでした。";
        /// <summary>
        /// Format string for the all-rows replace result; {0} becomes the replacement count, e.g. 3
        /// gives "3件の置換を行いました。".
        /// </summary>
        private const string REPLACE_COUNT_MESSAGE = "{0}件の置換を行いました。";

        private const int ___TEST_OTHER_CD = 1;

        /// <summary>
        /// Splits column keys such as "NAIYO_CUSTOM_3" into three parts; the third part names the
        /// matching "HEAD_CUSTOM_" header column.
        /// </summary>
        private const char ___INDEX_DELIMITER = '_';
        private const int ___LEFT_GRID_WIDTH = 152;
        /// <summary>
        /// Left edge, in pixels, of the left grid inside the body panel; the right grid's position
        /// and width are derived from it.
        /// </summary>
        private const int ___GRID_LEFT_POSITION = 4;
        private const int ___GRID_TOP_POSITION = 0;
        /// <summary>
        /// Negative, so the right grid starts 2 pixels before the left grid's right edge and the
        /// two borders overlap.
        /// </summary>
        private const int ___LEFT_RIGHT_SPACE_OFFSET = -2;
        /// <summary>
        /// Margin kept between the right grid and the right edge of the body panel.
        /// </summary>
        private const int ___RIGHT_SPACE_OFFSET = 4;
        /// <summary>
        /// Subtracted from the body panel height so both grids end 1 pixel above its bottom.
        /// </summary>
        private const int ___BOTTOM_SPACE_OFFSET = 1;

        private const int ___TASSEI_TEST_TYPE = 22;
        /// <summary>
        /// Fallback byte limit for a cell whose column has no entry in _validateData; the error
        /// message reports half of it (125) as full-width characters.
        /// </summary>
        private const int ___INPUT_MAX_LENGTH = 250;

        private const int ___MAX_CUSTOM_KOMOKU = 10;

        /// <summary>
        /// 右サイドの評価記号入力ナビ
        /// </summary>
        private RightNaviHyoka _rightNavi;

        /// <summary>
        /// HyokaCustomTypeItiranLogic
        /// </summary>
        private HyokaCustomTypeItiranLogic HyokaCustomTypeItiranLogic = new HyokaCustomTypeItiranLogic(BLCLSID.HyokaCustomTypeItiranLogic);

        /// <summary>
        /// SetteiCustomTypeLogic
        /// </summary>
        private SetteiCustomTypeLogic SetteiCustomTypeLogic = new SetteiCustomTypeLogic(BLCLSID.SetteiCustomTypeLogic);

        /// <summary>
        /// Custom item definitions read from the settings XML; items with IS_USE == 1, ordered by
        /// ORDERNO, give the NAIYO_CUSTOM_ columns that validation and replacement walk.
        /// </summary>
        private List<UserCustomKomokuData> _customTypeData;

        /// <summary>
        /// Stored notice data for the current class and term. It is read from the cache on load and
        /// re-read after each successful save.
        /// </summary>
        private List<JidoSidoTuutiData> _jidoSidoTuutiData;

        /// <summary>
        /// Table bound to the right grid. Cell edits land here, and it is what SaveData writes and
        /// the report prints.
        /// </summary>
        private DataTable _dtCustomTuutiKomokuGridData;

        /// <summary>
        /// Report configuration XML loaded in InitializeControl; column setup, length limits and
        /// printing all read it, so it must be loaded before InitializeLoadData.
        /// </summary>
        private XElement _customConfigXML;

        /// <summary>
        /// Per-column length limits derived from the configuration XML and the item definitions;
        /// looked up by column key in _IsEffectiveGridActiveValue.
        /// </summary>
        private List<ValidateData> _validateData;

        /// <summary>
        /// Path of the custom-type settings file, resolved once in InitializeControl and read on
        /// every InitializeLoadData.
        /// </summary>
        private string _xmlPath;

        /// <summary>
        /// Parsed settings XML from _xmlPath, source of _customTypeData.
        /// </summary>
        private XElement _xelmSettei;

        /// <summary>
        /// 外部参照用
        /// </summary>
        public HyokaCustomTypeItiran()
        {

        }

        /// <summary>
        /// コンストラクタです。
        /// </summary>
        public HyokaCustomTypeItiran(LeftNavi uctlLeftNavi, RightNaviHyoka uctlRightNavi)
        {
            // 生成
            InitializeComponent();

            // 使用キャッシュ情報
            _useCacheModeType = CACHE_MODE_TYPE.TSUCHIHYO;

            // Keeps the navigation handlers and InitializeLeftNavi active; they all skip their
            // work when this flag is true.
            IsUnderDevelopmentFunc = false;

            TitleName = ___TITLE;

            // ナビ
            _leftNavi = uctlLeftNavi;
            // Kept so the right-navigation radio buttons, buttons and labels can be read and
            // changed later.
            _rightNavi = uctlRightNavi;
            // Tells the shared right navigation which sub page is active.
            _rightNavi.subPageCode = (int)SUB_PAGE_CODE.HYOKA_CUSTOM;

            // 貼り付け、複数セル選択(範囲)は使用する
            SetIsUsePastMultiLineMode(true);

            // Created empty here; InitializeRightNavi fills it with the copy, paste and delete
            // items.
            GridContextMenuStrip = new System.Windows.Forms.ContextMenuStrip();
            // Handed to the print range form in Printout as its print dialog.
            _PrintDialog = new System.Windows.Forms.PrintDialog();

            #region 画面レイアウト

            // リサイズイベント追加
            Resize += new EventHandler(OnResize);

            #endregion

            #region 各種イベント登録

            // 左側のナビ状態変更イベント定義追加
            this.LeftNaviChanged += new EventHandler(OnLeftNaviChanged);

            // 右側のナビ状態変更イベント定義追加
            this.RightNaviChanged += new EventHandler(OnRightNaviChanged);

            // 次の生徒に更新イベント定義追加
            UpdateData += new EventHandler(OnUpdateData);

            // データグリッドの移動を追加
            ugdLeft.AfterRowRegionScroll += new RowScrollRegionEventHandler(this.ugdLeft_AfterRowRegionScroll);
            // The left grid gets only scroll and activation handlers; all editing, keys and
            // validation are wired to the right grid below.
            ugdLeft.AfterCellActivate += new EventHandler(this.ugdLeft_AfterCellActivate);
            ugdRight.AfterRowRegionScroll += new RowScrollRegionEventHandler(this.ugdRight_AfterRowRegionScroll);

            // Sets IsEdit once a committed value differs from the original, which drives the save
            // prompts.
            ugdRight.AfterCellUpdate += new CellEventHandler(ugdRight_AfterCellUpdate);
            ugdRight.AfterCellActivate += new EventHandler(this.ugdRight_AfterCellActivate);

            // Enter and character keys: Enter moves the cursor or validates, other characters can
            // start edit mode.
            ugdRight.KeyPress += new System.Windows.Forms.KeyPressEventHandler(ugd_KeyPress);
            ugdRight.KeyDown += new System.Windows.Forms.KeyEventHandler(ugd_KeyDown);
            ugdRight.Enter += new EventHandler(ugdRight_Enter);
            ugdRight.CellChange += new CellEventHandler(ugdRight_CellChange);
            ugdRight.BeforeCellActivate += new CancelableCellEventHandler(ugdRight_BeforeCellActivate);
            ugdRight.BeforeCellDeactivate += new CancelEventHandler(ugdRight_BeforeCellDeactivate);
            // Colours evaluation-symbol cells as each row is initialized.
            ugdRight.InitializeRow += new InitializeRowEventHandler(ugd_InitializeRow);
            // Shows the grid context menu on mouse down.
            ugdRight.MouseDown +=new System.Windows.Forms.MouseEventHandler(this.DoMouseDown_ContextMenuStrip);
            ugdRight.DoubleClickCell += new DoubleClickCellEventHandler(DoDoubleClickCell_EnterEditMode);

            #endregion
        }

        /// <summary>
        /// 画面初期処理
        /// </summary>
        public override void InitializeControl()
        {
            try
            {
                // Resolved before any data load, because InitializeLoadData reads the settings
                // from this path.
                _xmlPath = SetteiCustomTypeLogic.GetXMLPathOfHyokaItemSetting(@"setting_customtype.xml");
                // Cursor direction for Enter: 1 when the first move-cursor radio button is
                // checked, otherwise 2. _MoveCursor passes this to GetNextMoveCell.
                _CurrentSettingValues.CursorMove = _rightNavi.rbtnMoveCursor_1.IsChecked == true ? 1 : 2;
                pnlSubControl.Visible = false;
                // Docking is switched off so SetupGrid and OnResize can place and size both grids
                // by hand.
                ugdLeft.Dock = ugdRight.Dock = DockStyle.None;
                InterruptMode = false;
                base.SetCurrentSettingValues();
                // Selects the items MakeTitleInfo combines into the header next to the title.
                _TitleInfoItems = new int[] { 1, 3 };
                base.SetCurrentSettingValues();
                // Marks the current settings so sample sentences are taken from the custom item
                // set.
                _CurrentSettingValues.BunreiUserType = BUNREI_USE_TYPE.CUSTOM_KOMOKU;
                UpdateTitle(TitleName, MakeTitleInfo(_TitleInfoItems));
                
                // Must run before InitializeLoadData and SetupGrid, which use _customConfigXML for
                // length limits and column layout.
                _customConfigXML = HyokaCustomTypeItiranLogic.GetCustomReportSettingXML("510", _CurrentSettingValues);
                XElement XelmCustomReportSetting = HyokaCustomTypeItiranLogic.GetCustomReportSettingXML("510", _CurrentSettingValues);
            }
            catch (Exception e)
            {
                LoggerWrap.Error(e.Message, e.StackTrace);
                base.ShowExceptionMessage(e);
            }
        }

        /// <summary>
        /// 左ナビの初期化を行います
        /// </summary>
        public override void InitializeLeftNavi()
        {
            // Only the class and term selectors are shown. Redrawing is suspended while the
            // visibility is changed, and then the class list is reset to the first class.
            if (!IsUnderDevelopmentFunc)
            {
                // 再描画を変更
                _leftNavi.suspendMode = true;

                // 単元の一覧を表示しない。
                _leftNavi.HideTangenListBox = true;

                _leftNavi.grdGakunen.Visibility = System.Windows.Visibility.Collapsed;
                _leftNavi.grdClass.Visibility = System.Windows.Visibility.Visible;
                _leftNavi.grdKyoka.Visibility = System.Windows.Visibility.Collapsed;
                _leftNavi.grdGakki.Visibility = System.Windows.Visibility.Visible; 
                _leftNavi.grdTangen.Visibility = System.Windows.Visibility.Collapsed;
                _leftNavi.grdJido.Visibility = System.Windows.Visibility.Collapsed;
                _leftNavi.EnableKyokaListBox();
                // Makes the term list offer a whole-year entry as well as the individual terms.
                _leftNavi.HasNenkanGakkiListBox(true);

                // 再描画を変更 
                _leftNavi.suspendMode = false;

                // 現在の学年の年組一覧を最初の年組にリセット 
                _leftNavi.ResetGakunenOfCurrentClass();
            }
        }

        /// <summary>
        /// 右ナビの初期化を行います
        /// </summary>
        public override void InitializeRightNavi()
        {
            // Suspends navigation updates while buttons and labels are changed; re-enabled near
            // the end of this method.
            _rightNavi.suspendMode = true;

            // ナビ初期化
            _rightNavi.InitializeRightNavi();

            _rightNavi.fncSave.Visibility = System.Windows.Visibility.Visible;
            _rightNavi.fncPrint.Visibility = System.Windows.Visibility.Visible;
            _rightNavi.fncReturn.Visibility = System.Windows.Visibility.Collapsed;
            _rightNavi.fncInputType.Visibility = System.Windows.Visibility.Visible;
            _rightNavi.fncReadBunrei.Visibility = System.Windows.Visibility.Visible;
            _rightNavi.fncReadCustomBunrei.Visibility = System.Windows.Visibility.Visible;
            // Both bulk sample-sentence add buttons are hidden on this screen.
            _rightNavi.fncAddBunreiAll.Visibility = _rightNavi.fncAddBunreiSelect.Visibility = System.Windows.Visibility.Collapsed;
            _rightNavi.fncOutputExcel.Visibility = System.Windows.Visibility.Visible;
            _rightNavi.fncSetteiKomoku.Visibility = System.Windows.Visibility.Visible;
            _rightNavi.fncSettei.Visibility = System.Windows.Visibility.Visible;
            _rightNavi.fncGridControl.Visibility = System.Windows.Visibility.Visible;
            // These three buttons are relabelled below as copy, paste and undo. They raise the
            // numeric commands handled in OnRightNaviChanged.
            _rightNavi.btnCopyData.Visibility =
                _rightNavi.btnClearData.Visibility = _rightNavi.btnFromEmpty.Visibility = System.Windows.Visibility.Visible;
            _rightNavi.btnSmallPastData.Visibility = System.Windows.Visibility.Collapsed;
           _rightNavi.btnReplaceText.Visibility = System.Windows.Visibility.Visible;
            
           // その他の項目の設定を表示
           _rightNavi.SetSetteiPage = SETTEI_PAGE_CD.CUSTOM_TYPE;
           // Relabels the settings button so it opens the custom-item settings page chosen on the
           // line above.
           _rightNavi.btnSetteiKomoku.FontSize = 14;
            _rightNavi.btnSetteiKomoku.Content = "その他の項目の設定";

           // 基準外
            if (InterruptMode)
            {
                // Return is offered only when the screen was reached as an interrupt;
                // InitializeControl sets InterruptMode to false, so a normal entry keeps it
                // hidden.
                _rightNavi.fncReturn.Visibility = System.Windows.Visibility.Visible;
            }
            
            _rightNavi.rbtnInputType_1.Content = "個人別";
            _rightNavi.rbtnInputType_2.Content = "一覧表";
            // List mode is preselected; only the first two input types are offered.
            _rightNavi.rbtnInputType_2.IsChecked = true;
            _rightNavi.rbtnInputType_3.Visibility = System.Windows.Visibility.Collapsed;
            _rightNavi.rbtnInputType_4.Visibility = System.Windows.Visibility.Collapsed;

            _rightNavi.btnCopyData.Content = "コピー";
            _rightNavi.btnClearData.Content = "貼り付け";
            _rightNavi.btnFromEmpty.Content = "元に戻す";
            // Navigation events resume here, after every visibility and label change is in place.
            _rightNavi.suspendMode = false;

            // コンテキストメニューの設定
            CreateContexMenuOfGrid((new ContextMenuItems[]
            {
                new ContextMenuItems { NAME = "copy", TEXT = "コピー", IS_USE = true },
                new ContextMenuItems { NAME = "past", TEXT = "貼り付け", IS_USE = true },
                new ContextMenuItems { NAME = "del", TEXT = "削除", IS_USE = true }
            }).ToList());
        }

        /// <summary>
        /// 画面初期処理
        /// </summary>
        public override void InitialaizeClassControl()
        {
            // Runs the three setups in order: control settings and configuration XML, then the
            // left navigation, then the right navigation. Any failure is logged and shown rather
            // than thrown.
            try
            {
                // 画面部品初期化
                InitializeControl();

                // 左ナビ初期化
                InitializeLeftNavi();

                // 右ナビ初期化
                InitializeRightNavi();
            }
            catch (Exception e)
            {
                LoggerWrap.Error(e.Message, e.StackTrace);
                base.ShowExceptionMessage(e);
            }
        }

        /// <summary>
        /// 画面の再表示処理
        /// </summary>
        public override void InitialaizeReturnControl()
        {
            // Rebuilds the screen after returning from another page. The order is navigation,
            // current settings, data, lock state, columns, and then data binding through LoadData.
            InitializeLeftNavi();
            base.SetCurrentSettingValues();
            InitializeLoadData();
            PreLoadData();
            SetupGrid();
            LoadData();
        }

        /// <summary>
        /// 一覧表データのロード
        /// </summary>
        protected override void InitializeLoadData()
        {
            try
            {
                // The settings XML is read fresh on each load, so changes made on the settings
                // page take effect here.
                _xelmSettei = HyokaCustomTypeItiranLogic.GetSettingXML(_xmlPath);
                _customTypeData = SetteiCustomTypeLogic.GetCustomTypeDataXML(_xelmSettei,
                            SetteiCustomTypeLogic.GetDefaultCustomTypeDataTypeList(), _CurrentSettingValues, false);
                // Notice data comes from the cached custom notice data, not from the database.
                _jidoSidoTuutiData = HyokaCustomTypeItiranLogic.GetJidoSidoTuutiData(GetCacheOfCustomTuutiKomokuData, _CurrentSettingValues);
                // Depends on _customConfigXML from InitializeControl and on _customTypeData from
                // the line above.
                _validateData = HyokaCustomTypeItiranLogic.GetValidateInputLength(_customConfigXML, _customTypeData);
            }
            catch (Exception e)
            {
                LoggerWrap.Error(e.Message, e.StackTrace);
                base.ShowExceptionMessage(e);
            }

        }

        /// <summary>
        /// データロック設定
        /// </summary>
        protected override void PreLoadData()
        {
            try
            {
                // 対象クラスがロックされているかどうか
                _IsDataLock = HyokaCustomTypeItiranLogic.IsDataLockOfGakki(_CurrentSettingValues);
                // The lock flag is passed to the logic object as well as stored here, so both use
                // the same value when building and saving data.
                HyokaCustomTypeItiranLogic.SetBoolIsDataLock(_IsDataLock);
                // Updates the lock indicator; editing handlers check the lock through
                // CheckIsDataLockOfGakki or _IsDataLock.
                UpdateDataLockSymbol(_IsDataLock);
            }
            catch (Exception e)
            {
                LoggerWrap.Error(e.Message, e.StackTrace);
                // Unlike the other init steps, a failure here is rethrown, wrapped, so callers
                // stop before setting up the grids.
                throw new System.ApplicationException("グリッドのバインディングソースの初期化に失敗しました。", e);
            }
        }

        /// <summary>
        /// グリッドの内容を初期化します。
        /// </summary>
        protected void InitializeGridData()
        {
        }

        #region グリッドの設定

        /// <summary>
        /// DataGridのフォームを作成部分
        /// </summary>
        protected override UltraGrid[] FormGrids
        {
            get
            {
                // Both grids are handed to the base class, which applies its shared grid handling
                // to each.
                return new UltraGrid[] { this.ugdLeft, this.ugdRight };
            }
        }

        /// <summary>
        /// グリッドの初期設定
        /// </summary>
        protected override void SetupGrid()
        {
            // Data sources are cleared after the base setup and before new columns are added to
            // band 0 of each grid.
            base.SetupGrid();
            this.ugdLeft.DataSource = null;
            this.ugdRight.DataSource = null;

            // グリッドの倍率を設定
            HyokaCustomTypeItiranLogic.SetScaleOfGrid(_CurrentSettingValues);

            // Band 0 of the left grid holds the student columns (SYUSSEKI_BANGO and JIDO_NAME),
            // which BeforeCellActivate highlights.
            var ugdBand = ugdLeft.DisplayLayout.Bands[0];
            ugdBand.RowLayoutStyle = RowLayoutStyle.ColumnLayout;

            HyokaCustomTypeItiranLogic.AddDataColumnLeft(ugdBand, null, false, false, _customConfigXML);

            // The left width comes from the resolved card width plus 2 for borders. For example,
            // 150 gives 152, which places the right grid at 4 + 152 − 2 = 154.
            this._ugdLefWidth = ugdBand.CardWidthResolved + 2;

            // グリッドのスクロールバー表示
            ugdLeft.DisplayLayout.Scrollbars = Infragistics.Win.UltraWinGrid.Scrollbars.None;
            // The left grid has no scrollbars; it shows empty rows so it keeps the same visible
            // height as the right grid.
            ugdLeft.DisplayLayout.EmptyRowSettings.ShowEmptyRows = true;

            ugdLeft.Left = ___GRID_LEFT_POSITION;
            ugdLeft.Top = ___GRID_TOP_POSITION;
            // Both grids use this height. OnResize repeats the same calculation.
            ugdLeft.Height = pnlSubBody.Height - ___BOTTOM_SPACE_OFFSET;

            ugdLeft.Width = _ugdLefWidth;

            // アクティブ行の色を変更
            ugdLeft.DisplayLayout.Override.ActiveAppearancesEnabled = Infragistics.Win.DefaultableBoolean.True;
            ugdLeft.DisplayLayout.Override.ActiveRowAppearance.BackColor = Constants.INPUT_SENTAKU_BACKCOLOR;
            ugdLeft.DisplayLayout.Override.ActiveRowAppearance.ForeColor = Constants.INPUT_SENTAKU_ROW_CHARACTER;

            var ugdBand1 = ugdRight.DisplayLayout.Bands[0];
            ugdBand1.RowLayoutStyle = RowLayoutStyle.ColumnLayout;
            
            // Adds one column set per enabled custom item, keyed with NAIYO_CUSTOM_ plus the item
            // code, with HEAD_CUSTOM_ header columns.
            HyokaCustomTypeItiranLogic.AddDataColumnRight(ugdBand1, null, false, false, _customTypeData, _customConfigXML);

            ugdRight.DisplayLayout.Override.TipStyleCell = Infragistics.Win.UltraWinGrid.TipStyle.Hide;
            ugdRight.Top = ugdLeft.Top;
            // Left = 4 + left width − 2. For a left width of 152 this gives 154.
            ugdRight.Left = ___GRID_LEFT_POSITION + ugdLeft.Width + ___LEFT_RIGHT_SPACE_OFFSET;
            // Fills the rest of the panel less a 4-pixel margin. A 700-pixel panel with a
            // 152-pixel left grid gives 700 − 154 − 4 = 542.
            ugdRight.Width = pnlSubBody.Width - (ugdLeft.Width + ___GRID_LEFT_POSITION + ___LEFT_RIGHT_SPACE_OFFSET) - ___RIGHT_SPACE_OFFSET;
            ugdRight.Height = this.ugdLeft.Height;

            // アクティブ行の色を変更
            ugdRight.DisplayLayout.Override.ActiveAppearancesEnabled = Infragistics.Win.DefaultableBoolean.True;
            ugdRight.DisplayLayout.Override.ActiveRowAppearance.BackColor = Constants.INPUT_SENTAKU_BACKCOLOR;
            ugdRight.DisplayLayout.Override.ActiveRowAppearance.ForeColor = Constants.INPUT_SENTAKU_ROW_CHARACTER;
            // Fixed to extended multi-cell selection, which the range copy, paste and delete
            // helpers rely on.
            SetupDisplayLayoutCellSelectMode(ugdRight, CellClickAction.CellSelect, SelectType.Extended); // 複数セル選択で固定
        }

        /// <summary>
        /// グリッドへのデータ展開
        /// </summary>
        /// <returns>展開の可否</returns>
        protected override bool LoadGridData()
        {
            try
            {
                // Both grids are built from the same cached student list; BeforeCellActivate pairs
                // their rows by index, so the row order must match.
                this.ugdLeft.DataSource = new BindingSource(GetCacheOfJidoData, null);

                // Builds one row per student with a column per custom item, filled from the stored
                // notice data.
                _dtCustomTuutiKomokuGridData = HyokaCustomTypeItiranLogic.CreateCustomTuutiKomokuForGridData(_jidoSidoTuutiData, _customTypeData, this.GetCacheOfJidoData, _CurrentSettingValues);

                // Binding through a BindingSource makes grid edits write back into
                // _dtCustomTuutiKomokuGridData, which SaveData and printing use.
                this.ugdRight.DataSource = new BindingSource(_dtCustomTuutiKomokuGridData, null);

                // Applies the base class's hyphenation handling to the right grid's cells.
                base.SetGridHyphenation(ugdRight);
            }
            catch (Exception e)
            {
                LoggerWrap.Error(e.Message, e.StackTrace);
                // Errors are logged and rethrown wrapped, so callers see the load failure.
                throw new System.ApplicationException("教科書会社選択リストの初期化に失敗しました。", e);
            }

            return true;
        }
        #endregion

        #region データの登録

        /// <summary>
        /// データの登録
        /// </summary>
        protected override bool SaveData()
        {
            // Saves and shows the result message; Validate and the print command call the overload
            // directly.
            return SaveData(true);
        }

        /// <summary>
        /// データの登録
        /// </summary>
        protected override bool SaveData(bool messageDisp)
        {
            // Stays false unless the logic reports success; this is the method's return value.
            bool isSaveValue = false;

            try
            {
            #region 登録処理

                // The base pre-save runs first, then PreSave clears the active cell and selection
                // so a cell being edited leaves edit mode before the table is written.
                base.PreSaveData();
                PreSave();
                // The write and its commit share this scope. When the logic reports anything but
                // success, doCommit is not reached and the scope ends without it.
                using (TransactionScope ts = new TransactionScope())
                {
                    this._dcOfTsuchi.Connect(false);

                    // Writes the grid table for the current class and term through the open
                    // connection.
                    ResultEnumStatus result = HyokaCustomTypeItiranLogic.SetCustomKomokuData(_dcOfTsuchi, _dtCustomTuutiKomokuGridData, _CurrentSettingValues);

                    if (result == ResultEnumStatus.ProcessingSuccess)
                    {
                        base.doCommit(ts, false);
                        string outMsg = string.Empty;

                        // The length check runs after the commit. A failing cell only changes the
                        // notice, which then includes the limit message; nothing is rolled back.
                        if (_ValidateSaveData(false, ref outMsg))
                        {
                            base.ShowNotifyInformationMessage("正常に登録しました");
                        }
                        else if (!string.IsNullOrEmpty(outMsg))
                        {
                            // Example result: "正常に登録しました" followed by a line such as
                            // "「X」の入力文字数が制限をこえました…".
                            outMsg = string.Format("正常に登録しました\r\n{0}", outMsg);
                            base.ShowNotifyInformationMessage(outMsg);
                        }

                        // Success also marks the cache as valid, overriding the flag that
                        // _ValidateSaveData just set.
                        isSaveValue = true;
                        _quatetoCache.IsValidate = true;

                        // Re-read through the same connection while the scope is still open.
                        _jidoSidoTuutiData = HyokaCustomTypeItiranLogic.GetJidoSidoTuutiData(_dcOfTsuchi, _CurrentSettingValues);
                    }
                    else if (!string.IsNullOrEmpty(result.Message))
                    {
                        base.ShowNotifyErrorMessage(result.Message);
                    }
                }

                // After the scope ends, the class cache is refreshed from the database and the
                // notice data is rebuilt from that cache. Later loads then see the saved values.
                if (isSaveValue)
                {
                    int classCd = _CurrentSettingValues.ClassCd;
                    _quatetoCache.AppRecodeData.CustomTuutiKomokuData = HyokaCustomTypeItiranLogic.GetCaheDataByClassOfCustomTuutiKomoku(_dcOfTsuchi, classCd);
                    _jidoSidoTuutiData = HyokaCustomTypeItiranLogic.GetJidoSidoTuutiData(GetCacheOfCustomTuutiKomokuData, _CurrentSettingValues);
                }
            #endregion
            }
            catch (Exception e)
            {
                // Any failure is logged, shown to the user and reported to the caller as a false
                // return.
                LoggerWrap.Warning(e.Message, e.StackTrace);
                base.ShowExceptionMessage(e);
            }
            finally
            {
                // The connection opened inside the scope is always closed, whether the save
                // succeeded, failed or threw.
                this._dcOfTsuchi.DisConnect();
            }
            // False when the logic failed or an exception was caught; callers use this to stop
            // printing or to mark the cache invalid.
            return isSaveValue;
        }

        /// <summary>
        /// 登録前にグリッドの選択状態を解除します。
        /// </summary>
        public void PreSave()
        {
            try
            {
                    // Clearing the active cells on both grids takes any cell out of edit mode
                    // before the save.
                    this.ugdLeft.ActiveCell = null;
                    this.ugdRight.ActiveCell = null;

                    // The selection is cleared as well, so highlighted cells do not stay selected
                    // across the save.
                    this.ugdRight.Selected.Cells.Clear();
            }
            catch(Exception e)
            {
                // A failure here is logged but does not stop the save.
                LoggerWrap.Warning(e.Message, e.StackTrace);
            }
        }

        #endregion

        /// <summary>
        /// 入力内容の妥当性を検証し、検証内容を登録データに反映します。
        /// </summary>
        /// <returns>検証結果 True:検証ＯＫ、False:検証ＮＧ</returns>
        public override bool Validate()
        {
            try
            {
                // A locked term never blocks leaving the screen; no prompt and no save.
                if (base.CheckIsDataLockOfGakki(true))
                {
                    return true;
                }

                // Only unsaved edits lead to the prompt. The tool windows are closed first so the
                // message box is not covered.
                if (this.IsEdit)
                {
                        CloseTuutiBunreiWindow();
                        CloseReplaceTextWindow();
                        CloseInsertCustomBunreiWindow();

                        if (ShowYesNoMessage(@"データが変更されております。保存しますか？"))
                        {
                            // A failed save marks the cache invalid; the method still returns
                            // true.
                            if (!SaveData(false))
                            {
                                _quatetoCache.IsValidate = false;
                            }
                        }
                        else
                        {
                            // Declining discards the pending state: the cache is marked valid and
                            // the edit flag is cleared.
                            _quatetoCache.IsValidate = true;
                            this.IsEdit = false;
                        }
                }
                 
                // Returns true whenever no exception occurs; the outcome is reported through
                // _quatetoCache.IsValidate instead.
                return true;
            }
            catch (Exception e)
            {
                LoggerWrap.Error(e.Message, e.StackTrace);
                // Rethrown after logging, unlike most handlers here, so the caller sees the
                // failure.
                throw;
            }
        }

        /// <summary>
        /// Validates all rows and shows any error message directly.
        /// </summary>
        private bool _ValidateSaveData()
        {
            string outMsg = string.Empty;
            return _ValidateSaveData(true, ref outMsg);
        }

        /// <summary>
        /// Checks every enabled custom column in every row and stops at the first cell over its
        /// limit. The message comes back through outMsg, and the result is also written to
        /// _quatetoCache.IsValidate.
        /// </summary>
        private bool _ValidateSaveData(bool isShowMsg, ref string outMsg)
        {
            bool isSaveValue = true;

            try
            {
                UltraGrid grid = this.ugdRight;

                foreach (var g in grid.Rows)
                {
                    // Only items with IS_USE == 1 have a NAIYO_CUSTOM_ column to check; they are
                    // visited in ORDERNO order, left to right.
                    foreach (var tuutiKomoku in _customTypeData.Where(q => q.IS_USE == 1).ToList().OrderBy(o => o.ORDERNO).ToList())
                    {
                        var gKey = tuutiKomoku.CUSTOM_TYPE_CD.ToString();
                        // Looked up by key; a column missing from the band throws, and that is
                        // rethrown wrapped below.
                        UltraGridCell cell = g.Cells["NAIYO_CUSTOM_" + gKey];
                        // The failing check also activates the cell. The code below then leaves
                        // edit mode, selects the text, and scrolls the left grid to the same
                        // position so the student's row is visible.
                        if (!_IsEffectiveGridActiveValue(cell, cell.Value.ToString(), isShowMsg, ref outMsg))
                        {
                            grid.PerformAction(UltraGridAction.ExitEditMode);
                            cell.SelectAll();
                            this.ugdLeft.ActiveRowScrollRegion.ScrollPosition = this.ugdRight.ActiveRowScrollRegion.ScrollPosition;
                            isSaveValue = false;
                            return false;
                        }
                    };
                }
            }
            catch (Exception e)
            {
                LoggerWrap.Error(e.Message, e.StackTrace);
                throw new System.ApplicationException("登録前ﾁｪｯｸで例外が発生しました。", e);
            }
            finally
            {
                // Runs on success, failure and exception alike, so the cache flag always reflects
                // the last check.
                _quatetoCache.IsValidate = isSaveValue;
            }
            return true;
        }

        /// <summary>
        /// 現グリッドの現在のセルが有効入力かどうか
        /// </summary>
        /// <param name="cell"></param>
        /// <param name="targetValue"></param>
        /// <returns></returns>
        private bool _IsEffectiveGridActiveValue(UltraGridCell cell, string targetValue, bool isShowMsg)
        {
            // Overload for callers that only need the result; the message is discarded unless
            // isShowMsg shows it.
            string outMsg = string.Empty;
            return _IsEffectiveGridActiveValue(cell, targetValue, isShowMsg, ref outMsg);
        }


        /// <summary>
        /// 現グリッドの現在のセルが有効入力かどうか
        /// </summary>
        /// <param name="cell"></param>
        /// <param name="targetValue"></param>
        /// <returns></returns>
        private bool _IsEffectiveGridActiveValue(UltraGridCell cell, string targetValue, bool isShowMsg, ref string outMsg)
        {
            // Checks one value against its column's limit. The limit comes from _validateData, or
            // 250 when the column has no entry.
            bool isSaveValue = true;
            try
            {
                outMsg = string.Empty;
                // The column key identifies the limit entry, e.g. "NAIYO_CUSTOM_3".
                var key = cell.Column.Key;
                var validVal = HyokaCustomTypeItiranLogic.GetValidateValue(_validateData, key);
                // A non-numeric VALUE makes int.Parse throw; the catch below logs it and the cell
                // counts as valid.
                int maxLenghth = validVal != null ? int.Parse(validVal.VALUE) : ___INPUT_MAX_LENGTH;

                // The trimmed text is checked, so leading and trailing spaces do not count toward
                // the limit.
                if (!base.CheckByteLength(targetValue.Trim(), maxLenghth))
                {
                    // Activating the cell moves the user to the failing input.
                    cell.Activate();
                    string itKomokuJpName = validVal != null ? validVal.CAPTION : cell.Column.Header.Caption;
                    // The caption comes from the limit entry when one exists, otherwise from the
                    // column header. The limit is halved for full-width characters; 250 reads as
                    // "最大125文字".
                    string msg = string.Format("「{0}」の入力文字数が制限をこえました\n" + "最大{1}文字（全角）までにしてください", itKomokuJpName, maxLenghth / 2);
                    outMsg = msg;
                    if (isShowMsg)
                    {
                        base.ShowNotifyErrorMessage(msg);
                    }
                    isSaveValue = false;
                    return false;
                }
            }
            catch (Exception e)
            {
                // Any other failure is logged and the value counts as valid.
                LoggerWrap.Warning(e.Message, e.StackTrace);
            }

            return isSaveValue;
        }

        #region リサイズ

        /// <summary>
        /// リサイズイベント　コントローラのリサイズ処理を行います。
        /// </summary>
        /// <param name="sender">イベント発生コントローラ</param>
        /// <param name="e">イベント引数</param>
        protected override void OnResize(object sender, EventArgs e)
        {
            // Uses the same layout arithmetic as SetupGrid, with the left width kept from the last
            // setup.
            ugdLeft.Height = pnlSubBody.Height - ___BOTTOM_SPACE_OFFSET;
            ugdLeft.Width = _ugdLefWidth;
            // Left = 4 + left width − 2, as in SetupGrid.
            ugdRight.Left = ___GRID_LEFT_POSITION + ugdLeft.Width + ___LEFT_RIGHT_SPACE_OFFSET;
            // Width = panel width − (left width + 2) − 4. For a 900-pixel panel and a 152-pixel
            // left grid this gives 742.
            ugdRight.Width = pnlSubBody.Width - (ugdLeft.Width + ___GRID_LEFT_POSITION + ___LEFT_RIGHT_SPACE_OFFSET) - ___RIGHT_SPACE_OFFSET;
            ugdRight.Height = this.ugdLeft.Height;
        }
        #endregion

        #region 次の生徒に移動

        /// <summary>
        /// 次の生徒に移動
        /// </summary>
        /// <param name="sender">イベント発生コントローラ</param>
        /// <param name="e">イベント引数</param>
        private void OnUpdateData(object sender, EventArgs e)
        {

            CloseTuutiBunreiWindow();
            CloseReplaceTextWindow();
            CloseInsertCustomBunreiWindow();
            // Stops when no student is entered or the term is locked, before any prompt.
            if (this.IsNotEntryJido()) { return; }
            if (base.CheckIsDataLockOfGakki(true))
            {
                return;
            }

            // Saves only after a yes; with no pending edits it only reports that the data is
            // already saved.
            if (IsEdit)
            {
                if (ShowYesNoMessage(@"表示されているその他の項目の設定を登録しますか？"))
                {
                    SaveData();
                }

            }
            else
            {
                base.ShowNotifyInformationMessage("既に登録済みです");
            }
        }

        #endregion

        #region イベント

        /// <summary>
        /// 左のナビゲーションタブイベントが発生した際に行われます
        /// </summary>
        /// <param name="sender">イベント発生コントローラ</param>
        /// <param name="e">イベント引数</param>
        private void OnLeftNaviChanged(object sender, EventArgs e)
        {
            // Reloads only for class and term changes; the title and grid view are refreshed for
            // every event.
            if (!IsUnderDevelopmentFunc)
            {
                base.SetCurrentSettingValues();
                SubBase.NaviEventArgs _e = (SubBase.NaviEventArgs)e;
                // The event arguments are cast to NaviEventArgs; any other argument type throws
                // here.
                switch (_e.eventCommand)
                {
                    // A class change redoes the full setup, including the configuration XML and
                    // both navigation panels, then reloads data, lock state, columns and rows.
                    case (int)LEFTNAVI_EVENT_TYPE.CLASS_CHANGE:
                        this.InitialaizeClassControl();
                        InitializeLoadData();
                        PreLoadData();
                        SetupGrid();
                        LoadGridData();
                        break;
                    // A term change skips InitializeLoadData. The item definitions, limits and
                    // notice data loaded earlier are reused for the lock check and rebinding.
                    case (int)LEFTNAVI_EVENT_TYPE.GAKKI_CHANGE:
                        PreLoadData();
                        SetupGrid();
                        LoadGridData();
                        break;
                    default:

                        break;
                }
            }
            // Runs for every left navigation event, including ones that did no reload.
            UpdateTitle(TitleName, MakeTitleInfo(_TitleInfoItems));
            InitializeGridView();
        }

        /// <summary>
        /// 右のナビゲーションタブイベントが発生した際に行われます
        /// </summary>
        /// <param name="sender">イベント発生コントローラ</param>
        /// <param name="e">イベント引数</param>
        private void OnRightNaviChanged(object sender, EventArgs e)
        {
            // The commands below are independent checks, not exclusive branches. Each opening
            // command closes the other tool windows so only one stays open.
            if (((SubBase.NaviEventArgs)e).eventCommand == (int)RIGHTNAVI_COMMON_EVENT_TYPE.TUUTI_BUNREI)
            {
                CloseReplaceTextWindow();
                CloseInsertCustomBunreiWindow();
                ShowTuutiBunreiWindow(_CurrentSettingValues);
            }

           // Copy, paste and undo need an active right-grid cell; without one these commands do
           // nothing.
           if (ugdRight.ActiveCell != null)
            {
                // Command 21 copies the selected cells unless the term is locked.
                if (((SubBase.NaviEventArgs)e).eventCommand == 21)
                {
                    if (base.CheckIsDataLockOfGakki(true))
                    {
                        return;
                    }

                    if (ugdRight.ActiveCell != null)
                    {
                        // 選択セルのコピーを行う
                        CopyMultiSelectedCellsOfGrid(ugdRight);
                    }
                }

                // Command 19 pastes into the selected cells unless the term is locked.
                if (((SubBase.NaviEventArgs)e).eventCommand == 19)
                {
                    if (base.CheckIsDataLockOfGakki(true))
                    {
                        return;
                    }

                    // 選択セルへの貼り付けを行う
                    PastMultiSelectedCellsOfGrid(ugdRight);
                }

                // Command 54 undoes the last grid edit unless the term is locked.
                if (((SubBase.NaviEventArgs)e).eventCommand == 54)
                {
                    if (base.CheckIsDataLockOfGakki(true))
                    {
                        return;
                    }

                    // 元に戻すを行います
                    ugdRight.PerformAction(UltraGridAction.EditUndo);
                }
            }

            // Printing closes the tool windows and stops when no student is entered.
            if (((SubBase.NaviEventArgs)e).eventCommand == (int)RIGHTNAVI_COMMON_EVENT_TYPE.PRINT)
            {
                CloseTuutiBunreiWindow();
                CloseReplaceTextWindow();
                CloseInsertCustomBunreiWindow();

                if (IsNotEntryJido())
                    return;

                // The prompt appears only when there are edits. A failed save cancels printing;
                // declining prints the unsaved values already in the bound table.
                if (IsEdit && ShowYesNoMessage(@"データが変更されております。保存しますか？"))
                {
                    if (!SaveData(false))
                    {
                        return;
                    }
                }

                // Printing builds its report from _dtCustomTuutiKomokuGridData and
                // _customTypeData.
                this.Printout();
            }

            // Excel output closes the tool windows but never prompts to save.
            if (((SubBase.NaviEventArgs)e).eventCommand == (int)RIGHTNAVI_COMMON_EVENT_TYPE.EXCEL)
            {
                CloseTuutiBunreiWindow();
                CloseReplaceTextWindow();
                CloseInsertCustomBunreiWindow();

                if (IsNotEntryJido())
                    return;
                this.ExcelOutPut();
            }

            // Opens the replace window, whose requests arrive through OnReplaceTextSetRequest and
            // OnAllReplaceTextSetRequest.
            if (((SubBase.NaviEventArgs)e).eventCommand == (int)RIGHTNAVI_COMMON_EVENT_TYPE.REPLACE_TEXT)
            {
                CloseTuutiBunreiWindow();
                CloseInsertCustomBunreiWindow();
                ShowReplaceTextWindow();
            }

            // Opens the custom sample-sentence window for the current grade; its pastes arrive
            // through CustomBunreiPasteRequest and CustomBunreiAllPasteRequest.
            if (((SubBase.NaviEventArgs)e).eventCommand == (int)RIGHTNAVI_COMMON_EVENT_TYPE.TUUTI_CUSTOM_BUNREI)
            {
                CloseTuutiBunreiWindow();
                CloseReplaceTextWindow();
                ShowInsertCustomBunreiWindow(_CurrentSettingValues.GakunenCd);
            }
        }

        #region ↑↓キーの押下を有効にする

        /// <summary>
        /// グリッドにフォーカスが入った時、先頭セルをアクティブにします。
        /// </summary>
        /// <param name="sender">イベント発生コントローラ</param>
        /// <param name="e">イベント引数</param>
        private void ugdRight_Enter(object sender, EventArgs e)
        {
            try
            {
                UltraGrid grid = this.ugdRight;
                // Activates the first cell of the first row only when rows exist and no cell is
                // active yet. Keyboard handling needs an active cell.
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
        #endregion

        /// <summary>
        /// 評価記号の文字色設定のイベント
        /// </summary>
        /// <param name="sender">イベント発生コントローラ</param>
        /// <param name="e">イベント引数</param>
        private void ugd_InitializeRow(object sender, InitializeRowEventArgs e)
        {
            foreach (UltraGridCell cell in e.Row.Cells)
            {
                // Applies to columns whose key contains "HYOKA" but does not start with "HEAD", so
                // header columns are left alone.
                if (!cell.Column.Key.StartsWith("HEAD") && cell.Column.Key.Contains("HYOKA"))
                {
                    ChangeFontColorOfABC(cell);
                }
            }
        }

        /// <summary>
        /// 評価欄記号変更のイベント
        /// 評価欄をダブルクリックすると「A」「B」「C」「空欄」の順に変更できる。
        /// </summary>
        /// <param name="sender">イベント発生コントローラ</param>
        /// <param name="e">イベント引数</param>
        private void ugdRight_DoubleClickCell(object sender, DoubleClickCellEventArgs e)
        {
           // Only HYOKA_ columns cycle, and only when the term is not locked.
           if (e.Cell.Column.Key.StartsWith("HYOKA_"))
            {
                if (base.CheckIsDataLockOfGakki(true))
                {
                    return;
                }

                // The value is turned into a string before the switch.
                string value = e.Cell.Value.ToNullOrString(true);
                string newValue = "";
                // Cycles A → B → C → empty → A. Any other value, such as "D", becomes A.
                switch (value)
                {
                    case "A":
                        newValue = "B";
                        break;
                    case "B":
                        newValue = "C";
                        break;
                    case "C":
                        newValue = "";
                        break;
                    default:
                        newValue = "A";
                        break;
                }

                e.Cell.Value = newValue;
            }
        }

        /// <summary>
        /// Handles Enter and printable keys on the right grid and ignores key presses when no cell
        /// is active.
        /// </summary>
        private void ugd_KeyPress(object sender, System.Windows.Forms.KeyPressEventArgs e)
        {
            UltraGrid grid = (UltraGrid)sender;
            if (grid.ActiveCell == null)
            {
                return;
            }
            // Enter has two roles: outside edit mode it moves the cursor; in edit mode it checks
            // the typed text against the column limit.
            if (e.KeyChar == (char)System.Windows.Forms.Keys.Enter)
            {
                try
                {
                    //現グリッドのセルがEditModeか
                    if (grid.ActiveCell.IsInEditMode == false)
                    {
                        //VIEWモード
                        //選択セルへ
                        _MoveCursor();
                    }
                    else
                    {
                        //選択セルへEditModeの場合
                        //入力可能フラグチェック
                        string targetValue = grid.ActiveCell.Text;
                        // Uses the cell's displayed text, which holds the uncommitted input while
                        // editing.
                        _IsEffectiveGridActiveValue(grid.ActiveCell, targetValue, true);
                    }
                }
                catch (Exception ex)
                {
                    LoggerWrap.Error(ex.Message, ex.StackTrace);
                    base.ShowExceptionMessage(ex);
                }
            }
            else
            {
                //grid上で、文字キーを押下する場合
                if (base.IsKeyPressCanEnterEditMode(grid, e))
                {
                    //選択セルの表示値がないため、EditModeへ
                    base.DoEnterEditMode(grid, e);
                }
            }
        }
        /// <summary>
        /// 各グリッドのキーDownの内容
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void ugd_KeyDown(object sender, System.Windows.Forms.KeyEventArgs e)
        {
            try
            {
                UltraGrid grid = (UltraGrid)sender;
                if (grid.ActiveCell == null)
                {
                    return;
                }

                //方向キーをセルを移動させる
                base.SetActionCursorKeyOfGrid(grid, e);

                // Copy, paste and delete act on the selected range only outside edit mode. Setting
                // Handled keeps the grid from also handling the key; inside edit mode the keys act
                // on the text as usual.
                switch (e.KeyData)
                {
                    case (Keys.Control | Keys.C):
                        //コピー
                        if (grid.ActiveCell.IsInEditMode == false)
                        {
                            //複数セル選択でCopy
                            CopyMultiSelectedCellsOfGrid(grid);
                            e.Handled = true;
                        }
                        break;
                    case (Keys.Control | Keys.V):
                        //貼り付け
                        if (grid.ActiveCell.IsInEditMode == false)
                        {
                            PastMultiSelectedCellsOfGrid(grid);
                            e.Handled = true;
                        }
                        break;
                    case (Keys.Delete):
                        //削除
                        if (grid.ActiveCell.IsInEditMode == false)
                        {
                            DeleteMultiSelectedCellsOfGrid(grid);
                            e.Handled = true;
                        }
                        break;
                }

                //Enter キーの特殊動作を適用しない
                if (e.KeyData != Keys.Return)
                {
                    // Every key except Return goes to the shared edit-mode handling; Return is
                    // left to ugd_KeyPress.
                    CellActionEnterEditMode((UltraGrid)sender, e.Modifiers, e.KeyCode);
                }
            }
            catch (Exception ex)
            {
                LoggerWrap.Error(ex.Message, ex.StackTrace);
            }
        }

        /// <summary>
        /// カーソル設定
        /// </summary>
        /// <remarks>
        /// Enterボタンの場合、カーソルの移動処理
        /// </remarks>
        private void _MoveCursor()
        {
            //評価欄用のグリッド
            UltraGrid grid = this.ugdRight;

            // Row 0 and column 0 are the lower bounds of the range searched by GetNextMoveCell.
            int row = 0;
            int lastRow = grid.Rows.Count - 1;
            int col = 0;

            UltraGridColumn[] columncollection = base.GetColumnsCollectionArray(grid.DisplayLayout.Bands[0].Columns);
            // Only columns with a visible label that are not HEAD_ headers can be targets.
            UltraGridColumn[] columncollectionFiltered = (from q in columncollection
                                                          where q.RowLayoutColumnInfo.LabelPosition != Infragistics.Win.UltraWinGrid.LabelPosition.None
                                                          && !q.Key.StartsWith("HEAD_")
                                                          select q).ToArray();
            int lastCol = columncollectionFiltered.Count() - 1;
            // Drops trailing hidden columns from the range. With five filtered columns where the
            // last two are hidden, lastCol goes 4 → 3 → 2. Index 0 is never tested.
            for (int i = lastCol; 0 < i; --i)
            {
                if (columncollectionFiltered[i].Hidden == false)
                {
                    break;
                }
                lastCol--;
            }

            // The direction comes from the move-cursor radio setting read in InitializeControl.
            int cursorMove = _CurrentSettingValues.CursorMove;

            grid.Selected.Cells.Clear();
            // The selection is cleared first, so only the new cell ends up selected.
            grid.ActiveCell = base.GetNextMoveCell(grid, row, lastRow, col, lastCol, cursorMove);
            grid.ActiveCell.Selected = true;
        }

        /// <summary>
        /// 入力中のセルの文字数チェックを行います。
        /// </summary>
        /// <param name="sender">イベント発生コントローラ</param>
        /// <param name="e">イベント引数</param>
        private void ugdRight_CellChange(object sender, CellEventArgs e)
        {
            // Checks NAIYO_CUSTOM_ cells on every keystroke and shows the error as soon as the
            // limit is passed.
            if (e.Cell.Column.Key.StartsWith("NAIYO_CUSTOM_"))
            {
                _IsEffectiveGridActiveValue(e.Cell, e.Cell.Text, true);
            }
        }

        /// <summary>
        /// グリッドの入力文字が変更したの処理
        /// </summary>
        /// <param name="sender">イベント発生コントローラ</param>
        /// <param name="e">イベント引数</param>
        private void ugdRight_AfterCellUpdate(object sender, CellEventArgs e)
        {
            // With no original value there is nothing to compare, so IsEdit stays unchanged.
            if (e.Cell.OriginalValue == null)
            {
                return;
            }

            // Values are compared as strings, so re-entering the same text does not mark the
            // screen as edited.
            if (e.Cell.Value.ToString() != e.Cell.OriginalValue.ToString())
            {
                IsEdit = true;
            }
        }

        /// <summary>
        /// 行が変更したの処理
        /// </summary>
        /// <param name="sender">イベント発生コントローラ</param>
        /// <param name="e">イベント引数</param>
        private void ugdRight_BeforeCellActivate(object sender, CancelableCellEventArgs e)
        {
            // For input columns, highlights the matching header and the student's number and name
            // cells in the left grid, and turns the IME on for Japanese input.
            if (e.Cell.Column.Key.StartsWith("NAIYO_") || e.Cell.Column.Key.StartsWith("HYOKA_"))
            {
                // "NAIYO_CUSTOM_3" splits into NAIYO, CUSTOM and 3, giving the header key
                // "HEAD_CUSTOM_3"; keys with any other part count get no header highlight.
                var keyArray = e.Cell.Column.Key.Split(___INDEX_DELIMITER);
                var keyHead = "";

                var rowIndex = e.Cell.Row.Index;
                if (keyArray.Count() == 3)
                {
                    keyHead = "HEAD_CUSTOM_" + keyArray[2];
                    e.Cell.Band.Columns[keyHead].Header.Appearance.BackColor = Constants.INPUT_SENTAKU_BACKCOLOR;
                }

                // Uses the right grid's row index on the left grid, which relies on both grids
                // being bound in the same student order.
                ugdLeft.Rows[rowIndex].Cells["SYUSSEKI_BANGO"].Appearance.BackColor = Constants.INPUT_SENTAKU_BACKCOLOR;
                ugdLeft.Rows[rowIndex].Cells["JIDO_NAME"].Appearance.BackColor = Constants.INPUT_SENTAKU_BACKCOLOR;

                ugdRight.ImeMode = ImeMode.On;
            }

            // Runs for every activation, so no left-grid selection stays visible while working in
            // the right grid.
            ugdLeft.Selected.Cells.Clear();
        }

        /// <summary>
        /// Undoes the highlighting from BeforeCellActivate for the cell that is losing activation.
        /// </summary>
        private void ugdRight_BeforeCellDeactivate(object sender, CancelEventArgs e)
        {
            // Still refers to the cell being left, because this runs before the new cell
            // activates.
            var key = ugdRight.ActiveCell.Column.Key;

            if (key.StartsWith("NAIYO_") || key.StartsWith("HYOKA_"))
            {
                var keyArray = key.Split(___INDEX_DELIMITER);
                var keyHead = "";

                var rowIndex = ugdRight.ActiveCell.Row.Index;
                // Only three-part keys have a highlighted header to reset, matching the check in
                // BeforeCellActivate.
                if (keyArray.Count() == 3)
                {
                    keyHead = "HEAD_CUSTOM_" + keyArray[2];
                    ugdRight.DisplayLayout.Bands[0].Columns[keyHead].Header.Appearance.ResetBackColor();
                }

                // Resets the left-grid student cells of the same row index.
                ugdLeft.Rows[rowIndex].Cells["SYUSSEKI_BANGO"].Appearance.ResetBackColor();
                ugdLeft.Rows[rowIndex].Cells["JIDO_NAME"].Appearance.ResetBackColor();
            }
        }
        #endregion

        /// <summary>
        /// 通知文例をを貼り付けるイベント処理を行います。
        /// </summary>
        /// <param name="value">通知文</param>
        protected override void OnPastTuutiBunreiSetRequest(string value)
        {
            // Sample sentences always go into the right grid and never while the term is locked.
            UltraGrid grid = this.ugdRight;
            
            if (CheckIsDataLockOfGakki(true))
            {
                return;
            }

            this._OnTuutiBunreiEvent(grid, value);

            if (grid.ActiveCell != null)
            {
                // Afterwards the pasted sentence is checked against the active cell's limit, and
                // any error is shown.
                _IsEffectiveGridActiveValue(grid.ActiveCell, value, true);
            }
        }

        /// <summary>
        /// 通知分例のイベント処理の実施
        /// </summary>
        /// <param name="grid">対象グリッド</param>
        /// <param name="pastValue">通知分例文字列</param>
        private void _OnTuutiBunreiEvent(UltraGrid grid, string pastValue)
        {
            // Inserts the text into the active NAIYO_ cell at the caret when editing, otherwise at
            // position 0. Any other cell gets an error message.
            try
            {
                int selStart = 0;
                if (grid.ActiveCell != null && grid.ActiveCell.Column.Key.StartsWith("NAIYO_") )
                {
                    if (grid.ActiveCell.IsInEditMode)
                    {
                        // The caret position is read only in edit mode; outside it selStart stays
                        // 0.
                        selStart = grid.ActiveCell.SelStart;
                    }
                    string value = grid.ActiveCell.Value != null ? grid.ActiveCell.Value.ToString() : string.Empty;
                    // A null value counts as empty text. Setting the value through SetValue with
                    // true records the change for undo.
                    grid.ActiveCell.SetValue(InsertContentToText(selStart, value, pastValue), true);
                }
                else
                {
                    // Returns without changing anything when no input cell is active.
                    ShowNotifyErrorMessage("入力欄を選択してください");
                    return;
                }
            }
            catch (Exception e)
            {
                LoggerWrap.Error(e.Message, e.StackTrace);
                throw;
            }
        }

        #region プレビュー、印刷処理

        /// <summary>
        /// ARDocumentを生成します。
        /// </summary>
        /// <param name="PageSettings"></param>
        /// <param name="IsReduce"></param>
        /// <returns></returns>
        private SectionDocument PreviewPrint(PageSettings PageSettings, bool IsReduce)
        {
            // Builds the report document while a progress form is shown. Any exception is logged
            // and the method returns null instead of a document.
            FrmProgress _QuatetoProgress = null;

            SectionDocument rptDoc = null;

            try
            {
                //プログレスバー生成
                _QuatetoProgress = new FrmProgress();

                //プログレスバー表示
                _QuatetoProgress.Show();
                _QuatetoProgress.Refresh();

                // The report gets the title, the default settings, the configuration XML, the
                // header layout from the item definitions, and the bound grid table as its data.
                RptHyokaCustomTypeItiran quatetoReport = new RptHyokaCustomTypeItiran();

                quatetoReport.TitleName = TitleName;
                quatetoReport.DefaultSettingData = HyokaCustomTypeItiranLogic.GetDefaultSettingData();
                quatetoReport.CustomSettingXML = _customConfigXML;
                // The header layout must be built from the item definitions before the data source
                // is assigned and before Run.
                quatetoReport.MakeHeaderDetailObject(_customTypeData, _CurrentSettingValues, _quatetoCache);
                // The report reads the grid's own table, so unsaved edits are printed too.
                quatetoReport.DataSource = _dtCustomTuutiKomokuGridData;

                if (PageSettings != null)
                {
                    SetPageSettings(quatetoReport, PageSettings);
                }

                // Top and bottom margins are set after any page settings, so they override what
                // SetPageSettings applied.
                quatetoReport.PageSettings.Margins.Top = 0.5f;
                quatetoReport.PageSettings.Margins.Bottom = 0.25f;
                
                // Reduction to A4 runs only when the caller asks for it.
                if (IsReduce)
                {
                    SetIsReduce(quatetoReport, PRINT_PAPER_SIZE.A4SIZE);
                }

                // Generates the pages; the resulting document is returned.
                quatetoReport.Run();
                rptDoc = quatetoReport.Document;
            }
            catch (System.ApplicationException e)
            {
                // Both exception kinds are only logged; the caller then gets null.
                LoggerWrap.Error(e.Message, e.StackTrace);
            }
            catch (Exception e)
            {
                LoggerWrap.Warning(e.Message, e.StackTrace);
            }
            finally
            {
                //プログレスバーを非表示にします
                if (_QuatetoProgress != null)
                {
                    // Close and Dispose are tried separately, so a failing Close still lets
                    // Dispose run.
                    try
                    {
                        _QuatetoProgress.Close();
                    }
                    catch (Exception e)
                    {
                        LoggerWrap.Error(e.Message, e.StackTrace);
                    }
                    try
                    {
                        _QuatetoProgress.Dispose();
                    }
                    catch (Exception e)
                    {
                        LoggerWrap.Error(e.Message, e.StackTrace);
                    }
                }
            }

            return rptDoc;
        }

        /// <summary>
        /// 印刷
        /// </summary>
        private SectionDocument ReportPrintRequest(PageSettings pageSettings, bool isPreview, bool isReduce)
        {
            // Builds a new document with the page settings and reduction chosen in the print form;
            // a preview is shown only when requested.
            SectionDocument rptDoc = this.PreviewPrint(pageSettings, isReduce);

            if (isPreview)
            {
                base.CreatePreviewViewerDocument(rptDoc);
            }
            return rptDoc;
        }

        /// <summary>
        /// 一覧表の印刷を行います。
        /// </summary>
        private void Printout()
        {
            // The base preview step runs before the print info and the print form are set up.
            base.GetPreview();

            // Header text for the printout: the class name and term name, each followed by "／".
            _CurrentSettingValues.PrintTestInfo = this.GetClassName + "／" + this.GetGakkiName + "／";

            using (var frm = new FrmNonePrintRangePage())
            {
                frm.QuatetoCache = _quatetoCache;
                PrintCustomInfo.PdfSaveName = TitleName;
                frm.PrintCustomInfo = PrintCustomInfo;
                frm.PreviewCloseMode = false;                       //プレビュー画面を閉じたらフォームも閉じる

                // The form gets a first document built without page settings or reduction; later
                // requests go through ReportPrintRequest.
                frm.ARDocument = this.PreviewPrint(null, false);

                // Lets the print form ask for a rebuilt document when the user changes settings or
                // previews.
                frm.ReportPrintRequest += new ReportPrintRequest(ReportPrintRequest);
                frm.MyPrintDialog = this._PrintDialog;

                // Blocks until the form closes; the using block then disposes it.
                frm.ShowDialog();
            }

        }
        #endregion

        /// <summary>
        /// 選択中のセルの文字列を置き換えます。
        /// </summary>
        /// <param name="beforeText"></param>
        /// <param name="afterText"></param>
        protected override void OnReplaceTextSetRequest(string beforeText, string afterText)
        {
            bool isSetText = false;
            
            // Replaces text only in the active NAIYO_CUSTOM_ cell, and only when it is not in edit
            // mode, is editable, and the term is not locked.
            if (ugdRight.ActiveCell != null && !ugdRight.ActiveCell.IsInEditMode && ugdRight.ActiveCell.Activation == Activation.AllowEdit && !this._IsDataLock)
            {
                if ((ugdRight.ActiveCell.Column.Key.StartsWith("NAIYO_CUSTOM_")))
                {
                    // A non-empty search replaces every occurrence in the cell, e.g. "赤い赤" with 赤
                    // → 青 becomes "青い青".
                    if (!string.IsNullOrEmpty(beforeText))
                    {
                        if (ugdRight.ActiveCell.Value.ToString().Contains(beforeText))
                        {
                            ugdRight.ActiveCell.SetValue(ugdRight.ActiveCell.Value.ToString().Replace(beforeText, afterText), true);
                            isSetText = true;
                        }
                    }
                    else
                    {
                        // An empty search text fills the cell only when it is empty; cells with
                        // content are left as they are.
                        if (string.IsNullOrEmpty(ugdRight.ActiveCell.Value.ToString()))
                        {
                            ugdRight.ActiveCell.SetValue(afterText, true);
                            isSetText = true;
                        }                    
                    }
                }
            }

            if (!isSetText)
            {
                // The replace window loses top-most status while the message shows, so the message
                // box is not hidden behind it, and gets it back afterwards.
                base.SetTopMostReplaceTextWindow(false);
                ShowInformationMessage(NOT_REPLACE_MESSAGE);
                base.SetTopMostReplaceTextWindow(true);
            }
        }

        /// <summary>
        /// すべて置き換えの場合、全行の入力欄の文字列を置き換えます。
        /// </summary>
        /// <param name="beforeText"></param>
        /// <param name="afterText"></param>
        /// <param name="replaceCount">置換件数</param>
        protected override void OnAllReplaceTextSetRequest(string beforeText, string afterText, ref int replaceCount)
        {
            // Walks every row and every enabled custom column in ORDERNO order. Only editable
            // cells are changed, and nothing is changed when the term is locked.
            foreach (var row in ugdRight.Rows)
            {
                foreach (var tuutiKomoku in _customTypeData.Where(q => q.IS_USE == 1).OrderBy(o => o.ORDERNO).ToList())
                {
                    var gKey = tuutiKomoku.CUSTOM_TYPE_CD.ToString();
                    var colKey = "NAIYO_CUSTOM_" + gKey;

                    if (row.Cells[colKey].Activation == Activation.AllowEdit && !this._IsDataLock)
                    {
                        string value = row.Cells[colKey].Value.ToString();

                        if (!string.IsNullOrEmpty(beforeText) && value.Contains(beforeText))
                        {
                            // Adds the count CountOf returns for beforeText in the value before
                            // replacing it. The total is reported later by ShowAllReplaceResult.
                            replaceCount += value.CountOf(new string[] { beforeText });
                            row.Cells[colKey].SetValue(value.Replace(beforeText, afterText), true);
                        }
                        else if (string.IsNullOrEmpty(beforeText) && string.IsNullOrEmpty(value))
                        {
                            // With an empty search text, each empty cell receives afterText and
                            // counts as one replacement.
                            row.Cells[colKey].SetValue(afterText, true);
                            replaceCount++;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// 置換結果ダイアログを表示します。
        /// </summary>
        /// <param name="replaceCount"></param>
        protected override void ShowAllReplaceResult(int replaceCount)
        {
            // The replace window drops top-most status so the result message is visible, and gets
            // it back afterwards.
            base.SetTopMostReplaceTextWindow(false);

            try
            {
                // Zero gives the "nothing to replace" message; otherwise the count is filled into
                // REPLACE_COUNT_MESSAGE.
                if (replaceCount == 0)
                {
                    base.ShowInformationMessage(NOT_REPLACE_MESSAGE);
                }
                else
                {
                    base.ShowInformationMessage(string.Format(REPLACE_COUNT_MESSAGE, replaceCount));
                }

                base.SetTopMostReplaceTextWindow(true);
            }
            catch (Exception e)
            {
                LoggerWrap.Warning(e.Message, e.StackTrace);
            }
        }

        /// <summary>
        /// 行事文例をを貼り付けます。
        /// </summary>
        /// <param name="customBunreiData"></param>
        protected override void CustomBunreiPasteRequest(string customBunreiData)
        {
            // Pastes a custom sample sentence into the active cell, which must be an editable
            // NAIYO_CUSTOM_ cell outside edit mode.
            UltraGrid grid = this.ugdRight;

            if (CheckIsDataLockOfGakki(true))
            {
                return;
            }

            // A missing or non-NAIYO cell gets an error message. An input cell that fails the
            // other conditions is skipped silently.
            if (ugdRight.ActiveCell != null && ugdRight.ActiveCell.Column.Key.StartsWith("NAIYO"))
            {
                if (!ugdRight.ActiveCell.IsInEditMode && ugdRight.ActiveCell.Activation == Activation.AllowEdit && !this._IsDataLock)
                {
                    if ((ugdRight.ActiveCell.Column.Key.StartsWith("NAIYO_CUSTOM_")))
                    {
                        // Outside edit mode the caret is not read, so the sentence goes in at
                        // position 0.
                        this._OnTuutiBunreiEvent(grid, customBunreiData);                            
                        return;
                    }
                }
            }
            else
            {
                this.ShowNotifyErrorMessage("入力欄を選択してください。");
            }
        }

        /// <summary>
        /// 選択範囲に行事文例を貼り付けます。
        /// </summary>
        /// <param name="customBunreiData"></param>
        protected override void CustomBunreiAllPasteRequest(string customBunreiData)
        {
            // Pastes the sentence into every row of each selected input column, not only into the
            // selected cells.
            if (CheckIsDataLockOfGakki(true))
            {
                return;
            }

            if (ugdRight.ActiveCell != null && ugdRight.ActiveCell.Column.Key.StartsWith("NAIYO"))
            {
                // Works only when the active cell is part of the selection; otherwise nothing
                // happens.
                if (ugdRight.ActiveCell.Selected)
                {
                    // Reduces the selected columns to visible, enabled NAIYO columns through
                    // GetColmunsFilterSelectedCell.
                    List<UltraGridColumn> columns = GetColmunsFilterSelectedCell(GetColumnsSelectedCells(ugdRight));
                    foreach (UltraGridColumn column in columns)
                    {
                        var colKey = column.Key;

                        foreach (var row in ugdRight.Rows)
                        {
                            foreach (var tuutiKomoku in _customTypeData.Where(q => q.IS_USE == 1).ToList().OrderBy(o => o.ORDERNO).ToList())
                            {
                                var gKey = tuutiKomoku.CUSTOM_TYPE_CD.ToString();

                                // Writes only to columns that match an enabled custom item; other
                                // NAIYO columns are skipped.
                                if(colKey.Equals("NAIYO_CUSTOM_" + gKey))
                                {
                                    if (row.Cells["NAIYO_CUSTOM_" + gKey].Activation == Activation.AllowEdit && !this._IsDataLock)
                                    {
                                        // Inserts at position 0 of each editable cell; nothing is
                                        // written while the term is locked.
                                        row.Cells["NAIYO_CUSTOM_" + gKey].SetValue(InsertContentToText(0, row.Cells["NAIYO_CUSTOM_" + gKey].Value.ToString(), customBunreiData), true);
                                    }
                                }
                            };
                        }
                    }
                }
            }
            else
            {
                this.ShowNotifyErrorMessage("入力欄を選択してください。");
            }
        }

        /// <summary>
        /// セルのコンテキストメニューのアイテムをクリック
        /// ※ 選択範囲へ通知文例貼り付けを使用する場合、関数のオーバーライドが必要
        /// </summary>
        /// <param name="sender">イベント発生コントローラ</param>
        /// <param name="e">イベント引数</param>
        protected override void ContexMenuOfGrid_ItemClicked(object sender, ToolStripItemClickedEventArgs e)
        {
            try
            {
                // Dispatches on the item names registered in InitializeRightNavi ("copy", "past",
                // "del"); any other name does nothing.
                if (ActiveGrid == null) return;
                UltraGrid grid = this.ActiveGrid;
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
            catch (Exception ex)
            {
                LoggerWrap.Warning(ex.Message, ex.StackTrace);
            }
            finally
            {
                // The menu is hidden even when the action throws.
                this.GridContextMenuStrip.Hide();
            }
        }

        /// <summary>
        /// カラムコレクションから複数選択されたセルに該当するカラムのみを抽出
        /// </summary>
        /// <param name="colms"></param>
        /// <returns></returns>
        protected override List<UltraGridColumn> GetColmunsFilterSelectedCell(List<UltraGridColumn> colms)
        {
            // Keeps columns that are visible, start with "NAIYO", and are not disabled; range
            // operations and the bulk sample paste use only these.
            return (from q in colms where !q.Hidden && q.Key.StartsWith("NAIYO") && q.CellActivation != Activation.Disabled select q).ToList();
        }


        /// <summary>
        /// グリッドのセルに貼り付けます
        /// </summary>
        /// <param name="grid">対象グリッド</param>
        /// <param name="row">行</param>
        /// <param name="column">列</param>
        /// <param name="value">貼り付け値</param>
        protected override void SetCellPastData(UltraGrid grid, int row, UltraGridColumn column, string value)
        {
            // Called once per target cell by the range paste; cells that are not editable are
            // skipped without a message.
            var key = column.Key;
            var cell = grid.Rows[row].Cells[key];
            //グリッドのセルが編集可能か
            if (cell.Activation != Activation.AllowEdit)
            {
                return;
            }

            //コピー貼り付け以外は、有効入力チェック
            bool isColmunSelected = base.IsColumnsSelectedCells(grid, false);
            // The length check with its message runs only when whole columns are not selected. The
            // value is written afterwards in any case.
            if (!isColmunSelected)
            {
                _IsEffectiveGridActiveValue(cell, value, true);
            }
            // Written through SetValue with true, so the paste can be undone.
            cell.SetValue(value, true);
        }
    }
}
