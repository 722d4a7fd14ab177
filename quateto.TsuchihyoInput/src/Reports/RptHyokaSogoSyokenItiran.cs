/*
 * Lays out and fills an ActiveReports section report that prints a list of comprehensive remarks,
 * one bordered row per record with a number cell, a name cell and a remarks cell under a header
 * band. The caller sets CustomSettingXML, DefaultSettingData, TitleName, PageType and IsYouroku,
 * then calls MakeHeaderDetailObject before the report runs. That call sizes the remarks column
 * from the settings and font, widens the print area to match and fills the header texts. In JIDO
 * mode it also groups rows by student, starting a new page for each student, and rewrites the
 * header for each group. While rows print, detail_Format shades alternate rows and
 * detail_BeforePrint keeps the three cells the same height.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Printing;
using GrapeCity.ActiveReports;
using GrapeCity.ActiveReports.Document.Section;
using GrapeCity.ActiveReports.SectionReportModel;
using quateto.Common.Logics;
using zaltaZo;
using zaltaZo.Data;
using zaltaZo.Data.Constants;
using zaltaZo.Data.Entities;
using zaltaZo.Data.Enums;
using zaltaZo.Common.Utils;
using System.Xml.Linq;

namespace quateto.TsuchihyoInput.Reports
{
    /// <summary>
    /// <para>機　能 ： 「総合所見入力」「印刷プレビュー画面」での行と罫線生成用帳票　総合所見（一覧型）入力</para>
    /// <para>作成日 ： 2012/08/01 v.1.0.0</para>
    /// <para>更新日 ： 2012/08/01 v.1.0.0 新規作成</para>
    /// </summary>
    public class RptHyokaSogoSyokenItiran : GrapeCity.ActiveReports.SectionReport
    {

        /// <summary>カンテンの幅</summary>
        private const float KANTEN_WIDTH = 0.32f;

        /// <summary>行の高さ</summary>
        private const float ROW_HEIGHT = 0.50f;

        /// <summary>カンテンの数</summary>
        private const float KANTEN_COUNT = 6.0f;

        /// <summary>カンテンの標準数</summary>
        private const float KANTEN_DEF = 3.0f;

        /// <summary>右余白</summary>
        private const float RIGHT_MARGIN = 0.2f;

        /// <summary>
        /// <para>作成日 ： 2012/09/01 v.1.0.0</para>
        /// <para>更新日 ： 2012/09/01 v.1.0.0　新規作成</para>
        /// </summary>
        public bool IsReduce { get; set; }

        /// <summary>
        /// <para>作成日 ： 2012/09/01 v.1.0.0</para>
        /// <para>更新日 ： 2012/09/01 v.1.0.0　新規作成</para>
        /// </summary>
        public string TitleName { get; set; }

        /// <summary>
        /// <para>印刷ページの種別</para>
        /// </summary>
        public PAGE_INPUT_TYPE PageType { get; set; }

        /// <summary>
        /// <para>行がグループ化であるかのフラグを取得する</para>
        /// </summary>
        public bool IsGroupMode { get; set; }

        /// <summary>行数、列数、行の間隔の設定にて使用していた項目のキー登録条項名</summary>
        public string SettingColumnKey { get; set; }

        /// <summary>デフォルトの設定値</summary>
        public DefaultCustomSettingData DefaultSettingData { get; set; }

        /// <summary>カスタマイズ設定のＸＭＬ</summary>
        public XElement CustomSettingXML { get; set; }

        /// <summary>要録であるか</summary>
        public bool IsYouroku { get; set; }

        /// <summary>学期マスター配列</summary>
        private GakkiData[] _gakkiList = new[] 
                                         {
                                         // 学期
                                         new GakkiData { GAKKI_TYPE_CD = 3, GAKKI_CD = 1, GAKKI_NAME = "1学期"},
                                         new GakkiData { GAKKI_TYPE_CD = 3, GAKKI_CD = 2, GAKKI_NAME = "2学期"},
                                         new GakkiData { GAKKI_TYPE_CD = 3, GAKKI_CD = 3, GAKKI_NAME = "3学期"},
                                         new GakkiData { GAKKI_TYPE_CD = 3, GAKKI_CD = 9, GAKKI_NAME = "年間"},

                                         // 前後期
                                         new GakkiData { GAKKI_TYPE_CD = 2, GAKKI_CD = 4, GAKKI_NAME = "前期"},
                                         new GakkiData { GAKKI_TYPE_CD = 2, GAKKI_CD = 5, GAKKI_NAME = "後期"},
                                         new GakkiData { GAKKI_TYPE_CD = 2, GAKKI_CD = 9, GAKKI_NAME = "年間"},
                                     };

        /// <summary>フォント</summary>
        private Font _defaultFont = new Font("ＭＳ 明朝", 10.5f, System.Drawing.FontStyle.Regular, GraphicsUnit.Point);

        /// <summary>共通：フォームクラス</summary>
        private FormCommonLogic FormCommonLogic = new FormCommonLogic();

        /// <summary>共通：画面クラス</summary>
        private ReportBaseLogic ReportBaseLogic = new ReportBaseLogic(BLCLSID.ReportBaseLogic);

        #region 項目

        /// <summary>データのrow</summary>
        private int m_Row = 0;

        /// <summary>見出し</summary>
        private string _title;

        /// <summary>キャッシュ</summary>
        private AppCache _quatetoCache;

        #endregion 項目


        #region ＰＵＢＬＩＣ

        /// <summary>
        /// <para>作成日 ： 2011/10/08 v.1.0.0</para>
        /// </summary>
        private GrapeCity.ActiveReports.SectionReportModel.PageHeader pageHeader;
        /// <summary>
        /// Holds the three bound cells of one row; InitializeComponent gives it a fixed design
        /// height that MakeHeaderDetailObject replaces with the measured cell height.
        /// </summary>
        private GrapeCity.ActiveReports.SectionReportModel.Detail detail;
        private GrapeCity.ActiveReports.SectionReportModel.PageFooter pageFooter;
        private GrapeCity.ActiveReports.SectionReportModel.GroupHeader groupHeader;
        private GrapeCity.ActiveReports.SectionReportModel.GroupFooter groupFooter;
        private GrapeCity.ActiveReports.SectionReportModel.TextBox TITLE;
        private GrapeCity.ActiveReports.SectionReportModel.TextBox HEAD_NAIYO;
        private GrapeCity.ActiveReports.SectionReportModel.TextBox HEAD_JIDO_NAME;
        private GrapeCity.ActiveReports.SectionReportModel.TextBox TANGEN_COUNT;
        private GrapeCity.ActiveReports.SectionReportModel.TextBox SYUSSEKI_BANGO;
        private GrapeCity.ActiveReports.SectionReportModel.TextBox NAIYO_BOX;
        private GrapeCity.ActiveReports.SectionReportModel.TextBox JIDO_NAME;


        #endregion ＰＵＢＬＩＣ
        private GrapeCity.ActiveReports.SectionReportModel.TextBox textBox1;
        /// <summary>
        /// Bound to JIDO_NAME but invisible, so groupHeader_BeforePrint can read the current
        /// student's name from its Text even when the visible name column shows term names.
        /// </summary>
        private GrapeCity.ActiveReports.SectionReportModel.TextBox HIDDEN_JIDO_NAME;
        private GrapeCity.ActiveReports.SectionReportModel.TextBox R_HEAD_BOX_TEACHER_NAME;
        private GrapeCity.ActiveReports.SectionReportModel.TextBox R_HEAD_LABEL_TEACHER_NAME;
        private GrapeCity.ActiveReports.SectionReportModel.TextBox R_HEAD_LABEL_TITLE;
        private GrapeCity.ActiveReports.SectionReportModel.TextBox R_HEAD_BOX_JIDO_NAME;
        /// <summary>
        /// R_HEAD_STAMP_1 to R_HEAD_STAMP_4 are four empty bordered boxes placed side by side, each
        /// 0.472441 inches wide, at the right end of the header.
        /// </summary>
        private GrapeCity.ActiveReports.SectionReportModel.TextBox R_HEAD_STAMP_1;
        private GrapeCity.ActiveReports.SectionReportModel.TextBox R_HEAD_STAMP_2;
        private GrapeCity.ActiveReports.SectionReportModel.TextBox R_HEAD_STAMP_3;
        private GrapeCity.ActiveReports.SectionReportModel.TextBox R_HEAD_STAMP_4;

        /// <summary>
        /// <para>コンストラクタ</para>
        /// <para>作成日 ： 2012/08/01 v.1.0.0</para>
        /// <para>更新日 ： 2012/08/01 v.1.0.0　新規作成</para>
        /// </summary>
        public RptHyokaSogoSyokenItiran()
        {
            // Builds the default layout in inches; MakeHeaderDetailObject later overrides its
            // widths, heights and bindings, so that call must follow construction.
            InitializeComponent();
        }

        /// <summary>
        /// Must run before the report is generated, because it stores the cache that
        /// groupHeader_BeforePrint reads. It needs CustomSettingXML and DefaultSettingData set
        /// first. Setting values come from the "DEFAULT" and "NAIYO" entries of the custom XML and
        /// fall back to DefaultSettingData when an entry is absent.
        /// </summary>
        public void MakeHeaderDetailObject(CurrentSettingValues setting, AppCache quatetoCache)
        {
            _quatetoCache = quatetoCache;

            // DefaultのカラムおよびNAIYOのカラム取得
            XElement settingEachLevelOfDefaultItem = ReportBaseLogic.GetValueOfCustomReportSetting(CustomSettingXML, "DEFAULT");
            // An element that is present but has no LineCols attribute throws, because Attribute
            // returns null; a value that is not an integer makes int.Parse throw.
            int defaultLineCols = settingEachLevelOfDefaultItem != null ? int.Parse(settingEachLevelOfDefaultItem.Attribute("LineCols").Value) : DefaultSettingData.DefaultLineRows;
            XElement settingEachLevelOfNaixyoItem = ReportBaseLogic.GetValueOfCustomReportSetting(CustomSettingXML, "NAIYO");
            // LineLength is read the same way from the NAIYO entry and falls back to DefaultCols.
            int lineLength = settingEachLevelOfNaixyoItem != null ? int.Parse(settingEachLevelOfNaixyoItem.Attribute("LineLength").Value) : DefaultSettingData.DefaultCols;

            SizeF cell = this.ReportBaseLogic.GetCellWidthAndHeight(defaultLineCols, lineLength, this._defaultFont);

            // JIDO mode turns the list into per-student pages: rows are grouped by JIDO_CD, and
            // the name column caption and binding switch to the term.
            if (this.PageType == PAGE_INPUT_TYPE.JIDO)
            {
                this.groupHeader.BeforePrint += new EventHandler(this.groupHeader_BeforePrint);
                this.groupHeader.DataField = "JIDO_CD";
                // NewPage.Before starts every student's group on a new page.
                this.groupHeader.NewPage = NewPage.Before;
                this.HEAD_JIDO_NAME.Text = "学期";

                // 児童名は隠し項目使う
                this.JIDO_NAME.DataField = "GAKKI_NAME";

                // 隠し項目
                var hideJidoName = new TextBox();
                hideJidoName.DataField = "JIDO_NAME";
                hideJidoName.Visible = false;

                // 見出し
                this._title = this.TITLE.Text;
            }

            this.NAIYO_BOX.Font = this._defaultFont;

            this.HEAD_NAIYO.Width = cell.Width;
            this.NAIYO_BOX.Width = cell.Width;
            this.NAIYO_BOX.Height = cell.Height;
            this.SYUSSEKI_BANGO.Height = cell.Height;
            this.JIDO_NAME.Height = cell.Height;
            this.detail.Height = cell.Height;
            // Width example with the design widths: 0.472441 + 1.475197 + 5.925197 = 7.872835
            // inches, so PrintWidth becomes 8.072835 after the right margin.
            this.TITLE.Width =
                this.SYUSSEKI_BANGO.Width +
                this.JIDO_NAME.Width +
                this.NAIYO_BOX.Width;
            this.PrintWidth = this.TITLE.Width + RIGHT_MARGIN;

            // Replaces the design-time caption of the title label with the caller's TitleName.
            this.R_HEAD_LABEL_TITLE.Text = TitleName;

            // 学期
            this.R_HEAD_BOX_JIDO_NAME.Text = quatetoCache.LeftNaviInfo.GAKKI_NAME + "　" + quatetoCache.LeftNaviInfo.CLASS_NAME;
            // The teacher name comes from the login info in the cache; groupHeader_BeforePrint
            // sets it again for each group in JIDO mode.
            this.R_HEAD_BOX_TEACHER_NAME.Text = quatetoCache.LoginInfo.TEACHER_NAME;

            // CmToInch(19.25f) is about 7.58 inches. With a 4-inch remarks cell the width is
            // 0.472441 + 1.475197 + 4 + 0.2 = 6.147638, so it is raised to about 7.58. The
            // 8.07-inch case above stays as it is.
            if ((this.PrintWidth < CmToInch(19.25f)))
            {
                this.PrintWidth = CmToInch(19.25f);
            }
        }

        /// <summary>
        /// Runs once for each detail row. It counts the row and then passes the shade to SetTextABC
        /// with the "KANITAI_06_" prefix, which applies the colour to every TextBox in the detail.
        /// </summary>
        private void detail_Format(object sender, EventArgs e)
        {
            // m_Row is never reset, so the count and the striping run across the whole report, not
            // per group.
            this.m_Row++;

            // 行の背景色変更
            Color wk_Color = Color.White;
            // The increment comes first, so row 1 is odd and gets grey (239,239,239), row 2 is
            // white, row 3 is grey, and so on.
            if ((this.m_Row % 2 == 0))
            {
                wk_Color = Color.White;
            }
            else
            {
                wk_Color = System.Drawing.Color.FromArgb(239, 239, 239);
            }

            // Detail内をループ
            foreach (GrapeCity.ActiveReports.SectionReportModel.ARControl ctl in this.detail.Controls)
            {
                if (ctl is GrapeCity.ActiveReports.SectionReportModel.TextBox)
                {
                    TextBox tx = (TextBox)ctl;

                    // 内容ボックスであるか
                    if (tx.Name.StartsWith("NAIYO"))
                    {
                        float wk_Kanten = tx.Height; //行の高さを取得
                    }
                }
            }

            // バック色変更
            this.SetTextABC(this.detail.Controls, "KANITAI_06_", wk_Color);
        }

        /// <summary>
        ///   <para>テキストボックスの背景色を変更する</para>
        /// </summary>
        /// <param name="cts">対象のコントロール</param>
        /// <param name="cl">背景色</param>
        protected void SetTextBackColor(ControlCollection cts, Color cl)
        {
            // Colours every TextBox in the collection and skips any other kind of control.
            foreach (ARControl ctl in cts)
            {
                if (ctl is TextBox)
                {
                    TextBox t = (TextBox)ctl;
                    t.BackColor = cl;
                }
            }
        }

        /// <summary>
        ///   <para>TEXTBOXのプロパティ「名称がKANITAI_6_01～06」のDATAFiledの値がNULLの時は一致するSTR_KANITAI_6_～のnull参照エラーが発生する為</para>
        ///   <para>条件に応じて名称、背景色を変更するメソッド追加</para>
        /// </summary>
        protected void SetTextABC(ControlCollection cts, string fieldName, Nullable<Color> cl)
        {

            // Every TextBox gets the colour when cl has a value. A box whose name starts with
            // fieldName and holds a number has its rounded value turned into a label, which is
            // written to the box named "STR_" plus its own name. Any other box whose value text
            // starts with "NaN" is blanked.
            foreach (ARControl ctl in cts)
            {
                if (ctl is TextBox)
                {
                    TextBox t = (TextBox)ctl;

                    // 色
                    if (cl.HasValue)
                        t.BackColor = cl.Value;

                    // 名称
                    try
                    {
                        // 見せる処理
                        if (t.Name.StartsWith(fieldName))
                        {
                            if (t != null && t.Value != DBNull.Value && t.Value != null)
                            {
                                float val = 0;
                                // float.TryParse accepts "NaN", so values starting with "NaN" are
                                // excluded explicitly before parsing.
                                if (t.Value.ToString().StartsWith("NaN") == false && float.TryParse(t.Value.ToString(), out val))
                                {
                                    TextBox sld = cts["STR_" + t.Name] as TextBox;
                                    // Math.Floor(val + 0.5) rounds half up: 2.5 gives index 3 and
                                    // 2.4 gives 2. An index outside KANITAI_TYPE_NAME, or a
                                    // missing STR_ box, throws and is logged by the catch below.
                                    sld.Text = zaltaZo.Data.Constants.Constants.KANITAI_TYPE_NAME[(int)Math.Floor(val + 0.5)];
                                }
                            }
                        }
                        // 見せない処理
                        else
                        {
                            if (t.Value != null && t.Value.ToString().StartsWith("NaN"))
                            {
                                t.Text = "";
                            }
                        }
                    }
                    catch (Exception exc)
                    {
                        // Failures are only logged as warnings, so one bad box neither stops the
                        // loop nor stops the report.
                        LoggerWrap.Warning(exc.Message, exc.StackTrace);
                    }
                }
            }
        }

        /// <summary>
        /// The number and name cells take NAIYO_BOX's height, so the three bordered cells of a row
        /// line up.
        /// </summary>
        private void detail_BeforePrint(object sender, EventArgs e)
        {
            // 行高さ補正
            this.SYUSSEKI_BANGO.Height = this.NAIYO_BOX.Height;
            this.JIDO_NAME.Height = this.NAIYO_BOX.Height;
        }

        /// <summary>
        /// Registered only in JIDO mode. It relies on _quatetoCache already being set by
        /// MakeHeaderDetailObject.
        /// </summary>
        private void groupHeader_BeforePrint(object sender, EventArgs e)
        {
            var jidoName = this.HIDDEN_JIDO_NAME.Text;

            this.R_HEAD_BOX_JIDO_NAME.Visible = true;

            // In IsYouroku mode the label "要録" replaces the term name from the navigation info.
            var gaName = this.IsYouroku ? "要録" : this._quatetoCache.LeftNaviInfo.GAKKI_NAME;
            this.R_HEAD_BOX_JIDO_NAME.Text = gaName + "　" + this._quatetoCache.LeftNaviInfo.CLASS_NAME + "　" + jidoName;
            this.R_HEAD_BOX_TEACHER_NAME.Text = this._quatetoCache.LoginInfo.TEACHER_NAME;
        }


        protected override void Dispose(bool disposing)
        {
            base.Dispose(disposing);
        }

        /// <summary>
        /// Sets up an A4 portrait page, 8.267716 × 11.69291 inches, with sections in the order page
        /// header, group header, detail, group footer, page footer. The group header repeats on
        /// every page, including pages with no detail, and each detail row is kept together.
        /// </summary>
        private void InitializeComponent()
        {
            System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(RptHyokaSogoSyokenItiran));
            this.pageHeader = new GrapeCity.ActiveReports.SectionReportModel.PageHeader();
            this.detail = new GrapeCity.ActiveReports.SectionReportModel.Detail();
            this.SYUSSEKI_BANGO = new GrapeCity.ActiveReports.SectionReportModel.TextBox();
            this.NAIYO_BOX = new GrapeCity.ActiveReports.SectionReportModel.TextBox();
            this.JIDO_NAME = new GrapeCity.ActiveReports.SectionReportModel.TextBox();
            this.pageFooter = new GrapeCity.ActiveReports.SectionReportModel.PageFooter();
            this.groupHeader = new GrapeCity.ActiveReports.SectionReportModel.GroupHeader();
            this.TITLE = new GrapeCity.ActiveReports.SectionReportModel.TextBox();
            this.HIDDEN_JIDO_NAME = new GrapeCity.ActiveReports.SectionReportModel.TextBox();
            this.HEAD_NAIYO = new GrapeCity.ActiveReports.SectionReportModel.TextBox();
            this.HEAD_JIDO_NAME = new GrapeCity.ActiveReports.SectionReportModel.TextBox();
            this.TANGEN_COUNT = new GrapeCity.ActiveReports.SectionReportModel.TextBox();
            this.textBox1 = new GrapeCity.ActiveReports.SectionReportModel.TextBox();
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
            ((System.ComponentModel.ISupportInitialize)(this.NAIYO_BOX)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.JIDO_NAME)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.TITLE)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.HIDDEN_JIDO_NAME)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.HEAD_NAIYO)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.HEAD_JIDO_NAME)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.TANGEN_COUNT)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.textBox1)).BeginInit();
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
            this.NAIYO_BOX,
            this.JIDO_NAME});
            this.detail.Height = 0.6299213F;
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
            this.SYUSSEKI_BANGO.Height = 0.6299213F;
            this.SYUSSEKI_BANGO.Left = 0F;
            this.SYUSSEKI_BANGO.Name = "SYUSSEKI_BANGO";
            this.SYUSSEKI_BANGO.Style = "font-family: ＭＳ 明朝; font-size: 9pt; font-weight: normal; text-align: center; vertical-align: middle; ddo-char-set: 128";
            this.SYUSSEKI_BANGO.Text = "1";
            this.SYUSSEKI_BANGO.Top = 0F;
            this.SYUSSEKI_BANGO.Width = 0.472441F;
            // 
            // NAIYO_BOX
            // 
            this.NAIYO_BOX.Border.BottomStyle = GrapeCity.ActiveReports.BorderLineStyle.Solid;
            this.NAIYO_BOX.Border.LeftStyle = GrapeCity.ActiveReports.BorderLineStyle.Solid;
            this.NAIYO_BOX.Border.RightStyle = GrapeCity.ActiveReports.BorderLineStyle.Solid;
            this.NAIYO_BOX.Border.TopStyle = GrapeCity.ActiveReports.BorderLineStyle.Solid;
            this.NAIYO_BOX.CanGrow = false;
            this.NAIYO_BOX.DataField = "NAIYO";
            this.NAIYO_BOX.Height = 0.6299213F;
            this.NAIYO_BOX.Left = 1.947638F;
            this.NAIYO_BOX.Name = "NAIYO_BOX";
            this.NAIYO_BOX.Padding = new GrapeCity.ActiveReports.PaddingEx(1, 1, 1, 1);
            this.NAIYO_BOX.Style = "font-family: ＭＳ 明朝; font-size: 9.75pt; font-weight: normal; text-align: left; text-justify: auto; vertical-align: top; ddo-char-set: 128";
            this.NAIYO_BOX.Text = "A";
            this.NAIYO_BOX.Top = 0F;
            this.NAIYO_BOX.Width = 5.925197F;
            // 
            // JIDO_NAME
            // 
            this.JIDO_NAME.Border.BottomStyle = GrapeCity.ActiveReports.BorderLineStyle.Solid;
            this.JIDO_NAME.Border.LeftStyle = GrapeCity.ActiveReports.BorderLineStyle.Solid;
            this.JIDO_NAME.Border.RightStyle = GrapeCity.ActiveReports.BorderLineStyle.Solid;
            this.JIDO_NAME.Border.TopStyle = GrapeCity.ActiveReports.BorderLineStyle.Solid;
            this.JIDO_NAME.CanGrow = false;
            this.JIDO_NAME.DataField = "JIDO_NAME";
            this.JIDO_NAME.Height = 0.6299213F;
            this.JIDO_NAME.Left = 0.472441F;
            this.JIDO_NAME.Name = "JIDO_NAME";
            this.JIDO_NAME.Padding = new GrapeCity.ActiveReports.PaddingEx(10, 0, 0, 0);
            this.JIDO_NAME.Style = "font-family: ＭＳ 明朝; font-size: 9pt; font-weight: normal; text-align: left; vertical-align: middle; ddo-char-set: 128";
            this.JIDO_NAME.Text = "山田　花子";
            this.JIDO_NAME.Top = 0F;
            this.JIDO_NAME.Width = 1.475197F;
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
            this.HEAD_NAIYO,
            this.HEAD_JIDO_NAME,
            this.TANGEN_COUNT,
            this.textBox1,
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
            this.TITLE.Style = "font-family: ＭＳ 明朝; font-size: 12pt; font-weight: bold; text-align: center; vertical-align: middle; ddo-char-set: 128";
            this.TITLE.Text = "総　合　所　見";
            this.TITLE.Top = 0F;
            this.TITLE.Visible = false;
            this.TITLE.Width = 1.496063F;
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
            // HEAD_NAIYO
            // 
            this.HEAD_NAIYO.Border.BottomStyle = GrapeCity.ActiveReports.BorderLineStyle.Solid;
            this.HEAD_NAIYO.Border.LeftStyle = GrapeCity.ActiveReports.BorderLineStyle.Solid;
            this.HEAD_NAIYO.Border.RightStyle = GrapeCity.ActiveReports.BorderLineStyle.Solid;
            this.HEAD_NAIYO.Border.TopStyle = GrapeCity.ActiveReports.BorderLineStyle.Solid;
            this.HEAD_NAIYO.Height = 0.2362205F;
            this.HEAD_NAIYO.Left = 1.947638F;
            this.HEAD_NAIYO.Name = "HEAD_NAIYO";
            this.HEAD_NAIYO.Style = "background-color: #C0FFFF; font-family: ＭＳ 明朝; font-size: 9pt; font-weight: normal; text-align: center; vertical-align: middle; ddo-char-set: 128";
            this.HEAD_NAIYO.Text = "総合所見";
            this.HEAD_NAIYO.Top = 0.6299213F;
            this.HEAD_NAIYO.Width = 5.926378F;
            // 
            // HEAD_JIDO_NAME
            // 
            this.HEAD_JIDO_NAME.Border.BottomStyle = GrapeCity.ActiveReports.BorderLineStyle.Solid;
            this.HEAD_JIDO_NAME.Border.LeftStyle = GrapeCity.ActiveReports.BorderLineStyle.Solid;
            this.HEAD_JIDO_NAME.Border.RightStyle = GrapeCity.ActiveReports.BorderLineStyle.Solid;
            this.HEAD_JIDO_NAME.Border.TopStyle = GrapeCity.ActiveReports.BorderLineStyle.Solid;
            this.HEAD_JIDO_NAME.CanGrow = false;
            this.HEAD_JIDO_NAME.Height = 0.2362205F;
            this.HEAD_JIDO_NAME.Left = 0.472441F;
            this.HEAD_JIDO_NAME.Name = "HEAD_JIDO_NAME";
            this.HEAD_JIDO_NAME.Style = "background-color: #C0FFFF; font-family: ＭＳ 明朝; font-size: 9pt; font-weight: normal; text-align: center; vertical-align: middle; ddo-char-set: 128";
            this.HEAD_JIDO_NAME.Text = "名前";
            this.HEAD_JIDO_NAME.Top = 0.6299213F;
            this.HEAD_JIDO_NAME.Width = 1.475197F;
            // 
            // TANGEN_COUNT
            // 
            this.TANGEN_COUNT.Border.BottomStyle = GrapeCity.ActiveReports.BorderLineStyle.Solid;
            this.TANGEN_COUNT.Border.LeftStyle = GrapeCity.ActiveReports.BorderLineStyle.Solid;
            this.TANGEN_COUNT.Border.RightStyle = GrapeCity.ActiveReports.BorderLineStyle.Solid;
            this.TANGEN_COUNT.Border.TopStyle = GrapeCity.ActiveReports.BorderLineStyle.Solid;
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
            // 
            // textBox1
            // 
            this.textBox1.Border.BottomStyle = GrapeCity.ActiveReports.BorderLineStyle.Solid;
            this.textBox1.Border.LeftStyle = GrapeCity.ActiveReports.BorderLineStyle.Solid;
            this.textBox1.Border.RightStyle = GrapeCity.ActiveReports.BorderLineStyle.Solid;
            this.textBox1.Border.TopStyle = GrapeCity.ActiveReports.BorderLineStyle.Solid;
            this.textBox1.CanGrow = false;
            this.textBox1.Height = 0.2362205F;
            this.textBox1.Left = 0F;
            this.textBox1.Name = "textBox1";
            this.textBox1.Style = "background-color: #C0FFFF; font-family: ＭＳ 明朝; font-size: 9pt; font-weight: normal; text-align: center; vertical-align: middle; ddo-char-set: 128";
            this.textBox1.Text = "番号";
            this.textBox1.Top = 0.6299213F;
            this.textBox1.Width = 0.472441F;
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
            this.R_HEAD_STAMP_1.Left = 5.51181F;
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
            this.R_HEAD_STAMP_2.Left = 5.984248F;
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
            // RptHyokaSogoSyokenItiran
            // 
            this.MasterReport = false;
            this.PageSettings.DefaultPaperSize = false;
            this.PageSettings.Margins.Bottom = 0.3937008F;
            this.PageSettings.Margins.Left = 0.492126F;
            this.PageSettings.Margins.Right = 0.1968504F;
            this.PageSettings.Margins.Top = 0.3937007F;
            this.PageSettings.Orientation = GrapeCity.ActiveReports.Document.Section.PageOrientation.Portrait;
            this.PageSettings.PaperHeight = 11.69291F;
            this.PageSettings.PaperKind = System.Drawing.Printing.PaperKind.A4;
            this.PageSettings.PaperWidth = 8.267716F;
            this.PrintWidth = 11.1811F;
            this.Sections.Add(this.pageHeader);
            this.Sections.Add(this.groupHeader);
            this.Sections.Add(this.detail);
            this.Sections.Add(this.groupFooter);
            this.Sections.Add(this.pageFooter);
            this.StyleSheet.Add(new DDCssLib.StyleSheetRule("font-style: normal; text-decoration: none; font-weight: normal; font-size: 10pt; color: Black; font-family: MS UI Gothic; ddo-char-set: 128", "Normal"));
            this.StyleSheet.Add(new DDCssLib.StyleSheetRule("font-size: 16pt; font-weight: bold", "Heading1", "Normal"));
            this.StyleSheet.Add(new DDCssLib.StyleSheetRule("font-size: 14pt; font-weight: bold", "Heading2", "Normal"));
            this.StyleSheet.Add(new DDCssLib.StyleSheetRule("font-size: 13pt; font-weight: bold", "Heading3", "Normal"));
            ((System.ComponentModel.ISupportInitialize)(this.SYUSSEKI_BANGO)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.NAIYO_BOX)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.JIDO_NAME)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.TITLE)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.HIDDEN_JIDO_NAME)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.HEAD_NAIYO)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.HEAD_JIDO_NAME)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.TANGEN_COUNT)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.textBox1)).EndInit();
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
    }
}
