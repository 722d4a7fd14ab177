/*
 * Hosts a left navigation element on the left panel and shows one MainRaightNaviBase page at a
 * time in pnlMainContent, switching, interrupting and restoring those pages. SwitchToContentPage
 * appends the new page, hooks its interrupt and settings-button events, then removes and disposes
 * every earlier page in the panel. When a page raises InterruptShowControl, the current page is
 * pushed on _interruptControlStack and taken out of the panel without disposal, and the interrupt
 * page replaces it. The interrupt page's return event pops the stored page and switches back to it
 * through SwitchToContentPage. Left-navigation and page events are relayed to this control's own
 * delegates and events, and the other public methods forward to the page at index 0 of the content
 * panel.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using quateto.Common.Misc;
using zaltaZo.Common.Utils;
using zaltaZo.Data.Enums;


namespace quateto.Common.Controls.Main
{

    /// <summary>
    /// 右エリアをSwitchで制御するナビゲーション
    /// </summary>
    public class MainLeftNaviBase : CtrlBase
    {
        #region Members
        /// <summary>
        /// 中断した画面のストック
        /// </summary>
        private Stack<MainRaightNaviBase> _interruptControlStack;       
        #endregion

        #region Controls
        
        /// <summary>
        /// 左ナビ。
        /// </summary>
        public Navi.LeftNavi uctlLeftNavi
        {
            // Assigned in InitializeCustomComponent, which the constructor calls before
            // subscribing to its events.
            get;
            set;

        }

        private System.ComponentModel.IContainer components;

        /// <summary>
        /// Receives the ElementHost that wraps uctlLeftNavi.
        /// </summary>
        protected System.Windows.Forms.Panel pnlMainLeft;
        /// <summary>
        /// Holds the displayed page at index 0. Outside of a switch it contains exactly one
        /// MainRaightNaviBase.
        /// </summary>
        protected System.Windows.Forms.Panel pnlMainContent;
                
        #endregion Controls

        /// <summary>
        ///  画面遷移したかどうか（複数回遷移ＣｈｅｃｋＦｉｌｔｅｒ用）
        /// </summary>
        private bool isMoreTimesScreenTransition = false;


        #region Public Events


        /// <summary>
        /// 左ナビが持っているイベント
        /// </summary>
        public TransmitCommonEventHander UpdateTeacherNameDo;

        /// <summary>
        /// 左ナビが持っているイベント
        /// </summary>
        public ChangeTopMenuEventHander ChangeMenuDo;

        /// <summary>
        /// 各設定画面ボタンのクリックイベント
        /// </summary>
        public event NaviCommonEventHander<SETTEI_PAGE_CD> SetteiPageButtonClick;
        #endregion

        #region Constructors

        /// <summary>
        /// デフォルトコンストラクタ
        /// </summary>
        public MainLeftNaviBase()
        {
            // Must run first: InitializeCustomComponent adds the host to pnlMainLeft, which
            // InitializeComponent creates.
            InitializeComponent();

            // カスタムのコンポーネントの初期化
            InitializeCustomComponent();

            // Holds pages displaced by interrupt pages until a return or a later switch takes them
            // off.
            _interruptControlStack = new Stack<MainRaightNaviBase>();

            // 表の列をクリックしても先生名が変更しない対応
            uctlLeftNavi.UpdateTeacherNameDo += new TransmitCommonEventHander(uctlLeftNavi_UpdateTeacherNameDo);

            // 左ナビが持っているイベント
            uctlLeftNavi.ChangeMenuDo += new ChangeTopMenuEventHander(uctlLeftNavi_ChangeMenu);

            // Relayed unchanged to this control's ClickFontSizeLargeButton event.
            uctlLeftNavi.ClickFontSizeLargeButton += new IsFontSizeLargeEventHandler(uctlLeftNavi_ClickFontSizeLargeButton);
        }


        #endregion 
               

        /// <summary>
        /// カスタムのフォームの初期化
        /// </summary>
        protected void InitializeCustomComponent()
        {

            // 左ナビ

            uctlLeftNavi = new quateto.Common.Controls.Main.Navi.LeftNavi();

            // uctlLeftNavi is assigned to ElementHost.Child, which takes a WPF element, so its own
            // InitializeComponent is called explicitly before hosting.
            uctlLeftNavi.InitializeComponent();



            // Layout is suspended while the host is added, docked and given its child, then
            // resumed once.
            this.pnlMainLeft.SuspendLayout();
            System.Windows.Forms.Integration.ElementHost ctrlElementHost = new System.Windows.Forms.Integration.ElementHost();
            // This font is set on the host control, so the hosted navigation gets a fixed bold
            // 8-point face.
            ctrlElementHost.Font = new System.Drawing.Font("MS Pゴシック", (float)8, System.Drawing.FontStyle.Bold);
            this.pnlMainLeft.Controls.Add(ctrlElementHost);
            ctrlElementHost.Child = uctlLeftNavi;
            ctrlElementHost.Dock = DockStyle.Fill;
            this.pnlMainLeft.ResumeLayout();
        }

       
        #region Methods

        public void LeftNaviStart()
        {
            uctlLeftNavi.LeftNaviStart();
        }

        /// <summary>
        ///　左ナビからのメニューボタン押下イベントを上位のナビへ　
        /// </summary>
        protected void uctlLeftNavi_UpdateTopNaviTitle()
        {
            try
            {
                UpdateTeacherNameDo();
            }
            catch (Exception ex)
            {
                LoggerWrap.Error(ex.Message, ex.StackTrace);
                throw;
            }
        }

        /// <summary>
        ///　左ナビからのメニューボタン押下イベントを上位のナビへ　
        /// </summary>
        /// <param name="submenu"></param>
        protected void uctlLeftNavi_ChangeMenu(string submenu)
        {
            try
            {

                // ChangeMenuDo is a public delegate field invoked directly. If no handler is
                // assigned, the call throws NullReferenceException, which is logged and rethrown.
                ChangeMenuDo(submenu);
            }
            catch (Exception ex)
            {
                LoggerWrap.Error(ex.Message, ex.StackTrace);
                throw;
            }
        }

        /// <summary>
        /// 各機能コントローラへ設定画面から遷移する前に編集フラグから編集確認をするか判断するために
        /// </summary>
        public void PrepareSubControll()
        {
            // The Analyze calls mark start and end points for move timing only and do not affect
            // the result.
            LoggerWrap.Analyze(PerformanceEnum.Move, "PrepareSubControll_S");
      
            // On an empty content panel nothing happens. Otherwise index 0 must be a
            // MainRaightNaviBase, or the cast throws.
            if (this.pnlMainContent.Controls.Count > 0)
            {
                // SubBodyValidate()の直接呼び出しはメインナビ(右)の
                // コントローラが持っているので一段下のSubBodyまで降りている
                MainRaightNaviBase startController = (MainRaightNaviBase)this.pnlMainContent.Controls[0];
                startController.SubBodyCloseSoftKeyWindow();
            }           

            LoggerWrap.Analyze(PerformanceEnum.Move, "PrepareSubControll_E");
        }

        /// <summary>
        /// 遷移先のＮＥＸＴ機能の検証
        /// </summary>
        public void DispatchControlValidate()
        {
            // 初期画面コントローラを取り出す
            // SubBodyValidate()の直接呼び出しはメインナビ(右)の
            // コントローラが持っているので一段下のSubBodyまで降りている
            if (this.pnlMainContent.Controls.Count > 0)
            {
                // Same action as PrepareSubControll: the current page closes its soft-key window.
                MainRaightNaviBase startController = (MainRaightNaviBase)this.pnlMainContent.Controls[0];
                startController.SubBodyCloseSoftKeyWindow();
            }
        }

        public override void InitializeControl()
        {
        }


        /// <summary>
        /// 指定画面に遷移する。
        /// </summary>
        /// <param name="control"></param>
        public void SwitchToContentPage<T>(T control, bool isReturn) where T : MainRaightNaviBase
        {
            // 画面遷移中断までに読み込まれ続けたコントロールの回収
            LoggerWrap.Analyze(PerformanceEnum.Move, "SwitchToContentPage_S");
            try
            {
                // Only the top of the stack is disposed after its interrupt handler is removed.
                // Any remaining entries are dropped by Clear. Errors here are logged as warnings
                // and swallowed, so the switch still proceeds.
                if (_interruptControlStack.Count > 0)
                {
                    MainRaightNaviBase interruptControl = _interruptControlStack.Pop();
                    interruptControl.InterruptShowControl -= new InterruptShowControlEventHandler(this.Control_InterruptShowControl);
                    interruptControl.Dispose();
                    interruptControl = null;

                    this._interruptControlStack.Clear();
                }
                
            }
            catch (Exception ex)
            {
                //中断の少なくとも稼働数のログ取り
                LoggerWrap.Warning(ex.Message, ex.StackTrace);

            }

            LoggerWrap.Analyze(PerformanceEnum.Move, "SwitchToContentPage(1)");
            // スイッチする本体のパネルの用意
            Panel ctrlSwitchContolPanel = this.pnlMainContent;

            // ドッキングスタイルの変更
            control.Dock = DockStyle.Fill;

            LoggerWrap.Analyze(PerformanceEnum.Move, "SwitchToContentPage(2)");
            // 処理の効率化をはかる描画処理を一旦止める
            ctrlSwitchContolPanel.SuspendLayout();   

         
            LoggerWrap.Analyze(PerformanceEnum.Move, "SwitchToContentPage(3)");
            // コントロールの追加

            try
            {
                // A failure to add is logged and written to the console but not rethrown, so the
                // steps below still run on the passed control.
                ctrlSwitchContolPanel.Controls.Add(control);
            }
            catch (Exception ex) 
            {
                LoggerWrap.Error(ex.Message, ex.StackTrace);
                Console.Write(ex.Message);
            }

            LoggerWrap.Analyze(PerformanceEnum.Move, "SwitchToContentPage(4)");

            // ボタンの中断機能

            control.InterruptShowControl += new InterruptShowControlEventHandler(this.Control_InterruptShowControl);
            // SwitchToContentPage is also used when returning to a stored page, so the return
            // handler removes these two handlers first to avoid subscribing them twice.
            control.SetteiPageButtonClick += new NaviCommonEventHander<SETTEI_PAGE_CD>(Trans_SetteiPageButtonClick);

            // The count includes the new page. Controls.Add appends, so older pages sit in front
            // of it at index 0.
            int countOfTimes = ctrlSwitchContolPanel.Controls.Count;
            LoggerWrap.Analyze(PerformanceEnum.Move, "SwitchToContentPage(5)");

            // 切り替え前の画面を破棄する
            for (int index = 0; index < countOfTimes; index++)
            {
                // Every iteration inspects index 0 and removes it when it is not the new page. For
                // example, [old, new] gives count 2: the first pass removes old, and the second
                // sees new at index 0 and skips.
                if (!ctrlSwitchContolPanel.Controls[0].Equals(control))
                {
                    using (MainRaightNaviBase mainRaightNaviBase = (MainRaightNaviBase)ctrlSwitchContolPanel.Controls[0])
                    {
                        // Disposal relies on a fixed nesting: the page's first child is a Panel,
                        // and that Panel's first child is a CtrlBase.
                        using (Panel panel = (Panel)mainRaightNaviBase.Controls[0])
                        {
                            using (CtrlBase ctrlBase = (CtrlBase)panel.Controls[0])
                            {
                                ctrlSwitchContolPanel.Controls.RemoveAt(0);
                                // finishControllerFilter is skipped for the very first page ever
                                // removed by this control and called for every later removal.
                                if (this.isMoreTimesScreenTransition)
                                {
                                    ctrlBase.finishControllerFilter();
                                }
                                this.isMoreTimesScreenTransition = true;
                                ctrlBase.Dispose();
                            }
                            panel.Dispose();
                        }
                        mainRaightNaviBase.InterruptShowControl -= new InterruptShowControlEventHandler(this.Control_InterruptShowControl);               
                    }
                   
                }
            }
            LoggerWrap.Analyze(PerformanceEnum.Move, "SwitchToContentPage(6)");

            countOfTimes = ctrlSwitchContolPanel.Controls.Count;

            LoggerWrap.Analyze(PerformanceEnum.Move, "SwitchToContentPage(7)");
            // 一段落したら描画処理を再開する
            ctrlSwitchContolPanel.ResumeLayout();

            LoggerWrap.Analyze(PerformanceEnum.Move, "SwitchToContentPage(8)");
            // On a return, isReturn is true and the caller runs AfterControllFilter itself after
            // updating the left navigation.
            if (!isReturn)
            {
                control.AfterControllFilter();
            }

            LoggerWrap.Analyze(PerformanceEnum.Move, "SwitchToContentPage(9)");

            // Every page shown through this method leaves interrupt mode, including one being
            // restored from the stack.
            control.InterruptMode = false;
            LoggerWrap.Analyze(PerformanceEnum.Move, "SwitchToContentPage_E");
        }


        /// <summary>
        /// 割り込み画面出力
        /// </summary>
        /// <param name="interruptControl"></param>
        private void Control_InterruptShowControl(MainRaightNaviBase interruptControl)
        {
            
            // スイッチする本体のパネルの用意
            Panel ctrlSwitchContolPanel = this.pnlMainContent;

            // ドッキングスタイルの変更
            interruptControl.Dock = DockStyle.Fill;

            // 処理の効率化をはかる描画処理を一旦止める
            ctrlSwitchContolPanel.SuspendLayout();


            // コントロールの追加
            this._interruptControlStack.Push((MainRaightNaviBase)ctrlSwitchContolPanel.Controls[0]);
            // The current page is saved on the stack before the interrupt page is appended, so the
            // loop below can drop it from the panel without disposing it.
            ctrlSwitchContolPanel.Controls.Add(interruptControl);

            interruptControl.InterruptShowControlReturn += new InterruptShowControlReturnEventHandler(Control_InterruptShowControlReturn);

            // The interrupt page is set up as a detour, with a return button and its own
            // navigation settings, before the old page is removed.
            interruptControl.DispalyReturnButton();
            interruptControl.InterruptModeNaviSetting();

            int countOfTimes = ctrlSwitchContolPanel.Controls.Count;
            for (int index = 0; index < countOfTimes; index++)
            {
                // Old pages are removed from the panel but not disposed. The stack keeps the
                // displaced one alive for the return.
                if (!ctrlSwitchContolPanel.Controls[0].Equals(interruptControl))
                {
                    ctrlSwitchContolPanel.Controls.RemoveAt(0);
                }
            }
            // 一段落したら描画処理を再開する
            ctrlSwitchContolPanel.ResumeLayout();
            interruptControl.InterruptMode = true;
        }

        /// <summary>
        /// 前画面へ戻る
        /// </summary>
        private void Control_InterruptShowControlReturn()
        {
            try
            {
                // With an empty stack there is nothing to return to, and only InterruptMode is
                // cleared.
                if (this._interruptControlStack.Count > 0)
                {
                    int countOfTimes = this.pnlMainContent.Controls.Count;
                    string pageName = this.pnlMainContent.Controls[0].Name;
                    MainRaightNaviBase interruptControl = this._interruptControlStack.Pop();
                    // Both handlers are removed because SwitchToContentPage below subscribes them
                    // again on the restored page.
                    interruptControl.InterruptShowControl -= new Misc.InterruptShowControlEventHandler(this.Control_InterruptShowControl);
                    interruptControl.SetteiPageButtonClick -= new NaviCommonEventHander<SETTEI_PAGE_CD>(Trans_SetteiPageButtonClick);
                    string strSubMenu = interruptControl.UctlSubBody.ToString();
                    // The cache records the sub-body's string form as the page name being switched
                    // to.
                    this._quatetoCache.AppConfigInfo.TransitionsPageName = strSubMenu;
                    // isReturn true defers AfterControllFilter until the left navigation is
                    // synchronised below.
                    this.SwitchToContentPage<MainRaightNaviBase>(interruptControl, true);
                    // The left navigation is pointed at the restored page's sub-body and cache
                    // mode, so its state matches the page being shown again.
                    this.uctlLeftNavi.UctlSubBody = interruptControl.UctlSubBody;
                    this.uctlLeftNavi.SetCurrentCacheModeType(interruptControl.UctlSubBody.GetCurrentCacheModeType());

                    this.uctlLeftNavi.ResetGakunenOfCurrentClass();

                    // 左にあるステップバーの入れかる制御。システム学年と選択学年は異なります。
                    // 切り替え直してもシステム学年の場所には選択学年を表示する。

                    int cnt = this._interruptControlStack.Count;
                    if (cnt > 0)
                    {
                        for (int i = 0; i < cnt; i++)
                        {
                            // Pops exactly as many entries as the stack holds, leaving it empty,
                            // so the check below passes on every return that reaches it.
                            this._interruptControlStack.Pop();
                        }
                    }

                    if (this._interruptControlStack.Count <= 0)
                    {
                        interruptControl.InitialaizeLeftNavi();
                        interruptControl.InitialaizeReturnControl();
                    }
                    interruptControl.AfterControllFilter();

                   

                }
                // This clears interrupt mode on this control itself, whether or not a page was
                // restored.
                InterruptMode = false;
            }
            catch (Exception ex)
            {
                LoggerWrap.Error(ex.Message, ex.StackTrace);
                throw;
            }
        }

        /// <summary>
        /// 左ナビ検証用
        /// 機能切り替え時に検証メソッドをかけてメッセージ出力用
        /// </summary>
        public void DispatchValidateOfLeftNavi()
        {
            // スイッチする本体のパネルの用意
            Panel ctrlSwitchContolPanel = this.pnlMainContent;

            // コントロールの数を取得する
            int countOfTimes = ctrlSwitchContolPanel.Controls.Count;
            if (countOfTimes > 0)
            {
                // 出力画面を取り出す
                MainRaightNaviBase mainRaightNaviBase = (MainRaightNaviBase)ctrlSwitchContolPanel.Controls[0];
                // Validation runs on the currently shown page only, and only when one is present.
                mainRaightNaviBase.SubBodyValidate();
            }
        }

        public void SetEditFlag(bool state)
        {
            // スイッチする本体のパネルの用意
            Panel ctrlSwitchContolPanel = this.pnlMainContent;

            // コントロールの数を取得する
            int countOfTimes = ctrlSwitchContolPanel.Controls.Count;
            if (countOfTimes > 0)
            {
                // 出力画面を取り出す
                MainRaightNaviBase mainRaightNaviBase = (MainRaightNaviBase)ctrlSwitchContolPanel.Controls[0];
                // The edit flag goes to the page at index 0. With an empty panel the call does
                // nothing.
                mainRaightNaviBase.SetEditFlag(state);
            }
        }

        #endregion

        /// <summary>
        /// 文字の大きさボタン押下
        /// </summary>
        public event IsFontSizeLargeEventHandler ClickFontSizeLargeButton;

        public void uctlLeftNavi_ClickFontSizeLargeButton(bool isLarge)
        {
            // The null check makes the relay a no-op when nothing has subscribed.
            if (ClickFontSizeLargeButton != null)
                {

                    ClickFontSizeLargeButton(isLarge);
                }
        }

        protected void Trans_SetteiPageButtonClick(SETTEI_PAGE_CD eventType, int value)
        {
            // Relays a page's settings-button click, with its page code and value, to this
            // control's subscribers.
            SetteiPageButtonClick(eventType, value);
        }

  

        /// <summary>
        ///　左ナビからのメニューボタン押下イベントを上位のナビへ　
        /// </summary>
        protected void uctlLeftNavi_UpdateTeacherNameDo()
        {
            try
            {
                // UpdateTeacherNameDo is a public delegate field invoked directly. A failure,
                // including an unassigned delegate, is logged and rethrown.
                UpdateTeacherNameDo();
            }
            catch (Exception ex)
            {
                LoggerWrap.Error(ex.Message, ex.StackTrace);
                throw;
            }
        }

        /// <summary>
        /// 左ナビ遷移
        /// </summary>
        /// <param name="ctrl"></param>
        public void SetCreateRightNaviBaseControl(MainRaightNaviBase ctrl)
        {
            Panel ctrlSwitchContolPanel = this.pnlMainContent;
            // This assumes a page is displayed, since index 0 is read without a count check.
            MainRaightNaviBase currentCtrlbase = (MainRaightNaviBase)ctrlSwitchContolPanel.Controls[0];
            if(currentCtrlbase != null)
            currentCtrlbase.InterruptShowControl(ctrl);
        }

        
        /// <summary>
        /// クラスの配置データが更新されたときに、表示を更新するメソッド
        /// </summary>
        public void UpdateClassAssignData()
        {
            // Forwards directly to the left navigation, which refreshes its own display.
            this.uctlLeftNavi.UpdateClassAssignData();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                // components is disposed only when this is an explicit dispose and the container
                // exists. Pages in the content panel are disposed as child controls by
                // base.Dispose.
                if (this.components != null)
                {
                    this.components.Dispose();
                }
            }

            base.Dispose(disposing);
        }

        /// <summary>
        /// このメソッドの内容をコード エディタを使用して変更しないでください。
        /// </summary>
        private void InitializeComponent()
        {
            this.pnlMainLeft = new System.Windows.Forms.Panel();
            this.pnlMainContent = new System.Windows.Forms.Panel();
            this.SuspendLayout();
            // 
            // pnlMainLeft
            // 
            this.pnlMainLeft.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(240)))), ((int)(((byte)(240)))));
            this.pnlMainLeft.Dock = System.Windows.Forms.DockStyle.Left;
            this.pnlMainLeft.Location = new System.Drawing.Point(0, 0);
            this.pnlMainLeft.MaximumSize = new System.Drawing.Size(152, 0);
            this.pnlMainLeft.Name = "pnlMainLeft";
            this.pnlMainLeft.Size = new System.Drawing.Size(152, 580);
            this.pnlMainLeft.TabIndex = 2;
            // 
            // pnlMainContent
            // 
            this.pnlMainContent.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlMainContent.Location = new System.Drawing.Point(152, 0);
            this.pnlMainContent.Name = "pnlMainContent";
            this.pnlMainContent.Size = new System.Drawing.Size(860, 580);
            this.pnlMainContent.TabIndex = 0;
            // 
            // MainLeftNaviBase
            // 
            this.AccessibleRole = System.Windows.Forms.AccessibleRole.None;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(236)))), ((int)(((byte)(212)))), ((int)(((byte)(226)))));
            this.Controls.Add(this.pnlMainContent);
            this.Controls.Add(this.pnlMainLeft);
            this.Name = "MainLeftNaviBase";
            this.Size = new System.Drawing.Size(1012, 580);
            this.ResumeLayout(false);

        }
    }
    }
