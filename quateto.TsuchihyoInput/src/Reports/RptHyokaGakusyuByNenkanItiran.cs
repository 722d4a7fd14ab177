/*
 * Builds a landscape ActiveReports sheet whose grid columns are created at run time.
 * MakeHeaderDetailObject reads TitleName, so that property must be set before the call. The method
 * clones hidden designer text boxes into one group-header cell and one data-bound detail cell for
 * each kyoka, kanten and gakki entry, optionally adds per-kyoka HANTEI columns, and then widens
 * the print area to fit. While rendering, detail_Format shades alternate rows and passes the
 * detail controls to SetTextABC, which turns parsed values into label text and blanks values that
 * begin with "NaN".
 */
using quateto.Common.Logics;
using zaltaZo;
using zaltaZo.Base.Extensions;
using zaltaZo.Common.Extensions;
using zaltaZo.Common.Utils;
using zaltaZo.Data;
using zaltaZo.Data.Constants;
using zaltaZo.Data.Entities;
using zaltaZo.Data.Enums;
using Infragistics.Documents.Excel;
using Infragistics.Win.UltraWinGrid.ExcelExport;
using System;
using System.Collections.Generic;
using System.Data;
using System.Diagnostics;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
namespace quateto.TsuchihyoInput.Reports
{
    using GrapeCity.ActiveReports.SectionReportModel;
    /// <summary>
    /// RptHyokaGakusyuByNenkanItiran の概要の説明です。
    /// </summary>
    public class RptHyokaGakusyuByNenkanItiran : GrapeCity.ActiveReports.SectionReport
    {
        #region 宣言
        /// <summary>
        /// Sizes are in report inches. Each generated gakki cell and column step uses DEF_WIDTH.
        /// </summary>
        private const float DEF_WIDTH = 0.15f, GAKKI_WIDTH = 0.14f, KANTEN_WIDTH = 0.35f, ROW_HEIGHT = 0.5f
            , KANTEN_COUNT = 6f, KANTEN_DEF = 3f;
        /// <summary>
        /// Counts the detail rows formatted so far. Its parity selects the stripe colour in
        /// detail_Format.
        /// </summary>
        private int m_Row = 0;
        #endregion
        public bool IsReduce { get; set; }
        public string TitleName { get; set; }
        /// <summary>
        /// Two gakki sets are chosen by GAKKI_TYPE_CD: type 3 has four entries and type 2 has
        /// three. Each set ends with GAKKI_CD 9, which appears in the generated field names like
        /// the other codes.
        /// </summary>
        private GakkiData[] _gakkiList = new GakkiData[]{
            new GakkiData(){GAKKI_TYPE_CD = 3, GAKKI_CD = 1, GAKKI_NAME = "1"},
            new GakkiData(){GAKKI_TYPE_CD = 3, GAKKI_CD = 2, GAKKI_NAME = "2"},
            new GakkiData(){GAKKI_TYPE_CD = 3, GAKKI_CD = 3, GAKKI_NAME = "3"},
            new GakkiData(){GAKKI_TYPE_CD = 3, GAKKI_CD = 9, GAKKI_NAME = "年"},
            new GakkiData(){GAKKI_TYPE_CD = 2, GAKKI_CD = 4, GAKKI_NAME = "前"},
            new GakkiData(){GAKKI_TYPE_CD = 2, GAKKI_CD = 5, GAKKI_NAME = "後"},
            new GakkiData(){GAKKI_TYPE_CD = 2, GAKKI_CD = 9, GAKKI_NAME = "年"},
        };

        FormCommonLogic FormCommonLogic = new FormCommonLogic();
        ReportBaseLogic ReportBaseLogic = new ReportBaseLogic(BLCLSID.ReportBaseLogic);
        public RptHyokaGakusyuByNenkanItiran()
        {
            //
            // Windows フォーム デザイナ サポートに必要です。
            //
            InitializeComponent();
      }

