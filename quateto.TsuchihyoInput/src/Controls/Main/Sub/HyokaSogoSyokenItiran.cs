/*
 * Runs the list-style input screen for the 総合所見 text, with a left grid bound to the cached Jido
 * rows and a right grid whose editable NAIYO column is bound to _dtSogoSyoken, a DataTable built
 * from the cached 総合所見 data. A class change on the left navi runs InitialaizeClassControl,
 * InitializeLoadData, SetupGrid and LoadGridData in that order. A term change skips the first
 * step. Cell edits set IsEdit. Save, print, Validate and OnUpdateData read it and write
 * _dtSogoSyoken to the database inside a TransactionScope. Length limits come from the custom
 * config XML, and the same table feeds printing and the C4th output.
 */
using Infragistics.Win.UltraWinGrid;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using System.Transactions;
using System.Data;
using System.Drawing.Printing;
using System.Xml.Linq;

using quateto.TsuchihyoInput.Logics;
using quateto.TsuchihyoInput.Controls.Main.Navi;
using quateto.TsuchihyoInput.Reports;
using quateto.Common;
using quateto.Common.Forms;
using quateto.Common.Controls.Main;
using quateto.Common.Controls.Main.Sub;
using quateto.Common.Controls.Main.Navi;
using quateto.Common.Misc;
using zaltaZo.Data.Entities;
using zaltaZo.Data.Constants;
using zaltaZo.Data.Enums;
using zaltaZo.Data.Models;
using zaltaZo.Common.Extensions;
using zaltaZo.Common.Utils;
using zaltaZo.TsuchihyoInput.Logics;
using GrapeCity.ActiveReports.Document;

namespace quateto.TsuchihyoInput.Controls.Main.Sub
{
	/// <summary>
	/// 総合所見一覧入力画面
	/// </summary>
	public class HyokaSogoSyokenItiran : HyokaGakusyuBaseForExcelOutput
	{
		/// <summary>
		/// 総合所見
		/// </summary>
		private const string ___TITLE = "総合所見";

		/// <summary>
		/// 置換対象がありませんでしたメッセージ文字列
		/// </summary>
		private const string NOT_REPLACE_MESSAGE = "置換対象がありませんでした。";

		/// <summary>
		/// 件の置換を行いましたメッセージ文字列
		/// </summary>
		private const string REPLACE_COUNT_MESSAGE = "{0}件の置換を行いました。";

		/// <summary>
		/// テスト分類コード（その他）
		/// </summary>
		private const int ___TEST_OTHER_CD = 1;

		/// <summary>
		/// 列インデックスの区切文字列
		/// </summary>
		private const char ___INDEX_DELIMITER = '_';

		/// <summary>
		/// 左部分のグリッドの幅
		/// </summary>
		private const int ___LEFT_GRID_WIDTH = 152;

		/// <summary>
		/// グリッド左位置
		/// </summary>
		private const int ___GRID_LEFT_POSITION = 4;

		/// <summary>
		/// グリッド上位置
		/// </summary>
		private const int ___GRID_TOP_POSITION = 0;

		/// <summary>
		/// （所見用）左右ｸﾞﾘｯﾄﾞのｽﾍﾟｰｽオフセット値
		/// </summary>
		private const int ___LEFT_RIGHT_SPACE_OFFSET = -2;

		/// <summary>
		/// （所見用）右グリッドの右スペースオフセット
		/// </summary>
		private const int ___RIGHT_SPACE_OFFSET = 4;

		/// <summary>
		/// （所見用）下グリッドの下スペースオフセット
		/// </summary>
		private const int ___BOTTOM_SPACE_OFFSET = 1;

		private const int ___TASSEI_TEST_TYPE = 22;

		/// <summary>
		/// 入力欄の最大文字数
		/// </summary>
		private const int ___INPUT_MAX_LENGTH = 400;

		/// <summary>
		/// 右部ナビ
		/// </summary>
		private RightNaviHyoka _rightNavi;

		/// <summary>
		/// カスタム設定XML
		/// </summary>
		private XElement _customConfigXML;

		/// <summary>
		/// 入力規制データ
		/// </summary>
		private List<ValidateData> _validateData;

		/// <summary>
		/// コンポーネント
		/// </summary>
		private System.ComponentModel.IContainer components;

		/// <summary>
		/// オブジェクト・コンストラクター
		/// </summary>
		public HyokaSogoSyokenItiran(LeftNavi uctlLeftNavi, RightNaviHyoka uctlRightNavi) : base()
		{
			this.HyokaSogoSyokenItiranLogic = new HyokaSogoSyokenItiranLogic(BLCLSID.HyokaSogoSyokenItiranLogic);

			// この呼び出しはデザイナーで必要です。
			InitializeComponent();

			// ここで初期化を追加します。
			_useCacheModeType = CACHE_MODE_TYPE.TSUCHIHYO;

			/// グリッドのセルのクリックアクションを指定する
			_GridCellClickAction = CellClickAction.CellSelect;

			// Kept false so that InitializeLeftNavi and OnLeftNaviChanged run their navi setup and
			// reload paths, because both branch on this flag.
			IsUnderDevelopmentFunc = false;

			// 画面タイトルを設定しております
			this.TitleName = ___TITLE;

			// 左右別ナビの参照
			this._leftNavi = uctlLeftNavi;
			this._rightNavi = uctlRightNavi;
			// 508 is also the code passed as a string to GetCustomReportSettingXML in
			// InitializeControl, so the navi and the custom settings refer to the same page code.
			this._rightNavi.subPageCode = 508;
			//画面ロード時にデータ貼り付けを複数行ﾓｰﾄﾞの切替を行う
			this.SetIsUsePastMultiLineMode(true);

			// 右クリックメニュー
			GridContextMenuStrip = new ContextMenuStrip();

			// 印刷ダイアログ
			_PrintDialog = new PrintDialog();
			//　コントロールのイベント

			//　画面のリサイズ
			Resize += new EventHandler(OnResize);
			//　左部のナビ情報変更通知
			LeftNaviChanged += new EventHandler(OnLeftNaviChanged);
			//　右部のナビ情報
			RightNaviChanged += new EventHandler(OnRightNaviChanged);
			//　データ登録処理
			UpdateData += new EventHandler(OnUpdateData);

			//　ウルトラグリッドのスクロールイベント
			// 左グリッド
			ugdLeft.AfterRowRegionScroll += new RowScrollRegionEventHandler(this.ugdLeft_AfterRowRegionScroll);
			ugdLeft.AfterCellActivate += new EventHandler(this.ugdLeft_AfterCellActivate);
			// 右グリッド
			ugdRight.KeyPress += new KeyPressEventHandler(ugd_KeyPress);
			// Only the right grid gets key, edit, colouring and update handlers. The left grid is
			// wired for scrolling and cell activation only.
			ugdRight.KeyDown += new KeyEventHandler(ugd_KeyDown);
			ugdRight.DoubleClickCell += new DoubleClickCellEventHandler(DoDoubleClickCell_EnterEditMode);
			ugdRight.Enter += new EventHandler(ugdRight_Enter);
			ugdRight.AfterRowRegionScroll += new RowScrollRegionEventHandler(this.ugdRight_AfterRowRegionScroll);
			ugdRight.AfterCellActivate += new EventHandler(this.ugdRight_AfterCellActivate);
			// This is the only handler in this class that sets IsEdit to true. The save, print,
			// Validate and OnUpdateData paths rely on that flag to decide whether to prompt.
			ugdRight.AfterCellUpdate += new CellEventHandler(ugdRight_AfterCellUpdate);
			// CellChange fires while the text is being edited, so the length message can appear
			// before the edit is committed.
			ugdRight.CellChange += new CellEventHandler(ugdRight_CellChange);
			// The activate and deactivate handlers work as a pair: one colours the NAIYO header
			// and the matching left-grid row, and the other resets those same colours.
			ugdRight.BeforeCellActivate += new CancelableCellEventHandler(ugdRight_BeforeCellActivate);
			ugdRight.BeforeCellDeactivate += new System.ComponentModel.CancelEventHandler(ugdRight_BeforeCellDeactivate);
			// 右クリックメニュー
			ugdRight.MouseDown += new MouseEventHandler(DoMouseDown_ContextMenuStrip);
			ugdRight.DoubleClickCell += new Infragistics.Win.UltraWinGrid.DoubleClickCellEventHandler(this.DoDoubleClickCell_EnterEditMode);
		}

		/// <summary>
		/// 総合所見ロジック
		/// </summary>
		private HyokaSogoSyokenItiranLogic HyokaSogoSyokenItiranLogic = new HyokaSogoSyokenItiranLogic(BLCLSID.HyokaSogoSyokenItiranLogic);

		/// <summary>
		/// オブジェクト・コンストラクター
		/// </summary>
		public HyokaSogoSyokenItiran()
		{
		}

