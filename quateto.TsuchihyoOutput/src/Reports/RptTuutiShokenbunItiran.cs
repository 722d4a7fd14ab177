/*
 * Builds a sheet that lists each student's report-card comments in a grid: one column for each
 * comment item marked in use, and one row for each term selected by the current settings.
 * MakeHeaderDetailObject must run before the report is generated. It fills the header labels,
 * filters the fixed term table into the terms it uses, and adds header and detail TextBoxes copied
 * from the hidden template boxes. Each detail box is named and data-bound with the term code as
 * its last segment. detail_BeforePrint relies on that suffix to give every box in a term row the
 * same height, and then stretches the number and name columns to the full block height. SetTextABC
 * applies the colouring and masking rules to the controls of a section.
 */
using DGColor = System.Drawing.Color;
using System;
using System.Linq;
using System.Collections.Generic;
using quateto.Common.Logics;
using quateto.TsuchihyoOutput.Logics;
using zaltaZo.Base.Extensions;
using zaltaZo.Common.Utils;
using zaltaZo.Data;
using zaltaZo.Data.Entities;
using zaltaZo.Data.Enums;
using zaltaZo.TsuchihyoOutput.Logics;
using GrapeCity.ActiveReports;
using GrapeCity.ActiveReports.Document.Section;
using GrapeCity.ActiveReports.SectionReportModel;

namespace quateto.TsuchihyoOutput.Reports
{
    /// <summary>
    /// 通知表所見文一覧レポートクラス
    /// </summary>
    public partial class RptTuutiShokenbunItiran : SectionReport
    {
        /// <summary>
        /// 所見文一覧データ
        /// </summary>
        public List<ShokenbunItiranData> ShokenbunItiranItemData { get; set; }

        /// <summary>
        /// 縮小印刷するかどうか
        /// </summary>
        public bool IsReduce { get; set; }

        /// <summary>
        /// リポート上部に印字するタイトル
        /// </summary>
        public string TitleName { get; set; }

        /// <summary>
        /// FormCommonLogic
        /// </summary>
        private FormCommonLogic FormCommonLogic = new FormCommonLogic();

        /// <summary>
        /// 通知表所見文作成ロジック
        /// </summary>
        private TuutiShokenbunItiranLogic TuutiShokenbunItiranLogic = new TuutiShokenbunItiranLogic(BLCLSID.TuutiShokenbunItiranLogic);

        /// <summary>
        /// ロジック系共通維持クラス
        /// </summary>
        private ReportBaseLogic ReportBaseLogic = new ReportBaseLogic(BLCLSID.ReportBaseLogic);

        /// <summary>
        /// 計算に利用する平均点のデータ
        /// </summary>
        public System.Data.DataTable dtHeikinTokuten { get; set; }

        /// <summary>
        /// 画面で表示しているタブの情報
        /// </summary>
        public RightNaviInfo SettingDispReport { get; set; }

        /// <summary>
        /// 所見文セルの幅
        /// </summary>
        private float _defaultWidth = CmToInch(1.5f);

        /// <summary>
        /// 学期のリストデータ
        /// </summary>
        private GakkiData[] _gakkiList = new GakkiData[7]
                                         {new GakkiData {GAKKI_TYPE_CD = 3, GAKKI_CD = 1, GAKKI_NAME = "1学期"},
                                          new GakkiData {GAKKI_TYPE_CD = 3, GAKKI_CD = 2, GAKKI_NAME = "2学期"},
                                          new GakkiData {GAKKI_TYPE_CD = 3, GAKKI_CD = 3, GAKKI_NAME = "3学期"},
                                          new GakkiData {GAKKI_TYPE_CD = 3, GAKKI_CD = 9, GAKKI_NAME = "年間"},
                                          new GakkiData {GAKKI_TYPE_CD = 2, GAKKI_CD = 4, GAKKI_NAME = "前期"},
                                          new GakkiData {GAKKI_TYPE_CD = 2, GAKKI_CD = 5, GAKKI_NAME = "後期"},
                                          new GakkiData {GAKKI_TYPE_CD = 2, GAKKI_CD = 9, GAKKI_NAME = "年間"}};

        /// <summary>
        /// 利用する学期のリスト
        /// </summary>
        private List<GakkiData> _gakkiData;

        /// <summary>
        /// 学期数
        /// </summary>
        private int _gakkiCount;

        /// <summary>
        /// 明細の高さ
        /// </summary>
        private float _detailHeight;

        /// <summary>
        /// デフォルト(セル00)の幅
        /// </summary>
        private const float DEFAULT_CELL_WIDTH = 0.28f;

        /// <summary>
        /// デフォルト(セル00)の高さ
        /// </summary>
        private const float DEFAULT_CELL_HEAIGHT = 0.25f;

        /// <summary>
        /// 観点の幅
        /// </summary>
        private const float KANTEN_WIDTH = 0.35f;

        /// <summary>
        /// 明細の行の高さ
        /// </summary>
        private const float ROW_HEIGHT = 0.5f;

        /// <summary>
        /// 観点の数
        /// </summary>
        private const float KANTEN_COUNT = 6f;

        /// <summary>
        /// レポートの左上部のｘ座標
        /// </summary>
        private float _leftPos;

        /// <summary>
        /// ヘッダ部でのｘ座標
        /// </summary>
        private float _headerLeftPos;

        /// <summary>
        /// 横のマージンを見たす総数
        /// </summary>
        private const float KANTEN_DEF = 3f;

        /// <summary>
        /// コンストラクタ
        /// </summary>
        public RptTuutiShokenbunItiran()
        {
            // The designer controls must exist before the handler is attached, because the
            // BeforePrint handler reads detail.Controls.
            InitializeComponent();
            this.detail.BeforePrint += detail_BeforePrint;
        }

