/*
 * Edits per-student text for configured custom items in two Infragistics grids: ugdLeft holds the
 * row labels and ugdRight holds the NAIYO_CUSTOM_<CUSTOM_TYPE_CD> input columns, and the two grids
 * share row order. The setup order is InitialaizeClassControl, then InitializeLoadData, SetupGrid
 * and LoadGridData, because the columns and length limits come from XML loaded by the earlier
 * steps. Cell edits set IsEdit, typing and several insert paths run the byte-length check, and
 * SaveData writes the grid table in a TransactionScope and then refreshes the shared cache.
 * Printing uses a separate table built by PrintLoadData.
 */
using Infragistics.Win.UltraWinGrid;
using System;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using quateto.Common.Controls.Main;
using quateto.Common.Controls.Main.Navi;
using quateto.Common.Forms;
using quateto.Settei.Logics;
using quateto.TsuchihyoInput.Logics;
using zaltaZo.Data.Constants;
using zaltaZo.Data.Entities;
using zaltaZo.Data.Enums;
using GrapeCity.ActiveReports.Document;
using quateto.TsuchihyoInput.Controls.Main.Navi;
using quateto.TsuchihyoInput.Reports;
using zaltaZo.Common.Utils;
using System.Collections.Generic;
using quateto.Common.Misc;
using System.Xml.Linq;
using zaltaZo.Common.Extensions;
using System.Transactions;
using quateto.TsuchihyoInput.Forms;
using Infragistics.Win.UltraWinGrid.ExcelExport;
using System.ComponentModel;
using System.Data;
using zaltaZo.Base.Extensions;
using Visibility = System.Windows.Visibility;

namespace quateto.TsuchihyoInput.Controls.Main.Sub
{
  /// <summary>
  /// 	その他の項目（個別）
  /// </summary>
  public class HyokaCustomTypeJido : SubHasGridBase
  {
    /// <summary>
    /// 画面タイトル
    /// </summary>
    private const string ___TITLE = "その他の項目(個別)";
    /// <summary>
    /// 置換対象が見つからなかった時のメッセージ
    /// </summary>
    private const string NOT_REPLACE_MESSAGE = "置換対象がありませんでした。";
    /// <summary>
    /// 何件置換を行ったか表示するメッセージ
    /// </summary>
    private const string REPLACE_COUNT_MESSAGE = "{0}件の置換を行いました。";
    /// <summary>
    /// [集中入力]:00000.(空)(救済用) 定数値
    /// </summary>
    private const int ___TEST_OTHER_CD = 1;
    /// <summary>
    /// インデックス区切り　定数値
    /// </summary>
    private const char ___INDEX_DELIMITER = '_';
    /// <summary>
    /// 左グリッド　横サイズ
    /// </summary>
    private const int ___LEFT_GRID_WIDTH = 152;
    /// <summary>
    /// 左グリッド　左　余白
    /// </summary>
    private const int ___GRID_LEFT_POSITION = 4;
    /// <summary>
    /// 左グリッド　上　余白
    /// </summary>
    private const int ___GRID_TOP_POSITION = 0;
    /// <summary>
    /// 左グリッド　左右　余白
    /// </summary>
    private const int ___LEFT_RIGHT_SPACE_OFFSET = -2;     // パネルとグリッドの間に線が入ってしまうのでその調整
    /// <summary>
    /// 右グリッド　右　余白
    /// </summary>
    private const int ___RIGHT_SPACE_OFFSET = 4;
    /// <summary>
    /// 左右グリッド　下　余白
    /// </summary>
    private const int ___BOTTOM_SPACE_OFFSET = 1;
    /// <summary>
    /// 「学力の伸び」の試験種別コード
    /// </summary>
    private const int ___TASSEI_TEST_TYPE = 22;
    /// <summary>
    /// GridのCustmTypeの入力最大文字数
    /// </summary>
    private const int ___INPUT_MAX_LENGTH = 250;
    /// <summary>
    /// 取り扱う最大その他の項目
    /// </summary>
    private const int ___MAX_CUSTOM_KOMOKU = 10;
    /// <summary>
    /// 右ナビ
    /// </summary>
    private RightNaviHyoka _rightNavi;
    /// <summary>
    /// その他の項目設定データ
    /// </summary>
    private List<UserCustomKomokuData> _customTypeData;
    /// <summary>
    /// 自動所見文通知知表の指導要録データ
    /// </summary>
    private List<JidoSidoTuutiData> _jidoSidoTuutiData;
    /// <summary>
    /// グリッド用データセット
    /// </summary>
    private DataTable _dtCustomTuutiKomokuGridData;
    /// <summary>
    /// グリッド用印刷データセット
    /// </summary>
    private DataTable _dtCustomTuutiKomokuGridDataForPrint;
    /// <summary>
    /// 帳票用XMLデータ
    /// </summary>
    private XElement _customConfigXML;
    /// <summary>
    /// 入力値チェック用XMLデータ
    /// </summary>
    private List<ValidateData> _validateData;
    /// <summary>
    /// XMLファイルパス
    /// </summary>
    private string _xmlPath;
    /// <summary>
    /// 設定XMLデータ
    /// </summary>
    XElement _xelmSettei;
    #region Parts

    /// <summary>
    /// Required designer variable.
    /// </summary>
    private System.ComponentModel.IContainer components;

    #endregion

    #region LocalConstruct
    /// <summary>
    /// New
    /// </summary>
    /// <param name="uctlLeftNavi"></param>
    /// <param name="uctlRightNavi"></param>
    public HyokaCustomTypeJido(LeftNavi uctlLeftNavi,
      RightNaviHyoka uctlRightNavi)
      : base()
    {
      // The constructor creates fresh logic instances, replacing the ones made by the field
      // initializers. The parameterless designer constructor gets only the initializer instances
      // and none of the navi or event setup below.
      this.HyokaCustomTypeJidoLogic = new HyokaCustomTypeJidoLogic(BLCLSID.HyokaCustomTypeJidoLogic);
      this.SetteiCustomTypeLogic = new SetteiCustomTypeLogic(BLCLSID.SetteiCustomTypeLogic);

      // The designer settings for ugdLeft and ugdRight are applied first, and the event wiring
      // below then attaches to those same grid instances.
      InitializeComponent();

      // IsUnderDevelopmentFunc being false is what lets InitializeLeftNavi and OnLeftNaviChanged
      // actually change the left navi and reload data.
      _useCacheModeType = CACHE_MODE_TYPE.TSUCHIHYO;
      IsUnderDevelopmentFunc = false;

      TitleName = ___TITLE;
      this._leftNavi = uctlLeftNavi;
      this._rightNavi = uctlRightNavi;

      // 510 is the same page code that InitializeControl passes, as a string, to
      // GetCustomReportSettingXML.
      this._rightNavi.subPageCode = 510;


      // 複数行の貼り付けを使用する
      this.SetIsUsePastMultiLineMode(true);

      this.GridContextMenuStrip = new ContextMenuStrip();

      _PrintDialog = new PrintDialog();

      // リサイズ対応グリッド
      this.Resize += new EventHandler(OnResize);

      // 左ナビの表示位置および設定を変更した
      this.LeftNaviChanged += new EventHandler(OnLeftNaviChanged);

      // 右ナビでクリックされたらどうするか。
      this.RightNaviChanged += new EventHandler(OnRightNaviChanged);

      //　更新ボタンで登録
      this.UpdateData += new EventHandler(OnUpdateData);

      // スクロールバー対応
      ugdLeft.AfterRowRegionScroll += new RowScrollRegionEventHandler(ugdLeft_AfterRowRegionScroll);
      ugdLeft.AfterCellActivate += new EventHandler(this.ugdLeft_AfterCellActivate);

      // スクロールバー対応
      ugdRight.AfterRowRegionScroll += new RowScrollRegionEventHandler(ugdRight_AfterRowRegionScroll);

      // グリッドイベント
      this.ugdRight.AfterCellUpdate += new CellEventHandler(this.ugdRight_AfterCellUpdate);
      // AfterCellUpdate is the only place in this class that sets IsEdit to true. Validate,
      // OnUpdateData and the print command read IsEdit before offering to save.
      this.ugdRight.AfterCellActivate += new EventHandler(this.ugdRight_AfterCellActivate);
      this.ugdRight.KeyPress += new KeyPressEventHandler(ugd_KeyPress);
      this.ugdRight.KeyDown += new KeyEventHandler(ugd_KeyDown);
      this.ugdRight.Enter += new EventHandler(ugdRight_Enter);
      // CellChange fires while the user types, so the length check and its error notice run on
      // each change to a NAIYO_CUSTOM_ cell, not only when the edit is committed.
      this.ugdRight.CellChange += new CellEventHandler(this.ugdRight_CellChange);
      // BeforeCellActivate and BeforeCellDeactivate work as a pair. The first colours the column
      // header and the matching ugdLeft row, and the second resets those colours, so both must
      // parse column keys the same way.
      this.ugdRight.BeforeCellActivate += new CancelableCellEventHandler(ugdRight_BeforeCellActivate);
      this.ugdRight.BeforeCellDeactivate += new CancelEventHandler(ugdRight_BeforeCellDeactivate);

      // ロック対応
      this.ugdRight.InitializeRow += new InitializeRowEventHandler(this.ugd_InitializeRow);

      // コンテキストメニュー対応
      this.ugdRight.MouseDown += new MouseEventHandler(this.DoMouseDown_ContextMenuStrip);

      // Double-click is routed to the base class's DoDoubleClickCell_EnterEditMode handler.
      this.ugdRight.DoubleClickCell += new DoubleClickCellEventHandler(DoDoubleClickCell_EnterEditMode);
    }

    /// <summary>
    /// 指導要録ロジッククラスを生成
    /// </summary>
    HyokaCustomTypeJidoLogic HyokaCustomTypeJidoLogic = new HyokaCustomTypeJidoLogic(BLCLSID.HyokaCustomTypeJidoLogic);

    /// <summary>
    /// 設定「Custom」ロジッククラスを生成
    /// </summary>
    SetteiCustomTypeLogic SetteiCustomTypeLogic = new SetteiCustomTypeLogic(BLCLSID.SetteiCustomTypeLogic);

    /// <summary>
    /// New（デザイナ用）
    /// </summary>
    public HyokaCustomTypeJido()
    {
    }
    #endregion

    #region PublicWithGettr
    #endregion

