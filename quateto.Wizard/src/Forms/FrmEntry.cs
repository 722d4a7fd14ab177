/*
 * Provides the initial client-setup dialog. The constructor replaces the shared WizardSettingInfo
 * in _hanamaruCache with a fresh state for the given teacher code. On load, the form picks the
 * first page: SetteiGakko when no school name is configured, SetteiClassWiz otherwise. It then
 * hosts EntryRightNaviSetteiBase in the body panel and the WPF Header in the header panel. The
 * wizard's cancel/complete event closes the form with OK, setting IsLogin, when TeacherCd is above
 * -1, and with Cancel otherwise.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using System.Windows.Forms.Integration;
using zaltaZo.Data;
using zaltaZo.Data.Enums;
using zaltaZo.Common.Utils;
using quateto.Common.Forms;
using quateto.Wizard.Controls;
using quateto.Wizard.Controls.Entry;

namespace quateto.Wizard.Forms
{
    /// <summary>
    /// クライアント初期設定
    /// </summary>
    public partial class FrmEntry : FrmBase
    {

        /// <summary>
        /// ウィザードのパラメータ群
        /// </summary>
        public struct FormWizardInfo
        {
            /// <summary>
            /// クライアントにハメる値
            /// </summary>
            public System.Drawing.Size ClientSize;
            public int TeacherCd;
            public string TeacherName;
            public int Nendo;
            public int Gakkisei;
            /// <summary>
            /// 学校設定情報が存在するか
            /// </summary>
            public bool IsWizardGakkoSettei;
            public bool IsLogin;
        }


        /// <summary>
        /// Created in the Load handler rather than the constructor, so it is null until the form
        /// loads.
        /// </summary>
        private EntryRightNaviSetteiBase _uctlRightNavi;

        #region コンストラクタ
        /// <summary>
        /// コンストラクタ
        /// </summary>
        public FrmEntry(int teacherCd)
        {
            InitializeComponent();

            // Set after InitializeComponent, so it overrides the designer's 694x525 client size.
            ClientSize = new System.Drawing.Size(860, 580); //フォーム

            InitWizardSetting(teacherCd);
        }
        #endregion

        private void InitWizardSetting(int teacherCd)
        {
            // A new WizardSettingData replaces any earlier wizard state on the shared cache.
            // ClassCd, GakkiseiCd and GakunenCd start at -1. A TeacherCd of -1 or below later
            // makes the cancel handler return Cancel instead of OK.
            _hanamaruCache.WizardSettingInfo = new WizardSettingData();
            WizardSettingData wizardSettingInfo = _hanamaruCache.WizardSettingInfo;
            wizardSettingInfo.IsWizardNextPage = false;
            wizardSettingInfo.IsLogin = false;
            wizardSettingInfo.TeacherCd = teacherCd;
            wizardSettingInfo.ClassCd = -1;
            wizardSettingInfo.GakkiseiCd = -1;
            wizardSettingInfo.GakunenCd = -1;
        }

        #region private

        /// <summary>
        /// フォームロード
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void FrmWizard_Load(object sender, EventArgs e)
        {
            FrmBase _frmEntryLoading = null;
            try
            {
                //クラスウィザードもしくは学校設定情報の登録が表示
                string strNaviContent = "SetteiClassWiz";
                // An unset school name forces the wizard to start at school setup instead of the
                // class page.
                if (IsRegistedGakkoSetting() == false)
                {
                    strNaviContent = "SetteiGakko";
                }
                // The constructor builds and shows the first page, so an unknown page name fails
                // here and lands in the catch below.
                _uctlRightNavi = new EntryRightNaviSetteiBase(strNaviContent);
                SetUserControlToPanel<EntryRightNaviSetteiBase>(pnlBody, _uctlRightNavi, DockStyle.Fill);

                #region 水色メニューバー描画

                //水色メニューバー
                ElementHost headerElementHost = new ElementHost();
                headerElementHost.Font = new Font("MS Pゴシック", 8, FontStyle.Bold);
                headerElementHost.Dock = DockStyle.Fill;
                // The host is added to the header panel, then given the Header as its child.
                pnlHeader.Controls.Add(headerElementHost);

                Header header = new Header();
                headerElementHost.Child = header;

                #endregion

                #region イベントハンドラ
                // 直接閉じることは無し
                //　クリックイベント

                _uctlRightNavi.OnCancelButtonClick += uctlBottomNavi_CancelButtonClick;
                #endregion
            }
            catch (Exception ex)
            {
                // Any setup failure is logged and shown in a message box, and the form stays open,
                // possibly without navigation.
                LoggerWrap.Error(ex.Message, ex.StackTrace);
                MessageBox.Show(ex.Message.ToString());
            }
            finally
            {
                if (_frmEntryLoading != null)
                {
                    try
                    {
                        _frmEntryLoading.Close();
                    }
                    catch (Exception ex)
                    {
                        LoggerWrap.Error(ex.Message, ex.StackTrace);
                    }
                }
            }
        }

        /// <summary>
        /// ウィザード自体のキャンセル／完了イベント
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void uctlBottomNavi_CancelButtonClick(object sender, System.ComponentModel.CancelEventArgs e)
        {
            try
            {
                // ログイン可能な状況であれば
                if (_hanamaruCache.WizardSettingInfo.TeacherCd > -1)
                {
                    // For example, TeacherCd 3 gives IsLogin true and OK, while -1 gives Cancel
                    // without touching IsLogin.
                    _hanamaruCache.WizardSettingInfo.IsLogin = true;
                    this.DialogResult = DialogResult.OK;
                }
                else
                {
                    this.DialogResult = DialogResult.Cancel;
                }
                // Closing after DialogResult is set ends a modal ShowDialog with that result.
                Close();
            }
            catch (Exception ex)
            {
                // A failure while closing is logged and reported, and the form stays open.
                LoggerWrap.Error(ex.Message, ex.StackTrace);
                ShowNotifyErrorMessage(ex.Message);
            }
        }

        #endregion

        private void SetFormTitle(string title)
        {
            base.Text = title;
        }

        /// <summary>
        /// Null and empty both count as unregistered. For example, "" returns false, so the wizard
        /// starts at SetteiGakko.
        /// </summary>
        private bool IsRegistedGakkoSetting()
        {
            string gakkoName = _hanamaruCache.AppConfigInfo.GAKKO_NAME;

            return (gakkoName != null && gakkoName.Length > 0);
        }
    }
}
