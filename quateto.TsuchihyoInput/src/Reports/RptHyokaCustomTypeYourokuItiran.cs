/*
 * Builds and prints a section report that shows one record per student as a grid: one row for each
 * term and one column for each enabled custom item. MakeHeaderDetailObject must run before the
 * report is run. It picks the term rows, stores the cache and clones hidden template boxes into
 * item headers in the group header and item/term cells in the detail, then widens the print area
 * to fit. While printing, detail_Format shades alternate records and calls SetTextABC,
 * detail_BeforePrint sets each term row to one height, and groupHeader_BeforePrint rewrites the
 * header text from the stored cache. gGakkiData, _quatetoCache and m_Row are state shared between
 * the setup call and these event handlers.
 */
using GrapeCity.ActiveReports;
using GrapeCity.ActiveReports.Document.Section;
using GrapeCity.ActiveReports.SectionReportModel;
using quateto.Common.Logics;
using zaltaZo.Base.Extensions;
using zaltaZo.Common.Utils;
using zaltaZo.Data;
using zaltaZo.Data.Constants;
using zaltaZo.Data.Entities;
using zaltaZo.Data.Enums;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Xml.Linq;
namespace quateto.TsuchihyoInput.Reports
{
    /// <summary>
    /// 下記より、カスタム項目部分を流用
    /// hanamaruSource\hanamaTsuCore\hanamaru.TsuchihyoInput\Reports\RptTsuchiCustomTypeInput.cs
    /// </summary>
    public class RptHyokaCustomTypeYourokuItiran : SectionReport
    {
        private const float KOMOKU_WIDTH = 0.35f;
        // 行高さ
        private const float ROW_HEIGHT = 0.5f;
        private const float KANTEN_COUNT = 6f;
        private const float KANTEN_DEF = 3f;

        /// <summary>
        /// Inches added after the last item column before the total becomes PrintWidth.
        /// </summary>
        private const float RIGHT_MARGIN = 0.2f;
    
        /// <summary>
        /// Incremented on every detail Format call; its parity picks the record's shading, and
        /// nothing in this class resets it.
        /// </summary>
        int m_Row;
        // パラメータ
        public bool IsReduce { get; set; }
        public string TitleName { get; set; }
        public PAGE_INPUT_TYPE PageType { get; set; }
        /// <summary>
        /// Prefix of the per-item setting key, followed by the item code; MakeHeaderDetailObject
        /// sets it to "NAIYO_CUSTOM_" when it is null.
        /// </summary>
        public string SettingColumnKey { get; set; }
        /// <summary>
        /// Supplies DefaultLineRows and DefaultCols when CustomSettingXML has no matching entry.
        /// </summary>
        public DefaultCustomSettingData DefaultSettingData { get; set; }
        public XElement CustomSettingXML { get; set; }
        /// <summary>
        /// Assigned only in MakeHeaderDetailObject and read in groupHeader_BeforePrint, so the
        /// setup call must come first.
        /// </summary>
        private AppCache _quatetoCache = null;
        /// <summary>
        /// Term table filtered by GAKKI_TYPE_CD. Type 3 has the 要録 entry and three terms, type 2
        /// has the 要録 entry and two, and the order here is the top-to-bottom row order in each
        /// record.
        /// </summary>
        private GakkiData[] _gakkiList = new GakkiData[]
            {
                new GakkiData() {GAKKI_TYPE_CD=3,GAKKI_CD=Constants.GakkiCdYouroku,GAKKI_NAME="要録"},
                new GakkiData() {GAKKI_TYPE_CD=3,GAKKI_CD=1,GAKKI_NAME="1学期"},
                new GakkiData() {GAKKI_TYPE_CD=3,GAKKI_CD=2,GAKKI_NAME="2学期"},
                new GakkiData() {GAKKI_TYPE_CD=3,GAKKI_CD=3,GAKKI_NAME="3学期"},

                new GakkiData() {GAKKI_TYPE_CD=2,GAKKI_CD=Constants.GakkiCdYouroku,GAKKI_NAME="要録"},
                new GakkiData() {GAKKI_TYPE_CD=2,GAKKI_CD=4,GAKKI_NAME="前期"},
                new GakkiData() {GAKKI_TYPE_CD=2,GAKKI_CD=5,GAKKI_NAME="後期"},
            };

        // カスタムタイプが使用している学期
        private List<GakkiData> gGakkiData;

        /// <summary>
        /// Used both to measure cell sizes and as the font of every generated content cell.
        /// </summary>
        private Font _defaultFont = new Font("ＭＳ 明朝", 10.5f, FontStyle.Regular, GraphicsUnit.Point);

        private FormCommonLogic FormCommonLogic = new FormCommonLogic();
        private ReportBaseLogic ReportBaseLogic = new ReportBaseLogic(BLCLSID.ReportBaseLogic);

