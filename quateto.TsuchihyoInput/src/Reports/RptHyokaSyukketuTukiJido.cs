/*
 * Builds a landscape per-child attendance checklist whose columns are created at run time. A
 * caller sets TitleName and then calls MakeHeaderDetailObject once, before the report runs. That
 * method fills the header labels, then lays out one column block per month of the chosen term, or
 * one block per term when the term code is 9. A totals block and a wide remarks column follow.
 * Each block copies hidden template boxes (HEAD_TUKI, HEAD_KOMOKU, KOMOKU, TEXT_NAIYO) into
 * groupHeader and detail, starting at BASE_LEFTPOS, and gives the detail boxes DataField names
 * that the bound data must supply. While printing, detail_Format stripes the rows and maps numeric
 * values to wording through SetTextABC, and detail_BeforePrint evens the row cells to the tallest
 * remarks box.
 */
#region Namespace Imports

using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;

using GrapeCity.ActiveReports;
using GrapeCity.ActiveReports.SectionReportModel;
using quateto.Common.Logics;
using quateto.TsuchihyoInput.Logics;
using zaltaZo;
using zaltaZo.Base.Extensions;
using zaltaZo.Data;
using zaltaZo.Data.Constants;
using zaltaZo.Data.Entities;
using zaltaZo.Data.Enums;
using zaltaZo.Common.Utils;

#endregion Namespace Imports

namespace quateto.TsuchihyoInput.Reports
{
    /// <summary>
    /// 通知表成績記入チェックリスト出力
    /// </summary>
    /// <remarks></remarks>
    public partial class RptHyokaSyukketuTukiJido : GrapeCity.ActiveReports.SectionReport
    {
        /// <summary>
        /// 月欄のテキストボックスの横幅（inch）
        /// </summary>
        private const float TUKI_WIDTH = 0.315F;

        /// <summary>
        /// 項目欄のテキストボックスの横幅（inch）
        /// </summary>
        private const float KOMOKU_WIDTH = 0.25F;

        /// <summary>
        /// 明細（1児童分）の高さ（inch）
        /// </summary>
        private const float ROW_HEIGHT = 0.5F;

        /// <summary>
        /// 観点欄の数
        /// </summary>
        private const float KANTEN_COUNT = 6;

        /// <summary>
        /// 観点欄のデフォルト値
        /// </summary>
        private const float KANTEN_DEF = 3;

        /// <summary>
        /// 通知表の月の数
        /// </summary>
        private const float MAX_TUKI = 7;

        /// <summary>
        /// 行数
        /// </summary>
        private int m_Row;

        /// <summary>
        /// Zero-height page header; the visible headings live in groupHeader instead.
        /// </summary>
        private GrapeCity.ActiveReports.SectionReportModel.PageHeader pageHeader;

        /// <summary>
        /// 明細セクション
        /// </summary>
        private GrapeCity.ActiveReports.SectionReportModel.Detail detail;

        private GrapeCity.ActiveReports.SectionReportModel.PageFooter pageFooter;

        /// <summary>
        /// Receives every generated heading box; RepeatStyle OnPageIncludeNoDetail makes it repeat
        /// on each page.
        /// </summary>
        private GrapeCity.ActiveReports.SectionReportModel.GroupHeader groupHeader;

        private GrapeCity.ActiveReports.SectionReportModel.GroupFooter groupFooter;

        /// <summary>
        /// Hidden in the designer; its Width is still stretched to the full generated table width
        /// by both layout builders.
        /// </summary>
        private GrapeCity.ActiveReports.SectionReportModel.TextBox TITLE;

        private GrapeCity.ActiveReports.SectionReportModel.TextBox SYUSSEKI_BANGO;

        private GrapeCity.ActiveReports.SectionReportModel.TextBox JIDO_NAME;

        private GrapeCity.ActiveReports.SectionReportModel.TextBox textBox1;

        private GrapeCity.ActiveReports.SectionReportModel.TextBox TextBox2;

        private GrapeCity.ActiveReports.SectionReportModel.TextBox HEAD_JIDO_NAME;

        /// <summary>
        /// Hidden template for the month or term caption row (Top 0.63, height 0.197), which ends
        /// exactly where the item-name row starts (0.827).
        /// </summary>
        private GrapeCity.ActiveReports.SectionReportModel.TextBox HEAD_TUKI;

        /// <summary>
        /// 基準位置
        /// </summary>
        private GrapeCity.ActiveReports.SectionReportModel.TextBox BASE_LEFTPOS;

        /// <summary>
        /// Hidden template for one item-name heading (Top 0.827, height 0.787), so its bottom edge
        /// meets the groupHeader height of 1.614.
        /// </summary>
        private GrapeCity.ActiveReports.SectionReportModel.TextBox HEAD_KOMOKU;

        /// <summary>
        /// Hidden template for one data cell in detail; copies take its Top and style but get their
        /// own Left, Width, Name and DataField.
        /// </summary>
        private GrapeCity.ActiveReports.SectionReportModel.TextBox KOMOKU;

        private GrapeCity.ActiveReports.SectionReportModel.ReportHeader reportHeader;

        private GrapeCity.ActiveReports.SectionReportModel.ReportFooter reportFooter;

        /// <summary>
        /// 児童名（非表示）
        /// </summary>
        private GrapeCity.ActiveReports.SectionReportModel.TextBox HIDDEN_JIDO_NAME;

        /// <summary>
        /// Hidden template for the remarks cell; copies are widened to 3.75 inches and made
        /// multi-line.
        /// </summary>
        private GrapeCity.ActiveReports.SectionReportModel.TextBox TEXT_NAIYO;

        /// <summary>
        /// Filled with the login teacher name by MakeHeaderDetailObject.
        /// </summary>
        private GrapeCity.ActiveReports.SectionReportModel.TextBox R_HEAD_BOX_TEACHER_NAME;

        private GrapeCity.ActiveReports.SectionReportModel.TextBox R_HEAD_LABEL_TEACHER_NAME;

        private GrapeCity.ActiveReports.SectionReportModel.TextBox R_HEAD_LABEL_TITLE;

        /// <summary>
        /// Despite its name, MakeHeaderDetailObject fills this with the term name and class name,
        /// not a child's name.
        /// </summary>
        private GrapeCity.ActiveReports.SectionReportModel.TextBox R_HEAD_BOX_JIDO_NAME;

        /// <summary>
        /// Four empty bordered squares across the top right of the header, each 0.47 inches wide.
        /// </summary>
        private GrapeCity.ActiveReports.SectionReportModel.TextBox R_HEAD_STAMP_1;

