/*
 * Right-hand navigation panel for the input screens, built on RightNaviBase. The constructor loads
 * the XAML and then hides most function groups, showing the page-link group and setting its two
 * captions from the inherited subPageCode. Mark-keyboard and score-keyboard clicks are not handled
 * here; each is passed to subscribers through the single RightNaviPrivateButtonClick event as an
 * event type plus an int value taken from an enum. The protected overrides read the radio buttons
 * into ref parameters for the base class, and SetKantenTokuten rebinds the list of per-viewpoint
 * scores.
 */
namespace quateto.ShukeiInput.Controls.Main.Navi
{
    using quateto.Common.Misc;
    using quateto.Common.Controls.Main.Navi;

    using System.Windows;
    using System.Windows.Controls;
    using zaltaZo.Data.Enums;
    using zaltaZo.Data.Entities;
    using System.Collections.Generic;

    /// <summary>
    /// RightNaviInput.xaml の相互作用ロジック
    /// </summary>
    public partial class RightNaviInput : RightNaviBase
    {
        /// <summary>
        /// Every button handler below raises this event directly, with no null check, so a
        /// subscriber must be attached before any of those buttons can be clicked.
        /// </summary>
        public event NaviCommonEventHander<RIGHTNAVI_INPUT_EVENT_TYPE> RightNaviPrivateButtonClick;

        public RightNaviInput()
        {
            // InitializeComponent creates the named elements, so it must run before
            // InitializeRightNavi, which sets properties on them.
            this.InitializeComponent();
            this.InitializeRightNavi();
        }

        /// <summary>
        /// This starts every function group hidden but the page links, shown on pages 201 and 202.
        /// fncNumberKeybord is not listed here, so it keeps its visibility from the XAML.
        /// </summary>
        public override void InitializeRightNavi()
        {
            this.fncSave.Visibility = Visibility.Hidden;
            this.fncInputType.Visibility = Visibility.Hidden;
            this.fncDispTokuten.Visibility = Visibility.Hidden;
            this.fncMiniKeybord.Visibility = Visibility.Hidden;
            this.fncSoftKeybord.Visibility = Visibility.Hidden;
            this.fncSettei.Visibility = Visibility.Hidden;
            this.fncCursor.Visibility = Visibility.Hidden;
            this.fncOrderBy.Visibility = Visibility.Hidden;
            this.fncGengo.Visibility = Visibility.Hidden;
            this.fncDispHyoka.Visibility = Visibility.Hidden;
            this.fncSaitenPen.Visibility = Visibility.Hidden;
            this.fncSetteiKanitai.Visibility = Visibility.Hidden;
            this.fncGridControl.Visibility = Visibility.Hidden;
            // ページリンク：得点入力（201）は一覧入力／単元入力、○×入力（202）は自動入力／一覧入力
            this.fncPageSelect.Visibility = (subPageCode == (int)SUB_PAGE_CODE.INPUT_TENSU || subPageCode == (int)SUB_PAGE_CODE.INPUT_MARUBATU) ? Visibility.Visible : Visibility.Hidden;
            // Captions are set even when the group is hidden: 202 gives the pair 自動入力/一覧入力, and
            // any other code, 201 included, gives 一覧入力/単元入力.
            this.btnPageSelect_1.Content = (subPageCode == (int)SUB_PAGE_CODE.INPUT_MARUBATU) ? "自動入力" : "一覧入力";
            this.btnPageSelect_2.Content = (subPageCode == (int)SUB_PAGE_CODE.INPUT_MARUBATU) ? "一覧入力" : "単元入力";
        }


        public void resetButton()
        {
        }

        public void SetKantenTokuten(List<KantenTokuten> tokutenList)
        {
            // 設定済みの要素が存在する場合は予めクリアしておく
            this.lstDispKantenTokuten.ItemsSource = null;
            // ItemsSource must be set to null first, because a WPF ItemsControl rejects changes to
            // Items while ItemsSource is in use. Clearing it also forces a rebind when the same
            // list instance is passed again.
            this.lstDispKantenTokuten.Items.Clear();
            
            // A null tokutenList leaves the list empty; the control shows the caller's list
            // itself, so later changes to that list appear only after another refresh.
            this.lstDispKantenTokuten.ItemsSource = tokutenList;
            // 表示設定
            this.lstDispKantenTokuten.Items.Refresh();
        }

