/*
 * Builds an ActiveReports table of per-row records: fixed number and name columns, then columns
 * added at run time from the custom types passed in. The caller sets CustomSettingXML,
 * DefaultSettingData, PageType and TitleName, then calls MakeHeaderDetailObject before the report
 * runs, because that method reads them to size and place every added header and detail TextBox.
 * Columns go left to right: one evaluation column per used type, then one content column per type,
 * then a final content column keyed 99. While rendering, detail_Format shades rows and recolours
 * values, detail_BeforePrint evens out row heights, and groupHeader_BeforePrint fills the header
 * boxes for each group when the JIDO page type wired it.
 */
using System;
using System.Collections.Generic;
using GrapeCity.ActiveReports;
using GrapeCity.ActiveReports.SectionReportModel;
using System.Linq;
using System.Drawing;
using System.Xml.Linq;
using quateto.Common.Logics;
using zaltaZo.Data;
using zaltaZo.Data.Constants;
using zaltaZo.Data.Entities;
using zaltaZo.Data.Enums;
using zaltaZo.Common.Extensions;
using zaltaZo.Base.Extensions;
using zaltaZo.Common.Utils;

namespace quateto.TsuchihyoInput.Reports
{
    public class RptHyokaTokubetuKatudoItiran : SectionReport
    {
        const float KOMOKU_WIDTH = 0.35f;
        const float ROW_HEIGHT = 0.5f;
        const float KANTEN_COUNT = 6.0f;
        const float KANTEN_DEF = 3.0f;
        const float RIGHT_MARGIN = 0.2f;
        /// <summary>
        /// Counts formatted detail rows for the stripe shading. Nothing in this class resets it, so
        /// the odd and even pattern carries on across group breaks.
        /// </summary>
        int m_Row = 0;
        /// <summary>
        /// Set only in the JIDO branch of MakeHeaderDetailObject and read back in
        /// groupHeader_BeforePrint.
        /// </summary>
        string _title;
        /// <summary>
        /// Kept by MakeHeaderDetailObject so groupHeader_BeforePrint can read the navigation and
        /// login info during rendering.
        /// </summary>
        AppCache _quatetoCache;

        public bool IsReduce { get; set; }
        public string TitleName { get; set; }
        public PAGE_INPUT_TYPE PageType { get; set; }
        public DefaultCustomSettingData DefaultSettingData { get; set; }
        /// <summary>
        /// Looked up by the keys "DEFAULT", "NAIYO_KANTEN_&lt;type code&gt;" and "NAIYO_KANTEN_99".
        /// Their LineCols and LineLength attributes go through int.Parse, so a non-numeric value
        /// throws.
        /// </summary>
        public XElement CustomSettingXML { get; set; }
        public bool IsYouroku { get; set; }


        private List<string> komokuList = new List<string>() { "GAKKYU", "CLUB", "JIDOKAI", "GYOJI" };
        private FormCommonLogic FormCommonLogic = new FormCommonLogic();
        private ReportBaseLogic ReportBaseLogic = new ReportBaseLogic(BLCLSID.ReportBaseLogic);
        /// <summary>
        /// The same font measures each content cell and draws its text, so the measured size
        /// matches what is printed.
        /// </summary>
        private System.Drawing.Font _defaultFont = new System.Drawing.Font("ＭＳ 明朝", 10.5f);

        private GrapeCity.ActiveReports.SectionReportModel.PageHeader pageHeader;
        private GrapeCity.ActiveReports.SectionReportModel.Detail detail;
        private GrapeCity.ActiveReports.SectionReportModel.PageFooter pageFooter;
        private GrapeCity.ActiveReports.SectionReportModel.GroupHeader groupHeader;
        private GrapeCity.ActiveReports.SectionReportModel.GroupFooter groupFooter;
        private GrapeCity.ActiveReports.SectionReportModel.TextBox TITLE;
        private GrapeCity.ActiveReports.SectionReportModel.TextBox SYUSSEKI_BANGO;
        private GrapeCity.ActiveReports.SectionReportModel.TextBox JIDO_NAME;
        private GrapeCity.ActiveReports.SectionReportModel.TextBox HEAD_SYUSSEKI_BANGO;
        private GrapeCity.ActiveReports.SectionReportModel.TextBox HEAD_JIDO_NAME;
        private GrapeCity.ActiveReports.SectionReportModel.TextBox BASE_POS;
        private GrapeCity.ActiveReports.SectionReportModel.TextBox HEAD_KOMOKU;
        private GrapeCity.ActiveReports.SectionReportModel.TextBox NAIYO;
        private GrapeCity.ActiveReports.SectionReportModel.TextBox HYOKA;
        private GrapeCity.ActiveReports.SectionReportModel.TextBox HIDDEN_JIDO_NAME;
        private GrapeCity.ActiveReports.SectionReportModel.TextBox R_HEAD_BOX_TEACHER_NAME;
        private GrapeCity.ActiveReports.SectionReportModel.TextBox R_HEAD_LABEL_TEACHER_NAME;
        private GrapeCity.ActiveReports.SectionReportModel.TextBox R_HEAD_LABEL_TITLE;
        private GrapeCity.ActiveReports.SectionReportModel.TextBox R_HEAD_BOX_JIDO_NAME;
        private GrapeCity.ActiveReports.SectionReportModel.TextBox R_HEAD_STAMP_1;
        private GrapeCity.ActiveReports.SectionReportModel.TextBox R_HEAD_STAMP_2;
        private GrapeCity.ActiveReports.SectionReportModel.TextBox R_HEAD_STAMP_3;
        private GrapeCity.ActiveReports.SectionReportModel.TextBox R_HEAD_STAMP_4;

