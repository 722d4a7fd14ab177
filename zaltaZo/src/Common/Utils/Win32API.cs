/*
 * Wraps Win32 and library calls in nested static classes: locale string mapping, a readable OS
 * version string, beeps, BitBlt, the application icon, IME composition checks and reverse
 * conversion, and ZIP compression and extraction with Shift_JIS entry names. Helpers that take
 * unmanaged buffers or IME contexts free or release them in finally blocks. Most failures are
 * logged through LoggerWrap.Warning and turned into an empty string, false or null. ZIP failures
 * instead go through CheckZipResult, which throws an ApplicationException. IME reverse conversion
 * passes its result through Strings.ConvFullWidth, and extraction is serialized by a lock.
 */
using System;
using System.Text;
using System.Drawing;
using System.Data.SqlServerCe;
using System.Windows.Forms;
using System.Runtime.InteropServices;
using System.Reflection;
using System.Security.Cryptography;
using System.IO;
using NPOI.HSSF.UserModel;
using NPOI.HSSF.Util;
using NPOI.SS.UserModel;
using NPOI.XSSF.UserModel;
using Ionic.Zip;
using Ionic.Zlib;
using log4net;
using log4net.Appender;
using log4net.Config;
using log4net.Layout;
using log4net.Core;

namespace zaltaZo.Common.Utils {
	/// <summary>
	/// Win32API共通処理クラス
	/// </summary>
	public static class Win32API {
		#region "文字操作"
		public static class Strings {
			#region "LCMapString"
			/// <summary>
			/// With cchSrc -1 the source is read up to its terminator, and with cchDest 0 the call
			/// writes nothing and returns the needed size in characters; innerLCMapString relies on
			/// both.
			/// </summary>
			[DllImport("kernel32", CharSet = CharSet.Unicode)]
			public static extern Int32 LCMapString(uint Locale, LcMapStringMapFlag dwMapFlags, string lpSrcStr, Int32 cchSrc, IntPtr lpDestStr, Int32 cchDest);
			/// <summary>
			/// Each Conv method below passes a single one of these flags to innerLCMapString.
			/// </summary>
			[Flags]
			public enum LcMapStringMapFlag : uint {
	            // 小文字
	            LCMAP_LOWERCASE = 0x00000100,

	            // 大文字
	            LCMAP_UPPERCASE = 0x00000200,

	            // ひらがな
	            LCMAP_HIRAGANA = 0x00100000,

	            // カタカナ
	            LCMAP_KATAKANA = 0x00200000,

	            // 半角
	            LCMAP_HALFWIDTH = 0x00400000,

	            // 全角
	            LCMAP_FULLWIDTH = 0x00800000
			}
			#endregion

