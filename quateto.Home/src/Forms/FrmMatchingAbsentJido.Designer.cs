namespace quateto.Home.Forms {
    partial class FrmMatchingAbsentJido {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing) {
            if (disposing && (components != null)) {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent() {
            this.txtQuatetoAI = new System.Windows.Forms.TextBox();
            this.comboQuateto = new System.Windows.Forms.ComboBox();
            this.labelQuatetoAI = new System.Windows.Forms.Label();
            this.labelQuateto = new System.Windows.Forms.Label();
            this.ulbtnNext = new Infragistics.Win.Misc.UltraButton();
            this.ulbtnCancel = new Infragistics.Win.Misc.UltraButton();
            this.labelExplanation = new System.Windows.Forms.Label();
            this.labelQuatetoAIOnTxt = new System.Windows.Forms.Label();
            this.labelQuatetoOnTxt = new System.Windows.Forms.Label();
            this.SuspendLayout();
            // 
            // txtQuatetoAI
            // 
            this.txtQuatetoAI.BackColor = System.Drawing.SystemColors.Window;
            this.txtQuatetoAI.Font = new System.Drawing.Font("ＭＳ Ｐゴシック", 12.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.txtQuatetoAI.Location = new System.Drawing.Point(10, 80);
            this.txtQuatetoAI.Name = "txtQuatetoAI";
            this.txtQuatetoAI.ReadOnly = true;
            this.txtQuatetoAI.Size = new System.Drawing.Size(150, 24);
            this.txtQuatetoAI.TabIndex = 0;
            this.txtQuatetoAI.TabStop = false;
            // 
            // comboQuateto
            // 
            this.comboQuateto.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboQuateto.Font = new System.Drawing.Font("ＭＳ Ｐゴシック", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.comboQuateto.FormattingEnabled = true;
            this.comboQuateto.Location = new System.Drawing.Point(180, 80);
            this.comboQuateto.Name = "comboQuateto";
            this.comboQuateto.Size = new System.Drawing.Size(210, 24);
            this.comboQuateto.TabIndex = 2;
            this.comboQuateto.TabStop = false;
            // 
            // labelQuatetoAI
            // 
            this.labelQuatetoAI.Font = new System.Drawing.Font("ＭＳ Ｐゴシック", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.labelQuatetoAI.Location = new System.Drawing.Point(10, 65);
            this.labelQuatetoAI.Name = "labelQuatetoAI";
            this.labelQuatetoAI.Size = new System.Drawing.Size(150, 13);
            this.labelQuatetoAI.TabIndex = 7;
            this.labelQuatetoAI.Text = "はなまるAIのデータ";
            this.labelQuatetoAI.TextAlign = System.Drawing.ContentAlignment.TopCenter;
            // 
            // labelQuateto
            // 
            this.labelQuateto.Font = new System.Drawing.Font("ＭＳ Ｐゴシック", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.labelQuateto.Location = new System.Drawing.Point(180, 65);
            this.labelQuateto.Name = "labelQuateto";
            this.labelQuateto.Size = new System.Drawing.Size(210, 13);
            this.labelQuateto.TabIndex = 8;
            this.labelQuateto.Text = "取込先児童";
            this.labelQuateto.TextAlign = System.Drawing.ContentAlignment.TopCenter;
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
            this.labelExplanation.Text = "補充する欠席者を選択してください。";
            this.labelExplanation.TextAlign = System.Drawing.ContentAlignment.TopCenter;
            // 
            // labelQuatetoAIOnTxt
            // 
            this.labelQuatetoAIOnTxt.BackColor = System.Drawing.Color.White;
            this.labelQuatetoAIOnTxt.Font = new System.Drawing.Font("ＭＳ Ｐゴシック", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.labelQuatetoAIOnTxt.Location = new System.Drawing.Point(11, 81);
            this.labelQuatetoAIOnTxt.Name = "labelQuatetoAIOnTxt";
            this.labelQuatetoAIOnTxt.Size = new System.Drawing.Size(148, 22);
            this.labelQuatetoAIOnTxt.TabIndex = 0;
            this.labelQuatetoAIOnTxt.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // labelQuatetoOnTxt
            // 
            this.labelQuatetoOnTxt.BackColor = System.Drawing.Color.White;
            this.labelQuatetoOnTxt.Font = new System.Drawing.Font("ＭＳ Ｐゴシック", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.labelQuatetoOnTxt.Location = new System.Drawing.Point(181, 81);
            this.labelQuatetoOnTxt.Name = "labelQuatetoOnTxt";
            this.labelQuatetoOnTxt.Size = new System.Drawing.Size(193, 22);
            this.labelQuatetoOnTxt.TabIndex = 2;
            this.labelQuatetoOnTxt.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // FrmMatchingAbsentJido
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(400, 150);
            this.ControlBox = false;
            this.Controls.Add(this.labelQuatetoOnTxt);
            this.Controls.Add(this.labelQuatetoAIOnTxt);
            this.Controls.Add(this.labelExplanation);
            this.Controls.Add(this.ulbtnCancel);
            this.Controls.Add(this.ulbtnNext);
            this.Controls.Add(this.labelQuateto);
            this.Controls.Add(this.labelQuatetoAI);
            this.Controls.Add(this.comboQuateto);
            this.Controls.Add(this.txtQuatetoAI);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedToolWindow;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "FrmMatchingAbsentJido";
            this.Text = "連携データの選択";
            this.TopMost = true;
            this.Controls.SetChildIndex(this.txtQuatetoAI, 0);
            this.Controls.SetChildIndex(this.comboQuateto, 0);
            this.Controls.SetChildIndex(this.labelQuatetoAI, 0);
            this.Controls.SetChildIndex(this.labelQuateto, 0);
            this.Controls.SetChildIndex(this.ulbtnNext, 0);
            this.Controls.SetChildIndex(this.ulbtnCancel, 0);
            this.Controls.SetChildIndex(this.labelExplanation, 0);
            this.Controls.SetChildIndex(this.labelQuatetoAIOnTxt, 0);
            this.Controls.SetChildIndex(this.labelQuatetoOnTxt, 0);
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private System.Windows.Forms.TextBox txtQuatetoAI;
        private System.Windows.Forms.ComboBox comboQuateto;
        private System.Windows.Forms.Label labelQuatetoAI;
        private System.Windows.Forms.Label labelQuateto;
        private Infragistics.Win.Misc.UltraButton ulbtnNext;
        private Infragistics.Win.Misc.UltraButton ulbtnCancel;
        private System.Windows.Forms.Label labelExplanation;
        private System.Windows.Forms.Label labelQuatetoAIOnTxt;
        private System.Windows.Forms.Label labelQuatetoOnTxt;
    }
}
