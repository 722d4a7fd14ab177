/*
 * Builds an ActiveReports section report whose column grid is generated at run time from item and
 * period data. MakeHeaderDetailObject fills the header texts and stacks one label per item down
 * the detail section. It then hands off to the month builder, or to the per-term builder when the
 * term code is 9. Both builders clone the hidden designer template boxes into header and detail
 * cells, sharing the _topPos/_leftPos cursors, and each data cell's DataField names the source
 * column it shows. While the report runs, detail_Format stripes rows and fills score names, and
 * detail_BeforePrint evens out the heights of the fixed cells in a row.
 */
namespace quateto.TsuchihyoInput.Reports
{
    using GrapeCity.ActiveReports;
    using GrapeCity.ActiveReports.Document.Section;
    using GrapeCity.ActiveReports.SectionReportModel;
    using quateto.Common.Logics;
    using quateto.TsuchihyoInput.Logics;
    using zaltaZo.Base.Extensions;
    using zaltaZo.Common.Utils;
    using zaltaZo.Data;
    using zaltaZo.Data.Constants;
    using zaltaZo.Data.Entities;
    using zaltaZo.Data.Enums;
    using System;
    using System.Collections.Generic;
    using System.Drawing;
    using System.Linq;

    /// <summary>
    /// RptHyokaSyukketuTukiItiran の概要の説明です。
    /// </summary>
    public class RptHyokaSyukketuTukiItiran : SectionReport
    {
        #region 定数

        /// <summary>
        /// 月の列の幅
        /// </summary>
        private const float TUKI_WIDTH = 0.315F;
        /// <summary>
        /// 観点の列の幅
        /// </summary>
        private const float KANTEN_WIDTH = 0.32F;
        /// <summary>
        /// 行の高さ
        /// </summary>
        private const float ROW_HEIGHT = 0.5F;

        // 観点項目の数
        private const float KANTEN_COUNT = 6f;
        private const float KANTEN_DEF = 3f;

        // 月の最大数
        private const float MAX_TUKI = 7f;

        #endregion

        #region プロパティ

        /// <summary>
        /// 縮小項目（縦長1ページ）出力フラグ 
        /// </summary>
        public bool IsReduce { get; set; }

        /// <summary>
        /// タイトル名
        /// </summary>
        public string TitleName { get; set; }

        #endregion

        // 印刷時の明細の行番号
        private int m_Row = 0;

        /// <summary>
        /// ページ横幅
        /// </summary>
        private float _paperWidth = SectionReport.CmToInch(20.95F);

        /// <summary>
        /// Layout cursors shared by MakeHeaderDetailObject and both builders. Each builder resets
        /// them before use, so no value carries between calls. _lineHeight is the total height of
        /// the stacked item rows.
        /// </summary>
        private float
            // 各要素の上座標
            _topPos,
            // 各要素の左座標
            _leftPos,
            // 各要素の行詰め
            _lineHeight;

        private FormCommonLogic
            FormCommonLogic = new FormCommonLogic();

        private ReportBaseLogic
            ReportBaseLogic = new ReportBaseLogic(BLCLSID.ReportBaseLogic);

        /// <summary>
        /// The only logic object used in this class; it supplies the item list that sets both the
        /// number of stacked rows and the cells per column.
        /// </summary>
        private HyokaSyukketuItiranLogic
            HyokaSyukketuItiranLogic = new HyokaSyukketuItiranLogic(BLCLSID.HyokaSyukketuItiranLogic);

        /// <summary>
        /// InitializeComponent must run before MakeHeaderDetailObject, because the builders read
        /// the positions and sizes of the designer template boxes and clone them.
        /// </summary>
        public RptHyokaSyukketuTukiItiran()
        {
            //
            // Windows フォーム デザイナ サポートに必要です。
            //
            InitializeComponent();
        }

        /// <summary>
        /// Call after setting TitleName and before the report runs. The controls added here are
        /// what detail_Format and detail_BeforePrint walk while printing. Running it twice on one
        /// instance adds a second set of controls.
        /// </summary>
        public void MakeHeaderDetailObject(List<GakkiData> gakkiData, CurrentSettingValues setting, zaltaZo.Data.AppCache quatetoCache)
        {
            this.R_HEAD_LABEL_TITLE.Text = this.TitleName;
            this.R_HEAD_BOX_JIDO_NAME.Text = quatetoCache.LeftNaviInfo.GAKKI_NAME + "　" + quatetoCache.LeftNaviInfo.CLASS_NAME;
            this.R_HEAD_BOX_TEACHER_NAME.Text = quatetoCache.LoginInfo.TEACHER_NAME;

            // 期間指定が「年間」かどうか
            bool isNenkan = setting.GakkiCd == 9;

            // 観点情報を取得
            List<SyukketuKomokuDataList> komokuData =
                this.HyokaSyukketuItiranLogic.GetKomokuDataListWithNenkan(setting);

            // Only the last label created ends up in this variable. The builders receive it but
            // replace it with new boxes straight away.
            TextBox dummyBox = null;

            // 基準上座標
            _topPos = this.HEAD_KOMOKU.Top;
            // 基準左座標
            _leftPos = this.BASE_LEFTPOS.Left;
            // Row height of the fixed columns. For example, 3 items × 0.1771654 in give 0.5314962
            // in.
            _lineHeight = this.HEAD_KOMOKU.Height * komokuData.Count();

            #region 出欠項目ヘッダー作成
            // Excluding Name keeps each clone from taking the template's name, so each can be
            // given its own name.
            string[] ignoreProps = new string[1] { "Name" };

            foreach (var komoku in komokuData.ToList())
            {
                // One label per item is stacked downward from HEAD_KOMOKU.Top. The HEAD_ prefix
                // keeps SetTextABC from recolouring these labels when it stripes the row.
                dummyBox = new TextBox();
                dummyBox.CopyFromObject(this.HEAD_KOMOKU, ignoreProps);
                dummyBox.Border.CopyFromObject(this.HEAD_KOMOKU.Border, ignoreProps);
                dummyBox.Name = "HEAD_" + komoku.KOMOKU_CD.ToString();
                dummyBox.Text = komoku.KOMOKU_NAME.ToString() ?? "";
                dummyBox.Top = _topPos;
                dummyBox.Visible = true;

                // The label is made visible because the HEAD_KOMOKU template it was copied from is
                // hidden.
                this.detail.Controls.Add(dummyBox);

                _topPos += this.HEAD_KOMOKU.Height;
            }
            #endregion 出欠項目ヘッダー作成

            // isNenkan is true only for term code 9. Any other code is looked up as a single term
            // in gakkiData.
            if (!isNenkan)
            {
                this.MakeReportObjectOfTuki(dummyBox, gakkiData, komokuData, setting);
            }
            else
            {
                this.MakeReportObjectOfNenkan(dummyBox, gakkiData, komokuData, setting);
            }

            // Stretches the number, name and remarks cells and the detail section itself so that
            // each spans all stacked item rows.
            this.SYUSSEKI_BANGO.Height = _lineHeight;
            this.JIDO_NAME.Height = _lineHeight;
            this.NAIYO.Height = _lineHeight;
            this.detail.Height = _lineHeight;

            #region ページサイズ調整
            // Raises the print width to a floor of 19.25 cm, about 7.5787 in, which is the
            // designer's PrintWidth. A width set larger is left as it is.
            if (this.PrintWidth < SectionReport.CmToInch(19.25F))
            {
                this.PrintWidth = SectionReport.CmToInch(19.25F);
            }
            #endregion ページサイズ調整
        }

