/*
 * Builds a landscape A3 section report with one block per student. Each block can show
 * term-by-term values per subject viewpoint, A/B/C counts, subject grades, grade counts, behaviour
 * records and attendance items. MakeHeaderDetailObject runs once the data properties and
 * SettingDispReport are set. It picks the term rows, then calls the builders in a fixed
 * left-to-right order. Each builder adds a group title to the upper header row, one lower header
 * per item and one detail cell per displayed term, advancing shared x positions. Detail cells bind
 * by name to data columns, and Format handlers restyle them as rows render.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Drawing.Printing;
using System.Globalization;
using System.Linq;
using DDCssLib;
using GrapeCity.ActiveReports;
using GrapeCity.ActiveReports.Document.Section;
using GrapeCity.ActiveReports.SectionReportModel;
using quateto.Common.Logics;
using zaltaZo.Base.Extensions;
using zaltaZo.Common.Extensions;
using zaltaZo.Common.Utils;
using zaltaZo.Data;
using zaltaZo.Data.Entities;
using zaltaZo.Data.Enums;

namespace quateto.TsuchihyoOutput.Reports
{
    //----------------------------------------------------------------------
    /// <summary>「学習状況一覧表」</summary> 
    //───────────────────────────────────────
    public class RptTuutiGakusyuJyokyoItiran : SectionReport
    {
        #region 定数

        // セル幅
        private const float DEFAULT_CELL_WIDTH = 0.28f;
        // セル高さ
        private const float DEFAULT_CELL_HEAIGHT = 0.25f;
        // 罫線幅
        private const float KANTEN_WIDTH = 0.35f;
        // 観点行高
        private const float ROW_HEIGHT = 0.5f;

        // 罫線数
        private const float KANTEN_COUNT = 6f;
        // 観点の罫線数
        private const float KANTEN_DEF = 3f;
        #endregion

        #region 公開変数
        #endregion

        #region 非公開変数
        // 行数
        private int m_Row;

        // ヘッダー横位置
        private float _leftPos;
        /// <summary>
        /// _leftPos is the x of the next lower-header column and its detail cells, while
        /// _headerLeftPos is the x of the next group title in the upper header row. Both start at
        /// MAKER_POS.Left and every builder advances them. A group title lines up with its columns
        /// only while its width equals its column count times DEFAULT_CELL_WIDTH.
        /// </summary>
        private float _headerLeftPos;

        /// <summary>
        /// Terms of the current term system, in _gakkiList order. Every builder walks this list to
        /// stack one detail row per displayed term, skipping the annual term (GAKKI_TYPE.NENKAN)
        /// when IsDispNenkanHyoka is false.
        /// </summary>
        private List<GakkiData> _gakkiData;
        // 学期数
        private int _gakkiCount;
        // タイトル部の高さ
        private float _detailHeight;
        #endregion

        #region 公開プロパティ
        #endregion

        #region 非公開プロパティ
        #endregion

        #region 定数定義

        /// <summary>
        /// Term catalogue: GAKKI_TYPE_CD 3 gives three terms plus 年間, and GAKKI_TYPE_CD 2 gives 前期
        /// and 後期 plus 年間. The order matters because a cell's row is its position among the
        /// displayed entries. GAKKI_CD 1 and 4 open each system and get the thick top border.
        /// </summary>
        private GakkiData[] _gakkiList =
        {
            new GakkiData {GAKKI_TYPE_CD = 3, GAKKI_CD = 1, GAKKI_NAME = "1学期"},
            new GakkiData {GAKKI_TYPE_CD = 3, GAKKI_CD = 2, GAKKI_NAME = "2学期"},
            new GakkiData {GAKKI_TYPE_CD = 3, GAKKI_CD = 3, GAKKI_NAME = "3学期"},
            new GakkiData {GAKKI_TYPE_CD = 3, GAKKI_CD = 9, GAKKI_NAME = "年間"},
            new GakkiData {GAKKI_TYPE_CD = 2, GAKKI_CD = 4, GAKKI_NAME = "前期"},
            new GakkiData {GAKKI_TYPE_CD = 2, GAKKI_CD = 5, GAKKI_NAME = "後期"},
            new GakkiData {GAKKI_TYPE_CD = 2, GAKKI_CD = 9, GAKKI_NAME = "年間"},
        };

        #endregion

        #region 公開プロパティ

        /// <summary>
        /// Subjects with their viewpoints. Each subject becomes a group of KantenData.Count columns
        /// and, when grades are shown, one grade column. Set it before MakeHeaderDetailObject: a
        /// null value throws inside the builder's try block and is only logged, leaving the layout
        /// partly built.
        /// </summary>
        public List<KyokaHasKantenData> KyokaHasKantenData { get; set; }

        /// <summary>
        /// Behaviour record types, one column per entry under the 行動の記録 title. Read only when
        /// SettingDispReport.IsDispKodo is true.
        /// </summary>
        public List<UserCustomKomokuData> KodoTypeData { get; set; }

        /// <summary>
        /// Attendance items, one column per entry under 出欠の記録. Read only when
        /// SettingDispReport.IsDispSyukketu is true. KOMOKU_CD without any prefix forms the detail
        /// cell name, as {KOMOKU_CD}_{GAKKI_CD}.
        /// </summary>
        public List<SyukketuKomokuDataList> SyukketuKomokuData { get; set; }
        /// <summary>
        /// true：学期観点別を表示
        /// false：学期観点を表示
        /// </summary>
        public bool IsReduce { get; set; }

        /// <summary>
        /// 指定クラス名
        /// </summary>
        public string TitleName { get; set; }

        public DataTable dtHeikinTokuten { get; set; }

        /// <summary>
        /// Display switches read by every builder: IsDispNenkanHyoka (annual row), IsDispABC (count
        /// groups), IsDispHyotei (grade and grade-count groups), IsDispKodo and IsDispSyukketu. It
        /// is first read inside MakeHeaderDetailObject's try block, so a null value ends that call
        /// with only a logged warning.
        /// </summary>
        public RightNaviInfo SettingDispReport { get; set; }

        #endregion

        #region メンバ変数

        private readonly FormCommonLogic FormCommonLogic = new FormCommonLogic();

        /// <summary>
        /// Supplies GetColorOfABC, which SetTextABC uses to pick the fore colour of each
        /// evaluation, grade or behaviour value.
        /// </summary>
        private readonly ReportBaseLogic ReportBaseLogic =
            new ReportBaseLogic(zaltaZo.Data.Enums.BLCLSID.ReportBaseLogic);

        #endregion

        //───────────────────────────────────────


        #region コンストラクタ

        public RptTuutiGakusyuJyokyoItiran()
        {
            // Creates the fixed sections and the hidden template boxes (BASE_BOX, HEAD_BASE_BOX,
            // MAKER_POS) that MakeHeaderDetailObject later copies and measures from.
            InitializeComponent();
        }

        //───────────────────────────────────────

        #endregion

        public void MakeHeaderDetailObject(CurrentSettingValues setting, AppCache quatetoCache)
        {
            // Each call adds new boxes to pageHeader and detail, so the dynamic layout is built
            // here before the report runs. Any exception is logged as a warning and not rethrown,
            // so the caller gets no signal that the layout is incomplete.
            try
            {
                // Keeps only terms whose GAKKI_TYPE_CD equals setting.GakkiseiCd. A code that
                // matches no catalogue entry leaves the list empty, so no term rows or term cells
                // are created.
                _gakkiData =
                    _gakkiList.Where(q => q.GAKKI_TYPE_CD == setting.GakkiseiCd)
                        .ToList();
                _gakkiCount = _gakkiData.Count();
                // The detail band is one DEFAULT_CELL_HEAIGHT per displayed term row. Example:
                // GakkiseiCd 3 selects 4 terms, giving 4 × 0.25 = 1.0 inch, or 3 × 0.25 = 0.75
                // inch with the annual row hidden. The single decrement matches the one annual
                // entry that each system has in _gakkiList.
                _detailHeight = _gakkiData.Count();
                if (!SettingDispReport.IsDispNenkanHyoka)
                {
                    _detailHeight--;
                }
                detail.Height = _detailHeight * DEFAULT_CELL_HEAIGHT;
                // Columns start at the hidden MAKER_POS marker (Left 2.047244 in the designer),
                // right of the fixed number, name and term columns. Both positions share this
                // origin so upper titles and lower columns align.
                _leftPos = MAKER_POS.Left;
                _headerLeftPos = _leftPos;
                // The call order fixes the left-to-right order of the column groups: student
                // block, learning groups, then the optional behaviour and attendance groups. Each
                // builder continues from the x positions the previous one left.
                _MakeHeaderOfJido(setting);
                _MakeHeaderOfGakusyuItiran(setting);
                if (SettingDispReport.IsDispKodo)
                {
                    _MakeHeaderOfKodoItiran(setting);
                }
                if (SettingDispReport.IsDispSyukketu)
                {
                    _MakeHeaderOfSyukketuItiran(setting);
                }

                // Teacher name comes from the cache's login info and the class name from its
                // left-navigation info. Both go into the report header boxes.
                R_HEAD_BOX_TEACHER_NAME.Text = quatetoCache.LoginInfo.TEACHER_NAME;
                R_HEAD_BOX_JIDO_NAME.Text = quatetoCache.LeftNaviInfo.CLASS_NAME;
                // Print width covers the last column plus one spare cell width, but is never less
                // than 19.25 cm in inches (about 7.58). Example: _leftPos 8.0 gives 8.28 and is
                // kept, while _leftPos 5.0 gives 5.28 and is raised to the minimum.
                PrintWidth = _leftPos + DEFAULT_CELL_WIDTH;
                if (PrintWidth < CmToInch(19.25f))
                {
                    PrintWidth = CmToInch(19.25f);
                }
            }
            catch (Exception e)
            {
                // Failures are logged only; the report keeps whatever boxes were added before the
                // exception.
                LoggerWrap.Warning(e.Message, e.StackTrace);
            }
        }

        private void _MakeHeaderOfJido(CurrentSettingValues setting)
        {
            try
            {
                // Turns _gakkiCount into the number of displayed term rows, which sizes the number
                // and name boxes to span a student's whole block. Example: three-term system with
                // the annual row hidden gives 3 rows, so the boxes are 0.75 inch tall.
                if (!SettingDispReport.IsDispNenkanHyoka)
                {
                    _gakkiCount--;
                }

                #region 児童情報ヘッダ
                // Name is passed in the exclude list when copying a template and is then set
                // explicitly, so each new box has its own name. Setting DataField to that same
                // name binds the box to the data column of that name.
                string[] exclude_prop = {"Name"};
                var box = new TextBox();
                box.CopyFromObject(BASE_BOX, exclude_prop);
                box.Border.CopyFromObject(BASE_BOX.Border, exclude_prop);
                // SetTextABC finds this box by the name SYUSSEKI_BANGO in detail.Controls to blank
                // it on special rows, so the name must stay as it is.
                box.Name = "SYUSSEKI_BANGO";
                box.DataField = box.Name;
                box.Top = 0;
                box.Left = P_HEAD_BANGO.Left;
                box.Width = P_HEAD_BANGO.Width;
                box.Height = DEFAULT_CELL_HEAIGHT*_gakkiCount;
                box.BackColor = Color.White;
                box.Visible = true;
                // The thick top border marks the start of each student's block. Term cells on the
                // first term row use the same style so the edge runs across the whole row.
                box.Border.TopStyle = GrapeCity.ActiveReports.BorderLineStyle.ThickSolid;
                detail.Controls.Add(box);

                box = new TextBox();
                box.CopyFromObject(BASE_BOX, exclude_prop);
                box.Border.CopyFromObject(BASE_BOX.Border, exclude_prop);
                box.Name = "JIDO_NAME";
                box.DataField = box.Name;
                box.Top = 0;
                box.Left = P_HEAD_JIDO_NAME.Left;
                box.Width = P_HEAD_JIDO_NAME.Width;
                box.Height = DEFAULT_CELL_HEAIGHT*_gakkiCount;
                box.BackColor = Color.White;
                box.Visible = true;
                box.Border.TopStyle = GrapeCity.ActiveReports.BorderLineStyle.ThickSolid;
                // Student name is left aligned with padding of 1 on each side, unlike the centred
                // template.
                box.Alignment = TextAlignment.Left;
                box.Padding = new PaddingEx(1, 1, 1, 1);
                detail.Controls.Add(box);

                #endregion

                #region 学期ヘッダ

                // gakkiRow counts only displayed terms, so skipping the annual row leaves no gap
                // in the stack.
                var gakkiRow = 0;
                foreach (var gakki in _gakkiData.ToList())
                {
                    if (SettingDispReport.IsDispNenkanHyoka
                        || gakki.GAKKI_CD != (int)GAKKI_TYPE.NENKAN)
                    {
                        var gakkiCd = gakki.GAKKI_CD.ToString();
                        // Annual-row cells get LightCyan. SetTextABC checks for this exact colour
                        // to keep it when it stripes rows.
                        Color color = gakki.GAKKI_CD == (int)GAKKI_TYPE.NENKAN ? Color.LightCyan : Color.White;
                        box = new TextBox();
                        box.CopyFromObject(BASE_BOX, exclude_prop);
                        box.Border.CopyFromObject(BASE_BOX.Border, exclude_prop);
                        box.Text = gakki.GAKKI_NAME.ToString() ?? "";
                        box.Name = "GAKKI_" + gakkiCd;
                        box.Top = DEFAULT_CELL_HEAIGHT*gakkiRow;
                        box.Left = P_HEAD_GAKKI.Left;
                        box.Width = P_HEAD_GAKKI.Width;
                        box.Height = DEFAULT_CELL_HEAIGHT;
                        box.BackColor = color;
                        box.Visible = true;
                        // The first term of each system (GAKKI_CD 1 or 4) gets a thick top border
                        // to match the student block edge; later rows get a thin one.
                        box.Border.TopStyle = ((gakki.GAKKI_CD == 1) || (gakki.GAKKI_CD == 4)) ?
                                GrapeCity.ActiveReports.BorderLineStyle.ThickSolid :
                                GrapeCity.ActiveReports.BorderLineStyle.Solid;
                        detail.Controls.Add(box);
                        gakkiRow++;
                    }
                }
                #endregion
            }
            catch (Exception e)
            {
                LoggerWrap.Warning(e.Message, e.StackTrace);
            }
        }

        private void _MakeHeaderOfGakusyuItiran(CurrentSettingValues setting)
        {
            try
            {
                #region 要素の初期化

                // colA holds the A/B/C labels of the evaluation count group. colB holds five
                // grade-count slots, read by position up to setting.HyoteiStageCd.
                string[] colA = {"A", "B", "C"};
                string[] colB = {"A", "B", "C", "D", "E"};
                string[] exclude_prop = {"Name"};

                TextBox box = null;

                #endregion

                #region --教科ラベル / 観点ラベル
                // 教科単位でループ
                var borderLeft = true;
                // For each subject the builder adds one group title in the upper header, then per
                // viewpoint a lower header and one detail cell per displayed term. borderLeft is
                // true only for the subject's first viewpoint, giving each subject a thick left
                // edge.
                foreach (var kyoka in KyokaHasKantenData.ToList())
                {
                    var kyokaCd = kyoka.KYOKA_CD.ToString();
                    var kyokaName = kyoka.KYOKA_NAME.ToString() ?? "";
                    var kantenCount = kyoka.KantenData.Count();

                    // 教科名ヘッダーの作成
                    box = new TextBox();
                    box.CopyFromObject(HEAD_BASE_BOX, exclude_prop);
                    box.Border.CopyFromObject(HEAD_BASE_BOX.Border, exclude_prop);
                    box.Name = "HEAD_KYOKA_" + kyokaCd;
                    box.Text = kyokaName;
                    box.Top = 0;
                    box.Left = _headerLeftPos;
                    // Title width is the viewpoint count times the cell width, so it matches the
                    // columns below. Example: 3 viewpoints give 3 × 0.28 = 0.84 inch. A subject
                    // with no viewpoints gets a zero-width title and no columns.
                    box.Width = kantenCount*DEFAULT_CELL_WIDTH;
                    box.Height = DEFAULT_CELL_HEAIGHT;
                    box.Visible = true;
                    box.Border.LeftStyle = borderLeft
                                               ? GrapeCity.ActiveReports.BorderLineStyle.ThickSolid
                                               : GrapeCity.ActiveReports.BorderLineStyle.Solid;
                    // ヘッダーに貼り付け
                    pageHeader.Controls.Add(box);
                    // The upper row advances by the title width and the lower row by one cell per
                    // viewpoint, so both end at the same x.
                    _headerLeftPos += box.Width;

                    // 観点ごとに観点名ヘッダーを作成
                    foreach (var kanten in kyoka.KantenData.ToList())
                    {
                        var kantenCd = kanten.KANTEN_CD.ToString();

                        box = new TextBox();
                        box.CopyFromObject(HEAD_BASE_BOX, exclude_prop);
                        box.Border.CopyFromObject(HEAD_BASE_BOX.Border, exclude_prop);
                        box.Name = "HEAD_KANTEN_" + kyokaCd + "_" + kantenCd;
                        // Lower headers start one cell height down and fill the rest of the
                        // header: P_HEAD_BANGO.Height (2 in the designer) minus 0.25 gives 1.75
                        // inch. The name goes through VerticalWrite with MultiLine on.
                        box.Text = kanten.KANTEN_NAME.VerticalWrite();
                        box.Top = DEFAULT_CELL_HEAIGHT;
                        box.Left = _leftPos;
                        box.Width = DEFAULT_CELL_WIDTH;
                        box.Height = (P_HEAD_BANGO.Height - DEFAULT_CELL_HEAIGHT);
                        box.VerticalAlignment = VerticalTextAlignment.Top;
                        box.MultiLine = true;
                        box.Visible = true;
                        box.Border.LeftStyle = borderLeft
                                                   ? GrapeCity.ActiveReports.BorderLineStyle.ThickSolid
                                                   : GrapeCity.ActiveReports.BorderLineStyle.Solid;
                        // ヘッダーに貼り付け
                        pageHeader.Controls.Add(box);

                        // gakki is the row index among displayed terms, and Top = 0.25 × index
                        // stacks the cells inside the detail band.
                        var gakki = 0;
                        foreach (var gakkiData in _gakkiData.ToList())
                        {
                            if (SettingDispReport.IsDispNenkanHyoka
                                || gakkiData.GAKKI_CD != (int)GAKKI_TYPE.NENKAN)
                            {
                                var valGakki = gakkiData.GAKKI_CD;
                                var gakkiCd = valGakki.ToString();
                                Color gakkiColor = gakkiData.GAKKI_CD == (int)GAKKI_TYPE.NENKAN ? Color.LightCyan : Color.White;
                                box = new TextBox();
                                box.CopyFromObject(BASE_BOX, exclude_prop);
                                box.Border.CopyFromObject(BASE_BOX.Border, exclude_prop);

                                // Cell name and DataField are
                                // HYOKA_{KYOKA_CD}_{KANTEN_CD}_{GAKKI_CD}. A value appears only if
                                // the data source has a column with exactly this name. SetTextABC
                                // colours these cells because the name contains HYOKA_.
                                box.Name = "HYOKA_" + kyokaCd + "_" + kantenCd + "_" + gakkiCd;
                                box.DataField = box.Name;
                                box.Top = DEFAULT_CELL_HEAIGHT*gakki;
                                box.Left = _leftPos;
                                box.Width = DEFAULT_CELL_WIDTH;
                                box.Height = DEFAULT_CELL_HEAIGHT;
                                box.BackColor = gakkiColor;
                                box.Visible = true;
                                box.Border.TopStyle = ((gakkiData.GAKKI_CD == 1) || (gakkiData.GAKKI_CD == 4)) ?
                                                          GrapeCity.ActiveReports.BorderLineStyle.ThickSolid :
                                                          GrapeCity.ActiveReports.BorderLineStyle.Solid;
                                box.Border.LeftStyle = borderLeft
                                                           ? GrapeCity.ActiveReports.BorderLineStyle.ThickSolid
                                                           : GrapeCity.ActiveReports.BorderLineStyle.Solid;
                                // 明細に貼り付け
                                detail.Controls.Add(box);
                                gakki++;
                            }
                        }
                        borderLeft = false;
                        // box now refers to the last term cell, or to the lower header if no term
                        // row was displayed. Both are DEFAULT_CELL_WIDTH wide, so the position
                        // always advances by exactly one column.
                        _leftPos += box.Width;
                    }
                    borderLeft = true;
                }
                #endregion

                #region --評価回数、評価回数内訳の項目タイトル
                // Evaluation count group: an untitled upper box three cells wide, then columns A,
                // B and C, each with one cell per term. Its left edge is Double to set it apart
                // from the subject groups.
                if (SettingDispReport.IsDispABC)
                {
                    // {A, B, C} has 3 distinct entries, so the title spans 3 × 0.28 = 0.84 inch
                    // over the three letter columns.
                    var cntA = colA.Distinct().Count();
                    // 評価回数の項目ヘッダ出力
                    box = new TextBox();
                    box.CopyFromObject(HEAD_BASE_BOX, exclude_prop);
                    box.Border.CopyFromObject(HEAD_BASE_BOX.Border, exclude_prop);
                    box.Name = "HEAD_HYOKA_COUNT";
                    box.Text = "";
                    box.Top = 0;
                    box.Left = _headerLeftPos;
                    box.Width = cntA*DEFAULT_CELL_WIDTH;
                    box.Height = DEFAULT_CELL_HEAIGHT;
                    box.Visible = true;
                    box.Border.LeftStyle = GrapeCity.ActiveReports.BorderLineStyle.Double;
                    pageHeader.Controls.Add(box);
                    _headerLeftPos += box.Width;

                    // 評価回数でA,B,Cの項目ヘッダ出力
                    borderLeft = true;
                    // Each letter column repeats the term stack. borderLeft gives only column A
                    // the Double left edge.
                    foreach (string item in colA)
                    {
                        box = new TextBox();
                        box.CopyFromObject(HEAD_BASE_BOX, exclude_prop);
                        box.Border.CopyFromObject(HEAD_BASE_BOX.Border, exclude_prop);
                        box.Name = "HEAD_HYOKA_COUNT_" + item;
                        box.Text = item.ToString();
                        box.Top = DEFAULT_CELL_HEAIGHT;
                        box.Left = _leftPos;
                        box.Width = DEFAULT_CELL_WIDTH;
                        box.Height = (P_HEAD_BANGO.Height - DEFAULT_CELL_HEAIGHT);
                        box.VerticalAlignment = VerticalTextAlignment.Middle;
                        box.Visible = true;
                        box.Border.LeftStyle = borderLeft
                                                   ? GrapeCity.ActiveReports.BorderLineStyle.Double
                                                   : GrapeCity.ActiveReports.BorderLineStyle.Solid;
                        // ヘッダーに貼り付け
                        pageHeader.Controls.Add(box);

                        var kaisu = 0;
                        foreach (var gakki in _gakkiData.ToList())
                        {
                            if (SettingDispReport.IsDispNenkanHyoka
                                || gakki.GAKKI_CD != (int)GAKKI_TYPE.NENKAN)
                            {
                                var valGakki = gakki.GAKKI_CD;
                                var gakkiCd = valGakki.ToString();
                                Color gakkiColor = gakki.GAKKI_CD == (int)GAKKI_TYPE.NENKAN ? Color.LightCyan : Color.White;
                                box = new TextBox();
                                box.CopyFromObject(BASE_BOX, exclude_prop);
                                box.Border.CopyFromObject(BASE_BOX.Border, exclude_prop);

                                // Cells are named HYOKA_COUNT_{letter}_{GAKKI_CD}. These names
                                // also contain HYOKA_, so SetTextABC applies the same value
                                // colouring and -- placeholder to the counts.
                                box.Name = "HYOKA_COUNT_" + item + "_" + gakkiCd;
                                box.DataField = box.Name;
                                box.Top = DEFAULT_CELL_HEAIGHT*kaisu;
                                box.Left = _leftPos;
                                box.Width = DEFAULT_CELL_WIDTH;
                                box.Height = DEFAULT_CELL_HEAIGHT;
                                box.BackColor = gakkiColor;
                                box.Visible = true;
                                box.Border.TopStyle = ((gakki.GAKKI_CD == 1) || (gakki.GAKKI_CD == 4)) ?
                                                          GrapeCity.ActiveReports.BorderLineStyle.ThickSolid :
                                                          GrapeCity.ActiveReports.BorderLineStyle.Solid;
                                box.Border.LeftStyle = borderLeft
                                                           ? GrapeCity.ActiveReports.BorderLineStyle.Double
                                                           : GrapeCity.ActiveReports.BorderLineStyle.Solid;
                                // 明細に貼り付け
                                detail.Controls.Add(box);
                                kaisu++;
                            }
                        }
                        borderLeft = false;
                        _leftPos += box.Width;
                    }
                }
                #endregion

                #region --評定
                // When grades are hidden the method returns here, so the grade-count group below
                // is skipped as well, even if IsDispABC is true.
                if (!SettingDispReport.IsDispHyotei)
                {
                    return;
                }

                // 評定の項目ヘッダ出力
                var borderl = true;
                {
                    // The grade group has one column per subject, so its title is the subject
                    // count times the cell width, e.g. 9 subjects give 2.52 inch.
                    int colHyotei = KyokaHasKantenData.Count();
                    box = new TextBox();
                    box.CopyFromObject(HEAD_BASE_BOX, exclude_prop);
                    box.Border.CopyFromObject(HEAD_BASE_BOX.Border, exclude_prop);
                    box.Name = "HEAD_HYOTEI";
                    box.Text = "教科";
                    box.Top = 0;
                    box.Left = _headerLeftPos;
                    box.Width = colHyotei*DEFAULT_CELL_WIDTH;
                    box.Height = DEFAULT_CELL_HEAIGHT;
                    box.Visible = true;
                    box.Border.LeftStyle = borderl ? GrapeCity.ActiveReports.BorderLineStyle.ThickSolid
                                                        : GrapeCity.ActiveReports.BorderLineStyle.Solid;
                    pageHeader.Controls.Add(box);
                    // MakeHeaderDetailObject sets PrintWidth again once every group is built, so
                    // this value is replaced there.
                    PrintWidth = _leftPos + DEFAULT_CELL_WIDTH;
                    _headerLeftPos += box.Width;

                    // Subjects are visited in KyokaHasKantenData order, the same order as the
                    // viewpoint groups, so the grade columns follow the subject order above them.
                    foreach (
                        var item in
                            KyokaHasKantenData.Select(
                                kyoka => new {kyoka.KYOKA_CD, kyokaName = kyoka.KYOKA_NAME.ToString() ?? ""}))
                    {
                        var kyokaCd = item.KYOKA_CD.ToString();
                        var kyokaName = item.kyokaName;
                        colHyotei++;
                        box = new TextBox();
                        box.CopyFromObject(HEAD_BASE_BOX, exclude_prop);
                        box.Border.CopyFromObject(HEAD_BASE_BOX.Border, exclude_prop);
                        box.Name = "HEAD_HYOTEI_" + kyokaCd;
                        box.Text = kyokaName.VerticalWrite();
                        box.Top = DEFAULT_CELL_HEAIGHT;
                        box.Left = _leftPos;
                        box.Width = DEFAULT_CELL_WIDTH;
                        box.Height = (P_HEAD_BANGO.Height - DEFAULT_CELL_HEAIGHT);
                        box.VerticalAlignment = VerticalTextAlignment.Top;
                        box.MultiLine = true;
                        box.Visible = true;
                        box.Border.LeftStyle = borderl ? GrapeCity.ActiveReports.BorderLineStyle.ThickSolid
                                                            : GrapeCity.ActiveReports.BorderLineStyle.Solid;
                        // ヘッダーに貼り付け
                        pageHeader.Controls.Add(box);

                        var gakki = 0;
                        foreach (var gakkiData in _gakkiData.ToList())
                        {
                            if (SettingDispReport.IsDispNenkanHyoka
                                || gakkiData.GAKKI_CD != (int)GAKKI_TYPE.NENKAN)
                            {
                                var valGakki = gakkiData.GAKKI_CD;
                                var gakkiCd = valGakki.ToString();
                                Color gakkiColor = gakkiData.GAKKI_CD == (int)GAKKI_TYPE.NENKAN ? Color.LightCyan : Color.White;
                                box = new TextBox();
                                box.CopyFromObject(BASE_BOX, exclude_prop);
                                box.Border.CopyFromObject(BASE_BOX.Border, exclude_prop);

                                // Grade cells are named HYOTEI_{KYOKA_CD}_{GAKKI_CD}. borderl is
                                // cleared after the first subject and not reset in this loop, so
                                // only the group's first column has a thick left edge.
                                box.Name = "HYOTEI_" + kyokaCd + "_" + gakkiCd;
                                box.DataField = box.Name;
                                box.Top = DEFAULT_CELL_HEAIGHT*gakki;
                                box.Left = _leftPos;
                                box.Width = DEFAULT_CELL_WIDTH;
                                box.Height = DEFAULT_CELL_HEAIGHT;
                                box.BackColor = gakkiColor;
                                box.Visible = true;
                                box.Border.TopStyle = ((gakkiData.GAKKI_CD == 1) || (gakkiData.GAKKI_CD == 4)) ?
                                                          GrapeCity.ActiveReports.BorderLineStyle.ThickSolid :
                                                          GrapeCity.ActiveReports.BorderLineStyle.Solid;
                                box.Border.LeftStyle = borderl ? GrapeCity.ActiveReports.BorderLineStyle.ThickSolid
                                                                    : GrapeCity.ActiveReports.BorderLineStyle.Solid;
                                // 明細に貼り付け
                                detail.Controls.Add(box);
                                gakki++;
                            }
                        }
                        borderl = false;
                        _leftPos += box.Width;
                    }
                }
                #endregion

                #region --評定 回数
                // Grade-count group, built only when both IsDispHyotei and IsDispABC are true: one
                // column per grade stage, with a Double left edge like the evaluation count group.
                if (SettingDispReport.IsDispABC)
                {
                    {
                        borderl = true;
                        // cntB is the number of grade stages and sets the title width, e.g. 5
                        // stages give 5 × 0.28 = 1.4 inch.
                        var cntB = setting.HyoteiStageCd;
                        // 評定回数の項目ヘッダ出力
                        box = new TextBox();
                        box.CopyFromObject(HEAD_BASE_BOX, exclude_prop);
                        box.Border.CopyFromObject(HEAD_BASE_BOX.Border, exclude_prop);
                        box.Name = "HEAD_HYOTEI_COUNT";
                        box.Text = "";
                        box.Top = 0;
                        box.Left = _headerLeftPos;
                        box.Width = cntB*DEFAULT_CELL_WIDTH;
                        box.Height = DEFAULT_CELL_HEAIGHT;
                        box.Visible = true;
                        box.Border.LeftStyle = GrapeCity.ActiveReports.BorderLineStyle.Double;
                        pageHeader.Controls.Add(box);
                        _headerLeftPos += box.Width;

                        // colB has five entries, so a HyoteiStageCd above 5 throws
                        // IndexOutOfRangeException at colB[i]. It is caught below and logged, and
                        // the remaining columns are not built.
                        for (var i = 0; i < setting.HyoteiStageCd; i++)
                        {
                            var item = colB[i];
                            string itemValue;
                            // Header labels count down from the stage number. Stage 5 gives A=5,
                            // B=4, C=3, D=2, E=1, and stage 3 gives A=3, B=2, C=1. D is 2 only for
                            // stage 5, so stage 4 gives 4, 3, 2, 1.
                            if (item == "A")
                            {
                                itemValue = setting.HyoteiStageCd.ToString();
                            }
                            else if (item == "B")
                            {
                                itemValue = (setting.HyoteiStageCd - 1).ToString();
                            }
                            else if (item == "C")
                            {
                                itemValue = (setting.HyoteiStageCd - 2).ToString();
                            }
                            else if (item == "D")
                            {
                                itemValue = setting.HyoteiStageCd == 5 ? "2" : "1";
                            }
                            else
                            {
                                itemValue = "1";
                            }

                            box = new TextBox();
                            box.CopyFromObject(HEAD_BASE_BOX, exclude_prop);
                            box.Border.CopyFromObject(HEAD_BASE_BOX.Border, exclude_prop);
                            box.Name = "HEAD_HYOTEI_COUNT_" + item;
                            box.Text = itemValue;
                            box.Top = DEFAULT_CELL_HEAIGHT;
                            box.Left = _leftPos;
                            box.Width = DEFAULT_CELL_WIDTH;
                            box.Height = (P_HEAD_BANGO.Height - DEFAULT_CELL_HEAIGHT);
                            box.VerticalAlignment = VerticalTextAlignment.Middle;
                            box.Visible = true;
                            box.Border.LeftStyle = borderl
                                                       ? GrapeCity.ActiveReports.BorderLineStyle.Double
                                                       : GrapeCity.ActiveReports.BorderLineStyle.Solid;
                            // ヘッダーに貼り付け
                            pageHeader.Controls.Add(box);

                            var kaisu = 0;
                            foreach (var gakkiData in _gakkiData.ToList())
                            {
                                if (SettingDispReport.IsDispNenkanHyoka
                                    || gakkiData.GAKKI_CD != (int)GAKKI_TYPE.NENKAN)
                                {
                                    var valGakki = gakkiData.GAKKI_CD;
                                    var gakkiCd = valGakki.ToString();
                                    Color gakkiColor = gakkiData.GAKKI_CD == (int)GAKKI_TYPE.NENKAN ? Color.LightCyan : Color.White;
                                    box = new TextBox();
                                    box.CopyFromObject(BASE_BOX, exclude_prop);
                                    box.Border.CopyFromObject(BASE_BOX.Border, exclude_prop);

                                    // Cell names keep the slot letter, not the printed label, so
                                    // HYOTEI_COUNT_A_{term} sits under the header showing the full
                                    // stage number. The names contain HYOTEI_, so SetTextABC
                                    // colours them too.
                                    box.Name = "HYOTEI_COUNT_" + item + "_" + gakkiCd;
                                    box.DataField = box.Name;
                                    box.Top = DEFAULT_CELL_HEAIGHT*kaisu;
                                    box.Left = _leftPos;
                                    box.Width = DEFAULT_CELL_WIDTH;
                                    box.Height = DEFAULT_CELL_HEAIGHT;
                                    box.BackColor = gakkiColor;
                                    box.Visible = true;
                                    box.Border.TopStyle = ((gakkiData.GAKKI_CD == 1) || (gakkiData.GAKKI_CD == 4)) ?
                                                              GrapeCity.ActiveReports.BorderLineStyle.ThickSolid :
                                                              GrapeCity.ActiveReports.BorderLineStyle.Solid;
                                    box.Border.LeftStyle = borderl
                                                               ? GrapeCity.ActiveReports.BorderLineStyle.Double
                                                               : GrapeCity.ActiveReports.BorderLineStyle.Solid;
                                    // 明細に貼り付け
                                    detail.Controls.Add(box);
                                    kaisu++;
                                }
                            }
                            borderl = false;
                            _leftPos += box.Width;
                        }
                    }
                }
                #endregion
            }
            catch (Exception e)
            {
                LoggerWrap.Warning(e.Message, e.StackTrace);
            }
        }

        private void _MakeHeaderOfKodoItiran(CurrentSettingValues setting)
        {
            try
            {
                #region 要素の初期化

                string[] exclude_prop = {"Name"};
                TextBox box = null;
                #endregion

                // Behaviour group follows the same two-row pattern: a 行動の記録 title as wide as the
                // type count, then per type a lower header and cells named
                // KODO_{CUSTOM_TYPE_CD}_{GAKKI_CD}.
                var kodoCount = KodoTypeData.Count();

                // 行動の記録の見出しを出力
                var borderLeft = true;
                {
                    box = new TextBox();
                    box.CopyFromObject(HEAD_BASE_BOX, exclude_prop);
                    box.Border.CopyFromObject(HEAD_BASE_BOX.Border, exclude_prop);
                    box.Name = "HEAD_KODO_TITLE";
                    box.Text = "行動の記録";
                    box.Top = 0;
                    box.Left = _headerLeftPos;
                    box.Width = kodoCount*DEFAULT_CELL_WIDTH;
                    box.Height = DEFAULT_CELL_HEAIGHT;
                    box.Visible = true;
                    box.Border.LeftStyle = borderLeft
                                               ? GrapeCity.ActiveReports.BorderLineStyle.ThickSolid
                                               : GrapeCity.ActiveReports.BorderLineStyle.Solid;
                    // ヘッダーに貼り付け
                    pageHeader.Controls.Add(box);
                    _headerLeftPos += box.Width;
                }
                // 行動記録のタイプ名ヘッダを出力
                foreach (var kodo in KodoTypeData.ToList())
                {
                    var kodoTypeCd = kodo.CUSTOM_TYPE_CD.ToString();
                    var kodoTypeName = kodo.CUSTOM_TYPE_NAME.VerticalWrite();

                    box = new TextBox();
                    box.CopyFromObject(HEAD_BASE_BOX, exclude_prop);
                    box.Border.CopyFromObject(HEAD_BASE_BOX.Border, exclude_prop);
                    box.Name = "HEAD_KODO_TYPE_" + kodoTypeCd;
                    box.Text = kodoTypeName;
                    box.Top = DEFAULT_CELL_HEAIGHT;
                    box.Left = _leftPos;
                    box.Width = DEFAULT_CELL_WIDTH;
                    box.Height = (P_HEAD_BANGO.Height - DEFAULT_CELL_HEAIGHT);
                    box.VerticalAlignment = VerticalTextAlignment.Top;
                    box.MultiLine = true;
                    box.Visible = true;
                    box.Border.LeftStyle = borderLeft
                                               ? GrapeCity.ActiveReports.BorderLineStyle.ThickSolid
                                               : GrapeCity.ActiveReports.BorderLineStyle.Solid;
                    // ヘッダーに貼り付け
                    pageHeader.Controls.Add(box);

                    var gakki = 0;
                    foreach (var gakkiData in _gakkiData.ToList())
                    {
                        if (SettingDispReport.IsDispNenkanHyoka
                            || gakkiData.GAKKI_CD != (int)GAKKI_TYPE.NENKAN)
                        {
                            var gakkiCd = gakkiData.GAKKI_CD.ToString();
                            Color gakkiColor = gakkiData.GAKKI_CD == (int)GAKKI_TYPE.NENKAN ? Color.LightCyan : Color.White;
                            box = new TextBox();
                            box.CopyFromObject(BASE_BOX, exclude_prop);
                            box.Border.CopyFromObject(BASE_BOX.Border, exclude_prop);

                            box.Name = "KODO_" + kodoTypeCd + "_" + gakkiCd;
                            box.DataField = box.Name;
                            box.Top = DEFAULT_CELL_HEAIGHT*gakki;
                            box.Left = _leftPos;
                            box.Width = DEFAULT_CELL_WIDTH;
                            box.Height = DEFAULT_CELL_HEAIGHT;
                            box.BackColor = gakkiColor;
                            box.Visible = true;
                            box.Border.TopStyle = ((gakkiData.GAKKI_CD == 1) || (gakkiData.GAKKI_CD == 4)) ?
                                                      GrapeCity.ActiveReports.BorderLineStyle.ThickSolid :
                                                      GrapeCity.ActiveReports.BorderLineStyle.Solid;
                            box.Border.LeftStyle = borderLeft
                                                       ? GrapeCity.ActiveReports.BorderLineStyle.ThickSolid
                                                       : GrapeCity.ActiveReports.BorderLineStyle.Solid;
                            // 明細に貼り付け
                            detail.Controls.Add(box);
                            gakki++;
                        }
                    }
                    // borderLeft is not set back to true inside this group, so only the first
                    // behaviour type gets the thick left edge.
                    borderLeft = false;
                    _leftPos += box.Width;
                }
            }
            catch (Exception e)
            {
                LoggerWrap.Warning(e.Message, e.StackTrace);
            }
        }

        private void _MakeHeaderOfSyukketuItiran(CurrentSettingValues setting)
        {
            try
            {
                #region 要素の初期化

                string[] exclude_prop = {"Name"};
                TextBox box = null;
                #endregion

                // Attendance group uses the same pattern: a 出欠の記録 title spanning all items, then
                // per item a lower header and one cell per displayed term.
                var syukketuCnt = SyukketuKomokuData.Count();

                // 出欠席記録の見出しを出力
                var borderLeft = true;
                {
                    box = new TextBox();
                    box.CopyFromObject(HEAD_BASE_BOX, exclude_prop);
                    box.Border.CopyFromObject(HEAD_BASE_BOX.Border, exclude_prop);
                    box.Name = "HEAD_SYUKKETU_TITLE";
                    box.Text = "出欠の記録";
                    box.Top = 0;
                    box.Left = _headerLeftPos;
                    box.Width = syukketuCnt*DEFAULT_CELL_WIDTH;
                    box.Height = DEFAULT_CELL_HEAIGHT;
                    box.Visible = true;
                    box.Border.LeftStyle = borderLeft
                                               ? GrapeCity.ActiveReports.BorderLineStyle.ThickSolid
                                               : GrapeCity.ActiveReports.BorderLineStyle.Solid;
                    // ヘッダーに貼り付け
                    pageHeader.Controls.Add(box);
                    _headerLeftPos += box.Width;
                }
                // 出欠項目名ヘッダを出力
                foreach (var syukketu in SyukketuKomokuData.ToList())
                {
                    var komokuCd = syukketu.KOMOKU_CD;
                    var komokuName = syukketu.KOMOKU_NAME.VerticalWrite();

                    box = new TextBox();
                    box.CopyFromObject(HEAD_BASE_BOX, exclude_prop);
                    box.Border.CopyFromObject(HEAD_BASE_BOX.Border, exclude_prop);
                    // The header is HEAD_ plus the item code, and the detail cell is the code, an
                    // underscore and the term code, with no group prefix. SetTextABC applies its
                    // value colouring only if the code itself contains HYOKA_, HYOTEI_ or KODO_.
                    box.Name = "HEAD_" + komokuCd;
                    box.Text = komokuName;
                    box.Top = DEFAULT_CELL_HEAIGHT;
                    box.Left = _leftPos;
                    box.Width = DEFAULT_CELL_WIDTH;
                    box.Height = (P_HEAD_BANGO.Height - DEFAULT_CELL_HEAIGHT);
                    box.VerticalAlignment = VerticalTextAlignment.Top;
                    box.MultiLine = true;
                    box.Visible = true;
                    box.Border.LeftStyle = borderLeft
                                               ? GrapeCity.ActiveReports.BorderLineStyle.ThickSolid
                                               : GrapeCity.ActiveReports.BorderLineStyle.Solid;
                    // ヘッダーに貼り付け
                    pageHeader.Controls.Add(box);

                    var gakki = 0;
                    foreach (var gakkiData in _gakkiData.ToList())
                    {
                        if (SettingDispReport.IsDispNenkanHyoka
                            || gakkiData.GAKKI_CD != (int)GAKKI_TYPE.NENKAN)
                        {
                            var gakkiCd = gakkiData.GAKKI_CD.ToString();
                            Color gakkiColor = gakkiData.GAKKI_CD == (int)GAKKI_TYPE.NENKAN ? Color.LightCyan : Color.White;

                            box = new TextBox();
                            box.CopyFromObject(BASE_BOX, exclude_prop);
                            box.Border.CopyFromObject(BASE_BOX.Border, exclude_prop);

                            box.Name = komokuCd + "_" + gakkiCd;
                            box.DataField = box.Name;
                            box.Top = DEFAULT_CELL_HEAIGHT*gakki;
                            box.Left = _leftPos;
                            box.Width = DEFAULT_CELL_WIDTH;
                            box.Height = DEFAULT_CELL_HEAIGHT;
                            box.BackColor = gakkiColor;
                            box.Visible = true;
                            box.Border.TopStyle = ((gakkiData.GAKKI_CD == 1) || (gakkiData.GAKKI_CD == 4)) ?
                                                      GrapeCity.ActiveReports.BorderLineStyle.ThickSolid :
                                                      GrapeCity.ActiveReports.BorderLineStyle.Solid;

                            box.Border.LeftStyle = borderLeft
                                                       ? GrapeCity.ActiveReports.BorderLineStyle.ThickSolid
                                                       : GrapeCity.ActiveReports.BorderLineStyle.Solid;
                            // 明細に貼り付け
                            detail.Controls.Add(box);
                            gakki++;
                        }
                    }
                    borderLeft = false;
                    _leftPos += box.Width;
                }
            }
            catch (Exception e)
            {
                LoggerWrap.Warning(e.Message, e.StackTrace);
            }
        }

        protected void SetTextABC(ControlCollection cts, string fieldName, Color? cl)
        {
            // Runs during a section's Format event over its controls, touching only TextBoxes. Per
            // box it applies, in order, the stripe colour, the styling for rows with the listed
            // student codes, then value colouring and the ! marker.
            foreach (ARControl ac in cts)
            {
                if (ac is TextBox)
                {
                    var tb = (TextBox) ac;
                    // The stripe colour skips LightCyan cells, so annual rows keep their colour. A
                    // null colour (footer pass) leaves backgrounds unchanged.
                    if (cl != null && tb.BackColor != Color.LightCyan)
                    {
                        tb.BackColor = cl.Value;
                    }
                    // JIDO_CD is the hidden box bound to the JIDO_CD column. For codes 9995 to
                    // 9999 the number box is blanked, each box gets the header background (192,
                    // 255, 255), and top borders are restyled.
                    if (JIDO_CD.Text == 9999.ToString() ||
                        JIDO_CD.Text == 9998.ToString() ||
                        JIDO_CD.Text == 9997.ToString() ||
                        JIDO_CD.Text == 9996.ToString() ||
                        JIDO_CD.Text == 9995.ToString()
                        )
                    {
                        ((TextBox) detail.Controls["SYUSSEKI_BANGO"]).Text = "";
                        tb.BackColor = Color.FromArgb(192, 255, 255);
                        if (JIDO_CD.Text == 9999.ToString())
                        {
                            // For 9999, a thick top border becomes Double and any other becomes
                            // Solid. For 9995 to 9998, Double or thick becomes thick and the rest
                            // become Solid.
                            tb.Border.TopStyle = tb.Border.TopStyle == GrapeCity.ActiveReports.BorderLineStyle.ThickSolid
                                                     ? GrapeCity.ActiveReports.BorderLineStyle.Double
                                                     : GrapeCity.ActiveReports.BorderLineStyle.Solid;
                        }
                        else
                        {
                            tb.Border.TopStyle =
                                (tb.Border.TopStyle == GrapeCity.ActiveReports.BorderLineStyle.Double)
                                || (tb.Border.TopStyle == GrapeCity.ActiveReports.BorderLineStyle.ThickSolid)
                                    ? GrapeCity.ActiveReports.BorderLineStyle.ThickSolid
                                    : GrapeCity.ActiveReports.BorderLineStyle.Solid;
                        }
                    }
                    // Each box has its own try, so an error on one value is logged and the
                    // remaining boxes are still processed.
                    try
                    {
                        // Matches by substring, so HYOKA_COUNT_ and HYOTEI_COUNT_ cells are caught
                        // along with evaluation, grade and behaviour cells.
                        if (tb.Name.Contains("HYOKA_") || tb.Name.Contains("HYOTEI_") || tb.Name.Contains("KODO_"))
                        {
                            if (tb != null && !tb.Value.IsNullValue())
                            {
                                // The fore colour comes from GetColorOfABC applied to the bound
                                // value's string form. Empty text is then shown as -- in black,
                                // overriding that colour.
                                tb.ForeColor = ReportBaseLogic.GetColorOfABC((tb.Value).ToString());
                            }
                            if (tb.Text == "")
                            {
                                tb.Text = "--";
                                tb.ForeColor = Color.Black;
                            }
                        }
                        // A text of ! greys the cell out: the background turns Gray and the text
                        // is cleared. This applies to any TextBox, whatever its name.
                        if (tb.Text == "!")
                        {
                            tb.BackColor = Color.Gray;
                            tb.Text = "";
                        }
                    }
                    catch (Exception e)
                    {
                        LoggerWrap.Warning(e.Message, e.StackTrace);
                    }
                }
            }
        }

        //───────────────────────────────────────

        #region オブジェクトイベント

        private void detail_Format(object sender, EventArgs e)
        {
            try
            {
                // m_Row counts formatted detail rows from 1 and is only incremented here. Odd rows
                // get light grey (239, 239, 239) and even rows white, so the first student is grey
                // and the second white.
                m_Row++;

                var Kanitai_06_Cl = Color.White;
                if ((m_Row%2) == 0)
                {
                    Kanitai_06_Cl = Color.White;
                }
                else
                {
                    Kanitai_06_Cl = Color.FromArgb(239, 239, 239);
                }
                SetTextABC(detail.Controls, "KANITAI_06_", Kanitai_06_Cl);
            }
            catch (Exception exp)
            {
                LoggerWrap.Warning(exp.Message, exp.StackTrace);
            }
        }

        private void reportFooter_Format(object sender, EventArgs e)
        {
            // Footer pass passes no stripe colour, so only the special-row, value-colour and !
            // rules apply to its boxes.
            SetTextABC(reportFooter.Controls, "HEIKN_HAITEN_00_", null);
        }

        private void reportHeader_Format(object sender, EventArgs e)
        {
        }


        //───────────────────────────────────────

        #endregion

        #region イベント
        private void pageHeader_Format(object sender, EventArgs e)
        {
            // Writes the page number, formatted with the invariant culture, into the page-number
            // box, which the designer leaves hidden.
            R_HEAD_BOX_PAEG_NO.Text = PageNumber.ToString(CultureInfo.InvariantCulture);
        }

        private void RptOutputKanten_ReportStart(object sender, EventArgs e)
        {
            // The ReportStart handler only reads IsReduce into a local and changes no report
            // state.
            var p = IsReduce;
        }

        #endregion

        #region Windows フォーム デザイナ生成コード

        #region 初期化

        protected override void Dispose(bool disposing)
        {
            base.Dispose(disposing);
        }

        //メモ : 以下のプロシージャはレポート デザイナで必要です。
        //レポート デザイナを使用して変更できます。
        //コード エディタを使用して変更しないでください。
        private void InitializeComponent()
        {
            System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof (RptTuutiGakusyuJyokyoItiran));
			this.pageHeader = new GrapeCity.ActiveReports.SectionReportModel.PageHeader();
			this.P_HEAD_DUMMY_1 = new GrapeCity.ActiveReports.SectionReportModel.TextBox();
			this.P_HEAD_BANGO = new GrapeCity.ActiveReports.SectionReportModel.TextBox();
			this.P_HEAD_JIDO_NAME = new GrapeCity.ActiveReports.SectionReportModel.TextBox();
			this.HEAD_BASE_BOX = new GrapeCity.ActiveReports.SectionReportModel.TextBox();
			this.P_HEAD_GAKKI = new GrapeCity.ActiveReports.SectionReportModel.TextBox();
			this.BASE_BOX = new GrapeCity.ActiveReports.SectionReportModel.TextBox();
			this.MAKER_POS = new GrapeCity.ActiveReports.SectionReportModel.TextBox();
			this.detail = new GrapeCity.ActiveReports.SectionReportModel.Detail();
			this.JIDO_CD = new GrapeCity.ActiveReports.SectionReportModel.TextBox();
			this.pageFooter = new GrapeCity.ActiveReports.SectionReportModel.PageFooter();
			this.reportHeader = new GrapeCity.ActiveReports.SectionReportModel.ReportHeader();
			this.R_HEAD_LABEL_NO = new GrapeCity.ActiveReports.SectionReportModel.Label();
			this.R_HEAD_BOX_PAEG_NO = new GrapeCity.ActiveReports.SectionReportModel.TextBox();
			this.reportFooter = new GrapeCity.ActiveReports.SectionReportModel.ReportFooter();
			this.R_HEAD_BOX_TEACHER_NAME = new GrapeCity.ActiveReports.SectionReportModel.TextBox();
			this.R_HEAD_LABEL_TEACHER_NAME = new GrapeCity.ActiveReports.SectionReportModel.TextBox();
			this.R_HEAD_LABEL_TITLE = new GrapeCity.ActiveReports.SectionReportModel.TextBox();
			this.R_HEAD_BOX_JIDO_NAME = new GrapeCity.ActiveReports.SectionReportModel.TextBox();
			this.R_HEAD_STAMP_1 = new GrapeCity.ActiveReports.SectionReportModel.TextBox();
			this.R_HEAD_STAMP_2 = new GrapeCity.ActiveReports.SectionReportModel.TextBox();
			this.R_HEAD_STAMP_3 = new GrapeCity.ActiveReports.SectionReportModel.TextBox();
			this.R_HEAD_STAMP_4 = new GrapeCity.ActiveReports.SectionReportModel.TextBox();
			((System.ComponentModel.ISupportInitialize)(this.P_HEAD_DUMMY_1)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.P_HEAD_BANGO)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.P_HEAD_JIDO_NAME)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.HEAD_BASE_BOX)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.P_HEAD_GAKKI)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.BASE_BOX)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.MAKER_POS)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.JIDO_CD)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.R_HEAD_LABEL_NO)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.R_HEAD_BOX_PAEG_NO)).BeginInit();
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
            this.P_HEAD_DUMMY_1,
            this.P_HEAD_BANGO,
            this.P_HEAD_JIDO_NAME,
            this.HEAD_BASE_BOX,
            this.P_HEAD_GAKKI,
            this.BASE_BOX,
            this.MAKER_POS});
			this.pageHeader.Height = 2F;
			this.pageHeader.Name = "pageHeader";
			this.pageHeader.Format += new System.EventHandler(this.pageHeader_Format);
			// 
			// P_HEAD_DUMMY_1
			// 
			this.P_HEAD_DUMMY_1.Border.BottomStyle = GrapeCity.ActiveReports.BorderLineStyle.Solid;
			this.P_HEAD_DUMMY_1.Border.LeftStyle = GrapeCity.ActiveReports.BorderLineStyle.Solid;
			this.P_HEAD_DUMMY_1.Border.RightStyle = GrapeCity.ActiveReports.BorderLineStyle.Solid;
			this.P_HEAD_DUMMY_1.Border.TopStyle = GrapeCity.ActiveReports.BorderLineStyle.Solid;
			this.P_HEAD_DUMMY_1.CanGrow = false;
			this.P_HEAD_DUMMY_1.Height = 1.8F;
			this.P_HEAD_DUMMY_1.Left = 0.2755907F;
			this.P_HEAD_DUMMY_1.MultiLine = false;
			this.P_HEAD_DUMMY_1.Name = "P_HEAD_DUMMY_1";
			this.P_HEAD_DUMMY_1.Style = "background-color: #C0FFFF; font-family: ＭＳ 明朝; font-size: 9.75pt; text-align: center;" +
				" vertical-align: middle; white-space: nowrap";
			this.P_HEAD_DUMMY_1.Text = null;
			this.P_HEAD_DUMMY_1.Top = 0F;
			this.P_HEAD_DUMMY_1.Width = 1.771654F;
			// 
			// P_HEAD_BANGO
			// 
			this.P_HEAD_BANGO.Border.BottomStyle = GrapeCity.ActiveReports.BorderLineStyle.Solid;
			this.P_HEAD_BANGO.Border.LeftStyle = GrapeCity.ActiveReports.BorderLineStyle.Solid;
			this.P_HEAD_BANGO.Border.RightStyle = GrapeCity.ActiveReports.BorderLineStyle.Solid;
			this.P_HEAD_BANGO.Border.TopStyle = GrapeCity.ActiveReports.BorderLineStyle.Solid;
			this.P_HEAD_BANGO.CanGrow = false;
			this.P_HEAD_BANGO.Height = 2F;
			this.P_HEAD_BANGO.Left = 0F;
			this.P_HEAD_BANGO.Name = "P_HEAD_BANGO";
			this.P_HEAD_BANGO.Style = "background-color: #C0FFFF; font-family: ＭＳ 明朝; font-size: 9.75pt; text-align: cent" +
				"er; vertical-align: middle; white-space: inherit; ddo-font-vertical: true";
			this.P_HEAD_BANGO.Text = "番号";
			this.P_HEAD_BANGO.Top = 0F;
			this.P_HEAD_BANGO.Width = 0.2755905F;
			// 
			// P_HEAD_JIDO_NAME
			// 
			this.P_HEAD_JIDO_NAME.Border.BottomStyle = GrapeCity.ActiveReports.BorderLineStyle.Solid;
			this.P_HEAD_JIDO_NAME.Border.LeftStyle = GrapeCity.ActiveReports.BorderLineStyle.Solid;
			this.P_HEAD_JIDO_NAME.Border.RightStyle = GrapeCity.ActiveReports.BorderLineStyle.Solid;
			this.P_HEAD_JIDO_NAME.Border.TopStyle = GrapeCity.ActiveReports.BorderLineStyle.Solid;
			this.P_HEAD_JIDO_NAME.CanGrow = false;
			this.P_HEAD_JIDO_NAME.Height = 0.1968504F;
			this.P_HEAD_JIDO_NAME.Left = 0.2755906F;
			this.P_HEAD_JIDO_NAME.MultiLine = false;
			this.P_HEAD_JIDO_NAME.Name = "P_HEAD_JIDO_NAME";
			this.P_HEAD_JIDO_NAME.Style = "background-color: #C0FFFF; font-family: ＭＳ 明朝; font-size: 9.75pt; text-align: cent" +
				"er; vertical-align: middle; white-space: nowrap";
			this.P_HEAD_JIDO_NAME.Text = "児童名";
			this.P_HEAD_JIDO_NAME.Top = 1.8F;
			this.P_HEAD_JIDO_NAME.Width = 1.181102F;
			// 
			// HEAD_BASE_BOX
			// 
			this.HEAD_BASE_BOX.Border.BottomStyle = GrapeCity.ActiveReports.BorderLineStyle.Solid;
			this.HEAD_BASE_BOX.Border.LeftStyle = GrapeCity.ActiveReports.BorderLineStyle.Solid;
			this.HEAD_BASE_BOX.Border.RightStyle = GrapeCity.ActiveReports.BorderLineStyle.Solid;
			this.HEAD_BASE_BOX.Border.TopStyle = GrapeCity.ActiveReports.BorderLineStyle.Solid;
			this.HEAD_BASE_BOX.CanGrow = false;
			this.HEAD_BASE_BOX.Height = 0.3251969F;
			this.HEAD_BASE_BOX.Left = 2.047244F;
			this.HEAD_BASE_BOX.MultiLine = false;
			this.HEAD_BASE_BOX.Name = "HEAD_BASE_BOX";
			this.HEAD_BASE_BOX.Style = "background-color: #C0FFFF; font-family: ＭＳ 明朝; font-size: 9.75pt; text-align: cent" +
				"er; vertical-align: middle; white-space: inherit; ddo-font-vertical: none";
			this.HEAD_BASE_BOX.Text = null;
			this.HEAD_BASE_BOX.Top = 0F;
			this.HEAD_BASE_BOX.Visible = false;
			this.HEAD_BASE_BOX.Width = 0.746063F;
			// 
			// P_HEAD_GAKKI
			// 
			this.P_HEAD_GAKKI.Border.BottomStyle = GrapeCity.ActiveReports.BorderLineStyle.Solid;
			this.P_HEAD_GAKKI.Border.LeftStyle = GrapeCity.ActiveReports.BorderLineStyle.Solid;
			this.P_HEAD_GAKKI.Border.RightStyle = GrapeCity.ActiveReports.BorderLineStyle.Solid;
			this.P_HEAD_GAKKI.Border.TopStyle = GrapeCity.ActiveReports.BorderLineStyle.Solid;
			this.P_HEAD_GAKKI.CanGrow = false;
			this.P_HEAD_GAKKI.Height = 0.1968504F;
			this.P_HEAD_GAKKI.Left = 1.456693F;
			this.P_HEAD_GAKKI.MultiLine = false;
			this.P_HEAD_GAKKI.Name = "P_HEAD_GAKKI";
			this.P_HEAD_GAKKI.Style = "background-color: #C0FFFF; font-family: ＭＳ 明朝; font-size: 9.75pt; text-align: cent" +
				"er; vertical-align: middle; white-space: nowrap";
			this.P_HEAD_GAKKI.Text = "学期";
			this.P_HEAD_GAKKI.Top = 1.8F;
			this.P_HEAD_GAKKI.Width = 0.5905512F;
			// 
			// BASE_BOX
			// 
			this.BASE_BOX.Border.BottomStyle = GrapeCity.ActiveReports.BorderLineStyle.Solid;
			this.BASE_BOX.Border.LeftStyle = GrapeCity.ActiveReports.BorderLineStyle.Solid;
			this.BASE_BOX.Border.RightStyle = GrapeCity.ActiveReports.BorderLineStyle.Solid;
			this.BASE_BOX.Border.TopStyle = GrapeCity.ActiveReports.BorderLineStyle.Solid;
			this.BASE_BOX.CanGrow = false;
			this.BASE_BOX.Height = 0.3251969F;
			this.BASE_BOX.Left = 2.047244F;
			this.BASE_BOX.MultiLine = false;
			this.BASE_BOX.Name = "BASE_BOX";
			this.BASE_BOX.Style = "font-family: ＭＳ 明朝; font-size: 9.75pt; text-align: center; vertical-align: middle;" +
				" white-space: inherit; ddo-font-vertical: none";
			this.BASE_BOX.Text = null;
			this.BASE_BOX.Top = 0.3251969F;
			this.BASE_BOX.Visible = false;
			this.BASE_BOX.Width = 0.7460632F;
			// 
			// MAKER_POS
			// 
			this.MAKER_POS.Border.BottomStyle = GrapeCity.ActiveReports.BorderLineStyle.Solid;
			this.MAKER_POS.Border.LeftStyle = GrapeCity.ActiveReports.BorderLineStyle.Solid;
			this.MAKER_POS.Border.RightStyle = GrapeCity.ActiveReports.BorderLineStyle.Solid;
			this.MAKER_POS.Border.TopStyle = GrapeCity.ActiveReports.BorderLineStyle.Solid;
			this.MAKER_POS.CanGrow = false;
			this.MAKER_POS.Height = 0.1688976F;
			this.MAKER_POS.Left = 2.047244F;
			this.MAKER_POS.MultiLine = false;
			this.MAKER_POS.Name = "MAKER_POS";
			this.MAKER_POS.Style = "background-color: Red; font-size: 10pt; text-align: center; vertical-align: middle;" +
				" white-space: inherit; ddo-font-vertical: none";
			this.MAKER_POS.Text = "位置";
			this.MAKER_POS.Top = 0.07283464F;
			this.MAKER_POS.Visible = false;
			this.MAKER_POS.Width = 0.7460632F;
			// 
			// detail
			// 
			this.detail.Controls.AddRange(new GrapeCity.ActiveReports.SectionReportModel.ARControl[] {
            this.JIDO_CD});
			this.detail.Height = 0.2418636F;
			this.detail.Name = "detail";
			this.detail.Format += new System.EventHandler(this.detail_Format);
			// 
			// JIDO_CD
			// 
			this.JIDO_CD.Border.BottomStyle = GrapeCity.ActiveReports.BorderLineStyle.Solid;
			this.JIDO_CD.Border.LeftStyle = GrapeCity.ActiveReports.BorderLineStyle.Solid;
			this.JIDO_CD.Border.RightStyle = GrapeCity.ActiveReports.BorderLineStyle.Solid;
			this.JIDO_CD.Border.TopStyle = GrapeCity.ActiveReports.BorderLineStyle.Solid;
			this.JIDO_CD.CanGrow = false;
			this.JIDO_CD.DataField = "JIDO_CD";
			this.JIDO_CD.Height = 0.2314961F;
			this.JIDO_CD.Left = 0F;
			this.JIDO_CD.MultiLine = false;
			this.JIDO_CD.Name = "JIDO_CD";
			this.JIDO_CD.Style = "font-family: ＭＳ 明朝; font-size: 9.75pt; text-align: center; vertical-align: middle;" +
				" white-space: inherit; ddo-font-vertical: none";
			this.JIDO_CD.Text = null;
			this.JIDO_CD.Top = 0F;
			this.JIDO_CD.Visible = false;
			this.JIDO_CD.Width = 0.7460632F;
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
            this.R_HEAD_LABEL_NO,
            this.R_HEAD_BOX_PAEG_NO,
            this.R_HEAD_BOX_TEACHER_NAME,
            this.R_HEAD_LABEL_TEACHER_NAME,
            this.R_HEAD_LABEL_TITLE,
            this.R_HEAD_BOX_JIDO_NAME,
            this.R_HEAD_STAMP_1,
            this.R_HEAD_STAMP_2,
            this.R_HEAD_STAMP_3,
            this.R_HEAD_STAMP_4});
			this.reportHeader.Height = 0.7086614F;
			this.reportHeader.Name = "reportHeader";
			this.reportHeader.Format += new System.EventHandler(this.reportHeader_Format);
			// 
			// R_HEAD_LABEL_NO
			// 
			this.R_HEAD_LABEL_NO.Height = 0.2937008F;
			this.R_HEAD_LABEL_NO.HyperLink = null;
			this.R_HEAD_LABEL_NO.Left = 5.215353F;
			this.R_HEAD_LABEL_NO.Name = "R_HEAD_LABEL_NO";
			this.R_HEAD_LABEL_NO.Style = "font-family: ＭＳ 明朝; font-size: 12pt";
			this.R_HEAD_LABEL_NO.Text = "No.";
			this.R_HEAD_LABEL_NO.Top = 0.1669291F;
			this.R_HEAD_LABEL_NO.Visible = false;
			this.R_HEAD_LABEL_NO.Width = 0.3125992F;
			// 
			// R_HEAD_BOX_PAEG_NO
			// 
			this.R_HEAD_BOX_PAEG_NO.CanGrow = false;
			this.R_HEAD_BOX_PAEG_NO.Height = 0.5905511F;
			this.R_HEAD_BOX_PAEG_NO.Left = 5.590551F;
			this.R_HEAD_BOX_PAEG_NO.MultiLine = false;
			this.R_HEAD_BOX_PAEG_NO.Name = "R_HEAD_BOX_PAEG_NO";
			this.R_HEAD_BOX_PAEG_NO.Style = "color: Black; font-size: 12pt; text-align: center; vertical-align: middle; white-s" +
				"pace: nowrap";
			this.R_HEAD_BOX_PAEG_NO.Text = null;
			this.R_HEAD_BOX_PAEG_NO.Top = -3.552714E-15F;
			this.R_HEAD_BOX_PAEG_NO.Visible = false;
			this.R_HEAD_BOX_PAEG_NO.Width = 0.4133841F;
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
			this.R_HEAD_LABEL_TEACHER_NAME.Left = 2.362203F;
			this.R_HEAD_LABEL_TEACHER_NAME.MultiLine = false;
			this.R_HEAD_LABEL_TEACHER_NAME.Name = "R_HEAD_LABEL_TEACHER_NAME";
			this.R_HEAD_LABEL_TEACHER_NAME.Style = "color: Black; font-family: ＭＳ 明朝; font-size: 9.75pt; text-align: center; ve" +
				"rtical-align: middle; white-space: nowrap";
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
			this.R_HEAD_LABEL_TITLE.Text = "学習状況一覧表";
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
			this.R_HEAD_BOX_JIDO_NAME.Left = 2.362203F;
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
			this.R_HEAD_STAMP_2.Left = 5.984247F;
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
			// RptTuutiGakusyuJyokyoItiran
			// 
			this.MasterReport = false;
			this.PageSettings.DefaultPaperSize = false;
			this.PageSettings.Margins.Bottom = 0.3937008F;
			this.PageSettings.Margins.Left = 0.492126F;
			this.PageSettings.Margins.Right = 0.25F;
			this.PageSettings.Margins.Top = 0.3937008F;
			this.PageSettings.Orientation = GrapeCity.ActiveReports.Document.Section.PageOrientation.Landscape;
			this.PageSettings.PaperHeight = 16.53543F;
			this.PageSettings.PaperKind = System.Drawing.Printing.PaperKind.A3;
			this.PageSettings.PaperWidth = 11.69291F;
			this.PrintWidth = 11.69291F;
			this.Sections.Add(this.reportHeader);
			this.Sections.Add(this.pageHeader);
			this.Sections.Add(this.detail);
			this.Sections.Add(this.pageFooter);
			this.Sections.Add(this.reportFooter);
			this.StyleSheet.Add(new DDCssLib.StyleSheetRule("font-style: normal; text-decoration: none; font-weight: normal; font-size: 10pt" +
						"; color: Black; font-family: MS UI Gothic; ddo-char-set: 128", "Normal"));
			this.StyleSheet.Add(new DDCssLib.StyleSheetRule("font-size: 16pt; font-weight: bold", "Heading1", "Normal"));
			this.StyleSheet.Add(new DDCssLib.StyleSheetRule("font-size: 14pt; font-weight: bold", "Heading2", "Normal"));
			this.StyleSheet.Add(new DDCssLib.StyleSheetRule("font-size: 13pt; font-weight: bold", "Heading3", "Normal"));
			this.ReportStart += new System.EventHandler(this.RptOutputKanten_ReportStart);
			((System.ComponentModel.ISupportInitialize)(this.P_HEAD_DUMMY_1)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.P_HEAD_BANGO)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.P_HEAD_JIDO_NAME)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.HEAD_BASE_BOX)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.P_HEAD_GAKKI)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.BASE_BOX)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.MAKER_POS)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.JIDO_CD)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.R_HEAD_LABEL_NO)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.R_HEAD_BOX_PAEG_NO)).EndInit();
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
        /// Sections built by InitializeComponent. The builders add dynamic boxes to pageHeader and
        /// detail, and the Format handlers walk detail.Controls and reportFooter.Controls.
        /// </summary>
        private GrapeCity.ActiveReports.SectionReportModel.PageHeader pageHeader;
        private GrapeCity.ActiveReports.SectionReportModel.Detail detail;
        private GrapeCity.ActiveReports.SectionReportModel.PageFooter pageFooter;
        private GrapeCity.ActiveReports.SectionReportModel.ReportHeader reportHeader;
        private GrapeCity.ActiveReports.SectionReportModel.ReportFooter reportFooter;
        private GrapeCity.ActiveReports.SectionReportModel.TextBox P_HEAD_DUMMY_1;
        /// <summary>
        /// P_HEAD_BANGO gives the Left and Width of each student's number box. Its Height (2
        /// inches) fixes every lower header at Height minus 0.25.
        /// </summary>
        private GrapeCity.ActiveReports.SectionReportModel.TextBox P_HEAD_BANGO;
        private GrapeCity.ActiveReports.SectionReportModel.TextBox P_HEAD_JIDO_NAME;
        /// <summary>
        /// HEAD_BASE_BOX is the hidden template for header boxes; each dynamic header is copied
        /// from it and then made visible.
        /// </summary>
        private GrapeCity.ActiveReports.SectionReportModel.TextBox HEAD_BASE_BOX;
        private GrapeCity.ActiveReports.SectionReportModel.Label R_HEAD_LABEL_NO;
        /// <summary>
        /// Target of pageHeader_Format's page number, although the box sits in the report header
        /// section.
        /// </summary>
        private GrapeCity.ActiveReports.SectionReportModel.TextBox R_HEAD_BOX_PAEG_NO;
        /// <summary>
        /// P_HEAD_GAKKI supplies the x and width of the term label column in each student block.
        /// </summary>
        private GrapeCity.ActiveReports.SectionReportModel.TextBox P_HEAD_GAKKI;
        /// <summary>
        /// BASE_BOX is the hidden template for detail cells; copies take its font, alignment and
        /// borders, then get their own position, colour and visibility.
        /// </summary>
        private GrapeCity.ActiveReports.SectionReportModel.TextBox BASE_BOX;
        /// <summary>
        /// MAKER_POS stays hidden; only its Left is read, as the starting x of the dynamic columns.
        /// </summary>
        private GrapeCity.ActiveReports.SectionReportModel.TextBox MAKER_POS;
        /// <summary>
        /// JIDO_CD is hidden and bound to the JIDO_CD column. SetTextABC compares its text to
        /// choose the special-row styling.
        /// </summary>
        private GrapeCity.ActiveReports.SectionReportModel.TextBox JIDO_CD;
        /// <summary>
        /// Filled from the cache's login teacher name in MakeHeaderDetailObject.
        /// </summary>
        private GrapeCity.ActiveReports.SectionReportModel.TextBox R_HEAD_BOX_TEACHER_NAME;
        private GrapeCity.ActiveReports.SectionReportModel.TextBox R_HEAD_LABEL_TEACHER_NAME;
        private GrapeCity.ActiveReports.SectionReportModel.TextBox R_HEAD_LABEL_TITLE;
        /// <summary>
        /// Filled with the class name from the cache's left-navigation info, although the designer
        /// text reads 児童名.
        /// </summary>
        private GrapeCity.ActiveReports.SectionReportModel.TextBox R_HEAD_BOX_JIDO_NAME;
        private GrapeCity.ActiveReports.SectionReportModel.TextBox R_HEAD_STAMP_1;
        private GrapeCity.ActiveReports.SectionReportModel.TextBox R_HEAD_STAMP_2;
        private GrapeCity.ActiveReports.SectionReportModel.TextBox R_HEAD_STAMP_3;
        private GrapeCity.ActiveReports.SectionReportModel.TextBox R_HEAD_STAMP_4;

        #endregion
    }
}
