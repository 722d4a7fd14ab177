/*
 * Builds the settings screen frame. It hosts a WPF right navi inside a WinForms panel, creates the
 * body page named by the caller and wires navi clicks to that page. The left navi is stored before
 * the body page is created because creating the page uses it. Handlers are attached only after the
 * body exists, and the body then configures both navis. Private button clicks go to the body's
 * dispatch router, guarded by the IsBusyRightNavi flag.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using System.Windows.Forms.Integration;
using quateto.Common.Controls.Main;
using quateto.Common.Controls.Main.Navi;
using quateto.Common.Misc;
using quateto.Settei.Controls.Main.Navi;
using zaltaZo.Data.Enums;

namespace quateto.Settei.Controls.Main
{
    /// <summary>
    /// 集計設定メインコントロールの右ナビ付き枠組のクラス。
    /// </summary>
    public class MainRightNaviSetteiBase : MainRaightNaviBase
    {
        /// <summary>
        /// 右ナビコントロール
        /// </summary>
        private RightNaviSettei _uctlRightNavi;

        /// <summary>
        /// 右ナビ付き設定枠組メインコントロールのコンストラクタ。
        /// </summary>
        /// <param name="uctlContent">表示する本体ページ（quateto.Settei.Controls.Main.Sub のクラス名）。</param>
        /// <param name="leftNavi">左ナビコントロール。</param>
        public MainRightNaviSetteiBase(string uctlContent, LeftNavi leftNavi)
            : base()
        {
            _uctlLeftNavi = leftNavi;
            SuspendLayout();

            // WPF の右ナビを ElementHost に載せて右パネルに配置
            _uctlRightNavi = new RightNaviSettei();
            // ElementHost lets the WPF RightNaviSettei control sit in the WinForms pnlMainRight.
            // Docking to fill makes it take the whole panel.
            ElementHost elementhost = new ElementHost();
            elementhost.Font = new Font("MS Pゴシック", 8, FontStyle.Bold);
            elementhost.Dock = DockStyle.Fill;
            elementhost.Child = _uctlRightNavi;
            pnlMainRight.Controls.Add(elementhost);

            // 本体ページを生成
            Type type = Type.GetType("quateto.Settei.Controls.Main.Sub." + uctlContent);
            // The body page type is resolved by prefixing uctlContent with the Sub namespace. For
            // example, "SetteiHyokaTangen" becomes
            // quateto.Settei.Controls.Main.Sub.SetteiHyokaTangen.
            SwitchToContentBodyPage2<LeftNavi, RightNaviSettei>(uctlContent, _uctlLeftNavi, _uctlRightNavi, type);
            ResumeLayout();

            // イベントハンドラの登録
            _uctlRightNavi.RightNaviCommonButtonClick += new NaviCommonEventHander<RIGHTNAVI_COMMON_EVENT_TYPE>(uctlRightNavi_CommonButtonClick);
            // Settings-specific buttons and page-switch buttons are separate events, each carrying
            // its own enum type.
            _uctlRightNavi.RightNaviPrivateButtonClick += new NaviCommonEventHander<RIGHTNAVI_SETTEI_EVENT_TYPE>(uctlRightNavi_PrivateButtonClick);
            _uctlRightNavi.SetteiPageButtonClick += new NaviCommonEventHander<SETTEI_PAGE_CD>(uctlRightNavi_SetteiPageButtonClick);

            // These calls come last, so the body page sets which navi parts are visible only after
            // the navi is hosted and wired.
            _uctlSubBody.InitializeLeftNavi();
            _uctlSubBody.InitializeRightNavi();
        }

        /// <summary>
        /// 設定画面自身のボタン（評価基準の貼り付けなど）は本体ページで処理する
        /// </summary>
        private void uctlRightNavi_PrivateButtonClick(RIGHTNAVI_SETTEI_EVENT_TYPE eventType, int value)
        {
            // While one private click is being dispatched, any further click that arrives is
            // ignored instead of queued.
            if (!IsBusyRightNavi)
            {
                IsBusyRightNavi = true;
                _uctlSubBody.uctlRightNavi_DispatchEventRouter(eventType, value);
                IsBusyRightNavi = false;
            }
        }

        /// <summary>
        /// 戻るボタンを表示
        /// </summary>
        public override void DispalyReturnButton()
        {
            // Nothing in this class hides the button again once it is shown.
            _uctlRightNavi.fncReturn.Visibility = System.Windows.Visibility.Visible;
        }
    }
}
