/*
 * A WPF control with two choices: whether evaluation is calculated automatically, and whether it
 * works in ABC mode or in count-of-A mode. Callers read and write each choice through a getter and
 * setter, and user changes are passed on through the two events. The _suspend flag is raised
 * around InitializeComponent and both setters, so Checked handlers fired by code-driven changes
 * stay silent.
 */
using System.Windows.Controls;
using System.Windows;
using quateto.Common;
using zaltaZo.Data.Enums;


namespace quateto.Settei.Controls.Main.Sub {
    /// <summary>
    /// 学習指導要領　評価関係処理エレメント
    /// </summary>
    public partial class SetteiAutoYourokuHyokaElem : UserControl {
        #region - private member -

        /// <summary>
        /// 画面描画時中はイベントをOFFにする。
        /// </summary>
        private bool _suspend;

        /// <summary>
        /// 画面が編集モードかどうかフラグです。
        /// </summary>
        private bool _IsEdit;

        #endregion

        public event Common.Misc.AutoCalcHyoteiEventHandler GakusyuAutoCalcHyoteiEventHandler;
        public event Common.Misc.ModeHyoteiEventHandler GakusyuModeHyoteiEventHandler;

        /// <summary>
        /// 学習指導要領　評価関係処理エレメント
        /// </summary>
        public SetteiAutoYourokuHyokaElem() {
            // Setting initial checked states while the XAML loads can fire Checked handlers, so
            // events are held back until loading ends.
            _suspend = true;
            this.InitializeComponent();
            _suspend = false;
        }

        /// <summary>
        /// 学習指導要領用レポート面用 自動計算 true:する false:しない
        /// </summary>
        /// <returns>チェック状態によってする・しないを返す</returns>
        public bool GetStatus() {
            // IsChecked is nullable, so an indeterminate (null) state counts as not automatic.
            return this.rbtnAutoHyotei_1.IsChecked.GetValueOrDefault() == true;
        }

        /// <summary>
        /// 学習指導要領用レポート面用 自動計算 true:する false:しない
        /// </summary>
        /// <param name="isAuto">自動計算ならtrue</param>
        public void SetData(bool isAuto) {
            _suspend = true;
            // _suspend keeps this programmatic change from raising
            // GakusyuAutoCalcHyoteiEventHandler back to the caller.
            this.rbtnAutoHyotei_1.IsChecked = isAuto;
            _suspend = false;
        }

        /// <summary>
        /// 自動計算選択チェック時
        /// </summary>
        protected virtual void btnInputType_Checked(object sender, RoutedEventArgs e) {
            bool isAuto = this.rbtnAutoHyotei_1.IsChecked.GetValueOrDefault() == true ? true : false;
            // Raised only for user-driven changes, and only when a subscriber exists.
            if (this.GakusyuAutoCalcHyoteiEventHandler != null && _suspend == false) {
                this.GakusyuAutoCalcHyoteiEventHandler(isAuto );
            }
        }

        /// <summary>
        /// 動作モード変更 ABC/Aの数
        /// </summary>
        protected virtual void btnModeChange_Checked(object sender, RoutedEventArgs e) {
            // Anything other than a checked ABC button, including null, maps to the ACount mode
            // number.
            int modeNo = this.btnModeABC_Checked.IsChecked.GetValueOrDefault() == true ? YourokuHyokaModeEnum.ABC.ModeNo : YourokuHyokaModeEnum.ACount.ModeNo;
            if (this.GakusyuModeHyoteiEventHandler != null && _suspend == false) {
                this.GakusyuModeHyoteiEventHandler(modeNo);
            }
        }

        /// <summary>
        /// 画面が編集モードかどうかフラグを返します。
        /// </summary>
        public bool IsEdit() {
            return this._IsEdit;
        }

        /// <summary>
        /// 編集中のデータをリリースします。
        /// </summary>
        public void ResetEditMode() {
            this._IsEdit = false;
        }

        /// <summary>
        /// 動作モード取得 ABC/Aの数
        /// </summary>
        /// <returns>ABCモードが選択されていればtrueを返す。</returns>
        public bool GetABCModeStatus() {
            return this.btnModeABC_Checked.IsChecked.GetValueOrDefault() == true;
        }

        /// <summary>
        /// 動作モード設定 ABC/Aの数
        /// </summary>
        /// <param name="modeABC">動作モード番号</param>
        public void SetABCModeData(int modeABC) {
            _suspend = true;
            // Any mode number other than ABC's, such as ACount's, sets the ABC button to
            // unchecked.
            this.btnModeABC_Checked.IsChecked = (modeABC == YourokuHyokaModeEnum.ABC.ModeNo);
            _suspend = false;
        }
    }
}
