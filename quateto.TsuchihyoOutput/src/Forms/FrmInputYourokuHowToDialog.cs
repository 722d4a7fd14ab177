/*
 * Shows a fixed how-to picture from the resources, zoomed to fit a 560 by 400 box, with an OK
 * button that closes the dialog with DialogResult.OK.
 */
using System.Drawing;
using System.Windows.Forms;
using Infragistics.Win.Misc;

namespace quateto.TsuchihyoOutput.Forms
{
    /// <summary>
    /// 要録一覧データ取込の操作方法を表示する画面
    /// </summary>
    public class FrmInputYourokuHowToDialog : Common.Forms.FrmBase
    {
        private PictureBox pictureHowTo;
        private UltraButton ulbtnOK;

        /// <summary>
        /// コンストラクタ
        /// </summary>
        public FrmInputYourokuHowToDialog()
        {
            this.InitializeComponent();
            this.pictureHowTo.Image = Properties.Resources.InputYourokuHowTo;
        }

        private void InitializeComponent()
        {
            this.pictureHowTo = new PictureBox();
            this.ulbtnOK = new UltraButton();
            this.SuspendLayout();
            this.pictureHowTo.Location = new Point(12, 12);
            this.pictureHowTo.Size = new Size(560, 400);
            this.pictureHowTo.SizeMode = PictureBoxSizeMode.Zoom;
            this.ulbtnOK.Location = new Point(488, 424);
            this.ulbtnOK.Size = new Size(84, 28);
            this.ulbtnOK.Text = "OK";
            this.ulbtnOK.DialogResult = DialogResult.OK;
            this.ClientSize = new Size(584, 464);
            this.Controls.Add(this.pictureHowTo);
            this.Controls.Add(this.ulbtnOK);
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.StartPosition = FormStartPosition.CenterParent;
            this.Text = "要録一覧データ取込の操作方法";
            this.ResumeLayout(false);
        }
    }
}