			#region "半角⇔全角"
			/// <summary>
			/// 半角－全角文字変換
			/// </summary>
			/// <param name="sourceString">変換対象文字列</param>
			/// <param name="lcMapFlags">変換種別</param>
			/// <returns>変換された文字列</returns>
			private static string innerLCMapString(string sourceString,Strings.LcMapStringMapFlag lcMapFlags) {
				// dstPtr stays IntPtr.Zero until allocation succeeds, so the finally block frees
				// only a buffer that was really allocated.
				IntPtr dstPtr = IntPtr.Zero;
				string dstString = "";
				try {
					Int32 dstSize = 0;
					// This first call only measures: for "abc" it returns 4, the three characters
					// plus the terminator.
					dstSize = LCMapString(0x0000, lcMapFlags , sourceString, -1, dstPtr, 0);
					// A zero result means the mapping failed, and the empty string is returned.
					if (dstSize <= 0) {
						return dstString;
					}
					else {
						//文字列格納領域確保
						try {
							// The size is in bytes, two per UTF-16 character plus one, so a size
							// of 4 characters allocates 9 bytes.
							dstPtr = Marshal.AllocHGlobal(dstSize * 2 + 1);
						}
						catch(Exception ex) {
							// An allocation failure is logged and gives the empty string instead
							// of an exception.
							LoggerWrap.Warning(ex.Message, ex.StackTrace);
							return dstString;
						}
						// This second call writes the mapped text, terminator included, into the
						// buffer and returns the written length.
						dstSize = LCMapString(0x0000, lcMapFlags, sourceString, -1, dstPtr, dstSize + 1);
						if (dstSize <= 0) {
							return dstString;
						}
						else {
							//文字列返却
							dstString = Marshal.PtrToStringAuto(dstPtr);
						}
					}
				}
				finally {
					// Runs on every path, including the early returns, so the unmanaged buffer is
					// never left allocated.
					if (dstPtr != IntPtr.Zero) {
						Marshal.FreeHGlobal(dstPtr);
					}
				}
				return dstString;
			}
			/// <summary>
			/// The six Conv methods differ only in the flag they pass, and each returns the empty
			/// string when mapping fails.
			/// </summary>
			public static string ConvHiragana(string sourceString) {
				return innerLCMapString(sourceString, Strings.LcMapStringMapFlag.LCMAP_HIRAGANA);
			}
			public static string ConvKatakana(string sourceString) {
				return innerLCMapString(sourceString, Strings.LcMapStringMapFlag.LCMAP_KATAKANA);
			}
			public static string ConvHalfWidth(string sourceString) {
				return innerLCMapString(sourceString, Strings.LcMapStringMapFlag.LCMAP_HALFWIDTH);
			}
			/// <summary>
			/// Example: ConvFullWidth("abc") gives "ａｂｃ"; GetReverseConversion uses it to widen the
			/// reading it returns.
			/// </summary>
			public static string ConvFullWidth(string sourceString) {
				return innerLCMapString(sourceString, Strings.LcMapStringMapFlag.LCMAP_FULLWIDTH);
			}
			public static string ConvLowerCase(string sourceString) {
				return innerLCMapString(sourceString, Strings.LcMapStringMapFlag.LCMAP_LOWERCASE);
			}
			public static string ConvUpperCase(string sourceString) {
				return innerLCMapString(sourceString, Strings.LcMapStringMapFlag.LCMAP_UPPERCASE);
			}
			#endregion
		}
		#endregion

		#region "OS情報"
		/// <summary>
		/// Inside Win32API the name System refers to this class, so the System namespace must be
		/// written as global::System there.
		/// </summary>
		public static class System {
			#region "GetVersionEx"
			/// <summary>
			/// Binds the ANSI entry point, so szCSDVersion is marshaled as a fixed 128-character
			/// ANSI buffer.
			/// </summary>
			[DllImport("kernel32.dll", EntryPoint = "GetVersionExA")]
			public static extern Int32 GetVersionEx(ref OSVERSIONINFOEX o);
			/// <summary>
			/// Field order and sizes must match the native layout, because GetVersionEx writes into
			/// this struct by reference.
			/// </summary>
			[StructLayout(LayoutKind.Sequential)]
			public struct OSVERSIONINFOEX {
				public int dwOSVersionInfoSize;
				public int dwMajorVersion;
				public int dwMinorVersion;
				public int dwBuildNumber;
				public int dwPlatformId;
				[MarshalAs(UnmanagedType.ByValTStr, SizeConst = 128)]
				public string szCSDVersion;
				public Int16 wServicePackMajor;
				public Int16 wServicePackMinor;
				public Int16 wSuiteMask;
				public byte wProductType;
				public byte wReserved;
			}
			#endregion

			#region "GetProductInfo"
			[DllImport("Kernel32.dll")]
			public static extern bool GetProductInfo(int dwOSMajorVersion, int dwOSMinorVersion, int dwSpMajorVersion, int dwSpMinorVersion, out uint pdwReturnedProductType);
			#endregion

			#region "GetSystemMenu"
			[DllImport("USER32.DLL")]
			public static extern IntPtr GetSystemMenu(IntPtr hWnd, UInt32 bRevert);
			#endregion

			#region "RemoveMenu"
			[DllImport("USER32.DLL")]
			public static extern UInt32 RemoveMenu(IntPtr hMenu, UInt32 nPosition, UInt32 wFlags);
			#endregion