		// 総合所見グリッドデータ
		private DataTable _dtSogoSyoken { get; set; }
		
		/// <summary>
		/// 画面の初期化を行います
		/// </summary>
		public override void InitializeControl()
		{
			// Exceptions are logged and shown but not rethrown, so InitialaizeClassControl still
			// goes on to set up both navis after a failure here.
			try
			{
				//サブボディをプロパティウィンドウから非表示にしておく
				pnlSubControl.Visible = false;
				// Docking is turned off so that SetupGrid and OnResize can place both grids with
				// explicit Left, Top, Width and Height values.
				ugdLeft.Dock = ugdRight.Dock = DockStyle.None;
				// 中間処理なし画面
				base.InterruptMode = false;
				// 画面タイトルの情報項目の設定
				_TitleInfoItems = new int[] { 1, 3 };
				// Called before _CurrentSettingValues is changed below and handed to the logic for
				// the title and the custom config lookup.
				base.SetCurrentSettingValues();
				// 文例配置
				_CurrentSettingValues.BunreiUserType = BUNREI_USE_TYPE.SOGO_SYOKEN;

				// 画面タイトルの表示
				base.UpdateTitle(TitleName, base.MakeTitleInfo(_TitleInfoItems));

				// カスタム設定の値取得
				_customConfigXML = HyokaSogoSyokenItiranLogic.GetCustomReportSettingXML("508", _CurrentSettingValues);
				// _validateData holds the per-column length limits read from the custom config.
				// _IsEffectiveGridActiveValue looks one up by column key and falls back to
				// ___INPUT_MAX_LENGTH when none is found.
				_validateData = HyokaSogoSyokenItiranLogic.GetValidateInputLength(_customConfigXML);
			}
			catch (Exception ex)
			{
				LoggerWrap.Error(ex.Message, ex.StackTrace);
				base.ShowExceptionMessage(ex);
			}
		}

		/// <summary>
		/// 左部ナビの初期化を行います
		/// </summary>
		public override void InitializeLeftNavi()
		{
			if (IsUnderDevelopmentFunc != true)
			{
				// suspendMode stays true while the list boxes and panels are reconfigured. It is
				// released before ResetGakunenOfCurrentClass.
				_leftNavi.suspendMode = true;
				_leftNavi.HideTangenListBox = true;
				_leftNavi.InitTangenListBox();

				// Only grdClass and grdGakki stay visible and the other four selectors are
				// collapsed, which matches OnLeftNaviChanged acting only on CLASS_CHANGE and
				// GAKKI_CHANGE.
				_leftNavi.grdGakunen.Visibility = System.Windows.Visibility.Collapsed;
				_leftNavi.grdClass.Visibility = System.Windows.Visibility.Visible;
				_leftNavi.grdKyoka.Visibility = System.Windows.Visibility.Collapsed;
				_leftNavi.grdGakki.Visibility = System.Windows.Visibility.Visible;
				_leftNavi.grdTangen.Visibility = System.Windows.Visibility.Collapsed;
				_leftNavi.grdJido.Visibility = System.Windows.Visibility.Collapsed;

				_leftNavi.HasNenkanGakkiListBox(true);
				_leftNavi.suspendMode = false;
				_leftNavi.ResetGakunenOfCurrentClass();
			}
		}

		/// <summary>
		/// 右部ナビの初期化を行います
		/// </summary>
		public override void InitializeRightNavi()
		{
			// リセットしている処理の中で、ナビ情報の書き込みを行ってしまうので
			// それを防ぐために一時的に書き込みを停止しておく
			_rightNavi.suspendMode = true;

			// The reset runs before the visibility and label settings below, so those settings are
			// the state left after it.
			_rightNavi.InitializeRightNavi();

			// 書込み・印刷・画面切替

			// 書き込み
			_rightNavi.fncSave.Visibility = System.Windows.Visibility.Visible;
			// 印刷
			_rightNavi.fncPrint.Visibility = System.Windows.Visibility.Visible;
			// 閉じる
			_rightNavi.fncReturn.Visibility = System.Windows.Visibility.Collapsed;

			// 個票切り替え
			_rightNavi.fncInputType.Visibility = System.Windows.Visibility.Visible;

			// 文例

			// 通知文例
			_rightNavi.fncReadBunrei.Visibility = System.Windows.Visibility.Visible;
			// カスタム文例
			_rightNavi.fncReadCustomBunrei.Visibility = System.Windows.Visibility.Visible;
			// 行挿入カスタム文例（非表示）
			_rightNavi.fncAddBunreiAll.Visibility = System.Windows.Visibility.Collapsed;
			// 個別行挿入カスタム文例（非表示）
			_rightNavi.fncAddBunreiSelect.Visibility = System.Windows.Visibility.Collapsed;

			// Excel出力
			_rightNavi.fncOutputExcel.Visibility = System.Windows.Visibility.Visible;
			// C4th反映
			_rightNavi.fncOutputC4th.Visibility = System.Windows.Visibility.Visible;

			// コピー・貼り付け
			// 所見グリッドにセルの選択が存在する場合に表示するコントロール（全所見共通）
			_rightNavi.fncGridControl.Visibility = System.Windows.Visibility.Visible;
			// These three buttons and the context menu built at the end of this method expose the
			// same copy, paste and undo actions.
			_rightNavi.btnCopyData.Visibility = System.Windows.Visibility.Visible;
			_rightNavi.btnClearData.Visibility = System.Windows.Visibility.Visible;
			_rightNavi.btnFromEmpty.Visibility = System.Windows.Visibility.Visible;
			// 切替ボタンを非表示
			_rightNavi.btnSmallPastData.Visibility = System.Windows.Visibility.Collapsed;

			// 置換
			_rightNavi.btnReplaceText.Visibility = System.Windows.Visibility.Visible;

			// 中間処理なし画面
			if (InterruptMode)
			{
				// InitializeControl sets InterruptMode to false, so when this method runs through
				// InitialaizeClassControl the return button stays collapsed.
				_rightNavi.fncReturn.Visibility = System.Windows.Visibility.Visible;
			}

			// 個票切り替えのラベルの設定
			_rightNavi.rbtnInputType_1.Content = "個人別";
			_rightNavi.rbtnInputType_2.Content = "一覧表";
			// The second radio button carries the list label and is checked, which marks this
			// screen as the list form.
			_rightNavi.rbtnInputType_2.IsChecked = true;

			// コピー、貼り付け、元に戻すのラベルの設定
			_rightNavi.btnCopyData.Content = "コピー";
			// The button names and labels differ: btnClearData carries the paste label and
			// btnFromEmpty the undo label. Which command each raises is decided in the navi, not
			// here.
			_rightNavi.btnClearData.Content = "貼り付け";
			_rightNavi.btnFromEmpty.Content = "元に戻す";

			// ナビ情報の書き込みを再開する
			_rightNavi.suspendMode = false;

			// The NAME values copy, past and del are the exact keys matched in
			// ContexMenuOfGrid_ItemClicked. Renaming one here leaves its menu item without an
			// action.
			var footerLinkName = new ContextMenuItems[]
			{
				new ContextMenuItems { NAME = "copy", TEXT = "コピー", IS_USE = true },
				new ContextMenuItems { NAME = "past", TEXT = "貼り付け", IS_USE = true },
				new ContextMenuItems { NAME = "del", TEXT = "削除", IS_USE = true }
			};

			// グリッドの右クリックメニューを作成
			base.CreateContexMenuOfGrid(footerLinkName.ToList());
		}

		/// <summary>
		/// クラス（学級）単位のコントロールを初期化します
		/// </summary>
		public override void InitialaizeClassControl()
		{
			// The order matters: InitializeControl loads _customConfigXML, which SetupGrid later
			// passes to the column builders.
			try
			{
				// 画面のコントロール初期化
				InitializeControl();

				// 左側ナビの初期化
				InitializeLeftNavi();

				// 右側ナビの初期化
				InitializeRightNavi();
			}
			catch (Exception ex)
			{
				LoggerWrap.Error(ex.Message, ex.StackTrace);
				base.ShowExceptionMessage(ex);
			}
		}

		/// <summary>
		/// 	フォームOPENの初期データ取得処理
		/// </summary>
		protected override void InitializeLoadData()
		{
			// The lock flag is stored in _IsDataLock, which the replace and bunrei handlers also
			// test directly. SetBoolIsDataLock hands the same value to the logic object.
			try
			{
				// データロック情報設定
				_IsDataLock = HyokaSogoSyokenItiranLogic.IsDataLockOfGakki(_CurrentSettingValues);
				// 追加・変更画面の値に、データロックプロパティの値を反映させる（その他系の登録メソッドで共通で使える）
				HyokaSogoSyokenItiranLogic.SetBoolIsDataLock(_IsDataLock);
				// データロックシンボルを更新
				base.UpdateDataLockSymbol(_IsDataLock);
			}
			catch (Exception ex)
			{
				LoggerWrap.Error(ex.Message, ex.StackTrace);
				base.ShowExceptionMessage(ex);
			}
		}

