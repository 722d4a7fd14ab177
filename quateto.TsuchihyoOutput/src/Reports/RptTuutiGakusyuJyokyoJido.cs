/*
 * Builds a class-wide evaluation sheet as an ActiveReports section report whose term columns are
 * generated at runtime: for every student in JidoData, one column per term is added to the page
 * header and to the detail row. Callers construct the report, set JidoData and SettingDispReport
 * (and optionally DefaultPageWidth), then call MakeHeaderDetailObject before running it. That call
 * fixes the term list and moves the shared _leftPos cursor across the page as columns are added.
 * While the report runs, the group-header and detail Format events read bound COLUMNS_TYPE text to
 * set borders, alignment, ABC colours and cell shading, passing one-row state through
 * _isDelimitBox.
 */
namespace quateto.TsuchihyoOutput.Reports
{
    using System;
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.Data;
    using System.Drawing;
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

    /// <summary>報告書_学習状況一覧表（児童）帳票</summary>
    public class RptTuutiGakusyuJyokyoJido : SectionReport
    {
        /// <summary>セルの既定の幅</summary>
        private const float DEFAULT_CELL_WIDTH = 0.28f;

        /// <summary>セルの既定の高さ</summary>
        private const float DEFAULT_CELL_HEAIGHT = 0.25f;

        /// <summary>観点の幅</summary>
        private const float KANTEN_WIDTH = 0.35f;

        /// <summary>行の高さ</summary>
        private const float ROW_HEIGHT = 0.5f;

        /// <summary>カンテンの必要とされる数</summary>
        private const float KANTEN_COUNT = 6f;

        /// <summary>カンテンの既定でして設けられた数</summary>
        private const float KANTEN_DEF = 3f;

        /// <summary>既定の計算時に必要とされる幅</summary>
        private const float DEF_WIDTH = 0.35f;

        /// <summary>行カウンタ</summary>
        private int m_Row;

        /// <summary>範囲の区切りホルダー</summary>
        private bool _isDelimitBox;

        /// <summary>X位置</summary>
        private float _leftPos;

        /// <summary>X位置のヘッダ初期値</summary>
        private float _headerLeftPos;

        /// <summary>Y位置</summary>
        private float _topPos;

        /// <summary>対象学期</summary>
        private List<GakkiData> _gakkiData;

        /// <summary>対象学期数</summary>
        private int _gakkiCount;

        /// <summary>明細にどれぐらい必要なのか</summary>
        private float _detailHeight;

        /// <summary>明細</summary>
        private Detail detail;

        /// <summary>
        /// Invisible, zero-height footer; no handler is attached to it.
        /// </summary>
        private PageFooter pageFooter;

        private ReportHeader reportHeader;

        private ReportFooter reportFooter;

        private TextBox P_HEAD_DUMMY_1;

        /// <summary>
        /// Page-header cell whose Height is reused as the height of each generated number cell and
        /// attendance row, and whose Width spans the two left label columns.
        /// </summary>
        private TextBox P_HEAD_BANGO;

        /// <summary>
        /// Its Width (0.2755905 in the designer) is the unit width of each generated term column; a
        /// student's block is this width times _gakkiCount.
        /// </summary>
        private TextBox P_HEAD_JIDO_NAME;

        private Label R_HEAD_LABEL_NO;

        /// <summary>
        /// Receives the page number in pageHeader_Format.
        /// </summary>
        private TextBox R_HEAD_BOX_PAEG_NO;

        /// <summary>
        /// Its Height is reused for every generated term-name cell.
        /// </summary>
        private TextBox P_HEAD_GAKKI;

        /// <summary>
        /// Hidden template: every generated TextBox copies its properties and border from here,
        /// except Name.
        /// </summary>
        private TextBox BASE_BOX;

        /// <summary>
        /// Hidden marker whose Left is the x position where the first student's columns start.
        /// </summary>
        private TextBox MAKER_POS;

        private PageHeader pageHeader;

        private TextBox HEAD_BASE_BOX;

        private GroupHeader groupHeader1;

        /// <summary>
        /// Bound to COLUMNS_NAME; groupHeader_Format stretches its height so it covers the group's
        /// rows.
        /// </summary>
        private TextBox COLUMNS_NAME;

        private GroupFooter groupFooter1;

        private TextBox SUB_COLUMNS_NAME;

        /// <summary>
        /// Bound row count for the group, parsed in groupHeader_Format.
        /// </summary>
        private TextBox SUB_COLUMNS_COUNT;

        /// <summary>
        /// Hidden, bound to COLUMNS_TYPE in each detail record; SetTextABC reads it to choose the
        /// alignment of SUB_COLUMNS_NAME.
        /// </summary>
        private TextBox COLUMNS_TYPE;

        /// <summary>
        /// Hidden copy of the group key COLUMNS_TYPE; its text picks double versus thick rules and
        /// decides whether values get ABC colouring.
        /// </summary>
        private TextBox GROUP_COLUMNS_TYPE;

        private TextBox R_HEAD_BOX_TEACHER_NAME;

        private TextBox R_HEAD_LABEL_TEACHER_NAME;

        private TextBox R_HEAD_LABEL_TITLE;

        private TextBox R_HEAD_BOX_JIDO_NAME;

        private TextBox R_HEAD_STAMP_1;

        private TextBox R_HEAD_STAMP_2;

        private TextBox R_HEAD_STAMP_3;

        private TextBox R_HEAD_STAMP_4;

        /// <summary>処理中の対象となる学期</summary>
        private GakkiData[] _gakkiList = new GakkiData[]
                                        {
                                            new GakkiData { GAKKI_TYPE_CD = 3, GAKKI_CD = 1, GAKKI_NAME = "1学期" },
                                            new GakkiData { GAKKI_TYPE_CD = 3, GAKKI_CD = 2, GAKKI_NAME = "2学期" },
                                            new GakkiData { GAKKI_TYPE_CD = 3, GAKKI_CD = 3, GAKKI_NAME = "3学期" },
                                            new GakkiData { GAKKI_TYPE_CD = 3, GAKKI_CD = 9, GAKKI_NAME = "年間" },
                                            new GakkiData { GAKKI_TYPE_CD = 2, GAKKI_CD = 4, GAKKI_NAME = "前期" },
                                            new GakkiData { GAKKI_TYPE_CD = 2, GAKKI_CD = 5, GAKKI_NAME = "後期" },
                                            new GakkiData { GAKKI_TYPE_CD = 2, GAKKI_CD = 9, GAKKI_NAME = "年間" }
                                        };

        /// <summary>共通ロジック</summary>
        private FormCommonLogic FormCommonLogic = new FormCommonLogic();

        /// <summary>報告共通</summary>
        /// <remarks>各種報告向けの共通</remarks>
        private ReportBaseLogic ReportBaseLogic = new ReportBaseLogic(BLCLSID.ReportBaseLogic);

        #region プロパティ

        /// <summary>データソースの既定の幅情報プロパティ</summary>
        public float? DefaultPageWidth { get; set; }

        /// <summary>児童情報リストプロパティ</summary>
        public List<JidoData> JidoData { get; set; }

        /// <summary>教科保持、かんてん評価情報リストプロパティ</summary>
        public List<KyokaHasKantenData> KyokaHasKantenData { get; set; }

        /// <summary>評価情報リストプロパティ</summary>
        public List<UserCustomKomokuData> KodoTypeData { get; set; }