        private PageHeader pageHeader;
        private Detail detail;
        private PageFooter pageFooter;
        private GroupHeader groupHeader;
        private GroupFooter groupFooter;
        private TextBox TITLE;
        private TextBox SYUSSEKI_BANGO;
        private TextBox JIDO_NAME;
        private TextBox HEAD_SYUSSEKI_BANGO;
        private TextBox HEAD_JIDO_NAME;
        /// <summary>
        /// BASE_POS supplies only the left x where item columns start; BASE_BOX, NAIYO and
        /// HEAD_KOMOKU are hidden templates that the generated boxes copy.
        /// </summary>
        private TextBox BASE_POS;
        private TextBox HEAD_KOMOKU;
        private TextBox NAIYO;
        private TextBox BASE_BOX;
        /// <summary>
        /// Hidden box bound to JIDO_NAME in the group header; its text is the student name shown in
        /// the repeated header.
        /// </summary>
        private TextBox HIDDEN_JIDO_NAME;
        private TextBox HEAD_GAKKI;
        private TextBox R_HEAD_BOX_TEACHER_NAME;
        private TextBox R_HEAD_LABEL_TEACHER_NAME;
        private TextBox R_HEAD_LABEL_TITLE;
        private TextBox R_HEAD_BOX_JIDO_NAME;
        private TextBox R_HEAD_STAMP_1;
        private TextBox R_HEAD_STAMP_2;
        private TextBox R_HEAD_STAMP_3;
        private TextBox R_HEAD_STAMP_4;

        /// <summary>
        /// Builds only the fixed designer layout; the term and item boxes are added by
        /// MakeHeaderDetailObject.
        /// </summary>
        public RptHyokaCustomTypeYourokuItiran()
        {
            // デザイナ サポートに必要なメソッドです。
            InitializeComponent();

        }

        #region 帳票レイアウト作成

