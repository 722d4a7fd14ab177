/*
 * Implements a WinForms sub-screen where one class's behaviour-record items are graded A, B or C.
 * Students sit in ugdLeft, grade cells (keys starting "HYOKA_") sit in ugdRight, and total rows
 * sit in ugdLeftB and ugdRightB below them. Data loads in a fixed order: InitializeLoadData reads
 * the custom items from an XML file and the auto-calculation criteria, SetupGrid builds every
 * grid's columns from those items, and LoadGridData binds a DataTable built from cached records.
 * Key presses, double-clicks, right-navi buttons, the soft keyboard, paste and the context menu
 * all write grade cells and then call UpdataAggregateGrid, which recomputes the table and rebuilds
 * the totals band. SaveData writes the shared table in one TransactionScope and refreshes the
 * cached records, while printing and Excel export read that table or a separate all-students copy.
 */
using System;
using System.Linq;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Data.SqlClient;
using System.Drawing;
using System.Windows.Forms;
using System.Transactions;
using System.IO;
using System.Diagnostics;

using Infragistics.Documents.Excel;
using Infragistics.Win;
using Infragistics.Win.UltraWinEditors;
using Infragistics.Win.UltraWinGrid;
using zaltaZo.Common.Logics;
using zaltaZo.Common.Utils;
using zaltaZo.Data.Entities;
using zaltaZo.Data.Constants;
using zaltaZo.Data.Enums;
using zaltaZo.Settei.Logics;
using zaltaZo.Base.Extensions;

using quateto.Common.Controls.Main;
using quateto.Common.Controls.Main.Navi;
using quateto.Common.Misc;
using quateto.Common.Forms;
using quateto.TsuchihyoInput.Logics;
using quateto.TsuchihyoInput.Reports;
using quateto.Settei.Logics;
using quateto.TsuchihyoInput.Controls.Main.Navi;

using Visibility = System.Windows.Visibility;

namespace quateto.TsuchihyoInput.Controls.Main.Sub
{
	/// <summary>
	/// 行動の記録(要録)
	/// </summary>
	public class HyokaKodoYouroku : SubHasGridBase
	{
		#region field

		/// <summary>
		/// フォームのタイトル
		/// </summary>
		private const string ___TITLE = "行動の記録(要録)";
		/// <summary>
		/// テスト種類（その他）
		/// </summary>
		private const int ___TEST_OTHER_CD = 1;
		/// <summary>
		/// 観点・判定のセル名前の分割文字
		/// </summary>
		private const char ___INDEX_DELIMITER = '_';
		/// <summary>
		/// グリッド左側の処理の幅
		/// </summary>
		private const int ___LEFT_GRID_WIDTH = 152;
		/// <summary>
		/// グリッドの左端の位置
		/// </summary>
		private const int ___GRID_LEFT_POSITION = 4;
		/// <summary>
		/// グリッドの上端の位置
		/// </summary>
		private const int ___GRID_TOP_POSITION = 0;
		/// <summary>
		/// 左右のスペース調整
		/// </summary>
		private const int ___LEFT_RIGHT_SPACE_OFFSET = -2;
		/// <summary>
		/// 右側のスペースの調整サイズ
		/// </summary>
		private const int ___RIGHT_SPACE_OFFSET = 4;
		/// <summary>
		/// 下側のスペース調整
		/// </summary>
		private const int ___BOTTOM_SPACE_OFFSET = 1;
		/// <summary>
		/// テスト種類コード（達成テスト）
		/// </summary>
		private const int ___TASSEI_TEST_TYPE = 22;
		/// <summary>
		/// スクロールバーの分
		/// </summary>
		private const int ___SCROLL_BAR = 25;

		/// <summary>
		/// 右側のナビ
		/// </summary>
		private RightNaviHyoka _rightNavi = null;
		/// <summary>
		/// 要録用の行動の記録のカスタム項目
		/// </summary>
		private List<UserCustomKomokuData> _kodoTypeData = null;
		/// <summary>
		/// 自動計算時の1.2.3(AB)のカテゴリ基準値
		/// </summary>
		private List<AutoYourokuHyokaData> _yourokuHyokaKijyunData = null;
		/// <summary>
		/// 複数選択判定
		/// </summary>
		private bool _isCellSelectMulti = false;
		/// <summary>
		/// 選択されたセルのコレクション
		/// </summary>
		private List<UltraGridCell> selectedCells = new List<UltraGridCell>();

		/// <summary>
		/// XMLのファイルのパス
		/// </summary>
		private string _xmlPath = null;
		/// <summary>
		/// 教科書会社のXML
		/// </summary>
		private System.Xml.Linq.XElement _xelmSettei = null;
		/// <summary>
		/// 行動の記録用の一時グリッド
		/// </summary>
		private UltraGrid ugdExcel = null;

		/// <summary>
		/// 行動の記録(要録)ロジッククラス
		/// </summary>
		private HyokaKodoYourokuLogic HyokaKodoYourokuLogic = new HyokaKodoYourokuLogic(BLCLSID.HyokaKodoYourokuLogic);

		/// <summary>
		/// 行動の記録設定ロジッククラス
		/// </summary>
		private SetteiKodoTypeLogic SetteiKodoTypeLogic = new SetteiKodoTypeLogic(BLCLSID.SetteiKodoTypeLogic);

		/// <summary>
		/// 自動の記録の設定ロジッククラス
		/// </summary>
		private SetteiAutoYourokuHyokaLogic SetteiAutoYourokuHyokaLogic = new SetteiAutoYourokuHyokaLogic(BLCLSID.SetteiAutoYourokuHyokaLogic);

		/// <summary>
		/// 必要なデザイナー変数です。
		/// </summary>
		private System.ComponentModel.IContainer components = null;

		#endregion field

		#region property

		/// <summary>
		/// (観点別評価一覧表)評価データ
		/// </summary>
		/// <remarks>固定カラム＋観点・判定項目</remarks>
		private DataTable _dtKodoGridData
		{
			// Replaced by LoadGridData and again by every UpdataAggregateGrid call; SaveData,
			// ExcelOutPut and the print header totals all read the current instance.
			get;
			set;
		}

		/// <summary>
		/// (観点別評価一覧表)評価データFor印刷用
		/// </summary>
		/// <remarks>固定カラム＋観点・判定項目</remarks>
		private DataTable _dtKodoGridDataForPrint
		{
			// Filled only by PrintLoadData with every student included; PreviewPrint filters its
			// rows for each print request.
			get;
			set;
		}
		#endregion property
		#region constructor

		/// <summary>
		/// 行動の記録(要録)-コンストラクタ
		/// </summary>
		/// <param name="uctlLeftNavi">左ナビゲーター</param>
		/// <param name="uctlRightNavi">右ナビゲーター</param>
		public HyokaKodoYouroku(LeftNavi uctlLeftNavi, RightNaviHyoka uctlRightNavi)
			: base()
		{
			InitializeComponent();
			this._useCacheModeType = CACHE_MODE_TYPE.TSUCHIHYO;
			// The export grid is the inherited ugdLeftDL grid, renamed and hidden; ExcelOutPut
			// rebuilds its columns and binds it only when exporting, and FormGrids lists it so
			// SetupGrid unbinds it with the others.
			this.ugdExcel = this.ugdLeftDL;
			this.ugdExcel.Name = "ugdExcel";
			this.ugdExcel.Visible = false;
			this.IsUnderDevelopmentFunc = false;

			// TitleName feeds every title update and is also used as the PDF save name in
			// Printout.
			this.TitleName = "行動の記録（要録）";

			// 左右のナビ
			this._leftNavi = uctlLeftNavi;
			this._rightNavi = uctlRightNavi;
			this._rightNavi.subPageCode = 507;

			//ボタンの使用有無を設定
			SetIsUsePastMultiLineMode(false);

			#region ContextMenuStrip

			//設定画面が開くと GridContextMenuStrip に値が入らないので
			this.GridContextMenuStrip = new ContextMenuStrip();
			// The same dialog instance is handed to every print form that Printout opens.
			this._PrintDialog = new PrintDialog();

			#endregion ContextMenuStrip

			#region Event Register

			// Handlers are attached once here; navi changes, save requests and every grid edit
			// path route through them.
			this.Resize += new EventHandler(this.OnResize);
			this.LeftNaviChanged += new EventHandler(OnLeftNaviChanged);
			this.RightNaviChanged += new EventHandler(OnRightNaviChanged);
			this.UpdateData += new EventHandler(OnUpdateData);

			this.ugdLeft.AfterRowRegionScroll += new RowScrollRegionEventHandler(this.ugdLeft_AfterRowRegionScroll);
			this.ugdLeft.AfterCellActivate += new EventHandler(ugdLeft_AfterCellActivate);

			this.ugdRight.AfterRowRegionScroll += new RowScrollRegionEventHandler(this.ugdRight_AfterRowRegionScroll);
			this.ugdRight.AfterCellActivate += new EventHandler(ugdRight_AfterCellActivate);

			this.ugdRight.KeyPress += new KeyPressEventHandler(this.ugd_KeyPress);
			this.ugdRight.KeyDown += new KeyEventHandler(this.ugd_KeyDown);

			this.ugdRight.Enter += new EventHandler(this.ugdRight_Enter);
			this.ugdRight.DoubleClickCell += new DoubleClickCellEventHandler(this.ugd_DoubleClickCell);
			this.ugdRight.AfterCellUpdate += new CellEventHandler(this.ugdRight_AfterCellUpdate);

			// BeforeCellActivate highlights the header and the matching left-grid row and
			// BeforeCellDeactivate undoes it, so the two handlers belong together.
			this.ugdRight.BeforeCellActivate += new CancelableCellEventHandler(this.ugdRight_BeforeCellActivate);
			this.ugdRight.BeforeCellDeactivate += new CancelEventHandler(this.ugdRight_BeforeCellDeactivate);
			// InitializeRow locks and recolours rows as they are bound, which decides which cells
			// later edits and pastes may touch.
			this.ugdRight.InitializeRow += new InitializeRowEventHandler(this.ugd_InitializeRow);
			this.ugdRight.MouseDown += new MouseEventHandler(this.DoMouseDown_ContextMenuStrip);

			// AfterExitEditMode finishes a multi-cell key entry started in ugd_KeyPress by copying
			// the typed value to the collected cells.
			this.ugdRight.AfterExitEditMode += new System.EventHandler(this.ugdRight_AfterExitEditMode);

			#endregion Event Register
		}
		#endregion constructor

		#region initialize

		/// <summary>
		/// コントロールの初期化
		/// </summary>
		public override void InitializeControl()
		{
			try
			{
				//設定用のXMLのパス取得
				this._xmlPath = SetteiKodoTypeLogic.GetXMLPathOfYourokuHyokaItemSetting("setting_kodotype_youroku.xml");

				// Cursor direction follows the right-navi radio button: a checked rbtnMoveCursor2
				// gives DOWN, anything else RIGHT; _MoveCursor and the fill-all buttons in
				// OnRightNaviChanged read this value.
				_CurrentSettingValues.CursorMove = ((bool)(this._rightNavi.rbtnMoveCursor2.IsChecked)) == true ? (int)zaltaZo.Data.Enums.CURSOR_MOVE.DOWN : (int)zaltaZo.Data.Enums.CURSOR_MOVE.RIGHT;

				//1.データがないパネルを見えなくする。
				this.pnlSubControl.Visible = false;
				this.ugdLeft.Dock = System.Windows.Forms.DockStyle.None;
				this.ugdRight.Dock = System.Windows.Forms.DockStyle.None;

				#region 表示用設定

				//処理中なし
				InterruptMode = false;

				base.SetCurrentSettingValues();

				//タイトルの作成
				//TitleInfoItems構成　　１，５　履修教科名／テスト種類（その他）
				this._TitleInfoItems = new int[] { 1, 5 };
				// Called again after _TitleInfoItems is assigned; TestOtherCd is set only after
				// this call, just before the title is built from the settings.
				base.SetCurrentSettingValues();

				_CurrentSettingValues.TestOtherCd = ___TEST_OTHER_CD;
				//タイトル更新
				this.UpdateTitle(this.TitleName, MakeTitleInfo(this._TitleInfoItems));
				// The lock symbol shown reflects the list derived from the current DataLock
				// setting.
				UpdateDataLockSymbol(HyokaKodoYourokuLogic.GetDataLockList(_CurrentSettingValues.DataLock));


				// The auto-calculation indicator appears only when automatic youroku evaluation is
				// on; InitialaizeReturnControl repeats this check after rereading settings.
				_rightNavi.dispIsAutoCalc.Visibility = _CurrentSettingValues.IsAutoYourokuHyoka ? Visibility.Visible : Visibility.Collapsed;
				#endregion 表示用設定


			}
			catch (Exception ex)
			{
				// Errors are logged and shown but not rethrown, so InitialaizeClassControl still
				// goes on to set up both navis.
				LoggerWrap.Error(ex.Message, ex.StackTrace);
				this.ShowExceptionMessage(ex);
			}
		}

