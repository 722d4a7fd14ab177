/*
 * Acts as the right-side navigation panel of the report screen, turning WPF clicks and
 * radio-button checks into events for its host. The sheet buttons for pages 502 to 508 first work
 * out which sheet to reopen, using a stored bookmark and the inherited IsSideButtonOfSidoYouroku
 * flag. They save that choice with SetBookmarkPage, then raise RightNaviChangeTopMenu with the
 * page's Itiran name; two other sheet buttons raise that event with no bookmark step. Display
 * radio handlers raise RightNaviPrivateButtonClick with an event kind and an integer read from the
 * pair's first button, and stay silent while the inherited suspendMode is set. File and help
 * buttons raise RightNaviPrivateFileFuncButtonClick with a fixed argument of 0, and every handler
 * does nothing when its event has no subscriber.
 */
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;
using zaltaZo.Data.Enums;
using zaltaZo.Data.Entities;
using quateto.Common.Misc;
using quateto.Common.Controls.Main.Navi;

namespace quateto.TsuchihyoOutput.Controls.Main.Navi
{
    /// <summary>
    /// RightNaviReport.xaml の相互作用ロジック
    /// </summary>
    public partial class RightNaviReport : RightNaviBase
    {
        /// <summary>
        /// ナビからイベントを通知する際に使用するデリゲート
        /// </summary>
        public event NaviCommonEventHander<RIGHTNAVI_REPORT_EVENT_TYPE> RightNaviPrivateButtonClick;

        /// <summary>
        /// ナビからイベントを通知する際に使用するデリゲート
        /// </summary>
        public event NaviCommonEventHander<RIGHTNAVI_TUUTI_EVENT_TYPE> RightNaviPrivateFileFuncButtonClick;

        /// <summary>
        /// 上部メニューの切り替えイベント通知用デリゲート
        /// </summary>
        public event ChangeTopMenuEventHander RightNaviChangeTopMenu;

        /// <summary>
        /// コンストラクタ
        /// </summary>
        public RightNaviReport()
        {
            // InitializeComponent creates the named XAML elements such as fncSave. It must run
            // before InitializeRightNavi, which sets properties on those fields and would hit null
            // references if they did not exist yet.
            InitializeComponent();
            // Puts the panel into its starting state as soon as it is built, so the flag is false
            // and the listed menu items are collapsed whatever the XAML gave them.
            InitializeRightNavi();
        }

        /// <summary>
        /// ナビの初期化を実施
        /// </summary>
        public override void InitializeRightNavi()
        {
            // フラグ初期化
            IsSideButtonOfSidoYouroku = false;

            // 入力画面以外での上メニューを非表示にする
            fncSave.Visibility = Visibility.Collapsed;
            // Collapsed rather than Hidden, so these items also give up their layout space and the
            // remaining items close up around them.
            fncPrint.Visibility = Visibility.Collapsed;
            fncFileControl.Visibility = Visibility.Collapsed;
            fncImportSyosiki.Visibility = Visibility.Collapsed;
            fncImportYouroku.Visibility = Visibility.Collapsed;
            fncSetteiHyoka.Visibility = Visibility.Collapsed;
            fncSettei.Visibility = Visibility.Collapsed;
            fncOutputSidoItiran.Visibility = Visibility.Collapsed;
            fncOutputExcel.Visibility = Visibility.Collapsed;

            // レポート機能
            fncDispNenkan.Visibility = Visibility.Collapsed;
            // The report display items are collapsed here as well, and nothing in this class makes
            // any of them visible again.
            fncDispTokubetu.Visibility = Visibility.Collapsed;
            fncDispSonota.Visibility = Visibility.Collapsed;
        }

        #region シートの切り替え