        /// <summary>出欠記録情報リストプロパティ</summary>
        public List<SyukketuKomokuDataList> SyukketuKomokuData { get; set; }

        /// <summary>縮小かどうか</summary>
        public bool IsReduce { get; set; }

        /// <summary>タイトルプロパティ</summary>
        public string TitleName { get; set; }

        /// <summary>平均得点テーブルプロパティ</summary>
        public System.Data.DataTable dtHeikinTokuten { get; set; }

        /// <summary>設定変数</summary>
        public RightNaviInfo SettingDispReport { get; set; }
        #endregion

        /// <summary>コンストラクタ</summary>
        public RptTuutiGakusyuJyokyoJido()
        {
            // Only the designer-defined controls exist after this; MakeHeaderDetailObject must run
            // before the report is run so that the per-student columns exist.
            this.InitializeComponent();
        }

        /// <summary>児童名を書いていく要素の初期設定</summary>
        public void MakeHeaderDetailObject(CurrentSettingValues setting, AppCache hanamaruCache)
        {
            // Exceptions are logged as warnings and not rethrown, so a failure leaves a partly
            // built layout instead of stopping the report.
            try
            {
                // Keeps only the terms of the selected system: GakkiseiCd 3 gives codes 1, 2, 3, 9
                // (four entries) and 2 gives 4, 5, 9 (three entries).
                this._gakkiData = this._gakkiList.Where(q => q.GAKKI_TYPE_CD == setting.GakkiseiCd).ToList();
                this._gakkiCount = this._gakkiData.Count();
                this._detailHeight = this._gakkiData.Count();
                // When yearly evaluation is hidden, one row fewer is reserved; for example, four
                // terms minus one gives 3 × 0.25 = 0.75 in of detail height.
                if (!this.SettingDispReport.IsDispNenkanHyoka)
                {
                    this._detailHeight--;
                }

                this.detail.Height = this._detailHeight * DEFAULT_CELL_HEAIGHT;

                // _leftPos starts at the marker and is advanced by _MakeHeaderOfJido, so
                // afterwards it holds the right edge of the last student's columns.
                this._leftPos = this.MAKER_POS.Left;
                this._headerLeftPos = this._leftPos;
                this._topPos = 0;

                // Must follow the assignments above, because it decrements _gakkiCount and reads
                // _gakkiData and _leftPos; calling it a second time would add duplicate controls
                // and decrement the count again.
                this._MakeHeaderOfJido();

                // A preset width wins; otherwise the width is derived from the generated columns
                // and stored, so later runs that share DefaultPageWidth reuse it.
                if (this.DefaultPageWidth != null)
                {
                    this.PrintWidth = (float)this.DefaultPageWidth;
                }
                else
                {
                    // Worked case: two students in the two-term system with yearly hidden have 2
                    // columns each, so _leftPos = 2.0756 + 4 × 0.2756 ≈ 3.178 and the width is ≈
                    // 3.458 in, which is below the 19.25 cm floor and is raised to it.
                    this.PrintWidth = this._leftPos + 0.28f;
                    if (this.PrintWidth < CmToInch(19.25f))
                    {
                        this.PrintWidth = CmToInch(19.25f);
                    }

                    this.DefaultPageWidth = this.PrintWidth;
                }

                // 教科名
                this.COLUMNS_NAME.Width = this.P_HEAD_JIDO_NAME.Width;
                this.COLUMNS_NAME.BackColor = Color.FromArgb(192, 255, 255);
                this.COLUMNS_NAME.Left = 0;

                // 領域名称
                this.SUB_COLUMNS_NAME.BackColor = this.COLUMNS_NAME.BackColor;
                // Left 1.8 in width 2.0756 − 0.2756 = 1.8 in, so the group label and row label
                // together end exactly where the first student column begins.
                this.SUB_COLUMNS_NAME.Width = this.P_HEAD_BANGO.Width - this.P_HEAD_JIDO_NAME.Width;
                this.SUB_COLUMNS_NAME.Left = this.P_HEAD_JIDO_NAME.Width;

                // Header
                this.R_HEAD_BOX_TEACHER_NAME.Text = hanamaruCache.LoginInfo.TEACHER_NAME;
                this.R_HEAD_BOX_JIDO_NAME.Text = hanamaruCache.LeftNaviInfo.CLASS_NAME;
            }
            catch (Exception e)
            {
                LoggerWrap.Warning(e.Message, e.StackTrace);
            }
        }

