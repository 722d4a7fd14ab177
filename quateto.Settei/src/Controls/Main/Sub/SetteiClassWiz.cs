/*
 * Drives the wizard step where a teacher picks a grade, a class, and either homeroom duty or a set
 * of subjects, then saves that assignment. Loading runs InitializeLoadData to fetch the
 * subject-per-grade rows and the class list, SetupContent to lock the radio buttons and subject
 * boxes, and LoadContentData to bind the class combo. Changing the grade or class stores the
 * choice in the shared wizard cache and calls _CheckUsedTanninOrKyoka, which reads the existing
 * assignments and enables only the options that are unused and valid for that grade. Saving
 * validates the form, copies the controls into one ClassAssignData in PreSave, writes it inside a
 * transaction, and then refreshes the wizard and application caches.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Drawing;
using System.Windows.Forms;

using quateto.Common.Controls.Main;

using zaltaZo.Common.Utils;
using zaltaZo.Data.Entities;
using zaltaZo.Data.Enums;

using quateto.Common.Utils;
using quateto.Settei.Logics;
using quateto.Settei.Controls.Main.Navi;
using zaltaZo.Data.Models;

using System.Transactions;

namespace quateto.Settei.Controls.Main.Sub
{
    public partial class SetteiClassWiz : SubNoGridBase
    {
        #region 定数
        private const string ___TEACHER_NAME_KEY = "TEACHER_NAME";
        private const string ___PASSWORD_KEY = "PASSWORD";
        /// <summary>
        /// These two values are used in SetupContent as the ValueMember and DisplayMember of
        /// cmbClassId. Each item in _kumiList must therefore expose properties with these exact
        /// names, or the binding will not resolve.
        /// </summary>
        private const string ___SEL_CLASS_ID_KEY = "CLASS_ID";
        private const string ___SEL_CLASS_ID_VALUE = "CLASS_NAME";
        private const string ___CLASS_NAME_KEY = "CLASS_NAME";
        #endregion

        #region フィールド
        protected RightNaviSettei _rightNavi = null;

        /// <summary>
        /// This logic object handles every read and write for this screen: the subject and class
        /// lists, the existing-assignment lookups, and the save itself.
        /// </summary>
        private SetteiClassLogic SetteiClassLogic = new SetteiClassLogic(zaltaZo.Data.Enums.BLCLSID.SetteiClassLogic);

        /// <summary>
        /// These rows come from GetKyokaEachOfGakunen and are loaded once. _IsUseKyokaByGakunen
        /// filters them by grade, subject and IsEnabled to decide which subject boxes a grade may
        /// use.
        /// </summary>
        private List<KyokaData> _kyokdaData = null;
        private List<ClassAssignData> _kumiList = null;
        /// <summary>
        /// This single record is created in InitializeLoadData and reused on every save. PreSave
        /// overwrites its fields from the controls, so values that PreSave skips stay as they were
        /// from the previous save.
        /// </summary>
        private ClassAssignData _classAssignData = null;
        private Infragistics.Win.Misc.UltraLabel utlCaption;
        #endregion

        public SetteiClassWiz(RightNaviSettei uctlRightNavi)
        {
            // The designer controls must exist before InitializeCustomComponent, because the
            // caption is added to pnlSubControl.
            InitializeComponent();
            InitializeCustomComponent();

            IsWizardFrom = true;
            // This clears the flag that allows the wizard to advance. Only a successful SaveData
            // sets it back to true.
            _quatetoCache.WizardSettingInfo.IsWizardNextPage = false;

            //親のRightNaviBase
            _rightNavi = uctlRightNavi;
            this.TitleName = "クラスの設定";

            IsUnderDevelopmentFunc = false;

            //ウィザードから呼ばれるかのフラグ
            IsWizardFrom = true;

            //一時的に画面遷移とかで使うので
            _rightNavi.subPageCode = 0;

            //表示されていない画面でのデータ保存処理追加
            UpdateData += new EventHandler(OnUpdateData);
        }

        /// <summary>
        /// Builds the blue caption label in code and places it in pnlSubControl. The panel height
        /// is fixed at 35 so that both lines of the caption fit.
        /// </summary>
        private void InitializeCustomComponent()
        {
            //
            //utlCaption
            //
            this.utlCaption = new Infragistics.Win.Misc.UltraLabel();
            this.utlCaption.Appearance.BackColor = System.Drawing.Color.Transparent;
            this.utlCaption.Appearance.BorderColor = System.Drawing.Color.Transparent;
            this.utlCaption.Appearance.ForeColor = System.Drawing.Color.Blue;
            this.utlCaption.Appearance.TextHAlignAsString = "Left";
            this.utlCaption.Appearance.TextVAlignAsString = "Middle";
            this.utlCaption.BorderStyleInner =
                Infragistics.Win.UIElementBorderStyle.None;
            this.utlCaption.BorderStyleOuter =
                Infragistics.Win.UIElementBorderStyle.None;
            this.utlCaption.Font = new System.Drawing.Font("MS UI Gothic", 9.75F,
                System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.utlCaption.Location = new System.Drawing.Point(2, 2);
            this.utlCaption.Name = "utlCaption";
            this.utlCaption.AutoSize = true;
            this.pnlSubControl.Height = 35;

            string fixedText = "※「必須」と表示されている項目は入力が必要です。";
            fixedText +=
                "\n※初期設定では１クラスのみ設定できます。" +
                "複数のクラスを設定する場合は初期設定終了後、" +
                "クラス設定画面より設定してください。";
            this.utlCaption.Text = fixedText;

            this.pnlSubControl.SuspendLayout();
            this.pnlSubControl.Controls.Add(this.utlCaption);
            this.pnlSubControl.ResumeLayout(false);
        }

        #region オーバーライド
        /// <summary>
        /// This is the per-display setup. The title shows no info items, and the current setting
        /// values are refreshed before the title is rebuilt. Exceptions are logged and shown to the
        /// user instead of being rethrown.
        /// </summary>
        public override void InitializeControl()
        {
            try
            {
                this.pnlSubControl.Visible = true;

                //制御モード
                InterruptMode = false;

                //タイトルに表示する項目は、すべて非表示
                _TitleInfoItems = new int[] { };

                //パラメータを保持しておく
                SetCurrentSettingValues();

                base.UpdateTitle(this.TitleName, MakeTitleInfo(_TitleInfoItems));
            }
            catch (Exception ex)
            {
                LoggerWrap.Error(ex.Message, ex.StackTrace);
                ShowExceptionMessage(ex);
            }
        }

        /// <summary>
        /// 左サイドナビゲーターを初期化します。
        /// </summary>
        public override void InitializeLeftNavi()
        {
            //継承せず。
            return;
        }

        /// <summary>
        /// 右サイドナビゲーターを初期化します。
        /// </summary>
        public override void InitializeRightNavi()
        {
            //格好だけ。
            if (IsUnderDevelopmentFunc == false)
            {
                // suspendMode stays true while the navigator is rebuilt and is cleared only after
                // the button visibility has been set. The Save button is always shown, and the
                // Exit button is shown only when the screen is opened from the wizard.
                _rightNavi.suspendMode = true;
                _rightNavi.InitializeRightNavi();

                _rightNavi.fncSave.Visibility = System.Windows.Visibility.Visible;
                if (IsWizardFrom)
                {
                    _rightNavi.fncExit.Visibility = System.Windows.Visibility.Visible;
                }

                _rightNavi.suspendMode = false;
            }
            return;
        }

        /// <summary>
        /// 左サイドナビゲーターを初期化します。
        /// </summary>
        public override void InitializeWizLeftNavi()
        {
            //格好だけ
            if (IsUnderDevelopmentFunc == false)
            {
                base.InitializeLeftNavi();
            }
            return;
        }

        /// <summary>
        /// Fetches both lists and creates a fresh ClassAssignData record. A failure here is only
        /// logged and shown, which leaves the lists null for the later steps.
        /// </summary>
        protected override void InitializeLoadData()
        {
            try
            {
                _kyokdaData = SetteiClassLogic.GetKyokaEachOfGakunen();
                _kumiList = SetteiClassLogic.GetKumiDataList();
                _classAssignData = new ClassAssignData();
            }
            catch (Exception ex)
            {
                LoggerWrap.Error(ex.Message, ex.StackTrace);
                ShowExceptionMessage(ex);
            }
        }

        protected override void PreLoadData()
        {
        }

        /// <summary>
        /// Both radio buttons start disabled and every subject box is disabled. They are enabled
        /// only by _CheckUsedTanninOrKyoka, once a grade and a class are known.
        /// </summary>
        protected override void SetupContent()
        {
            //一端すべてのコントロールを有効にする
            cmbClassId.Enabled = true;
            utxtClassName.Enabled = true;
            rbtnTannin.Enabled = false;
            rbtnSelKyoka.Enabled = false;

            cmbClassId.DisplayMember = ___SEL_CLASS_ID_VALUE;
            cmbClassId.ValueMember = ___SEL_CLASS_ID_KEY;

            InitCheckBox(false);
        }

        protected override bool LoadContentData()
        {
            try
            {
                //クラスリストの作成
                cmbClassId.DataSource = new BindingSource(
                    _kumiList,
                    null
                );
            }
            catch (Exception ex)
            {
                LoggerWrap.Error(ex.Message, ex.StackTrace);
                throw new ApplicationException("教科書会社選択リストの初期化に失敗しました。", ex);
            }
            return true;
        }

        protected override bool SaveData()
        {
            return SaveData(true);
        }
        /// <summary>
        /// The method returns true only when validation passes, the logic layer reports success,
        /// and the transaction is committed. Validation failure returns false, and an exception is
        /// logged as a warning and also yields false. The finally block disconnects in every case,
        /// including the early return.
        /// </summary>
        protected override bool SaveData(bool messageDisp)
        {
            bool ret = false;
            try
            {
                if (this._ValidateSaveData())
                {
                    //登録前ﾁｪｯｸ
                    PreSave();
                }
                else
                {
                    return false;
                }

                // 保存
                using (TransactionScope ts = new TransactionScope(TransactionScopeOption.Required))
                {
                    // The connection is opened inside the TransactionScope so that the write and
                    // doCommit belong to the same ambient transaction.
                    _dcOfConfig.Connect(false);

                    if (SetteiClassLogic.SetWizClassAssignData(
                            _dcOfConfig,
                            _classAssignData,
                            _CurrentSettingValues
                        ))
                    {
                        // The cached grade, class code and class id are copied from the record
                        // that PreSave just filled, so later wizard steps see the saved values.
                        if (IsWizardFrom)
                        {
                            //ウィザードのから呼ばれたらウィザード管理用情報を更新する
                            _quatetoCache.WizardSettingInfo.GakunenCd =
                                _classAssignData.GAKUNEN_CD;
                            _quatetoCache.WizardSettingInfo.ClassCd =
                                _classAssignData.CLASS_CD;
                            _quatetoCache.WizardSettingInfo.ClassId =
                                _classAssignData.CLASS_ID;
                            _quatetoCache.WizardSettingInfo.IsWizardNextPage = true;
                        }

                        base.doCommit(ts);
                        ret = true;

                        //キャッシュを更新する
                        _quatetoCache.AppRecodeData.ClassAssignData =
                            SetteiClassLogic.GetCaheDataOfClassAssign(_dcOfConfig);
                            
                        //ここでも設定する(キャッシュ更新でW_TNM_CLASS_TANTOが読み込まれず
                        //IsWizardNextPageの値が更新されないので。
                        //ウィザードのから呼ばれたらウィザード管理用情報を更新する
                        _quatetoCache.WizardSettingInfo.IsWizardNextPage = true;
                    }                   
                }
            }
            catch (Exception ex)
            {
                LoggerWrap.Warning(ex.Message, ex.StackTrace);
            }
            finally
            {
                _dcOfConfig.DisConnect();
            }
            return ret;
        }

        /// <summary>
        /// 保存前調整
        /// </summary>
        public void PreSave()
        {
            try
            {
                _classAssignData.TEACHER_CD = _CurrentSettingValues.TeacherCd;
 
                _classAssignData.GAKUNEN_CD =
                    Convert.ToInt32(uoptGakunen.Value);

                _classAssignData.CLASS_CD = _CreateClassCd();

                _classAssignData.CLASS_ID =
                    Convert.ToInt32(cmbClassId.SelectedValue);

                // A radio button counts only when it is both enabled and checked, because
                // _CheckUsedTanninOrKyoka can disable a button without clearing it. Homeroom gives
                // type 1; anything else gives type 0.
                _classAssignData.CLASS_TYPE_CD = (rbtnTannin.Enabled && rbtnTannin.Checked) ? (byte)1 : (byte)0;

                if (utxtClassName.Text.Length > 0)
                {
                    _classAssignData.CLASS_NAME =
                        utxtClassName.Text;
                }

                //クラス名が無指定の場合は、クラスＩＤ＋「組」
                if (_classAssignData.CLASS_NAME == null)
                {
                    _classAssignData.CLASS_NAME =
                        _classAssignData.CLASS_ID.ToString() + "組";
                }

                //担任ｏｒ教科選択
                if (_classAssignData.CLASS_TYPE_CD == 0)
                {
                    _classAssignData.IS_KYOKA_1 =
                        (chkKyoka_1.Enabled && chkKyoka_1.Checked) ?
                        (byte)1 :
                        (byte?)null;
                    
                    _classAssignData.IS_KYOKA_2 =
                        (chkKyoka_2.Enabled && chkKyoka_2.Checked) ?
                        (byte)1 :
                        (byte?)null;

                    _classAssignData.IS_KYOKA_3 =
                        (chkKyoka_3.Enabled && chkKyoka_3.Checked) ?
                        (byte)1 :
                        (byte?)null;

                    _classAssignData.IS_KYOKA_4 =
                        (chkKyoka_4.Enabled && chkKyoka_4.Checked) ?
                        (byte)1 :
                        (byte?)null;

                    _classAssignData.IS_KYOKA_6 =
                        (chkKyoka_6.Enabled && chkKyoka_6.Checked) ?
                        (byte)1 :
                        (byte?)null;

                    _classAssignData.IS_KYOKA_7 =
                        (chkKyoka_7.Enabled && chkKyoka_7.Checked) ?
                        (byte)1 :
                        (byte?)null;

                    _classAssignData.IS_KYOKA_8 =
                        (chkKyoka_8.Enabled && chkKyoka_8.Checked) ?
                        (byte)1 :
                        (byte?)null;

                    _classAssignData.IS_KYOKA_9 =
                        (chkKyoka_9.Enabled && chkKyoka_9.Checked) ?
                        (byte)1 :
                        (byte?)null;

                    _classAssignData.IS_KYOKA_10 =
                        (chkKyoka_10.Enabled && chkKyoka_10.Checked) ?
                        (byte)1 :
                        (byte?)null;
                }
            }
            catch (Exception ex)
            {
                LoggerWrap.Warning(ex.Message, ex.StackTrace);
                throw;
            }
        }

        #region 内部
        /// <summary>
        /// クラスコードを作る
        /// </summary>
        private int _CreateClassCd()
        {
            int classId = (int)cmbClassId.SelectedValue;

            int classCd =
                Convert.ToInt32(
                    Convert.ToInt32(uoptGakunen.Value).ToString()
                    + classId.ToString("00")
                    + "0"
                );

            return classCd;
        }

        /// <summary>
        /// 入力データが保存できるかチェックします
        /// </summary>
        /// <returns>保存できるならtrue</returns>
        private bool _ValidateSaveData()
        {
            bool ret = false;
            try
            {
                //必須入力チェック
                if (object.Equals(uoptGakunen.Value, null))
                {
                    ShowNotifyErrorMessage("学年が選択されていません");
                    uoptGakunen.Focus();
                }
                else if (cmbClassId.SelectedIndex < 0)
                {
                    ShowNotifyErrorMessage("組が選択されていません");
                    cmbClassId.Focus();
                }
                else if (!(rbtnTannin.Enabled && rbtnTannin.Checked) && !(rbtnSelKyoka.Enabled && rbtnSelKyoka.Checked))
                {
                    ShowNotifyErrorMessage("学級担任または教科選択が選択されておりません");
                }
                else if (rbtnSelKyoka.Checked == true)
                {
                    bool kyokaChk = false;
                    foreach (Control c in ugbKyoka.Controls)
                    {
                        // Subject boxes are found by the "chkKyoka" name prefix, so any control in
                        // ugbKyoka with that prefix must be a CheckBox or the cast will throw.
                        if (c.Name.StartsWith("chkKyoka"))
                        {
                            CheckBox cb = (CheckBox)c;
                            if (cb.Enabled == true && cb.Checked == true)
                            {
                                kyokaChk = true;
                            }
                        }
                    }

                    if (kyokaChk == false)
                    {
                        ShowNotifyErrorMessage("学級担任または教科選択が選択されておりません");
                    }
                    else
                    {
                        ret = true;
                    }
                }
                else
                {
                    ret = true;
                }
            }
            catch (Exception ex)
            {
                LoggerWrap.Error(ex.Message, ex.StackTrace);
                throw new ApplicationException("登録前ﾁｪｯｸで例外が発生しました。", ex);
            }
            return ret;
        }

        /// <summary>
        /// チェックボックスの制御
        /// </summary>
        private void InitCheckBox(bool flag)
        {
            foreach (Control c in ugbKyoka.Controls)
            {
                if (c.Name.StartsWith("chkKyoka"))
                {
                    CheckBox cb = (CheckBox)c;
                    cb.Enabled = flag;
                }
            }
        }

        /// <summary>
        /// 選択項目に値が入っているかチェック
        /// </summary>
        private bool _CheckSelectItemValue()
        {
            return true;
        }
        #endregion
        #endregion

        #region ウィザードメソッド
        /// <summary>
        /// Asks whether to skip the class setup and, if the user says yes, deletes this teacher's
        /// data in a transaction. The method returns true after a yes even when the delete throws,
        /// because the inner catch only logs the error, and returns false after a no. Errors from
        /// the prompt itself are wrapped in an ApplicationException.
        /// </summary>
        public bool ResetWizardSettei()
        {
            bool ret = true;

            try
            {
                //先生削除
                if (ShowYesNoMessage("クラス設定をしない場合には先生の登録情報も登録されませんが、よろしいですか？"))
                {
                    SetteiTeacherLogic logic =
                        new SetteiTeacherLogic(zaltaZo.Data.Enums.BLCLSID.SetteiTeacherLogic);
                    try
                    {
                        // PreSaveData runs before the transaction opens, so
                        // _CurrentSettingValues.TeacherCd is set when it is passed to
                        // DeleteTeacherData.
                        base.PreSaveData();

                        // 保存
                        using (TransactionScope ts = new TransactionScope(TransactionScopeOption.Required))
                        {
                            _dcOfConfig.Connect(false);

                            //ウィザードから呼ばれたら全情報消す
                            if (logic.DeleteTeacherData(
                                    _dcOfConfig,
                                    _CurrentSettingValues.TeacherCd,
                                    true
                                ))
                            {
                                base.doCommit(ts);
                            }
                        }
                    }
                    catch (Exception ex)
                    {
                        LoggerWrap.Warning(ex.Message, ex.StackTrace);
                    }
                    finally
                    {
                        _dcOfConfig.DisConnect();
                    }
                    return ret;
                }
                else
                {
                    ret = false;
                }
            }
            catch (Exception ex)
            {
                LoggerWrap.Error(ex.Message, ex.StackTrace);
                throw new ApplicationException
                    ("必要なパラメータ取得に失敗しました。", ex);
            }
            return ret;
        }
        #endregion

        #region 画面イベント

        protected override void OnResize(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// コンテンツエリアを保存する
        /// </summary>
        private void OnUpdateData(object sender, EventArgs e)
        {
            // Wired in the constructor to UpdateData, so a save can run while this screen is not
            // displayed.
            SaveData();
        }

        /// <summary>
        /// 左ナビゲータボタンのクリックイベント
        /// UnControlの_VisibleItemIdが、この画面に直接該当するときだけ処理する
        /// </summary>
        protected void OnLeftNaviChanged(object sender, EventArgs e)
        {
            //開発中メッセージ画面に遷移している場合は処理しない
            if (this.IsUnderDevelopmentFunc)
            {
                return;
            }
            NaviEventArgs naviEventArgs = (NaviEventArgs)e;

            base.UpdateTitle(this.TitleName, MakeTitleInfo(_TitleInfoItems));

            //パラメータを保持しておく
            SetCurrentSettingValues();
        }

        /// <summary>
        /// 右ナビゲータボタンのクリックイベント
        /// UnControlのビヘイビア使うので、これはイベントバブリングの中継点として使う
        /// </summary>
        protected void OnRightNaviChanged(object sender, EventArgs e)
        {
            //開発中メッセージ画面に遷移している場合は処理しない
            if (this.IsUnderDevelopmentFunc)
            {
                return;
            }
        }

        /// <summary>
        /// 学年を選択した際のデータを保持し、ウィザードにより画面を
        /// 推移させた際に利用する
        /// </summary>
        private void uoptGakunen_ValueChanged(object sender, EventArgs e)
        {
            // The grade is written to the shared wizard cache before the recheck, because
            // _CheckUsedTanninOrKyoka reads the grade from that cache rather than from the
            // control.
            int gakunenCd = Convert.ToInt32(uoptGakunen.Value);
            _quatetoCache.WizardSettingInfo.GakunenCd = gakunenCd;

            _CheckUsedTanninOrKyoka();
        }

        /// <summary>
        /// 組を選択した際の値を保持し、ウィザードにより画面を
        /// 推移させた際に利用する
        /// </summary>
        private void cmbClassId_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Convert.ToInt32 is used here instead of the direct cast in _CreateClassCd, so this
            // line also tolerates a null SelectedValue, which converts to 0.
            int classId = Convert.ToInt32(cmbClassId.SelectedValue);
            _quatetoCache.WizardSettingInfo.ClassId = classId;

            _CheckUsedTanninOrKyoka();
        }

        /// <summary>
        /// 学年、組のデータが取得できたたタイミングで学年・クラス・担任or教科情報
        /// </summary>
        private void _CheckUsedTanninOrKyoka()
        {
            if (_quatetoCache.WizardSettingInfo.GakunenCd > -1
                && _quatetoCache.WizardSettingInfo.ClassId > -1)
            {
                // The connection is opened only around the lookup and is closed before any control
                // changes, which may raise further CheckedChanged events.
                _dcOfConfig.Connect(false);
                SetCurrentSettingValues();

                List<ClassAssignData> classList = SetteiClassLogic.GetClassAssignDataByClassId
                    (
                        _dcOfConfig,
                        _CurrentSettingValues
                    );

                _dcOfConfig.DisConnect();

                bool isUsedTannin = SetteiClassLogic.IsUsedClassTannin(classList);

                if (!isUsedTannin)
                {
                    rbtnTannin.Enabled = true; //使用済みでなければ使用可能にする
                }
                else
                {
                    rbtnTannin.Enabled = false; //使用済みなので使用不可
                    rbtnTannin.Checked = false;
                }

                //一度すべて有効化する
                bool chkKyokaFlag = false;
                // Every box is re-enabled first so that a box disabled for the previous grade or
                // class can become usable again.
                InitCheckBox(true);

                foreach (Control c in ugbKyoka.Controls)
                {
                    if (c.Name.StartsWith("chkKyoka"))
                    {
                        CheckBox cb = (CheckBox)c;
                        // The subject code is taken from the text after the underscore, so
                        // "chkKyoka_10" yields 10. Every box name must contain exactly this
                        // numeric suffix.
                        int kyokaCd = Convert.ToInt32(c.Name.Split('_')[1]);

                        //学年を使用する教科のみ選択を有効にする
                        if (_IsUseKyokaByGakunen(
                                _quatetoCache.WizardSettingInfo.GakunenCd,
                                kyokaCd
                                ))
                        {

                            //学年でチェックボックスが使用できるのなら使用済みか確認
                            if (!SetteiClassLogic.IsUsedKyoka(classList, kyokaCd))
                            {
                                //使用していなければ使える
                            }
                            else
                            {
                                //使用していれば使えない
                                cb.Enabled = false;
                            }
                        }
                        else
                        {
                            //この学年を使えない教科では無効にして非選択状態に
                            cb.Enabled = false;
                            cb.Checked = false;
                        }

                        // Visible is checked as well, so a hidden box neither counts toward
                        // enabling subject selection nor keeps its checked state.
                        if (cb.Enabled && cb.Visible)
                        {
                            //一つでも使えるコントロールがあればフラグをオン
                            chkKyokaFlag = true;
                        }
                        else
                        {
                            cb.Checked = false;
                        }
                    }
                }
                rbtnSelKyoka.Enabled = chkKyokaFlag;

                if (!rbtnSelKyoka.Enabled)
                {
                    // _isBuzy stops rbtnSelKyoka_CheckedChanged from calling this method again
                    // while this line clears the button.
                    _isBuzy = true;
                    rbtnSelKyoka.Checked = false;
                    _isBuzy = false;
                }
                // In homeroom mode the subject boxes are disabled again, so subject flags cannot
                // be picked up together with homeroom duty.
                if (rbtnTannin.Checked)
                {
                    InitCheckBox(false);
                }
            }
        }

        /// <summary>
        /// 教科と学年の使用の値 YESならtrue NOならfalse
        /// </summary>
        private bool _IsUseKyokaByGakunen(int gakunenCd, int kyokaCd)
        {
            //学年で絞り込んで取得
            int existGakunenInfo = _kyokdaData.Count(
                    q => q.GAKUNEN_CD == gakunenCd && q.KYOKA_CD == kyokaCd && q.IsEnabled == 1
                );

            return (existGakunenInfo > 0) ? true : false;
        }

        /// <summary>
        /// 学年によるチェックボックスオンオフ
        /// </summary>
        private void _CheckKyokaByGakunen(int gakunenCd)
        {
            switch (gakunenCd)
            {
                case 1:
                case 2:
                    chkKyoka_2.Enabled = false;
                    chkKyoka_4.Enabled = false;
                    chkKyoka_8.Enabled = false;
                    chkKyoka_10.Enabled = false;
                    break;
                case 3:
                case 4:
                    chkKyoka_8.Enabled = false;
                    chkKyoka_10.Enabled = false;
                    break;
            }
            return;
        }

        private bool _isBuzy = false;
        /// <summary>
        /// Any change to the subject-selection button, whether checked or cleared, reruns the
        /// availability check, unless _CheckUsedTanninOrKyoka is itself clearing the button.
        /// </summary>
        private void rbtnSelKyoka_CheckedChanged(object sender, EventArgs e)
        {
            if (!_isBuzy)
            {
                _CheckUsedTanninOrKyoka();
            }
        }

        private void rbtnTannin_CheckedChanged(object sender, EventArgs e)
        {
            // Only the checked transition matters here. Unchecking homeroom leaves the boxes as
            // they are until the next availability check.
            if (rbtnTannin.Checked)
            {
                InitCheckBox(false);
            }
        }

        #endregion
    }
}
