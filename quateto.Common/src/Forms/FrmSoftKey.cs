/*
 * Shows the software keyboard as a floating window and relays its input requests to whoever owns
 * the window. The keyboard control is created in InitializeComponent and hosted in an ElementHost;
 * the constructor keeps a reference to it and subscribes a private handler to its request events.
 * Each of those handlers re-raises the matching public event of this form with the same arguments
 * and does nothing when nobody has subscribed, while WindowSizeChange is handled here by resizing
 * the host. The public Set and Change methods pass settings the other way, from the owner into the
 * keyboard, and closing the form raises CloseWindow.
 */
using System;
using System.ComponentModel;
using quateto.Common.Misc;
using quateto.Common.Properties;
using zaltaZo.Common.Utils;
using quateto.Common.Controls.Main.Sub.Elements;
using zaltaZo.Data.Entities;
using zaltaZo.Data.Enums;

namespace quateto.Common.Forms
{
    /// <summary>
    /// ソフトウェアキーボードフォーム
    /// </summary>
    public partial class FrmSoftKey : FrmBase
    {
        #region メンバ変数

        /// <summary>
        /// Points at the same instance as the designer field softKeybord1; it is assigned once in
        /// the constructor and never replaced, so every public method and subscription works on
        /// that one keyboard.
        /// </summary>
        private SoftKeybord _softKeybord;
        #endregion

        #region イベント
        /// <summary>
        /// カーソルセットリクエストイベント
        /// </summary>
        [Browsable(true)]
        public event CursorOfDirectionEventHandler CursorSetRequest;
        /// <summary>
        /// ウィンドウクローズイベント
        /// </summary>
        [Browsable(true)]
        public event CloseQueryWindowEventHandler CloseWindow;
        /// <summary>
        /// スコアセットリクエストイベント
        /// </summary>
        [Browsable(true)]
        public event ScoreSetRequestEventHandler ScoreSetRequest;
        /// <summary>
        /// 小数点つきスコアセットリクエストイベント
        /// </summary>
        [Browsable(true)]
        public event PointScoreSetRequestEventHandler PointScoreSetRequest;
        /// <summary>
        /// 最大点セットリクエストイベント
        /// </summary>
        [Browsable(true)]
        public event MaxScoreSetRequestEventHandler MaxScoreSetRequest;
        /// <summary>
        /// 評語セットリクエストイベント
        /// </summary>
        [Browsable(true)]
        public event GradeSetRequestEventHandler GradeSetRequest;
        /// <summary>
        /// スコアクリアリクエストイベント
        /// </summary>
        [Browsable(true)]
        public event ScoreClearRequestEventHandler ScoreClearRequest;
        /// <summary>
        /// 欠席セットリクエストイベント
        /// </summary>
        [Browsable(true)]
        public event AbsenteeSetRequestEventHandler AbsenteeSetRequest;
        /// <summary>
        /// 出席リクエストイベント
        /// </summary>
        [Browsable(true)]
        public event SyussekiSetRequestEventHandler SyussekiSetRequest;
        #endregion

        #region コンストラクタ

        /// <summary>
        /// コンストラクタ
        /// </summary>
        public FrmSoftKey()
        {
            // Must run first: it creates softKeybord1 and elementHost1, and before it softKeybord1
            // is still null, so the alias and subscriptions below depend on this call.
            InitializeComponent();
            //ソフトキーボードを設定
            _softKeybord = softKeybord1;
            //イベント登録
            _softKeybord.CursorSetRequest += uctlSoftKey_CursorSetRequest;
            _softKeybord.ScoreSetRequest += uctlSoftKey_ScoreSetRequest;
            _softKeybord.PointScoreSetRequest += uctlSoftKey_PointScoreSetRequest;
            // WindowSizeChange has no public counterpart on this form; it is consumed here to
            // resize the host instead of being forwarded.
            _softKeybord.WindowSizeChange += uctlSoftKey_WindowSizeChange;
            _softKeybord.AbsenteeSetRequest += uctlSoftKey_AbsenteeSetRequest;
            _softKeybord.MaxScoreSetRequest += uctlSoftKey_MaxScoreSetRequest;
            _softKeybord.ScoreClearRequest += uctlSoftKey_ScoreClearRequest;
            _softKeybord.GradeSetRequest += uctlSoftKey_GradeSetRequest;
            _softKeybord.SyussekiSetRequest += uctlSoftKey_SyussekiSetRequest;
            //フォームクローズイベント登録
            FormClosing += new System.Windows.Forms.FormClosingEventHandler(frmSoftKey_FormClosing);
        }
        #endregion

