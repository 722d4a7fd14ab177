/*
 * Shows a window that hosts a TuutiBunrei control and relays its requests to the owner of the
 * window. The constructor builds the control from the given settings, adds it to the form and
 * subscribes to its events. A chosen text is re-raised as PastTuutiBunreiSetRequest, and a close
 * request from the control, from the close button or from the form itself is re-raised as
 * CloseWindow. Exceptions in any handler are logged as warnings and rethrown.
 */
using System;
using System.ComponentModel;
using quateto.Common.Properties;
using quateto.Common.Misc;
using zaltaZo.Common.Utils;
using quateto.Common.Controls.Main.Sub.Elements;
using quateto.Common.Controls.Main.Other;
using Infragistics.Win;
using zaltaZo.Data.Entities;

namespace quateto.Common.Forms
{
    /// <summary>
    /// 通知文例画面
    /// </summary>
    public partial class FrmTuutiBunrei : FrmBase
    {
        #region メンバ変数
        /// <summary>
        /// Created in the constructor from the setting passed in, not by the designer, so it exists
        /// only once the constructor has run.
        /// </summary>
        private TuutiBunrei _uctlBunrei;
        #endregion

        #region イベント
            /// <summary>
            /// ウィンドウクローズ通知
            /// </summary>
            [Browsable(true)]
            public event CloseQueryWindowEventHandler CloseWindow;
            /// <summary>
            /// 過去通知選択イベント
            /// </summary>
            [Browsable(true)]
            public event BunreiSetRequestEventHandler PastTuutiBunreiSetRequest;
        #endregion

        #region コンストラクタ
        /// <summary>
        /// コンストラクタ
        /// </summary>
        public FrmTuutiBunrei(CurrentSettingValues setting)
        {
            // Creates ubtnClose, which the constructor subscribes to further down, so this call
            // has to come before that subscription.
            InitializeComponent();
            //コントロールを作成し、フォーム子要素に設定
            _uctlBunrei = new TuutiBunrei(setting);
            //フォームをいったん隠す
            this.SuspendLayout();
            //コントロールを設定
            this.Controls.Add(this._uctlBunrei);
            //フォーム表示
            this.ResumeLayout(false);
            //閉じるボタンイベント登録
            this.ubtnClose.Click += new System.EventHandler(ubtnClose_Click);
            //イベント登録
            _uctlBunrei.PasetTuutiBunreiSetRequest += uctlTuutiBunrei_PastTuutiBunreiSetRequest;
            // A close request from the control takes the same path as the close button: notify
            // CloseWindow subscribers, then call Close.
            _uctlBunrei.CloseWindow += uctlTuutiBunrei_CloseWindow;
            //フォームクローズイベント登録
            FormClosing += new System.Windows.Forms.FormClosingEventHandler(frmTuutiBunrei_FormClosing);
        }
        #endregion

        #region フォームイベント

        /// <summary>
        /// 閉じるボタンイベント
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void ubtnClose_Click(object sender, EventArgs e)
        {
            try
            {
                // A new CancelEventArgs is built because a button click carries no cancel
                // arguments to forward; its Cancel starts as false.
                CancelEventArgs ce = new CancelEventArgs();
                if (CloseWindow != null)
                {
                    this.CloseWindow(this, ce);
                }
                Close();
            }
            catch (Exception err)
            {
                // Logged as a warning, then rethrown with a bare throw so the original stack trace
                // is kept.
                LoggerWrap.Warning(err.Message, err.StackTrace);
                throw;
            }
        }

        /// <summary>
        /// コントロールからのウィンドウクローズ通知イベント
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void uctlTuutiBunrei_CloseWindow(object sender, CancelEventArgs e)
        {
            try
            {
                if (CloseWindow != null)
                {
                    this.CloseWindow(this, e);
                }
                Close();
            }
            catch (Exception err)
            {
                LoggerWrap.Warning(err.Message, err.StackTrace);
                throw;
            }
        }

        /// <summary>
        /// フォームからのウィンドウクローズ通知イベント
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void frmTuutiBunrei_FormClosing(object sender, System.Windows.Forms.FormClosingEventArgs e)
        {
            try
            {
                if (CloseWindow != null)
                {
                    // The FormClosingEventArgs is passed on as is, so a subscriber setting Cancel
                    // to true keeps the form open.
                    this.CloseWindow(this, e);
                }
            }
            catch (Exception err)
            {
                LoggerWrap.Warning(err.Message, err.StackTrace);
                throw;
            }
        }

        /// <summary>
        /// 過去通知設定イベント
        /// </summary>
        /// <param name="bunrei"></param>
        private void uctlTuutiBunrei_PastTuutiBunreiSetRequest(string bunrei)
        {
            try
            {
                if (PastTuutiBunreiSetRequest != null)
                {
                    // The text selected in the control is forwarded unchanged.
                    this.PastTuutiBunreiSetRequest(bunrei);
                }
            }
            catch (Exception err)
            {
                LoggerWrap.Warning(err.Message, err.StackTrace);
                throw;
            }
        }

        #endregion
    }
}