        /// <summary>
        /// 月ベースのレポートオブジェクトの探索
        /// </summary>
        private void MakeReportObjectOfTuki(TextBox textBox, List<GakkiData> gakkiData,
            List<SyukketuKomokuDataList> komokuData, CurrentSettingValues setting)
        {
            // 選択学期の情報だけ取得
            GakkiData selectedGakkiData
                = gakkiData.FirstOrDefault(q => q.GAKKI_CD == setting.GakkiCd);

            // 選択学期の月一覧
            List<TukiData> tukiList = this._GetGakkiHasTukiData(selectedGakkiData.START_TUKI, selectedGakkiData.END_TUKI);

            // 引数生成
            string[] ignoreProps = new string[1] { "Name" };

            // 学期
            string gakkiCd = setting.GakkiCd.ToString("0");

            #region ウィンドウの解像度とかの関係で、タイトル横幅＞ヘッダの項目幅合計になってると他の関数で落ちるので項目の幅を全項目で均等に再計算
            // 月の列の幅
            float tukiWidth = (TITLE.Width - (HEAD_SYUSSEKI_BANGO.Width + HEAD_JIDO_NAME.Width + HEAD_KOMOKU.Width + HEAD_HYOKA.Width)) / 9;
            #endregion ウィンドウの解像度とかの関係

            #region ヘッダー作成
            // 基準座標
            this._topPos = this.HEAD_KOMOKU.Top;

            // Columns start at BASE_LEFTPOS.Left (2.283465 in). With the designer widths,
            // tukiWidth = (7.480315 − 4.33071) / 9 ≈ 0.34996 in. The seven month slots plus the
            // double-width total then span 9 × 0.34996 ≈ 3.1496 in, ending at 5.433071 in.
            this._leftPos = this.BASE_LEFTPOS.Left;

            // Counts the real months, so that the padding loop below can make up the difference up
            // to MAX_TUKI.
            int tukiCnt = 0;
            foreach (var q in tukiList.ToList())
            {
                tukiCnt++;

                // 基準座標
                this._topPos = this.HEAD_KOMOKU.Top;

                // 「月」作成
                textBox = new TextBox();
                // Month header cell cloned from HEAD_TUKI and placed in the group header, which
                // repeats on each page.
                textBox.CopyFromObject(this.HEAD_TUKI, ignoreProps);
                textBox.Border.CopyFromObject(this.HEAD_TUKI.Border, ignoreProps);
                textBox.Name = "HEAD_KIKAN_" + q.TUKI_CD.ToString("00");
                textBox.Text = q.TUKI_NAME ?? "";
                textBox.Left = this._leftPos;
                textBox.Width = tukiWidth;
                textBox.Visible = true;

                this.groupHeader.Controls.Add(textBox);

                #region 出力項目
                // One data cell per item is stacked under the month, starting again from the top
                // for every column.
                foreach (var r in komokuData.ToList())
                {
                    textBox = new TextBox();
                    textBox.CopyFromObject(this.KOMOKU, ignoreProps);
                    textBox.Border.CopyFromObject(this.KOMOKU.Border, ignoreProps);
                    // Name and DataField are item code, term digit and two-digit month. For
                    // example, item X in term 1 for April gives "X_1_04", so the data source must
                    // supply a column with that name.
                    textBox.Name = r.KOMOKU_CD + "_" + gakkiCd + "_" + q.TUKI_CD.ToString("00");
                    textBox.DataField = r.KOMOKU_CD + "_" + gakkiCd + "_" + q.TUKI_CD.ToString("00");
                    textBox.Top = this._topPos;
                    textBox.Left = this._leftPos;
                    textBox.Width = tukiWidth;
                    textBox.Visible = true;

                    this.detail.Controls.Add(textBox);

                    this._topPos += this.HEAD_KOMOKU.Height;
                }
                #endregion 出力項目

                // Advance to the next column; the top cursor is reset at the start of the next
                // pass.
                this._leftPos += tukiWidth;
            }

            // 通年表示の合計列数を確保するためにダミー
            for (var d = tukiCnt; d < MAX_TUKI; d++)
            {
                // 基準座標
                this._topPos = this.HEAD_KOMOKU.Top;

                // Padding columns are added only when the term has fewer than seven months. They
                // keep the total and remarks columns in a fixed position; no DataField is assigned
                // to them here.
                textBox = new TextBox();
                textBox.CopyFromObject(this.HEAD_TUKI, ignoreProps);
                textBox.Border.CopyFromObject(this.HEAD_TUKI.Border, ignoreProps);
                textBox.Name = "HEAD_KIKAN_DUMMY" + d.ToString("00");
                textBox.Text = "";
                textBox.Left = this._leftPos;
                textBox.Width = tukiWidth;
                textBox.Visible = true;

                this.groupHeader.Controls.Add(textBox);

                #region 出力項目
                foreach (var dummy in komokuData.ToList())
                {
                    textBox = new TextBox();
                    textBox.CopyFromObject(this.KOMOKU, ignoreProps);
                    textBox.Border.CopyFromObject(this.KOMOKU.Border, ignoreProps);
                    // DUMMY in the name keeps these cells apart from the real month cells and from
                    // the KANITAI_06_ prefix scanned in SetTextABC.
                    textBox.Name = dummy.KOMOKU_CD + "_DUMMY_" + gakkiCd + "_" + d.ToString("00");
                    textBox.Top = this._topPos;
                    textBox.Left = this._leftPos;
                    textBox.Width = tukiWidth;
                    textBox.Visible = true;

                    this.detail.Controls.Add(textBox);

                    this._topPos += this.HEAD_KOMOKU.Height;
                }
                #endregion 出力項目

                this._leftPos += tukiWidth;
            }

            // 基準座標
            this._topPos = this.HEAD_KOMOKU.Top;

            // 「学期合計」出力
            textBox = new TextBox();
            // The term total header is twice as wide as a month column, which is the reason for
            // dividing by nine above.
            textBox.CopyFromObject(this.HEAD_TUKI, ignoreProps);
            textBox.Border.CopyFromObject(this.HEAD_TUKI.Border, ignoreProps);
            textBox.Name = "HEAD_NENKAN_GOKEI";
            textBox.Text = "学期合計";
            textBox.Left = this._leftPos;
            textBox.Width = tukiWidth * 2;
            textBox.Visible = true;

            this.groupHeader.Controls.Add(textBox);

            #region 出力項目
            foreach (var komoku in komokuData.ToList())
            {
                textBox = new TextBox();
                textBox.CopyFromObject(this.KOMOKU, ignoreProps);
                textBox.Border.CopyFromObject(this.KOMOKU.Border, ignoreProps);
                // The total cell binds to the item code plus _GAKKI_GOKEI; the per-term builder
                // uses the same names for its total.
                textBox.Name = komoku.KOMOKU_CD + "_GAKKI_GOKEI";
                textBox.DataField = komoku.KOMOKU_CD + "_GAKKI_GOKEI";
                textBox.Top = this._topPos;
                textBox.Left = this._leftPos;
                textBox.Width = tukiWidth * 2;
                textBox.Visible = true;

                this.detail.Controls.Add(textBox);

                this._topPos += this.HEAD_KOMOKU.Height;
            }
            #endregion 出力項目

            // These two steps move the cursor past the double-width total column together, so the
            // remarks column starts right after it.
            this._leftPos += tukiWidth;
            // 備考表示の確保がてらダミー
            this._leftPos += tukiWidth;
            #endregion ヘッダー作成

            // 各項目の座標調整
            this.HEAD_HYOKA.Left = this._leftPos;
            // The remarks cell follows its header, so its position tracks how many columns were
            // generated before it.
            this.NAIYO.Left = this.HEAD_HYOKA.Left;
        }

