/*
 * Lays out a list report with one detail block per data row: the SYUSSEKI_BANGO and JIDO_NAME
 * cells on the left, then one stacked row per selected GakkiData entry, each with a label box and
 * a content box built at run time. MakeHeaderDetailObject must run after construction and before
 * the report is run. It picks the entries, clones the hidden template boxes into data-bound boxes,
 * and sizes the detail section and print width. It also stores the cache and entry list that the
 * print handlers read. While rendering, detail_Format bands the rows, detail_BeforePrint evens the
 * stacked heights, and groupHeader_BeforePrint rewrites the heading text.
 */
namespace quateto.TsuchihyoInput.Reports {
	using System;
	using System.Diagnostics;
	using System.Drawing;

	using GrapeCity.ActiveReports;
	using GrapeCity.ActiveReports.Document;
	using GrapeCity.ActiveReports.Document.Section;
	using GrapeCity.ActiveReports.SectionReportModel;

	using System.Resources;
	using System.Linq;
	using System.Collections.Generic;

	using quateto.Common.Logics;

	using zaltaZo.Data.Entities;
	using zaltaZo.Data.Enums;
	using zaltaZo.Common.Utils;

	using DDCssLib;

	using zaltaZo.Data.Constants;
	using zaltaZo.Base.Extensions;
	using zaltaZo.Data;
	using System.Xml.Linq;
using quateto.TsuchihyoInput.Logics;

    public class RptHyokaSogoSyokenYourokuItiran : GrapeCity.ActiveReports.SectionReport
	{
		private const float KANTEN_WIDTH = 0.32f; // 観点のセルの幅
		private const float ROW_HEIGHT = 0.5f;	// 一行の高さ
		private const float KANTEN_COUNT = 6.0f; // 観点の個数
		private const float KANTEN_DEF = 3.0f;	// 観点の水準揃った感じ3の行
		/// <summary>
		/// Added to TITLE's computed width to give PrintWidth.
		/// </summary>
		private const float RIGHT_MARGIN = 0.2f;

		/// <summary>
		/// Counts detail sections formatted so far; its parity picks the banding color, so the
		/// first row (m_Row = 1) is grey.
		/// </summary>
		int m_Row;
		/// <summary>
		/// Kept by MakeHeaderDetailObject for groupHeader_BeforePrint; it stays null until that
		/// call, so the handler would throw if the report printed first.
		/// </summary>
		zaltaZo.Data.AppCache _quatetoCache;

        /// <summary>
        /// 縮小判定
        /// </summary>
        public bool IsReduce { get; set; }

        /// <summary>
        /// タイトル
        /// </summary>
        public string TitleName { get; set; }

        /// <summary>
        /// Page分割
        /// </summary>
        public PAGE_INPUT_TYPE PageType { get; set; }

        /// <summary>
        /// グループモード
        /// </summary>
        public bool IsGroupMode { get; set; }
        
        /// <summary>
        /// 個別設定のキー
        /// </summary>
        public string SettingColumnKey { get; set; }

        /// <summary>
        /// Entries are grouped by GAKKI_TYPE_CD: type 3 has the 要録 entry plus three others (four in
        /// all), and type 2 has 要録 plus two (three in all). Any other GakkiseiCd selects nothing.
        /// </summary>
        private GakkiData[] _gakkiList = new GakkiData[]{
			new GakkiData(){ GAKKI_TYPE_CD = 3, GAKKI_CD =Constants.GakkiCdYouroku, GAKKI_NAME = "要録" },
			new GakkiData(){ GAKKI_TYPE_CD = 3, GAKKI_CD =1, GAKKI_NAME = "1学期" },
			new GakkiData(){ GAKKI_TYPE_CD = 3, GAKKI_CD =2, GAKKI_NAME = "2学期" },
			new GakkiData(){ GAKKI_TYPE_CD = 3, GAKKI_CD =3, GAKKI_NAME = "3学期" }

			,new GakkiData(){ GAKKI_TYPE_CD = 2, GAKKI_CD =Constants.GakkiCdYouroku, GAKKI_NAME = "要録" }
			,new GakkiData(){ GAKKI_TYPE_CD = 2, GAKKI_CD =4, GAKKI_NAME = "前期" }
			,new GakkiData(){ GAKKI_TYPE_CD = 2, GAKKI_CD =5, GAKKI_NAME = "後期" }
        };
        /// <summary>
        /// Used both to measure the content cell size and as the font of every generated content
        /// box, so both stay consistent.
        /// </summary>
        private System.Drawing.Font _defaultFont = new System.Drawing.Font("ＭＳ 明朝", 10.5f, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point);

