namespace quateto.Common.Forms
{
    partial class FrmTuutiBunrei
    {
        /// <summary>
        /// 必要なデザイナー変数です。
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

        #region Windows フォーム デザイナーで生成されたコード

        /// <summary>
        /// デザイナー サポートに必要なメソッドです。
        /// </summary>
        private void InitializeComponent()
        {
            this.ubtnClose = new Infragistics.Win.Misc.UltraButton();
            this.SuspendLayout();
            // 
            // ubtnClose
            // 
            this.ubtnClose.Location = new System.Drawing.Point(483, 346);
            this.ubtnClose.Name = "ubtnClose";
            this.ubtnClose.Size = new System.Drawing.Size(82, 23);
            this.ubtnClose.TabIndex = 6;
            this.ubtnClose.Text = "閉じる";
            // 
            // FrmTuutiBunrei
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(574, 374);
            this.CloseButton = true;
            this.Controls.Add(this.ubtnClose);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "FrmTuutiBunrei";
            this.ShowInTaskbar = false;
            this.Text = "文例集";
            this.TopMost = true;
            this.Controls.SetChildIndex(this.ubtnClose, 0);
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion

        private Infragistics.Win.Misc.UltraButton ubtnClose;
    }
}
