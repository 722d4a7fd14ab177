/*
 * Wraps the DotNetZip library to build or unpack a zip archive and turns the library's progress
 * callbacks into ProgressEventArgs whose position runs from 0 to 100 for subscribers to Progress.
 * Compress and Decompress reset the shared entry counters, then attach SaveProgress or
 * ExtractProgress. Those handlers refresh the counters on per-entry events and use them to scale
 * per-byte events. A subscriber asks to stop by setting Cancel on the args it receives, and a
 * cancelled save makes Compress return false. Entry names are read and written as Shift_JIS, and
 * Decompress checks every entry path before extracting anything.
 */
using System;
using System.IO;
using System.Text;
using Ionic.Zip;
using Ionic.Zlib;
using ZipCoder.Utils;

namespace ZipCoder
{
    /// <summary>
    /// プログレスイベント.
    /// </summary>
    /// <param name="args">プログレスイベント引数.</param>
    public delegate void ProgressEventHandler(ProgressEventArgs args);

    /// <summary>
    /// DotNetZip圧伸処理クラス.
    /// </summary>
    public class DotNetZipCoder
    {
        /// <summary>
        /// Upper end of Position: completion reports exactly this value, and progress in between is
        /// a fraction of it.
        /// </summary>
        private const int MaxPosition = 100;

        /// <summary>
        /// 全ファイル数。（総数）.
        /// </summary>
        private int totalEntryCount;

        /// <summary>
        /// 処理したファイル数.
        /// </summary>
        private int currectEntryCount;

        /// <summary>
        /// 圧縮処理がキャンセルされたか.
        /// </summary>
        private bool saveCancelled;

        /// <summary>
        /// プログレスイベントハンドラ.
        /// </summary>
        private event ProgressEventHandler progress;
        

        /// <summary>
        /// コンストラクタ.
        /// </summary>
        public DotNetZipCoder()
        {
            // saveCancelled keeps its default false until Compress clears it at the start of each
            // run.
            totalEntryCount = 0;
            currectEntryCount = 0;
        }

        /// <summary>
        /// プログレスイベント.
        /// </summary>
        public event ProgressEventHandler Progress
        {
            // Handlers are kept in the private delegate so both progress handlers can test it for
            // null and invoke it directly.
            add { progress += value; }
            remove { progress -= value; }
        }

        /// <summary>
        /// 圧縮処理.
        /// </summary>
        /// <param name="srcPath">圧縮対象のファイル/ディレクトリ名</param>
        /// <param name="dstPath">圧縮後のZipファイル名</param>
        /// <returns>true:正常終了 false:失敗</returns>
        public bool Compress(string srcPath, string dstPath)
        {
            var result = true;

            try
            {
                // Both progress handlers use these counters, so they are cleared on every call to
                // keep an earlier run's totals out of the first byte-level positions.
                totalEntryCount = 0;
                currectEntryCount = 0;
                saveCancelled = false;
                // Shift_JIS entry names match the encoding that Decompress and CheckZipFile read
                // with.
                using (var zip = new ZipFile(Encoding.GetEncoding("shift_jis")))
                {
                    // The handler is attached before Save so the Started event is seen. It lives
                    // only as long as this ZipFile.
                    zip.SaveProgress += this.SaveProgress;
                    // Level9 is DotNetZip's strongest setting, trading speed for smaller output.
                    zip.CompressionLevel = CompressionLevel.Level9;
                    if (File.Exists(srcPath))
                    {
                        // A single file is stored under its bare name with no folder part, so
                        // C:\work\a.txt becomes the entry a.txt.
                        var file = zip.AddFile(srcPath);
                        if (file != null)
                        {
                            file.FileName = Path.GetFileName(srcPath);
                        }
                    }
                    else if (Directory.Exists(srcPath))
                    {
                        // A directory is stored under its last name, so C:\work\data becomes the
                        // folder data/ inside the archive, with its contents below it.
                        var dirPath = Path.GetFileName(srcPath);
                        zip.AddDirectory(srcPath, dirPath);
                    }
                    else
                    {
                        // A source that is neither a file nor a directory skips saving and returns
                        // false without logging.
                        result = false;
                    }

                    if (result)
                    {
                        zip.Save(dstPath);
                        // A cancel requested through SaveProgress sets saveCancelled, which turns
                        // the result into false here even when Save returns without an exception.
                        result = !saveCancelled;
                    }
                }
            }
            catch (Exception ex)
            {
                // Every exception from adding or saving is logged with its stack trace and
                // reported as false instead of reaching the caller.
                LoggerWrap.Error(ex.Message, ex.StackTrace);
                var message = ex.Message;
                result = false;
            }

            return result;
        }

