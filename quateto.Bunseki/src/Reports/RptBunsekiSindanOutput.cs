/*
 * Renders an A4 sheet for each student's progress interview. The designer groups rows by student
 * code, with a new page before each student, and by subject code, with unit rows in the detail.
 * Before running the report, the caller sets sindanKantenData and calls SetTitle and
 * MakeHeaderDetailObject. While rendering, one handler copies the matching viewpoint row and radar
 * image into the unbound subject-header controls, another builds the name line, and a counter
 * decides the page breaks after subject footers. Handler exceptions are logged and swallowed, so
 * rendering continues.
 */
using System;
using System.Drawing;
using System.Collections.Generic;
using System.Linq;
using GrapeCity.ActiveReports;
using GrapeCity.ActiveReports.SectionReportModel;
using zaltaZo.Data;
using zaltaZo.Data.Entities;
using zaltaZo.Data.Enums;
using zaltaZo.Common.Utils;
using System.Collections.Generic;
using System.Linq;

namespace quateto.Bunseki.Reports
{
    /// <summary>
    /// 分析 診断シート
    /// </summary>
    public partial class RptBunsekiSindanOutput : SectionReport
    {
        /// <summary>
        /// 診断観点データ
        /// </summary>
        public List<BunsekiSindanKantenGridData> sindanKantenData { get; set; }
        /// <summary>
        /// ページNo
        /// </summary>
        private int pageNo = 1;
        /// <summary>
        /// 学期名
        /// </summary>
        private string gakkiName = "";
        /// <summary>
        /// クラス名
        /// </summary>
        private string className = "";

        public RptBunsekiSindanOutput()
        {
            InitializeComponent();
        }

        /// <summary>
        /// ヘッダのタイトル部生成
        /// </summary>
        /// <param name="hanamaruCache"></param>
        public void SetTitle(AppCache hanamaruCache)
        {
            // This only stores the term and class names. RptBunsekiSindanOutput_SetJidoName reads
            // them later, so call this before the report runs, or the name line starts with two
            // empty values.
            this.gakkiName = hanamaruCache.LeftNaviInfo.GAKKI_NAME;
            this.className = hanamaruCache.LeftNaviInfo.CLASS_NAME;
        }

        /// <summary>
        /// 判定列、配点列を表示・非表示を切り替える
        /// </summary>
        /// <param name="setting"></param>
        public void MakeHeaderDetailObject(CurrentSettingValues setting)
        {
            // Any other value leaves the designer layout as it is. Controls are moved by relative
            // amounts, so a second call would shift them again.
            if (setting.DispHantei == BOOL_YES_NO.NO)
            {
                HEAD_HYOKA.Visible = false;
                HYOKA_1.Visible = false;
                HYOKA_2.Visible = false;
                HYOKA_3.Visible = false;
                HYOKA_4.Visible = false;
                HYOKA_5.Visible = false;

                // With the designer values, left is 0.3937008. The achievement column moves from
                // 3.385827 to 2.992126, the slot of the hidden judgment column, and the diagnosis
                // column moves from 3.779528 to 3.385827.
                float left = HEAD_HYOKA.Width;
                // 総括部を左詰して表示
                HEAD_TOTATU.Left -= left;
                TOTATU_1.Left = HEAD_TOTATU.Left;
                TOTATU_2.Left = HEAD_TOTATU.Left;
                TOTATU_3.Left = HEAD_TOTATU.Left;
                TOTATU_4.Left = HEAD_TOTATU.Left;
                TOTATU_5.Left = HEAD_TOTATU.Left;

                // 左詰して幅広げて表示
                HEAD_SINDAN.Left -= left;
                SINDAN_1.Left = HEAD_SINDAN.Left;
                SINDAN_2.Left = HEAD_SINDAN.Left;
                SINDAN_3.Left = HEAD_SINDAN.Left;
                SINDAN_4.Left = HEAD_SINDAN.Left;
                SINDAN_5.Left = HEAD_SINDAN.Left;
                
                // Widening by the same amount keeps the right edge in place: 3.429134 + 0.3937008
                // = 3.822835, still ending at 7.208662.
                HEAD_SINDAN.Width += left;
                SINDAN_1.Width = HEAD_SINDAN.Width;
                SINDAN_2.Width = HEAD_SINDAN.Width;
                SINDAN_3.Width = HEAD_SINDAN.Width;
                SINDAN_4.Width = HEAD_SINDAN.Width;
                SINDAN_5.Width = HEAD_SINDAN.Width;
            }
        }