        /// <summary>
        /// 年間ベースのレポートオブジェクトの探索
        /// </summary>
        private void MakeReportObjectOfNenkan(TextBox textBox, List<GakkiData> gakkiData,
            List<SyukketuKomokuDataList> komokuData, CurrentSettingValues setting)
        {
            #region 各項目の内容を変更
            // Relabels the period header so it heads term columns rather than month columns.
            this.HEAD_KIKAN.Text = "学期別";
            #endregion 各項目の内容を変更

            // 引数生成
            string[] ignoreProps = new string[1] { "Name" };

            // 学期
            string gakkiCd = setting.GakkiCd.ToString("0");

            #region ウィンドウの解像度とかの関係で、タイトル横幅＞ヘッダの項目幅合計になってると他の関数で落ちるので項目の幅を全項目で均等に再計算
            // 月の列の幅
            float tukiWidth = (TITLE.Width - (HEAD_SYUSSEKI_BANGO.Width + HEAD_JIDO_NAME.Width + HEAD_KOMOKU.Width + HEAD_HYOKA.Width)) / gakkiData.Count();
            #endregion ウィンドウの解像度とかの関係

            #region ヘッダー作成
            // 基準座標
            this._topPos = this.HEAD_KOMOKU.Top;

            // tukiWidth divides the free width by every gakkiData entry, including the code 9
            // entry that the loop skips. With three terms plus that entry, for example, 3.149605 /
            // 4 ≈ 0.7874 in per column, and three term columns plus the total fill the space.
            this._leftPos = this.BASE_LEFTPOS.Left;

            // 学期情報がずれるので学期別の選択は除外
            foreach (var g in gakkiData.ToList().Where(q => !(q.GAKKI_CD == 9)))
            {
                // 基準座標
                this._topPos = 0F;

                // 「学期」作成
                textBox = new TextBox();
                textBox.CopyFromObject(this.HEAD_TUKI, ignoreProps);
                textBox.Border.CopyFromObject(this.HEAD_TUKI.Border, ignoreProps);
                // Header names use the two-digit term code, for example HEAD_KIKAN_01.
                textBox.Name = "HEAD_KIKAN_" + g.GAKKI_CD.ToString("00");
                textBox.Text = g.GAKKI_NAME ?? "";
                textBox.Left = this._leftPos;
                textBox.Width = tukiWidth;
                textBox.Visible = true;

                this.groupHeader.Controls.Add(textBox);

                #region 出力項目
                foreach (var komoku in komokuData.ToList())
                {
                    textBox = new TextBox();
                    textBox.CopyFromObject(this.KOMOKU, ignoreProps);
                    textBox.Border.CopyFromObject(this.KOMOKU.Border, ignoreProps);
                    // In this mode gakkiCd is always "9", so the cell for item X in term 1 binds
                    // to "X_9_01".
                    textBox.Name = komoku.KOMOKU_CD + "_" + gakkiCd + "_" + g.GAKKI_CD.ToString("00");
                    textBox.DataField = komoku.KOMOKU_CD + "_" + gakkiCd + "_" + g.GAKKI_CD.ToString("00");
                    textBox.Top = this._topPos;
                    textBox.Left = this._leftPos;
                    textBox.Width = tukiWidth;
                    textBox.Visible = true;

                    this.detail.Controls.Add(textBox);

                    this._topPos += this.HEAD_KOMOKU.Height;
                }
                #endregion 出力項目

                this._leftPos += tukiWidth;
            }

            // 基準座標
            this._topPos = 0F;

            // 「年間合計」出力
            textBox = new TextBox();
            // Unlike the month layout, the yearly total is a single column wide.
            textBox.CopyFromObject(this.HEAD_TUKI, ignoreProps);
            textBox.Border.CopyFromObject(this.HEAD_TUKI.Border, ignoreProps);
            textBox.Name = "HEAD_NENKAN_GOKEI";
            textBox.Text = "年間合計";
            textBox.Left = this._leftPos;
            textBox.Width = tukiWidth;
            textBox.Visible = true;

            this.groupHeader.Controls.Add(textBox);

            #region 出力項目
            foreach (var komoku in komokuData.ToList())
            {
                textBox = new TextBox();
                textBox.CopyFromObject(this.KOMOKU, ignoreProps);
                textBox.Border.CopyFromObject(this.KOMOKU.Border, ignoreProps);
                textBox.Name = komoku.KOMOKU_CD + "_GAKKI_GOKEI";
                textBox.DataField = komoku.KOMOKU_CD + "_GAKKI_GOKEI";
                textBox.Top = this._topPos;
                textBox.Left = this._leftPos;
                textBox.Width = tukiWidth;
                textBox.Visible = true;

                this.detail.Controls.Add(textBox);

                this._topPos += this.HEAD_KOMOKU.Height;
            }
            #endregion 出力項目

            // After the total, the cursor marks where the remarks header and cell are placed.
            this._leftPos += tukiWidth;
            #endregion ヘッダー作成

            // 各項目の座標調整
            this.HEAD_HYOKA.Left = this._leftPos;
            this.NAIYO.Left = this.HEAD_HYOKA.Left;
        }