        /// <summary>
        /// 解凍処理.
        /// </summary>
        /// <param name="srcPath">展開対象のZipファイル名</param>
        /// <param name="dstPath">展開後の書込み先のディレクトリ名</param>
        /// <returns>true:正常終了 false:失敗</returns>
        public bool Decompress(string srcPath, string dstPath)
        {
            var result = true;

            try
            {
                totalEntryCount = 0;
                currectEntryCount = 0;
                // Reading with Shift_JIS keeps entry names consistent with how Compress writes
                // them.
                var option = new ReadOptions();
                option.Encoding = Encoding.GetEncoding("shift_jis");
                using (var zip = ZipFile.Read(srcPath, option))
                {
                    // All names are checked before anything is written. A single entry that
                    // resolves outside dstPath, such as ../x.txt, rejects the whole archive, and
                    // nothing is extracted.
                    foreach (var entry in zip)
                    {
                        if (!IsInsideDirectory(dstPath, entry.FileName))
                        {
                            LoggerWrap.Error(string.Format("展開先ディレクトリ外のエントリ: {0}", entry.FileName));
                            // Returning inside the using block still disposes the archive.
                            return false;
                        }
                    }

                    // The handler is attached only after validation, so subscribers see no events
                    // for a rejected archive.
                    zip.ExtractProgress += this.ExtractProgress;
                    // Files already at the destination are replaced without prompting.
                    zip.ExtractExistingFile = ExtractExistingFileAction.OverwriteSilently;
                    zip.ExtractAll(dstPath);
                }
            }
            catch (Exception ex)
            {
                LoggerWrap.Error(ex.Message, ex.StackTrace);
                var message = ex.Message;
                result = false;
            }

            return result;
        }