        /// <summary>
        /// 学習の記録のシート切り替え
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnHyokaGakusyu_Click(object sender, RoutedEventArgs e)
        {
            // With no subscriber the click does nothing at all, including the bookmark update, so
            // the stored sheet for this page only changes when a host is listening.
            if (RightNaviChangeTopMenu != null)
            {
                // Bookmark key for this sheet group. Each sheet button below uses its own key from
                // 502 to 508, so every group remembers its sheet separately.
                int page = 502;
                // Starting value, and the name that gets stored when there is no usable bookmark
                // or when the bookmark holds the Youroku name.
                string defaultSheetName = "HyokaGakusyuItiran";
                string youroku = "HyokaGakusyuYouroku";
                // When the flag is false the remembered sheet is reused, except that a remembered
                // Youroku sheet falls back to the Itiran sheet. When the flag is true the Youroku
                // sheet is forced and the bookmark is not read.
                if (!IsSideButtonOfSidoYouroku)
                {
                    BookmarkPage bookmarkPage = GetBookmarkPage(page);
                    // A missing bookmark, or one whose PageName is null, leaves the Itiran default
                    // in place.
                    if (bookmarkPage != null && bookmarkPage.PageName != null)
                    {
                        // Example: a stored PageName of HyokaGakusyuYouroku yields
                        // HyokaGakusyuItiran, while any other stored name is kept unchanged. So on
                        // this path the Youroku sheet is never carried over from an earlier visit.
                        defaultSheetName = bookmarkPage.PageName == youroku ? defaultSheetName : bookmarkPage.PageName;
                    }
                }
                else
                {
                    // With the flag set, the bookmark is ignored and the Youroku sheet is chosen
                    // every time.
                    defaultSheetName = youroku;
                }
                // The choice is written back before the event is raised, so a handler of
                // RightNaviChangeTopMenu that reads the bookmark for page 502 sees the sheet just
                // chosen.
                SetBookmarkPage(page, defaultSheetName);
                // The event always carries the Itiran name, not the sheet resolved above; the
                // resolved sheet is passed on only through the bookmark.
                RightNaviChangeTopMenu("HyokaGakusyuItiran");
            }
        }

        /// <summary>
        /// 道徳の記録のシート切り替え
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnHyokaDoutoku_Click(object sender, RoutedEventArgs e)
        {
            if (RightNaviChangeTopMenu != null)
            {
                if (RightNaviChangeTopMenu != null)
                {
                    // Same resolution as btnHyokaGakusyu_Click, keyed on page 503 with the Doutoku
                    // names.
                    int page = 503;
                    string defaultSheetName = "HyokaDoutokuItiran";
                    string youroku = "HyokaDoutokuYouroku";
                    if (!IsSideButtonOfSidoYouroku)
                    {
                        BookmarkPage bookmarkPage = GetBookmarkPage(page);
                        if (bookmarkPage != null && bookmarkPage.PageName != null)
                        {
                            // A stored HyokaDoutokuYouroku becomes HyokaDoutokuItiran, and any
                            // other stored name is kept.
                            defaultSheetName = bookmarkPage.PageName == youroku ? defaultSheetName : bookmarkPage.PageName;
                        }
                    }
                    else
                    {
                        defaultSheetName = youroku;
                    }
                    // Stored before the event below is raised, so the bookmark for 503 is already
                    // updated when listeners run.
                    SetBookmarkPage(page, defaultSheetName);
                }
                // Sits outside the inner block but inside the outer check, so it fires exactly
                // when the outer check passes.
                RightNaviChangeTopMenu("HyokaDoutokuItiran");
            }
        }

        /// <summary>
        /// 外国語活動の記録のシート切り替え
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnHyokaGaikokugoKatudo_Click(object sender, RoutedEventArgs e)
        {
            if (RightNaviChangeTopMenu != null)
            {
                // Same resolution as btnHyokaGakusyu_Click, keyed on page 504 with the
                // GaikokugoKatudo names.
                int page = 504;
                string defaultSheetName = "HyokaGaikokugoKatudoItiran";
                string youroku = "HyokaGaikokugoKatudoYouroku";
                if (!IsSideButtonOfSidoYouroku)
                {
                    BookmarkPage bookmarkPage = GetBookmarkPage(page);
                    if (bookmarkPage != null && bookmarkPage.PageName != null)
                    {
                        // A stored HyokaGaikokugoKatudoYouroku becomes HyokaGaikokugoKatudoItiran
                        // unless the flag is set.
                        defaultSheetName = bookmarkPage.PageName == youroku ? defaultSheetName : bookmarkPage.PageName;
                    }
                }
                else
                {
                    defaultSheetName = youroku;
                }
                SetBookmarkPage(page, defaultSheetName);
                // Always sends the Itiran name; the sheet chosen above reaches listeners only
                // through the bookmark for 504.
                RightNaviChangeTopMenu("HyokaGaikokugoKatudoItiran");
            }
        }

