/*
 * Reads, shows and saves custom example sentences kept in an XML file under setting elements keyed
 * by grade code and, optionally, class code. SetScaleOfGrid must run before AddDataColumnLeft,
 * because every column size and font comes from the gridScaleData it builds.
 * CreateCustomBunreiForGridData turns matching data elements into a four-column DataTable whose
 * column names match the grid columns. WriteBunreiForGridData takes such a table back, updates
 * entries by target code, appends new ones, and saves the file. Failures in the XML methods are
 * logged, not thrown.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using System.Xml.Linq;
using jalleNo.Common.Logics;
using zaltaZo.Common.Misc;
using zaltaZo.Common.Utils;
using zaltaZo.Data.Enums;
using zaltaZo.Settei.Logics;

namespace jalleNo.Settei.Logics
{
	internal class SetteiCustomBunreiLogic : BaseLogic, ISetteiCustomBunreiLogic
	{
		/// <summary>
		/// Large-font mode scales the base cell size by 1.5 (width 90 becomes 135, height 120
		/// becomes 180) and raises the caption and score fonts from 9 and 12 to 14 and 16.
		/// </summary>
		public override void SetScaleOfGrid(zaltaZo.Data.Entities.CurrentSettingValues setting)
		{
			this.gridScaleData = new zaltaZo.Data.Entities.GridScaleData();

			this.gridScaleData.DEFAULT_WIDTH = setting.AppRecodeData.IsLargeFontMode ? 135 : 90;
			this.gridScaleData.DEFAULT_HEIGHT = setting.AppRecodeData.IsLargeFontMode ? 180 : 120;
			this.gridScaleData.FONT_SIZE_CAPTION = setting.AppRecodeData.IsLargeFontMode ? 14F : 9F;
			this.gridScaleData.FONT_SIZE_SCORE = setting.AppRecodeData.IsLargeFontMode ? 16F : 12F;
		}
		#region Grid Management

		public List<AddGridColumnSetting> AddDataColumnLeft()
		{
			// 一覧 カラムの追加設定 左ペイン用
			List<AddGridColumnSetting> settingColList = new List<AddGridColumnSetting>();
			// gPoint is the column's X origin; later columns pre-increment it, so the four columns
			// sit at X 0 to 3 in one row.
			int gPoint = 0;


			settingColList.Add(
				new AddGridColumnSetting
				{
					ColumnName = "TARGET_CODE",
					HeaderCaption = "No",
					OriginXY = new[] { gPoint, 0 }, 
					SpanXY = new[] { 1, 1 },
					PreferredCellSizeWH = new Size(this.gridScaleData.DEFAULT_WIDTH / 2, this.gridScaleData.DEFAULT_HEIGHT / 3),
					PreferredLabelSizeWH = new Size(this.gridScaleData.DEFAULT_WIDTH / 2, this.gridScaleData.DEFAULT_HEIGHT / 4),
					HeaderTextHAlign = InfragisticsHAlign.Center,
					TextHAlign = InfragisticsHAlign.Center,
					IsReadOnly = true,
					BackColor = Color.LightYellow,
					HeaderFontSize = this.gridScaleData.FONT_SIZE_CAPTION,
					CellFontSize = this.gridScaleData.FONT_SIZE_SCORE,
					InnerFlg = true
				});

			settingColList.Add(
				new AddGridColumnSetting
				{
					ColumnName = "DATE_TIME",
					HeaderCaption = "日付",
					OriginXY = new[] { ++gPoint, 0 },
					SpanXY = new[] { 1, 1 },
					PreferredCellSizeWH = new Size(this.gridScaleData.DEFAULT_WIDTH / 2, this.gridScaleData.DEFAULT_HEIGHT),
					PreferredLabelSizeWH = new Size(this.gridScaleData.DEFAULT_WIDTH / 2, this.gridScaleData.DEFAULT_HEIGHT / 4),
					HeaderTextHAlign = InfragisticsHAlign.Center,
					TextHAlign = InfragisticsHAlign.Center,
					IsReadOnly = true,
					BackColor = Color.LightYellow,
					HeaderFontSize = this.gridScaleData.FONT_SIZE_CAPTION,
					CellFontSize = this.gridScaleData.FONT_SIZE_SCORE
				});

			// The text column is four base widths wide, 360 normally and 540 in large-font mode.
			// It wraps over several lines, trims with an ellipsis at a word break, and turns the
			// IME on for typing.
			settingColList.Add(
				new AddGridColumnSetting
				{
					ColumnName = "NAIYO",
					HeaderCaption = "所見",
					OriginXY = new[] { ++gPoint, 0 },
					SpanXY = new[] { 1, 1 },
					PreferredCellSizeWH = new Size(this.gridScaleData.DEFAULT_WIDTH * 4, this.gridScaleData.DEFAULT_HEIGHT),
					PreferredLabelSizeWH = new Size(this.gridScaleData.DEFAULT_WIDTH * 4, this.gridScaleData.DEFAULT_HEIGHT / 4),
					HeaderTextHAlign = InfragisticsHAlign.Center,
					HeaderFontSize = this.gridScaleData.FONT_SIZE_CAPTION,
					CellFontSize = this.gridScaleData.FONT_SIZE_SCORE,
					CellFontName = "ＭＳ ゴシック",
					CellMultiLine = InfragisticsDefaultableBoolean.True,
					CellTrimText = InfragisticsTextTrimming.EllipsisWord,
					TextHAlign = InfragisticsHAlign.Left,
					TextVAlign = InfragisticsVAlign.Top, 
					ImeMode = ImeMode.On

				});


			settingColList.Add(
				new AddGridColumnSetting
				{
					ColumnName = "MEMO",
					HeaderCaption = "メモ",
					OriginXY = new[] { ++gPoint, 0 },
					SpanXY = new[] { 1, 1 },
					PreferredCellSizeWH = new Size(this.gridScaleData.DEFAULT_WIDTH * 3, this.gridScaleData.DEFAULT_HEIGHT),
					PreferredLabelSizeWH = new Size(this.gridScaleData.DEFAULT_WIDTH * 3, this.gridScaleData.DEFAULT_HEIGHT / 4),
					HeaderTextHAlign = InfragisticsHAlign.Center,
					HeaderFontSize = this.gridScaleData.FONT_SIZE_CAPTION,
					CellFontSize = this.gridScaleData.FONT_SIZE_SCORE,
					CellFontName = "ＭＳ ゴシック",
					CellMultiLine = InfragisticsDefaultableBoolean.True,
					CellTrimText = InfragisticsTextTrimming.EllipsisWord,
					TextHAlign = InfragisticsHAlign.Left,
					TextVAlign = InfragisticsVAlign.Top, 
					ImeMode = ImeMode.On

				});

			return settingColList;
		}

		#endregion
		/// <summary>
		/// A classCd of 0 selects only by grade, so data from every setting element of that grade
		/// is gathered.
		/// </summary>
		public DataTable CreateCustomBunreiForGridData(string xmlFilePath, int gakunenCd, int classCd)
		{
			DataTable dtCustomBunreiData = new DataTable();
			dtCustomBunreiData.Columns.Add("TARGET_CODE", typeof(System.String));
			dtCustomBunreiData.Columns.Add("DATE_TIME", typeof(System.String));
			dtCustomBunreiData.Columns.Add("NAIYO", typeof(System.String));
			dtCustomBunreiData.Columns.Add("MEMO", typeof(System.String));

			IEnumerable<XElement> items = null;
			XDocument xmldoc = new XDocument();

			try
			{
				xmldoc = XDocument.Load(xmlFilePath);

				if (classCd == 0)
				{
					// The query is lazy and runs in the foreach below. A setting or data element
					// missing an attribute makes .Value throw there, and the catch logs it and
					// returns the rows added so far.
					items = xmldoc.Element("root")
								.Elements("setting")
								.Where(p => p.Attribute("gakunencd").Value.Equals(gakunenCd.ToString())).Elements("data");
				}
				else
				{
					items = xmldoc.Element("root")
								.Elements("setting")
								.Where(p => p.Attribute("gakunencd").Value.Equals(gakunenCd.ToString())
										&& p.Attribute("classcd").Value.Equals(classCd.ToString())).Elements("data");
				}

				foreach (var item in items)
				{
					DataRow newDR         = dtCustomBunreiData.NewRow();
					newDR["TARGET_CODE"]  = item.Attribute("targetcd").Value.ToString();
					newDR["DATE_TIME"]    = item.Attribute("date").Value.ToString();
					newDR["NAIYO"]        = item.Attribute("text").Value.ToString();
					newDR["MEMO"]         = item.Attribute("memo").Value.ToString();
					// Inserting at index 0 reverses file order: data elements A, B, C become rows
					// C, B, A.
					dtCustomBunreiData.Rows.InsertAt(newDR, 0);
				}
			}
			catch (Exception ex)
			{
				// On a missing or malformed file the table is still returned, with its four
				// columns and no rows.
				LoggerWrap.Error(ex.Message, ex.StackTrace);
			}

			return dtCustomBunreiData;
		}

		/// <summary>
		/// Returns false if any step throws. The file is saved only after every row has been
		/// handled without an exception.
		/// </summary>
		public bool WriteBunreiForGridData(string xmlFilePath, int gakunenCd, int classCd, DataTable dtCustomBunreiData)
		{

			bool retVal = true;

			XElement classElement         = null;
			IEnumerable<XElement> items   = null;

			XDocument xmldoc              = new XDocument();

			try
			{
				xmldoc = XDocument.Load(xmlFilePath);

				if (classCd == 0)
				{
					// classElement is only the first matching setting, which new entries are
					// appended to. items spans the data under all matching settings.
					classElement = xmldoc.Element("root")
											.Elements("setting")
											.Where(p => p.Attribute("gakunencd").Value.Equals(gakunenCd.ToString()))
											.FirstOrDefault();

					items        = xmldoc.Element("root")
											.Elements("setting")
											.Where(p => p.Attribute("gakunencd").Value.Equals(gakunenCd.ToString()))
											.Elements("data");
				}
				else
				{
					classElement = xmldoc.Element("root")
											.Elements("setting")
											.Where(p => p.Attribute("gakunencd").Value.Equals(gakunenCd.ToString())
													 && p.Attribute("classcd").Value.Equals(classCd.ToString())).FirstOrDefault();

					items        = xmldoc.Element("root").Elements("setting")
											.Where(p => p.Attribute("gakunencd").Value.Equals(gakunenCd.ToString())
													 && p.Attribute("classcd").Value.Equals(classCd.ToString())).Elements("data");
				}

				foreach (DataRow drCustomBunreiData in dtCustomBunreiData.Rows)
				{
					// string.Equals(object) is true only when the cell holds a string equal to
					// targetcd. The String column type ensures a non-null cell qualifies.
					var item = items.Where(p => p.Attribute("targetcd").Value.Equals(drCustomBunreiData["TARGET_CODE"]))
									.FirstOrDefault();

					// 既存の文例があればそれを更新
					if (item != null)
					{
						// Only text and memo are rewritten for an existing entry; its date
						// attribute keeps its stored value.
						item.SetAttributeValue("text", drCustomBunreiData["NAIYO"].ToString());
						item.SetAttributeValue("memo", drCustomBunreiData["MEMO"].ToString());
					}
					// 既存の文例がなければ、末尾にデータを追加
					else if (classElement != null)
					{
						// The full-width space and line-break text nodes around each new data
						// element become whitespace text in the saved XML.
						classElement.Add("　");
						classElement.Add(new XElement("data",
											new XAttribute("targetcd", drCustomBunreiData["TARGET_CODE"].ToString()),
											new XAttribute("date", drCustomBunreiData["DATE_TIME"].ToString()),
											new XAttribute("text", drCustomBunreiData["NAIYO"].ToString()),
											new XAttribute("memo", drCustomBunreiData["MEMO"].ToString())
											));
						classElement.Add(Environment.NewLine);
						classElement.Add("　");
					}

				}

				// Save overwrites the file at the path it was loaded from.
				xmldoc.Save(xmlFilePath);
			}
			catch (Exception ex)
			{
				retVal = false;
				LoggerWrap.Error(ex.Message, ex.StackTrace);

			}

			return retVal;
		}
		/// <summary>
		/// Maps each classcd attribute, parsed as an int, to its name attribute for the data
		/// elements under the given grade.
		/// </summary>
		public Dictionary<int, string> GetClassNameList(string xmlFilePath, int gakunenCd)
		{
			Dictionary<int, string> dicClassName = new Dictionary<int, string>();
			IEnumerable<XElement> items = null;
			XDocument xmldoc = new XDocument();

			try
			{
				xmldoc = XDocument.Load(xmlFilePath);

				items = xmldoc.Element("root")
							.Elements("setting")
							.Where(p => p.Attribute("gakunencd").Value.Equals(gakunenCd.ToString())).Elements("data");

				foreach (var item in items)
				{
					// A non-numeric classcd makes int.Parse throw, and a duplicate classcd makes
					// Add throw. Either way the catch logs it and the entries added so far are
					// returned.
					dicClassName.Add(int.Parse(item.Attribute("classcd").Value), item.Attribute("name").Value.ToString());
				}
			}
			catch (Exception ex)
			{
				LoggerWrap.Error(ex.Message, ex.StackTrace);
			}

			return dicClassName;
		}
	}
}
