/*
 * Builds a landscape B4 evaluation sheet whose grid columns are created at run time. The caller
 * sets the public properties and DataSource, then calls MakeHeaderDetailObject. That method walks
 * each subject and its viewpoints from left to right and adds boxes styled from the hidden
 * template boxes KANTEN_NAME, HYOKA and KYOKA_NAME: captions in the group header, detail cells
 * bound by name to DataTable columns, and, in ITIRAN mode, count rows in the report footer. One
 * running x position, shared by all these loops, fixes each column's left edge and finally the
 * print width. While the report renders, detail_Format shades alternate rows and recolours grade
 * cells, and in JIDO mode groupHeader_BeforePrint rewrites the heading for each pupil.
 */
using quateto.Common.Logics;
using zaltaZo.Base.Extensions;
using zaltaZo.Common.Extensions;
using zaltaZo.Common.Utils;
using zaltaZo.Data;
using zaltaZo.Data.Constants;
using zaltaZo.Data.Entities;
using zaltaZo.Data.Enums;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Linq;
using GrapeCity.ActiveReports;
using GrapeCity.ActiveReports.SectionReportModel;

namespace quateto.TsuchihyoInput.Reports
{

	/// <summary> 評価の記録帳票 </summary>
	public class RptHyokaGakusyuItiran : SectionReport
	{
		#region Constructors (1) 

		/// <summary> 評価の記録帳表</summary>
		public RptHyokaGakusyuItiran()
		{
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();
		}

		#endregion Constructors 

		#region Public Properties 

		/// <summary> 縮減する</summary>
		public bool IsReduce { get; set; }

		/// <summary> Title 名</summary>
		public string TitleName { get; set; }

		/// <summary>指導者入力モード</summary>
		public PAGE_INPUT_TYPE PageType { get; set; }

		/// <summary>要録か</summary>
		public bool IsYouroku { get; set; }

		#endregion Public Properties 

		#region Private task (1) 

		/// <summary>学期区分データ</summary>
		private GakkiData[] _gakkiList = new GakkiData[]{
			new GakkiData(){GAKKI_TYPE_CD = 3, GAKKI_CD = 1, GAKKI_NAME = "1学期"},
			new GakkiData(){GAKKI_TYPE_CD = 3, GAKKI_CD = 2, GAKKI_NAME = "2学期"},
			new GakkiData(){GAKKI_TYPE_CD = 3, GAKKI_CD = 3, GAKKI_NAME = "3学期"},
			new GakkiData(){GAKKI_TYPE_CD = 3, GAKKI_CD = 9, GAKKI_NAME = "年間"},
			new GakkiData(){GAKKI_TYPE_CD = 2, GAKKI_CD = 4, GAKKI_NAME = "前期"},
			new GakkiData(){GAKKI_TYPE_CD = 2, GAKKI_CD = 5, GAKKI_NAME = "後期"},
			new GakkiData(){GAKKI_TYPE_CD = 2, GAKKI_CD = 9, GAKKI_NAME = "年間"}
		};

		/// <summary>画面共通ロジックのインスタンス</summary>
		private FormCommonLogic FormCommonLogic = new FormCommonLogic();

		/// <summary>レポート共通 エンティティ</summary>
		private ReportBaseLogic ReportBaseLogic = new ReportBaseLogic(BLCLSID.ReportBaseLogic);

		#endregion Private task 

		#region Public method (1) 

