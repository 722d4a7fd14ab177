/*
 * Fills an Excel template workbook with one set of sheets per child and saves it. Callers hand in
 * the children list, the custom output info, a DataTable and the current settings through the
 * setters and ExportExcelOfTuutiSido, and all of them are kept in instance fields. Export loads
 * the template and scans its first four sheets for cells whose text starts with "$", recording
 * sheet, row, column and data key. For each chosen child and each selected page it appends a copy
 * of that template sheet and writes the child's DataTable values into the recorded cells. The
 * template sheets are then removed and the workbook saved.
 */
#region

using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Linq;
using Infragistics.Documents.Excel;
using LoggerWrap = zaltaZo.Common.Utils.LoggerWrap;
using BLLogicLoader = quateto.Common.Logics.BLLogicLoader;
using zaltaZo.Base.Extensions;
using zaltaZo.Data.Entities;
using zaltaZo.Data.Enums;
using zaltaZo.TsuchihyoOutput.Logics;

#endregion


namespace quateto.TsuchihyoOutput.Logics
{
    public class ExcelBaseLogic
    {

        /// <summary>
        ///     excelBaseLogicBl
        /// </summary>
        private IExcelBaseLogic excelBaseLogicBl;

        /// <summary>
        /// Marks a template cell as holding a data column key instead of fixed text; it is matched
        /// only at the very start of the untrimmed cell text.
        /// </summary>
        private string allowPrefixColumnKeysOfTuutiSido = "$";

        /// <summary>
        ///     プロパティ:Excelのカスタム情報
        /// </summary>
        private ExcelCustomInfo excelCustomInfo;

        /// <summary>
        ///     プロパティ:児童情報
        /// </summary>
        private List<JidoData> jidoData;

        /// <summary>
        ///     プロパティ:現在選択されている設定情報
        /// </summary>
        private CurrentSettingValues setting;

        /// <summary>
        /// Template loaded by LoadWorkBook. It is both the source of the template sheets and the
        /// workbook that receives the generated sheets and gets saved.
        /// </summary>
        private Infragistics.Documents.Excel.Workbook workbook;
        /// <summary>
        /// Read only by the switch in ExportExcelOfTuutiSido; which children get sheets is decided
        /// from excelCustomInfo.JidoRange instead.
        /// </summary>
        private PRINT_SELECT_TYPE printRangeType = PRINT_SELECT_TYPE.SELECT;

        public ExcelBaseLogic(zaltaZo.Data.Enums.BLCLSID logicId)
        {
            // The factory object is cast directly, so an id whose object does not implement
            // IExcelBaseLogic throws InvalidCastException here in the constructor.
            excelBaseLogicBl = (IExcelBaseLogic)BLLogicLoader.GetBLFactory().CreateObject(logicId);
        }

        private List<ExcelPlotData> schemaData;

        /// <summary>
        /// Rows are looked up by their JIDO_CD column. It must be set through SetDataSource before
        /// export, because the sheet builder enumerates it unconditionally.
        /// </summary>
        private DataTable dataSource;

        /// <summary>
        /// Set only when saving hits an IOException or when no child is selected. It is never
        /// cleared, so it can still hold the text from an earlier run.
        /// </summary>
        private string resultMsg;

        public string GetResultMessage()
        {
            return this.resultMsg;
        }

        /// <summary>
        /// Returns true only when the template loads, at least one child is chosen and the save
        /// completes. SetExcelCustomInfo, SetJidoData and SetDataSource must be called first; a
        /// missing one surfaces as an exception, caught below, and a false result.
        /// </summary>
        public bool ExportExcelOfTuutiSido(string fileName , CurrentSettingValues setting)
        {
            var retStatus = false;
            try
            {
                this.setting = setting;
                this.GetFilePathOfExcelTemplate(fileName);
                // LoadWorkBook swallows its own errors, so a bad template path just yields false
                // here, with no result message.
                if (this.LoadWorkBook(fileName))
                {
                    // The schema is read before any copies are added, so it reflects only the
                    // template sheets at indexes 0 to 3.
                    this.schemaData = this.GetSchemaOfTuutiSido(this.workbook);
                    this.dataSource.AsEnumerable();
                    switch (this.printRangeType)
                    {
                        case PRINT_SELECT_TYPE.SELECT:
                            var jidoCode = this.setting.JidoCd;
                            this.dataSource.AsEnumerable().Where(el => (int)el["JIDO_CD"] == jidoCode);
                            break;
                        case PRINT_SELECT_TYPE.FROM_TO:
                            break;
                        case PRINT_SELECT_TYPE.ALL:
                            break;
                    }

                    retStatus = this.createWorkSheetsOfJidoAndPage(workbook);
                    if (retStatus)
                    {
                        // Saved to TargetPath rather than over the template, and only after every
                        // generated sheet was filled.
                        workbook.Save(this.excelCustomInfo.TargetPath);
                    }
                }
            }
            catch (IOException ex)
            {
                LoggerWrap.Error(ex.Message, ex.StackTrace);
                // The message tells the user that a target file already open elsewhere is the
                // likely cause of the IOException.
                this.resultMsg = "Excelファイルとして保存できませんでした。\n同名のファイルが既に開かれている可能性があります。";
                retStatus = false;
            }
            catch (Exception e)
            {
                // Other failures are logged but leave resultMsg untouched, so the caller gets
                // false along with whatever message was there before.
                LoggerWrap.Error(e.Message, e.StackTrace);
                Console.Write(e.Message);
            }

            return retStatus;
        }