		FormCommonLogic		FormCommonLogic = new FormCommonLogic();
		ReportBaseLogic		ReportBaseLogic = new ReportBaseLogic(BLCLSID.ReportBaseLogic);

        /// <summary>
        /// Fallback line counts, read only when CustomSettingXML has no matching element; they must
        /// be set before MakeHeaderDetailObject in that case.
        /// </summary>
        public DefaultCustomSettingData DefaultSettingData { get; set; }
        public XElement CustomSettingXML { get; set; }

        /// <summary>
        /// InitializeComponent only creates the template controls; the per-entry boxes do not exist
        /// until MakeHeaderDetailObject runs.
        /// </summary>
        public RptHyokaSogoSyokenYourokuItiran()
		{
			//
			// Windows フォーム デザイナ サポートに必要です。
			//
			InitializeComponent();
		}

        /// <summary>
        /// Builds the per-term label and content boxes at run time from the hidden template boxes,
        /// and sizes the section and page width. quatetoCache is kept for the group header handler.
        /// </summary>
        public void MakeHeaderDetailObject(CurrentSettingValues setting, AppCache quatetoCache)
        {
            _quatetoCache = quatetoCache;

            List<GakkiData> gakkiData;
            
            // With GAKKI_ALL only the 要録 entry of the chosen type is kept; otherwise every entry
            // of that type is kept, in array order, so 要録 is always listed first.
            var value = setting.DispGakkiAll == DISP_GAKKI_ALL.GAKKI_ALL
                ? _gakkiList.Where(q => q.GAKKI_TYPE_CD == setting.GakkiseiCd && q.GAKKI_CD == Constants.GakkiCdYouroku)
                : _gakkiList.Where(q => q.GAKKI_TYPE_CD == setting.GakkiseiCd);

            gakkiData = value.ToList();
            // Shared with detail_BeforePrint, which must walk the same entries in the same order
            // to find the boxes created below.
            gGakkiData = gakkiData;

            var koumokuCnt = gakkiData.Count();


			XElement settings;
			Int32 line_cols;
			Int32 line_length;
            
            settings = ReportBaseLogic.GetValueOfCustomReportSetting(this.CustomSettingXML, "DEFAULT");
            // Int32.Parse throws if the LineCols attribute is missing or not numeric; only a
            // missing "DEFAULT" element falls back to the default.
            line_cols = (settings != null) ? Int32.Parse(settings.Attribute("LineCols").Value) : this.DefaultSettingData.DefaultLineRows;

			settings = ReportBaseLogic.GetValueOfCustomReportSetting(this.CustomSettingXML, "NAIYO");
			line_length = (settings != null) ? Int32.Parse(settings.Attribute("LineLength").Value) : this.DefaultSettingData.DefaultCols;


			// The returned width and height size every content box, the label boxes' height, and
			// the totals below.
			var cell = ReportBaseLogic.GetCellWidthAndHeight(line_cols, line_length, this._defaultFont);
			var base_x = BASE_POS.Left;

			TextBox txt = null;
            string[] ColumnNames = new string[] { "Name" };
			// The label boxes stack downward from the hidden BASE_BOX template's top; for 4
			// entries and cell height h, their tops are Top, Top+h, Top+2h and Top+3h.
			float BASE_TOP = (((TextBox)this.detail.Controls["BASE_BOX"]).Top);


			// The number and name cells span all stacked rows, e.g. 4 entries give a height of 4h.
			SYUSSEKI_BANGO.Height = cell.Height * koumokuCnt;
			JIDO_NAME.Height = SYUSSEKI_BANGO.Height;

            foreach (var row in gakkiData.ToList())
            {
                var code = row.GAKKI_CD;
                var code_str_iro = code.ToString();
				txt = new TextBox();

				ObjectExtensions.CopyFromObject(txt, BASE_BOX, ColumnNames);
				ObjectExtensions.CopyFromObject(txt.Border, BASE_BOX.Border, ColumnNames);

                // DataField equals the name, so the data source must supply a GAKKI_DISP_<code>
                // column for each entry, e.g. GAKKI_DISP_1.
                txt.Name = "GAKKI_DISP_" + code_str_iro;
                txt.DataField = txt.Name;
                txt.Left = HEAD_GAKKI.Left;
                txt.Top = BASE_TOP;
                txt.Width = HEAD_GAKKI.Width;
                txt.Height = cell.Height;
                txt.Visible = true;
				this.detail.Controls.Add(txt);
                BASE_TOP = BASE_TOP + txt.Height;

            }

			HEAD_NAIYO.Width = cell.Width;


			// The content boxes start at JIDO_NAME's top and sit at BASE_POS's left, not at the
			// NAIYO_BOX template's left.
			BASE_TOP = (((TextBox)this.detail.Controls["JIDO_NAME"]).Top);
			foreach (var row in gakkiData.ToList())
			{
				var code_str = row.GAKKI_CD.ToString();
                txt = new TextBox();
				ObjectExtensions.CopyFromObject(txt, NAIYO_BOX, ColumnNames);
				ObjectExtensions.CopyFromObject(txt.Border, NAIYO_BOX.Border, ColumnNames);

                // Also the data field, so NAIYO_<code> columns must exist. detail_BeforePrint
                // finds these boxes again by this prefix and the trailing "_<code>".
                txt.Name = "NAIYO_" + code_str;
                txt.DataField = txt.Name;
                txt.Width = cell.Width;
                txt.Height = cell.Height;
                txt.Font = this._defaultFont;

                txt.Left = base_x;
                txt.Top = BASE_TOP;
                txt.Visible = true;
				this.detail.Controls.Add(txt);
                BASE_TOP = BASE_TOP + txt.Height;

            }

			
			// With no matching entries, koumokuCnt is 0 and the detail section collapses to zero
			// height.
			this.detail.Height = cell.Height * koumokuCnt;

			TITLE.Width = SYUSSEKI_BANGO.Width + JIDO_NAME.Width + HEAD_GAKKI.Width + cell.Width;
			// The page print width follows the columns and the content cell plus RIGHT_MARGIN, and is raised
			// below to at least 19.25 cm.
			this.PrintWidth = TITLE.Width + RIGHT_MARGIN;

			//以下、ヘッダー部まわり
			R_HEAD_BOX_JIDO_NAME.Text = "要録　" + quatetoCache.LeftNaviInfo.CLASS_NAME;
            // Both header texts set here are replaced for each group in groupHeader_BeforePrint.
            R_HEAD_BOX_TEACHER_NAME.Text = quatetoCache.LoginInfo.TEACHER_NAME;
            
			// CmToInch turns 19.25 cm into about 7.58 in, so narrow layouts are widened to that
			// minimum.
			if (this.PrintWidth < CmToInch(19.25f))
			{
				this.PrintWidth = CmToInch(19.25f);
			}

		}

