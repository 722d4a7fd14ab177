// Stand-in for the Infragistics library (Infragistics.Documents.Excel): a workbook model over an NPOI
// workbook. Load and Save hand on to NPOI (HSSF for .xls, XSSF for .xlsx); rows, cells and formats are
// NPOI's own, so a loaded template keeps its layout when saved.
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using NPOI.HSSF.UserModel;
using NPOI.SS.UserModel;
using NPOI.SS.Util;
using NPOI.XSSF.UserModel;

namespace Infragistics.Documents.Excel
{
    public enum ExcelDefaultableBoolean { Default, True, False }

    public class Workbook
    {
        internal IWorkbook Book;
        public Workbook() : this(new HSSFWorkbook()) { }
        Workbook(IWorkbook book) { Book = book; Worksheets = new WorksheetCollection(this); }
        public WorksheetCollection Worksheets { get; }

        public static Workbook Load(string fileName)
        {
            using (var stream = File.OpenRead(fileName)) return new Workbook(WorkbookFactory.Create(stream));
        }

        // Saves in the format the file name asks for; a workbook made in the other format is copied cell by cell.
        public void Save(string fileName)
        {
            bool xlsx = Path.GetExtension(fileName).Equals(".xlsx", StringComparison.OrdinalIgnoreCase);
            var book = Book;
            if (xlsx != (book is XSSFWorkbook))
            {
                book = xlsx ? (IWorkbook)new XSSFWorkbook() : new HSSFWorkbook();
                for (int i = 0; i < Book.NumberOfSheets; i++)
                {
                    var src = Book.GetSheetAt(i);
                    var dst = book.CreateSheet(src.SheetName);
                    foreach (IRow row in src)
                    {
                        var to = dst.CreateRow(row.RowNum);
                        foreach (var cell in row.Cells) WorksheetCell.Set(to.CreateCell(cell.ColumnIndex), WorksheetCell.Get(cell));
                    }
                }
            }
            // An empty Sheet1 is added here when the workbook has no worksheets. Infragistics
            // instead throws an exception when a workbook without worksheets is saved.
            if (book.NumberOfSheets == 0) book.CreateSheet("Sheet1");
            using (var stream = new FileStream(fileName, FileMode.Create, FileAccess.Write)) book.Write(stream);
        }

        public IWorksheetCellFormat CreateNewWorksheetCellFormat() => new WorksheetCellFormat(this, null, null);
    }

    public class WorksheetCollection : IEnumerable<Worksheet>
    {
        readonly Workbook workbook;
        internal WorksheetCollection(Workbook workbook) { this.workbook = workbook; }
        public int Count => workbook.Book.NumberOfSheets;
        /// <summary>
        /// Each read wraps the NPOI sheet in a new Worksheet, so two reads of one index give
        /// different objects that only Equals (by sheet) matches. Infragistics hands back the same
        /// Worksheet instance each time. Enumeration, rows and cells behave the same way.
        /// </summary>
        public Worksheet this[int index] => new Worksheet(workbook, workbook.Book.GetSheetAt(index));
        public Worksheet Add(string name) => new Worksheet(workbook, workbook.Book.CreateSheet(name));
        public void RemoveAt(int index) => workbook.Book.RemoveSheetAt(index);
        public IEnumerator<Worksheet> GetEnumerator()
        {
            for (int i = 0; i < Count; i++) yield return this[i];
        }
        IEnumerator IEnumerable.GetEnumerator() => GetEnumerator();
    }

    public class Worksheet
    {
        internal readonly ISheet Sheet;
        internal Worksheet(Workbook workbook, ISheet sheet) { Workbook = workbook; Sheet = sheet; }
        public Workbook Workbook { get; }
        public int Index => Workbook.Book.GetSheetIndex(Sheet);
        public string Name { get => Sheet.SheetName; set => Workbook.Book.SetSheetName(Index, value); }
        public WorksheetRowCollection Rows => new WorksheetRowCollection(this);
        public WorksheetColumnCollection Columns => new WorksheetColumnCollection(this);
        public PrintOptions PrintOptions => new PrintOptions(Sheet);
        public WorksheetMergedCellsRegionCollection MergedCellsRegions => new WorksheetMergedCellsRegionCollection(this);
        public override bool Equals(object obj) => obj is Worksheet w && w.Sheet == Sheet;
        public override int GetHashCode() => Sheet.GetHashCode();
    }