			#region "GetOsVersion"
			/// <summary>
			/// OSのバージョン情報を取得する
			/// </summary>
			/// <returns>OSバージョン文字列</returns>
			public static string GetOsVersion() {
				OSVERSIONINFOEX osInfo = new OSVERSIONINFOEX();
				// OSVERSIONINFOEX のサイズで取得
				osInfo.dwOSVersionInfoSize = 156;
				// When the call rejects the extended size it returns 0, and the call is repeated
				// with the basic size; if that also fails, every field stays zero and the result
				// reads "Unknown Windows (Platform Unknown Platform Version 0.0 Build 0)".
				if (GetVersionEx(ref osInfo) == 0) {
					// OSVERSIONINFO のサイズで再取得
					osInfo.dwOSVersionInfoSize = 148;
					GetVersionEx(ref osInfo);
				}
				string osName = "Unknown Windows";
				string platformName = "Unknown Platform";
				// Only the Win32 Windows and NT platform ids are handled; any other id keeps both
				// "Unknown" defaults.
				switch ((PlatformId)osInfo.dwPlatformId) {
					case PlatformId.VER_PLATFORM_WIN32_WINDOWS:
						platformName = "Win32Windows";
						if (osInfo.dwMajorVersion == 4) {
							switch (osInfo.dwMinorVersion) {
								case 0:
									osName = "Windows 95";
									break;
								case 10:
									// Version 4.10 is split by its service pack string: "A" once
									// spaces are removed gives Second Edition, anything else plain
									// Windows 98.
									if (osInfo.szCSDVersion.Length > 0 && osInfo.szCSDVersion.Replace(" ", "") == "A") {
										osName = "Windows 98 Second Edition";
									}
									else {
										osName = "Windows 98";
									}
									break;
								case 90:
									osName = "Windows Me";
									break;
							}
						}
						break;
					case PlatformId.VER_PLATFORM_WIN32_NT:
						platformName = "Win32NT";
						if (osInfo.dwMajorVersion == 4) {
							osName = "Windows NT 4.0";
						}
						else if (osInfo.dwMajorVersion == 5) {
							switch (osInfo.dwMinorVersion) {
								case 0:
									osName = "Windows 2000";
									// Datacenter is tested before Enterprise, so a mask holding
									// both bits is reported as Datacenter Server.
									if ((osInfo.wSuiteMask & (short)SuiteMask.VER_SUITE_DATACENTER) != 0) {
										osName += " Datacenter Server";
									}
									else if ((osInfo.wSuiteMask & (short)SuiteMask.VER_SUITE_ENTERPRISE) != 0) {
										osName += " Advanced Server";
									}
									else {
										osName += " Server";
									}
									break;
								case 1:
									// Example: NT 5.1 with a suite mask lacking bit 0x0200 becomes
									// "Windows XP Professional".
									osName = "Windows XP";
									if ((osInfo.wSuiteMask & (short)SuiteMask.VER_SUITE_PERSONAL) != 0) {
										osName += " Home Edition";
									}
									else {
										osName += " Professional";
									}
									break;
								case 2:
									osName = "Windows Server 2003";
									if ((osInfo.wSuiteMask & (short)SuiteMask.VER_SUITE_DATACENTER) != 0) {
										osName += " Datacenter Edition";
									}
									else if ((osInfo.wSuiteMask & (short)SuiteMask.VER_SUITE_ENTERPRISE) != 0) {
										osName += " Enterprise Edition";
									}
									else if ((osInfo.wSuiteMask & (short)SuiteMask.VER_SUITE_BLADE) != 0) {
										osName += " Web Edition";
									}
									else {
										osName += " Standard Edition";
									}
									break;
							}
						}
						else if (osInfo.dwMajorVersion == 6) {
							// Only minor 0 is named; another 6.x minor keeps "Unknown Windows" but
							// still gets a suffix, so 6.1 with an Ultimate product type gives
							// "Unknown Windows Ultimate Edition".
							if (osInfo.dwMinorVersion == 0) {
								osName = "Windows Vista";
							}
							uint productType = 0;
							// If GetProductInfo returns false, no edition suffix is appended.
							if (GetProductInfo(osInfo.dwMajorVersion, osInfo.dwMinorVersion, osInfo.wServicePackMajor, osInfo.wServicePackMinor, out productType)) {
								switch ((ReturnedProductType)productType) {
									case ReturnedProductType.PRODUCT_ENTERPRISE:
										osName += " Enterprise Edition";
										break;
									case ReturnedProductType.PRODUCT_ULTIMATE:
										osName += " Ultimate Edition";
										break;
									case ReturnedProductType.PRODUCT_BUSINESS:
										osName += " Business Edition";
										break;
									case ReturnedProductType.PRODUCT_HOME_PREMIUM:
										osName += " Home Premium Edition";
										break;
									case ReturnedProductType.PRODUCT_HOME_BASIC:
										osName += " Home Basic Edition";
										break;
									// Product types not listed here, PRODUCT_UNDEFINED included,
									// all give " Unknown Edition".
									default:
										osName += " Unknown Edition";
										break;
								}
							}
						}
						break;
				}
				// Example: "Windows Vista Business Edition (Platform Win32NT Version 6.0 Build N)
				// Service Pack 1"; szCSDVersion is appended as it is, so an empty one leaves a
				// trailing space.
				return string.Format("{0} (Platform {1} Version {2}.{3} Build {4}) {5}", osName, platformName, osInfo.dwMajorVersion, osInfo.dwMinorVersion, osInfo.dwBuildNumber, osInfo.szCSDVersion);
			}
			#endregion

