/*
 * Lays out a per-student sheet as an ActiveReports section report. A group header keyed on JIDO_CD
 * starts each student on a new page and repeats on every page. A detail band shows a bound
 * RADER_IMAGE picture beside seven bound rows, each with KANTEN_NAME, HYOKA, TOTATU and SINDAN
 * text boxes. After construction, callers may call MakeHeaderDetailObject to remove the HYOKA
 * column, and SetTitle to fill the header title from the cache.
 */
namespace quateto.Bunseki.Reports {
    /// <summary>
    /// RptBunsekiSindanKanten の概要の説明です。
    /// </summary>
    public class RptBunsekiSindanKanten : GrapeCity.ActiveReports.SectionReport {
        /// <summary>
        /// Page header and footer are given zero height, so all visible content sits in the group
        /// header and detail bands.
        /// </summary>
        private GrapeCity.ActiveReports.SectionReportModel.PageHeader pageHeader;
        private GrapeCity.ActiveReports.SectionReportModel.Detail detail;
        private GrapeCity.ActiveReports.SectionReportModel.PageFooter pageFooter;
        private GrapeCity.ActiveReports.SectionReportModel.Picture picture1;
        /// <summary>
        /// Row n of the seven rows sits at Top 0.35×(n−1) with height 0.35, so row 7 ends at
        /// 2.1+0.35 = 2.45, exactly the detail and shape1 height.
        /// </summary>
        private GrapeCity.ActiveReports.SectionReportModel.TextBox KANTEN_NAME_1;
        private GrapeCity.ActiveReports.SectionReportModel.TextBox HYOKA_1;
        private GrapeCity.ActiveReports.SectionReportModel.TextBox SINDAN_1;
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
        /// <summary>
        /// Bound to KYOKA_NAME and placed at the top-left corner of the detail band.
        /// </summary>
        private GrapeCity.ActiveReports.SectionReportModel.TextBox textBox28;
        private GrapeCity.ActiveReports.SectionReportModel.Shape shape1;
        /// <summary>
        /// Grouped on JIDO_CD with NewPage.Before, so each change of that value begins a new page;
        /// CanGrow is false, fixing its height at about 1.0.
        /// </summary>
        private GrapeCity.ActiveReports.SectionReportModel.GroupHeader groupHeader1;
        private GrapeCity.ActiveReports.SectionReportModel.TextBox textBox2;
        private GrapeCity.ActiveReports.SectionReportModel.TextBox HEAD_HYOKA;
        private GrapeCity.ActiveReports.SectionReportModel.TextBox HEAD_SINDAN;
        private GrapeCity.ActiveReports.SectionReportModel.TextBox textBox25;
        private GrapeCity.ActiveReports.SectionReportModel.TextBox textBox26;
        private GrapeCity.ActiveReports.SectionReportModel.TextBox JidoName;
        private GrapeCity.ActiveReports.SectionReportModel.TextBox HyokaKijun;
        private GrapeCity.ActiveReports.SectionReportModel.GroupFooter groupFooter1;
        /// <summary>
        /// TOTATU cells start at 3.434252, which is HYOKA's Left 3.040551 plus its width 0.3937008,
        /// and end at about 3.827953, where SINDAN begins.
        /// </summary>
        private GrapeCity.ActiveReports.SectionReportModel.TextBox TOTATU_1;
        private GrapeCity.ActiveReports.SectionReportModel.TextBox TOTATU_2;
        private GrapeCity.ActiveReports.SectionReportModel.TextBox TOTATU_3;
        private GrapeCity.ActiveReports.SectionReportModel.TextBox TOTATU_4;
        private GrapeCity.ActiveReports.SectionReportModel.TextBox TOTATU_5;
        private GrapeCity.ActiveReports.SectionReportModel.TextBox TOTATU_6;
        private GrapeCity.ActiveReports.SectionReportModel.TextBox TOTATU_7;
        private GrapeCity.ActiveReports.SectionReportModel.TextBox HEAD_TOTATU;

        /// <summary>
        /// InitializeComponent must run before MakeHeaderDetailObject or SetTitle, since both read
        /// and change the controls it creates.
        /// </summary>
        public RptBunsekiSindanKanten() {
            //
            // Windows Form デザイナ サポートに必要です。
            //
            InitializeComponent();
        }

        // 判定項目の有無
        public void MakeHeaderDetailObject(zaltaZo.Data.Entities.CurrentSettingValues setting) {

            // 判定項目の有無
            if (setting.DispHantei == zaltaZo.Data.Enums.BOOL_YES_NO.NO) {

                // Runs only when DispHantei is NO; otherwise the designer layout is kept
                // unchanged.
                this.HEAD_HYOKA.Visible = false;
                this.HYOKA_1.Visible = false;
                this.HYOKA_2.Visible = false;
                this.HYOKA_3.Visible = false;
                this.HYOKA_4.Visible = false;
                this.HYOKA_5.Visible = false;
                this.HYOKA_6.Visible = false;
                this.HYOKA_7.Visible = false;

                // The shift is measured from the header width (0.3937008) and applied relative to
                // the current Left values, so a second call on the same instance moves the columns
                // left again.
                float width = this.HEAD_HYOKA.Width;
                this.HEAD_TOTATU.Left = this.HEAD_TOTATU.Left - width;
                // The header is moved first and each cell copies its new Left, so header and cells
                // stay aligned; TOTATU lands at 3.434252 − 0.3937008 ≈ 3.040551, the freed HYOKA
                // slot.
                this.TOTATU_1.Left = this.HEAD_TOTATU.Left;
                this.TOTATU_2.Left = this.HEAD_TOTATU.Left;
                this.TOTATU_3.Left = this.HEAD_TOTATU.Left;
                this.TOTATU_4.Left = this.HEAD_TOTATU.Left;
                this.TOTATU_5.Left = this.HEAD_TOTATU.Left;
                this.TOTATU_6.Left = this.HEAD_TOTATU.Left;
                this.TOTATU_7.Left = this.HEAD_TOTATU.Left;

                // SINDAN moves from 3.827953 to about 3.434252, closing the gap left by TOTATU.
                this.HEAD_SINDAN.Left = this.HEAD_SINDAN.Left - width;
                this.SINDAN_1.Left = this.HEAD_SINDAN.Left;
                this.SINDAN_2.Left = this.HEAD_SINDAN.Left;
                this.SINDAN_3.Left = this.HEAD_SINDAN.Left;
                this.SINDAN_4.Left = this.HEAD_SINDAN.Left;
                this.SINDAN_5.Left = this.HEAD_SINDAN.Left;
                this.SINDAN_6.Left = this.HEAD_SINDAN.Left;
                this.SINDAN_7.Left = this.HEAD_SINDAN.Left;

                // Widening by the same amount keeps SINDAN's right edge at 3.827953 + 3.543307 =
                // 7.37126, so the table's outer width does not change.
                this.HEAD_SINDAN.Width = this.HEAD_SINDAN.Width + width;
                this.SINDAN_1.Width = this.HEAD_SINDAN.Width;
                this.SINDAN_2.Width = this.HEAD_SINDAN.Width;
                this.SINDAN_3.Width = this.HEAD_SINDAN.Width;
                this.SINDAN_4.Width = this.HEAD_SINDAN.Width;
                this.SINDAN_5.Width = this.HEAD_SINDAN.Width;
                this.SINDAN_6.Width = this.HEAD_SINDAN.Width;
                this.SINDAN_7.Width = this.HEAD_SINDAN.Width;
            }

        }