        /// <summary>
        /// Runs once per detail row before BeforePrint; it picks the band color from m_Row's
        /// parity.
        /// </summary>
        private void detail_Format(object sender, EventArgs e)
        {
            m_Row++;

			var color = Color.White;

			if (m_Row % 2 == 0)
            {
                color = Color.White;
            }
            else
            {
                color = Color.FromArgb(239,239,239);
            }

			foreach (var ctrl in detail.Controls)
			{
				if (ctrl is TextBox)
				{
					var txt = (TextBox)(ctrl);
					if (txt.Name.StartsWith("NAIYO"))
					{
						var ht = txt.Height;
					}
				}
			}

			// None of the boxes built in this report start with "KANITAI_06_", so here the call
			// paints every detail TextBox with the band color and blanks any whose value starts
			// with "NaN".
			SetTextABC(detail.Controls, "KANITAI_06_", color);
		}

        /// <summary>
        /// Paints every TextBox in the collection with one color; controls of other types are left
        /// unchanged.
        /// </summary>
        protected void SetTextBackColor(ControlCollection cts, Color cl)
        {
            TextBox txt;
            foreach (ARControl ctrl in cts)
            {

                if (ctrl is TextBox)
                {
                    txt = (TextBox)(ctrl);
                    txt.BackColor = cl;
                }
            }
        }

