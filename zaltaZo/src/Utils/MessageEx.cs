/*
 * Shows message boxes owned by a form, titled with the product name from AppConfig. Both public
 * helpers go through ShowMessage and return true only when the user picks Yes; the question box
 * has Yes as its default button and the warning box has No.
 */
using System.Windows.Forms;

using zaltaZo.Config;

namespace zaltaZo.Utils
{
    /// <summary>
    /// メッセージに関するユーティリティ
    /// </summary>
    public class MessageEx
    {
        /// <summary>
        /// 共通メソッド
        /// </summary>
        protected DialogResult ShowMessage<T>(T obj
                                            , string msg
                                            , MessageBoxButtons buttons
                                            , MessageBoxIcon icon
                                            , MessageBoxDefaultButton defaultButton) where T : Form
        {
            // 破壊されていた場合は適当に返す
            if (obj.IsDisposed)
            {
                // A disposed owner skips the box; because OK is not Yes, both helpers then return
                // false.
                return DialogResult.OK;
            }

            // Passing the form as owner makes the box modal to that form.
            return MessageBox.Show(obj
                                    , msg
                                    , AppConfig.AppSettings.ProductName
                                    , buttons
                                    , icon
                                    , defaultButton);
        }

        /// <summary>
        /// 通常質問メッセージ
        /// </summary>
        /// <param name="msg">メッセージ</param>
        /// <returns>処理結果</returns>
        public bool ShowYesNoQuestionMessage<T>(T obj, string msg) where T : Form
        {
            return ShowMessage<T>(obj, msg, MessageBoxButtons.YesNo
                                          , MessageBoxIcon.Question
                                          , MessageBoxDefaultButton.Button1) == DialogResult.Yes;
        }

        /// <summary>
        /// 警告メッセージ
        /// </summary>
        /// <param name="msg">メッセージ</param>
        /// <returns>処理結果</returns>
        public bool ShowYesNoWarningMessage<T>(T obj, string msg) where T : Form
        {
            // Button2 is No, so pressing Enter on the warning box declines.
            return ShowMessage<T>(obj, msg, MessageBoxButtons.YesNo
                                          , MessageBoxIcon.Exclamation
                                          , MessageBoxDefaultButton.Button2) == DialogResult.Yes;
        }
    }
}