    public void MakeHeaderDetailObject(List<KyokaHasKantenData> kyokaHasKantenData, CurrentSettingValues setting
        , AppCache quatetoCache)
    {
      // The header labels are filled from the cache: the gakki and class names joined by a
      // full-width space, and the teacher name.
      R_HEAD_LABEL_TITLE.Text = TitleName;
      R_HEAD_BOX_JIDO_NAME.Text = quatetoCache.LeftNaviInfo.GAKKI_NAME + "　" + quatetoCache.LeftNaviInfo.CLASS_NAME;
      R_HEAD_BOX_TEACHER_NAME.Text = quatetoCache.LoginInfo.TEACHER_NAME;
      // Only gakki entries whose type matches the configured GAKKISEI_CD are kept. If nothing
      // matches, no gakki cells are made and every kanten header gets zero width.
      List<GakkiData> gakkiList = _gakkiList.Where(q => q.GAKKI_TYPE_CD == quatetoCache.AppConfigInfo.GAKKISEI_CD).ToList();
      // Dynamic columns start where the hidden TANGEN_COUNT template sits. HyoteiLeft is the
      // running x position of the next cell, and the two Head*Left values track where the spanning
      // headers start.
      var HyoteiLeft = TANGEN_COUNT.Left;
      TextBox c = null;
      string[] exFlds = new string[]{"Name"};
      #region 学期ヘッダ
      float HeadKantenLeft = TANGEN_COUNT.Left;
      float HeadKyokaLeft = TANGEN_COUNT.Left;
      float y = HYOKA.Top;
      foreach (var kyokaItem in kyokaHasKantenData.ToList())
      {
        int kyokaCd = kyokaItem.KYOKA_CD;
        string kyokaCdStr = kyokaCd.ToString();
        string kyokaName = kyokaItem.KYOKA_NAME.ToString() ?? "";
        int kantenCnt = 0;
        float kantenWidthSum = 0f;
        Color tableColor = Color.FromArgb(192, 255, 255);
        foreach (var kantenItem in kyokaItem.KantenData.ToList())
        {
          int kantenCd = kantenItem.KANTEN_CD;
          string kantenCdStr = kantenCd.ToString();
          int gakaCnt = 0;
          foreach (var gakiItem in gakkiList.ToList())
          {
            int gakkiCd = gakiItem.GAKKI_CD;
            string gakkiCdStr = gakkiCd.ToString();
            gakaCnt++;
            #region 学期ヘッダ
							// --------
							// 学期
							// --------
							c = new TextBox();
							// The template is copied with exFlds ("Name"), and the clone is given
							// its own Name a few lines later.
							c.CopyFromObject(GAKKI_NAME, exFlds);
							c.Border.CopyFromObject(GAKKI_NAME.Border, exFlds);
							c.Name = "HEAD_GAKKI_" + kyokaCdStr + "_" + kantenCdStr + "_" + gakkiCdStr;
							c.Text = gakiItem.GAKKI_NAME ?? "";
							c.Width = DEF_WIDTH;
							c.Left = HyoteiLeft;
							c.BackColor = tableColor;
							// The templates are hidden in InitializeComponent, so every clone has
							// to be made visible.
							c.Visible = true;
							this.groupHeader.Controls.Add(c);
                            
							// --------
							// 評定
							// --------
							c = new TextBox();
							c.CopyFromObject(HYOKA, exFlds);
							c.Border.CopyFromObject(HYOKA.Border, exFlds);
							c.Name = "HYOKA_" + kyokaCdStr + "_" + kantenCdStr + "_" + gakkiCdStr;
							// Each detail cell binds to a field named
							// HYOKA_{kyoka}_{kanten}_{gakki}, for example HYOKA_10_2_9. The data
							// source must supply columns with exactly these names.
							c.DataField = "HYOKA_" + kyokaCdStr + "_" + kantenCdStr + "_" + gakkiCdStr;
							c.Width = DEF_WIDTH;
							c.Left = HyoteiLeft;
							c.Top = y;
							c.Visible = true;
							this.detail.Controls.Add(c);

							// This resets y to HYOKA.Top, so every generated detail cell sits on
							// the single detail row.
							y = HYOKA.Top;
							HyoteiLeft += DEF_WIDTH;
            #endregion

          }
          kantenCnt++;
          #region 学期ヘッダ
					// --------
					// 観点ヘッダー
					// --------
					c = new TextBox();
					c.CopyFromObject(this.KANTEN_NAME, exFlds);
					c.Border.CopyFromObject(KANTEN_NAME.Border, exFlds);
					c.Name = "HEAD_KANTEN_" + kyokaCdStr + "_" + kantenCdStr;
          
					c.Text = kantenItem.KANTEN_NAME.VerticalWrite() ?? "";
					// The kanten header spans the gakki cells just created. With four gakki
					// entries its width is 4 × 0.15 = 0.6.
					c.Width = gakaCnt * DEF_WIDTH;
					c.Left = HeadKantenLeft;
					c.BackColor = tableColor;
					c.Visible = true;
					this.groupHeader.Controls.Add(c);
					
					// HeadKantenLeft moves by the same total as HyoteiLeft, so the next kanten
					// header starts right above its first gakki cell.
					HeadKantenLeft += c.Width;
					kantenWidthSum += c.Width;
          #endregion

        }

        #region 学期ヘッダ
				// --------
				// 評定ヘッダー
				// --------
				if (setting.IsDispHyotei)
				{

					// 評定
					float kmnLeft = HyoteiLeft;
					int kantenGokeiCnt = 0;
					foreach (var gakkiItem in gakkiList.ToList())
					{
						kantenGokeiCnt++;

						string gokeiKantenCdStr = gakkiItem.GAKKI_CD.ToString();

						// --------
						// 学期
						// --------
						c = new TextBox();
						c.CopyFromObject(GAKKI_NAME, exFlds);
						c.Border.CopyFromObject(GAKKI_NAME.Border, exFlds);
						c.Name = "HEAD_GAKKI_" + kyokaCdStr + "_GOKEI_" + gokeiKantenCdStr;
						c.Text = gakkiItem.GAKKI_NAME ?? "";
						c.Width = DEF_WIDTH;
						c.Left = HyoteiLeft;
						c.BackColor = tableColor;
						c.Visible = true;
						this.groupHeader.Controls.Add(c);
            
						// --------
						// 評定
						// --------
						c = new TextBox();
						c.CopyFromObject(HYOKA, exFlds);
						c.Border.CopyFromObject(HYOKA.Border, exFlds);
						c.Name = "HANTEI_" + kyokaCdStr + "_" + gokeiKantenCdStr;
						// Total cells bind to HANTEI_{kyoka}_{gakki}, which has one column per
						// gakki entry and no kanten part.
						c.DataField = "HANTEI_" + kyokaCdStr + "_" + gokeiKantenCdStr;
						c.Width = DEF_WIDTH;
						c.Left = HyoteiLeft;
						c.Top = y;
						c.Visible = true;
						this.detail.Controls.Add(c);

						HyoteiLeft += DEF_WIDTH;
					}
          
					// --------
					// 観点ヘッダー
					// --------
					c = new TextBox();
					c.CopyFromObject(this.KANTEN_NAME, exFlds);
					c.Border.CopyFromObject(KANTEN_NAME.Border, exFlds);
					c.Name = "HEAD_KANTEN_" + kyokaCdStr + "_GOKEI";
          
					c.Text = "評定".VerticalWrite();
					c.Width = kantenGokeiCnt * DEF_WIDTH;
					c.Left = kmnLeft;
					c.BackColor = tableColor;
					c.Visible = true;
					this.groupHeader.Controls.Add(c);
					
					HeadKantenLeft += c.Width;
				}
        #endregion

        #region 学期ヘッダ
				// --------
				// 教科ヘッダー
				// --------

				c = new TextBox();
				c.CopyFromObject(KYOKA_NAME, exFlds);
				c.Border.CopyFromObject(KYOKA_NAME.Border, exFlds);
				c.Name = "HEAD_KYOKA_" + kyokaCdStr;
				c.Text = kyokaName;
				c.Left = HeadKyokaLeft;
				c.BackColor = tableColor;
				// The kyoka header spans all of its kanten. When HANTEI columns are shown, it also
				// spans one average kanten width, which equals the HANTEI block because both
				// blocks use one cell per gakki entry. For example, with 4 gakki and 3 kanten: 3 ×
				// 0.6 = 1.8, plus 1.8 / 3 = 0.6, giving 2.4.
				c.Width = kantenWidthSum + (setting.IsDispHyotei ? kantenWidthSum/kantenCnt : 0);
				
				c.Visible = true;
				this.groupHeader.Controls.Add(c);
				// The next kyoka header starts where this kyoka's last cell ended.
				HeadKyokaLeft = HyoteiLeft;
        #endregion

      }
      #endregion

      //HeadTitle
      TITLE.Width = HyoteiLeft;
      HyoteiLeft += DEF_WIDTH;
      // One extra DEF_WIDTH is added as a margin, and the print width is raised to at least 19.25
      // cm, converted to inches.
      PrintWidth = HyoteiLeft;
      if (PrintWidth < CmToInch(19.25f))
      {
        PrintWidth = CmToInch(19.25f);
      }
    }

