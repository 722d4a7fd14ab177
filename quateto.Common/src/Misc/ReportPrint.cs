/*
 * Report delegate that returns a SectionDocument from PageSettings, isPreview and isReduce, plus
 * the ints JidoAll, from and to.
 */
using GrapeCity.ActiveReports.Document;
using System.Drawing.Printing;

namespace quateto.Common.Misc
{
    public delegate SectionDocument ReportPrint(PageSettings pageSettings, bool isPreview, bool isReduce, int JidoAll, int from, int to);
}
