/*
 * Runs the main window of a client process that is driven over a named pipe. Load opens the pipe
 * named by PipeName, and each login event on the pipe calls ExecuteApplication, which on the first
 * login starts a background task that preloads master and config data into the shared AppCache,
 * then runs ShowFormMain on the form's thread. On the first login, ShowFormMain waits for that
 * task and builds the left navigation body and home page once; on later logins it only reloads
 * config, lock, teacher and class-assignment data, then shows the form. Top-navigation events swap
 * the content page by loading a control type by name from a module assembly. Logout, from the
 * button or the close box, saves the large-font setting, hides the form for reuse and reports
 * logout over the pipe, while the pipe's logout event ends the process.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using System.Threading.Tasks;
using System.ComponentModel;
using System.Collections.Generic;
using System.Windows.Forms.Integration;
using System.Reflection;
using Infragistics.Win.UltraWinGrid;
using zaltaZo.Utils;
using zaltaZo.Data;
using zaltaZo.Base;
using zaltaZo.Config;
using zaltaZo.Data.Entities;
using zaltaZo.Data.Models;
using zaltaZo.Data.Enums;
using quateto.Home.Controls.Main;
using quateto.Settei.Controls.Main;
using quateto.Common.Logics;
using quateto.Common.Utils;
using quateto.Common.Forms;
using quateto.Common.Misc;
using quateto.Common.Controls.Main;
using quateto.Common.Controls.Main.Navi;
using quateto.Main.Logics;
using WizardCls = quateto.Wizard;
using WizardFrm = quateto.Wizard.Forms;
using zaltaZo.Common.Utils;

namespace quateto.Main.Forms
{
    /// <summary>
    /// メインフォーム
    /// </summary>
    /// <para>履歴：2017/03/28　新規作成　</para>
    public class FrmMain : FrmBase
    {
        #region メンバ変数の宣言

        /// <summary>システムコマンドのウィンドウメッセージ</summary>
        private const int WM_SYSCOMMAND = 0x0112;
        /// <summary>閉じるコマンド</summary>
        private const int SC_CLOSE = 0xF060;

        /// <summary>共通キャッシュ</summary>
        protected AppCache _hanamaruCache = AppCache.GetInstance();
        /// <summary>先生変換</summary>
        private List<TeacherData> _teacherData = new List<TeacherData>();
        /// <summary>クラス期間マスタ</summary>
        List<ClassAssignData> selectTeacherClassAssignData = new List<ClassAssignData>();

        /// <summary>先生コード</summary>
        private int teacherCd;
        
        /// <summary>パイプ名</summary>
        public string PipeName { get; set; }

        /// <summary>
        /// 初回ログイン
        /// </summary>
        private bool isFirstLogin = true;
        /// <summary>
        /// 管理領域左ナビ
        /// </summary>
        private MainLeftNaviBase _uctlMainBody;

        /// <summary>
        /// ヘッダー部に表示されているElementHost
        /// </summary>
        private ElementHost _ctrlHostTopNavi;

        /// <summary>
        /// ヘッダー部に表示されているTopNavi
        /// </summary>
        private TopNavi _uctlTopNavi;

        /// <summary>
        /// 左ナビ情報
        /// </summary>
        private LeftNaviInfo _leftNaviInfo;

        /// <summary>DbLoadTask</summary>
        private Task dbLoadTask;
        /// <summary>PipeCommunication</summary>
        PipeCommunication pipeCommunication = PipeCommunication.GetInstance;

        // ロジッククラスのインスタンス生成
        /// <summary>共通ロジック</summary>
        private BaseLogic BaseLogic = new BaseLogic(BLCLSID.BaseLogic);
        /// <summary>メインロジック</summary>
        private MainLogic MainLogic = new MainLogic(BLCLSID.MainLogic);
        /// <summary>MessageEx</summary>
        private MessageEx MessageEx = new MessageEx();

        /// <summary>フォームの終了処理中フラグ(×押下用)</summary>
        private bool isClosed = false;

        /// <summary>フォームが表示されたかどうか</summary>
        private bool isShown = false;
        #endregion

        #region イベントハンドラやオーバーライドメソッド等

        /// <summary>
        /// コンストラクタ処理を行う
        /// </summary>
        public FrmMain()
        {
            // Each LoggerWrap.Analyze call with an _S suffix is paired with one ending in _E
            // around the same step, so the log shows where start-up time goes. The pairs appear
            // throughout this class and are not repeated in later comments.
            LoggerWrap.Analyze(PerformanceEnum.Load, "FrmMain_Constructor_S");
            Extensions.Ticks.PrintErapsedMilliSec("FrmMain.ctor", true, true);

            // コンポーネント初期化を実施する
            LoggerWrap.Analyze(PerformanceEnum.Load, "InitializeComponent_S");
            // This creates pnlHeader, pnlBody and pnlFooter. InitializeCustomComponent adds the
            // top navigation host to pnlHeader, so it depends on the panels existing.
            InitializeComponent();
            LoggerWrap.Analyze(PerformanceEnum.Load, "InitializeComponent_E");

            // Windowタイトル設定
            LoggerWrap.Analyze(PerformanceEnum.Load, "WindTitleSetting_S");
            this.Text = AppConfig.AppSettings.ProductName;
            // Centres the form on the primary screen using the designer size. For example, a
            // 1920-pixel-wide screen and a 1028-pixel-wide form give Left = (1920 - 1028) / 2 =
            // 446, and integer division drops any odd half pixel.
            this.Left = (Screen.PrimaryScreen.Bounds.Width - this.Width) / 2;
            this.Top = (Screen.PrimaryScreen.Bounds.Height - this.Height) / 2;
            LoggerWrap.Analyze(PerformanceEnum.Load, "WindTitleSetting_E");

            Extensions.Ticks.PrintErapsedMilliSec("FrmMain.ctorEnd", true, true);
            LoggerWrap.Analyze(PerformanceEnum.Load, "FrmMain_Constructor_E");
        }

        /// <summary>
        /// デストラクタ処理を行う
        /// </summary>
        ~FrmMain()
        {
            // _uctlMainBody is only created by the first successful ShowFormMain, so it is still
            // null if no login ever reached that point. This detaches the name-update, menu-change
            // and font-size handlers that ShowFormMain attached to it.
            if (_uctlMainBody != null)
            {
                _uctlMainBody.UpdateTeacherNameDo -= new TransmitCommonEventHander(uctl_UpdateTopNaviTitle);
                _uctlMainBody.ChangeMenuDo -= new ChangeTopMenuEventHander(uctl_ChangeMenu);
                _uctlMainBody.ClickFontSizeLargeButton -= new IsFontSizeLargeEventHandler(uctl_FontSizeNormalOrLarge);
            }
        }

        #endregion

        #region 共通：public、protectedメソッド以外のメソッド

        /// <summary>
        /// ExitApplicationメソッド
        /// </summary>
        public void ExitApplication()
        {
            // Subscribed to the pipe's logout event in InitializeCustomComponent. The process
            // exits only when the pipe reports that it stopped; otherwise the failure is logged
            // and the application keeps running with the form hidden.
            if (pipeCommunication.PipeCommunicationStop())
            {
                System.Windows.Forms.Application.Exit();
            }
            else
            {
                LoggerWrap.Error("パイプ接続が終了できませんでした。");
            }
        }

        /// <summary>
        /// ExecuteApplicationメソッド
        /// </summary>
        /// <param name="loginArgs">ログイン情報</param>
        public void ExecuteApplication(LoginArgs loginArgs)
        {
            // Subscribed to the pipe's login event and run once per login. Any exception is only
            // logged as a warning, including the ApplicationException that ShowFormMain throws,
            // which reaches this method through Invoke. A failed login therefore leaves the form
            // hidden instead of ending the process.
            try
            {
                // ログイン処理
                LoggerWrap.Analyze(PerformanceEnum.Load, "ExecuteApplication_S");

                // ログイン情報を取得する
                teacherCd = loginArgs.TeacherCode;
                // teacherCd has to be stored before the preload task starts, because
                // PreCacheDataLoadData reads it for the lock-table filter, the teacher row and the
                // class assignments.
                LoggerWrap.Analyze(PerformanceEnum.Load, "TeacherCode=" + teacherCd);

                //ワーカスレッドで、初期表示に必要なテーブルのみ先読みしてキャッシュに乗せる
                if (isFirstLogin)
                {
                    LoggerWrap.Analyze(PerformanceEnum.Load, "Task.Factory.StartNew_S");
                    // The preload runs only for the first login and overlaps with LoginProcessing
                    // and the start of ShowFormMain, which blocks on dbLoadTask before building
                    // the home page. Later logins do not start a task; ShowFormMain reloads the
                    // tables synchronously instead.
                    dbLoadTask = Task.Factory.StartNew(() => this.PreCacheDataLoadData());
                    LoggerWrap.Analyze(PerformanceEnum.Load, "Task.Factory.StartNew_E");
                }

                pipeCommunication.LoginProcessing();

                // Invoke runs ShowFormMain on the thread that owns the form and blocks until it
                // returns, so this method can be called from a thread other than the UI thread. An
                // exception inside ShowFormMain is rethrown here and caught below.
                this.Invoke(new ShowFormDelegate(this.ShowFormMain));

                LoggerWrap.Analyze(PerformanceEnum.Load, "ExecuteApplication_E");
                LoggerWrap.Performance(PerformanceEnum.Load, "ログイン終了");
            }
            catch (Exception ex)
            {
                // ログに出力する
                LoggerWrap.Warning(ex.Message, ex.StackTrace);
            }
        }

        /// <summary>自コードを初期化する</summary>
        protected override void InitializeCustomComponent()
        {
            // Builds the header once for the lifetime of the form. The top navigation is hosted in
            // an ElementHost that fills pnlHeader, and the pipe and top-navigation handlers are
            // subscribed here, so they are never attached a second time on later logins.
            LoggerWrap.Analyze(PerformanceEnum.Load, "InitializeCustomComponent_S");

            // ヘッダー部に表示するElementHostを作成する
            LoggerWrap.Analyze(PerformanceEnum.Load, "new ElementHost_S");
            _ctrlHostTopNavi = new ElementHost();
            LoggerWrap.Analyze(PerformanceEnum.Load, "new ElementHost_E");
            _ctrlHostTopNavi.Font = new Font("MS Pゴシック", 8f, FontStyle.Bold);
            LoggerWrap.Analyze(PerformanceEnum.Load, "DockStyle.Fill_S");
            _ctrlHostTopNavi.Dock = DockStyle.Fill;
            LoggerWrap.Analyze(PerformanceEnum.Load, "DockStyle.Fill_E");
            LoggerWrap.Analyze(PerformanceEnum.Load, "pnlHeader.Controls.Add_S");
            this.pnlHeader.Controls.Add(_ctrlHostTopNavi);
            LoggerWrap.Analyze(PerformanceEnum.Load, "pnlHeader.Controls.Add_E");
            
            // トップナビコントロールを作成
            LoggerWrap.Analyze(PerformanceEnum.Load, "new TopNavi_S");
            _uctlTopNavi = new TopNavi();
            LoggerWrap.Analyze(PerformanceEnum.Load, "new TopNavi_E");
            LoggerWrap.Analyze(PerformanceEnum.Load, "_uctlTopNavi.InitializeComponent_S");
            _uctlTopNavi.InitializeComponent();
            LoggerWrap.Analyze(PerformanceEnum.Load, "_uctlTopNavi.InitializeComponent_E");
            LoggerWrap.Analyze(PerformanceEnum.Load, "SetTeacherName_S");
            // Fills the teacher name from the cache when the header is built.
            // uctl_UpdateTopNaviTitle overwrites it from LoginInfo on every login in ShowFormMain.
            _uctlTopNavi.SetTeacherName(_hanamaruCache.LoginInfo.TeacherName);
            LoggerWrap.Analyze(PerformanceEnum.Load, "SetTeacherName_E");
            LoggerWrap.Analyze(PerformanceEnum.Load, "_ctrlHostTopNavi.Child_S");
            _ctrlHostTopNavi.Child = _uctlTopNavi;
            LoggerWrap.Analyze(PerformanceEnum.Load, "_ctrlHostTopNavi.Child_E");

            LoggerWrap.Analyze(PerformanceEnum.Load, "EventHander_S");
            // These two subscriptions drive the whole lifecycle. Each login on the pipe calls
            // ExecuteApplication, and a logout calls ExitApplication, which ends the process.
            pipeCommunication.loginEvent += ExecuteApplication;
            pipeCommunication.logoutEvent += ExitApplication;

            // Validation, the logout button and page switching from the header are routed to this
            // form. The logout handler is also reused by the close-box path in WndProc.
            _uctlTopNavi.OnValidateUpdate += new TransmitCommonEventHander(uctlTopNavi_ValidateUpdate);
            _uctlTopNavi.OnLogoutButtonClick += new ButtonClickEventHander(uctlTopNavi_LogoutButtonClick);
            _uctlTopNavi.OnChangeShowControl += new ChangeShowControlEventHander(uctlTopNavi_ChangeShowControl);
            LoggerWrap.Analyze(PerformanceEnum.Load, "EventHander_E");

            LoggerWrap.Analyze(PerformanceEnum.Load, "InitializeCustomComponent_E");
        }

        /// <summary>
        /// データ先読み用バックグラウンド処理（スレッド用処理メソッド）
        /// </summary>
        private void PreCacheDataLoadData()
        {
            LoggerWrap.Analyze(PerformanceEnum.Load, "PreCacheDataLoadData_dataCtx_S");
            // The shared config context is the same instance that ShowFormMain disconnects in its
            // finally block, so it is still connected when this method returns. The summary
            // context is created here and is local to this method.
            ConfigDataContext dataCtx = ConfigDataContext.GetSharedConfigDataContext();
            ShukeiDataContext sDataCtx = new ShukeiDataContext();
            LoggerWrap.Analyze(PerformanceEnum.Load, "PreCacheDataLoadData_dataCtx_E");

            // Every step runs in order inside one try. An exception skips all later loads and is
            // only logged as a warning, so the task always completes normally. ShowFormMain's Wait
            // then returns with the cache possibly only partly filled.
            try
            {
                // 科目コードマスターを取得して、保持する
                _hanamaruCache.AppRecodeData.KyokaData = BaseLogic.GetKyokaData();

                LoggerWrap.Analyze(PerformanceEnum.Load, "dataCtx.Connect_S");
                // GetKyokaData runs before Connect and is not passed a context. All the reads that
                // follow use this connected shared context.
                dataCtx.Connect(false);
                LoggerWrap.Analyze(PerformanceEnum.Load, "dataCtx.Connect_E");

                // 先生番号以外の情報を取得する
                LoggerWrap.Analyze(PerformanceEnum.Load, "GetTeacherListData_S");
                _teacherData = MainLogic.GetTeacherListData(dataCtx);
                LoggerWrap.Analyze(PerformanceEnum.Load, "GetTeacherListData_E");

                // CONFIG_INFO_DATの情報を取得する
                LoggerWrap.Analyze(PerformanceEnum.Load, "SetDataSource_S");
                // The config rows must be loaded before the IS_LARGE_FONT_MODE lookup further
                // down, which reads them for this teacher.
                _hanamaruCache.AppConfigInfo.SetDataSource(dataCtx.CONFIG_INFO_DAT.FindLlst<CONFIG_INFO_DAT>());
                LoggerWrap.Analyze(PerformanceEnum.Load, "SetDataSource_E");

                // Lock rows are read only when the table exists. Otherwise the lock source is left
                // as it was. The filter is built from teacherCd; for example, teacher code 12
                // gives "KYOKA_LOCK_DAT.TEACHER_CD=12".
                if (dataCtx.KYOKA_LOCK_DAT.IsConfirmTable("KYOKA_LOCK_DAT", "TABLE") )
                {
                    string sqlWhere = String.Format("KYOKA_LOCK_DAT.TEACHER_CD={0}", teacherCd);

                    _hanamaruCache.AppConfigInfo.SetKyokaLockSource(dataCtx.KYOKA_LOCK_DAT.FindLlstBySql<KYOKA_LOCK_DAT>(sqlWhere));
                }

                // GAKKI_SETTING_DATの情報を取得する
                LoggerWrap.Analyze(PerformanceEnum.Load, "GakkiSettingData_S");
                _hanamaruCache.AppRecodeData.GakkiSettingData = dataCtx.GAKKI_SETTING_DAT.FindLlst<GAKKI_SETTING_DAT>();
                LoggerWrap.Analyze(PerformanceEnum.Load, "GakkiSettingData_E");

                // TEST_SETTING_DATの情報を取得する
                LoggerWrap.Analyze(PerformanceEnum.Load, "TestSettingData_S");
                _hanamaruCache.AppRecodeData.TestSettingData = dataCtx.TEST_SETTING_DAT.FindLlst<TEST_SETTING_DAT>();
                LoggerWrap.Analyze(PerformanceEnum.Load, "TestSettingData_E");

                LoggerWrap.Analyze(PerformanceEnum.Load, "ClassAssignData_S");
                _hanamaruCache.AppRecodeData.ClassAssignData = BaseLogic.GetCaheDataOfClassAssign(dataCtx);
                LoggerWrap.Analyze(PerformanceEnum.Load, "ClassAssignData_E");

                LoggerWrap.Analyze(PerformanceEnum.Load, "IsInitLargeFontChange_S");
                // Set to true on every preload. The logout handler sets the same flag to true
                // again in its finally block.
                _hanamaruCache.AppRecodeData.IsInitLargeFontChange = true;
                LoggerWrap.Analyze(PerformanceEnum.Load, "IsInitLargeFontChange_E");

                LoggerWrap.Analyze(PerformanceEnum.Load, "TeacherData_S");
                _hanamaruCache.LoginInfo.TeacherData = dataCtx.TEACHER_DAT.FindFirstByTeacherCd(teacherCd);
                LoggerWrap.Analyze(PerformanceEnum.Load, "TeacherData_E");

                LoggerWrap.Analyze(PerformanceEnum.Load, "selectTeacherClassAssignData_S");
                // This per-teacher list is what SetClassWiz checks after the form is shown. An
                // empty list leads to the prompt asking the user to set up classes.
                this.selectTeacherClassAssignData = this.BaseLogic.GetClassAssignDataByTeacher(dataCtx, this.teacherCd);
                LoggerWrap.Analyze(PerformanceEnum.Load, "selectTeacherClassAssignData_E");

                // Reads the value from the config rows loaded above. The logout handler writes the
                // value back to the database.
                _hanamaruCache.AppRecodeData.IsLargeFontMode = _hanamaruCache.AppConfigInfo.IS_LARGE_FONT_MODE(teacherCd);

                // 集計DBを使う
                sDataCtx.Connect(false);

                // Combines rows from both databases: JIDO_DAT comes from the config context, and
                // the two TANGEN tables come from the summary context. This is why sDataCtx must
                // be connected before this call.
                _hanamaruCache.AppRecodeData.UpdataInChargeData(dataCtx.JIDO_DAT.FindLlst<JIDO_DAT>(), sDataCtx.TANGEN_DAT.FindLlst<TANGEN_DAT>(), sDataCtx.TANGEN_SYOSETUMON_DAT.FindLlst<TANGEN_SYOSETUMON_DAT>(), _hanamaruCache.LoginInfo.TEACHER_CD);

                _hanamaruCache.AppRecodeData.KantenData = BaseLogic.GetKantenMaster();

                // Only the summary context is disconnected here. The shared config context stays
                // connected until ShowFormMain's finally block.
                sDataCtx.DisConnect();
            }
            catch (Exception ex)
            {
                // ログに出力する
                LoggerWrap.Warning(ex.Message, ex.StackTrace);
            }
        }

        /// <summary>WndProc</summary>
        /// <param name="m">Message</param>
        protected override void WndProc(ref Message m)
        {
            // ウィンドウメッセージ取得
            if (m.Msg == WM_SYSCOMMAND)
            {
                // Windows uses the low four bits of WParam for WM_SYSCOMMAND internally, so they
                // are masked off before the comparison. For example, 0xF062 & 0xFFF0 gives 0xF060,
                // which still counts as a close.
                if ((m.WParam.ToInt64() & 0xFFF0) == SC_CLOSE)
                {
                    // 閉じるボタンのクリック
                    if (!this.isClosed && !_hanamaruCache.IsValidateBusy)
                    {
                        // isClosed stops a second close message from re-entering while validation
                        // and logout run. Returning before base.WndProc swallows the close, so the
                        // form is only hidden and can be reused for the next login. If validation
                        // is busy or a close is already in progress, the message falls through to
                        // base.WndProc and the normal close goes ahead.
                        isClosed = true;

                        CancelEventArgs args = new CancelEventArgs();
                        // Pending left-navigation input is validated before the logout handler
                        // saves the settings and hides the form, as if the logout button had been
                        // pressed.
                        this.uctlTopNavi_ValidateUpdate();
                        this.uctlTopNavi_LogoutButtonClick(this, args);

                        // Cleared so that the close box works again after the next login.
                        isClosed = false;

                        return;
                    }
                }
            }

            // All other messages, and close commands that did not meet the condition above, get
            // the default handling.
            base.WndProc(ref m);
        }

        /// <summary>OnPaint</summary>
        /// <param name="e">PaintEventArgs</param>
        protected override void OnPaint(PaintEventArgs e)
        {
            // メイン領域部分のPanelをリフレッシュ処理を行って、画面表示する
            this.pnlBody.Refresh();
        }
        #endregion

        #region イベント処理

        /// <summary>
        /// フォームが最初に表示される前に発生するイベント
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void FrmMain_Shown(object sender, EventArgs e)
        {
            // Load set Opacity to 0, so the first automatic display shows nothing. The form is
            // hidden again here and its opacity raised, so the later Show from ShowFormMain is
            // visible. isShown limits this to one time.
            if ( !this.isShown )
            {
                this.Hide();
                this.Opacity = 100;
                this.isShown = true;
            }
        }

        /// <summary>
        /// FrmMainのロード時に発生するイベント
        /// </summary>
        /// <para>履歴：2017/03/28　新規作成　</para>
        private void FrmMain_Load(object sender, EventArgs e)
        {
            Extensions.Ticks.PrintErapsedMilliSec("FrmMain_Load", true, true);
            LoggerWrap.Analyze(PerformanceEnum.Load, "FrmMain_Load_S");
            try
            {
                // The form stays hidden and transparent until a login arrives over the pipe. A
                // failure here is logged and rethrown, which aborts the load.
                this.Hide();
                this.Opacity = 0;
            }
            catch (Exception ex)
            {
                LoggerWrap.Error(ex.Message, ex.StackTrace);
                throw new ApplicationException("メイン処理画面のロード処理に失敗しました。", ex);
            }
            Extensions.Ticks.PrintErapsedMilliSec("FrmMain_Load_End", true, true);

            //パイプ接続
            if (!pipeCommunication.PipeCommunicationStart(this.PipeName))
            {
                LoggerWrap.Error("パイプ接続に失敗しました。");
                Application.Exit();
            }

            LoggerWrap.Performance(PerformanceEnum.Load, "起動終了");
        }

        /// <summary>
        ///  左ボタンクリックイベントを行う
        /// </summary>
        /// <para>履歴：2017/03/28　新規作成　</para>
        /// <param name="id">ID</param>
        /// <param name="ctrlName">コントローラ名</param>
        private void uctlTopNavi_ChangeShowControl(int id, string[] ctrlName)
        {
            // ctrlName must have at least two entries: [0] is the base control class name, which
            // _ChangePageToContentPanel maps to a module, and [1] is the page name passed to that
            // control's constructor. id is not used.
            LoggerWrap.Analyze(PerformanceEnum.Move, "uctlTopNavi_ChangeShowControl_S");

            // 左ナビの準備を行う
            _uctlMainBody.PrepareSubControll();

            // The left navigation is prepared before the new content page is created.
            LoggerWrap.Analyze(PerformanceEnum.Move, "uctlTopNavi_ChangeShowControl(1)");
            // 右ナビコントロールの表示処理を行う
            this._ChangePageToContentPanel(ctrlName[0], ctrlName[1]);

            LoggerWrap.Analyze(PerformanceEnum.Move, "uctlTopNavi_ChangeShowControl_E");
        }

        /// <summary>
        /// TopNavi[Click]イベントハンドラ メイン画面用ログアウト処理(パイプ通信で親プロセスに通知)
        /// </summary>
        /// <param name="sender">sender</param>
        /// <param name="e">CancelEventArgs</param>
        /// <para>履歴：2017/05/11　新規作成　</para>
        private void uctlTopNavi_LogoutButtonClick(object sender, CancelEventArgs e)
        {
            // Logs out without closing the form. It saves the large-font preference, resets the
            // session flags, hides the form and reports the logout over the pipe. ShowFormMain
            // later reuses the same controls through its non-first-login branch.
            LoggerWrap.Analyze(PerformanceEnum.Load, "uctlTopNavi_LogoutButtonClick_S");
            // Stays true only while this method runs and is cleared at the end together with
            // IsLogin.
            _hanamaruCache.IsDoLogout = true;

            //それぞれのDBを開けてるので閉じる
            zaltaZo.Data.Models.ConfigDataContext dataCtx = null;

            try
            {
                // Runs the same preparation of the left navigation as a page switch before
                // anything is saved. A failure here skips the save and goes to the outer catch,
                // which logs it and shows an error message.
                _uctlMainBody.PrepareSubControll();

                dataCtx = zaltaZo.Data.Models.ConfigDataContext.GetSharedConfigDataContext();

                try
                {
                    // The current session's font mode is written to the config table for the
                    // logged-in teacher. Only when the write reports success is the config cache
                    // reloaded, so the next login reads the new value through IS_LARGE_FONT_MODE.
                    bool isLargeFontMode = _hanamaruCache.AppRecodeData.IsLargeFontMode;
                    int updateTeacherCd = (int)_hanamaruCache.LoginInfo.TEACHER_CD;

                    // 先生マスター更新
                    dataCtx.Connect(false);
                    if (BaseLogic.SetConfigInfoDataOfIsLargeFontMode(dataCtx, isLargeFontMode, updateTeacherCd))
                    {
                        _hanamaruCache.AppConfigInfo.SetDataSource(dataCtx.CONFIG_INFO_DAT.FindLlst<zaltaZo.Data.Models.CONFIG_INFO_DAT>());
                    }
                }
                catch (Exception ex)
                {
                    LoggerWrap.Warning(ex.Message, ex.StackTrace);
                }
                finally
                {
                    // Runs whether or not the save succeeded, so the shared context is
                    // disconnected and disposed before the form is hidden. A save error is only
                    // logged as a warning.
                    dataCtx.DisConnect();
                    dataCtx.Dispose();
                }
            }
            catch (Exception ex)
            {
                LoggerWrap.Error(ex.Message, ex.StackTrace);
                ShowErrorMessage(ex.Message);
            }
            finally
            {
                // Set on every logout, including when the save failed.
                _hanamaruCache.AppRecodeData.IsInitLargeFontChange = true;
            }

            // Clears the edit state, marks validation as done and selects main menu 1, so the next
            // login starts from that menu rather than the last page used.
            _uctlMainBody.SetEditFlag(false);

            _hanamaruCache.IsValidate = true;
            _uctlTopNavi.SelectMainMenu(1);

            // Hidden, not closed, so the form and its child controls survive for the next login.
            this.Hide();

            pipeCommunication.LogoutProcessing();

            _hanamaruCache.IsLogin = false;
            _hanamaruCache.IsDoLogout = false;

            LoggerWrap.Analyze(PerformanceEnum.Load, "uctlTopNavi_LogoutButtonClick_E");
        }

        /// <summary>
        /// 文字サイズ切り替えメソッド
        /// </summary>
        /// <param name="isLarge">文字サイズ:大->true 小->false</param>
        private void uctl_FontSizeNormalOrLarge(bool isLarge)
        {
            // Only maximizes. Nothing here returns the window to normal; ShowFormMain does that on
            // a later login when large-font mode is off.
            if (isLarge)
            {
                this.WindowState = FormWindowState.Maximized;
            }
        }

        /// <summary>
        /// 変更処理
        /// </summary>
        private void uctlTopNavi_ValidateUpdate()
        {
            // Validation is done entirely by the left navigation body. This handler is also called
            // directly from WndProc before a close-box logout.
            _uctlMainBody.DispatchValidateOfLeftNavi();
        }

        /// <summary>
        /// ユーザー名の表示値だけを更新する
        /// </summary>
        private void uctl_UpdateTopNaviTitle()
        {
            // Reads TEACHER_NAME from the login cache, which ShowFormMain refreshes on each login
            // before calling this.
            _uctlTopNavi.SetTeacherName(_hanamaruCache.LoginInfo.TEACHER_NAME);
        }

        #endregion

        #region 共通メソッド

        /// <summary>
        /// Content領域に、入力画面(右ナビ)を表示する
        /// </summary>
        /// <param name="baseCtrl">WClass.Controls.Main.baseCtrl</param>
        /// <param name="mainCtrl">WClass.Controls.Main.Input.inputCtrl</param>
        private void _ChangePageToContentPanel(string baseCtrl, string mainCtrl)
        {
            LoggerWrap.Analyze(PerformanceEnum.Move, "_ChangePageToContentPanel_S");

            // App.Cacheの右ナビを使う状態に切替
            _hanamaruCache.IsBusy = true;
            string dllModuleName = string.Empty;

            // Each known base-control name is qualified with its module's namespace and paired
            // with that module's assembly name. For example, "MainRightNaviInputBase" becomes
            // "quateto.ShukeiInput.Controls.Main.MainRightNaviInputBase" in assembly
            // "quateto.ShukeiInput". IsBusy stays true from before this switch until after the
            // page is shown or the attempt fails.
            switch (baseCtrl)
            {
                case "MainRightNaviHomeBase":
                    baseCtrl = "quateto.Home.Controls.Main." + baseCtrl;
                    dllModuleName = "quateto.Home";
                    break;
                case "MainRightNaviInputBase":
                    LoggerWrap.Performance(PerformanceEnum.Move, "「得点入力」の画面遷移開始");
                    baseCtrl = "quateto.ShukeiInput.Controls.Main." + baseCtrl;
                    dllModuleName = "quateto.ShukeiInput";
                    break;
                case "MainRightNaviOutputBase":
                    LoggerWrap.Performance(PerformanceEnum.Move, "「得点集計」の画面遷移開始");
                    baseCtrl = "quateto.ShukeiOutput.Controls.Main." + baseCtrl;
                    dllModuleName = "quateto.ShukeiOutput";
                    break;
                case "MainRightNaviBunsekiBase":
                    LoggerWrap.Performance(PerformanceEnum.Move, "「成績分析」の画面遷移開始");
                    baseCtrl = "quateto.Bunseki.Controls.Main." + baseCtrl;
                    dllModuleName = "quateto.Bunseki";
                    break;
                case "MainRightNaviSetteiBase":
                    LoggerWrap.Performance(PerformanceEnum.Move, "「集計設定」の画面遷移開始");
                    baseCtrl = "quateto.Settei.Controls.Main." + baseCtrl;
                    dllModuleName = "quateto.Settei";
                    break;
                case "MainRightNaviHyokaBase":
                    LoggerWrap.Performance(PerformanceEnum.Move, "「入力通知表/要録」の画面遷移開始");
                    baseCtrl = "quateto.TsuchihyoInput.Controls.Main." + baseCtrl;
                    dllModuleName = "quateto.TsuchihyoInput";
                    break;
                case "MainRightNaviReportBase":
                    LoggerWrap.Performance(PerformanceEnum.Move, "「出力通知表/要録」の画面遷移開始");
                    baseCtrl = "quateto.TsuchihyoOutput.Controls.Main." + baseCtrl;
                    dllModuleName = "quateto.TsuchihyoOutput";
                    break;
                case "MainRightNaviSienBase":
                    LoggerWrap.Performance(PerformanceEnum.Move, "「校務支援」の画面遷移開始");
                    baseCtrl = "quateto.Shien.Controls.Main." + baseCtrl;
                    dllModuleName = "quateto.Shien";
                    break;
            }

            // The result is an assembly-qualified name such as
            // "quateto.Home.Controls.Main.MainRightNaviHomeBase, quateto.Home". A name missing
            // from the switch gets no namespace prefix and an empty assembly part.
            string fullTypeName = string.Format("{0}, {1}", baseCtrl, dllModuleName);

            // 型が取得できない場合は、そのコントロールの表示を止める
            Type type = System.Type.GetType(fullTypeName);
            // Type.GetType returns null when the type or assembly cannot be resolved, and in that
            // case the current page stays on screen. Because the try below catches every failure,
            // IsBusy is always cleared afterwards.
            if (type != null)
            {
                try
                {
                    // The control must have a constructor taking the page name and the left
                    // navigation, and must derive from MainRaightNaviBase. A missing constructor,
                    // a failing constructor or a failed cast is logged as a warning, and nothing
                    // is switched.
                    LoggerWrap.Analyze(PerformanceEnum.Move, "_ChangePageToContentPanel(1)");
                    // 右ナビコントロールを取得する
                    var obj = Activator.CreateInstance(type, BindingFlags.CreateInstance,
                                null, new object[] { mainCtrl, _uctlMainBody.uctlLeftNavi }, null);
                    MainRaightNaviBase rightNaviControl = (MainRaightNaviBase)obj;

                    LoggerWrap.Analyze(PerformanceEnum.Move, "_ChangePageToContentPanel(2)");
                    // Content領域に、該当する右ナビを表示
                    _uctlMainBody.SwitchToContentPage(rightNaviControl, false);

                    LoggerWrap.Analyze(PerformanceEnum.Move, "_ChangePageToContentPanel(3)");

                }
                catch (Exception ex)
                {
                    // ログに出力する
                    LoggerWrap.Warning(ex.Message, ex.StackTrace);
                }
            }

            // App.Cacheの非右ナビを使う状態に切替
            _hanamaruCache.IsBusy = false;

            LoggerWrap.Analyze(PerformanceEnum.Move, "_ChangePageToContentPanel_E");
        }

        /// <summary>
        /// テーブルマスタを初期化する
        /// </summary>
        private void InitializeContorolTable()
        {
        }

        /// <summary>
        /// メニューを変更するイベント
        /// </summary>
        /// <param name="submenu">選択するサブメニュー</param>
        private void uctl_ChangeMenu(string submenu)
        {
            //選択タブを変える
            _uctlTopNavi.ChangeMainMenuAndSubMenu(submenu);
        }

        /// <summary>
        /// 設定データ規定関連ボタンクリック処理
        /// </summary>
        /// <param name="eventType">設定画面の種類</param>
        /// <param name="value">割込みモード(1:割込み)</param>
        protected void _uctlMainBody_SetteiPageButtonClick(SETTEI_PAGE_CD eventType, int value)
        {
            // Codes not listed here leave nextC empty, and that empty name is passed to the
            // settings base. OMOMI and TANGEN_OMOMI open the same page.
            string nextC = String.Empty;

            switch (eventType)
            {
                case SETTEI_PAGE_CD.GAKKO:
                    nextC = "SetteiGakko";
                    break;
                case SETTEI_PAGE_CD.JYUNKYO:
                    nextC = "SetteiJyunkyoHakko";
                    break;
                case SETTEI_PAGE_CD.CLASS:
                    nextC = "SetteiClass";
                    break;
                case SETTEI_PAGE_CD.JIDO:
                    nextC = "SetteiJido";
                    break;
                case SETTEI_PAGE_CD.TEACHER:
                    nextC = "SetteiTeacher";
                    break;
                case SETTEI_PAGE_CD.DATALOCK:
                    nextC = "SetteiDataLock";
                    break;
                case SETTEI_PAGE_CD.KANITAI:
                    nextC = "SetteiKanitaiHyoka";
                    break;
                case SETTEI_PAGE_CD.HYOKA_KIJYUN:
                    nextC = "SetteiHyokakijyun";
                    break;
                case SETTEI_PAGE_CD.OMOMI:
                case SETTEI_PAGE_CD.TANGEN_OMOMI:
                    nextC = "SetteiOmomi";
                    break;
                case SETTEI_PAGE_CD.KODO_TYPE:
                    nextC = "SetteiKodoType";
                    break;
                case SETTEI_PAGE_CD.GAKUSYU_KANTEN:
                    nextC = "SetteiGakusyuKanten";
                    break;
                case SETTEI_PAGE_CD.GAKUSYU_HYOTEI:
                    nextC = "SetteiAutoHyotei";
                    break;
                case SETTEI_PAGE_CD.TOKUBETU_KATUDO_TYPE:
                    nextC = "SetteiTokubetuKatudoType";
                    break;
                case SETTEI_PAGE_CD.CUSTOM_TYPE:
                    nextC = "SetteiCustomType";
                    break;
                case SETTEI_PAGE_CD.YOUROKU_HYOUKA:
                    nextC = "SetteiAutoYourokuHyoka";
                    break;

                case SETTEI_PAGE_CD.HYOKA_TANGEN:
                    nextC = "SetteiHyokaTangen";
                    break;

                case SETTEI_PAGE_CD.CREATE_CUSTOM_BUNREI:
                    nextC = "SetteiCustomBunrei";
                    break;

                case SETTEI_PAGE_CD.INPUT_SYUSSEKIBO:
                    nextC = "SetteiSyussekibo";
                    break;

                case SETTEI_PAGE_CD.ADD_PREV_TANGEN:
                    nextC = "SetteiAddPrevTangen";
                    break;
            }

            // Unlike top-navigation switching, this builds the settings base directly instead of
            // loading it by type name. It is handed to the left navigation body, which shows it.
            MainRightNaviSetteiBase _rightNaviSetteiBase = new MainRightNaviSetteiBase(nextC, _uctlMainBody.uctlLeftNavi);

            // Only a value of exactly 1 turns interrupt mode on; any other value turns it off.
            _rightNaviSetteiBase.InterruptMode = (value == 1) ? true : false;
            _uctlMainBody.SetCreateRightNaviBaseControl(_rightNaviSetteiBase);
        }

        /// <summary>
        /// 先生登録/クラス登録ウィザード画面表示メソッド 
        /// </summary>
        protected DialogResult ShowWizardRegistForm()
        {
            // The start-up cursor is shown only while the wizard form is constructed. The dialog
            // is modal and owned by this form, and its result decides whether SetClassWiz keeps
            // the session or logs out.
            this.Cursor = Cursors.AppStarting;
            WizardFrm.FrmEntry _frmEntry = new WizardFrm.FrmEntry(teacherCd);
            this.Cursor = Cursors.Default;
            return _frmEntry.ShowDialog(this);
        }

        /// <summary>
        /// クラス登録ウィザード表示
        /// </summary>
        private void SetClassWiz()
        {
            // Acts only when the logged-in teacher has no class assignments. Declining the
            // question or cancelling the wizard hides the form and logs out over the pipe.
            // Completing the wizard reloads the shared class-assignment cache and refreshes the
            // left navigation.
            if (selectTeacherClassAssignData.Count == 0)
            {
                if (MessageEx.ShowYesNoQuestionMessage<FrmMain>(this, "「クラス」が設定されておりません。\nクラス設定を行いますか？"))
                {
                    DialogResult result = ShowWizardRegistForm();
                    if (result != DialogResult.Cancel)
                    {
                        // A new context is used here because ShowFormMain's finally block has
                        // already disconnected the shared one.
                        ConfigDataContext dataCtx = new ConfigDataContext();
                        dataCtx.Connect(false);
                        _hanamaruCache.AppRecodeData.ClassAssignData = BaseLogic.GetCaheDataOfClassAssign(dataCtx);
                        dataCtx.DisConnect();
                        this._uctlMainBody.UpdateClassAssignData();
                    }
                    else
                    {
                        this.Hide();
                        this.pipeCommunication.LogoutProcessing();
                    }
                }
                else
                {
                    this.Hide();
                    this.pipeCommunication.LogoutProcessing();
                }
            }
        }

        /// <summary>メインフォームの表示メソッド</summary>
        private void ShowFormMain()
        {
            // Runs on the UI thread for every login. A progress form covers the slow start-up
            // work, the first login builds the whole body once, and later logins only reload data.
            // Any failure is logged and rethrown as ApplicationException, and the finally block
            // always disconnects the shared context and closes the progress form.
            LoggerWrap.Analyze(PerformanceEnum.Load, "ShowFormMainMethod_S");
            Form frmProgress = null;
            try
            {
                // メインフォームが開く前に進行情報フォームを作る
                LoggerWrap.Analyze(PerformanceEnum.Load, "new FrmProgress_S");
                // Refresh forces the progress form to paint before the long work below blocks the
                // UI thread.
                frmProgress = new FrmProgress();
                frmProgress.Show();
                frmProgress.Refresh();
                LoggerWrap.Analyze(PerformanceEnum.Load, "new FrmProgress_E");

                LoggerWrap.Analyze(PerformanceEnum.Load, "GetSharedConfigDataContext_S");
                ConfigDataContext dataCtx = ConfigDataContext.GetSharedConfigDataContext();
                LoggerWrap.Analyze(PerformanceEnum.Load, "GetSharedConfigDataContext_E");

                // isFirstLogin is cleared only after the form has been shown. An exception before
                // that point means the next login takes this branch again and builds a new body.
                if (isFirstLogin)
                {
                    LoggerWrap.Analyze(PerformanceEnum.Load, "this.isFirstLogin(true)_S");
                    _hanamaruCache.IsLogin = true;

                    // 初期設定メソッドを呼び出す
                    LoggerWrap.Analyze(PerformanceEnum.Load, "new LeftNaviInfo_S");
                    _leftNaviInfo = new LeftNaviInfo();
                    LoggerWrap.Analyze(PerformanceEnum.Load, "new LeftNaviInfo_E");

                    LoggerWrap.Analyze(PerformanceEnum.Load, "new MainLeftNaviBase_S");
                    _uctlMainBody = new MainLeftNaviBase();
                    LoggerWrap.Analyze(PerformanceEnum.Load, "new MainLeftNaviBase_E");
                    LoggerWrap.Analyze(PerformanceEnum.Load, "_uctlMainBody.InitializeControl_S");
                    _uctlMainBody.InitializeControl();
                    LoggerWrap.Analyze(PerformanceEnum.Load, "_uctlMainBody.InitializeControl_E");

                    LoggerWrap.Analyze(PerformanceEnum.Load, "ClickFontSizeLargeButton_S");
                    _uctlMainBody.ClickFontSizeLargeButton += new IsFontSizeLargeEventHandler(uctl_FontSizeNormalOrLarge);
                    LoggerWrap.Analyze(PerformanceEnum.Load, "ClickFontSizeLargeButton_E");

                    LoggerWrap.Analyze(PerformanceEnum.Load, "dbLoadTask_Join_S");
                    // Blocks the UI thread until the preload finishes. The home page, the body
                    // placement and LeftNaviStart all come after the wait, so they run with the
                    // preloaded cache. The reference is cleared so the wait happens only once.
                    if (dbLoadTask != null)
                    {
                        dbLoadTask.Wait();
                        dbLoadTask = null;
                    }
                    LoggerWrap.Analyze(PerformanceEnum.Load, "dbLoadTask_Join_E");

                    LoggerWrap.Analyze(PerformanceEnum.Load, "new MainRightNaviHomeBase_S");
                    // The progress form gives up topmost while the home page is constructed and
                    // takes it back once the page exists.
                    frmProgress.TopMost = false;
                    MainRightNaviHomeBase rightNaviHomeBase = new MainRightNaviHomeBase("TopHome", this._uctlMainBody.uctlLeftNavi);
                    frmProgress.TopMost = true;
                    LoggerWrap.Analyze(PerformanceEnum.Load, "new MainRightNaviHomeBase_E");

                    LoggerWrap.Analyze(PerformanceEnum.Load, "EventHander_S");
                    _uctlMainBody.UpdateTeacherNameDo += new TransmitCommonEventHander(uctl_UpdateTopNaviTitle);
                    _uctlMainBody.ChangeMenuDo += new ChangeTopMenuEventHander(uctl_ChangeMenu);
                    // The home page is placed into the body before the body is added to pnlBody
                    // and started.
                    _uctlMainBody.SwitchToContentPage(rightNaviHomeBase, false);
                    LoggerWrap.Analyze(PerformanceEnum.Load, "EventHander_E");

                    LoggerWrap.Analyze(PerformanceEnum.Load, "SetUserControlToPanel_S");
                    this.SetUserControlToPanel<MainLeftNaviBase>(this.pnlBody, _uctlMainBody, DockStyle.Fill);
                    LoggerWrap.Analyze(PerformanceEnum.Load, "SetUserControlToPanel_E");

                    LoggerWrap.Analyze(PerformanceEnum.Load, "LeftNaviStart_S");
                    _uctlMainBody.LeftNaviStart();
                    LoggerWrap.Analyze(PerformanceEnum.Load, "LeftNaviStart_E");

                    // Attached only in this first-login branch, so the settings handler is
                    // subscribed once even across many logins.
                    this._uctlMainBody.SetteiPageButtonClick += new NaviCommonEventHander<SETTEI_PAGE_CD>(this._uctlMainBody_SetteiPageButtonClick);

                    // Shrinking the width by one pixel and restoring it forces a resize and layout
                    // pass; for example, a width of 1100 becomes 1099 and then 1100 again. This is
                    // skipped when the form is maximized.
                    if (this.WindowState != FormWindowState.Maximized)
                    {
                        int w = this.Width;
                        this.Width = w - 1;
                        this.Width = w;
                    }

                    LoggerWrap.Analyze(PerformanceEnum.Load, "this.isFirstLogin(true)_E");
                }
                else
                {
                    // On later logins the shared context is reloaded and reconnected, and the same
                    // config, lock, teacher and class-assignment data the preload fills are read
                    // again synchronously. The new assignments are then pushed into the existing
                    // left navigation.
                    dataCtx.ReloadConfigDataContext();
                    dataCtx.Connect(false);
                    _hanamaruCache.AppConfigInfo.SetDataSource(dataCtx.CONFIG_INFO_DAT.FindLlst<CONFIG_INFO_DAT>());
                    if (dataCtx.KYOKA_LOCK_DAT.IsConfirmTable("KYOKA_LOCK_DAT", "TABLE"))
                    {
                        string sqlWhere = String.Format("KYOKA_LOCK_DAT.TEACHER_CD={0}", teacherCd);

                        _hanamaruCache.AppConfigInfo.SetKyokaLockSource(dataCtx.KYOKA_LOCK_DAT.FindLlstBySql<KYOKA_LOCK_DAT>(sqlWhere));
                    }

                    _hanamaruCache.LoginInfo.TeacherData = dataCtx.TEACHER_DAT.FindFirstByTeacherCd(teacherCd);
                    _hanamaruCache.AppRecodeData.ClassAssignData = BaseLogic.GetCaheDataOfClassAssign(dataCtx);
                    this.selectTeacherClassAssignData = this.BaseLogic.GetClassAssignDataByTeacher(dataCtx, this.teacherCd);
                    _uctlMainBody.UpdateClassAssignData();
                }

                LoggerWrap.Analyze(PerformanceEnum.Load, "uctl_UpdateTopNaviTitle_S");
                // The header name is refreshed on every login, because a different teacher may
                // have logged in.
                this.uctl_UpdateTopNaviTitle();
                LoggerWrap.Analyze(PerformanceEnum.Load, "uctl_UpdateTopNaviTitle_E");
                // TopMost is set true around Show to bring the form to the front and cleared
                // afterwards, so it does not stay above other windows.
                this.TopMost = true;

                // Both branches show the form. Only later logins return it to Normal when
                // large-font mode is off, which undoes a maximize left from an earlier large-font
                // session.
                if (isFirstLogin)
                {
                    base.Show();
                }
                else
                {
                    base.Show();

                    if (!_hanamaruCache.AppRecodeData.IsLargeFontMode)
                    {
                        this.WindowState = FormWindowState.Normal;
                    }
                }
                this.isFirstLogin = false;
                this.TopMost = false;
            }
            catch (Exception msgEx)
            {
                LoggerWrap.Error(msgEx.Message, msgEx.StackTrace);
                throw new ApplicationException("メイン処理画面のロード処理に失敗しました。", msgEx);
            }
            finally
            {
                // Disconnects the shared config context in every case, including the connection
                // opened by the preload task. An error while closing the progress form is only
                // logged.
                zaltaZo.Data.Models.ConfigDataContext dataCtx = zaltaZo.Data.Models.ConfigDataContext.GetSharedConfigDataContext();
                dataCtx.DisConnect();

                // プログレスバーを削除
                if (frmProgress != null)
                {
                    try
                    {
                        frmProgress.Close();
                    }
                    catch (Exception ex)
                    {
                        LoggerWrap.Error(ex.Message, ex.StackTrace);
                    }
                }
            }

            LoggerWrap.Analyze(PerformanceEnum.Load, "SetClassWiz_S");
            // Runs after the form is visible and the progress form is closed, so its prompt is
            // owned by the main window. It is not reached when the show failed.
            this.SetClassWiz();
            LoggerWrap.Analyze(PerformanceEnum.Load, "SetClassWiz_E");

            Extensions.Ticks.PrintErapsedMilliSec("FrmMain_Load_End", true, true);
            LoggerWrap.Analyze(PerformanceEnum.Load, "ShowFormMainMethod_E");
        }
        #endregion

        #region フォームデザイナ(コンパイラ)によって生成されるコード
        #region Dispose
        /// <summary>
        ///  Dispose
        /// </summary>
        /// <param name="disposing">破棄フラグ</param>
        protected override void Dispose(bool disposing)
        {
            // Releases the designer container when there is one, then the base form's resources.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
        #endregion

        #region FrmMain画面的部品と配置

        /// <summary>
        /// ヘッダー部
        /// </summary>
        private System.Windows.Forms.Panel pnlHeader;

        /// <summary>
        /// フッター部
        /// </summary>
        private System.Windows.Forms.Panel pnlFooter;

        /// <summary>
        /// メイン領域部分
        /// </summary>
        private System.Windows.Forms.Panel pnlBody;

        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// FrmMain画面的部品と配置を行う
        /// </summary>
        private void InitializeComponent()
        {
            this.pnlHeader = new System.Windows.Forms.Panel();
            this.pnlFooter = new System.Windows.Forms.Panel();
            this.pnlBody = new System.Windows.Forms.Panel();
            this.SuspendLayout();
            // 
            // pnlHeader
            // 
            this.pnlHeader.BackColor = System.Drawing.Color.FromArgb(255, 236, 94, 178);
            this.pnlHeader.Dock = System.Windows.Forms.DockStyle.Top;
            this.pnlHeader.Location = new System.Drawing.Point(0, 0);
            this.pnlHeader.Name = "pnlHeader";
            this.pnlHeader.Size = new System.Drawing.Size(1012, 80);
            this.pnlHeader.TabIndex = 0;
            // 
            // pnlFooter
            // 
            this.pnlFooter.BackColor = System.Drawing.Color.FromArgb(255, 236, 118, 187);
            this.pnlFooter.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.pnlFooter.Location = new System.Drawing.Point(0, 702);
            this.pnlFooter.Name = "pnlFooter";
            this.pnlFooter.Size = new System.Drawing.Size(1012, 2);
            this.pnlFooter.TabIndex = 2;
            // 
            // pnlBody
            // 
            this.pnlBody.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlBody.Location = new System.Drawing.Point(0, 80);
            this.pnlBody.Name = "pnlBody";
            this.pnlBody.Size = new System.Drawing.Size(1012, 622);
            this.pnlBody.TabIndex = 3;
            // 
            // FrmMain
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(1012, 704);
            this.Controls.Add(this.pnlBody);
            this.Controls.Add(this.pnlFooter);
            this.Controls.Add(this.pnlHeader);
            this.MinimumSize = new System.Drawing.Size(1028, 766);
            this.Name = "FrmMain";
            this.Load += new System.EventHandler(this.FrmMain_Load);
            this.Shown += new System.EventHandler(this.FrmMain_Shown);
            this.Controls.SetChildIndex(this.pnlHeader, 0);
            this.Controls.SetChildIndex(this.pnlFooter, 0);
            this.Controls.SetChildIndex(this.pnlBody, 0);
            this.ResumeLayout(false);
            this.PerformLayout();
        }
        #endregion

        #region デリゲイト
        /// <summary>
        /// Used with Invoke in ExecuteApplication to run ShowFormMain on the thread that owns the
        /// form.
        /// </summary>
        private delegate void ShowFormDelegate();
        #endregion
        #endregion


    }
}
