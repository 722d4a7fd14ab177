using Infragistics.Win.UltraWinGrid;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Transactions;
using System.Windows;
using System.Windows.Forms;
using System.Xml.Linq;
using GrapeCity.ActiveReports.Document;
using quateto.Common;
using quateto.Common.Controls;
using quateto.Common.Controls.Main;
using quateto.Common.Controls.Main.Navi;
using quateto.Common.Forms;
using quateto.Settei.Logics;
using quateto.TsuchihyoInput.Controls.Main.Navi;
using quateto.TsuchihyoInput.Logics;
using quateto.TsuchihyoInput.Reports;
using zaltaZo;
using zaltaZo.Common;
using zaltaZo.Common.Extensions;
using zaltaZo.Common.Utils;
using zaltaZo.Data;
using zaltaZo.Data.Entities;
using zaltaZo.Data.Enums;
using zaltaZo.Data.Models;
using quateto.Common.Misc;

namespace quateto.TsuchihyoInput.Controls.Main.Sub
{
    /// <summary>
    /// 外国語活動評価（個別）
    /// </summary>
    public class HyokaGaikokugoKatudoJido : SubHasGridBase
    {
        private const string ___TITLE = "外国語活動の時間の記録(個別)";

        /// <summary>
        /// [置換対象がありませんでした]メッセージ
        /// </summary>
        private const string NOT_REPLACE_MESSAGE = "置換対象がありませんでした。";

        /// <summary>
        /// 置換件数（{0}はint）
        /// </summary>
        private const string REPLACE_COUNT_MESSAGE = "{0}件の置換を行いました。";

        /// <summary>
        /// テスト種別コード（その他）
        /// </summary>
        private const int ___TEST_OTHER_CD = 1;

        /// <summary>
        /// DbEntityListのインデックス区切り文字
        /// </summary>
        private const char ___INDEX_DELIMITER = '_';

        /// <summary>
        /// 左側グリッドの幅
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
        /// 左・右位置のオフセット幅
        /// </summary>
        private const int ___LEFT_RIGHT_SPACE_OFFSET = -2;

        /// <summary>
        /// 右位置のオフセット幅
        /// </summary>
        private const int ___RIGHT_SPACE_OFFSET = 4;

        /// <summary>
        /// 下位置のオフセット幅
        /// </summary>
        private const int ___BOTTOM_SPACE_OFFSET = 1;
        private const int ___TASSEI_TEST_TYPE = 22;
        /// <summary>
        /// Fallback byte limit used by _IsEffectiveGridActiveValue when _validateData has no entry
        /// for a column; the error message reports it halved, so 250 bytes is shown as 125
        /// full-width characters.
        /// </summary>
        private const int ___INPUT_MAX_LENGTH = 250;

        /// <summary>
        /// 右ナビゲーション
        /// </summary>
        private RightNaviHyoka _rightNavi;

        /// <summary>
        /// Table bound to the right grid through a BindingSource, so grid edits end up in its rows;
        /// LoadGridData replaces it on every load, and SaveData passes this same instance to
        /// SetGaikokugoKatudoData.
        /// </summary>
        private System.Data.DataTable _dtGaikokugoKatudo { get; set; }

        /// <summary>
        /// Rebuilt by PrintLoadData right before each print from the same cached records as the
        /// screen table, but with the last argument true; PreviewPrint filters its rows by JIDO_CD
        /// or by JIDO_SYUSSEKI_BANGO range.
        /// </summary>
        private System.Data.DataTable _dtGaikokugoKatudoForPrint { get; set; }

        /// <summary>
        /// Report/column configuration fetched in InitializeControl; it is read by both column
        /// builders in SetupGrid, by GetValidateInputLength when the length limits are built, and
        /// by the report in PreviewPrint, so it must be loaded before any of those run.
        /// </summary>
        private XElement _customConfigXML;
        /// <summary>
        /// Custom item type list; the entries with IS_USE == 1, ordered by ORDERNO, decide which
        /// "NAIYO_CUSTOM_" columns save-time validation, replace-all and bulk phrase paste visit.
        /// </summary>
        private List<UserCustomKomokuData> _customTypeData;
        /// <summary>
        /// Records taken from the cache; refreshed in InitializeLoadData and again after a
        /// successful save, and used as the source of both the screen table and the print table.
        /// </summary>
        private List<JidoSidoTuutiData> _jidoSidoTuutiData;
        /// <summary>
        /// Length limits looked up by column key with "CUSTOM" replaced by "KANTEN"; built last in
        /// InitializeLoadData because it depends on both _customConfigXML and _customTypeData.
        /// </summary>
        private List<ValidateData> _validateData;

        /// <summary>
        /// Set in InitializeControl; InitializeLoadData reads _xelmSettei from this path, so
        /// InitializeControl has to run first.
        /// </summary>
        private string _xmlPath;
        private XElement _xelmSettei;

        private System.ComponentModel.IContainer components;

        /// <summary>
        /// 外国語活動（個別）評価ロジック
        /// </summary>
        private HyokaGaikokugoKatudoJidoLogic HyokaGaikokugoKatudoJidoLogic = new HyokaGaikokugoKatudoJidoLogic(BLCLSID.HyokaGaikokugoKatudoJidoLogic);

        /// <summary>
        /// Supplies the settings XML path, the settings XML itself and the custom type list that
        /// shape the right grid's columns.
        /// </summary>
        private SetteiGaikokugoKatudoTypeLogic SetteiGaikokugoKatudoTypeLogic = new SetteiGaikokugoKatudoTypeLogic(BLCLSID.SetteiGaikokugoKatudoTypeLogic);

        /// <summary>
        /// 外国語活動評価（個別）コンストラクタ
        /// </summary>
        /// <param name="uctlLeftNavi"></param>
        /// <param name="uctlRightNavi"></param>
        public HyokaGaikokugoKatudoJido(LeftNavi uctlLeftNavi, RightNaviHyoka uctlRightNavi)
        {
            //デザイナのサポートに必要なメソッドです 
            InitializeComponent();

            _useCacheModeType = CACHE_MODE_TYPE.TSUCHIHYO;
            IsUnderDevelopmentFunc = false;
            this.TitleName = "外国語活動の時間の記録（個別）";

            //左ナビゲーション
            this._leftNavi = uctlLeftNavi;

            //右ナビゲーションの初期化
            this._rightNavi = uctlRightNavi;
            // Same code as the "504" string passed to GetCustomReportSettingXML in
            // InitializeControl; change both together or the navigator and the report config refer
            // to different pages.
            this._rightNavi.subPageCode = 504;

            //過去データを取得する場合、編集モードを複数行にする
            this.SetIsUsePastMultiLineMode(true);

            // Created empty here; InitializeRightNavi fills it through CreateContexMenuOfGrid, and
            // ContexMenuOfGrid_ItemClicked handles the clicks.
            this.GridContextMenuStrip = new ContextMenuStrip();

            // One dialog instance reused for every print; Printout hands it to the print form as
            // MyPrintDialog.
            this._PrintDialog = new PrintDialog();


            //コンポーネントのイベント設定
            this.Resize += new EventHandler(this.OnResize);

            //ナビゲーションのイベント設定　=> CtrlMainオブジェクトから伝達
            //  左ナビゲーションの変更
            this.LeftNaviChanged += new EventHandler(OnLeftNaviChanged);

            //  右ナビゲーションの変更
            this.RightNaviChanged += new EventHandler(OnRightNaviChanged);
            // Routed to OnUpdateData, which saves only after confirmation when IsEdit is set.
            this.UpdateData += new EventHandler(OnUpdateData);

            this.ugdLeft.AfterRowRegionScroll += new RowScrollRegionEventHandler(ugdLeft_AfterRowRegionScroll);
            this.ugdLeft.AfterCellActivate += new EventHandler(ugdLeft_AfterCellActivate);

            // Row initialization locks the input cells of rows whose GAKKI_CD is data-locked,
            // before the user can reach them.
            this.ugdRight.InitializeRow += new InitializeRowEventHandler(ugdRight_InitializeRow);
            this.ugdRight.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.ugd_KeyPress);
            this.ugdRight.KeyDown += new System.Windows.Forms.KeyEventHandler(this.ugd_KeyDown);
            this.ugdRight.Enter += new EventHandler(ugdRight_Enter);
            this.ugdRight.AfterRowRegionScroll += new RowScrollRegionEventHandler(ugdRight_AfterRowRegionScroll);
            this.ugdRight.AfterCellActivate += new EventHandler(ugdRight_AfterCellActivate);
            // AfterCellUpdate raises IsEdit, which Validate, OnUpdateData and the print path read
            // to decide whether to offer a save.
            this.ugdRight.AfterCellUpdate += new CellEventHandler(ugdRight_AfterCellUpdate);
            this.ugdRight.CellChange += new CellEventHandler(ugdRight_CellChange);
            // The activate/deactivate pair highlights, then resets, the column header and the
            // matching left-grid row while a NAIYO_ cell is current.
            this.ugdRight.BeforeCellActivate += new CancelableCellEventHandler(ugdRight_BeforeCellActivate);
            this.ugdRight.BeforeCellDeactivate += new CancelEventHandler(ugdRight_BeforeCellDeactivate);

