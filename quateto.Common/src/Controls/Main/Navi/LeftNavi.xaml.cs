/*
 * Drives the left navigation panel: grade, class, term, subject, unit, auto-calculation, tally and
 * month lists whose selections are written into the LeftNaviInfo of the AppCache instance and
 * forwarded to the sub screen held in UctlSubBody. LeftNaviStart loads common master data and
 * binds the lists. Picking a class loads that class's data into AppRecodeData on up to three
 * parallel tasks, then rebuilds the dependent lists. The selection handlers, apart from the empty
 * one for lbTuutiKyoka, first have the sub screen validate; when the cache reports IsValidate
 * false they restore the index that the matching SetCacheOf method saved in the list's Tag.
 * Several rebinding methods detach their list's handler, and the flags _IsValidateBusy,
 * _IsRefresh, _IsNoSelectEvent and _IsNoResetGakunen keep cascaded events from validating again or
 * notifying.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;

using zaltaZo.Data;
using zaltaZo.Data.Entities;
using zaltaZo.Data.Enums;
using quateto.Common.Logics;
using quateto.Common.Misc;
using zaltaZo.Data.Models;
using zaltaZo.Common.Utils;

using zaltaZo.Data.Constants;

namespace quateto.Common.Controls.Main.Navi
{
    /// <summary>
    /// LeftNavi.xaml の相互作用ロジック
    /// </summary>
    public partial class LeftNavi : UserControl 
    {
        #region コンストラクタ

        /// <summary>
        /// コンストラクタ。
        /// </summary>
        public LeftNavi()
        {
            // Only builds the XAML-defined children; no list is bound until LeftNaviStart runs,
            // and the methods that read AppCache data assume it has run.
            this.InitializeComponent();
        }

        #endregion

        #region メンバー変数
        /// <summary>
        /// 形式チェック値
        /// </summary>
        private const Int32 CHECK_MODE = 1;

        /// <summary>
        /// 未設定
        /// </summary>
        private const string ___NO_ASSIGN_TEXT = "未設定";

        /// <summary>
        /// 作成ボタンアクティブ用：学年コード
        /// </summary>
        private Int32 _cacheClassCd = -1;

        // 「キャッシュの再読み込み」確認ダイアログから設定される種類
        private CACHE_MODE_TYPE _currentCacheModeType;

        // アプリが実行中であるキャッシュデータの取得状態
        private bool _IsCahceDataOfConfig;
        /// <summary>
        /// Cleared with the other two flags by SetCacheOfClass, and together with the report-card
        /// flag by ResetCacheDataStatu; the collection task sets it back to true in its finally
        /// block, so after a failed load the data is not fetched again until a flag is cleared.
        /// </summary>
        private bool _IsCahceDataOfShukei;
        /// <summary>
        /// Same life cycle as the collection flag: false makes _SetCacheDataByClass start the
        /// report-card task, and that task sets it true when it ends, whether or not its loads
        /// succeeded.
        /// </summary>
        private bool _IsCahceDataOfTsuchihyo;

        // 学年リスト選択による切り替えを無効にするデータ状態
        private bool _IsNoResetGakunen;


        // 学期制の分類
        private Int32 _gakkiSeiCd = (int)GAKKISEI_TYPE.GAKKI_TYPE_3;

        // 検証中であるデータ状態
        private bool _IsValidateBusy;


        // 単元処理中であるデータ状態
        private bool _IsTangenBusy;

        // リフレッシュ中であるデータ状態
        private bool _IsRefresh;

        // イベントを実行しない状態
        private bool _IsNoSelectEvent;


        // キャッシュデータを操作するロジック
        protected AppCache _quatetoCache = AppCache.GetInstance();

        // 左パネル内のデータを操作するロジック
        LeftNaviLogic LeftNaviLogic = new LeftNaviLogic(BLCLSID.LeftNaviLogic);
        // 共通処理ロジック
        BaseLogic BaseLogic = new BaseLogic(BLCLSID.BaseLogic);

        // 学級担任割り当てマスターリスト
        private List<ClassAssignData> _classAssignData;
        // 学期設定マスターリスト
        private List<GAKKI_SETTING_DAT> _gakkiSettingData;

        //
        // リストボックスで使用するデータ
        //

        // 学期マスターリスト
        private List<GakkiData> _gakkiData;
        // 学年マスターリスト
        private List<GakunenData> _gakunenData;
        // 教科マスターリスト
        private List<KyokaData> _kyokaData;
        /// <summary>
        /// Bound to lbTuutiKyoka by InitTuutiKyokaListBox, which appends a placeholder entry when
        /// it is empty.
        /// </summary>
        private List<KyokaData> _tuutiKyokaData;
        // 自動計算マスターリスト
        private List<JidoData> _jidoData;
        // 単元マスターリスト
        private List<TangenData> _tangenData;
        /// <summary>
        /// Units for the current term and subject, built by InitTangenListBox and bound to
        /// lbTangen; SetCacheOfTangen reads its count to decide whether a real selection exists.
        /// </summary>
        private List<TangenData> _tangenItems;
        // 月リスト
        private List<MonthData> _monthData;
        // 個別出力リスト
        List<KyokaData> _kyokaDataToKobetuPrint;

        /// <summary>
        /// 学期制の切り替え初回モードであるか否か
        /// </summary>
        public bool IsNotChangeCalss = false;

        /// <summary>
        /// Public flag that HasNenkanGakkiListBox sets true only for the duration of its own
        /// reselection of the current term.
        /// </summary>
        public bool suspendMode = false;


        #endregion

        #region イベント

        /// <summary>
        /// 文字サイズ切替時のイベント
        /// </summary>
        public virtual event IsFontSizeLargeEventHandler ClickFontSizeLargeButton; // 説明用の大きい文字サイズに変更するボタンのイベントハンドラー

        #endregion

        #region パブリックプロパティ

        /// <summary>
        /// 学期名を締め括りにするか（編成の場合は次年度になった年度になるため）？
        /// </summary>
        public Boolean IsGakkiNenkan { get; set; }

        /// <summary>
        /// 学期名を締め括りとして表示するか？
        /// </summary>
        public Boolean IsGakkiNenkanDisplay { get; set; }

        /// <summary>
        /// 左ナビを使用するサブ画面のコード
        /// </summary>
        public Int32 subPageCode { get; set; }

        /// <summary>
        /// 左ナビの単元リストを表示しない場合にセットするプロパティ
        /// </summary>
        public Boolean HideTangenListBox { get; set; }

        /// <summary>
        /// 学年リストボックスを使用して教科通知リストの検索を行うか
        /// </summary>
        public Boolean IsEnableGakunenListBox { get; set; }

        /// <summary>
        /// サブ画面制御クラス
        /// </summary>
        public SubBase UctlSubBody { get; set; }

        /// <summary>
        /// 学期制の分類
        /// </summary>
        public GAKKISEI_TYPE GakkiSeiType { get; set; }

        /// <summary>
        /// Write-only: it stores into _IsTangenBusy and offers no getter.
        /// </summary>
        public bool IsTangenBusy
        {
            set { this._IsTangenBusy = value; }
        }

        /// <summary>
        /// 教科の使用方法
        /// </summary>
        public KYOKA_USE_TYPE KyokaUseType { get; set; }

        #endregion

        #region プライベートメソッド

        /// <summary>
        /// 左ナビゲーター初期化
        /// </summary>
        public void LeftNaviStart()
        {
            // Public entry point; it must run after the control exists and after AppCache holds
            // LoginInfo, AppConfigInfo and AppRecodeData, because initialization reads all three.
            InitializeNavi();
        }

        /// <summary>
        /// 左ナビゲーター初期化
        /// </summary>
        private void InitializeNavi()
        {
            // 左パネルキャッシュ初期化
            this._quatetoCache.LeftNaviInfo = new LeftNaviInfo();
            // ログインユーザーのIDを取得
            Int32 loginUserId = this._quatetoCache.LoginInfo.TEACHER_CD.Value;

            // 処理対象の学制を取得
            this.GakkiSeiType = this._quatetoCache.AppConfigInfo.GAKKISEI_CD == (int)GAKKISEI_TYPE.GAKKI_TYPE_3 ? GAKKISEI_TYPE.GAKKI_TYPE_3 :
                                (this._quatetoCache.AppConfigInfo.GAKKISEI_CD == (int)GAKKISEI_TYPE.GAKKI_TYPE_2 ? GAKKISEI_TYPE.GAKKI_TYPE_2 : GAKKISEI_TYPE.NO_SETTING);
            // Example: a configured GAKKISEI_CD equal to the three-term value yields GAKKI_TYPE_3,
            // the two-term value yields GAKKI_TYPE_2, and any other number falls through to
            // NO_SETTING; _gakkiSeiCd keeps the same value as an integer for the unit filter in
            // InitTangenListBox.
            this._gakkiSeiCd = (int)this.GakkiSeiType;

            // 教科の使用方法
            IsGakkiNenkan = false; // 「通年」学期を非表示に戻す
            // Resets the usage mode so the first EnableKyokaListBox pass applies the DEFAULT rule.
            // The calls that follow must stay in this order: _SetCacheCommonData fills
            // _classAssignData and _gakkiSettingData, which InitClassListBox and InitGakkiListBox
            // read.
            KyokaUseType = KYOKA_USE_TYPE.DEFAULT;

            // 共通で使用するデータをセット
            this._SetCacheCommonData();

            // 左ナビの表示状態を初期化
            this.InitNavi();

            // リストボックスのセット
            this.InitializeListBox();
        }

        /// <summary>
        /// 左ナビの表示状態を初期化する
        /// </summary>
        private void InitNavi()
        {
            // The unit list starts disabled; InitTangenListBox binds nothing until
            // EnableTangenListBox clears this flag.
            this.HideTangenListBox = true;
        }

        /// <summary>
        /// 左ナビのリストボックスを初期化する
        /// </summary>
        public void InitializeListBox()
        {
            // 学年リストのセット
            InitGakunenListBox();

            // 年組リストのセット
            InitClassListBox();

            // 学期リストのセット
            InitGakkiListBox();

            // 月のリストボックス
            InitMonthListBox();
        }

        /// <summary>
        /// 収集と認定のキャッシュデータの取得状態をクリアする
        /// ターゲット帳票をセットしなおすため
        /// </summary>
        public void ResetCacheDataStatu()
        {
            // Leaves _IsCahceDataOfConfig untouched, so the next _SetCacheDataByClass call reloads
            // only the collection and report-card data, not the auto-calculation settings.
            this._IsCahceDataOfShukei = false;
            this._IsCahceDataOfTsuchihyo = false;
        }

        /// <summary>
        /// 認定書用にキャッシュをセットしなおしする
        /// </summary>
        public void SetCurrentCacheModeType(CACHE_MODE_TYPE cacheType)
        {
            // Only records the mode and loads nothing, so a later SetCacheModeType with the same
            // value does nothing.
            this._currentCacheModeType = cacheType;
        }

        /// <summary>
        /// 収集に必要なキャッシュデータを取得する
        /// </summary>
        /// <param name="cacheType"></param>
        public void SetCacheModeType(CACHE_MODE_TYPE cacheType)
        {
            // Loads only when the mode actually changes and a class is selected.
            // _SetCacheDataByClass then starts only the tasks whose flags are false, so switching
            // mode after everything is cached just records the new mode; calling
            // ResetCacheDataStatu first forces the collection and report-card reload.
            if (this._currentCacheModeType != cacheType && lbClass.SelectedIndex > -1)
            {
                // SelectedValue is the CLASS_CD of the selected ClassAssignData, as set by
                // SelectedValuePath in InitClassListBox.
                Int32 classCd = (Int32)lbClass.SelectedValue;
                this._SetCacheDataByClass(classCd, cacheType);
            }
        }

        /// <summary>
        /// 左ナビのリストボックスをリフレッシュする
        /// </summary>
        public void RefreshListBox()
        {
            // 左ナビのリストボックスをリフレッシュ中にする
            this._IsRefresh = true;

            // 教科の使用方法を初期状態に戻す
            this.KyokaUseType = KYOKA_USE_TYPE.DEFAULT;

            // 学年リストボックスを非表示にする
            this.grdGakunen.Visibility = Visibility.Collapsed;

            // 年組リストボックスを非表示にする
            this.grdClass.Visibility = Visibility.Collapsed;

            // 学期リストボックスを非表示にする
            this.grdGakki.Visibility = Visibility.Collapsed;

            // 教科リストボックスを非表示にする
            this.grdKyoka.Visibility = Visibility.Collapsed;

            // 通知表教科リストボックスを非表示にする
            this.grdTuutiKyoka.Visibility = Visibility.Collapsed;

            // 単元リストボックスを非表示にする
            this.grdTangen.Visibility = Visibility.Collapsed;

            // 自動計算リストボックスを単一選択にして非表示にする
            this.grdJido.Visibility = Visibility.Collapsed;

            // 月リストボックスを非表示にする
            this.grdMonth.Visibility = Visibility.Collapsed;
            // While _IsRefresh is set, uctlLeftNavi_CommonButtonClick drops every notification, so
            // nothing done here reaches the sub screen. The closing ResetGakunenOfCurrentClass
            // relies on grdGakunen having just been collapsed, which is its condition for deriving
            // the grade from the selected class.
            this.lbChkJido.Visibility = Visibility.Collapsed;
            // Restores the default auto-calculation layout: lbJido visible and single-select, and
            // the checkbox tally list and fncAllJidoCheck hidden, undoing any earlier
            // UseJidoMultiSelect.
            this.lbJido.Visibility = Visibility.Visible;
            this.lbJido.SelectionMode = SelectionMode.Single;
            this.fncAllJidoCheck.Visibility = Visibility.Collapsed;

            // 個別出力リストボックスを非表示にする
            this.grdKyokaToKobetusPrint.Visibility = Visibility.Collapsed;

            // 年組リストボックスで表示されている学年リストボックスを初期化する
            this.ResetGakunenOfCurrentClass();

            // 左ナビのリストボックスをリフレッシュ中終了にする
            this._IsRefresh = false;
        }


        /// <summary>
        /// 共通データをキャッシュにセットする
        /// </summary>
        private void _SetCacheCommonData()
        {
            // 学期設定マスターを取得
            this._gakkiSettingData = this._quatetoCache.AppRecodeData.GakkiSettingData;
            // 学級担任割り当てマスターを取得
            this._classAssignData = this.LeftNaviLogic.GetRenameListOfClassAssign( 
                                        this.BaseLogic.GetClassAssignDataByTeacher( 
                                            this._quatetoCache.AppRecodeData.ClassAssignData, 
                                            this._quatetoCache.LoginInfo.TEACHER_CD.Value ));
            // 教科マスターを取得
            this._quatetoCache.AppRecodeData.KyokaData = this.BaseLogic.GetKyokaData();
            
            /* 各学年が使用している教科リストを更新 */
            this._quatetoCache.AppRecodeData.KyokaDataEachOfGakunen = this.BaseLogic.GetKyokaEachOfGakunen();
            // 観点マスターを取得
            this._quatetoCache.AppRecodeData.KantenData = this.BaseLogic.GetKantenMaster();
        }

        /// <summary>
        /// 年組が変更された時にキャッシュデータを取得する(年組(学年)切り替え時)
        /// </summary>
        /// <param name="classCd"></param>
        private void _SetCacheDataByClass(Int32 classCd, CACHE_MODE_TYPE chacheType)
        {
            // Loads per-class data into AppRecodeData. Each of the three groups runs only when its
            // flag is false, on its own task with its own data context, and the calling thread
            // blocks on Wait until every started task ends. Any exception is logged and swallowed,
            // and the finally block records chacheType as the current mode even when nothing was
            // loaded.
            try
            {
                // Class codes of zero or less, such as the -1 placeholder added when no class is
                // assigned, skip every load; only the mode in the finally block is updated.
                if (0 < classCd)
                {
                    // Counts the groups still to load; zero means all three flags are set and no
                    // task is started. Before the checks, _kyokaData is rebuilt on every call from
                    // the master subjects, filtered for this class and the current KyokaUseType.
                    Int32 jobCount = 0;
                    // 取得タスク
                    TaskFactory jidoTask = null;
                    TaskFactory shukeiTask = null;

                    TaskFactory tsuchihyoTask = null;
                    // 取得済みデータを取得する
                    // 教科リストにセットする教科データの取得条件は
                    // 年組データの学年とマスターの教科に使用開始学年及び使用終了学年の
                    //範囲内であるデータを表示する
                    this._kyokaData = this.LeftNaviLogic.GetKyokaList(this._quatetoCache.AppRecodeData.KyokaData, this._classAssignData, classCd, this.KyokaUseType);

                    // 学年リスト、教科リストをリセット
                    if (!_IsNoResetGakunen)
                    {
                        // 年組選択で呼ばれるため、学級担任情報から年組を更新し他プロパティを更新する
                        ResetGakunenOfCurrentClass();
                    }

                    /*************************************************/
                    // 共通設定 開始
                    /*************************************************/
                    if (!this._IsCahceDataOfConfig)
                    {
                        // Task.Factory serves only as a marker that this group must load; the task
                        // itself is started later with StartNew.
                        jidoTask = Task.Factory;
                        jobCount++;
                    }
                    /*************************************************/
                    // 共通設定 終了
                    /*************************************************/

                    /*************************************************/
                    // 収集 開始
                    /*************************************************/
                    if (!this._IsCahceDataOfShukei)
                    {
                        shukeiTask = Task.Factory;
                        jobCount++;
                    }
                    /*************************************************/
                    // 収集 終了
                    /*************************************************/

                    /*************************************************/
                    // 通知表 開始
                    /*************************************************/
                    if (!this._IsCahceDataOfTsuchihyo)
                    {
                        tsuchihyoTask = Task.Factory;
                        jobCount++;
                    }
                    /*************************************************/
                    // 通知表 終了
                    /*************************************************/

                    /*************************************************/
                    // キャッシュデータを取得する
                    /*************************************************/
                    if (jobCount > 0)
                    {
                        // Handles stay null for groups that are not started, and the Wait calls
                        // below check for null before blocking.
                        Task jidoResult = null;
                        Task shukeiResult = null;
                        Task tsuchihyoResult = null;

                        // 共通設定
                        if (jidoTask != null)
                        {
                            // 自動計算設定の取得タスクを開始
                            jidoResult = jidoTask.StartNew(() =>
                            {
                                // [自動計算画面]ターゲット年組の共通設定等を作業するデータをセット
                                ConfigDataContext dc = ConfigDataContext.GetSharedConfigDataContext();

                                // The configuration context comes from GetSharedConfigDataContext,
                                // while the other two groups construct their own; each task
                                // connects, loads, and disconnects in its finally block.
                                try
                                {
                                    // Runs on a worker thread and writes JidoData and then
                                    // _jidoData, which InitJidoListBox and InitChkJidoListBox bind
                                    // on the UI thread only after the Wait calls below have
                                    // returned.
                                    dc.Connect(false);
                                    // [自動計算画面]ターゲット年組の共通設定等を作業するデータをセット
                                    this._quatetoCache.AppRecodeData.JidoData = this.LeftNaviLogic.GetCaheDataByClassOfJido(dc, classCd);
                                    // [自動計算画面]ターゲット年組の共通設定等を作業するデータをマスターから取得してセット
                                    this._jidoData = this.LeftNaviLogic.GetJidoDataOfCache(this._quatetoCache.AppRecodeData.JidoData);
                                }
                                catch (Exception ex)
                                {
                                    // 取得に失敗した場合は警告ログを出力する
                                    LoggerWrap.Warning(ex.Message, ex.StackTrace);
                                }
                                finally
                                {
                                    dc.DisConnect();
                                    // Set in finally, so a load that threw and was logged still
                                    // counts as done for this class.
                                    this._IsCahceDataOfConfig = true;
                                }
                           });
                        }
                        // 収集データ
                        if (shukeiTask != null)
                        {
                            // 収集データの取得タスクを開始
                            shukeiResult = shukeiTask.StartNew(() =>
                            {
                                // [収集画面画面]ターゲット年組の収集等を作業するデータをセット
                                ShukeiDataContext dc = new ShukeiDataContext();

                                // No catch here: an exception from any collection load skips the
                                // remaining ones, still disconnects and sets the flag, and then
                                // comes out of shukeiResult.Wait wrapped in an AggregateException,
                                // where the outer catch logs it.
                                try
                                {
                                    // The eleven collection lists are fetched one after another on
                                    // this single connection, each keyed only by classCd.
                                    dc.Connect(false);
                                    // [収集画面]ターゲット年組の単元データをセット
                                    this._quatetoCache.AppRecodeData.TangenData = this.LeftNaviLogic.GetCaheDataByClassOfTangen(dc, classCd);
                                    // [収集画面]ターゲット年組の特ア行動データをセット
                                    this._quatetoCache.AppRecodeData.TokutenData = this.LeftNaviLogic.GetCaheDataByClassOfTokuten(dc, classCd);
                                    // [収集画面]ターゲット年組の評価基準データをセット
                                    this._quatetoCache.AppRecodeData.HyokakijyunData = this.LeftNaviLogic.GetCaheDataByClassOfHyokakijyun(dc, classCd);
                                    // [収集画面]ターゲット年組の特ア活動(観点別)データをセット
                                    this._quatetoCache.AppRecodeData.TokutenKanitaiData = this.LeftNaviLogic.GetCaheDataByClassOfTokutenKanitai(dc, classCd);
                                    // [収集画面]ターゲット年組の特ア活動所見文データをセット
                                    this._quatetoCache.AppRecodeData.TokutenSyosetumonData = this.LeftNaviLogic.GetCaheDataByClassOfTokutenSyosetumon(dc, classCd);
                                    // [収集画面]ターゲット年組の単元所見文データをセット
                                    this._quatetoCache.AppRecodeData.TangenSyosetumonData = this.LeftNaviLogic.GetCaheDataByClassOfTangenSyosetumon(dc, classCd);
                                    // [収集画面]ターゲット年組の観点別評価データをセット
                                    this._quatetoCache.AppRecodeData.KanitaiHyokaData = this.LeftNaviLogic.GetCaheDataByClassOfKanitaiHyoka(dc, classCd);
                                    // [収集画面]ターゲット年組の身体の測定データをセット
                                    this._quatetoCache.AppRecodeData.SintaiData = this.LeftNaviLogic.GetCaheDataByClassOfSintai(dc, classCd);
                                    // [収集画面]ターゲット年組のスポーツテストデータをセット
                                    this._quatetoCache.AppRecodeData.SportsTestData = this.LeftNaviLogic.GetCaheDataByClassOfSportsTest(dc, classCd);
                                    // [収集画面]ターゲット年組の自動計算の収集済みデータをセット
                                    this._quatetoCache.AppRecodeData.JidoShusekiData = this.LeftNaviLogic.GetCaheDataByClassOfShusekibo(dc, classCd);
                                    // [収集画面]ターゲット年組の自動計算の収集済みデータ(月集計)をセット
                                    this._quatetoCache.AppRecodeData.MonthlyShusekiData = this.LeftNaviLogic.GetCaheDataByClassOfMonthlyJidoShusekibo(dc, classCd);
                                }
                                finally
                                {
                                    dc.DisConnect();
                                    this._IsCahceDataOfShukei = true;
                                }
                            });
                        }
                        // 通知表
                        if (tsuchihyoTask != null)
                        {
                            // Report-card group: like the configuration group, it logs and
                            // swallows its own exceptions.
                            tsuchihyoResult = tsuchihyoTask.StartNew(() =>
                            {
                                // [通知表画面]ターゲット年組の通知表データをセット
                                TsuchihyoDataContext dc = new TsuchihyoDataContext();

                                try
                                {
                                    // The eleven report-card lists are fetched in sequence on this
                                    // one connection, each keyed only by classCd.
                                    dc.Connect(false);
                                    // [通知表画面]ターゲット年組の通知表の通知表表示対象の行動項目設定をセット
                                    this._quatetoCache.AppRecodeData.CustomTuutiKomokuData = this.LeftNaviLogic.GetCaheDataByClassOfCustomTuutiKomoku(dc, classCd);
                                    // [通知表画面]ターゲット年組の通知表所見文等を作業するための道徳データをセット
                                    this._quatetoCache.AppRecodeData.DoutokuData = this.LeftNaviLogic.GetCaheDataByClassOfDoutoku(dc, classCd);
                                    // [通知表画面]ターゲット年組の通知表所見文等を作業するための外国語活動データをセット
                                    this._quatetoCache.AppRecodeData.GaikokugoKatudoData = this.LeftNaviLogic.GetCaheDataByClassOfGaikokugoKatudo(dc, classCd);
                                    // [通知表画面]ターゲット年組の通知表所見文等を作業するための総合的な学習の時間データをセット
                                    this._quatetoCache.AppRecodeData.SogoGakusyuJikanData = this.LeftNaviLogic.GetCaheDataByClassOfSogoGakusyuJikan(dc, classCd);
                                    // [通知表画面]ターゲット年組の統計為の科目の学習活動・指導の重点データをセット
                                    this._quatetoCache.AppRecodeData.GakusyuData = this.LeftNaviLogic.GetCaheDataByClassOfGakusyu(dc, classCd);
                                    // [通知表画面]ターゲット年組の通知表所見文等を作業するための特別な活動データをセット
                                    this._quatetoCache.AppRecodeData.TokubetuKatudoData = this.LeftNaviLogic.GetCaheDataByClassOfTokubetuKatudo(dc, classCd);
                                    // [通知表画面]ターゲット年組の通知表所見文等を作業するための行動データをセット
                                    this._quatetoCache.AppRecodeData.KodoData = this.LeftNaviLogic.GetCaheDataByClassOfKodo(dc, classCd);
                                    // [通知表画面]ターゲット年組の通知表所見文等を作業するための総合所見データをセット
                                    this._quatetoCache.AppRecodeData.SogoSyokenData = this.LeftNaviLogic.GetCaheDataByClassOfSogoSyoken(dc, classCd);
                                    // [通知表画面]ターゲット年組の通知表所見文等を作業するための出欠データをセット
                                    this._quatetoCache.AppRecodeData.SyukketuData = this.LeftNaviLogic.GetCaheDataByClassOfSyukketu(dc, classCd);
                                    // [通知表画面]ターゲット年組の通知表評定等を作業するための評定基準データをセット
                                    this._quatetoCache.AppRecodeData.HyoteikijyunData = this.LeftNaviLogic.GetCaheDataByClassOfHyoteikijyun(dc, classCd);
                                    // [通知表画面]ターゲット年組の通知表評定等を作業するための幼小観点別評価データをセット
                                    this._quatetoCache.AppRecodeData.YourokuHyokakijyunData = this.LeftNaviLogic.GetCaheDataByClassOfYourokuHyokakijyun(dc, classCd);
                                }
                                catch (Exception ex)
                                {
                                    // 取得に失敗した場合は警告ログを出力する
                                    LoggerWrap.Warning(ex.Message, ex.StackTrace);
                                }
                                finally
                                {
                                    dc.DisConnect();
                                    this._IsCahceDataOfTsuchihyo = true;
                                }
                            });
                        }

                        // The started tasks already run in parallel; waiting on them one after
                        // another still blocks until the slowest ends, so the per-class data is
                        // complete before the class handler rebuilds the subject, auto-calculation
                        // and unit lists.
                        if (jidoResult != null)
                        {
                            // 自動計算設定の取得処理を待つ
                            jidoResult.Wait();
                        }
                        if (shukeiResult != null)
                        {
                            // 収集データ取得処理を待つ
                            shukeiResult.Wait();
                        }
                        if (tsuchihyoResult != null)
                        {
                            // 通知表データ取得処理を待つ
                            tsuchihyoResult.Wait();
                        }
                    }
                }
            }
            catch (Exception e)
            {
                // Logged and swallowed: SetCacheOfClass and SetCacheModeType get no sign that
                // loading failed.
                LoggerWrap.Warning(e.Message, e.StackTrace);
            }
            finally
            {
                // Runs even for a non-positive class code or a failed load, so SetCacheModeType
                // compares later calls against this value.
                this._currentCacheModeType = chacheType;
            }
        }

        /// <summary>
        /// リストボックスを単一選択から複数選択へ切り替える
        /// </summary>
        public void UseJidoMultiSelect()
        {
            // Switches lbJido to Multiple; SetCacheOfJido then writes every selected code into
            // MULTI_JIDO_CD, and RefreshListBox switches back to Single.
            this.lbJido.SelectionMode = SelectionMode.Multiple;
        }

        /// <summary>
        /// Callback supplied by the host; UpdateTeacherName invokes it only when it has been set.
        /// </summary>
        public TransmitCommonEventHander UpdateTeacherNameDo;

        /// <summary>
        /// 教師名を更新する
        /// </summary>
        public void UpdateTeacherName()
        {
            if (UpdateTeacherNameDo != null)
            {
                UpdateTeacherNameDo();
            }
        }

        /// <summary>
        /// 年組変更時に学年Cdに該当学年をセットして学年リストボックスバインド選択年組データから学年Cdを判定する
        /// </summary>
        public void ResetGakunenOfCurrentClass()
        {
            // The handler is removed first so that setting lbGakunen.SelectedIndex below neither
            // validates the sub screen nor sends GAKUNEN_CHANGE; the finally block re-adds it even
            // if a cast throws.
            try
            {
                // 学年リストボックスを操作するので、一時的にイベント発生を遮断
                lbGakunen.SelectionChanged -= new SelectionChangedEventHandler(lbGakunen_SelectionChanged);

                // 学年リストボックスが非表示で年組が選択されている場合
                if (grdGakunen.Visibility == Visibility.Collapsed && lbClass.SelectedIndex > -1)
                {
                    // Runs only while the grade list is hidden, when the grade follows the
                    // selected class instead of a user pick. Example: a class whose assignment
                    // gives grade code 3 selects index 2 in lbGakunen.
                    Int32 classCd = (Int32)lbClass.SelectedValue;
                    this._quatetoCache.LeftNaviInfo.GAKUNEN_CD = this.LeftNaviLogic.GetGakunenCode(this._classAssignData, classCd);

                    // The assigned grade must be positive and differ from the current selection;
                    // an equal code leaves list and cache untouched. This relies on the grade list
                    // being ordered so that code n sits at index n-1.
                    if (this._quatetoCache.LeftNaviInfo.GAKUNEN_CD > 0 &&
                        (Int32)lbGakunen.SelectedValue != this._quatetoCache.LeftNaviInfo.GAKUNEN_CD
                        )
                    {
                        // 0始まり配列の取り扱い上のため、マイナス1で合わせる
                        Int32 gakunenCdIndex = this._quatetoCache.LeftNaviInfo.GAKUNEN_CD -1;
                        // 選択リストに指定
                        lbGakunen.SelectedIndex = gakunenCdIndex;
                        // 学年キャッシュのセット
                        this.SetCacheOfGakunen();
                    }
                }
            }
            finally
            {
                lbGakunen.SelectionChanged += new SelectionChangedEventHandler(lbGakunen_SelectionChanged);
            }
        }

        /// <summary>
        /// 学年変更時に学年CdからバインドしているClassAssignRenameDataを判定して年組リストボックに反映
        /// </summary>
        public void ResetClassOfCurrentGakunen()
        {
            // Mirror of ResetGakunenOfCurrentClass: with the class handler detached, selecting the
            // class here runs SetCacheOfClass directly, with no validation, no edit-flag update
            // and no CLASS_CHANGE notification.
            try
            {
                // 年組リストボックスを操作するので、一時的にイベント発生を遮断
                lbClass.SelectionChanged -= new SelectionChangedEventHandler(lbClass_SelectionChanged);

                if (lbGakunen.SelectedIndex > -1)
                {
                    Int32 gakunenCd = (Int32)lbGakunen.SelectedValue;
                    // GetClassCode maps the selected grade to one of the teacher's assigned
                    // classes; a result of zero or less leaves the class list alone.
                    this._quatetoCache.LeftNaviInfo.CLASS_CD = this.LeftNaviLogic.GetClassCode(this._classAssignData, gakunenCd);

                    if (this._quatetoCache.LeftNaviInfo.CLASS_CD > 0 &&
                        (Int32)lbClass.SelectedValue != this._quatetoCache.LeftNaviInfo.CLASS_CD
                    )
                    {
                        // Selected by CLASS_CD value rather than by position; SetCacheOfClass then
                        // clears the load flags and reloads the class's data.
                        lbClass.SelectedValue = this._quatetoCache.LeftNaviInfo.CLASS_CD;
                        // 年組キャッシュのセット
                        this.SetCacheOfClass();
                    }
                }
            }
            finally
            {
                lbClass.SelectionChanged += new SelectionChangedEventHandler(lbClass_SelectionChanged);
            }
        }

        /// <summary>
        /// 学年リストボックスを初期化する
        /// </summary>
        public void InitGakunenListBox()
        {
            // 学年ソース解放
            this.lbGakunen.ItemsSource = null;

            // 学年マスターリストを取得
            this._gakunenData = BaseLogic.GetGakunenDataList();

            // 学年リストボックスのデータソースをセットする
            this.lbGakunen.DisplayMemberPath = "GAKUNEN_NAME";
            // SelectedValue yields GAKUNEN_CD, which SetCacheOfGakunen and
            // ResetGakunenOfCurrentClass cast to Int32.
            this.lbGakunen.SelectedValuePath = "GAKUNEN_CD";

            // 学年マスターが取得できない状態にある場合は代替データを格納する
            if (0 >= this._gakunenData.Count)
            {
                // A placeholder with code -1 and the 未設定 text keeps one item selectable when the
                // grade master is empty. The handler is not detached in this method, so the
                // following selection of index 0 goes through lbGakunen_SelectionChanged whenever
                // that handler is attached.
                this._gakunenData.Add(new GakunenData() { GAKUNEN_CD = -1, GAKUNEN_NAME = ___NO_ASSIGN_TEXT });
            }

            // ソース貼り付け
            this.lbGakunen.ItemsSource = this._gakunenData;
            // 初期状態はインデックス0を指定
            this.lbGakunen.SelectedIndex = 0;
        }

        /// <summary>
        /// 学年リスト変更時のイベントハンドラ
        /// </summary>
        private void lbGakunen_SelectionChanged(Object sender, SelectionChangedEventArgs e)
        {
            // _IsValidateBusy turns away the SelectionChanged raised by the rollback below and any
            // event cascaded from the caching and notification steps; the finally block always
            // clears it.
            try
            {
                // すでに検証作業の途中であったらリターン
                if (this._IsValidateBusy){
                    return;
                }
                this._IsValidateBusy = true;

                // 子画面の変更検証の実行
                this.ValidateSubControl();

                // 変更検証NGの場合は選択を戻す
                if (!this._quatetoCache.IsValidate){
                    // 現在のインデックスを変えさせない
                    lbGakunen.SelectedIndex = (Int32)lbGakunen.Tag;
                } else {
                    // 学年キャッシュにインデックス値をセット
                    this.SetCacheOfGakunen();

                    // 学年の選択肢では学年のみをキャッシュにセットする
                    this.SetSelectedValueToCache(LEFTNAVI_TYPE.GAKUNEN);

                    // Only screens that set IsEnableGakunenListBox have the grade choice re-filter
                    // lbKyoka by report-card rules; EnableTuutiKyokaListBox may then move the
                    // subject and send KYOKA_CHANGE.
                    if (this.IsEnableGakunenListBox)
                    {
                        // 学年判定で教科リストを通知表教科リストと入れ替える
                        this.EnableTuutiKyokaListBox();
                    }
                }
            }
            finally
            {
                this._IsValidateBusy = false;
            }
        }


        /// <summary>
        /// 管理者が割り当てを変更した場合に割り当てデータを再取得する
        /// </summary>
        public void UpdateClassAssignData()
        {
            // 学級担任割り当てマスターを取得
            this._classAssignData = this.LeftNaviLogic.GetRenameListOfClassAssign(
                                        this.BaseLogic.GetClassAssignDataByTeacher(
                                            this._quatetoCache.AppRecodeData.ClassAssignData,
                                            this._quatetoCache.LoginInfo.TEACHER_CD.Value));

            // While the class list is rebound from the refreshed assignments, _IsNoSelectEvent
            // stops SetSelectedValueToCache from sending CLASS_CHANGE, and _IsNoResetGakunen stops
            // SetCacheOfClass and _SetCacheDataByClass from deriving the grade again.
            this._IsNoSelectEvent = true;
            this._IsNoResetGakunen = true;
            // 年組リストのセットをする
            this.InitClassListBox(isUpdate: false);
            this._IsNoResetGakunen = false;
            this._IsNoSelectEvent = false;
        }

        /// <summary>
        /// 年組リストボックスを初期化する
        /// </summary>
        public void InitClassListBox()
        {
            this.InitClassListBox(false);
        }

        /// <summary>
        /// 年組リストボックスを初期化する
        /// </summary>
        public void InitClassListBox(Boolean isUpdate)
        {
            // 年組ソース解放
            this.lbClass.ItemsSource = null;
            // 年組リストボックスのデータソースをセットする
            this.lbClass.DisplayMemberPath = "CLASS_NAME";
            // SelectedValue yields CLASS_CD, and SelectedItem is the ClassAssignData from which
            // SetCacheOfClass reads CLASS_ID and both names.
            this.lbClass.SelectedValuePath = "CLASS_CD";

            // 年組が取得できない状態にある場合は代替データを格納する
            if (0 >= this._classAssignData.Count)
            {
                // Placeholder for a teacher with no assignments; its CLASS_CD of -1 makes
                // _SetCacheDataByClass skip every load.
                this._classAssignData.Add(new ClassAssignData() { CLASS_CD = -1, CLASS_NAME = ___NO_ASSIGN_TEXT, CLASS_NAME_ONLY = ___NO_ASSIGN_TEXT, GENGO_BUNKATU = 1 });
            }

            // ソース貼り付け
            this.lbClass.ItemsSource = this._classAssignData;
            // キャッシュ対象の年組がなければインデックス0を指定
            for(int i=0;i < this._classAssignData.Count; i++)
            {
                // When the bound list contains _cacheClassCd, the method returns before selecting
                // index 0, and since ItemsSource was just reset no item is then selected. Trace:
                // _cacheClassCd starts at -1, so when only the -1 placeholder is bound, the loop
                // returns on its first pass and the placeholder stays unselected.
                if (this._classAssignData[i].CLASS_CD == this._cacheClassCd)
                {
                    return;
                }
            }
            // When lbClass_SelectionChanged is attached, selecting index 0 runs it: it validates,
            // caches the class, loads its data and rebuilds the dependent lists.
            this.lbClass.SelectedIndex = 0;
        }

        /// <summary>
        /// 年組リスト変更時のイベントハンドラ
        /// </summary>
        private void lbClass_SelectionChanged(Object sender, SelectionChangedEventArgs e)
        {
            // Unlike the other handlers, this one does not set _IsValidateBusy on entry. It sets
            // the flag only right before rolling back, so the SelectionChanged raised by that
            // rollback returns at this guard; the finally block clears it again.
            try
            {
                if (this._IsValidateBusy)
                {
                    return;
                }

                // The sub screen's edit flag is updated for NaviType.LeftClass before validation
                // runs.
                UpdateEditFlagSubControl(NaviType.LeftClass);

                // 子画面の変更検証の実行
                this.ValidateSubControl();

                // 変更検証NGの場合は選択を戻す
                if (!this._quatetoCache.IsValidate){
                    _IsValidateBusy=true;
                    // 現在のインデックスを変えさせない
                    lbClass.SelectedIndex = (Int32)lbClass.Tag;
                } else {
                    // 年組名称キャッシュ
                    this.SetCacheOfClass();
                    // 教科リストを初期化
                    this.InitKyokaListBox();
                    // Order matters: SetCacheOfClass above has loaded the class data and fixed the
                    // grade, the subject lists are rebuilt from the new _kyokaData and filtered by
                    // that grade, and InitTangenListBox comes last because it filters units by the
                    // KYOKA_CD just cached.
                    this.InitKyokaListBoxToKobetuPrint();
                    // 教科リストを学年条件判定で選択可能状態にする
                    this.EnableKyokaListBox();
                    // Enabling only takes effect if the list's item containers already exist; for
                    // a hidden list it happens later, in lbKyoka_SizeChanged, when the list first
                    // gets a size.
                    this.EnableKyokaListBoxAtKobetuPrint();
                    // 自動計算リストを初期化
                    this.InitJidoListBox();
                    // 集計リストを初期化
                    this.InitChkJidoListBox();
                    // 単元リストのセット
                    this.InitTangenListBox();

                    // 年組の選択肢では年組と学年をキャッシュにセットする
                    this.SetSelectedValueToCache(LEFTNAVI_TYPE.CLASS);
                }
            }
            finally
            {
                this._IsValidateBusy = false;
            }
        }

        /// <summary>
        /// 学期リストボックスを初期化する
        /// </summary>
        public void InitGakkiListBox()
        {
            // The handler is detached so the initial selection neither validates nor notifies; the
            // finally block caches the term and re-attaches the handler even if loading fails.
            try
            {
                // 学期リストボックスを解放させる
                this.lbGakki.SelectionChanged -= new SelectionChangedEventHandler(lbGakki_SelectionChanged);

                // 学期ソース解放
                this.lbGakki.ItemsSource = null;
                // 現在日付の学期コードを算出し、学期リストボックスの初期値に設定する
                // 学期マスターを取得
                this._gakkiData = BaseLogic.GetGakkiDataByGakkisei(this.GakkiSeiType, true);
                // 学期マスターのリストをキャッシュに保存する
                this._quatetoCache.LeftNaviInfo.GakkiList = this._gakkiData;
                // 学期リストボックスのデータソースをセットする
                this.lbGakki.DisplayMemberPath = "GAKKI_NAME";
                // The list is also stored in LeftNaviInfo.GakkiList, so code that reads the cache
                // sees the same terms that are bound here.
                this.lbGakki.SelectedValuePath = "GAKKI_CD";

                // The -1 placeholder is added only for NO_SETTING, not when the master comes back
                // empty under a configured term system.
                if(GakkiSeiType == GAKKISEI_TYPE.NO_SETTING)
                {
                    // 学期マスターが取得できない状態にある場合は代替データを格納する
                    this._gakkiData.Add(new GakkiData() { GAKKI_CD = -1, GAKKI_NAME = ___NO_ASSIGN_TEXT });
                }        

                // ソース貼り付け
                this.lbGakki.ItemsSource = this._gakkiData;

                {
                    Int32  nowGakkiIndex = 0;
                    // 学期設定マスターから現在日付の学期コードを算出し、インデックス値としてセットする
                    nowGakkiIndex = this.BaseLogic.GetNowGakki(this._gakkiSettingData, (Int32)this.GakkiSeiType);
                    // GetNowGakki derives today's term from the settings loaded in
                    // _SetCacheCommonData, and its result is used directly as a list position, not
                    // as a term code.
                    lbGakki.SelectedIndex = nowGakkiIndex;
                }
            }
            finally
            {
                this.SetCacheOfGakki();
                this.lbGakki.SelectionChanged += new SelectionChangedEventHandler(lbGakki_SelectionChanged);
            }
        }

        /// <summary>
        /// 学期リスト変更時のイベントハンドラ
        /// </summary>
        private void lbGakki_SelectionChanged(Object sender, SelectionChangedEventArgs e)
        {
            // Returns while another handler holds _IsValidateBusy, for example during a rollback
            // or a cascade from another list; on success the term is cached and the GAKKI branch
            // rebuilds units before notifying.
            if (this._IsValidateBusy)
            {
                return;
            }
            // 子画面の変更検証の実行
            this.ValidateSubControl();

            // 変更検証NGの場合は選択を戻す
            if (!this._quatetoCache.IsValidate){
                // 現在のインデックスを変えさせない
                lbGakki.SelectedIndex = (Int32)lbGakki.Tag;
            } else {
                // 学期名称キャッシュ
                this.SetCacheOfGakki();
                // 学期の選択肢では学期の集計データのみをキャッシュにセットする
                this.SetSelectedValueToCache(LEFTNAVI_TYPE.GAKKI);
            }
        }

        /// <summary>
        /// 教科リストボックスを初期化する
        /// </summary>
        private void InitKyokaListBox()
        {
            try
            {
                // SelectionChanged and SizeChanged are both detached during rebinding, so
                // selecting index 0 neither validates nor notifies and no size-driven enabling
                // runs mid-rebind; callers such as lbClass_SelectionChanged call
                // EnableKyokaListBox afterwards.
                this.lbKyoka.SelectionChanged -= new SelectionChangedEventHandler(lbKyoka_SelectionChanged);
                this.lbKyoka.SizeChanged -= new SizeChangedEventHandler(lbKyoka_SizeChanged);

                // 教科ソース解放
                this.lbKyoka.ItemsSource = null;
                // 教科リストボックスのデータソースをセットする
                this.lbKyoka.DisplayMemberPath = "KYOKA_NAME";
                this.lbKyoka.SelectedValuePath = "KYOKA_CD";

                // 教科が取得できない状態にある場合は代替データを格納する
                if (0 >= this._kyokaData.Count)
                {
                    // Placeholder with code -1 when GetKyokaList found no subject for this class
                    // and usage type.
                    this._kyokaData.Add(new KyokaData() { KYOKA_CD = -1, KYOKA_NAME = ___NO_ASSIGN_TEXT });
                }

                // ソース貼り付け
                this.lbKyoka.ItemsSource = this._kyokaData;
                // Index 0 is selected with the handler detached; EnableKyokaListBox may later move
                // the selection off a disabled subject.
                this.lbKyoka.SelectedIndex = 0;
            }
            finally
            {
                // Caching in finally keeps KYOKA_CD and the Tag rollback index in step with the
                // list even when rebinding throws.
                this.SetCacheOfKyoka();
                this.lbKyoka.SizeChanged += new SizeChangedEventHandler(lbKyoka_SizeChanged);
                this.lbKyoka.SelectionChanged += new SelectionChangedEventHandler(lbKyoka_SelectionChanged);
            }
        }

        /// <summary>
        /// 個別出力用の教科リストボックスを初期化する
        /// </summary>
        public void InitKyokaListBoxToKobetuPrint()
        {
            // Builds the five-subject list for individual printing from _kyokaData, so it must run
            // after InitKyokaListBox has refreshed that list; both of its handlers are detached
            // while binding.
            try
            {
                this.lbKyokaToKobetusPrint.SelectionChanged -= new SelectionChangedEventHandler(lbKyokaToKobetsuPrint_SelectionChanged);
                this.lbKyokaToKobetusPrint.SizeChanged -= new SizeChangedEventHandler(lbKyoka_SizeChanged);

                // 教科ソース解放
                this.lbKyokaToKobetusPrint.ItemsSource = null;

                // 教科リストボックスのデータソースをセットする
                this.lbKyokaToKobetusPrint.DisplayMemberPath = "KYOKA_NAME";
                this.lbKyokaToKobetusPrint.SelectedValuePath = "KYOKA_CD";

                // 教科が取得できない状態にある場合は代替データを格納する
                if (!this._kyokaData.Any())
                {
                    this._kyokaData.Add(new KyokaData() { KYOKA_CD = -1, KYOKA_NAME = ___NO_ASSIGN_TEXT });
                }

                // 個別出力リストは国語、社会、算数、理科、外国語の5教科のみ対象とする
                _kyokaDataToKobetuPrint = new List<KyokaData>();
                // Each of the five entries is picked by position, subject code minus one, so
                // _kyokaData must hold at least KyokaCdForeignLanguage items, the largest of the
                // five codes, in code order. When it holds fewer, only the placeholder is shown.
                if (Constants.KyokaCdForeignLanguage <= _kyokaData.Count)
                {
                    _kyokaDataToKobetuPrint.Add(_kyokaData[Constants.KyokaCdJapanese - 1]);
                    _kyokaDataToKobetuPrint.Add(_kyokaData[Constants.KyokaCdSociety - 1]);
                    _kyokaDataToKobetuPrint.Add(_kyokaData[Constants.KyokaCdMath - 1]);
                    _kyokaDataToKobetuPrint.Add(_kyokaData[Constants.KyokaCdScience - 1]);
                    _kyokaDataToKobetuPrint.Add(_kyokaData[Constants.KyokaCdForeignLanguage - 1]);
                }
                else
                {
                    _kyokaDataToKobetuPrint.Add(new KyokaData() { KYOKA_CD = -1, KYOKA_NAME = ___NO_ASSIGN_TEXT });
                }
                // ソース貼り付け
                this.lbKyokaToKobetusPrint.ItemsSource = _kyokaDataToKobetuPrint;

                // Keeps the two lists aligned by code: the print entry whose KYOKA_CD minus one
                // equals lbKyoka's index is chosen, otherwise position 0. Example: with lbKyoka on
                // index KyokaCdMath - 1, FindIndex returns 2, the math entry; a subject outside
                // the five gives 0.
                this.lbKyokaToKobetusPrint.SelectedIndex = _kyokaDataToKobetuPrint.FindIndex(k => k.KYOKA_CD - 1 == lbKyoka.SelectedIndex) != -1 ?
                                                           _kyokaDataToKobetuPrint.FindIndex(k => k.KYOKA_CD - 1 == lbKyoka.SelectedIndex) : 0;
            }
            finally
            {
                // SetCacheOfKyokaAtKobetuPrint writes back into lbKyoka.SelectedIndex through its
                // own mapping, so if lbKyoka held a subject outside the five it moves to the
                // KyokaCdJapanese position, and KYOKA_CD is overwritten from the print list.
                this.SetCacheOfKyokaAtKobetuPrint();
                this.lbKyokaToKobetusPrint.SizeChanged += new SizeChangedEventHandler(lbKyoka_SizeChanged);
                this.lbKyokaToKobetusPrint.SelectionChanged += new SelectionChangedEventHandler(lbKyokaToKobetsuPrint_SelectionChanged);
            }
        }

        /// <summary>
        /// 教科リストを初期化する
        /// </summary>
        public void SetInitKyokaList()
        {
            // Public wrapper that rebinds lbKyoka; it does not rebuild _kyokaData, which in this
            // class only _SetCacheDataByClass does.
            this.InitKyokaListBox();
        }

        /// <summary>
        /// 個別出力用教科リスト変更時のイベントハンドラ
        /// </summary>
        private void lbKyokaToKobetsuPrint_SelectionChanged(Object sender, SelectionChangedEventArgs e)
        {
            // Same validate-and-rollback pattern as lbKyoka_SelectionChanged. While
            // _IsValidateBusy is set, the lbKyoka change made by SetCacheOfKyokaAtKobetuPrint
            // re-enters lbKyoka_SelectionChanged only to return at its guard.
            try
            {
                if (this._IsValidateBusy){
                    return;
                }
                this._IsValidateBusy = true;

                // 子画面の変更検証の実行
                this.ValidateSubControl();

                // 変更検証NGの場合は選択を戻す
                if (!this._quatetoCache.IsValidate){
                    // 現在のインデックスを変えさせない
                    lbKyokaToKobetusPrint.SelectedIndex = (Int32)lbKyokaToKobetusPrint.Tag;
                } else {
                    // 教科名称キャッシュ
                    this.SetCacheOfKyokaAtKobetuPrint();
                    // 学期リストボックスが表示されている場合
                    if (this.lbGakki.Visibility == Visibility.Visible)
                    {
                        // 単元リスト初期化
                        this.InitTangenListBox();
                    }
                    // Sends the same KYOKA_CHANGE event that a pick in lbKyoka sends.
                    this.SetSelectedValueToCache(LEFTNAVI_TYPE.KYOKA);
                }
            }
            finally
            {
                this._IsValidateBusy = false;
            }
        }

        /// <summary>
        /// 教科リスト変更時のイベントハンドラ
        /// </summary>
        private void lbKyoka_SelectionChanged(Object sender, SelectionChangedEventArgs e)
        {

            // On success the unit list, which depends on the subject, is rebuilt only while
            // lbGakki is visible, and only after that is the sub screen notified.
            try
            {
                if (this._IsValidateBusy){
                    return;
                }
                this._IsValidateBusy = true;

                // 子画面の変更検証の実行
                this.ValidateSubControl();

                // 変更検証NGの場合は選択を戻す
                if (!this._quatetoCache.IsValidate){
                    // 現在のインデックスを変えさせない
                    lbKyoka.SelectedIndex = (Int32)lbKyoka.Tag;
                } else {
                    // 教科名称キャッシュ
                    this.SetCacheOfKyoka();

                    // 学期リストボックスが表示されている場合
                    if (this.lbGakki.Visibility == Visibility.Visible)
                    {
                        // 単元リスト初期化
                        this.InitTangenListBox();
                    }
                    this.SetSelectedValueToCache(LEFTNAVI_TYPE.KYOKA);
                }
            }
            finally
            {
                this._IsValidateBusy = false;
            }
        }

        /// <summary>
        /// ListBoxのSizeChangedイベントハンドラ
        /// </summary>
        private void lbKyoka_SizeChanged(Object sender,  SizeChangedEventArgs e)
        {
            // Shared by lbKyoka and lbKyokaToKobetusPrint, but it always re-filters lbKyoka
            // through EnableTuutiKyokaListBox or EnableKyokaListBox. A width or height going from
            // 0 to positive marks the first layout after the list became visible, when item
            // containers exist; ordinary resizes are ignored.
            ListBox lb = sender as ListBox;
            if (lb != null && lb.Items.Count > 0)
            {
                // ListBoxが表示された時(サイズが変わった時)
                if (e.PreviousSize.Width == 0 && e.NewSize.Width > 0 ||
                    e.PreviousSize.Height == 0 && e.NewSize.Height > 0)
                {
                    if (this.IsEnableGakunenListBox)
                    {
                        this.EnableTuutiKyokaListBox();
                    }
                    else
                    {
                        EnableKyokaListBox();
                    }
                }
            }
        }

        private void InitTuutiKyokaListBox()
        {
            // 教科ソース解放
            this.lbTuutiKyoka.ItemsSource = null;
            // 教科リストボックスのデータソースをセットする
            this.lbTuutiKyoka.DisplayMemberPath = "KYOKA_NAME";
            // Binds _tuutiKyokaData into lbTuutiKyoka, adds the -1 placeholder when it is empty
            // and selects the first item, with no handler detached.
            this.lbTuutiKyoka.SelectedValuePath = "KYOKA_CD";

            // 教科が取得できない状態にある場合は代替データを格納する
            if (0 >= this._tuutiKyokaData.Count)
            {
                this._tuutiKyokaData.Add(new KyokaData() { KYOKA_CD = -1, KYOKA_NAME = ___NO_ASSIGN_TEXT });
            }

            // ソース貼り付け
            this.lbTuutiKyoka.ItemsSource = this._tuutiKyokaData;
            this.lbTuutiKyoka.SelectedIndex = 0;
        }

        /// <summary>
        /// 教科リストボックスを条件判定に該当するものだけを選択可能にする
        /// </summary>
        public void EnableKyokaListBox()
        {
            // ListBoxのアイテム更新が反映されないことがあるようなのでUpdateLayoutを入れます。
            lbKyoka.UpdateLayout();

            // 項目が描画された状態にある場合にのみ値を扱うようにする
            if (lbKyoka.ItemContainerGenerator.Status == System.Windows.Controls.Primitives.GeneratorStatus.ContainersGenerated)
            {
                // Greys out subjects that fail the rule for the current KyokaUseType and moves the
                // selection to the first enabled item when the selected one is disabled; nothing
                // happens before containers exist. Example: selection on index 2, with index 0
                // disabled, 1 enabled and 2 disabled, gives isChange true and nextSelectIndex 1.
                Int32 selectedIndex = lbKyoka.SelectedIndex;
                // Stays -1 when no item is enabled; the reselection below then clears the
                // selection, and SetCacheOfKyoka records -1 and 未設定.
                Int32 nextSelectIndex = -1;
                Boolean isChange = false;

                // データがない場合は選択できないため、エラー処理にならないようにする
                if (this._kyokaData.Count > -1)
                {
                    // The syugyouHantei mode ignores the other flags: an item stays enabled only
                    // if IS_GT equals CHECK_MODE and its GAKUNEN_USE_LIST contains the cached
                    // GAKUNEN_CD.
                    if (this.KyokaUseType == KYOKA_USE_TYPE.syugyouHantei)
                    {
                        // 成績判定対象の学年判定でのみ有効にする
                        for (int kyokaAllCount = 0; kyokaAllCount < this._kyokaData.Count; kyokaAllCount++)
                        {
                            Boolean flag = true;
                            // 教科リストボックスの項目を取得
                            ListBoxItem lbI = lbKyoka.ItemContainerGenerator.ContainerFromIndex(kyokaAllCount) as ListBoxItem;
                            // 文字がグレイアウトになるか判定
                            if (null != lbI)
                            {
                                //教科リストの要素が成績判定になければ、判定を表示から外す
                                if (this._kyokaData[kyokaAllCount].IS_GT != CHECK_MODE)
                                {
                                    // 選択状態にある項目が表示対象でない場合は表示対象の最初の項目を選択するように調整する
                                    if (selectedIndex == kyokaAllCount)
                                    {
                                        isChange = true;
                                    }

                                    flag = false;
                                }
                                //教科リストの要素が成績判定の学年に含まれているか
                                if (!this._kyokaData[kyokaAllCount].GAKUNEN_USE_LIST.Contains(_quatetoCache.LeftNaviInfo.GAKUNEN_CD))
                                {
                                    // 選択状態にある項目が表示対象でない場合は表示対象の最初の項目を選択するように調整する
                                    if (selectedIndex == kyokaAllCount)
                                    {
                                        isChange = true;
                                    }

                                    flag = false;
                                }
                                // Items whose container is null are skipped, keeping their earlier
                                // IsEnabled and never becoming nextSelectIndex.
                                lbI.IsEnabled = flag;
                                // 最初に選択可能な項目を次の選択候補とする
                                if (flag && 0 > nextSelectIndex)
                                {
                                    nextSelectIndex = kyokaAllCount;
                                }
                            }
                        }
                    }
                    else
                    {
                        // 検索で使用可能な学年でのみ有効にする
                        for (Int32 kyokaAllCount = 0; kyokaAllCount < this._kyokaData.Count; kyokaAllCount++)
                        {
                            // In the other modes, DEFAULT, TANGEN_HYOKA and MAIN_SUBJECT each need
                            // one flag (IsDefault, IS_TASSEI or IS_MAIN) to equal CHECK_MODE,
                            // picked by the else-if chain; every mode also needs IsEnabled to
                            // equal CHECK_MODE.
                            Boolean flag = true;
                            // 教科リストボックスの項目を取得
                            ListBoxItem lbI = lbKyoka.ItemContainerGenerator.ContainerFromIndex(kyokaAllCount) as ListBoxItem;
                            // 文字がグレイアウトになるか判定
                            if (null != lbI)
                            {
                                //一般教科として使用しない教科は選択不可にする
                                if (this.KyokaUseType == KYOKA_USE_TYPE.DEFAULT && this._kyokaData[kyokaAllCount].IsDefault != CHECK_MODE)
                                {
                                    // 選択状態にある項目が表示対象でない場合は表示対象の最初の項目を選択するように調整する
                                    if (selectedIndex == kyokaAllCount)
                                    {
                                        isChange = true;
                                    }

                                    flag = false;
                                }
                                //単元評価の対象でない教科は選択不可にする
                                else if (this.KyokaUseType == KYOKA_USE_TYPE.TANGEN_HYOKA && this._kyokaData[kyokaAllCount].IS_TASSEI != CHECK_MODE)
                                {
                                    // 選択状態にある項目が表示対象でない場合は表示対象の最初の項目を選択するように調整する
                                    if (selectedIndex == kyokaAllCount)
                                    {
                                        isChange = true;
                                    }

                                    flag = false;
                                }
                                //主要教科でない教科は選択不可にする
                                else if (this.KyokaUseType == KYOKA_USE_TYPE.MAIN_SUBJECT && this._kyokaData[kyokaAllCount].IS_MAIN != CHECK_MODE)
                                {
                                    // 選択状態にある項目が表示対象でない場合は表示対象の最初の項目を選択するように調整する
                                    if (selectedIndex == kyokaAllCount)
                                    {
                                        isChange = true;
                                    }

                                    flag = false;
                                }
                                //利用可能でない教科は選択不可にする
                                if (this._kyokaData[kyokaAllCount].IsEnabled != CHECK_MODE)
                                {
                                    // 選択状態にある項目が表示対象でない場合は表示対象の最初の項目を選択するように調整する
                                    if (selectedIndex == kyokaAllCount)
                                    {
                                        isChange = true;
                                    }

                                    flag = false;
                                }
                                //面談備考の場合は常に選択をやり直す
                                if (this.KyokaUseType == KYOKA_USE_TYPE.mendanbikou)
                                {
                                    // For mendanbikou, isChange is set for every item that has a
                                    // container, so the selection always jumps to the first
                                    // enabled subject, even when the current one is enabled.
                                    isChange = true;
                                }

                                lbI.IsEnabled = flag;
                                // 最初に選択可能な項目を次の選択候補とする
                                if (flag && 0 > nextSelectIndex)
                                {
                                    nextSelectIndex = kyokaAllCount;
                                }
                            }
                        }
                    }

                    if (isChange)
                    {
                        try
                        {
                            lbKyoka.SelectionChanged -= new SelectionChangedEventHandler(lbKyoka_SelectionChanged);

                            // With the handler detached, the corrected selection is cached but
                            // neither validated nor sent to the sub screen.
                            this.lbKyoka.SelectedIndex = nextSelectIndex;
                            this.SetCacheOfKyoka();
                        }
                        catch (Exception ex)
                        {
                            LoggerWrap.Warning(ex.Message, ex.StackTrace);
                        }
                        finally
                        {
                            lbKyoka.SelectionChanged += new SelectionChangedEventHandler(lbKyoka_SelectionChanged);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// 教科リストボックスを条件判定に該当するものだけを選択可能にする
        /// </summary>
        public void EnableKyokaListBoxAtKobetuPrint()
        {
            // ListBoxのアイテム更新が反映されないことがあるようなのでUpdateLayoutを入れます。
            lbKyokaToKobetusPrint.UpdateLayout();

            // 項目が描画された状態にある場合にのみ値を扱うようにする
            if (lbKyokaToKobetusPrint.ItemContainerGenerator.Status == System.Windows.Controls.Primitives.GeneratorStatus.ContainersGenerated)
            {
                // Applies the same rules as EnableKyokaListBox to the five entries of
                // _kyokaDataToKobetuPrint, plus one extra rule for the foreign-language entry.
                Int32 selectedIndex = lbKyokaToKobetusPrint.SelectedIndex;
                Int32 nextSelectIndex = -1;
                Boolean isChange = false;

                // データがない場合は選択できないため、エラー処理にならないようにする
                if (this._kyokaDataToKobetuPrint.Count > -1)
                {
                    if (this.KyokaUseType == KYOKA_USE_TYPE.syugyouHantei)
                    {
                        // 成績判定対象の学年判定でのみ有効にする
                        for (int kyokaAllCount = 0; kyokaAllCount < this._kyokaDataToKobetuPrint.Count; kyokaAllCount++)
                        {
                            Boolean flag = true;
                            // 教科リストボックスの項目を取得
                            ListBoxItem lbI = lbKyokaToKobetusPrint.ItemContainerGenerator.ContainerFromIndex(kyokaAllCount) as ListBoxItem;
                            // 文字がグレイアウトになるか判定
                            if (null != lbI)
                            {
                                //教科リストの要素が成績判定になければ、判定を表示から外す
                                if (this._kyokaDataToKobetuPrint[kyokaAllCount].IS_GT != CHECK_MODE)
                                {
                                    // 選択状態にある項目が表示対象でない場合は表示対象の最初の項目を選択するように調整する
                                    if (selectedIndex == kyokaAllCount)
                                    {
                                        isChange = true;
                                    }

                                    flag = false;
                                }
                                //教科リストの要素が成績判定の学年に含まれているか
                                if (!this._kyokaDataToKobetuPrint[kyokaAllCount].GAKUNEN_USE_LIST.Contains(_quatetoCache.LeftNaviInfo.GAKUNEN_CD))
                                {
                                    // 選択状態にある項目が表示対象でない場合は表示対象の最初の項目を選択するように調整する
                                    if (selectedIndex == kyokaAllCount)
                                    {
                                        isChange = true;
                                    }

                                    flag = false;
                                }
                                lbI.IsEnabled = flag;
                                // 最初に選択可能な項目を次の選択候補とする
                                if (flag && 0 > nextSelectIndex)
                                {
                                    nextSelectIndex = kyokaAllCount;
                                }
                            }
                        }
                    }
                    else
                    {
                        // 検索で使用可能な学年でのみ有効にする
                        for (Int32 kyokaAllCount = 0; kyokaAllCount < this._kyokaDataToKobetuPrint.Count; kyokaAllCount++)
                        {
                            Boolean flag = true;
                            // 教科リストボックスの項目を取得
                            ListBoxItem lbI = lbKyokaToKobetusPrint.ItemContainerGenerator.ContainerFromIndex(kyokaAllCount) as ListBoxItem;
                            // 文字がグレイアウトになるか判定
                            if (null != lbI)
                            {
                                //一般教科として使用しない教科は選択不可にする
                                if (this.KyokaUseType == KYOKA_USE_TYPE.DEFAULT && this._kyokaDataToKobetuPrint[kyokaAllCount].IsDefault != CHECK_MODE)
                                {
                                    // 選択状態にある項目が表示対象でない場合は表示対象の最初の項目を選択するように調整する
                                    if (selectedIndex == kyokaAllCount)
                                    {
                                        isChange = true;
                                    }

                                    flag = false;
                                }
                                //単元評価の対象でない教科は選択不可にする
                                else if (this.KyokaUseType == KYOKA_USE_TYPE.TANGEN_HYOKA && this._kyokaDataToKobetuPrint[kyokaAllCount].IS_TASSEI != CHECK_MODE)
                                {
                                    // 選択状態にある項目が表示対象でない場合は表示対象の最初の項目を選択するように調整する
                                    if (selectedIndex == kyokaAllCount)
                                    {
                                        isChange = true;
                                    }

                                    flag = false;
                                }
                                //主要教科でない教科は選択不可にする
                                else if (this.KyokaUseType == KYOKA_USE_TYPE.MAIN_SUBJECT && this._kyokaDataToKobetuPrint[kyokaAllCount].IS_MAIN != CHECK_MODE)
                                {
                                    // 選択状態にある項目が表示対象でない場合は表示対象の最初の項目を選択するように調整する
                                    if (selectedIndex == kyokaAllCount)
                                    {
                                        isChange = true;
                                    }

                                    flag = false;
                                }
                                //利用可能でない教科は選択不可にする
                                if (this._kyokaDataToKobetuPrint[kyokaAllCount].IsEnabled != CHECK_MODE)
                                {
                                    // 選択状態にある項目が表示対象でない場合は表示対象の最初の項目を選択するように調整する
                                    if (selectedIndex == kyokaAllCount)
                                    {
                                        isChange = true;
                                    }

                                    flag = false;
                                }
                                //面談備考の場合は常に選択をやり直す
                                if (this.KyokaUseType == KYOKA_USE_TYPE.mendanbikou)
                                {
                                    isChange = true;
                                }

                                // 外国語は5・6年生のみ選択可能にする
                                if ( this._kyokaDataToKobetuPrint[kyokaAllCount].KYOKA_CD == Constants.KyokaCdForeignLanguage &&
                                    _quatetoCache.LeftNaviInfo.GAKUNEN_CD != 5 && _quatetoCache.LeftNaviInfo.GAKUNEN_CD != 6)
                                {
                                    // Foreign language is enabled only for grade codes 5 and 6;
                                    // this rule clears flag only and leaves isChange as the
                                    // earlier rules set it.
                                    flag = false;
                                }

                                lbI.IsEnabled = flag;
                                // 最初に選択可能な項目を次の選択候補とする
                                if (flag && 0 > nextSelectIndex)
                                {
                                    nextSelectIndex = kyokaAllCount;
                                }
                            }
                        }
                    }

                    if (isChange)
                    {
                        try
                        {
                            lbKyokaToKobetusPrint.SelectionChanged -= new SelectionChangedEventHandler(lbKyokaToKobetsuPrint_SelectionChanged);

                            // The selection is corrected with the handler detached;
                            // SetCacheOfKyokaAtKobetuPrint then also moves lbKyoka to the matching
                            // index.
                            lbKyokaToKobetusPrint.SelectedIndex = nextSelectIndex;
                            this.SetCacheOfKyokaAtKobetuPrint();
                        }
                        catch (Exception ex)
                        {
                            LoggerWrap.Warning(ex.Message, ex.StackTrace);
                        }
                        finally
                        {
                            lbKyokaToKobetusPrint.SelectionChanged += new SelectionChangedEventHandler(lbKyokaToKobetsuPrint_SelectionChanged);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// 通知表教科リストボックスを条件判定に該当するものだけを選択可能にする
        /// </summary>
        public void EnableTuutiKyokaListBox()
        {
            // ListBoxのアイテム更新が反映されないことがあるようなのでUpdateLayoutを入れます。
            lbKyoka.UpdateLayout();

            // 項目が描画された状態にある場合にのみ値を扱うようにする
            if (lbKyoka.ItemContainerGenerator.Status == System.Windows.Controls.Primitives.GeneratorStatus.ContainersGenerated)
            {
                // Report-card variant working on lbKyoka and _kyokaData: a subject with an empty
                // GAKUNEN_USE_LIST is always enabled; otherwise it needs the cached GAKUNEN_CD in
                // that list and IS_TUUTI equal to CHECK_MODE. KyokaUseType is not consulted.
                Int32 selectedIndex = lbKyoka.SelectedIndex;
                Int32 nextSelectIndex = -1;
                Boolean isChange = false;

                // データがない場合は選択できないため、エラー処理にならないようにする
                if (this._kyokaData.Count > -1)
                {
                        // 検索で使用可能な学年でのみ有効にする
                        for (Int32 kyokaAllCount = 0; kyokaAllCount < this._kyokaData.Count; kyokaAllCount++)
                        {
                            Boolean flag = true;
                            // 教科リストボックスの項目を取得
                            ListBoxItem lbI = lbKyoka.ItemContainerGenerator.ContainerFromIndex(kyokaAllCount) as ListBoxItem;
                            // 文字がグレイアウトになるか判定
                            if (null != lbI)
                            {
                                // Example: a subject whose GAKUNEN_USE_LIST is {3, 4} and whose
                                // IS_TUUTI is on is enabled for grade 4 and disabled for grade 5;
                                // with an empty list it is enabled for every grade.
                                if (this._kyokaData[kyokaAllCount].GAKUNEN_USE_LIST.Count > 0 )
                                {
                                    //① マスタに学年使用リストがくっついている場合
                                    Int32 selectGakunenCd = this._quatetoCache.LeftNaviInfo.GAKUNEN_CD;
                                    // 学年使用リストの要素に選択学年CDが含まれていない
                                    if (!this._kyokaData[kyokaAllCount].GAKUNEN_USE_LIST.Contains(selectGakunenCd))
                                    {
                                        // 選択状態にある項目が表示対象でない場合は表示対象の最初の項目を選択するように調整する
                                        if (selectedIndex == kyokaAllCount)
                                        {
                                            isChange = true;
                                        }

                                        flag = false;
                                    }
                                    //② 通知表教科フラグが立っていない
                                    if (this._kyokaData[kyokaAllCount].IS_TUUTI != CHECK_MODE)
                                    {
                                        // 選択状態にある項目が表示対象でない場合は表示対象の最初の項目を選択するように調整する
                                        if (selectedIndex == kyokaAllCount)
                                        {
                                            isChange = true;
                                        }

                                        flag = false;
                                    }
                                }
                                lbI.IsEnabled = flag;
                                // 最初に選択可能な項目を次の選択候補とする
                                if (flag && 0 > nextSelectIndex)
                                {
                                    nextSelectIndex = kyokaAllCount;
                                }
                            }
                        }

                    if (isChange)
                    {
                        try
                        {
                            lbKyoka.SelectionChanged -= new SelectionChangedEventHandler(lbKyoka_SelectionChanged);

                            this.lbKyoka.SelectedIndex = nextSelectIndex;
                            this.SetCacheOfKyoka();

                            // 教科の変更をサブ画面に通知する
                            int eventValue = (int)LEFTNAVI_TYPE.KYOKA;
                            // Unlike in EnableKyokaListBox, a forced reselection here is announced
                            // to the sub screen as KYOKA_CHANGE, which validates first and is
                            // dropped while _IsRefresh is set.
                            this.uctlLeftNavi_CommonButtonClick(LEFTNAVI_EVENT_TYPE.KYOKA_CHANGE, eventValue);
                        }
                        catch (Exception ex)
                        {
                            LoggerWrap.Warning(ex.Message, ex.StackTrace);
                        }
                        finally
                        {
                            lbKyoka.SelectionChanged += new SelectionChangedEventHandler(lbKyoka_SelectionChanged);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// 自動計算リストをキャッシュデータにその画面に表示されているターゲット年組でセットする
        /// </summary>
        /// <param name="dc"></param>
        public void UpdateToDataOfJido(ConfigDataContext dc)
        {
            // Reloads JidoData for the cached CLASS_CD on the caller's open context and rebinds
            // lbJido with the current _jidoData; the parameterless overload recomputes _jidoData
            // from the cache.
            Int32 classCd = this._quatetoCache.LeftNaviInfo.CLASS_CD;
            
            this._quatetoCache.AppRecodeData.JidoData = this.LeftNaviLogic.GetCaheDataByClassOfJido(dc, classCd);
            
            this.InitJidoListBox();
        }

        /// <summary>
        ///　教科に紐づく自動計算リストを再設定する
        /// </summary>
        public void UpdateToDataOfJido()
        {
            // 自動計算リスト取得
            this._jidoData = this.LeftNaviLogic.GetJidoDataOfCache(this._quatetoCache.AppRecodeData.JidoData);
            // 新しくした自動計算リストボックスをバインド
            this.InitJidoListBox();
        }

        /// <summary>
        /// 自動計算リストボックスを初期化する
        /// </summary>
        public void InitJidoListBox()
        {
            // The handler is detached while rebinding; the finally block caches the first item and
            // re-attaches the handler.
            try
            {

                // 自動計算リストボックスを解放させる
                this.lbJido.SelectionChanged -= new SelectionChangedEventHandler(lbJido_SelectionChanged);

                // 自動計算ソース解放
                this.lbJido.ItemsSource = null;
                // 自動計算リストボックスのデータソースをセットする
                this.lbJido.DisplayMemberPath = "JIDO_NAME_BANGO";
                this.lbJido.SelectedValuePath = "JIDO_CD";

                // When _jidoData is empty, a separate one-item list holding the -1 placeholder is
                // bound and _jidoData stays empty; otherwise the same _jidoData instance is bound.
                List<JidoData> dispData = new List<JidoData>();
                // 自動計算が取得できない状態にある場合は代替データを格納する
                if (0 >= this._jidoData.Count)
                {
                    dispData.Add(new JidoData() { JIDO_CD = -1, JIDO_NAME = ___NO_ASSIGN_TEXT });
                }
                else
                {
                    dispData = this._jidoData;
                }

                // ソース貼り付け
                this.lbJido.ItemsSource = dispData;
                this.lbJido.SelectedIndex = 0;
            }
            finally
            {
                this.SetCacheOfJido();
                this.lbJido.SelectionChanged += new SelectionChangedEventHandler(lbJido_SelectionChanged);
            }
        }

        /// <summary>
        /// 自動計算リスト変更時のイベントハンドラ
        /// </summary>
        private void lbJido_SelectionChanged(Object sender, SelectionChangedEventArgs e)
        {
            // After the busy check, the sub screen's edit flag is updated for NaviType.LeftJido
            // before validation; the handler then either rolls back to the Tag index or caches and
            // sends JIDO_CHANGE.
            try
            {
                if (this._IsValidateBusy)
                {
                    return;
                }
                this._IsValidateBusy = true;
                UpdateEditFlagSubControl(NaviType.LeftJido);
                // 子画面の変更検証の実行
                this.ValidateSubControl();

                // 変更検証NGの場合は選択を戻す
                if (!this._quatetoCache.IsValidate){
                    // 現在のインデックスを変えさせない
                    lbJido.SelectedIndex = (Int32)lbJido.Tag;
                } else {
                    // 自動計算名称キャッシュ
                    this.SetCacheOfJido();
                    this.SetSelectedValueToCache(LEFTNAVI_TYPE.JIDO);
                }
            }
            finally
            {
                this._IsValidateBusy = false;
            }
        }

        /// <summary>
        /// Stores the caller's unit list in _tangenData and rebinds lbTangen through
        /// InitTangenListBox.
        /// </summary>
        public void SetToDataOfTangen(List<TangenData> tangenData)
        {
            // 単元リストを外部から受けてリストボックスを再構成する
            this._tangenData = tangenData;
            // 新しくした単元リストボックスをバインド
            this.InitTangenListBox();
        }

        /// <summary>
        /// 集計リストをキャッシュデータにその画面に表示されているターゲット年組でセットする
        /// </summary>
        /// <param name="dc"></param>
        public void UpdateToDataOfChkJido(ConfigDataContext dc)
        {
            // Same reload as UpdateToDataOfJido(dc), but it rebinds the checkbox tally list
            // instead.
            Int32 classCd = this._quatetoCache.LeftNaviInfo.CLASS_CD;

            this._quatetoCache.AppRecodeData.JidoData = this.LeftNaviLogic.GetCaheDataByClassOfJido(dc, classCd);

            this.InitChkJidoListBox();
        }

        /// <summary>
        ///　教科に紐づく自動計算リストを再設定する
        /// </summary>
        public void UpdateToDataOfChkJido()
        {
            // 集計リスト取得
            this._jidoData = this.LeftNaviLogic.GetJidoDataOfCache(this._quatetoCache.AppRecodeData.JidoData);
            // 新しくした集計リストボックスをバインド
            this.InitChkJidoListBox();
        }

        /// <summary>
        /// 集計リストボックスを初期化する
        /// </summary>
        public void InitChkJidoListBox()
        {
            // Binds the same _jidoData as lbJido, but its selection is cached as the CHK_JIDO_CD
            // code list rather than as a single code.
            try
            {

                // 集計リストボックスを解放させる
                this.lbChkJido.SelectionChanged -= new SelectionChangedEventHandler(lbChkJido_SelectionChanged);

                // 集計ソース解放
                this.lbChkJido.ItemsSource = null;
                // 集計リストボックスのデータソースをセットする
                this.lbChkJido.DisplayMemberPath = "JIDO_NAME_BANGO";
                this.lbChkJido.SelectedValuePath = "JIDO_CD";

                List<JidoData> dispData = new List<JidoData>();
                // 集計が取得できない状態にある場合は代替データを格納する
                if (0 >= this._jidoData.Count)
                {
                    dispData.Add(new JidoData() { JIDO_CD = -1, JIDO_NAME = ___NO_ASSIGN_TEXT });
                }
                else
                {
                    dispData = this._jidoData;
                }

                // ソース貼り付け
                this.lbChkJido.ItemsSource = dispData;
                // Starts with only the first item selected; btnCheckAllJido_Click and
                // btnCheckAllJidoRemove_Click change the whole selection at once.
                this.lbChkJido.SelectedIndex = 0;
            }
            finally
            {
                this.SetCacheOfChkJido();
                this.lbChkJido.SelectionChanged += new SelectionChangedEventHandler(lbChkJido_SelectionChanged);
            }
        }

        /// <summary>
        /// 集計リスト変更時のイベントハンドラ
        /// </summary>
        private void lbChkJido_SelectionChanged(Object sender, SelectionChangedEventArgs e)
        {
            // Each change to the checked set, including the bulk ones from the two buttons, is
            // validated before CHK_JIDO_CD is rebuilt and CHKJIDO_CHANGE is sent.
            try
            {
                if (this._IsValidateBusy)
                {
                    return;
                }
                this._IsValidateBusy = true;

                // 子画面の変更検証の実行
                ValidateSubControl();

                // 変更検証NGの場合は選択を戻す
                if (!this._quatetoCache.IsValidate)
                {
                    // 現在のインデックスを変えさせない
                    lbChkJido.SelectedIndex = (Int32)lbChkJido.Tag;
                }
                else
                {
                    // 集計キャッシュ
                    this.SetCacheOfChkJido();
                    this.SetSelectedValueToCache(LEFTNAVI_TYPE.CHKJIDO);
                }
            }
            finally
            {
                this._IsValidateBusy = false;
            }
        }

        /// <summary>
        /// 単元リストボックスを有効にする
        /// </summary>
        public void EnableTangenListBox()
        {
            // Clears HideTangenListBox so that InitTangenListBox binds units; an
            // ApplicationException from GetTangenListBoxItems ends up logged here.
            try
            {
                this.HideTangenListBox = false;
                this.InitTangenListBox();
            }
            catch(Exception ex)
            {
                LoggerWrap.Warning(ex.Message, ex.StackTrace);
            }
        }

        /// <summary>
        /// 単元リストボックスを初期化する
        /// </summary>
        public void InitTangenListBox()
        {
            try
            {
                // The finally block caches and re-attaches even when the list is hidden, so
                // TANGEN_CD and TANGEN_NAME are refreshed from whatever lbTangen holds.
                this.lbTangen.SelectionChanged -= new SelectionChangedEventHandler(lbTangen_SelectionChanged);
                if (!this.HideTangenListBox)
                {
                    // 学期制で絞られた単元マスターリストを取得
                    List<TangenData> tmpTangen = this.LeftNaviLogic.GetTangenDataOfCache(this._quatetoCache.AppRecodeData.TangenData, this._gakkiSeiCd);

                    // 左ナビで選択された学期CDと教科CDで単元マスターデータを抽出
                    Int32 inputGakkiCd = this._quatetoCache.LeftNaviInfo.GAKKI_CD;
                    // Depends on GAKKI_CD and KYOKA_CD already cached by SetCacheOfGakki and
                    // SetCacheOfKyoka, which is why callers rebuild the unit list after those
                    // lists.
                    Int32 inputKyokaCd = this._quatetoCache.LeftNaviInfo.KYOKA_CD;

                    lbTangen.SelectedIndex = -1;
                    // Without a positive term and subject, or with no units for the term system,
                    // the list falls back to the placeholder below.
                    if (0 < inputGakkiCd&& 0 < inputKyokaCd && 0 < tmpTangen.Count)
                    {
                        // 単元リストボックスの項目データを取得
                        this._tangenItems = this.GetTangenListBoxItems(tmpTangen, inputGakkiCd, inputKyokaCd);
                    }
                    else
                    {
                        // 単元リストボックスに項目データを作成する
                        this._tangenItems = new List<TangenData>();
                    }

                    // 単元リストボックスのデータソースをセットする
                    this.lbTangen.ItemsSource = null;
                    // ItemsSource is cleared first because Items.Clear is allowed only while
                    // ItemsSource is null.
                    this.lbTangen.Items.Clear();
                    this.lbTangen.DisplayMemberPath = "TANGEN_NAME";
                    this.lbTangen.SelectedValuePath = "TANGEN_CD";

                    // 単元が取得できない状態にある場合は代替データを格納する
                    if (0 >= this._tangenItems.Count)
                    {
                        // The placeholder has a null TANGEN_CD, so selecting it caches a null code
                        // together with the 未設定 name.
                        this._tangenItems.Add(new TangenData() { TANGEN_CD = null, TANGEN_NAME = ___NO_ASSIGN_TEXT });
                    }

                    // ソース貼り付け
                    this.lbTangen.ItemsSource = this._tangenItems;
                    this.lbTangen.SelectedIndex = 0;
                }
            }
            finally
            {
                this.SetCacheOfTangen();
                this.lbTangen.SelectionChanged += new SelectionChangedEventHandler(lbTangen_SelectionChanged);
            }
        }

        /// <summary>
        /// 月リストボックスを初期化する
        /// </summary>
        public void InitMonthListBox()
        {
            // Today's month is selected and cached before the handler is attached, so the initial
            // selection skips validation.
            Int32 NOW_MONTH = DateTime.Now.Month;

            // ソース解放
            this.lbMonth.ItemsSource = null;

            // リストボックスのデータソースをセットする
            this.lbMonth.DisplayMemberPath = "MONTH";
            this.lbMonth.SelectedValuePath = "MONTH_CD";

            this._monthData = new List<MonthData>();

            // 4月始まりで12か月分のリストを作成する
            Int32 loopStartMonth = 4;
            // Builds the twelve months in school-year order, April first. Trace: the counter runs
            // 4 to 12 for indexes 0 to 8, reaches 13 and wraps to 1 at index 9, and ends on 3 at
            // index 11.
            for (Int32 monthIndex = 0; monthIndex < 12; monthIndex ++)
            {
                if (loopStartMonth > 12)
                {
                    loopStartMonth = 1;
                }
                MonthData tmpData = new MonthData();
                // MONTH holds the display text, such as 4月, and MONTH_CODE the month number.
                tmpData.MONTH = string.Format("{0}月", loopStartMonth);
                tmpData.MONTH_CODE = loopStartMonth;
                this._monthData.Add(tmpData);
                loopStartMonth ++;
            }

            // ソース貼り付け
            this.lbMonth.ItemsSource = this._monthData;

            // 現在の月を画面オープン直後のインデックスとする
            this.lbMonth.SelectedIndex = this.monthConvertIndex(NOW_MONTH);
            // 月キャッシュのセット
            this.SetCacheOfMonth();
            this.lbMonth.SelectionChanged += new SelectionChangedEventHandler(lbMonth_SelectionChanged);
        }

        /// <summary>
        /// 一覧出力の連続出力の為に月リストボックスのindexを取得して使う
        /// </summary>
        public void setCurrentMonth()
        {
            // The handler is attached, so moving to today's month validates the sub screen and
            // sends MONTH_CHANGE when the index actually changes.
            Int32 NOW_MONTH = DateTime.Now.Month;

            // 現在の月を画面オープン直後のインデックスとする
            this.lbMonth.SelectedIndex = this.monthConvertIndex(NOW_MONTH);
        }

        /// <summary>
        /// 月リスト変更時のイベントハンドラ
        /// </summary>
        void lbMonth_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            try
            {
                // Calls UctlSubBody.Validate directly, so unlike ValidateSubControl it does not
                // raise the cache's IsValidateBusy while validating.
                if (this._IsValidateBusy) return;
                this._IsValidateBusy = true;

                // 子画面の変更検証の実行
                if (this.UctlSubBody != null) this.UctlSubBody.Validate();

                // 変更検証NGの場合は選択を戻す
                if (!this._quatetoCache.IsValidate){
                    // 現在のインデックスを変えさせない
                    this.lbMonth.SelectedIndex = (Int32)lbMonth.Tag;
                } else {
                    // 月名称キャッシュ
                    this.SetCacheOfMonth();
                    // 月の選択肢では月をキャッシュにセットする
                    SetSelectedValueToCache(LEFTNAVI_TYPE.MONTH);
                }
            }
            finally
            {
                this._IsValidateBusy = false;
            }
        }

        /// <summary>
        /// 単元リスト変更時のイベントハンドラ
        /// </summary>
        private void lbTangen_SelectionChanged(Object sender, SelectionChangedEventArgs e)
        {
            // On success caches the unit code and name and sends TANGEN_CHANGE; on failure
            // restores the index saved by SetCacheOfTangen.
            try
            {
                if (this._IsValidateBusy){
                    return;
                }
                this._IsValidateBusy = true;
                
                // 子画面の変更検証の実行
                this.ValidateSubControl();

                // 変更検証NGの場合は選択を戻す
                if (!this._quatetoCache.IsValidate){
                    // 現在のインデックスを変えさせない
                    lbTangen.SelectedIndex = (Int32)lbTangen.Tag;
                } else {
                    // 単元表記名称キャッシュ
                    this.SetCacheOfTangen();
                    // 単元の選択肢では単元をキャッシュにセットする
                    this.SetSelectedValueToCache(LEFTNAVI_TYPE.TANGEN);
                }
            }
            finally
            {
                this._IsValidateBusy = false;
            }
        }

        /// <summary>
        /// 左ナビの学期リストボックスをキャッシュなしで再描画する
        /// </summary>
        public void HasNenkanGakkiListBox(Boolean isNenkan)
        {
            // Keeps the current selection unless it falls on the whole-year entry that is being
            // hidden.
            this.HasNenkanGakkiListBox(isNenkan, false);
        }

        /// <summary>
        /// 左ナビの学期リストボックスをキャッシュなしで再描画する
        /// </summary>
        public void HasNenkanGakkiListBox(Boolean isNenkan,Boolean isSelectNenkan)
        {
            try
            {
                // With the handler removed, no reselection here is validated or sent to the sub
                // screen; the finally block still caches the resulting term.
                this.lbGakki.SelectionChanged -= new SelectionChangedEventHandler(lbGakki_SelectionChanged);

                // 学期リストボックスが描画された状態にある場合にのみ値を扱うようにする
                if (lbGakki.ItemContainerGenerator.Status == System.Windows.Controls.Primitives.GeneratorStatus.ContainersGenerated)
                {
                    Int32 selectedIndex = lbGakki.SelectedIndex;

                    Int32 gakkiIndex = -1;

                    // データがない場合は選択できないため、エラー処理にならないようにする
                    if (this._gakkiData.Count > -1)
                    {
                        // The whole-year entry is taken to sit right after the regular terms:
                        // index 3 for three terms, 2 for two; NO_SETTING leaves gakkiIndex at -1.
                        if (this.GakkiSeiType == GAKKISEI_TYPE.GAKKI_TYPE_3)
                        {
                            // 通年学期のインデックス
                            gakkiIndex = 3;
                        }
                        else if (this.GakkiSeiType == GAKKISEI_TYPE.GAKKI_TYPE_2)
                        {
                            // 通年学期のインデックス
                            gakkiIndex = 2;
                        }
                            
                        // 通年学期の項目を取得
                        ListBoxItem lbI = (ListBoxItem)lbGakki.ItemContainerGenerator.ContainerFromIndex(gakkiIndex);

                        if (null != lbI)
                        {
                            if (isNenkan)
                            {
                                // 通年学期を表示する
                                lbI.Visibility = Visibility.Visible;
                            }
                            else
                            {
                                lbI.Visibility = Visibility.Collapsed;
                            }
                        }

                        // Hiding while the whole-year entry is selected moves the selection to
                        // today's term. Example: three-term system, index 3 selected, isNenkan
                        // false: GetNowGakki gives today's index and that becomes the selection.
                        if (!isNenkan && selectedIndex == gakkiIndex)
                        {
                            Int32  nowGakkiIndex = 0;

                            // 学期設定マスターから現在日付の学期コードを算出し、インデックス値としてセットする
                            nowGakkiIndex = this.BaseLogic.GetNowGakki(this._gakkiSettingData, (Int32)this.GakkiSeiType);

                            suspendMode = true;
                            lbGakki.SelectedIndex = nowGakkiIndex;
                            suspendMode = false;
                        }
                        else if (isNenkan && isSelectNenkan)
                        {
                            // Showing with isSelectNenkan true also selects the whole-year entry;
                            // showing it alone keeps the current selection.
                            lbGakki.SelectedIndex = gakkiIndex;
                        }
                    }
                }
            }
            finally
            {
                this.SetCacheOfGakki();
                this.lbGakki.SelectionChanged += new SelectionChangedEventHandler(lbGakki_SelectionChanged);
            }
        }

        /// <summary>
        /// リストの選択イベントが実行された場合の更新アクションを行う
        /// </summary>
        /// <param name="type"></param>
        private void SetSelectedValueToCache(LEFTNAVI_TYPE type)
        {
            // Every branch goes through uctlLeftNavi_CommonButtonClick, which drops the event
            // during RefreshListBox and otherwise validates again before forwarding; the value
            // passed is the LEFTNAVI_TYPE as an integer.
            Int32 eventValue = 0;
            switch (type)
            {
                case LEFTNAVI_TYPE.GAKUNEN:
                    // 学年の変更をサブ画面に通知する
                    eventValue = (int)LEFTNAVI_TYPE.GAKUNEN;
                    this.uctlLeftNavi_CommonButtonClick(LEFTNAVI_EVENT_TYPE.GAKUNEN_CHANGE, eventValue);
                    break;
                case LEFTNAVI_TYPE.CLASS:
                    // 年組だと教科・自動計算・集計のキャッシュを更新してから通知する
                    eventValue = (int)LEFTNAVI_TYPE.CLASS;
                    // A class change also refreshes the subject, auto-calculation and tally caches
                    // from the just-rebuilt lists before the sub screen hears of it;
                    // _IsNoSelectEvent suppresses only the notification, not this caching.
                    this.SetCacheOfKyoka();
                    this.SetCacheOfJido();
                    this.SetCacheOfChkJido();
                    // 選択イベントを抑止していない場合
                    if (!this._IsNoSelectEvent)
                    {
                        this.uctlLeftNavi_CommonButtonClick(LEFTNAVI_EVENT_TYPE.CLASS_CHANGE, eventValue);
                    }
                    break;
                case LEFTNAVI_TYPE.GAKKI:
                    eventValue = (int)LEFTNAVI_TYPE.GAKKI;
                    // Units are filtered by term, so a term change rebuilds the unit list, when it
                    // is in use, before GAKKI_CHANGE is sent.
                    if (!this.HideTangenListBox)
                    {
                        this.InitTangenListBox();
                    }
                    this.uctlLeftNavi_CommonButtonClick(LEFTNAVI_EVENT_TYPE.GAKKI_CHANGE, eventValue);
                    break;
                case LEFTNAVI_TYPE.KYOKA:
                    eventValue = (int)LEFTNAVI_TYPE.KYOKA;
                    this.uctlLeftNavi_CommonButtonClick(LEFTNAVI_EVENT_TYPE.KYOKA_CHANGE, eventValue);
                    break;
                case LEFTNAVI_TYPE.TANGEN:
                    eventValue = (int)LEFTNAVI_TYPE.TANGEN;
                    this.uctlLeftNavi_CommonButtonClick(LEFTNAVI_EVENT_TYPE.TANGEN_CHANGE, eventValue);
                    break;
                case LEFTNAVI_TYPE.JIDO:
                    eventValue = (int)LEFTNAVI_TYPE.JIDO;
                    this.uctlLeftNavi_CommonButtonClick(LEFTNAVI_EVENT_TYPE.JIDO_CHANGE, eventValue);
                    break;
                case LEFTNAVI_TYPE.CHKJIDO:
                    eventValue = (int)LEFTNAVI_TYPE.CHKJIDO;
                    this.uctlLeftNavi_CommonButtonClick(LEFTNAVI_EVENT_TYPE.CHKJIDO_CHANGE, eventValue);
                    break;
                case LEFTNAVI_TYPE.MONTH:
                    eventValue = (int)LEFTNAVI_TYPE.MONTH;
                    this.uctlLeftNavi_CommonButtonClick(LEFTNAVI_EVENT_TYPE.MONTH_CHANGE, eventValue);
                    break;
            }
        }

        /// <summary>
        /// 学年キャッシュ
        /// </summary>
        private void SetCacheOfGakunen()
        {
            // Tag holds the index that the grade handler restores when validation fails.
            try
            {
                // 左のナビのインデックスを退避しておく
                this.lbGakunen.Tag = lbGakunen.SelectedIndex;

                if (lbGakunen.SelectedIndex > -1)
                {
                    // CLASS_INDEX is written here as well, from the class list's current index, so
                    // grade and class position are cached together.
                    Int32 gakunenCd = (Int32)lbGakunen.SelectedValue;
                    // 年組位置キャッシュにインデックスをセット
                    this._quatetoCache.LeftNaviInfo.CLASS_INDEX = lbClass.SelectedIndex;
                    // 学年コードキャッシュにCDをセット
                    this._quatetoCache.LeftNaviInfo.GAKUNEN_CD = gakunenCd;
                    // 学年名称キャッシュに名称をセット
                    this._quatetoCache.LeftNaviInfo.GAKUNEN_NAME = ((GakunenData)lbGakunen.SelectedItem).GAKUNEN_NAME.ToString();

                }
                else
                {
                    // クリアします
                    this._quatetoCache.LeftNaviInfo.CLASS_INDEX = -1;
                    // With no selection, grade code and class position reset to -1 and the name to
                    // the placeholder text.
                    this._quatetoCache.LeftNaviInfo.GAKUNEN_CD = -1;
                    this._quatetoCache.LeftNaviInfo.GAKUNEN_NAME = ___NO_ASSIGN_TEXT;
                }
            }
            catch (Exception ex)
            {
                LoggerWrap.Warning(ex.Message, ex.StackTrace);
            }
        }


        /// <summary>
        /// 年組キャッシュ
        /// </summary>
        private void SetCacheOfClass()
        {
            // Besides caching, this is where a class change triggers the data load: it clears the
            // three load flags, fetches the class's data through _SetCacheDataByClass, and then
            // moves lbGakunen to the class's grade.
            try
            {
                // 左のナビのインデックスを退避しておく
                this.lbClass.Tag = lbClass.SelectedIndex;

                if (lbClass.SelectedIndex > -1)
                {
                    // 新しく年組データが選ばれることによりキャッシュ対象年組に関するキャッシュデータすべてが最新でない扱いになる
                    this._IsCahceDataOfConfig = false;
                    this._IsCahceDataOfShukei = false;
                    this._IsCahceDataOfTsuchihyo = false;

                    // 年組CDを切り出す
                    Int32 classCd = (Int32)lbClass.SelectedValue;
                    // 年組位置キャッシュにインデックスをセット
                    this._quatetoCache.LeftNaviInfo.CLASS_INDEX = lbClass.SelectedIndex;
                    // 年組CDキャッシュにCDをセット
                    this._quatetoCache.LeftNaviInfo.CLASS_CD = classCd;
                    // 年組IDキャッシュにIDをセット
                    this._quatetoCache.LeftNaviInfo.CLASS_ID = ((ClassAssignData)lbClass.SelectedItem).CLASS_ID;
                    // 年組名称キャッシュに名称をセット
                    this._quatetoCache.LeftNaviInfo.CLASS_NAME = ((ClassAssignData)lbClass.SelectedItem).CLASS_NAME.ToString();
                    // 年組のみの名称キャッシュに名称をセット
                    this._quatetoCache.LeftNaviInfo.CLASS_NAME_ONLY = ((ClassAssignData)lbClass.SelectedItem).CLASS_NAME_ONLY.ToString();

                    // 新しく取得された年組の各キャッシュデータをセットする
                    this._SetCacheDataByClass(classCd, this._currentCacheModeType);

                    // 年組選択で呼ばれるため、学級担任情報から年組を更新し他プロパティを更新する
                    if (!_IsNoResetGakunen)
                    {
                        // 学年の切り替え中は学期リストのイベントを切る
                        lbGakki.SelectionChanged -= new SelectionChangedEventHandler(lbGakki_SelectionChanged);
                        // The term handler is removed while the grade changes, and
                        // SetCacheOfGakunen runs in finally before the handler is restored.
                        // Example: a class assigned grade code 2 sets lbGakunen to index 1.
                        try
                        {
                            // 学年データの取得
                            this._quatetoCache.LeftNaviInfo.GAKUNEN_CD = this.LeftNaviLogic.GetGakunenCode(this._classAssignData, classCd);
                            // 学年条件値選択
                            this.lbGakunen.SelectedIndex = this._quatetoCache.LeftNaviInfo.GAKUNEN_CD - 1;
                        }
                        finally
                        {
                            // 学年キャッシュをセットしてから学期リストのイベントを戻す
                            this.SetCacheOfGakunen();
                            this.lbGakki.SelectionChanged += new SelectionChangedEventHandler(lbGakki_SelectionChanged);
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                LoggerWrap.Warning(ex.Message, ex.StackTrace);
            }
        }

        /// <summary>
        /// 教科キャッシュ
        /// </summary>
        private void SetCacheOfKyoka()
        {
            try
            {
                // 左のナビのインデックスを退避しておく
                this.lbKyoka.Tag = lbKyoka.SelectedIndex;
                // 個別出力用教科リストの選択位置を合わせる
                this.lbKyokaToKobetusPrint.SelectedIndex = lbKyoka.SelectedIndex;

                if (lbKyoka.SelectedIndex > -1)
                {
                    // The KYOKA_CD cached here is what InitTangenListBox filters units by.
                    Int32 kyokaCd = (Int32)lbKyoka.SelectedValue;
                    // 教科位置キャッシュにインデックスをセット
                    this._quatetoCache.LeftNaviInfo.KYOKA_INDEX = lbKyoka.SelectedIndex;
                    // 教科CDコードキャッシュにCDをセット
                    this._quatetoCache.LeftNaviInfo.KYOKA_CD = kyokaCd;
                    // 教科名称キャッシュに名称をセット
                    this._quatetoCache.LeftNaviInfo.KYOKA_NAME = ((KyokaData)lbKyoka.SelectedItem).KYOKA_NAME.ToString();
                }
                else
                {
                    // クリアします
                    this._quatetoCache.LeftNaviInfo.KYOKA_INDEX = -1;
                    // Clearing to -1 makes InitTangenListBox fall back to the placeholder unit.
                    this._quatetoCache.LeftNaviInfo.KYOKA_CD = -1;
                    this._quatetoCache.LeftNaviInfo.KYOKA_NAME = ___NO_ASSIGN_TEXT;
                }
            }
            catch (Exception ex)
            {
                LoggerWrap.Warning(ex.Message, ex.StackTrace);
            }
        }

        /// <summary>
        /// 個別出力用教科キャッシュ
        /// </summary>
        private void SetCacheOfKyokaAtKobetuPrint()
        {
            // Tag holds the print-list position for rollback by
            // lbKyokaToKobetsuPrint_SelectionChanged.
            try
            {
                // 左のナビのインデックスを退避しておく
                this.lbKyokaToKobetusPrint.Tag = lbKyokaToKobetusPrint.SelectedIndex;
                // 教科コードキャッシュの教科通常一覧と個別出力表の教科順序を合うようにする
                Int32[] SwapKyokaCd = { Constants.KyokaCdJapanese, Constants.KyokaCdSociety, Constants.KyokaCdMath, Constants.KyokaCdScience, Constants.KyokaCdForeignLanguage };
                // Print positions map to lbKyoka positions through subject codes. Example:
                // position 2 is KyokaCdMath, so lbKyoka moves to index KyokaCdMath - 1; position
                // -1 clears lbKyoka as well. KYOKA_INDEX below then stores the print-list
                // position, not lbKyoka's.
                this.lbKyoka.SelectedIndex = (lbKyokaToKobetusPrint.SelectedIndex != -1) ? (SwapKyokaCd[lbKyokaToKobetusPrint.SelectedIndex] -1) : -1;

                if (lbKyokaToKobetusPrint.SelectedIndex > -1)
                {
                    Int32 kyokaCd = (Int32)lbKyokaToKobetusPrint.SelectedValue;
                    // 教科位置キャッシュにインデックスをセット
                    this._quatetoCache.LeftNaviInfo.KYOKA_INDEX = lbKyokaToKobetusPrint.SelectedIndex;
                    // 教科コードキャッシュにCDをセット
                    this._quatetoCache.LeftNaviInfo.KYOKA_CD = kyokaCd;
                    // 教科名称キャッシュに名称をセット
                    this._quatetoCache.LeftNaviInfo.KYOKA_NAME = ((KyokaData)lbKyokaToKobetusPrint.SelectedItem).KYOKA_NAME.ToString();
                }
                else
                {
                    // クリアします
                    this._quatetoCache.LeftNaviInfo.KYOKA_INDEX = -1;
                    this._quatetoCache.LeftNaviInfo.KYOKA_CD = -1;
                    this._quatetoCache.LeftNaviInfo.KYOKA_NAME = ___NO_ASSIGN_TEXT;
                }
            }
            catch (Exception ex)
            {
                LoggerWrap.Warning(ex.Message, ex.StackTrace);
            }
        }

        /// <summary>
        /// 学期キャッシュ
        /// </summary>
        private void SetCacheOfGakki()
        {
            // With no selection only Tag is updated; the previous term code and name stay in
            // LeftNaviInfo.
            try
            {
                // 左のナビのインデックスを退避しておく
                this.lbGakki.Tag = lbGakki.SelectedIndex;

                if (lbGakki.SelectedIndex > -1)
                {
                    Int32 gakkiCd = (Int32)lbGakki.SelectedValue;
                    // 学期位置キャッシュにインデックスをセット
                    this._quatetoCache.LeftNaviInfo.GAKKI_INDEX = lbGakki.SelectedIndex;
                    // 学期CDキャッシュにCDをセット
                    this._quatetoCache.LeftNaviInfo.GAKKI_CD = gakkiCd;
                    // 学期名称キャッシュに名称をセット
                    this._quatetoCache.LeftNaviInfo.GAKKI_NAME = ((GakkiData)lbGakki.SelectedItem).GAKKI_NAME.ToString();
                }
            }
            catch (Exception ex)
            {
                LoggerWrap.Warning(ex.Message, ex.StackTrace);
            }
        }

        /// <summary>
        /// 自動計算名称キャッシュ
        /// </summary>
        private void SetCacheOfJido()
        {
            // MULTI_JIDO_CD is rebuilt from all selected items on each call, so in single-select
            // mode it holds one code and after UseJidoMultiSelect it holds every selected code;
            // with no selection, the previous values remain.
            try
            {
                // 左のナビのインデックスを退避しておく
                this.lbJido.Tag = lbJido.SelectedIndex;

                if (lbJido.SelectedIndex > -1)
                {
                    Int32 jidoCd = (Int32)lbJido.SelectedValue;

                    // 自動計算位置キャッシュにインデックスをセット
                    this._quatetoCache.LeftNaviInfo.JIDO_INDEX = lbJido.SelectedIndex;
                    // 自動計算CDキャッシュにCDをセット
                    this._quatetoCache.LeftNaviInfo.JIDO_CD = jidoCd;
                    // 自動計算名称キャッシュに名称をセット
                    this._quatetoCache.LeftNaviInfo.JIDO_NAME = ((JidoData)lbJido.SelectedItem).JIDO_NAME.ToString();

                    // 自動計算複数指定キャッシュに複数選択された自動計算のCDリストをセット
                    JidoData data;
                    this._quatetoCache.LeftNaviInfo.MULTI_JIDO_CD = new List<int>();
                    foreach (var item in lbJido.SelectedItems)
                    {
                        data = (JidoData)item;
                        this._quatetoCache.LeftNaviInfo.MULTI_JIDO_CD.Add(data.JIDO_CD);
                    }
                }
            }
            catch (Exception ex)
            {
                LoggerWrap.Warning(ex.Message, ex.StackTrace);
            }
        }

        /// <summary>
        /// 集計名称キャッシュ
        /// </summary>
        private void SetCacheOfChkJido()
        {
            try
            {
                // 集計キャッシュに複数選択された自動計算のCDリストをセット
                JidoData data;
                // A new list is assigned on every call, so with nothing checked CHK_JIDO_CD is
                // empty rather than stale. Example: three checked items give three JIDO_CD values
                // in SelectedItems order.
                this._quatetoCache.LeftNaviInfo.CHK_JIDO_CD = new List<int>();

                if (lbChkJido.SelectedIndex > -1)
                {
                    foreach (var item in lbChkJido.SelectedItems)
                    {
                        data = (JidoData)item;
                        this._quatetoCache.LeftNaviInfo.CHK_JIDO_CD.Add(data.JIDO_CD);
                    }
                }
            }
            catch (Exception ex)
            {
                LoggerWrap.Warning(ex.Message, ex.StackTrace);
            }
        }

        /// <summary>
        /// 単元キャッシュ
        /// </summary>
        private void SetCacheOfTangen()
        {
            try
            {
                // 左のナビのインデックスを退避しておく
                this.lbTangen.Tag = lbTangen.SelectedIndex;

                if (lbTangen.SelectedIndex > -1 && this._tangenItems.Count > 0)
                {
                    // SelectedValue is null for the placeholder, so its code is cached as null
                    // rather than as text.
                    string tangenCd = !Object.Equals(lbTangen.SelectedValue, null) ? lbTangen.SelectedValue.ToString() : null;

                    // 単元位置キャッシュにインデックスをセット
                    this._quatetoCache.LeftNaviInfo.TANGEN_INDEX = lbTangen.SelectedIndex;
                    // 単元コードキャッシュにCDをセット
                    this._quatetoCache.LeftNaviInfo.TANGEN_CD = tangenCd;
                    // 単元表記キャッシュに名称をセット
                    this._quatetoCache.LeftNaviInfo.TANGEN_NAME = ((TangenData)lbTangen.SelectedItem).TANGEN_NAME.ToString();
                }
                else
                {
                    // クリアします
                    this._quatetoCache.LeftNaviInfo.TANGEN_NAME = "未選択";
                    // The cleared state uses 未選択, unlike the 未設定 placeholder, and leaves
                    // TANGEN_INDEX as it was.
                    this._quatetoCache.LeftNaviInfo.TANGEN_CD = null;
                }
            }
            catch (Exception ex)
            {
                LoggerWrap.Warning(ex.Message, ex.StackTrace);
            }
        }

        /// <summary>
        /// 月キャッシュ
        /// </summary>
        private void SetCacheOfMonth()
        {
            // MONTH_CD comes from the list position through indexConvertMonth, not from the item.
            // Example: index 9 gives month 1.
            Int32 NOW_MONTH = DateTime.Now.Month;

            try
            {
                // 左のナビのインデックスを退避しておく
                this.lbMonth.Tag = lbMonth.SelectedIndex;

                if (lbMonth.SelectedIndex > -1 && this._monthData.Count > 0)
                {
                    String monthName = !Object.Equals(lbMonth.SelectedValue, null) ? lbMonth.SelectedValue.ToString() : null;

                    // 月表記キャッシュに名称をセット
                    this._quatetoCache.LeftNaviInfo.MONTH = monthName;
                    // 月コードキャッシュにCDをセット
                    this._quatetoCache.LeftNaviInfo.MONTH_CD = this.indexConvertMonth(lbMonth.SelectedIndex);
                }
                else
                {
                    // 現在の月をセットします
                    this._quatetoCache.LeftNaviInfo.MONTH = String.Format("{0}月", NOW_MONTH);
                    // Without a selection, both fields fall back to today's month.
                    this._quatetoCache.LeftNaviInfo.MONTH_CD = DateTime.Now.Month;
                }
            }
            catch (Exception ex)
            {
                LoggerWrap.Warning(ex.Message, ex.StackTrace);
            }
        }

        /// <summary>
        /// 通知表教科リストボックス変更時のイベントハンドラ
        /// </summary>
        private void lbTuutiKyoka_SelectionChanged(Object sender, SelectionChangedEventArgs e)
        {

        }

        /// <summary>
        /// サブページのメソッドを呼び出す
        /// </summary>
        /// <param name="eventType"></param>
        /// <param name="value"></param>
        private void uctlLeftNavi_CommonButtonClick(LEFTNAVI_EVENT_TYPE eventType, Int32 value)
        {
            // During RefreshListBox every notification is dropped here, including those from
            // EnableTuutiKyokaListBox.
            if (this._IsRefresh)
            {
                return;
            }

            if (this.UctlSubBody != null)
            {
                // The sub screen is validated once more right before it receives the event, even
                // when the calling handler has already validated it.
                this.ValidateSubControl();
                this.UctlSubBody.uctlLeftNavi_CommonButtonClick(eventType, value);
            }
        }

        /// <summary>
        /// 文字サイズの切替 1倍【標準表示】「14」・2倍【説明用】「18」
        /// </summary>
        /// <param name="isLarge"></param>
        public void SwitchNormaOrLargeFontSize(Boolean isLarge)
        {
            // 18 for the large setting and 14 otherwise; lbMonth and lbTuutiKyoka are not resized
            // here.
            Double fontSize = isLarge ? 18f : 14f;
            try
            {
                lbGakunen.FontSize = fontSize;
                lbClass.FontSize = fontSize;
                lbGakki.FontSize = fontSize;
                lbKyoka.FontSize = fontSize;
                lbTangen.FontSize = fontSize;
                lbJido.FontSize = fontSize;
                lbChkJido.FontSize = fontSize;
                lbKyokaToKobetusPrint.FontSize = fontSize;
                // ClickFontSizeLargeButton is raised with isLarge after the lists are resized; if
                // that throws, the exception is logged and IsInitLargeFontChange stays as it was.
                ClickFontSizeLargeButton(isLarge);
                this._quatetoCache.AppRecodeData.IsInitLargeFontChange = false;
            }
            catch (Exception ex)
            {
                LoggerWrap.Warning(ex.Message, ex.StackTrace);
            }
        }

        /// <summary>
        /// 単元リストボックスアイテムを取得
        /// </summary>
        /// <param name="tangenData"></param>
        /// <param name="gakkiCd"></param>
        /// <param name="kyokaCd"></param>
        /// <returns></returns>
        public List<TangenData> GetTangenListBoxItems(List<TangenData> tangenData, Int32 gakkiCd, Int32 kyokaCd)
        {
            List<TangenData> result = new List<TangenData>();

            try
            {
                // Term codes up to 5 must match GAKKI_CD exactly, while a larger code skips the
                // term test. Example: gakkiCd 2 keeps only term-2 units of the subject, while
                // gakkiCd 6 keeps all of them.
                const Int32 ARUKIKATA_GAKKI = 5;

                // 左ナビで選択された学期と教科に該当する単元だけを抽出する
                result = tangenData.Where(tmpData =>
                                 (ARUKIKATA_GAKKI >= gakkiCd ? tmpData.GAKKI_CD == gakkiCd : true) &&
                                 tmpData.KYOKA_CD == kyokaCd &&
                                 tmpData.TEST_OTHER_CD == CHECK_MODE //テスト以外の項目のみ対象
                                 ).ToList();

            }
            catch (Exception e)
            {
                // Unlike the rest of the control, this logs an error and rethrows as
                // ApplicationException; EnableTangenListBox catches it, while other callers of
                // InitTangenListBox receive it.
                LoggerWrap.Error(e.Message, e.StackTrace);
                throw new ApplicationException("単元データ情報の取得処理に失敗しました。", e);
            }

            return result;
        }
        #endregion

        #region パブリックメソッド

        /// <summary>
        /// メニュー更新メソッド
        /// </summary>
        public ChangeTopMenuEventHander ChangeMenuDo;

        /// <summary>
        /// メニュー更新
        /// </summary>
        /// <param name="submenu"></param>
        public void ChangeMenu(String submenu)
        {
            // Forwards the submenu name to the host-supplied delegate when one is set; otherwise
            // nothing happens.
            if (ChangeMenuDo != null)
            {
                ChangeMenuDo(submenu);
            }
        }
        #endregion

        #region UIイベント

        /// <summary>
        /// 集計リストのチェック項目を全件選択する
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnCheckAllJido_Click(object sender, RoutedEventArgs e)
        {
            // SelectAll raises SelectionChanged, so the whole set is validated and cached by
            // lbChkJido_SelectionChanged.
            lbChkJido.SelectAll();
        }


        /// <summary>
        ///  集計リストのチェック項目を全件非選択する
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnCheckAllJidoRemove_Click(object sender, RoutedEventArgs e)
        {
            // UnselectAll also goes through lbChkJido_SelectionChanged, leaving CHK_JIDO_CD empty
            // once validation passes.
            lbChkJido.UnselectAll();
        }
        #endregion

        #region プライベートサブルーチン

        /// <summary>
        /// リストのindexを月に変換する
        /// </summary>
        /// <param name="index"></param>
        /// <returns></returns>
        private Int32 indexConvertMonth(Int32 index)
        {
            // Inverse of monthConvertIndex for the April-first order; indexes outside 0 to 11 fall
            // back to 4.
            Int32 month = 4;
            switch (index)
            {
                case 0:
                    month = 4;
                    break;
                case 1:
                    month = 5;
                    break;
                case 2:
                    month = 6;
                    break;
                case 3:
                    month = 7;
                    break;
                case 4:
                    month = 8;
                    break;
                case 5:
                    month = 9;
                    break;
                case 6:
                    month = 10;
                    break;
                case 7:
                    month = 11;
                    break;
                case 8:
                    month = 12;
                    break;
                case 9:
                    month = 1;
                    break;
                case 10:
                    month = 2;
                    break;
                case 11:
                    month = 3;
                    break;
            }
            return month;
        }

        /// <summary>
        /// 月をリストのindexに変換する
        /// </summary>
        /// <param name="month"></param>
        /// <returns></returns>
        private Int32 monthConvertIndex(Int32 month)
        {
            // Maps a calendar month to its position in the April-first list. Example: 1 gives 9
            // and 3 gives 11; any value outside 1 to 12 gives 0.
            Int32 index = 0;
            switch (month)
            {
                case 4:
                    index = 0;
                    break;
                case 5:
                    index = 1;
                    break;
                case 6:
                    index = 2;
                    break;
                case 7:
                    index = 3;
                    break;
                case 8:
                    index = 4;
                    break;
                case 9:
                    index = 5;
                    break;
                case 10:
                    index = 6;
                    break;
                case 11:
                    index = 7;
                    break;
                case 12:
                    index = 8;
                    break;
                case 1:
                    index = 9;
                    break;
                case 2:
                    index = 10;
                    break;
                case 3:
                    index = 11;
                    break;
            }
            return index;
        }

        #region ValidateControl

        /// <summary>
        /// 子画面の変更検証の実行
        /// </summary>
        private void ValidateSubControl()
        {
            // The result is not returned; callers read _quatetoCache.IsValidate afterwards, and
            // the cache's IsValidateBusy is true only while Validate runs. Without a sub screen,
            // IsValidate keeps its earlier value.
            if (null != this.UctlSubBody)
            {
                // 検証中であることを子画面に伝える
                _quatetoCache.IsValidateBusy = true;
                // 子画面の変更検証の実行
                this.UctlSubBody.Validate();
                // 検証状態を解除する
                _quatetoCache.IsValidateBusy = false;
            }
        }

        /// <summary>
        /// 子画面の編集フラグを更新する
        /// </summary>
        private void UpdateEditFlagSubControl(NaviType type)
        {
            // Skipped when no sub screen is attached; the NaviType tells the sub screen which list
            // is changing.
            if (null != UctlSubBody)
            {
                UctlSubBody.UpdateEditFlag(type);
            }
        }
        #endregion
        #endregion
    }
}
