using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing.Printing;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using System.Data;
using System.Transactions;
using System.Xml.Linq;
using GrapeCity.ActiveReports;
using GrapeCity.ActiveReports.Document;
using Infragistics.Documents.Excel;
using Infragistics.Win;
using Infragistics.Win.UltraWinGrid;
using Infragistics.Win.UltraWinGrid.ExcelExport;
using quateto.Common.Controls.Main.Navi;
using quateto.Common.Forms;
using quateto.Common.Misc;
using quateto.Settei.Logics;
using quateto.TsuchihyoInput.Controls.Main.Navi;
using quateto.TsuchihyoInput.Logics;
using quateto.TsuchihyoInput.Reports;
using zaltaZo.Base.Extensions;
using zaltaZo.Common.Utils;
using zaltaZo.Data.Constants;
using zaltaZo.Data.Entities;
using zaltaZo.Data.Enums;
using zaltaZo.Data.Models;
using quateto.Common.Controls.Main;
using quateto.Common.Controls;
using Infragistics.Shared;

namespace quateto.TsuchihyoInput.Controls.Main.Sub
{

	/// <summary>
	/// The page lays out four visible grids: ugdLeft (top left), ugdLeftB (bottom left), ugdRight
	/// (the input area) and ugdRightB (the totals row). A hidden ugdExcel grid is used only for
	/// export. Rows in ugdLeft and ugdRight are matched by row index, so the two grids must stay in
	/// the same row order.
	/// </summary>
	public class HyokaKodoJido : SubHasGridBase
	{
		#region 定数

		/// <summary>タイトル名定数</summary>
		private const string ___TITLE = "行動の記録(個別)";

		/// <summary>その他指定のデフォルト値</summary>
		private const int ___TEST_OTHER_CD = 1;

		/// <summary>HEADER区切り文字</summary>
		private const char ___INDEX_DELIMITER = '_';

		/// <summary>左グリッドの幅</summary>
		private const int ___LEFT_GRID_WIDTH = 152;

		/// <summary>左余白位置</summary>
		private const int ___GRID_LEFT_POSITION = 4;

		/// <summary>上余白位置</summary>
		private const int ___GRID_TOP_POSITION = 0;

		/// <summary>左右余白オフセット値</summary>
		private const int ___LEFT_RIGHT_SPACE_OFFSET = -2;

		/// <summary>右余白オフセット値</summary>
		private const int ___RIGHT_SPACE_OFFSET = 4;

		/// <summary>下余白オフセット値</summary>
		private const int ___BOTTOM_SPACE_OFFSET = 1;

		/// <summary>到達度テスト種類設定値</summary>
		private const int ___TASSEI_TEST_TYPE = 22;

		/// <summary>スクロールバー</summary>
		private const int ___SCROLL_BAR = 25;

		#endregion 定数

		#region プロパティ

		/// <summary>右ナビ</summary>
		private RightNaviHyoka _rightNavi;

		/// <summary>行動特性考慮の評価 サブコントロールグリッド用データ</summary>
		private DataTable _dtKodoGridData { get; set; }

		/// <summary>行動特性考慮の評価 サブコントロールグリッド用データ(印刷用)</summary>
		private DataTable _dtKodoGridDataForPrint { get; set; }

        /// <summary>行動種類 登録データ</summary>
        private List<UserCustomKomokuData> _kodoTypeData;

		#endregion プロパティ

		#region メンバ変数
		/// <summary>セルが複数選択されているか</summary>
		private bool _isCellSelectMulti;

		/// <summary>選択されたセル</summary>
		private List<UltraGridCell> selectedCells;

        /// <summary>設定.xmlファイルパス</summary>
        private string _xmlPath;

        /// <summary>設定.xmlファイルデータ</summary>
        private XElement _xelmSettei;

        /// <summary>Excel出力用グリッド</summary>
        private UltraGrid ugdExcel;

        /// <summary>行動の記録(個別)ロジック</summary>
        private HyokaKodoJidoLogic HyokaKodoJidoLogic;

        /// <summary>行動種類設定ロジック</summary>
        private SetteiKodoTypeLogic SetteiKodoTypeLogic;

        /// <summary>コンポーネント</summary>
        private System.ComponentModel.IContainer components;

		#endregion メンバ変数


		/// <summary>
		/// 行動の記録（個別）
		/// </summary>
		/// <param name="uctlLeftNavi"></param>
		/// <param name="uctlRightNavi"></param>
		public HyokaKodoJido(LeftNavi uctlLeftNavi, RightNaviHyoka uctlRightNavi)
		{
            // サブページ・コントロール
            selectedCells = new List<UltraGridCell>();
            

            // Both logic objects are created before anything else, because InitializeControl,
            // InitializeLoadData, SetupGrid and SaveData all reach the data and the settings XML
            // through them.
            HyokaKodoJidoLogic = new HyokaKodoJidoLogic(BLCLSID.HyokaKodoJidoLogic);
            this.SetteiKodoTypeLogic = new SetteiKodoTypeLogic(BLCLSID.SetteiKodoTypeLogic);

            this.InitializeComponent();

			this._useCacheModeType = CACHE_MODE_TYPE.TSUCHIHYO;

            // ugdExcel is not a new grid. It refers to the designer's ugdLeftDL, which is renamed
            // and hidden here so that ExcelOutPut can give it a separate column layout without
            // changing any grid the user sees.
            this.ugdExcel = this.ugdLeftDL;
            this.ugdExcel.Name = "ugdExcel";
            this.ugdExcel.Visible = false;
            
            this.IsUnderDevelopmentFunc = false;
			this.TitleName = "行動の記録（個別）";

			/* 左ナビ、右ナビの作成 */
			this._leftNavi = uctlLeftNavi;
			this._rightNavi = uctlRightNavi;
			this._rightNavi.subPageCode = 507;

            // Multi-line paste mode is turned off in the base class for this page, so paste
            // operations use the base class's single-line handling.
            this.SetIsUsePastMultiLineMode(false);
			// The strip is empty at this point. InitializeRightNavi adds the copy, paste and
			// delete items through CreateContexMenuOfGrid, and clicks on them are handled in
			// ContexMenuOfGrid_ItemClicked.
			this.GridContextMenuStrip = new System.Windows.Forms.ContextMenuStrip();


            // 印刷eventデータ初期化
            this._PrintDialog = new PrintDialog();

            #region イベント処理の設定
            // 自コントロールイベント
            this.Resize += new EventHandler(this.OnResize);
            // ナビゲーションイベント
            this.LeftNaviChanged += new System.EventHandler(this.OnLeftNaviChanged);
			this.RightNaviChanged += new System.EventHandler(this.OnRightNaviChanged);
            // UpdateData is sent to OnUpdateData, which saves only when IsEdit is set and the user
            // confirms.
            this.UpdateData += new System.EventHandler(this.OnUpdateData);

            // 左下グリッドのスクロールイベント
            ugdLeft.AfterRowRegionScroll += new RowScrollRegionEventHandler(ugdLeft_AfterRowRegionScroll);

            //グリッドイベント
            ugdRight.AfterCellActivate += new System.EventHandler(ugdRight_AfterCellActivate);

            //左側のグリッド表示用イベント
            ugdLeft.AfterCellActivate += new System.EventHandler(ugdLeft_AfterCellActivate);

            ugdRight.AfterRowRegionScroll += new RowScrollRegionEventHandler(ugdRight_AfterRowRegionScroll);

            // KeyDown fires before KeyPress. ugd_KeyDown handles the Ctrl shortcuts and Delete,
            // and ugd_KeyPress turns typed characters into the A/B/C values.
            ugdRight.KeyPress += new KeyPressEventHandler(ugd_KeyPress);
            ugdRight.KeyDown += new KeyEventHandler(ugd_KeyDown);
            ugdRight.Enter += new EventHandler(ugdRight_Enter);
            ugdRight.DoubleClickCell += new DoubleClickCellEventHandler(ugd_DoubleClickCell);
            // AfterCellUpdate is the only handler here that sets IsEdit from a value change.
            // Validate, OnUpdateData and the print command check IsEdit before they offer to save.
            ugdRight.AfterCellUpdate += new CellEventHandler(ugdRight_AfterCellUpdate);
            // BeforeCellActivate and BeforeCellDeactivate form a pair: the first colours the item
            // header and the child's name cells in ugdLeft, and the second resets them. If either
            // handler is removed, the highlight is left on cells the user has already left.
            ugdRight.BeforeCellActivate += new CancelableCellEventHandler(ugdRight_BeforeCellActivate);
            ugdRight.BeforeCellDeactivate += new CancelEventHandler(ugdRight_BeforeCellDeactivate);
            ugdRight.InitializeRow += new InitializeRowEventHandler(ugd_InitializeRow);
            
            ugdRight.MouseDown += new MouseEventHandler(DoMouseDown_ContextMenuStrip);
            // AfterExitEditMode completes a multi-cell entry that ugd_KeyPress starts: it copies
            // the entered value into every cell stored in selectedCells.
            ugdRight.AfterExitEditMode += new EventHandler(ugdRight_AfterExitEditMode);

            #endregion イベント処理の設定
        }

		#region 初期処理用メソッド

		/// <summary>
		/// 処理毎に呼ばれる初期化
		/// </summary>
		public override void InitializeControl()
		{
			// _xmlPath is set only here, and InitializeLoadData reads it, so this method must run
			// before any data is loaded. CursorMove becomes 1 when rbtnMoveCursor_1 is checked and
			// 2 in every other case; an IsChecked of null also gives 2, because GetValueOrDefault
			// returns false. Any exception is logged and shown instead of rethrown, so a failure
			// leaves the page only partly set up.
			try
			{
                 // 設定ファイルのパスを取得する
                _xmlPath = this.SetteiKodoTypeLogic.GetXMLPathOfHyokaItemSetting("setting_kodotype.xml");

                /* 画面に表示する情報のセット */
                this._CurrentSettingValues.CursorMove = this._rightNavi.rbtnMoveCursor_1.IsChecked.GetValueOrDefault() && this._rightNavi.rbtnMoveCursor_1.IsChecked.HasValue ? 1 : 2;

				// サブコントール部分は非表示にしておく
				this.pnlSubControl.Visible = false;

                // Docking is turned off because SetupGrid and OnResize place the four grids by
                // explicit Left, Top, Width and Height values, and docking would override those
                // values.
                ugdLeft.Dock = DockStyle.None;
                ugdRight.Dock = DockStyle.None;
                               
				// Clearing InterruptMode here makes InitializeRightNavi show the return button;
				// that method hides the button only when InterruptMode is true.
				this.InterruptMode = false;

                this.SetCurrentSettingValues();

                // MakeTitleInfo receives this array here and again in OnLeftNaviChanged to build
                // the title text; the two values are used as given.
                this._TitleInfoItems = new int[] { 
                    1, 5
                };

                this.SetCurrentSettingValues();
                // This assignment follows the second SetCurrentSettingValues call, so any
                // TestOtherCd value that call sets is replaced by ___TEST_OTHER_CD, which is 1.
                this._CurrentSettingValues.TestOtherCd = ___TEST_OTHER_CD;

                /* タイトルの表示 */
                this.UpdateTitle(this.TitleName, this.MakeTitleInfo(this._TitleInfoItems));
                /* 年度確定欄の「切替」文字表示非表示制御*/
                this.UpdateDataLockSymbol(HyokaKodoJidoLogic.GetDataLockList(this._CurrentSettingValues.DataLock));
            }
			catch (System.Exception ex)
			{
				LoggerWrap.Error(ex.Message, ex.StackTrace);
				this.ShowExceptionMessage(ex);
			}
		}

