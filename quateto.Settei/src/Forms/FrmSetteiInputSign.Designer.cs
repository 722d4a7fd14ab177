namespace quateto.Settei.Forms
{
    partial class FrmSetteiInputSign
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

        #region Windows フォーム デザイナーで生成されたコード

        /// <summary>
        /// デザイナー サポートに必要なメソッドです。
        /// </summary>
        private void InitializeComponent()
        {
            this.descriptionLabel = new System.Windows.Forms.Label();
            this.panel = new System.Windows.Forms.Panel();
            this.ultraGridInputSign = new Infragistics.Win.UltraWinGrid.UltraGrid();
            this.buttonSave = new System.Windows.Forms.Button();
            this.buttonClose = new System.Windows.Forms.Button();
            this.panel.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.ultraGridInputSign)).BeginInit();
            this.SuspendLayout();
            // 
            // descriptionLabel
            // 
            this.descriptionLabel.AutoSize = true;
            this.descriptionLabel.Font = new System.Drawing.Font("MS UI Gothic", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.descriptionLabel.Location = new System.Drawing.Point(12, 10);
            this.descriptionLabel.Name = "descriptionLabel";
            this.descriptionLabel.Size = new System.Drawing.Size(137, 13);
            this.descriptionLabel.TabIndex = 2;
            this.descriptionLabel.Text = "入力符号を設定できます";
            // 
            // panel
            // 
            this.panel.Controls.Add(this.ultraGridInputSign);
            this.panel.Location = new System.Drawing.Point(15, 53);
            this.panel.Name = "panel";
            this.panel.Size = new System.Drawing.Size(301, 237);
            this.panel.TabIndex = 3;
            // 
            // ultraGridInputSign
            // 
            this.ultraGridInputSign.DisplayLayout.BorderStyle = Infragistics.Win.UIElementBorderStyle.Solid;
            this.ultraGridInputSign.DisplayLayout.CaptionVisible = Infragistics.Win.DefaultableBoolean.False;
            this.ultraGridInputSign.DisplayLayout.MaxColScrollRegions = 1;
            this.ultraGridInputSign.DisplayLayout.MaxRowScrollRegions = 1;
            this.ultraGridInputSign.DisplayLayout.Override.RowSelectors = Infragistics.Win.DefaultableBoolean.False;
            this.ultraGridInputSign.DisplayLayout.ScrollBounds = Infragistics.Win.UltraWinGrid.ScrollBounds.ScrollToFill;
            this.ultraGridInputSign.DisplayLayout.ScrollStyle = Infragistics.Win.UltraWinGrid.ScrollStyle.Immediate;
            this.ultraGridInputSign.Location = new System.Drawing.Point(3, 3);
            this.ultraGridInputSign.Name = "ultraGridInputSign";
            this.ultraGridInputSign.Size = new System.Drawing.Size(295, 80);
            this.ultraGridInputSign.TabIndex = 0;
            this.ultraGridInputSign.Text = "ultraGridInputSign";
            // 
            // buttonSave
            // 
            this.buttonSave.Location = new System.Drawing.Point(58, 296);
            this.buttonSave.Name = "buttonSave";
            this.buttonSave.Size = new System.Drawing.Size(126, 32);
            this.buttonSave.TabIndex = 4;
            this.buttonSave.Text = "保存";
            this.buttonSave.UseVisualStyleBackColor = true;
            // 
            // buttonClose
            // 
            this.buttonClose.Location = new System.Drawing.Point(190, 296);
            this.buttonClose.Name = "buttonClose";
            this.buttonClose.Size = new System.Drawing.Size(126, 32);
            this.buttonClose.TabIndex = 5;
            this.buttonClose.Text = "閉じる";
            this.buttonClose.UseVisualStyleBackColor = true;
            // 
            // FrmSetteiInputSign
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(343, 336);
            this.Controls.Add(this.buttonClose);
            this.Controls.Add(this.panel);
            this.Controls.Add(this.buttonSave);
            this.Controls.Add(this.descriptionLabel);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "FrmSetteiInputSign";
            this.Text = "入力符号設定";
            this.TopMost = true;
            this.Controls.SetChildIndex(this.descriptionLabel, 0);
            this.Controls.SetChildIndex(this.buttonSave, 0);
            this.Controls.SetChildIndex(this.panel, 0);
            this.Controls.SetChildIndex(this.buttonClose, 0);
            this.panel.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.ultraGridInputSign)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion

        private System.Windows.Forms.Label descriptionLabel;
        private System.Windows.Forms.Panel panel;
        private Infragistics.Win.UltraWinGrid.UltraGrid ultraGridInputSign;
        private System.Windows.Forms.Button buttonSave;
        private System.Windows.Forms.Button buttonClose;
    }
}
