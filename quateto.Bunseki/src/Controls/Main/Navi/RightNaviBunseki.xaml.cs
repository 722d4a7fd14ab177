using System.Windows.Controls;
using quateto.Common.Controls.Main;
using zaltaZo;
using quateto.Common.Controls.Main.Navi;
using zaltaZo.Data.Enums;
using Infragistics.Win.UltraWinGrid;

namespace quateto.Bunseki.Controls.Main.Navi
{
    /// <summary>
    /// RightNaviBunseki.xaml の相互作用ロジック
    /// </summary>
    public partial class RightNaviBunseki : RightNaviBase
    {
        #region << コンストラクタ >>

        /// <summary>
        /// コンストラクタ
        /// </summary>
        public RightNaviBunseki()
        {
            InitializeComponent();
            // InitializeComponent must run first, because InitializeRightNavi reads the named fnc*
            // grids it creates.
            InitializeRightNavi();
        }

        #endregion

        #region << 初期化 >>

        /// <summary>
        /// 初期化
        /// </summary>
        public override void InitializeRightNavi()
        {
            // 表示設定
            fncSave.Visibility = System.Windows.Visibility.Collapsed;
            // Every function group starts collapsed so this panel shows nothing until a caller
            // makes the needed groups visible.
            fncPrint.Visibility = System.Windows.Visibility.Collapsed;
            fncGakusyuTotatudo.Visibility = System.Windows.Visibility.Collapsed;
            fncOutputType.Visibility = System.Windows.Visibility.Collapsed;
            fncGridControl.Visibility = System.Windows.Visibility.Collapsed;
            fncSettei.Visibility = System.Windows.Visibility.Collapsed;
            fncDispKyoka.Visibility = System.Windows.Visibility.Collapsed;
            fncDispMode.Visibility = System.Windows.Visibility.Collapsed;
            fncDispClassAvg.Visibility = System.Windows.Visibility.Collapsed;
            fncDispGengo.Visibility = System.Windows.Visibility.Collapsed;
            fncDispHantei.Visibility = System.Windows.Visibility.Collapsed;
            fncSetteiRadar.Visibility = System.Windows.Visibility.Collapsed;
            fncSetteiSindanbunTangen.Visibility = System.Windows.Visibility.Collapsed;
            fncSetteiSindanbunKanten.Visibility = System.Windows.Visibility.Collapsed;
            fncOutputExcel.Visibility = System.Windows.Visibility.Collapsed;
        }

        #endregion

        #region << イベント >>

        /// <summary>
        /// ボタンイベント.
        /// 出力タイプを変更.
        /// </summary>
        /// <param name="value"></param>
        protected override void OnOutTypeChecked(ref int value)
        {
            // The three checks are independent ifs, not else-ifs; with exactly one button of the
            // OutputType group checked only one assignment runs. If none is checked, value keeps
            // whatever the caller passed in.
            if (rbtnOutputType_1.IsChecked == true)
            {
                value = 1;
            }
            if (rbtnOutputType_2.IsChecked == true)
            {
                value = 2;
            }
            if (rbtnOutputType_3.IsChecked == true)
            {
                value = 3;
            }
        }

        /// <summary>
        /// ボタンイベント.
        /// 表示モードを変更.
        /// </summary>
        /// <param name="value"></param>
        protected override void OnDispModeChecked(ref DISP_MODE value)
        {
            // Unlike the output type, this is a two-way choice: anything other than button 1 being
            // checked, including neither button checked, yields ALPHABET, so value is always
            // overwritten.
            if (rbtnDispMode_1.IsChecked == true)
            {
                value = DISP_MODE.TOKUTEN;
            }
            else
            {
                value = DISP_MODE.ALPHABET;
            }
        }

        /// <summary>
        /// ラジオボタンイベント.
        /// 表示教科を変更.
        /// </summary>
        /// <param name="value"></param>
        protected override void OnDispKyokaChecked(ref DISP_KYOKA value)
        {
            // Any state other than button 1 checked, including no selection, maps to OTHER; the
            // caller's value is never kept.
            if (rbtnDispKyoka_1.IsChecked == true)
            {
                value = DISP_KYOKA.HYOJYUN;
            }
            else
            {
                value = DISP_KYOKA.OTHER;
            }
        }

        /// <summary>
        /// ボタンイベント.
        /// 観点分割を変更.
        /// </summary>
        /// <param name="value"></param>
        protected override void OnDispGengoChecked(ref KANTEN_BUNKATU value)
        {
            // Button 2 is not tested; whenever button 1 is unchecked the split becomes NORMAL, even
            // before any button has been chosen.
            if (rbtnDispGengo_1.IsChecked == true)
            {
                value = KANTEN_BUNKATU.BUNKATU;
            }
            else
            {
                value = KANTEN_BUNKATU.NORMAL;
            }
        }

        /// <summary>
        /// ボタンイベント.
        /// クラス平均の表示を変更.
        /// </summary>
        /// <param name="value"></param>
        protected override void OnDispClassAvgChecked(ref BOOL_YES_NO value)
        {
            // Only button 1 means YES; an empty selection counts as NO, so class averages stay
            // hidden until the user opts in.
            if (rbtnDispClassAvg_1.IsChecked == true)
            {
                value = BOOL_YES_NO.YES;
            }
            else
            {
                value = BOOL_YES_NO.NO;
            }
        }

        /// <summary>
        /// ボタンイベント.
        /// 判定の表示を変更.
        /// </summary>
        /// <param name="value"></param>
        protected override void OnDispHanteiChecked(ref BOOL_YES_NO value)
        {
            // Same mapping as the class average: no selection gives NO.
            if (rbtnDispHantei_1.IsChecked == true)
            {
                value = BOOL_YES_NO.YES;
            }
            else
            {
                value = BOOL_YES_NO.NO;
            }
        }

        #endregion
    }
}
