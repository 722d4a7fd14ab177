/*
 * Hosts one swappable sub page (a SubBase) inside pnlMainBody and passes setup, validation,
 * edit-flag and pop-up-closing calls on to whichever page is current. The Switch methods build a
 * new page by reflection and make it current, in this order: record the name in _quatetoCache,
 * construct, StartControl, store in _uctlSubBody, give it to the left navi,
 * SetCurrentSettingValues, then place it in the panel. Most forwarding methods read _uctlSubBody
 * without a null check, so a Switch method must run before them. Right-navi button clicks pass
 * through a busy flag and are routed to the current page.
 */
using System;
using System.Linq;
using System.Windows.Forms;
using quateto.Common.Controls.Main.Navi;
using quateto.Common.Controls.Main.Sub;
using quateto.Common.Misc;
using zaltaZo.Common.Utils;
using zaltaZo.Data.Enums;

namespace quateto.Common.Controls.Main
{
    public partial class MainRaightNaviBase : CtrlBase
    {
        #region メンバ変数

        /// <summary>選択しているサブメニューのコントローラー</summary>
        protected SubBase _uctlSubBody;

        /// <summary>
        /// Read by SwitchToPage and uctlRightNavi_RightNaviChangeTopMenu, so it must be set before
        /// either of them runs.
        /// </summary>
        protected quateto.Common.Controls.Main.Navi.LeftNavi _uctlLeftNavi;

        /// <summary>右上部コモン動作処理状態フラグ</summary>
        protected bool IsBusyRightNavi = false;

        /// <summary>ウィザード行動フラグ</summary>
        protected bool IsWizard = false;

        #endregion メンバ変数

        #region プロパティ

        /// <summary>今表示されてるWorkコントローラー</summary>
        public SubBase UctlSubBody
        {
            // Stays null until a Switch method has stored a page, because the field is never set
            // before then.
            get { return _uctlSubBody; }
        }

        #endregion プロパティ

        #region イベント

        /// <summary>TopNaviでユーザー操作対応</summary>
        public TransmitCommonEventHander UpdateTopNaviTitleDo;

        /// <summary>割り込む場合のコントロールを表示</summary>
        public InterruptShowControlEventHandler InterruptShowControl;

        /// <summary>割り込んだコントロールのぞく</summary>
        public InterruptShowControlReturnEventHandler InterruptShowControlReturn;


        /// <summary>
        /// Private backing delegate for SetteiPageButtonClick. Outside code can only add or remove
        /// handlers, and only uctlRightNavi_SetteiPageButtonClick invokes it.
        /// </summary>
        private NaviCommonEventHander<SETTEI_PAGE_CD> _setteiPageButtonClick;

        public event NaviCommonEventHander<SETTEI_PAGE_CD> SetteiPageButtonClick
        {
            add { _setteiPageButtonClick += value; }
            remove { _setteiPageButtonClick -= value; }
        }

        #endregion イベント

        /// <summary>
        /// コンストラクター
        /// </summary>
        public MainRaightNaviBase()
        {
            // Builds only the two panels. No sub page exists yet, so the forwarding methods below
            // cannot run until a page is switched in.
            InitializeComponent();
        }

        /// <summary>
        /// 初期化
        /// </summary>
        public override void InitializeControl()
        {
            // Hands initialization to the current page. It throws NullReferenceException if no
            // page has been switched in.
            this._uctlSubBody.InitializeControl();
        }

        /// <summary>
        /// 左ナビゲーションの初期化 継承先でオーバーライド
        /// </summary>
        public virtual void InitialaizeLeftNavi()
        {
            this._uctlSubBody.InitializeLeftNavi();
        }

        /// <summary>
        /// 右上ナビゲーションの初期化
        /// </summary>
        public void InitializeRightNavi()
        {
            this._uctlSubBody.InitializeRightNavi();
        }

        /// <summary>
        /// サブメニューページの戻るボタン設定
        /// </summary>
        public virtual void InitialaizeReturnControl()
        {
            this._uctlSubBody.InitialaizeReturnControl();
        }

        /// <summary>
        /// 外部からコールされ場合(割り込み処理)の動作
        /// </summary>
        public virtual void InterruptModeNaviSetting()
        {
            this._uctlSubBody.InterruptModeNaviSetting();
        }

        /// <summary>
        /// 継承先でオーバーライド
        /// </summary>
        public virtual void DispalyReturnButton()
        {
        }

        #region レイアウトメソッド(子先コントロールから呼出して)

