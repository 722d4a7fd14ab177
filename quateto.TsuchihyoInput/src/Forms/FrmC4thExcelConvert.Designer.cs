namespace quateto.TsuchihyoInput.Forms
{
    partial class FrmC4thExcelConvert
    {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows フォーム デザイナーで生成されたコード

        private void InitializeComponent()
        {
            Infragistics.Win.Appearance appearance1 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance2 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance3 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance4 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance5 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance6 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance7 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance8 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance9 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance10 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance11 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance12 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance13 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance14 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance15 = new Infragistics.Win.Appearance();
            this.ultraGroupBox1 = new Infragistics.Win.Misc.UltraGroupBox();
            this.tbxHyokaC = new Infragistics.Win.UltraWinEditors.UltraTextEditor();
            this.ultraLabel4 = new Infragistics.Win.Misc.UltraLabel();
            this.tbxHyokaB = new Infragistics.Win.UltraWinEditors.UltraTextEditor();
            this.ultraLabel3 = new Infragistics.Win.Misc.UltraLabel();
            this.tbxHyokaA = new Infragistics.Win.UltraWinEditors.UltraTextEditor();
            this.ultraLabel2 = new Infragistics.Win.Misc.UltraLabel();
            this.ultraLabel1 = new Infragistics.Win.Misc.UltraLabel();
            this.ultraGroupBox2 = new Infragistics.Win.Misc.UltraGroupBox();
            this.ugdKyoka = new Infragistics.Win.UltraWinGrid.UltraGrid();
            this.btnC4thExcelOut = new Infragistics.Win.Misc.UltraButton();
            this.btnExcelOut = new Infragistics.Win.Misc.UltraButton();
            this.btnCSVOut = new Infragistics.Win.Misc.UltraButton();
            this.btnCancel = new Infragistics.Win.Misc.UltraButton();
            ((System.ComponentModel.ISupportInitialize)(this.ultraGroupBox1)).BeginInit();
            this.ultraGroupBox1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.tbxHyokaC)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.tbxHyokaB)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.tbxHyokaA)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ultraGroupBox2)).BeginInit();
            this.ultraGroupBox2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.ugdKyoka)).BeginInit();
            this.SuspendLayout();
            // 
            // ultraGroupBox1
            // 
            this.ultraGroupBox1.Controls.Add(this.tbxHyokaC);
            this.ultraGroupBox1.Controls.Add(this.ultraLabel4);
            this.ultraGroupBox1.Controls.Add(this.tbxHyokaB);
            this.ultraGroupBox1.Controls.Add(this.ultraLabel3);
            this.ultraGroupBox1.Controls.Add(this.tbxHyokaA);
            this.ultraGroupBox1.Controls.Add(this.ultraLabel2);
            this.ultraGroupBox1.Controls.Add(this.ultraLabel1);
            this.ultraGroupBox1.Location = new System.Drawing.Point(220, 12);
            this.ultraGroupBox1.Name = "ultraGroupBox1";
            this.ultraGroupBox1.Size = new System.Drawing.Size(137, 165);
            this.ultraGroupBox1.TabIndex = 0;
            this.ultraGroupBox1.Text = "評価記号の変更";
            // 
            // tbxHyokaC
            // 
            this.tbxHyokaC.Font = new System.Drawing.Font("MS UI Gothic", 14.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.tbxHyokaC.Location = new System.Drawing.Point(54, 121);
            this.tbxHyokaC.MaxLength = 1;
            this.tbxHyokaC.Name = "tbxHyokaC";
            this.tbxHyokaC.Size = new System.Drawing.Size(31, 29);
            this.tbxHyokaC.TabIndex = 6;
            this.tbxHyokaC.Text = "△";
            // 
            // ultraLabel4
            // 
            appearance1.TextHAlignAsString = "Center";
            appearance1.TextVAlignAsString = "Middle";
            this.ultraLabel4.Appearance = appearance1;
            this.ultraLabel4.Font = new System.Drawing.Font("MS UI Gothic", 11.25F, System.Drawing.FontStyle.Bold);
            this.ultraLabel4.Location = new System.Drawing.Point(16, 122);
            this.ultraLabel4.Name = "ultraLabel4";
            this.ultraLabel4.Size = new System.Drawing.Size(25, 23);
            this.ultraLabel4.TabIndex = 5;
            this.ultraLabel4.Text = "Ｃ：";
            // 
            // tbxHyokaB
            // 
            this.tbxHyokaB.Font = new System.Drawing.Font("MS UI Gothic", 14.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.tbxHyokaB.Location = new System.Drawing.Point(54, 86);
            this.tbxHyokaB.MaxLength = 1;
            this.tbxHyokaB.Name = "tbxHyokaB";
            this.tbxHyokaB.Size = new System.Drawing.Size(31, 29);
            this.tbxHyokaB.TabIndex = 4;
            this.tbxHyokaB.Text = "○";
            // 
            // ultraLabel3
            // 
            appearance2.TextHAlignAsString = "Center";
            appearance2.TextVAlignAsString = "Middle";
            this.ultraLabel3.Appearance = appearance2;
            this.ultraLabel3.Font = new System.Drawing.Font("MS UI Gothic", 11.25F, System.Drawing.FontStyle.Bold);
            this.ultraLabel3.Location = new System.Drawing.Point(17, 90);
            this.ultraLabel3.Name = "ultraLabel3";
            this.ultraLabel3.Size = new System.Drawing.Size(25, 23);
            this.ultraLabel3.TabIndex = 3;
            this.ultraLabel3.Text = "Ｂ：";
            // 
            // tbxHyokaA
            // 
            this.tbxHyokaA.Font = new System.Drawing.Font("MS UI Gothic", 14.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.tbxHyokaA.Location = new System.Drawing.Point(54, 51);
            this.tbxHyokaA.MaxLength = 1;
            this.tbxHyokaA.Name = "tbxHyokaA";
            this.tbxHyokaA.Size = new System.Drawing.Size(31, 29);
            this.tbxHyokaA.TabIndex = 2;
            this.tbxHyokaA.Text = "◎";
            // 
            // ultraLabel2
            // 
            appearance3.TextHAlignAsString = "Center";
            appearance3.TextVAlignAsString = "Middle";
            this.ultraLabel2.Appearance = appearance3;
            this.ultraLabel2.Font = new System.Drawing.Font("MS UI Gothic", 11.25F, System.Drawing.FontStyle.Bold);
            this.ultraLabel2.Location = new System.Drawing.Point(16, 55);
            this.ultraLabel2.Name = "ultraLabel2";
            this.ultraLabel2.Size = new System.Drawing.Size(25, 23);
            this.ultraLabel2.TabIndex = 1;
            this.ultraLabel2.Text = "Ａ：";
            // 
            // ultraLabel1
            // 
            this.ultraLabel1.Font = new System.Drawing.Font("MS UI Gothic", 14.25F, System.Drawing.FontStyle.Bold);
            this.ultraLabel1.Location = new System.Drawing.Point(17, 19);
            this.ultraLabel1.Name = "ultraLabel1";
            this.ultraLabel1.Size = new System.Drawing.Size(91, 23);
            this.ultraLabel1.TabIndex = 0;
            this.ultraLabel1.Text = "評価記号";
            // 
            // ultraGroupBox2
            // 
            this.ultraGroupBox2.Controls.Add(this.ugdKyoka);
            this.ultraGroupBox2.Location = new System.Drawing.Point(12, 12);
            this.ultraGroupBox2.Name = "ultraGroupBox2";
            this.ultraGroupBox2.Size = new System.Drawing.Size(202, 272);
            this.ultraGroupBox2.TabIndex = 1;
            this.ultraGroupBox2.Text = "教科名の変更";
            // 
            // ugdKyoka
            // 
            appearance4.BackColor = System.Drawing.SystemColors.Window;
            appearance4.BorderColor = System.Drawing.SystemColors.InactiveCaption;
            this.ugdKyoka.DisplayLayout.Appearance = appearance4;
            this.ugdKyoka.DisplayLayout.BorderStyle = Infragistics.Win.UIElementBorderStyle.Solid;
            this.ugdKyoka.DisplayLayout.CaptionVisible = Infragistics.Win.DefaultableBoolean.False;
            appearance5.BackColor = System.Drawing.SystemColors.ActiveBorder;
            appearance5.BackColor2 = System.Drawing.SystemColors.ControlDark;
            appearance5.BackGradientStyle = Infragistics.Win.GradientStyle.Vertical;
            appearance5.BorderColor = System.Drawing.SystemColors.Window;
            this.ugdKyoka.DisplayLayout.GroupByBox.Appearance = appearance5;
            appearance6.ForeColor = System.Drawing.SystemColors.GrayText;
            this.ugdKyoka.DisplayLayout.GroupByBox.BandLabelAppearance = appearance6;
            this.ugdKyoka.DisplayLayout.GroupByBox.BorderStyle = Infragistics.Win.UIElementBorderStyle.Solid;
            appearance7.BackColor = System.Drawing.SystemColors.ControlLightLight;
            appearance7.BackColor2 = System.Drawing.SystemColors.Control;
            appearance7.BackGradientStyle = Infragistics.Win.GradientStyle.Horizontal;
            appearance7.ForeColor = System.Drawing.SystemColors.GrayText;
            this.ugdKyoka.DisplayLayout.GroupByBox.PromptAppearance = appearance7;
            this.ugdKyoka.DisplayLayout.MaxColScrollRegions = 1;
            this.ugdKyoka.DisplayLayout.MaxRowScrollRegions = 1;
            appearance8.BackColor = System.Drawing.SystemColors.Window;
            appearance8.ForeColor = System.Drawing.SystemColors.ControlText;
            this.ugdKyoka.DisplayLayout.Override.ActiveCellAppearance = appearance8;
            appearance9.BackColor = System.Drawing.SystemColors.Highlight;
            appearance9.ForeColor = System.Drawing.SystemColors.HighlightText;
            this.ugdKyoka.DisplayLayout.Override.ActiveRowAppearance = appearance9;
            this.ugdKyoka.DisplayLayout.Override.BorderStyleCell = Infragistics.Win.UIElementBorderStyle.Dotted;
            this.ugdKyoka.DisplayLayout.Override.BorderStyleRow = Infragistics.Win.UIElementBorderStyle.Dotted;
            appearance10.BackColor = System.Drawing.SystemColors.Window;
            this.ugdKyoka.DisplayLayout.Override.CardAreaAppearance = appearance10;
            appearance11.BorderColor = System.Drawing.Color.Silver;
            appearance11.TextTrimming = Infragistics.Win.TextTrimming.EllipsisCharacter;
            this.ugdKyoka.DisplayLayout.Override.CellAppearance = appearance11;
            this.ugdKyoka.DisplayLayout.Override.CellClickAction = Infragistics.Win.UltraWinGrid.CellClickAction.EditAndSelectText;
            this.ugdKyoka.DisplayLayout.Override.CellPadding = 0;
            appearance12.BackColor = System.Drawing.SystemColors.Control;
            appearance12.BackColor2 = System.Drawing.SystemColors.ControlDark;
            appearance12.BackGradientAlignment = Infragistics.Win.GradientAlignment.Element;
            appearance12.BackGradientStyle = Infragistics.Win.GradientStyle.Horizontal;
            appearance12.BorderColor = System.Drawing.SystemColors.Window;
            this.ugdKyoka.DisplayLayout.Override.GroupByRowAppearance = appearance12;
            appearance13.TextHAlignAsString = "Left";
            this.ugdKyoka.DisplayLayout.Override.HeaderAppearance = appearance13;
            this.ugdKyoka.DisplayLayout.Override.HeaderClickAction = Infragistics.Win.UltraWinGrid.HeaderClickAction.SortMulti;
            this.ugdKyoka.DisplayLayout.Override.HeaderStyle = Infragistics.Win.HeaderStyle.XPThemed;
            appearance14.BackColor = System.Drawing.SystemColors.Window;
            appearance14.BorderColor = System.Drawing.Color.Silver;
            this.ugdKyoka.DisplayLayout.Override.RowAppearance = appearance14;
            this.ugdKyoka.DisplayLayout.Override.RowSelectors = Infragistics.Win.DefaultableBoolean.False;
            appearance15.BackColor = System.Drawing.SystemColors.ControlLight;
            this.ugdKyoka.DisplayLayout.Override.TemplateAddRowAppearance = appearance15;
            this.ugdKyoka.DisplayLayout.ScrollBounds = Infragistics.Win.UltraWinGrid.ScrollBounds.ScrollToFill;
            this.ugdKyoka.DisplayLayout.ScrollStyle = Infragistics.Win.UltraWinGrid.ScrollStyle.Immediate;
            this.ugdKyoka.DisplayLayout.ViewStyleBand = Infragistics.Win.UltraWinGrid.ViewStyleBand.OutlookGroupBy;
            this.ugdKyoka.Location = new System.Drawing.Point(6, 19);
            this.ugdKyoka.Name = "ugdKyoka";
            this.ugdKyoka.Size = new System.Drawing.Size(190, 247);
            this.ugdKyoka.TabIndex = 0;
            this.ugdKyoka.Text = "ultraGrid1";
            // 
            // btnC4thExcelOut
            // 
            this.btnC4thExcelOut.Location = new System.Drawing.Point(220, 183);
            this.btnC4thExcelOut.Name = "btnC4thExcelOut";
            this.btnC4thExcelOut.Size = new System.Drawing.Size(137, 23);
            this.btnC4thExcelOut.TabIndex = 2;
            this.btnC4thExcelOut.Text = "Ｃ４ｔｈ用Ｅｘｃｅｌ出力";
            // 
            // btnExcelOut
            // 
            this.btnExcelOut.Location = new System.Drawing.Point(220, 209);
            this.btnExcelOut.Name = "btnExcelOut";
            this.btnExcelOut.Size = new System.Drawing.Size(137, 23);
            this.btnExcelOut.TabIndex = 3;
            this.btnExcelOut.Text = "Ｅｘｃｅｌ出力";
            // 
            // btnCSVOut
            // 
            this.btnCSVOut.Location = new System.Drawing.Point(220, 235);
            this.btnCSVOut.Name = "btnCSVOut";
            this.btnCSVOut.Size = new System.Drawing.Size(137, 23);
            this.btnCSVOut.TabIndex = 0;
            this.btnCSVOut.Text = "ＣＳＶ出力";
            // 
            // btnCancel
            // 
            this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnCancel.Location = new System.Drawing.Point(220, 261);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(137, 23);
            this.btnCancel.TabIndex = 4;
            this.btnCancel.Text = "キャンセル";
            // 
            // FrmC4thExcelConvert
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(236)))), ((int)(((byte)(212)))), ((int)(((byte)(226)))));
            this.ClientSize = new System.Drawing.Size(367, 296);
            this.ControlBox = false;
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.btnCSVOut);
            this.Controls.Add(this.btnExcelOut);
            this.Controls.Add(this.btnC4thExcelOut);
            this.Controls.Add(this.ultraGroupBox2);
            this.Controls.Add(this.ultraGroupBox1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "FrmC4thExcelConvert";
            this.Text = "Excel出力設定";
            this.Controls.SetChildIndex(this.ultraGroupBox1, 0);
            this.Controls.SetChildIndex(this.ultraGroupBox2, 0);
            this.Controls.SetChildIndex(this.btnC4thExcelOut, 0);
            this.Controls.SetChildIndex(this.btnExcelOut, 0);
            this.Controls.SetChildIndex(this.btnCSVOut, 0);
            this.Controls.SetChildIndex(this.btnCancel, 0);
            ((System.ComponentModel.ISupportInitialize)(this.ultraGroupBox1)).EndInit();
            this.ultraGroupBox1.ResumeLayout(false);
            this.ultraGroupBox1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.tbxHyokaC)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.tbxHyokaB)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.tbxHyokaA)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ultraGroupBox2)).EndInit();
            this.ultraGroupBox2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.ugdKyoka)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion

        private Infragistics.Win.Misc.UltraGroupBox ultraGroupBox1;
        private Infragistics.Win.Misc.UltraGroupBox ultraGroupBox2;
        private Infragistics.Win.Misc.UltraLabel ultraLabel2;
        private Infragistics.Win.Misc.UltraLabel ultraLabel1;
        private Infragistics.Win.UltraWinEditors.UltraTextEditor tbxHyokaC;
        private Infragistics.Win.Misc.UltraLabel ultraLabel4;
        private Infragistics.Win.UltraWinEditors.UltraTextEditor tbxHyokaB;
        private Infragistics.Win.Misc.UltraLabel ultraLabel3;
        private Infragistics.Win.UltraWinEditors.UltraTextEditor tbxHyokaA;
        private Infragistics.Win.Misc.UltraButton btnC4thExcelOut;
        private Infragistics.Win.Misc.UltraButton btnExcelOut;
        private Infragistics.Win.Misc.UltraButton btnCSVOut;
        private Infragistics.Win.Misc.UltraButton btnCancel;
        private Infragistics.Win.UltraWinGrid.UltraGrid ugdKyoka;
    }
}