    private void detail_Format(object sender, EventArgs e)
    {
      // Row 1 is grey (239,239,239) and row 2 is white, alternating from there. The colour is then
      // applied to every text box in the detail section.
      m_Row++;
      Color backColor = Color.White;
      if (m_Row % 2 == 0)
      {
        backColor = Color.White;
      }
      else
      {
        backColor = Color.FromArgb(239, 239, 239);
      }
      SetTextABC(this.detail.Controls, "KANITAI_06_", backColor);
    }

    /// <summary>
    /// Gives every TextBox in the collection the same background colour and ignores other control
    /// types.
    /// </summary>
    protected void SetTextBackColor(ControlCollection cts, Color cl)
    {
      TextBox c;

      foreach (ARControl ctl in cts)
      {
        if (ctl is TextBox)
        {
          c = (TextBox)ctl;
          c.BackColor = cl;
        }
      }
    }

    /// <summary>
    /// Every TextBox first gets colour cl when it is not null. A box whose Name starts with
    /// fieldName has its value parsed and rounded half up with Floor(x + 0.5), so 2.4 gives 2 and
    /// 2.5 gives 3. The result indexes Constants.KANITAI_TYPE_NAME, and the text goes into the
    /// sibling box named "STR_" + Name. For any other box, a value beginning with "NaN" is shown as
    /// empty.
    /// </summary>
    protected void SetTextABC(ControlCollection cts, string fieldName, Color? cl)
    {
      TextBox c;
      float tempVal;

      foreach (ARControl ctl in cts)
      {
        if (ctl is TextBox)
        {
          c = (TextBox)ctl;

          if (cl != null)
          {
            c.BackColor = cl.Value;
          }

          try
          {
            if (c.Name.StartsWith(fieldName))
            {
              if ((c != null) && (c.Value != DBNull.Value) && (c.Value != null))
              {
                tempVal = 0f;
                // Values beginning with "NaN" are skipped before parsing, so they never reach the
                // label lookup.
                if (!c.Value.ToString().StartsWith("NaN"))
                {
                  if (float.TryParse(c.Value.ToString(), out tempVal))
                  {
                    ((TextBox)cts["STR_" + c.Name]).Text = Constants.KANITAI_TYPE_NAME[(int)Math.Floor(tempVal + 0.5)];
                  }
                }
              }
            }
            else
            {
              if ((c.Value != null) && c.Value.ToString().StartsWith("NaN"))
              {
                c.Text = "";
              }
            }
          }
          catch (Exception e)
          {
            // A failure on one control, such as a missing STR_ box or an index outside the label
            // array, is only logged as a warning, and the loop moves on to the next control.
            LoggerWrap.Warning(e.Message, e.StackTrace);
          }
        }
      }
    }