        /// <summary>
        /// バックアップ対象のZipファイルか判定を行う.
        /// </summary>
        /// <param name="srcPath">ファイルのパス</param>
        /// <returns>true:バックアップ対象のファイル false:バックアップ対象外のファイル</returns>
        public bool CheckZipFile(string srcPath)
        {
            // Starts false, so an empty archive or one that throws while being read is not treated
            // as a backup.
            var result = false;

            try
            {
                using (var zip = new ZipFile(srcPath, System.Text.Encoding.GetEncoding("shift_jis")))
                {
                    if (zip.Count != 0)
                    {
                        result = true;
                        foreach (var entry in zip)
                        {
                            var name = entry.FileName;
                            // Every entry must start with db/ and contain no .. segment when split
                            // on either slash. db/a.bin passes, while a.bin and db/../x fail. The
                            // first failing entry ends the loop.
                            if (!name.StartsWith("db/") || Array.IndexOf(name.Split('/', '\\'), "..") >= 0)
                            {
                                result = false;
                                break;
                            }
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                // Any exception while opening or reading the archive counts as not a backup.
                LoggerWrap.Error(ex.Message, ex.StackTrace);
                result = false;
            }

            return result;
        }

        /// <summary>
        /// エントリの展開先が指定ディレクトリ配下か判定を行う.
        /// </summary>
        /// <param name="baseDir">展開先のディレクトリ名</param>
        /// <param name="entryName">エントリ名</param>
        /// <returns>true:ディレクトリ配下 false:ディレクトリ外</returns>
        private static bool IsInsideDirectory(string baseDir, string entryName)
        {
            // Both paths are made absolute so relative destinations and .. segments inside entry
            // names are resolved before comparing.
            var basePath = Path.GetFullPath(baseDir);
            // The trailing separator stops a sibling folder from passing the prefix test. With
            // base C:\out\, the path C:\output\a.txt does not match, but without the separator it
            // would.
            if (!basePath.EndsWith(Path.DirectorySeparatorChar.ToString()))
            {
                basePath += Path.DirectorySeparatorChar;
            }

            // Base C:\out\ with entry sub/a.txt gives C:\out\sub\a.txt, which is inside. Entry
            // ../a.txt gives C:\a.txt, which is outside. An absolute entry name replaces the base
            // in Path.Combine and is judged the same way.
            var fullPath = Path.GetFullPath(Path.Combine(basePath, entryName));
            // Case is ignored, so C:\OUT\ and C:\out\ count as the same base.
            return fullPath.StartsWith(basePath, StringComparison.OrdinalIgnoreCase);
        }

        /// <summary>
        /// 圧縮時のネイティブの挙動をハンドルする.
        /// </summary>
        /// <param name="sender">オブジェクト</param>
        /// <param name="e">圧縮時のイベント情報</param>
        private void SaveProgress(object sender, SaveProgressEventArgs e)
        {
            // With no subscriber, the event is dropped and no cancel can be requested.
            if (this.progress == null)
            {
                return;
            }

            var args = new ProgressEventArgs();

            switch (e.EventType)
            {
                // 圧縮開始
                case ZipProgressEventType.Saving_Started:
                    {
                        args.EventType = ProgressEventType.Started;
                        args.Position = 0;
                        break;
                    }

                // 圧縮処理中(エントリ毎)
                case ZipProgressEventType.Saving_BeforeWriteEntry:
                    {
                        args.EventType = ProgressEventType.Processing;
                        // Per-entry events refresh the shared counters that byte-level events rely
                        // on. Before the third of 4 entries, EntriesSaved is 2, so Position is 100
                        // * 2 / 4 = 50.
                        this.totalEntryCount = e.EntriesTotal;
                        this.currectEntryCount = e.EntriesSaved;
                        args.Position = (long)(MaxPosition * (float)this.currectEntryCount / this.totalEntryCount);
                        break;
                    }

                // 圧縮処理中(各ファイル毎)
                case ZipProgressEventType.Saving_EntryBytesRead:
                    {
                        args.EventType = ProgressEventType.Processing;
                        var entryRatio = 0f;
                        if (this.totalEntryCount != 0)
                        {
                            entryRatio = 1f / this.totalEntryCount;
                        }

                        // The finished entries' share is added to the current entry's byte
                        // fraction, scaled to one entry. With 4 entries, 2 saved and 300 of 600
                        // bytes read, 100 * (0.25 * 0.5 + 0.5) = 62.5, which the cast truncates to
                        // 62.
                        args.Position = (long)(MaxPosition * ((entryRatio * e.BytesTransferred / e.TotalBytesToTransfer) + ((float)currectEntryCount / totalEntryCount)));
                        break;
                    }

                // 圧縮完了
                case ZipProgressEventType.Saving_Completed:
                    {
                        args.EventType = ProgressEventType.Completed;
                        args.Position = MaxPosition;
                        break;
                    }

                // After-entry events are not forwarded, so subscribers see no change until the
                // next entry begins.
                case ZipProgressEventType.Saving_AfterWriteEntry:
                    {
                        return;
                    }

                // Other library events are ignored and never reach subscribers.
                default:
                    {
                        return;
                    }
            }

            // Cancel is cleared before the call, so only a subscriber's explicit request counts.
            args.Cancel = false;
            this.progress(args);
            if (args.Cancel)
            {
                // e.Cancel asks the library to stop saving, and saveCancelled remembers the
                // request so Compress returns false.
                e.Cancel = true;
                this.saveCancelled = true;
            }
        }

        /// <summary>
        /// 解凍時のネイティブの挙動をハンドルする.
        /// </summary>
        /// <param name="sender">オブジェクト</param>
        /// <param name="e">解凍時のイベント情報</param>
        private void ExtractProgress(object sender, ExtractProgressEventArgs e)
        {
            if (this.progress == null)
            {
                return;
            }

            var args = new ProgressEventArgs();
            switch (e.EventType)
            {
                // 解凍中
                case ZipProgressEventType.Extracting_BeforeExtractEntry:
                // The position is recomputed from EntriesExtracted both before and after each
                // entry, which keeps the counters current for byte events.
                case ZipProgressEventType.Extracting_AfterExtractEntry:
                    {
                        args.EventType = ProgressEventType.Processing;
                        this.totalEntryCount = e.EntriesTotal;
                        this.currectEntryCount = e.EntriesExtracted;
                        args.Position = (long)(MaxPosition * (float)this.currectEntryCount / this.totalEntryCount);
                        break;
                    }

                // 解凍中(バイト数単位)
                case ZipProgressEventType.Extracting_EntryBytesWritten:
                    {
                        args.EventType = ProgressEventType.Processing;
                        var entryRatio = 0f;
                        if (this.totalEntryCount != 0)
                        {
                            entryRatio = 1f / this.totalEntryCount;
                        }

                        // Uses the same blend as SaveProgress: finished entries plus the current
                        // entry's written bytes, scaled to one entry's share of 100.
                        args.Position = (long)(MaxPosition * ((entryRatio * e.BytesTransferred / e.TotalBytesToTransfer) + ((float)currectEntryCount / totalEntryCount)));
                        break;
                    }

                // 解凍開始
                case ZipProgressEventType.Extracting_BeforeExtractAll:
                    {
                        args.EventType = ProgressEventType.Started;
                        args.Position = 0;
                        break;
                    }

                // 解凍終了
                case ZipProgressEventType.Extracting_AfterExtractAll:
                    {
                        args.EventType = ProgressEventType.Completed;
                        args.Position = MaxPosition;
                        break;
                    }

                // 解凍中(その他)
                case ZipProgressEventType.Extracting_ExtractEntryWouldOverwrite:
                    {
                        // This case reaches the forwarding code with EventType and Position left
                        // at their defaults, Started and 0.
                        break;
                    }

                default:
                    {
                        return;
                    }
            }

            args.Cancel = false;
            this.progress(args);
            if (args.Cancel)
            {
                // Setting e.Cancel asks the library to stop the extraction.
                e.Cancel = true;
            }
        }
    }
}
