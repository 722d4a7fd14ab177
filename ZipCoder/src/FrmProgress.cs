/*
 * Runs a compression or an extraction on a BackgroundWorker behind a small fixed dialog with a
 * message and a progress bar. The constructor picks the message from the command-line info, Shown
 * starts the worker, DoWork runs the coder and forwards its progress, ProgressChanged moves the
 * bar, and RunWorkerCompleted logs any error, sets DialogResult and closes the form.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using ZipCoder.Utils;

namespace ZipCoder
{
    /// <summary>
    /// 圧伸処理のプログレスダイアログ.
    /// </summary>
    public partial class FrmProgress : Form
    {
        /// <summary>
        /// コマンドライン情報.
        /// </summary>
        private readonly CmdLineInfo info;

        /// <summary>
        /// コンストラクタ.
        /// </summary>
        /// <param name="info">コマンドライン情報</param>
        public FrmProgress(CmdLineInfo info)
        {
            InitializeComponent();
            this.info = info;
            this.lblMessage.Text = info.IsCompress ? "圧縮しています..." : "展開しています...";
        }

        /// <summary>
        /// 表示後に圧伸処理を開始する.
        /// </summary>
        private void FrmProgress_Shown(object sender, EventArgs e)
        {
            // Starting from Shown rather than the constructor means the work begins only once the
            // dialog is on screen.
            this.worker.RunWorkerAsync();
        }

        /// <summary>
        /// 圧伸処理（バックグラウンド）.
        /// </summary>
        private void Worker_DoWork(object sender, DoWorkEventArgs e)
        {
            var coder = new DotNetZipCoder();
            // Position is clamped to 0–100 because the bar keeps its default range; for example
            // 130 is sent as 100 and -5 as 0.
            coder.Progress += (args) => this.worker.ReportProgress((int)Math.Max(0, Math.Min(100, args.Position)));
            e.Result = this.info.IsCompress
                ? coder.Compress(this.info.SrcPath, this.info.DstPath)
                : coder.Decompress(this.info.SrcPath, this.info.DstPath);
        }

        /// <summary>
        /// 進捗の表示.
        /// </summary>
        private void Worker_ProgressChanged(object sender, ProgressChangedEventArgs e)
        {
            this.progressBar.Value = e.ProgressPercentage;
        }

        /// <summary>
        /// 処理終了：成功時はOKを設定して閉じる.
        /// </summary>
        private void Worker_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            if (e.Error != null)
            {
                LoggerWrap.Error(e.Error.Message, e.Error.StackTrace);
            }

            // e.Result is read only when e.Error is null, because && stops first; a thrown
            // exception or a false return gives Abort.
            this.DialogResult = e.Error == null && (bool)e.Result ? DialogResult.OK : DialogResult.Abort;
            this.Close();
        }
    }
}
