namespace quateto.Common.Controls.Main
{
    partial class SubReportBase
    {
        /// <summary>
        /// 必要なデザイナー変数です。
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// 使用中のリソースをすべてクリーンアップします。
        /// </summary>
        /// <param name="disposing">マネージ リソースを破棄する場合は true</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region コンポーネント デザイナーで生成されたコード

        /// <summary>
        /// デザイナー サポートに必要なメソッドです。
        /// </summary>
        private void InitializeComponent()
        {
            this.pnlSubBody = new System.Windows.Forms.Panel();
            this.pnlSubHeader.SuspendLayout();
            this.SuspendLayout();
            // 
            // pnlSubHeader
            // 
            this.pnlSubHeader.Controls.SetChildIndex(this.ulblTitle, 0);
            // 
            // pnlSubBody
            // 
            this.pnlSubBody.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlSubBody.Location = new System.Drawing.Point(0, 60);
            this.pnlSubBody.Name = "pnlSubBody";
            this.pnlSubBody.Padding = new System.Windows.Forms.Padding(4, 0, 4, 1);
            this.pnlSubBody.Size = new System.Drawing.Size(712, 512);
            this.pnlSubBody.TabIndex = 5;
            // 
            // SubReportBase
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.pnlSubBody);
            this.Name = "SubReportBase";
            this.Controls.SetChildIndex(this.pnlSubHeader, 0);
            this.Controls.SetChildIndex(this.pnlSubControl, 0);
            this.Controls.SetChildIndex(this.pnlSubBody, 0);
            this.pnlSubHeader.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion

        protected System.Windows.Forms.Panel pnlSubBody;
    }
}
