/*
 * Drives a right-hand navigation panel for output screens. On construction, every optional
 * function panel is collapsed. SetJidoCountByHyokaKijyun fills the evaluation-criteria labels from
 * a DataTable. Each On...Checked override receives a setting by ref and writes back the option
 * chosen by one group of radio buttons, so whoever calls the hook reads the current choice from
 * the argument. Nothing here stores state of its own; every value is read live from the controls
 * at the moment a hook runs.
 */
using System;
using System.Data;
using zaltaZo.Common.Utils;
using zaltaZo.Data;
using zaltaZo.Data.Enums;
using quateto.Common.Controls.Main.Navi;

namespace quateto.ShukeiOutput.Controls.Main.Navi
{
    /// <summary>
    /// RightNaviOutput.xaml の相互作用ロジック
    /// </summary>
    public partial class RightNaviOutput : RightNaviBase
    {
        #region 初期化(イベント)
    
        public RightNaviOutput()
        {
            // InitializeComponent creates the named XAML controls, so it must run before
            // InitializeRightNavi. Otherwise the fnc... fields it touches would still be null.
            InitializeComponent();
            // Leaves all twelve listed panels Collapsed. Any panel a screen needs has to be made
            // visible again afterwards.
            InitializeRightNavi();
        }
    
        /// <summary>
        /// 右ナビの初期化 
        /// </summary>
        public override void InitializeRightNavi()
        {
            //印刷ボタン
            this.fncPrint.Visibility = System.Windows.Visibility.Collapsed;
    
            //評価基準
            this.fncHyokaKijyun.Visibility = System.Windows.Visibility.Collapsed;
    
            //出力タイプ
            this.fncOutputType.Visibility = System.Windows.Visibility.Collapsed;
    
            //設定
            this.fncSettei.Visibility = System.Windows.Visibility.Collapsed;
            
            //表示順
            this.fncDispOrderBy.Visibility = System.Windows.Visibility.Collapsed;
    
            //教科列表示
            this.fncDispKyoka.Visibility = System.Windows.Visibility.Collapsed;

            //表示モード
            this.fncDispMode.Visibility = System.Windows.Visibility.Collapsed;
    
            //観点_合計の表示
            this.fncDispKantenGokei.Visibility = System.Windows.Visibility.Collapsed;

            //観点_評価入力を表示
            this.fncDispKanitai.Visibility = System.Windows.Visibility.Collapsed;
    
            //表示対象…観点_クラス平均点
            this.fncDispClassAvg.Visibility = System.Windows.Visibility.Collapsed;

            //表示対象…評価_現在の時点
            this.fncDispGengo.Visibility = System.Windows.Visibility.Collapsed;
            
            //Excel出力
            this.fncOutputExcel.Visibility = System.Windows.Visibility.Collapsed;
        }
        #endregion
        
        #region 評価基準
    
        /// <summary>
        /// 評価基準件数（自動算出）の設定
        /// </summary>
        /// <param name="dtJidoCount"></param>
        public void SetJidoCountByHyokaKijyun(DataTable dtJidoCount)
        {
            // A null table or a missing column throws inside this block and surfaces as an
            // ApplicationException, with the original exception kept as the inner exception.
            try
            {
                //表示するデータ行数
                foreach (DataRow Row in dtJidoCount.Rows)
                {
                    // Every row overwrites the same labels, so only the last row stays visible,
                    // and an empty table leaves the labels unchanged. For example, DISP_KIJYUN_A =
                    // 80 shows "80 %以上" (at least 80%). A DBNull value converts to an empty
                    // string, giving " %以上".
                    this.txtDispKijyunA.Text = Row["DISP_KIJYUN_A"].ToString() + " %以上";
                    this.txtDispKijyunB.Text = Row["DISP_KIJYUN_B"].ToString() + " %以上";
                    // The C threshold is worded as an upper bound (未満, below), while A and B are
                    // lower bounds (以上, at or above).
                    this.txtDispKijyunC.Text = Row["DISP_KIJYUN_C"].ToString() + " %未満";
    
                    // Counts are shown with the 人 (people) suffix, so COUNT_KIJYUN_A = 12 shows
                    // "12 人".
                    this.txtCountKijyunA.Text = Row["COUNT_KIJYUN_A"].ToString() + " 人";
                    this.txtCountKijyunB.Text = Row["COUNT_KIJYUN_B"].ToString() + " 人";
                    this.txtCountKijyunC.Text = Row["COUNT_KIJYUN_C"].ToString() + " 人";
                }
            }
            catch (Exception ex)
            {
                // Logs the message and stack trace before rethrowing, so the failure is recorded
                // even if the caller swallows the wrapped exception.
                LoggerWrap.Error(ex.Message, ex.StackTrace);
                throw new ApplicationException("評価集計データの設定処理に失敗しました。", ex);
            }
        }
        #endregion
    