        private GrapeCity.ActiveReports.SectionReportModel.TextBox R_HEAD_STAMP_2;

        private GrapeCity.ActiveReports.SectionReportModel.TextBox R_HEAD_STAMP_3;

        private GrapeCity.ActiveReports.SectionReportModel.TextBox R_HEAD_STAMP_4;

        #region ユーザーインスタンス

        /// <summary>
        /// ［共通処理］帳簿処理クラス
        /// </summary>
        /// <remarks></remarks>
        private FormCommonLogic FormCommonLogic = new FormCommonLogic();

        /// <summary>
        /// ［共通処理］レポートベースロジックインスタンス
        /// </summary>
        /// <remarks></remarks>
        private ReportBaseLogic ReportBaseLogic = new ReportBaseLogic(BLCLSID.ReportBaseLogic);

        /// <summary>
        /// ［チェックリスト］評価出欠一覧ロジック
        /// </summary>
        /// <remarks></remarks>
        private HyokaSyukketuItiranLogic HyokaSyukketuItiranLogic = new HyokaSyukketuItiranLogic(BLCLSID.HyokaSyukketuItiranLogic);

        #endregion

        #region プロパティ

        public bool IsReduce
        {
            get;
            set;
        }

        /// <summary>
        /// 帳票タイトル
        /// </summary>
        public string TitleName
        {
            get;
            set;
        }

        #endregion

        #region イベント

        /// <summary>
        /// コンストラクタ
        /// </summary>
        public RptHyokaSyukketuTukiJido()
        {
            // Creates the fixed sections and templates; the dynamic columns are added later by
            // MakeHeaderDetailObject.
            InitializeComponent();
        }

        /// <summary>
        /// 指定された学期から学年に必要な学期の帳票の表頭と明細欄のオブジェクトを作成する。
        /// </summary>
        /// <param name="gakkiData">学期情報</param>
        /// <param name="setting">現在設定値情報を格納するエンティティ</param>
        public void MakeHeaderDetailObject(List<GakkiData> gakkiData, CurrentSettingValues setting, AppCache quatetoCache)
        {
            //ラベル項目設定
            R_HEAD_LABEL_TITLE.Text = TitleName;
            // A full-width space separates the term name from the class name.
            R_HEAD_BOX_JIDO_NAME.Text = quatetoCache.LeftNaviInfo.GAKKI_NAME + "　" + quatetoCache.LeftNaviInfo.CLASS_NAME;
            R_HEAD_BOX_TEACHER_NAME.Text = quatetoCache.LoginInfo.TEACHER_NAME;

            //対象が年間かどうか
            bool isNenkan = setting.GakkiCd == 9;

            //現在学期情報
            GakkiData CurrentGakki = gakkiData.FirstOrDefault(q => q.GAKKI_CD == setting.GakkiCd);

            //出欠項目情報取得
            var komokuData = HyokaSyukketuItiranLogic.GetKomokuDataListWithNenkan(setting);

            // Term code 9 selects the per-term (yearly) layout; any other code selects the
            // per-month layout for that term.
            if (!isNenkan)
            {
                //月ごとのオブジェクトを作成する
                MakeReportObjectOfTuki(null, gakkiData, komokuData, setting);
            }
            else
            {
                //年間用のオブジェクトを作成する
                MakeReportObjectOfNenkan(null, gakkiData, komokuData, setting);
            }

            //最低限の印字幅を確保する
            if (this.PrintWidth < SectionReport.CmToInch(19.25F))
            {
                // 19.25 cm is about 7.58 inches. This runs after the builders, which set
                // PrintWidth themselves, so it only raises a narrow layout, for example one with
                // few items, up to that floor.
                this.PrintWidth = SectionReport.CmToInch(19.25F);
            }
        }

