/*
 * Shows and edits the special-activity record for one class as two side-by-side Infragistics
 * grids: a left grid of attendance numbers and names, and a right grid of per-item text columns
 * ("NAIYO_") and grade columns ("HYOKA_"). The right grid's columns come from item settings read
 * from XML. Navigation events drive the loading sequence: InitializeControl sets _xmlPath and
 * _customConfigXML, InitializeLoadData loads settings, items and length limits, SetupGrid builds
 * the columns, and LoadGridData binds a DataTable. Edits flow through the binding into that table,
 * which SaveData writes inside a TransactionScope. Printing builds a separate all-children table
 * and turns it into an ActiveReports document.
 */
#region


using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Diagnostics.CodeAnalysis;
using System.Drawing;
using System.Drawing.Printing;
using System.Linq;
using System.Transactions;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Forms;
using System.Xml.Linq;
using GrapeCity.ActiveReports.Document;
using quateto.Common.Controls.Main;
using quateto.Common.Controls.Main.Navi;
using quateto.Common.Forms;
using quateto.Common.Misc;
using quateto.Settei.Logics;
using quateto.TsuchihyoInput.Controls.Main.Navi;
using quateto.TsuchihyoInput.Logics;
using quateto.TsuchihyoInput.Reports;
using zaltaZo;
using zaltaZo.Base.Extensions;
using zaltaZo.Common.Utils;
using zaltaZo.Data.Constants;
using zaltaZo.Data.Entities;
using zaltaZo.Data.Enums;
using zaltaZo.Data.Models;
using zaltaZo.Settei.Logics;
using Infragistics.Win;
using Infragistics.Win.UltraWinGrid;
using Color = System.Drawing.Color;
using PrintDialog = System.Windows.Forms.PrintDialog;
using TextAlignment = Infragistics.Win.TextAlignment;
using UserControl = System.Windows.Forms.UserControl;


#endregion


namespace quateto.TsuchihyoInput.Controls.Main.Sub
{
    /// <summary>
    ///     要録／特別活動の記録
    /// </summary>
    public class HyokaTokubetuKatudoYouroku : SubHasGridBase
    {
        #region definition

        #region clone definition

        private const string ___TITLE = "特別活動の記録(要録)";
        private const int ___TEST_OTHER_CD = 1;

        /// <summary>
        ///     インデックス区切り文字
        /// </summary>
        private const char ___INDEX_DELIMITER = '_';

        /// <summary>
        /// Page logic used for column building, data retrieval, data-lock checks, saving and the
        /// per-column input-length settings.
        /// </summary>
        private HyokaTokubetuKatudoYourokuLogic _logic = new HyokaTokubetuKatudoYourokuLogic(BLCLSID.HyokaTokubetuKatudoYourokuLogic);

        /// <summary>
        /// Reads the item-setting XML and yields the custom item list, which decides which NAIYO_
        /// and HYOKA_ columns the right grid gets.
        /// </summary>
        private SetteiTokubetuKatudoTypeLogic _tokubetuKatudoTypeLogic = new SetteiTokubetuKatudoTypeLogic(BLCLSID.SetteiTokubetuKatudoTypeLogic);

        /// <summary>
        /// Supplies the grading criteria loaded in InitializeLoadData and rewrites HYOKA values on
        /// the right grid when a recalculation is confirmed.
        /// </summary>
        private SetteiAutoYourokuHyokaLogic _autoYourokuHyokaLogic = new SetteiAutoYourokuHyokaLogic(BLCLSID.SetteiAutoYourokuHyokaLogic);

        /// <summary>
        ///     左グリッドの初期幅
        /// </summary>
        private const int ___LEFT_GRID_WIDTH = 152;

        /// <summary>
        /// Assigned only by the two-argument constructor; the parameterless constructor leaves it
        /// and _leftNavi unassigned, so the initialization and event methods need an instance built
        /// with both navis.
        /// </summary>
        private RightNaviHyoka _rightNavi;

        /// <summary>
        ///     グリッドの初期位置(左)
        /// </summary>
        private const int ___GRID_LEFT_POSITION = 4;

        /// <summary>
        ///     グリッドの初期位置(上)
        /// </summary>
        private const int ___GRID_TOP_POSITION = 0;

        /// <summary>
        ///     左右グリッドの間の空間オフセット　（隙間を埋める調整値）
        /// </summary>
        private const int ___LEFT_RIGHT_SPACE_OFFSET = -2;

        /// <summary>
        ///     グリッドの右余白オフセット値
        /// </summary>
        private const int ___RIGHT_SPACE_OFFSET = 4;

        /// <summary>
        ///     グリッドの下余白オフセット値
        /// </summary>
        private const int ___BOTTOM_SPACE_OFFSET = 1;

        // 基底クラスから派生クラスをコールする場合の、ページ種（テスト種別）
        private const int ___TASSEI_TEST_TYPE = 22;

        // 入力可能最大文字数（全角：60 x 2)
        private const int ___INPUT_MAX_LENGTH = 120;

        // 今年度設定の取得
        private List<JidoSidoTuutiData> _jidoSidoTuutiData;

        // 入力対象項目の取得
        private List<UserCustomKomokuData> _tokubetuKatudoTypeData;

        // データソース：グリッド（右）に設定
        private DataTable _dtTokubetuKatudoGridData;
        /// <summary>
        /// Built by PrintLoadData with isJidoAll set to true, whereas the on-screen table uses
        /// false; PreviewPrint filters it by child or attendance range, so it must be built before
        /// any print request.
        /// </summary>
        private DataTable _dtTokubetuKatudoGridDataForPrint;

        // 要録の評価基準
        private List<AutoYourokuHyokaData> _yourokuHyokaKijyunData = null;

        #endregion

        /// <summary>
        ///     Validateデータ
        /// </summary>
        private List<ValidateData> _validateData;

        /// <summary>
        ///     帳票カスタム設定XML
        /// </summary>
        private XElement _customConfigXML = null;

        /// <summary>
        /// Set in InitializeControl and read by InitializeLoadData, so InitializeControl has to run
        /// first or GetSettingXML receives null.
        /// </summary>
        private string _xmlPath;
        /// <summary>
        /// Setting XML loaded from _xmlPath and passed to GetCustomTypeDataXML to produce
        /// _tokubetuKatudoTypeData.
        /// </summary>
        private XElement _xelmSettei;

        #endregion

        #region コンストラクタ

        /// <summary>
        /// Stores both navis, creates the context menu and print dialog, and attaches every grid
        /// handler; two handlers go on DoubleClickCell and run in subscription order,
        /// ugd_DoubleClickCell before DoDoubleClickCell_EnterEditMode.
        /// </summary>
        public HyokaTokubetuKatudoYouroku(LeftNavi uctlLeftNavi, RightNaviHyoka uctlRightNavi)
        {
            // Applies the designer appearance settings to both grids before any handler below is
            // attached to them.
            InitializeComponent();

            //<------ Cacheの取得モードを変更する場合 ------>
            _useCacheModeType = CACHE_MODE_TYPE.TSUCHIHYO;
            //<------ Cacheの取得モードを変更する場合 ------>

            IsUnderDevelopmentFunc = false;
            // This title is shown by UpdateTitle and reused as the PDF save name in Printout.
            this.TitleName = "特別活動の記録（要録）";

            // メインコントローラからインスタンスを取得し、公開変数で参照を保持する

            _leftNavi = uctlLeftNavi;
            _rightNavi = uctlRightNavi;

            // Same page code as the "506" string passed to GetYourokuReportSettingXML in
            // InitializeControl; keep the two in step if either changes.
            _rightNavi.subPageCode = 506;
            base.SetIsUsePastMultiLineMode(true);

            // Empty here; InitializeRightNavi fills it through CreateContexMenuOfGrid, and
            // ContexMenuOfGrid_ItemClicked hides it after every click.
            GridContextMenuStrip = new ContextMenuStrip();
            // The same dialog instance is handed to every FrmPrintPage that Printout opens.
            _PrintDialog = new PrintDialog();

            // 自作ハンドラをニュースロットへ登録する

            Resize          += OnResize;
            LeftNaviChanged += OnLeftNaviChanged;
            RightNaviChanged += OnRightNaviChanged; // 右ナビからの汎用イベントハンドラ
            UpdateData += OnUpdateData;

            ugdLeft.AfterRowRegionScroll +=  ugdLeft_AfterRowRegionScroll;
            ugdLeft.AfterCellActivate += ugdLeft_AfterCellActivate;

            ugdRight.AfterRowRegionScroll += ugdRight_AfterRowRegionScroll;
            // KeyPress handles Enter and grade letters, KeyDown handles Ctrl+C, Ctrl+V and Delete
            // plus entering edit mode; both fire for one key stroke.
            ugdRight.KeyPress            += ugd_KeyPress;
            ugdRight.KeyDown             += ugd_KeyDown;
            ugdRight.InitializeRow       += ugdRight_InitializeRow;
            ugdRight.Enter               += ugdRight_Enter;
            // Sets IsEdit, which Validate, OnUpdateData and the print path read before deciding
            // whether to offer saving.
            ugdRight.AfterCellUpdate     += ugdRight_AfterCellUpdate;
            ugdRight.DoubleClickCell     += ugd_DoubleClickCell;
            // Re-checks the text length on every edit of a NAIYO_ cell, so an over-limit message
            // can appear while typing.
            ugdRight.CellChange          += ugdRight_CellChange;
            // The Before-activate and Before-deactivate pair highlight and un-highlight the
            // matching header and left-grid row of the active cell.
            ugdRight.BeforeCellActivate     += ugdRight_BeforeCellActivate;
            ugdRight.BeforeCellDeactivate      += ugdRight_BeforeCellDeactivate;
            ugdRight.MouseDown           += DoMouseDown_ContextMenuStrip;

            // Runs after ugd_DoubleClickCell, so a grade cycled there is already written when this
            // handler enters edit mode.
            ugdRight.DoubleClickCell     += DoDoubleClickCell_EnterEditMode;


        }

        /// <summary>
        /// Leaves every field at its initializer and neither calls InitializeComponent nor attaches
        /// any handler.
        /// </summary>
        public HyokaTokubetuKatudoYouroku()
        {
        }

        #endregion

        #region override

        #region SubBase

