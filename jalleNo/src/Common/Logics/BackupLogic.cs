/*
 * Backs up chosen data folders into one zip file and restores them from it, staging the data in a
 * uniquely named work folder under the caller's work space. BackupDataFull copies each listed
 * folder from its source root into the work folder, checks free space on the target drive with
 * IsBackupDiskSpace, then replaces any existing file or folder at the save path with a new zip.
 * IsRestoreDataFull extracts the zip into a work folder and checks the expected layout. It then
 * copies each listed folder back to its root. Both methods delete their work folder in a finally
 * block, so it is removed on success, early return or exception.
 */
using System;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using zaltaZo.Common.Utils;
using zaltaZo.Common.Logics;
using zaltaZo.Data.Enums;
using static zaltaZo.Common.Utils.Win32API;

namespace jalleNo.Common.Logics
{
    /// <summary>
    /// バックアップ処理のビジネスロジックを提供するクラス
    /// </summary>
    public class BackupLogic : IBackupLogic
    {

        /// <summary>
        /// 全データをバックアップを行います。
        /// </summary>
        /// <param name="saveFilePath">保存先の圧縮ファイルパス</param>
        /// <param name="workSpacePath">バックアップに使用する作業フォルダ</param>
        /// <param name="backupList">バックアップ対象フォルダリスト</param>
        /// <returns>実行時のステータス</returns>
        public ResultEnumStatus BackupDataFull(string saveFilePath, string workSpacePath, string[] backupList)
        {
            //初期化
            string curPath = Path.GetFullPath(string.Format("{0}{1}", Application.StartupPath, @"\..\"));
            // The source root for each entry depends on its name. "db" uses the user database
            // path, "reports" uses the user report path, and any other name uses curPath.
            string dbPath = Util.GetUserDbPath();
            string outputPathReportPath = Util.GetUserReportPath();
            Guid guid = Guid.NewGuid();
            // The "N" format gives 32 hex digits with no hyphens. Each call therefore works in its
            // own subfolder and never mixes with another run's files.
            String backupWorkPath = Path.Combine(workSpacePath, guid.ToString("N"));
            // The status starts as success and is only lowered on the disk-space or
            // access-violation paths. Other failures leave by exception instead.
            ResultEnumStatus result = ResultEnumStatus.ProcessingSuccess;

            try
            {
                ///////////////////////////
                //作業用フォルダー作成
                Directory.CreateDirectory(backupWorkPath);

                ///////////////////////////
                //作業用フォルダにコピー
                foreach (string backupTarget in backupList.ToList())
                {
                    // "db" and "reports" map to the user data folders; any other name is read from
                    // the parent of the startup folder.
                    string copyPath = backupTarget.Equals("db") ? dbPath :
                                      backupTarget.Equals("reports") ? outputPathReportPath : curPath;
                    // If either user path is null, the entry falls back to the parent of the
                    // startup folder.
                    copyPath = copyPath ?? curPath;

                    // A listed folder that does not exist under its root is skipped with no error.
                    // The zip then lacks that entry.
                    if (Directory.Exists(Path.Combine(copyPath, backupTarget)))
                    {
                        // Each folder is copied to a subfolder of the same name in the work
                        // folder. Restore later looks for "db" and "reports" at the top level of
                        // the extracted zip.
                        Util.CopyDirectory(Path.Combine(copyPath, backupTarget)
                                         , string.Format("{0}{1}{2}", backupWorkPath, @"\", backupTarget), true);
                    }
                }

                ///////////////////////////
                //ドライブに必要な空きがあるかチェック
                if (!IsBackupDiskSpace(backupWorkPath, saveFilePath))
                {
                    // No zip is written here, and any existing file at the save path is left in
                    // place.
                    result = ResultEnumStatus.WritingFileFailed;
                }
                else
                {
                    ///////////////////////////
                    //存在する場合は削除
                    if (Directory.Exists(saveFilePath)) { Util.DteleteDirectory(saveFilePath); }
                    // The old target is removed before compressing, whether it is a folder or a
                    // file, so the zip is written to a free path.
                    if (File.Exists(saveFilePath)) { Util.DeleteFile(saveFilePath); }

                    ///////////////////////////
                    //圧縮
                    ZipLib.ZipCompressFolder(backupWorkPath, saveFilePath);
                }
            }
            catch (AccessViolationException ave)
            {
                // This is logged and not rethrown; the method returns a failure status.
                LoggerWrap.Error(ave.Message, ave.StackTrace);
                // The caller gets WritingFileFailed instead of an exception. The finally block
                // still removes the work folder.
                result = ResultEnumStatus.WritingFileFailed;
            }
            catch (Exception e)
            {
                LoggerWrap.Error(e.Message, e.StackTrace);
                // Only the message is kept in the new exception. The original type and stack trace
                // appear only in the log.
                throw new ApplicationException(e.Message);
            }
            finally
            {
                //一時フォルダ削除
                if (Directory.Exists(backupWorkPath)) { Util.DteleteDirectory(backupWorkPath); }
            }

            // The finally block has already run by this point, so the work folder is gone whatever
            // the status.
            return result;
        }

        /// <summary>
        /// バックアップファイルを保存する際、ディスク容量に空きがあるかとチェックを行います。
        /// </summary>
        /// <param name="srcPath">比較するパス</param>
        /// <param name="distPath">保存先パス</param>
        /// <returns>ドライブに空きがあるか(True:ある/false:ない)</returns>
        public Boolean IsBackupDiskSpace(string srcPath, string distPath)
        {
            // The result stays true unless the size comparison proves the drive too small. Every
            // exception path also ends in true.
            Boolean isResult = true;

            try
            {
                DirectoryInfo dirInfo = new DirectoryInfo(srcPath);
                // The total bytes in the staged work folder are used as the size the zip needs.
                // This compares the uncompressed size with the free space.
                long dirSize = Util.GetDirectorySize(dirInfo);
                long driveFreeSpace = 0;

                try
                {
                    //バックアップ先のドライブ文字を取得
                    string driveLetter = Path.GetPathRoot(distPath);

                    //バックアップ先のドライブ情報を取得
                    DriveInfo drive = new DriveInfo(driveLetter);

                    //現在の空きバイト数を取得
                    driveFreeSpace = drive.AvailableFreeSpace;
                }
                catch (Exception e)
                {
                    //ネットワークドライブの場合は空き容量判定しない
                    LoggerWrap.Warning(e.Message, e.StackTrace);
                    // When the drive cannot be read, the check is skipped and backup proceeds.
                    // This covers a save path whose root has no drive information, such as a
                    // network share.
                    return true;
                }

                /////////////////////////////
                //比較
                if (dirSize > driveFreeSpace) { isResult = false; }
            }
            catch (Exception e)
            {
                // A failure while measuring the folder is only logged, and the method returns
                // true.
                LoggerWrap.Warning(e.Message, e.StackTrace);
            }

            // For example, 500 MB staged against 300 MB free gives false, and BackupDataFull then
            // reports WritingFileFailed.
            return isResult;
        }

        /// <summary>
        /// 全データをリストアを行います。
        /// </summary>
        /// <param name="backupFilePath">バックアップファイル</param>
        /// <param name="workSpacePath">バックアップに使用する作業フォルダ</param>
        /// <param name="restoreList">リストア対象フォルダリスト</param>
        /// <param name="escapeList">リストア退避フォルダリスト</param>
        /// <returns>実行時のステータス</returns>
        public ResultEnumStatus IsRestoreDataFull(string backupFilePath, string workSpacePath, string[] restoreList, string[] escapeList)
        {
            //初期化
            string curPath = Path.GetFullPath(string.Format("{0}{1}", Application.StartupPath, @"\..\"));
            // Targets are resolved to the same roots as in BackupDataFull, so a folder is restored
            // to the place it was backed up from.
            string dbPath = Util.GetUserDbPath();
            string outputPathReportPath = Util.GetUserReportPath();
            Guid guid = Guid.NewGuid();
            String backupWorkPath = Path.Combine(workSpacePath, guid.ToString("N"));
            // The extraction root is kept here because backupWorkPath may later be redirected into
            // a subfolder. The finally block deletes this root, not the redirected path.
            String backupWorkPathBack = backupWorkPath;

            try
            {
                //////////////////////////
                //解凍
                ZipLib.fnExtract(backupFilePath, backupWorkPath);

                // The extraction step is checked only through the folder it should have created. A
                // missing folder is reported as an error.
                if (!Directory.Exists(backupWorkPath))
                {
                    //展開したディレクトリが見つからない場合
                    var err = "展開したディレクトリが見つかりませんでした。";
                    // This exception is caught by the method's own catch below and thrown again as
                    // a new ApplicationException with the same message.
                    throw new ApplicationException(err);
                }

                // If neither "db" nor "reports" is at the top, the zip is assumed to wrap
                // everything in one outer folder. The method then continues inside the first
                // subfolder returned.
                if (!Directory.Exists(Path.Combine(backupWorkPath, "db"))
                && !Directory.Exists(Path.Combine(backupWorkPath, "reports")))
                {
                    //本当はzipだが、解凍したフォルダが一つだけの場合、そのフォルダ内を確認する。
                    var tmpDirs = Directory.GetDirectories(backupWorkPath);
                    // With no subfolders at all, the path stays at the extraction root. The copy
                    // loop then finds nothing to restore and still returns success.
                    if (tmpDirs.Length > 0)
                    {
                        // Only the first returned directory is used. Any other subfolders are
                        // ignored.
                        backupWorkPath = tmpDirs[0];
                    }
                }

                //database直下にファイルがあるかどうかを確認
                if (Directory.Exists(Path.Combine(backupWorkPath, "db"))
                    && !File.Exists(string.Format("{0}{1}{2}", backupWorkPath, @"\db\", "ConfigData2023.sdf")))
                {
                    // A "db" folder without the expected database file ends the restore before
                    // anything is copied. The finally block still deletes the extracted files.
                    return ResultEnumStatus.ReadingFileFailed;
                }

                //////////////////////////
                //復元
                foreach (string restoreTarget in restoreList.ToList())
                {
                    //コピー先を取得
                    string copyPath = restoreTarget.Equals("db") ? dbPath :
                                      restoreTarget.Equals("reports") ? outputPathReportPath : curPath;
                    // As in backup, a null user path falls back to curPath.
                    copyPath = copyPath ?? curPath;

                    // Targets not present in the extracted data are skipped silently.
                    if (Directory.Exists(string.Format("{0}{1}{2}", backupWorkPath, @"\", restoreTarget)))
                    {
                        // escapeList is passed on to Util.CopyDirectory, and how it is applied is
                        // decided there.
                        Util.CopyDirectory(string.Format("{0}{1}{2}", backupWorkPath, @"\", restoreTarget)
                                         , Path.Combine(copyPath, restoreTarget), true, escapeList);
                    }
                }
            }
            catch (Exception e)
            {
                LoggerWrap.Error(e.Message, e.StackTrace);
                // All failures are logged and rethrown with only the message kept, including the
                // one raised above for a missing folder. Folders copied before the failure stay
                // restored.
                throw new ApplicationException(e.Message);
            }
            finally
            {
                //一時フォルダ削除
                if (Directory.Exists(backupWorkPathBack)) { Util.DteleteDirectory(backupWorkPathBack); }
            }

            // Success is returned once every listed target has been processed, including when none
            // were found.
            return ResultEnumStatus.ProcessingSuccess;
        }
    }
}