        /// <summary>
        /// 観点情報
        /// </summary>
        /// <param name="data"></param>
        public void SetKanten(BunsekiSindanKantenGridData data)
        {
            // These controls have no DataField, so this assignment is their only source of values.
            // They keep the values until the next SetKanten or ClearKanten call.
            this.KYOKA_NAME.Text = data.KYOKA_NAME;
            this.RADER_IMAGE.Image = data.RADER_IMAGE;
            this.KANTEN_NAME_1.Text = data.KANTEN_NAME_1;
            this.KANTEN_NAME_2.Text = data.KANTEN_NAME_2;
            this.KANTEN_NAME_3.Text = data.KANTEN_NAME_3;
            this.KANTEN_NAME_4.Text = data.KANTEN_NAME_4;
            this.KANTEN_NAME_5.Text = data.KANTEN_NAME_5;
            this.HYOKA_1.Text = data.HYOKA_1;
            this.HYOKA_2.Text = data.HYOKA_2;
            this.HYOKA_3.Text = data.HYOKA_3;
            this.HYOKA_4.Text = data.HYOKA_4;
            this.HYOKA_5.Text = data.HYOKA_5;
            this.TOTATU_1.Text = data.TOTATU_1;
            this.TOTATU_2.Text = data.TOTATU_2;
            this.TOTATU_3.Text = data.TOTATU_3;
            this.TOTATU_4.Text = data.TOTATU_4;
            this.TOTATU_5.Text = data.TOTATU_5;
            this.SINDAN_1.Text = data.SINDAN_1;
            this.SINDAN_2.Text = data.SINDAN_2;
            this.SINDAN_3.Text = data.SINDAN_3;
            this.SINDAN_4.Text = data.SINDAN_4;
            this.SINDAN_5.Text = data.SINDAN_5;
        }

        /// <summary>
        /// 観点情報クリア
        /// </summary>
        private void ClearKanten()
        {
            // Blanking every control that SetKanten writes stops a subject with no matching row
            // from showing the previous subject's values.
            this.KYOKA_NAME.Text = "";
            this.RADER_IMAGE.Image = null;
            this.KANTEN_NAME_1.Text = "";
            this.KANTEN_NAME_2.Text = "";
            this.KANTEN_NAME_3.Text = "";
            this.KANTEN_NAME_4.Text = "";
            this.KANTEN_NAME_5.Text = "";
            this.HYOKA_1.Text = "";
            this.HYOKA_2.Text = "";
            this.HYOKA_3.Text = "";
            this.HYOKA_4.Text = "";
            this.HYOKA_5.Text = "";
            this.TOTATU_1.Text = "";
            this.TOTATU_2.Text = "";
            this.TOTATU_3.Text = "";
            this.TOTATU_4.Text = "";
            this.TOTATU_5.Text = "";
            this.SINDAN_1.Text = "";
            this.SINDAN_2.Text = "";
            this.SINDAN_3.Text = "";
            this.SINDAN_4.Text = "";
            this.SINDAN_5.Text = "";
        }
        /// <summary>
        /// ページ開始時の処理
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void RptBunsekiSindanOutput_PageStart(object sender, EventArgs e)
        {
            try
            {
                // This runs from the report's PageStart and from the subject header's Format
                // event. If either key field is missing, the controls are left unchanged.
                if (!object.Equals(Fields["KYOKA_CD"], null) &&
                    !object.Equals(Fields["JIDO_CD"], null))
                {
                    // The int casts throw if a value is not a boxed int, for example a database
                    // null. A null sindanKantenData also throws at FirstOrDefault. Either way the
                    // catch below only logs the error.
                    int? jidoCd = (int)Fields["JIDO_CD"].Value;
                    int? kyokaCd = (int)Fields["KYOKA_CD"].Value;
                    if (jidoCd != null && kyokaCd != null)
                    {
                        // This takes the first row matching both the student and the subject. If
                        // no row matches, the texts and radar image on the controls are cleared.
                        BunsekiSindanKantenGridData write = sindanKantenData.FirstOrDefault(q => (q.JIDO_CD == jidoCd) && (q.KYOKA_CD == kyokaCd));
                        if (write != null)
                        {
                            this.SetKanten(write);
                        }
                        else
                        {
                            this.ClearKanten();
                        }
                    }
                }
            }
            catch (Exception ex) 
            {
                // ハンドルせずにLogのみ
                LoggerWrap.Warning(ex.Message, ex.StackTrace);
            }
        }
        /// <summary>
        /// 児童名取得
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void RptBunsekiSindanOutput_SetJidoName(object sender, EventArgs e)
        {
            try
            {
                if (!object.Equals(Fields["JIDO_NAME"], null))
                {
                    // The result is the term name, the class name and the student's name field,
                    // each separated by a single space. If the field's value is null, ToString
                    // throws and the error is only logged.
                    this.JIDO_NAME.Text = string.Format("{0} {1} {2}", 
                    gakkiName,
                    className,
                    Fields["JIDO_NAME"].Value.ToString());
                }
            }
            catch (Exception ex)
            {
                LoggerWrap.Warning(ex.Message, ex.StackTrace);
            }
        }
        /// <summary>
        /// 改ページ処理
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void RptBunsekiSindanOutput_AfterPrint(object sender, EventArgs e)
        {
            // The designer attaches this handler to both the subject header's BeforePrint and the
            // subject footer's Format, and every call advances pageNo. When pageNo is 4 or 8, the
            // footer is followed by a new page; at 5 it is not.
            if (pageNo % 4 == 0)
            {
                groupFooter1.NewPage = GrapeCity.ActiveReports.SectionReportModel.NewPage.After;
            }
            else
            {
                groupFooter1.NewPage = GrapeCity.ActiveReports.SectionReportModel.NewPage.None;
            }

            // pageNo starts at 1 and is never reset, so the count carries on across students.
            pageNo++;
        }

    }
}
