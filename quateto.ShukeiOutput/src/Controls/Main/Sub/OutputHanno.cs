/*
 * Shows per-student, per-question scores either as a reaction table or, when _isSP is set, as an
 * S-P table, using four Infragistics grids placed by hand: ugdLeft and ugdRight side by side on
 * top, with ugdLeftB and ugdRightB beneath them. Data moves in three steps that must run in order.
 * PreLoadData fills the score, caution and average lists through OutputHannoSPLogic, SetupGrid
 * rebuilds the columns from those lists and positions the grids, and LoadGridData binds the
 * tables. Left and right navi events rerun this chain, and the right navi also switches mode,
 * prints through RptOutputHannoSP or exports the grids to one Excel workbook. In S-P mode the
 * score cells are tinted to draw a student plot line and a problem plot line, and the horizontal
 * scroll of ugdRight and ugdRightB is kept in step.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Windows;
using System.Windows.Forms;
using Infragistics.Documents.Excel;
using Infragistics.Win;
using Infragistics.Win.UltraWinGrid;
using Infragistics.Win.UltraWinGrid.ExcelExport;
using GrapeCity.ActiveReports.Document;
using quateto.Common.Controls.Main;
using quateto.Common.Controls.Main.Navi;
using quateto.Common.Forms;
using quateto.Common.Misc;
using quateto.Settei.Logics;
using quateto.ShukeiInput.Logics;
using quateto.ShukeiOutput.Controls.Main.Navi;
using quateto.ShukeiOutput.Logics;
using quateto.ShukeiOutput.Reports;
using Constants = zaltaZo.Data.Constants.Constants;
using Enums = zaltaZo.Data.Enums;
using Utils = zaltaZo.Common.Utils;
using Entities = zaltaZo.Data.Entities;

namespace quateto.ShukeiOutput.Controls.Main.Sub
{
	public class OutputHanno : SubHasGridBase
	{
		private const char ___INDEX_DELIMITER = '_';
		private const int ___LEFT_GRID_WIDTH = 272;
		/// <summary>
		/// Left edge, in pixels, of both left grids; the right grids start at this value plus the
		/// left grid width plus ___LEFT_RIGHT_SPACE_OFFSET.
		/// </summary>
		private const int ___GRID_LEFT_POSITION = 4;
		private const int ___GRID_LEFTB_HEIGHT = 102;
		private const int ___GRID_TOP_POSITION = 0;
		/// <summary>
		/// Negative, so the right grids start 2 px inside the left grid's right edge.
		/// </summary>
		private const int ___LEFT_RIGHT_SPACE_OFFSET = -2;
		/// <summary>
		/// Gap left between ugdRight and the right edge of pnlSubBody; it equals the 4 px left
		/// margin.
		/// </summary>
		private const int ___RIGHT_SPACE_OFFSET = ___GRID_LEFT_POSITION;
		private const int ___BOTTOM_SPACE_OFFSET = 1;
		private const int ___TASSEI_TEST_TYPE = 22;
		/// <summary>
		/// Added to the bottom band's header height to give _ugdBottomHeight in SetupGrid.
		/// </summary>
		private const int ___SCROLL_BAR = 18;

		private List<Entities.TangenSetumonData> _tangenSetumonData;
		private List<Entities.JidoTokutenData> _jidoTokutenData;
		/// <summary>
		/// _studentScoreData is indexed by ugdRight row index in SetPlotLineOfStudent, and
		/// _problemScoreData by problem position in SetPlotLineOfProblem.
		/// </summary>
		private List<Entities.OutputHannoSPData> _studentScoreData;
		private List<Entities.OutputHannoSPData> _problemScoreData;
		private List<Entities.OutputHannoSPData> _tyuuiKeisuData;
		/// <summary>
		/// Single average row built by PreLoadData; it feeds the ugdLeftB columns and the printed
		/// report.
		/// </summary>
		private Entities.OutputHannoSPData _heikinData;

		private SetteiSyosetumonLogic SetteiSyosetumonLogic = new SetteiSyosetumonLogic(Enums.BLCLSID.SetteiSyosetumonLogic);
		private InputMarubatuJidoLogic InputMarubatuJidoLogic = new InputMarubatuJidoLogic(Enums.BLCLSID.InputMarubatuJidoLogic);
		/// <summary>
		/// One logic instance each, created with its BLCLSID value and kept for the life of the
		/// control.
		/// </summary>
		private OutputHannoSPLogic OutputHannoSPLogic = new OutputHannoSPLogic(Enums.BLCLSID.OutputHannoSPLogic);

		/// <summary>
		/// Score table bound to ugdRight in LoadGridData and reused as the report data source in
		/// PreviewPrint, so printing shows what was last loaded.
		/// </summary>
		private DataTable _dtJidoTokuten;

		protected RightNaviOutput _rightNavi;

		/// <summary>
		/// False for the reaction table, true for the S-P table. It is set only in
		/// OnRightNaviChanged and passed to every OutputHannoSPLogic call, so the data must be
		/// reloaded after it changes.
		/// </summary>
		private bool _isSP;

		private System.ComponentModel.IContainer components;
		
		/// <summary>
		///  <DateTime>作　成　日：2009/09/12</DateTime>
		/// </summary>
		public OutputHanno(LeftNavi uctlLeftNavi, RightNaviOutput uctlRightNavi)
		{
			//この呼び出しはデザイナーで必要です。
			InitializeComponent();

			// キャッシュを利用するように変更
			_useCacheModeType = Enums.CACHE_MODE_TYPE.SHUKEI;

			IsUnderDevelopmentFunc = false;

			TitleName = "小問反応表";
			_leftNavi = uctlLeftNavi;
			_rightNavi = uctlRightNavi;
			_rightNavi.subPageCode = (int)Enums.SUB_PAGE_CODE.NO_USE;

			// Starts in reaction-table mode, matching the title set above.
			_isSP = false;

			_PrintDialog = new PrintDialog();
			
			// Resizing repositions the grids through OnResize, because InitializeControl turns
			// docking off.
			this.Resize += new System.EventHandler(this.OnResize);

			this.LeftNaviChanged += new EventHandler(this.OnLeftNaviChanged);
			this.RightNaviChanged += new EventHandler(this.OnRightNaviChanged);

			ugdRight.AfterRowRegionScroll += new RowScrollRegionEventHandler(ugdRight_AfterRowRegionScroll);
			ugdRight.AfterCellActivate += new EventHandler(ugdRight_AfterCellActivate);

			// Only the bottom grid's column scroll is wired here; ugdRight_AfterColRegionScroll is
			// attached the first time ugdRightB_AfterColRegionScroll runs.
			ugdRightB.AfterColRegionScroll += new ColScrollRegionEventHandler(ugdRightB_AfterColRegionScroll);

			// Redraws the S-P plot lines whenever ugdRight's layout is initialized.
			ugdRight.InitializeLayout += new InitializeLayoutEventHandler(ugdRight_InitializeLayout);
		}


		void ugdRight_InitializeLayout(object sender, InitializeLayoutEventArgs e)
		{
			var ugd = sender as UltraGrid;
			var cols = new List<int>();
			// The plot-line tinting happens only in S-P mode; in reaction-table mode the cells
			// keep their default look.
			if (_isSP)
			{
				_ugdRightSuspend = true;

				int counter = 0;
				var cnt = ugd.Rows.Count;
				if (ugd.Rows.Count > 0)
				{
					// Column indexes of the TOKUTEN_ columns are read from the first row in cell
					// order. Position i in cols is then treated as problem i of _problemScoreData,
					// so the columns must be built in that same order.
					foreach (UltraGridCell cell in ugd.Rows[0].Cells)
					{
						if (cell.Column.Key.StartsWith("TOKUTEN_"))
						{
							cols.Add(cell.Column.Index);
							counter++;
						}
					}

					int cntProblem = _problemScoreData.Count();

					// Problem lines are drawn from the last problem back to the first, then a
					// student line for each row. A cell on both lines ends up pink because the
					// student tinting runs last.
					for (int jIndex = cntProblem - 1; jIndex >= 0; jIndex--)
					{
						SetPlotLineOfProblem(ugd, jIndex, cols);
					}

					foreach (UltraGridRow row in ugd.Rows)
					{
						SetPlotLineOfStudent(ugd, row.Index, cols);
					}
				}
			}
		}


		void ugdRight_InitializeRow(object sender, InitializeRowEventArgs e)
		{
		}


		public OutputHanno()
		{
		}

		/// <summary>
		/// コントロールの初期化
		/// </summary>
		/// <DateTime>作　成　日：2009/09/12</DateTime>
		public override void InitializeControl()
		{
			try
			{
				pnlSubControl.Visible = false;
				// Docking is turned off so that SetupGrid and OnResize can size and place the
				// grids by hand.
				ugdLeft.Dock = ugdRight.Dock = DockStyle.None;

				InterruptMode = false;

				// Item codes handed to MakeTitleInfo for every title update on this screen.
				_TitleInfoItems = new int[] { 3, 4, 6 };

				// The current settings must be read before the title is built from them.
				base.SetCurrentSettingValues();

				UpdateTitle(TitleName, MakeTitleInfo(_TitleInfoItems));
			}
			catch (Exception ex)
			{
				Utils.LoggerWrap.Error(ex.Message, ex.StackTrace);
				ShowExceptionMessage(ex);
			}
		}
		/// <summary>
		/// 左ナビの初期化
		/// </summary>
		/// <DateTime>作　成　日：2009/08/28</DateTime>
		public override void InitializeLeftNavi()
		{
			if (!IsUnderDevelopmentFunc)
			{
				// Only the grdClass, grdKyoka, grdGakki and grdTangen selectors are shown;
				// grdGakunen and grdJido are collapsed.
				_leftNavi.suspendMode = true;
				_leftNavi.EnableTangenListBox();
				_leftNavi.grdGakunen.Visibility = System.Windows.Visibility.Collapsed;
				_leftNavi.grdClass.Visibility = System.Windows.Visibility.Visible;
				_leftNavi.grdKyoka.Visibility = System.Windows.Visibility.Visible;
				_leftNavi.grdGakki.Visibility = System.Windows.Visibility.Visible;
				_leftNavi.grdTangen.Visibility = System.Windows.Visibility.Visible;
				_leftNavi.grdJido.Visibility = System.Windows.Visibility.Collapsed;
				_leftNavi.EnableKyokaListBox();
				_leftNavi.HasNenkanGakkiListBox(false);
				_leftNavi.suspendMode = false;
                //「学年が設定完了していない」ことが原因による不具合
                _leftNavi.ResetGakunenOfCurrentClass();
			}
		}

		/// <summary>
		/// 右ナビの初期化
		/// </summary>
		/// <DateTime>作　成　日：2009/08/28</DateTime>
		public override void InitializeRightNavi()
		{
			if (!IsUnderDevelopmentFunc)
			{

				_rightNavi.suspendMode = true;
				// Of the function panels, only fncPrint and fncOutputType stay visible on this
				// screen.
				_rightNavi.fncPrint.Visibility = System.Windows.Visibility.Visible;
				_rightNavi.fncHyokaKijyun.Visibility = System.Windows.Visibility.Collapsed;
				_rightNavi.fncOutputType.Visibility = System.Windows.Visibility.Visible;
				_rightNavi.fncSettei.Visibility = System.Windows.Visibility.Collapsed;
				_rightNavi.fncDispOrderBy.Visibility = System.Windows.Visibility.Collapsed;
				_rightNavi.fncDispKyoka.Visibility = System.Windows.Visibility.Collapsed;
				_rightNavi.fncDispMode.Visibility = System.Windows.Visibility.Collapsed;
				_rightNavi.fncDispKantenGokei.Visibility = System.Windows.Visibility.Collapsed;
				_rightNavi.fncDispKanitai.Visibility = System.Windows.Visibility.Collapsed;
				_rightNavi.fncDispClassAvg.Visibility = System.Windows.Visibility.Collapsed;
                _rightNavi.fncDispGengo.Visibility = System.Windows.Visibility.Collapsed; //問題を表示非表示
                _rightNavi.fncOutputExcel.Visibility = System.Windows.Visibility.Collapsed;  //問題をExcel出力

				// The two output-type buttons choose between the two modes handled in
				// OnRightNaviChanged.
				_rightNavi.rbtnOutputType_1.Content = "反応表";
				_rightNavi.rbtnOutputType_2.Content = "Ｓ－Ｐ表";
				_rightNavi.suspendMode = false;

				Entities.BookmarkPage page = this.GetBookmarkPage(305);
				if (null != page)
				{
					string namae = page.PageName;
				}
			}
		}

		/// <summary>
		/// Calls the base versions of InitializeControl and of both navi initializers rather than
		/// the overrides in this class, so the docking, title and navi panel setup done by those
		/// overrides is not repeated here.
		/// </summary>
		public override void InitialaizeClassControl()
		{
			try
			{
				//今日はコントロール位置を変えない方向で対応
				//SubBase.InitiailzeControlの中の一部を止める事にした
				//なので、あえてまんまのByPass
				base.InitializeControl();
				base.InitializeLeftNavi();
				base.InitializeRightNavi();
			}
			catch (Exception ex)
			{
				Utils.LoggerWrap.Error(ex.Message, ex.StackTrace);
				ShowExceptionMessage(ex);
			}
		}


		/// <summary>
		///  Home画面初期化データ取得処理
		/// </summary>
		/// <DateTime>作　成　日：2009/09/12</DateTime>
		protected override void InitializeLoadData()
		{
			try
			{
				//単元リスト取得
				_tangenData = GetCacheOfTangenData;
			}
			catch (Exception ex)
			{
				Utils.LoggerWrap.Error(ex.Message, ex.StackTrace);
				ShowExceptionMessage(ex);
			}
		}


		protected override void PreLoadData()
		{
			// Each step feeds the next: problem totals need _jidoTokutenData, student totals need
			// the problem totals, caution data needs both, and the average row needs the student
			// and caution data, so the calls cannot be reordered.
			try
			{
				//単元別問題文リスト処理
				_tangenSetumonData = GetCacheOfTangenSyosetumonData;

				_jidoTokutenData = InputMarubatuJidoLogic.GetJidoTokutenData(GetCacheOfTokutenSyosetumonData, GetCacheOfJidoData, _CurrentSettingValues);

				//問題単位の得点集計処理
				_problemScoreData = OutputHannoSPLogic.GetProblemScoreData(_tangenSetumonData, _jidoTokutenData, _CurrentSettingValues, _isSP);

				//生徒単位の得点集計処理
				_studentScoreData = OutputHannoSPLogic.GetStudentScoreData(GetCacheOfJidoData
																			, _jidoTokutenData
																			, _problemScoreData
																			, _CurrentSettingValues
																			, _isSP);

				//注意喚起データの処理
				_tyuuiKeisuData = OutputHannoSPLogic.GetTyuuiKeisuData(GetCacheOfJidoData
																			, _jidoTokutenData
																			, _studentScoreData
																			, _problemScoreData
																			, _CurrentSettingValues
																			, _isSP);

				//平均点データの処理
				_heikinData = OutputHannoSPLogic.GetHeikinStudentScoreData(_studentScoreData, _tyuuiKeisuData);
			}
			catch (Exception ex)
			{
				Utils.LoggerWrap.Error(ex.Message, ex.StackTrace);
				// Any failure is logged and rethrown wrapped, so the navi handlers see it; fields
				// assigned before the failure keep their new values.
				throw new ApplicationException("データベースの初期化に失敗しました。",ex);
			}
		}

		protected void InitializeGridData()
		{
		}

		/// <summary>
		/// グリッドのアレイプロパティ-
		/// </summary>
		/// <DateTime>作　成　日：2009/09/12</DateTime>
		protected override UltraGrid[] FormGrids
		{
			get
			{
				// A new array is built on each read, with the left pair first and then the right
				// pair.
				return new UltraGrid[] { ugdLeft 
										, ugdLeftB 
										, ugdRight 
										, ugdRightB };
			}
		}
		/// <summary>
		/// グリッドのセットアップ処理
		/// </summary>
		/// <DateTime>作　成　日：2009/09/12</DateTime>
		protected override void SetupGrid()
		{
			base.SetupGrid();

			ugdLeftB.Visible = true;
			ugdRightB.Visible = true;

			// Data sources are cleared before the columns are rebuilt; LoadGridData binds ugdLeft
			// and ugdRight again afterward.
			ugdLeft.DataSource = null;
			ugdLeftB.DataSource = null;

			ugdRight.DataSource = null;
			ugdRightB.DataSource = null;

			OutputHannoSPLogic.SetScaleOfGrid(_CurrentSettingValues);

			UltraGridBand bandLeftD = ugdLeft.DisplayLayout.Bands[0];
			bandLeftD.RowLayoutStyle = Infragistics.Win.UltraWinGrid.RowLayoutStyle.ColumnLayout;
			// The left columns depend on _isSP, and the right and bottom-right columns on
			// _problemScoreData, so PreLoadData must run before this method.
			OutputHannoSPLogic.AddDataColumnLeft(bandLeftD, null, false, false, _isSP);

			// The left width is the band's resolved card width plus 2 px; both left grids use it,
			// and it sets the left edge of the right grids.
			_ugdLefWidth = bandLeftD.CardWidthResolved + 2;
			ugdLeft.Left = ___GRID_LEFT_POSITION;
			ugdLeft.Top = ___GRID_TOP_POSITION;
			ugdLeft.Width = _ugdLefWidth;


			// ugdLeft shows no scrollbars; in this layout only ugdRight scrolls vertically and
			// only ugdRightB scrolls horizontally.
			ugdLeft.DisplayLayout.Scrollbars = Infragistics.Win.UltraWinGrid.Scrollbars.None;


			ugdLeft.DisplayLayout.Override.ActiveAppearancesEnabled = DefaultableBoolean.True;
			ugdLeft.DisplayLayout.Override.ActiveRowAppearance.BackColor = Constants.INPUT_SENTAKU_BACKCOLOR;
			ugdLeft.DisplayLayout.Override.ActiveRowAppearance.ForeColor = Constants.INPUT_SENTAKU_ROW_CHARACTER;



			UltraGridBand bandLeftB = ugdLeftB.DisplayLayout.Bands[0];
			bandLeftB.RowLayoutStyle = Infragistics.Win.UltraWinGrid.RowLayoutStyle.ColumnLayout;
			OutputHannoSPLogic.AddDataColumnLeftB(bandLeftB, null, false, false, _heikinData, _isSP);

			// Worked example: with a 40 px header and a 600 px panel, the bottom grids are 58 px
			// high and ugdLeftB.Top is 541. ugdLeft.Height below becomes 543, so the top grid
			// reaches 2 px under the bottom one.
			_ugdBottomHeight = bandLeftB.TotalHeaderHeight + ___SCROLL_BAR;
			ugdLeftB.Left = ___GRID_LEFT_POSITION;
			ugdLeftB.Top = pnlSubBody.Height - (_ugdBottomHeight + 1);
			ugdLeftB.Width = _ugdLefWidth;
			ugdLeftB.Height = _ugdBottomHeight;
			ugdLeftB.DisplayLayout.Scrollbars = Infragistics.Win.UltraWinGrid.Scrollbars.None;


			ugdLeft.Height = (pnlSubBody.Height - (_ugdBottomHeight + 1)) + 2;





			UltraGridBand bandRight = ugdRight.DisplayLayout.Bands[0];
			bandRight.RowLayoutStyle = Infragistics.Win.UltraWinGrid.RowLayoutStyle.ColumnLayout;
			OutputHannoSPLogic.AddDataColumnRight(bandRight, null, false, false, _problemScoreData);

			ugdRight.Top = ugdLeft.Top;
			// Worked example: with a 1000 px panel and ugdLeft 274 px wide, ugdRight starts at 4 +
			// 274 - 2 = 276 and is 1000 - 276 - 4 = 720 px wide.
			ugdRight.Left = ___GRID_LEFT_POSITION + ugdLeft.Width + ___LEFT_RIGHT_SPACE_OFFSET;
			ugdRight.Width = (pnlSubBody.Width - (ugdLeft.Width + ___GRID_LEFT_POSITION + ___LEFT_RIGHT_SPACE_OFFSET)) - ___RIGHT_SPACE_OFFSET;
			ugdRight.Height = ugdLeft.Height;
			ugdRight.DisplayLayout.Scrollbars = Infragistics.Win.UltraWinGrid.Scrollbars.Vertical;


			UltraGridBand bandRightB = ugdRightB.DisplayLayout.Bands[0];
			bandRightB.RowLayoutStyle = Infragistics.Win.UltraWinGrid.RowLayoutStyle.ColumnLayout;
			OutputHannoSPLogic.AddDataColumnRightB(bandRightB, null, false, false, _problemScoreData);

			ugdRightB.Top = pnlSubBody.Height - (_ugdBottomHeight + 1);
			ugdRightB.Left = ___GRID_LEFT_POSITION + ugdLeft.Width + ___LEFT_RIGHT_SPACE_OFFSET;
			// Same left edge as ugdRight but 20 px short of the panel's right edge instead of 4,
			// giving 704 px in the example above.
			ugdRightB.Width = (pnlSubBody.Width - (ugdLeft.Width + ___GRID_LEFT_POSITION + ___LEFT_RIGHT_SPACE_OFFSET)) - 20;
			ugdRightB.Height = _ugdBottomHeight;
			ugdRightB.DisplayLayout.Scrollbars = Infragistics.Win.UltraWinGrid.Scrollbars.Horizontal;

		}
		/// <summary>
		/// グリッドへのデータ読み込み処理
		/// </summary>
		/// <DateTime>作　成　日：2009/09/12</DateTime>
		protected override bool LoadGridData()
		{
			try
			{
				#region お突合せ単位の得点一覧データ作成
				// The left table is built from the student totals and the caution data.
				DataTable wk_table = OutputHannoSPLogic.CreateJidoForGridData(_studentScoreData, _tyuuiKeisuData);

				//ここでのレイアウト変換が不可欠なのだ
				ugdLeft.DataSource = new BindingSource(wk_table, null);
				wk_table = null;
				#endregion

				#region お突合せ単位の得点一覧データ作成
				_dtJidoTokuten = OutputHannoSPLogic.CreateTokutenForGridData(_studentScoreData, _problemScoreData, _jidoTokutenData);
				// The table is kept in _dtJidoTokuten for PreviewPrint; ugdRight_InitializeLayout
				// reads this grid's rows to draw the S-P plot lines.
				ugdRight.DataSource = new BindingSource(_dtJidoTokuten, null);

				wk_table = null;
				#endregion
			}
			catch (Exception ex)
			{
				Utils.LoggerWrap.Error(ex.Message, ex.StackTrace);
				// Failures are rethrown wrapped; the method returns true only when both bindings
				// succeed.
				throw new ApplicationException("教科書会社選択リストの初期化に失敗しました。", ex);
			}
			return true;
		}

		
		/// <summary>
		/// グリッドデータのExcel出力
		/// </summary>
		/// <DateTime>作　成　日：2009/09/12</DateTime>
		protected override void ExcelOutPut()
		{
			// TitleName is offered as the file name in the desktop folder; the export runs only
			// when a name comes back rather than null.
			string SaveFileName = Utils.Util.GetSaveFileName(Environment.GetFolderPath(Environment.SpecialFolder.DesktopDirectory), 
				TitleName, ".xls", 
				"Excelファイル(*.xls;*.xlsx)|*.xls;*.xlsx|すべてのファイル(*.*)|*.*");

			//Excelファイルに出力する
			if (SaveFileName != null)
			{
				// All four grids are written into this single workbook at the offsets below.
				Infragistics.Documents.Excel.Workbook book = new Workbook();
				// The arguments are start row and start column. The right grids start beside the
				// left grids: at column 6, or 7 in S-P mode, where the left grids have the caution
				// index at column 6. The bottom grids start at row 2 + row count + 4, so 30
				// rows put them at row 36.
				int right_column = _isSP ? 7 : 6;
				ugeExcelExport.Export(ugdLeft, book, 2, 0);
				ugeExcelExport.Export(ugdRight, book, 2, right_column);

				int last_row = ugdLeft.Rows.Count + 4;
				ugeExcelExport.Export(ugdLeftB, book, 2 + last_row, 0);
				ugeExcelExport.Export(ugdRightB, book, 2 + last_row, right_column);

				try
				{
					// Only IOException and UnauthorizedAccessException are caught; other save failures
					// reach the caller.
					book.Save(SaveFileName);
				}
				catch (System.IO.IOException ex)
				{
					Utils.LoggerWrap.Error(ex.Message, ex.StackTrace);
					ShowNotifyErrorMessage("Excelファイルとして保存できませんでした\n" + "同名のファイルが既に開かれている可能性があります");
				}
				catch (UnauthorizedAccessException ex)
				{
					Utils.LoggerWrap.Error(ex.Message, ex.StackTrace);
					ShowNotifyErrorMessage("Excelファイルとして保存できませんでした");
				}
			}
		}

		/// <summary>
		/// FormResize時に実行される処理
		/// </summary>
		/// <DateTime>作　成　日：2009/09/12</DateTime>
		protected override void OnResize(object sender, EventArgs e)
		{
			// Repeats the size formulas of SetupGrid using the stored _ugdBottomHeight; the left
			// edges and the left grid widths keep the values set there.
			ugdLeft.Height = (pnlSubBody.Height - (_ugdBottomHeight + 1)) + 2;

			ugdLeftB.Top = pnlSubBody.Height - (_ugdBottomHeight + 1);

			ugdRight.Width = (pnlSubBody.Width - (ugdLeft.Width + ___GRID_LEFT_POSITION + ___LEFT_RIGHT_SPACE_OFFSET)) - ___RIGHT_SPACE_OFFSET;
			ugdRight.Height = ugdLeft.Height;

			ugdRightB.Top = pnlSubBody.Height - (_ugdBottomHeight + 1);
			ugdRightB.Width = (pnlSubBody.Width - (ugdLeft.Width + ___GRID_LEFT_POSITION + ___LEFT_RIGHT_SPACE_OFFSET)) - 20;
		}

		/// <summary>
		/// 左ナビでの変更があった時の処理
		/// </summary>
		/// <DateTime>作　成　日：2009/09/12</DateTime>
		protected void OnLeftNaviChanged(object sender, EventArgs e)
		{
			if (!IsUnderDevelopmentFunc)
			{
				// Settings are refreshed before any reload so that PreLoadData sees the new
				// selection.
				SetCurrentSettingValues();

				NaviEventArgs nea = (NaviEventArgs)e;

				switch (nea.eventCommand)
				{
					case (int)Enums.LEFTNAVI_EVENT_TYPE.CLASS_CHANGE:
						//クラス変更時の処理

						base.InitialaizeClassControl();

						// PreLoadData, SetupGrid and LoadGridData must run in this order, because
						// the columns are built from the new lists and the binding replaces the
						// data sources that SetupGrid cleared. Exceptions from these calls are not
						// caught here.
						PreLoadData();
						SetupGrid();
						LoadGridData();

						break;
					case (int)Enums.LEFTNAVI_EVENT_TYPE.GAKKI_CHANGE:
					case (int)Enums.LEFTNAVI_EVENT_TYPE.KYOKA_CHANGE:
						//クラス変更以外の変更時の処理

						PreLoadData();

						SetupGrid();
						LoadGridData();

						break;
					case (int)Enums.LEFTNAVI_EVENT_TYPE.TANGEN_CHANGE:
						//確定処理

						PreLoadData();
						SetupGrid();
						LoadGridData();
						break;
				}
			}
			
			// Runs for every command, including those the switch ignores and those skipped when
			// IsUnderDevelopmentFunc is set.
			UpdateTitle(TitleName, MakeTitleInfo(_TitleInfoItems));
			//タイトル情報が画面の再読込を行わないと再描画しない為
			InitializeGridView();
		}

		/// <summary>
		/// 右ナビでの変更があった時の処理
		/// </summary>
		/// <DateTime>作　成　日：2009/09/12</DateTime>
		private void OnRightNaviChanged(object sender, EventArgs e)
		{
			switch (((NaviEventArgs)e).eventCommand)
			{
				case (int)Enums.RIGHTNAVI_COMMON_EVENT_TYPE.OUTPUT_TYPE:
					// An eventValue of 1 chooses the reaction table and any other value the S-P
					// table; bookmark 305 records which one was chosen.
					if (((NaviEventArgs)e).eventValue == 1)
					{
						_isSP = false;
						TitleName = "小問反応表";

						this.SetBookmarkPage(305, "OutputHanno");
					}
					else
					{
						_isSP = true;
						TitleName = "Ｓ－Ｐ表";

						this.SetBookmarkPage(305, "OutputHannoSP");
					}
					
					UpdateTitle(TitleName, MakeTitleInfo(_TitleInfoItems));

					// _isSP is set before the reload because every OutputHannoSPLogic call and the
					// column layout read it.
					PreLoadData();
					SetupGrid();
					LoadData();
					break;
			}
			
			if (((NaviEventArgs)e).eventCommand == (int)Enums.RIGHTNAVI_COMMON_EVENT_TYPE.PRINT)
			{
				// Print and Excel output are skipped when IsNotEntryJidoOrTangen returns true.
				if (!IsNotEntryJidoOrTangen())
				{
					Printout();
				}
			}

			if (((NaviEventArgs)e).eventCommand == (int)Enums.RIGHTNAVI_COMMON_EVENT_TYPE.EXCEL)
			{
				if (!IsNotEntryJidoOrTangen())
				{
					ExcelOutPut();
				}
			}
		}

		/// <summary>
		/// Copies the bottom grid's column scroll position to ugdRight. ugdRight's own handler is
		/// detached meanwhile so the copied position does not feed back into ugdRightB, then
		/// attached again, which also wires it up the first time.
		/// </summary>
		protected virtual void ugdRightB_AfterColRegionScroll(object sender, ColScrollRegionEventArgs e)
		{
			ugdRight.AfterColRegionScroll -= ugdRight_AfterColRegionScroll;

			this.ugdRight.ActiveColScrollRegion.Position = e.ColScrollRegion.Position;
			ugdRight.Refresh();

			ugdRight.AfterColRegionScroll += ugdRight_AfterColRegionScroll;
		}
		/// <summary>
		/// Mirror of the handler above, for scrolls that start in ugdRight.
		/// </summary>
		protected virtual void ugdRight_AfterColRegionScroll(object sender, ColScrollRegionEventArgs e)
		{
			ugdRightB.AfterColRegionScroll -= ugdRightB_AfterColRegionScroll;

			this.ugdRightB.ActiveColScrollRegion.Position = e.ColScrollRegion.Position;
			ugdRightB.Refresh();

			ugdRightB.AfterColRegionScroll += ugdRightB_AfterColRegionScroll;
		}

		/// <summary>
		/// 印刷プレビュー表示を行う
		/// </summary>
		/// <DateTime>作　成　日：2012/01/12</DateTime>
		/// <param name="PageSettings"></param>
		/// <param name="IsReduce"></param>
		/// <returns>プレビュー表示の結果を表します</returns>
		private SectionDocument PreviewPrint(System.Drawing.Printing.PageSettings PageSettings, bool IsReduce, bool isPrevirw)
		{
			// Builds the report from the loaded lists and _dtJidoTokuten, so LoadGridData must
			// have run first. Returns null when building fails, with the error logged.
			FrmProgress wfProgress = null;
			SectionDocument result = null;

			try
			{
				wfProgress = new FrmProgress();
				wfProgress.Show();
				wfProgress.Refresh();

				RptOutputHannoSP report = new RptOutputHannoSP();

				report.MakeHeaderDetailObject(_problemScoreData, _studentScoreData, _heikinData, _CurrentSettingValues, _quatetoCache, _isSP);

				report.DataSource = _dtJidoTokuten;

				if (PageSettings != null) SetPageSettings(report, PageSettings);

				// Margins are set after SetPageSettings, so they replace whatever the passed
				// settings held.
				report.PageSettings.Margins.Top = 0.5f;
				report.PageSettings.Margins.Bottom = 0.25f;

				if(IsReduce) SetIsReduce(report);

				report.Run();

				result = report.Document;
			}
			catch (ApplicationException exc1)
			{
				Utils.LoggerWrap.Error(exc1.Message, exc1.StackTrace);
			}
			catch (Exception exc)
			{
				Utils.LoggerWrap.Warning(exc.Message, exc.StackTrace);
			}
			finally
			{
				if (wfProgress != null)
				{
					// Close and Dispose have separate try blocks so that a failing Close still
					// lets Dispose run.
					try
					{
						wfProgress.Close();
					}
					catch (Exception exc2)
					{
						Utils.LoggerWrap.Error(exc2.Message, exc2.StackTrace);
					}
					try
					{
						wfProgress.Dispose();
					}
					catch (Exception exc3)
					{
						Utils.LoggerWrap.Error(exc3.Message, exc3.StackTrace);
					}
				}
			}

			return result;
		}

		/// <summary>
		/// Callback for FrmNonePrintRangePage: rebuilds the document with the chosen page settings
		/// and reduction, and opens the preview viewer only when isPreview is true.
		/// </summary>
		private SectionDocument ReportPrintRequest(System.Drawing.Printing.PageSettings pageSettings, bool isPreview, bool isReduce)
		{
			SectionDocument ardoc = PreviewPrint(pageSettings, isReduce, isPreview); 
			if (isPreview) CreatePreviewViewerDocument(ardoc);
			return ardoc;
		}

		/// <summary>
		///  印刷処理
		/// </summary>
		/// <DateTime>作　成　日：2009/09/12</DateTime>
		private void Printout()
		{
			//報表で使用される値でもあります
			_CurrentSettingValues.PrintTestInfo = (GetClassName + "／" + GetGakkiName) + "／" + GetKyokaName;
			// The dialog starts with a document built with no page settings and no reduction;
			// later rebuilds go through ReportPrintRequest. The using block disposes the form when
			// the dialog closes.
			using (var form = new FrmNonePrintRangePage())
			{
				form.QuatetoCache = _quatetoCache;
				
				PrintCustomInfo.PdfSaveName = TitleName;
				form.PrintCustomInfo = PrintCustomInfo;
				form.PreviewCloseMode = false;
				form.ARDocument = PreviewPrint(null, false, false);
				form.ReportPrintRequest += ReportPrintRequest;
				form.MyPrintDialog = this._PrintDialog;
				form.ShowDialog(this);
			}	
		}

		/// <summary>
		/// Ｓ－Ｐ表上に生徒のプロット線を描画する
		/// </summary>
		/// <param name="grid">描画対象のグリッド</param>
		/// <param name="rowIndex">処理対象の生徒の行番号</param>
		/// <param name="cols">得点列の列番号リスト</param>
		/// <DateTime>作　成　日：2012/01/12</DateTime>
		private void SetPlotLineOfStudent(UltraGrid grid, int rowIndex, List<int> cols)
		{
			// SEITOSU is used as a 1-based position in cols, and rowIndex indexes
			// _studentScoreData directly, so the grid rows must keep that list's order.
			bool endOfRow = grid.Rows.Count <= (rowIndex + 1);
			try
			{
				// For the last row only the cell at its own count is tinted; for example, a count
				// of 3 tints cols[2].
				if (endOfRow)
				{
					var curNo = _studentScoreData[rowIndex].SEITOSU;
					if (curNo.HasValue)
					{
						var curIndex = cols[curNo.Value - 1];
						grid.Rows[rowIndex].Cells[curIndex].Appearance.BackColor = Color.LightPink;
					}
				}
				else
				{
					var afterNo = _studentScoreData[rowIndex + 1].SEITOSU;
					var curNo = _studentScoreData[rowIndex].SEITOSU;
					if (afterNo.HasValue && curNo.HasValue)
					{
						// When the next row's count is lower, the line steps left across this row:
						// a current count of 5 with a next count of 3 tints cols[3] and cols[4].
						// Otherwise only the cell at the next row's count is tinted, so a next
						// count of 5 tints cols[4].
						if (afterNo < curNo)
						{
							for (int i = afterNo.Value + 1; i <= curNo.Value; i++)
							{
								var curCol = cols[i - 1];
								grid.Rows[rowIndex].Cells[curCol].Appearance.BackColor = Color.LightPink;
							}
						}
						else
						{
							var curIndex = cols[afterNo.Value - 1];
							grid.Rows[rowIndex].Cells[curIndex].Appearance.BackColor = Color.LightPink;
						}
					}
				}
			}
			catch (Exception exc)
			{
				// Any error, such as a count of 0 or one larger than cols, is logged as a warning
				// and leaves this row's remaining cells untinted.
				Utils.LoggerWrap.Warning(exc.Message, exc.StackTrace);
			}
		}

		/// <summary>
		/// Ｓ－Ｐ表上に問題のプロット線を描画する
		/// </summary>
		/// <param name="grid">描画対象のグリッド</param>
		/// <param name="colIndex">処理対象の問題の番号</param>
		/// <param name="cols">得点列の列番号リスト</param>
		/// <DateTime>作　成　日：2012/01/12</DateTime>
		private void SetPlotLineOfProblem(UltraGrid grid, int colIndex, List<int> cols)
		{
			// isFirst is true only for problem 0. SEITOSYASU is used as a 0-based row index in
			// that problem's column, and rows at or beyond the grid's row count are skipped.
			bool isFirst = 0 > (colIndex - 1);
			int countRows = grid.Rows.Count;
			try
			{
				if (isFirst)
				{
					int? curNo = _problemScoreData[colIndex].SEITOSYASU;
					if (curNo.HasValue)
					{
						var curCount = curNo.Value;
						if (countRows > curCount)
						{
							grid.Rows[curCount].Cells[cols[colIndex]].Appearance.BackColor = Color.LightBlue;
						}
					}
				}
				else
				{
					int? afterNo = _problemScoreData[colIndex].SEITOSYASU;
					int? curNo = _problemScoreData[colIndex - 1].SEITOSYASU;
					if (afterNo.HasValue && curNo.HasValue)
					{
						// When this problem's count is below the previous one, the line runs down
						// the column: a previous count of 8 with this count at 5 tints rows 5, 6
						// and 7. Otherwise only row afterNo is tinted.
						if (afterNo < curNo)
						{
							for (int i = afterNo.Value; i <= (curNo.Value - 1); i++)
							{
								if (countRows > i)
								{
									grid.Rows[i].Cells[cols[colIndex]].Appearance.BackColor = Color.LightBlue;
								}
							}
						}
						else
						{
							if (countRows > afterNo)
							{
								grid.Rows[afterNo.Value].Cells[cols[colIndex]].Appearance.BackColor = Color.LightBlue;
							}
						}
					}
				}
			}
			catch (Exception exc)
			{
				// Errors such as a problem index beyond cols are logged as a warning, and this
				// problem's column is left as it was.
				Utils.LoggerWrap.Warning(exc.Message, exc.StackTrace);
			}
		}

		/// <summary>
		/// リソースを使用しているすべてのものをクリーンアップします。
		/// </summary>
		/// <param name="disposing">マネージ リソースを破棄する場合は true を指定し、その他の場合は false を指定します。</param>
		/// <DateTime>作　成　日：2009/09/12</DateTime>
		protected override void Dispose(bool disposing)
		{
			// Disposes the designer container, then lets the base class run its own disposal.
			if (disposing && (components != null))
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}
				
		/// <summary> 
		/// デザイナ サポートに必要なメソッドです。このメソッドの内容を 
		/// コード エディタで変更しないでください。
		/// </summary>
		/// <DateTime>作　成　日：2009/09/12</DateTime>
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
		}
	}
}
