/*
 * Builds a Windows Forms main control whose right-hand panel hosts a WPF right navigation control,
 * and whose content page is chosen at run time from a type name. The constructor runs in a fixed
 * order. It initialises the designer container and stores the left navi. It then creates and docks
 * the hosted right navi and creates the content page while layout is suspended. Only after that
 * does it wire the navi events and let the content page initialise both navis. Right-navi common
 * button clicks pass through a busy flag so that only one click is handled at a time.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using  System.Windows.Forms.Integration;
using quateto.Common.Controls.Main;
using quateto.Common.Controls.Main.Navi;
using quateto.Common.Misc;
using quateto.ShukeiOutput.Controls.Main.Navi;
using zaltaZo.Data.Enums;
using zaltaZo.Data;


using System.Windows.Documents;
using System.Windows.Ink;
using System.Windows.Media;

namespace quateto.ShukeiOutput.Controls.Main {
    /// <summary>
    /// 出力集計メインコントロールの右ナビ付き枠組のクラス。
    /// </summary>
    public class MainRightNaviOutputBase : MainRaightNaviBase {
     
        #region 変数定義
        /// <summary>
        /// 右ナビコントロール用の変数
        /// </summary>
        private Navi.RightNaviOutput _uctlRightNavi;

        /// <summary>
        /// デザイナ用のコンテナ
        /// </summary>
        private System.ComponentModel.IContainer components;
        #endregion

        #region コンストラクタ
        /// <summary>
        /// 右ナビ付き集計枠組メインコントロールのコンストラクタ。
        /// </summary>
        /// <param name="uctlContent">表示する本体ページ。</param>
        ///<param name="leftNavi">左ナビコントロール。</param>
        public MainRightNaviOutputBase(string uctlContent,LeftNavi leftNavi)
            :
            base() {
            // Runs first so that components exists before anything else; Dispose later releases
            // that container.
            InitializeComponent();
            
            // 引数を保持する
            _uctlLeftNavi = leftNavi;

            // Layout stays suspended until ResumeLayout, so adding the host and the content page
            // does not cause repeated layout passes.
            base.SuspendLayout();

            // The navi must exist before the ElementHost is built, because it becomes the host's
            // Child.
            this._uctlRightNavi = new Navi.RightNaviOutput(); // ナビメインコントロールの生成。

            //System.Windows.Forms.Integration.ElementHostクラスのインスタンスを生成。
            System.Windows.Forms.Integration.ElementHost elementhost =
          new System.Windows.Forms.Integration.ElementHost();
            elementhost.Font = new System.Drawing.Font("Miriam", (float)(3), FontStyle.Bold); // フォントスタイル変更
            //Dockプロパティにドック位置を指定。この場合はフォーム全体。
            elementhost.Dock = System.Windows.Forms.DockStyle.Fill;
            //Childプロパティに表示したいインスタンスを設定。
            elementhost.Child = this._uctlRightNavi;

            // 右ナビコントロールを配置
            this.pnlMainRight.Controls.Add(elementhost);

            // 本体ページの型を取得
            Type obj = Type.GetType("quateto.ShukeiOutput.Controls.Main.Sub." + uctlContent);
         
            // 本体ページを生成
            base.SwitchToContentBodyPage2<LeftNavi, RightNaviOutput>(
                uctlContent, _uctlLeftNavi, _uctlRightNavi, obj);
            // Layout resumes before the events are wired, so a layout pass cannot raise these navi
            // handlers.
            base.ResumeLayout();
            // The delegate is built from this, so it calls the most-derived override of the common
            // click handler.
            this._uctlRightNavi.RightNaviCommonButtonClick += new NaviCommonEventHander<RIGHTNAVI_COMMON_EVENT_TYPE>(this.uctlRightNavi_CommonButtonClick);
            // A delegate created from base.Method binds to the base implementation without virtual
            // dispatch, so any override of this handler is bypassed.
            this._uctlRightNavi.SetteiPageButtonClick += new NaviCommonEventHander<SETTEI_PAGE_CD>(base.uctlRightNavi_SetteiPageButtonClick);
            this.Load += new EventHandler(OnLoad);

            // Both navis are initialised only after the content page switch and the event wiring,
            // so navi events raised here already reach the handlers.
            this._uctlSubBody.InitializeLeftNavi();
            this._uctlSubBody.InitializeRightNavi();
        }
        #endregion

        #region メインフォームイベント
        /// <summary>
        /// ページロード時の処理
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void OnLoad(object sender, EventArgs e) {
        }
        #endregion

        #region ナビイベント
        /// <summary>
        /// 右ナビでクリックされたボタンに対しての動作を定義したメソッド
        /// </summary>
        /// <param name="eventType">ナビでクリックされたボタンのイベント型</param>
        /// <param name="value">PageSwitchButtonのみ使用される、移行先のページ</param>
        private void uctlRightNavi_PrivateButtonClick(RIGHTNAVI_OUTPUT_EVENT_TYPE eventType, int value) {
            switch (eventType) {
                default:
                    break;
            }
        }

        /// <summary>
        /// 右ナビでクリックされた共通ボタンに対しての動作を定義したメソッド
        /// </summary>
        /// <param name="eventType">右ナビゲーションボタンのタイプ</param>
        /// <param name="value">押された右ナビゲーションボタンの値(コード)</param>
        protected override void uctlRightNavi_CommonButtonClick(RIGHTNAVI_COMMON_EVENT_TYPE eventType, int value) {
            // 右ナビゲーションの処理中ではないならば
            if (!this.IsBusyRightNavi) {
                // 右ナビゲーションの処理中に変更
                this.IsBusyRightNavi = true;

                // ボタンタイプによって処理を割り振る
                switch (eventType) {
                    // Page selection goes to the content page with the same value. The busy flag
                    // stays true meanwhile, so a click raised during that dispatch is ignored.
                    case RIGHTNAVI_COMMON_EVENT_TYPE.PAGE_SELECT:
                        // 子コントロールで処理
                        this._uctlSubBody.uctlRightNavi_DispatchEventRouter(eventType, value);
                        break;
                    default:
                        // The flag is cleared before delegating, so the base handler runs while
                        // this control no longer reports the right navi as busy.
                        this.IsBusyRightNavi = false;
                        base.uctlRightNavi_CommonButtonClick(eventType, value);
                        break;
                }

                // 右ナビゲーションの処理中終了に変更
                this.IsBusyRightNavi = false;
            }
        }

        /// <summary>
        /// 指定のページを新規表示
        /// </summary>
        /// <param name="value">移行先のページインデックス</param>
        private void _switchPage(int value) {
        }
        #endregion

        #region リソース後始末
        /// <summary>
        /// コントロールの各リソースの後始末に使うメソッド
        /// </summary>
        /// <param name="disposing">true の場合、Managed リソースと Unmanaged リソースの両方が破棄されます。
        /// false の場合、Unmanaged リソースだけが破棄されます。</param>
        protected override void Dispose(bool disposing) {
            // 必要に応じてコントロールを破棄する
            if ((disposing) && (components != null)) {
                // Only the designer container is disposed here; the hosted navi and content page
                // are left to the base Dispose and the control tree.
                components.Dispose();
            }

            // 親の後始末メソッドを呼び出す
            base.Dispose(disposing);
        }
        #endregion

        #region Windows フォーム デザイナで生成されたコード
        /// <summary>
        /// メイン右ナビ付集計枠組を初期化します。
        /// </summary>
        private void InitializeComponent() {
            this.components = new System.ComponentModel.Container();
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
        }
        #endregion
    }
}
