/*
 * Orders UltraGridCell values of the form number or number-hyphen-number by their first number,
 * then by their second, with a missing second part counted as 0. Each cell is parsed separately.
 * Numeric values come before non-numeric ones, and two non-numeric values compare equal rather
 * than as text. Any exception is logged and reported as equality.
 */
using System;
using System.Collections;
using Infragistics.Win.UltraWinGrid;
using zaltaZo.Common.Utils;

namespace quateto.Common.Misc
{
    /// <summary>
    /// ハイフン(半角)区切りのString型の値を置き換えて比較するIComparer
    /// </summary>
    public class HyphenSeparatorComparer : IComparer
    {
        /// <summary>
        /// ハイフン(半角)区切りの数値をString型で比較
        /// ※ CompareメソッドではDouble型両者ともTry失敗の場合は0を返す
        /// </summary>
        /// <param name="x">比較対象A</param>
        /// <param name="y">比較対象B</param>
        /// <returns>判断結果</returns>
        public int Compare(object x, object y)
        {
            // An argument that is not an UltraGridCell throws in the cast below and lands in the
            // catch, so the pair compares as 0.
            try
            {
                if (x == null && y == null)
                {
                    return 0;
                }
                // Null arguments sort first, ahead of numeric cells.
                if (x == null)
                {
                    return -1;
                }
                if (y == null)
                {
                    return 1;
                }

                // 比較対象Aについて、存在したらDouble型に換えてみる
                Object x_val = ((UltraGridCell)x).Value;
                Double x_halfSpaceHyphen1 = 0;
                Double x_halfSpaceHyphen2 = 0;
                Boolean x_double = false;
                // A cell whose Value is null stays non-numeric, so it sorts after numeric cells,
                // unlike a null argument, which sorts first.
                if (x_val != null)
                {
                    // "3-12" compares as 3 then 12, so "3-9" sorts before "3-10"; a value without
                    // a hyphen compares as its number then 0.
                    String[] x_hensin = x_val.ToString().Split('-');
                    // Three parts such as "1-2-3", or a leading hyphen as in "-5" (empty first
                    // part), fail here and count as non-numeric. Parsing uses the current culture.
                    x_double = x_hensin.Length <= 2 && Double.TryParse(x_hensin[0], out x_halfSpaceHyphen1)
                        && Double.TryParse(x_hensin.Length == 2 ? x_hensin[1] : "0", out x_halfSpaceHyphen2);
                }

                // 比較対象Bについて、存在したらDouble型に換えて見る
                Object y_val = ((UltraGridCell)y).Value;
                Double y_halfSpaceHyphen1 = 0;
                Double y_halfSpaceHyphen2 = 0;
                Boolean y_double = false;
                if (y_val != null)
                {
                    String[] y_hensin = y_val.ToString().Split('-');
                    y_double = y_hensin.Length <= 2 && Double.TryParse(y_hensin[0], out y_halfSpaceHyphen1)
                        && Double.TryParse(y_hensin.Length == 2 ? y_hensin[1] : "0", out y_halfSpaceHyphen2);
                }

                // AB両者ともにDouble型に換えられたら、大小を返す
                if (x_double && (y_double == true))
                {
                    if (x_halfSpaceHyphen1 > y_halfSpaceHyphen1)
                        return 1;
                    else if (x_halfSpaceHyphen1 < y_halfSpaceHyphen1)
                        return -1;
                    else if (x_halfSpaceHyphen2 > y_halfSpaceHyphen2)
                        return 1;
                    else if (x_halfSpaceHyphen2 < y_halfSpaceHyphen2)
                        return -1;
                    else
                        return 0;
                }

                // In a mixed pair the numeric side is smaller; for example, "2-1" sorts before
                // "abc".
                if (x_double == true)
                {
                    return -1;
                }
                if (y_double == true)
                {
                    // When neither value parses, control falls through the try to the final return
                    // 0.
                    return 1;
                }

            }
            catch (Exception e)
            {
                // 不測の事態。Logで警告
                LoggerWrap.Warning(e.Message, e.StackTrace);

            }

            // 判定不能の場合は、0を返しておく。
            return 0;
        }
    }
}
