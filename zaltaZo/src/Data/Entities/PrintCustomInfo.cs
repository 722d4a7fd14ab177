/*
 * Holds print choices: printer index, paper kind, orientation, reduction, page and JIDO ranges, a
 * holiday flag, the report files selected, and a PDF save name. Nearly every setting is nullable,
 * so an unset choice stays distinct from zero or false. StartPage and EndPage are strings, not
 * numbers.
 */
using System.Collections.Generic;
using System.Drawing.Printing;

namespace zaltaZo.Data.Entities
{
    public class PrintCustomInfo
    {
        public int? SelectPrinterIndex { get; set; }
        public PaperKind? PaperKind { get; set; }
        public int? Orientatio { get; set; }
        public bool? IsReduce { get; set; }

        public int? PrintPageCount { get; set; }
        public int? PrintRange { get; set; }
        public int? JidoRange { get; set; }
        public string StartPage { get; set; }
        public string EndPage { get; set; }
        public int? JidoFrom { get; set; }
        public int? JidoTo { get; set; }
        public int? JidoAll { get; set; }
        public bool? IsKyujituFlg { get; set; }

        public int ReportFilesCount { get; set; }
        public List<ReportFileData> SelectReportPage { get; set; }

        public string PdfSaveName { get; set; }
    }
}
