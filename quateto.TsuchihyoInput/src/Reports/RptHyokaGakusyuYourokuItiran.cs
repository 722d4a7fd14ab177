/*
 * Builds a landscape B4 section report that lists each student's marks per subject viewpoint
 * across a set of term rows, with tallies of A/B/C marks and rating stages per row and for the
 * whole report. The designer layout supplies hidden template text boxes. MakeHeaderDetailObject
 * clones them into group-header captions, into detail cells bound to data columns named from
 * subject, viewpoint and term codes, and into report-footer total cells, moving one shared
 * horizontal cursor so columns line up across the three sections. It should run after DataSource
 * holds a DataTable, because the footer sums read it, and before printing, because it stores the
 * cache that groupHeader_BeforePrint reads. While rendering, detail_Format shades alternate detail
 * records and colors mark cells through SetTextABC.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using GrapeCity.ActiveReports;
using GrapeCity.ActiveReports.Document.Section;
using System.Drawing;
using System.Resources;
using System.Data;

using zaltaZo;
using quateto.TsuchihyoInput;
using zaltaZo.Base.Extensions;
using System.Drawing.Printing;
using GrapeCity.ActiveReports.SectionReportModel;
using zaltaZo.Data;
using quateto.Common.Logics;

using zaltaZo.Data.Entities;
using zaltaZo.Data.Enums;
using zaltaZo.Data.Constants;
using zaltaZo.Common.Utils;
using zaltaZo.Common.Extensions;

namespace quateto.TsuchihyoInput.Reports
{
	/// <summary>
	/// RptHyoukaGakusyuYourokuItiran の概要の説明です。
	/// </summary>
	public class RptHyokaGakusyuYourokuItiran : SectionReport
	{

		//-------------------------定数-----------------------------
		//枠線の幅
		private const float KANTEN_WIDTH = 0.35f;
		//明細枠の高さ
		private const float ROW_HEIGHT = 0.5f;
		//枠線幅の倍数
		private const float KANTEN_COUNT = 6f;
		//枠線幅の倍数(通年用)
		private const float KANTEN_DEF = 3f;
		//奇数偶数行判断用
		private int m_Row = 0;
		//帳票タイトル
		private string _title;
        //機能共通
        private FormCommonLogic FormCommonLogic = new FormCommonLogic();
        //帳票用ビジネスロジック
        private ReportBaseLogic ReportBaseLogic = new ReportBaseLogic(BLCLSID.ReportBaseLogic);
        //アプリケーションキャッシュ
        private AppCache _quatetoCache;

		//要録帳票のSection
		GrapeCity.ActiveReports.SectionReportModel.PageHeader pageHeader;
		/// <summary>
		/// One record per data row; its height becomes one BASE_BOX row per term row, and its
		/// Format event recolors its cells.
		/// </summary>
		GrapeCity.ActiveReports.SectionReportModel.Detail detail;
		GrapeCity.ActiveReports.SectionReportModel.PageFooter pageFooter;
		GrapeCity.ActiveReports.SectionReportModel.GroupHeader groupHeader;
		GrapeCity.ActiveReports.SectionReportModel.GroupFooter groupFooter;
        /// <summary>
        /// Hidden; its width is stretched to the last column edge at the end of
        /// MakeHeaderDetailObject.
        /// </summary>
        private GrapeCity.ActiveReports.SectionReportModel.TextBox TITLE;
        private GrapeCity.ActiveReports.SectionReportModel.TextBox SYUSSEKI_BANGO;
        private GrapeCity.ActiveReports.SectionReportModel.TextBox JIDO_NAME;
        private GrapeCity.ActiveReports.SectionReportModel.TextBox textBox1;
        private GrapeCity.ActiveReports.SectionReportModel.TextBox HEAD_ITEM_1;
        private GrapeCity.ActiveReports.SectionReportModel.TextBox HEAD_ITEM_2;
        private GrapeCity.ActiveReports.SectionReportModel.TextBox KYOKA_NAME;
        /// <summary>
        /// Hidden; only its Left is read, as the x where the first dynamic column starts.
        /// </summary>
        private GrapeCity.ActiveReports.SectionReportModel.TextBox TANGEN_COUNT;
        /// <summary>
        /// Hidden template for vertical captions; clones that don't set Width keep its 0.35-inch
        /// width, which matches the HYOKA.Width step used to move the cursor past them.
        /// </summary>
        private GrapeCity.ActiveReports.SectionReportModel.TextBox KANTEN_NAME;
        private GrapeCity.ActiveReports.SectionReportModel.TextBox HEAD_NAME;
        private GrapeCity.ActiveReports.SectionReportModel.TextBox HEAD_GAKKI;
        /// <summary>
        /// Hidden template for tally cells in detail and footer; its width is the step between
        /// tally columns.
        /// </summary>
        private GrapeCity.ActiveReports.SectionReportModel.TextBox HYOKA;
        /// <summary>
        /// Hidden template for per-term mark cells; its height is the height of one term row.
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
        private GrapeCity.ActiveReports.SectionReportModel.ReportHeader reportHeader;
        private GrapeCity.ActiveReports.SectionReportModel.ReportFooter reportFooter;
        /// <summary>
        /// Hidden and bound to JIDO_NAME, so groupHeader_BeforePrint can read the current student's
        /// name from it.
        /// </summary>
        private GrapeCity.ActiveReports.SectionReportModel.TextBox HIDDEN_JIDO_NAME;

        #region プロパティ
        //印刷幅を縮小するかどうか
        public bool IsReduce { get; set; }

        //帳票のタイトル名称
        public string TitleName { get; set; }

        /// <summary>
        /// 帳票のページ出力タイプ
        /// </summary>
        public PAGE_INPUT_TYPE PageType { get; set; }
        #endregion

        /// <summary>
        /// Term rows for the two term systems, keyed by GAKKI_TYPE_CD 3 and 2. Each set lists its
        /// 要録 entry first, and the order here is the top-to-bottom order of term rows in each
        /// detail record. GAKKI_CD becomes the suffix of bound column names such as GAKKI_DISP_1.
        /// </summary>
        private GakkiData[] _gakkiList = new GakkiData[] {
            new GakkiData() {GAKKI_TYPE_CD = 3, GAKKI_CD = Constants.GakkiCdYouroku,  GAKKI_NAME="要録"},
            new GakkiData() {GAKKI_TYPE_CD = 3, GAKKI_CD = 1, GAKKI_NAME="1学期"},
            new GakkiData() {GAKKI_TYPE_CD = 3, GAKKI_CD = 2, GAKKI_NAME="2学期"},
            new GakkiData() {GAKKI_TYPE_CD = 3, GAKKI_CD = 3, GAKKI_NAME="3学期"},
            new GakkiData() {GAKKI_TYPE_CD = 2, GAKKI_CD = Constants.GakkiCdYouroku,  GAKKI_NAME="要録"},
            new GakkiData() {GAKKI_TYPE_CD = 2, GAKKI_CD = 4, GAKKI_NAME="前期"},
            new GakkiData() {GAKKI_TYPE_CD = 2, GAKKI_CD = 5, GAKKI_NAME="後期"},
        };
		/// <summary>
		/// After construction only the fixed designer layout exists; the per-subject columns appear
		/// once MakeHeaderDetailObject runs.
		/// </summary>
		public RptHyokaGakusyuYourokuItiran()
		{
			//
			// Windows フォーム デザイナ サポートに必要です。
			//
			InitializeComponent();
		}

        #region 表示オブジェクト整形
        /// <summary>
        /// 表示する枠の部分を作成する
        /// </summary>
        /// <param name="kyokaHasKantenData"></param>
        /// <param name="setting"></param>
        public void MakeHeaderDetailObject(List<KyokaHasKantenData> kyokaHasKantenData,
            List<int[]> totalCountOfKanten, CurrentSettingValues setting, AppCache hanamaruCache)
        {
            // Stores the cache that groupHeader_BeforePrint dereferences, so this call must come
            // before printing. totalCountOfKanten is read through a running index: one entry per
            // viewpoint, then one per subject, each holding at least three counts in A, B, C
            // order.
            _quatetoCache = hanamaruCache;
            _title = this.TitleName;
            this.R_HEAD_LABEL_TITLE.Text = this.TitleName;
            // Placeholder header text; groupHeader_BeforePrint replaces it for every group with
            // term, class and student name.
            this.R_HEAD_BOX_JIDO_NAME.Text = "要録　" + hanamaruCache.LeftNaviInfo.CLASS_NAME;
            this.R_HEAD_BOX_TEACHER_NAME.Text = hanamaruCache.LoginInfo.TEACHER_NAME;
            //名称の配列
            string[] lbls = new string[] {"A・3", "B・2", "C・1"};
			float kantenCount = 0f;

            List<GakkiData> gakkiList = null;
            
            // With GAKKI_ALL only the 要録 row of the configured term system is kept, giving one row
            // per student. Otherwise every row of that system is kept, e.g. type 3 gives 要録, 1学期,
            // 2学期 and 3学期, four rows.
            if (setting.DispGakkiAll == DISP_GAKKI_ALL.GAKKI_ALL)
            {
                //学期
                gakkiList = _gakkiList.Where(q => 
                    q.GAKKI_TYPE_CD == setting.GakkiseiCd &&
                    q.GAKKI_CD ==Constants.GakkiCdYouroku).ToList();
            }
            else
            {
                //学期
                gakkiList = _gakkiList.Where(q => q.GAKKI_TYPE_CD == setting.GakkiseiCd).ToList();
            }

            int rowCountGakki = gakkiList.Count();

            // Dynamic columns start at TANGEN_COUNT.Left (2.165 in), the right edge of the fixed
            // number, name and term columns. labelLeft tracks the next subject caption and left
            // tracks the next column.
            float labelLeft = TANGEN_COUNT.Left;
            float left = TANGEN_COUNT.Left;
            float labelTop = BASE_BOX.Top;
            TextBox temp = null;
            string[] notCloneProps = new string[] { "Name" };

            float top = 0f;
            // Every viewpoint and rating column is 0.8 cm wide, about 0.315 in.
            float baseWidth = GrapeCity.ActiveReports.SectionReport.CmToInch(0.8f);

			//評定計算をする場合
			int _hyoteistageCount = 0;
			// The rating scale has 5, 4 or 3 stages, and any code other than 5 or 4 falls back to
			// 3. This sets how wide the 総評定数 caption is.
			if (_quatetoCache.AppConfigInfo.HYOTEI_STAGE_CD == 5) _hyoteistageCount = 5;
			else if (_quatetoCache.AppConfigInfo.HYOTEI_STAGE_CD == 4) _hyoteistageCount = 4;
			else _hyoteistageCount = 3;

			// Three footer rows, one per A/B/C label.
			kantenCount = KANTEN_DEF;

            //要録枠
            foreach (string exp in lbls)
            {
				string targettag = "";
				// Maps the letter to its number: A to 3, B to 2, anything else (C) to 1.
				if(exp.Substring(0, 1) == "A")  targettag = "3";
				else if (exp.Substring(0, 1) == "B") targettag = "2";
				else targettag = "1";
				// With ratings shown the label names both forms, e.g. 要録A・3の個数; otherwise only the
				// number, e.g. 要録3の個数.
				string lbl = setting.IsDispHyotei ? "要録" + exp + "の個数" : "要録" + targettag + "の個数";
                temp = new TextBox();
                // Name is excluded from the copy and set just after, so each clone gets its own
                // name.
                temp.CopyFromObject(KANTEN_NAME, notCloneProps);
                temp.Border.CopyFromObject(KANTEN_NAME.Border, notCloneProps);
                temp.Name = "HEAD_TOTAL_KANTEN_COUNT_" + exp.Substring(0, 1);
                temp.Text = lbl;
                temp.Left = 0f;
                // The footer label spans the fixed number, name and term columns, so the counts
                // beside it line up under the dynamic columns.
                temp.Width = SYUSSEKI_BANGO.Width + JIDO_NAME.Width + HEAD_GAKKI.Width;
				temp.Height = KYOKA_NAME.Height;
				temp.Top = top;
                // Same light cyan as the #C0FFFF background of the designer captions.
                temp.BackColor = Color.FromArgb(192, 255, 255);
                temp.Visible = true;
                this.reportFooter.Controls.Add(temp);
				top += KYOKA_NAME.Height;
			}

			// Three rows of 0.197 in make the footer about 0.59 in tall, which fits the stacked
			// labels exactly.
			this.reportFooter.Height = KYOKA_NAME.Height*kantenCount;

            //学期枠
            int i;
            // Adds one term label per term row, bound to GAKKI_DISP_{code} and stacked downward
            // from BASE_BOX.Top; the data source must carry these columns.
            foreach (GakkiData gakki in gakkiList.ToList())
            {
                i = gakki.GAKKI_CD;
                string gakkiSeki = i.ToString();
                temp = new TextBox();
                temp.CopyFromObject(BASE_BOX, notCloneProps);
                temp.Border.CopyFromObject(BASE_BOX.Border, notCloneProps); 
                temp.Name = "GAKKI_DISP_" + gakkiSeki;
                temp.DataField = temp.Name;
                temp.Left = this.HEAD_GAKKI.Left;
                temp.Top = labelTop;
                temp.Width = this.HEAD_GAKKI.Width;
                temp.Visible = true;
                this.detail.Controls.Add(temp);
                labelTop += BASE_BOX.Height;
            }

            //項目高さ
            SYUSSEKI_BANGO.Height = BASE_BOX.Height * rowCountGakki;
            // The number and name cells span all term rows of a student, e.g. four rows give 4 ×
            // 0.181 = 0.724 in.
            JIDO_NAME.Height = SYUSSEKI_BANGO.Height;

            {
                // Running index into totalCountOfKanten, in the order described at the top of this
                // method.
                var yKyokaIdx = 0;
                {

                    foreach (var kantenset in kyokaHasKantenData.ToList())
                    {
                        int i2 = kantenset.KYOKA_CD;
                        string kSeki = i2.ToString();
                        string kName = kantenset.KYOKA_NAME.ToString() ?? "";
						int contains = kantenset.KantenData.Count();
						Color colorKantai;
                        colorKantai = Color.FromArgb(192, 255, 255);

                        //教科ヘッダー作成
                        temp = new TextBox();
                        temp.CopyFromObject(KYOKA_NAME, notCloneProps);
                        temp.Border.CopyFromObject(KYOKA_NAME.Border, notCloneProps);
                        temp.Name = "HEAD_KYOKA_" + kSeki;
                        temp.Text = kName;
                        temp.Left = labelLeft;
                        temp.BackColor = colorKantai;
                        // The caption spans the subject's viewpoints plus its rating column, e.g.
                        // three viewpoints with ratings shown give 4 × 0.315 = 1.26 in.
                        temp.Width = (contains + (setting.IsDispHyotei ? 1 : 0)) * baseWidth;
                        temp.Visible = true;
                        this.groupHeader.Controls.Add(temp);



                        // Each viewpoint gets a vertical caption in the HEAD_ITEM_2 band, a 評
                        // caption in the HEAD_NAME band, one mark cell per term row and three
                        // footer counts, all at the same x.
                        foreach (var kanten in kantenset.KantenData.ToList())
                        {

                            string myName = kanten.KANTEN_CD.ToString(); ;
							contains++;

                            temp = new TextBox();
                            temp.CopyFromObject(KANTEN_NAME, notCloneProps);
                            temp.Border.CopyFromObject(KANTEN_NAME.Border, notCloneProps);
                            temp.Name = "HEAD_KANTEN_" +kSeki + "_" + myName;
                            temp.Text = kanten.KANTEN_NAME.VerticalWrite() ?? "";
                            temp.Left = left;
                            temp.Width = baseWidth;
                            temp.Height = HEAD_ITEM_2.Height;
                            temp.Top = HEAD_ITEM_2.Top;
                            temp.BackColor = colorKantai;
                            temp.Visible = true;
                            this.groupHeader.Controls.Add(temp);

                            temp = new TextBox();
                            temp.CopyFromObject(KANTEN_NAME, notCloneProps);
                            temp.Border.CopyFromObject(KANTEN_NAME.Border, notCloneProps);
                            temp.Name = "HEAD_KANTEN_HYOKA_" + kSeki + "_" + myName;
                            temp.Text = "評";
                            temp.Left = left;
                            temp.Width = baseWidth;
                            temp.Height = HEAD_NAME.Height;
                            temp.Top = HEAD_NAME.Top;
                            temp.BackColor = colorKantai;
                            temp.Visible = true;
                            this.groupHeader.Controls.Add(temp);


                            //項目枠も作成する
                            labelTop = JIDO_NAME.Top;
                            //学期ごとの評価枠
                            foreach (GakkiData gakki in gakkiList.ToList())
                            {
                                // The cell binds to column HYOKA_{subject}_{viewpoint}_{term},
                                // e.g. HYOKA_1_2_3; SetTextABC later colors any cell whose name
                                // contains HYOKA_.
                                i = gakki.GAKKI_CD;
                                string gakkiSeki = i.ToString();
                                temp = new TextBox();
                                temp.CopyFromObject(BASE_BOX, notCloneProps);
                                temp.Border.CopyFromObject(BASE_BOX.Border, notCloneProps);
                                temp.Name = "HYOKA_" + kSeki + "_" + myName + "_" + gakkiSeki; 
                                temp.DataField = "HYOKA_"+ kSeki + "_" + myName + "_" + gakkiSeki;
                                temp.Width = baseWidth;
                                temp.Left = left;
                                temp.Top = labelTop;
                                temp.Visible = true;
                                this.detail.Controls.Add(temp);
                                labelTop += BASE_BOX.Height;
                            }


							//ここでレポートフッター作成
							top = 0f;
							// total holds this viewpoint's counts; total[0], [1] and [2] go into
							// the A, B and C footer rows.
							var total = totalCountOfKanten[yKyokaIdx];
							int f = 0;

							foreach (string exp in lbls)
							{
								temp = new TextBox();
								temp.CopyFromObject(HYOKA, notCloneProps);
								temp.Border.CopyFromObject(HYOKA.Border, notCloneProps);
								temp.Name = "TOTAL_KANTEN_COUNT_" + exp.Substring(0, 1) + "_" + kSeki + "_" + myName;
								temp.Text = total[f].ToString() ?? string.Empty;
								temp.Height = KYOKA_NAME.Height;
								temp.Width = baseWidth;
								temp.Left = left;
								temp.Top = top;
								temp.Visible = true;
								this.reportFooter.Controls.Add(temp);
								top += KYOKA_NAME.Height;
								f++;
							}


                            // Advancing once per viewpoint keeps the index in step with the
                            // viewpoint entries of totalCountOfKanten.
                            yKyokaIdx++;
							left += baseWidth;
                        }


                        // The rating column gets a caption spanning both header bands,
                        // HANTEI_{subject}_{term} cells per term row, and three footer counts read
                        // from the entry after the subject's last viewpoint.
                        if (setting.IsDispHyotei)
                        {
                            temp = new TextBox();
                            temp.CopyFromObject(KANTEN_NAME, notCloneProps);
                            temp.Border.CopyFromObject(KANTEN_NAME.Border, notCloneProps);
                            temp.Name = "HEAD_KANTEN_" + kSeki + "_" + "GOKEI";
                            temp.Text = "評定".VerticalWrite();
                            temp.Width = baseWidth;
                            temp.Top = HEAD_ITEM_2.Top;
                            temp.Height = HEAD_ITEM_2.Height + HEAD_NAME.Height;
                            temp.Left = left;
                            temp.BackColor = colorKantai;
                            temp.Visible = true;
                            this.groupHeader.Controls.Add(temp);

                            labelTop = JIDO_NAME.Top;
                            foreach (var gakki in gakkiList.ToList())
                            {
                                i = gakki.GAKKI_CD;
                                string gakkiSeki = i.ToString();
                                temp = new TextBox();
                                temp.CopyFromObject(BASE_BOX, notCloneProps);
                                temp.Border.CopyFromObject(BASE_BOX.Border, notCloneProps);
                                temp.Name = "HANTEI_" + kSeki + "_" + gakkiSeki;
                                temp.DataField = "HANTEI_" + kSeki + "_" + gakkiSeki;
                                temp.Width = baseWidth;
                                temp.Height = BASE_BOX.Height;
                                temp.Left = left;
                                temp.Top = labelTop;
                                temp.Visible = true;
                                this.detail.Controls.Add(temp);


                                labelTop += BASE_BOX.Height;
                            }

                            //ここでレポートフッター作成
                            top = 0f;
                            // Read without advancing; the increment after this block moves past
                            // it.
                            var total = totalCountOfKanten[yKyokaIdx];
                            int f = 0;

                            foreach (string exp in lbls)
                            {
                                temp = new TextBox();
                                temp.CopyFromObject(HYOKA, notCloneProps);
                                temp.Border.CopyFromObject(HYOKA.Border, notCloneProps);
                                temp.Name = "TOTAL_HANTEI_COUNT_" + exp.Substring(0, 1) + "_" + kSeki;
                                temp.Text = total[f].ToString() ?? "";
                                temp.Width = baseWidth;
                                temp.Height = KYOKA_NAME.Height;
                                temp.Left = left;
                                temp.Top = top;
                                temp.Visible = true;
                                this.reportFooter.Controls.Add(temp);
                                top += KYOKA_NAME.Height;
                                f++;
                            }

                            left += baseWidth;
                        }
                        // Runs for every subject whether or not ratings are shown, so one
                        // per-subject entry follows its viewpoints. For example, two subjects with
                        // 3 and 2 viewpoints use indices 0–2, 3, 4–5 and 6.
                        yKyokaIdx++;
                        // The next subject caption starts where this subject's columns end.
                        labelLeft = left;
                    }

                    //教科別総ABC数のレイアウト作成
                    temp = new TextBox();
                    temp.CopyFromObject(KYOKA_NAME, notCloneProps);
                    temp.Border.CopyFromObject(KYOKA_NAME.Border, notCloneProps);
                    temp.Name = "HEAD_TOTAL_JIDO_COUNT";
                    temp.Text = "総ABC数";
                    temp.Left = labelLeft;
                    temp.BackColor = Color.FromArgb(192, 255, 255);
                    // Captions over the tally blocks: three columns for A/B/C, then one column per
                    // rating stage, e.g. 5 stages give 5 × 0.35 = 1.75 in.
                    temp.Width = HYOKA.Width * 3;
                    temp.Visible = true;
                    this.groupHeader.Controls.Add(temp);
                    //総評定基数
                    temp = new TextBox();
                    temp.CopyFromObject(KYOKA_NAME, notCloneProps);
                    temp.Border.CopyFromObject(KYOKA_NAME.Border, notCloneProps);
                    temp.Name = "HEAD_TOTAL_HYOTEI_COUNT";
                    temp.Text = "総評定数";
                    temp.Left = labelLeft + (HYOKA.Width * 3);
                    temp.BackColor = Color.FromArgb(192, 255, 255);
                    temp.Width = HYOKA.Width * _hyoteistageCount;
					temp.Visible = true;
                    this.groupHeader.Controls.Add(temp);

                    //教科名合計
                    DataTable dt = null;
                    // Footer sums need DataSource to already be a DataTable; otherwise those cells
                    // get empty text.
                    if (this.DataSource is DataTable)
                    {
                        dt = this.DataSource as DataTable;
                    }

                    foreach (string exp in lbls)
                    {
                        //児童の数枠
                        temp = new TextBox();
                        temp.CopyFromObject(KANTEN_NAME, notCloneProps);
                        temp.Border.CopyFromObject(KANTEN_NAME.Border, notCloneProps);
                        // The letter is the column key, giving HEAD_TOTAL_JIDO_COUNT_A and cells
                        // TOTAL_JIDO_COUNT_A_{term}.
                        temp.Name = string.Format("HEAD_TOTAL_JIDO_COUNT_{0}", exp.Substring(0, 1));
                        temp.Text = string.Format("{0}の個数", exp.Substring(0, 1)).VerticalWrite();
                        temp.Left = left;
                        temp.BackColor = Color.FromArgb(192, 255, 255);
                        temp.Visible = true;
                        this.groupHeader.Controls.Add(temp);


                        //項目枠も作成する
                        labelTop = JIDO_NAME.Top;

                        foreach (var gakki in gakkiList.ToList())
                        {
                            i = gakki.GAKKI_CD;
                            string gakkiSeki = i.ToString();
                            temp = new TextBox();
                            temp.CopyFromObject(HYOKA, notCloneProps);
                            temp.Border.CopyFromObject(HYOKA.Border, notCloneProps);
                            temp.Name = string.Format("TOTAL_JIDO_COUNT_{0}_{1}", exp.Substring(0, 1), gakkiSeki);
                            temp.DataField = string.Format("TOTAL_JIDO_COUNT_{0}_{1}", exp.Substring(0, 1), gakkiSeki);
                            temp.Left = left;
                            temp.Top = labelTop;
                            temp.Visible = true;
                            this.detail.Controls.Add(temp);

                            labelTop += BASE_BOX.Height;
                        }

                        //reportポッター
                        temp = new TextBox();
                        temp.CopyFromObject(HYOKA, notCloneProps);
                        temp.Border.CopyFromObject(HYOKA.Border, notCloneProps);
                        temp.Name = string.Format("TOTAL_JIDO_ABC_COUNT_{0}", exp.Substring(0, 1));
                        // DataTable.Compute sums column TOTAL_JIDO_COUNT_{letter}_99 over all
                        // rows, and the cell spans all three footer rows.
                        temp.Value = dt != null ?
                            dt.Compute(string.Format("Sum({0})", string.Format("TOTAL_JIDO_COUNT_{0}_99", exp.Substring(0, 1))), null) : string.Empty;
                        temp.Left = left;
                        temp.Top = 0;
                        temp.Width = HYOKA.Width;
                        temp.Height = KYOKA_NAME.Height * (kantenCount);
                        temp.Visible = true;
                        this.reportFooter.Controls.Add(temp);

                        // Both left and labelLeft move by one HYOKA width per tally column.
                        left += HYOKA.Width;
                        labelLeft = left;
                    }


					 string[] _hyoteistage3 = new string[] {"3","2","1"};
					 string[] _hyoteistage4 = new string[] { "4","3", "2", "1" };
					 string[] _hyoteistage5 = new string[] { "5","4","3", "2", "1" };


					// Stage labels run from highest to lowest and follow the same rule as
					// _hyoteistageCount, so the 総評定数 caption covers exactly these columns.
					string[] _hyoteistage = null;
					if (_quatetoCache.AppConfigInfo.HYOTEI_STAGE_CD == 5) _hyoteistage = _hyoteistage5;
					else if (_quatetoCache.AppConfigInfo.HYOTEI_STAGE_CD == 4)  _hyoteistage = _hyoteistage4;
					else _hyoteistage = _hyoteistage3;

					// Same layout as the A/B/C block, keyed by the stage digit, e.g.
					// TOTAL_JIDO_COUNT_5_1.
					foreach (string exp in _hyoteistage)
                    {
                        //児童の数枠
                        temp = new TextBox();
                        temp.CopyFromObject(KANTEN_NAME, notCloneProps);
                        temp.Border.CopyFromObject(KANTEN_NAME.Border, notCloneProps);
                        temp.Name = string.Format("HEAD_TOTAL_JIDO_COUNT_{0}", exp);
                        temp.Text = string.Format("{0}の個数", exp).VerticalWrite();
                        temp.Left = left;
                        temp.BackColor = Color.FromArgb(192, 255, 255);
                        temp.Visible = true;
                        this.groupHeader.Controls.Add(temp);


                        //項目枠も作成する
                        labelTop = JIDO_NAME.Top;

                        foreach (var gakki in gakkiList.ToList())
                        {
                            i = gakki.GAKKI_CD;
                            string gakkiSeki = i.ToString();
                            temp = new TextBox();
                            temp.CopyFromObject(HYOKA, notCloneProps);
                            temp.Border.CopyFromObject(HYOKA.Border, notCloneProps);
                            temp.Name = string.Format("TOTAL_JIDO_COUNT_{0}_{1}", exp, gakkiSeki); 
                            temp.DataField = string.Format("TOTAL_JIDO_COUNT_{0}_{1}", exp, gakkiSeki);
                            temp.Left = left;
                            temp.Top = labelTop;
                            temp.Visible = true;
                            this.detail.Controls.Add(temp);

                            labelTop += BASE_BOX.Height;
                        }

                        //reportポッター
                        temp = new TextBox();
                        temp.CopyFromObject(HYOKA, notCloneProps);
                        temp.Border.CopyFromObject(HYOKA.Border, notCloneProps);
                        // Stage labels are single characters, so Substring(0, 1) keeps the whole
                        // digit.
                        temp.Name = string.Format("TOTAL_JIDO_HYOTEI_COUNT_{0}", exp.Substring(0, 1));
                        temp.Value = dt != null ?
                            dt.Compute(string.Format("Sum({0})", string.Format("TOTAL_JIDO_COUNT_{0}_99", exp.Substring(0, 1))), null) : string.Empty;
                        temp.Left = left;
                        temp.Top = 0;
                        temp.Width = HYOKA.Width;
                        temp.Height = KYOKA_NAME.Height * (kantenCount);
                        temp.Visible = true;
                        this.reportFooter.Controls.Add(temp);

                        left += HYOKA.Width;
                        labelLeft = left;
                    }
					
					// The detail height is one BASE_BOX row per term row, so records stack without
					// gaps.
					this.detail.Height = BASE_BOX.Height * rowCountGakki;
                    TITLE.Width = left;
                    left += KANTEN_WIDTH;
					left += HYOKA.Width * 3;
                    // Print width is the last column edge plus 0.35 in, three HYOKA widths and
                    // another 0.35 in, with a floor of 19.25 cm. For example, left = 8.0 in gives
                    // 8.0 + 0.35 + 1.05 + 0.35 ≈ 9.75 in.
                    this.PrintWidth = left + KANTEN_WIDTH;
                    if (this.PrintWidth < CmToInch(19.25f))
                        this.PrintWidth = CmToInch(19.25f);
                }
            }


        }

        #endregion

        #region イベント

        /// <summary>
        /// Called for each detail record. m_Row counts records across the whole run, so record 1 is
        /// gray (239) and record 2 white, and every detail text box takes that record's color.
        /// </summary>
        private void detail_Format(object sender, EventArgs e)
        {
            m_Row++;
            Color c = Color.White;
            if (m_Row % 2 == 0)
            {
                c = Color.White;
            }
            else
            {
                c = Color.FromArgb(239, 239, 239);
            }

            // A color is passed, so every detail text box is recolored, not only those whose names
            // start with the prefix.
            this.SetTextABC(this.detail.Controls, "KANITAI_06_", c);
        }

        /// <summary>
        /// Textオブジェクトの背景色を設定します。
        /// </summary>
        /// <param name="cts">Reportのオブジェクト</param>
        protected void SetTextBackColor(ControlCollection cts, Color cl)
        {
            // Sets the back color of every TextBox in the collection; other control types are left
            // alone.
            foreach (ARControl ctl in cts)
            {
                if (ctl is TextBox)
                {
                    TextBox tb = (TextBox)ctl;
                    tb.BackColor = cl;
                }
            }
        }

        /// <summary>
        /// Textオブジェクトの文字色を判定するメソッド
        /// </summary>
        /// <param name="cts">Reportのオブジェクト</param>
        /// <param name="fieldName">桁位置判定文字</param>
        protected void SetTextABC(ControlCollection cts, string fieldName, Color? cl)
        {
            // For each TextBox, the given back color is applied first. Names starting with
            // fieldName write a label into the matching STR_-prefixed control, NaN values
            // elsewhere are blanked, and HYOKA_ cells are colored by mark.
            foreach (ARControl ctl in cts)
            {
                if (ctl is TextBox)
                {
                    TextBox tb = (TextBox)ctl;
                    //色の指定がある場合は指定の色とする
                    if (cl.HasValue)
                    {
                        tb.BackColor = cl.Value;
                    }
                    try
                    {
                        if (tb.Name.StartsWith(fieldName))
                        {
                            if (tb != null && tb.Value != DBNull.Value && tb.Value != null)
                            {
                                float fVal = 0;
                                // The value is rounded half up before indexing KANITAI_TYPE_NAME,
                                // e.g. 2.5 gives index 3 and 2.4 gives 2; values starting with NaN
                                // are skipped.
                                if (!tb.Value.ToString().StartsWith("NaN") && float.TryParse(tb.Value.ToString(), out fVal))
                                {
                                    ((TextBox)cts["STR_" + tb.Name]).Text = Constants.KANITAI_TYPE_NAME[(int)Math.Floor(fVal + 0.5)];
                                }
                            }
                        }
                        else if (tb.Value != null && tb.Value.ToString().StartsWith("NaN"))
                        {
                            // Cells whose value begins with NaN print empty.
                            tb.Text = "";
                        }
                        // ForeColor comes from ReportBaseLogic.GetColorOfABC for the value's text.
                        if (tb.Name.Contains("HYOKA_") && tb != null && ! tb.Value.IsNullValue())
                        {
                            tb.ForeColor = ReportBaseLogic.GetColorOfABC(tb.Value.ToString());
                        }
                    }
                    catch (Exception ex)
                    {
                        // A failure on one control is logged as a warning, and the loop continues
                        // with the next control.
                        LoggerWrap.Warning(ex.Message, ex.StackTrace);
                    }
                }
            }
        }

        private void groupHeader_BeforePrint(object sender, EventArgs e)
        {
            //帳票を印刷する前処理
            //検索条件により印刷するものを変えれるので
            //ここでも値を代入する
            var tmp = this.HIDDEN_JIDO_NAME.Text;
            // Runs before each group header prints. The header shows the term name, the class name
            // and the current student's name, read from the hidden bound box.
            this.R_HEAD_LABEL_TITLE.Text = _title;
            this.R_HEAD_BOX_JIDO_NAME.Visible = true;
            R_HEAD_BOX_JIDO_NAME.Text = _quatetoCache.LeftNaviInfo.GAKKI_NAME + "　" + _quatetoCache.LeftNaviInfo.CLASS_NAME + "　" + tmp;
            this.R_HEAD_BOX_TEACHER_NAME.Text = _quatetoCache.LoginInfo.TEACHER_NAME;
        }

        #endregion

        protected override void Dispose(bool disposing)
        {
            base.Dispose(disposing);
        }

        #region ActiveReport デザイナで生成されたコード
        /// <summary>
        /// Designer layout: the hidden template boxes (HYOKA, BASE_BOX, KYOKA_NAME, KANTEN_NAME,
        /// TANGEN_COUNT) give size and style to the clones. The group header repeats on each page,
        /// and the page is landscape B4.
        /// </summary>
        private void InitializeComponent()
        {
            this.pageHeader = new GrapeCity.ActiveReports.SectionReportModel.PageHeader();
            this.detail = new GrapeCity.ActiveReports.SectionReportModel.Detail();
            this.SYUSSEKI_BANGO = new GrapeCity.ActiveReports.SectionReportModel.TextBox();
            this.JIDO_NAME = new GrapeCity.ActiveReports.SectionReportModel.TextBox();
            this.HYOKA = new GrapeCity.ActiveReports.SectionReportModel.TextBox();
            this.BASE_BOX = new GrapeCity.ActiveReports.SectionReportModel.TextBox();
            this.pageFooter = new GrapeCity.ActiveReports.SectionReportModel.PageFooter();
            this.groupHeader = new GrapeCity.ActiveReports.SectionReportModel.GroupHeader();
            this.TITLE = new GrapeCity.ActiveReports.SectionReportModel.TextBox();
            this.HIDDEN_JIDO_NAME = new GrapeCity.ActiveReports.SectionReportModel.TextBox();
            this.textBox1 = new GrapeCity.ActiveReports.SectionReportModel.TextBox();
            this.HEAD_ITEM_1 = new GrapeCity.ActiveReports.SectionReportModel.TextBox();
            this.HEAD_ITEM_2 = new GrapeCity.ActiveReports.SectionReportModel.TextBox();
            this.KYOKA_NAME = new GrapeCity.ActiveReports.SectionReportModel.TextBox();
            this.TANGEN_COUNT = new GrapeCity.ActiveReports.SectionReportModel.TextBox();
            this.KANTEN_NAME = new GrapeCity.ActiveReports.SectionReportModel.TextBox();
            this.HEAD_NAME = new GrapeCity.ActiveReports.SectionReportModel.TextBox();
            this.HEAD_GAKKI = new GrapeCity.ActiveReports.SectionReportModel.TextBox();
            this.R_HEAD_BOX_TEACHER_NAME = new GrapeCity.ActiveReports.SectionReportModel.TextBox();
            this.R_HEAD_LABEL_TEACHER_NAME = new GrapeCity.ActiveReports.SectionReportModel.TextBox();
            this.R_HEAD_LABEL_TITLE = new GrapeCity.ActiveReports.SectionReportModel.TextBox();
            this.R_HEAD_BOX_JIDO_NAME = new GrapeCity.ActiveReports.SectionReportModel.TextBox();
            this.R_HEAD_STAMP_1 = new GrapeCity.ActiveReports.SectionReportModel.TextBox();
            this.R_HEAD_STAMP_2 = new GrapeCity.ActiveReports.SectionReportModel.TextBox();
            this.R_HEAD_STAMP_3 = new GrapeCity.ActiveReports.SectionReportModel.TextBox();
            this.R_HEAD_STAMP_4 = new GrapeCity.ActiveReports.SectionReportModel.TextBox();
            this.groupFooter = new GrapeCity.ActiveReports.SectionReportModel.GroupFooter();
            this.reportHeader = new GrapeCity.ActiveReports.SectionReportModel.ReportHeader();
            this.reportFooter = new GrapeCity.ActiveReports.SectionReportModel.ReportFooter();
            ((System.ComponentModel.ISupportInitialize)(this.SYUSSEKI_BANGO)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.JIDO_NAME)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.HYOKA)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.BASE_BOX)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.TITLE)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.HIDDEN_JIDO_NAME)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.textBox1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.HEAD_ITEM_1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.HEAD_ITEM_2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.KYOKA_NAME)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.TANGEN_COUNT)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.KANTEN_NAME)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.HEAD_NAME)).BeginInit();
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
            this.HYOKA,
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
            this.JIDO_NAME.Height = 0.1811024F;
            this.JIDO_NAME.Left = 0.3149607F;
            this.JIDO_NAME.Name = "JIDO_NAME";
            this.JIDO_NAME.Padding = new GrapeCity.ActiveReports.PaddingEx(10, 0, 0, 0);
            this.JIDO_NAME.Style = "font-family: ＭＳ 明朝; font-size: 9pt; font-weight: normal; text-align: left; vertical-align: middle; ddo-char-set: 128";
            this.JIDO_NAME.Text = "山田　太郎";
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
            this.HYOKA.Left = 3.228347F;
            this.HYOKA.Name = "HYOKA";
            this.HYOKA.Style = "font-family: ＭＳ 明朝; font-size: 9pt; font-weight: normal; text-align: center; vertical-align: middle; ddo-char-set: 128";
            this.HYOKA.Text = "A";
            this.HYOKA.Top = 0F;
            this.HYOKA.Visible = false;
            this.HYOKA.Width = 0.3503937F;
            // 
            // BASE_BOX
            // 
            this.BASE_BOX.Border.BottomStyle = GrapeCity.ActiveReports.BorderLineStyle.Solid;
            this.BASE_BOX.Border.LeftStyle = GrapeCity.ActiveReports.BorderLineStyle.Solid;
            this.BASE_BOX.Border.RightStyle = GrapeCity.ActiveReports.BorderLineStyle.Solid;
            this.BASE_BOX.Border.TopStyle = GrapeCity.ActiveReports.BorderLineStyle.Solid;
            this.BASE_BOX.CanGrow = false;
            this.BASE_BOX.Height = 0.1811024F;
            this.BASE_BOX.Left = 2.598425F;
            this.BASE_BOX.Name = "BASE_BOX";
            this.BASE_BOX.Style = "font-family: ＭＳ 明朝; font-size: 9pt; font-weight: normal; text-align: center; vertical-align: middle; ddo-char-set: 128";
            this.BASE_BOX.Text = "A";
            this.BASE_BOX.Top = 0F;
            this.BASE_BOX.Visible = false;
            this.BASE_BOX.Width = 0.3503937F;
            // 
            // pageFooter
            // 
            this.pageFooter.Height = 0F;
            this.pageFooter.Name = "pageFooter";
            this.pageFooter.Visible = false;
            // 
            // groupHeader
            // 
            this.groupHeader.Controls.AddRange(new GrapeCity.ActiveReports.SectionReportModel.ARControl[] {
            this.TITLE,
            this.HIDDEN_JIDO_NAME,
            this.textBox1,
            this.HEAD_ITEM_1,
            this.HEAD_ITEM_2,
            this.KYOKA_NAME,
            this.TANGEN_COUNT,
            this.KANTEN_NAME,
            this.HEAD_NAME,
            this.HEAD_GAKKI,
            this.R_HEAD_BOX_TEACHER_NAME,
            this.R_HEAD_LABEL_TEACHER_NAME,
            this.R_HEAD_LABEL_TITLE,
            this.R_HEAD_BOX_JIDO_NAME,
            this.R_HEAD_STAMP_1,
            this.R_HEAD_STAMP_2,
            this.R_HEAD_STAMP_3,
            this.R_HEAD_STAMP_4});
            this.groupHeader.Height = 1.614173F;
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
            this.TITLE.Text = "学　習　の　記　録";
            this.TITLE.Top = 0F;
            this.TITLE.Visible = false;
            this.TITLE.Width = 2.125984F;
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
            this.HIDDEN_JIDO_NAME.Style = "font-family: ＭＳ 明朝; font-size: 9pt; font-weight: normal; text-align: left; vertical-align: middle; ddo-char-set: 128";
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
            this.textBox1.Height = 0.1968504F;
            this.textBox1.Left = 0F;
            this.textBox1.Name = "textBox1";
            this.textBox1.Style = "background-color: #C0FFFF; font-family: ＭＳ 明朝; font-size: 9pt; font-weight: normal; text-align: center; vertical-align: middle; ddo-char-set: 128";
            this.textBox1.Text = "番号";
            this.textBox1.Top = 1.417323F;
            this.textBox1.Width = 0.3149606F;
            // 
            // HEAD_ITEM_1
            // 
            this.HEAD_ITEM_1.Border.BottomStyle = GrapeCity.ActiveReports.BorderLineStyle.Solid;
            this.HEAD_ITEM_1.Border.LeftStyle = GrapeCity.ActiveReports.BorderLineStyle.Solid;
            this.HEAD_ITEM_1.Border.RightStyle = GrapeCity.ActiveReports.BorderLineStyle.Solid;
            this.HEAD_ITEM_1.Border.TopStyle = GrapeCity.ActiveReports.BorderLineStyle.Solid;
            this.HEAD_ITEM_1.Height = 0.1968504F;
            this.HEAD_ITEM_1.Left = 0F;
            this.HEAD_ITEM_1.Name = "HEAD_ITEM_1";
            this.HEAD_ITEM_1.Style = "background-color: #C0FFFF; font-family: ＭＳ 明朝; font-size: 9pt; font-weight: normal; text-align: center; vertical-align: middle; ddo-char-set: 128";
            this.HEAD_ITEM_1.Text = "教科名";
            this.HEAD_ITEM_1.Top = 0.6299213F;
            this.HEAD_ITEM_1.Width = 2.165354F;
            // 
            // HEAD_ITEM_2
            // 
            this.HEAD_ITEM_2.Border.BottomStyle = GrapeCity.ActiveReports.BorderLineStyle.Solid;
            this.HEAD_ITEM_2.Border.LeftStyle = GrapeCity.ActiveReports.BorderLineStyle.Solid;
            this.HEAD_ITEM_2.Border.RightStyle = GrapeCity.ActiveReports.BorderLineStyle.Solid;
            this.HEAD_ITEM_2.Border.TopStyle = GrapeCity.ActiveReports.BorderLineStyle.Solid;
            this.HEAD_ITEM_2.Height = 0.5905512F;
            this.HEAD_ITEM_2.Left = 0F;
            this.HEAD_ITEM_2.Name = "HEAD_ITEM_2";
            this.HEAD_ITEM_2.Style = "background-color: #C0FFFF; font-family: ＭＳ 明朝; font-size: 9pt; font-weight: normal; text-align: center; vertical-align: middle; ddo-char-set: 128";
            this.HEAD_ITEM_2.Text = "観点\r\n名前";
            this.HEAD_ITEM_2.Top = 0.8267717F;
            this.HEAD_ITEM_2.Width = 2.165354F;
            // 
            // KYOKA_NAME
            // 
            this.KYOKA_NAME.Border.BottomStyle = GrapeCity.ActiveReports.BorderLineStyle.Solid;
            this.KYOKA_NAME.Border.LeftStyle = GrapeCity.ActiveReports.BorderLineStyle.Solid;
            this.KYOKA_NAME.Border.RightStyle = GrapeCity.ActiveReports.BorderLineStyle.Solid;
            this.KYOKA_NAME.Border.TopStyle = GrapeCity.ActiveReports.BorderLineStyle.Solid;
            this.KYOKA_NAME.CanGrow = false;
            this.KYOKA_NAME.Height = 0.1968504F;
            this.KYOKA_NAME.Left = 2.165354F;
            this.KYOKA_NAME.Name = "KYOKA_NAME";
            this.KYOKA_NAME.Style = "background-color: #C0FFFF; font-family: ＭＳ 明朝; font-size: 9pt; font-weight: normal; text-align: center; vertical-align: middle; ddo-char-set: 128";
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
            this.TANGEN_COUNT.Left = 2.165354F;
            this.TANGEN_COUNT.MultiLine = false;
            this.TANGEN_COUNT.Name = "TANGEN_COUNT";
            this.TANGEN_COUNT.Style = "background-color: Gray; color: White; font-size: 10pt; text-align: center; vertical-align: middle; white-space: nowrap";
            this.TANGEN_COUNT.Text = "基準";
            this.TANGEN_COUNT.Top = 0.8267717F;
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
            this.KANTEN_NAME.Height = 0.7874014F;
            this.KANTEN_NAME.Left = 2.165354F;
            this.KANTEN_NAME.Name = "KANTEN_NAME";
            this.KANTEN_NAME.Style = "background-color: #C0FFFF; font-family: ＭＳ 明朝; font-size: 6.75pt; font-weight: normal; text-align: center; vertical-align: middle; ddo-char-set: 128";
            this.KANTEN_NAME.Text = "読\r\nむ";
            this.KANTEN_NAME.Top = 0.8267717F;
            this.KANTEN_NAME.Visible = false;
            this.KANTEN_NAME.Width = 0.3503937F;
            // 
            // HEAD_NAME
            // 
            this.HEAD_NAME.Border.BottomStyle = GrapeCity.ActiveReports.BorderLineStyle.Solid;
            this.HEAD_NAME.Border.LeftStyle = GrapeCity.ActiveReports.BorderLineStyle.Solid;
            this.HEAD_NAME.Border.RightStyle = GrapeCity.ActiveReports.BorderLineStyle.Solid;
            this.HEAD_NAME.Border.TopStyle = GrapeCity.ActiveReports.BorderLineStyle.Solid;
            this.HEAD_NAME.CanGrow = false;
            this.HEAD_NAME.Height = 0.1968504F;
            this.HEAD_NAME.Left = 0.3149607F;
            this.HEAD_NAME.Name = "HEAD_NAME";
            this.HEAD_NAME.Style = "background-color: #C0FFFF; font-family: ＭＳ 明朝; font-size: 9pt; font-weight: normal; text-align: center; vertical-align: middle; ddo-char-set: 128";
            this.HEAD_NAME.Text = "名前";
            this.HEAD_NAME.Top = 1.417323F;
            this.HEAD_NAME.Width = 1.377953F;
            // 
            // HEAD_GAKKI
            // 
            this.HEAD_GAKKI.Border.BottomStyle = GrapeCity.ActiveReports.BorderLineStyle.Solid;
            this.HEAD_GAKKI.Border.LeftStyle = GrapeCity.ActiveReports.BorderLineStyle.Solid;
            this.HEAD_GAKKI.Border.RightStyle = GrapeCity.ActiveReports.BorderLineStyle.Solid;
            this.HEAD_GAKKI.Border.TopStyle = GrapeCity.ActiveReports.BorderLineStyle.Solid;
            this.HEAD_GAKKI.CanGrow = false;
            this.HEAD_GAKKI.Height = 0.1968504F;
            this.HEAD_GAKKI.Left = 1.692914F;
            this.HEAD_GAKKI.Name = "HEAD_GAKKI";
            this.HEAD_GAKKI.Style = "background-color: #C0FFFF; font-family: ＭＳ 明朝; font-size: 9pt; font-weight: normal; text-align: center; vertical-align: middle; ddo-char-set: 128";
            this.HEAD_GAKKI.Text = "学期";
            this.HEAD_GAKKI.Top = 1.417323F;
            this.HEAD_GAKKI.Width = 0.472441F;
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
            this.groupFooter.Visible = false;
            // 
            // reportHeader
            // 
            this.reportHeader.Height = 0F;
            this.reportHeader.Name = "reportHeader";
            this.reportHeader.Visible = false;
            // 
            // reportFooter
            // 
            this.reportFooter.Height = 0.1811024F;
            this.reportFooter.Name = "reportFooter";
            // 
            // RptHyokaGakusyuYourokuItiran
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
            this.PrintWidth = 11.29921F;
            this.Sections.Add(this.reportHeader);
            this.Sections.Add(this.pageHeader);
            this.Sections.Add(this.groupHeader);
            this.Sections.Add(this.detail);
            this.Sections.Add(this.groupFooter);
            this.Sections.Add(this.pageFooter);
            this.Sections.Add(this.reportFooter);
            this.StyleSheet.Add(new DDCssLib.StyleSheetRule("font-style: normal; text-decoration: none; font-weight: normal; font-size: 10pt; color: Black; font-family: MS UI Gothic; ddo-char-set: 128", "Normal"));
            this.StyleSheet.Add(new DDCssLib.StyleSheetRule("font-size: 16pt; font-weight: bold", "Heading1", "Normal"));
            this.StyleSheet.Add(new DDCssLib.StyleSheetRule("font-size: 14pt; font-weight: bold", "Heading2", "Normal"));
            this.StyleSheet.Add(new DDCssLib.StyleSheetRule("font-size: 13pt; font-weight: bold", "Heading3", "Normal"));
            ((System.ComponentModel.ISupportInitialize)(this.SYUSSEKI_BANGO)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.JIDO_NAME)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.HYOKA)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.BASE_BOX)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.TITLE)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.HIDDEN_JIDO_NAME)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.textBox1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.HEAD_ITEM_1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.HEAD_ITEM_2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.KYOKA_NAME)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.TANGEN_COUNT)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.KANTEN_NAME)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.HEAD_NAME)).EndInit();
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
