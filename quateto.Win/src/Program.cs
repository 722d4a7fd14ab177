using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics;
using System.IO;
using System.Reflection;
using System.Runtime.InteropServices;
using System.Threading;
using System.Windows.Forms;
using System.Xml.Linq;
using Microsoft.Win32;
using Microsoft.Win32.SafeHandles;
using quateto.Main;
using quateto.Main.Forms;
using zaltaZo.Common.Utils;
using zaltaZo.Config;
using zaltaZo.Data.Constants;

namespace quateto.Win
{
    internal static class Program
    {
        public const int NormalCmdParamsNum = 2;
        public const string InvariblePipeName = "HanamaruLoginApplication";

        /// <summary>
        /// アプリケーションのメイン エントリ ポイントです。
        /// </summary>
        [STAThread]
        private static void Main()
        {
            LoggerWrap.Performance(PerformanceEnum.Load, "起動開始");

            LoggerWrap.Analyze(PerformanceEnum.Load, "EnableVisualStyles_S");
            Application.EnableVisualStyles();
            LoggerWrap.Analyze(PerformanceEnum.Load, "EnableVisualStyles_E");

            LoggerWrap.Analyze(PerformanceEnum.Load, "SetCompatibleTextRenderingDefault_S");
            Application.SetCompatibleTextRenderingDefault(false);
            LoggerWrap.Analyze(PerformanceEnum.Load, "SetCompatibleTextRenderingDefault_E");

            string pipeName = string.Empty;
            try
            {
                string[] cmdParams = Environment.GetCommandLineArgs();
                if (cmdParams.Length < NormalCmdParamsNum)
                {
                    pipeName = InvariblePipeName;
                    LoggerWrap.Analyze("パイプ名取得失敗。「" + InvariblePipeName + "」をパイプ名として使用");
                }
                else
                {
                    pipeName = cmdParams[1];
                }

                LoggerWrap.Analyze(string.Format("取得したパイプ名：{0}", pipeName));
            }
            catch (Exception ex2)
            {
                LoggerWrap.Error(ex2.Message, ex2.StackTrace);
                MessageBox.Show("パイプ名の取得に失敗しました。", Application.ProductName);
                Application.Exit();
            }

            try
            {
                LoggerWrap.Analyze(PerformanceEnum.Load, "AppConfig.Initialize_S");
                AppConfig.Initialize();
                LoggerWrap.Analyze(PerformanceEnum.Load, "AppConfig.Initialize_E");

                #if DEBUG
                OutputEnviromentInfo();
                #endif

                LoggerWrap.Analyze(PerformanceEnum.Load, "mutexCheck_S");
                var mutex = new Mutex(true, AppConfig.AppSettings.ProductName);
                if (mutex.WaitOne(0, false) == false)
                {
                    return;
                }
                LoggerWrap.Analyze(PerformanceEnum.Load, "mutexCheck_E");

                LoggerWrap.Analyze(PerformanceEnum.Load, "mutexLoginCheck_S");

                bool createdNew;
                var loginMutex = new Mutex(true, Constants.HANAMARU_LOGIN_MUTEX, out createdNew);
                if (createdNew)
                {
                    loginMutex.ReleaseMutex();
                    loginMutex.Close();
                    return;
                }

                LoggerWrap.Analyze(PerformanceEnum.Load, "mutexLoginCheck_E");

                LoggerWrap.Analyze(PerformanceEnum.Load, "PreLoad.Run_S");
                PreLoad.Run();
                LoggerWrap.Analyze(PerformanceEnum.Load, "PreLoad.Run_E");

                LoggerWrap.Analyze(PerformanceEnum.Load, "PreCreate.Run_S");
                PreCreate.Run();
                LoggerWrap.Analyze(PerformanceEnum.Load, "PreCreate.Run_E");

                var main = new FrmMain();
                main.PipeName = pipeName;

                LoggerWrap.Analyze(PerformanceEnum.Load, "FrmMain_Run_S");
                Application.Run(main);
                LoggerWrap.Analyze(PerformanceEnum.Load, "FrmMain_Run_E");

                mutex.ReleaseMutex();
            }
            catch (ApplicationException aex)
            {
                LoggerWrap.Error(aex.Message, aex.StackTrace);
                MessageBox.Show(aex.Message + "\n" + aex.StackTrace, Application.ProductName);
            }
            catch (Exception ex)
            {
                LoggerWrap.Error(ex.Message, ex.StackTrace);
                MessageBox.Show(ex.Message + "\n" + ex.StackTrace, Application.ProductName);
            }
        }

