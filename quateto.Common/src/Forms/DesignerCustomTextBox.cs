/*
 * Wraps a report TextBox for the property grid in the same way as the label wrapper, and adds
 * WrapMode and Location. Each forwarding setter writes to the text box and then raises OnChange so
 * the designer can refresh. The getters read the control's current values.
 */
using System;
using System.ComponentModel;
using GrapeCity.ActiveReports.Design;
using GrapeCity.ActiveReports.Document;
using GrapeCity.ActiveReports.SectionReportModel;
using GrapeCity.ActiveReports;
using System.Drawing;

namespace quateto.Common.Forms
{
    class DesignerCustomTextBox
    {
        /// <summary>
        /// Every forwarding setter raises this without a null check, so a subscriber must exist
        /// before a value is set. WrapperClass attaches one right after construction.
        /// </summary>
        public event EventHandler OnChange;

        public DesignerCustomTextBox(TextBox tbx)
        {
            // The text box is kept by reference, so changes go directly to the control in the
            // report.
            _ctl = tbx;
        }

        TextBox _ctl;

        

        /// <summary>
        /// Name forwards to the control's own Name, so renaming here renames the control in the
        /// report.
        /// </summary>
        [Browsable(true),
            Description("オブジェクトを識別するコードで使われる名前です。"),
            Category("Design"),
            ParenthesizePropertyName(true)
        ]
        public string Name
        {
            get { return _ctl.Name; }
            set { _ctl.Name=value; OnChange(this, EventArgs.Empty); }
        }

        [Browsable(true),
            Category("Appearance"),
            DefaultValue(typeof(GrapeCity.ActiveReports.Document.Section.TextAlignment), "Left"),
            Description("文字列の横配置を設定します。")
        ]
        public GrapeCity.ActiveReports.Document.Section.TextAlignment Alignment
        { 
            get { return _ctl.Alignment;} 
            set {_ctl.Alignment=value;OnChange(this, EventArgs.Empty);}
        }

        [Category("Appearance"),
            DefaultValue(typeof(System.Drawing.Color), "Transparent"),
            Browsable(true),
            Description("コントロールの背景色を設定します。")
        ]
        public System.Drawing.Color BackColor
        {
            get { return _ctl.BackColor; }
            set { _ctl.BackColor = value; OnChange(this, EventArgs.Empty); }
        }

        [Browsable(true),
            Description("文字列のフォントを設定します。"),
            Category("Appearance")
        ]
        public Font Font
        {
            get { return _ctl.Font; }
            set { _ctl.Font=value; OnChange(this, EventArgs.Empty); }
        }

        [Description("文字列の色を設定します。"),
            Category("Appearance"),
            Browsable(true)
        ]
        public System.Drawing.Color ForeColor
        {
            get { return _ctl.ForeColor; }
            set { _ctl.ForeColor=value; OnChange(this, EventArgs.Empty); }
        }

        [Browsable(true),
            Description("ラベルに表示する文字列を設定します。"),
            Category("Data")
        ]
        public string Text
        {
            get { return _ctl.Text; }
            set { _ctl.Text=value; OnChange(this, EventArgs.Empty); }
        }



        [Browsable(true),
            Description("テキストを描画するために折り返しモードを取得または設定します。"),
            Category("Appearance")
        ]
        public GrapeCity.ActiveReports.Document.Section.WrapMode WrapMode
        {
            get { return _ctl.WrapMode; }
            set { _ctl.WrapMode = value; OnChange(this, EventArgs.Empty); }
        }
        
        

        /// <summary>
        /// Location is an auto-property that holds its own value. It starts at (0,0), never reads
        /// or writes the text box, and setting it raises no OnChange.
        /// </summary>
        [Category("Layout"),
            Browsable(true),
            Description("テキストを描画するために折り返しモードを取得または設定します。"),
        ]
        public PointF Location { get; set; }


    }
}