        /// <summary>
        ///     Pnlの初期化
        /// </summary>
        public override void InitializeControl()
        {
            // Failures are logged and shown but not rethrown, so _xmlPath or _customConfigXML can
            // stay null for the steps that follow.
            try
            {
                //新テストのXMLパス
                _xmlPath = _tokubetuKatudoTypeLogic.GetXMLPathOfYourokuHyokaItemSetting( "setting_tokubetu_katudotype_youroku.xml" );

                pnlSubControl.Visible = false;
                // Docking is turned off because SetupGrid and OnResize place both grids by
                // explicit coordinates.
                ugdRight.Dock         = ugdLeft.Dock = DockStyle.None;

                InterruptMode = false;
                // IsChecked is a nullable bool, so an unchecked or null first radio button gives
                // 2; _MoveCursor passes this value to GetNextMoveCell.
                _CurrentSettingValues.CursorMove = _rightNavi.rbtnMoveCursor_1.IsChecked == true ? 1 : 2;
                // The base refresh runs before BunreiUserType is set, so the value assigned on the
                // next line is the one in effect afterwards.
                base.SetCurrentSettingValues();
                _CurrentSettingValues.BunreiUserType = BUNREI_USE_TYPE.TOKUBETU_KATUDO;

                // Items 1 and 5 select which parts MakeTitleInfo builds; OnLeftNaviChanged reuses
                // this array to rebuild the title after each navigation.
                _TitleInfoItems    = new int[] { 1, 5 };
                // Same value as ___TEST_OTHER_CD.
                _CurrentSettingValues.TestOtherCd = 1;
                UpdateTitle( this.TitleName, base.MakeTitleInfo(_TitleInfoItems ) );


                // The lock list is derived from the current DataLock setting and only drives the
                // lock symbol shown in the header.
                UpdateDataLockSymbol( _logic.GetDataLockList( _CurrentSettingValues.DataLock ) );

                // InitializeLoadData needs this XML for the length limits, SetupGrid needs it for
                // both column builders, and PreviewPrint hands it to the report.
                _customConfigXML   = _logic.GetYourokuReportSettingXML( "506", _CurrentSettingValues );
            }
            catch( Exception exp )
            {
                LoggerWrap.Error( exp.Message, exp.StackTrace );
                base.ShowExceptionMessage( exp );
            }
        }

        /// <summary>
        ///     左ナビゲータの初期化
        /// </summary>
        public override void InitializeLeftNavi()
        {
            // The whole setup is skipped when IsUnderDevelopmentFunc is true; the two-argument
            // constructor sets it to false.
            if( !IsUnderDevelopmentFunc )
            {
                // suspendMode brackets the visibility changes, and ResetGakunenOfCurrentClass is
                // called only after it is released again.
                _leftNavi.suspendMode = true;

                //左のメニューエリアの設定
                _leftNavi.HideTangenListBox               = true;
                // Only the class and child lists stay visible; grade, subject, term and unit lists
                // are collapsed.
                _leftNavi.grdGakunen.Visibility          = System.Windows.Visibility.Collapsed;
                _leftNavi.grdClass.Visibility            = Visibility.Visible;
                _leftNavi.grdKyoka.Visibility            = System.Windows.Visibility.Collapsed;
                _leftNavi.grdGakki.Visibility = System.Windows.Visibility.Collapsed;
                _leftNavi.grdTangen.Visibility           = System.Windows.Visibility.Collapsed;
                _leftNavi.grdJido.Visibility             = Visibility.Visible;

                _leftNavi.EnableKyokaListBox();
                // The annual/term list is enabled even though grdGakki itself is collapsed above.
                _leftNavi.HasNenkanGakkiListBox( true );

                _leftNavi.suspendMode = false;
                _leftNavi.ResetGakunenOfCurrentClass();
            }
        }

        /// <summary>
        ///     右ナビゲータの初期化
        /// </summary>
        public override void InitializeRightNavi()
        {
            // Same suspendMode bracketing as the left navi; InitializeRightNavi resets the panel
            // first, and the visibilities below override that reset.
            _rightNavi.suspendMode = true;
            _rightNavi.InitializeRightNavi();

            //通知表設定表示
            _rightNavi.fncSave.Visibility               = System.Windows.Visibility.Visible;
            _rightNavi.fncPrint.Visibility              = System.Windows.Visibility.Visible;
            _rightNavi.fncReturn.Visibility             = System.Windows.Visibility.Collapsed;
            _rightNavi.fncInputType.Visibility          = System.Windows.Visibility.Visible;
            _rightNavi.fncReadBunrei.Visibility         = System.Windows.Visibility.Visible;
            _rightNavi.fncAddBunreiAll.Visibility       = System.Windows.Visibility.Collapsed;
            _rightNavi.fncAddBunreiSelect.Visibility    = System.Windows.Visibility.Collapsed;
            _rightNavi.fncOutputExcel.Visibility        = System.Windows.Visibility.Visible;
            _rightNavi.fncSetteiKomoku.Visibility       = System.Windows.Visibility.Collapsed;
            _rightNavi.fncSettei.Visibility             = System.Windows.Visibility.Collapsed;
            _rightNavi.fncSetteiYourokuHyoka.Visibility = System.Windows.Visibility.Visible;
            _rightNavi.fncGridControl.Visibility        = System.Windows.Visibility.Visible;
            _rightNavi.btnCopyData.Visibility           = System.Windows.Visibility.Visible;
            _rightNavi.btnClearData.Visibility          = System.Windows.Visibility.Visible;
            _rightNavi.btnFromEmpty.Visibility          = System.Windows.Visibility.Visible;
            _rightNavi.btnSmallPastData.Visibility      = System.Windows.Visibility.Collapsed;

            // The value 22 is cast into the settings-page enum.
            _rightNavi.SetSetteiPage = (SETTEI_PAGE_CD) ___TASSEI_TEST_TYPE; // 基底クラスから派生クラスをコールする場合に必要

            // InterruptMode is forced to false in InitializeControl, so the return button appears
            // only if it is true by the time this method runs.
            if( InterruptMode )
            {
                _rightNavi.fncReturn.Visibility = System.Windows.Visibility.Visible;
            }

            // Only input types 1 and 2 get labels; type 3 is the one selected.
            _rightNavi.rbtnInputType_1.Content  = "個人別";
            _rightNavi.rbtnInputType_2.Content  = "一覧表";
            _rightNavi.rbtnInputType_3.IsChecked = true;
            // The three edit buttons are relabelled copy, paste and undo.
            _rightNavi.btnCopyData.Content      = "コピー";
            _rightNavi.btnClearData.Content     = "貼り付け";
            _rightNavi.btnFromEmpty.Content     = "元に戻す";

            _rightNavi.suspendMode = false;

            // 慣習対応：グリッドのコンテキストメニュー生成　（コピー・貼付時の呼び出し：base.CopyGridDataOfTopLeft, base.PastGridDataOfTopLeft, base.DeleteGridDataOfTopLeft）
            var items = new[]
                {
                    new ContextMenuItems() { NAME = "copy", TEXT = "コピー", IS_USE = true },
                    new ContextMenuItems() { NAME = "past", TEXT = "貼り付け", IS_USE = true },
                    new ContextMenuItems() { NAME = "del", TEXT = "削除", IS_USE = true },
                };
            // The NAME values "copy", "past" and "del" must equal the case labels in
            // ContexMenuOfGrid_ItemClicked; renaming one leaves its menu item doing nothing.
            CreateContexMenuOfGrid( items.ToList() );
        }

        /// <summary>
        ///     Pnlの初期化
        /// </summary>
        public override void InitialaizeClassControl()
        {
            // The base. prefix runs the base implementations directly rather than this class's
            // overrides, so _xmlPath and _customConfigXML are not refreshed by this path.
            try
            {
                base.InitializeControl(); // 基底メソッドを呼び出す
                base.InitializeLeftNavi();
                base.InitializeRightNavi();
            }
            catch( Exception exp )
            {
                LoggerWrap.Error( exp.Message, exp.StackTrace );
                base.ShowExceptionMessage( exp );
            }
        }

        /// <summary>
        /// Pnlの初期化
        /// </summary>
        public override void InitialaizeReturnControl()
        {
            // Calls the base left-navi setup, bypassing this class's override.
            base.InitializeLeftNavi();
            SetCurrentSettingValues();

            // The order matters: SetupGrid reads _tokubetuKatudoTypeData and _customConfigXML, so
            // InitializeLoadData must fill them first, and data is loaded only after the columns
            // exist.
            InitializeLoadData();
            PreLoadData();
            SetupGrid();
            LoadData();

            // All three conditions short-circuit in order, so the confirmation prompt appears only
            // when auto grading is on and the cache's ClassObjectName equals
            // "SetteiAutoYourokuHyoka".
            if (_CurrentSettingValues.IsAutoYourokuHyoka
                && this._quatetoCache.ClassObjectName == "SetteiAutoYourokuHyoka"
                && ShowYesNoMessage("すべての要録の評価を自動計算しますが、" + Environment.NewLine + "よろしいでしょうか？"))
            {
                // The grid is loaded a second time before the recalculation writes grades into
                // ugdRight.
                LoadData();

                _autoYourokuHyokaLogic.SetAutoReCalcOfYourokuHyokaValue( ugdRight, this._tokubetuKatudoTypeData, _yourokuHyokaKijyunData, _CurrentSettingValues );
            }

        }

        #endregion

        #region SubContentBase

        /// <summary>
        ///     データの初期ロード
        /// </summary>
        protected override void InitializeLoadData()
        {

            // Errors are logged and shown but not rethrown; any field not reached keeps its
            // previous value.
            try
            {

                //新テストのXMLパス
                _xelmSettei             = _tokubetuKatudoTypeLogic.GetSettingXML( _xmlPath );

                // The cache accessor is passed as a method group (a delegate), not called here;
                // SaveData rebuilds this list the same way after a successful save.
                _jidoSidoTuutiData     = _logic.GetJidoSidoTuutiData( GetCacheOfTokubetuKatudoData, _CurrentSettingValues );
                // These criteria are what SetAutoReCalcOfYourokuHyokaValue grades against in both
                // the return path and the recalculate command.
                _yourokuHyokaKijyunData     = _autoYourokuHyokaLogic.GetAutoYourokuHyokaKijyunData( base.GetCacheOfYourokuHyokakijyunData, _CurrentSettingValues );

                // initFlag is false, and the default type list is passed alongside the XML to
                // GetCustomTypeDataXML.
                _tokubetuKatudoTypeData = _tokubetuKatudoTypeLogic.GetCustomTypeDataXML( _xelmSettei, _tokubetuKatudoTypeLogic.GetDefaultCustomTypeDataTypeList(), _CurrentSettingValues, initFlag: false );

                // Built from the report XML and the item list; _IsEffectiveGridActiveValue looks
                // entries up by keys of the form NAIYO_KANTEN_<n>.
                _validateData = _logic.GetValidateInputLength( _customConfigXML, _tokubetuKatudoTypeData );
            }
            catch( Exception exp )
            {
                LoggerWrap.Error( exp.Message, exp.StackTrace );
                base.ShowExceptionMessage( exp );
            }
        }