        public RptHyokaTokubetuKatudoItiran()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Every added control is placed with a running horizontal offset, so the order of the
        /// loops below sets the column order. The method adds controls on each call, so it is meant
        /// to run once per report instance.
        /// </summary>
        public void MakeHeaderDetailObject(
            List<UserCustomKomokuData> customTypeData,
            CurrentSettingValues setting,
            AppCache hanamaruCache)
        {
            _quatetoCache = hanamaruCache;
            // Header height comes from a cell 8 by 4 at 9pt. That same width also caps the
            // evaluation column widths below.
            var MEISAI_HEAD_HEIGHT = ReportBaseLogic.GetCellWidthAndHeight(8, 4, new System.Drawing.Font("ＭＳ 明朝", 9));
            var customsetting = CustomSettingXML;
            var defaultSetting = ReportBaseLogic.GetValueOfCustomReportSetting(customsetting, "DEFAULT");
            // Lines per cell come from the DEFAULT setting's LineCols when present, otherwise from
            // DefaultSettingData.DefaultLineRows. The result sets every detail height.
            var defaultLineRows = defaultSetting != null ? int.Parse(defaultSetting.Attribute("LineCols").Value) : DefaultSettingData.DefaultLineRows;
            var MEISAI_HEIGHT = ReportBaseLogic.GetCellWidthAndHeight(defaultLineRows, 1, _defaultFont);

            // In JIDO mode there is one group per JIDO_CD value, each starting a new page. The
            // second column then shows the semester name in place of the pupil name.
            if (PageType == PAGE_INPUT_TYPE.JIDO)
            {
                groupHeader.BeforePrint += groupHeader_BeforePrint;
                groupHeader.DataField = "JIDO_CD";
                groupHeader.NewPage = NewPage.Before;
                HEAD_JIDO_NAME.Text = "学期";
                JIDO_NAME.DataField = "GAKKI_NAME";
                TextBox HEAD_JIDO_NAME2 = new TextBox();
                HEAD_JIDO_NAME2.DataField = "JIDO_NAME";
                HEAD_JIDO_NAME2.Visible = false;
                _title = TITLE.Text;
                _title = TitleName;
            }

            // Initial header text. In JIDO mode groupHeader_BeforePrint overwrites these boxes for
            // each group.
            R_HEAD_LABEL_TITLE.Text = TitleName;
            R_HEAD_BOX_JIDO_NAME.Text = hanamaruCache.LeftNaviInfo.GAKKI_NAME + "　" + hanamaruCache.LeftNaviInfo.CLASS_NAME;
            R_HEAD_BOX_TEACHER_NAME.Text = hanamaruCache.LoginInfo.TEACHER_NAME;

            var startPos = BASE_POS.Left;

            // BaseY holds a horizontal offset despite its name. It starts at BASE_POS.Left,
            // 1.811024 in, which is the right edge of the name column (0.3149607 + 1.496063).
            var BaseY = BASE_POS.Left;
            // NAIYO.Top is 0 in the designer, so every added detail box sits at the top of the
            // detail section.
            var SetY = NAIYO.Top;
            TextBox tmp = null;
            var fld = new string[] { "Name" };

            detail.Height = MEISAI_HEIGHT.Height;
            HEAD_SYUSSEKI_BANGO.Height = MEISAI_HEAD_HEIGHT.Height;
            HEAD_JIDO_NAME.Height = MEISAI_HEAD_HEIGHT.Height;
            SYUSSEKI_BANGO.Height = MEISAI_HEIGHT.Height;
            JIDO_NAME.Height = MEISAI_HEIGHT.Height;

            // Same colour as the #C0FFFF background in the designer header styles.
            Color headFontColor = Color.FromArgb(192, 255, 255);

            // Only types with IS_USE == 1 appear, in ORDERNO order. With none left, only the
            // column keyed 99 is added.
            var cts = customTypeData
                        .Where(q => q.IS_USE == 1)
                        .OrderBy(o => o.ORDERNO)
                        .ToList();


            // First pass: one narrow evaluation column per type, bound to HYOKA_<code>.
            foreach (var row in cts.ToList())
            {
                var cd = row.CUSTOM_TYPE_CD;
                var cusc = cd.ToString("0");

                var lineInfo1 = ReportBaseLogic.GetValueOfCustomReportSetting(customsetting, "NAIYO_KANTEN_" + (cusc));
                var lineLength1 = lineInfo1 != null ? int.Parse(lineInfo1.Attribute("LineLength").Value) : DefaultSettingData.DefaultCols;
                // Column width comes from the type's LineLength, falling back to
                // DefaultSettingData.DefaultCols.
                MEISAI_HEIGHT = ReportBaseLogic.GetCellWidthAndHeight(defaultLineRows, lineLength1, _defaultFont); TextBox txt = null;

                //一番上の行
                txt = new TextBox();
                txt.CopyFromObject(HEAD_KOMOKU, fld);
                txt.Border.CopyFromObject(HEAD_KOMOKU.Border, fld);
                txt.Name = "HEAD_CUSTOM_HYOKA_" + (cusc);
                txt.Text = row.CUSTOM_TYPE_NAME.VerticalWrite() ?? string.Empty;
                txt.Left = BaseY;
                txt.Height = MEISAI_HEAD_HEIGHT.Height;
                //列幅が広過ぎると縦書きのガイド線がトる
                txt.Width =  MEISAI_HEIGHT.Width > MEISAI_HEAD_HEIGHT.Width ? MEISAI_HEAD_HEIGHT.Width : MEISAI_HEIGHT.Width;
                txt.VerticalAlignment = GrapeCity.ActiveReports.Document.Section.VerticalTextAlignment.Top;
                txt.Alignment = GrapeCity.ActiveReports.Document.Section.TextAlignment.Right;
                txt.BackColor = headFontColor;
                txt.Visible = true;
                // Header boxes go into groupHeader and data boxes into detail at the same Left,
                // which keeps each header over its column.
                this.groupHeader.Controls.Add(txt);

                //２行目
                txt = new TextBox();
                txt.CopyFromObject(HYOKA, fld);
                txt.Border.CopyFromObject(HYOKA.Border, fld);
                txt.Name = "HYOKA_" + cusc;
                txt.DataField = "HYOKA_" + (cusc);
                txt.Height = MEISAI_HEIGHT.Height;
                //列幅が広過ぎると縦書きのガイド線がトる
                txt.Width = MEISAI_HEIGHT.Width > MEISAI_HEAD_HEIGHT.Width ? MEISAI_HEAD_HEIGHT.Width : MEISAI_HEIGHT.Width;
                txt.Left = BaseY;
                txt.Top = SetY;
                txt.Visible = true;
                this.detail.Controls.Add(txt);
                SetY = NAIYO.Top;
                // The offset grows by the same capped width given to the box. For example, a
                // measured 1.5 in against a 0.4 in header width moves BaseY by 0.4 in.
                BaseY = BaseY + (MEISAI_HEIGHT.Width > MEISAI_HEAD_HEIGHT.Width ? MEISAI_HEAD_HEIGHT.Width : MEISAI_HEIGHT.Width);

            }

            // Second pass over the same list: a content column per type at its full measured
            // width, bound to NAIYO_<code>. It sits to the right of all evaluation columns.
            foreach (var row in cts.ToList())
            {
                var cd = row.CUSTOM_TYPE_CD;
                var cusc = cd.ToString("0");
                var lineInfo1 = ReportBaseLogic.GetValueOfCustomReportSetting(customsetting, "NAIYO_KANTEN_" + (cusc));
                var lineLength1 = lineInfo1 != null ? int.Parse(lineInfo1.Attribute("LineLength").Value) : DefaultSettingData.DefaultCols;
                MEISAI_HEIGHT = ReportBaseLogic.GetCellWidthAndHeight(defaultLineRows, lineLength1, _defaultFont); TextBox txt = null;

                //一番上の行
                txt = new TextBox();
                txt.CopyFromObject(HEAD_KOMOKU, fld);
                txt.Border.CopyFromObject(HEAD_KOMOKU.Border, fld);
                txt.Name = "HEAD_CUSTOM_NAIYO_" + (cusc);
                // Plain type name here, where the evaluation header above used the VerticalWrite
                // form.
                txt.Text = row.CUSTOM_TYPE_NAME.ToString() ?? string.Empty;
                txt.Left = BaseY;
                txt.Height = MEISAI_HEAD_HEIGHT.Height;
                txt.Width = MEISAI_HEIGHT.Width;
                txt.BackColor = headFontColor;
                txt.Visible = true;
                this.groupHeader.Controls.Add(txt);

                //２行目
                txt = new TextBox();
                txt.CopyFromObject(HYOKA, fld);
                txt.Border.CopyFromObject(HYOKA.Border, fld);
                txt.Name = "NAIYO_" + cusc;
                txt.DataField = "NAIYO_" + (cusc);
                txt.Height = MEISAI_HEIGHT.Height;
                txt.Width = MEISAI_HEIGHT.Width;
                txt.Font = _defaultFont;
                txt.Left = BaseY;
                txt.Top = SetY;
                txt.Alignment = GrapeCity.ActiveReports.Document.Section.TextAlignment.Left;
                txt.VerticalAlignment = GrapeCity.ActiveReports.Document.Section.VerticalTextAlignment.Top;
                txt.MultiLine = true;
                txt.Visible = true;
                // The NAIYO_ name prefix matters, because detail_BeforePrint uses it to find the
                // boxes whose height sets the row.
                this.detail.Controls.Add(txt);
                SetY = NAIYO.Top;
                BaseY = BaseY + MEISAI_HEIGHT.Width;
            }

            #region 特別活動のヘッダーの要素
            // Final content column, sized from the NAIYO_KANTEN_99 setting with the same fallback.
            var lineInfo2 = ReportBaseLogic.GetValueOfCustomReportSetting(customsetting, "NAIYO_KANTEN_99");
            var lineLength = lineInfo2 != null ? int.Parse(lineInfo2.Attribute("LineLength").Value) : DefaultSettingData.DefaultCols;
            MEISAI_HEIGHT = ReportBaseLogic.GetCellWidthAndHeight(defaultLineRows, lineLength, _defaultFont); TextBox txtHead = null;

            txtHead = new TextBox();
            txtHead.CopyFromObject(HEAD_KOMOKU, fld);
            txtHead.Border.CopyFromObject(HEAD_KOMOKU.Border, fld);
            txtHead.Name = "HEAD_CUSTOM_99";
            txtHead.Text = "活動のようす";
            txtHead.Width = MEISAI_HEIGHT.Width;
            txtHead.Height = MEISAI_HEAD_HEIGHT.Height;
            txtHead.Left = BaseY;
            txtHead.BackColor = headFontColor;
            txtHead.Visible = true;
            this.groupHeader.Controls.Add(txtHead);
            #endregion

            #region 特別活動の明細の要素
            var txtDetail = new TextBox();
            // Copies its look from the NAIYO template, where the per-type content boxes copy from
            // HYOKA.
            txtDetail.CopyFromObject(NAIYO, fld);
            txtDetail.Border.CopyFromObject(NAIYO.Border, fld);
            txtDetail.Name = "NAIYO_99";
            txtDetail.DataField = "NAIYO_99";
            txtDetail.Left = BaseY;
            txtDetail.Width = MEISAI_HEIGHT.Width;
            txtDetail.Height = MEISAI_HEIGHT.Height;
            txtDetail.Font = _defaultFont;
            txtDetail.Top = SetY;
            txtDetail.Visible = true;
            this.detail.Controls.Add(txtDetail);
            #endregion

            BaseY = BaseY + MEISAI_HEIGHT.Width;


            // BaseY now equals the table's right edge. TITLE gets that width, and the print width
            // adds RIGHT_MARGIN (0.2 in).
            TITLE.Width = BaseY;
            BaseY = BaseY + RIGHT_MARGIN;
            PrintWidth = BaseY;

            // The width never drops below 19.25 cm, about 7.58 in, even when few columns are
            // added.
            if (PrintWidth < CmToInch(19.25f))
            {
                this.PrintWidth = CmToInch(19.25f);
            }


        }