            // Right-click opens the context menu; the double-click handler below enters edit mode.
            this.ugdRight.MouseDown += new MouseEventHandler(this.DoMouseDown_ContextMenuStrip);
            //ダブルクリックされた時に呼ばれるイベント
            //引数に編集モードの有無を指定
            this.ugdRight.DoubleClickCell += DoDoubleClickCell_EnterEditMode;
        }

        /// <summary>
        /// Parameterless constructor: it calls neither InitializeComponent nor the event wiring,
        /// and it sets no navigators, so the instance has no handlers and null navigator fields.
        /// </summary>
        public HyokaGaikokugoKatudoJido() { }

        /// <summary>
        /// コントロールの初期化
        /// </summary>
        public override void InitializeControl()
        {
            try
            {
                // Resolves the location of the settings XML file from its name; the result is used
                // later by InitializeLoadData.
                _xmlPath = this.SetteiGaikokugoKatudoTypeLogic.GetXMLPathOfHyokaItemSetting("setting_gaikokugo_katudotype.xml");

                this.pnlSubControl.Visible = false;
                this.ugdLeft.Dock = this.ugdRight.Dock = DockStyle.None;
                this.InterruptMode = false;

                // CursorMove is 1 when the first cursor radio button is checked and 2 otherwise,
                // including when IsChecked is null; _MoveCursor passes this value to
                // GetNextMoveCell.
                this._CurrentSettingValues.CursorMove = this._rightNavi.rbtnMoveCursor_1.IsChecked.GetValueOrDefault() && _rightNavi.rbtnMoveCursor_1.IsChecked.HasValue ? 1 : 2;
                // The same array is reused by OnLeftNaviChanged, so the title refreshed after
                // navigation lists the same items as the one built here.
                this._TitleInfoItems = new int[] { 1, 5 };
                this.SetCurrentSettingValues();
                _CurrentSettingValues.BunreiUserType = BUNREI_USE_TYPE.GAIKOKUGO;
                this.UpdateTitle(this.TitleName, this.MakeTitleInfo(_TitleInfoItems));


                //データロックアイコンのセット
                base.UpdateDataLockSymbol(this.HyokaGaikokugoKatudoJidoLogic.GetDataLockList(this._CurrentSettingValues.DataLock));

                // Loaded on every InitializeControl, so a class change rereads the report config
                // before InitializeLoadData builds the limits from it.
                _customConfigXML = this.HyokaGaikokugoKatudoJidoLogic.GetCustomReportSettingXML("504", _CurrentSettingValues);

            }
            catch (Exception ex)
            {
                LoggerWrap.Error(ex.Message, ex.StackTrace);
                ShowExceptionMessage(ex);
            }
        }

        /// <summary>
        /// 左ナビゲーションの初期化
        /// </summary>
        public override void InitializeLeftNavi()
        {
            // When IsUnderDevelopmentFunc is true the left navigator is left as it is; the
            // constructor sets it false.
            if (!this.IsUnderDevelopmentFunc)
            {
                //ナビゲーションの制御用パラメータ
                this._leftNavi.suspendMode = true;
                this._leftNavi.HideTangenListBox = true;

                this._leftNavi.InitTangenListBox();
                // Only the class, pupil-list (grdJido) and year/term list areas stay visible;
                // grade, subject, term and unit selectors are collapsed.
                this._leftNavi.grdGakunen.Visibility = Visibility.Collapsed;
                this._leftNavi.grdClass.Visibility = System.Windows.Visibility.Visible;
                this._leftNavi.grdKyoka.Visibility = System.Windows.Visibility.Collapsed;
                this._leftNavi.grdGakki.Visibility = System.Windows.Visibility.Collapsed;
                this._leftNavi.grdTangen.Visibility = System.Windows.Visibility.Collapsed;
                this._leftNavi.grdJido.Visibility = System.Windows.Visibility.Visible;
                this._leftNavi.HasNenkanGakkiListBox(true);

                this._leftNavi.suspendMode = false;
                this._leftNavi.ResetGakunenOfCurrentClass();
            }
        }

        /// <summary>
        /// 右ナビゲーションの初期化
        /// </summary>
        public override void InitializeRightNavi()
        {
            //ナビゲーションの制御用パラメータ
            this._rightNavi.suspendMode = true;

            //ナビゲーションボタンの表示／非表示制御
            this._rightNavi.InitializeRightNavi();
            //[登録]ボタン
            this._rightNavi.fncSave.Visibility = Visibility.Visible;
            //[印刷]ボタン
            this._rightNavi.fncPrint.Visibility = Visibility.Visible;
            //[戻る]ボタン
            this._rightNavi.fncReturn.Visibility = InterruptMode ? Visibility.Visible : Visibility.Collapsed;
            //[入力モード]
            this._rightNavi.fncInputType.Visibility = Visibility.Visible;
            //[文例出力]ボタン
            this._rightNavi.fncReadBunrei.Visibility = Visibility.Visible;
            //[文例読込]ボタン
            this._rightNavi.fncReadCustomBunrei.Visibility = Visibility.Visible;
            //[文例一括入力]ボタン
            this._rightNavi.fncAddBunreiAll.Visibility = Visibility.Collapsed;
            //[文例選択入力]ボタン
            this._rightNavi.fncAddBunreiSelect.Visibility = Visibility.Collapsed;
            //[Excel出力]ボタン
            this._rightNavi.fncOutputExcel.Visibility = Visibility.Visible;
            //[表・グラフ]ボタン
            this._rightNavi.fncGridControl.Visibility = Visibility.Visible;
            //[評価設定]ボタン
            this._rightNavi.fncSetteiKomoku.Visibility = Visibility.Collapsed;
            //[設定]ボタン
            this._rightNavi.fncSettei.Visibility = Visibility.Visible;
            //[カーソル]ボタン
            this._rightNavi.fncCursor.Visibility = Visibility.Visible;
            //[学期表示切替]ボタン
            this._rightNavi.fncDispGakkiAll.Visibility = Visibility.Collapsed;

            this._rightNavi.fncGridControl.Visibility = Visibility.Visible;
            //[コピー]ボタン
            this._rightNavi.btnCopyData.Visibility = Visibility.Visible;
            //[貼り付け]ボタン
            this._rightNavi.btnClearData.Visibility = Visibility.Visible;
            //[元に戻す]ボタン
            this._rightNavi.btnFromEmpty.Visibility = Visibility.Visible;
            //[小コピー]ボタン
            this._rightNavi.btnSmallCopyData.Visibility = Visibility.Collapsed;
            //[小貼り付け]ボタン
            this._rightNavi.btnSmallPastData.Visibility = Visibility.Collapsed;
            //[置換]
            this._rightNavi.btnReplaceText.Visibility = Visibility.Visible;

            //入力選択ラジオボタンのラベル
            this._rightNavi.rbtnInputType_1.Content = "個人別";
            // Labels for the two input-type radio buttons; the first is checked by default just
            // below.
            this._rightNavi.rbtnInputType_2.Content = "一覧表";
            //初期値として「個人別」にする。
            this._rightNavi.rbtnInputType_1.IsChecked = true;

            //右ナビゲーションのボタン名称変更
            this._rightNavi.btnCopyData.Content = "コピー";
            this._rightNavi.btnClearData.Content = "貼り付け";
            this._rightNavi.btnFromEmpty.Content = "元に戻す";

            //右ナビゲーションの制御用パラメータ
            this._rightNavi.suspendMode = false;

            // The NAME values "copy", "past" and "del" must match the cases in
            // ContexMenuOfGrid_ItemClicked; an item with any other name does nothing when clicked.
            var ITEMS = new ContextMenuItems[] {
                new ContextMenuItems() { NAME = "copy", TEXT = "コピー", IS_USE = true},
                new ContextMenuItems() { NAME = "past", TEXT = "貼り付け", IS_USE = true},
                new ContextMenuItems() { NAME = "del", TEXT = "削除", IS_USE = true}
            };

            this.CreateContexMenuOfGrid(ITEMS.ToList());
        }

        /// <summary>
        /// クラス変更時のコントロール・ナビゲーションの再初期化
        /// </summary>
        public override void InitialaizeClassControl()
        {
            // Order matters: InitializeControl reloads the settings the navigators and later loads
            // depend on, then the left and right navigators are rebuilt.
            try
            {
                this.InitializeControl();
                this.InitializeLeftNavi();
                this.InitializeRightNavi();
            }
            catch (Exception ex)
            {
                LoggerWrap.Error(ex.Message, ex.StackTrace);
                ShowExceptionMessage(ex);
            }
        }
        /// <summary>
        /// 画面に戻った時の再初期化
        /// </summary>
        public override void InitialaizeReturnControl()
        {
            //左ナビゲーションの初期化
            this.InitializeLeftNavi();
            // Settings are refreshed before InitializeLoadData so that the data read matches the
            // class currently selected in the navigator.
            base.SetCurrentSettingValues();

            // Same load sequence as a class change: settings and records, then grid layout, then
            // data.
            this.InitializeLoadData();
            this.PreLoadData();
            this.SetupGrid();
            //  データグリッド
            this.LoadData();
        }

