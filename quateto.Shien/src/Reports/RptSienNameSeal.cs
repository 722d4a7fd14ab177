/*
 * Lays out a grid of name-seal label cells on an A4 ActiveReports section report.
 * MakeHeaderDetailObject reads the label sheet's cell counts, sizes and margins in millimetres and
 * converts them to inches. For each cell it copies the hidden NameCellBorder and NameBox templates
 * into three controls stacked at the same spot: a border shape, a class-name box and a name box,
 * each bound to a numbered data field. The constructor must run InitializeComponent first, because
 * that call creates the detail section and the templates being copied. Two helpers set the back
 * color of text boxes in a control collection.
 */
using System;
using System.Collections.Generic;

using zaltaZo;
using zaltaZo.Data.Entities;
using zaltaZo.Base;
using zaltaZo.Base.Extensions;
using GrapeCity.ActiveReports;
using GrapeCity.ActiveReports.Document.Section;
using GrapeCity.ActiveReports.SectionReportModel;
using quateto.Common.Logics;

//*******************************************************************************************************************************************
// ネーム台を設定したい
// ネームシール印刷
//*******************************************************************************************************************************************

namespace quateto.Shien.Reports
{
    public class RptSienNameSeal : SectionReport
    {
        private const float KANTEN_WIDTH = 0.35f;
        private const float ROW_HEIGHT = 0.50f;
        //帳票サイズ関係の描画修正
        private const float KANTEN_COUNT = 6f;
        private const float KANTEN_DEF = 3f;
        private GrapeCity.ActiveReports.SectionReportModel.PageHeader pageHeader;
        private GrapeCity.ActiveReports.SectionReportModel.Detail detail;
        private GrapeCity.ActiveReports.SectionReportModel.PageFooter pageFooter;
        private GrapeCity.ActiveReports.SectionReportModel.GroupHeader groupHeader;
        private GrapeCity.ActiveReports.SectionReportModel.GroupFooter groupFooter;
        private GrapeCity.ActiveReports.SectionReportModel.Shape NameCellBorder;
        private GrapeCity.ActiveReports.SectionReportModel.TextBox NameBox;
        public bool IsReduce { get; set; }
        /// <summary>報告書のタイトル</summary>
        public string TitleName { get; set; }
        private ReportBaseLogic ReportBaseLogic = new ReportBaseLogic(zaltaZo.Data.Enums.BLCLSID.ReportBaseLogic);

        /// <summary>
        /// Builds the sections and the template controls that MakeHeaderDetailObject later copies.
        /// </summary>
        public RptSienNameSeal()
        {
            //
            // Windows フォーム デザイナ サポートに必要です。
            //
            InitializeComponent();
        }