			#region "OSVERSIONINFOEX Member"
	        /// <summary>
	        /// Declared as short so each bit can be masked directly against the Int16 wSuiteMask
	        /// field.
	        /// </summary>
	        [Flags]
			public enum SuiteMask : short {
				// サーバーアプリケーション 
				VER_SUITE_ENTERPRISE = 0x0002,

				// データセンターサーバー (Windows 2000 Advanced Server、Windows Server 2003 Enterprise Edition 以上) 
				VER_SUITE_DATACENTER = 0x0080,

				// Webサーバー (Windows Server 2003 のみ) 
				VER_SUITE_BLADE = 0x0400,

				// クライアントアプリケーション 
				VER_SUITE_PERSONAL = 0x0200
			}
			public enum ReturnedProductType : uint {
				// 未定義の SKU 
				PRODUCT_UNDEFINED = 0x00000000,

				// Ultimate Edition 
				PRODUCT_ULTIMATE = 0x00000001,

				// Home Basic Edition 
				PRODUCT_HOME_BASIC = 0x00000002,

				// Home Premium Edition 
				PRODUCT_HOME_PREMIUM = 0x00000003,

				// Enterprise Edition 
				PRODUCT_ENTERPRISE = 0x00000004,

				// Business Edition 
				PRODUCT_BUSINESS = 0x00000006,
			}
			/// <summary>
			/// dwPlatformId is cast to this enum for the switch in GetOsVersion.
			/// </summary>
			public enum PlatformId : uint {
	            /// <summary>
		        /// Win32s
		        /// </summary>
		        VER_PLATFORM_WIN32s = 0,
		        /// <summary>
		        /// Windows95 or Windows98
		        /// </summary>
		        VER_PLATFORM_WIN32_WINDOWS = 1,
		        /// <summary>
		        /// WindowsNT,Windows2000,WindowsXP or Windows.NET Server
		        /// </summary>
		        VER_PLATFORM_WIN32_NT = 2
			}
			#endregion

			#region "REMOVEMENULFAGS"
			/// <summary>
			/// GetSystemMenu and RemoveMenu take plain UInt32 parameters, so values of this enum
			/// and of SYSMENUITEM need a cast to uint when passed.
			/// </summary>
			public enum REMOVEMENUFLAGS : uint {
		        MF_BYCOMMAND = 0x00000000
			}
			#endregion

			#region "SYSMENUITEM"
			public enum SYSMENUITEM : uint {
	            /// <summary>
		        /// アプリケーションを終了（X 印をクリックした場合と同等です）
		        /// </summary>
		        SC_CLOSE = 0xF060
			}
			#endregion
		}
		#endregion

		#region "MessageBeepType"
		public static class Error {
			[DllImport("user32")]
			public static extern int MessageBeep(MessageBeepType nType);

