using System;
using System.Drawing;
using System.Windows.Forms;

namespace quateto.Shien.Forms
{
    /// <summary>
    /// データコピー用ダイアログ: shows the encrypted print data of the chosen unit, with the unit's
    /// code and name, so that it can be copied to the clipboard and handed on by hand.
    /// </summary>
    public class DataCopyDialog : Form
    {
        private readonly TextBox txtData;

        public DataCopyDialog(string cryptData, string arrangeCode, string arrangeName)
        {
            this.Text = "データコピー";
            this.StartPosition = FormStartPosition.CenterParent;
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.MaximizeBox = this.MinimizeBox = false;
            this.ClientSize = new Size(480, 240);

            var lblName = new Label { Text = arrangeCode + "　" + arrangeName, Location = new Point(12, 12), AutoSize = true };
            this.txtData = new TextBox { Text = cryptData, Multiline = true, ReadOnly = true, ScrollBars = ScrollBars.Vertical, Location = new Point(12, 36), Size = new Size(456, 150) };
            var btnCopy = new Button { Text = "コピー", Location = new Point(292, 200), Size = new Size(84, 28) };
            var btnClose = new Button { Text = "閉じる", Location = new Point(384, 200), Size = new Size(84, 28), DialogResult = DialogResult.Cancel };
            btnCopy.Click += new EventHandler(this.btnCopy_Click);
            this.Controls.AddRange(new Control[] { lblName, this.txtData, btnCopy, btnClose });
            this.CancelButton = btnClose;
        }

        private void btnCopy_Click(object sender, EventArgs e)
        {
            Clipboard.SetText(this.txtData.Text);
        }
    }
}
