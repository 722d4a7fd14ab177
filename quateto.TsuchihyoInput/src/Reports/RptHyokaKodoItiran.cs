/*
 * Builds a landscape A4 evaluation sheet whose columns are created at run time from the caller's
 * item list. The caller sets PageType, TitleName and IsYouroku, then calls MakeHeaderDetailObject
 * before the report runs. That method clones the designer's hidden template boxes (KANTEN_NAME,
 * HYOKA, HEAD_SYUSSEKI_BANGO) into one header label, one bound detail cell and three footer A/B/C
 * count cells per used item, followed by three per-row total columns. While the report renders,
 * detail_Format stripes rows and colours grade cells through SetTextABC. In SHIDOU_YOUROKU mode,
 * groupHeader_BeforePrint rewrites the headings for each child from the stored cache.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using GrapeCity.ActiveReports;
using GrapeCity.ActiveReports.Document.Section;
using GrapeCity.ActiveReports.SectionReportModel;
using zaltaZo.Data.Constants;
using GrapeCity.ActiveReports.Data;
using zaltaZo.Data.Entities;
using quateto.Common.Logics;
using zaltaZo.Base.Extensions;
using zaltaZo.Common.Extensions;
using zaltaZo.Data.Enums;
using zaltaZo.Data;
using zaltaZo.Common;
using zaltaZo.Common.Utils;

namespace quateto.TsuchihyoInput.Reports
{
    /// <summary>
    /// RptHyokaKodoItiran の概要の説明です。
    /// </summary>
    public partial class RptHyokaKodoItiran : GrapeCity.ActiveReports.SectionReport
    {
        #region 定数
        /// <summary>
        /// 罫線のサイズ
        /// </summary>
        private const float KANTEN_WIDTH = 0.35f;


        /// <summary>
        /// 行の高さ
        /// </summary>
        private const float ROW_HEIGHT = 0.5f;

        /// <summary>
        /// 観点の数（変更の可能性すら無い）
        /// </summary>
        private const float KANTEN_COUNT = 6f;

        /// <summary>
        /// 観点の初期値（変更の可能性すら無い）
        /// </summary>
        private const float KANTEN_DEF = 3f;
        #endregion

        /// <summary>
        /// 行のカウント用
        /// </summary>
        private int m_Row = 0;

        /// <summary>
        /// タイトル退避用
        /// </summary>
        private string _title;

        /// <summary>
        /// キャッシュ
        /// </summary>
        private AppCache _quatetoCache;

        /// <summary>
        /// 縮小印刷判断用
        /// </summary>
        public Boolean IsReduce { get; set; }

        /// <summary>
        /// タイトル
        /// </summary>
        public string TitleName { get; set; }

        /// <summary>
        /// 出力区分
        /// </summary>
        public PAGE_INPUT_TYPE PageType { get; set; }

        /// <summary>
        /// 要録フラグ
        /// </summary>
        public bool IsYouroku { get; set; }

        /// <summary>
        /// 要録学期データ
        /// </summary>
        GakkiData[] _gakkiList = new GakkiData[]
            {
                new GakkiData() { GAKKI_TYPE_CD = 3, GAKKI_CD = 1, GAKKI_NAME = "1学期" },
                new GakkiData() { GAKKI_TYPE_CD = 3, GAKKI_CD = 2, GAKKI_NAME = "2学期" },
                new GakkiData() { GAKKI_TYPE_CD = 3, GAKKI_CD = 3, GAKKI_NAME = "3学期" },
                new GakkiData() { GAKKI_TYPE_CD = 3, GAKKI_CD = 9, GAKKI_NAME = "年間" },
                new GakkiData() { GAKKI_TYPE_CD = 2, GAKKI_CD = 4, GAKKI_NAME = "前期" },
                new GakkiData() { GAKKI_TYPE_CD = 2, GAKKI_CD = 5, GAKKI_NAME = "後期" },
                new GakkiData() { GAKKI_TYPE_CD = 2, GAKKI_CD = 9, GAKKI_NAME = "年間" }
            };

        /// <summary>
        /// 共通処理Logicオブジェクト
        /// </summary>
        private FormCommonLogic FormCommonLogic = new FormCommonLogic();

        /// <summary>
        /// Supplies the fore colour that SetTextABC applies to each HYOKA_ cell from its value
        /// text.
        /// </summary>
        private ReportBaseLogic ReportBaseLogic = new ReportBaseLogic(BLCLSID.ReportBaseLogic);

        /// <summary>
        /// InitializeComponent must run first, because MakeHeaderDetailObject copies properties
        /// from the template controls it creates.
        /// </summary>
        public RptHyokaKodoItiran()
        {
            //
            // Windows フォーム デザイナ サポートに必要です。
            //
            InitializeComponent();
        }

        /// <summary>
        /// ヘッダーと明細を作る
        /// </summary>
        /// <param name="kodoTypeData">行動項目データ</param>
        /// <param name="totalCountOfKanten">観点ＡＢＣの総数</param>
        /// <param name="setting">学校データ</param>
        /// <param name="quatetoCache">キャッシュ</param>
        public void MakeHeaderDetailObject(
            List<UserCustomKomokuData> kodoTypeData,
            List<int[]> totalCountOfKanten,
            CurrentSettingValues setting,
            AppCache quatetoCache
            )
        {
            #region キャッシュ
            // Kept in a field because groupHeader_BeforePrint runs later, during rendering, and
            // reads the term, class and teacher names from it.
            _quatetoCache = quatetoCache;
            #endregion

            #region ヘッダー、明細行の制御
            // Only this mode groups rows by JIDO_CD, with one child per page, and shows term names
            // in the second column; other modes print a single list of every row.
            if (this.PageType == PAGE_INPUT_TYPE.SHIDOU_YOUROKU)
            {
                // The handler is attached here rather than in the designer, so the per-child
                // headings are only rewritten in this mode.
                this.groupHeader.BeforePrint += new EventHandler(groupHeader_BeforePrint);

                //児童ごとに改ページ
                this.groupHeader.DataField = "JIDO_CD";
                // Combined with the designer's RepeatStyle OnPageIncludeNoDetail, each child
                // starts on a new page and the header repeats on any continuation page.
                this.groupHeader.NewPage = GrapeCity.ActiveReports.SectionReportModel.NewPage.Before;

                this.HEAD_JIDO_NAME.Text = "学期";
                //表に学期名を表示
                this.JIDO_NAME.DataField = "GAKKI_NAME";

                // Saved so that groupHeader_BeforePrint can restore the title on every group.
                this._title = TitleName;
            }

            // These are the default headings; in SHIDOU_YOUROKU mode groupHeader_BeforePrint
            // overwrites them on each group to add the child's name.
            R_HEAD_LABEL_TITLE.Text = TitleName;
            R_HEAD_BOX_JIDO_NAME.Text = quatetoCache.LeftNaviInfo.GAKKI_NAME + "　" + quatetoCache.LeftNaviInfo.CLASS_NAME;
            R_HEAD_BOX_TEACHER_NAME.Text = quatetoCache.LoginInfo.TEACHER_NAME;

            #region 各ラベルを作成
            // The order of the grades matters: A, B and C map to indexes 0, 1 and 2 of each array
            // in totalCountOfKanten.
            string[] staticKanitai = new string[] { "A", "B", "C" };

            //明細の縦座標開始位置を取得
            float posY = HYOKA.Top;

            TextBox textb = null;
            // Name is excluded from the copy so that every clone keeps the unique name assigned
            // below; SetTextABC finds cells by their name prefixes.
            string[] ignoreProperties = new string[] { "Name" };
            //明細の横座標開始位置を取得
            float posLeft = TANGEN_COUNT.Left;

            // Footer rows stack downward by HEAD_SYUSSEKI_BANGO.Height (0.2362205 in), giving rows
            // at 0, 0.236 and 0.472 in. Item columns start at TANGEN_COUNT.Left, 1.811024 in.
            float topLabel = 0;
            foreach (string kanitai in staticKanitai)
            {
                //ヘッダーラベル　【HEAD_TOTAL_KANTEN_COUNT_】作成
                textb = new TextBox();

                //プロパティのコピー
                textb.CopyFromObject(this.KANTEN_NAME, ignoreProperties);
                textb.Border.CopyFromObject(this.KANTEN_NAME.Border, ignoreProperties);

                textb.Name = "HEAD_TOTAL_KANTEN_COUNT_" + kanitai;

                textb.Text = kanitai + "の個数";

                // The width is 0.3149606 + 1.496063 = 1.811024 in, the same as TANGEN_COUNT.Left,
                // so the first item's count cells sit directly right of these labels.
                textb.Left = 0;

                //番号と名前を合わせた幅
                textb.Width = this.SYUSSEKI_BANGO.Width + this.JIDO_NAME.Width;
                //縦幅 
                textb.Height = this.HEAD_SYUSSEKI_BANGO.Height;

                textb.Top = topLabel;

                //背景色を設定
                textb.BackColor = Color.FromArgb(192, 255, 255);
                //表示する
                textb.Visible = true;
                //横書きにする
                textb.VerticalText = false;
                //中央よせ
                textb.Alignment = TextAlignment.Center;
                //フッターに作成
                this.reportFooter.Controls.Add(textb);

                topLabel += this.HEAD_SYUSSEKI_BANGO.Height;
            }

            //フッター高さは3行分
            this.reportFooter.Height = this.HEAD_SYUSSEKI_BANGO.Height * 3;

            #endregion

            //観点の数の回数
            int tCounter = 0;
            //行動項目の番号
            int kodoIndex = 0;
            string kccd;
            int[] counterList;

            #region 行動ヘッダーの縦フィールド作成
            //使用する行動項目を表示順に取得
            List<UserCustomKomokuData> useKodoTypeData = kodoTypeData.Where(q => q.IS_USE == 1).OrderBy(o => o.ORDERNO).ToList();

            //追加のヘッダー（行動目標)追加
            foreach (UserCustomKomokuData hcData in useKodoTypeData)
            {                    //カスタムコードの文字列化
                // This code is the suffix that ties each column together: header
                // HEAD_KANTEN_{code}, detail cell and data column HYOKA_{code}, and footer cells
                // TOTAL_KANTEN_COUNT_{grade}_{code}. The data source must therefore expose a
                // HYOKA_{code} column for every used item.
                kccd = hcData.CUSTOM_TYPE_CD.ToString("0");
                //ヘッダーラベル　【HEAD_KANTEN_番】作成
                textb = new TextBox();

                //プロパティのコピー
                textb.CopyFromObject(this.KANTEN_NAME, ignoreProperties);
                textb.Border.CopyFromObject(this.KANTEN_NAME.Border, ignoreProperties);


                textb.Name = "HEAD_KANTEN_" + kccd;
                textb.Text = hcData.CUSTOM_TYPE_NAME.VerticalWrite() ?? "";
                textb.Left = posLeft;

                //背景色を設定
                textb.BackColor = Color.FromArgb(192, 255, 255);
                //表示
                textb.Visible = true;

                //グループヘッダーに作成
                this.groupHeader.Controls.Add(textb);

                //変数 明細行 []作成
                textb = new TextBox();

                //プロパティのコピー
                textb.CopyFromObject(this.HYOKA, ignoreProperties);
                textb.Border.CopyFromObject(this.HYOKA.Border, ignoreProperties);

                textb.Name = "HYOKA_" + kccd;
                // For example, an item with CUSTOM_TYPE_CD 3 binds to the data column "HYOKA_3".
                textb.DataField = "HYOKA_" + kccd;
                textb.Left = posLeft;
                textb.Top = posY;

                //表示設定
                textb.Visible = true;
                //「明細」に積み込み
                this.detail.Controls.Add(textb);

                //ＡＢＣの個数
                topLabel = 0;
                tCounter = 0;
                // The count arrays are indexed by position among the used items in ORDERNO order,
                // not by code. The caller's list must follow the same filtering and order, and
                // each array needs at least three entries.
                counterList = totalCountOfKanten[kodoIndex];
                foreach (string kanitai in staticKanitai)
                {
                    //フッターの個数欄作成
                    textb = new TextBox();

                    //プロパティのコピー
                    textb.CopyFromObject(this.HYOKA, ignoreProperties);
                    textb.Border.CopyFromObject(this.HYOKA.Border, ignoreProperties);

                    textb.Name = "TOTAL_KANTEN_COUNT_" + kanitai + "_" + kccd;

                    //個数を表示
                    textb.Text = counterList[tCounter] + "";

                    //縦
                    textb.Height = this.HEAD_SYUSSEKI_BANGO.Height;

                    textb.Left = posLeft;
                    textb.Top = topLabel;

                    //表示する
                    textb.Visible = true;

                    //フッターに作成
                    this.reportFooter.Controls.Add(textb);
                    topLabel += this.HEAD_SYUSSEKI_BANGO.Height;
                    tCounter++;
                }
                // The next item's counts come from the next array in totalCountOfKanten.
                kodoIndex++;

                posY = HYOKA.Top;

                //左位置移動
                posLeft = (this.HYOKA.Width) + posLeft;
            }
            #endregion

            #region ヘッダー追加
            //総ＡＢＣ数のラベル
            //変数 ヘッダー追加 [総数]作成
            textb = new TextBox();

            //プロパティのコピー
            textb.CopyFromObject(this.HEAD_SYUSSEKI_BANGO, ignoreProperties);
            textb.Border.CopyFromObject(this.HEAD_SYUSSEKI_BANGO.Border, ignoreProperties);


            // This header spans the three total columns at KANTEN_NAME.Top and is one row high;
            // the three grade labels fill the space beneath it.
            textb.Name = "HEAD_TOTAL_JIDO_COUNT";
            textb.Text = "総ABC数";

            textb.Left = posLeft;
            textb.Top = this.KANTEN_NAME.Top;
            textb.BackColor = Color.FromArgb(192, 255, 255);

            textb.Width = this.HYOKA.Width * 3;

            textb.Visible = true;

            this.groupHeader.Controls.Add(textb);

            //フッターの下地
            textb = new TextBox();

            //プロパティのコピー
            textb.CopyFromObject(this.HYOKA, ignoreProperties);
            textb.Border.CopyFromObject(this.HYOKA.Border, ignoreProperties);

            // A grey block, three columns wide and three rows tall, fills the footer under the
            // per-row total columns, which have no footer counts of their own.
            textb.Name = "DUMMY";

            textb.Left = posLeft;
            textb.Top = 0;

            textb.Width = this.HYOKA.Width * 3;
            textb.Height = this.HEAD_SYUSSEKI_BANGO.Height * 3;

            textb.BackColor = Color.LightGray;

            textb.Visible = true;

            this.reportFooter.Controls.Add(textb);

            //ABCの数 主部
            foreach (string kanitai in staticKanitai)
            {
                //変数 ヘッダー追加 【HEAD_TOTAL_JIDO_COUNT_]作成
                textb = new TextBox();

                //プロパティのコピー
                textb.CopyFromObject(this.KANTEN_NAME, ignoreProperties);
                textb.Border.CopyFromObject(this.KANTEN_NAME.Border, ignoreProperties);


                textb.Name = "HEAD_TOTAL_JIDO_COUNT_" + kanitai;
                textb.Text = StringExtensions.VerticalWrite(kanitai + "の個数") ?? "";

                textb.Left = posLeft;
                // The labels start one row below the shared header. Their height, 1.811024 −
                // 0.2362205 = 1.5748 in, makes them end level with the item headers.
                textb.Top = this.KANTEN_NAME.Top + this.HEAD_SYUSSEKI_BANGO.Height;

                textb.Height = this.KANTEN_NAME.Height - this.HEAD_SYUSSEKI_BANGO.Height;

                textb.VerticalText = false;
                //中央よせ
                textb.Alignment = TextAlignment.Center;

                //背景色を設定
                textb.BackColor = Color.FromArgb(192, 255, 255);

                //表示する
                textb.Visible = true;

                this.groupHeader.Controls.Add(textb);

                //変数 明細行 []作成
                textb = new TextBox();

                //プロパティのコピー
                textb.CopyFromObject(this.HYOKA, ignoreProperties);
                textb.Border.CopyFromObject(this.HYOKA.Border, ignoreProperties);

                textb.Name = "TOTAL_JIDO_COUNT_" + kanitai;
                // Binds to data columns TOTAL_JIDO_COUNT_A, _B and _C, which must exist in the
                // source.
                textb.DataField = "TOTAL_JIDO_COUNT_" + kanitai;
                textb.Left = posLeft;
                textb.Top = posY;

                //表示設定
                textb.Visible = true;
                //「明細」に積み込み
                this.detail.Controls.Add(textb);

                //左位置移動
                posLeft = (this.HYOKA.Width) + posLeft;
            }

            //タイトルの幅を設定
            this.TITLE.Width = posLeft;

            // Adds a 0.35 in margin here and another when setting PrintWidth. With 10 items,
            // posLeft is 1.811024 + 13 × 0.3149606 = 5.905512, so PrintWidth becomes 6.605512 in
            // before the 19.25 cm floor is applied.
            posLeft = posLeft + KANTEN_WIDTH;

            this.PrintWidth = posLeft + KANTEN_WIDTH;

            // Narrow sheets with few items are widened to the 19.25 cm minimum.
            if (this.PrintWidth < CmToInch(19.25f))
            {
                this.PrintWidth = CmToInch(19.25f);
            }
            #endregion

            #endregion
        }

        /// <summary>
        /// 明細行のはじめに起動
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void detail_Format(object sender, EventArgs e)
        {
            // The counter is never reset, so the stripes continue across groups and pages. Row 1
            // is odd and light grey, and row 2 is white.
            m_Row ++;

            Color cl = Color.White;

            if (m_Row % 2 == 0)
            {
                cl = Color.White;
            }
            else
            {
                // None of the names assigned in this file start with KANITAI_06_. Here the call
                // therefore sets the row colour, blanks "NaN" text, and colours the HYOKA_ cells.
                cl = Color.FromArgb(239, 239, 239);
            }


            //背景色を設定
            SetTextABC( this.detail.Controls, "KANITAI_06_",cl);
        }

        /// <summary>
        /// 全テキストに背景色を設定
        /// </summary>
        /// <param name="cts"></param>
        /// <param name="cl"></param>
        protected void SetTextBackColor(ControlCollection cts, Color cl)
        {
            // Every TextBox in the collection gets the colour, and other control types are
            // skipped.
            TextBox stxt = null;
            foreach (ARControl item in cts)
            {
                if (item is TextBox)
                {
                    stxt = (TextBox)item;
                    stxt.BackColor = cl;
                }
            }
        }

        /// <summary>
        /// テキストに背景色を設定し、ABCの解釈と判定色の設定を行う
        /// </summary>
        protected void SetTextABC(ControlCollection cts, string fieldName, Color? cl)
        {
            // Each TextBox first gets the optional background colour; a null colour leaves it
            // unchanged. Boxes whose names start with fieldName are then converted to a grade
            // name, other boxes showing "NaN" are blanked, and HYOKA_ boxes are colour-coded by
            // grade.
            TextBox stxt = null;
            float fl;

            foreach (ARControl item in cts)
            {
                if (item is TextBox)
                {
                    stxt = (TextBox)item;

                    //背景色を設定
                    if (cl != null)
                    {
                        stxt.BackColor = (Color)cl;
                    }

                    try
                    {
                        //ABCの解釈
                        if (stxt.Name.StartsWith(fieldName))
                        {
                            // Null and DBNull values are skipped. A value that parses as a float
                            // is rounded half up, so 1.5 becomes 2 and 1.49 becomes 1. The result
                            // indexes Constants.KANITAI_TYPE_NAME, and the name is written into
                            // the matching "STR_" + name box.
                            if ((stxt != null) && (stxt.Value != DBNull.Value) && (stxt.Value != null))
                            {
                                fl = 0;

                                //解釈　ABC
                                if (!stxt.Value.ToString().StartsWith("NaN") && float.TryParse(stxt.Value.ToString(), out fl))
                                {
                                    ((TextBox)cts["STR_" + stxt.Name]).Text = Constants.KANITAI_TYPE_NAME[(int)Math.Floor(fl + 0.5)];
                                }
                            }
                        }
                        //変な数値を解釈
                        else if (stxt.Value != null && stxt.Value.ToString().StartsWith("NaN"))
                        {
                            // Any other box whose value text starts with "NaN" is blanked so the
                            // value does not print.
                            stxt.Text = "";
                        }

                        //[HYOKA]は判定色をいれる         
                        if (stxt.Name.Contains("HYOKA_") && stxt != null && !stxt.Value.IsNullValue())
                        {
                            // The colour depends only on the value text, through ReportBaseLogic.
                            stxt.ForeColor = ReportBaseLogic.GetColorOfABC(stxt.Value.ToString());
                        }

                    }
                    catch (Exception ex)
                    {
                        // A missing STR_ box, an index outside the table or any other exception is
                        // logged, and the loop moves on to the next control, so the rest of the
                        // row still renders.
                        LoggerWrap.Warning(ex.Message, ex.StackTrace);
                    }
                }
            }
        }

        /// <summary>
        /// グループヘッダー印刷前に見出しを設定
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void groupHeader_BeforePrint(object sender, EventArgs e)
        {
            // The invisible header box is bound to JIDO_NAME, which makes its text the current
            // group's child name.
            string jidoname = this.HIDDEN_JIDO_NAME.Text;

            R_HEAD_LABEL_TITLE.Text = this._title;

            this.R_HEAD_BOX_JIDO_NAME.Visible = true;

            string gaki = "";
            // In youroku output, the fixed label "要録" replaces the current term name.
            if (!IsYouroku)
            {
                gaki = _quatetoCache.LeftNaviInfo.GAKKI_NAME;
            }
            else
            {
                gaki = "要録";
            }
                // The heading becomes term or label, a full-width space, the class name, a
                // full-width space, and the child name.
                this.R_HEAD_BOX_JIDO_NAME.Text = gaki + "　" + _quatetoCache.LeftNaviInfo.CLASS_NAME + "　" + jidoname;
                this.R_HEAD_BOX_TEACHER_NAME.Text = _quatetoCache.LoginInfo.TEACHER_NAME;
        }

        /// <summary>
        /// 使用中のリソースをすべてクリーンアップします。
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            // No resources of its own are released; cleanup is left to the base report.
            base.Dispose(disposing);
        }

    }
}