        /// <summary>
        /// 動的にオブジェクトを作成
        /// </summary>
        public void MakeHeaderDetailObject(CurrentSettingValues setting, AppCache hanamaruCache)
        {
            // Any exception is only logged as a warning. The report keeps whatever headers and
            // rows were added before the failure.
            try
            {
                // These header labels come from the login and left-pane state in the cache, not
                // from the comment data.
                R_HEAD_BOX_TEACHER_NAME.Text = hanamaruCache.LoginInfo.TEACHER_NAME;
                R_HEAD_BOX_JIDO_NAME.Text = hanamaruCache.LeftNaviInfo.CLASS_NAME;

                // The returned count becomes the divisor for the comment column width computed
                // below.
                int itemSyasuCount = this.TuutiShokenbunItiranLogic.GetShokenbunItemCount(ShokenbunItiranItemData, setting);
                // Only terms of the chosen term system are kept. GakkiCd 9 keeps every term of
                // that system, and any other code keeps just that term. The annual row (GAKKI_CD
                // 9) stays only when DispNenkan is YES. An unmatched code leaves the list
                // empty, so no detail rows are built and the detail height becomes 0.
                _gakkiData = _gakkiList.Where(q => q.GAKKI_TYPE_CD == setting.GakkiseiCd)
                                      .Where(q => setting.GakkiCd == (int)GAKKI_TYPE.NENKAN || q.GAKKI_CD == setting.GakkiCd)
                                      .Where(q => (setting.DispNenkan == BOOL_YES_NO.YES) || (q.GAKKI_CD != (int)GAKKI_TYPE.NENKAN)).ToList();

                _gakkiCount = _gakkiData.Count();

                //メインで利用する学期数分の明細行数を作成する
                _detailHeight = _gakkiData.Count();


                // The same one-entry list is passed to every CopyFromObject call that clones a
                // template box or its border.
                TextBox tb = null;
                string[] copyList = new String[] { "Name" };
                // Dynamic columns start at the designer Left of the hidden MAKER_POS box (1.456693
                // in). That equals P_HEAD_JIDO_NAME.Left plus its Width (0.2755905 + 1.181102), so
                // the comment columns begin right after the name column.
                _leftPos = MAKER_POS.Left;
                _headerLeftPos = _leftPos;

                // A term label column 1 cm wide is added only when every term is shown, so rows
                // can be told apart. It shifts every comment column right by its width.
                if (setting.GakkiCd == (int)GAKKI_TYPE.NENKAN)
                {
                    tb = new TextBox();
                    tb.CopyFromObject(HEAD_BASE_BOX, copyList);
                    tb.Border.CopyFromObject(HEAD_BASE_BOX.Border, copyList);
                    tb.Name = "HEAD_GAKKI";
                    tb.Text = "学期";
                    tb.Top = 0;
                    tb.Left = P_HEAD_JIDO_NAME.Left + P_HEAD_JIDO_NAME.Width;
                    tb.Width = CmToInch(1.0f);
                    tb.Height = P_HEAD_BANGO.Height;
                    tb.Visible = true;
                    this.pageHeader.Controls.Add(tb);
                    _leftPos += tb.Width;
                }

                // The comment column width is the remaining span divided by the item count. With
                // the designer values, no term column and 4 items, it is (11.69291 − (1.456693 −
                // 0.3937008) − 1.456693) / 4 ≈ 2.293 in.
                _defaultWidth = (((this.PageSettings.PaperHeight - (_leftPos - this.PageSettings.Margins.Bottom)) - _leftPos) / itemSyasuCount);

                //所見文見出し
                var items = ShokenbunItiranItemData.Where(q => q.IS_USE).ToList();
                // Only items with IS_USE set, and within them only custom items with IS_USE == 1,
                // get a column. The detail loop below applies the same filter, so header and
                // detail columns line up one for one.
                foreach (var item in items)
                {
                    var itemName = "";
                    // For items 504 and 505, the category name is put on its own first line, above
                    // the custom item name, in the header text.
                    if (item.SHOKENBUN_CD == "504")
                    {
                        itemName = "外国語活動" + System.Environment.NewLine;
                    }
                    if (item.SHOKENBUN_CD == "505")
                    {
                        itemName = "総合的な学習" + System.Environment.NewLine;
                    }
                    var customItems = item.SHOKENBUN_ITEM_DATA.Where(q => q.IS_USE == 1).ToList();
                    foreach (var sitem in customItems)
                    {
                        tb = new TextBox();
                        tb.CopyFromObject(HEAD_BASE_BOX, copyList);
                        tb.Border.CopyFromObject(HEAD_BASE_BOX.Border, copyList);
                        // The header name follows the same pattern as the detail names below,
                        // except that it has no term suffix.
                        tb.Name = "HEAD_P" + item.SHOKENBUN_CD + "_" + sitem.CUSTOM_TYPE_FULL_CD;
                        tb.Text = itemName + sitem.CUSTOM_TYPE_NAME;
                        tb.Top = 0;
                        tb.Left = _leftPos;
                        tb.Width = _defaultWidth;
                        tb.Height = P_HEAD_BANGO.Height;
                        tb.Visible = true;
                        tb.MultiLine = true;
                        tb.ShrinkToFit = true;
                        tb.WrapMode = WrapMode.WordWrap;
                        this.pageHeader.Controls.Add(tb);
                        _leftPos += tb.Width;
                    }
                }

                //学期ごとに行数を作成
                float _top = 0;
                // Each selected term adds one row stacked under the previous one. Every control in
                // that row gets a name ending in "_" plus the term code, which is the key
                // detail_BeforePrint groups on.
                foreach (var gak in _gakkiData.ToList())
                {
                    // Every row restarts at the same x as the header columns, so the cells sit
                    // under their headers.
                    float _left = MAKER_POS.Left;
                    string gakkiCd = gak.GAKKI_CD.ToString();
                    if (setting.GakkiCd == (int)GAKKI_TYPE.NENKAN)
                    {
                        tb = new TextBox();
                        tb.CopyFromObject(BASE_BOX, copyList);
                        tb.Border.CopyFromObject(BASE_BOX.Border, copyList);
                        // The name doubles as the DataField, so the data source needs a
                        // GAKKI_NAME_<code> column for each shown term.
                        tb.Name = "GAKKI_NAME_" + gakkiCd;
                        tb.DataField = tb.Name;
                        tb.Top = _top;
                        tb.Left = _left;
                        tb.Width = CmToInch(1.0f);
                        tb.Height = SYUSSEKI_BANGO.Height;
                        tb.Visible = true;
                        tb.Border.TopStyle = BorderLineStyle.Solid;
                        this.detail.Controls.Add(tb);
                        _left += tb.Width;
                    }


                    //所見文明細
                    foreach (var item in items)
                    {
                        var customs = item.SHOKENBUN_ITEM_DATA.Where(q => q.IS_USE == 1).ToList();
                        foreach (var sitem in customs)
                        {
                            // For example, item 504 in term 2 gives
                            // "P504_<CUSTOM_TYPE_FULL_CD>_2". That name is also the DataField, so
                            // the bound data must use the same column names.
                            var name = "P" + item.SHOKENBUN_CD + "_" + sitem.CUSTOM_TYPE_FULL_CD + "_" + gakkiCd;
                            tb = new TextBox();
                            tb.CopyFromObject(BASE_BOX, copyList);
                            tb.Border.CopyFromObject(BASE_BOX.Border, copyList);
                            tb.Name = name;
                            tb.DataField = name;
                            tb.Top = _top;
                            tb.Left = _left;
                            tb.Width = _defaultWidth;
                            tb.Height = SYUSSEKI_BANGO.Height;
                            tb.BackColor = DGColor.White;
                            tb.Visible = true;
                            tb.Alignment = TextAlignment.Left;
                            tb.VerticalAlignment = VerticalTextAlignment.Top;
                            tb.WrapMode = WrapMode.NoWrap;
                            tb.MultiLine = true;
                            // CanGrow lets a long comment make this box taller. detail_BeforePrint
                            // then matches the heights of the other boxes in the row.
                            tb.CanGrow = true;
                            tb.Border.TopStyle = BorderLineStyle.Solid;
                            this.detail.Controls.Add(tb);
                            _left += tb.Width;
                        }
                    }

                    // Rows are spaced by the designer height of SYUSSEKI_BANGO (0.472441 in).
                    // Three terms therefore give a detail height of 1.417323 in.
                    _top += SYUSSEKI_BANGO.Height;

                }

                // With no matching terms, no rows are created and the detail height becomes 0.
                this.detail.Height = _top;

                // PrintWidth is widened by 0.1 cm and never left below 19.25 cm (about 7.579 in).
                this.PrintWidth += CmToInch(0.1f);
                if (this.PrintWidth < CmToInch(19.25f))
                {
                    this.PrintWidth = CmToInch(19.25f);
                }
            }
            catch (Exception ex)
            {
                LoggerWrap.Warning(ex.Message, ex.StackTrace);
            }
        }
 