        /// <summary>
        /// 子先コントロールからの右ナビ操作イベント
        /// 親先コントローラーで処理
        /// </summary>
        /// <param name="eventType"></param>
        /// <param name="value"></param>
        protected virtual void uctlRightNavi_CommonButtonClick(RIGHTNAVI_COMMON_EVENT_TYPE eventType, int value)
        {
            // Guards against re-entry. A click that arrives while an earlier one is still being
            // handled is dropped, not queued.
            if (IsBusyRightNavi) return;

            IsBusyRightNavi = true;
            try
            {
                // Every case passes the same event and value to the page's router. Only RETURN
                // does something extra, first.
                switch (eventType)
                {
                    //入力チェック
                    case RIGHTNAVI_COMMON_EVENT_TYPE.ConfirmClick:
                        _uctlSubBody.uctlRightNavi_DispatchEventRouter(eventType, value);
                        break;

                    //行入れ替え
                    case RIGHTNAVI_COMMON_EVENT_TYPE.GRID_MOVE_UP:
                        _uctlSubBody.uctlRightNavi_DispatchEventRouter(eventType, value);
                        break;
                    //行入れ替え
                    case RIGHTNAVI_COMMON_EVENT_TYPE.GRID_MOVE_DOWN:
                        _uctlSubBody.uctlRightNavi_DispatchEventRouter(eventType, value);
                        break;

                    //一時保存
                    case RIGHTNAVI_COMMON_EVENT_TYPE.SAVE:
                        _uctlSubBody.uctlRightNavi_DispatchEventRouter(eventType, value);
                        break;

                    // 戻るボタン
                    case RIGHTNAVI_COMMON_EVENT_TYPE.RETURN:
                        // Raised before the page sees RETURN, so the host can remove an
                        // interrupting control first. If a handler throws, the page never gets
                        // RETURN, but finally still clears the busy flag.
                        ReturnInterruptShowControl();
                        _uctlSubBody.uctlRightNavi_DispatchEventRouter(eventType, value);
                        break;

                    default:
                        _uctlSubBody.uctlRightNavi_DispatchEventRouter(eventType, value);
                        break;
                }
            }
            finally
            {
                // The busy flag is cleared only here, after the page has finished handling the click or failed.
                IsBusyRightNavi = false;
            }
        }

        /// <summary>
        /// 子先コントロールからの変更ページイベント
        /// 親先コントローラで処理
        /// </summary>
        /// <param name="eventType"></param>
        /// <param name="value"></param>
        protected void uctlRightNavi_SetteiPageButtonClick(SETTEI_PAGE_CD eventType, int value)
        {
            // Runs the handlers in the order they were added. With no handlers the field is null,
            // and the call throws NullReferenceException.
            _setteiPageButtonClick(eventType, value);
        }

        /// <summary>
        /// 子先コントロールからのSUBメニュー変更イベント
        /// 親先コントローラーで処理
        /// </summary>
        /// <param name="submenu"></param>
        public void uctlRightNavi_RightNaviChangeTopMenu(string submenu)
        {
            // Passes the submenu string to the left navi unchanged, so the left navi decides which
            // menu it means.
            this._uctlLeftNavi.ChangeMenu(submenu);
        }

        /// <summary>
        /// Runs no check. The result is true on every call.
        /// </summary>
        public bool OnCommonValidateCehck()
        {
            bool result = true;

            return result;
        }

        public bool SubBodyValidate()
        {
            // IsValidateBusy stays true through both UpdateEditFlag and Validate. Other code that
            // reads the cache can see that validation is running.
            _quatetoCache.IsValidateBusy = true;
            _uctlSubBody.UpdateEditFlag(NaviType.RightNavi);
            bool result = _uctlSubBody.Validate();
            _quatetoCache.IsValidateBusy = false;

            return result;
        }

        public void SetEditFlag(bool state)
        {
            // Passes the flag to the current page.
            this._uctlSubBody.SetEditFlag(state);
        }

        public void SubBodyCloseSoftKeyWindow()
        {
            // Asks the current page to close its four pop-up windows, one after another in this
            // order.
            this._uctlSubBody.CloseSoftKeyWindow();
            this._uctlSubBody.CloseTuutiBunreiWindow();
            this._uctlSubBody.CloseReplaceTextWindow();
            this._uctlSubBody.CloseInsertCustomBunreiWindow();
        }

        public void SubBodySetteingCheck()
        {
        }

        #endregion レイアウトメソッド(子先コントロールから呼出して)

