using quateto.Common.Controls;

namespace quateto.Wizard.Controls
{
    partial class FrmEntryBase
    {
        protected System.Windows.Forms.Panel pnlWizardBottom;
        protected CurvePanel pnlWizardBody;

        #region Windows フォーム デザイナで生成されたコード

        /// <summary> 
        /// 必要なデザイナ変数です。
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary> 
        /// 使用中のリソースをすべてクリーンアップします。
        /// </summary>
        /// <param name="disposing">マネージ リソースが破棄される場合 true、破棄されない場合は false です。</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary> 
        /// デザイナ サポートに必要なメソッドです。このメソッドの内容を 
        /// コード エディタで変更しないでください。
        /// </summary>
        private void InitializeComponent()
        {
            this.pnlWizardBottom = new System.Windows.Forms.Panel();
            this.pnlWizardBody = new quateto.Common.Controls.CurvePanel();
            this.SuspendLayout();
            // 
            // pnlWizardBottom
            // 
            this.pnlWizardBottom.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.pnlWizardBottom.Location = new System.Drawing.Point(8, 423);
            this.pnlWizardBottom.Name = "pnlWizardBottom";
            this.pnlWizardBottom.Size = new System.Drawing.Size(624, 49);
            this.pnlWizardBottom.TabIndex = 1;
            // 
            // pnlWizardBody
            // 
            this.pnlWizardBody.BackColor = System.Drawing.Color.White;
            this.pnlWizardBody.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(236)))), ((int)(((byte)(212)))), ((int)(((byte)(226)))));
            this.pnlWizardBody.BorderStyle = quateto.Common.Controls.BorderStyle.Solid;
            this.pnlWizardBody.BorderWidth = 3;
            this.pnlWizardBody.Curvature = 20;
            this.pnlWizardBody.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlWizardBody.Location = new System.Drawing.Point(8, 2);
            this.pnlWizardBody.Name = "pnlWizardBody";
            this.pnlWizardBody.Padding = new System.Windows.Forms.Padding(8);
            this.pnlWizardBody.Size = new System.Drawing.Size(624, 421);
            this.pnlWizardBody.TabIndex = 2;
            // 
            // WizardBase
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.pnlWizardBody);
            this.Controls.Add(this.pnlWizardBottom);
            this.DoubleBuffered = true;
            this.Name = "WizardBase";
            this.Padding = new System.Windows.Forms.Padding(8, 2, 8, 8);
            this.Size = new System.Drawing.Size(640, 480);
            this.ResumeLayout(false);

        }

        #endregion

    }
}
