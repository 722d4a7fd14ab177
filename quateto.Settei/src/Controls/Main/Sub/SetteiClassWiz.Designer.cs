namespace quateto.Settei.Controls.Main.Sub
{
    partial class SetteiClassWiz
    {
        /// <summary> 
        /// 必要なデザイナー変数です。
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        #region コントロール
        private Infragistics.Win.Misc.UltraPanel upnlBodyMain;
        private Infragistics.Win.Misc.UltraGroupBox ugbKyoka;
        private Infragistics.Win.Misc.UltraGroupBox ugbClass;
        private Infragistics.Win.UltraWinEditors.UltraTextEditor utxtClassName;
        private Infragistics.Win.Misc.UltraLabel lblClassName;
        private Infragistics.Win.Misc.UltraLabel lblClass;
        private Infragistics.Win.Misc.UltraGroupBox ugbGakunen;
        private Infragistics.Win.UltraWinEditors.UltraOptionSet uoptGakunen;
        private System.Windows.Forms.ComboBox cmbClassId;
        private Infragistics.Win.Misc.UltraLabel lblKyoka;
        private Infragistics.Win.Misc.UltraLabel lblGakunen;
        private System.Windows.Forms.CheckBox chkKyoka_9;
        private System.Windows.Forms.CheckBox chkKyoka_8;
        private System.Windows.Forms.CheckBox chkKyoka_4;
        private System.Windows.Forms.CheckBox chkKyoka_3;
        private System.Windows.Forms.CheckBox chkKyoka_2;
        private System.Windows.Forms.CheckBox chkKyoka_1;
        private System.Windows.Forms.RadioButton rbtnSelKyoka;
        private System.Windows.Forms.RadioButton rbtnTannin;
        private Infragistics.Win.Misc.UltraLabel ulblReq1;
        private Infragistics.Win.Misc.UltraLabel ultraLabel2;
        private Infragistics.Win.Misc.UltraLabel ultraLabel1;
        private System.Windows.Forms.CheckBox chkKyoka_6;
        private System.Windows.Forms.CheckBox chkKyoka_10;
        private System.Windows.Forms.CheckBox chkKyoka_7;
        #endregion

        /// <summary>
        /// 使用されているすべてのリソースをクリーンアップします。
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
        private void InitializeComponent()
        {
            Infragistics.Win.Appearance appearance14 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance22 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance33 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance24 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance25 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance27 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance29 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance30 = new Infragistics.Win.Appearance();
            Infragistics.Win.ValueListItem valueListItem1 = new Infragistics.Win.ValueListItem();
            Infragistics.Win.ValueListItem valueListItem2 = new Infragistics.Win.ValueListItem();
            Infragistics.Win.ValueListItem valueListItem3 = new Infragistics.Win.ValueListItem();
            Infragistics.Win.ValueListItem valueListItem4 = new Infragistics.Win.ValueListItem();
            Infragistics.Win.ValueListItem valueListItem5 = new Infragistics.Win.ValueListItem();
            Infragistics.Win.ValueListItem valueListItem6 = new Infragistics.Win.ValueListItem();
            this.upnlBodyMain = new Infragistics.Win.Misc.UltraPanel();
            this.ugbKyoka = new Infragistics.Win.Misc.UltraGroupBox();
            this.chkKyoka_6 = new System.Windows.Forms.CheckBox();
            this.ultraLabel2 = new Infragistics.Win.Misc.UltraLabel();
            this.rbtnSelKyoka = new System.Windows.Forms.RadioButton();
            this.rbtnTannin = new System.Windows.Forms.RadioButton();
            this.chkKyoka_9 = new System.Windows.Forms.CheckBox();
            this.chkKyoka_8 = new System.Windows.Forms.CheckBox();
            this.chkKyoka_7 = new System.Windows.Forms.CheckBox();
            this.chkKyoka_4 = new System.Windows.Forms.CheckBox();
            this.chkKyoka_3 = new System.Windows.Forms.CheckBox();
            this.chkKyoka_2 = new System.Windows.Forms.CheckBox();
            this.chkKyoka_1 = new System.Windows.Forms.CheckBox();
            this.lblKyoka = new Infragistics.Win.Misc.UltraLabel();
            this.ugbClass = new Infragistics.Win.Misc.UltraGroupBox();
            this.ultraLabel1 = new Infragistics.Win.Misc.UltraLabel();
            this.cmbClassId = new System.Windows.Forms.ComboBox();
            this.utxtClassName = new Infragistics.Win.UltraWinEditors.UltraTextEditor();
            this.lblClassName = new Infragistics.Win.Misc.UltraLabel();
            this.lblClass = new Infragistics.Win.Misc.UltraLabel();
            this.ugbGakunen = new Infragistics.Win.Misc.UltraGroupBox();
            this.ulblReq1 = new Infragistics.Win.Misc.UltraLabel();
            this.lblGakunen = new Infragistics.Win.Misc.UltraLabel();
            this.uoptGakunen = new Infragistics.Win.UltraWinEditors.UltraOptionSet();
            this.chkKyoka_10 = new System.Windows.Forms.CheckBox();
            this.pnlSubBody.SuspendLayout();
            this.pnlSubHeader.SuspendLayout();
            this.upnlBodyMain.ClientArea.SuspendLayout();
            this.upnlBodyMain.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.ugbKyoka)).BeginInit();
            this.ugbKyoka.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.ugbClass)).BeginInit();
            this.ugbClass.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.utxtClassName)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ugbGakunen)).BeginInit();
            this.ugbGakunen.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.uoptGakunen)).BeginInit();
            this.SuspendLayout();
            // 
            // pnlSubBody
            // 
            this.pnlSubBody.Controls.Add(this.upnlBodyMain);
            this.pnlSubBody.Padding = new System.Windows.Forms.Padding(2);
            // 
            // pnlSubHeader
            // 
            this.pnlSubHeader.Controls.SetChildIndex(this.ulblTitle, 0);
            // 
            // upnlBodyMain
            // 
            // 
            // upnlBodyMain.ClientArea
            // 
            this.upnlBodyMain.ClientArea.Controls.Add(this.ugbKyoka);
            this.upnlBodyMain.ClientArea.Controls.Add(this.ugbClass);
            this.upnlBodyMain.ClientArea.Controls.Add(this.ugbGakunen);
            this.upnlBodyMain.Dock = System.Windows.Forms.DockStyle.Fill;
            this.upnlBodyMain.Location = new System.Drawing.Point(2, 2);
            this.upnlBodyMain.Name = "upnlBodyMain";
            this.upnlBodyMain.Size = new System.Drawing.Size(708, 508);
            this.upnlBodyMain.TabIndex = 0;
            // 
            // ugbKyoka
            // 
            this.ugbKyoka.Controls.Add(this.chkKyoka_7);
            this.ugbKyoka.Controls.Add(this.chkKyoka_10);
            this.ugbKyoka.Controls.Add(this.chkKyoka_6);
            this.ugbKyoka.Controls.Add(this.ultraLabel2);
            this.ugbKyoka.Controls.Add(this.rbtnSelKyoka);
            this.ugbKyoka.Controls.Add(this.rbtnTannin);
            this.ugbKyoka.Controls.Add(this.chkKyoka_9);
            this.ugbKyoka.Controls.Add(this.chkKyoka_8);
            this.ugbKyoka.Controls.Add(this.chkKyoka_4);
            this.ugbKyoka.Controls.Add(this.chkKyoka_3);
            this.ugbKyoka.Controls.Add(this.chkKyoka_2);
            this.ugbKyoka.Controls.Add(this.chkKyoka_1);
            this.ugbKyoka.Controls.Add(this.lblKyoka);
            this.ugbKyoka.Dock = System.Windows.Forms.DockStyle.Top;
            this.ugbKyoka.Location = new System.Drawing.Point(0, 160);
            this.ugbKyoka.Name = "ugbKyoka";
            this.ugbKyoka.Size = new System.Drawing.Size(708, 109);
            this.ugbKyoka.TabIndex = 70;
            this.ugbKyoka.Text = "③教科の選択";
            // 
            // chkKyoka_6
            // 
            this.chkKyoka_6.AutoSize = true;
            this.chkKyoka_6.Font = new System.Drawing.Font("MS UI Gothic", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.chkKyoka_6.Location = new System.Drawing.Point(189, 82);
            this.chkKyoka_6.Name = "chkKyoka_6";
            this.chkKyoka_6.Size = new System.Drawing.Size(59, 20);
            this.chkKyoka_6.TabIndex = 82;
            this.chkKyoka_6.Text = "音楽";
            this.chkKyoka_6.UseVisualStyleBackColor = true;
            // 
            // ultraLabel2
            // 
            appearance14.BackColor = System.Drawing.Color.Transparent;
            appearance14.BorderColor = System.Drawing.Color.Black;
            appearance14.ForeColor = System.Drawing.Color.Red;
            appearance14.TextHAlignAsString = "Left";
            appearance14.TextVAlignAsString = "Middle";
            this.ultraLabel2.Appearance = appearance14;
            this.ultraLabel2.AutoSize = true;
            this.ultraLabel2.BorderStyleInner = Infragistics.Win.UIElementBorderStyle.None;
            this.ultraLabel2.BorderStyleOuter = Infragistics.Win.UIElementBorderStyle.None;
            this.ultraLabel2.Font = new System.Drawing.Font("MS UI Gothic", 9.75F);
            this.ultraLabel2.Location = new System.Drawing.Point(12, 36);
            this.ultraLabel2.Name = "ultraLabel2";
            this.ultraLabel2.Size = new System.Drawing.Size(45, 15);
            this.ultraLabel2.TabIndex = 81;
            this.ultraLabel2.Text = "【必須】";
            // 
            // rbtnSelKyoka
            // 
            this.rbtnSelKyoka.AutoSize = true;
            this.rbtnSelKyoka.Font = new System.Drawing.Font("MS UI Gothic", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.rbtnSelKyoka.Location = new System.Drawing.Point(278, 20);
            this.rbtnSelKyoka.Name = "rbtnSelKyoka";
            this.rbtnSelKyoka.Size = new System.Drawing.Size(90, 20);
            this.rbtnSelKyoka.TabIndex = 77;
            this.rbtnSelKyoka.TabStop = true;
            this.rbtnSelKyoka.Text = "教科選択";
            this.rbtnSelKyoka.UseVisualStyleBackColor = true;
            this.rbtnSelKyoka.CheckedChanged += new System.EventHandler(this.rbtnSelKyoka_CheckedChanged);
            // 
            // rbtnTannin
            // 
            this.rbtnTannin.AutoSize = true;
            this.rbtnTannin.Font = new System.Drawing.Font("MS UI Gothic", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.rbtnTannin.Location = new System.Drawing.Point(190, 20);
            this.rbtnTannin.Name = "rbtnTannin";
            this.rbtnTannin.Size = new System.Drawing.Size(90, 20);
            this.rbtnTannin.TabIndex = 76;
            this.rbtnTannin.TabStop = true;
            this.rbtnTannin.Text = "学級担任";
            this.rbtnTannin.UseVisualStyleBackColor = true;
            this.rbtnTannin.CheckedChanged += new System.EventHandler(this.rbtnTannin_CheckedChanged);
            // 
            // chkKyoka_9
            // 
            this.chkKyoka_9.AutoSize = true;
            this.chkKyoka_9.Font = new System.Drawing.Font("MS UI Gothic", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.chkKyoka_9.Location = new System.Drawing.Point(416, 82);
            this.chkKyoka_9.Name = "chkKyoka_9";
            this.chkKyoka_9.Size = new System.Drawing.Size(99, 20);
            this.chkKyoka_9.TabIndex = 75;
            this.chkKyoka_9.Text = "体育/保健";
            this.chkKyoka_9.UseVisualStyleBackColor = true;
            // 
            // chkKyoka_8
            // 
            this.chkKyoka_8.AutoSize = true;
            this.chkKyoka_8.Font = new System.Drawing.Font("MS UI Gothic", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.chkKyoka_8.Location = new System.Drawing.Point(350, 82);
            this.chkKyoka_8.Name = "chkKyoka_8";
            this.chkKyoka_8.Size = new System.Drawing.Size(75, 20);
            this.chkKyoka_8.TabIndex = 74;
            this.chkKyoka_8.Text = "家庭";
            this.chkKyoka_8.UseVisualStyleBackColor = true;
            // 
            // chkKyoka_4
            // 
            this.chkKyoka_4.AutoSize = true;
            this.chkKyoka_4.Font = new System.Drawing.Font("MS UI Gothic", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.chkKyoka_4.Location = new System.Drawing.Point(384, 51);
            this.chkKyoka_4.Name = "chkKyoka_4";
            this.chkKyoka_4.Size = new System.Drawing.Size(59, 20);
            this.chkKyoka_4.TabIndex = 73;
            this.chkKyoka_4.Text = "理科";
            this.chkKyoka_4.UseVisualStyleBackColor = true;
            // 
            // chkKyoka_3
            // 
            this.chkKyoka_3.AutoSize = true;
            this.chkKyoka_3.Font = new System.Drawing.Font("MS UI Gothic", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.chkKyoka_3.Location = new System.Drawing.Point(319, 51);
            this.chkKyoka_3.Name = "chkKyoka_3";
            this.chkKyoka_3.Size = new System.Drawing.Size(59, 20);
            this.chkKyoka_3.TabIndex = 72;
            this.chkKyoka_3.Text = "算数";
            this.chkKyoka_3.UseVisualStyleBackColor = true;
            // 
            // chkKyoka_2
            // 
            this.chkKyoka_2.AutoSize = true;
            this.chkKyoka_2.Font = new System.Drawing.Font("MS UI Gothic", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.chkKyoka_2.Location = new System.Drawing.Point(254, 51);
            this.chkKyoka_2.Name = "chkKyoka_2";
            this.chkKyoka_2.Size = new System.Drawing.Size(59, 20);
            this.chkKyoka_2.TabIndex = 71;
            this.chkKyoka_2.Text = "社会";
            this.chkKyoka_2.UseVisualStyleBackColor = true;
            // 
            // chkKyoka_1
            // 
            this.chkKyoka_1.AutoSize = true;
            this.chkKyoka_1.Font = new System.Drawing.Font("MS UI Gothic", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.chkKyoka_1.Location = new System.Drawing.Point(189, 51);
            this.chkKyoka_1.Name = "chkKyoka_1";
            this.chkKyoka_1.Size = new System.Drawing.Size(59, 20);
            this.chkKyoka_1.TabIndex = 70;
            this.chkKyoka_1.Text = "国語";
            this.chkKyoka_1.UseVisualStyleBackColor = true;
            // 
            // lblKyoka
            // 
            appearance22.BackColor = System.Drawing.Color.LightCyan;
            appearance22.BorderColor = System.Drawing.Color.Black;
            appearance22.TextHAlignAsString = "Right";
            appearance22.TextVAlignAsString = "Middle";
            this.lblKyoka.Appearance = appearance22;
            this.lblKyoka.BorderStyleInner = Infragistics.Win.UIElementBorderStyle.None;
            this.lblKyoka.BorderStyleOuter = Infragistics.Win.UIElementBorderStyle.Solid;
            this.lblKyoka.Font = new System.Drawing.Font("MS UI Gothic", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.lblKyoka.Location = new System.Drawing.Point(60, 20);
            this.lblKyoka.Name = "lblKyoka";
            this.lblKyoka.Size = new System.Drawing.Size(120, 82);
            this.lblKyoka.TabIndex = 69;
            this.lblKyoka.Text = "教科の選択";
            // 
            // ugbClass
            // 
            this.ugbClass.Controls.Add(this.ultraLabel1);
            this.ugbClass.Controls.Add(this.cmbClassId);
            this.ugbClass.Controls.Add(this.utxtClassName);
            this.ugbClass.Controls.Add(this.lblClassName);
            this.ugbClass.Controls.Add(this.lblClass);
            this.ugbClass.Dock = System.Windows.Forms.DockStyle.Top;
            this.ugbClass.Location = new System.Drawing.Point(0, 60);
            this.ugbClass.Name = "ugbClass";
            this.ugbClass.Size = new System.Drawing.Size(708, 100);
            this.ugbClass.TabIndex = 69;
            this.ugbClass.Text = "②クラス選択・クラス名の入力";
            // 
            // ultraLabel1
            // 
            appearance33.BackColor = System.Drawing.Color.Transparent;
            appearance33.BorderColor = System.Drawing.Color.Black;
            appearance33.ForeColor = System.Drawing.Color.Red;
            appearance33.TextHAlignAsString = "Left";
            appearance33.TextVAlignAsString = "Middle";
            this.ultraLabel1.Appearance = appearance33;
            this.ultraLabel1.AutoSize = true;
            this.ultraLabel1.BorderStyleInner = Infragistics.Win.UIElementBorderStyle.None;
            this.ultraLabel1.BorderStyleOuter = Infragistics.Win.UIElementBorderStyle.None;
            this.ultraLabel1.Font = new System.Drawing.Font("MS UI Gothic", 9.75F);
            this.ultraLabel1.Location = new System.Drawing.Point(12, 29);
            this.ultraLabel1.Name = "ultraLabel1";
            this.ultraLabel1.Size = new System.Drawing.Size(45, 15);
            this.ultraLabel1.TabIndex = 80;
            this.ultraLabel1.Text = "【必須】";
            // 
            // cmbClassId
            // 
            this.cmbClassId.Font = new System.Drawing.Font("MS UI Gothic", 14.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.cmbClassId.FormattingEnabled = true;
            this.cmbClassId.Location = new System.Drawing.Point(189, 24);
            this.cmbClassId.Name = "cmbClassId";
            this.cmbClassId.Size = new System.Drawing.Size(86, 27);
            this.cmbClassId.TabIndex = 68;
            this.cmbClassId.SelectedIndexChanged += new System.EventHandler(this.cmbClassId_SelectedIndexChanged);
            // 
            // utxtClassName
            // 
            this.utxtClassName.BorderStyle = Infragistics.Win.UIElementBorderStyle.WindowsVista;
            this.utxtClassName.DisplayStyle = Infragistics.Win.EmbeddableElementDisplayStyle.WindowsVista;
            this.utxtClassName.Font = new System.Drawing.Font("MS UI Gothic", 14.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.utxtClassName.Location = new System.Drawing.Point(186, 61);
            this.utxtClassName.MaxLength = 10;
            this.utxtClassName.Name = "utxtClassName";
            this.utxtClassName.Size = new System.Drawing.Size(141, 27);
            this.utxtClassName.TabIndex = 64;
            // 
            // lblClassName
            // 
            appearance24.BackColor = System.Drawing.Color.LightCyan;
            appearance24.BorderColor = System.Drawing.Color.Black;
            appearance24.TextHAlignAsString = "Right";
            appearance24.TextVAlignAsString = "Middle";
            this.lblClassName.Appearance = appearance24;
            this.lblClassName.BorderStyleInner = Infragistics.Win.UIElementBorderStyle.None;
            this.lblClassName.BorderStyleOuter = Infragistics.Win.UIElementBorderStyle.Solid;
            this.lblClassName.Font = new System.Drawing.Font("MS UI Gothic", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.lblClassName.Location = new System.Drawing.Point(60, 59);
            this.lblClassName.Name = "lblClassName";
            this.lblClassName.Size = new System.Drawing.Size(120, 29);
            this.lblClassName.TabIndex = 63;
            this.lblClassName.Text = "クラス名の変更";
            // 
            // lblClass
            // 
            appearance25.BackColor = System.Drawing.Color.LightCyan;
            appearance25.BorderColor = System.Drawing.Color.Black;
            appearance25.TextHAlignAsString = "Right";
            appearance25.TextVAlignAsString = "Middle";
            this.lblClass.Appearance = appearance25;
            this.lblClass.BorderStyleInner = Infragistics.Win.UIElementBorderStyle.None;
            this.lblClass.BorderStyleOuter = Infragistics.Win.UIElementBorderStyle.Solid;
            this.lblClass.Font = new System.Drawing.Font("MS UI Gothic", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.lblClass.Location = new System.Drawing.Point(60, 24);
            this.lblClass.Name = "lblClass";
            this.lblClass.Size = new System.Drawing.Size(120, 29);
            this.lblClass.TabIndex = 61;
            this.lblClass.Text = "クラスの選択";
            // 
            // ugbGakunen
            // 
            this.ugbGakunen.Controls.Add(this.ulblReq1);
            this.ugbGakunen.Controls.Add(this.lblGakunen);
            this.ugbGakunen.Controls.Add(this.uoptGakunen);
            this.ugbGakunen.Dock = System.Windows.Forms.DockStyle.Top;
            this.ugbGakunen.Location = new System.Drawing.Point(0, 0);
            this.ugbGakunen.Name = "ugbGakunen";
            this.ugbGakunen.Size = new System.Drawing.Size(708, 60);
            this.ugbGakunen.TabIndex = 68;
            this.ugbGakunen.Text = "①学年の選択";
            // 
            // ulblReq1
            // 
            appearance27.BackColor = System.Drawing.Color.Transparent;
            appearance27.BorderColor = System.Drawing.Color.Black;
            appearance27.ForeColor = System.Drawing.Color.Red;
            appearance27.TextHAlignAsString = "Left";
            appearance27.TextVAlignAsString = "Middle";
            this.ulblReq1.Appearance = appearance27;
            this.ulblReq1.AutoSize = true;
            this.ulblReq1.BorderStyleInner = Infragistics.Win.UIElementBorderStyle.None;
            this.ulblReq1.BorderStyleOuter = Infragistics.Win.UIElementBorderStyle.None;
            this.ulblReq1.Font = new System.Drawing.Font("MS UI Gothic", 9.75F);
            this.ulblReq1.Location = new System.Drawing.Point(12, 25);
            this.ulblReq1.Name = "ulblReq1";
            this.ulblReq1.Size = new System.Drawing.Size(45, 15);
            this.ulblReq1.TabIndex = 79;
            this.ulblReq1.Text = "【必須】";
            // 
            // lblGakunen
            // 
            appearance29.BackColor = System.Drawing.Color.LightCyan;
            appearance29.BorderColor = System.Drawing.Color.Black;
            appearance29.TextHAlignAsString = "Right";
            appearance29.TextVAlignAsString = "Middle";
            this.lblGakunen.Appearance = appearance29;
            this.lblGakunen.BorderStyleInner = Infragistics.Win.UIElementBorderStyle.None;
            this.lblGakunen.BorderStyleOuter = Infragistics.Win.UIElementBorderStyle.Solid;
            this.lblGakunen.Font = new System.Drawing.Font("MS UI Gothic", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.lblGakunen.Location = new System.Drawing.Point(60, 20);
            this.lblGakunen.Name = "lblGakunen";
            this.lblGakunen.Size = new System.Drawing.Size(120, 29);
            this.lblGakunen.TabIndex = 62;
            this.lblGakunen.Text = "学年の選択";
            // 
            // uoptGakunen
            // 
            this.uoptGakunen.BorderStyle = Infragistics.Win.UIElementBorderStyle.None;
            appearance30.FontData.SizeInPoints = 14F;
            this.uoptGakunen.ItemAppearance = appearance30;
            valueListItem1.CheckState = System.Windows.Forms.CheckState.Checked;
            valueListItem1.DataValue = 1;
            valueListItem1.DisplayText = "１年生";
            valueListItem2.DataValue = 2;
            valueListItem2.DisplayText = "２年生";
            valueListItem3.DataValue = 3;
            valueListItem3.DisplayText = "３年生";
            valueListItem4.DataValue = 4;
            valueListItem4.DisplayText = "４年生";
            valueListItem5.DataValue = 5;
            valueListItem5.DisplayText = "５年生";
            valueListItem6.DataValue = 6;
            valueListItem6.DisplayText = "６年生";
            this.uoptGakunen.Items.AddRange(new Infragistics.Win.ValueListItem[] {
            valueListItem1,
            valueListItem2,
            valueListItem3,
            valueListItem4,
            valueListItem5,
            valueListItem6});
            this.uoptGakunen.ItemSpacingHorizontal = 10;
            this.uoptGakunen.ItemSpacingVertical = 5;
            this.uoptGakunen.Location = new System.Drawing.Point(190, 19);
            this.uoptGakunen.Name = "uoptGakunen";
            this.uoptGakunen.Size = new System.Drawing.Size(507, 30);
            this.uoptGakunen.TabIndex = 1;
            this.uoptGakunen.UseFlatMode = Infragistics.Win.DefaultableBoolean.True;
            this.uoptGakunen.ValueChanged += new System.EventHandler(this.uoptGakunen_ValueChanged);
            // 
            // chkKyoka_10
            // 
            this.chkKyoka_10.AutoSize = true;
            this.chkKyoka_10.Font = new System.Drawing.Font("MS UI Gothic", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.chkKyoka_10.Location = new System.Drawing.Point(520, 82);
            this.chkKyoka_10.Name = "chkKyoka_10";
            this.chkKyoka_10.Size = new System.Drawing.Size(75, 20);
            this.chkKyoka_10.TabIndex = 83;
            this.chkKyoka_10.Text = "外国語";
            this.chkKyoka_10.UseVisualStyleBackColor = true;
            // 
            // chkKyoka_7
            // 
            this.chkKyoka_7.AutoSize = true;
            this.chkKyoka_7.Font = new System.Drawing.Font("MS UI Gothic", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.chkKyoka_7.Location = new System.Drawing.Point(254, 82);
            this.chkKyoka_7.Name = "chkKyoka_7";
            this.chkKyoka_7.Size = new System.Drawing.Size(99, 20);
            this.chkKyoka_7.TabIndex = 84;
            this.chkKyoka_7.Text = "図画工作";
            this.chkKyoka_7.UseVisualStyleBackColor = true;
            // 
            // SetteiClassWiz
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Cursor = System.Windows.Forms.Cursors.Default;
            this.Name = "SetteiClassWiz";
            this.pnlSubBody.ResumeLayout(false);
            this.pnlSubHeader.ResumeLayout(false);
            this.upnlBodyMain.ClientArea.ResumeLayout(false);
            this.upnlBodyMain.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.ugbKyoka)).EndInit();
            this.ugbKyoka.ResumeLayout(false);
            this.ugbKyoka.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.ugbClass)).EndInit();
            this.ugbClass.ResumeLayout(false);
            this.ugbClass.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.utxtClassName)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ugbGakunen)).EndInit();
            this.ugbGakunen.ResumeLayout(false);
            this.ugbGakunen.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.uoptGakunen)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion

    }
}
