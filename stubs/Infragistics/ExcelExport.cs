// Stand-in for the Infragistics library (Infragistics.Win.UltraWinGrid.ExcelExport): copies a grid's
// visible column headers and cell values into a worksheet of a Documents.Excel workbook.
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
            int row = startRow;
            if (band.ColHeadersVisible)
            {
                for (int i = 0; i < columns.Count; i++) worksheet.Rows[row].Cells[startColumn + i].Value = columns[i].Header.Caption ?? columns[i].Key;
                row++;
            }
            foreach (var gridRow in grid.Rows.Where(r => !r.Hidden))
            {
                for (int i = 0; i < columns.Count; i++)
                {
                    var cell = gridRow.Cells[columns[i]];
                    worksheet.Rows[row].Cells[startColumn + i].Value = (cell.ValueList ?? columns[i].ValueList) != null || !string.IsNullOrEmpty(columns[i].Format) ? cell.Text : cell.Value;
                }
                row++;
            }
            return worksheet;
        }
    }
}
