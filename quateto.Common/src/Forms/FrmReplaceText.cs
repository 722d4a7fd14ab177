/*
 * Topmost dialog that reads a search string and a replacement and passes them to subscribers
 * through events; it replaces no text itself. Replace raises ReplaceSetRequest with both texts;
 * Replace All raises AllReplaceSetRequest, whose handler can write a count back through a ref
 * argument, and then raises ShowAllReplaceResult with that count. The Youroku button raises
 * ShowYourokuAllReplace and hides the dialog instead of closing it. Closing raises CloseWindow.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using quateto.Common.Utils;
using quateto.Common.Misc;
using zaltaZo.Common.Utils;

namespace quateto.Common.Forms
{
    /// <summary>
    /// 文字列置換画面
    /// </summary>
    public partial class FrmReplaceText : FrmBase
    {
        /// <summary>
        /// Browsable(true) makes these events show in the designer's property grid.
        /// </summary>
        [Browsable(true)]
        public event CloseQueryWindowEventHandler CloseWindow;
        [Browsable(true)]
        public event ReplaceRequestEventHandler ReplaceSetRequest;
        [Browsable(true)]
        public event AllReplaceRequestEventHandler AllReplaceSetRequest;
        [Browsable(true)]
        public event ShowAllReplaceResultEventHandler ShowAllReplaceResult;
        [Browsable(true)]
        public event ShowYourokuAllReplaceEventHandler ShowYourokuAllReplace;

        #region コンストラクタ

        /// <summary>
        /// コンストラクタ
        /// </summary>
        public FrmReplaceText()
        {
            // 画面設計時のInitializeComponentメソッド又はデザイナで
            // 作成したコンポーネントの初期化を行う
            InitializeComponent();

            //フォームのイベントを登録
            this.utbClose.Click += ubtnClose_Click;
            this.utbReplace.Click += ubtnReplace_Click;
            this.utbAllReplace.Click += ubtnAllReplace_Click;
            this.utbYourokuIkkatsuReplace.Click += new System.EventHandler(this.utbYourokuIkkatsuReplace_Click);
            this.FormClosing += new FormClosingEventHandler(frmReplaceText_FormClosing);

            // Keeps the dialog above other windows while the user edits the text that the events
            // act on.
            this.TopMost = true;
        }
        #endregion

        #region 「閉じる」ボタン、イベント
        /// <summary>「閉じる」ボタンクリック</summary>
        private void ubtnClose_Click(Object sender, EventArgs e)
        {
            try
            {
                // Close below runs whatever a handler does with these args; only the Cancel on the
                // FormClosing args can keep the form open.
                var args = new System.ComponentModel.CancelEventArgs();
                if (CloseWindow != null)
                {
                    CloseWindow(this, args);
                }
                this.Close();
            }
            catch (Exception ex)
            {
                LoggerWrap.Warning(ex.Message, ex.StackTrace);
                // Logged and rethrown, while the replace buttons only log.
                throw;
            }
        }

        /// <summary>
        /// フォームイベント_フォームクローズ
        /// </summary>
        /// <param name="sender">イベント発生オブジェクト</param>
        /// <param name="e">イベントデータ</param>
        private void frmReplaceText_FormClosing(object sender, FormClosingEventArgs e)
        {
            try
            {
                if (CloseWindow != null)
                {
                    // Gets the real FormClosingEventArgs, so a subscriber that sets Cancel stops
                    // the form from closing.
                    CloseWindow(this, e);
                }
            }
            catch (Exception ex)
            {
                LoggerWrap.Warning(ex.Message, ex.StackTrace);
                throw;
            }
        }
        #endregion

        #region 「置換」ボタン、イベント
        /// <summary>「置換」ボタンクリック</summary>
        private void ubtnReplace_Click(Object sender, EventArgs e)
        {
            try
            {
                string beforeReplaceText = this.ultBeforeReplaceText.Text;
                string afterReplaceText = this.ultAfterReplaceText.Text;

                if (ReplaceSetRequest != null)
                {
                    ReplaceSetRequest(beforeReplaceText, afterReplaceText);
                }
            }
            catch (Exception ex)
            {
                // Errors are logged only, and the dialog stays open for another try.
                LoggerWrap.Warning(ex.Message, ex.StackTrace);
            }
        }
        #endregion

        #region 「すべて置換」ボタン、イベント
        /// <summary>「すべて置換」ボタンクリック</summary>
        private void ubtnAllReplace_Click(Object sender, EventArgs e)
        {
            try
            {
                string beforeReplaceText = this.ultBeforeReplaceText.Text;
                string afterReplaceText = this.ultAfterReplaceText.Text;
                // Starts at 0, so with no subscriber the reported count is 0.
                int replaceCnt = 0;

                if (AllReplaceSetRequest != null)
                {
                    this.AllReplaceSetRequest(beforeReplaceText, afterReplaceText, ref replaceCnt);

                }
                // Runs even when AllReplaceSetRequest has no subscriber, and reports whatever
                // count the handler left.
                this.ShowAllReplaceResult(replaceCnt);
            }
            catch (Exception ex)
            {
                LoggerWrap.Warning(ex.Message, ex.StackTrace);
            }
        }
        #endregion


        #region 「要録用一括置換」ボタン、イベント

        /// <summary>
        /// 「要録用一括置換」ボタンイベント
        /// </summary>
        /// <param name="sender">送信者</param>
        /// <param name="e">イベントデータ</param>
        private void utbYourokuIkkatsuReplace_Click(object sender, EventArgs e)
        {
            try
            {
                this.ShowYourokuAllReplace();

                // Hide keeps the form instance and its entered texts, and unlike Close it does not
                // raise FormClosing.
                this.Hide();
            }
            catch (Exception ex)
            {
                LoggerWrap.Warning(ex.Message, ex.StackTrace);
            }
        }
        #endregion
    }
}
