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
            var sheet = workbook.Worksheets.Count > 0 ? workbook.Worksheets[0] : workbook.Worksheets.Add("Sheet1");
            return Export(grid, sheet, startRow, startColumn);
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
        // the lowest caption. A record takes one line for each layout line its data cells stand on, a cell
        // on a header line standing on the first; LabelOnly columns and those with no data field write no cells.
        static Worksheet ExportLayout(UltraGrid grid, UltraGridBand band, List<UltraGridColumn> columns, Worksheet worksheet, int startRow, int startColumn)
        {
            int header = 0;
            foreach (var column in columns.Where(c => band.ColHeadersVisible && c.RowLayoutColumnInfo.LabelPosition != LabelPosition.None && !string.IsNullOrEmpty(c.Header.Caption)))
            {
                var info = column.RowLayoutColumnInfo;
                worksheet.Rows[startRow + info.OriginY].Cells[startColumn + info.OriginX].Value = column.Header.Caption;
                header = Math.Max(header, info.OriginY + 1);
            }
            var cellColumns = columns.Where(c => c.Property != null && c.RowLayoutColumnInfo.LabelPosition != LabelPosition.LabelOnly).ToList();
            var lines = cellColumns.Select(c => Math.Max(c.RowLayoutColumnInfo.OriginY, header)).Distinct().OrderBy(y => y).ToList();
            int row = startRow + header;
            foreach (var gridRow in grid.Rows.Where(r => !r.Hidden))
            {
                foreach (var column in cellColumns)
                {
                    var info = column.RowLayoutColumnInfo;
                    worksheet.Rows[row + lines.IndexOf(Math.Max(info.OriginY, header))].Cells[startColumn + info.OriginX].Value = CellValue(gridRow, column);
                }
                row += lines.Count;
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
