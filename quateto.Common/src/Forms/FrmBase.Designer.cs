using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using System.Security.Permissions;
using quateto.Common.Controls;

namespace quateto.Common.Forms
{
    public partial class FrmBase
    {
        private object ultlTipManager;
        protected FrmBase _form;

        #region designer produced code
        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.Label lbToolChip;

        /// <summary>
        /// 破棄に使用されたリソースをクリーンアップします。
        /// </summary>
        /// <param name="disposing">管理対象リソースは破棄されます場合は true の、および、破棄されるべきではない場合は false です。</param>
        protected override void Dispose(bool disposing) {

            if (disposing && (this.components != null)) {
                this.components.Dispose();
            }

            base.Dispose(disposing);
        }

        /// <summary>
        /// デザイナー サポートに必要なメソッドです。このメソッドの内容を
        /// コード エディターで変更しないでください。
        /// </summary>
        private void InitializeComponent() {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FrmBase));
            this.lbToolChip = new System.Windows.Forms.Label();
            this.SuspendLayout();
            // 
            // lbToolChip
            // 
            this.lbToolChip.AutoSize = true;
            this.lbToolChip.Location = new System.Drawing.Point(-2, -2);
            this.lbToolChip.Name = "lbToolChip";
            this.lbToolChip.Size = new System.Drawing.Size(62, 12);
            this.lbToolChip.TabIndex = 1;
            this.lbToolChip.Text = "ToolChip用";
            this.lbToolChip.Visible = false;
            // 
            // FrmBase
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(236)))), ((int)(((byte)(212)))), ((int)(((byte)(226)))));
            this.ClientSize = new System.Drawing.Size(292, 273);
            this.Controls.Add(this.lbToolChip);
            this.DoubleBuffered = true;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Name = "FrmBase";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = string.Format(@"はなまる{0}", zaltaZo.Config.AppConfig.AppSettings.Nendo.ToString());
            this.ResumeLayout(false);
            this.PerformLayout();
        }
        #endregion
    }

}