        /// <summary>
        /// コントロールを色付けしたりする
        /// </summary>
        protected void SetTextABC(ControlCollection cts, string fieldName, DGColor? cl)
        {
            // Items that are not TextBoxes are skipped. Every TextBox in the collection is
            // processed, whatever its name.
            foreach (var o in cts)
            {
                var cn = o as TextBox;
                if (cn == null)
                    continue;

                // A box that is already LightCyan keeps its background. A null colour leaves every
                // background unchanged at this step.
                if (cl != null && cn.BackColor != DGColor.LightCyan)
                {
                    cn.BackColor = cl.Value;
                }

                // When the hidden JIDO_CD holds one of these three codes, the number cell is
                // blanked. The box is also shaded with the same colour (#C0FFFF) the header
                // templates use.
                if ((JIDO_CD.Text == "9999")
                 || (JIDO_CD.Text == "9998")
                 || (JIDO_CD.Text == "9997"))
                {
                    ((TextBox)this.detail.Controls["SYUSSEKI_BANGO"]).Text = "";
                    cn.BackColor = DGColor.FromArgb(192, 255, 255);
                    // Red ,Green  , BLUE
                    if (JIDO_CD.Text == "9999")
                    {
                        // For code 9999, a ThickSolid top border becomes Double. Any other top
                        // border becomes Solid.
                        cn.Border.TopStyle = cn.Border.TopStyle == BorderLineStyle.ThickSolid ? BorderLineStyle.Double : BorderLineStyle.Solid;
                    }
                    else
                    {
                        // For the other two codes, a Double or ThickSolid top border becomes
                        // ThickSolid. Anything else becomes Solid.
                        cn.Border.TopStyle = (cn.Border.TopStyle == BorderLineStyle.Double || cn.Border.TopStyle == BorderLineStyle.ThickSolid) ? BorderLineStyle.ThickSolid : BorderLineStyle.Solid;
                    }

                }
                // The try is inside the loop, so a failure on one box is logged and the remaining
                // boxes are still processed.
                try
                {
                    // Only boxes whose names contain one of these prefixes get a value-based text
                    // colour. If they are empty, they show "--" in black instead.
                    if (cn.Name.Contains("HYOKA_") || cn.Name.Contains("HYOTEI_") || cn.Name.Contains("KODO_"))
                    {
                        if (cn != null && !cn.Value.IsNullValue())
                            cn.ForeColor = this.ReportBaseLogic.GetColorOfABC(cn.Value.ToString());
                        if (cn.Text == "")
                        {
                            cn.Text = "--";
                            cn.ForeColor = DGColor.Black;
                        }
                    }
                    //印刷時も「!」をグレーでマスクする
                    if (cn.Text == "!")
                    {
                        cn.BackColor = DGColor.Gray;
                        cn.Text = "";
                    }
                }
                catch (Exception ex)
                {
                    LoggerWrap.Warning(ex.Message, ex.StackTrace);
                }
            }

        }

        private void detail_Format(object sender, EventArgs e)
        {
        }

        private void reportFooter_Format(object sender, EventArgs e)
        {
            // A null colour means no background is forced here. The fieldName argument is not read
            // by SetTextABC.
            SetTextABC(this.reportFooter.Controls, "HEIKN_HAITEN_00_", null);
        }

        private void reportHeader_Format(object sender, EventArgs e)
        {
        }

