namespace quateto.Updater.Logics
{
    using quateto.Updater.Misc;
    using System;
    using System.Collections.Generic;
    using System.IO;
    using System.Linq;
    using System.Windows.Forms;
    using System.Xml.Linq;

    public class UpdaterLogic : Control
    {
        public event ProgressBarEventHander ProgressChange;

        /// <summary>
        /// Running number passed to ProgressChange; it grows across every CopyDirectory call on
        /// this instance, recursive ones included, and nothing here resets it.
        /// </summary>
        private int _count = 0;

        /// <summary>
        /// アップデート処理。
        /// </summary>
        /// <param name="targetPath"></param>
        /// <param name="sourcePath"></param>
        /// <param name="dbNames"></param>
        public void StartUpdater(string targetPath, string sourcePath, string[] dbNames)
        {            
            // Any failure from either step reaches the caller only as a MyException with an empty
            // message, so the inner exception's details are not passed on.
            try
            {
                //バージョンアップファイルコピー処理。
                this.CopyDirectory(sourcePath, targetPath, true);
                //db下設置データ処理。
                this.MoveToDbForExtraPath(sourcePath, targetPath, dbNames);
            }
            catch (Exception)
            {
                throw new MyException("");
            }

        }

        /// <summary>
        /// DB格納フォルダに移動する。
        /// </summary>
        /// <param name="sourcePath"></param>
        /// <param name="targetPath"></param>
        /// <param name="dbNames"></param>
        public void MoveToDbForExtraPath(string sourcePath, string targetPath, string[] dbNames)
        {
            try
            {
                List<string> _dbFilePaths = new List<string>();
                // Database files are looked up only in the source's db subfolder, and names with
                // no matching file are skipped.
                string dbPath = Path.Combine(sourcePath, "db");
                if (!Directory.Exists(dbPath))
                {
                    return;
                }

                for (int i = 0; i < dbNames.Length; i++)
                {
                    string dbFilePath = Path.Combine(dbPath, dbNames[i]);
                    if (File.Exists(dbFilePath))
                    {
                        _dbFilePaths.Add(dbFilePath);
                    }
                }

                // With no matching files the settings file is never read.
                if (_dbFilePaths.Count > 0)
                {
                    //追加DBのパスを取得する。
                    string dbPathSetting = GetPathOfExtraDbSetting(targetPath);
                    if (dbPathSetting != null)
                    {
                        foreach (string s in _dbFilePaths.ToList())
                        {
                            var destPath = Path.Combine(dbPathSetting, "db");
                            destPath = Path.Combine(destPath, Path.GetFileName(s));
                            // A failed copy of one file is ignored so the remaining files are
                            // still attempted.
                            try
                            {
                                File.Copy(s, destPath, true);
                            }
                            catch
                            {
                            }
                        }
                    }
                }
            }
            catch (Exception)
            {
                throw new MyException("");
            }
            

        }

        /// <summary>
        /// 追加DBのパスを取得する。
        /// </summary>
        /// <param name="targetPath"></param>
        /// <returns></returns>
        private string GetPathOfExtraDbSetting(string targetPath)
        {
            try
            {
                targetPath = Path.Combine(targetPath, "bin");
                string path_setting_file_path = targetPath + @"\user_path_setting.xml";
                if (File.Exists(path_setting_file_path))
                {
                    XElement _xml = XElement.Load(path_setting_file_path);
                    if (_xml != null)
                    {
                        // Only the first setting element with name QuatetoDbPath is used. An empty
                        // value is treated as not configured.
                        XElement xElm = _xml.Elements("setting").Where((p) => (string)p.Attribute("name") == "QuatetoDbPath").FirstOrDefault();
                        // A matching element with no value attribute throws here, lands in the
                        // catch below and also yields null.
                        if (xElm != null && !string.IsNullOrEmpty(xElm.Attribute("value").Value))
                        {
                            return xElm.Attribute("value").Value;
                        }
                    }
                }
            }
            catch
            {
            }
            // Null means no extra DB folder is configured or the file could not be read, and the
            // caller then skips the DB copy.
            return null;
        }

