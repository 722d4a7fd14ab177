/*
 * Base form that other forms derive from. The constructor runs the designer setup and hooks Load,
 * which calls two virtual hooks in fixed order: custom component setup, then data loading. Modal
 * message helpers funnel into ShowMessage, which skips the dialog on a disposed form. Non-modal
 * notifications funnel into ShowNotifyMessage, which shows an Infragistics tooltip anchored to the
 * hidden designer label, using a manager created on first use. SetUserControlToPanel swaps one
 * CtrlBase into a panel and disposes whatever else the panel held.
 */
using quateto.Common.Controls;
using zaltaZo.Common.Utils;
using Infragistics.Win;
using Infragistics.Win.UltraWinToolTip;
using System;
using System.Windows.Forms;
using zaltaZo.Config;

namespace quateto.Common.Forms {
    /// <summary>
    /// 基底フォームです。
    /// </summary>
    public partial class FrmBase : Form {

        #region コントロールボックスの有効化
        /// <summary>
        /// 閉じるボタンの表示有無を設定を行う。
        /// </summary>
        [System.ComponentModel.DefaultValue(typeof(bool), "false")]
        [System.ComponentModel.Description("閉じるボタン表示設定")]
        [System.ComponentModel.Browsable(true)]
        [System.ComponentModel.Category("コントロールボックス")]
        public bool CloseButton {
            // Auto-property, so it starts false, matching the DefaultValue attribute. It is read
            // only once, in InitializeCustomComponent during Load, so changing it after the form
            // has loaded does not restore or remove the menu entry.
            get;
            set;
        }
        #endregion

        /// <summary>
        /// Field initializer, so GetInstance runs for every form instance before the constructor
        /// body and before InitializeComponent.
        /// </summary>
        protected zaltaZo.Data.AppCache _hanamaruCache = zaltaZo.Data.AppCache.GetInstance();

        /// <summary>
        /// <see cref="hanamaru.Common.Forms.FrmBase"/> を生成する。
        /// </summary>
        public FrmBase() {

            // Start and end markers bracket only the designer initialization and the Load
            // subscription, not the Load work itself.
            LoggerWrap.Analyze(PerformanceEnum.Load, "FrmBase_Constructor_S");

            // デザイナー初期化メソッドコール
            InitializeComponent();

            // Loadイベント加入
            this.Load += FrmBase_Load;
            LoggerWrap.Analyze(PerformanceEnum.Load, "FrmBase_Constructor_E");
        }

        /// <summary>
        /// Order matters: custom components are set up before data is loaded. Subclasses overriding
        /// InitializeCustomComponent must call the base version, or the system-menu adjustment is
        /// skipped.
        /// </summary>
        private void FrmBase_Load(object sender, EventArgs e) {
            this.InitializeCustomComponent();
            this.InitializeLoadData();
        }

        /// <summary>
        /// カスタムコンポーネントの初期化
        /// </summary>
        protected virtual void InitializeCustomComponent() {
            // Runs during Load, after the window handle exists. When CloseButton is false, it
            // removes the entry with command id 0xF060 from the window's system menu.
            if (!CloseButton) {
                IntPtr handle = Win32API.System.GetSystemMenu(this.Handle, 0);
                Win32API.System.RemoveMenu(handle, 0xF060, 0);
            }
        }

        /// <summary>
        /// データ初期化取得処理
        /// </summary>
        protected virtual void InitializeLoadData() {
        }

        /// <summary>
        /// コントロールをパネルに追加する。
        /// </summary>
        /// <typeparam name="T"></typeparam>
        /// <param name="targetPanel">ターゲットパネル。</param>
        /// <param name="control">コントロール。</param>
        /// <param name="docStyle">ドックスタイル。</param>
        protected void SetUserControlToPanel<T>(Panel targetPanel, T control, DockStyle docStyle) where T : CtrlBase {

            // Dock is set before the control is added, so the first layout after ResumeLayout
            // already uses it.
            control.Dock = docStyle;

            //サスペンド
            targetPanel.SuspendLayout();

            //パネルにコントロールを追加
            targetPanel.Controls.Add(control);

            //残りのパネルのコントロールを全て削除し、破棄する
            for (int i = targetPanel.Controls.Count, j = 0; j < i; j++) {
                // The newly added control sits last, so index 0 is repeatedly removed and disposed
                // until it reaches the front. For example, [A,B] plus C gives count 3: A is
                // removed, then B, then C is at index 0 and is kept.
                if (targetPanel.Controls[0].Equals(control) == false) {
                    Control removed = targetPanel.Controls[0];
                    targetPanel.Controls.RemoveAt(0);
                    removed.Dispose();
                }
            }

            //再開
            targetPanel.ResumeLayout();
        }