        #region 右ナビ
    
        #region 出力タイプ
    
        /// <summary>
        /// The two checks are independent ifs with no else. If neither button is checked, value
        /// keeps whatever the caller passed in, and if both were checked, 2 would win.
        /// </summary>
        protected override void OnOutTypeChecked(ref int value)
        {
            // IsChecked is a nullable bool, so comparing with true treats both false and null as
            // not selected.
            if (this.rbtnOutputType_1.IsChecked == true) { value = 1; }
            if (this.rbtnOutputType_2.IsChecked == true) { value = 2; }
        }
        #endregion
    
        #region 表示順
    
        /// <summary>
        /// Unlike the output type, this uses an else branch, so every state except "_1 checked"
        /// (including null) maps to TOKUTEN.
        /// </summary>
        protected override void OnDispOrderByChecked(ref DISP_ORDER value)
        {
            if (this.rbtnDispOrderBy_1.IsChecked == true) { value = DISP_ORDER.SYUSSEKI_BANGO; }
            else                                          { value = DISP_ORDER.TOKUTEN; }
        }
        #endregion
    
        #region 教科列表示
    
        /// <summary>
        /// Falls back to ALL whenever the "_1" button is not checked.
        /// </summary>
        protected override void OnDispKyokaChecked(ref DISP_KYOKA value)
        {
            if (this.rbtnDispKyoka_1.IsChecked == true) { value = DISP_KYOKA.HYOJYUN; }
            else                                        { value = DISP_KYOKA.ALL;    }
        }
        #endregion
    
        #region 表示モード
    
        /// <summary>
        /// Only the "_1" button is read. The second option is inferred from its being unchecked, so
        /// DISP_MODE is always assigned.
        /// </summary>
        protected override void OnDispModeChecked(ref DISP_MODE value)
        {
            if (this.rbtnDispMode_1.IsChecked == true) { value = DISP_MODE.TOTATUDO;  }
            else                                       { value = DISP_MODE.ALPHABET;   }
        }
        #endregion
    
        #region 観点_合計の表示
    
        /// <summary>
        /// The YES/NO hooks below share one pattern: YES only when the "_1" button is checked,
        /// otherwise NO, so value is always overwritten.
        /// </summary>
        protected override void OnDispKantenGokeiChecked(ref BOOL_YES_NO value)
        {
            if (this.rbtnDispKantenGokei_1.IsChecked == true) { value = BOOL_YES_NO.YES; }
            else                                              { value = BOOL_YES_NO.NO;  }
        }
        #endregion
    
        #region 観点_評価の判定の表示
    
        /// <summary>
        /// Reads rbtnDispShukeiHantei_1, which has no matching panel in InitializeRightNavi, so its
        /// visibility comes from the XAML alone.
        /// </summary>
        protected override void OnDispShukeiHanteiChecked(ref BOOL_YES_NO value)
        {
            if (this.rbtnDispShukeiHantei_1.IsChecked == true) { value = BOOL_YES_NO.YES; }
            else                                               { value = BOOL_YES_NO.NO; }
        }
        #endregion
    
        #region 観点_達成度の表示
    
        protected override void OnDispShukeiToutatudoChecked(ref BOOL_YES_NO value)
        {
            if (this.rbtnDispShukeiToutatudo_1.IsChecked == true) { value = BOOL_YES_NO.YES; }
            else                                                  { value = BOOL_YES_NO.NO; }
        }
        #endregion
    
        #region 点数一覧_合計
    