        /// <summary>
        /// 明細の色付の反映
        /// </summary>
        private void detail_Format(object sender, System.EventArgs e)
        {
            // StyleSheetで実装しようと思ったがうまく取れるすべを見出せなかったので苦肉の策

            // 行数
            this.m_Row++;

            // The row counter is never reset, so striping continues across every detail row that
            // this instance formats. The first row (m_Row = 1) is grey.
            Color chgColor = Color.White;
            if (this.m_Row % 2 == 0)
            {
                chgColor = Color.White;
            }
            else
            {
                chgColor = Color.FromArgb(239, 239, 239);
            }

            // Recolours every non-header cell of the row and fills score names for the cells whose
            // names start with KANITAI_06_.
            this.SetTextABC(this.detail.Controls, "KANITAI_06_", chgColor);
        }

        /// <summary>
        /// 対象項目群のバックカラーを変更する
        /// </summary>
        protected void SetTextBackColor(ControlCollection cts, Color cl)
        {
            // Sets the colour of every TextBox in the collection, headers included, unlike
            // SetTextABC.
            TextBox text;
            foreach (var ctl in cts)
            {
                if (ctl is TextBox)
                {
                    text = (TextBox)ctl;
                    text.BackColor = cl;
                }
            }
        }

        /// <summary>
        /// A null colour leaves the background colours unchanged and only does the value handling.
        /// </summary>
        protected void SetTextABC(ControlCollection cts, string fieldName, Color? cl)
        {
            TextBox text;
            float value = 0F;

            foreach (var ctl in cts)
            {
                if (ctl is TextBox)
                {
                    text = (TextBox)ctl;

                    // Labels prefixed HEAD_ keep their template colour.
                    if (!text.Name.StartsWith("HEAD_"))
                    {
                        if (cl != null)
                        {
                            text.BackColor = cl.Value;
                        }
                    }

                    try
                    {
                        // Matching cells must have a sibling named "STR_" plus their own name in
                        // the same collection, which receives the text.
                        if (text.Name.StartsWith(fieldName))
                        {
                            if (text != null && text.Value != DBNull.Value && text.Value != null)
                            {
                                value = 0F;
                                // The value is rounded half up to get the table index: 2.5 gives
                                // Floor(3.0) = 3, and 2.4 gives Floor(2.9) = 2.
                                if (!text.Value.ToString().StartsWith("NaN") && float.TryParse(text.Value.ToString(), out value))
                                {
                                    ((TextBox)cts["STR_" + text.Name]).Text =
                                        Constants.KANITAI_TYPE_NAME[(int)Math.Floor(value + 0.5)];  // コード：観点ステータス
                                }
                            }
                        }
                        else if (text.Value != null && text.Value.ToString().StartsWith("NaN"))
                        {
                            // Any other cell whose value reads as NaN is printed blank.
                            text.Text = "";
                        }
                    }
                    catch (System.Exception err)
                    {
                        // An exception here, such as a missing STR_ cell or an index outside the
                        // table, is logged and the loop moves on to the next control.
                        LoggerWrap.Warning(err.Message, err.StackTrace);
                    }
                }
            }
        }

        /// <summary>
        /// 出力前の明細項目群の幅を自動で合わせる
        /// </summary>
        private void detail_BeforePrint(object sender, System.EventArgs e)
        {
            // Keeps the tallest NAIYO height found; it stays 0 only if no such control exists.
            float height = 0F;

            try
            {
                // 項目名や資料集の高さを取得
                TextBox txt;
                foreach (var textBox in this.detail.Controls)
                {
                    // The cast assumes that every control in the detail section is a TextBox; any
                    // other kind would throw and end up in the catch below.
                    txt = (TextBox)textBox;
                    if (txt.Name.StartsWith("NAIYO")
                        && height < txt.Height)
                    {
                        height = txt.Height;
                    }
                }

                // 座標調整
                TextBox te;
                foreach (var textBox in this.detail.Controls)
                {
                    te = (TextBox)textBox;
                    // The number and name cells take the remarks height, so the fixed columns line
                    // up.
                    if (te.Name.StartsWith("NAIYO") || te.Name.StartsWith("SYUSSEKI_BANGO") || te.Name.StartsWith("JIDO_NAME"))
                    {
                        te.Height = height;
                    }
                }
            }
            catch (System.Exception err)
            {
                // A failure only logs a warning, and the row prints with its heights as they were.
                LoggerWrap.Warning(err.Message, err.StackTrace);
            }
        }

