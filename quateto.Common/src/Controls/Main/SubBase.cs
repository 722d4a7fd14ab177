/*
 * Serves as the common base for the sub pages: it holds per-page display settings, turns left- and
 * right-navi clicks into the LeftNaviChanged, RightNaviChanged and UpdateData events, and exposes
 * cached records and configuration read through _quatetoCache. On load or StartControl it runs
 * InitializeLeftNavi (skipped in wizard mode), then InitializeRightNavi, then InitializeControl,
 * all virtual hooks that pages override. The right-navi router picks the enum family from the name
 * of its type argument, copies some values into _CurrentSettingValues before raising the event,
 * and records that type in _rightNaviEventType for handlers. Helpers check Shift_JIS byte lengths,
 * ranges and integer text, break strings into lines, complete a TransactionScope with a notice,
 * and show tooltip notifications through a lazily created UltraToolTipManager.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Transactions;
using System.Windows.Forms;

using quateto.Common.Controls.Main.Navi;

using static zaltaZo.Config.AppConfig;
using zaltaZo.Common.Extensions;
using zaltaZo.Data;
using zaltaZo.Data.Enums;
using zaltaZo.Data.Entities;
using zaltaZo.Data.Models;

using quateto.Common.Logics;
using zaltaZo.Base.Extensions;
using System.Text;
using zaltaZo.Common.Utils;
using System.Media;
using Infragistics.Win;
using Infragistics.Win.UltraWinToolTip;

namespace quateto.Common.Controls.Main
{
    /// <summary>
    /// hanamaru.Comman.Controls.Main.SubBase の共通部分をまとめてメソッド化したクラス
    /// </summary>
    /// <remarks>各メッソッドの独自実装は、個別のクラスで実装のこと</remarks>
    public class SubBase : CtrlBase
    {
        /// <summary>
        /// UseModeTypeの追加させないページ名
        /// </summary>
        private const string NoAddPageName = "SetteiAutoYourokuHyoka";

        /// <summary>
        /// When true, both uctlLeftNavi_CommonButtonClick and uctlRightNavi_DispatchEventRouter
        /// return at once, so no navi event is raised and _CurrentSettingValues and
        /// _rightNaviEventType are left untouched.
        /// </summary>
        protected bool IsUnderDevelopmentFunc = false;

        /// <summary>
        /// Selects the wizard path: SubBase_Load and StartControl then skip every left-navi step
        /// and only initialize the right navi and the controls, so _leftNavi may stay null in this
        /// mode.
        /// </summary>
        public bool IsWizardFrom = false;

        /// <summary>
        /// 入力された内容があるかをチェックします。
        /// </summary>
        /// <remarks>True：編集あり</remarks>
        protected bool IsEdit = false;

        #region 各スクリーンの値を格納するEntityとNaviクラス

        /// <summary>
        /// Dereferenced by StartControl when IsWizardFrom is false, so it must be assigned before
        /// StartControl is called outside wizard mode, or that call throws a
        /// NullReferenceException.
        /// </summary>
        protected LeftNavi _leftNavi = null;

        protected WizardInfo _wizardInfo = null;

        /// <summary>
        /// データバインディングを行うクラスです。
        /// </summary>
        protected BindingSource _BindingSource = null;
        /// <summary>
        /// Virtual so a page can supply its own title text; the base class neither reads nor sets
        /// it.
        /// </summary>
        protected virtual string TitleName { get;  set; }

        protected PrintDialog _PrintDialog = null;

        #endregion

        #region データロックフラグ
        /// <summary>
        /// Per-page flag a page can set when its data is locked; the base class only initializes it
        /// to false.
        /// </summary>
        protected bool _IsDataLock = false;
        #endregion

        /// <summary>
        /// Created with the control so the dispatcher can write into it from the first click; the
        /// constructor then seeds the cursor direction and viewpoint order.
        /// </summary>
        protected CurrentSettingValues _CurrentSettingValues = new CurrentSettingValues();

        /// <summary>
        /// Overwritten with typeof(T) on every right-navi dispatch that gets past the development
        /// check, even when no case matches, so a RightNaviChanged handler can see which enum
        /// family eventCommand belongs to.
        /// </summary>
        protected Type _rightNaviEventType = null;

        #region 画面を強制的に単位認定レベルにするフラグ
        /// <summary>
        /// Initialized to false here; pages that need to force the stage set it themselves.
        /// </summary>
        protected bool IsForceStage3 = false;

        #endregion

        #region キャッシュ利用モードフラグ
        /// <summary>
        /// Starts as CONFIG; StartControl hands it to the left navi before refreshing its list, and
        /// GetCurrentCacheModeType reports it.
        /// </summary>
        protected CACHE_MODE_TYPE _useCacheModeType = CACHE_MODE_TYPE.CONFIG;

        #endregion

        protected List<GakkiData> _gakkiList = null;

        /// <summary>
        /// Shared converter used by the cache properties below to turn raw cached record lists into
        /// the view-model lists pages use.
        /// </summary>
        private BaseLogic BaseLogic = new BaseLogic(BLCLSID.BaseLogic);

        #region コンストラクタ
        /// <summary>
        /// ディフォルトコンストラクタ
        /// </summary>
        public SubBase()
        {
            // Runs first so this.components exists before anything else, since the notification
            // manager is later created against that container.
            InitializeComponent();

            // The defaults are rightward cursor movement and viewpoints in test order, until the
            // right navi reports something else.
            _CurrentSettingValues.CursorMove = (int)CURSOR_MOVE.RIGHT;
            _CurrentSettingValues.KantenDispOrder = (int)KANTEN_ORDER.TEST_ORDER;

            // Compares the runtime type name, which is the derived page's name and not "SubBase";
            // only the page named by NoAddPageName is kept from being recorded.
            if (!this.GetType().Name.Equals(NoAddPageName))
            {
                // Records which page was opened last in the shared application cache; a page of
                // type SetteiAutoYourokuHyoka skips this, so the previously recorded name survives
                // it.
                AppCache.GetInstance().AppConfigInfo.TransitionsPageName = this.GetType().Name;
            }
        }
        #endregion

        #region コントロールイベント定義
        /// <summary>
        /// 画面の読み込みで各サブコントロールを読み込みます。
        /// </summary>
        private void SubBase_Load(object sender, EventArgs e)
        {
            // Outside wizard mode the order is left navi then right navi, so a right navi that
            // depends on the left navi's selection sees it already set up.
            if (!IsWizardFrom)
            {
                this.InitializeLeftNavi();
                this.InitializeRightNavi();
            }
            else
            {
                // Wizard mode builds only the right navi; the left-navi hook is not called at all.
                this.InitializeRightNavi();
            }

            // The controls are initialized last in both modes, after the navis have set their
            // state.
            this.InitializeControl();
        }
        #endregion

        #region パブリックメソッド定義

        /// <summary>
        /// 共通イベントハンドラ設定
        /// </summary>
        public virtual void AddEventHandler()
        {
        }

        /// <summary>
        /// 共通イベントハンドラ削除
        /// </summary>
        public virtual void RemoveEventHandler()
        {
        }

        /// <summary>
        /// Re-runs the load sequence for an already created page; outside wizard mode it first
        /// gives the left navi the current cache mode and refreshes its list box, so
        /// InitializeLeftNavi reads the refreshed list.
        /// </summary>
        public void StartControl()
        {
            if (!IsWizardFrom)
            {
                // Must precede RefreshListBox so the refresh uses this page's cache mode, not
                // whatever mode the left navi held before.
                _leftNavi.SetCacheModeType(_useCacheModeType);
                _leftNavi.RefreshListBox();
                this.InitializeLeftNavi();
                this.InitializeRightNavi();
            }
            else
            {
                InitializeRightNavi();
            }

            this.InitializeControl();
        }

        /// <summary>
        /// Lets outside code read the cache mode this page passes to the left navi in StartControl.
        /// </summary>
        public CACHE_MODE_TYPE GetCurrentCacheModeType()
        {
            return _useCacheModeType;
        }
        #endregion

        /// <summary>
        /// 共通の初期化メソッド
        /// </summary>
        public virtual void InitializeSettingData(bool isInit)
        {
        }

        /// <summary>
        /// データクラスのデータを基にコントロールに値を引き渡します。
        /// </summary>
        /// <remarks>サブコントロール内のデータ出力先コントロールを初期化する処理のみ記述する事。</remarks>
        public override void InitializeControl()
        {
            // Only forwards to CtrlBase; derived pages override this and are expected to call base
            // so the base setup still runs.
            base.InitializeControl();
        }

        #region 左ナビ初期化メソッド

        /// <summary>
        /// 左ナビ初期化
        /// </summary>
        public virtual void InitializeLeftNavi()
        {
        }

        /// <summary>
        /// 左ナビ再表示
        /// </summary>
        protected virtual void RefreshLeftNavi()
        {
        }
        #endregion

        #region 右ナビ初期化メソッド

        /// <summary>
        /// 右ナビ初期化
        /// </summary>
        public virtual void InitializeRightNavi()
        {
        }

        /// <summary>
        /// 右ナビ再表示
        /// </summary>
        protected virtual void RefreshRightNavi()
        {
        }
        #endregion

        #region モードナビ割り込み実行
        /// <summary>
        /// Empty virtual hook; nothing in this class calls it, so it does something only where a
        /// page overrides it and a caller invokes it.
        /// </summary>
        public virtual void InterruptModeNaviSetting()
        {
        }
        #endregion

        /// <summary>
        /// カレント設定値を設定する
        /// </summary>
        public virtual void SetCurrentSettingValues()
        {

        }

        /// <summary>
        /// (初入力ガイダンス)左ナビ初期化
        /// </summary>
        /// <remarks>初入力ガイダンスで表示する場合に使用</remarks>
        public virtual void InitializeWizLeftNavi()
        {
        }

        /// <summary>
        /// (初入力ガイダンス)右ナビ初期化
        /// </summary>
        /// <remarks>初入力ガイダンスで表示する場合に使用</remarks>
        public virtual void InitializeWizRightNavi()
        {
        }

        /// <summary>
        /// 戻る処理
        /// </summary>
        public virtual void InitialaizeReturnControl()
        {
        }

        /// <summary>
        /// Empty virtual hook with no caller in this class; pages override it as needed.
        /// </summary>
        public virtual void InitialaizeClassControl()
        {
        }

        /// <summary>
        /// Empty virtual hook with no caller in this class; pages override it as needed.
        /// </summary>
        public virtual void AfterSubControllFilter()
        {
        }
        #region ラベルメソッド

        /// <summary>
        /// タイトルを設定します。
        /// </summary>
        protected virtual void SetTitle()
        {
            // Default does nothing; pages override to set their title.
            return;
        }
        #endregion

        #region イベント

        #region RightNaviの状態が変更された後に発生する

        /// <summary>
        /// RightNaviの状態が変更された後に発生するイベント
        /// </summary>
        [Category("プロパティ変更")]
        [Description("RightNaviの状態が変更された後に発生するイベントです。")]
        public event EventHandler RightNaviChanged;
        #endregion

        #region LeftNaviの状態が変更された後に発生する

        /// <summary>
        /// LeftNaviの状態が変更された後に発生するイベント
        /// </summary>
        [Category("プロパティ変更")]
        [Description("LeftNaviの状態が変更された後に発生するイベントです。")]
        public event EventHandler LeftNaviChanged;
        #endregion

        #region 登録処理のイベント

        /// <summary>
        /// 登録処理のイベント
        /// </summary>
        [Category("ロジック")]
        [Description("登録ボタンを押された場合に発生するイベントです")]
        public event EventHandler UpdateData;
        #endregion
        #endregion

        #region 左ナビクリック
        /// <summary>
        /// Wraps a left-navi button click into NaviEventArgs and raises LeftNaviChanged with a null
        /// sender, so handlers must read eventCommand and eventValue rather than the sender.
        /// </summary>
        public void uctlLeftNavi_CommonButtonClick(LEFTNAVI_EVENT_TYPE eventType, int value)
        {
            if (IsUnderDevelopmentFunc)
            {
                // 開発中機能表示
                return;
            }
            // eventCommand carries the LEFTNAVI_EVENT_TYPE as an int; handlers cast it back to
            // tell which left-navi button fired.
            NaviEventArgs args = new NaviEventArgs();
            args.eventCommand = (int)eventType;
            args.eventValue = value;

            // Without subscribers the click is dropped silently; no default handling exists here.
            if (LeftNaviChanged != null)
            {
                // 左ナビチェンジイベントを実行して、左ナビ状態を更新したことを通知
                LeftNaviChanged(null, args);
            }
        }
        #endregion

        #region メソッド・プロパティ

        /// <summary>
        /// クリック処理ディスパッチャ
        /// </summary>
        /// <typeparam name="T">呼出元enum指定</typeparam>
        /// <param name="eventType">クリック元enum</param>
        /// <param name="value">クリック値</param>
        public void uctlRightNavi_DispatchEventRouter<T>(T eventType, int value)
        {
            // Same development guard as the left navi: when set, the click raises nothing and
            // leaves _rightNaviEventType at its previous value.
            if (IsUnderDevelopmentFunc)
            {
                // 開発中機能表示
                return;
            }
            // Convert.ToInt32 works on any enum through IConvertible; an enum whose value does not
            // fit in an int would throw OverflowException here, before any event is raised.
            int intType = Convert.ToInt32(eventType);
            NaviEventArgs args = new NaviEventArgs();
            args.eventCommand = intType;
            args.eventValue = value;

            // Every event raised by this router passes null as sender, so handlers identify the
            // source through NaviEventArgs and _rightNaviEventType.
            Object sender = null;
            Type eventMgtType = typeof(T);
            // Set before the switch, so even an unknown enum family or an unhandled value leaves
            // this field pointing at T.
            _rightNaviEventType = eventMgtType;

            // The family is chosen by the enum's simple type name, not its full name, so an enum
            // with the same name in another namespace would be routed the same way; an unlisted
            // name reaches default and raises nothing.
            switch (eventMgtType.Name)
            {
                // Placed first but, as with any C# default label, it only runs when no other case
                // name matches.
                default:
                    break;
                case "RIGHTNAVI_COMMON_EVENT_TYPE":
                    // The int is cast back into the common enum; values that match none of the
                    // listed members fall to the inner default and raise nothing.
                    switch ((RIGHTNAVI_COMMON_EVENT_TYPE)intType)
                    {
                        // Saving goes to UpdateData, not RightNaviChanged, so a page that only
                        // handles RightNaviChanged never sees the save button.
                        case RIGHTNAVI_COMMON_EVENT_TYPE.SAVE:
                            if (UpdateData != null)
                            {
                                UpdateData(sender, args);
                            }
                            break;
                        // Also routed to UpdateData; these two members are the only ones in the
                        // whole router that raise UpdateData.
                        case RIGHTNAVI_COMMON_EVENT_TYPE.UPDATE_DATA_RIGHTNAVI:
                            if (UpdateData != null)
                            {
                                UpdateData(sender, args);
                            }
                            break;
                        // The viewpoint order is only announced; unlike CURSOR_MOVE, its value is
                        // not copied into _CurrentSettingValues.KantenDispOrder here.
                        case RIGHTNAVI_COMMON_EVENT_TYPE.KANTEN_ORDER:
                            if (RightNaviChanged != null)
                            {
                                RightNaviChanged(sender, args);
                            }
                            break;
                        case RIGHTNAVI_COMMON_EVENT_TYPE.CURSOR_MOVE:
                            // The setting is stored before the event fires, so handlers reading
                            // _CurrentSettingValues already see the new cursor direction.
                            _CurrentSettingValues.CursorMove = value;
                            if (RightNaviChanged != null)
                            {
                                RightNaviChanged(sender, args);
                            }
                            break;
                        case RIGHTNAVI_COMMON_EVENT_TYPE.ORDERBY:
                            // The raw int is cast to DISP_ORDER; enum casts do not validate, so an
                            // int matching no member is stored as that number.
                            _CurrentSettingValues.DispJidoOrder = (DISP_ORDER)args.eventValue;
                            if (RightNaviChanged != null)
                            {
                                RightNaviChanged(sender, args);
                            }
                            break;
                        case RIGHTNAVI_COMMON_EVENT_TYPE.GENGO_TYPE:
                            // Stored before raising, like the other setting cases, so handlers
                            // read the updated value from _CurrentSettingValues.
                            _CurrentSettingValues.GengoKanten = value;
                            if (RightNaviChanged != null)
                            {
                                RightNaviChanged(sender, args);
                            }
                            break;
                        case RIGHTNAVI_COMMON_EVENT_TYPE.SET_onHanteiChanged:
                            if (RightNaviChanged != null)
                            {
                                RightNaviChanged(sender, args);
                            }
                            break;
                        case RIGHTNAVI_COMMON_EVENT_TYPE.UPDATE_DATA_CONFIG:
                            if (RightNaviChanged != null)
                            {
                                RightNaviChanged(sender, args);
                            }
                            break;
                        case RIGHTNAVI_COMMON_EVENT_TYPE.UPDATE_DATA_HOYOU:
                            if (RightNaviChanged != null)
                            {
                                RightNaviChanged(sender, args);
                            }
                            break;
                        case RIGHTNAVI_COMMON_EVENT_TYPE.PRINT:
                        // Several members share one body through stacked case labels; each only
                        // forwards the click to RightNaviChanged with its original eventCommand.
                        case RIGHTNAVI_COMMON_EVENT_TYPE.SET_onDispNaviLoadChanged:
                            if (RightNaviChanged != null)
                            {
                                RightNaviChanged(sender, args);
                            }
                            break;
                        case RIGHTNAVI_COMMON_EVENT_TYPE.SET_onSetteiChanged:
                        case RIGHTNAVI_COMMON_EVENT_TYPE.SET_onRightNaviChanged:
                            if (RightNaviChanged != null)
                            {
                                RightNaviChanged(sender, args);
                            }
                            break;
                        case RIGHTNAVI_COMMON_EVENT_TYPE.SET_onSiensyuLoadChanged:
                        case RIGHTNAVI_COMMON_EVENT_TYPE.SET_onSiensyuUpdateChanged:
                        case RIGHTNAVI_COMMON_EVENT_TYPE.SET_onSiensyuPrintChanged:
                        case RIGHTNAVI_COMMON_EVENT_TYPE.SET_onSiensyuModeChanged:
                            if (RightNaviChanged != null)
                            {
                                RightNaviChanged(sender, args);
                            }
                            break;
                        case RIGHTNAVI_COMMON_EVENT_TYPE.DISP_KANTEN_GOKEI:
                        case RIGHTNAVI_COMMON_EVENT_TYPE.SET_onDispHantei:
                        case RIGHTNAVI_COMMON_EVENT_TYPE.SET_onDispHyotei:
                            if (RightNaviChanged != null)
                            {
                                RightNaviChanged(sender, args);
                            }
                            break;
                        case RIGHTNAVI_COMMON_EVENT_TYPE.UPDATE_TUUTI:
                        case RIGHTNAVI_COMMON_EVENT_TYPE.PREVIEW_TUUTI:
                        case RIGHTNAVI_COMMON_EVENT_TYPE.PRINT_TUUTI:
                            if (RightNaviChanged != null)
                            {
                                RightNaviChanged(sender, args);
                            }
                            break;
                        case RIGHTNAVI_COMMON_EVENT_TYPE.SET_onDispHowToKantenChanged:
                            if (RightNaviChanged != null)
                            {
                                RightNaviChanged(sender, args);
                            }
                            break;
                        case RIGHTNAVI_COMMON_EVENT_TYPE.SET_onDispJidoCdChanged:
                            // Writes the same DispJidoKanriCd field as DISP_JIDO_KANRI_CD further
                            // down, so either event leaves that setting at the value carried by
                            // the last click.
                            _CurrentSettingValues.DispJidoKanriCd = (BOOL_YES_NO)args.eventValue;
                            if (RightNaviChanged != null)
                            {
                                RightNaviChanged(sender, args);
                            }
                            break;
                        case RIGHTNAVI_COMMON_EVENT_TYPE.GANTT_UPDATE_DATA:
                            if (RightNaviChanged != null)
                            {
                                RightNaviChanged(sender, args);
                            }
                            break;
                        case RIGHTNAVI_COMMON_EVENT_TYPE.SET_onDispShukeiHani:
                        case RIGHTNAVI_COMMON_EVENT_TYPE.DISP_SHUKEI_HANTEI:
                        case RIGHTNAVI_COMMON_EVENT_TYPE.DISP_SHUKEI_TOUTATUDO:
                            if (RightNaviChanged != null)
                            {
                                RightNaviChanged(sender, args);
                            }
                            break;
                        case RIGHTNAVI_COMMON_EVENT_TYPE.SET_onDispItiranHani:
                        case RIGHTNAVI_COMMON_EVENT_TYPE.DISP_ITIRAN_GOUKEI:
                        case RIGHTNAVI_COMMON_EVENT_TYPE.DISP_ITIRAN_KANITAI:
                            if (RightNaviChanged != null)
                            {
                                RightNaviChanged(sender, args);
                            }
                            break;
                        case RIGHTNAVI_COMMON_EVENT_TYPE.DISP_GAKKI_ONE:
                            // The four term flags are stored one per event; for example a click
                            // with eventValue equal to BOOL_YES_NO.YES sets only DispGakki_One and
                            // leaves the other terms as they were.
                            _CurrentSettingValues.DispGakki_One = (BOOL_YES_NO)args.eventValue;
                            if (RightNaviChanged != null)
                            {
                                RightNaviChanged(sender, args);
                            }
                            break;
                        case RIGHTNAVI_COMMON_EVENT_TYPE.DISP_GAKKI_TWO:
                            _CurrentSettingValues.DispGakki_Two = (BOOL_YES_NO)args.eventValue;
                            if (RightNaviChanged != null)
                            {
                                RightNaviChanged(sender, args);
                            }
                            break;
                        case RIGHTNAVI_COMMON_EVENT_TYPE.DISP_GAKKI_THREE:
                            _CurrentSettingValues.DispGakki_Three = (BOOL_YES_NO)args.eventValue;
                            if (RightNaviChanged != null)
                            {
                                RightNaviChanged(sender, args);
                            }
                            break;
                        case RIGHTNAVI_COMMON_EVENT_TYPE.DISP_GAKKI_NENKAN:
                            _CurrentSettingValues.DispGakki_Nenkan = (BOOL_YES_NO)args.eventValue;
                            if (RightNaviChanged != null)
                            {
                                RightNaviChanged(sender, args);
                            }
                            break;
                        case RIGHTNAVI_COMMON_EVENT_TYPE.DISP_KANITAI:
                            _CurrentSettingValues.DispKanitai = (BOOL_YES_NO)args.eventValue;
                            if (RightNaviChanged != null)
                            {
                                RightNaviChanged(sender, args);
                            }
                            break;
                        case RIGHTNAVI_COMMON_EVENT_TYPE.DISP_HEIKINTEN:
                            _CurrentSettingValues.DispClassAvg = (BOOL_YES_NO)args.eventValue;
                            if (RightNaviChanged != null)
                            {
                                RightNaviChanged(sender, args);
                            }
                            break;
                        case RIGHTNAVI_COMMON_EVENT_TYPE.DISP_MODE:
                            // The display mode value is cast to DISP_MODE and stored before
                            // handlers run, so a handler can rebuild the view from
                            // _CurrentSettingValues alone.
                            _CurrentSettingValues.DispModeType = (DISP_MODE)args.eventValue;
                            if (RightNaviChanged != null)
                            {
                                RightNaviChanged(sender, args);
                            }
                            break;
                        case RIGHTNAVI_COMMON_EVENT_TYPE.DISP_KYOKA:
                            // Subject display value is cast to DISP_KYOKA without range checks and
                            // stored before the event fires.
                            _CurrentSettingValues.DispKyoka = (DISP_KYOKA)args.eventValue;
                            if (RightNaviChanged != null)
                            {
                                RightNaviChanged(sender, args);
                            }
                            break;
                        case RIGHTNAVI_COMMON_EVENT_TYPE.DISP_KANTEN_THINK_BUNKATU:
                            // The thinking and language split settings go to two separate fields,
                            // DispKantenThinkBunkatu and DispKantenBunkatu, both typed
                            // KANTEN_BUNKATU.
                            _CurrentSettingValues.DispKantenThinkBunkatu = (KANTEN_BUNKATU)args.eventValue;
                            if (RightNaviChanged != null)
                            {
                                RightNaviChanged(sender, args);
                            }
                            break;
                        case RIGHTNAVI_COMMON_EVENT_TYPE.DISP_KANTEN_LANG_BUNKATU:
                            _CurrentSettingValues.DispKantenBunkatu = (KANTEN_BUNKATU)args.eventValue;
                            if (RightNaviChanged != null)
                            {
                                RightNaviChanged(sender, args);
                            }
                            break;
                        case RIGHTNAVI_COMMON_EVENT_TYPE.DISP_HANTEI:
                            _CurrentSettingValues.DispHantei = (BOOL_YES_NO)args.eventValue;
                            if (RightNaviChanged != null)
                            {
                                RightNaviChanged(sender, args);
                            }
                            break;
                        case RIGHTNAVI_COMMON_EVENT_TYPE.DISP_HYOTEI:
                            _CurrentSettingValues.DispHyotei = (BOOL_YES_NO)args.eventValue;
                            if (RightNaviChanged != null)
                            {
                                RightNaviChanged(sender, args);
                            }
                            break;
                        case RIGHTNAVI_COMMON_EVENT_TYPE.RIGHTNAVI_GENGO_KANTENCO:
                            if (RightNaviChanged != null)
                            {
                                RightNaviChanged(sender, args);
                            }
                            break;
                        case RIGHTNAVI_COMMON_EVENT_TYPE.RIGHTNAVI_SHUUGAKU:
                            if (RightNaviChanged != null)
                            {
                                RightNaviChanged(sender, args);
                            }
                            break;
                        case RIGHTNAVI_COMMON_EVENT_TYPE.RIGHTNAVI_KANTEN_COMMENT:
                            if (RightNaviChanged != null)
                            {
                                RightNaviChanged(sender, args);
                            }
                            break;
                        case RIGHTNAVI_COMMON_EVENT_TYPE.RIGHTNAVI_KANTEN_SOUGOU:
                            if (RightNaviChanged != null)
                            {
                                RightNaviChanged(sender, args);
                            }
                            break;
                        case RIGHTNAVI_COMMON_EVENT_TYPE.RIGHTNAVI_KANTEN_KYOKA:
                            if (RightNaviChanged != null)
                            {
                                RightNaviChanged(sender, args);
                            }
                            break;
                        case RIGHTNAVI_COMMON_EVENT_TYPE.DISP_JIDO_KANRI_CD:
                            // Second path to DispJidoKanriCd; see SET_onDispJidoCdChanged above.
                            _CurrentSettingValues.DispJidoKanriCd = (BOOL_YES_NO)args.eventValue;
                            if (RightNaviChanged != null)
                            {
                                RightNaviChanged(sender, args);
                            }
                            break;
                        case RIGHTNAVI_COMMON_EVENT_TYPE.SET_onDispSubjectChange:
                            if (RightNaviChanged != null)
                            {
                                RightNaviChanged(sender, args);
                            }
                            break;
                        case RIGHTNAVI_COMMON_EVENT_TYPE.SET_SubjectDispHoyouChange:
                        case RIGHTNAVI_COMMON_EVENT_TYPE.SET_SubjectDispSetteiChange:
                        case RIGHTNAVI_COMMON_EVENT_TYPE.SET_SubjectDispBunsekiChange:
                            if (RightNaviChanged != null)
                            {
                                RightNaviChanged(sender, args);
                            }
                            break;
                        case RIGHTNAVI_COMMON_EVENT_TYPE.SET_onDispFGTBunsekiChanged:
                        case RIGHTNAVI_COMMON_EVENT_TYPE.SET_SubjectDispSetteiAutoYourokuHyokaChange:
                            if (RightNaviChanged != null)
                            {
                                RightNaviChanged(sender, args);
                            }
                            break;
                        case RIGHTNAVI_COMMON_EVENT_TYPE.SET_YourokuHyoka:
                            if (RightNaviChanged != null)
                            {
                                RightNaviChanged(sender, args);
                            }
                            break;
                        case RIGHTNAVI_COMMON_EVENT_TYPE.SET_DispGakkiAll:
                            // The whole-term display value is cast to DISP_GAKKI_ALL and stored
                            // before raising, like the other DISP_ setting cases.
                            _CurrentSettingValues.DispGakkiAll = (DISP_GAKKI_ALL)args.eventValue;
                            if (RightNaviChanged != null)
                            {
                                RightNaviChanged(sender, args);
                            }
                            break;
                        case RIGHTNAVI_COMMON_EVENT_TYPE.SET_InstructionChange:
                            if (RightNaviChanged != null)
                            {
                                RightNaviChanged(sender, args);
                            }
                            break;
                        // The buttons of the right navis that the pages read from NaviEventArgs.
                        case RIGHTNAVI_COMMON_EVENT_TYPE.EXCEL:
                        case RIGHTNAVI_COMMON_EVENT_TYPE.KOUMU_RENKEI:
                        case RIGHTNAVI_COMMON_EVENT_TYPE.C4TH:
                        case RIGHTNAVI_COMMON_EVENT_TYPE.INPUT_TYPE:
                        case RIGHTNAVI_COMMON_EVENT_TYPE.OUTPUT_TYPE:
                        case RIGHTNAVI_COMMON_EVENT_TYPE.GRID_ADD_NEW:
                        case RIGHTNAVI_COMMON_EVENT_TYPE.GRID_DELETE:
                        case RIGHTNAVI_COMMON_EVENT_TYPE.GRID_MOVE_UP:
                        case RIGHTNAVI_COMMON_EVENT_TYPE.GRID_MOVE_DOWN:
                        case RIGHTNAVI_COMMON_EVENT_TYPE.RELOAD_DATA:
                        case RIGHTNAVI_COMMON_EVENT_TYPE.PAST_DATA:
                        case RIGHTNAVI_COMMON_EVENT_TYPE.COPY_DATA:
                        case RIGHTNAVI_COMMON_EVENT_TYPE.CLEAR_DATA:
                        case RIGHTNAVI_COMMON_EVENT_TYPE.INIT_VALUE:
                        case RIGHTNAVI_COMMON_EVENT_TYPE.PLOT_DATA:
                        case RIGHTNAVI_COMMON_EVENT_TYPE.SOFT_KEYBORD:
                        case RIGHTNAVI_COMMON_EVENT_TYPE.TUUTI_BUNREI:
                        case RIGHTNAVI_COMMON_EVENT_TYPE.TUUTI_BUNREI_ADD:
                        case RIGHTNAVI_COMMON_EVENT_TYPE.TUUTI_CUSTOM_BUNREI:
                        case RIGHTNAVI_COMMON_EVENT_TYPE.RETURN:
                        case RIGHTNAVI_COMMON_EVENT_TYPE.FROM_EMPTY:
                        case RIGHTNAVI_COMMON_EVENT_TYPE.TO_EMPTY:
                        case RIGHTNAVI_COMMON_EVENT_TYPE.REPLACE_TEXT:
                        case RIGHTNAVI_COMMON_EVENT_TYPE.TO_CLIPBOARD:
                        case RIGHTNAVI_COMMON_EVENT_TYPE.TANGEN_HYOKA_JIDO_ERROR:
                        case RIGHTNAVI_COMMON_EVENT_TYPE.TANGEN_HYOKA_TEST_ERROR:
                        case RIGHTNAVI_COMMON_EVENT_TYPE.TANGEN_HYOKA_LOCK_ERROR:
                        case RIGHTNAVI_COMMON_EVENT_TYPE.SELECT_EDITMODE:
                        case RIGHTNAVI_COMMON_EVENT_TYPE.SELECT_PREVIEWMODE:
                        case RIGHTNAVI_COMMON_EVENT_TYPE.SYUSSEKI_INPUT:
                        case RIGHTNAVI_COMMON_EVENT_TYPE.SETTING_INPUT_SYMBOL:
                        case RIGHTNAVI_COMMON_EVENT_TYPE.CREATE_PRINT:
                        case RIGHTNAVI_COMMON_EVENT_TYPE.ADD:
                        case RIGHTNAVI_COMMON_EVENT_TYPE.TO_HELP:
                        case RIGHTNAVI_COMMON_EVENT_TYPE.YOUROKU_OUTPUT:
                        case RIGHTNAVI_COMMON_EVENT_TYPE.YOUROKU_INPUT:
                            if (RightNaviChanged != null)
                            {
                                RightNaviChanged(sender, args);
                            }
                            break;
                        // Common-family values not listed above are ignored: no setting is stored
                        // and no event is raised.
                        default:
                            break;
                    }
                    break;
                case "RIGHTNAVI_TOP_EVENT_TYPE":
                    // The top family only forwards its four listed members; other values raise
                    // nothing.
                    switch ((RIGHTNAVI_TOP_EVENT_TYPE)intType)
                    {
                        case RIGHTNAVI_TOP_EVENT_TYPE.DISP:
                            if (RightNaviChanged != null)
                            {
                                RightNaviChanged(sender, args);
                            }
                            break;
                        case RIGHTNAVI_TOP_EVENT_TYPE.HYOKA:
                            if (RightNaviChanged != null)
                            {
                                RightNaviChanged(sender, args);
                            }
                            break;
                        case RIGHTNAVI_TOP_EVENT_TYPE.HYOTEI:
                            if (RightNaviChanged != null)
                            {
                                RightNaviChanged(sender, args);
                            }
                            break;
                        case RIGHTNAVI_TOP_EVENT_TYPE.GRAPH:
                            if (RightNaviChanged != null)
                            {
                                RightNaviChanged(sender, args);
                            }
                            break;
                        default:
                            break;

                    }
                    break;
                case "RIGHTNAVI_INPUT_EVENT_TYPE":
                    // Input-family members are forwarded without touching _CurrentSettingValues;
                    // unlisted values are ignored.
                    switch ((RIGHTNAVI_INPUT_EVENT_TYPE)intType)
                    {
                        case RIGHTNAVI_INPUT_EVENT_TYPE.HAKKEN:
                            if (RightNaviChanged != null)
                            {
                                RightNaviChanged(sender, args);
                            }
                            break;
                        case RIGHTNAVI_INPUT_EVENT_TYPE.CHOKUSETU:
                            if (RightNaviChanged != null)
                            {
                                RightNaviChanged(sender, args);
                            }
                            break;
                        case RIGHTNAVI_INPUT_EVENT_TYPE.TOKUSYUU1:
                            if (RightNaviChanged != null)
                            {
                                RightNaviChanged(sender, args);
                            }
                            break;
                        case RIGHTNAVI_INPUT_EVENT_TYPE.TOKUSYUU2:
                            if (RightNaviChanged != null)
                            {
                                RightNaviChanged(sender, args);
                            }
                            break;
                        case RIGHTNAVI_INPUT_EVENT_TYPE.TOKUBETU:
                            if (RightNaviChanged != null)
                            {
                                RightNaviChanged(sender, args);
                            }
                            break;
                        case RIGHTNAVI_INPUT_EVENT_TYPE.SETTEI_KANITAI:
                            if (RightNaviChanged != null)
                            {
                                RightNaviChanged(sender, args);
                            }
                            break;
                        case RIGHTNAVI_INPUT_EVENT_TYPE.MARUBATU_INPUT:
                        case RIGHTNAVI_INPUT_EVENT_TYPE.NUMBER_INPUT:
                        case RIGHTNAVI_INPUT_EVENT_TYPE.SAVE:
                            if (RightNaviChanged != null)
                            {
                                RightNaviChanged(sender, args);
                            }
                            break;
                        default:
                            break;
                    }
                    break;
                case "RIGHTNAVI_OUTPUT_EVENT_TYPE":
                    // Output-family clicks are only forwarded; PRINT here is a different member
                    // from the common family's PRINT and is told apart through
                    // _rightNaviEventType.
                    switch ((RIGHTNAVI_OUTPUT_EVENT_TYPE)intType)
                    {
                        case RIGHTNAVI_OUTPUT_EVENT_TYPE.OUTPUT_TYPE:
                            if (RightNaviChanged != null)
                            {
                                RightNaviChanged(sender, args);
                            }
                            break;
                        case RIGHTNAVI_OUTPUT_EVENT_TYPE.PREVIEW:
                            if (RightNaviChanged != null)
                            {
                                RightNaviChanged(sender, args);
                            }
                            break;
                        case RIGHTNAVI_OUTPUT_EVENT_TYPE.PRINT:
                            if (RightNaviChanged != null)
                            {
                                RightNaviChanged(sender, args);
                            }
                            break;
                        default:
                            break;

                    }
                    break;
                case "RIGHTNAVI_BUNSEKI_EVENT_TYPE":
                case "RIGHTNAVI_GT_BUNSEKI_EVENT_TYPE":
                    // Both family names are decoded with RIGHTNAVI_BUNSEKI_EVENT_TYPE, so a value
                    // from the GT family is matched by its integer against these three members and
                    // raises only when it equals one of them.
                    switch ((RIGHTNAVI_BUNSEKI_EVENT_TYPE)intType)
                    {
                        case RIGHTNAVI_BUNSEKI_EVENT_TYPE.DISP_KYOUKAN1_KANA:
                        case RIGHTNAVI_BUNSEKI_EVENT_TYPE.DISP_KYOUKAN2_KANA:
                        case RIGHTNAVI_BUNSEKI_EVENT_TYPE.DISP_KYOUKAN3_KANA:
                            if (RightNaviChanged != null)
                            {
                                RightNaviChanged(sender, args);
                            }
                            break;
                        default:
                            break;
                    }
                    break;
                case "RIGHTNAVI_SETTEI_EVENT_TYPE":
                    // Settings-family members are forwarded as-is; unlisted values are ignored.
                    switch ((RIGHTNAVI_SETTEI_EVENT_TYPE)intType)
                    {
                        case RIGHTNAVI_SETTEI_EVENT_TYPE.INPUT_TYPE:
                            if (RightNaviChanged != null)
                            {
                                RightNaviChanged(sender, args);
                            }
                            break;
                        case RIGHTNAVI_SETTEI_EVENT_TYPE.LEFTNAVI_CHANGED:
                            if (RightNaviChanged != null)
                            {
                                RightNaviChanged(sender, args);
                            }
                            break;
                        case RIGHTNAVI_SETTEI_EVENT_TYPE.SAVE:
                            if (RightNaviChanged != null)
                            {
                                RightNaviChanged(sender, args);
                            }
                            break;
                        default:
                            break;
                    }
                    break;
                case "RIGHTNAVI_REPORT_EVENT_TYPE":
                    // Report-family print, export and display members all forward the click
                    // unchanged; values not listed raise nothing.
                    switch ((RIGHTNAVI_REPORT_EVENT_TYPE)intType)
                    {
                        case RIGHTNAVI_REPORT_EVENT_TYPE.DAT_PRINT:
                            if (RightNaviChanged != null)
                            {
                                RightNaviChanged(sender, args);
                            }
                            break;
                        case RIGHTNAVI_REPORT_EVENT_TYPE.HYOSHI_PRINT:
                            if (RightNaviChanged != null)
                            {
                                RightNaviChanged(sender, args);
                            }
                            break;
                        case RIGHTNAVI_REPORT_EVENT_TYPE.KAIZEN_PRINT:
                            if (RightNaviChanged != null)
                            {
                                RightNaviChanged(sender, args);
                            }
                            break;
                        case RIGHTNAVI_REPORT_EVENT_TYPE.TENNYU_PRINT:
                            if (RightNaviChanged != null)
                            {
                                RightNaviChanged(sender, args);
                            }
                            break;
                        case RIGHTNAVI_REPORT_EVENT_TYPE.SHUSEKI_PRINT:
                            if (RightNaviChanged != null)
                            {
                                RightNaviChanged(sender, args);
                            }
                            break;
                        case RIGHTNAVI_REPORT_EVENT_TYPE.JIDOLIST_PRINT:
                            if (RightNaviChanged != null)
                            {
                                RightNaviChanged(sender, args);
                            }
                            break;
                        case RIGHTNAVI_REPORT_EVENT_TYPE.KANITAIREPORT_PRINT:
                            if (RightNaviChanged != null)
                            {
                                RightNaviChanged(sender, args);
                            }
                            break;
                        case RIGHTNAVI_REPORT_EVENT_TYPE.TANGENREPORT_PRINT:
                            if (RightNaviChanged != null)
                            {
                                RightNaviChanged(sender, args);
                            }
                            break;
                        case RIGHTNAVI_REPORT_EVENT_TYPE.GAKUSEIREPORT_PRINT:
                            if (RightNaviChanged != null)
                            {
                                RightNaviChanged(sender, args);
                            }
                            break;
                        case
                            RIGHTNAVI_REPORT_EVENT_TYPE.GAWAKUSEIREPORT_PRINT:
                            if (RightNaviChanged != null)
                            {
                                RightNaviChanged(sender, args);
                            }
                            break;
                        case RIGHTNAVI_REPORT_EVENT_TYPE.INIT_PRINT:
                            if (RightNaviChanged != null)
                            {
                                RightNaviChanged(sender, args);
                            }
                            break;
                        case RIGHTNAVI_REPORT_EVENT_TYPE.INIT_TOROKU:
                            if (RightNaviChanged != null)
                            {
                                RightNaviChanged(sender, args);
                            }
                            break;
                        case RIGHTNAVI_REPORT_EVENT_TYPE.AVG_PRINT:
                            if (RightNaviChanged != null)
                            {
                                RightNaviChanged(sender, args);
                            }
                            break;
                        case RIGHTNAVI_REPORT_EVENT_TYPE.TUUTI_PRINT:
                            if (RightNaviChanged != null)
                            {
                                RightNaviChanged(sender, args);
                            }
                            break;
                        case RIGHTNAVI_REPORT_EVENT_TYPE.GAKUSEI_EXPORT:
                            if (RightNaviChanged != null)
                            {
                                RightNaviChanged(sender, args);
                            }
                            break;
                        case RIGHTNAVI_REPORT_EVENT_TYPE.ANKET_PRINT:
                            if (RightNaviChanged != null)
                            {
                                RightNaviChanged(sender, args);
                            }
                            break;
                        // The report navi's display switches, read by the report pages from NaviEventArgs.
                        case RIGHTNAVI_REPORT_EVENT_TYPE.DISP_SWAP:
                        case RIGHTNAVI_REPORT_EVENT_TYPE.DISP_NENKAN_HYOKA:
                        case RIGHTNAVI_REPORT_EVENT_TYPE.DISP_HYOTEI:
                        case RIGHTNAVI_REPORT_EVENT_TYPE.DISP_ABC:
                        case RIGHTNAVI_REPORT_EVENT_TYPE.DISP_KODO:
                        case RIGHTNAVI_REPORT_EVENT_TYPE.DISP_SYUKKETU:
                        case RIGHTNAVI_REPORT_EVENT_TYPE.DISP_NENKAN:
                        case RIGHTNAVI_REPORT_EVENT_TYPE.DISP_TOKUBETU:
                        case RIGHTNAVI_REPORT_EVENT_TYPE.DISP_SONOTA:
                            if (RightNaviChanged != null)
                            {
                                RightNaviChanged(sender, args);
                            }
                            break;
                        default:
                            break;
                    }
                    break;
                // The evaluation screens' own buttons (merge, term display, copy to the record, recalculation, mini keyboard).
                case "RIGHTNAVI_HYOKA_EVENT_TYPE":
                // The report-card template page's file buttons (edit, copy, export, import, help).
                case "RIGHTNAVI_TUUTI_EVENT_TYPE":
                    // These two families have no inner switch, so every value of either enum
                    // raises RightNaviChanged.
                    if (RightNaviChanged != null)
                    {
                        RightNaviChanged(sender, args);
                    }
                    break;
                case "RIGHTNAVI_SIEN_EVENT_TYPE":
                    // Support-family members listed here are forwarded; any other value is
                    // ignored.
                    switch ((RIGHTNAVI_SIEN_EVENT_TYPE)intType)
                    {
                        case RIGHTNAVI_SIEN_EVENT_TYPE.DISP:
                        case RIGHTNAVI_SIEN_EVENT_TYPE.INPUT_TYPE:
                        case RIGHTNAVI_SIEN_EVENT_TYPE.NAKAMA:
                        case RIGHTNAVI_SIEN_EVENT_TYPE.GRAPH:
                        case RIGHTNAVI_SIEN_EVENT_TYPE.KANITAI:
                        case RIGHTNAVI_SIEN_EVENT_TYPE.YOUROKU:
                        case RIGHTNAVI_SIEN_EVENT_TYPE.SANKO:
                        case RIGHTNAVI_SIEN_EVENT_TYPE.HYOTEI:
                        case RIGHTNAVI_SIEN_EVENT_TYPE.BUNSEKI:
                            if (RightNaviChanged != null)
                            {
                                RightNaviChanged(sender, args);
                            }
                            break;
                        default:
                            break;
                    }
                    break;
            }
        }
        #endregion

        #region 下ナビクリック
        public void uctlBottomNavi_CommonButtonClick(BOTTOMNAVI_EVENT_TYPE eventType, int value)
        {
            NaviEventArgs args = new NaviEventArgs();
            args.eventCommand = (int)eventType;
            args.eventValue = 0;
        }
        #endregion

        #region プロテクト・プライベートメソッド

        #region 年間指導計画より、観点の自動評価を行うモードか取得する
        /// <summary>
        /// Reads the mode for the class currently selected in the left navi, so the result changes
        /// when the left-navi class changes.
        /// </summary>
        protected int GetYourokuHyokaCalcMode()
        {
            return _quatetoCache.AppConfigInfo.GetYourokuHyokaCalcMode(_quatetoCache.LeftNaviInfo.CLASS_CD);
        }

        /// <summary>
        /// Same lookup keyed by the left navi's current CLASS_CD, returning the flag form.
        /// </summary>
        protected bool GetIsAutoYourokuHyoka()
        {
            return _quatetoCache.AppConfigInfo.GetIsAutoYourokuHyoka(_quatetoCache.LeftNaviInfo.CLASS_CD);
        }
        #endregion

        #region 文字数をバイト単位でチェックする
        /// <summary>
        /// Counts bytes as Shift_JIS encodes them, where full-width characters take two bytes and
        /// ASCII one; for example "あいう" is 6 bytes, so a limit of 5 returns false while "abc"
        /// returns true. Null or empty input passes.
        /// </summary>
        protected bool CheckByteLength(string value, int maxByteLenght)
        {
            if (String.IsNullOrEmpty(value))
            {
                return true;
            }

            // The encoding is looked up on every call; the value is only counted, never converted.
            int byteLength = Encoding.GetEncoding("Shift_JIS").GetByteCount(value);
            if (byteLength > maxByteLenght)
            {
                return false;
            }

            return true;
        }
        /// <summary>
        /// Same byte limit as CheckByteLength but treats null or empty as a failure, so it is for
        /// required fields; for example "" returns false while "ab" with a limit of 2 returns true.
        /// </summary>
        protected bool CheckByteLengthAndEmpty(string value, int maxByteLenght)
        {
            if (String.IsNullOrEmpty(value))
            {
                return false;
            }

            int byteLength = Encoding.GetEncoding("Shift_JIS").GetByteCount(value);
            if (byteLength > maxByteLenght)
            {
                return false;
            }

            return true;
        }
        #endregion

        #region オブジェクト更新処理
        /// <summary>
        /// データを更新します。
        /// </summary>
        public virtual void btnUpdate_Click(object sender)
        {
        }
        #endregion

        #region オブジェクト印刷処理
        /// <summary>
        /// Empty virtual print handler; pages override it.
        /// </summary>
        public virtual void btnPrint_Click(object sender)
        {
        }
        #endregion

        #region 編集状態処理
        /// <summary>
        /// 入力値の編集状態を設定します。
        /// </summary>
        /// <param name="state">状態値(True：編集あり)</param>
        public void SetEditFlag(bool state)
        {
            // Only sets the flag; doCommit clears it again after a successful commit.
            this.IsEdit = state;
        }

        private bool _dirty;

        /// <summary>
        /// Hidden from the designer property grid; virtual so a page can report its own dirty
        /// state.
        /// </summary>
        [Browsable(false)]
        public virtual bool IsDirty
        {
            get { return _dirty; }
        }
        #endregion

        #region DataContext初期化処理
        protected ConfigDataContext _dcOfConfig;
        protected ShukeiDataContext _dcOfShukei;
        protected TsuchihyoDataContext _dcOfTsuchi;

        /// <summary>
        /// Creates each of the three data contexts once and leaves existing ones alone, so repeated
        /// calls are harmless; a newly created context that reports itself open is disconnected so
        /// it starts closed.
        /// </summary>
        protected void InitializeDataContext()
        {
            if (_dcOfConfig == null)
            {
                _dcOfConfig = new ConfigDataContext();
                //10年度時点でまだ未接続状態でresetが呼ばれるとエクセプションらしいので
                if (_dcOfConfig.IsOpen())
                    _dcOfConfig.DisConnect();
            }
            // Same lazy creation and disconnect as the config context, applied to the aggregate
            // context.
            if (_dcOfShukei == null)
            {
                _dcOfShukei = new ShukeiDataContext();
                if (_dcOfShukei.IsOpen())
                    _dcOfShukei.DisConnect();
            }
            // Same lazy creation and disconnect, applied to the report-card context.
            if (_dcOfTsuchi == null)
            {
                _dcOfTsuchi = new TsuchihyoDataContext();
                if (_dcOfTsuchi.IsOpen())
                    _dcOfTsuchi.DisConnect();
            }
        }
        #endregion
        #endregion

        #region プロパティ

        #region キャッシュ情報を一覧返却するメソッド

        protected TEACHER_DAT GetCacheOfTeacherData
        {
            get
            {
                // Read on every access from the login information, so it reflects whoever is
                // currently logged in.
                return _quatetoCache.LoginInfo.TeacherData;
            }
        }

        protected List<GAKKI_SETTING_DAT> GetCacheOfGakkiSettingData
        {
            get
            {
                return _quatetoCache.AppRecodeData.GakkiSettingData;
            }
        }

        protected List<ClassAssignData> GetCacheOfClassAssignData
        {
            get
            {
                // A null cached list becomes a new empty list, so callers can iterate without null
                // checks; the empty list is not stored back, so adding to it does not fill the
                // cache.
                if (_quatetoCache.AppRecodeData.ClassAssignData == null)
                {
                    return new List<ClassAssignData>();
                }
                else
                {
                    // Converted through BaseLogic on every read, so each access does the
                    // conversion again.
                    return BaseLogic.GetClassAssignDataByAll(_quatetoCache.AppRecodeData.ClassAssignData);
                }
            }
        }

        protected List<ClassAssignData> GetCacheOfClassAssignDataByTeacherCd
        {
            get
            {
                if (_quatetoCache.AppRecodeData.ClassAssignData == null)
                {
                    return new List<ClassAssignData>();
                }
                else
                {
                    // Filters the class assignments to the logged-in teacher's TEACHER_CD, cast to
                    // int for the lookup.
                    return BaseLogic.GetClassAssignDataByTeacher(_quatetoCache.AppRecodeData.ClassAssignData, (int)_quatetoCache.LoginInfo.TEACHER_CD);
                }
            }
        }

        protected int GetCacheOfNendo
        {
            get
            {
                // Taken from AppSettings rather than the cache, so it is the configured fiscal
                // year, not a value chosen in the left navi.
                return AppSettings.Nendo;
            }
        }

        protected int GetHyoteiStageCd
        {
            get
            {
                // Fixed to HYOUKA_STAGE.CREATE_REPORT regardless of cache or settings.
                return (int)HYOUKA_STAGE.CREATE_REPORT;
            }
        }

        protected int GetTeacherCd
        {
            get
            {
                return (int)_quatetoCache.LoginInfo.TEACHER_CD;
            }
        }

        protected int GetClassCd
        {
            get
            {
                // The left-navi getters from here down read the current selection live on each
                // access; nothing is cached in this control.
                return _quatetoCache.LeftNaviInfo.CLASS_CD;
            }
        }
        protected int GetClassId
        {
            get
            {
                return _quatetoCache.LeftNaviInfo.CLASS_ID;
            }
        }
        protected string GetClassName
        {
            get
            {
                return _quatetoCache.LeftNaviInfo.CLASS_NAME;
            }
        }

        protected int GetGakunenCd
        {
            get
            {
                return _quatetoCache.LeftNaviInfo.GAKUNEN_CD;
            }
        }

        protected string GetGakunenName
        {
            get
            {
                return _quatetoCache.LeftNaviInfo.GAKUNEN_NAME;
            }
        }

        protected string GetGakkiName
        {
            get
            {
                return _quatetoCache.LeftNaviInfo.GAKKI_NAME;
            }
        }

        protected int GetGakkiCd
        {
            get
            {
                return _quatetoCache.LeftNaviInfo.GAKKI_CD;
            }
        }

        protected List<GakkiData> GetGakkiList
        {
            get
            {
                return _quatetoCache.LeftNaviInfo.GakkiList;
            }
            // Writes straight into the shared left-navi info, so the new list is seen by every
            // other reader of that cache.
            set
            {
                _quatetoCache.LeftNaviInfo.GakkiList = value;
            }
        }

        /// <summary>
        /// Reads the same left-navi GakkiList as GetGakkiList, without a setter.
        /// </summary>
        protected List<GakkiData> GetCacheOfGakkiData
        {
            get
            {
                return _quatetoCache.LeftNaviInfo.GakkiList;
            }
        }

        protected int GetCacheOfGakkiseiCd
        {
            get
            {
                return _quatetoCache.AppConfigInfo.GAKKISEI_CD;
            }
        }

        protected int GetMonth_CD
        {
            get
            {
                return _quatetoCache.LeftNaviInfo.MONTH_CD;
            }
        }

        protected string GetKyokaName
        {
            get
            {
                // Null names become "", so labels never display null; the code fields of the same
                // info are returned unchanged.
                return (_quatetoCache.LeftNaviInfo.KYOKA_NAME == null) ? "" : _quatetoCache.LeftNaviInfo.KYOKA_NAME;
            }
        }

        protected List<KyokaData> GetCacheOfKyokaDataEachOfGakunen
        {
            get
            {
                return _quatetoCache.AppRecodeData.KyokaDataEachOfGakunen;
            }
        }

        protected int GetKyokaCd
        {
            get
            {
                return _quatetoCache.LeftNaviInfo.KYOKA_CD;
            }
        }

        protected string GetJidoName
        {
            get
            {
                return (_quatetoCache.LeftNaviInfo.JIDO_NAME == null) ? "" : _quatetoCache.LeftNaviInfo.JIDO_NAME;
            }
        }

        protected int GetJidoCd
        {
            get
            {
                return _quatetoCache.LeftNaviInfo.JIDO_CD;
            }
        }
        protected List<JidoData> GetCacheOfJidoData
        {
            get
            {
                // Empty-list fallback as above, then conversion of the raw records through
                // BaseLogic.
                if (_quatetoCache.AppRecodeData.JidoData == null)
                {
                    return new List<JidoData>();
                }
                else
                {
                    return BaseLogic.GetJidoDataOfCache(_quatetoCache.AppRecodeData.JidoData);
                }
            }
        }

        /// <summary>
        /// Raw-record variant of GetCacheOfJidoData: no conversion, only the null-to-empty
        /// fallback.
        /// </summary>
        protected List<JIDO_DAT> GetCacheOfJidoDataRaw
        {
            get
            {
                if (_quatetoCache.AppRecodeData.JidoData == null)
                {
                    return new List<JIDO_DAT>();
                }
                else
                {
                    return _quatetoCache.AppRecodeData.JidoData;
                }
            }
        }

        protected List<TestSettingData> GetCacheOfTestSettingData
        {
            get
            {
                // Null-to-empty fallback, then conversion through BaseLogic.
                if (_quatetoCache.AppRecodeData.TestSettingData == null)
                {
                    return new List<TestSettingData>();
                }
                else
                {
                    return BaseLogic.GetTestSettingDataOfCache(_quatetoCache.AppRecodeData.TestSettingData);
                }
            }
        }

        protected List<KyokaData> GetCacheOfKyokaMaster
        {
            get
            {
                if (_quatetoCache.AppRecodeData.KyokaData == null)
                {
                    return new List<KyokaData>();
                }
                else
                {
                    return _quatetoCache.AppRecodeData.KyokaData;
                }
            }
        }

        protected string GetTangenName
        {
            get
            {
                return (_quatetoCache.LeftNaviInfo.TANGEN_NAME == null) ? "" : _quatetoCache.LeftNaviInfo.TANGEN_NAME;
            }
        }

        protected string GetTangenCd
        {
            get
            {
                // Same null-to-"" mapping as the names, because the unit code is a string here.
                return (_quatetoCache.LeftNaviInfo.TANGEN_CD == null) ? "" : _quatetoCache.LeftNaviInfo.TANGEN_CD;
            }
        }

        protected List<TangenData> GetCacheOfTangenData
        {
            get
            {
                if (_quatetoCache.AppRecodeData.TangenData == null)
                {
                    return new List<TangenData>();
                }
                else
                {
                    // The conversion is given the term-system code from the app config, so the
                    // resulting units depend on that setting as well as the cached records.
                    return BaseLogic.GetTangenDataOfCache(_quatetoCache.AppRecodeData.TangenData, _quatetoCache.AppConfigInfo.GAKKISEI_CD);
                }
            }
        }

        protected List<TANGEN_SYOSETUMON_DAT> GetCacheOfTangenSyosetumonDataOfRaw
        {
            get
            {
                if (_quatetoCache.AppRecodeData.TangenSyosetumonData == null)
                {
                    return new List<TANGEN_SYOSETUMON_DAT>();
                }
                else
                {
                    return _quatetoCache.AppRecodeData.TangenSyosetumonData;
                }
            }
        }

        protected List<TangenSetumonData> GetCacheOfTangenSyosetumonData
        {
            get
            {
                if (_quatetoCache.AppRecodeData.TangenSyosetumonData == null)
                {
                    return new List<TangenSetumonData>();
                }
                else
                {
                    // Filtered by the left navi's current TANGEN_CD and joined with
                    // GetCacheOfKantenMaster, which itself falls back to an empty list, so the
                    // conversion never receives a null viewpoint list.
                    return BaseLogic.GetTangenSyosetumonDataOfCache(_quatetoCache.AppRecodeData.TangenSyosetumonData, _quatetoCache.LeftNaviInfo.TANGEN_CD, GetCacheOfKantenMaster);
                }
            }
        }

        protected List<HyokakijyunData> GetCacheOfHyokakijyunData
        {
            get
            {
                if (_quatetoCache.AppRecodeData.HyokakijyunData == null)
                {
                    return new List<HyokakijyunData>();
                }
                else
                {
                    // Null-to-empty fallback, then conversion through BaseLogic.
                    return BaseLogic.GetHyokaKijyunDataOfCache(_quatetoCache.AppRecodeData.HyokakijyunData);
                }
            }
        }

        protected List<HYOKA_KIJYUN_DAT> GetCacheOfHyokakijyunDataRaw
        {
            get
            {
                if (_quatetoCache.AppRecodeData.HyokakijyunData == null)
                {
                    return new List<HYOKA_KIJYUN_DAT>();
                }
                else
                {
                    return _quatetoCache.AppRecodeData.HyokakijyunData;
                }
            }
        }

        /// <summary>
        /// The raw-list getters from here on share one rule: a null cached list yields a fresh
        /// empty list, anything else is returned without conversion.
        /// </summary>
        protected List<KANITAI_HYOKA_DAT> GetCacheOfKanitaiHyokaData
        {
            get
            {
                if (_quatetoCache.AppRecodeData.KanitaiHyokaData == null)
                {
                    return new List<KANITAI_HYOKA_DAT>();
                }
                else
                {
                    return _quatetoCache.AppRecodeData.KanitaiHyokaData;
                }
            }
        }

        protected List<KantenData> GetCacheOfKantenMaster
        {
            get
            {
                if (_quatetoCache.AppRecodeData.KantenData == null)
                {
                    return new List<KantenData>();
                }
                else
                {
                    return _quatetoCache.AppRecodeData.KantenData;
                }
            }
        }

        protected List<TOKUTEN_DAT> GetCacheOfTokutenData
        {
            get
            {
                if (_quatetoCache.AppRecodeData.TokutenData == null)
                {
                    return new List<TOKUTEN_DAT>();
                }
                else
                {
                    return _quatetoCache.AppRecodeData.TokutenData;
                }
            }
        }

        protected List<TOKUTEN_SYOSETUMON_DAT> GetCacheOfTokutenSyosetumonData
        {
            get
            {
                if (_quatetoCache.AppRecodeData.TokutenSyosetumonData == null)
                {
                    return new List<TOKUTEN_SYOSETUMON_DAT>();
                }
                else
                {
                    return _quatetoCache.AppRecodeData.TokutenSyosetumonData;
                }
            }
        }

        protected List<TOKUTEN_KANITAI_DAT> GetCacheOfTokutenKanitaiData
        {
            get
            {
                if (_quatetoCache.AppRecodeData.TokutenKanitaiData == null)
                {
                    return new List<TOKUTEN_KANITAI_DAT>();
                }
                else
                {
                    return _quatetoCache.AppRecodeData.TokutenKanitaiData;
                }
            }
        }

        protected List<SINTAI_DAT> GetCacheOfSintaiData
        {
            get
            {
                if (_quatetoCache.AppRecodeData.SintaiData == null)
                {
                    return new List<SINTAI_DAT>();
                }
                else
                {
                    return _quatetoCache.AppRecodeData.SintaiData;
                }
            }
        }

        protected List<SPORTS_TEST_DAT> GetCacheOfSportsTestData
        {
            get
            {
                if (_quatetoCache.AppRecodeData.SportsTestData == null)
                {
                    return new List<SPORTS_TEST_DAT>();
                }
                else
                {
                    return _quatetoCache.AppRecodeData.SportsTestData;
                }
            }
        }
        #endregion

        #region コンフィング情報人取得プロパティ

        protected int GetCacheOfConfigInfoDataByGengoBunkatu
        {
            get
            {
                // Configuration getters are keyed by the class currently selected in the left
                // navi, so they change as the selection changes.
                return _quatetoCache.AppConfigInfo.GENGO_BUNKATU(_quatetoCache.LeftNaviInfo.CLASS_CD);
            }
        }

        protected string GetCacheOfConfigInfoDataBySettingDataLock
        {
            get
            {
                return _quatetoCache.AppConfigInfo.SETTING_DATALOCK(_quatetoCache.LeftNaviInfo.CLASS_CD);
            }
        }

        protected int GetCacheOfConfigInfoDataByHyoteiStage
        {
            get
            {
                // Not keyed by class; the stage code is a single value in the app config.
                return _quatetoCache.AppConfigInfo.HYOTEI_STAGE_CD;
            }
        }

        protected bool GetCacheOfConfigInfoDataByIsDispHyotei
        {
            get
            {
                // Passes the left navi's GAKUNEN_CD to IS_DISP_HYOTEI, unlike the neighbouring
                // getters, which pass CLASS_CD.
                int classCD = _quatetoCache.LeftNaviInfo.GAKUNEN_CD;
                return _quatetoCache.AppConfigInfo.IS_DISP_HYOTEI(classCD);
            }
        }

        protected bool GetCacheOfConfigInfoDataByIsAutoHyotei
        {
            get
            {
                return _quatetoCache.AppConfigInfo.IS_AUTO_HYOTEI(_quatetoCache.LeftNaviInfo.CLASS_CD);
            }
        }

        protected bool GetCacheOfConfigInfoDataByIsAutoHyoteiOfYouroku
        {
            get
            {
                return _quatetoCache.AppConfigInfo.IS_AUTO_HYOTEI_OF_YOUROKU(_quatetoCache.LeftNaviInfo.CLASS_CD);
            }
        }
        #endregion

        #region LeftNaviから情報を取得する
        /// <summary>
        /// True only when SETTING_AUTO_HYOTEI holds a value and that value equals BOOL_YES_NO.YES;
        /// a null value or any other number gives false.
        /// </summary>
        protected bool IsSettingAutoHyotei
        {
            get
            {
                if (!ObjectExtensions.IsNullValue(_quatetoCache.LeftNaviInfo.SETTING_AUTO_HYOTEI))
                {
                    if (_quatetoCache.LeftNaviInfo.SETTING_AUTO_HYOTEI != (int)BOOL_YES_NO.YES)
                    {
                        return false;
                    }

                    return true;
                }
                else
                {
                    return false;
                }
            }
        }

        /// <summary>
        /// Same rule applied to SETTING_AUTO_HYOTEI_OF_YOUROKU: only a present YES yields true.
        /// </summary>
        protected bool IsSettingAutoHyoteiOfYouroku
        {
            get
            {
                if (!ObjectExtensions.IsNullValue(_quatetoCache.LeftNaviInfo.SETTING_AUTO_HYOTEI_OF_YOUROKU))
                {
                    if (_quatetoCache.LeftNaviInfo.SETTING_AUTO_HYOTEI_OF_YOUROKU != (int)BOOL_YES_NO.YES)
                    {
                        return false;
                    }

                    return true;
                }
                else
                {
                    return false;
                }
            }
        }

        /// <summary>
        /// Same rule applied to SETTING_AUTO_YOUROKU_HYOKA: only a present YES yields true.
        /// </summary>
        protected bool IsSettingAutoYourokuHyoka
        {
            get
            {
                if (!ObjectExtensions.IsNullValue(_quatetoCache.LeftNaviInfo.SETTING_AUTO_YOUROKU_HYOKA))
                {
                    if (_quatetoCache.LeftNaviInfo.SETTING_AUTO_YOUROKU_HYOKA != (int)BOOL_YES_NO.YES)
                    {
                        return false;
                    }

                    return true;
                }
                else
                {
                    return false;
                }
            }
        }
        #endregion

        /// <summary>
        /// 処理上、必要最低限の情報を取得する際に用いる
        /// </summary>
        protected AppRecodeData GetAppRecodeData
        {
            get
            {
                // Unlike the list getters, this one also tolerates a null AppRecodeData, returning
                // a new empty object that is not stored in the cache.
                if (!ObjectExtensions.IsNullValue(_quatetoCache.AppRecodeData))
                    return _quatetoCache.AppRecodeData;

                return new AppRecodeData();
            }
        }

        protected AppSettingData GetAppSettingData
        {
            get
            {
                // Built fresh on each access with a new empty data source; only IsDispJidoKanriCd
                // is filled, mapped from the config's bool to YES or NO.
                AppSettingData asd = new AppSettingData();
                asd.DataSource = new AppSettingDataSource();

                asd.IsDispJidoKanriCd = _quatetoCache.AppConfigInfo.IS_DISP_JIDO_KANRI_CD ? BOOL_YES_NO.YES : BOOL_YES_NO.NO;

                return asd;
            }
        }
        /// <summary>
        /// The getters from here on keep the null-to-empty-list rule; the two attendance getters at
        /// the end also convert through BaseLogic.
        /// </summary>
        protected List<GAKUSYU_DAT> GetCacheOfGakusyuData
        {
            get
            {
                if (_quatetoCache.AppRecodeData.GakusyuData == null)
                {
                    return new List<GAKUSYU_DAT>();
                }
                else
                {
                    return _quatetoCache.AppRecodeData.GakusyuData;
                }
            }
        }

        protected List<CUSTOM_TUUTI_KOMOKU_DAT> GetCacheOfCustomTuutiKomokuData
        {
            get
            {
                if (_quatetoCache.AppRecodeData.CustomTuutiKomokuData == null)
                {
                    return new List<CUSTOM_TUUTI_KOMOKU_DAT>();
                }
                else
                {
                    return _quatetoCache.AppRecodeData.CustomTuutiKomokuData;
                }
            }
        }

        protected List<DOUTOKU_DAT> GetCacheOfDoutokuData
        {
            get
            {
                if (_quatetoCache.AppRecodeData.DoutokuData == null)
                {
                    return new List<DOUTOKU_DAT>();
                }
                else
                {
                    return _quatetoCache.AppRecodeData.DoutokuData;
                }
            }
        }

        protected List<GAIKOKUGO_KATUDO_DAT> GetCacheOfGaikokugoKatudoData
        {
            get
            {
                if (_quatetoCache.AppRecodeData.GaikokugoKatudoData == null)
                {
                    return new List<GAIKOKUGO_KATUDO_DAT>();
                }
                else
                {
                    return _quatetoCache.AppRecodeData.GaikokugoKatudoData;
                }
            }
        }

        protected List<SOGO_GAKUSYU_JIKAN_DAT> GetCacheOfSogoGakusyuJikanData
        {
            get
            {
                if (_quatetoCache.AppRecodeData.SogoGakusyuJikanData == null)
                {
                    return new List<SOGO_GAKUSYU_JIKAN_DAT>();
                }
                else
                {
                    return _quatetoCache.AppRecodeData.SogoGakusyuJikanData;
                }
            }
        }
        protected List<TOKUBETU_KATUDO_DAT> GetCacheOfTokubetuKatudoData
        {
            get
            {
                if (_quatetoCache.AppRecodeData.TokubetuKatudoData == null)
                {
                    return new List<TOKUBETU_KATUDO_DAT>();
                }
                else
                {
                    return _quatetoCache.AppRecodeData.TokubetuKatudoData;
                }
            }
        }

        protected List<KODO_DAT> GetCacheOfKodoData
        {
            get
            {
                if (_quatetoCache.AppRecodeData.KodoData == null)
                {
                    return new List<KODO_DAT>();
                }
                else
                {
                    return _quatetoCache.AppRecodeData.KodoData;
                }
            }
        }

        protected List<SOGO_SYOKEN_DAT> GetCacheOfSogoSyokenData
        {
            get
            {
                if (_quatetoCache.AppRecodeData.SogoSyokenData == null)
                {
                    return new List<SOGO_SYOKEN_DAT>();
                }
                else
                {
                    return _quatetoCache.AppRecodeData.SogoSyokenData;
                }
            }

        }
        protected List<SYUKKETU_DAT> GetCacheOfSyukketuData
        {
            get
            {
                if (_quatetoCache.AppRecodeData.SyukketuData == null)
                {
                    return new List<SYUKKETU_DAT>();
                }
                else
                {
                    return _quatetoCache.AppRecodeData.SyukketuData;
                }
            }
        }

        protected List<HYOTEI_KIJYUN_DAT> GetCacheOfHyoteikijyunData
        {
            get
            {
                if (_quatetoCache.AppRecodeData.HyoteikijyunData == null)
                {
                    return new List<HYOTEI_KIJYUN_DAT>();
                }
                else
                {
                    return _quatetoCache.AppRecodeData.HyoteikijyunData;
                }
            }
        }

        protected List<YOUROKU_HYOKA_KIJYUN_DAT> GetCacheOfYourokuHyokakijyunData
        {
            get
            {
                if (_quatetoCache.AppRecodeData.YourokuHyokakijyunData == null)
                {
                    return new List<YOUROKU_HYOKA_KIJYUN_DAT>();
                }
                else
                {
                    return _quatetoCache.AppRecodeData.YourokuHyokakijyunData;
                }
            }
        }

        protected List<ShusekiboData> GetCasheOfJidoShusekiData
        {
            get
            {
                if (_quatetoCache.AppRecodeData.JidoShusekiData == null)
                {
                    return new List<ShusekiboData>();
                }
                else
                {
                    // Null-to-empty fallback, then conversion of the cached attendance records
                    // through BaseLogic.
                    return BaseLogic.GetShusekiboDataOfCashe(_quatetoCache.AppRecodeData.JidoShusekiData);
                }
            }

        }

        protected List<MonthlyShusekiData> GetCasheOfMonthlyJidoShusekiData
        {
            get
            {
                if (_quatetoCache.AppRecodeData.MonthlyShusekiData == null)
                {
                    return new List<MonthlyShusekiData>();
                }
                else
                {
                    // Same pattern for the monthly attendance records.
                    return BaseLogic.GetMonthlyShusekiDataOfCashe(_quatetoCache.AppRecodeData.MonthlyShusekiData);
                }
            }

        }
        #endregion

        #region 通知エリアより表示するメッセージ（サブコントロール用）

        private delegate void ShowNotifyMessageDelegate(string msg, ToolTipImage image);
        /// <summary>
        /// Shows msg as a tooltip on this control, run on the UI thread through Invoke; any
        /// exception, including one thrown inside the delegate, is logged as a warning and not
        /// rethrown.
        /// </summary>
        protected override void ShowNotifyMessage(string msg, ToolTipImage image)
        {
            ShowNotifyMessageDelegate mDelegate = null;
            try
            {
                // Invoke needs a window handle, so a control without one, or already disposed,
                // shows nothing and returns quietly.
                if (!this.IsHandleCreated || this.IsDisposed) return;

                if (mDelegate == null)
                {
                    mDelegate = (message, toolImage) =>
                    {
                        // The tooltip info is created and registered on first use, then reused and
                        // overwritten by later messages.
                        UltraToolTipInfo toolInfo = GetutmNotifyMgr().GetUltraToolTip(this);
                        if (toolInfo == null)
                        {
                            toolInfo = new UltraToolTipInfo();
                            GetutmNotifyMgr().SetUltraToolTip(this, toolInfo);
                        }
                        // The title is the control's Text, passed through RemoveRev(2) when it
                        // ends with " *"; an empty Text falls back to the product name.
                        string cationText = String.IsNullOrEmpty(this.Text) ? AppSettings.ProductName :
                            (this.Text.EndsWith(" *") ? this.Text.RemoveRev(2) : this.Text);
                        toolInfo.ToolTipImage = toolImage;
                        toolInfo.ToolTipTitle = cationText;
                        toolInfo.ToolTipText = message;
                        GetutmNotifyMgr().ShowToolTip(this);
                    };
                }
                // Invoke runs the delegate on the thread that owns the handle and waits for it, so
                // the tooltip is showing when this call returns.
                this.Invoke(mDelegate, new object[] { msg, image });
            }
            catch (Exception ex)
            {
                LoggerWrap.Warning(ex.Message, ex.StackTrace);
            }
        }

        /// <summary>
        /// 通知エリアより表示するメッセージ（情報！）
        /// </summary>
        internal protected void ShowNotifyInformationMessage(string msg)
        {
            // The sound plays before the handle check inside ShowNotifyMessage, so it is heard
            // even when the tooltip cannot be shown.
            SystemSounds.Asterisk.Play();
            ShowNotifyMessage(msg, ToolTipImage.Info);
        }

        /// <summary>
        /// 通知エリアより表示するメッセージ（警告！）
        /// </summary>
        internal protected void ShowNotifyWarningMessage(string msg)
        {
            // Warning variant: exclamation sound, then the warning icon.
            SystemSounds.Exclamation.Play();
            ShowNotifyMessage(msg, ToolTipImage.Warning);
        }

        /// <summary>
        /// 通知エリアより表示するメッセージ（エラー！）
        /// </summary>
        internal protected void ShowNotifyErrorMessage(string msg)
        {
            // Error variant: beep, then the error icon.
            SystemSounds.Beep.Play();
            ShowNotifyMessage(msg, ToolTipImage.Error);
        }
        /// <summary>
        /// 通知エリアより表示するメッセージを消去
        /// </summary>
        internal protected void HideNotifyMessage()
        {
            // Goes through GetutmNotifyMgr, so calling this before any message creates the manager
            // just to hide nothing.
            GetutmNotifyMgr().HideToolTip();
        }
        private object utmNotifyMgr = null;
        /// <summary>
        /// Creates the tooltip manager lazily against this.components, which Dispose disposes, and
        /// stores it in an object field that is cast back on each call.
        /// </summary>
        private UltraToolTipManager GetutmNotifyMgr()
        {
            if (this.utmNotifyMgr == null)
            {
                UltraToolTipManager mgr = new UltraToolTipManager(this.components);
                mgr.ContainingControl = this;
                utmNotifyMgr = mgr;
            }
            return utmNotifyMgr as UltraToolTipManager;
        }
        #endregion

        /// <summary>
        /// 更新処理完了
        /// </summary>
        protected void doCommit(TransactionScope ts, bool messageDisp)
        {
            // Clears the edit flag set through SetEditFlag before the scope is marked complete.
            IsEdit = false;
            // Complete only marks the scope; the work is committed when the caller disposes it,
            // and calling Complete twice on one scope throws InvalidOperationException.
            ts.Complete();
            if (messageDisp)
            {
                // With messageDisp true an information tooltip and asterisk sound confirm the
                // save; false commits silently.
                ShowNotifyInformationMessage("正常に登録しました");
            }
        }

        protected void doCommit(TransactionScope ts)
        {
            // Default overload: commits and shows the confirmation message.
            doCommit(ts, true);
        }

        /// 指定した値が値範囲内か確認する    
        protected bool IsValueInsideRange<Type>(Type valueMax, Type valueMin, Type value) where Type : IComparable
        {
            bool checkResult = false;

            // Both bounds are inclusive and the arguments come in max, min, value order; for
            // example (10, 1, 10) gives true and (10, 1, 0) gives false.
            if ((value.CompareTo(valueMax) <= 0) && (valueMin.CompareTo(value) <= 0))
            {
                checkResult = true;
            }

            return checkResult;
        }

        protected bool IsConvertToInt(string str)
        {
            bool IsConvert = true;
            int convertChk = 0;

            try
            {
                // TryParse with default styles accepts surrounding spaces and a sign, so " -12 "
                // gives true, while "1.5", "", null and "3000000000" (out of int range) give
                // false.
                if (!int.TryParse(str, out convertChk))
                {
                    IsConvert = false;
                }
            }
            catch (Exception exc)
            {
                LoggerWrap.Error(exc.Message, exc.StackTrace);
                IsConvert = false;
            }


            return IsConvert;
        }

        /// <summary>
        /// 文字列を指定した間隔で改行挿入する
        /// </summary>
        /// <param name="convertStr">挿入対象の文字列</param>
        /// <param name="swapInd">swap間隔</param>
        /// <returns>改行挿入後の文字列</returns>
        protected string ConvertVerticalString(string convertStr, int swapInd)
        {
            string returnStr = string.Empty;
            // A null convertStr throws NullReferenceException here, before the empty check.
            int strLength = convertStr.Length;

            if (strLength == 0)
            {
                return string.Empty;
            }

            // Walks from the end toward the start so inserting "\r\n" does not shift the positions
            // still to be visited; i > 0 keeps a break out of the very start. For "ABCDE" with
            // swapInd 2, breaks go in at 4 then 2, giving "AB\r\nCD\r\nE".
            for (int i = strLength - 1; i > 0; i--)
            {
                // A swapInd of 0 throws DivideByZeroException once the loop runs, which is for
                // strings of two or more characters; a one-character string is returned unchanged.
                if (i % swapInd == 0)
                {
                    convertStr = convertStr.Insert(i, "\r\n");
                }
            }

            returnStr = convertStr;

            return returnStr;
        }

        /// <summary>
        /// 指定値が0か判定する（int型）
        /// </summary>
        /// <param name="value"></param>
        /// <returns></returns>
        public bool IsEmptyValue(int value)
        {
            // Returns true only for positive values: 0 and -3 give false, 5 gives true.
            if (0 >= value)
            {
                return false;
            }

            return true;
        }

        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Disposes the container holding designer components and the tooltip manager, then lets
        /// CtrlBase dispose the rest.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Designer layout: double buffering on and font-based scaling from a 6x12 baseline at a
        /// 712x572 default size; the container is created before SuspendLayout.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.SuspendLayout();
            // 
            // SubBase
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.DoubleBuffered = true;
            this.Name = "SubBase";
            this.Size = new System.Drawing.Size(712, 572);
            this.ResumeLayout(false);
        }

        /// <summary>
        /// NaviEventArgs 
        /// </summary>
        public class NaviEventArgs : EventArgs
        {
            /// <summary>
            /// Holds the clicked navi enum value as an int; handlers cast it back using the family
            /// in _rightNaviEventType.
            /// </summary>
            public int eventCommand;
            /// <summary>
            /// The value the navi passed with the click, copied unchanged by both routers.
            /// </summary>
            public int eventValue;
            /// <summary>
            /// Neither router in this class sets it, so it is null in the events raised here.
            /// </summary>
            public string message;
        }
    }

}