			/// <summary>
			/// MB_MINUS_ONE has all 32 bits set, which is -1 read as a signed int.
			/// </summary>
			public enum MessageBeepType : uint {
	            /// <summary>
		        ///  標準アラーム・サウンド
		        /// </summary>
		        MB_OK = 0x00000000,
		        /// <summary>
		        /// エラー・アラーム・サウンド
		        /// </summary>
		        MB_ICONHAND = 0x00000010,
		        /// <summary>
		        /// 問い合わせアラーム・サウンド
		        /// </summary>
		        MB_ICONQUESTION = 0x00000020,
		        /// <summary>
		        /// 感嘆符アラーム・サウンド
		        /// </summary>
		        MB_ICONEXCLAMATION = 0x00000030,
		        /// <summary>
		        /// 報告アラーム・サウンド
		        /// </summary>
		        MB_ICONASTERISK = 0x00000040,
		        /// <summary>
		        /// 標準サウンド
		        /// </summary>
		        MB_MINUS_ONE = 0xFFFFFFFF
			}
		}
		#endregion

		#region "BitBlt"
		/// <summary>
		/// Inside Win32API this class hides System.Drawing.Graphics, which must be written with its
		/// full name there.
		/// </summary>
		public static class Graphics {
			/// <summary>
			/// SetLastError is set, so Marshal.GetLastWin32Error returns the failure code right
			/// after a failed call.
			/// </summary>
			[DllImport("gdi32.dll", ExactSpelling = true, SetLastError = true)]
			public static extern long BitBlt(IntPtr hObject, int nXDest, int nYDest, int nWidth, int nHeight, IntPtr hObjSource, int nXSrc, int nYSrc, BitBltRop dwRop);

			/// <summary>
			/// Raster operation codes passed as dwRop to BitBlt.
			/// </summary>
			[Flags]
			public enum BitBltRop : uint {
				BLACKNESS = 0x00000042,
				DSTINVERT = 0x00550009,
				MERGECOPY = 0x00C000CA,
				MERGEPAINT = 0x00BB0226,
				NOTSRCCOPY = 0x00330008,
				PATCOPY = 0x00F00021,
				PATINVERT = 0x005A0049,
				PATPAINT = 0x00FB0A09,
				SRCAND = 0x008800C6,
				SRCCOPY = 0x00CC0020,
				SRCERASE = 0x00440328,
				SRCINVERT = 0x00660046,
				SRCPAINT = 0x00EE0086,
				WHITENESS = 0x00FF0062,
			}
		}
		#endregion

		#region "GetApplicationIcon"
		public static class Shell {
			[DllImport("shell32.dll")]
			public static extern IntPtr SHGetFileInfo(string pszPath, uint dwFileAttributes, ref SHFILEINFO psfi, uint cbSizeFileInfo, SHGetFileInfoFlags uFlags);

			/// <summary>
			/// アプリケーションのアイコンを取得する
			/// </summary>
			/// <returns>アイコン（取得できない場合はnull）</returns>
			public static Icon GetApplicationIcon() {
				SHFILEINFO fileInfo = new SHFILEINFO();
				// SHGFI_ICON is passed alone, and SHGFI_LARGEICON is 0, so the large icon of the
				// entry assembly's file is requested; cbSizeFileInfo comes from Marshal.SizeOf of
				// the struct.
				IntPtr result = SHGetFileInfo(Assembly.GetEntryAssembly().Location, 0, ref fileInfo, (uint)Marshal.SizeOf(fileInfo), SHGetFileInfoFlags.SHGFI_ICON);
				if (result != IntPtr.Zero) {
					// A nonzero result means hIcon was filled in; otherwise null is returned.
					return Icon.FromHandle(fileInfo.hIcon);
				}
				return null;
			}

			/// <summary>
			/// The fixed 260- and 80-character buffers size the struct that SHGetFileInfo fills
			/// through its pointer.
			/// </summary>
			[StructLayout(LayoutKind.Sequential)]
			public struct SHFILEINFO {
				public IntPtr hIcon;
				public IntPtr iIcon;
				public uint dwAttributes;
				[MarshalAs(UnmanagedType.ByValTStr, SizeConst = 260)]
				public string szDisplayName;
				[MarshalAs(UnmanagedType.ByValTStr, SizeConst = 80)]
				public string szTypeName;
			}

			[Flags]
			public enum SHGetFileInfoFlags : uint {
				SHGFI_LARGEICON = 0x00000000,
				SHGFI_SMALLICON = 0x00000001,
				SHGFI_ICON = 0x00000100,
			}
		}
		#endregion

