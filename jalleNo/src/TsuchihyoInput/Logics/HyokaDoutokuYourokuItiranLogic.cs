/*
 * Builds the grid layout and data tables for a per-student list of moral-education text, and
 * writes the edited text back through the data context. The term rows come from the fixed
 * gakkiList, filtered by the setting's term-system code. When DispGakkiAll equals GAKKI_ALL, only
 * the entry whose GAKKI_CD equals Constants.GakkiCdYouroku is kept; otherwise every entry of that
 * system is kept. AddDataColumnLeft lays out the read-only part (number, name, term label) and
 * AddDataColumnRight the editable part (one NAIYO_ cell per term), and both walk the same filtered
 * list from row 1 so their rows line up. CreateDoutokuForGridData fills a table whose GAKKI_DISP_
 * and NAIYO_ column names match those settings, and SetDoutokuData reads the NAIYO_ columns back
 * and stores only the record-term text.
 */
using System;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Xml.Linq;
using System.Reflection;
using zaltaZo.Common.Logics;
using zaltaZo.Common.Utils;
using zaltaZo.TsuchihyoInput.Logics;
using zaltaZo.Data.Models;
using zaltaZo.Data.Entities;
using zaltaZo.Data.Constants;
using zaltaZo.Data.Enums;
using zaltaZo.Common.Misc;