        /// <summary>
        /// 月ごとのオブジェクトを作成する
        /// </summary>
        /// <param name="gakkiData">学期リスト</param>
        /// <param name="komokuData">項目リスト</param>
        /// <param name="setting">現在設定値情報を格納するエンティティ</param>
        /// <remarks></remarks>
        #region
        private void MakeReportObjectOfTuki(TextBox textBox, List<GakkiData> gakkiData, List<SyukketuKomokuDataList> komokuData, CurrentSettingValues setting)
        {
            //学期データのトータル
            GakkiData currentGakki = gakkiData.FirstOrDefault(q => q.GAKKI_CD == setting.GakkiCd);
            // Months of the current term in calendar order, wrapping past December; see
            // _GetGakkiHasTukiData.
            List<TukiData> tukiData = _GetGakkiHasTukiData(currentGakki.START_TUKI, currentGakki.END_TUKI);


            //コピー対象外のプロパティ
            string[] strFilter = { "Name" };

            //--- 1行目

            //学期
            string gakki = setting.GakkiCd.ToString("0");

            //位置
            float posTop = BASE_LEFTPOS.Top;
            // posLeft walks right by one cell width per generated column; posStart marks where the
            // current month block began, so its caption can span the block.
            float posLeft = BASE_LEFTPOS.Left;
            float posStart = BASE_LEFTPOS.Left;

            // Each pass emits one heading and one detail cell per item, then a month caption over
            // them. With 3 items, a block is 3 × 0.25 = 0.75 inches wide.
            foreach (TukiData tItem in tukiData.ToList())
            {
                //項目数をカウント
                int count = 0;

                //項目のループ
                foreach (SyukketuKomokuDataList kItem in komokuData.ToList())
                {
                    //項目数をカウント
                    ++count;

                    // ヘッダの項目名
                    textBox = new TextBox();

                    //値をコピー
                    textBox.CopyFromObject(HEAD_KOMOKU, strFilter);
                    // The filter passes "Name" so that Name is not taken from the template; each
                    // copy is given its own unique Name below.
                    textBox.Border.CopyFromObject(HEAD_KOMOKU.Border, strFilter);

                    //レイアウト
                    textBox.Name = "HEAD_" + kItem.KOMOKU_CD + "_" + gakki + "_" + tItem.TUKI_CD.ToString("00");
                    // A null item name prints as an empty heading.
                    textBox.Text = kItem.KOMOKU_NAME ?? "";
                    // Item headings sit on the lower heading row, aligned with BASE_LEFTPOS.Top.
                    textBox.Top = posTop;
                    textBox.Left = posLeft;
                    // Every item column is 0.25 inches wide, whatever width the template has.
                    textBox.Width = KOMOKU_WIDTH;
                    // The templates are hidden, so each copy must be made visible explicitly.
                    textBox.Visible = true;

                    //グループヘッダに追加
                    this.groupHeader.Controls.Add(textBox);

                    // 明細
                    textBox = new TextBox();

                    //値をコピー
                    textBox.CopyFromObject(KOMOKU, strFilter);
                    // The border is copied from the heading template, so body cells share the
                    // heading's border lines.
                    textBox.Border.CopyFromObject(HEAD_KOMOKU.Border, strFilter);

                    //レイアウト
                    textBox.Name = "" + kItem.KOMOKU_CD + "_" + gakki + "_" + tItem.TUKI_CD.ToString("00");
                    // For item code K, term 1 and month 4, the DataField is "K_1_04". The data
                    // source needs a column with exactly this name, or the cell prints empty.
                    textBox.DataField = "" + kItem.KOMOKU_CD + "_" + gakki + "_" + tItem.TUKI_CD.ToString("00");
                    // Body cells all start at the detail template's Top, which is 0.
                    textBox.Top = KOMOKU.Top;
                    textBox.Left = posLeft;
                    textBox.Width = KOMOKU_WIDTH;
                    textBox.Visible = true;

                    //明細に追加
                    this.detail.Controls.Add(textBox);

                    //次を書く場所　横
                    posLeft = posLeft + KOMOKU_WIDTH;
                }

                //
                //２行目
                //

                //月名
                textBox = new TextBox();
                // The caption's Top is not set here, so it sits on whatever row the copy from
                // HEAD_TUKI leaves it, above the item names.
                textBox.CopyFromObject(HEAD_TUKI, strFilter);
                textBox.Border.CopyFromObject(HEAD_TUKI.Border, strFilter);
                textBox.Name = "HEAD_TUKI_" + tItem.TUKI_CD.ToString("00");
                textBox.Text = tItem.TUKI_NAME ?? "";
                // Starts at the left edge of this month's block, recorded before the item loop
                // moved posLeft.
                textBox.Left = posStart;
                // Spans all item columns of the month, for example 3 items give 0.75 inches. If
                // there are no items, the width is 0.
                textBox.Width = count * KOMOKU_WIDTH;
                textBox.Visible = true;

                //グループヘッダに追加
                this.groupHeader.Controls.Add(textBox);


                //次明細を書き始める場所
                posStart = posLeft;
            }


            //-- 学期合計ぶん
            foreach (SyukketuKomokuDataList kItem in komokuData.ToList())
            {
                // ヘッダの項目名
                textBox = new TextBox();

                //値をコピー
                textBox.CopyFromObject(HEAD_KOMOKU, strFilter);
                // Names end in "_GAKKI_GOKEI" rather than a month code, so the totals appear once
                // per item after all months.
                textBox.Border.CopyFromObject(HEAD_KOMOKU.Border, strFilter);

                //レイアウト
                textBox.Name = "HEAD_" + kItem.KOMOKU_CD + "_GAKKI_GOKEI";
                textBox.Text = kItem.KOMOKU_NAME ?? "";
                textBox.Top = posTop;
                textBox.Left = posLeft;
                textBox.Width = KOMOKU_WIDTH;
                textBox.Visible = true;

                //グループヘッダに追加
                this.groupHeader.Controls.Add(textBox);

                // 明細
                textBox = new TextBox();

                //値をコピー
                textBox.CopyFromObject(KOMOKU, strFilter);
                textBox.Border.CopyFromObject(HEAD_KOMOKU.Border, strFilter);

                //レイアウト
                textBox.Name = "" + kItem.KOMOKU_CD + "_GAKKI_GOKEI";
                // The data source must provide item code K's term total as "K_GAKKI_GOKEI".
                textBox.DataField = "" + kItem.KOMOKU_CD + "_GAKKI_GOKEI";
                textBox.Top = KOMOKU.Top;
                textBox.Left = posLeft;
                textBox.Width = KOMOKU_WIDTH;
                textBox.Visible = true;

                //明細に追加
                this.detail.Controls.Add(textBox);

                //次を書く場所　横
                posLeft = posLeft + KOMOKU_WIDTH;
            }

            //学期合計見出し追加
            textBox = new TextBox();
            textBox.CopyFromObject(HEAD_TUKI, strFilter);
            textBox.Border.CopyFromObject(HEAD_TUKI.Border, strFilter);
            // All these captions share the name "HEAD_TUKI_DUMMY", since only one totals caption
            // is made per layout.
            textBox.Name = "HEAD_TUKI_DUMMY";
            textBox.Text = "学期合計";
            textBox.Left = posStart;
            // Spans the totals block: item count × 0.25 inches.
            textBox.Width = komokuData.Count * KOMOKU_WIDTH;
            textBox.Visible = true;

            //グループヘッダに追加
            this.groupHeader.Controls.Add(textBox);

            //次明細を書き始める場所
            posStart = posLeft;

            //--

            //備考欄
            //前見出し追加
            textBox = new TextBox();
            textBox.CopyFromObject(HEAD_TUKI, strFilter);
            textBox.Border.CopyFromObject(HEAD_KOMOKU.Border, strFilter);
            textBox.Name = "HEAD_NAIYO";
            textBox.Text = "備考内容";
            // 0.197 + 0.787 ≈ 0.984 inches, so the remarks heading covers both the caption row and
            // the item-name row.
            textBox.Height = HEAD_TUKI.Height + HEAD_KOMOKU.Height;
            textBox.Left = posLeft;
            // A fixed 3.75-inch remarks column ends the table on the right.
            textBox.Width = 3.75F;
            textBox.Visible = true;

            //グループヘッダに追加
            this.groupHeader.Controls.Add(textBox);

            // 明細に備考欄を生成
            textBox = new TextBox();

            //値をコピー
            textBox.CopyFromObject(TEXT_NAIYO, strFilter);
            textBox.Border.CopyFromObject(HEAD_KOMOKU.Border, strFilter);

            // detail_BeforePrint finds remarks cells by the "NAIYO" prefix, so this name is what
            // ties the row heights together.
            textBox.Name = "NAIYO";
            // Bound to the data source's "NAIYO" column.
            textBox.DataField = "NAIYO";
            textBox.Top = KOMOKU.Top;
            textBox.Left = posLeft;
            textBox.Width = 3.75F;

            //値の配置を調整
            textBox.MultiLine = true;
            // Text starts at the top left, so longer remarks read from the top of the cell
            // downward.
            textBox.Alignment = GrapeCity.ActiveReports.Document.Section.TextAlignment.Left;
            textBox.VerticalAlignment = GrapeCity.ActiveReports.Document.Section.VerticalTextAlignment.Top;

            //表示させる
            textBox.Visible = true;

            //明細に追加
            this.detail.Controls.Add(textBox);

            //次を書く場所　横
            posLeft = posLeft + 3.75F;

            //出力環境で印刷出来ない場合があったのでタイトルの横幅を調整しておく。
            TITLE.Width = posLeft;
            // With 4 months and 3 items: 12 + 3 cells × 0.25 = 3.75, plus 3.75 for remarks, gives
            // posLeft ≈ 1.693 + 7.5 = 9.193. PrintWidth adds one more cell width, giving 9.443.
            this.PrintWidth = posLeft + KOMOKU_WIDTH;
        }
        #endregion

