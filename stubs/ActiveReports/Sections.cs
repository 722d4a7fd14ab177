// Stand-in for GrapeCity ActiveReports' section report model: sections and report controls (a report renderer, not rebuilt).
// The objects hold what is set; nothing is drawn.
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Drawing;
using System.Drawing.Printing;
using System.IO;
using System.Linq;
using GrapeCity.ActiveReports.Document.Section;

namespace GrapeCity.ActiveReports.SectionReportModel
{
    public enum RepeatStyle { None, OnPage, OnColumn, All, OnPageIncludeNoDetail }
    public enum NewPage { None, Before, After }
    public enum SizeModes { Clip, Stretch, Zoom }
    public enum ShapeType { Rectangle, RoundRect }

}

// PageSettings and Margins stand in the root namespace, where the callers name GrapeCity.ActiveReports.PageSettings.
namespace GrapeCity.ActiveReports
{
    public class PageSettings
    {
        public Margins Margins { get; } = new Margins();
        public float PaperWidth { get; set; } = 8.5F;
        public float PaperHeight { get; set; } = 11F;
        public PageOrientation Orientation { get; set; }
        public PaperKind PaperKind { get; set; } = PaperKind.Letter;
        public bool DefaultPaperSize { get; set; } = true;
        public float Gutter { get; set; }
    }

    public class Margins
    {
        public float Left { get; set; } = 1F;
        public float Top { get; set; } = 1F;
        public float Right { get; set; } = 1F;
        public float Bottom { get; set; } = 1F;
    }
}

namespace GrapeCity.ActiveReports.SectionReportModel
{

    public abstract class Section
    {
        public string Name { get; set; }
        public float Height { get; set; }
        public bool Visible { get; set; } = true;
        public bool CanGrow { get; set; } = true;
        public bool CanShrink { get; set; }
        public ControlCollection Controls { get; } = new ControlCollection();
        public event EventHandler Format, BeforePrint;

        internal void Raise()
        {
            Format?.Invoke(this, EventArgs.Empty);
            BeforePrint?.Invoke(this, EventArgs.Empty);
        }
    }

    public class PageHeader : Section { }
    public class PageFooter : Section { }
    public class ReportHeader : Section { }
    public class ReportFooter : Section { }

    public class Detail : Section
    {
        public float ColumnSpacing { get; set; }
        public bool KeepTogether { get; set; }
        public NewPage NewPage { get; set; }
    }

    public class GroupHeader : Section
    {
        public string DataField { get; set; }
        public RepeatStyle RepeatStyle { get; set; }
        public NewPage NewPage { get; set; }
        public bool KeepTogether { get; set; }
        public bool UnderlayNext { get; set; }
        public GroupKeepTogether GroupKeepTogether { get; set; }
    }

    public enum GroupKeepTogether { None, FirstDetail }

    public class GroupFooter : Section
    {
        public NewPage NewPage { get; set; }
        public bool KeepTogether { get; set; }
    }

    public class Sections : Collection<Section>
    {
        public Section this[string name] => this.FirstOrDefault(s => s.Name == name);
    }

    public class ControlCollection : Collection<ARControl>
    {
        public ARControl this[string name] => this.FirstOrDefault(c => c.Name == name);
        public void AddRange(ARControl[] controls) { foreach (var c in controls) Add(c); }
    }

    public abstract class ARControl : System.ComponentModel.ISupportInitialize
    {
        public string Name { get; set; }
        public float Left { get; set; }
        public float Top { get; set; }
        public float Width { get; set; }
        public float Height { get; set; }
        public bool Visible { get; set; } = true;
        public string DataField { get; set; }
        public Border Border { get; } = new Border();

        internal virtual void SetBoundValue(object value) { }
        void System.ComponentModel.ISupportInitialize.BeginInit() { }
        void System.ComponentModel.ISupportInitialize.EndInit() { }
    }

    public class Border
    {
        public BorderLineStyle TopStyle { get; set; }
        public BorderLineStyle LeftStyle { get; set; }
        public BorderLineStyle RightStyle { get; set; }
        public BorderLineStyle BottomStyle { get; set; }
        public Color RightColor { get; set; } = Color.Black;
        public Color BottomColor { get; set; } = Color.Black;

        // Sets all four sides; write-only, so copying a border's properties copies each side as it is.
        public BorderLineStyle Style { set => TopStyle = LeftStyle = RightStyle = BottomStyle = value; }
    }

    // Common ground of the text controls (TextBox, Label): the stand-in's own base.
    public abstract class TextControlBase : ARControl
    {
        public string Text { get; set; }
        public string Style { get; set; }
        public PaddingEx Padding { get; set; }
        public TextAlignment Alignment { get; set; }
        public VerticalTextAlignment VerticalAlignment { get; set; }
        public Color BackColor { get; set; }
        public Color ForeColor { get; set; }
        public Font Font { get; set; }
        public bool MultiLine { get; set; } = true;
        public bool ShrinkToFit { get; set; }
        public string HyperLink { get; set; }
        public float CharacterSpacing { get; set; }
        public WrapMode WrapMode { get; set; }
    }

    public class TextBox : TextControlBase
    {
        public object Value { get; set; }
        public bool CanGrow { get; set; } = true;
        public bool CanShrink { get; set; }
        public bool VerticalText { get; set; }

        internal override void SetBoundValue(object value)
        {
            Value = value;
            Text = value == null || value is DBNull ? "" : value.ToString();
        }
    }

    public class Label : TextControlBase
    {
        internal override void SetBoundValue(object value) => Text = value?.ToString();
    }

    public class Picture : ARControl
    {
        public Image Image { get; set; }
        public Stream ImageData { set { Image = value == null ? null : Image.FromStream(value); } }
        public SizeModes SizeMode { get; set; }
        public string HyperLink { get; set; }

        internal override void SetBoundValue(object value)
        {
            if (value is byte[] bytes) ImageData = new MemoryStream(bytes);
            else if (value is Image img) Image = img;
        }
    }

    public class Shape : ARControl
    {
        public ShapeType Style { get; set; }
        public Controls.CornersRadius RoundingRadius { get; set; }
        public float LineWeight { get; set; } = 1F;
        public Color LineColor { get; set; } = Color.Black;
    }

    public class Line : ARControl { }
}