		/// <summary>Header, Detail項目を生成する</summary>
		/// <param name="kyokaHasKantenData">教科に紐付く観点データ</param>
		/// <param name="totalCountOfKanten">教科 観点</param>
		/// <param name="setting">設定情報</param>
		public void MakeHeaderDetailObject(List<KyokaHasKantenData> kyokaHasKantenData, List<int[]> totalCountOfKanten, CurrentSettingValues setting, AppCache hanamaruCache)
		{
			// The cache is kept in a field because groupHeader_BeforePrint reads it while
			// printing, so this method must run before the report is generated; the cache must not
			// be null, since it is dereferenced below without a check.
			this._quatetoCache = hanamaruCache;

			// Both left header cells are stretched to the 1.5-inch viewpoint caption height so
			// they line up with the vertical captions added later.
			this.HEAD_JIDO_NAME.Height = HEAD_KANTEN_HEIGHT;
			this.HEAD_BANGO.Height = HEAD_KANTEN_HEIGHT;

			if(this.PageType == PAGE_INPUT_TYPE.JIDO)
			{
				// JIDO mode groups rows by pupil code and starts a new page before each group,
				// so each pupil gets their own page. The name column then shows the term name, so
				// each detail row is one term.
				this.groupHeader.BeforePrint += new EventHandler(groupHeader_BeforePrint);

				this.groupHeader.DataField = "JIDO_CD";
				this.groupHeader.NewPage = GrapeCity.ActiveReports.SectionReportModel.NewPage.Before;

				this.HEAD_JIDO_NAME.Text = "観点\n学期";
				this.JIDO_NAME.DataField = "GAKKI_NAME";

				var DMY_TEXT_BOX = new GrapeCity.ActiveReports.SectionReportModel.TextBox();
				DMY_TEXT_BOX.DataField = "JIDO_NAME";
				DMY_TEXT_BOX.Visible = false;

				_title = this.TITLE.Text;
				_title = TitleName;
			}

			//----------------
			string gakkiName = this.IsYouroku ? "要録" : _quatetoCache.LeftNaviInfo.GAKKI_NAME;

			// These are the initial heading values; in JIDO mode groupHeader_BeforePrint replaces
			// the title and name line for every pupil group.
			this.R_HEAD_LABEL_TITLE.Text = this.TitleName;
			this.R_HEAD_BOX_JIDO_NAME.Text = gakkiName + "　" + _quatetoCache.LeftNaviInfo.CLASS_NAME;
			this.R_HEAD_BOX_TEACHER_NAME.Text = _quatetoCache.LoginInfo.TEACHER_NAME;

			// Each label's first character becomes the suffix of the generated control names, so
			// "A・3" yields "A" and a bare "1" yields "1"; the number of labels equals the number
			// of footer count rows.
			string[] _KANITAIBUNPU_2 = new string[] { "A・3", "B・2", "C・1"};
			string[] _KANITAIBUNPU_3 = new string[] { "A・4","B・3", "C・2", "1" };
			string[] _KANITAIBUNPU_4 = new string[] { "A・5", "B・4", "C・3", "2","1" };

			string[] _KANITAIBUNPU_COLS;
			int KANITAI_CNT = 0;
			int COUNT_CNT = 0;

			float x = this.TANGEN_COUNT.Left;
			GrapeCity.ActiveReports.SectionReportModel.TextBox DMY_TEXT_BOX2;

			string[] FIELD_NAMES = new string[] { "Name" };

			float y = this.TANGEN_COUNT.Left;
			float HYOKAY = this.HYOKA.Top;

			float KANITAI_Y = 0;

			// The grading stage picks the label set: stage 5 gives five rows (A・5 down to 1),
			// stage 4 gives four, and any other value falls back to three.
			if (_quatetoCache.AppConfigInfo.HYOTEI_STAGE_CD == 5)
			{
				_KANITAIBUNPU_COLS = _KANITAIBUNPU_4;
				KANITAI_CNT = 5;
				COUNT_CNT = 5;
			}
			else if (_quatetoCache.AppConfigInfo.HYOTEI_STAGE_CD == 4)
			{
				_KANITAIBUNPU_COLS = _KANITAIBUNPU_3;
				KANITAI_CNT = 4;
				COUNT_CNT = 4;
			}
			else
			{
				_KANITAIBUNPU_COLS = _KANITAIBUNPU_2;
				KANITAI_CNT = 3;
				COUNT_CNT = 3;
			}

			// The footer count labels on the left are built only in the class-wide mode (ITIRAN).
			// Teacher pages have no footer totals.
			if (this.PageType == PAGE_INPUT_TYPE.ITIRAN)
			{
				// Stacks one caption per label at the left edge, each one header row lower than
				// the last; its width equals the number and name columns together (0.315 + 1.378 ≈
				// 1.693 in), which is where the data columns start.
				foreach (var item in _KANITAIBUNPU_COLS)
				{
					//ヘッダ開始
					DMY_TEXT_BOX2 = new TextBox();
					DMY_TEXT_BOX2.CopyFromObject(this.KANTEN_NAME, FIELD_NAMES);
					DMY_TEXT_BOX2.Border.CopyFromObject(this.KANTEN_NAME.Border, FIELD_NAMES);

					DMY_TEXT_BOX2.Name = "HEAD_TOTAL_KANTEN_COUNT_" + item.Substring(0, 1);
					DMY_TEXT_BOX2.Text = item + "の個数";
					DMY_TEXT_BOX2.Left = 0;
					DMY_TEXT_BOX2.Width = this.SYUSSEKI_BANGO.Width + this.JIDO_NAME.Width;
					DMY_TEXT_BOX2.Height = this.KYOKA_NAME.Height;
					DMY_TEXT_BOX2.Top = KANITAI_Y;
					DMY_TEXT_BOX2.BackColor = System.Drawing.Color.FromArgb(0xC0,0xFF,0xFF);
					DMY_TEXT_BOX2.Visible = true;
					this.reportFooter.Controls.Add(DMY_TEXT_BOX2);

					KANITAI_Y += this.KYOKA_NAME.Height;
					//ヘッダ終わり
				}
				this.reportFooter.Height = this.KYOKA_NAME.Height * 3;
			}



			//教科情報セット(ループ)
			int _colCount = 0;	//教科連番
			foreach (var CLD in kyokaHasKantenData.ToList())
			{
				string kanitaiPrefix;
				IList<int> countOfGradeList;

				//教科CDから教科名称を取得
				string CLD_NAME = CLD.KYOKA_NAME.ToString() ?? "";

				int tensu = 0;
				System.Drawing.Color bkColor = System.Drawing.Color.FromArgb(0xC0, 0xFF, 0xFF);

				// Each viewpoint adds one column of HYOKA width: a vertical caption in the group
				// header, a bound cell in the detail row and, in ITIRAN mode, a stack of footer
				// counts.
				foreach (var CLS in CLD.KantenData.ToList())
				{
					//prefix
					kanitaiPrefix = string.Empty;

					// The suffix ties the header, detail and footer boxes of one column together;
					// with KYOKA_CD 1, GAKKI_CD 2 and KANTEN_CD 3 it is "_1_2_3", or "_1_3" on the
					// record sheet, which has no term.
					if (this.IsYouroku)
					{
						kanitaiPrefix = string.Format("_{0}_{1}", CLD.KYOKA_CD, CLS.KANTEN_CD);
					}
					else
					{
						kanitaiPrefix = string.Format("_{0}_{1}_{2}", CLD.KYOKA_CD, CLS.GAKKI_CD, CLS.KANTEN_CD);
					}

					tensu++;

					//ヘッダ開始
					DMY_TEXT_BOX2 = new TextBox();

					DMY_TEXT_BOX2.CopyFromObject(this.KANTEN_NAME, FIELD_NAMES);
					DMY_TEXT_BOX2.Border.CopyFromObject(this.KANTEN_NAME.Border, FIELD_NAMES);

					DMY_TEXT_BOX2.Name = string.Format("HEAD_KANTEN{0}", kanitaiPrefix);
					DMY_TEXT_BOX2.Text = CLS.KANTEN_NAME.VerticalWrite() ?? "";
					DMY_TEXT_BOX2.Left = x;
					DMY_TEXT_BOX2.BackColor = bkColor;
					DMY_TEXT_BOX2.Visible = true;
					DMY_TEXT_BOX2.Height = HEAD_KANTEN_HEIGHT;
					this.groupHeader.Controls.Add(DMY_TEXT_BOX2);
					//ヘッダ終わり

					//データ開始
					DMY_TEXT_BOX2 = new TextBox();

					DMY_TEXT_BOX2.CopyFromObject(this.HYOKA, FIELD_NAMES);
					DMY_TEXT_BOX2.Border.CopyFromObject(this.HYOKA.Border, FIELD_NAMES);

					DMY_TEXT_BOX2.Name = string.Format("HYOKA{0}", kanitaiPrefix);
					// The detail box binds to a column with the same name, for example
					// "HYOKA_1_2_3", so the DataTable must supply it; the "HYOKA_" part is also
					// what SetTextABC uses to pick cells to colour.
					DMY_TEXT_BOX2.DataField = DMY_TEXT_BOX2.Name;

					DMY_TEXT_BOX2.Left = x;
					DMY_TEXT_BOX2.Top = HYOKAY;
					DMY_TEXT_BOX2.Visible = true;
					Detail_Section.Controls.Add(DMY_TEXT_BOX2);
					//データ終わり

					if (this.PageType == PAGE_INPUT_TYPE.ITIRAN)
					{
						// Footer rows restart at the top for every column; COUNT_CNT is reused
						// here as the index into this column's counts.
						KANITAI_Y = 0;
						COUNT_CNT = 0;
						countOfGradeList = totalCountOfKanten[_colCount];

						foreach (var item in _KANITAIBUNPU_COLS)
						{
							DMY_TEXT_BOX2 = new TextBox();

							DMY_TEXT_BOX2.CopyFromObject(this.HYOKA, FIELD_NAMES);
							DMY_TEXT_BOX2.Border.CopyFromObject(this.HYOKA.Border, FIELD_NAMES);

							DMY_TEXT_BOX2.Name = string.Format("TOTAL_KANTEN_COUNT_{0}{1}", item.Substring(0, 1), kanitaiPrefix);
							// Counts are read in label order, so index 0 is the top row (A) and
							// each int[] needs at least as many entries as there are labels.
							DMY_TEXT_BOX2.Text = countOfGradeList[COUNT_CNT].ToString() ?? "";
							DMY_TEXT_BOX2.Height = this.KYOKA_NAME.Height;
							DMY_TEXT_BOX2.Left = x;
							DMY_TEXT_BOX2.Top = KANITAI_Y;

							DMY_TEXT_BOX2.Visible = true;
							this.reportFooter.Controls.Add(DMY_TEXT_BOX2);

							KANITAI_Y += this.KYOKA_NAME.Height;

							COUNT_CNT += 1;
						}
					}

					// Both positions advance together, so the next viewpoint sits exactly one
					// HYOKA width to the right.
					_colCount += 1;

					HYOKAY = this.HYOKA.Top;
					x += this.HYOKA.Width;
				}

				//教科名ヘッダ
				DMY_TEXT_BOX2 = new TextBox();

				DMY_TEXT_BOX2.CopyFromObject(this.KYOKA_NAME, FIELD_NAMES);
				DMY_TEXT_BOX2.Border.CopyFromObject(this.KYOKA_NAME.Border, FIELD_NAMES);

				DMY_TEXT_BOX2.Name = string.Format("HEAD_KYOKA_{0}", CLD.KYOKA_CD);
				DMY_TEXT_BOX2.Text = CLD_NAME;
				DMY_TEXT_BOX2.Left = y;
				DMY_TEXT_BOX2.BackColor = bkColor;
				// The subject caption spans its viewpoints plus the grade column when one is
				// shown: three viewpoints with grades give 4 × 0.350 ≈ 1.40 in.
				DMY_TEXT_BOX2.Width = (tensu + (setting.IsDispHyotei ? 1 : 0)) * this.HYOKA.Width;
				DMY_TEXT_BOX2.Visible = true;
				this.groupHeader.Controls.Add(DMY_TEXT_BOX2);


				// The grade column is added after the subject's viewpoints and at the same x, so
				// it is the subject's last column.
				if (setting.IsDispHyotei)
				{
					DMY_TEXT_BOX2 = new GrapeCity.ActiveReports.SectionReportModel.TextBox();
					DMY_TEXT_BOX2.CopyFromObject(this.KANTEN_NAME, FIELD_NAMES);
					DMY_TEXT_BOX2.Border.CopyFromObject(this.KANTEN_NAME.Border, FIELD_NAMES);

					DMY_TEXT_BOX2.Name = string.Format("HEAD_KANTEN_{0}_GOKEI", CLD.KYOKA_CD);
					DMY_TEXT_BOX2.Text = "評定".VerticalWrite();
					DMY_TEXT_BOX2.Left = x;
					DMY_TEXT_BOX2.BackColor = bkColor;
					DMY_TEXT_BOX2.Visible = true;
					DMY_TEXT_BOX2.Height = HEAD_KANTEN_HEIGHT;
					this.groupHeader.Controls.Add(DMY_TEXT_BOX2);
				}


				if (setting.IsDispHyotei)
				{
					//------

					DMY_TEXT_BOX2 = new TextBox();

					DMY_TEXT_BOX2.CopyFromObject(this.HYOKA, FIELD_NAMES);
					DMY_TEXT_BOX2.Border.CopyFromObject(this.HYOKA.Border, FIELD_NAMES);

					// The grade cell binds to a column such as "HANTEI_1", keyed by subject only
					// and not by term.
					DMY_TEXT_BOX2.Name = string.Format("HANTEI_{0}", CLD.KYOKA_CD);
					DMY_TEXT_BOX2.DataField = DMY_TEXT_BOX2.Name;
					DMY_TEXT_BOX2.Left = x;
					DMY_TEXT_BOX2.Top = HYOKAY;
					DMY_TEXT_BOX2.Visible = true;
					Detail_Section.Controls.Add(DMY_TEXT_BOX2);


					if (this.PageType == PAGE_INPUT_TYPE.ITIRAN)
					{
						KANITAI_Y = 0;
						// The grade column's counts come from the entry just after the subject's
						// last viewpoint.
						countOfGradeList = totalCountOfKanten[_colCount];

						COUNT_CNT = 0;
						foreach (var item in _KANITAIBUNPU_COLS)
						{
							DMY_TEXT_BOX2 = new TextBox();

							DMY_TEXT_BOX2.CopyFromObject(this.HYOKA, FIELD_NAMES);
							DMY_TEXT_BOX2.Border.CopyFromObject(this.HYOKA.Border, FIELD_NAMES);

							DMY_TEXT_BOX2.Name = string.Format("TOTAL_HANTEI_COUNT_{0}_{1}", item.Substring(0, 1), CLD.KYOKA_CD);
							DMY_TEXT_BOX2.Text = countOfGradeList[COUNT_CNT].ToString() ?? "";
							DMY_TEXT_BOX2.Height = this.KYOKA_NAME.Height;
							DMY_TEXT_BOX2.Left = x;
							DMY_TEXT_BOX2.Top = KANITAI_Y;
							DMY_TEXT_BOX2.Visible = true;

							this.reportFooter.Controls.Add(DMY_TEXT_BOX2);
							KANITAI_Y += this.KYOKA_NAME.Height;

							COUNT_CNT += 1;
						}
					}
					x += this.HYOKA.Width;
				}
				// This advance happens even when no grade column is shown, so the subject still
				// uses one slot in totalCountOfKanten.
				_colCount += 1;

				// y marks where the next subject's caption begins, which is just past the last
				// column drawn.
				y = x;
			}

			//教科別総ABC数のヘッダ
			DMY_TEXT_BOX2 = new TextBox();

			DMY_TEXT_BOX2.CopyFromObject(this.KYOKA_NAME, FIELD_NAMES);
			DMY_TEXT_BOX2.Border.CopyFromObject(this.KYOKA_NAME.Border, FIELD_NAMES);

			DMY_TEXT_BOX2.Name = "HEAD_TOTAL_JIDO_COUNT";
			DMY_TEXT_BOX2.Text = "総ABC数";
			DMY_TEXT_BOX2.Left = y;
			DMY_TEXT_BOX2.BackColor = System.Drawing.Color.FromArgb(0xC0, 0xFF, 0xFF);
			DMY_TEXT_BOX2.Width = this.HYOKA.Width * 3;
			DMY_TEXT_BOX2.Visible = true;
			this.groupHeader.Controls.Add(DMY_TEXT_BOX2);


			DMY_TEXT_BOX2 = new TextBox();

			DMY_TEXT_BOX2.CopyFromObject(this.KYOKA_NAME, FIELD_NAMES);
			DMY_TEXT_BOX2.Border.CopyFromObject(this.KYOKA_NAME.Border, FIELD_NAMES);

			DMY_TEXT_BOX2.Name = "HEAD_TOTAL_HYOTEI_COUNT";
			DMY_TEXT_BOX2.Text = "総評定数";
			// The grade total caption starts three columns after y, just past the ABC block, and
			// its width follows the stage's label count.
			DMY_TEXT_BOX2.Left = y + this.HYOKA.Width * 3;
			DMY_TEXT_BOX2.BackColor = System.Drawing.Color.FromArgb(0xC0, 0xFF, 0xFF);
			// COUNT_CNT now equals the number of grade stages (3, 4 or 5). In ITIRAN mode the inner
			// loops leave it at the label count. In JIDO mode it keeps the value set above.
			DMY_TEXT_BOX2.Width = this.HYOKA.Width * COUNT_CNT;
			DMY_TEXT_BOX2.Visible = true;
			this.groupHeader.Controls.Add(DMY_TEXT_BOX2);


			// The footer totals below are summed from the DataSource as it is when this method
			// runs, so the DataTable must already be assigned; otherwise those footer boxes get an
			// empty string.
			DataTable dtSource = null;
			if (this.DataSource is DataTable)
				dtSource = this.DataSource as DataTable;

			//--合計部分
			foreach (var item in _KANITAIBUNPU_2)
			{
				DMY_TEXT_BOX2 = new TextBox();

				DMY_TEXT_BOX2.CopyFromObject(this.KANTEN_NAME, FIELD_NAMES);
				DMY_TEXT_BOX2.Border.CopyFromObject(this.KANTEN_NAME.Border, FIELD_NAMES);

				DMY_TEXT_BOX2.Name = string.Format("HEAD_TOTAL_JIDO_COUNT_{0}", item.Substring(0, 1));
				DMY_TEXT_BOX2.Text = string.Format("{0}の個数", item.Substring(0, 1)).VerticalWrite() ?? "";
				DMY_TEXT_BOX2.Left = x;
				DMY_TEXT_BOX2.BackColor = System.Drawing.Color.FromArgb(0xC0, 0xFF, 0xFF);
				DMY_TEXT_BOX2.Visible = true;
				DMY_TEXT_BOX2.Height = HEAD_KANTEN_HEIGHT;
				this.groupHeader.Controls.Add(DMY_TEXT_BOX2);

				DMY_TEXT_BOX2 = new TextBox();

				DMY_TEXT_BOX2.CopyFromObject(this.HYOKA, FIELD_NAMES);
				DMY_TEXT_BOX2.Border.CopyFromObject(this.HYOKA.Border, FIELD_NAMES);

				DMY_TEXT_BOX2.Name = string.Format("TOTAL_JIDO_COUNT_{0}", item.Substring(0, 1));
				DMY_TEXT_BOX2.DataField = string.Format("TOTAL_JIDO_COUNT_{0}", item.Substring(0, 1));
				DMY_TEXT_BOX2.Left = x;
				DMY_TEXT_BOX2.Top = HYOKAY;
				DMY_TEXT_BOX2.Visible = true;
				Detail_Section.Controls.Add(DMY_TEXT_BOX2);


				if (this.PageType == PAGE_INPUT_TYPE.ITIRAN)
				{
					DMY_TEXT_BOX2 = new TextBox();

					DMY_TEXT_BOX2.CopyFromObject(this.HYOKA, FIELD_NAMES);
					DMY_TEXT_BOX2.Border.CopyFromObject(this.HYOKA.Border, FIELD_NAMES);

					DMY_TEXT_BOX2.Name = string.Format("TOTAL_JIDO_ABC_COUNT_{0}", item.Substring(0, 1));

					// DataTable.Compute with "Sum(TOTAL_JIDO_COUNT_A)" adds that column over all
					// rows, giving the class total shown in the footer.
					DMY_TEXT_BOX2.Value = (dtSource != null ?
						dtSource.Compute(string.Format("Sum({0})", string.Format("TOTAL_JIDO_COUNT_{0}", item.Substring(0, 1))), null) : string.Empty);
					DMY_TEXT_BOX2.Left = x;
					DMY_TEXT_BOX2.Top = 0f;
					DMY_TEXT_BOX2.Width = this.HYOKA.Width;
					// One tall box covers every footer row of the column, because there is a
					// single total and no per-label breakdown.
					DMY_TEXT_BOX2.Height = this.KYOKA_NAME.Height * KANITAI_CNT;
					DMY_TEXT_BOX2.Visible = true;
					this.reportFooter.Controls.Add(DMY_TEXT_BOX2);
				}
				x += this.HYOKA.Width;
				y = x;
			}

			{
				// The grade count columns use the bare stage numbers, highest first, and are
				// picked by the same stage code as the label set.
				string[] _KANITAIBUNPU_2S = new string[] { "3", "2", "1" };
				string[] _KANITAIBUNPU_3S = new string[] { "4", "3", "2", "1" };
				string[] _KANITAIBUNPU_4S = new string[] { "5", "4", "3", "2", "1" };

				var list =  _quatetoCache.AppConfigInfo.HYOTEI_STAGE_CD == 5 ? _KANITAIBUNPU_4S :
							_quatetoCache.AppConfigInfo.HYOTEI_STAGE_CD == 4 ? _KANITAIBUNPU_3S : _KANITAIBUNPU_2S;


				foreach (var item in list)
				{
					DMY_TEXT_BOX2 = new TextBox();

					DMY_TEXT_BOX2.CopyFromObject(this.KANTEN_NAME, FIELD_NAMES);
					DMY_TEXT_BOX2.Border.CopyFromObject(this.KANTEN_NAME.Border, FIELD_NAMES);

					DMY_TEXT_BOX2.Name = string.Format("HEAD_TOTAL_JIDO_COUNT_{0}", item);
					DMY_TEXT_BOX2.Left = x;
					DMY_TEXT_BOX2.Text = string.Format("{0}の個数", item).VerticalWrite() ?? "";
					DMY_TEXT_BOX2.BackColor = System.Drawing.Color.FromArgb(0xC0, 0xFF, 0xFF);
					DMY_TEXT_BOX2.Visible = true;
					DMY_TEXT_BOX2.Height = HEAD_KANTEN_HEIGHT;
					this.groupHeader.Controls.Add(DMY_TEXT_BOX2);


					DMY_TEXT_BOX2 = new TextBox();

					DMY_TEXT_BOX2.CopyFromObject(this.HYOKA, FIELD_NAMES);
					DMY_TEXT_BOX2.Border.CopyFromObject(this.HYOKA.Border, FIELD_NAMES);

					DMY_TEXT_BOX2.Name = string.Format("TOTAL_JIDO_COUNT_{0}", item);
					DMY_TEXT_BOX2.DataField = string.Format("TOTAL_JIDO_COUNT_{0}", item);
					DMY_TEXT_BOX2.Left = x;
					DMY_TEXT_BOX2.Top = HYOKAY;
					DMY_TEXT_BOX2.Visible = true;
					Detail_Section.Controls.Add(DMY_TEXT_BOX2);


					if (this.PageType == PAGE_INPUT_TYPE.ITIRAN)
					{
						DMY_TEXT_BOX2 = new TextBox();

						DMY_TEXT_BOX2.CopyFromObject(this.HYOKA, FIELD_NAMES);
						DMY_TEXT_BOX2.Border.CopyFromObject(this.HYOKA.Border, FIELD_NAMES);

						// For grade columns the name keeps only the first character and sums the
						// matching bound column, for example "TOTAL_JIDO_COUNT_3".
						DMY_TEXT_BOX2.Name = string.Format("TOTAL_JIDO_HYOTEI_COUNT_{0}", item.Substring(0, 1));

						DMY_TEXT_BOX2.Value = (dtSource != null ?
							dtSource.Compute(string.Format("Sum({0})", string.Format("TOTAL_JIDO_COUNT_{0}", item.Substring(0, 1))), null) : string.Empty);
						DMY_TEXT_BOX2.Left = x;
						DMY_TEXT_BOX2.Top = 0f;
						DMY_TEXT_BOX2.Width = this.HYOKA.Width;
						DMY_TEXT_BOX2.Height = this.KYOKA_NAME.Height * COUNT_CNT;
						DMY_TEXT_BOX2.Visible = true;
						this.reportFooter.Controls.Add(DMY_TEXT_BOX2);
					}
					x += this.HYOKA.Width;
					y = x;
				}
				// The title spans every generated column; the print width then adds two
				// KANTEN_WIDTH margins and three HYOKA widths past the last column.
				this.TITLE.Width = x;
				x += KANTEN_WIDTH;
				x += this.HYOKA.Width * 3;

				this.PrintWidth = x + KANTEN_WIDTH;
				// The width never drops below 19.25 cm (about 7.58 in), even when only a few
				// columns were generated.
				if(this.PrintWidth < SectionReport.CmToInch(19.25f))
				{
					this.PrintWidth= SectionReport.CmToInch(19.25f);
				}
			}
		}