    #region Public
    /// <summary>
    /// 初期化処理
    /// </summary>
    public override void InitializeControl()
    {
      // Failures are logged and shown but not rethrown, so InitialaizeClassControl still goes on
      // to the navi setup even if the XML path or the report XML could not be loaded.
      try
      {

        // _xmlPath is resolved only here, and InitializeLoadData reads it later. InitializeControl
        // therefore has to run before any data load.
        this._xmlPath = SetteiCustomTypeLogic.GetXMLPathOfHyokaItemSetting("setting_customtype.xml");

        // 構成値情報を設定
        _CurrentSettingValues.CursorMove = _rightNavi.rbtnMoveCursor_1.IsChecked == true ? 1 : 2;

        //--- 画面固有プロパティ設定
        pnlSubControl.Visible = false;

        // 左右パネルへいれこみ
        ugdLeft.Dock = DockStyle.None;
        // Docking is turned off because SetupGrid and OnResize place both grids with explicit
        // Left, Top, Width and Height values, which a Dock style would override.
        ugdRight.Dock = DockStyle.None;

        // InterruptMode is cleared here. As a result, InitializeRightNavi, which runs after this
        // method on the InitialaizeClassControl path, collapses fncReturn.
        base.InterruptMode = false;       // 作業中断データの初期化

        // 構成値情報を設定
        base.SetCurrentSettingValues(); // dataLock用

        // タイトル情報を更新
        this._TitleInfoItems = new Int32[] { 1, 5 };
        // SetCurrentSettingValues runs again after _TitleInfoItems is assigned. BunreiUserType is
        // set after that call, and the title is then built from the refreshed settings.
        base.SetCurrentSettingValues();
        _CurrentSettingValues.BunreiUserType = BUNREI_USE_TYPE.CUSTOM_KOMOKU;
        base.UpdateTitle(TitleName, base.MakeTitleInfo(_TitleInfoItems));
        // The lock symbol is derived from _CurrentSettingValues.DataLock, so the settings refresh
        // above must come first.
        base.UpdateDataLockSymbol(HyokaCustomTypeJidoLogic.GetDataLockList(_CurrentSettingValues.DataLock));

        // 印刷用XMLデータ取得
        this._customConfigXML = HyokaCustomTypeJidoLogic.GetCustomReportSettingXML("510", _CurrentSettingValues);
      }
      catch (Exception ex)
      {
        LoggerWrap.Error(ex.Message, ex.StackTrace);
        this.ShowExceptionMessage(ex);
      }
    }

    /// <summary>
    /// 左ナビ初期化処理
    /// </summary>
    public override void InitializeLeftNavi()
    {
      // While IsUnderDevelopmentFunc is true, the left navi is not changed at all.
      if (!this.IsUnderDevelopmentFunc)
      {
        // suspendMode is raised while the picker visibility changes and lowered before
        // ResetGakunenOfCurrentClass, so that final call runs with the navi no longer suspended.
        // Of the pickers, only grdClass and grdJido end up visible.
        this._leftNavi.suspendMode = true;
        this._leftNavi.HideTangenListBox = true;
        this._leftNavi.grdGakunen.Visibility = Visibility.Collapsed;
        this._leftNavi.grdClass.Visibility = Visibility.Visible;
        this._leftNavi.grdKyoka.Visibility = Visibility.Collapsed;
        this._leftNavi.grdGakki.Visibility = Visibility.Collapsed;
        this._leftNavi.grdTangen.Visibility = Visibility.Collapsed;
        this._leftNavi.grdJido.Visibility = Visibility.Visible;
        this._leftNavi.EnableKyokaListBox();
        this._leftNavi.HasNenkanGakkiListBox(true);
        this._leftNavi.suspendMode = false;
        this._leftNavi.ResetGakunenOfCurrentClass();
      }
    }

    /// <summary>
    /// 右ナビ初期化処理
    /// </summary>
    public override void InitializeRightNavi()
    {
      // suspendMode covers the whole right-navi setup and is cleared before the grid context menu
      // is built.
      this._rightNavi.suspendMode = true;
      this._rightNavi.InitializeRightNavi();

      this._rightNavi.fncSave.Visibility = Visibility.Visible;
      this._rightNavi.fncPrint.Visibility = Visibility.Visible;

      if (base.InterruptMode == true)
      {
        this._rightNavi.fncReturn.Visibility = System.Windows.Visibility.Visible;
      }
      else
      {
        this._rightNavi.fncReturn.Visibility = System.Windows.Visibility.Collapsed;
      }
      this._rightNavi.fncInputType.Visibility = System.Windows.Visibility.Visible;
      this._rightNavi.fncReadBunrei.Visibility = System.Windows.Visibility.Visible;
      this._rightNavi.fncReadCustomBunrei.Visibility = System.Windows.Visibility.Visible;
      this._rightNavi.fncAddBunreiAll.Visibility = System.Windows.Visibility.Collapsed;
      this._rightNavi.fncAddBunreiSelect.Visibility = System.Windows.Visibility.Collapsed;
      this._rightNavi.fncOutputExcel.Visibility = System.Windows.Visibility.Visible;
      this._rightNavi.fncSetteiKomoku.Visibility = System.Windows.Visibility.Visible;
      this._rightNavi.fncSettei.Visibility = System.Windows.Visibility.Visible;
      this._rightNavi.fncGridControl.Visibility = System.Windows.Visibility.Visible;
      this._rightNavi.btnCopyData.Visibility = System.Windows.Visibility.Visible;
      this._rightNavi.btnClearData.Visibility = System.Windows.Visibility.Visible;
      this._rightNavi.btnFromEmpty.Visibility = System.Windows.Visibility.Visible;
      this._rightNavi.btnSmallPastData.Visibility = System.Windows.Visibility.Collapsed;
      this._rightNavi.btnReplaceText.Visibility = System.Windows.Visibility.Visible;

      // The settings button is pointed at the CUSTOM_TYPE settings page, and btnSetteiKomoku gets
      // a custom-item label with a smaller font.
      this._rightNavi.SetSetteiPage = SETTEI_PAGE_CD.CUSTOM_TYPE;

      this._rightNavi.btnSetteiKomoku.FontSize = 14;
      this._rightNavi.btnSetteiKomoku.Content = "その他の項目の設定";

      if (base.InterruptMode == true)
      {
        this._rightNavi.fncReturn.Visibility = System.Windows.Visibility.Visible;
      }
      this._rightNavi.rbtnInputType_1.Content = "個人別";
      this._rightNavi.rbtnInputType_2.Content = "一覧表";
      this._rightNavi.rbtnInputType_1.IsChecked = true;
      this._rightNavi.rbtnInputType_3.Visibility = System.Windows.Visibility.Collapsed;
      this._rightNavi.rbtnInputType_4.Visibility = System.Windows.Visibility.Collapsed;

      // 外観サイズ微調整
      this._rightNavi.btnCopyData.Content = "コピー";
      // btnClearData is labelled as paste and btnFromEmpty as undo. OnRightNaviChanged maps
      // CLEAR_DATA to PastMultiSelectedCellsOfGrid and FROM_EMPTY to UltraGridAction.Undo, which
      // matches these labels.
      this._rightNavi.btnClearData.Content = "貼り付け";
      this._rightNavi.btnFromEmpty.Content = "元に戻す";

      this._rightNavi.suspendMode = false;

      // コンテキストメニュー作成
      ContextMenuItems[] items = new ContextMenuItems[] { new ContextMenuItems() { NAME = "copy", TEXT = "コピー", IS_USE = true }, 
        new ContextMenuItems() { NAME = "past", TEXT = "貼り付け", IS_USE = true }, 
        new ContextMenuItems() { NAME = "del", TEXT = "削除", IS_USE = true }         
      };
      // The item names copy, past and del are the same strings that ContexMenuOfGrid_ItemClicked
      // switches on, so renaming one means changing both places.
      base.CreateContexMenuOfGrid(items.ToList());

    }

    /// <summary>
    /// 各クラス設定初期化
    /// </summary>
    public override void InitialaizeClassControl()
    {
      // The order matters. InitializeControl reads rbtnMoveCursor_1 into CursorMove and clears
      // InterruptMode before InitializeRightNavi resets the right navi. Any exception from these
      // three steps is only logged and shown.
      try
      {
        this.InitializeControl();
        this.InitializeLeftNavi();
        this.InitializeRightNavi();
      }
      catch (Exception ex)
      {
        LoggerWrap.Error(ex.Message, ex.StackTrace);
        this.ShowExceptionMessage(ex);
      }

    }
    /// <summary>
    /// 作業中断再開初期化
    /// </summary>
    public override void InitialaizeReturnControl()
    {
      // Resuming after an interruption runs the full load sequence but leaves the right navi
      // alone: left navi, settings, InitializeLoadData, PreLoadData (empty here), SetupGrid for
      // the columns, then LoadData.
      this.InitializeLeftNavi();
      base.SetCurrentSettingValues();
      this.InitializeLoadData();
      this.PreLoadData();
      this.SetupGrid();
      this.LoadData();
    }
    #endregion

    #region Private
    /// <summary>
    /// 左ナビで情報変更時のデータロードメソッド
    /// <para>データセット処理</para>
    /// </summary>
    protected override void InitializeLoadData()
    {
      try
      {
        // The settings XML, the custom item list, the student data and the validation limits are
        // reloaded together. The custom item list drives both the right grid's columns in
        // SetupGrid and the table built in LoadGridData.
        this._xelmSettei = HyokaCustomTypeJidoLogic.GetSettingXML(_xmlPath);

        this._customTypeData = this.SetteiCustomTypeLogic.GetCustomTypeDataXML(_xelmSettei, this.SetteiCustomTypeLogic.GetDefaultCustomTypeDataTypeList(), this._CurrentSettingValues, false);
        this._jidoSidoTuutiData = HyokaCustomTypeJidoLogic.GetJidoSidoTuutiData(base.GetCacheOfCustomTuutiKomokuData, _CurrentSettingValues);
        // The length limits come from _customConfigXML, so this step needs InitializeControl to
        // have loaded the report XML. A column with no entry falls back to 250 in
        // _IsEffectiveGridActiveValue.
        _validateData = HyokaCustomTypeJidoLogic.GetValidateInputLength(_customConfigXML, _customTypeData);
      }
      catch (Exception ex)
      {
        // On failure, fields assigned before the failing call keep their new values, the later
        // ones keep their previous values, and the exception is not rethrown.
        LoggerWrap.Error(ex.Message, ex.StackTrace);
        this.ShowExceptionMessage(ex);
      }

    }

    /// <summary>
    /// データロード前処理
    /// </summary>
    protected override void PreLoadData()
    {
    }

    /// <summary>
    /// グリッドデータ初期化
    /// </summary>
    protected void InitializeGridData()
    {
    }

    /// <summary>
    /// 指導要録の各グリッドオブジェクトの集合を返します。
    /// </summary>
    protected override UltraGrid[] FormGrids
    {
      // Both grids are returned so that base code enumerating FormGrids sees the label grid and
      // the input grid.
      get { return new UltraGrid[] { ugdLeft, ugdRight }; }      // グリッドをここに列挙する
    }