        /// <summary>
        ///     児童を設定しています。
        /// </summary>
        /// <param name="jidoData"></param>
        public void SetJidoData(List<JidoData> jidoData)
        {
            this.jidoData = jidoData;
        }

        /// <summary>
        ///     Excelのカスタム情報を設定しています。
        /// </summary>
        /// <param name="obj"></param>
        public void SetExcelCustomInfo(ExcelCustomInfo obj)
        {
            excelCustomInfo = obj;
        }

        public void SetPrintRangeType(PRINT_SELECT_TYPE type)
        {
            printRangeType = type;
        }

        /// <summary>
        /// Plot target worksheet
        /// </summary>
        /// <param name="page"></param>
        /// <param name="worksheet"></param>
        /// <param name="data"></param>
        /// <param name="jidoCd"></param>
        public void PlotDataToWorkSheet(int page, Worksheet worksheet, IEnumerable<DataRow> data, int jidoCd)
        {
            try
            {

                // Only schema entries recorded for this template sheet index are written. For
                // example, page 1 applies the placeholders found on the second template sheet.
                foreach (var e  in this.schemaData.Where(q => q.SHEET_INDEX == page).ToList())
                {
                    // Takes the first data row with this child code. The cast to int throws if
                    // JIDO_CD is not boxed as an int, and the catch below then stops plotting the
                    // remaining cells.
                    var pDataRow = data.Where(q => (int)q["JIDO_CD"] == jidoCd).FirstOrDefault();

                    // With no matching row nothing is written, so the copied "$" marker text stays
                    // in those cells.
                    if (pDataRow != null)
                    {
                        // A placeholder naming a column that is absent from the DataTable is
                        // blanked instead of keeping its marker.
                        if (pDataRow.Table.Columns.Contains(e.DATA_COLUMN_KEY))
                        {
                            worksheet.Rows[e.POINT_ROW].Cells[e.POINT_COL].Value = pDataRow[e.DATA_COLUMN_KEY].ToNullOrString();
                        }
                        else
                        {
                            worksheet.Rows[e.POINT_ROW].Cells[e.POINT_COL].Value = string.Empty;
                        }
                    }

                }
            }
            catch (Exception e)
            {
                // Errors are only logged as warnings, so the calling loop carries on and still
                // treats the sheet as produced.
                LoggerWrap.Warning(e.Message, e.StackTrace);
            }
        }


        public string GetFilePathOfExcelTemplate(string fileName)
        {
            return this.excelBaseLogicBl.GetFilePathOfExcelTemplate(fileName);
        }

        public bool LoadWorkBook(string fileName)
        {
            var status = false;
            try
            {
                string filePath = GetFilePathOfExcelTemplate(fileName);
                workbook = Infragistics.Documents.Excel.Workbook.Load(filePath);
                status = true;
            }
            catch (Exception e)
            {
                LoggerWrap.Error(e.Message, e.StackTrace);
            }

            return status;
        }


        /// <summary>
        /// Returns whatever was collected before an exception, so an error part-way through yields
        /// a partial schema.
        /// </summary>
        public List<ExcelPlotData> GetSchemaOfTuutiSido(Workbook workbook)
        {
            var ret = new List<ExcelPlotData>();
            try
            {
                
                // Index 3 is the last sheet scanned, so sheets 0 to 3 (four sheets) contribute
                // placeholders.
                var maxSheetIndex = 3;
                var sheetIndex = 0;
                foreach (var sheet in workbook.Worksheets)
                {
                    if (sheetIndex > maxSheetIndex) break;
                    foreach (var row in sheet.Rows)
                    {
                        foreach (var cell in row.Cells)
                        {
                            var cellValue = cell.Value.ToNullOrString();
                            if (cellValue != null && cellValue.StartsWith(this.allowPrefixColumnKeysOfTuutiSido))
                            { 
                                var schemaModel = new ExcelPlotData();
                                // Trim runs after the prefix test, and Replace drops every "$" in
                                // the text; for example, "$NAME " becomes the key "NAME".
                                var columnKey = cellValue.Trim().Replace("$", string.Empty);
                                schemaModel.SHEET_INDEX = sheetIndex;
                                schemaModel.DATA_COLUMN_KEY = columnKey;
                                // Indexes are stored 0-based and reused unchanged on the copied
                                // sheets, which have the same layout cell for cell.
                                schemaModel.POINT_COL = cell.ColumnIndex;
                                schemaModel.POINT_ROW = cell.RowIndex;
                                ret.Add(schemaModel);
                            }
                        }
                    }

                    sheetIndex++;
                }
            }
            catch (Exception e)
            {
                LoggerWrap.Error(e.Message, e.StackTrace);
            }

            return ret;
        }