        /// <summary>
        /// Aだったら[あ]等を設定し、それ以外はそのままプレビューに反映させる
        /// </summary>
        /// <param name="cts"></param>
        /// <param name="cl"></param>
        protected void SetTextABC(ControlCollection cts, string fieldName, Nullable<Color> cl)
        {
            // The fieldName parameter is a name prefix. A null color leaves the backgrounds
            // unchanged.
            TextBox txt;

            foreach (ARControl ctrl in cts)
            {

                if (ctrl is TextBox)
                {
                    txt = (TextBox)(ctrl);

                    if (cl.HasValue)
                    {
                        txt.BackColor = (Color)cl;
                    }

                    try
                    {
                        if (txt.Name.StartsWith(fieldName))
                        {
                            // A, B, C の場合
                            if (txt != null && txt.Value != DBNull.Value && txt.Value != null)
                            {
                                float value = 0;

                                // Values are rounded half up before indexing: 2.5 becomes
                                // Math.Floor(3.0) = 3 and 1.4 becomes 1. An index outside
                                // KANITAI_TYPE_NAME, or a missing STR_ companion box, throws into
                                // the catch below.
                                if ( !txt.Value.ToString().StartsWith("NaN") && Single.TryParse(txt.Value.ToString(), out value))
                                {
                                    ((TextBox)cts["STR_" + txt.Name]).Text = Constants.KANITAI_TYPE_NAME[(int)Math.Floor(value + 0.5)];
                                }
                            }
                        }
                        // fieldNameとして、文字を入力された場合は置き換え
                        else if (txt.Value != null && txt.Value.ToString().StartsWith("NaN"))
                        {
                            txt.Text = "";
                        }
                    }
                    catch (Exception e)
                    {
                        // A failure is only logged, and the loop continues with the next control.
                        LoggerWrap.Warning(e.Message, e.StackTrace);
                    }
                }
            }
        }

        /// <summary>
        /// Gives every row of an entry the tallest matching NAIYO_ height, then stretches
        /// SYUSSEKI_BANGO and JIDO_NAME to the sum of those row heights.
        /// </summary>
        private void detail_BeforePrint(object sender, EventArgs e)
		{
			// Not reset per entry, so each entry gets the largest height seen so far in list
			// order; with all boxes at height h, every row stays h and the sum is count × h.
			var iroMaxHeight = (float)0;
			float colHeightMax = 0;

            try
            {
                foreach (var row in this.gGakkiData.ToList())
                {
                    var code = row.GAKKI_CD;
                    var code_iro_str = code.ToString();

                    foreach (ARControl ctrl in detail.Controls)
                    {
                        // Every detail control is cast to TextBox; a control of another type would
                        // throw and skip the remaining resizing, with the error only logged.
                        TextBox txt = ((TextBox)(ctrl));

                        if (txt.Name.StartsWith("NAIYO_") && txt.Name.EndsWith("_" + code_iro_str) && iroMaxHeight < txt.Height)
                        {
                            iroMaxHeight = txt.Height;
                        }
                    }

                    foreach (ARControl ctrl in detail.Controls)
                    {
                        TextBox txt = ((TextBox)(ctrl));

                        if ((txt.Name.StartsWith("NAIYO_") && txt.Name.EndsWith("_" + code_iro_str))
                            || txt.Name.StartsWith("GAKKI_DISP_" + code_iro_str))
                        {
                            txt.Height = iroMaxHeight;
                        }
                    }

                    colHeightMax += iroMaxHeight;
                }

                foreach (ARControl ctrl in detail.Controls)
                {
                    TextBox txt = ((TextBox)(ctrl));
                    // 他のコントロールもmaxHeightまで変更する
                    if (txt.Name.StartsWith("SYUSSEKI_BANGO") || txt.Name.StartsWith("JIDO_NAME"))
                    {
                        txt.Height = colHeightMax;
                    }
                }

            }
            catch (Exception exce)
            {
                LoggerWrap.Warning(exce.Message, exce.StackTrace);
            }
        }

        /// <summary>
        /// Joins the cache's GAKKI_NAME, CLASS_NAME and the bound HIDDEN_JIDO_NAME text with
        /// full-width spaces. The group header repeats on each page, so every page shows this text.
        /// </summary>
        private void groupHeader_BeforePrint(object sender, EventArgs e)
        {
            string s = HIDDEN_JIDO_NAME.Text;
            R_HEAD_BOX_JIDO_NAME.Visible = true;            
            R_HEAD_BOX_JIDO_NAME.Text = _quatetoCache.LeftNaviInfo.GAKKI_NAME + "　" + _quatetoCache.LeftNaviInfo.CLASS_NAME + "　" + s;
            R_HEAD_BOX_TEACHER_NAME.Text = _quatetoCache.LoginInfo.TEACHER_NAME;
            
        }