        /// <summary>
        ///     初期ロードの前セットアップ
        ///     InitialLoadDataの後、SetupGridの前処理
        /// </summary>
        protected override void PreLoadData()
        {
        }

        /// <summary>
        ///     Grid初期化のセットアップ
        ///     グリッドのサイズは固定するためここではサイズをセットしない
        /// </summary>
        protected void InitializeGridData()
        {
        }

        /// <summary>
        ///     グリッドのセットアップ
        /// </summary>
        protected override UltraGrid[] FormGrids
        {
            // A new array is built on each access, always in the order left grid first and right
            // grid second.
            get { return new UltraGrid[] { ugdLeft, ugdRight }; }
        }

        /// <summary>
        ///     グリッドのセットアップ
        /// </summary>
        protected override void SetupGrid()
        {
            // The base setup runs first; the clearing and column building below then act on the
            // result.
            base.SetupGrid();

            #region ClearGrid

            // Both bindings are dropped before the columns are rebuilt; LoadGridData rebinds them.
            ugdLeft.DataSource  = null;
            ugdRight.DataSource = null;

            //詳細設定表示の切り替え
            _rightNavi.dispIsAutoCalc.Visibility = _CurrentSettingValues.IsAutoYourokuHyoka ? System.Windows.Visibility.Visible : System.Windows.Visibility.Collapsed;

            #endregion

            #region グリッド設定

            // グリッドの行列数（レイアウト）を動的に設定する
            _logic.SetScaleOfGrid( _CurrentSettingValues );

            #region 左グリッド

            // Each grid uses only band 0, laid out column by column.
            var band = ugdLeft.DisplayLayout.Bands[ 0 ];
            band.RowLayoutStyle = RowLayoutStyle.ColumnLayout;
            
            // Left columns depend only on the report XML, not on the item list.
            _logic.AddDataColumnLeft( band, null, false, false, this._customConfigXML );

            // ここで画面幅を取得しておく りサイズするとき用
            _ugdLefWidth = band.CardWidthResolved + 2;

            ugdLeft.DisplayLayout.Scrollbars                   = Scrollbars.None;
            // With no scrollbar of its own, the left grid shows empty rows so its area stays
            // filled when there are few rows.
            ugdLeft.DisplayLayout.EmptyRowSettings.ShowEmptyRows = true;

            ugdLeft.Left   = ___GRID_LEFT_POSITION;
            ugdLeft.Top    = ___GRID_TOP_POSITION;
            // Height is the panel height minus the absolute bottom offset, so 1 pixel shorter than
            // the panel.
            ugdLeft.Height = this.pnlSubBody.Height - System.Math.Abs( ___BOTTOM_SPACE_OFFSET );
            // _ugdLefWidth is taken from band.CardWidthResolved plus 2 after the columns are
            // added; OnResize reuses it, so the left grid keeps its column-derived width while the
            // right grid absorbs every resize.
            ugdLeft.Width  = this._ugdLefWidth;

            ugdLeft.DisplayLayout.Override.ActiveAppearancesEnabled = DefaultableBoolean.True;
            // Active-row colours for the left grid; ugdRight_BeforeCellActivate switches these
            // appearances off while the right grid has focus.
            ugdLeft.DisplayLayout.Override.ActiveRowAppearance.BackColor = Constants.INPUT_SENTAKU_BACKCOLOR; //Active表示時の背景色
            ugdLeft.DisplayLayout.Override.ActiveRowAppearance.ForeColor = Constants.INPUT_SENTAKU_ROW_CHARACTER; //文字色

            #endregion

            #region 右グリッド

            // The band variable is reused for the right grid's band 0.
            band = ugdRight.DisplayLayout.Bands[ 0 ];

            band.RowLayoutStyle = RowLayoutStyle.ColumnLayout;
            // Columns come from the item list and the report XML, so InitializeLoadData must have
            // filled _tokubetuKatudoTypeData first.
            _logic.AddDataColumnRight( band, null, false, false, this._tokubetuKatudoTypeData, this._customConfigXML );

            ugdRight.DisplayLayout.Override.TipStyleCell = TipStyle.Hide;

            ugdRight.Top    =  this.ugdLeft.Top;
            // Left edge = 4 + left width + (-2); with a left width of 150 the right grid starts at
            // 152, overlapping the gap by 2 pixels.
            ugdRight.Left   = ___GRID_LEFT_POSITION + this.ugdLeft.Width + ___LEFT_RIGHT_SPACE_OFFSET; // 左右のグリッドの間の空間を詰める
            // Width = panel width - (left width + 4 - 2) - 4; with a panel of 800 and a left width
            // of 150 this gives 800 - 152 - 4 = 644, so the right edge sits at 796, mirroring the
            // 4-pixel left margin.
            ugdRight.Width  = base.pnlSubBody.Width - (this.ugdLeft.Width + ___GRID_LEFT_POSITION + ___LEFT_RIGHT_SPACE_OFFSET) - ___GRID_LEFT_POSITION;
            ugdRight.Height = this.ugdLeft.Height;

            ugdRight.DisplayLayout.Override.ActiveAppearancesEnabled     = DefaultableBoolean.True;
            ugdRight.DisplayLayout.Override.ActiveRowAppearance.BackColor = Constants.INPUT_SENTAKU_BACKCOLOR; //Active表示時の背景色
            ugdRight.DisplayLayout.Override.ActiveRowAppearance.ForeColor = Constants.INPUT_SENTAKU_ROW_CHARACTER; //文字色

            // 標準グリッドモード：グリッド表示時のActiveCell色は未選択時と同色相、AciveRow色は選択Cellでのみ行全体に選択行色を指定する
            SetupDisplayLayoutCellSelectMode( ugdRight, CellClickAction.CellSelect, SelectType.Extended );

            #endregion

            #endregion
        }

        /// <summary>
        ///     グリッドのデータロード
        /// </summary>
        /// <returns>グリッドのデータロード結果</returns>
        protected override bool LoadGridData()
        {

            // Any failure is wrapped in an ApplicationException and rethrown, unlike the other
            // loaders; otherwise the method always returns true.
            try
            {
                //--------------------
                // 左グリッド

                ugdLeft.DataSource = new BindingSource( _logic.GetGakkiListData( _CurrentSettingValues ), null );

                //--------------------
                // 右グリッド

                _dtTokubetuKatudoGridData = _logic.CreateTokubetuKatudoGridData(
                    this._jidoSidoTuutiData, this._tokubetuKatudoTypeData,
                    base.GetCacheOfJidoData, this._CurrentSettingValues, isJidoAll: false );

                // Through the BindingSource, grid edits land in _dtTokubetuKatudoGridData, which
                // is the table SaveData hands to SetTokubetuKatudoData.
                ugdRight.DataSource = new BindingSource( _dtTokubetuKatudoGridData, null );

                // 右グリッドに表示されている文中の単語を、ハイフネーションにより改行位置調整
                this.SetGridHyphenation( this.ugdRight );

            }
            catch( Exception exp )
            {
                LoggerWrap.Error( exp.Message, exp.StackTrace );
                throw new ApplicationException( "特別活動の記録グリッドデータの初期化に失敗しました。", exp );
            }

            return true;
        }


        /// <summary>
        /// Rebuilt on every print from _jidoSidoTuutiData rather than from the bound grid table, so
        /// it holds the last loaded or saved values; SaveData refreshes _jidoSidoTuutiData after a
        /// successful save.
        /// </summary>
        private void PrintLoadData()
        {
            _dtTokubetuKatudoGridDataForPrint = _logic.CreateTokubetuKatudoGridData(
                this._jidoSidoTuutiData, this._tokubetuKatudoTypeData,
                base.GetCacheOfJidoData, this._CurrentSettingValues, isJidoAll: true );
        }



        /// <summary>
        ///     グリッドのデータ保存処理
        /// </summary>
        protected override bool SaveData()
        {
            // The parameterless overload always passes true.
            return SaveData( true );
        }

        /// <summary>
        ///     データ保存
        /// </summary>
        /// <returns>データ保存結果</returns>
        protected override bool SaveData( bool messageDisp )
        {
            // Stays false unless SetTokubetuKatudoData reports success, so a failed status or any
            // exception returns false.
            var isSucessfulSave = false;
            try
            {
                // The base pre-save runs first, then PreSave forces any cell still in edit mode to
                // commit into the bound table before it is written.
                base.PreSaveData();

                this.PreSave();

                // If the success branch is not reached, the scope is disposed without being
                // committed through base.doCommit, so the work done under it is not kept.
                using( var scope = new TransactionScope() )
                {
                    // The connection is opened after the scope is created; the finally block
                    // disconnects it on every path.
                    _dcOfTsuchi.Connect( isParallel: false );

                    var resultStatus = this._logic.SetTokubetuKatudoData( this._dcOfTsuchi, this._dtTokubetuKatudoGridData, this._CurrentSettingValues );
                    if( resultStatus == ResultEnumStatus.ProcessingSuccess )
                    {
                        // The commit happens before _ValidateSaveData, so validation here no
                        // longer blocks saving; it only decides which message is shown.
                        base.doCommit( scope, false );
                        var outMsg = string.Empty;
                        // With isShowMsg false the check collects the first failure's message
                        // instead of showing it; on success a plain notice is shown, otherwise
                        // that message is prefixed with the success text.
                        if( _ValidateSaveData( false, ref outMsg ) )
                            base.ShowNotifyInformationMessage( "正常に登録しました" );
                        else
                        {
                            // If validation fails without producing a message, no notice is shown
                            // at all.
                            if( !string.IsNullOrEmpty( outMsg ) )
                            {
                                outMsg = string.Format( "正常に登録しました。\r\n{0}", outMsg );
                                base.ShowNotifyInformationMessage( outMsg );
                            }
                        }

                        isSucessfulSave = true;
                        // This overwrites the value _ValidateSaveData stored in its finally block,
                        // so after a successful save IsValidate is true even when a cell exceeded
                        // its limit.
                        _quatetoCache.IsValidate = true;
                    }
                    else if( !string.IsNullOrEmpty( resultStatus.Message ) )
                        base.ShowNotifyErrorMessage( resultStatus.Message );

                } // using( var scope = new TransactionScope() )

                // After the commit, the class's cached data is re-read and _jidoSidoTuutiData is
                // rebuilt from that cache, so later print tables reflect what was saved.
                if( isSucessfulSave )
                {
                    var classCd = this._CurrentSettingValues.ClassCd;
                    _quatetoCache.AppRecodeData.TokubetuKatudoData = this._logic.GetCaheDataByClassOfTokubetuKatudo(
                        this._dcOfTsuchi, classCd );

                    this._jidoSidoTuutiData = this._logic.GetJidoSidoTuutiData( this.GetCacheOfTokubetuKatudoData,
                        this._CurrentSettingValues );
                }

            } // try
            catch( Exception exp )
            {
                // Exceptions are logged as warnings and shown to the user, and the method returns
                // false.
                LoggerWrap.Warning( exp.Message, exp.StackTrace );
                base.ShowExceptionMessage( exp );
            }
            finally
            {
                // Runs on every path, including exceptions raised before Connect was reached.
                _dcOfTsuchi.DisConnect();
            }

            return isSucessfulSave;
        }

