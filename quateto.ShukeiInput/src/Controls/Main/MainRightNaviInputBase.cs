/*
 * Hosts a right-hand navigation control inside a Windows Forms panel and routes its button events
 * for the input screens. The constructor stores the given left navi, wraps a new RightNaviInput in
 * an ElementHost docked into pnlMainRight, resolves the content class name inside the Sub
 * namespace, and hands it with both navis to the base to build the body page. It then subscribes
 * to the navi's events. _switchPage maps page-select clicks to a content class name using the
 * navi's subPageCode and a number, then bookmarks that page and switches to it; private input
 * clicks go to the current body control, and other common clicks go to the base. The handlers act
 * only while the shared IsBusyRightNavi flag is off.
 */
using System;
using System.Windows.Forms;
using quateto.Common.Controls;
using quateto.Common.Controls.Main.Navi;
using quateto.Common.Controls.Main;
using quateto.ShukeiInput.Controls.Main.Sub;
using quateto.ShukeiInput.Controls.Main.Navi;
using zaltaZo.Data.Enums;
using quateto.Common.Misc;


namespace quateto.ShukeiInput.Controls.Main
{
    /// <summary>
    /// 入力系右データナビゲート用共通メインクラス
    /// </summary>
    public class MainRightNaviInputBase : quateto.Common.Controls.Main.MainRaightNaviBase
    {
        /// <summary>
        /// 右ナビオブジェクト
        /// </summary>
        private RightNaviInput _uctlRightNavi;

        /// <summary>
        /// コンポーネントコンテナ
        /// </summary>
        private System.ComponentModel.IContainer components;

        /// <summary>
        /// コンストラクタ
        /// </summary>
        public MainRightNaviInputBase(string uctlContent, LeftNavi leftNavi) {
            // Creates the components container before anything else so Dispose has something to
            // release.
            InitializeComponent();

            //左ナビをセット
            this._uctlLeftNavi = leftNavi;

            // Layout is suspended while the navi host and the first body page are added, and
            // resumed once both are in place.
            this.SuspendLayout();

            //右ナビをセット
            _uctlRightNavi = new RightNaviInput();

            // ElementHost.Child takes a WPF element, so the navi is embedded through this host
            // rather than added to the panel directly.
            var elementRightNavi = new System.Windows.Forms.Integration.ElementHost
            {
                Font = new System.Drawing.Font("MS Pゴシック", 8F, System.Drawing.FontStyle.Bold),
                Dock = DockStyle.Fill,
                Child = _uctlRightNavi,
            };
            this.pnlMainRight.Controls.Add(elementRightNavi);

            //初期ページをBODY領域にセット
            //※左ナビ、右ナビを参照渡しでセットする。
            Type type = Type.GetType("quateto.ShukeiInput.Controls.Main.Sub." + uctlContent);
            // The body page is built from the class name plus both navis; CreateInstance below
            // receives the navis as args and passes them to the page constructor.
            SwitchToContentBodyPage2(uctlContent, _uctlLeftNavi, _uctlRightNavi, type);

            // Event handlers are attached only after the body page exists, so navi events reach a
            // constructed page.
            this.ResumeLayout();

            //コモンイベント登録
            _uctlRightNavi.OnValidateUpdate += new ValidateUpdateEventHander(uctlRightNavi_ValidateUpdate);
            _uctlRightNavi.RightNaviCommonButtonClick += new NaviCommonEventHander<RIGHTNAVI_COMMON_EVENT_TYPE>(uctlRightNavi_CommonButtonClick);
            _uctlRightNavi.RightNaviPrivateButtonClick += new NaviCommonEventHander<RIGHTNAVI_INPUT_EVENT_TYPE>(uctlRightNavi_PrivateButtonClick);
            _uctlRightNavi.SetteiPageButtonClick += new NaviCommonEventHander<SETTEI_PAGE_CD>(uctlRightNavi_SetteiPageButtonClick);
            this.Load += new EventHandler(OnLoad);
        }

        #region " **** イベントルーチン **** "

        /// <summary>
        /// LOADイベント
        /// </summary>
        private void OnLoad(object sender, EventArgs e) {
        }

        /// <summary>
        /// 共通ボタンクリックルーチン
        /// </summary>
        /// <param name="eventType">共通イベントタイプ</param>
        /// <remarks>
        /// メインコンテントの切替、機能ボタンの切替など規定値以外のイベント処理用
        /// </remarks>
        protected override void uctlRightNavi_CommonButtonClick(RIGHTNAVI_COMMON_EVENT_TYPE eventType, int value) {
            // A click that arrives while the flag is on is dropped without any action.
            if (IsBusyRightNavi == false) {
                //ビジー状態フラグON
                IsBusyRightNavi = true;
                switch (eventType) {
                    //ページ切替
                    case RIGHTNAVI_COMMON_EVENT_TYPE.PAGE_SELECT:
                        // Closes the soft-key input window before the body page is replaced.
                        base.SubBodyCloseSoftKeyWindow(); //ソフトキー入力ウィンドウ制御
                        _switchPage(value);
                        break;
                    //規定値のイベント処理
                    default:
                        // The flag is turned off before the base handler runs, so the base
                        // receives the event with the flag already off.
                        IsBusyRightNavi = false;
                        base.uctlRightNavi_CommonButtonClick(eventType, value);
                        break;
                }
                //ビジー状態フラグOFF
                IsBusyRightNavi = false;
            }
        }

