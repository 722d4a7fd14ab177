/*
 * Takes the ReportPrint signature and adds a trailing bool, kyujitu; it also returns an
 * ActiveReports SectionDocument.
 */
using GrapeCity.ActiveReports.Document;
using System.Drawing.Printing;

namespace quateto.Common.Misc
{
    public delegate SectionDocument ReportPrintKyujitu(PageSettings pageSettings, bool isPreview, bool isReduce, int JidoAll, int from, int to, bool kyujitu);
}