        #region ラジオボタン値を取得
        
        /// <summary>
        /// The value is set only when a button is checked, so if neither is checked the caller's
        /// value is kept. If both were checked, 2 would win because it is tested last.
        /// </summary>
        protected override void OnInputTypeChecked(ref int value)
        {
            // 素点
            if (this.rbtnInputType_1.IsChecked == true)
            {
                value = 1;
            }

            // 百分率
            if (this.rbtnInputType_2.IsChecked == true)
            {
                value = 2;
            }
        }

        /// <summary>
        /// Inverts the current choice: with 素点 checked, 百分率 becomes checked; in any other state,
        /// including neither checked, 素点 becomes checked. It does nothing while either button is
        /// null.
        /// </summary>
        protected override void CancelInputTypeChecked()
        {
            // 現在チェックされて「いない」ボタンを取得する
            if (this.rbtnInputType_1 != null && this.rbtnInputType_2 != null)
            {
                // 素点
                if (this.rbtnInputType_1.IsChecked == true)
                {
                    this.rbtnInputType_2.IsChecked = true;
                    return;
                }

                // 百分率
                this.rbtnInputType_1.IsChecked = true;
            }
        }

        /// <summary>
        /// The first checked button in the order 1, 2, 3 decides, and each match returns at once.
        /// With none of the three checked, the result falls through to DOWN, so DOWN needs no
        /// button test of its own.
        /// </summary>
        protected override void OnMoveCursorChecked(ref CURSOR_MOVE value)
        {
            // 右
            if (this.rbtnMoveCursor_1.IsChecked == true)
            {
                value = CURSOR_MOVE.RIGHT;
                return;
            }

            if (this.rbtnMoveCursor2.IsChecked == true)
            {
                value = CURSOR_MOVE.FRONT_TO_BACK;
                return;
            }

            if (this.rbtnMoveCursor3.IsChecked == true)
            {
                value = CURSOR_MOVE.FRONT_TO_BACK_REVERSE;
                return;
            }

            value = CURSOR_MOVE.DOWN;
        }

        protected override void OnOrderByChecked(ref KANTEN_ORDER value)
        {
            // IsChecked is a nullable bool, so null counts as unchecked and gives YOUROKU_ORDER.
            value = this.rbtnOrderBy_1.IsChecked == true
                ? KANTEN_ORDER.TEST_ORDER
                : KANTEN_ORDER.YOUROKU_ORDER;
        }

        protected override void OnGengoChecked(ref KANTEN_BUNKATU value)
        {
            // A null or false IsChecked on rbtnGengo_1 gives NORMAL.
            value = this.rbtnGengo_1.IsChecked == true
                ? KANTEN_BUNKATU.BUNKATU
                : KANTEN_BUNKATU.NORMAL;
        }

        #endregion

        #region ミニキーボードボタン
        /// <summary>
        /// Each mark button sends MARUBATU_INPUT with its MARUBATU_TYPE as an int. The _ALL
        /// variants differ from the single ones only in the value they send.
        /// </summary>
        private void btnMaru_Click(object sender, RoutedEventArgs e)
        {
            this.RightNaviPrivateButtonClick(RIGHTNAVI_INPUT_EVENT_TYPE.MARUBATU_INPUT, (int)MARUBATU_TYPE.MARU);
        }

        private void btnSankaku_Click(object sender, RoutedEventArgs e)
        {
            this.RightNaviPrivateButtonClick(RIGHTNAVI_INPUT_EVENT_TYPE.MARUBATU_INPUT, (int)MARUBATU_TYPE.SANKAKU);
        }

        private void btnBatu_Click(object sender, RoutedEventArgs e)
        {
            this.RightNaviPrivateButtonClick(RIGHTNAVI_INPUT_EVENT_TYPE.MARUBATU_INPUT, (int)MARUBATU_TYPE.BATU);
        }

        private void btnMaruAll_Click(object sender, RoutedEventArgs e)
        {
            this.RightNaviPrivateButtonClick(RIGHTNAVI_INPUT_EVENT_TYPE.MARUBATU_INPUT, (int)MARUBATU_TYPE.MARU_ALL);
        }

        private void btnSankakuAll_Click(object sender, RoutedEventArgs e)
        {
            this.RightNaviPrivateButtonClick(RIGHTNAVI_INPUT_EVENT_TYPE.MARUBATU_INPUT, (int)MARUBATU_TYPE.SANKAKU_ALL);
        }

