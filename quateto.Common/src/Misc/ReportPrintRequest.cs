/*
 * Returns a SectionDocument from PageSettings, isPreview and isReduce; its signature is identical
 * to RePreview.
 */
using GrapeCity.ActiveReports.Document;
using System.Drawing.Printing;

namespace quateto.Common.Misc
{
    public delegate SectionDocument ReportPrintRequest(PageSettings pageSettings, bool isPreview, bool isReduce);
}
