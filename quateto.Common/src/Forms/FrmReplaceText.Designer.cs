namespace quateto.Common.Forms
{
    partial class FrmReplaceText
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
            this.utbYourokuIkkatsuReplace = new Infragistics.Win.Misc.UltraButton();
            this.utbAllReplace = new Infragistics.Win.Misc.UltraButton();
            this.utbReplace = new Infragistics.Win.Misc.UltraButton();
            this.utbClose = new Infragistics.Win.Misc.UltraButton();
            this.utlBeforeReplace = new Infragistics.Win.Misc.UltraLabel();
            this.utlAfterReplace = new Infragistics.Win.Misc.UltraLabel();
            this.ultBeforeReplaceText = new Infragistics.Win.UltraWinEditors.UltraTextEditor();
            this.ultAfterReplaceText = new Infragistics.Win.UltraWinEditors.UltraTextEditor();
            this.utlInstructionsLabel = new Infragistics.Win.Misc.UltraLabel();
            ((System.ComponentModel.ISupportInitialize)(this.ultBeforeReplaceText)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ultAfterReplaceText)).BeginInit();
            this.SuspendLayout();
            // 
            // utbYourokuIkkatsuReplace
            // 
            this.utbYourokuIkkatsuReplace.Location = new System.Drawing.Point(25, 178);
            this.utbYourokuIkkatsuReplace.Name = "utbAllReplace";
            this.utbYourokuIkkatsuReplace.Size = new System.Drawing.Size(110, 23);
            this.utbYourokuIkkatsuReplace.TabIndex = 2;
            this.utbYourokuIkkatsuReplace.Text = "要録用一括置換";
            // 
            // utbAllReplace
            // 
            this.utbAllReplace.Location = new System.Drawing.Point(160, 178);
            this.utbAllReplace.Name = "utbAllReplace";
            this.utbAllReplace.Size = new System.Drawing.Size(75, 23);
            this.utbAllReplace.TabIndex = 2;
            this.utbAllReplace.Text = "すべて置換";
            // 
            // utbReplace
            // 
            this.utbReplace.Location = new System.Drawing.Point(260, 178);
            this.utbReplace.Name = "utbReplace";
            this.utbReplace.Size = new System.Drawing.Size(75, 23);
            this.utbReplace.TabIndex = 3;
            this.utbReplace.Text = "置換";
            // 
            // utbClose
            // 
            this.utbClose.Location = new System.Drawing.Point(360, 178);
            this.utbClose.Name = "utbClose";
            this.utbClose.Size = new System.Drawing.Size(75, 23);
            this.utbClose.TabIndex = 4;
            this.utbClose.Text = "閉じる";
            // 
            // utlBeforeReplace
            // 
            this.utlBeforeReplace.Font = new System.Drawing.Font("MS UI Gothic", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.utlBeforeReplace.Location = new System.Drawing.Point(12, 71);
            this.utlBeforeReplace.Name = "utlBeforeReplace";
            this.utlBeforeReplace.Size = new System.Drawing.Size(110, 23);
            this.utlBeforeReplace.TabIndex = 5;
            this.utlBeforeReplace.Text = "置換前の文字列：";
            // 
            // utlAfterReplace
            // 
            this.utlAfterReplace.Font = new System.Drawing.Font("MS UI Gothic", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.utlAfterReplace.Location = new System.Drawing.Point(12, 125);
            this.utlAfterReplace.Name = "utlAfterReplace";
            this.utlAfterReplace.Size = new System.Drawing.Size(110, 23);
            this.utlAfterReplace.TabIndex = 6;
            this.utlAfterReplace.Text = "置換後の文字列：";
            // 
            // ultBeforeReplaceText
            // 
            this.ultBeforeReplaceText.Font = new System.Drawing.Font("MS UI Gothic", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.ultBeforeReplaceText.Location = new System.Drawing.Point(128, 67);
            this.ultBeforeReplaceText.Name = "ultBeforeReplaceText";
            this.ultBeforeReplaceText.Size = new System.Drawing.Size(297, 22);
            this.ultBeforeReplaceText.TabIndex = 7;
            // 
            // ultAfterReplaceText
            // 
            this.ultAfterReplaceText.Font = new System.Drawing.Font("MS UI Gothic", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.ultAfterReplaceText.Location = new System.Drawing.Point(128, 121);
            this.ultAfterReplaceText.Name = "ultAfterReplaceText";
            this.ultAfterReplaceText.Size = new System.Drawing.Size(297, 22);
            this.ultAfterReplaceText.TabIndex = 8;
            // 
            // utlInstructionsLabel
            // 
            this.utlInstructionsLabel.Font = new System.Drawing.Font("MS UI Gothic", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.utlInstructionsLabel.Location = new System.Drawing.Point(12, 22);
            this.utlInstructionsLabel.Name = "utlInstructionsLabel";
            this.utlInstructionsLabel.Size = new System.Drawing.Size(213, 23);
            this.utlInstructionsLabel.TabIndex = 9;
            this.utlInstructionsLabel.Text = "所見文の文字列置換を行います";
            // 
            // FrmReplaceText
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(443, 221);
            this.CloseButton = true;
            this.Controls.Add(this.utlInstructionsLabel);
            this.Controls.Add(this.ultAfterReplaceText);
            this.Controls.Add(this.ultBeforeReplaceText);
            this.Controls.Add(this.utlAfterReplace);
            this.Controls.Add(this.utlBeforeReplace);
            this.Controls.Add(this.utbClose);
            this.Controls.Add(this.utbYourokuIkkatsuReplace);
            this.Controls.Add(this.utbReplace);
            this.Controls.Add(this.utbAllReplace);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "FrmReplaceText";
            this.ShowInTaskbar = false;
            this.Text = "文字列置換";
            this.Controls.SetChildIndex(this.utbAllReplace, 0);
            this.Controls.SetChildIndex(this.utbReplace, 0);
            this.Controls.SetChildIndex(this.utbClose, 0);
            this.Controls.SetChildIndex(this.utbYourokuIkkatsuReplace, 0);
            this.Controls.SetChildIndex(this.utlBeforeReplace, 0);
            this.Controls.SetChildIndex(this.utlAfterReplace, 0);
            this.Controls.SetChildIndex(this.ultBeforeReplaceText, 0);
            this.Controls.SetChildIndex(this.ultAfterReplaceText, 0);
            this.Controls.SetChildIndex(this.utlInstructionsLabel, 0);
            ((System.ComponentModel.ISupportInitialize)(this.ultBeforeReplaceText)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ultAfterReplaceText)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private Infragistics.Win.Misc.UltraButton utbYourokuIkkatsuReplace;
        private Infragistics.Win.Misc.UltraButton utbAllReplace;
        private Infragistics.Win.Misc.UltraButton utbReplace;
        private Infragistics.Win.Misc.UltraButton utbClose;
        private Infragistics.Win.Misc.UltraLabel utlBeforeReplace;
        private Infragistics.Win.Misc.UltraLabel utlAfterReplace;
        private Infragistics.Win.UltraWinEditors.UltraTextEditor ultBeforeReplaceText;
        private Infragistics.Win.UltraWinEditors.UltraTextEditor ultAfterReplaceText;
        private Infragistics.Win.Misc.UltraLabel utlInstructionsLabel;
    }
}