		#region "IME判定 / IME取得"
		public static class IME {
			#region imm32.dll
			/// <summary>
			/// In this layout dwCount sits at byte offset 8 and the first dwOffset entry at byte
			/// 24; GetReverseConversion reads those offsets straight from unmanaged memory instead
			/// of marshaling the struct.
			/// </summary>
			[StructLayout(LayoutKind.Sequential)]
			public struct CANDIDATELIST {
				public uint dwSize;
				public uint dwStyle;
				public uint dwCount;
				public uint dwSelection;
				public uint dwPageStart;
				public uint dwPageSize;
				[MarshalAs(UnmanagedType.LPArray, SizeConst = 1024)]
				public uint[] dwOffset;
			}
			[Flags]
			public enum ImmGetCompositionStringIndex : uint {
				GCS_COMPATTR = 0x0010,
				GCS_COMCLAUSE = 0x0020,
				GCS_COMPREADATTR = 0x0002,
				GCS_COMPREADCLAUSE = 0x0004,
				GCS_COMPREADSTR = 0x0001,
				GCS_COMPSTR = 0x0008,
				GCS_CURSORPOS = 0x0080,
				GCS_DELTASTART = 0x0100,
				GCS_RESULTCLAUSE = 0x1000,
				GCS_RESULTREADCLAUSE = 0x0400,
				GCS_RESULTREADSTR = 0x0200,
				GCS_RESULTSTR = 0x0800
			}
			[Flags]
			public enum ImmGetConversionListFlag : uint {
				GCL_CONVERSION = 0x0001,
				GCL_REVERSECONVERSION = 0x0002,
			}
			#region "ImmGetDefaultIMEWnd"
			[DllImport("imm32")]
			public static extern uint ImmGetDefaultIMEWnd(uint hWnd);
			#endregion

			#region "ImmGetContext"
			[DllImport("imm32")]
			public static extern uint ImmGetContext(uint hWnd);
			#endregion

			#region "GetKeyboardLayout"
			[DllImport("user32")]
			public static extern uint GetKeyboardLayout(uint idThread);
			#endregion

			#region "ImmGetOpenStatus"
			[DllImport("imm32")]
			public static extern uint ImmGetOpenStatus(uint hIMC);
			#endregion

			#region "ImmGetConversionList"
			[DllImport("imm32", CharSet = CharSet.Unicode)]
			public static extern uint ImmGetConversionList(uint hKL, uint hIMC, string lpsz, IntPtr lpCandidateList, uint dwBufLen, ImmGetConversionListFlag uFlag);
			#endregion

			#region "ImmGetCompositionString"
			[DllImport("Imm32")]
			public static extern uint ImmGetCompositionString(uint hIMC, ImmGetCompositionStringIndex dwIndex, IntPtr lpBuf, uint dwBufLen);
			#endregion

			#region "ImmReleaseContext"
			[DllImport("imm32")]
			public static extern uint ImmReleaseContext(uint hWnd, uint hIMC);
			#endregion
			#endregion

			/// <summary>
			/// IMEの入力途中かを判断する
			/// </summary>
			/// <param name="c">入力コントロール</param>
			/// <returns>入力途中の場合true</returns>
			public static bool IsImeInput(Control c) {
				// Without a handle there is no window to ask for an input context, so false is
				// returned at once.
				if (c.IsHandleCreated == false) {
					//入力コントロールのハンドルが解放されている場合、入力はできないため
					return false;
				}
				uint hWnd = 0;
				uint hIMC = 0;
				try {
					// The window handle is carried as uint, like every handle in the imm32 imports
					// above.
					hWnd = (uint)c.Handle.ToInt64();
					hIMC = ImmGetContext(hWnd);
					// With a null buffer and length 0 the call returns the byte length of the
					// current composition string, so any nonzero length means text is still being
					// composed.
					if (ImmGetCompositionString(hIMC, ImmGetCompositionStringIndex.GCS_COMPSTR, IntPtr.Zero, 0) != 0) {
						//入力途中と判断する
						return true;
					}
					else {
						return false;
					}
				}
				catch (Exception ex) {
					LoggerWrap.Warning(ex.Message, ex.StackTrace);
					return false;
				}
				finally {
					// Releases the context only if ImmGetContext returned one, on every return
					// path, exceptions included.
					if (hIMC != 0) {
						ImmReleaseContext(hWnd, hIMC);
					}
				}
			}

