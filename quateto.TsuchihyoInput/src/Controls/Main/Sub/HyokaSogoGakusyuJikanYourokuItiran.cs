/*
 * Shows a class's students in a left grid and, beside it, a right grid of free-text record cells
 * for each enabled custom item, then saves, prints and exports those cells. Loading runs in a
 * fixed order: InitializeControl reads the setting XML path and the report config,
 * InitializeLoadData builds the custom item list and length rules, SetupGrid builds both grids'
 * columns, and LoadGridData binds the two DataTables. The fields _customConfigXML, _customTypeData
 * and _validateData are shared by column setup, validation, printing and export, so they must be
 * loaded before those steps run. Only right-grid columns whose key ends in "_99" (or starts with
 * "HEAD") stay editable. An edit sets IsEdit, and SaveData writes _dtSogoGakusyuJikan inside a
 * TransactionScope and then refreshes the cached data. Left and right navigation events decide
 * which step runs: reload, save, print, Excel or C4th export, text replace, sample-sentence
 * insertion, or copying term text into the record cells.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Transactions;
using System.Windows.Forms;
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
using zaltaZo.Common.Extensions;
using zaltaZo.Common.Utils;
using zaltaZo.Data.Constants;
using zaltaZo.Data.Entities;
using zaltaZo.Data.Enums;
using zaltaZo.Data.Models;
using zaltaZo.TsuchihyoInput.Logics;
using Infragistics.Win.UltraWinGrid;
using Infragistics.Win.UltraWinGrid.ExcelExport;
using Infragistics.Documents.Excel;
using GrapeCity.ActiveReports.Document;
using System.Xml.Linq;
using Visibility = System.Windows.Visibility;

namespace quateto.TsuchihyoInput.Controls.Main.Sub
{
		/// <summary>
		/// 総合的な学習の時間の記録要録一覧
		/// </summary>
		public class HyokaSogoGakusyuJikanYourokuItiran : HyokaGakusyuBaseForExcelOutput
		{
		#region 定数

		/// <summary>
		/// コントロールのタイトル名
		/// </summary>
		private const string ___TITLE = "総合的な学習の時間の記録(要録一覧)";

		/// <summary>
		/// 置換対象がない場合のメッセージ
		/// </summary>
		private const string NOT_REPLACE_MESSAGE = "置換対象がありませんでした。";

		/// <summary>
		/// 置換が行われた場合のメッセージ
		/// </summary>
		private const string REPLACE_COUNT_MESSAGE = "{0}件の置換を行いました。";

		/// <summary>
		/// テスト区分
		/// </summary>
		private const int ___TEST_OTHER_CD = 1;

		/// <summary>
		/// カラム名のインデックス区切り文字
		/// </summary>
		private const char ___INDEX_DELIMITER = '_';

		/// <summary>
		/// 左側グリッドコントロール幅
		/// </summary>
		private const int ___LEFT_GRID_WIDTH = 152;

		/// <summary>
		/// グリッド左サイドの余白
		/// </summary>
		private const int ___GRID_LEFT_POSITION = 4;

		/// <summary>
		/// グリッド上サイドの余白
		/// </summary>
		private const int ___GRID_TOP_POSITION = 0;

		/// <summary>
		/// 左と右のグリッド間の余白(調整値)
		/// </summary>
		private const int ___LEFT_RIGHT_SPACE_OFFSET = -2;

		/// <summary>
		/// 右グリッド右サイドの余白
		/// </summary>
		private const int ___RIGHT_SPACE_OFFSET = 4;

		/// <summary>
		/// グリッド下部サイドの余白
		/// </summary>
		private const int ___BOTTOM_SPACE_OFFSET = 1;

		/// <summary>
		/// 達成度テスト種別CD
		/// </summary>
		private const int ___TASSEI_TEST_TYPE = 22;

		/// <summary>
		/// 入力文字制限の最大値
		/// </summary>
		private const int ___INPUT_MAX_LENGTH = 250;

		#endregion

		#region フィールド

		/// <summary>
		/// 右ナビ
		/// </summary>
		private RightNaviHyoka _rightNavi = null;

		/// <summary>
		/// カスタム設定XML
		/// </summary>
		private XElement _customConfigXML;

		/// <summary>
		/// 評価観点カスタム項目データ
		/// </summary>
		private List<UserCustomKomokuData> _customTypeData;

		/// <summary>
		/// 総合的な学習の時間データ
		/// </summary>
		private List<JidoSidoTuutiData> _jidoSidoTuutiData;

		/// <summary>
		/// 自動データ
		/// </summary>
		private DataTable _dtJidoData;

		/// <summary>
		/// 入力範囲のバリデート
		/// </summary>
		private List<ValidateData> _validateData;

		/// <summary>
		/// XMLのパス
		/// </summary>
		private string _xmlPath;

		/// <summary>
		/// 設定XML
		/// </summary>
		private XElement _xelmSettei;

		/// <summary>
		/// 必要なデザイナー変数です。
		/// </summary>
		private System.ComponentModel.IContainer components;

		/// <summary>
		/// 総合的な学習の時間ビジネスロジック
		/// </summary>
		private HyokaSogoGakusyuJikanYourokuItiranLogic HyokaSogoGakusyuJikanYourokuItiranLogic =
			new HyokaSogoGakusyuJikanYourokuItiranLogic(BLCLSID.HyokaSogoGakusyuJikanYourokuItiranLogic);

		/// <summary>
		/// 総合的な学習の時間型設定ビジネスロジック
		/// </summary>
		private SetteiSogoGakusyuJikanTypeLogic SetteiSogoGakusyuJikanTypeLogic =
			new SetteiSogoGakusyuJikanTypeLogic(BLCLSID.SetteiSogoGakusyuJikanTypeLogic);

		#endregion

		#region プロパティ

		/// <summary>
		/// 総合的な学習の時間データ
		/// </summary>
		private DataTable _dtSogoGakusyuJikan { get; set; }

		/// <summary>
		/// 印刷用総合的な学習の時間データ
		/// </summary>
		private DataTable _dtSogoGakusyuJikanForPrint { get; set; }
		#endregion

		#region コンストラクタ

		/// <summary>
		/// コンストラクタ
		/// </summary>
		public HyokaSogoGakusyuJikanYourokuItiran(LeftNavi uctlLeftNavi,
			 RightNaviHyoka uctlRightNavi)
		{
			// Designer setup runs before any navigation reference or event handler is assigned
			// below.
			InitializeComponent();

			// 画面独自の設定・初期化  ===========================
			// 全部読み込みの方式を指定
			_useCacheModeType = CACHE_MODE_TYPE.TSUCHIHYO;

			// With this flag false, InitializeLeftNavi and the body of OnLeftNaviChanged run; both
			// skip their work when it is true.
			IsUnderDevelopmentFunc = false;

			// TitleName feeds UpdateTitle in InitializeControl and OnLeftNaviChanged, and Printout
			// also uses it as the PDF save name.
			this.TitleName = "総合的な学習の時間の記録（要録一覧）";

			// Both navigation references are read by every initializer and by most handlers below;
			// the parameterless constructor assigns neither.
			_leftNavi = uctlLeftNavi;
			_rightNavi = uctlRightNavi;

			// The same code, as the string "505", is passed to GetYourokuReportSettingXML in
			// InitializeControl.
			_rightNavi.subPageCode = 505;

			// コピー/貼り付けの複数行対応をON
			SetIsUsePastMultiLineMode(true);

			// 右クリック時のメニューを作成
			GridContextMenuStrip = new ContextMenuStrip();

			// 設定値を初期化
			_PrintDialog = new PrintDialog();

			// イベントを作成
			Resize += new EventHandler(OnResize);
			// The base class raises these three events; OnLeftNaviChanged and OnRightNaviChanged
			// dispatch on the event command carried in NaviEventArgs.
			base.LeftNaviChanged += new EventHandler(OnLeftNaviChanged);
			base.RightNaviChanged += new EventHandler(OnRightNaviChanged);
			base.UpdateData += new EventHandler(OnUpdateData);

			ugdLeft.AfterRowRegionScroll += new RowScrollRegionEventHandler(ugdLeft_AfterRowRegionScroll);
			ugdLeft.AfterCellActivate += new EventHandler(ugdLeft_AfterCellActivate);

			// InitializeRow locks every non-input cell as each row is created, which is what
			// limits editing to the "_99" columns.
			ugdRight.InitializeRow += new InitializeRowEventHandler(ugdRight_InitializeRow);
			// The key handlers are attached only to the right grid, so Enter-to-move,
			// Ctrl+C/Ctrl+V and Delete apply only to the record cells.
			ugdRight.KeyPress += new KeyPressEventHandler(ugd_KeyPress);
			ugdRight.KeyDown += new KeyEventHandler(ugd_KeyDown);
			ugdRight.Enter += new EventHandler(ugdRight_Enter);
			ugdRight.AfterRowRegionScroll += new RowScrollRegionEventHandler(ugdRight_AfterRowRegionScroll);
			ugdRight.AfterCellActivate += new EventHandler(ugdRight_AfterCellActivate);
			// AfterCellUpdate is where IsEdit becomes true; the save prompts in Validate,
			// OnUpdateData and the reload and print commands all depend on it.
			ugdRight.AfterCellUpdate += new CellEventHandler(ugdRight_AfterCellUpdate);
			// CellChange runs the byte-length check as the text changes, so the limit message can
			// appear before the cell is left.
			ugdRight.CellChange += new CellEventHandler(ugdRight_CellChange);
			// The BeforeCellActivate and BeforeCellDeactivate pair sets and then resets the
			// highlight on the matching left-grid cells for the active row.
			ugdRight.BeforeCellActivate += new CancelableCellEventHandler(ugdRight_BeforeCellActivate);
			ugdRight.BeforeCellDeactivate += new System.ComponentModel.CancelEventHandler(ugdRight_BeforeCellDeactivate);
			ugdRight.MouseDown += new MouseEventHandler(DoMouseDown_ContextMenuStrip);
			ugdRight.DoubleClickCell += new DoubleClickCellEventHandler(DoDoubleClickCell_EnterEditMode);
		}

		/// <summary>
		/// コンストラクタ(空コンストラクタ)
		/// </summary>
		public HyokaSogoGakusyuJikanYourokuItiran()
		{
		}

		#endregion

		#region 初期化処理

		/// <summary>
		/// コントロールの初期化
		/// </summary>
		public override void InitializeControl()
		{
			// A failure anywhere in this block is logged and shown, and the fields after the
			// failing step keep their earlier values.
			try
			{
				// XMLファイルのパスを取得する（総合的な学習の時間記録要録一覧）
				_xmlPath = HyokaSogoGakusyuJikanYourokuItiranLogic.GetXMLPathOfYourokuHyokaItemSetting(
					"setting_sogogakusyu_jikantype_youroku.xml");

				// 余白部分非表示
				pnlSubControl.Visible = false;

				// Dockプロパティを更新
				ugdLeft.Dock = ugdRight.Dock = DockStyle.None;

				// 割込みフラグ
				InterruptMode = false;

				// A null IsChecked counts as unchecked, so CursorMove is 1 only when the first
				// radio button is explicitly checked and 2 otherwise; _MoveCursor passes this
				// value to GetNextMoveCell.
				_CurrentSettingValues.CursorMove =
					(_rightNavi.rbtnMoveCursor_1.IsChecked ?? false) ? 1 : 2;
			
				// The same array is passed to MakeTitleInfo here and again on every
				// left-navigation change.
				_TitleInfoItems = new int[] { 1 };

				// 現在の設置値を反映する
				base.SetCurrentSettingValues();

				// 文例の初期値をスクールの文例で初期化する
				_CurrentSettingValues.BunreiUserType = BUNREI_USE_TYPE.GAKUSYU;

				// タイトル更新
				UpdateTitle(TitleName, MakeTitleInfo(_TitleInfoItems));

				// データロックシンボルを更新
				List<DataLockData> _dataLockList = HyokaSogoGakusyuJikanYourokuItiranLogic.GetDataLockList(
					_CurrentSettingValues.DataLock);
				// The lock list comes from the DataLock setting that SetCurrentSettingValues has
				// just loaded, so this must follow that call.
				UpdateDataLockSymbol(_dataLockList);
				// 要録用設定XML取得
				_customConfigXML = HyokaSogoGakusyuJikanYourokuItiranLogic.GetYourokuReportSettingXML(
					"505", _CurrentSettingValues);
			}
			catch (Exception ex)
			{
				// コールスタックにトレースを埋め込みログを書く
				LoggerWrap.Error(ex.Message, ex.StackTrace);
				// The error is only reported; the caller continues with whatever state was set
				// before the failure.
				ShowExceptionMessage(ex);
			}
		}

		/// <summary>
		/// 左ナビの初期化
		/// </summary>
		public override void InitializeLeftNavi()
		{
			// When the flag is set, the left navigation keeps whatever layout it had before.
			if (IsUnderDevelopmentFunc == false)
			{
				// 左ナビ
				_leftNavi.suspendMode = true;
				// The unit list box is hidden and reset, and of the six selector panels below only
				// the class panel stays visible, so the user picks a class and nothing narrower.
				_leftNavi.HideTangenListBox = true;
				_leftNavi.InitTangenListBox();
				_leftNavi.grdGakunen.Visibility = Visibility.Collapsed;
				_leftNavi.grdClass.Visibility = Visibility.Visible;
				_leftNavi.grdKyoka.Visibility = Visibility.Collapsed;
				_leftNavi.grdGakki.Visibility = Visibility.Collapsed;
				_leftNavi.grdTangen.Visibility = Visibility.Collapsed;
				_leftNavi.grdJido.Visibility = Visibility.Collapsed;

				// The visibility changes are made while suspendMode is true; it is switched back
				// to false only after the full set is applied.
				_leftNavi.HasNenkanGakkiListBox(true);
				_leftNavi.suspendMode = false;

				// 前回分に従って学年クラスを設定
				_leftNavi.ResetGakunenOfCurrentClass();
			}
		}

		/// <summary>
		/// 右ナビの初期化
		/// </summary>
		public override void InitializeRightNavi()
		{
			// 右ナビ
			_rightNavi.suspendMode = true;
			// The navigation is reset first, so the visibility settings below start from its
			// defaults rather than from the previous screen.
			_rightNavi.InitializeRightNavi();
			_rightNavi.fncSave.Visibility = Visibility.Visible;
			_rightNavi.fncPrint.Visibility = Visibility.Visible;

			// 割込み時画面用設定
			_rightNavi.fncReturn.Visibility = Visibility.Collapsed;

			_rightNavi.fncInputType.Visibility = Visibility.Visible;
			_rightNavi.fncReadBunrei.Visibility = Visibility.Visible;
			_rightNavi.fncReadCustomBunrei.Visibility = Visibility.Visible;
			_rightNavi.fncAddBunreiAll.Visibility = Visibility.Collapsed;
			_rightNavi.fncAddBunreiSelect.Visibility = Visibility.Collapsed;
			_rightNavi.fncOutputExcel.Visibility = Visibility.Visible;
			_rightNavi.fncOutputC4th.Visibility = Visibility.Visible;
			_rightNavi.fncSetteiKomoku.Visibility = Visibility.Collapsed;
			_rightNavi.fncSettei.Visibility = Visibility.Visible;
			_rightNavi.fncGridControl.Visibility = Visibility.Visible;

			// メイン右ナビ
			_rightNavi.btnCopyData.Visibility = Visibility.Collapsed;
			_rightNavi.btnClearData.Visibility = Visibility.Collapsed;
			_rightNavi.btnFromEmpty.Visibility = Visibility.Visible;
			_rightNavi.btnSmallPastData.Visibility = Visibility.Collapsed;
			_rightNavi.btnReplaceText.Visibility = Visibility.Visible;
			// Points the settings button at the learning-viewpoint settings page.
			_rightNavi.SetSetteiPage = SETTEI_PAGE_CD.GAKUSYU_KANTEN;
			_rightNavi.fncCursor.Visibility = Visibility.Collapsed;
			_rightNavi.fncDispGakkiAll.Visibility = Visibility.Visible;
			_rightNavi.fncCopyGakkiAllToYouroku.Visibility = Visibility.Visible;

			// 戻るボタンの表示制御
			if (InterruptMode == true)
			{
				// When this runs through InitialaizeClassControl, InitializeControl has just set
				// InterruptMode to false, so the return button stays hidden on that path.
				_rightNavi.fncReturn.Visibility = Visibility.Visible;
			}

			// ナビのコンテンツのラベルを変更する
			_rightNavi.rbtnInputType_1.Content = "個人別";
			_rightNavi.rbtnInputType_2.Content = "一覧表";
			// The fourth input-type radio button is checked on every initialization, whatever was
			// selected before.
			_rightNavi.rbtnInputType_4.IsChecked = true;
			_rightNavi.btnCopyData.Content = "コピー";
			_rightNavi.btnClearData.Content = "貼り付け";
			_rightNavi.btnFromEmpty.Content = "元に戻す";

			// suspendMode is cleared only after all labels and visibility flags are set.
			_rightNavi.suspendMode = false;

			// グリッドのコンテキストメニュー作成
			List<ContextMenuItems> contextMenuItems = new List<ContextMenuItems>
			{
				new ContextMenuItems { NAME = "copy", TEXT = "コピー", IS_USE = true },
				new ContextMenuItems { NAME = "past", TEXT = "貼り付け", IS_USE = true },
				new ContextMenuItems { NAME = "del", TEXT = "削除", IS_USE = true }
			};
			// The item names "copy", "past" and "del" must match the cases in
			// ContexMenuOfGrid_ItemClicked, or clicking the item does nothing.
			CreateContexMenuOfGrid(contextMenuItems);
		}

		/// <summary>
		/// 画面の初期化
		/// </summary>
		public override void InitialaizeClassControl()
		{
			try
			{
				// The order matters: InitializeControl sets _xmlPath and _customConfigXML, which
				// later loading steps read, before the two navigation panels are laid out.
				InitializeControl();
				InitializeLeftNavi();
				InitializeRightNavi();
			}
			catch (Exception ex)
			{
				// コールスタックにトレースを埋め込みログを書く
				LoggerWrap.Error(ex.Message, ex.StackTrace);
				// A failure in any of the three steps stops the remaining ones and is reported
				// here.
				ShowExceptionMessage(ex);
			}
		}

		/// <summary>
		/// 割込み画面等から戻るを呼出し用
		/// </summary>
		public override void InitialaizeReturnControl()
		{
			// This calls the base class's left-navigation setup, not the override in this class,
			// so the class-only panel layout is not reapplied on return.
			base.InitializeLeftNavi();
			SetCurrentSettingValues();
			// Settings and custom items are reloaded before SetupGrid, because the right grid's
			// columns come from _customTypeData.
			InitializeLoadData();
			PreLoadData();
			// Columns are rebuilt before LoadData binds rows to them.
			SetupGrid();
			LoadData();
		}

		/// <summary>
		/// 初期データ読み込み処理
		/// </summary>
		protected override void InitializeLoadData()
		{ 
			// 整理簿設定情報読み込み =========================
			// --設定情報読み込み
			try
			{
				// 設定XML読み込み
				_xelmSettei = SetteiSogoGakusyuJikanTypeLogic.GetSettingXML(_xmlPath);

				// 総合的な学習の時間データを取得
				_jidoSidoTuutiData = HyokaSogoGakusyuJikanYourokuItiranLogic.GetJidoSidoTuutiData(
					GetCacheOfSogoGakusyuJikanData, _CurrentSettingValues);

				// 評価観点カスタム項目データを取得
				_customTypeData = SetteiSogoGakusyuJikanTypeLogic.GetCustomTypeDataXML(
					_xelmSettei, SetteiSogoGakusyuJikanTypeLogic.GetDefaultCustomTypeDataTypeList(), _CurrentSettingValues, false);
				// Each rule in _validateData is matched later by a key such as "NAIYO_KANTEN_3" in
				// _IsEffectiveGridActiveValue.
				_validateData = HyokaSogoGakusyuJikanYourokuItiranLogic.GetValidateInputLength(
					_customConfigXML, _customTypeData);
			}
			catch (Exception ex)
			{
				// コールスタックにトレースを埋め込みログを書く
				LoggerWrap.Error(ex.Message, ex.StackTrace);
				// After an error the fields hold their previous values, so the grid may be rebuilt
				// from stale settings.
				ShowExceptionMessage(ex);
			}
		}

		/// <summary>
		/// リロードデータの処理
		/// </summary>
		protected override void PreLoadData()
		{
		}

		/// <summary>
		/// グリッドの初期化
		/// </summary>
		protected void InitializeGridData()
		{
		}

		#endregion

		#region グリッド関係

		/// <summary>
		/// 利用しているグリッド
		/// </summary>
		protected override UltraGrid[] FormGrids
		{
			get
			{
				// A new array is returned on each call, left grid first and right grid second.
				return new UltraGrid[] { ugdLeft, ugdRight };
			}
		}

		/// <summary>
		/// グリッドの初期化
		/// </summary>
		protected override void SetupGrid()
		{
			// The base setup runs first; the rest of this method then clears the bindings and
			// rebuilds the columns.
			base.SetupGrid();

			// グリッドデータ解除
			ugdLeft.DataSource = null;
			// Both grids are unbound before their columns are replaced, so no row is bound to the
			// old column set.
			ugdRight.DataSource = null;

			// フォント サイズを設定する。
			HyokaSogoGakusyuJikanYourokuItiranLogic.SetScaleOfGrid(_CurrentSettingValues);

			// グリッド左
			UltraGridBand bandLeft = ugdLeft.DisplayLayout.Bands[0];

			// 列レイアウトにする
			bandLeft.RowLayoutStyle = RowLayoutStyle.ColumnLayout;

			// カラム追加
			HyokaSogoGakusyuJikanYourokuItiranLogic.AddDataColumnLeft(bandLeft, null, false, false, _customConfigXML, _CurrentSettingValues);

			// The left width is the band's resolved card width plus 2 pixels; it is stored in
			// _ugdLefWidth so that OnResize reuses it instead of measuring again.
			_ugdLefWidth = bandLeft.CardWidthResolved + 2;

			// スクロールバーの表示を既定にする
			ugdLeft.DisplayLayout.Scrollbars = Scrollbars.Default;

			// データのない領域をグレー表示する
			ugdLeft.DisplayLayout.EmptyRowSettings.ShowEmptyRows = true;

			// グリッドの位置と大きさ
			ugdLeft.Left = 4;
			// The left grid is pinned to the top and fills the panel height except for the bottom
			// margin (1 pixel); the literal 4 for Left equals ___GRID_LEFT_POSITION.
			ugdLeft.Top = 0;
			ugdLeft.Height = pnlSubBody.Height - ___BOTTOM_SPACE_OFFSET;
			ugdLeft.Width = _ugdLefWidth;


			// グリッド右
			UltraGridBand bandRight = ugdRight.DisplayLayout.Bands[0];

			// 列レイアウトにする
			bandRight.RowLayoutStyle = RowLayoutStyle.ColumnLayout;

			// カラム追加
			HyokaSogoGakusyuJikanYourokuItiranLogic.AddDataColumnRight(
				bandRight, null, false, false, _customTypeData, _customConfigXML, _CurrentSettingValues);

			// セルのツールチップを非表示にする
			ugdRight.DisplayLayout.Override.TipStyleCell = TipStyle.Hide;

			// データのない領域をグレー表示する
			ugdRight.DisplayLayout.EmptyRowSettings.ShowEmptyRows = true;

			// ２つのグリッドの位置と大きさを合わせるよう調整 
			ugdRight.Top = ugdLeft.Top;
			// Example: with a left width of 150 and a panel 1000 wide, Left is 4 + 150 - 2 = 152
			// and Width is 1000 - (150 + 4 - 2) - 4 = 844, so the right edge sits at 996, leaving
			// the 4-pixel right margin.
			ugdRight.Left = ___GRID_LEFT_POSITION + ugdLeft.Width + ___LEFT_RIGHT_SPACE_OFFSET;
			ugdRight.Width = pnlSubBody.Width - (ugdLeft.Width + ___GRID_LEFT_POSITION + ___LEFT_RIGHT_SPACE_OFFSET) - ___RIGHT_SPACE_OFFSET;
			// Matching heights keep the two grids' rows visually aligned.
			ugdRight.Height = ugdLeft.Height;

			// セルの選択モードを変更する
			ugdRight.DisplayLayout.Override.CellDisplayStyle = CellDisplayStyle.PlainText;
			// Extended cell selection lets the copy, paste and delete handlers work on a block of
			// cells.
			SetupDisplayLayoutCellSelectMode(ugdRight, CellClickAction.CellSelect, SelectType.Extended);
		}

		/// <summary>
		/// データグリッドの読込み処理
		/// </summary>
		/// <returns></returns>
		protected override bool LoadGridData()
		{
			try
			{
				// The left grid gets one row per student from the cached student data.
				_dtJidoData = HyokaSogoGakusyuJikanYourokuItiranLogic.GetJidoData(GetCacheOfJidoData, _CurrentSettingValues);
				ugdLeft.DataSource = new BindingSource(_dtJidoData, null);

				// The right table is built with the print flag false from the same settings and
				// student cache; BeforeCellActivate indexes ugdLeft rows by the right grid's row
				// index, so it relies on both tables having the same row order.
				_dtSogoGakusyuJikan = HyokaSogoGakusyuJikanYourokuItiranLogic.CreateCustomTuutiKomokuForGridData(
					_jidoSidoTuutiData, _customTypeData, GetCacheOfJidoData, _CurrentSettingValues, false);
				ugdRight.DataSource = new BindingSource(_dtSogoGakusyuJikan, null);

				// 起動時の場合、ハイフネーションを設定する
				SetGridHyphenation(ugdRight);
			}
			catch (Exception ex)
			{
				LoggerWrap.Error(ex.Message, ex.StackTrace);
				// The error is logged, then rethrown wrapped in an ApplicationException, so
				// callers must handle it.
				throw new ApplicationException("教科書会社選択リストの初期化に失敗しました。", ex);
			}
			// true is reached only when both bindings succeed.
			return true;
		}

		/// <summary>
		/// 印刷用データ取得
		/// </summary>
		private void PrintLoadData()
		{
			// The print table is built by the same method with the print flag true, into its own
			// table, so the bound grid table is untouched; it is built from _jidoSidoTuutiData,
			// which only SaveData refreshes, so unsaved grid edits are not in it.
			_dtSogoGakusyuJikanForPrint = HyokaSogoGakusyuJikanYourokuItiranLogic.CreateCustomTuutiKomokuForGridData(
				_jidoSidoTuutiData, _customTypeData, GetCacheOfJidoData, _CurrentSettingValues, true);
		}

		/// <summary>
		/// 設定値保存
		/// </summary>
		/// <returns></returns>
		protected override bool SaveData()
		{
			// The parameterless save passes true to the overload.
			return SaveData(true);
		}

		/// <summary>
		/// 設定値保存
		/// </summary>
		/// <param name="messageDisp"></param>
		/// <returns></returns>
		protected override bool SaveData(bool messageDisp)
		{
			// The result stays false unless the write succeeds and the cache refresh is reached.
			bool isSuccess = false;// true:正常終了、false:異常終了

			try
			{
				// 入力値保存前処理
				PreSaveData();
				// PreSave clears the active cell and the selection in both grids before the table
				// is written.
				PreSave();

				// データベースの登録処理 -------------------------------
				using (TransactionScope txScope = new TransactionScope())
				{
					try
					{
						// データベースへ接続
						_dcOfTsuchi.Connect(false);

						// 総合的な学習の時間データ更新
						ResultEnumStatus result = HyokaSogoGakusyuJikanYourokuItiranLogic.SetSogoGakusyuJikanData(
						_dcOfTsuchi, _dtSogoGakusyuJikan, _CurrentSettingValues);

						// データベースへ登録
						if (result == ResultEnumStatus.ProcessingSuccess)
						{
							// The length check runs after the commit with its messages suppressed,
							// so an over-length value is still stored; a failure only appends its
							// message to the success notice.
							doCommit(txScope, false);
							String strMsg = string.Empty;
							if (_ValidateSaveData(false, ref strMsg))
							{
								ShowNotifyInformationMessage("正常に登録しました");
							}
							else
							{
								// If the check fails without producing a message, no notice is
								// shown at all.
								if (!string.IsNullOrEmpty(strMsg))
								{
									strMsg = string.Format("正常に登録しました。\r\n{0}", strMsg);
									ShowNotifyInformationMessage(strMsg);
								}
							}

							isSuccess = true;
							// _ValidateSaveData has just written its own result to IsValidate;
							// this line sets it back to true whenever the database write
							// succeeded.
							_quatetoCache.IsValidate = true;
						}
						else
						{
							// On a failed write isSuccess stays false and the cache is not
							// refreshed; a notice appears only when the result carries a message.
							if (!string.IsNullOrEmpty(result.Message))
							{
								ShowNotifyErrorMessage(result.Message);
							}
						}
					}
					finally
					{
						// データベースから切断
						_dcOfTsuchi.DisConnect();
					}
				}

				//キャッシュを更新する
				if (isSuccess)
				{
					// The class's saved data is re-read into the cache and _jidoSidoTuutiData is
					// rebuilt from it, so the next print or reload sees what was just stored.
					int intClassCd = _CurrentSettingValues.ClassCd;
					_quatetoCache.AppRecodeData.SogoGakusyuJikanData = HyokaSogoGakusyuJikanYourokuItiranLogic.GetCaheDataByClassOfSogoGakusyuJikan(
						_dcOfTsuchi, intClassCd);

					_jidoSidoTuutiData = HyokaSogoGakusyuJikanYourokuItiranLogic.GetJidoSidoTuutiData(GetCacheOfSogoGakusyuJikanData, _CurrentSettingValues);
				}
			}
			catch (Exception ex)
			{
				// Any exception is logged as a warning and shown, and false is returned.
				// Callers such as the reload and print handlers stop on false, so the
				// unsaved edits stay on screen.
				LoggerWrap.Warning(ex.Message, ex.StackTrace);
				ShowExceptionMessage(ex);
			}

			// Callers such as the reload and print commands stop when this is false.
			return isSuccess;
		}

		/// <summary>
		/// 要録に値を設定するグリッドの保存前に行う処理
		/// </summary>
		public void PreSave()
		{
			try
			{
				// Clearing both active cells and the right selection leaves no cell active or
				// selected when the table is saved.
				ugdLeft.ActiveCell = null;
				ugdRight.ActiveCell = null;
				ugdRight.Selected.Cells.Clear();
			}
			catch (Exception ex)
			{
				// A failure here is only logged as a warning, and saving continues.
				LoggerWrap.Warning(ex.Message, ex.StackTrace);
			}
		}

		/// <summary>
		/// Validate処理
		/// </summary>
		/// <returns></returns>
		public override bool Validate()
		{
			try
			{
				// 編集時の場合
				if (IsEdit == true)
				{
					// 文例が表示されている場合は、それを閉じる
					CloseTuutiBunreiWindow();

					// 置換が表示されている場合は、それを閉じる
					CloseReplaceTextWindow();

					// カスタム文例が表示されている場合は、それを閉じる
					CloseInsertCustomBunreiWindow();

					// 「データが変更されております。保存しますか？」
					if (ShowYesNoMessage("データが変更されております。保存しますか？"))
					{
						// A failed save marks the cache invalid but leaves IsEdit set, so the
						// prompt appears again next time.
						if (SaveData(false) == false)
						{
							_quatetoCache.IsValidate = false;
						}
					}
					else
					{
						// Choosing not to save marks the data valid and clears IsEdit, discarding
						// the pending edits.
						_quatetoCache.IsValidate = true;
						IsEdit = false;
					}
				}
				// Every path without an exception returns true; the outcome is recorded in
				// _quatetoCache.IsValidate instead.
				return true;
			}
			catch (Exception ex)
			{
				// コールスタックにトレースを埋め込みログを書く
				LoggerWrap.Error(ex.Message, ex.StackTrace);
				// The exception is logged here and rethrown to the caller.
				throw;
			}
		}

		/// <summary>
		/// グリッドの保存前の確認処理
		/// </summary>
		/// <returns></returns>
		bool _ValidateSaveData()
		{
			String strMsg = string.Empty;

			// This overload shows each error to the user and throws the message text away.
			return _ValidateSaveData(true, ref strMsg);
		}

		/// <summary>
		/// グリッドの保存前の確認処理
		/// </summary>
		/// <param name="isShowMsg"></param>
		/// <param name="outMsg"></param>
		/// <returns></returns>
		bool _ValidateSaveData(bool isShowMsg, ref String outMsg)
		{
			// The check walks every row and, in each row, every enabled custom item in ORDERNO
			// order, reading the cell "NAIYO_CUSTOM_{code}_99"; for code 3 that is
			// "NAIYO_CUSTOM_3_99".
			bool blnCheckValues = true;// true:正常、false:異常

			try
			{
				// グリッドの要録列を抽出
				UltraGrid grid = ugdRight;
				// 行単位で繰り返し
				foreach (UltraGridRow row in grid.Rows)
				{
					// カスタム観点単位で繰り返し
					foreach (UserCustomKomokuData userCustomKomokuData in _customTypeData.Where(q => q.IS_USE == 1).OrderBy(o => o.ORDERNO).ToList())
					{
						// カスタム観点CD（文字列）を取得
						string customTypeCd = userCustomKomokuData.CUSTOM_TYPE_CD.ToString();

						// グリッドのセルを取得
						UltraGridCell nakiyoCell = row.Cells["NAIYO_CUSTOM_" + customTypeCd + "_99"];

						if (!this._IsEffectiveGridActiveValue(nakiyoCell, nakiyoCell.Value.ToString(), isShowMsg, ref outMsg))
						{
							// The cell is selected only when its column is visible; either way,
							// the first failing cell ends the whole check with false.
							if (!nakiyoCell.Column.Hidden)
							{
								grid.PerformAction(UltraGridAction.ExitEditMode);
								nakiyoCell.SelectAll();
							}
							blnCheckValues = false;
							return blnCheckValues;
						}
					}
				}
			}
			catch (Exception ex)
			{
				// コールスタックにトレースを埋め込みログを書く
				LoggerWrap.Error(ex.Message, ex.StackTrace);
				// Any exception is logged, then rethrown wrapped in an ApplicationException.
				throw new ApplicationException("登録前ﾁｪｯｸで例外が発生しました。", ex);
			}
			finally
			{
				// Whatever the loop decided is copied to the cache's IsValidate flag.
				_quatetoCache.IsValidate = blnCheckValues;
			}

			return blnCheckValues;
		}

		/// <summary>
		/// 実データの最大バイト数チェック(グリッド用)
		/// </summary>
		/// <param name="targetValue"></param>
		/// <returns></returns>
		bool _IsEffectiveGridActiveValue(UltraGridCell cell, string targetValue, bool isShowMsg)
		{
			String strMsg = string.Empty;
			// This overload keeps its own message string and does not return it.
			return _IsEffectiveGridActiveValue(cell, targetValue, isShowMsg, ref strMsg);
		}

		/// <summary>
		/// 実データの最大バイト数チェック(グリッド用)
		/// </summary>
		/// <param name="targetValue"></param>
		/// <param name="outMsg"></param>
		/// <returns></returns>
		bool _IsEffectiveGridActiveValue(UltraGridCell cell, string targetValue, bool isShowMsg, ref string outMsg)
		{
			// Cells that are not AllowEdit, such as those locked in InitializeRow, skip the check
			// and count as valid.
			bool blnEffectiveForm = true;

			try
			{
				// 入力セルが編集可能な場合
				if (cell.Activation == Activation.AllowEdit)
				{
					// バリデート情報をカラムから検索する
					string strKey = cell.Column.Key.Replace("CUSTOM", "KANTEN").Replace("_99", "");
					// The column key is mapped to the rule key: "NAIYO_CUSTOM_3_99" becomes
					// "NAIYO_KANTEN_3_99" and then "NAIYO_KANTEN_3".
					ValidateData srchResult = HyokaSogoGakusyuJikanYourokuItiranLogic.GetValidateValue(_validateData, strKey);

					// 入力文字数をバリデート情報の値に設定
					// ※ バリデート情報が無い場合は全角125文字に設定
					int intMaxLength = srchResult != null ? int.Parse(srchResult.VALUE) : ___INPUT_MAX_LENGTH;

					// 入力文字数制限数を超えた場合
					if (!base.CheckByteLength(targetValue.Trim(), intMaxLength))
					{
						// 入力欄を活性化する
						cell.Activate();

						// バリデート情報の値を全角文字数に調整しエラーメッセージに設定
						string columnName = srchResult != null ? srchResult.CAPTION : cell.Column.Header.Caption;
						// The byte limit is halved for display: a rule VALUE of "400" is reported
						// as 200 full-width characters.
						string strMsg = string.Format("「{0}」の入力文字数が制限をこえました\n最大{1}文字（全角）までにしてください。",
							columnName, intMaxLength / 2);
						outMsg = strMsg;
						if (isShowMsg)
						{
							// エラーメッセージを表示
							ShowNotifyErrorMessage(strMsg);
						}
						// A false result is returned with the message already stored in outMsg,
						// and shown when isShowMsg is true.
						blnEffectiveForm = false;
					}
				}
			}
			catch (Exception ex)
			{
				// An exception here, for example from a rule VALUE that int.Parse cannot read, is
				// logged as a warning and the value counts as valid.
				LoggerWrap.Warning(ex.Message, ex.StackTrace);
			}

			return blnEffectiveForm;
		}

		#endregion

		#region Excel出力

		/// <summary>
		/// Excel出力処理
		/// </summary>
		protected override void ExcelOutPut()
		{
			// セルの選択色を元の色に変更
			ResetGridSelectColor(ugdLeft, ugdRight);

			// The suggested file name is the class name followed by the screen title.
			string fileName = string.Format("{0}_総合的な学習の時間の記録(要録一覧)", _quatetoCache.LeftNaviInfo.CLASS_NAME);
			// The dialog opens on the desktop with .xls as the default extension; a null result,
			// such as from cancelling, skips the export.
			string savePath = Util.GetSaveFileName(System.Environment.GetFolderPath(
				Environment.SpecialFolder.DesktopDirectory), fileName, ".xls",
				"Excelファイル(*.xls;*.xlsx)|*.xls;*.xlsx|すべてのファイル(*.*)|*.*");

			if (savePath != null)
			{
				// ワークブックを作成してグリッドを出力
				Workbook workbook = new Workbook();
				// Both grids go into one workbook starting at row index 1: the left grid at column
				// 0 and the right grid at column index 3, so the right grid sits beside the left
				// one when the left export spans no more than three columns.
				ugeExcelExport.Export(ugdLeft, workbook, 1, 0);
				ugeExcelExport.Export(ugdRight, workbook, 1, 3);
				try
				{
					// Only IOException and UnauthorizedAccessException are caught here. Any other
					// save error propagates to the caller.
					workbook.Save(savePath);
				}
				catch(System.IO.IOException ex)
				{
					// An I/O failure while saving, for example a file of the same name already
					// open, is logged and reported without rethrowing.
					LoggerWrap.Error(ex.Message, ex.StackTrace);
					ShowNotifyErrorMessage("Excelファイルとして保存できませんでした\n同名のファイルが既に開かれている可能性があります");
				}
				catch (UnauthorizedAccessException ex)
				{
					LoggerWrap.Error(ex.Message, ex.StackTrace);
					// An access-denied error gets a shorter message of its own.
					ShowNotifyErrorMessage("Excelファイルとして保存できませんでした");
				}
			}
		}

		#endregion

		#region イベント

		/// <summary>
		/// コントロールサイズ変更時のイベント
		///		グリッドのサイズを調整
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		protected override void OnResize(object sender, EventArgs e)
		{
			// This repeats the size formulas from SetupGrid, but reuses the left width stored in
			// _ugdLefWidth instead of measuring the band again.
			ugdLeft.Height = pnlSubBody.Height - ___BOTTOM_SPACE_OFFSET;
			ugdLeft.Width = _ugdLefWidth;
			ugdRight.Left = ___GRID_LEFT_POSITION + ugdLeft.Width + ___LEFT_RIGHT_SPACE_OFFSET;
			ugdRight.Width = pnlSubBody.Width - (ugdLeft.Width + ___GRID_LEFT_POSITION + ___LEFT_RIGHT_SPACE_OFFSET) - ___RIGHT_SPACE_OFFSET;
			// Top is not changed here, so both grids keep the top position set in SetupGrid.
			ugdRight.Height = ugdLeft.Height;
		}

		/// <summary>
		/// 右ナビゲーションの更新が押された時のイベント
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void OnUpdateData(object sender, EventArgs e)
		{
			// 文例が表示されている場合は、それを閉じる
			CloseTuutiBunreiWindow();

			// 置換が表示されている場合は、それを閉じる
			CloseReplaceTextWindow();

			// カスタム文例が表示されている場合は、それを閉じる
			CloseInsertCustomBunreiWindow();

			// 自動データの連携がない場合メッセージを表示する
			if (!IsNotEntryJido())
			{
				// 変更された場合
				if (IsEdit == true)
				{
					// 総合的な学習の時間の記録を登録する確認メッセージを表示
					if (ShowYesNoMessage("表示されている総合的な学習の時間の記録の設定を登録しますか？"))
					{
						// The save result is ignored and nothing else runs after it; if the user
						// declines, no message is shown.
						SaveData();
						return;
					}
				}
				else
				{
					// With no pending edits the user is only told the data is already saved.
					ShowNotifyInformationMessage("既に登録済みです");
				}
			}
		}

		/// <summary>
		/// 左ナビゲーションの状態が変更されたイベント
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void OnLeftNaviChanged(object sender, EventArgs e)
		{
			if (IsUnderDevelopmentFunc == false)
			{
				// 現在の設置値を反映する。
				SetCurrentSettingValues();
				// The cast assumes the left navigation always sends NaviEventArgs.
				NaviEventArgs args = (NaviEventArgs)e;
				switch (args.eventCommand)
				{
					// A class change reruns the full setup: control and navigation init, then
					// settings, columns and data, in that order.
					case (int)LEFTNAVI_EVENT_TYPE.CLASS_CHANGE:
						// クラス情報の再取得
						InitialaizeClassControl();
						InitializeLoadData();
						SetupGrid();
						LoadGridData();
						break;
					// Command 6 reloads the rows without rebuilding columns or reloading settings.
					case 6:
						LoadGridData();
						break;
				}
			}
			// タイトル更新
			UpdateTitle(TitleName, MakeTitleInfo(_TitleInfoItems));
			InitializeGridView();
		}

		/// <summary>
		/// 右ナビゲーションの状態が変更されたイベント
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void OnRightNaviChanged(object sender, EventArgs e)
		{
			#region 選択したセルにデータ貼り付けイベント

			// カスタム文例を選択したセルに入力処理
			if (((NaviEventArgs)e).eventCommand == 17)
			{
				// 複数行貼り付けオブジェクトにデータを送信
				PastMultiSelectedCellsOfGrid(ugdRight, null);
			}

			// 文例ボタンを押した時のイベント
			if (((NaviEventArgs)e).eventCommand == (int)RIGHTNAVI_COMMON_EVENT_TYPE.TUUTI_BUNREI)
			{
				// 置換のWindowを閉じる
				CloseReplaceTextWindow();

				// カスタム文例が表示されている場合は、それを閉じる
				CloseInsertCustomBunreiWindow();

				// 文例Windowを開く
				ShowTuutiBunreiWindow(_CurrentSettingValues);
			}

			// Command 107 closes the three helper windows, offers to save pending edits, then
			// rebuilds the columns and reloads the rows.
			if (((NaviEventArgs)e).eventCommand == 107)
			{
				// 文例が表示されている場合は、それを閉じる
				CloseTuutiBunreiWindow();

				// 置換が表示されている場合は、それを閉じる
				CloseReplaceTextWindow();

				// カスタム文例が表示されている場合は、それを閉じる
				CloseInsertCustomBunreiWindow();

				if (IsEdit == true)
				{
					// 「データが変更されております。保存しますか？」
					if (ShowYesNoMessage("データが変更されております。保存しますか？"))
					{
						if (SaveData(false) == false)
						{
							// A failed save cancels the reload, so the unsaved edits stay on
							// screen.
							return;
						}
					}
					else
					{
						// Declining clears IsEdit; the reload that follows rebuilds the rows from
						// _jidoSidoTuutiData and drops the edits.
						IsEdit = false;
					}
				}

				// グリッドの再作成
				SetupGrid();

				// データの再読み込み
				LoadGridData();
			}

			// Copy (21), paste (19) and undo (54) are handled only while the right grid has an
			// active cell.
			if (ugdRight.ActiveCell != null)
			{
				// コピーイベント
				if (((NaviEventArgs)e).eventCommand == 21 && ugdRight.ActiveCell != null)
				{
					CopyMultiSelectedCellsOfGrid(ugdRight);
				}

				// 貼り付けイベント
				if (((NaviEventArgs)e).eventCommand == 19)
				{
					// 要録のセルが選択されているかどうか
					if (CheckIsOfYouroku(ugdRight, true))
					{
						// CheckIsOfYouroku returns true and shows its message when the active cell
						// is locked, so the paste is cancelled.
						return;
					}

					// 複数行貼り付けオブジェクトにデータを送信
					PastMultiSelectedCellsOfGrid(ugdRight, null);
				}

				// セルのデータを元に戻す処理
				if (((NaviEventArgs)e).eventCommand == 54)
				{
					// UndoCell restores the active cell's earlier value through the grid's own
					// undo.
					ugdRight.PerformAction(UltraGridAction.UndoCell);
				}
			}

			// 印刷ボタンの処理
			if (((NaviEventArgs)e).eventCommand == (int)RIGHTNAVI_COMMON_EVENT_TYPE.PRINT)
			{
				// 文例が表示されている場合は、それを閉じる
				CloseTuutiBunreiWindow();

				// 置換が表示されている場合は、それを閉じる
				CloseReplaceTextWindow();

				// カスタム文例が表示されている場合は、それを閉じる
				CloseInsertCustomBunreiWindow();

				// 自動データの連携がない場合メッセージを表示する
				if (!IsNotEntryJido())
				{
					// 変更がある場合は保存を確認する
					if (IsEdit && ShowYesNoMessage("データが変更されております。保存しますか？"))
					{
						// A failed save cancels the print; if the user declines to save, printing
						// still goes ahead with the last saved data.
						if (SaveData(false) == false)
						{
							return;
						}
					}

					// 印刷用データの取得
					PrintLoadData();

					// 印刷対象項目のデータ取得
					Printout();
				}
			}

			// ExcelOutPut処理
			if (((NaviEventArgs)e).eventCommand == (int)RIGHTNAVI_COMMON_EVENT_TYPE.EXCEL)
			{
				// 文例が表示されている場合は、それを閉じる
				CloseTuutiBunreiWindow();

				// 置換が表示されている場合は、それを閉じる
				CloseReplaceTextWindow();

				// カスタム文例が表示されている場合は、それを閉じる
				CloseInsertCustomBunreiWindow();

				// 自動データの連携がない場合メッセージを表示する
				if (!IsNotEntryJido())
				{
					// The Excel export reads the grids themselves, so it includes edits that have
					// not been saved.
					ExcelOutPut();
				}
			}

			// C4thOutPut処理
			if (((NaviEventArgs)e).eventCommand == (int)RIGHTNAVI_COMMON_EVENT_TYPE.C4TH)
			{
				// 文例が表示されている場合は、それを閉じる
				CloseTuutiBunreiWindow();

				// 置換が表示されている場合は、それを閉じる
				CloseReplaceTextWindow();

				// カスタム文例が表示されている場合は、それを閉じる
				CloseInsertCustomBunreiWindow();

				// 自動データの連携がない場合メッセージを表示する
				if (!IsNotEntryJido())
				{
					// データテーブルカラム列作成
					DataTable dt = _dtSogoGakusyuJikan.Clone();
					// The rows are copied into a clone so that the column renames below leave the
					// grid-bound table untouched.
					foreach (DataRow row in _dtSogoGakusyuJikan.Rows)
					{
						dt.Rows.Add(row.ItemArray);
					}

					// 教科ごとの観点リストリストカラム追加

					KyokaHasKantenData kyokaHasKantenData = new KyokaHasKantenData();
					// All enabled custom items are grouped under one subject entry, each becoming
					// one viewpoint.
					kyokaHasKantenData.KYOKA_NAME = "総合的な学習の時間の記録";
					kyokaHasKantenData.KantenData = new List<KantenData>();
					foreach (UserCustomKomokuData komoku in _customTypeData.Where(komoku => komoku.IS_USE == 1))
					{
						// 列名変更
						dt.Columns["NAIYO_CUSTOM_" + komoku.CUSTOM_TYPE_CD + "_99"].ColumnName = "HYOKA_0_0_" + (komoku.CUSTOM_TYPE_CD - 1);

						// 観点リスト追加
						KantenData kantenData = new KantenData();
						kantenData.KANTEN_NAME = komoku.CUSTOM_TYPE_NAME;
						kantenData.KANTEN_CD = komoku.CUSTOM_TYPE_CD - 1;// C4thは0始まりなので-1
						kyokaHasKantenData.KantenData.Add(kantenData);
					}
					// The empty HANTEI_0 column is added without values, alongside the renamed
					// columns.
					dt.Columns.Add("HANTEI_0");

					// 各列のプロパティ
					C4thColumnProperties c4thColumnProperties = new C4thColumnProperties();
					// Viewpoint text is left-aligned in the C4th output.
					c4thColumnProperties.Kanten.TextHAlign = InfragisticsHAlign.Left;

					// C4th出力
					this.OutputForC4th(dt, new List<KyokaHasKantenData> { kyokaHasKantenData }, c4thColumnProperties);
				}
			}

			#endregion

			#region 科目単位で置換

			// Opening the replace window first closes the two other helper windows, so only one
			// helper window is open at a time.
			if (((NaviEventArgs)e).eventCommand == (int)RIGHTNAVI_COMMON_EVENT_TYPE.REPLACE_TEXT)
			{
				CloseTuutiBunreiWindow();
				CloseInsertCustomBunreiWindow();

				// 置換ウィンドを開く
				ShowReplaceTextWindow();
			}

			#endregion

			#region カスタム文例

			// Custom sample sentences are offered for the current grade.
			if (((NaviEventArgs)e).eventCommand == (int)RIGHTNAVI_COMMON_EVENT_TYPE.TUUTI_CUSTOM_BUNREI)
			{
				CloseTuutiBunreiWindow();
				CloseReplaceTextWindow();

				// カスタム文例Windowを開く
				ShowInsertCustomBunreiWindow(_CurrentSettingValues.GakunenCd);
			}

			#endregion

			#region 学期全体反映

			// Term-wide text copying closes only the replace and custom windows before running.
			if (((NaviEventArgs)e).eventCommand == (int)RIGHTNAVI_HYOKA_EVENT_TYPE.COPY_GAKKI_ALL_TO_YOUROKU)
			{
				CloseReplaceTextWindow();
				CloseInsertCustomBunreiWindow();
				CopyGakkiAllToYouroku();
			}

			#endregion
		}
		#endregion

		#region 入力制限

		/// <summary>
		/// 学期全体を要録に反映
		/// </summary>
		private void CopyGakkiAllToYouroku()
		{
			// 確認メッセージを表示
			// 全文章を要録にコピーしてもよろしいですか？
			if (ShowYesNoMessage("全文章を要録にコピーしてもよろしいですか？"))
			{
				// グリッドに値が入っているかチェックする
				if (this._IsExistNaiyoData())
				{
					// すでに入力されているデータに上書きされますがよろしいですか？
					if (!ShowYesNoMessage("すでに入力されているデータに上書きされますがよろしいですか？"))
					{
						// Declining the overwrite prompt cancels the copy; the prompt appears only
						// when _IsExistNaiyoData finds filled cells, and that check returns false
						// when no row is active.
						return;
					}
				}

				// 学期全体を要録にコピー
				HyokaSogoGakusyuJikanYourokuItiranLogic.GridCopyGakkiAllToYouroku(ugdRight, _jidoSidoTuutiData, _customTypeData, _CurrentSettingValues);
			}
		}

		/// <summary>
		/// 右グリッドの行初期化イベント
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		void ugdRight_InitializeRow(object sender, InitializeRowEventArgs e)
		{
			// 再初期化の場合は、ロック処理しない
			if (!e.ReInitialize)
			{
				// 各カラムを繰り返し
				foreach (UltraGridCell cel in e.Row.Cells)
				{
					// ロック解除したい列以外をデータロックをかける
					if (!cel.Column.Key.StartsWith("HEAD") && !cel.Column.Key.EndsWith("_99"))
					{
						// A key such as "NAIYO_CUSTOM_2_99" stays editable; every key that neither
						// starts with "HEAD" nor ends with "_99" becomes activate-only and gets
						// the lock color. Re-initialized rows are skipped, so the lock is set once
						// per row.
						cel.Activation = Activation.ActivateOnly;
						cel.Appearance.BackColor = Constants.DATALOCK_COLOR;
					}
				}
			}
		}

		/// <summary>
		/// セルFocusIn時の処理
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void ugdRight_Enter(object sender, EventArgs e)
		{
			try
			{
				// グリッド取得
				UltraGrid ugd = ugdRight;

				// アクティブセルのリセットが無効でない場合
				if (!_isInvalidResetOfActiveCell)
				{
					// 行が存在し、アクティブセルが無い場合
					if (ugd.Rows.Count > 0 && ugd.ActiveCell == null)
					{
						// On entry with no active cell, the first cell of the first row becomes
						// active.
						ugd.ActiveCell = ugd.Rows[0].Cells[0];
					}
				}
			}
			catch (Exception ex)
			{
				// コールスタックにトレースを埋め込みログを書く
				LoggerWrap.Error(ex.Message, ex.StackTrace);
			}
			finally
			{
				// The suppress flag is cleared after every entry, so setting it skips the reset
				// only once.
				_isInvalidResetOfActiveCell = false;
			}
		}

		/// <summary>
		/// グリッドのキープレス時のイベント
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void ugd_KeyPress(object sender, KeyPressEventArgs e)
		{
			UltraGrid grid = (UltraGrid)sender;
			// アクティブセルがnull
			if (grid.ActiveCell == null) { return; }

			// Enter outside edit mode moves the cursor; inside edit mode it runs the length check,
			// whose result is ignored apart from the message it shows.
			if (e.KeyChar == (char)Keys.Return)
			{
				try
				{
					// エディット状態でない場合はカーソルを移動
					if (!grid.ActiveCell.IsInEditMode)
					{
						_MoveCursor();
					}
					// エディット状態の場合は値が正しいかチェック
					else
					{
						string targetValue = grid.ActiveCell.Text;
						this._IsEffectiveGridActiveValue(grid.ActiveCell, targetValue, true);
					}
				}
				catch (Exception ex)
				{
					// コールスタックにトレースを埋め込みログを書く
					LoggerWrap.Error(ex.Message, ex.StackTrace);
					// Errors from the move or the check are logged and shown, and the key press
					// ends there.
					ShowExceptionMessage(ex);
				}
			}
			// コード入力で編集状態にしない場合は、編集状態にする(例.数字をいれると編集状態になってしまう問題)
			else if (IsKeyPressCanEnterEditMode(grid, e))
			{
				// Other keys can put the cell into edit mode when IsKeyPressCanEnterEditMode
				// allows it.
				DoEnterEditMode(grid, e);
			}
		}

		/// <summary>
		/// グリッドのキーダウンイベント
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void ugd_KeyDown(object sender, KeyEventArgs e)
		{
			try
			{
				UltraGrid grid = (UltraGrid)sender;

				if (grid.ActiveCell == null)
				{
					return;
				}

				// Cursor-key handling is applied before the shortcut checks below.
				SetActionCursorKeyOfGrid(grid, e);
				switch (e.KeyData)
				{
					// コピーイベント
					case Keys.C | Keys.Control:
						// Copy, paste and delete act on the selection only outside edit mode, so
						// inside a cell the keys keep their normal text behavior.
						if (!grid.ActiveCell.IsInEditMode) { CopyMultiSelectedCellsOfGrid(grid); e.Handled = true; }
						break;
					// 貼り付けイベント
					case Keys.V | Keys.Control:
						if (!grid.ActiveCell.IsInEditMode) { PastMultiSelectedCellsOfGrid(grid, null); e.Handled = true; }
						break;
					// 削除キー処理
					case Keys.Delete:
						if (!grid.ActiveCell.IsInEditMode) { DeleteMultiSelectedCellsOfGrid(grid); e.Handled = true; }
						break;
				}

				// Enter処理の場合は、以降の処理を行わない
				if (e.KeyData == Keys.Return) { return; }

				CellActionEnterEditMode((UltraGrid)sender, e.Modifiers, e.KeyCode);
			}
			catch (Exception ex)
			{
				// コールスタックにトレースを埋め込みログを書く
				LoggerWrap.Error(ex.Message, ex.StackTrace);
			}
		}

		/// <summary>
		/// Enter押下時のカーソル移動処理
		/// </summary>
		void _MoveCursor()
		{
			UltraGrid grid = ugdRight;
			int rowStart = 0;
			int rowEnd = grid.Rows.Count - 1;
			int colStart = 0;
			// Input columns are those that are not label-only and whose key does not start with
			// "HEAD_".
			UltraGridColumn[] allCols = GetColumnsCollectionArray(grid.DisplayLayout.Bands[0].Columns);
			UltraGridColumn[] columns = allCols.Where(q => q.RowLayoutColumnInfo.LabelPosition != LabelPosition.LabelOnly &&
				!q.Key.StartsWith("HEAD_")).ToArray();
			int colEnd = columns.Count() - 1;
			// Trailing hidden columns are trimmed from the end; with five input columns and the
			// last two hidden, colEnd becomes 2. The first column is never trimmed because the
			// loop stops at index 1.
			for (int j = colEnd; j > 0; j--)
			{
				if (columns[j].Hidden == true)
				{
					colEnd--;
				}
				else
				{
					break;
				}
			}
			// 次のセルに移動
			int intMovePattern = _CurrentSettingValues.CursorMove;
			grid.Selected.Cells.Clear();
			// GetNextMoveCell picks the next cell inside the row and column bounds using the
			// CursorMove pattern set in InitializeControl.
			grid.ActiveCell = GetNextMoveCell(grid, rowStart, rowEnd, colStart, colEnd, intMovePattern);
			grid.ActiveCell.Selected = true;
		}

		/// <summary>
		/// セル変更後のイベント
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		void ugdRight_CellChange(object sender, CellEventArgs e)
		{
			// Only "NAIYO_CUSTOM_" cells are checked, and the check itself skips cells that are
			// not editable.
			if (e.Cell.Column.Key.StartsWith("NAIYO_CUSTOM_"))
			{
				_IsEffectiveGridActiveValue(e.Cell, e.Cell.Text, true);
			}
		}

		/// <summary>
		/// データ更新後のイベント
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		void ugdRight_AfterCellUpdate(object sender, CellEventArgs e)
		{
			// 値が変わっている場合
			if (e.Cell.OriginalValue != null && (e.Cell.Value.ToString() != e.Cell.OriginalValue.ToString()))
			{
				// Values are compared as strings; a null OriginalValue never marks an edit, and
				// this handler only ever sets IsEdit to true.
				IsEdit = true;
			}
		}

		/// <summary>
		/// セルActivateの前のイベント
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		void ugdRight_BeforeCellActivate(object sender, CancelableCellEventArgs e)
		{
			if (e.Cell.Column.Key.StartsWith("NAIYO_"))
			{
				// A key such as "NAIYO_CUSTOM_3_99" splits into four parts, and the last part
				// picks the left cell "GAKKI_DISP_99".
				string[] strColums = e.Cell.Column.Key.Split(___INDEX_DELIMITER);

				string strCurrentGheader = "";
				string strCurrentLheader = "";
				int intCurrentLRow = e.Cell.Row.Index;
				// Keys that do not split into exactly four parts skip the header highlight but
				// still highlight the number and name cells.
				if (strColums.Count() == 4)
				{
					// 現在のアクティブセルヘッダー
					strCurrentGheader = e.Cell.Column.Key;

					// 現在のアクティブセルに対応する左グリットのX列目ヘッダーセル
					strCurrentLheader = "GAKKI_DISP_" + strColums[3];

					// Activeになる右グリッドの列ヘッダー背景色変更
					e.Cell.Band.Columns[strCurrentGheader].Header.Appearance.BackColor = Constants.INPUT_SENTAKU_BACKCOLOR;

					// 左グリッドの列ヘッダーの背景色を変更。
					ugdLeft.Rows[intCurrentLRow].Cells[strCurrentLheader].Appearance.BackColor = Constants.INPUT_SENTAKU_BACKCOLOR;
				}

				// 番号の背景色を変更。
				ugdLeft.Rows[intCurrentLRow].Cells["SYUSSEKI_BANGO"].Appearance.BackColor = Constants.INPUT_SENTAKU_BACKCOLOR;
				// The number and name cells are highlighted in the left row with the same index as
				// the right row.
				ugdLeft.Rows[intCurrentLRow].Cells["JIDO_NAME"].Appearance.BackColor = Constants.INPUT_SENTAKU_BACKCOLOR;

				// 入力時のImeMode
				ugdRight.ImeMode = ImeMode.On;

			}
			// The left grid's selection is cleared on every activation, whatever column is
			// activated.
			ugdLeft.Selected.Cells.Clear();
		}

		/// <summary>
		/// セルActivateを破棄する前のセルの背景色を戻す
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		void ugdRight_BeforeCellDeactivate(object sender, System.ComponentModel.CancelEventArgs e)
		{
			// This reads ugdRight.ActiveCell directly, so it depends on a cell being active
			// whenever deactivation fires.
			string GheaderKey = ugdRight.ActiveCell.Column.Key;
			if (GheaderKey.StartsWith("NAIYO_"))
			{
				string[] strColums = GheaderKey.Split(___INDEX_DELIMITER);
				string strCurrentGheader = "";
				string strCurrentLheader = "";
				int intCurrentLRow = ugdRight.ActiveCell.Row.Index;

				if (strColums.Count() == 4)
				{
					strCurrentGheader = GheaderKey;

					// 現在のアクティブセルに対応する左グリットのX列目ヘッダーセル
					strCurrentLheader = "GAKKI_DISP_" + strColums[3];

					// データ入力列の背景色をもとに戻す
					ugdRight.DisplayLayout.Bands[0].Columns[strCurrentGheader].Header.Appearance.ResetBackColor();

					// 左グリットの背景色をもとに戻す
					ugdLeft.Rows[intCurrentLRow].Cells[strCurrentLheader].Appearance.ResetBackColor();
				}
				// The resets mirror the highlights set in ugdRight_BeforeCellActivate for the same
				// row index.
				ugdLeft.Rows[intCurrentLRow].Cells["SYUSSEKI_BANGO"].Appearance.ResetBackColor();
				ugdLeft.Rows[intCurrentLRow].Cells["JIDO_NAME"].Appearance.ResetBackColor();
			}
		}
		#endregion

		#region 置換処理

		/// <summary>
		/// 文例選択時の要録設定処理
		/// </summary>
		/// <param name="value"></param>
		protected override void OnPastTuutiBunreiSetRequest(string value)
		{
			UltraGrid grid = ugdRight;
			// The text is inserted first and the length check runs afterwards, so an over-long
			// result is kept and only reported.
			_OnTuutiBunreiEvent(grid, value);

			// 要録チェック
			if (grid.ActiveCell != null)
			{
				// 値の取得
				string value1 = grid.ActiveCell.Value != null ? grid.ActiveCell.Value.ToString() : string.Empty;
				// 文字制限数チェック
				_IsEffectiveGridActiveValue(grid.ActiveCell, value1, true);
			}
		}

		/// <summary>
		/// 文例ボタン押下
		/// </summary>
		/// <param name="grid"></param>
		/// <param name="pastValue"></param>
		private void _OnTuutiBunreiEvent(UltraGrid grid, string pastValue)
		{
			try
			{

				int intSelStart = 0;
				// Only an active "NAIYO_" cell accepts the text; otherwise the user is asked to
				// pick an input cell.
				if (grid.ActiveCell != null && grid.ActiveCell.Column.Key.StartsWith("NAIYO_"))
				{
					// A locked cell is rejected, with a message shown by CheckIsOfYouroku.
					if (CheckIsOfYouroku(ugdRight, true))
					{
						return;
					}

					if (grid.ActiveCell.IsInEditMode)
					{
						// Inside edit mode the caret position is passed to InsertContentToText;
						// outside edit mode 0 is passed.
						intSelStart = grid.ActiveCell.SelStart;
					}
					string value = grid.ActiveCell.Value != null ? grid.ActiveCell.Value.ToString() : string.Empty;
					grid.ActiveCell.SetValue(base.InsertContentToText(intSelStart, value, pastValue), true);
				}
				else
				{
					ShowNotifyErrorMessage("入力欄を選択してください");
					return;
				}
			}
			catch (Exception ex)
			{
				// コールスタックにトレースを埋め込みログを書く
				LoggerWrap.Error(ex.Message, ex.StackTrace);
				// The exception is logged and rethrown to the caller.
				throw;
			}
		}
		#endregion

		#region 印刷
		/// <summary>
		/// 印刷データ取得（ActiveReports）
		/// </summary>
		/// <returns></returns>
		private SectionDocument PreviewPrint(System.Drawing.Printing.PageSettings PageSettings, bool IsReduce)
		{
			FrmProgress frmProg = null;
			SectionDocument preview = null;

			try
			{
				// The progress form is shown and repainted before the report runs, and it is
				// closed in the finally block.
				frmProg = new FrmProgress();
				frmProg.Show();
				frmProg.Refresh();

				// 総合的な学習の時間用
				RptHyokaCustomTypeYourokuItiran rpt = new RptHyokaCustomTypeYourokuItiran();
				rpt.PageType = PAGE_INPUT_TYPE.ITIRAN;
				rpt.TitleName = "総合的な学習の時間の記録";
				rpt.DefaultSettingData = HyokaSogoGakusyuJikanYourokuItiranLogic.GetDefaultSettingData();
				rpt.CustomSettingXML = _customConfigXML;
				// The report reads its columns by the "NAIYO_KANTEN_" prefix, the same form used
				// for the validation rule keys.
				rpt.SettingColumnKey = "NAIYO_KANTEN_";
				rpt.MakeHeaderDetailObject(_customTypeData, _CurrentSettingValues, _quatetoCache);
				rpt.DataSource = _dtSogoGakusyuJikanForPrint;

				// Page settings are applied only when given; Printout passes null when building
				// the first preview.
				if (PageSettings != null)
				{
					SetPageSettings(rpt, PageSettings);
				}

				// The top and bottom margins are set after SetPageSettings, so they replace any
				// margins passed in.
				rpt.PageSettings.Margins.Top = 0.5f;
				rpt.PageSettings.Margins.Bottom = 0.25f;

				if (IsReduce)
				{
					SetIsReduce(rpt);
				}

				rpt.Run();
				// On any exception the document stays null and null is returned; the error is only
				// logged.
				preview = rpt.Document;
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
				if (frmProg != null)
				{
					// Closing and disposing are guarded separately, so a failed close still lets
					// Dispose run.
					try { frmProg.Close(); }
					catch (Exception ex) { LoggerWrap.Error(ex.Message, ex.StackTrace); }
					try { frmProg.Dispose(); }
					catch (Exception ex) { LoggerWrap.Error(ex.Message, ex.StackTrace); }
				}
			}
			return preview;
		}

		/// <summary>
		/// 指定した行をDataTableへ抽出する
		/// </summary>
		/// <param name="srcDt"></param>
		/// <param name="rows"></param>
		/// <returns></returns>
		private DataTable DataRowsToDataTable(DataTable srcDt, DataRow[] rows)
		{
			// Clone copies the schema only; ImportRow then copies each given row's values into the
			// new table.
			DataTable dt = srcDt.Clone();

			// 新しい行を作成(追加はしない)
			dt.NewRow();

			// 指定した行を抽出
			foreach (DataRow row in rows)
			{
				dt.ImportRow(row);
			}

			return dt;
		}

		/// <summary>
		/// 印刷ボタンを押下
		/// </summary>
		/// <param name="pageSettings"></param>
		/// <param name="isPreview"></param>
		/// <param name="isReduce"></param>
		/// <returns></returns>
		private SectionDocument ReportPrintRequest(
			System.Drawing.Printing.PageSettings pageSettings, bool isPreview, bool isReduce)
		{
			// Each request builds a fresh document with the chosen page settings and reduce flag.
			SectionDocument preview = PreviewPrint(pageSettings, isReduce);

			// The preview viewer is used only when a preview was requested; the document is
			// returned either way.
			if (isPreview)
			{
				// プレビューを作成
				base.CreatePreviewViewerDocument(preview);
			}

			return preview;
		}

		/// <summary>
		/// 印刷
		/// </summary>
		private void Printout()
		{
			// プレビューデータの取得
			base.GetPreview();

			// The print info is "class name／term name／".
			_CurrentSettingValues.PrintTestInfo = GetClassName + "／" +
				GetGakkiName + "／";

			using (FrmNonePrintRangePage frmRequiredPrintInfo = new FrmNonePrintRangePage())
			{
				frmRequiredPrintInfo.QuatetoCache = _quatetoCache;
				PrintCustomInfo.PdfSaveName = TitleName;
				frmRequiredPrintInfo.PrintCustomInfo = PrintCustomInfo;
				frmRequiredPrintInfo.PreviewCloseMode = false;
				// The dialog opens with a document built with default settings and no reduction;
				// later requests go through ReportPrintRequest.
				frmRequiredPrintInfo.ARDocument = PreviewPrint(null, false);
				frmRequiredPrintInfo.ReportPrintRequest += new ReportPrintRequest(ReportPrintRequest);
				frmRequiredPrintInfo.MyPrintDialog = _PrintDialog;
				// The dialog is modal, and the using block disposes it once it closes.
				frmRequiredPrintInfo.ShowDialog(this);
			}
		}
		#endregion

		#region グリッドのコンテキストメニュー

		/// <summary>
		/// グリッドのコンテキストメニュークリック時のイベントハンドラ
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		protected override void ContexMenuOfGrid_ItemClicked(object sender, ToolStripItemClickedEventArgs e)
		{
			try
			{
				// With no active grid the click does nothing, and the menu is still hidden.
				if (ActiveGrid != null)
				{
					UltraGrid grid = ActiveGrid;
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
			catch (Exception ex)
			{
				// コールスタックにトレースを埋め込みログを書く
				LoggerWrap.Warning(ex.Message, ex.StackTrace);
			}
			finally
			{
				// The menu is hidden in finally, so it closes even when an action fails.
				GridContextMenuStrip.Hide();
			}
		}

		/// <summary>
		/// 選択したセルのカラムを評価入力欄のみにフィルタリングする
		/// </summary>
		/// <param name="colms"></param>
		/// <returns></returns>
		protected override List<UltraGridColumn> GetColmunsFilterSelectedCell(List<UltraGridColumn> colms)
		{
			// This filters by column-level activation; cells locked one by one in InitializeRow
			// pass this filter and are rejected later in SetCellPastData.
			return colms.Where(q => !q.Hidden
				&& q.Key.StartsWith("NAIYO")
				&& q.CellActivation != Activation.NoEdit).ToList();
		}

		/// <summary>
		/// 選択しているセルを貼り付けできる文字列に変換
		/// </summary>
		/// <param name="grid"></param>
		/// <returns></returns>
		protected override string GetConvertSelectedCellsToTSVData(UltraGrid grid, List<UltraGridColumn> condColmuns)
		{
			string retVal = "";

			try
			{
				// 対象列の選択セルのみ取得
				List<UltraGridCell> selectedCells = new List<UltraGridCell>();
				foreach (UltraGridCell cell in grid.Selected.Cells)
				{
					// 対象列以外は取得しない
					if (condColmuns.FirstOrDefault(q => q.Key == cell.Column.Key) != null)
					{
						selectedCells.Add(cell);
					}
				}

				// 配列に変換する
				int xCount = selectedCells.Count / getCountSplitColumns(condColmuns);
				string[,] cellValues = new string[xCount, getCountSplitColumns(condColmuns)];

				int x = 0;
				int y = 0;
				// Cells are ordered by row index only; the ordering is stable, so cells in the
				// same row keep their selection order.
				foreach (UltraGridCell cell in selectedCells.OrderBy(i => i.Row.Index).ToList())
				{
					// 列数に達したら、次の行に移動する
					if (y == getCountSplitColumns(condColmuns))
					{
						y = 0;
						x++;
					}
					string val = cell.Value != null ? cell.Value.ToString() : string.Empty;
					cellValues[x, y] = val;
					y++;
				}

				// 配列を文字列に変換する
				string[] cellValueStrs = new string[cellValues.GetLength(0)];
				for (int i = 0; i < cellValues.GetLength(0); i++)
				{
					string[] cellValueStr = new string[cellValues.GetLength(1)];
					for (int j = 0; j < cellValues.GetLength(1); j++)
					{
						string str = cellValues[i, j];
						// In multi-line mode each value is quoted with its quotes doubled and CRLF
						// turned into LF, so He said "hi" becomes "He said ""hi""".
						if (base.isUsePastMultiLineMode)
						{
							str = str.Replace(@"""", @"""""");
							str = str.Replace("\r\n", "\n");
							str = "\"" + str + "\"";
						}
						cellValueStr[j] = str;
					}
					cellValueStrs[i] = string.Join("\t", cellValueStr);
				}
				// Columns are joined by tabs and rows by CRLF; if anything fails, the result stays
				// an empty string.
				retVal = string.Join("\r\n", cellValueStrs);
			}
			catch (Exception ex)
			{
				LoggerWrap.Warning(ex.Message, ex.StackTrace);
			}

			return retVal;
		}

		/// <summary>
		/// 選択したセルの列を取得
		/// </summary>
		/// <param name="grid"></param>
		/// <returns></returns>
		protected override List<UltraGridColumn> GetColumnsSelectedCells(UltraGrid grid)
		{
			List<UltraGridColumn> retVal = new List<UltraGridColumn>();
			try
			{
				foreach (UltraGridCell cell in grid.Selected.Cells)
				{
					// Each column is added once, in the order its first selected cell appears.
					if (retVal.Count(q => q.Key == cell.Column.Key) <= 0)
					{
						retVal.Add(cell.Column);
					}
				}
			}
			catch (Exception ex)
			{
				LoggerWrap.Warning(ex.Message, ex.StackTrace);
			}

			return retVal;
		}

		/// <summary>
		/// キーから分割したパーツ数を取得
		/// </summary>
		/// <returns></returns>
		int getCountSplitColumns(List<UltraGridColumn> columns)
		{
			List<string> splitColumns = new List<string>();
			foreach (UltraGridColumn column in columns)
			{
				string[] keys = column.Key.Split(___INDEX_DELIMITER);
				// The key is reduced to its first three parts, so "NAIYO_CUSTOM_3_99" counts as
				// "NAIYO_CUSTOM_3"; every key passed in must have at least three parts.
				string key = keys[0] + "_" + keys[1] + "_" + keys[2];
				if (splitColumns.IndexOf(key) < 0)
				{
					splitColumns.Add(key);
				}
			}
			return splitColumns.Count();
		}

		/// <summary>
		/// セルの貼り付け処理
		/// </summary>
		/// <param name="grid"></param>
		/// <param name="row"></param>
		/// <param name="column"></param>
		/// <param name="value"></param>
		protected override void SetCellPastData(UltraGrid grid, int row, UltraGridColumn column, string value)
		{
			string key = column.Key;
			UltraGridCell cell = grid.Rows[row].Cells[key];
			// 入力可能なセルのみ貼り付け可能
			if (cell.Activation != Activation.AllowEdit)
			{
				// A locked cell receives nothing from a paste.
				return;
			}

			bool allDataSelected = IsColumnsSelectedCells(grid, false);
			if (!allDataSelected)
			{
				// When IsColumnsSelectedCells returns false, each pasted value is length-checked
				// with a message; the value is stored whatever the check returns.
				_IsEffectiveGridActiveValue(cell, value, true);
			}
			cell.SetValue(value, true);
		}

		/// <summary>
		/// 要録セル以外が選択しようとされた場合はエラーにする
		/// </summary>
		protected override bool CheckIsOfYouroku(UltraGrid grid, bool dispMsg)
		{
			if (grid.ActiveCell == null)
			{
				// With no active cell the operation counts as blocked.
				return true;
			}

			// 要録以外が選択されている場合
			bool isInvalidYouroku = ugdRight.ActiveCell.Activation != Activation.AllowEdit;
			if (isInvalidYouroku)
			{
				if (dispMsg)
				{
					// この操作は無効です\n要録以外の内容を変更することはできません
					ShowNotifyErrorMessage("この操作は無効です\n要録以外の内容を変更することはできません");
				}
			}
			return isInvalidYouroku;
		}
		#endregion

		#region 登録済みデータ存在チェック

		/// <summary>
		/// 登録済みデータ存在チェック
		/// </summary>
		private bool _IsExistNaiyoData()
		{
			bool exist = false;
			if (ugdRight.ActiveRow == null)
			{
				// With no active row the grid counts as empty, and the overwrite prompt is
				// skipped.
				return false;
			}
			foreach (UltraGridRow gr in ugdRight.Rows)
			{
				foreach (UltraGridCell gc in gr.Cells)
				{
					// 入力用列で、値が入っている場合
					if (gc.Column.Key.StartsWith("NAIYO_") && gc.Column.Key.EndsWith("_99") && !gc.Value.IsNullValue())
					{
						exist = true;
						// The break leaves only the inner loop, but exist stays true, so one
						// filled "_99" cell is enough to return true.
						break;
					}
				}
			}
			return exist;
		}
		#endregion

		#region 置換ボタン

		/// <summary>
		/// 置換処理
		/// </summary>
		/// <param name="beforeText">置換前テキスト</param>
		/// <param name="afterText">置換後テキスト</param>
		protected override void OnReplaceTextSetRequest(string beforeText, string afterText)
		{
			bool intReplaced = false;

			// Replacement needs an active, editable cell outside edit mode and no data lock.
			if (ugdRight.ActiveCell != null &&
					!ugdRight.ActiveCell.IsInEditMode &&
					ugdRight.ActiveCell.Activation == Activation.AllowEdit &&
					!_IsDataLock)
			{   // 編集できる時

				// 置換前と置換後が入力されている場合
				if (!string.IsNullOrEmpty(beforeText) && ugdRight.ActiveCell.Value.ToString().Contains(beforeText))
				{
					// Activecell の置換処理
					ugdRight.ActiveCell.SetValue(ugdRight.ActiveCell.Value.ToString().Replace(beforeText, afterText), true);
					intReplaced = true;
				}
				// 置換前が空白で、置換後が入力されている場合
				else if (string.IsNullOrEmpty(beforeText) && string.IsNullOrEmpty(ugdRight.ActiveCell.Value.ToString()))
				{
					// アクティブセルへ置換後テキストを挿入
					ugdRight.ActiveCell.SetValue(afterText, true);
					intReplaced = true;
				}
			}

			if (!intReplaced)
			{
				// 前面にあるとメッセージが隠れてしまうので、最背面に移動しメッセージを出力
				SetTopMostReplaceTextWindow(false);
				ShowInformationMessage(NOT_REPLACE_MESSAGE);
				SetTopMostReplaceTextWindow(true);
			}
		}

		/// <summary>
		/// 一括置換処理
		/// </summary>
		/// <param name="beforeText">置換前テキスト</param>
		/// <param name="afterText">置換後テキスト</param>
		/// <param name="replaceCount">置換件数</param>
		protected override void OnAllReplaceTextSetRequest(string beforeText, string afterText, ref int replaceCount)
		{
			foreach (UltraGridRow grid in ugdRight.Rows)
			{
				foreach (UserCustomKomokuData userCustomKomokuData in _customTypeData.Where(q => q.IS_USE == 1).OrderBy(o => o.ORDERNO).ToList())
				{
					// カスタム観点CD（文字列）を取得
					string customTypeCd = userCustomKomokuData.CUSTOM_TYPE_CD.ToString();
					string nakiyoName = "NAIYO_CUSTOM_" + customTypeCd + "_99";

					// Each row's enabled custom cells are visited in ORDERNO order, and only
					// editable cells are changed while no data lock is set.
					if (grid.Cells[nakiyoName].Activation == Activation.AllowEdit && !_IsDataLock)
					{   // 編集できる時

						// 置換前と置換後が入力されている場合
						if (!string.IsNullOrEmpty(beforeText) && grid.Cells[nakiyoName].Value.ToString().Contains(beforeText))
						{
							// セルの置換処理
							replaceCount += grid.Cells[nakiyoName].Value.ToString().CountOf(beforeText);
							// The count adds every occurrence before replacing: "AB AB" searched
							// for "AB" adds 2.
							grid.Cells[nakiyoName].SetValue(grid.Cells[nakiyoName].Value.ToString().Replace(beforeText, afterText), true);

						}
						// 置換前が空白で、置換後が入力されている場合
						else if (string.IsNullOrEmpty(beforeText) && string.IsNullOrEmpty(grid.Cells[nakiyoName].Value.ToString()))
						{
							// セルへ置換後テキストを挿入
							grid.Cells[nakiyoName].SetValue(afterText, true);
							// With an empty search text each empty editable cell is filled and
							// counted as 1; replaceCount adds to the caller's value and is not
							// reset here.
							replaceCount++;
						}
					}
				}
			}
		}

		/// <summary>
		/// 一括で置換した後に結果を表示
		/// </summary>
		/// <param name="replaceCount"></param>
		protected override void ShowAllReplaceResult(int replaceCount)
		{
			// 前面にあるとメッセージが隠れてしまうので、最背面に移動しメッセージを出力
			SetTopMostReplaceTextWindow(false);

			try
			{
				// A count of zero shows the same message as a single replace that found nothing.
				if (replaceCount == 0)
				{
					ShowInformationMessage(NOT_REPLACE_MESSAGE);
				}
				else
				{
					ShowInformationMessage(string.Format(REPLACE_COUNT_MESSAGE, replaceCount));
				}

				// 表示時のイメージに戻す
				SetTopMostReplaceTextWindow(true);
			}
			catch (Exception ex)
			{
				// An error is only logged; if it happens before the final call, the replace window
				// stays behind other windows.
				LoggerWrap.Warning(ex.Message, ex.StackTrace);
			}
		}
		#endregion

		#region カスタム文例ボタン

		/// <summary>
		/// カスタム文例ボタンのペーストイベント
		/// </summary>
		/// <param name="customBunreiData"></param>
		protected override void CustomBunreiPasteRequest(string customBunreiData)
		{
			UltraGrid grid = ugdRight;
			// A lock on the term cancels the paste before any cell is checked.
			if (CheckIsDataLockOfGakki(true))
			{
				return;
			}

			if (ugdRight.ActiveCell != null && ugdRight.ActiveCell.Column.Key.StartsWith("NAIYO"))
			{
				// If the cell is in edit mode, locked, or the data is locked, nothing happens and
				// no message is shown.
				if (!ugdRight.ActiveCell.IsInEditMode &&
						ugdRight.ActiveCell.Activation == Activation.AllowEdit &&
						!_IsDataLock)
				{   // 編集できる時

					// Because edit mode is excluded here, _OnTuutiBunreiEvent inserts with
					// position 0.
					_OnTuutiBunreiEvent(grid, customBunreiData);
				}
			}
			else
			{
				ShowNotifyErrorMessage("入力欄を選択してください。");
			}
		}

		/// <summary>
		/// カスタム文例（一括）ボタンのペーストイベント
		/// </summary>
		/// <param name="customBunreiData"></param>
		protected override void CustomBunreiAllPasteRequest(string customBunreiData)
		{
			if (CheckIsDataLockOfGakki(true))
			{
				return;
			}

			if (ugdRight.ActiveCell != null && ugdRight.ActiveCell.Column.Key.StartsWith("NAIYO"))
			{
				// アクティブセルが選択済みかどうか
				if (ugdRight.ActiveCell.Selected)
				{
					// 選択しているセルの列を取得し評価入力欄のみにフィルタリングする
					List<UltraGridColumn> condColmuns = GetColmunsFilterSelectedCell(GetColumnsSelectedCells(ugdRight));

					// 選択された入力列のセルに文例を貼り付ける
					foreach (UltraGridColumn column in condColmuns)
					{
						// Key参照
						string key = column.Key;

						// For each selected input column, every row of the grid is changed, not
						// only the selected rows.
						foreach (UltraGridRow gr in ugdRight.Rows)
						{
							// カスタム項目単位で繰り返し
							foreach (UserCustomKomokuData userCustomKomokuData in _customTypeData.Where(q => q.IS_USE == 1).OrderBy(o => o.ORDERNO).ToList())
							{
								// カスタム観点CD（文字列）を取得
								string customTypeCd = userCustomKomokuData.CUSTOM_TYPE_CD.ToString();
								string nakiyoName = "NAIYO_CUSTOM_" + customTypeCd + "_99";

								// 対象項目と同じ列の場合処理実行
								if (key.Equals(nakiyoName))
								{
									if (gr.Cells[nakiyoName].Activation == Activation.AllowEdit && !_IsDataLock)
									{
										// 編集できる時
										gr.Cells[nakiyoName].SetValue(base.InsertContentToText(0, gr.Cells[nakiyoName].Value.ToString(), customBunreiData), true);
									}
								}
							}
						}
					}
				}
			}
			else
			{
				ShowNotifyErrorMessage("入力欄を選択してください。");
			}
		}

		#endregion

		#region コンポーネント デザイナーで生成されたコード

		/// <summary>
		/// 使用されているリソースをすべてクリーンアップします。
		/// </summary>
		/// <param name="disposing">マネージ リソースが破棄される場合 true、破棄されない場合は false です。</param>
		protected override void Dispose(bool disposing)
		{
			// Only the designer container is disposed here before the base class runs its own
			// disposal.
			if (disposing && (components != null))
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		/// <summary>
		/// デザイナー サポートに必要なメソッドです。このメソッドの内容を
		/// コード エディターで変更しないでください。
		/// </summary>
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
		}
		#endregion
	}
}
