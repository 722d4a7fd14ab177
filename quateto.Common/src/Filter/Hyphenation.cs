/*
 * Wraps a string to fit a pixel width by measuring it with GDI text rendering and inserting "\r\n"
 * at break points, following Japanese line-break rules so that closing punctuation does not start
 * a line and opening brackets do not end one. As an Infragistics editor data filter, Convert reads
 * the cell's column size and resolves the cell's font from the cell, column and grid appearance,
 * then calls ConvertJapanese to build the displayed text. ConvertJapanese grows the current line
 * one character at a time and measures it. When the line overflows, the break depends on the
 * character class: single-byte runs are kept together back to the last double-byte, kana or space
 * character, while double-byte text breaks at the last position the line-break tables allow.
 * Character classes come from Shift_JIS byte counts, a half-width kana range and the static
 * character tables.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Drawing;
using System.Linq;
using System.Text;
using System.Text.RegularExpressions;
using System.Windows.Forms;
using Infragistics.Win;
using Infragistics.Win.UltraWinGrid;
using zaltaZo.Data.Constants;

using zaltaZo.Common.Utils;

namespace quateto.Common.Filter
{
    /// <summary>
    /// 単語の切り出し.
    /// </summary>
    public class Hyphenation : IEditorDataFilter
    {
        private const int SolidThickness = 1;


        /// <summary>区切り文字.</summary>
        private static readonly ReadOnlyCollection<char> Delimiter = new ReadOnlyCollection<char>(new [] { ' ', '!', '#', '%', '&', '(', ')', ',', '-', '.', ':', '<', '=', '>', '?', '@', '[', ']', '{', '}' });

        /// <summary>禁則：行頭.</summary>
        private static readonly ReadOnlyCollection<char> LineHeadWrap = new ReadOnlyCollection<char>(new [] { '!', '%', ')', '/', ',', '.', ':', ';', '\'', '?', ']', '}', '¢', '°', '’', '”', '‰', '′', '″', '℃', '、', '。', '々', '〉', '》', '」', '』', '】', '〕', 'ぁ', 'ぃ', 'ぅ', 'ぇ', 'ぉ', 'っ', 'ゃ', 'ゅ', 'ょ', 'ゎ', '゛', '゜', 'ゝ', 'ゞ', 'ァ', 'ィ', 'ゥ', 'ェ', 'ォ', 'ッ', 'ャ', 'ュ', 'ョ', 'ヮ', 'ヵ', 'ヶ', '・', 'ー', 'ヽ', 'ヾ', '！', '％', '）', '，', '．', '：', '；', '？', '］', '｝', '｡', '｣', '､', '･', 'ｧ', 'ｨ', 'ｩ', 'ｪ', 'ｫ', 'ｬ', 'ｭ', 'ｮ', 'ｯ', 'ｰ', 'ﾞ', 'ﾟ', '￠' });

        /// <summary>禁則：行末.</summary>
        private static readonly ReadOnlyCollection<char> LineEndWrap = new ReadOnlyCollection<char>(new [] { '$', '(', '[', '{', '£', '\\', '‘', '“', '〈', '《', '「', '『', '【', '〔', '＄', '（', '［', '｛', '｢', '￡', '￥' });

        /// <summary>禁則：数字グループ.</summary>
        private static readonly ReadOnlyCollection<char> GroupNumberWord = new ReadOnlyCollection<char>(new[] { '!', '"', '%', ')', ']', '|', '}', '?', '.', ',', '-', ':', ';', '\'', '/' });

        /// <summary>分割禁止文字.</summary>
        private static readonly ReadOnlyCollection<char> DivisionWord = new ReadOnlyCollection<char>(new[] { ' ', '　' });

        /// <summary>括弧記号.</summary>
        private static readonly ReadOnlyCollection<char> EncloseWord = new ReadOnlyCollection<char>(new[] { '(', '{', '[' });


        /// <summary>
        /// 日本語変換処理で行頭禁則は変換文字を再変換.
        /// </summary>
        /// <param name="graphics">描画領域.</param>
        /// <param name="text">対象文字列.</param>
        /// <param name="width">領域の幅.</param>
        /// <param name="height">領域の高さ.</param>
        /// <param name="fontData">文字情報.</param>
        /// <returns>変換後文字列.</returns>
        public static string ConvertJapanese(Graphics graphics, string text, int width, int height, FontData fontData)
        {
            // The Font is built from the FontData name and point size, and it is disposed as soon
            // as the wrapped string is returned.
            using (Font font = new Font(fontData.Name, fontData.SizeInPoints, GraphicsUnit.Point))
            {
                return ConvertJapanese(graphics, text, width, height, font);
            }
        }


        /// <summary>
        /// 日本語変換処理で行頭禁則は変換文字を再変換.
        /// </summary>
        /// <param name="graphics">描画領域.</param>
        /// <param name="text">対象文字列.</param>
        /// <param name="width">領域の幅.</param>
        /// <param name="height">領域の高さ.</param>
        /// <param name="font">フォント情報.</param>
        /// <returns>変換後文字列.</returns>
        public static string ConvertJapanese(Graphics graphics, string text, int width, int height, Font font)
        {
            string convertedText = string.Empty;
            // PageUnit is switched to pixels for measuring and restored before each return, so the
            // caller's Graphics keeps its unit; width and height are treated as pixel values.
            GraphicsUnit currentPageUnit = graphics.PageUnit;
            graphics.PageUnit = GraphicsUnit.Pixel;
            // width shrinks by Constants.RightShiftWidth only when the helper runs this lambda,
            // and the narrower width then applies to every measurement below.
            Util.ActionByOSVersionDifference(() => width -= Constants.RightShiftWidth);

            // Null or empty input yields an empty string, not null.
            if (string.IsNullOrEmpty(text))
            {
                graphics.PageUnit = currentPageUnit;
                return convertedText;
            }

            // startIndex is the first character of the line being built, and index is the
            // character being tested. currentIndex is the last index known to fit on the line, or
            // -1 when nothing has been measured since the last break.
            int startIndex = 0, length = 0;
            int currentIndex = -1;
            for (int index = startIndex; index < text.Length;)
            {
                char code = text[index];
                //改行コードがある場合は改行コードまでを出力
                if (code == '\n')
                {
                    // This condition recurs before every appended chunk. It inserts the separator
                    // except before the first chunk and right after a chunk that ended with its
                    // own '\n', so existing line feeds are not doubled.
                    if (convertedText.Length > 0 && startIndex > 0 && text[startIndex - 1] != '\n')
                    {
                        convertedText += "\r\n";
                    }

                    // The chunk includes the '\n' itself, so an input line break is copied through
                    // as-is and the next line starts right after it.
                    length = (index - startIndex) + 1;
                    convertedText += text.Substring(startIndex, length);

                    startIndex += length;
                    currentIndex = -1;
                    index = startIndex;
                }
                else
                {
                    //文字列の長さを計る
                    int currentWidth = GetStringWidth(graphics, text, startIndex, index - startIndex + 1, width, height, font);

                    //領域ギリギリならば
                    if (currentWidth >= width)
                    {
                        // This branch runs once text[startIndex..index] measures at least width. A
                        // space that overflows is dropped rather than carried to the next line.
                        // Example: if width fits "abc" and the text is "abc def", the space at
                        // index 3 overflows and is removed, "abc" is emitted and the next line
                        // starts at 'd'.
                        if (code == ' ')
                        {
                            //折り返し位置のスペースは削除する
                            text = text.Remove(index, 1);
                            //前頭の際は無処理
                            if (convertedText.Length > 0 && startIndex > 0 && text[startIndex - 1] != '\n')
                            {
                                convertedText += "\r\n";
                            }

                            // After Remove, index points at the character that followed the space,
                            // so the chunk stops before it. If the space began the line, length is
                            // 0 and only the removal makes progress.
                            length = index - startIndex;
                            convertedText += text.Substring(startIndex, length);

                            startIndex += length;
                            index = startIndex;
                            currentIndex = -1;
                        }
                        else if (!Is2ByteChar(code) && !Is1ByteKanaChar(code) && !IsDivisionWord(code))
                        {
                            // A single-byte character overflowed, so the loop scans back for the
                            // nearest double-byte, half-width kana or space character. This moves
                            // the whole run of single-byte characters, such as a word or number,
                            // to the next line.
                            int pos = 0;
                            for (pos = index - 1; pos >= 0; pos--)
                            {
                                char charCode = text[pos];
                                //2バイト文字又は半角カナ文字の時
                                if (Is2ByteChar(charCode) || Is1ByteKanaChar(charCode) || IsDivisionWord(charCode))
                                {
                                    // pos moves one earlier when the character after the break is
                                    // punctuation from GroupNumberWord or the break character is
                                    // an opening bracket from LineEndWrap. The break character
                                    // then goes to the next line together with the run that
                                    // follows it.
                                    if (IsGroupNumberWord(text[pos + 1]) || IsLineEndWrap(charCode))
                                    {
                                        pos--;
                                    }

                                    // length counts the characters through pos. A value of 0 means
                                    // the line would be empty, so the code falls back to breaking
                                    // at the overflowing character. Example: for "あいabcdef" with
                                    // 'f' overflowing at index 7, 'い' is found at 1, giving length
                                    // 2 and the lines "あい" and "abcdef".
                                    length = pos + 1 - startIndex;
                                    if (length == 0)
                                    {
                                        length = index - startIndex;
                                    }

                                    break;
                                }

                                // When no such character lies between startIndex and the overflow,
                                // the line is cut at the overflowing character, so a single-byte
                                // run wider than the area is split.
                                if (pos - startIndex == 0)
                                {
                                    length = index - startIndex;
                                    break;
                                }
                            }

                            // A lone character already wider than the area is emitted by itself so
                            // the loop always advances. With index equal to startIndex the
                            // backward scan started before the line, so its result is overridden
                            // here.
                            if (index == startIndex)
                            {
                                length = 1;
                            }

                            //前頭の際は無処理
                            if (convertedText.Length > 0 && startIndex > 0 && text[startIndex - 1] != '\n')
                            {
                                convertedText += "\r\n";
                            }

                            convertedText += text.Substring(startIndex, length);

                            startIndex += length;
                            index = startIndex;
                            currentIndex = -1;
                        }
                        //2バイト文字、半角カナ文字又は分割禁止文字ならば
                        else 
                        {
                            //前頭の際は無処理
                            if (convertedText.Length > 0 && startIndex > 0 && text[startIndex - 1] != '\n')
                            {
                                convertedText += "\r\n";
                            }

                            // This branch handles a double-byte, half-width kana or full-width
                            // space overflow; a plain space is handled above. Because index only
                            // advances after a fit, currentIndex here equals index - 1, so length
                            // is the number of characters that fitted. When nothing fitted, length
                            // becomes 1 so the oversized character is still emitted.
                            int currentStartIndex = index > startIndex ? index - 1 : index;
                            length = currentIndex >= 0 ? currentIndex : currentStartIndex;
                            length -= startIndex;
                            length++;

                            // The loop steps the break back until the line's last character is not
                            // in LineEndWrap and the next line's first character is not in
                            // LineHeadWrap; if no position qualifies, the fitted length stays.
                            // Example: for "あいう。" with '。' overflowing, length 3 is rejected
                            // because '。' would start the line, so length 2 gives "あい" and "う。".
                            for (int pos = length - 1; pos >= 0; pos--)
                            {
                                //行末禁則文字と行頭禁則文字を避ける
                                if (CheckLineEndWrap(text, startIndex + pos) && CheckLineHeadWrap(text, startIndex + pos + 1))
                                {
                                    length = pos + 1;
                                    break;
                                }
                            }

                            convertedText += text.Substring(startIndex, length);

                            startIndex += length;
                            currentIndex = -1;
                            index = startIndex;
                        }
                    }
                    else
                    {
                        currentIndex = index;
                        index++;
                    }
                }
            }

            // Whatever remains after the loop fitted within the width and is appended as the last
            // line, so text that fits entirely comes back unchanged.
            if (startIndex < text.Length)
            {
                //前頭の際は無処理
                if (convertedText.Length > 0 && startIndex > 0 && text[startIndex - 1] != '\n')
                {
                    convertedText += "\r\n";
                }

                length = text.Length - startIndex;
                convertedText += text.Substring(startIndex, length);
            }

            graphics.PageUnit = currentPageUnit;
            return convertedText;
        }


        /// <summary>
        /// セルの値を折り返し変換する.
        /// </summary>
        /// <param name="conversionArgs">An EditorDataFilterConvertArgs instance containing information about the conversion requested.</param>
        /// <returns>The converted value.</returns>
        object IEditorDataFilter.Convert(EditorDataFilterConvertArgs conversionArgs)
        {
            // Only owner-to-editor conversions that request a string are handled. Any other
            // request returns null with Handled left unset.
            object convertValue = null;
            if (conversionArgs.Direction == ConversionDirection.OwnerToEditor && conversionArgs.DestinationType != null && conversionArgs.DestinationType.Equals(typeof(string)))
            {
                // Context is taken as the grid cell being displayed, and its grid supplies the
                // Graphics used for measuring.
                UltraGridCell cell = conversionArgs.Context as UltraGridCell;
                UltraGridBase grid = cell.Band.Layout.Grid;

                // The Graphics from CreateGraphics is only used for measuring here and is
                // disposed once the conversion is done.
                Graphics g = grid.CreateGraphics();

                // The wrap width is 2 pixels narrower than the column's resolved cell width. The
                // height is passed on as part of the measurement's proposed size.
                int width = cell.Column.CellSizeResolved.Width - 2;
                int height = cell.Column.CellSizeResolved.Height;

                FontData fd = GetCellFontData(cell);

                using (g)
                {
                    // The value is read with "as string", so a non-string value arrives as null
                    // and yields an empty string.
                    convertValue = Hyphenation.ConvertJapanese(g, conversionArgs.Value as string, width, height, fd);
                }
                // Setting Handled marks that this filter supplied the converted value.
                conversionArgs.Handled = true;
            }

            return convertValue;
        }


        /// <summary>
        /// フォント情報(Format含む)の取得.
        /// </summary>
        /// <param name="cell">セル情報.</param>
        /// <returns>fontData.</returns>
        private static FontData GetCellFontData(UltraGridCell cell)
        {
            // Name and size are resolved independently, each from the first source that sets it:
            // the cell appearance, then the column's cell appearance, then the grid font. Example:
            // a cell that sets only size 12, under a column that sets only a name, gets the
            // column's name with size 12.
            FontData fd = new FontData();
            UltraGridBase grid = cell.Band.Layout.Grid;

            Font gridFont = grid.Font;
            FontData cellFontData = ((AppearanceBase)cell.Appearance).FontData;
            FontData columnFontData = null;

            // The column's appearance is read only when the band holds a column with this key;
            // otherwise it counts as unset.
            if (cell.Band.Columns.Exists(cell.Column.Key))
            {
                columnFontData = cell.Band.Columns[cell.Column.Key].CellAppearance.FontData;
            }

            if (cellFontData != null && cellFontData.Name != null)
            {
                fd.Name = cellFontData.Name;
            }
            else if (columnFontData != null && columnFontData.Name != null)
            {
                fd.Name = columnFontData.Name;
            }
            else
            {
                fd.Name = gridFont.Name;
            }

            // A SizeInPoints of 0 is treated as unset, so lookup moves on to the next source.
            if (cellFontData != null && cellFontData.SizeInPoints != 0)
            {
                fd.SizeInPoints = cellFontData.SizeInPoints;
            }
            else if (columnFontData != null && columnFontData.SizeInPoints != 0)
            {
                fd.SizeInPoints = columnFontData.SizeInPoints;
            }
            else
            {
                fd.SizeInPoints = gridFont.SizeInPoints;
            }

            return fd;
        }


        /// <summary>
        /// 行頭禁則でない判定.
        /// </summary>
        /// <param name="text">文字列.</param>
        /// <param name="index">文字index値.</param>
        /// <returns>false:行頭禁則, true:行頭禁則ではない.</returns>
        private static bool CheckLineHeadWrap(string text, int index)
        {
            // Empty text or an out-of-range index counts as allowed, so a check just past the end
            // of the string never blocks a break.
            bool checkResult = true;
            if (!string.IsNullOrEmpty(text) && index >= 0 && text.Length > index)
            {
                checkResult = !Hyphenation.IsLineHeadWrap(text[index]);
            }
            return checkResult;
        }


        /// <summary>
        /// 行末禁則でない判定.
        /// </summary>
        /// <param name="text">文字列.</param>
        /// <param name="index">文字index値.</param>
        /// <returns>false:行末禁則, true:行末禁則ではない.</returns>
        private static bool CheckLineEndWrap(string text, int index)
        {
            // Follows the same range rules as CheckLineHeadWrap, but tests for the opening
            // characters in LineEndWrap that must not end a line.
            bool checkResult = true;
            if (!string.IsNullOrEmpty(text) && index >= 0 && text.Length > index)
            {
                checkResult = !Hyphenation.IsLineEndWrap(text[index]);
            }
            return checkResult;
        }


        /// <summary>
        /// 文字幅の取得.
        /// </summary>
        /// <param name="graphics">描画.</param>
        /// <param name="text">入力文字列.</param>
        /// <param name="index">切り取り位置.</param>
        /// <param name="length">切り出し長さ.</param>
        /// <param name="width">領域の幅.</param>
        /// <param name="height">領域の高さ.</param>
        /// <param name="font">フォント情報.</param>
        /// <returns>文字幅.</returns>
        private static int GetStringWidth(Graphics graphics, string text, int index, int length, int width, int height, Font font)
        {
            // The length is clamped to the end of the text, so a count running past the end
            // measures the remainder instead of throwing.
            int stringLength = length;
            if ((index + stringLength) > text.Length)
            {
                stringLength = text.Length - index;
            }

            string output = text.Substring(index, stringLength);
            // NoPadding leaves out TextRenderer's default horizontal padding, so the result
            // compares directly with the pixel width. The proposed size is twice the width, and
            // only the measured Width is returned.
            return TextRenderer.MeasureText(graphics, output, font, new Size(width * 2, height), TextFormatFlags.NoPadding).Width;
        }


        /// <summary>
        /// 2バイト文字である判定.
        /// </summary>
        /// <param name="charcode">チェック文字.</param>
        /// <returns>false:1バイト、 true：2バイト.</returns>
        private static bool Is2ByteChar(char charcode)
        {
            // A character that takes more than one byte in Shift_JIS counts as double-byte.
            // Half-width kana take one byte, which is why Is1ByteKanaChar is checked separately.
            bool result = false;
            char[] convertCheckText = { charcode };
            if (Encoding.GetEncoding("shift_jis").GetByteCount(convertCheckText) > 1)
            {
                result = true;
            }

            return result;
        }


        /// <summary>
        /// 半角カナ文字である判定.
        /// </summary>
        /// <param name="charcode">チェック文字.</param>
        /// <returns>false:それ以外、 true：半角カナ文字.</returns>
        private static bool Is1ByteKanaChar(char charcode)
        {
            // U+FF61 to U+FF9F is the half-width katakana block, including half-width punctuation
            // such as ｡ and ｢.
            return Regex.IsMatch(charcode.ToString(), @"[\uFF61-\uFF9F]");
        }


        /// <summary>
        /// 区切り文字である判定.
        /// </summary>
        /// <param name="charcode">チェック文字.</param>
        /// <returns>false:区切り文字以外、 true：区切り文字.</returns>
        private static bool IsDelimiterr(char charcode)
        {
            return Delimiter.Any(q => q.Equals(charcode));
        }


        /// <summary>
        /// 禁則：行頭した文字である判定.
        /// </summary>
        /// <param name="charcode">チェック文字.</param>
        /// <returns>false:禁則（行頭）以外、 true：禁則（行頭）.</returns>
        private static bool IsLineHeadWrap(char charcode)
        {
            // Tests membership in LineHeadWrap: the closing marks, small kana and prolonged-sound
            // marks that must not begin a line.
            return LineHeadWrap.Any(q => q.Equals(charcode));
        }


        /// <summary>
        /// 禁則：行末である判定.
        /// </summary>
        /// <param name="charcode">チェック文字.</param>
        /// <returns>false:禁則（行末）以外、 true：禁則（行末）.</returns>
        private static bool IsLineEndWrap(char charcode)
        {
            // Tests membership in LineEndWrap: the opening brackets and currency signs that must
            // not end a line.
            return LineEndWrap.Any(q => q.Equals(charcode));
        }


        /// <summary>
        /// 数字グループ.
        /// </summary>
        /// <param name="charcode">チェック文字.</param>
        /// <returns>false:数字グループ以外、 true：数字グループ.</returns>
        private static bool IsGroupNumberWord(char charcode)
        {
            // Tests membership in GroupNumberWord: the punctuation that should not be separated
            // from the character before a single-byte run.
            return GroupNumberWord.Any(q => q.Equals(charcode));
        }


        /// <summary>
        /// 分割禁止文字.
        /// </summary>
        /// <param name="charcode">チェック文字.</param>
        /// <returns>false:分割禁止文字以外、 true：分割禁止文字.</returns>
        private static bool IsDivisionWord(char charcode)
        {
            // Tests membership in DivisionWord: the half-width and full-width spaces, which the
            // wrap treats like double-byte characters as break points.
            return DivisionWord.Any(q => q.Equals(charcode));
        }


        /// <summary>
        /// 括弧記号である判定.
        /// </summary>
        /// <param name="charcode">チェック文字.</param>
        /// <returns>false:括弧記号以外、 true：括弧記号.</returns>
        private static bool IsEncloseWord(char charcode)
        {
            return EncloseWord.Any(q => q.Equals(charcode));
        }
    }
}