        /// <summary>
        /// 年間のオブジェクトを作成する
        /// </summary>
        /// <param name="gakkiData">学期リスト</param>
        /// <param name="komokuData">項目リスト</param>
        /// <param name="setting">現在設定値情報を格納するエンティティ</param>
        /// <remarks></remarks>
        #region
        private void MakeReportObjectOfNenkan(TextBox textBox, List<GakkiData> gakkiData, List<SyukketuKomokuDataList> komokuData, CurrentSettingValues setting)
        {
            //コピー対象外のプロパティ
            string[] strFilter = { "Name" };

            //--- 1行目

            //学期
            string gakki = setting.GakkiCd.ToString("0");

            //位置
            float posTop = BASE_LEFTPOS.Top;
            // Same left-to-right cursor scheme as the monthly layout, with one block per term
            // instead of per month.
            float posLeft = BASE_LEFTPOS.Left;
            float posStart = BASE_LEFTPOS.Left;

            //年間以外の学期ぶん
            foreach (GakkiData gItem in gakkiData.Where(q => q.GAKKI_CD != 9).ToList())
            {
                //項目数をカウント
                int count = 0;

                //項目のループ
                foreach (SyukketuKomokuDataList kItem in komokuData.ToList())
                {
                    //項目数をカウント
                    ++count;

                    // ヘッダの項目名
                    textBox = new TextBox();

                    //値をコピー
                    textBox.CopyFromObject(HEAD_KOMOKU, strFilter);
                    // gakki is always "9" here, so names take the form HEAD_K_9_TT, where TT is
                    // the two-digit term code.
                    textBox.Border.CopyFromObject(HEAD_KOMOKU.Border, strFilter);

                    //レイアウト
                    textBox.Name = "HEAD_" + kItem.KOMOKU_CD + "_" + gakki + "_" + gItem.GAKKI_CD.ToString("00");
                    textBox.Text = kItem.KOMOKU_NAME ?? "";
                    textBox.Top = posTop;
                    textBox.Left = posLeft;
                    textBox.Width = KOMOKU_WIDTH;
                    textBox.Visible = true;

                    //グループヘッダに追加
                    this.groupHeader.Controls.Add(textBox);

                    // 明細
                    textBox = new TextBox();

                    //値をコピー
                    textBox.CopyFromObject(KOMOKU, strFilter);
                    textBox.Border.CopyFromObject(HEAD_KOMOKU.Border, strFilter);

                    //レイアウト
                    textBox.Name = kItem.KOMOKU_CD + "_" + gakki + "_" + gItem.GAKKI_CD.ToString("00");
                    // For item code K in term 2, the DataField is "K_9_02".
                    textBox.DataField = kItem.KOMOKU_CD + "_" + gakki + "_" + gItem.GAKKI_CD.ToString("00");
                    textBox.Top = KOMOKU.Top;
                    textBox.Left = posLeft;
                    textBox.Width = KOMOKU_WIDTH;
                    textBox.Visible = true;

                    //明細に追加
                    this.detail.Controls.Add(textBox);

                    //次を書く場所　横
                    posLeft = posLeft + KOMOKU_WIDTH;

                }

                //
                //見出し
                //2行目

                //学期名
                textBox = new TextBox();
                textBox.CopyFromObject(HEAD_TUKI, strFilter);
                textBox.Border.CopyFromObject(HEAD_TUKI.Border, strFilter);
                // Term captions reuse the HEAD_TUKI_ prefix, with the term code in place of a
                // month.
                textBox.Name = "HEAD_TUKI_" + gItem.GAKKI_CD.ToString("00");
                textBox.Text = gItem.GAKKI_NAME ?? "";
                textBox.Left = posStart;
                // Spans the term block: item count × 0.25 inches.
                textBox.Width = count * KOMOKU_WIDTH;
                textBox.Visible = true;

                //グループヘッダに追加
                this.groupHeader.Controls.Add(textBox);


                //次明細を書き始める場所
                posStart = posLeft;
            }


            //-- 年間合計ぶん
            foreach (SyukketuKomokuDataList kItem in komokuData.ToList())
            {
                // ヘッダの項目名
                textBox = new TextBox();

                //値をコピー
                textBox.CopyFromObject(HEAD_KOMOKU, strFilter);
                textBox.Border.CopyFromObject(HEAD_KOMOKU.Border, strFilter);

                //レイアウト
                textBox.Name = "HEAD_" + kItem.KOMOKU_CD + "_GAKKI_GOKEI";
                textBox.Text = kItem.KOMOKU_NAME ?? "";
                textBox.Top = posTop;
                textBox.Left = posLeft;
                textBox.Width = KOMOKU_WIDTH;
                textBox.Visible = true;

                //グループヘッダに追加
                this.groupHeader.Controls.Add(textBox);

                // 明細
                textBox = new TextBox();

                //値をコピー
                textBox.CopyFromObject(KOMOKU, strFilter);
                textBox.Border.CopyFromObject(HEAD_KOMOKU.Border, strFilter);

                //レイアウト
                textBox.Name = kItem.KOMOKU_CD + "_GAKKI_GOKEI";
                // The yearly totals use the same "_GAKKI_GOKEI" field names as the term totals in
                // the monthly layout.
                textBox.DataField = kItem.KOMOKU_CD + "_GAKKI_GOKEI";
                textBox.Top = KOMOKU.Top;
                textBox.Left = posLeft;
                textBox.Width = KOMOKU_WIDTH;
                textBox.Visible = true;

                //明細に追加
                this.detail.Controls.Add(textBox);

                //次を書く場所　横
                posLeft = posLeft + KOMOKU_WIDTH;
            }

            //年間合計見出し追加
            textBox = new TextBox();
            textBox.CopyFromObject(HEAD_TUKI, strFilter);
            textBox.Border.CopyFromObject(HEAD_TUKI.Border, strFilter);
            textBox.Name = "HEAD_TUKI_DUMMY";
            // Labelled "年間合計"; otherwise this matches the monthly layout's totals caption.
            textBox.Text = "年間合計";
            textBox.Left = posStart;
            textBox.Width = komokuData.Count * KOMOKU_WIDTH;
            textBox.Visible = true;

            //グループヘッダに追加
            this.groupHeader.Controls.Add(textBox);

            //次明細を書き始める場所
            posStart = posLeft;

            //--

            //備考欄
            //前見出し追加
            textBox = new TextBox();
            textBox.CopyFromObject(HEAD_TUKI, strFilter);
            textBox.Border.CopyFromObject(HEAD_KOMOKU.Border, strFilter);
            textBox.Name = "HEAD_NAIYO";
            textBox.Text = "備考内容";
            // Spans both heading rows, the same as in the monthly layout.
            textBox.Height = HEAD_TUKI.Height + HEAD_KOMOKU.Height;
            textBox.Left = posLeft;
            textBox.Width = 3.75F;
            textBox.Visible = true;

            //グループヘッダに追加
            this.groupHeader.Controls.Add(textBox);

            // 明細に備考欄を生成
            textBox = new TextBox();

            //値をコピー
            textBox.CopyFromObject(TEXT_NAIYO, strFilter);
            textBox.Border.CopyFromObject(HEAD_KOMOKU.Border, strFilter);

            // The "NAIYO" name links this box to the row-height pass in detail_BeforePrint.
            textBox.Name = "NAIYO";
            textBox.DataField = "NAIYO";
            textBox.Top = KOMOKU.Top;
            textBox.Left = posLeft;
            textBox.Width = 3.75F;

            //値の配置を調整
            textBox.MultiLine = true;
            textBox.Alignment = GrapeCity.ActiveReports.Document.Section.TextAlignment.Left;
            textBox.VerticalAlignment = GrapeCity.ActiveReports.Document.Section.VerticalTextAlignment.Top;

            //表示させる
            textBox.Visible = true;

            //明細に追加
            this.detail.Controls.Add(textBox);

            //次を書く場所　横
            posLeft = posLeft + 3.75F;

            //出力環境で印刷出来ない場合があったのでタイトルの横幅を調整しておく。
            TITLE.Width = posLeft;
            // The final width is the table's right edge plus one cell width;
            // MakeHeaderDetailObject may then raise it to its 19.25 cm floor.
            this.PrintWidth = posLeft + KOMOKU_WIDTH;
        }
        #endregion