        public void SetDataSource(DataTable data)
        {
            this.dataSource = data;
        }

        /// <summary>
        ///     シートのコピーを行う。
        /// </summary>
        /// <param name="sourceWorksheet"></param>
        /// <param name="destWorksheet"></param>
        public void CopyWorksheetSourceToDest(Worksheet sourceWorksheet, Worksheet destWorksheet)
        {
            // 列の列幅と書式のコピー
            foreach (var sourceColumn in sourceWorksheet.Columns)
            {
                // Destination columns and rows are addressed by the source index, which keeps the
                // copy aligned so schema coordinates stay valid on it.
                var destColumn = destWorksheet.Columns[sourceColumn.Index];

                // 列書式のコピー
                destColumn.CellFormat.SetFormatting(CreateFormatCopy(destWorksheet.Workbook, sourceColumn.CellFormat));
                // 列幅のコピー
                destColumn.Width = sourceColumn.Width;
                // 列の非表示設定のコピー
                destColumn.Hidden = sourceColumn.Hidden;
            }

            // 行の行高、書式設定、非表示設定とすべてのセルの書式と値のコピー
            foreach (var sourceRow in sourceWorksheet.Rows)
            {
                var destRow = destWorksheet.Rows[sourceRow.Index];

                // 行書式のコピー
                destRow.CellFormat.SetFormatting(CreateFormatCopy(destWorksheet.Workbook, sourceRow.CellFormat));
                // 行高のコピー
                destRow.Height = sourceRow.Height;
                // 行の非表示設定のコピー
                destRow.Hidden = sourceRow.Hidden;

                // すべてのセルの書式と値のコピー
                foreach (var sourceCell in sourceRow.Cells)
                {
                    var destCell = destRow.Cells[sourceCell.ColumnIndex];

                    // セル書式とセル値
                    destCell.CellFormat.SetFormatting(CreateFormatCopy(destWorksheet.Workbook, sourceCell.CellFormat));
                    // The value is copied verbatim, including "$" marker text, which
                    // PlotDataToWorkSheet overwrites afterwards.
                    destCell.Value = sourceCell.Value;
                }
            }

            // Merged regions reuse the source bounds unchanged, which lines up only because rows
            // and columns were copied to the same indexes above.
            foreach (var sourceMergedRegion in sourceWorksheet.MergedCellsRegions)
            {
                var destMergedRegion =
                    destWorksheet.MergedCellsRegions.Add(
                        sourceMergedRegion.FirstRow,
                        sourceMergedRegion.FirstColumn,
                        sourceMergedRegion.LastRow,
                        sourceMergedRegion.LastColumn);

                // 結合領域の書式
                destMergedRegion.CellFormat.SetFormatting(CreateFormatCopy(destWorksheet.Workbook,
                                                                           sourceMergedRegion.CellFormat));

                // 罫線の結合領域の各辺の罫線をコピー
                destMergedRegion.CellFormat.LeftBorderStyle = sourceMergedRegion.CellFormat.LeftBorderStyle;
                destMergedRegion.CellFormat.TopBorderStyle = sourceMergedRegion.CellFormat.TopBorderStyle;
                destMergedRegion.CellFormat.RightBorderStyle = sourceMergedRegion.CellFormat.RightBorderStyle;
                destMergedRegion.CellFormat.BottomBorderStyle = sourceMergedRegion.CellFormat.BottomBorderStyle;
            }
        }

        /// <summary>
        ///     書式情報のディープ コピーを作成します。
        ///     新しい書式がターゲット ブックに残るように、新しいワークシート セル書式をターゲット ブックに追加します。
        ///     ワークシートが異なるために書式が一緒に移動されなくなります。
        /// </summary>
        /// <param name="workbook"></param>
        /// <param name="sourceCellFormat"></param>
        /// <returns></returns>
        private static IWorksheetCellFormat CreateFormatCopy(Workbook workbook, IWorksheetCellFormat sourceCellFormat)
        {
            var cellFormat = workbook.CreateNewWorksheetCellFormat();
            cellFormat.SetFormatting(sourceCellFormat);
            return cellFormat;
        }

