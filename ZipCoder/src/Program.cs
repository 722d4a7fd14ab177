/*
 * Entry point that reads the command line, then either runs the work inside a progress form or
 * runs it directly with DotNetZipCoder, and maps the outcome to an exit code. The codes are 0 for
 * success, -1 for failure, missing paths or any escaped exception, and -2 when the direct path's
 * backup check rejects the archive.
 */
using System;
using System.Windows.Forms;
using ZipCoder.Utils;

namespace ZipCoder
{
    /// <summary>
    /// プログラムのメインクラス.
    /// </summary>
    public static class Program
    {
        /// <summary>
        /// 成功.
        /// </summary>
        private const int SUCCESS_CODE = 0;

        /// <summary>
        /// 失敗.
        /// </summary>
        private const int ERROR_CODE = -1;

        /// <summary>
        /// 不正な（バックアップファイルの内容でない）処理.
        /// </summary>
        private const int INJUSTICE_CODE = -2;

        /// <summary>
        /// メインメソッド.
        /// </summary>
        /// <returns>処理結果</returns>
        [STAThread]
        public static int Main()
        {
            var result = SUCCESS_CODE;

            Application.EnableVisualStyles();
            // Must run before the first window is created, otherwise Windows Forms throws.
            Application.SetCompatibleTextRenderingDefault(false);

            try
            {
                // コマンドライン引数を解析する
                var info = CmdLineInfo.ParseCommandLine();
                // A missing path ends the run with -1 before any work is done. This includes the
                // case where fewer than three arguments were given.
                if (string.IsNullOrEmpty(info.SrcPath) || string.IsNullOrEmpty(info.DstPath))
                {
                    return ERROR_CODE;
                }

                // 処理開始
                if (info.IsShowDialog)
                {
                    // プログレスダイアログを表示して処理を行う
                    var form = new FrmProgress(info);
                    Application.Run(form);
                    // Any DialogResult other than OK counts as failure.
                    result = form.DialogResult == DialogResult.OK ? SUCCESS_CODE : ERROR_CODE;
                }
                else
                {
                    // プログレスダイアログを表示しない場合はこちらで処理.
                    var ret = false;
                    var coder = new DotNetZipCoder();
                    // IsBackup affects only decompression here; compression ignores it.
                    if (info.IsCompress)
                    {
                        // 圧縮処理
                        ret = coder.Compress(info.SrcPath, info.DstPath);
                        result = ret ? SUCCESS_CODE : ERROR_CODE;
                    }
                    else
                    {
                        // バックアップフラグを持っている場合はチェックを行う
                        if (info.IsBackup)
                        {
                            // With the backup flag set, an archive with an entry outside db/ or
                            // with a .. segment is refused with -2 and never extracted.
                            if (!coder.CheckZipFile(info.SrcPath))
                            {
                                result = INJUSTICE_CODE;
                                return result;
                            }
                        }
                        
                        // 展開処理
                        ret = coder.Decompress(info.SrcPath, info.DstPath);
                        result = ret ? SUCCESS_CODE : ERROR_CODE;
                    }
                }
            }
            catch (System.Exception ex)
            {
                // Exceptions escaping the work are logged and turned into -1, so the process still
                // returns an exit code.
                LoggerWrap.Error(ex.Message, ex.StackTrace);
                result = ERROR_CODE;
            }

            return result;
        }
    }
}