    /// <summary>
    /// グリッド初期化処理
    /// </summary>
    protected override void SetupGrid()
    {
      // Both data sources are cleared after the base setup so the band columns can be rebuilt
      // without a bound table.
      base.SetupGrid();

      ugdLeft.DataSource = null;
      ugdRight.DataSource = null;

      // グリッド初期化
      HyokaCustomTypeJidoLogic.SetScaleOfGrid(_CurrentSettingValues);


      /**********************************************************
       * ugdLeft                                                *
       **********************************************************/
      // グリッドの初期化
      UltraGridBand uband1 = ugdLeft.DisplayLayout.Bands[0];
      // 表示様式
      uband1.RowLayoutStyle = RowLayoutStyle.ColumnLayout;

      HyokaCustomTypeJidoLogic.AddDataColumnLeft(uband1, null, false, false, this._customConfigXML);
      // The left grid's width is the laid-out card width plus 2 pixels. OnResize reuses it, so
      // ugdLeft's width follows its columns rather than the designer size.
      _ugdLefWidth = uband1.CardWidthResolved + 2;

      // ugdLeft shows no scrollbars of its own and draws empty rows to fill its height.
      ugdLeft.DisplayLayout.Scrollbars = Scrollbars.None;
      ugdLeft.DisplayLayout.EmptyRowSettings.ShowEmptyRows = true;

      // 表示すべきスクロールを持たないようにする為明示的に指定
      // Left位置はpnlSubBodyの左端に合わせるが、若干ずれて見えるので補正
      ugdLeft.Left = ___GRID_LEFT_POSITION;
      ugdLeft.Top = ___GRID_TOP_POSITION;
      // The height is one pixel less than pnlSubBody. OnResize repeats this formula, so the two
      // must change together.
      ugdLeft.Height = this.pnlSubBody.Height - 1;
      ugdLeft.Width = _ugdLefWidth;

      // 入力中以外はそこに色を付けない
      ugdLeft.DisplayLayout.Override.ActiveAppearancesEnabled = Infragistics.Win.DefaultableBoolean.True;

      // セル選択中の色
      ugdLeft.DisplayLayout.Override.ActiveRowAppearance.BackColor = Constants.INPUT_SENTAKU_BACKCOLOR;
      ugdLeft.DisplayLayout.Override.ActiveRowAppearance.ForeColor = Constants.INPUT_SENTAKU_ROW_CHARACTER;

      /**********************************************************
       * ugdRight                                               *
       **********************************************************/
      UltraGridBand uband2 = ugdRight.DisplayLayout.Bands[0];

      // 表示様式
      uband2.RowLayoutStyle = RowLayoutStyle.ColumnLayout;

      // The right band's columns are generated from _customTypeData and _customConfigXML, so
      // InitializeLoadData must have run first. Validation, replace and paste build
      // NAIYO_CUSTOM_<code> keys by hand and rely on this naming.
      HyokaCustomTypeJidoLogic.AddDataColumnRight(uband2, null, false, false, this._customTypeData, this._customConfigXML);

      // ツールチップの表示を無効にする
      ugdRight.DisplayLayout.Override.TipStyleCell = TipStyle.Hide;

      ugdRight.Top = ugdLeft.Top;
      // The right grid starts where the left one ends, pulled 2 pixels left, and keeps a 4-pixel
      // margin on the right. Example: a pnlSubBody width of 800 and an ugdLeft width of 154 give
      // Left = 4 + 154 - 2 = 156 and Width = 800 - (154 + 4 - 2) - 4 = 640.
      ugdRight.Left = ___GRID_LEFT_POSITION + ugdLeft.Width + ___LEFT_RIGHT_SPACE_OFFSET;
      ugdRight.Width = (this.pnlSubBody.Width - (ugdLeft.Width + ___GRID_LEFT_POSITION + ___LEFT_RIGHT_SPACE_OFFSET) - ___RIGHT_SPACE_OFFSET);
      ugdRight.Height = ugdLeft.Height;

      // 入力中以外はそこに色を付けない
      ugdRight.DisplayLayout.Override.ActiveAppearancesEnabled = Infragistics.Win.DefaultableBoolean.True;

      // セル選択中の色
      ugdRight.DisplayLayout.Override.ActiveRowAppearance.BackColor = Constants.INPUT_SENTAKU_BACKCOLOR;
      ugdRight.DisplayLayout.Override.ActiveRowAppearance.ForeColor = Constants.INPUT_SENTAKU_ROW_CHARACTER;

      // Extended cell selection lets users select ranges of cells. Multi-cell copy, paste and
      // delete, and the column-wide bunrei paste, act on those ranges.
      this.SetupDisplayLayoutCellSelectMode(this.ugdRight, CellClickAction.CellSelect, SelectType.Extended);
    }

    /// <summary>
    /// グリッドのデータソースを設定します。
    /// </summary>
    /// <returns></returns>
    protected override bool LoadGridData()
    {
      // A new table is built from _jidoSidoTuutiData on every call. Edits not yet saved in the
      // previous table are therefore dropped when a class or grade change reloads the grid.
      try
      {
        // 左側　学期スケール作成
        ugdLeft.DataSource = new BindingSource(
          HyokaCustomTypeJidoLogic.GetGakkiListData(_CurrentSettingValues),
          null
        );

        // 新規データ作成
        _dtCustomTuutiKomokuGridData = HyokaCustomTypeJidoLogic.CreateCustomTuutiKomokuForGridData(
          _jidoSidoTuutiData,                   //   「自動所見通知書入力」のデータ、必須
          _customTypeData,                       //   「その他の項目」の設定情報、必須
          base.GetCacheOfJidoData,              //   使わないかも今んところ出席番号があるだけ
          _CurrentSettingValues,                //   カレント
          false                                 //   印刷または制御かの区別
          );

        // 右側　グリッドデータセット作成
        ugdRight.DataSource = new BindingSource(_dtCustomTuutiKomokuGridData, null);
        base.SetGridHyphenation(this.ugdRight);
      }
      catch (Exception ex)
      {
        LoggerWrap.Error(ex.Message, ex.StackTrace);
        // Any failure is logged and rethrown as an ApplicationException wrapping the original, so
        // true is the only value this method ever returns.
        throw new ApplicationException("教科書会社選択リストの初期化に失敗しました。"
          , ex);
      }

      return true;
    }

    /// <summary>
    /// Builds the print table separately from the grid table, from the same lists but with the last
    /// argument true. It must run before PreviewPrint, which reads only
    /// _dtCustomTuutiKomokuGridDataForPrint.
    /// </summary>
    private void PrintLoadData()
    {
      // 新規データ作成
      _dtCustomTuutiKomokuGridDataForPrint = HyokaCustomTypeJidoLogic.CreateCustomTuutiKomokuForGridData(
        _jidoSidoTuutiData,                   //   「自動所見通知書入力」のデータ、必須
        _customTypeData,                       //   「その他の項目」の設定情報、必須
        base.GetCacheOfJidoData,              //   使わないかも今んところ出席番号があるだけ
        _CurrentSettingValues,                //   カレント
        true                                  //   印刷または制御かの区別
        );
    }

    /// <summary>
    /// 登録保存処理
    /// </summary>
    /// <returns>正常:true / 異常:false</returns>
    protected override bool SaveData()
    {
      // This overload passes true. OnUpdateData saves through it, while Validate and the print
      // command call SaveData(false).
      return this.SaveData(true);
    }

    /// <summary>
    /// 登録保存処理
    /// </summary>
    /// <returns>正常:true / 異常:false</returns>
    protected override bool SaveData(bool messageDisp)
    {
      var blnResult = false;

      try
      {
        // 外部処理
        base.PreSaveData();

        // Preムニャ
        this.PreSave();

        // 実更新処理 
        using (var tran = new TransactionScope())
        {
          // The connection is opened inside the TransactionScope, and SetCustomKomokuData then
          // writes the whole _dtCustomTuutiKomokuGridData table.
          this._dcOfTsuchi.Connect(false);

          var result = HyokaCustomTypeJidoLogic.SetCustomKomokuData(_dcOfTsuchi, _dtCustomTuutiKomokuGridData, _CurrentSettingValues);

          // Only ProcessingSuccess leads to doCommit. For any other result, the scope is disposed
          // without it, and the result's message, if any, is shown as an error.
          if (result == ResultEnumStatus.ProcessingSuccess)
          {
            this.doCommit(tran);  // コミット 

            var message = string.Empty;
            // The validation runs after the commit with isShowMsg false. Its message, if any, is
            // appended to the success notice instead of being shown on its own.
            if (this._ValidateSaveData(false, ref message))
            {
              ShowNotifyInformationMessage("正常に登録しました。");
            }
            else if (!string.IsNullOrEmpty(message))
            {
              message = string.Format("正常に登録しました{0}{1}", Environment.NewLine, message);
              ShowNotifyInformationMessage(message);
            }

            blnResult = true;
            // _ValidateSaveData has already written its result into IsValidate in its finally
            // block. This line then sets IsValidate to true after every successful save.
            _quatetoCache.IsValidate = true;

            _jidoSidoTuutiData = HyokaCustomTypeJidoLogic.GetJidoSidoTuutiData(_dcOfTsuchi, _CurrentSettingValues);
          }
          else
          {
            if (!string.IsNullOrEmpty(result.Message))
            {
              ShowNotifyErrorMessage(result.Message);
            }
          }
        }

        // キャッシュ更新
        if (blnResult)
        {
          // After the scope ends, the class cache is re-read for ClassCd and _jidoSidoTuutiData is
          // rebuilt from that cache, replacing the copy read inside the transaction. LoadGridData
          // binds from this refreshed list.
          var customKomokuClass = _CurrentSettingValues.ClassCd;
          _quatetoCache.AppRecodeData.CustomTuutiKomokuData = HyokaCustomTypeJidoLogic.GetCaheDataByClassOfCustomTuutiKomoku(_dcOfTsuchi, customKomokuClass);
          this._jidoSidoTuutiData = HyokaCustomTypeJidoLogic.GetJidoSidoTuutiData(this.GetCacheOfCustomTuutiKomokuData, _CurrentSettingValues);
        }
      }
      catch (Exception ex)
      {
        // A failure is logged and shown here, and the method returns false. Callers decide what happens
        // next, for example Validate marks the cache invalid.
        LoggerWrap.Warning(ex.Message, ex.StackTrace);
        this.ShowExceptionMessage(ex);
      }
      finally
      {
        // Disconnect runs after success, after a non-success result and after an exception alike.
        this._dcOfTsuchi.DisConnect();
      }

      return blnResult;
    }

    /// <summary>
    /// 登録前メソッド
    /// </summary>
    public void PreSave()
    {
      // Both grids lose their active cell and ugdRight's selection is cleared before the table is
      // written. A failure here is only logged, and the save continues.
      try
      {
        this.ugdLeft.ActiveCell = null;
        this.ugdRight.ActiveCell = null;
        ugdRight.Selected.Cells.Clear();
      }
      catch (Exception ex)
      {
        LoggerWrap.Warning(ex.Message, ex.StackTrace);
      }
    }

    /// <summary>
    /// 終了前入力値ﾁｪｯｸ
    /// </summary>
    /// <returns></returns>
    public override bool Validate()
    {
      try
      {
        // Nothing happens unless IsEdit is set. Every path that does not throw returns true, so
        // the return value never blocks leaving the screen.
        if (this.IsEdit == true)
        {
          // 「通知表文例登録」ダイアログを閉じる
          this.CloseTuutiBunreiWindow();

          // 「指定文章置換」ダイアログを閉じる
          this.CloseReplaceTextWindow();

          // 「文面登録」ダイアログを閉じる
          this.CloseInsertCustomBunreiWindow();

          // Answering yes saves without messages and marks the cache invalid only if that save
          // fails. Answering no marks the cache valid and clears IsEdit without saving.
          if (this.ShowYesNoMessage("データが変更されております。保存しますか？"))
          {

            // 保存処理が異常終了した場合、キャッシュは更新しない
            if (this.SaveData(false) == false)
            {
              _quatetoCache.IsValidate = false;
            }
          }
          else
          {
            _quatetoCache.IsValidate = true;
            IsEdit = false;           //　編集
          }
        }

        return true;
      }
      catch (Exception ex)
      {
        LoggerWrap.Error(ex.Message, ex.StackTrace);
        // Unexpected exceptions are logged and rethrown to the caller.
        throw;
      }
    }