        /// <summary>
        /// 入力系プライベートボタンイベントルーチン
        /// </summary>
        /// <param name="eventType">プライベートイベントタイプ</param>
        private void uctlRightNavi_PrivateButtonClick(RIGHTNAVI_INPUT_EVENT_TYPE eventType, int value) {
            //メイン画面入力制御
            if (IsBusyRightNavi == false) {
                IsBusyRightNavi = true;
                this.IsBusyRightNavi = false;
                //入力画面のユーザコントロールへイベント伝達
                _uctlSubBody.uctlRightNavi_DispatchEventRouter<RIGHTNAVI_INPUT_EVENT_TYPE>(eventType, value);
                //ビジー状態フラグOFF
                this.IsBusyRightNavi = false;
            }
        }
        #endregion

        #region " **** メソッド **** "
        /// <summary>
        /// 型情報をもとにインスタンスを作成し、初期化をしてインスタンスを返す
        /// </summary>
        /// <param name="type">型情報</param>
        /// <returns>指定された型のインスタンス</returns>
        protected override SubBase CreateInstance(Type type, object[] args) 
        {
            // Stays null only if a branch below fails to assign it; every path assigns it before
            // the return.
            SubBase args0 = null;
            // The as casts give null for an element of the wrong type, and that null is then
            // passed into the page constructor.
            LeftNavi subLeftNavi = args[0] as LeftNavi;
            RightNaviInput subNavi = args[1] as RightNaviInput;

            // The type names are resolved by full name each time and compared with the requested
            // type, not with the type's name string.
            Type type1 = Type.GetType("quateto.ShukeiInput.Controls.Main.Sub.InputTensuItiran");
            Type type2 = Type.GetType("quateto.ShukeiInput.Controls.Main.Sub.InputMarubatuJido");
            Type type3 = Type.GetType("quateto.ShukeiInput.Controls.Main.Sub.InputKanitai");

            if (type1.Equals(type)) {
                args0 = new InputTensuItiran(subLeftNavi, subNavi);
            } else if (type2.Equals(type)) {
                args0 = new InputMarubatuJido(subLeftNavi, subNavi);
            } else if (type3.Equals(type)) {
                args0 = new InputKanitai(subLeftNavi, subNavi);
            } else {
                // Any type other than the three input pages is left to the base to create.
                args0 = base.CreateInstance(type, args);
            }
            return args0;
        }

        /// <summary>
        /// 入力系右ナビ付属のページリンクボタンクリックのページ切替
        /// </summary>
        /// <param name="value">右ナビに設定された機能番号</param>
        private void _switchPage(int value) {
            // If subPageCode matches neither case, or value is neither 1 nor 2, the name stays
            // empty and the parent code stays 0, and both values are still passed on below.
            string contentName = string.Empty;
            int parentPageCode = 0;
            switch (this._uctlRightNavi.subPageCode) {
                case (int)SUB_PAGE_CODE.INPUT_TENSU: //集計入力
                    parentPageCode = (int)SUB_PAGE_CODE.INPUT_TENSU;
                    switch (value) {
                        case 1:
                            contentName = "InputTensuItiran"; //実力テスト用得点入力（一覧入力）
                            break;
                        case 2:
                            contentName = "InputTensuTangen"; //実力テスト用得点入力（単元入力）
                            break;
                    }
                    break;
                case (int)SUB_PAGE_CODE.INPUT_MARUBATU: //丸数字入力
                    parentPageCode = (int)SUB_PAGE_CODE.INPUT_MARUBATU;
                    // Example: subPageCode INPUT_MARUBATU with value 2 gives parent code
                    // INPUT_MARUBATU and content name InputMarubatuItiran.
                    switch (value) {
                        case 1:
                            contentName = "InputMarubatuJido"; //問題数字丸付け（自動入力）
                            break;
                        case 2:
                            contentName = "InputMarubatuItiran"; //問題数字丸付け（一覧入力）
                            break;
                    }
                    break;
            }
            // The bookmark is recorded before the switch, using the same parent code and content
            // name.
            base.SetBookmarkPage(parentPageCode, contentName);
            // The right navi is handed to the new page so that it keeps sharing this host's navi.
            base.SwitchToPage(contentName, "ShukeiInput", this._uctlRightNavi);
        }
        #endregion

        #region " **** コンポーネント デザイナで生成されたコード **** "
        /// <summary>
        ///  Disposeメソッド
        /// </summary>
        /// <remarks>
        /// 必要に応じてアプリケーションの終了処理を行います。
        /// </remarks>
        protected override void Dispose(bool disposing) {
            // Managed components are released only on an explicit dispose, not during
            // finalization.
            if (disposing) {
                if ((components != null)) {
                    components.Dispose();
                }
            }
            base.Dispose(disposing);
        }

        //メモ : 以下のコードは Windows フォーム デザイナで必要です。
        //Windows フォーム デザイナを使って変更できます。
        //コード エディタを使った変更は避けてください。
        private void InitializeComponent() {
            components = new System.ComponentModel.Container();
            base.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
        }
        #endregion
    }
}