        /// <summary>
        /// The first row takes m_Row to 1, so odd rows get grey 239,239,239 and even rows white.
        /// </summary>
        private void detail_Format(object sender, EventArgs e)
        {
            m_Row++;
            Color wkCol = System.Drawing.Color.White;
            if (m_Row % 2 == 0)
            {
                wkCol = System.Drawing.Color.White;
            }
            else
            {
                wkCol = System.Drawing.Color.FromArgb(239, 239, 239);
            }
            // SetTextABC also applies this colour to every TextBox in the detail section, added
            // boxes included.
            this.SetTextABC(detail.Controls, "KANITAI_06_", wkCol);
        }

        /// <summary>
        /// Works on each TextBox in the collection. If cl has a value, it sets the back colour
        /// first. For names starting with fieldName, a numeric value is rounded half up and indexes
        /// Constants.KANITAI_TYPE_NAME, and the result goes into the sibling box "STR_" + name.
        /// Other boxes whose value starts with "NaN" are blanked. Boxes whose name contains HYOKA_
        /// get a fore colour from GetColorOfABC. An exception on one box is logged, and the loop
        /// goes on to the next.
        /// </summary>
        protected void SetTextABC(ControlCollection cts, string fieldName, Color? cl)
        {
            foreach (ARControl ctl in cts)
            {
                if (ctl is TextBox)
                {
                    TextBox txt = (TextBox)ctl;
                    if (cl != null)
                    {
                        txt.BackColor = cl.Value;
                    }
                    try
                    {
                        if (txt.Name.StartsWith(fieldName))
                        {
                            if (txt != null && txt.Value != DBNull.Value && txt.Value != null)
                            {
                                float iVal = 0;
                                // Floor(iVal + 0.5) rounds 2.5 to 3 and 2.4 to 2. Values starting
                                // with "NaN" are skipped before parsing.
                                if (!(txt.Value.ToString().StartsWith("NaN"))
                                    && float.TryParse(txt.Value.ToString(), out iVal))
                                {
                                    (cts["STR_" + txt.Name] as TextBox).Text = Constants.KANITAI_TYPE_NAME[(int)Math.Floor(iVal + 0.5)];
                                }
                            }
                        }
                        else if (txt.Value != null && txt.Value.ToString().StartsWith("NaN"))
                        {
                            txt.Text = string.Empty;
                        }

                        if (txt.Name.Contains("HYOKA_")
                            && txt != null && !txt.Value.IsNullValue())
                        {
                            txt.ForeColor = ReportBaseLogic.GetColorOfABC(txt.Value.ToString());
                        }

                    }
                    catch (Exception ex)
                    {
                        LoggerWrap.Warning(ex.Message, ex.StackTrace);
                    }

                }

            }
        }