        /// <summary>
        /// バージョンアップファイルに記録されたバージョンを取得する。
        /// </summary>
        /// <param name="xelm"></param>
        /// <returns></returns>
        public int GetUpgradeSoftVersion(XElement xelm)
        {
            int version;

            XElement xVersion = null;
            // Picks the first version element whose Name attribute is not "value", which includes
            // elements with no Name attribute at all.
            xVersion = xelm.Elements("version").Where((q) => (string)q.Attribute("Name") != "value").FirstOrDefault();

            if (xVersion != null)
            {
                try
                {
                    // The number is read from whichever attribute comes first on the element, not
                    // from a named one; non-numeric text makes int.Parse throw.
                    version = int.Parse(xVersion.FirstAttribute.Value);
                }
                catch (Exception ex)
                {
                    throw ex;
                }
            }
            else
            {
                // Raised when the element has no qualifying version child.
                throw new ApplicationException("バージョンアップファイルのバージョン情報が取得できませんでした");
            }
            return version;
        }

        /// <summary>
        /// フォルダコピー。
        /// </summary>
        /// <param name="stSourcePath"></param>
        /// <param name="stDestPath"></param>
        /// <param name="bOverwrite"></param>
        public void CopyDirectory(string stSourcePath, string stDestPath, bool bOverwrite)
        {
            try
            {
                // A destination folder that did not exist is created with the source folder's
                // attributes.
                if (!Directory.Exists(stDestPath))
                {
                    Directory.CreateDirectory(stDestPath);
                    File.SetAttributes(stDestPath, File.GetAttributes(stSourcePath));
                    // A freshly created folder holds nothing to protect, so overwriting is
                    // switched on for it and for every subfolder below it.
                    bOverwrite = true;
                }

                if (bOverwrite)
                {

                    foreach (string stSourceFilePath in Directory.GetFiles(stSourcePath))
                    {
                        string stDestFilePath = Path.Combine(stDestPath, Path.GetFileName(stSourceFilePath));
                        File.Copy(stSourceFilePath, stDestFilePath, true);
                        ProgressChange(stDestFilePath, ++_count);
                    }
                }
                else
                {
                    foreach (string stSourceFilePath in Directory.GetFiles(stSourcePath))
                    {
                        string stDestFilePath = Path.Combine(stDestPath, Path.GetFileName(stSourceFilePath));

                        // Without overwrite, files already present at the destination are left
                        // untouched and raise no progress event.
                        if (File.Exists(stDestFilePath)) { continue; }

                        File.Copy(stSourceFilePath, stDestFilePath, false);
                        ProgressChange(stDestFilePath, ++_count);
                    }
                }

                foreach (string stSourceFilePath in Directory.GetDirectories(stSourcePath))
                {
                    string stDestFilePath = Path.Combine(stDestPath, Path.GetFileName(stSourceFilePath));
                    // Recursion carries the possibly changed bOverwrite, and an error at any depth
                    // is rewrapped at each level as the same MyException.
                    CopyDirectory(stSourceFilePath, stDestFilePath, bOverwrite);
                }
            }
            catch
            {
                throw new MyException("アップデートファイルを書込みできませんでした。\nこの作業は終了いたします");
            }
        }

        /// <summary>
        /// 指定したフォルダと、その中にあるファイルはとフォルダを読み取り専用属性を解除してから削除します。
        /// </summary>
        /// <param name="dir"></param>
        public static void DteleteDirectory(string dir)
        {
            var dirInfo = new DirectoryInfo(dir);

            // Clearing read-only first lets the recursive Delete remove entries it would otherwise
            // refuse.
            RemoveReadonlyAttribute(dirInfo);
            dirInfo.Delete(true);
        }


        /// <summary>
        /// ディレクトリにある全ファイルとディレクトリから、読み取り専用属性を解除します。
        /// </summary>
        /// <param name="dirInfo"></param>
        public static void RemoveReadonlyAttribute(System.IO.DirectoryInfo dirInfo)
        {
            //親ディレクトリの属性を削除
            if ((dirInfo.Attributes & FileAttributes.ReadOnly) == FileAttributes.ReadOnly)
            {
                // Setting Normal clears every other attribute along with read-only.
                dirInfo.Attributes = FileAttributes.Normal;
            }
            //ディレクトリ以下のすべてのファイル、ディレクトリの属性を削除
            foreach (System.IO.FileInfo fi in dirInfo.GetFiles())
            {
                if ((fi.Attributes & FileAttributes.ReadOnly) == FileAttributes.ReadOnly)
                {
                    fi.Attributes = FileAttributes.Normal;
                }
            }
            foreach (System.IO.DirectoryInfo di in dirInfo.GetDirectories())
            {
                // Subfolders are processed depth-first, so the whole tree is cleared before
                // DteleteDirectory deletes it.
                RemoveReadonlyAttribute(di);
            }
        }
    }

}