namespace jalleNo.TsuchihyoInput.Logics
{
	public class HyokaDoutokuYourokuItiranLogic : HyokaDoutokuItiranLogic
						,IHyokaDoutokuYourokuItiranLogic
	{
		/// <summary>
		/// Fixed term table: GAKKI_TYPE_CD 3 has three terms and type 2 has two, and each type also
		/// has a GAKKI_CD 99 entry labelled as the record. Methods select from it by
		/// setting.GakkiseiCd, so any other code yields an empty list: no term rows, gakkiCount 0
		/// and no GAKKI_DISP_ or NAIYO_ columns.
		/// </summary>
		private GakkiData[] gakkiList = new GakkiData[]
		{
			new GakkiData() { GAKKI_TYPE_CD = 3, GAKKI_CD = 99, GAKKI_NAME = "要録" },
			new GakkiData() { GAKKI_TYPE_CD = 3, GAKKI_CD = 1, GAKKI_NAME = "1学期" },
			new GakkiData() { GAKKI_TYPE_CD = 3, GAKKI_CD = 2, GAKKI_NAME = "2学期" },
			new GakkiData() { GAKKI_TYPE_CD = 3, GAKKI_CD = 3, GAKKI_NAME = "3学期" },
			new GakkiData() { GAKKI_TYPE_CD = 2, GAKKI_CD = 99, GAKKI_NAME = "要録" },
			new GakkiData() { GAKKI_TYPE_CD = 2, GAKKI_CD = 4, GAKKI_NAME = "前期" },
			new GakkiData() { GAKKI_TYPE_CD = 2, GAKKI_CD = 5, GAKKI_NAME = "後期" }
		};
		/// <summary>
		/// Line count for the fixed height of non-record term rows: fixHeight = defaultFontHeight *
		/// 6 + 4, so a font height of 12 gives 76.
		/// </summary>
		private const int FIXLINES = 6;

		public HyokaDoutokuYourokuItiranLogic()
		{
			// AddDataColumnRight checks pageType together with isDataLock to decide whether the
			// NAIYO_ cells are locked.
			this.pageType = PAGE_INPUT_TYPE.SHIDOU_YOUROKU;
		}

		/// <summary>
		/// Returns the left grid's column settings. Through the out parameters it also returns the
		/// record-cell size, the fixed row height and the number of term rows, which the caller
		/// uses to align both grids.
		/// </summary>
		public List<AddGridColumnSetting> AddDataColumnLeft(
				XElement xelm,
				CurrentSettingValues setting,
				out Size customSize,
				out int fixHeight,
				out int gakkiCount)
		{
			// defaultFont is replaced on every call and is the font measured for the cell size
			// below.
			this.defaultFont = new Font("ＭＳ ゴシック", this.gridScaleData.FONT_SIZE_SCORE, FontStyle.Regular);
			// Example: GakkiseiCd 3 with a setting other than GAKKI_ALL gives four entries in
			// array order (record, 1, 2, 3), so gakkiCount is 4; with GAKKI_ALL only the record
			// entry remains and gakkiCount is 1.
			List<GakkiData> gakkiAry = setting.DispGakkiAll == DISP_GAKKI_ALL.GAKKI_ALL
					 ? this.gakkiList.Where(q => q.GAKKI_TYPE_CD == setting.GakkiseiCd && q.GAKKI_CD == Constants.GakkiCdYouroku).ToList()
					 : this.gakkiList.Where(q => q.GAKKI_TYPE_CD == setting.GakkiseiCd).ToList();
			gakkiCount = gakkiAry.Count();

			DefaultCustomSettingData defaultSetting = this.GetDefaultSettingData();

			List<AddGridColumnSetting> columns = new List<AddGridColumnSetting>();

			XElement tmp = this.GetValueOfCustomReportSetting(xelm, "DEFAULT");
			// The LineCols attribute of the DEFAULT custom setting gives the number of text lines
			// for the record cell, and DefaultLineRows is used when the setting is absent. A
			// present element without that attribute, or with a non-numeric value, throws.
			int lines = tmp != null ? int.Parse(tmp.Attribute("LineCols").Value) : defaultSetting.DefaultLineRows;
			// Measured for a length of 1; the left grid uses only the resulting Height.
			customSize = this.GetCellWidthAndHeightOfWinGrid(lines, 1, this.defaultFont);
			fixHeight = (int)(this.defaultFontHeight * FIXLINES) + 4;

			int seqCol = 0;
			// Number and name sit at columns 0 and 1 from row 0 and span gakkiCount rows, so one
			// student block stands beside its term rows.
			columns.Add(new AddGridColumnSetting()
			{
				ColumnName = "SYUSSEKI_BANGO",
				HeaderCaption = "番号",
				OriginXY = new int[] { seqCol, 0 },
				SpanXY = new int[] { 1, gakkiCount },
				PreferredCellSizeWH = new Size(this.gridScaleData.SYUSSEKIBANGO_WIDTH, this.gridScaleData.DEFAULT_HEIGHT),
				PreferredLabelSizeWH = new Size(this.gridScaleData.SYUSSEKIBANGO_WIDTH, this.gridScaleData.DEFAULT_HEIGHT),
				HeaderTextHAlign = InfragisticsHAlign.Center,
				TextHAlign = InfragisticsHAlign.Center,
				IsReadOnly = true,
				BackColor = Color.LightYellow,
				HeaderFontSize = this.gridScaleData.FONT_SIZE_CAPTION,
				CellFontSize = this.gridScaleData.FONT_SIZE_SYUKKETU_BANGO
			});
			columns.Add(new AddGridColumnSetting()
			{
				ColumnName = "JIDO_NAME",
				HeaderCaption = "名　前",
				OriginXY = new int[] { ++seqCol, 0 },
				SpanXY = new int[] { 1, gakkiCount },
				PreferredCellSizeWH = new Size(this.gridScaleData.JIDO_NAME_WIDTH, this.gridScaleData.DEFAULT_HEIGHT),
				PreferredLabelSizeWH = new Size(this.gridScaleData.JIDO_NAME_WIDTH, this.gridScaleData.DEFAULT_HEIGHT),
				HeaderTextHAlign = InfragisticsHAlign.Center,
				IsReadOnly = true,
				BackColor = Color.LightYellow,
				HeaderFontSize = this.gridScaleData.FONT_SIZE_CAPTION,
				CellFontSize = this.gridScaleData.FONT_SIZE_JIDO_NAME
			});
			// Header cell of the term column; the per-term label cells below reuse its column
			// index, because seqCol stays at 2.
			columns.Add(new AddGridColumnSetting()
			{
				ColumnName = "HEAD_GAKKI",
				HeaderCaption = "学 期",
				OriginXY = new int[] { ++seqCol, 0 },
				SpanXY = new int[] { 1, 1 },
				PreferredLabelSizeWH = new Size(this.gridScaleData.GAKKI_WIDTH, this.gridScaleData.DEFAULT_HEIGHT),
				LabelPosition = InfragisticsLabelPosition.Top,
				HeaderTextHAlign = InfragisticsHAlign.Center,
				IsReadOnly = true,
				BackColor = Color.LightYellow,
				HeaderFontSize = this.gridScaleData.FONT_SIZE_CAPTION,
			});
			// Each term label is placed on its own row in the third column, stacked from row 1 in
			// the order of gakkiAry.
			int saved = 1;
			foreach (var item in gakkiAry.ToList())
			{
				// Record rows get the configurable height and other terms get the fixed six-line
				// height; the right grid applies the same rule, so the two sides match row by row.
				int height = ((item.GAKKI_CD != Constants.GakkiCdYouroku) ? fixHeight : customSize.Height);

				columns.Add(new AddGridColumnSetting()
				{
					ColumnName = "GAKKI_DISP_" + item.GAKKI_CD,
					HeaderCaption = string.Empty,
					OriginXY = new int[] { seqCol, saved },
					SpanXY = new int[] { 1, 1 },
					PreferredCellSizeWH = new Size(this.gridScaleData.GAKKI_WIDTH, height),
					LabelPosition = InfragisticsLabelPosition.Left,
					TextHAlign = InfragisticsHAlign.Center,
					TextVAlign = InfragisticsVAlign.Middle,
					IsReadOnly = true,
					CellFontName = "ＭＳ ゴシック",
					CellFontSize = this.gridScaleData.FONT_SIZE_CAPTION,
					BackColor = Color.LightYellow
				});
				saved++;
			}
			// All other JidoData properties become hidden columns (InnerFlg), so the student
			// fields in the bound data have a setting but stay out of view.
			string[] visibleFlds = { "JIDO_NAME", "SYUSSEKI_BANGO" };
			Type sampleCol = typeof(JidoData);
			PropertyInfo[] fields = sampleCol.GetProperties();
			foreach (var fld in fields)
			{
				if (!visibleFlds.Contains(fld.Name))
				{
					columns.Add(new AddGridColumnSetting
					{
						ColumnName = fld.Name,
						HeaderCaption = string.Empty,
						InnerFlg = true
					});
				}
			}
			return columns;
		}

		/// <summary>
		/// Returns the right grid's column settings with the same out values as AddDataColumnLeft.
		/// Here the cell width also comes from the LineLength attribute of the NAIYO setting, or
		/// from DefaultCols when that setting is absent.
		/// </summary>
		public List<AddGridColumnSetting> AddDataColumnRight(
			XElement xelm
		  , CurrentSettingValues setting
		  , out Size customSize
		  , out int fixHeight
		  , out int gakkiCount)
		{
			this.defaultFont = new Font("ＭＳ ゴシック", this.gridScaleData.FONT_SIZE_SCORE, FontStyle.Regular);
			List<GakkiData> gakkiAry = setting.DispGakkiAll == DISP_GAKKI_ALL.GAKKI_ALL
				? this.gakkiList.Where(q => q.GAKKI_TYPE_CD == setting.GakkiseiCd && q.GAKKI_CD == Constants.GakkiCdYouroku).ToList()
				: this.gakkiList.Where(q => q.GAKKI_TYPE_CD == setting.GakkiseiCd).ToList();
			gakkiCount = gakkiAry.Count();
			List<AddGridColumnSetting> columns = new List<AddGridColumnSetting>();

			DefaultCustomSettingData defaultSetting = this.GetDefaultSettingData();

			XElement tmp = this.GetValueOfCustomReportSetting(xelm, "DEFAULT");
			int lines = tmp != null ? int.Parse(tmp.Attribute("LineCols").Value) : defaultSetting.DefaultLineRows;

			tmp = this.GetValueOfCustomReportSetting(xelm, "NAIYO");
			int length = tmp != null ? int.Parse(tmp.Attribute("LineLength").Value) : defaultSetting.DefaultCols;

			// Lines and length are measured together here. A resulting Width of 0 or less hides
			// the header and every NAIYO_ column below through InnerFlg.
			customSize = this.GetCellWidthAndHeightOfWinGrid(lines, length, this.defaultFont);
			fixHeight = (int)(this.defaultFontHeight * FIXLINES) + 4;

			// seqCol is pre-incremented, so the text header sits at column index 1 of this grid
			// and the per-term cells reuse that index.
			int seqCol = 0;
			columns.Add(new AddGridColumnSetting
			{
				InnerFlg = customSize.Width > 0 ? false : true,
				ColumnName = "HEAD_NAIYO",
				HeaderCaption = "学習状況及び道徳性に係る成長の様子",
				OriginXY = new int[] { ++seqCol, 0 },
				SpanXY = new int[] { 1, 1 },
				PreferredLabelSizeWH = new Size(customSize.Width, this.gridScaleData.DEFAULT_HEIGHT),
				LabelPosition = InfragisticsLabelPosition.Top,
				HeaderTextHAlign = InfragisticsHAlign.Center,
				HeaderFontSize = this.gridScaleData.FONT_SIZE_CAPTION,
				CellFontName = "ＭＳ ゴシック"
			});

			int saved = 1;
			foreach (var item in gakkiAry.ToList())
			{
				string suffix = item.GAKKI_CD.ToString();
				int height = item.GAKKI_CD != Constants.GakkiCdYouroku ? fixHeight : customSize.Height;

				// GAKKI_DISP_ is hidden here because the left grid shows the term label; the
				// setting exists because the bound table carries that column.
				columns.Add(new AddGridColumnSetting
				{
					InnerFlg = true,
					ColumnName = "GAKKI_DISP_" + suffix,
					HeaderCaption = string.Empty
				});
				// Editable text cell at row saved, one row per term starting at 1 below the
				// header. It becomes read-only and drawn in DATALOCK_COLOR when isDataLock is
				// true, since the constructor sets pageType to SHIDOU_YOUROKU.
				columns.Add(new AddGridColumnSetting
				{
					InnerFlg = customSize.Width > 0 ? false : true,
					ColumnName = "NAIYO_" + suffix,
					HeaderCaption = string.Empty,
					OriginXY = new int[] { seqCol, saved },
					SpanXY = new int[] { 1, 1 },
					PreferredCellSizeWH = new Size(customSize.Width, height),
					HeaderTextHAlign = InfragisticsHAlign.Center,
					CellMultiLine = InfragisticsDefaultableBoolean.True,
					CellTrimText = InfragisticsTextTrimming.EllipsisCharacter,
					LabelPosition = InfragisticsLabelPosition.Left,
					BackColor = this.isDataLock == true && this.pageType == PAGE_INPUT_TYPE.SHIDOU_YOUROKU ? Constants.DATALOCK_COLOR : Color.White,
					IsReadOnly = this.isDataLock == true && this.pageType == PAGE_INPUT_TYPE.SHIDOU_YOUROKU,
					CellFontSize = this.gridScaleData.FONT_SIZE_SCORE,
					CellFontName = "ＭＳ ゴシック",
					TextHAlign = InfragisticsHAlign.Left,
					TextVAlign = InfragisticsVAlign.Top,
					ImeMode = ImeMode.On
				});
				saved++;
			}
			// Hidden identifier columns of the bound table; JIDO_CD is the value SetDoutokuData
			// reads back for each row.
			columns.Add(new AddGridColumnSetting { ColumnName = "SYUSSEKI_BANGO", HeaderCaption = string.Empty, InnerFlg = true });
			columns.Add(new AddGridColumnSetting { ColumnName = "JIDO_SYUSSEKI_BANGO", HeaderCaption = string.Empty, InnerFlg = true });
			columns.Add(new AddGridColumnSetting { ColumnName = "JIDO_NAME", HeaderCaption = string.Empty, InnerFlg = true });
			columns.Add(new AddGridColumnSetting { ColumnName = "JIDO_CD", HeaderCaption = string.Empty, InnerFlg = true });
			columns.Add(new AddGridColumnSetting { ColumnName = "GAKKI_NAME", HeaderCaption = string.Empty, InnerFlg = true });
			columns.Add(new AddGridColumnSetting { ColumnName = "GAKKI_CD", HeaderCaption = string.Empty, InnerFlg = true });
			return columns;
		}

		/// <summary>
		/// Lists the term names of the selected system as rows, reusing the SYUSSEKI_BANGO and
		/// JIDO_NAME column names: numbers run 1, 2, 3 and so on, and JIDO_NAME holds the term
		/// name. Unlike the other builders it ignores DispGakkiAll. Failures are logged and
		/// rethrown wrapped in ApplicationException.
		/// </summary>
		public DataTable GetGakkiListData(CurrentSettingValues setting)
		{
			DataTable ret = new DataTable();
			try
			{
				ret.Columns.Add("SYUSSEKI_BANGO", typeof(int));
				ret.Columns.Add("JIDO_NAME", typeof(string));
				List<GakkiData> gakkiList = this.gakkiList.Where(q => q.GAKKI_TYPE_CD == setting.GakkiseiCd).ToList();
				int count = 0;
				foreach (var item in gakkiList)
				{
					DataRow newRow = ret.NewRow();
					newRow["SYUSSEKI_BANGO"] = ++count;
					newRow["JIDO_NAME"] = item.GAKKI_NAME;
					ret.Rows.Add(newRow);
				}
			}
			catch (Exception ex)
			{
				LoggerWrap.Error(ex.Message, ex.StackTrace);
				throw new ApplicationException("学期データの取得に失敗しました。", ex);
			}
			return ret;
		}

		public DataTable GetJidoData(List<JidoData> jidoData, CurrentSettingValues setting)
		{
			// The condition is written negated compared with the column builders but selects the
			// same entries: all terms of the system unless DispGakkiAll is GAKKI_ALL.
			List<GakkiData> gakkiAry = setting.DispGakkiAll != DISP_GAKKI_ALL.GAKKI_ALL
				?this.gakkiList.Where(q => q.GAKKI_TYPE_CD == setting.GakkiseiCd).ToList()
				:this.gakkiList.Where(q => q.GAKKI_TYPE_CD == setting.GakkiseiCd && q.GAKKI_CD == Constants.GakkiCdYouroku).ToList();
			// One row per student, with each GAKKI_DISP_ column holding the term name; exceptions
			// pass through unwrapped.
			DataTable retData = new DataTable();
			try
			{
				retData.Columns.Add("SYUSSEKI_BANGO", typeof(int));
				retData.Columns.Add("JIDO_CD", typeof(int));
				retData.Columns.Add("JIDO_NAME", typeof(string));

				foreach (var item in gakkiAry.ToList())
				{
					retData.Columns.Add("GAKKI_DISP_" + item.GAKKI_CD, typeof(string));
				}

				foreach (var item in jidoData.ToList())
				{
					DataRow newRow = retData.NewRow();
					newRow["SYUSSEKI_BANGO"] = item.SYUSSEKI_BANGO;
					newRow["JIDO_CD"] = item.JIDO_CD;
					newRow["JIDO_NAME"] = item.JIDO_NAME;

					foreach (var gakki in gakkiAry.ToList())
					{
						newRow["GAKKI_DISP_" + gakki.GAKKI_CD] = gakki.GAKKI_NAME;
					}

					retData.Rows.Add(newRow);
				}
			}
			finally
			{
			}
			return retData;
		}

		/// <summary>
		/// Builds the grid's bound table from records already loaded. For the same setting, its
		/// GAKKI_DISP_ and NAIYO_ column names match those from AddDataColumnLeft and
		/// AddDataColumnRight, and the attendance number is copied into both SYUSSEKI_BANGO and
		/// JIDO_SYUSSEKI_BANGO.
		/// </summary>
		public DataTable CreateDoutokuForGridData(
						List<DOUTOKU_DAT> cacheData
					  , List<JidoData> jidoData
					  , CurrentSettingValues setting
					  , bool isJidoAll)
		{
			DataTable retData = new DataTable();
			try
			{
				List<GakkiData> gakkiAry = setting.DispGakkiAll != DISP_GAKKI_ALL.GAKKI_ALL
					? this.gakkiList.Where(q => q.GAKKI_TYPE_CD == setting.GakkiseiCd).ToList()
					: this.gakkiList.Where(q => q.GAKKI_TYPE_CD == setting.GakkiseiCd && q.GAKKI_CD == Constants.GakkiCdYouroku).ToList();
				retData.Columns.Add("SYUSSEKI_BANGO", typeof(int));
				retData.Columns.Add("JIDO_SYUSSEKI_BANGO", typeof(int));
				retData.Columns.Add("JIDO_CD", typeof(int));
				retData.Columns.Add("JIDO_NAME", typeof(string));
				// OrderBy is stable, so when several records share a term and student code,
				// FirstOrDefault below picks the earliest one in cacheData's order.
				List<DOUTOKU_DAT> dat = cacheData.OrderBy(o => o.GAKKI_CD).ToList();

                foreach (var item in gakkiAry.ToList())
				{
					string suffix = item.GAKKI_CD.ToString();
					retData.Columns.Add("GAKKI_DISP_" + item.GAKKI_CD, typeof(string));
					retData.Columns.Add("NAIYO_" + suffix, typeof(string));
				}

				foreach (var jido in jidoData.ToList())
				{
					DataRow newRow = retData.NewRow();
					newRow["SYUSSEKI_BANGO"] = jido.SYUSSEKI_BANGO;
					newRow["JIDO_SYUSSEKI_BANGO"] = jido.SYUSSEKI_BANGO;
					newRow["JIDO_NAME"] = jido.JIDO_NAME;
					newRow["JIDO_CD"] = jido.JIDO_CD;

					foreach (var gakki in gakkiAry.ToList())
					{
						var suffix = gakki.GAKKI_CD.ToString();
						newRow["GAKKI_DISP_" + gakki.GAKKI_CD] = gakki.GAKKI_NAME;
						// Linear search for each student and term. A missing record leaves the
						// NAIYO_ cell as DBNull, which SetDoutokuData stores as null.
						var doutoku = dat.FirstOrDefault(q => q.GAKKI_CD == gakki.GAKKI_CD && q.JIDO_CD == jido.JIDO_CD);
						if(doutoku != null){
							newRow["NAIYO_" + suffix] = doutoku.NAIYO;
						}
					}
					retData.Rows.Add(newRow);
				}
			}
			catch (Exception ex)
			{
				LoggerWrap.Error(ex.Message, ex.StackTrace);
				throw new ApplicationException("道徳のデータ取得に失敗しました。", ex);
			}
			return retData;
		}

		/// <summary>
		/// Builds the same table as the overload above, but loads the records for setting.ClassCd
		/// from the data context instead of taking a cache.
		/// </summary>
		public DataTable CreateDoutokuForGridData(
						TsuchihyoDataContext dc
					  , List<JidoData> jidoData
					  , CurrentSettingValues setting
					  , bool isJidoAll)
		{
			DataTable retData = new DataTable();
			try
			{
				List<GakkiData> gakkiAry = setting.DispGakkiAll != DISP_GAKKI_ALL.GAKKI_ALL
					? this.gakkiList.Where(q => q.GAKKI_TYPE_CD == setting.GakkiseiCd).ToList()
					: this.gakkiList.Where(q => q.GAKKI_TYPE_CD == setting.GakkiseiCd && q.GAKKI_CD == Constants.GakkiCdYouroku).ToList();
				retData.Columns.Add("SYUSSEKI_BANGO", typeof(int));
				retData.Columns.Add("JIDO_SYUSSEKI_BANGO", typeof(int));
				retData.Columns.Add("JIDO_CD", typeof(int));
				retData.Columns.Add("JIDO_NAME", typeof(string));

                List<DOUTOKU_DAT> dat = dc.DOUTOKU_DAT.FindLlstByClassCd(setting.ClassCd).OrderBy(o => o.GAKKI_CD).ToList();

                foreach (var item in gakkiAry.ToList())
				{
					string suffix = item.GAKKI_CD.ToString();
					retData.Columns.Add("GAKKI_DISP_" + item.GAKKI_CD, typeof(string));
					retData.Columns.Add("NAIYO_" + suffix, typeof(string));
				}

				foreach (var jido in jidoData.ToList())
				{
					DataRow newRow = retData.NewRow();
					newRow["SYUSSEKI_BANGO"] = jido.SYUSSEKI_BANGO;
					newRow["JIDO_SYUSSEKI_BANGO"] = jido.SYUSSEKI_BANGO;
					newRow["JIDO_NAME"] = jido.JIDO_NAME;
					newRow["JIDO_CD"] = jido.JIDO_CD;

					foreach (var gakki in gakkiAry.ToList())
					{
						var suffix = gakki.GAKKI_CD.ToString();
						newRow["GAKKI_DISP_" + gakki.GAKKI_CD] = gakki.GAKKI_NAME;
						var doutoku = dat.FirstOrDefault(q => q.GAKKI_CD == gakki.GAKKI_CD && q.JIDO_CD == jido.JIDO_CD);
						if (doutoku != null)
						{
							newRow["NAIYO_" + suffix] = doutoku.NAIYO;
						}
					}
					retData.Rows.Add(newRow);
				}
			}
			catch (Exception ex)
			{
				LoggerWrap.Error(ex.Message, ex.StackTrace);
				throw new ApplicationException("道徳のデータ取得に失敗しました。", ex);
			}
			return retData;
		}

		/// <summary>
		/// Replaces the class's stored record-term text with the NAIYO_ values in the table. The
		/// outcome is reported as a status instead of an exception.
		/// </summary>
		public ResultEnumStatus SetDoutokuData(
				TsuchihyoDataContext dc
			  , DataTable doutokuDataTable
			  , CurrentSettingValues setting)
		{
			ResultEnumStatus retResult = ResultEnumStatus.ProcessingSuccess;
			try
			{
				// Creates the table on first use so the delete and inserts below have a target.
				if (!dc.DOUTOKU_DAT.IsConfirmTable("DOUTOKU_DAT", "TABLE"))
				{
					dc.DOUTOKU_DAT.CreateTable();
				}
				// Deletes the class's GAKKI_CD 99 rows before inserting, so saving again does not
				// add duplicate records; a false result stops before any insert.
				if (!dc.DOUTOKU_DAT.DeleteByClassCdAndGakkiCd(setting.ClassCd, 99))
				{
					return ResultEnumStatus.ExceedColumnWordCount;
				}
				// The insert is prepared once here, before the per-cell ExecuteParametrerOfInsert
				// calls.
				dc.DOUTOKU_DAT.SetPrepareOfInsert();
				foreach (DataRow row in doutokuDataTable.Rows)
				{
					foreach (DataColumn col in doutokuDataTable.Columns)
					{
						if (col.ColumnName.StartsWith("NAIYO_"))
						{
							// Example: NAIYO_99 splits into NAIYO and 99, giving gakkiCd 99.
							// Columns of other terms are skipped, so only record text is written.
							// A non-numeric suffix throws and ends in the catch below.
							string[] parts = col.ColumnName.Split('_');
							int gakkiCd = int.Parse(parts[1]);
							if(gakkiCd != Constants.GakkiCdYouroku){ continue; }
							DOUTOKU_DAT newData = new DOUTOKU_DAT();
							newData.GAKUNEN_CD = setting.GakunenCd;
							newData.CLASS_CD = setting.ClassCd;
							newData.GAKKI_CD = gakkiCd;
							newData.JIDO_CD = (int)row["JIDO_CD"];
							// The text is read from the NAIYO_99 column by name, and DBNull
							// becomes null.
							newData.NAIYO = !object.Equals(row["NAIYO_99"], DBNull.Value) ? row["NAIYO_99"].ToString() : null;
							// The first failed insert returns at once, and the later cells and
							// rows are not processed.
							if (!dc.DOUTOKU_DAT.ExecuteParametrerOfInsert(newData))
							{
								return ResultEnumStatus.ExceedColumnWordCount;
							}
						}
					}
				}
			}
			catch (Exception ex)
			{
				// Any exception, including a DBNull JIDO_CD cast to int, is logged as a warning
				// and returned as ExceedColumnWordCount. That is the same status used for the
				// failed delete and insert.
				LoggerWrap.Warning(ex.Message, ex.StackTrace);
				return ResultEnumStatus.ExceedColumnWordCount;
			}
			return retResult;
		}
	}
}
