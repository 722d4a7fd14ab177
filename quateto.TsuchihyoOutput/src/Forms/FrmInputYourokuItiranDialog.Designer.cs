namespace quateto.TsuchihyoOutput.Forms
{
    partial class FrmInputYourokuItiranDialog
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

        /// <summary>
        /// デザイナー サポートに必要なメソッドです。
        /// </summary>
        private void InitializeComponent()
        {
            this.ulbtnRef = new Infragistics.Win.Misc.UltraButton();
            this.ulbtnDeselect = new Infragistics.Win.Misc.UltraButton();
            this.ulbtnOK = new Infragistics.Win.Misc.UltraButton();
            this.ulbtnCancel = new Infragistics.Win.Misc.UltraButton();
            this.labelFile = new System.Windows.Forms.Label();
            this.labelExplanation = new System.Windows.Forms.Label();
            this.openFileDialog = new System.Windows.Forms.OpenFileDialog();
            this.listBoxFile = new System.Windows.Forms.ListBox();
            this.SuspendLayout();
            // 
            // ulbtnRef
            // 
            this.ulbtnRef.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.ulbtnRef.Font = new System.Drawing.Font("ＭＳ Ｐゴシック", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.ulbtnRef.Location = new System.Drawing.Point(290, 20);
            this.ulbtnRef.Name = "ulbtnCancel";
            this.ulbtnRef.Size = new System.Drawing.Size(100, 25);
            this.ulbtnRef.TabIndex = 1;
            this.ulbtnRef.Text = "ファイル選択";
            // 
            // ulbtnDeselect
            // 
            this.ulbtnDeselect.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.ulbtnDeselect.Font = new System.Drawing.Font("ＭＳ Ｐゴシック", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.ulbtnDeselect.Location = new System.Drawing.Point(10, 365);
            this.ulbtnDeselect.Name = "ulbtnDeselect";
            this.ulbtnDeselect.Size = new System.Drawing.Size(85, 25);
            this.ulbtnDeselect.TabIndex = 3;
            this.ulbtnDeselect.Text = "選択解除";
            this.ulbtnDeselect.Enabled = false;
            // 
            // ulbtnOK
            // 
            this.ulbtnOK.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.ulbtnOK.Font = new System.Drawing.Font("ＭＳ Ｐゴシック", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.ulbtnOK.Location = new System.Drawing.Point(210, 365);
            this.ulbtnOK.Name = "ulbtnOK";
            this.ulbtnOK.Size = new System.Drawing.Size(85, 25);
            this.ulbtnOK.TabIndex = 4;
            this.ulbtnOK.Text = "OK";
            this.ulbtnOK.Enabled = false;
            // 
            // ulbtnCancel
            // 
            this.ulbtnCancel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.ulbtnCancel.Font = new System.Drawing.Font("ＭＳ Ｐゴシック", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.ulbtnCancel.Location = new System.Drawing.Point(305, 365);
            this.ulbtnCancel.Name = "ulbtnCancel";
            this.ulbtnCancel.Size = new System.Drawing.Size(85, 25);
            this.ulbtnCancel.TabIndex = 5;
            this.ulbtnCancel.Text = "キャンセル";
            // 
            // labelFile
            // 
            this.labelFile.AutoSize = true;
            this.labelFile.Font = new System.Drawing.Font("ＭＳ Ｐゴシック", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.labelFile.ForeColor = System.Drawing.SystemColors.ControlText;
            this.labelFile.Location = new System.Drawing.Point(10, 43);
            this.labelFile.Name = "labelFile";
            this.labelFile.Size = new System.Drawing.Size(111, 12);
            this.labelFile.TabIndex = 90;
            this.labelFile.Text = "選択されたファイル";
            // 
            // labelExplanation
            // 
            this.labelExplanation.AllowDrop = true;
            this.labelExplanation.AutoSize = true;
            this.labelExplanation.BackColor = System.Drawing.Color.White;
            this.labelExplanation.Font = new System.Drawing.Font("ＭＳ Ｐゴシック", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.labelExplanation.ForeColor = System.Drawing.Color.Blue;
            this.labelExplanation.Location = new System.Drawing.Point(74, 160);
            this.labelExplanation.Name = "labelExplanation";
            this.labelExplanation.Size = new System.Drawing.Size(250, 80);
            this.labelExplanation.TabIndex = 91;
            this.labelExplanation.Text = "ファイル選択ボタン\n\nまたは\n\nここにファイルをドラック＆ドロップ";
            this.labelExplanation.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // openFileDialog
            // 
            this.openFileDialog.FileName = "openFileDialog";
            this.openFileDialog.Filter = "Excel File(*.xlsx) | *.xlsx";
            this.openFileDialog.Multiselect = true;
            // 
            // listBoxFile
            // 
            this.listBoxFile.AllowDrop = true;
            this.listBoxFile.Font = new System.Drawing.Font("ＭＳ Ｐゴシック", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.listBoxFile.FormattingEnabled = true;
            this.listBoxFile.ItemHeight = 12;
            this.listBoxFile.Location = new System.Drawing.Point(12, 58);
            this.listBoxFile.Name = "listBoxFile";
            this.listBoxFile.Size = new System.Drawing.Size(376, 292);
            this.listBoxFile.TabIndex = 2;
            // 
            // FrmInputYourokuItiranDialog
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(400, 400);
            this.ControlBox = false;
            this.Controls.Add(this.labelExplanation);
            this.Controls.Add(this.labelFile);
            this.Controls.Add(this.listBoxFile);
            this.Controls.Add(this.ulbtnCancel);
            this.Controls.Add(this.ulbtnOK);
            this.Controls.Add(this.ulbtnDeselect);
            this.Controls.Add(this.ulbtnRef);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedToolWindow;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "FrmInputYourokuItiranDialog";
            this.Text = "過去データの読み込み";
            this.Controls.SetChildIndex(this.ulbtnRef, 0);
            this.Controls.SetChildIndex(this.ulbtnDeselect, 0);
            this.Controls.SetChildIndex(this.ulbtnOK, 0);
            this.Controls.SetChildIndex(this.ulbtnCancel, 0);
            this.Controls.SetChildIndex(this.listBoxFile, 0);
            this.Controls.SetChildIndex(this.labelFile, 0);
            this.Controls.SetChildIndex(this.labelExplanation, 0);
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private Infragistics.Win.Misc.UltraButton ulbtnRef;
        private Infragistics.Win.Misc.UltraButton ulbtnDeselect;
        private Infragistics.Win.Misc.UltraButton ulbtnOK;
        private Infragistics.Win.Misc.UltraButton ulbtnCancel;
        private System.Windows.Forms.Label labelFile;
        private System.Windows.Forms.Label labelExplanation;
        private System.Windows.Forms.OpenFileDialog openFileDialog;
        private System.Windows.Forms.ListBox listBoxFile;
    }
}