        #region publicメソッド

        /// <summary>
        /// The name goes straight to the keyboard control and this form keeps no copy, so what is
        /// shown is whatever was set last.
        /// </summary>
        public void SetJidoName(string jidoName)
        {
            _softKeybord.SetJidoName(jidoName);
        }
        public void SetKantenName(string kantenName)
        {
            _softKeybord.SetKantenName(kantenName);
        }
        public void SetTangenKantenName(string tangenName, string kantenName)
        {
            _softKeybord.SetTangenKantenName(tangenName, kantenName);
        }

        /// <summary>
        /// 評語ボタン、点数ボタンの色分けをする
        /// </summary>
        /// <param name="maxScore"></param>
        public void ChangeDefaultScoreButton(int maxScore)
        {
            // maxScore is forwarded untouched; no range check is made here.
            _softKeybord.ChangeDefaultScoreButton(maxScore);
        }
        /// <summary>
        /// イレギュラーなキーボード表示モードにする=>ただし入力中右テーブルによる変更がある
        /// </summary>
        /// <param name="mode"></param>
        public void SetSoftkeySetting(SOFTKEYBORD_MODE mode, bool isPoint)
        {
            // The mode change is sent first and the point-button change second, both to the same
            // keyboard instance.
            _softKeybord.ChangeSoftKeybordMode(mode);
            _softKeybord.ChangePointButton(isPoint);
        }
        /// <summary>
        /// カーソール移動パターン情報を外部から指示
        /// </summary>
        /// <param name="enableCursolMoves"></param>
        public void SetCurSorMoveInfo(CURSOR_MOVE[] enableCursolMoves)
        {
            // No null check is made here; the array reaches the keyboard control exactly as the
            // caller passed it.
            _softKeybord.SetCurSorMoveInfo(enableCursolMoves);
        }

        #endregion

        #region ソフトキーボードイベント処理

        /// <summary>
        /// ソフトキーボード画像変更　delegate
        /// </summary>
        /// <param name="height"></param>
        private void uctlSoftKey_WindowSizeChange(int height)
        {
            try
            {
                // The height comes from the keyboard control; only the host's height is changed,
                // and the width set in the designer stays as it is.
                elementHost1.Height = height;
            }
            catch (Exception err)
            {
                // All handlers in this region share this pattern: log the message and stack trace
                // as a warning, then rethrow with a bare throw so the original stack trace is kept
                // and the caller still sees the exception.
                LoggerWrap.Warning(err.Message, err.StackTrace);
                throw;
            }
        }