    #region ActiveReports デザイナで生成されたコード
    /// <summary>
    /// 使用されているリソースに後処理を実行します。
    /// </summary>
    protected override void Dispose(bool disposing)
    {
      base.Dispose(disposing);
    }



    #region ActiveReports Designer generated code
    private PageHeader pageHeader = null;
    private Detail detail = null;
    private PageFooter pageFooter = null;
    private GroupHeader groupHeader = null;
    private GroupFooter groupFooter = null;
    private TextBox TITLE;
    private TextBox SYUSSEKI_BANGO;
    private TextBox JIDO_NAME;
    private TextBox textBox1;
    private TextBox TextBox2;
    private TextBox TextBox3;
    private TextBox KYOKA_NAME;
    private TextBox TANGEN_COUNT;
    private TextBox KANTEN_NAME;
    private TextBox HYOKA;
    private TextBox GAKKI_NAME;
    private TextBox R_HEAD_BOX_TEACHER_NAME;
    private TextBox R_HEAD_LABEL_TEACHER_NAME;
    private TextBox R_HEAD_LABEL_TITLE;
    private TextBox R_HEAD_BOX_JIDO_NAME;
    private TextBox R_HEAD_STAMP_1;
    private TextBox R_HEAD_STAMP_2;
    private TextBox R_HEAD_STAMP_3;
    private TextBox R_HEAD_STAMP_4;
  