    public class WorksheetRowCollection : IEnumerable<WorksheetRow>
    {
        readonly Worksheet sheet;
        internal WorksheetRowCollection(Worksheet sheet) { this.sheet = sheet; }
        /// <summary>
        /// A new WorksheetRow wraps the NPOI row on each read, and a missing row is created first.
        /// Infragistics keeps one WorksheetRow object per row.
        /// </summary>
        public WorksheetRow this[int index] => new WorksheetRow(sheet, sheet.Sheet.GetRow(index) ?? sheet.Sheet.CreateRow(index));
        public IEnumerator<WorksheetRow> GetEnumerator()
        {
            var rows = new List<IRow>();
            foreach (IRow row in sheet.Sheet) rows.Add(row);
            return rows.OrderBy(r => r.RowNum).Select(r => new WorksheetRow(sheet, r)).GetEnumerator();
        }
        IEnumerator IEnumerable.GetEnumerator() => GetEnumerator();
    }

    public class WorksheetRow
    {
        internal readonly IRow Row;
        internal WorksheetRow(Worksheet worksheet, IRow row) { Worksheet = worksheet; Row = row; }
        internal Worksheet Worksheet { get; }
        public int Index => Row.RowNum;
        public WorksheetCellCollection Cells => new WorksheetCellCollection(this);
        public int Height { get => Row.Height; set => Row.Height = (short)value; }
        public bool Hidden { get => Row.ZeroHeight; set => Row.ZeroHeight = value; }
        public IWorksheetCellFormat CellFormat => new WorksheetCellFormat(Worksheet.Workbook, Row.RowStyle, s => Row.RowStyle = s);
    }

    public class WorksheetCellCollection : IEnumerable<WorksheetCell>
    {
        readonly WorksheetRow row;
        internal WorksheetCellCollection(WorksheetRow row) { this.row = row; }
        public WorksheetCell this[int index] => new WorksheetCell(row, row.Row.GetCell(index) ?? row.Row.CreateCell(index));
        public IEnumerator<WorksheetCell> GetEnumerator() => row.Row.Cells.OrderBy(c => c.ColumnIndex).Select(c => new WorksheetCell(row, c)).ToList().GetEnumerator();
        IEnumerator IEnumerable.GetEnumerator() => GetEnumerator();
    }

    public class WorksheetCell
    {
        internal readonly ICell Cell;
        readonly WorksheetRow row;
        internal WorksheetCell(WorksheetRow row, ICell cell) { this.row = row; Cell = cell; }
        public int RowIndex => Cell.RowIndex;
        public int ColumnIndex => Cell.ColumnIndex;
        /// <summary>
        /// This gives a string with a leading equals sign, or null for a cell without a formula.
        /// Infragistics gives a Formula object here instead.
        /// </summary>
        public string Formula => Cell.CellType == CellType.Formula ? "=" + Cell.CellFormula : null;
        public object Value { get => Get(Cell); set => Set(Cell, value); }
        public IWorksheetCellFormat CellFormat => new WorksheetCellFormat(row.Worksheet.Workbook, Cell.CellStyle, s => Cell.CellStyle = s);

        internal static object Get(ICell cell)
        {
            var type = cell.CellType == CellType.Formula ? cell.CachedFormulaResultType : cell.CellType;
            switch (type)
            {
                case CellType.String: return cell.StringCellValue;
                case CellType.Numeric: return DateUtil.IsCellDateFormatted(cell) ? (object)cell.DateCellValue : cell.NumericCellValue;
                case CellType.Boolean: return cell.BooleanCellValue;
                default: return null;
            }
        }