        /// <summary>
        /// カスタム項目帳票を作成
        /// </summary>
        /// <param name="customTypeData">カスタム項目マスタデータ</param>
        /// <param name="setting">画面の初期表示パラメータ</param>
        /// <param name="hanamaruCache">共通キャッシュ</param>
        public void MakeHeaderDetailObject(List<UserCustomKomokuData> customTypeData, CurrentSettingValues setting, AppCache hanamaruCache)
        {
            // Kept so that groupHeader_BeforePrint can refresh the header on every page.
            _quatetoCache = hanamaruCache;

            // 学期数
            if (setting.DispGakkiAll == DISP_GAKKI_ALL.GAKKI_ALL)
            {
                // With GAKKI_ALL only the 要録 entry of the term system is kept, so each record has
                // one row. Otherwise every entry of that type is kept; for example GakkiseiCd 3
                // gives 4 rows. A code that matches neither 2 nor 3 leaves the list empty and
                // every height 0.
                gGakkiData = _gakkiList.Where(q => q.GAKKI_TYPE_CD == setting.GakkiseiCd && q.GAKKI_CD == Constants.GakkiCdYouroku).ToList();
            }
            else
            {
                gGakkiData = _gakkiList.Where(q => q.GAKKI_TYPE_CD == setting.GakkiseiCd).ToList();
            }
            int gakkiCount = gGakkiData.Count();

            // デフォルトの行設定
            XElement xElement = ReportBaseLogic.GetValueOfCustomReportSetting(this.CustomSettingXML, "DEFAULT");
            // The DEFAULT entry's LineCols attribute gives the line count that sets the row
            // height; int.Parse throws if that attribute is missing or not an integer.
            int defaultLineRows = xElement != null ? int.Parse(xElement.Attribute("LineCols").Value) : this.DefaultSettingData.DefaultLineRows;

            // 行高さ
            SizeF sizeF1 = this.ReportBaseLogic.GetCellWidthAndHeight(defaultLineRows, 1, this._defaultFont);

            // カラム設定ない時はカスタム
            if (this.SettingColumnKey == null)
            {
                // With no key given, per-item settings are looked up under "NAIYO_CUSTOM_" plus
                // the item code.
                this.SettingColumnKey = "NAIYO_CUSTOM_";
            }

            // 行高さ
            float rowHeigt = sizeF1.Height;

            // 画面用
            this.R_HEAD_LABEL_TITLE.Text = this.TitleName;
            // Initial header text only; groupHeader_BeforePrint replaces it each time the header
            // prints.
            this.R_HEAD_BOX_JIDO_NAME.Text = "要録　"+hanamaruCache.LeftNaviInfo.CLASS_NAME;
            this.R_HEAD_BOX_TEACHER_NAME.Text = hanamaruCache.LoginInfo.TEACHER_NAME;

            // 動的生成用
            float x = this.BASE_POS.Left;

            TextBox newBoxCustomType = null;

            // Passed with "Name" to every CopyFromObject call; each clone is then given its own
            // Name.
            string[] exCopyOrignals = new string[] { "Name" };
            x = this.BASE_POS.Left;

            // 高さ設定は入力形式で違う
            float posY = NAIYO.Top;

            // レコードサイズ
            this.SYUSSEKI_BANGO.Height = rowHeigt * gakkiCount;
            // Number and name boxes span all term rows, e.g. 4 rows × rowHeigt.
            this.JIDO_NAME.Height = SYUSSEKI_BANGO.Height; 

            //列色更新
            Color grouphedercolumColor = Color.FromArgb(192, 255, 255);

            // Only items with IS_USE 1 become columns, placed left to right by ORDERNO.
            List<UserCustomKomokuData> customTypeList = customTypeData
                                        .Where(q => q.IS_USE == 1)
                                        .OrderBy(o => o.ORDERNO)
                                        .ToList();

            // 学期の列を追加
            foreach (GakkiData gdat in gGakkiData.ToList())
            {
                string gakkiCD = gdat.GAKKI_CD.ToString();
                // One term label cell per row at HEAD_GAKKI's x, bound to GAKKI_DISP_<code>, so
                // the data source must supply that field; detail_BeforePrint matches this name
                // prefix.
                newBoxCustomType = new TextBox();
                newBoxCustomType.CopyFromObject(this.BASE_BOX, exCopyOrignals);
                newBoxCustomType.Border.CopyFromObject(this.BASE_BOX.Border, exCopyOrignals);
                newBoxCustomType.Name = "GAKKI_DISP_" + gakkiCD;
                newBoxCustomType.DataField = newBoxCustomType.Name;
                newBoxCustomType.Left = this.HEAD_GAKKI.Left;
                newBoxCustomType.Top = posY;
                newBoxCustomType.Width = this.HEAD_GAKKI.Width;
                newBoxCustomType.Height = rowHeigt;
                newBoxCustomType.Visible = true;
                this.detail.Controls.Add(newBoxCustomType);
                posY += newBoxCustomType.Height;
            }

            // For each item a header box goes into the group header at x, then one cell per term
            // is stacked below in the detail; x then moves right by the item's width.
            foreach (UserCustomKomokuData selectedData in customTypeList.ToList())
            {
                string customtype_cd = selectedData.CUSTOM_TYPE_CD.ToString("0");
                // Key is prefix plus code, e.g. "NAIYO_CUSTOM_5"; its LineLength attribute gives
                // the column count, which falls back to DefaultCols.
                XElement xElement2 = ReportBaseLogic.GetValueOfCustomReportSetting(CustomSettingXML, SettingColumnKey + customtype_cd);
                // 列設定nullの時はデフォルト列数
                int selectedCustomTypeLineRows = xElement2 != null ? int.Parse(xElement2.Attribute("LineLength").Value) : DefaultSettingData.DefaultCols;

                // Width comes from the item's column count and height from the shared line count;
                // only the width is used, and rows keep rowHeigt.
                SizeF sizeF2 = ReportBaseLogic.GetCellWidthAndHeight(defaultLineRows, selectedCustomTypeLineRows, _defaultFont);
                

                // ヘッダー追加
                newBoxCustomType = new TextBox();
                newBoxCustomType.CopyFromObject(this.HEAD_KOMOKU, exCopyOrignals);
                newBoxCustomType.Border.CopyFromObject(this.HEAD_KOMOKU.Border, exCopyOrignals);
                newBoxCustomType.Name = "HEAD_CUSTOM_" + customtype_cd;
                newBoxCustomType.Text = selectedData.CUSTOM_TYPE_NAME.ToString() ?? "";
                newBoxCustomType.Width = sizeF2.Width;
                newBoxCustomType.Left = x;
                newBoxCustomType.BackColor = grouphedercolumColor;
                newBoxCustomType.Visible = true;
                this.groupHeader.Controls.Add(newBoxCustomType);

                // Each item's cells start again at the record's top so that they line up with the
                // term labels.
                posY = JIDO_NAME.Top;

                // 学期の列を追加
                foreach (GakkiData gdat in gGakkiData.ToList())
                {
                    string gakkiCD = gdat.GAKKI_CD.ToString();

                    newBoxCustomType = new TextBox();
                    newBoxCustomType.CopyFromObject(this.NAIYO, exCopyOrignals);
                    newBoxCustomType.Border.CopyFromObject(this.NAIYO.Border, exCopyOrignals);
                    // E.g. item 5, term 1 gives NAIYO_CUSTOM_5_1, which is also the DataField;
                    // detail_BeforePrint groups cells by the "_<term>" suffix.
                    newBoxCustomType.Name = "NAIYO_CUSTOM_" + customtype_cd + "_" + gakkiCD;
                    newBoxCustomType.DataField = newBoxCustomType.Name;
                    newBoxCustomType.Width = sizeF2.Width;
                    newBoxCustomType.Height = rowHeigt;
                    newBoxCustomType.Font = this._defaultFont;
                    newBoxCustomType.Left = x;
                    newBoxCustomType.Top = posY;
                    newBoxCustomType.Visible = true;
                    this.detail.Controls.Add(newBoxCustomType);
                    posY += newBoxCustomType.Height;
                }
                x += sizeF2.Width;
            }

            // 明細の高さ
            this.detail.Height = rowHeigt * gakkiCount;

            // タイトル幅
            this.TITLE.Width = x;
            // TITLE spans the columns only; the margin is added after TITLE's width is set, so it
            // affects only the print width.
            x += RIGHT_MARGIN;
            this.PrintWidth = x;
            // A4幅以下にならないように
            if (this.PrintWidth < CmToInch(19.25f))
            {
                // Narrow layouts are raised to CmToInch(19.25f) so the printed width never drops
                // below it.
                this.PrintWidth = CmToInch(19.25f);
            }
        }

