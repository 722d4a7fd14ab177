/*
 * Helpers for laying out reports: choosing a font colour for an evaluation letter and estimating a
 * cell's size from the rendered size of 'w' characters. Both catch any exception, log a warning
 * and return what they have at that point: black for the colour, or the width and height computed
 * so far, which start at zero.
 */
using System;
using System.Linq;
using System.Drawing;
using System.Windows.Forms;

using zaltaZo.Common.Logics;
using zaltaZo.Common.Utils;
using zaltaZo.Data.Entities;
using zaltaZo.Data.Models;
using zaltaZo.Data.Enums;

namespace jalleNo.Common.Logics
{
    /// <summary>
    /// 帳票ロジック基底クラス
    /// </summary>
    public class ReportBaseLogic : BaseLogic, IReportBaseLogic
    {

        /// <summary>
        /// セルの色取得
        /// </summary>
        /// <param name="value">評価値</param>
        /// <returns>セルの文字色</returns>
        public Color GetColorOfABC(string value)
        {
            Color ret = Color.Black;
            try
            {
                string[] abcdValue = { "A", "B", "C", "D", "E" };

                // 該当しない場合は黒のまま
                if (abcdValue.ToArray().Contains(value))
                {
                    // A is red, B black, and C, D and E blue; any other value, null included,
                    // fails the Contains check and stays black.
                    switch (value)
                    {
                        case "A":
                            ret = Color.Red;
                            break;

                        case "B":
                            ret = Color.Black;
                            break;

                        case "C":
                        case "D":
                        case "E":
                            ret = Color.Blue;
                            break;
                    }
                }
            }
            catch (Exception ex)
            {
                LoggerWrap.Warning(ex.Message, ex.StackTrace);
            }



            return ret;
        }

        /// <summary>
        /// 「w」文字からセルの文字数による横幅、縦幅を返却する
        /// </summary>
        /// <param name="row">セルの行数</param>
        /// <param name="col">セルの列数</param>
        /// <returns>セルサイズ</returns>
        public SizeF GetCellWidthAndHeight(int row, int col, Font font)
        {
            char measureChar = 'w';
            float width = 0;
            float height = 0;

            try
            {
                // テストサイズ
                Size testSize = new Size(int.MaxValue, int.MaxValue);
                // 列数の文字列（w）を作成し、TextRenderer.MeasureTextでサイズを計る
                string str = string.Empty.PadLeft(col, measureChar);
                // Width is the measured pixel width of col 'w' characters divided by 100, plus
                // 0.003 per column. Example: col 4 measuring 40 gives 0.4 + 0.012 = 0.412. A
                // negative col makes PadLeft throw, leaving both sizes 0.
                Size size = TextRenderer.MeasureText(str, font, testSize, TextFormatFlags.Default);

                width = Convert.ToSingle(size.Width) / 100 + 0.003f * col;      // 游ゴシック対応のため 0.003 f を必要な行数分加算しています

                // 行数の文字列（w）を作成し、TextRenderer.MeasureTextでサイズを計る
                string[] sws = new string[row];

                // Builds one "w" line per row, joined by newlines, so the measured height grows
                // with the row count. A negative row makes the array allocation throw after width
                // is set, so height stays 0.
                for (int r = 1; r <= row; r++)
                {
                    sws[r - 1] = measureChar.ToString();
                }
                
                str = String.Join("\n", sws);

                size = TextRenderer.MeasureText(str, font, testSize, TextFormatFlags.Default);

                // Example: row 3 measuring 60 gives 0.6 + 0.018 + 0.039 = 0.657.
                height = Convert.ToSingle(size.Height) / 100 + (0.006f * row + 0.039f);   // 游ゴシック対応のため 0.006 f を行数分と 0.039 f を加算しています
            }
            catch (Exception ex)
            {
                LoggerWrap.Warning(ex.Message, ex.StackTrace);
            }

            return new SizeF(width, height);
        }
    }
}