        /// <summary>
        /// Adds controls to the detail section without removing earlier ones, so a second call
        /// leaves a second grid on top of the first. The data source needs CLASS_NAME_n and
        /// JIDO_NAME_n fields, where n is 1 up to rows × columns.
        /// </summary>
        public void MakeHeaderDetailObject(NameSealSettingValue sealSetting, CurrentSettingValues setting) 
        {
            LabelSealTypeData labelSealData = sealSetting.LABEL_SEAL_TYPE_DATA;

            GrapeCity.ActiveReports.SectionReportModel.TextBox textObj = null;
            GrapeCity.ActiveReports.SectionReportModel.Shape shapeObj = null;

            string[] skipComponents = new string[] { "Name"};

            // 行数
            int row = labelSealData.CELL_ROWS;
            // 列数
            int col = labelSealData.CELL_COLS;
            // セルの幅   
            float w = mmToInch(labelSealData.CELL_WIDTH);
            // セルの高さ
            float h = mmToInch(labelSealData.CELL_HEIGHT);
            // セルの横の間隔
            float sepW = mmToInch(labelSealData.CELL_HORIZONTAL_MARGIN);
            // セルの縦の間隔
            float sepH = mmToInch(labelSealData.CELL_VERTICAL_MARGIN);
            // 余白　上
            float top = mmToInch(labelSealData.TOP_MARGIN + sealSetting.AJUST_BOTTOM_MARGIN);
            // Cells are numbered from 1 in row-major order across the whole sheet; with 2 rows of
            // 3 columns, the second row holds cells 4, 5 and 6.
            int cnt = 1;

            // 行の処理 --->
            for (int i = 0; i < row; i++)
            {
                // 余白
                float left = mmToInch(labelSealData.LEFT_MARGIN + sealSetting.AJUST_RIGHT_MARGIN);

                // 列の処理 --->
                for (int j = 0; j < col; j++)
                {
                    string name = cnt.ToString();
                    // 印刷位置 実体のコントロール

                    // 名前セル枠線
                    shapeObj = new Shape();
                    shapeObj.CopyFromObject(NameCellBorder, skipComponents);
                    shapeObj.Name = "NAME_CELL_BORDER_" + name;
                    shapeObj.Top = top;
                    shapeObj.Left = left;
                    shapeObj.Width = w;
                    shapeObj.Height = h;
                    // The template border is hidden, so each copy shows only when the setting asks
                    // for it.
                    shapeObj.Visible = sealSetting.IS_CELL_BORDER; 
                    shapeObj.RoundingRadius = labelSealData.CELL_ROUNDING_RADIUS;
                    this.detail.Controls.Add(shapeObj);

                    //帳票サイズ関係の描画修正
                    int padLeftTop = 6;
                    // The size is chosen from CELL_HEIGHT in raw millimetres, not inches. For
                    // example, 10 mm falls in the (8, 11] band and gives 6pt with padding 2, while
                    // 15 mm gives 12pt with padding 6.
                    float fontSiz = 2f;
                    if (labelSealData.CELL_HEIGHT > 12f) {
                        fontSiz = 12f;
                    } else if (labelSealData.CELL_HEIGHT > 11f && labelSealData.CELL_HEIGHT <= 12f) {
                        fontSiz = 7f;
                        padLeftTop = 2;
                    } else if (labelSealData.CELL_HEIGHT > 8f && labelSealData.CELL_HEIGHT <= 11f) {
                        fontSiz = 6f;
                        padLeftTop = 2;
                    } else if (labelSealData.CELL_HEIGHT <= 8f) {
                        fontSiz = 4f;
                        padLeftTop = 2;
                    }

                    // クラスセル
                    textObj = new GrapeCity.ActiveReports.SectionReportModel.TextBox();
                    textObj.CopyFromObject(NameBox, skipComponents);
                    textObj.Name = "CLASS_BOX_" + name;
                    textObj.DataField = "CLASS_NAME_" + name;
                    textObj.Top = top;
                    textObj.Text = "";
                    textObj.Left = left;
                    textObj.Width = w;　
                    textObj.Height = h;
                    textObj.VerticalAlignment = VerticalTextAlignment.Top;
                    textObj.Alignment = TextAlignment.Left;
                    textObj.Visible = sealSetting.IS_CLASS_NAME;
                    //帳票サイズ関係の描画修正
                    textObj.Font = new System.Drawing.Font(sealSetting.FONT_NAME, fontSiz);
                    // padLeftTop goes into the first two padding positions; the other two stay 0.
                    textObj.Padding = new PaddingEx(padLeftTop, padLeftTop, 0, 0);
                    this.detail.Controls.Add(textObj);

                    // 名前
                    textObj = new GrapeCity.ActiveReports.SectionReportModel.TextBox();
                    textObj.CopyFromObject(NameBox, skipComponents);
                    textObj.Name = "NAME_BOX_" + name;
                    textObj.DataField = "JIDO_NAME_" + name;
                    textObj.Top = top;
                    textObj.Text = "";
                    textObj.Left = left;
                    textObj.Width = w;
                    textObj.Height = h;
                    // The name box takes its size from the sheet's FONT_SIZE, not from the height
                    // bands above.
                    textObj.Font = new System.Drawing.Font(sealSetting.FONT_NAME, labelSealData.FONT_SIZE);
                    // Set explicitly because the copied template is hidden.
                    textObj.Visible = true;
                    this.detail.Controls.Add(textObj);

                    cnt++;
                    // The gap is added only between columns. With w = 1 in, sepW = 0.1 in and 3
                    // columns, the lefts are L, L + 1.1 and L + 2.2.
                    left = left + w + (j == col - 1 ? 0 : sepW);
                }

                // top carries over from row to row, while left is reset at the start of each row;
                // the vertical gap is skipped after the last row.
                top = top + h + (i == row - 1 ? 0 : sepH);
            }
            // Replaces the design-time width of 7.874 with about the full A4 size, so the whole
            // sheet fits in one detail band.
            this.PrintWidth = 8.27f;     // ﾌﾟﾘﾝﾄ可能領域 横
            this.detail.Height = 11.68f; // ﾌﾟﾘﾝﾄ可能領域 縦
        }