        /// <summary>
        /// Detail_Format
        /// 書式設定時に呼ばれる
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void detail_Format(object sender, EventArgs e)
        {
            // The first record gets m_Row 1, which is odd and so gray (239,239,239); the second is
            // white, and so on.
            m_Row += 1;
            var color = System.Drawing.Color.White;
            if (m_Row % 2 == 0)
            {
                color = System.Drawing.Color.White;
            }
            else
            {
                color = System.Drawing.Color.FromArgb(239, 239, 239);
            }
            // 背景色と評価文字を設定
            this.SetTextABC(this.detail.Controls, "KANITAI_06_", color);
        }

        
        /// <summary>
        /// 背景色を設定し、評価値に対応する文字を振る
        /// </summary>
        /// <param name="cts"></param>
        /// <param name="fieldName"></param>
        /// <param name="cl"></param>
        protected void SetTextABC(ControlCollection cts, string fieldName, System.Nullable<Color> cl)
        {
            // Every TextBox gets the color when one is given. Boxes whose name starts with
            // fieldName and whose value is numeric get a rating label written into the box named
            // "STR_" plus their name. Other boxes whose value starts with "NaN" are blanked. An
            // exception is logged per box, and the loop goes on to the next box.
            foreach (var c in cts)
            {
                if (c is TextBox)
                {
                    var e = (TextBox)c;
                    if (cl.HasValue)
                    {
                        e.BackColor = cl.Value;
                    }
                    try
                    {
                        if (e.Name.StartsWith(fieldName))
                        {
                            if (e != null && (e.Value != System.DBNull.Value) && (e.Value != null))
                            {
                                float svalue = 0;
                                // Rounds half up before indexing: 2.5 gives Floor(3.0) = 3 and 2.4
                                // gives 2. An index outside KANITAI_TYPE_NAME throws and is
                                // logged.
                                if (!e.Value.ToString().StartsWith("NaN") && float.TryParse(e.Value.ToString(), out svalue))
                                {
                                    //値があるのに全部空欄になるので、GetKanitaiString使わず独自に作成
                                    var val = Constants.KANITAI_TYPE_NAME[(int)Math.Floor(svalue + 0.5)];

                                        ((TextBox)cts["STR_" + e.Name]).Text = val;
                                }
                            }
                        }
                        else if(e.Value != null && e.Value.ToString().StartsWith("NaN"))
                        {
                            // Clears text for values that start with "NaN" but only on boxes
                            // outside the fieldName group.
                            e.Text = "";
                        }
                    }
                    catch(Exception ex)
                    {
                        LoggerWrap.Warning(ex.Message, ex.StackTrace);
                    }
                }
            }
        }
        /// <summary>
        /// テキストを背景色変更
        /// </summary>
        /// <param name="cts"></param>
        /// <param name="cl"></param>
        protected void SetTextBackColor(ControlCollection cts, Color cl)
        {
            // Sets the background of every TextBox in the collection; other control types are
            // skipped.
            foreach (var c in cts)
            {
                if (c is TextBox)
                {
                    var e = (TextBox)c;
                    e.BackColor = cl;
                }
            }
        }


        /// <summary>
        /// detail_BeforePrint
        /// 印刷前に呼ばれる
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void detail_BeforePrint(object sender, EventArgs e)
        {
            // For each term, the tallest of that term's item cells sets the height of all of them
            // and of the term label; the sum sets the number and name boxes. contentsH is not
            // reset, so a term's row is never lower than the row above it.
            float contentsH = 0, totalH = 0;
            try
            {
                foreach (GakkiData gdat in gGakkiData.ToList())
                {
                    string gakkiCD = gdat.GAKKI_CD.ToString();

                    foreach (var c in detail.Controls) // 高さを求める
                    {
                        // The direct cast assumes every detail control is a TextBox; any exception
                        // is logged and the remaining resizing is skipped.
                        TextBox e1 = (TextBox)c;
                        if (e1.Name.StartsWith("NAIYO_CUSTOM_") && e1.Name.EndsWith("_" + gakkiCD))
                        {
                            if (contentsH < e1.Height)
                            {
                                contentsH = e1.Height;
                            }
                        }
                    }
                    foreach (var c in detail.Controls) // 高さを設定
                    {
                        TextBox e1 = (TextBox)c;
                        // && binds tighter than ||, so the GAKKI_DISP_ test stands on its own.
                        if (e1.Name.StartsWith("NAIYO_CUSTOM_") && e1.Name.EndsWith("_" + gakkiCD) || e1.Name.StartsWith("GAKKI_DISP_" + gakkiCD))
                        {
                            e1.Height = contentsH;
                        }
                    }
                    totalH += contentsH;
                }

                foreach (var c in detail.Controls) // 高さを設定 児童名、出席番号
                {
                    TextBox e2 = (TextBox)c;
                    // E.g. 4 term rows of 0.5 give both boxes 2.0.
                    if (e2.Name.StartsWith("SYUSSEKI_BANGO") || e2.Name.StartsWith("JIDO_NAME"))
                    {
                        e2.Height = totalH;
                    }
                }
            }
            catch (Exception ex)
            {
                LoggerWrap.Warning(ex.Message, ex.StackTrace);
            }
        }


