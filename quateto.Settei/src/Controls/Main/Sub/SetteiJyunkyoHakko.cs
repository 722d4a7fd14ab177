/*
 * Settings page with one grid row per subject of the chosen grade, where a textbook company,
 * publisher and test type are picked for the whole year or for each term, then validated and saved
 * in a transaction. PreLoadData loads the test-type masters, SetupGrid lays out the columns,
 * LoadGridData binds _dtTestSettingData, and ugdLeft_InitializeRow then locks and colours each
 * row. Cell events reset dependent choices, rebuild dropdown lists and keep the IS_KIMATSU_ and
 * IS_CHALLENGESEAT_ check cells in step. Prefecture and city combos read from an XML file copy
 * preset values into the grid, and IsEdit decides whether leaving the page asks to save.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Transactions;
using System.Windows.Forms;

using Infragistics.Shared;
using Infragistics.Win;
using Infragistics.Win.Misc;
using Infragistics.Win.UltraWinEditors;
using Infragistics.Win.UltraWinGrid;

using quateto.Common.Controls.Main;
using quateto.Common.Controls.Main.Navi;
using quateto.Common.Controls.Main.Sub;
using quateto.Settei.Controls.Main.Navi;
using quateto.Settei.Logics;

using zaltaZo.Common.Extensions;
using zaltaZo.Common.Utils;
using zaltaZo.Data.Constants;
using zaltaZo.Data.Entities;
using zaltaZo.Data.Enums;
using zaltaZo.Data.Models;
using zaltaZo.Settei.Logics;
using System.Linq;
using System.Xml.Linq;

using static zaltaZo.Data.Constants.Constants;
using Visibility = System.Windows.Visibility;

namespace quateto.Settei.Controls.Main.Sub
{
	/// <summary>
	/// Works with one editable grid, ugdLeft: SetupGrid hides ugdRight and FormGrids lists only
	/// ugdLeft, so the base class's grid handling sees only that grid.
	/// </summary>
	public class SetteiJyunkyoHakko : SubHasGridBase
	{
		/// <summary>
		/// Column keys are split on this character to find the term name: "JYUNKYO_CD_1学期" gives
		/// "1学期" at index 2, while "TEST_TYPE_CD_1学期" has one more part and gives its term at index
		/// 3.
		/// </summary>
		private const Char ___INDEX_DELIMITER = '_';
		/// <summary>
		/// Grid offsets inside pnlSubBody: SetupGrid and OnResize make the grid the panel height
		/// minus 36 (35 + 1) and the panel width minus 8 (4 + 4), so a 600 x 400 panel gives a grid
		/// 592 wide and 364 tall.
		/// </summary>
		private const Int32 ___GRID_LEFT_POSITION = 4;
		private const Int32 ___GRID_TOP_POSITION = 35;
		private const Int32 ___RIGHT_SPACE_OFFSET = 4;
		private const Int32 ___BOTTOM_SPACE_OFFSET = 1;
		private const String ___MASTERFILE_KYOKAJYUNKYO_MST = "KyokaJyunkyoMaster.dat";
		/// <summary>
		/// Text of the first entry SetCityList puts in the city list; while it is selected the
		/// batch button is disabled, and a prefecture showing this text disables the city combo.
		/// </summary>
		private const String ___UNSELECTED_ITEM = "未選択";
		/// <summary>
		/// Relative path passed to every prefecture, city and preset lookup made through the logic
		/// class.
		/// </summary>
		private const String ___XML_RELATIVE_PATH = @".\system\bin\Masters\TestAutoInput.xml";
		/// <summary>
		/// Attribute names read from each preset element in batchSetBtn_Click; each one must be
		/// present, since First() throws on an empty sequence.
		/// </summary>
		private const String ___SUBJECT_ATTRIBUTE = "subject";
		private const String ___TEXT_PUBLISHER_ATTRIBUTE = "textPublisher";
		private const String ___TEST_ISSUER_ATTRIBUTE = "testIssuer";
		private const String ___TEST_TYPE_ATTRIBUTE = "testType";
		private const Int32 ___TEXT_PUBLISHER_COMBO_CELL = 6;
		private const Int32 ___TEST_ISSUER_COMBO_CELL = 7;
		private const Int32 ___TEST_TYPE_COMBO_CELL = 8;

		/// <summary>
		/// Right navigation panel; both constructors set its subPageCode to 0, and
		/// InitializeRightNavi shows its save button.
		/// </summary>
		protected RightNaviSettei _rightNavi;
		/// <summary>
		/// Table bound to ugdLeft by LoadGridData; grid edits land here, and _ValidateSaveData and
		/// SaveData both read it, so it is rebuilt whenever the grade changes.
		/// </summary>
		private DataTable _dtTestSettingData;
		private List<SetteiTestSettingGridData> _testSettingForGridData = new List<SetteiTestSettingGridData>();
		#region Components

		private UltraLabel utlCaption;
		private UltraLabel utlPrefecture;
		private UltraLabel utlCity;

		/// <summary>
		/// Test-type assignment rows for the current grade and the test-type master, both loaded in
		/// PreLoadData and passed to GetTestTypeValueList and SetConfigValues to build each term's
		/// test-type dropdown.
		/// </summary>
		private List<TEST_TYPE_ASSIGN_MST> _testTypeAssignMaster = new List<TEST_TYPE_ASSIGN_MST>();
		private List<TEST_TYPE_MST> _testTypeMaster = new List<TEST_TYPE_MST>();

		#endregion

		#region SubRelated

		/// <summary>
		/// Logic objects created per page instance; the first builds grid columns, value lists and
		/// the saved data, the second supplies per-grade subject data on the wizard path.
		/// </summary>
		private quateto.Settei.Logics.SetteiJyunkyoHakkoLogic SetteiJyunkyoHakkoLogic = new Logics.SetteiJyunkyoHakkoLogic(BLCLSID.SetteiJyunkyoHakkoLogic);
		private quateto.Common.Logics.LeftNaviLogic LeftNaviLogic = new Common.Logics.LeftNaviLogic(BLCLSID.LeftNaviLogic);

		#endregion SubRelated

		private System.ComponentModel.IContainer components;

		#region Constructor

		/// <summary>
		/// Normal entry point with both navigation panels; uses the CONFIG cache mode and wires the
		/// same handlers as the wizard constructor.
		/// </summary>
		public SetteiJyunkyoHakko(LeftNavi uctlLeftNavi, RightNaviSettei uctlRightNavi)
			: base()
		{
			this.InitializeComponent();
			this.InitializeCustomComponent();
			this.SetupLabel(utlPrefecture, "都道府県：", "utlPrefecture", this.pnlPrefLabel);
			this.SetupLabel(utlCity, "市郡区：", "utlCity", this.pnlCityLabel);
			// A failure while filling the prefecture or city lists does not stop the page from
			// opening; only the prefecture combo is disabled.
			try
			{
				this.SetupComboBoxes();
			}
			catch (Exception)
			{
				this.prefBox.Enabled = false;
			}
			_useCacheModeType = CACHE_MODE_TYPE.CONFIG;
			this.IsUnderDevelopmentFunc = false; // !この機能をまだ構築中の場合にはtruに
			this.TitleName = "テスト・教科書の設定";
			// 左札
			this._leftNavi = uctlLeftNavi;
			// 右札
			this._rightNavi = uctlRightNavi;
			this._rightNavi.subPageCode = 0;
			// 表示サイズ変更
			this.Resize += new EventHandler(this.OnResize);
			// 左札
			this.LeftNaviChanged += new EventHandler(this.OnLeftNaviChanged);
			// 右札
			this.UpdateData += new EventHandler(this.OnUpdateData);
			// グリッド描画
			this.ugdLeft.InitializeRow += ugdLeft_InitializeRow;
			// セル
			this.ugdLeft.CellListSelect += ugd_CellListSelect;
			this.ugdLeft.CellChange += ugd_CellChange;
			// グリッド（エンターキー処理）
			this.ugdLeft.KeyDown += new KeyEventHandler(ugd_KeyDown);
			// 市郡区リストの絞り込み
			this.prefBox.ValueChanged += new EventHandler(this.prefBox_ValueChanged);
			// 設定ボタン活性化
			this.cityBox.ValueChanged += new EventHandler(this.cityBox_ValueChanged);
			// コンボのMouseEnterElement
			this.prefBox.MouseEnterElement += this.MouseEnterElement;
			this.prefBox.MouseLeaveElement += this.MouseLeaveElement;
			this.cityBox.MouseEnterElement += this.MouseEnterElement;
			this.cityBox.MouseLeaveElement += this.MouseLeaveElement;
			// 設定ボタン
			this.batchSetBtn.Click += this.batchSetBtn_Click;
		}

		/// <summary>
		/// Wizard entry point: marks the page as opened from the wizard and starts with IsEdit
		/// true, so leaving the page asks to save even before any cell is changed.
		/// </summary>
		public SetteiJyunkyoHakko(RightNaviSettei uctlRightNavi)
			: base()
		{
			this.InitializeComponent();
			this.InitializeCustomComponent();
			this.SetupLabel(utlPrefecture, "都道府県：", "utlPrefecture", this.pnlPrefLabel);
			this.SetupLabel(utlCity, "市郡区：", "utlCity", this.pnlCityLabel);
			try
			{
				this.SetupComboBoxes();
			}
			catch (Exception)
			{
				this.prefBox.Enabled = false;
			}
			this.Name = "SetteiJyunkyoHakko";
			this.IsWizardFrom = true; // #ウィザード画面からの呼び出し
			// SaveData sets this flag back to true only after a successful commit made from the
			// wizard.
			_quatetoCache.WizardSettingInfo.IsWizardNextPage = false;
			this.IsEdit = true;
			this.TitleName = "テスト・教科書の設定";
			// 右札
			this._rightNavi = uctlRightNavi;
			this._rightNavi.subPageCode = 0;
			// リサイズ
			this.Resize += new EventHandler(this.OnResize);
			// 左札
			this.LeftNaviChanged += new EventHandler(this.OnLeftNaviChanged);
			// 右札
			this.UpdateData += new EventHandler(this.OnUpdateData);
			// グリッド描画
			this.ugdLeft.InitializeRow += ugdLeft_InitializeRow;
			// セル
			this.ugdLeft.CellListSelect += ugd_CellListSelect;
			this.ugdLeft.CellChange += ugd_CellChange;
			// グリッド（エンターキー処理）
			this.ugdLeft.KeyDown += new KeyEventHandler(ugd_KeyDown);
			// 市郡区リストの絞り込み
			this.prefBox.ValueChanged += new EventHandler(this.prefBox_ValueChanged);
			// 設定ボタン活性化
			this.cityBox.ValueChanged += new EventHandler(this.cityBox_ValueChanged);
			// コンボのMouseEnterElement
			this.prefBox.MouseEnterElement += this.MouseEnterElement;
			this.prefBox.MouseLeaveElement += this.MouseLeaveElement;
			this.cityBox.MouseEnterElement += this.MouseEnterElement;
			this.cityBox.MouseLeaveElement += this.MouseLeaveElement;
			// 設定ボタン
			this.batchSetBtn.Click += this.batchSetBtn_Click;
		}

		/// <summary>
		/// Builds the blue caption in pnlSubControl: one line with a panel height of 23, or, when
		/// IsWizardFrom is already true at this point, a second line about leaving fields blank and
		/// a height of 45.
		/// </summary>
		private void InitializeCustomComponent()
		{
			this.utlCaption = new UltraLabel();
			this.utlCaption.Appearance.BackColor = Color.Transparent;
			this.utlCaption.Appearance.BorderColor = Color.Transparent;
			this.utlCaption.Appearance.ForeColor = Color.Blue;
			this.utlCaption.Appearance.TextHAlignAsString = "Left";
			this.utlCaption.Appearance.TextVAlignAsString = "Middle";
			this.utlCaption.BorderStyleInner = Infragistics.Win.UIElementBorderStyle.None;
			this.utlCaption.BorderStyleOuter = Infragistics.Win.UIElementBorderStyle.None;
			this.utlCaption.Font = new System.Drawing.Font("MS UI Gothic", 9.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
			this.utlCaption.Location = new System.Drawing.Point(2, 2);
			this.utlCaption.Name = "utlCaption";
			this.utlCaption.AutoSize = true;
			this.pnlSubControl.Height = 23;
			var _caption = $"※学期ごとにご採用のテストが異なる場合のみ「学期ごとに変更」をチェックし各学期のテストを設定してください。";
			if (this.IsWizardFrom)
			{
				this.pnlSubControl.Height = 45;
				_caption = $"{_caption}{Environment.NewLine}※テスト・教科書の設定は後から設定することもできます。その場合には空欄のまま保存してください。";
			}
			this.utlCaption.Text = _caption;
			this.pnlSubControl.SuspendLayout();
			this.pnlSubControl.Controls.Add(this.utlCaption);
			this.pnlSubControl.ResumeLayout(false);
		}
		#endregion Constructor

		#region SubBase members

		/// <summary>
		/// コントロールのイニシャライズ
		/// </summary>
		public override void InitializeControl()
		{
			// Loads the current setting values (grade, term system) that SetupGrid, PreLoadData
			// and the row events later read from _CurrentSettingValues, and passes an empty title
			// item array to MakeTitleInfo.
			try
			{
				// サブタイトル情報
				this.pnlSubControl.Visible = true;
				// Docking is removed so the fixed Left, Top, Width and Height set in SetupGrid and
				// OnResize take effect.
				this.ugdLeft.Dock = DockStyle.None;
				this.ugdRight.Dock = DockStyle.None;
				// 非対象モードの場合
				this.InterruptMode = false;
				// タイトル情報はなし
				_TitleInfoItems = new int[] { };
				// セッティング値をキャッシュから取得
				this.SetCurrentSettingValues();
				// タイトル設定 
				this.UpdateTitle(
					this.TitleName,
					this.MakeTitleInfo(_TitleInfoItems)
				);
			}
			catch (Exception ex)
			{
				// Errors are logged and shown but not rethrown, so the page still opens.
				LoggerWrap.Error(ex.Message, ex.StackTrace);
				this.ShowExceptionMessage(ex);
			}
		}

		/// <summary>
		/// 左札初期化
		/// </summary>
		public override void InitializeLeftNavi()
		{
			if (!this.IsUnderDevelopmentFunc)
			{
				// 左札の設定を調整（旧）
				this._leftNavi.suspendMode = true;
				// The left panel is adjusted while suspendMode is true; the grade list is shown
				// only when the cache flag IsJidoOrTangenSetting is false.
				base.InitializeLeftNavi();
				this._leftNavi.IsEnableGakunenListBox = true;
				if (!_quatetoCache.IsJidoOrTangenSetting) //その他
				{
					this._leftNavi.grdGakunen.Visibility = Visibility.Visible;
				}
				this._leftNavi.suspendMode = false;
			}
		}

		/// <summary>
		/// 右札初期化
		/// </summary>
		public override void InitializeRightNavi()
		{
			if (!this.IsUnderDevelopmentFunc)
			{
				// The save button is shown in every case, the exit button only when the page was
				// opened from the wizard, all while suspendMode is true.
				this._rightNavi.InitializeRightNavi();

				this._rightNavi.suspendMode = true;

				this._rightNavi.fncSave.Visibility = Visibility.Visible;
				if (this.IsWizardFrom)
				{
					this._rightNavi.fncExit.Visibility = Visibility.Visible; // #ウィザード起動役常に終了ボタンを表示させる
				}
				this._rightNavi.suspendMode = false;
			}
		}

		/// <summary>
		/// データ初期表示  
		/// </summary>
		protected override void InitializeLoadData()
		{
			try
			{
				// ウィザードから呼び出された場合の処理    
				if (this.IsWizardFrom)
				{
					// From the wizard, the cached test settings are refreshed from the
					// configuration database first; a read failure is only logged as a warning and
					// the older cache stays in use, and the connection is closed in finally either
					// way.
					_dcOfConfig.Connect();
					try
					{
						// 最新リストのキャッシュを更新
						_quatetoCache.AppRecodeData.TestSettingData = this.SetteiJyunkyoHakkoLogic.GetCaheDataOfTestSetting(_dcOfConfig);
					}
					catch (Exception ex)
					{
						LoggerWrap.Warning(ex.Message, ex.StackTrace);
					}
					finally
					{
						_dcOfConfig.DisConnect();
					}
				}
				// Registers the dropdown value lists on ugdLeft; ugdLeft_InitializeRow later looks
				// them up by key ("JYUNKYO_KYOKA_" plus the subject code, and "HAKKO_JISAKU"), so
				// the lists need to exist before rows are initialised.
				this.SetteiJyunkyoHakkoLogic.SetValueLists(this.ugdLeft);
			}
			catch (Exception ex)
			{
				LoggerWrap.Error(ex.Message, ex.StackTrace);
				this.ShowExceptionMessage(ex);
			}
		}

		/// <summary>
		/// データ取得・画面初期処理（グリッド処理前）
		/// </summary>
		protected override void PreLoadData()
		{
			// Any failure here is logged and rethrown as ApplicationException carrying this
			// message; the finally block calls DisConnect on _dcOfConfig in every case.
			const string errMsg = "データベースの初期化に失敗しました。";
			try
			{
				// Takes the saved test settings from the base cache, then the test-type master and
				// the assignment rows for the grade held in _CurrentSettingValues.
				_testSettingData = base.GetCacheOfTestSettingData;

				// ▼2016/10/26 ADD START
				// 試験種別マスタを読み込む
				this._testTypeMaster = SetteiJyunkyoHakkoLogic.GetTestTypeMaster();

				// 試験種別 割当DB（M_TESTTYPE_ASSIGN）を読み込む
				_testTypeAssignMaster = SetteiJyunkyoHakkoLogic.GetTestTypeAssignMasterByGakunen(_CurrentSettingValues.GakunenCd);
				// ▲2016/10/26 ADD END
			}
			catch (Exception ex)
			{
				LoggerWrap.Error(ex.Message, ex.StackTrace);
				throw new ApplicationException(errMsg, ex);
			}
			finally
			{
				_dcOfConfig.DisConnect();
			}
		}

		/// <summary>
		/// Empty; the grid data is built in LoadGridData.
		/// </summary>
		protected void InitializeGridData() { }
		#endregion SubBase members
		/// <summary>
		/// コンボボックス設定用
		/// </summary>
		protected void SetupComboBoxes()
		{
			// Fills the prefecture combo from the XML file and selects the configured prefecture
			// by its text, or the first row when that text is empty.
			prefBox.DataSource = SetteiJyunkyoHakkoLogic.GetPrefectureList(___XML_RELATIVE_PATH);
			prefBox.Text = _quatetoCache.AppConfigInfo.PREFECTURE;
			if (prefBox.Text.Equals(string.Empty)) prefBox.SelectedRow = prefBox.Rows[0];
			// Rebuilds the city list for the chosen prefecture with the unselected entry at row 0,
			// which the index arithmetic below relies on.
			SetCityList();
			var cityList = SetteiJyunkyoHakkoLogic.GetCityList(___XML_RELATIVE_PATH, prefBox.Text);
			// FindIndex searches the list without the unselected entry, so 1 is added to reach the
			// combo row: for cities ["A", "B"] and a configured city matching "B", FindIndex gives
			// 1 and row 2 is selected; with no match it gives -1 and row 0, the unselected entry.
			var cityRow = cityList.FindIndex(x => _quatetoCache.AppConfigInfo.CITY.Contains(x) || x.Contains(_quatetoCache.AppConfigInfo.CITY)) + 1; // 市名の前か後ろに「0以下の間」や「〜」などが含まれている場合がある為contains(部分一致による判定)していちおう対応
			cityBox.SelectedRow = cityBox.Rows[cityRow];
			// The batch button starts enabled only when a real city is selected.
			batchSetBtn.Enabled = cityBox.Text != ___UNSELECTED_ITEM;
		}

		#region SubHasGridBase members

		/// <summary>
		/// グリッドのリスト
		/// </summary>
		protected override UltraGrid[] FormGrids
		{
			get
			{
				// Only ugdLeft is handed to the base class's grid handling.
				return new UltraGrid[] { this.ugdLeft };
			}
		}

		/// <summary>
		/// グリッド制御
		/// </summary>
		protected override void SetupGrid()
		{
			base.SetupGrid();
			// The data source is cleared before columns are rebuilt, so a grade change starts from
			// an empty grid that LoadGridData then fills.
			this.ugdLeft.DataSource = null;
			this.ugdRight.Visible = false;

			// グリッドを現在の設定の最大学期数により しまたは拡大する
			this.SetteiJyunkyoHakkoLogic.SetScaleOfGrid(_CurrentSettingValues);

			// ◆左グリッド------------------------------
			UltraGridBand ultraGridBand;
			// Band 0 uses column layout, and AddDataColumnLeft adds its columns using the current
			// setting values passed with the band.
			ultraGridBand = this.ugdLeft.DisplayLayout.Bands[0];
			ultraGridBand.RowLayoutStyle = RowLayoutStyle.ColumnLayout;
			this.SetteiJyunkyoHakkoLogic.AddDataColumnLeft(ultraGridBand, null, false, false, _CurrentSettingValues);

			// 追加行を非表示
			ugdLeft.DisplayLayout.EmptyRowSettings.ShowEmptyRows = false;

			// Active and selected rows get transparent backgrounds and black text, so clicking a
			// row does not recolour it and the per-cell colours set by InitializeRow and the
			// check-cell helpers stay visible.
			ugdLeft.DisplayLayout.Override.ActiveRowAppearance.ForeColor = Color.Black;
			ugdLeft.DisplayLayout.Override.SelectedRowAppearance.BackColor = Color.Transparent;
			ugdLeft.DisplayLayout.Override.ActiveAppearancesEnabled = DefaultableBoolean.False;
			ugdLeft.DisplayLayout.Override.ActiveRowAppearance.BackColor = Color.Transparent;

			// ◆設定値グリッド位置------------------------------
			this.ugdLeft.Left = ___GRID_LEFT_POSITION;
			this.ugdLeft.Top = ___GRID_TOP_POSITION;
			// Same formula as OnResize, keeping a 36-pixel band above the grid and an 8-pixel
			// margin across its width.
			this.ugdLeft.Height = this.pnlSubBody.Height - (___GRID_TOP_POSITION + 1);
			this.ugdLeft.Width = this.pnlSubBody.Width - (___GRID_LEFT_POSITION + 4);

			// The prefecture, city and batch controls are shown once the grid layout has been
			// built.
			this.VisualizationCombos();
		}

		/// <summary>
		/// グリッドデータ取得
		/// </summary>
		/// <returns></returns>
		protected override bool LoadGridData()
		{
			try
			{
				// ウィザードから呼び出された場合のみ //
				List<KyokaData> kyokaDataOfGakunen;
				// From the wizard the subject list per grade is fetched fresh through
				// LeftNaviLogic; otherwise the base cache is used.
				if (this.IsWizardFrom)
				{
					kyokaDataOfGakunen = this.LeftNaviLogic.GetKyokaEachOfGakunen();
				}
				else
				{
					kyokaDataOfGakunen = base.GetCacheOfKyokaDataEachOfGakunen;
				}

				// Combines saved test settings, subjects and current setting values into one row
				// per subject; the table is kept in _dtTestSettingData and bound through a
				// BindingSource, which raises InitializeRow for each row.
				this._dtTestSettingData = this.SetteiJyunkyoHakkoLogic.CreateTestSettinForGridData(
					this._testSettingData,
					kyokaDataOfGakunen,
					_CurrentSettingValues);

				this.ugdLeft.DataSource = new BindingSource(this._dtTestSettingData, null);
			}
			catch (Exception ex)
			{
				LoggerWrap.Error(ex.Message, ex.StackTrace);
				// Any failure is rethrown as ApplicationException with the textbook-company list
				// message; when nothing throws the method returns true.
				throw new ApplicationException("教科書会社選択リストの初期化に失敗しました。", ex);
			}

			return true;
		}

		/// <summary>
		/// コンボボックス表示用
		/// </summary>
		protected void VisualizationCombos()
		{
			//パネル表示
			this.pnlPlaceChoice.Visible = true;
			this.pnlPrefLabel.Visible = true;
			this.pnlPrefBox.Visible = true;
			this.pnlCityLabel.Visible = true;
			this.pnlCityBox.Visible = true;
			this.pnlBatchSetBtn.Visible = true;
			//コンボ表示
			this.prefBox.Visible = true;
			this.cityBox.Visible = true;
			//ボタン表示
			this.batchSetBtn.Visible = true;
		}

		/// <summary>
		/// コンボボックス補助
		/// </summary>
		/// <param name="uLabel"></param>
		/// <param name="lblText"></param>
		/// <param name="lblName"></param>
		/// <param name="panel"></param>
		protected void SetupLabel(UltraLabel uLabel, string lblText, string lblName, Panel panel)
		{
			// A new label with right-aligned 13-point text is created for the given text and name
			// and added to the panel at (2, 2).
			uLabel = new UltraLabel();
			uLabel.Appearance.BackColor = Color.Transparent;
			uLabel.Appearance.BorderColor = Color.Transparent;
			uLabel.Appearance.ForeColor = Color.Black;
			uLabel.Appearance.TextHAlignAsString = "Right";
			uLabel.Appearance.TextVAlignAsString = "Middle";
			uLabel.BorderStyleInner = Infragistics.Win.UIElementBorderStyle.None;
			uLabel.BorderStyleOuter = Infragistics.Win.UIElementBorderStyle.None;
			uLabel.Font = new System.Drawing.Font("MS UI Gothic", 13F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, (byte)(128));
			uLabel.Location = new System.Drawing.Point(2, 2);
			uLabel.Name = lblName;
			uLabel.AutoSize = true;
			uLabel.Text = lblText;
			panel.SuspendLayout();
			panel.Controls.Add(uLabel);
			panel.ResumeLayout(false);
		}

		/// <summary>
		/// データ保存処理   ==============================================
		/// </summary>
		/// <returns></returns>
		protected override bool SaveData()
		{
			// Used by OnUpdateData; passes true as messageDisp.
			return this.SaveData(true);
		}

		/// <summary>
		/// データ保存処理   ==============================================
		/// </summary>
		/// <returns></returns>
		protected override bool SaveData(bool messageDisp)
		{
			// Runs in this order: validation, the base PreSaveData, PreSave, then the write inside
			// a TransactionScope; if SetJyunkyoHakkoSettingData returns false, doCommit is not
			// reached and result stays false.
			var result = false;

			try
			{
				// 登録前ﾁｪｯｸ処理   -------------------------------
				if (this._ValidateSaveData())
				{
					// ◆TRY開始
					try
					{
						// ▼2017/06/12 追加START
						this.PreSaveData();
						// ▲2017/06/12 追加END
						PreSave();
						// ◆トランザクション開始
						using (TransactionScope scope = new TransactionScope())
						{
							// The connection is opened after the scope is created; the finally
							// block below closes it after the cache refresh, which still uses it.
							_dcOfConfig.Connect();
							// SQLの実行--------------------------------
							if (this.SetteiJyunkyoHakkoLogic.SetJyunkyoHakkoSettingData(_dcOfConfig, this._dtTestSettingData, _CurrentSettingValues))
							{
								// ◆コミット
								base.doCommit(scope);

								// result is set only after doCommit returns, and the cache refresh
								// below runs only then, after the scope has been disposed.
								result = true;

								// ▼2019/04/02 追加START
								// 修正状態フラグ
								_quatetoCache.IsValidate = true;
								// ▲2019/04/02 追加END

								// ▼2019/06/03 ADD START
								// ウィザードから呼び出された場合
								if (this.IsWizardFrom)
								{
									// ウィザードの次のページ（初期設定の作業状況）を表示する
									_quatetoCache.WizardSettingInfo.IsWizardNextPage = true;
								}
								// ▲2019/06/03 ADD END
							}
						}
						// 保存後にキャッシュの更新
						if (result)
						{
							// ▼2017/06/03 修正START
							// 最新リストのキャッシュを更新
							_quatetoCache.AppRecodeData.TestSettingData = this.SetteiJyunkyoHakkoLogic.GetCaheDataOfTestSetting(_dcOfConfig);
							//最新リストのキャッシュを更新
							_testSettingData = base.GetCacheOfTestSettingData;
							// ▲2017/06/03 修正END
						}
					}
					catch (Exception ex)
					{
						// スローしない
						LoggerWrap.Warning(ex.Message, ex.StackTrace);
						// Save errors are logged as warnings and shown, and SaveData returns
						// false; the outer catch also swallows the ApplicationException that
						// _ValidateSaveData throws, without showing it.
						this.ShowExceptionMessage(ex);
					}
					finally
					{
						// ◆TRY終了
						_dcOfConfig.DisConnect();
					}
				}
			}
			catch (Exception ex)
			{
				// スローしない
				LoggerWrap.Warning(ex.Message, ex.StackTrace);
			}
			// False when validation fails, when the write returns false, or when anything throws.
			return result;
		}

		public void PreSave()
        {
			try
			{
				// Leaves no active cell in ugdLeft before the table is written; a failure here is
				// only logged and the save goes on.
				this.ugdLeft.ActiveCell = null;
			}
			catch (Exception ex)
			{
				LoggerWrap.Warning(ex.Message, ex.StackTrace);
			}
		}

		/// <summary>
		/// 表示前の条件チェックを行う
		/// </summary>
		/// <returns></returns>
		public override bool Validate()
		{
			try
			{
				// With unsaved edits the user is asked to save: yes runs SaveData(false) and a
				// failed save returns false so the caller can stay; no clears IsEdit and marks the
				// data as valid. Without edits it returns true at once, and exceptions are logged
				// and rethrown.
				if (this.IsEdit)
				{
					if (base.ShowYesNoMessage("データが変更されております。登録しますか？"))
					{
						// すべての処理を実行
						if (!this.SaveData(false)) // メッセージ抑止フラグ
						{
							_quatetoCache.IsValidate = false;
							return false;
						}
					}
					else
					{
						// データが更新されていない状態に
						_quatetoCache.IsValidate = true;
						// 変更済フラグクリア
						IsEdit = false;
					}
				}
				return true;
			}
			catch (Exception ex)
			{
				LoggerWrap.Error(ex.Message, ex.StackTrace);
				throw;
			}
		}

		#endregion SubHasGridBase members

		#region Private Vals
		/// <summary>
		/// Always returns true.
		/// </summary>
		private Boolean _CheckSelectItemValue()
		{
			return true;
		}
		/// <summary>
		/// Checks every row for each term marked in use. If any of publisher, issuer or test type
		/// is chosen, all three are required. Stops at the first failure, shows a message and
		/// focuses that cell. The result is also stored in _quatetoCache.IsValidate.
		/// </summary>
		private Boolean _ValidateSaveData()
		{
			// ret is written to _quatetoCache.IsValidate in finally, so the cache flag follows
			// each validation run.
			Boolean ret = true;
			// ◆ チェック処理    -----------------------------------------------------------------
			int rowIndex = 0;

			string csName = "";
			DataTable dt = this._dtTestSettingData;

			try
			{
				// データの存在チェック
				foreach (DataRow row in dt.Rows)
				{
					var check = true;
					foreach (DataColumn column in dt.Columns)
					{
						// 使用チェックボックスがOKの場合
						if (column.ColumnName.Contains("IS_USE_") && (byte)row[column.ColumnName] > 0)
						{
							// For "IS_USE_1学期" the split gives "1学期", which names that term's
							// JYUNKYO_CD_, HAKKO_CD_ and TEST_TYPE_CD_ columns; -1 in those
							// columns means nothing chosen.
							var tmp = column.ColumnName.Split(___INDEX_DELIMITER)[2];
							// 採用コード、発行コード、試験種別コードチェック
							if (-1 < (int)row["JYUNKYO_CD_" + tmp] || -1 < (int)row["HAKKO_CD_" + tmp] || -1 < (int)row["TEST_TYPE_CD_" + tmp])
							{

								// 教科書会社が選択されていない場合
								if (0 > (int)row["JYUNKYO_CD_" + tmp])
								{
									csName = "JYUNKYO_CD_" + tmp;
									base.ShowNotifyInformationMessage("教科書会社を選択してください");
									check = false;
									break;
								}
								// 発行者が選択されていない場合
								if (0 > (int)row["HAKKO_CD_" + tmp])
								{
									csName = "HAKKO_CD_" + tmp;
									base.ShowNotifyInformationMessage("発行会社を選択してください");
									check = false;
									break;
								}
								// 試験種別が選択されていない場合
								if (0 > (int)row["TEST_TYPE_CD_" + tmp])
								{
									csName = "TEST_TYPE_CD_" + tmp;
									base.ShowNotifyInformationMessage("テストの種別を選択してください");
									check = false;
									break;
								}
							}
							// 3教科教科書会社、発行会社、試験種別が未選択の場合
							if (column.ColumnName.Contains("期") && -1 == (int)row["JYUNKYO_CD_" + tmp] && -1 == (int)row["HAKKO_CD_" + tmp] && -1 == (int)row["TEST_TYPE_CD_" + tmp])
							{
								csName = "TEST_TYPE_CD_" + tmp;
								base.ShowNotifyInformationMessage("教科書会社、発行会社、テストの種別を選択してください");
								check = false;
								break;
							}
						}
					}
					if (!check)
					{
						ret = false;
						// rowIndex counts DataTable rows and is used directly as the grid row
						// index for the focus.
						ugdValidateCellFocus(csName, rowIndex);
						break;
					}
					rowIndex++;
				}
			}
			catch (Exception ex)
			{
				LoggerWrap.Error(ex.Message, ex.StackTrace);
				// A cast or missing-column error becomes an ApplicationException; the finally
				// block still stores the value ret held at that point.
				throw new ApplicationException("登録前ﾁｪｯｸで例外が発生しました。", ex);
			}

			// 修正済フラグに結果をセット
			finally
			{
				// 最新状態かどうかフラグ
				_quatetoCache.IsValidate = ret;
			}
			return ret;
		}
		#endregion Private Vals

		#region Events
		/// <summary>
		/// Keeps the grid sized to pnlSubBody with the same offsets as SetupGrid; its position is
		/// left unchanged.
		/// </summary>
		protected override void OnResize(object sender, EventArgs e)
		{
			// ◆設定値グリッド位置
			this.ugdLeft.Height = this.pnlSubBody.Height - (___GRID_TOP_POSITION + 1);
			this.ugdLeft.Width = this.pnlSubBody.Width - (___GRID_LEFT_POSITION + 4);
		}
		/// <summary>
		/// OnUpdateData
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void OnUpdateData(object sender, EventArgs e)
		{
			//変更されている場合のみ保存する
			if (!IsEdit)
			{
				// Without edits the save is skipped with a notice; with edits the user is asked
				// before SaveData runs.
				ShowNotifyInformationMessage("既に設定済みです");
				return;
			}
			if (base.ShowYesNoMessage("表示されているテスト設定を登録しますか？"))
			{
				this.SaveData();
			}
		}

		protected void OnLeftNaviChanged(object sender, EventArgs e)
		{
			if (!this.IsUnderDevelopmentFunc)
			{
				// e is cast to the base NaviEventArgs to read eventCommand; Validate runs first
				// and returns early when a requested save fails.
				Common.Controls.Main.SubBase.NaviEventArgs arg = (Common.Controls.Main.SubBase.NaviEventArgs)e;
				if (!this.Validate())
				{
					return;
				}
				base.SetCurrentSettingValues();
				switch (arg.eventCommand)
				{
					// For a grade change the steps run in this order: PreLoadData loads the
					// masters for the new grade, SetupGrid rebuilds the columns and clears the
					// data source, and LoadGridData binds the new table, whose row initialisation
					// needs those masters.
					case (int)LEFTNAVI_EVENT_TYPE.GAKUNEN_CHANGE:
						this.PreLoadData();
						this.SetupGrid();
						this.LoadGridData();
						break;
					default:
						break;
				}
			}
			// The title is refreshed on every call, also when IsUnderDevelopmentFunc is true.
			this.UpdateTitle(
					this.TitleName,
					this.MakeTitleInfo(_TitleInfoItems)
				);
		}

		/// <summary>
		/// Has no effect in either case.
		/// </summary>
		protected void OnRightNaviChanged(object sender, EventArgs e)
		{
			if (!this.IsUnderDevelopmentFunc)
			{

			}
		}

		#region Grid events

		/// <summary>
		/// グリッド描画
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		void ugdLeft_InitializeRow(object sender, InitializeRowEventArgs e)
		{
			// Re-initialisation calls are skipped, so the states set here apply once per row
			// binding and later changes come from the cell event handlers.
			if (e.ReInitialize) return;

			// jyukyoCd and hakkoCd carry the company and publisher codes of cells met earlier in
			// the loop to the later test-type cell of the same row, so the result depends on
			// column order.
			int jyukyoCd = -1;
			int hakkoCd = -1;

			// The subject code picks the company value list and decides whether the IS_KIMATSU_
			// and IS_CHALLENGESEAT_ cells are shown.
			var kyokaCd = (int)e.Row.Cells["KYOKA_CD"].Value;
			var canEdit = false;
			var gyoNo = kyokaCd.ToString();
			var isJono = false;
			var isTuuNen = false;
			foreach (UltraGridCell cell in e.Row.Cells)
			{
				// 「originalColumn」列のセットを歩道は
				if (cell.Column.Key.Equals("originalColumn"))
				{
					//「IS_USE_通年」の値が1の場合は「originalColumn」にFalse、1ではない場合はTrueをセットする。
					if (e.Row.Cells["IS_USE_通年"].Value.ToString().Equals("1"))
					{
						// originalColumn holds "false" when the whole-year use flag is 1 and
						// "true" otherwise; ugd_CellChange reads its text to switch between
						// whole-year and per-term mode.
						e.Row.Cells["originalColumn"].Value = "false";
					}
					else
					{
						e.Row.Cells["originalColumn"].Value = "true";
					}
				}
				if (!cell.Column.Hidden && cell.Column.Key.Contains("IS_USE_"))
				{
					// canEdit follows the last visible IS_USE_ cell seen and applies to the
					// GAKKI_NAME_, JYUNKYO_, HAKKO_ and TEST_TYPE_ cells after it: a 0 flag makes
					// them read-only.
					canEdit = (((byte)cell.Value == 0) ? 0 : 1) != 0;
					if (cell.Column.Key.Equals("IS_USE_通年") &&
						cell.Text == "1")
					{
						var tmpKokugoNo = cell.Column.Key.Right(2);
						e.Row.Cells["GAKKI_NAME_" + tmpKokugoNo].Appearance.ForeColor = Color.Black;
					}
					if (cell.Column.Key.Contains("学期") && cell.Text == "1")
					{
						var tmpKokugoNo = cell.Column.Key.Right(3);
						e.Row.Cells["GAKKI_NAME_" + tmpKokugoNo].Appearance.ForeColor = Color.Black;
					}
					else if ((cell.Column.Key.Contains("前期") || cell.Column.Key.Contains("後期")))
					{
						if (cell.Text == "1")
						{
							var tmpKokugoNo = cell.Column.Key.Right(2);
							e.Row.Cells["GAKKI_NAME_" + tmpKokugoNo].Appearance.ForeColor = Color.Black;
						}
					}
				}
				if (!cell.Column.Hidden && cell.Column.Key.Contains("GAKKI_NAME") && !canEdit)
				{
					cell.Activation = Activation.NoEdit;
				}

				// Company cells use the subject's own value list, so subject code 2 uses
				// "JYUNKYO_KYOKA_2"; an empty company cell is always read-only.
				if (!cell.Column.Hidden && cell.Column.Key.Contains("JYUNKYO_"))
				{
					if (cell.Value != DBNull.Value && cell.Value != null)
					{
						//ドロップダウン値セット
						cell.ValueList = this.ugdLeft.DisplayLayout.ValueLists["JYUNKYO_KYOKA_" + gyoNo];
						jyukyoCd = (int)cell.Value;
						if (!canEdit)
						{
							cell.Activation = Activation.NoEdit;
						}
					}
					else
					{
						cell.Activation = Activation.NoEdit;
					}
				}
				else if (!cell.Column.Hidden && cell.Column.Key.Contains("HAKKO_"))
				{
					if (cell.Value != DBNull.Value && cell.Value != null)
					{
						//ドロップダウン値セット
						cell.ValueList = this.ugdLeft.DisplayLayout.ValueLists["HAKKO_JISAKU"];
						hakkoCd = (int)cell.Value;

						if (!canEdit)
						{
							cell.Activation = Activation.NoEdit;
						}
					}
					else
					{
						cell.Activation = Activation.NoEdit;
					}
				}
				// ▼2015/09/04 追加START
				else if (!cell.Column.Hidden && cell.Column.Key.Contains("TEST_TYPE_"))
				{
					if (cell.Value != DBNull.Value && cell.Value != null)
					{
						// gakki is the term number passed to the test-type list: 通年 gives 1, or 4
						// when the term system is GAKKI_TYPE_2; 1学期, 2学期 and 3学期 give 1 to 3; 前期
						// gives 4 and 後期 5; any other name leaves 0.
						var splits = cell.Column.Key.Split(___INDEX_DELIMITER);
						var gakki = 0;
						if (splits[3].Equals("通年"))
						{
							gakki = 1;

							if (_CurrentSettingValues.GakkiseiCd == (int)GAKKISEI_TYPE.GAKKI_TYPE_2)
							{
								gakki = 4;
							}

						}
						else if (splits[3].Equals("1学期"))
						{
							gakki = 1;
						}
						else if (splits[3].Equals("2学期"))
						{
							gakki = 2;
						}
						else if (splits[3].Equals("3学期"))
						{
							gakki = 3;
						}
						else if (splits[3].Equals("前期"))
						{
							gakki = 4;
						}
						else if (splits[3].Equals("後期"))
						{
							gakki = 5;
						}
						// The list is filtered by term, subject, company and publisher, so it
						// depends on jyukyoCd and hakkoCd from earlier cells, which stay -1 if
						// those cells were empty.
						cell.ValueList = SetteiJyunkyoHakkoLogic.GetTestTypeValueList(_testTypeAssignMaster, _testTypeMaster, gakki, kyokaCd, jyukyoCd, hakkoCd);
						if (!canEdit)
						{
							cell.Activation = Activation.NoEdit;
						}
					}
					else
					{
						cell.Activation = Activation.NoEdit;
					}
					// For the five listed subject codes the check cells are set from the stored
					// test type; for the society code with company text 県市版, the isKenshihan path
					// runs before the normal one.
					if (kyokaCd == KyokaCdJapanese || kyokaCd == KyokaCdSociety || kyokaCd == KyokaCdMath || kyokaCd == KyokaCdScience || kyokaCd == KyokaCdForeignLanguage)
					{
						isJono = true;
						var numArr = cell.Column.Key.Split(___INDEX_DELIMITER);
						var sourceCell = getSameRowAndTargetColumnNameCell(cell, "JYUNKYO_CD_" + numArr[3]);
						if (kyokaCd == KyokaCdSociety && sourceCell.Text.Equals("県市版"))
						{
							initTestTypeCheckBoxStatus(cell, true);
						}
						else
                        {
							initTestTypeCheckBoxStatus(cell);
						}
						initTestTypeCheckBoxStatus(cell);
					}
					// isTuuNen becomes true once any value in a test-type list equals 5 and is not
					// reset for later cells of the row; while it is false, this term's
					// IS_CHALLENGESEAT_ cell is cleared, locked and greyed.
					for (int idx = 0; idx != cell.ValueList.ItemCount; idx++)
					{
						if ((int)cell.ValueList.GetValue(idx) == 5)
						{
							isTuuNen = true;
						}
					}
					if (!isTuuNen)
					{
						var keys = cell.Column.Key.Split(___INDEX_DELIMITER);
						var targetCell = getSameRowAndTargetColumnNameCell(cell, "IS_CHALLENGESEAT_" + keys[3]);
						targetCell.Value = false;
						targetCell.Activation = Activation.NoEdit;
						targetCell.Appearance.BackColor = Color.WhiteSmoke;
					}
				}
				// ▲2015/09/04 追加END

				// とじこみ無しのため
				if (cell.Column.Key.Contains("IS_KIMATSU_") && !isJono)
				{
					// isJono is set only by a test-type cell of one of the five subjects met
					// earlier in the loop, so IS_KIMATSU_ and IS_CHALLENGESEAT_ cells of other
					// subjects, and any met before that cell, are hidden.
					cell.Hidden = true;
				}
				if (cell.Column.Key.Contains("IS_CHALLENGESEAT_") && !isJono)
				{
					cell.Hidden = true;
				}
			}
		}

		/// <summary>
		/// 画面KeyDown操作 エンターキー
		/// </summary>
		/// <param name="e"></param>
		void ugd_KeyDown(object sender, KeyEventArgs e)
		{
			try
			{
				// Passes the key and modifiers to the base CellActionEnterEditMode; errors are
				// logged and shown.
				CellActionEnterEditMode((UltraGrid)sender, e.Modifiers, e.KeyCode);
			}
			catch (Exception ex)
			{
				LoggerWrap.Error(ex.Message, ex.StackTrace);
				ShowExceptionMessage(ex);
			}
		}
		#region ドロップダウンリスト
		private void ugd_CellListSelect(object sender, CellEventArgs e)
		{
			try
			{
				// A test-type choice only updates the term's IS_KIMATSU_ and IS_CHALLENGESEAT_
				// cells and returns.
				if (e.Cell.Column.Key.Contains("TEST_TYPE_"))
				{
					this.changeTestTypeCheckBox(e.Cell, e.Cell.ValueList.SelectedItemIndex);
					return;
				}

				int jyukyoCd = -1;
				int hakkoCd = -1;
				int kyokaCd = (int)e.Cell.Row.Cells["KYOKA_CD"].Value;
				// For "JYUNKYO_CD_2学期" numArr[2] is "2学期"; names not matched below keep the 通年
				// defaults.
				var numArr = e.Cell.Column.Key.Split(___INDEX_DELIMITER);
				//採用会社選択の場合
				if (!e.Cell.Column.Hidden && e.Cell.Column.Key.Contains("JYUNKYO_CD_"))
				{
					if (e.Cell.Value != DBNull.Value && e.Cell.Value != null)
					{
						var tmpHakkouCode = "HAKKO_CD_通年";
						var tmpShikenShubetuCode = "TEST_TYPE_CD_通年";
						if (numArr[2].Equals("通年"))
						{
							tmpHakkouCode = "HAKKO_CD_通年";
							tmpShikenShubetuCode = "TEST_TYPE_CD_通年";
						}
						else if (numArr[2].Equals("1学期"))
						{
							tmpHakkouCode = "HAKKO_CD_1学期";
							tmpShikenShubetuCode = "TEST_TYPE_CD_1学期";
						}
						else if (numArr[2].Equals("2学期"))
						{
							tmpHakkouCode = "HAKKO_CD_2学期";
							tmpShikenShubetuCode = "TEST_TYPE_CD_2学期";
						}
						else if (numArr[2].Equals("3学期"))
						{
							tmpHakkouCode = "HAKKO_CD_3学期";
							tmpShikenShubetuCode = "TEST_TYPE_CD_3学期";
						}
						else if (numArr[2].Equals("前期"))
						{
							tmpHakkouCode = "HAKKO_CD_前期";
							tmpShikenShubetuCode = "TEST_TYPE_CD_前期";
						}
						else if (numArr[2].Equals("後期"))
						{
							tmpHakkouCode = "HAKKO_CD_後期";
							tmpShikenShubetuCode = "TEST_TYPE_CD_後期";
						}
						//教科書会社を選択したら、発行者を未選択に戻す。
						e.Cell.Row.Cells[tmpHakkouCode].Value = -1;
						// Choosing a company resets that term's publisher and test type to -1, so
						// hakkoCd is -1 here and the test-type list below is not rebuilt until a
						// publisher is chosen.
						hakkoCd = (int)e.Cell.Row.Cells[tmpHakkouCode].Value;

						int selectedIndex = e.Cell.ValueList.SelectedItemIndex;
						jyukyoCd = (int)e.Cell.ValueList.GetValue(selectedIndex);

						e.Cell.Row.Cells[tmpShikenShubetuCode].Value = -1;

						// ▼2015/09/02 追加START 県健版チェック処理 
						var textValue = e.Cell.ValueList.GetText(selectedIndex);
						// When the chosen item's text is 県市版, the isKenshihan path of
						// changeTestTypeCheckBox runs on the company cell; it locks the check
						// cells only when the company cell's value equals 6.
						if (textValue.Equals("県市版"))
						{
							this.changeTestTypeCheckBox(e.Cell, selectedIndex, true);
						}
						// ▲2015/09/02 追加END

						//発行者ドロップダウンセット
						UltraGridCell hakkoCell = e.Cell.Row.Cells[tmpHakkouCode];
						// The publisher list is rebuilt from the registered value lists using the
						// company text and the subject code.
						hakkoCell.ValueList = this.SetteiJyunkyoHakkoLogic.GetkyokaJyunkyoValueList(this.ugdLeft.DisplayLayout.ValueLists, e.Cell.Text, kyokaCd);
						// 教科書会社コンボ用の変更
						invalidateCheckBox(e.Cell);
					}
				}
				else if (!e.Cell.Column.Hidden && e.Cell.Column.Key.Contains("HAKKO_CD_"))
				{
					if (e.Cell.Value != DBNull.Value && e.Cell.Value != null)
					{
						var tmpKyoujyushaCode = "JYUNKYO_CD_通年";
						var tmpShikenShubetuCode = "TEST_TYPE_CD_通年";
						if (numArr[2].Equals("通年"))
						{
							tmpKyoujyushaCode = "JYUNKYO_CD_通年";
							tmpShikenShubetuCode = "TEST_TYPE_CD_通年";
						}
						else if (numArr[2].Equals("1学期"))
						{
							tmpKyoujyushaCode = "JYUNKYO_CD_1学期";
							tmpShikenShubetuCode = "TEST_TYPE_CD_1学期";
						}
						else if (numArr[2].Equals("2学期"))
						{
							tmpKyoujyushaCode = "JYUNKYO_CD_2学期";
							tmpShikenShubetuCode = "TEST_TYPE_CD_2学期";
						}
						else if (numArr[2].Equals("3学期"))
						{
							tmpKyoujyushaCode = "JYUNKYO_CD_3学期";
							tmpShikenShubetuCode = "TEST_TYPE_CD_3学期";
						}
						else if (numArr[2].Equals("前期"))
						{
							tmpKyoujyushaCode = "JYUNKYO_CD_前期";
							tmpShikenShubetuCode = "TEST_TYPE_CD_前期";
						}
						else if (numArr[2].Equals("後期"))
						{
							tmpKyoujyushaCode = "JYUNKYO_CD_後期";
							tmpShikenShubetuCode = "TEST_TYPE_CD_後期";
						}
						// Choosing a publisher reads the company of the same term and resets the
						// test type to -1 before its list is rebuilt below.
						jyukyoCd = (int)e.Cell.Row.Cells[tmpKyoujyushaCode].Value;

						int selectedIndex = e.Cell.ValueList.SelectedItemIndex;
						hakkoCd = (int)e.Cell.ValueList.GetValue(selectedIndex);

						e.Cell.Row.Cells[tmpShikenShubetuCode].Value = -1;
					}
				}

				// Runs only when both codes are 0 or more, which after a company choice cannot
				// hold because the publisher was reset; gakki follows the same mapping as
				// ugdLeft_InitializeRow.
				if ((-1 < jyukyoCd) && (-1 < hakkoCd))
				{
					// 試験種別ValueList設定
					int gakki = 0;
					// "TEST_TYPE_CD_通年";
					var tmpShikenShubetuCode = "TEST_TYPE_CD_通年";
					if (numArr[2].Equals("通年"))
					{
						gakki = 1;

						if (_CurrentSettingValues.GakkiseiCd == (int)GAKKISEI_TYPE.GAKKI_TYPE_2)
						{
							gakki = 4;
						}

						tmpShikenShubetuCode = "TEST_TYPE_CD_通年";
					}
					else if (numArr[2].Equals("1学期"))
					{
						gakki = 1;
						tmpShikenShubetuCode = "TEST_TYPE_CD_1学期";
					}
					else if (numArr[2].Equals("2学期"))
					{
						gakki = 2;
						tmpShikenShubetuCode = "TEST_TYPE_CD_2学期";
					}
					else if (numArr[2].Equals("3学期"))
					{
						gakki = 3;
						tmpShikenShubetuCode = "TEST_TYPE_CD_3学期";
					}
					else if (numArr[2].Equals("前期"))
					{
						gakki = 4;
						tmpShikenShubetuCode = "TEST_TYPE_CD_前期";
					}
					else if (numArr[2].Equals("後期"))
					{
						gakki = 5;
						tmpShikenShubetuCode = "TEST_TYPE_CD_後期";
					}
					e.Cell.Row.Cells[tmpShikenShubetuCode].ValueList = SetteiJyunkyoHakkoLogic.GetTestTypeValueList(_testTypeAssignMaster, _testTypeMaster, gakki, kyokaCd, jyukyoCd, hakkoCd);

					// Publisher 99 also preselects test type 99.
					if (hakkoCd == 99)
					{
						e.Cell.Row.Cells[tmpShikenShubetuCode].Value = 99;
					}
				}
				// After a company or publisher change the term's IS_KIMATSU_ and IS_CHALLENGESEAT_
				// cells are cleared and locked; a later test-type choice enables them again
				// through changeTestTypeCheckBox.
				invalidateCheckBox(e.Cell);

			}
			catch (Exception ex)
			{
				LoggerWrap.Error(ex.Message, ex.StackTrace);
				ShowErrorMessage(ex.Message);
			}
		}
		private void ugd_CellChange(object sender, CellEventArgs e)
		{
			try
			{
				// Only the originalColumn check cell is handled here; any other change just sets
				// IsEdit at the end.
				UltraGridCell ultraGridChangeCell = null;

				// 「originalColumn」列のセットを歩道は
				if (e.Cell.Column.Key.StartsWith("originalColumn"))
				{
					// Text "False" brings back whole-year mode: its cells are unlocked, and every
					// term column for the term system (three terms when GakkiseiCd is 3, otherwise
					// 前期 and 後期) is turned off, locked and greyed.
					if (e.Cell.Text.Equals("False"))
					{
						e.Cell.Row.Cells["IS_USE_通年"].Value = 1;
						e.Cell.Row.Cells["GAKKI_NAME_通年"].Activation = Activation.ActivateOnly;
						e.Cell.Row.Cells["JYUNKYO_CD_通年"].Activation = Activation.AllowEdit;
						e.Cell.Row.Cells["HAKKO_CD_通年"].Activation = Activation.AllowEdit;
						e.Cell.Row.Cells["TEST_TYPE_CD_通年"].Activation = Activation.AllowEdit;
						// getSameRowAndTargetColumnNameCell matches by substring, so
						// "TEST_TYPE_CD" returns the first test-type cell in the row's cell order.
						e.Cell.Row.Cells["IS_KIMATSU_通年"].Activation = (int)getSameRowAndTargetColumnNameCell(e.Cell, "TEST_TYPE_CD").Value == -1 ? Activation.NoEdit : Activation.AllowEdit;
						e.Cell.Row.Cells["IS_CHALLENGESEAT_通年"].Activation = (int)getSameRowAndTargetColumnNameCell(e.Cell, "TEST_TYPE_CD").Value == -1 ? Activation.NoEdit : Activation.AllowEdit;

						// チャレンジチェックボックスクリア
						ultraGridChangeCell = getSameRowAndTargetColumnNameCell(e.Cell, "TEST_TYPE_CD_通年");
						initTestTypeCheckBoxStatus(ultraGridChangeCell);

						if (_CurrentSettingValues.GakkiseiCd.Equals(3))
						{
							e.Cell.Row.Cells["IS_USE_1学期"].Value = 0;
							e.Cell.Row.Cells["GAKKI_NAME_1学期"].Activation = Activation.NoEdit;
							e.Cell.Row.Cells["JYUNKYO_CD_1学期"].Activation = Activation.NoEdit;
							e.Cell.Row.Cells["HAKKO_CD_1学期"].Activation = Activation.NoEdit;
							e.Cell.Row.Cells["TEST_TYPE_CD_1学期"].Activation = Activation.NoEdit;
							e.Cell.Row.Cells["IS_KIMATSU_1学期"].Activation = Activation.NoEdit;
							e.Cell.Row.Cells["IS_CHALLENGESEAT_1学期"].Activation = Activation.NoEdit;
							e.Cell.Row.Cells["IS_KIMATSU_1学期"].Appearance.BackColor = Color.WhiteSmoke;
							e.Cell.Row.Cells["IS_CHALLENGESEAT_1学期"].Appearance.BackColor = Color.WhiteSmoke;

							e.Cell.Row.Cells["IS_USE_2学期"].Value = 0;
							e.Cell.Row.Cells["GAKKI_NAME_2学期"].Activation = Activation.NoEdit;
							e.Cell.Row.Cells["JYUNKYO_CD_2学期"].Activation = Activation.NoEdit;
							e.Cell.Row.Cells["HAKKO_CD_2学期"].Activation = Activation.NoEdit;
							e.Cell.Row.Cells["TEST_TYPE_CD_2学期"].Activation = Activation.NoEdit;
							e.Cell.Row.Cells["IS_KIMATSU_2学期"].Activation = Activation.NoEdit;
							e.Cell.Row.Cells["IS_CHALLENGESEAT_2学期"].Activation = Activation.NoEdit;
							e.Cell.Row.Cells["IS_KIMATSU_2学期"].Appearance.BackColor = Color.WhiteSmoke;
							e.Cell.Row.Cells["IS_CHALLENGESEAT_2学期"].Appearance.BackColor = Color.WhiteSmoke;

							e.Cell.Row.Cells["IS_USE_3学期"].Value = 0;
							e.Cell.Row.Cells["GAKKI_NAME_3学期"].Activation = Activation.NoEdit;
							e.Cell.Row.Cells["JYUNKYO_CD_3学期"].Activation = Activation.NoEdit;
							e.Cell.Row.Cells["HAKKO_CD_3学期"].Activation = Activation.NoEdit;
							e.Cell.Row.Cells["TEST_TYPE_CD_3学期"].Activation = Activation.NoEdit;
							e.Cell.Row.Cells["IS_KIMATSU_3学期"].Activation = Activation.NoEdit;
							e.Cell.Row.Cells["IS_CHALLENGESEAT_3学期"].Activation = Activation.NoEdit;
							e.Cell.Row.Cells["IS_KIMATSU_3学期"].Appearance.BackColor = Color.WhiteSmoke;
							e.Cell.Row.Cells["IS_CHALLENGESEAT_3学期"].Appearance.BackColor = Color.WhiteSmoke;
						}
						else
						{
							e.Cell.Row.Cells["IS_USE_前期"].Value = 0;
							e.Cell.Row.Cells["GAKKI_NAME_前期"].Activation = Activation.NoEdit;
							e.Cell.Row.Cells["JYUNKYO_CD_前期"].Activation = Activation.NoEdit;
							e.Cell.Row.Cells["HAKKO_CD_前期"].Activation = Activation.NoEdit;
							e.Cell.Row.Cells["TEST_TYPE_CD_前期"].Activation = Activation.NoEdit;
							e.Cell.Row.Cells["IS_KIMATSU_前期"].Activation = Activation.NoEdit;
							e.Cell.Row.Cells["IS_CHALLENGESEAT_前期"].Activation = Activation.NoEdit;
							e.Cell.Row.Cells["IS_KIMATSU_前期"].Appearance.BackColor = Color.WhiteSmoke;
							e.Cell.Row.Cells["IS_CHALLENGESEAT_前期"].Appearance.BackColor = Color.WhiteSmoke;

							e.Cell.Row.Cells["IS_USE_後期"].Value = 0;
							e.Cell.Row.Cells["GAKKI_NAME_後期"].Activation = Activation.NoEdit;
							e.Cell.Row.Cells["JYUNKYO_CD_後期"].Activation = Activation.NoEdit;
							e.Cell.Row.Cells["HAKKO_CD_後期"].Activation = Activation.NoEdit;
							e.Cell.Row.Cells["TEST_TYPE_CD_後期"].Activation = Activation.NoEdit;
							e.Cell.Row.Cells["IS_KIMATSU_後期"].Activation = Activation.NoEdit;
							e.Cell.Row.Cells["IS_CHALLENGESEAT_後期"].Activation = Activation.NoEdit;
							e.Cell.Row.Cells["IS_KIMATSU_後期"].Appearance.BackColor = Color.WhiteSmoke;
							e.Cell.Row.Cells["IS_CHALLENGESEAT_後期"].Appearance.BackColor = Color.WhiteSmoke;
						}
					}
					else
					{
						// Switching to per-term mode asks for confirmation first; on no the value
						// goes back to 1 and the return also skips setting IsEdit.
						var idx = string.Format("学期ごとに採用のテストが異なる場合に設定する事ができます。{0}採用のテストが通年で同じ場合にはチェックを外してください。{0}学期ごとの設定を許可してもよろしいですか？", Environment.NewLine);
						if (!this.ShowYesNoMessage(idx))
						{
							e.Cell.Value = 1;
							return;
						}

						// On yes whole-year mode is turned off and locked, and each term column of
						// the term system is turned on; its IS_KIMATSU_ and IS_CHALLENGESEAT_
						// cells are editable only when that term's test type is not -1, then
						// adjusted by initTestTypeCheckBoxStatus.
						e.Cell.Row.Cells["IS_USE_通年"].Value = 0;
						e.Cell.Row.Cells["GAKKI_NAME_通年"].Activation = Activation.NoEdit;
						e.Cell.Row.Cells["JYUNKYO_CD_通年"].Activation = Activation.NoEdit;
						e.Cell.Row.Cells["HAKKO_CD_通年"].Activation = Activation.NoEdit;
						e.Cell.Row.Cells["TEST_TYPE_CD_通年"].Activation = Activation.NoEdit;
						e.Cell.Row.Cells["IS_KIMATSU_通年"].Activation = Activation.NoEdit;
						e.Cell.Row.Cells["IS_CHALLENGESEAT_通年"].Activation = Activation.NoEdit;
						e.Cell.Row.Cells["IS_KIMATSU_通年"].Appearance.BackColor = Color.WhiteSmoke;
						e.Cell.Row.Cells["IS_CHALLENGESEAT_通年"].Appearance.BackColor = Color.WhiteSmoke;

						if (_CurrentSettingValues.GakkiseiCd.Equals(3))
						{
							e.Cell.Row.Cells["IS_USE_1学期"].Value = 1;
							e.Cell.Row.Cells["GAKKI_NAME_1学期"].Activation = Activation.ActivateOnly;
							e.Cell.Row.Cells["JYUNKYO_CD_1学期"].Activation = Activation.AllowEdit;
							e.Cell.Row.Cells["HAKKO_CD_1学期"].Activation = Activation.AllowEdit;
							e.Cell.Row.Cells["TEST_TYPE_CD_1学期"].Activation = Activation.AllowEdit;
							ultraGridChangeCell = getSameRowAndTargetColumnNameCell(e.Cell, "TEST_TYPE_CD_1学期");
							e.Cell.Row.Cells["IS_KIMATSU_1学期"].Activation = (int)ultraGridChangeCell.Value == -1 ? Activation.NoEdit : Activation.AllowEdit;
							e.Cell.Row.Cells["IS_CHALLENGESEAT_1学期"].Activation = (int)ultraGridChangeCell.Value == -1 ? Activation.NoEdit : Activation.AllowEdit;

							// チャレンジチェックボックスクリア
							initTestTypeCheckBoxStatus(ultraGridChangeCell);

							e.Cell.Row.Cells["IS_USE_2学期"].Value = 1;
							e.Cell.Row.Cells["GAKKI_NAME_2学期"].Activation = Activation.ActivateOnly;
							e.Cell.Row.Cells["GAKKI_NAME_2学期"].Appearance.ForeColor = Color.Black;
							e.Cell.Row.Cells["JYUNKYO_CD_2学期"].Activation = Activation.AllowEdit;
							e.Cell.Row.Cells["HAKKO_CD_2学期"].Activation = Activation.AllowEdit;
							e.Cell.Row.Cells["TEST_TYPE_CD_2学期"].Activation = Activation.AllowEdit;
							ultraGridChangeCell = getSameRowAndTargetColumnNameCell(e.Cell, "TEST_TYPE_CD_2学期");
							e.Cell.Row.Cells["IS_KIMATSU_2学期"].Activation = (int)ultraGridChangeCell.Value == -1 ? Activation.NoEdit : Activation.AllowEdit;
							e.Cell.Row.Cells["IS_CHALLENGESEAT_2学期"].Activation = (int)ultraGridChangeCell.Value == -1 ? Activation.NoEdit : Activation.AllowEdit;

							// チャレンジチェックボックスクリア
							initTestTypeCheckBoxStatus(ultraGridChangeCell);

							e.Cell.Row.Cells["IS_USE_3学期"].Value = 1;
							e.Cell.Row.Cells["GAKKI_NAME_3学期"].Activation = Activation.ActivateOnly;
							e.Cell.Row.Cells["GAKKI_NAME_3学期"].Appearance.ForeColor = Color.Black;
							e.Cell.Row.Cells["JYUNKYO_CD_3学期"].Activation = Activation.AllowEdit;
							e.Cell.Row.Cells["HAKKO_CD_3学期"].Activation = Activation.AllowEdit;
							e.Cell.Row.Cells["TEST_TYPE_CD_3学期"].Activation = Activation.AllowEdit;
							ultraGridChangeCell = getSameRowAndTargetColumnNameCell(e.Cell, "TEST_TYPE_CD_3学期");
							e.Cell.Row.Cells["IS_KIMATSU_3学期"].Activation = (int)ultraGridChangeCell.Value == -1 ? Activation.NoEdit : Activation.AllowEdit;
							e.Cell.Row.Cells["IS_CHALLENGESEAT_3学期"].Activation = (int)ultraGridChangeCell.Value == -1 ? Activation.NoEdit : Activation.AllowEdit;

							// チャレンジチェックボックスクリア
							initTestTypeCheckBoxStatus(ultraGridChangeCell);

						}
						else
						{
							e.Cell.Row.Cells["IS_USE_前期"].Value = 1;
							e.Cell.Row.Cells["GAKKI_NAME_前期"].Activation = Activation.ActivateOnly;
							e.Cell.Row.Cells["JYUNKYO_CD_前期"].Activation = Activation.AllowEdit;
							e.Cell.Row.Cells["HAKKO_CD_前期"].Activation = Activation.AllowEdit;
							e.Cell.Row.Cells["TEST_TYPE_CD_前期"].Activation = Activation.AllowEdit;
							ultraGridChangeCell = getSameRowAndTargetColumnNameCell(e.Cell, "TEST_TYPE_CD_前期");
							e.Cell.Row.Cells["IS_KIMATSU_前期"].Activation = (int)ultraGridChangeCell.Value == -1 ? Activation.NoEdit : Activation.AllowEdit;
							e.Cell.Row.Cells["IS_CHALLENGESEAT_前期"].Activation = (int)ultraGridChangeCell.Value == -1 ? Activation.NoEdit : Activation.AllowEdit;

							// チャレンジチェックボックスクリア
							initTestTypeCheckBoxStatus(ultraGridChangeCell);

							e.Cell.Row.Cells["IS_USE_後期"].Value = 1;
							e.Cell.Row.Cells["GAKKI_NAME_後期"].Activation = Activation.ActivateOnly;
							e.Cell.Row.Cells["JYUNKYO_CD_後期"].Activation = Activation.AllowEdit;
							e.Cell.Row.Cells["HAKKO_CD_後期"].Activation = Activation.AllowEdit;
							e.Cell.Row.Cells["TEST_TYPE_CD_後期"].Activation = Activation.AllowEdit;
							ultraGridChangeCell = getSameRowAndTargetColumnNameCell(e.Cell, "TEST_TYPE_CD_後期");
							e.Cell.Row.Cells["IS_KIMATSU_後期"].Activation = (int)ultraGridChangeCell.Value == -1 ? Activation.NoEdit : Activation.AllowEdit;
							e.Cell.Row.Cells["IS_CHALLENGESEAT_後期"].Activation = (int)ultraGridChangeCell.Value == -1 ? Activation.NoEdit : Activation.AllowEdit;

							// チャレンジチェックボックスクリア
							initTestTypeCheckBoxStatus(ultraGridChangeCell);
						}
					}
				}
			}
			catch (Exception ex)
			{
				LoggerWrap.Error(ex.Message, ex.StackTrace);
				ShowExceptionMessage(ex);
			}
			// Reached after every change except a cancelled confirmation, including after a logged
			// exception.
			IsEdit = true;

		}
		#endregion


		/// <summary>
		/// バリデーションを行った時のフォーカス制御
		/// </summary>
		/// <param name="keyName"></param>
		private void ugdValidateCellFocus(string keyName, int row)
		{
			// Activates the failing cell by row index and column key; a bad index or key is logged
			// and shown instead of thrown.
			try
			{
				UltraGrid grid = this.ugdLeft;
				// カーソルをセルに合わせる
				grid.Rows[row].Cells[keyName].Activate();
			}
			catch (Exception ex)
			{
				LoggerWrap.Error(ex.Message, ex.StackTrace);
				this.ShowExceptionMessage(ex);
			}
		}

		// ▼2015/09/04 追加START
		private void invalidateCheckBox(UltraGridCell cell)
		{
			// arr[2] is the term for the company and publisher keys this is called with, so
			// "HAKKO_CD_前期" gives 前期; both check cells are unchecked, locked and greyed.
			var arr = cell.Column.Key.Split(___INDEX_DELIMITER);
			var targetCell = getSameRowAndTargetColumnNameCell(cell, "IS_KIMATSU_" + arr[2]);
			var targetCell2 = getSameRowAndTargetColumnNameCell(cell, "IS_CHALLENGESEAT_" + arr[2]);
			targetCell.Value = false;
			targetCell.Activation = Activation.NoEdit;
			targetCell.Appearance.BackColor = Color.WhiteSmoke;
			targetCell2.Value = false;
			targetCell2.Activation = Activation.NoEdit;
			targetCell2.Appearance.BackColor = Color.WhiteSmoke;
		}
		/// <summary>
		/// Sets a term's IS_KIMATSU_ and IS_CHALLENGESEAT_ cells from the test type just selected
		/// in the list and the term's publisher code, overwriting their values. With isKenshihan
		/// the cell is a company cell, its term is at keys[2], and only a value of 6 has an effect.
		/// </summary>
		private void changeTestTypeCheckBox(UltraGridCell cell, int index, bool isKenshihan = false)
		{
			var keys = cell.Column.Key.Split(___INDEX_DELIMITER);
			UltraGridCell targetCell = null;
			UltraGridCell targetCell2 = null;
			UltraGridCell targetCell3 = null;
			var exitsJijiWari = false;
			if (isKenshihan)
			{
				targetCell = getSameRowAndTargetColumnNameCell(cell, "IS_KIMATSU_" + keys[2]);
				targetCell2 = getSameRowAndTargetColumnNameCell(cell, "IS_CHALLENGESEAT_" + keys[2]);

				if (cell.Value.Equals(6))
				{
					targetCell.Value = false;
					targetCell.Activation = Activation.NoEdit;
					targetCell.Appearance.BackColor = Color.WhiteSmoke;
					targetCell2.Value = false;
					targetCell2.Activation = Activation.NoEdit;
					targetCell2.Appearance.BackColor = Color.WhiteSmoke;
					return;
				}
			}
			else
			{
				targetCell = getSameRowAndTargetColumnNameCell(cell, "IS_KIMATSU_" + keys[3]);
				targetCell2 = getSameRowAndTargetColumnNameCell(cell, "IS_CHALLENGESEAT_" + keys[3]);
				targetCell3 = getSameRowAndTargetColumnNameCell(cell, "HAKKO_CD_" + keys[3]);

				// Records whether any item of the list has value 5; without one, the
				// IS_CHALLENGESEAT_ cell is forced off and locked at the end, whichever branch
				// ran.
				for (int idx = 0; idx != cell.ValueList.ItemCount; idx++)
				{
					if ((int)cell.ValueList.GetValue(idx) == 5)
					{
						exitsJijiWari = true;
					}
				}

				// Selected value 1 checks IS_KIMATSU_ and unchecks the challenge cell, both
				// editable only with publisher 6; values 25, 5 and 3 apply only with publisher 6;
				// any other combination clears and locks both. Editable cells are pink for 通年 and
				// white for a term.
				if (cell.ValueList.GetValue(cell.ValueList.SelectedItemIndex).Equals(1))
				{
					if (targetCell3.Value.Equals(6))
					{
						targetCell.Value = true;
						targetCell.Activation = Activation.AllowEdit;
						targetCell2.Value = false;
						targetCell2.Activation = Activation.AllowEdit;
						targetCell.Appearance.BackColor = keys[3].Equals("通年") ? Color.LightPink : Color.White;
						targetCell2.Appearance.BackColor = keys[3].Equals("通年") ? Color.LightPink : Color.White;
					}
					else if (targetCell3.Value.Equals(99))
					{
						targetCell.Value = true;
						targetCell.Activation = Activation.NoEdit;
						targetCell2.Value = false;
						targetCell2.Activation = Activation.NoEdit;
						targetCell.Appearance.BackColor = Color.WhiteSmoke;
						targetCell2.Appearance.BackColor = Color.WhiteSmoke;
					}
					else
					{
						targetCell.Value = true;
						targetCell.Activation = Activation.NoEdit;
						targetCell2.Value = false;
						targetCell2.Activation = Activation.NoEdit;
						targetCell.Appearance.BackColor = Color.WhiteSmoke;
						targetCell2.Appearance.BackColor = Color.WhiteSmoke;
					}
				}
				else if (cell.ValueList.GetValue(cell.ValueList.SelectedItemIndex).Equals(25) && targetCell3.Value.Equals(6))
				{// チャレンジのチェック
					targetCell.Value = true;
					targetCell.Activation = Activation.AllowEdit;
					targetCell.Appearance.BackColor = keys[3].Equals("通年") ? Color.LightPink : Color.White;
					targetCell2.Value = false;
					targetCell2.Activation = Activation.NoEdit;
					targetCell2.Appearance.BackColor = Color.WhiteSmoke;
				}
				else if (cell.ValueList.GetValue(cell.ValueList.SelectedItemIndex).Equals(5) && targetCell3.Value.Equals(6))
				{ // 通常（ハイレベル）
					targetCell2.Value = true;
					targetCell2.Activation = Activation.NoEdit;
					targetCell2.Appearance.BackColor = Color.WhiteSmoke;
					targetCell.Value = true;
					targetCell.Activation = Activation.AllowEdit;
					targetCell.Appearance.BackColor = keys[3].Equals("通年") ? Color.LightPink : Color.White;
				}
				else if (cell.ValueList.GetValue(cell.ValueList.SelectedItemIndex).Equals(3) && targetCell3.Value.Equals(6))
				{ // 県市版
					targetCell.Value = true;
					targetCell.Activation = Activation.AllowEdit;
					targetCell.Appearance.BackColor = keys[3].Equals("通年") ? Color.LightPink : Color.White;
					targetCell2.Value = false;
					targetCell2.Activation = Activation.AllowEdit;
					targetCell2.Appearance.BackColor = keys[3].Equals("通年") ? Color.LightPink : Color.White;
				}
				else
				{
					targetCell.Value = false;
					targetCell.Activation = Activation.NoEdit;
					targetCell.Appearance.BackColor = Color.WhiteSmoke;
					targetCell2.Value = false;
					targetCell2.Activation = Activation.NoEdit;
					targetCell2.Appearance.BackColor = Color.WhiteSmoke;
				}

				if (!exitsJijiWari)
				{
					targetCell2.Value = false;
					targetCell2.Activation = Activation.NoEdit;
					targetCell2.Appearance.BackColor = Color.WhiteSmoke;
				}
			}
		}
		/// <summary>
		/// Restores a term's two check cells from the stored test-type value rather than the list
		/// selection, and in most branches changes only their lock and colour, so saved check
		/// values survive row initialisation and mode switches. The isKenshihan path only acts when
		/// the value is 99.
		/// </summary>
		private void initTestTypeCheckBoxStatus(UltraGridCell cell, bool isKenshihan = false)
		{
			var keys = cell.Column.Key.Split(___INDEX_DELIMITER);
			UltraGridCell targetCell = null;
			UltraGridCell targetCell2 = null;
			UltraGridCell targetCell3 = null;
			if (isKenshihan)
			{
				targetCell = getSameRowAndTargetColumnNameCell(cell, "IS_KIMATSU_" + keys[3]);
				targetCell2 = getSameRowAndTargetColumnNameCell(cell, "IS_CHALLENGESEAT_" + keys[3]);
				if (cell.Value.Equals(99))
				{
					targetCell.Value = false;
					targetCell.Activation = Activation.NoEdit;
					targetCell.Appearance.BackColor = Color.WhiteSmoke;
					targetCell2.Value = false;
					targetCell2.Activation = Activation.NoEdit;
					targetCell2.Appearance.BackColor = Color.WhiteSmoke;
					return;
				}
			}
			else
			{
				targetCell = getSameRowAndTargetColumnNameCell(cell, "IS_KIMATSU_" + keys[3]);
				targetCell2 = getSameRowAndTargetColumnNameCell(cell, "IS_CHALLENGESEAT_" + keys[3]);
				targetCell3 = getSameRowAndTargetColumnNameCell(cell, "HAKKO_CD_" + keys[3]);

				// Value 1: publisher 6 unlocks both cells, publisher 99 checks and locks
				// IS_KIMATSU_, any other publisher locks both and keeps their values.
				if (cell.Value.Equals(1))
				{
					if (targetCell3.Value.Equals(6))
					{
						targetCell.Activation = Activation.AllowEdit;
						targetCell2.Activation = Activation.AllowEdit;
						targetCell.Appearance.BackColor = keys[3].Equals("通年") ? Color.LightPink : Color.White;
						targetCell2.Appearance.BackColor = keys[3].Equals("通年") ? Color.LightPink : Color.White;
						return;
					}
					else if (targetCell3.Value.Equals(99))
					{
						targetCell.Value = true;
						targetCell.Activation = Activation.NoEdit;
						targetCell2.Activation = Activation.NoEdit;
						targetCell.Appearance.BackColor = Color.WhiteSmoke;
						targetCell2.Appearance.BackColor = Color.WhiteSmoke;
						return;
					}
					else
					{
						targetCell.Activation = Activation.NoEdit;
						targetCell2.Activation = Activation.NoEdit;
						targetCell.Appearance.BackColor = Color.WhiteSmoke;
						targetCell2.Appearance.BackColor = Color.WhiteSmoke;
						return;
					}
				}
				else if (cell.Value.Equals(25))
				{// チャレンジのチェック
					targetCell.Activation = Activation.AllowEdit;
					targetCell.Appearance.BackColor = keys[3].Equals("通年") ? Color.LightPink : Color.White;
					targetCell2.Value = false;
					targetCell2.Activation = Activation.NoEdit;
					targetCell2.Appearance.BackColor = Color.WhiteSmoke;
				}
				else if (cell.Value.Equals(5))
				{// 通常（ハイレベル）
					targetCell2.Value = true;
					targetCell2.Activation = Activation.NoEdit;
					targetCell2.Appearance.BackColor = Color.WhiteSmoke;
					targetCell.Activation = Activation.AllowEdit;
					targetCell.Appearance.BackColor = keys[3].Equals("通年") ? Color.LightPink : Color.White;
				}
				else if (cell.Value.Equals(3))
				{// 県市版
					targetCell.Activation = Activation.AllowEdit;
					targetCell.Appearance.BackColor = keys[3].Equals("通年") ? Color.LightPink : Color.White;
					targetCell2.Activation = Activation.AllowEdit;
					targetCell2.Appearance.BackColor = keys[3].Equals("通年") ? Color.LightPink : Color.White;
				}
				else
				{
					// Any other value, including -1, unchecks, locks and greys both cells.
					targetCell.Value = false;
					targetCell.Activation = Activation.NoEdit;
					targetCell.Appearance.BackColor = Color.WhiteSmoke;
					targetCell2.Value = false;
					targetCell2.Activation = Activation.NoEdit;
					targetCell2.Appearance.BackColor = Color.WhiteSmoke;
				}
			}
		}
		// ▲2015/09/04 追加END

		#endregion

		#region 追加条件分
		private void prefBox_ValueChanged(object sender, EventArgs e)
		{
			// Changing the prefecture rebuilds the city list, which resets the city to the
			// unselected entry.
			SetCityList();
		}

		private void cityBox_ValueChanged(object sender, EventArgs e)
		{
			// Keeps the batch button enabled only while a real city is chosen.
			batchSetBtn.Enabled = cityBox.Text != ___UNSELECTED_ITEM;
		}

		private void MouseEnterElement(object sender, UIElementEventArgs e)
		{
			// Highlights the dropdown row under the mouse in either combo; elements outside a row
			// give null and are ignored, and MouseLeaveElement restores white and black.
			UltraGridRow row = (UltraGridRow)e.Element.GetContext(typeof(UltraGridRow));
			if (row != null)
			{
				row.Appearance.BackColor = SystemColors.Highlight;
				row.Appearance.ForeColor = Color.White;
			}
		}

		private void MouseLeaveElement(object sender, UIElementEventArgs e)
		{
			UltraGridRow row = (UltraGridRow)e.Element.GetContext(typeof(UltraGridRow));
			if (row != null)
			{
				row.Appearance.BackColor = Color.White;
				row.Appearance.ForeColor = Color.Black;
			}
		}

		private void batchSetBtn_Click(object sender, EventArgs e)
		{
			// Shows a warning first, then copies each preset element for the chosen prefecture and
			// city into the grid through SetConfigValues with the term system and grade, and marks
			// the page as edited even when no element is found.
			string caption = "ご注意ください！！\n\n教科書会社に誤りがある場合があります。\n正しい教科書会社が反映されているかご確認ください。\n\n※2023年度の教科書データを反映しています。\n※『４年生の社会』など、昨年度の教科書を利用している場合は、\n　違う教科書会社名が設定される場合がございます。";
			MessageBox.Show(caption, "はなまる集計2023", MessageBoxButtons.OK, MessageBoxIcon.Warning);

			// An element missing one of the four attributes makes First() throw, and nothing in
			// this handler catches it.
			var xArray = SetteiJyunkyoHakkoLogic.GetTestSetting(___XML_RELATIVE_PATH, prefBox.Text, cityBox.Text);
			foreach (XElement xElement in xArray)
			{
				SetteiJyunkyoHakkoLogic.SetConfigValues(this.ugdLeft,
					_testTypeAssignMaster,
					_testTypeMaster,
					xElement.Attributes(___SUBJECT_ATTRIBUTE).First().Value,
					xElement.Attributes(___TEXT_PUBLISHER_ATTRIBUTE).First().Value,
					xElement.Attributes(___TEST_ISSUER_ATTRIBUTE).First().Value,
					xElement.Attributes(___TEST_TYPE_ATTRIBUTE).First().Value,
					_CurrentSettingValues.GakkiseiCd,
					_CurrentSettingValues.GakunenCd
				);
			}
			IsEdit = true;
		}

		/// <summary>
		/// Scans the source cell's row for the first cell whose key contains columnName and returns
		/// null when none matches; a key prefix shared by several columns returns the first of
		/// them.
		/// </summary>
		private UltraGridCell getSameRowAndTargetColumnNameCell(UltraGridCell sourceCell, string columnName)
		{
			foreach (UltraGridCell cell in this.ugdLeft.Rows[sourceCell.Row.Index].Cells)
			{
				if (cell.Column.Key.Contains(columnName)) return cell;
			}
			return null;
		}

		private void SetCityList()
		{
			// The data source is cleared before the new list is set; the unselected entry goes to
			// index 0 and row 0 is selected, so the batch button ends disabled until a city is
			// picked.
			cityBox.DataSource = null; //市郡区リストを削除
			var cityList = SetteiJyunkyoHakkoLogic.GetCityList(___XML_RELATIVE_PATH, prefBox.Text);
			cityList.Insert(0, ___UNSELECTED_ITEM);
			cityBox.DataSource = cityList;
			cityBox.DisplayLayout.Bands[0].ColHeadersVisible = false;
			cityBox.SelectedRow = cityBox.Rows[0];
			cityBox.Enabled = prefBox.Text != ___UNSELECTED_ITEM;
			batchSetBtn.Enabled = cityBox.Text != ___UNSELECTED_ITEM;
		}

		#endregion 追加条件分

		#endregion Events

		/// <summary>
		/// Release the used resources. 
		/// </summary>
		/// <param name="disposing">Determines whether to release resources</param>
		protected override void Dispose(bool disposing)
		{
			// Disposes the designer container when disposing, then lets the base class release its
			// own resources.
			if (disposing && components != null)
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		#region 独自エレメント初期化
		/// <summary>
		/// Gives all six grids the same look (dotted cell borders, no row selectors, ellipsis
		/// trimming, multi-column sort on header click) and sets both combos to fit their columns
		/// and show at most 15 items; BeginInit and SuspendLayout calls bracket the changes so
		/// layout runs once at the end.
		/// </summary>
		private void InitializeComponent()
		{
			Infragistics.Win.Appearance appearance1 = new Infragistics.Win.Appearance();
			Infragistics.Win.Appearance appearance2 = new Infragistics.Win.Appearance();
			Infragistics.Win.Appearance appearance3 = new Infragistics.Win.Appearance();
			Infragistics.Win.Appearance appearance4 = new Infragistics.Win.Appearance();
			Infragistics.Win.Appearance appearance5 = new Infragistics.Win.Appearance();
			Infragistics.Win.Appearance appearance6 = new Infragistics.Win.Appearance();
			Infragistics.Win.Appearance appearance7 = new Infragistics.Win.Appearance();
			Infragistics.Win.Appearance appearance8 = new Infragistics.Win.Appearance();
			Infragistics.Win.Appearance appearance9 = new Infragistics.Win.Appearance();
			Infragistics.Win.Appearance appearance10 = new Infragistics.Win.Appearance();
			Infragistics.Win.Appearance appearance11 = new Infragistics.Win.Appearance();
			Infragistics.Win.Appearance appearance12 = new Infragistics.Win.Appearance();
			Infragistics.Win.Appearance appearance13 = new Infragistics.Win.Appearance();
			Infragistics.Win.Appearance appearance14 = new Infragistics.Win.Appearance();
			Infragistics.Win.Appearance appearance15 = new Infragistics.Win.Appearance();
			Infragistics.Win.Appearance appearance16 = new Infragistics.Win.Appearance();
			Infragistics.Win.Appearance appearance17 = new Infragistics.Win.Appearance();
			Infragistics.Win.Appearance appearance18 = new Infragistics.Win.Appearance();
			Infragistics.Win.Appearance appearance19 = new Infragistics.Win.Appearance();
			Infragistics.Win.Appearance appearance20 = new Infragistics.Win.Appearance();
			Infragistics.Win.Appearance appearance21 = new Infragistics.Win.Appearance();
			Infragistics.Win.Appearance appearance22 = new Infragistics.Win.Appearance();
			Infragistics.Win.Appearance appearance23 = new Infragistics.Win.Appearance();
			Infragistics.Win.Appearance appearance24 = new Infragistics.Win.Appearance();
			Infragistics.Win.Appearance appearance25 = new Infragistics.Win.Appearance();
			Infragistics.Win.Appearance appearance26 = new Infragistics.Win.Appearance();
			Infragistics.Win.Appearance appearance27 = new Infragistics.Win.Appearance();
			Infragistics.Win.Appearance appearance28 = new Infragistics.Win.Appearance();
			Infragistics.Win.Appearance appearance29 = new Infragistics.Win.Appearance();
			Infragistics.Win.Appearance appearance30 = new Infragistics.Win.Appearance();
			Infragistics.Win.Appearance appearance31 = new Infragistics.Win.Appearance();
			Infragistics.Win.Appearance appearance32 = new Infragistics.Win.Appearance();
			Infragistics.Win.Appearance appearance33 = new Infragistics.Win.Appearance();
			Infragistics.Win.Appearance appearance34 = new Infragistics.Win.Appearance();
			Infragistics.Win.Appearance appearance35 = new Infragistics.Win.Appearance();
			Infragistics.Win.Appearance appearance36 = new Infragistics.Win.Appearance();
			Infragistics.Win.Appearance appearance37 = new Infragistics.Win.Appearance();
			Infragistics.Win.Appearance appearance38 = new Infragistics.Win.Appearance();
			Infragistics.Win.Appearance appearance39 = new Infragistics.Win.Appearance();
			Infragistics.Win.Appearance appearance40 = new Infragistics.Win.Appearance();
			Infragistics.Win.Appearance appearance41 = new Infragistics.Win.Appearance();
			Infragistics.Win.Appearance appearance42 = new Infragistics.Win.Appearance();
			Infragistics.Win.Appearance appearance43 = new Infragistics.Win.Appearance();
			Infragistics.Win.Appearance appearance44 = new Infragistics.Win.Appearance();
			Infragistics.Win.Appearance appearance45 = new Infragistics.Win.Appearance();
			Infragistics.Win.Appearance appearance46 = new Infragistics.Win.Appearance();
			Infragistics.Win.Appearance appearance47 = new Infragistics.Win.Appearance();
			Infragistics.Win.Appearance appearance48 = new Infragistics.Win.Appearance();
			Infragistics.Win.Appearance appearance49 = new Infragistics.Win.Appearance();
			Infragistics.Win.Appearance appearance50 = new Infragistics.Win.Appearance();
			Infragistics.Win.Appearance appearance51 = new Infragistics.Win.Appearance();
			Infragistics.Win.Appearance appearance52 = new Infragistics.Win.Appearance();
			Infragistics.Win.Appearance appearance53 = new Infragistics.Win.Appearance();
			Infragistics.Win.Appearance appearance54 = new Infragistics.Win.Appearance();
			Infragistics.Win.UltraWinGrid.UltraGridBand ultraGridBand1 = new Infragistics.Win.UltraWinGrid.UltraGridBand("", -1);
			this.pnlSubBody.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.ugdLeft)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.ugdRight)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.ugdRightB)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.ugdLeftB)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.ugdRightDL)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.ugdLeftDL)).BeginInit();
			this.pnlPrefBox.SuspendLayout();
			this.pnlCityBox.SuspendLayout();
			this.pnlBatchSetBtn.SuspendLayout();
			this.pnlPlaceChoice.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.prefBox)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.cityBox)).BeginInit();
			this.pnlSubHeader.SuspendLayout();
			this.SuspendLayout();
			// 
			// ugdLeft
			// 
			appearance1.BackColor = System.Drawing.SystemColors.Window;
			appearance1.BorderColor = System.Drawing.SystemColors.InactiveCaption;
			this.ugdLeft.DisplayLayout.Appearance = appearance1;
			this.ugdLeft.DisplayLayout.BorderStyle = Infragistics.Win.UIElementBorderStyle.Solid;
			this.ugdLeft.DisplayLayout.CaptionVisible = Infragistics.Win.DefaultableBoolean.False;
			this.ugdLeft.DisplayLayout.GroupByBox.BorderStyle = Infragistics.Win.UIElementBorderStyle.Solid;
			this.ugdLeft.DisplayLayout.MaxColScrollRegions = 1;
			this.ugdLeft.DisplayLayout.MaxRowScrollRegions = 1;
			appearance2.BackColor = System.Drawing.SystemColors.Window;
			appearance2.ForeColor = System.Drawing.SystemColors.ControlText;
			this.ugdLeft.DisplayLayout.Override.ActiveCellAppearance = appearance2;
			appearance3.BackColor = System.Drawing.SystemColors.Highlight;
			appearance3.ForeColor = System.Drawing.SystemColors.HighlightText;
			this.ugdLeft.DisplayLayout.Override.ActiveRowAppearance = appearance3;
			this.ugdLeft.DisplayLayout.Override.BorderStyleCell = Infragistics.Win.UIElementBorderStyle.Dotted;
			this.ugdLeft.DisplayLayout.Override.BorderStyleRow = Infragistics.Win.UIElementBorderStyle.Dotted;
			appearance4.BackColor = System.Drawing.SystemColors.Window;
			this.ugdLeft.DisplayLayout.Override.CardAreaAppearance = appearance4;
			appearance5.BorderColor = System.Drawing.Color.Silver;
			appearance5.TextTrimming = Infragistics.Win.TextTrimming.EllipsisCharacter;
			this.ugdLeft.DisplayLayout.Override.CellAppearance = appearance5;
			this.ugdLeft.DisplayLayout.Override.CellClickAction = Infragistics.Win.UltraWinGrid.CellClickAction.EditAndSelectText;
			this.ugdLeft.DisplayLayout.Override.CellPadding = 0;
			appearance6.BackColor = System.Drawing.SystemColors.Control;
			appearance6.BackColor2 = System.Drawing.SystemColors.ControlDark;
			appearance6.BackGradientAlignment = Infragistics.Win.GradientAlignment.Element;
			appearance6.BackGradientStyle = Infragistics.Win.GradientStyle.VerticalBump;
			appearance6.BorderColor = System.Drawing.SystemColors.Window;
			this.ugdLeft.DisplayLayout.Override.GroupByRowAppearance = appearance6;
			appearance7.TextHAlignAsString = "Left";
			this.ugdLeft.DisplayLayout.Override.HeaderAppearance = appearance7;
			this.ugdLeft.DisplayLayout.Override.HeaderClickAction = Infragistics.Win.UltraWinGrid.HeaderClickAction.SortMulti;
			this.ugdLeft.DisplayLayout.Override.HeaderStyle = Infragistics.Win.HeaderStyle.WindowsXPCommand;
			appearance8.BackColor = System.Drawing.SystemColors.Window;
			appearance8.BorderColor = System.Drawing.Color.Silver;
			this.ugdLeft.DisplayLayout.Override.RowAppearance = appearance8;
			this.ugdLeft.DisplayLayout.Override.RowSelectors = Infragistics.Win.DefaultableBoolean.False;
			appearance9.BackColor = System.Drawing.SystemColors.ControlLight;
			this.ugdLeft.DisplayLayout.Override.TemplateAddRowAppearance = appearance9;
			this.ugdLeft.DisplayLayout.ScrollBounds = Infragistics.Win.UltraWinGrid.ScrollBounds.ScrollToFill;
			this.ugdLeft.DisplayLayout.ScrollStyle = Infragistics.Win.UltraWinGrid.ScrollStyle.Immediate;
			this.ugdLeft.DisplayLayout.ViewStyleBand = Infragistics.Win.UltraWinGrid.ViewStyleBand.OutlookGroupBy;
			// 
			// ugdRight
			// 
			appearance10.BackColor = System.Drawing.SystemColors.Window;
			appearance10.BorderColor = System.Drawing.SystemColors.InactiveCaption;
			this.ugdRight.DisplayLayout.Appearance = appearance10;
			this.ugdRight.DisplayLayout.BorderStyle = Infragistics.Win.UIElementBorderStyle.Solid;
			this.ugdRight.DisplayLayout.CaptionVisible = Infragistics.Win.DefaultableBoolean.False;
			this.ugdRight.DisplayLayout.GroupByBox.BorderStyle = Infragistics.Win.UIElementBorderStyle.Solid;
			this.ugdRight.DisplayLayout.MaxColScrollRegions = 1;
			this.ugdRight.DisplayLayout.MaxRowScrollRegions = 1;
			appearance11.BackColor = System.Drawing.SystemColors.Window;
			appearance11.ForeColor = System.Drawing.SystemColors.ControlText;
			this.ugdRight.DisplayLayout.Override.ActiveCellAppearance = appearance11;
			appearance12.BackColor = System.Drawing.SystemColors.Highlight;
			appearance12.ForeColor = System.Drawing.SystemColors.HighlightText;
			this.ugdRight.DisplayLayout.Override.ActiveRowAppearance = appearance12;
			this.ugdRight.DisplayLayout.Override.BorderStyleCell = Infragistics.Win.UIElementBorderStyle.Dotted;
			this.ugdRight.DisplayLayout.Override.BorderStyleRow = Infragistics.Win.UIElementBorderStyle.Dotted;
			appearance13.BackColor = System.Drawing.SystemColors.Window;
			this.ugdRight.DisplayLayout.Override.CardAreaAppearance = appearance13;
			appearance14.BorderColor = System.Drawing.Color.Silver;
			appearance14.TextTrimming = Infragistics.Win.TextTrimming.EllipsisCharacter;
			this.ugdRight.DisplayLayout.Override.CellAppearance = appearance14;
			this.ugdRight.DisplayLayout.Override.CellClickAction = Infragistics.Win.UltraWinGrid.CellClickAction.EditAndSelectText;
			this.ugdRight.DisplayLayout.Override.CellPadding = 0;
			appearance15.BackColor = System.Drawing.SystemColors.Control;
			appearance15.BackColor2 = System.Drawing.SystemColors.ControlDark;
			appearance15.BackGradientAlignment = Infragistics.Win.GradientAlignment.Element;
			appearance15.BackGradientStyle = Infragistics.Win.GradientStyle.VerticalBump;
			appearance15.BorderColor = System.Drawing.SystemColors.Window;
			this.ugdRight.DisplayLayout.Override.GroupByRowAppearance = appearance15;
			appearance16.TextHAlignAsString = "Left";
			this.ugdRight.DisplayLayout.Override.HeaderAppearance = appearance16;
			this.ugdRight.DisplayLayout.Override.HeaderClickAction = Infragistics.Win.UltraWinGrid.HeaderClickAction.SortMulti;
			this.ugdRight.DisplayLayout.Override.HeaderStyle = Infragistics.Win.HeaderStyle.WindowsXPCommand;
			appearance17.BackColor = System.Drawing.SystemColors.Window;
			appearance17.BorderColor = System.Drawing.Color.Silver;
			this.ugdRight.DisplayLayout.Override.RowAppearance = appearance17;
			this.ugdRight.DisplayLayout.Override.RowSelectors = Infragistics.Win.DefaultableBoolean.False;
			appearance18.BackColor = System.Drawing.SystemColors.ControlLight;
			this.ugdRight.DisplayLayout.Override.TemplateAddRowAppearance = appearance18;
			this.ugdRight.DisplayLayout.ScrollBounds = Infragistics.Win.UltraWinGrid.ScrollBounds.ScrollToFill;
			this.ugdRight.DisplayLayout.ScrollStyle = Infragistics.Win.UltraWinGrid.ScrollStyle.Immediate;
			this.ugdRight.DisplayLayout.ViewStyleBand = Infragistics.Win.UltraWinGrid.ViewStyleBand.OutlookGroupBy;
			// 
			// ugdRightB
			// 
			appearance19.BackColor = System.Drawing.SystemColors.Window;
			appearance19.BorderColor = System.Drawing.SystemColors.InactiveCaption;
			this.ugdRightB.DisplayLayout.Appearance = appearance19;
			this.ugdRightB.DisplayLayout.BorderStyle = Infragistics.Win.UIElementBorderStyle.Solid;
			this.ugdRightB.DisplayLayout.CaptionVisible = Infragistics.Win.DefaultableBoolean.False;
			this.ugdRightB.DisplayLayout.GroupByBox.BorderStyle = Infragistics.Win.UIElementBorderStyle.Solid;
			this.ugdRightB.DisplayLayout.MaxColScrollRegions = 1;
			this.ugdRightB.DisplayLayout.MaxRowScrollRegions = 1;
			appearance20.BackColor = System.Drawing.SystemColors.Window;
			appearance20.ForeColor = System.Drawing.SystemColors.ControlText;
			this.ugdRightB.DisplayLayout.Override.ActiveCellAppearance = appearance20;
			appearance21.BackColor = System.Drawing.SystemColors.Highlight;
			appearance21.ForeColor = System.Drawing.SystemColors.HighlightText;
			this.ugdRightB.DisplayLayout.Override.ActiveRowAppearance = appearance21;
			this.ugdRightB.DisplayLayout.Override.BorderStyleCell = Infragistics.Win.UIElementBorderStyle.Dotted;
			this.ugdRightB.DisplayLayout.Override.BorderStyleRow = Infragistics.Win.UIElementBorderStyle.Dotted;
			appearance22.BackColor = System.Drawing.SystemColors.Window;
			this.ugdRightB.DisplayLayout.Override.CardAreaAppearance = appearance22;
			appearance23.BorderColor = System.Drawing.Color.Silver;
			appearance23.TextTrimming = Infragistics.Win.TextTrimming.EllipsisCharacter;
			this.ugdRightB.DisplayLayout.Override.CellAppearance = appearance23;
			this.ugdRightB.DisplayLayout.Override.CellClickAction = Infragistics.Win.UltraWinGrid.CellClickAction.EditAndSelectText;
			this.ugdRightB.DisplayLayout.Override.CellPadding = 0;
			appearance24.BackColor = System.Drawing.SystemColors.Control;
			appearance24.BackColor2 = System.Drawing.SystemColors.ControlDark;
			appearance24.BackGradientAlignment = Infragistics.Win.GradientAlignment.Element;
			appearance24.BackGradientStyle = Infragistics.Win.GradientStyle.VerticalBump;
			appearance24.BorderColor = System.Drawing.SystemColors.Window;
			this.ugdRightB.DisplayLayout.Override.GroupByRowAppearance = appearance24;
			appearance25.TextHAlignAsString = "Left";
			this.ugdRightB.DisplayLayout.Override.HeaderAppearance = appearance25;
			this.ugdRightB.DisplayLayout.Override.HeaderClickAction = Infragistics.Win.UltraWinGrid.HeaderClickAction.SortMulti;
			this.ugdRightB.DisplayLayout.Override.HeaderStyle = Infragistics.Win.HeaderStyle.WindowsXPCommand;
			appearance26.BackColor = System.Drawing.SystemColors.Window;
			appearance26.BorderColor = System.Drawing.Color.Silver;
			this.ugdRightB.DisplayLayout.Override.RowAppearance = appearance26;
			this.ugdRightB.DisplayLayout.Override.RowSelectors = Infragistics.Win.DefaultableBoolean.False;
			appearance27.BackColor = System.Drawing.SystemColors.ControlLight;
			this.ugdRightB.DisplayLayout.Override.TemplateAddRowAppearance = appearance27;
			this.ugdRightB.DisplayLayout.ScrollBounds = Infragistics.Win.UltraWinGrid.ScrollBounds.ScrollToFill;
			this.ugdRightB.DisplayLayout.ScrollStyle = Infragistics.Win.UltraWinGrid.ScrollStyle.Immediate;
			this.ugdRightB.DisplayLayout.ViewStyleBand = Infragistics.Win.UltraWinGrid.ViewStyleBand.OutlookGroupBy;
			// 
			// ugdLeftB
			// 
			appearance28.BackColor = System.Drawing.SystemColors.Window;
			appearance28.BorderColor = System.Drawing.SystemColors.InactiveCaption;
			this.ugdLeftB.DisplayLayout.Appearance = appearance28;
			this.ugdLeftB.DisplayLayout.BorderStyle = Infragistics.Win.UIElementBorderStyle.Solid;
			this.ugdLeftB.DisplayLayout.CaptionVisible = Infragistics.Win.DefaultableBoolean.False;
			this.ugdLeftB.DisplayLayout.GroupByBox.BorderStyle = Infragistics.Win.UIElementBorderStyle.Solid;
			this.ugdLeftB.DisplayLayout.MaxColScrollRegions = 1;
			this.ugdLeftB.DisplayLayout.MaxRowScrollRegions = 1;
			appearance29.BackColor = System.Drawing.SystemColors.Window;
			appearance29.ForeColor = System.Drawing.SystemColors.ControlText;
			this.ugdLeftB.DisplayLayout.Override.ActiveCellAppearance = appearance29;
			appearance30.BackColor = System.Drawing.SystemColors.Highlight;
			appearance30.ForeColor = System.Drawing.SystemColors.HighlightText;
			this.ugdLeftB.DisplayLayout.Override.ActiveRowAppearance = appearance30;
			this.ugdLeftB.DisplayLayout.Override.BorderStyleCell = Infragistics.Win.UIElementBorderStyle.Dotted;
			this.ugdLeftB.DisplayLayout.Override.BorderStyleRow = Infragistics.Win.UIElementBorderStyle.Dotted;
			appearance31.BackColor = System.Drawing.SystemColors.Window;
			this.ugdLeftB.DisplayLayout.Override.CardAreaAppearance = appearance31;
			appearance32.BorderColor = System.Drawing.Color.Silver;
			appearance32.TextTrimming = Infragistics.Win.TextTrimming.EllipsisCharacter;
			this.ugdLeftB.DisplayLayout.Override.CellAppearance = appearance32;
			this.ugdLeftB.DisplayLayout.Override.CellClickAction = Infragistics.Win.UltraWinGrid.CellClickAction.EditAndSelectText;
			this.ugdLeftB.DisplayLayout.Override.CellPadding = 0;
			appearance33.BackColor = System.Drawing.SystemColors.Control;
			appearance33.BackColor2 = System.Drawing.SystemColors.ControlDark;
			appearance33.BackGradientAlignment = Infragistics.Win.GradientAlignment.Element;
			appearance33.BackGradientStyle = Infragistics.Win.GradientStyle.VerticalBump;
			appearance33.BorderColor = System.Drawing.SystemColors.Window;
			this.ugdLeftB.DisplayLayout.Override.GroupByRowAppearance = appearance33;
			appearance34.TextHAlignAsString = "Left";
			this.ugdLeftB.DisplayLayout.Override.HeaderAppearance = appearance34;
			this.ugdLeftB.DisplayLayout.Override.HeaderClickAction = Infragistics.Win.UltraWinGrid.HeaderClickAction.SortMulti;
			this.ugdLeftB.DisplayLayout.Override.HeaderStyle = Infragistics.Win.HeaderStyle.WindowsXPCommand;
			appearance35.BackColor = System.Drawing.SystemColors.Window;
			appearance35.BorderColor = System.Drawing.Color.Silver;
			this.ugdLeftB.DisplayLayout.Override.RowAppearance = appearance35;
			this.ugdLeftB.DisplayLayout.Override.RowSelectors = Infragistics.Win.DefaultableBoolean.False;
			appearance36.BackColor = System.Drawing.SystemColors.ControlLight;
			this.ugdLeftB.DisplayLayout.Override.TemplateAddRowAppearance = appearance36;
			this.ugdLeftB.DisplayLayout.ScrollBounds = Infragistics.Win.UltraWinGrid.ScrollBounds.ScrollToFill;
			this.ugdLeftB.DisplayLayout.ScrollStyle = Infragistics.Win.UltraWinGrid.ScrollStyle.Immediate;
			this.ugdLeftB.DisplayLayout.ViewStyleBand = Infragistics.Win.UltraWinGrid.ViewStyleBand.OutlookGroupBy;
			// 
			// ugdRightDL
			// 
			appearance37.BackColor = System.Drawing.SystemColors.Window;
			appearance37.BorderColor = System.Drawing.SystemColors.InactiveCaption;
			this.ugdRightDL.DisplayLayout.Appearance = appearance37;
			this.ugdRightDL.DisplayLayout.BorderStyle = Infragistics.Win.UIElementBorderStyle.Solid;
			this.ugdRightDL.DisplayLayout.CaptionVisible = Infragistics.Win.DefaultableBoolean.False;
			this.ugdRightDL.DisplayLayout.GroupByBox.BorderStyle = Infragistics.Win.UIElementBorderStyle.Solid;
			this.ugdRightDL.DisplayLayout.MaxColScrollRegions = 1;
			this.ugdRightDL.DisplayLayout.MaxRowScrollRegions = 1;
			appearance38.BackColor = System.Drawing.SystemColors.Window;
			appearance38.ForeColor = System.Drawing.SystemColors.ControlText;
			this.ugdRightDL.DisplayLayout.Override.ActiveCellAppearance = appearance38;
			appearance39.BackColor = System.Drawing.SystemColors.Highlight;
			appearance39.ForeColor = System.Drawing.SystemColors.HighlightText;
			this.ugdRightDL.DisplayLayout.Override.ActiveRowAppearance = appearance39;
			this.ugdRightDL.DisplayLayout.Override.BorderStyleCell = Infragistics.Win.UIElementBorderStyle.Dotted;
			this.ugdRightDL.DisplayLayout.Override.BorderStyleRow = Infragistics.Win.UIElementBorderStyle.Dotted;
			appearance40.BackColor = System.Drawing.SystemColors.Window;
			this.ugdRightDL.DisplayLayout.Override.CardAreaAppearance = appearance40;
			appearance41.BorderColor = System.Drawing.Color.Silver;
			appearance41.TextTrimming = Infragistics.Win.TextTrimming.EllipsisCharacter;
			this.ugdRightDL.DisplayLayout.Override.CellAppearance = appearance41;
			this.ugdRightDL.DisplayLayout.Override.CellClickAction = Infragistics.Win.UltraWinGrid.CellClickAction.EditAndSelectText;
			this.ugdRightDL.DisplayLayout.Override.CellPadding = 0;
			appearance42.BackColor = System.Drawing.SystemColors.Control;
			appearance42.BackColor2 = System.Drawing.SystemColors.ControlDark;
			appearance42.BackGradientAlignment = Infragistics.Win.GradientAlignment.Element;
			appearance42.BackGradientStyle = Infragistics.Win.GradientStyle.VerticalBump;
			appearance42.BorderColor = System.Drawing.SystemColors.Window;
			this.ugdRightDL.DisplayLayout.Override.GroupByRowAppearance = appearance42;
			appearance43.TextHAlignAsString = "Left";
			this.ugdRightDL.DisplayLayout.Override.HeaderAppearance = appearance43;
			this.ugdRightDL.DisplayLayout.Override.HeaderClickAction = Infragistics.Win.UltraWinGrid.HeaderClickAction.SortMulti;
			this.ugdRightDL.DisplayLayout.Override.HeaderStyle = Infragistics.Win.HeaderStyle.WindowsXPCommand;
			appearance44.BackColor = System.Drawing.SystemColors.Window;
			appearance44.BorderColor = System.Drawing.Color.Silver;
			this.ugdRightDL.DisplayLayout.Override.RowAppearance = appearance44;
			this.ugdRightDL.DisplayLayout.Override.RowSelectors = Infragistics.Win.DefaultableBoolean.False;
			appearance45.BackColor = System.Drawing.SystemColors.ControlLight;
			this.ugdRightDL.DisplayLayout.Override.TemplateAddRowAppearance = appearance45;
			this.ugdRightDL.DisplayLayout.ScrollBounds = Infragistics.Win.UltraWinGrid.ScrollBounds.ScrollToFill;
			this.ugdRightDL.DisplayLayout.ScrollStyle = Infragistics.Win.UltraWinGrid.ScrollStyle.Immediate;
			this.ugdRightDL.DisplayLayout.ViewStyleBand = Infragistics.Win.UltraWinGrid.ViewStyleBand.OutlookGroupBy;
			// 
			// ugdLeftDL
			// 
			appearance46.BackColor = System.Drawing.SystemColors.Window;
			appearance46.BorderColor = System.Drawing.SystemColors.InactiveCaption;
			this.ugdLeftDL.DisplayLayout.Appearance = appearance46;
			this.ugdLeftDL.DisplayLayout.BorderStyle = Infragistics.Win.UIElementBorderStyle.Solid;
			this.ugdLeftDL.DisplayLayout.CaptionVisible = Infragistics.Win.DefaultableBoolean.False;
			this.ugdLeftDL.DisplayLayout.GroupByBox.BorderStyle = Infragistics.Win.UIElementBorderStyle.Solid;
			this.ugdLeftDL.DisplayLayout.MaxColScrollRegions = 1;
			this.ugdLeftDL.DisplayLayout.MaxRowScrollRegions = 1;
			appearance47.BackColor = System.Drawing.SystemColors.Window;
			appearance47.ForeColor = System.Drawing.SystemColors.ControlText;
			this.ugdLeftDL.DisplayLayout.Override.ActiveCellAppearance = appearance47;
			appearance48.BackColor = System.Drawing.SystemColors.Highlight;
			appearance48.ForeColor = System.Drawing.SystemColors.HighlightText;
			this.ugdLeftDL.DisplayLayout.Override.ActiveRowAppearance = appearance48;
			this.ugdLeftDL.DisplayLayout.Override.BorderStyleCell = Infragistics.Win.UIElementBorderStyle.Dotted;
			this.ugdLeftDL.DisplayLayout.Override.BorderStyleRow = Infragistics.Win.UIElementBorderStyle.Dotted;
			appearance49.BackColor = System.Drawing.SystemColors.Window;
			this.ugdLeftDL.DisplayLayout.Override.CardAreaAppearance = appearance49;
			appearance50.BorderColor = System.Drawing.Color.Silver;
			appearance50.TextTrimming = Infragistics.Win.TextTrimming.EllipsisCharacter;
			this.ugdLeftDL.DisplayLayout.Override.CellAppearance = appearance50;
			this.ugdLeftDL.DisplayLayout.Override.CellClickAction = Infragistics.Win.UltraWinGrid.CellClickAction.EditAndSelectText;
			this.ugdLeftDL.DisplayLayout.Override.CellPadding = 0;
			appearance51.BackColor = System.Drawing.SystemColors.Control;
			appearance51.BackColor2 = System.Drawing.SystemColors.ControlDark;
			appearance51.BackGradientAlignment = Infragistics.Win.GradientAlignment.Element;
			appearance51.BackGradientStyle = Infragistics.Win.GradientStyle.VerticalBump;
			appearance51.BorderColor = System.Drawing.SystemColors.Window;
			this.ugdLeftDL.DisplayLayout.Override.GroupByRowAppearance = appearance51;
			appearance52.TextHAlignAsString = "Left";
			this.ugdLeftDL.DisplayLayout.Override.HeaderAppearance = appearance52;
			this.ugdLeftDL.DisplayLayout.Override.HeaderClickAction = Infragistics.Win.UltraWinGrid.HeaderClickAction.SortMulti;
			this.ugdLeftDL.DisplayLayout.Override.HeaderStyle = Infragistics.Win.HeaderStyle.WindowsXPCommand;
			appearance53.BackColor = System.Drawing.SystemColors.Window;
			appearance53.BorderColor = System.Drawing.Color.Silver;
			this.ugdLeftDL.DisplayLayout.Override.RowAppearance = appearance53;
			this.ugdLeftDL.DisplayLayout.Override.RowSelectors = Infragistics.Win.DefaultableBoolean.False;
			appearance54.BackColor = System.Drawing.SystemColors.ControlLight;
			this.ugdLeftDL.DisplayLayout.Override.TemplateAddRowAppearance = appearance54;
			this.ugdLeftDL.DisplayLayout.ScrollBounds = Infragistics.Win.UltraWinGrid.ScrollBounds.ScrollToFill;
			this.ugdLeftDL.DisplayLayout.ScrollStyle = Infragistics.Win.UltraWinGrid.ScrollStyle.Immediate;
			this.ugdLeftDL.DisplayLayout.ViewStyleBand = Infragistics.Win.UltraWinGrid.ViewStyleBand.OutlookGroupBy;
			// 
			// prefBox
			// 
			this.prefBox.DisplayLayout.AutoFitStyle = Infragistics.Win.UltraWinGrid.AutoFitStyle.ResizeAllColumns;
			ultraGridBand1.ColHeadersVisible = false;
			this.prefBox.DisplayLayout.BandsSerializer.Add(ultraGridBand1);
			this.prefBox.DisplayLayout.BorderStyle = Infragistics.Win.UIElementBorderStyle.Solid;
			this.prefBox.DisplayLayout.CaptionVisible = Infragistics.Win.DefaultableBoolean.False;
			this.prefBox.DisplayLayout.Override.BorderStyleCell = Infragistics.Win.UIElementBorderStyle.Dotted;
			this.prefBox.DisplayLayout.Override.BorderStyleRow = Infragistics.Win.UIElementBorderStyle.Dotted;
			this.prefBox.DisplayLayout.Override.RowSelectors = Infragistics.Win.DefaultableBoolean.False;
			this.prefBox.DisplayLayout.ScrollBounds = Infragistics.Win.UltraWinGrid.ScrollBounds.ScrollToFill;
			this.prefBox.DisplayLayout.ScrollStyle = Infragistics.Win.UltraWinGrid.ScrollStyle.Immediate;
			this.prefBox.DropDownWidth = 0;
			this.prefBox.MaxDropDownItems = 15;
			// 
			// cityBox
			// 
			this.cityBox.DisplayLayout.AutoFitStyle = Infragistics.Win.UltraWinGrid.AutoFitStyle.ResizeAllColumns;
			this.cityBox.DisplayLayout.BorderStyle = Infragistics.Win.UIElementBorderStyle.Solid;
			this.cityBox.DisplayLayout.CaptionVisible = Infragistics.Win.DefaultableBoolean.False;
			this.cityBox.DisplayLayout.Override.BorderStyleCell = Infragistics.Win.UIElementBorderStyle.Dotted;
			this.cityBox.DisplayLayout.Override.BorderStyleRow = Infragistics.Win.UIElementBorderStyle.Dotted;
			this.cityBox.DisplayLayout.Override.RowSelectors = Infragistics.Win.DefaultableBoolean.False;
			this.cityBox.DisplayLayout.ScrollBounds = Infragistics.Win.UltraWinGrid.ScrollBounds.ScrollToFill;
			this.cityBox.DisplayLayout.ScrollStyle = Infragistics.Win.UltraWinGrid.ScrollStyle.Immediate;
			this.cityBox.DropDownWidth = 0;
			this.cityBox.MaxDropDownItems = 15;
			// 
			// pnlSubHeader
			// 
			this.pnlSubHeader.Controls.SetChildIndex(this.ulblTitle, 0);
			// 
			// SetteiJyunkyoHakko
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.Cursor = System.Windows.Forms.Cursors.Default;
			this.Name = "SetteiJyunkyoHakko";
			this.pnlSubBody.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.ugdLeft)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.ugdRight)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.ugdRightB)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.ugdLeftB)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.ugdRightDL)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.ugdLeftDL)).EndInit();
			this.pnlPrefBox.ResumeLayout(false);
			this.pnlPrefBox.PerformLayout();
			this.pnlCityBox.ResumeLayout(false);
			this.pnlCityBox.PerformLayout();
			this.pnlBatchSetBtn.ResumeLayout(false);
			this.pnlPlaceChoice.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.prefBox)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.cityBox)).EndInit();
			this.pnlSubHeader.ResumeLayout(false);
			this.ResumeLayout(false);
		}
		#endregion 独自エレメント初期化
	}
}