		#endregion Public method 

		#region Event handler (5) 

		/// <summary>
		/// Runs once per detail row just before it is laid out.
		/// </summary>
		private void detail_Format(object sender, EventArgs e)
		{
			// The counter lives on the report instance, so the first row gets 1 and is shaded
			// gray, the second white, and so on.
			m_Row++;
			Color backColor = Color.White;

			if (m_Row % 2 == 0)
			{
				backColor = Color.White;
			}
			else
			{
				backColor = Color.FromArgb(239, 239, 239);
			}

			// Applies the row colour to every text box in the detail section and then recolours
			// grade values.
			this.SetTextABC(Detail_Section.Controls, "KANITAI_06_", backColor);
		}

		/// <summary>Section内のTextBoxに背景色を設定する</summary>
		protected void SetTextBackColor(ControlCollection cts, Color cl)
		{
			// Only text boxes are changed; other control types in the collection are skipped.
			foreach (ARControl boxARControl in cts)
			{
				if (boxARControl is TextBox)
				{
					TextBox box = (TextBox)boxARControl;
					box.BackColor = cl;
				}
			}
		}

		/// <summary>指定されたフィールド名で始まる名前を持つセクション内の TextBox を
		/// ABC 判定に応じて着色する</summary>
		/// <param name="cts">セクションのコントロール</param>
		/// <param name="fieldName">ABC判定の項目名</param>
		/// <param name="cl">着色色</param>
		protected void SetTextABC(ControlCollection cts, string fieldName, Nullable<Color> cl)
		{
			foreach (ARControl boxARControl in cts)
			{
				if (boxARControl is TextBox)
				{
					TextBox box = (TextBox)boxARControl;
					// A null colour leaves each box's background as it is and only applies the
					// value-based rules below.
					if (cl != null)
					{
						box.BackColor = cl.Value;
					}
					try
					{
						if (box.Name.StartsWith(fieldName))
						{
							if (box != null && box.Value != System.DBNull.Value && box.Value != null)
							{
								float val = 0;
								// A value such as 2.5 rounds half up, since floor(2.5 + 0.5) = 3;
								// that index picks the label, which is written into the companion
								// box named "STR_" plus this box's name.
								if (!box.Value.ToString().StartsWith("NaN") && float.TryParse(box.Value.ToString(), out val))
								{
									((TextBox)cts["STR_" + box.Name]).Text =
									zaltaZo.Data.Constants.Constants.KANITAI_TYPE_NAME[(int)Math.Floor(val + 0.5)];
								}
							}
						}
						else
						{
							// Boxes outside the prefix that hold a NaN value are blanked so the
							// text "NaN" is not printed.
							if (box.Value != null && box.Value.ToString().StartsWith("NaN"))
							{
								box.Text = "";
							}
						}
						// The match is a substring test, so any box whose name contains "HYOKA_"
						// gets a text colour chosen from its value.
						if (box.Name.Contains("HYOKA_"))
						{
							if (box != null && !ObjectExtensions.IsNullValue(box.Value))
							{
								box.ForeColor = this.ReportBaseLogic.GetColorOfABC(box.Value.ToString());
							}
						}
					}
					catch (Exception err)
					{
						// A failure is logged and the loop moves on, so a missing "STR_" companion
						// box or a failed lookup does not stop the row from printing.
						LoggerWrap.Warning(err.Message, err.StackTrace);
					}
				}
			}
		}
		/// <summary>グループHeaderの情報を設定する</summary>
		void groupHeader_BeforePrint(object sender, System.EventArgs e)
		{
			// HIDDEN_JIDO_NAME is bound to JIDO_NAME, so it holds the name of the pupil whose
			// group is starting.
			var fild_JIDO_NAME = this.HIDDEN_JIDO_NAME.Text;

			// _title holds the TitleName captured in MakeHeaderDetailObject, which puts it back on
			// every group heading.
			this.R_HEAD_LABEL_TITLE.Text = this._title;
			this.R_HEAD_BOX_JIDO_NAME.Visible = true;

			string jidoLabelName = string.Empty;
			// In ITIRAN mode the label starts with the term name, or 要録. In JIDO mode it starts
			// with 要録 only for the record sheet, since each row already names its term.
			if (PageType == PAGE_INPUT_TYPE.ITIRAN)
			{
				jidoLabelName = IsYouroku ? "要録" : _quatetoCache.LeftNaviInfo.GAKKI_NAME;
			}
			else if (PageType == PAGE_INPUT_TYPE.JIDO)
			{
				jidoLabelName = this.IsYouroku ? "要録" : string.Empty;
			}

			jidoLabelName = jidoLabelName.Equals(string.Empty) ?
							string.Format("{0}　{1}", this._quatetoCache.LeftNaviInfo.CLASS_NAME, fild_JIDO_NAME) :
							string.Format("{0}　{1}　{2}", jidoLabelName, this._quatetoCache.LeftNaviInfo.CLASS_NAME, fild_JIDO_NAME);

			this.R_HEAD_BOX_JIDO_NAME.Text = jidoLabelName;
			this.R_HEAD_BOX_TEACHER_NAME.Text = _quatetoCache.LoginInfo.TEACHER_NAME;
		}
		#endregion Event handler 

