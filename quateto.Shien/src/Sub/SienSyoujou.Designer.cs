namespace quateto.Shien.Controls.Main.Sub {
    partial class SienSyoujou {
        /// <summary>
        /// 必要なデザイナ変数です。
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

        #region コンポーネント デザイナで生成されたコード

        /// <summary>
        /// デザイナ サポートに必要なメソッドです。このメソッドの内容を
        /// コード エディタで変更しないでください。
        /// </summary>
        private void InitializeComponent() {
            this.splPanel = new System.Windows.Forms.SplitContainer();
            this.txtSyoujouHonbun = new System.Windows.Forms.TextBox();
            this.chkIsClassName = new System.Windows.Forms.CheckBox();
            this.chkIsJidoName = new System.Windows.Forms.CheckBox();
            this.ugbSyoujouDesign = new Infragistics.Win.Misc.UltraGroupBox();
            this.lstSyoujouDesign = new System.Windows.Forms.ListBox();
            this.ugbSyoujouKeisiki = new Infragistics.Win.Misc.UltraGroupBox();
            this.rbtnTateSyoujouTategaki = new System.Windows.Forms.RadioButton();
            this.rbtnYokoSyoujouYokogaki = new System.Windows.Forms.RadioButton();
            this.rbtnYokoSyoujouTategaki = new System.Windows.Forms.RadioButton();
            this.ugbSyoujouSize = new Infragistics.Win.Misc.UltraGroupBox();
            this.rbtnSixteenDivision = new System.Windows.Forms.RadioButton();
            this.rbtnEightDivision = new System.Windows.Forms.RadioButton();
            this.rbtnFourDivision = new System.Windows.Forms.RadioButton();
            this.ultraLabel3 = new Infragistics.Win.Misc.UltraLabel();
            this.rbtnTwoDivision = new System.Windows.Forms.RadioButton();
            this.rbtnOneDivision = new System.Windows.Forms.RadioButton();
            this.ugbPrintSettei = new Infragistics.Win.Misc.UltraGroupBox();
            this.cmbColor = new System.Windows.Forms.ComboBox();
            this.chkJidoName = new System.Windows.Forms.CheckBox();
            this.label3 = new System.Windows.Forms.Label();
            this.textSyoujouTitle = new System.Windows.Forms.TextBox();
            this.textTannin = new System.Windows.Forms.TextBox();
            this.labelSyoujou = new System.Windows.Forms.Label();
            this.chkIsTannin = new System.Windows.Forms.CheckBox();
            this.textSuffix = new System.Windows.Forms.TextBox();
            this.cmbFontStyle = new System.Windows.Forms.ComboBox();
            this.chkIsSuffix = new System.Windows.Forms.CheckBox();
            this.chkIsDispKana = new System.Windows.Forms.CheckBox();
            this.ultraLabel6 = new Infragistics.Win.Misc.UltraLabel();
            this.ugbBunmen = new Infragistics.Win.Misc.UltraGroupBox();
            this.pnlSubBody.SuspendLayout();
            this.pnlSubHeader.SuspendLayout();
            this.splPanel.Panel1.SuspendLayout();
            this.splPanel.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.ugbSyoujouDesign)).BeginInit();
            this.ugbSyoujouDesign.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.ugbSyoujouKeisiki)).BeginInit();
            this.ugbSyoujouKeisiki.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.ugbSyoujouSize)).BeginInit();
            this.ugbSyoujouSize.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.ugbPrintSettei)).BeginInit();
            this.ugbPrintSettei.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.ugbBunmen)).BeginInit();
            this.ugbBunmen.SuspendLayout();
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
            this.splPanel.Panel1.Controls.Add(this.ugbBunmen);
            this.splPanel.Panel1.Controls.Add(this.ugbPrintSettei);
            this.splPanel.Panel1.Controls.Add(this.ugbSyoujouSize);
            this.splPanel.Panel1.Controls.Add(this.ugbSyoujouKeisiki);
            this.splPanel.Panel1.Controls.Add(this.ugbSyoujouDesign);
            this.splPanel.Panel1.Padding = new System.Windows.Forms.Padding(8);
            this.splPanel.Panel1MinSize = 300;
            this.splPanel.Size = new System.Drawing.Size(712, 546);
            this.splPanel.SplitterDistance = 300;
            this.splPanel.TabIndex = 0;
            // 
            // txtSyoujouHonbun
            // 
            this.txtSyoujouHonbun.Font = new System.Drawing.Font("ＭＳ ゴシック", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.txtSyoujouHonbun.Location = new System.Drawing.Point(6, 19);
            this.txtSyoujouHonbun.Multiline = true;
            this.txtSyoujouHonbun.Name = "txtSyoujouHonbun";
            this.txtSyoujouHonbun.ScrollBars = System.Windows.Forms.ScrollBars.Both;
            this.txtSyoujouHonbun.Size = new System.Drawing.Size(250, 85);
            this.txtSyoujouHonbun.TabIndex = 0;
            // 
            // chkIsClassName
            // 
            this.chkIsClassName.AutoSize = true;
            this.chkIsClassName.Font = new System.Drawing.Font("MS UI Gothic", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.chkIsClassName.Location = new System.Drawing.Point(18, 19);
            this.chkIsClassName.Name = "chkIsClassName";
            this.chkIsClassName.Size = new System.Drawing.Size(124, 17);
            this.chkIsClassName.TabIndex = 6;
            this.chkIsClassName.Text = "クラス名を付加する";
            this.chkIsClassName.UseVisualStyleBackColor = true;
            this.chkIsClassName.CheckedChanged += new System.EventHandler(this.chk_CheckedChanged);
            // 
            // chkIsJidoName
            // 
            this.chkIsJidoName.Location = new System.Drawing.Point(0, 0);
            this.chkIsJidoName.Name = "chkIsJidoName";
            this.chkIsJidoName.Size = new System.Drawing.Size(104, 24);
            this.chkIsJidoName.TabIndex = 0;
            // 
            // ugbSyoujouDesign
            // 
            this.ugbSyoujouDesign.Controls.Add(this.lstSyoujouDesign);
            this.ugbSyoujouDesign.Font = new System.Drawing.Font("MS UI Gothic", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.ugbSyoujouDesign.Location = new System.Drawing.Point(8, 100);
            this.ugbSyoujouDesign.Name = "ugbSyoujouDesign";
            this.ugbSyoujouDesign.Size = new System.Drawing.Size(282, 73);
            this.ugbSyoujouDesign.TabIndex = 0;
            this.ugbSyoujouDesign.Text = "②賞状デザイン選択";
            // 
            // lstSyoujouDesign
            // 
            this.lstSyoujouDesign.Font = new System.Drawing.Font("MS UI Gothic", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.lstSyoujouDesign.FormattingEnabled = true;
            this.lstSyoujouDesign.Location = new System.Drawing.Point(13, 19);
            this.lstSyoujouDesign.Name = "lstSyoujouDesign";
            this.lstSyoujouDesign.Size = new System.Drawing.Size(244, 43);
            this.lstSyoujouDesign.TabIndex = 1;
            // 
            // ugbSyoujouKeisiki
            // 
            this.ugbSyoujouKeisiki.Controls.Add(this.rbtnTateSyoujouTategaki);
            this.ugbSyoujouKeisiki.Controls.Add(this.rbtnYokoSyoujouYokogaki);
            this.ugbSyoujouKeisiki.Controls.Add(this.rbtnYokoSyoujouTategaki);
            this.ugbSyoujouKeisiki.Font = new System.Drawing.Font("MS UI Gothic", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.ugbSyoujouKeisiki.Location = new System.Drawing.Point(8, 11);
            this.ugbSyoujouKeisiki.Name = "ugbSyoujouKeisiki";
            this.ugbSyoujouKeisiki.Size = new System.Drawing.Size(282, 83);
            this.ugbSyoujouKeisiki.TabIndex = 1;
            this.ugbSyoujouKeisiki.Text = "①賞状形式選択";
            // 
            // rbtnTateSyoujouTategaki
            // 
            this.rbtnTateSyoujouTategaki.AutoSize = true;
            this.rbtnTateSyoujouTategaki.Font = new System.Drawing.Font("MS UI Gothic", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.rbtnTateSyoujouTategaki.Location = new System.Drawing.Point(13, 61);
            this.rbtnTateSyoujouTategaki.Name = "rbtnTateSyoujouTategaki";
            this.rbtnTateSyoujouTategaki.Size = new System.Drawing.Size(136, 16);
            this.rbtnTateSyoujouTategaki.TabIndex = 3;
            this.rbtnTateSyoujouTategaki.Text = "縦型賞状(文章横書き)";
            this.rbtnTateSyoujouTategaki.UseVisualStyleBackColor = true;
            // 
            // rbtnYokoSyoujouYokogaki
            // 
            this.rbtnYokoSyoujouYokogaki.AutoSize = true;
            this.rbtnYokoSyoujouYokogaki.Font = new System.Drawing.Font("MS UI Gothic", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.rbtnYokoSyoujouYokogaki.Location = new System.Drawing.Point(13, 39);
            this.rbtnYokoSyoujouYokogaki.Name = "rbtnYokoSyoujouYokogaki";
            this.rbtnYokoSyoujouYokogaki.Size = new System.Drawing.Size(136, 16);
            this.rbtnYokoSyoujouYokogaki.TabIndex = 2;
            this.rbtnYokoSyoujouYokogaki.Text = "横型賞状(文章横書き)";
            this.rbtnYokoSyoujouYokogaki.UseVisualStyleBackColor = true;
            // 
            // rbtnYokoSyoujouTategaki
            // 
            this.rbtnYokoSyoujouTategaki.AutoSize = true;
            this.rbtnYokoSyoujouTategaki.Font = new System.Drawing.Font("MS UI Gothic", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.rbtnYokoSyoujouTategaki.Location = new System.Drawing.Point(13, 17);
            this.rbtnYokoSyoujouTategaki.Name = "rbtnYokoSyoujouTategaki";
            this.rbtnYokoSyoujouTategaki.Size = new System.Drawing.Size(136, 16);
            this.rbtnYokoSyoujouTategaki.TabIndex = 0;
            this.rbtnYokoSyoujouTategaki.Text = "横型賞状(文章縦書き)";
            this.rbtnYokoSyoujouTategaki.UseVisualStyleBackColor = true;
            // 
            // ugbSyoujouSize
            // 
            this.ugbSyoujouSize.Controls.Add(this.rbtnSixteenDivision);
            this.ugbSyoujouSize.Controls.Add(this.rbtnEightDivision);
            this.ugbSyoujouSize.Controls.Add(this.rbtnFourDivision);
            this.ugbSyoujouSize.Controls.Add(this.ultraLabel3);
            this.ugbSyoujouSize.Controls.Add(this.rbtnTwoDivision);
            this.ugbSyoujouSize.Controls.Add(this.rbtnOneDivision);
            this.ugbSyoujouSize.Font = new System.Drawing.Font("MS UI Gothic", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.ugbSyoujouSize.Location = new System.Drawing.Point(6, 179);
            this.ugbSyoujouSize.Name = "ugbSyoujouSize";
            this.ugbSyoujouSize.Size = new System.Drawing.Size(282, 67);
            this.ugbSyoujouSize.TabIndex = 2;
            this.ugbSyoujouSize.Text = "③賞状サイズ・枚数";
            // 
            // rbtnSixteenDivision
            // 
            this.rbtnSixteenDivision.AutoSize = true;
            this.rbtnSixteenDivision.Font = new System.Drawing.Font("MS UI Gothic", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.rbtnSixteenDivision.Location = new System.Drawing.Point(102, 41);
            this.rbtnSixteenDivision.Name = "rbtnSixteenDivision";
            this.rbtnSixteenDivision.Size = new System.Drawing.Size(75, 16);
            this.rbtnSixteenDivision.TabIndex = 11;
            this.rbtnSixteenDivision.Text = "１６人／枚";
            this.rbtnSixteenDivision.UseVisualStyleBackColor = true;
            // 
            // rbtnEightDivision
            // 
            this.rbtnEightDivision.AutoSize = true;
            this.rbtnEightDivision.Font = new System.Drawing.Font("MS UI Gothic", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.rbtnEightDivision.Location = new System.Drawing.Point(18, 41);
            this.rbtnEightDivision.Name = "rbtnEightDivision";
            this.rbtnEightDivision.Size = new System.Drawing.Size(67, 16);
            this.rbtnEightDivision.TabIndex = 10;
            this.rbtnEightDivision.Text = "８人／枚";
            this.rbtnEightDivision.UseVisualStyleBackColor = true;
            // 
            // rbtnFourDivision
            // 
            this.rbtnFourDivision.AutoSize = true;
            this.rbtnFourDivision.Font = new System.Drawing.Font("MS UI Gothic", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.rbtnFourDivision.Location = new System.Drawing.Point(186, 19);
            this.rbtnFourDivision.Name = "rbtnFourDivision";
            this.rbtnFourDivision.Size = new System.Drawing.Size(67, 16);
            this.rbtnFourDivision.TabIndex = 9;
            this.rbtnFourDivision.Text = "４人／枚";
            this.rbtnFourDivision.UseVisualStyleBackColor = true;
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
            // rbtnTwoDivision
            // 
            this.rbtnTwoDivision.AutoSize = true;
            this.rbtnTwoDivision.Font = new System.Drawing.Font("MS UI Gothic", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.rbtnTwoDivision.Location = new System.Drawing.Point(102, 19);
            this.rbtnTwoDivision.Name = "rbtnTwoDivision";
            this.rbtnTwoDivision.Size = new System.Drawing.Size(67, 16);
            this.rbtnTwoDivision.TabIndex = 6;
            this.rbtnTwoDivision.Text = "２人／枚";
            this.rbtnTwoDivision.UseVisualStyleBackColor = true;
            // 
            // rbtnOneDivision
            // 
            this.rbtnOneDivision.AutoSize = true;
            this.rbtnOneDivision.Checked = true;
            this.rbtnOneDivision.Font = new System.Drawing.Font("MS UI Gothic", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.rbtnOneDivision.Location = new System.Drawing.Point(18, 19);
            this.rbtnOneDivision.Name = "rbtnOneDivision";
            this.rbtnOneDivision.Size = new System.Drawing.Size(67, 16);
            this.rbtnOneDivision.TabIndex = 3;
            this.rbtnOneDivision.TabStop = true;
            this.rbtnOneDivision.Text = "１人／枚";
            this.rbtnOneDivision.UseVisualStyleBackColor = true;
            // 
            // ugbPrintSettei
            // 
            this.ugbPrintSettei.Controls.Add(this.cmbColor);
            this.ugbPrintSettei.Controls.Add(this.chkJidoName);
            this.ugbPrintSettei.Controls.Add(this.label3);
            this.ugbPrintSettei.Controls.Add(this.textSyoujouTitle);
            this.ugbPrintSettei.Controls.Add(this.textTannin);
            this.ugbPrintSettei.Controls.Add(this.labelSyoujou);
            this.ugbPrintSettei.Controls.Add(this.chkIsTannin);
            this.ugbPrintSettei.Controls.Add(this.textSuffix);
            this.ugbPrintSettei.Controls.Add(this.cmbFontStyle);
            this.ugbPrintSettei.Controls.Add(this.chkIsSuffix);
            this.ugbPrintSettei.Controls.Add(this.chkIsDispKana);
            this.ugbPrintSettei.Controls.Add(this.ultraLabel6);
            this.ugbPrintSettei.Controls.Add(this.chkIsClassName);
            this.ugbPrintSettei.Font = new System.Drawing.Font("MS UI Gothic", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.ugbPrintSettei.Location = new System.Drawing.Point(8, 252);
            this.ugbPrintSettei.Name = "ugbPrintSettei";
            this.ugbPrintSettei.Size = new System.Drawing.Size(282, 216);
            this.ugbPrintSettei.TabIndex = 3;
            this.ugbPrintSettei.Text = "④印刷情報設定";
            // 
            // cmbColor
            // 
            this.cmbColor.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbColor.Font = new System.Drawing.Font("MS UI Gothic", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.cmbColor.FormattingEnabled = true;
            this.cmbColor.Location = new System.Drawing.Point(119, 184);
            this.cmbColor.Name = "cmbColor";
            this.cmbColor.Size = new System.Drawing.Size(138, 20);
            this.cmbColor.TabIndex = 18;
            this.cmbColor.SelectedIndexChanged += new System.EventHandler(this.cmb_SelectedIndexChanged);
            // 
            // chkJidoName
            // 
            this.chkJidoName.AutoSize = true;
            this.chkJidoName.Font = new System.Drawing.Font("MS UI Gothic", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.chkJidoName.Location = new System.Drawing.Point(18, 42);
            this.chkJidoName.Name = "chkJidoName";
            this.chkJidoName.Size = new System.Drawing.Size(93, 16);
            this.chkJidoName.TabIndex = 20;
            this.chkJidoName.Text = "児童名を表示";
            this.chkJidoName.UseVisualStyleBackColor = true;
            this.chkJidoName.CheckedChanged += new System.EventHandler(this.chk_CheckedChanged);
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Font = new System.Drawing.Font("MS UI Gothic", 9F);
            this.label3.Location = new System.Drawing.Point(18, 189);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(41, 12);
            this.label3.TabIndex = 17;
            this.label3.Text = "文字色";
            // 
            // textSyoujouTitle
            // 
            this.textSyoujouTitle.Font = new System.Drawing.Font("MS UI Gothic", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.textSyoujouTitle.Location = new System.Drawing.Point(119, 133);
            this.textSyoujouTitle.MaxLength = 10;
            this.textSyoujouTitle.Name = "textSyoujouTitle";
            this.textSyoujouTitle.Size = new System.Drawing.Size(157, 20);
            this.textSyoujouTitle.TabIndex = 19;
            // 
            // textTannin
            // 
            this.textTannin.Font = new System.Drawing.Font("MS UI Gothic", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.textTannin.Location = new System.Drawing.Point(119, 104);
            this.textTannin.MaxLength = 7;
            this.textTannin.Name = "textTannin";
            this.textTannin.Size = new System.Drawing.Size(157, 20);
            this.textTannin.TabIndex = 18;
            // 
            // labelSyoujou
            // 
            this.labelSyoujou.AutoSize = true;
            this.labelSyoujou.Font = new System.Drawing.Font("MS UI Gothic", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.labelSyoujou.Location = new System.Drawing.Point(18, 133);
            this.labelSyoujou.Name = "labelSyoujou";
            this.labelSyoujou.Size = new System.Drawing.Size(46, 13);
            this.labelSyoujou.TabIndex = 17;
            this.labelSyoujou.Text = "賞状名";
            // 
            // chkIsTannin
            // 
            this.chkIsTannin.AutoSize = true;
            this.chkIsTannin.Font = new System.Drawing.Font("MS UI Gothic", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.chkIsTannin.Location = new System.Drawing.Point(18, 108);
            this.chkIsTannin.Name = "chkIsTannin";
            this.chkIsTannin.Size = new System.Drawing.Size(101, 17);
            this.chkIsTannin.TabIndex = 16;
            this.chkIsTannin.Text = "担任名を表示";
            this.chkIsTannin.UseVisualStyleBackColor = true;
            this.chkIsTannin.CheckedChanged += new System.EventHandler(this.chk_CheckedChanged);
            // 
            // textSuffix
            // 
            this.textSuffix.Font = new System.Drawing.Font("MS UI Gothic", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.textSuffix.Location = new System.Drawing.Point(119, 81);
            this.textSuffix.MaxLength = 3;
            this.textSuffix.Name = "textSuffix";
            this.textSuffix.Size = new System.Drawing.Size(45, 20);
            this.textSuffix.TabIndex = 9;
            // 
            // cmbFontStyle
            // 
            this.cmbFontStyle.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbFontStyle.Font = new System.Drawing.Font("MS UI Gothic", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.cmbFontStyle.FormattingEnabled = true;
            this.cmbFontStyle.Location = new System.Drawing.Point(119, 158);
            this.cmbFontStyle.Name = "cmbFontStyle";
            this.cmbFontStyle.Size = new System.Drawing.Size(138, 20);
            this.cmbFontStyle.TabIndex = 14;
            this.cmbFontStyle.SelectedIndexChanged += new System.EventHandler(this.cmb_SelectedIndexChanged);
            // 
            // chkIsSuffix
            // 
            this.chkIsSuffix.AutoSize = true;
            this.chkIsSuffix.Font = new System.Drawing.Font("MS UI Gothic", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.chkIsSuffix.Location = new System.Drawing.Point(18, 86);
            this.chkIsSuffix.Name = "chkIsSuffix";
            this.chkIsSuffix.Size = new System.Drawing.Size(100, 16);
            this.chkIsSuffix.TabIndex = 8;
            this.chkIsSuffix.Text = "敬称を付加する";
            this.chkIsSuffix.UseVisualStyleBackColor = true;
            this.chkIsSuffix.CheckedChanged += new System.EventHandler(this.chk_CheckedChanged);
            // 
            // chkIsDispKana
            // 
            this.chkIsDispKana.AutoSize = true;
            this.chkIsDispKana.Font = new System.Drawing.Font("MS UI Gothic", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.chkIsDispKana.Location = new System.Drawing.Point(18, 64);
            this.chkIsDispKana.Name = "chkIsDispKana";
            this.chkIsDispKana.Size = new System.Drawing.Size(141, 16);
            this.chkIsDispKana.TabIndex = 7;
            this.chkIsDispKana.Text = "児童名をひらがなで表示";
            this.chkIsDispKana.UseVisualStyleBackColor = true;
            this.chkIsDispKana.CheckedChanged += new System.EventHandler(this.chk_CheckedChanged);
            // 
            // ultraLabel6
            // 
            this.ultraLabel6.AutoSize = true;
            this.ultraLabel6.Font = new System.Drawing.Font("MS UI Gothic", 9F);
            this.ultraLabel6.Location = new System.Drawing.Point(18, 161);
            this.ultraLabel6.Name = "ultraLabel6";
            this.ultraLabel6.Size = new System.Drawing.Size(64, 14);
            this.ultraLabel6.TabIndex = 13;
            this.ultraLabel6.Text = "フォント指定";
            // 
            // ugbBunmen
            // 
            this.ugbBunmen.Controls.Add(this.txtSyoujouHonbun);
            this.ugbBunmen.Font = new System.Drawing.Font("MS UI Gothic", 9F, System.Drawing.FontStyle.Bold);
            this.ugbBunmen.Location = new System.Drawing.Point(8, 474);
            this.ugbBunmen.Name = "ugbBunmen";
            this.ugbBunmen.Size = new System.Drawing.Size(279, 111);
            this.ugbBunmen.TabIndex = 17;
            this.ugbBunmen.Text = "⑤賞状文面";
            // 
            // SienSyoujou
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Cursor = System.Windows.Forms.Cursors.Default;
            this.Name = "SienSyoujou";
            this.Size = new System.Drawing.Size(712, 600);
            this.pnlSubBody.ResumeLayout(false);
            this.pnlSubHeader.ResumeLayout(false);
            this.splPanel.Panel1.ResumeLayout(false);
            this.splPanel.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.ugbSyoujouDesign)).EndInit();
            this.ugbSyoujouDesign.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.ugbSyoujouKeisiki)).EndInit();
            this.ugbSyoujouKeisiki.ResumeLayout(false);
            this.ugbSyoujouKeisiki.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.ugbSyoujouSize)).EndInit();
            this.ugbSyoujouSize.ResumeLayout(false);
            this.ugbSyoujouSize.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.ugbPrintSettei)).EndInit();
            this.ugbPrintSettei.ResumeLayout(false);
            this.ugbPrintSettei.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.ugbBunmen)).EndInit();
            this.ugbBunmen.ResumeLayout(false);
            this.ugbBunmen.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.SplitContainer splPanel;
        private Infragistics.Win.Misc.UltraGroupBox ugbSyoujouKeisiki;
        private System.Windows.Forms.RadioButton rbtnYokoSyoujouTategaki;
        private System.Windows.Forms.RadioButton rbtnYokoSyoujouYokogaki;
        private System.Windows.Forms.RadioButton rbtnTateSyoujouTategaki;
        private Infragistics.Win.Misc.UltraGroupBox ugbSyoujouDesign;
        private System.Windows.Forms.ListBox lstSyoujouDesign;
        private Infragistics.Win.Misc.UltraGroupBox ugbSyoujouSize;
        private System.Windows.Forms.RadioButton rbtnOneDivision;
        private System.Windows.Forms.RadioButton rbtnTwoDivision;
        private System.Windows.Forms.RadioButton rbtnFourDivision;
        private System.Windows.Forms.RadioButton rbtnEightDivision;
        private System.Windows.Forms.RadioButton rbtnSixteenDivision;
        private Infragistics.Win.Misc.UltraGroupBox ugbPrintSettei;
        private System.Windows.Forms.CheckBox chkIsClassName;
        private System.Windows.Forms.TextBox textSuffix;
        private System.Windows.Forms.CheckBox chkIsSuffix;
        private System.Windows.Forms.CheckBox chkIsDispKana;
        private System.Windows.Forms.CheckBox chkIsJidoName;
        private System.Windows.Forms.CheckBox chkIsTannin;
        private System.Windows.Forms.TextBox textSyoujouTitle;
        private System.Windows.Forms.TextBox textTannin;
        private Infragistics.Win.Misc.UltraLabel ultraLabel3;
        private System.Windows.Forms.ComboBox cmbFontStyle;
        private Infragistics.Win.Misc.UltraLabel ultraLabel6;
        private System.Windows.Forms.Label labelSyoujou;
        private System.Windows.Forms.ComboBox cmbColor;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.CheckBox chkJidoName;
        private Infragistics.Win.Misc.UltraGroupBox ugbBunmen;
        private System.Windows.Forms.TextBox txtSyoujouHonbun;
    }
}