        /// <summary>
        /// 設定と入力データの読込
        /// </summary>
        protected override void InitializeLoadData()
        {
            try
            {
                // _xmlPath must already be set; the custom type list is merged from this XML and
                // the default type list, and the length limits need both the report config and
                // that list, so this order cannot change.
                this._xelmSettei = SetteiGaikokugoKatudoTypeLogic.GetSettingXML(_xmlPath);
                this._jidoSidoTuutiData = this.HyokaGaikokugoKatudoJidoLogic.GetJidoSidoTuutiData(this.GetCacheOfGaikokugoKatudoData,
                                                                     base._CurrentSettingValues);
                this._customTypeData = this.SetteiGaikokugoKatudoTypeLogic.GetCustomTypeDataXML(this._xelmSettei,
                                                                                     SetteiGaikokugoKatudoTypeLogic.GetDefaultCustomTypeDataTypeList(),
                                                                                     _CurrentSettingValues,
                                                                                     false);
                this._validateData = HyokaGaikokugoKatudoJidoLogic.GetValidateInputLength(this._customConfigXML, this._customTypeData);
            }
            catch (Exception ex)
            {
                LoggerWrap.Error(ex.Message, ex.StackTrace);
                ShowExceptionMessage(ex);
            }
        }

        /// <summary>
        /// データグリッドの初期化前のロード処理
        /// </summary>
        protected override void PreLoadData()
        {
        }

        /// <summary>
        /// データグリッドの初期化
        /// </summary>
        protected void InitializeGridData()
        {
        }


        /// <summary>
        /// Both grids are exposed to the base class, which applies its shared grid handling to
        /// them.
        /// </summary>
        protected override UltraGrid[] FormGrids
        {
            get { return new UltraGrid[] { this.ugdLeft, this.ugdRight }; }
        }

        /// <summary>
        /// グリッドの初期設定処理
        /// </summary>
        protected override void SetupGrid()
        {
            //グリッドの項目移動、並び替え、固定を不可。
            //列のサイズ変更を不可とする。
            base.SetupGrid();

            UltraGridBand band;

            // Data sources are detached before the columns are rebuilt; LoadGridData binds new
            // sources afterwards.
            this.ugdLeft.DataSource = null; //グリッドのデータのみクリア
            this.ugdRight.DataSource = null; //グリッドのデータのみクリア

            // Applies the grid scale from the current settings before the columns are generated.
            this.HyokaGaikokugoKatudoJidoLogic.SetScaleOfGrid(this._CurrentSettingValues);

            #region 左側グリッド
            //データ表示設定
            band = this.ugdLeft.DisplayLayout.Bands[0];    //1つ目のバンド
            band.RowLayoutStyle = RowLayoutStyle.ColumnLayout;


            //カラム成型
            this.HyokaGaikokugoKatudoJidoLogic.AddDataColumnLeft(band, null, false, false, _customConfigXML);

            // Width of the generated left layout plus 2 pixels, stored so OnResize can restore it;
            // for example a resolved card width of 150 gives a 152-pixel left grid.
            _ugdLefWidth = band.CardWidthResolved + 2;

            //スクロールバーの設定
            this.ugdLeft.DisplayLayout.Scrollbars = Scrollbars.Default;
            //空行表示
            this.ugdLeft.DisplayLayout.EmptyRowSettings.ShowEmptyRows = true;




            //グリッドの位置とサイズ
            this.ugdLeft.Left = ___GRID_LEFT_POSITION;
            this.ugdLeft.Top = ___GRID_TOP_POSITION;
            // One pixel shorter than the body panel; the right grid copies this height.
            this.ugdLeft.Height = this.pnlSubBody.Height - 1;

            this.ugdLeft.Width = this._ugdLefWidth;
            #endregion

            #region 右側グリッド
            //データ表示設定
            band = this.ugdRight.DisplayLayout.Bands[0];    //1つ目のバンド
            band.RowLayoutStyle = RowLayoutStyle.ColumnLayout;

            //カラム成型
            this.HyokaGaikokugoKatudoJidoLogic.AddDataColumnRight(band,
                                                                  null,
                                                                  false,
                                                                  false,
                                                                  _customTypeData,
                                                                 _customConfigXML); 

            this.ugdRight.DisplayLayout.Override.TipStyleCell = TipStyle.Hide;

            //空行表示
            this.ugdRight.DisplayLayout.EmptyRowSettings.ShowEmptyRows = true;

            //グリッドの位置とサイズ
            this.ugdRight.Top = this.ugdLeft.Top;
            // The right grid starts 2 pixels before the left grid's right edge: with a 152-pixel
            // left grid, Left = 4 + 152 - 2 = 154.
            this.ugdRight.Left = ___GRID_LEFT_POSITION + this.ugdLeft.Width + ___LEFT_RIGHT_SPACE_OFFSET;
            // Fills the rest of the panel less a 4-pixel right margin: with a panel 800 wide,
            // Width = 800 - (152 + 4 - 2) - 4 = 642.
            this.ugdRight.Width = this.pnlSubBody.Width - (this.ugdLeft.Width + ___GRID_LEFT_POSITION + ___LEFT_RIGHT_SPACE_OFFSET) - ___RIGHT_SPACE_OFFSET;
            this.ugdRight.Height = this.ugdLeft.Height;


            // Shows the full editor in every cell instead of only in the active one.
            this.ugdRight.DisplayLayout.Override.CellDisplayStyle = CellDisplayStyle.FullEditorDisplay;

            // Extended cell selection lets several cells be selected at once for the multi-cell
            // copy, paste and delete helpers.
            this.SetupDisplayLayoutCellSelectMode(this.ugdRight, CellClickAction.CellSelect, SelectType.Extended);
            #endregion
        }

        /// <summary>
        /// グリッドのデータ初期化
        /// </summary>
        /// <returns></returns>
        protected override bool LoadGridData()
        {
            try
            {
                // Left grid rows come from the term list for the current settings; the cell
                // highlighting uses the same row index in both grids, so the two sources are
                // expected to line up row for row.
                this.ugdLeft.DataSource = new BindingSource(this.HyokaGaikokugoKatudoJidoLogic.GetGakkiListData(_CurrentSettingValues), null);

                // The last argument false builds the screen version of the table; PrintLoadData
                // passes true for the print version.
                _dtGaikokugoKatudo = this.HyokaGaikokugoKatudoJidoLogic.CreateCustomTuutiKomokuForGridData(_jidoSidoTuutiData,
                                                                                                            _customTypeData,
                                                                                                            base.GetCacheOfJidoData,
                                                                                                            _CurrentSettingValues,
                                                                                                            false);

                this.ugdRight.DataSource = new BindingSource(_dtGaikokugoKatudo, null);

                // Applies the base class's hyphenation setting to the right grid.
                base.SetGridHyphenation(this.ugdRight);
            }
            catch (Exception ex)
            {
                LoggerWrap.Error(ex.Message, ex.StackTrace);
                throw new ApplicationException("グリッド用データの初期化に失敗しました。", ex);
            }
            return true;
        }

        private void PrintLoadData()
        {
            _dtGaikokugoKatudoForPrint = this.HyokaGaikokugoKatudoJidoLogic.CreateCustomTuutiKomokuForGridData(_jidoSidoTuutiData,
                                                                                                                _customTypeData,
                                                                                                                base.GetCacheOfJidoData,
                                                                                                                _CurrentSettingValues,
                                                                                                                true);
        }

        /// <summary>
        /// 情報の保存処理（デフォルト：メッセージ表示あり・入力チェックあり）
        /// </summary>
        protected override bool SaveData()
        {
            // The parameterless save uses the overload with true.
            return this.SaveData(true);
        }