        /// <summary>
        ///     登録前処理
        /// </summary>
        public void PreSave()
        {
            // Clearing the active cells makes the grids leave edit mode so pending text reaches
            // the data source; failures here are only logged.
            try
            {
                //エディットモードのままだと更新されないので行とセルを抜けて更新させる
                this.ugdLeft.ActiveCell  = null;
                this.ugdRight.ActiveCell = null;
                this.ugdRight.Selected.Cells.Clear();
            }
            catch( Exception exp )
            {
                LoggerWrap.Warning( exp.Message, exp.StackTrace );
            }

        }

        /// <summary>
        ///     入力チェック
        /// </summary>
        public override bool Validate()
        {
            // Always returns true or rethrows; the outcome is carried by _quatetoCache.IsValidate
            // and IsEdit instead.
            try
            {
                if( this.IsEdit )
                {
                    //通知文例ポップアップを閉じる
                    CloseTuutiBunreiWindow();

                    // Accepting saves without the success notice of the overload; a failed save
                    // marks IsValidate false.
                    if( this.ShowYesNoMessage( "データが変更されております。保存しますか？" ) )
                    {
                        if( !SaveData( false ) )
                            _quatetoCache.IsValidate = false;
                    }
                    else
                    {
                        // Declining keeps the edited values in the grid but clears IsEdit and
                        // marks the page valid.
                        _quatetoCache.IsValidate = true;
                        IsEdit                    = false;
                    }
                }

                return true;
            }
            catch( Exception exp )
            {
                LoggerWrap.Error( exp.Message, exp.StackTrace );
                throw;
            }
        }

        /// <summary>
        /// Shows any failure message directly to the user.
        /// </summary>
        private bool _ValidateSaveData()
        {
            var outMsg = string.Empty;
            return _ValidateSaveData( true, ref outMsg );
        }

        /// <summary>
        /// Checks row by row: for each item with IS_USE 1, in ORDERNO order, it checks the column
        /// NAIYO_&lt;CUSTOM_TYPE_CD&gt;, then NAIYO_99; items with codes 1 and 2 mean NAIYO_1,
        /// NAIYO_2, then NAIYO_99. It stops at the first failure.
        /// </summary>
        private bool _ValidateSaveData( bool isShowMsg, ref string outMsg )
        {
            var isValidate = true;

            try
            {
                var grid = ugdRight;

                var indexCols  = new List<int>();

                // 表示対象項目の取得
                var customConfigItems = this._tokubetuKatudoTypeData
                    .Where( q => q.IS_USE == 1 )
                    .OrderBy( o => o.ORDERNO )
                    .ToList();

                foreach( UltraGridRow row in grid.Rows )
                {
                    UltraGridCell cell;

                    foreach( var customConfigItem in customConfigItems )
                    {
                        var colIndex = customConfigItem.CUSTOM_TYPE_CD.ToString();

                        // A missing column or any other exception ends in the wrapped
                        // ApplicationException below.
                        cell = row.Cells[ "NAIYO_" + colIndex ];

                        // Value is read through ToString, so a DBNull value is checked as an empty
                        // string.
                        if( !_IsEffectiveGridActiveValue( cell, cell.Value.ToString(), isShowMsg, ref outMsg ) )
                        {
                            if( !cell.Column.Hidden )
                            {
                                // EnterEditMode acts on the active cell; a length failure has
                                // already activated this cell inside _IsEffectiveGridActiveValue,
                                // so the user lands on the failing cell with its text selected.
                                grid.PerformAction( UltraGridAction.EnterEditMode );
                                cell.SelectAll();
                            }

                            isValidate = false;
                            return isValidate;
                        }
                    }

                    #region 他の項目

                    // NAIYO_99 is checked on every row whatever the item settings say, using the
                    // displayed Text rather than Value.
                    cell = row.Cells[ "NAIYO_99" ];
                    if( !_IsEffectiveGridActiveValue( cell, cell.Text, isShowMsg, ref outMsg ) )
                    {
                        if( !cell.Column.Hidden )
                        {
                            grid.PerformAction( UltraGridAction.EnterEditMode );
                            cell.SelectAll();
                        }

                        isValidate = false;
                        return isValidate;
                    }

                    #endregion

                } // end of foreach (UltraGridRow row in grid.Rows)

            }
            catch( Exception exp )
            {
                LoggerWrap.Error( exp.Message, exp.StackTrace );
                throw new ApplicationException( "登録前ﾁｪｯｸで例外が発生しました。", exp );
            }
            finally
            {
                // Runs even when an exception is thrown, leaving IsValidate at whatever isValidate
                // held at that point.
                _quatetoCache.IsValidate = isValidate;
            }

            return isValidate;
        }

        /// <summary>
        /// Overload for callers that only want the message shown, not returned.
        /// </summary>
        private bool _IsEffectiveGridActiveValue( UltraGridCell cell, string targetValue, bool isShowMsg )
        {
            var outMsg = string.Empty;
            return _IsEffectiveGridActiveValue( cell, targetValue, isShowMsg, ref outMsg );
        }

        /// <summary>
        /// Only editable cells are checked. NAIYO_ cells are checked for length, HYOKA_ cells for
        /// membership in a fixed set, and any other column passes. An exception is logged and
        /// returns the result reached so far, normally true.
        /// </summary>
        private bool _IsEffectiveGridActiveValue( UltraGridCell cell, string targetValue, bool isShowMsg, ref string outMsg )
        {
            var isEffective = true;

            try
            {
                if( cell.Column.Key.StartsWith( "NAIYO_" ) && cell.Activation == Activation.AllowEdit )
                {
                    // Replace swaps every "NAIYO", turning NAIYO_3 into NAIYO_KANTEN_3, the key
                    // form used in _validateData.
                    var key     = cell.Column.Key.Replace( "NAIYO", "NAIYO_KANTEN" );
                    var reValue = _logic.GetValidateValue( this._validateData, key );

                    // Without a setting the limit is 120; a non-numeric VALUE makes int.Parse
                    // throw, the catch logs it, and the cell is reported as valid.
                    var max = reValue != null ? int.Parse( reValue.VALUE ) : ___INPUT_MAX_LENGTH;

                    // The limit counts a full-width character as 2, as the 120 = 60 x 2 constant
                    // states; the text is trimmed first, so leading and trailing spaces do not
                    // count.
                    if( !CheckByteLength( targetValue.Trim(), max ) )
                    {
                        // Activating the failing cell lets _ValidateSaveData put it into edit mode
                        // afterwards.
                        cell.Activate();
                        var captionName = reValue != null ? reValue.CAPTION : cell.Column.Header.Caption;
                        // The message shows half the limit as full-width characters: a VALUE of 80
                        // reads as 40 characters.
                        var selMsg      = string.Format( "「{0}」の入力文字数が制限をこえました" + "\n" + "最大{1}文字（全角）までにしてください", captionName, ( max / 2 ) );
                        outMsg = selMsg;
                        if( isShowMsg )
                            ShowNotifyErrorMessage( selMsg );

                        isEffective = false;
                    }
                }
                else if( cell.Column.Key.StartsWith( "HYOKA_" ) && cell.Activation == Activation.AllowEdit )
                {
                    // A B C 3 2 1 以外の場合にはエラー
                    isEffective = new string[] { "A", "B", "C", "3", "2", "1" }.Contains( targetValue );
                    // The comparison is exact and case-sensitive, so an empty value, a lowercase
                    // "a" or a padded " A" all fail.
                    if( !isEffective )
                    {
                        var selMsg = string.Format( "A・B・C，3・2・1の何れかの値を入力してください" );
                        outMsg = selMsg;
                        if( isShowMsg )
                            ShowNotifyErrorMessage( selMsg );
                    }
                }

            }
            catch( Exception exp )
            {
                LoggerWrap.Warning( exp.Message, exp.StackTrace );
            }

            return isEffective;
        }

        /// <summary>
        /// Repeats the SetupGrid geometry; subtracting ___BOTTOM_SPACE_OFFSET directly gives the
        /// same height as the Abs form in SetupGrid as long as the constant stays positive.
        /// </summary>
        protected override void OnResize( object sender, EventArgs e )
        {

            this.ugdLeft.Height = this.pnlSubBody.Height - ___BOTTOM_SPACE_OFFSET;
            // The width captured in SetupGrid is reapplied, so only the right grid grows or
            // shrinks with the panel.
            this.ugdLeft.Width  = this._ugdLefWidth;

            this.ugdRight.Left   = ___GRID_LEFT_POSITION + ugdLeft.Width + ___LEFT_RIGHT_SPACE_OFFSET; // 左右のグリッドの間の空間を詰める
            this.ugdRight.Width  = base.pnlSubBody.Width - (ugdLeft.Width + ___GRID_LEFT_POSITION + ___LEFT_RIGHT_SPACE_OFFSET) - ___GRID_LEFT_POSITION;
            this.ugdRight.Height = this.ugdLeft.Height;
        }

        #endregion

        #region UI Event

        /// <summary>
        /// Closes the phrase popup, stops when IsNotEntryJido is true, and saves with the
        /// message-showing overload only after confirmation; an unedited page just reports that it
        /// is already saved.
        /// </summary>
        private void OnUpdateData( object sender, EventArgs e )
        {
            CloseTuutiBunreiWindow();

            if( this.IsNotEntryJido() == true )
                return;

            if( this.IsEdit )
            {
                if( this.ShowYesNoMessage( "表示されている特別活動の設定を登録しますか？" ) )
                {
                    SaveData();
                }
            }
            else
            {
                base.ShowNotifyInformationMessage( "既に登録済みです" );
            }
        }

