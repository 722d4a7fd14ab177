/*
 * Delegate that returns an ActiveReports SectionDocument for given PageSettings, isPreview and
 * isReduce; its signature matches ReportPrintRequest.
 */
using GrapeCity.ActiveReports.Document;
using System.Drawing.Printing;

namespace quateto.Common.Misc
{
    public delegate SectionDocument RePreview(PageSettings pageSettings, bool isPreview, bool isReduce);
}
