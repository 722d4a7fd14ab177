// Stand-in for GrapeCity ActiveReports' WinForms viewer (a report renderer, not rebuilt): a UserControl that holds the
// document, its toolbar and view settings; it shows no pages.
using System.Drawing;
using System.Windows.Forms;
using GrapeCity.ActiveReports.Document;
using GrapeCity.Viewer.Common.Model;

namespace GrapeCity.ActiveReports.Viewer.Win
{
    public class Viewer : UserControl
    {
        // The toolbar's item names the program looks for; the rest stand at their places.
        private static readonly string[] ToolNames = { "tsbTableOfContents", "tsSep1", "tsbPrint", "tsSep5", "tsbZoomOut", "tsbZoomIn", "tstbCurrentZoom",
            "tsSep2", "tsbSinglePage", "tsbContinuousMode", "tsbMultiPageMode", "tstbCurrent", "tsbPrevPage", "tsbNextPage", "tsSep8" };
        private SectionDocument _document;

        public Viewer()
        {
            for (int i = 0; i < 32; i++)
            {
                string name = i < ToolNames.Length ? ToolNames[i] : "tsbTool" + i;
                ToolStripItem item = name.StartsWith("tsSep") ? new ToolStripSeparator() : name.StartsWith("tstb") ? (ToolStripItem)new ToolStripTextBox() : new ToolStripButton();
                item.Name = name;
                Toolbar.ToolStrip.Items.Add(item);
            }
        }

        public SectionDocument Document
        {
            get => _document;
            set { _document = value; LoadCompleted?.Invoke(this, System.EventArgs.Empty); }
        }
        public ViewerToolbar Toolbar { get; } = new ViewerToolbar();
        public ReportViewerSettings ReportViewer { get; } = new ReportViewerSettings();
        public TableOfContentsPane TableOfContents { get; } = new TableOfContentsPane();
        public ViewType ViewType { get => ReportViewer.ViewType; set => ReportViewer.ViewType = value; }
        public event LoadCompletedEventHandler LoadCompleted;
    }

    public class ViewerToolbar
    {
        public ToolStrip ToolStrip { get; } = new ToolStrip();
    }

    public class ReportViewerSettings
    {
        public int CurrentPage { get; set; }
        public int MultiplePageCols { get; set; }
        public int MultiplePageRows { get; set; }
        public ViewType ViewType { get; set; }
        public float Zoom { get; set; } = 1F;
    }

    public class TableOfContentsPane
    {
        public string Text { get; set; }
        public int Width { get; set; }
    }
}

namespace GrapeCity.Viewer.Common
{
    public struct Size
    {
        public Size(double width, double height) { Width = width; Height = height; }
        public double Width { get; set; }
        public double Height { get; set; }
    }
}

namespace GrapeCity.Viewer.Common.Model
{
    public enum ViewType { Normal, SinglePage }
}

namespace GrapeCity.Viewer.Common.ViewModel
{
    public class ViewerViewModel
    {
        public ReportPaneViewModel PrimaryReportPane { get; } = new ReportPaneViewModel();
        public ReportPaneViewModel SecondaryReportPane { get; } = new ReportPaneViewModel();
    }

    public class ReportPaneViewModel
    {
        public ViewTypeViewModel SinglePageViewModel { get; } = new ViewTypeViewModel();
        public ViewTypeViewModel MultiPageViewModel { get; } = new ViewTypeViewModel();
    }

    public class ViewTypeViewModel
    {
        public Common.Size PaperSize { get; set; }
    }
}
