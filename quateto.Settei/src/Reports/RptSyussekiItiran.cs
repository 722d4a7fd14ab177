/*
 * Builds an attendance-list section report in code. The constructor adds a page header and a
 * one-row detail and fixes the print width. MakeHeaderDetailObject then adds a title label, plus
 * one caption label and one bound text box for each column of the data table. It adds controls on
 * every call, so it is meant to run once before the report is run.
 */
namespace quateto.Settei.Reports
{
    using GrapeCity.ActiveReports;
    using GrapeCity.ActiveReports.SectionReportModel;
    using System.Collections.Generic;
    using System.Data;
    using System.Linq;
    using System.Xml.Linq;
    using zaltaZo.Data;
    using zaltaZo.Data.Entities;

    /// <summary>
    /// 出席簿一覧の帳票。ページヘッダに学級と月、明細に児童ごとの出欠表の列を並べる。
    /// </summary>
    public class RptSyussekiItiran : SectionReport
    {
        /// <summary>
        /// Sizes are in inches, the unit of section report layout; the header is the title height
        /// plus one caption row, 0.85 in.
        /// </summary>
        private const float ROW_HEIGHT = 0.25F;
        private const float HEADER_HEIGHT = 0.6F;

        /// <summary>
        /// 帳票の既定設定
        /// </summary>
        public DefaultCustomSettingData DefaultSettingData { get; set; }

        /// <summary>
        /// 帳票のカスタム設定
        /// </summary>
        public XElement CustomSettingXML { get; set; }

        private readonly PageHeader pageHeader = new PageHeader { Name = "pageHeader", Height = HEADER_HEIGHT + ROW_HEIGHT };
        private readonly Detail detail = new Detail { Name = "detail", Height = ROW_HEIGHT };

        public RptSyussekiItiran()
        {
            this.Sections.Add(this.pageHeader);
            this.Sections.Add(this.detail);
            // 27.7 cm converts to about 10.9 inches of printable width.
            this.PrintWidth = SectionReport.CmToInch(27.7F);
        }

        /// <summary>
        /// 印刷データの列からヘッダと明細の項目を作る。Run の前に呼ぶ。
        /// </summary>
        public void MakeHeaderDetailObject(CurrentSettingValues setting, AppCache quatetoCache,
            List<SyussekiboPrintData> printData, DataTable syussekiData)
        {
            // The month is read from the first print data row only; a null or empty list gives 0,
            // and the title then leaves the month out.
            int month = printData != null && printData.Any() ? printData.First().MONTH : 0;
            this.pageHeader.Controls.Add(new Label
            {
                Name = "TITLE",
                Text = "出席簿　" + setting.ClassName + (month > 0 ? "　" + month + "月" : string.Empty),
                Width = this.PrintWidth,
                Height = HEADER_HEIGHT
            });

            var columns = syussekiData.Columns.Cast<DataColumn>().ToList();
            // Columns share the print width equally, e.g. 10 columns on 10.9 in give about 1.09 in
            // each; with no columns the width falls back to the full print width, but the loop
            // adds nothing.
            float width = columns.Count > 0 ? this.PrintWidth / columns.Count : this.PrintWidth;
            float left = 0F;
            foreach (DataColumn column in columns)
            {
                this.pageHeader.Controls.Add(new Label { Name = "HEAD_" + column.ColumnName, Text = column.Caption, Left = left, Top = HEADER_HEIGHT, Width = width, Height = ROW_HEIGHT });
                // Name and DataField both equal the column name, so the box binds to that column
                // of the data source; the header label above it shows the column's Caption.
                this.detail.Controls.Add(new TextBox { Name = column.ColumnName, DataField = column.ColumnName, Left = left, Width = width, Height = ROW_HEIGHT });
                left += width;
            }
        }
    }
}