        internal static void Set(ICell cell, object value)
        {
            switch (value)
            {
                case null: cell.SetBlank(); break;
                case DBNull _: cell.SetBlank(); break;
                case string s: cell.SetCellValue(s); break;
                case bool b: cell.SetCellValue(b); break;
                case DateTime d: cell.SetCellValue(d); break;
                case IConvertible c when value is sbyte || value is byte || value is short || value is ushort || value is int || value is uint
                    || value is long || value is ulong || value is float || value is double || value is decimal:
                    cell.SetCellValue(c.ToDouble(null)); break;
                default: cell.SetCellValue(value.ToString()); break;
            }
        }
    }

    public class WorksheetColumnCollection : IEnumerable<WorksheetColumn>
    {
        readonly Worksheet sheet;
        internal WorksheetColumnCollection(Worksheet sheet) { this.sheet = sheet; }
        public WorksheetColumn this[int index] => new WorksheetColumn(sheet, index);
        // The columns that carry a width, a style or a cell.
        public IEnumerator<WorksheetColumn> GetEnumerator()
        {
            int last = 0;
            foreach (IRow row in sheet.Sheet) last = Math.Max(last, row.LastCellNum);
            return Enumerable.Range(0, last).Select(i => this[i]).GetEnumerator();
        }
        IEnumerator IEnumerable.GetEnumerator() => GetEnumerator();
    }

    public class WorksheetColumn
    {
        readonly Worksheet sheet;
        internal WorksheetColumn(Worksheet sheet, int index) { this.sheet = sheet; Index = index; }
        public int Index { get; }
        public int Width { get => (int)sheet.Sheet.GetColumnWidth(Index); set => sheet.Sheet.SetColumnWidth(Index, value); }
        public bool Hidden { get => sheet.Sheet.IsColumnHidden(Index); set => sheet.Sheet.SetColumnHidden(Index, value); }
        public IWorksheetCellFormat CellFormat => new WorksheetCellFormat(sheet.Workbook, sheet.Sheet.GetColumnStyle(Index), s => sheet.Sheet.SetDefaultColumnStyle(Index, s));
    }

    public class WorksheetMergedCellsRegionCollection : IEnumerable<WorksheetMergedCellsRegion>
    {
        readonly Worksheet sheet;
        internal WorksheetMergedCellsRegionCollection(Worksheet sheet) { this.sheet = sheet; }
        public int Count => sheet.Sheet.NumMergedRegions;
        public WorksheetMergedCellsRegion Add(int firstRow, int firstColumn, int lastRow, int lastColumn)
        {
            sheet.Sheet.AddMergedRegion(new CellRangeAddress(firstRow, lastRow, firstColumn, lastColumn));
            return new WorksheetMergedCellsRegion(sheet, firstRow, firstColumn, lastRow, lastColumn);
        }
        public IEnumerator<WorksheetMergedCellsRegion> GetEnumerator() => Enumerable.Range(0, Count).Select(i => sheet.Sheet.GetMergedRegion(i))
            .Select(r => new WorksheetMergedCellsRegion(sheet, r.FirstRow, r.FirstColumn, r.LastRow, r.LastColumn)).ToList().GetEnumerator();
        IEnumerator IEnumerable.GetEnumerator() => GetEnumerator();
    }

    public class WorksheetMergedCellsRegion
    {
        readonly Worksheet sheet;
        internal WorksheetMergedCellsRegion(Worksheet sheet, int firstRow, int firstColumn, int lastRow, int lastColumn)
        { this.sheet = sheet; FirstRow = firstRow; FirstColumn = firstColumn; LastRow = lastRow; LastColumn = lastColumn; }
        public int FirstRow { get; }
        public int FirstColumn { get; }
        public int LastRow { get; }
        public int LastColumn { get; }
        public object Value { get => sheet.Rows[FirstRow].Cells[FirstColumn].Value; set => sheet.Rows[FirstRow].Cells[FirstColumn].Value = value; }
        public IWorksheetCellFormat CellFormat => sheet.Rows[FirstRow].Cells[FirstColumn].CellFormat;
    }

