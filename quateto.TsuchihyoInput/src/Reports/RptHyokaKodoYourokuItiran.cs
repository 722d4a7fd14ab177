/*
 * Builds a printable grid of behavior-record grades, one block of term rows per pupil and one
 * column per active item. The caller runs MakeHeaderDetailObject before the report runs. It
 * filters the fixed term table by the current settings, clones the hidden BASE_BOX and KANTEN_NAME
 * templates into term-label, item-heading and grade cells, and sizes the detail section and print
 * width. The cells bind to fields named "GAKKI_DISP_{term}" and "HYOKA_{item}_{term}". While
 * rendering, detail_Format shades alternate rows and recolors grade text, and
 * groupHeader_BeforePrint fills the header from the cache that MakeHeaderDetailObject stores, so
 * that method must run first.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using GrapeCity.ActiveReports;
using GrapeCity.ActiveReports.Document.Section;
using quateto.Common.Logics;
using zaltaZo.Base.Extensions;
using zaltaZo.Common.Extensions;
using zaltaZo.Data.Entities;
using zaltaZo.Data;
using zaltaZo;
using zaltaZo.Common.Utils;
using zaltaZo.Data.Constants;
using zaltaZo.Data.Enums;
using GrapeCity.ActiveReports.Document;
using GrapeCity.ActiveReports.SectionReportModel;

namespace quateto.TsuchihyoInput.Reports
{
    /// <summary>
    /// 行動の記録一覧(個人別評価)帳票
    /// </summary>
    public class RptHyokaKodoYourokuItiran : SectionReport
    {
        /// <summary>
        /// 印刷時に縮小するかどうかを指定するプロパティ
        /// </summary>
        public bool IsReduce { get; set; }

        /// <summary>
        /// 印刷時のタイトルを指定するプロパティ
        /// </summary>
        public string TitleName { get; set; }
        /// <summary>
        /// 印刷時の画面モードを指定するプロパティ
        /// </summary>
        public PAGE_INPUT_TYPE PageType { get; set; } 


        /// <summary>
        /// 学期
        /// （要録,1学期,2学期,3学期,要録,前期,後期）
        /// </summary>
        private GakkiData[] _gakkiList = new GakkiData[]{
            new GakkiData(){ GAKKI_TYPE_CD = 3 , GAKKI_CD = Constants.GakkiCdYouroku, GAKKI_NAME = "要録" },
            new GakkiData(){ GAKKI_TYPE_CD = 3 , GAKKI_CD = 1, GAKKI_NAME = "1学期" },
            new GakkiData(){ GAKKI_TYPE_CD = 3 , GAKKI_CD = 2, GAKKI_NAME = "2学期" },
            new GakkiData(){ GAKKI_TYPE_CD = 3 , GAKKI_CD = 3, GAKKI_NAME = "3学期" },
            new GakkiData(){ GAKKI_TYPE_CD = 2 , GAKKI_CD = Constants.GakkiCdYouroku, GAKKI_NAME = "要録" },
            new GakkiData(){ GAKKI_TYPE_CD = 2 , GAKKI_CD = 4, GAKKI_NAME = "前期" },
            new GakkiData(){ GAKKI_TYPE_CD = 2 , GAKKI_CD = 5, GAKKI_NAME = "後期" }                         
        };            
        /// <summary>Logic between FormCommon and this Report</summary>
        private FormCommonLogic FormCommonLogic = new FormCommonLogic();

        /// <summary>Logic between FormCommon and this Report</summary>
        private ReportBaseLogic ReportBaseLogic = new ReportBaseLogic(BLCLSID.ReportBaseLogic);


        /// <summary>
        /// 右端の余白幅
        /// </summary>
        private const float KANTEN_WIDTH = 0.35f;
        
        /// <summary>
        /// 行の高さ
        /// </summary>
        private const float ROW_HEIGHT = 0.5f;
        
        /// <summary>
        /// 項目数
        /// </summary>
        private const float KANTEN_COUNT = 6f;
        
        /// <summary>
        /// 編集時の項目数
        /// </summary>
        private const float KANTEN_DEF = 3f;
        
        /// <summary>
        /// Row
        /// </summary>
        private int m_Row;


        /// <summary>
        /// タイトル
        /// </summary>
        private string _title;

        /// <summary>
        /// _quatetoCache
        /// </summary>
        private AppCache _quatetoCache;

        /// <summary>
        /// コンストラクタ
        /// </summary>
        public RptHyokaKodoYourokuItiran()
        {
            InitializeComponent();
        }

        /// <summary>
        /// ヘッダーとデータ行を作成する
        /// </summary>
        /// <param name="kodoTypeData">学習行動種別</param>
        /// <param name="totalCountOfKanten">観点別の集計数</param>
        /// <param name="setting">現在の設定値</param>
        /// <param name="hanamaruCache">HANAMARU共有データ</param>
        public void MakeHeaderDetailObject(List<UserCustomKomokuData> kodoTypeData, List<int[]> totalCountOfKanten, CurrentSettingValues setting, AppCache hanamaruCache)
        {
            // groupHeader_BeforePrint reads this cache on every header print, so this method has
            // to be called before the report is run.
            _quatetoCache = hanamaruCache;        

            _title = TitleName;
            this.R_HEAD_LABEL_TITLE.Text = TitleName;
            // This text is only the initial value; groupHeader_BeforePrint replaces it with term
            // name, class name and pupil name on each header print.
            this.R_HEAD_BOX_JIDO_NAME.Text = ("要録" + "　" + hanamaruCache.LeftNaviInfo.CLASS_NAME);

            this.R_HEAD_BOX_TEACHER_NAME.Text = hanamaruCache.LoginInfo.TEACHER_NAME;
            // DispGakkiAll == GAKKI_ALL keeps only the yearly-record row (GAKKI_CD 99) of the
            // current term system. Otherwise every row whose GAKKI_TYPE_CD matches
            // setting.GakkiseiCd is kept, so type 3 gives 4 rows and type 2 gives 3. If GakkiseiCd
            // matches no entry, the list is empty and no rows or value cells are built.
            var ar = (setting.DispGakkiAll == DISP_GAKKI_ALL.GAKKI_ALL)? _gakkiList.Where(q => q.GAKKI_TYPE_CD == setting.GakkiseiCd && q.GAKKI_CD == Constants.GakkiCdYouroku).ToList():_gakkiList.Where(q => q.GAKKI_TYPE_CD == setting.GakkiseiCd).ToList();                

            // The term-row count per pupil drives the heights of the number, name and detail
            // areas. For example, a three-term system without the yearly-only setting gives 4
            // rows, so 4 × 0.1811024 ≈ 0.7244 inches.
            int gakkiRowCount = ar.Count();

            // x of the first item column, 2.165354 from the designer; it moves right by one
            // BASE_BOX width per item.
            var tx_Left = this.TANGEN_COUNT.Left;
            TextBox obj = null;

            // y starts at BASE_BOX.Top (0) and moves down one BASE_BOX height per term row.
            var y = this.BASE_BOX.Top;

            {
                // Adds one term-label cell per kept term in the HEAD_GAKKI column, stacked top to
                // bottom. For example, term 1 gets the name and data field "GAKKI_DISP_1".
                foreach ( var gakki in ar.ToList() )
                {
                    int GakkiCd = gakki.GAKKI_CD;
                    string GakkiCd_ = GakkiCd.ToString();
                    obj = new TextBox();
                    // Name is excluded from the copy so each clone keeps its own unique name.
                    // BASE_BOX is designed invisible, so the clone must be made visible explicitly
                    // below.
                    obj.CopyFromObject(BASE_BOX, new[] { "Name" });
                    obj.Border.CopyFromObject(BASE_BOX.Border, new[] { "Name" });
                    obj.Name = "GAKKI_DISP_" + GakkiCd_;
                    obj.DataField = obj.Name;
                    obj.Left = HEAD_GAKKI.Left;
                    obj.Top = y;
                    obj.Width = HEAD_GAKKI.Width;
                    obj.Visible = true;
                    this.detail.Controls.Add(obj);
                    y += BASE_BOX.Height;
                }
                // The number and name cells are stretched to span every term row of one pupil.
                SYUSSEKI_BANGO.Height = BASE_BOX.Height * gakkiRowCount;
                JIDO_NAME.Height = SYUSSEKI_BANGO.Height;

                int col = 0;
                // Same cyan as the designer's #C0FFFF heading cells.
                Color bcolor = Color.FromArgb(192,255,255);
                {
                    // Only items with IS_USE == 1 become columns, ordered by ORDERNO; an empty
                    // result leaves only the number, name and term columns.
                    var kodolist = kodoTypeData.Where( q => q.IS_USE == 1 ).OrderBy( o => o.ORDERNO ).ToList();
                    foreach ( var item in kodolist )
                    {
                        int Custom_type_cd = item.CUSTOM_TYPE_CD;
                        string Custom_type_cd_ = Custom_type_cd.ToString("0");
                        obj = new TextBox();
                        obj.CopyFromObject(this.KANTEN_NAME, new[] { "Name" });
                        obj.Border.CopyFromObject(this.KANTEN_NAME.Border, new[] { "Name" });
                        obj.Name = "HEAD_KANTEN_" + Custom_type_cd_;
                        // The heading text comes from the item name through VerticalWrite; a null
                        // result becomes an empty string.
                        obj.Text = item.CUSTOM_TYPE_NAME.VerticalWrite() ?? "";
                        obj.Left = tx_Left;
                        obj.BackColor = bcolor;
                        obj.Visible = true;
                        this.groupHeader.Controls.Add(obj);
                        // Resets y to the top row (JIDO_NAME.Top, 0), so each column's grade cells
                        // line up with the term labels built above.
                        y = JIDO_NAME.Top;
                        foreach ( var cols in ar.ToList() )
                        {
                            int gakkiCd = cols.GAKKI_CD;
                            string gakkiCdStr = gakkiCd.ToString();
                            obj = new TextBox();
                            obj.CopyFromObject(BASE_BOX, new[] { "Name" });
                            obj.Border.CopyFromObject(BASE_BOX.Border, new[] { "Name" });
                            // For item 5 and term 2 this gives "HYOKA_5_2". SetTextABC picks cells
                            // for grade coloring by the "HYOKA_" part of the name.
                            obj.Name = "HYOKA_" + Custom_type_cd_ + "_" + gakkiCdStr;
                            obj.DataField = obj.Name;
                            obj.Left = tx_Left;
                            obj.Top = y;
                            obj.Visible = true;
                            this.detail.Controls.Add( obj );
                            y += BASE_BOX.Height;
                        }

                        col++;
                        tx_Left += BASE_BOX.Width;
                    }

                    // One detail band holds all term rows of a pupil, so its height is rows × row
                    // height.
                    this.detail.Height =  BASE_BOX.Height * gakkiRowCount;

                    // TITLE ends at the right edge of the last item column. For 3 items that is
                    // 2.165354 + 3 × 0.3149606 ≈ 3.110236 inches.
                    TITLE.Width = tx_Left;
                    tx_Left += KANTEN_WIDTH;

                    //REPORTのサイズを設定
                    PrintWidth = tx_Left + KANTEN_WIDTH;

                    // 19.25 cm ≈ 7.5787 inches is the minimum print width, so the 3.81-inch
                    // example is widened to 7.5787.
                    if (PrintWidth < CmToInch(19.25f))
                    {
                        PrintWidth = CmToInch(19.25f);
                    }
                }
            }
        }

        /// <summary>Detail.Format</summary>
        /// <param name="sender">sender</param>
        /// <param name="e">e</param>
        private void detail_Format(object sender, EventArgs e)
        {
            //1行毎にセル色の濃淡対応
            m_Row++;
            // m_Row counts every formatted detail band over the whole run and is not reset. Odd
            // counts get grey (239,239,239) and even counts get white, so the first pupil is grey.
            Color myColor = Color.White;
            if (m_Row % 2 == 0)
                myColor = Color.White;
            else
                myColor = Color.FromArgb(239, 239, 239);
            // The shade goes on every TextBox in the detail section, including the number and name
            // cells. The same pass also sets the foreground color of HYOKA_ cells.
            SetTextABC(this.detail.Controls, "KANITAI_06_", myColor);
        }

        /// <summary>
        /// 指定したコントロールのテキストボックスの色を設定する
        /// </summary>
        /// <param name="cts">リストの要素(最初はページ全体)</param>
        /// <param name="cl">背景色</param>
        protected void SetTextBackColor( ControlCollection cts , Color cl )
        {
            TextBox obj;

            // Only direct members of the collection are visited; nested controls and non-TextBox
            // controls are left unchanged.
            foreach ( ARControl ctl in cts )
            {
                if ( ctl is TextBox )
                {
                    obj = (TextBox) ctl;
                    obj.BackColor = cl;
                }
            }
        }

        /// <summary>
        /// 指定したコントロールのテキストを変換する
        /// </summary>
        /// <param name="cts">リストの要素(最初はページ全体)</param>
        /// <param name="fieldName">変換対象のフィールド名の接頭辞</param>
        /// <param name="cl">背景色</param>
        protected void SetTextABC( ControlCollection cts , string fieldName , Color? cl = null )
        {
            // For each TextBox it sets the optional back color. If the name starts with fieldName
            // and the value parses as a number, it writes the rounded label into the sibling
            // control "STR_" + name; other NaN text is blanked, and HYOKA_ cells get a grade
            // color.
            TextBox obj;
            float val;

            foreach ( ARControl ctl in cts )
            {
                if ( ctl is TextBox )
                {
                    obj = (TextBox) ctl;
                    if ( cl.HasValue )
                        obj.BackColor = cl.Value;

                    // A failure on one control (sibling lookup, cast or label index) is logged as
                    // a warning and the loop goes on with the next control.
                    try
                    {
                        //項目のフィールド名から、いずれかの項目群(KANITAI_NO_XXX)に
                        //パターンマッチする場合
                        if ( obj.Name.StartsWith( fieldName ) )
                        {
                            if ( obj != null &&
                                 obj.Value != DBNull.Value && obj.Value != null )
                            {
                                val = 0;

                                // float.TryParse accepts "NaN", so that text is rejected first.
                                // Rounding is half up through Floor(val + 0.5): 2.4 selects index
                                // 2 and 2.5 selects index 3.
                                if ( !obj.Value.ToString().StartsWith( "NaN" ) &&
                                     float.TryParse( obj.Value.ToString(), out val ) )
                                {
                                    ((TextBox) cts[ "STR_" + obj.Name ]).Text =
                                        Constants.KANITAI_TYPE_NAME[ (int) Math.Floor( val + 0.5 ) ];
                                }
                            }
                        }
                        // NaNが表示されているのをブランクにする
                        else if (obj.Value != null && obj.Value.ToString().StartsWith("NaN"))
                        {
                            // Only controls outside the fieldName prefix reach this branch;
                            // matching controls with NaN are left as they are.
                            obj.Text = "";
                        }

                        // Contains rather than StartsWith, so any name holding "HYOKA_" is
                        // matched. The color comes from the value's text through GetColorOfABC.
                        if (obj.Name.Contains("HYOKA_") && obj != null && !obj.Value.IsNullValue())
                        {
                                obj.ForeColor = this.ReportBaseLogic.GetColorOfABC(obj.Value.ToString());
                        }
                    }
                    catch ( Exception ex )
                    {
                        LoggerWrap.Warning( ex.Message , ex.StackTrace );
                    }
                }
            }
        }

        /// <summary>
        /// Handles the BeforePrint event of the groupHeader control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="System.EventArgs"/> instance containing the event data.</param>
        private void groupHeader_BeforePrint(object sender, EventArgs e)
        {
            // The group header repeats on each page (OnPageIncludeNoDetail), so these values are
            // refreshed each time it prints.
            R_HEAD_LABEL_TITLE.Text = TitleName; 
            R_HEAD_BOX_JIDO_NAME.Visible = true;
            // HIDDEN_JIDO_NAME is bound to the JIDO_NAME field, so it supplies the current pupil's
            // name for the header line.
            this.R_HEAD_BOX_JIDO_NAME.Text =  this._quatetoCache.LeftNaviInfo.GAKKI_NAME + "　" + _quatetoCache.LeftNaviInfo.CLASS_NAME + "　" + HIDDEN_JIDO_NAME.Text;
            R_HEAD_BOX_TEACHER_NAME.Text = _quatetoCache.LoginInfo.TEACHER_NAME;
        }

        protected override void Dispose( bool disposing )
        {
            base.Dispose(disposing);
        }
        #region ActiveReports Designer generated code
    private GrapeCity.ActiveReports.SectionReportModel.PageHeader pageHeader;
    private GrapeCity.ActiveReports.SectionReportModel.Detail detail;
    private GrapeCity.ActiveReports.SectionReportModel.PageFooter pageFooter;
    private GrapeCity.ActiveReports.SectionReportModel.GroupHeader groupHeader;
    private GrapeCity.ActiveReports.SectionReportModel.GroupFooter groupFooter;
    private GrapeCity.ActiveReports.SectionReportModel.TextBox TITLE;
    private GrapeCity.ActiveReports.SectionReportModel.TextBox SYUSSEKI_BANGO;
    private GrapeCity.ActiveReports.SectionReportModel.TextBox JIDO_NAME;
    private GrapeCity.ActiveReports.SectionReportModel.TextBox HEAD_SYUSSEKI_BANGO;
    private GrapeCity.ActiveReports.SectionReportModel.TextBox HEAD_ITEM;
    private GrapeCity.ActiveReports.SectionReportModel.TextBox HEAD_JIDO_NAME;
    private GrapeCity.ActiveReports.SectionReportModel.TextBox TANGEN_COUNT;
    /// <summary>
    /// This hidden template is cloned into each item heading by MakeHeaderDetailObject; its size,
    /// vertical font style and padding carry over to the clones.
    /// </summary>
    private GrapeCity.ActiveReports.SectionReportModel.TextBox KANTEN_NAME;
    /// <summary>
    /// This hidden template is cloned into every term-label and grade cell; its width and height
    /// set the grid's column width and row height.
    /// </summary>
    private GrapeCity.ActiveReports.SectionReportModel.TextBox BASE_BOX;
    private GrapeCity.ActiveReports.SectionReportModel.TextBox HIDDEN_JIDO_NAME;
    private GrapeCity.ActiveReports.SectionReportModel.ReportHeader reportHeader;
    private GrapeCity.ActiveReports.SectionReportModel.ReportFooter reportFooter;
    private GrapeCity.ActiveReports.SectionReportModel.TextBox HEAD_GAKKI;
    private GrapeCity.ActiveReports.SectionReportModel.TextBox R_HEAD_BOX_TEACHER_NAME;
    private GrapeCity.ActiveReports.SectionReportModel.TextBox R_HEAD_LABEL_TEACHER_NAME;
    private GrapeCity.ActiveReports.SectionReportModel.TextBox R_HEAD_LABEL_TITLE;
    private GrapeCity.ActiveReports.SectionReportModel.TextBox R_HEAD_BOX_JIDO_NAME;
    private GrapeCity.ActiveReports.SectionReportModel.TextBox R_HEAD_STAMP_1;
    private GrapeCity.ActiveReports.SectionReportModel.TextBox R_HEAD_STAMP_2;
    private GrapeCity.ActiveReports.SectionReportModel.TextBox R_HEAD_STAMP_3;
    private GrapeCity.ActiveReports.SectionReportModel.TextBox R_HEAD_STAMP_4;

    /// <summary>
    /// Sets up an A4 landscape page. The designer PrintWidth of 11.1811 is replaced by
    /// MakeHeaderDetailObject, which computes the width from the item count.
    /// </summary>
    private void InitializeComponent() {
      System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(RptHyokaKodoYourokuItiran));
      this.pageHeader = new GrapeCity.ActiveReports.SectionReportModel.PageHeader();
      this.detail = new GrapeCity.ActiveReports.SectionReportModel.Detail();
      this.SYUSSEKI_BANGO = new GrapeCity.ActiveReports.SectionReportModel.TextBox();
      this.JIDO_NAME = new GrapeCity.ActiveReports.SectionReportModel.TextBox();
      this.BASE_BOX = new GrapeCity.ActiveReports.SectionReportModel.TextBox();
      this.pageFooter = new GrapeCity.ActiveReports.SectionReportModel.PageFooter();
      this.groupHeader = new GrapeCity.ActiveReports.SectionReportModel.GroupHeader();
      this.TITLE = new GrapeCity.ActiveReports.SectionReportModel.TextBox();
      this.HIDDEN_JIDO_NAME = new GrapeCity.ActiveReports.SectionReportModel.TextBox();
      this.HEAD_SYUSSEKI_BANGO = new GrapeCity.ActiveReports.SectionReportModel.TextBox();
      this.HEAD_ITEM = new GrapeCity.ActiveReports.SectionReportModel.TextBox();
      this.HEAD_JIDO_NAME = new GrapeCity.ActiveReports.SectionReportModel.TextBox();
      this.TANGEN_COUNT = new GrapeCity.ActiveReports.SectionReportModel.TextBox();
      this.KANTEN_NAME = new GrapeCity.ActiveReports.SectionReportModel.TextBox();
      this.HEAD_GAKKI = new GrapeCity.ActiveReports.SectionReportModel.TextBox();
      this.groupFooter = new GrapeCity.ActiveReports.SectionReportModel.GroupFooter();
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
      ((System.ComponentModel.ISupportInitialize)(this.SYUSSEKI_BANGO)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.JIDO_NAME)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.BASE_BOX)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.TITLE)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.HIDDEN_JIDO_NAME)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.HEAD_SYUSSEKI_BANGO)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.HEAD_ITEM)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.HEAD_JIDO_NAME)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.TANGEN_COUNT)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.KANTEN_NAME)).BeginInit();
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
      this.detail.Controls.AddRange(new GrapeCity.ActiveReports.SectionReportModel.ARControl[] {
            this.SYUSSEKI_BANGO,
            this.JIDO_NAME,
            this.BASE_BOX});
      this.detail.Height = 0.1811024F;
      this.detail.Name = "detail";
      this.detail.Format += new System.EventHandler(this.detail_Format);
      // 
      // SYUSSEKI_BANGO
      // 
      this.SYUSSEKI_BANGO.Border.BottomStyle = GrapeCity.ActiveReports.BorderLineStyle.Solid;
      this.SYUSSEKI_BANGO.Border.LeftStyle = GrapeCity.ActiveReports.BorderLineStyle.Solid;
      this.SYUSSEKI_BANGO.Border.RightStyle = GrapeCity.ActiveReports.BorderLineStyle.Solid;
      this.SYUSSEKI_BANGO.Border.TopStyle = GrapeCity.ActiveReports.BorderLineStyle.Solid;
      this.SYUSSEKI_BANGO.DataField = "SYUSSEKI_BANGO";
      this.SYUSSEKI_BANGO.Height = 0.1811024F;
      this.SYUSSEKI_BANGO.Left = 0F;
      this.SYUSSEKI_BANGO.Name = "SYUSSEKI_BANGO";
      this.SYUSSEKI_BANGO.Style = "font-family: ＭＳ 明朝; font-size: 9pt; font-weight: normal; text-align: center; vert" +
          "ical-align: middle; ddo-char-set: 128";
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
      this.JIDO_NAME.Height = 0.1811024F;
      this.JIDO_NAME.Left = 0.3149607F;
      this.JIDO_NAME.Name = "JIDO_NAME";
      this.JIDO_NAME.Padding = new GrapeCity.ActiveReports.PaddingEx(10, 0, 0, 0);
      this.JIDO_NAME.Style = "font-family: ＭＳ 明朝; font-size: 9pt; font-weight: normal; text-align: left; verti" +
          "cal-align: middle; ddo-char-set: 128";
      this.JIDO_NAME.Text = "山田　太郎";
      this.JIDO_NAME.Top = 0F;
      this.JIDO_NAME.Width = 1.377953F;
      // 
      // BASE_BOX
      // 
      this.BASE_BOX.Border.BottomStyle = GrapeCity.ActiveReports.BorderLineStyle.Solid;
      this.BASE_BOX.Border.LeftStyle = GrapeCity.ActiveReports.BorderLineStyle.Solid;
      this.BASE_BOX.Border.RightStyle = GrapeCity.ActiveReports.BorderLineStyle.Solid;
      this.BASE_BOX.Border.TopStyle = GrapeCity.ActiveReports.BorderLineStyle.Solid;
      this.BASE_BOX.CanGrow = false;
      this.BASE_BOX.DataField = "TOKUTEN";
      this.BASE_BOX.Height = 0.1811024F;
      this.BASE_BOX.Left = 2.165354F;
      this.BASE_BOX.Name = "BASE_BOX";
      this.BASE_BOX.Style = "font-family: ＭＳ 明朝; font-size: 9pt; font-weight: normal; text-align: center; vert" +
          "ical-align: middle; ddo-char-set: 128";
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
      this.groupHeader.Controls.AddRange(new GrapeCity.ActiveReports.SectionReportModel.ARControl[] {
            this.TITLE,
            this.HIDDEN_JIDO_NAME,
            this.HEAD_SYUSSEKI_BANGO,
            this.HEAD_ITEM,
            this.HEAD_JIDO_NAME,
            this.TANGEN_COUNT,
            this.KANTEN_NAME,
            this.HEAD_GAKKI,
            this.R_HEAD_BOX_TEACHER_NAME,
            this.R_HEAD_LABEL_TEACHER_NAME,
            this.R_HEAD_LABEL_TITLE,
            this.R_HEAD_BOX_JIDO_NAME,
            this.R_HEAD_STAMP_1,
            this.R_HEAD_STAMP_2,
            this.R_HEAD_STAMP_3,
            this.R_HEAD_STAMP_4});
      this.groupHeader.Height = 2.440945F;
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
      this.TITLE.Text = "行　動　の　記　録";
      this.TITLE.Top = 0F;
      this.TITLE.Visible = false;
      this.TITLE.Width = 1.889764F;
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
      this.HIDDEN_JIDO_NAME.Style = "font-family: ＭＳ 明朝; font-size: 9pt; font-weight: normal; text-align: left; verti" +
          "cal-align: middle; ddo-char-set: 128";
      this.HIDDEN_JIDO_NAME.Text = "山田　太郎";
      this.HIDDEN_JIDO_NAME.Top = 0F;
      this.HIDDEN_JIDO_NAME.Visible = false;
      this.HIDDEN_JIDO_NAME.Width = 0.9334646F;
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
      this.HEAD_SYUSSEKI_BANGO.Style = "background-color: #C0FFFF; font-family: ＭＳ 明朝; font-size: 9pt; font-weight: norm" +
          "al; text-align: center; text-justify: auto; vertical-align: middle; ddo-char-set" +
          ": 128; ddo-font-vertical: none";
      this.HEAD_SYUSSEKI_BANGO.Text = "番号";
      this.HEAD_SYUSSEKI_BANGO.Top = 2.204724F;
      this.HEAD_SYUSSEKI_BANGO.Width = 0.3149606F;
      // 
      // HEAD_ITEM
      // 
      this.HEAD_ITEM.Border.BottomStyle = GrapeCity.ActiveReports.BorderLineStyle.Solid;
      this.HEAD_ITEM.Border.LeftStyle = GrapeCity.ActiveReports.BorderLineStyle.Solid;
      this.HEAD_ITEM.Border.RightStyle = GrapeCity.ActiveReports.BorderLineStyle.Solid;
      this.HEAD_ITEM.Border.TopStyle = GrapeCity.ActiveReports.BorderLineStyle.Solid;
      this.HEAD_ITEM.Height = 1.574803F;
      this.HEAD_ITEM.Left = 0F;
      this.HEAD_ITEM.Name = "HEAD_ITEM";
      this.HEAD_ITEM.Style = "background-color: #C0FFFF; font-family: ＭＳ 明朝; font-size: 9pt; font-weight: norm" +
          "al; text-align: center; vertical-align: middle; ddo-char-set: 128";
      this.HEAD_ITEM.Text = "教科名";
      this.HEAD_ITEM.Top = 0.6299213F;
      this.HEAD_ITEM.Width = 2.165354F;
      // 
      // HEAD_JIDO_NAME
      // 
      this.HEAD_JIDO_NAME.Border.BottomStyle = GrapeCity.ActiveReports.BorderLineStyle.Solid;
      this.HEAD_JIDO_NAME.Border.LeftStyle = GrapeCity.ActiveReports.BorderLineStyle.Solid;
      this.HEAD_JIDO_NAME.Border.RightStyle = GrapeCity.ActiveReports.BorderLineStyle.Solid;
      this.HEAD_JIDO_NAME.Border.TopStyle = GrapeCity.ActiveReports.BorderLineStyle.Solid;
      this.HEAD_JIDO_NAME.Height = 0.2362205F;
      this.HEAD_JIDO_NAME.Left = 0.3149606F;
      this.HEAD_JIDO_NAME.Name = "HEAD_JIDO_NAME";
      this.HEAD_JIDO_NAME.Style = "background-color: #C0FFFF; font-family: ＭＳ 明朝; font-size: 9pt; font-weight: norm" +
          "al; text-align: center; vertical-align: middle; ddo-char-set: 128";
      this.HEAD_JIDO_NAME.Text = "名前";
      this.HEAD_JIDO_NAME.Top = 2.204724F;
      this.HEAD_JIDO_NAME.Width = 1.377953F;
      // 
      // TANGEN_COUNT
      // 
      this.TANGEN_COUNT.Border.BottomStyle = GrapeCity.ActiveReports.BorderLineStyle.Solid;
      this.TANGEN_COUNT.Border.LeftStyle = GrapeCity.ActiveReports.BorderLineStyle.Solid;
      this.TANGEN_COUNT.Border.RightStyle = GrapeCity.ActiveReports.BorderLineStyle.Solid;
      this.TANGEN_COUNT.Border.TopStyle = GrapeCity.ActiveReports.BorderLineStyle.Solid;
      this.TANGEN_COUNT.CanGrow = false;
      this.TANGEN_COUNT.Height = 0.2F;
      this.TANGEN_COUNT.Left = 2.165354F;
      this.TANGEN_COUNT.MultiLine = false;
      this.TANGEN_COUNT.Name = "TANGEN_COUNT";
      this.TANGEN_COUNT.Style = "background-color: Gray; color: White; font-size: 10pt; text-align: center; vertical" +
          "-align: middle; white-space: nowrap";
      this.TANGEN_COUNT.Text = "基準";
      this.TANGEN_COUNT.Top = 0.6299213F;
      this.TANGEN_COUNT.Visible = false;
      this.TANGEN_COUNT.Width = 1.259843F;
      // 
      // KANTEN_NAME
      // 
      this.KANTEN_NAME.Border.BottomStyle = GrapeCity.ActiveReports.BorderLineStyle.Solid;
      this.KANTEN_NAME.Border.LeftStyle = GrapeCity.ActiveReports.BorderLineStyle.Solid;
      this.KANTEN_NAME.Border.RightStyle = GrapeCity.ActiveReports.BorderLineStyle.Solid;
      this.KANTEN_NAME.Border.TopStyle = GrapeCity.ActiveReports.BorderLineStyle.Solid;
      this.KANTEN_NAME.CanGrow = false;
      this.KANTEN_NAME.Height = 1.811024F;
      this.KANTEN_NAME.Left = 2.165354F;
      this.KANTEN_NAME.Name = "KANTEN_NAME";
      this.KANTEN_NAME.Padding = new GrapeCity.ActiveReports.PaddingEx(4, 2, 4, 0);
      this.KANTEN_NAME.Style = "background-color: #C0FFFF; font-family: ＭＳ 明朝; font-size: 9pt; font-weight: norm" +
          "al; text-align: left; text-justify: auto; vertical-align: top; ddo-char-set: 128" +
          "; ddo-font-vertical: true";
      this.KANTEN_NAME.Text = "基本的なー生活習慣";
      this.KANTEN_NAME.Top = 0.6299213F;
      this.KANTEN_NAME.Visible = false;
      this.KANTEN_NAME.Width = 0.3149606F;
      // 
      // HEAD_GAKKI
      // 
      this.HEAD_GAKKI.Border.BottomStyle = GrapeCity.ActiveReports.BorderLineStyle.Solid;
      this.HEAD_GAKKI.Border.LeftStyle = GrapeCity.ActiveReports.BorderLineStyle.Solid;
      this.HEAD_GAKKI.Border.RightStyle = GrapeCity.ActiveReports.BorderLineStyle.Solid;
      this.HEAD_GAKKI.Border.TopStyle = GrapeCity.ActiveReports.BorderLineStyle.Solid;
      this.HEAD_GAKKI.CanGrow = false;
      this.HEAD_GAKKI.Height = 0.2362205F;
      this.HEAD_GAKKI.Left = 1.692914F;
      this.HEAD_GAKKI.Name = "HEAD_GAKKI";
      this.HEAD_GAKKI.Style = "background-color: #C0FFFF; font-family: ＭＳ 明朝; font-size: 9pt; font-weight: norm" +
          "al; text-align: center; vertical-align: middle; ddo-char-set: 128";
      this.HEAD_GAKKI.Text = "学期";
      this.HEAD_GAKKI.Top = 2.204724F;
      this.HEAD_GAKKI.Width = 0.472441F;
      // 
      // groupFooter
      // 
      this.groupFooter.Height = 0F;
      this.groupFooter.Name = "groupFooter";
      // 
      // reportHeader
      // 
      this.reportHeader.Height = 0F;
      this.reportHeader.Name = "reportHeader";
      this.reportHeader.Visible = false;
      // 
      // reportFooter
      // 
      this.reportFooter.Name = "reportFooter";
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
      this.R_HEAD_BOX_TEACHER_NAME.Style = "color: Black; font-family: ＭＳ 明朝; font-size: 9.75pt; text-align: left; vertical" +
          "-align: middle; white-space: nowrap";
      this.R_HEAD_BOX_TEACHER_NAME.Text = "担任氏名";
      this.R_HEAD_BOX_TEACHER_NAME.Top = 0F;
      this.R_HEAD_BOX_TEACHER_NAME.Width = 1.771653F;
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
      this.R_HEAD_LABEL_TEACHER_NAME.Style = "color: Black; font-family: ＭＳ 明朝; font-size: 9.75pt; text-align: center; vertical" +
          "-align: middle; white-space: nowrap";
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
      this.R_HEAD_LABEL_TITLE.Style = "color: Black; font-family: ＭＳ 明朝; font-size: 12pt; text-align: center; vertical-" +
          "align: middle; white-space: nowrap";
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
      this.R_HEAD_BOX_JIDO_NAME.Style = "color: Black; font-family: ＭＳ 明朝; font-size: 9.75pt; text-align: left; vertical" +
          "-align: middle; white-space: nowrap";
      this.R_HEAD_BOX_JIDO_NAME.Text = "児童名";
      this.R_HEAD_BOX_JIDO_NAME.Top = 0.2362205F;
      this.R_HEAD_BOX_JIDO_NAME.Width = 2.755905F;
      // 
      // R_HEAD_STAMP_1
      // 
      this.R_HEAD_STAMP_1.Border.BottomStyle = GrapeCity.ActiveReports.BorderLineStyle.Solid;
      this.R_HEAD_STAMP_1.Border.LeftStyle = GrapeCity.ActiveReports.BorderLineStyle.Solid;
      this.R_HEAD_STAMP_1.Border.RightStyle = GrapeCity.ActiveReports.BorderLineStyle.Solid;
      this.R_HEAD_STAMP_1.Border.TopStyle = GrapeCity.ActiveReports.BorderLineStyle.Solid;
      this.R_HEAD_STAMP_1.CanGrow = false;
      this.R_HEAD_STAMP_1.Height = 0.472441F;
      this.R_HEAD_STAMP_1.Left = 5.511811F;
      this.R_HEAD_STAMP_1.MultiLine = false;
      this.R_HEAD_STAMP_1.Name = "R_HEAD_STAMP_1";
      this.R_HEAD_STAMP_1.Style = "color: Black; font-size: 12pt; text-align: center; vertical-align: middle; white" +
          "-space: nowrap";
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
      this.R_HEAD_STAMP_2.Style = "color: Black; font-size: 12pt; text-align: center; vertical-align: middle; white" +
          "-space: nowrap";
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
      this.R_HEAD_STAMP_3.Style = "color: Black; font-size: 12pt; text-align: center; vertical-align: middle; white" +
          "-space: nowrap";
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
      this.R_HEAD_STAMP_4.Style = "color: Black; font-size: 12pt; text-align: center; vertical-align: middle; white" +
          "-space: nowrap";
      this.R_HEAD_STAMP_4.Text = null;
      this.R_HEAD_STAMP_4.Top = 0F;
      this.R_HEAD_STAMP_4.Width = 0.472441F;
      // 
      // RptHyokaKodoYourokuItiran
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
      this.Sections.Add(this.reportHeader);
      this.Sections.Add(this.pageHeader);
      this.Sections.Add(this.groupHeader);
      this.Sections.Add(this.detail);
      this.Sections.Add(this.groupFooter);
      this.Sections.Add(this.pageFooter);
      this.Sections.Add(this.reportFooter);
      this.StyleSheet.Add(new DDCssLib.StyleSheetRule("font-style: normal; text-decoration: none; font-weight: normal; font-size: 10pt; color: Black; " +
                    "font-family: MS UI Gothic; ddo-char-set: 128", "Normal"));
      this.StyleSheet.Add(new DDCssLib.StyleSheetRule("font-size: 16pt; font-weight: bold", "Heading1", "Normal"));
      this.StyleSheet.Add(new DDCssLib.StyleSheetRule("font-size: 14pt; font-weight: bold", "Heading2", "Normal"));
      this.StyleSheet.Add(new DDCssLib.StyleSheetRule("font-size: 13pt; font-weight: bold", "Heading3", "Normal"));
      ((System.ComponentModel.ISupportInitialize)(this.SYUSSEKI_BANGO)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.JIDO_NAME)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.BASE_BOX)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.TITLE)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.HIDDEN_JIDO_NAME)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.HEAD_SYUSSEKI_BANGO)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.HEAD_ITEM)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.HEAD_JIDO_NAME)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.TANGEN_COUNT)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.KANTEN_NAME)).EndInit();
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