        /// <summary>
        /// メッセージを表示する。
        /// </summary>
        /// <param name="msg">メッセージ。</param>
        /// <param name="buttons">メッセージボックスボタン。</param>
        /// <param name="icon">メッセージアイコン。</param>
        /// <param name="defaultButton">デフォルトボタン。</param>
        /// <returns>表示結果。</returns>
        protected DialogResult ShowMessage(string msg, MessageBoxButtons buttons
            , MessageBoxIcon icon, MessageBoxDefaultButton defaultButton) {
            // 破棄されている場合はOKを返却して終了。
            if (this.IsDisposed == true) {
                // A disposed form cannot own a dialog, so OK is returned without showing anything.
                // Callers comparing against Yes therefore see "no".
                return DialogResult.OK;
            }

            return ShowMessage(msg, Application.ProductName, buttons, icon, defaultButton);
        }

        /// <summary>
        /// メッセージを表示する。
        /// </summary>
        /// <param name="msg">メッセージ。</param>
        /// <param name="title">ダイアログのタイトル</param>
        /// <param name="buttons">メッセージボックスボタン。</param>
        /// <param name="icon">メッセージアイコン。</param>
        /// <param name="defaultButton">デフォルトボタン。</param>
        /// <returns>表示結果。</returns>
        protected DialogResult ShowMessage(string msg, string title, MessageBoxButtons buttons
            , MessageBoxIcon icon, MessageBoxDefaultButton defaultButton) {
            // 破棄されている場合はOKを返却して終了。
            if (this.IsDisposed == true) {
                return DialogResult.OK;
            }

            // The form is passed as owner, so the box is modal to this window.
            return MessageBox.Show(this, msg, title, buttons, icon, defaultButton);
        }

        /// <summary>
        /// 情報メッセージを表示する。
        /// </summary>
        /// <param name="msg">メッセージフォーマット。</param>
        public void ShowInformationMessage(string msg) {
            this.ShowMessage(
                msg,
                MessageBoxButtons.OK,
                MessageBoxIcon.Information,
                MessageBoxDefaultButton.Button1);
        }

        /// <summary>
        /// 情報メッセージを表示する。
        /// </summary>
        /// <param name="msg">メッセージフォーマット。</param>
        /// <param name="title">ダイアログのタイトル</param>
        public void ShowInformationMessage(string msg, string title) {
            this.ShowMessage(
                msg,
                title,
                MessageBoxButtons.OK,
                MessageBoxIcon.Information,
                MessageBoxDefaultButton.Button1);
        }

        /// <summary>
        /// 警告メッセージを表示する。
        /// </summary>
        /// <param name="msg">メッセージフォーマット。</param>
        public void ShowWarningMessage(string msg) {
            this.ShowMessage(
                msg,
                MessageBoxButtons.OK,
                MessageBoxIcon.Warning,
                MessageBoxDefaultButton.Button1);
        }

        /// <summary>
        /// エラーメッセージを表示する。
        /// </summary>
        /// <param name="msg">メッセージフォーマット。</param>
        public void ShowErrorMessage(string msg) {
            this.ShowMessage(
                msg,
                MessageBoxButtons.OK,
                MessageBoxIcon.Error,
                MessageBoxDefaultButton.Button1);
        }

        /// <summary>
        /// YesNoメッセージを表示する。
        /// </summary>
        /// <param name="msg">メッセージフォーマット。</param>
        /// <returns>Yesの場合はtrue。Noの場合はfalse。</returns>
        public bool ShowYesNoMessage(string msg) {
            // Button2 makes No the default. Because a disposed form yields OK, this returns false
            // in that case, the same as choosing No.
            return this.ShowMessage(
                msg,
                MessageBoxButtons.YesNo,
                MessageBoxIcon.Question,
                MessageBoxDefaultButton.Button2) == DialogResult.Yes ? true : false;
        }