        /// <summary>
        /// 総合的な学習の時間の記録のシート切り替え
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnHyokaSogoGakusyuJikan_Click(object sender, RoutedEventArgs e)
        {
            if (RightNaviChangeTopMenu != null)
            {
                // Same resolution as btnHyokaGakusyu_Click, keyed on page 505 with the
                // SogoGakusyuJikan names.
                int page = 505;
                string defaultSheetName = "HyokaSogoGakusyuJikanItiran";
                string youroku = "HyokaSogoGakusyuJikanYouroku";
                if (!IsSideButtonOfSidoYouroku)
                {
                    BookmarkPage bookmarkPage = GetBookmarkPage(page);
                    if (bookmarkPage != null && bookmarkPage.PageName != null)
                    {
                        // A stored HyokaSogoGakusyuJikanYouroku becomes
                        // HyokaSogoGakusyuJikanItiran, and any other stored name is kept.
                        defaultSheetName = bookmarkPage.PageName == youroku ? defaultSheetName : bookmarkPage.PageName;
                    }
                }
                else
                {
                    defaultSheetName = youroku;
                }
                SetBookmarkPage(page, defaultSheetName);
                // Raised after the bookmark for 505 has been written.
                RightNaviChangeTopMenu("HyokaSogoGakusyuJikanItiran");
            }
        }

        /// <summary>
        /// 特別活動の記録のシート切り替え
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnHyokaTokubetuKatudo_Click(object sender, RoutedEventArgs e)
        {
            if (RightNaviChangeTopMenu != null)
            {
                // Same resolution as btnHyokaGakusyu_Click, keyed on page 506 with the
                // TokubetuKatudo names.
                int page = 506;
                string defaultSheetName = "HyokaTokubetuKatudoItiran";
                string youroku = "HyokaTokubetuKatudoYouroku";
                if (!IsSideButtonOfSidoYouroku)
                {
                    BookmarkPage bookmarkPage = GetBookmarkPage(page);
                    if (bookmarkPage != null && bookmarkPage.PageName != null)
                    {
                        // A stored HyokaTokubetuKatudoYouroku becomes HyokaTokubetuKatudoItiran
                        // unless the flag is set.
                        defaultSheetName = bookmarkPage.PageName == youroku ? defaultSheetName : bookmarkPage.PageName;
                    }
                }
                else
                {
                    defaultSheetName = youroku;
                }
                SetBookmarkPage(page, defaultSheetName);
                // Raised after the bookmark for 506 has been written.
                RightNaviChangeTopMenu("HyokaTokubetuKatudoItiran");
            }
        }

        /// <summary>
        /// 行動の記録のシート切り替え
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnHyokaKodo_Click(object sender, RoutedEventArgs e)
        {
            if (RightNaviChangeTopMenu != null)
            {
                // Same resolution as btnHyokaGakusyu_Click, keyed on page 507 with the Kodo names.
                int page = 507;
                string defaultSheetName = "HyokaKodoItiran";
                string youroku = "HyokaKodoYouroku";
                if (!IsSideButtonOfSidoYouroku)
                {
                    BookmarkPage bookmarkPage = GetBookmarkPage(page);
                    if (bookmarkPage != null && bookmarkPage.PageName != null)
                    {
                        // A stored HyokaKodoYouroku becomes HyokaKodoItiran, and any other stored
                        // name is kept.
                        defaultSheetName = bookmarkPage.PageName == youroku ? defaultSheetName : bookmarkPage.PageName;
                    }
                }
                else
                {
                    defaultSheetName = youroku;
                }
                SetBookmarkPage(page, defaultSheetName);
                // Raised after the bookmark for 507 has been written.
                RightNaviChangeTopMenu("HyokaKodoItiran");
            }
        }