    /// <summary>
    /// 入力チェック
    /// </summary>
    /// <returns></returns>
    private bool _ValidateSaveData()
    {
      // This wrapper shows each failure as a notice and discards the message text.
      var message = string.Empty;
      return _ValidateSaveData(true, ref message);
    }

    /// <summary>
    /// 入力チェック
    /// </summary>
    /// <returns></returns>
    private bool _ValidateSaveData(bool isShowMsg, ref string outMsg)
    {
      bool check = true;

      try
      {
        UltraGrid grid = this.ugdRight;

        // Checks every row against every used item column, in ORDERNO order, and stops at the
        // first failing cell. _IsEffectiveGridActiveValue has already activated that cell, so
        // EnterEditMode and SelectAll act on it.
        foreach (UltraGridRow row in grid.Rows)
        {
          //帳票に表示設定有り項目のみ
          foreach (var customKomoku in _customTypeData.Where(q => q.IS_USE == 1).OrderBy(o => o.ORDERNO).ToList())
          {
            var customKomokuCd = customKomoku.CUSTOM_TYPE_CD.ToString();
            var columName = "NAIYO_CUSTOM_" + customKomokuCd;
            var cell = row.Cells[columName];
            if (!this._IsEffectiveGridActiveValue(cell, cell.Value.ToString(), isShowMsg, ref outMsg))
            {
              grid.PerformAction(UltraGridAction.EnterEditMode);
              cell.SelectAll();
              check = false;
              return check;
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
        // The finally block copies the result into IsValidate even when the early return fires, so
        // a failure leaves IsValidate false.
        _quatetoCache.IsValidate = check;
      }

      return check;
    }

    /// <summary>
    /// グリッドのアクセルのバリデート処理
    /// </summary>
    /// <param name="cell"></param>
    /// <param name="targetValue"></param>
    /// <returns></returns>
    private bool _IsEffectiveGridActiveValue(UltraGridCell cell, string targetValue, bool isShowMsg)
    {
      // This overload is for callers that only want the notice; the message text is discarded.
      var outMsg = string.Empty;
      return _IsEffectiveGridActiveValue(cell, targetValue, isShowMsg, ref outMsg);
    }
    /// <summary>
    /// グリッドのアクセルのバリデート処理
    /// </summary>
    /// <param name="cell"></param>
    /// <param name="targetValue"></param>
    /// <returns></returns>
    private bool _IsEffectiveGridActiveValue(UltraGridCell cell, string targetValue, bool isShowMsg, ref string outMsg)
    {
      bool ret = true;

      try
      {
        // Only cells with Activation.AllowEdit are checked. Cells made NoEdit by ugd_InitializeRow
        // always pass.
        if (cell.Activation == Activation.AllowEdit)
        {
          var columnKey = cell.Column.Key;
          var validateData = HyokaCustomTypeJidoLogic.GetValidateValue(this._validateData, columnKey);
          // The limit is the column's validation VALUE parsed with int.Parse, or 250 when the
          // column has no entry. A non-numeric VALUE throws, is caught below, and the cell is then
          // treated as valid.
          var maxLength = validateData != null ? int.Parse(validateData.VALUE) : ___INPUT_MAX_LENGTH;

          // バイト数ではじく
          if (!base.CheckByteLength(targetValue.Trim(), maxLength))
          {
            // ダメな場合はセル遷移で編集モードを抜けない処理をする
            cell.Activate();
            var strColumnCaption = validateData != null ? validateData.CAPTION : cell.Column.Header.Caption;
            // The trimmed text is checked against maxLength, but the notice states maxLength / 2
            // full-width characters. With the default of 250 the notice says 125, and an odd limit
            // such as 201 is shown as 100.
            var msgStr = string.Format("「{0}」の入力文字数が制限をこえました\n最大{1}文字（全角）までにしてください", strColumnCaption, maxLength / 2);
            // outMsg receives the text even when isShowMsg is false, which is how SaveData obtains
            // it for its success notice.
            outMsg = msgStr;
            if (isShowMsg)
            {
              ShowNotifyErrorMessage(msgStr);
            }
            ret = false;
          }
        }
      }
      catch (Exception ex)
      {
        LoggerWrap.Warning(ex.Message, ex.StackTrace);
      }

      return ret;
    }

    /// <summary>
    /// Resizeイベント
    /// </summary>
    protected override void OnResize(object sender, System.EventArgs e)
    {
      // リサイズ時は基本左グリッドもいっしょにリサイズ
      ugdLeft.Height = pnlSubBody.Height - 1;
      // This repeats SetupGrid's sizing with the stored _ugdLefWidth, so only the panel size
      // changes the result; SetupGrid shows a worked example.
      ugdLeft.Width = _ugdLefWidth;

      ugdRight.Left = ___GRID_LEFT_POSITION + ugdLeft.Width + ___LEFT_RIGHT_SPACE_OFFSET;
      ugdRight.Width = (this.pnlSubBody.Width - (ugdLeft.Width + ___GRID_LEFT_POSITION + ___LEFT_RIGHT_SPACE_OFFSET) - ___RIGHT_SPACE_OFFSET);
      ugdRight.Height = ugdLeft.Height;
    }

    /// <summary>
    /// 右ボタンで更新でよばれるやつ
    /// </summary>
    private void OnUpdateData(object sender, EventArgs e)
    {
      // 「通知表文例登録」ダイアログを閉じる
      this.CloseTuutiBunreiWindow();

      // 「指定文章置換」ダイアログを閉じる
      this.CloseReplaceTextWindow();

      // 「文面登録」ダイアログを閉じる
      this.CloseInsertCustomBunreiWindow();

      // The dialogs are closed first, and nothing more happens unless IsNotEntryJido returns
      // false. With edits, the user is asked before saving; without edits, an already-registered
      // notice is shown.
      if (this.IsNotEntryJido() == false)
      {
        if (this.IsEdit)
        {
          if (this.ShowYesNoMessage("表示されているその他の項目の設定を登録しますか？"))
          {
            this.SaveData();
          }
        }
        else
        {
          ShowNotifyInformationMessage("既に登録済みです");
        }
      }
    }
    /// <summary>
    /// 左ナビ変更
    /// </summary>
    private void OnLeftNaviChanged(object sender, System.EventArgs e)
    {
      if (!this.IsUnderDevelopmentFunc)
      {
        // 構成値設定
        base.SetCurrentSettingValues();

        // The EventArgs is cast to NaviEventArgs without a check, so this handler must only be
        // raised with that type.
        var leftNav = (NaviEventArgs)e;

        // 学年変更時、再初期化
        switch (leftNav.eventCommand)
        {
          case (int)LEFTNAVI_EVENT_TYPE.GAKUNEN_CHANGE:
            {
              // A grade change reruns the whole initialisation, including both navis and the
              // report XML. It then reloads the lists and rebuilds the columns from the fresh
              // _customTypeData before binding.
              InitialaizeClassControl();
              this.InitializeLoadData();
              this.SetupGrid();
              this.LoadGridData();
            }
            break;
          case (int)LEFTNAVI_EVENT_TYPE.CLASS_CHANGE:
            {
              // A class change only rebinds the grids from the lists already held in the fields.
              // LoadGridData creates a new table, so edits in the old one are not carried over.
              this.LoadGridData();
            }
            break;
        }
      }
      // The title update and InitializeGridView run for every left-navi event, including other
      // event types and while IsUnderDevelopmentFunc is true.
      base.UpdateTitle(TitleName, base.MakeTitleInfo(_TitleInfoItems));

      // 変更されたイベント
      this.InitializeGridView();
    }
    /// <summary>
    /// 右ナビでのボタンイベント★最大イベント★
    /// </summary>
    private void OnRightNaviChanged(object sender, EventArgs e)
    {
      // 「通知表文例登録」のボタン押下時
      if (((NaviEventArgs)e).eventCommand == (int)RIGHTNAVI_COMMON_EVENT_TYPE.TUUTI_BUNREI)
      {
        // 「指定文章置換」ダイアログを閉じる
        this.CloseReplaceTextWindow();

        // 「文面登録」ダイアログを閉じる
        this.CloseInsertCustomBunreiWindow();

        // Each of the three dialog commands closes the other two dialogs before opening its own.
        // Every command is tested in its own if statement rather than an else chain.
        this.ShowTuutiBunreiWindow(this._CurrentSettingValues);
      }

      // Copy, paste and undo are ignored unless ugdRight has an active cell.
      if (ugdRight.ActiveCell != null)
      {
        // コピー
        if (((NaviEventArgs)e).eventCommand == (int)RIGHTNAVI_COMMON_EVENT_TYPE.COPY_DATA)
        {
          if (ugdRight.ActiveCell != null)
          {
            this.CopyMultiSelectedCellsOfGrid(ugdRight);
          }
        }

        // 貼り付け
        if (((NaviEventArgs)e).eventCommand == (int)RIGHTNAVI_COMMON_EVENT_TYPE.CLEAR_DATA)
        {
          // ロックチェック
          string gakkiCd = this.ugdRight.ActiveRow.Cells["GAKKI_CD"].Text;
          // Paste is refused when the active row's GAKKI_CD term is locked, and that return ends
          // the whole handler.
          if (CheckIsDataLockOfGakki(int.Parse(gakkiCd), true))
          {
            return;
          }

          if (ugdRight.ActiveCell != null)
          {
            this.PastMultiSelectedCellsOfGrid(ugdRight);
          }
        }

        // 元に戻す
        if (((NaviEventArgs)e).eventCommand == (int)RIGHTNAVI_COMMON_EVENT_TYPE.FROM_EMPTY)
        {
          // Undo is the grid's own UltraGridAction.Undo, so it reverses the grid's recorded change
          // rather than restoring stored data.
          this.ugdRight.PerformAction(UltraGridAction.Undo);
        }
      }

      // 帳票出力
      if (((NaviEventArgs)e).eventCommand == (int)RIGHTNAVI_COMMON_EVENT_TYPE.PRINT)
      {
        // 指定文章登録を閉じます。
        this.CloseTuutiBunreiWindow();      // 「通知表文例登録」ダイアログを閉じる
        this.CloseReplaceTextWindow();      // 「指定文章置換」ダイアログを閉じる
        this.CloseInsertCustomBunreiWindow(); // 「文面登録」ダイアログを閉じる

        // 配信されていなければ早急に抜ける
        if (this.IsNotEntryJido() == false)
        {
          // If the data was edited and the user agrees, it is saved first, and a failed save stops
          // the print. If the user declines, printing goes ahead without saving.
          if (IsEdit && ShowYesNoMessage("データが変更されております。保存しますか？"))
          {
            if (SaveData(false) == false)
            {
              return;
            }
          }
          // The print table is rebuilt before every print run, because PreviewPrint and
          // ReportPrintRequest read only that table.
          PrintLoadData();
          this.Printout();
        }
      }

      // Excel出力
      if (((NaviEventArgs)e).eventCommand == (int)RIGHTNAVI_COMMON_EVENT_TYPE.EXCEL)
      {
        // 指定文章登録を閉じます。
        this.CloseTuutiBunreiWindow();      // 「通知表文例登録」ダイアログを閉じる
        this.CloseReplaceTextWindow();      // 「指定文章置換」ダイアログを閉じる
        this.CloseInsertCustomBunreiWindow(); // 「文面登録」ダイアログを閉じる

        // 配信されていなければ早急に抜ける
        if (this.IsNotEntryJido() == false)
        {
          // Excel output has no save prompt; it only depends on IsNotEntryJido returning false.
          this.ExcelOutPut();
        }
      }

      // 指定文章置換
      if (((NaviEventArgs)e).eventCommand == (int)RIGHTNAVI_COMMON_EVENT_TYPE.REPLACE_TEXT)
      {
        // 指定文章登録ウィンドウを閉じる
        this.CloseTuutiBunreiWindow();

        // 文面登録ウィンドウを閉じる
        this.CloseInsertCustomBunreiWindow();

        // 指定文章置換ダイアログを非モーダルで表示し、呼び出し元に表示フォーム情報を渡す
        this.ShowReplaceTextWindow();
      }

      // 文面登録
      if (((NaviEventArgs)e).eventCommand == (int)RIGHTNAVI_COMMON_EVENT_TYPE.TUUTI_CUSTOM_BUNREI)
      {
        // 指定文章登録ウィンドウを閉じる
        this.CloseTuutiBunreiWindow();

        // 指定文章置換ウィンドウを閉じる
        this.CloseReplaceTextWindow();

        // The bunrei registration window is opened for _CurrentSettingValues.GakunenCd.
        this.ShowInsertCustomBunreiWindow(_CurrentSettingValues.GakunenCd);
      }
    }

    /// <summary>
    /// アクティブ判定
    /// </summary>
    private void ugdRight_Enter(object sender, EventArgs e)
    {
      try
      {
        UltraGrid grid = this.ugdRight;

        // セルアクティブ判定
        if ((0 < grid.Rows.Count) && (grid.ActiveCell == null))
        {
          // When the grid is entered with rows but no active cell, the first cell of the first row
          // is activated. The key handlers return early on a null ActiveCell, so this lets them
          // work at once; an empty grid is left alone.
          grid.ActiveCell = grid.Rows[0].Cells[0];
        }
      }
      catch (Exception ex)
      {
        LoggerWrap.Error(ex.Message, ex.StackTrace);
      }
    }

    /// <summary>
    /// 行初期化時イベント
    /// </summary>
    private void ugd_InitializeRow(object sender, InitializeRowEventArgs e)
    {
      // Lock styling is applied only on a row's first initialisation; ReInitialize events skip
      // this block.
      if (e.ReInitialize != true)
      {
        // Every row must carry a numeric GAKKI_CD, otherwise int.Parse throws.
        int gakkiCd = int.Parse(e.Row.Cells["GAKKI_CD"].Value.ToString());

        // 選択された教科データロック中ならここで編集不能にしちゃう
        if (HyokaCustomTypeJidoLogic.IsDataLockOfGakki(this._CurrentSettingValues, gakkiCd))
        {
          foreach (UltraGridCell c in e.Row.Cells)
          {
            if (!c.Column.Key.StartsWith("HEAD"))
            {
              if (c.Column.Key.StartsWith("NAIYO_") || c.Column.Key.StartsWith("HYOKA_"))
              {
                // In rows of a locked term, every NAIYO_ and HYOKA_ cell is set to NoEdit and
                // given the lock colour. _IsEffectiveGridActiveValue, the replace commands and
                // SetCellPastData all treat cells that are not AllowEdit as off-limits.
                c.Activation = Activation.NoEdit;
                c.Appearance.BackColor = Constants.DATALOCK_COLOR;
              }
            }
          }
        }
      }

      // 特定のキーが入っているかどうか判定し、フォントカラーを決定する
      foreach (UltraGridCell cell in e.Row.Cells)
      {
        if (cell.Column.Key.StartsWith("HEAD") == false)
        {
          if (cell.Column.Key.Contains("HYOKA") == true)
          {
            // The font colour of non-HEAD columns whose key contains HYOKA is recomputed on every
            // InitializeRow, whether it is a first or a repeated initialisation.
            this.ChangeFontColorOfABC(cell);
          }
        }
      }
    }

    /// <summary>
    /// ダブルクリックした場合の評価系列の処理
    /// </summary>
    private void ugdRight_DoubleClickCell(object sender, Infragistics.Win.UltraWinGrid.DoubleClickCellEventArgs e)
    {
      // 評価入力にあるならば
      if (e.Cell.Column.Key.StartsWith("HYOKA_"))
      {
        // Only HYOKA_ cells cycle, and only when their term is not locked; the lock check is
        // called with false here.
        string gakkiCd = e.Cell.Row.Cells["GAKKI_CD"].Text;
        if (CheckIsDataLockOfGakki(int.Parse(gakkiCd), false))
        {
          return;
        }

        string val = e.Cell.Value.ToNullOrString(true);
        string nextVal = "";
        // Values cycle A to B to C to empty and back to A. Any other value, including an empty
        // one, becomes A. Example: a cell holding "B" becomes "C" after one double-click.
        switch (val)
        {
          case "A":
            nextVal = "B";
            break;
          case "B":
            nextVal = "C";
            break;
          case "C":
            nextVal = "";
            break;
          case "":
          default:
            nextVal = "A";
            break;
        }

        e.Cell.Value = nextVal;
      }
    }

    /// <summary>
    /// ACTIVEキーなどの処理
    /// </summary>
    private void ugd_KeyPress(object sender, KeyPressEventArgs e)
    {
      UltraGrid grid = (UltraGrid)sender;

      if (grid.ActiveCell == null)
      {
        return;
      }

      // Enter outside edit mode moves the cursor according to CursorMove. Enter inside edit mode
      // only runs the length check with a notice, and this handler does not move the cursor then.
      if (e.KeyChar == '\r')
      {
        try
        {
          if (grid.ActiveCell.IsInEditMode == false)
          {
            this._MoveCursor();
          }
          else
          {
            var targetValue = grid.ActiveCell.Text;
            this._IsEffectiveGridActiveValue(grid.ActiveCell, targetValue, true);
          }
        }
        catch (System.Exception ex)
        {
          LoggerWrap.Error(ex.Message, ex.StackTrace);
          base.ShowExceptionMessage(ex);
        }
      }
      else
      {
        if (this.IsKeyPressCanEnterEditMode(grid, e))
        {
          this.DoEnterEditMode(grid, e);
        }
      }
    }

    /// <summary>
    /// 「キーが押下された」イベント処理
    /// </summary>
    private void ugd_KeyDown(object sender, KeyEventArgs e)
    {
      try
      {
        UltraGrid grid = (UltraGrid)sender;

        if (grid.ActiveCell == null)
        {
          return;
        }

        // Cursor keys are handled first. The clipboard and Delete shortcuts below apply only
        // outside edit mode, so inside a cell they are left to the editor.
        this.SetActionCursorKeyOfGrid(grid, e);

        switch (e.KeyData)
        {
          case (Keys.Control | Keys.C): // Ctrl + C
            if (!grid.ActiveCell.IsInEditMode)
            {
              this.CopyMultiSelectedCellsOfGrid(grid);
              e.Handled = true;
            }
            break;

          case (Keys.Control | Keys.V): // Ctrl + V
            if (!grid.ActiveCell.IsInEditMode)
            {
              this.PastMultiSelectedCellsOfGrid(grid);
              e.Handled = true;
            }
            break;

          case Keys.Delete: // Delete
            if (!grid.ActiveCell.IsInEditMode)
            {
              this.DeleteMultiSelectedCellsOfGrid(grid);
              e.Handled = true;
            }
            break;
        }

        // KeyDown で Enter を押下した時、編集モードにならないようにする。
        if (e.KeyData != Keys.Return)
        {
          // Only an exact Keys.Return is excluded. Shift+Return and Ctrl+Return still reach
          // CellActionEnterEditMode, because KeyData includes the modifiers.
          this.CellActionEnterEditMode((UltraGrid)sender, e.Modifiers, e.KeyCode);
        }
      }
      catch (Exception ex)
      {
        LoggerWrap.Error(ex.Message, ex.StackTrace);
      }
    }

    /// <summary>
    /// カーソルを次のセルに進めます。
    /// </summary>
    private void _MoveCursor()
    {
      UltraGrid grid = this.ugdRight;
      const int FIRST_ROW_CELL = 0;
      int lastRowCell = grid.Rows.Count - 1;
      const int LEFT_CELL = 0;
      UltraGridColumn[] colmArray = base.GetColumnsCollectionArray(grid.DisplayLayout.Bands[0].Columns);
      // The cursor can land only on columns that show a label and whose key does not start with
      // HEAD_.
      UltraGridColumn[] colmFiltered = colmArray.Where(q => q.RowLayoutColumnInfo.LabelPosition != LabelPosition.None && !q.Key.StartsWith("HEAD_")).ToArray();
      int rightColumn = colmFiltered.Count() - 1;

      // Trailing hidden columns are trimmed from the right edge, and index 0 is never tested.
      // Example: with four filtered columns and the last two hidden, i=3 is hidden so rightColumn
      // becomes 2, i=2 is hidden so it becomes 1, and i=1 is visible so the loop stops with the
      // range ending at column 1.
      for (int i = rightColumn; 0 < i; i--)
      {
        // 非表示のカラムを除外する
        if (colmFiltered[i].Hidden == false)
        {
          break;
        }
        rightColumn--;
      }

      int cursorMode = this._CurrentSettingValues.CursorMove;
      grid.Selected.Cells.Clear();
      // GetNextMoveCell receives rows 0 to Rows.Count-1, columns 0 to rightColumn and the
      // CursorMove mode, which is 1 or 2 as set from the right navi. The selection is cleared
      // first so only the new cell ends up selected.
      grid.ActiveCell = base.GetNextMoveCell(grid, FIRST_ROW_CELL, lastRowCell, LEFT_CELL, rightColumn, cursorMode);
      grid.ActiveCell.Selected = true;
    }

    /// <summary>
    /// セルが変更されたら入力値をチェックする
    /// </summary>
    private void ugdRight_CellChange(object sender, Infragistics.Win.UltraWinGrid.CellEventArgs e)
    {
      // e.Cell.Text is used because, during CellChange, the cell's Value still holds the committed
      // value rather than the text being typed.
      if (e.Cell.Column.Key.StartsWith("NAIYO_CUSTOM_"))
      {
        var value = e.Cell.Text;
        _IsEffectiveGridActiveValue(e.Cell, value, true);
      }
    }

    /// <summary>
    /// セルの値が変更された時
    /// </summary>
    private void ugdRight_AfterCellUpdate(object sender, Infragistics.Win.UltraWinGrid.CellEventArgs e)
    {
      // A null OriginalValue never marks the screen as edited. Otherwise the values are compared
      // as strings, so retyping the same text does not set IsEdit.
      if ((e.Cell.OriginalValue != null) && (e.Cell.Value.ToString() != e.Cell.OriginalValue.ToString()))
      {
        this.IsEdit = true;
      }
    }

    /// <summary>
    /// セルがアクティブになる前に起きるイベント
    /// </summary>
    /// <param name="sender"></param>
    /// <param name="e"></param>
    private void ugdRight_BeforeCellActivate(object sender, CancelableCellEventArgs e)
    {
      UltraGrid grid = this.ugdRight;

      #region 選択行・横第一列appearance設定

      if (e.Cell.Column.Key.StartsWith("NAIYO_") || e.Cell.Column.Key.StartsWith("HYOKA_"))
      {
        // A key such as NAIYO_CUSTOM_3 splits into NAIYO, CUSTOM and 3, so the header
        // HEAD_CUSTOM_3 is coloured. A key that splits into any other number of parts skips the
        // header, and only the ugdLeft row is coloured.
        string[] temp = e.Cell.Column.Key.Split(___INDEX_DELIMITER);
        string headerKey = "";
        int row = e.Cell.Row.Index;
        if (temp.Count() == 3)
        {
          headerKey = "HEAD_CUSTOM_" + temp[2];

          // 「header色」設定
          e.Cell.Band.Columns[headerKey].Header.Appearance.BackColor = Constants.INPUT_SENTAKU_BACKCOLOR;
        }

        // The right grid's row index is used directly on ugdLeft, so both grids must list the same
        // rows in the same order.
        this.ugdLeft.Rows[row].Cells["SYUSSEKI_BANGO"].Appearance.BackColor = Constants.INPUT_SENTAKU_BACKCOLOR;
        this.ugdLeft.Rows[row].Cells["JIDO_NAME"].Appearance.BackColor = Constants.INPUT_SENTAKU_BACKCOLOR;

        // IME is switched on only for NAIYO_ and HYOKA_ cells; other cells leave ImeMode
        // unchanged.
        grid.ImeMode = ImeMode.On;
      }
      // ugdLeft's selection is cleared on every activation in ugdRight, not only for NAIYO_ and
      // HYOKA_ cells.
      this.ugdLeft.Selected.Cells.Clear();

      #endregion
    }

    /// <summary>
    /// セルが非アクティブになる前に起きるイベント
    /// </summary>
    /// <param name="sender"></param>
    /// <param name="e"></param>
    private void ugdRight_BeforeCellDeactivate(object sender, CancelEventArgs e)
    {
      // The cell being left is read from ugdRight.ActiveCell. The header and row colours set in
      // ugdRight_BeforeCellActivate are undone with ResetBackColor, using the same key split.
      string key = this.ugdRight.ActiveCell.Column.Key;
      if (key.StartsWith("NAIYO_") || key.StartsWith("HYOKA_"))
      {
        string[] temp = key.Split(___INDEX_DELIMITER);
        string headerKey = "";
        var row = this.ugdRight.ActiveCell.Row.Index;
        if (temp.Count() == 3)
        {
          headerKey = "HEAD_CUSTOM_" + temp[2];

          // 「header色」設定
          this.ugdRight.DisplayLayout.Bands[0].Columns[headerKey].Header.Appearance.ResetBackColor();
        }

        this.ugdLeft.Rows[row].Cells["SYUSSEKI_BANGO"].Appearance.ResetBackColor();
        this.ugdLeft.Rows[row].Cells["JIDO_NAME"].Appearance.ResetBackColor();
      }
    }

    #endregion

    #region Overrideイベント



    #region 「通知表文例登録」ダイアログイベント

    /// <summary>
    /// 親画面に値を渡す
    /// </summary>
    /// <param name="value"></param>
    protected override void OnPastTuutiBunreiSetRequest(string value)
    {
      var activeGrid = ugdRight;
      // After the insertion, the active cell is checked against value, which is the inserted text
      // itself, and a notice appears if that text exceeds the column's limit.
      this._OnTuutiBunreiEvent(activeGrid, value);
      if (activeGrid.ActiveCell != null)
      {
        this._IsEffectiveGridActiveValue(activeGrid.ActiveCell, value, true);
      }
    }

    /// <summary>
    /// 通知表文例が反映された後に行う処理
    /// </summary>
    private void _OnTuutiBunreiEvent(UltraGrid grid, string pastValue)
    {
      try
      {
        int pos = 0;
        // Only NAIYO_ cells accept the text. Any other active cell, or no active cell, gives an
        // error notice.
        if ((grid.ActiveCell != null) && grid.ActiveCell.Column.Key.StartsWith("NAIYO_"))   // 通知表
        {
          // ロックチェック
          string gakkiCd = this.ugdRight.ActiveRow.Cells["GAKKI_CD"].Text;
          if (CheckIsDataLockOfGakki(int.Parse(gakkiCd), true))
          {
            return;
          }

          // The insertion position is the caret position while the cell is being edited, and 0
          // otherwise. InsertContentToText receives that position together with the old and new
          // text.
          if (grid.ActiveCell.IsInEditMode)
          {
            pos = grid.ActiveCell.SelStart;
          }
          // A null value is treated as empty text.
          string befVal = grid.ActiveCell.Value != null ? grid.ActiveCell.Value.ToString() : string.Empty;
          grid.ActiveCell.SetValue(this.InsertContentToText(pos, befVal, pastValue), true);
        }
        else
        {
          ShowNotifyErrorMessage("入力欄を選択してください");
        }
      }
      catch (Exception ex)
      {
        LoggerWrap.Error(ex.Message, ex.StackTrace);
        // Exceptions are logged and rethrown to the dialog callback that called in.
        throw;
      }
    }

    #endregion



    #region 「帳票印刷環境設定」ダイアログイベント

    /// <summary>
    /// プレビュー/印刷表示する
    /// </summary>
    /// <param name="PageSettings"></param>
    /// <param name="IsReduce"></param>
    private SectionDocument PreviewPrint(System.Drawing.Printing.PageSettings PageSettings, bool IsReduce, bool isPrevirw, int JidoAll, int from, int to)
    {
      FrmProgress frmProgress = null;
      SectionDocument arDocument = null;

      try
      {
        // プログレスバー初期化。
        frmProgress = new FrmProgress();
        // The progress form is shown and refreshed before the report is built. The finally block
        // closes and disposes it in separate try blocks, so a failure in Close still reaches
        // Dispose.
        frmProgress.Show();
        frmProgress.Refresh();

        // 全一覧
        DataTable dt = null;
        // JidoAll 0 prints every row, 1 prints only rows whose JIDO_CD equals the current JidoCd,
        // and any other value prints the inclusive JIDO_SYUSSEKI_BANGO range. For example, from 3
        // and to 5 produce the filter "JIDO_SYUSSEKI_BANGO >= 3 AND JIDO_SYUSSEKI_BANGO <= 5".
        if (JidoAll == 0)
        {
          dt = _dtCustomTuutiKomokuGridDataForPrint;
        }
        else if (JidoAll == 1)
        {
          dt = DataRowsToDataTable(_dtCustomTuutiKomokuGridDataForPrint, _dtCustomTuutiKomokuGridDataForPrint.Select(string.Format("JIDO_CD = {0}", _CurrentSettingValues.JidoCd)));
        }
        else
        {
          dt = DataRowsToDataTable(_dtCustomTuutiKomokuGridDataForPrint,
            _dtCustomTuutiKomokuGridDataForPrint.Select(
              string.Format("JIDO_SYUSSEKI_BANGO >= {0} AND JIDO_SYUSSEKI_BANGO <= {1}", from, to)
            )
          );
        }

        RptHyokaCustomTypeItiran report = new RptHyokaCustomTypeItiran();

        report.PageType = PAGE_INPUT_TYPE.JIDO;
        report.TitleName = TitleName;
        report.DefaultSettingData = HyokaCustomTypeJidoLogic.GetDefaultSettingData();

        // The report receives _customConfigXML and _customTypeData, the same sources the grid
        // columns were built from.
        report.CustomSettingXML = this._customConfigXML;
        report.MakeHeaderDetailObject(_customTypeData, _CurrentSettingValues, _quatetoCache);

        report.DataSource = dt;

        // Page settings are applied only when they are given. The top and bottom margins are then
        // set to 0.5 and 0.25 in every case, overwriting whatever SetPageSettings assigned to
        // them.
        if (PageSettings != null)
        {
          this.SetPageSettings(report, PageSettings);
        }
        report.PageSettings.Margins.Top = 0.5f;
        report.PageSettings.Margins.Bottom = 0.25f;

        // 縮小印刷の場合は、フラグ値を処理に渡す
        if (IsReduce)
        {
          this.SetIsReduce(report);
        }

        report.Run();
        // If any exception occurs, arDocument stays null and null is returned.
        // ApplicationException is logged as an error and any other exception as a warning.
        arDocument = report.Document;
      }
      catch (System.ApplicationException aex)
      {
        // アプリケーションで定義された例外情報です。
        LoggerWrap.Error(aex.Message, aex.StackTrace);
      }
      catch (Exception ex)
      {
        // 他ライブラリで定義された例外情報です。
        LoggerWrap.Warning(ex.Message, ex.StackTrace);
      }
      finally
      {
        if (frmProgress != null)
        {
          try
          {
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

      return arDocument;
    }


    /// <summary>
    /// 指定された行から元テーブルと同じ構成のDataTableを作成します。
    /// </summary>
    /// <param name="srcDt"></param>
    /// <param name="rows"></param>
    /// <returns></returns>
    private DataTable DataRowsToDataTable(DataTable srcDt, DataRow[] rows)
    {
      // Clone copies only the schema, and each selected row is then copied in with ImportRow. An
      // empty selection therefore yields an empty table with the same columns.
      var dt = srcDt.Clone();

      dt.NewRow();

      foreach (DataRow dr in rows)
      {
        dt.ImportRow(dr);
      }

      return dt;
    }

    /// <summary>
    /// プレビュー/印刷を行う
    /// </summary>
    /// <param name="pageSettings"></param>
    /// <param name="isPreview"></param>
    /// <param name="isReduce"></param>
    /// <param name="JidoAll"></param>
    /// <param name="from"></param>
    /// <param name="to"></param>
    /// <returns></returns>
    private SectionDocument ReportPrintRequest
      (System.Drawing.Printing.PageSettings pageSettings,                   //  今の所使わないが、別フォルダにうつすと使うと思うので。
        bool isPreview,
        bool isReduce,
        int JidoAll
        , int from, int to)
    {
      // FrmPrintPage calls this back through the ReportPrint delegate. It builds the document,
      // opens the viewer when a preview is requested, and returns the document either way, which
      // is null if building failed.
      SectionDocument sectionDocument = this.PreviewPrint(pageSettings, isReduce, isPreview, JidoAll, from, to);

      if (isPreview)
      {
        this.CreatePreviewViewerDocument(sectionDocument);
      }

      return sectionDocument;
    }

    /// <summary>
    /// 印刷ボタンが押下された処理
    /// </summary>
    private void Printout()
    {
      // GetPreview runs first, and PrintTestInfo is then built from GetClassName and GetGakkiName
      // separated by ／.
      this.GetPreview();
      _CurrentSettingValues.PrintTestInfo = GetClassName + "／" + GetGakkiName + "／";

      using (var frmPrintPage = new FrmPrintPage())
      {
        frmPrintPage.QuatetoCache = this._quatetoCache;
        this.PrintCustomInfo.PdfSaveName = TitleName;
        frmPrintPage.PrintCustomInfo = PrintCustomInfo;

        //設定無しの場合のみ設定
        frmPrintPage.PreviewCloseMode = false;
        frmPrintPage.ListMode = false;
        // The first document is built with JidoAll 1, covering only the current JidoCd. Other
        // ranges are produced later through ReportPrintRequest with from and to.
        frmPrintPage.ARDocument = PreviewPrint(null, false, false, 1, 0, 0);

        frmPrintPage.ReportPrintRequest += new ReportPrint(ReportPrintRequest);
        frmPrintPage.MyPrintDialog = _PrintDialog;   //　印刷ダイアログの持ち回り

        //モーダル表示にすることで親フォームに戻れなくなり、印刷/プレビューウィンドウを閉じるまでは他の作業を行うことができなくなるので注意。
        frmPrintPage.ShowDialog(this);
      }
    }

    #endregion

    #region 「指定文章置換」ダイアログイベント

    /// <summary>
    /// 一部置換を行います。
    /// </summary>
    /// <param name="beforeText"></param>
    /// <param name="afterText"></param>
    protected override void OnReplaceTextSetRequest(string beforeText, string afterText)
    {
      // A single replace acts only on ugdRight's active NAIYO_CUSTOM_ cell, and only when it is
      // not in edit mode, is AllowEdit and _IsDataLock is false. Every occurrence in the cell is
      // replaced: "abab" with before "a" and after "x" becomes "xbxb". An empty beforeText fills
      // the cell with afterText only when the cell is empty.
      Boolean isReplace = false;

      // 編集不可、または他者反映のカラムの場合は何もしない
      if (this.ugdRight.ActiveCell != null
        && !this.ugdRight.ActiveCell.IsInEditMode
        && this.ugdRight.ActiveCell.Activation == Activation.AllowEdit
        && !_IsDataLock
        && this.ugdRight.ActiveCell.Column.Key.StartsWith("NAIYO_CUSTOM_")
      )
      {
        // beforeTextが空文字でなくセルの値が含まれている場合、セルの値を置換する
        if (!string.IsNullOrEmpty(beforeText)
          && this.ugdRight.ActiveCell.Value.ToString().Contains(beforeText)
        )
        {
          this.ugdRight.ActiveCell.SetValue(this.ugdRight.ActiveCell.Value.ToString().Replace(beforeText, afterText), true);
          isReplace = true;
        }
        // beforeTextが空文字でセルの値が空文字の場合、セルの値にafterTextを格納する
        else
        {
          if (string.IsNullOrEmpty(beforeText)
            && string.IsNullOrEmpty(this.ugdRight.ActiveCell.Value.ToString())
          )
          {
            this.ugdRight.ActiveCell.SetValue(afterText, true);
            isReplace = true;
          }
        }
      }

      if (!isReplace)
      {
        // The replace window's top-most flag is dropped while the message box is open and restored
        // afterwards.
        this.SetTopMostReplaceTextWindow(false);
        this.ShowInformationMessage(NOT_REPLACE_MESSAGE);
        this.SetTopMostReplaceTextWindow(true);
      }
    }

    /// <summary>
    /// 全て置換を行います。
    /// </summary>
    /// <param name="beforeText"></param>
    /// <param name="afterText"></param>
    /// <param name="replaceCount"></param>
    protected override void OnAllReplaceTextSetRequest(string beforeText, string afterText, ref int replaceCount)
    {
      // 全行
      foreach (UltraGridRow row in this.ugdRight.Rows)
      {
        // 入力おｋ分
        foreach (var customKomoku in _customTypeData.Where(q => q.IS_USE == 1).OrderBy(o => o.ORDERNO).ToList())
        {
          // Every row and every used item column is visited in ORDERNO order, skipping cells that
          // are not AllowEdit and everything while _IsDataLock is set. replaceCount is added to,
          // never reset, so the caller's starting value becomes part of the total.
          var customKomokuCd = customKomoku.CUSTOM_TYPE_CD.ToString();
          var columName = "NAIYO_CUSTOM_" + customKomokuCd;

          // 編集不可、または他者反映のカラムの場合は何もしない
          if (row.Cells[columName].Activation == Activation.AllowEdit
            && !_IsDataLock
          )
          {
            // beforeTextが空文字でなくセルの値が含まれている場合、セルの値を置換する
            if (!string.IsNullOrEmpty(beforeText)
              && row.Cells[columName].Value.ToString().Contains(beforeText)
            )
            {
              // With a non-empty beforeText, the count grows by CountOf's result for that cell
              // before the replacement. With an empty beforeText, each empty editable cell is
              // filled and counts as 1, so three empty cells give 3.
              replaceCount += row.Cells[columName].Value.ToString().CountOf(new string[] { beforeText });
              row.Cells[columName].SetValue(row.Cells[columName].Value.ToString().Replace(beforeText, afterText), true);
            }
            else
            {
              // beforeTextが空文字でセルの値が空文字の場合、セルの値にafterTextを格納する
              if (string.IsNullOrEmpty(beforeText)
                && string.IsNullOrEmpty(row.Cells[columName].Value.ToString())
              )
              {
                row.Cells[columName].SetValue(afterText, true);
                replaceCount++;
              }
            }
          }
        }
      }
    }

    /// <summary>
    /// 全置換の結果を表示します。
    /// （置換対象がない場合は、「置換対象がありませんでした」、ある場合は、「～件の置換を行いました」と表示します）
    /// </summary>
    /// <param name="replaceCount"></param>
    protected override void ShowAllReplaceResult(int replaceCount)
    {
      this.SetTopMostReplaceTextWindow(false);
      try
      {
        // A replaceCount of 0 shows NOT_REPLACE_MESSAGE; any other count is formatted into
        // REPLACE_COUNT_MESSAGE, so 3 is shown as 3件の置換を行いました。.
        if (replaceCount == 0)
        {
          this.ShowInformationMessage(NOT_REPLACE_MESSAGE);
        }
        else
        {
          this.ShowInformationMessage(
            string.Format(REPLACE_COUNT_MESSAGE, replaceCount)
            );
        }
        this.SetTopMostReplaceTextWindow(true);
      }
      catch (Exception ex)
      {
        LoggerWrap.Warning(ex.Message, ex.StackTrace);
      }
    }

    #endregion

    #region 「文面設定」ダイアログイベント

    /// <summary>
    /// 文面登録から取得したデータをアクティブなセルに追加する
    /// </summary>
    /// <param name="customBunreiData"></param>
    protected override void CustomBunreiPasteRequest(string customBunreiData)
    {
      // The lock check uses the overload without a term code, and a locked state ends the request
      // before the active cell is examined.
      UltraGrid grid = this.ugdRight;

      // ロックチェック
      if (this.CheckIsDataLockOfGakki(true))
      {
        return;
      }

      if ((grid.ActiveCell != null) && grid.ActiveCell.Column.Key.StartsWith("NAIYO"))   // その他の項目
      {
        // 編集不可、または他者反映のカラムの場合は何もしない
        if (!grid.ActiveCell.IsInEditMode
          && grid.ActiveCell.Activation == Activation.AllowEdit
          && !_IsDataLock
          && grid.ActiveCell.Column.Key.StartsWith("NAIYO_CUSTOM_")
        )
        {
          // Only a cell outside edit mode reaches _OnTuutiBunreiEvent, so the text is inserted at
          // position 0. A NAIYO cell that fails the other conditions is ignored without a notice;
          // only a missing or non-NAIYO active cell produces one.
          this._OnTuutiBunreiEvent(grid, customBunreiData);
        }
      }
      else
      {
        this.ShowNotifyErrorMessage("入力欄を選択してください。");
      }
    }

    /// <summary>
    /// 文面登録から取得したデータを選択されている列のセルに追加する
    /// </summary>
    /// <param name="customBunreiData"></param>
    protected override void CustomBunreiAllPasteRequest(string customBunreiData)
    {
      // ロックチェック
      if (this.CheckIsDataLockOfGakki(true))
      {
        return;
      }

      if ((this.ugdRight.ActiveCell != null) && this.ugdRight.ActiveCell.Column.Key.StartsWith("NAIYO"))
      {
        //選択セルありの場合
        if (this.ugdRight.ActiveCell.Selected)
        {
          // This runs only when the active NAIYO cell is itself selected. The selected columns are
          // narrowed by GetColmunsFilterSelectedCell to visible, editable NAIYO columns.
          List<UltraGridColumn> colms = this.GetColmunsFilterSelectedCell(this.GetColumnsSelectedCells(this.ugdRight));

          //選択されているカラムを個別取得
          foreach (var clom in colms)
          {
            var columnKey = clom.Key;
            //行ループ
            foreach (var row in this.ugdRight.Rows)
            {
              //帳票に表示設定有り項目のみ
              foreach (var customKomoku in this._customTypeData.Where(q => q.IS_USE == 1).OrderBy(o => o.ORDERNO).ToList())
              {
                var customKomokuCd = customKomoku.CUSTOM_TYPE_CD.ToString();
                var columName = "NAIYO_CUSTOM_" + customKomokuCd;
                // カラム名が一致すればパスを追加
                if (columnKey.Equals(columName))
                {
                  //編集不可、または他者反映のカラムの場合は何もしない
                  if (row.Cells[columName].Activation == Activation.AllowEdit
                    && !this._IsDataLock
                    )
                  {
                    // Every editable row of each selected used item column gets the text inserted
                    // at position 0, so one selected column over 30 rows writes up to 30 cells.
                    // Cells that are not AllowEdit, and everything while _IsDataLock is set, are
                    // skipped.
                    row.Cells[columName].SetValue(this.InsertContentToText(0, row.Cells[columName].Value.ToString(), customBunreiData), true);
                  }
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


    #region Grid用コンテキストメニューイベント

    /// <summary>
    /// コンテキストメニューイベント
    /// </summary>
    protected override void ContexMenuOfGrid_ItemClicked(object sender, ToolStripItemClickedEventArgs e)
    {
      try
      {
        // The actions run on ActiveGrid, which may be either grid. Exceptions are logged as
        // warnings, and the menu is hidden in finally whether or not an action ran.
        if (this.ActiveGrid != null)
        {
          UltraGrid grid = this.ActiveGrid;
          switch (e.ClickedItem.Name)
          {
            case "copy":
              //　コピー
              this.CopyMultiSelectedCellsOfGrid(grid);
              break;
            case "past":
              // 貼り付け
              this.PastMultiSelectedCellsOfGrid(grid);
              break;
            case "del":
              // 削除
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
        GridContextMenuStrip.Hide();
      }
    }

    /// <summary>
    /// 選択されているカラム一覧からカラムを除去し、選択セルへの貼り付けが可能な列のカラム一覧を取得する
    /// </summary>
    /// <returns></returns>
    protected override List<UltraGridColumn> GetColmunsFilterSelectedCell(List<UltraGridColumn> colms)
    {
      // Keeps columns that are visible, have a NAIYO key prefix and are not NoEdit at column
      // level. Per-cell locks set in ugd_InitializeRow are checked later in SetCellPastData.
      return colms.Where(q =>
         q.Hidden == false
        && q.Key.StartsWith("NAIYO")
        && q.CellActivation != Activation.NoEdit
      ).ToList();
    }

    /// <summary>
    /// グリッド内のセルにデータをセットする
    /// </summary>
    /// <returns></returns>
    protected override void SetCellPastData(UltraGrid grid, int row, UltraGridColumn column, string value)
    {
      var key = column.Key;
      var cell = grid.Rows[row].Cells[key];

      //編集不可、または他者反映のカラムの場合は何もしない
      if (cell.Activation != Activation.AllowEdit)
      {
        return;
      }

      // The length check and its notice run only when IsColumnsSelectedCells returns false.
      // SetValue runs afterwards whatever the check returned.
      var colFlg = this.IsColumnsSelectedCells(grid, false);
      if (!colFlg)
      {
        this._IsEffectiveGridActiveValue(cell, value, true);
      }

      cell.SetValue(value, true);
    }
    #endregion
    /// <summary>
    /// ｺﾝﾎﾟｰﾈﾝﾄの使用中ﾘｿｰｽをすべてｸﾘｰﾝｱｯﾌﾟします。
    /// </summary>
    /// <param name="disposing"></param>
    protected override void Dispose(bool disposing)
    {
      // components is disposed only when disposing is true and it is not null, and the base class
      // then disposes the rest.
      if (disposing && (components != null))
      {
        components.Dispose();
      }
      base.Dispose(disposing);
    }

    /// <summary>
    /// Required method for Designer support - do not modify
    /// the contents of this method with the code editor.
    /// </summary>
    private void InitializeComponent()
    {
      Infragistics.Win.Appearance appearance54 = new Infragistics.Win.Appearance();
      Infragistics.Win.Appearance appearance48 = new Infragistics.Win.Appearance();
      Infragistics.Win.Appearance appearance44 = new Infragistics.Win.Appearance();
      Infragistics.Win.Appearance appearance41 = new Infragistics.Win.Appearance();
      Infragistics.Win.Appearance appearance30 = new Infragistics.Win.Appearance();
      Infragistics.Win.Appearance appearance29 = new Infragistics.Win.Appearance();
      Infragistics.Win.Appearance appearance36 = new Infragistics.Win.Appearance();
      Infragistics.Win.Appearance appearance27 = new Infragistics.Win.Appearance();
      Infragistics.Win.Appearance appearance73 = new Infragistics.Win.Appearance();
      Infragistics.Win.Appearance appearance80 = new Infragistics.Win.Appearance();
      Infragistics.Win.Appearance appearance74 = new Infragistics.Win.Appearance();
      Infragistics.Win.Appearance appearance70 = new Infragistics.Win.Appearance();
      Infragistics.Win.Appearance appearance67 = new Infragistics.Win.Appearance();
      Infragistics.Win.Appearance appearance56 = new Infragistics.Win.Appearance();
      Infragistics.Win.Appearance appearance81 = new Infragistics.Win.Appearance();
      Infragistics.Win.Appearance appearance72 = new Infragistics.Win.Appearance();
      Infragistics.Win.Appearance appearance43 = new Infragistics.Win.Appearance();
      Infragistics.Win.Appearance appearance28 = new Infragistics.Win.Appearance();
      this.pnlSubHeader.SuspendLayout();
      this.pnlSubBody.SuspendLayout();
      ((System.ComponentModel.ISupportInitialize)(this.ugdRight)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.ugdLeft)).BeginInit();
      this.SuspendLayout();
      // 
      // ugdRight
      // 
      appearance54.BackColor = System.Drawing.SystemColors.Window;
      appearance54.BorderColor = System.Drawing.SystemColors.InactiveCaption;
      this.ugdRight.DisplayLayout.Appearance = appearance54;
      this.ugdRight.DisplayLayout.BorderStyle = Infragistics.Win.UIElementBorderStyle.Solid;
      this.ugdRight.DisplayLayout.CaptionVisible = Infragistics.Win.DefaultableBoolean.False;
      this.ugdRight.DisplayLayout.GroupByBox.BorderStyle = Infragistics.Win.UIElementBorderStyle.Solid;
      this.ugdRight.DisplayLayout.GroupByBox.Hidden = true;
      this.ugdRight.DisplayLayout.MaxColScrollRegions = 1;
      this.ugdRight.DisplayLayout.MaxRowScrollRegions = 1;
      appearance48.BackColor = System.Drawing.SystemColors.Window;
      appearance48.ForeColor = System.Drawing.SystemColors.ControlText;
      this.ugdRight.DisplayLayout.Override.ActiveCellAppearance = appearance48;
      appearance44.BackColor = System.Drawing.SystemColors.Highlight;
      appearance44.ForeColor = System.Drawing.SystemColors.HighlightText;
      this.ugdRight.DisplayLayout.Override.ActiveRowAppearance = appearance44;
      this.ugdRight.DisplayLayout.Override.BorderStyleCell = Infragistics.Win.UIElementBorderStyle.Dotted;
      this.ugdRight.DisplayLayout.Override.BorderStyleRow = Infragistics.Win.UIElementBorderStyle.Dotted;
      appearance41.BackColor = System.Drawing.SystemColors.Window;
      this.ugdRight.DisplayLayout.Override.CardAreaAppearance = appearance41;
      appearance30.BorderColor = System.Drawing.Color.Silver;
      appearance30.TextTrimming = Infragistics.Win.TextTrimming.EllipsisCharacter;
      this.ugdRight.DisplayLayout.Override.CellAppearance = appearance30;
      this.ugdRight.DisplayLayout.Override.CellClickAction = Infragistics.Win.UltraWinGrid.CellClickAction.EditAndSelectText;
      this.ugdRight.DisplayLayout.Override.CellPadding = 0;
      appearance29.BackColor = System.Drawing.SystemColors.Control;
      appearance29.BackColor2 = System.Drawing.SystemColors.ControlDark;
      appearance29.BackGradientAlignment = Infragistics.Win.GradientAlignment.Element;
      appearance29.BackGradientStyle = Infragistics.Win.GradientStyle.VerticalBump;
      appearance29.BorderColor = System.Drawing.SystemColors.Window;
      this.ugdRight.DisplayLayout.Override.GroupByRowAppearance = appearance29;
      appearance36.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(192)))), ((int)(((byte)(255)))), ((int)(((byte)(255)))));
      appearance36.BackColor2 = System.Drawing.Color.FromArgb(((int)(((byte)(192)))), ((int)(((byte)(255)))), ((int)(((byte)(255)))));
      appearance36.TextHAlignAsString = "Left";
      this.ugdRight.DisplayLayout.Override.HeaderAppearance = appearance36;
      this.ugdRight.DisplayLayout.Override.HeaderClickAction = Infragistics.Win.UltraWinGrid.HeaderClickAction.SortMulti;
      this.ugdRight.DisplayLayout.Override.HeaderStyle = Infragistics.Win.HeaderStyle.WindowsXPCommand;
      appearance27.BackColor = System.Drawing.SystemColors.Window;
      appearance27.BorderColor = System.Drawing.Color.Silver;
      this.ugdRight.DisplayLayout.Override.RowAppearance = appearance27;
      this.ugdRight.DisplayLayout.Override.RowSelectors = Infragistics.Win.DefaultableBoolean.False;
      appearance73.BackColor = System.Drawing.SystemColors.ControlLight;
      this.ugdRight.DisplayLayout.Override.TemplateAddRowAppearance = appearance73;
      this.ugdRight.DisplayLayout.ScrollBounds = Infragistics.Win.UltraWinGrid.ScrollBounds.ScrollToFill;
      this.ugdRight.DisplayLayout.ScrollStyle = Infragistics.Win.UltraWinGrid.ScrollStyle.Immediate;
      this.ugdRight.Size = new System.Drawing.Size(505, 524);
      // 
      // ugdLeft
      // 
      appearance80.BackColor = System.Drawing.SystemColors.Window;
      appearance80.BorderColor = System.Drawing.SystemColors.InactiveCaption;
      this.ugdLeft.DisplayLayout.Appearance = appearance80;
      this.ugdLeft.DisplayLayout.BorderStyle = Infragistics.Win.UIElementBorderStyle.Solid;
      this.ugdLeft.DisplayLayout.CaptionVisible = Infragistics.Win.DefaultableBoolean.False;
      this.ugdLeft.DisplayLayout.GroupByBox.BorderStyle = Infragistics.Win.UIElementBorderStyle.Solid;
      this.ugdLeft.DisplayLayout.GroupByBox.Hidden = true;
      this.ugdLeft.DisplayLayout.MaxColScrollRegions = 1;
      this.ugdLeft.DisplayLayout.MaxRowScrollRegions = 1;
      appearance74.BackColor = System.Drawing.SystemColors.Window;
      appearance74.ForeColor = System.Drawing.SystemColors.ControlText;
      this.ugdLeft.DisplayLayout.Override.ActiveCellAppearance = appearance74;
      appearance70.BackColor = System.Drawing.SystemColors.Highlight;
      appearance70.ForeColor = System.Drawing.SystemColors.HighlightText;
      this.ugdLeft.DisplayLayout.Override.ActiveRowAppearance = appearance70;
      this.ugdLeft.DisplayLayout.Override.BorderStyleCell = Infragistics.Win.UIElementBorderStyle.Dotted;
      this.ugdLeft.DisplayLayout.Override.BorderStyleRow = Infragistics.Win.UIElementBorderStyle.Dotted;
      appearance67.BackColor = System.Drawing.SystemColors.Window;
      this.ugdLeft.DisplayLayout.Override.CardAreaAppearance = appearance67;
      appearance56.BorderColor = System.Drawing.Color.Silver;
      appearance56.TextTrimming = Infragistics.Win.TextTrimming.EllipsisCharacter;
      this.ugdLeft.DisplayLayout.Override.CellAppearance = appearance56;
      this.ugdLeft.DisplayLayout.Override.CellClickAction = Infragistics.Win.UltraWinGrid.CellClickAction.EditAndSelectText;
      this.ugdLeft.DisplayLayout.Override.CellPadding = 0;
      appearance81.BackColor = System.Drawing.SystemColors.Control;
      appearance81.BackColor2 = System.Drawing.SystemColors.ControlDark;
      appearance81.BackGradientAlignment = Infragistics.Win.GradientAlignment.Element;
      appearance81.BackGradientStyle = Infragistics.Win.GradientStyle.VerticalBump;
      appearance81.BorderColor = System.Drawing.SystemColors.Window;
      this.ugdLeft.DisplayLayout.Override.GroupByRowAppearance = appearance81;
      appearance72.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(192)))), ((int)(((byte)(255)))), ((int)(((byte)(255)))));
      appearance72.BackColor2 = System.Drawing.Color.FromArgb(((int)(((byte)(192)))), ((int)(((byte)(255)))), ((int)(((byte)(255)))));
      appearance72.TextHAlignAsString = "Left";
      this.ugdLeft.DisplayLayout.Override.HeaderAppearance = appearance72;
      this.ugdLeft.DisplayLayout.Override.HeaderClickAction = Infragistics.Win.UltraWinGrid.HeaderClickAction.SortMulti;
      this.ugdLeft.DisplayLayout.Override.HeaderStyle = Infragistics.Win.HeaderStyle.WindowsXPCommand;
      appearance43.BackColor = System.Drawing.SystemColors.Window;
      appearance43.BorderColor = System.Drawing.Color.Silver;
      this.ugdLeft.DisplayLayout.Override.RowAppearance = appearance43;
      this.ugdLeft.DisplayLayout.Override.RowSelectors = Infragistics.Win.DefaultableBoolean.False;
      appearance28.BackColor = System.Drawing.SystemColors.ControlLight;
      this.ugdLeft.DisplayLayout.Override.TemplateAddRowAppearance = appearance28;
      this.ugdLeft.DisplayLayout.ScrollBounds = Infragistics.Win.UltraWinGrid.ScrollBounds.ScrollToFill;
      this.ugdLeft.DisplayLayout.ScrollStyle = Infragistics.Win.UltraWinGrid.ScrollStyle.Immediate;
      this.ugdLeft.Size = new System.Drawing.Size(207, 524);
      // 
      // HyokaCustomTypeJido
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