        /// <summary>
        /// Sets one back colour on every TextBox in the collection and leaves other controls as
        /// they are.
        /// </summary>
        protected void SetTextBackColor(ControlCollection cts, Color cl)
        {
            foreach (ARControl ctl in cts)
            {
                if (ctl is TextBox)
                {
                    TextBox txt = (TextBox)ctl;
                    txt.BackColor = cl;
                }
            }
        }

        /// <summary>
        /// Finds the tallest NAIYO_ box and gives that height to the NAIYO_, HYOKA_, SYUSSEKI_BANGO
        /// and JIDO_NAME boxes. The hidden template named "NAIYO" has no underscore, so it is left
        /// out. Each control is cast straight to TextBox, so a non-TextBox control would throw;
        /// that exception is logged and the remaining resizing is skipped.
        /// </summary>
        private void detail_BeforePrint(object sender, EventArgs e)
        {
            #region 右横に出る高さを揃える
            float myHeight_Max = 0;
            try
            {
                TextBox o;
                foreach (ARControl c in detail.Controls)
                {
                    o = (TextBox)c;
                    if (o.Name.StartsWith("NAIYO_") && myHeight_Max < o.Height)
                    {
                        myHeight_Max = o.Height;
                    }
                }

                TextBox t;
                foreach (ARControl c in detail.Controls)
                {
                    t = (TextBox)c;
                    if (t.Name.StartsWith("NAIYO_") || t.Name.StartsWith("HYOKA_")
                        || t.Name.StartsWith("SYUSSEKI_BANGO") || t.Name.StartsWith("JIDO_NAME"))
                    {
                        t.Height = myHeight_Max;
                    }
                }
            }
            catch (Exception ex)
            {
                LoggerWrap.Warning(ex.Message, ex.StackTrace);
            }
            #endregion

        }

