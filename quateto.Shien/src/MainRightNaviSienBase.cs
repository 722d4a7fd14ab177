/*
 * Hosts a WPF right navigation panel for the support screens inside a WinForms control and routes
 * its button events to the current body page. The constructor picks the navi's caption from the
 * content name and wraps the navi in an ElementHost inside pnlMainRight. It then resolves the body
 * page type from that same name, asks the base class to show it, and subscribes to the navi's
 * events. Common button clicks pass through an IsBusyRightNavi guard. An output-type click first
 * switches the body page through _switchPage and then forwards the event to _uctlSubBody; other
 * event types fall through to the base handler.
 */
using System;
using System.Windows.Forms;
using sysIntegration = System.Windows.Forms.Integration;
using quateto.Common;
using quateto.Common.Controls;
using quateto.Common.Misc;
using quateto.Common.Controls.Main;
using quateto.Common.Controls.Main.Navi;
using quateto.Shien.Controls.Main.Navi;
using zaltaZo.Data.Enums;

namespace quateto.Shien.Controls.Main
{
    public class MainRightNaviSienBase : MainRaightNaviBase
    {
        #region Inner Fields
        /// <summary>
        /// Created once in the constructor; its subPageCode decides the target page in _switchPage,
        /// and its events are wired back to this class.
        /// </summary>
        private RightNaviSien _uctlRightNavi = null;
        private System.ComponentModel.IContainer components = null;
        #endregion Inner Fields

        #region Constructors
        public MainRightNaviSienBase(string uctlContent, LeftNavi leftNavi)
        {
            InitializeComponent();

            _uctlLeftNavi = leftNavi;
              
            // Only the two print content names get a caption and the value 18; any other name uses
            // the parameterless navi.
            if (uctlContent == "SienKobetsuPrint")
            {
                _uctlRightNavi = new RightNaviSien("プリント生成", 18);
            }
            else if (uctlContent == "SienBookPrint")
            {
                _uctlRightNavi = new RightNaviSien("ブック生成", 18);
            }
            else
            {
                _uctlRightNavi = new RightNaviSien();
            }
            
            // ElementHost lets the WPF navi sit inside the WinForms panel; Dock Fill makes it take
            // the whole of pnlMainRight.
            sysIntegration.ElementHost host = new sysIntegration.ElementHost();
            host.Font = new System.Drawing.Font("MS Pゴシック", 8.0f, System.Drawing.FontStyle.Bold);
            host.Dock = DockStyle.Fill;
            host.Child = _uctlRightNavi;
            pnlMainRight.Controls.Add(host);


            // The page type is looked up by name under quateto.Shien.Controls.Main.Sub, so
            // uctlContent must match a class name there exactly. Type.GetType returns null when no
            // such type is found.
            var mainBodyType = System.Type.GetType("quateto.Shien.Controls.Main.Sub." + uctlContent);

            // Both navis and the resolved type, which may be null, are handed to the base class to
            // build the initial body page.
            SwitchToContentBodyPage2(uctlContent, _uctlLeftNavi,
                                _uctlRightNavi, mainBodyType);
            ResumeLayout();

            host.Dock = DockStyle.Fill;
            host.Child = _uctlRightNavi;
            pnlMainRight.Controls.Add(host);

            // Handlers are attached only after the initial body page has been set up.
            _uctlRightNavi.OnValidateUpdate += new ValidateUpdateEventHander(uctlRightNavi_ValidateUpdate);
            _uctlRightNavi.RightNaviCommonButtonClick += new NaviCommonEventHander<RIGHTNAVI_COMMON_EVENT_TYPE>(this.uctlRightNavi_CommonButtonClick);
            _uctlRightNavi.SetteiPageButtonClick += new NaviCommonEventHander<SETTEI_PAGE_CD>(uctlRightNavi_SetteiPageButtonClick);

            this.Load += new EventHandler(this.OnLoad);
        }
        #endregion Constructors

        #region Form Private Methods
        /// <summary>
        /// フォーム情報を読み込みます
        /// </summary>
        private void OnLoad(object sender, System.EventArgs e)
        {
        }
        #endregion 

        #region ボタンイベント制御

        #region 共通
        /// <summary>
        /// Dispatch Right Navi's Common Button to Current Body Control 
        /// </summary>
        protected override void uctlRightNavi_CommonButtonClick(RIGHTNAVI_COMMON_EVENT_TYPE eventType, int value)
        {
            // A click that arrives while another is still being handled is dropped, not queued.
            if (!IsBusyRightNavi)
            {
                IsBusyRightNavi = true;

                switch (eventType)
                {
                    case RIGHTNAVI_COMMON_EVENT_TYPE.OUTPUT_TYPE:
                        // The page switch runs before the same event and value are forwarded to
                        // _uctlSubBody.
                        _switchPage(value);
                        _uctlSubBody.uctlRightNavi_DispatchEventRouter(eventType, value);
                        break;

                    default:
                        // The flag is cleared before delegating, so the base handler runs with
                        // IsBusyRightNavi false.
                        IsBusyRightNavi = false;    
                        base.uctlRightNavi_CommonButtonClick(eventType, value);
                        break;
                }

                IsBusyRightNavi = false;
            }
        }
        #endregion

        #region 支援システム固有
        /// <summary>
        /// Dispatch Right Navi's Button to Current Body Control 
        /// </summary>
        private void uctlRightNavi_PrivateButtonClick(RIGHTNAVI_SIEN_EVENT_TYPE eventType, int value)
        {
            if (!IsBusyRightNavi)
            {
                IsBusyRightNavi = true;
              
                IsBusyRightNavi = false;
                // Forwards the support-specific event and its value unchanged to the current body
                // control.
                _uctlSubBody.uctlRightNavi_DispatchEventRouter(eventType, value);

                IsBusyRightNavi = false;
            }
        }
        #endregion
        #endregion

        /// <summary>
        /// スポーツテスト出力ページへ切り替える
        /// </summary>
        private void _switchPage(int value)
        {
            string tgtUctlName = string.Empty;
            int tgtMenuCode = 0;

            // Only the sports test sub page maps values to pages: with subPageCode
            // SIEN_SPORTS_TEST, value 1 gives SienSportsTestOutputBunpu and value 2 gives
            // SienSportsTestOutputItiran.
            switch (_uctlRightNavi.subPageCode)
            {
                case (int)SUB_PAGE_CODE.SIEN_SPORTS_TEST:

                    tgtMenuCode = (int)SUB_PAGE_CODE.SIEN_SPORTS_TEST;
                    switch (value)
                    {
                        case 1:
                            tgtUctlName = "SienSportsTestOutputBunpu";
                            break;

                        case 2:
                            tgtUctlName = "SienSportsTestOutputItiran";
                            break;

                        default:
                            break;
                    }

                    break;
            }

            // When no case matches, the name stays empty and the menu code stays 0, yet both calls
            // below still run with those values.
            SetBookmarkPage(tgtMenuCode, tgtUctlName);
            // The page is bookmarked before the switch, and the switch is made under "Shien" with
            // this class's navi.
            SwitchToPage<RightNaviSien>(tgtUctlName, "Shien", _uctlRightNavi);
        }

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            // Only managed resources held by the designer container are released here; the base
            // class handles the rest.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code

        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
        }
        #endregion

    }
}