		/// <summary>
		/// 左ナビ初期化処理（外部コントロールから利用）
		/// </summary>
		public override void InitializeLeftNavi()
		{
            // The constructor sets IsUnderDevelopmentFunc to false, so with that value this block
            // runs. Left-navi events are suspended while the selectors are reconfigured, so that
            // switching controls on and off does not raise change notifications into this page.
            if (!this.IsUnderDevelopmentFunc)
            {
                // 選択年度で学期、単元テスト、領域・知技、思判表、観点を絞り込んでいる間はイベントを停止する
                this._leftNavi.suspendMode = true;

                //単元リストボックスを隠す
                this._leftNavi.HideTangenListBox = true;
                // HideTangenListBox is set before InitTangenListBox runs, so the list box is
                // initialised already in its hidden state.
                this._leftNavi.InitTangenListBox();

                // コンボボックスの訂正
                this._leftNavi.grdGakunen.Visibility = System.Windows.Visibility.Collapsed;
                // After these lines only the class and child selectors are visible. The year,
                // subject, term and unit selectors are collapsed.
                this._leftNavi.grdClass.Visibility = System.Windows.Visibility.Visible;
                this._leftNavi.grdKyoka.Visibility = System.Windows.Visibility.Collapsed;
                this._leftNavi.grdGakki.Visibility = System.Windows.Visibility.Collapsed;
                this._leftNavi.grdTangen.Visibility = System.Windows.Visibility.Collapsed;
                this._leftNavi.grdJido.Visibility = System.Windows.Visibility.Visible;

				// 教科リストボックス
				this._leftNavi.EnableKyokaListBox();
                // 年間学期リストボックス
                this._leftNavi.HasNenkanGakkiListBox(true);

				// イベントを開始する
				this._leftNavi.suspendMode = false;
				// ResetGakunenOfCurrentClass runs after suspendMode has been cleared, so any navi
				// event it raises is not suppressed.
				this._leftNavi.ResetGakunenOfCurrentClass();
			}
		}


		/// <summary>
		/// 右ナビ初期化処理（外部コントロールから利用）
		/// </summary>
		public override void InitializeRightNavi()
		{
			// 選択年度で学期、単元テスト、領域・知技、思判表、観点を絞り込んでいる間はイベントを停止する
			this._rightNavi.suspendMode = true;

			// 初期化
			this._rightNavi.InitializeRightNavi();
			// 表示するファンクションの設定
			this._rightNavi.fncSave.Visibility = System.Windows.Visibility.Visible;
			// The visible functions are save, print, input type, mini keyboard, settings, Excel
			// output, item settings and grid controls. Everything related to the bunrei functions,
			// the copy button and the auto-calculation indicator is collapsed below.
			this._rightNavi.fncPrint.Visibility = System.Windows.Visibility.Visible;
			this._rightNavi.fncInputType.Visibility = System.Windows.Visibility.Visible;

			this._rightNavi.fncMiniKeybord.Visibility = System.Windows.Visibility.Visible;
			this._rightNavi.fncSettei.Visibility = System.Windows.Visibility.Visible;
			this._rightNavi.fncReadBunrei.Visibility = System.Windows.Visibility.Collapsed;
			this._rightNavi.fncAddBunreiAll.Visibility = System.Windows.Visibility.Collapsed;
			this._rightNavi.fncAddBunreiSelect.Visibility = System.Windows.Visibility.Collapsed;
			this._rightNavi.fncOutputExcel.Visibility = System.Windows.Visibility.Visible;
			this._rightNavi.fncSetteiKomoku.Visibility = System.Windows.Visibility.Visible;
			this._rightNavi.fncSetteiYourokuHyoka.Visibility = System.Windows.Visibility.Collapsed;
			this._rightNavi.fncGridControl.Visibility = System.Windows.Visibility.Visible;
			this._rightNavi.btnClearData.Visibility = System.Windows.Visibility.Visible;
			this._rightNavi.btnCopyData.Visibility = System.Windows.Visibility.Collapsed;
			this._rightNavi.btnFromEmpty.Visibility = System.Windows.Visibility.Visible;
			this._rightNavi.btnToEmpty.Visibility = System.Windows.Visibility.Visible;

			this._rightNavi.btnSmallCopyData.Visibility = System.Windows.Visibility.Visible;
			this._rightNavi.btnSmallPastData.Visibility = System.Windows.Visibility.Visible;
			this._rightNavi.fncSoftKeybord.Visibility = System.Windows.Visibility.Visible;
			this._rightNavi.dispIsAutoCalc.Visibility = System.Windows.Visibility.Collapsed;
            
			/* 表示している設定ページをセット */
			this._rightNavi.SetSetteiPage = SETTEI_PAGE_CD.KODO_TYPE;

			//サブ画面から戻ってきたとき
			if (this.InterruptMode)
			{
				// The return button is hidden when the page was opened in interrupt mode, and
				// shown otherwise.
				this._rightNavi.btnReturn.Visibility = System.Windows.Visibility.Collapsed;
			}
			else
			{
				this._rightNavi.btnReturn.Visibility = System.Windows.Visibility.Visible;
			}

			// The mini-keyboard buttons are relabelled A, B and C. OnRightNaviChanged turns the
			// eventValue each button sends into an index into Constants.HYOKA_TYPE_NAME; for
			// example, eventValue 1 becomes index 3.
			this._rightNavi.txtMiniKeybordSubject.Text = "ＡＢＣ入力";
			this._rightNavi.btnMaru.Content = "Ａ";
			this._rightNavi.btnMaruAll.Content = "全Ａ";
			this._rightNavi.btnSankaku.Content = "Ｂ";
			this._rightNavi.btnSankakuAll.Content = "全Ｂ";
			this._rightNavi.btnBatu.Content = "Ｃ";
			this._rightNavi.btnBatuAll.Content = "全Ｃ";
			this._rightNavi.rbtnInputType_1.Content = "個人別";
			this._rightNavi.rbtnInputType_2.Content = "一覧表";
			this._rightNavi.rbtnInputType_1.IsChecked = true;

			// イベントを開始する
			this._rightNavi.suspendMode = false;
			// グリッド用コンテキストメニュー作成
			ContextMenuItems[] items = new[] 
				{
					new ContextMenuItems{NAME = "copy", TEXT = "コピー", IS_USE = true},
					new ContextMenuItems{NAME = "past", TEXT = "貼り付け", IS_USE = true},
					new ContextMenuItems{NAME = "del", TEXT = "削除", IS_USE = true},
				};
			// The item names copy, past and del must match the case labels in
			// ContexMenuOfGrid_ItemClicked. An item whose name matches no case falls into the
			// default branch and does nothing.
			base.CreateContexMenuOfGrid(items.ToList());
		}


		/// <summary>
		/// 初期化処理
		/// </summary>
		public override void InitialaizeClassControl()
		{
			// The order matters: InitializeControl sets _xmlPath, CursorMove and the title, and
			// the navi setup that follows uses that state. Exceptions are logged and shown, and
			// none propagates to the caller.
			try
			{
				//基本初期化処理を行う
				this.InitializeControl();
				//左ナビ初期化処理を行う
				this.InitializeLeftNavi();
				//右ナビ初期化処理を行う
				this.InitializeRightNavi();
			}
			catch (System.Exception ex)
			{
				LoggerWrap.Error(ex.Message, ex.StackTrace);
				this.ShowExceptionMessage(ex);
			}
		}

		/// <summary>
		/// 初期化処理
		/// </summary>
		public override void InitialaizeReturnControl()
		{
			//左ナビ初期化処理を行う
			this.InitializeLeftNavi();
			// Unlike InitialaizeClassControl, this path runs neither InitializeControl nor
			// InitializeRightNavi. It refreshes the settings, reloads the item list, rebuilds the
			// columns and lets the base LoadData fill the grids.
			this.SetCurrentSettingValues();
			//データ読み込み設定
			this.InitializeLoadData();
			//事前データ読み込み
			this.PreLoadData();
			//グリッド初期化処理を行う
			this.SetupGrid();
			//グリッドにデータ読み込み
			this.LoadData();
		}

		/// <summary>
		/// データ読み込み（初期表示）
		/// </summary>
		protected override void InitializeLoadData()
		{
            // The settings XML is read from the _xmlPath that InitializeControl set. The item list
            // is then built from that XML together with the default list that the same logic
            // object returns.
            try
            {
                // 行動種類の初期化
                this._xelmSettei = this.SetteiKodoTypeLogic.GetSettingXML(_xmlPath);

                // _kodoTypeData drives every column builder in SetupGrid, the Excel layout, the
                // report header and the item-name lookup for the soft keyboard. All of them
                // therefore follow whatever this call returns.
                this._kodoTypeData = this.SetteiKodoTypeLogic.GetCustomTypeDataXML(_xelmSettei, this.SetteiKodoTypeLogic.GetDefaultCustomTypeDataTypeList(), this._CurrentSettingValues, false);
            }
            catch (System.Exception ex)
            {
                // A failure is logged and shown but not rethrown, so _kodoTypeData keeps the value
                // it had before the call.
                LoggerWrap.Error(ex.Message, ex.StackTrace);
                this.ShowExceptionMessage(ex);
            }
		}

		/// <summary>
		/// データ事前読込み
		/// </summary>
		protected override void PreLoadData()
		{

		}

		/// <summary>
		/// グリッドのデータ初期化処理を行います。
		/// </summary>
		protected void InitializeGridData()
		{

		}

		#endregion 初期処理用メソッド

		#region グリッド処理関連

		/// <summary>
		/// グリッド関連設定
		/// </summary>
		protected override Infragistics.Win.UltraWinGrid.UltraGrid[] FormGrids
		{
			get
			{
				// ugdExcel is included with the four visible grids so that the base class also
				// processes the hidden export grid.
				return new Infragistics.Win.UltraWinGrid.UltraGrid[] { this.ugdLeft, this.ugdRight, this.ugdLeftB, this.ugdRightB, this.ugdExcel};
			}
		}

