/*
 * Extension methods on string for numeric and file-name checks, character-count and Shift_JIS
 * byte-count slicing, line splitting, trimming and counting helpers, and kana, width and case
 * conversion. All the kana, width and case conversions go through InnerLCMapString, which calls
 * LCMapString twice: once to size an unmanaged buffer and once to fill it, freeing the buffer in a
 * finally block. ParseHiragana builds on those conversions by asking the IME for a reverse
 * conversion and then turning the first candidate into hiragana. VerticalWrite and
 * VerticalWriteMulti lay text out one character per line for top-to-bottom display. Several
 * methods catch exceptions, log them through LoggerWrap.Warning and return what they have instead
 * of throwing.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Data;
using System.IO;
using System.Runtime.InteropServices;

using zaltaZo.Common.Utils;

namespace zaltaZo.Common.Extensions
{
    /// <summary>
    /// 文字列の拡張メソッド群
    /// </summary>
    public static class StringExtensions
    {
        /// <summary>
        /// 文字列が数値として評価できるか
        /// </summary>
        /// <param name="source">対象文字列</param>
        /// <returns>true：数値 false：数値以外</returns>
        public static bool IsNumeric(this string source)
        {
            // 数値型に解析するか試行（返却値不要）
            double num;
            // Parses with the current culture's number format and discards the value; null or
            // empty input gives false, while forms such as "-0.5" or "1e3" count as numeric.
            return double.TryParse(source, out num);
        }

        /// <summary>
        /// 有効なファイル名かどうか調べる
        /// </summary>
        /// <param name="source">判定したいファイル名</param>
        /// <returns>判定結果 true: 有効なファイル名/ false: 無効なファイル名</returns>
        public static bool IsEffectiveFileName(this string source)
        {
            // 利用できない文字が入っていないかをチェックする
            foreach (char indexChar in Path.GetInvalidFileNameChars())
            {
                // A single forbidden character anywhere rejects the name; an empty string contains
                // none, so it passes.
                if (source.IndexOf(indexChar) >= 0)
                {
                    return false;
                }
            }

            return true;
        }

        /// <summary>
        /// 先頭から指定された文字数分を返す
        /// </summary>
        /// <param name="source">対象文字列</param>
        /// <param name="length">取得文字数</param>
        /// <returns>取得文字列</returns>
        public static string Left(this string source, int length)
        {
            // Null input and negative lengths both give an empty string rather than an exception;
            // a length of 0 falls through to Substring and also yields "".
            if (source == null)
            {
                return "";
            }
            if (length < 0)
            {
                return "";
            }
            // For example "abc".Left(5) returns "abc" unchanged, while "abcdef".Left(2) takes the
            // Substring path and returns "ab".
            if (source.Length <= length)
            {
                return source;
            }
            return source.Substring(0, length);
        }

        /// <summary>
        /// バイト数で左から切り出し
        /// </summary>
        /// <param name="source">対象文字列</param>
        /// <param name="length">取得バイト数</param>
        /// <returns>取得文字列</returns>
        public static string LeftB(this string source, int length)
        {
            if (source == null)
            {
                return "";
            }
            if (length < 0)
            {
                return "";
            }
            // Length here is counted in Shift_JIS bytes: ASCII and half-width katakana take one
            // byte and most Japanese characters take two, so "aあ" counts as 3.
            Encoding sjisEnc = Encoding.GetEncoding("Shift_JIS");

            //バイト数を取得する
            int byteCount = sjisEnc.GetByteCount(source);

            //指定されたバイト数以下の場合はそのまま
            if (byteCount <= length)
            {
                // When the whole encoded string fits, the original string is returned without
                // being decoded again.
                return source;
            }

            //バイト配列に変換
            byte[] bs = sjisEnc.GetBytes(source);

            // A cut that lands inside a two-byte character leaves a lone lead byte, which the
            // decoder holds back without flushing; for example, LeftB("あいう", 3) gives "あ".
            Decoder decoder = sjisEnc.GetDecoder();
            // GetMaxCharCount(length) bounds how many chars the first length bytes can decode to,
            // so the buffer cannot be overrun.
            char[] cs = new char[sjisEnc.GetMaxCharCount(length)];
            // Only the first length bytes of bs are fed to the decoder; the rest of the encoded
            // string is ignored.
            int charCount = decoder.GetChars(bs, 0, length, cs, 0, false);
            // charCount, not the buffer length, limits the result, because the buffer is sized for
            // the worst case and may have unused slots.
            return new string(cs, 0, charCount);
        }

        /// <summary>
        /// 指定した数で文字列を文字列分割します。
        /// </summary>
        /// <param name="source">文字列</param>
        /// <param name="length">１行の長さ</param>
        /// <returns>改行を挿入した文字列</returns>
        public static string SplitNum(this string source, int length)
        {
            // A negative width gives an empty string rather than an exception.
            if (length < 0)
            {
                return "";
            }
            // A string no longer than one line comes back as is, without the trailing "\n" that
            // the loop adds.
            if (source.Length <= length)
            {
                return source;
            }

            // Starts as null; concatenating the first chunk onto null yields just that chunk, so
            // no null survives the loop.
            string stringOut = null;
            int count = 0;
            while (true)
            {
                // Each chunk is length characters, or whatever remains on the final pass, and
                // every chunk including the last gets "\n"; for example "abcdefg".SplitNum(3)
                // gives "abc\ndef\ng\n".
                stringOut += source.Substring(count, source.Length < count + length ? source.Length - count : length) + "\n";
                count += length;
                if (source.Length <= count)
                {
                    break;
                }
            }

            return stringOut;           
        }

        /// <summary>
        /// 末尾から指定された文字数分を返す
        /// </summary>
        /// <param name="source">対象文字列</param>
        /// <param name="length">取得文字数</param>
        /// <returns>取得文字列</returns>
        public static string Right(this string source, int length)
        {
            // A negative count gives an empty string.
            if (length < 0)
            {
                return "";
            }
            if (source.Length <= length)
            {
                return source;
            }
            // The start index is Length - length; for example "abcdef".Right(2) starts at index 4
            // and returns "ef".
            return source.Substring(source.Length - length, length);
        }
        
        /// <summary>
        /// 文字列の最後から指定した数の文字列を除去する
        /// </summary>
        /// <param name="source">元文字列</param>
        /// <param name="length">除去する文字数</param>
        /// <returns>除去した結果の文字列</returns>
        public static string RemoveRev(this string source, int length)
        {
            // A negative count removes nothing and returns the source itself, while a count at or
            // above the length empties it.
            if (length < 0)
            {
                return source;
            }
            if (source.Length <= length)
            {
                return "";
            }
            // Keeps the first Length - length characters; for example "abcde".RemoveRev(2) gives
            // "abc".
            return source.Remove(source.Length - length);
        }

        /// <summary>
        /// 文字列から数値以外を削除
        /// </summary>
        /// <param name="source">文字列</param>
        /// <returns>結果文字列</returns>
        public static string TrimString(this string source)
        {
            string tmp = string.Copy(source);

            int idx = 0;
            while (idx < tmp.Length)
            {
                // idx advances only when the character is kept, because after Remove the next
                // character shifts into idx and must be tested without moving on.
                if(StringTools.IsNumeric(tmp[idx]))
                {
                    idx++;
                    continue;
                }

                tmp = tmp.Remove(idx, 1);
            }

            return tmp;
        }
        
        /// <summary>
        /// UNICODEのままではデータベースに（テキストファイルに）書き込めないのを、UTF8に変換して文字列を返します
        /// </summary>
        /// <param name="source">元文字列</param>
        /// <returns>変換後の文字列</returns>
        public static string ConvertUnicodeToUtf8(this string source)
        {
            // The text is encoded to UTF-8 bytes and decoded back, so the result is the same
            // text after a round trip through UTF-8.
            return Encoding.UTF8.GetString(Encoding.UTF8.GetBytes(source));
        }

        /// <summary>
        /// 文字列の漢字を「ひらがな」へ返還する。
        /// 媒体設定などで漢字がそのまま使用できるのであればこの関数はいりません。
        /// </summary>
        /// <returns>ひらがなに変換した文字列</returns>
        public static string ParseHiragana(this string source)
        {
            // Handles and buffers start at zero so the finally block can tell which ones were
            // acquired and release only those.
            uint hWnd = 0;
            uint hIMC = 0;
            uint keyboardLayout = 0;
            IntPtr lpOriginalString = IntPtr.Zero;
            IntPtr lpResultString = IntPtr.Zero;

            string strResult = null;

            try
            {
                hWnd = Common.Utils.Win32API.IME.ImmGetDefaultIMEWnd(0);
                hIMC = Common.Utils.Win32API.IME.ImmGetContext(hWnd);
                keyboardLayout = Common.Utils.Win32API.IME.GetKeyboardLayout(0);

                // GCL_REVERSECONVERSIONの場合２バイト文字以外の文字を
                // 含む場合必ず１一致する事が確認されているので
                // 何か変換を行う前に、必ず先頭に「！」を付けてから変換する。
                source = "！" + source;
                // The whole prefixed text is passed through LCMAP_FULLWIDTH before the IME sees
                // it.
                source = source.ToFullWidth();

                uint hReturn = 0;
                // This first call passes a zero buffer length, so ImmGetConversionList only
                // reports the byte size the candidate list needs and writes nothing.
                uint size = Common.Utils.Win32API.IME.ImmGetConversionList(
                                keyboardLayout
                              , hIMC
                              , source
                              , lpOriginalString
                              , 0
                              , Win32API.IME.ImmGetConversionListFlag.GCL_REVERSECONVERSION);

                // A size of 0 means the IME produced no candidate list, and the method returns
                // null.
                if (size > 0)
                {
                    // The buffer is exactly the reported size, and the second call fills it with
                    // the candidate list.
                    lpOriginalString = Marshal.AllocHGlobal((int)size);
                    byte[] originalStrByte = new byte[size];
                    hReturn = Common.Utils.Win32API.IME.ImmGetConversionList(
                                  keyboardLayout
                                , hIMC
                                , source
                                , lpOriginalString
                                , size
                                , Win32API.IME.ImmGetConversionListFlag.GCL_REVERSECONVERSION);

                    // In the Win32 CANDIDATELIST layout, the candidate count sits at byte 8 and
                    // the offset of the first candidate string at byte 24; only that first
                    // candidate is used.
                    if (Marshal.ReadInt32(lpOriginalString, 8) > 0)
                    {
                        int intOffset = Marshal.ReadInt32(lpOriginalString, 24);
                        // The list is copied to a managed array, and the bytes from the first
                        // candidate to the end go into a fresh unmanaged block so PtrToStringAuto
                        // can read the candidate up to its terminator.
                        Marshal.Copy(lpOriginalString, originalStrByte, 0, originalStrByte.GetLength(0));
                        lpResultString = Marshal.AllocHGlobal((int)(size - intOffset));
                        Marshal.Copy(originalStrByte, intOffset, lpResultString, (int)(size - intOffset));
                        strResult = Marshal.PtrToStringAuto(lpResultString);

                        // 結果にはもちろん頭に付けた[！]が含まれるのでそれを除外してからかえす
                        strResult = strResult.Substring(1).ToHiragana();
                    }
                }

            }
            finally
            {
                if (lpOriginalString != IntPtr.Zero)
                {
                    Marshal.FreeHGlobal(lpOriginalString);
                }
                if (lpResultString != IntPtr.Zero)
                {
                    Marshal.FreeHGlobal(lpResultString);
                }
                // The input context is released only if one was obtained, together with the window
                // handle it came from.
                if (hIMC != 0)
                {
                    Common.Utils.Win32API.IME.ImmReleaseContext(hWnd, hIMC);
                }
            }

            // Null when the IME returned no list or a list with no candidates.
            return strResult;
        }

        /// <summary>
        /// 文字列をひらがなに変換する
        /// </summary>
        /// <param name="source">元文字列</param>
        /// <returns>変換後の文字列</returns>
        public static string ToHiragana(this string source)
        {
            // Adding LCMAP_FULLWIDTH lets half-width katakana become hiragana as well, for example
            // ｶﾅ to かな.
            return InnerLCMapString(source, Win32API.Strings.LcMapStringMapFlag.LCMAP_HIRAGANA
                | Win32API.Strings.LcMapStringMapFlag.LCMAP_FULLWIDTH);
        }

        /// <summary>
        /// 文字列のひらがなをカタカナに変換する
        /// </summary>
        /// <param name="source">元文字列</param>
        /// <returns>変換後の文字列</returns>
        public static string ToFullKatakana(this string source)
        {
            // Hiragana and half-width katakana both come out as full-width katakana, for example あ
            // or ｱ to ア.
            return InnerLCMapString(source, Win32API.Strings.LcMapStringMapFlag.LCMAP_KATAKANA
                | Win32API.Strings.LcMapStringMapFlag.LCMAP_FULLWIDTH);
        }

        /// <summary>
        /// 文字列のひらがなをカタカナに変換する(半角)
        /// </summary>
        /// <param name="source">元文字列</param>
        /// <returns>変換後の文字列</returns>
        public static string ToHalfKatakana(this string source)
        {
            // Full-width katakana and hiragana come out half-width, for example カナ to ｶﾅ.
            return InnerLCMapString(source, Win32API.Strings.LcMapStringMapFlag.LCMAP_KATAKANA
                | Win32API.Strings.LcMapStringMapFlag.LCMAP_HALFWIDTH);
        }

        /// <summary>
        /// 文字列の英数字を全角に変換する
        /// </summary>
        /// <param name="source">元文字列</param>
        /// <returns>変換後の文字列</returns>
        public static string ToFullWidth(this string source)
        {
            return InnerLCMapString(source, Win32API.Strings.LcMapStringMapFlag.LCMAP_FULLWIDTH);
        }

        /// <summary>
        /// 文字列の英数字を半角に変換する
        /// </summary>
        /// <param name="source">元文字列</param>
        /// <returns>変換後の文字列</returns>
        public static string ToHalfWidth(this string source)
        {
            return InnerLCMapString(source, Win32API.Strings.LcMapStringMapFlag.LCMAP_HALFWIDTH);
        }
        
        /// <summary>
        /// 文字列の英数字を小文字に変換する
        /// </summary>
        /// <param name="source">元文字列</param>
        /// <returns>変換後の文字列</returns>
        public static string ToLowerCase(this string source)
        {
            return InnerLCMapString(source, Win32API.Strings.LcMapStringMapFlag.LCMAP_LOWERCASE);
        }

        /// <summary>
        /// 文字列の英数字を大文字に変換する
        /// </summary>
        /// <param name="source">元文字列</param>
        /// <returns>変換後の文字列</returns>
        public static string ToUpperCase(this string source)
        {
            return InnerLCMapString(source, Win32API.Strings.LcMapStringMapFlag.LCMAP_UPPERCASE);
        }

        /// <summary>
        /// 文字列の変換処理（共通部分）
        /// </summary>
        /// <param name="source">元文字列</param>
        /// <param name="dwMapFlags">変換オプション</param>
        /// <returns>変換後の文字列</returns>
        private static string InnerLCMapString(string source, Win32API.Strings.LcMapStringMapFlag dwMapFlags)
        {
            IntPtr lps = IntPtr.Zero;
            string value = null;

            int numWritten;
            // With a source length of -1 the string is read up to its terminator, and with a
            // zero-size destination LCMapString returns the needed length in characters including
            // that terminator; 0 means failure.
            if ((numWritten = Common.Utils.Win32API.Strings.LCMapString(
                          0
                        , dwMapFlags
                        , source
                        , -1
                        , lps
                        , 0)) > 0)
            {
                try
                {
                    // The buffer holds numWritten UTF-16 units at two bytes each, plus one extra
                    // byte.
                    lps = Marshal.AllocHGlobal((numWritten * 2) + 1);
                    if (Common.Utils.Win32API.Strings.LCMapString(
                              0
                            , dwMapFlags
                            , source
                            , -1
                            , lps
                            , (numWritten + 1)) > 0)
                    {
                        // The mapped text is read back up to its null terminator.
                        value = Marshal.PtrToStringAuto(lps);
                    }
                }
                finally
                {
                    if (lps != IntPtr.Zero)
                    {
                        Marshal.FreeHGlobal(lps);
                    }
                }
            }

            // Null unless both LCMapString calls succeed, so every To... wrapper can return null.
            return value;
        }
    
        /// <summary>
        /// 縦書き表示用の文字列に変換する
        /// </summary>
        /// <param name="source">対象文字列</param>
        /// <returns>対象文字列を変換した文字列</returns>
        public static string VerticalWrite(this string source)
        {
            // ret 最終的に戻りとなる文字配列を宣言
            System.Globalization.TextElementEnumerator ret =  System.Globalization.StringInfo.GetTextElementEnumerator(source);

            System.Text.StringBuilder builder = new System.Text.StringBuilder();

            try
            {
                // Each step yields one text element, so a surrogate pair or a base character with
                // combining marks stays on one line; for example "あー" ends up as "あ\r\n｜\r\n".
                while (ret.MoveNext())
                {
                    builder.Append(ret.Current + "\r\n");
                }

                // The long vowel mark and the full-width hyphen are swapped for a vertical bar in
                // the vertical layout.
                builder.Replace("ー", "｜");
                builder.Replace("－", "｜");  // ハイフンに関してはどのようになるか経過をみる必要がある

                return builder.ToString();
            }
            catch (Exception exc)
            {
                // On error the warning is logged and whatever the builder holds so far is
                // returned, so the caller never sees the exception.
                LoggerWrap.Warning(exc.Message, exc.StackTrace);
            }


            return builder.ToString();
        }

        /// <summary>
        /// 縦書き表示用の文字列に変換する for sheisyo
        /// </summary>
        /// <param name="source">対象文字列</param>
        /// <param name="line">対象行数</param>
        /// <param name="length">１行の文字数</param>
        /// <returns>対象文字列を変換した文字列</returns>
        public static string VerticalWriteMulti(this string source, int line, int length)
        {
            // ret 最終的に戻りとなる文字配列を宣言
            String ret = null;

            try
            {
                // 行ごとに分割
                String[] array = new String[line];
                // A null source skips all work and the method returns null.
                if (source != null)
                {
                    // nullでない場合は桁数を合わせる
                    if (source.Length <= line*length)
                    {
                        source = source.PadRight(line*length+2, '　');
                    }

                    // Row idx covers characters idx*length to idx*length+length-1; input longer
                    // than line*length keeps only its first line*length characters.
                    for (int idx = 0; idx < line; idx++)
                    {
                        array[idx] = source.Substring(idx*length, length);
                    }

                    // 横方向の最大値分ループ
                    for (int x = 0; x < length; x++)
                    {
                        // Rows are read from last to first, so each column becomes one output line
                        // and the first row ends up on the right; for example rows "abc" and "def"
                        // give "da\r\neb\r\nfc\r\n".
                        for (int y = line - 1; y >= 0 ; y--)
                        {
                            ret += array[y][x];
                        }
                        ret += "\r\n";
                    }

                    ret = ret.Replace("ー", "｜");
                    ret = ret.Replace("－", "｜");
                }

            }
            catch (Exception exc)
            {
                // Any exception is logged, and the partly built ret, which may still be null, is
                // returned.
                LoggerWrap.Warning(exc.Message, exc.StackTrace);
            }

            return ret;
        }

        /// <summary>
        /// 文章を切り取り、最後に「...」を付加して返す
        /// </summary>
        /// <param name="source">対象文章</param>
        /// <param name="length">切り取りたい文字数</param>
        /// <returns>切り取った結果の文章</returns>
        public static string TruncateText(this string source, int length)
        {
            try
            {
                // Null input is treated as empty, so the result is never null.
                source = source ?? "";
                // Only "\n" is removed; any "\r" stays in the text.
                source = source.Replace("\n", "");
                // The ellipsis is added beyond the cut, so the result can be length+3 characters;
                // for example "abcdef".TruncateText(3) gives "abc...".
                source = length < source.Length ?
                            source.Substring(0, length) + "..." : source;
            }
            catch (Exception exc)
            {
                // A negative length makes Substring throw; the warning is logged and the
                // newline-stripped text is returned uncut.
                LoggerWrap.Warning(exc.Message, exc.StackTrace);
            }

            return source;
        }

        /// <summary>
        /// 文章を切り取る（ただひたすら切り取るだけ）
        /// </summary>
        /// <param name="source">対象文章</param>
        /// <param name="length">切り取りたい文字数</param>
        /// <returns>切り取った結果の文章</returns>
        public static string TrimText(this string source, int length)
        {
            try
            {
                source = source ?? "";
                source = source.Replace("\n", "");
                // Same steps as TruncateText without the ellipsis; for example
                // "abcdef".TrimText(3) gives "abc".
                source = length < source.Length ?
                            source.Substring(0, length) : source;
            }
            catch (Exception exc)
            {
                LoggerWrap.Warning(exc.Message, exc.StackTrace);
            }

            return source;
        }

        /// <summary>
        /// 文字列内に、指定文字列の出現回数をカウントする
        /// </summary>
        /// <param name="source">対象文字列</param>
        /// <param name="strArray">カウント文字列</param>
        /// <returns>カウント結果</returns>
        public static int CountOf(this string source, params string[] strArray)
        {
            int cnt = 0;
            int p;
            foreach (var str in strArray)
            {
                // A null or empty entry ends the whole loop, so entries after it are not counted.
                if (String.IsNullOrEmpty(str))
                {
                    break;
                }

                p = source.IndexOf(str, 0);

                while (p != -1)
                {
                    cnt++;
                    // The search resumes after the whole match, so matches do not overlap:
                    // "aaaa".CountOf("aa") is 2. Counts for all entries are summed into cnt.
                    p = source.IndexOf(str, p + str.Length);
                }
            }

            return cnt;
        }

        /// <summary>
        /// 文字列から空白・改行・タブを削除する
        /// </summary>
        /// <param name="source">対象文字</param>
        /// <returns>削除後の結果</returns>
        public static string RemoveEmpty(this string source)
        {
            // The capacity is the source length because removing characters can only shorten the
            // result.
            System.Text.StringBuilder sb = new System.Text.StringBuilder(source.Length);

            for (int i = 0; i < source.Length; i++)
            {
                char c = source[i];

                // char.IsWhiteSpace covers spaces, tabs, CR and LF, and also the full-width space
                // U+3000.
                if (char.IsWhiteSpace(c) == false)
                {
                    sb.Append(c);
                }
            }

            return sb.ToString();
        }
    }
}
