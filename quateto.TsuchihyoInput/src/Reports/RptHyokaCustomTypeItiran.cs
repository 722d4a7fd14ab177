/*
 * Builds a list report of custom evaluation items in which each custom item with IS_USE equal to 1
 * becomes one column. MakeHeaderDetailObject clones the hidden HEAD_KOMOKU and NAIYO templates
 * into a header caption and a bound detail cell per item, sizes each from the XML report setting
 * or the default setting data, and widens the print width to fit. It must run after construction
 * and before the report runs, because it stores the cache that groupHeader_BeforePrint reads and
 * attaches that handler. While printing, detail_Format stripes rows with a running counter and
 * detail_BeforePrint gives the cells of a row one height. In JIDO page mode the report groups by
 * JIDO_CD, starts a new page for each group and rewrites the header with that group's name.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Xml.Linq;
using GrapeCity.ActiveReports;
using GrapeCity.ActiveReports.SectionReportModel;
using GrapeCity.ActiveReports.Document.Section;
using quateto.Common.Logics;
using zaltaZo.Data;
using zaltaZo.Data.Constants;
using zaltaZo.Data.Entities;
using zaltaZo.Data.Enums;
using zaltaZo.Common.Utils;
using zaltaZo.Base.Extensions;

namespace quateto.TsuchihyoInput.Reports
{
    public class RptHyokaCustomTypeItiran : GrapeCity.ActiveReports.SectionReport
    {
        public bool IsReduce { get; set; }
        public string TitleName { get; set; }
        public PAGE_INPUT_TYPE PageType { get; set; }
        public string SettingColumnKey { get; set; }
        public DefaultCustomSettingData DefaultSettingData { get; set; }
        public XElement CustomSettingXML { get; set; }
        public bool IsYouroku { get; set; }
        //通常のカナ表記
        private System.Drawing.Font _defaultFont = new System.Drawing.Font("ＭＳ 明朝", 10.5F, System.Drawing.FontStyle.Regular,
            System.Drawing.GraphicsUnit.Point);

        /// <summary>
        /// Helper instances; ReportBaseLogic supplies the custom setting lookup and the cell size
        /// calculation used when building columns.
        /// </summary>
        FormCommonLogic FormCommonLogic = new FormCommonLogic();
        ReportBaseLogic ReportBaseLogic = new ReportBaseLogic(BLCLSID.ReportBaseLogic);

        /// <summary>
        /// 項目幅（固定値）
        /// </summary>
        private const float KOMOKU_WIDTH = (float)0.35;


        /// <summary>
        /// 1行高さ
        /// </summary>
        private const float ROW_HEIGHT = (float)0.5;

        /// <summary>
        /// Count of detail rows formatted so far; nothing in this class resets it, so the striping
        /// continues across groups and pages.
        /// </summary>
        private int m_Row = 0;

        /// <summary>
        /// カスタム枠線本数
        /// </summary>
        private const float KANTEN_COUNT = 6F;

        /// <summary>
        /// カスタム枠線本数
        /// </summary>
        private const float KANTEN_DEF = 3F;

        private const float RIGHT_MARGIN = (float)0.2;
        /// <summary>
        /// Header title used by groupHeader_BeforePrint; it is assigned only in JIDO page mode.
        /// </summary>
        private string _title;

        /// <summary>
        /// Cache saved by MakeHeaderDetailObject; groupHeader_BeforePrint reads its navigation and
        /// login info.
        /// </summary>
        private zaltaZo.Data.AppCache _quatetoCache;

        private GrapeCity.ActiveReports.SectionReportModel.PageHeader pageHeader;
        private GrapeCity.ActiveReports.SectionReportModel.Detail detail;
        private GrapeCity.ActiveReports.SectionReportModel.PageFooter pageFooter;
        private GrapeCity.ActiveReports.SectionReportModel.GroupHeader groupHeader;
        private GrapeCity.ActiveReports.SectionReportModel.GroupFooter groupFooter;
        private GrapeCity.ActiveReports.SectionReportModel.TextBox TITLE;
        private GrapeCity.ActiveReports.SectionReportModel.TextBox SYUSSEKI_BANGO;
        private GrapeCity.ActiveReports.SectionReportModel.TextBox JIDO_NAME;
        private GrapeCity.ActiveReports.SectionReportModel.TextBox textBox1;
        private GrapeCity.ActiveReports.SectionReportModel.TextBox HEAD_JIDO_NAME;
        private GrapeCity.ActiveReports.SectionReportModel.TextBox BASE_POS;
        private GrapeCity.ActiveReports.SectionReportModel.TextBox HEAD_KOMOKU;
        private GrapeCity.ActiveReports.SectionReportModel.TextBox NAIYO;
        private GrapeCity.ActiveReports.SectionReportModel.TextBox HYOKA;
        private GrapeCity.ActiveReports.SectionReportModel.TextBox HIDDEN_JIDO_NAME;
        private GrapeCity.ActiveReports.SectionReportModel.TextBox R_HEAD_BOX_TEACHER_NAME;
        private GrapeCity.ActiveReports.SectionReportModel.TextBox R_HEAD_LABEL_TEACHER_NAME;
        private GrapeCity.ActiveReports.SectionReportModel.TextBox R_HEAD_LABEL_TITLE;
        private GrapeCity.ActiveReports.SectionReportModel.TextBox R_HEAD_BOX_JIDO_NAME;
        private GrapeCity.ActiveReports.SectionReportModel.TextBox R_HEAD_STAMP_1;
        private GrapeCity.ActiveReports.SectionReportModel.TextBox R_HEAD_STAMP_2;
        private GrapeCity.ActiveReports.SectionReportModel.TextBox R_HEAD_STAMP_3;
        private GrapeCity.ActiveReports.SectionReportModel.TextBox R_HEAD_STAMP_4;

        /// <summary>
        /// Only builds the fixed designer layout; the dynamic columns are added later by
        /// MakeHeaderDetailObject.
        /// </summary>
        public RptHyokaCustomTypeItiran()
        {
            InitializeComponent();
        }
        /// <summary>
        /// ヘッダと明細のオブジェクトを作成
        /// </summary>
        /// <param name="customTypeData"></param>
        /// <param name="setting"></param>
        /// <param name="quatetoCache"></param>
        public void MakeHeaderDetailObject(List<UserCustomKomokuData> customTypeData, CurrentSettingValues setting, zaltaZo.Data.AppCache quatetoCache)
        {
            _quatetoCache = quatetoCache;
            int cols;
            //行数の初期値
            int rows;
            /*帳票広がり設定*/
            XElement customValueOfSetting = ReportBaseLogic.GetValueOfCustomReportSetting(CustomSettingXML, "DEFAULT");
            // A DEFAULT entry, when present, must carry a numeric LineCols attribute; int.Parse
            // throws otherwise and nothing here catches it.
            if (customValueOfSetting != null)
            {
                rows = int.Parse((customValueOfSetting.Attribute("LineCols").Value));
            }
            else
            {
                rows = DefaultSettingData.DefaultLineRows;
            }
            // 基本項目の項目の大きさを設定
            System.Drawing.SizeF marginOfCell = this.ReportBaseLogic.GetCellWidthAndHeight(1, rows, this._defaultFont);

            // With no key supplied, settings are looked up as NAIYO_CUSTOM_ plus the item code,
            // the same names given to the detail cells.
            if (this.SettingColumnKey == null)
            {
                this.SettingColumnKey = "NAIYO_CUSTOM_";
            }
            // In JIDO mode each JIDO_CD group starts on a new page, and the name column shows
            // GAKKI_NAME under a 学期 caption.
            if (PageType == PAGE_INPUT_TYPE.JIDO)
            {
                this.groupHeader.BeforePrint += new System.EventHandler(this.groupHeader_BeforePrint);
                this.groupHeader.DataField = "JIDO_CD";
                this.groupHeader.NewPage = NewPage.Before;
                this.HEAD_JIDO_NAME.Text = "学期";
                this.JIDO_NAME.DataField = "GAKKI_NAME";
                TextBox tmpTxb = new TextBox();
                tmpTxb.DataField = "JIDO_NAME";
                tmpTxb.Visible = false;
                this._title = this.TitleName;

            }
            // Initial header text; in JIDO mode groupHeader_BeforePrint overwrites it for every
            // group.
            this.R_HEAD_LABEL_TITLE.Text = TitleName;
            this.R_HEAD_BOX_JIDO_NAME.Text = quatetoCache.LeftNaviInfo.GAKKI_NAME + "　" + quatetoCache.LeftNaviInfo.CLASS_NAME;
            this.R_HEAD_BOX_TEACHER_NAME.Text = quatetoCache.LoginInfo.TEACHER_NAME;

            // Running left edge; dynamic columns start where the hidden BASE_POS template sits and
            // move right one cell width at a time.
            float x = this.BASE_POS.Left;

            float marginOfDefaultCell = this.BASE_POS.Left;
            TextBox tmp = null;
            // Name is left out of the template copy, and each clone gets its own name below.
            string[] excludeProperties = new string[] { "Name" };

            float top = NAIYO.Top;

            // The fixed number and name cells take the height of the one-by-rows cell so they line
            // up with the custom cells.
            this.SYUSSEKI_BANGO.Height = marginOfCell.Height;
            this.JIDO_NAME.Height = marginOfCell.Height;


            // Same colour as the #C0FFFF background of the designer header cells.
            Color color = Color.FromArgb(192, 255, 255);

            //オブジェクト作成
            foreach (UserCustomKomokuData dr in customTypeData.Where(q => q.IS_USE == 1).OrderBy(o => o.ORDERNO).ToList().Cast<UserCustomKomokuData>().ToList())
            {
                // The code is formatted with no decimals, so code 3 gives HEAD_CUSTOM_3 and
                // NAIYO_CUSTOM_3; the detail cell binds to a data column of that exact name.
                string customTypeCd = ((decimal)dr.CUSTOM_TYPE_CD).ToString("0");
                customValueOfSetting = ReportBaseLogic.GetValueOfCustomReportSetting(CustomSettingXML, SettingColumnKey + customTypeCd);
                if (customValueOfSetting != null)
                {
                    // A per-item entry needs a numeric LineLength attribute; without an entry the
                    // default column count applies.
                    cols = int.Parse((customValueOfSetting.Attribute("LineLength").Value));
                }
                else
                {
                    cols = DefaultSettingData.DefaultCols;
                }

                // カスタム項目の大きさを設定
                marginOfCell = this.ReportBaseLogic.GetCellWidthAndHeight(rows, cols, this._defaultFont);

                // Header caption cell, placed in the group header at the same left as its detail
                // cell.
                tmp = new TextBox();
                tmp.CopyFromObject(this.HEAD_KOMOKU, excludeProperties);
                tmp.Border.CopyFromObject(this.HEAD_KOMOKU.Border, excludeProperties);

                tmp.Name = "HEAD_CUSTOM_" + customTypeCd;
                tmp.Text = dr.CUSTOM_TYPE_NAME.ToString() ?? "";
                tmp.Width = marginOfCell.Width;
                tmp.Left = x;
                tmp.BackColor = color;
                tmp.Visible = true;
                this.groupHeader.Controls.Add(tmp);

                // Detail cell bound to the item's column and given the report font and the
                // computed size.
                tmp = new TextBox();
                tmp.CopyFromObject(this.NAIYO, excludeProperties);
                tmp.Border.CopyFromObject(this.NAIYO.Border, excludeProperties);

                tmp.Name = "NAIYO_CUSTOM_" + customTypeCd;
                tmp.DataField = "NAIYO_CUSTOM_" + customTypeCd;
                tmp.Width = marginOfCell.Width;
                tmp.Height = marginOfCell.Height;

                tmp.Font = this._defaultFont;
                tmp.Left = x;

                tmp.Top = top;

                tmp.Visible = true;
                this.detail.Controls.Add(tmp);
                // Every custom cell keeps the template's top, so all columns share one row.
                top = NAIYO.Top;
                x += marginOfCell.Width;
            }

            /*帳票サイズを設定*/

            this.detail.Height = marginOfCell.Height;
            // The detail height now comes from the last item's cell, or from the one-by-rows cell
            // if no item is used. Example: BASE_POS.Left 1.811 plus two 2.0-inch cells gives x
            // 5.811; with the 0.2 margin that is 6.011, below 19.25 cm (about 7.58 in), so the
            // minimum applies.
            TITLE.Width = x;
            x += RIGHT_MARGIN;

            this.PrintWidth = x;
            if (this.PrintWidth < CmToInch((float)19.25))
            {
                this.PrintWidth = CmToInch((float)19.25);
            }
        }
        #region Detai、Header
        /// <summary>
        /// 「Δ」用の色にセット
        /// </summary>
        private void detail_Format(object sender, EventArgs e)
        {
            // 色を指定
            m_Row++;
            // The first row makes m_Row 1, which is odd, so rows alternate grey, white, grey.
            Color cl = Color.White;

            if ((m_Row % 2 == 0))
            {
                cl = Color.White;
            }
            else
            {
                cl = Color.FromArgb(239, 239, 239);
            }

            // Colours every TextBox in the row, then converts numeric KANITAI_06_ values to text.
            SetTextABC(this.detail.Controls, "KANITAI_06_", cl);
        }

        /// <summary>
        /// 総合段階をテキストにして表示させるコードを記載
        /// </summary>  
        /// <param name="cts">大元のグループ</param>
        /// <param name="fieldName">検査する頭文字</param>
        protected void SetTextABC(GrapeCity.ActiveReports.SectionReportModel.ControlCollection cts, string fieldName, Color? cl)
        {
            // Each TextBox gets the colour when one is given; a null colour leaves backgrounds
            // unchanged.
            foreach (GrapeCity.ActiveReports.SectionReportModel.ARControl ctl in cts)
            {
                if (ctl is TextBox)
                {
                    TextBox txb = (TextBox)ctl;
                    if (cl != null)
                    {
                        txb.BackColor = (Color)cl;
                    }
                    try
                    {
                        //計算対象か
                        if (txb.Name.StartsWith(fieldName))
                        {
                            if ((txb != null) && (txb.Value != DBNull.Value) && (txb.Value != null))
                            {
                                float val = 0;
                                // NaN is excluded because float.TryParse accepts it. The value is
                                // rounded half up to pick a name: 2.5 gives index 3 and 1.4 gives
                                // index 1, written into the sibling control named STR_ plus this
                                // name.
                                if (!(txb.Value.ToString().StartsWith("NaN")) && float.TryParse(txb.Value.ToString(), out val))
                                {
                                    //試しに基準値用の値と置換してみる。
                                    ((TextBox)cts["STR_" + txb.Name]).Text = Constants.KANITAI_TYPE_NAME[(int)Math.Floor(val + 0.5)];
                                }
                            }
                        }

                        //こっちは先にやったら値が消える
                        else if (txb.Value != null && txb.Value.ToString().StartsWith("NaN"))
                        {
                            //負荷対策で空白にする（元データが空の場合のみ）
                            txb.Text = "";
                        }
                    }
                    catch (Exception ex)
                    {
                        // The catch sits inside the loop, so a failed control is logged and the
                        // remaining controls are still processed.
                        zaltaZo.Common.Utils.LoggerWrap.Warning(ex.Message, ex.StackTrace);
                    }
                }
            }
        }

        /// <summary>
        /// Applies one background colour to every TextBox in the collection, with no name filter.
        /// </summary>
        protected void SetTextBackColor(GrapeCity.ActiveReports.SectionReportModel.ControlCollection cts, Color cl)
        {
            foreach (GrapeCity.ActiveReports.SectionReportModel.ARControl ctl in cts)
            {
                if (ctl is TextBox)
                {
                    TextBox txb = (TextBox)ctl;
                    //背景色設定
                    txb.BackColor = cl;

                }
            }
        }
        /// <summary>
        /// 明細の高さを揃える
        /// </summary>
        private void detail_BeforePrint(object sender, EventArgs e)
        {
            // Makes the row as tall as its tallest custom cell. If there are no NAIYO_CUSTOM_
            // cells, the height stays 0 and is applied to the number and name cells.
            float height = 0;
            try
            {
                foreach (GrapeCity.ActiveReports.SectionReportModel.ARControl ctl in this.detail.Controls)
                {
                    // The cast expects only TextBoxes; any other control throws, and the catch
                    // below logs the error and stops the resizing for that row.
                    TextBox txb = (TextBox)ctl;
                    if (txb.Name.StartsWith("NAIYO_CUSTOM_"))
                    {
                        if (height < txb.Height)
                        {
                            height = txb.Height;
                        }
                    }
                }
                foreach (GrapeCity.ActiveReports.SectionReportModel.ARControl ctl in this.detail.Controls)
                {
                    TextBox txb = (TextBox)ctl;
                    if (txb.Name.StartsWith("NAIYO_CUSTOM_")
                        || txb.Name.StartsWith("HYOKA_CUSTOM_")
                        || txb.Name.StartsWith("SYUSSEKI_BANGO")
                        || txb.Name.StartsWith("JIDO_NAME"))
                    {
                        txb.Height = height;
                    }
                }

            }
            catch (Exception ex)
            {
                zaltaZo.Common.Utils.LoggerWrap.Warning(ex.Message, ex.StackTrace);
            }
        }
        /// <summary>
        /// Attached only in JIDO mode and runs once per group. HIDDEN_JIDO_NAME is bound to
        /// JIDO_NAME, so it holds the current group's name.
        /// </summary>
        private void groupHeader_BeforePrint(object sender, EventArgs e)
        {
            string name = HIDDEN_JIDO_NAME.Text;
            this.R_HEAD_LABEL_TITLE.Text = this._title;
            this.R_HEAD_BOX_JIDO_NAME.Visible = true;

            // With IsYouroku set the box reads 要録, then the class, then the name; otherwise the
            // term name comes first.
            string value = IsYouroku ? "要録" : _quatetoCache.LeftNaviInfo.GAKKI_NAME;
            this.R_HEAD_BOX_JIDO_NAME.Text = value + "　" + _quatetoCache.LeftNaviInfo.CLASS_NAME + "　" + name;
            this.R_HEAD_BOX_TEACHER_NAME.Text = _quatetoCache.LoginInfo.TEACHER_NAME;
        }
        #endregion

        protected override void Dispose(bool disposing)
        {
            base.Dispose(disposing);
        }

        /// <summary>
        /// Designer layout on A4 landscape. The page header, page footer and group footer have zero
        /// height. The group header repeats on every page. The NAIYO, HYOKA, HEAD_KOMOKU, BASE_POS
        /// and TITLE templates are hidden, and the detail section's Format and BeforePrint handlers
        /// are attached here.
        /// </summary>
        private void InitializeComponent()
        {
            System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(RptHyokaCustomTypeItiran));
            this.pageHeader = new GrapeCity.ActiveReports.SectionReportModel.PageHeader();
            this.detail = new GrapeCity.ActiveReports.SectionReportModel.Detail();
            this.SYUSSEKI_BANGO = new GrapeCity.ActiveReports.SectionReportModel.TextBox();
            this.JIDO_NAME = new GrapeCity.ActiveReports.SectionReportModel.TextBox();
            this.NAIYO = new GrapeCity.ActiveReports.SectionReportModel.TextBox();
            this.HYOKA = new GrapeCity.ActiveReports.SectionReportModel.TextBox();
            this.pageFooter = new GrapeCity.ActiveReports.SectionReportModel.PageFooter();
            this.groupHeader = new GrapeCity.ActiveReports.SectionReportModel.GroupHeader();
            this.TITLE = new GrapeCity.ActiveReports.SectionReportModel.TextBox();
            this.HIDDEN_JIDO_NAME = new GrapeCity.ActiveReports.SectionReportModel.TextBox();
            this.textBox1 = new GrapeCity.ActiveReports.SectionReportModel.TextBox();
            this.HEAD_JIDO_NAME = new GrapeCity.ActiveReports.SectionReportModel.TextBox();
            this.BASE_POS = new GrapeCity.ActiveReports.SectionReportModel.TextBox();
            this.HEAD_KOMOKU = new GrapeCity.ActiveReports.SectionReportModel.TextBox();
            this.R_HEAD_BOX_TEACHER_NAME = new GrapeCity.ActiveReports.SectionReportModel.TextBox();
            this.R_HEAD_LABEL_TEACHER_NAME = new GrapeCity.ActiveReports.SectionReportModel.TextBox();
            this.R_HEAD_LABEL_TITLE = new GrapeCity.ActiveReports.SectionReportModel.TextBox();
            this.R_HEAD_BOX_JIDO_NAME = new GrapeCity.ActiveReports.SectionReportModel.TextBox();
            this.R_HEAD_STAMP_1 = new GrapeCity.ActiveReports.SectionReportModel.TextBox();
            this.R_HEAD_STAMP_2 = new GrapeCity.ActiveReports.SectionReportModel.TextBox();
            this.R_HEAD_STAMP_3 = new GrapeCity.ActiveReports.SectionReportModel.TextBox();
            this.R_HEAD_STAMP_4 = new GrapeCity.ActiveReports.SectionReportModel.TextBox();
            this.groupFooter = new GrapeCity.ActiveReports.SectionReportModel.GroupFooter();
            ((System.ComponentModel.ISupportInitialize)(this.SYUSSEKI_BANGO)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.JIDO_NAME)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.NAIYO)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.HYOKA)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.TITLE)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.HIDDEN_JIDO_NAME)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.textBox1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.HEAD_JIDO_NAME)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.BASE_POS)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.HEAD_KOMOKU)).BeginInit();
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
            this.NAIYO,
            this.HYOKA});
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
            this.JIDO_NAME.Height = 0.6299213F;
            this.JIDO_NAME.Left = 0.3149607F;
            this.JIDO_NAME.Name = "JIDO_NAME";
            this.JIDO_NAME.Padding = new GrapeCity.ActiveReports.PaddingEx(10, 0, 0, 0);
            this.JIDO_NAME.Style = "font-family: ＭＳ 明朝; font-size: 9pt; font-weight: normal; text-align: left; vertical-align: middle; ddo-char-set: 128";
            this.JIDO_NAME.Text = "山田　太郎";
            this.JIDO_NAME.Top = 0F;
            this.JIDO_NAME.Width = 1.496063F;
            // 
            // NAIYO
            // 
            this.NAIYO.Border.BottomStyle = GrapeCity.ActiveReports.BorderLineStyle.Solid;
            this.NAIYO.Border.LeftStyle = GrapeCity.ActiveReports.BorderLineStyle.Solid;
            this.NAIYO.Border.RightStyle = GrapeCity.ActiveReports.BorderLineStyle.Solid;
            this.NAIYO.Border.TopStyle = GrapeCity.ActiveReports.BorderLineStyle.Solid;
            this.NAIYO.CanGrow = false;
            this.NAIYO.DataField = "NAIYO";
            this.NAIYO.Height = 0.6299213F;
            this.NAIYO.Left = 1.811024F;
            this.NAIYO.Name = "NAIYO";
            this.NAIYO.Padding = new GrapeCity.ActiveReports.PaddingEx(1, 1, 1, 1);
            this.NAIYO.Style = "font-family: ＭＳ 明朝; font-size: 9pt; font-weight: normal; text-align: left; vertical-align: top; ddo-char-set: 128";
            this.NAIYO.Text = "A";
            this.NAIYO.Top = 0F;
            this.NAIYO.Visible = false;
            this.NAIYO.Width = 1.496063F;
            // 
            // HYOKA
            // 
            this.HYOKA.Border.BottomStyle = GrapeCity.ActiveReports.BorderLineStyle.Solid;
            this.HYOKA.Border.LeftStyle = GrapeCity.ActiveReports.BorderLineStyle.Solid;
            this.HYOKA.Border.RightStyle = GrapeCity.ActiveReports.BorderLineStyle.Solid;
            this.HYOKA.Border.TopStyle = GrapeCity.ActiveReports.BorderLineStyle.Solid;
            this.HYOKA.CanGrow = false;
            this.HYOKA.DataField = "HYOKA";
            this.HYOKA.Height = 0.6299213F;
            this.HYOKA.Left = 3.307087F;
            this.HYOKA.Name = "HYOKA";
            this.HYOKA.Style = "font-family: ＭＳ 明朝; font-size: 9pt; font-weight: normal; text-align: center; vertical-align: middle; ddo-char-set: 128";
            this.HYOKA.Text = "A";
            this.HYOKA.Top = 0F;
            this.HYOKA.Visible = false;
            this.HYOKA.Width = 0.3149606F;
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
            this.textBox1,
            this.HEAD_JIDO_NAME,
            this.BASE_POS,
            this.HEAD_KOMOKU,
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
            this.TITLE.Text = "カ　ス　タ　ム　項　目";
            this.TITLE.Top = 0F;
            this.TITLE.Visible = false;
            this.TITLE.Width = 2.047244F;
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
            this.HIDDEN_JIDO_NAME.Style = "font-size: 9pt; font-weight: normal; text-align: left; vertical-align: middle; ddo-char-set: 1";
            this.HIDDEN_JIDO_NAME.Text = "山田　太郎";
            this.HIDDEN_JIDO_NAME.Top = 0F;
            this.HIDDEN_JIDO_NAME.Visible = false;
            this.HIDDEN_JIDO_NAME.Width = 0.9334646F;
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
            this.textBox1.Style = "background-color: #C0FFFF; font-family: ＭＳ 明朝; font-size: 9pt; font-weight: normal; text-align: center; text-justify: auto; vertical-align: middle; ddo-char-set: 128; ddo-font-vertical: none";
            this.textBox1.Text = "番号";
            this.textBox1.Top = 0.6299213F;
            this.textBox1.Width = 0.3149606F;
            // 
            // HEAD_JIDO_NAME
            // 
            this.HEAD_JIDO_NAME.Border.BottomStyle = GrapeCity.ActiveReports.BorderLineStyle.Solid;
            this.HEAD_JIDO_NAME.Border.LeftStyle = GrapeCity.ActiveReports.BorderLineStyle.Solid;
            this.HEAD_JIDO_NAME.Border.RightStyle = GrapeCity.ActiveReports.BorderLineStyle.Solid;
            this.HEAD_JIDO_NAME.Border.TopStyle = GrapeCity.ActiveReports.BorderLineStyle.Solid;
            this.HEAD_JIDO_NAME.Height = 0.2362205F;
            this.HEAD_JIDO_NAME.Left = 0.3149607F;
            this.HEAD_JIDO_NAME.Name = "HEAD_JIDO_NAME";
            this.HEAD_JIDO_NAME.Style = "background-color: #C0FFFF; font-family: ＭＳ 明朝; font-size: 9pt; font-weight: normal; text-align: center; vertical-align: middle; ddo-char-set: 128";
            this.HEAD_JIDO_NAME.Text = "名前";
            this.HEAD_JIDO_NAME.Top = 0.6299213F;
            this.HEAD_JIDO_NAME.Width = 1.496063F;
            // 
            // BASE_POS
            // 
            this.BASE_POS.Border.BottomStyle = GrapeCity.ActiveReports.BorderLineStyle.Solid;
            this.BASE_POS.Border.LeftStyle = GrapeCity.ActiveReports.BorderLineStyle.Solid;
            this.BASE_POS.Border.RightStyle = GrapeCity.ActiveReports.BorderLineStyle.Solid;
            this.BASE_POS.Border.TopStyle = GrapeCity.ActiveReports.BorderLineStyle.Solid;
            this.BASE_POS.CanGrow = false;
            this.BASE_POS.Height = 0.2F;
            this.BASE_POS.Left = 1.811024F;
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
            this.HEAD_KOMOKU.Border.BottomStyle = GrapeCity.ActiveReports.BorderLineStyle.Solid;
            this.HEAD_KOMOKU.Border.LeftStyle = GrapeCity.ActiveReports.BorderLineStyle.Solid;
            this.HEAD_KOMOKU.Border.RightStyle = GrapeCity.ActiveReports.BorderLineStyle.Solid;
            this.HEAD_KOMOKU.Border.TopStyle = GrapeCity.ActiveReports.BorderLineStyle.Solid;
            this.HEAD_KOMOKU.CanGrow = false;
            this.HEAD_KOMOKU.Height = 0.2362205F;
            this.HEAD_KOMOKU.Left = 1.811024F;
            this.HEAD_KOMOKU.Name = "HEAD_KOMOKU";
            this.HEAD_KOMOKU.Style = "background-color: #C0FFFF; font-family: ＭＳ 明朝; font-size: 9pt; font-weight: normal; text-align: center; text-justify: auto; vertical-align: middle; ddo-char-set: 128; ddo-font-vertical: none";
            this.HEAD_KOMOKU.Text = "カスタム項目１";
            this.HEAD_KOMOKU.Top = 0.6299213F;
            this.HEAD_KOMOKU.Visible = false;
            this.HEAD_KOMOKU.Width = 1.811024F;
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
            this.R_HEAD_LABEL_TITLE.Left = 2.384186E-07F;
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
            // groupFooter
            // 
            this.groupFooter.Height = 0F;
            this.groupFooter.Name = "groupFooter";
            // 
            // RptHyokaCustomTypeItiran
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
            this.PrintWidth = 11.29921F;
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
            ((System.ComponentModel.ISupportInitialize)(this.HYOKA)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.TITLE)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.HIDDEN_JIDO_NAME)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.textBox1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.HEAD_JIDO_NAME)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.BASE_POS)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.HEAD_KOMOKU)).EndInit();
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