        #region 以下private関数
        /// <summary>
        /// Returns the months from startTuki to endTuki inclusive, wrapping past December.
        /// </summary>
        private List<TukiData> _GetGakkiHasTukiData(int startTuki, int endTuki)
        {
            List<TukiData> tukiData = new List<TukiData>();

            try
            {
                int start = 0;
                // A span that crosses the year end is counted through December. With start 10 and
                // end 3: 12 − 10 + 3 = 5, giving six months, 10 to 3. With start 4 and end 9 the
                // value is 5, giving months 4 to 9. Equal values give one month.
                int end = (endTuki < startTuki) ? 12 - startTuki + endTuki : (endTuki - startTuki);

                int tukiCd = startTuki - 1;
                TukiData data = null;
                for (int i = start; i <= end; i++)
                {
                    // Starting one below startTuki means the first increment yields startTuki
                    // itself; values above 12 wrap to 1.
                    tukiCd++;
                    if (tukiCd > 12)
                    {
                        tukiCd = 1;
                    }

                    data = new TukiData();
                    data.TUKI_CD = tukiCd;
                    data.TUKI_NAME = tukiCd.ToString() + "月";

                    tukiData.Add(data);
                }
            }
            catch (System.Exception err)
            {
                // If an error is caught, the months collected so far are still returned.
                LoggerWrap.Warning(err.Message, err.StackTrace);
            }

            return tukiData;
        }
        #endregion

        protected override void Dispose(bool disposing)
        {
            base.Dispose(disposing);
        }