        /// <summary>
        /// 情報の保存処理（登録成功メッセージ表示の有無を指定可能・入力チェックあり）
        /// </summary>
        /// <param name="messageDisp">true:正常に保存できました　false:メッセージ非表示</param>
        /// <returns></returns>
        protected override bool SaveData(bool messageDisp)
        {
            var result = false;

            try
            {
                // PreSave clears the active cells so that an in-progress cell edit is ended before
                // the bound table is written.
                base.PreSaveData();

                PreSave();

                // The connection is opened inside the scope so its work takes part in the
                // transaction; when the status is not success, the block is left without calling
                // doCommit.
                using (TransactionScope transactionScope = new TransactionScope())
                {
                    //==データベースへのコネクションの取得・設定
                    _dcOfTsuchi.Connect(false);

                    //保存処理
                    ResultEnumStatus resultTmpEnumStatus = this.HyokaGaikokugoKatudoJidoLogic.SetGaikokugoKatudoData(this._dcOfTsuchi,
                                                                                                                     this._dtGaikokugoKatudo,
                                                                                                                     this._CurrentSettingValues);

                    // Only a success status commits; any other status shows its message if it has
                    // one, and the method returns false.
                    if (resultTmpEnumStatus == ResultEnumStatus.ProcessingSuccess)
                    {
                        //Commit
                        base.doCommit(transactionScope, false);

                        string propMsg = string.Empty;

                        // 登録後に入力チェックを行い、エラーがあれば登録済みである旨をメッセージに加えて表示する。
                        if (this._ValidateSaveData(false, ref propMsg))
                        {
                            // 正常に登録しました
                            base.ShowNotifyInformationMessage("正常に登録しました");
                        }
                        else if (!string.IsNullOrEmpty(propMsg))
                        {
                            propMsg = string.Format("正常に登録しました\r\n{0}", propMsg);
                            base.ShowNotifyInformationMessage(propMsg);
                        }
                        result = true;
                        // Set true after any committed save, overriding the false that
                        // _ValidateSaveData may have written.
                        this._quatetoCache.IsValidate = true;
                    }
                    else if (!string.IsNullOrEmpty(resultTmpEnumStatus.Message))
                    {
                        base.ShowNotifyErrorMessage(resultTmpEnumStatus.Message);
                    }
                }

                if (result)
                {
                    // After a successful save the class cache is reloaded from the database and
                    // the records are rebuilt from it, so the next print reflects the saved data;
                    // the bound table is not rebuilt here.
                    int CLASS_CD = this._CurrentSettingValues.ClassCd;

                    this._quatetoCache.AppRecodeData.GaikokugoKatudoData = this.HyokaGaikokugoKatudoJidoLogic.GetCaheDataByClassOfGaikokugoKatudo(this._dcOfTsuchi, CLASS_CD);
                    this._jidoSidoTuutiData = this.HyokaGaikokugoKatudoJidoLogic.GetJidoSidoTuutiData(this.GetCacheOfGaikokugoKatudoData,
                                                                          base._CurrentSettingValues);
                }
            }
            catch (System.Exception ex)
            {
                // Any exception is logged as a warning and shown, and result stays false, so
                // callers such as Validate and the print path treat it as a failed save.
                LoggerWrap.Warning(ex.Message, ex.StackTrace);
                ShowExceptionMessage(ex);
            }
            finally
            {
                // The connection is closed in every case, including after an exception.
                this._dcOfTsuchi.DisConnect();
            }

            return result;
        }

        #region 現在編集しているセルを完了させる
        /// <summary>
        /// 現在編集しているセルを完了させる
        /// </summary>
        public void PreSave()
        {
            try
            {
                // Setting ActiveCell to null on both grids ends cell editing and commits any
                // pending text to the bound rows.
                this.ugdLeft.ActiveCell = null;
                this.ugdRight.ActiveCell = null;
                // Also clears the multi-cell selection on the right grid.
                this.ugdRight.Selected.Cells.Clear();
            }
            catch (Exception ex)
            {

                LoggerWrap.Warning(ex.Message, ex.StackTrace);
            }
        }
        #endregion