        /// <summary>児童ごとのヘッダと明細項目を生成する</summary>
        private void _MakeHeaderOfJido()
        {
            try
            {
                // Drops the yearly column from the per-student width; the term loop below skips
                // the NENKAN entry under the same condition, so the widths match.
                if (!this.SettingDispReport.IsDispNenkanHyoka)
                {
                    this._gakkiCount--;
                }

                TextBox textBox = null;
                string[] exceptArray = new string[] { "Name" };
                int idx = 0;

                // Each student adds a number cell and a name cell in the page header, spanning all
                // its term columns, followed by one header cell and one detail value cell per
                // term.
                foreach (JidoData jidoData in this.JidoData.ToList())
                {
                    // Alternates white and light grey by student position, giving striped column
                    // blocks.
                    Color BackColor = idx % 2 == 0 ? Color.White : Color.FromArgb(239, 239, 239);

                    string no = jidoData.SYUSSEKI_BANGO.ToString() ?? "";
                    // Rows whose JIDO_CD is 9995 to 9999 get the cyan header colour and no
                    // attendance number.
                    if (jidoData.JIDO_CD == 9999 ||
                        jidoData.JIDO_CD == 9998 ||
                        jidoData.JIDO_CD == 9997 ||
                        jidoData.JIDO_CD == 9996 ||
                        jidoData.JIDO_CD == 9995)
                    {
                        BackColor = Color.FromArgb(192, 255, 255);
                        no = "";
                    }

                    string jidoID = jidoData.JIDO_CD.ToString();

                    // 番号
                    textBox = new TextBox();
                    // Copies the hidden template's style and border; Name is excluded so each copy
                    // can take its own unique name.
                    textBox.CopyFromObject(this.BASE_BOX, exceptArray);
                    textBox.Border.CopyFromObject(this.BASE_BOX.Border, exceptArray);
                    textBox.Name = "HEAD_SYUSSEKI_BANGO_" + jidoID;
                    textBox.Text = no;
                    textBox.Top = 0;
                    textBox.Left = this._leftPos;
                    // Spans every term column of this student; with four terms it is 4 × 0.2756 ≈
                    // 1.102 in.
                    textBox.Width = this.P_HEAD_JIDO_NAME.Width * this._gakkiCount;
                    textBox.Height = this.P_HEAD_BANGO.Height;
                    textBox.BackColor = BackColor;
                    textBox.Visible = true;
                    // A thick left rule separates students; JIDO_CD 9999 gets a double rule
                    // instead.
                    textBox.Border.LeftStyle = jidoData.JIDO_CD != 9999 ? BorderLineStyle.ThickSolid : BorderLineStyle.Double;

                    this.pageHeader.Controls.Add(textBox);

                    // 児童名
                    textBox = new TextBox();
                    textBox.CopyFromObject(this.BASE_BOX, exceptArray);
                    textBox.Border.CopyFromObject(this.BASE_BOX.Border, exceptArray);
                    textBox.Name = "HEAD_JIDO_NAME_" + jidoID;
                    textBox.Text = jidoData.JIDO_NAME.VerticalWrite() ?? "";
                    textBox.Top = this.P_HEAD_BANGO.Height;
                    textBox.Left = this._leftPos;
                    textBox.Width = this.P_HEAD_JIDO_NAME.Width * this._gakkiCount;
                    textBox.Height = this.P_HEAD_JIDO_NAME.Height;
                    textBox.BackColor = BackColor;
                    textBox.Visible = true;
                    textBox.Border.LeftStyle = jidoData.JIDO_CD != 9999 ? BorderLineStyle.ThickSolid : BorderLineStyle.Double;

                    textBox.VerticalAlignment = VerticalTextAlignment.Top;
                    textBox.VerticalText = false;
                    textBox.MultiLine = true;
                    textBox.Alignment = TextAlignment.Center;
                    textBox.Padding = new PaddingEx(1, 1, 1, 1);
                    this.pageHeader.Controls.Add(textBox);

                    int gakkiCheck = 0;

                    foreach (GakkiData kbn in this._gakkiData.ToList())
                    {
                        // Skips the yearly entry when yearly evaluation is hidden, matching the
                        // decrement of _gakkiCount.
                        if (this.SettingDispReport.IsDispNenkanHyoka || kbn.GAKKI_CD != (int)GAKKI_TYPE.NENKAN)
                        {
                            string gakkiCode = kbn.GAKKI_CD.ToString();

                            // Yearly columns are shaded light cyan unless the student row uses the
                            // cyan special colour.
                            BackColor = (kbn.GAKKI_CD == (int)GAKKI_TYPE.NENKAN) ? Color.LightCyan : BackColor;
                            if (jidoData.JIDO_CD == 9999 ||
                                jidoData.JIDO_CD == 9998 ||
                                jidoData.JIDO_CD == 9997 ||
                                jidoData.JIDO_CD == 9996 ||
                                jidoData.JIDO_CD == 9995)
                            {
                                BackColor = Color.FromArgb(192, 255, 255);
                            }

                            // 学期
                            textBox = new TextBox();
                            textBox.CopyFromObject(this.BASE_BOX, exceptArray);
                            textBox.Border.CopyFromObject(this.BASE_BOX.Border, exceptArray);
                            textBox.Text = kbn.GAKKI_NAME.VerticalWrite() ?? "";

                            // SetTextABC later rebuilds this name from a value cell's name to copy
                            // this cell's BackColor, so the two name patterns must stay in step.
                            textBox.Name = "GAKKI_" + jidoID + "_" + gakkiCode;
                            textBox.Top = this.P_HEAD_BANGO.Height + this.P_HEAD_JIDO_NAME.Height;
                            textBox.Left = this._leftPos;
                            textBox.Width = this.P_HEAD_JIDO_NAME.Width;
                            textBox.Height = this.P_HEAD_GAKKI.Height;
                            textBox.BackColor = BackColor;
                            textBox.Visible = true;
                            // Only the first term of each system (code 1 or 4) carries the thick
                            // or double student separator; inner term borders stay solid.
                            textBox.Border.LeftStyle =
                                kbn.GAKKI_CD == 1 || kbn.GAKKI_CD == 4 ?
                                    (jidoData.JIDO_CD != 9999 ? BorderLineStyle.ThickSolid : BorderLineStyle.Double) :
                                    BorderLineStyle.Solid;
                            textBox.VerticalText = false;
                            textBox.MultiLine = true;
                            textBox.Alignment = TextAlignment.Center;

                            this.pageHeader.Controls.Add(textBox);

                            // 値
                            textBox = new TextBox();
                            textBox.CopyFromObject(this.BASE_BOX, exceptArray);
                            textBox.Border.CopyFromObject(this.BASE_BOX.Border, exceptArray);
                            textBox.Text = kbn.GAKKI_NAME.ToString() ?? "";

                            textBox.Name = "VALUE_" + jidoID + "_" + gakkiCode;
                            // The detail cell binds to a data column of the same name, so the data
                            // source must supply one VALUE_{JIDO_CD}_{GAKKI_CD} column per student
                            // and term.
                            textBox.DataField = "VALUE_" + jidoID + "_" + gakkiCode;
                            textBox.Top = 0;
                            textBox.Left = this._leftPos;
                            textBox.Width = this.P_HEAD_JIDO_NAME.Width;
                            textBox.Height = this.SUB_COLUMNS_NAME.Height;
                            textBox.BackColor = BackColor;
                            textBox.Visible = true;
                            textBox.Border.LeftStyle =
                                kbn.GAKKI_CD == 1 || kbn.GAKKI_CD == 4 ?
                                    (jidoData.JIDO_CD != 9999 ? BorderLineStyle.ThickSolid : BorderLineStyle.Double) :
                                    BorderLineStyle.Solid;

                            this.detail.Controls.Add(textBox);

                            gakkiCheck++;
                            // Only value cells advance the cursor; the number and name cells were
                            // placed at the block's starting x.
                            this._leftPos += textBox.Width;
                        }
                    }

                    idx++;
                }
            }
            catch (Exception e)
            {
                LoggerWrap.Warning(e.Message, e.StackTrace);
            }
        }

