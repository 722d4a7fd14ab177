// Stand-in for GrapeCity ActiveReports' end-user report designer (a report designer, not rebuilt): the controls hold
// what is set; the designer loads and saves the report layout (the .rpx form, ReportLayout) and draws no design surface.
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.ComponentModel.Design;
using System.Drawing.Design;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using System.Xml;

namespace GrapeCity.ActiveReports.Design
{
    public enum MeasurementUnits { Centimeters }
    public enum DesignerToolStrips { Menu, Edit, Undo, Zoom, Format, Layout, Report }
    public enum DesignerReportType { Section }
    public enum DesignerAction { EditDataSource, ReportSettings }

    public class Designer : Control
    {
        public MeasurementUnits DesignerUnits { get; set; }
        public global::GrapeCity.ActiveReports.Design.Toolbox.Toolbox Toolbox { get; set; }
        public PropertyGrid PropertyGrid { get; set; }
        public ToolboxItem ToolBoxItem { get; set; }
        public bool EnableScripting { get; set; } = true;
        public bool IsDirty { get; set; }
        public bool LockControls { get; set; }
        public int PreviewPages { get; set; }
        public bool PromptUser { get; set; }
        public bool ReportTabsVisible { get; set; }
        public bool ShowDataSourceIcon { get; set; }
        public SectionReport Report { get; private set; } = new SectionReport();
        /// <summary>
        /// Stays empty in this stub, which has no design surface to select on; in ActiveReports it
        /// holds the report items selected in the designer.
        /// </summary>
        public ICollection Selection { get; } = new List<object>();

        // Each tool strip gets three items, the first a menu with three entries, which the program rearranges.
        public ToolStrip[] CreateToolStrips(params DesignerToolStrips[] toolStrips)
        {
            return toolStrips.Select(kind =>
            {
                var strip = new ToolStrip { Name = kind.ToString() };
                var menu = new ToolStripMenuItem(kind.ToString());
                for (int i = 0; i < 3; i++) menu.DropDownItems.Add(new ToolStripMenuItem(kind + " " + i));
                strip.Items.AddRange(new ToolStripItem[] { menu, new ToolStripButton(), new ToolStripButton() });
                return strip;
            }).ToArray();
        }

        public void LoadReport(XmlReader reader, DesignerReportType type)
        {
            Report = new SectionReport();
            Report.LoadLayout(reader);
        }

        public void SaveReport(FileInfo file) => ReportLayout.Write(Report, file.FullName);

        /// <summary>
        /// Does nothing in this stub; the ActiveReports designer carries out the action, such as
        /// opening the data source or report settings dialog.
        /// </summary>
        public void ExecuteAction(DesignerAction action) { }
    }
}

namespace GrapeCity.ActiveReports.Design.Toolbox
{
    public class ToolboxGroup
    {
        public string Text { get; set; }
        public bool Enabled { get; set; } = true;
        public List<ToolboxItem> Items { get; } = new List<ToolboxItem>();
    }

    public class Toolbox : Control, ISupportInitialize
    {
        public IDesignerHost DesignerHost { get; set; }
        public string SelectedCategory { get; set; }
        public List<ToolboxGroup> Groups { get; } = new List<ToolboxGroup>();

        private ToolboxGroup Group(string category)
        {
            var group = Groups.FirstOrDefault(g => g.Text == category);
            if (group == null) Groups.Add(group = new ToolboxGroup { Text = category });
            return group;
        }

        public void EnableCategory(string category, bool enabled) => Group(category).Enabled = enabled;
        public ToolboxItem[] GetToolboxItems(string category) => Group(category).Items.ToArray();
        public void AddToolboxItem(ToolboxItem item, string category) => Group(category).Items.Add(item);
        public void RemoveToolboxItem(ToolboxItem item) { foreach (var g in Groups) g.Items.Remove(item); }
        void ISupportInitialize.BeginInit() { }
        void ISupportInitialize.EndInit() { }
    }
}

namespace GrapeCity.ActiveReports.Design.ReportExplorer
{
    public class ReportExplorer : Control
    {
        public Designer ReportDesigner { get; set; }
    }
}

namespace GrapeCity.ActiveReports.PageReportModel
{
    public class Field
    {
        public string Name { get; set; }
    }
}
