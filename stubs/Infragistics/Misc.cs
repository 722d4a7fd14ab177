// Stand-in for the Infragistics library (Infragistics.Win.Misc, UltraWinToolTip, Infragistics.Shared):
// labels, buttons, group boxes and panels that hold what is set, and a tooltip manager that hands on to
// the WinForms ToolTip.
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace Infragistics.Win.Misc
{
    public enum GroupBoxBorderStyle { Default, None, HeaderSolid }

    public class UltraLabel : UltraControlBase
    {
        public UIElementBorderStyle BorderStyleOuter { get; set; }
        public UIElementBorderStyle BorderStyleInner { get; set; }
    }

    public class UltraButton : Button, ISupportInitialize
    {
        Infragistics.Win.Appearance appearance, hotTrack;
        public new Infragistics.Win.Appearance Appearance { get => appearance ?? (appearance = new Infragistics.Win.Appearance()); set => appearance = value; }
        public Infragistics.Win.Appearance HotTrackAppearance { get => hotTrack ?? (hotTrack = new Infragistics.Win.Appearance()); set => hotTrack = value; }
        public void BeginInit() { }
        public void EndInit() { }
    }

    public class UltraGroupBox : UltraControlBase
    {
        public new GroupBoxBorderStyle BorderStyle { get; set; }
    }

    public class UltraPanel : UltraControlBase
    {
        public UltraPanel() { ClientArea = new Panel { Dock = DockStyle.Fill }; Controls.Add(ClientArea); }
        public Panel ClientArea { get; }
    }
}

namespace Infragistics.Win.UltraWinToolTip
{
    public enum ToolTipDisplayStyle { Default, Office2007 }

    public class UltraToolTipInfo
    {
        public ToolTipImage ToolTipImage { get; set; }
        public string ToolTipTitle { get; set; }
        public string ToolTipText { get; set; }
    }

    public class UltraToolTipManager : Component
    {
        readonly Dictionary<Control, UltraToolTipInfo> tips = new Dictionary<Control, UltraToolTipInfo>();
        ToolTip tip;
        Control shown;
        public UltraToolTipManager(IContainer container) { container?.Add(this); }
        public Control ContainingControl { get; set; }
        /// <summary>
        /// ShowToolTip ignores DisplayStyle and ContainingControl in this stub, so every tip is a
        /// plain WinForms ToolTip; Infragistics draws Office2007 tips in its own style.
        /// </summary>
        public ToolTipDisplayStyle DisplayStyle { get; set; }
        public UltraToolTipInfo GetUltraToolTip(Control control) => tips.TryGetValue(control, out var info) ? info : null;
        public void SetUltraToolTip(Control control, UltraToolTipInfo info) => tips[control] = info;

        public void ShowToolTip(Control control)
        {
            var info = GetUltraToolTip(control);
            if (info == null) return;
            HideToolTip();
            tip = new ToolTip { ToolTipTitle = info.ToolTipTitle ?? "", ToolTipIcon = info.ToolTipImage == ToolTipImage.Error ? ToolTipIcon.Error
                : info.ToolTipImage == ToolTipImage.Warning ? ToolTipIcon.Warning : info.ToolTipImage == ToolTipImage.Info ? ToolTipIcon.Info : ToolTipIcon.None };
            shown = control;
            tip.Show(info.ToolTipText ?? "", control);
        }

        public void HideToolTip()
        {
            if (tip == null) return;
            tip.Hide(shown);
            tip.Dispose();
            tip = null;
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing) HideToolTip();
            base.Dispose(disposing);
        }
    }
}

namespace Infragistics.Shared
{
    // Holds the namespace that several files name in a using directive.
    internal static class NamespaceHolder { }
}