		/// <summary>
		/// グリッドの初期設定を行います。
		/// </summary>
		protected override void SetupGrid()
		{
            /* 親のメソッド呼び出し  */
            base.SetupGrid();

            //ugdLeftB と ugdRightB を表示させる。
            ugdLeftB.Visible = true;
            ugdRightB.Visible = true;

			// データをクリアしておく
			this.ugdLeft.DataSource = null;
			// Data sources are cleared before the columns are rebuilt, so no old table is bound to
			// a band whose columns are being replaced.
			this.ugdRight.DataSource = null;
            ugdExcel.DataSource = null;
			this.ugdLeftB.DataSource = null;
			this.ugdRightB.DataSource = null;

			/* グリッドのサイズ設定（幅と表示行数） */
			HyokaKodoJidoLogic.SetScaleOfGrid(this._CurrentSettingValues);

			// 左側のグリッド初期設定
			Infragistics.Win.UltraWinGrid.UltraGridBand tmpBand = this.ugdLeft.DisplayLayout.Bands[0];
			tmpBand.RowLayoutStyle = Infragistics.Win.UltraWinGrid.RowLayoutStyle.GroupLayout;
			// The left columns are built from the item list. The left-grid width is then taken
			// from the band's resolved card width plus 2; a resolved width of 150, for example,
			// makes both left grids 152 pixels wide.
			HyokaKodoJidoLogic.AddDataColumn(tmpBand, null, false, false, this._kodoTypeData);
            // 左上グリッドが作る列の幅を、左下グリッドの幅に保存する
            _ugdLefWidth = tmpBand.CardWidthResolved + 2;

			// 左上グリッドの垂直スクロールバーを表示するか設定
			this.ugdLeft.DisplayLayout.Scrollbars = Infragistics.Win.UltraWinGrid.Scrollbars.None;
			// グリッド内に空白行を表示する
			this.ugdLeft.DisplayLayout.EmptyRowSettings.ShowEmptyRows = true;
			/* 座標、サイズ設定  */
			this.ugdLeft.Left = ___GRID_LEFT_POSITION;
			// The top-left grid starts at x=4, y=0 with a height of the panel height minus 1.
			// OnResize later recomputes the height so that it leaves room for ugdLeftB.
			this.ugdLeft.Top = ___GRID_TOP_POSITION;
			this.ugdLeft.Height = this.pnlSubBody.Height - ___BOTTOM_SPACE_OFFSET;
            this.ugdLeft.Width = _ugdLefWidth ;

			/* アクティブセルの設定  */
			// 入力時セルは、反転色にしない
			this.ugdLeft.DisplayLayout.Override.ActiveAppearancesEnabled = Infragistics.Win.DefaultableBoolean.True;
			//入力時セルの背景色・文字色を、非反転色にする
			this.ugdLeft.DisplayLayout.Override.ActiveRowAppearance.BackColor = Constants.INPUT_SENTAKU_BACKCOLOR;
			this.ugdLeft.DisplayLayout.Override.ActiveRowAppearance.ForeColor = Constants.INPUT_SENTAKU_ROW_CHARACTER;

            
            // 左下グリッドの設定
            tmpBand = this.ugdLeftB.DisplayLayout.Bands[0];
            tmpBand.RowLayoutStyle = RowLayoutStyle.GroupLayout;
            HyokaKodoJidoLogic.AddDataColumnLeftB(tmpBand, null, false, false, this._kodoTypeData);
            // The bottom grid's height is its header height plus 25 pixels for the scrollbar. With
            // a 40-pixel header the height is 65, and on a 500-pixel panel the grid's Top is 500 -
            // (65 + 1) = 434.
            this._ugdBottomHeight = tmpBand.TotalHeaderHeight + ___SCROLL_BAR;
            /* 座標、サイズ設定  */
            this.ugdLeftB.Left = ___GRID_LEFT_POSITION;
            this.ugdLeftB.Top = this.pnlSubBody.Height - (this._ugdBottomHeight + ___BOTTOM_SPACE_OFFSET);
            this.ugdLeftB.Width = _ugdLefWidth;
            this.ugdLeftB.Height = this._ugdBottomHeight;
            /* 垂直スクロールバー非表示  */
            this.ugdLeftB.DisplayLayout.Scrollbars = Scrollbars.None;

            //下の固定列をつける
            this._ugdBottomHeight = tmpBand.TotalHeaderHeight + ___SCROLL_BAR;
            this.ugdLeftB.Left = ___GRID_LEFT_POSITION;
            this.ugdLeftB.Top = this.pnlSubBody.Height - (this._ugdBottomHeight + ___BOTTOM_SPACE_OFFSET);
            this.ugdLeftB.Width = _ugdLefWidth;
            this.ugdLeftB.Height = this._ugdBottomHeight;
            /* 垂直スクロールバー非表示  */
            this.ugdLeftB.DisplayLayout.Scrollbars = Scrollbars.None;


			//グリッド(右側)：全学期・１学級
			tmpBand = this.ugdRight.DisplayLayout.Bands[0];
			tmpBand.RowLayoutStyle = Infragistics.Win.UltraWinGrid.RowLayoutStyle.GroupLayout;
			// 列の作成（）
			HyokaKodoJidoLogic.AddDataColumnRight(tmpBand, null, false, false, this._kodoTypeData, false);
			/* 座標、サイズ設定  */
			this.ugdRight.Top = this.ugdLeft.Top;
            // The right grid starts 2 pixels before the left grid ends. With a left width of 152,
            // Left is 4 + 152 - 2 = 154, and on an 800-pixel panel Width is 800 - (152 + 4 - 2) -
            // 4 = 642.
            this.ugdRight.Left = ___GRID_LEFT_POSITION + (this.ugdLeft.Width) + ___LEFT_RIGHT_SPACE_OFFSET;
            this.ugdRight.Width = this.pnlSubBody.Width - (this.ugdLeft.Width + ___GRID_LEFT_POSITION + ___LEFT_RIGHT_SPACE_OFFSET) - ___RIGHT_SPACE_OFFSET;
            this.ugdRight.Height = this.ugdLeft.Height;
			/* アクティブセルの設定  */
			// 入力時セルは、反転色にしない
			this.ugdRight.DisplayLayout.Override.ActiveAppearancesEnabled = Infragistics.Win.DefaultableBoolean.True;
			//入力時セルの背景色・文字色を、非反転色にする
			this.ugdRight.DisplayLayout.Override.ActiveRowAppearance.BackColor = Constants.INPUT_SENTAKU_BACKCOLOR;
			this.ugdRight.DisplayLayout.Override.ActiveRowAppearance.ForeColor = Constants.INPUT_SENTAKU_ROW_CHARACTER;


            //下の固定列をつける
            this.ugdRightB.Top = this.ugdLeftB.Top;
            this.ugdRightB.Left = ___GRID_LEFT_POSITION + (this.ugdLeft.Width) + ___LEFT_RIGHT_SPACE_OFFSET;
            this.ugdRightB.Width = this.pnlSubBody.Width - (this.ugdLeft.Width + ___GRID_LEFT_POSITION + ___LEFT_RIGHT_SPACE_OFFSET) - 20;

            this.ugdRightB.Height = this._ugdBottomHeight;

			/* 選択モード設定 */
			SetupDisplayLayoutCellSelectMode(this.ugdRight, CellClickAction.CellSelect, SelectType.Extended);
		}

		/// <summary>
		/// データ取得処理でデータテーブルを作成して、グリッドにセットする。
		/// </summary>
		/// <returns>Bool値</returns>
		protected override bool LoadGridData()
		{
            try
            {
                // 左上に学期表を設定する
                this.ugdLeft.DataSource = new BindingSource(this.HyokaKodoJidoLogic.GetGakkiListData(_CurrentSettingValues), null);
                //右側の表計算
                this._dtKodoGridData = HyokaKodoJidoLogic.CreateKodoForGridData(this.GetCacheOfKodoData, this._kodoTypeData, this.GetCacheOfJidoData, this._CurrentSettingValues, false);
                // The data table is built from the cached behaviour data and the cached child
                // list, with the print flag false; PrintLoadData builds a separate table with the
                // flag set to true. The totals band is created after this line because
                // AddDataColumnRightB needs the finished table.
                this.ugdRight.DataSource = new BindingSource(this._dtKodoGridData, null);

                // 右下に集計表を設定する
                Infragistics.Win.UltraWinGrid.UltraGridBand tmpBand = this.ugdRightB.DisplayLayout.Bands[0];
                tmpBand.RowLayoutStyle = RowLayoutStyle.GroupLayout;
                HyokaKodoJidoLogic.AddDataColumnRightB(tmpBand, null, false, false, this._kodoTypeData, this._dtKodoGridData);
            }
            catch (Exception ex)
            {
                LoggerWrap.Error(ex.Message, ex.StackTrace);
                // Any failure is logged and rethrown wrapped in an ApplicationException, so the
                // caller sees it. The method returns true only when no exception occurred.
                throw new ApplicationException("教科書会社選択リストの初期化に失敗しました。", ex);
            }

			return true;
		}

        private void UpdataAggregateGrid()
        {
            // Every edit path calls this method. It replaces _dtKodoGridData with the table the
            // logic object returns, rebuilds the ugdRightB totals band from that table, and
            // repaints both right-hand grids. Several callers invoke it again right after a helper
            // that already called it, so it can run more than once for a single user action.
            this._dtKodoGridData = this.HyokaKodoJidoLogic.UpdataDataTableOfJido(this._dtKodoGridData, _kodoTypeData);
            Infragistics.Win.UltraWinGrid.UltraGridBand tmpBand = this.ugdRightB.DisplayLayout.Bands[0];
            tmpBand.RowLayoutStyle = RowLayoutStyle.GroupLayout;
            HyokaKodoJidoLogic.AddDataColumnRightB(tmpBand, null, false, false, this._kodoTypeData, this._dtKodoGridData);
            this.ugdRight.Refresh();
            this.ugdRightB.Refresh();
        }

        #endregion グリッド処理関連

        #region ラジオボタン押下イベント処理（設定用） //////////////////////////
        #endregion ラジオボタン押下イベント処理（設定用） //////////////////////

        /// <summary>
        /// 印刷向けにサブコントロールのデータを取得する
        /// </summary>
        private void PrintLoadData()
        {
            try
            {
                // The print table is built from the caches with the print flag set. A failure is
                // only logged, which leaves _dtKodoGridDataForPrint at its earlier value (null on
                // the first print) for PreviewPrint to use.
                _dtKodoGridDataForPrint = HyokaKodoJidoLogic.CreateKodoForGridData(this.GetCacheOfKodoData, _kodoTypeData, GetCacheOfJidoData, _CurrentSettingValues, true);
            }
            catch (Exception ex)
            {
                LoggerWrap.Warning(ex.Message, ex.StackTrace);
            }
        }


		#region 保存処理

		/// <summary>
		/// データベースを更新
		/// </summary>
		protected override bool SaveData()
		{
			// The parameterless save shows its messages, which is what OnUpdateData relies on.
			return this.SaveData(true);
		}

