/*
 * Builds a landscape class listing report whose columns are created at run time from the selected
 * term system and the evaluation items in use. MakeHeaderDetailObject must be called after
 * construction and before the report runs. It copies hidden designer templates into new header and
 * detail text boxes, stacking one detail row per term and adding columns from left to right, then
 * sets the print width. While the report prints, detail_Format stripes the records and passes the
 * detail boxes to SetTextABC, which converts numeric values and colours evaluation text.
 * groupHeader_BeforePrint fills the header line from the cache saved by MakeHeaderDetailObject.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Resources;
using System.Xml.Linq;

using GrapeCity.ActiveReports;
using GrapeCity.ActiveReports.Document.Section;
using GrapeCity.ActiveReports.SectionReportModel;

using zaltaZo.Common.Extensions;
using zaltaZo.Base.Extensions;
using zaltaZo.Common.Utils;
using zaltaZo.Data;
using zaltaZo.Data.Enums;
using zaltaZo.Data.Entities;
using zaltaZo.Data.Constants;

namespace quateto.TsuchihyoInput.Reports
{
    /// <summary>
    /// RptHyokaTokubetuKatudoYourokuItiran の概要の説明です。
    /// </summary>
    public class RptHyokaTokubetuKatudoYourokuItiran : GrapeCity.ActiveReports.SectionReport
    {


        /// <summary>
        /// 項目の幅
        /// </summary>
        const float KOMOKU_WIDTH = 0.35f;

        /// <summary>
        /// 行の高さ
        /// </summary>
        const float ROW_HEIGHT = 0.5f;

        /// <summary>
        /// 観点数
        /// </summary>
        const float KANTEN_COUNT = 6f;

        /// <summary>
        /// 観点初期値
        /// </summary>
        const float KANTEN_DEF = 3f;

        /// <summary>
        /// Extra width in inches added after the last column before PrintWidth is set, so the right
        /// border is not on the printable edge.
        /// </summary>
        const float RIGHT_MARGIN = 0.2f;


        #region フィールド・プロパティ

        /// <summary>
        /// Count of detail records formatted so far; detail_Format uses whether it is odd or even
        /// to pick the row background.
        /// </summary>
        int m_Row = 0;

        #region プロパティ

        /// <summary>
        /// 印影
        /// </summary>
        public bool IsReduce { get; set; }

        /// <summary>
        /// タイトル名
        /// </summary>
        public string TitleName { get; set; }

        /// <summary>
        /// ページタイプ
        /// </summary>
        public PAGE_INPUT_TYPE PageType { get; set; }

        /// <summary>
        /// 設定値（初期値）
        /// </summary>
        public DefaultCustomSettingData DefaultSettingData { get; set; }

        /// <summary>
        /// カスタム設定
        /// </summary>
        public XElement CustomSettingXML { get; set; }
        #endregion

        #region 出欠席情報

        /// <summary>
        /// 印影用データの退避用
        /// </summary>
        private AppCache _quatetoCache = null;

        /// <summary>
        /// 見出しの学期情報
        /// </summary>
        private GakkiData[] _gakkiList =
            new GakkiData[]
            {
                new GakkiData{GAKKI_TYPE_CD=3, GAKKI_CD=Constants.GakkiCdYouroku, GAKKI_NAME = "要録"},
                new GakkiData{GAKKI_TYPE_CD=3, GAKKI_CD=1, GAKKI_NAME = "1学期"},
                new GakkiData{GAKKI_TYPE_CD=3, GAKKI_CD=2, GAKKI_NAME = "2学期"},
                new GakkiData{GAKKI_TYPE_CD=3, GAKKI_CD=3, GAKKI_NAME = "3学期"},
                new GakkiData{GAKKI_TYPE_CD=2, GAKKI_CD=Constants.GakkiCdYouroku, GAKKI_NAME = "要録"},
                new GakkiData{GAKKI_TYPE_CD=2, GAKKI_CD=4, GAKKI_NAME = "前期"},
                new GakkiData{GAKKI_TYPE_CD=2, GAKKI_CD=5, GAKKI_NAME = "後期"},
            };

        /// <summary>
        /// データの生成順ソート用リスト
        /// </summary>
        private List<string> komokuList = new List<string>()
        {
              "GAKKYU" //学級活動
            , "CLUB" //クラブ活動
            , "JIDOKAI" //児童会活動
            , "GYOJI" //学校行事
        };

        /// <summary>
        /// Used both to measure column widths and row heights through GetCellWidthAndHeight and as
        /// the font of the free-text boxes, so measured size and drawn text stay consistent.
        /// </summary>
        private System.Drawing.Font _defaultFont = new System.Drawing.Font("ＭＳ 明朝", 10.5f);

        #endregion
        #endregion
        #region ロジック

        quateto.Common.Logics.FormCommonLogic FormCommonLogic = new quateto.Common.Logics.FormCommonLogic();

        /// <summary>
        /// Supplies cell measurement, lookup of per-item custom settings from CustomSettingXML, and
        /// the A/B/C text colour used by SetTextABC.
        /// </summary>
        quateto.Common.Logics.ReportBaseLogic ReportBaseLogic = new quateto.Common.Logics.ReportBaseLogic(BLCLSID.ReportBaseLogic);
        #endregion
        /// <summary>
        /// The template boxes (BASE_BOX, HYOKA, NAIYO, HEAD_KOMOKU, BASE_POS) exist only after
        /// InitializeComponent runs, and MakeHeaderDetailObject copies from them, so it must be
        /// called after this constructor.
        /// </summary>
        public RptHyokaTokubetuKatudoYourokuItiran()
        {
            //
            // Windows フォーム デザイナ サポートに必要です。
            //
            InitializeComponent();
        }

        /// <summary>
        /// ヘッダー・ホーター設定
        /// </summary>
        public void MakeHeaderDetailObject(
        List<UserCustomKomokuData> customTypeData,
        CurrentSettingValues setting,
        AppCache hanamaruCache)
        {
            // Kept so groupHeader_BeforePrint can read class, term and teacher names at print
            // time; that handler dereferences it, so this method has to run before the report is
            // printed.
            _quatetoCache = hanamaruCache;

            List<GakkiData> gakkiList = null;

            // Choosing all terms shows only the 要録 row of the selected term system; otherwise
            // every row of that system is shown. For example, GakkiseiCd 3 gives four rows (要録,
            // 1学期, 2学期, 3学期), GakkiseiCd 2 gives three, and any other code gives none, so the
            // detail height becomes zero.
            if (setting.DispGakkiAll == DISP_GAKKI_ALL.GAKKI_ALL)
            {
                gakkiList = _gakkiList.Where(q => q.GAKKI_TYPE_CD == setting.GakkiseiCd && q.GAKKI_CD == Constants.GakkiCdYouroku).ToList();
            }
            else
            {
                gakkiList = _gakkiList.Where(q => q.GAKKI_TYPE_CD == setting.GakkiseiCd).ToList();
            }

            //　見出しの配置数
            int H_MidashiCnt = gakkiList.Count();

            // ヘッダー部分
            var headerRepCell = ReportBaseLogic.GetCellWidthAndHeight(8, 4, new System.Drawing.Font("ＭＳ 明朝", 9f));

            //印影
            XElement cs = ReportBaseLogic.GetValueOfCustomReportSetting(this.CustomSettingXML, "DEFAULT");

            // 行数
            var LineRows = cs != null ? int.Parse(cs.Attribute("LineCols").Value) : DefaultSettingData.DefaultLineRows;
     
            //明朝9ポイントでの1行の幅と高さ
            var limit = ReportBaseLogic.GetCellWidthAndHeight(LineRows, 1, _defaultFont);

            #region 見出し
            //タイトル
            this.R_HEAD_LABEL_TITLE.Text = TitleName;
            // Placeholder text only; groupHeader_BeforePrint overwrites this box with the term,
            // class and child name each time the header prints.
            this.R_HEAD_BOX_JIDO_NAME.Text = "要録　" + hanamaruCache.LeftNaviInfo.CLASS_NAME;

            // 担任名
            this.R_HEAD_BOX_TEACHER_NAME.Text = hanamaruCache.LoginInfo.TEACHER_NAME;
            #endregion
            #region 児童名の表示


            // Y座標の退避
            var y = JIDO_NAME.Top;

            // The hidden BASE_POS box only marks where the first generated column starts; basePos
            // then moves right by each column's width.
            var basePos = BASE_POS.Left;

            // stamp1 ～ stamp4を追加
            TextBox stamp = null;

            // ヘッダー部分に押す印影
            string[] bindFields = new[] { "Name" };

            // One term label box per term row, stacked downward from the top of the name cell.
            // Name and DataField are both GAKKI_DISP_ plus the term code, so the data source must
            // provide fields with those names.
            foreach (var gakki in gakkiList.ToList())
            {
                var s = gakki.GAKKI_CD;
                var r = s.ToString();

                stamp = new GrapeCity.ActiveReports.SectionReportModel.TextBox();
                // Style and border come from BASE_BOX, which is hidden in the designer, so Visible
                // is set back to true below.
                stamp.CopyFromObject(this.BASE_BOX, bindFields);
                stamp.Border.CopyFromObject(this.BASE_BOX.Border, bindFields);
                stamp.Name = "GAKKI_DISP_" + r; ;
                stamp.DataField = stamp.Name;
                stamp.Left = this.HEAD_GAKKI.Left;
                stamp.Top = y;
                stamp.Width = this.HEAD_GAKKI.Width;
                stamp.Height = limit.Height;
                stamp.Visible = true;

                this.detail.Controls.Add(stamp);

                // Each later row starts where the previous one ended, so the total matches the
                // detail height set next (row height times term count).
                y += limit.Height;
            }

            //明朝9ポイントでの1行の高さ * 行数
            this.detail.Height = limit.Height * H_MidashiCnt;

            #region Height
            // All header cells use the height of an 8-character, 4-line cell at 9pt so the fixed
            // headers and the generated item headers line up.
            this.HEAD_SYUSSEKI_BANGO.Height = headerRepCell.Height;
            this.HEAD_JIDO_NAME.Height = headerRepCell.Height;
            this.HEAD_GAKKI.Height = headerRepCell.Height;

            // Number and name cells span every term row of the record, so they keep one value
            // beside the stacked term rows.
            this.SYUSSEKI_BANGO.Height = this.detail.Height;
            this.JIDO_NAME.Height = this.detail.Height;
            #endregion

            #endregion
            #region 観点ヘッダーの生成
            {
                // Same light cyan as the designer's #C0FFFF header style, so generated headers
                // match the fixed ones.
                Color bkColor = Color.FromArgb(192, 255, 255);

                #region 観点の設定

                // Only items with IS_USE equal to 1, sorted by ORDERNO; both column loops below
                // walk this same list, so evaluation and free-text columns appear in the same item
                // order.
                var kants = customTypeData.Where(q => q.IS_USE == 1).OrderBy(o => o.ORDERNO).ToList();


                // First pass: one narrow evaluation column per item, with a header cell and one
                // cell per term row.
                foreach (var kant in kants.ToList())
                {
                    var i = kant.CUSTOM_TYPE_CD;
                    var t = i.ToString("0");

                    // Setting key NAIYO_KANTEN_ plus the item code; its LineLength attribute gives
                    // the column width in characters, and DefaultCols is used when the key is
                    // absent. int.Parse throws if the attribute text is not a number.
                    cs = ReportBaseLogic.GetValueOfCustomReportSetting(this.CustomSettingXML, "NAIYO_KANTEN_" + t);

                    var cols = cs != null ? int.Parse(cs.Attribute("LineLength").Value) : DefaultSettingData.DefaultCols;

                    // limit is recalculated for each item: its width comes from cols characters
                    // and its height from LineRows lines at the default font.
                    limit = ReportBaseLogic.GetCellWidthAndHeight(LineRows,  cols, _defaultFont);
                    //
                    // 観点ヘッダーの生成
                    //
                    {
                        // ヘッダー部分に押す印影
                        string[] bindField1 = new[] { "Name" };

                        // stamp1 ～ stamp4を追加
                        TextBox stamp1 = null;

                        stamp1 = new GrapeCity.ActiveReports.SectionReportModel.TextBox();
                        stamp1.CopyFromObject(this.HEAD_KOMOKU, bindField1);
                        stamp1.Border.CopyFromObject(this.HEAD_KOMOKU.Border, bindField1);

                        // Header names carry the item code so each generated control has its own
                        // name within the section.
                        stamp1.Name = "HEAD_CUSTOM_HYOKA_" + t;
                        // The item name goes through VerticalWrite for this narrow header; an
                        // empty string is used if that yields null.
                        stamp1.Text = kant.CUSTOM_TYPE_NAME.VerticalWrite() ?? "";
                        stamp1.Left = basePos;
                        stamp1.Height = headerRepCell.Height;
                        // The width is limited to the header cell width. The same limit is applied
                        // to the data cells and to the advance of basePos, so header, cells and
                        // the next column's position agree.
                        stamp1.Width = limit.Width > headerRepCell.Width ? headerRepCell.Width : limit.Width;
                        stamp1.VerticalAlignment = GrapeCity.ActiveReports.Document.Section.VerticalTextAlignment.Top;
                        stamp1.Alignment = GrapeCity.ActiveReports.Document.Section.TextAlignment.Center;
                        stamp1.BackColor = bkColor;
                        stamp1.Visible = true;

                        this.groupHeader.Controls.Add(stamp1);
                    }

                    //
                    // 観点データの生成
                    //
                    {
                        // 印影リスト
                        TextBox stampN = null;

                        // ヘッダー部分に押す印影
                        string[] bindField2 = new[] { "Name" };

                        // Reset to the first row for every column, so each column's term cells
                        // line up with the term label rows.
                        y = JIDO_NAME.Top;
                        foreach (var n in gakkiList.ToList())
                        {
                            var s = n.GAKKI_CD;
                            var r = s.ToString();

                            stampN = new GrapeCity.ActiveReports.SectionReportModel.TextBox();
                            stampN.CopyFromObject(this.HYOKA, bindField2);
                            stampN.Border.CopyFromObject(this.HYOKA.Border, bindField2);

                            // Name and DataField are HYOKA_ plus item code plus term code, so each
                            // term row binds its own field. The HYOKA_ part is what SetTextABC
                            // checks when it colours text by A/B/C value.
                            stampN.Name = "HYOKA_" + t + "_" + r;
                            stampN.DataField = stampN.Name;
                            stampN.Height = limit.Height;
                            stampN.Width = limit.Width > headerRepCell.Width ? headerRepCell.Width : limit.Width;
                            stampN.Left = basePos;
                            stampN.Top = y;
                            stampN.Visible = true;

                            this.detail.Controls.Add(stampN);

                            y += stampN.Height;
                        }
                    }
                    // Advances by the same limited width used for the cells above.
                    basePos += limit.Width > headerRepCell.Width ? headerRepCell.Width : limit.Width;
                }

                #endregion
                #region 観点内容（自由記述）
                // Second pass: one free-text column per item, in the same order, placed to the
                // right of every evaluation column.
                foreach (var kant in kants.ToList())
                {
                    var i = kant.CUSTOM_TYPE_CD;
                    var t = i.ToString("0");

                    cs = ReportBaseLogic.GetValueOfCustomReportSetting(this.CustomSettingXML, "NAIYO_KANTEN_" + t);

                    var cols = cs != null ? int.Parse(cs.Attribute("LineLength").Value) : DefaultSettingData.DefaultCols;

                    limit = ReportBaseLogic.GetCellWidthAndHeight(LineRows, cols, _defaultFont);

                    //
                    // 内容項目ヘッダーの生成
                    //
                    {
                        // ヘッダー部分に押す印影
                        string[] bindField1 = new[] { "Name" };

                        // stamp1 ～ stamp4を追加
                        TextBox stamp1 = null;

                        stamp1 = new GrapeCity.ActiveReports.SectionReportModel.TextBox();
                        stamp1.CopyFromObject(this.HEAD_KOMOKU, bindField1);
                        stamp1.Border.CopyFromObject(this.HEAD_KOMOKU.Border, bindField1);

                        stamp1.Name = "HEAD_CUSTOM_NAIYO_" + t;
                        // Unlike the first pass, the header shows the item name horizontally and
                        // is not limited in width.
                        stamp1.Text = kant.CUSTOM_TYPE_NAME.ToString() ?? "";
                        stamp1.Left = basePos;
                        stamp1.Height = headerRepCell.Height;
                        stamp1.Width = limit.Width;
                        stamp1.BackColor = bkColor;
                        stamp1.Visible = true;

                        this.groupHeader.Controls.Add(stamp1);
                    }

                    //
                    // 内容項目データの生成
                    //
                    {
                        // 印影リスト
                        TextBox stampN = null;

                        // ヘッダー部分に押す印影
                        string[] bindField2 = new[] { "Name" };

                        y = JIDO_NAME.Top;

                        foreach (var n in gakkiList.ToList())
                        {
                            var s = n.GAKKI_CD;
                            var r = s.ToString();

                            stampN = new GrapeCity.ActiveReports.SectionReportModel.TextBox();
                            stampN.CopyFromObject(this.HYOKA, bindField2);
                            stampN.Border.CopyFromObject(this.HYOKA.Border, bindField2);

                            // Bound to NAIYO_ plus item code plus term code. Boxes are multi-line
                            // and aligned top-left so longer text wraps inside the fixed height.
                            stampN.Name = "NAIYO_" + t + "_" + r;
                            stampN.DataField = stampN.Name;
                            stampN.Height = limit.Height;
                            stampN.Width = limit.Width;
                            stampN.Font = _defaultFont;
                            stampN.Left = basePos;
                            stampN.Top = y;
                            stampN.Alignment = GrapeCity.ActiveReports.Document.Section.TextAlignment.Left;
                            stampN.VerticalAlignment = GrapeCity.ActiveReports.Document.Section.VerticalTextAlignment.Top;
                            stampN.MultiLine = true;

                            stampN.Visible = true;
                            this.detail.Controls.Add(stampN);

                            y += stampN.Height;
                        }
                    }

                    // Free-text columns advance by their full measured width, with no limit.
                    basePos += limit.Width;
                }
                #endregion

                #region 観点内容（学級活動，クラブ活動，児童会活動，学校行事）
                #region 学級活動の生成
                {
                    // Fixed code 99 for the activity column; its width is read through the same
                    // NAIYO_KANTEN_ setting key with 99 as the code.
                    var i = 99;
                    var t = i.ToString("0");
                    cs = ReportBaseLogic.GetValueOfCustomReportSetting(this.CustomSettingXML, "NAIYO_KANTEN_" + t);

                    var cols = cs != null ? int.Parse(cs.Attribute("LineLength").Value) : DefaultSettingData.DefaultCols;

                    limit = ReportBaseLogic.GetCellWidthAndHeight(LineRows, cols, _defaultFont);


                    {
                        //
                        // 内容項目ヘッダーの生成
                        //
                        {
                            // ヘッダー部分に押す印影
                            string[] bindField1 = new[] { "Name" };

                            // stamp1 ～ stamp4を追加
                            TextBox stamp1 = null;

                            stamp1 = new GrapeCity.ActiveReports.SectionReportModel.TextBox();
                            stamp1.CopyFromObject(this.HEAD_KOMOKU, bindField1);
                            stamp1.Border.CopyFromObject(this.HEAD_KOMOKU.Border, bindField1);

                            stamp1.Name = "HEAD_CUSTOM_99";
                            stamp1.Text = "活動のようす";
                            stamp1.Width = limit.Width;
                            stamp1.Height = headerRepCell.Height;
                            stamp1.Left = basePos;
                            stamp1.BackColor = bkColor;
                            stamp1.Visible = true;

                            this.groupHeader.Controls.Add(stamp1);
                        }

                        //
                        // 内容項目データの生成
                        //
                        {
                            // 印影リスト
                            TextBox stamp3 = null;

                            // ヘッダー部分に押す印影
                            string[] bindField2 = new[] { "Name" };

                            y = JIDO_NAME.Top;

                            // Cells come from the NAIYO template and are named NAIYO_99_ plus the
                            // term code, one per term row.
                            foreach (var gakki in gakkiList.ToList())

                            {
                                var s = gakki.GAKKI_CD;
                                var r = s.ToString();

                                stamp3 = new GrapeCity.ActiveReports.SectionReportModel.TextBox();
                                stamp3.CopyFromObject(this.NAIYO, bindField2);
                                stamp3.Border.CopyFromObject(this.NAIYO.Border, bindField2);

                                stamp3.Name = "NAIYO_99_" + r;
                                stamp3.DataField = stamp3.Name;

                                stamp3.Left = basePos;
                                stamp3.Width = limit.Width;
                                stamp3.Height = limit.Height;
                                stamp3.Font = _defaultFont;
                                stamp3.Top = y;
                                stamp3.Visible = true;

                                this.detail.Controls.Add(stamp3);

                                y += stamp3.Height;
                            }
                        }
                        // After this, basePos is the right edge of the last column and is used
                        // below to size the page.
                        basePos += limit.Width;
                    }
                }
                #endregion

                #endregion

                #region 場所調整
                // The title spans every column, excluding the margin added next.
                this.TITLE.Width = basePos;
                basePos += RIGHT_MARGIN;
                this.PrintWidth = basePos;

                // Keeps at least 19.25 cm (about 7.58 inches) of print width. For example, if the
                // columns end at 6.0 inches, the margin gives 6.2 and this raises it to about
                // 7.58.
                if (this.PrintWidth < GrapeCity.ActiveReports.SectionReport.CmToInch(19.25f))
                {
                    this.PrintWidth = GrapeCity.ActiveReports.SectionReport.CmToInch(19.25f);
                }
                #endregion
            }
            #endregion
        }

        /// <summary>
        /// Detailが出力される前のイベント
        /// </summary>
        private void detail_Format(object sender, EventArgs e)
        {
            //Rowをインクリメント
            this.m_Row++;

            //行ごとに背景色を変える
            Color bkColor = Color.White;
            // The first record formatted has m_Row 1 and gets light grey, the second white, and so
            // on alternately.
            if ((m_Row % 2) == 0)
            {
                bkColor = Color.White;
            }
            else
            {
                bkColor = Color.FromArgb(239, 239, 239);
            }

            //extContrOLに背景色を設定
            this.SetTextABC(this.detail.Controls, "KANITAI_06_", bkColor);
        }

        /// <summary>
        /// SectionReportに追加された全テキストボックスに対しA,B,Cに対応した文字列・色を設定
        /// </summary>
        /// <param name="cts">テキストボックスが含まれている</param>
        /// <param name="fieldName">データフィールド名の一部。A，B，C，未入力の可能性がある項目名を入れる</param>
        protected void SetTextABC(ControlCollection cts, string fieldName, Color? cl)
        {
            // Walks every control in the collection and acts only on text boxes.
            foreach (GrapeCity.ActiveReports.SectionReportModel.ARControl art in cts)
            {
                if (art is GrapeCity.ActiveReports.SectionReportModel.TextBox)
                {
                    GrapeCity.ActiveReports.SectionReportModel.TextBox tb = (GrapeCity.ActiveReports.SectionReportModel.TextBox)art;

                    // The background is applied to every text box in the collection, whether or
                    // not its name matches fieldName.
                    if (cl.HasValue)
                    {
                        tb.BackColor = cl.Value;
                    }
                    // Each box is handled in its own try block: an error is logged as a warning
                    // and the loop moves on to the next box.
                    try
                    {
                        //出力A,B,Cと数値が混在しないか確認
                        if (tb.Name.StartsWith(fieldName))
                        {

                            // Boxes whose names start with fieldName are converted only when they
                            // hold a value that is neither null nor DBNull.
                            if (tb != null && tb.Value != DBNull.Value && tb.Value != null)
                            {
                                var val = 0f;
                                // Strings starting with NaN are skipped because float.TryParse
                                // would accept them. The value is rounded half up before indexing
                                // KANITAI_TYPE_NAME; for example, 1.5 gives index 2 and 2.49 gives
                                // index 2. The text goes to the box named STR_ plus this box's
                                // name. An index out of range or a missing box throws and is
                                // caught below.
                                if (!tb.Value.ToString().StartsWith("NaN") && float.TryParse(tb.Value.ToString(), out val))
                                {
                                    //纏めページのテキストボックスに簡易帳の値を入力
                                    ((GrapeCity.ActiveReports.SectionReportModel.TextBox)cts["STR_" + art.Name]).Text
                                        = Constants.KANITAI_TYPE_NAME[(int)Math.Floor(val + 0.5)];
                                }
                            }
                        }
                        else
                        {
                            // Other boxes whose value begins with NaN are shown blank rather than
                            // displaying the text.
                            if (tb.Value != null && tb.Value.ToString().StartsWith("NaN"))
                            {
                                tb.Text = "";
                            }
                        }
                        //文字色をA,B,Cに対応して設定
                        if (tb.Name.Contains("HYOKA_"))
                        {
                            if (tb != null && tb.Value.IsNullValue() == false)
                            {
                                tb.ForeColor = ReportBaseLogic.GetColorOfABC(tb.Value.ToString());
                            }
                        }
                    }
                    catch (Exception ex)
                    {
                        LoggerWrap.Warning(ex.Message, ex.StackTrace);
                    }
                }
            }
        }

        /// <summary>
        /// SectionReportに追加された全テキストボックスに対しA,B,Cに対応した文字列・色を設定
        /// </summary>
        /// <param name="cts">テキストボックスが含まれている</param>
        /// <param name="fieldName">データフィールド名の一部。A，B，C，未入力の可能性がある項目名を入れる</param>
        protected void SetTextBackColor(ControlCollection cts, Color cl)
        {
            // Sets one background colour on every text box in the collection, with no name filter.
            foreach (GrapeCity.ActiveReports.SectionReportModel.ARControl art in cts)
            {
                if (art is GrapeCity.ActiveReports.SectionReportModel.TextBox)
                {
                    GrapeCity.ActiveReports.SectionReportModel.TextBox tb = (GrapeCity.ActiveReports.SectionReportModel.TextBox)art;

                    tb.BackColor = cl;
                }
            }
        }

        private void detail_BeforePrint(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// グループヘッダーに学級名を出力するイベント
        /// </summary>
        private void groupHeader_BeforePrint(object sender, EventArgs e)
        {
            // 非表示の学級情報
            string jidoName = this.HIDDEN_JIDO_NAME.Text;

            // HIDDEN_JIDO_NAME is bound to JIDO_NAME but stays hidden, so the header can read the
            // current child's name while printing.
            this.R_HEAD_BOX_JIDO_NAME.Visible = true;

            // Term name, class name and child name are joined with full-width spaces. Both names
            // come from the cache stored by MakeHeaderDetailObject.
            this.R_HEAD_BOX_JIDO_NAME.Text = _quatetoCache.LeftNaviInfo.GAKKI_NAME + "　" + _quatetoCache.LeftNaviInfo.CLASS_NAME + "　" + jidoName;
            // 担任名
            this.R_HEAD_BOX_TEACHER_NAME.Text = _quatetoCache.LoginInfo.TEACHER_NAME;
        }
               /// <summary>  
        /// 使用されているリソースをすべてクリーンアップします。  
        /// </summary>  
        /// <param name="disposing"> マネージ リソースが破棄される場合 true、破棄されない場合は false です。</param>  
        protected override void Dispose(bool disposing)
        {
            // Only the base cleanup runs; the font in _defaultFont is not disposed here.
            base.Dispose(disposing);
        }

        #region ActiveReports デザイナで生成されたコード

        /// <summary>
        /// Designer layout: page header and footer of zero height, a group header that repeats on
        /// every page, and a detail section. The templates copied at run time (NAIYO, HYOKA,
        /// BASE_BOX, BASE_POS, HEAD_KOMOKU), TITLE and HIDDEN_JIDO_NAME start hidden. Page setup is
        /// A4 landscape.
        /// </summary>
        private void InitializeComponent()
        {
            ResourceManager resources = new System.Resources.ResourceManager(typeof(RptHyokaTokubetuKatudoYourokuItiran));
            this.pageHeader = new GrapeCity.ActiveReports.SectionReportModel.PageHeader();
            this.detail = new GrapeCity.ActiveReports.SectionReportModel.Detail();
            this.SYUSSEKI_BANGO = new GrapeCity.ActiveReports.SectionReportModel.TextBox();
            this.JIDO_NAME = new GrapeCity.ActiveReports.SectionReportModel.TextBox();
            this.NAIYO = new GrapeCity.ActiveReports.SectionReportModel.TextBox();
            this.HYOKA = new GrapeCity.ActiveReports.SectionReportModel.TextBox();
            this.BASE_BOX = new GrapeCity.ActiveReports.SectionReportModel.TextBox();
            this.pageFooter = new GrapeCity.ActiveReports.SectionReportModel.PageFooter();
            this.groupHeader = new GrapeCity.ActiveReports.SectionReportModel.GroupHeader();
            this.TITLE = new GrapeCity.ActiveReports.SectionReportModel.TextBox();
            this.HIDDEN_JIDO_NAME = new GrapeCity.ActiveReports.SectionReportModel.TextBox();
            this.HEAD_SYUSSEKI_BANGO = new GrapeCity.ActiveReports.SectionReportModel.TextBox();
            this.HEAD_JIDO_NAME = new GrapeCity.ActiveReports.SectionReportModel.TextBox();
            this.BASE_POS = new GrapeCity.ActiveReports.SectionReportModel.TextBox();
            this.HEAD_KOMOKU = new GrapeCity.ActiveReports.SectionReportModel.TextBox();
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
            ((System.ComponentModel.ISupportInitialize)(this.JIDO_NAME)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.NAIYO)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.HYOKA)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.BASE_BOX)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.TITLE)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.HIDDEN_JIDO_NAME)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.HEAD_SYUSSEKI_BANGO)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.HEAD_JIDO_NAME)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.BASE_POS)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.HEAD_KOMOKU)).BeginInit();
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
            this.NAIYO,
            this.HYOKA,
            this.BASE_BOX});
            this.detail.Height = 0.472441F;
            this.detail.KeepTogether = true;
            this.detail.Name = "detail";
            this.detail.BeforePrint += new System.EventHandler(this.detail_BeforePrint);
            this.detail.Format += new System.EventHandler(this.detail_Format);
            // 
            // SYUSSEKI_BANGO
            // 
            this.SYUSSEKI_BANGO.Border.BottomStyle = GrapeCity.ActiveReports.BorderLineStyle.Solid;
            this.SYUSSEKI_BANGO.Border.LeftStyle = GrapeCity.ActiveReports.BorderLineStyle.Solid;
            this.SYUSSEKI_BANGO.Border.RightStyle = GrapeCity.ActiveReports.BorderLineStyle.Solid;
            this.SYUSSEKI_BANGO.Border.TopStyle = GrapeCity.ActiveReports.BorderLineStyle.Solid;
            this.SYUSSEKI_BANGO.CanGrow = false;
            this.SYUSSEKI_BANGO.DataField = "SYUSSEKI_BANGO";
            this.SYUSSEKI_BANGO.Height = 0.472441F;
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
            this.JIDO_NAME.Height = 0.472441F;
            this.JIDO_NAME.Left = 0.3149607F;
            this.JIDO_NAME.Name = "JIDO_NAME";
            this.JIDO_NAME.Padding = new GrapeCity.ActiveReports.PaddingEx(10, 0, 0, 0);
            this.JIDO_NAME.Style = "font-family: ＭＳ 明朝; font-size: 9pt; font-weight: normal; text-align: left; vertic" +
    "al-align: middle; ddo-char-set: 128";
            this.JIDO_NAME.Text = "田中　太郎";
            this.JIDO_NAME.Top = 0F;
            this.JIDO_NAME.Width = 1.377953F;
            // 
            // NAIYO
            // 
            this.NAIYO.Border.BottomStyle = GrapeCity.ActiveReports.BorderLineStyle.Solid;
            this.NAIYO.Border.LeftStyle = GrapeCity.ActiveReports.BorderLineStyle.Solid;
            this.NAIYO.Border.RightStyle = GrapeCity.ActiveReports.BorderLineStyle.Solid;
            this.NAIYO.Border.TopStyle = GrapeCity.ActiveReports.BorderLineStyle.Solid;
            this.NAIYO.CanGrow = false;
            this.NAIYO.DataField = "NAIYO";
            this.NAIYO.Height = 0.472441F;
            this.NAIYO.Left = 2.086614F;
            this.NAIYO.Name = "NAIYO";
            this.NAIYO.Padding = new GrapeCity.ActiveReports.PaddingEx(1, 1, 1, 1);
            this.NAIYO.Style = "font-family: ＭＳ 明朝; font-size: 9pt; font-weight: normal; text-align: left; vertic" +
    "al-align: middle; ddo-char-set: 128";
            this.NAIYO.Text = "A";
            this.NAIYO.Top = 0F;
            this.NAIYO.Visible = false;
            this.NAIYO.Width = 1.259843F;
            // 
            // HYOKA
            // 
            this.HYOKA.Border.BottomStyle = GrapeCity.ActiveReports.BorderLineStyle.Solid;
            this.HYOKA.Border.LeftStyle = GrapeCity.ActiveReports.BorderLineStyle.Solid;
            this.HYOKA.Border.RightStyle = GrapeCity.ActiveReports.BorderLineStyle.Solid;
            this.HYOKA.Border.TopStyle = GrapeCity.ActiveReports.BorderLineStyle.Solid;
            this.HYOKA.CanGrow = false;
            this.HYOKA.DataField = "HYOKA";
            this.HYOKA.Height = 0.472441F;
            this.HYOKA.Left = 3.070866F;
            this.HYOKA.Name = "HYOKA";
            this.HYOKA.Style = "font-family: ＭＳ 明朝; font-size: 9pt; font-weight: normal; text-align: center; verti" +
    "cal-align: middle; ddo-char-set: 128";
            this.HYOKA.Text = "A";
            this.HYOKA.Top = 0F;
            this.HYOKA.Visible = false;
            this.HYOKA.Width = 0.3149606F;
            // 
            // BASE_BOX
            // 
            this.BASE_BOX.Border.BottomStyle = GrapeCity.ActiveReports.BorderLineStyle.Solid;
            this.BASE_BOX.Border.LeftStyle = GrapeCity.ActiveReports.BorderLineStyle.Solid;
            this.BASE_BOX.Border.RightStyle = GrapeCity.ActiveReports.BorderLineStyle.Solid;
            this.BASE_BOX.Border.TopStyle = GrapeCity.ActiveReports.BorderLineStyle.Solid;
            this.BASE_BOX.CanGrow = false;
            this.BASE_BOX.DataField = "HYOKA";
            this.BASE_BOX.Height = 0.472441F;
            this.BASE_BOX.Left = 5.392125F;
            this.BASE_BOX.Name = "BASE_BOX";
            this.BASE_BOX.Style = "font-family: ＭＳ 明朝; font-size: 9pt; font-weight: normal; text-align: center; verti" +
    "cal-align: middle; ddo-char-set: 128";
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
            this.HEAD_JIDO_NAME,
            this.BASE_POS,
            this.HEAD_KOMOKU,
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
            this.TITLE.Style = "font-family: ＭＳ 明朝; font-size: 12pt; font-weight: bold; text-align: center; vertic" +
    "al-align: middle; ddo-char-set: 128";
            this.TITLE.Text = "特　別　活　動　の　記　録";
            this.TITLE.Top = 0F;
            this.TITLE.Visible = false;
            this.TITLE.Width = 2.204725F;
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
            this.HIDDEN_JIDO_NAME.Style = "font-family: ＭＳ 明朝; font-size: 9pt; font-weight: normal; text-align: left; vertic" +
    "al-align: middle; ddo-char-set: 128";
            this.HIDDEN_JIDO_NAME.Text = "田中　太郎";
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
            this.HEAD_SYUSSEKI_BANGO.Style = "background-color: #C0FFFF; font-family: ＭＳ 明朝; font-size: 9pt; font-weigh" +
    "t: normal; text-align: center; text-justify: auto; vertical-align: middle; dd" +
    "o-char-set: 128; ddo-font-vertical: none";
            this.HEAD_SYUSSEKI_BANGO.Text = "番号";
            this.HEAD_SYUSSEKI_BANGO.Top = 0.6299213F;
            this.HEAD_SYUSSEKI_BANGO.Width = 0.3149606F;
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
            this.HEAD_JIDO_NAME.Style = "background-color: #C0FFFF; font-family: ＭＳ 明朝; font-size: 9pt; font-weigh" +
    "t: normal; text-align: center; vertical-align: middle; ddo-char-set: 128";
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
            // HEAD_KOMOKU
            // 
            this.HEAD_KOMOKU.Border.BottomStyle = GrapeCity.ActiveReports.BorderLineStyle.Solid;
            this.HEAD_KOMOKU.Border.LeftStyle = GrapeCity.ActiveReports.BorderLineStyle.Solid;
            this.HEAD_KOMOKU.Border.RightStyle = GrapeCity.ActiveReports.BorderLineStyle.Solid;
            this.HEAD_KOMOKU.Border.TopStyle = GrapeCity.ActiveReports.BorderLineStyle.Solid;
            this.HEAD_KOMOKU.CanGrow = false;
            this.HEAD_KOMOKU.Height = 0.2362205F;
            this.HEAD_KOMOKU.Left = 2.086614F;
            this.HEAD_KOMOKU.Name = "HEAD_KOMOKU";
            this.HEAD_KOMOKU.Padding = new GrapeCity.ActiveReports.PaddingEx(4, 2, 4, 0);
            this.HEAD_KOMOKU.Style = "background-color: #C0FFFF; font-family: ＭＳ 明朝; font-size: 9pt; font-weigh" +
    "t: normal; text-align: center; text-justify: auto; vertical-align: middle; dd" +
    "o-char-set: 128; ddo-font-vertical: none";
            this.HEAD_KOMOKU.Text = "学級活動";
            this.HEAD_KOMOKU.Top = 0.6299213F;
            this.HEAD_KOMOKU.Visible = false;
            this.HEAD_KOMOKU.Width = 1.574803F;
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
            this.HEAD_GAKKI.Style = "background-color: #C0FFFF; font-family: ＭＳ 明朝; font-size: 9pt; font-weigh" +
    "t: normal; text-align: center; text-justify: auto; vertical-align: middle; dd" +
    "o-char-set: 128; ddo-font-vertical: none";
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
            this.R_HEAD_BOX_TEACHER_NAME.Style = "color: Black; font-family: ＭＳ 明朝; font-size: 9.75pt; text-align: left; ver" +
    "tical-align: middle; white-space: nowrap";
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
            this.R_HEAD_LABEL_TEACHER_NAME.Style = "color: Black; font-family: ＭＳ 明朝; font-size: 9.75pt; text-align: center; ver" +
    "tical-align: middle; white-space: nowrap";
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
            this.R_HEAD_LABEL_TITLE.Style = "color: Black; font-family: ＭＳ 明朝; font-size: 12pt; text-align: center; vertica" +
    "l-align: middle; white-space: nowrap";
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
            this.R_HEAD_BOX_JIDO_NAME.Style = "color: Black; font-family: ＭＳ 明朝; font-size: 9.75pt; text-align: left; ver" +
    "tical-align: middle; white-space: nowrap";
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
            this.R_HEAD_STAMP_1.Style = "color: Black; font-size: 12pt; text-align: center; vertical-align: middle; white-" +
    "space: nowrap";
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
            this.R_HEAD_STAMP_2.Style = "color: Black; font-size: 12pt; text-align: center; vertical-align: middle; white-" +
    "space: nowrap";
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
            this.R_HEAD_STAMP_3.Style = "color: Black; font-size: 12pt; text-align: center; vertical-align: middle; white-" +
    "space: nowrap";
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
            this.R_HEAD_STAMP_4.Style = "color: Black; font-size: 12pt; text-align: center; vertical-align: middle; white-" +
    "space: nowrap";
            this.R_HEAD_STAMP_4.Text = null;
            this.R_HEAD_STAMP_4.Top = 0F;
            this.R_HEAD_STAMP_4.Width = 0.472441F;
            // 
            // RptHyokaTokubetuKatudoYourokuItiran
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
            ((System.ComponentModel.ISupportInitialize)(this.BASE_BOX)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.TITLE)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.HIDDEN_JIDO_NAME)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.HEAD_SYUSSEKI_BANGO)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.HEAD_JIDO_NAME)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.BASE_POS)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.HEAD_KOMOKU)).EndInit();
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

        private GrapeCity.ActiveReports.SectionReportModel.PageHeader pageHeader;
        private GrapeCity.ActiveReports.SectionReportModel.Detail detail;
        private GrapeCity.ActiveReports.SectionReportModel.PageFooter pageFooter;
        private GrapeCity.ActiveReports.SectionReportModel.GroupHeader groupHeader;
        private GrapeCity.ActiveReports.SectionReportModel.GroupFooter groupFooter;
        private GrapeCity.ActiveReports.SectionReportModel.TextBox TITLE;
        private GrapeCity.ActiveReports.SectionReportModel.TextBox SYUSSEKI_BANGO;
        private GrapeCity.ActiveReports.SectionReportModel.TextBox JIDO_NAME;
        private GrapeCity.ActiveReports.SectionReportModel.TextBox HEAD_SYUSSEKI_BANGO;
        private GrapeCity.ActiveReports.SectionReportModel.TextBox HEAD_JIDO_NAME;
        /// <summary>
        /// Hidden anchor whose Left gives the x position of the first generated column.
        /// </summary>
        private GrapeCity.ActiveReports.SectionReportModel.TextBox BASE_POS;
        private GrapeCity.ActiveReports.SectionReportModel.TextBox HEAD_KOMOKU;
        /// <summary>
        /// Hidden template for the activity column cells built under code 99.
        /// </summary>
        private GrapeCity.ActiveReports.SectionReportModel.TextBox NAIYO;
        /// <summary>
        /// Hidden template for both the evaluation cells and the free-text cells.
        /// </summary>
        private GrapeCity.ActiveReports.SectionReportModel.TextBox HYOKA;
        private GrapeCity.ActiveReports.SectionReportModel.TextBox HIDDEN_JIDO_NAME;
        private GrapeCity.ActiveReports.SectionReportModel.TextBox HEAD_GAKKI;
        /// <summary>
        /// Hidden template for the term label cells in each detail row.
        /// </summary>
        private GrapeCity.ActiveReports.SectionReportModel.TextBox BASE_BOX;
        private GrapeCity.ActiveReports.SectionReportModel.TextBox R_HEAD_BOX_TEACHER_NAME;
        private GrapeCity.ActiveReports.SectionReportModel.TextBox R_HEAD_LABEL_TEACHER_NAME;
        private GrapeCity.ActiveReports.SectionReportModel.TextBox R_HEAD_LABEL_TITLE;
        private GrapeCity.ActiveReports.SectionReportModel.TextBox R_HEAD_BOX_JIDO_NAME;
        private GrapeCity.ActiveReports.SectionReportModel.TextBox R_HEAD_STAMP_1;
        private GrapeCity.ActiveReports.SectionReportModel.TextBox R_HEAD_STAMP_2;
        private GrapeCity.ActiveReports.SectionReportModel.TextBox R_HEAD_STAMP_3;
        private GrapeCity.ActiveReports.SectionReportModel.TextBox R_HEAD_STAMP_4;

        #endregion
    }
}