        /// <summary>出欠の記録の項目を生成する</summary>
        private void _MakeHeaderOfSyukketuItiran(CurrentSettingValues setting)
        {
            try
            {
                // Rows are stacked at _topPos, which MakeHeaderDetailObject sets to 0; the title
                // cell always sits at top 0 and is as tall as all item rows together.
                this._leftPos = 0;

                TextBox textBox = null;
                string[] exceptArray = new string[] { "Name" };
                int BUNRUI_COUNT = this.SyukketuKomokuData.Count();

                // 出欠の記録
                bool checkFirst = true;
                textBox = new TextBox();
                textBox.CopyFromObject(this.BASE_BOX, exceptArray);
                textBox.Border.CopyFromObject(this.BASE_BOX.Border, exceptArray);
                textBox.Name = "HEAD_SYUKKETU_TITLE";
                textBox.Text = "出欠の記録";
                textBox.Top = 0;
                textBox.Left = this._leftPos;
                textBox.Width = this.P_HEAD_JIDO_NAME.Width;
                textBox.Height = BUNRUI_COUNT * this.P_HEAD_BANGO.Height;
                textBox.VerticalAlignment = VerticalTextAlignment.Middle;
                textBox.MultiLine = true;
                textBox.Visible = true;
                textBox.Border.LeftStyle = checkFirst ? BorderLineStyle.ThickSolid : BorderLineStyle.Solid;

                this.detail.Controls.Add(textBox);

                // タイトル
                foreach (SyukketuKomokuDataList booleanData in this.SyukketuKomokuData.ToList())
                {
                    // Each item row resets the cursor: the label goes in the right part of the
                    // left columns, and the values start at MAKER_POS.Left so they align with the
                    // student columns above.
                    this._leftPos = this.P_HEAD_JIDO_NAME.Width;

                    string bunruiID = booleanData.KOMOKU_CD;
                    string bunruiName = booleanData.KOMOKU_NAME.ToString();

                    // 分類
                    textBox = new TextBox();
                    textBox.CopyFromObject(this.BASE_BOX, exceptArray);
                    textBox.Border.CopyFromObject(this.BASE_BOX.Border, exceptArray);
                    textBox.Name = "HEAD_" + bunruiID;
                    textBox.Text = bunruiName;
                    textBox.Top = this._topPos;
                    textBox.Left = this._leftPos;
                    textBox.Width = this.P_HEAD_BANGO.Width - this.P_HEAD_JIDO_NAME.Width;
                    textBox.Height = this.P_HEAD_BANGO.Height;
                    textBox.Alignment = TextAlignment.Left;
                    textBox.Visible = true;
                    textBox.Border.LeftStyle = checkFirst ? BorderLineStyle.ThickSolid : BorderLineStyle.Solid;

                    this.detail.Controls.Add(textBox);

                    this._leftPos = this.MAKER_POS.Left;

                    foreach (JidoData jidoData in this.JidoData.ToList())
                    {
                        string jidoID = jidoData.JIDO_CD.ToString();

                        int syukketuCheck = 0;
                        foreach (GakkiData kbn in this._gakkiData.ToList())
                        {
                            if (this.SettingDispReport.IsDispNenkanHyoka || kbn.GAKKI_CD != (int)GAKKI_TYPE.NENKAN)
                            {
                                string gakkiCode = kbn.GAKKI_CD.ToString();

                                Color BackColor = (kbn.GAKKI_CD == (int)GAKKI_TYPE.NENKAN) ? Color.LightCyan : Color.White;

                                // 値
                                textBox = new TextBox();
                                textBox.CopyFromObject(this.BASE_BOX, exceptArray);
                                textBox.Border.CopyFromObject(this.BASE_BOX.Border, exceptArray);
                                // The name is also the DataField, so the source needs a
                                // SYUKKETU_{KOMOKU_CD}_{JIDO_CD}_{GAKKI_CD} column for each item,
                                // student and term.
                                textBox.Name = "SYUKKETU_" + bunruiID + "_" + jidoID + "_" + gakkiCode;
                                textBox.DataField = textBox.Name;
                                textBox.Top = this._topPos;
                                textBox.Left = this._leftPos;
                                textBox.Width = this.P_HEAD_JIDO_NAME.Width;
                                textBox.Height = this.P_HEAD_BANGO.Height;
                                textBox.BackColor = BackColor;
                                textBox.Visible = true;
                                // A thick top rule marks the first term of each system in the
                                // attendance cells.
                                textBox.Border.TopStyle =
                                    kbn.GAKKI_CD == 1 || kbn.GAKKI_CD == 4 ?
                                        BorderLineStyle.ThickSolid :
                                        BorderLineStyle.Solid;

                                this.detail.Controls.Add(textBox);

                                syukketuCheck++;
                                this._leftPos += textBox.Width;
                            }
                        }
                    }

                    // With three items the rows sit at 0, h and 2h, and the detail height ends as
                    // 3h, where h is P_HEAD_BANGO.Height.
                    this._topPos += this.P_HEAD_BANGO.Height;
                }

                // The detail section is set to the total stacked height, overriding the height set
                // in MakeHeaderDetailObject.
                this.detail.Height = this._topPos;
            }
            catch (Exception e)
            {
                LoggerWrap.Warning(e.Message, e.StackTrace);
            }
        }

        /// <summary>ABC評価の表示文字と色設定をする</summary>
        protected void SetTextABC(ControlCollection cts, string fieldName, Color? cl)
        {
            // Runs on every formatted record, and the same control objects are reused for each
            // record, so every branch sets its border, colour and text again instead of relying on
            // values left from a previous record.
            foreach (ARControl control in cts)
            {
                if (control is TextBox)
                {
                    TextBox t = (TextBox)control;

                    // 範囲の切れ目であれば、罫線を引く
                    if (this._isDelimitBox)
                    {
                        if (this.GROUP_COLUMNS_TYPE.Text.Contains("HYOKA_COUNT") || this.GROUP_COLUMNS_TYPE.Text.Contains("HYOTEI_COUNT"))
                        {
                            t.Border.TopStyle = BorderLineStyle.Double;
                        }
                        else
                        {
                            t.Border.TopStyle = BorderLineStyle.ThickSolid;
                        }
                    }
                    else
                    {
                        t.Border.TopStyle = BorderLineStyle.Solid;
                    }

                    // Each control has its own try block, so one failing lookup is logged and the
                    // rest of the row is still styled.
                    try
                    {
                        // Count rows centre their row label; all other rows align it left.
                        if (t.Name == "COLUMNS_TYPE")
                        {
                            if (t.Text.Contains("HYOKA_COUNT") || t.Text.Contains("HYOTEI_COUNT"))
                            {
                                ((TextBox)this.detail.Controls["SUB_COLUMNS_NAME"]).Alignment = TextAlignment.Center;
                            }
                            else
                            {
                                ((TextBox)this.detail.Controls["SUB_COLUMNS_NAME"]).Alignment = TextAlignment.Left;
                            }
                        }

                        if (t.Name.StartsWith("VALUE_"))
                        {
                            // Only groups whose type starts with GAKUSYU_ or HYOKA_KODO get
                            // colours from GetColorOfABC; an empty value is shown as "--" in
                            // black.
                            if (this.GROUP_COLUMNS_TYPE.Text.StartsWith("GAKUSYU_") || this.GROUP_COLUMNS_TYPE.Text.StartsWith("HYOKA_KODO"))
                            {
                                if (t != null && !(t.Value).IsNullValue())
                                {
                                    t.ForeColor = ReportBaseLogic.GetColorOfABC(t.Value.ToString());
                                }

                                if (t.Text == "")
                                {
                                    t.Text = "--";
                                    t.ForeColor = Color.Black;
                                }
                            }
                            else
                            {
                                t.ForeColor = Color.Black;
                            }

                            // A value of "!" turns the cell grey and blank instead of showing the
                            // mark.
                            if (t.Text == "!")
                            {
                                t.BackColor = Color.Gray;
                                t.Text = "";
                            }
                            else
                            {
                                // "VALUE_9999_1".Split('_') gives VALUE, 9999, 1, which points to
                                // header cell GAKKI_9999_1, so each value cell takes the shading
                                // of its column header.
                                string[] names = t.Name.Split('_');

                                t.BackColor = ((TextBox)this.pageHeader.Controls["GAKKI_" + names[1] + "_" + names[2]]).BackColor;
                            }
                        }
                    }
                    catch (Exception e)
                    {
                        LoggerWrap.Warning(e.Message, e.StackTrace);
                    }
                }
            }

            // Cleared after the whole row so that only the first record of a group gets the group
            // rule.
            this._isDelimitBox = false;
        }

        /// <summary>報告書の行が変更した時</summary>
        private void detail_Format(object sender, EventArgs e)
        {
            // Counts formatted rows, then restyles the detail controls for the current record.
            try
            {
                // 行をカウント
                this.m_Row++;

                // 表示色
                Color backColor = System.Drawing.Color.White;

                // 偶数
                if (this.m_Row % 2 == 0)
                {
                    backColor = System.Drawing.Color.White;
                }
                else
                {
                    backColor = System.Drawing.Color.FromArgb(239, 239, 239);
                }

                // ABC評価を設定する
                this.SetTextABC(this.detail.Controls, "KANITAI_06_", backColor);
            }
            catch (Exception ex)
            {
                LoggerWrap.Warning(ex.Message, ex.StackTrace);
            }
        }

        /// <summary>
        /// Applies the same value styling to the report footer's controls.
        /// </summary>
        private void reportFooter_Format(object sender, EventArgs e)
        {
            this.SetTextABC(this.reportFooter.Controls, "HEIKN_HAITEN_00_", null);
        }

