/*
 * Home top navigation that raises ExcuteNgenButtonClick when the redraw button is clicked and
 * FontSizeNormalOrLargeRadioClick when a font-size radio button becomes checked.
 * SetFontSizeNormalOrLargeOnInit selects the button that matches a stored value. It uses
 * _isBusyEvent to decide whether that selection also raises the event, depending on a cache
 * setting.
 */
using System.Windows;
using System.Windows.Controls;
using quateto.Common.Controls.Main.Navi;
using quateto.Common.Misc;

namespace quateto.Home.Controls.Main.Sub.Elements
{
    /// <summary>
    /// TopHomeNavi.xaml の相互作用ロジック
    /// </summary>
    public partial class TopHomeNavi : RightNaviBase
    {
        #region 内部変数
        /// <summary> コールバック処理中フラグ </summary>
        private bool _isBusyEvent = false;

        /// <summary> 再描画(ナビ再生成)する共通ボタンイベント </summary>
        public event ExcuteNgenEventHander ExcuteNgenButtonClick;

        /// <summary>
        /// 標準サイズ、大きいサイズが選択されたときのイベントの通知する
        /// </summary>
        public event IsFontSizeLargeEventHandler FontSizeNormalOrLargeRadioClick;
        #endregion 

        #region コンストラクタ
        /// <summary>
        /// F/Wのコンストラクタ
        /// </summary>
        public TopHomeNavi()
        {
            InitializeComponent();
        }
        #endregion

        #region 再描画ボタンクリック
        /// <summary>
        /// 再描画ボタンクリック
        /// </summary>
        private void btnExcuteNgen_Click(object sender, RoutedEventArgs e)
        {
            //親に再描画しなさい、とイベントが伝えられるので、親で共に制御している再描画の処理を行う。

            if (null != ExcuteNgenButtonClick)
            {
                 //「共通ボタン合図を送る」＋「"コールバック－イベント"を呼出し外部から参照されている」
                ExcuteNgenButtonClick();
            }
        }

        #endregion

        #region 標準文字か大きい文字 初期表示時コールバック
        /// <summary>
        /// 画面初期表示時、データベースを読み込んだときのコールバック用
        /// </summary>
        /// <param name="IsLargeFont">選択されたか</param>
        public void SetFontSizeNormalOrLargeOnInit(bool IsLargeFont)
        {
            //コールバック中なので処理はせずに正しい値を選択化のみ行う
            _isBusyEvent = !_quatetoCache.AppRecodeData.IsInitLargeFontChange;
            // Example: IsLargeFont true and IsInitLargeFontChange false sets the flag to true, so
            // checking the large button runs the Checked handler without raising the event. With
            // IsInitLargeFontChange true, the flag is false and the event fires as it would for a
            // click.
            if (IsLargeFont)
            {
                // WPF raises Checked only when IsChecked changes, so a button that is already
                // selected raises no event here.
                this.rbtnFontSizeLarge.IsChecked = true;
            }
            else
            {
                this.rbtnFontSizeNormal.IsChecked = true;
            }
            // Cleared after the selection so that later user clicks raise the event again.
            _isBusyEvent = false;
        }
        #endregion

        #region 標準文字か大きい文字 選択時
        /// <summary>
        /// 標準か大きい文字サイズが選択された時のイベント
        /// 直呼びして、ユーザーが標準サイズを、大きいサイズのラジオボタンかクリックしたとき
        /// 及び、コールバック呼出しのSetFontSizeNormalOrLargeOnInitの戻りで行う
        /// 今の文字サイズが大きいのから標準に切り替わったかどうか
        /// True：大きいボタンから標準にチェンジ
        /// false：標準から大きい文字にチェンジ
        /// </summary>
        protected virtual void btnFontSizeNormalOrLarge_Checked(object sender, RoutedEventArgs e)
        {
            //フラグ状態、＝コールバック、として動かしているので
            //マウスクリックでのみPublicメソッドのGetを呼び出して、値呼出しを行う
            //初期化時はコールバック呼び出しで行う
            if (!(_isBusyEvent))
            {
                // The event is raised only when a subscriber exists.
                if (null != this.FontSizeNormalOrLargeRadioClick)
                {
                    // The state of the large button is read whichever button was checked, so the
                    // argument is true for large and false otherwise; a null IsChecked also yields
                    // false.
                    this.FontSizeNormalOrLargeRadioClick(this.rbtnFontSizeLarge.IsChecked == true);
                }
            }
        }
        #endregion
    }
}