		/// <summary>
		/// 左ナビの初期化
		/// </summary>
		public override void InitializeLeftNavi()
		{
			//非活性制御

			if (IsUnderDevelopmentFunc == false)
			{
				// suspendMode stays true while the panels are toggled and is released near the
				// end; only the class and student panels remain visible, and the year-term list
				// box is enabled.
				this._leftNavi.suspendMode = true;
				this._leftNavi.HideTangenListBox = true;
				//教科　リストを非表示
				this._leftNavi.InitTangenListBox();
				//学年　ディスプレイから非表示
				this._leftNavi.grdGakunen.Visibility = Visibility.Hidden;

				//学級　ディスプレイから表示
				this._leftNavi.grdClass.Visibility = Visibility.Visible;

				//教科　ディスプレイから非表示
				this._leftNavi.grdKyoka.Visibility = Visibility.Hidden;

				//学期　ディスプレイから非表示
				this._leftNavi.grdGakki.Visibility = Visibility.Hidden;

				//単元　ディスプレイから非表示
				this._leftNavi.grdTangen.Visibility = Visibility.Hidden;

				//児童　ディスプレイから表示
				this._leftNavi.grdJido.Visibility = Visibility.Visible;

				this._leftNavi.EnableKyokaListBox();

				_leftNavi.HasNenkanGakkiListBox(true);

				this._leftNavi.suspendMode = false;
				this._leftNavi.ResetGakunenOfCurrentClass();
			}
		}

		/// <summary>
		/// 右ナビの初期化
		/// </summary>
		public override void InitializeRightNavi()
		{
			//右ナビ初期化処理 開始
			this._rightNavi.suspendMode = true;
			// Base initialisation runs first; every visibility set below overrides its defaults
			// for this screen.
			this._rightNavi.InitializeRightNavi();		//基本的な初期化

			this._rightNavi.fncSave.Visibility = Visibility.Visible;
			this._rightNavi.fncPrint.Visibility = Visibility.Visible;
			this._rightNavi.fncInputType.Visibility = Visibility.Visible;
			this._rightNavi.fncMiniKeybord.Visibility = Visibility.Visible;

			this._rightNavi.fncSettei.Visibility = Visibility.Hidden;
			this._rightNavi.fncReadBunrei.Visibility = Visibility.Hidden;
			this._rightNavi.fncAddBunreiAll.Visibility = Visibility.Hidden;
			this._rightNavi.fncAddBunreiSelect.Visibility = Visibility.Hidden;
			this._rightNavi.fncOutputExcel.Visibility = Visibility.Visible;

			this._rightNavi.fncSetteiKomoku.Visibility = Visibility.Hidden;
			this._rightNavi.fncSetteiYourokuHyoka.Visibility = Visibility.Visible;
			this._rightNavi.fncGridControl.Visibility = Visibility.Visible;
			this._rightNavi.btnClearData.Visibility = Visibility.Visible;
			this._rightNavi.btnCopyData.Visibility = Visibility.Hidden;
			this._rightNavi.btnFromEmpty.Visibility = Visibility.Visible;
			this._rightNavi.btnToEmpty.Visibility = Visibility.Visible;
			this._rightNavi.btnSmallCopyData.Visibility = Visibility.Visible;
			this._rightNavi.btnSmallPastData.Visibility = Visibility.Visible;
			this._rightNavi.fncSoftKeybord.Visibility = Visibility.Visible;
			//「インタラプト」モードに入った場合はボタンの無効
			this._rightNavi.SetSetteiPage = SETTEI_PAGE_CD.KODO_TYPE;
			// On a class change InitializeControl clears InterruptMode before this runs, so in
			// that path the return button is shown.
			if (InterruptMode == true)
			{
				this._rightNavi.btnReturn.Visibility = Visibility.Hidden;
			}
			else
			{
				this._rightNavi.btnReturn.Visibility = Visibility.Visible;
			}

			//タイトルを変更
			this._rightNavi.txtMiniKeybordSubject.Text = "ＡＢＣ入力";
			this._rightNavi.btnMaru.Content = "Ａ";
			this._rightNavi.btnMaruAll.Content = "全Ａ";
			this._rightNavi.btnSankaku.Content = "Ｂ";
			this._rightNavi.btnSankakuAll.Content = "全Ｂ";
			this._rightNavi.btnBatu.Content = "Ｃ";
			this._rightNavi.btnBatuAll.Content = "全Ｃ";

			this._rightNavi.rbtnInputType_1.Content = "個人別";
			this._rightNavi.rbtnInputType_2.Content = "一覧表";
			this._rightNavi.rbtnInputType_3.IsChecked = true;

			this._rightNavi.suspendMode = false;
            // The item names copy, past and del must match the cases in
            // ContexMenuOfGrid_ItemClicked; any other name does nothing there except refresh the
            // totals.
            var lstContextMenuItems = new List<ContextMenuItems> {
                new ContextMenuItems(){ NAME = "copy", TEXT = "コピー", IS_USE = true },
                new ContextMenuItems(){ NAME = "past", TEXT = "貼り付け", IS_USE = true },
                new ContextMenuItems(){ NAME = "del", TEXT = "削除", IS_USE = true },
            };
            CreateContexMenuOfGrid(lstContextMenuItems.ToList());
		}