        private void pageHeader_Format(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// This runs at report start. If MakeHeaderDetailObject ran earlier, the width set there is
        /// replaced whenever either condition below holds.
        /// </summary>
        private void RptOutputKanten_ReportStart(object sender, EventArgs e)
        {
            //用紙の方向
            if (this.PageSettings.Orientation == PageOrientation.Landscape)
            {
                //横向きで出力するときはマージンを差し引いたものを印字
                this.PrintWidth = (this.PageSettings.PaperHeight - (this.PageSettings.Margins.Left + this.PageSettings.Margins.Right) - this.PageSettings.Gutter);
            }
            // In portrait with IsReduce set, neither branch runs, so PrintWidth keeps its earlier
            // value. With the designer margins, the width here is 11.69291 − 0.6889764 − Gutter.
            if (PageSettings.Orientation == PageOrientation.Portrait && !IsReduce)
            {
                this.PrintWidth = (this.PageSettings.PaperHeight - (this.PageSettings.Margins.Left + this.PageSettings.Margins.Right) - this.PageSettings.Gutter);
            }
        }
        /// <summary>
        /// 明細行の制御：学期ごとに明細の高さを合わせる
        /// </summary>
        private void detail_BeforePrint(object sender, EventArgs e)
        {
            // This holds the sum of the tallest box in each term row. It becomes the height of the
            // number and name cells that span all the rows.
            float _maxDetailHeight = 0;
            // The section must be allowed to grow, or rows made taller below would be clipped.
            this.detail.CanGrow = true;
            try
            {
                // For each term, the tallest box with that suffix is found, and then every box
                // with that suffix is set to that height. For example, rows of 0.47 and 0.9 in
                // give a total of 1.37 in.
                foreach (var gak in _gakkiData.ToList())
                {
                    float _maxHeight = 0;
                    foreach (var contrl in this.detail.Controls)
                    {
                        // The cast assumes every detail control is a TextBox. Anything else
                        // throws, and the catch below logs it and leaves the remaining heights
                        // unchanged.
                        TextBox tb = (TextBox)contrl;
                        if (tb.Name.EndsWith("_" + gak.GAKKI_CD.ToString()))
                        {
                            if (_maxHeight < tb.Height)
                            {
                                _maxHeight = tb.Height;
                            }
                        }
                    }
                    _maxDetailHeight += _maxHeight;
                    foreach (var contrl in this.detail.Controls)
                    {
                        TextBox tb = (TextBox)contrl;
                        if (tb.Name.EndsWith("_" + gak.GAKKI_CD.ToString()))
                        {
                            tb.Height = _maxHeight;
                        }
                    }
                }

                foreach (var contrl in this.detail.Controls)
                {
                    TextBox tb = (TextBox)contrl;
                    // These two designer boxes carry no term suffix, so they are sized separately
                    // to span the whole stacked block.
                    if (tb.Name.StartsWith("SYUSSEKI_BANGO") || tb.Name.StartsWith("JIDO_NAME"))
                    {
                        tb.Height = _maxDetailHeight;
                    }
                }
            }
            catch (Exception ex)
            {
                LoggerWrap.Warning(ex.Message, ex.StackTrace);
            }
        }


        protected override void Dispose(bool disposing)
        {
            base.Dispose(disposing);
        }

        #region ActiveReport Designer generated code


        private GrapeCity.ActiveReports.SectionReportModel.PageHeader pageHeader;
        private GrapeCity.ActiveReports.SectionReportModel.Detail detail;
        private GrapeCity.ActiveReports.SectionReportModel.PageFooter pageFooter;
        private GrapeCity.ActiveReports.SectionReportModel.ReportHeader reportHeader;
        private GrapeCity.ActiveReports.SectionReportModel.ReportFooter reportFooter;
        private GrapeCity.ActiveReports.SectionReportModel.TextBox P_HEAD_BANGO;
        private GrapeCity.ActiveReports.SectionReportModel.TextBox P_HEAD_JIDO_NAME;
        /// <summary>
        /// HEAD_BASE_BOX and BASE_BOX are hidden templates. Their style and border are copied onto
        /// each dynamic header and detail box.
        /// </summary>
        private GrapeCity.ActiveReports.SectionReportModel.TextBox HEAD_BASE_BOX;
        private GrapeCity.ActiveReports.SectionReportModel.TextBox BASE_BOX;
        /// <summary>
        /// MAKER_POS is never shown. Only its Left is read, as the x where dynamic columns start.
        /// </summary>
        private GrapeCity.ActiveReports.SectionReportModel.TextBox MAKER_POS;
        /// <summary>
        /// JIDO_CD is bound but hidden. SetTextABC reads its text to decide on the special row
        /// styling.
        /// </summary>
        private GrapeCity.ActiveReports.SectionReportModel.TextBox JIDO_CD;
        private GrapeCity.ActiveReports.SectionReportModel.TextBox SYUSSEKI_BANGO;
        private GrapeCity.ActiveReports.SectionReportModel.TextBox JIDO_NAME;
        private GrapeCity.ActiveReports.SectionReportModel.TextBox R_HEAD_BOX_TEACHER_NAME;
        private GrapeCity.ActiveReports.SectionReportModel.TextBox R_HEAD_LABEL_TEACHER_NAME;
        private GrapeCity.ActiveReports.SectionReportModel.TextBox R_HEAD_LABEL_TITLE;
        private GrapeCity.ActiveReports.SectionReportModel.TextBox R_HEAD_BOX_JIDO_NAME;
        private GrapeCity.ActiveReports.SectionReportModel.TextBox R_HEAD_STAMP_1;
        private GrapeCity.ActiveReports.SectionReportModel.TextBox R_HEAD_STAMP_2;
        private GrapeCity.ActiveReports.SectionReportModel.TextBox R_HEAD_STAMP_3;
        private GrapeCity.ActiveReports.SectionReportModel.TextBox R_HEAD_STAMP_4;

        /// <summary>
        /// The page is A4 in landscape. PaperHeight (11.69291 in) is therefore the horizontal
        /// extent that the width calculations in this class subtract from. Sections are added in
        /// the order: report header, page header, detail, page footer, report footer.
        /// </summary>
        private void InitializeComponent()
        {
            System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(RptTuutiShokenbunItiran));
            this.pageHeader = new GrapeCity.ActiveReports.SectionReportModel.PageHeader();
            this.P_HEAD_BANGO = new GrapeCity.ActiveReports.SectionReportModel.TextBox();
            this.P_HEAD_JIDO_NAME = new GrapeCity.ActiveReports.SectionReportModel.TextBox();
            this.HEAD_BASE_BOX = new GrapeCity.ActiveReports.SectionReportModel.TextBox();
            this.BASE_BOX = new GrapeCity.ActiveReports.SectionReportModel.TextBox();
            this.MAKER_POS = new GrapeCity.ActiveReports.SectionReportModel.TextBox();
            this.detail = new GrapeCity.ActiveReports.SectionReportModel.Detail();
            this.JIDO_CD = new GrapeCity.ActiveReports.SectionReportModel.TextBox();
            this.SYUSSEKI_BANGO = new GrapeCity.ActiveReports.SectionReportModel.TextBox();
            this.JIDO_NAME = new GrapeCity.ActiveReports.SectionReportModel.TextBox();
            this.pageFooter = new GrapeCity.ActiveReports.SectionReportModel.PageFooter();
            this.reportHeader = new GrapeCity.ActiveReports.SectionReportModel.ReportHeader();
            this.reportFooter = new GrapeCity.ActiveReports.SectionReportModel.ReportFooter();
            this.R_HEAD_BOX_TEACHER_NAME = new GrapeCity.ActiveReports.SectionReportModel.TextBox();
            this.R_HEAD_LABEL_TEACHER_NAME = new GrapeCity.ActiveReports.SectionReportModel.TextBox();
            this.R_HEAD_LABEL_TITLE = new GrapeCity.ActiveReports.SectionReportModel.TextBox();
            this.R_HEAD_BOX_JIDO_NAME = new GrapeCity.ActiveReports.SectionReportModel.TextBox();
            this.R_HEAD_STAMP_1 = new GrapeCity.ActiveReports.SectionReportModel.TextBox();
            this.R_HEAD_STAMP_2 = new GrapeCity.ActiveReports.SectionReportModel.TextBox();
            this.R_HEAD_STAMP_3 = new GrapeCity.ActiveReports.SectionReportModel.TextBox();
            this.R_HEAD_STAMP_4 = new GrapeCity.ActiveReports.SectionReportModel.TextBox();
            ((System.ComponentModel.ISupportInitialize)(this.P_HEAD_BANGO)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.P_HEAD_JIDO_NAME)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.HEAD_BASE_BOX)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.BASE_BOX)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.MAKER_POS)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.JIDO_CD)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.SYUSSEKI_BANGO)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.JIDO_NAME)).BeginInit();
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
            this.pageHeader.Controls.AddRange(new GrapeCity.ActiveReports.SectionReportModel.ARControl[] {
            this.P_HEAD_BANGO,
            this.P_HEAD_JIDO_NAME,
            this.HEAD_BASE_BOX,
            this.BASE_BOX,
            this.MAKER_POS});
            this.pageHeader.Height = 0.3937008F;
            this.pageHeader.Name = "pageHeader";
            this.pageHeader.Format += new System.EventHandler(this.pageHeader_Format);
            // 
            // P_HEAD_BANGO
            // 
            this.P_HEAD_BANGO.Border.BottomStyle = BorderLineStyle.Solid;
            this.P_HEAD_BANGO.Border.LeftStyle = BorderLineStyle.Solid;
            this.P_HEAD_BANGO.Border.RightStyle = BorderLineStyle.Solid;
            this.P_HEAD_BANGO.Border.TopStyle = BorderLineStyle.Solid;
            this.P_HEAD_BANGO.CanGrow = false;
            this.P_HEAD_BANGO.Height = 0.3937008F;
            this.P_HEAD_BANGO.Left = 0F;
            this.P_HEAD_BANGO.Name = "P_HEAD_BANGO";
            this.P_HEAD_BANGO.Style = "background-color: #C0FFFF; font-family: ＭＳ 明朝; font-size: 9.75pt; text-align: cen" +
                "ter; vertical-align: middle; white-space: inherit; ddo-font-vertical: true";
            this.P_HEAD_BANGO.Text = "番号";
            this.P_HEAD_BANGO.Top = 0F;
            this.P_HEAD_BANGO.Width = 0.2755905F;
            // 
            // P_HEAD_JIDO_NAME
            // 
            this.P_HEAD_JIDO_NAME.Border.BottomStyle = BorderLineStyle.Solid;
            this.P_HEAD_JIDO_NAME.Border.LeftStyle = BorderLineStyle.Solid;
            this.P_HEAD_JIDO_NAME.Border.RightStyle = BorderLineStyle.Solid;
            this.P_HEAD_JIDO_NAME.Border.TopStyle = BorderLineStyle.Solid;
            this.P_HEAD_JIDO_NAME.CanGrow = false;
            this.P_HEAD_JIDO_NAME.Height = 0.3937008F;
            this.P_HEAD_JIDO_NAME.Left = 0.2755905F;
            this.P_HEAD_JIDO_NAME.MultiLine = false;
            this.P_HEAD_JIDO_NAME.Name = "P_HEAD_JIDO_NAME";
            this.P_HEAD_JIDO_NAME.Style = "background-color: #C0FFFF; font-family: ＭＳ 明朝; font-size: 9.75pt; text-align: cen" +
                "ter; vertical-align: middle; white-space: nowrap";
            this.P_HEAD_JIDO_NAME.Text = "児童名";
            this.P_HEAD_JIDO_NAME.Top = 0F;
            this.P_HEAD_JIDO_NAME.Width = 1.181102F;
            // 
            // HEAD_BASE_BOX
            // 
            this.HEAD_BASE_BOX.Border.BottomStyle = BorderLineStyle.Solid;
            this.HEAD_BASE_BOX.Border.LeftStyle = BorderLineStyle.Solid;
            this.HEAD_BASE_BOX.Border.RightStyle = BorderLineStyle.Solid;
            this.HEAD_BASE_BOX.Border.TopStyle = BorderLineStyle.Solid;
            this.HEAD_BASE_BOX.CanGrow = false;
            this.HEAD_BASE_BOX.Height = 0.3937008F;
            this.HEAD_BASE_BOX.Left = 1.968504F;
            this.HEAD_BASE_BOX.MultiLine = false;
            this.HEAD_BASE_BOX.Name = "HEAD_BASE_BOX";
            this.HEAD_BASE_BOX.Style = "background-color: #C0FFFF; font-family: ＭＳ 明朝; font-size: 9.75pt; text-align: cent" +
                "er; vertical-align: middle; white-space: inherit; ddo-font-vertical: none";
            this.HEAD_BASE_BOX.Text = null;
            this.HEAD_BASE_BOX.Top = 0F;
            this.HEAD_BASE_BOX.Visible = false;
            this.HEAD_BASE_BOX.Width = 0.746063F;
            // 
            // BASE_BOX
            // 
            this.BASE_BOX.Border.BottomStyle = BorderLineStyle.Solid;
            this.BASE_BOX.Border.LeftStyle = BorderLineStyle.Solid;
            this.BASE_BOX.Border.RightStyle = BorderLineStyle.Solid;
            this.BASE_BOX.Border.TopStyle = BorderLineStyle.Solid;
            this.BASE_BOX.CanGrow = false;
            this.BASE_BOX.Height = 0.3937008F;
            this.BASE_BOX.Left = 2.755906F;
            this.BASE_BOX.MultiLine = false;
            this.BASE_BOX.Name = "BASE_BOX";
            this.BASE_BOX.Style = "font-family: ＭＳ 明朝; font-size: 9.75pt; text-align: center; vertical-align: middle" +
                "; white-space: inherit; ddo-font-vertical: none";
            this.BASE_BOX.Text = null;
            this.BASE_BOX.Top = 0F;
            this.BASE_BOX.Visible = false;
            this.BASE_BOX.Width = 0.746063F;
            // 
            // MAKER_POS
            // 
            this.MAKER_POS.Border.BottomStyle = BorderLineStyle.Solid;
            this.MAKER_POS.Border.LeftStyle = BorderLineStyle.Solid;
            this.MAKER_POS.Border.RightStyle = BorderLineStyle.Solid;
            this.MAKER_POS.Border.TopStyle = BorderLineStyle.Solid;
            this.MAKER_POS.CanGrow = false;
            this.MAKER_POS.Height = 0.1688976F;
            this.MAKER_POS.Left = 1.456693F;
            this.MAKER_POS.MultiLine = false;
            this.MAKER_POS.Name = "MAKER_POS";
            this.MAKER_POS.Style = "background-color: Red; font-size: 10pt; text-align: center; vertical-align: middle;" +
                " white-space: inherit; ddo-font-vertical: none";
            this.MAKER_POS.Text = "位置";
            this.MAKER_POS.Top = 0F;
            this.MAKER_POS.Visible = false;
            this.MAKER_POS.Width = 0.7460632F;
            // 
            // detail
            // 
            this.detail.Controls.AddRange(new GrapeCity.ActiveReports.SectionReportModel.ARControl[] {
            this.JIDO_CD,
            this.SYUSSEKI_BANGO,
            this.JIDO_NAME});
            this.detail.Height = 0.472441F;
            this.detail.KeepTogether = true;
            this.detail.Name = "detail";
            this.detail.Format += new System.EventHandler(this.detail_Format);
            // 
            // JIDO_CD
            // 
            this.JIDO_CD.Border.BottomStyle = BorderLineStyle.Solid;
            this.JIDO_CD.Border.LeftStyle = BorderLineStyle.Solid;
            this.JIDO_CD.Border.RightStyle = BorderLineStyle.Solid;
            this.JIDO_CD.Border.TopStyle = BorderLineStyle.Solid;
            this.JIDO_CD.CanGrow = false;
            this.JIDO_CD.DataField = "JIDO_CD";
            this.JIDO_CD.Height = 0.2314961F;
            this.JIDO_CD.Left = 0F;
            this.JIDO_CD.MultiLine = false;
            this.JIDO_CD.Name = "JIDO_CD";
            this.JIDO_CD.ShrinkToFit = true;
            this.JIDO_CD.Style = "font-family: ＭＳ 明朝; font-size: 9.75pt; text-align: left; vertical-align: middle; w" +
                "hite-space: inherit; ddo-font-vertical: none; ddo-shrink-to-fit: true";
            this.JIDO_CD.Text = null;
            this.JIDO_CD.Top = 0F;
            this.JIDO_CD.Visible = false;
            this.JIDO_CD.Width = 0.7460632F;
            // 
            // SYUSSEKI_BANGO
            // 
            this.SYUSSEKI_BANGO.Border.BottomStyle = BorderLineStyle.Solid;
            this.SYUSSEKI_BANGO.Border.LeftStyle = BorderLineStyle.Solid;
            this.SYUSSEKI_BANGO.Border.RightStyle = BorderLineStyle.Solid;
            this.SYUSSEKI_BANGO.Border.TopStyle = BorderLineStyle.Solid;
            this.SYUSSEKI_BANGO.CanGrow = false;
            this.SYUSSEKI_BANGO.DataField = "SYUSSEKI_BANGO";
            this.SYUSSEKI_BANGO.Height = 0.472441F;
            this.SYUSSEKI_BANGO.Left = 0F;
            this.SYUSSEKI_BANGO.MultiLine = false;
            this.SYUSSEKI_BANGO.Name = "SYUSSEKI_BANGO";
            this.SYUSSEKI_BANGO.Style = "font-family: ＭＳ 明朝; font-size: 9.75pt; text-align: center; vertical-align: middle" +
                "; white-space: inherit; ddo-font-vertical: none";
            this.SYUSSEKI_BANGO.Text = null;
            this.SYUSSEKI_BANGO.Top = 0F;
            this.SYUSSEKI_BANGO.Width = 0.2755905F;
            // 
            // JIDO_NAME
            // 
            this.JIDO_NAME.Border.BottomStyle = BorderLineStyle.Solid;
            this.JIDO_NAME.Border.LeftStyle = BorderLineStyle.Solid;
            this.JIDO_NAME.Border.RightStyle = BorderLineStyle.Solid;
            this.JIDO_NAME.Border.TopStyle = BorderLineStyle.Solid;
            this.JIDO_NAME.CanGrow = false;
            this.JIDO_NAME.DataField = "JIDO_NAME";
            this.JIDO_NAME.Height = 0.472441F;
            this.JIDO_NAME.Left = 0.2755905F;
            this.JIDO_NAME.MultiLine = false;
            this.JIDO_NAME.Name = "JIDO_NAME";
            this.JIDO_NAME.Padding = new GrapeCity.ActiveReports.PaddingEx(2, 2, 2, 2);
            this.JIDO_NAME.Style = "font-family: ＭＳ 明朝; font-size: 9.75pt; text-align: left; vertical-align: middle; w" +
                "hite-space: inherit; ddo-font-vertical: none";
            this.JIDO_NAME.Text = null;
            this.JIDO_NAME.Top = 0F;
            this.JIDO_NAME.Width = 1.181102F;
            // 
            // pageFooter
            // 
            this.pageFooter.CanGrow = false;
            this.pageFooter.Height = 0F;
            this.pageFooter.Name = "pageFooter";
            this.pageFooter.Visible = false;
            // 
            // reportHeader
            // 
            this.reportHeader.Controls.AddRange(new GrapeCity.ActiveReports.SectionReportModel.ARControl[] {
            this.R_HEAD_BOX_TEACHER_NAME,
            this.R_HEAD_LABEL_TEACHER_NAME,
            this.R_HEAD_LABEL_TITLE,
            this.R_HEAD_BOX_JIDO_NAME,
            this.R_HEAD_STAMP_1,
            this.R_HEAD_STAMP_2,
            this.R_HEAD_STAMP_3,
            this.R_HEAD_STAMP_4});
            this.reportHeader.Height = 0.5905512F;
            this.reportHeader.Name = "reportHeader";
            this.reportHeader.Format += new System.EventHandler(this.reportHeader_Format);
            // 
            // reportFooter
            // 
            this.reportFooter.Height = 0F;
            this.reportFooter.Name = "reportFooter";
            this.reportFooter.Visible = false;
            this.reportFooter.Format += new System.EventHandler(this.reportFooter_Format);
            // 
            // R_HEAD_BOX_TEACHER_NAME
            // 
            this.R_HEAD_BOX_TEACHER_NAME.Border.BottomStyle = BorderLineStyle.Solid;
            this.R_HEAD_BOX_TEACHER_NAME.Border.LeftStyle = BorderLineStyle.Solid;
            this.R_HEAD_BOX_TEACHER_NAME.Border.RightStyle = BorderLineStyle.Solid;
            this.R_HEAD_BOX_TEACHER_NAME.Border.TopStyle = BorderLineStyle.Solid;
            this.R_HEAD_BOX_TEACHER_NAME.CanGrow = false;
            this.R_HEAD_BOX_TEACHER_NAME.Height = 0.2362205F;
            this.R_HEAD_BOX_TEACHER_NAME.Left = 3.346457F;
            this.R_HEAD_BOX_TEACHER_NAME.MultiLine = false;
            this.R_HEAD_BOX_TEACHER_NAME.Name = "R_HEAD_BOX_TEACHER_NAME";
            this.R_HEAD_BOX_TEACHER_NAME.Padding = new GrapeCity.ActiveReports.PaddingEx(4, 0, 0, 0);
            this.R_HEAD_BOX_TEACHER_NAME.Style = "color: Black; font-family: ＭＳ 明朝; font-size: 9.75pt; text-align: left; verti" +
                "cal-align: middle; white-space: nowrap";
            this.R_HEAD_BOX_TEACHER_NAME.Text = "担任氏名";
            this.R_HEAD_BOX_TEACHER_NAME.Top = 0F;
            this.R_HEAD_BOX_TEACHER_NAME.Width = 1.771654F;
            // 
            // R_HEAD_LABEL_TEACHER_NAME
            // 
            this.R_HEAD_LABEL_TEACHER_NAME.Border.BottomStyle = BorderLineStyle.Solid;
            this.R_HEAD_LABEL_TEACHER_NAME.Border.LeftStyle = BorderLineStyle.Solid;
            this.R_HEAD_LABEL_TEACHER_NAME.Border.RightStyle = BorderLineStyle.Solid;
            this.R_HEAD_LABEL_TEACHER_NAME.Border.TopStyle = BorderLineStyle.Solid;
            this.R_HEAD_LABEL_TEACHER_NAME.CanGrow = false;
            this.R_HEAD_LABEL_TEACHER_NAME.Height = 0.2362205F;
            this.R_HEAD_LABEL_TEACHER_NAME.Left = 2.362205F;
            this.R_HEAD_LABEL_TEACHER_NAME.MultiLine = false;
            this.R_HEAD_LABEL_TEACHER_NAME.Name = "R_HEAD_LABEL_TEACHER_NAME";
            this.R_HEAD_LABEL_TEACHER_NAME.Style = "color: Black; font-family: ＭＳ 明朝; font-size: 9.75pt; text-align: cent" +
                "er; vertical-align: middle; white-space: nowrap";
            this.R_HEAD_LABEL_TEACHER_NAME.Text = "担任氏名";
            this.R_HEAD_LABEL_TEACHER_NAME.Top = 0F;
            this.R_HEAD_LABEL_TEACHER_NAME.Width = 0.9842521F;
            // 
            // R_HEAD_LABEL_TITLE
            // 
            this.R_HEAD_LABEL_TITLE.Border.BottomStyle = BorderLineStyle.Solid;
            this.R_HEAD_LABEL_TITLE.Border.LeftStyle = BorderLineStyle.Solid;
            this.R_HEAD_LABEL_TITLE.Border.RightStyle = BorderLineStyle.Solid;
            this.R_HEAD_LABEL_TITLE.Border.TopStyle = BorderLineStyle.Solid;
            this.R_HEAD_LABEL_TITLE.CanGrow = false;
            this.R_HEAD_LABEL_TITLE.Height = 0.472441F;
            this.R_HEAD_LABEL_TITLE.Left = 0F;
            this.R_HEAD_LABEL_TITLE.MultiLine = false;
            this.R_HEAD_LABEL_TITLE.Name = "R_HEAD_LABEL_TITLE";
            this.R_HEAD_LABEL_TITLE.Style = "color: Black; font-family: ＭＳ 明朝; font-size: 12pt; text-align: center; vert" +
                "ical-align: middle; white-space: nowrap";
            this.R_HEAD_LABEL_TITLE.Text = "所見文一覧";
            this.R_HEAD_LABEL_TITLE.Top = 0F;
            this.R_HEAD_LABEL_TITLE.Width = 2.362205F;
            // 
            // R_HEAD_BOX_JIDO_NAME
            // 
            this.R_HEAD_BOX_JIDO_NAME.Border.BottomStyle = BorderLineStyle.Solid;
            this.R_HEAD_BOX_JIDO_NAME.Border.LeftStyle = BorderLineStyle.Solid;
            this.R_HEAD_BOX_JIDO_NAME.Border.RightStyle = BorderLineStyle.Solid;
            this.R_HEAD_BOX_JIDO_NAME.Border.TopStyle = BorderLineStyle.Solid;
            this.R_HEAD_BOX_JIDO_NAME.CanGrow = false;
            this.R_HEAD_BOX_JIDO_NAME.Height = 0.2362205F;
            this.R_HEAD_BOX_JIDO_NAME.Left = 2.362205F;
            this.R_HEAD_BOX_JIDO_NAME.MultiLine = false;
            this.R_HEAD_BOX_JIDO_NAME.Name = "R_HEAD_BOX_JIDO_NAME";
            this.R_HEAD_BOX_JIDO_NAME.Padding = new GrapeCity.ActiveReports.PaddingEx(4, 0, 0, 0);
            this.R_HEAD_BOX_JIDO_NAME.Style = "color: Black; font-family: ＭＳ 明朝; font-size: 9.75pt; text-align: left; verti" +
                "cal-align: middle; white-space: nowrap";
            this.R_HEAD_BOX_JIDO_NAME.Text = "児童名";
            this.R_HEAD_BOX_JIDO_NAME.Top = 0.2362205F;
            this.R_HEAD_BOX_JIDO_NAME.Width = 2.755906F;
            // 
            // R_HEAD_STAMP_1
            // 
            this.R_HEAD_STAMP_1.Border.BottomStyle = BorderLineStyle.Solid;
            this.R_HEAD_STAMP_1.Border.LeftStyle = BorderLineStyle.Solid;
            this.R_HEAD_STAMP_1.Border.RightStyle = BorderLineStyle.Solid;
            this.R_HEAD_STAMP_1.Border.TopStyle = BorderLineStyle.Solid;
            this.R_HEAD_STAMP_1.CanGrow = false;
            this.R_HEAD_STAMP_1.Height = 0.472441F;
            this.R_HEAD_STAMP_1.Left = 5.51181F;
            this.R_HEAD_STAMP_1.MultiLine = false;
            this.R_HEAD_STAMP_1.Name = "R_HEAD_STAMP_1";
            this.R_HEAD_STAMP_1.Style = "color: Black; font-size: 12pt; text-align: center; vertical-align: middle; white-" +
                "space: nowrap";
            this.R_HEAD_STAMP_1.Text = null;
            this.R_HEAD_STAMP_1.Top = 0F;
            this.R_HEAD_STAMP_1.Width = 0.472441F;
            // 
            // R_HEAD_STAMP_2
            // 
            this.R_HEAD_STAMP_2.Border.BottomStyle = BorderLineStyle.Solid;
            this.R_HEAD_STAMP_2.Border.LeftStyle = BorderLineStyle.Solid;
            this.R_HEAD_STAMP_2.Border.RightStyle = BorderLineStyle.Solid;
            this.R_HEAD_STAMP_2.Border.TopStyle = BorderLineStyle.Solid;
            this.R_HEAD_STAMP_2.CanGrow = false;
            this.R_HEAD_STAMP_2.Height = 0.472441F;
            this.R_HEAD_STAMP_2.Left = 5.984248F;
            this.R_HEAD_STAMP_2.MultiLine = false;
            this.R_HEAD_STAMP_2.Name = "R_HEAD_STAMP_2";
            this.R_HEAD_STAMP_2.Style = "color: Black; font-size: 12pt; text-align: center; vertical-align: middle; white-" +
                "space: nowrap";
            this.R_HEAD_STAMP_2.Text = null;
            this.R_HEAD_STAMP_2.Top = 0F;
            this.R_HEAD_STAMP_2.Width = 0.472441F;
            // 
            // R_HEAD_STAMP_3
            // 
            this.R_HEAD_STAMP_3.Border.BottomStyle = BorderLineStyle.Solid;
            this.R_HEAD_STAMP_3.Border.LeftStyle = BorderLineStyle.Solid;
            this.R_HEAD_STAMP_3.Border.RightStyle = BorderLineStyle.Solid;
            this.R_HEAD_STAMP_3.Border.TopStyle = BorderLineStyle.Solid;
            this.R_HEAD_STAMP_3.CanGrow = false;
            this.R_HEAD_STAMP_3.Height = 0.472441F;
            this.R_HEAD_STAMP_3.Left = 6.456691F;
            this.R_HEAD_STAMP_3.MultiLine = false;
            this.R_HEAD_STAMP_3.Name = "R_HEAD_STAMP_3";
            this.R_HEAD_STAMP_3.Style = "color: Black; font-size: 12pt; text-align: center; vertical-align: middle; white-" +
                "space: nowrap";
            this.R_HEAD_STAMP_3.Text = null;
            this.R_HEAD_STAMP_3.Top = 0F;
            this.R_HEAD_STAMP_3.Width = 0.472441F;
            // 
            // R_HEAD_STAMP_4
            // 
            this.R_HEAD_STAMP_4.Border.BottomStyle = BorderLineStyle.Solid;
            this.R_HEAD_STAMP_4.Border.LeftStyle = BorderLineStyle.Solid;
            this.R_HEAD_STAMP_4.Border.RightStyle = BorderLineStyle.Solid;
            this.R_HEAD_STAMP_4.Border.TopStyle = BorderLineStyle.Solid;
            this.R_HEAD_STAMP_4.CanGrow = false;
            this.R_HEAD_STAMP_4.Height = 0.472441F;
            this.R_HEAD_STAMP_4.Left = 6.929132F;
            this.R_HEAD_STAMP_4.MultiLine = false;
            this.R_HEAD_STAMP_4.Name = "R_HEAD_STAMP_4";
            this.R_HEAD_STAMP_4.Style = "color: Black; font-size: 12pt; text-align: center; vertical-align: middle; white-" +
                "space: nowrap";
            this.R_HEAD_STAMP_4.Text = null;
            this.R_HEAD_STAMP_4.Top = 0F;
            this.R_HEAD_STAMP_4.Width = 0.472441F;
            // 
            // RptTuutiShokenbunItiran
            // 
            this.MasterReport = false;
            this.PageSettings.DefaultPaperSize = false;
            this.PageSettings.Margins.Bottom = 0.3937008F;
            this.PageSettings.Margins.Left = 0.492126F;
            this.PageSettings.Margins.Right = 0.1968504F;
            this.PageSettings.Margins.Top = 0.3937008F;
            this.PageSettings.Orientation = GrapeCity.ActiveReports.Document.Section.PageOrientation.Landscape;
            this.PageSettings.PaperHeight = 11.69291F;
            this.PageSettings.PaperKind = System.Drawing.Printing.PaperKind.A4;
            this.PageSettings.PaperWidth = 8.267716F;
            this.PrintWidth = 11.25984F;
            this.Sections.Add(this.reportHeader);
            this.Sections.Add(this.pageHeader);
            this.Sections.Add(this.detail);
            this.Sections.Add(this.pageFooter);
            this.Sections.Add(this.reportFooter);
            this.StyleSheet.Add(new DDCssLib.StyleSheetRule("font-style: normal; text-decoration: none; font-weight: normal; font-size: 10pt; color: Black; font-family: MS UI Gothic; ddo-char-set: 128", "Normal"));
            this.StyleSheet.Add(new DDCssLib.StyleSheetRule("font-size: 16pt; font-weight: bold", "Heading1", "Normal"));
            this.StyleSheet.Add(new DDCssLib.StyleSheetRule("font-size: 14pt; font-weight: bold", "Heading2", "Normal"));
            this.StyleSheet.Add(new DDCssLib.StyleSheetRule("font-size: 13pt; font-weight: bold", "Heading3", "Normal"));
            this.ReportStart += new System.EventHandler(this.RptOutputKanten_ReportStart);
            ((System.ComponentModel.ISupportInitialize)(this.P_HEAD_BANGO)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.P_HEAD_JIDO_NAME)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.HEAD_BASE_BOX)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.BASE_BOX)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.MAKER_POS)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.JIDO_CD)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.SYUSSEKI_BANGO)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.JIDO_NAME)).EndInit();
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

        #endregion
    }
}