        /// <summary>
        ///親画面（[通知表入力コストコントロールメイン]）で、他の画面に遷移する前に、
        ///内容の変更チェックと登録確認を行うメソッド
        /// </summary>
        /// <returns></returns>
        public override bool Validate()
        {
            try
            {
                // This method always returns true. Whether navigation may continue is carried by
                // _quatetoCache.IsValidate instead: it is false after a failed save, and true
                // after the user declines to save.
                if (this.IsEdit)
                {
                    //文例ウィンドウを閉じる
                    this.CloseTuutiBunreiWindow();
                    this.CloseReplaceTextWindow();
                    this.CloseInsertCustomBunreiWindow();

                    if (base.ShowYesNoMessage("データが変更されております。保存しますか？"))
                    {
                        if (!this.SaveData(false))
                        {
                            //「登録ボタン」押下時、入力チェックメソッドでエラーがあった場合は画面遷移させない。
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
            catch (Exception ex)
            {
                LoggerWrap.Error(ex.Message, ex.StackTrace);
                // Unlike most handlers here, the exception is rethrown after logging, so the
                // parent sees the failure.
                throw;
            }
        }

        #region _ValidateSaveData 登録前ﾁｪｯｸ
        /// <summary>登録前ﾁｪｯｸ</summary>
        /// <returns>false:登録失敗、true:登録続行</returns>
        private bool _ValidateSaveData()
        {
            // Convenience overload that shows messages and discards the message text.
            var inMsg = string.Empty;
            return this._ValidateSaveData(true, ref inMsg);
        }

        /// <summary>登録前ﾁｪｯｸ</summary>
        /// <param name="isShowMsg">メッセージを出力するか否か true:出力する、false:出力しない</param>
        /// <param name="outMsg"></param>
        /// <returns>false:登録失敗、true:登録続行</returns>
        private bool _ValidateSaveData(bool isShowMsg, ref string outMsg)
        {
            // Stays true when no custom type is in use or when every checked cell passes.
            var result = true;
            try
            {
                var grid = this.ugdRight;

                foreach (var row in grid.Rows)
                {
                    string CUSTOM_TYPE_CD = "";
                    // Scans rows in order and, within a row, used custom types in ORDERNO order;
                    // the first cell over its limit ends the scan.
                    foreach (var customType in _customTypeData.Where(q => q.IS_USE == 1).OrderBy(o => o.ORDERNO).ToList())
                    {
                        CUSTOM_TYPE_CD = customType.CUSTOM_TYPE_CD.ToString();
                        UltraGridCell cell = row.Cells["NAIYO_CUSTOM_" + CUSTOM_TYPE_CD];
                        if (!_IsEffectiveGridActiveValue(cell, cell.Value.ToString(), isShowMsg, ref outMsg))
                        {
                            // A failing visible cell is put into edit mode with its text selected,
                            // even when isShowMsg is false, so the user lands on the offending
                            // text.
                            if (!cell.Column.Hidden)
                            {
                                //入力モードに切り替え
                                grid.PerformAction(UltraGridAction.EnterEditMode);

                                //セルの文字列が選択されます。
                                cell.SelectAll();
                            }
                            result = false;

                            return result;
                        }
                    }

                }

            }
            catch (Exception ex)
            {
                LoggerWrap.Error(ex.Message, ex.StackTrace);
                // Exceptions, such as a used custom type with no matching column, are rethrown
                // wrapped in ApplicationException.
                throw new ApplicationException("登録前ﾁｪｯｸで例外が発生しました。", ex);
            }
            finally
            {
                // Whatever the outcome, the result is copied to the cache's IsValidate flag; an
                // exception leaves it true, because result is still true when the finally block
                // runs.
                this._quatetoCache.IsValidate = result;
            }
            return result;
        }
        #endregion

        #region _IsEffectiveGridActiveValue 入力欄(有効文字列)ﾁｪｯｸ
        /// <summary>入力欄(有効文字列)ﾁｪｯｸ</summary>
        /// <param name="cell">ｾﾙ</param>
        /// <param name="targetValue">入力値</param>
        /// <param name="isShowMsg">true:ﾒｯｾｰｼﾞ出力する、false:出力しない</param>
        /// <returns>true：OK、false：NG</returns>
        private bool _IsEffectiveGridActiveValue(UltraGridCell cell, string targetValue, bool isShowMsg)
        {
            // Overload for callers that only need the pass/fail result.
            var outMsg = string.Empty;
            return this._IsEffectiveGridActiveValue(cell, targetValue, isShowMsg, ref outMsg);
        }

        /// <summary>入力欄(有効文字列)ﾁｪｯｸ</summary>
        /// <param name="cell">ｾﾙ</param>
        /// <param name="targetValue">入力値</param>
        /// <param name="isShowMsg">true:ﾒｯｾｰｼﾞ出力する、false:出力しない</param>
        /// <param name="outMsg"></param>
        /// <returns>true：OK、false：NG</returns>
        private bool _IsEffectiveGridActiveValue(UltraGridCell cell, string targetValue, bool isShowMsg, ref string outMsg)
        {
            var result = true;

            bool result_LengthValidity = true;
            try
            {
                // Only AllowEdit cells are measured; locked cells (ActivateOnly) always pass.
                if (cell.Activation == Activation.AllowEdit)
                {
                    //フォームに入力された値の文字数Key
                    string key = cell.Column.Key.Replace("CUSTOM", "KANTEN");

                    ValidateData list = HyokaGaikokugoKatudoJidoLogic.GetValidateValue(_validateData, key);
                    // A found entry supplies the byte limit from its VALUE; a VALUE that is not a
                    // number throws, the exception is caught below, and the cell is treated as
                    // valid.
                    int fromForm_MaxByteLength = (list != null) ? int.Parse(list.VALUE) : ___INPUT_MAX_LENGTH; //byte数

                    // Leading and trailing spaces are trimmed before the byte length is checked.
                    result_LengthValidity = base.CheckByteLength(targetValue.Trim(), fromForm_MaxByteLength);

                    if (!result_LengthValidity)
                    {   //入力された値の文字数が制限の文字数を超えていた時
                        // The failing cell is made active so the error refers to the cell the user
                        // is on.
                        cell.Activate();

                        var caption = (list != null) ? list.CAPTION : cell.Column.Header.Caption; //入力文字数超えのエラーメッセージに使用するヘッダー名

                        // The limit is shown as bytes divided by 2 in whole characters, for
                        // example a VALUE of "401" bytes is reported as 200.
                        string outMessage = string.Format("「{0}」の入力文字数が制限をこえました\n最大{1}文字（全角）までにしてください", caption, fromForm_MaxByteLength / 2);
                        outMsg = outMessage;
                        if (isShowMsg)
                        {
                            base.ShowNotifyErrorMessage(outMessage);
                        }
                        result = false;
                    }
                }
            }
            catch (Exception ex)
            {
                // Errors are logged as warnings only, and the method then returns true.
                LoggerWrap.Warning(ex.Message, ex.StackTrace);
            }
            return result;
        }
        #endregion
        /// <summary>
        /// リサイズイベントの実装
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        protected override void OnResize(object sender, EventArgs e)
        {
            // Same placement formulas as SetupGrid, reusing the left width that SetupGrid stored.
            this.ugdLeft.Height = this.pnlSubBody.Height - 1;
            this.ugdLeft.Width = this._ugdLefWidth;

            this.ugdRight.Left = ___GRID_LEFT_POSITION + this.ugdLeft.Width + ___LEFT_RIGHT_SPACE_OFFSET;
            this.ugdRight.Width = this.pnlSubBody.Width - (this.ugdLeft.Width + ___GRID_LEFT_POSITION + ___LEFT_RIGHT_SPACE_OFFSET) - ___RIGHT_SPACE_OFFSET;
            this.ugdRight.Height = this.ugdLeft.Height;
        }
        #region Subのイベント
        /// <summary>
        /// データ更新ボタン押下
        /// </summary>
        /// <param name="sender">イベント発生元のオブジェクト</param>
        /// <param name="e">ビジネスロジック使用時に必要なイベント発生オブジェクト</param>
        private void OnUpdateData(object sender, EventArgs e)
        {
            //文例ウィンドウを閉じる
            this.CloseTuutiBunreiWindow();
            this.CloseReplaceTextWindow();
            this.CloseInsertCustomBunreiWindow();
            // Nothing happens when IsNotEntryJido returns true; otherwise an unedited screen only
            // gets an already-saved notice.
            if (!this.IsNotEntryJido())
            {
                if (IsEdit)
                {
                    if (this.ShowYesNoMessage("表示されている外国語活動の記録の設定を登録しますか？"))
                    {
                        // Saves with messages on; the save result is not checked here.
                        this.SaveData();
                    }
                }
                else
                {
                    base.ShowNotifyInformationMessage("既に登録済みです");
                }
            }
        }

        /// <summary>
        /// 左ナビゲーションが変更された時のイベント
        /// </summary>
        /// <param name="sender">イベント発生元のオブジェクト</param>
        /// <param name="e">ビジネスロジック使用時に必要なイベント発生オブジェクト</param>
        private void OnLeftNaviChanged(object sender, EventArgs e)
        {
            if (!this.IsUnderDevelopmentFunc)
            {
                // Settings are refreshed before the event is handled, so the reloads below use the
                // newly selected values.
                this.SetCurrentSettingValues();
                var eventArgs = (NaviEventArgs)e;
                switch (eventArgs.eventCommand)
                {
                    //クラス変更
                    case (int)LEFTNAVI_EVENT_TYPE.CLASS_CHANGE:
                        // A class change rebuilds everything: InitialaizeClassControl rereads the
                        // report config first, then records, limits, columns and data are reloaded
                        // in that order.
                        this.InitialaizeClassControl();
                        this.InitializeLoadData();
                        this.PreLoadData();
                        this.SetupGrid();
                        this.LoadGridData();
                        break;
                    //学期変更
                    case 6:
                        // This event only rebinds data; the columns and limits from the last full
                        // load are kept.
                        this.LoadGridData();
                        break;
                }
            }

            // The title and grid view are refreshed after any left-navigator event, even one not
            // matched above.
            this.UpdateTitle(this.TitleName, this.MakeTitleInfo(_TitleInfoItems));

            this.InitializeGridView();
        }
        /// <summary>
        /// 右ナビゲーションが変更された時のイベント
        /// </summary>
        /// <param name="sender">イベント発生元のオブジェクト</param>
        /// <param name="e">ビジネスロジック使用時に必要なイベント発生オブジェクト</param>
        private void OnRightNaviChanged(object sender, EventArgs e)
        {
            //貼り付け
            if (((NaviEventArgs)e).eventCommand == (int)RIGHTNAVI_COMMON_EVENT_TYPE.PAST_DATA)
            {
                // The paste is refused when the current term's data is locked.
                if (this.CheckIsDataLockOfGakki(true))
                    return;

                this.PastMultiSelectedCellsOfGrid(this.ugdRight, null);

            }


            //文例ウィンドウを表示する場合
            if (((NaviEventArgs)e).eventCommand == (int)RIGHTNAVI_COMMON_EVENT_TYPE.TUUTI_BUNREI)
            {
                // Other tool windows are closed before the phrase window opens, so only one of
                // them is shown at a time.
                this.CloseReplaceTextWindow();
                this.CloseInsertCustomBunreiWindow();
                this.ShowTuutiBunreiWindow(this._CurrentSettingValues);
            }

            //印刷ボタン
            if (((NaviEventArgs)e).eventCommand == (int)RIGHTNAVI_COMMON_EVENT_TYPE.PRINT)
            {
                //文例ウィンドウを閉じる
                this.CloseTuutiBunreiWindow();
                this.CloseReplaceTextWindow();
                this.CloseInsertCustomBunreiWindow();

                // When edits are pending and the user agrees, a failed save cancels printing; if
                // the user declines, the print is built from the cached records, not from the
                // unsaved grid edits.
                if (!this.IsNotEntryJido())
                {
                    if (IsEdit)
                    {
                        if (base.ShowYesNoMessage("データが変更されております。保存しますか？"))
                        {
                            if (!this.SaveData(false))
                            {
                                return;
                            }
                        }
                    }
                    // The print table is rebuilt just before the print form opens.
                    this.PrintLoadData();
                    this.Printout();
                }
            }
            //小コピー
            else if (((NaviEventArgs)e).eventCommand == 21)
            {
                if (this.ugdRight.ActiveCell != null)
                {
                    this.CopyMultiSelectedCellsOfGrid(this.ugdRight);
                }
            }
            //小貼り付け
            else if (((NaviEventArgs)e).eventCommand == 19)
            {
                if (this.ugdRight.ActiveCell != null)
                {
                    // The active row's GAKKI_CD decides the lock check; a non-numeric value would
                    // make int.Parse throw here.
                    string propGakkiCd = this.ugdRight.ActiveRow.Cells["GAKKI_CD"].Text;
                    if (this.CheckIsDataLockOfGakki(int.Parse(propGakkiCd), true))
                        return;

                    this.PastMultiSelectedCellsOfGrid(this.ugdRight, null);

                }
            }
            //自動入力
            else if (((NaviEventArgs)e).eventCommand == 54)
            {
                if (this.ugdRight.ActiveCell != null)
                {
                    // Uses the grid's own paste action on the active cell.
                    ugdRight.PerformAction(UltraGridAction.Paste);
                }
            }
            //Excel出力
            else if (((NaviEventArgs)e).eventCommand == (int)RIGHTNAVI_COMMON_EVENT_TYPE.EXCEL)
            {
                //文例ウィンドウを閉じる
                this.CloseTuutiBunreiWindow();
                this.CloseReplaceTextWindow();
                this.CloseInsertCustomBunreiWindow();
                if (!this.IsNotEntryJido())
                {
                    // Export runs only when IsNotEntryJido returns false, after the tool windows
                    // are closed.
                    this.ExcelOutPut();
                }
            }
            //置換ボタン
            else if (((NaviEventArgs)e).eventCommand == (int)RIGHTNAVI_COMMON_EVENT_TYPE.REPLACE_TEXT)
            {
                //文例Winを閉じる
                this.CloseTuutiBunreiWindow();
                this.CloseInsertCustomBunreiWindow();
                this.ShowReplaceTextWindow();
            }
            //カスタム文例ボタン
            else if (((NaviEventArgs)e).eventCommand == (int)RIGHTNAVI_COMMON_EVENT_TYPE.TUUTI_CUSTOM_BUNREI)
            {
                //文例ウィンドウを閉じる
                this.CloseReplaceTextWindow();
                this.CloseTuutiBunreiWindow();
                // The custom phrase window is opened for the current grade code.
                this.ShowInsertCustomBunreiWindow(_CurrentSettingValues.GakunenCd);
            }
        }




        /// <summary>
        /// 子画面（[印刷_ページ指定指示画面]）で、印刷ボタンが押下されたときに実行されるメソッド=>印刷機能の実行
        /// </summary>
        /// <param name="PageSettings"></param>
        /// <param name="IsReduce"></param>
        /// <param name="isPrevirw"></param>
        /// <param name="JidoAll"></param>
        /// <param name="from"></param>
        /// <param name="to"></param>
        /// <returns></returns>
        private SectionDocument PreviewPrint(System.Drawing.Printing.PageSettings PageSettings, bool IsReduce, bool isPrevirw, int JidoAll, int from, int to)
        {
            // A progress form is shown while the report runs and is always closed in the finally
            // block.
            FrmProgress prog = null;
            SectionDocument doc = null;

            try
            {
                prog = new FrmProgress();
                prog.Show();
                prog.Refresh();

                //JidoAll(0=>全児童　1=>対象児童のみ　2=>児童番号指定)
                DataTable dt = null;
                // JidoAll 0 prints the whole print table, and 1 keeps the rows of the current
                // JidoCd.
                if (JidoAll == 0)
                {
                    dt = _dtGaikokugoKatudoForPrint;
                }
                else if (JidoAll == 1)
                {
                    dt = DataRowsToDataTable(this._dtGaikokugoKatudoForPrint, _dtGaikokugoKatudoForPrint.Select(string.Format("JIDO_CD = {0}", _CurrentSettingValues.JidoCd)));
                }
                else
                {
                    //from=>開始、to=>終了
                    dt = DataRowsToDataTable(this._dtGaikokugoKatudoForPrint, _dtGaikokugoKatudoForPrint.Select(string.Format("JIDO_SYUSSEKI_BANGO >= {0} AND JIDO_SYUSSEKI_BANGO <= {1}", from, to)));
                }

                var rpt = new RptHyokaCustomTypeItiran();
                rpt.PageType = PAGE_INPUT_TYPE.JIDO;
                rpt.TitleName = "外国語活動の時間の記録";
                rpt.DefaultSettingData = this.HyokaGaikokugoKatudoJidoLogic.GetDefaultSettingData();
                rpt.CustomSettingXML = this._customConfigXML;
                // Same prefix as the limit keys used in _IsEffectiveGridActiveValue, so the report
                // and the validation look up the same settings.
                rpt.SettingColumnKey = "NAIYO_KANTEN_";
                // Headers are built from the custom types, so the report columns follow the same
                // type list as the grid.
                rpt.MakeHeaderDetailObject(_customTypeData, _CurrentSettingValues, _quatetoCache);
                rpt.DataSource = dt;

                // Page settings from the print form are applied when given; Printout's first
                // preview passes null and keeps the report defaults.
                if (PageSettings != null)
                {
                    base.SetPageSettings(rpt, PageSettings);
                }

                // The top and bottom margins are set after the page settings, so they override
                // whatever margins those settings carried.
                rpt.PageSettings.Margins.Top = 0.5f;
                rpt.PageSettings.Margins.Bottom = 0.25f;

                if (IsReduce)
                {
                    base.SetIsReduce(rpt);
                }

                // Runs the report; its generated document is what this method returns.
                rpt.Run();
                doc = rpt.Document;

            }
            catch (ApplicationException applicationEx)
            {
                LoggerWrap.Error(applicationEx.Message, applicationEx.StackTrace);
            }
            catch (Exception ex)
            {
                LoggerWrap.Warning(ex.Message, ex.StackTrace);
            }
            finally
            {
                if (prog != null)
                {
                    // Close and Dispose are guarded separately, so a failure in Close still lets
                    // Dispose run.
                    try
                    {
                        prog.Close();
                    }
                    catch (Exception err)
                    {
                        LoggerWrap.Error(err.Message, err.StackTrace);
                    }
                    try
                    {
                        prog.Dispose();
                    }
                    catch (Exception err)
                    {
                        LoggerWrap.Error(err.Message, err.StackTrace);
                    }
                }
            }
            return doc;
        }
        private System.Data.DataTable DataRowsToDataTable(System.Data.DataTable srcDt, System.Data.DataRow[] rows)
        {
            // Clone copies only the schema; ImportRow then copies each selected row with its
            // values into the new table.
            System.Data.DataTable dt = srcDt.Clone();
            dt.NewRow();
            foreach (var row in rows)
            {
                dt.ImportRow(row);
            }
            return dt;
        }
        /// <summary>
        /// Callback from the print form; for a preview, the generated document is also opened in
        /// the viewer.
        /// </summary>
        private SectionDocument ReportPrintRequest(System.Drawing.Printing.PageSettings pageSettings, bool isPreview, bool isReduce, int JidoAll, int from, int to)
        {
            var arDoc = PreviewPrint(pageSettings, isReduce, isPreview, JidoAll, from, to);
            if (isPreview)
            {
                base.CreatePreviewViewerDocument(arDoc);
            }
            return arDoc;
        }

        /// <summary>
        /// 印刷ボタン押下
        /// </summary>
        private void Printout()
        {
            base.GetPreview();
            // Print header text made of the class name and the term name, each followed by "／".
            _CurrentSettingValues.PrintTestInfo = base.GetClassName + "／" + base.GetGakkiName + "／";

            using (var formPrint = new FrmPrintPage())
            {
                formPrint.QuatetoCache = _quatetoCache;
                this.PrintCustomInfo.PdfSaveName = this.TitleName;
                formPrint.PrintCustomInfo = this.PrintCustomInfo;
                formPrint.PreviewCloseMode = false;
                formPrint.ListMode = false;
                // The first document shown uses JidoAll 1 (only the current JidoCd) with default
                // page settings; later requests come back through ReportPrintRequest with the
                // user's choices.
                formPrint.ARDocument = PreviewPrint(null, false, false, 1, 0, 0);
                formPrint.ReportPrintRequest += new ReportPrint(ReportPrintRequest);
                formPrint.MyPrintDialog = this._PrintDialog;
                // The form is modal and is disposed by the using block when it closes.
                formPrint.ShowDialog(this);
            }
        }
        #endregion


        #region 右クリックメニューのOpenイベント
        #region メニューアイテムをクリックしたときの動作
        /// <summary>
        /// メニューアイテムをクリックしたときの動作
        /// </summary>
        /// <param name="sender">イベント発生元</param>
        /// <param name="e">イベントの発生時のデータ</param>
        protected override void ContexMenuOfGrid_ItemClicked(object sender, ToolStripItemClickedEventArgs e)
        {
            try
            {
                if (this.ActiveGrid != null)
                {
                    var grid = ActiveGrid;
                    // Cases match the NAME values set in InitializeRightNavi; any other name falls
                    // through silently.
                    switch (e.ClickedItem.Name)
                    {
                        case "copy":
                            this.CopyMultiSelectedCellsOfGrid(grid);
                            break;
                        case "past":
                            this.PastMultiSelectedCellsOfGrid(grid, null);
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
                // The menu is hidden even if the action threw.
                this.GridContextMenuStrip.Hide();
            }
        }
        /// <summary>
        /// "非表示列・入力不可列"を除く
        /// </summary>
        /// <param name="colms">カラム</param>
        /// <returns></returns>
        protected override List<UltraGridColumn> GetColmunsFilterSelectedCell(List<UltraGridColumn> colms)
        {
            // Keeps only visible NAIYO columns that are not disabled; locked cells still pass this
            // filter and are rejected later by SetCellPastData.
            return colms.Where(q => !q.Hidden
                              && q.Key.StartsWith("NAIYO")
                              && q.CellActivation != Activation.Disabled).ToList();
        }
        #endregion
        #region 1セルのみコピーされたデータを貼り付けるメソッド
        /// <summary>
        /// コピーされたデータを貼り付けるメソッド
        /// </summary>
        /// <param name="grid">グリット</param>
        /// <param name="row">行</param>
        /// <param name="column">列</param>
        /// <param name="value">値</param>
        protected override void SetCellPastData(UltraGrid grid, int row, UltraGridColumn column, string value)
        {
            var key = column.Key;
            var cell = grid.Rows[row].Cells[key];

            //編集できない項目は含めない
            if (cell.Activation != Activation.AllowEdit)
            {
                return;
            }

            if (key.Equals("NENDO"))
            {
                return;
            }

            // The length check and its message run only when IsColumnsSelectedCells returns false;
            // in either case the value is written, so over-long text remains in the cell until the
            // save-time check reports it.
            bool isMultled = base.IsColumnsSelectedCells(grid, false);
            if (!isMultled)
            {
                //入力された文字数を確認し、制限をこえている場合はエラーメッセージを表示する。
                _IsEffectiveGridActiveValue(cell, value, true);
            }

            cell.SetValue(value, true);
        }
        
        protected override void OnReplaceTextSetRequest(string beforeText, string afterText)
        {
            bool isReplace = false;

            //グリッドセル編集できる時のみ加工
            if (this.ugdRight.ActiveCell != null
                && !this.ugdRight.ActiveCell.IsInEditMode
                && this.ugdRight.ActiveCell.Activation == Activation.AllowEdit
                && !this._IsDataLock)
            {
                if (!string.IsNullOrEmpty(beforeText)
                    && this.ugdRight.ActiveCell.Value.ToString().Contains(beforeText))
                {
                    // Every occurrence in the cell is replaced, for example "ab ab" with "ab" →
                    // "x" becomes "x x".
                    this.ugdRight.ActiveCell.SetValue(this.ugdRight.ActiveCell.Value.ToString().Replace(beforeText, afterText), true);
                    isReplace = true;
                }
                else if (string.IsNullOrEmpty(beforeText)
                    && string.IsNullOrEmpty(this.ugdRight.ActiveCell.Value.ToString()))
                {
                    this.ugdRight.ActiveCell.SetValue(afterText, true);
                    isReplace = true;
                }
            }

            //置換対象がない場合は置換対象がないメッセージ表示
            if (!isReplace)
            {
                // The replace window's topmost flag is lowered while the message box is shown, so
                // the message is not hidden behind it, and then raised again.
                base.SetTopMostReplaceTextWindow(false);
                base.ShowInformationMessage(NOT_REPLACE_MESSAGE);
                base.SetTopMostReplaceTextWindow(true);
            }
        }
        /// <summary>
        /// 現在のアクティブグリッド内すべて置換
        /// </summary>
        /// <param name="beforeText">置換されるテキスト</param>
        /// <param name="afterText">置換するテキスト</param>
        protected override void OnAllReplaceTextSetRequest(string beforeText, string afterText, ref int replaceCount)
        {
            // Visits every row and every used custom column in ORDERNO order, skipping
            // non-editable cells and doing nothing when _IsDataLock is set.
            foreach (var row in this.ugdRight.Rows)
            {
                string CUSTOM_TYPE_CD = "";
                foreach (var customType in _customTypeData.Where(q => q.IS_USE == 1).OrderBy(o => o.ORDERNO).ToList())
                {
                    CUSTOM_TYPE_CD = customType.CUSTOM_TYPE_CD.ToString();
                    string key = "NAIYO_CUSTOM_" + CUSTOM_TYPE_CD;

                    if (row.Cells[key].Activation == Activation.AllowEdit
                        && !this._IsDataLock)
                    {
                        if (!string.IsNullOrEmpty(beforeText)
                            && row.Cells[key].Value.ToString().Contains(beforeText))
                        {
                            // Adds the number of occurrences before replacing, for example "aXbX"
                            // with search text "X" adds 2.
                            replaceCount += row.Cells[key].Value.ToString().CountOf(beforeText);
                            row.Cells[key].SetValue(row.Cells[key].Value.ToString().Replace(beforeText, afterText), true);
                        }
                        else if (string.IsNullOrEmpty(beforeText)
                            && string.IsNullOrEmpty(row.Cells[key].Value.ToString()))
                        {
                            // With an empty search text, each empty editable cell is filled and
                            // counted once.
                            row.Cells[key].SetValue(afterText, true);
                            replaceCount++;
                        }
                    }
                }
            }
        }
        protected override void ShowAllReplaceResult(int replaceCount)
        {
            base.SetTopMostReplaceTextWindow(false);
            try
            {
                //置換対象がない場合は置換対象がないメッセージ表示
                if (replaceCount == 0)
                {
                    // A zero count shows the not-found message; otherwise the count is formatted
                    // into REPLACE_COUNT_MESSAGE.
                    base.ShowInformationMessage(NOT_REPLACE_MESSAGE);
                }
                else
                {
                    base.ShowInformationMessage(string.Format(REPLACE_COUNT_MESSAGE, replaceCount));
                }

                base.SetTopMostReplaceTextWindow(true);
            }
            catch (Exception ex)
            {
                LoggerWrap.Warning(ex.Message, ex.StackTrace);
            }
        }
        #endregion

        #region 文例ウィンドウの定型文貼り付けイベント

        private void ugdRight_InitializeRow(object sender, InitializeRowEventArgs e)
        {
            // Runs only on the first initialization of a row, not on ReInitialize passes.
            if (!e.ReInitialize)
            {
                var gakkiCd = int.Parse(e.Row.Cells["GAKKI_CD"].Value.ToString());


                //データロックされている場合
                if (HyokaGaikokugoKatudoJidoLogic.IsDataLockOfGakki(_CurrentSettingValues, gakkiCd))
                {
                    foreach (var cell in e.Row.Cells)
                    {
                        //入力項目はデータロック色にし、編集不可
                        if (!cell.Column.Key.StartsWith("HEAD") && cell.Column.Key.Contains("NAIYO_"))
                        {
                            cell.Activation = Activation.ActivateOnly;
                            cell.Appearance.BackColor = zaltaZo.Data.Constants.Constants.DATALOCK_COLOR;
                        }
                    }
                }

            }
        }

        /// <summary>
        /// 文例貼り付けイベント
        /// </summary>
        /// <param name="value">貼り付けるテキスト</param>
        protected override void OnPastTuutiBunreiSetRequest(string value)
        {
            UltraGrid grid = ugdRight;

            // The phrase is inserted first, and then the active cell's new text is measured, with
            // a message if it is too long.
            this._OnTuutiBunreiEvent(grid, value);

            //貼り付け後、アクティブセルの入力文字数を確認する
            if (grid.ActiveCell != null)
            {
                string targetValue;

                // A null value is measured as an empty string.
                targetValue = (grid.ActiveCell.Value != null) ? grid.ActiveCell.Value.ToString() : string.Empty;

                this._IsEffectiveGridActiveValue(grid.ActiveCell, targetValue, true);
            }
        }

        /// <summary>
        /// 文例貼り付け対象のグリッド、貼り付ける文例
        /// </summary>
        /// <param name="grid">貼り付け対象のグリッド</param>
        /// <param name="pastValue">貼り付ける文例</param>
        private void _OnTuutiBunreiEvent(UltraGrid grid, string pastValue)
        {
            try
            {
                var selStart = 0;

                // Only NAIYO_ cells accept phrases; any other cell, or no active cell, gets the
                // select-an-input error.
                if (grid.ActiveCell != null && grid.ActiveCell.Column.Key.StartsWith("NAIYO_"))
                {
                    string propGakkiCd = this.ugdRight.ActiveRow.Cells["GAKKI_CD"].Text;
                    // The row's GAKKI_CD is checked for a lock before anything is inserted.
                    if (this.CheckIsDataLockOfGakki(int.Parse(propGakkiCd), true))
                        return;

                    if (grid.ActiveCell.IsInEditMode)
                    {
                        // While editing, the phrase goes at the caret; otherwise selStart stays 0,
                        // the start of the text.
                        selStart = grid.ActiveCell.SelStart;

                    }

                    var text = (grid.ActiveCell.Value != null) ? grid.ActiveCell.Value.ToString() : string.Empty;

                    grid.ActiveCell.Value = this.InsertContentToText(selStart, text, pastValue);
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
                // Rethrown after logging, so the callers' handlers see the error.
                throw;
            }
        }

        #endregion

        private void ugdRight_Enter(object sender, EventArgs e)
        {
            try
            {

                var grid = ugdRight;
                // Entering a non-empty grid with no active cell activates the first cell of the
                // first row.
                if (0 < grid.Rows.Count
                    && grid.ActiveCell == null)
                {
                    grid.ActiveCell = grid.Rows[0].Cells[0];
                }

            }
            catch (Exception ex)
            {
                LoggerWrap.Error(ex.Message, ex.StackTrace);
            }
        }

        #region グリッドのイベント
        /// <summary>KeyPressイベント</summary>
        private void ugd_KeyPress(object sender, System.Windows.Forms.KeyPressEventArgs e)
        {
            var grid = (UltraGrid)sender;
            if (grid.ActiveCell == null)
            {
                return;
            }
            if (e.KeyChar == '\r')
            {
                //Enterキーが押されたらカーソル移動する
                //編集中の場合は、入力文字数を確認する
                try
                {
                    // Enter outside edit mode moves to the next cell; inside edit mode it only
                    // checks the length of the text typed so far.
                    if (!grid.ActiveCell.IsInEditMode)
                    {
                        this._MoveCursor();
                    }
                    else
                    {
                        var targetValue = grid.ActiveCell.Text;
                        this._IsEffectiveGridActiveValue(grid.ActiveCell, targetValue, true);
                    }
                }
                catch (Exception ex)
                {
                    LoggerWrap.Error(ex.Message, ex.StackTrace);
                    base.ShowExceptionMessage(ex);
                }
            }
            else if (base.IsKeyPressCanEnterEditMode(grid, e))
            {
                //編集モードへ
                base.DoEnterEditMode(grid, e);
            }
        }

        /// <summary>KeyDownイベント</summary>
        private void ugd_KeyDown(object sender, System.Windows.Forms.KeyEventArgs e)
        {
            //編集モードになったときの動作
            try
            {
                var grid = (UltraGrid)sender;
                if (grid.ActiveCell == null)
                {
                    return;
                }

                //カーソルクリック有効
                base.SetActionCursorKeyOfGrid(grid, e);

                switch (e.KeyData)
                {
                    case (System.Windows.Forms.Keys.C | System.Windows.Forms.Keys.Control):
                        // Ctrl+C, Ctrl+V and Delete act on the selected cells only when the cell
                        // is not being edited, so in-cell text editing keeps its normal keys.
                        if (!grid.ActiveCell.IsInEditMode)
                        {
                            this.CopyMultiSelectedCellsOfGrid(grid);
                            e.Handled = true;
                        }
                        break;
                    case (System.Windows.Forms.Keys.V | System.Windows.Forms.Keys.Control):
                        if (!grid.ActiveCell.IsInEditMode)
                        {
                            this.PastMultiSelectedCellsOfGrid(grid, null);
                            e.Handled = true;
                        }
                        break;
                    case System.Windows.Forms.Keys.Delete:
                        if (!grid.ActiveCell.IsInEditMode)
                        {
                            this.DeleteMultiSelectedCellsOfGrid(grid);
                            e.Handled = true;
                        }
                        break;
                }
                //Enterキー押下動作では、文例ウィンドウ及び置換ウィンドウのRichTextBoxへのフォーカス制御の対応を入れ込むと、
                //テキストエリアでのEnterキーが効かなくなる為対応抜き
                if (e.KeyData != System.Windows.Forms.Keys.Enter)
                {
                    base.CellActionEnterEditMode((UltraGrid)sender, e.Modifiers, e.KeyCode);
                }
            }
            catch (Exception ex)
            {
                LoggerWrap.Error(ex.Message, ex.StackTrace);
            }
        }
        #endregion

        /// <summary>
        /// カーソル移動
        /// </summary>
        private void _MoveCursor()
        {
            UltraGrid grid = ugdRight;
            int moveRowIndex = 0;
            int moveRowIndexLimit = grid.Rows.Count - 1;
            int moveColumnIndex = 0;
            UltraGridColumn[] clms;
            clms = GetColumnsCollectionArray(this.ugdRight.DisplayLayout.Bands[0].Columns);
            // Candidate columns exclude those without a label position and "HEAD_" columns.
            clms = clms.Where(q => q.RowLayoutColumnInfo.LabelPosition != LabelPosition.None
               && !q.Key.StartsWith("HEAD_")).ToArray();
            int moveColumnIndexLimit = clms.Count() - 1;
            // Trailing hidden columns are dropped from the limit: with five candidates where the
            // last two are hidden, the limit goes 4 → 3 → 2 and stops at the visible column 2;
            // index 0 is never tested.
            for (int i = moveColumnIndexLimit; i > 0; i--)
            {
                if (!clms[i].Hidden)
                {
                    break;
                }
                moveColumnIndexLimit--;
            }
            var cursorMoveType = _CurrentSettingValues.CursorMove;

            // The selection is cleared so that only the new target cell ends up selected.
            grid.Selected.Cells.Clear();
            // The next cell is chosen from row 0 up to the last row using the CursorMove setting
            // from InitializeControl.
            grid.ActiveCell = base.GetNextMoveCell(grid, moveRowIndex, moveRowIndexLimit, moveColumnIndex, moveColumnIndexLimit, cursorMoveType);


            grid.ActiveCell.Selected = true;
        }

        /// <summary>
        /// グリッドのセル変更イベント
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void ugdRight_CellChange(object sender, CellEventArgs e)
        {
            // CellChange fires while the text is being edited, so e.Cell.Text holds the
            // in-progress input and the limit message appears as soon as it is exceeded.
            if (e.Cell.Column.Key.StartsWith("NAIYO_CUSTOM_"))
            {
                var targetValue = e.Cell.Text;
                _IsEffectiveGridActiveValue(e.Cell, targetValue, true);
            }
        }

        private void ugdRight_AfterCellUpdate(object sender, CellEventArgs e)
        {
            // IsEdit is raised only when an original value exists and its text differs; nothing
            // here ever resets it to false.
            if (e.Cell.OriginalValue != null)
            {
                if (!e.Cell.Value.ToString().Equals(e.Cell.OriginalValue.ToString()))
                {
                    this.IsEdit = true;
                }
            }
        }

        private void ugdRight_BeforeCellActivate(object sender, CancelableCellEventArgs e)
        {
            if (e.Cell.Column.Key.StartsWith("NAIYO_"))
            {
                // A key such as "NAIYO_CUSTOM_3" splits into three parts, and the third part
                // rebuilds the header key "NAIYO_CUSTOM_3"; keys with any other number of parts
                // skip the header highlight.
                string[] keys = e.Cell.Column.Key.Split(___INDEX_DELIMITER);

                string lastKey = "";
                int currentIndex = e.Cell.Row.Index;

                if (keys.Count() == 3)
                {
                    lastKey = "NAIYO_CUSTOM_" + keys[2];
                    e.Cell.Band.Columns[lastKey].Header.Appearance.BackColor = zaltaZo.Data.Constants.Constants.INPUT_SENTAKU_BACKCOLOR;
                }

                // Highlights the left-grid cells at the same row index, which assumes both grids
                // list their rows in the same order.
                ugdLeft.Rows[currentIndex].Cells["SYUSSEKI_BANGO"].Appearance.BackColor = zaltaZo.Data.Constants.Constants.INPUT_SENTAKU_BACKCOLOR;
                ugdLeft.Rows[currentIndex].Cells["JIDO_NAME"].Appearance.BackColor = zaltaZo.Data.Constants.Constants.INPUT_SENTAKU_BACKCOLOR;

                // The IME is switched on for text entry in input cells.
                this.ugdRight.ImeMode = System.Windows.Forms.ImeMode.On;
            }
            ugdLeft.Selected.Cells.Clear();
        }

        private void ugdRight_BeforeCellDeactivate(object sender, CancelEventArgs e)
        {
            // Mirrors ugdRight_BeforeCellActivate: the header and left-row colors it set are reset
            // for the cell being left.
            string key = this.ugdRight.ActiveCell.Column.Key;
            if (key.StartsWith("NAIYO_"))
            {
                string[] keys = key.Split(___INDEX_DELIMITER);

                string lastKey = "";
                int currentIndex = ugdRight.ActiveCell.Row.Index;

                if (keys.Count() == 3)
                {
                    lastKey = "NAIYO_CUSTOM_" + keys[2];
                    this.ugdRight.DisplayLayout.Bands[0].Columns[lastKey].Header.Appearance.ResetBackColor();
                }
                ugdLeft.Rows[currentIndex].Cells["SYUSSEKI_BANGO"].Appearance.ResetBackColor();
                ugdLeft.Rows[currentIndex].Cells["JIDO_NAME"].Appearance.ResetBackColor();
            }
        }

        private void ugdRight_BeforeExitEditMode(object sender, BeforeExitEditModeEventArgs e)
        {
            UltraGrid grid = (UltraGrid)sender;

            var text = grid.ActiveCell.SelText;
            var sel = grid.ActiveCell.SelStart;
            var len = grid.ActiveCell.SelLength;
        }

        protected override void CustomBunreiPasteRequest(string customBunreiData)
        {
            UltraGrid grid = this.ugdRight;

            // The lock check runs before the active cell is examined.
            if (this.CheckIsDataLockOfGakki(true))
                return;

            if (ugdRight.ActiveCell != null)
            {
                // When an active cell exists but is in edit mode, not editable or locked, nothing
                // is inserted and no message is shown.
                if (!ugdRight.ActiveCell.IsInEditMode
                && ugdRight.ActiveCell.Activation == Activation.AllowEdit
                && !this._IsDataLock)
                {
                    this._OnTuutiBunreiEvent(grid, customBunreiData);
                }
            }
            else
            {
                base.ShowNotifyErrorMessage("入力欄を選択してください。");
            }
        }

        protected override void CustomBunreiAllPasteRequest(string customBunreiData)
        {
            if (this.CheckIsDataLockOfGakki(true))
                return;

            // Bulk insert needs an active NAIYO cell; without one the select-an-input error is
            // shown.
            if (ugdRight.ActiveCell != null && ugdRight.ActiveCell.Column.Key.StartsWith("NAIYO"))
            {
                if (ugdRight.ActiveCell.Selected)
                {
                    // Target columns come from the current selection, filtered to visible, enabled
                    // NAIYO columns.
                    var colms = GetColmunsFilterSelectedCell(this.GetColumnsSelectedCells(ugdRight));

                    foreach (UltraGridColumn column in colms)
                    {
                        string key = column.Key;
                        foreach (var row in ugdRight.Rows)
                        {
                            string CUSTOM_TYPE_CD = "";
                            foreach (var customType in _customTypeData.Where(q => q.IS_USE == 1).OrderBy(o => o.ORDERNO).ToList())
                            {
                                CUSTOM_TYPE_CD = customType.CUSTOM_TYPE_CD.ToString();
                                string customKey = "NAIYO_CUSTOM_" + CUSTOM_TYPE_CD;

                                // The inner loop only finds the used custom type whose key equals
                                // the selected column; columns that are not used custom types
                                // receive nothing.
                                if (key.Equals(customKey) //指定列のみ
                                    && row.Cells[customKey].Activation == Activation.AllowEdit
                                    && !this._IsDataLock)
                                {
                                    // The phrase is inserted at position 0, the start of each
                                    // editable cell's text, in every row.
                                    row.Cells[customKey].SetValue(base.InsertContentToText(0, row.Cells[customKey].Value.ToString(), customBunreiData), true);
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


        #region Windows フォーム デザイナで生成されたコード
        /// <summary>
        /// コントロールを破棄します。
        /// </summary>
        /// <param name="disposing">マネージ リソースを破棄する場合は true を指定し、その他の場合は false を指定します。</param>
        protected override void Dispose(bool disposing)
        {
            // Disposes the designer container when it exists before the base class disposes the
            // control.
            if (disposing && (components != null))
            {
                components.Dispose();
            }

            base.Dispose(disposing);
        }

        #region コンポーネント デザイナで生成されたコード

        /// <summary>
        /// デザイナ サポートに必要なメソッドです。このメソッドの内容を
        /// コード エディタで変更しないでください。
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
        }
        #endregion
        #endregion
    }
}
