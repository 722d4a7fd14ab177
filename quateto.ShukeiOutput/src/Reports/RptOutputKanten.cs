/*
 * Builds the column layout of a section report at run time, then shades and colours each student
 * row as it prints; the layout has one row per student, columns for each KANTEN entry, its units
 * and its totals per GakkiData entry, and closing total columns. MakeHeaderDetailObject walks
 * these columns left to right with one running leftPos. Most columns get three boxes at the same
 * Left: a page-header label, a detail box bound by DataField to a data column of the same name,
 * and a report-footer box holding an average read from dtHeikinTokuten. Every added box is copied
 * from the hidden BASE_BOX template. While printing, detail_Format counts rows in m_Row and hands
 * the detail controls to SetTextABC for striping, names from Constants.KANITAI_TYPE_NAME and text
 * colours. TitleName and dtHeikinTokuten are read while columns are built, so set them first, call
 * MakeHeaderDetailObject, and only then run the report.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using GrapeCity.ActiveReports;
using GrapeCity.ActiveReports.Document.Section;
using GrapeCity.ActiveReports.SectionReportModel;
using quateto.Common.Logics;
using System.Data;
using zaltaZo.Common.Utils;
using zaltaZo.Data.Enums;
using zaltaZo.Base.Extensions;
using zaltaZo.Data.Entities;
using zaltaZo.Common.Extensions;
using zaltaZo.Data.Constants;
using quateto.ShukeiOutput.Logics;

namespace quateto.ShukeiOutput.Reports
{
    public partial class RptOutputKanten : SectionReport
    {
        #region 定数定義

        /// <summary>
        /// Width of each left-hand header label and the starting width of each KANTEN header; it
        /// equals the number column (0.35) plus the name column (1.15), so the stacked labels sit
        /// exactly over those two columns and the first data column starts at 1.5.
        /// </summary>
        private const float ___HAED_LEFT_WIDTH = 1.5f;

        /// <summary>
        /// Height of one header row and of every detail and footer cell; header rows are stacked by
        /// adding this value to topPos.
        /// </summary>
        private const float ___HEAD_DEFAULT_HEIGHT = 0.25f;

        /// <summary>
        /// Width of the number column, also the starting width of HEAD_TEST_INFO and the unit for
        /// the GakkiData label width in the NENKAN layout.
        /// </summary>
        private const float ___SYUSSEKI_BANGO_WIDTH = 0.35f;

        /// <summary>
        /// Width of every data column after the name column (unit score, total, percentage or
        /// judgement); leftPos moves by this amount per column.
        /// </summary>
        private const float ___TANGEN_WIDTH = 0.35f;

        /// <summary>
        /// Full height of the tall header labels: 1.35 for the label plus 0.25 for the allocation
        /// row, so a label this tall also covers the allocation row where its column has no
        /// allocation value. Example: a unit label at top 0.5 and height 1.6 ends at 2.1, the
        /// bottom of the allocation row that starts at 1.85.
        /// </summary>
        private const float ___TANGEN_HEIGHT = 1.6f;

        #endregion
        #region プロパティ

        public bool IsUseGakunen { get; set; }

        public bool IsReduce { get; set; }

        /// <summary>
        /// Copied into textTitleName when MakeHeaderDetailObject starts, so a value set after that
        /// call does not reach the printed title.
        /// </summary>
        public string TitleName { get; set; }

        /// <summary>
        /// Source of the footer averages; MakeHeaderDetailObject reads it once per average cell
        /// through ReportBaseLogic.GetHeikinDataTableValue with keys such as RAW_TOKUTEN_ plus
        /// codes, so it has to be filled before that call.
        /// </summary>
        public DataTable dtHeikinTokuten { get; set; }

        #endregion
        #region メンバ

        /// <summary>
        /// Supplies the GakkiData list that drives the loop inside each KANTEN entry and the total
        /// columns.
        /// </summary>
        private OutputKantenLogic OutputKantenLogic = new OutputKantenLogic(BLCLSID.OutputKantenLogic);
        /// <summary>
        /// Used at build time for the footer averages and at print time for text colours in
        /// SetTextABC.
        /// </summary>
        private ReportBaseLogic ReportBaseLogic = new ReportBaseLogic(BLCLSID.ReportBaseLogic);

        /// <summary>
        /// Count of detail rows formatted so far; its parity picks the row shade in detail_Format.
        /// </summary>
        private int m_Row = 0;

        #endregion
        #region コンストラクタ

        /// <summary>
        /// InitializeComponent creates the fixed sections, the title boxes and the hidden BASE_BOX
        /// template; the data columns are only added later by MakeHeaderDetailObject.
        /// </summary>
        public RptOutputKanten()
        {
            InitializeComponent();
        }

        #endregion
        #region メソッド


        /// <summary>
        /// Adds all dynamic columns to the page header, detail and report footer in one
        /// left-to-right pass. leftPos is the shared x position: where a column gets a header
        /// label, a bound detail box and a footer average, all three take the same Left, and
        /// leftPos then moves by one column width, so the three sections stay aligned. Vertical
        /// placement reuses kantenTopPos, tangenTopPos and haitenTopPos, which are fixed while the
        /// left labels are stacked at the start.
        /// </summary>
        public void MakeHeaderDetailObject(List<KantenHasTangenEachOfKantenData> kantenHasTangenEachOfKantenData, List<TangenData> haitenGokeiData, CurrentSettingValues setting)
        {

            // The title and the KYOKA_NAME box belong to the report header built by the designer,
            // so only their text is set here.
            this.textTitleName.Text = TitleName;
            // Reused for every allocation value written into the header; it is reset to 0 before
            // each lookup, so a GakkiData entry without matching TangenData shows 0.
            int haitenValue = 0;
            ((TextBox)this.reportHeader.Controls["KYOKA_NAME"]).Text = setting.KyokaName;

            // When GakkiCd is NENKAN an extra header row for GakkiData names is inserted and the
            // unit columns are left out; any other value gives the unit layout with no GakkiData
            // row.
            bool isDispGakki = (setting.GakkiCd == (int)GAKKI_TYPE.NENKAN) ? true : false;

            /*------------------------------------------------------------------*/
            /* 観点一覧のヘッダから配置していく
            /*------------------------------------------------------------------  */
            float leftPos = 0;
            // topPos grows as the left labels stack; kantenTopPos, tangenTopPos and haitenTopPos
            // record the tops that later columns reuse.
            float topPos = 0;
            float kantenTopPos = 0;
            float tangenTopPos = 0;
            float haitenTopPos = 0;
            TextBox addTextBox;

            // Its order becomes the column order inside each KANTEN entry and among the total
            // columns at the right.
            List<GakkiData> gakkiList = OutputKantenLogic.GetGakkiDataWithNenkan(setting);

            // Top-left label on row 0; it and the labels stacked below are all ___HAED_LEFT_WIDTH
            // wide, covering the number and name columns.
            TextBox textBox = new TextBox();
            textBox.CopyFromObject(BASE_BOX, new string[] { "Name" });
            textBox.Border.CopyFromObject(BASE_BOX.Border, new string[] { "Name" });
            textBox.Name = "HEAD_LABEL_TESTINFO";
            textBox.Text = "テスト情報";
            textBox.Top = 0;
            textBox.Left = leftPos;
            textBox.Width = ___HAED_LEFT_WIDTH;
            textBox.Height = ___HEAD_DEFAULT_HEIGHT;
            textBox.BackColor = System.Drawing.Color.LightCyan;
            textBox.Visible = true;
            textBox.Alignment = TextAlignment.Center;
            textBox.Padding = new PaddingEx(1, 1, 1, 1);
            this.pageHeader.Controls.Add(textBox);
            // topPos is now 0.25, where the KANTEN label row begins.
            topPos += textBox.Height;

            // 観点
            addTextBox = new TextBox();
            addTextBox.CopyFromObject(BASE_BOX, new string[] { "Name" });
            addTextBox.Border.CopyFromObject(BASE_BOX.Border, new string[] { "Name" });
            addTextBox.Name = "HEAD_LABEL_KANTEN";
            addTextBox.Text = "観点";
            addTextBox.Top = topPos;
            addTextBox.Left = leftPos;
            addTextBox.Width = ___HAED_LEFT_WIDTH;
            addTextBox.Height = ___HEAD_DEFAULT_HEIGHT;
            addTextBox.BackColor = System.Drawing.Color.LightCyan;
            addTextBox.Visible = true;
            addTextBox.Alignment = TextAlignment.Center;
            addTextBox.Padding = new PaddingEx(1, 1, 1, 1);
            this.pageHeader.Controls.Add(addTextBox);

            // Read back by name, this is 0.25; every KANTEN header and HEAD_LABEL_SOGO later use
            // it as their top.
            kantenTopPos = ((TextBox)this.pageHeader.Controls["HEAD_LABEL_KANTEN"]).Top;
            topPos += addTextBox.Height;

            // Only in the NENKAN layout; the extra row pushes the unit label down, so tangenTopPos
            // becomes 0.75 instead of 0.5.
            if (isDispGakki)
            {
                // 学期
                addTextBox = new TextBox();
                addTextBox.CopyFromObject(BASE_BOX, new string[] { "Name" });
                addTextBox.Border.CopyFromObject(BASE_BOX.Border, new string[] { "Name" });
                addTextBox.Name = "HEAD_LABEL_GAKKI";
                addTextBox.Text = "学期";
                addTextBox.Top = topPos;
                addTextBox.Left = leftPos;
                addTextBox.Width = ___HAED_LEFT_WIDTH;
                addTextBox.Height = ___HEAD_DEFAULT_HEIGHT;
                addTextBox.BackColor = System.Drawing.Color.LightCyan;
                addTextBox.Visible = true;
                addTextBox.Alignment = TextAlignment.Center;
                addTextBox.Padding = new PaddingEx(1, 1, 1, 1);
                this.pageHeader.Controls.Add(addTextBox);
                topPos += addTextBox.Height;
            }

            // 単元
            addTextBox = new TextBox();
            addTextBox.CopyFromObject(BASE_BOX, new string[] { "Name" });
            addTextBox.Border.CopyFromObject(BASE_BOX.Border, new string[] { "Name" });
            addTextBox.Name = "HEAD_LABEL_TANGEN";
            addTextBox.Text = "単元名";
            addTextBox.Top = topPos;
            addTextBox.Left = leftPos;
            addTextBox.Width = ___HAED_LEFT_WIDTH;
            // 1.35 tall, so the allocation row starts at 0.5 + 1.35 = 1.85, or at 0.75 + 1.35 =
            // 2.1 with the GakkiData row.
            addTextBox.Height = 1.35f;
            addTextBox.BackColor = System.Drawing.Color.LightCyan;
            addTextBox.Visible = true;
            addTextBox.Alignment = TextAlignment.Center;
            addTextBox.Padding = new PaddingEx(1, 1, 1, 1);
            this.pageHeader.Controls.Add(addTextBox);
            topPos += addTextBox.Height;

            // Top shared by the tall total, percentage and judgement labels of every later column.
            tangenTopPos = addTextBox.Top;

            // 出席番号
            addTextBox = new TextBox();
            addTextBox.CopyFromObject(BASE_BOX, new string[] { "Name" });
            addTextBox.Border.CopyFromObject(BASE_BOX.Border, new string[] { "Name" });
            addTextBox.Name = "HEAD_SYUSSEKI_BANGO";
            addTextBox.Text = "番号";
            addTextBox.Top = topPos;
            addTextBox.Left = leftPos;
            addTextBox.Width = ___SYUSSEKI_BANGO_WIDTH;
            addTextBox.Height = ___HEAD_DEFAULT_HEIGHT;
            addTextBox.BackColor = System.Drawing.Color.LightCyan;
            addTextBox.Visible = true;
            addTextBox.Alignment = TextAlignment.Center;
            addTextBox.Padding = new PaddingEx(1, 1, 1, 1);
            this.pageHeader.Controls.Add(addTextBox);

            // Allocation values of each column are placed at this top, on the same row as the
            // number and name labels.
            haitenTopPos = addTextBox.Top;

            // Detail cell bound by DataField to the data column of the same name; Top is 0 because
            // positions in the detail section are relative to each row.
            addTextBox = new TextBox();
            addTextBox.CopyFromObject(BASE_BOX, new string[] { "Name" });
            addTextBox.Border.CopyFromObject(BASE_BOX.Border, new string[] { "Name" });
            addTextBox.Name = "SYUSSEKI_BANGO";
            addTextBox.DataField = addTextBox.Name;
            addTextBox.Top = 0;
            addTextBox.Left = leftPos;
            addTextBox.Width = ___SYUSSEKI_BANGO_WIDTH;
            addTextBox.Height = ___HEAD_DEFAULT_HEIGHT;
            addTextBox.BackColor = System.Drawing.Color.White;
            addTextBox.Visible = true;
            addTextBox.Alignment = TextAlignment.Right;
            addTextBox.Padding = new PaddingEx(1, 1, 1, 1);
            this.detail.Controls.Add(addTextBox);

            // Footer cell under the number column, left blank so the footer row keeps the same
            // grid.
            addTextBox = new TextBox();
            addTextBox.CopyFromObject(BASE_BOX, new string[] { "Name" });
            addTextBox.Border.CopyFromObject(BASE_BOX.Border, new string[] { "Name" });
            addTextBox.Name = "FOOTER_SYUSSEKI_BANGO";
            addTextBox.Text = "";
            addTextBox.Top = 0;
            addTextBox.Left = leftPos;
            addTextBox.Width = ___SYUSSEKI_BANGO_WIDTH;
            addTextBox.Height = ___HEAD_DEFAULT_HEIGHT;
            addTextBox.BackColor = System.Drawing.Color.LightCyan;
            addTextBox.Visible = true;
            addTextBox.Alignment = TextAlignment.Right;
            addTextBox.Padding = new PaddingEx(1, 1, 1, 1);
            this.reportFooter.Controls.Add(addTextBox);
            // leftPos is now 0.35; the name column starts here.
            leftPos += addTextBox.Width;

            // 生徒名
            addTextBox = new TextBox();
            addTextBox.CopyFromObject(BASE_BOX, new string[] { "Name" });
            addTextBox.Border.CopyFromObject(BASE_BOX.Border, new string[] { "Name" });
            addTextBox.Name = "HEAD_JIDO_NAME";
            addTextBox.Text = "名前／配点";
            addTextBox.Top = topPos;
            addTextBox.Left = leftPos;
            addTextBox.Width = 1.15f;
            addTextBox.Height = ___HEAD_DEFAULT_HEIGHT;
            addTextBox.BackColor = System.Drawing.Color.LightCyan;
            addTextBox.Visible = true;
            addTextBox.Alignment = TextAlignment.Center;
            addTextBox.Padding = new PaddingEx(1, 1, 1, 1);
            this.pageHeader.Controls.Add(addTextBox);


            // Name column of each detail row, bound by name like the number cell and left-aligned.
            addTextBox = new TextBox();
            addTextBox.CopyFromObject(BASE_BOX, new string[] { "Name" });
            addTextBox.Border.CopyFromObject(BASE_BOX.Border, new string[] { "Name" });
            addTextBox.Name = "JIDO_NAME";
            addTextBox.DataField = addTextBox.Name;
            addTextBox.Top = 0;
            addTextBox.Left = leftPos;
            addTextBox.Width = 1.15f;
            addTextBox.Height = ___HEAD_DEFAULT_HEIGHT;
            addTextBox.BackColor = System.Drawing.Color.White;
            addTextBox.Visible = true;
            addTextBox.Alignment = TextAlignment.Left;
            addTextBox.Padding = new PaddingEx(1, 1, 1, 1);
            this.detail.Controls.Add(addTextBox);

            // Footer label cell under the name column, beside the average cells added later.
            addTextBox = new TextBox();
            addTextBox.CopyFromObject(BASE_BOX, new string[] { "Name" });
            addTextBox.Border.CopyFromObject(BASE_BOX.Border, new string[] { "Name" });
            addTextBox.Name = "FOOTER_LABEL_HEIKIN";
            addTextBox.Text = "学年平均";
            addTextBox.Top = 0;
            addTextBox.Left = leftPos;
            addTextBox.Width = 1.15f;
            addTextBox.Height = ___HEAD_DEFAULT_HEIGHT;
            addTextBox.BackColor = System.Drawing.Color.LightCyan;
            addTextBox.Visible = true;
            addTextBox.Alignment = TextAlignment.Center;
            addTextBox.Padding = new PaddingEx(1, 1, 1, 1);
            this.reportFooter.Controls.Add(addTextBox);
            // leftPos becomes 1.5, equal to ___HAED_LEFT_WIDTH, so the data columns begin exactly
            // where the left labels end.
            leftPos += addTextBox.Width;


            // Header height is the last row's top plus one row: 1.85 + 0.25 = 2.1, or 2.35 with
            // the GakkiData row.
            pageHeader.Height = (topPos += addTextBox.Height);

            // ヘッダのテスト情報表示
            addTextBox = new TextBox();
            // Starts one number-column wide at leftPos 1.5 on row 0; its real width is set at the
            // end, once leftPos has reached the right edge.
            addTextBox.CopyFromObject(BASE_BOX, new string[] { "Name" });
            addTextBox.Border.CopyFromObject(BASE_BOX.Border, new string[] { "Name" });
            addTextBox.Name = "HEAD_TEST_INFO";
            addTextBox.Text = " " + setting.PrintTestInfo; ;
            addTextBox.Top = 0;
            addTextBox.Left = leftPos;
            addTextBox.Width = ___SYUSSEKI_BANGO_WIDTH;
            addTextBox.Height = ___HEAD_DEFAULT_HEIGHT;
            addTextBox.BackColor = System.Drawing.Color.LightCyan;
            addTextBox.Visible = true;
            addTextBox.Alignment = TextAlignment.Left;
            addTextBox.Border.Style = BorderLineStyle.Solid;
            this.pageHeader.Controls.Add(addTextBox);

            // 観点表示
            foreach (KantenHasTangenEachOfKantenData k in kantenHasTangenEachOfKantenData.OrderBy(x => x.ORDERNO).ToList())
            {
                // Each KANTEN entry restarts at the KANTEN row, since the previous entry left
                // topPos lower; entries are taken in ORDERNO order, which is their left-to-right
                // order.
                topPos = kantenTopPos;

                // Two-digit code used in every control name and average key of this entry, e.g.
                // KANTEN_CD 3 gives "03"; the header is found again by this name, so distinct
                // codes are needed to reach the right header.
                string kantenNo = k.KANTEN_CD.ToString("00");

                // 評価タイプ0以外の観点は、表示設定がない場合は出力しない
                if (k.HYOKA_TYPE != 0 && !(setting.DispKanitai == BOOL_YES_NO.YES && setting.TestOtherCd == 1))
                {
                    // Reached for an entry whose HYOKA_TYPE is not 0 unless DispKanitai is YES and
                    // TestOtherCd is 1; HYOKA_TYPE 0 entries never stop here.
                    continue;
                }

                // 選択した観点のみ出力する
                if (!jalleNo.Common.Logics.KantenIdHelper.ShouldShowKanten(k, setting))
                {
                    // Reached when KantenIdHelper.ShouldShowKanten returns false for this entry
                    // and setting, so such entries add no columns at all.
                    continue;
                }

                addTextBox = new TextBox();
                addTextBox.CopyFromObject(BASE_BOX, new string[] { "Name" });
                addTextBox.Border.CopyFromObject(BASE_BOX.Border, new string[] { "Name" });
                // Header over all of this entry's columns; its Width of ___HAED_LEFT_WIDTH is
                // temporary and is replaced after each GakkiData pass.
                addTextBox.Name = "HEAD_KANTEN_" + kantenNo;
                addTextBox.Text = k.KANTEN_NAME ?? "";
                addTextBox.Top = topPos;
                addTextBox.Left = leftPos;
                addTextBox.Width = ___HAED_LEFT_WIDTH;
                addTextBox.Height = ___HEAD_DEFAULT_HEIGHT;
                addTextBox.BackColor = System.Drawing.Color.LightCyan;
                addTextBox.Visible = true;
                addTextBox.Alignment = TextAlignment.Center;
                addTextBox.Padding = new PaddingEx(1, 1, 1, 1);
                this.pageHeader.Controls.Add(addTextBox);
                // topPos is now 0.5, the top of the GakkiData label or of the unit labels.
                topPos += addTextBox.Height;

                // 学期単位でループ
                foreach (GakkiData gakki in gakkiList.ToList())
                {
                    // Text form of GAKKI_CD, part of every name and average key built in this
                    // pass.
                    string gakkiCd = gakki.GAKKI_CD.ToString();
                    // Same test as isDispGakki: the NENKAN layout draws a GakkiData label here and
                    // adds no unit columns.
                    if (setting.GakkiCd == (int)GAKKI_TYPE.NENKAN)
                    {
                        // The label does not move leftPos; it sits over the columns added below in
                        // this pass. For HYOKA_TYPE 0 its width of 1.05 matches total, percentage
                        // and judgement, which are three only when DispKantenGokei is YES;
                        // otherwise 0.35 matches the lone judgement column.
                        addTextBox = new TextBox();
                        addTextBox.CopyFromObject(BASE_BOX, new string[] { "Name" });
                        addTextBox.Border.CopyFromObject(BASE_BOX.Border, new string[] { "Name" });
                        addTextBox.Name = "HEAD_KANTEN_GAKKI_" + gakkiCd + "_" + kantenNo;
                        addTextBox.Text = gakki.GAKKI_NAME ?? "";
                        addTextBox.Top = topPos;
                        addTextBox.Left = leftPos;
                        addTextBox.Width = ___SYUSSEKI_BANGO_WIDTH * ((k.HYOKA_TYPE == 0) ? 3 : 1);  // 評価タイプ0の観点は3列分の幅
                        addTextBox.Height = ___HEAD_DEFAULT_HEIGHT;
                        addTextBox.BackColor = System.Drawing.Color.LightCyan;
                        addTextBox.Visible = true;
                        addTextBox.Alignment = TextAlignment.Center;
                        addTextBox.Padding = new PaddingEx(1, 1, 1, 1);
                        this.pageHeader.Controls.Add(addTextBox);
                    }
                    else
                    {
                        // Defaults for HYOKA_TYPE 0: a 1.35 label leaving the allocation row free,
                        // and right-aligned scores; the branch below changes both for other types.
                        float editHeight = 1.35f;
                        TextAlignment editAnothorTextAlign = TextAlignment.Right;
                        if (k.HYOKA_TYPE != 0)
                        {
                            editHeight = ___TANGEN_HEIGHT;  // 評価タイプ0以外の観点は配点欄がないため、高さを調整
                            editAnothorTextAlign = TextAlignment.Center;
                        }

                        // Unit columns in ORDERNO order, one per TangenEachOfKantenData; each adds
                        // a label, an allocation cell for HYOKA_TYPE 0, a bound score cell and a
                        // footer average, then moves leftPos by 0.35.
                        foreach (TangenEachOfKantenData t in k.TangenEachOfKantenData.OrderBy(o => o.ORDERNO).ToList())
                        {
                            string tangenCd = t.TANGEN_CD;

                            // 単元
                            addTextBox = new TextBox();
                            addTextBox.CopyFromObject(BASE_BOX, new string[] { "Name" });
                            addTextBox.Border.CopyFromObject(BASE_BOX.Border, new string[] { "Name" });
                            // The name joins GAKKI_CD, kantenNo and TANGEN_CD, so the same
                            // TANGEN_CD under another entry or GakkiData gives a separate control.
                            addTextBox.Name = "HEAD_TANGEN_" + gakkiCd + "_" + kantenNo + "_" + tangenCd;
                            // The text is passed through VerticalWrite while VerticalText stays
                            // false, unlike the total labels, which set VerticalText to true.
                            addTextBox.Text = zaltaZo.Common.Extensions.StringExtensions.VerticalWrite(t.TANGEN_NAME);
                            addTextBox.Top = topPos;
                            addTextBox.Left = leftPos;
                            addTextBox.Width = ___TANGEN_WIDTH;
                            addTextBox.Height = editHeight;
                            addTextBox.BackColor = System.Drawing.Color.LightCyan;
                            addTextBox.Visible = true;
                            addTextBox.MultiLine = true;
                            addTextBox.VerticalText = false;
                            addTextBox.VerticalAlignment = VerticalTextAlignment.Top;
                            addTextBox.Alignment = TextAlignment.Center;
                            addTextBox.Padding = new PaddingEx(1, 1, 1, 1);
                            this.pageHeader.Controls.Add(addTextBox);

                            // 配点
                            if (k.HYOKA_TYPE == 0)
                            {
                                // Only HYOKA_TYPE 0 units get an allocation cell, on the row at
                                // haitenTopPos; labels of other units already reach down over that
                                // row.
                                addTextBox = new TextBox();
                                addTextBox.CopyFromObject(BASE_BOX, new string[] { "Name" });
                                addTextBox.Border.CopyFromObject(BASE_BOX.Border, new string[] { "Name" });
                                addTextBox.Name = "HEAD_HAITEN_" + gakkiCd + "_" + kantenNo + "_" + tangenCd;
                                addTextBox.Text = t.KANTEN_OMOMI_HAITEN + "" ?? "";
                                addTextBox.Top = haitenTopPos;
                                addTextBox.Left = leftPos;
                                addTextBox.Width = ___TANGEN_WIDTH;
                                addTextBox.Height = ___HEAD_DEFAULT_HEIGHT;
                                addTextBox.BackColor = System.Drawing.Color.LightCyan;
                                addTextBox.Visible = true;
                                addTextBox.Alignment = TextAlignment.Center; //Centerに設定
                                addTextBox.Padding = new PaddingEx(1, 1, 1, 1);
                                this.pageHeader.Controls.Add(addTextBox);
                            }

                            // 生徒得点
                            addTextBox = new TextBox();
                            addTextBox.CopyFromObject(BASE_BOX, new string[] { "Name" });
                            addTextBox.Border.CopyFromObject(BASE_BOX.Border, new string[] { "Name" });
                            // Bound score cell, e.g. GAKKI_CD 1, kantenNo "03" and TANGEN_CD "X"
                            // give TOKUTEN_1_03_X, which is both the control name and the data
                            // column it reads.
                            addTextBox.Name = "TOKUTEN_" + gakkiCd + "_" + kantenNo + "_" + tangenCd;
                            addTextBox.DataField = addTextBox.Name;
                            addTextBox.Top = 0;
                            addTextBox.Left = leftPos;
                            addTextBox.Width = ___TANGEN_WIDTH;
                            addTextBox.Height = ___HEAD_DEFAULT_HEIGHT;
                            addTextBox.BackColor = System.Drawing.Color.White;
                            addTextBox.Visible = true;
                            // Right-aligned for HYOKA_TYPE 0 and centred for other types, as
                            // chosen before this loop.
                            addTextBox.Alignment = editAnothorTextAlign;
                            addTextBox.Padding = new PaddingEx(1, 1, 1, 1);
                            this.detail.Controls.Add(addTextBox);

                            // 学年平均
                            addTextBox = new TextBox();
                            addTextBox.CopyFromObject(BASE_BOX, new string[] { "Name" });
                            addTextBox.Border.CopyFromObject(BASE_BOX.Border, new string[] { "Name" });
                            addTextBox.Name = "HEIKIN_TOKUTEN_" + gakkiCd + "_" + kantenNo + "_" + tangenCd;

                            // The average is looked up under a RAW_TOKUTEN_ key, not under this
                            // control's HEIKIN_ name, and is written once as fixed text.
                            addTextBox.Text = ReportBaseLogic.GetHeikinDataTableValue(dtHeikinTokuten, "RAW_TOKUTEN_" + gakkiCd + "_" + kantenNo + "_" + tangenCd);
                            addTextBox.Top = 0;
                            addTextBox.Left = leftPos;
                            addTextBox.Width = ___TANGEN_WIDTH;
                            addTextBox.Height = ___HEAD_DEFAULT_HEIGHT;
                            addTextBox.BackColor = System.Drawing.Color.LightCyan;
                            addTextBox.Visible = true;
                            addTextBox.Alignment = TextAlignment.Right;
                            addTextBox.Padding = new PaddingEx(1, 1, 1, 1);
                            this.reportFooter.Controls.Add(addTextBox);
                            // Moves by the constant rather than by the box width; both are 0.35
                            // here.
                            leftPos += ___TANGEN_WIDTH;
                        }
                    }

                    // 評価タイプ0の観点のみ
                    if (k.HYOKA_TYPE == 0)
                    {
                        // Allocation totals for this GakkiData come from the first TangenData with
                        // a matching GAKKI_CD; HaitenList is indexed by KANTEN_CD itself.
                        TangenData haiten = null;
                        haitenValue = 0;
                        haiten = haitenGokeiData.FirstOrDefault(q => q.GAKKI_CD == gakki.GAKKI_CD);
                        if (haiten != null)
                        {
                            haitenValue = haiten.HaitenList[k.KANTEN_CD].Value;   // 観点別総得点
                        }

                        /* 観点別総得点列 */
                        if (setting.DispKantenGokei == BOOL_YES_NO.YES)
                        {
                            // The total column set (label, allocation, bound total and footer
                            // average) exists only when DispKantenGokei is YES; the percentage and
                            // judgement columns follow it either way.
                            addTextBox = new TextBox();
                            addTextBox.CopyFromObject(BASE_BOX, new string[] { "Name" });
                            addTextBox.Border.CopyFromObject(BASE_BOX.Border, new string[] { "Name" });
                            addTextBox.Name = "HEAD_GOUKEI_" + gakkiCd + "_" + kantenNo;
                            addTextBox.Text = zaltaZo.Common.Extensions.StringExtensions.VerticalWrite("合計");
                            // Starts at tangenTopPos and is 1.35 tall, ending at haitenTopPos so
                            // that the allocation cell fits below it.
                            addTextBox.Top = tangenTopPos;
                            addTextBox.Left = leftPos;
                            addTextBox.Width = ___TANGEN_WIDTH;
                            addTextBox.Height = 1.35f;
                            addTextBox.BackColor = System.Drawing.Color.LightCyan;
                            addTextBox.Visible = true;
                            addTextBox.MultiLine = true;
                            addTextBox.VerticalText = true;
                            addTextBox.VerticalAlignment = VerticalTextAlignment.Middle;
                            addTextBox.Alignment = TextAlignment.Center;
                            addTextBox.Padding = new PaddingEx(1, 1, 1, 1);
                            this.pageHeader.Controls.Add(addTextBox);

                            // 配点
                            addTextBox = new TextBox();
                            addTextBox.CopyFromObject(BASE_BOX, new string[] { "Name" });
                            addTextBox.Border.CopyFromObject(BASE_BOX.Border, new string[] { "Name" });
                            addTextBox.Name = "HEAD_HAITEN_GOKEI_" + gakkiCd + "_" + kantenNo;
                            addTextBox.Text = haitenValue + "" ?? "";
                            addTextBox.Top = haitenTopPos;
                            addTextBox.Left = leftPos;
                            addTextBox.Width = ___TANGEN_WIDTH;
                            addTextBox.Height = ___HEAD_DEFAULT_HEIGHT;
                            addTextBox.BackColor = System.Drawing.Color.LightCyan;
                            addTextBox.Visible = true;
                            addTextBox.Alignment = TextAlignment.Center; //Centerに設定
                            addTextBox.Padding = new PaddingEx(1, 1, 1, 1);
                            this.pageHeader.Controls.Add(addTextBox);

                            // 観点別総得点
                            addTextBox = new TextBox();
                            addTextBox.CopyFromObject(BASE_BOX, new string[] { "Name" });
                            addTextBox.Border.CopyFromObject(BASE_BOX.Border, new string[] { "Name" });
                            addTextBox.Name = "KANTEN_GOKEI_" + gakkiCd + "_" + kantenNo;
                            // Bound per-entry total for this GakkiData, e.g. KANTEN_GOKEI_1_03.
                            addTextBox.DataField = addTextBox.Name;
                            addTextBox.Top = 0;
                            addTextBox.Left = leftPos;
                            addTextBox.Width = ___TANGEN_WIDTH;
                            addTextBox.Height = ___HEAD_DEFAULT_HEIGHT;
                            addTextBox.BackColor = System.Drawing.Color.White;
                            addTextBox.Visible = true;
                            addTextBox.Alignment = TextAlignment.Center;
                            addTextBox.Padding = new PaddingEx(1, 1, 1, 1);
                            this.detail.Controls.Add(addTextBox);

                            // 観点別平均
                            addTextBox = new TextBox();
                            addTextBox.CopyFromObject(BASE_BOX, new string[] { "Name" });
                            addTextBox.Border.CopyFromObject(BASE_BOX.Border, new string[] { "Name" });
                            addTextBox.Name = "HEIKIN_KANTEN_GOKEI_" + gakkiCd + "_" + kantenNo;
                            // The average key RAW_KANTEN_GOKEI_ differs from this control's name,
                            // as with the unit averages.
                            addTextBox.Text = ReportBaseLogic.GetHeikinDataTableValue(dtHeikinTokuten, "RAW_KANTEN_GOKEI_" + gakkiCd + "_" + kantenNo);
                            addTextBox.Top = 0;
                            addTextBox.Left = leftPos;
                            addTextBox.Width = ___TANGEN_WIDTH;
                            addTextBox.Height = ___HEAD_DEFAULT_HEIGHT;
                            addTextBox.BackColor = System.Drawing.Color.LightCyan;
                            addTextBox.Visible = true;
                            addTextBox.Alignment = TextAlignment.Right;
                            addTextBox.Padding = new PaddingEx(1, 1, 1, 1);
                            this.reportFooter.Controls.Add(addTextBox);
                            leftPos += ___TANGEN_WIDTH;
                        }

                        /* 到達度％列 */
                        // 到達度%ラベル
                        addTextBox = new TextBox();
                        // The percentage label is 1.6 tall and reaches the bottom of the
                        // allocation row, since this column shows no allocation value.
                        addTextBox.CopyFromObject(BASE_BOX, new string[] { "Name" });
                        addTextBox.Border.CopyFromObject(BASE_BOX.Border, new string[] { "Name" });
                        addTextBox.Name = "HEAD_TOUTATU_" + gakkiCd + "_" + kantenNo;
                        addTextBox.Text = zaltaZo.Common.Extensions.StringExtensions.VerticalWrite("到達度％");
                        addTextBox.Top = tangenTopPos;
                        addTextBox.Left = leftPos;
                        addTextBox.Width = ___TANGEN_WIDTH;
                        addTextBox.Height = ___TANGEN_HEIGHT;
                        addTextBox.BackColor = System.Drawing.Color.LightCyan;
                        addTextBox.Visible = true;
                        addTextBox.MultiLine = true;
                        addTextBox.VerticalText = true;
                        addTextBox.VerticalAlignment = VerticalTextAlignment.Middle;
                        addTextBox.Alignment = TextAlignment.Center;
                        addTextBox.Padding = new PaddingEx(1, 1, 1, 1);
                        this.pageHeader.Controls.Add(addTextBox);

                        // 到達度%
                        addTextBox = new TextBox();
                        addTextBox.CopyFromObject(BASE_BOX, new string[] { "Name" });
                        addTextBox.Border.CopyFromObject(BASE_BOX.Border, new string[] { "Name" });
                        addTextBox.Name = "KANTEN_TOTATU_" + gakkiCd + "_" + kantenNo;
                        addTextBox.DataField = addTextBox.Name;
                        addTextBox.Top = 0;
                        addTextBox.Left = leftPos;
                        addTextBox.Width = ___TANGEN_WIDTH;
                        addTextBox.Height = ___HEAD_DEFAULT_HEIGHT;
                        addTextBox.BackColor = System.Drawing.Color.White;
                        addTextBox.Visible = true;
                        addTextBox.Alignment = TextAlignment.Right;
                        addTextBox.Padding = new PaddingEx(1, 1, 1, 1);
                        this.detail.Controls.Add(addTextBox);

                        // 到達度平均
                        addTextBox = new TextBox();
                        addTextBox.CopyFromObject(BASE_BOX, new string[] { "Name" });
                        addTextBox.Border.CopyFromObject(BASE_BOX.Border, new string[] { "Name" });
                        addTextBox.Name = "HEIKIN_KANTEN_TOTATU_" + gakkiCd + "_" + kantenNo;
                        // Here the key is the detail field name KANTEN_TOTATU_ itself, without a
                        // RAW_ prefix.
                        addTextBox.Text = ReportBaseLogic.GetHeikinDataTableValue(dtHeikinTokuten, "KANTEN_TOTATU_" + gakkiCd + "_" + kantenNo);
                        addTextBox.Top = 0;
                        addTextBox.Left = leftPos;
                        addTextBox.Width = ___TANGEN_WIDTH;
                        addTextBox.Height = ___HEAD_DEFAULT_HEIGHT;
                        addTextBox.BackColor = System.Drawing.Color.LightCyan;
                        addTextBox.Visible = true;
                        addTextBox.Alignment = TextAlignment.Right;
                        addTextBox.Padding = new PaddingEx(1, 1, 1, 1);
                        this.reportFooter.Controls.Add(addTextBox);
                        leftPos += ___TANGEN_WIDTH;

                    }

                    // 判定ラベル
                    addTextBox = new TextBox();
                    // The judgement column is added for every shown entry in every GakkiData pass,
                    // whatever HYOKA_TYPE is; in the NENKAN layout with HYOKA_TYPE other than 0 it
                    // is the only column.
                    addTextBox.CopyFromObject(BASE_BOX, new string[] { "Name" });
                    addTextBox.Border.CopyFromObject(BASE_BOX.Border, new string[] { "Name" });
                    addTextBox.Name = "HEAD_HANTEI_" + gakkiCd + "_" + kantenNo;
                    addTextBox.Text = zaltaZo.Common.Extensions.StringExtensions.VerticalWrite("判定");
                    addTextBox.Top = tangenTopPos;
                    addTextBox.Left = leftPos;
                    addTextBox.Width = ___TANGEN_WIDTH;
                    addTextBox.Height = ___TANGEN_HEIGHT;
                    addTextBox.BackColor = System.Drawing.Color.LightCyan;
                    addTextBox.Visible = true;
                    addTextBox.MultiLine = true;
                    addTextBox.VerticalText = true;
                    addTextBox.VerticalAlignment = VerticalTextAlignment.Middle;
                    addTextBox.Alignment = TextAlignment.Center;
                    addTextBox.Padding = new PaddingEx(1, 1, 1, 1);
                    this.pageHeader.Controls.Add(addTextBox);


                    // 判定
                    addTextBox = new TextBox();
                    addTextBox.CopyFromObject(BASE_BOX, new string[] { "Name" });
                    addTextBox.Border.CopyFromObject(BASE_BOX.Border, new string[] { "Name" });
                    addTextBox.Name = "KANTEN_HANTEI_" + gakkiCd + "_" + kantenNo;
                    addTextBox.DataField = addTextBox.Name;
                    addTextBox.Top = 0;
                    addTextBox.Left = leftPos;
                    addTextBox.Width = ___TANGEN_WIDTH;
                    addTextBox.Height = ___HEAD_DEFAULT_HEIGHT;
                    addTextBox.BackColor = System.Drawing.Color.White;
                    addTextBox.Visible = true;
                    addTextBox.Alignment = TextAlignment.Center;
                    addTextBox.Padding = new PaddingEx(1, 1, 1, 1);
                    this.detail.Controls.Add(addTextBox);

                    // 判定平均
                    addTextBox = new TextBox();
                    addTextBox.CopyFromObject(BASE_BOX, new string[] { "Name" });
                    addTextBox.Border.CopyFromObject(BASE_BOX.Border, new string[] { "Name" });
                    addTextBox.Name = "HEIKIN_KANTEN_HANTEI_" + gakkiCd + "_" + kantenNo;
                    // No average is shown for judgements; the footer cell stays empty but keeps
                    // the grid.
                    addTextBox.Text = "";
                    addTextBox.Top = 0;
                    addTextBox.Left = leftPos;
                    addTextBox.Width = ___TANGEN_WIDTH;
                    addTextBox.Height = ___HEAD_DEFAULT_HEIGHT;
                    addTextBox.BackColor = System.Drawing.Color.LightCyan;
                    addTextBox.Visible = true;
                    addTextBox.Alignment = TextAlignment.Right;
                    addTextBox.Padding = new PaddingEx(1, 1, 1, 1);
                    this.reportFooter.Controls.Add(addTextBox);
                    // After this step leftPos is past the entry's last column for this pass, and
                    // the next line stretches the entry header from its Left to there. It runs
                    // once per pass, so the last pass sets the final width. Example: one
                    // GakkiData, two units, HYOKA_TYPE 0 and DispKantenGokei YES give 2 × 0.35 + 3
                    // × 0.35 = 1.75.
                    leftPos += ___TANGEN_WIDTH;

                    // 観点ヘッダのサイズ調整
                    ((TextBox)this.pageHeader.Controls["HEAD_KANTEN_" + kantenNo]).Width = leftPos - ((TextBox)this.pageHeader.Controls["HEAD_KANTEN_" + kantenNo]).Left;
                }
            }

            /* 総合ラベル */
            addTextBox = new TextBox();
            // Label over all closing total columns on the KANTEN row; its width is set after the
            // loop below.
            addTextBox.CopyFromObject(BASE_BOX, new string[] { "Name" });
            addTextBox.Border.CopyFromObject(BASE_BOX.Border, new string[] { "Name" });
            addTextBox.Name = "HEAD_LABEL_SOGO";
            addTextBox.Text = "総得点";
            addTextBox.Top = kantenTopPos;
            addTextBox.Left = leftPos;
            addTextBox.Width = ___HAED_LEFT_WIDTH;
            addTextBox.Height = ___HEAD_DEFAULT_HEIGHT;
            addTextBox.BackColor = System.Drawing.Color.LightCyan;
            addTextBox.Visible = true;
            addTextBox.Alignment = TextAlignment.Center;
            addTextBox.Padding = new PaddingEx(1, 1, 1, 1);
            this.pageHeader.Controls.Add(addTextBox);

            // The allocation value is reset for each term of the overall columns, so neither a
            // viewpoint's total nor an earlier term's is reused here.
            /* 総合列 */
            foreach (GakkiData gakki in gakkiList.ToList())
            {
                // gakkiCd names every control and average key of this total set.
                string gakkiCd = gakki.GAKKI_CD.ToString();
                haitenValue = 0;
                TangenData haiten = haitenGokeiData.FirstOrDefault(q => q.GAKKI_CD == gakki.GAKKI_CD);
                if (haiten != null)
                {
                    // HAITEN_GOKEI is read by name through GetPropertyValue and cast to int;
                    // without a matching TangenData the value stays 0.
                    haitenValue = (int)haiten.GetPropertyValue("HAITEN_GOKEI");   // 総得点
                }

                /* ラベル */
                if (isDispGakki)
                {
                    // Width 1.05 spans this pass's three total columns, score, percentage and
                    // judgement, one row below the KANTEN row.
                    addTextBox = new TextBox();
                    addTextBox.CopyFromObject(BASE_BOX, new string[] { "Name" });
                    addTextBox.Border.CopyFromObject(BASE_BOX.Border, new string[] { "Name" });
                    addTextBox.Name = "HEAD_LABEL_SOGO_GAKKI_" + gakkiCd;
                    addTextBox.Text = gakki.GAKKI_NAME ?? "";
                    addTextBox.Top = kantenTopPos + ___HEAD_DEFAULT_HEIGHT;
                    addTextBox.Left = leftPos;
                    addTextBox.Width = 1.05f;
                    addTextBox.Height = ___HEAD_DEFAULT_HEIGHT;
                    addTextBox.BackColor = System.Drawing.Color.LightCyan;
                    addTextBox.Visible = true;
                    addTextBox.Alignment = TextAlignment.Center;
                    addTextBox.Padding = new PaddingEx(1, 1, 1, 1);
                    this.pageHeader.Controls.Add(addTextBox);
                }

                /* 総合ヘッダ */
                addTextBox = new TextBox();
                // From here each GakkiData gets three columns with no condition, score with its
                // allocation total, percentage and judgement, so leftPos moves 1.05 per pass.
                addTextBox.CopyFromObject(BASE_BOX, new string[] { "Name" });
                addTextBox.Border.CopyFromObject(BASE_BOX.Border, new string[] { "Name" });
                addTextBox.Name = "HEAD_SOGO_GOKEI_" + gakkiCd;
                addTextBox.Text = zaltaZo.Common.Extensions.StringExtensions.VerticalWrite("得点");
                addTextBox.Top = tangenTopPos;
                addTextBox.Left = leftPos;
                addTextBox.Width = ___TANGEN_WIDTH;
                addTextBox.Height = 1.35f;
                addTextBox.BackColor = System.Drawing.Color.LightCyan;
                addTextBox.Visible = true;
                addTextBox.MultiLine = true;
                addTextBox.VerticalText = true;
                addTextBox.VerticalAlignment = VerticalTextAlignment.Middle;
                addTextBox.Alignment = TextAlignment.Center;
                addTextBox.Padding = new PaddingEx(1, 1, 1, 1);
                this.pageHeader.Controls.Add(addTextBox);

                // 総得点の配点
                addTextBox = new TextBox();
                addTextBox.CopyFromObject(BASE_BOX, new string[] { "Name" });
                addTextBox.Border.CopyFromObject(BASE_BOX.Border, new string[] { "Name" });
                addTextBox.Name = "HEAD_SOGO_HAITEN_GOKEI_" + gakkiCd;
                addTextBox.Text = haitenValue + "" ?? "";
                addTextBox.Top = haitenTopPos;
                addTextBox.Left = leftPos;
                addTextBox.Width = ___TANGEN_WIDTH;
                addTextBox.Height = ___HEAD_DEFAULT_HEIGHT;
                addTextBox.BackColor = System.Drawing.Color.LightCyan;
                addTextBox.Visible = true;
                addTextBox.Alignment = TextAlignment.Center; //Centerに設定
                addTextBox.Padding = new PaddingEx(1, 1, 1, 1);
                this.pageHeader.Controls.Add(addTextBox);

                // 総合得点
                addTextBox = new TextBox();
                addTextBox.CopyFromObject(BASE_BOX, new string[] { "Name" });
                addTextBox.Border.CopyFromObject(BASE_BOX.Border, new string[] { "Name" });
                // Bound overall score cell, e.g. SOGO_GOKEI_1 for GAKKI_CD 1.
                addTextBox.Name = "SOGO_GOKEI_" + gakkiCd;
                addTextBox.DataField = addTextBox.Name;
                addTextBox.Top = 0;
                addTextBox.Left = leftPos;
                addTextBox.Width = ___TANGEN_WIDTH;
                addTextBox.Height = ___HEAD_DEFAULT_HEIGHT;
                addTextBox.BackColor = System.Drawing.Color.White;
                addTextBox.Visible = true;
                addTextBox.Alignment = TextAlignment.Center;
                addTextBox.Padding = new PaddingEx(1, 1, 1, 1);
                this.detail.Controls.Add(addTextBox);

                // 総合平均
                addTextBox = new TextBox();
                addTextBox.CopyFromObject(BASE_BOX, new string[] { "Name" });
                addTextBox.Border.CopyFromObject(BASE_BOX.Border, new string[] { "Name" });
                addTextBox.Name = "HEIKIN_SOGO_GOKEI_" + gakkiCd;
                // The footer key SOGO_GOKEI_ matches the detail field name.
                addTextBox.Text = ReportBaseLogic.GetHeikinDataTableValue(dtHeikinTokuten, "SOGO_GOKEI_" + gakkiCd);
                addTextBox.Top = 0;
                addTextBox.Left = leftPos;
                addTextBox.Width = ___TANGEN_WIDTH;
                addTextBox.Height = ___HEAD_DEFAULT_HEIGHT;
                addTextBox.BackColor = System.Drawing.Color.LightCyan;
                addTextBox.Visible = true;
                addTextBox.Alignment = TextAlignment.Right;
                addTextBox.Padding = new PaddingEx(1, 1, 1, 1);
                this.reportFooter.Controls.Add(addTextBox);
                leftPos += ___TANGEN_WIDTH;

                /* 総合到達度％列 */
                // 総合到達度%ラベル
                addTextBox = new TextBox();
                addTextBox.CopyFromObject(BASE_BOX, new string[] { "Name" });
                addTextBox.Border.CopyFromObject(BASE_BOX.Border, new string[] { "Name" });
                addTextBox.Name = "HEAD_SOGO_TOUTATU_" + gakkiCd;
                addTextBox.Text = zaltaZo.Common.Extensions.StringExtensions.VerticalWrite("到達度％");
                // 1.6 tall like the per-entry percentage label, covering the allocation row.
                addTextBox.Top = tangenTopPos;
                addTextBox.Left = leftPos;
                addTextBox.Width = ___TANGEN_WIDTH;
                addTextBox.Height = ___TANGEN_HEIGHT;
                addTextBox.BackColor = System.Drawing.Color.LightCyan;
                addTextBox.Visible = true;
                addTextBox.MultiLine = true;
                addTextBox.VerticalText = true;
                addTextBox.VerticalAlignment = VerticalTextAlignment.Middle;
                addTextBox.Alignment = TextAlignment.Center;
                addTextBox.Padding = new PaddingEx(1, 1, 1, 1);
                this.pageHeader.Controls.Add(addTextBox);

                // 総合到達度%
                addTextBox = new TextBox();
                addTextBox.CopyFromObject(BASE_BOX, new string[] { "Name" });
                addTextBox.Border.CopyFromObject(BASE_BOX.Border, new string[] { "Name" });
                addTextBox.Name = "SOGO_TOTATU_" + gakkiCd;
                addTextBox.DataField = addTextBox.Name;
                addTextBox.Top = 0;
                addTextBox.Left = leftPos;
                addTextBox.Width = ___TANGEN_WIDTH;
                addTextBox.Height = ___HEAD_DEFAULT_HEIGHT;
                addTextBox.BackColor = System.Drawing.Color.White;
                addTextBox.Visible = true;
                addTextBox.Alignment = TextAlignment.Right;
                addTextBox.Padding = new PaddingEx(1, 1, 1, 1);
                this.detail.Controls.Add(addTextBox);

                // 総合到達度平均
                addTextBox = new TextBox();
                addTextBox.CopyFromObject(BASE_BOX, new string[] { "Name" });
                addTextBox.Border.CopyFromObject(BASE_BOX.Border, new string[] { "Name" });
                addTextBox.Name = "HEIKIN_SOGO_TOTATU_" + gakkiCd;
                // The footer key is again the detail field name, SOGO_TOTATU_ plus gakkiCd.
                addTextBox.Text = ReportBaseLogic.GetHeikinDataTableValue(dtHeikinTokuten, "SOGO_TOTATU_" + gakkiCd);
                addTextBox.Top = 0;
                addTextBox.Left = leftPos;
                addTextBox.Width = ___TANGEN_WIDTH;
                addTextBox.Height = ___HEAD_DEFAULT_HEIGHT;
                addTextBox.BackColor = System.Drawing.Color.LightCyan;
                addTextBox.Visible = true;
                addTextBox.Alignment = TextAlignment.Right;
                addTextBox.Padding = new PaddingEx(1, 1, 1, 1);
                this.reportFooter.Controls.Add(addTextBox);
                leftPos += ___TANGEN_WIDTH;

                // 総合判定ラベル
                addTextBox = new TextBox();
                addTextBox.CopyFromObject(BASE_BOX, new string[] { "Name" });
                addTextBox.Border.CopyFromObject(BASE_BOX.Border, new string[] { "Name" });
                addTextBox.Name = "HEAD_SOGO_HANTEI_" + gakkiCd;
                addTextBox.Text = zaltaZo.Common.Extensions.StringExtensions.VerticalWrite("判定");
                addTextBox.Top = tangenTopPos;
                addTextBox.Left = leftPos;
                addTextBox.Width = ___TANGEN_WIDTH;
                addTextBox.Height = ___TANGEN_HEIGHT;
                addTextBox.BackColor = System.Drawing.Color.LightCyan;
                addTextBox.Visible = true;
                addTextBox.MultiLine = true;
                addTextBox.VerticalText = true;
                addTextBox.VerticalAlignment = VerticalTextAlignment.Middle;
                addTextBox.Alignment = TextAlignment.Center;
                addTextBox.Padding = new PaddingEx(1, 1, 1, 1);
                this.pageHeader.Controls.Add(addTextBox);


                // 総合判定
                addTextBox = new TextBox();
                addTextBox.CopyFromObject(BASE_BOX, new string[] { "Name" });
                addTextBox.Border.CopyFromObject(BASE_BOX.Border, new string[] { "Name" });
                addTextBox.Name = "SOGO_HANTEI_" + gakkiCd;
                addTextBox.DataField = addTextBox.Name;
                addTextBox.Top = 0;
                addTextBox.Left = leftPos;
                addTextBox.Width = ___TANGEN_WIDTH;
                addTextBox.Height = ___HEAD_DEFAULT_HEIGHT;
                addTextBox.BackColor = System.Drawing.Color.White;
                addTextBox.Visible = true;
                addTextBox.Alignment = TextAlignment.Center;
                addTextBox.Padding = new PaddingEx(1, 1, 1, 1);
                this.detail.Controls.Add(addTextBox);

                // 総合判定平均
                addTextBox = new TextBox();
                addTextBox.CopyFromObject(BASE_BOX, new string[] { "Name" });
                addTextBox.Border.CopyFromObject(BASE_BOX.Border, new string[] { "Name" });
                addTextBox.Name = "HEIKIN_SOGO_HANTEI_" + gakkiCd;
                // Blank like the per-entry judgement average.
                addTextBox.Text = "";
                addTextBox.Top = 0;
                addTextBox.Left = leftPos;
                addTextBox.Width = ___TANGEN_WIDTH;
                addTextBox.Height = ___HEAD_DEFAULT_HEIGHT;
                addTextBox.BackColor = System.Drawing.Color.LightCyan;
                addTextBox.Visible = true;
                addTextBox.Alignment = TextAlignment.Right;
                addTextBox.Padding = new PaddingEx(1, 1, 1, 1);
                this.reportFooter.Controls.Add(addTextBox);
                leftPos += ___TANGEN_WIDTH;

            }

            /* 各ヘッダ幅の最終調整 */
            // 総合ヘッダのサイズ調整
            ((TextBox)this.pageHeader.Controls["HEAD_LABEL_SOGO"]).Width = leftPos - ((TextBox)this.pageHeader.Controls["HEAD_LABEL_SOGO"]).Left;
            ((TextBox)pageHeader.Controls["HEAD_TEST_INFO"]).Width = leftPos - ___HAED_LEFT_WIDTH;
            // PrintWidth is the right edge plus one spare column width. The two lines above
            // stretch HEAD_LABEL_SOGO to that edge and set HEAD_TEST_INFO to leftPos − 1.5, so it
            // runs from 1.5 to the same edge.
            this.PrintWidth = leftPos + ___TANGEN_WIDTH;

            // 学年平均表示
            if (setting.DispClassAvg == BOOL_YES_NO.YES)
            {
                // DispClassAvg only decides whether the footer with all the average cells prints;
                // the cells are built either way.
                this.reportFooter.Visible = true;
            }
            else
            {
                this.reportFooter.Visible = false;
            }
        }

        /// <summary>
        /// 評価値に対応する区分名を表示し、ABC判定などの文字色を設定する
        /// </summary>
        /// <param name="cts">処理対象リスト</param>
        /// <param name="fieldName">処理対象文字列</param>
        /// <param name="cl">設定色</param>
        protected void SetTextABC(GrapeCity.ActiveReports.SectionReportModel.ControlCollection cts, string fieldName, System.Nullable<System.Drawing.Color> cl)
        {
            // Every TextBox in the collection is handled, whether or not its name matches
            // fieldName; other control types are passed over.
            foreach (GrapeCity.ActiveReports.SectionReportModel.ARControl ctl in cts)
            {
                if (ctl is GrapeCity.ActiveReports.SectionReportModel.TextBox)
                {
                    GrapeCity.ActiveReports.SectionReportModel.TextBox tb = (GrapeCity.ActiveReports.SectionReportModel.TextBox)ctl;

                    // A null colour leaves BackColor as it is; detail_Format always passes a
                    // colour, so every detail text box is shaded.
                    if (cl != null)
                    {
                        tb.BackColor = (System.Drawing.Color)cl;
                    }

                    // Each control has its own try block, so an error on one box is logged as a
                    // warning and the loop goes on with the next box.
                    try
                    {
                        // Boxes whose name starts with fieldName are read as numbers to fill their
                        // text counterpart; all other boxes only have NaN values cleared.
                        if (tb.Name.StartsWith(fieldName))
                        {
                            if (tb != null && tb.Value != DBNull.Value)
                            {
                                // A value of "0", one starting with NaN, or one that does not
                                // parse as float leaves the counterpart untouched.
                                float num = 0;
                                if (tb.Value != null && !tb.Value.ToString().StartsWith("NaN"))
                                {
                                    // The number is rounded half up to pick an entry of
                                    // Constants.KANITAI_TYPE_NAME, e.g. 2.5 gives index 3 and 2.4
                                    // gives 2, and the text goes to the box named STR_ plus this
                                    // box's name, looked up in the same collection.
                                    if (!tb.Value.ToString().Equals("0") && float.TryParse(tb.Value.ToString(), out num))
                                    {
                                        ((TextBox)cts["STR_" + tb.Name]).Text = Constants.KANITAI_TYPE_NAME[(int)Math.Floor(num + 0.5)];
                                    }
                                }
                            }
                        }
                        else
                        {
                            // Values that print as NaN are blanked in every box that does not
                            // match fieldName.
                            if (tb.Value != null && tb.Value.ToString().StartsWith("NaN"))
                            {
                                tb.Text = "";
                            }
                        }

                        // 得点
                        if (tb.Name.StartsWith("TOKUTEN_") || tb.Name.Contains("_HANTEI") ||  // 判定
                             tb.Name.StartsWith("KANTEN_GOKEI_") | tb.Name.StartsWith("STR_HAITEN_"))           // 配点
                        {
                            // Boxes matching the name patterns above get their text colour from
                            // GetColorOfABC when they hold a value; the values A, B, C and 欠 are
                            // also centred.
                            if (tb != null && !tb.Value.IsNullValue())
                            {
                                tb.ForeColor = ReportBaseLogic.GetColorOfABC(tb.Value.ToString());
                                if (new string[] { "A", "B", "C", "欠" }.Contains(tb.Value))
                                {
                                    tb.Alignment = GrapeCity.ActiveReports.Document.Section.TextAlignment.Center;
                                }
                            }
                        }




                    }
                    catch (Exception err)
                    {
                        LoggerWrap.Warning(err.Message, err.StackTrace);
                    }
                }
            }
        }

        #endregion
        #region イベント

        /// <summary>
        /// Runs once for each detail row before it prints, so the colours and texts set here follow
        /// that row's values.
        /// </summary>
        private void detail_Format(object sender, System.EventArgs e)
        {
            try
            {
                // 生徒行を色分け
                m_Row++;
                // Odd rows, starting with the first (m_Row 1), get the grey 239,239,239 shade and
                // even rows stay white.
                Color cl = Color.White;
                if (m_Row % 2 == 0) cl = Color.White;
                else cl = Color.FromArgb(239, 239, 239);
                // SetTextABC paints this shade onto every detail text box and also applies the
                // row's names and colours.
                SetTextABC(this.detail.Controls, "HAITEN_00_", cl);
            }
            catch (Exception err)
            {
                LoggerWrap.Warning(err.Message, err.StackTrace);
            }
        }

        /// <summary>
        /// Left empty; the footer texts are fixed when the columns are built.
        /// </summary>
        private void reportFooter_Format(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// Left empty; KYOKA_NAME and the title are set in MakeHeaderDetailObject.
        /// </summary>
        private void reportHeader_Format(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// Left empty; the header labels are fixed at build time.
        /// </summary>
        private void pageHeader_Format(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// Left empty; nothing is prepared at report start, so MakeHeaderDetailObject has to have
        /// run before printing.
        /// </summary>
        private void RptOutputKanten_ReportStart(object sender, EventArgs e)
        {
        }

        #endregion

    }
}