        #region ActiveReports デザイナで生成されたコード
        /// <summary>
        /// The hidden boxes KOMOKU, HEAD_KOMOKU, HEAD_TUKI and BASE_LEFTPOS serve as the templates
        /// and measuring points for the cloned cells. The Format and BeforePrint handlers of detail
        /// are wired here.
        /// </summary>
        private void InitializeComponent()
        {
            System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(RptHyokaSyukketuTukiItiran));
            this.pageHeader = new GrapeCity.ActiveReports.SectionReportModel.PageHeader();
            this.detail = new GrapeCity.ActiveReports.SectionReportModel.Detail();
            this.SYUSSEKI_BANGO = new GrapeCity.ActiveReports.SectionReportModel.TextBox();
            this.JIDO_NAME = new GrapeCity.ActiveReports.SectionReportModel.TextBox();
            this.KOMOKU = new GrapeCity.ActiveReports.SectionReportModel.TextBox();
            this.NAIYO = new GrapeCity.ActiveReports.SectionReportModel.TextBox();
            this.HEAD_KOMOKU = new GrapeCity.ActiveReports.SectionReportModel.TextBox();
            this.pageFooter = new GrapeCity.ActiveReports.SectionReportModel.PageFooter();
            this.groupHeader = new GrapeCity.ActiveReports.SectionReportModel.GroupHeader();
            this.TITLE = new GrapeCity.ActiveReports.SectionReportModel.TextBox();
            this.HEAD_KIKAN = new GrapeCity.ActiveReports.SectionReportModel.TextBox();
            this.HEAD_JIDO_NAME = new GrapeCity.ActiveReports.SectionReportModel.TextBox();
            this.BASE_LEFTPOS = new GrapeCity.ActiveReports.SectionReportModel.TextBox();
            this.HEAD_SYUSSEKI_BANGO = new GrapeCity.ActiveReports.SectionReportModel.TextBox();
            this.HEAD_GAKKI = new GrapeCity.ActiveReports.SectionReportModel.TextBox();
            this.HEAD_HYOKA = new GrapeCity.ActiveReports.SectionReportModel.TextBox();
            this.HEAD_DUMMY = new GrapeCity.ActiveReports.SectionReportModel.TextBox();
            this.HEAD_TUKI = new GrapeCity.ActiveReports.SectionReportModel.TextBox();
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
            ((System.ComponentModel.ISupportInitialize)(this.KOMOKU)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.NAIYO)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.HEAD_KOMOKU)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.TITLE)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.HEAD_KIKAN)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.HEAD_JIDO_NAME)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.BASE_LEFTPOS)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.HEAD_SYUSSEKI_BANGO)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.HEAD_GAKKI)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.HEAD_HYOKA)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.HEAD_DUMMY)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.HEAD_TUKI)).BeginInit();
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
            this.KOMOKU,
            this.NAIYO,
            this.HEAD_KOMOKU});
            this.detail.Height = 1.594488F;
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
            this.SYUSSEKI_BANGO.Height = 1.594488F;
            this.SYUSSEKI_BANGO.Left = 0F;
            this.SYUSSEKI_BANGO.Name = "SYUSSEKI_BANGO";
            this.SYUSSEKI_BANGO.Style = "font-family: ＭＳ 明朝; font-size: 9pt; font-weight: normal; text-align: center; vertic" +
                "al-align: middle; ddo-char-set: 128";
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
            this.JIDO_NAME.Height = 1.594488F;
            this.JIDO_NAME.Left = 0.3149607F;
            this.JIDO_NAME.Name = "JIDO_NAME";
            this.JIDO_NAME.Padding = new GrapeCity.ActiveReports.PaddingEx(4, 0, 0, 0);
            this.JIDO_NAME.Style = "font-family: ＭＳ 明朝; font-size: 9pt; font-weight: normal; text-align: left; vertic" +
                "al-align: middle; ddo-char-set: 128";
            this.JIDO_NAME.Text = "山田　花子";
            this.JIDO_NAME.Top = 0F;
            this.JIDO_NAME.Width = 1.259843F;
            // 
            // KOMOKU
            // 
            this.KOMOKU.Border.BottomStyle = GrapeCity.ActiveReports.BorderLineStyle.Solid;
            this.KOMOKU.Border.LeftStyle = GrapeCity.ActiveReports.BorderLineStyle.Solid;
            this.KOMOKU.Border.RightStyle = GrapeCity.ActiveReports.BorderLineStyle.Solid;
            this.KOMOKU.Border.TopStyle = GrapeCity.ActiveReports.BorderLineStyle.Solid;
            this.KOMOKU.DataField = "KOMOKU";
            this.KOMOKU.Height = 0.1771654F;
            this.KOMOKU.Left = 2.283465F;
            this.KOMOKU.Name = "KOMOKU";
            this.KOMOKU.Style = "font-family: ＭＳ 明朝; font-size: 9pt; font-weight: normal; text-align: right; vertic" +
                "al-align: top; ddo-char-set: 128";
            this.KOMOKU.Text = "A";
            this.KOMOKU.Top = 0F;
            this.KOMOKU.Visible = false;
            this.KOMOKU.Width = 0.3149606F;
            // 
            // NAIYO
            // 
            this.NAIYO.Border.BottomStyle = GrapeCity.ActiveReports.BorderLineStyle.Solid;
            this.NAIYO.Border.LeftStyle = GrapeCity.ActiveReports.BorderLineStyle.Solid;
            this.NAIYO.Border.RightStyle = GrapeCity.ActiveReports.BorderLineStyle.Solid;
            this.NAIYO.Border.TopStyle = GrapeCity.ActiveReports.BorderLineStyle.Solid;
            this.NAIYO.DataField = "NAIYO";
            this.NAIYO.Height = 1.594488F;
            this.NAIYO.Left = 5.433071F;
            this.NAIYO.Name = "NAIYO";
            this.NAIYO.Padding = new GrapeCity.ActiveReports.PaddingEx(1, 1, 1, 1);
            this.NAIYO.Style = "font-family: ＭＳ 明朝; font-size: 9pt; font-weight: normal; text-align: left; vertic" +
                "al-align: top; ddo-char-set: 128";
            this.NAIYO.Text = "A";
            this.NAIYO.Top = 0F;
            this.NAIYO.Width = 2.047245F;
            // 
            // HEAD_KOMOKU
            // 
            this.HEAD_KOMOKU.Border.BottomStyle = GrapeCity.ActiveReports.BorderLineStyle.Solid;
            this.HEAD_KOMOKU.Border.LeftStyle = GrapeCity.ActiveReports.BorderLineStyle.Solid;
            this.HEAD_KOMOKU.Border.RightStyle = GrapeCity.ActiveReports.BorderLineStyle.Solid;
            this.HEAD_KOMOKU.Border.TopStyle = GrapeCity.ActiveReports.BorderLineStyle.Solid;
            this.HEAD_KOMOKU.Height = 0.1771654F;
            this.HEAD_KOMOKU.Left = 1.574803F;
            this.HEAD_KOMOKU.Name = "HEAD_KOMOKU";
            this.HEAD_KOMOKU.Style = "background-color: #C0FFFF; font-family: ＭＳ 明朝; font-size: 8.25pt; font-weight: no" +
                "rmal; text-align: center; vertical-align: middle; ddo-char-set: 128";
            this.HEAD_KOMOKU.Text = "授業日数";
            this.HEAD_KOMOKU.Top = 0F;
            this.HEAD_KOMOKU.Visible = false;
            this.HEAD_KOMOKU.Width = 0.7086614F;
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
            this.HEAD_KIKAN,
            this.HEAD_JIDO_NAME,
            this.BASE_LEFTPOS,
            this.HEAD_SYUSSEKI_BANGO,
            this.HEAD_GAKKI,
            this.HEAD_HYOKA,
            this.HEAD_DUMMY,
            this.HEAD_TUKI,
            this.R_HEAD_BOX_TEACHER_NAME,
            this.R_HEAD_LABEL_TEACHER_NAME,
            this.R_HEAD_LABEL_TITLE,
            this.R_HEAD_BOX_JIDO_NAME,
            this.R_HEAD_STAMP_1,
            this.R_HEAD_STAMP_2,
            this.R_HEAD_STAMP_3,
            this.R_HEAD_STAMP_4});
            this.groupHeader.Height = 1.102362F;
            this.groupHeader.Name = "groupHeader";
            this.groupHeader.RepeatStyle = GrapeCity.ActiveReports.SectionReportModel.RepeatStyle.OnPage;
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
            this.TITLE.Text = "出 欠 の 記 録";
            this.TITLE.Top = 0F;
            this.TITLE.Visible = false;
            this.TITLE.Width = 7.480315F;
            // 
            // HEAD_KIKAN
            // 
            this.HEAD_KIKAN.Border.BottomStyle = GrapeCity.ActiveReports.BorderLineStyle.Solid;
            this.HEAD_KIKAN.Border.LeftStyle = GrapeCity.ActiveReports.BorderLineStyle.Solid;
            this.HEAD_KIKAN.Border.RightStyle = GrapeCity.ActiveReports.BorderLineStyle.Solid;
            this.HEAD_KIKAN.Border.TopStyle = GrapeCity.ActiveReports.BorderLineStyle.Solid;
            this.HEAD_KIKAN.Height = 0.2362205F;
            this.HEAD_KIKAN.Left = 1.574803F;
            this.HEAD_KIKAN.Name = "HEAD_KIKAN";
            this.HEAD_KIKAN.Style = "background-color: #C0FFFF; font-family: ＭＳ 明朝; font-size: 9pt; font-weight: normal;" +
                " text-align: center; vertical-align: middle; ddo-char-set: 128";
            this.HEAD_KIKAN.Text = "月　別";
            this.HEAD_KIKAN.Top = 0.8661418F;
            this.HEAD_KIKAN.Width = 0.7086614F;
            // 
            // HEAD_JIDO_NAME
            // 
            this.HEAD_JIDO_NAME.Border.BottomStyle = GrapeCity.ActiveReports.BorderLineStyle.Solid;
            this.HEAD_JIDO_NAME.Border.LeftStyle = GrapeCity.ActiveReports.BorderLineStyle.Solid;
            this.HEAD_JIDO_NAME.Border.RightStyle = GrapeCity.ActiveReports.BorderLineStyle.Solid;
            this.HEAD_JIDO_NAME.Border.TopStyle = GrapeCity.ActiveReports.BorderLineStyle.Solid;
            this.HEAD_JIDO_NAME.CanGrow = false;
            this.HEAD_JIDO_NAME.Height = 0.2362205F;
            this.HEAD_JIDO_NAME.Left = 0.3149607F;
            this.HEAD_JIDO_NAME.Name = "HEAD_JIDO_NAME";
            this.HEAD_JIDO_NAME.Style = "background-color: #C0FFFF; font-family: ＭＳ 明朝; font-size: 9pt; font-weight: norma" +
                "l; text-align: center; vertical-align: middle; ddo-char-set: 128";
            this.HEAD_JIDO_NAME.Text = "名前";
            this.HEAD_JIDO_NAME.Top = 0.8661418F;
            this.HEAD_JIDO_NAME.Width = 1.259843F;
            // 
            // BASE_LEFTPOS
            // 
            this.BASE_LEFTPOS.Border.BottomStyle = GrapeCity.ActiveReports.BorderLineStyle.Solid;
            this.BASE_LEFTPOS.Border.LeftStyle = GrapeCity.ActiveReports.BorderLineStyle.Solid;
            this.BASE_LEFTPOS.Border.RightStyle = GrapeCity.ActiveReports.BorderLineStyle.Solid;
            this.BASE_LEFTPOS.Border.TopStyle = GrapeCity.ActiveReports.BorderLineStyle.Solid;
            this.BASE_LEFTPOS.CanGrow = false;
            this.BASE_LEFTPOS.Height = 0.2F;
            this.BASE_LEFTPOS.Left = 2.283465F;
            this.BASE_LEFTPOS.MultiLine = false;
            this.BASE_LEFTPOS.Name = "BASE_LEFTPOS";
            this.BASE_LEFTPOS.Style = "background-color: Gray; color: White; font-size: 10pt; text-align: center; vertical" +
                "-align: middle; white-space: nowrap";
            this.BASE_LEFTPOS.Text = "基準";
            this.BASE_LEFTPOS.Top = 0F;
            this.BASE_LEFTPOS.Visible = false;
            this.BASE_LEFTPOS.Width = 1.259843F;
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
            this.HEAD_SYUSSEKI_BANGO.Style = "background-color: #C0FFFF; font-family: ＭＳ 明朝; font-size: 9pt; font-weight: norma" +
                "l; text-align: center; vertical-align: middle; ddo-char-set: 128";
            this.HEAD_SYUSSEKI_BANGO.Text = "番号";
            this.HEAD_SYUSSEKI_BANGO.Top = 0.8661418F;
            this.HEAD_SYUSSEKI_BANGO.Width = 0.3149606F;
            // 
            // HEAD_GAKKI
            // 
            this.HEAD_GAKKI.Border.BottomStyle = GrapeCity.ActiveReports.BorderLineStyle.Solid;
            this.HEAD_GAKKI.Border.LeftStyle = GrapeCity.ActiveReports.BorderLineStyle.Solid;
            this.HEAD_GAKKI.Border.RightStyle = GrapeCity.ActiveReports.BorderLineStyle.Solid;
            this.HEAD_GAKKI.Border.TopStyle = GrapeCity.ActiveReports.BorderLineStyle.Solid;
            this.HEAD_GAKKI.Height = 0.2362205F;
            this.HEAD_GAKKI.Left = 1.574803F;
            this.HEAD_GAKKI.Name = "HEAD_GAKKI";
            this.HEAD_GAKKI.Style = "background-color: #C0FFFF; font-family: ＭＳ 明朝; font-size: 9pt; font-weight: normal;" +
                " text-align: center; vertical-align: middle; ddo-char-set: 128";
            this.HEAD_GAKKI.Text = "学　期";
            this.HEAD_GAKKI.Top = 0.6299213F;
            this.HEAD_GAKKI.Width = 5.905512F;
            // 
            // HEAD_HYOKA
            // 
            this.HEAD_HYOKA.Border.BottomStyle = GrapeCity.ActiveReports.BorderLineStyle.Solid;
            this.HEAD_HYOKA.Border.LeftStyle = GrapeCity.ActiveReports.BorderLineStyle.Solid;
            this.HEAD_HYOKA.Border.RightStyle = GrapeCity.ActiveReports.BorderLineStyle.Solid;
            this.HEAD_HYOKA.Border.TopStyle = GrapeCity.ActiveReports.BorderLineStyle.Solid;
            this.HEAD_HYOKA.Height = 0.2362205F;
            this.HEAD_HYOKA.Left = 5.433071F;
            this.HEAD_HYOKA.Name = "HEAD_HYOKA";
            this.HEAD_HYOKA.Style = "background-color: #C0FFFF; font-family: ＭＳ 明朝; font-size: 9pt; font-weight: norma" +
                "l; text-align: center; vertical-align: middle; ddo-char-set: 128";
            this.HEAD_HYOKA.Text = "備考内容";
            this.HEAD_HYOKA.Top = 0.8661418F;
            this.HEAD_HYOKA.Width = 2.047245F;
            // 
            // HEAD_DUMMY
            // 
            this.HEAD_DUMMY.Border.BottomStyle = GrapeCity.ActiveReports.BorderLineStyle.Solid;
            this.HEAD_DUMMY.Border.LeftStyle = GrapeCity.ActiveReports.BorderLineStyle.Solid;
            this.HEAD_DUMMY.Border.RightStyle = GrapeCity.ActiveReports.BorderLineStyle.Solid;
            this.HEAD_DUMMY.Border.TopStyle = GrapeCity.ActiveReports.BorderLineStyle.Solid;
            this.HEAD_DUMMY.CanGrow = false;
            this.HEAD_DUMMY.Height = 0.2362205F;
            this.HEAD_DUMMY.Left = 0F;
            this.HEAD_DUMMY.Name = "HEAD_DUMMY";
            this.HEAD_DUMMY.Style = "background-color: #C0FFFF; font-family: ＭＳ 明朝; font-size: 9pt; font-weight: norma" +
                "l; text-align: center; vertical-align: middle; ddo-char-set: 128";
            this.HEAD_DUMMY.Text = null;
            this.HEAD_DUMMY.Top = 0.6299213F;
            this.HEAD_DUMMY.Width = 1.574803F;
            // 
            // HEAD_TUKI
            // 
            this.HEAD_TUKI.Border.BottomStyle = GrapeCity.ActiveReports.BorderLineStyle.Solid;
            this.HEAD_TUKI.Border.LeftStyle = GrapeCity.ActiveReports.BorderLineStyle.Solid;
            this.HEAD_TUKI.Border.RightStyle = GrapeCity.ActiveReports.BorderLineStyle.Solid;
            this.HEAD_TUKI.Border.TopStyle = GrapeCity.ActiveReports.BorderLineStyle.Solid;
            this.HEAD_TUKI.Height = 0.2362205F;
            this.HEAD_TUKI.Left = 2.283465F;
            this.HEAD_TUKI.Name = "HEAD_TUKI";
            this.HEAD_TUKI.Style = "background-color: #C0FFFF; font-family: ＭＳ 明朝; font-size: 9pt; font-weight: norma" +
                "l; text-align: center; vertical-align: middle; ddo-char-set: 128";
            this.HEAD_TUKI.Text = "4月";
            this.HEAD_TUKI.Top = 0.8661418F;
            this.HEAD_TUKI.Width = 0.3149606F;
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
            this.R_HEAD_BOX_TEACHER_NAME.Style = "color: Black; font-family: ＭＳ 明朝; font-size: 9.75pt; text-align: left; vertical" +
                "-align: middle; white-space: nowrap";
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
            this.R_HEAD_LABEL_TEACHER_NAME.Style = "color: Black; font-family: ＭＳ 明朝; font-size: 9.75pt; text-align: center; vertica" +
                "l-align: middle; white-space: nowrap";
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
            this.R_HEAD_LABEL_TITLE.Style = "color: Black; font-family: ＭＳ 明朝; font-size: 12pt; text-align: center; vertical" +
                "-align: middle; white-space: nowrap";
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
            this.R_HEAD_STAMP_1.Style = "color: Black; font-size: 12pt; text-align: center; vertical-align: middle; white-sp" +
                "ace: nowrap";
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
            this.R_HEAD_STAMP_2.Style = "color: Black; font-size: 12pt; text-align: center; vertical-align: middle; white-sp" +
                "ace: nowrap";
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
            this.R_HEAD_STAMP_3.Style = "color: Black; font-size: 12pt; text-align: center; vertical-align: middle; white-sp" +
                "ace: nowrap";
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
            this.R_HEAD_STAMP_4.Style = "color: Black; font-size: 12pt; text-align: center; vertical-align: middle; white-sp" +
                "ace: nowrap";
            this.R_HEAD_STAMP_4.Text = null;
            this.R_HEAD_STAMP_4.Top = 0F;
            this.R_HEAD_STAMP_4.Width = 0.472441F;
            // 
            // RptHyokaSyukketuTukiItiran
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
            this.PrintWidth = 7.57874F;
            this.Sections.Add(this.pageHeader);
            this.Sections.Add(this.groupHeader);
            this.Sections.Add(this.detail);
            this.Sections.Add(this.groupFooter);
            this.Sections.Add(this.pageFooter);
            this.StyleSheet.Add(new DDCssLib.StyleSheetRule("font-style: normal; text-decoration: none; font-weight: normal; font-size: 10pt; c" +
                        "olor: Black; font-family: MS UI Gothic; ddo-char-set: 128", "Normal"));
            this.StyleSheet.Add(new DDCssLib.StyleSheetRule("font-size: 16pt; font-weight: bold", "Heading1", "Normal"));
            this.StyleSheet.Add(new DDCssLib.StyleSheetRule("font-size: 14pt; font-weight: bold", "Heading2", "Normal"));
            this.StyleSheet.Add(new DDCssLib.StyleSheetRule("font-size: 13pt; font-weight: bold", "Heading3", "Normal"));
            ((System.ComponentModel.ISupportInitialize)(this.SYUSSEKI_BANGO)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.JIDO_NAME)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.KOMOKU)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.NAIYO)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.HEAD_KOMOKU)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.TITLE)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.HEAD_KIKAN)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.HEAD_JIDO_NAME)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.BASE_LEFTPOS)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.HEAD_SYUSSEKI_BANGO)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.HEAD_GAKKI)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.HEAD_HYOKA)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.HEAD_DUMMY)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.HEAD_TUKI)).EndInit();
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

        private GrapeCity.ActiveReports.SectionReportModel.PageHeader pageHeader;
        private GrapeCity.ActiveReports.SectionReportModel.Detail detail;
        private GrapeCity.ActiveReports.SectionReportModel.PageFooter pageFooter;
        private GrapeCity.ActiveReports.SectionReportModel.GroupHeader groupHeader;
        private GrapeCity.ActiveReports.SectionReportModel.GroupFooter groupFooter;
        private GrapeCity.ActiveReports.SectionReportModel.TextBox TITLE;
        private GrapeCity.ActiveReports.SectionReportModel.TextBox HEAD_KIKAN;
        private GrapeCity.ActiveReports.SectionReportModel.TextBox HEAD_JIDO_NAME;
        private GrapeCity.ActiveReports.SectionReportModel.TextBox BASE_LEFTPOS;
        private GrapeCity.ActiveReports.SectionReportModel.TextBox SYUSSEKI_BANGO;
        private GrapeCity.ActiveReports.SectionReportModel.TextBox JIDO_NAME;
        private GrapeCity.ActiveReports.SectionReportModel.TextBox HEAD_SYUSSEKI_BANGO;
        private GrapeCity.ActiveReports.SectionReportModel.TextBox HEAD_GAKKI;
        private GrapeCity.ActiveReports.SectionReportModel.TextBox HEAD_HYOKA;
        private GrapeCity.ActiveReports.SectionReportModel.TextBox KOMOKU;
        private GrapeCity.ActiveReports.SectionReportModel.TextBox NAIYO;
        private GrapeCity.ActiveReports.SectionReportModel.TextBox HEAD_DUMMY;
        private GrapeCity.ActiveReports.SectionReportModel.TextBox HEAD_KOMOKU;
        private GrapeCity.ActiveReports.SectionReportModel.TextBox HEAD_TUKI;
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
