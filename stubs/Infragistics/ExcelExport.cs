// Stand-in for the Infragistics library (Infragistics.Win.UltraWinGrid.ExcelExport): copies a grid's
// visible column headers and cell values into a worksheet of a Documents.Excel workbook; a band with a
// row layout is copied by its layout positions.
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using Infragistics.Documents.Excel;

namespace Infragistics.Win.UltraWinGrid.ExcelExport
{
    public class UltraGridExcelExporter : Component
    {
        public UltraGridExcelExporter() { }
        public UltraGridExcelExporter(IContainer container) { container?.Add(this); }

        // Into the workbook's first sheet, made if it has none.
        public Worksheet Export(UltraGrid grid, Workbook workbook, int startRow, int startColumn)
        {
            return Export(grid, workbook.Worksheets.Count > 0 ? workbook.Worksheets[0] : workbook.Worksheets.Add("Sheet1"), startRow, startColumn);
        }

        public Worksheet Export(UltraGrid grid, Worksheet worksheet, int startRow, int startColumn)
        {
            var band = grid.DisplayLayout.Bands[0];
            var columns = UltraGrid.VisibleColumns(band).ToList();
            if (band.RowLayoutStyle != RowLayoutStyle.None) return ExportLayout(grid, band, columns, worksheet, startRow, startColumn);
            int row = startRow;
            if (band.ColHeadersVisible)
            {
                for (int i = 0; i < columns.Count; i++) worksheet.Rows[row].Cells[startColumn + i].Value = columns[i].Header.Caption ?? columns[i].Key;
                row++;
            }
            foreach (var gridRow in grid.Rows.Where(r => !r.Hidden))
            {
                for (int i = 0; i < columns.Count; i++) worksheet.Rows[row].Cells[startColumn + i].Value = CellValue(gridRow, columns[i]);
                row++;
            }
            return worksheet;
        }

        // Each caption at its column's layout origin (OriginX, OriginY); the header takes the lines down to
        // the lowest caption. A record takes one line for each layout line on which a data cell one line high stands
        // (where every cell spans more, on which a cell starts), in their order; a cell spanning more lines stands on
        // the first line it covers. LabelOnly columns and those with no data field write no cells. A column given
        // no layout position (a bound column the code leaves as it is) stands to the right of the placed ones, on
        // the record's first line.
        static Worksheet ExportLayout(UltraGrid grid, UltraGridBand band, List<UltraGridColumn> columns, Worksheet worksheet, int startRow, int startColumn)
        {
            Func<UltraGridColumn, bool> unplaced = c => c.RowLayoutColumnInfo.OriginX == 0 && c.RowLayoutColumnInfo.OriginY == 0 && c.RowLayoutColumnInfo.SpanX == 0 && c.RowLayoutColumnInfo.SpanY == 0;
            int right = columns.Where(c => !unplaced(c)).Select(c => c.RowLayoutColumnInfo.OriginX + Math.Max(c.RowLayoutColumnInfo.SpanX, 1)).DefaultIfEmpty(0).Max();
            var x = columns.ToDictionary(c => c, c => unplaced(c) ? right++ : c.RowLayoutColumnInfo.OriginX);
            int header = 0;
            foreach (var column in columns.Where(c => band.ColHeadersVisible && c.RowLayoutColumnInfo.LabelPosition != LabelPosition.None && !string.IsNullOrEmpty(c.Header.Caption)))
            {
                worksheet.Rows[startRow + column.RowLayoutColumnInfo.OriginY].Cells[startColumn + x[column]].Value = column.Header.Caption;
                header = Math.Max(header, column.RowLayoutColumnInfo.OriginY + 1);
            }
            var cellColumns = columns.Where(c => c.Property != null && c.RowLayoutColumnInfo.LabelPosition != LabelPosition.LabelOnly).ToList();
            var placed = cellColumns.Where(c => !unplaced(c)).ToList();
            var single = placed.Where(c => c.RowLayoutColumnInfo.SpanY <= 1).ToList();
            var lines = (single.Count > 0 ? single : placed).Select(c => c.RowLayoutColumnInfo.OriginY).Distinct().OrderBy(y => y).ToList();
            var line = cellColumns.ToDictionary(c => c, c => unplaced(c) ? 0 : Math.Max(0, Math.Min(lines.Count(y => y < c.RowLayoutColumnInfo.OriginY), lines.Count - 1)));
            int row = startRow + header;
            foreach (var gridRow in grid.Rows.Where(r => !r.Hidden))
            {
                foreach (var column in cellColumns)
                {
                    worksheet.Rows[row + line[column]].Cells[startColumn + x[column]].Value = CellValue(gridRow, column);
                }
                row += Math.Max(lines.Count, 1);
            }
            return worksheet;
        }

        static object CellValue(UltraGridRow row, UltraGridColumn column)
        {
            var cell = row.Cells[column];
            return (cell.ValueList ?? column.ValueList) != null || !string.IsNullOrEmpty(column.Format) ? cell.Text : cell.Value;
        }
    }
}