        /// <summary>
        /// Same YES/NO rule, applied to the score-list total option.
        /// </summary>
        protected override void OnDispItiranGoukeiChecked(ref BOOL_YES_NO value)
        {
            if (this.rbtnDispItiranGoukei_1.IsChecked == true) { value = BOOL_YES_NO.YES; }
            else                                               { value = BOOL_YES_NO.NO;  }
        }

        #endregion

        #region 点数一覧_観点別評価

        protected override void OnDispItiranKanitaiChecked(ref BOOL_YES_NO value)
        {
            if (this.rbtnDispItiranKanitai_1.IsChecked == true) { value = BOOL_YES_NO.YES; }
            else                                                { value = BOOL_YES_NO.NO; }
        }
        #endregion

        #region 観点_評価入力を表示

        /// <summary>
        /// The fncDispKanitai panel is collapsed at start-up, but this hook still reads its
        /// button's current state when called.
        /// </summary>
        protected override void OnDispKanitaiChecked(ref BOOL_YES_NO value)
        {
            if (this.rbtnDispKanitai_1.IsChecked == true) { value = BOOL_YES_NO.YES; }
            else                                          { value = BOOL_YES_NO.NO; }
        }
        #endregion

        #region 学期_1学期

        /// <summary>
        /// Each of the four term hooks (1st, 2nd, 3rd, full year) reads its own button group, so
        /// any combination of terms can be YES at once.
        /// </summary>
        protected override void OnDispGakki_OneChecked(ref BOOL_YES_NO value)
        {
            if (this.rbtnDispGakki_One_1.IsChecked == true) { value = BOOL_YES_NO.YES; }
            else                                            { value = BOOL_YES_NO.NO; }
        }
        #endregion

        #region 学期_2学期

        protected override void OnDispGakki_TwoChecked(ref BOOL_YES_NO value)
        {
            if (this.rbtnDispGakki_Two_1.IsChecked == true) { value = BOOL_YES_NO.YES; }
            else                                            { value = BOOL_YES_NO.NO; }
        }
        #endregion

        #region 学期_3学期

        protected override void OnDispGakki_ThreeChecked(ref BOOL_YES_NO value)
        {
            if (this.rbtnDispGakki_Three_1.IsChecked == true) { value = BOOL_YES_NO.YES; }
            else                                              { value = BOOL_YES_NO.NO; }
        }
        #endregion

        #region 学期_年間

        protected override void OnDispGakki_NenkanChecked(ref BOOL_YES_NO value)
        {
            if (this.rbtnDispGakki_Nenkan_1.IsChecked == true) { value = BOOL_YES_NO.YES; }
            else                                               { value = BOOL_YES_NO.NO; }
        }
        #endregion

        #region 観点_クラス平均を表示

        /// <summary>
        /// The class-average panel is collapsed initially, but the hook still returns the button's
        /// state.
        /// </summary>
        protected override void OnDispClassAvgChecked(ref BOOL_YES_NO value)
        {
            if (this.rbtnDispClassAvg_1.IsChecked == true) { value = BOOL_YES_NO.YES; }
            else                                           { value = BOOL_YES_NO.NO; }
        }
        #endregion
        
        #region 評価表示_評価・現在の時点

        /// <summary>
        /// Here the "_1" button selects BUNKATU and anything else selects NORMAL.
        /// </summary>
        protected override void OnDispGengoChecked(ref KANTEN_BUNKATU value)
        {
            if (this.rbtnDispGengo_1.IsChecked == true) { value = KANTEN_BUNKATU.BUNKATU;    }
            else                                        { value = KANTEN_BUNKATU.NORMAL; }
        }
        #endregion
        
        #region 評価表示_達成度・興味
        /// <summary>
        /// The mapping is inverted compared with OnDispGengoChecked: checking "_1" here yields
        /// NORMAL, and the other state yields BUNKATU.
        /// </summary>
        protected override void OnDispThinkChecked(ref KANTEN_BUNKATU value)
        {
            if (this.rbtnDispThink_1.IsChecked == true) { value = KANTEN_BUNKATU.NORMAL; }
            else                                        { value = KANTEN_BUNKATU.BUNKATU;   }
        }
        #endregion
        
        #endregion
    }
}
