/*
 * Builds a landscape A4 class grade sheet whose column layout is generated at run time. The
 * designer layout places a fixed number, name and term header and several hidden template boxes.
 * MakeHeaderDetailObject copies those templates into a term column and then, for each subject, one
 * column per viewpoint plus a total column, with one cell per term stacked down the detail row.
 * The copies bind to data fields named from subject, viewpoint and term codes, so the data source
 * supplies fields with those names, and the method runs before the report is generated. While
 * rendering, detail_Format shades alternate rows and passes the detail controls to SetTextABC,
 * which turns numeric values into labels.
 */
namespace quateto.ShukeiOutput.Reports
{
    using System;
    using System.Resources;
    using System.Linq;
    using System.Drawing;
    using System.Collections.Generic;
    
    using quateto.Common.Logics;
    using zaltaZo.Data;
    using zaltaZo.Data.Entities;
    using zaltaZo.Data.Enums;
    using zaltaZo.Data.Constants;
    using zaltaZo.Base.Extensions;
    using zaltaZo.Common.Extensions;
    using zaltaZo.Common.Utils;

    using GrapeCity.ActiveReports;
    using GrapeCity.ActiveReports.Document.Section;
    using SectionReportModel = GrapeCity.ActiveReports.SectionReportModel;

    /// <summary>
    /// RptOutputSeiseki の概要の説明です。
    /// </summary>
    public class RptOutputSeiseki : GrapeCity.ActiveReports.SectionReport
    {
        private GrapeCity.ActiveReports.SectionReportModel.PageHeader pageHeader;
        private GrapeCity.ActiveReports.SectionReportModel.Detail detail;
        private GrapeCity.ActiveReports.SectionReportModel.PageFooter pageFooter;
        private GrapeCity.ActiveReports.SectionReportModel.GroupHeader groupHeader;
        private GrapeCity.ActiveReports.SectionReportModel.TextBox TITLE;
        private GrapeCity.ActiveReports.SectionReportModel.TextBox KYOKA_NAME;
        private GrapeCity.ActiveReports.SectionReportModel.TextBox TextBox2;
        private GrapeCity.ActiveReports.SectionReportModel.TextBox TextBox3;
        /// <summary>
        /// Hidden template for the vertical viewpoint captions in the group header; the generated
        /// captions are copied from it.
        /// </summary>
        private GrapeCity.ActiveReports.SectionReportModel.TextBox KANTEN_NAME;
        /// <summary>
        /// Hidden; only its Left is read, as the x position where the first generated subject
        /// column starts (2.003937).
        /// </summary>
        private GrapeCity.ActiveReports.SectionReportModel.TextBox TANGEN_COUNT;
        private GrapeCity.ActiveReports.SectionReportModel.GroupFooter groupFooter;
        private GrapeCity.ActiveReports.SectionReportModel.TextBox SYUSSEKI_BANGO;
        /// <summary>
        /// Hidden template for score cells; its height is the step between term cells and the unit
        /// for the detail row height.
        /// </summary>
        private GrapeCity.ActiveReports.SectionReportModel.TextBox HYOKA;
        private GrapeCity.ActiveReports.SectionReportModel.TextBox JIDO_NAME;
        private GrapeCity.ActiveReports.SectionReportModel.TextBox textBox1;
        private GrapeCity.ActiveReports.SectionReportModel.TextBox HEADER_GAKKI;
        /// <summary>
        /// Hidden template for the term label cells that MakeHeaderDetailObject copies into the
        /// detail band.
        /// </summary>
        private GrapeCity.ActiveReports.SectionReportModel.TextBox GAKKI_NAME;

