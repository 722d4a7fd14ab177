/*
 * A WPF right-hand navigation panel for a settings screen, where a user enters grading thresholds
 * and asks for them to be copied. The constructor hides most of the inherited function buttons and
 * leaves only the first two threshold rows visible; SetInitHyoteiKijyun then fills default values
 * for a 3-, 4- or 5-stage scale and shows the extra rows. Two copy buttons check the threshold
 * textboxes before raising RightNaviPrivateButtonClick, while the per-item copy button raises it
 * without any check. Which check runs is decided at click time by SetKjyunDispType and, in numeric
 * mode, by the cached stage code or the isYouroku flag.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using quateto.Common;
using quateto.Common.Controls.Main.Navi;
using zaltaZo.Data.Entities;
using zaltaZo.Data.Enums;
using quateto.Common.Misc;
using zaltaZo.Common.Utils;
using quateto.Settei.Logics;

namespace quateto.Settei.Controls.Main.Navi
{
    /// <summary>
    /// RightNaviSettei.xaml の相互作用ロジック
    /// </summary>
    public partial class RightNaviSettei : RightNaviBase
    {

        # region constants

        /// <summary>
        /// Decides which check the copy buttons run. DISP_ALPHA uses ValidateKijyunOfDefault, which
        /// checks two fields A and B. Any other value uses one of the stage-specific numeric
        /// checks.
        /// </summary>
        public enum KIJYUN_DISP_TYPE : int
        {
            DISP_ALPHA = 1, 
            DISP_NUM   = 2
        }

        #endregion

        # region enums
        # endregion

        # region public properties

        /// <summary>
        /// Public field, and SetIsYouroku only assigns it. When true, numeric mode checks the
        /// thresholds as a 3-stage scale whatever stage the configuration holds.
        /// </summary>
        public bool isYouroku = false;

        /// <summary>
        /// Read on every copy click, not cached, so a change takes effect on the next click; the
        /// constructor starts it as DISP_ALPHA.
        /// </summary>
        public KIJYUN_DISP_TYPE SetKjyunDispType{get; set; }
        # endregion

        # region private properties
        # endregion

        # region event handlers

        public RightNaviSettei()
        {
            // Must run before InitializeRightNavi, because that method uses the named XAML
            // controls, which do not exist until the component is loaded.
            InitializeComponent();

            InitializeRightNavi();

            // Set after the panel is laid out; this value affects only validation, not which rows
            // are visible.
            SetKjyunDispType = KIJYUN_DISP_TYPE.DISP_ALPHA;
        }

        public override void InitializeRightNavi()
        {
            // Collapses the function and grid buttons listed below so that only the threshold
            // controls of this panel remain usable.
            fncSave.Visibility = Visibility.Collapsed;
            fncHyokaKijyun.Visibility = Visibility.Collapsed;
            fncGridControl.Visibility = Visibility.Collapsed;
            fncOutputExcel.Visibility = Visibility.Collapsed;
            fncAddPrevTangen.Visibility = Visibility.Collapsed;
            fncDataExport.Visibility = Visibility.Collapsed;
            fncDataImport.Visibility = Visibility.Collapsed;
            fncReturn.Visibility = Visibility.Collapsed;
            fncExit.Visibility = Visibility.Collapsed;
            fncSettei.Visibility = Visibility.Collapsed;
            fncBunreiGridAddNew.Visibility = Visibility.Collapsed;
            fncSoftKeybord.Visibility = Visibility.Collapsed;
            fncCursor.Visibility = Visibility.Collapsed;
            fncSetteiCursor.Visibility = Visibility.Collapsed;

            //コントロールグリッド
            btnInitializeValue.Visibility = Visibility.Collapsed;
            btnGridAddNew.Visibility = Visibility.Collapsed;
            btnGridDelete.Visibility = Visibility.Collapsed;
            btnGridMoveDown.Visibility = Visibility.Collapsed;
            btnGridMoveUp.Visibility = Visibility.Collapsed;
            btnPastData.Visibility = Visibility.Collapsed;
            btnReloadData.Visibility = Visibility.Collapsed;

            //評価基準

            lblKijyunASuffix.Visibility = Visibility.Visible;
            // The suffix labels are shown for all four rows, but the C and D row grids are
            // collapsed below. Only rows A and B appear until SetInitHyoteiKijyun is called with
            // stage 4 or 5.
            lblKijyunBSuffix.Visibility = Visibility.Visible;
            lblKijyunCSuffix.Visibility = Visibility.Visible;
            lblKijyunDSuffix.Visibility = Visibility.Visible;

            grdKijyunC.Visibility = Visibility.Collapsed;
            grdKijyunD.Visibility = Visibility.Collapsed;

            btnExecution.Visibility = Visibility.Collapsed;


            // --paramRightNaviButton-- 追加
            fncClearTangenHyoka.Visibility = Visibility.Collapsed;
            fncSyussekiInput.Visibility = Visibility.Collapsed;
            fncSettingInputSymbol.Visibility = Visibility.Collapsed;
            fncPrint.Visibility = Visibility.Collapsed;
            fncAdd.Visibility = Visibility.Collapsed;

        }

        /// <summary>
        /// Raised with an event type and 0 by the copy handlers. Every raise site checks it for
        /// null first, so with no subscriber a click does nothing at all, not even validation.
        /// </summary>
        public event NaviCommonEventHander<RIGHTNAVI_SETTEI_EVENT_TYPE> RightNaviPrivateButtonClick;

        #endregion

        # region public method

        public void SetIsYouroku(bool isYouroku)
        {
            this.isYouroku = isYouroku;
        }

        #region 表示時自動管理コードチェック
        /// <summary>
        /// [自管チェック] チェックONの際発生
        /// </summary>
        /// <param name="value"></param>
        protected override void OnDispJidoKanriCdChecked(ref BOOL_YES_NO value)
        {
            // If neither radio button is checked, value is left as the caller passed it. The _2
            // check runs second, so it decides the result whenever it is checked.
            if (rbtnDispJidoKanriCd_1.IsChecked == true)
                value = BOOL_YES_NO.YES;

            if (rbtnDispJidoKanriCd_2.IsChecked == true)
                value = BOOL_YES_NO.NO;
        }

        #endregion

        # endregion

        # region private method



        #region 評価基準全貼り付けボタンクリック


        /// <summary>
        /// 評価基準全貼り付けボタンのクリック
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnKijyunCopyAll_Click(object sender, RoutedEventArgs e)
        {
            if (RightNaviPrivateButtonClick != null)
            {
                if(SetKjyunDispType == KIJYUN_DISP_TYPE.DISP_ALPHA){
                    // In alphabetic mode, COPY_ALL is raised only after A and B pass the
                    // alphabetic check; a failed check has already shown its own message box.
                    if (ValidateKijyunOfDefault())
                    {
                        RightNaviPrivateButtonClick(RIGHTNAVI_SETTEI_EVENT_TYPE.COPY_ALL, 0);
                    }

                }else{
                    // Stage comes from the cached app configuration unless isYouroku forces 3. Any
                    // value other than 3 or 4, including unexpected codes, falls through to the
                    // 5-stage check. Example: configuration 4 with isYouroku true checks only A
                    // and B as a 3-stage scale.
                    int hyoteiStage = _quatetoCache.AppConfigInfo.HYOTEI_STAGE_CD;
                    hyoteiStage =  isYouroku ? 3 : hyoteiStage;
                    bool flag = false;

                    if (hyoteiStage == 3)
                    {
                        flag = ValidateKijyunOfHyoteiStage3();
                    }
                    else if (hyoteiStage == 4)
                    {
                        flag =  ValidateKijyunOfHyoteiStage4();
                    }
                    else
                    {
                        flag =  ValidateKijyunOfHyoteiStage5();
                    }

                    if (flag)
                    {
                        RightNaviPrivateButtonClick(RIGHTNAVI_SETTEI_EVENT_TYPE.COPY_ALL, 0);
                    }
                }
            }
        }
        #endregion

        #region 評価基準貼り付けボタンのクリック

        /// <summary>
        /// 評価基準貼り付けボタンのクリック
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnKijyunCopyKanten_Click(object sender, RoutedEventArgs e)
        {
            if (RightNaviPrivateButtonClick != null)
            {
                // Unlike the other two copy buttons, this one raises its event without checking
                // the textboxes.
                RightNaviPrivateButtonClick(RIGHTNAVI_SETTEI_EVENT_TYPE.COPY_KANTEN, 0);
            }
        }

        #endregion

        /// <summary>
        /// 評価基準値を初期化する
        /// </summary>
        public void SetInitHyoteiKijyun(int hyoteiStageCd)
        {
            // A fresh CurrentSettingValues carries only the stage code into the default lookup.
            // The array must hold at least as many entries as the stage branch reads: 2 for stage
            // 3, 3 for stage 4, 4 for stage 5.
            SetteiAutoHyoteiLogic autoHyoteiLogic = new SetteiAutoHyoteiLogic(BLCLSID.SetteiAutoHyoteiLogic);
            CurrentSettingValues currentSettingValues = new CurrentSettingValues();
            currentSettingValues.HyoteiStageCd = hyoteiStageCd;
            int[] hyoteiKijyunArr = autoHyoteiLogic.GetDefaultHyoteiKijyunByStage(currentSettingValues);

            // ３段階
            if (hyoteiStageCd == 3)
            {
                txbKijyunA.Text = hyoteiKijyunArr[0].ToString();
                txbKijyunB.Text = hyoteiKijyunArr[1].ToString();
                // Field A always holds the highest grade, so the labels count down from the stage
                // number to 2.
                lblKijyunA.Text = "3 =";
                lblKijyunB.Text = "2 =";
            }
            // ４段階
            if (hyoteiStageCd == 4)
            {
                grdKijyunC.Visibility = Visibility.Visible;
                txbKijyunA.Text = hyoteiKijyunArr[0].ToString();
                txbKijyunB.Text = hyoteiKijyunArr[1].ToString();
                txbKijyunC.Text = hyoteiKijyunArr[2].ToString();
                lblKijyunA.Text = "4 =";
                lblKijyunB.Text = "3 =";
                lblKijyunC.Text = "2 =";
            }
            // ５段階
            if (hyoteiStageCd == 5)
            {
                grdKijyunC.Visibility = Visibility.Visible;
                grdKijyunD.Visibility = Visibility.Visible;
                txbKijyunA.Text = hyoteiKijyunArr[0].ToString();
                txbKijyunB.Text = hyoteiKijyunArr[1].ToString();
                txbKijyunC.Text = hyoteiKijyunArr[2].ToString();
                txbKijyunD.Text = hyoteiKijyunArr[3].ToString();
                lblKijyunA.Text = "5 =";
                lblKijyunB.Text = "4 =";
                lblKijyunC.Text = "3 =";
                lblKijyunD.Text = "2 =";
            }
        }


        #region 画面遷移

        #region [次セルに移動] チェックONの際発生
        /// <summary>
        /// [次セルに移動] チェックONの際発生
        /// </summary>
        /// <param name="value"></param>
        protected override void OnMoveCursorChecked(ref CURSOR_MOVE value)
        {
            // An unchecked or indeterminate _1 button (IsChecked false or null) gives DOWN.
            if(rbtnMoveCursor_1.IsChecked == true)
            {
               value = CURSOR_MOVE.RIGHT;
            }
            else
            {
                value = CURSOR_MOVE.DOWN;
            }
        }


        #endregion

        #endregion

        #endregion

        #region 評価基準ほかのエラーチェック

        /// <summary>
        /// 評価基準３段階のエラーチェック処理
        /// </summary>
        /// <returns></returns>
        private bool ValidateKijyunOfHyoteiStage3()
        {
            // Never changes. Each failing check returns false early, so reaching the end means the
            // input passed.
            bool ret = true;

            try
            {
                // Emptiness is checked before parsing, so blank fields get their own message
                // instead of the generic non-numeric one. Only the first failing check is
                // reported.
                if (txbKijyunA.Text.Trim().Length == 0)
                {
                    MessageBox.Show("評価基準３が空欄になっております。", "入力エラー");
                    return false;
                }
                if (txbKijyunB.Text.Trim().Length == 0)
                {
                    MessageBox.Show("評価基準２が空欄になっております。", "入力エラー");
                    return false;
                }

                // int.Parse throws on non-digit text or on values outside the int range; either
                // exception lands in the catch below.
                int kjnNum3 = int.Parse(txbKijyunA.Text.Trim());
                int kjnNum2 = int.Parse(txbKijyunB.Text.Trim());
                // Together these checks enforce 100 >= A > B >= 10. Example: A=80, B=60 passes;
                // A=60, B=60 fails the ordering check; A=80, B=5 fails the lower-bound check
                // first.
                if (kjnNum3 > 100)
                {
                    MessageBox.Show("評価基準３は１００以下で入力してください。", "入力エラー");
                    return false;
                }
                if (kjnNum2 < 10)
                {
                    MessageBox.Show("評価基準２は１０以上で入力してください。", "入力エラー");
                    return false;
                }
                if (kjnNum2 >= kjnNum3)
                {
                    MessageBox.Show("評価基準３は評価基準２よりも大きい値を入力してください。", "入力エラー");
                    return false;
                }
            }
            catch (Exception ex)
            {
                //エラーログ
                LoggerWrap.Warning(ex.Message, ex.StackTrace);

                // Any exception from the try block ends here, is logged, and is reported to the
                // user as non-numeric input.
                MessageBox.Show("数字以外の数値が入力されました。", "入力エラー");
                return false;
            }
            return ret;
        }

        /// <summary>
        /// 評価基準４段階のエラーチェック処理
        /// </summary>
        /// <returns></returns>
        private bool ValidateKijyunOfHyoteiStage4()
        {
            bool ret = true;

            try
            {
                if (txbKijyunA.Text.Trim().Length == 0)
                {
                    MessageBox.Show("評価基準４が空欄になっております。", "入力エラー");
                    return false;
                }
                if (txbKijyunB.Text.Trim().Length == 0)
                {
                    MessageBox.Show("評価基準３が空欄になっております。", "入力エラー");
                    return false;
                }
                if (txbKijyunC.Text.Trim().Length == 0)
                {
                    MessageBox.Show("評価基準２が空欄になっております。", "入力エラー");
                    return false;
                }

                // All three fields are parsed before any range check, so bad text in any field is
                // reported before range errors in the others.
                int kjnNum4 = int.Parse(txbKijyunA.Text.Trim());
                int kjnNum3 = int.Parse(txbKijyunB.Text.Trim());
                int kjnNum2 = int.Parse(txbKijyunC.Text.Trim());

                // Enforces 100 >= A > B > C >= 10, with the lower bound on C checked last, unlike
                // the 3-stage order. Example: 90/70/50 passes; 90/70/8 passes the ordering checks
                // and fails only the last one.
                if (kjnNum4 > 100)
                {
                    MessageBox.Show("評価基準４は１００以下で入力してください。", "入力エラー");
                    return false;
                }
                if (kjnNum3 >= kjnNum4)
                {
                    MessageBox.Show("評価基準４は評価基準３よりも大きい値を入力してください。", "入力エラー");
                    return false;
                }
                if (kjnNum2 >= kjnNum3)
                {
                    MessageBox.Show("評価基準３は評価基準２よりも大きい値を入力してください。", "入力エラー");
                    return false;
                }
                if (kjnNum2 < 10)
                {
                    MessageBox.Show("評価基準２は１０以上で入力してください。", "入力エラー");
                    return false;
                }
            }
            catch (Exception ex)
            {
                //エラーログ
                LoggerWrap.Warning(ex.Message, ex.StackTrace);

                MessageBox.Show("数字以外の数値が入力されました。", "入力エラー");
                return false;
            }
            return ret;
        }

        /// <summary>
        /// 評価基準５段階のエラーチェック処理
        /// </summary>
        /// <returns></returns>
        private bool ValidateKijyunOfHyoteiStage5()
        {
            bool ret = true;

            try
            {
                if (txbKijyunA.Text.Trim().Length == 0)
                {
                    MessageBox.Show("評価基準５が空欄になっております。", "入力エラー");
                    return false;
                }
                if (txbKijyunB.Text.Trim().Length == 0)
                {
                    MessageBox.Show("評価基準４が空欄になっております。", "入力エラー");
                    return false;
                }
                if (txbKijyunC.Text.Trim().Length == 0)
                {
                    MessageBox.Show("評価基準３が空欄になっております。", "入力エラー");
                    return false;
                }
                if (txbKijyunD.Text.Trim().Length == 0)
                {
                    MessageBox.Show("評価基準２が空欄になっております。", "入力エラー");
                    return false;
                }

                int kjnNum5 = int.Parse(txbKijyunA.Text.Trim());
                int kjnNum4 = int.Parse(txbKijyunB.Text.Trim());
                int kjnNum3 = int.Parse(txbKijyunC.Text.Trim());
                int kjnNum2 = int.Parse(txbKijyunD.Text.Trim());

                // Enforces 100 >= A > B > C > D >= 10. Example: 90/80/60/40 passes; 90/80/80/40
                // fails the B-versus-C check.
                if (kjnNum5 > 100)
                {
                    MessageBox.Show("評価基準５は１００以下で入力してください。", "入力エラー");
                    return false;
                }
                if (kjnNum4 >= kjnNum5)
                {
                    MessageBox.Show("評価基準５は評価基準４よりも大きい値を入力してください。", "入力エラー");
                    return false;
                }
                if (kjnNum3 >= kjnNum4)
                {
                    MessageBox.Show("評価基準４は評価基準３よりも大きい値を入力してください。", "入力エラー");
                    return false;
                }
                if (kjnNum2 >= kjnNum3)
                {
                    MessageBox.Show("評価基準３は評価基準２よりも大きい値を入力してください。", "入力エラー");
                    return false;
                }
                if (kjnNum2 < 10)
                {
                    MessageBox.Show("評価基準２は１０以上で入力してください。", "入力エラー");
                    return false;
                }
            }
            catch (Exception ex)
            {
                //エラーログ
                LoggerWrap.Warning(ex.Message, ex.StackTrace);

                MessageBox.Show("数字以外の数値が入力されました。", "入力エラー");
                return false;
            }
            return ret;
        }

        /// <summary>
        /// アルファベット評価基準のエラーチェック処理
        /// </summary>
        /// <returns></returns>
        private bool ValidateKijyunOfDefault()
        {
            // Alphabetic mode checks only A and B, and allows B down to 1 instead of 10. The
            // variables named kjnNum5 and kjnNum4 hold A and B.
            try
            {
                if (txbKijyunA.Text.Trim().Length == 0)
                {
                    MessageBox.Show("評価基準Ａが空欄になっております。", "入力エラー");
                    return false;
                }
                if (txbKijyunB.Text.Trim().Length == 0)
                {
                    MessageBox.Show("評価基準Ｂが空欄になっております。", "入力エラー");
                    return false;
                }

                int kjnNum5 = int.Parse(txbKijyunA.Text.Trim());
                int kjnNum4 = int.Parse(txbKijyunB.Text.Trim());

                // Example: A=80, B=1 passes; B=0 fails; A=50, B=50 fails the ordering check.
                if (kjnNum5 > 100)
                {
                    MessageBox.Show("評価基準Ａは１００以下で入力してください。", "入力エラー");
                    return false;
                }
                if (kjnNum4 < 1)
                {
                    MessageBox.Show("評価基準Ｂは１以上で入力してください。", "入力エラー");
                    return false;
                }
                if (kjnNum4 >= kjnNum5)
                {
                    MessageBox.Show("評価基準Ａは評価基準Ｂよりも大きい値を入力してください。", "入力エラー");
                    return false;
                }
            }
            catch (Exception ex)
            {
                //エラーログ
                LoggerWrap.Warning(ex.Message, ex.StackTrace);

                MessageBox.Show("数字以外の数値が入力されました。", "入力エラー");
                return false;
            }
            return true;
        }

        #endregion

        /// <summary>
        /// Follows the same validation path as btnKijyunCopyAll_Click but raises COPY_CURRENT_KYOKA
        /// instead of COPY_ALL.
        /// </summary>
        private void btnKijyunCopy_Click(object sender, RoutedEventArgs e)
        {
            if (RightNaviPrivateButtonClick != null)
            {
                if (SetKjyunDispType == KIJYUN_DISP_TYPE.DISP_ALPHA)
                {
                    if (ValidateKijyunOfDefault())
                    {
                        RightNaviPrivateButtonClick(RIGHTNAVI_SETTEI_EVENT_TYPE.COPY_CURRENT_KYOKA, 0);
                    }

                }
                else
                {
                    // Same stage choice as the copy-all handler: isYouroku forces the 3-stage
                    // check, and anything other than 3 or 4 uses the 5-stage check.
                    int hyoteiStage = _quatetoCache.AppConfigInfo.HYOTEI_STAGE_CD;
                    hyoteiStage = isYouroku ? 3 : hyoteiStage;

                    bool flag = false;

                    if (hyoteiStage == 3)
                    {
                        flag = ValidateKijyunOfHyoteiStage3();
                    }
                    else if (hyoteiStage == 4)
                    {
                        flag = ValidateKijyunOfHyoteiStage4();
                    }
                    else
                    {
                        flag = ValidateKijyunOfHyoteiStage5();
                    }

                    if (flag)
                    {
                        RightNaviPrivateButtonClick(RIGHTNAVI_SETTEI_EVENT_TYPE.COPY_CURRENT_KYOKA, 0);
                    }
                }
            }

        }
    }
}
