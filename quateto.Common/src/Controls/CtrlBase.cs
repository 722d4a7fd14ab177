/*
 * Provides the shared base for controller user controls hosted in a workspace panel: message
 * dialogs, bookmark records kept in the application cache, printer and report page settings, a
 * report preview swapped into a panel, and a set of helper windows (soft key pad, phrase list,
 * format designer, text replace, bulk replace, custom phrase insert). Each helper window is
 * created on its first Show call and stored in a field, then wired to virtual handlers that are
 * empty here and meant to be overridden by derived controls. A window is released either by a
 * Close method or by its own close-event handler; both unhook the events and clear the field, so
 * the next Show builds a fresh window. Preview methods hide a panel's existing children, dock a
 * preview control over them and call back into OnRePreviewRequest when a re-render is requested.
 * Most helpers log failures and rethrow them, either unchanged or wrapped in ApplicationException.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Printing;
using System.Linq;
using System.Windows.Forms;
using quateto.Common.Forms;
using quateto.Common.Misc;
using zaltaZo.Common.Utils;
using zaltaZo.Config;
using zaltaZo.Data;
using zaltaZo.Data.Entities;
using zaltaZo.Data.Enums;
using Infragistics.Win;

using GrapeCity.ActiveReports;
using GrapeCity.ActiveReports.Document;
using GrapeCity.ActiveReports.Viewer.Win;

using PageSettings = System.Drawing.Printing.PageSettings;

namespace quateto.Common.Controls
{
    /// <summary>
    /// workspace上で動作するコントローラー ユーザーコントロールクラスの基底クラスです。
    /// <see cref="System.Windows.Forms.UserControl"/>を継承します。
    /// </summary>
    /// <remarks>
    /// すべてのworkspace上のコントローラーユーザーコントロールクラスを派生させるベースとなる
    /// 基本的な操作を提供します。
    /// </remarks>
    public class CtrlBase : UserControl
    {
        /// <summary><see cref="_previewControl"/>のプロパティです。</summary>
        private Preview.Preview _previewControl;

        /// <summary><see cref="_tuutiBunreiWindow"/>のプロパティです。</summary>
        private FrmTuutiBunrei _tuutiBunreiWindow;

        /// <summary><see cref="_softKeyWindow"/>のプロパティです。</summary>
        protected FrmSoftKey _softKeyWindow;

        /// <summary><see cref="_quatetoCache"/>のプロパティです。</summary>
        protected AppCache _quatetoCache;

        /// <summary><see cref="_tuutiSyoshikiDesignerWindow"/>のプロパティです。</summary>
        private FrmTuutiDesigner _tuutiSyoshikiDesignerWindow;

        /// <summary>置換え文字列ウィンドウのプロパティです。</summary>
        private FrmReplaceText replaceTextWindow;

        /// <summary><see cref="insertCustomBunreiWindow"/>のプロパティです。</summary>
        private FrmInsertCustomBunrei insertCustomBunreiWindow;

        /// <summary><see cref="FrmYourokuIkkatsuReplaceText"/>のプロパティです。</summary>
        private FrmYourokuIkkatsuReplaceText yourokuIkkatsuReplaceText;

        /// <summary>設定データdso</summary>
        protected ConfigDataSource _configDataDso;

        /// <summary>デザイナのコンポーネント</summary>
        private System.ComponentModel.IContainer components;

        /// <summary>印刷ドキュメント</summary>
        private PrintDocument printDocument;

        /// <summary><see cref="InterruptMode"/>のプロパティです。</summary>
        public bool InterruptMode { get; set; }

        /// <summary>
        /// ユーザーコントロールのコンストラクタです。
        /// </summary>
        /// <remarks>
        /// ユーザーコントロールのバージョン情報を設定し、
        /// キャッシュを取得します。
        /// </remarks>
        public CtrlBase()
            : base()
        {
            // The designer setup creates the PrintDocument that GetDefaultPageSettings reads, so
            // it has to run before any print-setting call is made on this control.
            this.InitializeComponent();

            // Every cache-based member (Validate, SetBookmarkPage, GetBookmarkPage) dereferences
            // this field, so it must be assigned here in the constructor before any of them can be
            // called.
            _quatetoCache = zaltaZo.Data.AppCache.GetInstance();
        }

        /// <summary>
        /// 画面項目を初期化します。
        /// 画面表示時に aiNavi から呼ばれるメソッドです。
        /// </summary>
        /// <remarks>
        /// コントローラーユーザーコントロール
        /// 画面ごとに、キャッシュから前回終了時の値を読込み、表示する処理を行います。
        /// <see cref="zaltaZo.Data.AppCache.AppRecodeData"/>で値を取得し、適宜コントロールに値を反映させます。
        /// </remarks>
        public virtual void InitializeControl()
        {
        }

        /// <summary>
        /// コントロールの持つデータが正当であるかチェックを行います。
        /// 各ビューへの移動および帳票の印刷の際に aiNavi から呼ばれるメソッドです。
        /// </summary>
        /// <remarks>
        /// 各ビューへの移動および帳票の印刷の際に呼ばれます。
        /// エラーがあった場合、falseを返し、メッセージ表示を行います。
        /// </remarks>
        /// <returns> 持つデータがすべて正当であれば true 、不当であれば false 。</returns>
        public virtual bool Validate()
        {
            // The base marks the shared cache as validated and accepts everything, so a derived
            // control that does not override Validate never reports invalid data.
            this._quatetoCache.IsValidate = true; // 基本的にバリデートは成功しているものとみなす
            return true;
        }

        /// <summary>
        /// 編集フラグを更新します。
        /// XAMLで構築している各ビューへ移動の直前に Main から呼ばれるメソッドです。
        /// 編集が行われている場合に true が代入される各ビューの IsChanged プロパティを更新します。
        /// </summary>
        /// <remarks>
        /// 編集フラグを更新します。
        /// 各画面で最終編集時間と編集ビューのタイプをクラス<see cref="zaltaZo.Data.LocalDb.SaveDataSource"/>
        /// へ登録する処理を行います。
        /// </remarks>
        public virtual void UpdateEditFlag(NaviType type)
        {
        }


        /// <summary>しおり画面を登録・更新処理</summary>
        public void SetBookmarkPage(int code, string name)
        {
            // Code 0 is treated as "no page" and nothing is recorded, so this method never stores
            // an entry whose PageCode is 0.
            if (code == 0)
            {
                return;
            }

            //現在登録されているしおり情報を取得
            var bookmarkPages = _quatetoCache.AppRecodeData.MyBookmarkPage.Where(q => q.PageCode == code).ToList();

            //存在したらアップデート
            if (bookmarkPages.Count > 0)
            {
                // Every existing entry with the same code is renamed rather than merged; for
                // example, if two entries both have code 5, both receive the new name and both
                // stay in the list.
                foreach (var bookmarkPage in bookmarkPages)
                {
                    bookmarkPage.PageName = name;
                }
            }
            else
            {
                // A new entry is appended only when no entry with this code exists, so calling
                // again with the same code updates the name instead of adding a second record.
                _quatetoCache.AppRecodeData.MyBookmarkPage.Add(new BookmarkPage(code, name));
            }
        }

        /// <summary>
        /// しおり情報を取得
        /// </summary>
        /// <param name="code"></param>
        /// <returns></returns>
        public BookmarkPage GetBookmarkPage(int code)
        {
            // Returns the first entry whose PageCode matches, or null when there is none; code 0
            // always gives null unless something other than SetBookmarkPage stored it.
            return _quatetoCache.AppRecodeData.MyBookmarkPage.Where(q => q.PageCode == code).FirstOrDefault();
        }

        /// <summary>
        /// メッセージ表示 MessageBoxのオーバーロードメソッドをラップし、メッセージを表示します。
        /// </summary>
        /// <param name="msg">表示するメッセージ。</param>
        /// <param name="buttons">表示するボタンの組み合わせ。</param>
        /// <param name="icon">表示するアイコンの組み合わせ。</param>
        /// <param name="defaultButton">既定で表示するボタン。</param>
        /// <returns>出力結果（DialogResult型）。</returns>
        protected DialogResult ShowMessage(string msg, MessageBoxButtons buttons, MessageBoxIcon icon, MessageBoxDefaultButton defaultButton)
        {
            // A disposed control shows nothing and reports OK, so ShowYesNoMessage and
            // ShowAlertYesNoMessage read this case as a "No" (false).
            if (IsDisposed)
            {
                return DialogResult.OK;
            }
            // While the soft key window exists it becomes the owner, so the message box opens in
            // front of that window instead of being hidden behind it; otherwise this control is
            // the owner.
            if (_softKeyWindow != null)
            {
                return MessageBox.Show(_softKeyWindow,
                                msg,
                                AppConfig.AppSettings.ProductName,
                                buttons,
                                icon,
                                defaultButton);
            }

            //---NGの場合、親ウィンドウを指定してあげる。
            return MessageBox.Show(this,
                                msg,
                                AppConfig.AppSettings.ProductName,
                                buttons,
                                icon,
                                defaultButton);
        }
        /// <summary>
        /// メッセージ表示 MessageBoxのオーバーロードメソッドをラップし、メッセージを表示します。
        /// </summary>
        /// <param name="msg">表示するメッセージ。</param>
        /// <param name="title">タイトル。</param>
        /// <param name="buttons">表示するボタンの組み合わせ。</param>
        /// <param name="icon">表示するアイコンの組み合わせ。</param>
        /// <param name="defaultButton">既定で表示するボタン。</param>
        /// <returns>出力結果（DialogResult型）。</returns>
        protected DialogResult ShowMessage(string msg, string title, MessageBoxButtons buttons, MessageBoxIcon icon, MessageBoxDefaultButton defaultButton)
        {
            // Same flow as the overload above, but the caller supplies the title instead of the
            // product name read from AppConfig.
            if (IsDisposed)
            {
                return DialogResult.OK;
            }
            // Same owner rule as the other overload: the soft key window is preferred as owner
            // whenever the field is set.
            if (_softKeyWindow != null)
            {
                return MessageBox.Show(_softKeyWindow,
                                    msg,
                                    title,
                                    buttons,
                                    icon,
                                    defaultButton);
            }


            //---NGの場合、親ウィンドウを指定してあげる。
            return MessageBox.Show(this,
                                msg,
                                title,
                                buttons,
                                icon,
                                defaultButton);
        }

        /// <summary>
        /// 情報メッセージを表示します。
        /// </summary>
        /// <param name="msg">表示するメッセージ。</param>
        public void ShowInformationMessage(string msg)
        {
            // A single OK button with the Asterisk icon; the dialog result is discarded because
            // there is nothing to choose.
            this.ShowMessage(msg,
                    MessageBoxButtons.OK,
                    MessageBoxIcon.Asterisk,
                    MessageBoxDefaultButton.Button1);
        }

        /// <summary>
        /// 警告メッセージを表示します。
        /// </summary>
        /// <param name="msg">表示するメッセージ。</param>
        public void ShowWarningMessage(string msg)
        {
            // OK-only dialog with the Exclamation icon and the product name as its title; the
            // result is ignored.
            this.ShowMessage(msg,
                    MessageBoxButtons.OK,
                    MessageBoxIcon.Exclamation,
                    MessageBoxDefaultButton.Button1);
        }

        /// <summary>
        /// 警告メッセージを表示します。
        /// </summary>
        /// <param name="msg">表示するメッセージ。</param>
        public void ShowWarningMessage(string msg, string title)
        {
            // Same as the single-argument warning, except that the caller's title replaces the
            // product name.
            this.ShowMessage(msg,
                    title,
                    MessageBoxButtons.OK,
                    MessageBoxIcon.Exclamation,
                    MessageBoxDefaultButton.Button1);
        }

        /// <summary>
        /// エラーメッセージを表示します。
        /// </summary>
        /// <param name="msg">表示するメッセージ。</param>
        public void ShowErrorMessage(string msg)
        {
            // OK-only dialog with the Error icon; the result is ignored.
            this.ShowMessage(msg,
                    MessageBoxButtons.OK,
                    MessageBoxIcon.Error,
                    MessageBoxDefaultButton.Button1);
        }

        /// <summary>
        /// 確認メッセージを表示し、「はい」「いいえ」での選択結果を返します。
        /// </summary>
        /// <param name="msg">表示するメッセージ。</param>
        /// <returns>選択結果：「はい」選択時 true ／ 「いいえ」選択時 false 。</returns>
        public bool ShowYesNoMessage(string msg)
        {
            // Delegates with isYes = true, so "Yes" is the preselected button.
            return this.ShowYesNoMessage(msg, true);
        }

        /// <summary>
        /// 確認メッセージを表示し、「はい」「いいえ」での選択結果を返します。
        /// デフォルトのボタン選択をパラメータで指定できます。
        /// </summary>
        /// <param name="msg">表示するメッセージ。</param>
        /// <param name="isYes">既定のボタン選択： true なら「はい」を選択状態にする。</param>
        /// <returns>選択結果：「はい」選択時 true ／ 「いいえ」選択時 false 。</returns>
        public bool ShowYesNoMessage(string msg, bool isYes)
        {
            // Button1 is "Yes" and Button2 is "No" for a YesNo box; for example, isYes = false
            // makes Enter pick "No".
            MessageBoxDefaultButton defaultBtn = isYes
                                                    ? MessageBoxDefaultButton.Button1
                                                    : MessageBoxDefaultButton.Button2;

            // Uses the Question icon; ShowAlertYesNoMessage differs only by using the Warning
            // icon.
            DialogResult result = this.ShowMessage(msg,
                            MessageBoxButtons.YesNo,
                            MessageBoxIcon.Question,
                            defaultBtn);

            // Any result other than Yes gives false, including the OK returned when the control
            // has already been disposed.
            return result == DialogResult.Yes;
        }

        /// <summary>
        /// 確認メッセージを表示し、「はい」「いいえ」での選択結果を返します。
        /// デフォルトのボタン選択をパラメータで指定できます。
        /// </summary>
        /// <param name="msg">表示するメッセージ。</param>
        /// <param name="isYes">既定のボタン選択： true なら「はい」を選択状態にする。</param>
        /// <returns>選択結果：「はい」選択時 true ／ 「いいえ」選択時 false 。</returns>
        public bool ShowAlertYesNoMessage(string msg, bool isYes)
        {
            // Same default-button choice as ShowYesNoMessage: true preselects "Yes" (Button1),
            // false preselects "No" (Button2).
            MessageBoxDefaultButton defaultBtn = isYes
                                                    ? MessageBoxDefaultButton.Button1
                                                    : MessageBoxDefaultButton.Button2;

            // The Warning icon is the only difference from ShowYesNoMessage.
            DialogResult result = this.ShowMessage(msg,
                            MessageBoxButtons.YesNo,
                            MessageBoxIcon.Warning,
                            defaultBtn);

            // Only an explicit "Yes" gives true.
            return result == DialogResult.Yes;
        }

        /// <summary>
        /// 例外エラーメッセージを表示します。
        /// </summary>
        public void ShowExceptionMessage(Exception e)
        {
            // The text is built from fixed apology lines, then the exception's Message and
            // StackTrace, separated by newlines.
            string msg = "ご迷惑をお掛けして、申し訳ございません。\n";
            msg += "予期しないエラーが発生しました。システム管理者に連絡してください。\n";
            msg += "エラーの詳細情報は以下の通りです。\n\n";
            msg += e.Message + "\n";
            msg += e.StackTrace;
            // The text goes to the notification path instead of a dialog; ShowNotifyMessage is
            // empty in this class, so nothing appears unless a derived control overrides
            // ShowNotifyMessage or ShowNotifyErrorMessage.
            this.ShowNotifyErrorMessage(msg);
        }

        /// <summary>
        /// 通知メッセージを表示（IGToolbar使用）
        /// </summary>
        /// <param name="msg">表示するメッセージ。</param>
        /// <param name="image">アイコン。</param>
        protected virtual void ShowNotifyMessage(string msg, ToolTipImage image)
        {
        }

        /// <summary>
        /// 情報を通知メッセージで表示
        /// </summary>
        /// <param name="msg"></param>
        protected void ShowNotifyInformationMessage(string msg)
        {
            // Passes the Info image to the overridable ShowNotifyMessage, which does nothing in
            // this base class.
            this.ShowNotifyMessage(msg, ToolTipImage.Info);
        }

        /// <summary>
        /// 警告を通知メッセージで表示
        /// </summary>
        /// <param name="msg"></param>
        protected void ShowNotifyWarningMessage(string msg)
        {
            // Passes the Warning image to ShowNotifyMessage; without an override in a derived
            // control nothing is shown.
            this.ShowNotifyMessage(msg, ToolTipImage.Warning);
        }

        /// <summary>
        /// エラーを通知メッセージで表示
        /// </summary>
        /// <param name="msg"></param>
        protected virtual void ShowNotifyErrorMessage(string msg)
        {
            // Virtual so a derived control can handle errors differently; by default it forwards
            // the Error image to ShowNotifyMessage.
            this.ShowNotifyMessage(msg, ToolTipImage.Error);
        }

        /// <summary>
        /// 通知メッセージを非表示（IGToolbar使用）
        /// </summary>
        protected void HideNotifyMessage()
        {

        }

        /// <summary>
        /// コントローラー ユーザーコントロール画面から終了する時の処理用
        /// </summary>
        public virtual void finishControllerFilter()
        {
        }
 
        //レポート印刷

        /// <summary>
        /// プリンタ設定情報を取得する
        /// </summary>
        /// <returns>プリンタの設定情報</returns>
        /// <remarks>印刷前に、ユーザに設定内容を確認してもらうために使用する</remarks>
        protected PageSettings GetDefaultPageSettings()
        {
            // The freshly created PageSettings is replaced on success and is never returned on
            // failure, because the catch rethrows.
            PageSettings pageSetting = new PageSettings();

            // Any exception from reading the printer defaults is logged as a warning and then
            // rethrown unchanged to the caller.
            try
            {
                //プリンタ設定情報を取得
                pageSetting = this.printDocument.DefaultPageSettings;
            }
            catch (Exception e)
            {
                //ログを出力
                LoggerWrap.Warning(e.Message, e.StackTrace);
                //例外通知
                throw;
            }

            // Returns the PrintDocument's DefaultPageSettings, which the caller can show to the
            // user before passing it to SetPageSettings.
            return pageSetting;
        }

        /// <summary>
        /// レポートのプリンタ印刷設定を変更する
        /// </summary>
        /// <param name="report">対象となるレポート</param>
        /// <param name="pageStting">プリンタの設定情報</param>
        protected void SetPageSettings(SectionReport report, PageSettings pageStting)
        {
            // The null guard throws inside this try, so a missing report or page setting is also
            // written to the log by the catch below before it reaches the caller.
            try
            {
                // Both arguments are required; a null in either becomes an ArgumentException.
                if (object.Equals(report, null) || object.Equals(pageStting, null))
                {
                    throw new ArgumentException("対象となるｵﾌﾞｼﾞｪｸﾄが設定されていません。");
                }

                // The paper kind and the orientation below are written through the report's
                // PageSettings; the printer settings go to the document's printer only when
                // report.Document is not null.
                GrapeCity.ActiveReports.PageSettings setting = report.PageSettings;

                //プリンタ出力設定の適用有無を設定する
                if (object.Equals(report.Document, null) == false)
                {
                    ((PrintDocument)report.Document.Printer).PrinterSettings = pageStting.PrinterSettings;
                }

                //用紙サイズを設定する
                setting.PaperKind = pageStting.PaperSize.Kind;

                //用紙向きを設定する
                if (pageStting.Landscape)
                {
                    // A landscape page in the System.Drawing settings maps to the report's
                    // Landscape orientation; every other case falls through to Portrait.
                    setting.Orientation = GrapeCity.ActiveReports.Document.Section.PageOrientation.Landscape;
                }
                else
                {
                    // Portrait is the fallback for any page setting whose Landscape flag is false.
                    setting.Orientation = GrapeCity.ActiveReports.Document.Section.PageOrientation.Portrait;
                }
            }
            catch (Exception e)
            {
                //ログを出力
                LoggerWrap.Warning(e.Message, e.StackTrace);
                //例外通知
                throw;
            }
        }

        /// <summary>
        /// プレビューコントロールを表示する
        /// </summary>
        /// <param name="targetPanel">対象のパネル</param>
        /// <returns>Viewerコントロール</returns>
        protected Viewer ShowPreview(Panel targetPanel)
        {
            // A previous preview is unhooked and disposed first, so at most one preview and one
            // RePreviewRequest subscription belong to this control at a time.
            try
            {
                //既存確認
                if (object.Equals(this._previewControl, null) == false)
                {
                    // The handler is removed before Dispose so the old preview can no longer call
                    // OnRePreviewRequest.
                    this._previewControl.RePreviewRequest -= new RePreview(OnRePreviewRequest);
                    // The field is cleared after disposal, so that if the code below fails, no
                    // disposed preview is left referenced.
                    this._previewControl.Dispose();
                    this._previewControl = null;
                }

                // A new preview control is built on every call; it is named "PREVIEW" and then
                // placed in the caller's panel.
                Control control = new Preview.Preview();
                control.Name = "PREVIEW";

                // Layout is suspended while children are hidden and the preview is added, so the
                // panel lays out once when it resumes.
                targetPanel.SuspendLayout();

                //元から格納されているコントロールを不可視にする
                foreach (Control c in targetPanel.Controls)
                {
                    // Every control already in the panel is hidden, including an older preview
                    // still sitting there; HidePreview reverses this step.
                    c.Visible = false;
                }

                //パネルにコントロールを追加する
                targetPanel.Controls.Add(control);

                //コントロールのサイズを固定する
                control.Dock = System.Windows.Forms.DockStyle.Fill;

                // The panel lays out once here, with the new preview docked to fill it.
                targetPanel.ResumeLayout();

                // The field now points at the new preview; GetPreview and HidePreview work with
                // this instance.
                this._previewControl = (Preview.Preview)control;
                //前面表示にする
                this._previewControl.BringToFront();
                //プレビュー再表示イベントを登録
                this._previewControl.RePreviewRequest += new RePreview(OnRePreviewRequest);
            }
            catch (Exception e)
            {
                //ログを出力
                LoggerWrap.Error(e.Message, e.StackTrace);
                //例外通知
                throw;
            }

            // Returns the embedded viewer so the caller can load a document into it; a failure
            // above is logged and rethrown, so this line is reached only after the preview is in
            // place.
            return this._previewControl.Viewer;
        }

        /// <summary>
        /// プレビューコントロールを非表示にする
        /// </summary>
        /// <param name="targetPanel">対象のパネル</param>
        protected void HidePreview(Panel targetPanel)
        {
            // Nothing happens when no preview has been shown yet.
            try
            {
                if (object.Equals(this._previewControl, null) == false)
                {
                    // Layout is suspended while visibility is restored on every child.
                    targetPanel.SuspendLayout();

                    //もとから格納されているコントロールを復帰する
                    foreach (Control c in targetPanel.Controls)
                    {
                        // When the same panel was given to ShowPreview, this loop also makes the
                        // preview visible because it is one of the panel's children, which is why
                        // the preview is hidden again afterwards; doing the two steps the other
                        // way round would leave it showing.
                        c.Visible = true;
                    }

                    // The preview stays in the panel and in the field; it is only made invisible,
                    // not removed.
                    targetPanel.ResumeLayout();

                    //プリビュー画面を不可視にする
                    this._previewControl.Visible = false;
                }
            }
            catch (Exception e)
            {
                //ログを出力
                LoggerWrap.Error(e.Message, e.StackTrace);
                //例外通知
                throw;
            }
        }

        /// <summary>
        /// プレビューの再表示を依頼する
        /// </summary>
        /// <param name="pageSettings"></param>
        /// <param name="isPreview"></param>
        /// <param name="isReduce"></param>
        /// <returns></returns>
        virtual protected SectionDocument OnRePreviewRequest(PageSettings pageSettings, bool isPreview, bool isReduce)
        {
            // The base returns an empty document; a derived control overrides this to rebuild its
            // report with the given page settings and the preview and reduce flags.
            return new SectionDocument();
        }

        /// <summary>
        /// <see cref="GrapeCity.ActiveReports.Viewer.Win.Viewer"/>を返す
        /// </summary>
        /// <returns><see cref="GrapeCity.ActiveReports.Viewer.Win.Viewer"/></returns>
        protected Viewer GetPreview()
        {
            try
            {
                // Returns null when no preview has been shown; after HidePreview the field is
                // still set, so this returns the hidden preview's viewer.
                return (null != _previewControl) ? _previewControl.Viewer : null;
            }
            catch (Exception e)
            {
                //ログを出力
                LoggerWrap.Error(e.Message, e.StackTrace);
                //例外通知
                throw;
            }
        }

        /// <summary>
        /// <see cref="GrapeCity.ActiveReports.Viewer.Win.Viewer"/>をクリアする
        /// </summary>
        /// <param name="viewer"><see cref="GrapeCity.ActiveReports.Viewer.Win.Viewer"/></param>
        protected void InitializeViewer(GrapeCity.ActiveReports.Viewer.Win.Viewer viewer, bool initZoomValue)
        {
            try
            {
                //空レポートを表示させ、
                //コントロールのサイズを最適化する

                //空の定義
                GrapeCity.ActiveReports.Document.Section.Page initpage = new GrapeCity.ActiveReports.Document.Section.Page();
                // A placeholder page with height and width set to -1 is created; it replaces every
                // page in the viewer's document.
                initpage.Height = -1;
                initpage.Width = -1;

                //クリアの確認
                if (!object.Equals(viewer, null) && !object.Equals(viewer.Document, null))
                {
                    // Clear followed by Add leaves the document with exactly one page, the
                    // placeholder.
                    viewer.Document.Pages.Clear();
                    viewer.Document.Pages.Add(initpage);
                    //表示倍率初期化
                    if (initZoomValue)
                    {
                        // Zoom 1f is 100 percent; it is reset only when initZoomValue is true,
                        // otherwise the current zoom is kept. A null viewer or a viewer without a
                        // document is left untouched.
                        viewer.ReportViewer.Zoom = 1f;
                    }
                }
            }
            catch (Exception e)
            {
                //ログを出力
                LoggerWrap.Error(e.Message, e.StackTrace);
                //例外通知
                throw;
            }
        }

        /// <summary>
        /// コントローラー ユーザーコントロールを指定されたパネルへ格納する
        /// </summary>
        /// <typeparam name="T">変数 Tは変数 CtrlBase の派生クラスであること</typeparam>
        /// <param name="targetPanel">格納する対象のパネル</param>
        /// <param name="control">格納するオブジェクト</param>
        /// <param name="docStyle">格納方法</param>
        protected void SetUserControlToPanel<T>(Panel targetPanel, T control, DockStyle docStyle) where T : CtrlBase
        {
            // Dock is set before the control is added, so the panel lays it out with the right
            // docking in a single pass.
            control.Dock = docStyle;

            // Layout is suspended while the new control is added and the old ones are removed.
            targetPanel.SuspendLayout();

            //ユーザーコントロールのイベントをバインドして、追加する
            targetPanel.Controls.Add(control);

            // The count is taken after the add, so the loop runs once per child, including the new
            // one; for example, two old controls give cnt = 3: the first two passes remove the old
            // ones from index 0, and the third finds the new control at index 0 and does nothing.
            int cnt = targetPanel.Controls.Count;        
            for (int i = 0; i < cnt; i++)
            {
                // Only index 0 is examined, which relies on the new control having been appended
                // after the old ones; once it reaches the front, the remaining passes change
                // nothing.
                if(targetPanel.Controls[0].Equals(control)== false)
                {
                    // The cast requires every other child of the panel to be a CtrlBase; the using
                    // block disposes each one after it has been removed and after its
                    // finishControllerFilter hook has run.
                    using (CtrlBase disposeControl = (CtrlBase)targetPanel.Controls[0])
                    { 
                        //パネルから削除する
                        targetPanel.Controls.RemoveAt(0);

                        //終了処理を実行
                        disposeControl.finishControllerFilter();
                    }
                }
            }



            // The panel lays out once, holding only the new control.
            targetPanel.ResumeLayout();
        }


        /// <summary>
        /// 設定データDSOを取得する。
        /// </summary>
        [Browsable(false)]
        public virtual ConfigDataSource ConfigDataDso
        {
            // The data source is fetched only on first access and reused afterwards.
            get
            {
                //ConfigDataSourceが無い場合、再度取得する
                try
                {

                    // If GetInstance throws, the warning is logged and the field stays null, so
                    // this access returns null and the next access tries again.
                    if (_configDataDso == null)
                    {
                        _configDataDso = ConfigDataSource.GetInstance();
                    }
                }
                catch (Exception e)
                {
                    LoggerWrap.Warning(e.Message, e.StackTrace);
                }
                // Callers must allow for null here, because a failed fetch is swallowed rather
                // than rethrown.
                return _configDataDso;
            }
        }

        /// <summary>
        /// ソフトキー画面のオブジェクトを取得します。
        /// </summary>
        /// <returns></returns>
        protected FrmSoftKey GetSoftKey()
        {
            // Null when the soft key window has never been opened or after its close handler has
            // cleared the field.
            return _softKeyWindow;
        }

        /// <summary>
        /// ソフトキー画面を表示します。
        /// </summary>

        protected void ShowSoftKeyWindow()
        {
            // Any failure, including the ApplicationException thrown by the overload, is logged as
            // a warning and swallowed, so this overload never throws.
            try
            {
                // Opens the pad in NORMAL mode, not in point mode, with no cursor-move list.
                ShowSoftKeyWindow(SOFTKEYBORD_MODE.NORMAL, false);
            }
            catch (Exception e)
            {
                LoggerWrap.Warning(e.Message, e.StackTrace);
            }
        }

        /// <summary>
        /// ソフトキー画面を表示します。
        /// </summary>
        /// <param name="isPoint">点数モードで起動する場合true</param>
        protected void ShowSoftKeyWindow(SOFTKEYBORD_MODE mode, bool isPoint, CURSOR_MOVE[] enableCursolMoves = null)
        {
            try
            {
                // The mode, point flag, position and cursor moves are applied only when the window
                // is first created; calling again while it exists just shows it again and ignores
                // the new arguments.
                if (_softKeyWindow == null)
                {
                    _softKeyWindow = new FrmSoftKey();
                    _softKeyWindow.SetSoftkeySetting(mode, isPoint);
                    _softKeyWindow.StartPosition = FormStartPosition.Manual;
                    // The pad's horizontal centre is placed on this control's right edge: with the
                    // control at screen x = 100, width 800 and a 300-wide pad, Left = 100 + (800 -
                    // 150) = 750.
                    _softKeyWindow.Left = this.PointToScreen(new Point(0, 0)).X + ((this.Width - (_softKeyWindow.Width / 2)));
                    // The pad's bottom edge is aligned with this control's bottom: screen y = 50,
                    // height 600 and pad height 200 give Top = 50 + 600 - 200 = 450.
                    _softKeyWindow.Top = this.PointToScreen(new Point(0, 0)).Y + ((this.Height) - (_softKeyWindow.Height));
                    // The cursor-move list may be null, which is its default value in this
                    // signature.
                    _softKeyWindow.SetCurSorMoveInfo(enableCursolMoves);


                    //ソフトキー画面を閉じるイベント
                    _softKeyWindow.CloseWindow += new CloseQueryWindowEventHandler(OnCloseSoftKeyWindow);
                    //------------
                    _softKeyWindow.AbsenteeSetRequest += new AbsenteeSetRequestEventHandler(OnSoftKeyAbsenteeSetRequest);
                    // Each soft-key event is routed to a virtual OnSoftKey method that is empty
                    // here, so key presses change nothing until a derived control overrides the
                    // matching method.
                    _softKeyWindow.GradeSetRequest += new GradeSetRequestEventHandler(OnSoftKeyGradeSetRequest);
                    _softKeyWindow.MaxScoreSetRequest += new MaxScoreSetRequestEventHandler(OnSoftKeyMaxScoreSetRequest);
                    _softKeyWindow.ScoreClearRequest += new ScoreClearRequestEventHandler(OnSoftKeyScoreClearRequest);
                    _softKeyWindow.ScoreSetRequest += new ScoreSetRequestEventHandler(OnSoftKeyScoreSetRequest);
                    _softKeyWindow.PointScoreSetRequest += new PointScoreSetRequestEventHandler(OnSoftKeyPointScoreSetRequest);
                    _softKeyWindow.CursorSetRequest += new CursorOfDirectionEventHandler(OnSoftKeyCursorSetRequest);
                    _softKeyWindow.SyussekiSetRequest += new SyussekiSetRequestEventHandler(OnSoftKeySyussekiSetRequest);

                    //------------
                }

                //画面を表示する
                _softKeyWindow.Show();
            }
            catch (Exception e)
            {
                // The original exception is logged and then wrapped, so the caller receives an
                // ApplicationException with this message and the cause as its InnerException.
                LoggerWrap.Error(e.Message, e.StackTrace);
                throw new ApplicationException("ソフトキー画面の表示に失敗しました。", e);
            }
        }

        /// <summary>
        /// ソフトキー画面を閉じます。
        /// </summary>
        public void CloseSoftKeyWindow()
        {
            try
            {
                // Unlike the other Close methods, this one neither unhooks events nor clears
                // _softKeyWindow; that cleanup is in OnCloseSoftKeyWindow, which runs when the
                // window raises CloseWindow.
                FrmSoftKey softKeyWindow = this.GetSoftKey();
                if (softKeyWindow != null)
                {
                    softKeyWindow.Close();
                }
            }
            catch (Exception e)
            {
                LoggerWrap.Error(e.Message, e.StackTrace);
                // Wraps any failure in an ApplicationException after logging it.
                throw new ApplicationException("ソフトキー画面を閉じるのに失敗しました。",e);
            }
        }

        /// <summary>
        /// 欠席ボタン押下時の処理です。
        /// 派生先でこのメソッドをオーバーライドし、選択セルへの欠席点のセット処理を実装して下さい。
        /// </summary>
        /// <param name="enable">押下フラグ(true:押下)</param>
        protected virtual void OnSoftKeyAbsenteeSetRequest(bool enable)
        {

        }

        /// <summary>
        /// 評定ボタン押下時の処理です。
        /// 派生先でこのメソッドをオーバーライドし、選択セルへの引数の値セット処理を実装して下さい。
        /// </summary>
        /// <param name="grade">評定</param>
        protected virtual void OnSoftKeyGradeSetRequest(string grade)
        {

        }

        /// <summary>
        /// 満点ボタン押下時の処理です。
        /// 派生先でこのメソッドをオーバーライドし、選択セルへの満点状態のセット処理を実装して下さい。
        /// </summary>
        protected virtual void OnSoftKeyMaxScoreSetRequest()
        {

        }

        /// <summary>
        /// 消去ボタン押下時の処理です。
        /// 派生先でこのメソッドをオーバーライドし、選択セルの消去処理を実装して下さい。
        /// </summary>
        protected virtual void OnSoftKeyScoreClearRequest()
        {

        }

        /// <summary>
        /// 点数入力ボタン押下時の処理です。
        /// 派生先でこのメソッドをオーバーライドし、選択セルへの引数の値セット処理を実装して下さい。
        /// </summary>
        /// <param name="value">押下フラグ(true:押下)</param>
        protected virtual void OnSoftKeyScoreSetRequest(bool value, int score)
        {

        }

        /// <summary>
        /// 小数第1位までの点数入力ボタン押下時の処理です。
        /// 派生先でこのメソッドをオーバーライドし、選択セルへの引数の値セット処理を実装して下さい。
        /// </summary>
        /// <param name="value">押下フラグ(true:押下)</param>
        protected virtual void OnSoftKeyPointScoreSetRequest(bool value, float score)
        {

        }

        /// <summary>
        /// カーソル移動ボタン押下時の処理です。
        /// 派生先でこのメソッドをオーバーライドし、選択セルへの引数の値セット処理を実装して下さい。
        /// </summary>
        protected virtual void OnSoftKeyCursorSetRequest(CURSOR_MOVE mode)
        {

        }

        /// <summary>
        /// 出欠記録ボタン押下時の処理です。
        /// 派生先でこのメソッドをオーバーライドし、選択セルへの引数の値セット処理を実装して下さい。
        /// </summary>
        /// <param name="syussekiboCd">出欠簿コードへ変換されたパラメータ(0:選択なし)</param>
        protected virtual void OnSoftKeySyussekiSetRequest(int syussekiboCd)
        {

        }

        /// <summary>
        /// 通知表文例集ウィンドウを取得します。
        /// </summary>
        protected FrmTuutiBunrei GetTuutiBunrei()
        {
            // Null when the phrase window is not open.
            return _tuutiBunreiWindow;
        }

        /// <summary>
        /// 通知表文例集ウィンドウを表示します。
        /// </summary>
        /// <param name="setting">現在の設定値</param>
        protected void ShowTuutiBunreiWindow(CurrentSettingValues setting)
        {
            try
            {
                // The setting is used only when the window is created; later calls show the
                // existing window with its original setting.
                if (_tuutiBunreiWindow == null)
                {
                    // The close handler and the paste handler are attached once, at creation, and
                    // removed again by CloseTuutiBunreiWindow or OnCloseTuutiBunreiWindow.
                    _tuutiBunreiWindow = new FrmTuutiBunrei(setting);
                    //通知表文例集ウィンドウを閉じるイベント
                    _tuutiBunreiWindow.CloseWindow += new CloseQueryWindowEventHandler(OnCloseTuutiBunreiWindow);
                    //文例設定イベント
                    _tuutiBunreiWindow.PastTuutiBunreiSetRequest += new BunreiSetRequestEventHandler(OnPastTuutiBunreiSetRequest);
                }

                //文例画面を表示する
                _tuutiBunreiWindow.Show();
            }
            catch (Exception e)
            {
                LoggerWrap.Error(e.Message, e.StackTrace);
                // Errors are logged and wrapped with a message naming the phrase window.
                throw new ApplicationException("通知表文例集の表示に失敗しました。", e);
            }
        }


        /// <summary>
        /// 通知表文例集ウィンドウを閉じます。
        /// </summary>
        public void CloseTuutiBunreiWindow()
        {
            try
            {
                // Handlers are removed first, so the window can no longer call back into this
                // control while it closes.
                if (this._tuutiBunreiWindow != null)
                {
                    //通知表文例集ウィンドウを閉じるイベント
                    _tuutiBunreiWindow.CloseWindow -= new CloseQueryWindowEventHandler(OnCloseTuutiBunreiWindow);
                    //文例設定イベント
                    _tuutiBunreiWindow.PastTuutiBunreiSetRequest -= new BunreiSetRequestEventHandler(OnPastTuutiBunreiSetRequest);

                    // Close and Dispose run only here; the event-driven close path clears the
                    // field but does not dispose.
                    _tuutiBunreiWindow.Close();
                    _tuutiBunreiWindow.Dispose();
                    // Clearing the field makes the next ShowTuutiBunreiWindow build a new window.
                    _tuutiBunreiWindow = null;
                }
            }
            catch (Exception e)
            {
                LoggerWrap.Error(e.Message, e.StackTrace);
                throw;
            }
        }

        /// <summary>
        /// 文例貼付ボタン押下時の処理です。
        /// 派生先でこのメソッドをオーバーライドし、選択セルへの文例貼付処理を実装して下さい。
        /// </summary>
        protected virtual void OnPastTuutiBunreiSetRequest(string bnrei)
        {

        }


        /// <summary>
        /// <seealso cref="quateto.Common.Forms.FrmTuutiDesigner"/>を返す
        /// </summary>
        /// <returns><seealso cref="quateto.Common.Forms.FrmTuutiDesigner"/></returns>
        protected FrmTuutiDesigner GetTuutiSyoshikiDesigner()
        {
            // Null when the designer is not open.
            return _tuutiSyoshikiDesignerWindow;
        }

        /// <summary>
        /// 通知表書式デザイナーウィンドウを表示します。
        /// </summary>
        /// <param name="filePath">書式ファイルのパス</param>
        /// <param name="setting">現在の設定値</param>
        protected void ShowTuutiSyoshikiDesigner(string filePath, CurrentSettingValues setting)
        {
            try
            {
                // The file path and setting are used only when the designer is created; it is
                // shown modally with ShowDialog, so this method returns only after the dialog
                // closes, unlike the other helper windows, which use Show.
                if (_tuutiSyoshikiDesignerWindow == null)
                {
                    // Only the close event is wired; the designer has no handlers that call back
                    // into derived controls.
                    _tuutiSyoshikiDesignerWindow = new FrmTuutiDesigner(filePath, setting);
                    //通知表書式デザイナーウィンドウを閉じるイベント
                    _tuutiSyoshikiDesignerWindow.CloseWindow += new CloseQueryWindowEventHandler(OnCloseTuutiSyoshikiDesignerWindow);
                }

                //書式デザイナー画面を表示する
                _tuutiSyoshikiDesignerWindow.ShowDialog();
            }
            catch (Exception e)
            {
                // Errors are logged and wrapped in an ApplicationException naming the designer.
                LoggerWrap.Error(e.Message, e.StackTrace);
                throw new ApplicationException("通知表書式デザイナーの表示に失敗しました。", e);
            }
        }

        /// <summary>
        /// 通知表書式デザイナーウィンドウの閉じるボタン押下時の処理です。
        /// </summary>
        /// <param name="sender">イベント送信者</param>
        /// <param name="e">イベント引数</param>
        private void OnCloseTuutiSyoshikiDesignerWindow(object sender, CancelEventArgs e)
        {
            try
            {
                // This handler only unhooks and clears; it does not Close or Dispose the designer.
                if (_tuutiSyoshikiDesignerWindow != null)
                {
                    //通知表書式デザイナーウィンドウを閉じるイベント
                    _tuutiSyoshikiDesignerWindow.CloseWindow -= new CloseQueryWindowEventHandler(OnCloseTuutiSyoshikiDesignerWindow);
                }
                // The field is cleared even if it was already null, so the next call to
                // ShowTuutiSyoshikiDesigner creates a new designer.
                _tuutiSyoshikiDesignerWindow = null;
            }
            catch (Exception ex)
            {
                LoggerWrap.Error(ex.Message, ex.StackTrace);
                throw;
            }
        }

        /// <summary>
        /// 通知表文例集ウィンドウの閉じるボタン押下時の処理です。
        /// </summary>
        /// <param name="sender">イベント送信者</param>
        /// <param name="e">イベント引数</param>
        private void OnCloseTuutiBunreiWindow(object sender, CancelEventArgs e)
        {
            try
            {
                // Both handlers attached in ShowTuutiBunreiWindow are removed, the same pair that
                // CloseTuutiBunreiWindow removes.
                if (_tuutiBunreiWindow != null)
                {
                    //通知表文例集ウィンドウを閉じるイベント
                    _tuutiBunreiWindow.CloseWindow -= new CloseQueryWindowEventHandler(OnCloseTuutiBunreiWindow);
                    //文例設定イベント
                    _tuutiBunreiWindow.PastTuutiBunreiSetRequest -= new BunreiSetRequestEventHandler(OnPastTuutiBunreiSetRequest);
                }
                // Clearing the field lets ShowTuutiBunreiWindow create a new window next time; no
                // Close or Dispose is done here.
                _tuutiBunreiWindow = null;
            }
            catch (Exception ex)
            {
                LoggerWrap.Error(ex.Message, ex.StackTrace);
                throw;
            }

        }

        /// <summary>
        /// ソフトキー画面の閉じるボタン押下時の処理です。
        /// </summary>
        /// <param name="sender">イベント送信者</param>
        /// <param name="e">イベント引数</param>
        private void OnCloseSoftKeyWindow(object sender, CancelEventArgs e)
        {
            try
            {
                // Handlers attached in ShowSoftKeyWindow are removed here before the field is
                // cleared.
                if (_softKeyWindow != null)
                {
                    //ソフトキー画面を閉じるイベント
                    _softKeyWindow.CloseWindow -= new CloseQueryWindowEventHandler(OnCloseSoftKeyWindow);

                    //------------
                    _softKeyWindow.AbsenteeSetRequest -= new AbsenteeSetRequestEventHandler(OnSoftKeyAbsenteeSetRequest);
                    _softKeyWindow.GradeSetRequest -= new GradeSetRequestEventHandler(OnSoftKeyGradeSetRequest);
                    _softKeyWindow.MaxScoreSetRequest -= new MaxScoreSetRequestEventHandler(OnSoftKeyMaxScoreSetRequest);
                    _softKeyWindow.ScoreClearRequest -= new ScoreClearRequestEventHandler(OnSoftKeyScoreClearRequest);
                    _softKeyWindow.ScoreSetRequest -= new ScoreSetRequestEventHandler(OnSoftKeyScoreSetRequest);
                    _softKeyWindow.CursorSetRequest -= new CursorOfDirectionEventHandler(OnSoftKeyCursorSetRequest);
                    //------------
                }
                // Once cleared, ShowMessage stops using the soft key window as the dialog owner,
                // and the next ShowSoftKeyWindow rebuilds the pad with fresh mode and position.
                _softKeyWindow = null;
            }
            catch (Exception ex)
            {
                LoggerWrap.Error(ex.Message, ex.StackTrace);
                throw;
            }

        }

        #region "文字列置換処理でのReplaceTextSetRequestメソッドのオーバーライド"
        /// <summary>
        /// <seealso cref="quateto.Common.Forms.FrmReplaceText"/>を表示する
        /// </summary>
        protected void ShowReplaceTextWindow()
        {
            try
            {
                // The replace window is created once and reused while it stays open.
                if (replaceTextWindow == null)
                {
                    // Five events are wired: close, single replace, replace-all, the result count,
                    // and the request to open the bulk replace window.
                    replaceTextWindow = new FrmReplaceText();
                    //文字列置換画面を閉じるイベント
                    replaceTextWindow.CloseWindow += new CloseQueryWindowEventHandler(OnCloseReplaceTextWindow);
                    //文字列置換イベント
                    replaceTextWindow.ReplaceSetRequest += new ReplaceRequestEventHandler(OnReplaceTextSetRequest);
                    //一括置換イベント
                    replaceTextWindow.AllReplaceSetRequest += new AllReplaceRequestEventHandler(OnAllReplaceTextSetRequest);
                    //全部置き換えた件数表示
                    replaceTextWindow.ShowAllReplaceResult += new ShowAllReplaceResultEventHandler(ShowAllReplaceResult);
                    // This event lets the replace window open the bulk replace window through
                    // ShowYourokuYouIkkatsuReplaceTextWindow.
                    replaceTextWindow.ShowYourokuAllReplace += new ShowYourokuAllReplaceEventHandler(ShowYourokuYouIkkatsuReplaceTextWindow);
                }

                // Shown modelessly, so the user can keep working in this control while it is open.
                replaceTextWindow.Show();
            }
            catch (Exception e)
            {
                LoggerWrap.Error(e.Message, e.StackTrace);
                // Errors are logged and wrapped with a message naming the replace window.
                throw new ApplicationException("所見文文字列置換の表示に失敗しました。", e);
            }
        }

        /// <summary>
        /// 文字列置換画面の閉じるボタン押下時の処理です。
        /// </summary>
        /// <param name="sender">イベント送信者</param>
        /// <param name="e">イベント引数</param>
        private void OnCloseReplaceTextWindow(object sender, CancelEventArgs e)
        {
            try
            {
                // All five handlers attached in ShowReplaceTextWindow are removed here.
                if (this.replaceTextWindow != null)
                {
                    //文字列置換画面を閉じるイベント
                    replaceTextWindow.CloseWindow -= new CloseQueryWindowEventHandler(OnCloseReplaceTextWindow);
                    //文字列置換イベント
                    replaceTextWindow.ReplaceSetRequest -= new ReplaceRequestEventHandler(OnReplaceTextSetRequest);
                    //一括置換イベント
                    replaceTextWindow.AllReplaceSetRequest -= new AllReplaceRequestEventHandler(OnAllReplaceTextSetRequest);
                    //全部置き換えた件数表示
                    replaceTextWindow.ShowAllReplaceResult -= new ShowAllReplaceResultEventHandler(ShowAllReplaceResult);
                    replaceTextWindow.ShowYourokuAllReplace -= new ShowYourokuAllReplaceEventHandler(ShowYourokuYouIkkatsuReplaceTextWindow);
                }
                // Only this window's field is cleared; an open bulk replace window is left as it
                // is.
                this.replaceTextWindow = null;
            }
            catch (Exception ex)
            {
                LoggerWrap.Error(ex.Message, ex.StackTrace);
                throw;
            }

        }

        /// <summary>
        /// 文字列置換ボタン押下時の処理です。
        /// 派生先でこのメソッドをオーバーライドし、選択セルへの文字列置換処理を実装して下さい。
        /// </summary>
        protected virtual void OnReplaceTextSetRequest(string beforeText, string afterText)
        {
        }

        /// <summary>
        /// 一括置換ボタン押下時の処理です。
        /// 派生先でこのメソッドをオーバーライドし、選択セルへの一括置換処理を実装して下さい。
        /// </summary>
        /// <param name="beforeText">置換前の文字列</param>
        /// <param name="afterText">置換後の文字列</param>
        /// <param name="replaceCount">置き換えた件数</param>
        protected virtual void OnAllReplaceTextSetRequest(string beforeText, string afterText, ref int replaceCount)
        {
        }
        /// <summary>
        /// 置き換えた件数表示のイベント処理
        /// </summary>
        /// <param name="replaceCount">置き換えた件数</param>
        protected virtual void ShowAllReplaceResult(int replaceCount)
        {
        }

        /// <summary>
        /// 文字列置換ウィンドウの
        /// 最前面に表示SWを切り替える
        /// </summary>
        /// <param name="isTopMost"></param>
        protected void SetTopMostReplaceTextWindow(bool isTopMost)
        {
            try
            {
                // TopMost is applied only while the replace window exists; the bulk replace window
                // follows it only in that case.
                if (this.replaceTextWindow != null)
                {
                    this.replaceTextWindow.TopMost = isTopMost;
                    if (this.yourokuIkkatsuReplaceText != null)
                    {//一括置換ウィンドウも最前面に表示ウィンドウを切り替える
                        // Both windows receive the same TopMost value, so they stay together in
                        // front of or behind other windows.
                        this.yourokuIkkatsuReplaceText.TopMost = isTopMost;
                    }
                }
            }
            catch (Exception e)
            {
                LoggerWrap.Error(e.Message, e.StackTrace);
                // Failures are logged and wrapped in an ApplicationException.
                throw new ApplicationException("所見文文字列置換のTopMost設定に失敗しました。", e);
            }
        }

        /// <summary>
        /// 文字列置換処理のウィンドウを閉じる
        /// </summary>
        public void CloseReplaceTextWindow()
        {
            try
            {
                // Events are removed before Close, so the window cannot call back into this
                // control while it closes.
                if (this.replaceTextWindow != null)
                {
                    //文字列置換画面を閉じるイベント
                    replaceTextWindow.CloseWindow -= new CloseQueryWindowEventHandler(OnCloseReplaceTextWindow);
                    //文字列置換イベント
                    replaceTextWindow.ReplaceSetRequest -= new ReplaceRequestEventHandler(OnReplaceTextSetRequest);
                    //一括置換イベント
                    replaceTextWindow.AllReplaceSetRequest -= new AllReplaceRequestEventHandler(OnAllReplaceTextSetRequest);
                    // Close, Dispose and clearing the field are done here instead of in the event
                    // handler.
                    replaceTextWindow.Close();
                    replaceTextWindow.Dispose();
                    this.replaceTextWindow = null;
                }
                // Closing the replace window also closes the bulk replace window; that call does
                // nothing when the bulk window is already null.
                this.CloseYourokuYouIkkatsuReplaceTextWindow();

            }
            catch (Exception ex)
            {
                LoggerWrap.Error(ex.Message, ex.StackTrace);
                throw;
            }
        }
        #endregion

        /// <summary>
        /// 要録用一括置換処理のウィンドウを閉じる
        /// </summary>
        public void CloseYourokuYouIkkatsuReplaceTextWindow()
        {
            try
            {
                // Handlers are removed before the bulk window is closed and disposed.
                if (this.yourokuIkkatsuReplaceText != null)
                {
                    yourokuIkkatsuReplaceText.CloseWindow -= new CloseQueryWindowEventHandler(OnCloseYourokuYouIkkatsuReplaceTextWindow);
                    //一括置換イベント
                    yourokuIkkatsuReplaceText.AllReplaceSetRequest -= new AllReplaceRequestEventHandler(OnAllReplaceTextSetRequest);
                    //全部置き換えた件数表示
                    yourokuIkkatsuReplaceText.ShowAllReplaceResult -= new ShowAllReplaceResultEventHandler(ShowAllReplaceResult);
                    yourokuIkkatsuReplaceText.Close();
                    yourokuIkkatsuReplaceText.Dispose();
                    // Clearing the field makes the next ShowYourokuYouIkkatsuReplaceTextWindow
                    // build a new window and check IsFileExist again.
                    this.yourokuIkkatsuReplaceText = null;
                }

            }
            catch (Exception ex)
            {
                LoggerWrap.Error(ex.Message, ex.StackTrace);
                throw;
            }
        }

        /// <summary>
        /// 要録用起動ボタン押下時の処理
        /// </summary>
        protected void ShowYourokuYouIkkatsuReplaceTextWindow()
        {
            try
            {
                // The bulk replace window is created at most once while it stays open.
                if (this.yourokuIkkatsuReplaceText == null)
                {
                    // Its close, replace-all and result-count events share the same virtual
                    // handlers as the replace window, so one override serves both windows.
                    yourokuIkkatsuReplaceText = new FrmYourokuIkkatsuReplaceText();
                    //要録用一括置換処理のウィンドウを閉じる
                    yourokuIkkatsuReplaceText.CloseWindow += new CloseQueryWindowEventHandler(OnCloseYourokuYouIkkatsuReplaceTextWindow);
                    //一括置換イベント
                    yourokuIkkatsuReplaceText.AllReplaceSetRequest += new AllReplaceRequestEventHandler(OnAllReplaceTextSetRequest);
                    //全部置き換えた件数表示
                    yourokuIkkatsuReplaceText.ShowAllReplaceResult += new ShowAllReplaceResultEventHandler(ShowAllReplaceResult);
                }

                // When IsFileExist is false, the window is unhooked, closed, disposed and
                // discarded without ever being shown.
                if (yourokuIkkatsuReplaceText.IsFileExist == true)
                {
                    // Shown modelessly, next to the replace window.
                    yourokuIkkatsuReplaceText.Show();
                }
                else
                {
                    
                    //要録用一括置換処理のウィンドウを閉じる
                    yourokuIkkatsuReplaceText.CloseWindow -= new CloseQueryWindowEventHandler(OnCloseYourokuYouIkkatsuReplaceTextWindow);
                    //一括置換イベント
                    yourokuIkkatsuReplaceText.AllReplaceSetRequest -= new AllReplaceRequestEventHandler(OnAllReplaceTextSetRequest);
                    //全部置き換えた件数表示
                    yourokuIkkatsuReplaceText.ShowAllReplaceResult -= new ShowAllReplaceResultEventHandler(ShowAllReplaceResult);
                    // Same teardown as CloseYourokuYouIkkatsuReplaceTextWindow, so the next call
                    // starts again from a new window.
                    yourokuIkkatsuReplaceText.Close();
                    yourokuIkkatsuReplaceText.Dispose();
                    this.yourokuIkkatsuReplaceText = null;
                }
            }
            catch (Exception e)
            {
                LoggerWrap.Error(e.Message, e.StackTrace);
                // Errors are logged and wrapped in an ApplicationException.
                throw new ApplicationException("所見文文字列置換の表示に失敗しました。", e);
            }
        }
        /// <summary>
        /// 要録用文字列置換画面の閉じるボタン押下時の処理です。
        /// </summary>
        /// <param name="sender">イベント送信者</param>
        /// <param name="e">イベント引数</param>
        private void OnCloseYourokuYouIkkatsuReplaceTextWindow(object sender, CancelEventArgs e)
        {
            try
            {
                // Unlike the other close handlers, this one also closes and disposes the bulk
                // window itself.
                if (this.yourokuIkkatsuReplaceText != null)
                {
                    //文字列置換画面を閉じるイベント
                    yourokuIkkatsuReplaceText.CloseWindow -= new CloseQueryWindowEventHandler(OnCloseYourokuYouIkkatsuReplaceTextWindow);
                    //一括置換イベント
                    yourokuIkkatsuReplaceText.AllReplaceSetRequest -= new AllReplaceRequestEventHandler(OnAllReplaceTextSetRequest);
                    //全部置き換えた件数表示
                    yourokuIkkatsuReplaceText.ShowAllReplaceResult -= new ShowAllReplaceResultEventHandler(ShowAllReplaceResult);
                    yourokuIkkatsuReplaceText.Close();
                    yourokuIkkatsuReplaceText.Dispose();
                    this.yourokuIkkatsuReplaceText = null;
                }
                // Closing the bulk window also closes the replace window; CloseReplaceTextWindow
                // then calls CloseYourokuYouIkkatsuReplaceTextWindow, which finds the field
                // already null and returns, so the two calls end after one round.
                this.CloseReplaceTextWindow();
            }
            catch (Exception ex)
            {
                LoggerWrap.Error(ex.Message, ex.StackTrace);
                throw;
            }
        }

        /// <summary>
        /// 要録用用一括置換ウィンドウの
        /// 最前面に表示SWを切り替える
        /// </summary>
        /// <param name="isTopMost"></param>
        private void SetTopMostYourokuYouIkkatsuReplaceTextWindow(bool isTopMost)
        {
            try
            {
                if (this.replaceTextWindow != null)
                {
                    this.yourokuIkkatsuReplaceText.TopMost = isTopMost;
                }
            }
            catch (Exception e)
            {
                LoggerWrap.Error(e.Message, e.StackTrace);
                throw new ApplicationException("要録用一括置換のTopMost設定に失敗しました。", e);
            }
        }

        #region "自作文例挿入"
        /// <summary>
        /// 自作文例挿入画面を表示する
        /// </summary>
        /// <param name="currentGakunenCd"></param>
        protected void ShowInsertCustomBunreiWindow(int currentGakunenCd)
        {
            try
            {
                // The grade code is used only when the window is created; later calls show the
                // existing window unchanged.
                if (insertCustomBunreiWindow == null)
                {
                    // The close, single-paste and paste-all events are wired once here.
                    insertCustomBunreiWindow = new FrmInsertCustomBunrei(currentGakunenCd);
                    //自作文例を閉じるイベント
                    insertCustomBunreiWindow.CloseWindow += new CloseQueryWindowEventHandler(OnCloseInsertCustomBunreiWindow);
                    //文例設定イベント
                    insertCustomBunreiWindow.PasteRequest += new CustomBunreiPasteRequestEventHandler(CustomBunreiPasteRequest);

                    // Paste-all is routed to CustomBunreiAllPasteRequest, which is empty unless a
                    // derived control overrides it.
                    insertCustomBunreiWindow.AllPaste 
                        += new CustomBunreiAllPasteRequestEventHandler(CustomBunreiAllPasteRequest);


                }

                // Shown modelessly, like the phrase and replace windows.
                insertCustomBunreiWindow.Show();
            }
            catch (Exception e)
            {
                LoggerWrap.Error(e.Message, e.StackTrace);
                throw new ApplicationException("自作文例集の表示に失敗しました。", e);
            }
        }
        /// <summary>
        /// 自作文例集ウィンドウの閉じるボタン押下時の処理です。
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void OnCloseInsertCustomBunreiWindow(object sender, CancelEventArgs e)
        {
            try
            {
                // The same three handlers attached at creation are removed here.
                if (insertCustomBunreiWindow != null)
                {
                    //自作文例集ウィンドウを閉じるイベント
                    insertCustomBunreiWindow.CloseWindow -= new CloseQueryWindowEventHandler(OnCloseInsertCustomBunreiWindow);
                    //文例設定イベント
                    insertCustomBunreiWindow.PasteRequest -= new CustomBunreiPasteRequestEventHandler(CustomBunreiPasteRequest);
                    insertCustomBunreiWindow.AllPaste 
                        -= new CustomBunreiAllPasteRequestEventHandler(CustomBunreiAllPasteRequest);
                }
                // Clearing the field lets ShowInsertCustomBunreiWindow create a new window next
                // time; this handler does not dispose the window.
                insertCustomBunreiWindow = null;
            }
            catch (Exception ex)
            {
                LoggerWrap.Error(ex.Message, ex.StackTrace);
                throw;
            }
        }

        /// <summary>
        /// 自作文例集ウィンドウを閉じます。
        /// </summary>
        public void CloseInsertCustomBunreiWindow()
        {
            try
            {
                // Handlers are removed before Close so the window can no longer call back into
                // this control.
                if (this.insertCustomBunreiWindow != null)
                {
                    //自作文例画面を閉じるイベント
                    insertCustomBunreiWindow.CloseWindow -= new CloseQueryWindowEventHandler(OnCloseInsertCustomBunreiWindow);
                    //文例設定イベント
                    insertCustomBunreiWindow.PasteRequest -= new CustomBunreiPasteRequestEventHandler(CustomBunreiPasteRequest);
                    insertCustomBunreiWindow.AllPaste 
                        -= new CustomBunreiAllPasteRequestEventHandler(CustomBunreiAllPasteRequest);


                    // Close, Dispose and clearing the field all happen here, on the explicit close
                    // path.
                    insertCustomBunreiWindow.Close();
                    insertCustomBunreiWindow.Dispose();
                    insertCustomBunreiWindow = null;
                }
            }
            catch (Exception e)
            {
                LoggerWrap.Error(e.Message, e.StackTrace);
                throw;
            }
        }

        /// <summary>
        /// 左貼付ボタン押下時の処理(単独）です。
        /// 派生先でこのメソッドをオーバーライドし、左へ複数セル貼り付けをさせます。
        /// </summary>
        protected virtual void CustomBunreiPasteRequest(string customBunreiData)
        {

        }

        /// <summary>
        /// 左貼付ボタン押下時の処理(全部）です。
        /// 派生先でこのメソッドをオーバーライドし、左へ複数セル貼り付けをさせます。
        /// </summary>
        protected virtual void CustomBunreiAllPasteRequest(string customBunreiData)
        {

        }


        #endregion



        /// <summary>
        /// ガベージコレクション実行
        /// </summary>
        public void ForceGarbageCollection()
        {
            // A forced full collection runs, then the code waits for finalizers.
            GC.Collect(GC.MaxGeneration, GCCollectionMode.Forced);
            GC.WaitForPendingFinalizers();
            // A second collection reclaims the objects whose finalizers have just run.
            GC.Collect(GC.MaxGeneration, GCCollectionMode.Forced);
        }

        /// <summary>
        /// Disposeメソッドのオーバーライド
        /// </summary>
        /// <param name="disposing"></param>
        protected override void Dispose(bool disposing)
        {
            // The designer container is disposed only on an explicit Dispose (disposing = true),
            // and only when it has been created.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            // The base UserControl disposal always runs, whatever the value of disposing.
            base.Dispose(disposing);
        }
        //---
        //デザイナのInitializeComponentメソッド
        private void InitializeComponent()
        {
            this.printDocument = new System.Drawing.Printing.PrintDocument();
            this.SuspendLayout();
            // 
            // CtrlBase
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.DoubleBuffered = true;
            this.Name = "CtrlBase";
            this.ResumeLayout(false);
        }

#pragma warning disable 0414

        /// <summary>
        /// 特定の処理を行う
        /// </summary>
        private delegate void ShowNotifyMessageDelegate(string msg, ToolTipImage image);
#pragma warning restore 0414
    }
}