        private void _MoveCursor()
        {
            // With no rows rowMax is -1; GetNextMoveCell receives these bounds unchanged.
            var grid = ugdRight;
            var rowMin = 0;
            var rowMax = grid.Rows.Count - 1;
            var colMin = 0;

            var columnList = base.GetColumnsCollectionArray( grid.DisplayLayout.Bands[ 0 ].Columns );

            // Movable columns are those with a label, excluding HEAD_ columns.
            var columnActiveList = columnList.Where( q =>
                                                         q.RowLayoutColumnInfo.LabelPosition != LabelPosition.None
                                                         && !q.Key.StartsWith( "HEAD_" ) ).ToArray();

            var colMax = columnActiveList.Count() - 1;
            // Only trailing hidden columns are trimmed and index 0 is never dropped: with 5
            // columns of which the last two are hidden, colMax goes from 4 to 3 to 2 and stops at
            // the visible one.
            for( int i = colMax ; i > 0 ; i-- )
            {
                if( !columnActiveList[ i ].Hidden )
                    break;
                else
                    colMax--;

            }

            // Mode 1 or 2 comes from the right navi's cursor radio button in InitializeControl.
            var moveMode = _CurrentSettingValues.CursorMove;
            grid.ActiveCell = base.GetNextMoveCell( grid, rowMin, rowMax, colMin, colMax, moveMode );

            // Edit mode is entered and left again at once on the new active cell.
            grid.PerformAction( UltraGridAction.EnterEditMode, false, false );
            grid.PerformAction( UltraGridAction.ExitEditMode, false, false );
        }



        /// <summary>
        /// Reloads according to the left navi command, then always refreshes the title and the grid
        /// view, even when IsUnderDevelopmentFunc is true.
        /// </summary>
        private void OnLeftNaviChanged( object sender, EventArgs e )
        {
            if( !IsUnderDevelopmentFunc )
            {
                SetCurrentSettingValues();

                // A non-NaviEventArgs argument makes this cast throw.
                var eventArgs = (NaviEventArgs) e;

                var executeNumber = eventArgs.eventCommand;

                switch( executeNumber )
                {
                    //科目・クラスの変更時
                    case (int)LEFTNAVI_EVENT_TYPE.CLASS_CHANGE:
                        // Runs the base class-change setup, not this class's override, then
                        // reloads items, rebuilds columns and rebinds data in that order; no save
                        // prompt is given before the reload.
                        base.InitialaizeClassControl();

                        InitializeLoadData();
                        SetupGrid();
                        LoadGridData();
                        break;

                    case 6:
                        // Command 6 only rebinds the data, keeping the current columns.
                        LoadGridData();
                        break;

                    default:
                        break;
                }

            } // end of if (!IsUnderDevelopmentFunc)

            base.UpdateTitle( this.TitleName, base.MakeTitleInfo( _TitleInfoItems ) );
            InitializeGridView();
        }

        /// <summary>
        ///     右ナビからの汎用イベントハンドラ
        /// </summary>
        /// <param name="sender">イベント発生元</param>
        /// <param name="e">右ナビから指示されたイベント実行情報</param>
        private void OnRightNaviChanged( object sender, EventArgs e )
        {
            // The branches below are independent ifs, each comparing eventCommand with its own
            // value.
            var eventArgs = (NaviEventArgs) e;

            // 通知文例ポップアップを表示する
            if( eventArgs.eventCommand == (int)RIGHTNAVI_COMMON_EVENT_TYPE.TUUTI_BUNREI )
                base.ShowTuutiBunreiWindow( this._CurrentSettingValues );

            var navi_command = (NaviEventArgs) e;


            // Copy, paste and undo act only when the right grid has an active cell.
            if( ugdRight.ActiveCell != null )
            {
                //── 編集：コピー
                if( navi_command.eventCommand == 21
                    && ugdRight.ActiveCell != null )
                {
                    this.CopyMultiSelectedCellsOfGrid( ugdRight ); // 完全な独自処理として対処

                }
                //── 編集：貼り付け
                if( navi_command.eventCommand == 19 )
                {
                    // When CheckIsOfYouroku reports the shown row type, the paste is refused and
                    // the handler returns at once.
                    if( this.CheckIsOfYouroku( ugdRight, true ) )
                        return;

                    this.PastMultiSelectedCellsOfGrid( ugdRight, null );
                }
                //── 編集：元に戻す
                if( navi_command.eventCommand == 54 )
                {
                    // Reverts grid changes recorded for undo, such as those written with SetValue
                    // and true.
                    ugdRight.PerformAction( UltraGridAction.Undo );
                }
            }

            // 要録の評価の自動計算
            if( eventArgs.eventCommand == (int)RIGHTNAVI_HYOKA_EVENT_TYPE.DO_RECALC )
            {

                // Recalculation needs auto grading turned on and a confirmation from the user.
                if( this._CurrentSettingValues.IsAutoYourokuHyoka && this.ShowYesNoMessage( "すべての要録の評価を自動計算しますが、" + Environment.NewLine + "よろしいでしょうか？" ) )
                {
                    _autoYourokuHyokaLogic.SetAutoReCalcOfYourokuHyokaValue( this.ugdRight, this._tokubetuKatudoTypeData, _yourokuHyokaKijyunData, _CurrentSettingValues );
                }

            }

            // 印刷
            if( navi_command.eventCommand == (int)RIGHTNAVI_COMMON_EVENT_TYPE.PRINT && this.IsNotEntryJido() == false )
            {
                // An edited page offers to save first; a failed save cancels printing, while
                // declining prints the last loaded or saved values.
                if( this.IsEdit )
                {
                    if( this.ShowYesNoMessage( "データが変更されております。保存しますか？" ) )
                    {
                        if( SaveData( false ) == false )
                        {
                            return;
                        }
                    }
                }

                // 通知文例ポップアップを閉じる
                CloseTuutiBunreiWindow();

                // 印刷用データを取得する
                this.PrintLoadData();

                // 印刷処理
                Printout();
            }

            // Excel output runs without the save prompt the print path gives.
            if( navi_command.eventCommand == (int)RIGHTNAVI_COMMON_EVENT_TYPE.EXCEL && this.IsNotEntryJido() == false )
            {
                // Excel出力処理
                ExcelOutPut();
            }

        }

        /// <summary>
        /// グリッドの初期化処理
        /// </summary>
        /// <param name="sender">初期化情報イベント呼び出し側</param>
        /// <param name="e">初期化情報イベント引数</param>
        private void ugdRight_InitializeRow( object sender, InitializeRowEventArgs e )
        {
            // Lock rules apply only on the first initialization of a row, not on ReInitialize.
            if( !e.ReInitialize )
            {
                #region 既卒の場合には、活動情報の編集を不可

                // GAKKI_CD is parsed from its string form, so an empty or DBNull value throws a
                // FormatException here.
                var gakkiCd = Int32.Parse( e.Row.Cells["GAKKI_CD"].Value.ToString() );
                // Rows of another term, or record rows while term 9 is locked, get every NAIYO_
                // and HYOKA_ cell locked and coloured; on an unlocked record row only the NAIYO_
                // cells are locked, leaving the grades editable.
                if( gakkiCd != Constants.GakkiCdYouroku
                    || ( gakkiCd == Constants.GakkiCdYouroku && _logic.IsDataLockOfGakki( _CurrentSettingValues, 9 ) ) )
                {
                    foreach( var cell in e.Row.Cells )
                    {
                        if( !cell.Column.Key.StartsWith( "HEAD" ) )
                        {
                            if( cell.Column.Key.StartsWith( "NAIYO_" ) || cell.Column.Key.StartsWith( "HYOKA_" ) )
                            {
                                cell.Activation          = Activation.NoEdit;
                                cell.Appearance.BackColor = Constants.DATALOCK_COLOR;
                            }
                        }
                    }
                }
                else
                {
                    foreach( var cell in e.Row.Cells )
                    {
                        if( cell.Column.Key.StartsWith( "NAIYO_" ) )
                        {
                            cell.Activation          = Activation.NoEdit;
                            cell.Appearance.BackColor = Constants.DATALOCK_COLOR;
                        }
                    }
                }

                #endregion

            }

            // Grade colours are applied on every initialization, including ReInitialize, to
            // non-HEAD columns whose key contains HYOKA.
            foreach( var cell in e.Row.Cells )
            {
                if( !cell.Column.Key.StartsWith( "HEAD" )
                    && cell.Column.Key.Contains( "HYOKA" ) )
                    ChangeFontColorOfABC( cell );
            }
        }

        /// <summary>
        /// On entering with no active cell, the first cell of the first row is activated, whatever
        /// column that is.
        /// </summary>
        private void ugdRight_Enter( object sender, EventArgs e )
        {
            try
            {
                var grid = (UltraGrid) sender;
                if( 0 < grid.Rows.Count && grid.ActiveCell == null )
                {
                    grid.ActiveCell = grid.Rows[ 0 ].Cells[ 0 ];
                }
            }
            catch( Exception exp )
            {
                LoggerWrap.Error( exp.Message, exp.StackTrace );
            }
        }

        /// <summary>
        /// Null values are ignored; for grade cells the value cycles A to B to C to empty to A, and
        /// any other value, such as "3" or empty, becomes A.
        /// </summary>
        private void ugd_DoubleClickCell( object sender, DoubleClickCellEventArgs e )
        {
            try
            {
                if( e.Cell.Value == null )
                    return;

                if( e.Cell.Column.Key.StartsWith( "HYOKA_" ) )
                {
                    // Refused silently when CheckIsOfYouroku reports the record row type.
                    if( this.CheckIsOfYouroku( this.ugdRight, dispMsg: false ) ) return;

                    var cellValue = ObjectExtensions.ToNullOrString( e.Cell.Value, isTrim: true );
                    var resultValue = "";

                    switch( cellValue )
                    {
                        case "A":
                            resultValue = "B";
                            break;
                        case "B":
                            resultValue = "C";
                            break;
                        case "C":
                            resultValue = "";
                            break;
                        default:
                            resultValue = "A";
                            break;
                    }

                    // The true argument records the change for undo, so undo can step the grade
                    // back.
                    e.Cell.SetValue( resultValue, true );
                } // if (e.Cell.Column.Key.StartsWith("HYOKA_"))
            }
            catch( Exception exp )
            {
                LoggerWrap.Error( exp.Message, exp.StackTrace );
                base.ShowExceptionMessage( exp );
            }
        }

