namespace quateto.TsuchihyoOutput.Forms
{
    partial class FrmJidoDataMatchingDialog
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
            this.txtHanamaru = new System.Windows.Forms.TextBox();
            this.comboExcel = new System.Windows.Forms.ComboBox();
            this.labelHanamaru = new System.Windows.Forms.Label();
            this.labelExcel = new System.Windows.Forms.Label();
            this.ulbtnNext = new Infragistics.Win.Misc.UltraButton();
            this.ulbtnCancel = new Infragistics.Win.Misc.UltraButton();
            this.labelExplanation = new System.Windows.Forms.Label();
            this.labelHanamaruOnTxt = new System.Windows.Forms.Label();
            this.labelExcelOnTxt = new System.Windows.Forms.Label();
            this.SuspendLayout();
            // 
            // txtHanamaru
            // 
            this.txtHanamaru.BackColor = System.Drawing.SystemColors.Window;
            this.txtHanamaru.Font = new System.Drawing.Font("ＭＳ Ｐゴシック", 12.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.txtHanamaru.Location = new System.Drawing.Point(10, 80);
            this.txtHanamaru.Name = "txtHanamaru";
            this.txtHanamaru.ReadOnly = true;
            this.txtHanamaru.Size = new System.Drawing.Size(150, 24);
            this.txtHanamaru.TabIndex = 0;
            this.txtHanamaru.TabStop = false;
            // 
            // comboExcel
            // 
            this.comboExcel.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboExcel.Font = new System.Drawing.Font("ＭＳ Ｐゴシック", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.comboExcel.FormattingEnabled = true;
            this.comboExcel.Location = new System.Drawing.Point(180, 80);
            this.comboExcel.Name = "comboExcel";
            this.comboExcel.Size = new System.Drawing.Size(210, 24);
            this.comboExcel.TabIndex = 2;
            this.comboExcel.TabStop = false;
            // 
            // labelHanamaru
            // 
            this.labelHanamaru.Font = new System.Drawing.Font("ＭＳ Ｐゴシック", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.labelHanamaru.Location = new System.Drawing.Point(10, 65);
            this.labelHanamaru.Name = "labelHanamaru";
            this.labelHanamaru.Size = new System.Drawing.Size(150, 13);
            this.labelHanamaru.TabIndex = 7;
            this.labelHanamaru.Text = "はなまる内名簿";
            this.labelHanamaru.TextAlign = System.Drawing.ContentAlignment.TopCenter;
            // 
            // labelExcel
            // 
            this.labelExcel.Font = new System.Drawing.Font("ＭＳ Ｐゴシック", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.labelExcel.Location = new System.Drawing.Point(180, 65);
            this.labelExcel.Name = "labelExcel";
            this.labelExcel.Size = new System.Drawing.Size(210, 13);
            this.labelExcel.TabIndex = 8;
            this.labelExcel.Text = "エクセルデータ";
            this.labelExcel.TextAlign = System.Drawing.ContentAlignment.TopCenter;
            // 
            // ulbtnNext
            // 
            this.ulbtnNext.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.ulbtnNext.Font = new System.Drawing.Font("ＭＳ Ｐゴシック", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.ulbtnNext.Location = new System.Drawing.Point(210, 120);
            this.ulbtnNext.Name = "ulbtnNext";
            this.ulbtnNext.Size = new System.Drawing.Size(85, 25);
            this.ulbtnNext.TabIndex = 3;
            this.ulbtnNext.Text = "次へ";
            // 
            // ulbtnCancel
            // 
            this.ulbtnCancel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.ulbtnCancel.Font = new System.Drawing.Font("ＭＳ Ｐゴシック", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.ulbtnCancel.Location = new System.Drawing.Point(305, 120);
            this.ulbtnCancel.Name = "ulbtnCancel";
            this.ulbtnCancel.Size = new System.Drawing.Size(85, 25);
            this.ulbtnCancel.TabIndex = 4;
            this.ulbtnCancel.Text = "キャンセル";
            // 
            // labelExplanation
            // 
            this.labelExplanation.Font = new System.Drawing.Font("ＭＳ Ｐゴシック", 12F, System.Drawing.FontStyle.Bold);
            this.labelExplanation.Location = new System.Drawing.Point(0, 10);
            this.labelExplanation.Name = "labelExplanation";
            this.labelExplanation.Size = new System.Drawing.Size(400, 35);
            this.labelExplanation.TabIndex = 9;
            this.labelExplanation.Text = "同姓同名の児童がいます。\nデータ連携先を指定してください。";
            this.labelExplanation.TextAlign = System.Drawing.ContentAlignment.TopCenter;
            // 
            // labelHanamaruOnTxt
            // 
            this.labelHanamaruOnTxt.BackColor = System.Drawing.Color.White;
            this.labelHanamaruOnTxt.Font = new System.Drawing.Font("ＭＳ Ｐゴシック", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.labelHanamaruOnTxt.Location = new System.Drawing.Point(11, 81);
            this.labelHanamaruOnTxt.Name = "labelHanamaruOnTxt";
            this.labelHanamaruOnTxt.Size = new System.Drawing.Size(148, 22);
            this.labelHanamaruOnTxt.TabIndex = 0;
            this.labelHanamaruOnTxt.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // labelExcelOnTxt
            // 
            this.labelExcelOnTxt.BackColor = System.Drawing.Color.White;
            this.labelExcelOnTxt.Font = new System.Drawing.Font("ＭＳ Ｐゴシック", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.labelExcelOnTxt.Location = new System.Drawing.Point(181, 81);
            this.labelExcelOnTxt.Name = "labelExcelOnTxt";
            this.labelExcelOnTxt.Size = new System.Drawing.Size(193, 22);
            this.labelExcelOnTxt.TabIndex = 2;
            this.labelExcelOnTxt.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // FrmJidoDataMatchingDialog
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(400, 150);
            this.ControlBox = false;
            this.Controls.Add(this.labelExcelOnTxt);
            this.Controls.Add(this.labelHanamaruOnTxt);
            this.Controls.Add(this.labelExplanation);
            this.Controls.Add(this.ulbtnCancel);
            this.Controls.Add(this.ulbtnNext);
            this.Controls.Add(this.labelExcel);
            this.Controls.Add(this.labelHanamaru);
            this.Controls.Add(this.comboExcel);
            this.Controls.Add(this.txtHanamaru);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedToolWindow;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "FrmJidoDataMatchingDialog";
            this.Text = "連携データの選択";
            this.Controls.SetChildIndex(this.txtHanamaru, 0);
            this.Controls.SetChildIndex(this.comboExcel, 0);
            this.Controls.SetChildIndex(this.labelHanamaru, 0);
            this.Controls.SetChildIndex(this.labelExcel, 0);
            this.Controls.SetChildIndex(this.ulbtnNext, 0);
            this.Controls.SetChildIndex(this.ulbtnCancel, 0);
            this.Controls.SetChildIndex(this.labelExplanation, 0);
            this.Controls.SetChildIndex(this.labelHanamaruOnTxt, 0);
            this.Controls.SetChildIndex(this.labelExcelOnTxt, 0);
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private System.Windows.Forms.TextBox txtHanamaru;
        private System.Windows.Forms.ComboBox comboExcel;
        private System.Windows.Forms.Label labelHanamaru;
        private System.Windows.Forms.Label labelExcel;
        private Infragistics.Win.Misc.UltraButton ulbtnNext;
        private Infragistics.Win.Misc.UltraButton ulbtnCancel;
        private System.Windows.Forms.Label labelExplanation;
        private System.Windows.Forms.Label labelHanamaruOnTxt;
        private System.Windows.Forms.Label labelExcelOnTxt;
    }
}