        private void btnBatuAll_Click(object sender, RoutedEventArgs e)
        {
            this.RightNaviPrivateButtonClick(RIGHTNAVI_INPUT_EVENT_TYPE.MARUBATU_INPUT, (int)MARUBATU_TYPE.BATU_ALL);
        }
        #endregion

        #region 点数キーボードボタン
        /// <summary>
        /// The score buttons follow the same pattern under NUMBER_INPUT, sending the NUMBER_TYPE
        /// value as an int, so ONE and ONE_ALL share an event type and differ only in the number.
        /// </summary>
        private void btnOne_Click(object sender, RoutedEventArgs e)
        {
            this.RightNaviPrivateButtonClick(RIGHTNAVI_INPUT_EVENT_TYPE.NUMBER_INPUT, (int)NUMBER_TYPE.ONE);
        }

        private void btnTwo_Click(object sender, RoutedEventArgs e)
        {
            this.RightNaviPrivateButtonClick(RIGHTNAVI_INPUT_EVENT_TYPE.NUMBER_INPUT, (int)NUMBER_TYPE.TWO);
        }

        private void btnThree_Click(object sender, RoutedEventArgs e)
        {
            this.RightNaviPrivateButtonClick(RIGHTNAVI_INPUT_EVENT_TYPE.NUMBER_INPUT, (int)NUMBER_TYPE.THREE);
        }

        private void btnFour_Click(object sender, RoutedEventArgs e)
        {
            this.RightNaviPrivateButtonClick(RIGHTNAVI_INPUT_EVENT_TYPE.NUMBER_INPUT, (int)NUMBER_TYPE.FOUR);
        }

        private void btnOneAll_Click(object sender, RoutedEventArgs e)
        {
            this.RightNaviPrivateButtonClick(RIGHTNAVI_INPUT_EVENT_TYPE.NUMBER_INPUT, (int)NUMBER_TYPE.ONE_ALL);
        }

        private void btnTwoAll_Click(object sender, RoutedEventArgs e)
        {
            this.RightNaviPrivateButtonClick(RIGHTNAVI_INPUT_EVENT_TYPE.NUMBER_INPUT, (int)NUMBER_TYPE.TWO_ALL);
        }

        private void btnThreeAll_Click(object sender, RoutedEventArgs e)
        {
            this.RightNaviPrivateButtonClick(RIGHTNAVI_INPUT_EVENT_TYPE.NUMBER_INPUT, (int)NUMBER_TYPE.THREE_ALL);
        }

        private void btnFourAll_Click(object sender, RoutedEventArgs e)
        {
            this.RightNaviPrivateButtonClick(RIGHTNAVI_INPUT_EVENT_TYPE.NUMBER_INPUT, (int)NUMBER_TYPE.FOUR_ALL);
        }
        #endregion

        private void btnSelectedStudentScoreFillBlankWithMaru_Click(object sender, RoutedEventArgs e)
        {
            // This fill-blanks action reuses the mark-keyboard event type. Only the value
            // SELECTED_BLANK_FILL separates it from the plain mark buttons.
            RIGHTNAVI_INPUT_EVENT_TYPE value = RIGHTNAVI_INPUT_EVENT_TYPE.MARUBATU_INPUT;
            this.RightNaviPrivateButtonClick(value, (int)MARUBATU_TYPE.SELECTED_BLANK_FILL);
        }

        private void btnAllStudentScoreFillBlankWithMaru_Click(object sender, RoutedEventArgs e)
        {
            // Same event type as the selected-student case, with ALL_BLANK_FILL as the value, so
            // subscribers must branch on the value to tell the two fill actions apart.
            this.RightNaviPrivateButtonClick(RIGHTNAVI_INPUT_EVENT_TYPE.MARUBATU_INPUT, (int)MARUBATU_TYPE.ALL_BLANK_FILL);
        }

        /// <summary>
        /// Lets code trigger the same handler a click on the settei-jido button would reach,
        /// passing a null sender and a new RoutedEventArgs with no source set.
        /// </summary>
        public void ChangeSetteiPage()
        {
            RoutedEventArgs e = new RoutedEventArgs();
            object sender = null;
            this.btnSetteiJido_Click(sender, e);
        }

    }
}