        // 学習観察記録（所見）　KeyPress
        private void ugd_KeyPress( object sender, KeyPressEventArgs e )
        {
            var grid = (UltraGrid) sender;
            try
            {
                if( grid.ActiveCell == null )
                    return;

                // The column-level CellActivation is tested, so whole read-only columns ignore key
                // presses.
                if( grid.Rows.Band.Columns[ grid.ActiveCell.Column.Key ].CellActivation != Activation.AllowEdit )
                {
                    return;
                }

                // Enter on a NAIYO_ cell moves the cursor only when not editing; while editing it
                // only re-checks the length and shows any message. Enter on a HYOKA_ cell always
                // moves.
                if( e.KeyChar == '\r' ) //， Enterキー
                {

                    if( grid.ActiveCell.Column.Key.StartsWith( "NAIYO_" ) )
                    {
                        if( !grid.ActiveCell.IsInEditMode )
                        {
                            this._MoveCursor();
                        }
                        else
                        {
                            var preText = grid.ActiveCell.Text;

                            _IsEffectiveGridActiveValue( grid.ActiveCell, preText, isShowMsg: true );
                        }
                    }

                    if( grid.ActiveCell.Column.Key.StartsWith( "HYOKA_" ) )
                    {
                        this._MoveCursor();
                    }
                }
                else if( !char.IsControl( e.KeyChar ) )
                {
                    // Grade keys map 3, a and A to A; 2, b and B to B; 1, c and C to C; any other
                    // printable key is rejected with a message and swallowed.
                    if( grid.ActiveCell.Column.Key.StartsWith( "HYOKA_" ) )
                    {
                        string inputValue = null;
                        switch( e.KeyChar )
                        {
                            case '3':
                            case 'a':
                            case 'A':
                                inputValue = "A";
                                break;
                            case '2':
                            case 'b':
                            case 'B':
                                inputValue = "B";
                                break;
                            case '1':
                            case 'c':
                            case 'C':
                                inputValue = "C";
                                break;
                        }

                        if( inputValue != null )
                        {
                            // The value is written to the current cell, then _MoveCursor moves on,
                            // so from here grid.ActiveCell is the newly moved-to cell.
                            base.DoInputCellValue( grid, inputValue.ToUpper() );
                            this._MoveCursor();

                            if( grid.ActiveCell.Value != null )
                            {
                                if( string.IsNullOrEmpty( grid.ActiveCell.Value.ToString() ) )
                                {
                                    //何もしない
                                    e.Handled = true;
                                }
                                else
                                {
                                    //念のためもう一回
                                    e.Handled = true;
                                    // Both branches mark the key handled so the grid does not also
                                    // type the character; the non-empty branch re-assigns and
                                    // selects the new cell's value.
                                    grid.ActiveCell.Value = grid.ActiveCell.Value;
                                    grid.ActiveCell.SelectAll();
                                }
                            }
                        }
                        else //表示値の内で選択されていない値の場合
                        {
                            this.ShowNotifyErrorMessage( "A・B・C，3・2・1の何れかの値を入力してください" );
                            e.Handled = true;
                        }
                    }
                    else if( base.IsKeyPressCanEnterEditMode( grid, e ) )
                    { //編集モードで入力開始可能キーか
                        // 編集モードでないときは、EditModeに入って入力値反映させる
                        base.DoEnterEditMode( grid, e );
                    }
                }
                else //コントロールキー
                {
                    // Control characters are left to the grid.
                    if( char.IsControl( e.KeyChar ) )
                        return;
                }
            }
            catch( Exception exp )
            {
                LoggerWrap.Warning( exp.Message, exp.StackTrace );
            }
        }

        // 学習観察記録（所見）　KeyDown
        private void ugd_KeyDown( object sender, KeyEventArgs e )
        {
            // Copy, paste and delete act only outside edit mode, and mark the key handled so the
            // grid's own handling does not also run.
            try
            {
                var grid = (UltraGrid) sender;
                if( grid.ActiveCell == null )
                    return;

                base.SetActionCursorKeyOfGrid( grid, e );

                switch( e.KeyData )
                {
                    case Keys.C | Keys.Control:
                        if( !grid.ActiveCell.IsInEditMode )
                        {
                            this.CopyMultiSelectedCellsOfGrid( grid ); // 完全な独自処理として対処
                            e.Handled = true; // 自己処理の完結性を保証
                        }
                        break;

                    case Keys.V | Keys.Control:
                        if( !grid.ActiveCell.IsInEditMode )
                        {
                            this.PastMultiSelectedCellsOfGrid( grid, null ); // 開発者がコントロールキーで貼付を選択した場合の対応
                            e.Handled = true; // 自己処理の完結性を保証
                        }
                        break;

                    case Keys.Delete:
                        if( !grid.ActiveCell.IsInEditMode )
                        {
                            this.DeleteMultiSelectedCellsOfGrid( grid ); // 完全な独自処理として対処
                            e.Handled = true; // 自己処理の完結性を保証
                        }
                        break;
                }

                // For every key except Return on a NAIYO_ cell, the modifiers and key code go to
                // CellActionEnterEditMode.
                if( e.KeyData != Keys.Return )
                {
                    if( grid.ActiveCell.Column.Key.StartsWith( "NAIYO_" ) )
                        base.CellActionEnterEditMode( (UltraGrid) sender, e.Modifiers, e.KeyCode );
                }
            }
            catch( Exception exp )
            {
                LoggerWrap.Error( exp.Message, exp.StackTrace );
            }
        }

        /// <summary>
        /// Uses Text, the editor's current content, so the limit is checked before the value is
        /// committed.
        /// </summary>
        private void ugdRight_CellChange( object sender, CellEventArgs e )
        {
            if( e.Cell.Column.Key.StartsWith( "NAIYO_" ) )
            {
                _IsEffectiveGridActiveValue( e.Cell, e.Cell.Text, isShowMsg: true );
            }
        }

        /// <summary>
        /// The string forms are compared, so DBNull changed to "" is not marked as an edit.
        /// </summary>
        private void ugdRight_AfterCellUpdate( object sender, CellEventArgs e )
        {
            if( e.Cell.Value.ToString() != e.Cell.OriginalValue.ToString() )
                IsEdit = true;

            if( e.Cell.Column.Key.StartsWith( "HYOKA_" ) )
                ChangeFontColorOfABC( e.Cell );
        }

        private void ugdRight_BeforeCellActivate( object sender, CancelableCellEventArgs e )
        {
            // Highlights the header of the cell being activated and the left-grid row with the
            // same index, so both grids must keep the same row order.
            var grid = ugdRight;
            // 変更操作がない場合常にアクティブグリッドをチェンジする
            if( e.Cell.Column.Key.StartsWith( "NAIYO_" ) || e.Cell.Column.Key.StartsWith( "HYOKA_" ) )
            {
                // A key with exactly one underscore, such as NAIYO_3, maps to the header column
                // HEAD_NAIYO_3; keys with more or fewer parts get no header highlight.
                var keys = e.Cell.Column.Key.Split( ___INDEX_DELIMITER );
                var headKeyDummy = "";
                var row = e.Cell.Row.Index;

                if( ugdRight.DisplayLayout.Override.ActiveAppearancesEnabled == DefaultableBoolean.False )
                {
                    ugdRight.DisplayLayout.Override.ActiveAppearancesEnabled = DefaultableBoolean.True;
                }

                // The left grid's active appearance is switched off while the right grid holds
                // focus, and ugdRight_BeforeCellDeactivate switches it back on.
                if( ugdLeft.DisplayLayout.Override.ActiveAppearancesEnabled == DefaultableBoolean.True )
                {
                    ugdLeft.DisplayLayout.Override.ActiveAppearancesEnabled = DefaultableBoolean.False;
                }

                if( keys.Count() == 2 )
                {
                    headKeyDummy = "HEAD_" + keys[ 0 ] + "_" + keys[ 1 ];
                    e.Cell.Band.Columns[ headKeyDummy ].Header.Appearance.BackColor = Constants.INPUT_SENTAKU_BACKCOLOR;
                }

                var leftBand = ugdLeft.DisplayLayout.Bands[ 0 ];
                ugdLeft.Rows[ row ].Cells[ "SYUSSEKI_BANGO" ].Appearance.BackColor = Constants.INPUT_SENTAKU_BACKCOLOR;
                ugdLeft.Rows[ row ].Cells[ "JIDO_NAME" ].Appearance.BackColor      = Constants.INPUT_SENTAKU_BACKCOLOR;

                ugdRight.DisplayLayout.Override.ActiveRowAppearance.BackColor = Constants.INPUT_SENTAKU_BACKCOLOR;

                // IME is on for text cells and disabled for grade cells, which accept only letters
                // and digits.
                if( e.Cell.Column.Key.StartsWith( "NAIYO_" ) )
                {
                    grid.ImeMode = ImeMode.On;
                }
                else
                {
                    grid.ImeMode = ImeMode.Disable;
                }
            }

            // Any left-grid selection is cleared on every right-grid activation, whatever the
            // column.
            ugdLeft.Selected.Cells.Clear();
        }

        /// <summary>
        /// Undoes the highlight set in ugdRight_BeforeCellActivate; it reads ugdRight.ActiveCell
        /// directly, so it relies on an active cell existing when this fires.
        /// </summary>
        private void ugdRight_BeforeCellDeactivate( object sender, CancelEventArgs e )
        {
            var cell = ugdRight.ActiveCell;
            var column = ugdRight.ActiveCell.Column.Key;
            if( column.StartsWith( "NAIYO_" ) || column.StartsWith( "HYOKA_" ) )
            {
                var keys = column.Split( ___INDEX_DELIMITER );
                var headKeyDummy = "";
                var row = cell.Row.Index;

                if( keys.Count() == 2 )
                {
                    headKeyDummy = "HEAD_" + keys[ 0 ] + "_" + keys[ 1 ];
                    // Only the header and left-grid colours are reset; the right grid's
                    // ActiveRowAppearance keeps the colour set on activation.
                    ugdRight.DisplayLayout.Bands[ 0 ].Columns[ headKeyDummy ].Header.Appearance.ResetBackColor();
                }

                var leftBand = ugdLeft.DisplayLayout.Bands[ 0 ];
                ugdLeft.Rows[ row ].Cells[ "SYUSSEKI_BANGO" ].Appearance.ResetBackColor();
                ugdLeft.Rows[ row ].Cells[ "JIDO_NAME" ].Appearance.ResetBackColor();

                if( ugdLeft.DisplayLayout.Override.ActiveAppearancesEnabled == DefaultableBoolean.False )
                {
                    ugdLeft.DisplayLayout.Override.ActiveAppearancesEnabled = DefaultableBoolean.True;
                }
            }
        }

        #endregion

        #region SubHasGridBase

        /// <summary>
        /// Inserts the chosen phrase, then checks the resulting value against the column's length
        /// limit and shows any message.
        /// </summary>
        protected override void OnPastTuutiBunreiSetRequest( string value )
        {
            var grid = ugdRight;
            this._OnTuutiBunreiEvent( grid, value );

            if( grid.ActiveCell != null )
            {
                if( grid.ActiveCell.Column.Key.StartsWith( "NAIYO_" ) )
                {
                    var pastValue = grid.ActiveCell.Value == null ? string.Empty : grid.ActiveCell.Value.ToString();
                    _IsEffectiveGridActiveValue( grid.ActiveCell, pastValue, isShowMsg: true );
                }
            }
        }

