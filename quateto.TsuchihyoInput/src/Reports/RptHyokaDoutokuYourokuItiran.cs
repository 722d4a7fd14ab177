/*
 * Lays out a per-pupil list report on GrapeCity ActiveReports, with one text cell per term stacked
 * beside each pupil's number and name. MakeHeaderDetailObject must run before the report is run:
 * it stores the cache that groupHeader_BeforePrint reads and picks the term rows. It also clones
 * the hidden template boxes into named, data-bound detail cells and sizes the page width. During
 * the run, detail_Format shades alternate records and detail_BeforePrint gives each term row the
 * tallest text cell height. The group header repeats on every page and takes the pupil name from a
 * hidden box bound to the same field as the detail.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Xml.Linq;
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

namespace quateto.TsuchihyoInput.Reports
{
  /// <summary>
  /// The designer-built sections act as templates; the visible per-term cells only exist after
  /// MakeHeaderDetailObject adds them.
  /// </summary>
  public class RptHyokaDoutokuYourokuItiran : SectionReport
  {
    private const float KANTEN_WIDTH = 0.32f;

    private const float ROW_HEIGHT = 0.5f;

    private const float KANTEN_COUNT = 6f;

    private const float KANTEN_DEF = 3f;

    private const float RIGHT_MARGIN = 0.2f;

    private List<GakkiData> gakkiData;

    private int m_Row;

    private AppCache quatetoCache;

    private PageHeader pageHeader;

    private Detail detail;

    private PageFooter pageFooter;

    private GroupHeader groupHeader;

    private GroupFooter groupFooter;

    private TextBox TITLE;

    private TextBox HEAD_NAIYO;

    private TextBox HEAD_JIDO_NAME;

    private TextBox BASE_POS;

    private TextBox SYUSSEKI_BANGO;

    private TextBox NAIYO_BOX;

    private TextBox JIDO_NAME;

    private TextBox HEAD_SYUSSEKI_BANGO;

    private TextBox HIDDEN_JIDO_NAME;

    private TextBox HEAD_GAKKI;

    private TextBox BASE_BOX;

    private TextBox R_HEAD_BOX_TEACHER_NAME;

    private TextBox R_HEAD_LABEL_TEACHER_NAME;

    private TextBox R_HEAD_LABEL_TITLE;

    private TextBox R_HEAD_BOX_JIDO_NAME;

    private TextBox R_HEAD_STAMP_1;

    private TextBox R_HEAD_STAMP_2;

    private TextBox R_HEAD_STAMP_3;

    private TextBox R_HEAD_STAMP_4;

    public bool IsReduce { get; set; }

    public string TitleName { get; set; }

    public PAGE_INPUT_TYPE PageType { get; set; }

    public bool IsGroupMode { get; set; }

    public string SettingColumnKey { get; set; }

    public DefaultCustomSettingData DefaultSettingData { get; set; }

    public XElement CustomSettingXML { get; set; }

    /// <summary>
    /// Used both to measure the text cell size and as the font of every cloned text cell, so the
    /// measured size and the printed text agree.
    /// </summary>
    private Font defaultFont = new Font("ＭＳ 明朝", 10.5f, FontStyle.Regular, GraphicsUnit.Point);

    /// <summary>
    /// Fixed term table keyed by GAKKI_TYPE_CD: type 3 gives a Youroku entry plus three terms, type
    /// 2 a Youroku entry plus two. Each type's Youroku entry comes first, so it is the top row of
    /// every record.
    /// </summary>
    private GakkiData[] gakkiList = new GakkiData[7]
    {
      new GakkiData()
      {
        GAKKI_TYPE_CD = 3,
        GAKKI_CD = Constants.GakkiCdYouroku,
        GAKKI_NAME = "要録"
      },
      new GakkiData()
      {
        GAKKI_TYPE_CD = 3,
        GAKKI_CD = 1,
        GAKKI_NAME = "1学期"
      },
      new GakkiData()
      {
        GAKKI_TYPE_CD = 3,
        GAKKI_CD = 2,
        GAKKI_NAME = "2学期"
      },
      new GakkiData()
      {
        GAKKI_TYPE_CD = 3,
        GAKKI_CD = 3,
        GAKKI_NAME = "3学期"
      },
      new GakkiData()
      {
        GAKKI_TYPE_CD = 2,
        GAKKI_CD = Constants.GakkiCdYouroku,
        GAKKI_NAME = "要録"
      },
      new GakkiData()
      {
        GAKKI_TYPE_CD = 2,
        GAKKI_CD = 4,
        GAKKI_NAME = "前期"
      },
      new GakkiData()
      {
        GAKKI_TYPE_CD = 2,
        GAKKI_CD = 5,
        GAKKI_NAME = "後期"
      }
    };

    private FormCommonLogic FormCommonLogic = new FormCommonLogic();

    private ReportBaseLogic ReportBaseLogic = new ReportBaseLogic(BLCLSID.ReportBaseLogic);

    public RptHyokaDoutokuYourokuItiran()
    {
      InitializeComponent();
    }

    public void MakeHeaderDetailObject(CurrentSettingValues setting, AppCache quatetoCache)
    {
      this.quatetoCache = quatetoCache;
      // With GAKKI_ALL only the Youroku entry of the chosen type is kept (one row). Otherwise
      // every entry of that type is kept, for example 4 rows for type 3. A GakkiseiCd matching
      // neither type leaves zero rows and zero-height cells.
      if (setting.DispGakkiAll == DISP_GAKKI_ALL.GAKKI_ALL)
      {
        gakkiData = gakkiList.Where((GakkiData q) => q.GAKKI_TYPE_CD == setting.GakkiseiCd && q.GAKKI_CD == Constants.GakkiCdYouroku).ToList();
      }
      else
      {
        gakkiData = gakkiList.Where((GakkiData q) => q.GAKKI_TYPE_CD == setting.GakkiseiCd).ToList();
      }

      int count = gakkiData.Count();
      XElement xElement = ReportBaseLogic.GetValueOfCustomReportSetting(CustomSettingXML, "DEFAULT");
      // A DEFAULT custom setting overrides the default line count. Its LineCols attribute must
      // exist and hold an integer, or Value or int.Parse throws.
      int lineRows = ((xElement != null) ? int.Parse(xElement.Attribute("LineCols").Value) : DefaultSettingData.DefaultLineRows);
      xElement = ReportBaseLogic.GetValueOfCustomReportSetting(CustomSettingXML, "NAIYO");
      int length = ((xElement != null) ? int.Parse(xElement.Attribute("LineLength").Value) : DefaultSettingData.DefaultCols);
      // One size is used for every term row, so all text cells start equally tall and wide.
      SizeF cellWidthAndHeight = ReportBaseLogic.GetCellWidthAndHeight(lineRows, length, defaultFont);
      float left = BASE_POS.Left;
      TextBox textBox = null;
      string[] dataColumns = new string[1] { "Name" };
      float top = BASE_BOX.Top;
      // Number and name cells span all term rows, for example 4 rows of 0.5 inch give 2.0 inches.
      SYUSSEKI_BANGO.Height = cellWidthAndHeight.Height * (float)count;
      JIDO_NAME.Height = SYUSSEKI_BANGO.Height;
      foreach (GakkiData item in gakkiData.ToList())
      {
        int gakkiCd = item.GAKKI_CD;
        string text = gakkiCd.ToString();
        // Each term gets a clone of the hidden BASE_BOX named GAKKI_DISP_ plus its code, stacked
        // downward under HEAD_GAKKI. DataField equals the name, so the data source must supply a
        // column with that exact name.
        textBox = new TextBox();
        textBox.CopyFromObject(BASE_BOX, dataColumns);
        textBox.Border.CopyFromObject(BASE_BOX.Border, dataColumns);
        textBox.Name = "GAKKI_DISP_" + text;
        textBox.DataField = textBox.Name;
        textBox.Left = HEAD_GAKKI.Left;
        textBox.Top = top;
        textBox.Width = HEAD_GAKKI.Width;
        textBox.Height = cellWidthAndHeight.Height;
        textBox.Visible = true;
        detail.Controls.Add(textBox);
        top += textBox.Height;
      }

      HEAD_NAIYO.Width = cellWidthAndHeight.Width;
      float top2 = JIDO_NAME.Top;
      foreach (GakkiData item2 in gakkiData.ToList())
      {
        string text2 = item2.GAKKI_CD.ToString();
        // Text cells are named NAIYO_ plus the term code and bound to that column.
        // detail_BeforePrint later finds them by this prefix and suffix, so renaming breaks the
        // height matching.
        textBox = new TextBox();
        textBox.CopyFromObject(NAIYO_BOX, dataColumns);
        textBox.Border.CopyFromObject(NAIYO_BOX.Border, dataColumns);
        textBox.Name = "NAIYO_" + text2;
        textBox.DataField = textBox.Name;
        textBox.Width = cellWidthAndHeight.Width;
        textBox.Height = cellWidthAndHeight.Height;
        textBox.Font = defaultFont;
        textBox.Left = left;
        textBox.Top = top2;
        textBox.Visible = true;
        detail.Controls.Add(textBox);
        top2 += textBox.Height;
      }

      detail.Height = cellWidthAndHeight.Height * (float)count;
      // The width runs from the left edge to the right edge of the computed text cells.
      TITLE.Width = left + cellWidthAndHeight.Width;
      // Adds a 0.2 inch right allowance past the last column.
      base.PrintWidth = TITLE.Width + 0.2f;
      // Placeholder header text; groupHeader_BeforePrint replaces it for each group.
      R_HEAD_BOX_JIDO_NAME.Text = "要録　" + quatetoCache.LeftNaviInfo.CLASS_NAME;
      R_HEAD_BOX_TEACHER_NAME.Text = quatetoCache.LoginInfo.TEACHER_NAME;
      // Keeps the print width at no less than 19.25 cm even when the text cells are narrow.
      if (base.PrintWidth < SectionReport.CmToInch(19.25f))
      {
        base.PrintWidth = SectionReport.CmToInch(19.25f);
      }

    }

    private void detail_Format(object sender, EventArgs e)
    {
      // The counter starts at zero, so the first record is odd and gets the grey background, the
      // second white, and so on.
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

      // Colours every detail TextBox, then applies the KANITAI_06_ value conversion.
      SetTextABC(detail.Controls, "KANITAI_06_", backColor);
    }

    protected void SetTextBackColor(ControlCollection cts, Color cl)
    {
      TextBox textBox = null;
      foreach (ARControl ct in cts)
      {
        if (ct is TextBox)
        {
          textBox = (TextBox)ct;
          textBox.BackColor = cl;
        }
      }
    }

    /// <summary>
    /// Any matched box whose value parses as a number is rounded half up, for example 1.6 gives
    /// floor(2.1) = 2. That index picks a KANITAI_TYPE_NAME entry written into the box named STR_
    /// plus the same name. A missing STR_ box or an index out of range throws; the exception is
    /// logged and the loop moves to the next control.
    /// </summary>
    protected void SetTextABC(ControlCollection cts, string fieldName, Color? cl)
    {
      TextBox textBox = null;
      foreach (ARControl ct in cts)
      {
        if (!(ct is TextBox))
        {
          continue;
        }

        textBox = (TextBox)ct;
        if (cl.HasValue)
        {
          textBox.BackColor = cl.Value;
        }

        try
        {
          if (textBox.Name.StartsWith(fieldName))
          {
            if (textBox != null && textBox.Value != DBNull.Value && textBox.Value != null)
            {
              float result = 0f;
              if (!textBox.Value.ToString().StartsWith("NaN") && float.TryParse(textBox.Value.ToString(), out result))
              {
                ((TextBox)cts["STR_" + textBox.Name]).Text = Constants.KANITAI_TYPE_NAME[(int)Math.Floor((double)result + 0.5)];
              }
            }
          }
          else if (textBox.Value != null && textBox.Value.ToString().StartsWith("NaN"))
          {
            textBox.Text = "";
          }
        }
        catch (Exception ex)
        {
          LoggerWrap.Warning(ex.Message, ex.StackTrace);
        }
      }
    }

    /// <summary>
    /// Every detail control is cast to TextBox, so adding any other control type makes this throw,
    /// and the exception is only logged.
    /// </summary>
    private void detail_BeforePrint(object sender, EventArgs e)
    {
      // num is not reset per term, so each term row gets the largest text cell height found so
      // far. num2 sums those heights for the number and name cells.
      float num = 0f;
      float num2 = 0f;
      try
      {
        foreach (GakkiData item in gakkiData.ToList())
        {
          string text = item.GAKKI_CD.ToString();
          foreach (ARControl control in detail.Controls)
          {
            TextBox textBox = (TextBox)control;
            if (textBox.Name.StartsWith("NAIYO_") && textBox.Name.EndsWith("_" + text) && num < textBox.Height)
            {
              num = textBox.Height;
            }
          }

          foreach (ARControl control2 in detail.Controls)
          {
            TextBox textBox2 = (TextBox)control2;
            // The GAKKI_DISP_ label of the term is resized with its text cell so both columns stay
            // aligned.
            if (textBox2.Name.StartsWith("NAIYO_") && textBox2.Name.EndsWith("_" + text) || textBox2.Name.StartsWith("GAKKI_DISP_" + text))
            {
              textBox2.Height = num;
            }
          }

          num2 += num;
        }

        foreach (ARControl control3 in detail.Controls)
        {
          TextBox textBox3 = (TextBox)control3;
          if (textBox3.Name.StartsWith("SYUSSEKI_BANGO") || textBox3.Name.StartsWith("JIDO_NAME"))
          {
            textBox3.Height = num2;
          }
        }
      }
      catch (Exception ex)
      {
        LoggerWrap.Warning(ex.Message, ex.StackTrace);
      }
    }

    private void groupHeader_BeforePrint(object sender, EventArgs e)
    {
      // Reads the pupil name through the hidden box bound to JIDO_NAME. It needs quatetoCache,
      // which is only set by MakeHeaderDetailObject.
      string str = HIDDEN_JIDO_NAME.Text;
      R_HEAD_BOX_JIDO_NAME.Visible = true;
      R_HEAD_BOX_JIDO_NAME.Text = quatetoCache.LeftNaviInfo.GAKKI_NAME + "　" + quatetoCache.LeftNaviInfo.CLASS_NAME + "　" + str;
      R_HEAD_BOX_TEACHER_NAME.Text = quatetoCache.LoginInfo.TEACHER_NAME;
    }

    protected override void Dispose(bool disposing)
    {
      base.Dispose(disposing);
    }

    /// <summary>
    /// Designer layout. BASE_BOX, NAIYO_BOX, BASE_POS and TITLE are hidden and serve only as
    /// positions or clone sources. The group header repeats on each page, and the page is A4
    /// portrait in inches.
    /// </summary>
    private void InitializeComponent()
    {
      System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(RptHyokaDoutokuYourokuItiran));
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
      this.pageHeader.Height = 0f;
      this.pageHeader.Name = "pageHeader";
      this.detail.Controls.AddRange(new GrapeCity.ActiveReports.SectionReportModel.ARControl[4] { this.SYUSSEKI_BANGO, this.NAIYO_BOX, this.JIDO_NAME, this.BASE_BOX });
      this.detail.Height = 0.6299213f;
      this.detail.KeepTogether = true;
      this.detail.Name = "detail";
      this.detail.Format += new System.EventHandler(detail_Format);
      this.detail.BeforePrint += new System.EventHandler(detail_BeforePrint);
      this.SYUSSEKI_BANGO.Border.BottomStyle = GrapeCity.ActiveReports.BorderLineStyle.Solid;
      this.SYUSSEKI_BANGO.Border.LeftStyle = GrapeCity.ActiveReports.BorderLineStyle.Solid;
      this.SYUSSEKI_BANGO.Border.RightStyle = GrapeCity.ActiveReports.BorderLineStyle.Solid;
      this.SYUSSEKI_BANGO.Border.TopStyle = GrapeCity.ActiveReports.BorderLineStyle.Solid;
      this.SYUSSEKI_BANGO.CanGrow = false;
      this.SYUSSEKI_BANGO.DataField = "SYUSSEKI_BANGO";
      this.SYUSSEKI_BANGO.Height = 0.6299213f;
      this.SYUSSEKI_BANGO.Left = 0f;
      this.SYUSSEKI_BANGO.Name = "SYUSSEKI_BANGO";
      this.SYUSSEKI_BANGO.Style = "font-family: ＭＳ 明朝; font-size: 9pt; font-weight: normal; text-align: center; vertical-align: middle; ddo-char-set: 128";
      this.SYUSSEKI_BANGO.Text = "1";
      this.SYUSSEKI_BANGO.Top = 0f;
      this.SYUSSEKI_BANGO.Width = 0.3149606f;
      this.NAIYO_BOX.Border.BottomStyle = GrapeCity.ActiveReports.BorderLineStyle.Solid;
      this.NAIYO_BOX.Border.LeftStyle = GrapeCity.ActiveReports.BorderLineStyle.Solid;
      this.NAIYO_BOX.Border.RightStyle = GrapeCity.ActiveReports.BorderLineStyle.Solid;
      this.NAIYO_BOX.Border.TopStyle = GrapeCity.ActiveReports.BorderLineStyle.Solid;
      this.NAIYO_BOX.CanGrow = false;
      this.NAIYO_BOX.DataField = "NAIYO";
      this.NAIYO_BOX.Height = 0.6299213f;
      this.NAIYO_BOX.Left = 2.086614f;
      this.NAIYO_BOX.Name = "NAIYO_BOX";
      this.NAIYO_BOX.Padding = new GrapeCity.ActiveReports.PaddingEx(1, 1, 1, 1);
      this.NAIYO_BOX.Style = "font-family: ＭＳ 明朝; font-size: 9.75pt; font-weight: normal; text-align: left; text-justify: auto; vertical-align: top; ddo-char-set: 128";
      this.NAIYO_BOX.Text = "A";
      this.NAIYO_BOX.Top = 0f;
      this.NAIYO_BOX.Visible = false;
      this.NAIYO_BOX.Width = 5.925197f;
      this.JIDO_NAME.Border.BottomStyle = GrapeCity.ActiveReports.BorderLineStyle.Solid;
      this.JIDO_NAME.Border.LeftStyle = GrapeCity.ActiveReports.BorderLineStyle.Solid;
      this.JIDO_NAME.Border.RightStyle = GrapeCity.ActiveReports.BorderLineStyle.Solid;
      this.JIDO_NAME.Border.TopStyle = GrapeCity.ActiveReports.BorderLineStyle.Solid;
      this.JIDO_NAME.CanGrow = false;
      this.JIDO_NAME.DataField = "JIDO_NAME";
      this.JIDO_NAME.Height = 0.6299213f;
      this.JIDO_NAME.Left = 0.3149606f;
      this.JIDO_NAME.Name = "JIDO_NAME";
      this.JIDO_NAME.Padding = new GrapeCity.ActiveReports.PaddingEx(10, 0, 0, 0);
      this.JIDO_NAME.Style = "font-family: ＭＳ 明朝; font-size: 9pt; font-weight: normal; text-align: left; vertical-align: middle; ddo-char-set: 128";
      this.JIDO_NAME.Text = "山田　花子";
      this.JIDO_NAME.Top = 0f;
      this.JIDO_NAME.Width = 1.377953f;
      this.BASE_BOX.Border.BottomStyle = GrapeCity.ActiveReports.BorderLineStyle.Solid;
      this.BASE_BOX.Border.LeftStyle = GrapeCity.ActiveReports.BorderLineStyle.Solid;
      this.BASE_BOX.Border.RightStyle = GrapeCity.ActiveReports.BorderLineStyle.Solid;
      this.BASE_BOX.Border.TopStyle = GrapeCity.ActiveReports.BorderLineStyle.Solid;
      this.BASE_BOX.CanGrow = false;
      this.BASE_BOX.DataField = "HYOKA";
      this.BASE_BOX.Height = 0.6299213f;
      this.BASE_BOX.Left = 3.779528f;
      this.BASE_BOX.Name = "BASE_BOX";
      this.BASE_BOX.Style = "font-family: ＭＳ 明朝; font-size: 9pt; font-weight: normal; text-align: center; vertical-align: middle; ddo-char-set: 128";
      this.BASE_BOX.Text = "A";
      this.BASE_BOX.Top = 0f;
      this.BASE_BOX.Visible = false;
      this.BASE_BOX.Width = 0.3149606f;
      this.pageFooter.Height = 0f;
      this.pageFooter.Name = "pageFooter";
      this.groupHeader.Controls.AddRange(new GrapeCity.ActiveReports.SectionReportModel.ARControl[15]
      {
        this.TITLE, this.HIDDEN_JIDO_NAME, this.HEAD_NAIYO, this.HEAD_JIDO_NAME, this.BASE_POS, this.HEAD_SYUSSEKI_BANGO, this.HEAD_GAKKI, this.R_HEAD_BOX_TEACHER_NAME, this.R_HEAD_LABEL_TEACHER_NAME, this.R_HEAD_LABEL_TITLE,
        this.R_HEAD_BOX_JIDO_NAME, this.R_HEAD_STAMP_1, this.R_HEAD_STAMP_2, this.R_HEAD_STAMP_3, this.R_HEAD_STAMP_4
      });
      this.groupHeader.Height = 0.8661418f;
      this.groupHeader.Name = "groupHeader";
      this.groupHeader.RepeatStyle = GrapeCity.ActiveReports.SectionReportModel.RepeatStyle.OnPageIncludeNoDetail;
      this.TITLE.Border.BottomStyle = GrapeCity.ActiveReports.BorderLineStyle.Solid;
      this.TITLE.Border.LeftStyle = GrapeCity.ActiveReports.BorderLineStyle.Solid;
      this.TITLE.Border.RightStyle = GrapeCity.ActiveReports.BorderLineStyle.Solid;
      this.TITLE.Border.TopStyle = GrapeCity.ActiveReports.BorderLineStyle.Solid;
      this.TITLE.Height = 0.2992126f;
      this.TITLE.Left = 0f;
      this.TITLE.Name = "TITLE";
      this.TITLE.Style = "font-family: ＭＳ 明朝; font-size: 12pt; font-weight: bold; text-align: center; vertical-align: middle; ddo-char-set: 128";
      this.TITLE.Text = "道　徳";
      this.TITLE.Top = 0f;
      this.TITLE.Visible = false;
      this.TITLE.Width = 1.889764f;
      this.HIDDEN_JIDO_NAME.Border.BottomStyle = GrapeCity.ActiveReports.BorderLineStyle.Solid;
      this.HIDDEN_JIDO_NAME.Border.LeftStyle = GrapeCity.ActiveReports.BorderLineStyle.Solid;
      this.HIDDEN_JIDO_NAME.Border.RightStyle = GrapeCity.ActiveReports.BorderLineStyle.Solid;
      this.HIDDEN_JIDO_NAME.Border.TopStyle = GrapeCity.ActiveReports.BorderLineStyle.Solid;
      this.HIDDEN_JIDO_NAME.CanGrow = false;
      this.HIDDEN_JIDO_NAME.DataField = "JIDO_NAME";
      this.HIDDEN_JIDO_NAME.Height = 0.2992126f;
      this.HIDDEN_JIDO_NAME.Left = 0f;
      this.HIDDEN_JIDO_NAME.Name = "HIDDEN_JIDO_NAME";
      this.HIDDEN_JIDO_NAME.Padding = new GrapeCity.ActiveReports.PaddingEx(10, 0, 0, 0);
      this.HIDDEN_JIDO_NAME.Style = "font-family: ＭＳ 明朝; font-size: 9pt; font-weight: normal; text-align: left; vertical-align: middle; ddo-char-set: 128";
      this.HIDDEN_JIDO_NAME.Text = "山田　花子";
      this.HIDDEN_JIDO_NAME.Top = 0f;
      this.HIDDEN_JIDO_NAME.Visible = false;
      this.HIDDEN_JIDO_NAME.Width = 0.9334646f;
      this.HEAD_NAIYO.Border.BottomStyle = GrapeCity.ActiveReports.BorderLineStyle.Solid;
      this.HEAD_NAIYO.Border.LeftStyle = GrapeCity.ActiveReports.BorderLineStyle.Solid;
      this.HEAD_NAIYO.Border.RightStyle = GrapeCity.ActiveReports.BorderLineStyle.Solid;
      this.HEAD_NAIYO.Border.TopStyle = GrapeCity.ActiveReports.BorderLineStyle.Solid;
      this.HEAD_NAIYO.Height = 0.2362205f;
      this.HEAD_NAIYO.Left = 2.086614f;
      this.HEAD_NAIYO.Name = "HEAD_NAIYO";
      this.HEAD_NAIYO.Style = "background-color: #C0FFFF; font-family: ＭＳ 明朝; font-size: 9pt; font-weight: normal; text-align: center; vertical-align: middle; ddo-char-set: 128";
      this.HEAD_NAIYO.Text = "学習状況及び道徳性に係る成長の様子";
      this.HEAD_NAIYO.Top = 0.6299213f;
      this.HEAD_NAIYO.Width = 5.926378f;
      this.HEAD_JIDO_NAME.Border.BottomStyle = GrapeCity.ActiveReports.BorderLineStyle.Solid;
      this.HEAD_JIDO_NAME.Border.LeftStyle = GrapeCity.ActiveReports.BorderLineStyle.Solid;
      this.HEAD_JIDO_NAME.Border.RightStyle = GrapeCity.ActiveReports.BorderLineStyle.Solid;
      this.HEAD_JIDO_NAME.Border.TopStyle = GrapeCity.ActiveReports.BorderLineStyle.Solid;
      this.HEAD_JIDO_NAME.CanGrow = false;
      this.HEAD_JIDO_NAME.Height = 0.2362205f;
      this.HEAD_JIDO_NAME.Left = 0.3149606f;
      this.HEAD_JIDO_NAME.Name = "HEAD_JIDO_NAME";
      this.HEAD_JIDO_NAME.Style = "background-color: #C0FFFF; font-family: ＭＳ 明朝; font-size: 9pt; font-weight: normal; text-align: center; vertical-align: middle; ddo-char-set: 128";
      this.HEAD_JIDO_NAME.Text = "名前";
      this.HEAD_JIDO_NAME.Top = 0.6299213f;
      this.HEAD_JIDO_NAME.Width = 1.377953f;
      this.BASE_POS.Border.BottomStyle = GrapeCity.ActiveReports.BorderLineStyle.Solid;
      this.BASE_POS.Border.LeftStyle = GrapeCity.ActiveReports.BorderLineStyle.Solid;
      this.BASE_POS.Border.RightStyle = GrapeCity.ActiveReports.BorderLineStyle.Solid;
      this.BASE_POS.Border.TopStyle = GrapeCity.ActiveReports.BorderLineStyle.Solid;
      this.BASE_POS.CanGrow = false;
      this.BASE_POS.Height = 0.2f;
      this.BASE_POS.Left = 2.086614f;
      this.BASE_POS.MultiLine = false;
      this.BASE_POS.Name = "BASE_POS";
      this.BASE_POS.Style = "background-color: Gray; color: White; font-size: 10pt; text-align: center; vertical-align: middle; white-space: nowrap";
      this.BASE_POS.Text = "基準";
      this.BASE_POS.Top = 0f;
      this.BASE_POS.Visible = false;
      this.BASE_POS.Width = 1.259843f;
      this.HEAD_SYUSSEKI_BANGO.Border.BottomStyle = GrapeCity.ActiveReports.BorderLineStyle.Solid;
      this.HEAD_SYUSSEKI_BANGO.Border.LeftStyle = GrapeCity.ActiveReports.BorderLineStyle.Solid;
      this.HEAD_SYUSSEKI_BANGO.Border.RightStyle = GrapeCity.ActiveReports.BorderLineStyle.Solid;
      this.HEAD_SYUSSEKI_BANGO.Border.TopStyle = GrapeCity.ActiveReports.BorderLineStyle.Solid;
      this.HEAD_SYUSSEKI_BANGO.CanGrow = false;
      this.HEAD_SYUSSEKI_BANGO.Height = 0.2362205f;
      this.HEAD_SYUSSEKI_BANGO.Left = 0f;
      this.HEAD_SYUSSEKI_BANGO.Name = "HEAD_SYUSSEKI_BANGO";
      this.HEAD_SYUSSEKI_BANGO.Style = "background-color: #C0FFFF; font-family: ＭＳ 明朝; font-size: 9pt; font-weight: normal; text-align: center; vertical-align: middle; ddo-char-set: 128";
      this.HEAD_SYUSSEKI_BANGO.Text = "番号";
      this.HEAD_SYUSSEKI_BANGO.Top = 0.6299213f;
      this.HEAD_SYUSSEKI_BANGO.Width = 0.3149606f;
      this.HEAD_GAKKI.Border.BottomStyle = GrapeCity.ActiveReports.BorderLineStyle.Solid;
      this.HEAD_GAKKI.Border.LeftStyle = GrapeCity.ActiveReports.BorderLineStyle.Solid;
      this.HEAD_GAKKI.Border.RightStyle = GrapeCity.ActiveReports.BorderLineStyle.Solid;
      this.HEAD_GAKKI.Border.TopStyle = GrapeCity.ActiveReports.BorderLineStyle.Solid;
      this.HEAD_GAKKI.CanGrow = false;
      this.HEAD_GAKKI.Height = 0.2362205f;
      this.HEAD_GAKKI.Left = 1.692914f;
      this.HEAD_GAKKI.Name = "HEAD_GAKKI";
      this.HEAD_GAKKI.Style = "background-color: #C0FFFF; font-family: ＭＳ 明朝; font-size: 9pt; font-weight: normal; text-align: center; text-justify: auto; vertical-align: middle; ddo-char-set: 128; ddo-font-vertical: none";
      this.HEAD_GAKKI.Text = "学期";
      this.HEAD_GAKKI.Top = 0.6299213f;
      this.HEAD_GAKKI.Width = 0.3937007f;
      this.groupFooter.Height = 0f;
      this.groupFooter.Name = "groupFooter";
      this.R_HEAD_BOX_TEACHER_NAME.Border.BottomStyle = GrapeCity.ActiveReports.BorderLineStyle.Solid;
      this.R_HEAD_BOX_TEACHER_NAME.Border.LeftStyle = GrapeCity.ActiveReports.BorderLineStyle.Solid;
      this.R_HEAD_BOX_TEACHER_NAME.Border.RightStyle = GrapeCity.ActiveReports.BorderLineStyle.Solid;
      this.R_HEAD_BOX_TEACHER_NAME.Border.TopStyle = GrapeCity.ActiveReports.BorderLineStyle.Solid;
      this.R_HEAD_BOX_TEACHER_NAME.CanGrow = false;
      this.R_HEAD_BOX_TEACHER_NAME.Height = 0.2362205f;
      this.R_HEAD_BOX_TEACHER_NAME.Left = 3.346457f;
      this.R_HEAD_BOX_TEACHER_NAME.MultiLine = false;
      this.R_HEAD_BOX_TEACHER_NAME.Name = "R_HEAD_BOX_TEACHER_NAME";
      this.R_HEAD_BOX_TEACHER_NAME.Padding = new GrapeCity.ActiveReports.PaddingEx(4, 0, 0, 0);
      this.R_HEAD_BOX_TEACHER_NAME.Style = "color: Black; font-family: ＭＳ 明朝; font-size: 9.75pt; text-align: left; vertical-align: middle; white-space: nowrap";
      this.R_HEAD_BOX_TEACHER_NAME.Text = "担任氏名";
      this.R_HEAD_BOX_TEACHER_NAME.Top = 0f;
      this.R_HEAD_BOX_TEACHER_NAME.Width = 1.771654f;
      this.R_HEAD_LABEL_TEACHER_NAME.Border.BottomStyle = GrapeCity.ActiveReports.BorderLineStyle.Solid;
      this.R_HEAD_LABEL_TEACHER_NAME.Border.LeftStyle = GrapeCity.ActiveReports.BorderLineStyle.Solid;
      this.R_HEAD_LABEL_TEACHER_NAME.Border.RightStyle = GrapeCity.ActiveReports.BorderLineStyle.Solid;
      this.R_HEAD_LABEL_TEACHER_NAME.Border.TopStyle = GrapeCity.ActiveReports.BorderLineStyle.Solid;
      this.R_HEAD_LABEL_TEACHER_NAME.CanGrow = false;
      this.R_HEAD_LABEL_TEACHER_NAME.Height = 0.2362205f;
      this.R_HEAD_LABEL_TEACHER_NAME.Left = 2.362205f;
      this.R_HEAD_LABEL_TEACHER_NAME.MultiLine = false;
      this.R_HEAD_LABEL_TEACHER_NAME.Name = "R_HEAD_LABEL_TEACHER_NAME";
      this.R_HEAD_LABEL_TEACHER_NAME.Style = "color: Black; font-family: ＭＳ 明朝; font-size: 9.75pt; text-align: center; vertical-align: middle; white-space: nowrap";
      this.R_HEAD_LABEL_TEACHER_NAME.Text = "担任氏名";
      this.R_HEAD_LABEL_TEACHER_NAME.Top = 0f;
      this.R_HEAD_LABEL_TEACHER_NAME.Width = 0.9842521f;
      this.R_HEAD_LABEL_TITLE.Border.BottomStyle = GrapeCity.ActiveReports.BorderLineStyle.Solid;
      this.R_HEAD_LABEL_TITLE.Border.LeftStyle = GrapeCity.ActiveReports.BorderLineStyle.Solid;
      this.R_HEAD_LABEL_TITLE.Border.RightStyle = GrapeCity.ActiveReports.BorderLineStyle.Solid;
      this.R_HEAD_LABEL_TITLE.Border.TopStyle = GrapeCity.ActiveReports.BorderLineStyle.Solid;
      this.R_HEAD_LABEL_TITLE.CanGrow = false;
      this.R_HEAD_LABEL_TITLE.Height = 0.472441f;
      this.R_HEAD_LABEL_TITLE.Left = 0f;
      this.R_HEAD_LABEL_TITLE.MultiLine = false;
      this.R_HEAD_LABEL_TITLE.Name = "R_HEAD_LABEL_TITLE";
      this.R_HEAD_LABEL_TITLE.Style = "color: Black; font-family: ＭＳ 明朝; font-size: 12pt; text-align: center; vertical-align: middle; white-space: nowrap";
      this.R_HEAD_LABEL_TITLE.Text = "学　習　の　記　録";
      this.R_HEAD_LABEL_TITLE.Top = 0f;
      this.R_HEAD_LABEL_TITLE.Width = 2.362205f;
      this.R_HEAD_BOX_JIDO_NAME.Border.BottomStyle = GrapeCity.ActiveReports.BorderLineStyle.Solid;
      this.R_HEAD_BOX_JIDO_NAME.Border.LeftStyle = GrapeCity.ActiveReports.BorderLineStyle.Solid;
      this.R_HEAD_BOX_JIDO_NAME.Border.RightStyle = GrapeCity.ActiveReports.BorderLineStyle.Solid;
      this.R_HEAD_BOX_JIDO_NAME.Border.TopStyle = GrapeCity.ActiveReports.BorderLineStyle.Solid;
      this.R_HEAD_BOX_JIDO_NAME.CanGrow = false;
      this.R_HEAD_BOX_JIDO_NAME.Height = 0.2362205f;
      this.R_HEAD_BOX_JIDO_NAME.Left = 2.362205f;
      this.R_HEAD_BOX_JIDO_NAME.MultiLine = false;
      this.R_HEAD_BOX_JIDO_NAME.Name = "R_HEAD_BOX_JIDO_NAME";
      this.R_HEAD_BOX_JIDO_NAME.Padding = new GrapeCity.ActiveReports.PaddingEx(4, 0, 0, 0);
      this.R_HEAD_BOX_JIDO_NAME.Style = "color: Black; font-family: ＭＳ 明朝; font-size: 9.75pt; text-align: left; vertical-align: middle; white-space: nowrap";
      this.R_HEAD_BOX_JIDO_NAME.Text = "児童名";
      this.R_HEAD_BOX_JIDO_NAME.Top = 0.2362205f;
      this.R_HEAD_BOX_JIDO_NAME.Width = 2.755906f;
      this.R_HEAD_STAMP_1.Border.BottomStyle = GrapeCity.ActiveReports.BorderLineStyle.Solid;
      this.R_HEAD_STAMP_1.Border.LeftStyle = GrapeCity.ActiveReports.BorderLineStyle.Solid;
      this.R_HEAD_STAMP_1.Border.RightStyle = GrapeCity.ActiveReports.BorderLineStyle.Solid;
      this.R_HEAD_STAMP_1.Border.TopStyle = GrapeCity.ActiveReports.BorderLineStyle.Solid;
      this.R_HEAD_STAMP_1.CanGrow = false;
      this.R_HEAD_STAMP_1.Height = 0.472441f;
      this.R_HEAD_STAMP_1.Left = 5.51181f;
      this.R_HEAD_STAMP_1.MultiLine = false;
      this.R_HEAD_STAMP_1.Name = "R_HEAD_STAMP_1";
      this.R_HEAD_STAMP_1.Style = "color: Black; font-size: 12pt; text-align: center; vertical-align: middle; white-space: nowrap";
      this.R_HEAD_STAMP_1.Text = null;
      this.R_HEAD_STAMP_1.Top = 0f;
      this.R_HEAD_STAMP_1.Width = 0.472441f;
      this.R_HEAD_STAMP_2.Border.BottomStyle = GrapeCity.ActiveReports.BorderLineStyle.Solid;
      this.R_HEAD_STAMP_2.Border.LeftStyle = GrapeCity.ActiveReports.BorderLineStyle.Solid;
      this.R_HEAD_STAMP_2.Border.RightStyle = GrapeCity.ActiveReports.BorderLineStyle.Solid;
      this.R_HEAD_STAMP_2.Border.TopStyle = GrapeCity.ActiveReports.BorderLineStyle.Solid;
      this.R_HEAD_STAMP_2.CanGrow = false;
      this.R_HEAD_STAMP_2.Height = 0.472441f;
      this.R_HEAD_STAMP_2.Left = 5.984248f;
      this.R_HEAD_STAMP_2.MultiLine = false;
      this.R_HEAD_STAMP_2.Name = "R_HEAD_STAMP_2";
      this.R_HEAD_STAMP_2.Style = "color: Black; font-size: 12pt; text-align: center; vertical-align: middle; white-space: nowrap";
      this.R_HEAD_STAMP_2.Text = null;
      this.R_HEAD_STAMP_2.Top = 0f;
      this.R_HEAD_STAMP_2.Width = 0.472441f;
      this.R_HEAD_STAMP_3.Border.BottomStyle = GrapeCity.ActiveReports.BorderLineStyle.Solid;
      this.R_HEAD_STAMP_3.Border.LeftStyle = GrapeCity.ActiveReports.BorderLineStyle.Solid;
      this.R_HEAD_STAMP_3.Border.RightStyle = GrapeCity.ActiveReports.BorderLineStyle.Solid;
      this.R_HEAD_STAMP_3.Border.TopStyle = GrapeCity.ActiveReports.BorderLineStyle.Solid;
      this.R_HEAD_STAMP_3.CanGrow = false;
      this.R_HEAD_STAMP_3.Height = 0.472441f;
      this.R_HEAD_STAMP_3.Left = 6.45669f;
      this.R_HEAD_STAMP_3.MultiLine = false;
      this.R_HEAD_STAMP_3.Name = "R_HEAD_STAMP_3";
      this.R_HEAD_STAMP_3.Style = "color: Black; font-size: 12pt; text-align: center; vertical-align: middle; white-space: nowrap";
      this.R_HEAD_STAMP_3.Text = null;
      this.R_HEAD_STAMP_3.Top = 0f;
      this.R_HEAD_STAMP_3.Width = 0.472441f;
      this.R_HEAD_STAMP_4.Border.BottomStyle = GrapeCity.ActiveReports.BorderLineStyle.Solid;
      this.R_HEAD_STAMP_4.Border.LeftStyle = GrapeCity.ActiveReports.BorderLineStyle.Solid;
      this.R_HEAD_STAMP_4.Border.RightStyle = GrapeCity.ActiveReports.BorderLineStyle.Solid;
      this.R_HEAD_STAMP_4.Border.TopStyle = GrapeCity.ActiveReports.BorderLineStyle.Solid;
      this.R_HEAD_STAMP_4.CanGrow = false;
      this.R_HEAD_STAMP_4.Height = 0.472441f;
      this.R_HEAD_STAMP_4.Left = 6.929132f;
      this.R_HEAD_STAMP_4.MultiLine = false;
      this.R_HEAD_STAMP_4.Name = "R_HEAD_STAMP_4";
      this.R_HEAD_STAMP_4.Style = "color: Black; font-size: 12pt; text-align: center; vertical-align: middle; white-space: nowrap";
      this.R_HEAD_STAMP_4.Text = null;
      this.R_HEAD_STAMP_4.Top = 0f;
      this.R_HEAD_STAMP_4.Width = 0.472441f;
      base.MasterReport = false;
      base.PageSettings.DefaultPaperSize = false;
      base.PageSettings.Margins.Bottom = 0.3937008f;
      base.PageSettings.Margins.Left = 0.492126f;
      base.PageSettings.Margins.Right = 0.1968504f;
      base.PageSettings.Margins.Top = 0.3937007f;
      base.PageSettings.Orientation = PageOrientation.Portrait;
      base.PageSettings.PaperHeight = 11.69291f;
      base.PageSettings.PaperKind = System.Drawing.Printing.PaperKind.A4;
      base.PageSettings.PaperWidth = 8.267716f;
      base.PrintWidth = 11.1811f;
      base.Sections.Add(this.pageHeader);
      base.Sections.Add(this.groupHeader);
      base.Sections.Add(this.detail);
      base.Sections.Add(this.groupFooter);
      base.Sections.Add(this.pageFooter);
      base.StyleSheet.Add(new DDCssLib.StyleSheetRule("font-style: normal; text-decoration: none; font-weight: normal; font-size: 10pt; color: Black; font-family: MS UI Gothic; ddo-char-set: 128", "Normal"));
      base.StyleSheet.Add(new DDCssLib.StyleSheetRule("font-size: 16pt; font-weight: bold", "Heading1", "Normal"));
      base.StyleSheet.Add(new DDCssLib.StyleSheetRule("font-size: 14pt; font-weight: bold", "Heading2", "Normal"));
      base.StyleSheet.Add(new DDCssLib.StyleSheetRule("font-size: 13pt; font-weight: bold", "Heading3", "Normal"));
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
  }
}