		/// <summary>
		/// データベースを更新
		/// </summary>
		/// <param name="messageDisp">メッセージ表示</param>
		protected override bool SaveData(bool messageDisp)
		{
			// ret becomes true only after SetHyokaData succeeds and doCommit has run. Any other
			// path, including an exception, returns false.
			bool ret = false;
			try
			{

				// _ValidateSaveData returns true unless it throws. Its ApplicationException is
				// caught by the outer catch below, where it is logged as a warning and not shown.
				if (this._ValidateSaveData())
				{
					try
					{
						// 登録データの作成
						base.PreSaveData();
						// PreSave clears the active cells, which takes the grid out of edit mode.
						// A value still being typed therefore reaches _dtKodoGridData before
						// SetHyokaData reads the table.
						this.PreSave();

						// The connection is opened inside the transaction scope. When SetHyokaData
						// returns false, doCommit is never called and the scope is disposed
						// without being committed.
						using (TransactionScope ts = new TransactionScope())
						{
							this._dcOfTsuchi.Connect(false);

							//登録
							if (HyokaKodoJidoLogic.SetHyokaData(this._dcOfTsuchi, this._dtKodoGridData, this._CurrentSettingValues))
							{
								// サブの処理（コミット）
								this.doCommit(ts);
								ret = true;
								this._quatetoCache.IsValidate = true;
							}
							else
							{
								this.ShowNotifyErrorMessage("登録に失敗しました");
							}
						}

						// コミットが成功したからキャッシュを更新
						if (ret)
						{
							int classCd = _CurrentSettingValues.ClassCd;
							// The cache is refreshed only after a successful commit, and only for
							// the current class. The connection is still open at this point,
							// because DisConnect runs in the finally block below.
							_quatetoCache.AppRecodeData.KodoData = this.HyokaKodoJidoLogic.GetCaheDataByClassOfKodo(this._dcOfTsuchi, classCd);
						}

					}
					catch (Exception ex)
					{
						LoggerWrap.Warning(ex.Message, ex.StackTrace);
						this.ShowExceptionMessage(ex);
					}
					finally
					{
						// This runs even when Connect, PreSave or the save threw, so the
						// connection opened above is always closed. Exceptions are logged and
						// shown, and the method then returns false.
						this._dcOfTsuchi.DisConnect();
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
		/// 保存前処理
		/// </summary>
		public void PreSave()
		{
			try
			{
				/* アクティブセルのチェンジ  */
				this.ugdLeft.ActiveCell = null;
				this.ugdRight.ActiveCell = null;
				this.ugdRight.Selected.Cells.Clear();
			}
			catch (Exception e)
			{
				LoggerWrap.Warning(e.Message, e.StackTrace);
			}
		}
		#endregion 保存処理

		#region チェック処理

		/// <summary>
		/// 入力チェックの判定を行います。
		/// </summary>
		/// <returns>Bool値</returns>
		public override bool Validate()
		{
			try
			{
				// When the data has changed and the user answers yes, the data is saved without
				// messages, and a failed save marks the cache invalid. When the user answers no,
				// the edits are treated as discarded. Either way the method returns true; only an
				// exception stops it, and that exception is logged and rethrown.
				if (this.IsEdit)
				{
					if (ShowYesNoMessage("データが変更されております。保存しますか？") == true)
					{
						if (!SaveData(false))
						{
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
			catch (Exception e)
			{
				LoggerWrap.Error(e.Message, e.StackTrace);
				throw;
			}
		}

		/// <summary>
		/// 保存前ﾁｪｯｸ
		/// </summary>
		/// <returns></returns>
		private bool _ValidateSaveData()
		{
			// result is set to true inside the try block, so the only other outcome is the wrapped
			// exception.
			bool result = false;

			try
			{
				result = true;
			}
			catch (Exception e)
			{
				LoggerWrap.Error(e.Message, e.StackTrace);
				throw new ApplicationException("登録前ﾁｪｯｸで例外が発生しました。", e);
			}
			return result;
		}

		/// <param name="cell"></param>
		/// <returns>入力フォームのデータがあるか</returns>
		private bool _IsEffectiveGridActiveValue(Infragistics.Win.UltraWinGrid.UltraGridCell cell, string targetValue, bool isShowMsg)
		{
			// Only columns whose key starts with HYOKA are checked against the allowed values. A
			// HANTEI_ column, or any other column, leaves result false. The comparison is exact
			// and case-sensitive: ("HYOKA_3", "B") gives true, while ("HYOKA_3", "b"), ("HYOKA_3",
			// "") and ("HANTEI_1", "A") give false. An exception, such as a null cell, is logged
			// and also returns false.
			bool result = false;

			try
			{
				if (cell.Column.Key.StartsWith("HYOKA_") || cell.Column.Key.StartsWith("HANTEI_"))
				{
					if (cell.Column.Key.StartsWith("HYOKA"))
					{
                        result = new string[] { "A", "B", "C", "3", "2", "1" }.Contains(targetValue);

						if (!result)
						{
							if (isShowMsg)
							{
								ShowNotifyErrorMessage("A・B・C，3・2・1の何れかの値を入力してください。");
							}
							return result;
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

        private bool _IsEffectivePointValue(string strInput, int point, bool isShowMsg)
        {
            // This method returns true for every input and never shows a message.
            return true;
        }
		/// <summary>
		/// 評価データが入力されているか
		/// </summary>
		/// <param name="grid"></param>
		/// <returns></returns>
		private bool _IsExistHyokaData(Infragistics.Win.UltraWinGrid.UltraGrid grid, bool isAll)
		{
			bool result = false;

			// With no active row the method returns false, even when isAll is true.
			if (grid.ActiveRow == null)
			{
				return false;
			}

			if(isAll)
			{
				foreach (Infragistics.Win.UltraWinGrid.UltraGridRow row in grid.Rows)
				{
					foreach (Infragistics.Win.UltraWinGrid.UltraGridCell cell in row.Cells)
					{
		
						if (cell.Column.Key.StartsWith("HYOKA_") && !cell.Value.IsNullValue())
						{
						 result = true;
						// This break leaves only the inner cell loop. The outer row loop keeps
						// running, but result stays true once any HYOKA_ cell holds a value.
						break;
						 }
					}
				}

			}
			else
			{
				foreach (Infragistics.Win.UltraWinGrid.UltraGridCell cell in grid.ActiveRow.Cells)
				{
					if (cell.Column.Key.StartsWith("HYOKA_") && !cell.Value.IsNullValue())
					{
						result = true;
						break;
					}
				}
			}
			return result;
		}

		#endregion チェック処理

		#region ナビゲーション処理
		/// <summary>
		/// 右ナビからeventが発生した場合の処理
		/// 全項目の消去をする。
		/// 
		/// </summary>
		private void _ClearAllHyokaData()
		{
			if (this.ugdRight.ActiveRow == null)
			{
				return;
			}

			//ロックチェック
            string gakkiCd = ugdRight.ActiveRow.Cells["GAKKI_CD"].Text;
			// GAKKI_CD is read as text and parsed with Int32.Parse, which throws on text that is
			// not an integer; nothing in this method catches that exception. A locked term makes
			// the method return immediately, after CheckIsDataLockOfGakki has shown its message.
			if (CheckIsDataLockOfGakki(Int32.Parse(gakkiCd), true))
			{
				return;
			}

			// Because of the short-circuit, the confirmation dialog appears only when the row
			// holds at least one rating. An empty row is left unchanged without any prompt.
			if (this._IsExistHyokaData(ugdRight, false) && ShowYesNoMessage("選択した児童の全ての項目のデータをクリアしてもよろしいですか？") == true)
            {
                foreach (UltraGridCell cell in this.ugdRight.ActiveRow.Cells)
                {
					if (cell.Column.Key.StartsWith("HYOKA_") && !cell.Value.IsNullValue())
					{
						// The second argument to SetValue records the change in the grid's undo
						// history.
						cell.SetValue(null, true);
					}
                }

                UpdataAggregateGrid();
            }

		}

		/// <summary>
		/// 右ナビからeventが発生した場合の処理
		/// 選択した児童の未入力データ(指定された評価でデータを埋める）
		/// </summary>
		private void _PutDataFromEmpty(string hyoka)
		{
			if (this.ugdRight.ActiveRow == null)
			{
				return;
			}


			//ロックチェック
            string gakkiCd = ugdRight.ActiveRow.Cells["GAKKI_CD"].Text;
			if (CheckIsDataLockOfGakki(Int32.Parse(gakkiCd), true))
			{
				return;
			}
			
			string chars;
			foreach (UltraGridCell cell in this.ugdRight.ActiveRow.Cells)
			{
				if (cell.Column.Key.StartsWith("HYOKA_"))
				{
                    // Only blank HYOKA_ cells are filled, and there is no confirmation. For
                    // example, a row holding A, null and "" filled with "B" becomes A, B, B.
                    if (cell.Value.IsNullValue() || cell.Text == "")
                    {
                        chars = hyoka;
                        cell.SetValue(chars, true);
                    }
				}
			}
			//文字色の修正
			this.ReChangeFontColorOfABC(this.ugdRight);

			UpdataAggregateGrid();
        }

		/// <summary>
		/// 全項目「評価B」がある場合に、明示的に消去できます。
		/// </summary>
		private void _PutDataToEmpty()
		{
			if (this.ugdRight.ActiveRow == null)
			{
				return;
			}

			//ロックチェック
			string gakkiCd = ugdRight.ActiveRow.Cells["GAKKI_CD"].Text;
			if (CheckIsDataLockOfGakki(Int32.Parse(gakkiCd), true))
			{
				return;
			}

			if (_IsExistHyokaData(ugdRight, false) && ShowYesNoMessage("全ての項目「評価B」のデータをクリアしてもよろしいですか？") == true)
			{
				foreach (UltraGridCell cell in this.ugdRight.ActiveRow.Cells)
				{
					// Only cells whose value is exactly "B" are cleared; A and C are kept. For
					// example, A, B, C, B becomes A, null, C, null.
					if (cell.Column.Key.StartsWith("HYOKA_") || cell.Text == "")
					{
						if (!cell.Value.IsNullValue() && cell.Value.ToString() == "B")
						{
							cell.SetValue(null, true);
						}
					}
				}

				UpdataAggregateGrid();
			}
		}
		
		#endregion ナビゲーション処理

		#region Excel処理

		/// <summary>
		/// Excel出力
		/// </summary>
		protected override void ExcelOutPut()
		{

            Infragistics.Win.UltraWinGrid.UltraGridBand tmpBand = this.ugdExcel.DisplayLayout.Bands[0];
            tmpBand.RowLayoutStyle = Infragistics.Win.UltraWinGrid.RowLayoutStyle.GroupLayout;
            HyokaKodoJidoLogic.AddDataColumnExcel(tmpBand, null, false, false, this._kodoTypeData, this._CurrentSettingValues);
            // The export binds the same _dtKodoGridData that the screen shows, so edits that have
            // not been saved are exported as well.
            this.ugdExcel.DataSource = new BindingSource(this._dtKodoGridData, null);

            //ファイル保存ダイアログの作成
            string fileName = String.Format("{0}_" + ___TITLE, this._quatetoCache.LeftNaviInfo.CLASS_NAME);
			// The file name is the class name followed by "_" and the page title, and the dialog
			// opens in the desktop folder. A null path means the user cancelled, and nothing is
			// written.
			string path = Util.GetSaveFileName(Environment.GetFolderPath(Environment.SpecialFolder.DesktopDirectory), fileName, ".xls", "Excelファイル(*.xls;*.xlsx)|*.xls;*.xlsx|すべてのファイル(*.*)|*.*");

			if (path != null)
			{
				var book = new Workbook();
				// The grid is exported into the workbook starting at row index 1 and column index
				// 0. The save step below is the only part that catches file errors.
				this.ugeExcelExport.Export(ugdExcel, book, 1, 0);
				try
				{
					book.Save(path);
				}
				catch (IOException e)
				{
					LoggerWrap.Error(e.Message, e.StackTrace);
					// Only IOException and UnauthorizedAccessException are handled here. Other
					// exceptions propagate to the caller.
					this.ShowNotifyErrorMessage("Excelファイルとして保存できませんでした\n同名のファイルが既に開かれている可能性があります");
				}
				catch (UnauthorizedAccessException e)
				{
					LoggerWrap.Error(e.Message, e.StackTrace);
					this.ShowNotifyErrorMessage("Excelファイルとして保存できませんでした");
				}
			}
		}
		#endregion Excel処理

		#region 自コントロールイベント処理
		/// <summary>
		/// コントロールのリサイズイベント
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		protected override void OnResize(object sender, EventArgs e)
		{
			/* グリッドの高さ・位置調整  */
			this.ugdLeft.Height = this.pnlSubBody.Height - (this._ugdBottomHeight + ___BOTTOM_SPACE_OFFSET)+2;
            // The left height becomes the panel height minus (bottom height + 1), plus 2. With a
            // 500-pixel panel and a 65-pixel bottom grid that gives 436, against a ugdLeftB Top of
            // 434. The left width is not changed; only the right-hand widths follow the panel.
            // These values depend on the _ugdBottomHeight that SetupGrid set.
            this.ugdLeftB.Top = this.pnlSubBody.Height - (this._ugdBottomHeight + ___BOTTOM_SPACE_OFFSET);
			/* グリッドの幅・位置調整  */
            this.ugdRight.Width = this.pnlSubBody.Width - (this.ugdLeft.Width + ___GRID_LEFT_POSITION + ___LEFT_RIGHT_SPACE_OFFSET) - ___RIGHT_SPACE_OFFSET;
            this.ugdRight.Height = this.ugdLeft.Height;

            this.ugdRightB.Top = this.pnlSubBody.Height - (this._ugdBottomHeight + ___BOTTOM_SPACE_OFFSET);
            this.ugdRightB.Width = this.pnlSubBody.Width - (this.ugdLeft.Width + ___GRID_LEFT_POSITION + ___LEFT_RIGHT_SPACE_OFFSET) - 20;
		}

		/// <summary>
		/// 全てのデータを記憶する事に対しての処理
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void OnUpdateData(object sender, EventArgs e)
		{
			// Nothing happens while no children are registered. Otherwise an edited page asks
			// before saving with messages, and an unedited page only reports that the data is
			// already registered.
			if(!this.IsNotEntryJido()) {
				if (this.IsEdit == true)
				{
					if (ShowYesNoMessage("表示されている行動の記録の設定を登録しますか？") == true)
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
		#endregion 自コントロールイベント処理

		#region ナビゲーションイベント処理

		/// <summary>
		/// 左ナビイベント処理
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void OnLeftNaviChanged(object sender, EventArgs e)
		{
            if (!this.IsUnderDevelopmentFunc)
            {
                // The settings are refreshed before the command is handled. A class change reruns
                // the full InitialaizeClassControl, which resets CursorMove and the title items,
                // and then reloads the data and the layout. A year change only reloads. Any other
                // command just updates the title.
                this.SetCurrentSettingValues();
                var ne = (NaviEventArgs)e;
                switch (ne.eventCommand)
                {
                    case (int)LEFTNAVI_EVENT_TYPE.CLASS_CHANGE:
                        this.InitialaizeClassControl();
                        this.InitializeLoadData();
                        this.SetupGrid();
				        this.LoadGridData();
                        break;
                    // 選択年度の設定
                    case (int)LEFTNAVI_EVENT_TYPE.GAKUNEN_CHANGE:
                        this.InitializeLoadData();
                        this.SetupGrid();
                        this.LoadGridData();
                        break;
                }
            }
			this.UpdateTitle(this.TitleName, this.MakeTitleInfo(this._TitleInfoItems));
		}
		/// <summary>
		/// 右ナビイベント処理
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void OnRightNaviChanged(object sender, EventArgs e)
		{
			string inputKamokuSymbol = null;
			// The commands are tested by separate if statements, and each compares eventCommand
			// with a different constant. This first block handles mini-keyboard input and needs an
			// active cell whose column key contains HYOKA_.
			if (this.ugdRight.ActiveCell != null && ((NaviEventArgs)e).eventCommand == (int)RIGHTNAVI_HYOKA_EVENT_TYPE.MARUBATU_INPUT)
			{
				if (!this.ugdRight.ActiveCell.Column.Key.Contains("HYOKA_"))
				{
					return;
				}

				int hyoka = 0;
				
				// Values are mapped as 1→3, 2→1, 3→2, 4→4, 5→5 and 8→6. Any other eventValue
				// leaves hyoka at 0, and the result is used as an index into
				// Constants.HYOKA_TYPE_NAME.
				switch (((NaviEventArgs)e).eventValue)
				{
					case 1:
						hyoka = 3;
						break;
					case 2:
						hyoka = 1;
						break;
					case 3:
						hyoka = 2;
						break;
					case 4:
						hyoka = 4;
						break;
					case 5:
						hyoka = 5;
						break;
					case 8:
						hyoka = 6;
						break;
				}

				inputKamokuSymbol = Constants.HYOKA_TYPE_NAME[hyoka];

				// Values below MARU_ALL are single inputs: after a lock check on the active row,
				// the symbol is pasted into the selected cells and the cursor moves on. Larger
				// values are the fill-all buttons, handled in the else branch.
				if (((NaviEventArgs)e).eventValue < (int)MARUBATU_TYPE.MARU_ALL)
				{
					string tmp = this.ugdRight.ActiveRow.Cells["GAKKI_CD"].Text;
					if (CheckIsDataLockOfGakki(Int32.Parse(tmp), true))
					{
						return;
					}
					PastMultiSelectedCellsOfGrid(ugdRight, inputKamokuSymbol);
                    _MoveCursor();
					UpdataAggregateGrid();
				}
                else
                {
	
					//すべて選択時（すべてまるまる等）
					if (_CurrentSettingValues.CursorMove == (int)CURSOR_MOVE.DOWN)
					{
						// When the cursor moves down, the active column is filled in every row.
						// Rows in a locked term are skipped without a message, because the lock
						// check passes false. These writes set Value directly rather than calling
						// SetValue(…, true).
						string column = this.ugdRight.ActiveCell.Column.Key;
						foreach (UltraGridRow VR in ugdRight.Rows)
						{
							string tmp = VR.Cells["GAKKI_CD"].Text;
							if (!CheckIsDataLockOfGakki(Int32.Parse(tmp), false))
							{
								VR.Cells[column].Value = inputKamokuSymbol;
							}
						}
					}
					else
					{
						// When the cursor moves right, a fill-all button writes the symbol into
						// every HYOKA_ cell of the active row, after the lock check for that row.
						string gakkiCd = this.ugdRight.ActiveRow.Cells["GAKKI_CD"].Text;
						if (CheckIsDataLockOfGakki(Int32.Parse(gakkiCd), true))
						{
							return;
						}

						foreach (Infragistics.Win.UltraWinGrid.UltraGridCell cell in this.ugdRight.ActiveRow.Cells)
						{
							if (cell.Column.Key.Contains("HYOKA_"))
							{
								
								inputKamokuSymbol = Constants.HYOKA_TYPE_NAME[hyoka];

								cell.Value = inputKamokuSymbol;
							}
						}
					}

					UpdataAggregateGrid();

                }
			}

			// 印刷
			if (((NaviEventArgs)e).eventCommand == (int)RIGHTNAVI_COMMON_EVENT_TYPE.PRINT && !this.IsNotEntryJido())
			{
				// If the user answers yes, the data is saved without messages, and a failed save
				// cancels the print. Printed rows come from the caches through PrintLoadData,
				// while PreviewPrint takes its totals from the on-screen _dtKodoGridData.
				if (this.IsEdit && ShowYesNoMessage("データが変更されております。保存しますか？") == true)
				{
					if (!SaveData(false))
					{
						return;
					}
				}
				
				this.PrintLoadData();

				this.Printout();
			}
            //グリッド　コピー
			if (((NaviEventArgs)e).eventCommand == (int)RIGHTNAVI_COMMON_EVENT_TYPE.PAST_DATA && this.ugdRight.ActiveCell != null)
			{
				// The PAST_DATA command copies the selected cells, and the COPY_DATA command below
				// pastes them.
				CopyMultiSelectedCellsOfGrid(ugdRight);
			}

            //グリッド　貼り付け
			if (((NaviEventArgs)e).eventCommand == (int)RIGHTNAVI_COMMON_EVENT_TYPE.COPY_DATA)
			{
                PastMultiSelectedCellsOfGrid(ugdRight, null);
                UpdataAggregateGrid();
			}
			
			if (((NaviEventArgs)e).eventCommand == (int)RIGHTNAVI_COMMON_EVENT_TYPE.CLEAR_DATA)
			{
				this._ClearAllHyokaData();
				UpdataAggregateGrid();
			}

			if (((NaviEventArgs)e).eventCommand == (int)RIGHTNAVI_COMMON_EVENT_TYPE.FROM_EMPTY)
			{
				// FROM_EMPTY fills the active row's blank ratings with "B". TO_EMPTY clears the
				// "B" ratings.
				this._PutDataFromEmpty("B");
				UpdataAggregateGrid();
			}

			if (((NaviEventArgs)e).eventCommand == (int)RIGHTNAVI_COMMON_EVENT_TYPE.TO_EMPTY)
			{
				this._PutDataToEmpty();
				UpdataAggregateGrid();
			}
            if (((NaviEventArgs)e).eventCommand == (int)RIGHTNAVI_COMMON_EVENT_TYPE.SOFT_KEYBORD)
            {
                // The soft keyboard opens in alphabet mode and allows the right and down cursor
                // modes. It then receives the current child and item name.
                CURSOR_MOVE[] mode = new CURSOR_MOVE[2] { CURSOR_MOVE.RIGHT, CURSOR_MOVE.DOWN };
                this.ShowSoftKeyWindow(SOFTKEYBORD_MODE.ALPHABET, false, mode);
                this.SendSoftKeybordParams(this.ugdRight);
                UpdataAggregateGrid();
            }
			// Excel出力
			if (((NaviEventArgs)e).eventCommand == (int)RIGHTNAVI_COMMON_EVENT_TYPE.EXCEL && !this.IsNotEntryJido())
			{
				this.ExcelOutPut();
			}
		}



		#endregion ナビゲーションイベント処理

		#region グリッドイベント処理
		/// <summary>
		/// グリッドEnter処理
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void ugdRight_Enter(object sender, EventArgs e)
		{
			try
			{
				UltraGrid grid = ugdRight;
				// When no cell is active, the first cell becomes active on entry. The row-count
				// check keeps Rows[0] from being read on an empty grid.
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

		/// <summary>
		/// グリッドの表示行初期設定
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void ugd_InitializeRow(object sender, InitializeRowEventArgs e)
		{
			// Lock styling is applied only on a row's first initialization (ReInitialize false).
			// GAKKI_CD is parsed from Value.ToString(), so a null value or non-numeric text throws
			// here. In a locked term, the HYOKA_ cells are disabled and given the lock colour.
			if (!e.ReInitialize)
			{
				//塗色対象の取得
                int gakkiCd = Int32.Parse(e.Row.Cells["GAKKI_CD"].Value.ToString());

                //行ごとにロックチェック
                if (this.HyokaKodoJidoLogic.IsDataLockOfGakki(this._CurrentSettingValues, gakkiCd))
				{
					//ロックの場合は入力不可にする
					foreach (Infragistics.Win.UltraWinGrid.UltraGridCell cell in e.Row.Cells)
					{
						if (!cell.Column.Key.StartsWith("HEAD") && cell.Column.Key.StartsWith("HYOKA_"))
						{
							ChangeFontColorOfABC(cell);
							cell.Activation = Activation.Disabled;
                            cell.Appearance.BackColor = Constants.DATALOCK_COLOR;
						}
					}
				}
			}

			// Font colouring runs on every initialization, for columns whose key contains HYOKA
			// and does not start with HEAD. This excludes the HEAD_HYOKA_ header columns.
			foreach (UltraGridCell cell in e.Row.Cells)
			{
				if (!cell.Column.Key.StartsWith("HEAD") && cell.Column.Key.Contains("HYOKA"))
				{
					ChangeFontColorOfABC(cell);
				}
			}
		}

		/// <summary>
		/// グリッドのダブルクリック評価文字列の切り替え
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void ugd_DoubleClickCell(object sender, DoubleClickCellEventArgs e)
		{
			try
			{
				// A cell whose Value is null is left alone. The activation check below uses
				// grid.ActiveCell, so it also rejects disabled cells in locked terms.
				if (e.Cell.Value == null)
				{
					return;
				}
				UltraGrid grid = (UltraGrid)sender;

				if (grid.ActiveCell.Activation != Activation.AllowEdit) { return; }

				if (e.Cell.Column.Key.StartsWith("HYOKA_"))
				{
					var checkValue = e.Cell.Value.ToNullOrString(true);
					string outputValue = "";
					// The values cycle A→B→C→""→A. Anything that is not A, B or C, including "",
					// starts the cycle at A; for example, "" becomes A and C becomes "". The value
					// is assigned directly and the totals are recomputed.
					switch (checkValue)
					{
						case "A":
							outputValue = "B";
							break;
						case "B":
							outputValue = "C";
							break;
						case "C":
							outputValue = "";
							break;
						default:
							outputValue = "A";
							break;
					}
                    e.Cell.Value = outputValue;
                    UpdataAggregateGrid();
				}
			}
			catch (Exception ex)
			{
				LoggerWrap.Error(ex.Message, ex.StackTrace);
				ShowExceptionMessage(ex);
			}
		}

		/// <summary>
		/// KeyPressイベント
		/// </summary>
		private void ugd_KeyPress(object sender, KeyPressEventArgs e)
		{
			UltraGrid grid = (UltraGrid)sender;
			try
			{
				// Keys are processed only for an editable HYOKA_ cell in an editable column; any
				// other cell returns with the key unhandled.
				if (grid.ActiveCell == null)
				{
					return;
		        }

		        if (!grid.ActiveCell.Column.Key.StartsWith("HYOKA_"))
		        {
			        return;
		        }

				if (grid.ActiveCell.Activation != Activation.AllowEdit) { return; }
		        if (grid.Rows.Band.Columns[grid.ActiveCell.Column.Key].CellActivation != Activation.AllowEdit) { return; }

		        // Enter moves the cursor without changing the value.
		        if (e.KeyChar == '\r')//Enter
		        {
			        this._MoveCursor();
		        }
		        else if (Char.IsLetterOrDigit(e.KeyChar))
		        {
                    string charHyoka = null;
					// The keys 3, a and A give "A"; 2, b and B give "B"; 1, c and C give "C". Any
					// other letter or digit leaves charHyoka null, which shows the error and
					// swallows the key.
					switch (e.KeyChar)
					{
						case '3':
						case 'a':
						case 'A':
							charHyoka = "A";
							break;
						case '2':
						case 'B':
						case 'b':
							charHyoka = "B";
							break;
						case '1':
						case 'C':
						case 'c':
							charHyoka = "C";
							break;
					}
                   
					if (charHyoka != null)
                    {
						if (base.IsKeyPressCanEnterEditMode(grid, e)) {
							// 複数選択されている場合は入力可能なセルを保持する
							_isCellSelectMulti = grid.Selected.Cells.Count > 1;
							// With more than one cell selected, the editable cells are added to
							// selectedCells, and AfterExitEditMode later copies the entered value
							// into them. The list is reset only when that handler runs with the
							// flag set.
							if (_isCellSelectMulti)
							{
								foreach (Infragistics.Win.UltraWinGrid.UltraGridCell cell in grid.Selected.Cells)
								{
									if(cell.Activation == Activation.AllowEdit)
									{
										selectedCells.Add(cell);
									}
								}
							}

                                base.DoEnterEditMode(grid, e);
						}

						// The value is written first and _MoveCursor runs next, so the active cell
						// that the code below reads and selects is the next cell, not the one just
						// filled.
						base.DoInputCellValue(grid, charHyoka.ToUpper());
							
						//入力後カーソル移動
						this._MoveCursor();
						
						// e.Handled is set so that the raw character does not also reach the cell.
						// If no cell is active after the move, reading Value throws, and the catch
						// below logs the error.
						if (grid.ActiveCell.Value!=null)
						{
							if (String.IsNullOrEmpty(grid.ActiveCell.Value.ToString()))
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
                            //集計の更新
                            UpdataAggregateGrid();
					}
					else
					{
						ShowNotifyErrorMessage("A・B・C，3・2・1の何れかの値を入力してください");
						e.Handled = true;
					}
				}
				else
				{
					// Control characters such as Backspace pass through to the grid. All other
					// characters that are not letters or digits are swallowed.
					if (Char.IsControl(e.KeyChar))
					{ return; }
					//英数以外の入力を無効にする
					e.Handled = true;
				}
			}
			catch (Exception ex)
			{
				LoggerWrap.Warning(ex.Message, ex.StackTrace);
			}
        }


      private void ugd_KeyDown(object sender, KeyEventArgs e)
        {
            try
            {
                UltraGrid grid = (UltraGrid)sender;
                // The base class handles the arrow keys first; the switch below handles only the
                // shortcut combinations.
                base.SetActionCursorKeyOfGrid(grid, e);
                switch (e.KeyData)
                {
                    // 全選択
                    case Keys.Control | Keys.A:
                        SelectCellAllOfGrid(grid);
                        e.Handled = true;
                        break;
                    // コピー
                    case Keys.Control | Keys.C:
                        CopyMultiSelectedCellsOfGrid(grid);
                        e.Handled = true;
                        break;
                    // ペースト
                    case Keys.Control | Keys.V:
                        PastMultiSelectedCellsOfGrid(grid,null);
                        UpdataAggregateGrid();
                        e.Handled = true;
                        break;

                    // やり直し
                    case Keys.Control | Keys.Y:
                        // Ctrl+Y and Ctrl+Z are not marked handled, so the key continues to the
                        // grid; this method only recomputes the totals.
                        UpdataAggregateGrid();
                        break;

                    //　取り消し
                    case Keys.Control | Keys.Z:
                        UpdataAggregateGrid();
                        break;

                    // 値の消去
                    case Keys.Delete:
                        DeleteMultiSelectedCellsOfGrid(grid);
                        UpdataAggregateGrid();
                        e.Handled = true;
                        break;

                    // Ctrl+B, Ctrl+W and Ctrl+X are recognised here, but they do nothing and are
                    // not marked handled.
                    case Keys.Control | Keys.B:
                        break;

                    case Keys.Control | Keys.W:
                        break;

                    case Keys.Control | Keys.X:
                        break;

                }
            }
            catch (Exception ex)
            {
                LoggerWrap.Error(ex.Message, ex.StackTrace);
            }
        }

        /// <summary>
        /// The movement range spans rows 0 to Count-1 and input columns 0 to the last visible input
        /// column. LabelOnly columns and HEAD_ columns are left out. On an empty grid lastRow is
        /// -1.
        /// </summary>
        private void _MoveCursor()
        {
            UltraGrid grid = ugdRight;
            //今のセル情報を取得
            int firstRow = 0;
            int lastRow = grid.Rows.Count - 1;
            int firstColmuns = 0;
            Infragistics.Win.UltraWinGrid.UltraGridColumn[] tmpCols1 = GetColumnsCollectionArray(grid.DisplayLayout.Bands[0].Columns);
            Infragistics.Win.UltraWinGrid.UltraGridColumn[] tmpCols2 =
                tmpCols1.Where(q => q.RowLayoutColumnInfo.LabelPosition != Infragistics.Win.UltraWinGrid.LabelPosition.LabelOnly && !q.Key.StartsWith("HEAD_")).ToArray();
            int lastColmuns = tmpCols2.Count() - 1;
            // Hidden columns at the end are trimmed off. With five input columns whose last two
            // are hidden, lastColmuns goes 4 → 3 → 2 and stops at the visible column 2. Index 0 is
            // never checked.
            for (int i = lastColmuns; i > 0; i--)
            {
                if (!tmpCols2[i].Hidden) break;
                lastColmuns -= 1;
            }
            int tmpMove = this._CurrentSettingValues.CursorMove;

            // The next cell follows CursorMove, where 1 moves right and 2 moves down. The grid
            // then runs the AboveCellInEditMode action and exits edit mode, and leaving edit mode
            // is what raises AfterExitEditMode after a key-press entry.
            grid.ActiveCell = base.GetNextMoveCell(grid, firstRow, lastRow, firstColmuns, lastColmuns, tmpMove);
            //入力中モード
            grid.PerformAction(UltraGridAction.AboveCellInEditMode, false, false);
            //入力モード終了
            grid.PerformAction(UltraGridAction.ExitEditMode, false, false);
        }


		/// <summary>
		/// アクティブセル変更イベント処理
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		protected override void ugdRight_AfterCellActivate(object sender, EventArgs e)
		{
			try
			{
				// The soft keyboard is updated first. The base handler runs after the try block,
				// even if the update threw.
				UltraGrid grid = (UltraGrid)sender;
				if (grid.ActiveCell != null)
				{
					this.SendSoftKeybordParams(grid);
				}
			}
			catch (Exception ex)
			{
				LoggerWrap.Warning(ex.Message, ex.StackTrace);
			}

			base.ugdRight_AfterCellActivate(sender, e);
		}

		/// <summary>
		/// ソフトキーボードに値を送る
		/// </summary>
		/// <param name="grid"></param>
		private void SendSoftKeybordParams(UltraGrid grid)
		{
			// Nothing is sent while the soft keyboard is closed, or when SetInitialCellPosition
			// rejects the cell. Because the method ends by recomputing the totals, every cell
			// activation with the keyboard open also refreshes ugdRightB.
			if (this._softKeyWindow != null)
			{
				if (!this.SetInitialCellPosition(grid, "HYOKA_"))
				{
					return;
				}

                // 児童CD
                int jidoCd = _CurrentSettingValues.JidoCd;
                // 児童名称
                JidoData jidoData = base.GetCacheOfJidoData.Where(q => q.JIDO_CD == jidoCd).FirstOrDefault();
                // The child name is looked up by the current JidoCd in the cached child list. If
                // no child matches, the keyboard keeps its previous name.
                if (jidoData != null)
                {
                    _softKeyWindow.SetJidoName(jidoData.JIDO_NAME_BANGO);
                }

				string subjectName = "";

				if (grid.ActiveCell.Column.Key.StartsWith("HYOKA_"))
				{
					// A key such as "HYOKA_12" splits into ["HYOKA", "12"], which gives code 12
					// and that item's CUSTOM_TYPE_NAME. A key with any other number of parts
					// leaves the name empty, and int.Parse throws on a suffix that is not numeric.
					string[] header = grid.ActiveCell.Column.Key.Split(___INDEX_DELIMITER);
					if (header.Count() == 2)
					{
						var hyokaCd = int.Parse(header[1]);
                        UserCustomKomokuData customKomokuData = _kodoTypeData.Where(q => q.CUSTOM_TYPE_CD == hyokaCd).FirstOrDefault();
						if (customKomokuData != null)
						{
                            subjectName = customKomokuData.CUSTOM_TYPE_NAME;
                        }
					}
				}
				else if (grid.ActiveCell.Column.Key.StartsWith("KANITAI_HANTEI"))
				{
					//単元総合
					subjectName = "単元総合";
				}

				_softKeyWindow.SetKantenName(subjectName);

				this.UpdataAggregateGrid();
			}
		}


		/// <summary>
		/// 値変更時に編集中フラグを立てる
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void ugdRight_AfterCellUpdate(object sender, CellEventArgs e)
		{
			// The values are compared as strings, so a change from DBNull to "A" sets IsEdit,
			// while writing "A" over "A" does not. IsEdit is never cleared here, even when a value
			// returns to its original. A null reference in either value would throw.
			if (!e.Cell.Column.Key.StartsWith("HEAD_") && e.Cell.Value.ToString() != e.Cell.OriginalValue.ToString())
			{
				this.IsEdit = true;
			}
		}

        private void ugdRight_BeforeCellActivate(object sender, CancelableCellEventArgs e)
        {
            // For "HYOKA_7", the header column is "HEAD_HYOKA_7". The ugdLeft row with the same
            // index gets its JIDO_NAME and SYUSSEKI_BANGO cells highlighted, so ugdLeft needs at
            // least as many rows as ugdRight.
            if (e.Cell.Column.Key.StartsWith("HYOKA_"))
            {
                String[] header = e.Cell.Column.Key.Split(___INDEX_DELIMITER);
                string headerColumnKey = "";
                var activeRowIndex = e.Cell.Row.Index;

                if (header.Count() == 2)
                {
                    headerColumnKey = "HEAD_HYOKA_" + header[1];
                }                 
                   
                // A key that does not split into two parts leaves headerColumnKey empty, and
                // looking up an empty key in the band's columns throws.
                e.Cell.Band.Columns[headerColumnKey].Header.Appearance.BackColor = Constants.INPUT_SENTAKU_BACKCOLOR;
                e.Cell.Column.Header.Appearance.BackColor = Constants.INPUT_SENTAKU_BACKCOLOR;

                ugdLeft.Rows[activeRowIndex].Cells["JIDO_NAME"].Appearance.BackColor = Constants.INPUT_SENTAKU_BACKCOLOR;
                ugdLeft.Rows[activeRowIndex].Cells["SYUSSEKI_BANGO"].Appearance.BackColor = Constants.INPUT_SENTAKU_BACKCOLOR;
            }

			// The left grid's selection is cleared for every column, not only for HYOKA_ columns.
			ugdLeft.Selected.Cells.Clear();
        }
        

        private void ugdRight_BeforeCellDeactivate(object sender, CancelEventArgs e)
        {
            // This undoes what BeforeCellActivate coloured, using the cell that is still active
            // while it is being left; the handler needs ugdRight.ActiveCell to be non-null.
            string colKey = ugdRight.ActiveCell.Column.Key;
            if (colKey.StartsWith("HYOKA_"))
            {
                String[] header = colKey.Split(___INDEX_DELIMITER);
                string headerColumnKey = "";
                var activeRowIndex  = this.ugdRight.ActiveCell.Row.Index;

                if (header.Count() == 2)
                {
                    headerColumnKey = "HEAD_HYOKA_" + header[1];
                }

                ugdRight.DisplayLayout.Bands[0].Columns[headerColumnKey].Header.Appearance.ResetBackColor();
                ugdRight.ActiveCell.Column.Header.Appearance.ResetBackColor();

                ugdLeft.Rows[activeRowIndex].Cells["JIDO_NAME"].Appearance.ResetBackColor();
                ugdLeft.Rows[activeRowIndex].Cells["SYUSSEKI_BANGO"].Appearance.ResetBackColor();
            }          
        }

        /// <summary>
        /// ソフトキーイベント共通処理
        /// </summary>
        /// <param name="eventName">イベント名称(処理分岐)</param>
        /// <param name="value">入力値</param>
        /// <param name="score">得点</param>
        private void OnSoftKeyEvent(string eventName, bool? value, int? score)
        {
            UltraGrid grid = this.ugdRight;
            if (grid == null) return;

            //ロックチェック
            if (grid.ActiveRow != null)
            {
                // The lock check runs once here for all three soft-key requests. A locked term
                // stops the request before any value is written.
                string gakkiCd = ugdRight.ActiveRow.Cells["GAKKI_CD"].Text;

                if (CheckIsDataLockOfGakki(Int32.Parse(gakkiCd), true))
                {
                    return;
                }
            }

            // The event name selects the handler. Only the score request reads value and score, so
            // the other two requests may pass nulls.
            switch (eventName)
            {
                case "OnSoftKeyMaxScoreSetRequest": // マル満点
                    SoftKeyMaxScoreSetRequest(true);
                    break;
                case "OnSoftKeyScoreClearRequest": // マル消去
                    OnSoftKeyScoreClearRequest(true);
                    break;
                case "OnSoftKeyScoreSetRequest":// マル
                    OnSoftKeyScoreSetRequest(true, value.Value, score.Value);
                    break;
            }

            this.UpdataAggregateGrid();
        }

        /// <summary>
        /// マル点
        /// </summary>
        /// <param name="value">選択値(false/true)</param>
        /// <param name="score">点数</param>
        protected override void OnSoftKeyScoreSetRequest(bool value, int score)
        {
            // The dispatcher already recomputes the totals, so this call runs them a second time.
            OnSoftKeyEvent("OnSoftKeyScoreSetRequest", value, score);
            this.UpdataAggregateGrid();
        }

        private void OnSoftKeyScoreSetRequest(bool moveCursor, bool value, int score)
        {
            try
            {
				UltraGrid grid = this.ugdRight;

        		//アクティブセルとアクティブローがnullなら
		       if (grid.ActiveRow == null || grid.ActiveCell == null)
		       {
			       ShowNotifyErrorMessage("入力欄を選択してください");
			       return;
			   }

				// The score is checked as text. Score 3 becomes "3", which a HYOKA column accepts,
				// and it is pasted as "3"; score 4 becomes "4", which fails, and the error message
				// is shown. Exceptions are logged and rethrown.
				if (this._IsEffectiveGridActiveValue(grid.ActiveCell, score.ToString(), true))
				{
	                //貼り付ける内容の取得
	                PastMultiSelectedCellsOfGrid(grid, score.ToString());

	                if (moveCursor)
	                {
	                    this._MoveCursor();
	                }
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
        /// マル満点
        /// </summary>
        protected override void OnSoftKeyMaxScoreSetRequest()
        {
            OnSoftKeyEvent("OnSoftKeyMaxScoreSetRequest", null, null);
            this.UpdataAggregateGrid();
        }
                       
        /// <summary>
        /// マル満点
        /// </summary>
        private void SoftKeyMaxScoreSetRequest(bool moveCursor)
        {
            try
            {
                UltraGrid grid = this.ugdRight;

                //Valid
                if (!_ValidGridFillSoftKeybord(grid))
                {
                    return;
                }
                //貼り付ける内容の取得
                string pastObject = "A";
				// The full-marks request pastes "A" into the selected cells and sets IsEdit
				// directly, without waiting for AfterCellUpdate.
				PastMultiSelectedCellsOfGrid(grid, pastObject);

                if (moveCursor)
                {
                    //入力後カーソル移動
                    this._MoveCursor();
                }

                this.IsEdit = true;
                this.UpdataAggregateGrid();

            }
            catch (Exception ex)
            {
                LoggerWrap.Error(ex.Message, ex.StackTrace);
                throw;
            }
        }

        /// <summary>
        /// 消去対象消去
        /// </summary>
        protected override void OnSoftKeyScoreClearRequest()
        {
            OnSoftKeyEvent("OnSoftKeyScoreClearRequest", null, null);
            this.UpdataAggregateGrid();
        }

        /// <summary>
        /// 消去対象消去
        /// </summary>
        /// <param name="moveCursor">カーソル移動事項(Yes:カーソル移動, No:移動なし)</param>
        private void OnSoftKeyScoreClearRequest(bool moveCursor)
        {
            // The clear request pastes "" into the selected cells, after the same validation as
            // full marks.
            try
            {
                UltraGrid grid = this.ugdRight;

                //Valid
                if (!_ValidGridFillSoftKeybord(grid))
                {
                    return;
                }

                //貼り付ける内容の取得
                PastMultiSelectedCellsOfGrid(grid, "");

                if (moveCursor)
                {
                    //入力後カーソル移動
                    this._MoveCursor();
                }

                this.IsEdit = true;
                this.UpdataAggregateGrid();

            }
            catch (Exception ex)
            {
                LoggerWrap.Error(ex.Message, ex.StackTrace);
                throw;
            }

        }

        /// <summary>
        /// Absence input does not apply on this page, so the request only shows an error.
        /// </summary>
        protected override void OnSoftKeyAbsenteeSetRequest(bool enable)
        {
            ShowNotifyErrorMessage("入力できないボタンです");
        }

        /// <summary>
		/// 評価ボタンに関する処理
		/// </summary>
        /// <param name="grade"></param>
        protected override void OnSoftKeyGradeSetRequest(string grade)
        {
            // The active cell must be in an editable column, and its row must not be in a locked
            // term. The overload then runs with singleCell true, so the cursor moves after a
            // normal grade.
            UltraGrid grid = this.ugdRight;
            if (grid == null) return;
            if (grid.ActiveRow == null || grid.ActiveCell == null || grid.Rows.Band.Columns[grid.ActiveCell.Column.Key].CellActivation != Activation.AllowEdit)
            {
                ShowNotifyErrorMessage("入力欄を選択してください");
                return;
            }

            string gakkiCd = ugdRight.ActiveRow.Cells["GAKKI_CD"].Text;
            if (CheckIsDataLockOfGakki(Int32.Parse(gakkiCd), true))
            {
                return;
            }
            OnSoftKeyGradeSetRequest(grade, true);
            this.UpdataAggregateGrid();
        }

        /// <summary>
        /// 評価ボタンに関する処理
        /// </summary>
        /// <param name="grade">ABCの文字列(Dは空白を埋める、Eは空白に戻す)</param>
        /// <param name="singleCell">入力後にカーソルを移動するか</param>
        private void OnSoftKeyGradeSetRequest(string grade, bool singleCell)
        {
            try
            {
				UltraGrid grid = ugdRight;

				//Valid
				if (grid == null ||
					grid.ActiveCell == null ||
					grid.Rows.Band.Columns[grid.ActiveCell.Column.Key].CellActivation != Activation.AllowEdit)
				{ return; }

				// 空白を埋める事の追加
				if (grade == "D" || grade == "E")
				{
					// "D" fills blank ratings with "B" and "E" clears the "B" ratings, both on the
					// active row. Afterwards the grid leaves edit mode instead of moving the
					// cursor.
					if (grade == "D")
					{
						this._PutDataFromEmpty("B");
					}
					else
					{
						this._PutDataToEmpty();
					}
					grid.PerformAction(UltraGridAction.ExitEditMode, false, false);
				}
				else
				{
					// A grade such as "2" on a HYOKA_ column becomes "B". A grade that is not
					// recognised becomes null and is pasted as null.
					PastMultiSelectedCellsOfGrid(grid, this._ConvertValueOfSoftKeybord(grid, grade));
					if (singleCell)
					{
						this._MoveCursor();
					}
				}

				this.IsEdit = true;
				this.UpdataAggregateGrid();
			}
			catch (Exception ex)
			{
				LoggerWrap.Error(ex.Message, ex.StackTrace);
				throw;
			}
        }

        /// <summary>
        /// カーソル移動についての処理
        /// </summary>
        /// <param name="mode">カーソル移動</param>
        protected override void OnSoftKeyCursorSetRequest(CURSOR_MOVE mode)
        {
            // RIGHT checks rbtnMoveCursor_1 and DOWN checks rbtnMoveCursor2. InitializeControl
            // later reads only rbtnMoveCursor_1 to set CursorMove to 1 or 2.
            switch (mode)
            {
                case CURSOR_MOVE.RIGHT: // 水平移動
                    this._rightNavi.rbtnMoveCursor_1.IsChecked = true;
                    break;
                case CURSOR_MOVE.DOWN: // 垂直移動
                    this._rightNavi.rbtnMoveCursor2.IsChecked = true;
                    break;
                default: // それ以外
                    try
                    {
                        this.ShowNotifyErrorMessage("利用できないボタンです");
                    }
                    catch (Exception ex)
                    {
                        LoggerWrap.Error(ex.Message, ex.StackTrace);
                        throw;
                    }
                    break;
            }
        }

        /// <summary>
        /// ソフトキーボードから入力された値を列の種類によって変換
        /// </summary>
        /// <param name="value">入力された値</param>
        /// <returns>変換された値</returns>
        private string _ConvertValueOfSoftKeybord(UltraGrid grid, string value)
        {
            // isHyoka is computed outside the try block, so a null ActiveCell throws without being
            // logged. Contains also matches HEAD_HYOKA_ keys. For a HYOKA column, "a", "A" and "3"
            // all become "A"; for any other column they become "3".
            bool isHyoka = grid.ActiveCell.Column.Key.Contains("HYOKA_");

            try
            {
                string result = null;
                switch (value)
                {
                    case "a":
                    case "A":
                    case "3":
                        if (!isHyoka)
                            result = "3";
                        else
                        result = "A";
                        break;
                    case "b":
                    case "B":
                    case "2":
                        if (isHyoka)
                            result = "B";
                        else
                        result = "2";
                        break;
                    case "c":
                    case "C":
                    case "1":
                        if (!isHyoka)
                            result = "1";
                        else
                        result = "C";
                        break;
                }

                return result;
            }
            catch (Exception ex)
            {
                LoggerWrap.Error(ex.Message, ex.StackTrace);
                throw;
            }
        }

        /// <summary>
        /// 入力欄が選択されているかのチェック
        /// </summary>
        /// <param name="grid">チェック対象のグリッド</param>
        /// <returns>入力欄かどうか</returns>
        private bool _ValidGridFillSoftKeybord(UltraGrid grid)
        {
			// Unlike the checks in OnSoftKeyGradeSetRequest, this check also rejects hidden
			// columns, and it shows its message before returning false.
			if (grid == null) return false;
			if (grid.ActiveRow == null || grid.ActiveCell == null || grid.ActiveCell.Column.Hidden || grid.Rows.Band.Columns[grid.ActiveCell.Column.Key].CellActivation != Activation.AllowEdit)
			{
				ShowNotifyErrorMessage("入力欄を選択してください"); // 入力欄を選択してください。
				return false;
			}
			return true;
        }


		#endregion グリッドイベント処理

		#region レポート処理

		/// <summary>
		/// 回答用印刷帳票
		/// </summary>
		/// <param name="PageSettings">印刷設定オブジェクト</param>
		/// <param name="IsReduce">縮小設定</param>
		/// <param name="isPreview">プレビュー処理</param>
		/// <returns>印刷するページのイメージ</returns>
		private SectionDocument PreviewPrint(
			System.Drawing.Printing.PageSettings PageSettings,
			bool IsReduce,
			bool isPreview,
			int JidoAll,
            int from,
            int to)
		{
			// The progress form is shown before the data is chosen. JidoAll 0 prints every row, 1
			// selects "JIDO_CD = 15" for child 15, and any other value selects a seat-number
			// range; with from=3 and to=10 that is "JIDO_SYUSSEKI_BANGO >= 3 AND
			// JIDO_SYUSSEKI_BANGO <= 10". A null print table throws, the exception is logged as a
			// warning, and the method returns null.
			FrmProgress prgNowPrinting = null;
			SectionDocument stdResult = null;
			try
			{
				prgNowPrinting = new FrmProgress();
				prgNowPrinting.Show();
				prgNowPrinting.Refresh();

                DataTable dt = null;

                if (JidoAll == 0)
                {
                    // 児童すべて
                    dt = this._dtKodoGridDataForPrint;
                }
                else if (JidoAll == 1)
                { 
                    // 選択中の児童
                    dt = DataRowsToDataTable(this._dtKodoGridDataForPrint, this._dtKodoGridDataForPrint.Select(string.Format("JIDO_CD = {0}", _CurrentSettingValues.JidoCd)));
                }else{
                    // 児童の範囲指定
                    dt = DataRowsToDataTable(this._dtKodoGridDataForPrint, this._dtKodoGridDataForPrint.Select(string.Format("JIDO_SYUSSEKI_BANGO >= {0} AND JIDO_SYUSSEKI_BANGO <= {1}", from, to)));
                }

				/* レポートクラス生成 */
				RptHyokaKodoItiran hyokaKodoItiran = new RptHyokaKodoItiran();

				/* ページ生成方法指定 (自動改ページ)*/
				hyokaKodoItiran.PageType = PAGE_INPUT_TYPE.JIDO;
				/* 帳票抬頭名(タイトル) */
				hyokaKodoItiran.TitleName = "行動の記録";

                // The totals for the report header are computed from the on-screen
                // _dtKodoGridData, not from the filtered dt.
                List<int[]> totalHyoka = HyokaKodoJidoLogic.GetTotalCountEachOfKanten(_dtKodoGridData);
		        hyokaKodoItiran.MakeHeaderDetailObject(_kodoTypeData, totalHyoka, this._CurrentSettingValues, this._quatetoCache);
				hyokaKodoItiran.DataSource = dt;

                if (PageSettings != null)
                {
					/* 印刷設定反映 */
					base.SetPageSettings(hyokaKodoItiran, PageSettings);
                }

                //ActiveReportの上余白と下余白の調整値
                hyokaKodoItiran.PageSettings.Margins.Top = 0.5f;
                // These margins are set after SetPageSettings, so they replace any top and bottom
                // margins that the page settings supplied.
                hyokaKodoItiran.PageSettings.Margins.Bottom = 0.25f;

				if (IsReduce)
				{
					/* 印刷設定反映 */
					base.SetIsReduce(hyokaKodoItiran);
				}

				//印刷ページ生成
				hyokaKodoItiran.Run();

				//プレビューを返す
				stdResult = hyokaKodoItiran.Document;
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
				// Close and Dispose are wrapped separately, so Dispose still runs when Close
				// throws.
				if (prgNowPrinting != null)
				{
					try
					{
						prgNowPrinting.Close();
					}
					catch (Exception ex)
					{
						LoggerWrap.Error(ex.Message, ex.StackTrace);
					}
					try
					{
						prgNowPrinting.Dispose();
					}
					catch (Exception ex)
					{
						LoggerWrap.Error(ex.Message, ex.StackTrace);
					}
				}
			}
			return stdResult;
		}

        private DataTable DataRowsToDataTable(DataTable srcDt, DataRow[] rows)
        {
            // Clone copies only the schema. The row that NewRow creates is never added, so the
            // result holds just the imported rows, and an empty array gives an empty table with
            // the same columns.
            DataTable dt = srcDt.Clone();
            dt.NewRow();
            foreach (DataRow dr in rows)
            {
                dt.ImportRow(dr);
            }

            return dt;
        }

		/// <summary>
		/// 印刷要求イベント処理
		/// PageSettingsはページ設定オブジェクト、isReduceは縮小設定、isPreviewはプレビュー表示処理を行うか
		/// </summary>
		private SectionDocument ReportPrintRequest(System.Drawing.Printing.PageSettings pageSettings, bool isPreview, bool isReduce, int JidoAll, int from, int to)
		{
			/*プレビュー表示*/
			SectionDocument hyokaKodoItiran = this.PreviewPrint(pageSettings, isReduce, isPreview, JidoAll, from, to);

			/* プレビュー表示か*/
			if (isPreview)
			{
				/* 対象ビューアにレポートを設定する。 */
				base.CreatePreviewViewerDocument(hyokaKodoItiran);
			}

			// FrmPrintPage calls this method back with the user's choices. The viewer receives the
			// document only when isPreview is true, and the document is returned in either case.
			return hyokaKodoItiran;
		}

		/// <summary>
		/// フォームの印刷ページを生成する
		/// </summary>
		private void Printout()
		{
			// The first document is built for the current child (JidoAll 1, range 0 to 0). The
			// handler attached to the dialog's ReportPrintRequest event rebuilds the document for
			// other choices, and the using block disposes the dialog after ShowDialog returns.
			base.GetPreview();
			this._CurrentSettingValues.PrintTestInfo = this.GetClassName + "／" + this.GetGakkiName + "／";

            using (FrmPrintPage prntPage = new FrmPrintPage())
			{
				prntPage.QuatetoCache = this._quatetoCache;
				this.PrintCustomInfo.PdfSaveName = this.TitleName;
				prntPage.PrintCustomInfo = this.PrintCustomInfo;
				prntPage.PreviewCloseMode = false;
				prntPage.ListMode = false;

				prntPage.ARDocument = this.PreviewPrint(null, false, false, 1, 0, 0);
				prntPage.ReportPrintRequest += new ReportPrint(this.ReportPrintRequest);

				//プレビュー画面の表示
				prntPage.MyPrintDialog = this._PrintDialog;
				prntPage.ShowDialog(this);
			}
		}


		#endregion レポート処理


		/// <summary>
		/// 画面表示からのオープンにより、ボタンに連動して各コントロールのオープンが実施される場合
		/// BaseWindowformから呼び出される
		/// </summary>
		public override void AfterSubControllFilter()
		{
			//右ナビのコントロール設定
			RedirectSettingPage(this._rightNavi, true, false, false);
		}

		#region Add Event Handling OnExitExitMode

		protected void ugdRight_AfterExitEditMode(object sender, EventArgs e)
		{
			// Each stored cell that is editable and not LabelOnly is found again by row and column
			// index. It receives the value of the cell that is active when edit mode ends, or null
			// when that text is not a valid rating for the stored cell's column.
			if (_isCellSelectMulti)
			{
				UltraGrid ultraGrid = (UltraGrid)sender;

				foreach (var cell in selectedCells)
				{
					if (cell.Column.RowLayoutColumnInfo.LabelPosition != LabelPosition.LabelOnly && cell.Column.CellActivation == Activation.AllowEdit)
					{
						UltraGridCell ultraCell = ultraGrid.Rows[cell.Row.Index].Cells[cell.Column.Index];
						if (_IsEffectiveGridActiveValue(cell, ultraGrid.ActiveCell.Text, false))
						{
							// グリッドに入力値をセット
							ultraCell.SetValue(ultraGrid.ActiveCell.Value, true);
							ChangeFontColorOfABC(ultraCell);
						}
						else
						{
							ultraCell.SetValue(null, true);
						}
					}
				}

				// The list and the flag are reset only inside this branch, once the copy has
				// finished.
				selectedCells = new List<UltraGridCell>();

				_isCellSelectMulti = false;
			}
		}

		#endregion Add Event Handling OnExitExitMode

        #region 全ての勉強

        /// <summary>
        /// グリッドのコンテキストメニュー処理
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        protected override void ContexMenuOfGrid_ItemClicked(object sender, ToolStripItemClickedEventArgs e)
        {
            try
            {
                // ActiveGrid comes from the base class, and copy, paste and delete act on
                // whichever grid it returns. The menu is hidden in the finally block, so it closes
                // even when an action throws.
                if (this.ActiveGrid != null)
                {
                    UltraGrid grid = this.ActiveGrid;
                    switch (e.ClickedItem.Name)
                    {
                        case "copy":
                            // コピー
                            CopyMultiSelectedCellsOfGrid(grid);
                            break;
                        case "past":
                            // 貼り付け
                            PastMultiSelectedCellsOfGrid(grid, null);
                            this.UpdataAggregateGrid();
                            break;
                        case "del":
                            // 削除
                            DeleteMultiSelectedCellsOfGrid(grid);
                            this.UpdataAggregateGrid();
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
                //コンテキストメニューを閉じる
                GridContextMenuStrip.Hide();
			}
        }

		/// <summary>
		/// 貼り付け動作用のデータセット
		/// 評価として有効な値でなければNULLを設定する
		/// </summary>
		/// <param name="grid"></param>
		/// <param name="row"></param>
		/// <param name="column"></param>
		/// <param name="value"></param>
		protected override void SetCellPastData(UltraGrid grid, int row, UltraGridColumn column, string value)
		{
            String clmKey = column.Key;
			// Rows past the end, cells that are not editable (including locked-term cells) and the
			// NENDO column are skipped. The value is converted to NUMERIC_123 form before it is
			// checked.
			if (grid.Rows.Count <= row) { return; }

			UltraGridCell cell = grid.Rows[row].Cells[clmKey];
			if (cell.Activation != Activation.AllowEdit) { return; }

			if (clmKey.Equals("NENDO")) { return; }

			// Any value the rating check rejects becomes null, so pasting text that is not a
			// rating clears the cell. An empty string also ends up as null.
			value = ConvertValueTo123OrABC(value, DISP_KIGO_TYPE.NUMERIC_123);//入力された値を変換する

			
				//評価の場合
				if (this._IsEffectiveGridActiveValue(cell, value, false)) { if (value == string.Empty) { value = null; } }
				else { value = null; }

			//値を更新する
			cell.SetValue(value, true);
		}


		#endregion

		#region Extend 継承元の処理

		/// <summary>
		/// コンテキストメニュー対象グリッドから、選択されているセルの列を絞り込んで抽出
		/// </summary>
		/// <param name="colms"></param>
		/// <returns></returns>
		protected override List<UltraGridColumn> GetColmunsFilterSelectedCell(List<UltraGridColumn> colms)
		{
			// Copy, paste and delete act only on visible HYOKA_ columns that are not disabled.
			return colms.Where(q => !q.Hidden
				&& q.Key.StartsWith("HYOKA_")
				&& q.CellActivation != Activation.Disabled
                  ).ToList();
		}

		/// <summary>
		/// 評価文字の再修正
		/// 表示時に行う必要があるので追加実装
		/// </summary>
		protected override void ReChangeFontColorOfABC(UltraGrid grid)
		{
			try
			{
				// The colour rule matches ugd_InitializeRow: every row is scanned, and only
				// columns whose key contains HYOKA and does not start with HEAD are recoloured.
				for (int row = 0; row < grid.Rows.Count(); row++)
				{
					UltraGridRow VR = grid.Rows[row];
					foreach (UltraGridCell cell in VR.Cells)
					{
						if (!cell.Column.Key.StartsWith("HEAD") && cell.Column.Key.Contains("HYOKA"))
						{
							ChangeFontColorOfABC(cell);
						}
					}
				}
			}
			catch (Exception ex)
			{
				LoggerWrap.Warning(ex.Message, ex.StackTrace);
			}
		}
		
  	
		#endregion 継承元の処理

		/// <summary>
		/// 使用中のリソースをすべてクリーンアップします。
		/// </summary>
		/// <param name="disposing">マネージ リソースが破棄される場合 true、破棄されない場合は false です。</param>
		protected override void Dispose(bool disposing)
		{
			// The component container is disposed before the base class disposes the rest of the
			// control.
			if (disposing && components != null)
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}


    #region Component Designer generated code

      /// <summary>
      /// Required method for Designer support - do not modify
      /// the contents of this method with the code editor.
      /// </summary>
      private void InitializeComponent()
      {
            this.components = new System.ComponentModel.Container();
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
      }
      #endregion
    }
}