        [Conditional("ANALYZE"), Conditional("DEBUG")]
        private static void OutputEnviromentInfo()
        {
            LoggerWrap.Analyze(PerformanceEnum.Load, "EnviromentInformation_S");

            LoggerWrap.Analyze("----------------------------------------------");
            LoggerWrap.Analyze("*****OS情報*****");
            GetOsEnviroment();
            LoggerWrap.Analyze("*****DotNetFrameWork情報*****");
            GetDotNetVersion();
            LoggerWrap.Analyze("*****実行ファイル情報*****");
            GetAssemblyInfo();
            LoggerWrap.Analyze("*****user_path_setting情報*****");
            GetUserCustomPathValue();
            LoggerWrap.Analyze("----------------------------------------------");

            LoggerWrap.Analyze(PerformanceEnum.Load, "EnviromentInformation_E");
        }

        /// <summary>
        /// OSに関する情報を出力します。
        /// </summary>
        private static void GetOsEnviroment()
        {
            LoggerWrap.Analyze(System.Environment.OSVersion.ToString());

            string osArchStr = System.Environment.GetEnvironmentVariable("PROCESSOR_ARCHITECTURE");
            if (osArchStr == null || osArchStr == "x86")
            {
                // 念のためにWOW6432で再チェック
                string arch6432 = System.Environment.GetEnvironmentVariable("PROCESSOR_ARCHITEW6432");
                if (arch6432 == null || arch6432 == "x86")
                {
                    // 本当に32bitOS
                    osArchStr = "32bitOS";
                }
                else
                {
                    osArchStr = "64bitOS";      // 64bit
                }
            }
            else
            {
                osArchStr = "64bitOS";      // 64bit
            }

            LoggerWrap.Analyze(osArchStr);
        }

        /// <summary>
        /// .NetFrameworkに関する情報を出力します。
        /// </summary>
        private static void GetDotNetVersion()
        {
            GetVersionFromRegistry();

            try
            {
                Get45or451FromRegistry();
            }
            catch (Exception)
            {
                LoggerWrap.Analyze(".net4.5以降のバージョンが取得できませんでした");
            }
        }

        /// <summary>
        /// 呼び出し元になっているアプリケーションに関する情報を出力します。
        /// </summary>
        private static void GetAssemblyInfo()
        {
            LoggerWrap.Analyze(string.Format("ProductName: {0}", Application.ProductName));

            LoggerWrap.Analyze(string.Format("ProductVersion: {0}", Application.ProductVersion));

            LoggerWrap.Analyze(string.Format("Path: {0}", Application.ExecutablePath));

            if (System.Environment.Version != null)
            {
                LoggerWrap.Analyze(string.Format(".NET Framework Version: {0}", System.Environment.Version.ToString()));
            }
        }

        /// <summary>
        /// user_path_setting.xmlの情報を出力します。
        /// </summary>
        /// <returns></returns>
        private static string GetUserCustomPathValue()
        {
            string writePath = Application.StartupPath + @"\user_path_setting.xml";

            try
            {
                if (File.Exists(writePath))
                {
                    LoggerWrap.Analyze(XElement.Load(writePath).ToString());
                }
                else
                {
                    LoggerWrap.Analyze("NotFoundFile");
                }
            }
            catch (Exception ex)
            {
                LoggerWrap.Warning(ex.Message, ex.StackTrace);
            }
            return null;
        }

