/*
 * Lays out a one-page report for a single pupil. The header holds a title, the subject and pupil
 * names and a graph image, and the detail prints one row per data item. Callers set
 * OutputDataList, then call InitializeControls with that pupil's graph and names, then call
 * AddOutputData with the pupil's code. The report reads no other state.
 */
using System.Collections.Generic;
using System.Drawing;
using GrapeCity.ActiveReports;
using GrapeCity.ActiveReports.SectionReportModel;
using zaltaZo.Data.Entities;

namespace quateto.Bunseki.Reports
{
    /// <summary>
    /// 分析 関心・意欲・態度と結果: one page a pupil, the bar-and-line graph and one line a unit
    /// (BunsekiAttitudeAndResultOutputData) with the pupil's rates and the class averages.
    /// </summary>
    public class RptBunsekiAttitudeAndResult : SectionReport
    {
        private PageHeader pageHeader;
        private Detail detail;
        private TextBox TITLE;
        private TextBox JIDO_NAME;
        private TextBox KYOKA_NAME;
        private Picture GRAPH_IMAGE;

        /// <summary>児童コードごとの出力データ</summary>
        public Dictionary<int, List<BunsekiAttitudeAndResultOutputData>> OutputDataList { get; set; }

        public RptBunsekiAttitudeAndResult()
        {
            InitializeComponent();
        }

        /// <summary>
        /// ヘッダ部（グラフ・児童名・教科名）を設定する
        /// </summary>
        public void InitializeControls(Image graphImage, string jidoName, string kyokaName, bool isNenkan)
        {
            // isNenkan chooses between the two title constants: true gives the yearly title and
            // false gives the other one.
            this.TITLE.Text = isNenkan ? zaltaZo.Data.Constants.Constants.BUNSEKI_ATTITUDE_AND_RESULT_NENKAN_TITLE : zaltaZo.Data.Constants.Constants.BUNSEKI_ATTITUDE_AND_RESULT_TITLE;
            this.JIDO_NAME.Text = jidoName;
            this.KYOKA_NAME.Text = kyokaName;
            this.GRAPH_IMAGE.Image = graphImage;
        }

        /// <summary>
        /// 指定した児童の出力データを明細のデータソースにする
        /// </summary>
        public void AddOutputData(int jidoCd)
        {
            // OutputDataList must be assigned and must contain jidoCd, or the Dictionary indexer
            // throws KeyNotFoundException. Each call replaces the data source, so a report holds
            // one pupil's rows at a time.
            this.DataSource = this.OutputDataList[jidoCd];
        }

        /// <summary>
        /// The header height of 3.6 is 0.6 for the title row and the name row plus 3 for the graph,
        /// which starts at 0.6. The detail columns run 2+1+1+1+1+1 = 7, which fills PrintWidth
        /// exactly. Each DataField is matched by name against the rows of the data source.
        /// </summary>
        private void InitializeComponent()
        {
            this.pageHeader = new PageHeader { Name = "pageHeader", Height = 3.6F };
            this.detail = new Detail { Name = "detail", Height = 0.3F };
            this.TITLE = new TextBox { Name = "TITLE", Left = 0F, Top = 0F, Width = 7F, Height = 0.3F };
            this.KYOKA_NAME = new TextBox { Name = "KYOKA_NAME", Left = 0F, Top = 0.3F, Width = 2F, Height = 0.3F };
            this.JIDO_NAME = new TextBox { Name = "JIDO_NAME", Left = 2F, Top = 0.3F, Width = 3F, Height = 0.3F };
            this.GRAPH_IMAGE = new Picture { Name = "GRAPH_IMAGE", Left = 0F, Top = 0.6F, Width = 7F, Height = 3F };
            this.pageHeader.Controls.AddRange(new ARControl[] { this.TITLE, this.KYOKA_NAME, this.JIDO_NAME, this.GRAPH_IMAGE });
            this.detail.Controls.AddRange(new ARControl[] {
                new TextBox { Name = "LabelName", DataField = "LabelName", Left = 0F, Width = 2F, Height = 0.3F },
                new TextBox { Name = "KnowledgeTotatudo", DataField = "KnowledgeTotatudo", Left = 2F, Width = 1F, Height = 0.3F },
                new TextBox { Name = "ThinkingTotatudo", DataField = "ThinkingTotatudo", Left = 3F, Width = 1F, Height = 0.3F },
                new TextBox { Name = "KnowledgeTotatudoAverage", DataField = "KnowledgeTotatudoAverage", Left = 4F, Width = 1F, Height = 0.3F },
                new TextBox { Name = "ThinkingTotatudoAverage", DataField = "ThinkingTotatudoAverage", Left = 5F, Width = 1F, Height = 0.3F },
                new TextBox { Name = "AttitudeAverage", DataField = "AttitudeAverage", Left = 6F, Width = 1F, Height = 0.3F } });
            this.Sections.Add(this.pageHeader);
            this.Sections.Add(this.detail);
            this.PrintWidth = 7F;
            this.PageSettings.Margins.Left = 0.5F;
            this.PageSettings.Margins.Right = 0.5F;
        }
    }
}
