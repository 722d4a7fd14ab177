/*
 * Lays out and fills an ActiveReports section report with one row per record: a number column, a
 * name column and a fixed-size content box. MakeHeaderDetailObject must run before the report is
 * generated. It reads the row and column counts from CustomSettingXML, or from DefaultSettingData
 * when no setting exists, sizes the content column and each row, and fills the header from the
 * cache. In JIDO mode it groups rows by JIDO_CD, starts a new page per group and titles each group
 * from the hidden name box. The Format and BeforePrint handlers then shade rows alternately and
 * keep the three row cells the same height.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Printing;
using DDCssLib;
using GrapeCity.ActiveReports;
using GrapeCity.ActiveReports.Document.Section;
using GrapeCity.ActiveReports.SectionReportModel;
using quateto.Common.Logics;
using zaltaZo.Common.Utils;
using zaltaZo.Data;
using zaltaZo.Data.Constants;
using zaltaZo.Data.Entities;
using zaltaZo.Data.Enums;
using System.Xml.Linq;


namespace quateto.TsuchihyoInput.Reports
{
    /// <summary>
    /// Your report designer class.
    /// </summary>
    public class RptHyokaDoutokuItiran : SectionReport
    {
        private const float KANTEN_WIDTH = 0.32f;
        private const float ROW_HEIGHT = 0.5f;
        private const float KANTEN_COUNT = 6f;
        private const float KANTEN_DEF = 3f;
        /// <summary>
        /// Inches added to the TITLE width to get PrintWidth.
        /// </summary>
        private const float RIGHT_MARGIN = 0.20f;



        #region プロパティ

        /// <summary>
        /// Incremented once per detail Format; its parity chooses the row background colour.
        /// </summary>
        private int m_Row = 0;

        /// <summary>本票が縮小かどうか</summary>
        public bool IsReduce { get; set; }

        /// <summary>タイトル名</summary>
        public string TitleName { get; set; }

        /// <summary>ページ入力の区分</summary>
        public PAGE_INPUT_TYPE PageType { get; set; }

        /// <summary>グループ出力か</summary>
        public bool IsGroupMode { get; set; }

        /// <summary>設定列キー</summary>
        public string SettingColumnKey { get; set; }

        /// <summary>デフォルトの設定列情報</summary>
        public DefaultCustomSettingData DefaultSettingData { get; set; }

        /// <summary>レポートのXMLカスタム値</summary>
        public XElement CustomSettingXML { get; set; }

        /// <summary>要録かどうか</summary>
        public bool IsYouroku { get; set; }

        #endregion

        #region フィールド

        string title;
        /// <summary>
        /// Set by MakeHeaderDetailObject and read again in groupHeader_BeforePrint, so that method
        /// must run before the report is generated.
        /// </summary>
        zaltaZo.Data.AppCache quatetoCache;
        /// <summary>
        /// デフォルトのフォント設定
        /// </summary>
        private Font defaultFont = new Font("ＭＳ 明朝", 10.5f, FontStyle.Regular, GraphicsUnit.Point);
        /// <summary>
        /// 学期リスト
        /// </summary>
        private GakkiData[] gakkiList = new GakkiData[] {
            new GakkiData(){GAKKI_TYPE_CD = 3, GAKKI_CD = 1, GAKKI_NAME = "1学期"},
            new GakkiData(){GAKKI_TYPE_CD = 3, GAKKI_CD = 2, GAKKI_NAME = "2学期"},
            new GakkiData(){GAKKI_TYPE_CD = 3, GAKKI_CD = 3, GAKKI_NAME = "3学期"},
            new GakkiData(){GAKKI_TYPE_CD = 3, GAKKI_CD = 9, GAKKI_NAME = "年間"},
            new GakkiData(){GAKKI_TYPE_CD = 2, GAKKI_CD = 4, GAKKI_NAME = "前期"},
            new GakkiData(){GAKKI_TYPE_CD = 2, GAKKI_CD = 5, GAKKI_NAME = "後期"},
            new GakkiData(){GAKKI_TYPE_CD = 2, GAKKI_CD = 9, GAKKI_NAME = "年間"}                                             
        };
        /// <summary>
        /// FormCommonLogic
        /// </summary>
        private FormCommonLogic FormCommonLogic = new FormCommonLogic();
        /// <summary>
        /// ReportBaseLogic
        /// </summary>
        private ReportBaseLogic ReportBaseLogic = new ReportBaseLogic(BLCLSID.ReportBaseLogic);
        #endregion

        #region コンストラクタ
        /// <summary>
        /// コンストラクタ
        /// </summary>
        public RptHyokaDoutokuItiran()
        {
            //
            // Required designer variable.
            //
            InitializeComponent();
        }

        #endregion  

        #region 常体のMethod
        /// <summary>
        /// child report setting
        /// </summary>
        /// <param name="setting"></param>
        /// <param name="quatetoCache"></param>
        public void MakeHeaderDetailObject(CurrentSettingValues setting, AppCache quatetoCache)
        {
            this.quatetoCache = quatetoCache;

            // A null result means no custom setting exists, and the ternaries below then fall back
            // to DefaultSettingData.
            var items = ReportBaseLogic.GetValueOfCustomReportSetting(CustomSettingXML, "DEFAULT");

            // int.Parse throws on a non-numeric attribute, and a missing attribute makes .Value
            // throw.
            int col = items != null ? int.Parse(items.Attribute("LineCols").Value) : this.DefaultSettingData.DefaultLineRows;

            items = ReportBaseLogic.GetValueOfCustomReportSetting(CustomSettingXML, "NAIYO");

            int rows = items != null ? int.Parse(items.Attribute("LineLength").Value) : this.DefaultSettingData.DefaultCols;

            // The returned size becomes the width of the content column and the height of every
            // detail row below.
            SizeF marginControlSize = ReportBaseLogic.GetCellWidthAndHeight(col, rows, defaultFont);

            // In JIDO mode each group is one student: the name column shows the term name and the
            // header shows the student.
            if (this.PageType == PAGE_INPUT_TYPE.JIDO)
            {
                //グループは「児童」
                this.groupHeader.BeforePrint += groupHeader_BeforePrint;
                // Grouping on JIDO_CD makes the header print again whenever the student code
                // changes, which only works if the data is ordered by that code.
                groupHeader.DataField = "JIDO_CD";
                // Each student starts on a fresh page.
                groupHeader.NewPage = NewPage.Before;
                //学期
                HEAD_JIDO_NAME.Text = "学期";

                this.JIDO_NAME.DataField = "GAKKI_NAME";

                var d = new TextBox();
                d.DataField = "JIDO_NAME";
                d.Visible = false;
                this.title = this.TITLE.Text;

            }

            //内容
            NAIYO_BOX.Font = defaultFont;
            // The header cell gets the same width so the heading stays aligned with the content
            // column.
            this.HEAD_NAIYO.Width = marginControlSize.Width;
            this.NAIYO_BOX.Width = marginControlSize.Width;
            this.NAIYO_BOX.Height = marginControlSize.Height;

            //本文
            this.SYUSSEKI_BANGO.Height = marginControlSize.Height;
            // Number and name cells take the computed height so the row borders line up.
            this.JIDO_NAME.Height = marginControlSize.Height;

            // Detail height matches the cells, so the row is as tall as the content box.
            this.detail.Height = marginControlSize.Height;

            // Title width is the sum of the three columns, e.g. 0.472441 + 1.475197 + the computed
            // content width.
            this.TITLE.Width = this.SYUSSEKI_BANGO.Width + this.JIDO_NAME.Width + this.NAIYO_BOX.Width;
            // PrintWidth is the title width plus RIGHT_MARGIN and may be raised by the minimum
            // check below.
            this.PrintWidth = TITLE.Width + RIGHT_MARGIN;


            //ヘッダ
            this.R_HEAD_LABEL_TITLE.Text = this.TitleName;
            // Initial header text, which groupHeader_BeforePrint replaces per group in JIDO mode.
            this.R_HEAD_BOX_JIDO_NAME.Text = quatetoCache.LeftNaviInfo.GAKKI_NAME + "　" + quatetoCache.LeftNaviInfo.CLASS_NAME;
            this.R_HEAD_BOX_TEACHER_NAME.Text = quatetoCache.LoginInfo.TEACHER_NAME;

            //ページ幅は最低でも19.25cmにする
            if (PrintWidth < CmToInch(19.25f))
            {
                // 19.25 cm is about 7.58 inches, so a narrow content column still gives that
                // minimum width.
                PrintWidth = CmToInch(19.25f);
            }
        }

        /// <summary>
        /// Handles the Format event of the detail control.
        /// </summary>
        /// <param name="sender">The sender.</param>
        /// <param name="e">The <see cref="System.EventArgs" /> instance containing the event data.</param>
        private void detail_Format(object sender, System.EventArgs e)
        {
            this.m_Row++;

            var tc = System.Drawing.Color.White;

            // Row 1 (odd) gets the grey (239,239,239), row 2 white, and so on.
            if (m_Row % 2 == 0)
            {
                tc = System.Drawing.Color.White;
            }
            else
            {
                tc = System.Drawing.Color.FromArgb(239, 239, 239);
            }

            // Passes the colour so every text box in the row is shaded, and converts only boxes
            // whose names start with the prefix.
            this.SetTextABC(this.detail.Controls, "KANITAI_06_", tc);
        }
        

        /// <summary>
        /// テキストの設定
        /// </summary>
        protected void SetTextBackColor(ControlCollection cts, System.Drawing.Color cl)
        {

            // Sets the background on text boxes only; other control types are left alone.
            foreach (ARControl ctr in cts)
            {
                if (ctr is TextBox)
                {
                    var p = (TextBox)ctr;

                    p.BackColor = cl;
                }
            }


        }

        /// <summary>
        /// 背景色と評価の表示文字列を設定する
        /// </summary>
        /// <param name="cts"></param>
        /// <param name="fieldName"></param>
        /// <param name="cl"></param>
        protected void SetTextABC(ControlCollection cts, string fieldName, System.Nullable<System.Drawing.Color> cl)
        {

            foreach (ARControl ctr in cts)
            {
                if (ctr is TextBox)
                {
                    var p = (TextBox)ctr;

                    // A null colour leaves each background as it is and only the text is
                    // processed.
                    if (cl.HasValue)
                    {
                        p.BackColor = cl.Value;
                    }

                    try
                    {
                        // Boxes matching the prefix hold numeric scores that are turned into
                        // display text in a companion box.
                        if (p.Name.StartsWith(fieldName))
                        {
                            if (p != null && p.Value != System.DBNull.Value && p.Value != null)
                            {
                                float aa = 0f;

                                // Values starting with "NaN" are skipped, so their companion box
                                // keeps its text.
                                if (!p.Value.ToString().StartsWith("NaN"))
                                {
                                    if (float.TryParse(p.Value.ToString(), out aa))
                                    {
                                        // The companion box is looked up as "STR_" plus this box's
                                        // name.
                                        var sc = (TextBox)cts["STR_" + p.Name];

                                        // Rounds half up before indexing, e.g. 2.5 becomes index 3
                                        // and 2.4 becomes index 2.
                                        sc.Text = Constants.KANITAI_TYPE_NAME[(int)(Math.Floor(aa + 0.5))];
                                    }
                                }
                            }
                        }
                        else
                        {
                            // Boxes outside the prefix are blanked when their value starts with
                            // "NaN".
                            if (p.Value != null && p.Value.ToString().StartsWith("NaN"))
                            {
                                p.Text = "";
                            }
                        }
                    }
                    catch (Exception ex)
                    {
                        // Any failure for one box, such as a missing companion or an out-of-range
                        // index, is logged as a warning and the loop moves on to the next box.
                        LoggerWrap.Warning(ex.Message, ex.StackTrace);
                    }

                }

            }
        }

        #endregion

        /// <summary>
        /// Handles the BeforePrint event of the detail control.
        /// </summary>
        /// <param name="sender">The sender.</param>
        /// <param name="e">The <see cref="System.EventArgs" /> instance containing the event data.</param>
        private void detail_BeforePrint(object sender, System.EventArgs e)
        {



            // NAIYO_BOX cannot grow, so its height is the height set in MakeHeaderDetailObject,
            // and the other cells copy it to keep equal borders.
            this.SYUSSEKI_BANGO.Height = this.NAIYO_BOX.Height;
            this.JIDO_NAME.Height = this.NAIYO_BOX.Height;
        }

        /// <summary>
        /// Attached only in JIDO mode and runs for each group and each repeated header.
        /// </summary>
        private void groupHeader_BeforePrint(object sender, System.EventArgs e)
        {
            //ヘッダ
            var jidoName = this.HIDDEN_JIDO_NAME.Text;

            // Bound to JIDO_NAME and hidden, this box holds the current group's student name for
            // the header text.
            this.R_HEAD_BOX_JIDO_NAME.Visible = true;

            // In Youroku mode the fixed label replaces the term name.
            var sGakkiName = this.IsYouroku ? "要録" : quatetoCache.LeftNaviInfo.GAKKI_NAME;

            this.R_HEAD_BOX_JIDO_NAME.Text = sGakkiName + "　" + quatetoCache.LeftNaviInfo.CLASS_NAME + "　" + jidoName;
            this.R_HEAD_BOX_TEACHER_NAME.Text = quatetoCache.LoginInfo.TEACHER_NAME;
        }

        /// <summary>
        /// 印刷を終了せずにクリーンアップされたときに解放されていないすべてのリソースを解放します。
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            base.Dispose(disposing);
        }

        #region デザイナ

        private PageHeader pageHeader;
        private Detail detail;
        private PageFooter pageFooter;
        private GroupHeader groupHeader;
        private GroupFooter groupFooter;
        private TextBox TITLE;
        private TextBox HEAD_NAIYO;
        private TextBox HEAD_JIDO_NAME;
        private TextBox TANGEN_COUNT;
        private TextBox SYUSSEKI_BANGO;
        private TextBox NAIYO_BOX;
        private TextBox JIDO_NAME;
        private TextBox textBox1;
        /// <summary>
        /// Hidden holder of the group's student name, read by groupHeader_BeforePrint.
        /// </summary>
        private TextBox HIDDEN_JIDO_NAME;
        private TextBox R_HEAD_BOX_TEACHER_NAME;
        private TextBox R_HEAD_LABEL_TEACHER_NAME;
        private TextBox R_HEAD_LABEL_TITLE;
        private TextBox R_HEAD_BOX_JIDO_NAME;
        private TextBox R_HEAD_STAMP_1;
        private TextBox R_HEAD_STAMP_2;
        private TextBox R_HEAD_STAMP_3;
        private TextBox R_HEAD_STAMP_4;

        /// <summary>
        /// 罫線を上下左右すべて実線にする
        /// </summary>
        private static void SetSolidBorder(ARControl control)
        {
            // Used on every bordered box in InitializeComponent so all four sides are drawn solid.
            control.Border.BottomStyle = BorderLineStyle.Solid;
            control.Border.LeftStyle = BorderLineStyle.Solid;
            control.Border.RightStyle = BorderLineStyle.Solid;
            control.Border.TopStyle = BorderLineStyle.Solid;
        }

        /// <summary>
        /// Builds all sections and controls; sizes are in inches. BeginInit runs on every control
        /// and the report before any property is set, and EndInit runs after all are set. Sections
        /// are added in page, group, detail order, and groupHeader repeats on each page even
        /// without details.
        /// </summary>
        private void InitializeComponent()
        {
            this.pageHeader = new PageHeader();
            this.detail = new Detail();
            this.SYUSSEKI_BANGO = new TextBox();
            this.NAIYO_BOX = new TextBox();
            this.JIDO_NAME = new TextBox();
            this.pageFooter = new PageFooter();
            this.groupHeader = new GroupHeader();
            this.TITLE = new TextBox();
            this.HIDDEN_JIDO_NAME = new TextBox();
            this.HEAD_NAIYO = new TextBox();
            this.HEAD_JIDO_NAME = new TextBox();
            this.TANGEN_COUNT = new TextBox();
            this.textBox1 = new TextBox();
            this.groupFooter = new GroupFooter();
            this.R_HEAD_BOX_TEACHER_NAME = new TextBox();
            this.R_HEAD_LABEL_TEACHER_NAME = new TextBox();
            this.R_HEAD_LABEL_TITLE = new TextBox();
            this.R_HEAD_BOX_JIDO_NAME = new TextBox();
            this.R_HEAD_STAMP_1 = new TextBox();
            this.R_HEAD_STAMP_2 = new TextBox();
            this.R_HEAD_STAMP_3 = new TextBox();
            this.R_HEAD_STAMP_4 = new TextBox();

            var initControls = new ISupportInitialize[] {
                this.SYUSSEKI_BANGO, this.NAIYO_BOX, this.JIDO_NAME, this.TITLE, this.HIDDEN_JIDO_NAME,
                this.HEAD_NAIYO, this.HEAD_JIDO_NAME, this.TANGEN_COUNT, this.textBox1,
                this.R_HEAD_BOX_TEACHER_NAME, this.R_HEAD_LABEL_TEACHER_NAME, this.R_HEAD_LABEL_TITLE,
                this.R_HEAD_BOX_JIDO_NAME, this.R_HEAD_STAMP_1, this.R_HEAD_STAMP_2, this.R_HEAD_STAMP_3,
                this.R_HEAD_STAMP_4, this };

            foreach (var item in initControls)
            {
                item.BeginInit();
            }

            // pageHeader
            this.pageHeader.Height = 0F;
            this.pageHeader.Name = "pageHeader";

            // detail
            this.detail.Controls.AddRange(new ARControl[] { this.SYUSSEKI_BANGO, this.NAIYO_BOX, this.JIDO_NAME });
            this.detail.Height = 0.6299213F;
            this.detail.KeepTogether = true;
            this.detail.Name = "detail";
            this.detail.Format += new System.EventHandler(this.detail_Format);
            this.detail.BeforePrint += new System.EventHandler(this.detail_BeforePrint);

            // SYUSSEKI_BANGO
            SetSolidBorder(this.SYUSSEKI_BANGO);
            this.SYUSSEKI_BANGO.DataField = "SYUSSEKI_BANGO";
            this.SYUSSEKI_BANGO.Height = 0.6299213F;
            this.SYUSSEKI_BANGO.Left = 0F;
            this.SYUSSEKI_BANGO.Name = "SYUSSEKI_BANGO";
            this.SYUSSEKI_BANGO.Style = "font-family: ＭＳ 明朝; font-size: 9pt; font-weight: normal; text-align: center; vertical-align: middle; ddo-char-set: 128";
            this.SYUSSEKI_BANGO.Text = "1";
            this.SYUSSEKI_BANGO.Top = 0F;
            this.SYUSSEKI_BANGO.Width = 0.472441F;

            // NAIYO_BOX
            SetSolidBorder(this.NAIYO_BOX);
            this.NAIYO_BOX.CanGrow = false;
            this.NAIYO_BOX.DataField = "NAIYO";
            this.NAIYO_BOX.Height = 0.6299213F;
            this.NAIYO_BOX.Left = 1.947638F;
            this.NAIYO_BOX.Name = "NAIYO_BOX";
            this.NAIYO_BOX.Padding = new PaddingEx(1, 1, 1, 1);
            this.NAIYO_BOX.Style = "font-family: ＭＳ 明朝; font-size: 9.75pt; font-weight: normal; text-align: left; text-justify: auto; vertical-align: top; ddo-char-set: 128";
            this.NAIYO_BOX.Text = "A";
            this.NAIYO_BOX.Top = 0F;
            this.NAIYO_BOX.Width = 5.925197F;

            // JIDO_NAME
            SetSolidBorder(this.JIDO_NAME);
            this.JIDO_NAME.CanGrow = false;
            this.JIDO_NAME.DataField = "JIDO_NAME";
            this.JIDO_NAME.Height = 0.6299213F;
            this.JIDO_NAME.Left = 0.472441F;
            this.JIDO_NAME.Name = "JIDO_NAME";
            this.JIDO_NAME.Padding = new PaddingEx(10, 0, 0, 0);
            this.JIDO_NAME.Style = "font-family: ＭＳ 明朝; font-size: 9pt; font-weight: normal; text-align: left; vertical-align: middle; ddo-char-set: 128";
            this.JIDO_NAME.Text = "山田　花子";
            this.JIDO_NAME.Top = 0F;
            this.JIDO_NAME.Width = 1.475197F;

            // pageFooter
            this.pageFooter.Height = 0F;
            this.pageFooter.Name = "pageFooter";

            // groupHeader
            this.groupHeader.Controls.AddRange(new ARControl[] {
                this.TITLE, this.HIDDEN_JIDO_NAME, this.HEAD_NAIYO, this.HEAD_JIDO_NAME, this.TANGEN_COUNT, this.textBox1,
                this.R_HEAD_BOX_TEACHER_NAME, this.R_HEAD_LABEL_TEACHER_NAME, this.R_HEAD_LABEL_TITLE, this.R_HEAD_BOX_JIDO_NAME,
                this.R_HEAD_STAMP_1, this.R_HEAD_STAMP_2, this.R_HEAD_STAMP_3, this.R_HEAD_STAMP_4 });
            this.groupHeader.Height = 0.8661418F;
            this.groupHeader.Name = "groupHeader";
            this.groupHeader.RepeatStyle = RepeatStyle.OnPageIncludeNoDetail;

            // TITLE
            SetSolidBorder(this.TITLE);
            this.TITLE.Height = 0.2992126F;
            this.TITLE.Left = 0F;
            this.TITLE.Name = "TITLE";
            this.TITLE.Style = "font-family: ＭＳ 明朝; font-size: 12pt; font-weight: bold; text-align: center; vertical-align: middle; ddo-char-set: 128";
            this.TITLE.Text = "道　徳";
            this.TITLE.Top = 0F;
            this.TITLE.Visible = false;
            this.TITLE.Width = 1.496063F;

            // HIDDEN_JIDO_NAME
            SetSolidBorder(this.HIDDEN_JIDO_NAME);
            this.HIDDEN_JIDO_NAME.CanGrow = false;
            this.HIDDEN_JIDO_NAME.DataField = "JIDO_NAME";
            this.HIDDEN_JIDO_NAME.Height = 0.2992126F;
            this.HIDDEN_JIDO_NAME.Left = 0F;
            this.HIDDEN_JIDO_NAME.Name = "HIDDEN_JIDO_NAME";
            this.HIDDEN_JIDO_NAME.Padding = new PaddingEx(10, 0, 0, 0);
            this.HIDDEN_JIDO_NAME.Style = "font-family: ＭＳ 明朝; font-size: 9pt; font-weight: normal; text-align: left; vertical-align: middle; ddo-char-set: 128";
            this.HIDDEN_JIDO_NAME.Text = "山田　花子";
            this.HIDDEN_JIDO_NAME.Top = 0F;
            this.HIDDEN_JIDO_NAME.Visible = false;
            this.HIDDEN_JIDO_NAME.Width = 0.9334646F;

            // HEAD_NAIYO
            SetSolidBorder(this.HEAD_NAIYO);
            this.HEAD_NAIYO.Height = 0.2362205F;
            this.HEAD_NAIYO.Left = 1.947638F;
            this.HEAD_NAIYO.Name = "HEAD_NAIYO";
            this.HEAD_NAIYO.Style = "background-color: #C0FFFF; font-family: ＭＳ 明朝; font-size: 9pt; font-weight: normal; text-align: center; vertical-align: middle; ddo-char-set: 128";
            this.HEAD_NAIYO.Text = "学習状況及び道徳性に係る成長の様子";
            this.HEAD_NAIYO.Top = 0.6299213F;
            this.HEAD_NAIYO.Width = 5.926378F;

            // HEAD_JIDO_NAME
            SetSolidBorder(this.HEAD_JIDO_NAME);
            this.HEAD_JIDO_NAME.CanGrow = false;
            this.HEAD_JIDO_NAME.Height = 0.2362205F;
            this.HEAD_JIDO_NAME.Left = 0.472441F;
            this.HEAD_JIDO_NAME.Name = "HEAD_JIDO_NAME";
            this.HEAD_JIDO_NAME.Style = "background-color: #C0FFFF; font-family: ＭＳ 明朝; font-size: 9pt; font-weight: normal; text-align: center; vertical-align: middle; ddo-char-set: 128";
            this.HEAD_JIDO_NAME.Text = "名前";
            this.HEAD_JIDO_NAME.Top = 0.6299213F;
            this.HEAD_JIDO_NAME.Width = 1.475197F;

            // TANGEN_COUNT
            SetSolidBorder(this.TANGEN_COUNT);
            this.TANGEN_COUNT.CanGrow = false;
            this.TANGEN_COUNT.Height = 0.2F;
            this.TANGEN_COUNT.Left = 1.653543F;
            this.TANGEN_COUNT.MultiLine = false;
            this.TANGEN_COUNT.Name = "TANGEN_COUNT";
            this.TANGEN_COUNT.Style = "background-color: Gray; color: White; font-size: 10pt; text-align: center; vertical-align: middle; white-space: nowrap";
            this.TANGEN_COUNT.Text = "基準";
            this.TANGEN_COUNT.Top = 0.01889764F;
            this.TANGEN_COUNT.Visible = false;
            this.TANGEN_COUNT.Width = 1.259843F;

            // textBox1
            SetSolidBorder(this.textBox1);
            this.textBox1.CanGrow = false;
            this.textBox1.Height = 0.2362205F;
            this.textBox1.Left = 0F;
            this.textBox1.Name = "textBox1";
            this.textBox1.Style = "background-color: #C0FFFF; font-family: ＭＳ 明朝; font-size: 9pt; font-weight: normal; text-align: center; vertical-align: middle; ddo-char-set: 128";
            this.textBox1.Text = "番号";
            this.textBox1.Top = 0.6299213F;
            this.textBox1.Width = 0.472441F;

            // groupFooter
            this.groupFooter.Height = 0F;
            this.groupFooter.Name = "groupFooter";

            // R_HEAD_BOX_TEACHER_NAME
            SetSolidBorder(this.R_HEAD_BOX_TEACHER_NAME);
            this.R_HEAD_BOX_TEACHER_NAME.CanGrow = false;
            this.R_HEAD_BOX_TEACHER_NAME.Height = 0.2362205F;
            this.R_HEAD_BOX_TEACHER_NAME.Left = 3.346457F;
            this.R_HEAD_BOX_TEACHER_NAME.MultiLine = false;
            this.R_HEAD_BOX_TEACHER_NAME.Name = "R_HEAD_BOX_TEACHER_NAME";
            this.R_HEAD_BOX_TEACHER_NAME.Padding = new PaddingEx(4, 0, 0, 0);
            this.R_HEAD_BOX_TEACHER_NAME.Style = "color: Black; font-family: ＭＳ 明朝; font-size: 9.75pt; text-align: left; vertical-align: middle; white-space: nowrap";
            this.R_HEAD_BOX_TEACHER_NAME.Text = "担任氏名";
            this.R_HEAD_BOX_TEACHER_NAME.Top = 0F;
            this.R_HEAD_BOX_TEACHER_NAME.Width = 1.771654F;

            // R_HEAD_LABEL_TEACHER_NAME
            SetSolidBorder(this.R_HEAD_LABEL_TEACHER_NAME);
            this.R_HEAD_LABEL_TEACHER_NAME.CanGrow = false;
            this.R_HEAD_LABEL_TEACHER_NAME.Height = 0.2362205F;
            this.R_HEAD_LABEL_TEACHER_NAME.Left = 2.362205F;
            this.R_HEAD_LABEL_TEACHER_NAME.MultiLine = false;
            this.R_HEAD_LABEL_TEACHER_NAME.Name = "R_HEAD_LABEL_TEACHER_NAME";
            this.R_HEAD_LABEL_TEACHER_NAME.Style = "color: Black; font-family: ＭＳ 明朝; font-size: 9.75pt; text-align: center; vertical-align: middle; white-space: nowrap";
            this.R_HEAD_LABEL_TEACHER_NAME.Text = "担任氏名";
            this.R_HEAD_LABEL_TEACHER_NAME.Top = 0F;
            this.R_HEAD_LABEL_TEACHER_NAME.Width = 0.9842521F;

            // R_HEAD_LABEL_TITLE
            SetSolidBorder(this.R_HEAD_LABEL_TITLE);
            this.R_HEAD_LABEL_TITLE.CanGrow = false;
            this.R_HEAD_LABEL_TITLE.Height = 0.472441F;
            this.R_HEAD_LABEL_TITLE.Left = 0F;
            this.R_HEAD_LABEL_TITLE.MultiLine = false;
            this.R_HEAD_LABEL_TITLE.Name = "R_HEAD_LABEL_TITLE";
            this.R_HEAD_LABEL_TITLE.Style = "color: Black; font-family: ＭＳ 明朝; font-size: 12pt; text-align: center; vertical-align: middle; white-space: nowrap";
            this.R_HEAD_LABEL_TITLE.Text = "学　習　の　記　録";
            this.R_HEAD_LABEL_TITLE.Top = 0F;
            this.R_HEAD_LABEL_TITLE.Width = 2.362205F;

            // R_HEAD_BOX_JIDO_NAME
            SetSolidBorder(this.R_HEAD_BOX_JIDO_NAME);
            this.R_HEAD_BOX_JIDO_NAME.CanGrow = false;
            this.R_HEAD_BOX_JIDO_NAME.Height = 0.2362205F;
            this.R_HEAD_BOX_JIDO_NAME.Left = 2.362205F;
            this.R_HEAD_BOX_JIDO_NAME.MultiLine = false;
            this.R_HEAD_BOX_JIDO_NAME.Name = "R_HEAD_BOX_JIDO_NAME";
            this.R_HEAD_BOX_JIDO_NAME.Padding = new PaddingEx(4, 0, 0, 0);
            this.R_HEAD_BOX_JIDO_NAME.Style = "color: Black; font-family: ＭＳ 明朝; font-size: 9.75pt; text-align: left; vertical-align: middle; white-space: nowrap";
            this.R_HEAD_BOX_JIDO_NAME.Text = "児童名";
            this.R_HEAD_BOX_JIDO_NAME.Top = 0.2362205F;
            this.R_HEAD_BOX_JIDO_NAME.Width = 2.755906F;

            // R_HEAD_STAMP_1 - R_HEAD_STAMP_4
            var stamps = new TextBox[] { this.R_HEAD_STAMP_1, this.R_HEAD_STAMP_2, this.R_HEAD_STAMP_3, this.R_HEAD_STAMP_4 };
            var stampLefts = new float[] { 5.51181F, 5.984248F, 6.45669F, 6.929132F };
            for (int i = 0; i < stamps.Length; i++)
            {
                var stamp = stamps[i];
                SetSolidBorder(stamp);
                stamp.CanGrow = false;
                stamp.Height = 0.472441F;
                stamp.Left = stampLefts[i];
                stamp.MultiLine = false;
                stamp.Name = "R_HEAD_STAMP_" + (i + 1);
                stamp.Style = "color: Black; font-size: 12pt; text-align: center; vertical-align: middle; white-space: nowrap";
                stamp.Text = null;
                stamp.Top = 0F;
                stamp.Width = 0.472441F;
            }

            // RptHyokaDoutokuItiran
            this.MasterReport = false;
            this.PageSettings.DefaultPaperSize = false;
            this.PageSettings.Margins.Bottom = 0.3937008F;
            this.PageSettings.Margins.Left = 0.492126F;
            this.PageSettings.Margins.Right = 0.1968504F;
            this.PageSettings.Margins.Top = 0.3937007F;
            this.PageSettings.Orientation = PageOrientation.Portrait;
            this.PageSettings.PaperHeight = 11.69291F;
            this.PageSettings.PaperKind = PaperKind.A4;
            this.PageSettings.PaperWidth = 8.267716F;
            this.PrintWidth = 11.1811F;
            this.Sections.Add(this.pageHeader);
            this.Sections.Add(this.groupHeader);
            this.Sections.Add(this.detail);
            this.Sections.Add(this.groupFooter);
            this.Sections.Add(this.pageFooter);
            this.StyleSheet.Add(new StyleSheetRule("font-style: normal; text-decoration: none; font-weight: normal; font-size: 10pt; color: Black; font-family: MS UI Gothic; ddo-char-set: 128", "Normal"));
            this.StyleSheet.Add(new StyleSheetRule("font-size: 16pt; font-weight: bold", "Heading1", "Normal"));
            this.StyleSheet.Add(new StyleSheetRule("font-size: 14pt; font-weight: bold", "Heading2", "Normal"));
            this.StyleSheet.Add(new StyleSheetRule("font-size: 13pt; font-weight: bold", "Heading3", "Normal"));

            foreach (var item in initControls)
            {
                item.EndInit();
            }
        }

        #endregion

    }
}