		/// <summary>
		/// 前よみ込み型画面のデータ読込メソッド（このメソッドの次にSetupGridメソッドが実行されます）
		/// </summary>
		protected override void PreLoadData()
		{
		}

		/// <summary>
		/// 画面のグリッドデータ初期化
		/// </summary>
		protected void InitializeGridData()
		{

		}


		/// <summary>
		/// 前よみ込み型画面のグリッド配置メソッド
		/// </summary>
		protected override UltraGrid[] FormGrids
		{
			get
			{
				return new UltraGrid[] { ugdLeft, ugdRight };
			}
		}

		/// <summary>
		/// データビュー、バンド、各セレクトグリッド等を初期化します
		/// </summary>
		protected override void SetupGrid()
		{
			// The base setup runs first, and then both DataSources are cleared so the band columns
			// can be rebuilt. LoadGridData binds fresh sources afterwards, and OnLeftNaviChanged
			// calls the two methods in that order.
			base.SetupGrid();

			ugdLeft.DataSource = null;
			ugdRight.DataSource = null;

			this.HyokaSogoSyokenItiranLogic.SetScaleOfGrid(_CurrentSettingValues);

			// 左部グリッドの初期化------------------------------------------------------------
			UltraGridBand layOutBandLeft = ugdLeft.DisplayLayout.Bands[0];
			// 列レイアウトスタイルにする
			layOutBandLeft.RowLayoutStyle = RowLayoutStyle.ColumnLayout;
			// The left columns come from the logic and the custom config XML, so InitializeControl
			// must have loaded _customConfigXML before this runs.
			this.HyokaSogoSyokenItiranLogic.AddDataColumnLeft(layOutBandLeft, null, false, false, _customConfigXML);
			// サイズを変更します

			// 左部グリッドの幅
			_ugdLefWidth = layOutBandLeft.CardWidthResolved + 2;
			// スクロールバーは既定の表示
			ugdLeft.DisplayLayout.Scrollbars = Scrollbars.Default;
			ugdLeft.DisplayLayout.EmptyRowSettings.ShowEmptyRows = true;

			ugdLeft.Left = ___GRID_LEFT_POSITION;
			ugdLeft.Top = ___GRID_TOP_POSITION;
			// The grid is one pixel shorter than the panel, and the right grid copies this height
			// below.
			ugdLeft.Height = (pnlSubBody.Height - 1);
			ugdLeft.Width = _ugdLefWidth;

			// 右部グリッドの初期化------------------------------------------------------------
			UltraGridBand layOutBandRight = ugdRight.DisplayLayout.Bands[0];
			// 列レイアウトスタイルにする
			layOutBandRight.RowLayoutStyle = RowLayoutStyle.ColumnLayout;
			this.HyokaSogoSyokenItiranLogic.AddDataColumnRight(layOutBandRight, null, false, false, _customConfigXML);
			// サイズを変更します

			// 空行を表示する
			ugdRight.DisplayLayout.EmptyRowSettings.ShowEmptyRows = true;

			// セルのツールチップを表示しない
			ugdRight.DisplayLayout.Override.TipStyleCell = TipStyle.Hide;

			ugdRight.Top = ugdLeft.Top;
			// Example: if the left width is 154 and the panel is 800 wide, Left = 4 + 154 - 2 =
			// 156 and Width = 800 - (154 + 4 - 2) - 4 = 640, so the right edge stops 4 pixels
			// short of the panel.
			ugdRight.Left = ___GRID_LEFT_POSITION + ugdLeft.Width + ___LEFT_RIGHT_SPACE_OFFSET;
			ugdRight.Width = pnlSubBody.Width - (ugdLeft.Width + ___GRID_LEFT_POSITION + ___LEFT_RIGHT_SPACE_OFFSET) - ___RIGHT_SPACE_OFFSET;
			ugdRight.Height = ugdLeft.Height;

			ugdRight.DisplayLayout.Override.CellDisplayStyle = CellDisplayStyle.PlainText;

			// Extended selection lets several NAIYO cells be selected at once for the multi-cell
			// copy, paste and delete helpers.
			SetupDisplayLayoutCellSelectMode(ugdRight, CellClickAction.CellSelect, SelectType.Extended);

		}

		/// <summary>
		/// グリッドのデータを読み込みます
		/// </summary>
		/// <returns>完了判断</returns>
		protected override bool LoadGridData()
		{
			try
			{
				// 左子項目表示部の作成
				ugdLeft.DataSource = new BindingSource(base.GetCacheOfJidoData, null);

				// 総合所見
				_dtSogoSyoken = this.HyokaSogoSyokenItiranLogic.CreateSogoSyokenForGridData(base.GetCacheOfSogoSyokenData, base.GetCacheOfJidoData, _CurrentSettingValues);
				// _dtSogoSyoken is the table that SaveData writes, PreviewPrint uses as the report
				// source and the C4th command copies. Edits in ugdRight reach it through this
				// BindingSource.
				ugdRight.DataSource = new BindingSource(_dtSogoSyoken, null);

				// ハイフネーション対応
				base.SetGridHyphenation(ugdRight);
			}
			catch (Exception ex)
			{
				LoggerWrap.Error(ex.Message, ex.StackTrace);
				// Unlike the other loaders, failures here are wrapped and rethrown, so callers
				// such as OnLeftNaviChanged do not catch them.
				throw new ApplicationException("総合所見グリッドデータの初期化に失敗しました。", ex);
			}

			return true;
		}

		/// <summary>
		/// 画面データ登録
		/// </summary>
		/// <returns>正常登録判断</returns>
		protected override bool SaveData()
		{
			return SaveData(true);
		}

		/// <summary>
		/// 画面データ登録
		/// </summary>
		/// <returns>正常登録判断</returns>
		protected override bool SaveData(bool messageDisp)
		{
			var result = false;
			try
			{
				// グリッドデーターをコミット
				base.PreSaveData();

				// After base.PreSaveData, clearing the active cells and the selection leaves no
				// cell active while the table is written.
				this.PreSave();

				using (TransactionScope transactionScope = new TransactionScope())
				{
					// データベースへの接続（格納したトランザクションスコープ機能を使用する場合に必要）
					_dcOfTsuchi.Connect();

					// The result decides the branch: doCommit is reached only on
					// ProcessingSuccess. Otherwise ret.Message is shown when it is not empty, and
					// result stays false.
					var ret = this.HyokaSogoSyokenItiranLogic.SetSogoSyokenData(_dcOfTsuchi, _dtSogoSyoken, _CurrentSettingValues);

					// COMMIT処理
					if (ret == ResultEnumStatus.ProcessingSuccess)
					{
						// COMMIT処理
						base.doCommit(transactionScope);

						// 登録ﾁｪｯｸ結果
						var valTxt = string.Empty;
						// The length check runs after the commit with isShowMsg false, so
						// over-long text is already saved. A pass shows the plain success text, a
						// failure with a message adds it on a second line, and a failure with an
						// empty message shows nothing. IsValidate is then set to true regardless.
						if (_ValidateSaveData(false, ref valTxt))
						{
							base.ShowNotifyInformationMessage("正常に登録しました");
						}
						else if (!string.IsNullOrEmpty(valTxt))
						{
							valTxt = string.Format("正常に登録しました\r\n{0}", valTxt);
							base.ShowNotifyInformationMessage(valTxt);
						}
						result = true;

						// 登録済み
						_quatetoCache.IsValidate = true;
					}
					else if (!string.IsNullOrEmpty(ret.Message))
					{
						base.ShowNotifyErrorMessage(ret.Message);
					}
				}

				// 所見キャッシュ再取得
				if (result)
				{
					var classCd = this._CurrentSettingValues.ClassCd;
					// Runs after the scope is disposed but before finally disconnects _dcOfTsuchi.
					// It re-reads the current class's cache so the next LoadGridData builds from
					// the saved rows.
					this._quatetoCache.AppRecodeData.SogoSyokenData = HyokaSogoSyokenItiranLogic.GetCaheDataByClassOfSogoSyoken(_dcOfTsuchi, classCd);
				}
			}
			catch (System.Exception e)
			{
				// Any failure during save is logged as a warning and shown to the user, and the
				// method returns false.
				LoggerWrap.Warning(e.Message, e.StackTrace);
				base.ShowExceptionMessage(e);
			}
			finally
			{
				// 登録直後のセルのアクティブ化によるアクティブセルのリセットを抑止する
				_isInvalidResetOfActiveCell = true;
				// Together with the flag set above, this runs on every exit, so the next
				// ugdRight_Enter keeps the current active cell instead of jumping to row 0.
				_dcOfTsuchi.DisConnect();
			}

			return result;
		}

