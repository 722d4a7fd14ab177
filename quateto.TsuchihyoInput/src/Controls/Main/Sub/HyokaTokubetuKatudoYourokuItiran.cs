/*
 * Runs a two-grid editing screen for special-activity records: the left grid lists pupils, the
 * right grid holds content and grade columns for each enabled activity type, and a hidden third
 * grid feeds the Excel export. InitializeControl, InitializeLoadData, SetupGrid and LoadGridData
 * must run in that order, because each reads fields filled by the earlier steps. Key,
 * double-click, paste and menu handlers turn grade keystrokes into A, B or C and check text
 * against byte limits. SaveData writes the right grid's table inside a TransactionScope and
 * refreshes the cached records. Print, Excel and OutputForC4th each build their own copy of the
 * data.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Linq;
using System.Xml.Linq;
using System.Windows.Forms;
using System.Windows.Forms.Integration;
using System.Drawing.Printing;

using Infragistics.Win.UltraWinGrid;
using Infragistics.Win;
using Infragistics.Win.UltraWinEditors;
using Infragistics.Win.Misc;
using Infragistics.Documents.Excel;
using GrapeCity.ActiveReports.Viewer.Win;
using GrapeCity.ActiveReports.Document;

using quateto.Common.Controls.Main.Navi;
using quateto.Common.Controls.Main.Sub;
using quateto.Common.Forms;
using quateto.Common.Utils;

using quateto.Settei.Logics;

using quateto.TsuchihyoInput.Logics;
using quateto.TsuchihyoInput.Controls.Main.Sub;
using quateto.TsuchihyoInput.Controls.Main.Navi;
using quateto.TsuchihyoInput.Reports;

using zaltaZo.Data.Entities;
using zaltaZo.Data.Enums;
using zaltaZo.Data.Models;
using zaltaZo.Data.Constants;
using zaltaZo.Common.Utils;
using zaltaZo.Base.Extensions;
using zaltaZo.TsuchihyoInput.Logics;

using Color = System.Drawing.Color;
using Visibility = System.Windows.Visibility;
using zaltaZo.Settei.Logics;
using Infragistics.Shared;
using System.Transactions;
using quateto.TsuchihyoInput.Forms;

namespace quateto.TsuchihyoInput.Controls.Main.Sub
{
    /// <summary>
    /// 特別活動の記録（要録一覧）画面
    /// </summary>
    public class HyokaTokubetuKatudoYourokuItiran : HyokaGakusyuBaseForExcelOutput
    {
        #region 定数
        /// <summary>
        /// タイトル名
        /// </summary>
        private const string ___TITLE = "特別活動の記録(要録一覧)";
        /// <summary>
        /// 通知文の「テスト以外の種類CD」
        /// </summary>
        private const int ___TEST_OTHER_CD = 1;
        /// <summary>
        /// セルインデックス用の区切り文字コード
        /// </summary>
        private const char ___INDEX_DELIMITER = '_';

        private const int ___LEFT_GRID_WIDTH = 152;
        /// <summary>
        /// These are layout values in pixels, used by SetupGrid and OnResize. The left grid starts
        /// at x 4 and y 0. The right grid starts 2 pixels left of the left grid's right edge and
        /// stops 4 pixels before the panel's right side. Both grids are 1 pixel shorter than the
        /// panel.
        /// </summary>
        private const int ___GRID_LEFT_POSITION = 4;
        private const int ___GRID_TOP_POSITION = 0;
        private const int ___LEFT_RIGHT_SPACE_OFFSET = -2;
        private const int ___RIGHT_SPACE_OFFSET = 4;
        private const int ___BOTTOM_SPACE_OFFSET = 1;

        /// <summary>
        /// Cast to SETTEI_PAGE_CD and handed to the right navigation's SetSetteiPage in
        /// InitializeRightNavi.
        /// </summary>
        private const int ___TASSEI_TEST_TYPE = 22;
        
        /// <summary>
        /// Fallback byte limit for content cells when GetValidateValue finds no entry for the
        /// column. _IsEffectiveGridActiveValue reports the limit halved as full-width characters,
        /// so 120 bytes is shown as 60 characters.
        /// </summary>
        private const int ___INPUT_MAX_LENGTH = 120;

        #endregion

        #region フィールド

        #region 展開する部品：コントロール
        /// <summary>
        /// Right-side navigation passed into the constructor. Its radio buttons are read in
        /// InitializeControl, and its buttons and captions are set in InitializeRightNavi.
        /// </summary>
        private RightNaviHyoka _rightNavi = null;
        #endregion

        #region 内部変数
        /// <summary>
        /// 児童生徒通知データ
        /// </summary>
        private List<JidoSidoTuutiData> _jidoSidoTuutiData = null;
        /// <summary>
        /// 特別活動の記録定義データ
        /// </summary>
        private List<UserCustomKomokuData> _tokubetuKatudoTypeData = null;
        /// <summary>
        /// 特別活動の記録グリッドデータ
        /// </summary>
        private DataTable _dtTokubetuKatudoGridData = null;
        /// <summary>
        /// 特別活動の記録グリッドデータ(印刷用)
        /// </summary>
        private DataTable _dtTokubetuKatudoGridDataForPrint = null;
        /// <summary>
        /// 要録評価基準データ
        /// </summary>
        private List<AutoYourokuHyokaData> _yourokuHyokaKijyunData = null;
        /// <summary>
        /// 児童生徒データ
        /// </summary>
        private DataTable _dtJidoData = null;
        /// <summary>
        /// バリデートデータ
        /// </summary>
        private List<ValidateData> _validateData = null;
        /// <summary>
        /// 特別活動の記録設定XML(要録一覧用)
        /// </summary>
        private XElement _customConfigXML = null;
        /// <summary>
        /// 特別活動の記録設定ファイルパス
        /// </summary>
        private string _xmlPath = null;
        /// <summary>
        /// 特別活動の記録XMLデータ
        /// </summary>
        private XElement _xelmSettei = null;
        #endregion

        /// <summary>
        /// Hidden grid used only as the source for the Excel export. The constructor points it at
        /// the base class grid ugdLeftDL, and FormGrids lists it together with the two visible
        /// grids.
        /// </summary>
        private UltraGrid ugdExcel;

        #region グリッド以外のコントロール定義
        private System.ComponentModel.IContainer components;
        /// <summary>
        /// Choices offered by the Excel conversion dialog. Key "1" exports grade cells as entered.
        /// Key "2" makes ExcelOutPut replace A with a circle and clear every other grade cell.
        /// </summary>
        private SelectItemData[] _xlsConvItems = new SelectItemData[]
        {
            new SelectItemData{ KeyName = "1", ValueName = "ＡＢＣそのまま" },
            new SelectItemData{ KeyName = "2", ValueName = "Ａのみ「○」（ＢＣは空白）" }
        };
        /// <summary>
        /// Key preselected in the conversion dialog, taken from the list above.
        /// </summary>
        private string _xlsConvDefaultValue = "1";
        #endregion

        /// <summary>
        /// Business-logic objects, each built with its class id. The first supplies grid columns,
        /// data, validation limits and saving. The second reads the activity-type settings XML. The
        /// third computes automatic summary grades.
        /// </summary>
        private HyokaTokubetuKatudoYourokuItiranLogic HyokaTokubetuKatudoYourokuItiranLogic = new HyokaTokubetuKatudoYourokuItiranLogic(BLCLSID.HyokaTokubetuKatudoYourokuItiranLogic);
        private SetteiTokubetuKatudoTypeLogic SetteiTokubetuKatudoTypeLogic = new SetteiTokubetuKatudoTypeLogic(BLCLSID.SetteiTokubetuKatudoTypeLogic);
        private SetteiAutoYourokuHyokaLogic SetteiAutoYourokuHyokaLogic = new SetteiAutoYourokuHyokaLogic(BLCLSID.SetteiAutoYourokuHyokaLogic);

        #endregion フィールド

        #region コンストラクタ／デストラクタ
        /// <summary>
        /// Wires the screen to both navigation panels, borrows the base grid ugdLeftDL as the
        /// hidden Excel grid, and registers the grid and navigation handlers. No data is loaded
        /// here; that happens in InitializeControl and the load steps that follow it.
        /// </summary>
        public HyokaTokubetuKatudoYourokuItiran(LeftNavi uctlLeftNavi, RightNaviHyoka uctlRightNavi)
        {
            InitializeComponent();
            this._useCacheModeType = CACHE_MODE_TYPE.TSUCHIHYO;
            // ugdExcel is the base class grid, renamed and hidden, so ExcelOutPut can build export
            // columns without touching the visible grids.
            this.ugdExcel = base.ugdLeftDL;
            this.ugdExcel.Name = "ugdExcel";
            this.ugdExcel.Visible = false;

            // 開発中かどうかのフラグ
            this.IsUnderDevelopmentFunc = false;

            //タイトル名の表示
            this.TitleName = "特別活動の記録（要録一覧）";

            this._leftNavi = uctlLeftNavi;
            this._rightNavi = uctlRightNavi;

            // サブページコードの指定
            this._rightNavi.subPageCode = 506;

            // 複数行モードのフラグ
            base.SetIsUsePastMultiLineMode(true);

            // The menu starts empty. InitializeRightNavi later passes the copy, paste and delete
            // items to CreateContexMenuOfGrid.
            this.GridContextMenuStrip = new ContextMenuStrip();

            // 印刷ダイアログ
            this._PrintDialog = new PrintDialog();

            this.Resize += new EventHandler(OnResize);

            // サブページイベント定義
            this.LeftNaviChanged += new EventHandler(OnLeftNaviChanged);
            this.RightNaviChanged += new EventHandler(OnRightNaviChanged);

            // 更新ボタンイベント定義
            base.UpdateData += new EventHandler(OnUpdateData);

            this.ugdLeft.AfterRowRegionScroll += new RowScrollRegionEventHandler(ugdLeft_AfterRowRegionScroll);
            this.ugdLeft.AfterCellActivate += new EventHandler(this.ugdLeft_AfterCellActivate);

            this.ugdRight.AfterRowRegionScroll += new RowScrollRegionEventHandler(this.ugdRight_AfterRowRegionScroll);

            // Key, edit and activation handlers are attached only to ugdRight. The left grid
            // reacts only to scrolling and cell activation.
            this.ugdRight.KeyPress += new KeyPressEventHandler(ugd_KeyPress);
            this.ugdRight.KeyDown += new KeyEventHandler(ugd_KeyDown);
            this.ugdRight.InitializeRow += new InitializeRowEventHandler(ugdRight_InitializeRow);
            this.ugdRight.Enter += new EventHandler(ugdRight_Enter);
            this.ugdRight.AfterCellUpdate += new CellEventHandler(ugdRight_AfterCellUpdate);
            this.ugdRight.DoubleClickCell += new DoubleClickCellEventHandler(ugd_DoubleClickCell);
            this.ugdRight.CellChange += new CellEventHandler(ugdRight_CellChange);
            // BeforeCellActivate and BeforeCellDeactivate work as a pair: the first colours the
            // header and the pupil cells, the second resets the same cells.
            this.ugdRight.BeforeCellActivate += new CancelableCellEventHandler(ugdRight_BeforeCellActivate);
            this.ugdRight.BeforeCellDeactivate += new System.ComponentModel.CancelEventHandler(ugdRight_BeforeCellDeactivate);
            this.ugdRight.MouseDown += new MouseEventHandler(base.DoMouseDown_ContextMenuStrip);
            // Two handlers are attached to DoubleClickCell. They run in the order they were
            // registered, so ugd_DoubleClickCell cycles a grade value before the base
            // DoDoubleClickCell_EnterEditMode runs.
            this.ugdRight.DoubleClickCell += new DoubleClickCellEventHandler(this.DoDoubleClickCell_EnterEditMode);
        }

        /// <summary>
        /// デフォルトコンストラクタ
        /// InitializeComponentのデザイナエラーでのみ使用をしています。
        /// </summary>
        public HyokaTokubetuKatudoYourokuItiran()
        {
        }
        #endregion コンストラクタ／デストラクタ
        #region メソッド

        #region 公開系メソッド
        
        /// <summary>
        /// 初期化
        /// </summary>
        public override void InitializeControl()
        {
            // Fills _xmlPath and _customConfigXML, which InitializeLoadData and SetupGrid read, so
            // this must run before them. Any exception is logged and shown, and the fields after
            // the failing step are left unset.
            try
            {
                this._xmlPath = this.SetteiTokubetuKatudoTypeLogic.GetXMLPathOfYourokuHyokaItemSetting("setting_tokubetu_katudotype_youroku.xml");
                // ガイドメッセージの表示設定
                this.pnlSubControl.Visible = false;

                // グリッドの表示位置／サイズを変更した場合
                // グリッドの表示位置／サイズを調整
                this.ugdLeft.Dock = this.ugdRight.Dock = System.Windows.Forms.DockStyle.None;

                // 割込モードの設定
                this.InterruptMode = false;

                // 現在の情報を取得する
                this._CurrentSettingValues.CursorMove = (int)(this._rightNavi.rbtnMoveCursor_1.IsChecked == true ? CURSOR_MOVE.RIGHT : CURSOR_MOVE.DOWN);
                // CursorMove is taken from the radio button before SetCurrentSettingValues runs.
                // rbtnMoveCursor_1 checked means move right, otherwise move down, and _MoveCursor
                // passes this value to GetNextMoveCell.
                base.SetCurrentSettingValues();

                this._CurrentSettingValues.BunreiUserType = BUNREI_USE_TYPE.TOKUBETU_KATUDO;

                // 全学期表示の設定
                this._CurrentSettingValues.DispGakkiAll = this._rightNavi.rbtnDispGakkiAll_1.IsChecked == true ? DISP_GAKKI_ALL.GAKKI_ALL : DISP_GAKKI_ALL.YOUROKU_ONLY;

                // タイトル情報の更新
                this._TitleInfoItems = new int[] { (int)LEFTNAVI_TYPE.GAKKI };
                // Assigned before the title and data-lock lookups below, which both receive
                // _CurrentSettingValues.
                this._CurrentSettingValues.TestOtherCd = ___TEST_OTHER_CD;
                // The title info lists only the term item, so MakeTitleInfo builds the subtitle
                // from LEFTNAVI_TYPE.GAKKI alone.
                base.UpdateTitle(this.TitleName, this.MakeTitleInfo(this._TitleInfoItems));

                // データロック情報の反映
                base.UpdateDataLockSymbol(this.HyokaTokubetuKatudoYourokuItiranLogic.GetDataLockList(this._CurrentSettingValues.DataLock));

                // 要録一覧用のカスタム設定情報を取得
                this._customConfigXML = this.HyokaTokubetuKatudoYourokuItiranLogic.GetYourokuReportSettingXML("506", this._CurrentSettingValues);
            }
            catch (Exception ex)
            {
                LoggerWrap.Error(ex.Message, ex.StackTrace);
                base.ShowExceptionMessage(ex);
            }
        }

        /// <summary>
        /// 左ナビゲーションの初期化
        /// </summary>
        public override void InitializeLeftNavi()
        {
            // Leaves only the class selector and term switching visible: the grade-year, subject,
            // term, unit and pupil lists are collapsed. ResetGakunenOfCurrentClass runs once
            // suspendMode is turned off again.
            if (this.IsUnderDevelopmentFunc == false)
            {
                // ナビコントロールへの反映を遅らせるか否かのフラグをオン
                this._leftNavi.suspendMode = true;

                // 学年一覧と学年の表示
                this._leftNavi.HideTangenListBox = true;
                this._leftNavi.grdGakunen.Visibility = Visibility.Collapsed;
                this._leftNavi.grdClass.Visibility = Visibility.Visible;

                // 教科・単元の表示
                this._leftNavi.grdKyoka.Visibility = Visibility.Collapsed;
                this._leftNavi.grdGakki.Visibility = Visibility.Collapsed;
                this._leftNavi.grdTangen.Visibility = Visibility.Collapsed;

                // 児童生徒の表示
                this._leftNavi.grdJido.Visibility = Visibility.Collapsed;

                // 教科切り替えを有効にする
                this._leftNavi.EnableKyokaListBox();

                // 年間・学期切り替えを有効にする
                this._leftNavi.HasNenkanGakkiListBox(true);

                // ナビコントロールへの反映を遅らせるか否かのフラグをオフ
                this._leftNavi.suspendMode = false;

                // 学年の設定値の調整
                this._leftNavi.ResetGakunenOfCurrentClass();
            }
        }

        /// <summary>
        /// 右ナビゲーションの初期化
        /// </summary>
        public override void InitializeRightNavi()
        {
            // ナビコントロールへの反映を遅らせるか否かのフラグをオン
            this._rightNavi.suspendMode = true;

            // クラス情報用のナビを初期化する
            this._rightNavi.InitializeRightNavi();

            //モードボタンの表示指定
            this._rightNavi.fncSave.Visibility = Visibility.Visible;
            // Shows the buttons for save, print, input type, text patterns, Excel, OutputForC4th,
            // item settings and grid control. Hides return, bulk pattern insertion, copy, clear
            // and small past data.
            this._rightNavi.fncPrint.Visibility = Visibility.Visible;
            this._rightNavi.fncReturn.Visibility = Visibility.Collapsed;
            this._rightNavi.fncInputType.Visibility = Visibility.Visible;
            this._rightNavi.fncReadBunrei.Visibility = Visibility.Visible;
            this._rightNavi.fncAddBunreiAll.Visibility = Visibility.Collapsed;
            this._rightNavi.fncAddBunreiSelect.Visibility = Visibility.Collapsed;
            this._rightNavi.fncOutputExcel.Visibility = Visibility.Visible;
            this._rightNavi.fncOutputC4th.Visibility = Visibility.Visible; //通知表以外でヘッダ項目回りだけ変わるので頑張って
            this._rightNavi.fncSetteiKomoku.Visibility = Visibility.Visible;
            this._rightNavi.fncSettei.Visibility = Visibility.Visible;
            // SetupGrid sets this visibility again and shows it only when all terms are displayed.
            this._rightNavi.fncSetteiYourokuHyoka.Visibility = Visibility.Visible;
            this._rightNavi.fncGridControl.Visibility = Visibility.Visible;            
            this._rightNavi.btnCopyData.Visibility = Visibility.Collapsed;
            this._rightNavi.btnClearData.Visibility = Visibility.Collapsed;
            this._rightNavi.btnFromEmpty.Visibility = Visibility.Visible;            
            this._rightNavi.btnSmallPastData.Visibility = Visibility.Collapsed;
            this._rightNavi.fncDispGakkiAll.Visibility = Visibility.Visible;

            // 名称を指定する
            this._rightNavi.SetSetteiPage = (SETTEI_PAGE_CD)___TASSEI_TEST_TYPE;
            // InitializeControl sets InterruptMode to false, so this branch is skipped whenever
            // InitializeRightNavi follows InitializeControl, as it does in
            // InitialaizeClassControl.
            if (this.InterruptMode)
            {
                // 割込モードの場合、戻るボタンを表示する
                this._rightNavi.fncReturn.Visibility = Visibility.Visible;
            }

            // ラジオボタンの名称を変更
            this._rightNavi.rbtnInputType_1.Content = "個人別";
            this._rightNavi.rbtnInputType_2.Content = "一覧表";
            // Checks the fourth input-type option as the starting choice; only options 1 and 2 get
            // new captions above.
            this._rightNavi.rbtnInputType_4.IsChecked = true;

            // Captions are assigned to all three buttons, but only btnFromEmpty is visible on this
            // screen.
            this._rightNavi.btnCopyData.Content = "コピー";
            this._rightNavi.btnClearData.Content = "貼り付け";
            this._rightNavi.btnFromEmpty.Content = "元に戻す";

            // ナビコントロールへの反映を遅らせるか否かのフラグをオフ
            this._rightNavi.suspendMode = false;

            // The item names copy, past and del are the keys that ContexMenuOfGrid_ItemClicked
            // switches on. Renaming one here breaks that match.
            ContextMenuItems[] items = new ContextMenuItems[] {          
                        new ContextMenuItems{ NAME = "copy",  TEXT = "コピー",   IS_USE = true},
                        new ContextMenuItems{ NAME = "past",  TEXT = "貼り付け", IS_USE = true},
                        new ContextMenuItems{ NAME = "del" , TEXT = "削除",     IS_USE = true} };
            base.CreateContexMenuOfGrid(items.ToList());
        }

        /// <summary>
        /// クラス変更後の各初期化
        /// </summary>
        public override void InitialaizeClassControl()
        {
            // InitializeControl must run first so that _customConfigXML and the current settings
            // are fresh before the navigations are set up. Any exception is logged and shown.
            try
            {
                //初期化(クラス変更時に呼ばれる)
                this.InitializeControl();
                this.InitializeLeftNavi();
                this.InitializeRightNavi();
            }
            catch (Exception ex)
            {
                LoggerWrap.Error(ex.Message, ex.StackTrace);
                base.ShowExceptionMessage(ex);
            }
        }

        /// <summary>
        /// 割込から戻ったときの各初期化
        /// </summary>
        public override void InitialaizeReturnControl()
        {
            // Restores the screen after an interrupting screen closes: it re-reads settings,
            // reloads source data, rebuilds columns and then calls LoadData.
            this.InitializeLeftNavi();
            base.SetCurrentSettingValues();
            this.InitializeLoadData();
            this.PreLoadData();
            this.SetupGrid();
            this.LoadData();
            // 要録評価の設定が変更された場合
            if (this._CurrentSettingValues.IsAutoYourokuHyoka && 
                this._CurrentSettingValues.DispGakkiAll == DISP_GAKKI_ALL.GAKKI_ALL &&
                this._quatetoCache.ClassObjectName == "SetteiAutoYourokuHyoka")
            {
                // The prompt appears only when automatic grading is on, all terms are shown and
                // the cache names SetteiAutoYourokuHyoka as its class object. On Yes the grid is
                // loaded a second time, then SetAutoReCalcOfYourokuHyokaValue recomputes grades in
                // ugdRight from the activity types and grading criteria.
                if (this.ShowYesNoMessage("すべての要録の評価を自動計算しますが、" + System.Environment.NewLine + 
                    "よろしいでしょうか？"))
                {
                    // 再表示する
                    this.LoadData();
                    // 要録の評価を再取得する
                    this.SetteiAutoYourokuHyokaLogic.SetAutoReCalcOfYourokuHyokaValue(this.ugdRight,this._tokubetuKatudoTypeData, this._yourokuHyokaKijyunData, this._CurrentSettingValues);
                }    
            }
        }

        /// <summary>
        /// 各データの初期ロード
        /// </summary>
        protected override void InitializeLoadData()
        {
            // Reads, in order: the settings XML from _xmlPath, the stored records and grading
            // criteria through base cache getters, the activity-type list built from the XML and
            // the default list, and the length limits. The limits need both _customConfigXML and
            // the type list, so that step must stay last. On failure the exception is logged and
            // shown, and the later fields keep their old values.
            try
            {
                this._xelmSettei = this.SetteiTokubetuKatudoTypeLogic.GetSettingXML(this._xmlPath);
                this._jidoSidoTuutiData = this.HyokaTokubetuKatudoYourokuItiranLogic.GetJidoSidoTuutiData(base.GetCacheOfTokubetuKatudoData, this._CurrentSettingValues);
                this._yourokuHyokaKijyunData = this.SetteiAutoYourokuHyokaLogic.GetAutoYourokuHyokaKijyunData(base.GetCacheOfYourokuHyokakijyunData, this._CurrentSettingValues);
                this._tokubetuKatudoTypeData = this.SetteiTokubetuKatudoTypeLogic.GetCustomTypeDataXML(this._xelmSettei, this.SetteiTokubetuKatudoTypeLogic.GetDefaultCustomTypeDataTypeList(), this._CurrentSettingValues, false);
                this._validateData = this.HyokaTokubetuKatudoYourokuItiranLogic.GetValidateInputLength(this._customConfigXML, this._tokubetuKatudoTypeData);
                
            }
            catch (Exception ex)
            {
                LoggerWrap.Error(ex.Message, ex.StackTrace);
                base.ShowExceptionMessage(ex);
            }
        }

        /// <summary>
        /// グリッドデータを取得する前段の処理
        /// </summary>
        protected override void PreLoadData()
        {
        }

        /// <summary>
        /// グリッドデータを初期化する
        /// </summary>
        protected void InitializeGridData()
        {

        }

        /// <summary>
        /// FormGrids
        /// </summary>
        protected override UltraGrid[] FormGrids
        {
            get
            {
                // Lists all three grids, including the hidden Excel grid, for base-class code that
                // works across the screen's grids.
                return new UltraGrid[] { this.ugdLeft, this.ugdRight, this.ugdExcel };
            }
        }

        /// <summary>
        /// 画面のグリッドを表示設定してグリッドの表示情報を作る
        /// </summary>
        protected override void SetupGrid()
        {
            // 基底のグリッドをリセットするメソッドを呼ぶ
            base.SetupGrid();

            // Bindings are cleared before the columns are rebuilt, so LoadGridData must run
            // afterwards to show any rows.
            this.ugdLeft.DataSource = null;
            this.ugdRight.DataSource = null;
            this.ugdExcel.DataSource = null;

            //要録評価リンク表示の対応
            this._rightNavi.fncSetteiYourokuHyoka.Visibility = this._CurrentSettingValues.DispGakkiAll == DISP_GAKKI_ALL.GAKKI_ALL ? System.Windows.Visibility.Visible : System.Windows.Visibility.Collapsed; 
            // The auto-calculation indicator needs both automatic grading and the all-terms
            // display. When terms are limited to the summary only, it stays collapsed.
            this._rightNavi.dispIsAutoCalc.Visibility =(this._CurrentSettingValues.IsAutoYourokuHyoka &&
                this._CurrentSettingValues.DispGakkiAll == DISP_GAKKI_ALL.GAKKI_ALL) ? System.Windows.Visibility.Visible : System.Windows.Visibility.Collapsed;
            // 表示倍率によるサイズ調整の結果を反映する
            this.HyokaTokubetuKatudoYourokuItiranLogic.SetScaleOfGrid(this._CurrentSettingValues);

            // 左端グリッド「児童生徒データ」の設定
            UltraGridBand wkBand = this.ugdLeft.DisplayLayout.Bands[0];
            wkBand.RowLayoutStyle = RowLayoutStyle.ColumnLayout;
            //左側のグリッドは児童生徒データを出すやつ
            this.HyokaTokubetuKatudoYourokuItiranLogic.AddDataColumnLeft(wkBand, null, false, false, this._customConfigXML, this._CurrentSettingValues);
            // AddDataColumnLeft builds the pupil columns from _customConfigXML. The band's
            // resolved card width plus 2 becomes _ugdLefWidth, which OnResize reuses instead of
            // recomputing it.
            this._ugdLefWidth = wkBand.CardWidthResolved + 2;
            // グリッドのスクロールバーの表示設定
            this.ugdLeft.DisplayLayout.Scrollbars = Scrollbars.Default;

            // 行の指定がない場合も、対象セルと補助線を表示する設定
            this.ugdLeft.DisplayLayout.EmptyRowSettings.ShowEmptyRows = true;

            // サイズ調整
            // グリッド位置 X,Y
            this.ugdLeft.Left = ___GRID_LEFT_POSITION;
            this.ugdLeft.Top = ___GRID_TOP_POSITION;
            // The height is the panel height minus 1, and the right grid copies it below.
            this.ugdLeft.Height = this.pnlSubBody.Height - ___BOTTOM_SPACE_OFFSET;
            this.ugdLeft.Width = this._ugdLefWidth;

            // 右端グリッド「個人用年間・学期データ-細目別」の設定
            UltraGridBand wkTokubetuKatudoTypeBand = this.ugdRight.DisplayLayout.Bands[0];
            wkTokubetuKatudoTypeBand.RowLayoutStyle = RowLayoutStyle.ColumnLayout;
            // Columns come from the activity types and the config XML. The rest of this class
            // expects keys such as NAIYO_<code>_99, HYOKA_<code>_99 and NAIYO_99_99 for
            // validation, highlighting and export.
            this.HyokaTokubetuKatudoYourokuItiranLogic.AddDataColumnRight(wkTokubetuKatudoTypeBand, null, false, false, this._tokubetuKatudoTypeData, this._customConfigXML, this._CurrentSettingValues);

            // tooltipに必要な情報を設定する
            this.ugdRight.DisplayLayout.Override.TipStyleCell = TipStyle.Show;
            // サイズ調整
            this.ugdRight.Top = this.ugdLeft.Top;
            // Worked example: with a left width of 152 and a panel 800 wide, Left = 4 + 152 - 2 =
            // 154 and Width = 800 - (152 + 4 - 2) - 4 = 642, so the grid ends 4 pixels before the
            // panel edge.
            this.ugdRight.Left = ___GRID_LEFT_POSITION + this.ugdLeft.Width + ___LEFT_RIGHT_SPACE_OFFSET;
            this.ugdRight.Width = this.pnlSubBody.Width - (this.ugdLeft.Width + ___GRID_LEFT_POSITION + ___LEFT_RIGHT_SPACE_OFFSET) - ___RIGHT_SPACE_OFFSET;
            this.ugdRight.Height = this.ugdLeft.Height;

            // セル複数範囲選択
            base.SetupDisplayLayoutCellSelectMode(this.ugdRight, CellClickAction.CellSelect, SelectType.Extended);
        }

        /// <summary>
        /// グリッドにデータを反映し直す
        /// </summary>
        protected override bool LoadGridData()
        {
            // Both tables are rebuilt on every call and bound through new BindingSource objects,
            // so unsaved edits in the previous right-hand table are dropped.
            try
            {
                // 児童生徒グリッドデータの取得
                this._dtJidoData = this.HyokaTokubetuKatudoYourokuItiranLogic.GetJidoData(base.GetCacheOfJidoData, this._CurrentSettingValues);
                this.ugdLeft.DataSource = new BindingSource(this._dtJidoData, null);

                // 特別活動の記録グリッドデータの取得
                this._dtTokubetuKatudoGridData = this.HyokaTokubetuKatudoYourokuItiranLogic.CreateTokubetuKatudoGridData(this._jidoSidoTuutiData, this._tokubetuKatudoTypeData, base.GetCacheOfJidoData, this._CurrentSettingValues, false);
                // CreateTokubetuKatudoGridData is called with false here and with true in
                // PrintLoadData, so the screen table and the print table come from the same stored
                // records.
                this.ugdRight.DataSource = new BindingSource(this._dtTokubetuKatudoGridData, null);
                base.SetGridHyphenation(this.ugdRight);
            }
            catch (Exception ex)
            {
                LoggerWrap.Error(ex.Message, ex.StackTrace);
                // Failures are wrapped in ApplicationException and thrown to the caller instead of
                // being shown here, unlike the other load steps.
                throw new ApplicationException("特別活動の記録グリッドデータの初期化に失敗しました。", ex);
            }

            return true;
        }

        /// <summary>
        /// Builds a separate print table, passing true as the last argument. It reads
        /// _jidoSidoTuutiData, so it reflects stored records; edits made in the grid appear only
        /// after SaveData has refreshed that list.
        /// </summary>
        private void PrintLoadData()
        {
            // 特別活動の記録グリッドデータの取得
            this._dtTokubetuKatudoGridDataForPrint = this.HyokaTokubetuKatudoYourokuItiranLogic.CreateTokubetuKatudoGridData(this._jidoSidoTuutiData, this._tokubetuKatudoTypeData, base.GetCacheOfJidoData, this._CurrentSettingValues, true);
        }

        /// <summary>
        /// データを保存する
        /// </summary>
        protected override bool SaveData()
        {
            return this.SaveData(true);
        }
        /// <summary>
        /// Writes _dtTokubetuKatudoGridData inside a TransactionScope, checks the saved grid
        /// without pop-ups and reports the outcome in one notice, then reloads the class's
        /// special-activity cache and _jidoSidoTuutiData. The result becomes true once the logic
        /// returns ProcessingSuccess and doCommit has run.
        /// </summary>
        protected override bool SaveData(bool messageDisp)
        {
            bool result = false;
            try
            {
                // PreSave clears the active and selected cells before the table is written.
                this.PreSaveData();
                this.PreSave();
                //登録処理
                using (TransactionScope scope = new TransactionScope())
                {
                    // The connection is opened inside the scope and closed in finally, even when
                    // saving fails.
                    this._dcOfTsuchi.Connect(false);
                    // 特別活動の記録グリッドデータの登録
                    ResultEnumStatus outcome = this.HyokaTokubetuKatudoYourokuItiranLogic.SetTokubetuKatudoData(this._dcOfTsuchi, this._dtTokubetuKatudoGridData, this._CurrentSettingValues);
                    // Only ProcessingSuccess reaches doCommit. Any other outcome leaves the using
                    // block without it, and the outcome's Message, when present, is shown as an
                    // error.
                    if (outcome == ResultEnumStatus.ProcessingSuccess)
                    {
                        base.doCommit(scope);
                        // 登録後アクション
                        string msg = string.Empty;
                        // With isShowMsg false the check returns the first failing message instead
                        // of showing it. If the check passes, the plain success notice is shown.
                        // If it fails with text, one combined notice is shown. If it fails with
                        // empty text, no notice appears.
                        if (this._ValidateSaveData(false, ref msg))
                        {
                            this.ShowNotifyInformationMessage("正常に登録しました");
                        }
                        else if (!string.IsNullOrEmpty(msg))
                        {
                            msg = string.Format("正常に登録しました\r\n{0}", msg);
                            this.ShowNotifyInformationMessage(msg);
                        }
                        result = true;
                        this._quatetoCache.IsValidate = true;
                    }
                    else
                    {
                        if (!string.IsNullOrEmpty(outcome.Message))
                        {
                            this.ShowNotifyErrorMessage(outcome.Message);
                        }
                    }
                }

                if (result)
                {
                    // 画面表示に使用する特別活動データを更新
                    int tsuchiClasCd = this._CurrentSettingValues.ClassCd;
                    // After the commit, the class's special-activity cache is read again and
                    // _jidoSidoTuutiData is rebuilt from it, so later printing and reloads see the
                    // saved values.
                    this._quatetoCache.AppRecodeData.TokubetuKatudoData = this.HyokaTokubetuKatudoYourokuItiranLogic.GetCaheDataByClassOfTokubetuKatudo(this._dcOfTsuchi, tsuchiClasCd);
                    this._jidoSidoTuutiData = this.HyokaTokubetuKatudoYourokuItiranLogic.GetJidoSidoTuutiData(base.GetCacheOfTokubetuKatudoData, this._CurrentSettingValues);
                }
            }
            catch (Exception ex)
            {
                // Exceptions are logged and shown, and the method returns false. Callers such as
                // Validate then mark the cache as not valid.
                LoggerWrap.Warning(ex.Message, ex.StackTrace);
                base.ShowExceptionMessage(ex);
            }
            finally
            {
                this._dcOfTsuchi.DisConnect();
            }

            return result;
        }

        /// <summary>
        /// 登録前の処理
        /// </summary>
        public void PreSave()
        {
            // Clears both grids' active cells and the right grid's selection. A failure here is
            // only logged, so saving continues.
            try
            {
                // フォーカスを外す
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
        /// 特別活動フォーム離脱時の処理
        /// </summary>
        /// <returns></returns>
        public override bool Validate()
        {
            // Called when leaving the screen. Every path that does not throw returns true, so
            // leaving is not blocked. A failed save sets _quatetoCache.IsValidate to false, while
            // declining to save sets it to true and clears IsEdit.
            try
            {
                if (this.IsEdit)
                {
                    // 通文入力フォームを閉じる
                    base.CloseTuutiBunreiWindow();

                    // データが変更されている場合は保存しますか
                    if (this.ShowYesNoMessage("データが変更されております。保存しますか？"))
                    {
                        if (!SaveData(false))
                        {
                            this._quatetoCache.IsValidate = false;
                        }
                    }
                    else
                    {
                        this._quatetoCache.IsValidate = true;
                        IsEdit = false;
                    }
                }
                return true;
            }
            catch (Exception ex)
            {
                LoggerWrap.Error(ex.Message, ex.StackTrace);
                // Exceptions are logged and rethrown, unlike most handlers in this class.
                throw;
            }
        }

        /// <summary>
        /// データ登録ガード処理
        /// </summary>
        /// <returns></returns>
        private bool _ValidateSaveData()
        {
            // This overload shows messages directly and discards the collected text.
            string outMsg = string.Empty;
            return this._ValidateSaveData(true, ref outMsg);
        }

        /// <summary>
        /// Walks every row of ugdRight. For each activity type with IS_USE 1, in ORDERNO order, it
        /// checks the NAIYO_&lt;code&gt;_99 cell, then the row's NAIYO_99_99 cell. At the first
        /// failure it puts a visible cell into edit mode with its text selected and returns false.
        /// The finally block stores the result in _quatetoCache.IsValidate, and exceptions become
        /// ApplicationException.
        /// </summary>
        private bool _ValidateSaveData(bool isShowMsg, ref string outMsg)
        {
            bool wkChk = true;
            try
            {
                UltraGrid wkGrid = this.ugdRight;

                // 学習評価登録時に記録されたカラム番号を確認する
                List<int> wkChkKeyColList = new List<int>();

                UltraGridRow wkRow;
                foreach (UltraGridRow detailRow in wkGrid.Rows)
                {
                    wkRow = detailRow;

                    // ガードチェック
                    //処理が長いので、先にオブジェクトを定義
                    foreach (UserCustomKomokuData tokubetuKatudoKomoku in this._tokubetuKatudoTypeData.Where(q => q.IS_USE == 1).OrderBy(o => o.ORDERNO).ToList())
                    {
                        string customTyppeCode = tokubetuKatudoKomoku.CUSTOM_TYPE_CD.ToString();

                        // Example: an activity type with CUSTOM_TYPE_CD 3 is checked through the
                        // cell keyed NAIYO_3_99. Its Value is converted to text, whereas
                        // NAIYO_99_99 below is checked by its displayed Text.
                        UltraGridCell cell = wkRow.Cells["NAIYO_" + customTyppeCode + "_99"];
                        if (!_IsEffectiveGridActiveValue(cell, cell.Value.ToString(), isShowMsg, ref outMsg))
                        {
                            // Hidden columns are not put into edit mode; the result is false
                            // either way.
                            if (cell.Column.Hidden == false)
                            {
                                wkGrid.PerformAction(UltraGridAction.EnterEditMode);
                                cell.SelectAll();
                            }
                            wkChk = false;
                            return wkChk;
                        }
                    }
                    if (!_IsEffectiveGridActiveValue(wkRow.Cells["NAIYO_99_99"], wkRow.Cells["NAIYO_99_99"].Text, isShowMsg, ref outMsg))
                    {
                        if (wkRow.Cells["NAIYO_99_99"].Column.Hidden == false)
                        {
                            wkGrid.PerformAction(UltraGridAction.EnterEditMode);
                            wkRow.Cells["NAIYO_99_99"].SelectAll();
                        }
                        wkChk = false;
                        return wkChk;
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
                this._quatetoCache.IsValidate = wkChk;
            }

            return wkChk;
        }

        /// <summary>
        /// グリッドアクティブ時に行う入力値チェック（入力ﾓｰﾄ時のみﾁｪｯｸ）
        /// </summary>
        /// <param name="cell"></param>
        /// <param name="targetValue"></param>
        /// <returns></returns>
        private bool _IsEffectiveGridActiveValue(UltraGridCell cell, string targetValue, bool isShowMsg)
        {
            // Overload that discards the message text, for handlers that rely on isShowMsg to show
            // it.
            string outMsg = string.Empty;
            return _IsEffectiveGridActiveValue(cell, targetValue, isShowMsg, ref outMsg);
        }

        /// <summary>
        /// グリッドアクティブ時に行う入力値チェック（入力ﾓｰﾄ時のみﾁｪｯｸ）
        /// </summary>
        /// <param name="cell"></param>
        /// <param name="targetValue"></param>
        /// <returns></returns>
        private bool _IsEffectiveGridActiveValue(UltraGridCell cell, string targetValue, bool isShowMsg, ref string outMsg)
        {
            // Content cells (keys starting NAIYO_) are checked against a byte limit, and grade
            // cells (HYOKA_) against a fixed list of values, but only when the cell's Activation
            // is AllowEdit. Every other cell passes. Exceptions are logged as warnings and leave
            // the result true.
            bool result = true;
            try
            {
                if (cell.Column.Key.StartsWith("NAIYO_"))
                {
                    if (cell.Activation == Activation.AllowEdit)
                    {
                        // The limit is looked up under the key with NAIYO replaced by
                        // NAIYO_KANTEN: NAIYO_3_99 becomes NAIYO_KANTEN_3_99, and NAIYO_99_99
                        // becomes NAIYO_KANTEN_99_99. With no match, the 120-byte fallback
                        // applies.
                        string wkTargetKey = cell.Column.Key.Replace("NAIYO", "NAIYO_KANTEN");
                        ValidateData validateData = this.HyokaTokubetuKatudoYourokuItiranLogic.GetValidateValue(this._validateData, wkTargetKey);
                        // VALUE is read with int.Parse, so it has to hold a whole number. If
                        // parsing throws, the catch below logs it and the cell counts as valid.
                        int maxByteLength = validateData != null ? int.Parse(validateData.VALUE) : ___INPUT_MAX_LENGTH;
                        // 文字数確認
                        if (!base.CheckByteLength(targetValue.Trim(), maxByteLength))
                        {
                            // The text is trimmed before counting. The cell is activated before
                            // the message so focus moves to the over-long cell.
                            cell.Activate();
                            string wkHeadTitle = validateData != null ? validateData.CAPTION : cell.Column.Header.Caption;
                            // The message halves the byte limit to give full-width characters: a
                            // limit of 200 is shown as 100, and the fallback 120 as 60.
                            string msg = string.Format("「{0}」の入力文字数が制限をこえました\n最大{1}文字（全角）までにしてください", wkHeadTitle, maxByteLength / 2);

                            outMsg = msg;
                            if (isShowMsg)
                            {
                                this.ShowNotifyErrorMessage(msg);
                            }
                            result = false;
                        }
                    }
                }
                else if (cell.Column.Key.StartsWith("HYOKA_"))
                {
                    if (cell.Activation == Activation.AllowEdit)
                    {
                        // Grades accept exactly A, B, C and the digits 3, 2, 1. Lowercase letters
                        // and the empty string fail here, which SetCellPastData relies on to turn
                        // a blank pasted grade into null.
                        result = new string[] { "A", "B", "C", "3", "2", "1" }.Contains(targetValue);
                        if (!result)
                        {
                            var msg = string.Format("A・B・C，3・2・1の何れかの値を入力してください");
                            outMsg = msg;
                            if (isShowMsg)
                            {
                                this.ShowNotifyErrorMessage(msg);
                            }
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                LoggerWrap.Warning(ex.Message, ex.StackTrace);
            }

            return result;
        }

        /// <summary>
        /// Asks for a file path and a conversion option, builds export columns on the hidden
        /// ugdExcel, binds it to a copy of the screen table, optionally rewrites the grades and
        /// saves a workbook. Cancelling the dialog does nothing. IOException and
        /// UnauthorizedAccessException during the save are logged and shown; other exceptions
        /// propagate.
        /// </summary>
        private void ExcelOutPut()
        {
            // The default file name is the class name from the left-navigation cache followed by
            // the screen title.
            string fullName = $"{this._quatetoCache.LeftNaviInfo.CLASS_NAME}_特別活動の記録(要録一覧)";
            var wkOutputForm = new FrmHyokaExcelConvert(fullName, this._xlsConvItems, this._xlsConvDefaultValue);
            string saveFilePath = null;

            if (wkOutputForm.ShowDialog() == DialogResult.OK)
            {
                saveFilePath = wkOutputForm.SaveFilePath;
                // 特別活動のグリッドデータ用のExcel出力用Excelグリッド「ugdExcel」のバンド０
                UltraGridBand wkBand = this.ugdExcel.DisplayLayout.Bands[0];
                wkBand.RowLayoutStyle = RowLayoutStyle.ColumnLayout;

                // Excel出力用のカラム情報を作成
                this.HyokaTokubetuKatudoYourokuItiranLogic.AddDataColumnExcel(wkBand, null, false, false, this._tokubetuKatudoTypeData, this._customConfigXML, this._CurrentSettingValues);
                // AcceptChanges resets the row states of the screen table itself before Copy, so
                // the copy carries current values with no pending row states.
                this._dtTokubetuKatudoGridData.AcceptChanges();
                // Binding a copy means the option-2 rewrite below changes only the export grid,
                // not the table that SaveData writes.
                DataTable dt = this._dtTokubetuKatudoGridData.Copy();
                this.ugdExcel.DataSource = new BindingSource(dt, null);

                // Option 2 turns each HYOKA_ cell showing A into a circle and every other grade,
                // including B and C, into null. Option 1 leaves the grades as entered.
                if (wkOutputForm.GetSelectedValue() == "2")
                {
                    foreach (UltraGridRow row in this.ugdExcel.Rows)
                    {
                        foreach (var cell in row.Cells)
                        {
                            if (cell.Column.Key.StartsWith("HYOKA_"))
                            {
                                cell.Value = cell.Text == "A" ? "○" : null;
                            }
                        }
                    }
                }
                if (saveFilePath != null)
                {
                    var ms = new Workbook();
                    // The exporter writes ugdExcel into the new workbook starting at row index 1,
                    // column 0. The workbook is saved only when a path came back from the dialog.
                    this.ugeExcelExport.Export(this.ugdExcel, ms, 1, 0);
                    try
                    {
                        ms.Save(saveFilePath);
                    }
                    catch (IOException ex)
                    {
                        // An IOException is reported to the user as a file of the same name that
                        // may already be open.
                        LoggerWrap.Error(ex.Message, ex.StackTrace);
                        this.ShowNotifyErrorMessage("Excelファイルとして保存できませんでした\n" + "同名のファイルが既に開かれている可能性があります");
                    }
                    catch (UnauthorizedAccessException ex)
                    {
                        LoggerWrap.Error(ex.Message, ex.StackTrace);
                        this.ShowNotifyErrorMessage("Excelファイルとして保存できませんでした");
                    }
                }
            }
        }

        /// <summary>
        /// フォーム変更時（大きさなど）の処理
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        protected override void OnResize(object sender, EventArgs e)
        {
            // グリッドの大きさを調整する
            this.ugdLeft.Height = this.pnlSubBody.Height - ___BOTTOM_SPACE_OFFSET;
            this.ugdLeft.Width = this._ugdLefWidth;

            // Uses the same placement formula as SetupGrid with the stored left width; the left
            // grid's width is not recalculated on resize.
            this.ugdRight.Left = ___GRID_LEFT_POSITION + this.ugdLeft.Width + ___LEFT_RIGHT_SPACE_OFFSET;
            this.ugdRight.Width = this.pnlSubBody.Width - (this.ugdLeft.Width + ___GRID_LEFT_POSITION + ___LEFT_RIGHT_SPACE_OFFSET) - ___RIGHT_SPACE_OFFSET;
            this.ugdRight.Height = this.ugdLeft.Height;
        }

        /// <summary>
        /// 更新ボタンを押下したとき
        /// </summary>
        private void OnUpdateData(object sender, EventArgs e)
        {
            // 通知文入力フォームを閉じる
            base.CloseTuutiBunreiWindow();

            // 非登録児童チェック
            if (!this.IsNotEntryJido())
            {
                // Saving goes ahead only when IsNotEntryJido returns false. With no edits, the
                // user is told the data is already saved; otherwise SaveData runs after
                // confirmation.
                if (this.IsEdit)
                {
                    // 表示されている特別活動の設定を登録しますか？
                    if (this.ShowYesNoMessage("表示されている特別活動の設定を登録しますか？"))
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
        /// グリッドのフォーカスを移動する
        /// </summary>
        private void _MoveCursor()
        {
            // Works out the movable range of ugdRight and lets GetNextMoveCell choose the next
            // cell in the CursorMove direction. Rows run from 0 to Count - 1. Columns are the
            // band's columns minus label-only columns and those keyed HEAD_.
            UltraGrid wkGrid = this.ugdRight;

            // 先頭行から最終行までの間をカーソルを移動する
            int wkTop = 0;
            int wkBottom = wkGrid.Rows.Count - 1;

            // カラムの移動範囲
            int wkLeft = 0;
            // グリッドで閲覧上非表示になっているものは排除する
            UltraGridColumn[] wkColumns = this.GetColumnsCollectionArray(wkGrid.DisplayLayout.Bands[0].Columns);
            var wkMoveColumns = wkColumns.Where(q => (q.RowLayoutColumnInfo.LabelPosition != LabelPosition.LabelOnly && q.Key.StartsWith("HEAD_") == false)).ToArray();
            int wkRight = wkMoveColumns.Count() - 1;
            // 逆からスキャンして非表示を外す
            for (int i = wkRight; i > 0; i--)
            {
                // Hidden columns at the right end are trimmed, stopping at index 1. With five
                // movable columns whose last two are hidden, wkRight goes from 4 to 2.
                if (wkMoveColumns[i].Hidden == false) break;
                wkRight--;
            }

            // カーソルを移動する
            wkGrid.ActiveCell = base.GetNextMoveCell(wkGrid, wkTop, wkBottom, wkLeft, wkRight, this._CurrentSettingValues.CursorMove);
            // 移動先のセルが選択状態になるようにする
            wkGrid.PerformAction(UltraGridAction.EnterEditMode, false, false);
            wkGrid.PerformAction(UltraGridAction.ExitEditMode, false, false);
        }

        /// <summary>
        /// 左ナビゲーションの変更時の処理
        /// </summary>
        private void OnLeftNaviChanged(object sender, EventArgs e)
        {
            // A class change reruns the full initialization, data load, column build and binding.
            // A term change only rebinds data through LoadGridData. Every command then reaches the
            // title update and InitializeGridView, and these run even when the screen is under
            // development.
            if (this.IsUnderDevelopmentFunc == false)
            {
                // 現在の情報を取得する
                base.SetCurrentSettingValues();

                NaviEventArgs args = (NaviEventArgs)e;
                switch (args.eventCommand)
                {
                    case (int)LEFTNAVI_EVENT_TYPE.CLASS_CHANGE:
                        // クラス変更時に実行される各初期化
                        this.InitialaizeClassControl();
                        // InitialaizeClassControl has already run InitializeControl, so the config
                        // XML read by InitializeLoadData and SetupGrid is current.
                        this.InitializeLoadData();
                        this.SetupGrid();
                        this.LoadGridData();
                        break;
                    // A term change keeps the current columns and source lists; only the grid
                    // tables are rebuilt.
                    case (int)LEFTNAVI_EVENT_TYPE.GAKKI_CHANGE:
                        this.LoadGridData();
                        break;
                    default:
                        break;
                }
            }

            // タイトル情報の更新
            base.UpdateTitle(this.TitleName, this.MakeTitleInfo(this._TitleInfoItems));

            this.InitializeGridView();
        }

        /// <summary>
        /// 右ナビゲーションの変更時の処理
        /// </summary>
        private void OnRightNaviChanged(object sender, EventArgs e)
        {
            // 通知文の表示
            if (((NaviEventArgs)e).eventCommand == (int)RIGHTNAVI_COMMON_EVENT_TYPE.TUUTI_BUNREI)
            {
                // Commands are tested one after another, each in its own if, so a command value
                // that matches more than one test runs each matching branch.
                base.ShowTuutiBunreiWindow(this._CurrentSettingValues);
            }

            // コピー（セル複数選択）
            if (((NaviEventArgs)e).eventCommand == (int)RIGHTNAVI_COMMON_EVENT_TYPE.COPY_DATA)
            {
                // Copy and paste act only when ugdRight has an active cell. Paste is refused with
                // a message when CheckIsOfYouroku reports that the active cell is not editable.
                if (this.ugdRight.ActiveCell != null)
                {
                    base.CopyMultiSelectedCellsOfGrid(this.ugdRight);
                }
            }

            // 貼付け（セル複数選択）
            if (((NaviEventArgs)e).eventCommand == (int)RIGHTNAVI_COMMON_EVENT_TYPE.PAST_DATA)
            {
                if (this.ugdRight.ActiveCell != null)
                {
                    if (base.CheckIsOfYouroku(this.ugdRight, true))
                    {
                        return;
                    }
                    base.PastMultiSelectedCellsOfGrid(this.ugdRight);
                }
            }

            // 元に戻す（セル複数選択）
            if (((NaviEventArgs)e).eventCommand == (int)RIGHTNAVI_COMMON_EVENT_TYPE.CLEAR_DATA)
            {
                if (this.ugdRight.ActiveCell != null)
                {
                    // The clear command undoes the last change in ugdRight instead of emptying
                    // cells.
                    this.ugdRight.PerformAction(UltraGridAction.Undo);
                }
            }

            // 設定　要録評価の考え方
            if (((NaviEventArgs)e).eventCommand == (int)RIGHTNAVI_HYOKA_EVENT_TYPE.DO_RECALC && 
                this._CurrentSettingValues.IsAutoYourokuHyoka &&
                this.ShowYesNoMessage("すべての要録の評価を自動計算しますが、" + System.Environment.NewLine + 
                "よろしいでしょうか？"
                ))
            {
                // 要録の評価を再取得する
                this.SetteiAutoYourokuHyokaLogic.SetAutoReCalcOfYourokuHyokaValue(this.ugdRight, this._tokubetuKatudoTypeData,this._yourokuHyokaKijyunData, this._CurrentSettingValues);
            }

            // 教科書入力画面への移動処理
            if (((NaviEventArgs)e).eventCommand == (int)RIGHTNAVI_COMMON_EVENT_TYPE.RETURN)
            {
                // On return, unsaved edits are offered for saving. A failed save returns before
                // the grid is rebuilt, so the edits stay on screen. Declining clears IsEdit, and
                // the reload below discards the edits.
                if (this.IsEdit)
                {
                    // 変更があった場合
                    if (this.ShowYesNoMessage("データが変更されております。保存しますか？"))
                    {
                        if (!this.SaveData(false))
                        {
                            return;
                        }
                    }
                    else
                    {
                        this.IsEdit = false;
                    }
                }
                //登録後反映する
                this.SetupGrid();
                this.LoadGridData();
            }

            // 印刷
            if (((NaviEventArgs)e).eventCommand == (int)RIGHTNAVI_COMMON_EVENT_TYPE.PRINT && !this.IsNotEntryJido())
            {
                // 変更があった場合は保存する
                if (this.IsEdit && this.ShowYesNoMessage("データが変更されております。保存しますか？") && !this.SaveData(false))
                {
                    // The condition short-circuits: printing goes ahead with no prompt when
                    // nothing was edited, goes ahead after a declined save, and stops only when a
                    // confirmed save fails.
                    return;
                }
                // 通文入力フォームを閉じる
                base.CloseTuutiBunreiWindow();
                // 印刷データ作成
                this.PrintLoadData();
                // PrintLoadData must run before Printout, because PreviewPrint binds the report to
                // the table it builds.
                this.Printout();
            }
            //Excel出力
            if (((NaviEventArgs)e).eventCommand == (int)RIGHTNAVI_COMMON_EVENT_TYPE.EXCEL && !this.IsNotEntryJido()) //通
            {
                // The Excel export needs IsNotEntryJido to return false. Unsaved edits are
                // exported as they stand in the screen table.
                this.ExcelOutPut();
            }

            // Ｃ４ｔｈに出力
            if (((NaviEventArgs)e).eventCommand == (int)RIGHTNAVI_COMMON_EVENT_TYPE.C4TH) //通
            {
                // 通文入力フォームを閉じる
                base.CloseTuutiBunreiWindow();
                // All pop-up editing windows are closed before the pupil check, so they close even
                // when the output is then skipped.
                base.CloseReplaceTextWindow();
                base.CloseInsertCustomBunreiWindow();
                if (!this.IsNotEntryJido())
                {
                    // ひとまず編集スキーマを流用 becoz Valueが例の(nulls)を期待
                    var tableBuffer = this._dtTokubetuKatudoGridData.Clone();
                    // The table is cloned for its schema and filled from ItemArray copies, so
                    // renaming columns below leaves the screen table's column names untouched.
                    foreach (DataRow row in this._dtTokubetuKatudoGridData.Rows)
                    {
                        tableBuffer.Rows.Add(row.ItemArray);
                    }

                    var kyokaHasKantenDataList = new List<KyokaHasKantenData>()
                    {
                        new KyokaHasKantenData { KYOKA_NAME = "特別活動の記録"
                        , KantenData = new List<KantenData>() }
                    };
                    // For each used activity type, the grade column is renamed and a matching
                    // viewpoint entry is added with the code lowered by one. Example:
                    // CUSTOM_TYPE_CD 3 turns HYOKA_3_99 into HYOKA_0_0_2 with KANTEN_CD 2.
                    foreach (UserCustomKomokuData komoku in this._tokubetuKatudoTypeData.Where(komoku => komoku.IS_USE == 1))
                    {
                        // カラム名付け替え //他のC表の出力時も特別活動のときだけ重たい
                        tableBuffer.Columns[$"HYOKA_{komoku.CUSTOM_TYPE_CD}_{99}"].ColumnName = $"HYOKA_0_0_{komoku.CUSTOM_TYPE_CD - 1}";
                        var rawData = new KantenData()
                        {
                            KANTEN_NAME = komoku.CUSTOM_TYPE_NAME,
                            KANTEN_CD = komoku.CUSTOM_TYPE_CD - 1
                        };
                        kyokaHasKantenDataList[0].KantenData.Add(rawData);
                    }
                    // An empty HANTEI_0 column is added after the renamed grade columns, and its
                    // values stay empty.
                    tableBuffer.Columns.Add("HANTEI_0");

                    // 評価欄をセンタリング
                    var cellFormat = new C4thColumnProperties();
                    // Only the grade text is centred; the other column properties keep their
                    // C4thColumnProperties defaults.
                    cellFormat.Kanten.TextHAlign = InfragisticsHAlign.Center;
                    this.OutputForC4th(tableBuffer, kyokaHasKantenDataList, cellFormat);
                }

            }
        }

        /// <summary>
        /// 行の初期化時に行うイベント
        /// </summary>
        private void ugdRight_InitializeRow(object sender, InitializeRowEventArgs e)
        {
            // On a row's first initialization, every non-HEAD cell whose key starts with NAIYO_ or
            // does not end in _99 is disabled and given the data-lock colour. So HYOKA_3_01 and
            // NAIYO_3_99 are locked, while HYOKA_3_99 keeps its column's activation.
            // Re-initialization skips this step.
            if (!e.ReInitialize)
            {
                // 編集不可能セルの背景色変更
                foreach (UltraGridCell wkCell in e.Row.Cells)
                {
                    if (!wkCell.Column.Key.StartsWith("HEAD"))
                    {
                        if (wkCell.Column.Key.StartsWith("NAIYO_") || !wkCell.Column.Key.EndsWith("_99"))
                        {
                            wkCell.Activation = Activation.Disabled;
                            wkCell.Appearance.BackColor = Constants.DATALOCK_COLOR;
                        }
                    }
                }
            }

            // すべてのセルで評価欄のABCはForeColorを変える
            foreach (UltraGridCell wkCell in e.Row.Cells)
            {
                // Runs on every initialization, including re-initialization, so grade colours
                // follow the current values.
                if (!wkCell.Column.Key.StartsWith("HEAD"))
                {
                    if (wkCell.Column.Key.Contains("HYOKA"))
                    {
                        base.ChangeFontColorOfABC(wkCell);
                    }
                }
            }
        }

        /// <summary>
        /// フォーカス取得後に起こるイベント
        /// </summary>
        private void ugdRight_Enter(object sender, EventArgs e)
        {
            try
            {
                // When the grid gains focus with rows but no active cell, the first cell of the
                // first row becomes active.
                UltraGrid wkGrid = this.ugdRight;


                //通：通指導計画に同じコードがあった
                // アクティブセルが無い場合は先頭のセルをアクティブセルにする
                if (0 < wkGrid.Rows.Count && wkGrid.ActiveCell == null)                         //通
                {
                    wkGrid.ActiveCell = wkGrid.Rows[0].Cells[0];
                }
            }
            catch (Exception ex)
            {
                LoggerWrap.Error(ex.Message, ex.StackTrace);
            }
        }

        /// <summary>
        /// グリッド内でダブルクリック時に行うイベント
        /// </summary>
        private void ugd_DoubleClickCell(object sender, DoubleClickCellEventArgs e)
        {
            try
            {
                // A null Value ends the handler, and non-grade columns are ignored.
                if (e.Cell.Value == null)
                {
                    return;
                }

                if (e.Cell.Column.Key.StartsWith("HYOKA_"))
                {
                    // Locked cells stay unchanged, and no message is shown because dispMsg is
                    // false.
                    if (base.CheckIsOfYouroku(this.ugdRight, false))
                    {
                        return;
                    }

                    string value = e.Cell.Value.ToNullOrString(true);
                    string nextValue = "";
                    switch (value)
                    {
                        //A B C -> B C spaceの繰り返し
                        case "A":
                            nextValue = "B";
                            break;
                        case "B":
                            nextValue = "C";
                            break;
                        case "C":
                            nextValue = "";
                            break;
                        default://null --> A -> nullの繰り返し
                            nextValue = "A";
                            break;
                    }
                    // SetValue with true stores the change in the grid's undo history, so the
                    // clear command's Undo can reverse a double-click.
                    e.Cell.SetValue(nextValue, true);
                }
            }
            catch (Exception ex)
            {
                LoggerWrap.Error(ex.Message, ex.StackTrace);
                base.ShowExceptionMessage(ex);
            }
        }

        /// <summary>
        /// グリッド内のキー押下時はイベント内で処理する(編集不可のセルは除く)
        /// </summary>
        private void ugd_KeyPress(object sender, KeyPressEventArgs e)
        {
            // Acts on typing in ugdRight only when the active cell exists and its column allows
            // editing. Enter on a content cell moves the cursor, or re-checks the text while
            // editing; Enter on a grade cell moves. Printable keys on a grade cell become A, B or
            // C and the cursor moves on. Other printable keys on content cells start edit mode
            // through the base helpers. Exceptions are logged as warnings.
            UltraGrid wkGrid = (UltraGrid)sender;
            try
            {
                //アクティブなセルが無ければ処理無し
                if (wkGrid.ActiveCell == null)
                {
                    return;
                }
                //変更可能なのは「入力」モードが変更可能なときだけなので
                if (wkGrid.Rows.Band.Columns[wkGrid.ActiveCell.Column.Key].CellActivation != Activation.AllowEdit)
                {
                    return;
                }
                // The test above reads the column's CellActivation, not the cell's Activation, so
                // a cell locked per row by InitializeRow in an editable column still passes it.
                if (e.KeyChar == '\r')
                {
                    //　：キー押下で隣のセルに移動してEnter
                    //通知文：移動行われないし表示文字列と格納時文字列の違いが出るのでEnterも
                    if (wkGrid.ActiveCell.Column.Key.StartsWith("NAIYO_"))
                    {
                        //編集モード中でなければ
                        //（編集モード中にこのイベントが呼ばれるのは登録後再表示する際や入力画面で文書挿入し
                        // Enterキーを送ったときのみ）
                        if (!wkGrid.ActiveCell.IsInEditMode)
                        {
                            this._MoveCursor();
                        }
                        //編集中であれば
                        else
                        {
                            // While editing, the current Text is checked and messages are shown.
                            // The check reports a problem but does not change the value.
                            string InputValue = wkGrid.ActiveCell.Text;
                            //登録できないだろうと思われる文字列渡した時だったり、
                            //入力文書長をオーバーした時メッセージボックスが出て値が戻される【OnCellBeforeEnterEditModeの処理】
                            //編集モードからの脱出後、正規化される
                            this._IsEffectiveGridActiveValue(wkGrid.ActiveCell, InputValue, true);
                        }
                    }
                    // 評価に「Enter」キーを入力した場合は移動する
                    // 表示で空白のところに、なのでキー渡したのなら登録して移動処理
                    if (wkGrid.ActiveCell.Column.Key.StartsWith("HYOKA_"))
                    {
                        // This test also runs after the content branch; a key cannot start with
                        // both prefixes, so only one of the two Enter paths acts.
                        this._MoveCursor();
                    }
                }
                //BackSpace Deleteはここで対応【OnCellBeforeEnterEditModeの処理】
                //大文字小文字を無視する
                // OnCellBeforeEnterEditModeの処理
                else if (!Char.IsControl(e.KeyChar))
                {
                    //評価はABC以外は処理無し
                    if (wkGrid.ActiveCell.Column.Key.StartsWith("HYOKA_"))
                    {
                        // Digits map to letters: 3 to A, 2 to B, 1 to C, and letters are accepted
                        // in either case. Any other printable key gives null, which shows an error
                        // and swallows the key.
                        string wkAbc = null;
                        switch (e.KeyChar)
                        {
                            case '3':
                            case 'a':
                            case 'A':
                                wkAbc = "A";
                                break;
                            case '2':
                            case 'b':
                            case 'B':
                                wkAbc = "B";
                                break;
                            case '1':
                            case 'c':
                            case 'C':
                                wkAbc = "C";
                                break;
                        }
                        if (wkAbc != null)
                        {
                            // DoInputCellValue writes the letter into the current cell before
                            // _MoveCursor changes ActiveCell, so the checks that follow look at
                            // the new active cell.
                            base.DoInputCellValue(wkGrid, wkAbc.ToUpper());
                            this._MoveCursor();
                            //変更のあるセルの選択状態を保つ
                            if (wkGrid.ActiveCell.Value != null)
                            {
                                // Handled is set whenever the new active cell's Value is non-null,
                                // so the typed character is not also passed to that cell.
                                if (String.IsNullOrEmpty(wkGrid.ActiveCell.Value.ToString()))
                                {
                                    e.Handled = true;
                                }
                                else
                                {
                                    e.Handled = true;
                                    wkGrid.ActiveCell.Value = wkGrid.ActiveCell.Value;
                                    wkGrid.ActiveCell.SelectAll();
                                }
                            }
                        }
                        else
                        {
                            this.ShowNotifyErrorMessage(string.Format("A・B・C，3・2・1の何れかの値を入力してください"));
                            e.Handled = true;
                        }
                    }
                    else
                    {
                        //編集モードに入れなければなにもしません
                        if (base.IsKeyPressCanEnterEditMode(wkGrid, e))
                        {
                            // セルを編集モードに変更
                            base.DoEnterEditMode(wkGrid, e);
                        }
                    }
                }
                else　//ファンクションキー押し下げ
                {
                    // Only control characters other than Enter reach this branch, and they return
                    // with the key left unhandled.
                    if (Char.IsControl(e.KeyChar))
                    {
                        return;
                    }
                    e.Handled = true;
                }
            }
            catch (Exception ex)
            {
                LoggerWrap.Warning(ex.Message, ex.StackTrace);
            }
        }

        /// <summary>
        /// グリッド内のキーが押された時はイベント内で処理する。
        /// </summary>
        private void ugd_KeyDown(object sender, KeyEventArgs e)
        {
            try
            {
                // Cursor keys go to the base class first. Ctrl+C, Ctrl+V and Delete then act on
                // the multi-cell selection only when the active cell is not being edited, so
                // inside an edit they keep their text-editing meaning.
                UltraGrid wkGrid = (UltraGrid)sender;

                // 処理なし
                if (wkGrid.ActiveCell == null)
                {
                    return;
                }

                // カーソルキーの処理
                base.SetActionCursorKeyOfGrid((UltraGrid)sender, e);

                switch (e.KeyData)
                {
                    case Keys.Control | Keys.C:
                        {
                            if (wkGrid.ActiveCell.IsInEditMode == false)
                            {
                                // コピー
                                base.CopyMultiSelectedCellsOfGrid(wkGrid);
                                e.Handled = true;
                            }
                        }
                        break;
                    //貼り付け
                    case Keys.Control | Keys.V:
                        {
                            if (wkGrid.ActiveCell.IsInEditMode == false)
                            {
                                // 貼付け
                                base.PastMultiSelectedCellsOfGrid(wkGrid);
                                e.Handled = true;
                            }
                        }
                        break;
                    //全削除----------------------
                    case Keys.Delete:
                        {
                            if (wkGrid.ActiveCell.IsInEditMode == false)
                            {
                                // 削除
                                base.DeleteMultiSelectedCellsOfGrid(wkGrid);
                                e.Handled = true;
                            }
                        }
                        break;

                    default:
                        break;
                }
                // 登録値セルに「Enter」キーで編集モードにする
                if (e.KeyData != Keys.Return)
                {
                    // Every key except Return on a content column goes to CellActionEnterEditMode
                    // with its modifiers and key code; Return is left to ugd_KeyPress.
                    if (wkGrid.ActiveCell.Column.Key.StartsWith("NAIYO_"))
                    {
                        base.CellActionEnterEditMode((UltraGrid)sender, e.Modifiers, e.KeyCode);
                    }
                }

            }
            catch (Exception ex)
            {
                LoggerWrap.Error(ex.Message, ex.StackTrace);
            }
        }

        /// <summary>
        /// グリッドのセル変更時に行う処理
        /// </summary>
        private void ugdRight_CellChange(object sender, CellEventArgs e)
        {          
            // Only content cells are checked while typing, and messages are shown; grade
            // keystrokes are filtered in ugd_KeyPress instead.
            if (e.Cell.Column.Key.StartsWith("NAIYO_"))
            {
                var wkGrid = (UltraGrid)sender;
                this._IsEffectiveGridActiveValue(e.Cell, e.Cell.Text, true);
            }
        }

        /// <summary>
        /// セルの値が更新された時に起こるイベント
        /// </summary>
        private void ugdRight_AfterCellUpdate(object sender, CellEventArgs e)
        {
            // IsEdit is set when the value's string form differs from the original, so retyping
            // the same text does not mark the screen as edited. It is never cleared here.
            if (e.Cell.Value.ToString() != e.Cell.OriginalValue.ToString())
            {
                IsEdit = true;
            }
            if (e.Cell.Column.Key.StartsWith("HYOKA_"))
            {
                base.ChangeFontColorOfABC(e.Cell);
            }
        }

        /// <summary>
        /// セルがアクティブになる前に起こるイベント
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void ugdRight_BeforeCellActivate(object sender, CancelableCellEventArgs e)
        {
            // Highlights where the entered cell sits. For a three-part key it colours the column
            // header and the left grid's GAKKI_DISP_<third part> cell. For any content or grade
            // cell it colours the left grid's number and name cells at the same row index. ImeMode
            // is turned on for content cells and disabled for grade cells.
            UltraGrid wkGrid = this.ugdRight;

            // 表示データ項目の場合のみ処理を行う
            if (e.Cell.Column.Key.StartsWith("NAIYO_") || e.Cell.Column.Key.StartsWith("HYOKA_"))
            {
                string[] keys = e.Cell.Column.Key.Split(new char[] { ___INDEX_DELIMITER });
                //通：当たり前だが要録一覧はこの仕様じゃない
                string wkColumn = "";
                string wkColumnLeft = "";
                int wkRow = e.Cell.Row.Index;
                // Example: HYOKA_3_99 splits into HYOKA, 3 and 99, so the left cell GAKKI_DISP_99
                // is coloured. A key with two or four parts skips the header and term colouring.
                if (keys.Count() == 3)
                {
                    // 右のグリッドの表示データ項目
                    wkColumn = e.Cell.Column.Key;
                    //　左のグリッドの学期項目
                    wkColumnLeft = "GAKKI_DISP_" + keys[2];
                    // 列見出し
                    wkGrid.DisplayLayout.Bands[0].Columns[wkColumn].Header.Appearance.BackColor = Constants.INPUT_SENTAKU_BACKCOLOR;

                    // 左のグリッド

                    // 学期項目　
                    this.ugdLeft.Rows[wkRow].Cells[wkColumnLeft].Appearance.BackColor = Constants.INPUT_SENTAKU_BACKCOLOR;
                }
                //通 左端の行の色付け
                this.ugdLeft.Rows[wkRow].Cells["SYUSSEKI_BANGO"].Appearance.BackColor = Constants.INPUT_SENTAKU_BACKCOLOR;
                // The left grid is indexed with the right grid's row index, so both tables must
                // list the pupils in the same order and number.
                this.ugdLeft.Rows[wkRow].Cells["JIDO_NAME"].Appearance.BackColor = Constants.INPUT_SENTAKU_BACKCOLOR;

                //入力欄の場合は入力モードにする
                if (e.Cell.Column.Key.StartsWith("NAIYO_"))
                {
                    wkGrid.ImeMode = System.Windows.Forms.ImeMode.On;
                }
                else
                {
                    wkGrid.ImeMode = System.Windows.Forms.ImeMode.Disable;
                }
            }
            // 左端グリッドのセルを選択状態にしない
            this.ugdLeft.Selected.Cells.Clear();
        }

        /// <summary>
        /// Undoes the colouring from ugdRight_BeforeCellActivate for the cell being left, using the
        /// same key split. It reads ugdRight.ActiveCell, and ResetBackColor returns each header and
        /// cell to its default background.
        /// </summary>
        private void ugdRight_BeforeCellDeactivate(object sender, System.ComponentModel.CancelEventArgs e)
        {
            //カレント列を取得
            string column = this.ugdRight.ActiveCell.Column.Key;
            //columnを「_」で区切って配列に格納。
            if (column.StartsWith("NAIYO_") || column.StartsWith("HYOKA_"))
            {
                string[] keys = column.Split(new char[] { ___INDEX_DELIMITER });
                string wkColumn = "";
                string wkColumnLeft = "";
                int wkRow = this.ugdRight.ActiveCell.Row.Index;
                if (keys.Count() == 3)
                {
                    wkColumn = column;
                    //　左のグリッドの学期項目
                    wkColumnLeft = "GAKKI_DISP_" + keys[2];
                    // 列見出し
                    this.ugdRight.DisplayLayout.Bands[0].Columns[wkColumn].Header.Appearance.ResetBackColor();

                    // 左のグリッド
                    this.ugdLeft.Rows[wkRow].Cells[wkColumnLeft].Appearance.ResetBackColor();
                }
                //通
                this.ugdLeft.Rows[wkRow].Cells["SYUSSEKI_BANGO"].Appearance.ResetBackColor();
                this.ugdLeft.Rows[wkRow].Cells["JIDO_NAME"].Appearance.ResetBackColor();
            }
        }
        #endregion

        #region 割込画面の戻り値対応メソッド

        /// <summary>
        /// 通知文・文例の表示前処理
        /// </summary>
        protected override void OnPastTuutiBunreiSetRequest(string value)
        {
            // Receives text chosen in the pattern-sentence window and inserts it into the active
            // content cell. It then re-checks the length and shows a message, since the insertion
            // can push the cell past its limit.
            UltraGrid grid = this.ugdRight;

            this._OnTuutiBunreiEvent(grid, value);

            // フォーカスのあるセルの内容によってエラーメッセージを表示する
            if (grid.ActiveCell != null && grid.ActiveCell.Column.Key.StartsWith("NAIYO_"))
            {
                string wkGridVal = grid.ActiveCell.Value != null ? grid.ActiveCell.Value.ToString() : string.Empty;
                this._IsEffectiveGridActiveValue(grid.ActiveCell, wkGridVal, true);
            }
        }

        /// <summary>
        /// 通知文エディタ出力
        /// </summary>
        /// <param name="grid"></param>
        /// <param name="pastValue"></param>
        private void _OnTuutiBunreiEvent(UltraGrid grid, string pastValue)
        {
            try
            {
                // Outside edit mode the position stays 0, so InsertContentToText receives position
                // 0 for the pasted text.
                int selStart = 0;

                //通知文・文例の表示処理
                if (grid.ActiveCell != null && grid.ActiveCell.Column.Key.StartsWith("NAIYO_"))
                {
                    // A locked cell refuses the insertion with a message. A missing or non-content
                    // active cell gets the select-an-input-field message instead.
                    if (base.CheckIsOfYouroku(this.ugdRight, true))
                    {
                        return;
                    }

                    // 編集モード時は現在の選択位置などを取得
                    if (grid.ActiveCell.IsInEditMode)
                    {
                        selStart = grid.ActiveCell.SelStart;
                    }

                    // 入力パターンを作る
                    string wkGridVal = grid.ActiveCell.Value != null ? grid.ActiveCell.Value.ToString() : string.Empty;
                    // The change is stored with undo, like the double-click change.
                    grid.ActiveCell.SetValue(base.InsertContentToText(selStart, wkGridVal, pastValue), true);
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
                // Exceptions are logged and rethrown to the caller of OnPastTuutiBunreiSetRequest.
                throw;
            }
        }
        #endregion 割込画面の戻り値対応メソッド

        #region 印刷用メソッド
        /// <summary>
        /// 印刷イメージプレビュー
        /// </summary>
        /// <returns></returns>
        private SectionDocument PreviewPrint(System.Drawing.Printing.PageSettings PageSettings, bool IsReduce)
        {
            // Builds and runs the report from _dtTokubetuKatudoGridDataForPrint with the activity
            // types, config XML and current settings, and returns its document. A progress window
            // is shown meanwhile and closed in finally. Any exception is logged and null is
            // returned.
            FrmProgress wkFrmProgress = null;
            SectionDocument xlReport = null;

            try
            {
                // プログレス・ダイアログの表示
                wkFrmProgress = new FrmProgress();
                wkFrmProgress.Show();
                wkFrmProgress.Refresh();

                // 帳票の初期化
                var wkReport = new RptHyokaTokubetuKatudoYourokuItiran();

                wkReport.PageType = PAGE_INPUT_TYPE.ITIRAN;

                wkReport.TitleName = "特別活動の記録";

                wkReport.CustomSettingXML = this._customConfigXML;
                wkReport.DefaultSettingData = this.HyokaTokubetuKatudoYourokuItiranLogic.GetDefaultSettingData();
                wkReport.MakeHeaderDetailObject(this._tokubetuKatudoTypeData, this._CurrentSettingValues, this._quatetoCache);
                // データソース
                wkReport.DataSource = this._dtTokubetuKatudoGridDataForPrint;

                //，印刷プレビュー時呼ばれるときはnull
                if (PageSettings != null)
                {
                    // PageSettings is null for the first preview. When it is given, it is copied
                    // onto the report first, and the top and bottom margins set next replace
                    // whatever it held.
                    base.SetPageSettings(wkReport, PageSettings);
                }
                wkReport.PageSettings.Margins.Top = 0.5F;
                wkReport.PageSettings.Margins.Bottom = 0.25F;

                // 評価欄の縮小印刷
                if (IsReduce)
                {
                    // Reduced printing of the grade cells is applied before Run, so it affects the
                    // produced pages.
                    this.SetIsReduce(wkReport);
                }

                // The report runs against the print copy built in PrintLoadData,
                // _dtTokubetuKatudoGridDataForPrint.
                wkReport.Run();

                xlReport = wkReport.Document;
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
                // Close and Dispose are tried separately, so a failure in one still lets the other
                // run.
                if (wkFrmProgress != null)
                {
                    try
                    {
                        wkFrmProgress.Close();
                    }
                    catch (Exception ex)
                    {
                        LoggerWrap.Error(ex.Message, ex.StackTrace);
                    }

                    try
                    {
                        wkFrmProgress.Dispose();
                    }
                    catch (Exception ex)
                    {
                        LoggerWrap.Error(ex.Message, ex.StackTrace);
                    }
                }
            }

            return xlReport;
        }
        //通：↓データ同期もとない用
        private DataTable DataRowsToDataTable(DataTable srcDt, DataRow[] rows)
        {
            // Copies the given rows into a table with srcDt's schema using ImportRow, which keeps
            // each row's values and state. An empty array gives an empty table with the same
            // columns.
            DataTable dt = srcDt.Clone();
            var newrow = dt.NewRow();
            foreach (var row in rows)
            {
                dt.ImportRow(row);
            }
            return dt;
        }

        /// <summary>
        /// プレビューとボタンのフラグによってプレビューを表示したりファイルに印刷します。
        /// </summary>
        /// <param name="pageSettings"></param>
        /// <param name="isPreview"></param>
        /// <param name="isReduce"></param>
        /// <returns></returns>
        private SectionDocument ReportPrintRequest(System.Drawing.Printing.PageSettings pageSettings, bool isPreview, bool isReduce)
        {
            // Serves as the print-range dialog's callback. It rebuilds the document with the
            // chosen page settings and reduce flag, opens a preview only when asked, and returns
            // the document either way, or null if the report failed.
            SectionDocument wkDoc = this.PreviewPrint(pageSettings, isReduce);

            // プレビュー表示
            if (isPreview)
            {
                this.CreatePreviewViewerDocument(wkDoc);
            }

            // SectionDocumentを返すのが目的
            return wkDoc;
        }

        /// <summary>
        /// 印刷
        /// </summary>
        private void Printout()
        {
            //通
            base.GetPreview();
            // PrintTestInfo becomes the class name and the term name, each followed by a slash.
            this._CurrentSettingValues.PrintTestInfo = base.GetClassName + "／" + base.GetGakkiName + "／";
            using (FrmNonePrintRangePage wkFrmPrintRange = new FrmNonePrintRangePage())
            {
                //for印刷画面印刷範囲
                wkFrmPrintRange.QuatetoCache = this._quatetoCache;
                // The PDF save name is the screen title.
                this.PrintCustomInfo.PdfSaveName = this.TitleName;
                //ユーザカスタム表示でPDF保存のファイル名
                wkFrmPrintRange.PrintCustomInfo = this.PrintCustomInfo;
                //印刷画面を閉じて印刷
                wkFrmPrintRange.PreviewCloseMode = false;
                //プレビューの初期表示
                wkFrmPrintRange.ARDocument = PreviewPrint(null, false);

                // ▼▼▼▼▼ 印刷処理は直接実行 ▼▼▼▼▼
                wkFrmPrintRange.ReportPrintRequest += new quateto.Common.Misc.ReportPrintRequest(ReportPrintRequest);
                // The dialog shows the first preview, built with no page settings and no
                // reduction, and calls ReportPrintRequest for later requests. The using block
                // disposes it after it closes.
                wkFrmPrintRange.MyPrintDialog = _PrintDialog;

                wkFrmPrintRange.ShowDialog(this);
            }
        }

        #endregion 印刷用メソッド

        #region コンテキストメニュー実装用メソッド

        /// <summary>
        /// ContexMenuItemClicked対応
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        protected override void ContexMenuOfGrid_ItemClicked(object sender, System.Windows.Forms.ToolStripItemClickedEventArgs e)
        {
            // Applies copy, paste or delete to ActiveGrid by item name, matching the names given
            // in InitializeRightNavi. Exceptions are logged, and the menu is hidden in every case.
            try
            {
                if (this.ActiveGrid != null)
                {
                    UltraGrid grid = this.ActiveGrid;

                    switch (e.ClickedItem.Name)
                    {
                        // コンテキストメニュー（コピー）
                        case "copy":
                            base.CopyMultiSelectedCellsOfGrid(grid);
                            break;
                        // コンテキストメニュー（貼付）
                        case "past":
                            base.PastMultiSelectedCellsOfGrid(grid);
                            break;
                        // コンテキストメニュー（削除）
                        case "del":
                            base.DeleteMultiSelectedCellsOfGrid(grid);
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
                this.GridContextMenuStrip.Hide();
            }
        }

        #endregion コンテキストメニュー実装用メソッド

        #region コピー＆貼付＆削除用メソッド

        /// <summary>
        /// フィルタリング対象となるグリッドを選択中のセル列名リスト
        /// </summary>
        /// <param name="colms"></param>
        /// <returns></returns>
        protected override List<UltraGridColumn> GetColmunsFilterSelectedCell(List<UltraGridColumn> colms)
        {
            //通(コピーだけ)
           return colms.Where(q => (q.Hidden == false 
           && (q.Key.StartsWith("NAIYO") || q.Key.StartsWith("HYOKA")) && q.CellActivation != Activation.Disabled)).ToList();
        }

        /// <summary>
        /// フィルタリング対象となるグリッドを選択中のセル列からTSVデータ文字列を作ります。
        /// </summary>
        /// <param name="condColmuns"></param>
        /// <returns></returns>
        protected override string GetConvertSelectedCellsToTSVData(UltraGrid grid, List<UltraGridColumn> condColmuns)
        {
            //通：特殊な形だけど、描写の構造が同じだから少し修正して使います
            string result = "";
            // Turns the selected cells of the filtered columns into tab-separated text. Cells are
            // sorted by row index and filled row by row into a table whose width is the number of
            // distinct column groups from getCountSplitColumns: four cells over two groups give
            // two lines of two values. Any exception, such as a zero group count, is logged and an
            // empty string is returned.
            try
            {
                int wkCondCount = condColmuns.Count();
                int wkRowCount = base.GetRowIndexSelectedCells(grid);
                int wkMinRowIndex = base.GetRowMinIndexSelectedCells(grid);

                //row―単位時間数(rowに入るかが成績のレコード数)　column－列,記録　といった順番（左列が上）
                List<UltraGridCell> wkGridCells = new List<UltraGridCell>();
                foreach (UltraGridCell cell in grid.Selected.Cells)
                {
                    if (condColmuns.FirstOrDefault(q => q.Key == cell.Column.Key) != null)
                    {
                        wkGridCells.Add(cell);
                    }
                }
                //縦に同じだけの列を引いたものが、分割になっているはず
                int columnCount = getCountSplitColumns(condColmuns);

                //横行の個数
                int wkRowsSplitCount = wkGridCells.Count() / columnCount;
                var wkValues = new string[wkRowsSplitCount, columnCount];

                int wkRow = 0;
                int wkColomun = 0;
                // OrderBy is stable, so cells within one row keep the order of
                // grid.Selected.Cells.
                foreach (var cell in wkGridCells.OrderBy(i => i.Row.Index).ToList())
                {
                    //同じ列に分割した記録が並ぶ
                    //列が溢れたときは次の行に溜める
                    if (wkColomun == columnCount)
                    {
                        wkColomun = 0;
                        wkRow++;
                    }
                    var wkText = cell.Value != null ? cell.Value.ToString() : string.Empty;
                    wkValues[wkRow, wkColomun] = wkText;
                    wkColomun++;
                }

                // wkValuesをtsvにする
                //仕切りをダブルクォーテーションで囲い、改行を\nにする
                string[] rows = new string[wkValues.GetLength(0)];
                for (int i = 0; i < wkValues.GetLength(0); i++)
                {
                    string[] wkColomuns = new string[wkValues.GetLength(1)];
                    for (int j = 0; j < wkValues.GetLength(1); j++)
                    {
                        var text = wkValues[i, j];
                        // In multi-line mode each value is quoted, inner quotes are doubled and
                        // CRLF becomes LF. For example, a"b, a line break and c is written as
                        // "a""b<LF>c", so the line break inside a cell does not split the row.
                        if (this.isUsePastMultiLineMode)
                        {
                            text = text.Replace("\"", "\"\"");
                            text = text.Replace("\r\n", "\n");
                            text = "\"" + text + "\"";
                        }

                        wkColomuns[j] = text;
                    }
                    // Values are joined with tabs and lines with CRLF.
                    rows[i] = String.Join("\t", wkColomuns);
                }
                //要は1行目用，２行目用の文字列を作り、それを改行でさらに繋げる
                result = String.Join("\r\n", rows);
            }
            catch (Exception ex)
            {
                LoggerWrap.Warning(ex.Message, ex.StackTrace);
            }
            return result;
        }

        /// <summary>
        /// 選択されているセルの列情報を取得します。（重複の削除）
        /// </summary>
        /// <param name="grid"></param>
        protected override List<UltraGridColumn> GetColumnsSelectedCells(UltraGrid grid)
        {
            // Collects the distinct columns of the selected cells in first-seen order. An empty
            // selection throws at Cells[0]; the catch logs it and an empty list is returned.
            List<UltraGridColumn> result = new List<UltraGridColumn>();
            try
            {
                int wkIndexBuf = grid.Selected.Cells[0].Row.Index;
                foreach (UltraGridCell cell in grid.Selected.Cells)
                {
                    int wkIndex = cell.Row.Index;
                    //同じ列名の列がない限り登録
                    if (result.Where(q => q.Key == cell.Column.Key).Count() <= 0)
                    {
                        result.Add(cell.Column);
                    }
                }
            }
            catch (Exception ex)
            {
                LoggerWrap.Warning(ex.Message, ex.StackTrace);
            }

            return result;
        }

        /// <summary>
        /// 各列に分割があるやつの分割数を計算、分割は列名で区別する
        /// </summary>
        /// <param name="columns"></param>
        /// <returns></returns>
        private int getCountSplitColumns(List<UltraGridColumn> columns)
        {
            // Counts the distinct prefixes formed by the first two parts of each key. NAIYO_1_99,
            // HYOKA_1_99 and HYOKA_2_99 give NAIYO_1, HYOKA_1 and HYOKA_2, so the count is 3. Each
            // key needs at least one underscore, otherwise keys[1] throws.
            List<string> wkList = new List<string>();
            foreach (var column in columns)
            {
                string[] keys = column.Key.Split(new char[] { ___INDEX_DELIMITER });
                string wkColumn = keys[0] + "_" + keys[1];
                if (wkList.IndexOf(wkColumn) < 0)
                {
                    wkList.Add(wkColumn);
                }
            }
            return wkList.Count;
        }

        /// <summary>
        /// 行、列指定からセルに値を貼り付ける
        /// </summary>
        /// <param name="grid"></param>
        /// <param name="row"></param>
        /// <param name="column"></param>
        /// <param name="value"></param>
        protected override void SetCellPastData(UltraGrid grid, int row, UltraGridColumn column, string value)
        {
            // Writes one pasted value, skipping rows past the end and cells whose Activation is
            // not AllowEdit. When IsColumnsSelectedCells returns true, the value is taken without
            // the check; otherwise it is validated and messages are shown. A grade that fails
            // validation becomes null, while a content value that fails is still written.
            string wkKey = column.Key;
            //貼付け行が行数を超えてたら終了
            if (grid.Rows.Count <= row)
            {
                return;
            }
            UltraGridCell cell = grid.Rows[row].Cells[wkKey];

            if (cell.Activation != Activation.AllowEdit)
            {
                return;
            }

            //超えてなかったら
            bool colKind = this.IsColumnsSelectedCells(grid, false);
            //コピペ先のセルが一マス分（テキスト一行分に相当；処理に直接関係なし）なら、
            //テキストと貼付け先のセルが適切な規定に沿っているかを判定
            if (colKind || this._IsEffectiveGridActiveValue(cell, value, true))
            {
                // Example: pasting an empty string into HYOKA_3_99 with colKind false fails the
                // value list and is nulled in the else branch; with colKind true it is nulled
                // here.
                if (cell.Column.Key.StartsWith("HYOKA_") && value == String.Empty)
                {
                    value = null;
                }
            }
            else
            {
                //超えてたら空にする
                if (cell.Column.Key.StartsWith("HYOKA_"))
                {
                    value = null;
                }
            }
            //セルの値をテキストに変更、その変更を通知
            cell.SetValue(value, true);
        }
        /// <summary>
        /// すべてのセルで評価欄のABCはForeColorを変え直す（コピペ後に使う）
        /// </summary>
        /// <param name="grid"></param>
        protected override void ReChangeFontColorOfABC(UltraGrid grid)
        {
            // Reapplies grade colouring to every row of the given grid after a paste, using the
            // same HEAD and HYOKA key tests as ugdRight_InitializeRow.
            try
            {
                {
                    UltraGridRow wkRow;
                    //引数指定したグリッドのすべての行に
                    for (int i = 0; i < grid.Rows.Count(); i++) //すべての行について
                    {
                        wkRow = grid.Rows[i];

                        //ちょっと汚いけど、foreachでまわしていく
                        foreach (UltraGridCell wkCell in wkRow.Cells)
                        {
                            if (!wkCell.Column.Key.StartsWith("HEAD"))
                            {
                                if (wkCell.Column.Key.Contains("HYOKA"))
                                {
                                    base.ChangeFontColorOfABC(wkCell);
                                }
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

        /// <summary>
        /// 要録チェック
        /// </summary>
        protected override bool CheckIsOfYouroku(UltraGrid grid, bool dispMsg)
        {
            // Returns true, meaning the action is blocked, when the grid has no active cell or
            // when ugdRight's active cell is not AllowEdit. The message appears only in the second
            // case and only when dispMsg is true. The grid argument is used only for the null
            // test, and callers in this class pass ugdRight.
            if (grid.ActiveCell == null)
            {
                return true;
            }
            //通：要録チェックはぜんぶ個人別入力なのでこれでよいっぽい
            bool result = this.ugdRight.ActiveCell.Activation != Activation.AllowEdit;
            if (result && dispMsg)
            {
                this.ShowNotifyErrorMessage("この操作は無効です\n要録評価以外の内容を変更することはできません");
            }
            return result;
        }

        #endregion コピー＆貼付＆削除用メソッド

        #endregion メソッド

        #region コンポーネント デザイナで生成されたコード

        /// <summary>
        /// Disposes the designer component container, when there is one, before the base class
        /// releases its own resources.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (this.components != null))
            {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Designer setup giving both visible grids the same appearance. Layout is suspended and
        /// BeginInit and EndInit wrap the changes so they take effect together.
        /// </summary>
        private void InitializeComponent()
        {
            Infragistics.Win.Appearance wkAppearance;
            this.pnlSubHeader.SuspendLayout();
            this.pnlSubBody.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.ugdRight)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ugdLeft)).BeginInit();
            this.SuspendLayout();
            // 
            // ugdRight
            // 
            wkAppearance = new Infragistics.Win.Appearance();
            wkAppearance.BackColor = System.Drawing.SystemColors.Window;
            wkAppearance.BorderColor = System.Drawing.SystemColors.InactiveCaption;
            this.ugdRight.DisplayLayout.Appearance = wkAppearance;
            this.ugdRight.DisplayLayout.BorderStyle = Infragistics.Win.UIElementBorderStyle.Solid;
            this.ugdRight.DisplayLayout.CaptionVisible = Infragistics.Win.DefaultableBoolean.False;
            this.ugdRight.DisplayLayout.GroupByBox.BorderStyle = Infragistics.Win.UIElementBorderStyle.Solid;
            this.ugdRight.DisplayLayout.GroupByBox.Hidden = true;
            this.ugdRight.DisplayLayout.MaxColScrollRegions = 1;
            this.ugdRight.DisplayLayout.MaxRowScrollRegions = 1;
            wkAppearance = new Infragistics.Win.Appearance();
            wkAppearance.BackColor = System.Drawing.SystemColors.Window;
            wkAppearance.ForeColor = System.Drawing.SystemColors.ControlText;
            this.ugdRight.DisplayLayout.Override.ActiveCellAppearance = wkAppearance;
            wkAppearance = new Infragistics.Win.Appearance();
            wkAppearance.BackColor = System.Drawing.SystemColors.Highlight;
            wkAppearance.ForeColor = System.Drawing.SystemColors.HighlightText;
            this.ugdRight.DisplayLayout.Override.ActiveRowAppearance = wkAppearance;
            this.ugdRight.DisplayLayout.Override.BorderStyleCell = Infragistics.Win.UIElementBorderStyle.Dotted;
            this.ugdRight.DisplayLayout.Override.BorderStyleRow = Infragistics.Win.UIElementBorderStyle.Dotted;
            wkAppearance = new Infragistics.Win.Appearance();
            wkAppearance.BackColor = System.Drawing.SystemColors.Window;
            this.ugdRight.DisplayLayout.Override.CardAreaAppearance = wkAppearance;
            wkAppearance = new Infragistics.Win.Appearance();
            wkAppearance.BorderColor = System.Drawing.Color.Silver;
            wkAppearance.TextTrimming = Infragistics.Win.TextTrimming.EllipsisCharacter;
            this.ugdRight.DisplayLayout.Override.CellAppearance = wkAppearance;
            this.ugdRight.DisplayLayout.Override.CellClickAction = Infragistics.Win.UltraWinGrid.CellClickAction.EditAndSelectText;
            this.ugdRight.DisplayLayout.Override.CellPadding = 0;
            wkAppearance = new Infragistics.Win.Appearance();
            wkAppearance.BackColor = System.Drawing.SystemColors.Control;
            wkAppearance.BackColor2 = System.Drawing.SystemColors.ControlDark;
            wkAppearance.BackGradientAlignment = Infragistics.Win.GradientAlignment.Element;
            wkAppearance.BackGradientStyle = Infragistics.Win.GradientStyle.Vertical;
            wkAppearance.BorderColor = System.Drawing.SystemColors.Window;
            this.ugdRight.DisplayLayout.Override.GroupByRowAppearance = wkAppearance;
            wkAppearance = new Infragistics.Win.Appearance();
            wkAppearance.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(192)))), ((int)(((byte)(255)))), ((int)(((byte)(255)))));
            wkAppearance.BackColor2 = System.Drawing.Color.FromArgb(((int)(((byte)(192)))), ((int)(((byte)(255)))), ((int)(((byte)(255)))));
            wkAppearance.TextHAlignAsString = "Left";
            this.ugdRight.DisplayLayout.Override.HeaderAppearance = wkAppearance;
            this.ugdRight.DisplayLayout.Override.HeaderClickAction = Infragistics.Win.UltraWinGrid.HeaderClickAction.SortSingle;
            this.ugdRight.DisplayLayout.Override.HeaderStyle = Infragistics.Win.HeaderStyle.WindowsXPCommand;
            wkAppearance = new Infragistics.Win.Appearance();
            wkAppearance.BackColor = System.Drawing.SystemColors.Window;
            wkAppearance.BorderColor = System.Drawing.Color.Silver;
            this.ugdRight.DisplayLayout.Override.RowAppearance = wkAppearance;
            this.ugdRight.DisplayLayout.Override.RowSelectors = Infragistics.Win.DefaultableBoolean.False;
            wkAppearance = new Infragistics.Win.Appearance();
            wkAppearance.BackColor = System.Drawing.SystemColors.ControlLight;
            this.ugdRight.DisplayLayout.Override.TemplateAddRowAppearance = wkAppearance;
            this.ugdRight.DisplayLayout.ScrollBounds = Infragistics.Win.UltraWinGrid.ScrollBounds.ScrollToFill;
            this.ugdRight.DisplayLayout.ScrollStyle = Infragistics.Win.UltraWinGrid.ScrollStyle.Immediate;
            this.ugdRight.Size = new System.Drawing.Size(505, 524);
            // 
            // ugdLeft
            // 
            wkAppearance = new Infragistics.Win.Appearance();
            wkAppearance.BackColor = System.Drawing.SystemColors.Window;
            wkAppearance.BorderColor = System.Drawing.SystemColors.InactiveCaption;
            this.ugdLeft.DisplayLayout.Appearance = wkAppearance;
            this.ugdLeft.DisplayLayout.BorderStyle = Infragistics.Win.UIElementBorderStyle.Solid;
            this.ugdLeft.DisplayLayout.CaptionVisible = Infragistics.Win.DefaultableBoolean.False;
            this.ugdLeft.DisplayLayout.GroupByBox.BorderStyle = Infragistics.Win.UIElementBorderStyle.Solid;
            this.ugdLeft.DisplayLayout.GroupByBox.Hidden = true;
            this.ugdLeft.DisplayLayout.MaxColScrollRegions = 1;
            this.ugdLeft.DisplayLayout.MaxRowScrollRegions = 1;
            wkAppearance = new Infragistics.Win.Appearance();
            wkAppearance.BackColor = System.Drawing.SystemColors.Window;
            wkAppearance.ForeColor = System.Drawing.SystemColors.ControlText;
            this.ugdLeft.DisplayLayout.Override.ActiveCellAppearance = wkAppearance;
            wkAppearance = new Infragistics.Win.Appearance();
            wkAppearance.BackColor = System.Drawing.SystemColors.Highlight;
            wkAppearance.ForeColor = System.Drawing.SystemColors.HighlightText;
            this.ugdLeft.DisplayLayout.Override.ActiveRowAppearance = wkAppearance;
            this.ugdLeft.DisplayLayout.Override.BorderStyleCell = Infragistics.Win.UIElementBorderStyle.Dotted;
            this.ugdLeft.DisplayLayout.Override.BorderStyleRow = Infragistics.Win.UIElementBorderStyle.Dotted;
            wkAppearance = new Infragistics.Win.Appearance();
            wkAppearance.BackColor = System.Drawing.SystemColors.Window;
            this.ugdLeft.DisplayLayout.Override.CardAreaAppearance = wkAppearance;
            wkAppearance = new Infragistics.Win.Appearance();
            wkAppearance.BorderColor = System.Drawing.Color.Silver;
            wkAppearance.TextTrimming = Infragistics.Win.TextTrimming.EllipsisCharacter;
            this.ugdLeft.DisplayLayout.Override.CellAppearance = wkAppearance;
            this.ugdLeft.DisplayLayout.Override.CellClickAction = Infragistics.Win.UltraWinGrid.CellClickAction.EditAndSelectText;
            this.ugdLeft.DisplayLayout.Override.CellPadding = 0;
            wkAppearance = new Infragistics.Win.Appearance();
            wkAppearance.BackColor = System.Drawing.SystemColors.Control;
            wkAppearance.BackColor2 = System.Drawing.SystemColors.ControlDark;
            wkAppearance.BackGradientAlignment = Infragistics.Win.GradientAlignment.Element;
            wkAppearance.BackGradientStyle = Infragistics.Win.GradientStyle.Vertical;
            wkAppearance.BorderColor = System.Drawing.SystemColors.Window;
            this.ugdLeft.DisplayLayout.Override.GroupByRowAppearance = wkAppearance;
            wkAppearance = new Infragistics.Win.Appearance();
            wkAppearance.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(192)))), ((int)(((byte)(255)))), ((int)(((byte)(255)))));
            wkAppearance.BackColor2 = System.Drawing.Color.FromArgb(((int)(((byte)(192)))), ((int)(((byte)(255)))), ((int)(((byte)(255)))));
            wkAppearance.TextHAlignAsString = "Left";
            this.ugdLeft.DisplayLayout.Override.HeaderAppearance = wkAppearance;
            this.ugdLeft.DisplayLayout.Override.HeaderClickAction = Infragistics.Win.UltraWinGrid.HeaderClickAction.SortSingle;
            this.ugdLeft.DisplayLayout.Override.HeaderStyle = Infragistics.Win.HeaderStyle.WindowsXPCommand;
            wkAppearance = new Infragistics.Win.Appearance();
            wkAppearance.BackColor = System.Drawing.SystemColors.Window;
            wkAppearance.BorderColor = System.Drawing.Color.Silver;
            this.ugdLeft.DisplayLayout.Override.RowAppearance = wkAppearance;
            this.ugdLeft.DisplayLayout.Override.RowSelectors = Infragistics.Win.DefaultableBoolean.False;
            wkAppearance = new Infragistics.Win.Appearance();
            wkAppearance.BackColor = System.Drawing.SystemColors.ControlLight;
            this.ugdLeft.DisplayLayout.Override.TemplateAddRowAppearance = wkAppearance;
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
        #endregion コンポーネント デザイナで生成されたコード

    }
}