        /// <summary>
        /// grpHeader_BeforePrint
        /// 印刷前に呼ばれる
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void groupHeader_BeforePrint(object sender, EventArgs e)
        {
            // 改ページした後出力されるクラス名、児童名がおかしい事の対応
            string jidoname = this.HIDDEN_JIDO_NAME.Text;

            //学期：2学期　全学期初期表示で別クラスを表示した場合の対策
            this.R_HEAD_BOX_JIDO_NAME.Visible = true;
            // Term name, class name and the student name from the hidden bound box, separated by
            // full-width spaces; this throws if MakeHeaderDetailObject has not stored the cache.
            this.R_HEAD_BOX_JIDO_NAME.Text = _quatetoCache.LeftNaviInfo.GAKKI_NAME + "　" + _quatetoCache.LeftNaviInfo.CLASS_NAME + "　" + jidoname;
            this.R_HEAD_BOX_TEACHER_NAME.Text = _quatetoCache.LoginInfo.TEACHER_NAME;
        }

        #endregion

        /// <summary>
        /// Only forwards to the base class; this class has no resources of its own to free.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            base.Dispose(disposing);
        }

        #region デザイナで生成されたコード

        /// <summary>
        /// Designer layout: A4 landscape, a group header that repeats on each page, and a detail
        /// section that is kept together and wires Format and BeforePrint. The detail height and
        /// print width set here are replaced by MakeHeaderDetailObject.
        /// </summary>
        private void InitializeComponent()
        {
            System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(RptHyokaCustomTypeYourokuItiran));
            this.pageHeader = new PageHeader();
            this.detail = new Detail();
            this.SYUSSEKI_BANGO = new TextBox();
            this.JIDO_NAME = new TextBox();
            this.NAIYO = new TextBox();
            this.BASE_BOX = new TextBox();
            this.pageFooter = new PageFooter();
            this.groupHeader = new GroupHeader();
            this.TITLE = new TextBox();
            this.HEAD_SYUSSEKI_BANGO = new TextBox();
            this.HEAD_JIDO_NAME = new TextBox();
            this.BASE_POS = new TextBox();
            this.HEAD_KOMOKU = new TextBox();
            this.HIDDEN_JIDO_NAME = new TextBox();
            this.HEAD_GAKKI = new TextBox();
            this.R_HEAD_BOX_TEACHER_NAME = new TextBox();
            this.R_HEAD_LABEL_TEACHER_NAME = new TextBox();
            this.R_HEAD_LABEL_TITLE = new TextBox();
            this.R_HEAD_BOX_JIDO_NAME = new TextBox();
            this.R_HEAD_STAMP_1 = new TextBox();
            this.R_HEAD_STAMP_2 = new TextBox();
            this.R_HEAD_STAMP_3 = new TextBox();
            this.R_HEAD_STAMP_4 = new TextBox();
            this.groupFooter = new GroupFooter();
            ((System.ComponentModel.ISupportInitialize)(this.SYUSSEKI_BANGO)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.JIDO_NAME)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.NAIYO)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.BASE_BOX)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.TITLE)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.HEAD_SYUSSEKI_BANGO)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.HEAD_JIDO_NAME)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.BASE_POS)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.HEAD_KOMOKU)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.HIDDEN_JIDO_NAME)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.HEAD_GAKKI)).BeginInit();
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
            this.detail.Controls.AddRange(new ARControl[] {
            this.SYUSSEKI_BANGO,
            this.JIDO_NAME,
            this.NAIYO,
            this.BASE_BOX});
            this.detail.Height = 0.6299213F;
            this.detail.KeepTogether = true;
            this.detail.Name = "detail";
            this.detail.Format += new System.EventHandler(this.detail_Format);
            this.detail.BeforePrint += new System.EventHandler(this.detail_BeforePrint);
            // 
            // SYUSSEKI_BANGO
            // 
            this.SYUSSEKI_BANGO.Border.BottomStyle = BorderLineStyle.Solid;
            this.SYUSSEKI_BANGO.Border.LeftStyle = BorderLineStyle.Solid;
            this.SYUSSEKI_BANGO.Border.RightStyle = BorderLineStyle.Solid;
            this.SYUSSEKI_BANGO.Border.TopStyle = BorderLineStyle.Solid;
            this.SYUSSEKI_BANGO.CanGrow = false;
            this.SYUSSEKI_BANGO.DataField = "SYUSSEKI_BANGO";
            this.SYUSSEKI_BANGO.Height = 0.6299213F;
            this.SYUSSEKI_BANGO.Left = 0F;
            this.SYUSSEKI_BANGO.Name = "SYUSSEKI_BANGO";
            this.SYUSSEKI_BANGO.Style = "font-family: ＭＳ 明朝; font-size: 9pt; font-weight: normal; text-align: center; vertical-align: middle; ddo-char-set: 128";
            this.SYUSSEKI_BANGO.Text = "1";
            this.SYUSSEKI_BANGO.Top = 0F;
            this.SYUSSEKI_BANGO.Width = 0.3149606F;
            // 
            // JIDO_NAME
            // 
            this.JIDO_NAME.Border.BottomStyle = BorderLineStyle.Solid;
            this.JIDO_NAME.Border.LeftStyle = BorderLineStyle.Solid;
            this.JIDO_NAME.Border.RightStyle = BorderLineStyle.Solid;
            this.JIDO_NAME.Border.TopStyle = BorderLineStyle.Solid;
            this.JIDO_NAME.CanGrow = false;
            this.JIDO_NAME.DataField = "JIDO_NAME";
            this.JIDO_NAME.Height = 0.6299213F;
            this.JIDO_NAME.Left = 0.3149607F;
            this.JIDO_NAME.Name = "JIDO_NAME";
            this.JIDO_NAME.Padding = new PaddingEx(10, 0, 0, 0);
            this.JIDO_NAME.Style = "font-family: ＭＳ 明朝; font-size: 9pt; font-weight: normal; text-align: left; vertical-align: middle; ddo-char-set: 128";
            this.JIDO_NAME.Text = "山田　花子";
            this.JIDO_NAME.Top = 0F;
            this.JIDO_NAME.Width = 1.377953F;
            // 
            // NAIYO
            // 
            this.NAIYO.Border.BottomStyle = BorderLineStyle.Solid;
            this.NAIYO.Border.LeftStyle = BorderLineStyle.Solid;
            this.NAIYO.Border.RightStyle = BorderLineStyle.Solid;
            this.NAIYO.Border.TopStyle = BorderLineStyle.Solid;
            this.NAIYO.CanGrow = false;
            this.NAIYO.DataField = "NAIYO";
            this.NAIYO.Height = 0.6299213F;
            this.NAIYO.Left = 2.086614F;
            this.NAIYO.Name = "NAIYO";
            this.NAIYO.Padding = new PaddingEx(1, 1, 1, 1);
            this.NAIYO.Style = "font-family: ＭＳ 明朝; font-size: 9pt; font-weight: normal; text-align: left; vertical-align: top; ddo-char-set: 128";
            this.NAIYO.Text = "A";
            this.NAIYO.Top = 0F;
            this.NAIYO.Visible = false;
            this.NAIYO.Width = 1.496063F;
            // 
            // BASE_BOX
            // 
            this.BASE_BOX.Border.BottomStyle = BorderLineStyle.Solid;
            this.BASE_BOX.Border.LeftStyle = BorderLineStyle.Solid;
            this.BASE_BOX.Border.RightStyle = BorderLineStyle.Solid;
            this.BASE_BOX.Border.TopStyle = BorderLineStyle.Solid;
            this.BASE_BOX.CanGrow = false;
            this.BASE_BOX.DataField = "HYOKA";
            this.BASE_BOX.Height = 0.6299213F;
            this.BASE_BOX.Left = 3.858268F;
            this.BASE_BOX.Name = "BASE_BOX";
            this.BASE_BOX.Style = "font-family: ＭＳ 明朝; font-size: 9pt; font-weight: normal; text-align: center; vertical-align: middle; ddo-char-set: 128";
            this.BASE_BOX.Text = "A";
            this.BASE_BOX.Top = 0F;
            this.BASE_BOX.Visible = false;
            this.BASE_BOX.Width = 0.3149606F;
            // 
            // pageFooter
            // 
            this.pageFooter.Height = 0F;
            this.pageFooter.Name = "pageFooter";
            // 
            // groupHeader
            // 
            this.groupHeader.Controls.AddRange(new ARControl[] {
            this.TITLE,
            this.HEAD_SYUSSEKI_BANGO,
            this.HEAD_JIDO_NAME,
            this.BASE_POS,
            this.HEAD_KOMOKU,
            this.HIDDEN_JIDO_NAME,
            this.HEAD_GAKKI,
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
            this.groupHeader.RepeatStyle = RepeatStyle.OnPageIncludeNoDetail;
            // 
            // TITLE
            // 
            this.TITLE.Border.BottomStyle = BorderLineStyle.Solid;
            this.TITLE.Border.LeftStyle = BorderLineStyle.Solid;
            this.TITLE.Border.RightStyle = BorderLineStyle.Solid;
            this.TITLE.Border.TopStyle = BorderLineStyle.Solid;
            this.TITLE.Height = 0.2992126F;
            this.TITLE.Left = 0F;
            this.TITLE.Name = "TITLE";
            this.TITLE.Style = "font-family: ＭＳ 明朝; font-size: 12pt; font-weight: bold; text-align: center; vertical-align: middle; ddo-char-set: 128";
            this.TITLE.Text = "カ　ス　タ　ム　項　目";
            this.TITLE.Top = 0F;
            this.TITLE.Visible = false;
            this.TITLE.Width = 2.283464F;
            // 
            // HEAD_SYUSSEKI_BANGO
            // 
            this.HEAD_SYUSSEKI_BANGO.Border.BottomStyle = BorderLineStyle.Solid;
            this.HEAD_SYUSSEKI_BANGO.Border.LeftStyle = BorderLineStyle.Solid;
            this.HEAD_SYUSSEKI_BANGO.Border.RightStyle = BorderLineStyle.Solid;
            this.HEAD_SYUSSEKI_BANGO.Border.TopStyle = BorderLineStyle.Solid;
            this.HEAD_SYUSSEKI_BANGO.CanGrow = false;
            this.HEAD_SYUSSEKI_BANGO.Height = 0.2362205F;
            this.HEAD_SYUSSEKI_BANGO.Left = 0F;
            this.HEAD_SYUSSEKI_BANGO.Name = "HEAD_SYUSSEKI_BANGO";
            this.HEAD_SYUSSEKI_BANGO.Style = "background-color: #C0FFFF; font-family: ＭＳ 明朝; font-size: 9pt; font-weight: normal; text-align: center; text-justify: auto; vertical-align: middle; ddo-char-set: 128; ddo-font-vertical: none";
            this.HEAD_SYUSSEKI_BANGO.Text = "番号";
            this.HEAD_SYUSSEKI_BANGO.Top = 0.6299213F;
            this.HEAD_SYUSSEKI_BANGO.Width = 0.3149606F;
            // 
            // HEAD_JIDO_NAME
            // 
            this.HEAD_JIDO_NAME.Border.BottomStyle = BorderLineStyle.Solid;
            this.HEAD_JIDO_NAME.Border.LeftStyle = BorderLineStyle.Solid;
            this.HEAD_JIDO_NAME.Border.RightStyle = BorderLineStyle.Solid;
            this.HEAD_JIDO_NAME.Border.TopStyle = BorderLineStyle.Solid;
            this.HEAD_JIDO_NAME.Height = 0.2362205F;
            this.HEAD_JIDO_NAME.Left = 0.3149606F;
            this.HEAD_JIDO_NAME.Name = "HEAD_JIDO_NAME";
            this.HEAD_JIDO_NAME.Style = "background-color: #C0FFFF; font-family: ＭＳ 明朝; font-size: 9pt; font-weight: normal; text-align: center; vertical-align: middle; ddo-char-set: 128";
            this.HEAD_JIDO_NAME.Text = "名前";
            this.HEAD_JIDO_NAME.Top = 0.6299213F;
            this.HEAD_JIDO_NAME.Width = 1.377953F;
            // 
            // BASE_POS
            // 
            this.BASE_POS.Border.BottomStyle = BorderLineStyle.Solid;
            this.BASE_POS.Border.LeftStyle = BorderLineStyle.Solid;
            this.BASE_POS.Border.RightStyle = BorderLineStyle.Solid;
            this.BASE_POS.Border.TopStyle = BorderLineStyle.Solid;
            this.BASE_POS.CanGrow = false;
            this.BASE_POS.Height = 0.2F;
            this.BASE_POS.Left = 2.086614F;
            this.BASE_POS.MultiLine = false;
            this.BASE_POS.Name = "BASE_POS";
            this.BASE_POS.Style = "background-color: Gray; color: White; font-size: 10pt; text-align: center; vertical-align: middle; white-space: nowrap";
            this.BASE_POS.Text = "基準";
            this.BASE_POS.Top = 0F;
            this.BASE_POS.Visible = false;
            this.BASE_POS.Width = 1.259843F;
            // 
            // HEAD_KOMOKU
            // 
            this.HEAD_KOMOKU.Border.BottomStyle = BorderLineStyle.Solid;
            this.HEAD_KOMOKU.Border.LeftStyle = BorderLineStyle.Solid;
            this.HEAD_KOMOKU.Border.RightStyle = BorderLineStyle.Solid;
            this.HEAD_KOMOKU.Border.TopStyle = BorderLineStyle.Solid;
            this.HEAD_KOMOKU.CanGrow = false;
            this.HEAD_KOMOKU.Height = 0.2362205F;
            this.HEAD_KOMOKU.Left = 2.086614F;
            this.HEAD_KOMOKU.Name = "HEAD_KOMOKU";
            this.HEAD_KOMOKU.Style = "background-color: #C0FFFF; font-family: ＭＳ 明朝; font-size: 9pt; font-weight: normal; text-align: center; text-justify: auto; vertical-align: middle; ddo-char-set: 128; ddo-font-vertical: none";
            this.HEAD_KOMOKU.Text = "カスタム項目１";
            this.HEAD_KOMOKU.Top = 0.6299213F;
            this.HEAD_KOMOKU.Visible = false;
            this.HEAD_KOMOKU.Width = 1.811024F;
            // 
            // HIDDEN_JIDO_NAME
            // 
            this.HIDDEN_JIDO_NAME.Border.BottomStyle = BorderLineStyle.Solid;
            this.HIDDEN_JIDO_NAME.Border.LeftStyle = BorderLineStyle.Solid;
            this.HIDDEN_JIDO_NAME.Border.RightStyle = BorderLineStyle.Solid;
            this.HIDDEN_JIDO_NAME.Border.TopStyle = BorderLineStyle.Solid;
            this.HIDDEN_JIDO_NAME.CanGrow = false;
            this.HIDDEN_JIDO_NAME.DataField = "JIDO_NAME";
            this.HIDDEN_JIDO_NAME.Height = 0.2992126F;
            this.HIDDEN_JIDO_NAME.Left = 0F;
            this.HIDDEN_JIDO_NAME.Name = "HIDDEN_JIDO_NAME";
            this.HIDDEN_JIDO_NAME.Padding = new PaddingEx(10, 0, 0, 0);
            this.HIDDEN_JIDO_NAME.Style = "font-size: 9pt; font-weight: normal; text-align: left; vertical-align: middle; ddo-char-set: 1";
            this.HIDDEN_JIDO_NAME.Text = "山田　花子";
            this.HIDDEN_JIDO_NAME.Top = 0F;
            this.HIDDEN_JIDO_NAME.Visible = false;
            this.HIDDEN_JIDO_NAME.Width = 0.9334646F;
            // 
            // HEAD_GAKKI
            // 
            this.HEAD_GAKKI.Border.BottomStyle = BorderLineStyle.Solid;
            this.HEAD_GAKKI.Border.LeftStyle = BorderLineStyle.Solid;
            this.HEAD_GAKKI.Border.RightStyle = BorderLineStyle.Solid;
            this.HEAD_GAKKI.Border.TopStyle = BorderLineStyle.Solid;
            this.HEAD_GAKKI.CanGrow = false;
            this.HEAD_GAKKI.Height = 0.2362205F;
            this.HEAD_GAKKI.Left = 1.692914F;
            this.HEAD_GAKKI.Name = "HEAD_GAKKI";
            this.HEAD_GAKKI.Style = "background-color: #C0FFFF; font-family: ＭＳ 明朝; font-size: 9pt; font-weight: normal; text-align: center; text-justify: auto; vertical-align: middle; ddo-char-set: 128; ddo-font-vertical: none";
            this.HEAD_GAKKI.Text = "学期";
            this.HEAD_GAKKI.Top = 0.6299213F;
            this.HEAD_GAKKI.Width = 0.3937008F;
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
            this.R_HEAD_BOX_TEACHER_NAME.Padding = new PaddingEx(4, 0, 0, 0);
            this.R_HEAD_BOX_TEACHER_NAME.Style = "color: Black; font-family: ＭＳ 明朝; font-size: 9.75pt; text-align: left; vertical-align: middle; white-space: nowrap";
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
            this.R_HEAD_LABEL_TEACHER_NAME.Style = "color: Black; font-family: ＭＳ 明朝; font-size: 9.75pt; text-align: center; vertical-align: middle; white-space: nowrap";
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
            this.R_HEAD_LABEL_TITLE.Style = "color: Black; font-family: ＭＳ 明朝; font-size: 12pt; text-align: center; vertical-align: middle; white-space: nowrap";
            this.R_HEAD_LABEL_TITLE.Text = "学　習　の　記　録";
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
            this.R_HEAD_BOX_JIDO_NAME.Padding = new PaddingEx(4, 0, 0, 0);
            this.R_HEAD_BOX_JIDO_NAME.Style = "color: Black; font-family: ＭＳ 明朝; font-size: 9.75pt; text-align: left; vertical-align: middle; white-space: nowrap";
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
            this.R_HEAD_STAMP_1.Style = "color: Black; font-size: 12pt; text-align: center; vertical-align: middle; white-space: nowrap";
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
            this.R_HEAD_STAMP_2.Style = "color: Black; font-size: 12pt; text-align: center; vertical-align: middle; white-space: nowrap";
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
            this.R_HEAD_STAMP_4.Border.BottomStyle = BorderLineStyle.Solid;
            this.R_HEAD_STAMP_4.Border.LeftStyle = BorderLineStyle.Solid;
            this.R_HEAD_STAMP_4.Border.RightStyle = BorderLineStyle.Solid;
            this.R_HEAD_STAMP_4.Border.TopStyle = BorderLineStyle.Solid;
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
            // groupFooter
            // 
            this.groupFooter.Height = 0F;
            this.groupFooter.Name = "groupFooter";
            // 
            // RptHyokaCustomTypeYourokuItiran
            // 
            this.MasterReport = false;
            this.PageSettings.DefaultPaperSize = false;
            this.PageSettings.Margins.Bottom = 0.1968504F;
            this.PageSettings.Margins.Left = 0.492126F;
            this.PageSettings.Margins.Right = 0.1968504F;
            this.PageSettings.Margins.Top = 0.1968504F;
            this.PageSettings.Orientation = PageOrientation.Landscape;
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
            ((System.ComponentModel.ISupportInitialize)(this.JIDO_NAME)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.NAIYO)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.BASE_BOX)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.TITLE)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.HEAD_SYUSSEKI_BANGO)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.HEAD_JIDO_NAME)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.BASE_POS)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.HEAD_KOMOKU)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.HIDDEN_JIDO_NAME)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.HEAD_GAKKI)).EndInit();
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