        /// <summary>
        ///     通知文例
        ///     選択セルへ文例を挿入
        /// </summary>
        /// <param name="grid"></param>
        /// <param name="pastValue"></param>
        private void _OnTuutiBunreiEvent( UltraGrid grid, string pastValue )
        {
            // Only an active NAIYO_ cell accepts a phrase; anything else shows a message, and a
            // row of the record type is refused by CheckIsOfYouroku.
            try
            {
                var activeCellPosition = 0;

                if( grid.ActiveCell != null && grid.ActiveCell.Column.Key.StartsWith( "NAIYO_" ) )
                {
                    #region 表示行が要録の場合には、受付しない

                    if( this.CheckIsOfYouroku( ugdRight, true ) ) return;

                    #endregion

                    if( grid.ActiveCell.IsInEditMode )
                    {
                        // Outside edit mode the position stays 0, so the phrase is inserted at the
                        // start of the existing text.
                        activeCellPosition = grid.ActiveCell.SelStart;
                    }

                    var value = grid.ActiveCell.Value == null ? string.Empty : grid.ActiveCell.Value.ToString();

                    // The true argument records the change for undo; AfterCellUpdate then marks
                    // the page as edited.
                    grid.ActiveCell.SetValue( InsertContentToText( activeCellPosition, value, pastValue ), true );

                }
                else
                {
                    base.ShowNotifyErrorMessage( "入力欄を選択してください" );
                    return;
                }
            }
            catch( Exception exp )
            {
                LoggerWrap.Error( exp.Message, exp.StackTrace );
                throw;
            }
        }

        #region 印刷処理

        /// <summary>
        /// JidoAll 0 prints every row, 1 only the current child, and any other value the
        /// attendance-number range from..to inclusive. The progress form is always closed and
        /// disposed, and on any exception the method returns null.
        /// </summary>
        private GrapeCity.ActiveReports.Document.SectionDocument PreviewPrint( System.Drawing.Printing.PageSettings PageSettings, bool IsReduce, bool isPrevirw, int JidoAll, int from, int to )
        {
            FrmProgress flmWatting = null;
            SectionDocument documnet = null;

            try
            {
                flmWatting = new FrmProgress();
                // Refresh paints the progress form before the synchronous report run blocks the UI
                // thread.
                flmWatting.Show();
                flmWatting.Refresh();

                DataTable dtData = null;

                if( JidoAll == 0 )
                {
                    dtData = this._dtTokubetuKatudoGridDataForPrint;
                }
                else if( JidoAll == 1 )
                {
                    // The current JidoCd is placed unquoted into the DataTable filter expression.
                    dtData = this.DataRowsToDataTable( this._dtTokubetuKatudoGridDataForPrint, this._dtTokubetuKatudoGridDataForPrint.Select( string.Format( "JIDO_CD = {0}", this._CurrentSettingValues.JidoCd ) ) );
                }
                else
                {
                    // With from 3 and to 7 the filter reads JIDO_SYUSSEKI_BANGO >= 3 AND
                    // JIDO_SYUSSEKI_BANGO <= 7, so both ends are included.
                    dtData = this.DataRowsToDataTable( this._dtTokubetuKatudoGridDataForPrint, this._dtTokubetuKatudoGridDataForPrint.Select( string.Format( "JIDO_SYUSSEKI_BANGO >= {0} AND JIDO_SYUSSEKI_BANGO <= {1}", from, to ) ) );
                }

                RptHyokaTokubetuKatudoItiran report = new RptHyokaTokubetuKatudoItiran();

                report.IsYouroku             = true;
                report.PageType              = PAGE_INPUT_TYPE.SHIDOU_YOUROKU;
                report.TitleName             = "特別活動の記録";
                report.CustomSettingXML      = this._customConfigXML;
                report.DefaultSettingData    = this._logic.GetDefaultSettingData();
                // The header is built from the same item list that shaped the on-screen columns.
                report.MakeHeaderDetailObject( _tokubetuKatudoTypeData, this._CurrentSettingValues, this._quatetoCache );
                report.DataSource = dtData;

                if( PageSettings != null )
                {
                    // Caller page settings are applied first; the top and bottom margins on the
                    // next lines are always forced afterwards.
                    base.SetPageSettings( report, PageSettings );
                }

                report.PageSettings.Margins.Top    = 0.5f;
                report.PageSettings.Margins.Bottom = 0.25f;
                if( IsReduce )
                {
                    base.SetIsReduce( report );
                }

                // Run produces the pages before the document is read.
                report.Run();

                documnet = report.Document;

            }
            catch( ApplicationException exp )
            {
                LoggerWrap.Error( exp.Message, exp.StackTrace );
            }
            catch( Exception exp )
            {
                LoggerWrap.Warning( exp.Message, exp.StackTrace );
            }
            finally
            {
                if( flmWatting != null )
                {
                    try
                    {
                        flmWatting.Close();
                    }
                    catch( Exception exp )
                    {
                        LoggerWrap.Error( exp.Message, exp.StackTrace );
                    }

                    try
                    {
                        flmWatting.Dispose();
                    }
                    catch( Exception exp )
                    {
                        LoggerWrap.Error( exp.Message, exp.StackTrace );
                    }
                }
            }

            return documnet;
        }

        /// <summary>
        /// Clone copies only the schema, and ImportRow copies each selected row with its values; an
        /// empty selection gives an empty table with the same columns.
        /// </summary>
        private DataTable DataRowsToDataTable( DataTable srcDt, DataRow[] rows )
        {
            //DataTableを複製しデータを全て削除
            DataTable destDt = srcDt.Clone();

            // NewRow creates a detached row that is never added, so the table's row count is not
            // changed.
            destDt.NewRow();

            //Select()されたDataRowを追加していく
            foreach( DataRow row in rows )
            {
                destDt.ImportRow( row );
            }

            return destDt;
        }

        /// <summary>
        /// Callback from FrmPrintPage; the arguments are passed to PreviewPrint by position in its
        /// IsReduce, isPreview order, and the preview viewer is created here when isPreview is
        /// true.
        /// </summary>
        private SectionDocument ReportPrintRequest( PageSettings pageSettings, bool isPreview, bool isReduce, int JidoAll, int from, int to )
        {
            SectionDocument document = this.PreviewPrint( pageSettings, isReduce, isPreview, JidoAll, from, to );

            if( isPreview )
            {
                base.CreatePreviewViewerDocument( document );
            }

            return document;
        }

        #endregion

        /// <summary>
        ///     印刷処理
        /// </summary>
        private void Printout()
        {
            // The first document covers only the current child (JidoAll 1) with default page
            // settings and no reduction; later requests come back through ReportPrintRequest.
            base.GetPreview();

            // The print header text is built as class name, "／", term name, "／".
            _CurrentSettingValues.PrintTestInfo = GetClassName + "／" + GetGakkiName + "／";

            using( FrmPrintPage printPage = new FrmPrintPage() )
            {
                printPage.QuatetoCache = this._quatetoCache;

                // The PDF save name reuses the page title.
                PrintCustomInfo.PdfSaveName = this.TitleName;
                printPage.PrintCustomInfo = this.PrintCustomInfo;

                printPage.PreviewCloseMode = false;
                printPage.ListMode = false;
                printPage.ARDocument = this.PreviewPrint( null, false, false, 1, 0, 0 );
                // The handler is attached to a page that the using block disposes after the dialog
                // closes.
                printPage.ReportPrintRequest += this.ReportPrintRequest;
                printPage.MyPrintDialog = this._PrintDialog;

                printPage.ShowDialog( this );
            }
        }

        #region ContextMenu Event

        /// <summary>
        /// Acts on ActiveGrid, which can be either grid, and hides the menu in every case, even
        /// after a logged exception.
        /// </summary>
        protected override void ContexMenuOfGrid_ItemClicked( object sender, ToolStripItemClickedEventArgs e )
        {
            try
            {
                if( this.ActiveGrid != null )
                {
                    var activeGrid = this.ActiveGrid;

                    switch( e.ClickedItem.Name )
                    {
                        case "copy":
                            this.CopyMultiSelectedCellsOfGrid( activeGrid );
                            break;

                        case "past":
                            this.PastMultiSelectedCellsOfGrid( activeGrid, null );
                            break;

                        case "del":
                            this.DeleteMultiSelectedCellsOfGrid( activeGrid );
                            break;
                    }
                }
            }
            catch( Exception exp )
            {
                LoggerWrap.Warning( exp.Message, exp.StackTrace );
            }
            finally
            {
                GridContextMenuStrip.Hide();
            }
        }

        #endregion

        #endregion

        #region SubHasGridExtensionBase

        /// <summary>
        /// Keeps visible NAIYO and HYOKA columns whose column-level activation is not NoEdit; HEAD_
        /// columns fail the prefix test.
        /// </summary>
        protected override List<UltraGridColumn> GetColmunsFilterSelectedCell( List<UltraGridColumn> colms )
        {
            return colms.Where( q => { return ( !q.Hidden && ( q.Key.StartsWith( "NAIYO" ) || q.Key.StartsWith( "HYOKA" ) ) ) ? q.CellActivation != Activation.NoEdit : false; } ).ToList();
        }

        /// <summary>
        /// Rows past the end are ignored, and cells locked per cell in ugdRight_InitializeRow are
        /// skipped.
        /// </summary>
        protected override void SetCellPastData( UltraGrid grid, int row, UltraGridColumn column, string value )
        {
            var key = column.Key;

            if( grid.Rows.Count <= row )
            {
                return;
            }

            var cell = grid.Rows[ row ].Cells[ key ];

            //編集不可のセルはスキップ
            if( cell.Activation != Activation.AllowEdit )
            {
                return;
            }

            // The || short-circuits, so when whole columns are selected the value is not
            // validated. A passing grade that is an empty string becomes null; a failing grade
            // such as "x" or "a" becomes null, clearing the cell; an over-long text is still
            // written after its message is shown.
            if( base.IsColumnsSelectedCells( grid, isFilter: false ) || this._IsEffectiveGridActiveValue( cell, value, isShowMsg: true ) )
            {
                if( cell.Column.Key.StartsWith( "HYOKA_" ) )
                {
                    if( value != null && value.ToString() == string.Empty )
                    {
                        value = null;
                    }
                }
            }
            else if( cell.Column.Key.StartsWith( "HYOKA_" ) )
            {
                value = null;

            }

            // true records the paste for undo.
            cell.SetValue( value, true );
        }