    /// <summary>
    /// Sets up the designer layout: a hidden template for each cloned cell, a group header that
    /// repeats on every page, and landscape B4 pages with a default print width that
    /// MakeHeaderDetailObject replaces.
    /// </summary>
    private void InitializeComponent()
    {
            System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(RptHyokaGakusyuByNenkanItiran));
            this.pageHeader = new GrapeCity.ActiveReports.SectionReportModel.PageHeader();
            this.detail = new GrapeCity.ActiveReports.SectionReportModel.Detail();
            this.SYUSSEKI_BANGO = new GrapeCity.ActiveReports.SectionReportModel.TextBox();
            this.JIDO_NAME = new GrapeCity.ActiveReports.SectionReportModel.TextBox();
            this.HYOKA = new GrapeCity.ActiveReports.SectionReportModel.TextBox();
            this.pageFooter = new GrapeCity.ActiveReports.SectionReportModel.PageFooter();
            this.groupHeader = new GrapeCity.ActiveReports.SectionReportModel.GroupHeader();
            this.TITLE = new GrapeCity.ActiveReports.SectionReportModel.TextBox();
            this.textBox1 = new GrapeCity.ActiveReports.SectionReportModel.TextBox();
            this.TextBox2 = new GrapeCity.ActiveReports.SectionReportModel.TextBox();
            this.TextBox3 = new GrapeCity.ActiveReports.SectionReportModel.TextBox();
            this.KYOKA_NAME = new GrapeCity.ActiveReports.SectionReportModel.TextBox();
            this.TANGEN_COUNT = new GrapeCity.ActiveReports.SectionReportModel.TextBox();
            this.KANTEN_NAME = new GrapeCity.ActiveReports.SectionReportModel.TextBox();
            this.GAKKI_NAME = new GrapeCity.ActiveReports.SectionReportModel.TextBox();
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
            ((System.ComponentModel.ISupportInitialize)(this.HYOKA)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.TITLE)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.textBox1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.TextBox2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.TextBox3)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.KYOKA_NAME)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.TANGEN_COUNT)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.KANTEN_NAME)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.GAKKI_NAME)).BeginInit();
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
            this.HYOKA});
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
            this.JIDO_NAME.Height = 0.1811024F;
            this.JIDO_NAME.Left = 0.3149607F;
            this.JIDO_NAME.Name = "JIDO_NAME";
            this.JIDO_NAME.Padding = new GrapeCity.ActiveReports.PaddingEx(10, 0, 0, 0);
            this.JIDO_NAME.Style = "font-family: ＭＳ 明朝; font-size: 9pt; font-weight: normal; text-align: left; vert" +
    "ical-align: middle; ddo-char-set: 128";
            this.JIDO_NAME.Text = "山田　花子";
            this.JIDO_NAME.Top = 0F;
            this.JIDO_NAME.Width = 1.377953F;
            // 
            // HYOKA
            // 
            this.HYOKA.Border.BottomStyle = GrapeCity.ActiveReports.BorderLineStyle.Solid;
            this.HYOKA.Border.LeftStyle = GrapeCity.ActiveReports.BorderLineStyle.Solid;
            this.HYOKA.Border.RightStyle = GrapeCity.ActiveReports.BorderLineStyle.Solid;
            this.HYOKA.Border.TopStyle = GrapeCity.ActiveReports.BorderLineStyle.Solid;
            this.HYOKA.CanGrow = false;
            this.HYOKA.DataField = "TOKUTEN";
            this.HYOKA.Height = 0.1811024F;
            this.HYOKA.Left = 1.692914F;
            this.HYOKA.Name = "HYOKA";
            this.HYOKA.Style = "font-family: ＭＳ 明朝; font-size: 9pt; font-weight: normal; text-align: center; verti" +
    "cal-align: middle; ddo-char-set: 128";
            this.HYOKA.Text = "A";
            this.HYOKA.Top = 0F;
            this.HYOKA.Visible = false;
            this.HYOKA.Width = 0.3503937F;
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
            this.textBox1,
            this.TextBox2,
            this.TextBox3,
            this.KYOKA_NAME,
            this.TANGEN_COUNT,
            this.KANTEN_NAME,
            this.GAKKI_NAME,
            this.R_HEAD_BOX_TEACHER_NAME,
            this.R_HEAD_LABEL_TEACHER_NAME,
            this.R_HEAD_LABEL_TITLE,
            this.R_HEAD_BOX_JIDO_NAME,
            this.R_HEAD_STAMP_1,
            this.R_HEAD_STAMP_2,
            this.R_HEAD_STAMP_3,
            this.R_HEAD_STAMP_4});
            this.groupHeader.Height = 1.811024F;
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
            this.TITLE.Text = "学　習　の　記　録";
            this.TITLE.Top = 0F;
            this.TITLE.Visible = false;
            this.TITLE.Width = 2.283465F;
            // 
            // textBox1
            // 
            this.textBox1.Border.BottomStyle = GrapeCity.ActiveReports.BorderLineStyle.Solid;
            this.textBox1.Border.LeftStyle = GrapeCity.ActiveReports.BorderLineStyle.Solid;
            this.textBox1.Border.RightStyle = GrapeCity.ActiveReports.BorderLineStyle.Solid;
            this.textBox1.Border.TopStyle = GrapeCity.ActiveReports.BorderLineStyle.Solid;
            this.textBox1.CanGrow = false;
            this.textBox1.Height = 0.9842521F;
            this.textBox1.Left = 0F;
            this.textBox1.Name = "textBox1";
            this.textBox1.Style = "background-color: #C0FFFF; font-family: ＭＳ 明朝; font-size: 9pt; font-weight: normal; " +
    "text-align: center; vertical-align: middle; ddo-char-set: 128";
            this.textBox1.Text = "番\r\n号";
            this.textBox1.Top = 0.8267718F;
            this.textBox1.Width = 0.3149606F;
            // 
            // TextBox2
            // 
            this.TextBox2.Border.BottomStyle = GrapeCity.ActiveReports.BorderLineStyle.Solid;
            this.TextBox2.Border.LeftStyle = GrapeCity.ActiveReports.BorderLineStyle.Solid;
            this.TextBox2.Border.RightStyle = GrapeCity.ActiveReports.BorderLineStyle.Solid;
            this.TextBox2.Border.TopStyle = GrapeCity.ActiveReports.BorderLineStyle.Solid;
            this.TextBox2.Height = 0.1968504F;
            this.TextBox2.Left = 0F;
            this.TextBox2.Name = "TextBox2";
            this.TextBox2.Style = "background-color: #C0FFFF; font-family: ＭＳ 明朝; font-size: 9pt; font-weight: normal; " +
    "text-align: center; vertical-align: middle; ddo-char-set: 128";
            this.TextBox2.Text = "教科名";
            this.TextBox2.Top = 0.6299213F;
            this.TextBox2.Width = 1.692914F;
            // 
            // TextBox3
            // 
            this.TextBox3.Border.BottomStyle = GrapeCity.ActiveReports.BorderLineStyle.Solid;
            this.TextBox3.Border.LeftStyle = GrapeCity.ActiveReports.BorderLineStyle.Solid;
            this.TextBox3.Border.RightStyle = GrapeCity.ActiveReports.BorderLineStyle.Solid;
            this.TextBox3.Border.TopStyle = GrapeCity.ActiveReports.BorderLineStyle.Solid;
            this.TextBox3.Height = 0.984252F;
            this.TextBox3.Left = 0.3149607F;
            this.TextBox3.Name = "TextBox3";
            this.TextBox3.Style = "background-color: #C0FFFF; font-family: ＭＳ 明朝; font-size: 9pt; font-weight: normal; " +
    "text-align: center; vertical-align: middle; ddo-char-set: 128";
            this.TextBox3.Text = "観点\r\n名前";
            this.TextBox3.Top = 0.8267718F;
            this.TextBox3.Width = 1.377953F;
            // 
            // KYOKA_NAME
            // 
            this.KYOKA_NAME.Border.BottomStyle = GrapeCity.ActiveReports.BorderLineStyle.Solid;
            this.KYOKA_NAME.Border.LeftStyle = GrapeCity.ActiveReports.BorderLineStyle.Solid;
            this.KYOKA_NAME.Border.RightStyle = GrapeCity.ActiveReports.BorderLineStyle.Solid;
            this.KYOKA_NAME.Border.TopStyle = GrapeCity.ActiveReports.BorderLineStyle.Solid;
            this.KYOKA_NAME.CanGrow = false;
            this.KYOKA_NAME.Height = 0.1968504F;
            this.KYOKA_NAME.Left = 1.692914F;
            this.KYOKA_NAME.Name = "KYOKA_NAME";
            this.KYOKA_NAME.Style = "background-color: #C0FFFF; font-family: ＭＳ 明朝; font-size: 9pt; font-weight: normal; " +
    "text-align: center; vertical-align: middle; ddo-char-set: 128";
            this.KYOKA_NAME.Text = "国語";
            this.KYOKA_NAME.Top = 0.6299213F;
            this.KYOKA_NAME.Visible = false;
            this.KYOKA_NAME.Width = 1.259843F;
            // 
            // TANGEN_COUNT
            // 
            this.TANGEN_COUNT.Border.BottomStyle = GrapeCity.ActiveReports.BorderLineStyle.Solid;
            this.TANGEN_COUNT.Border.LeftStyle = GrapeCity.ActiveReports.BorderLineStyle.Solid;
            this.TANGEN_COUNT.Border.RightStyle = GrapeCity.ActiveReports.BorderLineStyle.Solid;
            this.TANGEN_COUNT.Border.TopStyle = GrapeCity.ActiveReports.BorderLineStyle.Solid;
            this.TANGEN_COUNT.CanGrow = false;
            this.TANGEN_COUNT.Height = 0.2F;
            this.TANGEN_COUNT.Left = 1.692914F;
            this.TANGEN_COUNT.MultiLine = false;
            this.TANGEN_COUNT.Name = "TANGEN_COUNT";
            this.TANGEN_COUNT.Style = "background-color: Gray; color: White; font-size: 10pt; text-align: center; vertic" +
    "al-align: middle; white-space: nowrap";
            this.TANGEN_COUNT.Text = "基準";
            this.TANGEN_COUNT.Top = 0.8267718F;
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
            this.KANTEN_NAME.Height = 0.7874016F;
            this.KANTEN_NAME.Left = 1.692914F;
            this.KANTEN_NAME.Name = "KANTEN_NAME";
            this.KANTEN_NAME.Style = "background-color: #C0FFFF; font-family: ＭＳ 明朝; font-size: 6.75pt; font-weight: normal" +
    "; text-align: center; vertical-align: middle; ddo-char-set: 128";
            this.KANTEN_NAME.Text = "読\r\nむ";
            this.KANTEN_NAME.Top = 0.8267718F;
            this.KANTEN_NAME.Visible = false;
            this.KANTEN_NAME.Width = 0.8295276F;
            // 
            // GAKKI_NAME
            // 
            this.GAKKI_NAME.Border.BottomStyle = GrapeCity.ActiveReports.BorderLineStyle.Solid;
            this.GAKKI_NAME.Border.LeftStyle = GrapeCity.ActiveReports.BorderLineStyle.Solid;
            this.GAKKI_NAME.Border.RightStyle = GrapeCity.ActiveReports.BorderLineStyle.Solid;
            this.GAKKI_NAME.Border.TopStyle = GrapeCity.ActiveReports.BorderLineStyle.Solid;
            this.GAKKI_NAME.CanGrow = false;
            this.GAKKI_NAME.Height = 0.1968504F;
            this.GAKKI_NAME.Left = 1.692914F;
            this.GAKKI_NAME.Name = "GAKKI_NAME";
            this.GAKKI_NAME.Style = "background-color: #C0FFFF; font-family: ＭＳ 明朝; font-size: 6.75pt; font-weight: normal" +
    "; text-align: center; vertical-align: middle; ddo-char-set: 128";
            this.GAKKI_NAME.Text = "学期";
            this.GAKKI_NAME.Top = 1.614174F;
            this.GAKKI_NAME.Visible = false;
            this.GAKKI_NAME.Width = 0.3503937F;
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
            this.R_HEAD_BOX_TEACHER_NAME.Style = "color: Black; font-family: ＭＳ 明朝; font-size: 9.75pt; text-align: left; vert" +
    "ical-align: middle; white-space: nowrap";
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
            this.R_HEAD_LABEL_TEACHER_NAME.Style = "color: Black; font-family: ＭＳ 明朝; font-size: 9.75pt; text-align: center; vert" +
    "ical-align: middle; white-space: nowrap";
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
            this.R_HEAD_LABEL_TITLE.Style = "color: Black; font-family: ＭＳ 明朝; font-size: 12pt; text-align: center; vert" +
    "ical-align: middle; white-space: nowrap";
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
            this.R_HEAD_BOX_JIDO_NAME.Style = "color: Black; font-family: ＭＳ 明朝; font-size: 9.75pt; text-align: left; vert" +
    "ical-align: middle; white-space: nowrap";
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
            // RptHyokaGakusyuByNenkanItiran
            // 
            this.MasterReport = false;
            this.PageSettings.DefaultPaperSize = false;
            this.PageSettings.Margins.Bottom = 0.1968504F;
            this.PageSettings.Margins.Left = 0.492126F;
            this.PageSettings.Margins.Right = 0.1968504F;
            this.PageSettings.Margins.Top = 0.1968504F;
            this.PageSettings.Orientation = GrapeCity.ActiveReports.Document.Section.PageOrientation.Landscape;
            this.PageSettings.PaperHeight = 13.89764F;
            this.PageSettings.PaperKind = System.Drawing.Printing.PaperKind.B4;
            this.PageSettings.PaperWidth = 9.84252F;
            this.PrintWidth = 11.1811F;
            this.Sections.Add(this.pageHeader);
            this.Sections.Add(this.groupHeader);
            this.Sections.Add(this.detail);
            this.Sections.Add(this.groupFooter);
            this.Sections.Add(this.pageFooter);
            this.StyleSheet.Add(new DDCssLib.StyleSheetRule("font-style: normal; text-decoration: none; font-weight: normal; font-size: 10pt; color:" +
                        " Black; font-family: MS UI Gothic; ddo-char-set: 128", "Normal"));
            this.StyleSheet.Add(new DDCssLib.StyleSheetRule("font-size: 16pt; font-weight: bold", "Heading1", "Normal"));
            this.StyleSheet.Add(new DDCssLib.StyleSheetRule("font-size: 14pt; font-weight: bold", "Heading2", "Normal"));
            this.StyleSheet.Add(new DDCssLib.StyleSheetRule("font-size: 13pt; font-weight: bold", "Heading3", "Normal"));
            ((System.ComponentModel.ISupportInitialize)(this.SYUSSEKI_BANGO)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.JIDO_NAME)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.HYOKA)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.TITLE)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.textBox1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.TextBox2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.TextBox3)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.KYOKA_NAME)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.TANGEN_COUNT)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.KANTEN_NAME)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.GAKKI_NAME)).EndInit();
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
    #endregion
  }
}
