/*
 * Builds a main screen whose lower-right panel holds a WPF report navigator inside an ElementHost,
 * then loads the body content by type name. Each navigator event is forwarded with its event type
 * and value to the body's generic dispatch router. The navigator must exist and have its handlers
 * attached before SwitchToContentBodyPage2 runs, and the body's navigators are set up only after
 * that call and ResumeLayout. Report button clicks are guarded by the IsBusyRightNavi flag, so a
 * click raised while one is still being dispatched is dropped rather than queued.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using System.Windows.Forms.Integration;
using quateto.Common.Misc;
using quateto.Common.Controls.Main;
using quateto.Common.Controls.Main.Navi;
using zaltaZo.Data.Enums;
using quateto.TsuchihyoOutput.Controls.Main.Navi;

namespace quateto.TsuchihyoOutput.Controls.Main
{
    /// <summary>
    /// ツール左下のナビゲーターなどの共通機能を持つための基底クラス
    /// </summary>
    public class MainRightNaviReportBase : MainRaightNaviBase
    {
        /// <summary>
        /// The report navigator is created in the constructor and kept so its events stay attached
        /// and it can be passed on to SwitchToContentBodyPage2.
        /// </summary>
        private RightNaviReport _uctlRightNavi;
        /// <summary>
        /// Created in InitializeComponent and disposed in Dispose.
        /// </summary>
        private IContainer components;

        /// <summary>
        /// ツール左下のナビゲーターなどの共通機能を持つための基底クラス
        /// </summary>
        /// <param name="uctlContent">本文部</param>
        public MainRightNaviReportBase(string uctlContent, LeftNavi leftNavi)
        {
            //デザイン上必須
            InitializeComponent();

            //---本文部以外のコントロールが決定
            this._uctlLeftNavi = leftNavi;

            // This is created before any handler is attached, so no event can fire while the field
            // is still null.
            _uctlRightNavi = new RightNaviReport();

            //WPFコントロールの初期化処理
            //--Child=を使ってWPFコントロールを作るには、InitializeComponent()メソッドを呼び出す必要があるため
            _uctlRightNavi.InitializeComponent();

            //---右下の印刷機能用ナビゲータを生成
            ElementHost ehwpfRightNavi = new ElementHost();
            ehwpfRightNavi.Font = new Font("MS Pゴシック", 8.0f, FontStyle.Bold);
            // Fill docking stretches the hosted WPF navigator over the whole right panel.
            ehwpfRightNavi.Dock = System.Windows.Forms.DockStyle.Fill;
            // Assigning Child after InitializeComponent means the host receives an already built
            // WPF tree.
            ehwpfRightNavi.Child = _uctlRightNavi;
            //---右下のナビゲータを設定
            this.pnlMainRight.Controls.Add(ehwpfRightNavi);

            //イベントを配置
            //先に上で各コントロールの_uctlLeftNavi,_uctlRightNaviを定義しておかないとメンバ変数が空ままイベントデリゲートが発生するので
            _uctlRightNavi.RightNaviPrivateButtonClick += new NaviCommonEventHander<RIGHTNAVI_REPORT_EVENT_TYPE>(uctlRightNavi_PrivateButtonClick);
            _uctlRightNavi.RightNaviChangeTopMenu += new ChangeTopMenuEventHander(uctlRightNavi_RightNaviChangeTopMenu);
            // This handler overrides the base class version, so common buttons go to the current
            // body.
            _uctlRightNavi.RightNaviCommonButtonClick += new NaviCommonEventHander<RIGHTNAVI_COMMON_EVENT_TYPE>(uctlRightNavi_CommonButtonClick);
            // The file output buttons use their own event type enum, but they reach the same
            // router as the other buttons.
            _uctlRightNavi.RightNaviPrivateFileFuncButtonClick += new NaviCommonEventHander<RIGHTNAVI_TUUTI_EVENT_TYPE>(uctlRightNavi_TuutiButtonClick);

            // コンポーネント選択
            Type t = Type.GetType("quateto.TsuchihyoOutput.Controls.Main.Sub." + uctlContent);

            //本文切り替え　ナビゲーション設定
            // 左下ボタン切替え
            // 右下ボタン切替え
            //この処理の中で本文部のLeftNavi.InitializeComponent()が呼ばれる
            SwitchToContentBodyPage2(uctlContent, _uctlLeftNavi, _uctlRightNavi, t);

            //再表示
            ResumeLayout();

            //本文部のナビ初期化処理
            _uctlSubBody.InitializeLeftNavi();
            // Both navigator initializers run on the body after it has been swapped in, because
            // the body is only set by the switch call above.
            _uctlSubBody.InitializeRightNavi();
        }


        /// <summary>
        /// 共通ボタン処理呼出
        /// </summary>
        protected override void uctlRightNavi_CommonButtonClick(RIGHTNAVI_COMMON_EVENT_TYPE eventType, int value)
        {
            // The router is generic over the enum, so one body method can handle common, report
            // and file output events.
            _uctlSubBody.uctlRightNavi_DispatchEventRouter<RIGHTNAVI_COMMON_EVENT_TYPE>(eventType, value);
        }


        /// <summary>
        /// 通知ファイル出力ボタン
        /// </summary>
        private void uctlRightNavi_TuutiButtonClick(RIGHTNAVI_TUUTI_EVENT_TYPE eventType, int value)
        {
            _uctlSubBody.uctlRightNavi_DispatchEventRouter<RIGHTNAVI_TUUTI_EVENT_TYPE>(eventType, value);
        }


        /// <summary>
        /// レポート用右ナビ処理振分け
        /// </summary>
        protected void uctlRightNavi_PrivateButtonClick(RIGHTNAVI_REPORT_EVENT_TYPE eventType, int value)
        {
            // 多重処理防止　** Begin
            if (!IsBusyRightNavi)
            {
                IsBusyRightNavi = true;
                // The flag stays true for the length of this synchronous call, so a nested click
                // raised during dispatch is ignored.
                _uctlSubBody.uctlRightNavi_DispatchEventRouter<RIGHTNAVI_REPORT_EVENT_TYPE>(eventType, value);
                IsBusyRightNavi = false;
            }
            // 多重処理防止　 ** End
        }


        /// <summary>
        /// 使用中のリソースをすべてクリーンアップします。
        /// </summary>
        /// <param name="disposing">マネージ リソースを破棄する場合は true を指定し、その他の場合は false を指定します。</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                // Only managed components are released, and only when disposing is true, not
                // during finalization.
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region コンポーネント デザイナーで生成されたコード

        /// <summary> 
        /// デザイナ サポートに必要なメソッドです。このメソッドの内容を 
        /// コード エディタで変更しないでください。
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            // 
            // MainRightNaviReportBase
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
        }
        #endregion
    }
}