        /// <summary>
        /// 総合所見のシート切り替え
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnHyokaSogoSyoken_Click(object sender, RoutedEventArgs e)
        {
            if (RightNaviChangeTopMenu != null)
            {
                if (RightNaviChangeTopMenu != null)
                {
                    // Same resolution as btnHyokaGakusyu_Click, keyed on page 508 with the
                    // SogoSyoken names.
                    int page = 508;
                    string defaultSheetName = "HyokaSogoSyokenItiran";
                    string youroku = "HyokaSogoSyokenYouroku";
                    if (!IsSideButtonOfSidoYouroku)
                    {
                        BookmarkPage bookmarkPage = GetBookmarkPage(page);
                        if (bookmarkPage != null && bookmarkPage.PageName != null)
                        {
                            // A stored HyokaSogoSyokenYouroku becomes HyokaSogoSyokenItiran unless
                            // the flag is set.
                            defaultSheetName = bookmarkPage.PageName == youroku ? defaultSheetName : bookmarkPage.PageName;
                        }
                    }
                    else
                    {
                        defaultSheetName = youroku;
                    }
                    SetBookmarkPage(page, defaultSheetName);
                }
                // Fires whenever the outer check passes, after the bookmark for 508 has been
                // written.
                RightNaviChangeTopMenu("HyokaSogoSyokenItiran");
            }
        }

        /// <summary>
        /// 出欠の記録のシート切り替え
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnHyokaSyukketu_Click(object sender, RoutedEventArgs e)
        {
            if (RightNaviChangeTopMenu != null)
            {
                // Unlike the buttons above, this switch neither reads nor writes a bookmark and
                // ignores IsSideButtonOfSidoYouroku, so it always names the same sheet.
                RightNaviChangeTopMenu("HyokaSyukketuTukiItiran");
            }
        }
        
        /// <summary>
        /// 表彰及び褒めのシート切り替え
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnHyokaCustom_Click(object sender, RoutedEventArgs e)
        {
            if (RightNaviChangeTopMenu != null)
            {
                // Also switches without any bookmark step or flag check.
                RightNaviChangeTopMenu("HyokaCustomTypeItiran");
            }
        }
        #endregion

        /// <summary>
        /// 表示切り換えのチェック
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void rbtnDispSwap_Checked(object sender, RoutedEventArgs e)
        {
            // While suspendMode is true, checking either button raises nothing, so the radio
            // states can change without the host being told.
            if (!suspendMode && RightNaviPrivateButtonClick != null)
            {
                // 0 is never sent, because one of the two branches below always replaces it.
                int printKind = 0;

                // 選択ボタンの位置によって設定値の変更
                if (rbtnDispSwap_1.IsChecked.GetValueOrDefault() == true)
                {
                    // 縦列固定
                    printKind = 1;
                }
                else
                {
                    // 横列固定
                    printKind = 2;
                }

                // Sends 1 when rbtnDispSwap_1 is checked and 2 otherwise. GetValueOrDefault turns
                // a null IsChecked into false, so that case also gives 2.
                RightNaviPrivateButtonClick(RIGHTNAVI_REPORT_EVENT_TYPE.DISP_SWAP, printKind);
            }
        }

        /// <summary>
        /// 年間種目評価のチェック
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void rbtnDispNenkan_Checked(object sender, RoutedEventArgs e)
        {
            if (!suspendMode && RightNaviPrivateButtonClick != null)
            {
                // The initial NO is overwritten in both branches below.
                BOOL_YES_NO printKind = BOOL_YES_NO.NO;

                // 選択ボタンの位置によって設定値の変更
                if (rbtnDispNenkan_1.IsChecked.GetValueOrDefault() == true)
                {
                    printKind = BOOL_YES_NO.YES;
                }
                else
                {
                    printKind = BOOL_YES_NO.NO;
                }

                // The state is read from rbtnDispNenkan_1 rather than from sender, so the value
                // follows that button whichever button raised the event; the enum is sent as its
                // int value.
                RightNaviPrivateButtonClick(RIGHTNAVI_REPORT_EVENT_TYPE.DISP_NENKAN, (int)printKind);
            }
        }

