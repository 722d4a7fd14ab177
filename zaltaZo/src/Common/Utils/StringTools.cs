/*
 * Holds static text helpers: an ASCII digit test, a bracketed list of the characters not allowed
 * in file names, and reading the phonetic reading of text just confirmed in the IME from a key
 * event.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.IO;

namespace zaltaZo.Common.Utils
{
    public static class StringTools
    {
        public static bool IsNumeric(char source)
        {
            // Only ASCII digits count, so full-width digits return false.
            if (source >= '0' && source <= '9')
            {
                return true;
            }
            return false;
        }

        public static string GetFileNameInvalidString()
        {
            StringBuilder builder = new StringBuilder();
            foreach (char c in Path.GetInvalidFileNameChars())
            {
                if (!char.IsControl(c))
                {
                    builder.AppendFormat("[{0}],", c);
                }
            }
            // Drops the trailing comma, so for the invalid characters '<' and '>' the result is
            // "[<],[>]".
            builder.Remove(builder.Length - 1, 1);
            return builder.ToString();
        }

        public static string GetFuriganaFromIME(IntPtr hWnd, System.Windows.Forms.KeyEventArgs e)
        {
            // 229 is the virtual key code sent while the IME is processing input.
            if (e.KeyValue != 229) return ""; // 無変換はスルー
            uint hIMC = Win32API.IME.ImmGetContext((uint)hWnd);
            if (hIMC == 0) return ""; // なぜかコンテキストが取得できない場合はスルー

            IntPtr bkup = IntPtr.Zero;
            try
            {
                // よみがなを取得する
                uint length = Win32API.IME.ImmGetCompositionString(hIMC, Win32API.IME.ImmGetCompositionStringIndex.GCS_RESULTREADSTR, bkup, 0);
                if (length == 0)
                {
                    // よみがなが取得できなかったのでスルー
                    return "";
                }

                // よみがなを出力
                bkup = System.Runtime.InteropServices.Marshal.AllocHGlobal((int)length + 2);
                // The first call returned the reading's size in bytes, and the buffer has two
                // extra bytes for a 16-bit zero terminator. A three-character reading gives a
                // length of 6, with the terminator at bytes 6 and 7.
                System.Runtime.InteropServices.Marshal.WriteInt16(bkup, (int)length, 0);
                Win32API.IME.ImmGetCompositionString(hIMC, Win32API.IME.ImmGetCompositionStringIndex.GCS_RESULTREADSTR, bkup, length);
                return System.Runtime.InteropServices.Marshal.PtrToStringAuto(bkup);
            }
            finally
            {
                if (bkup != IntPtr.Zero) System.Runtime.InteropServices.Marshal.FreeHGlobal(bkup);
                Win32API.IME.ImmReleaseContext((uint)hWnd, hIMC);
            }

        }
    }
}
