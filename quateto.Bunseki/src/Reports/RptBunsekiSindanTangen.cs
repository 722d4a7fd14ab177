/*
 * Lays out a diagnosis report with a header for the title and grading thresholds, a group per
 * pupil and one detail block per row. Each detail block has its own chart image. Callers call
 * SetTitle before running the report, and the data source supplies JIDO_CD, JIDO_NAME, the score
 * fields and a GRAPH_IMAGE field for each row.
 */
using System.Drawing;
using GrapeCity.ActiveReports;
using GrapeCity.ActiveReports.SectionReportModel;
using zaltaZo.Data;

namespace quateto.Bunseki.Reports
{
    /// <summary>
    /// 分析 診断シート（単元）: one line a unit for each pupil (BunsekiSindanTangenGridData),
    /// a new page for each pupil, the grading thresholds in the header.
    /// </summary>
    public class RptBunsekiSindanTangen : SectionReport
    {
        private PageHeader pageHeader;
        private GroupHeader groupHeader;
        private Detail detail;
        private TextBox TITLE;
        private TextBox HYOKA_KIJYUN;
        private TextBox JIDO_NAME;
        private Picture GRAPH_IMAGE;

        public RptBunsekiSindanTangen()
        {
            InitializeComponent();
        }

        /// <summary>
        /// ヘッダのタイトル部生成
        /// </summary>
        public void SetTitle(AppCache quatetoCache, string hyokaKijyun)
        {
            // The class, term and subject names come from the cached left navi selection and are
            // joined with full-width spaces.
            this.TITLE.Text = string.Format("診断シート（単元）　{0}　{1}　{2}", quatetoCache.LeftNaviInfo.CLASS_NAME,
                quatetoCache.LeftNaviInfo.GAKKI_NAME, quatetoCache.LeftNaviInfo.KYOKA_NAME);
            this.HYOKA_KIJYUN.Text = hyokaKijyun;
        }

        /// <summary>
        /// Runs before each detail block prints. A missing GRAPH_IMAGE field, or a value that is
        /// not an Image, leaves the picture empty for that row.
        /// </summary>
        private void detail_Format(object sender, System.EventArgs e)
        {
            // The chart image of the unit is a field of the row; a picture takes it here.
            this.GRAPH_IMAGE.Image = this.Fields["GRAPH_IMAGE"] == null ? null : this.Fields["GRAPH_IMAGE"].Value as Image;
        }

        private void InitializeComponent()
        {
            this.pageHeader = new PageHeader { Name = "pageHeader", Height = 0.6F };
            this.groupHeader = new GroupHeader { Name = "groupHeader", DataField = "JIDO_CD", NewPage = NewPage.Before, Height = 0.3F };
            this.detail = new Detail { Name = "detail", Height = 1.2F };
            this.TITLE = new TextBox { Name = "TITLE", Left = 0F, Top = 0F, Width = 7F, Height = 0.3F };
            this.HYOKA_KIJYUN = new TextBox { Name = "HYOKA_KIJYUN", Left = 0F, Top = 0.3F, Width = 7F, Height = 0.3F };
            this.JIDO_NAME = new TextBox { Name = "JIDO_NAME", DataField = "JIDO_NAME", Left = 0F, Top = 0F, Width = 3F, Height = 0.3F };
            this.GRAPH_IMAGE = new Picture { Name = "GRAPH_IMAGE", Left = 4.5F, Top = 0F, Width = 2.5F, Height = 1.2F };
            this.pageHeader.Controls.AddRange(new ARControl[] { this.TITLE, this.HYOKA_KIJYUN });
            this.groupHeader.Controls.AddRange(new ARControl[] { this.JIDO_NAME });
            this.detail.Controls.AddRange(new ARControl[] {
                new TextBox { Name = "TANGEN_NAME", DataField = "TANGEN_JYUNKYO_NAME", Left = 0F, Top = 0F, Width = 2.5F, Height = 0.3F },
                new TextBox { Name = "TEST_TYPE_NAME", DataField = "TEST_TYPE_NAME", Left = 0F, Top = 0.3F, Width = 2.5F, Height = 0.3F },
                new TextBox { Name = "TOKUTEN_GOKEI", DataField = "TOKUTEN_GOKEI", Left = 2.5F, Top = 0F, Width = 0.6F, Height = 0.3F },
                new TextBox { Name = "HAITEN_GOKEI", DataField = "HAITEN_GOKEI", Left = 3.1F, Top = 0F, Width = 0.6F, Height = 0.3F },
                new TextBox { Name = "TOTATU", DataField = "TOTATU", Left = 2.5F, Top = 0.3F, Width = 0.6F, Height = 0.3F },
                new TextBox { Name = "TOTATU_CLASS_AVG", DataField = "TOTATU_CLASS_AVG", Left = 3.1F, Top = 0.3F, Width = 0.6F, Height = 0.3F },
                this.GRAPH_IMAGE });
            this.detail.Format += new System.EventHandler(this.detail_Format);
            this.Sections.Add(this.pageHeader);
            this.Sections.Add(this.groupHeader);
            this.Sections.Add(this.detail);
            this.PrintWidth = 7F;
            this.PageSettings.Margins.Left = 0.5F;
            this.PageSettings.Margins.Right = 0.5F;
        }
    }
}
