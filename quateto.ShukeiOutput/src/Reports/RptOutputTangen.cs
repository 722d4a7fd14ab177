/*
 * Builds a unit-by-unit score table as an ActiveReports section report whose columns are created
 * at run time. MakeHeaderDetailObject must be called after construction and before the report
 * runs. It copies the hidden designer templates into the page header, the detail band and the
 * report footer, placing each new column at a running left position. Detail cells bind to
 * data-source columns by DataField names such as TOKUTEN_{two-digit kanten}_{TANGEN_CD}. Footer
 * cells take their text from dtHeikinTokuten when the columns are built. While the report prints,
 * the Format handlers shade alternate rows, blank values that start with "NaN" and colour score
 * and judgment cells.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Linq;
using GrapeCity.ActiveReports;
using GrapeCity.ActiveReports.Document.Section;
using GrapeCity.ActiveReports.SectionReportModel;
using quateto.Common.Logics;
using zaltaZo.Base.Extensions;
using zaltaZo.Common.Extensions;
using zaltaZo.Common.Utils;
using zaltaZo.Data;
using zaltaZo.Data.Constants;
using zaltaZo.Data.Entities;
using zaltaZo.Data.Enums;

namespace quateto.ShukeiOutput.Reports
{
    /// <summary>
    /// 単元別得点集計表
    /// </summary>
    public class RptOutputTangen : SectionReport
    {
        #region 帳票レイアウト別定義

        /// <summary>
        /// 観点の幅
        /// </summary>
        private const float KANTEN_WIDTH = 0.35f;
        /// <summary>
        /// 行幅
        /// </summary>
        private const float ROW_HEIGHT = 0.5f;
        /// <summary>
        /// 観点の数の初期値
        /// </summary>
        private const float KANTEN_COUNT = 6;
        /// <summary>
        /// 観点の数の初期値
        /// </summary>
        private const float KANTEN_DEF = 3;

        #endregion

        #region プロパティ

        /// <summary>
        /// 縮小印刷指定
        /// </summary>
        public bool IsReduce { get; set; }
        public string TitleName { get; set; }

        /// <summary>
        /// Class-average table. MakeHeaderDetailObject reads it only while building columns, using
        /// keys RAW_TOKUTEN_{kanten}_{unit}, RAW_TANGEN_GOKEI_{unit}, SOGO_GOKEI and SOGO_TOTATU,
        /// so assign it before that call; later changes do not reach the footer.
        /// </summary>
        public DataTable dtHeikinTokuten { get; set; }

        #endregion

        #region メンバ
        /// <summary>
        /// Count of formatted detail rows. detail_Format increments it before testing parity, so
        /// the first row gets 1 (odd, grey) and the second gets 2 (white).
        /// </summary>
        private int m_Row = 0;

        FormCommonLogic FormCommonLogic = new FormCommonLogic();
        /// <summary>
        /// Helper used here for footer average lookups, ABC foreground colours and the reduced
        /// paper size.
        /// </summary>
        ReportBaseLogic ReportBaseLogic = new ReportBaseLogic(BLCLSID.ReportBaseLogic);

        #endregion

        /// <summary>
        /// レポートクラスのコンストラクタ
        /// </summary>
        public RptOutputTangen()
        {
            // Creates the template controls that MakeHeaderDetailObject copies from, so that
            // method cannot run before this constructor has finished.
            InitializeComponent();
        }
        /// <summary>
        /// Adds, for each unit in list order: a unit heading, one column per displayed kanten, an
        /// optional attitude column, an optional sum column and a judgment column. Three overall
        /// columns follow: score, attainment % and judgment. Each column advances pos by
        /// KANTEN_WIDTH (0.35). Example: pos starts at 1.45, and one unit with 3 drawn kanten plus
        /// attitude, sum and judgment adds 6 columns, giving 3.55. The overall columns bring it to
        /// 4.6, so PrintWidth becomes 4.95. Calling it twice would add a second set of controls.
        /// </summary>
        public void MakeHeaderDetailObject(List<TangenHasKantenData> tangenHasKantenDat, CurrentSettingValues setting, AppCache quatetoCache)
        {
            bool dispSum = setting.DispKantenGokei == BOOL_YES_NO.YES;
            bool disp_Attitude = setting.DispKanitai == BOOL_YES_NO.YES;
            bool dispAvarage = setting.DispClassAvg == BOOL_YES_NO.YES;
            // Only the per-kanten detail cells use this alignment: right in score mode, centred in
            // any other mode. The other columns set their own alignment.
            var alignStyle = setting.DispModeType == DISP_MODE.TOKUTEN ? TextAlignment.Right : TextAlignment.Center;
            // This value is set again at the end of the method from the same flag.
            this.reportFooter.Visible = setting.DispClassAvg == BOOL_YES_NO.YES;
            // 教科名
            ((TextBox)reportHeader.Controls["KYOKA_NAME"]).Text = setting.KyokaName;
            // 印刷情報
            ((TextBox)pageHeader.Controls["TEST_INFO"]).Text = "  " + setting.PrintTestInfo;
            int i = 0;
            int j = 0;
            int k = 0;
            // Running total of every unit's summed kanten points; it is shown in the overall
            // points heading.
            int TANGEN_HAITEN = 0;

            string TANGEN_CD = null;
            float KANTEN_CD;
            // The first unit column starts at the hidden TANGEN_COUNT template's Left (1.45 in the
            // designer), just right of the number and name columns (0.35 + 1.1).
            float pos = TANGEN_COUNT.Left;
            pos = TANGEN_COUNT.Left;
            TextBox MODEL_CONTROL;
            TextBox DYNAMIC_CONTROL;

            // 得点列
            string[] selectProperty = new string[] { "Name" };

            // pos carries over from one unit to the next, so the units appear side by side in list
            // order.
            foreach (TangenHasKantenData item in tangenHasKantenDat)
            {
                List<KantenData> koumoku = new List<KantenData>();

                j = j + 1;

                // 単元ＣＤ
                TANGEN_CD = item.TANGEN_CD;
                // 観点表示順指定｢入力観点順｣
                if (setting.KantenDispOrder == (int)KANTEN_ORDER.TEST_ORDER)
                {
                    // The sorted list replaces the list held by the caller's item. OrderBy is
                    // stable, so entries with equal order numbers keep their input order.
                    item.KantenData = item.KantenData.OrderBy(o => o.TEST_ORDERNO).ToList();
                }
                else
                {
                    item.KantenData = item.KantenData.OrderBy(o => o.YOROKU_ORDERNO).ToList();
                }
                // 観点分割指定｢分野別合計表示｣
                for (int x = 0; x < item.KantenData.Count; x++)
                {
                    // 教科が国語の場合
                    if (setting.DispKantenBunkatu == KANTEN_BUNKATU.BUNKATU && item.KYOKA_CD == Constants.KyokaCdJapanese)
                    {
                        // 国語：分野３⇒観点非表示
                        if (item.KantenData[x].BUNKATU == BunkatuCd.KnowledgeAndSkillBunkatu)
                        {
                            // Only in split mode for Japanese are split-3 entries hidden. The
                            // else-if below covers every other case and hides knowledge-and-skill
                            // total entries, so those stay visible in Japanese split mode.
                            // DISP_FLG is only ever cleared here, so entries that arrive hidden
                            // stay hidden.
                            item.KantenData[x].DISP_FLG = false;
                        }
                    }
                    else if (item.KantenData[x].BUNKATU == BunkatuCd.KnowledgeAndSkillTotal)
                    {
                        // 分野１⇒観点非表示
                        item.KantenData[x].DISP_FLG = false;
                    }
                }
                // 累積観点幅を初期化
                KANTEN_CD = 0;
                k = 0;
                // k counts every displayed entry, including the one at index 0.
                k = item.KantenData.Where<KantenData>(q => q.DISP_FLG).Count<KantenData>();
                // ｢観点合計表示｣・・＞分野合計表示・態度を表示しないを減算
                KANTEN_CD = KANTEN_WIDTH * (k + KANTEN_DEF - 1 - (dispSum ? 0 : 1) - (disp_Attitude ? 0 : 1));

                // 単元欄の追加
                MODEL_CONTROL = new TextBox();
                // Templates are hidden in the designer, so each copy sets Visible = true
                // explicitly. The Border is copied in a separate call.
                MODEL_CONTROL.CopyFromObject(TANGEN_NAME, selectProperty);
                MODEL_CONTROL.Border.CopyFromObject(TANGEN_NAME.Border, selectProperty);
                MODEL_CONTROL.Name = "HEAD_TANGEN" + TANGEN_CD;
                MODEL_CONTROL.Text = item.TANGEN_NAME;
                // pos is not advanced here: the heading sits above the columns that the loop below
                // adds from this same position.
                MODEL_CONTROL.Left = pos;
                MODEL_CONTROL.Width = KANTEN_CD;
                MODEL_CONTROL.Visible = true;
                pageHeader.Controls.Add(MODEL_CONTROL);

                string Kcd = null;
                int w_KantenHaiten = 0;
                i = i + 1;

                // Starts at index 1, so the first entry after sorting never gets a column of its
                // own, even when it is displayed.
                for (int l = 1; l < item.KantenData.Count; l++)
                {
                    if (item.KantenData[l].DISP_FLG == true)
                    {
                        int kantenCd = item.KantenData[l].KANTEN_CD;
                        // Two-digit code: kanten 3 becomes "03". The detail field is then
                        // TOKUTEN_03_{TANGEN_CD}, and the footer key is
                        // RAW_TOKUTEN_03_{TANGEN_CD}.
                        Kcd = kantenCd.ToString("00");
                        Color titleBackColor = Color.FromArgb(192, 255, 255);

                        // 見出し欄の観点名の追加
                        MODEL_CONTROL = new TextBox();
                        MODEL_CONTROL.CopyFromObject(KANTEN_NAME, selectProperty);
                        MODEL_CONTROL.Border.CopyFromObject(KANTEN_NAME.Border, selectProperty);

                        MODEL_CONTROL.Name = "HEAD_KANTEN_" + Kcd + "_" + TANGEN_CD;
                        MODEL_CONTROL.Text = item.KantenData[l].KANTEN_NAME.ToString().VerticalWrite() ?? "";
                        MODEL_CONTROL.Left = pos;
                        MODEL_CONTROL.BackColor = titleBackColor;
                        MODEL_CONTROL.Visible = true;
                        pageHeader.Controls.Add(MODEL_CONTROL);

                        // 見出し欄の観点別配点の追加
                        MODEL_CONTROL = new TextBox();
                        MODEL_CONTROL.CopyFromObject(HAITEN_NAME, selectProperty);
                        MODEL_CONTROL.Border.CopyFromObject(HAITEN_NAME.Border, selectProperty);
                        MODEL_CONTROL.Name = "HEAD_HAITEN_" + Kcd + "_" + TANGEN_CD;
                        // The same points are added into w_KantenHaiten below, and that sum
                        // becomes the unit's sum heading.
                        MODEL_CONTROL.Text = item.KantenData[l].KANTEN_OMOMI_HAITEN.ToString() ?? "";
                        MODEL_CONTROL.Left = pos;
                        MODEL_CONTROL.BackColor = titleBackColor;
                        MODEL_CONTROL.Visible = true;
                        pageHeader.Controls.Add(MODEL_CONTROL);

                        // 明細欄の観点別素点の追加
                        DYNAMIC_CONTROL = new TextBox();

                        DYNAMIC_CONTROL.CopyFromObject(TOKUTEN, selectProperty);
                        DYNAMIC_CONTROL.Border.CopyFromObject(TOKUTEN.Border, selectProperty);

                        DYNAMIC_CONTROL.Name = "TOKUTEN_" + Kcd + "_" + TANGEN_CD;
                        DYNAMIC_CONTROL.Text = "";
                        // The data source must supply a column with exactly this name; the
                        // control's Name repeats it.
                        DYNAMIC_CONTROL.DataField = "TOKUTEN_" + Kcd + "_" + TANGEN_CD;

                        DYNAMIC_CONTROL.Left = pos;
                        DYNAMIC_CONTROL.Alignment = alignStyle;
                        DYNAMIC_CONTROL.Visible = true;
                        detail.Controls.Add(DYNAMIC_CONTROL);

                        // 合計行の観点別観点平均の追加
                        DYNAMIC_CONTROL = new TextBox();
                        DYNAMIC_CONTROL.CopyFromObject(TOKUTEN, selectProperty);
                        DYNAMIC_CONTROL.Border.CopyFromObject(TOKUTEN.Border, selectProperty);

                        DYNAMIC_CONTROL.Name = "HEIKIN_TOKUTEN_" + Kcd + "_" + TANGEN_CD;
                        // Footer lookups use the RAW_ prefix, while the detail cell binds to the
                        // unprefixed field.
                        DYNAMIC_CONTROL.Text = ReportBaseLogic.GetHeikinDataTableValue(dtHeikinTokuten, "RAW_TOKUTEN_" + Kcd + "_" + TANGEN_CD);
                        DYNAMIC_CONTROL.DataField = "";
                        // The report footer is a single 0.2-inch row, so every footer cell sits at
                        // Top 0.
                        DYNAMIC_CONTROL.Top = 0;
                        DYNAMIC_CONTROL.Left = pos;
                        DYNAMIC_CONTROL.Alignment = TextAlignment.Right;
                        DYNAMIC_CONTROL.Visible = true;
                        reportFooter.Controls.Add(DYNAMIC_CONTROL);

                        pos = pos + KANTEN_WIDTH;
                        // Only displayed kanten from index 1 onward count toward the unit's
                        // points; the attitude column adds nothing.
                        w_KantenHaiten = w_KantenHaiten + item.KantenData[l].KANTEN_OMOMI_HAITEN;
                    }
                }

                // 態度列の表示
                if (disp_Attitude)
                {
                    // The attitude column uses a fixed kanten code, so its fields follow the same
                    // TOKUTEN_{code}_{unit} pattern as the other kanten.
                    Kcd = Constants.KantenCdAttitude.ToString("00");

                    // 見出し欄の観点名の追加
                    MODEL_CONTROL = new TextBox();
                    MODEL_CONTROL.CopyFromObject(KANITAI_NAME, selectProperty);
                    MODEL_CONTROL.Border.CopyFromObject(KANITAI_NAME.Border, selectProperty);

                    MODEL_CONTROL.Name = "HEAD_KANITAI_" + TANGEN_CD;
                    MODEL_CONTROL.Text = "態度".VerticalWrite();
                    MODEL_CONTROL.Left = pos;
                    MODEL_CONTROL.BackColor = System.Drawing.Color.FromArgb(192, 255, 255);
                    MODEL_CONTROL.Visible = true;
                    pageHeader.Controls.Add(MODEL_CONTROL);

                    // 明細欄の観点別素点の追加
                    DYNAMIC_CONTROL = new TextBox();

                    DYNAMIC_CONTROL.CopyFromObject(TOKUTEN, selectProperty);
                    DYNAMIC_CONTROL.Border.CopyFromObject(TOKUTEN.Border, selectProperty);

                    DYNAMIC_CONTROL.Name = "TOKUTEN_" + Kcd + "_" + TANGEN_CD;
                    DYNAMIC_CONTROL.DataField = "TOKUTEN_" + Kcd + "_" + TANGEN_CD;
                    DYNAMIC_CONTROL.Left = pos;

                    // detail_Format calls SetTextABC with a row colour, which sets BackColor on
                    // every text box in the detail band. This colour is therefore replaced as each
                    // row is formatted.
                    DYNAMIC_CONTROL.BackColor = Color.HotPink;
                    DYNAMIC_CONTROL.Visible = true;
                    detail.Controls.Add(DYNAMIC_CONTROL);

                    // 合計行の観点別観点平均の追加
                    DYNAMIC_CONTROL = new TextBox();
                    DYNAMIC_CONTROL.CopyFromObject(TOKUTEN, selectProperty);
                    DYNAMIC_CONTROL.Border.CopyFromObject(TOKUTEN.Border, selectProperty);

                    DYNAMIC_CONTROL.Name = "HEIKIN_TOKUTEN_" + Kcd + "_" + TANGEN_CD;

                    string SearchKey = "RAW_TOKUTEN_" + Kcd + "_" + TANGEN_CD;
                    DYNAMIC_CONTROL.Text = ReportBaseLogic.GetHeikinDataTableValue(dtHeikinTokuten, SearchKey);
                    DYNAMIC_CONTROL.DataField = "";
                    DYNAMIC_CONTROL.Top = 0;
                    DYNAMIC_CONTROL.Left = pos;
                    DYNAMIC_CONTROL.Visible = true;
                    this.reportFooter.Controls.Add(DYNAMIC_CONTROL);

                    // 累積観点幅に１列分をプラス
                    pos += KANTEN_WIDTH;

                }

                // 観点合計列の表示
                if (dispSum)
                {
                    // 見出し欄の観点名の追加
                    MODEL_CONTROL = new TextBox();
                    MODEL_CONTROL.CopyFromObject(KANTEN_NAME, selectProperty);
                    MODEL_CONTROL.Border.CopyFromObject(KANTEN_NAME.Border, selectProperty);

                    MODEL_CONTROL.Name = "HEAD_GOUKEI_" + TANGEN_CD;
                    MODEL_CONTROL.Text = "合計".VerticalWrite();
                    MODEL_CONTROL.Left = pos;
                    MODEL_CONTROL.Visible = true;
                    pageHeader.Controls.Add(MODEL_CONTROL);

                    // 見出し欄の観点別配点の追加
                    MODEL_CONTROL = new TextBox();
                    MODEL_CONTROL.CopyFromObject(HAITEN_NAME, selectProperty);
                    MODEL_CONTROL.Border.CopyFromObject(HAITEN_NAME.Border, selectProperty);

                    MODEL_CONTROL.Name = "HEAD_HAITEN_GT_" + TANGEN_CD;
                    // The sum heading shows the points gathered in the kanten loop for this unit.
                    MODEL_CONTROL.Text = w_KantenHaiten.ToString();
                    MODEL_CONTROL.Left = pos;
                    MODEL_CONTROL.Visible = true;
                    pageHeader.Controls.Add(MODEL_CONTROL);

                    // 明細欄の観点別得点の追加
                    DYNAMIC_CONTROL = new TextBox();
                    DYNAMIC_CONTROL.CopyFromObject(TOKUTEN, selectProperty);
                    DYNAMIC_CONTROL.Border.CopyFromObject(TOKUTEN.Border, selectProperty);

                    DYNAMIC_CONTROL.Name = "TANGEN_GOKEI_" + TANGEN_CD;
                    // Binds the unit's total score from the data-source column
                    // TANGEN_GOKEI_{unit}.
                    DYNAMIC_CONTROL.DataField = "TANGEN_GOKEI_" + TANGEN_CD;

                    DYNAMIC_CONTROL.Left = pos;
                    DYNAMIC_CONTROL.Alignment = TextAlignment.Right;
                    DYNAMIC_CONTROL.Visible = true;
                    detail.Controls.Add(DYNAMIC_CONTROL);

                    // 合計行の観点別得点の追加
                    DYNAMIC_CONTROL = new TextBox();
                    DYNAMIC_CONTROL.CopyFromObject(TOKUTEN, selectProperty);
                    DYNAMIC_CONTROL.Border.CopyFromObject(TOKUTEN.Border, selectProperty);

                    DYNAMIC_CONTROL.Name = "HEIKIN_TANGEN_GOKEI_" + TANGEN_CD;
                    DYNAMIC_CONTROL.Text = ReportBaseLogic.GetHeikinDataTableValue(dtHeikinTokuten, "RAW_TANGEN_GOKEI_" + TANGEN_CD);
                    DYNAMIC_CONTROL.DataField = "";
                    DYNAMIC_CONTROL.Top = 0;
                    DYNAMIC_CONTROL.Left = pos;
                    DYNAMIC_CONTROL.Alignment = TextAlignment.Right;
                    DYNAMIC_CONTROL.Visible = true;
                    reportFooter.Controls.Add(DYNAMIC_CONTROL);

                    // 累積観点幅に１列分プラス
                    pos = pos + KANTEN_WIDTH;
                }


                // 判定列の表示

                // 見出し欄の判定名の追加
                MODEL_CONTROL = new TextBox();

                MODEL_CONTROL.CopyFromObject(KANITAI_NAME, selectProperty);
                MODEL_CONTROL.Border.CopyFromObject(KANITAI_NAME.Border, selectProperty);

                // A judgment column is added for every unit, whatever the display flags.
                MODEL_CONTROL.Name = "HEAD_HANTEI_" + TANGEN_CD;
                MODEL_CONTROL.Text = "判定".VerticalWrite();
                MODEL_CONTROL.Left = pos;
                MODEL_CONTROL.Visible = true;
                pageHeader.Controls.Add(MODEL_CONTROL);


                // 明細欄の観点別判定の追加
                DYNAMIC_CONTROL = new TextBox();
                DYNAMIC_CONTROL.CopyFromObject(TOKUTEN, selectProperty);
                DYNAMIC_CONTROL.Border.CopyFromObject(TOKUTEN.Border, selectProperty);

                DYNAMIC_CONTROL.Name = "TANGEN_HANTEI_" + TANGEN_CD;
                DYNAMIC_CONTROL.DataField = "TANGEN_HANTEI_" + TANGEN_CD;
                DYNAMIC_CONTROL.Left = pos;
                DYNAMIC_CONTROL.Alignment = TextAlignment.Center;
                DYNAMIC_CONTROL.Visible = true;
                detail.Controls.Add(DYNAMIC_CONTROL);

                // 合計行の観点別判定の追加
                DYNAMIC_CONTROL = new TextBox();
                DYNAMIC_CONTROL.CopyFromObject(TOKUTEN, selectProperty);
                DYNAMIC_CONTROL.Border.CopyFromObject(TOKUTEN.Border, selectProperty);

                DYNAMIC_CONTROL.Name = "HEIKIN_ANGEN_HANTEI_" + TANGEN_CD;
                // The footer judgment cell gets no average text, only an empty bordered cell.
                DYNAMIC_CONTROL.Text = "";
                DYNAMIC_CONTROL.DataField = "";
                DYNAMIC_CONTROL.Top = 0;
                DYNAMIC_CONTROL.Left = pos;
                DYNAMIC_CONTROL.Alignment = TextAlignment.Center;
                DYNAMIC_CONTROL.Visible = true;
                reportFooter.Controls.Add(DYNAMIC_CONTROL);

                // 累積観点幅に１列分プラス
                pos = pos + KANTEN_WIDTH;


                // 累積得点計に単元配点をプラス
                TANGEN_HAITEN += w_KantenHaiten;
            }

            // 見出し欄のテスト情報の幅を設定
            TEST_INFO.Width = pos - TEST_INFO.Left;

            // 観点列の総合列追加
            TEST_GT.Left = pos;
            // 見出し欄の観点名の追加
            MODEL_CONTROL = new TextBox();

            // Just above, TEST_INFO was stretched to end at pos and TEST_GT was moved to pos. The
            // test-information bar therefore spans every unit column, and the overall heading
            // starts where the units end.
            MODEL_CONTROL.CopyFromObject(KANTEN_NAME, selectProperty);
            MODEL_CONTROL.Border.CopyFromObject(KANTEN_NAME.Border, selectProperty);

            MODEL_CONTROL.Name = "S_HEAD_GOUKEI";
            MODEL_CONTROL.Text = "得点".VerticalWrite();
            MODEL_CONTROL.Left = pos;
            MODEL_CONTROL.Visible = true;
            pageHeader.Controls.Add(MODEL_CONTROL);

            // 見出し欄の観点別配点の追加
            MODEL_CONTROL = new TextBox();
            MODEL_CONTROL.CopyFromObject(HAITEN_NAME, selectProperty);
            MODEL_CONTROL.Border.CopyFromObject(HAITEN_NAME.Border, selectProperty);

            MODEL_CONTROL.Name = "S_HEAD_HAITEN_GT";

            // Sum over all units of their displayed kanten points.
            MODEL_CONTROL.Text = TANGEN_HAITEN.ToString();
            MODEL_CONTROL.Left = pos;
            MODEL_CONTROL.Visible = true;
            pageHeader.Controls.Add(MODEL_CONTROL);

            // 明細欄の総合得点列
            DYNAMIC_CONTROL = new TextBox();
            DYNAMIC_CONTROL.CopyFromObject(TOKUTEN, selectProperty);
            DYNAMIC_CONTROL.Border.CopyFromObject(TOKUTEN.Border, selectProperty);

            DYNAMIC_CONTROL.Name = "SOGO_GOKEI";
            DYNAMIC_CONTROL.DataField = "SOGO_GOKEI";

            DYNAMIC_CONTROL.Left = pos;
            DYNAMIC_CONTROL.Alignment = TextAlignment.Right;
            DYNAMIC_CONTROL.Visible = true;
            detail.Controls.Add(DYNAMIC_CONTROL);

            // 合計行の総合得点平均の追加
            DYNAMIC_CONTROL = new TextBox();
            DYNAMIC_CONTROL.CopyFromObject(TOKUTEN, selectProperty);
            DYNAMIC_CONTROL.Border.CopyFromObject(TOKUTEN.Border, selectProperty);

            DYNAMIC_CONTROL.Name = "HEIKIN_SOGO_GOKEI";
            //平均
            DYNAMIC_CONTROL.Text = ReportBaseLogic.GetHeikinDataTableValue(dtHeikinTokuten, "SOGO_GOKEI");
            DYNAMIC_CONTROL.DataField = "";
            DYNAMIC_CONTROL.Top = 0;
            DYNAMIC_CONTROL.Left = pos;
            DYNAMIC_CONTROL.Alignment = TextAlignment.Right;
            DYNAMIC_CONTROL.Visible = true;
            this.reportFooter.Controls.Add(DYNAMIC_CONTROL);

            pos += KANTEN_WIDTH;

            // 観点列の到達度列（％）

            // 見出し欄の観点名の追加
            MODEL_CONTROL = new TextBox();

            MODEL_CONTROL.CopyFromObject(KANITAI_NAME, selectProperty);
            MODEL_CONTROL.Border.CopyFromObject(KANITAI_NAME.Border, selectProperty);

            MODEL_CONTROL.Name = "S_HEAD_TOUTATU";
            // Unlike the other headings, this text is not passed through VerticalWrite.
            MODEL_CONTROL.Text = "到達度％";
            MODEL_CONTROL.Left = pos;
            MODEL_CONTROL.Visible = true;
            pageHeader.Controls.Add(MODEL_CONTROL);

            // 明細欄の素点のパーセント計算の追加
            DYNAMIC_CONTROL = new TextBox();
            DYNAMIC_CONTROL.CopyFromObject(TOKUTEN, selectProperty);
            DYNAMIC_CONTROL.Border.CopyFromObject(TOKUTEN.Border, selectProperty);

            DYNAMIC_CONTROL.Name = "SOGO_TOTATU";
            DYNAMIC_CONTROL.DataField = "SOGO_TOTATU";
            DYNAMIC_CONTROL.Left = pos;
            DYNAMIC_CONTROL.Alignment = TextAlignment.Right;
            DYNAMIC_CONTROL.Visible = true;
            detail.Controls.Add(DYNAMIC_CONTROL);

            // 合計行の到達度平均の追加
            DYNAMIC_CONTROL = new TextBox();
            DYNAMIC_CONTROL.CopyFromObject(TOKUTEN, selectProperty);
            DYNAMIC_CONTROL.Border.CopyFromObject(TOKUTEN.Border, selectProperty);

            DYNAMIC_CONTROL.Name = "HEIKIN_SOGO_TOTATU";
            //平均
            DYNAMIC_CONTROL.Text = ReportBaseLogic.GetHeikinDataTableValue(dtHeikinTokuten, "SOGO_TOTATU");
            DYNAMIC_CONTROL.DataField = "";
            DYNAMIC_CONTROL.Top = 0;
            DYNAMIC_CONTROL.Left = pos;
            DYNAMIC_CONTROL.Alignment = TextAlignment.Right;
            DYNAMIC_CONTROL.Visible = true;
            reportFooter.Controls.Add(DYNAMIC_CONTROL);

            // 累積観点幅に１列分プラス
            pos = pos + KANTEN_WIDTH;

            // 総合判定列

            // 見出し欄の観点名の追加
            MODEL_CONTROL = new TextBox();

            MODEL_CONTROL.CopyFromObject(KANITAI_NAME, selectProperty);
            MODEL_CONTROL.Border.CopyFromObject(KANITAI_NAME.Border, selectProperty);

            MODEL_CONTROL.Name = "S_HEAD_HANTEI";
            MODEL_CONTROL.Text = "判定";
            MODEL_CONTROL.Left = pos;
            MODEL_CONTROL.Visible = true;
            pageHeader.Controls.Add(MODEL_CONTROL);

            // 明細欄の観点別判定の追加
            DYNAMIC_CONTROL = new TextBox();
            DYNAMIC_CONTROL.CopyFromObject(TOKUTEN, selectProperty);
            DYNAMIC_CONTROL.Border.CopyFromObject(TOKUTEN.Border, selectProperty);

            DYNAMIC_CONTROL.Name = "SOGO_HANTEI";
            DYNAMIC_CONTROL.DataField = "SOGO_HANTEI";

            DYNAMIC_CONTROL.Left = pos;
            DYNAMIC_CONTROL.Visible = true;
            detail.Controls.Add(DYNAMIC_CONTROL);


            // 合計行の観点別判定の追加
            DYNAMIC_CONTROL = new TextBox();
            DYNAMIC_CONTROL = new TextBox();
            DYNAMIC_CONTROL.CopyFromObject(TOKUTEN, selectProperty);
            DYNAMIC_CONTROL.Border.CopyFromObject(TOKUTEN.Border, selectProperty);

            DYNAMIC_CONTROL.Name = "HEIKIN_SOGO_HANTEI";
            DYNAMIC_CONTROL.Text = "";
            DYNAMIC_CONTROL.DataField = "";
            DYNAMIC_CONTROL.Top = 0;
            DYNAMIC_CONTROL.Left = pos;
            DYNAMIC_CONTROL.Visible = true;
            reportFooter.Controls.Add(DYNAMIC_CONTROL);

            // 累積観点幅に１列分プラス
            pos = pos + KANTEN_WIDTH;

            // 全体の印刷幅を設定
            this.PrintWidth = pos + KANTEN_WIDTH;
            // PrintWidth, set just above, leaves one extra column width (0.35) after the last
            // column. This branch repeats the footer visibility already set from the same flag at
            // the start.
            if (dispAvarage)
            {
                this.reportFooter.Visible = true;
            }
            else
            {
                this.reportFooter.Visible = false;
            }
        }

        /// <summary>
        /// Runs once for each student row. It picks the row shade, then applies it and the value
        /// formatting to every text box in the detail band. Any exception is caught and logged as a
        /// warning, so formatting goes on.
        /// </summary>
        private void detail_Format(object sender, EventArgs e)
        {
            try
            {
                m_Row++;
                System.Drawing.Color cl = Color.White;
                // Odd row counts get light grey (239, 239, 239) and even counts get white,
                // starting with grey on the first row.
                if (m_Row % 2 == 0)
                {
                    cl = Color.White;
                }
                else
                {
                    cl = Color.FromArgb(239, 239, 239);
                }

                // Passing a colour makes SetTextABC overwrite the background of every detail text
                // box, including the fixed number and name cells.
                SetTextABC(detail.Controls, "KANITAI_06_", cl);

                // Matches any number text that contains "999", such as "999" or "1999". The name
                // cell is moved to the number column's Left and given a width equal to
                // TEST_INFO.Left (1.45), so it covers both left columns and is centred. The else
                // branch resets only Alignment.
                if (SYUSSEKI_BANGO.Value.ToString().Contains("999"))
                {
                    JIDO_NAME.Left = SYUSSEKI_BANGO.Left;
                    JIDO_NAME.Width = TEST_INFO.Left;
                    JIDO_NAME.Alignment = TextAlignment.Center;
                }
                else
                {
                    JIDO_NAME.Alignment = TextAlignment.Left;
                }
            }
            catch (Exception ex)
            {
                LoggerWrap.Warning(ex.Message, ex.StackTrace);
            }
        }

        /// <summary>
        /// 文章の背景色変更
        /// </summary>
        /// <param name="cts"></param>
        /// <param name="cl"></param>
        protected void SetTextBackColor(ControlCollection cts, System.Drawing.Color cl)
        {
            // Sets BackColor on every TextBox in the collection and ignores other control types.
            foreach (ARControl ctrl in cts)
            {
                //テキストボックスの場合
                if (ctrl is TextBox)
                {
                    //テキストボックスを取得
                    TextBox txt = (TextBox)ctrl;
                    txt.BackColor = cl;
                }
            }
        }

        /// <summary>
        /// 名前が張り接尾語が付く文章の背景色変更
        /// </summary>
        /// <param name="cts"></param>
        /// <param name="fieldName"></param>
        protected void SetTextABC(ControlCollection cts, string fieldName, System.Drawing.Color? cl)
        {
            // For each TextBox, in order: optionally set BackColor; if the name starts with
            // fieldName, turn its numeric value into a label; otherwise blank values that start
            // with "NaN"; then colour TOKUTEN_ and _HANTEI cells. Each control has its own
            // try/catch, so one failure is logged and the loop goes on.
            foreach (ARControl ctrl in cts)
            {
                //テキストボックスの場合
                if (ctrl is TextBox)
                {
                    //テキストボックスを取得
                    TextBox txt = (TextBox)ctrl;
                    // A null colour, as passed by reportFooter_Format, leaves the designer
                    // background unchanged.
                    if (cl != null)
                        txt.BackColor = cl.Value;
                    try
                    {
                        if (txt.Name.StartsWith(fieldName))
                        {
                            if (txt != null && txt.Value != System.DBNull.Value && txt.Value != null)
                            {
                                float fVal = 0;
                                // Values whose text starts with "NaN" are skipped before parsing,
                                // so no label is written for them.
                                if (!txt.Value.ToString().StartsWith("NaN"))
                                {
                                    if (float.TryParse(txt.Value.ToString(), out fVal))
                                    {
                                        // Math.Floor(fBun + 0.5) rounds half up: 2.5 gives index 3
                                        // and 2.4 gives 2. The label is written into the companion
                                        // control named "STR_" plus this control's name.
                                        float fBun = fVal;

                                        ((TextBox)cts["STR_" + txt.Name]).Text = Constants.KANITAI_TYPE_NAME[(int)Math.Floor(fBun + 0.5)];
                                    }
                                }
                            }
                        }
                        else
                        {
                            // Applies only to names that do not match the prefix: a bound value
                            // whose text starts with "NaN" is shown as an empty cell.
                            if (txt.Value != null && txt.Value.ToString().StartsWith("NaN"))
                            {
                                txt.Text = "";
                            }
                        }
                        // Footer average names begin with HEIKIN_, so among footer cells only
                        // those containing "_HANTEI" get a foreground colour here.
                        if (txt.Name.StartsWith("TOKUTEN_") ||
                            txt.Name.Contains("_HANTEI"))
                        {
                            if (txt != null && !txt.Value.IsNullValue())
                                txt.ForeColor = ReportBaseLogic.GetColorOfABC(txt.Value.ToString());
                        }
                    }
                    catch (Exception e)
                    {
                        LoggerWrap.Warning(e.Message,e.StackTrace);
                    }
                }
            }
        }

        private void reportFooter_Format(object sender, EventArgs e)
        {
            // No colour is passed, so the footer keeps its designer background. Only the NaN
            // blanking, the HEIKIN_06_ prefix handling and the _HANTEI colouring apply.
            SetTextABC(reportFooter.Controls, "HEIKIN_06_", null);
        }

        private void reportHeader1_Format(object sender, EventArgs e)
        {

        }

        private void pageHeader_Format(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// IsReduce is read once when the report starts, so set it before running the report.
        /// </summary>
        private void RptOutputTangen_ReportStart(object sender, EventArgs e)
        {
            if (IsReduce)
            {
                this.ReportBaseLogic.SetReducePaperSize(this);
            }
        }

        #region ActiveReports Designer generated code

        private PageHeader pageHeader;
        private Detail detail;
        private PageFooter pageFooter;
        private TextBox TESTINFO;
        private TextBox textBox1;
        private TextBox textBox2;
        private TextBox textBox3;
        private TextBox textBox4;
        private TextBox textBox5;
        private TextBox SYUSSEKI_BANGO;
        private TextBox JIDO_NAME;
        private TextBox TEST_INFO;
        /// <summary>
        /// Hidden template. Only its Left is used, as the start of the first dynamic column.
        /// </summary>
        private TextBox TANGEN_COUNT;
        /// <summary>
        /// TANGEN_NAME through TOKUTEN are hidden templates whose style and border are copied into
        /// every dynamic heading, detail and footer cell.
        /// </summary>
        private TextBox TANGEN_NAME;
        private TextBox KANTEN_NAME;
        private TextBox HAITEN_NAME;
        private TextBox KANITAI_NAME;
        private TextBox TOKUTEN;
        private ReportHeader reportHeader;
        private TextBox KYOKA_NAME;
        private ReportFooter reportFooter;
        private TextBox textBox6;
        private TextBox TEST_GT;
        private TextBox FOOTER_BANGO;
        private TextBox FOOTER_HEIKIN;

        protected override void Dispose(bool disposing)
        {
            base.Dispose(disposing);
        }

        /// <summary>
        /// Designer layout: sections are added as report header, page header, detail, page footer
        /// (height 0) and report footer. Paper is A3 landscape. The PrintWidth of 15 set here is
        /// replaced by MakeHeaderDetailObject.
        /// </summary>
        private void InitializeComponent()
        {
            System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(RptOutputTangen));
            this.pageHeader = new PageHeader();
            this.KANITAI_NAME = new TextBox();
            this.TESTINFO = new TextBox();
            this.textBox1 = new TextBox();
            this.textBox2 = new TextBox();
            this.textBox3 = new TextBox();
            this.textBox4 = new TextBox();
            this.textBox5 = new TextBox();
            this.TEST_INFO = new TextBox();
            this.TANGEN_COUNT = new TextBox();
            this.TANGEN_NAME = new TextBox();
            this.KANTEN_NAME = new TextBox();
            this.HAITEN_NAME = new TextBox();
            this.TEST_GT = new TextBox();
            this.detail = new Detail();
            this.SYUSSEKI_BANGO = new TextBox();
            this.JIDO_NAME = new TextBox();
            this.TOKUTEN = new TextBox();
            this.pageFooter = new PageFooter();
            this.reportHeader = new ReportHeader();
            this.KYOKA_NAME = new TextBox();
            this.textBox6 = new TextBox();
            this.reportFooter = new ReportFooter();
            this.FOOTER_BANGO = new TextBox();
            this.FOOTER_HEIKIN = new TextBox();
            ((System.ComponentModel.ISupportInitialize)(this.KANITAI_NAME)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.TESTINFO)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.textBox1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.textBox2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.textBox3)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.textBox4)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.textBox5)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.TEST_INFO)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.TANGEN_COUNT)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.TANGEN_NAME)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.KANTEN_NAME)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.HAITEN_NAME)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.TEST_GT)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.SYUSSEKI_BANGO)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.JIDO_NAME)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.TOKUTEN)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.KYOKA_NAME)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.textBox6)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.FOOTER_BANGO)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.FOOTER_HEIKIN)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this)).BeginInit();
            // 
            // pageHeader
            // 
            this.pageHeader.Controls.AddRange(new ARControl[] {
            this.KANITAI_NAME,
            this.TESTINFO,
            this.textBox1,
            this.textBox2,
            this.textBox3,
            this.textBox4,
            this.textBox5,
            this.TEST_INFO,
            this.TANGEN_COUNT,
            this.TANGEN_NAME,
            this.KANTEN_NAME,
            this.HAITEN_NAME,
            this.TEST_GT});
            this.pageHeader.Height = 1.8f;
            this.pageHeader.Name = "pageHeader";
            this.pageHeader.Format += new System.EventHandler(this.pageHeader_Format);
            // 
            // KANITAI_NAME
            // 
            this.KANITAI_NAME.Border.BottomStyle = BorderLineStyle.Solid;
            this.KANITAI_NAME.Border.LeftStyle = BorderLineStyle.Solid;
            this.KANITAI_NAME.Border.RightStyle = BorderLineStyle.Solid;
            this.KANITAI_NAME.Border.TopStyle = BorderLineStyle.Solid;
            this.KANITAI_NAME.CanGrow = false;
            this.KANITAI_NAME.Height = 1.4f;
            this.KANITAI_NAME.Left = 1.45f;
            this.KANITAI_NAME.Name = "KANITAI_NAME";
            this.KANITAI_NAME.Style = "background-color: #C0FFFF; font-family: ＭＳ 明朝; font-size: 9.75pt; text-align: center; vertical-align: middle; white-space: inherit";
            this.KANITAI_NAME.Text = "観点";
            this.KANITAI_NAME.Top = 0.4f;
            this.KANITAI_NAME.Visible = false;
            this.KANITAI_NAME.Width = 0.35f;
            // 
            // TESTINFO
            // 
            this.TESTINFO.Border.BottomStyle = BorderLineStyle.Solid;
            this.TESTINFO.Border.LeftStyle = BorderLineStyle.Solid;
            this.TESTINFO.Border.RightStyle = BorderLineStyle.Solid;
            this.TESTINFO.Border.TopStyle = BorderLineStyle.Solid;
            this.TESTINFO.CanGrow = false;
            this.TESTINFO.Height = 0.2f;
            this.TESTINFO.Left = 0f;
            this.TESTINFO.MultiLine = false;
            this.TESTINFO.Name = "TESTINFO";
            this.TESTINFO.Style = "background-color: #C0FFFF; font-family: ＭＳ 明朝; font-size: 9.75pt; text-align: center; vertical-align: middle; white-space: nowrap";
            this.TESTINFO.Text = "テスト情報";
            this.TESTINFO.Top = 0f;
            this.TESTINFO.Width = 1.45f;
            // 
            // textBox1
            // 
            this.textBox1.Border.BottomStyle = BorderLineStyle.Solid;
            this.textBox1.Border.LeftStyle = BorderLineStyle.Solid;
            this.textBox1.Border.RightStyle = BorderLineStyle.Solid;
            this.textBox1.Border.TopStyle = BorderLineStyle.Solid;
            this.textBox1.CanGrow = false;
            this.textBox1.Height = 0.2f;
            this.textBox1.Left = 0f;
            this.textBox1.MultiLine = false;
            this.textBox1.Name = "textBox1";
            this.textBox1.Style = "background-color: #C0FFFF; color: Black; font-size: 10pt; text-align: center; vertical-align: middle; white-space: nowrap";
            this.textBox1.Text = "回数";
            this.textBox1.Top = 0.4917323f;
            this.textBox1.Visible = false;
            this.textBox1.Width = 1.45f;
            // 
            // textBox2
            // 
            this.textBox2.Border.BottomStyle = BorderLineStyle.Solid;
            this.textBox2.Border.LeftStyle = BorderLineStyle.Solid;
            this.textBox2.Border.RightStyle = BorderLineStyle.Solid;
            this.textBox2.Border.TopStyle = BorderLineStyle.Solid;
            this.textBox2.CanGrow = false;
            this.textBox2.Height = 0.2f;
            this.textBox2.Left = 0f;
            this.textBox2.MultiLine = false;
            this.textBox2.Name = "textBox2";
            this.textBox2.Style = "background-color: #C0FFFF; font-family: ＭＳ 明朝; font-size: 9.75pt; text-align: center; vertical-align: middle; white-space: nowrap";
            this.textBox2.Text = "単元名";
            this.textBox2.Top = 0.2f;
            this.textBox2.Width = 1.45f;
            // 
            // textBox3
            // 
            this.textBox3.Border.BottomStyle = BorderLineStyle.Solid;
            this.textBox3.Border.LeftStyle = BorderLineStyle.Solid;
            this.textBox3.Border.RightStyle = BorderLineStyle.Solid;
            this.textBox3.Border.TopStyle = BorderLineStyle.Solid;
            this.textBox3.CanGrow = false;
            this.textBox3.Height = 1.2f;
            this.textBox3.Left = 0f;
            this.textBox3.MultiLine = false;
            this.textBox3.Name = "textBox3";
            this.textBox3.Style = "background-color: #C0FFFF; font-family: ＭＳ 明朝; font-size: 9.75pt; text-align: center; vertical-align: middle; white-space: nowrap";
            this.textBox3.Text = "観点";
            this.textBox3.Top = 0.4f;
            this.textBox3.Width = 1.45f;
            // 
            // textBox4
            // 
            this.textBox4.Border.BottomStyle = BorderLineStyle.Solid;
            this.textBox4.Border.LeftStyle = BorderLineStyle.Solid;
            this.textBox4.Border.RightStyle = BorderLineStyle.Solid;
            this.textBox4.Border.TopStyle = BorderLineStyle.Solid;
            this.textBox4.CanGrow = false;
            this.textBox4.Height = 0.2f;
            this.textBox4.Left = 0f;
            this.textBox4.MultiLine = false;
            this.textBox4.Name = "textBox4";
            this.textBox4.Style = "background-color: #C0FFFF; font-family: ＭＳ 明朝; font-size: 9.75pt; text-align: center; vertical-align: middle; white-space: nowrap";
            this.textBox4.Text = "番号";
            this.textBox4.Top = 1.6f;
            this.textBox4.Width = 0.35f;
            // 
            // textBox5
            // 
            this.textBox5.Border.BottomStyle = BorderLineStyle.Solid;
            this.textBox5.Border.LeftStyle = BorderLineStyle.Solid;
            this.textBox5.Border.RightStyle = BorderLineStyle.Solid;
            this.textBox5.Border.TopStyle = BorderLineStyle.Solid;
            this.textBox5.CanGrow = false;
            this.textBox5.Height = 0.2f;
            this.textBox5.Left = 0.35f;
            this.textBox5.MultiLine = false;
            this.textBox5.Name = "textBox5";
            this.textBox5.Style = "background-color: #C0FFFF; font-family: ＭＳ 明朝; font-size: 9.75pt; text-align: center; vertical-align: middle; white-space: nowrap";
            this.textBox5.Text = "名前/単元配点";
            this.textBox5.Top = 1.6f;
            this.textBox5.Width = 1.1f;
            // 
            // TEST_INFO
            // 
            this.TEST_INFO.Border.BottomStyle = BorderLineStyle.Solid;
            this.TEST_INFO.Border.LeftStyle = BorderLineStyle.Solid;
            this.TEST_INFO.Border.RightStyle = BorderLineStyle.Solid;
            this.TEST_INFO.Border.TopStyle = BorderLineStyle.Solid;
            this.TEST_INFO.CanGrow = false;
            this.TEST_INFO.Height = 0.2f;
            this.TEST_INFO.Left = 1.45f;
            this.TEST_INFO.MultiLine = false;
            this.TEST_INFO.Name = "TEST_INFO";
            this.TEST_INFO.Style = "background-color: #C0FFFF; font-family: ＭＳ 明朝; font-size: 9.75pt; vertical-align: middle; white-space: nowrap";
            this.TEST_INFO.Text = "テスト情報";
            this.TEST_INFO.Top = 0f;
            this.TEST_INFO.Width = 1.259843f;
            // 
            // TANGEN_COUNT
            // 
            this.TANGEN_COUNT.Border.BottomStyle = BorderLineStyle.Solid;
            this.TANGEN_COUNT.Border.LeftStyle = BorderLineStyle.Solid;
            this.TANGEN_COUNT.Border.RightStyle = BorderLineStyle.Solid;
            this.TANGEN_COUNT.Border.TopStyle = BorderLineStyle.Solid;
            this.TANGEN_COUNT.CanGrow = false;
            this.TANGEN_COUNT.Height = 0.2f;
            this.TANGEN_COUNT.Left = 1.45f;
            this.TANGEN_COUNT.MultiLine = false;
            this.TANGEN_COUNT.Name = "TANGEN_COUNT";
            this.TANGEN_COUNT.Style = "background-color: Gray; color: White; font-size: 10pt; text-align: center; vertical-align: middle; white-space: nowrap";
            this.TANGEN_COUNT.Text = "基準";
            this.TANGEN_COUNT.Top = 0.564567f;
            this.TANGEN_COUNT.Visible = false;
            this.TANGEN_COUNT.Width = 1.259843f;
            // 
            // TANGEN_NAME
            // 
            this.TANGEN_NAME.Border.BottomStyle = BorderLineStyle.Solid;
            this.TANGEN_NAME.Border.LeftStyle = BorderLineStyle.Solid;
            this.TANGEN_NAME.Border.RightStyle = BorderLineStyle.Solid;
            this.TANGEN_NAME.Border.TopStyle = BorderLineStyle.Solid;
            this.TANGEN_NAME.CanGrow = false;
            this.TANGEN_NAME.Height = 0.2f;
            this.TANGEN_NAME.Left = 1.45f;
            this.TANGEN_NAME.MultiLine = false;
            this.TANGEN_NAME.Name = "TANGEN_NAME";
            this.TANGEN_NAME.Style = "background-color: #C0FFFF; font-family: ＭＳ 明朝; font-size: 9.75pt; text-align: center; vertical-align: middle; white-space: nowrap";
            this.TANGEN_NAME.Text = "単元名";
            this.TANGEN_NAME.Top = 0.2f;
            this.TANGEN_NAME.Visible = false;
            this.TANGEN_NAME.Width = 1.417323f;
            // 
            // KANTEN_NAME
            // 
            this.KANTEN_NAME.Border.BottomStyle = BorderLineStyle.Solid;
            this.KANTEN_NAME.Border.LeftStyle = BorderLineStyle.Solid;
            this.KANTEN_NAME.Border.RightStyle = BorderLineStyle.Solid;
            this.KANTEN_NAME.Border.TopStyle = BorderLineStyle.Solid;
            this.KANTEN_NAME.CanGrow = false;
            this.KANTEN_NAME.Height = 1.2f;
            this.KANTEN_NAME.Left = 3.25f;
            this.KANTEN_NAME.Name = "KANTEN_NAME";
            this.KANTEN_NAME.Style = "background-color: #C0FFFF; font-family: ＭＳ 明朝; font-size: 9.75pt; text-align: center; vertical-align: middle; white-space: inherit";
            this.KANTEN_NAME.Text = "観点";
            this.KANTEN_NAME.Top = 0.4f;
            this.KANTEN_NAME.Visible = false;
            this.KANTEN_NAME.Width = 0.35f;
            // 
            // HAITEN_NAME
            // 
            this.HAITEN_NAME.Border.BottomStyle = BorderLineStyle.Solid;
            this.HAITEN_NAME.Border.LeftStyle = BorderLineStyle.Solid;
            this.HAITEN_NAME.Border.RightStyle = BorderLineStyle.Solid;
            this.HAITEN_NAME.Border.TopStyle = BorderLineStyle.Solid;
            this.HAITEN_NAME.CanGrow = false;
            this.HAITEN_NAME.Height = 0.2f;
            this.HAITEN_NAME.Left = 3.25f;
            this.HAITEN_NAME.MultiLine = false;
            this.HAITEN_NAME.Name = "HAITEN_NAME";
            this.HAITEN_NAME.Style = "background-color: #C0FFFF; font-family: ＭＳ 明朝; font-size: 9.75pt; text-align: center; vertical-align: middle; white-space: nowrap";
            this.HAITEN_NAME.Text = "150";
            this.HAITEN_NAME.Top = 1.6f;
            this.HAITEN_NAME.Visible = false;
            this.HAITEN_NAME.Width = 0.35f;
            // 
            // TEST_GT
            // 
            this.TEST_GT.Border.BottomStyle = BorderLineStyle.Solid;
            this.TEST_GT.Border.LeftStyle = BorderLineStyle.Solid;
            this.TEST_GT.Border.RightStyle = BorderLineStyle.Solid;
            this.TEST_GT.Border.TopStyle = BorderLineStyle.Solid;
            this.TEST_GT.CanGrow = false;
            this.TEST_GT.Height = 0.4f;
            this.TEST_GT.Left = 3.25f;
            this.TEST_GT.MultiLine = false;
            this.TEST_GT.Name = "TEST_GT";
            this.TEST_GT.Style = "background-color: #C0FFFF; font-family: ＭＳ 明朝; font-size: 9.75pt; text-align: center; vertical-align: middle; white-space: nowrap";
            this.TEST_GT.Text = "テスト総合評価";
            this.TEST_GT.Top = 0f;
            this.TEST_GT.Width = 1.05f;
            // 
            // detail
            // 
            this.detail.ColumnSpacing = 0f;
            this.detail.Controls.AddRange(new ARControl[] {
            this.SYUSSEKI_BANGO,
            this.JIDO_NAME,
            this.TOKUTEN});
            this.detail.Height = 0.2f;
            this.detail.Name = "detail";
            this.detail.Format += new System.EventHandler(this.detail_Format);
            // 
            // SYUSSEKI_BANGO
            // 
            this.SYUSSEKI_BANGO.Border.BottomStyle = BorderLineStyle.Solid;
            this.SYUSSEKI_BANGO.Border.LeftStyle = BorderLineStyle.Solid;
            this.SYUSSEKI_BANGO.Border.RightStyle = BorderLineStyle.Solid;
            this.SYUSSEKI_BANGO.Border.TopStyle = BorderLineStyle.Solid;
            this.SYUSSEKI_BANGO.CanGrow = false;
            this.SYUSSEKI_BANGO.DataField = "SYUSSEKI_BANGO";
            this.SYUSSEKI_BANGO.Height = 0.2007874f;
            this.SYUSSEKI_BANGO.Left = 0f;
            this.SYUSSEKI_BANGO.MultiLine = false;
            this.SYUSSEKI_BANGO.Name = "SYUSSEKI_BANGO";
            this.SYUSSEKI_BANGO.Style = "background-color: #C0FFFF; font-family: ＭＳ 明朝; font-size: 9.75pt; text-align: right; vertical-align: middle; white-space: nowrap";
            this.SYUSSEKI_BANGO.Text = "番号";
            this.SYUSSEKI_BANGO.Top = 0f;
            this.SYUSSEKI_BANGO.Width = 0.3503937f;
            // 
            // JIDO_NAME
            // 
            this.JIDO_NAME.Border.BottomStyle = BorderLineStyle.Solid;
            this.JIDO_NAME.Border.LeftStyle = BorderLineStyle.Solid;
            this.JIDO_NAME.Border.RightStyle = BorderLineStyle.Solid;
            this.JIDO_NAME.Border.TopStyle = BorderLineStyle.Solid;
            this.JIDO_NAME.CanGrow = false;
            this.JIDO_NAME.DataField = "JIDO_NAME";
            this.JIDO_NAME.Height = 0.2f;
            this.JIDO_NAME.Left = 0.35f;
            this.JIDO_NAME.MultiLine = false;
            this.JIDO_NAME.Name = "JIDO_NAME";
            this.JIDO_NAME.Style = "background-color: #C0FFFF; font-family: ＭＳ 明朝; font-size: 9.75pt; text-align: left; vertical-align: middle; white-space: nowrap";
            this.JIDO_NAME.Text = "名前/単元配点";
            this.JIDO_NAME.Top = 0f;
            this.JIDO_NAME.Width = 1.1f;
            // 
            // TOKUTEN
            // 
            this.TOKUTEN.Border.BottomStyle = BorderLineStyle.Solid;
            this.TOKUTEN.Border.LeftStyle = BorderLineStyle.Solid;
            this.TOKUTEN.Border.RightStyle = BorderLineStyle.Solid;
            this.TOKUTEN.Border.TopStyle = BorderLineStyle.Solid;
            this.TOKUTEN.CanGrow = false;
            this.TOKUTEN.Height = 0.2f;
            this.TOKUTEN.Left = 1.45f;
            this.TOKUTEN.MultiLine = false;
            this.TOKUTEN.Name = "TOKUTEN";
            this.TOKUTEN.Style = "background-color: #C0FFFF; font-family: ＭＳ 明朝; font-size: 9.75pt; text-align: center; vertical-align: middle; white-space: nowrap";
            this.TOKUTEN.Text = "150";
            this.TOKUTEN.Top = 0f;
            this.TOKUTEN.Visible = false;
            this.TOKUTEN.Width = 0.35f;
            // 
            // pageFooter
            // 
            this.pageFooter.Height = 0f;
            this.pageFooter.Name = "pageFooter";
            // 
            // reportHeader
            // 
            this.reportHeader.Controls.AddRange(new ARControl[] {
            this.KYOKA_NAME,
            this.textBox6});
            this.reportHeader.Height = 0.4f;
            this.reportHeader.Name = "reportHeader";
            this.reportHeader.Format += new System.EventHandler(this.reportHeader1_Format);
            // 
            // KYOKA_NAME
            // 
            this.KYOKA_NAME.Border.BottomStyle = BorderLineStyle.Solid;
            this.KYOKA_NAME.Border.LeftStyle = BorderLineStyle.Solid;
            this.KYOKA_NAME.Border.RightStyle = BorderLineStyle.Solid;
            this.KYOKA_NAME.Border.TopStyle = BorderLineStyle.Solid;
            this.KYOKA_NAME.CanGrow = false;
            this.KYOKA_NAME.Height = 0.3f;
            this.KYOKA_NAME.Left = 0f;
            this.KYOKA_NAME.MultiLine = false;
            this.KYOKA_NAME.Name = "KYOKA_NAME";
            this.KYOKA_NAME.Style = "background-color: Green; color: White; font-family: ＭＳ 明朝; font-size: 9.75pt; text-align: center; vertical-align: middle; white-space: nowrap";
            this.KYOKA_NAME.Text = "国語";
            this.KYOKA_NAME.Top = 0f;
            this.KYOKA_NAME.Width = 1.45f;
            // 
            // textBox6
            // 
            this.textBox6.CanGrow = false;
            this.textBox6.Height = 0.3f;
            this.textBox6.Left = 1.6875f;
            this.textBox6.MultiLine = false;
            this.textBox6.Name = "textBox6";
            this.textBox6.Style = "background-color: White; font-family: ＭＳ 明朝; font-size: 9.75pt; vertical-align: middle; white-space: nowrap";
            this.textBox6.Text = "単元別得点集計表";
            this.textBox6.Top = 0f;
            this.textBox6.Width = 1.259843f;
            // 
            // reportFooter
            // 
            this.reportFooter.Controls.AddRange(new ARControl[] {
            this.FOOTER_BANGO,
            this.FOOTER_HEIKIN});
            this.reportFooter.Height = 0.2007874f;
            this.reportFooter.Name = "reportFooter";
            this.reportFooter.Format += new System.EventHandler(this.reportFooter_Format);
            // 
            // FOOTER_BANGO
            // 
            this.FOOTER_BANGO.Border.BottomStyle = BorderLineStyle.Solid;
            this.FOOTER_BANGO.Border.LeftStyle = BorderLineStyle.Solid;
            this.FOOTER_BANGO.Border.RightStyle = BorderLineStyle.Solid;
            this.FOOTER_BANGO.Border.TopStyle = BorderLineStyle.Solid;
            this.FOOTER_BANGO.CanGrow = false;
            this.FOOTER_BANGO.Height = 0.2007874f;
            this.FOOTER_BANGO.Left = 0f;
            this.FOOTER_BANGO.MultiLine = false;
            this.FOOTER_BANGO.Name = "FOOTER_BANGO";
            this.FOOTER_BANGO.Style = "background-color: #C0FFFF; font-family: ＭＳ 明朝; font-size: 9.75pt; text-align: right; vertical-align: middle; white-space: nowrap";
            this.FOOTER_BANGO.Text = null;
            this.FOOTER_BANGO.Top = 0f;
            this.FOOTER_BANGO.Width = 0.3503937f;
            // 
            // FOOTER_HEIKIN
            // 
            this.FOOTER_HEIKIN.Border.BottomStyle = BorderLineStyle.Solid;
            this.FOOTER_HEIKIN.Border.LeftStyle = BorderLineStyle.Solid;
            this.FOOTER_HEIKIN.Border.RightStyle = BorderLineStyle.Solid;
            this.FOOTER_HEIKIN.Border.TopStyle = BorderLineStyle.Solid;
            this.FOOTER_HEIKIN.CanGrow = false;
            this.FOOTER_HEIKIN.Height = 0.2f;
            this.FOOTER_HEIKIN.Left = 0.35f;
            this.FOOTER_HEIKIN.MultiLine = false;
            this.FOOTER_HEIKIN.Name = "FOOTER_HEIKIN";
            this.FOOTER_HEIKIN.Style = "background-color: #C0FFFF; font-family: ＭＳ 明朝; font-size: 9.75pt; text-align: center; vertical-align: middle; white-space: nowrap";
            this.FOOTER_HEIKIN.Text = "学級平均";
            this.FOOTER_HEIKIN.Top = 0f;
            this.FOOTER_HEIKIN.Width = 1.1f;
            // 
            // RptOutputTangen
            // 
            this.MasterReport = false;
            this.PageSettings.DefaultPaperSize = false;
            this.PageSettings.Margins.Bottom = 0.3937008f;
            this.PageSettings.Margins.Left = 0.3937008f;
            this.PageSettings.Margins.Right = 0.25f;
            this.PageSettings.Margins.Top = 0.3937008f;
            this.PageSettings.Orientation = PageOrientation.Landscape;
            this.PageSettings.PaperHeight = 16.53543f;
            this.PageSettings.PaperKind = System.Drawing.Printing.PaperKind.A3;
            this.PageSettings.PaperWidth = 11.69291f;
            this.PrintWidth = 15f;
            this.Sections.Add(this.reportHeader);
            this.Sections.Add(this.pageHeader);
            this.Sections.Add(this.detail);
            this.Sections.Add(this.pageFooter);
            this.Sections.Add(this.reportFooter);
            this.StyleSheet.Add(new DDCssLib.StyleSheetRule("font-style: normal; text-decoration: none; font-weight: normal; font-size: 10pt; color: Black; font-family: MS UI Gothic; ddo-char-set: 128", "Normal"));
            this.StyleSheet.Add(new DDCssLib.StyleSheetRule("font-size: 16pt; font-weight: bold; ddo-char-set: 128", "Heading1", "Normal"));
            this.StyleSheet.Add(new DDCssLib.StyleSheetRule("font-size: 14pt; font-weight: bold; ddo-char-set: 128", "Heading2", "Normal"));
            this.StyleSheet.Add(new DDCssLib.StyleSheetRule("font-size: 13pt; font-weight: bold; ddo-char-set: 128", "Heading3", "Normal"));
            this.ReportStart += new System.EventHandler(this.RptOutputTangen_ReportStart);
            ((System.ComponentModel.ISupportInitialize)(this.KANITAI_NAME)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.TESTINFO)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.textBox1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.textBox2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.textBox3)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.textBox4)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.textBox5)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.TEST_INFO)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.TANGEN_COUNT)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.TANGEN_NAME)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.KANTEN_NAME)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.HAITEN_NAME)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.TEST_GT)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.SYUSSEKI_BANGO)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.JIDO_NAME)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.TOKUTEN)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.KYOKA_NAME)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.textBox6)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.FOOTER_BANGO)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.FOOTER_HEIKIN)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this)).EndInit();
        }

        #endregion
    }
}