        private void reportHeader_Format(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// Runs for each page, so the box shows the number of the current page.
        /// </summary>
        private void pageHeader_Format(object sender, EventArgs e)
        {
            this.R_HEAD_BOX_PAEG_NO.Text = this.PageNumber.ToString();
        }

        private void RptOutputKanten_ReportStart(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// int.Parse throws on non-numeric text, and no try block surrounds it here.
        /// </summary>
        private void groupHeader_Format(object sender, EventArgs e)
        {
            int gakkiCount = int.Parse(this.SUB_COLUMNS_COUNT.Text.ToString());

            // The group label grows to cover all rows of its group; three rows give 3 × 0.2189 ≈
            // 0.657 in. Because UnderlayNext is set, those rows print beside the label rather than
            // below it.
            this.COLUMNS_NAME.Height = this.SUB_COLUMNS_NAME.Height * gakkiCount;

            // Tells SetTextABC to draw the group rule on the next detail row.
            this._isDelimitBox = true;

            this.COLUMNS_NAME.Border.TopStyle =
                this.GROUP_COLUMNS_TYPE.Text.Contains("HYOKA_COUNT") || this.GROUP_COLUMNS_TYPE.Text.Contains("HYOTEI_COUNT") ?
                    BorderLineStyle.Double : BorderLineStyle.ThickSolid;
        }

        protected override void Dispose(bool disposing)
        {
            base.Dispose(disposing);
        }

        /// <summary>
        /// Designer layout: the hidden template boxes sit in the page header, the detail holds the
        /// row label and the hidden type box, and the group header groups on COLUMNS_TYPE. The page
        /// is A3 landscape, and its initial PrintWidth is replaced in MakeHeaderDetailObject.
        /// </summary>
        private void InitializeComponent()
        {
            System.Resources.ResourceManager resources =
                new System.Resources.ResourceManager(typeof(RptTuutiGakusyuJyokyoJido));

            this.pageHeader = new PageHeader();
            this.P_HEAD_DUMMY_1 = new TextBox();
            this.P_HEAD_BANGO = new TextBox();
            this.P_HEAD_JIDO_NAME = new TextBox();
            this.HEAD_BASE_BOX = new TextBox();
            this.P_HEAD_GAKKI = new TextBox();
            this.BASE_BOX = new TextBox();
            this.MAKER_POS = new TextBox();
            this.detail = new Detail();
            this.SUB_COLUMNS_NAME = new TextBox();
            this.COLUMNS_TYPE = new TextBox();
            this.pageFooter = new PageFooter();
            this.reportHeader = new ReportHeader();
            this.R_HEAD_LABEL_NO = new Label();
            this.R_HEAD_BOX_PAEG_NO = new TextBox();
            this.reportFooter = new ReportFooter();
            this.groupHeader1 = new GroupHeader();
            this.COLUMNS_NAME = new TextBox();
            this.SUB_COLUMNS_COUNT = new TextBox();
            this.GROUP_COLUMNS_TYPE = new TextBox();
            this.groupFooter1 = new GroupFooter();
            this.R_HEAD_BOX_TEACHER_NAME = new TextBox();
            this.R_HEAD_LABEL_TEACHER_NAME = new TextBox();
            this.R_HEAD_LABEL_TITLE = new TextBox();
            this.R_HEAD_BOX_JIDO_NAME = new TextBox();
            this.R_HEAD_STAMP_1 = new TextBox();
            this.R_HEAD_STAMP_2 = new TextBox();
            this.R_HEAD_STAMP_3 = new TextBox();
            this.R_HEAD_STAMP_4 = new TextBox();
            ((ISupportInitialize)(this.P_HEAD_DUMMY_1)).BeginInit();
            ((ISupportInitialize)(this.P_HEAD_BANGO)).BeginInit();
            ((ISupportInitialize)(this.P_HEAD_JIDO_NAME)).BeginInit();
            ((ISupportInitialize)(this.HEAD_BASE_BOX)).BeginInit();
            ((ISupportInitialize)(this.P_HEAD_GAKKI)).BeginInit();
            ((ISupportInitialize)(this.BASE_BOX)).BeginInit();
            ((ISupportInitialize)(this.MAKER_POS)).BeginInit();
            ((ISupportInitialize)(this.SUB_COLUMNS_NAME)).BeginInit();
            ((ISupportInitialize)(this.COLUMNS_TYPE)).BeginInit();
            ((ISupportInitialize)(this.R_HEAD_LABEL_NO)).BeginInit();
            ((ISupportInitialize)(this.R_HEAD_BOX_PAEG_NO)).BeginInit();
            ((ISupportInitialize)(this.COLUMNS_NAME)).BeginInit();
            ((ISupportInitialize)(this.SUB_COLUMNS_COUNT)).BeginInit();
            ((ISupportInitialize)(this.GROUP_COLUMNS_TYPE)).BeginInit();
            ((ISupportInitialize)(this.R_HEAD_BOX_TEACHER_NAME)).BeginInit();
            ((ISupportInitialize)(this.R_HEAD_LABEL_TEACHER_NAME)).BeginInit();
            ((ISupportInitialize)(this.R_HEAD_LABEL_TITLE)).BeginInit();
            ((ISupportInitialize)(this.R_HEAD_BOX_JIDO_NAME)).BeginInit();
            ((ISupportInitialize)(this.R_HEAD_STAMP_1)).BeginInit();
            ((ISupportInitialize)(this.R_HEAD_STAMP_2)).BeginInit();
            ((ISupportInitialize)(this.R_HEAD_STAMP_3)).BeginInit();
            ((ISupportInitialize)(this.R_HEAD_STAMP_4)).BeginInit();
            ((ISupportInitialize)(this)).BeginInit();
            //
            // pageHeader
            //
            this.pageHeader.Controls.AddRange(new ARControl[] {
            this.P_HEAD_DUMMY_1,
            this.P_HEAD_BANGO,
            this.P_HEAD_JIDO_NAME,
            this.HEAD_BASE_BOX,
            this.P_HEAD_GAKKI,
            this.BASE_BOX,
            this.MAKER_POS});
            this.pageHeader.Height = 1.947917F;
            this.pageHeader.Name = "pageHeader";
            this.pageHeader.Format += new System.EventHandler(this.pageHeader_Format);
            //
            // P_HEAD_DUMMY_1
            //
            this.P_HEAD_DUMMY_1.Border.BottomStyle = BorderLineStyle.Solid;
            this.P_HEAD_DUMMY_1.Border.LeftStyle = BorderLineStyle.Solid;
            this.P_HEAD_DUMMY_1.Border.RightStyle = BorderLineStyle.Solid;
            this.P_HEAD_DUMMY_1.Border.TopStyle = BorderLineStyle.Solid;
            this.P_HEAD_DUMMY_1.CanGrow = false;
            this.P_HEAD_DUMMY_1.Height = 1.783071F;
            this.P_HEAD_DUMMY_1.Left = 0F;
            this.P_HEAD_DUMMY_1.MultiLine = false;
            this.P_HEAD_DUMMY_1.Name = "P_HEAD_DUMMY_1";
            this.P_HEAD_DUMMY_1.Style = "background-color: #C0FFFF; font-family: ＭＳ 明朝; font-size: 9.75pt; text-align: " +
                "center; vertical-align: middle; white-space: nowrap";
            this.P_HEAD_DUMMY_1.Text = null;
            this.P_HEAD_DUMMY_1.Top = 0.2074803F;
            this.P_HEAD_DUMMY_1.Width = 1.8F;
            //
            // P_HEAD_BANGO
            //
            this.P_HEAD_BANGO.Border.BottomStyle = BorderLineStyle.Solid;
            this.P_HEAD_BANGO.Border.LeftStyle = BorderLineStyle.Solid;
            this.P_HEAD_BANGO.Border.RightStyle = BorderLineStyle.Solid;
            this.P_HEAD_BANGO.Border.TopStyle = BorderLineStyle.Solid;
            this.P_HEAD_BANGO.CanGrow = false;
            this.P_HEAD_BANGO.Height = 0.2188976F;
            this.P_HEAD_BANGO.Left = 0F;
            this.P_HEAD_BANGO.Name = "P_HEAD_BANGO";
            this.P_HEAD_BANGO.Style = "background-color: #C0FFFF; font-family: ＭＳ 明朝; font-size: 9.75pt; text-align: " +
                "center; vertical-align: middle; white-space: inherit; ddo-font-vertical: true";
            this.P_HEAD_BANGO.Text = "番号";
            this.P_HEAD_BANGO.Top = 0F;
            this.P_HEAD_BANGO.Width = 2.075591F;
            //
            // P_HEAD_JIDO_NAME
            //
            this.P_HEAD_JIDO_NAME.Border.BottomStyle = BorderLineStyle.Solid;
            this.P_HEAD_JIDO_NAME.Border.LeftStyle = BorderLineStyle.Solid;
            this.P_HEAD_JIDO_NAME.Border.RightStyle = BorderLineStyle.Solid;
            this.P_HEAD_JIDO_NAME.Border.TopStyle = BorderLineStyle.Solid;
            this.P_HEAD_JIDO_NAME.CanGrow = false;
            this.P_HEAD_JIDO_NAME.CharacterSpacing = 3F;
            this.P_HEAD_JIDO_NAME.Height = 1.181102F;
            this.P_HEAD_JIDO_NAME.Left = 1.8F;
            this.P_HEAD_JIDO_NAME.Name = "P_HEAD_JIDO_NAME";
            this.P_HEAD_JIDO_NAME.Style = "background-color: #C0FFFF; font-family: ＭＳ 明朝; font-size: 9.75pt; text-align: " +
                "center; vertical-align: middle; white-space: nowrap; ddo-font-vertical: true";
            this.P_HEAD_JIDO_NAME.Text = "児童名";
            this.P_HEAD_JIDO_NAME.Top = 0.2188977F;
            this.P_HEAD_JIDO_NAME.Width = 0.2755905F;
            //
            // HEAD_BASE_BOX
            //
            this.HEAD_BASE_BOX.Border.BottomStyle = BorderLineStyle.Solid;
            this.HEAD_BASE_BOX.Border.LeftStyle = BorderLineStyle.Solid;
            this.HEAD_BASE_BOX.Border.RightStyle = BorderLineStyle.Solid;
            this.HEAD_BASE_BOX.Border.TopStyle = BorderLineStyle.Solid;
            this.HEAD_BASE_BOX.CanGrow = false;
            this.HEAD_BASE_BOX.Height = 0.3251969F;
            this.HEAD_BASE_BOX.Left = 2.075591F;
            this.HEAD_BASE_BOX.MultiLine = false;
            this.HEAD_BASE_BOX.Name = "HEAD_BASE_BOX";
            this.HEAD_BASE_BOX.Style = "background-color: #C0FFFF; font-family: ＭＳ 明朝; font-size: 9.75pt; text-align: " +
                "center; vertical-align: middle; white-space: inherit; ddo-font-vertical: none";
            this.HEAD_BASE_BOX.Text = null;
            this.HEAD_BASE_BOX.Top = 0.3251969F;
            this.HEAD_BASE_BOX.Visible = false;
            this.HEAD_BASE_BOX.Width = 0.2720475F;
            //
            // P_HEAD_GAKKI
            //
            this.P_HEAD_GAKKI.Border.BottomStyle = BorderLineStyle.Solid;
            this.P_HEAD_GAKKI.Border.LeftStyle = BorderLineStyle.Solid;
            this.P_HEAD_GAKKI.Border.RightStyle = BorderLineStyle.Solid;
            this.P_HEAD_GAKKI.Border.TopStyle = BorderLineStyle.Solid;
            this.P_HEAD_GAKKI.CanGrow = false;
            this.P_HEAD_GAKKI.CharacterSpacing = 2F;
            this.P_HEAD_GAKKI.Height = 0.5905512F;
            this.P_HEAD_GAKKI.Left = 1.8F;
            this.P_HEAD_GAKKI.Name = "P_HEAD_GAKKI";
            this.P_HEAD_GAKKI.Style = "background-color: #C0FFFF; font-family: ＭＳ 明朝; font-size: 9.75pt; text-align: " +
                "center; vertical-align: middle; white-space: nowrap; ddo-font-vertical: true";
            this.P_HEAD_GAKKI.Text = "学期";
            this.P_HEAD_GAKKI.Top = 1.4F;
            this.P_HEAD_GAKKI.Width = 0.2755905F;
            //
            // BASE_BOX
            //
            this.BASE_BOX.Border.BottomStyle = BorderLineStyle.Solid;
            this.BASE_BOX.Border.LeftStyle = BorderLineStyle.Solid;
            this.BASE_BOX.Border.RightStyle = BorderLineStyle.Solid;
            this.BASE_BOX.Border.TopStyle = BorderLineStyle.Solid;
            this.BASE_BOX.CanGrow = false;
            this.BASE_BOX.Height = 0.3251969F;
            this.BASE_BOX.Left = 2.075591F;
            this.BASE_BOX.MultiLine = false;
            this.BASE_BOX.Name = "BASE_BOX";
            this.BASE_BOX.Style = "font-family: ＭＳ 明朝; font-size: 9.75pt; text-align: center; vertical-align: mid" +
                "dle; white-space: inherit; ddo-font-vertical: none";
            this.BASE_BOX.Text = null;
            this.BASE_BOX.Top = 0F;
            this.BASE_BOX.Visible = false;
            this.BASE_BOX.Width = 0.2720475F;
            //
            // MAKER_POS
            //
            this.MAKER_POS.Border.BottomStyle = BorderLineStyle.Solid;
            this.MAKER_POS.Border.LeftStyle = BorderLineStyle.Solid;
            this.MAKER_POS.Border.RightStyle = BorderLineStyle.Solid;
            this.MAKER_POS.Border.TopStyle = BorderLineStyle.Solid;
            this.MAKER_POS.CanGrow = false;
            this.MAKER_POS.Height = 0.1688976F;
            this.MAKER_POS.Left = 2.075591F;
            this.MAKER_POS.MultiLine = false;
            this.MAKER_POS.Name = "MAKER_POS";
            this.MAKER_POS.Style = "background-color: Red; font-size: 10pt; text-align: center; vertical-align: middl" +
                "e; white-space: inherit; ddo-font-vertical: none";
            this.MAKER_POS.Text = "位置";
            this.MAKER_POS.Top = 0F;
            this.MAKER_POS.Visible = false;
            this.MAKER_POS.Width = 0.7460632F;
            //
            // detail
            //
            this.detail.CanShrink = true;
            this.detail.Controls.AddRange(new ARControl[] {
            this.SUB_COLUMNS_NAME,
            this.COLUMNS_TYPE});
            this.detail.Height = 0.2001969F;
            this.detail.Name = "detail";
            this.detail.Format += new System.EventHandler(this.detail_Format);
            //
            // SUB_COLUMNS_NAME
            //
            this.SUB_COLUMNS_NAME.Border.BottomStyle = BorderLineStyle.Solid;
            this.SUB_COLUMNS_NAME.Border.LeftStyle = BorderLineStyle.Solid;
            this.SUB_COLUMNS_NAME.Border.RightStyle = BorderLineStyle.Solid;
            this.SUB_COLUMNS_NAME.Border.TopStyle = BorderLineStyle.Solid;
            this.SUB_COLUMNS_NAME.CanGrow = false;
            this.SUB_COLUMNS_NAME.DataField = "SUB_COLUMNS_NAME";
            this.SUB_COLUMNS_NAME.Height = 0.2188976F;
            this.SUB_COLUMNS_NAME.Left = 0.3334646F;
            this.SUB_COLUMNS_NAME.MultiLine = false;
            this.SUB_COLUMNS_NAME.Name = "SUB_COLUMNS_NAME";
            this.SUB_COLUMNS_NAME.Style = "font-family: ＭＳ 明朝; font-size: 9.75pt; text-align: left; vertical-align: middl" +
                "e; white-space: inherit; ddo-font-vertical: none";
            this.SUB_COLUMNS_NAME.Text = null;
            this.SUB_COLUMNS_NAME.Top = 0F;
            this.SUB_COLUMNS_NAME.Width = 1.665748F;
            //
            // COLUMNS_TYPE
            //
            this.COLUMNS_TYPE.Border.BottomStyle = BorderLineStyle.Solid;
            this.COLUMNS_TYPE.Border.LeftStyle = BorderLineStyle.Solid;
            this.COLUMNS_TYPE.Border.RightStyle = BorderLineStyle.Solid;
            this.COLUMNS_TYPE.Border.TopStyle = BorderLineStyle.Solid;
            this.COLUMNS_TYPE.CanGrow = false;
            this.COLUMNS_TYPE.DataField = "COLUMNS_TYPE";
            this.COLUMNS_TYPE.Height = 0.2188977F;
            this.COLUMNS_TYPE.Left = 0F;
            this.COLUMNS_TYPE.MultiLine = false;
            this.COLUMNS_TYPE.Name = "COLUMNS_TYPE";
            this.COLUMNS_TYPE.Style = "font-family: ＭＳ 明朝; font-size: 9.75pt; text-align: left; vertical-align: middl" +
                "e; white-space: inherit; ddo-font-vertical: none";
            this.COLUMNS_TYPE.Text = null;
            this.COLUMNS_TYPE.Top = 0F;
            this.COLUMNS_TYPE.Visible = false;
            this.COLUMNS_TYPE.Width = 0.3429134F;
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
            this.reportHeader.Controls.AddRange(new ARControl[] {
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
            this.R_HEAD_LABEL_NO.Left = 7.968504F;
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
            this.R_HEAD_BOX_PAEG_NO.Left = 8.343702F;
            this.R_HEAD_BOX_PAEG_NO.MultiLine = false;
            this.R_HEAD_BOX_PAEG_NO.Name = "R_HEAD_BOX_PAEG_NO";
            this.R_HEAD_BOX_PAEG_NO.Style = "color: Black; font-size: 12pt; text-align: center; vertical-align: middle; white-" +
                "space: nowrap";
            this.R_HEAD_BOX_PAEG_NO.Text = null;
            this.R_HEAD_BOX_PAEG_NO.Top = 0F;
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
            // groupHeader1
            //
            this.groupHeader1.CanShrink = true;
            this.groupHeader1.Controls.AddRange(new ARControl[] {
            this.COLUMNS_NAME,
            this.SUB_COLUMNS_COUNT,
            this.GROUP_COLUMNS_TYPE});
            this.groupHeader1.DataField = "COLUMNS_TYPE";
            this.groupHeader1.GroupKeepTogether = GroupKeepTogether.FirstDetail;
            this.groupHeader1.Height = 0.1979658F;
            this.groupHeader1.Name = "groupHeader1";
            this.groupHeader1.RepeatStyle = RepeatStyle.OnColumn;
            this.groupHeader1.UnderlayNext = true;
            this.groupHeader1.Format += new System.EventHandler(this.groupHeader_Format);
            //
            // COLUMNS_NAME
            //
            this.COLUMNS_NAME.Border.BottomStyle = BorderLineStyle.Solid;
            this.COLUMNS_NAME.Border.LeftStyle = BorderLineStyle.Solid;
            this.COLUMNS_NAME.Border.RightStyle = BorderLineStyle.Solid;
            this.COLUMNS_NAME.Border.TopStyle = BorderLineStyle.Solid;
            this.COLUMNS_NAME.CharacterSpacing = 4F;
            this.COLUMNS_NAME.DataField = "COLUMNS_NAME";
            this.COLUMNS_NAME.Height = 0.2188977F;
            this.COLUMNS_NAME.Left = 0F;
            this.COLUMNS_NAME.Name = "COLUMNS_NAME";
            this.COLUMNS_NAME.Style = "background-color: #C0FFC0; font-family: ＭＳ 明朝; font-size: 9.75pt; text-align:" +
                " center; vertical-align: middle; white-space: inherit; ddo-font-vertical: true";
            this.COLUMNS_NAME.Text = "カラム名";
            this.COLUMNS_NAME.Top = 0F;
            this.COLUMNS_NAME.Width = 0.3334646F;
            //
            // SUB_COLUMNS_COUNT
            //
            this.SUB_COLUMNS_COUNT.Border.BottomStyle = BorderLineStyle.Solid;
            this.SUB_COLUMNS_COUNT.Border.LeftStyle = BorderLineStyle.Solid;
            this.SUB_COLUMNS_COUNT.Border.RightStyle = BorderLineStyle.Solid;
            this.SUB_COLUMNS_COUNT.Border.TopStyle = BorderLineStyle.Solid;
            this.SUB_COLUMNS_COUNT.CanGrow = false;
            this.SUB_COLUMNS_COUNT.DataField = "SUB_COLUMNS_COUNT";
            this.SUB_COLUMNS_COUNT.Height = 0.2188977F;
            this.SUB_COLUMNS_COUNT.Left = 0.3334646F;
            this.SUB_COLUMNS_COUNT.MultiLine = false;
            this.SUB_COLUMNS_COUNT.Name = "SUB_COLUMNS_COUNT";
            this.SUB_COLUMNS_COUNT.Style = "font-family: ＭＳ 明朝; font-size: 9.75pt; text-align: left; vertical-align: middl" +
                "e; white-space: inherit; ddo-font-vertical: none";
            this.SUB_COLUMNS_COUNT.Text = null;
            this.SUB_COLUMNS_COUNT.Top = 0F;
            this.SUB_COLUMNS_COUNT.Visible = false;
            this.SUB_COLUMNS_COUNT.Width = 0.3429134F;
            //
            // GROUP_COLUMNS_TYPE
            //
            this.GROUP_COLUMNS_TYPE.Border.BottomStyle = BorderLineStyle.Solid;
            this.GROUP_COLUMNS_TYPE.Border.LeftStyle = BorderLineStyle.Solid;
            this.GROUP_COLUMNS_TYPE.Border.RightStyle = BorderLineStyle.Solid;
            this.GROUP_COLUMNS_TYPE.Border.TopStyle = BorderLineStyle.Solid;
            this.GROUP_COLUMNS_TYPE.CanGrow = false;
            this.GROUP_COLUMNS_TYPE.DataField = "COLUMNS_TYPE";
            this.GROUP_COLUMNS_TYPE.Height = 0.2188976F;
            this.GROUP_COLUMNS_TYPE.Left = 0.676378F;
            this.GROUP_COLUMNS_TYPE.MultiLine = false;
            this.GROUP_COLUMNS_TYPE.Name = "GROUP_COLUMNS_TYPE";
            this.GROUP_COLUMNS_TYPE.Style = "font-family: ＭＳ 明朝; font-size: 9.75pt; text-align: left; vertical-align: middl" +
                "e; white-space: inherit; ddo-font-vertical: none";
            this.GROUP_COLUMNS_TYPE.Text = null;
            this.GROUP_COLUMNS_TYPE.Top = 0F;
            this.GROUP_COLUMNS_TYPE.Visible = false;
            this.GROUP_COLUMNS_TYPE.Width = 0.3429134F;
            //
            // groupFooter1
            //
            this.groupFooter1.Height = 0F;
            this.groupFooter1.Name = "groupFooter1";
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
            this.R_HEAD_BOX_TEACHER_NAME.Style = "color: Black; font-family: ＭＳ 明朝; font-size: 9.75pt; text-align: left; vertic" +
                "al-align: middle; white-space: nowrap";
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
            this.R_HEAD_LABEL_TEACHER_NAME.Left = 2.362204F;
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
            this.R_HEAD_LABEL_TITLE.Border.BottomStyle = BorderLineStyle.Solid;
            this.R_HEAD_LABEL_TITLE.Border.LeftStyle = BorderLineStyle.Solid;
            this.R_HEAD_LABEL_TITLE.Border.RightStyle = BorderLineStyle.Solid;
            this.R_HEAD_LABEL_TITLE.Border.TopStyle = BorderLineStyle.Solid;
            this.R_HEAD_LABEL_TITLE.CanGrow = false;
            this.R_HEAD_LABEL_TITLE.Height = 0.472441F;
            this.R_HEAD_LABEL_TITLE.Left = 0F;
            this.R_HEAD_LABEL_TITLE.MultiLine = false;
            this.R_HEAD_LABEL_TITLE.Name = "R_HEAD_LABEL_TITLE";
            this.R_HEAD_LABEL_TITLE.Style = "color: Black; font-family: ＭＳ 明朝; font-size: 12pt; text-align: center; vertic" +
                "al-align: middle; white-space: nowrap";
            this.R_HEAD_LABEL_TITLE.Text = "学習状況一覧表";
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
            this.R_HEAD_BOX_JIDO_NAME.Left = 2.362204F;
            this.R_HEAD_BOX_JIDO_NAME.MultiLine = false;
            this.R_HEAD_BOX_JIDO_NAME.Name = "R_HEAD_BOX_JIDO_NAME";
            this.R_HEAD_BOX_JIDO_NAME.Padding = new PaddingEx(4, 0, 0, 0);
            this.R_HEAD_BOX_JIDO_NAME.Style = "color: Black; font-family: ＭＳ 明朝; font-size: 9.75pt; text-align: left; vertic" +
                "al-align: middle; white-space: nowrap";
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
            this.R_HEAD_STAMP_1.Style = "color: Black; font-size: 12pt; text-align: center; vertical-align: middle; white" +
                "-space: nowrap";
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
            this.R_HEAD_STAMP_2.Left = 5.984247F;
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
            this.R_HEAD_STAMP_3.Border.BottomStyle = BorderLineStyle.Solid;
            this.R_HEAD_STAMP_3.Border.LeftStyle = BorderLineStyle.Solid;
            this.R_HEAD_STAMP_3.Border.RightStyle = BorderLineStyle.Solid;
            this.R_HEAD_STAMP_3.Border.TopStyle = BorderLineStyle.Solid;
            this.R_HEAD_STAMP_3.CanGrow = false;
            this.R_HEAD_STAMP_3.Height = 0.472441F;
            this.R_HEAD_STAMP_3.Left = 6.456691F;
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
            this.R_HEAD_STAMP_4.Border.BottomStyle = BorderLineStyle.Solid;
            this.R_HEAD_STAMP_4.Border.LeftStyle = BorderLineStyle.Solid;
            this.R_HEAD_STAMP_4.Border.RightStyle = BorderLineStyle.Solid;
            this.R_HEAD_STAMP_4.Border.TopStyle = BorderLineStyle.Solid;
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
            // RptTuutiGakusyuJyokyoJido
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
            this.Sections.Add(this.groupHeader1);
            this.Sections.Add(this.detail);
            this.Sections.Add(this.groupFooter1);
            this.Sections.Add(this.pageFooter);
            this.Sections.Add(this.reportFooter);
            this.StyleSheet.Add(new StyleSheetRule("font-style: normal; text-decoration: none; font-weight: normal; font-size: 10pt; col" +
                        "or: Black; font-family: MS UI Gothic; ddo-char-set: 128", "Normal"));
            this.StyleSheet.Add(new StyleSheetRule("font-size: 16pt; font-weight: bold", "Heading1", "Normal"));
            this.StyleSheet.Add(new StyleSheetRule("font-size: 14pt; font-weight: bold", "Heading2", "Normal"));
            this.StyleSheet.Add(new StyleSheetRule("font-size: 13pt; font-weight: bold", "Heading3", "Normal"));
            this.ReportStart += new System.EventHandler(this.RptOutputKanten_ReportStart);
            ((ISupportInitialize)(this.P_HEAD_DUMMY_1)).EndInit();
            ((ISupportInitialize)(this.P_HEAD_BANGO)).EndInit();
            ((ISupportInitialize)(this.P_HEAD_JIDO_NAME)).EndInit();
            ((ISupportInitialize)(this.HEAD_BASE_BOX)).EndInit();
            ((ISupportInitialize)(this.P_HEAD_GAKKI)).EndInit();
            ((ISupportInitialize)(this.BASE_BOX)).EndInit();
            ((ISupportInitialize)(this.MAKER_POS)).EndInit();
            ((ISupportInitialize)(this.SUB_COLUMNS_NAME)).EndInit();
            ((ISupportInitialize)(this.COLUMNS_TYPE)).EndInit();
            ((ISupportInitialize)(this.R_HEAD_LABEL_NO)).EndInit();
            ((ISupportInitialize)(this.R_HEAD_BOX_PAEG_NO)).EndInit();
            ((ISupportInitialize)(this.COLUMNS_NAME)).EndInit();
            ((ISupportInitialize)(this.SUB_COLUMNS_COUNT)).EndInit();
            ((ISupportInitialize)(this.GROUP_COLUMNS_TYPE)).EndInit();
            ((ISupportInitialize)(this.R_HEAD_BOX_TEACHER_NAME)).EndInit();
            ((ISupportInitialize)(this.R_HEAD_LABEL_TEACHER_NAME)).EndInit();
            ((ISupportInitialize)(this.R_HEAD_LABEL_TITLE)).EndInit();
            ((ISupportInitialize)(this.R_HEAD_BOX_JIDO_NAME)).EndInit();
            ((ISupportInitialize)(this.R_HEAD_STAMP_1)).EndInit();
            ((ISupportInitialize)(this.R_HEAD_STAMP_2)).EndInit();
            ((ISupportInitialize)(this.R_HEAD_STAMP_3)).EndInit();
            ((ISupportInitialize)(this.R_HEAD_STAMP_4)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this)).EndInit();
        }
    }
}