        /// <summary>
        /// 各セクションのフォーマットの前に呼び出される
        /// </summary>
        /// <param name="sender">イベント発行元</param>
        /// <param name="e">イベントデータを格納しているクラス</param>
        /// <remarks></remarks>
        private void detail_Format(object sender, EventArgs e)
        {
            //行数をカウントアップ
            m_Row += 1;

            //行の背景色を設定
            Color rowColor = System.Drawing.Color.White;
            // m_Row starts at 0 and is incremented first, so row 1 is odd and gets the light grey
            // (239,239,239), row 2 white, row 3 grey again.
            if (m_Row % 2 == 0)
            {
                //偶数行の場合は白に設定 
                rowColor = System.Drawing.Color.White;
            }
            else
            {
                //奇数行の場合はデフォルトの色に設定 
                rowColor = System.Drawing.Color.FromArgb(239, 239, 239);
            }

            //行の背景色を再設定
            SetTextABC(this.detail.Controls, "KANITAI_06_", rowColor);
        }

        /// <summary>
        /// テキストボックスの背景色を指定した色に変更
        /// </summary>
        /// <param name="cts"></param>
        /// <param name="cl"></param>
        /// <remarks></remarks>
        protected void SetTextBackColor(GrapeCity.ActiveReports.SectionReportModel.ControlCollection cts, Color cl)
        {
            // Sets the background of every TextBox in the collection, headings included, unlike
            // SetTextABC.
            TextBox ts;
            foreach (GrapeCity.ActiveReports.SectionReportModel.ARControl item in cts)
            {
                // Controls of other types are skipped.
                if (item is GrapeCity.ActiveReports.SectionReportModel.TextBox)
                {
                    ts = (GrapeCity.ActiveReports.SectionReportModel.TextBox)item;
                    ts.BackColor = cl;
                }
            }
        }

        /// <summary>
        /// 背景色を設定し、指定したフィールドの値を文言に変換する
        /// </summary>
        /// <param name="cts"></param>
        /// <param name="fieldName"></param>
        /// <param name="cl"></param>
        /// <remarks></remarks>
        protected void SetTextABC(GrapeCity.ActiveReports.SectionReportModel.ControlCollection cts, string fieldName, Color? cl)
        {
            // Walks every TextBox in the collection. It colours non-heading boxes and, for boxes
            // whose names start with fieldName, writes a word for their numeric value into a
            // companion box.
            TextBox ts;
            float work;
            foreach (GrapeCity.ActiveReports.SectionReportModel.ARControl item in cts)
            {
                if (item is GrapeCity.ActiveReports.SectionReportModel.TextBox)
                {
                    ts = (GrapeCity.ActiveReports.SectionReportModel.TextBox)item;

                    //見出し以外は背景色を設定
                    if (!ts.Name.StartsWith("HEAD_"))
                    {
                        if (cl != null)
                        {
                            ts.BackColor = (Color)cl;
                        }
                    }

                    //文字色変更開始
                    try
                    {
                        //ない場合例外発生
                        if (ts.Name.StartsWith(fieldName))
                        {
                            // Empty and DBNull values are left alone, so the companion box keeps
                            // its existing text.
                            if (ts != null && ts.Value != System.DBNull.Value && ts.Value != null)
                            {
                                //NaNだった場合の対策
                                work = 0;

                                // Checked before parsing because float.TryParse accepts "NaN",
                                // which would then flow into the rounding below.
                                if (ts.Value.ToString().StartsWith("NaN") == false)
                                {
                                    //数値に変換
                                    if (float.TryParse(ts.Value.ToString(), out work))
                                    {
                                        //四捨五入した値に対応する文言を表示
                                        ((GrapeCity.ActiveReports.SectionReportModel.TextBox)cts["STR_" + ts.Name]).Text
                                           = Constants.KANITAI_TYPE_NAME[(int)Math.Floor(work + 0.5)];
                                    }
                                }
                            }
                        }
                        else
                        {
                            //NaNが出力されるのを防ぐ
                            if (ts.Value != null && ts.Value.ToString().StartsWith("NaN"))
                            {
                                // Any other box whose value starts with "NaN" is blanked, so the
                                // literal never prints.
                                ts.Text = "";
                            }
                        }
                    }
                    catch (Exception ex)
                    {
                        //ログ出力のみ行い処理を続行する
                        LoggerWrap.Warning(ex.Message, ex.StackTrace);
                    }
                }
            }
        }

