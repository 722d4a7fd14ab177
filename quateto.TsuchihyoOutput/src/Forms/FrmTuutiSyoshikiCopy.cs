/*
 * Asks the user to confirm copying a report-card format file from one grade to another; the form
 * itself copies nothing.
 */
using System.Drawing;
using System.Windows.Forms;

namespace quateto.TsuchihyoOutput.Forms
{
    /// <summary>
    /// 通知表書式ファイルの他学年からのコピー確認画面。
    /// OK でコピー元学年の書式をコピー先学年へコピーする。
    /// </summary>
    public class FrmTuutiSyoshikiCopy : Common.Forms.FrmDialog
    {
        private Label labelMessage;

        /// <summary>
        /// コンストラクタ
        /// </summary>
        /// <param name="to">コピー先の学年</param>
        /// <param name="from">コピー元の学年</param>
        public FrmTuutiSyoshikiCopy(int to, int from)
        {
            this.InitializeComponent();
            // The constructor takes (to, from), but the message names from first: (3, 1) shows 1年
            // copying to 3年.
            this.labelMessage.Text = string.Format("{0}年の通知表書式ファイルを{1}年へコピーします。\nよろしいですか？", from, to);
        }

        private void InitializeComponent()
        {
            this.labelMessage = new Label();
            this.SuspendLayout();
            this.labelMessage.Location = new Point(12, 12);
            this.labelMessage.Size = new Size(320, 48);
            this.Controls.Add(this.labelMessage);
            this.StartPosition = FormStartPosition.CenterParent;
            this.Text = "通知表書式ファイルのコピー";
            this.ResumeLayout(false);
        }
    }
}