        #region ActiveReports デザイナで生成されたコード
        protected override void Dispose(bool disposing)
        {
            base.Dispose(disposing);
        }
        /// <summary>
        /// Besides building the templates, this wires detail_Format and detail_BeforePrint, and
        /// hides NAIYO_BOX, BASE_BOX, BASE_POS and TITLE, which serve only as position and style
        /// sources.
        /// </summary>
        private void InitializeComponent()
        {
            var resources = new System.Resources.ResourceManager(typeof(RptHyokaSogoSyokenYourokuItiran));
            this.pageHeader = new GrapeCity.ActiveReports.SectionReportModel.PageHeader();
            this.detail = new GrapeCity.ActiveReports.SectionReportModel.Detail();
            this.SYUSSEKI_BANGO = new GrapeCity.ActiveReports.SectionReportModel.TextBox();
            this.NAIYO_BOX = new GrapeCity.ActiveReports.SectionReportModel.TextBox();
            this.JIDO_NAME = new GrapeCity.ActiveReports.SectionReportModel.TextBox();
            this.BASE_BOX = new GrapeCity.ActiveReports.SectionReportModel.TextBox();
            this.pageFooter = new GrapeCity.ActiveReports.SectionReportModel.PageFooter();
            this.groupHeader = new GrapeCity.ActiveReports.SectionReportModel.GroupHeader();
            this.TITLE = new GrapeCity.ActiveReports.SectionReportModel.TextBox();
            this.HIDDEN_JIDO_NAME = new GrapeCity.ActiveReports.SectionReportModel.TextBox();
            this.HEAD_NAIYO = new GrapeCity.ActiveReports.SectionReportModel.TextBox();
            this.HEAD_JIDO_NAME = new GrapeCity.ActiveReports.SectionReportModel.TextBox();
            this.BASE_POS = new GrapeCity.ActiveReports.SectionReportModel.TextBox();
            this.HEAD_SYUSSEKI_BANGO = new GrapeCity.ActiveReports.SectionReportModel.TextBox();
            this.HEAD_GAKKI = new GrapeCity.ActiveReports.SectionReportModel.TextBox();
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
            ((System.ComponentModel.ISupportInitialize)(this.BASE_BOX)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.TITLE)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.HIDDEN_JIDO_NAME)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.HEAD_NAIYO)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.HEAD_JIDO_NAME)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.BASE_POS)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.HEAD_SYUSSEKI_BANGO)).BeginInit();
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
            this.NAIYO_BOX,
            this.JIDO_NAME,
            this.BASE_BOX});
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
            this.SYUSSEKI_BANGO.CanGrow = false;
            this.SYUSSEKI_BANGO.DataField = "SYUSSEKI_BANGO";
            this.SYUSSEKI_BANGO.Height = 0.6299213F;
            this.SYUSSEKI_BANGO.Left = 0F;
            this.SYUSSEKI_BANGO.Name = "SYUSSEKI_BANGO";
            this.SYUSSEKI_BANGO.Style = "font-family: ＭＳ 明朝; font-size: 9pt; font-weight: normal; text-align: center; vert" +
    "ical-align: middle; ddo-char-set: 128";
            this.SYUSSEKI_BANGO.Text = "1";
            this.SYUSSEKI_BANGO.Top = 0F;
            this.SYUSSEKI_BANGO.Width = 0.3149606F;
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
            this.NAIYO_BOX.Left = 2.086614F;
            this.NAIYO_BOX.Name = "NAIYO_BOX";
            this.NAIYO_BOX.Padding = new GrapeCity.ActiveReports.PaddingEx(1, 1, 1, 1);
            this.NAIYO_BOX.Style = "font-family: ＭＳ 明朝; font-size: 9.75pt; font-weight: normal; text-align: left; text" +
    "-justify: auto; vertical-align: top; ddo-char-set: 128";
            this.NAIYO_BOX.Text = "A";
            this.NAIYO_BOX.Top = 0F;
            this.NAIYO_BOX.Visible = false;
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
            this.JIDO_NAME.Left = 0.3149606F;
            this.JIDO_NAME.Name = "JIDO_NAME";
            this.JIDO_NAME.Padding = new GrapeCity.ActiveReports.PaddingEx(10, 0, 0, 0);
            this.JIDO_NAME.Style = "font-family: ＭＳ 明朝; font-size: 9pt; font-weight: normal; text-align: left; verti" +
    "cal-align: middle; ddo-char-set: 128";
            this.JIDO_NAME.Text = "山田　花子";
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
            this.BASE_BOX.DataField = "HYOKA";
            this.BASE_BOX.Height = 0.6299213F;
            this.BASE_BOX.Left = 3.779528F;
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
            this.HEAD_NAIYO,
            this.HEAD_JIDO_NAME,
            this.BASE_POS,
            this.HEAD_SYUSSEKI_BANGO,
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
            this.TITLE.Style = "font-family: ＭＳ 明朝; font-size: 12pt; font-weight: bold; text-align: center; vert" +
    "ical-align: middle; ddo-char-set: 128";
            this.TITLE.Text = "総　合　所　見";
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
            this.HEAD_NAIYO.Left = 2.086614F;
            this.HEAD_NAIYO.Name = "HEAD_NAIYO";
            this.HEAD_NAIYO.Style = "background-color: #C0FFFF; font-family: ＭＳ 明朝; font-size: 9pt; font-weight: norm" +
    "al; text-align: center; vertical-align: middle; ddo-char-set: 128";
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
            this.HEAD_JIDO_NAME.Left = 0.3149606F;
            this.HEAD_JIDO_NAME.Name = "HEAD_JIDO_NAME";
            this.HEAD_JIDO_NAME.Style = "background-color: #C0FFFF; font-family: ＭＳ 明朝; font-size: 9pt; font-weight: norm" +
    "al; text-align: center; vertical-align: middle; ddo-char-set: 128";
            this.HEAD_JIDO_NAME.Text = "名前";
            this.HEAD_JIDO_NAME.Top = 0.6299213F;
            this.HEAD_JIDO_NAME.Width = 1.377953F;
            // 
            // BASE_POS
            // 
            this.BASE_POS.Border.BottomStyle = GrapeCity.ActiveReports.BorderLineStyle.Solid;
            this.BASE_POS.Border.LeftStyle = GrapeCity.ActiveReports.BorderLineStyle.Solid;
            this.BASE_POS.Border.RightStyle = GrapeCity.ActiveReports.BorderLineStyle.Solid;
            this.BASE_POS.Border.TopStyle = GrapeCity.ActiveReports.BorderLineStyle.Solid;
            this.BASE_POS.CanGrow = false;
            this.BASE_POS.Height = 0.2F;
            this.BASE_POS.Left = 2.086614F;
            this.BASE_POS.MultiLine = false;
            this.BASE_POS.Name = "BASE_POS";
            this.BASE_POS.Style = "background-color: Gray; color: White; font-size: 10pt; text-align: center; vertical" +
    "-align: middle; white-space: nowrap";
            this.BASE_POS.Text = "基準";
            this.BASE_POS.Top = 0F;
            this.BASE_POS.Visible = false;
            this.BASE_POS.Width = 1.259843F;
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
    "al; text-align: center; vertical-align: middle; ddo-char-set: 128";
            this.HEAD_SYUSSEKI_BANGO.Text = "番号";
            this.HEAD_SYUSSEKI_BANGO.Top = 0.6299213F;
            this.HEAD_SYUSSEKI_BANGO.Width = 0.3149606F;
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
    "al; text-align: center; text-justify: auto; vertical-align: middle; ddo-char-se" +
    "t: 128; ddo-font-vertical: none";
            this.HEAD_GAKKI.Text = "学期";
            this.HEAD_GAKKI.Top = 0.6299213F;
            this.HEAD_GAKKI.Width = 0.3937007F;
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
            this.R_HEAD_STAMP_1.Style = "color: Black; font-size: 12pt; text-align: center; vertical-align: middle; white-s" +
    "pace: nowrap";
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
            this.R_HEAD_STAMP_2.Style = "color: Black; font-size: 12pt; text-align: center; vertical-align: middle; white-s" +
    "pace: nowrap";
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
            this.R_HEAD_STAMP_3.Style = "color: Black; font-size: 12pt; text-align: center; vertical-align: middle; white-s" +
    "pace: nowrap";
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
            this.R_HEAD_STAMP_4.Style = "color: Black; font-size: 12pt; text-align: center; vertical-align: middle; white-s" +
    "pace: nowrap";
            this.R_HEAD_STAMP_4.Text = null;
            this.R_HEAD_STAMP_4.Top = 0F;
            this.R_HEAD_STAMP_4.Width = 0.472441F;
            // 
            // RptHyokaSogoSyokenYourokuItiran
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
            this.StyleSheet.Add(new DDCssLib.StyleSheetRule("font-style: normal; text-decoration: none; font-weight: normal; font-size: 10pt" +
                        "; color: Black; font-family: MS UI Gothic; ddo-char-set: 128", "Normal"));
            this.StyleSheet.Add(new DDCssLib.StyleSheetRule("font-size: 16pt; font-weight: bold", "Heading1", "Normal"));
            this.StyleSheet.Add(new DDCssLib.StyleSheetRule("font-size: 14pt; font-weight: bold", "Heading2", "Normal"));
            this.StyleSheet.Add(new DDCssLib.StyleSheetRule("font-size: 13pt; font-weight: bold", "Heading3", "Normal"));
            ((System.ComponentModel.ISupportInitialize)(this.SYUSSEKI_BANGO)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.NAIYO_BOX)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.JIDO_NAME)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.BASE_BOX)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.TITLE)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.HIDDEN_JIDO_NAME)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.HEAD_NAIYO)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.HEAD_JIDO_NAME)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.BASE_POS)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.HEAD_SYUSSEKI_BANGO)).EndInit();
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

		/// <summary>
		/// Set by MakeHeaderDetailObject; detail_BeforePrint throws, and the error is only logged,
		/// if the report prints before that call.
		/// </summary>
		private List<GakkiData> gGakkiData;

		private GrapeCity.ActiveReports.SectionReportModel.PageHeader pageHeader;
		private GrapeCity.ActiveReports.SectionReportModel.Detail detail;
		private GrapeCity.ActiveReports.SectionReportModel.PageFooter pageFooter;
		private GrapeCity.ActiveReports.SectionReportModel.GroupHeader groupHeader;
		private GrapeCity.ActiveReports.SectionReportModel.GroupFooter groupFooter;
		private GrapeCity.ActiveReports.SectionReportModel.TextBox TITLE;
		private GrapeCity.ActiveReports.SectionReportModel.TextBox HEAD_NAIYO;
		private GrapeCity.ActiveReports.SectionReportModel.TextBox HEAD_JIDO_NAME;
		private GrapeCity.ActiveReports.SectionReportModel.TextBox BASE_POS;
		private GrapeCity.ActiveReports.SectionReportModel.TextBox SYUSSEKI_BANGO;
		private GrapeCity.ActiveReports.SectionReportModel.TextBox NAIYO_BOX;
		private GrapeCity.ActiveReports.SectionReportModel.TextBox JIDO_NAME;
		private GrapeCity.ActiveReports.SectionReportModel.TextBox HEAD_SYUSSEKI_BANGO;
		private GrapeCity.ActiveReports.SectionReportModel.TextBox HIDDEN_JIDO_NAME;
		private GrapeCity.ActiveReports.SectionReportModel.TextBox HEAD_GAKKI;
		private GrapeCity.ActiveReports.SectionReportModel.TextBox BASE_BOX;
		private GrapeCity.ActiveReports.SectionReportModel.TextBox R_HEAD_BOX_TEACHER_NAME;
		private GrapeCity.ActiveReports.SectionReportModel.TextBox R_HEAD_LABEL_TEACHER_NAME;
		private GrapeCity.ActiveReports.SectionReportModel.TextBox R_HEAD_LABEL_TITLE;
		private GrapeCity.ActiveReports.SectionReportModel.TextBox R_HEAD_BOX_JIDO_NAME;
		private GrapeCity.ActiveReports.SectionReportModel.TextBox R_HEAD_STAMP_1;
		private GrapeCity.ActiveReports.SectionReportModel.TextBox R_HEAD_STAMP_2;
		private GrapeCity.ActiveReports.SectionReportModel.TextBox R_HEAD_STAMP_3;
		private GrapeCity.ActiveReports.SectionReportModel.TextBox R_HEAD_STAMP_4;
    }
}
