/*
 * Builds the grid for a per-unit print list: the column layout on one side and the rows that fill
 * it on the other. AddDataColumnBottom lays out a captioned header band above a band of read-only
 * data cells, then registers code columns flagged InnerFlg. GetTangenDataTable creates a DataTable
 * whose column names match those settings one for one, so the two methods have to change together.
 * Rows come from the units of the selected subject and grade, sorted by term and numbered from 1.
 * Each row gets a term name from gakuki, a status from GetSaitenStatus and viewpoint codes parsed
 * from the unit's question data.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Data;
using zaltaZo.Common.Utils;
using zaltaZo.Common.Misc;
using zaltaZo.Data.Entities;
using zaltaZo.Data.Enums;
using zaltaZo.Data.Models;
using jalleNo.Common.Logics;
using zaltaZo.Shien.Logics;

namespace jalleNo.Shien.Logics
{
    /// <summary>
    /// 支援_個別支援カードプリントBLロジック
    /// </summary>
    public class SienKobetsuPrintLogic : SienPrintLogicBase
    {
        /// <summary>
        /// 追加データカラムリストの取得（ヘッダ）
        /// </summary>
        /// <returns></returns>
        public override List<AddGridColumnSetting> AddDataColumnBottom()
        {
            // Cells sit on a small coordinate grid where x is the column and y the band. Each
            // caption cell at y 0 gets a partner at y 1 with the same x and the same preferred
            // width, so values line up under their captions.
            var ret = new List<AddGridColumnSetting>();
            int x = 0;
            int y = 0;

            // Caption cells share a LightCyan background and the small caption font, and use the
            // Corner label position, while the data cells below use Left.
            ret.Add(new AddGridColumnSetting
            {
                ColumnName = "HEAD_NO",
                HeaderCaption = "No",
                OriginXY = new int[] { x, y },
                SpanXY = new int[] { 1, 1 },
                PreferredLabelSizeWH = new Size(gridScaleData.BANGO_WIDTH, gridScaleData.NARROW_HEIGHT),
                LabelPosition = (InfragisticsLabelPosition)LayoutSetting.LabelPosition.Corner,
                HeaderTextHAlign = (InfragisticsHAlign)LayoutSetting.HAlign.Center,
                TextHAlign = (InfragisticsHAlign)LayoutSetting.HAlign.Center,
                HeaderBackColor = Color.LightCyan,
                HeaderFontSize = gridScaleData.FONT_SIZE_CAPTION_SMALL,
                CellFontSize = gridScaleData.FONT_SIZE_CAPTION_SMALL
            });
            x++;
            ret.Add(new AddGridColumnSetting
            {
                ColumnName = "HEAD_GAKKI",
                HeaderCaption = "学期",
                OriginXY = new int[] { x, y },
                SpanXY = new int[] { 1, 1 },
                PreferredLabelSizeWH = new Size(gridScaleData.GAKKI_WIDTH, gridScaleData.NARROW_HEIGHT),
                LabelPosition = (InfragisticsLabelPosition)LayoutSetting.LabelPosition.Corner,
                HeaderTextHAlign = (InfragisticsHAlign)LayoutSetting.HAlign.Center,
                HeaderBackColor = Color.LightCyan,
                HeaderFontSize = gridScaleData.FONT_SIZE_CAPTION_SMALL
            });
            x++;
            ret.Add(new AddGridColumnSetting
            {
                ColumnName = "HEAD_TANGEN",
                HeaderCaption = "単元名",
                OriginXY = new int[] { x, y },
                SpanXY = new int[] { 1, 1 },
                PreferredLabelSizeWH = new Size(gridScaleData.HYOKA_NAME_WIDTH, gridScaleData.NARROW_HEIGHT),
                LabelPosition = (InfragisticsLabelPosition)LayoutSetting.LabelPosition.Corner,
                HeaderTextHAlign = (InfragisticsHAlign)LayoutSetting.HAlign.Center,
                HeaderBackColor = Color.LightCyan,
                HeaderFontSize = gridScaleData.FONT_SIZE_CAPTION_SMALL
            });
            x++;
            // The status pair uses HYOKA_NAME_WIDTH2 rather than the unit-name width
            // HYOKA_NAME_WIDTH, and its data cell at x 3 repeats that width.
            ret.Add(new AddGridColumnSetting
            {
                ColumnName = "HEAD_STATUS",
                HeaderCaption = "ステータス（プリント生成）",
                OriginXY = new int[] { x, y },
                SpanXY = new int[] { 1, 1 },
                PreferredLabelSizeWH = new Size(gridScaleData.HYOKA_NAME_WIDTH2, gridScaleData.NARROW_HEIGHT),
                LabelPosition = (InfragisticsLabelPosition)LayoutSetting.LabelPosition.Corner,
                HeaderTextHAlign = (InfragisticsHAlign)LayoutSetting.HAlign.Center,
                HeaderBackColor = Color.LightCyan,
                HeaderFontSize = gridScaleData.FONT_SIZE_CAPTION_SMALL
            });
            // Resetting x and moving to y 1 starts the data band, so NO, GAKKI, TANGEN_NAME and
            // STATUS land at x 0 to 3 directly below HEAD_NO, HEAD_GAKKI, HEAD_TANGEN and
            // HEAD_STATUS.
            x = 0;
            y++;
            // Data cells carry no caption and are read-only. Only this column and its HEAD_NO
            // caption set TextHAlign to centre; the other data cells keep the default.
            ret.Add(new AddGridColumnSetting
            {
                ColumnName = "NO",
                HeaderCaption = string.Empty,
                OriginXY = new int[] { x, y },
                SpanXY = new int[] { 1, 1 },
                PreferredLabelSizeWH = new Size(gridScaleData.BANGO_WIDTH, gridScaleData.NARROW_HEIGHT),
                LabelPosition = (InfragisticsLabelPosition)LayoutSetting.LabelPosition.Left,
                HeaderTextHAlign = (InfragisticsHAlign)LayoutSetting.HAlign.Center,
                TextHAlign = (InfragisticsHAlign)LayoutSetting.HAlign.Center,
                HeaderBackColor = Color.LightCyan,
                HeaderFontSize = gridScaleData.FONT_SIZE_CAPTION_SMALL,
                CellFontSize = gridScaleData.FONT_SIZE_CAPTION_SMALL,
                IsReadOnly = true
            });
            x++;
            ret.Add(new AddGridColumnSetting
            {
                ColumnName = "GAKKI",
                HeaderCaption = string.Empty,
                OriginXY = new int[] { x, y },
                SpanXY = new int[] { 1, 1 },
                PreferredLabelSizeWH = new Size(gridScaleData.GAKKI_WIDTH, gridScaleData.NARROW_HEIGHT),
                LabelPosition = (InfragisticsLabelPosition)LayoutSetting.LabelPosition.Left,
                HeaderTextHAlign = (InfragisticsHAlign)LayoutSetting.HAlign.Center,
                HeaderFontSize = gridScaleData.FONT_SIZE_CAPTION_SMALL,
                CellFontSize = gridScaleData.FONT_SIZE_CAPTION_SMALL,
                IsReadOnly = true
            });
            x++;
            ret.Add(new AddGridColumnSetting
            {
                ColumnName = "TANGEN_NAME",
                HeaderCaption = string.Empty,
                OriginXY = new int[] { x, y },
                SpanXY = new int[] { 1, 1 },
                PreferredLabelSizeWH = new Size(gridScaleData.HYOKA_NAME_WIDTH, gridScaleData.NARROW_HEIGHT),
                LabelPosition = (InfragisticsLabelPosition)LayoutSetting.LabelPosition.Left,
                HeaderTextHAlign = (InfragisticsHAlign)LayoutSetting.HAlign.Center,
                HeaderFontSize = gridScaleData.FONT_SIZE_CAPTION_SMALL,
                CellFontSize = gridScaleData.FONT_SIZE_CAPTION_SMALL,
                IsReadOnly = true
            });
            x++;
            ret.Add(new AddGridColumnSetting
            {
                ColumnName = "STATUS",
                HeaderCaption = string.Empty,
                OriginXY = new int[] { x, y },
                SpanXY = new int[] { 1, 1 },
                PreferredLabelSizeWH = new Size(gridScaleData.HYOKA_NAME_WIDTH2, gridScaleData.NARROW_HEIGHT),
                LabelPosition = (InfragisticsLabelPosition)LayoutSetting.LabelPosition.Left,
                HeaderTextHAlign = (InfragisticsHAlign)LayoutSetting.HAlign.Center,
                HeaderFontSize = gridScaleData.FONT_SIZE_CAPTION_SMALL,
                CellFontSize = gridScaleData.FONT_SIZE_CAPTION_SMALL,
                IsReadOnly = true
            });

            // These code columns get no origin, span or size, and InnerFlg sets them apart from
            // the laid-out cells. GetTangenDataTable fills the DataTable column of the same name
            // for each row.
            ret.Add(new AddGridColumnSetting { ColumnName = "HAKKO_CD", HeaderCaption = string.Empty, InnerFlg = true });           
            ret.Add(new AddGridColumnSetting { ColumnName = "TANGEN_CD", HeaderCaption = string.Empty, InnerFlg = true });
            ret.Add(new AddGridColumnSetting { ColumnName = "KYOKA_CD", HeaderCaption = string.Empty, InnerFlg = true });
            ret.Add(new AddGridColumnSetting { ColumnName = "JYUNKYO_CD", HeaderCaption = string.Empty, InnerFlg = true });
            ret.Add(new AddGridColumnSetting { ColumnName = "KANTEN_CD_1", HeaderCaption = string.Empty, InnerFlg = true });
            ret.Add(new AddGridColumnSetting { ColumnName = "KANTEN_CD_2", HeaderCaption = string.Empty, InnerFlg = true });
            ret.Add(new AddGridColumnSetting { ColumnName = "KANTEN_CD_3", HeaderCaption = string.Empty, InnerFlg = true });
            ret.Add(new AddGridColumnSetting { ColumnName = "SYOMON_COUNT", HeaderCaption = string.Empty, InnerFlg = true });
            ret.Add(new AddGridColumnSetting { ColumnName = "GAKUNEN_CD", HeaderCaption = string.Empty, InnerFlg = true });

            ret.Add(new AddGridColumnSetting { ColumnName = "GAKKI_CD", HeaderCaption = string.Empty, InnerFlg = true });
           
            return ret;
        }

        /// <summary>
        /// 単元データブルの取得
        /// </summary>
        /// <param name="tangenData"></param>
        /// <param name="settings"></param>
        /// <param name="jidoData"></param>
        /// <param name="tokutenData"></param>
        /// <param name="tokutenSyosetumonData"></param>
        /// <param name="tangenSyosetumonList"></param>
        /// <returns></returns>
        public override DataTable GetTangenDataTable(List<TangenData> tangenData
            , CurrentSettingValues settings
            , List<JidoData> jidoData
            , List<TOKUTEN_DAT> tokutenData
            , List<TOKUTEN_SYOSETUMON_DAT> tokutenSyosetumonData
            , List<TANGEN_SYOSETUMON_DAT> tangenSyosetumonList)
        {
            var retGrid = new List<DataTable>();

            // Column names here must equal the ColumnName values from AddDataColumnBottom. NO and
            // HAKKO_CD are int and the rest are string; values of another type assigned below are
            // converted to the column type on assignment.
            DataTable dtGrid1 = new DataTable();
            dtGrid1.Columns.Add("NO", typeof(int));
            dtGrid1.Columns.Add("GAKKI", typeof(string));
            dtGrid1.Columns.Add("TANGEN_NAME", typeof(string));
            dtGrid1.Columns.Add("STATUS", typeof(string));
            dtGrid1.Columns.Add("HAKKO_CD", typeof(int));
            dtGrid1.Columns.Add("TANGEN_CD", typeof(string));
            dtGrid1.Columns.Add("KYOKA_CD", typeof(string));
            dtGrid1.Columns.Add("JYUNKYO_CD", typeof(string));
            dtGrid1.Columns.Add("KANTEN_CD_1", typeof(string));
            dtGrid1.Columns.Add("KANTEN_CD_2", typeof(string));
            dtGrid1.Columns.Add("KANTEN_CD_3", typeof(string));
            dtGrid1.Columns.Add("SYOMON_COUNT", typeof(string));
            dtGrid1.Columns.Add("GAKUNEN_CD", typeof(string));
            dtGrid1.Columns.Add("GAKKI_CD", typeof(string));



            // 単元ﾃﾞｰﾀを学年で絞り込みして
            var retTangenData = tangenData.FindAll(q =>
                    q.KYOKA_CD == settings.KyokaCd &&
                    q.GAKUNEN_CD == settings.GakunenCd
                ).OrderBy(q => q.GAKKI_CD);

            // Only units whose KYOKA_CD and GAKUNEN_CD equal the current settings are kept, and
            // because OrderBy is stable, units of the same term keep their input order. no counts
            // the rows written, starting at 1, and becomes each row's NO.
            int no = 1;
            foreach (var tangen in retTangenData)
            {

                DataRow dr = dtGrid1.NewRow();
                // First throws InvalidOperationException when no entry in gakuki has this unit's
                // GAKKI_CD, and that aborts building the whole table.
                var gakki = gakuki.First(q => q.GAKKI_CD == tangen.GAKKI_CD); // 学期
                dr["NO"] = no.ToString();
                dr["GAKKI"] = gakki.GAKKI_NAME;
                dr["GAKUNEN_CD"] = tangen.GAKUNEN_CD;
                dr["GAKKI_CD"] = tangen.GAKKI_CD;
                dr["TANGEN_NAME"] = tangen.TANGEN_NAME;
                // The status text comes from GetSaitenStatus on the base class, given the children
                // and score lists passed in for this unit.
                dr["STATUS"] = GetSaitenStatus(settings, jidoData, tokutenData, tokutenSyosetumonData, tangen);
                dr["HAKKO_CD"] = tangen.HAKKO_CD;
                dr["TANGEN_CD"] = tangen.TANGEN_CD;
                dr["KYOKA_CD"] = tangen.KYOKA_CD;
                dr["JYUNKYO_CD"] = tangen.JYUNKYO_CD;

                // Question data is matched by TANGEN_CD alone, and the first match wins. When none
                // matches, KANTEN_CD_1 to 3 and SYOMON_COUNT stay DBNull.
                var tangenSyosetumon = tangenSyosetumonList.FirstOrDefault(x => x.TANGEN_CD == tangen.TANGEN_CD);
                if (tangenSyosetumon != null)
                {
                    // SYOSETUMON_DATA is a comma-separated list of entries, and the text before
                    // each entry's first colon is a viewpoint code. Each change of code fills the
                    // next KANTEN_CD column. For example, A:1,A:2,B:1 gives KANTEN_CD_1 = A,
                    // KANTEN_CD_2 = B and a count of 3. A:1,B:1,A:2 gives A, B, A, because only
                    // neighbouring codes are compared.
                    var syosetumon = tangenSyosetumon.SYOSETUMON_DATA.Split(',');
                    int index = 1;
                    var beforKantenCd = string.Empty;
                    foreach(var kantenCd in syosetumon.Select(x => x.Split(':')[0]))
                    {
                        // beforKantenCd starts empty, so the first code opens KANTEN_CD_1 unless
                        // it is itself empty. The table has only three such columns, so a fourth
                        // change of code would make index 4 name a column that does not exist, and
                        // the row indexer would throw ArgumentException.
                        if (!beforKantenCd.Equals(kantenCd))
                        {
                            var columnName = string.Format("KANTEN_CD_{0}", index);
                            dr[columnName] = kantenCd;
                            beforKantenCd = kantenCd;
                            index++;
                        }
                    }

                    // The count is the number of comma-separated entries, not the number of
                    // distinct viewpoints. An empty string still splits into one entry and counts
                    // as 1.
                    dr["SYOMON_COUNT"] = syosetumon.Count();
                }

                no++;
                dtGrid1.Rows.Add(dr);
            }
            // When no unit passes the filter, the table still has every column but no rows.
            return dtGrid1;
        }

    }
}