        /// <summary>
        /// ソフトキーボードイベント処理
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void uctlSoftKey_CloseWindow(object sender, CancelEventArgs e)
        {
            try
            {
                // The null check skips raising when no subscriber is attached, since invoking a
                // null event delegate would throw a NullReferenceException.
                if (CloseWindow != null)
                {
                    // The keyboard's CancelEventArgs is passed on as is, but with this form as the
                    // sender.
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
        /// WinForms raises this for every close of the form, including the title-bar close button
        /// and calls to Close.
        /// </summary>
        private void frmSoftKey_FormClosing(object sender, System.Windows.Forms.FormClosingEventArgs e)
        {
            try
            {
                if (CloseWindow != null)
                {
                    // FormClosingEventArgs derives from CancelEventArgs, so it fits the
                    // CloseWindow signature, and a subscriber setting Cancel to true stops the
                    // form from closing.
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
        /// カーソール移動リクエスト
        /// </summary>
        /// <param name="mode"></param>
        private void uctlSoftKey_CursorSetRequest(zaltaZo.Data.Enums.CURSOR_MOVE mode)
        {
            try
            {
                if (CursorSetRequest != null)
                {
                    // The direction value from the keyboard passes through unchanged.
                    this.CursorSetRequest(mode);
                }
            }
            catch (Exception err)
            {
                LoggerWrap.Warning(err.Message, err.StackTrace);
                throw;
            }
        }

        /// <summary>
        /// 欠席・非参加設定リクエスト
        /// </summary>
        /// <param name="enable"></param>
        private void uctlSoftKey_AbsenteeSetRequest(bool enable)
        {
            try
            {
                if (AbsenteeSetRequest != null)
                {
                    // enable is forwarded as is; this form keeps no absentee state of its own.
                    this.AbsenteeSetRequest(enable);
                }
            }
            catch (Exception err)
            {
                LoggerWrap.Warning(err.Message, err.StackTrace);
                throw;
            }
        }

        /// <summary>
        /// 評語リクエスト
        /// </summary>
        /// <param name="grade"></param>
        private void uctlSoftKey_GradeSetRequest(string grade)
        {
            try
            {
                if (GradeSetRequest != null)
                {
                    // The grade string is forwarded unchanged; null or empty strings are not
                    // filtered here.
                    this.GradeSetRequest(grade);
                }
            }
            catch (Exception err)
            {
                LoggerWrap.Warning(err.Message, err.StackTrace);
                throw;
            }
        }

        /// <summary>
        /// 最大点設定リクエスト
        /// </summary>
        private void uctlSoftKey_MaxScoreSetRequest()
        {
            try
            {
                if (MaxScoreSetRequest != null)
                {
                    // No value travels with this request; the subscriber gets only the
                    // notification.
                    this.MaxScoreSetRequest();
                }
            }
            catch (Exception err)
            {
                LoggerWrap.Warning(err.Message, err.StackTrace);
                throw;
            }
        }

        /// <summary>
        /// スコアクリアリクエスト
        /// </summary>
        private void uctlSoftKey_ScoreClearRequest()
        {
            try
            {
                if (ScoreClearRequest != null)
                {
                    this.ScoreClearRequest();
                }
            }
            catch (Exception err)
            {
                LoggerWrap.Warning(err.Message, err.StackTrace);
                throw;
            }
        }

        /// <summary>
        /// スコア設定リクエスト
        /// </summary>
        /// <param name="value"></param>
        /// <param name="score"></param>
        private void uctlSoftKey_ScoreSetRequest(bool value, int score)
        {
            try
            {
                if (ScoreSetRequest != null)
                {
                    // Both arguments pass through unchanged and the int score is not range-checked
                    // here.
                    this.ScoreSetRequest(value, score);
                }
            }
            catch (Exception err)
            {
                LoggerWrap.Warning(err.Message, err.StackTrace);
                throw;
            }
        }

        /// <summary>
        /// 少数点つきスコアの設定
        /// </summary>
        /// <param name="value"></param>
        /// <param name="scoref"></param>
        private void uctlSoftKey_PointScoreSetRequest(bool value, float scoref)
        {
            try
            {
                if (PointScoreSetRequest != null)
                {
                    // Float counterpart of the score request; scoref is neither rounded nor
                    // checked before forwarding.
                    this.PointScoreSetRequest(value, scoref);
                }
            }
            catch (Exception err)
            {
                LoggerWrap.Warning(err.Message, err.StackTrace);
                throw;
            }
        }

        /// <summary>
        /// 出欠記号セットリクエスト
        /// </summary>
        /// <param name="syussekiboCd"></param>
        private void uctlSoftKey_SyussekiSetRequest(int syussekiboCd)
        {
            try
            {
                if (SyussekiSetRequest != null)
                {
                    // The attendance code is an int passed through unchanged; its allowed values
                    // are not checked by this form.
                    this.SyussekiSetRequest(syussekiboCd);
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
