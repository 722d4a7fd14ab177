/*
 * Shows a fixed "please wait" box centred on screen. It has no control box and no taskbar entry,
 * so only the caller's own Close call removes it.
 */
using System.Drawing;
using System.Windows.Forms;

namespace quateto.Common.Forms
{
    /// <summary>
    /// 処理中に表示する待機画面です。呼出元が Show、Refresh の後、処理を終えて Close、Dispose します。
    /// </summary>
    public class FrmProgress : Form
    {
        private Label lblMessage;

        public FrmProgress()
        {
            this.lblMessage = new Label();
            // Layout is suspended while the label and size are set and resumed once at the end, so
            // the form is laid out only once.
            this.SuspendLayout();

            this.lblMessage.Dock = DockStyle.Fill;
            this.lblMessage.Name = "lblMessage";
            this.lblMessage.Text = "処理中です。しばらくお待ちください。";
            this.lblMessage.TextAlign = ContentAlignment.MiddleCenter;

            this.ClientSize = new Size(320, 80);
            this.Controls.Add(this.lblMessage);
            this.ControlBox = false;
            this.FormBorderStyle = FormBorderStyle.FixedSingle;
            this.Name = "FrmProgress";
            this.ShowInTaskbar = false;
            this.StartPosition = FormStartPosition.CenterScreen;
            this.ResumeLayout(false);
        }
    }
}