    public interface IWorksheetCellFormat
    {
        ExcelDefaultableBoolean Locked { get; set; }
        CellBorderLineStyle LeftBorderStyle { get; set; }
        CellBorderLineStyle TopBorderStyle { get; set; }
        CellBorderLineStyle RightBorderStyle { get; set; }
        CellBorderLineStyle BottomBorderStyle { get; set; }
        void SetFormatting(IWorksheetCellFormat source);
    }

    // Excel's paper size code.
    public enum PaperSize { A4 = 9 }

    public class PrintOptions
    {
        readonly ISheet sheet;
        internal PrintOptions(ISheet sheet) { this.sheet = sheet; }
        public PaperSize PaperSize { get => (PaperSize)sheet.PrintSetup.PaperSize; set => sheet.PrintSetup.PaperSize = (short)value; }
    }

    public enum CellBorderLineStyle { Default, None, Thin, Medium, Dashed, Dotted, Thick, Double, Hair, MediumDashed, DashDot, MediumDashDot, DashDotDot, MediumDashDotDot, SlantedDashDot }

    // A cell, row or column format: reads the style in place; the first change gives the owner a style of its
    // own, and SetFormatting shares the source's style within a workbook (or clones it from another one).
    class WorksheetCellFormat : IWorksheetCellFormat
    {
        readonly Workbook workbook;
        ICellStyle style;
        Action<ICellStyle> assign;
        internal WorksheetCellFormat(Workbook workbook, ICellStyle style, Action<ICellStyle> assign) { this.workbook = workbook; this.style = style; this.assign = assign; }
        ICellStyle Read => style ?? workbook.Book.GetCellStyleAt(0);
        ICellStyle Write()
        {
            if (assign == null && style != null) return style;
            var own = workbook.Book.CreateCellStyle();
            own.CloneStyleFrom(Read);
            style = own;
            assign?.Invoke(own);
            assign = null;
            return own;
        }
        static ExcelDefaultableBoolean Flag(bool value) => value ? ExcelDefaultableBoolean.True : ExcelDefaultableBoolean.False;
        public ExcelDefaultableBoolean Locked { get => Flag(Read.IsLocked); set => Write().IsLocked = value != ExcelDefaultableBoolean.False; }
        static CellBorderLineStyle From(BorderStyle style) => (CellBorderLineStyle)Enum.Parse(typeof(CellBorderLineStyle), style.ToString());
        static BorderStyle To(CellBorderLineStyle style) => style == CellBorderLineStyle.Default ? BorderStyle.None : (BorderStyle)Enum.Parse(typeof(BorderStyle), style.ToString());
        public CellBorderLineStyle LeftBorderStyle { get => From(Read.BorderLeft); set => Write().BorderLeft = To(value); }
        public CellBorderLineStyle TopBorderStyle { get => From(Read.BorderTop); set => Write().BorderTop = To(value); }
        public CellBorderLineStyle RightBorderStyle { get => From(Read.BorderRight); set => Write().BorderRight = To(value); }
        public CellBorderLineStyle BottomBorderStyle { get => From(Read.BorderBottom); set => Write().BorderBottom = To(value); }
        /// <summary>
        /// Within one workbook the target takes the source's NPOI style object itself rather than a
        /// copy. If further changes are made through that same source format once its style is its
        /// own, they also show in every target. Infragistics copies the format's settings once, so
        /// later changes to the source don't reach the target.
        /// </summary>
        public void SetFormatting(IWorksheetCellFormat source)
        {
            var from = (WorksheetCellFormat)source;
            var s = from.Read;
            if (from.workbook.Book != workbook.Book)
            {
                if (s.GetType() != workbook.Book.GetCellStyleAt(0).GetType()) return;
                var own = workbook.Book.CreateCellStyle();
                own.CloneStyleFrom(s);
                s = own;
            }
            style = s;
            assign?.Invoke(s);
        }
    }
}
