// Stand-in for GrapeCity ActiveReports' section document: the pages a report run made, and its printer (a report renderer, not rebuilt).
// Pages hold their size only; Draw draws nothing and Print sends nothing to a printer.
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Printing;
using GrapeCity.ActiveReports.Document.Section;
using GrapeCity.ActiveReports.Extensibility.Printing;

namespace GrapeCity.ActiveReports.Document
{
    public delegate void LoadCompletedEventHandler(object sender, EventArgs e);

    public class SectionDocument : Component
    {
        private Printer _printer;

        public SectionDocument() { }
        public SectionDocument(string name) { Name = name; }

        public string Name { get; set; }
        public List<Page> Pages { get; } = new List<Page>();
        public Printer Printer => _printer ?? (_printer = new Printer());

        public bool Print(bool showPrintDialog, bool showPrintProgressDialog) => Print(showPrintDialog, showPrintProgressDialog, true);

        /// <summary>
        /// Ignores all three flags and shows no print or progress dialog, which ActiveReports shows
        /// when they are true.
        /// </summary>
        public bool Print(bool showPrintDialog, bool showPrintProgressDialog, bool usePrintingThread) => Pages.Count > 0;
    }

    public static class PrintExtension
    {
        public static bool Print(SectionDocument document, bool showPrintDialog, bool showPrintProgressDialog) => document.Print(showPrintDialog, showPrintProgressDialog);
    }
}

namespace GrapeCity.ActiveReports.Document.Section
{
    public enum PageOrientation { Default, Portrait, Landscape }
    public enum TextAlignment { Left, Right, Center }
    public enum VerticalTextAlignment { Top, Middle }
    public enum WrapMode { WordWrap, NoWrap }

    public class Page
    {
        public float Width { get; set; }
        public float Height { get; set; }
        public PageOrientation Orientation { get; set; }
        public Margins Margins { get; } = new Margins();

        public void Draw(Graphics graphics, RectangleF bounds, float zoomX, float zoomY, bool fitToPrintableArea) { }
    }
}

namespace GrapeCity.ActiveReports.Extensibility.Printing
{
    public class Printer : PrintDocument
    {
        public string PrinterName { get; set; } = "";
        public PaperKind PaperKind { get; set; } = PaperKind.A4;
        public bool Landscape { get; set; }
        public float PaperWidth { get; set; } = 8.5F;
        public float PaperHeight { get; set; } = 11F;
        public PaperSize PaperSize { get; set; }
    }
}