        /// <summary>
        /// データ設定後
        /// </summary>
        /// <param name="sender">イベント発行元</param>
        /// <param name="e">イベントデータを格納しているクラス</param>
        /// <remarks></remarks>
        private void detail_BeforePrint(object sender, EventArgs e)
        {
            //最高となる高さを記録する
            float rowHeight = 0;

            // Two passes are needed: the first finds the tallest remarks cell, and the second
            // applies that height so the number, name and remarks cells of a row line up.
            try
            {
                //備考欄の最大の高さを調べる
                TextBox ts;
                foreach (GrapeCity.ActiveReports.SectionReportModel.ARControl item in this.detail.Controls)
                {
                    // Every detail control is cast to TextBox. Any other control type throws, and
                    // the catch below ends the pass with only a log entry.
                    ts = (GrapeCity.ActiveReports.SectionReportModel.TextBox)item;
                    if (ts.Name.StartsWith("NAIYO"))
                    {
                        // If no control name starts with "NAIYO", rowHeight stays 0, and the
                        // second pass sets those cells to height 0.
                        if (rowHeight < ts.Height)
                        {
                            rowHeight = ts.Height;
                        }
                    }
                }

                foreach (GrapeCity.ActiveReports.SectionReportModel.ARControl item in this.detail.Controls)
                {
                    ts = (GrapeCity.ActiveReports.SectionReportModel.TextBox)item;

                    // Only the remarks, attendance-number and name cells are resized; the item
                    // cells keep their template height.
                    if (ts.Name.StartsWith("NAIYO") || ts.Name.StartsWith("SYUSSEKI_BANGO") || ts.Name.StartsWith("JIDO_NAME"))
                    {
                        ts.Height = rowHeight;
                    }
                }
            }
            catch (System.Exception ex)
            {
                //ログ出力のみ行い処理を続行する
                LoggerWrap.Warning(ex.Message, ex.StackTrace);
            }
        }
        #endregion
        #region

        /// <summary>
        /// 月データのリストを取得
        /// </summary>
        /// <param name="startTuki">開始</param>
        /// <param name="endTuki">終了</param>
        /// <returns></returns>
        /// <remarks></remarks>
        private List<TukiData> _GetGakkiHasTukiData(int startTuki, int endTuki)
        {
            //戻り値
            var retVal = new List<TukiData>();

            // Any exception is logged, and the list built so far is returned.
            try
            {
                //開始
                var startindex = 0;

                //カウント
                var endindex = endTuki < startTuki ? 12 - startTuki + endTuki : endTuki - startTuki;

                //月コード
                var tuki = startTuki - 1;

                //回数を実行する
                for (var i = startindex; i <= endindex; i++)
                {
                    //月コードをカウント
                    tuki++;
                    // Wraps from 12 back to 1 for terms that cross the year end.
                    if (tuki > 12)
                    {
                        tuki = 1;
                    }

                    //取得リスト
                    var work = new TukiData();
                    work.TUKI_CD = tuki;
                    // Month names are built as the number followed by "月", for example "4月".
                    work.TUKI_NAME = tuki.ToString() + "月";
                    retVal.Add(work);
                }
            }
            catch (System.Exception ex)
            {
                //ログ出力のみ行い処理を続行する
                LoggerWrap.Warning(ex.Message, ex.StackTrace);
            }

            //戻す
            return retVal;
        }
        #endregion
        #region Windows Form Designer generated code
        /// <summary>
        /// Required method for ActiveReport support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            // Only base disposal; this class adds no cleanup of its own.
            base.Dispose(disposing);
        }