        #region 変更メソッド

        /// <summary>
        /// ウィザードページ変更
        /// </summary>
        /// <param name="ctrlName"></param>
        /// <param name="rightNavi"></param>
        public void SwitchToContentBodyPageOfWizard<TR>(string ctrlName, TR rightNavi, Type type)
        {
            // Wizard variant. The constructor gets only the right navi, and unlike
            // SwitchToContentBodyPage it does no left-navi wiring, no SetCurrentSettingValues and
            // no AfterControllFilter.
            try
            {
                _quatetoCache.ClassObjectName = ctrlName;
                // Activator.CreateInstance picks a constructor that matches the argument array. A
                // null type throws ArgumentNullException, which the catch below handles. Other
                // exceptions go up to the caller.
                SubBase newWorkControl = (SubBase)Activator.CreateInstance(type,
                    System.Reflection.BindingFlags.CreateInstance, null, new object[] { rightNavi }, null);
                // StartControl runs before the page is stored. If it throws, _uctlSubBody still
                // refers to the previous page.
                newWorkControl.StartControl();
                _uctlSubBody = newWorkControl;

                // Places the new page in pnlMainBody with DockStyle.Fill, after the page has
                // started.
                SetUserControlToPanel(pnlMainBody, newWorkControl, DockStyle.Fill);
            }
            catch (ArgumentNullException ex)
            {
                // Logs the message and stack trace, then tells the user the target controller name
                // could not be found.
                LoggerWrap.Error(ex.Message, ex.StackTrace);
                ShowNotifyErrorMessage("呼出先のコントローラー名が見つかりませんでした");
            }
        }

        /// <summary>
        /// 右メニュー、ボデー入れ替え
        /// </summary>
        /// <param name="ctrlName"></param>
        /// <param name="rightNavi"></param>
        public void SwitchToContentBodyPage<TL, TR>(string ctrlName, string assemName, TL leftNavi, TR rightNavi)
        {
            try
            {
                // Set before construction, so ClassObjectName changes even when creating the page
                // fails.
                _quatetoCache.ClassObjectName = ctrlName;
                // The type name is built from two parts. With assemName "Foo" and ctrlName "Bar"
                // it becomes "quateto.Foo.Controls.Main.Sub.Bar, quateto.Foo". Type.GetType
                // returns null when no such type exists.
                var type = Type.GetType(String.Format("quateto.{0}.Controls.Main.Sub.{1}, quateto.{0}", assemName, ctrlName));
                // A null type from Type.GetType makes CreateInstance throw ArgumentNullException.
                // The catch below turns that into the not-found notification.
                SubBase newWorkControl = (SubBase)Activator.CreateInstance(type,
                    System.Reflection.BindingFlags.CreateInstance,
                    null, new object[] { leftNavi, rightNavi }, null);
                // The page starts before it gets its setting values and before it is placed in the
                // panel.
                newWorkControl.StartControl();
                _uctlSubBody = newWorkControl;

                ((LeftNavi)(object)leftNavi).UctlSubBody = _uctlSubBody;

                // 呼出先の初期値はSetCurrentSettingValuesで設定する
                newWorkControl.SetCurrentSettingValues();

                // Placement follows SetCurrentSettingValues, so the page already holds its values
                // when it becomes visible.
                SetUserControlToPanel(pnlMainBody, newWorkControl, DockStyle.Fill);

                // Runs last, once the page is in the panel. Of the Switch methods, only this one
                // calls it.
                AfterControllFilter();
            }
            catch (ArgumentNullException ex)
            {
                LoggerWrap.Error(ex.Message, ex.StackTrace);
                ShowNotifyErrorMessage("呼出先のコントローラー名が見つかりませんでした");
            }
        }

