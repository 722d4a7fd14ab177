/*
 * Edits one teacher's settings record: name, second name, an optional password with a secret
 * question and answer, an admin flag, and a folder path for reading scoring results, on a settings
 * screen placed between left and right navigation panels. Loading runs in three steps.
 * InitializeLoadData fetches the TeacherData and the secret-question list through
 * SetteiTeacherLogic, SetupContent sets the combo box's member names, and LoadContentData binds
 * the controls to that TeacherData while the isFirst flag holds the change handlers back. Saving
 * starts at the base UpdateData event and goes through SaveData, which validates the form, copies
 * the combo and admin values into the TeacherData, and writes it inside a TransactionScope on the
 * config data context. The navigation constructor refreshes the left menu and the login info after
 * a save, while the wizard constructor starts from a new record and hands the inserted teacher
 * code to the wizard cache.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data.SqlClient;
using System.Drawing;
using System.Windows.Forms;
using Infragistics.Win.Misc;
using Infragistics.Win.UltraWinEditors;
using quateto.Common.Controls.Main.Navi;
using quateto.Common.Controls.Main;
using zaltaZo.Common.Utils;
using zaltaZo.Config;
using zaltaZo.Data.Entities;
using zaltaZo.Data.Enums;
using zaltaZo.Data.Models;
using quateto.Settei.Controls.Main.Navi;
using quateto.Settei.Logics;
using System.Transactions;
using System.IO;
using System.Security.AccessControl;
using System.Security.Principal;
using Infragistics.Win.UltraWinGrid;
using System.Text.RegularExpressions;
using quateto.Settei.Forms;

namespace quateto.Settei.Controls.Main.Sub
{
    /// <summary>
    /// Settings screen without a grid that keeps the loaded TeacherData as the binding target for
    /// its editors, so edits in the bound text boxes and the folder checkbox go into the same
    /// object that SaveData writes.
    /// </summary>
    public class SetteiTeacher : SubNoGridBase
    {
        #region constants

        /// <summary>
        /// 先生名のKEY
        /// </summary>
        private const string ___TEACHER_NAME_KEY = "TEACHER_NAME";

        /// <summary>
        /// 先生副名のKEY
        /// </summary>
        private const string ___TEACHER_FUKU_NAME_KEY = "TEACHER_FUKU_NAME";

        /// <summary>
        /// パスワードのKEY
        /// </summary>
        private const string ___PASSWORD_KEY = "PASSWORD";

        /// <summary>
        /// 秘密の質問のKEY
        /// </summary>
        private const string ___HIMITU_SITUMON_KEY = "HIMITU_SITUMON_CD";

        /// <summary>
        /// 秘密の質問の表示ラベルのKEY
        /// </summary>
        private const string ___HIMITU_SITUMON_VALUE = "HIMITU_SITUMON_TEXT";

        /// <summary>
        /// 秘密の質問の回答のKEY
        /// </summary>
        private const string ___HIMITU_KOTAE_KEY = "HIMITU_KOTAE";

        /// <summary>
        /// 採点結果の読み込み先フォルダパスのKEY
        /// </summary>
        private const string ___SAITEN_FOLDER_PATH = "SAITEN_FOLDER_PATH";

        /// <summary>
        /// フォルダパスの変更を行うかどうかのKEY
        /// </summary>
        private const string ___IS_CHANGE_SAITEN_FOLDER_PATH = "IS_CHANGE_SAITEN_FOLDER_PATH";

        #endregion

        #region members

        /// <summary>
        /// 右側メニューのインスタンスを保持します。
        /// </summary>
        protected RightNaviSettei _rightNavi = null;

        /// <summary>
        /// 先生情報
        /// </summary>
        private TeacherData _teacherData = null;

        /// <summary>
        /// 秘密の質問情報
        /// </summary>
        private List<PassHimituSitumonData> _situmonList = null;

        /// <summary>
        /// キャプションのラベル
        /// </summary>
        private UltraLabel utlCaption;

        /// <summary>
        /// 初期表示中かどうか
        /// </summary>
        private bool isFirst;

        #endregion

        #region properties

        /// <summary>
        /// 新しく登録した先生コード
        /// </summary>
        public int InsertTeacherCd { get; set; }

        #endregion

        #region 先生設定のロジックのインスタンスを保持
        /// <summary>
        /// One logic instance per screen, used to load the teacher record, to load the
        /// secret-question list and to write the record.
        /// </summary>
        private SetteiTeacherLogic SetteiTeacherLogic = new SetteiTeacherLogic(BLCLSID.SetteiTeacherLogic);
        #endregion

        #region Constructor

        /// <summary>
        /// 先生情報設定のcontrol
        /// </summary>
        /// <param name="uctlLeftNavi">左メニュー</param>
        /// <param name="uctlRightNavi">右メニュー</param>
        public SetteiTeacher(LeftNavi uctlLeftNavi, RightNaviSettei uctlRightNavi)
            : base()
        {
            InitializeComponent();
            InitializeCustomComponent();

            // Selects the CONFIG cache mode for this screen; the save path below also works on the
            // config data context _dcOfConfig.
            this._useCacheModeType = CACHE_MODE_TYPE.CONFIG;

            // Both navigation panels are kept: SaveData calls UpdateTeacherName on the left one
            // after a non-wizard save, and InitializeRightNavi sets button visibility on the right
            // one.
            this._leftNavi = uctlLeftNavi;
            this._rightNavi = uctlRightNavi;

            this.IsUnderDevelopmentFunc = false;
            this.TitleName = "先生情報の設定";
            this._rightNavi.subPageCode = 0;
            // UpdateData from the base class is the save trigger; OnUpdateData forwards it to
            // SaveData with messages shown.
            this.UpdateData += new EventHandler(OnUpdateData);
            this.chkIsUsePassword.CheckedChanged += new EventHandler(this.chkIsUsePassword_CheckedChanged);
            this.chkIsChangeSaitenFolder.CheckedChanged += new EventHandler(this.chkIsChangeSaitenFolder_CheckedChanged);
            this.chkIsAdmin.CheckedChanged += new EventHandler(this.chkIsAdmin_CheckedChanged);
            // All four text editors share one handler that only raises IsEdit, and only after
            // loading has finished.
            utxtTeacherName.ValueChanged += new EventHandler(this.utxt_ValueChanged);
            utxtTeacherFukuName.ValueChanged += new EventHandler(this.utxt_ValueChanged);
            utxtPassword.ValueChanged += new EventHandler(this.utxt_ValueChanged);
            utxtHimituKotae.ValueChanged += new EventHandler(this.utxt_ValueChanged);
            // The browse button, the folder checkbox and the text change handlers are wired only
            // in this constructor; the wizard constructor leaves them unwired.
            this.ubtnReferenceSaitenFolder.Click += new EventHandler(this.ubtnReferenceSaitenFolder_Click);
        }


        /// <summary>
        /// ウィザードからの初期化先生情報設定のcontrol
        /// </summary>
        /// <param name="uctlRightNavi">右メニュー</param>
        public SetteiTeacher(RightNaviSettei uctlRightNavi)
            : base()
        {
            InitializeComponent();
            InitializeCustomComponent();

            this._useCacheModeType = CACHE_MODE_TYPE.CONFIG;
            // IsWizardFrom makes InitializeLoadData start from a new record, shows the exit button
            // on the right panel, and makes SaveData store the new teacher code instead of
            // refreshing the left menu.
            this.IsWizardFrom = true;
            // Cleared here; only a successful save in SaveData sets it back to true.
            this._quatetoCache.WizardSettingInfo.IsWizardNextPage = false;

            // No left panel is passed in this case, so this constructor does not set _leftNavi.
            this._rightNavi = uctlRightNavi;
            this.TitleName = "先生情報の設定";

            this.IsUnderDevelopmentFunc = false;
            this.IsWizardFrom = true;
            this._rightNavi.subPageCode = 0;
            this.UpdateData += new EventHandler(OnUpdateData);
            this.chkIsUsePassword.CheckedChanged += new EventHandler(this.chkIsUsePassword_CheckedChanged);
            this.chkIsAdmin.CheckedChanged += new EventHandler(this.chkIsAdmin_CheckedChanged);
        }

        /// <summary>
        /// 管理権限のチェックボックスのチェックしたときに
        /// 利用規約を出力また許可・許可しないを
        /// 選択可能 
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void chkIsAdmin_CheckedChanged(object sender, EventArgs e)
        {
            // This handler is attached only to chkIsAdmin, so sender is that check editor.
            UltraCheckEditor mchkIsAdmin = (UltraCheckEditor)sender;

            // LoadContentData sets this checkbox from the stored IS_ADMIN value while isFirst is
            // true, so loading a record never brings up the agreement dialog.
            if (isFirst)
            {
                return;
            }

            // Only turning the flag on asks for agreement; unchecking passes through without a
            // dialog.
            if (mchkIsAdmin.Checked)
            {

                // Modal agreement form; its result decides whether the check stays.
                FrmAgreement FAgreement = new FrmAgreement();
                System.Windows.Forms.DialogResult rtn = FAgreement.ShowDialog();

                if (rtn == System.Windows.Forms.DialogResult.OK)
                {
                    return;
                }
                else
                {
                    // Any result other than OK reverts the check, which raises this handler again
                    // with Checked false; that second call falls through and does nothing.
                    chkIsAdmin.Checked = false;
                }
            }

        }

        /// <summary>
        /// コントロールの初期化
        /// </summary>
        private void InitializeCustomComponent()
        {
            // Builds the required-field note label in code and places it in the base class's
            // sub-control panel, whose height is set to 21 to fit one line.
            this.utlCaption = new UltraLabel();
            this.utlCaption.Appearance.BackColor = Color.Transparent;
            this.utlCaption.Appearance.BorderColor = Color.Transparent;
            this.utlCaption.Appearance.ForeColor = Color.Blue;
            this.utlCaption.Appearance.TextHAlignAsString = "Left";
            this.utlCaption.Appearance.TextVAlignAsString = "Middle";
            this.utlCaption.BorderStyleInner = Infragistics.Win.UIElementBorderStyle.Solid;
            this.utlCaption.BorderStyleOuter = Infragistics.Win.UIElementBorderStyle.Solid;
            this.utlCaption.Font = new Font("MS UI Gothic", 9.75F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(128)));
            this.utlCaption.Location = new System.Drawing.Point(2, 2);
            this.utlCaption.Name = "utlCaption";
            this.utlCaption.AutoSize = true;
            this.pnlSubControl.Height = 21;
            this.utlCaption.Text = "※「必須」と表示されている項目は入力が必要です。";
            // Layout is suspended only around adding the label, after all its properties are set.
            this.pnlSubControl.SuspendLayout();
            this.pnlSubControl.Controls.Add(utlCaption);
            this.pnlSubControl.ResumeLayout(false);


        }

        /// <summary>
        /// コントロールの初期化
        /// </summary>
        public override void InitializeControl()
        {
            try
            {
                // Shows the panel holding the required-field note and turns interrupt mode off
                // before the title is drawn.
                this.pnlSubControl.Visible = true;
                base.InterruptMode = false;


                // This screen has no title info items, so MakeTitleInfo receives an empty array.
                this._TitleInfoItems = new int[] { };
                this.SetCurrentSettingValues();
                this.UpdateTitle(TitleName, this.MakeTitleInfo(this._TitleInfoItems));

            }
            catch (Exception ex)
            {
                // Failures are logged and shown but not rethrown, so the screen stays up with
                // whatever state was reached.
                LoggerWrap.Error(ex.Message, ex.StackTrace);
                this.ShowExceptionMessage(ex);
            }
        }


        /// <summary>
        /// 左メニューの初期化
        /// </summary>
        public override void InitializeLeftNavi()
        {
            if (!this.IsUnderDevelopmentFunc)
            {
                // suspendMode is set only while the base class rebuilds the left menu and is
                // cleared right after.
                this._leftNavi.suspendMode = true;

                base.InitializeLeftNavi();

                this._leftNavi.suspendMode = false;
            }
        }



        /// <summary>
        /// 右メニューの初期化
        /// </summary>
        public override void InitializeRightNavi()
        {
            if (!this.IsUnderDevelopmentFunc)
            {
                this._rightNavi.suspendMode = true;

                // Rebuilds the right menu, then makes Save visible in every case; Exit is made
                // visible only when the screen was opened from the wizard.
                this._rightNavi.InitializeRightNavi();
                this._rightNavi.fncSave.Visibility = System.Windows.Visibility.Visible;


                if (this.IsWizardFrom)
                {
                    this._rightNavi.fncExit.Visibility = System.Windows.Visibility.Visible;
                }

                this._rightNavi.suspendMode = false;
            }
        }

        /// <summary>
        /// 左メニューの初期化
        /// </summary>
        public override void InitializeWizLeftNavi()
        {
            // Same base call as InitializeLeftNavi, but without setting suspendMode around it.
            if (!this.IsUnderDevelopmentFunc)
            {
                // 親のメソッドの呼び出す。 
                base.InitializeLeftNavi();
            }
        }
        #endregion



        #region データ処理

        /// <summary>
        /// データのロード処理
        /// </summary>
        protected override void InitializeLoadData()
        {
            try
            {
                // 先生情報の取得
                if (!this.IsWizardFrom)
                {
                    // Outside the wizard, the record comes from the logic layer, built from the
                    // base class's cached teacher data.
                    this._teacherData = this.SetteiTeacherLogic.GetTeacherSetteingData(GetCacheOfTeacherData);
                }
                else
                {
                    // LoadContentData binds this placeholder into the name box, so the user sees
                    // it as the starting text.
                    this._teacherData = new TeacherData();
                    this._teacherData.TEACHER_NAME = "新しい先生の登録"; // チェックに引っかからないように任意の文字列を設定。
                }

                // コンボボックスの値セット
                this._situmonList = this.SetteiTeacherLogic.GetHimituSitumonData();
            }
            catch (Exception ex)
            {
                // Errors are logged and shown here, so _teacherData or _situmonList can stay null;
                // LoadContentData then wraps any resulting exception in an ApplicationException.
                LoggerWrap.Error(ex.Message, ex.StackTrace);
                this.ShowExceptionMessage(ex);
            }
        }

        /// <summary>
        /// Left empty, so nothing runs in the pre-load step of this screen.
        /// </summary>
        protected override void PreLoadData() { }

        /// <summary>
        /// 画面の初期化
        /// </summary>
        protected override void SetupContent()
        {
            // 秘密の質問
            this.cmbHimituSitumon.DisplayMember = ___HIMITU_SITUMON_VALUE;
            // The names refer to PassHimituSitumonData properties and are set ahead of the
            // DataSource assigned in LoadContentData, so the list shows the question text and
            // SelectedValue yields the code that PreSave reads.
            this.cmbHimituSitumon.ValueMember = ___HIMITU_SITUMON_KEY;
        }

        /// <summary>
        /// コンボボックスの初期化
        /// </summary>
        protected override bool LoadContentData()
        {
            try
            {
                //この処理中は、値変更処理を行わないようにする
                isFirst = true;

                // 先生名
                this.utxtTeacherName.DataBindings.Add(new Binding("Text", this._teacherData, ___TEACHER_NAME_KEY));

                // 副担任の名前
                this.utxtTeacherFukuName.DataBindings.Add(new Binding("Text", this._teacherData, ___TEACHER_FUKU_NAME_KEY));

                // パスワード利用有無の確認
                this.utxtPassword.DataBindings.Add(new Binding("Text", this._teacherData, ___PASSWORD_KEY));

                // 秘密の質問
                this.cmbHimituSitumon.DataSource = new BindingSource(this._situmonList, null);
                // The stored code is used as the list position; for example, a code of 2 selects
                // the third entry of _situmonList.
                if (this._teacherData.HIMITU_SITUMON_CD.HasValue)
                {
                    this.cmbHimituSitumon.SelectedIndex = this._teacherData.HIMITU_SITUMON_CD.Value;
                }

                // 秘密の質問の回答
                this.utxtHimituKotae.DataBindings.Add(new Binding("Text", this._teacherData, ___HIMITU_KOTAE_KEY));

                //　テキストボックスが空文字でない場合チェックを付ける
                if (this.utxtPassword.Text.Length > 0)
                {
                    // A saved password is copied into the confirmation box so that an unchanged
                    // form passes the equality check in _ValidateSaveData.
                    utxtPasswordKakunin.Text = utxtPassword.Text;
                    this.chkIsUsePassword.Checked = true;
                }
                else
                {
                    this.chkIsUsePassword.Checked = false;
                }
                // Applies the enabled state and IS_USE_PASSWORD from the checkbox value just set.
                // It is called explicitly here as well as through the CheckedChanged handler.
                this._CheckIsUsePassword();

                // 採点結果の読み込み先フォルダパス
                this.utxtSaitenFolder.DataBindings.Add(new Binding("Text", this._teacherData, ___SAITEN_FOLDER_PATH));

                // A non-empty saved path turns the change-folder flag on. The checkbox binding is
                // added after this, so the checkbox starts from that value.
                if (this.utxtSaitenFolder.Text.Equals(string.Empty) == false)
                {
                    this._teacherData.IS_CHANGE_SAITEN_FOLDER_PATH = true;
                }

                // Runs before the checkbox is bound, so it reflects the checkbox state at this
                // moment; later changes to Checked reapply it through the handler wired in the
                // first constructor.
                this._CheckIsChangeSaitenFolder();


                // フォルダパスの変更を行うかどうかのチェックボックス
                this.chkIsChangeSaitenFolder.DataBindings.Add(new Binding("Checked", this._teacherData, ___IS_CHANGE_SAITEN_FOLDER_PATH));

                //管理者権限
                chkIsAdmin.Checked = (this._teacherData.IS_ADMIN == 1) ? true : false;
                isFirst = false;

            }
            catch (Exception ex)
            {
                LoggerWrap.Error(ex.Message, ex.StackTrace);
                // Unlike the load step, this wraps and rethrows the error so the caller sees the
                // failure; without an exception the method returns true.
                throw new ApplicationException("教科書会社選択リストの初期化に失敗しました。", ex);
            }

            return true;
        }

        /// <summary>
        /// 保存処理
        /// </summary>
        /// <returns></returns>
        protected override bool SaveData()
        {
            // Parameterless form used by OnUpdateData; it always shows exception messages.
            return this.SaveData(true);
        }
        protected override bool SaveData(bool messageDisp)
        {
            // Stays false unless the logic layer reports a successful write and the commit step is
            // reached; the caller receives this value.
            bool ret = false;

            try
            {
                //チェック処理
                if (this._ValidateSaveData())
                {
                    // Reached only when validation passed; a failed validation returns false
                    // without opening a connection.
                    try
                    {
                        // 登録前にデータを微調整
                        this.PreSave();

                        // トランザクションの作成
                        using (var tran = new TransactionScope())
                        {

                            // サーバへの接続
                            _dcOfConfig.Connect(false);// DBコンテキストのコネクションを開く

                            // 更新対象と比較して、ある場合は更新。無ければ追加処理
                            if (this.SetteiTeacherLogic.SetTeacherData(_dcOfConfig, this._teacherData))
                            {
                                // Reached only when SetTeacherData returned true. If it returns
                                // false, doCommit is never called and ret stays false.
                                if (this.IsWizardFrom)
                                {
                                    // 登録した先生コードをウィザードのセッションに保持
                                    this._quatetoCache.WizardSettingInfo.TeacherCd = _dcOfConfig.TEACHER_DAT.GetLastInserId(); // 先生データを登録したら、そのデータのPKを発番してセッションに保持
                                    this._quatetoCache.WizardSettingInfo.IsWizardNextPage = true;
                                }
                                else
                                {
                                    // ナビメニューの表示更新
                                    this._leftNavi.UpdateTeacherName(); //左メニュー更新
                                }

                                // Commit comes after the wizard cache or left menu update, so an
                                // exception in either one leaves the work uncommitted and ret
                                // false.
                                base.doCommit(tran);

                                ret = true;
                                this._quatetoCache.IsValidate = true;
                            }
                        }

                        //ウィザードからはインスタンスが破棄されてしまので、ウィザード以外から呼ばれたときに処理
                        if (ret && !this.IsWizardFrom)
                        {
                            //ログアウトとして例外落ち防止
                            TeacherData resultTeacherData = this.SetteiTeacherLogic.GetTeacherSetteingData(this.SetteiTeacherLogic.GetCaheDataOfTeacher(this._dcOfConfig, this._teacherData.TEACHER_CD));
                            // Outside the wizard, the record is read back by the saved TEACHER_CD
                            // after the transaction scope has closed, and placed into the login
                            // info.
                            this._quatetoCache.LoginInfo.SetTeacherData(resultTeacherData);
                        }
                    }
                    catch (Exception ex)
                    {
                        // 上記いずれかのタイミングで例外が発生しているので、元に戻す。
                        LoggerWrap.Warning(ex.Message, ex.StackTrace);
                        // With messageDisp false the failure is only logged, and the method
                        // returns false.
                        if (messageDisp)
                        {
                            this.ShowExceptionMessage(ex);
                        }
                    }
                    finally
                    {
                        // DB接続の切断
                        _dcOfConfig.DisConnect();
                    }

                    // The agreement log is written only after a successful save with the admin
                    // flag set, outside the transaction. An exception while writing it goes to the
                    // outer handler, and ret stays true.
                    if (ret == true && this._teacherData.IS_ADMIN == 1)
                    {
                        string SettingTime = string.Format("{0},管理権限利用についての規約事項に同意いたしました。", this._teacherData.TEACHER_NAME);
                        // The file name gets the configured Nendo value appended, so a Nendo of 5
                        // gives AdminAgreement5.log; the message holds the teacher name followed
                        // by the agreement text.
                        Util.WriteMessageLog(string.Format(@"AdminAgreement{0}.log", zaltaZo.Config.AppConfig.AppSettings.Nendo.ToString()), SettingTime);

                    }
                }


            }
            catch (Exception ex)
            {
                // Also catches the ApplicationException that _ValidateSaveData throws; it is
                // logged, no message box appears, and false is returned.
                LoggerWrap.Warning(ex.Message, ex.StackTrace);
            }

            return ret;
        }

        /// <summary>
        /// 登録・更新処理実行前の情報をセットする
        /// </summary>
        public void PreSave()
        {
            // Copies the two values that are not data-bound into the record: the combo's
            // SelectedValue as the question code (Convert.ToInt32 turns a null selection into 0)
            // and the admin check as 1 or 0.
            try
            {
                // 秘密の質問の値を取得
                this._teacherData.HIMITU_SITUMON_CD = Convert.ToInt32(this.cmbHimituSitumon.SelectedValue);
                // 管理者区分
                this._teacherData.IS_ADMIN = (this.chkIsAdmin.Checked) ? 1 : 0;
            }
            catch (Exception ex)
            {
                // A failure here is only logged, so SaveData goes on with whatever values the
                // record already held.
                LoggerWrap.Warning(ex.Message, ex.StackTrace);
            }

        }

        /// <summary>
        /// Marks the screen as edited after any user change once loading is done; nothing here
        /// clears IsEdit again.
        /// </summary>
        private void utxt_ValueChanged(object sender, EventArgs e)
        {
            //この処理中は、値変更処理を行わないようにする
            if (isFirst)
            {
                return;
            }

            this.IsEdit = true;
        }

        private void ubtnReferenceSaitenFolder_Click(object sender, EventArgs e)
        {
            FolderBrowserDialog openFolderDialog = new FolderBrowserDialog();

            openFolderDialog.Description = "エクセルファイル(.xls)を読み込むフォルダを指定してください";

            // Only a confirmed dialog changes anything; on cancel the text box keeps its previous
            // path.
            if (openFolderDialog.ShowDialog() != System.Windows.Forms.DialogResult.OK)
            {
                return;
            }

            // The selected path replaces the text box content; its format and write access are
            // checked only at save time, in _ValidateSaveData.
            this.utxtSaitenFolder.Text = openFolderDialog.SelectedPath;
            this.utxtSaitenFolder.Focus();

        }

        #endregion

        #region Validate

        /// <summary>
        /// Checks run in a fixed order and the first failure shows its message and returns false:
        /// the name first, then the password fields if password use is on, then the folder if the
        /// change-folder flag is on.
        /// </summary>
        private bool _ValidateSaveData()
        {


            // Stays false on every early return; the finally block copies it into
            // _quatetoCache.IsValidate whatever the outcome.
            bool ret = false;
            try
            {

                // Rejects an empty name; only this check moves the focus back to the field.
                if (this.utxtTeacherName.Text.Length <= 0)
                {
                    this.ShowNotifyErrorMessage("先生名が入力されていません");
                    this.utxtTeacherName.Focus();
                    return ret;
                }
                // A name of only spaces, such as "   " with length 3 and trimmed length 0, passes
                // the first check and is rejected here.
                if (this.utxtTeacherName.Text.Trim().Length <= 0)
                {
                    this.ShowNotifyErrorMessage("先生名にスペースは使用できません");
                    return ret;
                }

                // パスワードを利用する場合
                if (this.chkIsUsePassword.Checked)
                {
                    // 入力判定
                    if (this.utxtPassword.Text.Length <= 0)
                    {
                        this.ShowNotifyErrorMessage("パスワードが入力されていません");
                        return ret;
                    }

                    // パスワードを入力する場合は確認のテキストボックスと同じか判定
                    if (this.utxtPassword.Text.CompareTo(utxtPasswordKakunin.Text) != 0)
                    {
                        // The password was copied into the confirmation box at load, so a mismatch
                        // here means one of the two boxes was edited afterwards.
                        this.ShowNotifyErrorMessage("入力されたパスワードが一致していません");
                        return ret;
                    }

                    // The secret answer is required only when a password is used; the question
                    // itself is not checked here and is read from the combo box in PreSave.
                    if (this.utxtHimituKotae.Text.Length <= 0)
                    {
                        this.ShowNotifyErrorMessage("パスワードを設定する場合は" + "\n" + "秘密の質問の答えを入力してください");
                        return ret;
                    }
                    // Same whitespace rule as for the teacher name.
                    if (this.utxtHimituKotae.Text.Trim().Length <= 0)
                    {
                        this.ShowNotifyErrorMessage("秘密の質問の答えにスペースは使用できません");
                        return ret;
                    }
                }

                // 採点結果の読み込み先フォルダパスの変更を行うのチェック
                if (this.chkIsChangeSaitenFolder.Checked)
                {
                    // 入力判定
                    if (this.utxtSaitenFolder.Text.Length <= 0)
                    {
                        this.ShowNotifyErrorMessage("採点結果の読み込み先フォルダパスが入力されていません");
                        return ret;
                    }
                    else
                    {
                        // The pattern accepts a bare drive root such as C:\ through its first
                        // branch, a drive followed by word characters such as D:\saiten, or a UNC
                        // start such as \\server, each optionally followed by more \word segments
                        // like D:\saiten\kekka. Text like saiten or D:saiten matches no branch.
                        // Because IsMatch searches anywhere in the text and only the first branch
                        // is anchored at the end, a matching part inside a longer string is
                        // enough.
                        if (Regex.IsMatch(this.utxtSaitenFolder.Text, "(([a-zA-Z]:\\\\)$)|(([a-zA-Z]:\\\\(\\w)+)|(\\\\\\\\(\\w)+))(\\\\(\\w)+)*") == true)
                        {
                            try
                            {
                                // The folder is created before the access check, so validation
                                // itself creates the directory; an existing folder is left as it
                                // is.
                                Directory.CreateDirectory(utxtSaitenFolder.Text);
                                // フォルダパスの書き込みアクセス権限の判定
                                DirectorySecurity folderSecurity = Directory.GetAccessControl(this.utxtSaitenFolder.Text);
                                // Explicit and inherited rules are listed as NTAccount identities,
                                // and only the first rule in the collection decides the result
                                // here.
                                AuthorizationRuleCollection existedRuleCollection = folderSecurity.GetAccessRules(true, true, typeof(NTAccount));
                                FileSystemAccessRule rule = ((FileSystemAccessRule)existedRuleCollection[0]);

                                if (rule.AccessControlType == AccessControlType.Deny)
                                {
                                    // アクセス権限が無い場合
                                    this.ShowNotifyErrorMessage("指定したフォルダへのアクセス権限がありません");
                                    return ret;
                                }
                            }
                            catch (UnauthorizedAccessException)
                            {
                                // アクセス権限が無い場合
                                this.ShowNotifyErrorMessage("指定したフォルダへのアクセス権限がありません");
                                return ret;
                            }
                            catch (ArgumentException)
                            {
                                // An ArgumentException from the directory calls, for example for a
                                // path with invalid characters, is reported as a format error.
                                this.ShowNotifyErrorMessage("フォルダパスの入力形式が正しくありません");
                                return ret;
                            }
                        }
                        else
                        {
                            this.ShowNotifyErrorMessage("フォルダパスの入力形式が正しくありません");
                            return ret;
                        }

                    }
                }

                // Reached only when every check that applies has passed.
                ret = true;
            }
            catch (Exception ex)
            {
                // Any other exception also shows the format message, then is logged and rethrown
                // wrapped; SaveData's outer catch logs it and returns false.
                this.ShowNotifyErrorMessage("フォルダパスの入力形式が正しくありません");
                LoggerWrap.Error(ex.Message, ex.StackTrace);
                throw new ApplicationException("登録前ﾁｪｯｸで例外が発生しました。", ex);
            }
            finally
            {
                // ニーズに合わせて、ここにプロパティを更新する処理
                _quatetoCache.IsValidate = ret;
            }

            return ret;
        }

        /// <summary>
        /// コンボボックスの値に変化がないかを確認
        /// </summary>
        /// <returns></returns>
        private bool _CheckSelectItemValue()
        {
            // Returns true without looking at the combo box.
            return true;
        }

        /// <summary>
        /// チェックされているかどうかでテキストボックスの制御
        /// </summary>
        private void _CheckIsUsePassword()
        {
            // One checkbox drives all four password editors and keeps IS_USE_PASSWORD on the
            // record in step, so the flag is saved with the other fields.
            bool isChecked = this.chkIsUsePassword.Checked;
            this.utxtPassword.Enabled = isChecked;
            this.utxtPasswordKakunin.Enabled = isChecked;
            this.cmbHimituSitumon.Enabled = isChecked;
            this.utxtHimituKotae.Enabled = isChecked;
            _teacherData.IS_USE_PASSWORD = isChecked;
        }

        /// <summary>
        /// チェックされているかどうかで
        /// 採点結果の読み込み先フォルダパスの
        /// テキストボックスとボタンの制御
        /// </summary>
        private void _CheckIsChangeSaitenFolder()
        {
            // The text box and the browse button follow the checkbox; the path value itself is
            // left unchanged when they are disabled.
            bool isChecked = chkIsChangeSaitenFolder.Checked;
            utxtSaitenFolder.Enabled = isChecked;
            ubtnReferenceSaitenFolder.Enabled = isChecked;
        }

        #endregion

        #region イベント定義

        /// <summary>
        /// リサイズ
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        override protected void OnResize(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// 更新時
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void OnUpdateData(object sender, EventArgs e)
        {
            // Uses the message-showing overload; this handler does not use the returned result.
            this.SaveData();
        }

        /// <summary>
        /// 画面左メニューの押下イベント
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        protected void OnLeftNaviChanged(object sender, EventArgs e)
        {
            // 開発中の場合は抜ける。
            if (this.IsUnderDevelopmentFunc)
            {
                return;
            }

            // The cast assumes the left panel raises NaviEventArgs; after it, the title and
            // current settings are refreshed the same way as in InitializeControl.
            NaviEventArgs NEA = (NaviEventArgs)e;

            // 枝帳上部タイトル表示を更新
            this.UpdateTitle(TitleName, this.MakeTitleInfo(this._TitleInfoItems));

            // 現在の設定状態を取り出す
            this.SetCurrentSettingValues();
        }


        /// <summary>
        /// 右側メニューの制御
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        protected void OnRightNaviChanged(object sender, EventArgs e)
        {
            // Only the development check runs here; no right-menu action is handled.
            if (this.IsUnderDevelopmentFunc)
            {
                return;
            }
            // ー処理なし
        }

        /// <summary>
        /// パスワードを使用チェックボックスの値に変化があった際のイベント
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void chkIsUsePassword_CheckedChanged(object sender, EventArgs e)
        {
            // The same method is called during load, so checkbox changes after load and the
            // initial state share one code path.
            this._CheckIsUsePassword();
        }

        /// <summary>
        /// フォルダパスの変更を行うチェックボックスの値に変化があった際のイベント
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void chkIsChangeSaitenFolder_CheckedChanged(object sender, EventArgs e)
        {
            this._CheckIsChangeSaitenFolder();
        }

        #endregion

        #region "お約束の品”

        /// <summary>
        /// The InitializeComponent shown here never assigns this container, so it stays null and
        /// Dispose skips it.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// 使用中のリソースをすべてクリーンアップします。
        /// </summary>
        /// <param name="disposing">マネージ リソースが破棄される場合 true、破棄されない場合は false です。</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            // The base class disposal runs on both the disposing and the non-disposing path.
            base.Dispose(disposing);
        }

        #region コンポーネント デザイナで生成されたコード

        /// <summary>
        /// デザイナ サポートに必要なメソッドです。
        /// このメソッドの内容を
        /// コード エディタで変更しないでください。
        /// </summary>
        private void InitializeComponent()
        {
            Infragistics.Win.Appearance appearance6 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance7 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance16 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance1 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance2 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance3 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance4 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance5 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance8 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance9 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance10 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance11 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance12 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance13 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance14 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance15 = new Infragistics.Win.Appearance();
            this.upnlBodyMain = new Infragistics.Win.Misc.UltraPanel();
            this.ultraGroupBox5 = new Infragistics.Win.Misc.UltraGroupBox();
            this.ubtnReferenceSaitenFolder = new Infragistics.Win.Misc.UltraButton();
            this.utxtSaitenFolder = new Infragistics.Win.UltraWinEditors.UltraTextEditor();
            this.lblSaitenFolder = new Infragistics.Win.Misc.UltraLabel();
            this.chkIsChangeSaitenFolder = new Infragistics.Win.UltraWinEditors.UltraCheckEditor();
            this.ultraGroupBox4 = new Infragistics.Win.Misc.UltraGroupBox();
            this.chkIsAdmin = new Infragistics.Win.UltraWinEditors.UltraCheckEditor();
            this.ultraGroupBox3 = new Infragistics.Win.Misc.UltraGroupBox();
            this.lblCommentHimituKotae = new Infragistics.Win.Misc.UltraLabel();
            this.ulblHint3_2 = new Infragistics.Win.Misc.UltraLabel();
            this.cmbHimituSitumon = new System.Windows.Forms.ComboBox();
            this.ultraLabel6 = new Infragistics.Win.Misc.UltraLabel();
            this.utxtHimituKotae = new Infragistics.Win.UltraWinEditors.UltraTextEditor();
            this.lblHimituKotae = new Infragistics.Win.Misc.UltraLabel();
            this.lblHimituSitumon = new Infragistics.Win.Misc.UltraLabel();
            this.ultraGroupBox2 = new Infragistics.Win.Misc.UltraGroupBox();
            this.chkIsUsePassword = new Infragistics.Win.UltraWinEditors.UltraCheckEditor();
            this.lblComment1 = new Infragistics.Win.Misc.UltraLabel();
            this.utxtPasswordKakunin = new Infragistics.Win.UltraWinEditors.UltraTextEditor();
            this.lblPasswordKakunin = new Infragistics.Win.Misc.UltraLabel();
            this.utxtPassword = new Infragistics.Win.UltraWinEditors.UltraTextEditor();
            this.lblPassword = new Infragistics.Win.Misc.UltraLabel();
            this.ultraGroupBox1 = new Infragistics.Win.Misc.UltraGroupBox();
            this.lblCommentTeacherNameFuku = new Infragistics.Win.Misc.UltraLabel();
            this.lblCommentTeacherName = new Infragistics.Win.Misc.UltraLabel();
            this.utxtTeacherFukuName = new Infragistics.Win.UltraWinEditors.UltraTextEditor();
            this.lblTeacherFukuName = new Infragistics.Win.Misc.UltraLabel();
            this.ulblReq1 = new Infragistics.Win.Misc.UltraLabel();
            this.utxtTeacherName = new Infragistics.Win.UltraWinEditors.UltraTextEditor();
            this.lblTeacherName = new Infragistics.Win.Misc.UltraLabel();
            this.pnlSubBody.SuspendLayout();
            this.pnlSubHeader.SuspendLayout();
            this.upnlBodyMain.ClientArea.SuspendLayout();
            this.upnlBodyMain.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.ultraGroupBox5)).BeginInit();
            this.ultraGroupBox5.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.utxtSaitenFolder)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkIsChangeSaitenFolder)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ultraGroupBox4)).BeginInit();
            this.ultraGroupBox4.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.chkIsAdmin)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ultraGroupBox3)).BeginInit();
            this.ultraGroupBox3.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.utxtHimituKotae)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ultraGroupBox2)).BeginInit();
            this.ultraGroupBox2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.chkIsUsePassword)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.utxtPasswordKakunin)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.utxtPassword)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ultraGroupBox1)).BeginInit();
            this.ultraGroupBox1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.utxtTeacherFukuName)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.utxtTeacherName)).BeginInit();
            this.SuspendLayout();
            // 
            // pnlSubBody
            // 
            this.pnlSubBody.Controls.Add(this.upnlBodyMain);
            this.pnlSubBody.Padding = new System.Windows.Forms.Padding(2);
            // 
            // pnlSubHeader
            // 
            this.pnlSubHeader.Controls.SetChildIndex(this.ulblTitle, 0);
            // 
            // upnlBodyMain
            // 
            // 
            // upnlBodyMain.ClientArea
            // 
            this.upnlBodyMain.ClientArea.Controls.Add(this.ultraGroupBox5);
            this.upnlBodyMain.ClientArea.Controls.Add(this.ultraGroupBox4);
            this.upnlBodyMain.ClientArea.Controls.Add(this.ultraGroupBox3);
            this.upnlBodyMain.ClientArea.Controls.Add(this.ultraGroupBox2);
            this.upnlBodyMain.ClientArea.Controls.Add(this.ultraGroupBox1);
            this.upnlBodyMain.Location = new System.Drawing.Point(2, 2);
            this.upnlBodyMain.Name = "upnlBodyMain";
            this.upnlBodyMain.Size = new System.Drawing.Size(708, 508);
            this.upnlBodyMain.TabIndex = 0;
            // 
            // ultraGroupBox5
            // 
            this.ultraGroupBox5.Controls.Add(this.ubtnReferenceSaitenFolder);
            this.ultraGroupBox5.Controls.Add(this.utxtSaitenFolder);
            this.ultraGroupBox5.Controls.Add(this.lblSaitenFolder);
            this.ultraGroupBox5.Controls.Add(this.chkIsChangeSaitenFolder);
            this.ultraGroupBox5.Dock = System.Windows.Forms.DockStyle.Top;
            this.ultraGroupBox5.Location = new System.Drawing.Point(0, 402);
            this.ultraGroupBox5.Name = "ultraGroupBox5";
            this.ultraGroupBox5.RightToLeft = System.Windows.Forms.RightToLeft.No;
            this.ultraGroupBox5.Size = new System.Drawing.Size(708, 88);
            this.ultraGroupBox5.TabIndex = 5;
            this.ultraGroupBox5.Text = "⑤採点結果の読み込み先フォルダパスの設定";
            // 
            // ubtnReferenceSaitenFolder
            // 
            this.ubtnReferenceSaitenFolder.Font = new System.Drawing.Font("MS UI Gothic", 10F);
            this.ubtnReferenceSaitenFolder.Location = new System.Drawing.Point(625, 45);
            this.ubtnReferenceSaitenFolder.Name = "ubtnReferenceSaitenFolder";
            this.ubtnReferenceSaitenFolder.Size = new System.Drawing.Size(60, 29);
            this.ubtnReferenceSaitenFolder.TabIndex = 60;
            this.ubtnReferenceSaitenFolder.Text = "参照";
            // 
            // utxtSaitenFolder
            // 
            this.utxtSaitenFolder.BorderStyle = Infragistics.Win.UIElementBorderStyle.Solid;
            this.utxtSaitenFolder.DisplayStyle = Infragistics.Win.EmbeddableElementDisplayStyle.FlatBorder;
            this.utxtSaitenFolder.Font = new System.Drawing.Font("MS UI Gothic", 14.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.utxtSaitenFolder.Location = new System.Drawing.Point(228, 47);
            this.utxtSaitenFolder.MaxLength = 200;
            this.utxtSaitenFolder.Name = "utxtSaitenFolder";
            this.utxtSaitenFolder.Size = new System.Drawing.Size(391, 27);
            this.utxtSaitenFolder.TabIndex = 59;
            // 
            // lblSaitenFolder
            // 
            appearance6.BackColor = System.Drawing.Color.LightCyan;
            appearance6.BorderColor = System.Drawing.Color.Black;
            appearance6.TextHAlignAsString = "Right";
            appearance6.TextVAlignAsString = "Middle";
            this.lblSaitenFolder.Appearance = appearance6;
            this.lblSaitenFolder.BorderStyleInner = Infragistics.Win.UIElementBorderStyle.Solid;
            this.lblSaitenFolder.BorderStyleOuter = Infragistics.Win.UIElementBorderStyle.Raised;
            this.lblSaitenFolder.Font = new System.Drawing.Font("MS UI Gothic", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.lblSaitenFolder.Location = new System.Drawing.Point(60, 45);
            this.lblSaitenFolder.Name = "lblSaitenFolder";
            this.lblSaitenFolder.Size = new System.Drawing.Size(162, 29);
            this.lblSaitenFolder.Text = "フォルダパス";
            // 
            // chkIsChangeSaitenFolder
            // 
            appearance7.ForeColor = System.Drawing.Color.Blue;
            this.chkIsChangeSaitenFolder.Appearance = appearance7;
            this.chkIsChangeSaitenFolder.Location = new System.Drawing.Point(60, 19);
            this.chkIsChangeSaitenFolder.Name = "chkIsChangeSaitenFolder";
            this.chkIsChangeSaitenFolder.Size = new System.Drawing.Size(473, 20);
            this.chkIsChangeSaitenFolder.TabIndex = 58;
            this.chkIsChangeSaitenFolder.Text = "フォルダパスの変更を行うにはチェックしてください。";
            // 
            // ultraGroupBox4
            // 
            this.ultraGroupBox4.Controls.Add(this.chkIsAdmin);
            this.ultraGroupBox4.Dock = System.Windows.Forms.DockStyle.Top;
            this.ultraGroupBox4.Location = new System.Drawing.Point(0, 351);
            this.ultraGroupBox4.Name = "ultraGroupBox4";
            this.ultraGroupBox4.Size = new System.Drawing.Size(708, 51);
            this.ultraGroupBox4.TabIndex = 4;
            this.ultraGroupBox4.Text = "④管理者権限の設定";
            // 
            // chkIsAdmin
            // 
            appearance16.ForeColor = System.Drawing.Color.Blue;
            this.chkIsAdmin.Appearance = appearance16;
            this.chkIsAdmin.Location = new System.Drawing.Point(60, 19);
            this.chkIsAdmin.Name = "chkIsAdmin";
            this.chkIsAdmin.Size = new System.Drawing.Size(473, 20);
            this.chkIsAdmin.TabIndex = 57;
            this.chkIsAdmin.Text = "通知表書式の修正を行うにはチェックしてください。";
            // 
            // ultraGroupBox3
            // 
            this.ultraGroupBox3.Controls.Add(this.lblCommentHimituKotae);
            this.ultraGroupBox3.Controls.Add(this.ulblHint3_2);
            this.ultraGroupBox3.Controls.Add(this.cmbHimituSitumon);
            this.ultraGroupBox3.Controls.Add(this.ultraLabel6);
            this.ultraGroupBox3.Controls.Add(this.utxtHimituKotae);
            this.ultraGroupBox3.Controls.Add(this.lblHimituKotae);
            this.ultraGroupBox3.Controls.Add(this.lblHimituSitumon);
            this.ultraGroupBox3.Dock = System.Windows.Forms.DockStyle.Top;
            this.ultraGroupBox3.Location = new System.Drawing.Point(0, 215);
            this.ultraGroupBox3.Name = "ultraGroupBox3";
            this.ultraGroupBox3.Size = new System.Drawing.Size(708, 136);
            this.ultraGroupBox3.TabIndex = 3;
            this.ultraGroupBox3.Text = "③秘密の質問の設定";
            // 
            // lblCommentHimituKotae
            // 
            appearance1.TextHAlignAsString = "Left";
            appearance1.TextVAlignAsString = "Middle";
            this.lblCommentHimituKotae.Appearance = appearance1;
            this.lblCommentHimituKotae.Font = new System.Drawing.Font("MS UI Gothic", 12F);
            this.lblCommentHimituKotae.Location = new System.Drawing.Point(432, 76);
            this.lblCommentHimituKotae.Name = "lblCommentHimituKotae";
            this.lblCommentHimituKotae.Size = new System.Drawing.Size(201, 31);
            this.lblCommentHimituKotae.Text = "「全角２０文字まで」";
            // 
            // ulblHint3_2
            // 
            appearance2.BackColor = System.Drawing.Color.Transparent;
            appearance2.BorderColor = System.Drawing.Color.Black;
            appearance2.TextHAlignAsString = "Left";
            appearance2.TextVAlignAsString = "Middle";
            this.ulblHint3_2.Appearance = appearance2;
            this.ulblHint3_2.AutoSize = true;
            this.ulblHint3_2.BorderStyleInner = Infragistics.Win.UIElementBorderStyle.Solid;
            this.ulblHint3_2.BorderStyleOuter = Infragistics.Win.UIElementBorderStyle.Solid;
            this.ulblHint3_2.Font = new System.Drawing.Font("MS UI Gothic", 9F);
            this.ulblHint3_2.Location = new System.Drawing.Point(60, 19);
            this.ulblHint3_2.Name = "ulblHint3_2";
            this.ulblHint3_2.Size = new System.Drawing.Size(342, 14);
            this.ulblHint3_2.Text = "▼②でパスワードの設定をしない場合には入力する必要はありません。";
            // 
            // cmbHimituSitumon
            // 
            this.cmbHimituSitumon.Font = new System.Drawing.Font("MS UI Gothic", 14.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.cmbHimituSitumon.FormattingEnabled = true;
            this.cmbHimituSitumon.Location = new System.Drawing.Point(228, 43);
            this.cmbHimituSitumon.Name = "cmbHimituSitumon";
            this.cmbHimituSitumon.Size = new System.Drawing.Size(198, 27);
            this.cmbHimituSitumon.TabIndex = 55;
            // 
            // ultraLabel6
            // 
            this.ultraLabel6.Location = new System.Drawing.Point(60, 109);
            this.ultraLabel6.Name = "ultraLabel6";
            this.ultraLabel6.Size = new System.Drawing.Size(384, 23);
            this.ultraLabel6.Text = "秘密の質問とパスワードを設定しておくと、パスワードを忘れた時に便利です。";
            // 
            // utxtHimituKotae
            // 
            this.utxtHimituKotae.BorderStyle = Infragistics.Win.UIElementBorderStyle.Solid;
            this.utxtHimituKotae.DisplayStyle = Infragistics.Win.EmbeddableElementDisplayStyle.FlatBorder;
            this.utxtHimituKotae.Font = new System.Drawing.Font("MS UI Gothic", 14.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.utxtHimituKotae.ImeMode = System.Windows.Forms.ImeMode.Hiragana;
            this.utxtHimituKotae.Location = new System.Drawing.Point(228, 76);
            this.utxtHimituKotae.MaxLength = 20;
            this.utxtHimituKotae.Name = "utxtHimituKotae";
            this.utxtHimituKotae.Size = new System.Drawing.Size(198, 27);
            this.utxtHimituKotae.TabIndex = 56;
            // 
            // lblHimituKotae
            // 
            appearance3.BackColor = System.Drawing.Color.LightCyan;
            appearance3.BorderColor = System.Drawing.Color.Black;
            appearance3.TextHAlignAsString = "Right";
            appearance3.TextVAlignAsString = "Middle";
            this.lblHimituKotae.Appearance = appearance3;
            this.lblHimituKotae.BorderStyleInner = Infragistics.Win.UIElementBorderStyle.Solid;
            this.lblHimituKotae.BorderStyleOuter = Infragistics.Win.UIElementBorderStyle.Raised;
            this.lblHimituKotae.Font = new System.Drawing.Font("MS UI Gothic", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.lblHimituKotae.Location = new System.Drawing.Point(60, 74);
            this.lblHimituKotae.Name = "lblHimituKotae";
            this.lblHimituKotae.Size = new System.Drawing.Size(162, 29);
            this.lblHimituKotae.Text = "秘密の質問の答え";
            // 
            // lblHimituSitumon
            // 
            appearance4.BackColor = System.Drawing.Color.LightCyan;
            appearance4.BorderColor = System.Drawing.Color.Black;
            appearance4.TextHAlignAsString = "Right";
            appearance4.TextVAlignAsString = "Middle";
            this.lblHimituSitumon.Appearance = appearance4;
            this.lblHimituSitumon.BorderStyleInner = Infragistics.Win.UIElementBorderStyle.Solid;
            this.lblHimituSitumon.BorderStyleOuter = Infragistics.Win.UIElementBorderStyle.Raised;
            this.lblHimituSitumon.Font = new System.Drawing.Font("MS UI Gothic", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.lblHimituSitumon.Location = new System.Drawing.Point(60, 39);
            this.lblHimituSitumon.Name = "lblHimituSitumon";
            this.lblHimituSitumon.Size = new System.Drawing.Size(162, 29);
            this.lblHimituSitumon.Text = "秘密の質問";
            // 
            // ultraGroupBox2
            // 
            this.ultraGroupBox2.Controls.Add(this.chkIsUsePassword);
            this.ultraGroupBox2.Controls.Add(this.lblComment1);
            this.ultraGroupBox2.Controls.Add(this.utxtPasswordKakunin);
            this.ultraGroupBox2.Controls.Add(this.lblPasswordKakunin);
            this.ultraGroupBox2.Controls.Add(this.utxtPassword);
            this.ultraGroupBox2.Controls.Add(this.lblPassword);
            this.ultraGroupBox2.Dock = System.Windows.Forms.DockStyle.Top;
            this.ultraGroupBox2.Location = new System.Drawing.Point(0, 97);
            this.ultraGroupBox2.Name = "ultraGroupBox2";
            this.ultraGroupBox2.Size = new System.Drawing.Size(708, 118);
            this.ultraGroupBox2.TabIndex = 2;
            this.ultraGroupBox2.Text = "②パスワードの設定";
            // 
            // chkIsUsePassword
            // 
            appearance5.ForeColor = System.Drawing.Color.Blue;
            this.chkIsUsePassword.Appearance = appearance5;
            this.chkIsUsePassword.Location = new System.Drawing.Point(60, 19);
            this.chkIsUsePassword.Name = "chkIsUsePassword";
            this.chkIsUsePassword.Size = new System.Drawing.Size(473, 20);
            this.chkIsUsePassword.TabIndex = 52;
            this.chkIsUsePassword.Text = "パスワードを設定する場合は左のチェックボックスにチェックし以下の項目を入力してくだ" +
    "さい。";
            // 
            // lblComment1
            // 
            appearance8.TextHAlignAsString = "Left";
            appearance8.TextVAlignAsString = "Middle";
            this.lblComment1.Appearance = appearance8;
            this.lblComment1.Font = new System.Drawing.Font("MS UI Gothic", 12F);
            this.lblComment1.Location = new System.Drawing.Point(432, 45);
            this.lblComment1.Name = "lblComment1";
            this.lblComment1.Size = new System.Drawing.Size(201, 31);
            this.lblComment1.Text = "「半角英数字２０文字まで」";
            // 
            // utxtPasswordKakunin
            // 
            this.utxtPasswordKakunin.BorderStyle = Infragistics.Win.UIElementBorderStyle.Solid;
            this.utxtPasswordKakunin.DisplayStyle = Infragistics.Win.EmbeddableElementDisplayStyle.FlatBorder;
            this.utxtPasswordKakunin.Font = new System.Drawing.Font("MS UI Gothic", 14.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.utxtPasswordKakunin.Location = new System.Drawing.Point(228, 80);
            this.utxtPasswordKakunin.MaxLength = 20;
            this.utxtPasswordKakunin.Name = "utxtPasswordKakunin";
            this.utxtPasswordKakunin.PasswordChar = '*';
            this.utxtPasswordKakunin.Size = new System.Drawing.Size(198, 27);
            this.utxtPasswordKakunin.TabIndex = 54;
            // 
            // lblPasswordKakunin
            // 
            appearance9.BackColor = System.Drawing.Color.LightCyan;
            appearance9.BorderColor = System.Drawing.Color.Black;
            appearance9.TextHAlignAsString = "Right";
            appearance9.TextVAlignAsString = "Middle";
            this.lblPasswordKakunin.Appearance = appearance9;
            this.lblPasswordKakunin.BorderStyleInner = Infragistics.Win.UIElementBorderStyle.Solid;
            this.lblPasswordKakunin.BorderStyleOuter = Infragistics.Win.UIElementBorderStyle.Raised;
            this.lblPasswordKakunin.Font = new System.Drawing.Font("MS UI Gothic", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.lblPasswordKakunin.Location = new System.Drawing.Point(60, 78);
            this.lblPasswordKakunin.Name = "lblPasswordKakunin";
            this.lblPasswordKakunin.Size = new System.Drawing.Size(162, 29);
            this.lblPasswordKakunin.Text = "パスワードの確認";
            // 
            // utxtPassword
            // 
            this.utxtPassword.BorderStyle = Infragistics.Win.UIElementBorderStyle.Solid;
            this.utxtPassword.DisplayStyle = Infragistics.Win.EmbeddableElementDisplayStyle.FlatBorder;
            this.utxtPassword.Font = new System.Drawing.Font("MS UI Gothic", 14.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.utxtPassword.Location = new System.Drawing.Point(228, 45);
            this.utxtPassword.MaxLength = 20;
            this.utxtPassword.Name = "utxtPassword";
            this.utxtPassword.PasswordChar = '*';
            this.utxtPassword.Size = new System.Drawing.Size(198, 27);
            this.utxtPassword.TabIndex = 53;
            // 
            // lblPassword
            // 
            appearance10.BackColor = System.Drawing.Color.LightCyan;
            appearance10.BorderColor = System.Drawing.Color.Black;
            appearance10.TextHAlignAsString = "Right";
            appearance10.TextVAlignAsString = "Middle";
            this.lblPassword.Appearance = appearance10;
            this.lblPassword.BorderStyleInner = Infragistics.Win.UIElementBorderStyle.Solid;
            this.lblPassword.BorderStyleOuter = Infragistics.Win.UIElementBorderStyle.Raised;
            this.lblPassword.Font = new System.Drawing.Font("MS UI Gothic", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.lblPassword.Location = new System.Drawing.Point(60, 43);
            this.lblPassword.Name = "lblPassword";
            this.lblPassword.Size = new System.Drawing.Size(162, 29);
            this.lblPassword.Text = "パスワード";
            // 
            // ultraGroupBox1
            // 
            this.ultraGroupBox1.Controls.Add(this.lblCommentTeacherNameFuku);
            this.ultraGroupBox1.Controls.Add(this.lblCommentTeacherName);
            this.ultraGroupBox1.Controls.Add(this.utxtTeacherFukuName);
            this.ultraGroupBox1.Controls.Add(this.lblTeacherFukuName);
            this.ultraGroupBox1.Controls.Add(this.ulblReq1);
            this.ultraGroupBox1.Controls.Add(this.utxtTeacherName);
            this.ultraGroupBox1.Controls.Add(this.lblTeacherName);
            this.ultraGroupBox1.Dock = System.Windows.Forms.DockStyle.Top;
            this.ultraGroupBox1.Location = new System.Drawing.Point(0, 0);
            this.ultraGroupBox1.Name = "ultraGroupBox1";
            this.ultraGroupBox1.Size = new System.Drawing.Size(708, 97);
            this.ultraGroupBox1.TabIndex = 1;
            this.ultraGroupBox1.Text = "①名前の入力";
            // 
            // lblCommentTeacherNameFuku
            // 
            appearance11.TextHAlignAsString = "Left";
            appearance11.TextVAlignAsString = "Middle";
            this.lblCommentTeacherNameFuku.Appearance = appearance11;
            this.lblCommentTeacherNameFuku.Font = new System.Drawing.Font("MS UI Gothic", 12F);
            this.lblCommentTeacherNameFuku.Location = new System.Drawing.Point(432, 60);
            this.lblCommentTeacherNameFuku.Name = "lblCommentTeacherNameFuku";
            this.lblCommentTeacherNameFuku.Size = new System.Drawing.Size(201, 31);
            this.lblCommentTeacherNameFuku.Text = "「全角２０文字まで」";
            // 
            // lblCommentTeacherName
            // 
            appearance12.TextHAlignAsString = "Left";
            appearance12.TextVAlignAsString = "Middle";
            this.lblCommentTeacherName.Appearance = appearance12;
            this.lblCommentTeacherName.Font = new System.Drawing.Font("MS UI Gothic", 12F);
            this.lblCommentTeacherName.Location = new System.Drawing.Point(432, 25);
            this.lblCommentTeacherName.Name = "lblCommentTeacherName";
            this.lblCommentTeacherName.Size = new System.Drawing.Size(201, 31);
            this.lblCommentTeacherName.Text = "「全角２０文字まで」";
            // 
            // utxtTeacherFukuName
            // 
            this.utxtTeacherFukuName.BorderStyle = Infragistics.Win.UIElementBorderStyle.Solid;
            this.utxtTeacherFukuName.DisplayStyle = Infragistics.Win.EmbeddableElementDisplayStyle.FlatBorder;
            this.utxtTeacherFukuName.Font = new System.Drawing.Font("MS UI Gothic", 14.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.utxtTeacherFukuName.Location = new System.Drawing.Point(228, 61);
            this.utxtTeacherFukuName.MaxLength = 20;
            this.utxtTeacherFukuName.Name = "utxtTeacherFukuName";
            this.utxtTeacherFukuName.Size = new System.Drawing.Size(198, 27);
            this.utxtTeacherFukuName.TabIndex = 51;
            // 
            // lblTeacherFukuName
            // 
            appearance13.BackColor = System.Drawing.Color.LightCyan;
            appearance13.BorderColor = System.Drawing.Color.Black;
            appearance13.TextHAlignAsString = "Right";
            appearance13.TextVAlignAsString = "Middle";
            this.lblTeacherFukuName.Appearance = appearance13;
            this.lblTeacherFukuName.BorderStyleInner = Infragistics.Win.UIElementBorderStyle.Solid;
            this.lblTeacherFukuName.BorderStyleOuter = Infragistics.Win.UIElementBorderStyle.Raised;
            this.lblTeacherFukuName.Font = new System.Drawing.Font("MS UI Gothic", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.lblTeacherFukuName.Location = new System.Drawing.Point(60, 59);
            this.lblTeacherFukuName.Name = "lblTeacherFukuName";
            this.lblTeacherFukuName.Size = new System.Drawing.Size(162, 29);
            this.lblTeacherFukuName.Text = "副担任のお名前";
            // 
            // ulblReq1
            // 
            appearance14.BackColor = System.Drawing.Color.Transparent;
            appearance14.BorderColor = System.Drawing.Color.Black;
            appearance14.ForeColor = System.Drawing.Color.Red;
            appearance14.TextHAlignAsString = "Left";
            appearance14.TextVAlignAsString = "Middle";
            this.ulblReq1.Appearance = appearance14;
            this.ulblReq1.AutoSize = true;
            this.ulblReq1.BorderStyleInner = Infragistics.Win.UIElementBorderStyle.Solid;
            this.ulblReq1.BorderStyleOuter = Infragistics.Win.UIElementBorderStyle.Solid;
            this.ulblReq1.Font = new System.Drawing.Font("MS UI Gothic", 9.75F);
            this.ulblReq1.Location = new System.Drawing.Point(11, 29);
            this.ulblReq1.Name = "ulblReq1";
            this.ulblReq1.Size = new System.Drawing.Size(45, 15);
            this.ulblReq1.Text = "【必須】";
            // 
            // utxtTeacherName
            // 
            this.utxtTeacherName.BorderStyle = Infragistics.Win.UIElementBorderStyle.Solid;
            this.utxtTeacherName.DisplayStyle = Infragistics.Win.EmbeddableElementDisplayStyle.FlatBorder;
            this.utxtTeacherName.Font = new System.Drawing.Font("MS UI Gothic", 14.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.utxtTeacherName.Location = new System.Drawing.Point(228, 26);
            this.utxtTeacherName.MaxLength = 20;
            this.utxtTeacherName.Name = "utxtTeacherName";
            this.utxtTeacherName.Size = new System.Drawing.Size(198, 27);
            this.utxtTeacherName.TabIndex = 50;
            // 
            // lblTeacherName
            // 
            appearance15.BackColor = System.Drawing.Color.LightCyan;
            appearance15.BorderColor = System.Drawing.Color.Black;
            appearance15.TextHAlignAsString = "Right";
            appearance15.TextVAlignAsString = "Middle";
            this.lblTeacherName.Appearance = appearance15;
            this.lblTeacherName.BorderStyleInner = Infragistics.Win.UIElementBorderStyle.Solid;
            this.lblTeacherName.BorderStyleOuter = Infragistics.Win.UIElementBorderStyle.Raised;
            this.lblTeacherName.Font = new System.Drawing.Font("MS UI Gothic", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.lblTeacherName.Location = new System.Drawing.Point(60, 24);
            this.lblTeacherName.Name = "lblTeacherName";
            this.lblTeacherName.Size = new System.Drawing.Size(162, 29);
            this.lblTeacherName.Text = "先生のお名前";
            // 
            // SetteiTeacher
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Cursor = System.Windows.Forms.Cursors.Default;
            this.Name = "SetteiTeacher";
            this.pnlSubBody.ResumeLayout(false);
            this.pnlSubHeader.ResumeLayout(false);
            this.upnlBodyMain.ClientArea.ResumeLayout(false);
            this.upnlBodyMain.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.ultraGroupBox5)).EndInit();
            this.ultraGroupBox5.ResumeLayout(false);
            this.ultraGroupBox5.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.utxtSaitenFolder)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkIsChangeSaitenFolder)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ultraGroupBox4)).EndInit();
            this.ultraGroupBox4.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.chkIsAdmin)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ultraGroupBox3)).EndInit();
            this.ultraGroupBox3.ResumeLayout(false);
            this.ultraGroupBox3.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.utxtHimituKotae)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ultraGroupBox2)).EndInit();
            this.ultraGroupBox2.ResumeLayout(false);
            this.ultraGroupBox2.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.chkIsUsePassword)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.utxtPasswordKakunin)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.utxtPassword)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ultraGroupBox1)).EndInit();
            this.ultraGroupBox1.ResumeLayout(false);
            this.ultraGroupBox1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.utxtTeacherFukuName)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.utxtTeacherName)).EndInit();
            this.ResumeLayout(false);

        }
        #endregion

        /// <summary>
        /// Designer-created controls. The editors, check editors, combo box and browse button are
        /// used in code, while the labels and group boxes are only laid out in InitializeComponent.
        /// </summary>
        private Infragistics.Win.Misc.UltraPanel upnlBodyMain;
        private Infragistics.Win.Misc.UltraGroupBox ultraGroupBox3;
        private Infragistics.Win.Misc.UltraLabel ultraLabel6;
        private Infragistics.Win.UltraWinEditors.UltraTextEditor utxtHimituKotae;
        private Infragistics.Win.Misc.UltraLabel lblHimituKotae;
        private Infragistics.Win.Misc.UltraLabel lblHimituSitumon;
        private Infragistics.Win.Misc.UltraGroupBox ultraGroupBox2;
        private Infragistics.Win.UltraWinEditors.UltraTextEditor utxtPasswordKakunin;
        private Infragistics.Win.Misc.UltraLabel lblPasswordKakunin;
        private Infragistics.Win.UltraWinEditors.UltraTextEditor utxtPassword;
        private Infragistics.Win.Misc.UltraLabel lblPassword;
        private Infragistics.Win.Misc.UltraGroupBox ultraGroupBox1;
        private Infragistics.Win.Misc.UltraLabel lblTeacherName;
        private System.Windows.Forms.ComboBox cmbHimituSitumon;
        private Infragistics.Win.Misc.UltraLabel lblComment1;
        private Infragistics.Win.UltraWinEditors.UltraCheckEditor chkIsUsePassword;
        private Infragistics.Win.Misc.UltraLabel ulblReq1;
        private Infragistics.Win.Misc.UltraLabel ulblHint3_2;
        private Infragistics.Win.Misc.UltraLabel lblTeacherFukuName;
        private Infragistics.Win.UltraWinEditors.UltraTextEditor utxtTeacherFukuName;
        private Infragistics.Win.Misc.UltraGroupBox ultraGroupBox4;
        private Infragistics.Win.UltraWinEditors.UltraCheckEditor chkIsAdmin;
        private Infragistics.Win.Misc.UltraLabel lblCommentTeacherName;
        private Infragistics.Win.Misc.UltraLabel lblCommentHimituKotae;
        private Infragistics.Win.Misc.UltraLabel lblCommentTeacherNameFuku;
        private Infragistics.Win.Misc.UltraGroupBox ultraGroupBox5;
        private Infragistics.Win.Misc.UltraButton ubtnReferenceSaitenFolder;
        private Infragistics.Win.UltraWinEditors.UltraTextEditor utxtSaitenFolder;
        private Infragistics.Win.Misc.UltraLabel lblSaitenFolder;
        private Infragistics.Win.UltraWinEditors.UltraCheckEditor chkIsChangeSaitenFolder;
        /// <summary>
        /// Name editor, bound to TEACHER_NAME and checked first in _ValidateSaveData.
        /// </summary>
        private Infragistics.Win.UltraWinEditors.UltraTextEditor utxtTeacherName;
        #endregion
    }
}