		#region Override method (1) 

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			base.Dispose(disposing);
		}

		#endregion Override method 

		#region Windows Form Designer generated code

		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(quateto.TsuchihyoInput.Reports.RptHyokaGakusyuItiran));
			this.pageHeader = new GrapeCity.ActiveReports.SectionReportModel.PageHeader();
			this.Detail_Section = new GrapeCity.ActiveReports.SectionReportModel.Detail();
			this.SYUSSEKI_BANGO = new GrapeCity.ActiveReports.SectionReportModel.TextBox();
			this.JIDO_NAME = new GrapeCity.ActiveReports.SectionReportModel.TextBox();
			this.HYOKA = new GrapeCity.ActiveReports.SectionReportModel.TextBox();
			this.pageFooter = new GrapeCity.ActiveReports.SectionReportModel.PageFooter();
			this.groupHeader = new GrapeCity.ActiveReports.SectionReportModel.GroupHeader();
			this.TITLE = new GrapeCity.ActiveReports.SectionReportModel.TextBox();
			this.HEAD_BANGO = new GrapeCity.ActiveReports.SectionReportModel.TextBox();
			this.TextBox2 = new GrapeCity.ActiveReports.SectionReportModel.TextBox();
			this.HEAD_JIDO_NAME = new GrapeCity.ActiveReports.SectionReportModel.TextBox();
			this.KYOKA_NAME = new GrapeCity.ActiveReports.SectionReportModel.TextBox();
			this.TANGEN_COUNT = new GrapeCity.ActiveReports.SectionReportModel.TextBox();
			this.KANTEN_NAME = new GrapeCity.ActiveReports.SectionReportModel.TextBox();
			this.HIDDEN_JIDO_NAME = new GrapeCity.ActiveReports.SectionReportModel.TextBox();
			this.R_HEAD_BOX_TEACHER_NAME = new GrapeCity.ActiveReports.SectionReportModel.TextBox();
			this.R_HEAD_LABEL_TEACHER_NAME = new GrapeCity.ActiveReports.SectionReportModel.TextBox();
			this.R_HEAD_LABEL_TITLE = new GrapeCity.ActiveReports.SectionReportModel.TextBox();
			this.R_HEAD_BOX_JIDO_NAME = new GrapeCity.ActiveReports.SectionReportModel.TextBox();
			this.R_HEAD_STAMP_1 = new GrapeCity.ActiveReports.SectionReportModel.TextBox();
			this.R_HEAD_STAMP_2 = new GrapeCity.ActiveReports.SectionReportModel.TextBox();
			this.R_HEAD_STAMP_3 = new GrapeCity.ActiveReports.SectionReportModel.TextBox();
			this.R_HEAD_STAMP_4 = new GrapeCity.ActiveReports.SectionReportModel.TextBox();
			this.groupFooter = new GrapeCity.ActiveReports.SectionReportModel.GroupFooter();
			this.reportHeader = new GrapeCity.ActiveReports.SectionReportModel.ReportHeader();
			this.reportFooter = new GrapeCity.ActiveReports.SectionReportModel.ReportFooter();
			((System.ComponentModel.ISupportInitialize)(this.SYUSSEKI_BANGO)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.JIDO_NAME)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.HYOKA)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.TITLE)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.HEAD_BANGO)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.TextBox2)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.HEAD_JIDO_NAME)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.KYOKA_NAME)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.TANGEN_COUNT)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.KANTEN_NAME)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.HIDDEN_JIDO_NAME)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.R_HEAD_BOX_TEACHER_NAME)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.R_HEAD_LABEL_TEACHER_NAME)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.R_HEAD_LABEL_TITLE)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.R_HEAD_BOX_JIDO_NAME)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.R_HEAD_STAMP_1)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.R_HEAD_STAMP_2)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.R_HEAD_STAMP_3)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.R_HEAD_STAMP_4)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this)).BeginInit();
			// 
			// pageHeader
			// 
			this.pageHeader.Height = 0F;
			this.pageHeader.Name = "pageHeader";
			// 
			// Detail_Section
			// 
			this.Detail_Section.Controls.AddRange(new GrapeCity.ActiveReports.SectionReportModel.ARControl[] {
						this.SYUSSEKI_BANGO,
						this.JIDO_NAME,
						this.HYOKA});
			this.Detail_Section.Height = 0.1811024F;
			this.Detail_Section.Name = "detail";
			this.Detail_Section.Format += new System.EventHandler(this.detail_Format);
			// 
			// SYUSSEKI_BANGO
			// 
			this.SYUSSEKI_BANGO.Border.BottomStyle = GrapeCity.ActiveReports.BorderLineStyle.Solid;
			this.SYUSSEKI_BANGO.Border.LeftStyle = GrapeCity.ActiveReports.BorderLineStyle.Solid;
			this.SYUSSEKI_BANGO.Border.RightStyle = GrapeCity.ActiveReports.BorderLineStyle.Solid;
			this.SYUSSEKI_BANGO.Border.TopStyle = GrapeCity.ActiveReports.BorderLineStyle.Solid;
			this.SYUSSEKI_BANGO.DataField = "SYUSSEKI_BANGO";
			this.SYUSSEKI_BANGO.Height = 0.1811024F;
			this.SYUSSEKI_BANGO.Left = 0F;
			this.SYUSSEKI_BANGO.Name = "SYUSSEKI_BANGO";
			this.SYUSSEKI_BANGO.Style = "font-family: ＭＳ 明朝; font-size: 9pt; font-weight: normal; text-align: center; verti" +
				"cal-align: middle; ddo-char-set: 128";
			this.SYUSSEKI_BANGO.Text = "1";
			this.SYUSSEKI_BANGO.Top = 0F;
			this.SYUSSEKI_BANGO.Width = 0.3149606F;
			// 
			// JIDO_NAME
			// 
			this.JIDO_NAME.Border.BottomStyle = GrapeCity.ActiveReports.BorderLineStyle.Solid;
			this.JIDO_NAME.Border.LeftStyle = GrapeCity.ActiveReports.BorderLineStyle.Solid;
			this.JIDO_NAME.Border.RightStyle = GrapeCity.ActiveReports.BorderLineStyle.Solid;
			this.JIDO_NAME.Border.TopStyle = GrapeCity.ActiveReports.BorderLineStyle.Solid;
			this.JIDO_NAME.CanGrow = false;
			this.JIDO_NAME.DataField = "JIDO_NAME";
			this.JIDO_NAME.Height = 0.1811024F;
			this.JIDO_NAME.Left = 0.3149607F;
			this.JIDO_NAME.Name = "JIDO_NAME";
			this.JIDO_NAME.Padding = new GrapeCity.ActiveReports.PaddingEx(10, 0, 0, 0);
			this.JIDO_NAME.Style = "font-family: ＭＳ 明朝; font-size: 9pt; font-weight: normal; text-align: left; vertical" +
				"-align: middle; ddo-char-set: 128";
			this.JIDO_NAME.Text = "山田　花子";
			this.JIDO_NAME.Top = 0F;
			this.JIDO_NAME.Width = 1.377953F;
			// 
			// HYOKA
			// 
			this.HYOKA.Border.BottomStyle = GrapeCity.ActiveReports.BorderLineStyle.Solid;
			this.HYOKA.Border.LeftStyle = GrapeCity.ActiveReports.BorderLineStyle.Solid;
			this.HYOKA.Border.RightStyle = GrapeCity.ActiveReports.BorderLineStyle.Solid;
			this.HYOKA.Border.TopStyle = GrapeCity.ActiveReports.BorderLineStyle.Solid;
			this.HYOKA.CanGrow = false;
			this.HYOKA.DataField = "TOKUTEN";
			this.HYOKA.Height = 0.1811024F;
			this.HYOKA.Left = 1.692914F;
			this.HYOKA.Name = "HYOKA";
			this.HYOKA.Style = "font-family: ＭＳ 明朝; font-size: 9pt; font-weight: normal; text-align: center; vertical" +
				"-align: middle; ddo-char-set: 128";
			this.HYOKA.Text = "A";
			this.HYOKA.Top = 0F;
			this.HYOKA.Visible = false;
			this.HYOKA.Width = 0.3503937F;
			// 
			// pageFooter
			// 
			this.pageFooter.Height = 0F;
			this.pageFooter.Name = "pageFooter";
			this.pageFooter.Visible = false;
			// 
			// groupHeader
			// 
			this.groupHeader.Controls.AddRange(new GrapeCity.ActiveReports.SectionReportModel.ARControl[] {
						this.TITLE,
						this.HEAD_BANGO,
						this.TextBox2,
						this.HEAD_JIDO_NAME,
						this.KYOKA_NAME,
						this.TANGEN_COUNT,
						this.KANTEN_NAME,
						this.HIDDEN_JIDO_NAME,
						this.R_HEAD_BOX_TEACHER_NAME,
						this.R_HEAD_LABEL_TEACHER_NAME,
						this.R_HEAD_LABEL_TITLE,
						this.R_HEAD_BOX_JIDO_NAME,
						this.R_HEAD_STAMP_1,
						this.R_HEAD_STAMP_2,
						this.R_HEAD_STAMP_3,
						this.R_HEAD_STAMP_4});
			this.groupHeader.Height = 1.614173F;
			this.groupHeader.Name = "groupHeader";
			this.groupHeader.RepeatStyle = GrapeCity.ActiveReports.SectionReportModel.RepeatStyle.OnPageIncludeNoDetail;
			// 
			// TITLE
			// 
			this.TITLE.Border.BottomStyle = GrapeCity.ActiveReports.BorderLineStyle.Solid;
			this.TITLE.Border.LeftStyle = GrapeCity.ActiveReports.BorderLineStyle.Solid;
			this.TITLE.Border.RightStyle = GrapeCity.ActiveReports.BorderLineStyle.Solid;
			this.TITLE.Border.TopStyle = GrapeCity.ActiveReports.BorderLineStyle.Solid;
			this.TITLE.Height = 0.2992126F;
			this.TITLE.Left = 0F;
			this.TITLE.Name = "TITLE";
			this.TITLE.Style = "font-family: ＭＳ 明朝; font-size: 12pt; font-weight: bold; text-align: center; vertica" +
				"l-align: middle; ddo-char-set: 128";
			this.TITLE.Text = "学　習　の　記　録";
			this.TITLE.Top = 0F;
			this.TITLE.Visible = false;
			this.TITLE.Width = 1.574803F;
			// 
			// HEAD_BANGO
			// 
			this.HEAD_BANGO.Border.BottomStyle = GrapeCity.ActiveReports.BorderLineStyle.Solid;
			this.HEAD_BANGO.Border.LeftStyle = GrapeCity.ActiveReports.BorderLineStyle.Solid;
			this.HEAD_BANGO.Border.RightStyle = GrapeCity.ActiveReports.BorderLineStyle.Solid;
			this.HEAD_BANGO.Border.TopStyle = GrapeCity.ActiveReports.BorderLineStyle.Solid;
			this.HEAD_BANGO.CanGrow = false;
			this.HEAD_BANGO.Height = 0.7874016F;
			this.HEAD_BANGO.Left = 0F;
			this.HEAD_BANGO.Name = "textBox1";
			this.HEAD_BANGO.Style = "background-color: #C0FFFF; font-family: ＭＳ 明朝; font-size: 9pt; font-weight: normal" +
				"; text-align: center; vertical-align: middle; ddo-char-set: 128";
			this.HEAD_BANGO.Text = "番\r\n号";
			this.HEAD_BANGO.Top = 0.8267717F;
			this.HEAD_BANGO.Width = 0.3149606F;
			// 
			// TextBox2
			// 
			this.TextBox2.Border.BottomStyle = GrapeCity.ActiveReports.BorderLineStyle.Solid;
			this.TextBox2.Border.LeftStyle = GrapeCity.ActiveReports.BorderLineStyle.Solid;
			this.TextBox2.Border.RightStyle = GrapeCity.ActiveReports.BorderLineStyle.Solid;
			this.TextBox2.Border.TopStyle = GrapeCity.ActiveReports.BorderLineStyle.Solid;
			this.TextBox2.Height = 0.1968504F;
			this.TextBox2.Left = 0F;
			this.TextBox2.Name = "TextBox2";
			this.TextBox2.Style = "background-color: #C0FFFF; font-family: ＭＳ 明朝; font-size: 9pt; font-weight: normal" +
				"; text-align: center; vertical-align: middle; ddo-char-set: 128";
			this.TextBox2.Text = "教科名";
			this.TextBox2.Top = 0.6299213F;
			this.TextBox2.Width = 1.692914F;
			// 
			// HEAD_JIDO_NAME
			// 
			this.HEAD_JIDO_NAME.Border.BottomStyle = GrapeCity.ActiveReports.BorderLineStyle.Solid;
			this.HEAD_JIDO_NAME.Border.LeftStyle = GrapeCity.ActiveReports.BorderLineStyle.Solid;
			this.HEAD_JIDO_NAME.Border.RightStyle = GrapeCity.ActiveReports.BorderLineStyle.Solid;
			this.HEAD_JIDO_NAME.Border.TopStyle = GrapeCity.ActiveReports.BorderLineStyle.Solid;
			this.HEAD_JIDO_NAME.Height = 0.7874016F;
			this.HEAD_JIDO_NAME.Left = 0.3149606F;
			this.HEAD_JIDO_NAME.Name = "HEAD_JIDO_NAME";
			this.HEAD_JIDO_NAME.Style = "background-color: #C0FFFF; font-family: ＭＳ 明朝; font-size: 9pt; font-weight: normal" +
				"; text-align: center; vertical-align: middle; ddo-char-set: 128";
			this.HEAD_JIDO_NAME.Text = "観点\r\n名前";
			this.HEAD_JIDO_NAME.Top = 0.8267717F;
			this.HEAD_JIDO_NAME.Width = 1.377953F;
			// 
			// KYOKA_NAME
			// 
			this.KYOKA_NAME.Border.BottomStyle = GrapeCity.ActiveReports.BorderLineStyle.Solid;
			this.KYOKA_NAME.Border.LeftStyle = GrapeCity.ActiveReports.BorderLineStyle.Solid;
			this.KYOKA_NAME.Border.RightStyle = GrapeCity.ActiveReports.BorderLineStyle.Solid;
			this.KYOKA_NAME.Border.TopStyle = GrapeCity.ActiveReports.BorderLineStyle.Solid;
			this.KYOKA_NAME.CanGrow = false;
			this.KYOKA_NAME.Height = 0.1968504F;
			this.KYOKA_NAME.Left = 1.692914F;
			this.KYOKA_NAME.Name = "KYOKA_NAME";
			this.KYOKA_NAME.Style = "background-color: #C0FFFF; font-family: ＭＳ 明朝; font-size: 9pt; font-weight: normal" +
				"; text-align: center; vertical-align: middle; ddo-char-set: 128";
			this.KYOKA_NAME.Text = "国語";
			this.KYOKA_NAME.Top = 0.6299213F;
			this.KYOKA_NAME.Visible = false;
			this.KYOKA_NAME.Width = 1.259843F;
			// 
			// TANGEN_COUNT
			// 
			this.TANGEN_COUNT.Border.BottomStyle = GrapeCity.ActiveReports.BorderLineStyle.Solid;
			this.TANGEN_COUNT.Border.LeftStyle = GrapeCity.ActiveReports.BorderLineStyle.Solid;
			this.TANGEN_COUNT.Border.RightStyle = GrapeCity.ActiveReports.BorderLineStyle.Solid;
			this.TANGEN_COUNT.Border.TopStyle = GrapeCity.ActiveReports.BorderLineStyle.Solid;
			this.TANGEN_COUNT.CanGrow = false;
			this.TANGEN_COUNT.Height = 0.2F;
			this.TANGEN_COUNT.Left = 1.692914F;
			this.TANGEN_COUNT.MultiLine = false;
			this.TANGEN_COUNT.Name = "TANGEN_COUNT";
			this.TANGEN_COUNT.Style = "background-color: Gray; color: White; font-size: 10pt; text-align: center; vertical-" +
				"align: middle; white-space: nowrap";
			this.TANGEN_COUNT.Text = "基準";
			this.TANGEN_COUNT.Top = 0.8267717F;
			this.TANGEN_COUNT.Visible = false;
			this.TANGEN_COUNT.Width = 1.259843F;
			// 
			// KANTEN_NAME
			// 
			this.KANTEN_NAME.Border.BottomStyle = GrapeCity.ActiveReports.BorderLineStyle.Solid;
			this.KANTEN_NAME.Border.LeftStyle = GrapeCity.ActiveReports.BorderLineStyle.Solid;
			this.KANTEN_NAME.Border.RightStyle = GrapeCity.ActiveReports.BorderLineStyle.Solid;
			this.KANTEN_NAME.Border.TopStyle = GrapeCity.ActiveReports.BorderLineStyle.Solid;
			this.KANTEN_NAME.CanGrow = false;
			this.KANTEN_NAME.Height = 0.7874014F;
			this.KANTEN_NAME.Left = 1.692914F;
			this.KANTEN_NAME.Name = "KANTEN_NAME";
			this.KANTEN_NAME.Style = "background-color: #C0FFFF; font-family: ＭＳ 明朝; font-size: 6.75pt; font-weight: norm" +
				"al; text-align: center; vertical-align: middle; ddo-char-set: 128";
			this.KANTEN_NAME.Text = "読\r\nむ";
			this.KANTEN_NAME.Top = 0.8267717F;
			this.KANTEN_NAME.Visible = false;
			this.KANTEN_NAME.Width = 0.3503937F;
			// 
			// HIDDEN_JIDO_NAME
			// 
			this.HIDDEN_JIDO_NAME.Border.BottomStyle = GrapeCity.ActiveReports.BorderLineStyle.Solid;
			this.HIDDEN_JIDO_NAME.Border.LeftStyle = GrapeCity.ActiveReports.BorderLineStyle.Solid;
			this.HIDDEN_JIDO_NAME.Border.RightStyle = GrapeCity.ActiveReports.BorderLineStyle.Solid;
			this.HIDDEN_JIDO_NAME.Border.TopStyle = GrapeCity.ActiveReports.BorderLineStyle.Solid;
			this.HIDDEN_JIDO_NAME.CanGrow = false;
			this.HIDDEN_JIDO_NAME.DataField = "JIDO_NAME";
			this.HIDDEN_JIDO_NAME.Height = 0.2992126F;
			this.HIDDEN_JIDO_NAME.Left = 0F;
			this.HIDDEN_JIDO_NAME.Name = "HIDDEN_JIDO_NAME";
			this.HIDDEN_JIDO_NAME.Padding = new GrapeCity.ActiveReports.PaddingEx(10, 0, 0, 0);
			this.HIDDEN_JIDO_NAME.Style = "font-family: ＭＳ 明朝; font-size: 9pt; font-weight: normal; text-align: left; vertical" +
				"-align: middle; ddo-char-set: 128";
			this.HIDDEN_JIDO_NAME.Text = "山田　花子";
			this.HIDDEN_JIDO_NAME.Top = 0F;
			this.HIDDEN_JIDO_NAME.Visible = false;
			this.HIDDEN_JIDO_NAME.Width = 0.9334646F;
			// 
			// R_HEAD_BOX_TEACHER_NAME
			// 
			this.R_HEAD_BOX_TEACHER_NAME.Border.BottomStyle = GrapeCity.ActiveReports.BorderLineStyle.Solid;
			this.R_HEAD_BOX_TEACHER_NAME.Border.LeftStyle = GrapeCity.ActiveReports.BorderLineStyle.Solid;
			this.R_HEAD_BOX_TEACHER_NAME.Border.RightStyle = GrapeCity.ActiveReports.BorderLineStyle.Solid;
			this.R_HEAD_BOX_TEACHER_NAME.Border.TopStyle = GrapeCity.ActiveReports.BorderLineStyle.Solid;
			this.R_HEAD_BOX_TEACHER_NAME.CanGrow = false;
			this.R_HEAD_BOX_TEACHER_NAME.Height = 0.2362205F;
			this.R_HEAD_BOX_TEACHER_NAME.Left = 3.346457F;
			this.R_HEAD_BOX_TEACHER_NAME.MultiLine = false;
			this.R_HEAD_BOX_TEACHER_NAME.Name = "R_HEAD_BOX_TEACHER_NAME";
			this.R_HEAD_BOX_TEACHER_NAME.Padding = new GrapeCity.ActiveReports.PaddingEx(4, 0, 0, 0);
			this.R_HEAD_BOX_TEACHER_NAME.Style = "color: Black; font-family: ＭＳ 明朝; font-size: 9.75pt; text-align: left; vertical-al" +
				"ign: middle; white-space: nowrap";
			this.R_HEAD_BOX_TEACHER_NAME.Text = "担任氏名";
			this.R_HEAD_BOX_TEACHER_NAME.Top = 0F;
			this.R_HEAD_BOX_TEACHER_NAME.Width = 1.771654F;
			// 
			// R_HEAD_LABEL_TEACHER_NAME
			// 
			this.R_HEAD_LABEL_TEACHER_NAME.Border.BottomStyle = GrapeCity.ActiveReports.BorderLineStyle.Solid;
			this.R_HEAD_LABEL_TEACHER_NAME.Border.LeftStyle = GrapeCity.ActiveReports.BorderLineStyle.Solid;
			this.R_HEAD_LABEL_TEACHER_NAME.Border.RightStyle = GrapeCity.ActiveReports.BorderLineStyle.Solid;
			this.R_HEAD_LABEL_TEACHER_NAME.Border.TopStyle = GrapeCity.ActiveReports.BorderLineStyle.Solid;
			this.R_HEAD_LABEL_TEACHER_NAME.CanGrow = false;
			this.R_HEAD_LABEL_TEACHER_NAME.Height = 0.2362205F;
			this.R_HEAD_LABEL_TEACHER_NAME.Left = 2.362205F;
			this.R_HEAD_LABEL_TEACHER_NAME.MultiLine = false;
			this.R_HEAD_LABEL_TEACHER_NAME.Name = "R_HEAD_LABEL_TEACHER_NAME";
			this.R_HEAD_LABEL_TEACHER_NAME.Style = "color: Black; font-family: ＭＳ 明朝; font-size: 9.75pt; text-align: center; vertical-a" +
				"lign: middle; white-space: nowrap";
			this.R_HEAD_LABEL_TEACHER_NAME.Text = "担任氏名";
			this.R_HEAD_LABEL_TEACHER_NAME.Top = 0F;
			this.R_HEAD_LABEL_TEACHER_NAME.Width = 0.9842521F;
			// 
			// R_HEAD_LABEL_TITLE
			// 
			this.R_HEAD_LABEL_TITLE.Border.BottomStyle = GrapeCity.ActiveReports.BorderLineStyle.Solid;
			this.R_HEAD_LABEL_TITLE.Border.LeftStyle = GrapeCity.ActiveReports.BorderLineStyle.Solid;
			this.R_HEAD_LABEL_TITLE.Border.RightStyle = GrapeCity.ActiveReports.BorderLineStyle.Solid;
			this.R_HEAD_LABEL_TITLE.Border.TopStyle = GrapeCity.ActiveReports.BorderLineStyle.Solid;
			this.R_HEAD_LABEL_TITLE.CanGrow = false;
			this.R_HEAD_LABEL_TITLE.Height = 0.472441F;
			this.R_HEAD_LABEL_TITLE.Left = 0F;
			this.R_HEAD_LABEL_TITLE.MultiLine = false;
			this.R_HEAD_LABEL_TITLE.Name = "R_HEAD_LABEL_TITLE";
			this.R_HEAD_LABEL_TITLE.Style = "color: Black; font-family: ＭＳ 明朝; font-size: 12pt; text-align: center; vertical-al" +
				"ign: middle; white-space: nowrap";
			this.R_HEAD_LABEL_TITLE.Text = "学　習　の　記　録";
			this.R_HEAD_LABEL_TITLE.Top = 0F;
			this.R_HEAD_LABEL_TITLE.Width = 2.362205F;
			// 
			// R_HEAD_BOX_JIDO_NAME
			// 
			this.R_HEAD_BOX_JIDO_NAME.Border.BottomStyle = GrapeCity.ActiveReports.BorderLineStyle.Solid;
			this.R_HEAD_BOX_JIDO_NAME.Border.LeftStyle = GrapeCity.ActiveReports.BorderLineStyle.Solid;
			this.R_HEAD_BOX_JIDO_NAME.Border.RightStyle = GrapeCity.ActiveReports.BorderLineStyle.Solid;
			this.R_HEAD_BOX_JIDO_NAME.Border.TopStyle = GrapeCity.ActiveReports.BorderLineStyle.Solid;
			this.R_HEAD_BOX_JIDO_NAME.CanGrow = false;
			this.R_HEAD_BOX_JIDO_NAME.Height = 0.2362205F;
			this.R_HEAD_BOX_JIDO_NAME.Left = 2.362205F;
			this.R_HEAD_BOX_JIDO_NAME.MultiLine = false;
			this.R_HEAD_BOX_JIDO_NAME.Name = "R_HEAD_BOX_JIDO_NAME";
			this.R_HEAD_BOX_JIDO_NAME.Padding = new GrapeCity.ActiveReports.PaddingEx(4, 0, 0, 0);
			this.R_HEAD_BOX_JIDO_NAME.Style = "color: Black; font-family: ＭＳ 明朝; font-size: 9.75pt; text-align: left; vertical-al" +
				"ign: middle; white-space: nowrap";
			this.R_HEAD_BOX_JIDO_NAME.Text = "児童名";
			this.R_HEAD_BOX_JIDO_NAME.Top = 0.2362205F;
			this.R_HEAD_BOX_JIDO_NAME.Width = 2.755906F;
			// 
			// R_HEAD_STAMP_1
			// 
			this.R_HEAD_STAMP_1.Border.BottomStyle = GrapeCity.ActiveReports.BorderLineStyle.Solid;
			this.R_HEAD_STAMP_1.Border.LeftStyle = GrapeCity.ActiveReports.BorderLineStyle.Solid;
			this.R_HEAD_STAMP_1.Border.RightStyle = GrapeCity.ActiveReports.BorderLineStyle.Solid;
			this.R_HEAD_STAMP_1.Border.TopStyle = GrapeCity.ActiveReports.BorderLineStyle.Solid;
			this.R_HEAD_STAMP_1.CanGrow = false;
			this.R_HEAD_STAMP_1.Height = 0.472441F;
			this.R_HEAD_STAMP_1.Left = 5.51181F;
			this.R_HEAD_STAMP_1.MultiLine = false;
			this.R_HEAD_STAMP_1.Name = "R_HEAD_STAMP_1";
			this.R_HEAD_STAMP_1.Style = "color: Black; font-size: 12pt; text-align: center; vertical-align: middle; white-sp" +
				"ace: nowrap";
			this.R_HEAD_STAMP_1.Text = null;
			this.R_HEAD_STAMP_1.Top = 0F;
			this.R_HEAD_STAMP_1.Width = 0.472441F;
			// 
			// R_HEAD_STAMP_2
			// 
			this.R_HEAD_STAMP_2.Border.BottomStyle = GrapeCity.ActiveReports.BorderLineStyle.Solid;
			this.R_HEAD_STAMP_2.Border.LeftStyle = GrapeCity.ActiveReports.BorderLineStyle.Solid;
			this.R_HEAD_STAMP_2.Border.RightStyle = GrapeCity.ActiveReports.BorderLineStyle.Solid;
			this.R_HEAD_STAMP_2.Border.TopStyle = GrapeCity.ActiveReports.BorderLineStyle.Solid;
			this.R_HEAD_STAMP_2.CanGrow = false;
			this.R_HEAD_STAMP_2.Height = 0.472441F;
			this.R_HEAD_STAMP_2.Left = 5.984248F;
			this.R_HEAD_STAMP_2.MultiLine = false;
			this.R_HEAD_STAMP_2.Name = "R_HEAD_STAMP_2";
			this.R_HEAD_STAMP_2.Style = "color: Black; font-size: 12pt; text-align: center; vertical-align: middle; white-sp" +
				"ace: nowrap";
			this.R_HEAD_STAMP_2.Text = null;
			this.R_HEAD_STAMP_2.Top = 0F;
			this.R_HEAD_STAMP_2.Width = 0.472441F;
			// 
			// R_HEAD_STAMP_3
			// 
			this.R_HEAD_STAMP_3.Border.BottomStyle = GrapeCity.ActiveReports.BorderLineStyle.Solid;
			this.R_HEAD_STAMP_3.Border.LeftStyle = GrapeCity.ActiveReports.BorderLineStyle.Solid;
			this.R_HEAD_STAMP_3.Border.RightStyle = GrapeCity.ActiveReports.BorderLineStyle.Solid;
			this.R_HEAD_STAMP_3.Border.TopStyle = GrapeCity.ActiveReports.BorderLineStyle.Solid;
			this.R_HEAD_STAMP_3.CanGrow = false;
			this.R_HEAD_STAMP_3.Height = 0.472441F;
			this.R_HEAD_STAMP_3.Left = 6.45669F;
			this.R_HEAD_STAMP_3.MultiLine = false;
			this.R_HEAD_STAMP_3.Name = "R_HEAD_STAMP_3";
			this.R_HEAD_STAMP_3.Style = "color: Black; font-size: 12pt; text-align: center; vertical-align: middle; white-sp" +
				"ace: nowrap";
			this.R_HEAD_STAMP_3.Text = null;
			this.R_HEAD_STAMP_3.Top = 0F;
			this.R_HEAD_STAMP_3.Width = 0.472441F;
			// 
			// R_HEAD_STAMP_4
			// 
			this.R_HEAD_STAMP_4.Border.BottomStyle = GrapeCity.ActiveReports.BorderLineStyle.Solid;
			this.R_HEAD_STAMP_4.Border.LeftStyle = GrapeCity.ActiveReports.BorderLineStyle.Solid;
			this.R_HEAD_STAMP_4.Border.RightStyle = GrapeCity.ActiveReports.BorderLineStyle.Solid;
			this.R_HEAD_STAMP_4.Border.TopStyle = GrapeCity.ActiveReports.BorderLineStyle.Solid;
			this.R_HEAD_STAMP_4.CanGrow = false;
			this.R_HEAD_STAMP_4.Height = 0.472441F;
			this.R_HEAD_STAMP_4.Left = 6.929132F;
			this.R_HEAD_STAMP_4.MultiLine = false;
			this.R_HEAD_STAMP_4.Name = "R_HEAD_STAMP_4";
			this.R_HEAD_STAMP_4.Style = "color: Black; font-size: 12pt; text-align: center; vertical-align: middle; white-sp" +
				"ace: nowrap";
			this.R_HEAD_STAMP_4.Text = null;
			this.R_HEAD_STAMP_4.Top = 0F;
			this.R_HEAD_STAMP_4.Width = 0.472441F;
			// 
			// groupFooter
			// 
			this.groupFooter.Height = 0F;
			this.groupFooter.Name = "groupFooter";
			this.groupFooter.Visible = false;
			// 
			// reportHeader
			// 
			this.reportHeader.Height = 0F;
			this.reportHeader.Name = "reportHeader";
			this.reportHeader.Visible = false;
			// 
			// reportFooter
			// 
			this.reportFooter.Height = 0.1811024F;
			this.reportFooter.Name = "reportFooter";
			// 
			// RptHyokaGakusyuItiran
			// 
			this.MasterReport = false;
			this.PageSettings.DefaultPaperSize = false;
			this.PageSettings.Margins.Bottom = 0.1968504F;
			this.PageSettings.Margins.Left = 0.492126F;
			this.PageSettings.Margins.Right = 0.1968504F;
			this.PageSettings.Margins.Top = 0.1968504F;
			this.PageSettings.Orientation = GrapeCity.ActiveReports.Document.Section.PageOrientation.Landscape;
			this.PageSettings.PaperHeight = 13.89764F;
			this.PageSettings.PaperKind = System.Drawing.Printing.PaperKind.B4;
			this.PageSettings.PaperWidth = 9.84252F;
			this.PrintWidth = 11.29921F;
			this.Sections.Add(this.reportHeader);
			this.Sections.Add(this.pageHeader);
			this.Sections.Add(this.groupHeader);
			this.Sections.Add(this.Detail_Section);
			this.Sections.Add(this.groupFooter);
			this.Sections.Add(this.pageFooter);
			this.Sections.Add(this.reportFooter);
			this.StyleSheet.Add(new DDCssLib.StyleSheetRule("font-style: normal; text-decoration: none; font-weight: normal; font-size: 10pt; c" +
					"olor: Black; font-family: MS UI Gothic; ddo-char-set: 128", "Normal"));
			this.StyleSheet.Add(new DDCssLib.StyleSheetRule("font-size: 16pt; font-weight: bold", "Heading1", "Normal"));
			this.StyleSheet.Add(new DDCssLib.StyleSheetRule("font-size: 14pt; font-weight: bold", "Heading2", "Normal"));
			this.StyleSheet.Add(new DDCssLib.StyleSheetRule("font-size: 13pt; font-weight: bold", "Heading3", "Normal"));
			((System.ComponentModel.ISupportInitialize)(this.SYUSSEKI_BANGO)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.JIDO_NAME)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.HYOKA)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.TITLE)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.HEAD_BANGO)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.TextBox2)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.HEAD_JIDO_NAME)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.KYOKA_NAME)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.TANGEN_COUNT)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.KANTEN_NAME)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.HIDDEN_JIDO_NAME)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.R_HEAD_BOX_TEACHER_NAME)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.R_HEAD_LABEL_TEACHER_NAME)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.R_HEAD_LABEL_TITLE)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.R_HEAD_BOX_JIDO_NAME)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.R_HEAD_STAMP_1)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.R_HEAD_STAMP_2)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.R_HEAD_STAMP_3)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.R_HEAD_STAMP_4)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this)).EndInit();

		}


		#endregion

		#region Constants (3) 

		/// <summary>
		/// This margin is added twice when the print width is computed at the end of
		/// MakeHeaderDetailObject.
		/// </summary>
		private const float KANTEN_WIDTH = 0.35F;
		private const float ROW_HEIGHT = 0.5F;
		private const float KANTEN_COUNT = 6F;
		private const float KANTEN_DEF = 3F;

		/// <summary>
		/// 1.5 inches is used for the vertical viewpoint captions and both left header cells.
		/// </summary>
		private const float HEAD_KANTEN_HEIGHT = 0.5F * 3;

		#endregion Constants 

		#region private field

		//行カウンター
		private int m_Row;

		/// <summary>
		/// Set only in JIDO mode, and read back by groupHeader_BeforePrint.
		/// </summary>
		private string _title;

		/// <summary>
		/// Assigned by MakeHeaderDetailObject; it stays null until that method has run.
		/// </summary>
		private AppCache _quatetoCache;

		#endregion

		#region Section フィールド

		private GrapeCity.ActiveReports.SectionReportModel.PageHeader pageHeader;
		private GrapeCity.ActiveReports.SectionReportModel.Detail Detail_Section;
		private GrapeCity.ActiveReports.SectionReportModel.PageFooter pageFooter;
		private GrapeCity.ActiveReports.SectionReportModel.GroupHeader groupHeader;
		private GrapeCity.ActiveReports.SectionReportModel.GroupFooter groupFooter;
		private GrapeCity.ActiveReports.SectionReportModel.TextBox TITLE;
		private GrapeCity.ActiveReports.SectionReportModel.TextBox SYUSSEKI_BANGO;
		private GrapeCity.ActiveReports.SectionReportModel.TextBox JIDO_NAME;
		private GrapeCity.ActiveReports.SectionReportModel.TextBox HEAD_BANGO;
		private GrapeCity.ActiveReports.SectionReportModel.TextBox TextBox2;
		private GrapeCity.ActiveReports.SectionReportModel.TextBox HEAD_JIDO_NAME;
		private GrapeCity.ActiveReports.SectionReportModel.TextBox KYOKA_NAME;
		private GrapeCity.ActiveReports.SectionReportModel.TextBox TANGEN_COUNT;
		private GrapeCity.ActiveReports.SectionReportModel.TextBox KANTEN_NAME;
		private GrapeCity.ActiveReports.SectionReportModel.TextBox HYOKA;
		private GrapeCity.ActiveReports.SectionReportModel.ReportHeader reportHeader;
		private GrapeCity.ActiveReports.SectionReportModel.ReportFooter reportFooter;
		private GrapeCity.ActiveReports.SectionReportModel.TextBox HIDDEN_JIDO_NAME;
		private GrapeCity.ActiveReports.SectionReportModel.TextBox R_HEAD_BOX_TEACHER_NAME;
		private GrapeCity.ActiveReports.SectionReportModel.TextBox R_HEAD_LABEL_TEACHER_NAME;
		private GrapeCity.ActiveReports.SectionReportModel.TextBox R_HEAD_LABEL_TITLE;
		private GrapeCity.ActiveReports.SectionReportModel.TextBox R_HEAD_BOX_JIDO_NAME;
		private GrapeCity.ActiveReports.SectionReportModel.TextBox R_HEAD_STAMP_1;
		private GrapeCity.ActiveReports.SectionReportModel.TextBox R_HEAD_STAMP_2;
		private GrapeCity.ActiveReports.SectionReportModel.TextBox R_HEAD_STAMP_3;
		private GrapeCity.ActiveReports.SectionReportModel.TextBox R_HEAD_STAMP_4;
		#endregion Section フィールド
	}//end class
}//end namespace
