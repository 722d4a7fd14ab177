/*
 * Opens a workbook file with NPOI, keeps one current sheet, and reads or writes its cells by
 * zero-based row and column index. The constructor loads the workbook and selects a sheet, and
 * SetSheet changes which sheet every later cell call uses. Save writes the whole workbook to a new
 * file, and Dispose closes it once.
 */
using System;
using System.IO;
using NPOI.SS.UserModel;


namespace zaltaZo.Common.Utils
{
    public class ExcelWrap : IDisposable
    {
        #region private

        IWorkbook book;

        ISheet sheet;

        bool disposed;

        #endregion
        public ExcelWrap(string filePath,int sheetNum=0)
        {
            using (var fs = File.Open(filePath, FileMode.Open, FileAccess.Read))
            {
                // Excelファイルオープン
                book = WorkbookFactory.Create(fs);
                sheet = book.GetSheetAt(sheetNum);
            }
        }

        ~ExcelWrap()
        {
            Dispose();
        }

        #region public
        public void Dispose()
        {
            if (!disposed)
            {
                if (book != null)
                {

                    book.Close();
                    
                }
                disposed = true;
                GC.SuppressFinalize(this);
            }
            
        }
        
        public void Save(string saveFilePath)
        {
            // CreateNew makes this throw if the target file already exists, so an existing file is
            // never overwritten.
            using (FileStream fs = new FileStream(saveFilePath, FileMode.CreateNew, FileAccess.Write))
            {
                book.Write(fs);
            }
        }
        
        public void SetValueToSheet(int rowNum, int columnNum, int value)
        {
            // Only a missing cell is created here, so the row itself must already exist in the
            // sheet.
            var cell = GetCell(rowNum, columnNum) ?? sheet.GetRow(rowNum).CreateCell(columnNum);
            // The int is stored as a double, the numeric type that cells hold.
            cell.SetCellValue((double)value);
        }
        public void SetValueToSheet(int rowNum, int columnNum, string value)
        {
            var cell = GetCell(rowNum, columnNum) ?? sheet.GetRow(rowNum).CreateCell(columnNum);
            cell.SetCellValue(value);
        }

        public void SetSheet(int sheetNum)
        {
            sheet = book.GetSheetAt(sheetNum);
        }

        public ICell GetCell(int rowNum, int columnNum)
        {
            var row = sheet.GetRow(rowNum);
            return row.GetCell(columnNum);
        }

        public string GetSheetName()
        {
            return sheet.SheetName;
        }
        #endregion
    }
}
