/*
 * Base SectionReport that sets up a page header, a detail section and a footer. It gives
 * subclasses two helpers for a section's controls: one fills empty TextBox text and one colours
 * empty TextBoxes. Both test string.IsNullOrEmpty, so the order in which they are called matters.
 */
using System.Drawing;
using GrapeCity.ActiveReports;
using GrapeCity.ActiveReports.Document.Section;
using GrapeCity.ActiveReports.SectionReportModel;
using DDCssLib;


namespace quateto.Common.Reports
{
    /// <summary>
    /// レポートベースクラス
    /// </summary>
    public partial class rptBase : SectionReport
    {
        /// <summary>
        /// コンストラクタ
        /// </summary>
        public rptBase()
        {
            // Builds the three sections, an 8.5 by 11 page with PrintWidth 6, and the Normal and
            // Heading styles from the designer part.
            InitializeComponent();
        }

        #region Properties

        /// <summary>
        /// 集約（縮小）判定
        /// </summary>
        public bool IsReduce { get; set; }

        #endregion Properties

        
        #region Methods

        /// <summary>
        /// 空白値比較してからTextに設定
        /// </summary>
        /// <param name="cts">ARコントロール</param>
        protected void SetTextEmpty(ControlCollection cts)
        {
            // Every control must be an ARControl for this foreach cast; controls that are not
            // TextBoxes are left untouched.
            foreach (ARControl c in cts)
            {
                if (c is TextBox)
                {
                    var t = (TextBox)c;
                    if (string.IsNullOrEmpty(t.Text))
                    {
                        // The one-character NUL string makes the box non-empty, so a later
                        // SetTextBackColor call skips it. Set the colour first, then fill the
                        // text.
                        t.Text = '\0'.ToString();
                    }
                }
            }
        }

        /// <summary>
        /// 空白値比較してからBackColorに設定
        /// </summary>
        /// <param name="cts">ARコントロール</param>
        /// <param name="cl">背景色</param>
        protected void SetTextBackColor(ControlCollection cts, Color cl)
        {
            foreach (ARControl c in cts)
            {
                if (c is TextBox)
                {
                    var t = (TextBox)c;
                    if (string.IsNullOrEmpty(t.Text))
                    {
                        t.BackColor = cl;
                    }
                }
            }
        }

        /// <param name="disposing">ディスポーズフラグ</param>
        protected override void Dispose(bool disposing)
        {
            base.Dispose(disposing);
        }
        #endregion Methods
    }
}