        /// <summary>
        /// 年間種目評価のチェック
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void rbtnDispNenkanHyoka_Checked(object sender, RoutedEventArgs e)
        {
            if (!suspendMode && RightNaviPrivateButtonClick != null)
            {
                // Same pattern as rbtnDispNenkan_Checked, read from rbtnDispNenkanHyoka_1.
                BOOL_YES_NO printKind = BOOL_YES_NO.NO;

                // 選択ボタンの位置によって設定値の変更
                if (rbtnDispNenkanHyoka_1.IsChecked.GetValueOrDefault() == true)
                {
                    printKind = BOOL_YES_NO.YES;
                }
                else
                {
                    printKind = BOOL_YES_NO.NO;
                }

                // YES only when rbtnDispNenkanHyoka_1 is checked; unchecked or null both send NO.
                RightNaviPrivateButtonClick(RIGHTNAVI_REPORT_EVENT_TYPE.DISP_NENKAN_HYOKA,(int)printKind);
            }
        }

        /// <summary>
        /// 表定着状況のチェック
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void rbtnDispHyotei_Checked(object sender, RoutedEventArgs e)
        {
            if (!suspendMode && RightNaviPrivateButtonClick != null)
            {
                // Same pattern, read from rbtnDispHyotei_1.
                BOOL_YES_NO printKind = BOOL_YES_NO.NO;

                // 選択ボタンの位置によって設定値の変更
                if (rbtnDispHyotei_1.IsChecked.GetValueOrDefault() == true)
                {
                    printKind = BOOL_YES_NO.YES;
                }
                else
                {
                    printKind = BOOL_YES_NO.NO;
                }

                // Sent as the enum's int value under DISP_HYOTEI.
                RightNaviPrivateButtonClick(RIGHTNAVI_REPORT_EVENT_TYPE.DISP_HYOTEI, (int)printKind);
            }
        }
        /// <summary>
        /// ABC評価のチェック
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void rbtnDispABC_Checked(object sender, RoutedEventArgs e)
        {
            if (!suspendMode && RightNaviPrivateButtonClick != null)
            {
                // Same pattern, read from rbtnDispABC_1.
                BOOL_YES_NO printKind = BOOL_YES_NO.NO;

                // 選択ボタンの位置によって設定値の変更
                if (rbtnDispABC_1.IsChecked.GetValueOrDefault() == true)
                {
                    printKind = BOOL_YES_NO.YES;
                }
                else
                {
                    printKind = BOOL_YES_NO.NO;
                }

                // YES only when rbtnDispABC_1 is checked, NO otherwise.
                RightNaviPrivateButtonClick(RIGHTNAVI_REPORT_EVENT_TYPE.DISP_ABC, (int)printKind);
            }
        }
        /// <summary>
        /// 特別活動のチェック
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void rbtnDispTokubetu_Checked(object sender, RoutedEventArgs e)
        {
            if (!suspendMode && RightNaviPrivateButtonClick != null)
            {
                // Same pattern, read from rbtnDispTokubetu_1.
                BOOL_YES_NO printKind = BOOL_YES_NO.NO;

                // 選択ボタンの位置によって設定値の変更
                if (rbtnDispTokubetu_1.IsChecked.GetValueOrDefault() == true)
                {
                    printKind = BOOL_YES_NO.YES;
                }
                else
                {
                    printKind = BOOL_YES_NO.NO;
                }

                // The host tells this choice apart from the others only by DISP_TOKUBETU, because
                // every handler here sends the same kind of value.
                RightNaviPrivateButtonClick(RIGHTNAVI_REPORT_EVENT_TYPE.DISP_TOKUBETU, (int)printKind);
            }
        }
        /// <summary>
        /// 行動のチェック
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void rbtnDispKodo_Checked(object sender, RoutedEventArgs e)
        {
            if (!suspendMode && RightNaviPrivateButtonClick != null)
            {
                // Same pattern, read from rbtnDispKodo_1.
                BOOL_YES_NO printKind = BOOL_YES_NO.NO;

                // 選択ボタンの位置によって設定値の変更
                if (rbtnDispKodo_1.IsChecked.GetValueOrDefault() == true)
                {
                    printKind = BOOL_YES_NO.YES;
                }
                else
                {
                    printKind = BOOL_YES_NO.NO;
                }

                // YES only when rbtnDispKodo_1 is checked, NO otherwise.
                RightNaviPrivateButtonClick(RIGHTNAVI_REPORT_EVENT_TYPE.DISP_KODO, (int)printKind);
            }
        }
        /// <summary>
        /// 出欠のチェック
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void rbtnDispSyukketu_Checked(object sender, RoutedEventArgs e)
        {
            if (!suspendMode && RightNaviPrivateButtonClick != null)
            {
                // Same pattern, read from rbtnDispSyukketu_1.
                BOOL_YES_NO printKind = BOOL_YES_NO.NO;

                // 選択ボタンの位置によって設定値の変更
                if (rbtnDispSyukketu_1.IsChecked.GetValueOrDefault() == true)
                {
                    printKind = BOOL_YES_NO.YES;
                }
                else
                {
                    printKind = BOOL_YES_NO.NO;
                }

                // Sent as the enum's int value under DISP_SYUKKETU.
                RightNaviPrivateButtonClick(RIGHTNAVI_REPORT_EVENT_TYPE.DISP_SYUKKETU, (int)printKind);
            }
        }