        /// <summary>
        /// 右メニュー、ボデー入れ替え
        /// </summary>
        /// <param name="ctrlName"></param>
        /// <param name="rightNavi"></param>
        public void SwitchToContentBodyPage2<TL, TR>(string ctrlName, TL leftNavi, TR rightNavi, Type type)
        {
            try
            {
                _quatetoCache.ClassObjectName = ctrlName;
                // Uses the CreateInstance helper below, which finds the constructor from the
                // runtime types of leftNavi and rightNavi.
                SubBase newWorkControl = CreateInstance(type, new object[] { leftNavi, rightNavi });
                newWorkControl.StartControl();
                _uctlSubBody = newWorkControl;

                ((LeftNavi)(object)leftNavi).UctlSubBody = _uctlSubBody;

                // 呼出先の初期値はSetCurrentSettingValuesで設定する
                LoggerWrap.Analyze(PerformanceEnum.Load, "this._uctlSubBody.SetCurrentSettingValues_S");
                newWorkControl.SetCurrentSettingValues();
                // The _S and _E entries bracket SetCurrentSettingValues, so the two log entries
                // mark where the call starts and ends.
                LoggerWrap.Analyze(PerformanceEnum.Load, "this._uctlSubBody.SetCurrentSettingValues_E");

                // Unlike SwitchToContentBodyPage, this variant does not call AfterControllFilter
                // afterwards.
                SetUserControlToPanel(pnlMainBody, newWorkControl, DockStyle.Fill);
            }
            catch (ArgumentNullException ex)
            {
                LoggerWrap.Error(ex.Message, ex.StackTrace);
                ShowNotifyErrorMessage("呼出先のコントローラー名が見つかりませんでした");
            }
        }

        /// <summary>
        /// 引数の型に合うコンストラクタでサブコントローラーを生成
        /// </summary>
        /// <param name="type"></param>
        /// <param name="args"></param>
        /// <returns></returns>
        protected virtual SubBase CreateInstance(Type type, object[] args)
        {
            // The ArgumentNullException goes to the caller. The Switch methods catch it and show
            // the not-found message.
            if (type == null || args == null)
            {
                throw new ArgumentNullException();
            }

            // For arguments (a LeftNavi, a right-navi object), it asks for a public constructor
            // whose parameters accept those two types. A null element throws
            // NullReferenceException at GetType.
            var types = args.Select(a => a.GetType()).ToArray();
            // GetConstructor returns null when no constructor fits. Invoke on that null then
            // throws NullReferenceException, which the Switch methods do not catch.
            var constructor = type.GetConstructor(types);
            // The as cast gives null if the created object is not a SubBase.
            return constructor.Invoke(args) as SubBase;
        }

        #endregion 変更メソッド

        #region 各メソッド

        /// <summary>
        /// コモンバリデートチェック
        /// </summary>
        protected void uctlRightNavi_ValidateUpdate()
        {
            // The boolean result is dropped. Only the side effects matter here: the edit flag
            // update and the validation run.
            this.SubBodyValidate();
        }

        #endregion 各メソッド

        /// <summary>
        /// サブコントローラ呼び出し
        /// </summary>
        /// <typeparam name="T"></typeparam>
        /// <param name="pageName"></param>
        /// <param name="rightNavi"></param>
        protected void SwitchToPage<T>(string pageName, string assemName, T rightNavi)
        {
            // Passes the stored left navi with TL fixed to LeftNavi, so the cast to LeftNavi
            // inside SwitchToContentBodyPage succeeds.
            SwitchToContentBodyPage<LeftNavi, T>(pageName, assemName, this._uctlLeftNavi, rightNavi);
        }

        /// <summary>
        /// 割り込む場合のコントロールを表示
        ///　割り込む場合のコントロールを表示
        /// </summary>
        /// <param name="control"></param>
        protected void ShowInterruptControl(MainRaightNaviBase control)
        {
            try
            {
                // No subscriber leaves the delegate null, so it is invoked only when set.
                if (this.InterruptShowControl != null)
                {
                    this.InterruptShowControl(control);
                }
            }
            catch (Exception ex)
            {
                // Logs as a warning, then rethrows with a bare throw, so callers get the original
                // exception and stack trace.
                LoggerWrap.Warning(ex.Message, ex.StackTrace);
                throw;
            }
        }

        /// <summary>
        /// 割り込んだコントロールのぞく
        /// </summary>
        protected void ReturnInterruptShowControl()
        {
            try
            {
                if (this.InterruptShowControlReturn != null)
                {
                    // Raised from the RETURN branch of uctlRightNavi_CommonButtonClick. If it
                    // throws, the exception is logged and rethrown the same way.
                    this.InterruptShowControlReturn();
                }
            }
            catch (Exception ex)
            {
                LoggerWrap.Warning(ex.Message, ex.StackTrace);
                throw;
            }
        }

        /// <summary>
        /// MainRaightNaviから初期化された後の処理、編集モード解除とか
        /// </summary>
        public void AfterControllFilter()
        {
            // Lets the current page apply its post-setup filtering. SwitchToContentBodyPage calls
            // it last, and because it is public the host can call it again.
            this._uctlSubBody.AfterSubControllFilter();
        }

    }
}