			/// <summary>
			/// IMEの逆変換により読み（全角）を取得する
			/// </summary>
			/// <param name="sourceString">変換対象文字列</param>
			/// <returns>読み（取得できない場合は空文字）</returns>
			public static string GetReverseConversion(string sourceString) {
				uint hWnd = 0;
				uint hIMC = 0;
				try {
					// Handle 0 asks for the default IME window, whose input context is then taken.
					hWnd = ImmGetDefaultIMEWnd(0);
					hIMC = ImmGetContext(hWnd);

					// Thread id 0 gives the keyboard layout of the calling thread.
					uint hKL = GetKeyboardLayout(0);
					IntPtr candDest = IntPtr.Zero;
					// A "!" is put in front of the source; the result later drops its own first
					// character with Substring(1).
					sourceString = "!" + sourceString;
					uint dwSize;
					try {
						// A size query with a null buffer; 0 means no reverse conversion exists,
						// and the empty string is returned.
						dwSize = ImmGetConversionList(hKL, hIMC, sourceString, candDest, 0, ImmGetConversionListFlag.GCL_REVERSECONVERSION);
						if (dwSize <= 0) {
							return "";
						}
					}
					catch (Exception ex) {
						LoggerWrap.Warning(ex.Message, ex.StackTrace);
						return "";
					}

					IntPtr ptr = IntPtr.Zero;
					byte[] bytes = null;
					int offset;

					try {
						// Both the unmanaged buffer and the managed copy are dwSize bytes long.
						candDest = Marshal.AllocHGlobal((int)dwSize);
						bytes = new byte[dwSize];

						dwSize = ImmGetConversionList(hKL, hIMC, sourceString, candDest, dwSize, ImmGetConversionListFlag.GCL_REVERSECONVERSION);
						// Byte offset 8 is dwCount; with no candidates the code falls through to
						// the final return of "".
						if (Marshal.ReadInt32(candDest, 8) > 0) {
							// Byte offset 24 is dwOffset[0], the position of the first candidate
							// counted from the start of the list.
							offset = Marshal.ReadInt32(candDest, 24);
							Marshal.Copy(candDest, bytes, 0, bytes.GetLength(0));
							// Example: with dwSize 64 and offset 32, the last 32 bytes, holding
							// the first candidate and what follows, are copied into a new buffer.
							ptr = Marshal.AllocHGlobal((int)(dwSize - offset));
							Marshal.Copy(bytes, offset, ptr, (int)(dwSize - offset));
							// Only the first candidate is used: its first character is dropped and
							// the rest is made full width.
							return Strings.ConvFullWidth(Marshal.PtrToStringAuto(ptr).Substring(1));
						}
					}
					finally {
						// Frees both unmanaged buffers on every path, whether or not a candidate
						// was found.
						if (candDest != IntPtr.Zero) {
							Marshal.FreeHGlobal(candDest);
						}
						if (ptr != IntPtr.Zero) {
							Marshal.FreeHGlobal(ptr);
						}
					}
				}
				finally {
					if (hIMC != 0) {
						ImmReleaseContext(hWnd, hIMC);
					}
				}
				return "";
			}
			public enum WM_IME
			{
				/// <summary>
				/// Value of the IME composition window message.
				/// </summary>
				COMPOSITION = 0x10f,
			}
		}
		#endregion

		#region "ZIP"
		/// <summary>
		/// Compression and extraction share the private errorCode and the outer CheckZipResult, so
		/// any failure surfaces as an ApplicationException carrying the library's message rather
		/// than the original exception type.
		/// </summary>
		public static class ZipLib {
			//圧縮・設置先フォルダとファイル名を絶対パスで指定
			/// <summary>
			/// フォルダを圧縮
			/// </summary>
			/// <param name="folderPath">指定フォルダ</param>
			/// <param name="zipFilePath">圧縮フォルダ</param>
			public static void ZipCompressFolder(string folderPath, string zipFilePath) {
				try {
					// Entry names are written in Shift_JIS, the same encoding fnExtract and
					// CheckZipFile use to read them.
					using (ZipFile zip = new ZipFile(Encoding.GetEncoding("shift_jis"))) {
						zip.CompressionLevel = CompressionLevel.BestCompression;
						zip.AddDirectory(folderPath);
						zip.Save(zipFilePath);
					}
				}
				catch (Exception ex) {
					// Every exception, from adding files or from saving, ends here and is rethrown
					// by CheckZipResult.
					errorCode = 1;
					CheckZipResult(errorCode, ex.Message);
				}
			}

