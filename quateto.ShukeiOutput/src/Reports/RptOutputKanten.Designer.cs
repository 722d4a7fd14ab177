namespace quateto.ShukeiOutput.Reports
{
    partial class RptOutputKanten
    {
        private GrapeCity.ActiveReports.SectionReportModel.PageHeader pageHeader;
        private GrapeCity.ActiveReports.SectionReportModel.Detail detail;
        private GrapeCity.ActiveReports.SectionReportModel.PageFooter pageFooter;
        private GrapeCity.ActiveReports.SectionReportModel.ReportHeader reportHeader;
        private GrapeCity.ActiveReports.SectionReportModel.TextBox KYOKA_NAME;
        private GrapeCity.ActiveReports.SectionReportModel.TextBox textTitleName;
        private GrapeCity.ActiveReports.SectionReportModel.ReportFooter reportFooter;
        private GrapeCity.ActiveReports.SectionReportModel.TextBox BASE_BOX;

        protected override void Dispose(bool disposing)
        {
            base.Dispose(disposing);
        }

        #region ActiveReport Designer generated code

        private void InitializeComponent()
        {
            System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(RptOutputKanten));
            this.pageHeader = new GrapeCity.ActiveReports.SectionReportModel.PageHeader();
            this.BASE_BOX = new GrapeCity.ActiveReports.SectionReportModel.TextBox();
            this.detail = new GrapeCity.ActiveReports.SectionReportModel.Detail();
            this.pageFooter = new GrapeCity.ActiveReports.SectionReportModel.PageFooter();
            this.reportHeader = new GrapeCity.ActiveReports.SectionReportModel.ReportHeader();
            this.KYOKA_NAME = new GrapeCity.ActiveReports.SectionReportModel.TextBox();
            this.textTitleName = new GrapeCity.ActiveReports.SectionReportModel.TextBox();
            this.reportFooter = new GrapeCity.ActiveReports.SectionReportModel.ReportFooter();
            ((System.ComponentModel.ISupportInitialize)(this.BASE_BOX)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.KYOKA_NAME)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.textTitleName)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this)).BeginInit();
            // 
            // pageHeader
            // 
            this.pageHeader.Controls.AddRange(new GrapeCity.ActiveReports.SectionReportModel.ARControl[] {
            this.BASE_BOX});
            this.pageHeader.Height = 0.28125F;
            this.pageHeader.Name = "pageHeader";
            this.pageHeader.Format += new System.EventHandler(this.pageHeader_Format);
            // 
            // BASE_BOX
            // 
            this.BASE_BOX.Border.BottomStyle = GrapeCity.ActiveReports.BorderLineStyle.Solid;
            this.BASE_BOX.Border.LeftStyle = GrapeCity.ActiveReports.BorderLineStyle.Solid;
            this.BASE_BOX.Border.RightStyle = GrapeCity.ActiveReports.BorderLineStyle.Solid;
            this.BASE_BOX.Border.TopStyle = GrapeCity.ActiveReports.BorderLineStyle.Solid;
            this.BASE_BOX.CanGrow = false;
            this.BASE_BOX.Height = 0.3251969F;
            this.BASE_BOX.Left = 0F;
            this.BASE_BOX.MultiLine = false;
            this.BASE_BOX.Name = "BASE_BOX";
            this.BASE_BOX.Style = "font-family: ＭＳ 明朝; font-size: 9.75pt; text-align: center; vertical-align: middle; white-space: inherit; ddo-font-vertical: none";
            this.BASE_BOX.Text = null;
            this.BASE_BOX.Top = 0F;
            this.BASE_BOX.Visible = false;
            this.BASE_BOX.Width = 0.7460632F;
            // 
            // detail
            // 
            this.detail.ColumnSpacing = 0F;
            this.detail.Height = 0.2007874F;
            this.detail.Name = "detail";
            this.detail.Format += new System.EventHandler(this.detail_Format);
            // 
            // pageFooter
            // 
            this.pageFooter.CanGrow = false;
            this.pageFooter.Height = 0F;
            this.pageFooter.Name = "pageFooter";
            this.pageFooter.Visible = false;
            // 
            // reportHeader
            // 
            this.reportHeader.Controls.AddRange(new GrapeCity.ActiveReports.SectionReportModel.ARControl[] {
            this.KYOKA_NAME,
            this.textTitleName});
            this.reportHeader.Height = 0.4F;
            this.reportHeader.Name = "reportHeader";
            this.reportHeader.Format += new System.EventHandler(this.reportHeader_Format);
            // 
            // KYOKA_NAME
            // 
            this.KYOKA_NAME.Border.BottomStyle = GrapeCity.ActiveReports.BorderLineStyle.Solid;
            this.KYOKA_NAME.Border.LeftStyle = GrapeCity.ActiveReports.BorderLineStyle.Solid;
            this.KYOKA_NAME.Border.RightStyle = GrapeCity.ActiveReports.BorderLineStyle.Solid;
            this.KYOKA_NAME.Border.TopStyle = GrapeCity.ActiveReports.BorderLineStyle.Solid;
            this.KYOKA_NAME.CanGrow = false;
            this.KYOKA_NAME.Height = 0.3F;
            this.KYOKA_NAME.Left = 0F;
            this.KYOKA_NAME.MultiLine = false;
            this.KYOKA_NAME.Name = "KYOKA_NAME";
            this.KYOKA_NAME.Style = "background-color: Green; color: White; font-family: ＭＳ 明朝; font-size: 9.75pt; text-align: center; vertical-align: middle; white-space: nowrap";
            this.KYOKA_NAME.Text = "国語";
            this.KYOKA_NAME.Top = 0F;
            this.KYOKA_NAME.Width = 1.45F;
            // 
            // textTitleName
            // 
            this.textTitleName.CanGrow = false;
            this.textTitleName.Height = 0.3F;
            this.textTitleName.Left = 1.6875F;
            this.textTitleName.MultiLine = false;
            this.textTitleName.Name = "textTitleName";
            this.textTitleName.Style = "background-color: White; font-family: ＭＳ 明朝; font-size: 9.75pt; vertical-align: middle; white-space: nowrap";
            this.textTitleName.Text = "観点別得点集計表";
            this.textTitleName.Top = 0F;
            this.textTitleName.Width = 2.259745F;
            // 
            // reportFooter
            // 
            this.reportFooter.Height = 0.2007874F;
            this.reportFooter.Name = "reportFooter";
            this.reportFooter.Format += new System.EventHandler(this.reportFooter_Format);
            // 
            // RptOutputKanten
            // 
            this.MasterReport = false;
            this.PageSettings.DefaultPaperSize = false;
            this.PageSettings.Margins.Bottom = 0.3937008F;
            this.PageSettings.Margins.Left = 0.25F;
            this.PageSettings.Margins.Right = 0.25F;
            this.PageSettings.Margins.Top = 0.3937008F;
            this.PageSettings.Orientation = GrapeCity.ActiveReports.Document.Section.PageOrientation.Landscape;
            this.PageSettings.PaperHeight = 16.53543F;
            this.PageSettings.PaperKind = System.Drawing.Printing.PaperKind.A3;
            this.PageSettings.PaperWidth = 11.69291F;
            this.PrintWidth = 15F;
            this.Sections.Add(this.reportHeader);
            this.Sections.Add(this.pageHeader);
            this.Sections.Add(this.detail);
            this.Sections.Add(this.pageFooter);
            this.Sections.Add(this.reportFooter);
            this.StyleSheet.Add(new DDCssLib.StyleSheetRule("font-style: normal; text-decoration: none; font-weight: normal; font-size: 10pt; color: Black; font-family: MS UI Gothic; ddo-char-set: 128", "Normal"));
            this.StyleSheet.Add(new DDCssLib.StyleSheetRule("font-size: 16pt; font-weight: bold", "Heading1", "Normal"));
            this.StyleSheet.Add(new DDCssLib.StyleSheetRule("font-size: 14pt; font-weight: bold", "Heading2", "Normal"));
            this.StyleSheet.Add(new DDCssLib.StyleSheetRule("font-size: 13pt; font-weight: bold", "Heading3", "Normal"));
            this.ReportStart += new System.EventHandler(this.RptOutputKanten_ReportStart);
            ((System.ComponentModel.ISupportInitialize)(this.BASE_BOX)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.KYOKA_NAME)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.textTitleName)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this)).EndInit();

        }

        #endregion
    }
}
