/*
 * Builds a WinForms wizard panel that shows a settings page chosen by class name, and hosts the
 * WPF RightNaviSettei navigation in pnlMainRight. The constructor loads the first page by
 * reflection from the quateto.Settei assembly, and only then wires the navigation's click events.
 * Clicks are routed to the body control held in _uctlSubBody. After a SAVE, if
 * WizardSettingInfo.IsWizardNextPage in the cache is set, the wizard moves along a fixed sequence:
 * SetteiGakko, SetteiTeacher, SetteiClassWiz, SetteiJido, SetteiJyunkyoHakko. EXIT, and saving on
 * the last page, raise OnCancelButtonClick so the owning form can close. IsBusyRightNavi drops
 * clicks that arrive while another click is still being handled.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using zaltaZo.Data.Enums;
using zaltaZo.Common.Utils;
using zaltaZo.Data;
using quateto.Common.Controls.Main.Sub;
using quateto.Common.Misc;
using quateto.Common.Forms;
using quateto.Common.Controls.Main.Navi;
using System.Windows.Forms.Integration;
using quateto.Common.Controls.Main;
using quateto.Settei.Controls.Main.Navi;

namespace quateto.Wizard.Controls
{
    public partial class EntryRightNaviSetteiBase : MainRaightNaviBase
    {
        /// <summary>
        /// Raised by btnCancel_Click with a null sender and a fresh CancelEventArgs; nothing reads
        /// Cancel back after the handlers run.
        /// </summary>
        public event ButtonExtClickEventHander OnCancelButtonClick;

        /// <summary>
        /// Created once in the constructor and passed to every page switch, so every wizard page
        /// shares this one navigation instance.
        /// </summary>
        private RightNaviSettei _uctlRightNavi = null;

        /// <summary>
        /// uctlContent is a class name in quateto.Settei.Controls.Main.Sub in the quateto.Settei
        /// assembly, and it is the first page shown. A name that matches no type makes Type.GetType
        /// return null.
        /// </summary>
        public EntryRightNaviSetteiBase(string uctlContent)
        {
            //---------------------
            // InitializeComponent
            //---------------------
            InitializeComponent();
            // Layout stays suspended while the host and the first body page are added, so the
            // panel is laid out once when resumed.
            SuspendLayout();

            IsWizard = true;
    
            // WPF UserControl 初期化処理
            _uctlRightNavi = new RightNaviSettei();

            // The ElementHost bridges the WPF navigation into WinForms and fills the right panel.
            ElementHost elementHostRightNavi = new ElementHost();
            elementHostRightNavi.Font = new Font("MS Pゴシック", 8, FontStyle.Bold);
            elementHostRightNavi.Dock = DockStyle.Fill;
            elementHostRightNavi.Child = _uctlRightNavi;
            pnlMainRight.Controls.Add(elementHostRightNavi);

            // フォーム Body 作成
            Type gettype = Type.GetType("quateto.Settei.Controls.Main.Sub." + uctlContent + ", quateto.Settei");
            // The assembly-qualified name makes Type.GetType look in quateto.Settei. For example,
            // "SetteiGakko" becomes "quateto.Settei.Controls.Main.Sub.SetteiGakko,
            // quateto.Settei".
            SwitchToContentBodyPageOfWizard<RightNaviSettei>(uctlContent, _uctlRightNavi, gettype);

            // Handlers are attached after this point, once the first page exists in _uctlSubBody,
            // so no click is routed before there is a body to receive it.
            ResumeLayout();

            // イベントハンドラの登録
            _uctlRightNavi.RightNaviCommonButtonClick += uctlRightNavi_CommonButtonClick;
            _uctlRightNavi.RightNaviPrivateButtonClick += uctlRightNavi_PrivateButtonClick;
            _uctlRightNavi.SetteiPageButtonClick += uctlRightNavi_SetteiPageButtonClick;

            Load += OnLoad;
        }

        private void OnLoad(object sender, EventArgs e)
        {
        }

        #region ボタンClickイベント
        /// <summary>
        /// 共通イベント
        /// </summary>
        /// <param name="eventType"></param>
        /// <param name="value"></param>
        protected void uctlRightNavi_CommonButtonClick(RIGHTNAVI_COMMON_EVENT_TYPE eventType, int value)
        {
            // Re-entrancy guard: a click that arrives while the flag is set is dropped, not
            // queued.
            if (IsBusyRightNavi == false)
            {
                IsBusyRightNavi = true;

                switch (eventType)
                {
                    // The page handles the save first, and only then is IsWizardNextPage read, so
                    // its value right after the page's handler decides whether the wizard
                    // advances.
                    case RIGHTNAVI_COMMON_EVENT_TYPE.SAVE:
                        // ボタン
                        _uctlSubBody.uctlRightNavi_DispatchEventRouter(eventType, value);
                        if (_quatetoCache.WizardSettingInfo.IsWizardNextPage)
                        {
                            _switchWizardPage(_uctlSubBody.Name);
                        }
                        break;
                    // Both branches raise the cancel event, but on the class page TeacherCd in the
                    // cache's wizard settings is first set to -1.
                    case RIGHTNAVI_COMMON_EVENT_TYPE.EXIT:
                        // 戻る
                        if (this._uctlSubBody.Name == "SetteiClassWiz")
                        {
                            _quatetoCache.WizardSettingInfo.TeacherCd = -1;
                            btnCancel_Click();
                        }
                        else
                        {
                            btnCancel_Click();
                        }
                        break;
                    default:
                        // The flag is cleared before the base handler runs, so the base sees the
                        // navigation as idle.
                        IsBusyRightNavi = false;
                        base.uctlRightNavi_CommonButtonClick(eventType, value);
                        break;

                }

                // Cleared on every path through the switch, so the next click is accepted.
                IsBusyRightNavi = false;
            }
        }

        /// <summary>
        /// Does nothing when no handler is subscribed to OnCancelButtonClick.
        /// </summary>
        private void btnCancel_Click()
        {
            //確認メッセージのキャンセル
            object sender = null;
            CancelEventArgs ce = new CancelEventArgs();
            if (OnCancelButtonClick != null) OnCancelButtonClick(sender, ce);
        }

        /// <summary>
        /// 設定画面自身の設定イベント
        /// </summary>
        /// <param name="eventType"></param>
        /// <param name="value"></param>
        private void uctlRightNavi_PrivateButtonClick(RIGHTNAVI_SETTEI_EVENT_TYPE eventType, int value)
        {
            // Same guard as the common handler; every page-specific button goes straight to the
            // body control's router with no wizard logic.
            if (IsBusyRightNavi == false)
            {
                IsBusyRightNavi = true;

                // ボタン
                _uctlSubBody.uctlRightNavi_DispatchEventRouter(eventType, value);

                IsBusyRightNavi = false;
            }
        }

        /// <summary>
        /// 戻るボタンを表示
        /// </summary>
        public override void DispalyReturnButton()
        {
            // Makes the return button on the shared WPF navigation visible.
            _uctlRightNavi.fncReturn.Visibility = System.Windows.Visibility.Visible;
        }
        #endregion ボタンClickイベント


        /// <summary>
        /// Maps the current page name to the next page. On the last page, SetteiJyunkyoHakko, it
        /// raises the cancel event instead, which ends the wizard. Any other name leaves the target
        /// empty and does nothing.
        /// </summary>
        private void _switchWizardPage(string name)
        {
            string switchTo = string.Empty;
            switch (name)
            {
                case "SetteiGakko":
                    switchTo = "SetteiTeacher";
                    break;
                case "SetteiTeacher":
                    switchTo = "SetteiClassWiz";
                    break;
                case "SetteiClassWiz":
                    switchTo = "SetteiJido";
                    break;
                case "SetteiJido":
                    switchTo = "SetteiJyunkyoHakko";
                    break;
                case "SetteiJyunkyoHakko":
                    btnCancel_Click();
                    break;
            }

            // The target stays empty for the last page and for unknown names, so no page switch
            // happens.
            if (switchTo != "")
            {
                Type gettype = Type.GetType("quateto.Settei.Controls.Main.Sub." + switchTo + ", quateto.Settei");
                SwitchToContentBodyPageOfWizard<RightNaviSettei>(switchTo, _uctlRightNavi, gettype);

                // Runs after the switch on whatever control _uctlSubBody holds at that point.
                _uctlSubBody.InitializeRightNavi();
            }
        }
    }
}