        /// <summary>
        /// HIDDEN_JIDO_NAME is bound to JIDO_NAME, so it holds the current group's pupil name. When
        /// IsYouroku is set, "要録" replaces the semester name in the combined header line.
        /// </summary>
        private void groupHeader_BeforePrint(object sender, EventArgs e)
        {
            string WK_JIDO_NAME = HIDDEN_JIDO_NAME.Text;

            //タイトル
            R_HEAD_LABEL_TITLE.Text = _title;
            R_HEAD_BOX_JIDO_NAME.Visible = true;
            //左がナビ情報　右がログイン情報
            string GakkiTxt = (!IsYouroku ? _quatetoCache.LeftNaviInfo.GAKKI_NAME : "要録");
            R_HEAD_BOX_JIDO_NAME.Text = GakkiTxt + "　" + _quatetoCache.LeftNaviInfo.CLASS_NAME + "　" + WK_JIDO_NAME;
            R_HEAD_BOX_TEACHER_NAME.Text = _quatetoCache.LoginInfo.TEACHER_NAME;
        }


        /// <summary>
        /// Designer layout for a landscape A4 report. The hidden boxes NAIYO, HYOKA, HEAD_KOMOKU
        /// and BASE_POS act as style and position templates for the columns MakeHeaderDetailObject
        /// adds. The group header repeats on every page, and each detail row is kept together.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(RptHyokaTokubetuKatudoItiran));
            this.pageHeader = new GrapeCity.ActiveReports.SectionReportModel.PageHeader();
            this.detail = new GrapeCity.ActiveReports.SectionReportModel.Detail();
            this.SYUSSEKI_BANGO = new GrapeCity.ActiveReports.SectionReportModel.TextBox();
            this.JIDO_NAME = new GrapeCity.ActiveReports.SectionReportModel.TextBox();
            this.NAIYO = new GrapeCity.ActiveReports.SectionReportModel.TextBox();
            this.HYOKA = new GrapeCity.ActiveReports.SectionReportModel.TextBox();
            this.pageFooter = new GrapeCity.ActiveReports.SectionReportModel.PageFooter();
            this.groupHeader = new GrapeCity.ActiveReports.SectionReportModel.GroupHeader();
            this.TITLE = new GrapeCity.ActiveReports.SectionReportModel.TextBox();
            this.HEAD_SYUSSEKI_BANGO = new GrapeCity.ActiveReports.SectionReportModel.TextBox();
            this.HEAD_JIDO_NAME = new GrapeCity.ActiveReports.SectionReportModel.TextBox();
            this.BASE_POS = new GrapeCity.ActiveReports.SectionReportModel.TextBox();
            this.HEAD_KOMOKU = new GrapeCity.ActiveReports.SectionReportModel.TextBox();
            this.HIDDEN_JIDO_NAME = new GrapeCity.ActiveReports.SectionReportModel.TextBox();
            this.groupFooter = new GrapeCity.ActiveReports.SectionReportModel.GroupFooter();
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
            ((System.ComponentModel.ISupportInitialize)(this.NAIYO)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.HYOKA)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.TITLE)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.HEAD_SYUSSEKI_BANGO)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.HEAD_JIDO_NAME)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.BASE_POS)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.HEAD_KOMOKU)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.HIDDEN_JIDO_NAME)).BeginInit();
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
            this.NAIYO,
            this.HYOKA});
            this.detail.Height = 0.4724409F;
            this.detail.KeepTogether = true;
            this.detail.Name = "detail";
            this.detail.Format += new System.EventHandler(this.detail_Format);
            this.detail.BeforePrint += new System.EventHandler(this.detail_BeforePrint);
            // 
            // SYUSSEKI_BANGO
            // 
            this.SYUSSEKI_BANGO.Border.BottomStyle = GrapeCity.ActiveReports.BorderLineStyle.Solid;
            this.SYUSSEKI_BANGO.Border.LeftStyle = GrapeCity.ActiveReports.BorderLineStyle.Solid;
            this.SYUSSEKI_BANGO.Border.RightStyle = GrapeCity.ActiveReports.BorderLineStyle.Solid;
            this.SYUSSEKI_BANGO.Border.TopStyle = GrapeCity.ActiveReports.BorderLineStyle.Solid;
            this.SYUSSEKI_BANGO.DataField = "SYUSSEKI_BANGO";
            this.SYUSSEKI_BANGO.Height = 0.4724409F;
            this.SYUSSEKI_BANGO.Left = 0F;
            this.SYUSSEKI_BANGO.Name = "SYUSSEKI_BANGO";
            this.SYUSSEKI_BANGO.Style = "font-family: ＭＳ 明朝; font-size: 9pt; font-weight: normal; text-align: center; verti" +
    "cal-align: middle; ddo-char-set: 128";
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
            this.JIDO_NAME.Height = 0.4724409F;
            this.JIDO_NAME.Left = 0.3149607F;
            this.JIDO_NAME.Name = "JIDO_NAME";
            this.JIDO_NAME.Padding = new GrapeCity.ActiveReports.PaddingEx(10, 0, 0, 0);
            this.JIDO_NAME.Style = "font-family: ＭＳ 明朝; font-size: 9pt; font-weight: normal; text-align: left; vertic" +
    "al-align: middle; ddo-char-set: 128";
            this.JIDO_NAME.Text = "山田　太郎";
            this.JIDO_NAME.Top = 0F;
            this.JIDO_NAME.Width = 1.496063F;
            // 
            // NAIYO
            // 
            this.NAIYO.Border.BottomStyle = GrapeCity.ActiveReports.BorderLineStyle.Solid;
            this.NAIYO.Border.LeftStyle = GrapeCity.ActiveReports.BorderLineStyle.Solid;
            this.NAIYO.Border.RightStyle = GrapeCity.ActiveReports.BorderLineStyle.Solid;
            this.NAIYO.Border.TopStyle = GrapeCity.ActiveReports.BorderLineStyle.Solid;
            this.NAIYO.CanGrow = false;
            this.NAIYO.DataField = "NAIYO";
            this.NAIYO.Height = 0.4724409F;
            this.NAIYO.Left = 1.811024F;
            this.NAIYO.Name = "NAIYO";
            this.NAIYO.Padding = new GrapeCity.ActiveReports.PaddingEx(1, 1, 1, 1);
            this.NAIYO.Style = "font-family: ＭＳ 明朝; font-size: 9pt; font-weight: normal; text-align: left; vertic" +
    "al-align: middle; ddo-char-set: 128";
            this.NAIYO.Text = "A";
            this.NAIYO.Top = 0F;
            this.NAIYO.Visible = false;
            this.NAIYO.Width = 1.259843F;
            // 
            // HYOKA
            // 
            this.HYOKA.Border.BottomStyle = GrapeCity.ActiveReports.BorderLineStyle.Solid;
            this.HYOKA.Border.LeftStyle = GrapeCity.ActiveReports.BorderLineStyle.Solid;
            this.HYOKA.Border.RightStyle = GrapeCity.ActiveReports.BorderLineStyle.Solid;
            this.HYOKA.Border.TopStyle = GrapeCity.ActiveReports.BorderLineStyle.Solid;
            this.HYOKA.CanGrow = false;
            this.HYOKA.DataField = "HYOKA";
            this.HYOKA.Height = 0.4724409F;
            this.HYOKA.Left = 3.070866F;
            this.HYOKA.Name = "HYOKA";
            this.HYOKA.Style = "font-family: ＭＳ 明朝; font-size: 9pt; font-weight: normal; text-align: center; verti" +
    "cal-align: middle; ddo-char-set: 128";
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
            this.HEAD_SYUSSEKI_BANGO,
            this.HEAD_JIDO_NAME,
            this.BASE_POS,
            this.HEAD_KOMOKU,
            this.HIDDEN_JIDO_NAME,
            this.R_HEAD_BOX_TEACHER_NAME,
            this.R_HEAD_LABEL_TEACHER_NAME,
            this.R_HEAD_LABEL_TITLE,
            this.R_HEAD_BOX_JIDO_NAME,
            this.R_HEAD_STAMP_1,
            this.R_HEAD_STAMP_2,
            this.R_HEAD_STAMP_3,
            this.R_HEAD_STAMP_4});
            this.groupHeader.Height = 0.8661418F;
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
            this.TITLE.Style = "font-family: ＭＳ 明朝; font-size: 12pt; font-weight: bold; text-align: center; verti" +
    "cal-align: middle; ddo-char-set: 128";
            this.TITLE.Text = "特　別　活　動　の　記　録";
            this.TITLE.Top = 0F;
            this.TITLE.Visible = false;
            this.TITLE.Width = 1.653543F;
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
            this.HEAD_SYUSSEKI_BANGO.Style = "background-color: #C0FFFF; font-family: ＭＳ 明朝; font-size: 9pt; font-weight: normal; te" +
    "xt-align: center; text-justify: auto; vertical-align: middle; ddo-char-set: 128;" +
    " ddo-font-vertical: none";
            this.HEAD_SYUSSEKI_BANGO.Text = "番号";
            this.HEAD_SYUSSEKI_BANGO.Top = 0.6299213F;
            this.HEAD_SYUSSEKI_BANGO.Width = 0.3149606F;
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
            this.HEAD_JIDO_NAME.Style = "background-color: #C0FFFF; font-family: ＭＳ 明朝; font-size: 9pt; font-weight: normal; te" +
    "xt-align: center; vertical-align: middle; ddo-char-set: 128";
            this.HEAD_JIDO_NAME.Text = "名前";
            this.HEAD_JIDO_NAME.Top = 0.6299213F;
            this.HEAD_JIDO_NAME.Width = 1.496063F;
            // 
            // BASE_POS
            // 
            this.BASE_POS.Border.BottomStyle = GrapeCity.ActiveReports.BorderLineStyle.Solid;
            this.BASE_POS.Border.LeftStyle = GrapeCity.ActiveReports.BorderLineStyle.Solid;
            this.BASE_POS.Border.RightStyle = GrapeCity.ActiveReports.BorderLineStyle.Solid;
            this.BASE_POS.Border.TopStyle = GrapeCity.ActiveReports.BorderLineStyle.Solid;
            this.BASE_POS.CanGrow = false;
            this.BASE_POS.Height = 0.2F;
            this.BASE_POS.Left = 1.811024F;
            this.BASE_POS.MultiLine = false;
            this.BASE_POS.Name = "BASE_POS";
            this.BASE_POS.Style = "background-color: Gray; color: White; font-size: 10pt; text-align: center; vertical" +
    "-align: middle; white-space: nowrap";
            this.BASE_POS.Text = "基準";
            this.BASE_POS.Top = 0F;
            this.BASE_POS.Visible = false;
            this.BASE_POS.Width = 1.259843F;
            // 
            // HEAD_KOMOKU
            // 
            this.HEAD_KOMOKU.Border.BottomStyle = GrapeCity.ActiveReports.BorderLineStyle.Solid;
            this.HEAD_KOMOKU.Border.LeftStyle = GrapeCity.ActiveReports.BorderLineStyle.Solid;
            this.HEAD_KOMOKU.Border.RightStyle = GrapeCity.ActiveReports.BorderLineStyle.Solid;
            this.HEAD_KOMOKU.Border.TopStyle = GrapeCity.ActiveReports.BorderLineStyle.Solid;
            this.HEAD_KOMOKU.CanGrow = false;
            this.HEAD_KOMOKU.Height = 0.2362205F;
            this.HEAD_KOMOKU.Left = 1.811024F;
            this.HEAD_KOMOKU.Name = "HEAD_KOMOKU";
            this.HEAD_KOMOKU.Padding = new GrapeCity.ActiveReports.PaddingEx(4, 2, 4, 0);
            this.HEAD_KOMOKU.Style = "background-color: #C0FFFF; font-family: ＭＳ 明朝; font-size: 9pt; font-weight: normal; te" +
    "xt-align: center; text-justify: auto; vertical-align: middle; ddo-char-set: 128;" +
    " ddo-font-vertical: none";
            this.HEAD_KOMOKU.Text = "学級活動";
            this.HEAD_KOMOKU.Top = 0.6299213F;
            this.HEAD_KOMOKU.Visible = false;
            this.HEAD_KOMOKU.Width = 1.574803F;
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
            this.HIDDEN_JIDO_NAME.Style = "font-family: ＭＳ 明朝; font-size: 9pt; font-weight: normal; text-align: left; vertic" +
    "al-align: middle; ddo-char-set: 128";
            this.HIDDEN_JIDO_NAME.Text = "山田　太郎";
            this.HIDDEN_JIDO_NAME.Top = 0F;
            this.HIDDEN_JIDO_NAME.Visible = false;
            this.HIDDEN_JIDO_NAME.Width = 0.9334646F;
            // 
            // groupFooter
            // 
            this.groupFooter.Height = 0F;
            this.groupFooter.Name = "groupFooter";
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
            this.R_HEAD_BOX_TEACHER_NAME.Style = "color: Black; font-family: ＭＳ 明朝; font-size: 9.75pt; text-align: left; vertical-al" +
    "ign: middle; white-space: nowrap";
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
            this.R_HEAD_LABEL_TEACHER_NAME.Style = "color: Black; font-family: ＭＳ 明朝; font-size: 9.75pt; text-align: center; vertical-" +
    "align: middle; white-space: nowrap";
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
            this.R_HEAD_LABEL_TITLE.Style = "color: Black; font-family: ＭＳ 明朝; font-size: 12pt; text-align: center; vertical-a" +
    "lign: middle; white-space: nowrap";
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
            this.R_HEAD_BOX_JIDO_NAME.Style = "color: Black; font-family: ＭＳ 明朝; font-size: 9.75pt; text-align: left; vertical-al" +
    "ign: middle; white-space: nowrap";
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
            this.R_HEAD_STAMP_1.Left = 5.51181F;
            this.R_HEAD_STAMP_1.MultiLine = false;
            this.R_HEAD_STAMP_1.Name = "R_HEAD_STAMP_1";
            this.R_HEAD_STAMP_1.Style = "color: Black; font-size: 12pt; text-align: center; vertical-align: middle; white-sp" +
    "ace: nowrap";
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
            this.R_HEAD_STAMP_2.Left = 5.984248F;
            this.R_HEAD_STAMP_2.MultiLine = false;
            this.R_HEAD_STAMP_2.Name = "R_HEAD_STAMP_2";
            this.R_HEAD_STAMP_2.Style = "color: Black; font-size: 12pt; text-align: center; vertical-align: middle; white-sp" +
    "ace: nowrap";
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
            this.R_HEAD_STAMP_3.Style = "color: Black; font-size: 12pt; text-align: center; vertical-align: middle; white-sp" +
    "ace: nowrap";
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
            this.R_HEAD_STAMP_4.Style = "color: Black; font-size: 12pt; text-align: center; vertical-align: middle; white-sp" +
    "ace: nowrap";
            this.R_HEAD_STAMP_4.Text = null;
            this.R_HEAD_STAMP_4.Top = 0F;
            this.R_HEAD_STAMP_4.Width = 0.472441F;
            // 
            // RptHyokaTokubetuKatudoItiran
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
            this.Sections.Add(this.pageHeader);
            this.Sections.Add(this.groupHeader);
            this.Sections.Add(this.detail);
            this.Sections.Add(this.groupFooter);
            this.Sections.Add(this.pageFooter);
            this.StyleSheet.Add(new DDCssLib.StyleSheetRule("font-style: normal; text-decoration: none; font-weight: normal; font-size: 10pt; colo" +
                        "r: Black; font-family: MS UI Gothic; ddo-char-set: 128", "Normal"));
            this.StyleSheet.Add(new DDCssLib.StyleSheetRule("font-size: 16pt; font-weight: bold", "Heading1", "Normal"));
            this.StyleSheet.Add(new DDCssLib.StyleSheetRule("font-size: 14pt; font-weight: bold", "Heading2", "Normal"));
            this.StyleSheet.Add(new DDCssLib.StyleSheetRule("font-size: 13pt; font-weight: bold", "Heading3", "Normal"));
            ((System.ComponentModel.ISupportInitialize)(this.SYUSSEKI_BANGO)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.JIDO_NAME)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.NAIYO)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.HYOKA)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.TITLE)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.HEAD_SYUSSEKI_BANGO)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.HEAD_JIDO_NAME)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.BASE_POS)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.HEAD_KOMOKU)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.HIDDEN_JIDO_NAME)).EndInit();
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

        /// <summary>
        /// Passes straight to the base class; the fonts held in fields are not disposed here.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            base.Dispose(disposing);
        }




    }
}