        /// <summary>
        /// レジストリの情報からバージョン情報を取得し出力します。
        /// </summary>
        private static void GetVersionFromRegistry()
        {
            // ローカルマシンからサブキーを開く
            using (RegistryKey ndpKey = Microsoft.Win32.RegistryKey.OpenRemoteBaseKey(Microsoft.Win32.RegistryHive.LocalMachine, string.Empty).OpenSubKey(@"SOFTWARE\Microsoft\NET Framework Setup\NDP\"))
            {
                foreach (string versionKeyName in ndpKey.GetSubKeyNames())
                {
                    if (versionKeyName.StartsWith("v"))
                    {
                        RegistryKey versionKey = ndpKey.OpenSubKey(versionKeyName);

                        // バージョンを取得
                        string name = (string)versionKey.GetValue("Version", "");

                        // サービス パック レベルを取得
                        string sp = versionKey.GetValue("SP", "").ToString();

                        // インストール状態を取得
                        string install = versionKey.GetValue("Install", "").ToString();

                        // 表示用文字列を作成
                        string messageFormat = "  ";
                        string spFormat = "  SP";

                        if (install == string.Empty)
                        {
                            // バージョンのみを表示
                            LoggerWrap.Analyze(string.Format("{0}{1}{2}", versionKeyName, messageFormat, name));
                        }
                        else if (sp != "" && install == "1")
                        {
                            // サービスパックとバージョンを表示
                            LoggerWrap.Analyze(new System.Text.StringBuilder().Append(versionKeyName).Append(messageFormat).Append(name).Append(spFormat).Append(sp).ToString());
                        }

                        if (name != "")
                        {
                            continue;
                        }

                        // サブバージョンが存在するかを調べる
                        foreach (string subVersionKeyName in versionKey.GetSubKeyNames())
                        {
                            RegistryKey subVersionKey = versionKey.OpenSubKey(subVersionKeyName);
                            name = (string)subVersionKey.GetValue("Version", string.Empty);

                            if (name != string.Empty)
                            {
                                sp = subVersionKey.GetValue("SP", "").ToString();
                            }
                            install = subVersionKey.GetValue("Install", "").ToString();
                            if (install == string.Empty)
                            {
                                LoggerWrap.Analyze(string.Format("{0}{1}{2}", versionKeyName, messageFormat, name));
                            }
                            else if (sp != "" && install == "1")
                            {
                                LoggerWrap.Analyze(new System.Text.StringBuilder().Append(versionKeyName).Append(messageFormat).Append(name).Append(spFormat).Append(sp).ToString());
                            }
                            else if (install == "1")
                            {
                                LoggerWrap.Analyze(string.Format("{0}{1}{2}{3}", messageFormat, subVersionKeyName, messageFormat, name));
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        ///  .NET Frameworkバージョン4.5以降のバージョンを取得する
        /// </summary>
        // https://msdn.microsoft.com/ja-jp/library/hh925568(v=vs.110).aspx
        // より。
        private static void Get45or451FromRegistry()
        {
            using (Microsoft.Win32.RegistryKey ndpKey = OpenBaseKey(Microsoft.Win32.RegistryHive.LocalMachine, RegistryHiveType.X86).OpenSubKey(@"SOFTWARE\Microsoft\NET Framework Setup\NDP\v4\Full\"))
            {
                if (ndpKey != null && ndpKey.GetValue("Release") != null)
                {
                    LoggerWrap.Analyze(@"Version: " + CheckFor45DotVersion((int)ndpKey.GetValue("Release")));
                }
                else
                {
                    LoggerWrap.Analyze(@"Version 4.5 or later is not detected.");
                }
            }
        }

        /// <summary>
        /// .NET Frameworkバージョン4.5以降検出メソッド
        /// </summary>
        /// <param name="releaseKey"></param>
        /// <returns></returns>
        private static string CheckFor45DotVersion(int releaseKey)
        {
            if (releaseKey >= 394271)
            {
                return "4.6.1 (installed on all other Windows OS versions)";
            }

            if (releaseKey >= 394254)
            {
                return "4.6.1 (installed on Windows 10)";
            }

            if (releaseKey >= 393297)
            {
                return "4.6 (installed on all other Windows OS versions)";
            }

            if (releaseKey >= 393295)
            {
                return "4.6 (installed with Windows 10)";
            }

            if (releaseKey >= 379893)
            {
                return "4.5.2 or later";
            }

            if (releaseKey >= 378758)
            {
                return "4.5.1 (installed on Windows 8, Windows 7 SP1, or Windows Vista SP2)";
            }

            if (releaseKey >= 378675)
            {
                return "4.5.1 (installed with Windows 8.1)";
            }

            if (releaseKey >= 378389)
            {
                return "4.5 or later";
            }

            /* Couldn't find the registry key, .NET Framework 4.5 or later isn't there. */
            return "No 4.5 or later version detected";
        }

        [DllImport("advapi32.dll", EntryPoint = "RegOpenKeyEx", CharSet = CharSet.Auto)]
        public static extern int RegOpenKeyEx(UIntPtr hKey, string subKey, uint ulOptions, uint samDesired, out IntPtr hkResult);
        [Flags]
        /// <summary>
        /// レジストリへのアクセス権限を指定するフラグ（enum）
        /// </summary>
        public enum RegistryAccessMask
        {
            QueryValue = 0x00000001,
            SetValue = 0x00000002,
            CreateSubKey = 0x00000004,
            EnumerateSubKeys = 0x00000008,
            Notify = 0x00000010,
            CreateLink = 0x00000020,
            WoW6432 = 0x00000200,
            Wow6464 = 0x00000100,
            Write = 0x00020006,
            Read = 0x00020019,
            Execute = 0x00020019,
            AllAccess = 0x000F003F
        }
        private static Dictionary<Microsoft.Win32.RegistryHive, UIntPtr> _hiveKeys = new Dictionary<Microsoft.Win32.RegistryHive, UIntPtr>()
        {
            { Microsoft.Win32.RegistryHive.ClassesRoot, new UIntPtr(0x80000000u) },
            { Microsoft.Win32.RegistryHive.CurrentConfig, new UIntPtr(0x80000005u) },
            { Microsoft.Win32.RegistryHive.CurrentUser, new UIntPtr(0x80000001u) },
            { Microsoft.Win32.RegistryHive.DynData, new UIntPtr(0x80000006u) },
            { Microsoft.Win32.RegistryHive.LocalMachine, new UIntPtr(0x80000002u) },
            { Microsoft.Win32.RegistryHive.PerformanceData, new UIntPtr(0x80000004u) },
            { Microsoft.Win32.RegistryHive.Users, new UIntPtr(0x80000003u) }
        };

        private static Dictionary<RegistryHiveType, RegistryAccessMask> _accessMasks = new Dictionary<RegistryHiveType, RegistryAccessMask>()
        {
            { RegistryHiveType.X64, RegistryAccessMask.Wow6464 },
            { RegistryHiveType.X86, RegistryAccessMask.WoW6432 }
        };

        public enum RegistryHiveType
        {
            X86 = 0,
            X64 = 1
        }

        /// <summary>
        /// 指定したアーキテクチャのレジストリのベースキーを取得するメソッド
        /// </summary>
        /// <param name="registryHive"></param>
        /// <param name="registryType"></param>
        /// <returns></returns>
        public static RegistryKey OpenBaseKey(RegistryHive registryHive, RegistryHiveType registryType)
        {
            UIntPtr hiveKey = _hiveKeys[registryHive];
            if (Environment.OSVersion.Platform != PlatformID.Win32NT
                || Environment.OSVersion.Version.Major <= 5)
            {
                throw new PlatformNotSupportedException("The platform or operating system must be Windows XP or later.");
            }

            RegistryAccessMask rights = RegistryAccessMask.Read | _accessMasks[registryType];
            IntPtr rootHandle;
            int result = RegOpenKeyEx(hiveKey, string.Empty, 0, (uint)rights, out rootHandle);

            if (result == 0)
            {
                var safeHandleType = typeof(SafeHandleZeroOrMinusOneIsInvalid).Assembly.GetType("Microsoft.Win32.SafeHandles.SafeRegistryHandle");

                // .NET where SafeRegistryHandlePooled ctor was made public in .NET 4.0
                ConstructorInfo safeHandleCtor = safeHandleType.GetConstructor(BindingFlags.Instance | BindingFlags.Public, null, new Type[] { typeof(IntPtr), typeof(bool) }, null) ??
                               // .NET where SafeRegistryHandlePooled ctor was made public in .NET 3.0
                               safeHandleType.GetConstructor(BindingFlags.Instance | BindingFlags.NonPublic, null, new Type[] { typeof(IntPtr), typeof(bool) }, null);
                var safeHandle = safeHandleCtor.Invoke(new object[] { rootHandle, true }) as SafeHandleZeroOrMinusOneIsInvalid;

                // .NET 4.0 ctor and 3.0 as mentioned above
                //  except the latter are private, but RegistryKey is nested on SafeRegistryHandlePooled
                ConstructorInfo keyCtor = typeof(RegistryKey).GetConstructor(BindingFlags.Instance | BindingFlags.NonPublic, null, new Type[] { safeHandleType, typeof(bool) }, null);

                // .NET 4.5
                ConstructorInfo keyCtor45 = typeof(RegistryKey).GetConstructor(BindingFlags.Instance | BindingFlags.NonPublic, null, new Type[] { typeof(IntPtr), typeof(bool), typeof(bool), typeof(bool), typeof(bool) }, null);

                object baseKey;
                if (keyCtor45 != null)
                {
                    baseKey = keyCtor45.Invoke(new object[] { rootHandle, true, false, false, hiveKey == _hiveKeys[Microsoft.Win32.RegistryHive.PerformanceData] });
                }
                else if (keyCtor != null)
                {
                    baseKey = keyCtor.Invoke(new object[] { safeHandle, true });
                }
                else
                {
                    // then .NET == 4.0, so call method FromHandle
                    MethodInfo fromHandle = typeof(RegistryKey).GetMethod("FromHandle", BindingFlags.Static | BindingFlags.NonPublic, null, new Type[] { safeHandleType }, null);
                    baseKey = fromHandle.Invoke(null, new object[] { safeHandle });
                }
                // up to .NET 4.5 RegistryKey.IsPerfomanceDataKey() just does a reference compare
                //   so the following field set is enough to fool it
                var keyName = typeof(RegistryKey).GetField("keyName", BindingFlags.Instance | BindingFlags.NonPublic);
                if (keyName != null) keyName.SetValue(baseKey, string.Empty);

                return baseKey as RegistryKey;
            }

            if (result == 2)
            {
                return null;
            }

            throw new Win32Exception(result);
        }
    }
}
