/*
 * Builds a screen that hosts a right-side navigation control inside a Windows Forms panel through
 * an ElementHost. It loads the content sub-control whose type name is passed to the constructor,
 * and wires the navigation's validate, common-button and settings-page events to handlers. Common
 * button clicks pass through a busy flag so that only one is processed at a time. An OUTPUT_TYPE
 * click first switches the page using the navigation's current sub-page code, then forwards the
 * event to the sub body. Any other event is only forwarded to the sub body.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using quateto.Common.Controls.Main;
using quateto.Common.Controls.Main.Navi;

using NaviCommonEvent = zaltaZo.Data.Enums.RIGHTNAVI_COMMON_EVENT_TYPE;
using quateto.Common.Controls.Main.Sub;
using zaltaZo.Data.Enums;
using quateto.Bunseki.Controls.Main.Navi;

namespace quateto.Bunseki.Controls.Main
{
    public partial class MainRightNaviBunsekiBase : MainRaightNaviBase
    {

        /// <summary>
        /// Created once in the constructor and shared with the base class. Its subPageCode decides
        /// which view _switchPage picks.
        /// </summary>
        private RightNaviBunseki _uctlRightNavi;

        #region コンストラクタ

        ///<param name="uctlContent">使用するコンテンツユーザーコントロール名</param>
        /// <param name="leftNavi">表示されている左サイドナビゲーション</param>
        public MainRightNaviBunsekiBase(string uctlContent, LeftNavi leftNavi)
        {
            InitializeComponent();

            #region 共通初期化処理

            // 表示されている左サイドナビゲーション退避
            _uctlLeftNavi = leftNavi;

            this.SuspendLayout();

            // 右ナビゲーションのコントロールインスタンス生成
            _uctlRightNavi = new RightNaviBunseki();
            // RightNaviBunseki is set as the Child of an ElementHost, which lets a WPF element sit
            // inside this Windows Forms panel.
            var host = new System.Windows.Forms.Integration.ElementHost();
            host.Font = new System.Drawing.Font("MS Pゴシック", 8F, System.Drawing.FontStyle.Bold);
            // Fill docking makes the navigation take up the whole right panel.
            host.Dock = DockStyle.Fill;
            host.Child = _uctlRightNavi;
            this.pnlMainRight.Controls.Add(host);


            // コンテンツタイプ情報を取得
            var contType = Type.GetType("quateto.Bunseki.Controls.Main.Sub." + uctlContent);
            // 指定したタイプのユーザーコントロールをタブのページに設定
            base.SwitchToContentBodyPage2(uctlContent, _uctlLeftNavi, _uctlRightNavi, contType);

            this.ResumeLayout();

            #endregion

            #region 主の初期化処理

            // バリデートイベントのハンドラ―を登録
            _uctlRightNavi.OnValidateUpdate += base.uctlRightNavi_ValidateUpdate;
            // ボタンクリックイベントのハンドラ―を登録
            _uctlRightNavi.RightNaviCommonButtonClick += this.uctlRightNavi_CommonButtonClick;
            // 設定ページへ遷移ボタンクリックイベントのハンドラ―を登録
            _uctlRightNavi.SetteiPageButtonClick += base.uctlRightNavi_SetteiPageButtonClick;
            // OnLoad has an empty body, so subscribing it adds no behaviour when the control
            // loads.
            this.Load += OnLoad;
            #endregion
        }
        private void OnLoad(object sender, EventArgs e)
        {
        }

        #endregion

        #region イベントハンドラ

        

        /// <summary>
        /// 右サイドナビゲーション上の共通ボタンクリック時イベント(ローカルイベントルーターに繋ぎ込むこと)
        /// </summary>
        /// <param name="eventType">共通ボタンのイベント種別</param>
        /// <param name="value">値</param>
        protected override void uctlRightNavi_CommonButtonClick(NaviCommonEvent eventType, int value)
        {

            // While a click is being handled, any other click that arrives is dropped rather than
            // queued.
            if (!this.IsBusyRightNavi)
            {
                // リエントラントを防ぐために、呼び出し時先にロック、終了時解除
                //                   ※データベースアクセスと同期を合わせないとDB更新での排他を超えられる。
                this.IsBusyRightNavi = true;

                // 共通ボタンクリック時処理
                switch (eventType)
                {
                    // For OUTPUT_TYPE the page switch runs before the event is forwarded, so the
                    // forwarding happens only after _switchPage returns.
                    case NaviCommonEvent.OUTPUT_TYPE: this._switchPage(value);
                        // イベントの中継（子画面のイベント橋渡し）
                        _uctlSubBody.uctlRightNavi_DispatchEventRouter(eventType, value);
                        break;
                    // イベントの中継（子画面のイベント橋渡し）
                    default:
                        _uctlSubBody.uctlRightNavi_DispatchEventRouter(eventType, value);
                        break;
                }

                // The flag is cleared only after both the page switch and the forwarding have
                // returned.
                this.IsBusyRightNavi = false;
            }
        }

        #endregion

        #region メソッド

        /// <summary>
        /// 指定したコントロールへ処理の中断を依頼する
        /// </summary>
        /// <param name="ctlName"></param>
        private void _interruptSwitchPage(string ctlName)
        {
        }

        /// <summary>
        /// Maps the clicked value to a diagnosis view only when the current sub page is BUNSEKI_SINDAN. For
        /// example, BUNSEKI_SINDAN with value 2 bookmarks and opens "BunsekiSindanKanten". Any other value
        /// leaves the name empty, and any other sub page also leaves the key at 0. Both are still
        /// passed to the bookmark and the switch.
        /// </summary>
        private void _switchPage(int value)
        {
            // These defaults are the values used when the sub page or the value matches no case.
            var ctlName = string.Empty;
            int subPageKey = 0;
            switch (_uctlRightNavi.subPageCode)
            {
                case (int)SUB_PAGE_CODE.BUNSEKI_SINDAN:
                    subPageKey = (int)SUB_PAGE_CODE.BUNSEKI_SINDAN;
                    switch (value)
                    {
                        case 1:
                            ctlName = "BunsekiSindanTangen";
                            break;
                        case 2:
                            ctlName = "BunsekiSindanKanten";
                            break;
                        case 3:
                            ctlName = "BunsekiSindanSogo";
                            break;
                    }

                    break;
            }

            // The bookmark is stored before the switch, using the same key and name that the
            // switch receives.
            SetBookmarkPage(subPageKey, ctlName);
            // The "Bunseki" argument and the right navigation instance are passed with the chosen
            // control name.
            base.SwitchToPage<RightNaviBunseki>(ctlName, "Bunseki", _uctlRightNavi);
        }

        #endregion
    }
}