        private float mmToInch(float mm)
        {
            // There are 25.4 mm to an inch; for example, 12.7 mm becomes 0.5 in.
            return mm / 25.4f;
        }

        /// <summary>
        /// Wired to detail.Format in InitializeComponent; it does nothing.
        /// </summary>
        private void detail_Format(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// Sets BackColor on every TextBox in the collection and leaves any other control
        /// unchanged.
        /// </summary>
        protected void SetTextBackColor(GrapeCity.ActiveReports.SectionReportModel.ControlCollection cts, System.Drawing.Color cl)
        {
            foreach ( ARControl c in cts )
            {
                if (c is GrapeCity.ActiveReports.SectionReportModel.TextBox)
                {
                    TextBox t = (TextBox)c;
                    t.BackColor = cl;
                }
            }
        }

        /// <summary>
        /// Works like SetTextBackColor, but a null color leaves every box's color as it is.
        /// </summary>
        protected void SetTextABC(GrapeCity.ActiveReports.SectionReportModel.ControlCollection cts, System.Drawing.Color? cl)
        {
            foreach (ARControl c in cts)
            {
                if (c is GrapeCity.ActiveReports.SectionReportModel.TextBox)
                {
                    TextBox t = (TextBox)c;
                    if (cl.HasValue)
                    {
                        t.BackColor = cl.Value;
                    }
                }
            }
        }

        protected override void Dispose(bool disposing)
        {
            base.Dispose(disposing);
        }

        #region Active Reports 設計ツールで生成されたコード
        /// <summary>
        /// Page, group and footer sections are hidden and mostly zero-height, so the detail band
        /// carries the output. The 0.1968504 in margins equal 5 mm, and the paper size is A4
        /// portrait given in inches.
        /// </summary>
        private void InitializeComponent() {
            //
            // 必要なデザイナ変数です。
            //
            System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(RptSienNameSeal));
            this.pageHeader = new GrapeCity.ActiveReports.SectionReportModel.PageHeader();
            this.detail = new GrapeCity.ActiveReports.SectionReportModel.Detail();
            this.NameCellBorder = new GrapeCity.ActiveReports.SectionReportModel.Shape();
            this.NameBox = new GrapeCity.ActiveReports.SectionReportModel.TextBox();
            this.pageFooter = new GrapeCity.ActiveReports.SectionReportModel.PageFooter();
            this.groupHeader = new GrapeCity.ActiveReports.SectionReportModel.GroupHeader();
            this.groupFooter = new GrapeCity.ActiveReports.SectionReportModel.GroupFooter();
            ((System.ComponentModel.ISupportInitialize)(this.NameBox)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this)).BeginInit();
            // 
            // pageHeader
            // 
            this.pageHeader.Height = 0.02083333F;
            this.pageHeader.Name = "pageHeader";
            this.pageHeader.Visible = false;
            // 
            // detail
            // 
            this.detail.ColumnSpacing = 0F;
            this.detail.Controls.AddRange(new GrapeCity.ActiveReports.SectionReportModel.ARControl[] {
            this.NameCellBorder,
            this.NameBox});
            this.detail.Height = 2.197917F;
            this.detail.Name = "detail";
            this.detail.Format += new System.EventHandler(this.detail_Format);
            // 
            // NameCellBorder
            // 
            this.NameCellBorder.Height = 0.4000001F;
            this.NameCellBorder.Left = 1.45F;
            this.NameCellBorder.LineColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(191)))), ((int)(((byte)(255)))));
            this.NameCellBorder.LineWeight = 1.5F;
            this.NameCellBorder.Name = "NameCellBorder";
            this.NameCellBorder.RoundingRadius = ((GrapeCity.ActiveReports.Controls.CornersRadius)(20F));
            this.NameCellBorder.Style = GrapeCity.ActiveReports.SectionReportModel.ShapeType.RoundRect;
            this.NameCellBorder.Top = 0F;
            this.NameCellBorder.Visible = false;
            this.NameCellBorder.Width = 1F;
            // 
            // NameBox
            // 
            this.NameBox.CanGrow = false;
            this.NameBox.Height = 0.4F;
            this.NameBox.Left = 0F;
            this.NameBox.MultiLine = false;
            this.NameBox.Name = "NameBox";
            this.NameBox.Style = "font-size: 10pt; text-align: center; vertical-align: middle; white-space: nowrap";
            this.NameBox.Text = "名前";
            this.NameBox.Top = 0F;
            this.NameBox.Visible = false;
            this.NameBox.Width = 1.45F;
            // 
            // pageFooter
            // 
            this.pageFooter.Height = 0F;
            this.pageFooter.Name = "pageFooter";
            this.pageFooter.Visible = false;
            // 
            // groupHeader
            // 
            this.groupHeader.Height = 0F;
            this.groupHeader.Name = "groupHeader";
            this.groupHeader.RepeatStyle = GrapeCity.ActiveReports.SectionReportModel.RepeatStyle.All;
            this.groupHeader.Visible = false;
            // 
            // groupFooter
            // 
            this.groupFooter.Height = 0F;
            this.groupFooter.Name = "groupFooter";
            this.groupFooter.Visible = false;
            // 
            // RptSienNameSeal
            // 
            this.MasterReport = false;
            this.PageSettings.DefaultPaperSize = false;
            this.PageSettings.Margins.Bottom = 0.1968504F;
            this.PageSettings.Margins.Left = 0.1968504F;
            this.PageSettings.Margins.Right = 0.1968504F;
            this.PageSettings.Margins.Top = 0.1968504F;
            this.PageSettings.Orientation = GrapeCity.ActiveReports.Document.Section.PageOrientation.Portrait;
            this.PageSettings.PaperHeight = 11.69291F;
            this.PageSettings.PaperKind = System.Drawing.Printing.PaperKind.A4;
            this.PageSettings.PaperWidth = 8.267716F;
            this.PrintWidth = 7.874016F;
            this.Sections.Add(this.pageHeader);
            this.Sections.Add(this.groupHeader);
            this.Sections.Add(this.detail);
            this.Sections.Add(this.groupFooter);
            this.Sections.Add(this.pageFooter);
            this.StyleSheet.Add(new DDCssLib.StyleSheetRule("font-style: normal; text-decoration: none; font-weight: normal; font-size: 10pt; " +
            "color: Black; font-family: MS UI Gothic; ddo-char-set: 128", "Normal"));
            this.StyleSheet.Add(new DDCssLib.StyleSheetRule("font-size: 16pt; font-weight: bold", "Heading1", "Normal"));
            this.StyleSheet.Add(new DDCssLib.StyleSheetRule("font-size: 14pt; font-weight: bold", "Heading2", "Normal"));
            this.StyleSheet.Add(new DDCssLib.StyleSheetRule("font-size: 13pt; font-weight: bold", "Heading3", "Normal"));
            ((System.ComponentModel.ISupportInitialize)(this.NameBox)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this)).EndInit();

        }
        #endregion
    }
}