			/// <summary>
			/// ZIPファイル展開
			/// </summary>
			/// <param name="zipFilePath">ZIPファイルパス</param>
			/// <param name="outputFolderPath">出力先フォルダパス</param>
			public static void fnExtract(string zipFilePath, string outputFolderPath) {
				// Only fnExtract takes this lock, so two extractions never run at once, while
				// compression is not serialized.
				lock (LockObject) {
					try {
						using (ZipFile zip = new ZipFile(zipFilePath, Encoding.GetEncoding("shift_jis"))) {
							zip.ZipErrorAction = ZipErrorAction.Throw;
							// A null or empty output folder is resolved against the current
							// directory for the path check.
							string basePath = Path.GetFullPath(string.IsNullOrEmpty(outputFolderPath) ? "." : outputFolderPath);
							// The trailing separator keeps a sibling folder from passing the
							// prefix test: without it, base "C:\out" would accept
							// "C:\output\a.txt".
							if (!basePath.EndsWith(Path.DirectorySeparatorChar.ToString())) {
								basePath += Path.DirectorySeparatorChar;
							}
							foreach (ZipEntry entry in zip) {
								// Each entry is resolved against the base before anything is
								// written, so "../x.txt" resolves outside it and aborts the whole
								// extraction with an IOException.
								string targetPath = Path.GetFullPath(Path.Combine(basePath, entry.FileName));
								if (!targetPath.StartsWith(basePath, StringComparison.OrdinalIgnoreCase)) {
									throw new IOException("ZIPエントリのパスが出力先フォルダの外を指しています:" + entry.FileName);
								}
							}
							// Runs only once every entry has passed the check, and silently
							// overwrites files that already exist.
							zip.ExtractAll(outputFolderPath, ExtractExistingFileAction.OverwriteSilently);
						}
					}
					catch (Exception ex) {
						errorCode = 1;
						CheckZipResult(errorCode, ex.Message);
					}
				}
			}
			/// <summary>
			/// Lock object for fnExtract only.
			/// </summary>
			private static readonly object LockObject = new object();
			/// <summary>
			/// Set to 1 in each catch block just before it is passed to CheckZipResult; nothing in
			/// this class sets it back to 0.
			/// </summary>
			private static int errorCode = 0;
		}

		/// <summary>
		/// ZIPファイルであるかを確認
		/// </summary>
		/// <param name="zipFilePath">ZIPファイルパス</param>
		public static bool CheckZipFile(string zipFilePath) {
			// True only if the archive has at least one entry and every entry name starts with
			// "reports/"; an empty archive gives false.
			bool checkResult = false;
			// Exceptions from opening the archive are not caught here and reach the caller.
			using (ZipFile zip = new ZipFile(zipFilePath, Encoding.GetEncoding("shift_jis"))) {
				if (zip.Count > 0) {
					checkResult = true;
					foreach (ZipEntry entry in zip) {
						string fileName = entry.FileName;
						// The test is case-sensitive and needs a forward slash, so "reports/a.xls"
						// passes, while "Reports/a.xls" or "b.txt" makes the result false.
						if (!fileName.StartsWith("reports/")) {
							checkResult = false;
							break;
						}
					}
				}
			}
			return checkResult;
		}

		/// <summary>
		/// ZIP処理結果を確認し、エラーの場合は例外を送出する
		/// </summary>
		/// <param name="errorCode">エラーコード</param>
		/// <param name="errorMessage">エラーメッセージ</param>
		private static void CheckZipResult(int errorCode, string errorMessage) {
			// Code 0 means success, and nothing is thrown.
			if (errorCode == 0) {
				return;
			}
			// Example: code 1 with message "m" gives "ZIP圧縮/解凍処理に失敗:", a newline, "エラーコード=1:",
			// another newline, then "m".
			string message = string.Format("ZIP圧縮/解凍処理に失敗:{0}エラーコード={1}:{0}{2}", Environment.NewLine, errorCode, errorMessage);
			throw new ApplicationException(message);
		}
		#endregion
	}
}