        /// <summary>
        /// その他のチェック
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void rbtnDispSonota_Checked(object sender, RoutedEventArgs e)
        {
            if (!suspendMode && RightNaviPrivateButtonClick != null)
            {
                // Same pattern, read from rbtnDispSonota_1.
                BOOL_YES_NO printKind = BOOL_YES_NO.NO;

                // 選択ボタンの位置によって設定値の変更
                if (rbtnDispSonota_1.IsChecked.GetValueOrDefault() == true)
                {
                    printKind = BOOL_YES_NO.YES;
                }
                else
                {
                    printKind = BOOL_YES_NO.NO;
                }

                // YES only when rbtnDispSonota_1 is checked, NO otherwise.
                RightNaviPrivateButtonClick(RIGHTNAVI_REPORT_EVENT_TYPE.DISP_SONOTA, (int)printKind);
            }
        }

        /// <summary>
        /// デザイン編集画面への切り替え
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnEditDesign_Click(object sender, RoutedEventArgs e)
        {
            if (RightNaviPrivateFileFuncButtonClick != null)
            {
                // The file and help buttons all pass 0 as the argument, so the event kind alone
                // tells them apart.
                RightNaviPrivateFileFuncButtonClick(RIGHTNAVI_TUUTI_EVENT_TYPE.EDIT_DESIGN, 0);
            }
        }

        /// <summary>
        /// フォルダコピー処理への切り替え
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnFileCopy_Click(object sender, RoutedEventArgs e)
        {
            if (RightNaviPrivateFileFuncButtonClick != null)
            {
                // Raised under FILE_COPY with the fixed 0.
                RightNaviPrivateFileFuncButtonClick(RIGHTNAVI_TUUTI_EVENT_TYPE.FILE_COPY, 0);
            }
        }

        /// <summary>
        /// フォルダエクスポート処理への切り替え
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnFileExport_Click(object sender, RoutedEventArgs e)
        {
            if (RightNaviPrivateFileFuncButtonClick != null)
            {
                // Raised under FILE_EXPORT with the fixed 0.
                RightNaviPrivateFileFuncButtonClick(RIGHTNAVI_TUUTI_EVENT_TYPE.FILE_EXPORT, 0);
            }
        }

        /// <summary>
        /// フォルダインポート処理への切り替え
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnFileImport_Click(object sender, RoutedEventArgs e)
        {
            if (RightNaviPrivateFileFuncButtonClick != null)
            {
                // Raised under FILE_IMPORT with the fixed 0.
                RightNaviPrivateFileFuncButtonClick(RIGHTNAVI_TUUTI_EVENT_TYPE.FILE_IMPORT, 0);
            }
        }

        /// <summary>
        /// 操作方法への切り替え
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnToHelp_Click(object sender, RoutedEventArgs e)
        {
            if (RightNaviPrivateFileFuncButtonClick != null)
            {
                // Raised under TO_HELP with the fixed 0; like the other file buttons, it ignores
                // suspendMode.
                RightNaviPrivateFileFuncButtonClick(RIGHTNAVI_TUUTI_EVENT_TYPE.TO_HELP, 0);
            }
        }

    }

}