        /// <summary>
        /// YesNoメッセージを表示する。
        /// </summary>
        /// <param name="msg">メッセージフォーマット。</param>
        /// <param name="title">ダイアログのタイトル</param>
        /// <returns>Yesの場合はtrue。Noの場合はfalse。</returns>
        public bool ShowYesNoMessage(string msg, string title) {
            return this.ShowMessage(
                msg,
                title,
                MessageBoxButtons.YesNo,
                MessageBoxIcon.Question,
                MessageBoxDefaultButton.Button2) == DialogResult.Yes ? true : false;
        }

        /// <summary>
        /// 例外発生時のエラーメッセージ（管理者用）を表示する。
        /// </summary>
        /// <param name="e">エラー。</param>
        public void ShowExceptionMessage(Exception e) {
            // The fixed header, the exception message and the stack trace are shown as an error
            // notification tooltip rather than a modal box.
            string msg = "ご迷惑をお掛けして、申し訳ございません。\n";
            msg += "予期しないエラーが発生しました。システム管理者に連絡してください。\n";
            msg += "エラーの詳細情報は以下の通りです。\n\n";

            msg += e.Message + "\n";
            msg += e.StackTrace;

            this.ShowNotifyErrorMessage(msg);
        }

        //通知メッセージの形式
        delegate void ShowNotifyMessageDelegate(string msg, ToolTipImage image);

        /// <summary>
        /// 通知メッセージを表示する。
        /// </summary>
        /// <param name="msg">メッセージ。</param>
        /// <param name="image">画像種別。</param>
        protected void ShowNotifyMessage(string msg, ToolTipImage image) {
            //フォームが破棄されている場合は表示を行わない
            if (IsDisposed == true) {
                return;
            }

            // Invoke runs the body on the thread that owns the form, so background threads can
            // call this. The tooltip info for the hidden label is created once and reused, and the
            // form's current Text becomes the title.
            this.Invoke(new ShowNotifyMessageDelegate((message, toolImage) => {
                UltraToolTipInfo tip = this.GetultlTipManager().GetUltraToolTip(lbToolChip);
                if (tip == null) {
                    tip = new UltraToolTipInfo();
                    this.GetultlTipManager().SetUltraToolTip(lbToolChip, tip);
                }
                string ttl = Text;
                tip.ToolTipImage = toolImage;
                tip.ToolTipTitle = ttl;
                tip.ToolTipText = message;
                this.GetultlTipManager().ShowToolTip(lbToolChip);
            }), msg, image);
        }

        /// <summary>
        /// 通知情報メッセージを表示する。
        /// </summary>
        /// <param name="msg">メッセージフォーマット。</param>
        protected void ShowNotifyInformationMessage(string msg) {
            this.ShowNotifyMessage(msg, ToolTipImage.Info);
        }

        /// <summary>
        /// 通知警告メッセージを表示する。
        /// </summary>
        /// <param name="msg">メッセージフォーマット。</param>
        protected void ShowNotifyWarningMessage(string msg) {
            this.ShowNotifyMessage(msg, ToolTipImage.Warning);
        }

        /// <summary>
        /// 通知エラーメッセージを表示する。
        /// </summary>
        /// <param name="msg">メッセージフォーマット。</param>
        protected void ShowNotifyErrorMessage(string msg) {
            this.ShowNotifyMessage(msg, ToolTipImage.Error);
        }

        /// <summary>
        /// 通知メッセージを非表示にする。
        /// </summary>
        protected void HideNotifyMessage() {
            this.GetultlTipManager().HideToolTip();
        }

        /// <summary>
        /// ツールチップマネージャを取得する。
        /// </summary>
        /// <returns>ツールチップマネージャ。</returns>
        private UltraToolTipManager GetultlTipManager() {
            // Lazy creation. The manager is registered in components, creating the container if
            // needed, so the designer Dispose also disposes it. The field is typed object, so
            // every access goes through this method.
            if (this.ultlTipManager == null) {
                if (this.components == null) {
                    this.components = new System.ComponentModel.Container();
                }
                UltraToolTipManager toolTipManager = new UltraToolTipManager(this.components);
                toolTipManager.ContainingControl = this;
                toolTipManager.DisplayStyle = ToolTipDisplayStyle.Office2007;

                this.ultlTipManager = toolTipManager;
            }

            // Always the same instance after the first call.
            return (this.ultlTipManager as UltraToolTipManager);
        }
    }
}
