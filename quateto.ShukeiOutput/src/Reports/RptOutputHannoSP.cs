/*
 * Builds a score report whose columns are laid out at run time. MakeHeaderDetailObject clones
 * hidden designer text boxes into the page header, detail and report footer. The result is a fixed
 * block of per-student statistics followed by one column per entry of the problem list. The SP
 * flag and both data lists are kept in fields because detail_Format reads them each time a detail
 * record is formatted. Each format shades alternate rows, passes the detail controls through
 * SetTextABC and, for the SP layout, calls DrawSPLine to draw thick blue and red borders from
 * per-problem and per-student correct counts. MakeHeaderDetailObject has to run before the report
 * is run, since the designer layout only supplies the hidden templates.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;

using GrapeCity.ActiveReports;
using GrapeCity.ActiveReports.SectionReportModel;

using quateto.Common.Logics;
using zaltaZo.Base.Extensions;
using zaltaZo.Common.Misc;
using zaltaZo.Data;
using zaltaZo.Data.Entities;

namespace quateto.ShukeiOutput.Reports
{
	/// <summary>
	/// RptOutputHannoSP の概要の説明です。
	/// </summary>
	public class RptOutputHannoSP : SectionReport
	{
		//Format Local Const
		private const float SYUSSEKI_BANGO_WIDTH = 0.3F;
		/// <summary>
		/// All widths and heights are in inches, the layout unit of the section report. For
		/// example, the 通番 header spans SYUSSEKI_BANGO_WIDTH + JIDO_NAME_WIDTH = 0.3 + 1.2 = 1.5
		/// in.
		/// </summary>
		private const float JIDO_NAME_WIDTH = 1.2F;
		/// <summary>
		/// Width of each statistic column (得点, 正答数, 正答率, 誤答数 and, in SP mode, 注意係数). It is also the
		/// extra margin added to PrintWidth at the end of the layout.
		/// </summary>
		private const float BASE_WIDTH = 0.35F;
		/// <summary>
		/// Width of each per-problem column, one per entry of the problem list.
		/// </summary>
		private const float SETUMON_WIDTH = 0.3F;
		private const float KYOKA_WIDTH = 0.4F;
		private const float HEAD_DEF_HIGHT = 0.19685F; //5 mm
		private const float KANTEN_WIDTH = 1.2F;
		private const float GAKKI_WIDTH = 1.2F;
		private const float ROW_HEIGHT = 1.7F;
		private const float KANTEN_COUNT = 6F;
		private const float KANTEN_DEF = 3F;

		/// <summary>
		/// Number of detail records formatted so far, counted from 1. Odd values are shaded, and
		/// m_Row - 1 is used as the student index in DrawSPLine.
		/// </summary>
		private int m_Row;

		public bool IsReduce { get; set; }
		public string TitleName { get; set; }

		private FormCommonLogic FormCommonLogic = new FormCommonLogic();

		private ReportBaseLogic ReportBaseLogic = new ReportBaseLogic(zaltaZo.Data.Enums.BLCLSID.ReportBaseLogic);
		/// <summary>
		/// These three fields are set by MakeHeaderDetailObject and read later from detail_Format
		/// and DrawSPLine during report generation.
		/// </summary>
		private bool _isSP;
		private List<OutputHannoSPData> _problemScoreData;
		private List<OutputHannoSPData> _studentScoreData;

		public RptOutputHannoSP()
			: base()
		{
			//
			// デザイン サポートに必要です。
			//
			InitializeComponent();
		}

		/// <summary>
		/// Lays out every dynamic cell, moving left to right with a running cellLeft. Header cells
		/// are stacked within a four-unit page header, and detail cells sit at Top 0 with a
		/// DataField named after the column. Footer cells fill four rows: average, 正答者数, 通過率 and
		/// 誤答者数. The fixed label and statistic columns come first, then one column per problem.
		/// Finally, section heights, PrintWidth and the title width are set from where cellLeft
		/// ended.
		/// </summary>
		public void MakeHeaderDetailObject(List<OutputHannoSPData> problemScoreData, List<OutputHannoSPData> studentScoreData, OutputHannoSPData heikinData, CurrentSettingValues setting, AppCache hanamaruCache, bool isSP)
		{
			_isSP = isSP;
			_problemScoreData = problemScoreData;
			_studentScoreData = studentScoreData;

			// Only the SP layout replaces the designer title. Otherwise the designer's default
			// title text is kept and the bracketed names below are appended to it.
			if (isSP)
			{
				// SP表
				TITLE.Text = "Ｓ　Ｐ　表";
			}
			TITLE.Text += "　【" + hanamaruCache.LeftNaviInfo.GAKKI_NAME + "　" + hanamaruCache.LeftNaviInfo.KYOKA_NAME + "　" + hanamaruCache.LeftNaviInfo.TANGEN_NAME + "】";

			const float KolumnOffset = 0.01f;
			// Every row of cells restarts from BASE_POS.Left, so moving this hidden marker to 0.01
			// shifts the whole grid to that edge.
			BASE_POS.Left = KolumnOffset;
			TITLE.Left = KolumnOffset;

			//--- ヘッダ１部品準備 ---------------------------------
			TextBox ctlTextBox = null;
			// Name is left out of the copy so each clone can take its own name. Later lookups
			// match on these names: DrawSPLine uses the TOKUTEN_ prefix and SetTextABC uses a
			// field prefix.
			string[] ignoreProperties = { "Name" };
			var colTitle = new List<AddGridColumnSetting>();

			var headDetailCellTop = BASE_HEAD_BOX.Top;
			var cellLeft = BASE_POS.Left;

			//通番 (1)
			const string HEAD_DAISETUMON_STR = "通番";
			ctlTextBox = new TextBox();
			// Each header cell is a copy of the hidden BASE_HEAD_BOX, and each detail cell is a
			// copy of BASE_CELL_BOX. Their style, font and borders come from those templates.
			ctlTextBox.CopyFromObject(BASE_HEAD_BOX, ignoreProperties);
			ctlTextBox.Border.CopyFromObject(BASE_HEAD_BOX.Border, ignoreProperties);
			ctlTextBox.Name = "HEAD_DAISETUMON";
			ctlTextBox.Text = HEAD_DAISETUMON_STR;
			ctlTextBox.Top = headDetailCellTop;
			ctlTextBox.Left = cellLeft;
			ctlTextBox.Width = SYUSSEKI_BANGO_WIDTH + JIDO_NAME_WIDTH;
			ctlTextBox.Height = HEAD_DEF_HIGHT * 2;
			// The templates are hidden in the designer, so every clone must be made visible
			// explicitly.
			ctlTextBox.Visible = true;
			this.pageHeader.Controls.Add(ctlTextBox);
			// 通番 fills the top two units, and 番号 and 名前／配点 sit in the lower two units under it.
			headDetailCellTop += HEAD_DEF_HIGHT * 2;

			//番号 項目 (1)
			ctlTextBox = new TextBox();
			ctlTextBox.CopyFromObject(BASE_HEAD_BOX, ignoreProperties);
			ctlTextBox.Border.CopyFromObject(BASE_HEAD_BOX.Border, ignoreProperties);
			ctlTextBox.Name = "HEAD_SYUSSEKI_BANGO";
			ctlTextBox.Text = "番号";
			ctlTextBox.Top = headDetailCellTop;
			ctlTextBox.Left = cellLeft;
			ctlTextBox.Width = SYUSSEKI_BANGO_WIDTH;
			ctlTextBox.Height = HEAD_DEF_HIGHT * 2;
			ctlTextBox.Visible = true;
			this.pageHeader.Controls.Add(ctlTextBox);

			//番号 明細 (1)
			ctlTextBox = new TextBox();
			ctlTextBox.CopyFromObject(BASE_CELL_BOX, ignoreProperties);
			ctlTextBox.Border.CopyFromObject(BASE_CELL_BOX.Border, ignoreProperties);
			ctlTextBox.Name = "SYUSSEKI_BANGO";
			// Detail cells are filled per record through DataField, so the data source must expose
			// a field with this exact name.
			ctlTextBox.DataField = "SYUSSEKI_BANGO";
			ctlTextBox.Top = 0;
			ctlTextBox.Left = cellLeft;
			ctlTextBox.Width = SYUSSEKI_BANGO_WIDTH;
			ctlTextBox.Height = HEAD_DEF_HIGHT;
			ctlTextBox.Visible = true;
			this.detail.Controls.Add(ctlTextBox);
			// cellLeft now stands at 0.01 + 0.3 = 0.31 for the name column.
			cellLeft += SYUSSEKI_BANGO_WIDTH;

			//児童名 項目 (2)
			ctlTextBox = new TextBox();
			ctlTextBox.CopyFromObject(BASE_HEAD_BOX, ignoreProperties);
			ctlTextBox.Border.CopyFromObject(BASE_HEAD_BOX.Border, ignoreProperties);
			ctlTextBox.Name = "HEAD_JIDO_NAME";
			ctlTextBox.Text = "名前／配点";
			ctlTextBox.Top = headDetailCellTop;
			ctlTextBox.Left = cellLeft;
			ctlTextBox.Width = JIDO_NAME_WIDTH;
			ctlTextBox.Height = HEAD_DEF_HIGHT * 2;
			ctlTextBox.Visible = true;
			this.pageHeader.Controls.Add(ctlTextBox);

			//児童名 明細 (2)
			ctlTextBox = new TextBox();
			ctlTextBox.CopyFromObject(BASE_CELL_BOX, ignoreProperties);
			ctlTextBox.Border.CopyFromObject(BASE_CELL_BOX.Border, ignoreProperties);
			ctlTextBox.Name = "JIDO_NAME";
			ctlTextBox.DataField = "JIDO_NAME";
			ctlTextBox.Alignment = GrapeCity.ActiveReports.Document.Section.TextAlignment.Left;
			ctlTextBox.Top = 0;
			ctlTextBox.Left = cellLeft;
			ctlTextBox.Width = JIDO_NAME_WIDTH;
			ctlTextBox.Height = HEAD_DEF_HIGHT;
			ctlTextBox.Visible = true;
			this.detail.Controls.Add(ctlTextBox);
			cellLeft += JIDO_NAME_WIDTH;


			//得点 項目 (3)
			headDetailCellTop = BASE_HEAD_BOX.Top;
			ctlTextBox = new TextBox();
			ctlTextBox.CopyFromObject(BASE_HEAD_BOX, ignoreProperties);
			ctlTextBox.Border.CopyFromObject(BASE_HEAD_BOX.Border, ignoreProperties);
			ctlTextBox.Name = "HEAD_TOKUTEN";
			ctlTextBox.Text = "得点";
			// Vertical text with padding lets a long label fit the narrow 0.35 in column.
			ctlTextBox.VerticalText = true;
			ctlTextBox.Padding = new PaddingEx(4);
			ctlTextBox.Top = headDetailCellTop;
			ctlTextBox.Left = cellLeft;
			ctlTextBox.Width = BASE_WIDTH;
			ctlTextBox.Height = HEAD_DEF_HIGHT * 4;
			ctlTextBox.Visible = true;
			this.pageHeader.Controls.Add(ctlTextBox);

			//得点 (3)
			ctlTextBox = new TextBox();
			ctlTextBox.CopyFromObject(BASE_CELL_BOX, ignoreProperties);
			ctlTextBox.Border.CopyFromObject(BASE_CELL_BOX.Border, ignoreProperties);
			ctlTextBox.Name = "TOKUTEN";
			ctlTextBox.DataField = "TOKUTEN";
			ctlTextBox.Top = 0;
			ctlTextBox.Left = cellLeft;
			ctlTextBox.Width = BASE_WIDTH;
			ctlTextBox.Height = HEAD_DEF_HIGHT;
			ctlTextBox.Visible = true;
			this.detail.Controls.Add(ctlTextBox);
			cellLeft += BASE_WIDTH;


			//正答数 見出し (3)
			ctlTextBox = new TextBox();
			ctlTextBox.CopyFromObject(BASE_HEAD_BOX, ignoreProperties);
			ctlTextBox.Border.CopyFromObject(BASE_HEAD_BOX.Border, ignoreProperties);
			ctlTextBox.Name = "HEAD_SEITOSU";
			ctlTextBox.Text = "正答数";
			ctlTextBox.VerticalText = true;
			ctlTextBox.Padding = new PaddingEx(4);
			ctlTextBox.Top = headDetailCellTop;
			ctlTextBox.Left = cellLeft;
			ctlTextBox.Width = BASE_WIDTH;
			ctlTextBox.Height = HEAD_DEF_HIGHT * 4;
			ctlTextBox.Visible = true;
			this.pageHeader.Controls.Add(ctlTextBox);

			//正答数 (3)
			ctlTextBox = new TextBox();
			ctlTextBox.CopyFromObject(BASE_CELL_BOX, ignoreProperties);
			ctlTextBox.Border.CopyFromObject(BASE_CELL_BOX.Border, ignoreProperties);
			ctlTextBox.Name = "SEITOSU";
			ctlTextBox.DataField = "SEITOSU";
			ctlTextBox.Top = 0;
			ctlTextBox.Left = cellLeft;
			ctlTextBox.Width = BASE_WIDTH;
			ctlTextBox.Height = HEAD_DEF_HIGHT;
			ctlTextBox.Visible = true;
			this.detail.Controls.Add(ctlTextBox);
			cellLeft += BASE_WIDTH;


			//正答率 見出し (3)
			ctlTextBox = new TextBox();
			ctlTextBox.CopyFromObject(BASE_HEAD_BOX, ignoreProperties);
			ctlTextBox.Border.CopyFromObject(BASE_HEAD_BOX.Border, ignoreProperties);
			ctlTextBox.Name = "HEAD_SEITORITU";
			ctlTextBox.Text = "正答率";
			ctlTextBox.VerticalText = true;
			ctlTextBox.Padding = new PaddingEx(4);
			ctlTextBox.Top = headDetailCellTop;
			ctlTextBox.Left = cellLeft;
			ctlTextBox.Width = BASE_WIDTH;
			ctlTextBox.Height = HEAD_DEF_HIGHT * 4;
			ctlTextBox.Visible = true;
			this.pageHeader.Controls.Add(ctlTextBox);

			//正答率 (3)
			ctlTextBox = new TextBox();
			ctlTextBox.CopyFromObject(BASE_CELL_BOX, ignoreProperties);
			ctlTextBox.Border.CopyFromObject(BASE_CELL_BOX.Border, ignoreProperties);
			ctlTextBox.Name = "SEITORITU";
			ctlTextBox.DataField = "SEITORITU";
			ctlTextBox.Top = 0;
			ctlTextBox.Left = cellLeft;
			ctlTextBox.Width = BASE_WIDTH;
			ctlTextBox.Height = HEAD_DEF_HIGHT;
			ctlTextBox.Visible = true;
			this.detail.Controls.Add(ctlTextBox);
			cellLeft += BASE_WIDTH;


			//誤答数 見出し (3)
			ctlTextBox = new TextBox();
			ctlTextBox.CopyFromObject(BASE_HEAD_BOX, ignoreProperties);
			ctlTextBox.Border.CopyFromObject(BASE_HEAD_BOX.Border, ignoreProperties);
			ctlTextBox.Name = "HEAD_GOTOSU";
			ctlTextBox.Text = "誤答数";
			ctlTextBox.VerticalText = true;
			ctlTextBox.Padding = new PaddingEx(4);
			ctlTextBox.Top = headDetailCellTop;
			ctlTextBox.Left = cellLeft;
			ctlTextBox.Width = BASE_WIDTH;
			ctlTextBox.Height = HEAD_DEF_HIGHT * 4;
			ctlTextBox.Visible = true;
			// In the non-SP layout 誤答数 is the last statistic column, so its thick right edge
			// separates the statistics from the problem columns. In SP mode that edge moves to
			// 注意係数.
			if (!isSP)
			{
				ctlTextBox.Border.RightStyle = BorderLineStyle.ThickSolid;
			}
			this.pageHeader.Controls.Add(ctlTextBox);

			//誤答数 (3)
			ctlTextBox = new TextBox();
			ctlTextBox.CopyFromObject(BASE_CELL_BOX, ignoreProperties);
			ctlTextBox.Border.CopyFromObject(BASE_CELL_BOX.Border, ignoreProperties);
			ctlTextBox.Name = "GOTOSU";
			ctlTextBox.DataField = "GOTOSU";
			ctlTextBox.Top = 0;
			ctlTextBox.Left = cellLeft;
			ctlTextBox.Width = BASE_WIDTH;
			ctlTextBox.Height = HEAD_DEF_HIGHT;
			ctlTextBox.Visible = true;
			if (!isSP)
			{
				ctlTextBox.Border.RightStyle = BorderLineStyle.ThickSolid;
			}
			this.detail.Controls.Add(ctlTextBox);

			// cellLeft was not advanced after 誤答数, so it only moves on when a 注意係数 column follows.
			// Left edges are 得点 1.51, 正答数 1.86, 正答率 2.21, 誤答数 2.56 and 注意係数 2.91.
			if (isSP)
			{
				cellLeft += BASE_WIDTH;

				//注意係数 見出し (3)
				ctlTextBox = new TextBox();
				ctlTextBox.CopyFromObject(BASE_HEAD_BOX, ignoreProperties);
				ctlTextBox.Border.CopyFromObject(BASE_HEAD_BOX.Border, ignoreProperties);
				ctlTextBox.Name = "HEAD_TYUUI";
				ctlTextBox.Text = "注意係数";
				ctlTextBox.VerticalText = true;
				ctlTextBox.Padding = new PaddingEx(4);
				ctlTextBox.Top = headDetailCellTop;
				ctlTextBox.Left = cellLeft;
				ctlTextBox.Width = BASE_WIDTH;
				ctlTextBox.Height = HEAD_DEF_HIGHT * 4;
				ctlTextBox.Visible = true;
				ctlTextBox.Border.RightStyle = BorderLineStyle.ThickSolid;
				this.pageHeader.Controls.Add(ctlTextBox);

				//注意係数 (3)
				ctlTextBox = new TextBox();
				ctlTextBox.CopyFromObject(BASE_CELL_BOX, ignoreProperties);
				ctlTextBox.Border.CopyFromObject(BASE_CELL_BOX.Border, ignoreProperties);
				ctlTextBox.Name = "TYUUI";
				ctlTextBox.DataField = "TYUUI";
				ctlTextBox.Top = 0;
				ctlTextBox.Left = cellLeft;
				ctlTextBox.Width = BASE_WIDTH;
				ctlTextBox.Height = HEAD_DEF_HIGHT;
				ctlTextBox.Visible = true;
				ctlTextBox.Border.RightStyle = BorderLineStyle.ThickSolid;
				this.detail.Controls.Add(ctlTextBox);
			}

			// The footer starts with a 1.5 in wide label column of four rows at the left edge,
			// mirroring the 通番 header width.
			var footerCellTop = 0F;
			cellLeft = BASE_POS.Left;
			//---平均点---
			//見出し
			ctlTextBox = new TextBox();
			ctlTextBox.CopyFromObject(BASE_HEAD_BOX, ignoreProperties);
			ctlTextBox.Border.CopyFromObject(BASE_HEAD_BOX.Border, ignoreProperties);
			ctlTextBox.Name = "FOOTER_HEIKIN";
			ctlTextBox.Text = "平均点";
			ctlTextBox.Top = footerCellTop;
			ctlTextBox.Left = cellLeft;
			ctlTextBox.Width = SYUSSEKI_BANGO_WIDTH + JIDO_NAME_WIDTH;
			ctlTextBox.Height = HEAD_DEF_HIGHT;
			ctlTextBox.Visible = true;
			this.reportFooter.Controls.Add(ctlTextBox);
			footerCellTop += HEAD_DEF_HIGHT;

			//---正答者数---
			//見出し
			ctlTextBox = new TextBox();
			ctlTextBox.CopyFromObject(BASE_HEAD_BOX, ignoreProperties);
			ctlTextBox.Border.CopyFromObject(BASE_HEAD_BOX.Border, ignoreProperties);
			ctlTextBox.Name = "FOOTER_SEITOSYASU";
			ctlTextBox.Text = "正答者数";
			ctlTextBox.Top = footerCellTop;
			ctlTextBox.Left = cellLeft;
			ctlTextBox.Width = SYUSSEKI_BANGO_WIDTH + JIDO_NAME_WIDTH;
			ctlTextBox.Height = HEAD_DEF_HIGHT;
			ctlTextBox.Visible = true;
			this.reportFooter.Controls.Add(ctlTextBox);
			footerCellTop += HEAD_DEF_HIGHT;

			//---通過率---
			//見出し
			ctlTextBox = new TextBox();
			ctlTextBox.CopyFromObject(BASE_HEAD_BOX, ignoreProperties);
			ctlTextBox.Border.CopyFromObject(BASE_HEAD_BOX.Border, ignoreProperties);
			ctlTextBox.Name = "FOOTER_TUKARITU";
			ctlTextBox.Text = "通過率";
			ctlTextBox.Top = footerCellTop;
			ctlTextBox.Left = cellLeft;
			ctlTextBox.Width = SYUSSEKI_BANGO_WIDTH + JIDO_NAME_WIDTH;
			ctlTextBox.Height = HEAD_DEF_HIGHT;
			ctlTextBox.Visible = true;
			this.reportFooter.Controls.Add(ctlTextBox);
			footerCellTop += HEAD_DEF_HIGHT;

			//---誤答者数---
			//見出し
			ctlTextBox = new TextBox();
			ctlTextBox.CopyFromObject(BASE_HEAD_BOX, ignoreProperties);
			ctlTextBox.Border.CopyFromObject(BASE_HEAD_BOX.Border, ignoreProperties);
			ctlTextBox.Name = "FOOTER_GOTOSYASU";
			ctlTextBox.Text = "誤答者数";
			ctlTextBox.Top = footerCellTop;
			ctlTextBox.Left = cellLeft;
			ctlTextBox.Width = SYUSSEKI_BANGO_WIDTH + JIDO_NAME_WIDTH;
			ctlTextBox.Height = HEAD_DEF_HIGHT;
			ctlTextBox.Visible = true;
			this.reportFooter.Controls.Add(ctlTextBox);


			//---平均点---
			cellLeft = BASE_POS.Left + SETUMON_WIDTH + JIDO_NAME_WIDTH;
			footerCellTop = 0F;
			//得点
			ctlTextBox = new TextBox();
			ctlTextBox.CopyFromObject(BASE_HEAD_BOX, ignoreProperties);
			ctlTextBox.Border.CopyFromObject(BASE_HEAD_BOX.Border, ignoreProperties);
			ctlTextBox.BackColor = Color.Transparent;
			ctlTextBox.Name = "HEIKIN_TOKUTEN";
			// The averages come from heikinData and are written as fixed text, not bound to a
			// field, because the footer is printed once per report.
			ctlTextBox.Text = heikinData.TOKUTEN.ToNullOrString();
			ctlTextBox.Top = footerCellTop;
			ctlTextBox.Left = cellLeft;
			ctlTextBox.Width = BASE_WIDTH;
			ctlTextBox.Height = HEAD_DEF_HIGHT;
			ctlTextBox.Visible = true;
			this.reportFooter.Controls.Add(ctlTextBox);
			cellLeft += BASE_WIDTH;

			//正答数
			ctlTextBox = new TextBox();
			ctlTextBox.CopyFromObject(BASE_HEAD_BOX, ignoreProperties);
			ctlTextBox.Border.CopyFromObject(BASE_HEAD_BOX.Border, ignoreProperties);
			ctlTextBox.BackColor = Color.Transparent;
			ctlTextBox.Name = "HEIKIN_SEITOSU";
			ctlTextBox.Text = heikinData.SEITOSU.ToNullOrString();
			ctlTextBox.Top = footerCellTop;
			ctlTextBox.Left = cellLeft;
			ctlTextBox.Width = BASE_WIDTH;
			ctlTextBox.Height = HEAD_DEF_HIGHT;
			ctlTextBox.Visible = true;
			this.reportFooter.Controls.Add(ctlTextBox);
			cellLeft += BASE_WIDTH;

			//正答率
			ctlTextBox = new TextBox();
			ctlTextBox.CopyFromObject(BASE_HEAD_BOX, ignoreProperties);
			ctlTextBox.Border.CopyFromObject(BASE_HEAD_BOX.Border, ignoreProperties);
			ctlTextBox.BackColor = Color.Transparent;
			ctlTextBox.Name = "HEIKIN_SEITORITU";
			ctlTextBox.Text = heikinData.SEITORITU.ToNullOrString();
			ctlTextBox.Top = footerCellTop;
			ctlTextBox.Left = cellLeft;
			ctlTextBox.Width = BASE_WIDTH;
			ctlTextBox.Height = HEAD_DEF_HIGHT;
			ctlTextBox.Visible = true;
			this.reportFooter.Controls.Add(ctlTextBox);
			cellLeft += BASE_WIDTH;

			//誤答数
			ctlTextBox = new TextBox();
			ctlTextBox.CopyFromObject(BASE_HEAD_BOX, ignoreProperties);
			ctlTextBox.Border.CopyFromObject(BASE_HEAD_BOX.Border, ignoreProperties);
			ctlTextBox.BackColor = Color.Transparent;
			ctlTextBox.Name = "HEIKIN_GOTOSU";
			ctlTextBox.Text = heikinData.GOTOSU.ToNullOrString();
			ctlTextBox.Top = footerCellTop;
			ctlTextBox.Left = cellLeft;
			ctlTextBox.Width = BASE_WIDTH;
			ctlTextBox.Height = HEAD_DEF_HIGHT;
			ctlTextBox.Visible = true;
			this.reportFooter.Controls.Add(ctlTextBox);

			if (isSP)
			{
				cellLeft += BASE_WIDTH;

				//注意係数
				ctlTextBox = new TextBox();
				ctlTextBox.CopyFromObject(BASE_HEAD_BOX, ignoreProperties);
				ctlTextBox.Border.CopyFromObject(BASE_HEAD_BOX.Border, ignoreProperties);
				ctlTextBox.BackColor = Color.Transparent;
				ctlTextBox.Name = "HEIKIN_TYUUI";
				ctlTextBox.Text = heikinData.TYUUI.ToNullOrString();
				ctlTextBox.Top = footerCellTop;
				ctlTextBox.Left = cellLeft;
				ctlTextBox.Width = BASE_WIDTH;
				ctlTextBox.Height = HEAD_DEF_HIGHT;
				ctlTextBox.Visible = true;
				this.reportFooter.Controls.Add(ctlTextBox);
			}


			//---ダミーセル---
			var ROW = isSP ? 5 : 4;

			// After the loop cellLeft is 1.51 + ROW × 0.35: 2.91 without SP and 3.26 with SP. That
			// is exactly the right edge of the last statistic header, where the problem columns
			// begin.
			cellLeft = BASE_POS.Left + SETUMON_WIDTH + JIDO_NAME_WIDTH;
			for (var y = 1; y <= ROW; y++)
			{
				footerCellTop = HEAD_DEF_HIGHT;
				for (var x = 1; x <= 3; x++)
				{
					ctlTextBox = new TextBox();
					ctlTextBox.CopyFromObject(BASE_HEAD_BOX, ignoreProperties);
					ctlTextBox.Border.CopyFromObject(BASE_HEAD_BOX.Border, ignoreProperties);
					ctlTextBox.Name = "FOOTER_DUMMEY_" + y.ToString() + "_" + x.ToString();
					ctlTextBox.Text = "";
					ctlTextBox.Top = footerCellTop;
					ctlTextBox.Left = cellLeft;
					ctlTextBox.Width = BASE_WIDTH;
					ctlTextBox.Height = HEAD_DEF_HIGHT;
					ctlTextBox.Visible = true;
					this.reportFooter.Controls.Add(ctlTextBox);
					footerCellTop += HEAD_DEF_HIGHT;
				}
				cellLeft += BASE_WIDTH;
			}

			// One column is added per problem, in list order. DrawSPLine later relies on this
			// order to match TOKUTEN_ cells with _problemScoreData indexes.
			foreach (var data in _problemScoreData.ToList())
			{
				headDetailCellTop = BASE_HEAD_BOX.Top;
				var isUra = data.IS_URA;
				// SETUMON_CD becomes the header text and the suffix of every control name and
				// DataField in this column. Each code therefore maps to one set of names and one
				// detail field, TOKUTEN_ plus the code.
				var node = data.SETUMON_CD.ToString();

				//系列（大設問） (2)
				ctlTextBox = new TextBox();
				ctlTextBox.CopyFromObject(BASE_HEAD_BOX, ignoreProperties);
				ctlTextBox.Border.CopyFromObject(BASE_HEAD_BOX.Border, ignoreProperties);
				ctlTextBox.Name = "HEAD_DAISETUMON_" + node;
				ctlTextBox.Text = node;
				ctlTextBox.Top = headDetailCellTop;
				ctlTextBox.Left = cellLeft;
				ctlTextBox.Width = SETUMON_WIDTH;
				ctlTextBox.Height = HEAD_DEF_HIGHT * 2;
				ctlTextBox.Visible = true;
				this.pageHeader.Controls.Add(ctlTextBox);
				// The code fills the top half of the header, and the 配点 cell fills the lower half
				// below it.
				headDetailCellTop += HEAD_DEF_HIGHT * 2;

				//配点 (2)
				ctlTextBox = new TextBox();
				ctlTextBox.CopyFromObject(BASE_HEAD_BOX, ignoreProperties);
				ctlTextBox.Border.CopyFromObject(BASE_HEAD_BOX.Border, ignoreProperties);
				ctlTextBox.Name = "HEAD_HAITEN_" + node;
				ctlTextBox.Text = data.HAITEN.ToNullOrString();
				ctlTextBox.Top = headDetailCellTop;
				ctlTextBox.Left = cellLeft;
				ctlTextBox.Width = SETUMON_WIDTH;
				ctlTextBox.Height = HEAD_DEF_HIGHT * 2;
				ctlTextBox.Visible = true;
				this.pageHeader.Controls.Add(ctlTextBox);

				//得点 明細 (2)
				ctlTextBox = new TextBox();
				ctlTextBox.CopyFromObject(BASE_CELL_BOX, ignoreProperties);
				ctlTextBox.Border.CopyFromObject(BASE_CELL_BOX.Border, ignoreProperties);
				ctlTextBox.Name = "TOKUTEN_" + node;
				ctlTextBox.DataField = "TOKUTEN_" + node;
				ctlTextBox.Top = 0;
				ctlTextBox.Left = cellLeft;
				ctlTextBox.Width = SETUMON_WIDTH;
				ctlTextBox.Height = HEAD_DEF_HIGHT;
				ctlTextBox.Visible = true;
				this.detail.Controls.Add(ctlTextBox);

				//平均点
				footerCellTop = 0;
				ctlTextBox = new TextBox();
				ctlTextBox.CopyFromObject(BASE_HEAD_BOX, ignoreProperties);
				ctlTextBox.Border.CopyFromObject(BASE_HEAD_BOX.Border, ignoreProperties);
				// A problem has no value in the average row, so this cell is left empty and shaded
				// gray.
				ctlTextBox.BackColor = Color.LightGray;
				ctlTextBox.Name = "FOOTER_HEIKIN_" + node;
				ctlTextBox.Text = "";
				ctlTextBox.Top = footerCellTop;
				ctlTextBox.Left = cellLeft;
				ctlTextBox.Width = SETUMON_WIDTH;
				ctlTextBox.Height = HEAD_DEF_HIGHT;
				ctlTextBox.Visible = true;
				this.reportFooter.Controls.Add(ctlTextBox);
				footerCellTop += HEAD_DEF_HIGHT;

				//正答者数
				ctlTextBox = new TextBox();
				ctlTextBox.CopyFromObject(BASE_HEAD_BOX, ignoreProperties);
				ctlTextBox.Border.CopyFromObject(BASE_HEAD_BOX.Border, ignoreProperties);
				ctlTextBox.BackColor = Color.Transparent;
				ctlTextBox.Name = "FOOTER_SEITOUSYASU_" + node;
				ctlTextBox.Text = data.SEITOSYASU.ToNullOrString();
				ctlTextBox.Top = footerCellTop;
				ctlTextBox.Left = cellLeft;
				ctlTextBox.Width = SETUMON_WIDTH;
				ctlTextBox.Height = HEAD_DEF_HIGHT;
				ctlTextBox.Visible = true;
				this.reportFooter.Controls.Add(ctlTextBox);
				footerCellTop += HEAD_DEF_HIGHT;

				//通過率
				ctlTextBox = new TextBox();
				ctlTextBox.CopyFromObject(BASE_HEAD_BOX, ignoreProperties);
				ctlTextBox.Border.CopyFromObject(BASE_HEAD_BOX.Border, ignoreProperties);
				ctlTextBox.BackColor = Color.Transparent;
				ctlTextBox.Name = "FOOTER_TUKARITU_" + node;
				ctlTextBox.Text = (data.TUKARITU).ToNullOrString();
				ctlTextBox.Top = footerCellTop;
				ctlTextBox.Left = cellLeft;
				ctlTextBox.Width = SETUMON_WIDTH;
				ctlTextBox.Height = HEAD_DEF_HIGHT;
				ctlTextBox.Visible = true;
				this.reportFooter.Controls.Add(ctlTextBox);
				footerCellTop += HEAD_DEF_HIGHT;

				//誤答者数
				ctlTextBox = new TextBox();
				ctlTextBox.CopyFromObject(BASE_HEAD_BOX, ignoreProperties);
				ctlTextBox.Border.CopyFromObject(BASE_HEAD_BOX.Border, ignoreProperties);
				ctlTextBox.BackColor = Color.Transparent;
				ctlTextBox.Name = "FOOTER_GOTOSYASU_" + node;
				ctlTextBox.Text = data.GOTOSYASU.ToNullOrString();
				ctlTextBox.Top = footerCellTop;
				ctlTextBox.Left = cellLeft;
				ctlTextBox.Width = SETUMON_WIDTH;
				ctlTextBox.Height = HEAD_DEF_HIGHT;
				ctlTextBox.Visible = true;
				this.reportFooter.Controls.Add(ctlTextBox);

				// Each problem adds 0.3 in. For example, ten problems in the non-SP layout leave
				// cellLeft at 2.91 + 3.0 = 5.91.
				cellLeft += SETUMON_WIDTH;
			}


			// Heights are fixed to match the stacked cells: a four-unit page header and footer,
			// and a one-unit detail row.
			pageHeader.Height = HEAD_DEF_HIGHT * 4;
			detail.Height = HEAD_DEF_HIGHT;
			reportFooter.Height = HEAD_DEF_HIGHT * 4;

			// Continuing the example, PrintWidth becomes 5.91 + 0.35 = 6.26 in, and the title is
			// stretched to 5.91 in.
			PrintWidth = cellLeft + BASE_WIDTH;

			TITLE.Width = cellLeft;

		}

		/// <summary>
		/// Runs for each detail record. The same detail controls are formatted again for every
		/// record, so background and borders must be set explicitly each time.
		/// </summary>
		private void detail_Format(object sender, EventArgs e)
		{
			m_Row++;

			var cl = Color.White;
			// The first record (m_Row 1) gets the light gray shade, the second white, and so on.
			if (m_Row % 2 == 0)
			{
				cl = Color.White;
			}
			else
			{
				cl = Color.FromArgb(239, 239, 239);
			}
			
			// Every text box in the detail row, including the hidden template, gets the row color.
			// Cells whose value starts with NaN are blanked.
			SetTextABC(detail.Controls, "KANITAI_06_", cl);

			if (_isSP)
			{
				// m_Row is counted from 1, while the student list is indexed from 0. Detail
				// records must therefore arrive in the same order and number as _studentScoreData.
				DrawSPLine(m_Row - 1);
			}
		}

		/// <summary>
		/// SP線を引く
		/// </summary>
		/// <param name="row"></param>
		public void DrawSPLine(int row)
		{
			// setumonNum counts the TOKUTEN_ cells met so far and serves as the index into
			// _problemScoreData. This works because those cells were added to the detail section
			// in list order.
			var setumonNum = 0;

			foreach (var ctrl in this.detail.Controls)
			{
				if (ctrl is TextBox)
				{
					// 指定した列のセルを対象とする。
					var ctlTextBox = (TextBox)ctrl;
					// The underscore excludes the fixed TOKUTEN total cell, so only per-problem
					// cells are processed.
					if (ctlTextBox.Name.StartsWith("TOKUTEN_"))
					{
						// SEITOSYASU is the problem's correct-answer count and SEITOSU is the
						// student's. The blue line is drawn per problem and the red line per
						// student.
						var currentValue1 = _problemScoreData[setumonNum].SEITOSYASU;
						var currentValue2 = _studentScoreData[row].SEITOSU;
						// The blue bottom edge sits under the row at index count - 1. For example,
						// if 12 students answered a problem correctly, the line goes under the
						// 12th row (index 11).
						if (row == currentValue1 - 1)
						{
							ctlTextBox.Border.BottomColor = Color.Blue;
							ctlTextBox.Border.BottomStyle = BorderLineStyle.ThickSolid;
						}
						else
						{
							// Border settings carry over from the previous record. A red bottom
							// edge left here is settled later by the red check, which resets it
							// unless it applies again.
							if (ctlTextBox.Border.BottomColor != Color.Red)
							{
								ctlTextBox.Border.BottomStyle = BorderLineStyle.Solid;
								ctlTextBox.Border.BottomColor = Color.Black;
							}
						}

						// The last problem has no neighbor, so its right edge is left for the red
						// check alone.
						if (_problemScoreData.Count > setumonNum + 1)
						{
							var nextWidthValue = _problemScoreData[setumonNum + 1].SEITOSYASU;
							// This vertical blue segment joins two steps. For example, with counts
							// 12 then 8, rows with index 8 to 11 get a thick blue right edge
							// between the two problems.
							if (row > nextWidthValue - 1 && row < currentValue1)
							{
								ctlTextBox.Border.RightColor = Color.Blue;
								ctlTextBox.Border.RightStyle = BorderLineStyle.ThickSolid;
							}
							else
							{
								ctlTextBox.Border.RightStyle = BorderLineStyle.Solid;
								ctlTextBox.Border.RightColor = Color.Black;
							}
						}



						// The red vertical edge goes right of the column whose position equals the
						// student's count. A student with 5 correct gets it on the 5th problem
						// (index 4). It is set after the blue check, so red wins where both apply.
						if (currentValue2 != null && setumonNum + 1 == currentValue2)
						{
							ctlTextBox.Border.RightColor = Color.Red;
							ctlTextBox.Border.RightStyle = BorderLineStyle.ThickSolid;
						}
						else
						{
							// A blue edge set just above is kept. Only a non-blue edge is reset to
							// thin black.
							if (ctlTextBox.Border.RightColor != Color.Blue)
							{
								ctlTextBox.Border.RightStyle = BorderLineStyle.Solid;
								ctlTextBox.Border.RightColor = Color.Black;
							}
						}

						// The red horizontal segment joins this student's step to the next
						// student's. For example, counts 5 then 3 give a red bottom edge on
						// problem indexes 3 and 4. The last student has no next row, so only the
						// reset applies.
						if (_studentScoreData.Count > row + 1)
						{
							var nextValue = _studentScoreData[row + 1].SEITOSU;
							if (nextValue != null && setumonNum > nextValue - 1 && setumonNum < currentValue2)
							{
								ctlTextBox.Border.BottomColor = Color.Red;
								ctlTextBox.Border.BottomStyle = BorderLineStyle.ThickSolid;
							}
							else
							{
								if (ctlTextBox.Border.BottomColor != Color.Blue)
								{
									ctlTextBox.Border.BottomStyle = BorderLineStyle.Solid;
									ctlTextBox.Border.BottomColor = Color.Black;
								}
							}
						}
						else
						{
							if (ctlTextBox.Border.BottomColor != Color.Blue)
							{
								ctlTextBox.Border.BottomColor = Color.Black;
								ctlTextBox.Border.BottomStyle = BorderLineStyle.Solid;
							}
						}

						// This is only reached for TOKUTEN_ cells, so the index stays aligned with
						// the problem list.
						setumonNum++;
					}
				}
			}
		}

		/// <summary>
		/// 背景色を変更する
		/// </summary>
		protected void SetTextBackColor(ControlCollection cts, Color cl)
		{
			// Applies one background color to every text box in the collection, leaving other
			// control types untouched.
			foreach (ARControl item in cts)
			{
				if (item is TextBox)
				{
					var tb = (TextBox)item;
					tb.BackColor = cl;
				}
			}
		}

		/// <summary>
		/// 背景色を変更する
		/// </summary>
		protected void SetTextABC(ControlCollection cts, string fieldName, Color? cl)
		{

			// Applies the optional color to every text box. Boxes whose name starts with fieldName
			// get their numeric value turned into a label, and other boxes are blanked when their
			// value starts with NaN.
			foreach (ARControl item in cts)
			{
				if (item is TextBox)
				{
					var tb = (TextBox)item;
					// A null color leaves each box's current background unchanged.
					if (cl != null)
					{
						tb.BackColor = cl.Value;
					}

					// The try is inside the loop, so a failure on one box is logged and the
					// remaining boxes are still processed.
					try
					{
						if (tb.Name.StartsWith(fieldName))
						{
							// Null and DBNull values are skipped, leaving the companion label as
							// it was.
							if (tb != null && tb.Value != DBNull.Value && !ReferenceEquals(tb.Value, null))
							{
								// The value is rounded half up before indexing the name table,
								// written to the text box named STR_ plus this box's name. For
								// example, 2.5 gives index 3 and 2.4 gives index 2.
								var num = 0F;
								// NaN - not available の場合はブランクのままにしておく
								if (!tb.Value.ToString().StartsWith("NaN") && float.TryParse(tb.Value.ToString(), out num))
								{
									((TextBox)cts["STR_" + tb.Name]).Text = zaltaZo.Data.Constants.Constants.KANITAI_TYPE_NAME[(int)Math.Floor(num + 0.5)];
								}
							}
						}
						else
						{
							//NaN - not available の場合はブランクのままにしておく
							if (tb.Value != null && tb.Value.ToString().StartsWith("NaN"))
							{
								// Only the displayed text is cleared, so a NaN result prints as a
								// blank cell.
								tb.Text = string.Empty;
							}
						}
					}
					catch (Exception ex)
					{
						// Only the message and stack trace are logged as a warning; formatting of
						// the report continues.
						zaltaZo.Common.Utils.LoggerWrap.Warning(ex.Message, ex.StackTrace);
					}
				}
			}
		}


		protected override void Dispose(bool disposing)
		{
			base.Dispose(disposing);
		}



		#region ActiveReports デザイナで生成されたコード

		/// <summary>
		/// Designer layout. BASE_HEAD_BOX, BASE_CELL_BOX and BASE_POS are hidden templates and
		/// position markers that MakeHeaderDetailObject copies or reads. detail.Format is wired to
		/// detail_Format here. The page is A3 landscape, and the initial PrintWidth of 15 is
		/// replaced once the dynamic columns are built.
		/// </summary>
		private void InitializeComponent()
		{
			System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(RptOutputHannoSP));
			this.pageHeader = new PageHeader();
			this.BASE_HEAD_BOX = new TextBox();
			this.detail = new Detail();
			this.BASE_CELL_BOX = new TextBox();
			this.pageFooter = new PageFooter();
			this.reportHeader1 = new ReportHeader();
			this.TITLE = new TextBox();
			this.BASE_POS = new TextBox();
			this.reportFooter = new ReportFooter();
			((System.ComponentModel.ISupportInitialize)(this.BASE_HEAD_BOX)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.BASE_CELL_BOX)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.TITLE)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.BASE_POS)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this)).BeginInit();
			// 
			// pageHeader
			// 
			this.pageHeader.CanGrow = false;
			this.pageHeader.Controls.AddRange(new ARControl[] {
            this.BASE_HEAD_BOX});
			this.pageHeader.Height = 0.4895833F;
			this.pageHeader.Name = "pageHeader";
			// 
			// BASE_HEAD_BOX
			// 
			this.BASE_HEAD_BOX.Border.BottomStyle = BorderLineStyle.Solid;
			this.BASE_HEAD_BOX.Border.LeftStyle = BorderLineStyle.Solid;
			this.BASE_HEAD_BOX.Border.RightStyle = BorderLineStyle.Solid;
			this.BASE_HEAD_BOX.Border.TopStyle = BorderLineStyle.Solid;
			this.BASE_HEAD_BOX.Height = 0.2362205F;
			this.BASE_HEAD_BOX.Left = 0F;
			this.BASE_HEAD_BOX.Name = "BASE_HEAD_BOX";
			this.BASE_HEAD_BOX.Style = "background-color: #C0FFFF; font-family: ＭＳ 明朝; font-size: 9pt; font-weight: normal; text-align: center; vertical-align: middle; ddo-char-set: 128";
			this.BASE_HEAD_BOX.Text = null;
			this.BASE_HEAD_BOX.Top = 0F;
			this.BASE_HEAD_BOX.Visible = false;
			this.BASE_HEAD_BOX.Width = 0.41063F;
			// 
			// detail
			// 
			this.detail.CanShrink = true;
			this.detail.ColumnSpacing = 0F;
			this.detail.Controls.AddRange(new ARControl[] {
            this.BASE_CELL_BOX});
			this.detail.Height = 0.2362205F;
			this.detail.Name = "detail";
			this.detail.Format += new EventHandler(this.detail_Format);
			// 
			// BASE_CELL_BOX
			// 
			this.BASE_CELL_BOX.Border.BottomStyle = BorderLineStyle.Solid;
			this.BASE_CELL_BOX.Border.LeftStyle = BorderLineStyle.Solid;
			this.BASE_CELL_BOX.Border.RightStyle = BorderLineStyle.Solid;
			this.BASE_CELL_BOX.Border.TopStyle = BorderLineStyle.Solid;
			this.BASE_CELL_BOX.DataField = "CLASS_ID";
			this.BASE_CELL_BOX.Height = 0.2362205F;
			this.BASE_CELL_BOX.Left = 0F;
			this.BASE_CELL_BOX.Name = "BASE_CELL_BOX";
			this.BASE_CELL_BOX.Style = "font-family: ＭＳ 明朝; font-size: 9pt; font-weight: normal; text-align: center; vertical-align: middle; ddo-char-set: 128";
			this.BASE_CELL_BOX.Text = "1";
			this.BASE_CELL_BOX.Top = 0F;
			this.BASE_CELL_BOX.Visible = false;
			this.BASE_CELL_BOX.Width = 0.41063F;
			// 
			// pageFooter
			// 
			this.pageFooter.CanShrink = true;
			this.pageFooter.Height = 0F;
			this.pageFooter.Name = "pageFooter";
			this.pageFooter.Visible = false;
			// 
			// reportHeader1
			// 
			this.reportHeader1.CanGrow = false;
			this.reportHeader1.Controls.AddRange(new ARControl[] {
            this.TITLE,
            this.BASE_POS});
			this.reportHeader1.Height = 0.2916667F;
			this.reportHeader1.Name = "reportHeader1";
			// 
			// TITLE
			// 
			this.TITLE.Border.BottomStyle = BorderLineStyle.Solid;
			this.TITLE.Border.LeftStyle = BorderLineStyle.Solid;
			this.TITLE.Border.RightStyle = BorderLineStyle.Solid;
			this.TITLE.Border.TopStyle = BorderLineStyle.Solid;
			this.TITLE.Height = 0.2992126F;
			this.TITLE.Left = 0F;
			this.TITLE.Name = "TITLE";
			this.TITLE.Style = "font-family: ＭＳ 明朝; font-size: 12pt; font-weight: bold; text-align: center; vertical-align: middle; ddo-char-set: 128";
			this.TITLE.Text = "小　問　反　応　表";
			this.TITLE.Top = 0F;
			this.TITLE.Width = 7.055118F;
			// 
			// BASE_POS
			// 
			this.BASE_POS.Border.BottomStyle = BorderLineStyle.Solid;
			this.BASE_POS.Border.LeftStyle = BorderLineStyle.Solid;
			this.BASE_POS.Border.RightStyle = BorderLineStyle.Solid;
			this.BASE_POS.Border.TopStyle = BorderLineStyle.Solid;
			this.BASE_POS.CanGrow = false;
			this.BASE_POS.Height = 0.2F;
			this.BASE_POS.Left = 0.06259843F;
			this.BASE_POS.MultiLine = false;
			this.BASE_POS.Name = "BASE_POS";
			this.BASE_POS.Style = "background-color: Gray; color: White; font-size: 10pt; text-align: center; verti" +
				"cal-align: middle; white-space: nowrap";
			this.BASE_POS.Text = "基準";
			this.BASE_POS.Top = 0F;
			this.BASE_POS.Visible = false;
			this.BASE_POS.Width = 1.259843F;
			// 
			// reportFooter
			// 
			this.reportFooter.Height = 0F;
			this.reportFooter.Name = "reportFooter";
			// 
			// RptOutputHannoSP
			// 
			this.MasterReport = false;
			this.PageSettings.DefaultPaperSize = false;
			this.PageSettings.Margins.Bottom = 0.3937008F;
			this.PageSettings.Margins.Left = 0.2519685F;
			this.PageSettings.Margins.Right = 0.2519685F;
			this.PageSettings.Margins.Top = 0.3937008F;
			this.PageSettings.Orientation = GrapeCity.ActiveReports.Document.Section.PageOrientation.Landscape;
			this.PageSettings.PaperHeight = 16.53543F;
			this.PageSettings.PaperKind = System.Drawing.Printing.PaperKind.A3;
			this.PageSettings.PaperWidth = 11.69291F;
			this.PrintWidth = 15F;
			this.Sections.Add(this.reportHeader1);
			this.Sections.Add(this.pageHeader);
			this.Sections.Add(this.detail);
			this.Sections.Add(this.pageFooter);
			this.Sections.Add(this.reportFooter);
			this.StyleSheet.Add(new DDCssLib.StyleSheetRule("font-style: normal; text-decoration: none; font-weight: normal; font-size: 10" +
            "pt; color: Black; font-family: MS UI Gothic; ddo-char-set: 128", "Normal"));
			this.StyleSheet.Add(new DDCssLib.StyleSheetRule("font-size: 16pt; font-weight: bold", "Heading1", "Normal"));
			this.StyleSheet.Add(new DDCssLib.StyleSheetRule("font-size: 14pt; font-weight: bold", "Heading2", "Normal"));
			this.StyleSheet.Add(new DDCssLib.StyleSheetRule("font-size: 13pt; font-weight: bold", "Heading3", "Normal"));
			((System.ComponentModel.ISupportInitialize)(this.BASE_HEAD_BOX)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.BASE_CELL_BOX)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.TITLE)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.BASE_POS)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this)).EndInit();

		}

		#endregion

		private PageHeader pageHeader;
		private Detail detail;
		private PageFooter pageFooter;
		/// <summary>
		/// BASE_CELL_BOX carries a designer DataField. Each detail clone gets its own DataField
		/// assigned in MakeHeaderDetailObject.
		/// </summary>
		private TextBox BASE_CELL_BOX;
		private ReportHeader reportHeader1;
		private ReportFooter reportFooter;
		private TextBox TITLE;
		private TextBox BASE_POS;
		private TextBox BASE_HEAD_BOX;

	}

}
