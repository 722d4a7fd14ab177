/*
 * Provides a right-side navigation panel for this screen, built on a shared navigation base. Both
 * constructors load the markup and then collapse every function group. The first constructor also
 * sets the create-print button's label and font size. The two protected overrides turn radio
 * button states into values written back through ref parameters. SetJidoCountByHyokaKijyun shows
 * evaluation score thresholds as text, and logs and rethrows any failure.
 */
using zaltaZo.Data.Entities;
using System;
using System.Windows;
using System.Windows.Controls;

namespace quateto.Shien.Controls.Main.Navi
{
    /// <summary>
    /// RightNaviSien.xaml の相互作用ロジック
    /// </summary>
    public partial class RightNaviSien : quateto.Common.Controls.Main.Navi.RightNaviBase
    {
        /// <summary>
        /// 画面切替の情報格納用
        /// </summary>
        public string[] switchPage { get; set; }

        /// <summary>
        /// Windowの生成処理
        /// </summary>
        public RightNaviSien(
            string createButtonContent
            , int createButtonFontSize
        )
            : base()
        {
            // This must run before InitializeRightNavi, because the named controls it touches are
            // created here.
            InitializeComponent();

            // 初期化処理
            InitializeRightNavi();

            // Set after initialization, so the caller's label and size replace whatever the markup
            // gave the button.
            this.btnCreatePrint.FontSize = createButtonFontSize;
            this.btnCreatePrint.Content = createButtonContent;
        }

        /// <summary>
        /// Windowの生成処理
        /// </summary>
        public RightNaviSien()
            : base()
        {
            InitializeComponent();

            // 初期化処理
            InitializeRightNavi();
        }

        /// <summary>
        /// 初期化処理
        /// </summary>
        public override void InitializeRightNavi()
        {
            // All twelve function groups start collapsed, and this class never makes any of them
            // visible again.
            this.fncSave.Visibility           = Visibility.Collapsed;
            this.fncPrint.Visibility          = Visibility.Collapsed;
            this.fncInputType.Visibility      = Visibility.Collapsed;
            this.fncOperationType.Visibility  = Visibility.Collapsed;
            this.fncOutputType.Visibility     = Visibility.Collapsed;
            this.fncHyokaKijyun.Visibility    = Visibility.Collapsed;
            this.fncSoftKeybord.Visibility    = Visibility.Collapsed;
            this.fncSettei.Visibility         = Visibility.Collapsed;
            this.fncSetteiTokuten.Visibility  = Visibility.Collapsed;
            this.fncOutputExcel.Visibility    = Visibility.Collapsed;
            this.fncPreviewMode.Visibility    = Visibility.Collapsed;
            this.fncCreatePrint.Visibility    = Visibility.Collapsed;
        }

        /// <summary>
        /// 出力種類変更処理
        /// </summary>
        protected override void OnOutTypeChecked(ref int value)
        {
            // If neither button is checked, value keeps what the caller passed in. The second
            // check runs last, so if both were checked the result would be 2.
            if (this.rbtnOutputType_1.IsChecked == true)
            {
                value = 1;
            }
            if (this.rbtnOutputType_2.IsChecked == true)
            {
                value = 2;
            }
        }

        /// <summary>
        /// カーソル移動変更処理
        /// </summary>
        protected override void OnMoveCursorChecked(ref zaltaZo.Data.Enums.CURSOR_MOVE value)
        {
            // Any state other than checked, including null, gives DOWN.
            if (this.rbtnMoveCursor_1.IsChecked == true)
            {
                value = zaltaZo.Data.Enums.CURSOR_MOVE.RIGHT;
            }
            else
            {
                value = zaltaZo.Data.Enums.CURSOR_MOVE.DOWN;
            }
        }

        /// <summary>
        /// 評価基準を設定します。
        /// </summary>
        /// <param name="kijyunData">評価基準設定データ</param>
        public void SetJidoCountByHyokaKijyun(KijyunSettingData kijyunData)
        {
            try
            {
                // Each line shows a threshold as text; for example, KIJYUN_1 = 80 gives "80 点以上".
                this.txtDispKijyunA.Text = kijyunData.KIJYUN_1 + " 点以上";
                this.txtDispKijyunB.Text = kijyunData.KIJYUN_2 + " 点以上";
                this.txtDispKijyunC.Text = kijyunData.KIJYUN_3 + " 点以上";
                this.txtDispKijyunD.Text = kijyunData.KIJYUN_4 + " 点以上";
                // E reuses KIJYUN_4 with 未満, so D and E split at the same boundary; for example,
                // 40 gives "40 点以上" and "40 点未満".
                this.txtDispKijyunE.Text = kijyunData.KIJYUN_4 + " 点未満";
            }
            catch (Exception ex)
            {
                // A null kijyunData throws on the first property access and ends up here. It is
                // logged, then wrapped with the original as the inner exception.
                zaltaZo.Common.Utils.LoggerWrap.Error(ex.Message, ex.StackTrace);
                throw new ApplicationException("総合評価基準データの取得に失敗しました。", ex);
            }
        }
    }
}
