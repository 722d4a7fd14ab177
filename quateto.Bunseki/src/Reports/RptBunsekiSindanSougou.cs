/*
 * Builds a portrait A4 interview sheet, one student per page, as an ActiveReports section report.
 * The table at the top of each student's block is not bound to the data source. Instead, the
 * PageStart handler reads the page's JIDO_CD field, looks that code up in sindanKantenData, and
 * copies the entry into the subject, radar image, viewpoint, judgement, attainment and "learning"
 * cells through SetKanten. The unit rows in the detail section bind directly to data fields.
 * Callers must assign sindanKantenData before rendering starts, and can call SetTitle and
 * MakeHeaderDetailObject beforehand to adjust the heading and column layout.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Linq;
using GrapeCity.ActiveReports;
using GrapeCity.ActiveReports.Document.Section;
using zaltaZo.Data;
using zaltaZo.Data.Entities;
using zaltaZo.Data.Enums;
using zaltaZo.Common.Utils;

namespace quateto.Bunseki.Reports
{
    /// <summary>
    /// 児童総合診断シート：縦帳票 R4.08
    /// </summary>
    public class RptBunsekiSindanSougou : SectionReport
    {
        #region 課題データ
        /// <summary>
        /// Per-student viewpoint rows looked up by JIDO_CD on every page start. It must be assigned
        /// before the report runs; if it is null, the LINQ lookup throws and the handler only logs
        /// a warning.
        /// </summary>
        public List<BunsekiSindanKantenGridData> sindanKantenData { get; set; }
        #endregion

        //コンストラクタ
        public RptBunsekiSindanSougou()
        {
            // Creates every control and hooks up PageStart, so it must run before any other member
            // touches a control.
            InitializeComponent();
        }

        //印刷出力時タイトルセット
        public void SetTitle(AppCache quatetoCache)
        {
            // Sets the heading from the cache's left-navigation info as term, class, then name
            // followed by さん, separated by spaces. This replaces the JIDO_NAME data binding text
            // for the print.
            JIDO_NAME.Text = string.Format("{0} {1} {2}さん", quatetoCache.LeftNaviInfo.GAKKI_NAME,
                                                             quatetoCache.LeftNaviInfo.CLASS_NAME,
                                                             quatetoCache.LeftNaviInfo.JIDO_NAME);
            // Blanks the grading legend that the designer preset, so no legend line prints.
            HyokaKijun.Text = "";
        }

        //ヘッダ、ディテールオブジェクトのサイズ作成
        public void MakeHeaderDetailObject(CurrentSettingValues setting)
        {
            //診断のまとめのみ外部設定により、判定項目を印刷するか、しないかを判断する
            if (setting.DispHantei == BOOL_YES_NO.NO)
            {
                //印刷設定のヘッダー部のオブジェクトを削除する。
                HEAD_HYOKA.Visible = false;
                // The hidden cells leave a gap that is closed below by sliding the columns to the
                // right of them left by the hidden header's width.
                HYOKA_1.Visible = false;
                HYOKA_2.Visible = false;
                HYOKA_3.Visible = false;
                HYOKA_4.Visible = false;
                HYOKA_5.Visible = false;
                HYOKA_6.Visible = false;
                HYOKA_7.Visible = false;

                //印刷設定の体裁を整えるため、印刷設定で作った表のデフォルトのheaderのオブジェクトが入っているのだが、
                //表のオブジェクトの横幅は、印刷設定のオブジェクト横幅に依存しているため2つの幅を足したものの変数を作る。
                float KOUGAKU = HEAD_HYOKA.Width;

                //足りないオブジェクトに足した値になるように設定する
                HEAD_TOTATU.Left = HEAD_TOTATU.Left - KOUGAKU;
                // Each row copies the header's already-moved Left, so the header must be shifted
                // first. For example, 3.434252 - 0.3937008 gives about 3.040551, which is exactly
                // where the judgement column started.
                TOTATU_1.Left = HEAD_TOTATU.Left;
                TOTATU_2.Left = HEAD_TOTATU.Left;
                TOTATU_3.Left = HEAD_TOTATU.Left;
                TOTATU_4.Left = HEAD_TOTATU.Left;
                TOTATU_5.Left = HEAD_TOTATU.Left;
                TOTATU_6.Left = HEAD_TOTATU.Left;
                TOTATU_7.Left = HEAD_TOTATU.Left;


                //学習の様子を大きくする処理
                HEAD_SINDAN.Left = HEAD_SINDAN.Left - KOUGAKU;
                // The learning column moves into the old attainment position: 3.827953 - 0.3937008
                // gives about 3.434252.
                SINDAN_1.Left = HEAD_SINDAN.Left;
                SINDAN_2.Left = HEAD_SINDAN.Left;
                SINDAN_3.Left = HEAD_SINDAN.Left;
                SINDAN_4.Left = HEAD_SINDAN.Left;
                SINDAN_5.Left = HEAD_SINDAN.Left;
                SINDAN_6.Left = HEAD_SINDAN.Left;
                SINDAN_7.Left = HEAD_SINDAN.Left;


                // Widening by the same amount keeps the right edge fixed at about 7.37126
                // (3.434252 + 3.937008), so the table outline does not change.
                HEAD_SINDAN.Width = HEAD_SINDAN.Width + KOUGAKU;
                SINDAN_1.Width = HEAD_SINDAN.Width;
                SINDAN_2.Width = HEAD_SINDAN.Width;
                SINDAN_3.Width = HEAD_SINDAN.Width;
                SINDAN_4.Width = HEAD_SINDAN.Width;
                SINDAN_5.Width = HEAD_SINDAN.Width;
                SINDAN_6.Width = HEAD_SINDAN.Width;
                SINDAN_7.Width = HEAD_SINDAN.Width;
            }
        }



        /// <summary>
        /// Copies one entry into the first five viewpoint rows; rows 6 and 7 and their cells are
        /// left as they are. Called once per page from the PageStart handler.
        /// </summary>
        public void SetKanten(BunsekiSindanKantenGridData data)
        {
            KYOKA_NAME.Text = data.KYOKA_NAME;
            
            // Replaces the designer's embedded placeholder image with the entry's radar chart,
            // which the Zoom size mode fits into the 2.35-inch square.
            RADER_IMAGE.Image = data.RADER_IMAGE;

            KANTEN_NAME_1.Text = data.KANTEN_NAME_1;
            KANTEN_NAME_2.Text = data.KANTEN_NAME_2;
            KANTEN_NAME_3.Text = data.KANTEN_NAME_3;
            KANTEN_NAME_4.Text = data.KANTEN_NAME_4;
            KANTEN_NAME_5.Text = data.KANTEN_NAME_5;

            // Judgement texts are written even when MakeHeaderDetailObject has hidden these cells,
            // which simply keeps them from printing.
            HYOKA_1.Text = data.HYOKA_1;
            HYOKA_2.Text = data.HYOKA_2;
            HYOKA_3.Text = data.HYOKA_3;
            HYOKA_4.Text = data.HYOKA_4;
            HYOKA_5.Text = data.HYOKA_5;

            TOTATU_1.Text = data.TOTATU_1;
            TOTATU_2.Text = data.TOTATU_2;
            TOTATU_3.Text = data.TOTATU_3;
            TOTATU_4.Text = data.TOTATU_4;
            TOTATU_5.Text = data.TOTATU_5;

            SINDAN_1.Text = data.SINDAN_1;
            SINDAN_2.Text = data.SINDAN_2;
            SINDAN_3.Text = data.SINDAN_3;
            SINDAN_4.Text = data.SINDAN_4;
            SINDAN_5.Text = data.SINDAN_5;
        }

        /// <summary>
        /// Runs at the start of each page. Because groupHeader forces a new page before every
        /// JIDO_CD group, the current field value identifies the student whose table this page
        /// shows.
        /// </summary>
        private void RptBunsekiSindanSougou_PageStart(object sender, EventArgs e)
        {
            try
            {
                // If the report defines no JIDO_CD field, nothing is set and the cells keep the
                // previous page's values.
                if (Fields["JIDO_CD"] != null)
                {
                    // The cast requires the field value to be a boxed int. Any other type throws,
                    // and the exception is caught below.
                    int jidoCd = (int)Fields["JIDO_CD"].Value;
                    // The first entry matching this student code is the one that gets used. If
                    // there is no match, the viewpoint texts and image are cleared for this page.
                    var now = sindanKantenData.FirstOrDefault(q => q.JIDO_CD == jidoCd);
                    if (now != null)
                    {
                        SetKanten(now);
                    }
                    else
                    {
                        // Passing a newly constructed entry overwrites the cells with its default
                        // values, so the previous student's data does not carry over.
                        SetKanten(new BunsekiSindanKantenGridData());
                    }
                }
            }
            catch (Exception ex)
            {
                // Any failure in the lookup or assignment is only logged, and the page still
                // renders with whatever the cells already hold.
                LoggerWrap.Warning(ex.Message, ex.StackTrace);
            }
        }



        /// <summary>
        /// Adds nothing beyond the base disposal.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            base.Dispose(disposing);
        }

        #region レイアウト
        /// <summary>
        /// Designer-created sections and controls. Layout units are inches, for example 8.267716 by
        /// 11.69291 for the A4 page.
        /// </summary>
        private GrapeCity.ActiveReports.SectionReportModel.PageHeader pageHeader;
        private GrapeCity.ActiveReports.SectionReportModel.Detail detail;
        private GrapeCity.ActiveReports.SectionReportModel.PageFooter pageFooter;
        private GrapeCity.ActiveReports.SectionReportModel.GroupHeader groupHeader;
        private GrapeCity.ActiveReports.SectionReportModel.GroupFooter groupFooter;
        private GrapeCity.ActiveReports.SectionReportModel.TextBox textBox26;
        private GrapeCity.ActiveReports.SectionReportModel.TextBox JIDO_NAME;
        private GrapeCity.ActiveReports.SectionReportModel.TextBox HyokaKijun;
        private GrapeCity.ActiveReports.SectionReportModel.TextBox HAITEN_GOKEI;
        private GrapeCity.ActiveReports.SectionReportModel.TextBox TANGEN_JYUNKYO_NAME;
        private GrapeCity.ActiveReports.SectionReportModel.TextBox TOKUTEN_GOKEI;
        private GrapeCity.ActiveReports.SectionReportModel.TextBox TOTATU;
        private GrapeCity.ActiveReports.SectionReportModel.Picture GRAPH_IMAGE;
        private GrapeCity.ActiveReports.SectionReportModel.GroupHeader groupHeader1;
        private GrapeCity.ActiveReports.SectionReportModel.Shape shape1;
        private GrapeCity.ActiveReports.SectionReportModel.Picture RADER_IMAGE;
        private GrapeCity.ActiveReports.SectionReportModel.TextBox KANTEN_NAME_1;
        private GrapeCity.ActiveReports.SectionReportModel.TextBox HYOKA_1;
        private GrapeCity.ActiveReports.SectionReportModel.TextBox SINDAN_1;
        private GrapeCity.ActiveReports.SectionReportModel.TextBox KYOKA_NAME;
        private GrapeCity.ActiveReports.SectionReportModel.TextBox SINDAN_2;
        private GrapeCity.ActiveReports.SectionReportModel.TextBox HYOKA_2;
        private GrapeCity.ActiveReports.SectionReportModel.TextBox KANTEN_NAME_2;
        private GrapeCity.ActiveReports.SectionReportModel.TextBox SINDAN_3;
        private GrapeCity.ActiveReports.SectionReportModel.TextBox HYOKA_3;
        private GrapeCity.ActiveReports.SectionReportModel.TextBox KANTEN_NAME_3;
        private GrapeCity.ActiveReports.SectionReportModel.TextBox SINDAN_4;
        private GrapeCity.ActiveReports.SectionReportModel.TextBox HYOKA_4;
        private GrapeCity.ActiveReports.SectionReportModel.TextBox KANTEN_NAME_4;
        private GrapeCity.ActiveReports.SectionReportModel.TextBox SINDAN_5;
        private GrapeCity.ActiveReports.SectionReportModel.TextBox HYOKA_5;
        private GrapeCity.ActiveReports.SectionReportModel.TextBox KANTEN_NAME_5;
        private GrapeCity.ActiveReports.SectionReportModel.TextBox SINDAN_6;
        private GrapeCity.ActiveReports.SectionReportModel.TextBox HYOKA_6;
        private GrapeCity.ActiveReports.SectionReportModel.TextBox KANTEN_NAME_6;
        private GrapeCity.ActiveReports.SectionReportModel.TextBox SINDAN_7;
        private GrapeCity.ActiveReports.SectionReportModel.TextBox HYOKA_7;
        private GrapeCity.ActiveReports.SectionReportModel.TextBox KANTEN_NAME_7;
        private GrapeCity.ActiveReports.SectionReportModel.TextBox textBox2;
        private GrapeCity.ActiveReports.SectionReportModel.TextBox HEAD_HYOKA;
        private GrapeCity.ActiveReports.SectionReportModel.TextBox HEAD_SINDAN;
        private GrapeCity.ActiveReports.SectionReportModel.TextBox textBox25;
        private GrapeCity.ActiveReports.SectionReportModel.TextBox textBox3;
        private GrapeCity.ActiveReports.SectionReportModel.TextBox textBox4;
        private GrapeCity.ActiveReports.SectionReportModel.TextBox textBox5;
        private GrapeCity.ActiveReports.SectionReportModel.TextBox textBox6;
        private GrapeCity.ActiveReports.SectionReportModel.TextBox textBox7;
        private GrapeCity.ActiveReports.SectionReportModel.GroupFooter groupFooter1;
        private GrapeCity.ActiveReports.SectionReportModel.TextBox HEAD_TOTATU;
        private GrapeCity.ActiveReports.SectionReportModel.TextBox TOTATU_1;
        private GrapeCity.ActiveReports.SectionReportModel.TextBox TOTATU_2;
        private GrapeCity.ActiveReports.SectionReportModel.TextBox TOTATU_3;
        private GrapeCity.ActiveReports.SectionReportModel.TextBox TOTATU_4;
        private GrapeCity.ActiveReports.SectionReportModel.TextBox TOTATU_5;
        private GrapeCity.ActiveReports.SectionReportModel.TextBox TOTATU_6;
        private GrapeCity.ActiveReports.SectionReportModel.TextBox TOTATU_7;
        private GrapeCity.ActiveReports.SectionReportModel.TextBox textBox1;
        private GrapeCity.ActiveReports.SectionReportModel.TextBox TOTATU_CLASS_AVG;

        /// <summary>
        /// Builds the sections in print order: page header, student header, viewpoint table header,
        /// unit detail rows, group footers, page footer. Both group headers group on JIDO_CD; only
        /// the outer one breaks the page and repeats on each page. The detail text boxes bind by
        /// DataField, while the viewpoint cells start empty and are filled by SetKanten. The
        /// PageStart handler is attached at the end.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(RptBunsekiSindanSougou));
            this.pageHeader = new GrapeCity.ActiveReports.SectionReportModel.PageHeader();
            this.detail = new GrapeCity.ActiveReports.SectionReportModel.Detail();
            this.HAITEN_GOKEI = new GrapeCity.ActiveReports.SectionReportModel.TextBox();
            this.TANGEN_JYUNKYO_NAME = new GrapeCity.ActiveReports.SectionReportModel.TextBox();
            this.TOKUTEN_GOKEI = new GrapeCity.ActiveReports.SectionReportModel.TextBox();
            this.TOTATU = new GrapeCity.ActiveReports.SectionReportModel.TextBox();
            this.GRAPH_IMAGE = new GrapeCity.ActiveReports.SectionReportModel.Picture();
            this.TOTATU_CLASS_AVG = new GrapeCity.ActiveReports.SectionReportModel.TextBox();
            this.pageFooter = new GrapeCity.ActiveReports.SectionReportModel.PageFooter();
            this.groupHeader = new GrapeCity.ActiveReports.SectionReportModel.GroupHeader();
            this.textBox26 = new GrapeCity.ActiveReports.SectionReportModel.TextBox();
            this.JIDO_NAME = new GrapeCity.ActiveReports.SectionReportModel.TextBox();
            this.HyokaKijun = new GrapeCity.ActiveReports.SectionReportModel.TextBox();
            this.groupFooter = new GrapeCity.ActiveReports.SectionReportModel.GroupFooter();
            this.groupHeader1 = new GrapeCity.ActiveReports.SectionReportModel.GroupHeader();
            this.shape1 = new GrapeCity.ActiveReports.SectionReportModel.Shape();
            this.RADER_IMAGE = new GrapeCity.ActiveReports.SectionReportModel.Picture();
            this.KANTEN_NAME_1 = new GrapeCity.ActiveReports.SectionReportModel.TextBox();
            this.HYOKA_1 = new GrapeCity.ActiveReports.SectionReportModel.TextBox();
            this.SINDAN_1 = new GrapeCity.ActiveReports.SectionReportModel.TextBox();
            this.KYOKA_NAME = new GrapeCity.ActiveReports.SectionReportModel.TextBox();
            this.SINDAN_2 = new GrapeCity.ActiveReports.SectionReportModel.TextBox();
            this.HYOKA_2 = new GrapeCity.ActiveReports.SectionReportModel.TextBox();
            this.KANTEN_NAME_2 = new GrapeCity.ActiveReports.SectionReportModel.TextBox();
            this.SINDAN_3 = new GrapeCity.ActiveReports.SectionReportModel.TextBox();
            this.HYOKA_3 = new GrapeCity.ActiveReports.SectionReportModel.TextBox();
            this.KANTEN_NAME_3 = new GrapeCity.ActiveReports.SectionReportModel.TextBox();
            this.SINDAN_4 = new GrapeCity.ActiveReports.SectionReportModel.TextBox();
            this.HYOKA_4 = new GrapeCity.ActiveReports.SectionReportModel.TextBox();
            this.KANTEN_NAME_4 = new GrapeCity.ActiveReports.SectionReportModel.TextBox();
            this.SINDAN_5 = new GrapeCity.ActiveReports.SectionReportModel.TextBox();
            this.HYOKA_5 = new GrapeCity.ActiveReports.SectionReportModel.TextBox();
            this.KANTEN_NAME_5 = new GrapeCity.ActiveReports.SectionReportModel.TextBox();
            this.SINDAN_6 = new GrapeCity.ActiveReports.SectionReportModel.TextBox();
            this.HYOKA_6 = new GrapeCity.ActiveReports.SectionReportModel.TextBox();
            this.KANTEN_NAME_6 = new GrapeCity.ActiveReports.SectionReportModel.TextBox();
            this.SINDAN_7 = new GrapeCity.ActiveReports.SectionReportModel.TextBox();
            this.HYOKA_7 = new GrapeCity.ActiveReports.SectionReportModel.TextBox();
            this.KANTEN_NAME_7 = new GrapeCity.ActiveReports.SectionReportModel.TextBox();
            this.textBox2 = new GrapeCity.ActiveReports.SectionReportModel.TextBox();
            this.HEAD_HYOKA = new GrapeCity.ActiveReports.SectionReportModel.TextBox();
            this.HEAD_SINDAN = new GrapeCity.ActiveReports.SectionReportModel.TextBox();
            this.textBox25 = new GrapeCity.ActiveReports.SectionReportModel.TextBox();
            this.textBox3 = new GrapeCity.ActiveReports.SectionReportModel.TextBox();
            this.textBox4 = new GrapeCity.ActiveReports.SectionReportModel.TextBox();
            this.textBox5 = new GrapeCity.ActiveReports.SectionReportModel.TextBox();
            this.textBox6 = new GrapeCity.ActiveReports.SectionReportModel.TextBox();
            this.textBox7 = new GrapeCity.ActiveReports.SectionReportModel.TextBox();
            this.HEAD_TOTATU = new GrapeCity.ActiveReports.SectionReportModel.TextBox();
            this.TOTATU_1 = new GrapeCity.ActiveReports.SectionReportModel.TextBox();
            this.TOTATU_2 = new GrapeCity.ActiveReports.SectionReportModel.TextBox();
            this.TOTATU_3 = new GrapeCity.ActiveReports.SectionReportModel.TextBox();
            this.TOTATU_4 = new GrapeCity.ActiveReports.SectionReportModel.TextBox();
            this.TOTATU_5 = new GrapeCity.ActiveReports.SectionReportModel.TextBox();
            this.TOTATU_6 = new GrapeCity.ActiveReports.SectionReportModel.TextBox();
            this.TOTATU_7 = new GrapeCity.ActiveReports.SectionReportModel.TextBox();
            this.textBox1 = new GrapeCity.ActiveReports.SectionReportModel.TextBox();
            this.groupFooter1 = new GrapeCity.ActiveReports.SectionReportModel.GroupFooter();
            ((System.ComponentModel.ISupportInitialize)(this.HAITEN_GOKEI)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.TANGEN_JYUNKYO_NAME)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.TOKUTEN_GOKEI)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.TOTATU)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.GRAPH_IMAGE)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.TOTATU_CLASS_AVG)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.textBox26)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.JIDO_NAME)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.HyokaKijun)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.RADER_IMAGE)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.KANTEN_NAME_1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.HYOKA_1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.SINDAN_1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.KYOKA_NAME)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.SINDAN_2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.HYOKA_2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.KANTEN_NAME_2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.SINDAN_3)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.HYOKA_3)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.KANTEN_NAME_3)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.SINDAN_4)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.HYOKA_4)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.KANTEN_NAME_4)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.SINDAN_5)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.HYOKA_5)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.KANTEN_NAME_5)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.SINDAN_6)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.HYOKA_6)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.KANTEN_NAME_6)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.SINDAN_7)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.HYOKA_7)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.KANTEN_NAME_7)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.textBox2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.HEAD_HYOKA)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.HEAD_SINDAN)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.textBox25)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.textBox3)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.textBox4)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.textBox5)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.textBox6)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.textBox7)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.HEAD_TOTATU)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.TOTATU_1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.TOTATU_2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.TOTATU_3)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.TOTATU_4)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.TOTATU_5)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.TOTATU_6)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.TOTATU_7)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.textBox1)).BeginInit();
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
            this.HAITEN_GOKEI,
            this.TANGEN_JYUNKYO_NAME,
            this.TOKUTEN_GOKEI,
            this.TOTATU,
            this.GRAPH_IMAGE,
            this.TOTATU_CLASS_AVG});
            this.detail.Height = 0.712089F;
            this.detail.Name = "detail";
            // 
            // HAITEN_GOKEI
            // 
            this.HAITEN_GOKEI.Border.BottomStyle = GrapeCity.ActiveReports.BorderLineStyle.Solid;
            this.HAITEN_GOKEI.Border.LeftStyle = GrapeCity.ActiveReports.BorderLineStyle.Solid;
            this.HAITEN_GOKEI.Border.RightStyle = GrapeCity.ActiveReports.BorderLineStyle.Solid;
            this.HAITEN_GOKEI.Border.TopStyle = GrapeCity.ActiveReports.BorderLineStyle.Solid;
            this.HAITEN_GOKEI.DataField = "HAITEN_GOKEI";
            this.HAITEN_GOKEI.Height = 0.7082674F;
            this.HAITEN_GOKEI.Left = 2.440945F;
            this.HAITEN_GOKEI.Name = "HAITEN_GOKEI";
            this.HAITEN_GOKEI.Style = "background-color: White; font-family: ＭＳ 明朝; font-size: 9.75pt; text-align: center; vertical-align: middle";
            this.HAITEN_GOKEI.Text = "配点";
            this.HAITEN_GOKEI.Top = 0F;
            this.HAITEN_GOKEI.Width = 0.5F;
            // 
            // TANGEN_JYUNKYO_NAME
            // 
            this.TANGEN_JYUNKYO_NAME.Border.BottomStyle = GrapeCity.ActiveReports.BorderLineStyle.Solid;
            this.TANGEN_JYUNKYO_NAME.Border.LeftStyle = GrapeCity.ActiveReports.BorderLineStyle.Solid;
            this.TANGEN_JYUNKYO_NAME.Border.RightStyle = GrapeCity.ActiveReports.BorderLineStyle.Solid;
            this.TANGEN_JYUNKYO_NAME.Border.TopStyle = GrapeCity.ActiveReports.BorderLineStyle.Solid;
            this.TANGEN_JYUNKYO_NAME.DataField = "TANGEN_JYUNKYO_NAME";
            this.TANGEN_JYUNKYO_NAME.Height = 0.7082674F;
            this.TANGEN_JYUNKYO_NAME.Left = 0F;
            this.TANGEN_JYUNKYO_NAME.Name = "TANGEN_JYUNKYO_NAME";
            this.TANGEN_JYUNKYO_NAME.Style = "background-color: White; font-family: ＭＳ 明朝; font-size: 9.75pt; text-align: left; vertical-align: middle";
            this.TANGEN_JYUNKYO_NAME.Text = "きいて、きいて、きいてみよう";
            this.TANGEN_JYUNKYO_NAME.Top = 0F;
            this.TANGEN_JYUNKYO_NAME.Width = 2.440945F;
            // 
            // TOKUTEN_GOKEI
            // 
            this.TOKUTEN_GOKEI.Border.BottomStyle = GrapeCity.ActiveReports.BorderLineStyle.Solid;
            this.TOKUTEN_GOKEI.Border.LeftStyle = GrapeCity.ActiveReports.BorderLineStyle.Solid;
            this.TOKUTEN_GOKEI.Border.RightStyle = GrapeCity.ActiveReports.BorderLineStyle.Solid;
            this.TOKUTEN_GOKEI.Border.TopStyle = GrapeCity.ActiveReports.BorderLineStyle.Solid;
            this.TOKUTEN_GOKEI.DataField = "TOKUTEN_GOKEI";
            this.TOKUTEN_GOKEI.Height = 0.7082674F;
            this.TOKUTEN_GOKEI.Left = 2.940945F;
            this.TOKUTEN_GOKEI.Name = "TOKUTEN_GOKEI";
            this.TOKUTEN_GOKEI.Style = "background-color: White; font-family: ＭＳ 明朝; font-size: 9.75pt; text-align: center; vertical-align: middle";
            this.TOKUTEN_GOKEI.Text = "配点";
            this.TOKUTEN_GOKEI.Top = 0F;
            this.TOKUTEN_GOKEI.Width = 0.5F;
            // 
            // TOTATU
            // 
            this.TOTATU.Border.BottomStyle = GrapeCity.ActiveReports.BorderLineStyle.Solid;
            this.TOTATU.Border.LeftStyle = GrapeCity.ActiveReports.BorderLineStyle.Solid;
            this.TOTATU.Border.RightStyle = GrapeCity.ActiveReports.BorderLineStyle.Solid;
            this.TOTATU.Border.TopStyle = GrapeCity.ActiveReports.BorderLineStyle.Solid;
            this.TOTATU.DataField = "TOTATU";
            this.TOTATU.Height = 0.7082674F;
            this.TOTATU.Left = 3.440945F;
            this.TOTATU.Name = "TOTATU";
            this.TOTATU.Style = "background-color: White; font-family: ＭＳ 明朝; font-size: 9.75pt; text-align: center; vertical-align: middle";
            this.TOTATU.Text = "配点";
            this.TOTATU.Top = 0F;
            this.TOTATU.Width = 0.5F;
            // 
            // GRAPH_IMAGE
            // 
            this.GRAPH_IMAGE.Border.BottomStyle = GrapeCity.ActiveReports.BorderLineStyle.Solid;
            this.GRAPH_IMAGE.Border.LeftStyle = GrapeCity.ActiveReports.BorderLineStyle.Solid;
            this.GRAPH_IMAGE.Border.RightStyle = GrapeCity.ActiveReports.BorderLineStyle.Solid;
            this.GRAPH_IMAGE.Border.TopStyle = GrapeCity.ActiveReports.BorderLineStyle.Solid;
            this.GRAPH_IMAGE.DataField = "GRAPH_IMAGE";
            this.GRAPH_IMAGE.Height = 0.7082674F;
            this.GRAPH_IMAGE.HyperLink = null;
            this.GRAPH_IMAGE.ImageData = null;
            this.GRAPH_IMAGE.Left = 4.645669F;
            this.GRAPH_IMAGE.Name = "GRAPH_IMAGE";
            this.GRAPH_IMAGE.SizeMode = GrapeCity.ActiveReports.SectionReportModel.SizeModes.Zoom;
            this.GRAPH_IMAGE.Top = 0F;
            this.GRAPH_IMAGE.Width = 2.725591F;
            // 
            // TOTATU_CLASS_AVG
            // 
            this.TOTATU_CLASS_AVG.Border.BottomStyle = GrapeCity.ActiveReports.BorderLineStyle.Solid;
            this.TOTATU_CLASS_AVG.Border.LeftStyle = GrapeCity.ActiveReports.BorderLineStyle.Solid;
            this.TOTATU_CLASS_AVG.Border.RightStyle = GrapeCity.ActiveReports.BorderLineStyle.Solid;
            this.TOTATU_CLASS_AVG.Border.TopStyle = GrapeCity.ActiveReports.BorderLineStyle.Solid;
            this.TOTATU_CLASS_AVG.DataField = "TOTATU_CLASS_AVG";
            this.TOTATU_CLASS_AVG.Height = 0.7082674F;
            this.TOTATU_CLASS_AVG.Left = 3.937008F;
            this.TOTATU_CLASS_AVG.Name = "TOTATU_CLASS_AVG";
            this.TOTATU_CLASS_AVG.Style = "background-color: White; font-family: ＭＳ 明朝; font-size: 9.75pt; text-align: center; vertical-align: middle";
            this.TOTATU_CLASS_AVG.Text = "配点";
            this.TOTATU_CLASS_AVG.Top = 0F;
            this.TOTATU_CLASS_AVG.Width = 0.7086613F;
            // 
            // pageFooter
            // 
            this.pageFooter.Height = 0.09375F;
            this.pageFooter.Name = "pageFooter";
            // 
            // groupHeader
            // 
            this.groupHeader.Controls.AddRange(new GrapeCity.ActiveReports.SectionReportModel.ARControl[] {
            this.textBox26,
            this.JIDO_NAME,
            this.HyokaKijun});
            this.groupHeader.DataField = "JIDO_CD";
            this.groupHeader.Height = 0.7708333F;
            this.groupHeader.Name = "groupHeader";
            this.groupHeader.NewPage = GrapeCity.ActiveReports.SectionReportModel.NewPage.Before;
            this.groupHeader.RepeatStyle = GrapeCity.ActiveReports.SectionReportModel.RepeatStyle.OnPageIncludeNoDetail;
            // 
            // textBox26
            // 
            this.textBox26.Height = 0.3F;
            this.textBox26.Left = 0F;
            this.textBox26.Name = "textBox26";
            this.textBox26.Style = "font-family: ＭＳ 明朝; font-size: 14.25pt; font-weight: bold; text-align: center; vertical-align: middle";
            this.textBox26.Text = "面談用診断シート（総合）";
            this.textBox26.Top = 0F;
            this.textBox26.Width = 7.45F;
            // 
            // JIDO_NAME
            // 
            this.JIDO_NAME.DataField = "JIDO_NAME";
            this.JIDO_NAME.Height = 0.2F;
            this.JIDO_NAME.Left = 3.75F;
            this.JIDO_NAME.Name = "JIDO_NAME";
            this.JIDO_NAME.Style = "font-family: ＭＳ 明朝; font-size: 9.75pt; font-weight: bold; text-align: right; vertical-align: middle";
            this.JIDO_NAME.Text = "１学期\u3000５年１組\u3000山田\u3000太郎 さん";
            this.JIDO_NAME.Top = 0.35F;
            this.JIDO_NAME.Width = 3.6F;
            // 
            // HyokaKijun
            // 
            this.HyokaKijun.Height = 0.2F;
            this.HyokaKijun.Left = 3.75F;
            this.HyokaKijun.Name = "HyokaKijun";
            this.HyokaKijun.Style = "font-family: ＭＳ 明朝; font-size: 9.75pt; font-weight: normal; text-align: right; vertical-align: middle";
            this.HyokaKijun.Text = "A=80以上 B=60以上 C=60未満";
            this.HyokaKijun.Top = 0.5708333F;
            this.HyokaKijun.Width = 3.6F;
            // 
            // groupFooter
            // 
            this.groupFooter.Height = 0F;
            this.groupFooter.Name = "groupFooter";
            // 
            // groupHeader1
            // 
            this.groupHeader1.Controls.AddRange(new GrapeCity.ActiveReports.SectionReportModel.ARControl[] {
            this.shape1,
            this.RADER_IMAGE,
            this.KANTEN_NAME_1,
            this.HYOKA_1,
            this.SINDAN_1,
            this.KYOKA_NAME,
            this.SINDAN_2,
            this.HYOKA_2,
            this.KANTEN_NAME_2,
            this.SINDAN_3,
            this.HYOKA_3,
            this.KANTEN_NAME_3,
            this.SINDAN_4,
            this.HYOKA_4,
            this.KANTEN_NAME_4,
            this.SINDAN_5,
            this.HYOKA_5,
            this.KANTEN_NAME_5,
            this.SINDAN_6,
            this.HYOKA_6,
            this.KANTEN_NAME_6,
            this.SINDAN_7,
            this.HYOKA_7,
            this.KANTEN_NAME_7,
            this.textBox2,
            this.HEAD_HYOKA,
            this.HEAD_SINDAN,
            this.textBox25,
            this.textBox3,
            this.textBox4,
            this.textBox5,
            this.textBox6,
            this.textBox7,
            this.HEAD_TOTATU,
            this.TOTATU_1,
            this.TOTATU_2,
            this.TOTATU_3,
            this.TOTATU_4,
            this.TOTATU_5,
            this.TOTATU_6,
            this.TOTATU_7,
            this.textBox1});
            this.groupHeader1.DataField = "JIDO_CD";
            this.groupHeader1.Height = 2.945538F;
            this.groupHeader1.Name = "groupHeader1";
            // 
            // shape1
            // 
            this.shape1.Border.BottomStyle = GrapeCity.ActiveReports.BorderLineStyle.Solid;
            this.shape1.Border.LeftStyle = GrapeCity.ActiveReports.BorderLineStyle.Solid;
            this.shape1.Border.RightStyle = GrapeCity.ActiveReports.BorderLineStyle.Solid;
            this.shape1.Border.TopStyle = GrapeCity.ActiveReports.BorderLineStyle.Solid;
            this.shape1.Height = 2.45F;
            this.shape1.Left = 0F;
            this.shape1.Name = "shape1";
            this.shape1.RoundingRadius = new GrapeCity.ActiveReports.Controls.CornersRadius(10F, null, null, null, null);
            this.shape1.Top = 0.1998854F;
            this.shape1.Width = 2.45F;
            // 
            // RADER_IMAGE
            // 
            this.RADER_IMAGE.Height = 2.35F;
            this.RADER_IMAGE.HyperLink = null;
            this.RADER_IMAGE.ImageData = ((System.IO.Stream)(resources.GetObject("RADER_IMAGE.ImageData")));
            this.RADER_IMAGE.Left = 0.05F;
            this.RADER_IMAGE.Name = "RADER_IMAGE";
            this.RADER_IMAGE.SizeMode = GrapeCity.ActiveReports.SectionReportModel.SizeModes.Zoom;
            this.RADER_IMAGE.Top = 0.2498854F;
            this.RADER_IMAGE.Width = 2.35F;
            // 
            // KANTEN_NAME_1
            // 
            this.KANTEN_NAME_1.Border.BottomStyle = GrapeCity.ActiveReports.BorderLineStyle.Solid;
            this.KANTEN_NAME_1.Border.LeftStyle = GrapeCity.ActiveReports.BorderLineStyle.Solid;
            this.KANTEN_NAME_1.Border.RightStyle = GrapeCity.ActiveReports.BorderLineStyle.Solid;
            this.KANTEN_NAME_1.Border.TopStyle = GrapeCity.ActiveReports.BorderLineStyle.Solid;
            this.KANTEN_NAME_1.Height = 0.35F;
            this.KANTEN_NAME_1.Left = 2.45F;
            this.KANTEN_NAME_1.Name = "KANTEN_NAME_1";
            this.KANTEN_NAME_1.Style = "background-color: #C0FFFF; font-family: ＭＳ 明朝; font-size: 9.5pt; text-align: center; vertical-align: middle";
            this.KANTEN_NAME_1.Text = null;
            this.KANTEN_NAME_1.Top = 0.1998854F;
            this.KANTEN_NAME_1.Width = 0.5905512F;
            // 
            // HYOKA_1
            // 
            this.HYOKA_1.Border.BottomStyle = GrapeCity.ActiveReports.BorderLineStyle.Solid;
            this.HYOKA_1.Border.LeftStyle = GrapeCity.ActiveReports.BorderLineStyle.Solid;
            this.HYOKA_1.Border.RightStyle = GrapeCity.ActiveReports.BorderLineStyle.Solid;
            this.HYOKA_1.Border.TopStyle = GrapeCity.ActiveReports.BorderLineStyle.Solid;
            this.HYOKA_1.Height = 0.35F;
            this.HYOKA_1.Left = 3.040551F;
            this.HYOKA_1.Name = "HYOKA_1";
            this.HYOKA_1.Style = "background-color: #FFFFC0; font-family: ＭＳ 明朝; font-size: 9.75pt; text-align: center; vertical-align: middle";
            this.HYOKA_1.Text = null;
            this.HYOKA_1.Top = 0.1998854F;
            this.HYOKA_1.Width = 0.3937008F;
            // 
            // SINDAN_1
            // 
            this.SINDAN_1.Border.BottomStyle = GrapeCity.ActiveReports.BorderLineStyle.Solid;
            this.SINDAN_1.Border.LeftStyle = GrapeCity.ActiveReports.BorderLineStyle.Solid;
            this.SINDAN_1.Border.RightStyle = GrapeCity.ActiveReports.BorderLineStyle.Solid;
            this.SINDAN_1.Border.TopStyle = GrapeCity.ActiveReports.BorderLineStyle.Solid;
            this.SINDAN_1.Height = 0.35F;
            this.SINDAN_1.Left = 3.827953F;
            this.SINDAN_1.Name = "SINDAN_1";
            this.SINDAN_1.ShrinkToFit = true;
            this.SINDAN_1.Style = "background-color: #C0FFC0; font-family: ＭＳ 明朝; font-size: 9.5pt; text-align: left; vertical-align: middle; ddo-shrink-to-fit: true";
            this.SINDAN_1.Text = null;
            this.SINDAN_1.Top = 0.2F;
            this.SINDAN_1.Width = 3.543307F;
            // 
            // KYOKA_NAME
            // 
            this.KYOKA_NAME.Border.BottomStyle = GrapeCity.ActiveReports.BorderLineStyle.Solid;
            this.KYOKA_NAME.Border.LeftStyle = GrapeCity.ActiveReports.BorderLineStyle.Solid;
            this.KYOKA_NAME.Border.RightStyle = GrapeCity.ActiveReports.BorderLineStyle.Solid;
            this.KYOKA_NAME.Border.TopStyle = GrapeCity.ActiveReports.BorderLineStyle.Solid;
            this.KYOKA_NAME.Height = 0.2F;
            this.KYOKA_NAME.Left = 0F;
            this.KYOKA_NAME.Name = "KYOKA_NAME";
            this.KYOKA_NAME.Style = "background-color: #FFE0C0; font-family: ＭＳ 明朝; font-size: 9.75pt; text-align: center; vertical-align: middle";
            this.KYOKA_NAME.Text = "教科";
            this.KYOKA_NAME.Top = 0.1998854F;
            this.KYOKA_NAME.Width = 0.7086614F;
            // 
            // SINDAN_2
            // 
            this.SINDAN_2.Border.BottomStyle = GrapeCity.ActiveReports.BorderLineStyle.Solid;
            this.SINDAN_2.Border.LeftStyle = GrapeCity.ActiveReports.BorderLineStyle.Solid;
            this.SINDAN_2.Border.RightStyle = GrapeCity.ActiveReports.BorderLineStyle.Solid;
            this.SINDAN_2.Border.TopStyle = GrapeCity.ActiveReports.BorderLineStyle.Solid;
            this.SINDAN_2.Height = 0.35F;
            this.SINDAN_2.Left = 3.827953F;
            this.SINDAN_2.Name = "SINDAN_2";
            this.SINDAN_2.ShrinkToFit = true;
            this.SINDAN_2.Style = "background-color: #C0FFC0; font-family: ＭＳ 明朝; font-size: 9.5pt; text-align: left; vertical-align: middle; ddo-shrink-to-fit: true";
            this.SINDAN_2.Text = null;
            this.SINDAN_2.Top = 0.5500001F;
            this.SINDAN_2.Width = 3.543307F;
            // 
            // HYOKA_2
            // 
            this.HYOKA_2.Border.BottomStyle = GrapeCity.ActiveReports.BorderLineStyle.Solid;
            this.HYOKA_2.Border.LeftStyle = GrapeCity.ActiveReports.BorderLineStyle.Solid;
            this.HYOKA_2.Border.RightStyle = GrapeCity.ActiveReports.BorderLineStyle.Solid;
            this.HYOKA_2.Border.TopStyle = GrapeCity.ActiveReports.BorderLineStyle.Solid;
            this.HYOKA_2.Height = 0.35F;
            this.HYOKA_2.Left = 3.040551F;
            this.HYOKA_2.Name = "HYOKA_2";
            this.HYOKA_2.Style = "background-color: #FFFFC0; font-family: ＭＳ 明朝; font-size: 9.75pt; text-align: center; vertical-align: middle";
            this.HYOKA_2.Text = null;
            this.HYOKA_2.Top = 0.5498855F;
            this.HYOKA_2.Width = 0.3937008F;
            // 
            // KANTEN_NAME_2
            // 
            this.KANTEN_NAME_2.Border.BottomStyle = GrapeCity.ActiveReports.BorderLineStyle.Solid;
            this.KANTEN_NAME_2.Border.LeftStyle = GrapeCity.ActiveReports.BorderLineStyle.Solid;
            this.KANTEN_NAME_2.Border.RightStyle = GrapeCity.ActiveReports.BorderLineStyle.Solid;
            this.KANTEN_NAME_2.Border.TopStyle = GrapeCity.ActiveReports.BorderLineStyle.Solid;
            this.KANTEN_NAME_2.Height = 0.35F;
            this.KANTEN_NAME_2.Left = 2.45F;
            this.KANTEN_NAME_2.Name = "KANTEN_NAME_2";
            this.KANTEN_NAME_2.Style = "background-color: #C0FFFF; font-family: ＭＳ 明朝; font-size: 9.5pt; text-align: center; vertical-align: middle";
            this.KANTEN_NAME_2.Text = null;
            this.KANTEN_NAME_2.Top = 0.5498855F;
            this.KANTEN_NAME_2.Width = 0.5905512F;
            // 
            // SINDAN_3
            // 
            this.SINDAN_3.Border.BottomStyle = GrapeCity.ActiveReports.BorderLineStyle.Solid;
            this.SINDAN_3.Border.LeftStyle = GrapeCity.ActiveReports.BorderLineStyle.Solid;
            this.SINDAN_3.Border.RightStyle = GrapeCity.ActiveReports.BorderLineStyle.Solid;
            this.SINDAN_3.Border.TopStyle = GrapeCity.ActiveReports.BorderLineStyle.Solid;
            this.SINDAN_3.Height = 0.35F;
            this.SINDAN_3.Left = 3.827953F;
            this.SINDAN_3.Name = "SINDAN_3";
            this.SINDAN_3.ShrinkToFit = true;
            this.SINDAN_3.Style = "background-color: #C0FFC0; font-family: ＭＳ 明朝; font-size: 9.5pt; text-align: left; vertical-align: middle; ddo-shrink-to-fit: true";
            this.SINDAN_3.Text = null;
            this.SINDAN_3.Top = 0.8999994F;
            this.SINDAN_3.Width = 3.543307F;
            // 
            // HYOKA_3
            // 
            this.HYOKA_3.Border.BottomStyle = GrapeCity.ActiveReports.BorderLineStyle.Solid;
            this.HYOKA_3.Border.LeftStyle = GrapeCity.ActiveReports.BorderLineStyle.Solid;
            this.HYOKA_3.Border.RightStyle = GrapeCity.ActiveReports.BorderLineStyle.Solid;
            this.HYOKA_3.Border.TopStyle = GrapeCity.ActiveReports.BorderLineStyle.Solid;
            this.HYOKA_3.Height = 0.35F;
            this.HYOKA_3.Left = 3.040551F;
            this.HYOKA_3.Name = "HYOKA_3";
            this.HYOKA_3.Style = "background-color: #FFFFC0; font-family: ＭＳ 明朝; font-size: 9.75pt; text-align: center; vertical-align: middle";
            this.HYOKA_3.Text = null;
            this.HYOKA_3.Top = 0.8998848F;
            this.HYOKA_3.Width = 0.3937008F;
            // 
            // KANTEN_NAME_3
            // 
            this.KANTEN_NAME_3.Border.BottomStyle = GrapeCity.ActiveReports.BorderLineStyle.Solid;
            this.KANTEN_NAME_3.Border.LeftStyle = GrapeCity.ActiveReports.BorderLineStyle.Solid;
            this.KANTEN_NAME_3.Border.RightStyle = GrapeCity.ActiveReports.BorderLineStyle.Solid;
            this.KANTEN_NAME_3.Border.TopStyle = GrapeCity.ActiveReports.BorderLineStyle.Solid;
            this.KANTEN_NAME_3.Height = 0.35F;
            this.KANTEN_NAME_3.Left = 2.45F;
            this.KANTEN_NAME_3.Name = "KANTEN_NAME_3";
            this.KANTEN_NAME_3.Style = "background-color: #C0FFFF; font-family: ＭＳ 明朝; font-size: 9.5pt; text-align: center; vertical-align: middle";
            this.KANTEN_NAME_3.Text = null;
            this.KANTEN_NAME_3.Top = 0.8998848F;
            this.KANTEN_NAME_3.Width = 0.5905512F;
            // 
            // SINDAN_4
            // 
            this.SINDAN_4.Border.BottomStyle = GrapeCity.ActiveReports.BorderLineStyle.Solid;
            this.SINDAN_4.Border.LeftStyle = GrapeCity.ActiveReports.BorderLineStyle.Solid;
            this.SINDAN_4.Border.RightStyle = GrapeCity.ActiveReports.BorderLineStyle.Solid;
            this.SINDAN_4.Border.TopStyle = GrapeCity.ActiveReports.BorderLineStyle.Solid;
            this.SINDAN_4.Height = 0.35F;
            this.SINDAN_4.Left = 3.827953F;
            this.SINDAN_4.Name = "SINDAN_4";
            this.SINDAN_4.ShrinkToFit = true;
            this.SINDAN_4.Style = "background-color: #C0FFC0; font-family: ＭＳ 明朝; font-size: 9.5pt; text-align: left; vertical-align: middle; ddo-shrink-to-fit: true";
            this.SINDAN_4.Text = null;
            this.SINDAN_4.Top = 1.25F;
            this.SINDAN_4.Width = 3.543307F;
            // 
            // HYOKA_4
            // 
            this.HYOKA_4.Border.BottomStyle = GrapeCity.ActiveReports.BorderLineStyle.Solid;
            this.HYOKA_4.Border.LeftStyle = GrapeCity.ActiveReports.BorderLineStyle.Solid;
            this.HYOKA_4.Border.RightStyle = GrapeCity.ActiveReports.BorderLineStyle.Solid;
            this.HYOKA_4.Border.TopStyle = GrapeCity.ActiveReports.BorderLineStyle.Solid;
            this.HYOKA_4.Height = 0.35F;
            this.HYOKA_4.Left = 3.040551F;
            this.HYOKA_4.Name = "HYOKA_4";
            this.HYOKA_4.Style = "background-color: #FFFFC0; font-family: ＭＳ 明朝; font-size: 9.75pt; text-align: center; vertical-align: middle";
            this.HYOKA_4.Text = null;
            this.HYOKA_4.Top = 1.249885F;
            this.HYOKA_4.Width = 0.3937008F;
            // 
            // KANTEN_NAME_4
            // 
            this.KANTEN_NAME_4.Border.BottomStyle = GrapeCity.ActiveReports.BorderLineStyle.Solid;
            this.KANTEN_NAME_4.Border.LeftStyle = GrapeCity.ActiveReports.BorderLineStyle.Solid;
            this.KANTEN_NAME_4.Border.RightStyle = GrapeCity.ActiveReports.BorderLineStyle.Solid;
            this.KANTEN_NAME_4.Border.TopStyle = GrapeCity.ActiveReports.BorderLineStyle.Solid;
            this.KANTEN_NAME_4.Height = 0.35F;
            this.KANTEN_NAME_4.Left = 2.45F;
            this.KANTEN_NAME_4.Name = "KANTEN_NAME_4";
            this.KANTEN_NAME_4.Style = "background-color: #C0FFFF; font-family: ＭＳ 明朝; font-size: 9.5pt; text-align: center; vertical-align: middle";
            this.KANTEN_NAME_4.Text = null;
            this.KANTEN_NAME_4.Top = 1.249885F;
            this.KANTEN_NAME_4.Width = 0.5905512F;
            // 
            // SINDAN_5
            // 
            this.SINDAN_5.Border.BottomStyle = GrapeCity.ActiveReports.BorderLineStyle.Solid;
            this.SINDAN_5.Border.LeftStyle = GrapeCity.ActiveReports.BorderLineStyle.Solid;
            this.SINDAN_5.Border.RightStyle = GrapeCity.ActiveReports.BorderLineStyle.Solid;
            this.SINDAN_5.Border.TopStyle = GrapeCity.ActiveReports.BorderLineStyle.Solid;
            this.SINDAN_5.Height = 0.35F;
            this.SINDAN_5.Left = 3.827953F;
            this.SINDAN_5.Name = "SINDAN_5";
            this.SINDAN_5.ShrinkToFit = true;
            this.SINDAN_5.Style = "background-color: #C0FFC0; font-family: ＭＳ 明朝; font-size: 9.5pt; text-align: left; vertical-align: middle; ddo-shrink-to-fit: true";
            this.SINDAN_5.Text = null;
            this.SINDAN_5.Top = 1.6F;
            this.SINDAN_5.Width = 3.543307F;
            // 
            // HYOKA_5
            // 
            this.HYOKA_5.Border.BottomStyle = GrapeCity.ActiveReports.BorderLineStyle.Solid;
            this.HYOKA_5.Border.LeftStyle = GrapeCity.ActiveReports.BorderLineStyle.Solid;
            this.HYOKA_5.Border.RightStyle = GrapeCity.ActiveReports.BorderLineStyle.Solid;
            this.HYOKA_5.Border.TopStyle = GrapeCity.ActiveReports.BorderLineStyle.Solid;
            this.HYOKA_5.Height = 0.35F;
            this.HYOKA_5.Left = 3.040551F;
            this.HYOKA_5.Name = "HYOKA_5";
            this.HYOKA_5.Style = "background-color: #FFFFC0; font-family: ＭＳ 明朝; font-size: 9.75pt; text-align: center; vertical-align: middle";
            this.HYOKA_5.Text = null;
            this.HYOKA_5.Top = 1.599885F;
            this.HYOKA_5.Width = 0.3937008F;
            // 
            // KANTEN_NAME_5
            // 
            this.KANTEN_NAME_5.Border.BottomStyle = GrapeCity.ActiveReports.BorderLineStyle.Solid;
            this.KANTEN_NAME_5.Border.LeftStyle = GrapeCity.ActiveReports.BorderLineStyle.Solid;
            this.KANTEN_NAME_5.Border.RightStyle = GrapeCity.ActiveReports.BorderLineStyle.Solid;
            this.KANTEN_NAME_5.Border.TopStyle = GrapeCity.ActiveReports.BorderLineStyle.Solid;
            this.KANTEN_NAME_5.Height = 0.35F;
            this.KANTEN_NAME_5.Left = 2.45F;
            this.KANTEN_NAME_5.Name = "KANTEN_NAME_5";
            this.KANTEN_NAME_5.Style = "background-color: #C0FFFF; font-family: ＭＳ 明朝; font-size: 9.5pt; text-align: center; vertical-align: middle";
            this.KANTEN_NAME_5.Text = null;
            this.KANTEN_NAME_5.Top = 1.599885F;
            this.KANTEN_NAME_5.Width = 0.5905512F;
            // 
            // SINDAN_6
            // 
            this.SINDAN_6.Border.BottomStyle = GrapeCity.ActiveReports.BorderLineStyle.Solid;
            this.SINDAN_6.Border.LeftStyle = GrapeCity.ActiveReports.BorderLineStyle.Solid;
            this.SINDAN_6.Border.RightStyle = GrapeCity.ActiveReports.BorderLineStyle.Solid;
            this.SINDAN_6.Border.TopStyle = GrapeCity.ActiveReports.BorderLineStyle.Solid;
            this.SINDAN_6.Height = 0.35F;
            this.SINDAN_6.Left = 3.827953F;
            this.SINDAN_6.Name = "SINDAN_6";
            this.SINDAN_6.ShrinkToFit = true;
            this.SINDAN_6.Style = "background-color: #C0FFC0; font-family: ＭＳ 明朝; font-size: 9.5pt; text-align: left; vertical-align: middle; ddo-shrink-to-fit: true";
            this.SINDAN_6.Text = null;
            this.SINDAN_6.Top = 1.95F;
            this.SINDAN_6.Width = 3.543307F;
            // 
            // HYOKA_6
            // 
            this.HYOKA_6.Border.BottomStyle = GrapeCity.ActiveReports.BorderLineStyle.Solid;
            this.HYOKA_6.Border.LeftStyle = GrapeCity.ActiveReports.BorderLineStyle.Solid;
            this.HYOKA_6.Border.RightStyle = GrapeCity.ActiveReports.BorderLineStyle.Solid;
            this.HYOKA_6.Border.TopStyle = GrapeCity.ActiveReports.BorderLineStyle.Solid;
            this.HYOKA_6.Height = 0.35F;
            this.HYOKA_6.Left = 3.040551F;
            this.HYOKA_6.Name = "HYOKA_6";
            this.HYOKA_6.Style = "background-color: #FFFFC0; font-family: ＭＳ 明朝; font-size: 9.75pt; text-align: center; vertical-align: middle";
            this.HYOKA_6.Text = null;
            this.HYOKA_6.Top = 1.949885F;
            this.HYOKA_6.Width = 0.3937008F;
            // 
            // KANTEN_NAME_6
            // 
            this.KANTEN_NAME_6.Border.BottomStyle = GrapeCity.ActiveReports.BorderLineStyle.Solid;
            this.KANTEN_NAME_6.Border.LeftStyle = GrapeCity.ActiveReports.BorderLineStyle.Solid;
            this.KANTEN_NAME_6.Border.RightStyle = GrapeCity.ActiveReports.BorderLineStyle.Solid;
            this.KANTEN_NAME_6.Border.TopStyle = GrapeCity.ActiveReports.BorderLineStyle.Solid;
            this.KANTEN_NAME_6.Height = 0.35F;
            this.KANTEN_NAME_6.Left = 2.45F;
            this.KANTEN_NAME_6.Name = "KANTEN_NAME_6";
            this.KANTEN_NAME_6.Style = "background-color: #C0FFFF; font-family: ＭＳ 明朝; font-size: 9.5pt; text-align: center; vertical-align: middle";
            this.KANTEN_NAME_6.Text = null;
            this.KANTEN_NAME_6.Top = 1.949885F;
            this.KANTEN_NAME_6.Width = 0.5905512F;
            // 
            // SINDAN_7
            // 
            this.SINDAN_7.Border.BottomStyle = GrapeCity.ActiveReports.BorderLineStyle.Solid;
            this.SINDAN_7.Border.LeftStyle = GrapeCity.ActiveReports.BorderLineStyle.Solid;
            this.SINDAN_7.Border.RightStyle = GrapeCity.ActiveReports.BorderLineStyle.Solid;
            this.SINDAN_7.Border.TopStyle = GrapeCity.ActiveReports.BorderLineStyle.Solid;
            this.SINDAN_7.Height = 0.35F;
            this.SINDAN_7.Left = 3.827953F;
            this.SINDAN_7.Name = "SINDAN_7";
            this.SINDAN_7.ShrinkToFit = true;
            this.SINDAN_7.Style = "background-color: #C0FFC0; font-family: ＭＳ 明朝; font-size: 9.5pt; text-align: left; vertical-align: middle; ddo-shrink-to-fit: true";
            this.SINDAN_7.Text = null;
            this.SINDAN_7.Top = 2.3F;
            this.SINDAN_7.Width = 3.543307F;
            // 
            // HYOKA_7
            // 
            this.HYOKA_7.Border.BottomStyle = GrapeCity.ActiveReports.BorderLineStyle.Solid;
            this.HYOKA_7.Border.LeftStyle = GrapeCity.ActiveReports.BorderLineStyle.Solid;
            this.HYOKA_7.Border.RightStyle = GrapeCity.ActiveReports.BorderLineStyle.Solid;
            this.HYOKA_7.Border.TopStyle = GrapeCity.ActiveReports.BorderLineStyle.Solid;
            this.HYOKA_7.Height = 0.35F;
            this.HYOKA_7.Left = 3.040551F;
            this.HYOKA_7.Name = "HYOKA_7";
            this.HYOKA_7.Style = "background-color: #FFFFC0; font-family: ＭＳ 明朝; font-size: 9.75pt; text-align: center; vertical-align: middle";
            this.HYOKA_7.Text = null;
            this.HYOKA_7.Top = 2.299885F;
            this.HYOKA_7.Width = 0.3937008F;
            // 
            // KANTEN_NAME_7
            // 
            this.KANTEN_NAME_7.Border.BottomStyle = GrapeCity.ActiveReports.BorderLineStyle.Solid;
            this.KANTEN_NAME_7.Border.LeftStyle = GrapeCity.ActiveReports.BorderLineStyle.Solid;
            this.KANTEN_NAME_7.Border.RightStyle = GrapeCity.ActiveReports.BorderLineStyle.Solid;
            this.KANTEN_NAME_7.Border.TopStyle = GrapeCity.ActiveReports.BorderLineStyle.Solid;
            this.KANTEN_NAME_7.Height = 0.35F;
            this.KANTEN_NAME_7.Left = 2.45F;
            this.KANTEN_NAME_7.Name = "KANTEN_NAME_7";
            this.KANTEN_NAME_7.Style = "background-color: #C0FFFF; font-family: ＭＳ 明朝; font-size: 9.5pt; text-align: center; vertical-align: middle";
            this.KANTEN_NAME_7.Text = null;
            this.KANTEN_NAME_7.Top = 2.299885F;
            this.KANTEN_NAME_7.Width = 0.5905512F;
            // 
            // textBox2
            // 
            this.textBox2.Border.BottomStyle = GrapeCity.ActiveReports.BorderLineStyle.Solid;
            this.textBox2.Border.LeftStyle = GrapeCity.ActiveReports.BorderLineStyle.Solid;
            this.textBox2.Border.RightStyle = GrapeCity.ActiveReports.BorderLineStyle.Solid;
            this.textBox2.Border.TopStyle = GrapeCity.ActiveReports.BorderLineStyle.Solid;
            this.textBox2.Height = 0.2F;
            this.textBox2.Left = 2.45F;
            this.textBox2.Name = "textBox2";
            this.textBox2.Style = "background-color: #C0FFFF; font-family: ＭＳ 明朝; font-size: 9.75pt; text-align: center; vertical-align: middle";
            this.textBox2.Text = "観点";
            this.textBox2.Top = 0F;
            this.textBox2.Width = 0.5905512F;
            // 
            // HEAD_HYOKA
            // 
            this.HEAD_HYOKA.Border.BottomStyle = GrapeCity.ActiveReports.BorderLineStyle.Solid;
            this.HEAD_HYOKA.Border.LeftStyle = GrapeCity.ActiveReports.BorderLineStyle.Solid;
            this.HEAD_HYOKA.Border.RightStyle = GrapeCity.ActiveReports.BorderLineStyle.Solid;
            this.HEAD_HYOKA.Border.TopStyle = GrapeCity.ActiveReports.BorderLineStyle.Solid;
            this.HEAD_HYOKA.Height = 0.2F;
            this.HEAD_HYOKA.Left = 3.040551F;
            this.HEAD_HYOKA.Name = "HEAD_HYOKA";
            this.HEAD_HYOKA.Style = "background-color: #C0FFFF; font-family: ＭＳ 明朝; font-size: 9.75pt; text-align: center; vertical-align: middle";
            this.HEAD_HYOKA.Text = "判定";
            this.HEAD_HYOKA.Top = 0F;
            this.HEAD_HYOKA.Width = 0.3937008F;
            // 
            // HEAD_SINDAN
            // 
            this.HEAD_SINDAN.Border.BottomStyle = GrapeCity.ActiveReports.BorderLineStyle.Solid;
            this.HEAD_SINDAN.Border.LeftStyle = GrapeCity.ActiveReports.BorderLineStyle.Solid;
            this.HEAD_SINDAN.Border.RightStyle = GrapeCity.ActiveReports.BorderLineStyle.Solid;
            this.HEAD_SINDAN.Border.TopStyle = GrapeCity.ActiveReports.BorderLineStyle.Solid;
            this.HEAD_SINDAN.Height = 0.2F;
            this.HEAD_SINDAN.Left = 3.827953F;
            this.HEAD_SINDAN.Name = "HEAD_SINDAN";
            this.HEAD_SINDAN.Style = "background-color: #C0FFFF; font-family: ＭＳ 明朝; font-size: 9.75pt; text-align: center; vertical-align: middle";
            this.HEAD_SINDAN.Text = "学習の様子";
            this.HEAD_SINDAN.Top = 0F;
            this.HEAD_SINDAN.Width = 3.543307F;
            // 
            // textBox25
            // 
            this.textBox25.Border.BottomStyle = GrapeCity.ActiveReports.BorderLineStyle.Solid;
            this.textBox25.Border.LeftStyle = GrapeCity.ActiveReports.BorderLineStyle.Solid;
            this.textBox25.Border.RightStyle = GrapeCity.ActiveReports.BorderLineStyle.Solid;
            this.textBox25.Border.TopStyle = GrapeCity.ActiveReports.BorderLineStyle.Solid;
            this.textBox25.Height = 0.2F;
            this.textBox25.Left = 0F;
            this.textBox25.Name = "textBox25";
            this.textBox25.Style = "background-color: #C0FFFF; font-family: ＭＳ 明朝; font-size: 9.75pt; text-align: center; vertical-align: middle";
            this.textBox25.Text = "観点別到達度";
            this.textBox25.Top = 0F;
            this.textBox25.Width = 2.45F;
            // 
            // textBox3
            // 
            this.textBox3.Border.BottomStyle = GrapeCity.ActiveReports.BorderLineStyle.Solid;
            this.textBox3.Border.LeftStyle = GrapeCity.ActiveReports.BorderLineStyle.Solid;
            this.textBox3.Border.RightStyle = GrapeCity.ActiveReports.BorderLineStyle.Solid;
            this.textBox3.Border.TopStyle = GrapeCity.ActiveReports.BorderLineStyle.Solid;
            this.textBox3.Height = 0.2F;
            this.textBox3.Left = 2.440945F;
            this.textBox3.Name = "textBox3";
            this.textBox3.Style = "background-color: #C0FFFF; font-family: ＭＳ 明朝; font-size: 9.75pt; text-align: center; vertical-align: middle";
            this.textBox3.Text = "配点";
            this.textBox3.Top = 2.751969F;
            this.textBox3.Width = 0.5F;
            // 
            // textBox4
            // 
            this.textBox4.Border.BottomStyle = GrapeCity.ActiveReports.BorderLineStyle.Solid;
            this.textBox4.Border.LeftStyle = GrapeCity.ActiveReports.BorderLineStyle.Solid;
            this.textBox4.Border.RightStyle = GrapeCity.ActiveReports.BorderLineStyle.Solid;
            this.textBox4.Border.TopStyle = GrapeCity.ActiveReports.BorderLineStyle.Solid;
            this.textBox4.Height = 0.2F;
            this.textBox4.Left = 4.645669F;
            this.textBox4.Name = "textBox4";
            this.textBox4.Style = "background-color: #C0FFFF; font-family: ＭＳ 明朝; font-size: 9.75pt; text-align: center; vertical-align: middle";
            this.textBox4.Text = "学習の様子";
            this.textBox4.Top = 2.752248F;
            this.textBox4.Width = 2.725591F;
            // 
            // textBox5
            // 
            this.textBox5.Border.BottomStyle = GrapeCity.ActiveReports.BorderLineStyle.Solid;
            this.textBox5.Border.LeftStyle = GrapeCity.ActiveReports.BorderLineStyle.Solid;
            this.textBox5.Border.RightStyle = GrapeCity.ActiveReports.BorderLineStyle.Solid;
            this.textBox5.Border.TopStyle = GrapeCity.ActiveReports.BorderLineStyle.Solid;
            this.textBox5.Height = 0.2F;
            this.textBox5.Left = 0F;
            this.textBox5.Name = "textBox5";
            this.textBox5.Style = "background-color: #C0FFFF; font-family: ＭＳ 明朝; font-size: 9.75pt; text-align: center; vertical-align: middle";
            this.textBox5.Text = "教科書単元名";
            this.textBox5.Top = 2.752084F;
            this.textBox5.Width = 2.440945F;
            // 
            // textBox6
            // 
            this.textBox6.Border.BottomStyle = GrapeCity.ActiveReports.BorderLineStyle.Solid;
            this.textBox6.Border.LeftStyle = GrapeCity.ActiveReports.BorderLineStyle.Solid;
            this.textBox6.Border.RightStyle = GrapeCity.ActiveReports.BorderLineStyle.Solid;
            this.textBox6.Border.TopStyle = GrapeCity.ActiveReports.BorderLineStyle.Solid;
            this.textBox6.Height = 0.2F;
            this.textBox6.Left = 2.940945F;
            this.textBox6.Name = "textBox6";
            this.textBox6.Style = "background-color: #C0FFFF; font-family: ＭＳ 明朝; font-size: 9.75pt; text-align: center; vertical-align: middle";
            this.textBox6.Text = "得点";
            this.textBox6.Top = 2.751854F;
            this.textBox6.Width = 0.5F;
            // 
            // textBox7
            // 
            this.textBox7.Border.BottomStyle = GrapeCity.ActiveReports.BorderLineStyle.Solid;
            this.textBox7.Border.LeftStyle = GrapeCity.ActiveReports.BorderLineStyle.Solid;
            this.textBox7.Border.RightStyle = GrapeCity.ActiveReports.BorderLineStyle.Solid;
            this.textBox7.Border.TopStyle = GrapeCity.ActiveReports.BorderLineStyle.Solid;
            this.textBox7.Height = 0.2F;
            this.textBox7.Left = 3.440945F;
            this.textBox7.Name = "textBox7";
            this.textBox7.Style = "background-color: #C0FFFF; font-family: ＭＳ 明朝; font-size: 9.75pt; text-align: center; vertical-align: middle";
            this.textBox7.Text = "到達度";
            this.textBox7.Top = 2.752017F;
            this.textBox7.Width = 0.5F;
            // 
            // HEAD_TOTATU
            // 
            this.HEAD_TOTATU.Border.BottomStyle = GrapeCity.ActiveReports.BorderLineStyle.Solid;
            this.HEAD_TOTATU.Border.LeftStyle = GrapeCity.ActiveReports.BorderLineStyle.Solid;
            this.HEAD_TOTATU.Border.RightStyle = GrapeCity.ActiveReports.BorderLineStyle.Solid;
            this.HEAD_TOTATU.Border.TopStyle = GrapeCity.ActiveReports.BorderLineStyle.Solid;
            this.HEAD_TOTATU.Height = 0.2F;
            this.HEAD_TOTATU.Left = 3.434252F;
            this.HEAD_TOTATU.Name = "HEAD_TOTATU";
            this.HEAD_TOTATU.Style = "background-color: #C0FFFF; font-family: ＭＳ 明朝; font-size: 8.25pt; text-align: center; vertical-align: middle";
            this.HEAD_TOTATU.Text = "到達率";
            this.HEAD_TOTATU.Top = 0F;
            this.HEAD_TOTATU.Width = 0.3937007F;
            // 
            // TOTATU_1
            // 
            this.TOTATU_1.Border.BottomStyle = GrapeCity.ActiveReports.BorderLineStyle.Solid;
            this.TOTATU_1.Border.LeftStyle = GrapeCity.ActiveReports.BorderLineStyle.Solid;
            this.TOTATU_1.Border.RightStyle = GrapeCity.ActiveReports.BorderLineStyle.Solid;
            this.TOTATU_1.Border.TopStyle = GrapeCity.ActiveReports.BorderLineStyle.Solid;
            this.TOTATU_1.Height = 0.35F;
            this.TOTATU_1.Left = 3.434252F;
            this.TOTATU_1.Name = "TOTATU_1";
            this.TOTATU_1.Style = "background-color: #FFFFC0; font-family: ＭＳ 明朝; font-size: 9.75pt; text-align: center; vertical-align: middle";
            this.TOTATU_1.Text = null;
            this.TOTATU_1.Top = 0.2F;
            this.TOTATU_1.Width = 0.3937007F;
            // 
            // TOTATU_2
            // 
            this.TOTATU_2.Border.BottomStyle = GrapeCity.ActiveReports.BorderLineStyle.Solid;
            this.TOTATU_2.Border.LeftStyle = GrapeCity.ActiveReports.BorderLineStyle.Solid;
            this.TOTATU_2.Border.RightStyle = GrapeCity.ActiveReports.BorderLineStyle.Solid;
            this.TOTATU_2.Border.TopStyle = GrapeCity.ActiveReports.BorderLineStyle.Solid;
            this.TOTATU_2.Height = 0.35F;
            this.TOTATU_2.Left = 3.434252F;
            this.TOTATU_2.Name = "TOTATU_2";
            this.TOTATU_2.Style = "background-color: #FFFFC0; font-family: ＭＳ 明朝; font-size: 9.75pt; text-align: center; vertical-align: middle";
            this.TOTATU_2.Text = null;
            this.TOTATU_2.Top = 0.55F;
            this.TOTATU_2.Width = 0.3937007F;
            // 
            // TOTATU_3
            // 
            this.TOTATU_3.Border.BottomStyle = GrapeCity.ActiveReports.BorderLineStyle.Solid;
            this.TOTATU_3.Border.LeftStyle = GrapeCity.ActiveReports.BorderLineStyle.Solid;
            this.TOTATU_3.Border.RightStyle = GrapeCity.ActiveReports.BorderLineStyle.Solid;
            this.TOTATU_3.Border.TopStyle = GrapeCity.ActiveReports.BorderLineStyle.Solid;
            this.TOTATU_3.Height = 0.35F;
            this.TOTATU_3.Left = 3.434252F;
            this.TOTATU_3.Name = "TOTATU_3";
            this.TOTATU_3.Style = "background-color: #FFFFC0; font-family: ＭＳ 明朝; font-size: 9.75pt; text-align: center; vertical-align: middle";
            this.TOTATU_3.Text = null;
            this.TOTATU_3.Top = 0.8999997F;
            this.TOTATU_3.Width = 0.3937007F;
            // 
            // TOTATU_4
            // 
            this.TOTATU_4.Border.BottomStyle = GrapeCity.ActiveReports.BorderLineStyle.Solid;
            this.TOTATU_4.Border.LeftStyle = GrapeCity.ActiveReports.BorderLineStyle.Solid;
            this.TOTATU_4.Border.RightStyle = GrapeCity.ActiveReports.BorderLineStyle.Solid;
            this.TOTATU_4.Border.TopStyle = GrapeCity.ActiveReports.BorderLineStyle.Solid;
            this.TOTATU_4.Height = 0.35F;
            this.TOTATU_4.Left = 3.434252F;
            this.TOTATU_4.Name = "TOTATU_4";
            this.TOTATU_4.Style = "background-color: #FFFFC0; font-family: ＭＳ 明朝; font-size: 9.75pt; text-align: center; vertical-align: middle";
            this.TOTATU_4.Text = null;
            this.TOTATU_4.Top = 1.25F;
            this.TOTATU_4.Width = 0.3937007F;
            // 
            // TOTATU_5
            // 
            this.TOTATU_5.Border.BottomStyle = GrapeCity.ActiveReports.BorderLineStyle.Solid;
            this.TOTATU_5.Border.LeftStyle = GrapeCity.ActiveReports.BorderLineStyle.Solid;
            this.TOTATU_5.Border.RightStyle = GrapeCity.ActiveReports.BorderLineStyle.Solid;
            this.TOTATU_5.Border.TopStyle = GrapeCity.ActiveReports.BorderLineStyle.Solid;
            this.TOTATU_5.Height = 0.35F;
            this.TOTATU_5.Left = 3.434252F;
            this.TOTATU_5.Name = "TOTATU_5";
            this.TOTATU_5.Style = "background-color: #FFFFC0; font-family: ＭＳ 明朝; font-size: 9.75pt; text-align: center; vertical-align: middle";
            this.TOTATU_5.Text = null;
            this.TOTATU_5.Top = 1.6F;
            this.TOTATU_5.Width = 0.3937007F;
            // 
            // TOTATU_6
            // 
            this.TOTATU_6.Border.BottomStyle = GrapeCity.ActiveReports.BorderLineStyle.Solid;
            this.TOTATU_6.Border.LeftStyle = GrapeCity.ActiveReports.BorderLineStyle.Solid;
            this.TOTATU_6.Border.RightStyle = GrapeCity.ActiveReports.BorderLineStyle.Solid;
            this.TOTATU_6.Border.TopStyle = GrapeCity.ActiveReports.BorderLineStyle.Solid;
            this.TOTATU_6.Height = 0.35F;
            this.TOTATU_6.Left = 3.434252F;
            this.TOTATU_6.Name = "TOTATU_6";
            this.TOTATU_6.Style = "background-color: #FFFFC0; font-family: ＭＳ 明朝; font-size: 9.75pt; text-align: center; vertical-align: middle";
            this.TOTATU_6.Text = null;
            this.TOTATU_6.Top = 1.95F;
            this.TOTATU_6.Width = 0.3937007F;
            // 
            // TOTATU_7
            // 
            this.TOTATU_7.Border.BottomStyle = GrapeCity.ActiveReports.BorderLineStyle.Solid;
            this.TOTATU_7.Border.LeftStyle = GrapeCity.ActiveReports.BorderLineStyle.Solid;
            this.TOTATU_7.Border.RightStyle = GrapeCity.ActiveReports.BorderLineStyle.Solid;
            this.TOTATU_7.Border.TopStyle = GrapeCity.ActiveReports.BorderLineStyle.Solid;
            this.TOTATU_7.Height = 0.35F;
            this.TOTATU_7.Left = 3.434252F;
            this.TOTATU_7.Name = "TOTATU_7";
            this.TOTATU_7.Style = "background-color: #FFFFC0; font-family: ＭＳ 明朝; font-size: 9.75pt; text-align: center; vertical-align: middle";
            this.TOTATU_7.Text = null;
            this.TOTATU_7.Top = 2.3F;
            this.TOTATU_7.Width = 0.3937007F;
            // 
            // textBox1
            // 
            this.textBox1.Border.BottomStyle = GrapeCity.ActiveReports.BorderLineStyle.Solid;
            this.textBox1.Border.LeftStyle = GrapeCity.ActiveReports.BorderLineStyle.Solid;
            this.textBox1.Border.RightStyle = GrapeCity.ActiveReports.BorderLineStyle.Solid;
            this.textBox1.Border.TopStyle = GrapeCity.ActiveReports.BorderLineStyle.Solid;
            this.textBox1.Height = 0.2F;
            this.textBox1.Left = 3.937008F;
            this.textBox1.Name = "textBox1";
            this.textBox1.Padding = new GrapeCity.ActiveReports.PaddingEx(0, 2, 0, 0);
            this.textBox1.Style = "background-color: #C0FFFF; font-family: ＭＳ 明朝; font-size: 8.25pt; text-align: center; vertical-align: middle";
            this.textBox1.Text = "クラス平均";
            this.textBox1.Top = 2.751969F;
            this.textBox1.Width = 0.7086616F;
            // 
            // groupFooter1
            // 
            this.groupFooter1.Height = 0F;
            this.groupFooter1.Name = "groupFooter1";
            // 
            // RptBunsekiSindanSougou
            // 
            this.MasterReport = false;
            this.PageSettings.DefaultPaperSize = false;
            this.PageSettings.Margins.Bottom = 0F;
            this.PageSettings.Margins.Left = 0.3937008F;
            this.PageSettings.Margins.Right = 0F;
            this.PageSettings.Margins.Top = 0.3937008F;
            this.PageSettings.Orientation = GrapeCity.ActiveReports.Document.Section.PageOrientation.Portrait;
            this.PageSettings.PaperHeight = 11.69291F;
            this.PageSettings.PaperKind = System.Drawing.Printing.PaperKind.A4;
            this.PageSettings.PaperWidth = 8.267716F;
            this.PrintWidth = 7.40625F;
            this.Sections.Add(this.pageHeader);
            this.Sections.Add(this.groupHeader);
            this.Sections.Add(this.groupHeader1);
            this.Sections.Add(this.detail);
            this.Sections.Add(this.groupFooter1);
            this.Sections.Add(this.groupFooter);
            this.Sections.Add(this.pageFooter);
            this.StyleSheet.Add(new DDCssLib.StyleSheetRule("font-style: normal; text-decoration: none; font-weight: normal; font-size: 10pt; color: Black; font-family: MS UI Gothic; ddo-char-set: 128", "Normal"));
            this.StyleSheet.Add(new DDCssLib.StyleSheetRule("font-size: 16pt; font-weight: bold", "Heading1", "Normal"));
            this.StyleSheet.Add(new DDCssLib.StyleSheetRule("font-size: 14pt; font-weight: bold", "Heading2", "Normal"));
            this.StyleSheet.Add(new DDCssLib.StyleSheetRule("font-size: 13pt; font-weight: bold", "Heading3", "Normal"));
            this.PageStart += new System.EventHandler(this.RptBunsekiSindanSougou_PageStart);
            ((System.ComponentModel.ISupportInitialize)(this.HAITEN_GOKEI)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.TANGEN_JYUNKYO_NAME)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.TOKUTEN_GOKEI)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.TOTATU)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.GRAPH_IMAGE)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.TOTATU_CLASS_AVG)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.textBox26)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.JIDO_NAME)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.HyokaKijun)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.RADER_IMAGE)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.KANTEN_NAME_1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.HYOKA_1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.SINDAN_1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.KYOKA_NAME)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.SINDAN_2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.HYOKA_2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.KANTEN_NAME_2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.SINDAN_3)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.HYOKA_3)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.KANTEN_NAME_3)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.SINDAN_4)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.HYOKA_4)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.KANTEN_NAME_4)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.SINDAN_5)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.HYOKA_5)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.KANTEN_NAME_5)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.SINDAN_6)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.HYOKA_6)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.KANTEN_NAME_6)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.SINDAN_7)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.HYOKA_7)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.KANTEN_NAME_7)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.textBox2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.HEAD_HYOKA)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.HEAD_SINDAN)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.textBox25)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.textBox3)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.textBox4)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.textBox5)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.textBox6)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.textBox7)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.HEAD_TOTATU)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.TOTATU_1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.TOTATU_2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.TOTATU_3)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.TOTATU_4)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.TOTATU_5)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.TOTATU_6)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.TOTATU_7)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.textBox1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this)).EndInit();
        }
        #endregion
    }
}
