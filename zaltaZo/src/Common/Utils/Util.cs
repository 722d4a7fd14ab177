/*
 * Finds database, report and setting files on disk, edits and copies folders, shows file dialogs
 * and prompts, and writes log files for a Windows Forms app. The path lookups share one order: a
 * folder named in user_path_setting.xml next to the executable is checked first (its value comes
 * from GetUserCustomPathValue), then folders under the parent of the executable's folder, then a
 * default that is not checked. Most path lookups log errors through LoggerWrap and rethrow them.
 * The log writers, the network probe and the settings reader catch every exception, log it and
 * return quietly. The dialog helpers return null when the user cancels.
 */
namespace zaltaZo.Common.Utils
{
    using System;
    using System.Drawing;
    using System.IO;
    using System.Linq;
    using System.Linq.Expressions;
    using System.Net;
    using System.Net.NetworkInformation;
    using System.Text;
    using System.Threading;
    using System.Windows.Forms;
    using System.Xml.Linq;
    using global::zaltaZo.Config;

    /// <summary>
    /// ユーティリティクラスです.
    /// </summary>
    public static class Util
    {
        /// <summary>
        /// Adds up the byte length of every file in the folder and, by recursion, in all
        /// subfolders. Folder entries add nothing themselves, and an empty tree gives 0. Any access
        /// error from GetFiles or GetDirectories reaches the caller.
        /// </summary>
        public static long GetDirectorySize(DirectoryInfo dirInfo)
        {
            // URL https://stackoverflow.com/questions/468119/whats-the-best-way-to-calculate-the-size-of-a-directory-in-net
            long dirSize = 0;
            foreach (var file in dirInfo.GetFiles())
            {
                dirSize += file.Length;
            }

            foreach (var subDir in dirInfo.GetDirectories())
            {
                // Depth-first recursion, so the call depth grows with how deeply the folders are
                // nested.
                dirSize += GetDirectorySize(subDir);
            }

            return dirSize;
        }

        /// <summary>
        /// 実行しているバイナリと同じ階層に指定したデータベースが存在するか.
        /// </summary>
        /// <param name="dbName">データベース名(ファイル名).</param>
        /// <param name="folderName">データベースが存在するフォルダ名.</param>
        /// <returns>データベースが存在する場合はパスを、なければnull.</returns>
        public static string GetEasyInstallDatabasePath(string dbName, string folderName)
        {
            // Keeps the last path tried, so it holds the most recent candidate while the lookup
            // runs.
            string evDbPath = string.Empty;

            try
            {
                // ユーザ設定のDBパスの確認
                string userDbPath = Util.GetUserDbPath();
                // A user setting overrides the default folders completely: once it is present, the
                // method gives only the configured file or null and never falls back to the
                // folders beside the executable.
                if (userDbPath != null)
                {
                    // The parts are joined by plain concatenation, so the stored folder must end
                    // with a separator. For example, "D:\data\" with folder "db" and name "a.mdb"
                    // gives "D:\data\db\a.mdb".
                    userDbPath = userDbPath + folderName + "\\" + dbName;
                    evDbPath = userDbPath;
                    if (File.Exists(userDbPath))
                    {
                        return userDbPath;
                    }
                    else
                    {
                        // ユーザ設定が存在しない場合はnullを返す
                        return null;
                    }
                }

                // mdbへのパスを組み立て
                evDbPath = Path.GetDirectoryName(Application.StartupPath);
                // Path.GetDirectoryName drops the last folder of the startup path. For
                // "C:\App\bin", the candidate becomes "C:\App\" plus folderName and dbName.
                evDbPath = evDbPath + "\\" + folderName + "\\" + dbName;
                if (File.Exists(evDbPath))
                {
                    return evDbPath;
                }

                // mdbへのパスを組み立て
                evDbPath = Application.StartupPath + "\\" + dbName;
                // The last fallback is returned without an existence check, so callers can get a
                // path to a file that does not exist.
                return evDbPath;
            }
            catch (Exception ex)
            {
                LoggerWrap.Warning(ex.Message, ex.StackTrace);
                // The warning is logged and the same exception is rethrown, so callers still see
                // the failure.
                throw;
            }
        }

        /// <summary>
        /// ユーザ設定されたDBパスを取得.
        /// </summary>
        /// <returns>ユーザ設定がある場合はDBフォルダへのパス、なければnull.</returns>
        public static string GetUserDbPath()
        {
            string keyName = "QuatetoDbPath";
            // Reads the "QuatetoDbPath" setting. The value is used as a folder prefix by
            // GetEasyInstallDatabasePath.
            return GetUserCustomPathValue(keyName);
        }

