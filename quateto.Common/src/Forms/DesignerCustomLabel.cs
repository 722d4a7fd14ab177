/*
 * Wraps a report Label so that a property grid shows only its name, alignment, colours, font and
 * text, and each property passes straight through to the wrapped control. Every setter writes the
 * value to the label and then raises OnChange, which FrmTuutiDesigner handles by refreshing the
 * designer.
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
    /// <summary>
    /// 学習用　カスタムラベル
    /// <see cref="FrmTuutiDesigner"/>
    /// </summary>
    class DesignerCustomLabel
    {
        /// <summary>
        /// Each setter raises this after changing the label, and it is invoked without a null
        /// check, so a handler must be attached before any property is set.
        /// </summary>
        public event EventHandler OnChange;

        /// <summary>
        /// コンストラクタ
        /// </summary>
        /// <param name="lbl"></param>
        public DesignerCustomLabel(Label lbl)
        {
            // The label is kept by reference, so edits made through this wrapper change the
            // control in the report directly.
            _ctl = lbl;
        }

        Label _ctl;

        /// <summary>
        /// These attributes only shape how the property grid lists the property.
        /// ParenthesizePropertyName shows the name in parentheses, and DefaultValue decides whether
        /// the grid draws the current value as changed.
        /// </summary>
        [ParenthesizePropertyName(true),
            Browsable(true),
            Description("オブジェクトを識別するコードで使われる名前です。"),
            Category("Design"),
        ]
        public string Name
        {
            get { return _ctl.Name; }
            set { _ctl.Name = value; OnChange(this, EventArgs.Empty); }
        }

        [Category("Appearance"),
            DefaultValue(typeof(GrapeCity.ActiveReports.Document.Section.TextAlignment), "Left"),
            Browsable(true),
            Description("文字列の横配置を設定します。")
        ]
        public GrapeCity.ActiveReports.Document.Section.TextAlignment Alignment
        {
            get { return _ctl.Alignment; }
            set { _ctl.Alignment = value; OnChange(this, EventArgs.Empty); }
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

        [Category("Appearance"),
            Browsable(true),
            Description("文字列のフォントを設定します。")
        ]
        public Font Font
        {
            get { return _ctl.Font; }
            set { _ctl.Font = value; OnChange(this, EventArgs.Empty); }
        }

        [Category("Appearance"),
            Browsable(true),
            Description("文字列の色を設定します。")
        ]
        public System.Drawing.Color ForeColor
        {
            get { return _ctl.ForeColor; }
            set { _ctl.ForeColor = value; OnChange(this, EventArgs.Empty); }
        }

        [Category("Data"),
            Browsable(true),
            Description("ラベルに表示する文字列を設定します。")
        ]
        public string Text
        {
            get { return _ctl.Text; }
            set { _ctl.Text = value; OnChange(this, EventArgs.Empty); }
        }

    }
}
