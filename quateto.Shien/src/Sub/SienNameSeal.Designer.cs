namespace quateto.Shien.Controls.Main.Sub
{
    partial class SienNameSeal
    {
        /// <summary>
        /// 必要なデザイナー変数です。
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// 使用中のリソースをすべてクリーンアップします。
        /// </summary>
        /// <param name="disposing">マネージ リソースを破棄する場合は true を指定し、その他の場合は false を指定します。</param>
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
            this.splPanel = new System.Windows.Forms.SplitContainer();
            this.ugbPrintAdjust = new Infragistics.Win.Misc.UltraGroupBox();
            this.cmbAdjBottom = new System.Windows.Forms.ComboBox();
            this.ultraLabel9 = new Infragistics.Win.Misc.UltraLabel();
            this.cmbAdjRight = new System.Windows.Forms.ComboBox();
            this.ultraLabel8 = new Infragistics.Win.Misc.UltraLabel();
            this.ultraLabel7 = new Infragistics.Win.Misc.UltraLabel();
            this.ugbPrintSettei = new Infragistics.Win.Misc.UltraGroupBox();
            this.chkIsCellBorder = new System.Windows.Forms.CheckBox();
            this.cmbFontStyle = new System.Windows.Forms.ComboBox();
            this.ultraLabel6 = new Infragistics.Win.Misc.UltraLabel();
            this.textSuffix = new System.Windows.Forms.TextBox();
            this.chkIsSuffix = new System.Windows.Forms.CheckBox();
            this.chkIsDispKana = new System.Windows.Forms.CheckBox();
            this.chkIsClassName = new System.Windows.Forms.CheckBox();
            this.ultraLabel4 = new Infragistics.Win.Misc.UltraLabel();
            this.ugbPerCount = new Infragistics.Win.Misc.UltraGroupBox();
            this.ultraLabel3 = new Infragistics.Win.Misc.UltraLabel();
            this.cmbPerCount = new System.Windows.Forms.ComboBox();
            this.rbtnPerSheet = new System.Windows.Forms.RadioButton();
            this.rbtnPerCount = new System.Windows.Forms.RadioButton();
            this.ugbJidoType = new Infragistics.Win.Misc.UltraGroupBox();
            this.rbtnJidoSelect = new System.Windows.Forms.RadioButton();
            this.ultraLabel1 = new Infragistics.Win.Misc.UltraLabel();
            this.rbtnJidoAll = new System.Windows.Forms.RadioButton();
            this.ugbSealType = new Infragistics.Win.Misc.UltraGroupBox();
            this.lstLabelType = new System.Windows.Forms.ListBox();
            this.ulblSealType = new Infragistics.Win.Misc.UltraLabel();
            this.pnlSubBody.SuspendLayout();
            this.pnlSubHeader.SuspendLayout();
            this.splPanel.Panel1.SuspendLayout();
            this.splPanel.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.ugbPrintAdjust)).BeginInit();
            this.ugbPrintAdjust.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.ugbPrintSettei)).BeginInit();
            this.ugbPrintSettei.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.ugbPerCount)).BeginInit();
            this.ugbPerCount.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.ugbJidoType)).BeginInit();
            this.ugbJidoType.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.ugbSealType)).BeginInit();
            this.ugbSealType.SuspendLayout();
            this.SuspendLayout();
            // 
            // pnlSubBody
            // 
            this.pnlSubBody.Controls.Add(this.splPanel);
            this.pnlSubBody.Size = new System.Drawing.Size(712, 540);
            // 
            // pnlSubHeader
            // 
            this.pnlSubHeader.Controls.SetChildIndex(this.ulblTitle, 0);
            // 
            // splPanel
            // 
            this.splPanel.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.splPanel.FixedPanel = System.Windows.Forms.FixedPanel.Panel1;
            this.splPanel.Location = new System.Drawing.Point(0, 0);
            this.splPanel.Name = "splPanel";
            // 
            // splPanel.Panel1
            // 
            this.splPanel.Panel1.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(224)))), ((int)(((byte)(192)))));
            this.splPanel.Panel1.Controls.Add(this.ugbPrintAdjust);
            this.splPanel.Panel1.Controls.Add(this.ugbPrintSettei);
            this.splPanel.Panel1.Controls.Add(this.ugbPerCount);
            this.splPanel.Panel1.Controls.Add(this.ugbJidoType);
            this.splPanel.Panel1.Controls.Add(this.ugbSealType);
            this.splPanel.Panel1.Padding = new System.Windows.Forms.Padding(8);
            this.splPanel.Panel1MinSize = 300;
            this.splPanel.Size = new System.Drawing.Size(712, 546);
            this.splPanel.SplitterDistance = 300;
            this.splPanel.TabIndex = 0;
            // 
            // ugbPrintAdjust
            // 
            this.ugbPrintAdjust.Controls.Add(this.cmbAdjBottom);
            this.ugbPrintAdjust.Controls.Add(this.ultraLabel9);
            this.ugbPrintAdjust.Controls.Add(this.cmbAdjRight);
            this.ugbPrintAdjust.Controls.Add(this.ultraLabel8);
            this.ugbPrintAdjust.Controls.Add(this.ultraLabel7);
            this.ugbPrintAdjust.Font = new System.Drawing.Font("MS UI Gothic", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.ugbPrintAdjust.Location = new System.Drawing.Point(8, 466);
            this.ugbPrintAdjust.Name = "ugbPrintAdjust";
            this.ugbPrintAdjust.Size = new System.Drawing.Size(282, 64);
            this.ugbPrintAdjust.TabIndex = 4;
            this.ugbPrintAdjust.Text = "④印刷位置調整";
            // 
            // cmbAdjBottom
            // 
            this.cmbAdjBottom.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbAdjBottom.Font = new System.Drawing.Font("MS UI Gothic", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.cmbAdjBottom.FormattingEnabled = true;
            this.cmbAdjBottom.Items.AddRange(new object[] {
            "-3",
            "-2",
            "-1",
            "0",
            "1",
            "2",
            "3"});
            this.cmbAdjBottom.Location = new System.Drawing.Point(155, 35);
            this.cmbAdjBottom.Name = "cmbAdjBottom";
            this.cmbAdjBottom.Size = new System.Drawing.Size(37, 20);
            this.cmbAdjBottom.TabIndex = 17;
            // 
            // ultraLabel9
            // 
            this.ultraLabel9.AutoSize = true;
            this.ultraLabel9.Font = new System.Drawing.Font("MS UI Gothic", 9F);
            this.ultraLabel9.Location = new System.Drawing.Point(126, 39);
            this.ultraLabel9.Name = "ultraLabel9";
            this.ultraLabel9.Size = new System.Drawing.Size(90, 14);
            this.ultraLabel9.TabIndex = 16;
            this.ultraLabel9.Text = "下に\u3000\u3000\u3000\u3000\u3000\u3000ミリ";
            // 
            // cmbAdjRight
            // 
            this.cmbAdjRight.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbAdjRight.Font = new System.Drawing.Font("MS UI Gothic", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.cmbAdjRight.FormattingEnabled = true;
            this.cmbAdjRight.Items.AddRange(new object[] {
            "-3",
            "-2",
            "-1",
            "0",
            "1",
            "2",
            "3"});
            this.cmbAdjRight.Location = new System.Drawing.Point(47, 35);
            this.cmbAdjRight.Name = "cmbAdjRight";
            this.cmbAdjRight.Size = new System.Drawing.Size(37, 20);
            this.cmbAdjRight.TabIndex = 15;
            // 
            // ultraLabel8
            // 
            this.ultraLabel8.AutoSize = true;
            this.ultraLabel8.Font = new System.Drawing.Font("MS UI Gothic", 9F);
            this.ultraLabel8.Location = new System.Drawing.Point(18, 39);
            this.ultraLabel8.Name = "ultraLabel8";
            this.ultraLabel8.Size = new System.Drawing.Size(90, 14);
            this.ultraLabel8.TabIndex = 14;
            this.ultraLabel8.Text = "右に\u3000\u3000\u3000\u3000\u3000\u3000ミリ";
            // 
            // ultraLabel7
            // 
            this.ultraLabel7.AutoSize = true;
            this.ultraLabel7.Font = new System.Drawing.Font("MS UI Gothic", 9F);
            this.ultraLabel7.Location = new System.Drawing.Point(7, 19);
            this.ultraLabel7.Name = "ultraLabel7";
            this.ultraLabel7.Size = new System.Drawing.Size(207, 14);
            this.ultraLabel7.TabIndex = 6;
            this.ultraLabel7.Text = "印刷開始位置を調整することができます。";
            // 
            // ugbPrintSettei
            // 
            this.ugbPrintSettei.Controls.Add(this.chkIsCellBorder);
            this.ugbPrintSettei.Controls.Add(this.cmbFontStyle);
            this.ugbPrintSettei.Controls.Add(this.ultraLabel6);
            this.ugbPrintSettei.Controls.Add(this.textSuffix);
            this.ugbPrintSettei.Controls.Add(this.chkIsSuffix);
            this.ugbPrintSettei.Controls.Add(this.chkIsDispKana);
            this.ugbPrintSettei.Controls.Add(this.chkIsClassName);
            this.ugbPrintSettei.Controls.Add(this.ultraLabel4);
            this.ugbPrintSettei.Font = new System.Drawing.Font("MS UI Gothic", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.ugbPrintSettei.Location = new System.Drawing.Point(8, 294);
            this.ugbPrintSettei.Name = "ugbPrintSettei";
            this.ugbPrintSettei.Size = new System.Drawing.Size(282, 159);
            this.ugbPrintSettei.TabIndex = 3;
            this.ugbPrintSettei.Text = "④印刷情報設定";
            // 
            // chkIsCellBorder
            // 
            this.chkIsCellBorder.AutoSize = true;
            this.chkIsCellBorder.Font = new System.Drawing.Font("MS UI Gothic", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.chkIsCellBorder.Location = new System.Drawing.Point(18, 39);
            this.chkIsCellBorder.Name = "chkIsCellBorder";
            this.chkIsCellBorder.Size = new System.Drawing.Size(100, 16);
            this.chkIsCellBorder.TabIndex = 15;
            this.chkIsCellBorder.Text = "枠線を表示する";
            this.chkIsCellBorder.UseVisualStyleBackColor = true;
            // 
            // cmbFontStyle
            // 
            this.cmbFontStyle.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbFontStyle.Font = new System.Drawing.Font("MS UI Gothic", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.cmbFontStyle.FormattingEnabled = true;
            this.cmbFontStyle.Location = new System.Drawing.Point(124, 126);
            this.cmbFontStyle.Name = "cmbFontStyle";
            this.cmbFontStyle.Size = new System.Drawing.Size(138, 20);
            this.cmbFontStyle.TabIndex = 14;
            // 
            // ultraLabel6
            // 
            this.ultraLabel6.AutoSize = true;
            this.ultraLabel6.Font = new System.Drawing.Font("MS UI Gothic", 9F);
            this.ultraLabel6.Location = new System.Drawing.Point(18, 129);
            this.ultraLabel6.Name = "ultraLabel6";
            this.ultraLabel6.Size = new System.Drawing.Size(64, 14);
            this.ultraLabel6.TabIndex = 13;
            this.ultraLabel6.Text = "フォント指定";
            // 
            // textSuffix
            // 
            this.textSuffix.Font = new System.Drawing.Font("MS UI Gothic", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.textSuffix.Location = new System.Drawing.Point(124, 101);
            this.textSuffix.Name = "textSuffix";
            this.textSuffix.Size = new System.Drawing.Size(45, 20);
            this.textSuffix.TabIndex = 9;
            this.textSuffix.Text = "さん";
            // 
            // chkIsSuffix
            // 
            this.chkIsSuffix.AutoSize = true;
            this.chkIsSuffix.Font = new System.Drawing.Font("MS UI Gothic", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.chkIsSuffix.Location = new System.Drawing.Point(18, 105);
            this.chkIsSuffix.Name = "chkIsSuffix";
            this.chkIsSuffix.Size = new System.Drawing.Size(100, 16);
            this.chkIsSuffix.TabIndex = 8;
            this.chkIsSuffix.Text = "敬称を付加する";
            this.chkIsSuffix.UseVisualStyleBackColor = true;
            // 
            // chkIsDispKana
            // 
            this.chkIsDispKana.AutoSize = true;
            this.chkIsDispKana.Font = new System.Drawing.Font("MS UI Gothic", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.chkIsDispKana.Location = new System.Drawing.Point(18, 83);
            this.chkIsDispKana.Name = "chkIsDispKana";
            this.chkIsDispKana.Size = new System.Drawing.Size(141, 16);
            this.chkIsDispKana.TabIndex = 7;
            this.chkIsDispKana.Text = "児童名をひらがなで表示";
            this.chkIsDispKana.UseVisualStyleBackColor = true;
            // 
            // chkIsClassName
            // 
            this.chkIsClassName.AutoSize = true;
            this.chkIsClassName.Font = new System.Drawing.Font("MS UI Gothic", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.chkIsClassName.Location = new System.Drawing.Point(18, 61);
            this.chkIsClassName.Name = "chkIsClassName";
            this.chkIsClassName.Size = new System.Drawing.Size(113, 16);
            this.chkIsClassName.TabIndex = 6;
            this.chkIsClassName.Text = "クラス名を付加する";
            this.chkIsClassName.UseVisualStyleBackColor = true;
            // 
            // ultraLabel4
            // 
            this.ultraLabel4.AutoSize = true;
            this.ultraLabel4.Font = new System.Drawing.Font("MS UI Gothic", 9F);
            this.ultraLabel4.Location = new System.Drawing.Point(7, 19);
            this.ultraLabel4.Name = "ultraLabel4";
            this.ultraLabel4.Size = new System.Drawing.Size(207, 14);
            this.ultraLabel4.TabIndex = 5;
            this.ultraLabel4.Text = "各種印刷情報の設定することができます。";
            // 
            // ugbPerCount
            // 
            this.ugbPerCount.Controls.Add(this.ultraLabel3);
            this.ugbPerCount.Controls.Add(this.cmbPerCount);
            this.ugbPerCount.Controls.Add(this.rbtnPerSheet);
            this.ugbPerCount.Controls.Add(this.rbtnPerCount);
            this.ugbPerCount.Font = new System.Drawing.Font("MS UI Gothic", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.ugbPerCount.Location = new System.Drawing.Point(8, 222);
            this.ugbPerCount.Name = "ugbPerCount";
            this.ugbPerCount.Size = new System.Drawing.Size(282, 64);
            this.ugbPerCount.TabIndex = 2;
            this.ugbPerCount.Text = "③１人あたりのシール数";
            // 
            // ultraLabel3
            // 
            this.ultraLabel3.AutoSize = true;
            this.ultraLabel3.Font = new System.Drawing.Font("MS UI Gothic", 9F);
            this.ultraLabel3.Location = new System.Drawing.Point(85, 41);
            this.ultraLabel3.Name = "ultraLabel3";
            this.ultraLabel3.Size = new System.Drawing.Size(0, 0);
            this.ultraLabel3.TabIndex = 8;
            // 
            // cmbPerCount
            // 
            this.cmbPerCount.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbPerCount.Font = new System.Drawing.Font("MS UI Gothic", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.cmbPerCount.FormattingEnabled = true;
            this.cmbPerCount.Items.AddRange(new object[] {
            "1",
            "2",
            "3",
            "4",
            "5"});
            this.cmbPerCount.Location = new System.Drawing.Point(73, 27);
            this.cmbPerCount.Name = "cmbPerCount";
            this.cmbPerCount.Size = new System.Drawing.Size(37, 20);
            this.cmbPerCount.TabIndex = 7;
            // 
            // rbtnPerSheet
            // 
            this.rbtnPerSheet.AutoSize = true;
            this.rbtnPerSheet.Font = new System.Drawing.Font("MS UI Gothic", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.rbtnPerSheet.Location = new System.Drawing.Point(183, 29);
            this.rbtnPerSheet.Name = "rbtnPerSheet";
            this.rbtnPerSheet.Size = new System.Drawing.Size(79, 16);
            this.rbtnPerSheet.TabIndex = 6;
            this.rbtnPerSheet.Text = "１人１シート";
            this.rbtnPerSheet.UseVisualStyleBackColor = true;
            // 
            // rbtnPerCount
            // 
            this.rbtnPerCount.AutoSize = true;
            this.rbtnPerCount.Checked = true;
            this.rbtnPerCount.Font = new System.Drawing.Font("MS UI Gothic", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.rbtnPerCount.Location = new System.Drawing.Point(18, 29);
            this.rbtnPerCount.Name = "rbtnPerCount";
            this.rbtnPerCount.Size = new System.Drawing.Size(131, 16);
            this.rbtnPerCount.TabIndex = 3;
            this.rbtnPerCount.TabStop = true;
            this.rbtnPerCount.Text = "１人／\u3000\u3000\u3000\u3000\u3000\u3000ラベル";
            this.rbtnPerCount.UseVisualStyleBackColor = true;
            // 
            // ugbJidoType
            // 
            this.ugbJidoType.Controls.Add(this.rbtnJidoSelect);
            this.ugbJidoType.Controls.Add(this.ultraLabel1);
            this.ugbJidoType.Controls.Add(this.rbtnJidoAll);
            this.ugbJidoType.Font = new System.Drawing.Font("MS UI Gothic", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.ugbJidoType.Location = new System.Drawing.Point(8, 150);
            this.ugbJidoType.Name = "ugbJidoType";
            this.ugbJidoType.Size = new System.Drawing.Size(282, 64);
            this.ugbJidoType.TabIndex = 1;
            this.ugbJidoType.Text = "②児童選択";
            // 
            // rbtnJidoSelect
            // 
            this.rbtnJidoSelect.AutoSize = true;
            this.rbtnJidoSelect.Font = new System.Drawing.Font("MS UI Gothic", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.rbtnJidoSelect.Location = new System.Drawing.Point(124, 39);
            this.rbtnJidoSelect.Name = "rbtnJidoSelect";
            this.rbtnJidoSelect.Size = new System.Drawing.Size(99, 16);
            this.rbtnJidoSelect.TabIndex = 2;
            this.rbtnJidoSelect.Text = "児童を選択する";
            this.rbtnJidoSelect.UseVisualStyleBackColor = true;
            // 
            // ultraLabel1
            // 
            this.ultraLabel1.AutoSize = true;
            this.ultraLabel1.Font = new System.Drawing.Font("MS UI Gothic", 9F);
            this.ultraLabel1.Location = new System.Drawing.Point(7, 19);
            this.ultraLabel1.Name = "ultraLabel1";
            this.ultraLabel1.Size = new System.Drawing.Size(184, 14);
            this.ultraLabel1.TabIndex = 1;
            this.ultraLabel1.Text = "印刷対象の児童を選択してください。";
            // 
            // rbtnJidoAll
            // 
            this.rbtnJidoAll.AutoSize = true;
            this.rbtnJidoAll.Checked = true;
            this.rbtnJidoAll.Font = new System.Drawing.Font("MS UI Gothic", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.rbtnJidoAll.Location = new System.Drawing.Point(18, 39);
            this.rbtnJidoAll.Name = "rbtnJidoAll";
            this.rbtnJidoAll.Size = new System.Drawing.Size(59, 16);
            this.rbtnJidoAll.TabIndex = 0;
            this.rbtnJidoAll.TabStop = true;
            this.rbtnJidoAll.Text = "全児童";
            this.rbtnJidoAll.UseVisualStyleBackColor = true;
            // 
            // ugbSealType
            // 
            this.ugbSealType.Controls.Add(this.lstLabelType);
            this.ugbSealType.Controls.Add(this.ulblSealType);
            this.ugbSealType.Font = new System.Drawing.Font("MS UI Gothic", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.ugbSealType.Location = new System.Drawing.Point(8, 8);
            this.ugbSealType.Name = "ugbSealType";
            this.ugbSealType.Size = new System.Drawing.Size(282, 134);
            this.ugbSealType.TabIndex = 0;
            this.ugbSealType.Text = "①シール選択";
            // 
            // lstLabelType
            // 
            this.lstLabelType.Font = new System.Drawing.Font("MS UI Gothic", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.lstLabelType.FormattingEnabled = true;
            this.lstLabelType.Items.AddRange(new object[] {
            "30面 四辺余白付 角丸 53.3mm×25.4mm",
            "60面 四辺余白付 角丸 36mm×12mm",
            "60面 四辺余白付 角丸 44mm×8mm",
            "80面 四辺余白付 角丸 36mm×8mm",
            "92面 四辺余白付 角丸 45mm×10mm",
            "95面 四辺余白付 角丸 35mm×12mm",
            "125面 四辺余白付 角丸 35mm×8mm",
            "150面 四辺余白付 角丸 28mm×8mm",
            "200面 四辺余白付 角丸 20mm×8mm",
            "24面 上下余白付 70mm×33.9mm",
            "24面 四辺余白付 66mm×33.9mm",
            "65面 38.1mm×21.2mm"});
            this.lstLabelType.Location = new System.Drawing.Point(18, 44);
            this.lstLabelType.Name = "lstLabelType";
            this.lstLabelType.Size = new System.Drawing.Size(244, 69);
            this.lstLabelType.TabIndex = 1;
            // 
            // ulblSealType
            // 
            this.ulblSealType.AutoSize = true;
            this.ulblSealType.Font = new System.Drawing.Font("MS UI Gothic", 9F);
            this.ulblSealType.Location = new System.Drawing.Point(7, 20);
            this.ulblSealType.Name = "ulblSealType";
            this.ulblSealType.Size = new System.Drawing.Size(232, 14);
            this.ulblSealType.TabIndex = 0;
            this.ulblSealType.Text = "以下より印刷シールの書式を選択してください。";
            // 
            // SienNameSeal
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Name = "SienNameSeal";
            this.Size = new System.Drawing.Size(712, 600);
            this.pnlSubBody.ResumeLayout(false);
            this.pnlSubHeader.ResumeLayout(false);
            this.splPanel.Panel1.ResumeLayout(false);
            this.splPanel.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.ugbPrintAdjust)).EndInit();
            this.ugbPrintAdjust.ResumeLayout(false);
            this.ugbPrintAdjust.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.ugbPrintSettei)).EndInit();
            this.ugbPrintSettei.ResumeLayout(false);
            this.ugbPrintSettei.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.ugbPerCount)).EndInit();
            this.ugbPerCount.ResumeLayout(false);
            this.ugbPerCount.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.ugbJidoType)).EndInit();
            this.ugbJidoType.ResumeLayout(false);
            this.ugbJidoType.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.ugbSealType)).EndInit();
            this.ugbSealType.ResumeLayout(false);
            this.ugbSealType.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.SplitContainer splPanel;
        private Infragistics.Win.Misc.UltraGroupBox ugbSealType;
        private Infragistics.Win.Misc.UltraGroupBox ugbJidoType;
        private Infragistics.Win.Misc.UltraGroupBox ugbPrintAdjust;
        private Infragistics.Win.Misc.UltraGroupBox ugbPrintSettei;
        private Infragistics.Win.Misc.UltraGroupBox ugbPerCount;
        private Infragistics.Win.Misc.UltraLabel ulblSealType;
        private System.Windows.Forms.ListBox lstLabelType;
        private Infragistics.Win.Misc.UltraLabel ultraLabel1;
        private System.Windows.Forms.RadioButton rbtnJidoAll;
        private System.Windows.Forms.RadioButton rbtnJidoSelect;
        private System.Windows.Forms.RadioButton rbtnPerCount;
        private Infragistics.Win.Misc.UltraLabel ultraLabel3;
        private System.Windows.Forms.ComboBox cmbPerCount;
        private System.Windows.Forms.RadioButton rbtnPerSheet;
        private System.Windows.Forms.CheckBox chkIsClassName;
        private Infragistics.Win.Misc.UltraLabel ultraLabel4;
        private System.Windows.Forms.TextBox textSuffix;
        private System.Windows.Forms.CheckBox chkIsSuffix;
        private System.Windows.Forms.CheckBox chkIsDispKana;
        private Infragistics.Win.Misc.UltraLabel ultraLabel7;
        private System.Windows.Forms.ComboBox cmbFontStyle;
        private Infragistics.Win.Misc.UltraLabel ultraLabel6;
        private System.Windows.Forms.ComboBox cmbAdjBottom;
        private Infragistics.Win.Misc.UltraLabel ultraLabel9;
        private System.Windows.Forms.ComboBox cmbAdjRight;
        private Infragistics.Win.Misc.UltraLabel ultraLabel8;
        private System.Windows.Forms.CheckBox chkIsCellBorder;
    }
}