        /// <summary>
        /// タイトルを設定する
        /// </summary>
        /// <param name="quatetoCache"></param>
        public void SetTitle(zaltaZo.Data.AppCache quatetoCache) {
            //タイトル
            this.JidoName.Text = string.Format("{0} {1} {2}さん", quatetoCache.LeftNaviInfo.GAKKI_NAME
                                                                 , quatetoCache.LeftNaviInfo.CLASS_NAME
                                                                 , quatetoCache.LeftNaviInfo.JIDO_NAME);

            // Replaces the designer's sample grading-scale text with an empty string, so no scale
            // line is printed.
            this.HyokaKijun.Text = "";
        }


        /// <summary> 
        /// 使用されているリソースに後処理を実行します。
        /// </summary>
        /// <param name="disposing">マネージド リソースが破棄される場合 true、破棄されない場合は false です。</param>
        protected override void Dispose(bool disposing) {
            // No resources beyond the base report are held, so disposal is left entirely to the
            // base class.
            base.Dispose(disposing);
        }

        #region ActiveReport Designer で生成されたコード

        /// <summary>
        /// デザイナ サポートに必要なメソッドです。このメソッドの内容を
        /// コード エディタで変更しないでください。
        /// </summary>
        private void InitializeComponent() {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(RptBunsekiSindanKanten));
            this.pageHeader = new GrapeCity.ActiveReports.SectionReportModel.PageHeader();
            this.detail = new GrapeCity.ActiveReports.SectionReportModel.Detail();
            this.shape1 = new GrapeCity.ActiveReports.SectionReportModel.Shape();
            this.picture1 = new GrapeCity.ActiveReports.SectionReportModel.Picture();
            this.KANTEN_NAME_1 = new GrapeCity.ActiveReports.SectionReportModel.TextBox();
            this.HYOKA_1 = new GrapeCity.ActiveReports.SectionReportModel.TextBox();
            this.SINDAN_1 = new GrapeCity.ActiveReports.SectionReportModel.TextBox();
            this.textBox28 = new GrapeCity.ActiveReports.SectionReportModel.TextBox();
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
            this.TOTATU_1 = new GrapeCity.ActiveReports.SectionReportModel.TextBox();
            this.TOTATU_2 = new GrapeCity.ActiveReports.SectionReportModel.TextBox();
            this.TOTATU_3 = new GrapeCity.ActiveReports.SectionReportModel.TextBox();
            this.TOTATU_4 = new GrapeCity.ActiveReports.SectionReportModel.TextBox();
            this.TOTATU_5 = new GrapeCity.ActiveReports.SectionReportModel.TextBox();
            this.TOTATU_6 = new GrapeCity.ActiveReports.SectionReportModel.TextBox();
            this.TOTATU_7 = new GrapeCity.ActiveReports.SectionReportModel.TextBox();
            this.pageFooter = new GrapeCity.ActiveReports.SectionReportModel.PageFooter();
            this.groupHeader1 = new GrapeCity.ActiveReports.SectionReportModel.GroupHeader();
            this.textBox2 = new GrapeCity.ActiveReports.SectionReportModel.TextBox();
            this.HEAD_HYOKA = new GrapeCity.ActiveReports.SectionReportModel.TextBox();
            this.HEAD_SINDAN = new GrapeCity.ActiveReports.SectionReportModel.TextBox();
            this.textBox25 = new GrapeCity.ActiveReports.SectionReportModel.TextBox();
            this.textBox26 = new GrapeCity.ActiveReports.SectionReportModel.TextBox();
            this.JidoName = new GrapeCity.ActiveReports.SectionReportModel.TextBox();
            this.HyokaKijun = new GrapeCity.ActiveReports.SectionReportModel.TextBox();
            this.HEAD_TOTATU = new GrapeCity.ActiveReports.SectionReportModel.TextBox();
            this.groupFooter1 = new GrapeCity.ActiveReports.SectionReportModel.GroupFooter();
            ((System.ComponentModel.ISupportInitialize)(this.picture1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.KANTEN_NAME_1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.HYOKA_1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.SINDAN_1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.textBox28)).BeginInit();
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
            ((System.ComponentModel.ISupportInitialize)(this.TOTATU_1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.TOTATU_2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.TOTATU_3)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.TOTATU_4)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.TOTATU_5)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.TOTATU_6)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.TOTATU_7)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.textBox2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.HEAD_HYOKA)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.HEAD_SINDAN)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.textBox25)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.textBox26)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.JidoName)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.HyokaKijun)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.HEAD_TOTATU)).BeginInit();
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
            this.shape1,
            this.picture1,
            this.KANTEN_NAME_1,
            this.HYOKA_1,
            this.SINDAN_1,
            this.textBox28,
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
            this.TOTATU_1,
            this.TOTATU_2,
            this.TOTATU_3,
            this.TOTATU_4,
            this.TOTATU_5,
            this.TOTATU_6,
            this.TOTATU_7});
            this.detail.Height = 2.45F;
            this.detail.Name = "detail";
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
            this.shape1.Top = 0F;
            this.shape1.Width = 2.45F;
            // 
            // picture1
            // 
            this.picture1.DataField = "RADER_IMAGE";
            this.picture1.Height = 2.35F;
            this.picture1.ImageData = ((System.IO.Stream)(resources.GetObject("picture1.ImageData")));
            this.picture1.Left = 0.05F;
            this.picture1.Name = "picture1";
            this.picture1.SizeMode = GrapeCity.ActiveReports.SectionReportModel.SizeModes.Zoom;
            this.picture1.Top = 0.05F;
            this.picture1.Width = 2.35F;
            // 
            // KANTEN_NAME_1
            // 
            this.KANTEN_NAME_1.Border.BottomStyle = GrapeCity.ActiveReports.BorderLineStyle.Solid;
            this.KANTEN_NAME_1.Border.LeftStyle = GrapeCity.ActiveReports.BorderLineStyle.Solid;
            this.KANTEN_NAME_1.Border.RightStyle = GrapeCity.ActiveReports.BorderLineStyle.Solid;
            this.KANTEN_NAME_1.Border.TopStyle = GrapeCity.ActiveReports.BorderLineStyle.Solid;
            this.KANTEN_NAME_1.DataField = "KANTEN_NAME_1";
            this.KANTEN_NAME_1.Height = 0.35F;
            this.KANTEN_NAME_1.Left = 2.45F;
            this.KANTEN_NAME_1.Name = "KANTEN_NAME_1";
            this.KANTEN_NAME_1.Style = "background-color: #C0FFFF; font-family: ＭＳ 明朝; font-size: 9.5pt; text-align: cen" +
    "ter; vertical-align: middle";
            this.KANTEN_NAME_1.Text = null;
            this.KANTEN_NAME_1.Top = 0F;
            this.KANTEN_NAME_1.Width = 0.5905512F;
            // 
            // HYOKA_1
            // 
            this.HYOKA_1.Border.BottomStyle = GrapeCity.ActiveReports.BorderLineStyle.Solid;
            this.HYOKA_1.Border.LeftStyle = GrapeCity.ActiveReports.BorderLineStyle.Solid;
            this.HYOKA_1.Border.RightStyle = GrapeCity.ActiveReports.BorderLineStyle.Solid;
            this.HYOKA_1.Border.TopStyle = GrapeCity.ActiveReports.BorderLineStyle.Solid;
            this.HYOKA_1.DataField = "HYOKA_1";
            this.HYOKA_1.Height = 0.35F;
            this.HYOKA_1.Left = 3.040551F;
            this.HYOKA_1.Name = "HYOKA_1";
            this.HYOKA_1.Style = "background-color: #FFFFC0; font-family: ＭＳ 明朝; font-size: 9.75pt; text-align: c" +
    "enter; vertical-align: middle";
            this.HYOKA_1.Text = null;
            this.HYOKA_1.Top = 0F;
            this.HYOKA_1.Width = 0.3937008F;
            // 
            // SINDAN_1
            // 
            this.SINDAN_1.Border.BottomStyle = GrapeCity.ActiveReports.BorderLineStyle.Solid;
            this.SINDAN_1.Border.LeftStyle = GrapeCity.ActiveReports.BorderLineStyle.Solid;
            this.SINDAN_1.Border.RightStyle = GrapeCity.ActiveReports.BorderLineStyle.Solid;
            this.SINDAN_1.Border.TopStyle = GrapeCity.ActiveReports.BorderLineStyle.Solid;
            this.SINDAN_1.DataField = "SINDAN_1";
            this.SINDAN_1.Height = 0.35F;
            this.SINDAN_1.Left = 3.827953F;
            this.SINDAN_1.Name = "SINDAN_1";
            this.SINDAN_1.ShrinkToFit = true;
            this.SINDAN_1.Style = "background-color: #C0FFC0; font-family: ＭＳ 明朝; font-size: 9.5pt; text-align: le" +
    "ft; vertical-align: middle; ddo-shrink-to-fit: true";
            this.SINDAN_1.Text = null;
            this.SINDAN_1.Top = 0F;
            this.SINDAN_1.Width = 3.543307F;
            // 
            // textBox28
            // 
            this.textBox28.Border.BottomStyle = GrapeCity.ActiveReports.BorderLineStyle.Solid;
            this.textBox28.Border.LeftStyle = GrapeCity.ActiveReports.BorderLineStyle.Solid;
            this.textBox28.Border.RightStyle = GrapeCity.ActiveReports.BorderLineStyle.Solid;
            this.textBox28.Border.TopStyle = GrapeCity.ActiveReports.BorderLineStyle.Solid;
            this.textBox28.DataField = "KYOKA_NAME";
            this.textBox28.Height = 0.2F;
            this.textBox28.Left = 0F;
            this.textBox28.Name = "textBox28";
            this.textBox28.Style = "background-color: #FFE0C0; font-family: ＭＳ 明朝; font-size: 9.75pt; text-align: c" +
    "enter; vertical-align: middle";
            this.textBox28.Text = "教科";
            this.textBox28.Top = 0F;
            this.textBox28.Width = 0.5F;
            // 
            // SINDAN_2
            // 
            this.SINDAN_2.Border.BottomStyle = GrapeCity.ActiveReports.BorderLineStyle.Solid;
            this.SINDAN_2.Border.LeftStyle = GrapeCity.ActiveReports.BorderLineStyle.Solid;
            this.SINDAN_2.Border.RightStyle = GrapeCity.ActiveReports.BorderLineStyle.Solid;
            this.SINDAN_2.Border.TopStyle = GrapeCity.ActiveReports.BorderLineStyle.Solid;
            this.SINDAN_2.DataField = "SINDAN_2";
            this.SINDAN_2.Height = 0.35F;
            this.SINDAN_2.Left = 3.827953F;
            this.SINDAN_2.Name = "SINDAN_2";
            this.SINDAN_2.ShrinkToFit = true;
            this.SINDAN_2.Style = "background-color: #C0FFC0; font-family: ＭＳ 明朝; font-size: 9.5pt; text-align: le" +
    "ft; vertical-align: middle; ddo-shrink-to-fit: true";
            this.SINDAN_2.Text = null;
            this.SINDAN_2.Top = 0.35F;
            this.SINDAN_2.Width = 3.543307F;
            // 
            // HYOKA_2
            // 
            this.HYOKA_2.Border.BottomStyle = GrapeCity.ActiveReports.BorderLineStyle.Solid;
            this.HYOKA_2.Border.LeftStyle = GrapeCity.ActiveReports.BorderLineStyle.Solid;
            this.HYOKA_2.Border.RightStyle = GrapeCity.ActiveReports.BorderLineStyle.Solid;
            this.HYOKA_2.Border.TopStyle = GrapeCity.ActiveReports.BorderLineStyle.Solid;
            this.HYOKA_2.DataField = "HYOKA_2";
            this.HYOKA_2.Height = 0.35F;
            this.HYOKA_2.Left = 3.040551F;
            this.HYOKA_2.Name = "HYOKA_2";
            this.HYOKA_2.Style = "background-color: #FFFFC0; font-family: ＭＳ 明朝; font-size: 9.75pt; text-align: c" +
    "enter; vertical-align: middle";
            this.HYOKA_2.Text = null;
            this.HYOKA_2.Top = 0.35F;
            this.HYOKA_2.Width = 0.3937008F;
            // 
            // KANTEN_NAME_2
            // 
            this.KANTEN_NAME_2.Border.BottomStyle = GrapeCity.ActiveReports.BorderLineStyle.Solid;
            this.KANTEN_NAME_2.Border.LeftStyle = GrapeCity.ActiveReports.BorderLineStyle.Solid;
            this.KANTEN_NAME_2.Border.RightStyle = GrapeCity.ActiveReports.BorderLineStyle.Solid;
            this.KANTEN_NAME_2.Border.TopStyle = GrapeCity.ActiveReports.BorderLineStyle.Solid;
            this.KANTEN_NAME_2.DataField = "KANTEN_NAME_2";
            this.KANTEN_NAME_2.Height = 0.35F;
            this.KANTEN_NAME_2.Left = 2.45F;
            this.KANTEN_NAME_2.Name = "KANTEN_NAME_2";
            this.KANTEN_NAME_2.Style = "background-color: #C0FFFF; font-family: ＭＳ 明朝; font-size: 9.5pt; text-align: cen" +
    "ter; vertical-align: middle";
            this.KANTEN_NAME_2.Text = null;
            this.KANTEN_NAME_2.Top = 0.35F;
            this.KANTEN_NAME_2.Width = 0.5905512F;
            // 
            // SINDAN_3
            // 
            this.SINDAN_3.Border.BottomStyle = GrapeCity.ActiveReports.BorderLineStyle.Solid;
            this.SINDAN_3.Border.LeftStyle = GrapeCity.ActiveReports.BorderLineStyle.Solid;
            this.SINDAN_3.Border.RightStyle = GrapeCity.ActiveReports.BorderLineStyle.Solid;
            this.SINDAN_3.Border.TopStyle = GrapeCity.ActiveReports.BorderLineStyle.Solid;
            this.SINDAN_3.DataField = "SINDAN_3";
            this.SINDAN_3.Height = 0.35F;
            this.SINDAN_3.Left = 3.827953F;
            this.SINDAN_3.Name = "SINDAN_3";
            this.SINDAN_3.ShrinkToFit = true;
            this.SINDAN_3.Style = "background-color: #C0FFC0; font-family: ＭＳ 明朝; font-size: 9.5pt; text-align: le" +
    "ft; vertical-align: middle; ddo-shrink-to-fit: true";
            this.SINDAN_3.Text = null;
            this.SINDAN_3.Top = 0.7F;
            this.SINDAN_3.Width = 3.543307F;
            // 
            // HYOKA_3
            // 
            this.HYOKA_3.Border.BottomStyle = GrapeCity.ActiveReports.BorderLineStyle.Solid;
            this.HYOKA_3.Border.LeftStyle = GrapeCity.ActiveReports.BorderLineStyle.Solid;
            this.HYOKA_3.Border.RightStyle = GrapeCity.ActiveReports.BorderLineStyle.Solid;
            this.HYOKA_3.Border.TopStyle = GrapeCity.ActiveReports.BorderLineStyle.Solid;
            this.HYOKA_3.DataField = "HYOKA_3";
            this.HYOKA_3.Height = 0.35F;
            this.HYOKA_3.Left = 3.040551F;
            this.HYOKA_3.Name = "HYOKA_3";
            this.HYOKA_3.Style = "background-color: #FFFFC0; font-family: ＭＳ 明朝; font-size: 9.75pt; text-align: c" +
    "enter; vertical-align: middle";
            this.HYOKA_3.Text = null;
            this.HYOKA_3.Top = 0.7F;
            this.HYOKA_3.Width = 0.3937008F;
            // 
            // KANTEN_NAME_3
            // 
            this.KANTEN_NAME_3.Border.BottomStyle = GrapeCity.ActiveReports.BorderLineStyle.Solid;
            this.KANTEN_NAME_3.Border.LeftStyle = GrapeCity.ActiveReports.BorderLineStyle.Solid;
            this.KANTEN_NAME_3.Border.RightStyle = GrapeCity.ActiveReports.BorderLineStyle.Solid;
            this.KANTEN_NAME_3.Border.TopStyle = GrapeCity.ActiveReports.BorderLineStyle.Solid;
            this.KANTEN_NAME_3.DataField = "KANTEN_NAME_3";
            this.KANTEN_NAME_3.Height = 0.35F;
            this.KANTEN_NAME_3.Left = 2.45F;
            this.KANTEN_NAME_3.Name = "KANTEN_NAME_3";
            this.KANTEN_NAME_3.Style = "background-color: #C0FFFF; font-family: ＭＳ 明朝; font-size: 9.5pt; text-align: cen" +
    "ter; vertical-align: middle";
            this.KANTEN_NAME_3.Text = null;
            this.KANTEN_NAME_3.Top = 0.7F;
            this.KANTEN_NAME_3.Width = 0.5905512F;
            // 
            // SINDAN_4
            // 
            this.SINDAN_4.Border.BottomStyle = GrapeCity.ActiveReports.BorderLineStyle.Solid;
            this.SINDAN_4.Border.LeftStyle = GrapeCity.ActiveReports.BorderLineStyle.Solid;
            this.SINDAN_4.Border.RightStyle = GrapeCity.ActiveReports.BorderLineStyle.Solid;
            this.SINDAN_4.Border.TopStyle = GrapeCity.ActiveReports.BorderLineStyle.Solid;
            this.SINDAN_4.DataField = "SINDAN_4";
            this.SINDAN_4.Height = 0.35F;
            this.SINDAN_4.Left = 3.827953F;
            this.SINDAN_4.Name = "SINDAN_4";
            this.SINDAN_4.ShrinkToFit = true;
            this.SINDAN_4.Style = "background-color: #C0FFC0; font-family: ＭＳ 明朝; font-size: 9.5pt; text-align: le" +
    "ft; vertical-align: middle; ddo-shrink-to-fit: true";
            this.SINDAN_4.Text = null;
            this.SINDAN_4.Top = 1.05F;
            this.SINDAN_4.Width = 3.543307F;
            // 
            // HYOKA_4
            // 
            this.HYOKA_4.Border.BottomStyle = GrapeCity.ActiveReports.BorderLineStyle.Solid;
            this.HYOKA_4.Border.LeftStyle = GrapeCity.ActiveReports.BorderLineStyle.Solid;
            this.HYOKA_4.Border.RightStyle = GrapeCity.ActiveReports.BorderLineStyle.Solid;
            this.HYOKA_4.Border.TopStyle = GrapeCity.ActiveReports.BorderLineStyle.Solid;
            this.HYOKA_4.DataField = "HYOKA_4";
            this.HYOKA_4.Height = 0.35F;
            this.HYOKA_4.Left = 3.040551F;
            this.HYOKA_4.Name = "HYOKA_4";
            this.HYOKA_4.Style = "background-color: #FFFFC0; font-family: ＭＳ 明朝; font-size: 9.75pt; text-align: c" +
    "enter; vertical-align: middle";
            this.HYOKA_4.Text = null;
            this.HYOKA_4.Top = 1.05F;
            this.HYOKA_4.Width = 0.3937008F;
            // 
            // KANTEN_NAME_4
            // 
            this.KANTEN_NAME_4.Border.BottomStyle = GrapeCity.ActiveReports.BorderLineStyle.Solid;
            this.KANTEN_NAME_4.Border.LeftStyle = GrapeCity.ActiveReports.BorderLineStyle.Solid;
            this.KANTEN_NAME_4.Border.RightStyle = GrapeCity.ActiveReports.BorderLineStyle.Solid;
            this.KANTEN_NAME_4.Border.TopStyle = GrapeCity.ActiveReports.BorderLineStyle.Solid;
            this.KANTEN_NAME_4.DataField = "KANTEN_NAME_4";
            this.KANTEN_NAME_4.Height = 0.35F;
            this.KANTEN_NAME_4.Left = 2.45F;
            this.KANTEN_NAME_4.Name = "KANTEN_NAME_4";
            this.KANTEN_NAME_4.Style = "background-color: #C0FFFF; font-family: ＭＳ 明朝; font-size: 9.5pt; text-align: cen" +
    "ter; vertical-align: middle";
            this.KANTEN_NAME_4.Text = null;
            this.KANTEN_NAME_4.Top = 1.05F;
            this.KANTEN_NAME_4.Width = 0.5905512F;
            // 
            // SINDAN_5
            // 
            this.SINDAN_5.Border.BottomStyle = GrapeCity.ActiveReports.BorderLineStyle.Solid;
            this.SINDAN_5.Border.LeftStyle = GrapeCity.ActiveReports.BorderLineStyle.Solid;
            this.SINDAN_5.Border.RightStyle = GrapeCity.ActiveReports.BorderLineStyle.Solid;
            this.SINDAN_5.Border.TopStyle = GrapeCity.ActiveReports.BorderLineStyle.Solid;
            this.SINDAN_5.DataField = "SINDAN_5";
            this.SINDAN_5.Height = 0.35F;
            this.SINDAN_5.Left = 3.827953F;
            this.SINDAN_5.Name = "SINDAN_5";
            this.SINDAN_5.ShrinkToFit = true;
            this.SINDAN_5.Style = "background-color: #C0FFC0; font-family: ＭＳ 明朝; font-size: 9.5pt; text-align: le" +
    "ft; vertical-align: middle; ddo-shrink-to-fit: true";
            this.SINDAN_5.Text = null;
            this.SINDAN_5.Top = 1.4F;
            this.SINDAN_5.Width = 3.543307F;
            // 
            // HYOKA_5
            // 
            this.HYOKA_5.Border.BottomStyle = GrapeCity.ActiveReports.BorderLineStyle.Solid;
            this.HYOKA_5.Border.LeftStyle = GrapeCity.ActiveReports.BorderLineStyle.Solid;
            this.HYOKA_5.Border.RightStyle = GrapeCity.ActiveReports.BorderLineStyle.Solid;
            this.HYOKA_5.Border.TopStyle = GrapeCity.ActiveReports.BorderLineStyle.Solid;
            this.HYOKA_5.DataField = "HYOKA_5";
            this.HYOKA_5.Height = 0.35F;
            this.HYOKA_5.Left = 3.040551F;
            this.HYOKA_5.Name = "HYOKA_5";
            this.HYOKA_5.Style = "background-color: #FFFFC0; font-family: ＭＳ 明朝; font-size: 9.75pt; text-align: c" +
    "enter; vertical-align: middle";
            this.HYOKA_5.Text = null;
            this.HYOKA_5.Top = 1.4F;
            this.HYOKA_5.Width = 0.3937008F;
            // 
            // KANTEN_NAME_5
            // 
            this.KANTEN_NAME_5.Border.BottomStyle = GrapeCity.ActiveReports.BorderLineStyle.Solid;
            this.KANTEN_NAME_5.Border.LeftStyle = GrapeCity.ActiveReports.BorderLineStyle.Solid;
            this.KANTEN_NAME_5.Border.RightStyle = GrapeCity.ActiveReports.BorderLineStyle.Solid;
            this.KANTEN_NAME_5.Border.TopStyle = GrapeCity.ActiveReports.BorderLineStyle.Solid;
            this.KANTEN_NAME_5.DataField = "KANTEN_NAME_5";
            this.KANTEN_NAME_5.Height = 0.35F;
            this.KANTEN_NAME_5.Left = 2.45F;
            this.KANTEN_NAME_5.Name = "KANTEN_NAME_5";
            this.KANTEN_NAME_5.Style = "background-color: #C0FFFF; font-family: ＭＳ 明朝; font-size: 9.5pt; text-align: cen" +
    "ter; vertical-align: middle";
            this.KANTEN_NAME_5.Text = null;
            this.KANTEN_NAME_5.Top = 1.4F;
            this.KANTEN_NAME_5.Width = 0.5905512F;
            // 
            // SINDAN_6
            // 
            this.SINDAN_6.Border.BottomStyle = GrapeCity.ActiveReports.BorderLineStyle.Solid;
            this.SINDAN_6.Border.LeftStyle = GrapeCity.ActiveReports.BorderLineStyle.Solid;
            this.SINDAN_6.Border.RightStyle = GrapeCity.ActiveReports.BorderLineStyle.Solid;
            this.SINDAN_6.Border.TopStyle = GrapeCity.ActiveReports.BorderLineStyle.Solid;
            this.SINDAN_6.DataField = "SINDAN_6";
            this.SINDAN_6.Height = 0.35F;
            this.SINDAN_6.Left = 3.827953F;
            this.SINDAN_6.Name = "SINDAN_6";
            this.SINDAN_6.ShrinkToFit = true;
            this.SINDAN_6.Style = "background-color: #C0FFC0; font-family: ＭＳ 明朝; font-size: 9.5pt; text-align: le" +
    "ft; vertical-align: middle; ddo-shrink-to-fit: true";
            this.SINDAN_6.Text = null;
            this.SINDAN_6.Top = 1.75F;
            this.SINDAN_6.Width = 3.543307F;
            // 
            // HYOKA_6
            // 
            this.HYOKA_6.Border.BottomStyle = GrapeCity.ActiveReports.BorderLineStyle.Solid;
            this.HYOKA_6.Border.LeftStyle = GrapeCity.ActiveReports.BorderLineStyle.Solid;
            this.HYOKA_6.Border.RightStyle = GrapeCity.ActiveReports.BorderLineStyle.Solid;
            this.HYOKA_6.Border.TopStyle = GrapeCity.ActiveReports.BorderLineStyle.Solid;
            this.HYOKA_6.DataField = "HYOKA_6";
            this.HYOKA_6.Height = 0.35F;
            this.HYOKA_6.Left = 3.040551F;
            this.HYOKA_6.Name = "HYOKA_6";
            this.HYOKA_6.Style = "background-color: #FFFFC0; font-family: ＭＳ 明朝; font-size: 9.75pt; text-align: c" +
    "enter; vertical-align: middle";
            this.HYOKA_6.Text = null;
            this.HYOKA_6.Top = 1.75F;
            this.HYOKA_6.Width = 0.3937008F;
            // 
            // KANTEN_NAME_6
            // 
            this.KANTEN_NAME_6.Border.BottomStyle = GrapeCity.ActiveReports.BorderLineStyle.Solid;
            this.KANTEN_NAME_6.Border.LeftStyle = GrapeCity.ActiveReports.BorderLineStyle.Solid;
            this.KANTEN_NAME_6.Border.RightStyle = GrapeCity.ActiveReports.BorderLineStyle.Solid;
            this.KANTEN_NAME_6.Border.TopStyle = GrapeCity.ActiveReports.BorderLineStyle.Solid;
            this.KANTEN_NAME_6.DataField = "KANTEN_NAME_6";
            this.KANTEN_NAME_6.Height = 0.35F;
            this.KANTEN_NAME_6.Left = 2.45F;
            this.KANTEN_NAME_6.Name = "KANTEN_NAME_6";
            this.KANTEN_NAME_6.Style = "background-color: #C0FFFF; font-family: ＭＳ 明朝; font-size: 9.5pt; text-align: cen" +
    "ter; vertical-align: middle";
            this.KANTEN_NAME_6.Text = null;
            this.KANTEN_NAME_6.Top = 1.75F;
            this.KANTEN_NAME_6.Width = 0.5905512F;
            // 
            // SINDAN_7
            // 
            this.SINDAN_7.Border.BottomStyle = GrapeCity.ActiveReports.BorderLineStyle.Solid;
            this.SINDAN_7.Border.LeftStyle = GrapeCity.ActiveReports.BorderLineStyle.Solid;
            this.SINDAN_7.Border.RightStyle = GrapeCity.ActiveReports.BorderLineStyle.Solid;
            this.SINDAN_7.Border.TopStyle = GrapeCity.ActiveReports.BorderLineStyle.Solid;
            this.SINDAN_7.DataField = "SINDAN_7";
            this.SINDAN_7.Height = 0.35F;
            this.SINDAN_7.Left = 3.827953F;
            this.SINDAN_7.Name = "SINDAN_7";
            this.SINDAN_7.ShrinkToFit = true;
            this.SINDAN_7.Style = "background-color: #C0FFC0; font-family: ＭＳ 明朝; font-size: 9.5pt; text-align: le" +
    "ft; vertical-align: middle; ddo-shrink-to-fit: true";
            this.SINDAN_7.Text = null;
            this.SINDAN_7.Top = 2.1F;
            this.SINDAN_7.Width = 3.543307F;
            // 
            // HYOKA_7
            // 
            this.HYOKA_7.Border.BottomStyle = GrapeCity.ActiveReports.BorderLineStyle.Solid;
            this.HYOKA_7.Border.LeftStyle = GrapeCity.ActiveReports.BorderLineStyle.Solid;
            this.HYOKA_7.Border.RightStyle = GrapeCity.ActiveReports.BorderLineStyle.Solid;
            this.HYOKA_7.Border.TopStyle = GrapeCity.ActiveReports.BorderLineStyle.Solid;
            this.HYOKA_7.DataField = "HYOKA_7";
            this.HYOKA_7.Height = 0.35F;
            this.HYOKA_7.Left = 3.040551F;
            this.HYOKA_7.Name = "HYOKA_7";
            this.HYOKA_7.Style = "background-color: #FFFFC0; font-family: ＭＳ 明朝; font-size: 9.75pt; text-align: c" +
    "enter; vertical-align: middle";
            this.HYOKA_7.Text = null;
            this.HYOKA_7.Top = 2.1F;
            this.HYOKA_7.Width = 0.3937008F;
            // 
            // KANTEN_NAME_7
            // 
            this.KANTEN_NAME_7.Border.BottomStyle = GrapeCity.ActiveReports.BorderLineStyle.Solid;
            this.KANTEN_NAME_7.Border.LeftStyle = GrapeCity.ActiveReports.BorderLineStyle.Solid;
            this.KANTEN_NAME_7.Border.RightStyle = GrapeCity.ActiveReports.BorderLineStyle.Solid;
            this.KANTEN_NAME_7.Border.TopStyle = GrapeCity.ActiveReports.BorderLineStyle.Solid;
            this.KANTEN_NAME_7.DataField = "KANTEN_NAME_7";
            this.KANTEN_NAME_7.Height = 0.35F;
            this.KANTEN_NAME_7.Left = 2.45F;
            this.KANTEN_NAME_7.Name = "KANTEN_NAME_7";
            this.KANTEN_NAME_7.Style = "background-color: #C0FFFF; font-family: ＭＳ 明朝; font-size: 9.5pt; text-align: cen" +
    "ter; vertical-align: middle";
            this.KANTEN_NAME_7.Text = null;
            this.KANTEN_NAME_7.Top = 2.1F;
            this.KANTEN_NAME_7.Width = 0.5905512F;
            // 
            // TOTATU_1
            // 
            this.TOTATU_1.Border.BottomStyle = GrapeCity.ActiveReports.BorderLineStyle.Solid;
            this.TOTATU_1.Border.LeftStyle = GrapeCity.ActiveReports.BorderLineStyle.Solid;
            this.TOTATU_1.Border.RightStyle = GrapeCity.ActiveReports.BorderLineStyle.Solid;
            this.TOTATU_1.Border.TopStyle = GrapeCity.ActiveReports.BorderLineStyle.Solid;
            this.TOTATU_1.DataField = "TOTATU_1";
            this.TOTATU_1.Height = 0.35F;
            this.TOTATU_1.Left = 3.434252F;
            this.TOTATU_1.Name = "TOTATU_1";
            this.TOTATU_1.Style = "background-color: #FFFFC0; font-family: ＭＳ 明朝; font-size: 9.75pt; text-align: c" +
    "enter; vertical-align: middle";
            this.TOTATU_1.Text = null;
            this.TOTATU_1.Top = 2.384186E-07F;
            this.TOTATU_1.Width = 0.3937007F;
            // 
            // TOTATU_2
            // 
            this.TOTATU_2.Border.BottomStyle = GrapeCity.ActiveReports.BorderLineStyle.Solid;
            this.TOTATU_2.Border.LeftStyle = GrapeCity.ActiveReports.BorderLineStyle.Solid;
            this.TOTATU_2.Border.RightStyle = GrapeCity.ActiveReports.BorderLineStyle.Solid;
            this.TOTATU_2.Border.TopStyle = GrapeCity.ActiveReports.BorderLineStyle.Solid;
            this.TOTATU_2.DataField = "TOTATU_2";
            this.TOTATU_2.Height = 0.35F;
            this.TOTATU_2.Left = 3.434252F;
            this.TOTATU_2.Name = "TOTATU_2";
            this.TOTATU_2.Style = "background-color: #FFFFC0; font-family: ＭＳ 明朝; font-size: 9.75pt; text-align: c" +
    "enter; vertical-align: middle";
            this.TOTATU_2.Text = null;
            this.TOTATU_2.Top = 0.3500001F;
            this.TOTATU_2.Width = 0.3937007F;
            // 
            // TOTATU_3
            // 
            this.TOTATU_3.Border.BottomStyle = GrapeCity.ActiveReports.BorderLineStyle.Solid;
            this.TOTATU_3.Border.LeftStyle = GrapeCity.ActiveReports.BorderLineStyle.Solid;
            this.TOTATU_3.Border.RightStyle = GrapeCity.ActiveReports.BorderLineStyle.Solid;
            this.TOTATU_3.Border.TopStyle = GrapeCity.ActiveReports.BorderLineStyle.Solid;
            this.TOTATU_3.DataField = "TOTATU_3";
            this.TOTATU_3.Height = 0.35F;
            this.TOTATU_3.Left = 3.434252F;
            this.TOTATU_3.Name = "TOTATU_3";
            this.TOTATU_3.Style = "background-color: #FFFFC0; font-family: ＭＳ 明朝; font-size: 9.75pt; text-align: c" +
    "enter; vertical-align: middle";
            this.TOTATU_3.Text = null;
            this.TOTATU_3.Top = 0.7000002F;
            this.TOTATU_3.Width = 0.3937007F;
            // 
            // TOTATU_4
            // 
            this.TOTATU_4.Border.BottomStyle = GrapeCity.ActiveReports.BorderLineStyle.Solid;
            this.TOTATU_4.Border.LeftStyle = GrapeCity.ActiveReports.BorderLineStyle.Solid;
            this.TOTATU_4.Border.RightStyle = GrapeCity.ActiveReports.BorderLineStyle.Solid;
            this.TOTATU_4.Border.TopStyle = GrapeCity.ActiveReports.BorderLineStyle.Solid;
            this.TOTATU_4.DataField = "TOTATU_4";
            this.TOTATU_4.Height = 0.35F;
            this.TOTATU_4.Left = 3.434252F;
            this.TOTATU_4.Name = "TOTATU_4";
            this.TOTATU_4.Style = "background-color: #FFFFC0; font-family: ＭＳ 明朝; font-size: 9.75pt; text-align: c" +
    "enter; vertical-align: middle";
            this.TOTATU_4.Text = null;
            this.TOTATU_4.Top = 1.05F;
            this.TOTATU_4.Width = 0.3937007F;
            // 
            // TOTATU_5
            // 
            this.TOTATU_5.Border.BottomStyle = GrapeCity.ActiveReports.BorderLineStyle.Solid;
            this.TOTATU_5.Border.LeftStyle = GrapeCity.ActiveReports.BorderLineStyle.Solid;
            this.TOTATU_5.Border.RightStyle = GrapeCity.ActiveReports.BorderLineStyle.Solid;
            this.TOTATU_5.Border.TopStyle = GrapeCity.ActiveReports.BorderLineStyle.Solid;
            this.TOTATU_5.DataField = "TOTATU_5";
            this.TOTATU_5.Height = 0.35F;
            this.TOTATU_5.Left = 3.434252F;
            this.TOTATU_5.Name = "TOTATU_5";
            this.TOTATU_5.Style = "background-color: #FFFFC0; font-family: ＭＳ 明朝; font-size: 9.75pt; text-align: c" +
    "enter; vertical-align: middle";
            this.TOTATU_5.Text = null;
            this.TOTATU_5.Top = 1.4F;
            this.TOTATU_5.Width = 0.3937007F;
            // 
            // TOTATU_6
            // 
            this.TOTATU_6.Border.BottomStyle = GrapeCity.ActiveReports.BorderLineStyle.Solid;
            this.TOTATU_6.Border.LeftStyle = GrapeCity.ActiveReports.BorderLineStyle.Solid;
            this.TOTATU_6.Border.RightStyle = GrapeCity.ActiveReports.BorderLineStyle.Solid;
            this.TOTATU_6.Border.TopStyle = GrapeCity.ActiveReports.BorderLineStyle.Solid;
            this.TOTATU_6.DataField = "TOTATU_6";
            this.TOTATU_6.Height = 0.35F;
            this.TOTATU_6.Left = 3.434252F;
            this.TOTATU_6.Name = "TOTATU_6";
            this.TOTATU_6.Style = "background-color: #FFFFC0; font-family: ＭＳ 明朝; font-size: 9.75pt; text-align: c" +
    "enter; vertical-align: middle";
            this.TOTATU_6.Text = null;
            this.TOTATU_6.Top = 1.75F;
            this.TOTATU_6.Width = 0.3937007F;
            // 
            // TOTATU_7
            // 
            this.TOTATU_7.Border.BottomStyle = GrapeCity.ActiveReports.BorderLineStyle.Solid;
            this.TOTATU_7.Border.LeftStyle = GrapeCity.ActiveReports.BorderLineStyle.Solid;
            this.TOTATU_7.Border.RightStyle = GrapeCity.ActiveReports.BorderLineStyle.Solid;
            this.TOTATU_7.Border.TopStyle = GrapeCity.ActiveReports.BorderLineStyle.Solid;
            this.TOTATU_7.DataField = "TOTATU_7";
            this.TOTATU_7.Height = 0.35F;
            this.TOTATU_7.Left = 3.434252F;
            this.TOTATU_7.Name = "TOTATU_7";
            this.TOTATU_7.Style = "background-color: #FFFFC0; font-family: ＭＳ 明朝; font-size: 9.75pt; text-align: c" +
    "enter; vertical-align: middle";
            this.TOTATU_7.Text = null;
            this.TOTATU_7.Top = 2.1F;
            this.TOTATU_7.Width = 0.3937007F;
            // 
            // pageFooter
            // 
            this.pageFooter.Height = 0F;
            this.pageFooter.Name = "pageFooter";
            // 
            // groupHeader1
            // 
            this.groupHeader1.CanGrow = false;
            this.groupHeader1.Controls.AddRange(new GrapeCity.ActiveReports.SectionReportModel.ARControl[] {
            this.textBox2,
            this.HEAD_HYOKA,
            this.HEAD_SINDAN,
            this.textBox25,
            this.textBox26,
            this.JidoName,
            this.HyokaKijun,
            this.HEAD_TOTATU});
            this.groupHeader1.DataField = "JIDO_CD";
            this.groupHeader1.Height = 1.002083F;
            this.groupHeader1.Name = "groupHeader1";
            this.groupHeader1.NewPage = GrapeCity.ActiveReports.SectionReportModel.NewPage.Before;
            this.groupHeader1.RepeatStyle = GrapeCity.ActiveReports.SectionReportModel.RepeatStyle.OnPageIncludeNoDetail;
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
            this.textBox2.Style = "background-color: #C0FFFF; font-family: ＭＳ 明朝; font-size: 9.75pt; text-align: c" +
    "enter; vertical-align: middle";
            this.textBox2.Text = "観点";
            this.textBox2.Top = 0.8020833F;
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
            this.HEAD_HYOKA.Style = "background-color: #C0FFFF; font-family: ＭＳ 明朝; font-size: 9.75pt; text-align: c" +
    "enter; vertical-align: middle";
            this.HEAD_HYOKA.Text = "判定";
            this.HEAD_HYOKA.Top = 0.8019686F;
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
            this.HEAD_SINDAN.Style = "background-color: #C0FFFF; font-family: ＭＳ 明朝; font-size: 9.75pt; text-align: c" +
    "enter; vertical-align: middle";
            this.HEAD_SINDAN.Text = "学習の様子";
            this.HEAD_SINDAN.Top = 0.8019686F;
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
            this.textBox25.Style = "background-color: #C0FFFF; font-family: ＭＳ 明朝; font-size: 9.75pt; text-align: c" +
    "enter; vertical-align: middle";
            this.textBox25.Text = "観点別到達度";
            this.textBox25.Top = 0.8020833F;
            this.textBox25.Width = 2.45F;
            // 
            // textBox26
            // 
            this.textBox26.Height = 0.3F;
            this.textBox26.Left = 0F;
            this.textBox26.Name = "textBox26";
            this.textBox26.Style = "font-family: ＭＳ 明朝; font-size: 14.25pt; font-weight: bold; text-align: center;" +
    " vertical-align: middle";
            this.textBox26.Text = "面談用診断シート（観点別）";
            this.textBox26.Top = 0F;
            this.textBox26.Width = 7.45F;
            // 
            // JidoName
            // 
            this.JidoName.DataField = "JIDO_NAME";
            this.JidoName.Height = 0.2F;
            this.JidoName.Left = 3.75F;
            this.JidoName.Name = "JidoName";
            this.JidoName.Style = "font-family: ＭＳ 明朝; font-size: 9.75pt; font-weight: bold; text-align: right; v" +
    "ertical-align: middle";
            this.JidoName.Text = "１学期　５年１組　山田　花子 さん";
            this.JidoName.Top = 0.35F;
            this.JidoName.Width = 3.6F;
            // 
            // HyokaKijun
            // 
            this.HyokaKijun.Height = 0.2F;
            this.HyokaKijun.Left = 3.75F;
            this.HyokaKijun.Name = "HyokaKijun";
            this.HyokaKijun.Style = "font-family: ＭＳ 明朝; font-size: 9.75pt; font-weight: normal; text-align: right;" +
    " vertical-align: middle";
            this.HyokaKijun.Text = "A=80以上 B=60以上 C=60未満";
            this.HyokaKijun.Top = 0.5708333F;
            this.HyokaKijun.Width = 3.6F;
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
            this.HEAD_TOTATU.Style = "background-color: #C0FFFF; font-family: ＭＳ 明朝; font-size: 8.25pt; text-align: c" +
    "enter; vertical-align: middle";
            this.HEAD_TOTATU.Text = "到達率";
            this.HEAD_TOTATU.Top = 0.8019686F;
            this.HEAD_TOTATU.Width = 0.3937006F;
            // 
            // groupFooter1
            // 
            this.groupFooter1.Height = 0F;
            this.groupFooter1.Name = "groupFooter1";
            // 
            // RptBunsekiSindanKanten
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
            this.PrintWidth = 7.457087F;
            this.Sections.Add(this.pageHeader);
            this.Sections.Add(this.groupHeader1);
            this.Sections.Add(this.detail);
            this.Sections.Add(this.groupFooter1);
            this.Sections.Add(this.pageFooter);
            this.StyleSheet.Add(new DDCssLib.StyleSheetRule("font-style: normal; text-decoration: none; font-weight: normal; font-size: 10pt; colo" +
            "r: Black; font-family: MS UI Gothic; ddo-char-set: 128", "Normal"));
            this.StyleSheet.Add(new DDCssLib.StyleSheetRule("font-size: 16pt; font-weight: bold", "Heading1", "Normal"));
            this.StyleSheet.Add(new DDCssLib.StyleSheetRule("font-size: 14pt; font-weight: bold", "Heading2", "Normal"));
            this.StyleSheet.Add(new DDCssLib.StyleSheetRule("font-size: 13pt; font-weight: bold", "Heading3", "Normal"));
            ((System.ComponentModel.ISupportInitialize)(this.picture1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.KANTEN_NAME_1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.HYOKA_1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.SINDAN_1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.textBox28)).EndInit();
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
            ((System.ComponentModel.ISupportInitialize)(this.TOTATU_1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.TOTATU_2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.TOTATU_3)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.TOTATU_4)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.TOTATU_5)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.TOTATU_6)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.TOTATU_7)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.textBox2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.HEAD_HYOKA)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.HEAD_SINDAN)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.textBox25)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.textBox26)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.JidoName)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.HyokaKijun)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.HEAD_TOTATU)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this)).EndInit();

        }

        #endregion
    }
}
