namespace quateto.Common.Forms
{
    partial class FrmInsertCustomBunrei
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
            this.GakunenLabel = new System.Windows.Forms.Label();
            this.GakunenCombo = new System.Windows.Forms.ComboBox();
            this.ClassCombo = new System.Windows.Forms.ComboBox();
            this.ClassLabel = new System.Windows.Forms.Label();
            this.ultraGridInsertCustonBunrei = new Infragistics.Win.UltraWinGrid.UltraGrid();
            this.panel = new System.Windows.Forms.Panel();
            this.buttonPaste = new System.Windows.Forms.Button();
            this.buttonAllPaste = new System.Windows.Forms.Button();
            this.buttonClose = new System.Windows.Forms.Button();
            this.descriptionLabel = new System.Windows.Forms.Label();
            ((System.ComponentModel.ISupportInitialize)(this.ultraGridInsertCustonBunrei)).BeginInit();
            this.panel.SuspendLayout();
            this.SuspendLayout();
            // 
            // GakunenLabel
            // 
            this.GakunenLabel.AutoSize = true;
            this.GakunenLabel.Font = new System.Drawing.Font("MS UI Gothic", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.GakunenLabel.Location = new System.Drawing.Point(10, 35);
            this.GakunenLabel.Name = "GakunenLabel";
            this.GakunenLabel.Size = new System.Drawing.Size(40, 16);
            this.GakunenLabel.TabIndex = 2;
            this.GakunenLabel.Text = "学年";
            // 
            // GakunenCombo
            // 
            this.GakunenCombo.FormattingEnabled = true;
            this.GakunenCombo.Location = new System.Drawing.Point(56, 35);
            this.GakunenCombo.Name = "GakunenCombo";
            this.GakunenCombo.Size = new System.Drawing.Size(109, 20);
            this.GakunenCombo.TabIndex = 3;
            // 
            // ClassCombo
            // 
            this.ClassCombo.FormattingEnabled = true;
            this.ClassCombo.Location = new System.Drawing.Point(232, 35);
            this.ClassCombo.Name = "ClassCombo";
            this.ClassCombo.Size = new System.Drawing.Size(109, 20);
            this.ClassCombo.TabIndex = 5;
            // 
            // ClassLabel
            // 
            this.ClassLabel.AutoSize = true;
            this.ClassLabel.Font = new System.Drawing.Font("MS UI Gothic", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.ClassLabel.Location = new System.Drawing.Point(186, 35);
            this.ClassLabel.Name = "ClassLabel";
            this.ClassLabel.Size = new System.Drawing.Size(42, 16);
            this.ClassLabel.TabIndex = 4;
            this.ClassLabel.Text = "クラス";
            // 
            // ultraGridInsertCustonBunrei
            // 
            this.ultraGridInsertCustonBunrei.DisplayLayout.BorderStyle = Infragistics.Win.UIElementBorderStyle.Solid;
            this.ultraGridInsertCustonBunrei.DisplayLayout.CaptionVisible = Infragistics.Win.DefaultableBoolean.False;
            this.ultraGridInsertCustonBunrei.DisplayLayout.MaxColScrollRegions = 1;
            this.ultraGridInsertCustonBunrei.DisplayLayout.MaxRowScrollRegions = 1;
            this.ultraGridInsertCustonBunrei.DisplayLayout.Override.RowSelectors = Infragistics.Win.DefaultableBoolean.False;
            this.ultraGridInsertCustonBunrei.DisplayLayout.ScrollBounds = Infragistics.Win.UltraWinGrid.ScrollBounds.ScrollToFill;
            this.ultraGridInsertCustonBunrei.DisplayLayout.ScrollStyle = Infragistics.Win.UltraWinGrid.ScrollStyle.Immediate;
            this.ultraGridInsertCustonBunrei.Location = new System.Drawing.Point(3, 3);
            this.ultraGridInsertCustonBunrei.Name = "ultraGridInsertCustonBunrei";
            this.ultraGridInsertCustonBunrei.Size = new System.Drawing.Size(549, 80);
            this.ultraGridInsertCustonBunrei.TabIndex = 6;
            this.ultraGridInsertCustonBunrei.Text = "ultraGridInsertCustonBunrei";
            // 
            // panel
            // 
            this.panel.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(236)))), ((int)(((byte)(212)))), ((int)(((byte)(226)))));
            this.panel.Controls.Add(this.ultraGridInsertCustonBunrei);
            this.panel.Location = new System.Drawing.Point(10, 64);
            this.panel.Name = "panel";
            this.panel.Size = new System.Drawing.Size(560, 260);
            this.panel.TabIndex = 7;
            // 
            // buttonPaste
            // 
            this.buttonPaste.Location = new System.Drawing.Point(123, 330);
            this.buttonPaste.Name = "buttonPaste";
            this.buttonPaste.Size = new System.Drawing.Size(126, 32);
            this.buttonPaste.TabIndex = 8;
            this.buttonPaste.Text = "貼り付け";
            this.buttonPaste.UseVisualStyleBackColor = true;
            // 
            // buttonAllPaste
            // 
            this.buttonAllPaste.Location = new System.Drawing.Point(279, 330);
            this.buttonAllPaste.Name = "buttonAllPaste";
            this.buttonAllPaste.Size = new System.Drawing.Size(141, 32);
            this.buttonAllPaste.TabIndex = 9;
            this.buttonAllPaste.Text = "クラス全員に貼り付け";
            this.buttonAllPaste.UseVisualStyleBackColor = true;
            // 
            // buttonClose
            // 
            this.buttonClose.Location = new System.Drawing.Point(444, 330);
            this.buttonClose.Name = "buttonClose";
            this.buttonClose.Size = new System.Drawing.Size(126, 32);
            this.buttonClose.TabIndex = 10;
            this.buttonClose.Text = "閉じる";
            this.buttonClose.UseVisualStyleBackColor = true;
            // 
            // descriptionLabel
            // 
            this.descriptionLabel.AutoSize = true;
            this.descriptionLabel.Font = new System.Drawing.Font("MS UI Gothic", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.descriptionLabel.Location = new System.Drawing.Point(7, 10);
            this.descriptionLabel.Name = "descriptionLabel";
            this.descriptionLabel.Size = new System.Drawing.Size(91, 14);
            this.descriptionLabel.TabIndex = 11;
            this.descriptionLabel.Text = "説明文入力欄";
            // 
            // FrmInsertCustomBunrei
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(574, 374);
            this.CloseButton = true;
            this.Controls.Add(this.descriptionLabel);
            this.Controls.Add(this.buttonClose);
            this.Controls.Add(this.buttonAllPaste);
            this.Controls.Add(this.buttonPaste);
            this.Controls.Add(this.panel);
            this.Controls.Add(this.ClassCombo);
            this.Controls.Add(this.ClassLabel);
            this.Controls.Add(this.GakunenCombo);
            this.Controls.Add(this.GakunenLabel);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "FrmInsertCustomBunrei";
            this.ShowInTaskbar = false;
            this.Text = "自作文例集";
            this.TopMost = true;
            this.Controls.SetChildIndex(this.GakunenLabel, 0);
            this.Controls.SetChildIndex(this.GakunenCombo, 0);
            this.Controls.SetChildIndex(this.ClassLabel, 0);
            this.Controls.SetChildIndex(this.ClassCombo, 0);
            this.Controls.SetChildIndex(this.panel, 0);
            this.Controls.SetChildIndex(this.buttonPaste, 0);
            this.Controls.SetChildIndex(this.buttonAllPaste, 0);
            this.Controls.SetChildIndex(this.buttonClose, 0);
            this.Controls.SetChildIndex(this.descriptionLabel, 0);
            ((System.ComponentModel.ISupportInitialize)(this.ultraGridInsertCustonBunrei)).EndInit();
            this.panel.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.Label GakunenLabel;
        private System.Windows.Forms.ComboBox GakunenCombo;
        private System.Windows.Forms.ComboBox ClassCombo;
        private System.Windows.Forms.Label ClassLabel;
        private Infragistics.Win.UltraWinGrid.UltraGrid ultraGridInsertCustonBunrei;
        private System.Windows.Forms.Panel panel;
        private System.Windows.Forms.Button buttonPaste;
        private System.Windows.Forms.Button buttonAllPaste;
        private System.Windows.Forms.Button buttonClose;
        private System.Windows.Forms.Label descriptionLabel;
    }
}