        /// <summary>
        /// ユーザ設定された帳票フォルダパスを取得.
        /// </summary>
        /// <returns>ユーザ設定がある場合は帳票フォルダへのパス、なければnull.</returns>
        public static string GetUserReportPath()
        {
            string keyName = "ReportsPath";
            // Reads the "ReportsPath" setting. It is used as a base folder by the report and
            // setting-file lookups below.
            return GetUserCustomPathValue(keyName);
        }

        /// <summary>
        /// ユーザ設定されたバックアップローテート設定を取得.
        /// </summary>
        /// <returns>ユーザ設定がある場合はローテート設定値、なければnull.</returns>
        public static string GetUserAutoBackupRotate()
        {
            const string KeyName = "AutoBackupRotate";
            // Reuses the path reader for a value that is not a path. The result is the raw string,
            // or null when the setting is missing or empty.
            return GetUserCustomPathValue(KeyName);
        }

        /// <summary>
        /// ユーザ設定ファイルから、特定のキーの値を取得.
        /// </summary>
        /// <param name="keyName">値が欲しいキーの名前.</param>
        /// <returns>キーに対する値、なければnull.</returns>
        public static string GetUserCustomPathValue(string keyName)
        {
            // Every failure, including a malformed XML file, ends in the catch and gives null. So
            // callers cannot tell "no setting" from "unreadable file".
            try
            {
                // The settings file is always looked for in the executable's own folder, not in
                // its parent.
                string userPathConfigFile = Application.StartupPath + "\\user_path_setting.xml";

                if (File.Exists(userPathConfigFile))
                {
                    XElement userPathConfig = XElement.Load(userPathConfigFile);

                    if (userPathConfig != null)
                    {
                        // Looks at the direct <setting> children of the root and takes the first
                        // one whose name attribute matches exactly. Later duplicates with the same
                        // name are ignored.
                        var dbConfig = userPathConfig.Elements("setting").Where(p => (string)p.Attribute("name") == keyName)
                                                     .FirstOrDefault();

                        // An empty value counts as unset. A matching element without a value
                        // attribute throws at .Value, which the catch turns into null.
                        if ((dbConfig != null) && !string.IsNullOrEmpty(dbConfig.Attribute("value").Value))
                        {
                            return dbConfig.Attribute("value").Value;
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                // The error is logged but not rethrown, and the method goes on to return null.
                LoggerWrap.Warning(ex.Message, ex.StackTrace);
            }

            return null;
        }

        /// <summary>
        /// 実行しているバイナリと同じ階層に指定した帳票が存在する
        /// または、単一バイナリの帳票保存フォルダに指定した帳票が存在する
        /// か判定.
        /// </summary>
        /// <param name="fileName">帳票ファイル名.</param>
        /// <returns>帳票があればパスを、なければバイナリと同じ階層にあるパスを返す.</returns>
        public static string GetEasyInstallReportPath(string fileName)
        {
            // Holds the base reports folder built below and then the final fallback path.
            string evDbPath = string.Empty;

            try
            {
                // ユーザ設定の帳票パスの確認
                string userReportPath = Util.GetUserReportPath();
                if (userReportPath != null)
                {
                    // Files in the "custom" subfolder of the configured report folder take
                    // precedence over files with the same name directly in that folder.
                    string userReportCustomPath = System.IO.Path.Combine(userReportPath, "custom") + "\\";

                    // 設定されたパスにファイルの1つまたは、「custom」フォルダに同名ファイルの1つが存在しているか
                    if (File.Exists(userReportCustomPath + fileName))
                    {
                        return userReportCustomPath + fileName;
                    }
                    else if (File.Exists(userReportPath + fileName))
                    {
                        // The configured folder is joined to the file name by concatenation, so it
                        // must end with a separator for this candidate to point inside it.
                        return userReportPath + fileName;
                    }
                }

                // 帳票パスを組み立て
                evDbPath = Path.GetDirectoryName(Application.StartupPath);
                // The base becomes the "reports" folder under the parent of the executable's
                // folder. Unlike the database lookup, a configured folder that lacks the file
                // falls through to here.
                evDbPath += "\\reports\\";

                // 「custom」フォルダを優先して探す
                string reportCustomPath = evDbPath + "custom\\";
                if (File.Exists(reportCustomPath + fileName))
                {
                    return reportCustomPath + fileName;
                }

                if (File.Exists(evDbPath + fileName))
                {
                    return evDbPath + fileName;
                }

                // 帳票パスを組み立て
                evDbPath = Application.StartupPath + "\\reports\\" + fileName;
                // The last fallback is under the executable's own folder (not its parent) and is
                // returned unchecked.
                return evDbPath;
            }
            catch (Exception ex)
            {
                LoggerWrap.Error(ex.Message, ex.StackTrace);
                // Logged as an error, then rethrown to the caller.
                throw;
            }
        }

        /// <summary>
        /// 帳票フォルダ配下の「custom\settings」「custom」「youroku」などから
        /// 指定した設定ファイルを探す.
        /// </summary>
        /// <param name="fileName">設定ファイル名の書式.</param>
        /// <param name="gakunenCd">学年コード.</param>
        /// <returns>設定ファイルがあればパスを、なければnull.</returns>
        public static string GetCustomSettingXMLPath(string fileName, int gakunenCd)
        {
            // Not read anywhere below.
            string evDbPath = string.Empty;
            // The grade code as text. For example, 3 becomes "3", and the grade-specific name
            // below uses "_3".
            string gakunenCdStr = gakunenCd.ToString();
            string settingPath = null;

            try
            {
                // ユーザ設定の帳票パスの確認
                string reportPath = Util.GetUserReportPath();
                // With no user report setting, the base is the parent of the executable's folder.
                // In both cases "reports" is then added below.
                if (reportPath == null)
                {
                    // ユーザ設定がなければ実行フォルダの親フォルダを使用
                    reportPath = Path.GetDirectoryName(Application.StartupPath);
                }

                reportPath = System.IO.Path.Combine(reportPath, "reports");

                // fileName is a format string with a {0} slot. For "kojin{0}.xml" and grade 3,
                // this gives "kojin_3.xml", and the next line gives "kojin.xml".
                var gakunenCddFilePath = string.Format(fileName, "_" + gakunenCdStr);
                var filePath = string.Format(fileName, string.Empty);
                var youroukuCustomPath = System.IO.Path.Combine(reportPath, "custom\\youroku");
                var youroukuPath = System.IO.Path.Combine(reportPath, "youroku");
                var settingCustomPath = System.IO.Path.Combine(reportPath, "custom\\settings");
                var reportCustomPath = System.IO.Path.Combine(reportPath, "custom");

                // The order is fixed: custom\settings (grade name, then plain name), custom
                // (grade, then plain), reports (plain only), custom\youroku (plain), youroku
                // (plain). The first folder that exists and holds a match wins.
                if (System.IO.Directory.Exists(settingCustomPath) &&
                                            System.IO.Directory.GetFiles(settingCustomPath, gakunenCddFilePath).Count() > 0)
                {
                    // The name is also used as a GetFiles search pattern, so any wildcard
                    // characters in it match more than one file. The path returned is still built
                    // from the pattern text itself.
                    settingPath = System.IO.Path.Combine(settingCustomPath, gakunenCddFilePath);
                }
                else if (System.IO.Directory.Exists(settingCustomPath) &&
                                          System.IO.Directory.GetFiles(settingCustomPath, filePath).Count() > 0)
                {
                    settingPath = System.IO.Path.Combine(settingCustomPath, filePath);
                }
                else if (System.IO.Directory.Exists(reportCustomPath) &&
                                           System.IO.Directory.GetFiles(reportCustomPath, gakunenCddFilePath).Count() > 0)
                {
                    settingPath = System.IO.Path.Combine(reportCustomPath, gakunenCddFilePath);
                }
                else if (System.IO.Directory.Exists(reportCustomPath) &&
                                           System.IO.Directory.GetFiles(reportCustomPath, filePath).Count() > 0)
                {
                    settingPath = System.IO.Path.Combine(reportCustomPath, filePath);
                }
                else if (System.IO.Directory.Exists(reportPath) &&
                                           System.IO.Directory.GetFiles(reportPath, filePath).Count() > 0)
                {
                    settingPath = System.IO.Path.Combine(reportPath, filePath);
                }
                else if (System.IO.Directory.Exists(youroukuCustomPath) &&
                                           System.IO.Directory.GetFiles(youroukuCustomPath, filePath).Count() > 0)
                {
                    settingPath = System.IO.Path.Combine(youroukuCustomPath, filePath);
                }
                else if (System.IO.Directory.Exists(youroukuPath) &&
                                           System.IO.Directory.GetFiles(youroukuPath, filePath).Count() > 0)
                {
                    // If no branch matches, settingPath stays null and null is returned.
                    settingPath = System.IO.Path.Combine(youroukuPath, filePath);
                }

                // 見つかった設定ファイルのパス
                return settingPath;
            }
            catch (Exception ex)
            {
                LoggerWrap.Error(ex.Message, ex.StackTrace);
                // Errors are logged and rethrown, so a missing folder gives null but an I/O
                // failure gives an exception.
                throw;
            }
        }

        /// <summary>
        /// Returns the file from a "custom" subpath when it exists there, and otherwise the path
        /// under a "default" subpath. It checks the user report folder first and then the parent of
        /// the executable's folder. defaultPath and customPath are joined by plain concatenation,
        /// so they are expected to start with a separator.
        /// </summary>
        public static string GetXMLPathDefaultOrCustom(string defaultPath, string customPath, string fileName)
        {
            // Holds the parent of the executable's folder once the user-setting checks have not
            // returned.
            string evDbPath = string.Empty;
            string settingPath = null;

            try
            {
                // ユーザ設定の帳票パスの確認
                string reportPath = Util.GetUserReportPath();
                // With a user report folder, both the custom and the default subpaths are checked
                // for existence. If neither holds the file, the search moves on to the
                // executable's parent folder.
                if (reportPath != null)
                {
                    // 設定されたパスにファイルの1つまたは、「custom」フォルダに同名ファイルの1つが存在しているか
                    string settingCustomPath = reportPath + customPath;
                    string settingDefaultPath = reportPath + defaultPath;

                    if (System.IO.Directory.Exists(settingCustomPath) &&
                                          (System.IO.Directory.GetFiles(settingCustomPath, fileName).Count() > 0))
                    {
                        return System.IO.Path.Combine(settingCustomPath, fileName);
                    }
                    else if (System.IO.Directory.Exists(settingDefaultPath) &&
                                               (System.IO.Directory.GetFiles(settingDefaultPath, fileName).Count() > 0))
                    {
                        return System.IO.Path.Combine(settingDefaultPath, fileName);
                    }
                }

                // For "C:\App\bin", this gives "C:\App". Both subpaths below are appended to it.
                evDbPath = Path.GetDirectoryName(Application.StartupPath);

                settingPath = evDbPath + customPath;
                // Only the custom candidate is checked here. The default candidate is used without
                // checking that it or the file exists.
                if (
                    !(System.IO.Directory.Exists(settingPath) &&
                                      (System.IO.Directory.GetFiles(settingPath, fileName).Count() > 0)))
                {
                    settingPath = evDbPath + defaultPath;
                }
            }
            catch (Exception ex)
            {
                LoggerWrap.Error(ex.Message, ex.StackTrace);
                throw;
            }

            // Combined outside the try, after one of the two branches above has set settingPath.
            return System.IO.Path.Combine(settingPath, fileName);
        }

        /// <summary>
        /// Shows an open-file dialog and returns the chosen full path, or null if the user cancels.
        /// </summary>
        public static string GetLoadFileName(string defaultPath, string defaultFileName, string filter)
        {
            OpenFileDialog ofd = new OpenFileDialog();

            // デフォルトファイル名を設定。拡張子は用途毎で変えるためファイル名だけ利用
            ofd.FileName = defaultFileName;

            // デフォルトパスを設定
            ofd.InitialDirectory = defaultPath;

            // 用途毎のフィルタを適用
            ofd.Filter = filter;

            // フィルタのデフォルトを設定
            ofd.FilterIndex = 1;

            // タイトルを付ける
            ofd.Title = "開くファイルを選択してください";

            // ダイアログボックスを閉じる前に現在のディレクトリを復元
            ofd.RestoreDirectory = true;

            // 指定したファイル、パスが存在しない場合にメッセージ
            ofd.CheckFileExists = true;
            // With both checks on, the dialog itself rejects names that do not exist, so a
            // non-null result names a file that existed when it was chosen.
            ofd.CheckPathExists = true;

            // ダイアログを表示し、ファイルが指定されているか判定
            if (ofd.ShowDialog() == DialogResult.OK)
            {
                // FileName holds the full path of the chosen file, not only the name given as the
                // default.
                return ofd.FileName;
            }

            return null;
        }

        /// <summary>
        /// ファイル保存ダイアログを表示して、
        /// ユーザに保存先ファイルを選択させる.
        /// </summary>
        /// <param name="defaultPath">初期表示ディレクトリ.</param>
        /// <param name="defaultFilename">初期表示ファイル.</param>
        /// <param name="ext">拡張子.</param>
        /// <param name="filter">フィルタ.</param>
        public static string GetSaveFileName(
            string defaultPath,
            string defaultFilename,
            string ext,
            string filter)
        {
            // Shows a save dialog and returns the chosen full path, or null on cancel. The file
            // itself is not created.
            SaveFileDialog sfd = new SaveFileDialog();

            // デフォルトファイル名を設定。拡張子は用途毎で変えるためファイル名だけ利用
            if (defaultFilename == null)
            {
                defaultFilename = "新しいファイル";
            }

            // ext is appended as given, so it must include its leading dot (for example ".csv"). A
            // null ext leaves the bare name.
            sfd.FileName = defaultFilename + ext;

            // デフォルトパスを設定
            sfd.InitialDirectory = defaultPath;

            // 用途毎のフィルタを適用
            sfd.Filter = filter;

            // フィルタのデフォルトを設定
            sfd.FilterIndex = 1;

            // タイトルを付ける
            sfd.Title = "保存先のファイルを選択してください";

            // ダイアログボックスを閉じる前に現在のディレクトリを復元
            sfd.RestoreDirectory = true;

            // 既に存在するファイル名を指定したときメッセージを表示
            sfd.OverwritePrompt = true;
            // OverwritePrompt makes the dialog ask before an existing file is chosen. A non-null
            // result can still name an existing file that the user agreed to overwrite.
            sfd.CheckPathExists = true;

            // 実際にダイアログでボタンが押されたときの処理
            if (sfd.ShowDialog() == DialogResult.OK)
            {
                return sfd.FileName;
            }

            return null;
        }

        /// <summary>
        /// フォルダ選択ダイアログを表示して、
        /// ユーザにフォルダを選択させる.
        /// </summary>
        /// <param name="msg">表示メッセージ.</param>
        /// <returns>選択されたフォルダパス.</returns>
        public static string SelectFolder(string msg)
        {
            // フォルダ選択ダイアログ　フォルダは新規作成可能
            FolderBrowserDialog dlg = new FolderBrowserDialog();
            dlg.Description = msg;
            // Browsing starts at the Desktop root, so every folder on the machine can be reached
            // from the tree.
            dlg.RootFolder = System.Environment.SpecialFolder.Desktop;

            // 実際にダイアログでボタンが押されたときの処理
            if (dlg.ShowDialog() == DialogResult.OK)
            {
                return dlg.SelectedPath;
            }

            // Cancel or close gives null. Callers must check for it before using the path.
            return null;
        }

        /// <summary>
        /// 排他処理のリトライ時間を調整して、sleepする.
        /// </summary>
        /// <param name="retry">if shared lock works, retryCount is incremented.</param>
        /// <param name="sleep">if retry is over than 3, sleepCount is incremented.</param>
        /// <returns>Return false if sleep time is over max().</returns>
        public static bool ShareLockAndThreadSleep(ref int retry, ref int sleep)
        {
            // Wait times in milliseconds, indexed by sleep. Its length is the number of sleep
            // stages.
            int[] timeList = new[] { 1 };
            // Retry limits, indexed by sleep. With both tables holding one entry, the method
            // returns true twice (each time after waiting 1 ms), then false.
            int[] retryList = new[] { 1 };
            bool returnValue = false;

            // 排他処理がリトライ回数の上限に達したかをチェック
            if (retry > retryList[sleep])
            {
                // 上限値に達した場合、リトライカウント値を初期化、sleep時間の変更
                sleep++;
                // Example: the caller starts with retry 0 and sleep 0. After two calls retry is 2,
                // which is more than 1, so sleep moves to 1 and retry returns to 0.
                retry = 0;
            }

            // 上限回数未満
            if (sleep < timeList.Count())
            {
                // 指定の時間待機し、その後リトライ
                Thread.Sleep(timeList[sleep]);
                retry++;
                // true means the caller may try the locked operation again.
                returnValue = true;
            }
            else
            {
                // 上限回数以上の場合は、リトライ値を初期化
                retry = 0;
                // Both counters are reset, so the next call after a false starts the sequence
                // again from the beginning.
                sleep = 0;
            }

            return returnValue; // リトライ可能かどうかを返す。上限突破はfalse
        }

        /// <summary>
        /// リトライ継続のダイアログを出す.
        /// </summary>
        /// <returns>yes:true or no:false.</returns>
        public static bool RetryMessage()
        {
            string messageBody = "他のユーザと同時にアクセスした影響で処理に時間がかかっております。再履行しますか？";
            // Blocks until the user answers Yes or No.
            DialogResult result = MessageBox.Show(
                                          messageBody,
                                          AppConfig.AppSettings.ProductName,
                                          MessageBoxButtons.YesNo,
                                          MessageBoxIcon.Question);

            // yesじゃなければexit
            if (result != DialogResult.Yes)
            {
                messageBody = "他ユーザとの排他処理を解決できないため"
                              + "「" + AppConfig.AppSettings.ProductName + "」を終了いたします。";
                MessageBox.Show(
                            messageBody,
                            AppConfig.AppSettings.ProductName,
                            MessageBoxButtons.OK,
                            MessageBoxIcon.Warning);
                // Choosing No shows a warning and ends the whole process with exit code 0. So the
                // method only returns when the answer is Yes.
                Environment.Exit(0);
            }

            // In practice this is always true, because the other branch exits the process.
            return result == DialogResult.Yes;
        }

        /// <summary>
        /// CmからInへ変換.
        /// </summary>
        /// <param name="cm">Cm値.</param>
        /// <returns>In値.</returns>
        public static float CmToIn(float cm)
        {
            // One inch is 2.54 cm, so 5.08 cm becomes 2.0 inches.
            return cm / 2.54f;
        }

        /// <summary>
        /// フォントサイズをピクセルに変換する.
        /// </summary>
        /// <param name="fontName">フォント名.</param>
        /// <param name="point">ポイント.</param>
        /// <returns>ピクセル.</returns>
        public static float FontSizeToPixel(string fontName, float point)
        {
            // The Font is built only to read SizeInPoints, so point is taken as a size in points.
            Font font = new Font(fontName, point);
            // A Graphics for a zero window handle measures the screen, so the result depends on
            // the display's vertical DPI.
            using (Graphics g = Graphics.FromHwnd(IntPtr.Zero))
            {
                // There are 72 points per inch. For example, 12 pt at 96 DPI gives 12 × 96 / 72 =
                // 16 pixels.
                return font.SizeInPoints * g.DpiY / 72f;
            }
        }

        /// <summary>
        /// 指定ファイル削除.
        /// </summary>
        /// <param name="filePath">削除するファイルのパス.</param>
        /// <returns>void.</returns>
        public static void DeleteFile(string filePath)
        {
            FileInfo fi = new FileInfo(filePath);
            // FileInfo.Delete fails on a read-only file, so the flag is cleared first. A missing
            // file gives no error from Delete.
            if ((fi.Attributes & FileAttributes.ReadOnly) == FileAttributes.ReadOnly)
            {
                // Setting Normal replaces every attribute, not only ReadOnly, so hidden or system
                // flags are also dropped before the delete.
                fi.Attributes = FileAttributes.Normal;
            }

            fi.Delete();
        }

        /// <summary>
        /// 指定ディレクトリ削除.
        /// </summary>
        /// <param name="dir">削除するディレクトリのパス.</param>
        /// <returns>void.</returns>
        public static void DteleteDirectory(string dir)
        {
            // The name is used as it stands, and callers must call it by this spelling.
            DirectoryInfo di = new DirectoryInfo(dir);

            // 読み取り専用属性を解除
            RemoveReadonlyAttribute(di);

            // The delete is recursive, so the whole tree goes. It works only because every
            // read-only flag in the tree was cleared just before.
            di.Delete(true);
        }

        /// <summary>
        /// Walks the tree depth-first, clearing the read-only flag on the folder itself, then on
        /// its files, then on each subfolder.
        /// </summary>
        public static void RemoveReadonlyAttribute(DirectoryInfo dirInfo)
        {
            // 基のディレクトリが読み取り専用か調べる。
            if ((dirInfo.Attributes & FileAttributes.ReadOnly) == FileAttributes.ReadOnly)
            {
                // 読み取り専用なら、読み取り専用を解除する。
                dirInfo.Attributes = FileAttributes.Normal;
            }

            // ファイルの属性を調べる
            foreach (FileInfo fileInfo in dirInfo.GetFiles())
            {
                if ((fileInfo.Attributes & FileAttributes.ReadOnly) == FileAttributes.ReadOnly)
                {
                    // Normal replaces all of a file's attributes, so any other flags on a
                    // read-only file are lost too.
                    fileInfo.Attributes = FileAttributes.Normal;
                }
            }

            // 子ディレクトリに対して再起的にこのメソッドを呼び出す
            foreach (DirectoryInfo subDirInfo in dirInfo.GetDirectories())
            {
                // Each subfolder gets the same treatment, so the whole tree is cleared before a
                // recursive delete.
                RemoveReadonlyAttribute(subDirInfo);
            }
        }

        /// <summary>
        /// ディレクトリコピー.
        /// </summary>
        /// <param name="stSourcePath">コピー対象のディレクトリ.</param>
        /// <param name="stDestPath">コピー先のディレクトリ.</param>
        /// <param name="bOverwrite">上書きしていいか.</param>
        /// <returns>void.</returns>
        public static void CopyDirectory(string stSourcePath, string stDestPath, bool bOverwrite)
        {
            // コピー先のディレクトがなければ作成する
            if (Directory.Exists(stDestPath) == false)
            {
                // A newly created destination takes the source folder's attributes.
                Directory.CreateDirectory(stDestPath);
                File.SetAttributes(stDestPath, File.GetAttributes(stSourcePath));
                // A folder that was just created holds no files, so overwrite is forced on. This
                // flag is also passed down to every subfolder copied under it.
                bOverwrite = true;
            }

            if (bOverwrite == true)
            {
                // すべてのファイルをコピーする
                foreach (string fileName in Directory.GetFiles(stSourcePath))
                {
                    // ファイルをコピー
                    string sourceFileName = Path.Combine(stDestPath, Path.GetFileName(fileName));
                    // Despite its name, sourceFileName is the destination path. Existing files
                    // there are replaced.
                    File.Copy(fileName, sourceFileName, true); // 上書き
                }
            }
            else
            {
                // すべてのファイルをコピーする
                foreach (string fileName in Directory.GetFiles(stSourcePath))
                {
                    // ファイルをコピー
                    string sourceFileName = Path.Combine(stDestPath, Path.GetFileName(fileName));
                    // With overwrite off, files already at the destination are left as they are,
                    // and only missing ones are copied.
                    if (File.Exists(sourceFileName) == false)
                    {
                        File.Copy(fileName, sourceFileName, false); // 非上書き
                    }
                }
            }

            // ディレクトリがあれば再帰する
            foreach (string directoryName in Directory.GetDirectories(stSourcePath))
            {
                // ディレクトリコピー（再帰を使用）
                string sourceDirectoryName = Path.Combine(stDestPath, Path.GetFileName(directoryName));
                // Recursion carries the overwrite flag. A subfolder that does not yet exist at the
                // destination turns it on for its own subtree.
                CopyDirectory(directoryName, sourceDirectoryName, bOverwrite);
            }
        }

        /// <summary>
        /// ディレクトリコピー.
        /// </summary>
        /// <param name="stSourcePath">コピー対象のディレクトリ.</param>
        /// <param name="stDestPath">コピー先のディレクトリ.</param>
        /// <param name="bOverwrite">上書きしていいか.</param>
        /// <param name="escape">除外対象ファイル名.</param>
        /// <returns>void.</returns>
        public static void CopyDirectory(string stSourcePath, string stDestPath, bool bOverwrite, string[] escape)
        {
            // コピー先のディレクトがなければ作成する
            if (Directory.Exists(stDestPath) == false)
            {
                // Same setup as the overload above: create the destination, copy the folder's
                // attributes, and force overwrite for a fresh folder.
                Directory.CreateDirectory(stDestPath);
                File.SetAttributes(stDestPath, File.GetAttributes(stSourcePath));
                bOverwrite = true;
            }

            if (bOverwrite == true)
            {
                // すべてのファイルをコピーする
                foreach (string fileName in Directory.GetFiles(stSourcePath))
                {
                    // Matching is by exact file name, not by path. A null escape array throws
                    // here.
                    if (escape.Contains(Path.GetFileName(fileName)))
                    {
                        // 除外対象はコピーしない
                        continue;
                    }

                    // ファイルをコピー
                    string sourceFileName = Path.Combine(stDestPath, Path.GetFileName(fileName));
                    File.Copy(fileName, sourceFileName, true); // 上書き
                }
            }
            else
            {
                // すべてのファイルをコピーする
                foreach (string fileName in Directory.GetFiles(stSourcePath))
                {
                    if (escape.Contains(Path.GetFileName(fileName)))
                    {
                        // 除外対象はコピーしない
                        continue;
                    }

                    // ファイルをコピー
                    string sourceFileName = Path.Combine(stDestPath, Path.GetFileName(fileName));
                    // Existing destination files are kept when overwrite is off.
                    if (File.Exists(sourceFileName) == false)
                    {
                        File.Copy(fileName, sourceFileName, false); // 非上書き
                    }
                }
            }

            // ディレクトリがあれば再帰する
            foreach (string directoryName in Directory.GetDirectories(stSourcePath))
            {
                // ディレクトリコピー（再帰を使用）
                string sourceDirectoryName = Path.Combine(stDestPath, Path.GetFileName(directoryName));
                // The recursive call uses the overload without an exclusion list, so names in
                // escape are skipped only in the top folder.
                CopyDirectory(directoryName, sourceDirectoryName, bOverwrite);
            }
        }

        /// <summary>
        /// 致命的なエラーをトレースログに記録.
        /// </summary>
        /// <typeparam name="T">Exceptionの型.</typeparam>
        /// <param name="msg">エラーメッセージ.</param>
        /// <param name="logex">Exceptionインスタンス.</param>
        public static void WriteTraceLog<T>(string msg, T logex)
        {
            // A null exception gives a null type and class name. logex is typed as T, so any
            // object is accepted and its ToString is logged.
            Type exType = logex == null ? null : logex.GetType();
            string className = exType == null ? null : exType.Name;

            try
            {
                // 現在の時間を取得
                DateTime dt = DateTime.Now;
                // Built by plain concatenation onto the startup path. The folder is created below
                // if it is missing.
                string dirPath = Application.StartupPath + @"..\..\logs";
                // The name carries the time down to the second, so calls within the same second
                // append to one file.
                string path = dirPath + @"\HanamaruAppError_" + dt.ToString("yyyyMMddHHmmss") + ".log";
                // CreateDirectory does nothing when the folder already exists, so calling it on
                // every log write is harmless.
                System.IO.Directory.CreateDirectory(dirPath);

                string str = dt.ToString("yyyy-MM-dd HH:mm:ss") + ": " + msg;

                if (logex != null)
                {
                    // When an exception is given, an 80-dash line separates the message from the
                    // exception's full ToString text.
                    str = str + Environment.NewLine + new string('-', 80);
                    str = str + Environment.NewLine + logex.ToString();
                }

                StreamWriter sw = null;

                try
                {
                    // true means append. Opening or writing failures are caught below, so logging
                    // never throws to the caller.
                    sw = new StreamWriter(path, true, Encoding.GetEncoding("utf-8"));
                    sw.WriteLine(str);
                }
                catch (Exception ex)
                {
                    LoggerWrap.Warning(ex.Message, ex.StackTrace);
                }
                finally
                {
                    if (sw != null)
                    {
                        // Close flushes the text. Without it, the line could be lost.
                        sw.Close();
                    }
                }
            }
            catch (Exception ex)
            {
                // The outer catch covers path building and folder creation. Any failure there is
                // only logged as a warning.
                LoggerWrap.Warning(ex.Message, ex.StackTrace);
            }
        }

        /// <summary>
        /// メッセージログを指定のファイルに記録.
        /// </summary>
        /// <param name="fileName">ファイル名.</param>
        /// <param name="msg">メッセージ.</param>
        public static void WriteMessageLog(string fileName, string msg)
        {
            try
            {
                // 現在の時間を取得
                DateTime dt = DateTime.Now;
                // Unlike the trace log, these logs go to a "logs" folder directly under the
                // executable's folder.
                string dirPath = string.Format("{0}{1}", Application.StartupPath, @"\logs");
                // fileName is joined as it stands, so a name containing folder parts points below
                // the logs folder.
                string path = string.Format("{0}{1}{2}", dirPath, @"\", fileName);
                System.IO.Directory.CreateDirectory(dirPath);

                // Each entry is one timestamped line ending in a newline, appended to the same
                // named file on every call.
                string msgWithDt = string.Format("{0}{1}{2}{3}", dt.ToString("yyyy-MM-dd HH:mm:ss"), ": ", msg, Environment.NewLine);

                FileStream fs = null;
                StreamWriter sw = null;

                try
                {
                    // Append mode starts writing at the end of the file and creates it when
                    // missing. FileShare.Write lets other writers open the same file at the same
                    // time.
                    fs = new FileStream(path, FileMode.Append, FileAccess.Write, FileShare.Write);
                    sw = new StreamWriter(fs, Encoding.GetEncoding("utf-8"));
                    sw.Write(msgWithDt);
                }
                catch (Exception ex)
                {
                    LoggerWrap.Warning(ex.Message, ex.StackTrace);
                }
                finally
                {
                    if (sw != null)
                    {
                        // Closing the writer flushes it and also closes the stream it wraps. The
                        // later fs.Close does no more harm.
                        sw.Close();
                    }

                    if (fs != null)
                    {
                        fs.Close();
                    }
                }
            }
            catch (Exception ex)
            {
                LoggerWrap.Warning(ex.Message, ex.StackTrace);
            }
        }

        /// <summary>
        /// Returns true only when a network interface is up and a HEAD request to url answers 200
        /// OK. Every failure, including an invalid url, is logged and gives false.
        /// </summary>
        public static bool IsConnectionNetworkByHttp(string url)
        {
            bool result = false;

            try
            {
                // A quick local check first, so no request is made when the machine has no network
                // link.
                if (NetworkInterface.GetIsNetworkAvailable())
                {
                    HttpWebRequest webRequest = null;
                    HttpWebResponse webResponse = null;

                    webRequest = (HttpWebRequest)WebRequest.Create(url);
                    // HEAD asks for headers only, so no response body is downloaded.
                    webRequest.Method = "HEAD";
                    // Error statuses such as 404 or 500 make GetResponse throw a WebException,
                    // which the catch turns into false.
                    webResponse = (HttpWebResponse)webRequest.GetResponse();

                    // Only 200 counts. Other success codes such as 204 leave the result false.
                    if (webResponse.StatusCode == HttpStatusCode.OK)
                    {
                        webResponse.Close();

                        // レスポンス取得できれば接続完了とする
                        result = true;
                    }
                }
            }
            catch (Exception ex)
            {
                LoggerWrap.Warning(ex.Message, ex.StackTrace);
            }

            return result;
        }

        public static string GetDownloadBasePathOfLocal()
        {
            // Built from the parent of the executable's folder. For "C:\App\bin", this gives
            // "C:\App\download\html". Nothing checks that the folder exists.
            string localdir = Path.Combine(Path.GetDirectoryName(Application.StartupPath), "download");
            localdir = Path.Combine(localdir, "html");
            return localdir;
        }

        public static void ActionByOSVersionDifference(Action action)
        {
            // Environment.OSVersion gives the platform and version the process sees at run time.
            var osInfo = Environment.OSVersion;

            // winnt系かつwindows8(6.2)以降の場合に処理を実行
            if (osInfo.Platform == PlatformID.Win32NT
                && osInfo.Version.Major >= 6 && osInfo.Version.Minor >= 2)
            {
                // The action runs on the calling thread only when both the platform and the
                // version checks pass. For example, versions 6.2 and 6.3 run it and 6.1 does not.
                // Otherwise nothing happens.
                action();
            }
        }
    }
}
