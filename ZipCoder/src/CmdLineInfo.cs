/*
 * Turns the process command line into run options: element 1 picks compress ("0") or decompress
 * ("1"), elements 2 and 3 are the source and destination paths, and later elements request a
 * backup check or a progress dialog. ParseCommandLine is the only place the properties get values
 * other than their defaults, because their setters are private. Any exception is logged, and the
 * partly filled result is still returned.
 */
using System.Linq;
using ZipCoder.Utils;

namespace ZipCoder
{
    /// <summary>
    /// コマンドラインの情報クラス.
    /// </summary>
    public class CmdLineInfo
    {
        private const string CompressFlag = "0";
        private const string DecompressFlag = "1";
        private const string BackupFlag = "0";
        private const string ShowDialogFlag = "/SHOW";
        private const string HideDialogFlag = "/HIDE";
        /// <summary>
        /// Indexes count from the executable path, which GetCommandLineArgs returns at position 0,
        /// so the first user argument is at index 1.
        /// </summary>
        private const int CompressFlagIndex = 1;
        private const int SrcPathIndex = 2;
        private const int DstPathIndex = 3;
        private const int BackupFlagIndex = 4;
        /// <summary>
        /// Four elements means the executable plus mode, source and destination. With fewer, every
        /// property keeps its default, and both paths stay empty.
        /// </summary>
        private const int MinCommandLineArgsCount = 4;

        /// <summary>
        /// コンストラクタ.
        /// </summary>
        public CmdLineInfo()
        {
            SrcPath = string.Empty;
            DstPath = string.Empty;
            IsCompress = true;
            IsShowDialog = false;
            IsBackup = false;
        }

        /// <summary>
        /// 読込元ファイル名/ディレクトリ名.
        /// </summary>
        public string SrcPath { get; private set; }

        /// <summary>
        /// 書込先ファイル名/ディレクトリ名.
        /// </summary>
        public string DstPath { get; private set; }

        /// <summary>
        /// 圧縮フラグ.
        /// </summary>
        public bool IsCompress { get; private set; }

        /// <summary>
        /// バックアップフラグ.
        /// </summary>
        public bool IsBackup { get; private set; }

        /// <summary>
        /// ダイアログの表示可否.
        /// </summary>
        public bool IsShowDialog { get; private set; }

        /// <summary>
        /// コマンドラインよりコマンドライン情報を生成.
        /// </summary>
        /// <returns>コマンドライン情報</returns>
        public static CmdLineInfo ParseCommandLine()
        {
            CmdLineInfo result = new CmdLineInfo();
            result.IsCompress = true;
            result.IsShowDialog = false;
            result.IsBackup = false;

            try
            {
                var args = System.Environment.GetCommandLineArgs();
                if (args.Count() >= MinCommandLineArgsCount)
                {
                    // 圧縮処理か展開処理かの判別
                    if (args[CompressFlagIndex].Equals(CompressFlag))
                    {
                        result.IsCompress = true;
                    }
                    else if (args[CompressFlagIndex].Equals(DecompressFlag))
                    {
                        result.IsCompress = false;
                    }
                    // A mode value other than "0" or "1" matches neither branch and leaves
                    // IsCompress at true, so the run compresses.
                    result.SrcPath = args[SrcPathIndex];
                    result.DstPath = args[DstPathIndex];

                    // The backup flag counts only when exactly one argument follows the
                    // destination and it equals "0". The early return then skips the dialog loop.
                    // For example, "1 a.zip out 0" sets IsBackup, while "1 a.zip out 0 /SHOW"
                    // leaves it false and shows the dialog.
                    if (args.Count() == MinCommandLineArgsCount + 1 && args[BackupFlagIndex].Equals(BackupFlag))
                    {
                        result.IsBackup = true;
                        return result;
                    }

                    // プログレス画面表示
                    for (int i = MinCommandLineArgsCount; i < args.Count(); ++i)
                    {
                        // Each argument from index 4 on is compared exactly and case-sensitively.
                        // When both /SHOW and /HIDE appear, the later one wins, and anything else
                        // is ignored.
                        if (args[i].Equals(ShowDialogFlag))
                        {
                            result.IsShowDialog = true;
                        }
                        else if (args[i].Equals(HideDialogFlag))
                        {
                            result.IsShowDialog = false;
                        }
                    }
                }
            }
            catch (System.Exception ex)
            {
                LoggerWrap.Error(ex.Message, ex.StackTrace);
            }

            return result;
        }
    }
}
