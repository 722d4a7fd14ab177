/*
 * Asks the user to agree to becoming an administrator. Agree returns OK and the other button
 * returns Cancel, each through its DialogResult.
 */
using System.Windows.Forms;

namespace quateto.Settei.Forms
{
    /// <summary>
    /// 管理者権限の付与に同意を求めるダイアログ。同意すると OK を返す。
    /// </summary>
    public class FrmAgreement : Form
    {
        public FrmAgreement()
        {
            this.Text = "管理者権限の確認";
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.StartPosition = FormStartPosition.CenterParent;
            this.ClientSize = new System.Drawing.Size(380, 150);
            var lblMessage = new Label
            {
                Text = "管理者は全ての先生と学級の情報を変更できます。\n管理者として設定することに同意しますか？",
                AutoSize = false
            };
            lblMessage.SetBounds(15, 15, 350, 70);
            var btnAgree = new Button { Text = "同意する", DialogResult = DialogResult.OK };
            var btnCancel = new Button { Text = "同意しない", DialogResult = DialogResult.Cancel };
            btnAgree.SetBounds(80, 100, 100, 30);
            btnCancel.SetBounds(200, 100, 100, 30);
            this.Controls.AddRange(new Control[] { lblMessage, btnAgree, btnCancel });
            // Enter picks agree and Escape picks decline. When the form is shown with ShowDialog,
            // either button closes it with its result.
            this.AcceptButton = btnAgree;
            this.CancelButton = btnCancel;
        }
    }
}