        /// <summary>
        /// Builds the output sheets into dstWorkBook, which at the call site is the same workbook
        /// the templates are read from. Returns false when no child qualifies (with a message) or
        /// after logging any exception.
        /// </summary>
        private bool createWorkSheetsOfJidoAndPage(Workbook dstWorkBook)
        {
            var status = false;

            try
            {

                var sourceReportFileData = this.excelCustomInfo.SelectReportPage;
                var pageLength = sourceReportFileData.Count();
                var printPageSourceArray = new List<JidoData>();
                var selectedPageNumbers = new List<int>();

                // SelectReportPage positions double as template sheet indexes: entry i with IS_USE
                // set selects template sheet i.
                for (int i = 0; i < pageLength; i++)
                {
                    if (sourceReportFileData[i].IS_USE)
                    {
                        selectedPageNumbers.Add(i);
                    }
                }


                // JidoRange holds a PRINT_SELECT_TYPE as an int. Any other value leaves the list
                // empty and ends with the no-child message.
                var printRangeMode = this.excelCustomInfo.JidoRange.Value;
                switch (printRangeMode)
                {
                    case (int)PRINT_SELECT_TYPE.ALL:
                        foreach (var item in jidoData.ToList())
                        {
                            printPageSourceArray.Add(item);
                        }
                        break;
                    case (int)PRINT_SELECT_TYPE.FROM_TO:

                        // Attendance numbers are compared inclusively; for example, From 3 and To
                        // 5 picks the children numbered 3, 4 and 5.
                        var targetItem = jidoData.Where(q => (
                        (q.SYUSSEKI_BANGO >= this.excelCustomInfo.JidoFrom.Value) &&
                        (q.SYUSSEKI_BANGO <= this.excelCustomInfo.JidoTo.Value)
                        ));

                        foreach (var item in targetItem.ToList())
                        {
                            printPageSourceArray.Add(item);
                        }
                        break;
                    case (int)PRINT_SELECT_TYPE.SELECT:
                        var targetItem2 = jidoData.Where(q => q.JIDO_CD == setting.JidoCd);
                        foreach (var item in targetItem2.ToList())
                        {
                            printPageSourceArray.Add(item);
                        }
                        break;
                }

                var dataList = this.dataSource.AsEnumerable();
                if (printPageSourceArray.Count > 0)
                {
                    // Counted before any sheet is added, so it equals the number of leading
                    // template sheets to delete afterwards.
                    var templateSheetCount = dstWorkBook.Worksheets.Count;
                    // Output order is grouped by child, and within each child the selected pages
                    // follow in ascending template order.
                    foreach (var item in printPageSourceArray.ToList())
                    {
                        foreach (var sheetIndex in selectedPageNumbers.ToList())
                        {
                            // Combines the attendance number with the 1-based page; for example,
                            // number 12 on template sheet 0 gives "12番_P1".
                            var idoSheetName = (item.SYUSSEKI_BANGO.ToString() + "番_P" + (sheetIndex + 1).ToString());

                            var targetWorkSheetSheet = dstWorkBook.Worksheets.Add(idoSheetName);
                            targetWorkSheetSheet.PrintOptions.PaperSize = PaperSize.A4;

                            // The sheet just added is always the last one, so Count - 1 addresses
                            // it for both the copy and the plot.
                            CopyWorksheetSourceToDest(this.workbook.Worksheets[sheetIndex], dstWorkBook.Worksheets[dstWorkBook.Worksheets.Count - 1]);
                            PlotDataToWorkSheet(sheetIndex, dstWorkBook.Worksheets[dstWorkBook.Worksheets.Count - 1], dataList, item.JIDO_CD);
                        }
                    }

                    // The template sheets at the front are deleted only after the
                    // loop, so the indexes used for copying stay valid.
                    for (int i = 0; i < templateSheetCount; i++)
                    {
                        // Each removal at index 0 shifts the next template to the front, so
                        // exactly templateSheetCount sheets are deleted.
                        dstWorkBook.Worksheets.RemoveAt(0);
                    }
                    status = true;
                }
                else
                {
                    // Read back through GetResultMessage; the caller skips saving because status
                    // stays false.
                    this.resultMsg = "出力する有効な児童が選択されていません。";
                }
            }
            catch (Exception e)
            {
                LoggerWrap.Warning(e.Message, e.StackTrace);
            }

            return status;
        }
    }
}