        /// <summary>
        /// Applies the same grade colouring as ugdRight_InitializeRow to every row; failures are
        /// only logged.
        /// </summary>
        protected override void ReChangeFontColorOfABC( UltraGrid grid )
        {
            try
            {
                for( int i = 0 ; i < grid.Rows.Count() ; i++ )
                {
                    var row = grid.Rows[ i ];

                    foreach( var cell in row.Cells )
                    {
                        if( !cell.Column.Key.StartsWith( "HEAD" )
                            && cell.Column.Key.Contains( "HYOKA" ) )
                            ChangeFontColorOfABC( cell );
                    }

                }
            }
            catch( Exception exp )
            {
                LoggerWrap.Warning( exp.Message, exp.StackTrace );
            }
        }

        #endregion

        #endregion

        #region from HyokaTokubetuKatudoYouroku.Designer.cs

        private System.ComponentModel.IContainer components = null;

        protected override void Dispose( bool disposing )
        {
            // Disposes the designer container only when disposing is true and it exists, then lets
            // the base release the rest.
            if( disposing && ( this.components != null ) ) this.components.Dispose();
            base.Dispose( disposing );
        }

        /// <summary>
        /// Designer appearance for both grids: system colours, a cyan header, dotted cell borders
        /// and hidden group-by boxes. The sizes set here are replaced by SetupGrid and OnResize.
        /// </summary>
        private void InitializeComponent()
        {
            Infragistics.Win.Appearance appearance2 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance10 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance12 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance9 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance13 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance18 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance19 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance21 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance22 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance11 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance23 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance14 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance25 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance15 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance16 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance26 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance27 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance28 = new Infragistics.Win.Appearance();
            this.pnlSubHeader.SuspendLayout();
            this.pnlSubBody.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.ugdRight)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ugdLeft)).BeginInit();
            this.SuspendLayout();
            // 
            // ugdRight
            // 
            appearance2.BackColor = System.Drawing.SystemColors.Window;
            appearance2.BorderColor = System.Drawing.SystemColors.InactiveCaption;
            this.ugdRight.DisplayLayout.Appearance = appearance2;
            this.ugdRight.DisplayLayout.BorderStyle = Infragistics.Win.UIElementBorderStyle.Solid;
            this.ugdRight.DisplayLayout.CaptionVisible = Infragistics.Win.DefaultableBoolean.False;
            this.ugdRight.DisplayLayout.GroupByBox.BorderStyle = Infragistics.Win.UIElementBorderStyle.Solid;
            this.ugdRight.DisplayLayout.GroupByBox.Hidden = true;
            this.ugdRight.DisplayLayout.MaxColScrollRegions = 1;
            this.ugdRight.DisplayLayout.MaxRowScrollRegions = 1;
            appearance10.BackColor = System.Drawing.SystemColors.Window;
            appearance10.ForeColor = System.Drawing.SystemColors.ControlText;
            this.ugdRight.DisplayLayout.Override.ActiveCellAppearance = appearance10;
            appearance12.BackColor = System.Drawing.SystemColors.Highlight;
            appearance12.ForeColor = System.Drawing.SystemColors.HighlightText;
            this.ugdRight.DisplayLayout.Override.ActiveRowAppearance = appearance12;
            this.ugdRight.DisplayLayout.Override.BorderStyleCell = Infragistics.Win.UIElementBorderStyle.Dotted;
            this.ugdRight.DisplayLayout.Override.BorderStyleRow = Infragistics.Win.UIElementBorderStyle.Dotted;
            appearance9.BackColor = System.Drawing.SystemColors.Window;
            this.ugdRight.DisplayLayout.Override.CardAreaAppearance = appearance9;
            appearance13.BorderColor = System.Drawing.Color.Silver;
            appearance13.TextTrimming = Infragistics.Win.TextTrimming.EllipsisCharacter;
            this.ugdRight.DisplayLayout.Override.CellAppearance = appearance13;
            this.ugdRight.DisplayLayout.Override.CellClickAction = Infragistics.Win.UltraWinGrid.CellClickAction.EditAndSelectText;
            this.ugdRight.DisplayLayout.Override.CellPadding = 0;
            appearance18.BackColor = System.Drawing.SystemColors.Control;
            appearance18.BackColor2 = System.Drawing.SystemColors.ControlDark;
            appearance18.BackGradientAlignment = Infragistics.Win.GradientAlignment.Element;
            appearance18.BackGradientStyle = Infragistics.Win.GradientStyle.Vertical;
            appearance18.BorderColor = System.Drawing.SystemColors.Window;
            this.ugdRight.DisplayLayout.Override.GroupByRowAppearance = appearance18;
            appearance19.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(192)))), ((int)(((byte)(255)))), ((int)(((byte)(255)))));
            appearance19.BackColor2 = System.Drawing.Color.FromArgb(((int)(((byte)(192)))), ((int)(((byte)(255)))), ((int)(((byte)(255)))));
            appearance19.TextHAlignAsString = "Left";
            this.ugdRight.DisplayLayout.Override.HeaderAppearance = appearance19;
            this.ugdRight.DisplayLayout.Override.HeaderClickAction = Infragistics.Win.UltraWinGrid.HeaderClickAction.SortMulti;
            this.ugdRight.DisplayLayout.Override.HeaderStyle = Infragistics.Win.HeaderStyle.Standard;
            appearance21.BackColor = System.Drawing.SystemColors.Window;
            appearance21.BorderColor = System.Drawing.Color.Silver;
            this.ugdRight.DisplayLayout.Override.RowAppearance = appearance21;
            this.ugdRight.DisplayLayout.Override.RowSelectors = Infragistics.Win.DefaultableBoolean.False;
            appearance22.BackColor = System.Drawing.SystemColors.ControlLight;
            this.ugdRight.DisplayLayout.Override.TemplateAddRowAppearance = appearance22;
            this.ugdRight.DisplayLayout.ScrollBounds = Infragistics.Win.UltraWinGrid.ScrollBounds.ScrollToFill;
            this.ugdRight.DisplayLayout.ScrollStyle = Infragistics.Win.UltraWinGrid.ScrollStyle.Immediate;
            this.ugdRight.Size = new System.Drawing.Size(505, 524);
            // 
            // ugdLeft
            // 
            appearance11.BackColor = System.Drawing.SystemColors.Window;
            appearance11.BorderColor = System.Drawing.SystemColors.InactiveCaption;
            this.ugdLeft.DisplayLayout.Appearance = appearance11;
            this.ugdLeft.DisplayLayout.BorderStyle = Infragistics.Win.UIElementBorderStyle.Solid;
            this.ugdLeft.DisplayLayout.CaptionVisible = Infragistics.Win.DefaultableBoolean.False;
            this.ugdLeft.DisplayLayout.GroupByBox.BorderStyle = Infragistics.Win.UIElementBorderStyle.Solid;
            this.ugdLeft.DisplayLayout.GroupByBox.Hidden = true;
            this.ugdLeft.DisplayLayout.MaxColScrollRegions = 1;
            this.ugdLeft.DisplayLayout.MaxRowScrollRegions = 1;
            appearance23.BackColor = System.Drawing.SystemColors.Window;
            appearance23.ForeColor = System.Drawing.SystemColors.ControlText;
            this.ugdLeft.DisplayLayout.Override.ActiveCellAppearance = appearance23;
            appearance14.BackColor = System.Drawing.SystemColors.Highlight;
            appearance14.ForeColor = System.Drawing.SystemColors.HighlightText;
            this.ugdLeft.DisplayLayout.Override.ActiveRowAppearance = appearance14;
            this.ugdLeft.DisplayLayout.Override.BorderStyleCell = Infragistics.Win.UIElementBorderStyle.Dotted;
            this.ugdLeft.DisplayLayout.Override.BorderStyleRow = Infragistics.Win.UIElementBorderStyle.Dotted;
            appearance25.BackColor = System.Drawing.SystemColors.Window;
            this.ugdLeft.DisplayLayout.Override.CardAreaAppearance = appearance25;
            appearance15.BorderColor = System.Drawing.Color.Silver;
            appearance15.TextTrimming = Infragistics.Win.TextTrimming.EllipsisCharacter;
            this.ugdLeft.DisplayLayout.Override.CellAppearance = appearance15;
            this.ugdLeft.DisplayLayout.Override.CellClickAction = Infragistics.Win.UltraWinGrid.CellClickAction.EditAndSelectText;
            this.ugdLeft.DisplayLayout.Override.CellPadding = 0;
            appearance16.BackColor = System.Drawing.SystemColors.Control;
            appearance16.BackColor2 = System.Drawing.SystemColors.ControlDark;
            appearance16.BackGradientAlignment = Infragistics.Win.GradientAlignment.Element;
            appearance16.BackGradientStyle = Infragistics.Win.GradientStyle.Vertical;
            appearance16.BorderColor = System.Drawing.SystemColors.Window;
            this.ugdLeft.DisplayLayout.Override.GroupByRowAppearance = appearance16;
            appearance26.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(192)))), ((int)(((byte)(255)))), ((int)(((byte)(255)))));
            appearance26.BackColor2 = System.Drawing.Color.FromArgb(((int)(((byte)(192)))), ((int)(((byte)(255)))), ((int)(((byte)(255)))));
            appearance26.TextHAlignAsString = "Left";
            this.ugdLeft.DisplayLayout.Override.HeaderAppearance = appearance26;
            this.ugdLeft.DisplayLayout.Override.HeaderClickAction = Infragistics.Win.UltraWinGrid.HeaderClickAction.SortMulti;
            this.ugdLeft.DisplayLayout.Override.HeaderStyle = Infragistics.Win.HeaderStyle.Standard;
            appearance27.BackColor = System.Drawing.SystemColors.Window;
            appearance27.BorderColor = System.Drawing.Color.Silver;
            this.ugdLeft.DisplayLayout.Override.RowAppearance = appearance27;
            this.ugdLeft.DisplayLayout.Override.RowSelectors = Infragistics.Win.DefaultableBoolean.False;
            appearance28.BackColor = System.Drawing.SystemColors.ControlLight;
            this.ugdLeft.DisplayLayout.Override.TemplateAddRowAppearance = appearance28;
            this.ugdLeft.DisplayLayout.ScrollBounds = Infragistics.Win.UltraWinGrid.ScrollBounds.ScrollToFill;
            this.ugdLeft.DisplayLayout.ScrollStyle = Infragistics.Win.UltraWinGrid.ScrollStyle.Immediate;
            this.ugdLeft.Size = new System.Drawing.Size(207, 524);
            // 
            // HyokaTokubetuKatudoItiran
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Name = "HyokaTokubetuKatudoItiran";
            this.pnlSubHeader.ResumeLayout(false);
            this.pnlSubBody.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.ugdRight)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ugdLeft)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion

    }
}
