/*
 * Wraps a report business-logic object made by a factory from a BLCLSID and forwards colour,
 * cell-size, XML-setting and DataTable lookups to it. SetReducePaperSize, by contrast, works on a
 * SectionReport directly. It clears the printer name, switches to a custom paper size with fixed
 * margins, and then resizes the page so that PrintWidth fits. The field is protected, so
 * subclasses can reach the business object directly.
 */
using System.Data;
using System.Drawing;
using System.Xml.Linq;
using GrapeCity.ActiveReports;
using GrapeCity.ActiveReports.Document.Section;
using quateto.Common.Misc;
using zaltaZo.Common.Logics;
using zaltaZo.Common.Utils;
using zaltaZo.Data.Enums;

namespace quateto.Common.Logics
{
    /// <summary>
    /// 帳票用ベースロジッククラス
    /// </summary>
    public class ReportBaseLogic
    {
        /// <summary>
        /// 帳票用ベースLogic
        /// </summary>
        protected IReportBaseLogic reportBaseLogicBl = null;

        /// <summary>
        /// コンストラクタ
        /// </summary>
        /// <param name="logicId">LogicID</param>
        public ReportBaseLogic(BLCLSID logicId)
        {
            reportBaseLogicBl = (IReportBaseLogic)BLLogicLoader.GetBLFactory().CreateObject(logicId);
        }

        /// <summary>
        /// ABC系の評価色を取得
        /// </summary>
        /// <param name="value">評価</param>
        /// <returns>背景色</returns>
        public Color GetColorOfABC(string value)
        {
            return reportBaseLogicBl.GetColorOfABC(value);
        }

        /// <summary>
        /// 帳票行の幅と高さを取得
        /// </summary>
        /// <param name="row">行位置</param>
        /// <param name="col">列位置</param>
        /// <param name="font">Font</param>
        /// <returns></returns>
        public SizeF GetCellWidthAndHeight(int row, int col, Font font)
        {
            return reportBaseLogicBl.GetCellWidthAndHeight(row, col, font);
        }

        /// <param name="rpt">SectionReport</param>
        public void SetReducePaperSize(SectionReport rpt)
        {
            //PDF作成時にエラーが出るためプリンタを無効にしてから出力
            string prtNameTemp = rpt.Document.Printer.PrinterName;
            // The name is restored from prtNameTemp at the end of the method; the margin and
            // paper-size changes made in between stay on the report.
            rpt.Document.Printer.PrinterName = string.Empty;

            rpt.PageSettings.PaperKind = System.Drawing.Printing.PaperKind.Custom;
            // Holds one side's length before it changes, so the other side can be multiplied by
            // new/old and the page keeps its proportions.
            float beforeLength;

            // Upper limit for PaperHeight in landscape, in the same units as PrintWidth and the
            // margins.
            float reduceMaxLength = 16.53f;
            // These margins replace the report's own and are subtracted in both tests below, so
            // changing one shifts the point at which the page is enlarged.
            rpt.PageSettings.Margins.Left = 0.25f;
            rpt.PageSettings.Margins.Top = 0.25f;
            rpt.PageSettings.Margins.Bottom = 0.5f;
            rpt.PageSettings.Margins.Right = 0.5f;

            if (rpt.PageSettings.Orientation == PageOrientation.Landscape)
            {
                // In landscape, margins of 0.25 and 0.5 leave 15.78 of usable length. With
                // PrintWidth 20 this branch runs: PaperHeight becomes 20.75, and a PaperWidth of
                // 8.5 with an old height of 11 becomes about 16.03.
                if ((reduceMaxLength - rpt.PageSettings.Margins.Top - rpt.PageSettings.Margins.Bottom) / rpt.PrintWidth < 1)
                {
                    beforeLength = rpt.PageSettings.PaperHeight;
                    rpt.PageSettings.PaperHeight = rpt.PrintWidth + rpt.PageSettings.Margins.Top + rpt.PageSettings.Margins.Bottom;
                    rpt.PageSettings.PaperWidth *= (rpt.PageSettings.PaperHeight / beforeLength);
                }
                else
                {
                    // PrintWidth 10 fits within 15.78, so PaperHeight becomes the cap of 16.53,
                    // and a PaperWidth of 8.5 with an old height of 11 becomes about 12.77.
                    beforeLength = rpt.PageSettings.PaperHeight;
                    rpt.PageSettings.PaperHeight = reduceMaxLength;
                    rpt.PageSettings.PaperWidth *= (rpt.PageSettings.PaperHeight / beforeLength);
                }
            }
            else
            {
                // Portrait has no else branch. A width of 8.5 leaves 7.75, so PrintWidth 10 widens
                // the paper to 10.75 and scales a height of 11 to about 13.91, while PrintWidth 6
                // leaves the size as it is.
                if ((rpt.PageSettings.PaperWidth - rpt.PageSettings.Margins.Left - rpt.PageSettings.Margins.Right) / rpt.PrintWidth < 1)
                {
                    beforeLength = rpt.PageSettings.PaperWidth;
                    rpt.PageSettings.PaperWidth = rpt.PrintWidth + rpt.PageSettings.Margins.Left + rpt.PageSettings.Margins.Right;
                    rpt.PageSettings.PaperHeight *= (rpt.PageSettings.PaperWidth / beforeLength);
                }
            }

            //プリンタ名を元に戻す
            rpt.Document.Printer.PrinterName = prtNameTemp;

        }

        /// <param name="xelm">XElement</param>
        /// <param name="attr">attr</param>
        /// <returns>値</returns>
        public XElement GetValueOfCustomReportSetting(XElement xelm, string attr)
        {
            return reportBaseLogicBl.GetValueOfCustomReportSetting(xelm, attr);
        }

        /// <summary>
        /// 特定の列のデータから指定した文字列が含まれる値を取得する。
        /// ※テーブルの値は、1つのみ取得される想定のため、それ以外のデータは返却しない。
        /// </summary>
        /// <param name="dt">平均用データテーブル</param>
        /// <param name="key">対象文字列</param>
        /// <returns>取得した値</returns>
        public string GetHeikinDataTableValue(DataTable dt, string key)
        {
            return reportBaseLogicBl.GetHeikinDataTableValue(dt, key);
        }
    }
}