		/// <summary>
		/// 追加処理前処理
		/// </summary>
		public void PreSave()
		{
			try
			{
				// アクティブセル解除
				ugdLeft.ActiveCell = null;
				// Failures while clearing the active cells and selection are only logged as
				// warnings, so the save continues.
				ugdRight.ActiveCell = null;
				ugdRight.Selected.Cells.Clear();
			}
			catch (Exception ex)
			{
				LoggerWrap.Warning(ex.Message, ex.StackTrace);
			}
		}

		#region フォーム検証イベント
		/// <summary>
		/// フォーム検証イベント
		/// </summary>
		/// <returns>検証OK判断</returns>
		public override bool Validate()
		{
			try
			{
				// データロック判定
				if (base.CheckIsDataLockOfGakki(true))
				{
					// When CheckIsDataLockOfGakki reports true, validation passes without offering
					// to save.
					return true;
				}

				if (this.IsEdit)
				{

					// The bunrei, replace and custom bunrei windows are closed before the yes/no
					// prompt is shown.
					base.CloseTuutiBunreiWindow();
					base.CloseReplaceTextWindow();
					base.CloseInsertCustomBunreiWindow();

					// Yes saves without the extra flag and fails validation if the save fails. No
					// discards the pending state by clearing IsEdit and marking the cache valid,
					// so the caller may proceed.
					if (base.ShowYesNoMessage("データが変更されております。保存しますか？"))
					{
						// データベースへの登録
						if (this.SaveData(false) == false)
						{
							_quatetoCache.IsValidate = false;
							return false;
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
				// Logged and rethrown, so a failure inside the save prompt reaches the caller of
				// Validate.
				throw;
			}
		}
		#endregion

		#region 登録前ﾁｪｯｸ
		/// <summary>
		/// 登録前ﾁｪｯｸ
		/// </summary>
		/// <returns></returns>
		private bool _ValidateSaveData()
		{
			var outMsg = string.Empty;
			// This overload shows the error message itself, and the out text is discarded.
			return _ValidateSaveData(true, ref outMsg);
		}

		/// <summary>
		/// 登録前ﾁｪｯｸ
		/// </summary>
		/// <param name="isShowMsg"></param>
		/// <returns></returns>
		private bool _ValidateSaveData(bool isShowMsg, ref string outMsg)
		{
			var result = true;
			try
			{
				var grid = ugdRight;
				var existItems = new List<int>();

				// グリッド入力情報とデータの相違確認

				foreach (UltraGridRow row in grid.Rows)
				{
					// Only the NAIYO cell of each row is checked. The loop stops at the first
					// failing row, which _IsEffectiveGridActiveValue has already activated. An
					// empty grid passes.
					var cell = row.Cells["NAIYO"];

					if (!this._IsEffectiveGridActiveValue(cell, cell.Value.ToString(), isShowMsg, ref outMsg))
					{
						if (!cell.Column.Hidden)
						{
							// For a visible column, the failing cell's selection is toggled and
							// its text selected.
							grid.PerformAction(UltraGridAction.ToggleCellSel);

							cell.SelectAll();
							// Copies the right grid's scroll position to the left grid so the Jido
							// name stays next to the failing text.
							this.ugdLeft.ActiveRowScrollRegion.ScrollPosition = grid.ActiveRowScrollRegion.ScrollPosition;
						}

						result = false;
						return false;
					}
				}
			}
			catch (System.Exception e)
			{
				LoggerWrap.Error(e.Message, e.StackTrace);
				throw new ApplicationException("登録前ﾁｪｯｸで例外が発生しました。", e);
			}
			finally
			{
				// IsValidate mirrors the check result on every exit, including the early return
				// from inside the loop.
				_quatetoCache.IsValidate = result;
			}

			return result;
		}
		#endregion

		#region 入力規制
		/// <summary>
		/// 入力欄の入力規制チェック確認
		/// </summary>
		/// <returns></returns>
		private bool _IsEffectiveGridActiveValue(UltraGridCell cell, string targetValue, bool isShowMsg)
		{
			var outMsg = string.Empty;
			// The message text is discarded, and isShowMsg alone decides whether the user sees it.
			return _IsEffectiveGridActiveValue(cell, targetValue, isShowMsg, ref outMsg);
		}

		/// <summary>
		/// 入力欄の入力規制チェック確認
		/// </summary>
		/// <param name="isShowMsg"></param>
		/// <returns></returns>
		private bool _IsEffectiveGridActiveValue(UltraGridCell cell, string targetValue, bool isShowMsg, ref string outMsg)
		{
			var result = true;
			try
			{
				var key = cell.Column.Key;
				var vd = this.HyokaSogoSyokenItiranLogic.GetValidateValue(this._validateData, key);
				// Example: a limit entry with VALUE "200" gives maxLen 200, and no entry gives
				// 400. A VALUE that int.Parse rejects ends in the catch below, which logs it and
				// returns true.
				var maxLen = vd != null? int.Parse(vd.VALUE): ___INPUT_MAX_LENGTH;

				// The trimmed text is checked, so leading and trailing spaces do not count toward
				// the limit passed to CheckByteLength.
				if (!base.CheckByteLength(targetValue.Trim(), maxLen))
				{
					// Activating the cell makes the one that broke the limit the active cell,
					// which _ValidateSaveData relies on for selection and scrolling.
					cell.Activate();

					var itemName = vd != null ? vd.CAPTION : ___TITLE;
					// maxLen is halved for the message: the default 400 is reported as at most 200
					// full-width characters. The message is copied to outMsg whether or not it is
					// shown.
					var msg = string.Format("「{0}」の入力文字数が制限をこえました\n最大{1}文字（全角）までにしてください", itemName, maxLen / 2);
					outMsg = msg;
					if (isShowMsg)
					{
						base.ShowNotifyErrorMessage(msg);
					}
					result = false;
				}
			}
			catch (System.Exception e)
			{
				LoggerWrap.Warning(e.Message, e.StackTrace);
			}

			return result;
		}
		#endregion

		/// <summary>
		/// 画面リサイズ
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		protected override void OnResize(object sender, EventArgs e)
		{
			// 画面リサイズ時に調整を行う
			ugdLeft.Height = (pnlSubBody.Height - 1);
			// This mirrors the placement in SetupGrid. _ugdLefWidth is reused rather than
			// recomputed, so the left width only changes when SetupGrid runs again.
			ugdLeft.Width = _ugdLefWidth;
			ugdRight.Left = ___GRID_LEFT_POSITION + ugdLeft.Width + ___LEFT_RIGHT_SPACE_OFFSET;
			ugdRight.Width = pnlSubBody.Width - (ugdLeft.Width + ___GRID_LEFT_POSITION + ___LEFT_RIGHT_SPACE_OFFSET) - ___RIGHT_SPACE_OFFSET;
			ugdRight.Height = ugdLeft.Height;
		}

		/// <summary>
		/// データ保存
		/// 	表示されている総合データの保存
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void OnUpdateData(object sender, EventArgs e)
		{
			// The three helper windows are closed before any prompt so they do not stay open over
			// it.
			base.CloseTuutiBunreiWindow();
			base.CloseReplaceTextWindow();
			base.CloseInsertCustomBunreiWindow();

			// 未入力ﾁｪｯｸ
			if (this.IsNotEntryJido()) return;
			// データロック ﾁｪｯｸ
			if (base.CheckIsDataLockOfGakki(true)) return;

			// A save is only offered when IsEdit is set, and the return value of SaveData is not
			// inspected here.
			if (IsEdit)
			{
				if (base.ShowYesNoMessage("表示されている総合所見の設定を登録しますか？"))
				{
					// データベースへの登録
					this.SaveData();
				}
			}
			else
			{
				base.ShowNotifyInformationMessage("既に登録済みです");
			}
		}

		/// <summary>
		/// 左部ナビの情報変更通知
		/// 	ナビゲーションの情報が変更された時に実行される
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void OnLeftNaviChanged(object sender, EventArgs e)
		{
			if (IsUnderDevelopmentFunc != true)
			{
				// The current settings are refreshed before the reload calls below read
				// _CurrentSettingValues.
				base.SetCurrentSettingValues();
				// The event arguments must be a SubBase.NaviEventArgs, otherwise this cast throws.
				SubBase.NaviEventArgs args = (SubBase.NaviEventArgs)e; /* 左部ナビでの押下ﾎﾞﾀﾝ処理 */
				// データ更新
				switch (args.eventCommand)
				{
					// A class change runs the full chain: control and navi init, lock check, grid
					// rebuild, then data binding.
					case (int)LEFTNAVI_EVENT_TYPE.CLASS_CHANGE:
						// Class変更処理

						// 画面のコントロール初期化
						// 左側ナビの初期化
						// 右側ナビの初期化
						this.InitialaizeClassControl();

						// 画面OPEN時の初期データ取得処理
						this.InitializeLoadData();

						// グリッド初期化
						this.SetupGrid();

						// データ読込
						this.LoadGridData();

						break;
					// A term change skips InitialaizeClassControl, so _customConfigXML and
					// _validateData keep the values loaded for the current class.
					case (int)LEFTNAVI_EVENT_TYPE.GAKKI_CHANGE:
						// 学期変更処理

						// 画面OPEN時の初期データ取得処理
						this.InitializeLoadData();

						// グリッド初期化
						this.SetupGrid();

						// データ読込
						this.LoadGridData();

						break;
					default:
						break;
				}
			}

			// 画面タイトルの表示
			base.UpdateTitle(TitleName, base.MakeTitleInfo(_TitleInfoItems));
			// The title update and InitializeGridView run for every event, including when the
			// switch takes no branch.
			InitializeGridView();
		}

		/// <summary>
		/// 右部ナビの情報変更通知
		/// 	ナビゲーションの情報が変更された時に実行される
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void OnRightNaviChanged(object sender, EventArgs e)
		{

			// 中間メニュー表示
			if (((SubBase.NaviEventArgs)e).eventCommand == (int)RIGHTNAVI_COMMON_EVENT_TYPE.TUUTI_BUNREI)
			{
				// Each command below closes the other helper windows before acting, so only one is
				// open at a time.
				base.CloseReplaceTextWindow();
				base.CloseInsertCustomBunreiWindow();

				// 通知文例ウィンドウ表示
				base.ShowTuutiBunreiWindow(this._CurrentSettingValues);
			}

			// 保存
			if (((SubBase.NaviEventArgs)e).eventCommand == (int)RIGHTNAVI_COMMON_EVENT_TYPE.SAVE)
			{
				base.CloseTuutiBunreiWindow();
				base.CloseReplaceTextWindow();
				base.CloseInsertCustomBunreiWindow();

				// Save path: nothing happens if IsNotEntryJido or the lock check returns true.
				// With no edits the user gets a no-data message.
				base.SetCurrentSettingValues();
				if (this.IsNotEntryJido()) return;
				if (base.CheckIsDataLockOfGakki(true)) return;

				if (IsEdit)
				{
					if (base.ShowYesNoMessage("データが変更されております。保存しますか？"))
					{
						// データベースへの登録
						if (this.SaveData() == false)
						{
							return;
						}
					}
				}
				else
				{
					base.ShowNotifyInformationMessage("登録対象データがありません。");
					return;
				}
			}

			// 印刷
			if (((SubBase.NaviEventArgs)e).eventCommand == (int)RIGHTNAVI_COMMON_EVENT_TYPE.PRINT)
			{
				base.CloseTuutiBunreiWindow();
				base.CloseReplaceTextWindow();
				base.CloseInsertCustomBunreiWindow();

				// Print path: when there are edits, the user may save first, and a failed save
				// cancels printing. If the user declines, printing still runs on the edited,
				// unsaved _dtSogoSyoken.
				base.SetCurrentSettingValues();
				if (this.IsNotEntryJido()) return;
				if (IsEdit)
				{
					if (base.ShowYesNoMessage("データが変更されております。保存しますか？"))
					{
						// データベースへの登録
						if (this.SaveData(false) == false)
						{
							return;
						}
					}
				}

				Printout();
			}

			// グリッドへのデータ貼り付け処理
			if (ugdRight.ActiveCell != null)
			{
				// コピー処理
				if (((SubBase.NaviEventArgs)e).eventCommand == (int)RIGHTNAVI_COMMON_EVENT_TYPE.COPY_DATA)
				{
					// データロック ﾁｪｯｸ
					if (base.CheckIsDataLockOfGakki(true)) return;
					if (ugdRight.ActiveCell != null)
					{
						this.CopyMultiSelectedCellsOfGrid(ugdRight);
					}
				}

				// 貼り付け処理
				if (((SubBase.NaviEventArgs)e).eventCommand == (int)RIGHTNAVI_COMMON_EVENT_TYPE.PAST_DATA)
				{
					// データロック ﾁｪｯｸ
					if (base.CheckIsDataLockOfGakki(true)) return;
					this.PastMultiSelectedCellsOfGrid(ugdRight);
				}

				// 元に戻す(Cancel)処理
				if (((SubBase.NaviEventArgs)e).eventCommand == (int)RIGHTNAVI_COMMON_EVENT_TYPE.CLEAR_DATA)
				{
					// データロック ﾁｪｯｸ
					if (base.CheckIsDataLockOfGakki(true)) return;
					// CancelRow reverts the uncommitted changes of the active row.
					ugdRight.PerformAction(UltraGridAction.CancelRow);
				}
			}

            // Excel出力
            if (((SubBase.NaviEventArgs)e).eventCommand == (int)RIGHTNAVI_COMMON_EVENT_TYPE.EXCEL)
            {
				base.CloseTuutiBunreiWindow();
				base.CloseReplaceTextWindow();
				base.CloseInsertCustomBunreiWindow();

				base.SetCurrentSettingValues();
				if (this.IsNotEntryJido()) return;

				// Excel output runs without a save prompt or lock check, only the IsNotEntryJido
				// test.
				this.ExcelOutPut();
			}

			// C4th反映
			if (((SubBase.NaviEventArgs)e).eventCommand == (int)RIGHTNAVI_COMMON_EVENT_TYPE.C4TH)
			{
				base.CloseTuutiBunreiWindow();
				base.CloseReplaceTextWindow();
				base.CloseInsertCustomBunreiWindow();

				base.SetCurrentSettingValues();
				if (this.IsNotEntryJido()) return;
				// C4th反映
				var newDt = _dtSogoSyoken.Clone(); //原本からコピー
				foreach(DataRow r in _dtSogoSyoken.Rows){
					newDt.Rows.Add(r.ItemArray);
				}
				// NAIYO becomes HYOKA_0_0_0 and an empty HANTEI_0 column is added. kantenData
				// below describes one entry whose KANTEN_CD is 0 and whose names are the screen
				// title.
				newDt.Columns["NAIYO"].ColumnName = "HYOKA_0_0_0";
				newDt.Columns.Add("HANTEI_0");

				var kantenData = new KyokaHasKantenData
				{
					KYOKA_NAME = this.TitleName,
					KantenData = new List<KantenData>
					{
						new KantenData
						{
							KANTEN_NAME = this.TitleName,
							KANTEN_CD = 0
						}
					},
				};

				var c4thArg = new C4thColumnProperties();
				//　左揃えモード
				c4thArg.Kanten.TextHAlign = InfragisticsHAlign.Left;
				// The single KyokaHasKantenData list and the left-aligned text are passed with the
				// renamed copy.
				this.OutputForC4th(newDt, new List<KyokaHasKantenData> { kantenData }, c4thArg);
			}
			
			// 置換ウィンドウ表示
			if (((SubBase.NaviEventArgs)e).eventCommand == (int)RIGHTNAVI_COMMON_EVENT_TYPE.REPLACE_TEXT)
			{
				// The replace window is opened after closing the other two windows. It later calls
				// back into the replace handlers below.
				base.CloseTuutiBunreiWindow();
				base.CloseInsertCustomBunreiWindow();

				// 置換ウィンドウ表示
				base.ShowReplaceTextWindow();
			}

			// カスタム文例の行挿入ウィンドウを表示
			if (((SubBase.NaviEventArgs)e).eventCommand == (int)RIGHTNAVI_COMMON_EVENT_TYPE.TUUTI_CUSTOM_BUNREI)
			{
				// The custom bunrei window is opened for the current GakunenCd.
				base.CloseTuutiBunreiWindow();
				base.CloseReplaceTextWindow();

				// 行挿入カスタム文例ウィンドウ表示
				base.ShowInsertCustomBunreiWindow(this._CurrentSettingValues.GakunenCd);
			}
		}

        #region 所見グリッドのイベントメソッド

		/// <summary>
		/// 右グリッドの編集行がアクティブになった際、
		/// 行が編集出来るようにカードビューの編集中行を戻す
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void ugdRight_Enter(object sender, EventArgs e)
		{
			try
			{
				var ugdControl = ugdRight;

				// Right after a save the flag is set, so this entry returns early and leaves the
				// active cell unchanged. The finally block then clears the flag, so only the next
				// entry is affected.
				if (this._isInvalidResetOfActiveCell)
				{
					// アクティブセル状態がリセットされていない場合は、ﾌﾗｸﾞを保持のみにして
					// アクティブセルを強制的にリセットしない
					return;
				}

				if (0 < ugdControl.Rows.Count && ugdControl.ActiveCell == null)
				{
					// Without an active cell, focus on the grid activates the first cell of row 0,
					// and an empty grid is left as is.
					ugdControl.ActiveCell = ugdControl.Rows[0].Cells[0];
				}
			}
			catch (System.Exception ex)
			{
				LoggerWrap.Error(ex.Message, ex.StackTrace);
			}
			finally
			{
				this._isInvalidResetOfActiveCell = false;
			}
		}

		/// <summary>
		/// 右グリッドの編集行のデータ編集時に、
		/// IMEが入力可能状態で立ち上がるようにする
		/// </summary>
		/// <param name="sender">イベント発生オブジェクト</param>
		/// <param name="e">イベントパラメータ</param>
		private void ugdRight_PreviewKeyDown(object sender, PreviewKeyDownEventArgs e)
		{
			try
			{
				var ugdControl = (UltraGrid)sender;

				var edt = (Infragistics.Win.EditorWithText)ugdControl.ActiveCell.EditorResolved;
				edt.TextBox.ImeMode = ImeMode.On;
				// 選択したセルを編集できるように編集モードにする
				CellActionEnterEditMode((UltraGrid)sender, e.Modifiers, e.KeyCode);
			}
			catch (System.Exception ex)
			{
				LoggerWrap.Warning(ex.Message, ex.StackTrace);
			}
		}

		/// <summary>
		/// キー入力イベント
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void ugd_KeyPress(object sender, KeyPressEventArgs e)
		{
			var ugdControl = (UltraGrid)sender;
			if (ugdControl.ActiveCell == null) return;

			// Enter outside edit mode moves the cursor. Inside edit mode it only runs the length
			// check with a message, leaving the move to the grid.
			if (e.KeyChar == (char)Keys.Enter)
			{
				// 入力確定も兼ねてｶｰｿﾙ移動を行う。
				try
				{
					// 非編集状態
					if (ugdControl.ActiveCell.IsInEditMode == false)
					{
						// _MoveCursor always works on ugdRight, the only grid this handler is
						// attached to.
						this._MoveCursor();
					}
					// 編集状態
					else
					{
						// 入力規制ﾁｪｯｸ
						var tarSelectValue = ugdControl.ActiveCell.Text;
						this._IsEffectiveGridActiveValue(ugdControl.ActiveCell, tarSelectValue, true);

					}
				}
				catch (System.Exception ex)
				{
					LoggerWrap.Warning(ex.Message, ex.StackTrace);
				}
			}
			else if (IsKeyPressCanEnterEditMode(ugdControl, e))
			{
				// 半角スペースも編集モードにする
				DoEnterEditMode(ugdControl, e);
			}
		}

		/// <summary>
		/// カスタムセルナビ
		/// </summary>
		/// <param name="sender">イベント発生オブジェクト</param>
		/// <param name="e">イベントパラメータ</param>
		private void ugd_KeyDown(object sender, KeyEventArgs e)
		{
			try
			{
				var ugdControl = (UltraGrid)sender;

				if (ugdControl.ActiveCell == null) return;

                // The base cursor-key handling runs before the copy, paste and delete shortcuts
                // are checked.
                this.SetActionCursorKeyOfGrid(ugdControl, e);

                switch (e.KeyData)
                {
					// Ctrl+C, Ctrl+V and Delete act on the selected cells only outside edit mode.
					// Inside edit mode the text box keeps its normal behaviour.
					case (Keys)(((int)Keys.C) | ((int)Keys.Control)):
						// 編集モード中は通常のテキストボックス操作を行うためグリッドの操作を判定
						if (ugdControl.ActiveCell.IsInEditMode == false)
						{
							this.CopyMultiSelectedCellsOfGrid(ugdControl);
							e.Handled = true;
						}
						break;
					case (Keys)(((int)Keys.V) | ((int)Keys.Control)):
						// 編集モード中は通常のテキストボックス操作を行うためグリッドの操作を判定
						if (ugdControl.ActiveCell.IsInEditMode == false)
						{
							this.PastMultiSelectedCellsOfGrid(ugdControl);
							e.Handled = true;
						}
						break;
					case Keys.Delete:
						// 編集モード中は通常のテキストボックス操作を行うためグリッドの操作を判定
						if (ugdControl.ActiveCell.IsInEditMode == false)
						{
							this.DeleteMultiSelectedCellsOfGrid(ugdControl);
							e.Handled = true;
						}
						break;
				}

                // Every key except Return is passed to CellActionEnterEditMode, including the
                // shortcuts handled above.
                if (e.KeyData != Keys.Return)
				{
					// 編集モードに切り替える
					CellActionEnterEditMode((UltraGrid)sender, e.Modifiers, e.KeyCode);
				}
			}
			catch (System.Exception ex)
			{
				LoggerWrap.Error(ex.Message, ex.StackTrace);
			}
		}

		/// <summary>
		/// カーソル移動
		/// </summary>
		private void _MoveCursor()
		{
			var ugdControl = ugdRight;

			var tarRowStart = 0;

			// 現在のレイアウトから取得
			var tarRowEnd = ugdControl.Rows.Count - 1;
			var tarClumnStart = 0;
			// Columns whose label position is None or whose key starts with HEAD_ are left out of
			// the movement range.
			var emptyCols = this.GetColumnsCollectionArray(ugdControl.DisplayLayout.Bands[0].Columns)
				.Where(q => q.RowLayoutColumnInfo.LabelPosition != LabelPosition.None
				&& !q.Key.StartsWith("HEAD_"))
				.ToArray();
			var tarClumnEnd = emptyCols.Count() - 1;

			// 末尾の非表示列をｶｳﾝﾄに含めないようにする
			for (var tmp = tarClumnEnd; tmp > 0; tmp--)
			{
				if (!emptyCols[tmp].Hidden)
				{
					break;
				}
				tarClumnEnd--;
			}

			var cursorMove = _CurrentSettingValues.CursorMove;
			ugdControl.Selected.Cells.Clear();
			// The selection is cleared, and GetNextMoveCell picks the next cell within rows 0 to
			// Count-1 according to the CursorMove setting.
			ugdControl.ActiveCell = base.GetNextMoveCell(ugdControl, tarRowStart, tarRowEnd, tarClumnStart, tarClumnEnd, cursorMove);
			// 選択状態(移動後のcell)にする
			ugdControl.ActiveCell.Selected = true;
		}

		/// <summary>
		/// グリッドのセルを編集する場合の処理
		/// </summary>
		/// <param name="sender">イベント発生オブジェクト</param>
		/// <param name="e">イベントパラメータ</param>
		private void ugdRight_CellChange(object sender, CellEventArgs e)
		{
			if (e.Cell.Column.Key.StartsWith("NAIYO"))
			{
				// 入力規制ﾁｪｯｸ
				var tarSelectValue = e.Cell.Text;
				// The check uses the cell's current editor text, so the message can appear before
				// the value is committed.
				this._IsEffectiveGridActiveValue(e.Cell, tarSelectValue, true);
			}
		}

		/// <summary>
		/// グリッドのセルを入力したときの編集状態の設定
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void ugdRight_AfterCellUpdate(object sender, CellEventArgs e)
		{
			// Values are compared as strings. Typing the original text back does not clear IsEdit,
			// because it is only reset in Validate.
			if (e.Cell.Value.ToString() != e.Cell.OriginalValue.ToString())
			{
				IsEdit = true;
			}
		}

		/// <summary>
		/// グリッドのセル選択変更時
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void ugdRight_BeforeCellActivate(object sender, CancelableCellEventArgs e)
		{
			// 右部グリッドの項目色付け
			if (e.Cell.Column.Key.StartsWith("NAIYO"))
			{
				var TargetKey = "NAIYO";
				// The same row index is used in both grids, so the right table's rows must line up
				// one-for-one with the left grid's Jido rows.
				int index = e.Cell.Row.Index;
				e.Cell.Band.Columns[TargetKey].Header.Appearance.BackColor = Constants.INPUT_SENTAKU_BACKCOLOR;

				ugdLeft.Rows[index].Cells["SYUSSEKI_BANGO"].Appearance.BackColor = Constants.INPUT_SENTAKU_BACKCOLOR;
				ugdLeft.Rows[index].Cells["JIDO_NAME"].Appearance.BackColor = Constants.INPUT_SENTAKU_BACKCOLOR;

				// The grid's IME is switched on whenever a NAIYO cell is about to become active.
				ugdRight.ImeMode = ImeMode.On;
			}
			// The left grid's selection is cleared on every activation, whether or not the cell is
			// in NAIYO.
			ugdLeft.Selected.Cells.Clear();
		}

		/// <summary>
		/// グリッドのセル変更イベント
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void ugdRight_BeforeCellDeactivate(object sender, System.ComponentModel.CancelEventArgs e)
		{
			// ActiveCell is still the cell being left at this point, so its row and column decide
			// which colours are reset.
			var TargetKeyRow = ugdRight.ActiveCell.Column.Key;
			// カーソルが抜けたセルの項目色付けをもどす
			if (TargetKeyRow.StartsWith("NAIYO"))
			{
				var TargetKey = "NAIYO";
				int index = ugdRight.ActiveCell.Row.Index;
				ugdRight.DisplayLayout.Bands[0].Columns[TargetKey].Header.Appearance.ResetBackColor();

				ugdLeft.Rows[index].Cells["SYUSSEKI_BANGO"].Appearance.ResetBackColor();
				ugdLeft.Rows[index].Cells["JIDO_NAME"].Appearance.ResetBackColor();
			}
		}
		#endregion

		#region 通知文例
		/// <summary>
		/// 通知文例単文貼り付け要求イベント
		/// </summary>
		/// <param name="value">通知文例データ</param>
		protected override void OnPastTuutiBunreiSetRequest(string value)
		{
			var grid = ugdRight;

			// データロック ﾁｪｯｸ
			if (base.CheckIsDataLockOfGakki(true)) return;

			// _OnTuutiBunreiEvent inserts the text. The length check then runs on the cell's
			// resulting value and shows a message when it is over the limit.
			this._OnTuutiBunreiEvent(grid, value);

			if (grid.ActiveCell != null)
			{
				var val = grid.ActiveCell.Value != null ? grid.ActiveCell.Value.ToString() : "";
				this._IsEffectiveGridActiveValue(grid.ActiveCell, val, true);
			}
		}

		/// <summary>
		/// 通知文例処理
		/// </summary>
		/// <param name="grid"></param>
		/// <param name="pastValue"></param>
		private void _OnTuutiBunreiEvent(UltraGrid grid, string pastValue)
		{
			try
			{
				int SelStart = 0;
				// Insertion happens only into a NAIYO cell. Any other active cell, or none, shows
				// the select-a-field message.
				if (grid.ActiveCell != null &&
					(grid.ActiveCell.Column.Key.StartsWith("NAIYO")))
				{
					// 編集中なら選択開始位置を取得
					if (grid.ActiveCell.IsInEditMode)
					{
						// The insert position is the caret when the cell is being edited, and 0
						// when it is not.
						SelStart = grid.ActiveCell.SelStart;
					}

					var val = grid.ActiveCell.Value != null ? grid.ActiveCell.Value.ToString() : "";
					grid.ActiveCell.SetValue(base.InsertContentToText(SelStart, val, pastValue), true);
				}
				else
				{
					base.ShowNotifyErrorMessage("入力欄を選択してください");
					return;
				}
			}
			catch (System.Exception e)
			{
				LoggerWrap.Error(e.Message, e.StackTrace);
				// Errors are logged and rethrown to the caller, which does not catch them.
				throw;
			}
		}

		#endregion

		#region 印刷帳票処理
		/// <summary>
		/// プレビュー画面のデータセット
		/// </summary>
		/// <param name="PageSettings">ページ設定</param>
		/// <param name="IsReduce">縮小印刷</param>
		/// <returns>ActiveReportsオブジェクト</returns>
		private SectionDocument PreviewPrint(PageSettings PageSettings, bool IsReduce)
		{
			FrmProgress frmProg = null;
			SectionDocument Document = null;

			try
			{
				// The progress form is shown while the report is built and closed in finally, even
				// when building fails.
				frmProg = new FrmProgress();
				frmProg.Show();
				frmProg.Refresh();

				// ActiveReportsのオブジェクト生成
				var rep = new RptHyokaSogoSyokenItiran();
				// 使用帳票の設定
				rep.PageType = PAGE_INPUT_TYPE.ITIRAN;
				// The report receives the title, default settings, custom XML, header values and
				// _dtSogoSyoken before Run is called.
				rep.TitleName = ___TITLE;
				
				// 帳票独自ﾌﾟﾛﾊﾟﾃｨ
				rep.DefaultSettingData = HyokaSogoSyokenItiranLogic.GetDefaultSettingData();

				// カスタム設定XML
				rep.CustomSettingXML = this._customConfigXML;

				// 帳票に、各印刷で必要となる値を配置する
				rep.MakeHeaderDetailObject(this._CurrentSettingValues, this._quatetoCache);

				// データソースを設定
				rep.DataSource = _dtSogoSyoken;

				// ページ設定
				if (PageSettings != null)
				{
					// Supplied page settings are applied first, and the top and bottom margins
					// below always override them.
					base.SetPageSettings(rep, PageSettings);
				}

				rep.PageSettings.Margins.Top = 0.5f;
				rep.PageSettings.Margins.Bottom = 0.25f;

				// リデュースモードでの印刷
				if (IsReduce)
				{
					base.SetIsReduce(rep);
				}

				// ﾚﾎﾟｰﾄ作成（実行）
				rep.Run();
				// Document is assigned only after Run succeeds. Any exception is logged and the
				// method returns null.
				Document = rep.Document;

			}
			catch (ApplicationException aex)
			{
				LoggerWrap.Error(aex.Message, aex.StackTrace);
			}
			catch (Exception ex)
			{
				LoggerWrap.Warning(ex.Message, ex.StackTrace);
			}
			finally
			{
				if (frmProg != null)
				{
					// Close and Dispose are wrapped separately, so a failure in Close still lets
					// Dispose run.
					try
					{
						frmProg.Close();
					}
					catch (Exception ex)
					{
						LoggerWrap.Error(ex.Message, ex.StackTrace);
					}

					try
					{
						frmProg.Dispose();
					}
					catch (Exception ex)
					{
						LoggerWrap.Error(ex.Message, ex.StackTrace);
					}
				}
			}

			return Document;
		}

		/// <summary>
		/// プレビュー表示
		/// </summary>
		/// <param name="pageSettings"></param>
		/// <param name="isPreview"></param>
		/// <param name="isReduce"></param>
		private SectionDocument ReportPrintRequest(PageSettings pageSettings, bool isPreview, bool isReduce)
		{
			// 帳票オブジェクトを生成
			SectionDocument Document = PreviewPrint(pageSettings, isReduce);

			// 帳票オブジェクトを渡す
			if (isPreview)
			{
				// 帳票オブジェクトを渡す
				base.CreatePreviewViewerDocument(Document);
			}

			return Document;
		}

		/// <summary>
		/// 印刷処理
		/// </summary>
		private void Printout()
		{
			// GetPreview runs first, and then the class and term names are written into
			// PrintTestInfo, each followed by a slash.
			base.GetPreview();
			
			// クラス名、学期名を印刷テスト区分設定に設定する
			_CurrentSettingValues.PrintTestInfo = base.GetClassName + "／" + base.GetGakkiName + "／";
			
			// The dialog is disposed when it closes. It starts with a document built with default
			// page settings and no reduction.
			using (FrmNonePrintRangePage fp = new FrmNonePrintRangePage())
			{
				// キャッシュを渡す
				fp.QuatetoCache = _quatetoCache;

				// PDF保存名をｾｯﾄ
				this.PrintCustomInfo.PdfSaveName = this.TitleName;

				// 印刷用設定情報オブジェクトを渡す
				fp.PrintCustomInfo = PrintCustomInfo;

				// クローズ制御（ﾌﾟﾚﾋﾞｭｰﾎﾞﾀﾝ）
				fp.PreviewCloseMode = false;

				// 帳票オブジェクトを渡す
				fp.ARDocument = PreviewPrint(null, false);
	
				// 印刷イベント
				fp.ReportPrintRequest += new ReportPrintRequest(ReportPrintRequest);

				// 画面のプレビューされた設定値を印刷パラメータに反映
				fp.MyPrintDialog = this._PrintDialog;

				fp.ShowDialog();
			}
		}
		#endregion

        #region 右クリックメニュー
		/// <summary>
		/// 右クリックメニュー処理
		/// </summary>
		/// <param name="sender">右クリックメニューが押下された時の処理</param>
		/// <param name="e"></param>
		protected override void ContexMenuOfGrid_ItemClicked(object sender, ToolStripItemClickedEventArgs e)
		{
			try
			{
				if (this.ActiveGrid != null)
				{
					var ugd = this.ActiveGrid;
					// The names matched here are the NAME values created in InitializeRightNavi.
					// Any other name does nothing.
					switch (e.ClickedItem.Name)
					{
						case "copy":
							this.CopyMultiSelectedCellsOfGrid(ugd);
							break;
						case "past":
							this.PastMultiSelectedCellsOfGrid(ugd);
							break;
						case "del":
							this.DeleteMultiSelectedCellsOfGrid(ugd);
							break;
						default:
							break;
					}
				}
			}
			catch (System.Exception ex)
			{
				// Failures are only logged. The finally block hides the menu on every path.
				LoggerWrap.Warning(ex.Message, ex.StackTrace);
			}
			finally
			{
				// 右クリックメニューを非表示
				GridContextMenuStrip.Hide();
			}
		}

		/// <summary>
		/// 対象のセルを制御する処理
		/// </summary>
		/// <param name="colms">列データコレクション</param>
		/// <returns>対象の列データコレクション</returns>
		protected override List<UltraGridColumn> GetColmunsFilterSelectedCell(List<UltraGridColumn> colms)
		{
			//継承クラスで入力可能行の情報を更新するため、このｲﾍﾞﾝﾄﾒｿｯﾄﾞを作成している
			return colms.Where(q => !q.Hidden && q.Key.StartsWith("NAIYO") && q.CellActivation != Activation.Disabled).ToList();
		}

		/// <summary>
		/// ペーストデータをセット
		/// </summary>
		/// <param name="grid"></param>
		/// <param name="row"></param>
		/// <param name="column"></param>
		/// <param name="value"></param>
		protected override void SetCellPastData(UltraGrid grid, int row, UltraGridColumn column, string value)
		{
			var key = column.Key;
			var cell = grid.Rows[row].Cells[key];

			// Cells that are not AllowEdit are skipped without a message.
			if (cell.Activation != Activation.AllowEdit) return;


			// The length message is shown per cell only when IsColumnsSelectedCells reports false.
			// The value is set even when it is over the limit.
			var isColmSelected = this.IsColumnsSelectedCells(grid, false);
			if (!isColmSelected)
			{
				// 入力規制ﾁｪｯｸ
				this._IsEffectiveGridActiveValue(cell, value, true);
			}
			cell.SetValue(value, true);
		}

		#region 文例置換対応
		/// <summary>
		/// 置き換え設定要求イベント（単文）
		/// </summary>
		/// <param name="beforeText">置換前文字列</param>
		/// <param name="afterText">置換後文字列</param>
		protected override void OnReplaceTextSetRequest(string beforeText, string afterText)
		{
			var isReplaced = false;

			// Replacement needs an active, editable NAIYO cell that is not in edit mode, with no
			// data lock.
			if (ugdRight.ActiveCell != null
				&& !ugdRight.ActiveCell.IsInEditMode
				&& ugdRight.ActiveCell.Activation == Activation.AllowEdit
				&& !this._IsDataLock
				&& ugdRight.ActiveCell.Column.Key.StartsWith("NAIYO"))
			{
				if (!string.IsNullOrEmpty(beforeText)
					&& ugdRight.ActiveCell.Value.ToString().Contains(beforeText))
				{
					// Every occurrence in the cell is replaced. Example: "abab" with "a" to "x"
					// becomes "xbxb".
					ugdRight.ActiveCell.SetValue(ugdRight.ActiveCell.Value.ToString().Replace(beforeText, afterText), true);
					isReplaced = true;
				}
				else if (string.IsNullOrEmpty(beforeText)
					&& string.IsNullOrEmpty(ugdRight.ActiveCell.Value.ToString()))
				{
					// An empty search text only fills a cell that is itself empty.
					ugdRight.ActiveCell.SetValue(afterText, true);
					isReplaced = true;
				}
			}
		
			if (isReplaced == false)
			{
				// The replace window loses topmost status while the message is shown and gets it
				// back afterwards.
				base.SetTopMostReplaceTextWindow(false);

				// 置換対象がないメッセージを表示
				base.ShowInformationMessage(NOT_REPLACE_MESSAGE);

				base.SetTopMostReplaceTextWindow(true);
			}
		}

		/// <summary>
		/// 置き換え設定要求イベント（全文）
		/// </summary>
		/// <param name="beforeText">置換前文字列</param>
		/// <param name="afterText">置換後文字列</param>
		protected override void OnAllReplaceTextSetRequest(string beforeText, string afterText, ref int replaceCount)
		{
			foreach (UltraGridRow row in ugdRight.Rows)
			{
				var FildName = "NAIYO";
				// Rows whose NAIYO cell is not AllowEdit, and every row under a data lock, are
				// skipped.
				if (row.Cells[FildName].Activation != Activation.AllowEdit
				|| this._IsDataLock == true)
				{
					continue;
				}

				if (!string.IsNullOrEmpty(beforeText)
					&& row.Cells[FildName].Value.ToString().Contains(beforeText))
				{
					// replaceCount is passed by reference and only increased here. Example: "abab"
					// with "a" adds the CountOf result for "a" before the text is replaced.
					replaceCount += row.Cells[FildName].Value.ToString().CountOf(new string[] { beforeText });
					row.Cells[FildName].SetValue(row.Cells[FildName].Value.ToString().Replace(beforeText, afterText), true);
				}
				else if (string.IsNullOrEmpty(beforeText)
					&& string.IsNullOrEmpty(row.Cells[FildName].Value.ToString()))
				{
					row.Cells[FildName].SetValue(afterText, true);
					// With an empty search text, each empty editable cell is filled and counts as
					// one replacement.
					replaceCount++;
				}
			}
		}

		/// <summary>
		/// 置換結果を表示
		/// </summary>
		protected override void ShowAllReplaceResult(int replaceCount)
		{
			base.SetTopMostReplaceTextWindow(false);
			try
			{
				// 置き換え結果によるメッセージ表示
				if (replaceCount == 0)
				{
					// 置き換えがない場合、処理終了
					base.ShowInformationMessage(NOT_REPLACE_MESSAGE);
				}
				else
				{
					// 置き換え完了メッセージ
					base.ShowInformationMessage(string.Format(REPLACE_COUNT_MESSAGE, replaceCount));
				}
				// If showing the message throws, this line is skipped and the replace window stays
				// non-topmost.
				base.SetTopMostReplaceTextWindow(true);
			}
			catch (Exception ex)
			{
				LoggerWrap.Warning(ex.Message, ex.StackTrace);
			}
		}

		#endregion

		#region カスタム文例対応

		/// <summary>
		/// カスタム文例貼り付け要求イベント（単行挿入）
		/// </summary>
		/// <param name="customBunreiData">カスタム文例データ</param>
		protected override void CustomBunreiPasteRequest(string customBunreiData)
		{
			var grid = ugdRight;

			// データロック ﾁｪｯｸ
			if (base.CheckIsDataLockOfGakki(true)) return;

			// 総合所見欄が選択されている場合
			if (ugdRight.ActiveCell != null && ugdRight.ActiveCell.Column.Key.StartsWith("NAIYO"))
			{
				// The text is inserted only when the active NAIYO cell is editable, not in edit
				// mode and not locked. In that case _OnTuutiBunreiEvent inserts at position 0.
				if (!ugdRight.ActiveCell.IsInEditMode
				&& ugdRight.ActiveCell.Activation == Activation.AllowEdit
				&& !this._IsDataLock
				&& ugdRight.ActiveCell.Column.Key.StartsWith("NAIYO"))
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
		/// カスタム文例全貼り付け要求イベント（全行挿入）
		/// </summary>
		/// <param name="customBunreiData">カスタム文例データ</param>
		protected override void CustomBunreiAllPasteRequest(string customBunreiData)
		{
			// データロック ﾁｪｯｸ
			if (base.CheckIsDataLockOfGakki(true)) return;

			// An active NAIYO cell is required as the trigger, but the text then goes into every
			// editable row, not just the active one.
			if (ugdRight.ActiveCell != null && ugdRight.ActiveCell.Column.Key.StartsWith("NAIYO"))
			{

				foreach (UltraGridRow row in ugdRight.Rows)
				{
					var FildName = "NAIYO";
					if (row.Cells[FildName].Activation != Activation.AllowEdit
					|| this._IsDataLock == true)
					{
						continue;
					}

					// The text is inserted at position 0 of each cell, and no length check runs on
					// the results.
					row.Cells[FildName].SetValue(base.InsertContentToText(0, row.Cells[FildName].Value.ToString(), customBunreiData), true);
				}
			}
			else
			{
				base.ShowNotifyErrorMessage("入力欄を選択してください。");
				return;
			}
		}
		#endregion
		#endregion

		#region フォーム終了イベント処理
		/// <summary>
		/// フォーム終了イベント処理
		/// </summary>
		/// <param name="disposing"></param>
		protected override void Dispose(bool disposing)
		{
			//コンポーネントをDispose
			if (disposing && (components != null))
			{
				// Only the designer container created in InitializeComponent is disposed here, and
				// the rest is left to the base class.
				components.Dispose();
			}

			base.Dispose(disposing);
		}
		#endregion

		/// <summary>
		/// デザイナー サポートに必要なメソッドです。
		/// </summary>
		private void InitializeComponent()
		{
			components = new System.ComponentModel.Container();
			this.AutoScaleMode = AutoScaleMode.Font;
		}
	}
}