		/// <summary>
		/// 学級変更時のコントロールの初期化
		/// </summary>
		public override void InitialaizeClassControl()
		{
			try
			{
				// Settings and title come first, then the left and right navis; an exception in
				// either navi step skips the rest and is shown to the user.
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
		/// 他の画面から戻られた場合の初期化
		/// </summary>
		public override void InitialaizeReturnControl()
		{
			// Runs when coming back from another screen: settings are reread, then data, column
			// layout and rows are rebuilt in the same order as a first load.
			this.InitializeLeftNavi();

			//設定内容をレベルに反映
			base.SetCurrentSettingValues();

			_rightNavi.dispIsAutoCalc.Visibility = _CurrentSettingValues.IsAutoYourokuHyoka ? Visibility.Visible : Visibility.Collapsed;
			// InitializeLoadData rereads the XML items and the criteria so that SetupGrid builds
			// columns from the current values.
			this.InitializeLoadData();		//再取得
			this.PreLoadData();				//再処理
			//グリッドの初期化
			this.SetupGrid();
			//グリッドの表示
			this.LoadData();

			//処理中なし
			InterruptMode = false;

			// Recalculation is offered only when the feature is on and the cache names
			// SetteiAutoYourokuHyoka as ClassObjectName; declining leaves the freshly loaded grid
			// unchanged.
			if (_CurrentSettingValues.IsAutoYourokuHyoka && _quatetoCache.ClassObjectName == "SetteiAutoYourokuHyoka")
			{
				if (ShowYesNoMessage("すべての要録の評価を自動計算しますが、" + Environment.NewLine + "よろしいでしょうか？") == false)
					return;

				// The grid is loaded once more so the recalculation writes into freshly bound rows
				// of ugdRight.
				this.LoadData();

				// Recalculated grades are written into ugdRight from the custom items and the
				// category criteria read by InitializeLoadData.
				this.SetteiAutoYourokuHyokaLogic.SetAutoReCalcOfYourokuHyokaValue(this.ugdRight, this._kodoTypeData, this._yourokuHyokaKijyunData, this._CurrentSettingValues);
			}
		}

		#endregion initialize

		#region method

		#region LoadData

		/// <summary>
		/// データの取得(データのロード前に一回のみ呼ばれる処理)
		/// </summary>
		protected override void InitializeLoadData()
		{
			// Must run before SetupGrid, because _kodoTypeData decides which columns the logic
			// class adds to every grid. On failure the fields keep their previous values, null on
			// a first load, and the error is only shown.
			try
			{
				// ① XML設定ファイルからのデータを取得
				this._xelmSettei = this.SetteiKodoTypeLogic.GetSettingXML(this._xmlPath);
				this._kodoTypeData = this.SetteiKodoTypeLogic.GetCustomTypeDataXML(this._xelmSettei, defaultTypeData: this.SetteiKodoTypeLogic.GetDefaultCustomTypeDataTypeList(), setting: this._CurrentSettingValues, initFlag: false);

				// 自動計算の場合の1.2.3(AB)のカテゴリ基準を取得
				this._yourokuHyokaKijyunData = this.SetteiAutoYourokuHyokaLogic.GetAutoYourokuHyokaKijyunData(GetCacheOfYourokuHyokakijyunData, this._CurrentSettingValues);
			}
			catch (Exception ex)
			{
				LoggerWrap.Error(ex.Message, ex.StackTrace);
				//データベースへの接続エラー
				this.ShowExceptionMessage(ex);
			}
		}

		/// <summary>
		/// プレデータの取得(データのロード前に一回のみ呼ばれる処理)
		/// </summary>
		protected override void PreLoadData()
		{
		}

		/// <summary>
		/// グリッドの初期化に使用する情報。。LoadData()の前に呼ばれる
		/// </summary>
		protected void InitializeGridData()
		{
		}

		/// <summary>
		/// グリッド要素一覧の設定(SetupGrid()の最初で呼ばれる)
		/// </summary>
		protected override UltraGrid[] FormGrids
		{
			get
			{
				// Five grids are listed, including ugdExcel, which is the hidden ugdLeftDL grid
				// reused for export.
				return new UltraGrid[] { this.ugdLeft, this.ugdRight, this.ugdExcel, this.ugdLeftB, this.ugdRightB };
			}
		}


		/// <summary>
		/// グリッドの初期化は
		/// </summary>
		protected override void SetupGrid()
		{
			//処理に関わらないメソッドを少なしました。
			// 1.Body部をGridのクリア
			// 2.Body部のGrid表示設定
			// 3.Body部のバンド設定
			//4. Body部の列追加
			// 5.Body部の線選択してください
			base.SetupGrid();

			#region grid control

			//合計部とサブコントロールの表示非表示を確実に表示状態にする
			this.ugdRightB.Visible = true;
			this.ugdLeftB.Visible = true;

			#endregion grid control

			//一旦クリア
			this.ugdLeft.DataSource = null;
			// With every grid unbound, the column building below starts from empty bands;
			// LoadGridData binds them again afterwards.
			this.ugdRight.DataSource = null;
			this.ugdExcel.DataSource = null;
			this.ugdLeftB.DataSource = null;
			this.ugdRightB.DataSource = null;
			//グリッドのスケール設定
			this.HyokaKodoYourokuLogic.SetScaleOfGrid(this._CurrentSettingValues);

			#region 左グリッドの設定

			//こっちは児童のグリッド
			UltraGridBand band = this.ugdLeft.DisplayLayout.Bands[0];
			band.RowLayoutStyle = RowLayoutStyle.ColumnLayout;

			// Left columns come from the logic class using the custom items; the band's resolved
			// card width then fixes the left grid width that positions everything else.
			this.HyokaKodoYourokuLogic.AddDataColumn(band: band, rightAdjust: null, isTotal: false, light: false, kodoTypeData: this._kodoTypeData);

			// For example, a resolved card width of 150 gives _ugdLefWidth 152, which both left
			// grids and the right grids' positions then use.
			this._ugdLefWidth = band.CardWidthResolved + 2;

			//表示モードの設定
			this.ugdLeft.DisplayLayout.Scrollbars = Scrollbars.None;
			this.ugdLeft.DisplayLayout.EmptyRowSettings.ShowEmptyRows = true;

			//位置の設定
			this.ugdLeft.Left = ___GRID_LEFT_POSITION;
			this.ugdLeft.Top = ___GRID_TOP_POSITION;
			// Full panel height minus 1 for now; OnResize later shortens it to leave room for the
			// totals grid.
			this.ugdLeft.Height = this.pnlSubBody.Height - ___BOTTOM_SPACE_OFFSET;
			this.ugdLeft.Width = this._ugdLefWidth;

			this.ugdLeft.DisplayLayout.Override.ActiveAppearancesEnabled = DefaultableBoolean.True;
			this.ugdLeft.DisplayLayout.Override.ActiveRowAppearance.BackColor = Constants.INPUT_SENTAKU_BACKCOLOR;
			this.ugdLeft.DisplayLayout.Override.ActiveRowAppearance.ForeColor = Constants.INPUT_SENTAKU_ROW_CHARACTER;

			#endregion 左グリッドの設定

			#region Office20071105　追加

			//こっちは児童のグリッド
			UltraGridBand bandB = this.ugdLeftB.DisplayLayout.Bands[0];
			bandB.RowLayoutStyle = RowLayoutStyle.ColumnLayout;

			//児童合計
			this.HyokaKodoYourokuLogic.AddDataColumnLeftB(bandB, null, false, false, this._kodoTypeData);


			//合計観点ごとのグリッドの高さ = 列タイトル + スクロールバー
			this._ugdBottomHeight = bandB.TotalHeaderHeight + ___SCROLL_BAR;// 25;

			//位置の設定
			this.ugdLeftB.Left = ___GRID_LEFT_POSITION;
			// Bottom height is header height plus 25 for the scroll bar; a 20-pixel header gives
			// 45, and on a 600-pixel panel the totals grid starts at 600 - 46 = 554.
			this.ugdLeftB.Top = this.pnlSubBody.Height - (this._ugdBottomHeight + 1);
			this.ugdLeftB.Width = this._ugdLefWidth;
			this.ugdLeftB.Height = this._ugdBottomHeight;

			//表示モードの設定
			this.ugdLeftB.DisplayLayout.Scrollbars = Scrollbars.None;

			//合計観点ごとのグリッドの高さ = 列タイトル + スクロールバー
			this._ugdBottomHeight = bandB.TotalHeaderHeight + ___SCROLL_BAR;// 25;

			//位置の設定
			this.ugdLeftB.Left = ___GRID_LEFT_POSITION;
			this.ugdLeftB.Top = this.pnlSubBody.Height - (this._ugdBottomHeight + 1);
			this.ugdLeftB.Width = this._ugdLefWidth;
			this.ugdLeftB.Height = this._ugdBottomHeight;

			//表示モードの設定
			this.ugdLeftB.DisplayLayout.Scrollbars = Scrollbars.None;
			#endregion Office20071105　追加



			#region 右グリッドの設定

			//こっちは行動の記録のグリッド
			UltraGridBand bandRight = this.ugdRight.DisplayLayout.Bands[0];
			bandRight.RowLayoutStyle = RowLayoutStyle.ColumnLayout;

			// The right columns are built from the same custom items, so left, right and totals
			// grids stay in step after any change to the item list.
			this.HyokaKodoYourokuLogic.AddDataColumnRight(bandRight, null, false, false, this._kodoTypeData, false);

			//位置の設定
			this.ugdRight.Top = this.ugdLeft.Top;
			// Right grids start 2 pixels left of the left grid's right edge. With a 1000-pixel
			// panel and left width 152: Left = 4 + 152 - 2 = 154 and width = 1000 - 154 - 4 = 842.
			this.ugdRight.Left = ___GRID_LEFT_POSITION + this.ugdLeft.Width + ___LEFT_RIGHT_SPACE_OFFSET;
			this.ugdRight.Width = this.pnlSubBody.Width - (this.ugdLeft.Width + ___GRID_LEFT_POSITION + ___LEFT_RIGHT_SPACE_OFFSET) - ___RIGHT_SPACE_OFFSET;
			this.ugdRight.Height = this.ugdLeft.Height;


			this.ugdRight.DisplayLayout.Override.ActiveAppearancesEnabled = DefaultableBoolean.True;
			this.ugdRight.DisplayLayout.Override.ActiveRowAppearance.BackColor = Constants.INPUT_SENTAKU_BACKCOLOR;
			this.ugdRight.DisplayLayout.Override.ActiveRowAppearance.ForeColor = Constants.INPUT_SENTAKU_ROW_CHARACTER;

			#endregion 右グリッドの設定


			#region Office20071105　追加

			//位置の設定
			this.ugdRightB.Top = this.ugdLeftB.Top;
			this.ugdRightB.Left = ___GRID_LEFT_POSITION + this.ugdLeft.Width + ___LEFT_RIGHT_SPACE_OFFSET;
			// The totals grid subtracts 20 instead of 4, so with the numbers above it is 826
			// pixels wide, 16 narrower than ugdRight.
			this.ugdRightB.Width = this.pnlSubBody.Width - (this.ugdLeft.Width + ___GRID_LEFT_POSITION + ___LEFT_RIGHT_SPACE_OFFSET) - 20;

			this.ugdRightB.Height = this._ugdBottomHeight;

			#endregion Office20071105　追加

            // Extended cell selection lets several grade cells be selected at once, which the
            // paste, delete, key-entry and soft-keyboard paths then act on together.
            this.SetupDisplayLayoutCellSelectMode(this.ugdRight, CellClickAction.CellSelect, SelectType.Extended);
        }

		/// <summary>
		/// グリッドへのデータのロード
		/// </summary>
		/// <returns>ロード時に何かしら問題があれば「True.falseを返す</returns>
		protected override bool LoadGridData()
		{
			try
			{
				// ugdLeft is bound to the rows from GetGakkiListData and ugdRight to the grade
				// table; the highlight handlers later match rows of the two grids by index.
				this.ugdLeft.DataSource = new BindingSource(this.HyokaKodoYourokuLogic.GetGakkiListData(this._CurrentSettingValues), null);
				// isJidoAll is false here; PrintLoadData builds the same kind of table with true
				// for printing.
				this._dtKodoGridData = this.HyokaKodoYourokuLogic.CreateKodoForGridData(this.GetCacheOfKodoData, this._kodoTypeData, this.GetCacheOfJidoData, this._CurrentSettingValues, isJidoAll: false);
				this.ugdRight.DataSource = new BindingSource(this._dtKodoGridData, null);
				// Totals are computed right after binding so the bottom grid matches the loaded
				// rows.
				this.UpdataAggregateGrid();
			}
			catch (Exception ex)
			{
				// Any failure is wrapped in ApplicationException for the caller; when no exception
				// occurs the method returns true.
				LoggerWrap.Error(ex.Message, ex.StackTrace);
				//教科書会社選択リストの初期化に失敗しました。
				throw new ApplicationException("教科書会社選択リストの初期化に失敗しました。", ex);
			}

			return true;
		}

		/// <summary>
		/// 観点別評価一覧表の児童合計データ更新
		/// </summary>
		private void UpdataAggregateGrid()
		{
			//判定計算
			this._dtKodoGridData = this.HyokaKodoYourokuLogic.UpdataDataTableOfJido(this._dtKodoGridData, this._kodoTypeData);

			#region Office20071105　追加

			//こっちは行動の記録の合計グリッド
			UltraGridBand bandRightB = this.ugdRightB.DisplayLayout.Bands[0];
			bandRightB.RowLayoutStyle = RowLayoutStyle.ColumnLayout;
			this.HyokaKodoYourokuLogic.AddDataColumnRightB(bandRightB, null, false, false, this._kodoTypeData, this._dtKodoGridData);

			#endregion Office20071105　追加

			//Refresh
			this.ugdRight.Refresh();
			this.ugdRightB.Refresh();
		}

		/// <summary>
		/// 印刷用グリッドへのロード
		/// </summary>
		private void PrintLoadData()
		{
			try
			{
				// Built just before printing with every student included; a failure is only logged
				// as a warning, leaving the previous print table, or null, for PreviewPrint.
				this._dtKodoGridDataForPrint = this.HyokaKodoYourokuLogic.CreateKodoForGridData(this.GetCacheOfKodoData, this._kodoTypeData, this.GetCacheOfJidoData, this._CurrentSettingValues, isJidoAll: true);
			}
			catch (Exception ex)
			{
				LoggerWrap.Warning(ex.Message, ex.StackTrace);
			}
		}
		#endregion LoadData

		#region SaveData

		/// <summary>
		/// データの保存
		/// </summary>
		protected override bool SaveData()
		{
			// The parameterless form shows messages; Validate and the print and input-type paths
			// call the overload with false.
			return this.SaveData(true);
		}

		/// <summary>
		/// データの保存
		/// </summary>
		/// <param name="messageDisp"></param>
		/// <returns></returns>
		protected override bool SaveData(bool messageDisp)
		{
			// Stays false unless SetHyokaData succeeds and the commit runs; this flag is the
			// return value, so a false from SetHyokaData or any exception gives false.
			bool isTransactionComplete = false;

			try
			{
				// _ValidateSaveData returns true in the shown code, so saving always reaches this
				// block unless it throws.
				if (this._ValidateSaveData())
				{
					try
					{
						//登録前処理
						this.PreSaveData();
						// PreSave clears the active and selected cells before the table is
						// written.
						this.PreSave();

						// If the block is left without the scope being completed, disposing the
						// TransactionScope rolls the write back.
						using (TransactionScope ts = new TransactionScope())
						{
							this._dcOfTsuchi.Connect();

							// SetHyokaData writes the shared grid table through the connection
							// opened just above, inside the ambient transaction.
							if (HyokaKodoYourokuLogic.SetHyokaData(dc: this._dcOfTsuchi, jidoHyokaData: this._dtKodoGridData, setting: this._CurrentSettingValues) == true)
							{
								// The edit flag is reset before committing, and IsValidate is set
								// only after the commit call returns.
								base.UpdateEditFlag(NaviType.RightNavi);
								this.doCommit(ts);

								isTransactionComplete = true;
								this._quatetoCache.IsValidate = true;
							}
							else
							{
								this.ShowNotifyErrorMessage("登録に失敗しました");
							}
						}

						//登録成功後
						if (isTransactionComplete == true)
						{
							//キャッシュの更新
							int classCd = this._CurrentSettingValues.ClassCd;
							// The cache is reloaded only after a commit, through the still-open
							// connection that the finally block closes. If this reload throws, the
							// method still returns true because the flag was already set.
							this._quatetoCache.AppRecodeData.KodoData = this.HyokaKodoYourokuLogic.GetCaheDataByClassOfKodo(dc: this._dcOfTsuchi, classCd: classCd);
						}
					}
					catch (Exception ex)
					{
						LoggerWrap.Warning(ex.Message, ex.StackTrace);
						this.ShowExceptionMessage(ex);
					}
					finally
					{
						// The connection is closed on every path through the inner block,
						// including failures.
						this._dcOfTsuchi.DisConnect();
					}
				}
			}
			catch (Exception ex)
			{
				// The outer catch covers an ApplicationException from _ValidateSaveData; it is
				// logged only and the method returns false.
				LoggerWrap.Warning(ex.Message, ex.StackTrace);
			}

			return isTransactionComplete;
		}

		/// <summary>
		/// 保存前の処理
		/// </summary>
		public void PreSave()
		{
			try
			{
				//Copyしたあ項目が範囲選択でペーストされてしまうのでそれを防止する( 0071 WindowsAccessViolation )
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
		/// クローズされる前をシグナルする
		/// </summary>
		/// <returns></returns>
		public override bool Validate()
		{
			// Returns true, letting the screen close, whenever no exception occurs; the result of
			// saving is reported only through _quatetoCache.IsValidate.
			try
			{
				//編集があるか確認
				if (IsEdit == true)
				{
					//ユーザに確認して登録
					if (ShowYesNoMessage("データが変更されております。保存しますか？"))
					{
						// SaveData() 処理に失敗した場合の処理
						if (SaveData(false) != true)
						{
							//クローズ処理失敗
							_quatetoCache.IsValidate = false;
						}
					}
					else
					{
						// Declining the save is treated as valid and the edit flag is dropped.
						_quatetoCache.IsValidate = true;
						//編集フラグの初期化
						IsEdit = false;
					}
				}

				//クローズ
				return true;
			}
			catch (Exception ex)
			{
				LoggerWrap.Error(ex.Message, ex.StackTrace);

				throw;
			}
		}

		/// <summary>
		/// 登録前ﾁｪｯｸ
		/// </summary>
		private bool _ValidateSaveData()
		{
			bool ret = false;

			try
			{
				//エラーなし
				ret = true;
			}
			catch (Exception ex)
			{
				LoggerWrap.Error(ex.Message, ex.StackTrace);
				//登録前ﾁｪｯｸで例外が発生しました。
				throw new ApplicationException("登録前ﾁｪｯｸで例外が発生しました。", ex);
			}

			return ret;
		}

		/// <summary>
		/// 指定グリッドの指定されたセルに設定可能な値を入力しているかを評価する
		/// </summary>
		/// <param name="cell">指定るセル</param>
		/// <param name="targetValue">チェックする値</param>
		/// <param name="isShowMsg">メッセージ表示者フラグ</param>
		/// <returns></returns>
		/// <remarks>必要ならば拡張する必要はあり。</remarks>
		private bool _IsEffectiveGridActiveValue(UltraGridCell cell, string targetValue, bool isShowMsg)
		{
			// Starts false, so any column that is not a HYOKA column fails, including HANTEI_
			// columns, which pass the outer test but not the inner one. Accepted values are
			// exactly A, B, C, 3, 2 and 1, case-sensitive: "b" or an empty string returns false.
			bool resultCheckHyokaHantei = false;

			try
			{
				//テストごとの判定・評価
				if (cell.Column.Key.StartsWith("HYOKA_") || cell.Column.Key.StartsWith("HANTEI_"))
				{
					//A・B・C，3・2・1に限定
					if (cell.Column.Key.StartsWith("HYOKA"))
					{
						resultCheckHyokaHantei = new string[] { "A", "B", "C", "3", "2", "1" }.Contains(targetValue);

						if (!resultCheckHyokaHantei)
						{
							if (isShowMsg)
							{
								ShowNotifyErrorMessage("A・B・C，3・2・1の何れかの値を入力してください");
							}
						}
					}
				}
			}
			catch (Exception ex)
			{
				// An exception is logged and the result stays false.
				LoggerWrap.Warning(ex.Message, ex.StackTrace);
			}

			return resultCheckHyokaHantei;
		}

		/// <summary>
		/// 入力ポイントが有効化テスト
		/// </summary>
		/// <param name="strInput"></param>
		/// <param name="point">入力値（1,2,3）</param>
		/// <param name="isShowMsg"></param>
		/// <returns></returns>
		private bool _IsEffectivePointValue(string strInput, int point, bool isShowMsg)
		{
			return true;
		}

		/// <summary>
		/// 何かしらのテストの値が設定されているか
		/// </summary>
		/// <param name="grid"></param>
		/// <param name="isAll"></param>
		/// <returns></returns>
		private bool _IsExistHyokaData(UltraGrid grid, bool isAll)
		{
			// Returns false whenever the grid has no active row, even when isAll asks for every
			// row.
			const string HEADER_HYOKA = "HYOKA_";

			bool check = false;

			if (grid.ActiveRow == null)
			{
				return false;
			}

			// isAll scans every row; the break leaves only the cell loop, and check stays true
			// once any non-null HYOKA_ cell has been seen.
			if (isAll)
			{
				foreach (UltraGridRow dr in grid.Rows)
				{
					foreach (UltraGridCell dc in dr.Cells)
					{
						if (dc.Column.Key.StartsWith(HEADER_HYOKA) && (ObjectExtensions.IsNullValue(dc.Value) == false))
						{
							check = true;
							break;
						}
					}
				}
			}
			else
			{
				foreach (UltraGridCell dc in grid.ActiveRow.Cells)
				{
					if (dc.Column.Key.StartsWith(HEADER_HYOKA) && (ObjectExtensions.IsNullValue(dc.Value) == false))
					{
						check = true;
						break;
					}
				}
			}

			return check;
		}

		/// <summary>
		/// すべての評価値をクリアする
		/// </summary>
		private void _ClearAllHyokaData()
		{
			if (this.ugdRight.ActiveRow == null)
			{
				return;
			}

			// GAKKI_CD is parsed with int.Parse, so the active row must carry a numeric term code;
			// a locked term ends the method before anything is changed.
			string gakki_cd = this.ugdRight.ActiveRow.Cells["GAKKI_CD"].Text;
			if (CheckIsDataLockOfGakki(int.Parse(gakki_cd), true) == true)
				return;

			// Nothing is asked or cleared when the row has no grade values; otherwise, after
			// confirmation, every non-null HYOKA_ cell in the active row is set to null.
			if (this._IsExistHyokaData(ugdRight, false))
			{
				if (this.ShowYesNoMessage("選択した児童の全ての項目のデータをクリアしてもよろしいですか？"))
				{
					foreach (UltraGridCell dc in this.ugdRight.ActiveRow.Cells)
					{
						if (dc.Column.Key.StartsWith("HYOKA_") && ObjectExtensions.IsNullValue(dc.Value) == false)
						{
							dc.SetValue(null, true);
						}
					}
					UpdataAggregateGrid();
				}
			}
		}

		/// <summary>
		/// 空へセット
		/// </summary>
		/// <param name="hyoka"></param>
		private void _PutDataFromEmpty(string hyoka)
		{
			// Only the active row is touched and no confirmation is asked; non-empty cells keep
			// their grade. With cells A, empty, C and hyoka B the row becomes A, B, C, and then
			// the whole grid is recoloured while totals are left to the caller.
			if (this.ugdRight.ActiveRow == null)
			{
				return;
			}

			string gakki_cd = this.ugdRight.ActiveRow.Cells["GAKKI_CD"].Text;
			if (CheckIsDataLockOfGakki(int.Parse(gakki_cd), true) == true)
				return;

			foreach (UltraGridCell dc in this.ugdRight.ActiveRow.Cells)
			{
				if (dc.Column.Key.StartsWith("HYOKA_"))
				{
					if (ObjectExtensions.IsNullValue(dc.Value) == true || dc.Text == "")
					{
						string inputValue = hyoka;
						dc.SetValue(inputValue, true);
					}
				}
			}

			//文字色を変更する
			this.ReChangeFontColorOfABC(this.ugdRight);
		}

		/// <summary>
		/// 空からセット
		/// </summary>
		private void _PutDataToEmpty()
		{
			if (this.ugdRight.ActiveRow == null)
			{
				return;
			}

			string gakki_cd = this.ugdRight.ActiveRow.Cells["GAKKI_CD"].Text;
			if (CheckIsDataLockOfGakki(int.Parse(gakki_cd), true) == true)
				return;

			// After confirmation only cells whose value is exactly B are cleared: a row of A, B,
			// C, B becomes A, empty, C, empty. A row with no grade values is left alone without a
			// prompt.
			if (this._IsExistHyokaData(ugdRight, false))
			{
				if (this.ShowYesNoMessage("全ての項目「評価B」のデータをクリアしてもよろしいですか？"))
				{
					foreach (UltraGridCell dc in this.ugdRight.ActiveRow.Cells)
					{
						if (dc.Column.Key.StartsWith("HYOKA_") || dc.Text == "")
						{
							if (ObjectExtensions.IsNullValue(dc.Value) == false && dc.Value.ToString() == "B")
							{
								dc.SetValue(null, true);
							}
						}
					}

					UpdataAggregateGrid();
				}
			}
		}


		#endregion SaveData

		#region ExcelOutPut

		/// <summary>
		/// エクセル出力開始
		/// </summary>
		protected override void ExcelOutPut()
		{
			//隠しグリッドから直接出すと児童合計が先に行くため、一時グリッドにまず出力
			UltraGridBand band = this.ugdExcel.DisplayLayout.Bands[0];
			// Columns are rebuilt on the hidden grid at each export and it is bound to the same
			// table as ugdRight, so the file holds the screen's rows.
			band.RowLayoutStyle = RowLayoutStyle.ColumnLayout;
			this.HyokaKodoYourokuLogic.AddDataColumnExcel(band, null, false, false, this._kodoTypeData, this._CurrentSettingValues);
			this.ugdExcel.DataSource = new BindingSource(this._dtKodoGridData, null);


			// The default name is the left navi's class name followed by the screen title; the
			// dialog opens on the desktop folder.
			string defaultFileName = string.Format("{0}_行動の記録(要録)", this._quatetoCache.LeftNaviInfo.CLASS_NAME);
			var savePath = Util.GetSaveFileName(Environment.GetFolderPath(Environment.SpecialFolder.DesktopDirectory), defaultFileName, ".xls", "Excelファイル(*.xls;*.xlsx)|*.xls;*.xlsx|すべてのファイル(*.*)|*.*");
			// A null path means the dialog was cancelled and nothing is written. Only IOException
			// and UnauthorizedAccessException are caught during saving.
			if (savePath != null)
			{
				Workbook wb = new Workbook();
				// The export runs outside the try, so only failures while saving the workbook are
				// caught; the two numbers are the start row and column given to the exporter.
				this.ugeExcelExport.Export(this.ugdExcel, wb, 1, 0);
				try
				{
					wb.Save(savePath);
				}
				catch (IOException ex)
				{
					LoggerWrap.Error(ex.Message, ex.StackTrace);
					//Excelファイルとして保存できませんでした\n同名のファイルが既に開かれている可能性があります
					this.ShowNotifyErrorMessage("Excelファイルとして保存できませんでした\n同名のファイルが既に開かれている可能性があります");
				}
				catch (UnauthorizedAccessException ex)
				{
					LoggerWrap.Error(ex.Message, ex.StackTrace);
					this.ShowNotifyErrorMessage("Excelファイルとして保存できませんでした");
				}
			}

		}
		#endregion ExcelOutPut

		#endregion method

		#region event

		#region Form

		/// <summary>
		/// Formのリサイズ
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		protected override void OnResize(object sender, EventArgs e)
		{
			//下からの位置を固定にしていて、上からの位置を縮小していくことで対応する。
			this.ugdLeft.Height = this.pnlSubBody.Height - (this._ugdBottomHeight + 1) + 2;

			// The totals grids keep a fixed distance from the panel bottom and the upper grids
			// absorb the change. With panel height 600 and bottom height 45, ugdLeft is 600 - 46 +
			// 2 = 556 high and the totals grids start at 554, overlapping it by 2 pixels.
			this.ugdLeftB.Top = this.pnlSubBody.Height - (this._ugdBottomHeight + 1);
			// Same width formula as SetupGrid; the left width is not recomputed on resize.
			this.ugdRight.Width = this.pnlSubBody.Width - (this.ugdLeft.Width + ___GRID_LEFT_POSITION + ___LEFT_RIGHT_SPACE_OFFSET) - ___RIGHT_SPACE_OFFSET;

			this.ugdRight.Height = this.ugdLeft.Height;

			this.ugdRightB.Top = this.pnlSubBody.Height - (this._ugdBottomHeight + 1);
			this.ugdRightB.Width = this.pnlSubBody.Width - (this.ugdLeft.Width + ___GRID_LEFT_POSITION + ___LEFT_RIGHT_SPACE_OFFSET) - 20;
		}
		#endregion Form

		#region LeftPanel

		/// <summary>
		/// [左側の登録(保存)]イベント
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		/// <remarks>渡されたイベントをみて</remarks>
		private void OnUpdateData(object sender, EventArgs e)
		{
			// Does nothing when IsNotEntryJido is true; with no edits it only reports that the
			// data is already saved, and with edits it saves after confirmation with messages
			// shown.
			if (!this.IsNotEntryJido())
			{
				if (this.IsEdit)
				{
					if (this.ShowYesNoMessage("表示されている行動の記録の設定を登録しますか？"))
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
		/// 左ナビ変更
		/// </summary>
		private void OnLeftNaviChanged(object sender, EventArgs e)
		{
			// The title is updated after this block in every case, even when
			// IsUnderDevelopmentFunc skips the reload.
			if (IsUnderDevelopmentFunc == false)
			{
				//設定内容をレベルに反映
				base.SetCurrentSettingValues();

				#region 再展開

				// The event arguments must be NaviEventArgs; the cast throws for any other type.
				SubBase.NaviEventArgs ne = (SubBase.NaviEventArgs)e;
				switch (ne.eventCommand)
				{
				case (int)LEFTNAVI_EVENT_TYPE.CLASS_CHANGE:
					//学級が変更された場合は再取得が必要

					//コントロールの初期化
					this.InitialaizeClassControl();
					// After a class change the controls and both navis are reinitialised, then
					// items, columns and rows are rebuilt in the order SetupGrid needs.
					this.InitializeLoadData();
					this.SetupGrid();
					this.LoadGridData();
					break;

				case (int)LEFTNAVI_EVENT_TYPE.GAKKI_CHANGE:
					//別途の取得が必要ではないが展開が必要
					this.InitializeLoadData();
					// A term change repeats the data, column and row reload without reinitialising
					// the controls.
					this.SetupGrid();
					//グリッドへのデータの展開
					this.LoadGridData();
					break;

				default:
					break;
				}
				#endregion 再展開
			}

			//タイトルの更新
			this.UpdateTitle(this.TitleName, MakeTitleInfo(this._TitleInfoItems));

		}

		#endregion LeftPanel

		#region RightPanel

		/// <summary>
		/// 設定ボタン制御
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void OnRightNaviChanged(object sender, EventArgs e)
		{
			// Each command is tested by its own if, and a return inside any branch ends the whole
			// handler. The grade branch needs an active cell in a HYOKA_ column and is refused
			// when CheckIsOfYouroku returns true.
			string HyokaVal = null;
			//ＡＢＣ入力の○処理
			if (ugdRight.ActiveCell != null && ((SubBase.NaviEventArgs)e).eventCommand == (int)RIGHTNAVI_HYOKA_EVENT_TYPE.MARUBATU_INPUT)
			{
				if (this.CheckIsOfYouroku(this.ugdRight, true))
					return;

				if (!this.ugdRight.ActiveCell.Column.Key.Contains("HYOKA_"))
				{
					return;
				}

				//ABC変換
				int ABCValue = 0;
				// eventValue is mapped to an index into Constants.HYOKA_TYPE_NAME as 1→3, 2→1,
				// 3→2, 4→4, 5→5 and 8→6; any other value leaves index 0.
				switch (((SubBase.NaviEventArgs)e).eventValue)
				{
				case 1:
					ABCValue = 3;//A
					break;
				case 2:
					ABCValue = 1;//B
					break;
				case 3:
					ABCValue = 2;//C
					break;
				case 4:
					ABCValue = 4;//D
					break;
				case 5:
					ABCValue = 5;//E
					break;
				case 8:
					ABCValue = 6;//口
					break;
				default:
					break;
				}
				//取得した値から、ＡＢＣの値を変換する
				HyokaVal = Constants.HYOKA_TYPE_NAME[ABCValue];
				// Values below MARU_ALL are single-value buttons that paste into the selected
				// cells and move the cursor; larger values fill several cells in the direction
				// given by the cursor setting.
				if (((SubBase.NaviEventArgs)e).eventValue < (int)MARUBATU_TYPE.MARU_ALL)
				{
					//空白時には入力が選択されていないので文字は入力されない
					//占めスコープが空じゃない：全範囲のセルが範囲にあることが前提
					if (this.CheckIsOfYouroku(this.ugdRight, true))
						return;

					PastMultiSelectedCellsOfGrid(ugdRight, HyokaVal);
					this._MoveCursor();
				}
				//占めスコープが空ならば占め項目縦方向(カーソル方向が縦方向)
				else if (this._CurrentSettingValues.CursorMove == (int)CURSOR_MOVE.DOWN)
				{
					//全ユーザー分
					string activeColumn = this.ugdRight.ActiveCell.Column.Key;
					// Every editable row of the active column is overwritten, whatever it held before.
					foreach (UltraGridRow ugdr in this.ugdRight.Rows)
					{
						// Only cells of the active column whose Activation is AllowEdit are
						// written, so rows locked in ugd_InitializeRow are skipped.
						if (ugdr.Cells[activeColumn].Activation == Activation.AllowEdit && this.CheckIsOfYouroku(this.ugdRight, false) == false)
						{
							ugdr.Cells[activeColumn].Value = HyokaVal;
						}
					}
				}
				//開始カーソル方向が横ならば占め項目横方向
				else
				{
					if (this.CheckIsOfYouroku(this.ugdRight, true))
						return;

					// In the row direction every HYOKA_ cell of the active row is assigned
					// directly.
					foreach (UltraGridCell dc in this.ugdRight.ActiveRow.Cells)
					{
						if (dc.Column.Key.Contains("HYOKA_"))
						{
							//取得した値から、ＡＢＣの値を変換する
							HyokaVal = Constants.HYOKA_TYPE_NAME[ABCValue];
							dc.Value = HyokaVal;
						}
					}
				}

				// Totals are recomputed once after whichever of the three input paths ran.
				UpdataAggregateGrid();
			}

			if (((SubBase.NaviEventArgs)e).eventCommand == (int)RIGHTNAVI_HYOKA_EVENT_TYPE.DO_RECALC)
			{
				// Recalculation runs only when automatic evaluation is on and the user confirms.
				if (_CurrentSettingValues.IsAutoYourokuHyoka && this.ShowYesNoMessage("すべての要録の評価を自動計算しますが、" + Environment.NewLine + "よろしいでしょうか？"))
				{
					this.SetteiAutoYourokuHyokaLogic.SetAutoReCalcOfYourokuHyokaValue(this.ugdRight, this._kodoTypeData, this._yourokuHyokaKijyunData, this._CurrentSettingValues);
				}
			}

			if (((SubBase.NaviEventArgs)e).eventCommand == (int)RIGHTNAVI_COMMON_EVENT_TYPE.PRINT && !this.IsNotEntryJido())
			{
				//ユーザに確認
				if ((this.IsEdit) && (ShowYesNoMessage("データが変更されております。保存しますか？")))
				{
					// Printing stops if the offered save fails.
					if (!this.SaveData(false))
					{
						return;
					}
				}

				// The print table is rebuilt immediately before the print form opens.
				PrintLoadData(); //プリントデータの取得
				Printout(); //ここで初めてプリント
			}

			//ここから					=========================================
			if (((SubBase.NaviEventArgs)e).eventCommand == (int)RIGHTNAVI_COMMON_EVENT_TYPE.COPY_DATA && ugdRight.ActiveCell != null)
			{
				this.CopyMultiSelectedCellsOfGrid(this.ugdRight);
			}

			//貼り付けボタンが押された場合
			if (((SubBase.NaviEventArgs)e).eventCommand == (int)RIGHTNAVI_COMMON_EVENT_TYPE.PAST_DATA)
			{
				// Pasting is followed by a totals refresh so the bottom grid reflects the pasted
				// grades.
				PastMultiSelectedCellsOfGrid(this.ugdRight, null);
				UpdataAggregateGrid();
			}

			//-----クリア------
			if (((SubBase.NaviEventArgs)e).eventCommand == (int)RIGHTNAVI_COMMON_EVENT_TYPE.CLEAR_DATA)
			{
				if (this.CheckIsOfYouroku(this.ugdRight, true))
					return;

				// Clear, fill and remove are each guarded by CheckIsOfYouroku before touching the
				// active row.
				this._ClearAllHyokaData();
				this.UpdataAggregateGrid();
			}

			//-----空へセット------
			if (((SubBase.NaviEventArgs)e).eventCommand == (int)RIGHTNAVI_COMMON_EVENT_TYPE.FROM_EMPTY)
			{
				if (this.CheckIsOfYouroku(this.ugdRight, true))
					return;

				// The fill-empty button always fills with B.
				this._PutDataFromEmpty("B");
				this.UpdataAggregateGrid();
			}

			//-----空からセット------
			if (((SubBase.NaviEventArgs)e).eventCommand == (int)RIGHTNAVI_COMMON_EVENT_TYPE.TO_EMPTY)
			{
				if (this.CheckIsOfYouroku(this.ugdRight, true))
					return;

				this._PutDataToEmpty();
				this.UpdataAggregateGrid();
			}

			//-----ソフトキーの読み込み------
			if (((SubBase.NaviEventArgs)e).eventCommand == (int)RIGHTNAVI_COMMON_EVENT_TYPE.SOFT_KEYBORD)
			{
				// The soft keyboard opens in alphabet mode and at once receives the active cell's
				// item name and student name.
				this.ShowSoftKeyWindow(SOFTKEYBORD_MODE.ALPHABET, false, null);

				this.SendSoftKeybordParams(this.ugdRight);
				UpdataAggregateGrid();
			}
			//-----入力タイプ変更------
			if (((SubBase.NaviEventArgs)e).eventCommand == (int)RIGHTNAVI_COMMON_EVENT_TYPE.INPUT_TYPE)
			{
				//ユーザに確認
				if ((this.IsEdit) && (ShowYesNoMessage("データが変更されています。登録しますか？")))
				{
					// Changing the input type only offers to save here; a failed save returns.
					if (!this.SaveData(false))
					{
						return;
					}
				}
			}

			//-----タイプシートの書き出し------
			if (((SubBase.NaviEventArgs)e).eventCommand == (int)RIGHTNAVI_COMMON_EVENT_TYPE.EXCEL && !this.IsNotEntryJido())
			{
				// Export runs only when IsNotEntryJido is false.
				this.ExcelOutPut();
			}
			//ここまで					=========================================
		}

		/// <summary>
		/// グリッドに入った時に先頭セルを選択する
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void ugdRight_Enter(object sender, System.EventArgs e)
		{
			try
			{
				UltraGrid grid = this.ugdRight;
				// Entering a grid with rows but no active cell activates the first cell of the
				// first row; an empty grid is left alone.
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

		#region Grid

		/// <summary>
		/// New データがロード時にフォントの色の変更
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void ugd_InitializeRow(object sender, InitializeRowEventArgs e)
		{
			if (!e.ReInitialize)
			{
				// The lock runs only on first initialisation of a row, and GAKKI_CD must parse as
				// an integer. Rows whose term code is not GakkiCdYouroku are always locked, while
				// youroku rows are locked only when IsDataLockOfGakki reports a lock; locked
				// HYOKA_ cells become NoEdit with the lock colour, so edits and SetCellPastData
				// skip them.
				int gakkiCd = int.Parse((e.Row.Cells["GAKKI_CD"].Value).ToString());
				if (gakkiCd != Constants.GakkiCdYouroku || (gakkiCd == Constants.GakkiCdYouroku && this.HyokaKodoYourokuLogic.IsDataLockOfGakki(this._CurrentSettingValues, 9)))
				{
					foreach (UltraGridCell ugc in e.Row.Cells)
					{
						if (!ugc.Column.Key.StartsWith("HEAD") && ugc.Column.Key.StartsWith("HYOKA_"))
						{
							base.ChangeFontColorOfABC(cell: ugc);
							ugc.Activation = Activation.NoEdit;
							ugc.Appearance.BackColor = Constants.DATALOCK_COLOR;
						}
					}
				}
			}

			// 通常のロードの場合
			foreach (UltraGridCell ugc in e.Row.Cells)
			{
				// Every initialisation, including re-initialisation, recolours all HYOKA cells of
				// the row so the font colour follows the current grade.
				if (!ugc.Column.Key.StartsWith("HEAD") && ugc.Column.Key.Contains("HYOKA"))
				{
					base.ChangeFontColorOfABC(ugc);
				}
			}
		}

		/// <summary>
		/// グリッドにてダブルクリックされた場合の処理
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void ugd_DoubleClickCell(object sender, DoubleClickCellEventArgs e)
		{
			try
			{
				//Nullならば処理しない
				if (e.Cell.Value == null)
				{
					return;
				}

				// The editable test below uses the grid's active cell, not e.Cell.
				UltraGrid grid = (UltraGrid)sender;

				//編集可能でなければ処理しない
				if (grid.ActiveCell.Activation != Activation.AllowEdit)
				{
					return;
				}

				//テストの観点と判定の項目のみ
				if (e.Cell.Column.Key.StartsWith("HYOKA_"))
				{
					//ABC変換
					string valueInput = ObjectExtensions.ToNullOrString(e.Cell.Value, true);
					string valueInputResult = "";

					// Each double-click advances the grade A → B → C → empty → A; any other text,
					// including an empty string, becomes A. A cell whose Value is null returned
					// earlier and does not change.
					switch (valueInput)
					{
					case "A":
						valueInputResult = "B";
						break;
					case "B":
						valueInputResult = "C";
						break;
					case "C":
						valueInputResult = "";
						break;
					default:
						valueInputResult = "A";
						break;
					}

					e.Cell.Value = valueInputResult;

					this.UpdataAggregateGrid();
				}
			}
			catch (Exception ex)
			{
				LoggerWrap.Error(ex.Message, ex.StackTrace);
				this.ShowExceptionMessage(ex);
			}
		}
		/// <summary>
		/// Handles typed grade keys on ugdRight: 3, A or a enter A; 2, B or b enter B; 1, C or c
		/// enter C. Other letters and digits show an error, other printable keys are swallowed,
		/// control characters pass through, and Enter only moves the cursor.
		/// </summary>
		private void ugd_KeyPress(object sender, KeyPressEventArgs e)
		{
			UltraGrid grid = (UltraGrid)sender;
			try
			{
				//空ならば抜ける
				if (grid.ActiveCell == null)
				{
					return;
				}

				// The CheckIsOfYouroku refusal is skipped while _isKeyPressOnCtrlKey is true, a
				// flag set by the Ctrl+A, Ctrl+V and Ctrl+C branches of ugd_KeyDown.
				if (_isKeyPressOnCtrlKey == false && this.CheckIsOfYouroku(grid, true))
				{
					return;
				}

				//テストの観点と判定の項目のみ
				if (!grid.ActiveCell.Column.Key.StartsWith("HYOKA_"))
				{
					return;
				}

				//ターゲットセルを編集ができない
				if (grid.Rows.Band.Columns[grid.ActiveCell.Column.Key].CellActivation != Activation.AllowEdit)
				{
					return;
				}

				//エンターキーの場合はカーソル移動のみで抜ける
				if (e.KeyChar == '\r')
				{
					this._MoveCursor();
				}
				//半角英数字ならば有効
				else if (char.IsLetterOrDigit(e.KeyChar) == true)
				{
					//ABC変換
					string valueInput = null;

					switch (e.KeyChar)
					{
					case '3':
					case 'A':
					case 'a':
						valueInput = "A";
						break;

					case '2':
					case 'B':
					case 'b':
						valueInput = "B";
						break;

					case '1':
					case 'C':
					case 'c':
						valueInput = "C";
						break;
					}

					if (valueInput != null)
					{
						// When the key starts edit mode with more than one cell selected, the
						// editable selected cells are collected into selectedCells;
						// ugdRight_AfterExitEditMode later copies the typed value to them.
						if (this.IsKeyPressCanEnterEditMode(grid, e))
						{
							// 複数選択かのフラグ
							_isCellSelectMulti = grid.Selected.Cells.Count > 1 ? true : false;
							if (_isCellSelectMulti)
							{
								foreach (UltraGridCell c in grid.Selected.Cells)
								{
									if (c.Activation == Activation.AllowEdit)
									{
										selectedCells.Add(c);
									}
								}
							}
							this.DoEnterEditMode(grid, e);
						}

						// The letter is upper-cased and written to the active cell before the
						// cursor moves, so the checks below look at the cell the cursor moved to.
						this.DoInputCellValue(grid, valueInput.ToUpper());
						_MoveCursor();

						// e.Handled is set whenever the new active cell's Value is non-null, so
						// the key is not typed into it as well; a non-empty value is reassigned
						// and its text selected.
						if (grid.ActiveCell.Value != null)
						{
							if (string.IsNullOrEmpty(grid.ActiveCell.Value.ToString()))
							{
								e.Handled = true;
							}
							else
							{
								e.Handled = true;
								grid.ActiveCell.Value = grid.ActiveCell.Value;
								grid.ActiveCell.SelectAll();
							}
						}

						this.UpdataAggregateGrid();
					}
					else
					{
						//ABCの値以外は入力できません
						this.ShowNotifyErrorMessage("A・B・C，3・2・1の何れかの値を入力してください");
						e.Handled = true;
					}
				}
				else
				{
					if (char.IsControl(e.KeyChar))
					{
						return;
					}
					else
					{
						e.Handled = true;
					}
				}
			}
			catch (Exception ex)
			{
				LoggerWrap.Warning(ex.Message, ex.StackTrace);
			}
		}

		/// <summary>
		/// スペース、エンター、deleteキー入力可
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void ugd_KeyDown(object sender, System.Windows.Forms.KeyEventArgs e)
		{
			try
			{
				UltraGrid ugd = (UltraGrid)sender;

				// SetActionCursorKeyOfGrid runs for every key before the switch; Ctrl+A, Ctrl+V
				// and Ctrl+C also set _isKeyPressOnCtrlKey, which ugd_KeyPress reads.
				this.SetActionCursorKeyOfGrid(ugd, e);
				switch (e.KeyData)
				{
				case Keys.Control | Keys.A:
					SelectCellAllOfGrid(ugd);
					_isKeyPressOnCtrlKey = true;
					e.Handled = true;
					break;
				case Keys.Control | Keys.V:
					PastMultiSelectedCellsOfGrid(ugd, null);
					_isKeyPressOnCtrlKey = true;
					this.UpdataAggregateGrid();
					e.Handled = true;
					break;
				case Keys.Control | Keys.C:
					CopyMultiSelectedCellsOfGrid(ugd);
					_isKeyPressOnCtrlKey = true;
					e.Handled = true;
					break;
				// Ctrl+Y and Ctrl+Z are not marked handled; this handler only recomputes the
				// totals for them.
				case Keys.Control | Keys.Y:
					this.UpdataAggregateGrid();
					break;

				case Keys.Control | Keys.Z:
					//取り消し
					this.UpdataAggregateGrid();
					break;

				// Delete clears the selected cells and recomputes the totals, and the key is
				// marked handled.
				case Keys.Delete:
					//削除
					DeleteMultiSelectedCellsOfGrid(ugd);
					this.UpdataAggregateGrid();
					e.Handled = true;
					break;

				// Ctrl+B, Ctrl+W and Ctrl+X take no action here.
				case Keys.Control | Keys.B:
					break;

				case Keys.Control | Keys.W:
					break;

				case Keys.Control | Keys.X:
					break;

				default:
					break;
				}
			}
			catch (Exception ex)
			{
				LoggerWrap.Error(ex.Message, ex.StackTrace);
			}
		}
		/// <summary>
		/// Moves ugdRight's active cell to the next cell in the configured direction, within rows 0
		/// to Count-1 and the visible input columns, then leaves edit mode.
		/// </summary>
		private void _MoveCursor()
		{
			UltraGrid ugd = ugdRight;

			//行制御
			int rowStart = 0;
			int rowEnd = ugd.Rows.Count - 1;

			//列制御
			int colStart = 0;
			UltraGridColumn[] atColums = this.GetColumnsCollectionArray(ugd.DisplayLayout.Bands[0].Columns);
			// Candidate columns have a label position and a key not starting with HEAD_.
			UltraGridColumn[] visibatebleColums = atColums.Where(q => q.RowLayoutColumnInfo.LabelPosition != LabelPosition.None && !q.Key.StartsWith("HEAD_")).ToArray();
			int colEnd = visibatebleColums.Count() - 1;
			// Trailing hidden columns are trimmed from colEnd; the loop stops at index 1, so index
			// 0 is never tested. Six candidates whose last two are hidden give colEnd 3.
			for (int i = colEnd; i > 0; i--)
			{
				if (visibatebleColums[i].Hidden == false)
				{
					break;
				}
				colEnd--;
			}

			//移動方向
			int cursorMode = this._CurrentSettingValues.CursorMove;

			//	次セルの取得
			ugd.ActiveCell = base.GetNextMoveCell(ugd, rowStart, rowEnd, colStart, colEnd, cursorMode);

			// When GetNextMoveCell returns no cell a Tab move is performed instead; edit mode is
			// exited in both cases.
			if (ugd.ActiveCell == null)
			{
				ugd.PerformAction(UltraGridAction.NextCellByTab, false, false);
			}
			ugd.PerformAction(UltraGridAction.ExitEditMode, false, false);
		}

		/// <summary>
		/// セルをアクティベートしたらソフトキーをセットする
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		protected override void ugdRight_AfterCellActivate(object sender, EventArgs e)
		{
			try
			{
				UltraGrid ugd = (UltraGrid)sender;
				if (ugd.ActiveCell != null)
				{
					// The soft keyboard follows each newly active cell; the base handler runs
					// afterwards even if sending fails.
					SendSoftKeybordParams(ugd);
				}
			}
			catch (Exception ex)
			{
				LoggerWrap.Warning(ex.Message, ex.StackTrace);
			}

			base.ugdRight_AfterCellActivate(sender, e);
		}

		/// <summary>
		/// ソフトキーボードにパラメタを送信
		/// </summary>
		/// <param name="grid"></param>
		private void SendSoftKeybordParams(UltraGrid grid)
		{
			//テスト名の送信
			if (this._softKeyWindow != null)
			{
				// Nothing is sent unless the soft keyboard window exists and
				// SetInitialCellPosition accepts the active cell for HYOKA_ columns.
				if (!SetInitialCellPosition(grid, "HYOKA_"))
				{
					return;
				}

				// The student name comes from the cached student list matched on the settings'
				// JidoCd; with no match no name is sent.
				int jidoCd = this._CurrentSettingValues.JidoCd;

				//児童番号の取得
				JidoData jd = GetCacheOfJidoData.Where(q => q.JIDO_CD == jidoCd).FirstOrDefault();
				if (jd != null)
				{
					_softKeyWindow.SetJidoName(jd.JIDO_NAME_BANGO);
				}

				//初期化
				string kantenName = "";

				//先頭部分に"HYOKA_"が含まれていたら対象である
				if (grid.ActiveCell.Column.Key.StartsWith("HYOKA_"))
				{
					// A key such as HYOKA_3 splits into HYOKA and 3, giving custom item code 3 and
					// that item's CUSTOM_TYPE_NAME. Keys with another number of parts, or an
					// unknown code, send an empty name, and a non-numeric suffix makes int.Parse
					// throw.
					string[] valKomokuCd = grid.ActiveCell.Column.Key.Split('_');
					//String("HYOKA_"+1)
					if (valKomokuCd.Count() == 2)
					{
						//項目CDの取得（"HYOKA_"+ "1"の取り出し)
						int hyokaCd = int.Parse(valKomokuCd[1]);
						UserCustomKomokuData d = this._kodoTypeData.FirstOrDefault(q => q.CUSTOM_TYPE_CD == hyokaCd);
						if (d != null)
						{
							kantenName = d.CUSTOM_TYPE_NAME;
						}
					}
				}
				else if (grid.ActiveCell.Column.Key.StartsWith("KANITAI_HANTEI"))
				{
					kantenName = "単元総合";
				}

				//項目名の送信
				_softKeyWindow.SetKantenName(kantenName);
			}
		}
		protected override void OnSoftKeyScoreSetRequest(bool value, int score)
		{
			// Routed through OnSoftKeyEvent so the row and term checks apply before the score is
			// set.
			OnSoftKeyEvent("OnSoftKeyScoreSetRequest", value: value, score: score);
			this.UpdataAggregateGrid();
        }

		#region ソフトキーボードのEvent
		private void ugdRight_AfterCellUpdate(object sender, CellEventArgs e)
		{
			// A change to any non-HEAD_ cell whose text differs from its original value marks the
			// screen as edited, which drives the save prompts.
			if (!e.Cell.Column.Key.StartsWith("HEAD_") && e.Cell.Value.ToString() != e.Cell.OriginalValue.ToString())
			{
				IsEdit = true;
			}
		}

		private void ugdRight_BeforeCellActivate(object sender, CancelableCellEventArgs e)
		{
			if (e.Cell.Column.Key.StartsWith("HYOKA_"))
			{
				// HYOKA_n maps to the header column HEAD_HYOKA_n, which is highlighted together
				// with the cell's own column header.
				string[] valKomokuCd = e.Cell.Column.Key.Split('_');
				string headerKey = "";
				int rowindex = e.Cell.Row.Index;

				if (valKomokuCd.Count() == 2)
				{
					headerKey = "HEAD_HYOKA_" + valKomokuCd[1];
				}

				e.Cell.Column.Band.Columns[headerKey].Header.Appearance.BackColor = Constants.INPUT_SENTAKU_BACKCOLOR;
				e.Cell.Column.Header.Appearance.BackColor = Constants.INPUT_SENTAKU_BACKCOLOR;

				// The left-grid row with the same index gets its number and name cells
				// highlighted, so both grids must hold their rows in the same order.
				this.ugdLeft.Rows[rowindex].Cells["SYUSSEKI_BANGO"].Appearance.BackColor = Constants.INPUT_SENTAKU_BACKCOLOR;
				this.ugdLeft.Rows[rowindex].Cells["JIDO_NAME"].Appearance.BackColor = Constants.INPUT_SENTAKU_BACKCOLOR;
			}
			// The left grid's selection is cleared on every activation, whatever the column.
			ugdLeft.Selected.Cells.Clear();

		}

		private void ugdRight_BeforeCellDeactivate(object sender, System.ComponentModel.CancelEventArgs e)
		{
			//ハイライト戻し処理
			string activeColumnKey = this.ugdRight.ActiveCell.Column.Key;
			//先頭部分に"HYOKA_"が含まれていたら対象である
			if (activeColumnKey.StartsWith("HYOKA_"))
			{
				// Undoes BeforeCellActivate's highlight for the cell being left, using the same
				// HEAD_HYOKA_n and row-index lookup.
				string[] valKomokuCd = activeColumnKey.Split('_');
				string headerKey = "";
				int rowindex = this.ugdRight.ActiveCell.Row.Index;

				if (valKomokuCd.Count() == 2)
				{
					headerKey = "HEAD_HYOKA_" + valKomokuCd[1];
				}

				//項目名ヘッダーの色戻す
				this.ugdRight.DisplayLayout.Bands[0].Columns[headerKey].Header.Appearance.ResetBackColor();
				//列ヘッダーの色戻す
				this.ugdRight.ActiveCell.Column.Header.Appearance.ResetBackColor();

				//左側の色をリセット
				this.ugdLeft.Rows[rowindex].Cells["SYUSSEKI_BANGO"].Appearance.ResetBackColor();
				this.ugdLeft.Rows[rowindex].Cells["JIDO_NAME"].Appearance.ResetBackColor();
			}
		}

		/// <summary>
		/// Shared entry for the soft keyboard overrides: it applies the CheckIsOfYouroku and
		/// term-lock checks once and then dispatches by event name; an unknown name only refreshes
		/// the totals.
		/// </summary>
		private void OnSoftKeyEvent(string eventName, bool? value = null, int? score = null)
		{
			var ug = this.ugdRight;
			if (ug == null)
			{
				return;
			}

			if (this.CheckIsOfYouroku(this.ugdRight, true))
				return;

			if (this.ugdRight.ActiveRow != null)
			{
				string gakki_cd = this.ugdRight.ActiveRow.Cells["GAKKI_CD"].Text;
				if (CheckIsDataLockOfGakki(int.Parse(gakki_cd), true) == true)
					return;
			}

			switch (eventName)
			{
			case "OnSoftKeyMaxScoreSetRequest":
				this.SoftKeyMaxScoreSetRequest(true);
				break;

			case "OnSoftKeyScoreClearRequest":
				this.OnSoftKeyScoreClearRequest(true);
				break;

			case "OnSoftKeyScoreSetRequest":
				// Both value and score must be supplied for this name, since their Value
				// properties are read.
				this.OnSoftKeyScoreSetRequest(true, value.Value, score.Value);
				break;

			default:
				break;
			}

			this.UpdataAggregateGrid();
		}

		/// <summary>
		/// Converts the score to text and pastes it only when the active cell is a HYOKA column
		/// that accepts that text. A score of 2 is passed to the paste as "2", while 5 in a HYOKA_
		/// column shows the error and nothing is pasted.
		/// </summary>
		private void OnSoftKeyScoreSetRequest(bool moveCursor, bool value, int score)
		{
			try
			{
				//活性化しているセルなしならば抜ける
				var ug = this.ugdRight;
				// With no active row or cell the user is asked to pick an input cell.
				if (ug.ActiveRow == null || ug.ActiveCell == null)
				{
					this.ShowNotifyErrorMessage("入力欄を選択してください");
					return;
				}

				if (this._IsEffectiveGridActiveValue(ug.ActiveCell, score.ToString(), true))
				{
					//1.貼り付ける
					this.PastMultiSelectedCellsOfGrid(ug, score.ToString());
					if (moveCursor)
					{
						this._MoveCursor();
					}
					//2．集計値の更新
					this.UpdataAggregateGrid();
				}
			}
			catch (Exception ex)
			{
				LoggerWrap.Error(ex.Message, ex.StackTrace);
				throw;
			}
		}

		/// <summary>
		/// 最高点に設定されたのでセルを移動する
		/// </summary>
		protected override void OnSoftKeyMaxScoreSetRequest()
		{
			OnSoftKeyEvent("OnSoftKeyMaxScoreSetRequest");
			this.UpdataAggregateGrid();
		}

		/// <summary>
		/// 最大値をコントロールに通知
		/// </summary>	
		private void SoftKeyMaxScoreSetRequest(bool moveCursor)
		{
			try
			{
				var ug = this.ugdRight;
				// Requires a visible, editable active cell; then A is pasted into the selection
				// and the screen is marked edited.
				if (!_ValidGridFillSoftKeybord(ug))
				{
					return;
				}

				string score = "A";

				//貼り付けるよ
				this.PastMultiSelectedCellsOfGrid(ug, score);
				if (moveCursor)
				{
					this._MoveCursor();
				}

				IsEdit = true;

				UpdataAggregateGrid();
			}
			catch (Exception ex)
			{
				LoggerWrap.Error(ex.Message, ex.StackTrace);
				throw;
			}
		}

		/// <summary>
		/// 消去ボタンのイベントをコントロールに通知
		/// </summary>
		protected override void OnSoftKeyScoreClearRequest()
		{
			OnSoftKeyEvent("OnSoftKeyScoreClearRequest");
			this.UpdataAggregateGrid();
        }
		/// <summary>
		/// 消去ボタンのイベントをコントロールに通知
		/// </summary>
		/// <param name="moveCursor"></param>
		private void OnSoftKeyScoreClearRequest(bool moveCursor)
		{
			try
			{
				var ug = this.ugdRight;

				// Clearing pastes an empty string over the selection, then moves the cursor and
				// marks the screen edited.
				if (!_ValidGridFillSoftKeybord(ug))
				{
					return;
				}

				//貼り付けるよ
				this.PastMultiSelectedCellsOfGrid(ug, "");
				if (moveCursor)
                {
                    this._MoveCursor();
                }

                IsEdit = true;

				this.UpdataAggregateGrid();
			}
			catch (Exception ex)
			{
				LoggerWrap.Error(ex.Message, ex.StackTrace);
				throw;
			}
		}

		/// <summary>
		/// 欠席フラグをコントロールに通知
		/// </summary>
		/// <param name="enable"></param>
		protected override void OnSoftKeyAbsenteeSetRequest(bool enable)
		{
			//使用不可の場合はメッセージを表示
			this.ShowNotifyErrorMessage("入力できないボタンです");
		}

		/// <summary>
		/// 評価をコントロールに通知
		/// </summary>
		/// <param name="grade"></param>
		protected override void OnSoftKeyGradeSetRequest(string grade)
		{
			//活性化しているセルなしならば抜ける
			var ug = this.ugdRight;
			// Checks run in order: grid present, CheckIsOfYouroku, an active cell in an editable
			// column, then the term lock; only then is the private overload called for a single
			// cell.
			if (ug == null)
			{
				return;
			}

			// SHIDO_KIRKUの場合の判定
			if (this.CheckIsOfYouroku(this.ugdRight, true))
				return;

			if (ug.ActiveRow == null || ug.ActiveCell == null || ug.Rows.Band.Columns[ug.ActiveCell.Column.Key].CellActivation != Activation.AllowEdit)
			{
				this.ShowNotifyErrorMessage("入力欄を選択してください");
				return;
			}

			string gakki_cd = ug.ActiveRow.Cells["GAKKI_CD"].Text;
			if (CheckIsDataLockOfGakki(int.Parse(gakki_cd), true) == true)
				return;

			this.OnSoftKeyGradeSetRequest(grade, true);
			this.UpdataAggregateGrid();
		}

		/// <summary>
		/// 評価をコントロールに通知
		/// </summary>
		/// <param name="grade"></param>
		/// <param name="singleCell"></param>
		private void OnSoftKeyGradeSetRequest(string grade, bool singleCell)
		{
			try
			{
				//活性化しているセルなしならば抜ける
				var ug = this.ugdRight;

				// SHIDO_KIRKUの場合の判定
				if (this.CheckIsOfYouroku(this.ugdRight, true))
					return;

				if (ug == null || ug.ActiveCell == null || ug.Rows.Band.Columns[ug.ActiveCell.Column.Key].CellActivation != Activation.AllowEdit)
				{
					return;
				}

				// D and E act on the whole active row through _PutDataFromEmpty and
				// _PutDataToEmpty rather than on the selection, then leave edit mode; other grades
				// are converted and pasted into the selection.
				if (grade == "D" || grade == "E")
				{
					if (grade == "D")
					{
						//　成績D相当項目設定：現在の値が空の場合のみ'B'セットする
						this._PutDataFromEmpty("B");
					}
					else if (grade == "E")
					{

						//　成績E相当項目設定：全項目'B'をクリアする
						this._PutDataToEmpty();
					}

					ug.PerformAction(UltraGridAction.ExitEditMode, false, false);
				}
				else
				{
					// _ConvertValueOfSoftKeybord returns null for an unknown grade, and that null
					// is passed to the paste unchanged.
					this.PastMultiSelectedCellsOfGrid(ug, this._ConvertValueOfSoftKeybord(ug, grade));
					if (singleCell)
					{
						this._MoveCursor();
                        // The multi-cell flag is cleared after a single-cell entry so
                        // AfterExitEditMode does not copy the value again.
                        this._isCellSelectMulti = false;
                    }
				}

				IsEdit = true;

				this.UpdataAggregateGrid();
			}
			catch (Exception ex)
			{
				LoggerWrap.Error(ex.Message, ex.StackTrace);
				throw;
			}
		}

		/// <summary>
		/// 横方向罫線をコントロールに通知
		/// </summary>
		/// <param name="mode"></param>
		protected override void OnSoftKeyCursorSetRequest(CURSOR_MOVE mode)
		{
			try
			{
				//使用不可の場合はメッセージを表示
				this.ShowNotifyErrorMessage("利用できないボタンです");
			}
			catch (Exception ex)
			{
				LoggerWrap.Error(ex.Message, ex.StackTrace);
				throw;
			}
		}

		/// <summary>
		/// ソフトキーの値変換
		/// </summary>
		/// <param name="grid"></param>
		/// <param name="value"></param>
		/// <returns></returns>
		private string _ConvertValueOfSoftKeybord(UltraGrid grid, string value)
		{
			// Letters go into HYOKA_ columns and digits elsewhere: "3" on a HYOKA_2 cell gives A,
			// while "a" on another column gives 3; anything else returns null. The active cell
			// must not be null, since its key is read before the try.
			bool usedHyoka = grid.ActiveCell.Column.Key.Contains("HYOKA_");

			string res;

			try
			{
				res = null;
				switch (value)
				{
				case "a":
				case "A":
				case "3":
					if (!usedHyoka)
						res = "3";
					else
						res = "A";
					break;

				case "b":
				case "B":
				case "2":
					if (usedHyoka)
						res = "B";
					else
						res = "2";
					break;

				case "c":
				case "C":
				case "1":
					if (usedHyoka)
						res = "C";
					else
						res = "1";
					break;

				default:
					break;
				}
			}
			catch (Exception ex)
			{
				LoggerWrap.Error(ex.Message, ex.StackTrace);
				throw;
			}

			return res;
		}

		/// <summary>
		/// ソフトキーボードで入力可能なセルが選択されているか確認する
		/// </summary>
		/// <param name="grid"></param>
		/// <returns></returns>
		private bool _ValidGridFillSoftKeybord(UltraGrid grid)
		{
			if (grid == null)
			{
				return false;
			}

			// A cell qualifies only when it is active, its column is visible and the band's column
			// is AllowEdit; otherwise the user is asked to pick an input cell.
			if (grid.ActiveRow == null || grid.ActiveCell == null || grid.ActiveCell.Column.Hidden == true || grid.Rows.Band.Columns[grid.ActiveCell.Column.Key].CellActivation != Activation.AllowEdit)
			{
				this.ShowNotifyErrorMessage("入力欄を選択してください");
				return false;
			}

			return true;
		}
		#endregion ソフトキーボードのEvent
		#endregion Grid

		#region Print

		/// <summary>
		/// 印刷用プレビュー
		/// </summary>
		/// <param name="PageSettings"></param>
		/// <param name="IsReduce">圧縮印刷</param>
		/// <param name="isPrevirw"></param>
		/// <param name="JidoAll">0:全児童/1:選択中の児童/それ以外:出席番号の範囲</param>
		/// <param name="from"></param>
		/// <param name="to"></param>
		private GrapeCity.ActiveReports.Document.SectionDocument PreviewPrint(System.Drawing.Printing.PageSettings PageSettings, bool IsReduce, bool isPrevirw, int JidoAll, int from, int to)
        {
			// Builds a report document from the print table. JidoAll 0 keeps every row, 1 keeps
			// rows whose JIDO_CD equals the current JidoCd, and any other value keeps an
			// attendance-number range.
			FrmProgress frmProgress = null;
			GrapeCity.ActiveReports.Document.SectionDocument docReturn = null;

			try
            {
				frmProgress = new FrmProgress();
				frmProgress.Show();
				frmProgress.Refresh();

				// Change parameter
				DataTable dt = null;
				//全児童以外では渡し方変更
				if (JidoAll == 0)
				{
					dt = this._dtKodoGridDataForPrint;
				}
				else if (JidoAll == 1)
				{
					// The range is inclusive: from 5 and to 10 keep rows with JIDO_SYUSSEKI_BANGO
					// 5 through 10.
					dt = this.DataRowsToDataTable(this._dtKodoGridDataForPrint, this._dtKodoGridDataForPrint.Select(string.Format("JIDO_CD = {0}", this._CurrentSettingValues.JidoCd)));
				}
				else
				{
					//出席番号取得
					dt = this.DataRowsToDataTable(this._dtKodoGridDataForPrint, this._dtKodoGridDataForPrint.Select(string.Format("JIDO_SYUSSEKI_BANGO >= {0} AND JIDO_SYUSSEKI_BANGO <= {1}", from, to)));
				}

				// Print
				RptHyokaKodoItiran rptSect = new RptHyokaKodoItiran();
                rptSect.IsYouroku = true;
                rptSect.PageType = PAGE_INPUT_TYPE.SHIDOU_YOUROKU;
				rptSect.TitleName = "行動の記録";

                // Header totals are counted from the screen table _dtKodoGridData, while the
                // report rows come from the print table.
                List<int[]> ztotalCount = this.HyokaKodoYourokuLogic.GetTotalCountEachOfKanten(this._dtKodoGridData);

				rptSect.MakeHeaderDetailObject(this._kodoTypeData, ztotalCount, _CurrentSettingValues, this._quatetoCache);
				rptSect.DataSource = dt;

				// Supplied page settings are applied first; the fixed top and bottom margins below
				// then replace those two values.
				if (PageSettings != null)
				{
					base.SetPageSettings(rptSect, PageSettings);
				}

				//印刷位置調整
				rptSect.PageSettings.Margins.Top = 0.5F;	//(inch) = 約13mm
				rptSect.PageSettings.Margins.Bottom = 0.25F;//(inch) = 約6mm

				if (IsReduce)
				{
					base.SetIsReduce(rptSect);
				}

				// Reduced printing is applied before the run so the generated document already
				// uses it.
				rptSect.Run();

				docReturn = rptSect.Document;
			}
			catch (ApplicationException ex)
			{
				// Failures are only logged and the method returns null; the progress form is
				// closed and disposed in every case.
				LoggerWrap.Error(ex.Message, ex.StackTrace);
			}
			catch (Exception ex)
			{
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
			return docReturn;
		}
		private DataTable DataRowsToDataTable(DataTable srcDt, DataRow[] rows)
		{
			// Clone copies only the schema; each filtered row is then imported as a copy, so the
			// result holds its own rows apart from the print table.
			DataTable retDt = srcDt.Clone();
			retDt.NewRow();
			foreach (DataRow row in rows)
			{
				retDt.ImportRow(row);
			}
			return retDt;
		}
		/// <summary>
		/// 印刷用のオブジェクトの作成とペーパーサイズの設定のデリゲート
		/// </summary>
		/// <param name="pageSettings"></param>
		/// <returns></returns>
		private GrapeCity.ActiveReports.Document.SectionDocument ReportPrintRequest(System.Drawing.Printing.PageSettings pageSettings, bool isPreview, bool isReduce, int JidoAll, int from, int to)
		{
			GrapeCity.ActiveReports.Document.SectionDocument docReturn;
			// Called back by the print form for each request; preview requests also hand the
			// document to the base preview viewer.
			docReturn = this.PreviewPrint(pageSettings, isReduce, isPreview, JidoAll, from, to);
			if (isPreview == true)
			{
				base.CreatePreviewViewerDocument(docReturn);
			}
			return docReturn;
		}

		/// <summary>
		/// 印刷を行う
		/// </summary>
		private void Printout()
		{
			// The form opens with a first document built with default page settings for the
			// current student only (JidoAll 1); later requests from the form arrive through
			// ReportPrintRequest with the form's parameters.
			base.GetPreview();

            //印刷
			this._CurrentSettingValues.PrintTestInfo = this.GetClassName + "／" + this.GetGakkiName + "／";

            // The print form is shown modally and disposed once it closes.
            var insPrintForm = new FrmPrintPage();
            insPrintForm.QuatetoCache = this._quatetoCache;
            this.PrintCustomInfo.PdfSaveName = this.TitleName;
            insPrintForm.PrintCustomInfo = this.PrintCustomInfo;
            insPrintForm.PreviewCloseMode = false;
            insPrintForm.ListMode = false;
            insPrintForm.ARDocument = this.PreviewPrint(null, false, false, 1, 0, 0);
            insPrintForm.ReportPrintRequest += new ReportPrint(this.ReportPrintRequest);
            insPrintForm.MyPrintDialog = this._PrintDialog;
            insPrintForm.ShowDialog(this);
            insPrintForm.Dispose();
            insPrintForm = null;
		}

		#endregion Print

		/// <summary>
		/// 画面遷移後の制御など 
		/// </summary>
		public override void AfterSubControllFilter()
		{
			//ナビゲーションの生成
			base.RedirectSettingPage(this._rightNavi, true, false, false);
		}

		/// <summary>
		/// エディットモード終了後の処理
		/// ※現状はエディットモード終了後にセルに入力されるので、
		/// エディットモードのない貼り付けの処理は廃止する
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		protected void ugdRight_AfterExitEditMode(object sender, System.EventArgs e)
		{
			// Runs only after ugd_KeyPress flagged a multi-cell entry. Each collected cell with a
			// label and an editable column gets the active cell's value when that text is valid
			// for its column, otherwise it is set to null; the list and the flag are then reset.
			if (_isCellSelectMulti)
			{
				UltraGrid grid = (UltraGrid)sender;
				foreach (UltraGridCell ugc in selectedCells)
				{
					if (ugc.Column.RowLayoutColumnInfo.LabelPosition != LabelPosition.None
							&& ugc.Column.CellActivation == Activation.AllowEdit)
					{
						// The target cell is fetched again from the grid by row and column index
						// before it is set.
						UltraGridCell refreshCell = grid.Rows[ugc.Row.Index].Cells[ugc.Column.Index];
						//貼り付けるよ
						if (_IsEffectiveGridActiveValue(ugc, grid.ActiveCell.Text, false))
						{
							refreshCell.SetValue(grid.ActiveCell.Value, true);
							base.ChangeFontColorOfABC(refreshCell);
						}
						else
						{
							refreshCell.SetValue(null, true);
						}
					}
				}

				//消去
				selectedCells = new List<UltraGridCell>();
				_isCellSelectMulti = false;
			}
		}

		#region GridContextMenuStripイベント

		protected override void ContexMenuOfGrid_ItemClicked(object sender, ToolStripItemClickedEventArgs e)
		{
			try
			{
				// Acts on ActiveGrid only when one is set; totals are recomputed after any item,
				// and the menu is hidden even when an action fails.
				if (this.ActiveGrid != null)
				{
					UltraGrid grid = this.ActiveGrid;
					switch (e.ClickedItem.Name)
					{
						case "copy":		// Copy
							this.CopyMultiSelectedCellsOfGrid(grid);
							break;
						case "past":		// Past
							this.PastMultiSelectedCellsOfGrid(grid, null);
							break;
						case "del":			// Delete
							this.DeleteMultiSelectedCellsOfGrid(grid);
							break;
						default:
							break;
					}

					this.UpdataAggregateGrid();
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

		#endregion

		/// <summary>
		/// ペーストの処理
		/// </summary>
		/// <param name="grid"></param>
		/// <param name="row"></param>
		/// <param name="column"></param>
		/// <param name="value"></param>
		protected override void SetCellPastData(UltraGrid grid, int row, UltraGridColumn column, string value)
		{
			// Called for each target cell of a paste. Rows past the end, non-editable cells and
			// the NENDO column are skipped; the value is converted to its registration code and
			// kept only if _IsEffectiveGridActiveValue accepts it, otherwise the cell is set to
			// null.
			string colunName = column.Key;

			//有効データがない場合には処理しない
			if (grid.Rows.Count <= row)
			{
				return;
			}

			UltraGridCell cell = grid.Rows[row].Cells[colunName];
			if (cell.Activation != Activation.AllowEdit)
			{
				return;
			}

			//年度のパースはありえない
			if (colunName.Equals("NENDO"))
			{
				return;
			}

			//登録用コードに変換する
			value = this.ConvertValueTo123OrABC(value, DISP_KIGO_TYPE.NUMERIC_123);

			//関係無い名称だと消されるのでその対策必要・中身が空だったら処理しない
			if (this._IsEffectiveGridActiveValue(cell, value, false))
			{
				if (value == string.Empty)
				{
					value = null;
				}
			}
			else
			{
				value = null;
			}

			//セット
			cell.SetValue(value, true);
		}

		protected override List<UltraGridColumn> GetColmunsFilterSelectedCell(List<UltraGridColumn> colms)
		{
			// Limits multi-cell operations to visible, editable HYOKA_ columns.
			return colms.Where(q => !q.Hidden && q.Key.StartsWith("HYOKA_") && q.CellActivation != Activation.NoEdit).ToList();
		}

		/// <summary>
		/// 文字色を変更する
		/// </summary>
		/// <param name="grid">対象グリッド</param>
		protected override void ReChangeFontColorOfABC(UltraGrid grid)
		{
			try
			{
				// Recolours every HYOKA cell in all rows, skipping header columns; errors are
				// logged only.
				for (int i = 0; i < grid.Rows.Count(); i++)
				{
					UltraGridRow row = grid.Rows[i];

					foreach (UltraGridCell cell in row.Cells)
					{
						if (!cell.Column.Key.StartsWith("HEAD") && cell.Column.Key.Contains("HYOKA"))
						{
							base.ChangeFontColorOfABC(cell);
						}
					}
				}
			}
			catch (Exception ex)
			{
				LoggerWrap.Warning(ex.Message, ex.StackTrace);
			}
		}
		#endregion event

		#region designer

		/// <summary>
		/// 使用中のリソースをすべてクリーンアップします。
		/// </summary>
		/// <param name="disposing">マネージ リソースが破棄される場合 true、破棄されない場合は false です。</param>
		protected override void Dispose(bool disposing)
		{
			// Designer components are disposed only on an explicit dispose, before the base class
			// releases its own resources.
			if (disposing && (components != null))
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		/// <summary>
		/// デザイナー サポートに必要なメソッドです。
		/// </summary>
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
		}

		#endregion designer
	}
}
