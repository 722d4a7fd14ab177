using System;
using System.Drawing;
using System.Windows.Forms;
using Infragistics.Win.Misc;

namespace quateto.TsuchihyoOutput.Forms
{
    /// <summary>
    /// 通知表書式ファイルの他学年からのコピー確認画面。
    /// OK でコピー元学年の書式をコピー先学年へコピーする。
    /// </summary>
    public class FrmTuutiSyoshikiCopy : Common.Forms.FrmBase
    {
        private Label labelMessage;
        private UltraButton ulbtnOK;
        private UltraButton ulbtnCancel;

        /// <summary>
        /// コンストラクタ
        /// </summary>
        /// <param name="to">コピー先の学年</param>
        /// <param name="from">コピー元の学年</param>
        public FrmTuutiSyoshikiCopy(int to, int from)
        {
            this.InitializeComponent();
            this.labelMessage.Text = string.Format("{0}年の通知表書式ファイルを{1}年へコピーします。\nよろしいですか？", from, to);
        }

        private void InitializeComponent()
        {
            this.labelMessage = new Label();
            this.ulbtnOK = new UltraButton();
            this.ulbtnCancel = new UltraButton();
            this.SuspendLayout();
            this.labelMessage.Location = new Point(12, 12);
            this.labelMessage.Size = new Size(320, 48);
            this.ulbtnOK.Location = new Point(156, 72);
            this.ulbtnOK.Size = new Size(84, 28);
            this.ulbtnOK.Text = "OK";
            this.ulbtnOK.DialogResult = DialogResult.OK;
            this.ulbtnCancel.Location = new Point(248, 72);
            this.ulbtnCancel.Size = new Size(84, 28);
            this.ulbtnCancel.Text = "キャンセル";
            this.ulbtnCancel.DialogResult = DialogResult.Cancel;
            this.ClientSize = new Size(344, 112);
            this.Controls.Add(this.labelMessage);
            this.Controls.Add(this.ulbtnOK);
            this.Controls.Add(this.ulbtnCancel);
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.StartPosition = FormStartPosition.CenterParent;
            this.Text = "通知表書式ファイルのコピー";
            this.ResumeLayout(false);
        }
    }
}