        /// <summary>
        /// デザイナ サポートに必要なメソッドです。
        /// このメソッドの内容をコード エディタで変更しないでください。
        /// </summary>
        private void InitializeComponent()
        {
            ResourceManager resources = new ResourceManager(typeof(RptOutputSeiseki));
            this.pageHeader = new GrapeCity.ActiveReports.SectionReportModel.PageHeader();
            this.detail = new GrapeCity.ActiveReports.SectionReportModel.Detail();
            this.SYUSSEKI_BANGO = new GrapeCity.ActiveReports.SectionReportModel.TextBox();
            this.HYOKA = new GrapeCity.ActiveReports.SectionReportModel.TextBox();
            this.JIDO_NAME = new GrapeCity.ActiveReports.SectionReportModel.TextBox();
            this.GAKKI_NAME = new GrapeCity.ActiveReports.SectionReportModel.TextBox();
            this.pageFooter = new GrapeCity.ActiveReports.SectionReportModel.PageFooter();
            this.groupHeader = new GrapeCity.ActiveReports.SectionReportModel.GroupHeader();
            this.TITLE = new GrapeCity.ActiveReports.SectionReportModel.TextBox();
            this.KYOKA_NAME = new GrapeCity.ActiveReports.SectionReportModel.TextBox();
            this.TextBox2 = new GrapeCity.ActiveReports.SectionReportModel.TextBox();
            this.TextBox3 = new GrapeCity.ActiveReports.SectionReportModel.TextBox();
            this.KANTEN_NAME = new GrapeCity.ActiveReports.SectionReportModel.TextBox();
            this.TANGEN_COUNT = new GrapeCity.ActiveReports.SectionReportModel.TextBox();
            this.textBox1 = new GrapeCity.ActiveReports.SectionReportModel.TextBox();
            this.HEADER_GAKKI = new GrapeCity.ActiveReports.SectionReportModel.TextBox();
            this.groupFooter = new GrapeCity.ActiveReports.SectionReportModel.GroupFooter();
            ((System.ComponentModel.ISupportInitialize)(this.SYUSSEKI_BANGO)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.HYOKA)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.JIDO_NAME)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.GAKKI_NAME)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.TITLE)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.KYOKA_NAME)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.TextBox2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.TextBox3)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.KANTEN_NAME)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.TANGEN_COUNT)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.textBox1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.HEADER_GAKKI)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this)).BeginInit();
            // 
            // pageHeader
            // 
            this.pageHeader.Height = 0F;
            this.pageHeader.Name = "pageHeader";
            // 
            // detail
            // 
            this.detail.Controls.AddRange(new GrapeCity.ActiveReports.SectionReportModel.ARControl[]{this.SYUSSEKI_BANGO, this.HYOKA, this.JIDO_NAME, this.GAKKI_NAME});
            this.detail.Height = 0.2362205F;
            this.detail.Name = "detail";
            this.detail.Format += new System.EventHandler(this.detail_Format);
            this.detail.ColumnSpacing = 0F;
            // 
            // SYUSSEKI_BANGO
            // 
            this.SYUSSEKI_BANGO.Border.BottomStyle = GrapeCity.ActiveReports.BorderLineStyle.Solid;
            this.SYUSSEKI_BANGO.Border.LeftStyle = GrapeCity.ActiveReports.BorderLineStyle.Solid;
            this.SYUSSEKI_BANGO.Border.RightStyle = GrapeCity.ActiveReports.BorderLineStyle.Solid;
            this.SYUSSEKI_BANGO.Border.TopStyle = GrapeCity.ActiveReports.BorderLineStyle.Solid;
            this.SYUSSEKI_BANGO.CanGrow = false;
            this.SYUSSEKI_BANGO.DataField = "SYUSSEKI_BANGO";
            this.SYUSSEKI_BANGO.Height = 0.2362205F;
            this.SYUSSEKI_BANGO.Left = 0F;
            this.SYUSSEKI_BANGO.Name = "SYUSSEKI_BANGO";
            this.SYUSSEKI_BANGO.Style = "font-family: ＭＳ 明朝; font-size: 9pt; font-weight: normal; text-align: center; vertical-align" +
                ": middle; ddo-char-set: 128";
            this.SYUSSEKI_BANGO.Text = "1";
            this.SYUSSEKI_BANGO.Top = 0F;
            this.SYUSSEKI_BANGO.Width = 0.2362205F;
            // 
            // HYOKA
            // 
            this.HYOKA.Border.BottomStyle = GrapeCity.ActiveReports.BorderLineStyle.Solid;
            this.HYOKA.Border.LeftStyle = GrapeCity.ActiveReports.BorderLineStyle.Solid;
            this.HYOKA.Border.RightStyle = GrapeCity.ActiveReports.BorderLineStyle.Solid;
            this.HYOKA.Border.TopStyle = GrapeCity.ActiveReports.BorderLineStyle.Solid;
            this.HYOKA.CanGrow = false;
            this.HYOKA.DataField = "TOKUTEN";
            this.HYOKA.Height = 0.2362205F;
            this.HYOKA.Left = 2.003937F;
            this.HYOKA.Name = "HYOKA";
            this.HYOKA.Style = "font-family: ＭＳ 明朝; font-size: 9pt; font-weight: normal; text-align: center; vertical-align" +
                ": middle; ddo-char-set: 128";
            this.HYOKA.Text = "A";
            this.HYOKA.Top = 0F;
            this.HYOKA.Visible = false;
            this.HYOKA.Width = 0.3503937F;
            // 
            // JIDO_NAME
            // 
            this.JIDO_NAME.Border.BottomStyle = GrapeCity.ActiveReports.BorderLineStyle.Solid;
            this.JIDO_NAME.Border.LeftStyle = GrapeCity.ActiveReports.BorderLineStyle.Solid;
            this.JIDO_NAME.Border.RightStyle = GrapeCity.ActiveReports.BorderLineStyle.Solid;
            this.JIDO_NAME.Border.TopStyle = GrapeCity.ActiveReports.BorderLineStyle.Solid;
            this.JIDO_NAME.CanGrow = false;
            this.JIDO_NAME.DataField = "JIDO_NAME";
            this.JIDO_NAME.Height = 0.2362205F;
            this.JIDO_NAME.Left = 0.2362205F;
            this.JIDO_NAME.Name = "JIDO_NAME";
            this.JIDO_NAME.Padding = new PaddingEx(10, 0, 0, 0);
            this.JIDO_NAME.Style = "font-family: ＭＳ 明朝; font-size: 9pt; font-weight: normal; text-align: left; vertical-al" +
                "ign: middle; ddo-char-set: 128";
            this.JIDO_NAME.Text = "山田　花子";
            this.JIDO_NAME.Top = 0F;
            this.JIDO_NAME.Width = 1.417323F;
            // 
            // GAKKI_NAME
            // 
            this.GAKKI_NAME.Border.BottomStyle = GrapeCity.ActiveReports.BorderLineStyle.Solid;
            this.GAKKI_NAME.Border.LeftStyle = GrapeCity.ActiveReports.BorderLineStyle.Solid;
            this.GAKKI_NAME.Border.RightStyle = GrapeCity.ActiveReports.BorderLineStyle.Solid;
            this.GAKKI_NAME.Border.TopStyle = GrapeCity.ActiveReports.BorderLineStyle.Solid;
            this.GAKKI_NAME.CanGrow = false;
            this.GAKKI_NAME.DataField = "GAKKI_NAME";
            this.GAKKI_NAME.Height = 0.2362205F;
            this.GAKKI_NAME.Left = 1.653543F;
            this.GAKKI_NAME.Name = "GAKKI_NAME";
            this.GAKKI_NAME.Style = "font-family: ＭＳ 明朝; font-size: 9pt; font-weight: normal; text-align: center; vertical-" +
                "align: middle; ddo-char-set: 128";
            this.GAKKI_NAME.Text = "A";
            this.GAKKI_NAME.Top = 0F;
            this.GAKKI_NAME.Visible = false;
            this.GAKKI_NAME.Width = 0.3503937F;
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
            this.KYOKA_NAME,
            this.TextBox2,
            this.TextBox3,
            this.KANTEN_NAME,
            this.TANGEN_COUNT,
            this.textBox1,
            this.HEADER_GAKKI});
            this.groupHeader.Height = 1.310236F;
            this.groupHeader.Name = "groupHeader";
            this.groupHeader.RepeatStyle = GrapeCity.ActiveReports.SectionReportModel.RepeatStyle.OnPageIncludeNoDetail;
            // 
            // TITLE
            // 
            this.TITLE.Border.BottomStyle = GrapeCity.ActiveReports.BorderLineStyle.Solid;
            this.TITLE.Border.LeftStyle = GrapeCity.ActiveReports.BorderLineStyle.Solid;
            this.TITLE.Border.RightStyle = GrapeCity.ActiveReports.BorderLineStyle.Solid;
            this.TITLE.Border.TopStyle = GrapeCity.ActiveReports.BorderLineStyle.Solid;
            this.TITLE.Height = 0.21875F;
            this.TITLE.Left = 0F;
            this.TITLE.Name = "TITLE";
            this.TITLE.Style = "font-family: ＭＳ 明朝; font-size: 12pt; font-weight: bold; text-align: center; vertical-a" +
                "lign: middle; ddo-char-set: 128";
            this.TITLE.Text = "成　績　一　覧　表";
            this.TITLE.Top = 0F;
            this.TITLE.Width = 10.54212F;
            // 
            // KYOKA_NAME
            // 
            this.KYOKA_NAME.Border.BottomStyle = GrapeCity.ActiveReports.BorderLineStyle.Solid;
            this.KYOKA_NAME.Border.LeftStyle = GrapeCity.ActiveReports.BorderLineStyle.Solid;
            this.KYOKA_NAME.Border.RightStyle = GrapeCity.ActiveReports.BorderLineStyle.Solid;
            this.KYOKA_NAME.Border.TopStyle = GrapeCity.ActiveReports.BorderLineStyle.Solid;
            this.KYOKA_NAME.CanGrow = false;
            this.KYOKA_NAME.Height = 0.2362205F;
            this.KYOKA_NAME.Left = 2.003937F;
            this.KYOKA_NAME.Name = "KYOKA_NAME";
            this.KYOKA_NAME.Style = "background-color: #C0FFFF; font-family: ＭＳ 明朝; font-size: 9pt; font-weight: normal; " +
                "text-align: center; vertical-align: middle; ddo-char-set: 128";
            this.KYOKA_NAME.Text = "国語";
            this.KYOKA_NAME.Top = 0.2864666F;
            this.KYOKA_NAME.Visible = false;
            this.KYOKA_NAME.Width = 1.259842F;
            // 
            // TextBox2
            // 
            this.TextBox2.Border.BottomStyle = GrapeCity.ActiveReports.BorderLineStyle.Solid;
            this.TextBox2.Border.LeftStyle = GrapeCity.ActiveReports.BorderLineStyle.Solid;
            this.TextBox2.Border.RightStyle = GrapeCity.ActiveReports.BorderLineStyle.Solid;
            this.TextBox2.Border.TopStyle = GrapeCity.ActiveReports.BorderLineStyle.Solid;
            this.TextBox2.Height = 0.2362205F;
            this.TextBox2.Left = 0F;
            this.TextBox2.Name = "TextBox2";
            this.TextBox2.Style = "background-color: #C0FFFF; font-family: ＭＳ 明朝; font-size: 9pt; font-weight: normal; " +
                "text-align: center; vertical-align: middle; ddo-char-set: 128";
            this.TextBox2.Text = "教科名";
            this.TextBox2.Top = 0.2864666F;
            this.TextBox2.Width = 2.003937F;
            // 
            // TextBox3
            // 
            this.TextBox3.Border.BottomStyle = GrapeCity.ActiveReports.BorderLineStyle.Solid;
            this.TextBox3.Border.LeftStyle = GrapeCity.ActiveReports.BorderLineStyle.Solid;
            this.TextBox3.Border.RightStyle = GrapeCity.ActiveReports.BorderLineStyle.Solid;
            this.TextBox3.Border.TopStyle = GrapeCity.ActiveReports.BorderLineStyle.Solid;
            this.TextBox3.Height = 0.7874014F;
            this.TextBox3.Left = 0.2362205F;
            this.TextBox3.Name = "TextBox3";
            this.TextBox3.Style = "background-color: #C0FFFF; font-family: ＭＳ 明朝; font-size: 9pt; font-weight: normal; " +
                "text-align: center; vertical-align: middle; ddo-char-set: 128";
            this.TextBox3.Text = "観点\r\n名前";
            this.TextBox3.Top = 0.5228347F;
            this.TextBox3.Width = 1.417323F;
            // 
            // KANTEN_NAME
            // 
            this.KANTEN_NAME.Border.BottomStyle = GrapeCity.ActiveReports.BorderLineStyle.Solid;
            this.KANTEN_NAME.Border.LeftStyle = GrapeCity.ActiveReports.BorderLineStyle.Solid;
            this.KANTEN_NAME.Border.RightStyle = GrapeCity.ActiveReports.BorderLineStyle.Solid;
            this.KANTEN_NAME.Border.TopStyle = GrapeCity.ActiveReports.BorderLineStyle.Solid;
            this.KANTEN_NAME.CanGrow = false;
            this.KANTEN_NAME.Height = 0.7874014F;
            this.KANTEN_NAME.Left = 2.003937F;
            this.KANTEN_NAME.Name = "KANTEN_NAME";
            this.KANTEN_NAME.Style = "background-color: #C0FFFF; font-family: ＭＳ 明朝; font-size: 6.75pt; font-weight: norma" +
                "l; text-align: center; vertical-align: middle; ddo-char-set: 128";
            this.KANTEN_NAME.Text = "読\r\nむ";
            this.KANTEN_NAME.Top = 0.5229821F;
            this.KANTEN_NAME.Visible = false;
            this.KANTEN_NAME.Width = 0.3503937F;
            // 
            // TANGEN_COUNT
            // 
            this.TANGEN_COUNT.Border.BottomStyle = GrapeCity.ActiveReports.BorderLineStyle.Solid;
            this.TANGEN_COUNT.Border.LeftStyle = GrapeCity.ActiveReports.BorderLineStyle.Solid;
            this.TANGEN_COUNT.Border.RightStyle = GrapeCity.ActiveReports.BorderLineStyle.Solid;
            this.TANGEN_COUNT.Border.TopStyle = GrapeCity.ActiveReports.BorderLineStyle.Solid;
            this.TANGEN_COUNT.CanGrow = false;
            this.TANGEN_COUNT.Height = 0.2F;
            this.TANGEN_COUNT.Left = 2.003937F;
            this.TANGEN_COUNT.MultiLine = false;
            this.TANGEN_COUNT.Name = "TANGEN_COUNT";
            this.TANGEN_COUNT.Style = "background-color: Gray; color: White; font-size: 10pt; text-align: center; vertical-a" +
                "lign: middle; white-space: nowrap";
            this.TANGEN_COUNT.Text = "基準";
            this.TANGEN_COUNT.Top = 0.5229822F;
            this.TANGEN_COUNT.Visible = false;
            this.TANGEN_COUNT.Width = 1.259843F;
            // 
            // textBox1
            // 
            this.textBox1.Border.BottomStyle = GrapeCity.ActiveReports.BorderLineStyle.Solid;
            this.textBox1.Border.LeftStyle = GrapeCity.ActiveReports.BorderLineStyle.Solid;
            this.textBox1.Border.RightStyle = GrapeCity.ActiveReports.BorderLineStyle.Solid;
            this.textBox1.Border.TopStyle = GrapeCity.ActiveReports.BorderLineStyle.Solid;
            this.textBox1.CanGrow = false;
            this.textBox1.Height = 0.7874014F;
            this.textBox1.Left = 0F;
            this.textBox1.Name = "textBox1";
            this.textBox1.Style = "background-color: #C0FFFF; font-family: ＭＳ 明朝; font-size: 9pt; font-weight: normal; " +
                "text-align: center; vertical-align: middle; ddo-char-set: 128";
            this.textBox1.Text = "番\r\n号";
            this.textBox1.Top = 0.5228347F;
            this.textBox1.Width = 0.2362205F;
            // 
            // HEADER_GAKKI
            // 
            this.HEADER_GAKKI.Border.BottomStyle = GrapeCity.ActiveReports.BorderLineStyle.Solid;
            this.HEADER_GAKKI.Border.LeftStyle = GrapeCity.ActiveReports.BorderLineStyle.Solid;
            this.HEADER_GAKKI.Border.RightStyle = GrapeCity.ActiveReports.BorderLineStyle.Solid;
            this.HEADER_GAKKI.Border.TopStyle = GrapeCity.ActiveReports.BorderLineStyle.Solid;
            this.HEADER_GAKKI.CanGrow = false;
            this.HEADER_GAKKI.Height = 0.7874014F;
            this.HEADER_GAKKI.Left = 1.653543F;
            this.HEADER_GAKKI.Name = "HEADER_GAKKI";
            this.HEADER_GAKKI.Style = "background-color: #C0FFFF; font-family: ＭＳ 明朝; font-size: 9pt; font-weight: normal; " +
                "text-align: center; vertical-align: middle; ddo-char-set: 128";
            this.HEADER_GAKKI.Text = "学\r\n期";
            this.HEADER_GAKKI.Top = 0.5228347F;
            this.HEADER_GAKKI.Width = 0.3503937F;
            // 
            // groupFooter
            // 
            this.groupFooter.Height = 0F;
            this.groupFooter.Name = "groupFooter";
            // 
            // RptOutputSeiseki
            // 
            this.MasterReport = false;
            this.PageSettings.DefaultPaperSize = false;
            this.PageSettings.Margins.Bottom = 0.3937008F;
            this.PageSettings.Margins.Left = 0.3937008F;
            this.PageSettings.Margins.Right = 0.3937008F;
            this.PageSettings.Margins.Top = 0.3937008F;
            this.PageSettings.Orientation = GrapeCity.ActiveReports.Document.Section.PageOrientation.Landscape;
            this.PageSettings.PaperHeight = 11.69291F;
            this.PageSettings.PaperKind = System.Drawing.Printing.PaperKind.A4;
            this.PageSettings.PaperWidth = 8.267716F;
            this.PrintWidth = 11.10462F;
            this.Sections.Add(this.pageHeader);
            this.Sections.Add(this.groupHeader);
            this.Sections.Add(this.detail);
            this.Sections.Add(this.groupFooter);
            this.Sections.Add(this.pageFooter);
            this.StyleSheet.Add(new DDCssLib.StyleSheetRule("font-style: normal; text-decoration: none; font-weight: normal; font-size: 10pt; c" +
                        "olor: Black; font-family: MS UI Gothic; ddo-char-set: 128", "Normal"));
            this.StyleSheet.Add(new DDCssLib.StyleSheetRule("font-size: 16pt; font-weight: bold", "Heading1", "Normal"));
            this.StyleSheet.Add(new DDCssLib.StyleSheetRule("font-size: 14pt; font-weight: bold", "Heading2", "Normal"));
            this.StyleSheet.Add(new DDCssLib.StyleSheetRule("font-size: 13pt; font-weight: bold", "Heading3", "Normal"));
            ((System.ComponentModel.ISupportInitialize)(this.SYUSSEKI_BANGO)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.HYOKA)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.JIDO_NAME)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.GAKKI_NAME)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.TITLE)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.KYOKA_NAME)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.TextBox2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.TextBox3)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.KANTEN_NAME)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.TANGEN_COUNT)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.textBox1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.HEADER_GAKKI)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this)).EndInit();
        }

        /// <summary>
        /// Width in inches of each generated viewpoint and total column; a subject with n
        /// viewpoints spans (n + 1) * 0.34.
        /// </summary>
        private const float KANTEN_WIDTH = 0.34f;
        private const float ROW_HEIGHT   = 0.5f;
        private const float KANTEN_COUNT = 6f;
        private const float KANTEN_DEF   = 3f;

        /// <summary>
        /// Counts the detail rows formatted so far by this report instance; its parity picks the
        /// row shade.
        /// </summary>
        private int m_Row;

        public bool IsReduce
        {
            get;
            set;
        }

        public string TitleName
        {
            get;
            set;
        }

        // 学期
        private GakkiData[] _gakkiList = {
                  new GakkiData()
                  {
                       GAKKI_TYPE_CD = 3
                      ,GAKKI_CD      = 1
                      ,GAKKI_NAME     = "1"
                  }
                , new GakkiData()
                  {
                       GAKKI_TYPE_CD = 3
                      ,GAKKI_CD      = 2
                      ,GAKKI_NAME     = "2"
                  }
                , new GakkiData()
                  {
                       GAKKI_TYPE_CD = 3
                      ,GAKKI_CD      = 3
                      ,GAKKI_NAME     = "3"
                  }
                , new GakkiData()
                  {
                       GAKKI_TYPE_CD = 3
                      ,GAKKI_CD      = 9
                      ,GAKKI_NAME     = "年"
                  }
                , new GakkiData()
                  {
                       GAKKI_TYPE_CD = 2
                      ,GAKKI_CD      = 4
                      ,GAKKI_NAME     = "前"
                  }
                , new GakkiData()
                  {
                       GAKKI_TYPE_CD = 2
                      ,GAKKI_CD      = 5
                      ,GAKKI_NAME     = "後"
                  }
                , new GakkiData()
                  {
                       GAKKI_TYPE_CD = 2
                      ,GAKKI_CD      = 9
                      ,GAKKI_NAME     = "年"
                  }
            };

        private FormCommonLogic FormCommonLogic = new FormCommonLogic();
        private ReportBaseLogic ReportBaseLogic = new ReportBaseLogic(BLCLSID.ReportBaseLogic);

        public RptOutputSeiseki()
        {
            //
            // Windows フォーム デザイナ サポートに必要です。
            //
            InitializeComponent();
        }
        
        /// <summary>
        /// Appends the class name to the title, adds the generated controls and sets the report
        /// width. kantenEachOfKyoka gives the subjects in display order, each with its viewpoints,
        /// and setting chooses the term set and the alignment mode.
        /// </summary>
        public void MakeHeaderDetailObject(List<TangenOrKantenEachOfOther> kantenEachOfKyoka
                                        , CurrentSettingValues setting
                                        , AppCache hanamaruCache)
        {
            this.TITLE.Text = this.TITLE.Text + "　【" + hanamaruCache.LeftNaviInfo.CLASS_NAME + "】";

            //進行位置を管理
            float left = this.TANGEN_COUNT.Left;

            // Reused for each new control: every copy takes its layout and style from a template,
            // then gets its own name, position and binding.
            SectionReportModel.TextBox Obj_ClonedField = null;
            // フィールドの内容を複製したアイテム
            string[] sFieldNames = new string[]
                                   {
                                       "Name"
                                   };

            // Left edge of the current subject's caption box; it moves to the end of each
            // subject's total column so the captions sit side by side.
            float KEIJI_LEFT = TANGEN_COUNT.Left;

            // Keeps only the terms whose type code matches GakkiseiCd. Code 3 gives four rows (1,
            // 2, 3 and 9), code 2 gives three (4, 5 and 9), and any other code gives none, which
            // leaves a zero-height detail.
            List<GakkiData> gakkiList = _gakkiList.Where(q => q.GAKKI_TYPE_CD == setting.GakkiseiCd).ToList();

            int gakki_length = gakkiList.Count;
            // Each student row holds one cell per term, so the row grows with the term count: with
            // four terms it is 0.2362205 * 4 = 0.944882.
            this.detail.Height = this.HYOKA.Height * gakki_length;
            this.JIDO_NAME.Height = this.HYOKA.Height * gakki_length;
            this.SYUSSEKI_BANGO.Height = this.HYOKA.Height * gakki_length;

            // 配置優先順位；
            // 評価方法=５；５，４、３、２、１
            // 評価方法≠５；A,B,C
            TextAlignment textAlignment = setting.DispModeType == DISP_MODE.TOKUTEN ? TextAlignment.Center : TextAlignment.Right;

            // Term cells start at the template's top and step down by one template height per
            // term.
            float height = this.HYOKA.Top;
            foreach (GakkiData g in gakkiList.ToList())
            {
                var gakkiCd = g.GAKKI_CD;

                //今回更新対象の行3学期
                //前.後
                string sGAKKI_CD = gakkiCd.ToString();

                Obj_ClonedField = new GrapeCity.ActiveReports.SectionReportModel.TextBox();
                Obj_ClonedField.CopyFromObject(this.GAKKI_NAME, sFieldNames);

                Obj_ClonedField.Border.CopyFromObject(this.GAKKI_NAME.Border, sFieldNames);

                // 固有のプロパティ設定
                Obj_ClonedField.Name      = "GAKKI_DISP_" + g.GAKKI_CD.ToString();
                // Bound to GAKKI_DISP_ plus the term code, so the source needs one such field for
                // each selected term.
                Obj_ClonedField.DataField = "GAKKI_DISP_" + g.GAKKI_CD.ToString();
                Obj_ClonedField.Left      = this.HEADER_GAKKI.Left;
                Obj_ClonedField.Top       = height;
                Obj_ClonedField.Visible   = true;
                
                // 印刷領域へ追加
                this.detail.Controls.Add(Obj_ClonedField);

                //次の位置へ
                height += this.HYOKA.Height;
            }

            left = this.TANGEN_COUNT.Left;

            // Each subject adds its viewpoint columns and then one total column, and all of them
            // advance the shared left position.
            foreach (TangenOrKantenEachOfOther t in kantenEachOfKyoka.ToList())
            {
                string kyokaCd = t.KYOKA_CD.ToString();
                string kyokaName = t.KYOKA_NAME.ToString() ?? "";

                // クリップカウント
                int clip_cnt = 0;

                Color c = System.Drawing.Color.FromArgb(192, 255, 255);

                foreach (KantenData k in t.KantenData.ToList())
                {
                    string kantenCd = k.KANTEN_CD.ToString();
                    bool clip_flg = true;

                    // Each viewpoint gets a header caption and one detail cell per term, all
                    // sharing the same left edge.
                    if (clip_flg)
                    {
                        // クリップカウントが追加されたとき
                        clip_cnt = clip_cnt + 1;

                        Obj_ClonedField = new GrapeCity.ActiveReports.SectionReportModel.TextBox();
                        Obj_ClonedField.CopyFromObject(this.KANTEN_NAME, sFieldNames);

                        //外枠情報を設定
                        Obj_ClonedField.Border.CopyFromObject(this.KANTEN_NAME.Border, sFieldNames);

                        // 固有のプロパティ設定
                        Obj_ClonedField.Name = "HEAD_KANTEN_" + kyokaCd + "_" + kantenCd;
                        // The caption is written vertically to fit the narrow column.
                        Obj_ClonedField.Text = k.KANTEN_NAME.VerticalWrite() ?? "";
                        Obj_ClonedField.Width = KANTEN_WIDTH;

                        Obj_ClonedField.Left = left;

                        Obj_ClonedField.BackColor = c;
                        Obj_ClonedField.Visible = true;

                        // 印刷領域へ追加
                        this.groupHeader.Controls.Add(Obj_ClonedField);

                        // Resets the vertical position so each viewpoint's term cells start again
                        // from the top of the row.
                        height = this.HYOKA.Top;
                        foreach (GakkiData g in gakkiList.ToList())
                        {
                            var gakkiCd = g.GAKKI_CD;

                            //今回更新対象の行3学期
                            //前.後
                            string sGAKKI_CD = gakkiCd.ToString();

                            Obj_ClonedField = new GrapeCity.ActiveReports.SectionReportModel.TextBox();
                            Obj_ClonedField.CopyFromObject(this.HYOKA, sFieldNames);

                            Obj_ClonedField.Border.CopyFromObject(this.HYOKA.Border, sFieldNames);

                            // 固有のプロパティ設定
                            Obj_ClonedField.Name = "TOKUTEN_" + kyokaCd + "_" + kantenCd + "_" + sGAKKI_CD;
                            // Uses the pattern TOKUTEN_{subject}_{viewpoint}_{term}; for example,
                            // subject 1, viewpoint 2 and term 3 bind TOKUTEN_1_2_3.
                            Obj_ClonedField.DataField = "TOKUTEN_" + kyokaCd + "_" + kantenCd + "_" + sGAKKI_CD;
                            Obj_ClonedField.Width = KANTEN_WIDTH;

                            Obj_ClonedField.Left = left;
                            Obj_ClonedField.Top = height;

                            // Viewpoints with a nonzero HYOKA_TYPE are right-aligned. The rest
                            // follow the mode-wide choice made above: centred in TOKUTEN mode and
                            // right-aligned otherwise.
                            Obj_ClonedField.Alignment = k.HYOKA_TYPE != 0 ? TextAlignment.Right : textAlignment;

                            Obj_ClonedField.Visible = true;

                            // 印刷領域へ追加
                            this.detail.Controls.Add(Obj_ClonedField);

                            //次の位置へ
                            height += this.HYOKA.Height;
                        }

                        // Advances to the next column. For a subject with three viewpoints
                        // starting at 2.003937, the viewpoint columns sit at 2.003937, 2.343937
                        // and 2.683937, and the total column at 3.023937.
                        left = left + KANTEN_WIDTH;
                    }
                }

                //教科名
                Obj_ClonedField = new GrapeCity.ActiveReports.SectionReportModel.TextBox();
                Obj_ClonedField.CopyFromObject(this.KYOKA_NAME, sFieldNames);

                //外枠情報を設定
                Obj_ClonedField.Border.CopyFromObject(this.KYOKA_NAME.Border, sFieldNames);

                // 固有のプロパティ設定
                Obj_ClonedField.Name = "HEAD_KYOKA_" + kyokaCd;
                Obj_ClonedField.Text = kyokaName;
                Obj_ClonedField.Left = KEIJI_LEFT;
                Obj_ClonedField.BackColor = c;
                // The subject caption spans its viewpoint columns plus the total column; with
                // three viewpoints that is 4 * 0.34 = 1.36.
                Obj_ClonedField.Width = (clip_cnt + 1) * KANTEN_WIDTH;
                Obj_ClonedField.Visible = true;

                // 印刷領域へ追加
                this.groupHeader.Controls.Add(Obj_ClonedField);

                Obj_ClonedField = new GrapeCity.ActiveReports.SectionReportModel.TextBox();
                Obj_ClonedField.CopyFromObject(this.KANTEN_NAME, sFieldNames);

                //外枠情報を設定
                Obj_ClonedField.Border.CopyFromObject(this.KANTEN_NAME.Border, sFieldNames);

                // 固有のプロパティ設定
                Obj_ClonedField.Name = "HEAD_KANTEN_" + kyokaCd + "_GOKEI";
                // The total column header reuses the viewpoint template with a fixed vertical
                // caption.
                Obj_ClonedField.Text = "合計".VerticalWrite();
                Obj_ClonedField.Width = KANTEN_WIDTH;

                Obj_ClonedField.Left = left;

                Obj_ClonedField.BackColor = c;
                Obj_ClonedField.Visible = true;

                // 印刷領域へ追加
                this.groupHeader.Controls.Add(Obj_ClonedField);

                //次の位置へ
                height = this.HYOKA.Top;

                // Total cells bind TOKUTEN_{subject}_GOKEI_{term} and use the mode-wide alignment
                // whatever the viewpoints' types.
                foreach (GakkiData g in gakkiList.ToList())
                {
                    string sGAKKI_CD = g.GAKKI_CD.ToString();

                    Obj_ClonedField = new GrapeCity.ActiveReports.SectionReportModel.TextBox();
                    Obj_ClonedField.CopyFromObject(this.HYOKA, sFieldNames);

                    Obj_ClonedField.Border.CopyFromObject(this.HYOKA.Border, sFieldNames);

                    // 固有のプロパティ設定
                    Obj_ClonedField.Name      = "TOKUTEN_" + kyokaCd + "_GOKEI_" + sGAKKI_CD;
                    Obj_ClonedField.DataField = "TOKUTEN_" + kyokaCd + "_GOKEI_" + sGAKKI_CD;
                    Obj_ClonedField.Width     = KANTEN_WIDTH;
                    Obj_ClonedField.Left      = left;
                    Obj_ClonedField.Top       = height;
                    Obj_ClonedField.Alignment = textAlignment;
                    Obj_ClonedField.Visible   = true;

                    // 印刷領域へ追加
                    this.detail.Controls.Add(Obj_ClonedField);

                    //次の位置へ
                    height += this.HYOKA.Height;
                }

                left = left + KANTEN_WIDTH;
                // The next subject's caption begins where this subject's total column ends.
                KEIJI_LEFT = left;
            }

            // 帳票のサイズ
            if (left <= 10.889999f)
            {
                // Layouts ending at or before 10.889999 keep that fixed print width, and wider
                // ones use the end of the last column plus 0.8. For example, 25 generated columns
                // end at 2.003937 + 25 * 0.34 = 10.503937 and keep 10.889999, while 27 end at
                // 11.183937 and give 11.983937.
                base.PrintWidth = 10.889999f;
                this.TITLE.Width = 10.889999f;
            }
            else
            {
                // The title is resized as well so that its border spans the whole generated table.
                base.PrintWidth = left + 0.8f;
                // ・上記の処理の都合でタイトルは単独で再サイズ
                this.TITLE.Width        = left + 0.8f;
            }
        }

        /// <summary>
        /// Runs for each detail row. m_Row starts at 0, so the first row counts as 1: odd rows get
        /// light grey and even rows stay white. The colour goes to each text box in the detail,
        /// generated cells included, and controls named with the KANITAI_06_ prefix are converted
        /// by SetTextABC.
        /// </summary>
        private void detail_Format(object sender, EventArgs e)
        {
            // 行単位の色分け
            m_Row = m_Row + 1;
            Color color = Color.White;
            if ((m_Row % 2) == 0)
            {
                color = Color.White;
            }
            else
            {
                color = Color.FromArgb(239, 239, 239);
            }
            SetTextABC(this.detail.Controls, "KANITAI_06_", color);
        }

        /// <summary>
        /// Sets the background of each TextBox in the collection to one colour and leaves other
        /// control kinds untouched.
        /// </summary>
        protected void SetTextBackColor(SectionReportModel.ControlCollection cts, Color cl)
        {
            SectionReportModel.TextBox tb;
            foreach (SectionReportModel.ARControl item in cts)
            {
                // テキストボックスのみ
                if (item is SectionReportModel.TextBox)
                {
                    tb = (SectionReportModel.TextBox)item;
                    tb.BackColor = cl;
                }
            }
        }

        /// <summary>
        /// Walks the collection once. A non-null cl recolours each TextBox first. Controls whose
        /// names start with fieldName then have their numeric value mapped to a label, which is
        /// written to the matching STR_ control. Other controls whose value starts with NaN are
        /// blanked.
        /// </summary>
        protected void SetTextABC(SectionReportModel.ControlCollection cts, string fieldName, Color? cl)
        {
            SectionReportModel.TextBox tb;
            foreach (SectionReportModel.ARControl item in cts)
            {
                if (item is SectionReportModel.TextBox)
                {
                    tb = (SectionReportModel.TextBox)item;

                    // テキストボックスの背景色
                    if (cl != null)
                    {
                        tb.BackColor = (Color)cl;
                    }
                    
                    try
                    {
                        // The name check sits inside the try, so a failure on one control is
                        // logged and the loop continues with the next.
                        if (tb.Name.StartsWith(fieldName))
                        {
                            if (tb != null)
                            {
                                if (tb.Value != null && tb.Value != DBNull.Value)
                                {
                                    float tmpVal = 0;
                                    // A NaN value, or text that fails to parse, leaves the STR_
                                    // control unchanged.
                                    if (!tb.Value.ToString().StartsWith("NaN"))
                                    {
                                        // The value is rounded half up before indexing
                                        // KANITAI_TYPE_NAME: 2.4 gives index 2 and 2.5 gives 3.
                                        if (float.TryParse(tb.Value.ToString(), out tmpVal))
                                        {
                                            // 表示用テキストボックスは "STR_" + フィールド名
                                            (cts["STR_" + tb.Name] as SectionReportModel.TextBox).Text = zaltaZo.Data.Constants.Constants.KANITAI_TYPE_NAME[(int)Math.Floor(tmpVal + 0.5)];
                                        }
                                    }
                                }
                            }
                        }
                        else
                        {
                            // 対象外のテキストボックスで値がNaNの場合は空欄に変更
                            if(tb.Value != null && tb.Value.ToString().StartsWith ("NaN"))
                            {
                                tb.Text = "";
                            }
                        }
                    }
                    catch(Exception ex)
                    {
                        // Any exception here, such as an index outside the label table, is logged
                        // as a warning and not rethrown.
                        LoggerWrap.Warning(ex.Message, ex.StackTrace);    
                    }
                }
            }
        }

        protected override void Dispose(bool disposing)
        {
            base.Dispose(disposing);
        }
    }
}
