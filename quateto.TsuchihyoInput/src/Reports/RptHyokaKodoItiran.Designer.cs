namespace quateto.TsuchihyoInput.Reports
{
    /// <summary>
    /// RptHyokaKodoItiran のデザイナ部分です。
    /// </summary>
    partial class RptHyokaKodoItiran
    {
        private GrapeCity.ActiveReports.SectionReportModel.PageHeader pageHeader;
        private GrapeCity.ActiveReports.SectionReportModel.Detail detail;
        private GrapeCity.ActiveReports.SectionReportModel.PageFooter pageFooter;
        private GrapeCity.ActiveReports.SectionReportModel.GroupHeader groupHeader;
        private GrapeCity.ActiveReports.SectionReportModel.GroupFooter groupFooter;
        private GrapeCity.ActiveReports.SectionReportModel.TextBox TITLE;
        private GrapeCity.ActiveReports.SectionReportModel.TextBox SYUSSEKI_BANGO;
        private GrapeCity.ActiveReports.SectionReportModel.TextBox JIDO_NAME;
        private GrapeCity.ActiveReports.SectionReportModel.TextBox HEAD_SYUSSEKI_BANGO;
        private GrapeCity.ActiveReports.SectionReportModel.TextBox TextBox2;
        private GrapeCity.ActiveReports.SectionReportModel.TextBox HEAD_JIDO_NAME;
        private GrapeCity.ActiveReports.SectionReportModel.TextBox TANGEN_COUNT;
        private GrapeCity.ActiveReports.SectionReportModel.TextBox KANTEN_NAME;
        private GrapeCity.ActiveReports.SectionReportModel.TextBox HYOKA;
        private GrapeCity.ActiveReports.SectionReportModel.TextBox HIDDEN_JIDO_NAME;
        private GrapeCity.ActiveReports.SectionReportModel.ReportHeader reportHeader;
        private GrapeCity.ActiveReports.SectionReportModel.ReportFooter reportFooter;
        private GrapeCity.ActiveReports.SectionReportModel.TextBox R_HEAD_BOX_TEACHER_NAME;
        private GrapeCity.ActiveReports.SectionReportModel.TextBox R_HEAD_LABEL_TEACHER_NAME;
        private GrapeCity.ActiveReports.SectionReportModel.TextBox R_HEAD_LABEL_TITLE;
        private GrapeCity.ActiveReports.SectionReportModel.TextBox R_HEAD_BOX_JIDO_NAME;
        private GrapeCity.ActiveReports.SectionReportModel.TextBox R_HEAD_STAMP_1;
        private GrapeCity.ActiveReports.SectionReportModel.TextBox R_HEAD_STAMP_2;
        private GrapeCity.ActiveReports.SectionReportModel.TextBox R_HEAD_STAMP_3;
        private GrapeCity.ActiveReports.SectionReportModel.TextBox R_HEAD_STAMP_4;

        #region ActiveReport デザイナで生成されたコード
        /// <summary>
        /// デザイナ サポートに必要なメソッドです。
        /// </summary>
        private void InitializeComponent()
        {
            this.pageHeader = new GrapeCity.ActiveReports.SectionReportModel.PageHeader();
            this.detail = new GrapeCity.ActiveReports.SectionReportModel.Detail();
            this.SYUSSEKI_BANGO = new GrapeCity.ActiveReports.SectionReportModel.TextBox();
            this.JIDO_NAME = new GrapeCity.ActiveReports.SectionReportModel.TextBox();
            this.HYOKA = new GrapeCity.ActiveReports.SectionReportModel.TextBox();
            this.pageFooter = new GrapeCity.ActiveReports.SectionReportModel.PageFooter();
            this.groupHeader = new GrapeCity.ActiveReports.SectionReportModel.GroupHeader();
            this.TITLE = new GrapeCity.ActiveReports.SectionReportModel.TextBox();
            this.HIDDEN_JIDO_NAME = new GrapeCity.ActiveReports.SectionReportModel.TextBox();
            this.HEAD_SYUSSEKI_BANGO = new GrapeCity.ActiveReports.SectionReportModel.TextBox();
            this.TextBox2 = new GrapeCity.ActiveReports.SectionReportModel.TextBox();
            this.HEAD_JIDO_NAME = new GrapeCity.ActiveReports.SectionReportModel.TextBox();
            this.TANGEN_COUNT = new GrapeCity.ActiveReports.SectionReportModel.TextBox();
            this.KANTEN_NAME = new GrapeCity.ActiveReports.SectionReportModel.TextBox();
            this.groupFooter = new GrapeCity.ActiveReports.SectionReportModel.GroupFooter();
            this.reportHeader = new GrapeCity.ActiveReports.SectionReportModel.ReportHeader();
            this.reportFooter = new GrapeCity.ActiveReports.SectionReportModel.ReportFooter();
            this.R_HEAD_BOX_TEACHER_NAME = new GrapeCity.ActiveReports.SectionReportModel.TextBox();
            this.R_HEAD_LABEL_TEACHER_NAME = new GrapeCity.ActiveReports.SectionReportModel.TextBox();
            this.R_HEAD_LABEL_TITLE = new GrapeCity.ActiveReports.SectionReportModel.TextBox();
            this.R_HEAD_BOX_JIDO_NAME = new GrapeCity.ActiveReports.SectionReportModel.TextBox();
            this.R_HEAD_STAMP_1 = new GrapeCity.ActiveReports.SectionReportModel.TextBox();
            this.R_HEAD_STAMP_2 = new GrapeCity.ActiveReports.SectionReportModel.TextBox();
            this.R_HEAD_STAMP_3 = new GrapeCity.ActiveReports.SectionReportModel.TextBox();
            this.R_HEAD_STAMP_4 = new GrapeCity.ActiveReports.SectionReportModel.TextBox();
            ((System.ComponentModel.ISupportInitialize)(this.SYUSSEKI_BANGO)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.JIDO_NAME)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.HYOKA)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.TITLE)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.HIDDEN_JIDO_NAME)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.HEAD_SYUSSEKI_BANGO)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.TextBox2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.HEAD_JIDO_NAME)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.TANGEN_COUNT)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.KANTEN_NAME)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.R_HEAD_BOX_TEACHER_NAME)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.R_HEAD_LABEL_TEACHER_NAME)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.R_HEAD_LABEL_TITLE)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.R_HEAD_BOX_JIDO_NAME)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.R_HEAD_STAMP_1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.R_HEAD_STAMP_2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.R_HEAD_STAMP_3)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.R_HEAD_STAMP_4)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this)).BeginInit();
            // 
            // pageHeader
            // 
            this.pageHeader.Height = 0F;
            this.pageHeader.Name = "pageHeader";
            // 
            // detail
            // 
            this.detail.Controls.AddRange(new GrapeCity.ActiveReports.SectionReportModel.ARControl[] {
            this.SYUSSEKI_BANGO,
            this.JIDO_NAME,
            this.HYOKA});
            this.detail.Height = 0.1811024F;
            this.detail.Name = "detail";
            this.detail.Format += new System.EventHandler(this.detail_Format);
            // 
            // SYUSSEKI_BANGO
            // 
            this.SYUSSEKI_BANGO.Border.BottomStyle = GrapeCity.ActiveReports.BorderLineStyle.Solid;
            this.SYUSSEKI_BANGO.Border.LeftStyle = GrapeCity.ActiveReports.BorderLineStyle.Solid;
            this.SYUSSEKI_BANGO.Border.RightStyle = GrapeCity.ActiveReports.BorderLineStyle.Solid;
            this.SYUSSEKI_BANGO.Border.TopStyle = GrapeCity.ActiveReports.BorderLineStyle.Solid;
            this.SYUSSEKI_BANGO.DataField = "SYUSSEKI_BANGO";
            this.SYUSSEKI_BANGO.Height = 0.1811024F;
            this.SYUSSEKI_BANGO.Left = 0F;
            this.SYUSSEKI_BANGO.Name = "SYUSSEKI_BANGO";
            this.SYUSSEKI_BANGO.Style = "font-family: ＭＳ 明朝; font-size: 9pt; font-weight: normal; text-align: center; vertical-align: middle; ddo-char-set: 128";
            this.SYUSSEKI_BANGO.Text = "1";
            this.SYUSSEKI_BANGO.Top = 0F;
            this.SYUSSEKI_BANGO.Width = 0.3149606F;
            // 
            // JIDO_NAME
            // 
            this.JIDO_NAME.Border.BottomStyle = GrapeCity.ActiveReports.BorderLineStyle.Solid;
            this.JIDO_NAME.Border.LeftStyle = GrapeCity.ActiveReports.BorderLineStyle.Solid;
            this.JIDO_NAME.Border.RightStyle = GrapeCity.ActiveReports.BorderLineStyle.Solid;
            this.JIDO_NAME.Border.TopStyle = GrapeCity.ActiveReports.BorderLineStyle.Solid;
            this.JIDO_NAME.CanGrow = false;
            this.JIDO_NAME.DataField = "JIDO_NAME";
            this.JIDO_NAME.Height = 0.1811024F;
            this.JIDO_NAME.Left = 0.3149607F;
            this.JIDO_NAME.Name = "JIDO_NAME";
            this.JIDO_NAME.Padding = new GrapeCity.ActiveReports.PaddingEx(10, 0, 0, 0);
            this.JIDO_NAME.Style = "font-family: ＭＳ 明朝; font-size: 9pt; font-weight: normal; text-align: left; vertical-align: middle; ddo-char-set: 128";
            this.JIDO_NAME.Text = "山田　花子";
            this.JIDO_NAME.Top = 0F;
            this.JIDO_NAME.Width = 1.496063F;
            // 
            // HYOKA
            // 
            this.HYOKA.Border.BottomStyle = GrapeCity.ActiveReports.BorderLineStyle.Solid;
            this.HYOKA.Border.LeftStyle = GrapeCity.ActiveReports.BorderLineStyle.Solid;
            this.HYOKA.Border.RightStyle = GrapeCity.ActiveReports.BorderLineStyle.Solid;
            this.HYOKA.Border.TopStyle = GrapeCity.ActiveReports.BorderLineStyle.Solid;
            this.HYOKA.CanGrow = false;
            this.HYOKA.DataField = "TOKUTEN";
            this.HYOKA.Height = 0.1811024F;
            this.HYOKA.Left = 1.811024F;
            this.HYOKA.Name = "HYOKA";
            this.HYOKA.Style = "font-family: ＭＳ 明朝; font-size: 9pt; font-weight: normal; text-align: center; vertical-align: middle; ddo-char-set: 128";
            this.HYOKA.Text = "A";
            this.HYOKA.Top = 0F;
            this.HYOKA.Visible = false;
            this.HYOKA.Width = 0.3149606F;
            // 
            // pageFooter
            // 
            this.pageFooter.Height = 0F;
            this.pageFooter.Name = "pageFooter";
            // 
            // groupHeader
            // 
            this.groupHeader.Controls.AddRange(new GrapeCity.ActiveReports.SectionReportModel.ARControl[] {
            this.TITLE,
            this.HIDDEN_JIDO_NAME,
            this.HEAD_SYUSSEKI_BANGO,
            this.TextBox2,
            this.HEAD_JIDO_NAME,
            this.TANGEN_COUNT,
            this.KANTEN_NAME,
            this.R_HEAD_BOX_TEACHER_NAME,
            this.R_HEAD_LABEL_TEACHER_NAME,
            this.R_HEAD_LABEL_TITLE,
            this.R_HEAD_BOX_JIDO_NAME,
            this.R_HEAD_STAMP_1,
            this.R_HEAD_STAMP_2,
            this.R_HEAD_STAMP_3,
            this.R_HEAD_STAMP_4});
            this.groupHeader.Height = 2.440946F;
            this.groupHeader.Name = "groupHeader";
            this.groupHeader.RepeatStyle = GrapeCity.ActiveReports.SectionReportModel.RepeatStyle.OnPageIncludeNoDetail;
            // 
            // TITLE
            // 
            this.TITLE.Border.BottomStyle = GrapeCity.ActiveReports.BorderLineStyle.Solid;
            this.TITLE.Border.LeftStyle = GrapeCity.ActiveReports.BorderLineStyle.Solid;
            this.TITLE.Border.RightStyle = GrapeCity.ActiveReports.BorderLineStyle.Solid;
            this.TITLE.Border.TopStyle = GrapeCity.ActiveReports.BorderLineStyle.Solid;
            this.TITLE.Height = 0.2992126F;
            this.TITLE.Left = 0F;
            this.TITLE.Name = "TITLE";
            this.TITLE.Style = "font-family: ＭＳ 明朝; font-size: 12pt; font-weight: bold; text-align: center; vertical-align: middle; ddo-char-set: 128";
            this.TITLE.Text = "行　動　の　記　録";
            this.TITLE.Top = 0F;
            this.TITLE.Visible = false;
            this.TITLE.Width = 2.047244F;
            // 
            // HIDDEN_JIDO_NAME
            // 
            this.HIDDEN_JIDO_NAME.Border.BottomStyle = GrapeCity.ActiveReports.BorderLineStyle.Solid;
            this.HIDDEN_JIDO_NAME.Border.LeftStyle = GrapeCity.ActiveReports.BorderLineStyle.Solid;
            this.HIDDEN_JIDO_NAME.Border.RightStyle = GrapeCity.ActiveReports.BorderLineStyle.Solid;
            this.HIDDEN_JIDO_NAME.Border.TopStyle = GrapeCity.ActiveReports.BorderLineStyle.Solid;
            this.HIDDEN_JIDO_NAME.CanGrow = false;
            this.HIDDEN_JIDO_NAME.DataField = "JIDO_NAME";
            this.HIDDEN_JIDO_NAME.Height = 0.2992126F;
            this.HIDDEN_JIDO_NAME.Left = 0F;
            this.HIDDEN_JIDO_NAME.Name = "HIDDEN_JIDO_NAME";
            this.HIDDEN_JIDO_NAME.Padding = new GrapeCity.ActiveReports.PaddingEx(10, 0, 0, 0);
            this.HIDDEN_JIDO_NAME.Style = "font-family: ＭＳ 明朝; font-size: 9pt; font-weight: normal; text-align: left; vertical-align: middle; ddo-char-set: 128";
            this.HIDDEN_JIDO_NAME.Text = "山田　花子";
            this.HIDDEN_JIDO_NAME.Top = 0F;
            this.HIDDEN_JIDO_NAME.Visible = false;
            this.HIDDEN_JIDO_NAME.Width = 0.9334646F;
            // 
            // HEAD_SYUSSEKI_BANGO
            // 
            this.HEAD_SYUSSEKI_BANGO.Border.BottomStyle = GrapeCity.ActiveReports.BorderLineStyle.Solid;
            this.HEAD_SYUSSEKI_BANGO.Border.LeftStyle = GrapeCity.ActiveReports.BorderLineStyle.Solid;
            this.HEAD_SYUSSEKI_BANGO.Border.RightStyle = GrapeCity.ActiveReports.BorderLineStyle.Solid;
            this.HEAD_SYUSSEKI_BANGO.Border.TopStyle = GrapeCity.ActiveReports.BorderLineStyle.Solid;
            this.HEAD_SYUSSEKI_BANGO.CanGrow = false;
            this.HEAD_SYUSSEKI_BANGO.Height = 0.2362205F;
            this.HEAD_SYUSSEKI_BANGO.Left = 0F;
            this.HEAD_SYUSSEKI_BANGO.Name = "HEAD_SYUSSEKI_BANGO";
            this.HEAD_SYUSSEKI_BANGO.Style = "background-color: #C0FFFF; font-family: ＭＳ 明朝; font-size: 9pt; font-weight: normal; text-align: center; text-justify: auto; vertical-align: middle; ddo-char-set: 128; ddo-font-vertical: none";
            this.HEAD_SYUSSEKI_BANGO.Text = "番号";
            this.HEAD_SYUSSEKI_BANGO.Top = 2.204725F;
            this.HEAD_SYUSSEKI_BANGO.Width = 0.3149606F;
            // 
            // TextBox2
            // 
            this.TextBox2.Border.BottomStyle = GrapeCity.ActiveReports.BorderLineStyle.Solid;
            this.TextBox2.Border.LeftStyle = GrapeCity.ActiveReports.BorderLineStyle.Solid;
            this.TextBox2.Border.RightStyle = GrapeCity.ActiveReports.BorderLineStyle.Solid;
            this.TextBox2.Border.TopStyle = GrapeCity.ActiveReports.BorderLineStyle.Solid;
            this.TextBox2.Height = 1.574803F;
            this.TextBox2.Left = 0F;
            this.TextBox2.Name = "TextBox2";
            this.TextBox2.Style = "background-color: #C0FFFF; font-family: ＭＳ 明朝; font-size: 9pt; font-weight: normal; text-align: center; vertical-align: middle; ddo-char-set: 128";
            this.TextBox2.Text = "教科名";
            this.TextBox2.Top = 0.6299212F;
            this.TextBox2.Width = 1.811024F;
            // 
            // HEAD_JIDO_NAME
            // 
            this.HEAD_JIDO_NAME.Border.BottomStyle = GrapeCity.ActiveReports.BorderLineStyle.Solid;
            this.HEAD_JIDO_NAME.Border.LeftStyle = GrapeCity.ActiveReports.BorderLineStyle.Solid;
            this.HEAD_JIDO_NAME.Border.RightStyle = GrapeCity.ActiveReports.BorderLineStyle.Solid;
            this.HEAD_JIDO_NAME.Border.TopStyle = GrapeCity.ActiveReports.BorderLineStyle.Solid;
            this.HEAD_JIDO_NAME.Height = 0.2362205F;
            this.HEAD_JIDO_NAME.Left = 0.3149607F;
            this.HEAD_JIDO_NAME.Name = "HEAD_JIDO_NAME";
            this.HEAD_JIDO_NAME.Style = "background-color: #C0FFFF; font-family: ＭＳ 明朝; font-size: 9pt; font-weight: normal; text-align: center; vertical-align: middle; ddo-char-set: 128";
            this.HEAD_JIDO_NAME.Text = "名前";
            this.HEAD_JIDO_NAME.Top = 2.204725F;
            this.HEAD_JIDO_NAME.Width = 1.496063F;
            // 
            // TANGEN_COUNT
            // 
            this.TANGEN_COUNT.Border.BottomStyle = GrapeCity.ActiveReports.BorderLineStyle.Solid;
            this.TANGEN_COUNT.Border.LeftStyle = GrapeCity.ActiveReports.BorderLineStyle.Solid;
            this.TANGEN_COUNT.Border.RightStyle = GrapeCity.ActiveReports.BorderLineStyle.Solid;
            this.TANGEN_COUNT.Border.TopStyle = GrapeCity.ActiveReports.BorderLineStyle.Solid;
            this.TANGEN_COUNT.CanGrow = false;
            this.TANGEN_COUNT.Height = 0.2F;
            this.TANGEN_COUNT.Left = 1.811024F;
            this.TANGEN_COUNT.MultiLine = false;
            this.TANGEN_COUNT.Name = "TANGEN_COUNT";
            this.TANGEN_COUNT.Style = "background-color: Gray; color: White; font-size: 10pt; text-align: center; vertical-align: middle; white-space: nowrap";
            this.TANGEN_COUNT.Text = "基準";
            this.TANGEN_COUNT.Top = 0.6299212F;
            this.TANGEN_COUNT.Visible = false;
            this.TANGEN_COUNT.Width = 1.259843F;
            // 
            // KANTEN_NAME
            // 
            this.KANTEN_NAME.Border.BottomStyle = GrapeCity.ActiveReports.BorderLineStyle.Solid;
            this.KANTEN_NAME.Border.LeftStyle = GrapeCity.ActiveReports.BorderLineStyle.Solid;
            this.KANTEN_NAME.Border.RightStyle = GrapeCity.ActiveReports.BorderLineStyle.Solid;
            this.KANTEN_NAME.Border.TopStyle = GrapeCity.ActiveReports.BorderLineStyle.Solid;
            this.KANTEN_NAME.CanGrow = false;
            this.KANTEN_NAME.Height = 1.811024F;
            this.KANTEN_NAME.Left = 1.811024F;
            this.KANTEN_NAME.Name = "KANTEN_NAME";
            this.KANTEN_NAME.Padding = new GrapeCity.ActiveReports.PaddingEx(4, 2, 4, 0);
            this.KANTEN_NAME.Style = "background-color: #C0FFFF; font-family: ＭＳ 明朝; font-size: 9pt; font-weight: normal; text-align: left; text-justify: auto; vertical-align: top; ddo-char-set: 128; ddo-font-vertical: true";
            this.KANTEN_NAME.Text = "基本的なー生活習慣";
            this.KANTEN_NAME.Top = 0.6299212F;
            this.KANTEN_NAME.Visible = false;
            this.KANTEN_NAME.Width = 0.3149606F;
            // 
            // groupFooter
            // 
            this.groupFooter.Height = 0F;
            this.groupFooter.Name = "groupFooter";
            // 
            // reportHeader
            // 
            this.reportHeader.Height = 0F;
            this.reportHeader.Name = "reportHeader";
            this.reportHeader.Visible = false;
            // 
            // reportFooter
            // 
            this.reportFooter.Name = "reportFooter";
            // 
            // R_HEAD_BOX_TEACHER_NAME
            // 
            this.R_HEAD_BOX_TEACHER_NAME.Border.BottomStyle = GrapeCity.ActiveReports.BorderLineStyle.Solid;
            this.R_HEAD_BOX_TEACHER_NAME.Border.LeftStyle = GrapeCity.ActiveReports.BorderLineStyle.Solid;
            this.R_HEAD_BOX_TEACHER_NAME.Border.RightStyle = GrapeCity.ActiveReports.BorderLineStyle.Solid;
            this.R_HEAD_BOX_TEACHER_NAME.Border.TopStyle = GrapeCity.ActiveReports.BorderLineStyle.Solid;
            this.R_HEAD_BOX_TEACHER_NAME.CanGrow = false;
            this.R_HEAD_BOX_TEACHER_NAME.Height = 0.2362205F;
            this.R_HEAD_BOX_TEACHER_NAME.Left = 3.346457F;
            this.R_HEAD_BOX_TEACHER_NAME.MultiLine = false;
            this.R_HEAD_BOX_TEACHER_NAME.Name = "R_HEAD_BOX_TEACHER_NAME";
            this.R_HEAD_BOX_TEACHER_NAME.Padding = new GrapeCity.ActiveReports.PaddingEx(4, 0, 0, 0);
            this.R_HEAD_BOX_TEACHER_NAME.Style = "color: Black; font-family: ＭＳ 明朝; font-size: 9.75pt; text-align: left; vertical-align: middle; white-space: nowrap";
            this.R_HEAD_BOX_TEACHER_NAME.Text = "担任氏名";
            this.R_HEAD_BOX_TEACHER_NAME.Top = 0F;
            this.R_HEAD_BOX_TEACHER_NAME.Width = 1.771654F;
            // 
            // R_HEAD_LABEL_TEACHER_NAME
            // 
            this.R_HEAD_LABEL_TEACHER_NAME.Border.BottomStyle = GrapeCity.ActiveReports.BorderLineStyle.Solid;
            this.R_HEAD_LABEL_TEACHER_NAME.Border.LeftStyle = GrapeCity.ActiveReports.BorderLineStyle.Solid;
            this.R_HEAD_LABEL_TEACHER_NAME.Border.RightStyle = GrapeCity.ActiveReports.BorderLineStyle.Solid;
            this.R_HEAD_LABEL_TEACHER_NAME.Border.TopStyle = GrapeCity.ActiveReports.BorderLineStyle.Solid;
            this.R_HEAD_LABEL_TEACHER_NAME.CanGrow = false;
            this.R_HEAD_LABEL_TEACHER_NAME.Height = 0.2362205F;
            this.R_HEAD_LABEL_TEACHER_NAME.Left = 2.362205F;
            this.R_HEAD_LABEL_TEACHER_NAME.MultiLine = false;
            this.R_HEAD_LABEL_TEACHER_NAME.Name = "R_HEAD_LABEL_TEACHER_NAME";
            this.R_HEAD_LABEL_TEACHER_NAME.Style = "color: Black; font-family: ＭＳ 明朝; font-size: 9.75pt; text-align: center; vertical-align: middle; white-space: nowrap";
            this.R_HEAD_LABEL_TEACHER_NAME.Text = "担任氏名";
            this.R_HEAD_LABEL_TEACHER_NAME.Top = 0F;
            this.R_HEAD_LABEL_TEACHER_NAME.Width = 0.9842521F;
            // 
            // R_HEAD_LABEL_TITLE
            // 
            this.R_HEAD_LABEL_TITLE.Border.BottomStyle = GrapeCity.ActiveReports.BorderLineStyle.Solid;
            this.R_HEAD_LABEL_TITLE.Border.LeftStyle = GrapeCity.ActiveReports.BorderLineStyle.Solid;
            this.R_HEAD_LABEL_TITLE.Border.RightStyle = GrapeCity.ActiveReports.BorderLineStyle.Solid;
            this.R_HEAD_LABEL_TITLE.Border.TopStyle = GrapeCity.ActiveReports.BorderLineStyle.Solid;
            this.R_HEAD_LABEL_TITLE.CanGrow = false;
            this.R_HEAD_LABEL_TITLE.Height = 0.472441F;
            this.R_HEAD_LABEL_TITLE.Left = 0F;
            this.R_HEAD_LABEL_TITLE.MultiLine = false;
            this.R_HEAD_LABEL_TITLE.Name = "R_HEAD_LABEL_TITLE";
            this.R_HEAD_LABEL_TITLE.Style = "color: Black; font-family: ＭＳ 明朝; font-size: 12pt; text-align: center; vertical-align: middle; white-space: nowrap";
            this.R_HEAD_LABEL_TITLE.Text = "学　習　の　記　録";
            this.R_HEAD_LABEL_TITLE.Top = 0F;
            this.R_HEAD_LABEL_TITLE.Width = 2.362205F;
            // 
            // R_HEAD_BOX_JIDO_NAME
            // 
            this.R_HEAD_BOX_JIDO_NAME.Border.BottomStyle = GrapeCity.ActiveReports.BorderLineStyle.Solid;
            this.R_HEAD_BOX_JIDO_NAME.Border.LeftStyle = GrapeCity.ActiveReports.BorderLineStyle.Solid;
            this.R_HEAD_BOX_JIDO_NAME.Border.RightStyle = GrapeCity.ActiveReports.BorderLineStyle.Solid;
            this.R_HEAD_BOX_JIDO_NAME.Border.TopStyle = GrapeCity.ActiveReports.BorderLineStyle.Solid;
            this.R_HEAD_BOX_JIDO_NAME.CanGrow = false;
            this.R_HEAD_BOX_JIDO_NAME.Height = 0.2362205F;
            this.R_HEAD_BOX_JIDO_NAME.Left = 2.362205F;
            this.R_HEAD_BOX_JIDO_NAME.MultiLine = false;
            this.R_HEAD_BOX_JIDO_NAME.Name = "R_HEAD_BOX_JIDO_NAME";
            this.R_HEAD_BOX_JIDO_NAME.Padding = new GrapeCity.ActiveReports.PaddingEx(4, 0, 0, 0);
            this.R_HEAD_BOX_JIDO_NAME.Style = "color: Black; font-family: ＭＳ 明朝; font-size: 9.75pt; text-align: left; vertical-align: middle; white-space: nowrap";
            this.R_HEAD_BOX_JIDO_NAME.Text = "児童名";
            this.R_HEAD_BOX_JIDO_NAME.Top = 0.2362205F;
            this.R_HEAD_BOX_JIDO_NAME.Width = 2.755906F;
            // 
            // R_HEAD_STAMP_1
            // 
            this.R_HEAD_STAMP_1.Border.BottomStyle = GrapeCity.ActiveReports.BorderLineStyle.Solid;
            this.R_HEAD_STAMP_1.Border.LeftStyle = GrapeCity.ActiveReports.BorderLineStyle.Solid;
            this.R_HEAD_STAMP_1.Border.RightStyle = GrapeCity.ActiveReports.BorderLineStyle.Solid;
            this.R_HEAD_STAMP_1.Border.TopStyle = GrapeCity.ActiveReports.BorderLineStyle.Solid;
            this.R_HEAD_STAMP_1.CanGrow = false;
            this.R_HEAD_STAMP_1.Height = 0.472441F;
            this.R_HEAD_STAMP_1.Left = 5.511811F;
            this.R_HEAD_STAMP_1.MultiLine = false;
            this.R_HEAD_STAMP_1.Name = "R_HEAD_STAMP_1";
            this.R_HEAD_STAMP_1.Style = "color: Black; font-size: 12pt; text-align: center; vertical-align: middle; white-space: nowrap";
            this.R_HEAD_STAMP_1.Text = null;
            this.R_HEAD_STAMP_1.Top = 0F;
            this.R_HEAD_STAMP_1.Width = 0.472441F;
            // 
            // R_HEAD_STAMP_2
            // 
            this.R_HEAD_STAMP_2.Border.BottomStyle = GrapeCity.ActiveReports.BorderLineStyle.Solid;
            this.R_HEAD_STAMP_2.Border.LeftStyle = GrapeCity.ActiveReports.BorderLineStyle.Solid;
            this.R_HEAD_STAMP_2.Border.RightStyle = GrapeCity.ActiveReports.BorderLineStyle.Solid;
            this.R_HEAD_STAMP_2.Border.TopStyle = GrapeCity.ActiveReports.BorderLineStyle.Solid;
            this.R_HEAD_STAMP_2.CanGrow = false;
            this.R_HEAD_STAMP_2.Height = 0.472441F;
            this.R_HEAD_STAMP_2.Left = 5.984247F;
            this.R_HEAD_STAMP_2.MultiLine = false;
            this.R_HEAD_STAMP_2.Name = "R_HEAD_STAMP_2";
            this.R_HEAD_STAMP_2.Style = "color: Black; font-size: 12pt; text-align: center; vertical-align: middle; white-space: nowrap";
            this.R_HEAD_STAMP_2.Text = null;
            this.R_HEAD_STAMP_2.Top = 0F;
            this.R_HEAD_STAMP_2.Width = 0.472441F;
            // 
            // R_HEAD_STAMP_3
            // 
            this.R_HEAD_STAMP_3.Border.BottomStyle = GrapeCity.ActiveReports.BorderLineStyle.Solid;
            this.R_HEAD_STAMP_3.Border.LeftStyle = GrapeCity.ActiveReports.BorderLineStyle.Solid;
            this.R_HEAD_STAMP_3.Border.RightStyle = GrapeCity.ActiveReports.BorderLineStyle.Solid;
            this.R_HEAD_STAMP_3.Border.TopStyle = GrapeCity.ActiveReports.BorderLineStyle.Solid;
            this.R_HEAD_STAMP_3.CanGrow = false;
            this.R_HEAD_STAMP_3.Height = 0.472441F;
            this.R_HEAD_STAMP_3.Left = 6.45669F;
            this.R_HEAD_STAMP_3.MultiLine = false;
            this.R_HEAD_STAMP_3.Name = "R_HEAD_STAMP_3";
            this.R_HEAD_STAMP_3.Style = "color: Black; font-size: 12pt; text-align: center; vertical-align: middle; white-space: nowrap";
            this.R_HEAD_STAMP_3.Text = null;
            this.R_HEAD_STAMP_3.Top = 0F;
            this.R_HEAD_STAMP_3.Width = 0.472441F;
            // 
            // R_HEAD_STAMP_4
            // 
            this.R_HEAD_STAMP_4.Border.BottomStyle = GrapeCity.ActiveReports.BorderLineStyle.Solid;
            this.R_HEAD_STAMP_4.Border.LeftStyle = GrapeCity.ActiveReports.BorderLineStyle.Solid;
            this.R_HEAD_STAMP_4.Border.RightStyle = GrapeCity.ActiveReports.BorderLineStyle.Solid;
            this.R_HEAD_STAMP_4.Border.TopStyle = GrapeCity.ActiveReports.BorderLineStyle.Solid;
            this.R_HEAD_STAMP_4.CanGrow = false;
            this.R_HEAD_STAMP_4.Height = 0.472441F;
            this.R_HEAD_STAMP_4.Left = 6.929132F;
            this.R_HEAD_STAMP_4.MultiLine = false;
            this.R_HEAD_STAMP_4.Name = "R_HEAD_STAMP_4";
            this.R_HEAD_STAMP_4.Style = "color: Black; font-size: 12pt; text-align: center; vertical-align: middle; white-space: nowrap";
            this.R_HEAD_STAMP_4.Text = null;
            this.R_HEAD_STAMP_4.Top = 0F;
            this.R_HEAD_STAMP_4.Width = 0.472441F;
            // 
            // RptHyokaKodoItiran
            // 
            this.MasterReport = false;
            this.PageSettings.DefaultPaperSize = false;
            this.PageSettings.Margins.Bottom = 0.1968504F;
            this.PageSettings.Margins.Left = 0.492126F;
            this.PageSettings.Margins.Right = 0.1968504F;
            this.PageSettings.Margins.Top = 0.1968504F;
            this.PageSettings.Orientation = GrapeCity.ActiveReports.Document.Section.PageOrientation.Landscape;
            this.PageSettings.PaperHeight = 11.69291F;
            this.PageSettings.PaperKind = System.Drawing.Printing.PaperKind.A4;
            this.PageSettings.PaperWidth = 8.267716F;
            this.PrintWidth = 11.1811F;
            this.Sections.Add(this.reportHeader);
            this.Sections.Add(this.pageHeader);
            this.Sections.Add(this.groupHeader);
            this.Sections.Add(this.detail);
            this.Sections.Add(this.groupFooter);
            this.Sections.Add(this.pageFooter);
            this.Sections.Add(this.reportFooter);
            this.StyleSheet.Add(new DDCssLib.StyleSheetRule("font-style: normal; text-decoration: none; font-weight: normal; font-size: 10pt; color: Black; font-family: MS UI Gothic; ddo-char-set: 128", "Normal"));
            this.StyleSheet.Add(new DDCssLib.StyleSheetRule("font-size: 16pt; font-weight: bold", "Heading1", "Normal"));
            this.StyleSheet.Add(new DDCssLib.StyleSheetRule("font-size: 14pt; font-weight: bold", "Heading2", "Normal"));
            this.StyleSheet.Add(new DDCssLib.StyleSheetRule("font-size: 13pt; font-weight: bold", "Heading3", "Normal"));
            ((System.ComponentModel.ISupportInitialize)(this.SYUSSEKI_BANGO)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.JIDO_NAME)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.HYOKA)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.TITLE)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.HIDDEN_JIDO_NAME)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.HEAD_SYUSSEKI_BANGO)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.TextBox2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.HEAD_JIDO_NAME)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.TANGEN_COUNT)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.KANTEN_NAME)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.R_HEAD_BOX_TEACHER_NAME)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.R_HEAD_LABEL_TEACHER_NAME)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.R_HEAD_LABEL_TITLE)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.R_HEAD_BOX_JIDO_NAME)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.R_HEAD_STAMP_1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.R_HEAD_STAMP_2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.R_HEAD_STAMP_3)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.R_HEAD_STAMP_4)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this)).EndInit();

        }
        #endregion
    }
}