        /// <summary>
        /// Designer setup: B4 landscape page, the fixed sections in print order, the hidden
        /// templates, and detail.Format wired to detail_Format.
        /// </summary>
        private void InitializeComponent()
        {
            System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(RptHyokaSyukketuTukiJido));
            this.pageHeader = new GrapeCity.ActiveReports.SectionReportModel.PageHeader();
            this.detail = new GrapeCity.ActiveReports.SectionReportModel.Detail();
            this.SYUSSEKI_BANGO = new GrapeCity.ActiveReports.SectionReportModel.TextBox();
            this.JIDO_NAME = new GrapeCity.ActiveReports.SectionReportModel.TextBox();
            this.KOMOKU = new GrapeCity.ActiveReports.SectionReportModel.TextBox();
            this.TEXT_NAIYO = new GrapeCity.ActiveReports.SectionReportModel.TextBox();
            this.pageFooter = new GrapeCity.ActiveReports.SectionReportModel.PageFooter();
            this.groupHeader = new GrapeCity.ActiveReports.SectionReportModel.GroupHeader();
            this.TITLE = new GrapeCity.ActiveReports.SectionReportModel.TextBox();
            this.HIDDEN_JIDO_NAME = new GrapeCity.ActiveReports.SectionReportModel.TextBox();
            this.textBox1 = new GrapeCity.ActiveReports.SectionReportModel.TextBox();
            this.TextBox2 = new GrapeCity.ActiveReports.SectionReportModel.TextBox();
            this.HEAD_JIDO_NAME = new GrapeCity.ActiveReports.SectionReportModel.TextBox();
            this.HEAD_TUKI = new GrapeCity.ActiveReports.SectionReportModel.TextBox();
            this.BASE_LEFTPOS = new GrapeCity.ActiveReports.SectionReportModel.TextBox();
            this.HEAD_KOMOKU = new GrapeCity.ActiveReports.SectionReportModel.TextBox();
            this.groupFooter = new GrapeCity.ActiveReports.SectionReportModel.GroupFooter();
            this.reportHeader = new GrapeCity.ActiveReports.SectionReportModel.ReportHeader();
            this.reportFooter = new GrapeCity.ActiveReports.SectionReportModel.ReportFooter();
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
            ((System.ComponentModel.ISupportInitialize)(this.TEXT_NAIYO)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.TITLE)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.HIDDEN_JIDO_NAME)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.textBox1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.TextBox2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.HEAD_JIDO_NAME)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.HEAD_TUKI)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.BASE_LEFTPOS)).BeginInit();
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
            this.KOMOKU,
            this.TEXT_NAIYO});
            this.detail.Height = 0.3543307F;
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
            this.SYUSSEKI_BANGO.Height = 0.3543307F;
            this.SYUSSEKI_BANGO.Left = 0F;
            this.SYUSSEKI_BANGO.MultiLine = false;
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
            this.JIDO_NAME.Height = 0.3543307F;
            this.JIDO_NAME.Left = 0.3149607F;
            this.JIDO_NAME.Name = "JIDO_NAME";
            this.JIDO_NAME.Padding = new GrapeCity.ActiveReports.PaddingEx(10, 0, 0, 0);
            this.JIDO_NAME.Style = "font-family: ＭＳ 明朝; font-size: 9pt; font-weight: normal; text-align: left; vert" +
    "ical-align: middle; ddo-char-set: 128";
            this.JIDO_NAME.Text = "山田　花子";
            this.JIDO_NAME.Top = 0F;
            this.JIDO_NAME.Width = 1.377953F;
            // 
            // KOMOKU
            // 
            this.KOMOKU.Border.BottomStyle = GrapeCity.ActiveReports.BorderLineStyle.Solid;
            this.KOMOKU.Border.LeftStyle = GrapeCity.ActiveReports.BorderLineStyle.Solid;
            this.KOMOKU.Border.RightStyle = GrapeCity.ActiveReports.BorderLineStyle.Solid;
            this.KOMOKU.Border.TopStyle = GrapeCity.ActiveReports.BorderLineStyle.Solid;
            this.KOMOKU.CanGrow = false;
            this.KOMOKU.DataField = "KOMOKU";
            this.KOMOKU.Height = 0.3543307F;
            this.KOMOKU.Left = 1.692914F;
            this.KOMOKU.MultiLine = false;
            this.KOMOKU.Name = "KOMOKU";
            this.KOMOKU.Style = "font-family: ＭＳ 明朝; font-size: 9pt; font-weight: normal; text-align: center; verti" +
    "cal-align: middle; ddo-char-set: 128";
            this.KOMOKU.Text = "A";
            this.KOMOKU.Top = 0F;
            this.KOMOKU.Visible = false;
            this.KOMOKU.Width = 0.3503937F;
            // 
            // TEXT_NAIYO
            // 
            this.TEXT_NAIYO.Border.BottomStyle = GrapeCity.ActiveReports.BorderLineStyle.Solid;
            this.TEXT_NAIYO.Border.LeftStyle = GrapeCity.ActiveReports.BorderLineStyle.Solid;
            this.TEXT_NAIYO.Border.RightStyle = GrapeCity.ActiveReports.BorderLineStyle.Solid;
            this.TEXT_NAIYO.Border.TopStyle = GrapeCity.ActiveReports.BorderLineStyle.Solid;
            this.TEXT_NAIYO.CanGrow = false;
            this.TEXT_NAIYO.Height = 0.3543307F;
            this.TEXT_NAIYO.Left = 2.043307F;
            this.TEXT_NAIYO.Name = "TEXT_NAIYO";
            this.TEXT_NAIYO.Style = "font-family: ＭＳ 明朝; font-size: 9pt; font-weight: normal; text-align: left; text-j" +
    "ustify: auto; vertical-align: top; white-space: inherit; ddo-char-set: 1";
            this.TEXT_NAIYO.Text = "A";
            this.TEXT_NAIYO.Top = 0F;
            this.TEXT_NAIYO.Visible = false;
            this.TEXT_NAIYO.Width = 0.3503937F;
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
            this.TextBox2,
            this.HEAD_JIDO_NAME,
            this.HEAD_TUKI,
            this.BASE_LEFTPOS,
            this.HEAD_KOMOKU,
            this.R_HEAD_BOX_TEACHER_NAME,
            this.R_HEAD_LABEL_TEACHER_NAME,
            this.R_HEAD_LABEL_TITLE,
            this.R_HEAD_BOX_JIDO_NAME,
            this.R_HEAD_STAMP_1,
            this.R_HEAD_STAMP_2,
            this.R_HEAD_STAMP_3,
            this.R_HEAD_STAMP_4});
            this.groupHeader.Height = 1.614174F;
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
            this.TITLE.Text = "出　欠　の　記　録";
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
            this.HIDDEN_JIDO_NAME.Style = "font-family: ＭＳ 明朝; font-size: 9pt; font-weight: normal; text-align: left; vert" +
    "ical-align: middle; ddo-char-set: 128";
            this.HIDDEN_JIDO_NAME.Text = "山田　花子";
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
            this.textBox1.Height = 0.235433F;
            this.textBox1.Left = 0F;
            this.textBox1.MultiLine = false;
            this.textBox1.Name = "textBox1";
            this.textBox1.Style = "background-color: #C0FFFF; font-family: ＭＳ 明朝; font-size: 9pt; font-weight: norma" +
    "l; text-align: center; text-justify: auto; vertical-align: middle; white-space: n" +
    "owrap; ddo-char-set: 128";
            this.textBox1.Text = "番号";
            this.textBox1.Top = 1.378741F;
            this.textBox1.Width = 0.3149606F;
            // 
            // TextBox2
            // 
            this.TextBox2.Border.BottomStyle = GrapeCity.ActiveReports.BorderLineStyle.Solid;
            this.TextBox2.Border.LeftStyle = GrapeCity.ActiveReports.BorderLineStyle.Solid;
            this.TextBox2.Border.RightStyle = GrapeCity.ActiveReports.BorderLineStyle.Solid;
            this.TextBox2.Border.TopStyle = GrapeCity.ActiveReports.BorderLineStyle.Solid;
            this.TextBox2.Height = 0.748819F;
            this.TextBox2.Left = 0F;
            this.TextBox2.Name = "TextBox2";
            this.TextBox2.Style = "background-color: #C0FFFF; font-family: ＭＳ 明朝; font-size: 9pt; font-weight: norma" +
    "l; text-align: center; vertical-align: middle; ddo-char-set: 128";
            this.TextBox2.Text = null;
            this.TextBox2.Top = 0.6299213F;
            this.TextBox2.Width = 1.692914F;
            // 
            // HEAD_JIDO_NAME
            // 
            this.HEAD_JIDO_NAME.Border.BottomStyle = GrapeCity.ActiveReports.BorderLineStyle.Solid;
            this.HEAD_JIDO_NAME.Border.LeftStyle = GrapeCity.ActiveReports.BorderLineStyle.Solid;
            this.HEAD_JIDO_NAME.Border.RightStyle = GrapeCity.ActiveReports.BorderLineStyle.Solid;
            this.HEAD_JIDO_NAME.Border.TopStyle = GrapeCity.ActiveReports.BorderLineStyle.Solid;
            this.HEAD_JIDO_NAME.Height = 0.235433F;
            this.HEAD_JIDO_NAME.Left = 0.3149607F;
            this.HEAD_JIDO_NAME.MultiLine = false;
            this.HEAD_JIDO_NAME.Name = "HEAD_JIDO_NAME";
            this.HEAD_JIDO_NAME.Style = "background-color: #C0FFFF; font-family: ＭＳ 明朝; font-size: 9pt; font-weight: norma" +
    "l; text-align: center; vertical-align: middle; ddo-char-set: 128";
            this.HEAD_JIDO_NAME.Text = "名前";
            this.HEAD_JIDO_NAME.Top = 1.378741F;
            this.HEAD_JIDO_NAME.Width = 1.377953F;
            // 
            // HEAD_TUKI
            // 
            this.HEAD_TUKI.Border.BottomStyle = GrapeCity.ActiveReports.BorderLineStyle.Solid;
            this.HEAD_TUKI.Border.LeftStyle = GrapeCity.ActiveReports.BorderLineStyle.Solid;
            this.HEAD_TUKI.Border.RightStyle = GrapeCity.ActiveReports.BorderLineStyle.Solid;
            this.HEAD_TUKI.Border.TopStyle = GrapeCity.ActiveReports.BorderLineStyle.Solid;
            this.HEAD_TUKI.CanGrow = false;
            this.HEAD_TUKI.Height = 0.1968504F;
            this.HEAD_TUKI.Left = 1.692914F;
            this.HEAD_TUKI.Name = "HEAD_TUKI";
            this.HEAD_TUKI.Style = "background-color: #C0FFFF; font-family: ＭＳ 明朝; font-size: 9pt; font-weight: norma" +
    "l; text-align: center; vertical-align: middle; ddo-char-set: 128";
            this.HEAD_TUKI.Text = "１月";
            this.HEAD_TUKI.Top = 0.6299213F;
            this.HEAD_TUKI.Visible = false;
            this.HEAD_TUKI.Width = 1.259843F;
            // 
            // BASE_LEFTPOS
            // 
            this.BASE_LEFTPOS.Border.BottomStyle = GrapeCity.ActiveReports.BorderLineStyle.Solid;
            this.BASE_LEFTPOS.Border.LeftStyle = GrapeCity.ActiveReports.BorderLineStyle.Solid;
            this.BASE_LEFTPOS.Border.RightStyle = GrapeCity.ActiveReports.BorderLineStyle.Solid;
            this.BASE_LEFTPOS.Border.TopStyle = GrapeCity.ActiveReports.BorderLineStyle.Solid;
            this.BASE_LEFTPOS.CanGrow = false;
            this.BASE_LEFTPOS.Height = 0.2F;
            this.BASE_LEFTPOS.Left = 1.692914F;
            this.BASE_LEFTPOS.MultiLine = false;
            this.BASE_LEFTPOS.Name = "BASE_LEFTPOS";
            this.BASE_LEFTPOS.Style = "background-color: Gray; color: White; font-size: 10pt; text-align: center; vertica" +
    "l-align: middle; white-space: nowrap";
            this.BASE_LEFTPOS.Text = "基準";
            this.BASE_LEFTPOS.Top = 0.8267718F;
            this.BASE_LEFTPOS.Visible = false;
            this.BASE_LEFTPOS.Width = 1.259843F;
            // 
            // HEAD_KOMOKU
            // 
            this.HEAD_KOMOKU.Border.BottomStyle = GrapeCity.ActiveReports.BorderLineStyle.Solid;
            this.HEAD_KOMOKU.Border.LeftStyle = GrapeCity.ActiveReports.BorderLineStyle.Solid;
            this.HEAD_KOMOKU.Border.RightStyle = GrapeCity.ActiveReports.BorderLineStyle.Solid;
            this.HEAD_KOMOKU.Border.TopStyle = GrapeCity.ActiveReports.BorderLineStyle.Solid;
            this.HEAD_KOMOKU.CanGrow = false;
            this.HEAD_KOMOKU.Height = 0.7874014F;
            this.HEAD_KOMOKU.Left = 1.692914F;
            this.HEAD_KOMOKU.Name = "HEAD_KOMOKU";
            this.HEAD_KOMOKU.Padding = new GrapeCity.ActiveReports.PaddingEx(4, 2, 4, 0);
            this.HEAD_KOMOKU.Style = "background-color: #C0FFFF; font-family: ＭＳ 明朝; font-size: 6.75pt; font-weight: no" +
    "rmal; text-align: center; vertical-align: top; ddo-char-set: 128";
            this.HEAD_KOMOKU.Text = "項目";
            this.HEAD_KOMOKU.Top = 0.8267718F;
            this.HEAD_KOMOKU.Visible = false;
            this.HEAD_KOMOKU.Width = 0.3503937F;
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
            this.R_HEAD_LABEL_TITLE.Style = "color: Black; font-family: ＭＳ 明朝; font-size: 12pt; text-align: center; vertical-" +
    "align: middle; white-space: nowrap";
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
            // RptHyokaSyukketuTukiJido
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
            this.Sections.Add(this.reportHeader);
            this.Sections.Add(this.pageHeader);
            this.Sections.Add(this.groupHeader);
            this.Sections.Add(this.detail);
            this.Sections.Add(this.groupFooter);
            this.Sections.Add(this.pageFooter);
            this.Sections.Add(this.reportFooter);
            this.StyleSheet.Add(new DDCssLib.StyleSheetRule("font-style: normal; text-decoration: none; font-weight: normal; font-size: 10pt" +
            "; color: Black; font-family: MS UI Gothic; ddo-char-set: 128", "Normal"));
            this.StyleSheet.Add(new DDCssLib.StyleSheetRule("font-size: 16pt; font-weight: bold", "Heading1", "Normal"));
            this.StyleSheet.Add(new DDCssLib.StyleSheetRule("font-size: 14pt; font-weight: bold", "Heading2", "Normal"));
            this.StyleSheet.Add(new DDCssLib.StyleSheetRule("font-size: 13pt; font-weight: bold", "Heading3", "Normal"));
            ((System.ComponentModel.ISupportInitialize)(this.SYUSSEKI_BANGO)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.JIDO_NAME)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.KOMOKU)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.TEXT_NAIYO)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.TITLE)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.HIDDEN_JIDO_NAME)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.textBox1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.TextBox2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.HEAD_JIDO_NAME)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.HEAD_TUKI)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.BASE_LEFTPOS)).EndInit();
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
        #endregion
    }
}
