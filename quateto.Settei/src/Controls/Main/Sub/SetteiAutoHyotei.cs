/*
 * Shows and edits the settings for automatic grade (評定) calculation. A hosted WPF element holds
 * the auto-calculation and grade-display switches, and the left grid holds per-row threshold
 * columns HYOTEI_KIJYUN_A onward, which are checked against each other as they are typed. Data
 * goes from a settings XML chosen by AutoHyoteiType, through SetteiAutoHyoteiLogic, into
 * _dtAutoHyoteiList, which LoadGridData binds to the grid; how many threshold letters are active
 * follows _CurrentSettingValues.HyoteiStageCd (3 gives A–C, 4 gives A–D, any other value A–E). A
 * class change runs InitialaizeClassControl, InitializeLoadData, PreLoadData, SetupGrid and
 * LoadGridData in that order, because each step reads fields the one before it set. Saving writes
 * to two database connections in parallel, meets at a two-party barrier, and commits only when
 * both writes succeeded.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Windows;
using System.Windows.Media;
using System.Windows.Forms;
using System.Windows.Forms.Integration;
using System.Linq;
using System.Threading;
using System.Transactions;
using System.Threading.Tasks;

using Infragistics.Win;
using Infragistics.Win.UltraWinGrid;
using quateto.Common.Controls.Main.Navi;
using quateto.Common.Misc;
using quateto.Settei.Controls.Main.Navi;
using quateto.Settei.Logics;
using zaltaZo.Common.Utils;
using zaltaZo.Data;
using zaltaZo.Data.Entities;
using zaltaZo.Data.Enums;

namespace quateto.Settei.Controls.Main.Sub
{
    public partial class SetteiAutoHyotei : quateto.Common.Controls.Main.SubHasGridBase
    {
        /// <summary>コントロールのタイトル</summary>
        private const string ___TITLE = "評定の設定";

        /// <summary>選択値の区切り文字(VALUEMEMBERとDISPPLAYMEMBERに同じ値をセットする為、区切り文字で区切りそれぞれの値を取得する。)</summary>
        private const Char ___INDEX_DELIMITER = '_';

        /// <summary>表示位置(左)</summary>
        private const int ___GRID_LEFT_POSITION = 4;

        /// <summary>表示位置(上)</summary>
        private const int ___GRID_TOP_POSITION = 0;

        /// <summary>表示位置(左から右側までのオフセット)</summary>
        private const int ___RIGHT_SPACE_OFFSET = 4 * 1;

        /// <summary>表示位置(上から下側までのオフセット)</summary>
        private const int ___BOTTOM_SPACE_OFFSET = 1 * 1;

        private const int ___TASSEI_TEST_TYPE = 22;



        // 評定の設定コントロール
        private System.Windows.Forms.Integration.ElementHost _elhContl;
        /// <summary>
        /// WPF element hosted in _elhContl. SaveData reads its switch state through GetStatus(),
        /// and its two events drive grid editability and IsDispHyotei.
        /// </summary>
        private SetteiAutoHyoteiElem _elmAutoHyotei;

        // ナビゲーション
        private RightNaviSettei _rightNavi;

        // データテーブル
        // クラス単位のリスト
        private DataTable _dtAutoHyoteiList;
        /// <summary>
        /// Built from the settings XML in InitializeLoadData and passed on to
        /// GetAutoHyoteiDataEachOfGakunen to build _dtAutoHyoteiList.
        /// </summary>
        private List<KyokaHasKantenData> _kyokaHasKantenData;

        // XMLの情報
        private String _xmlPath;
        /// <summary>
        /// _xmlPath is set in InitializeControl and _xelmSettei is loaded from it in
        /// InitializeLoadData, so InitializeControl must run first or the XML load gets no usable
        /// path.
        /// </summary>
        private System.Xml.Linq.XElement _xelmSettei;

        #region
        /// <summary>
        /// Every database read and write, XML access and grid column layout on this screen goes
        /// through this one logic instance.
        /// </summary>
        private Logics.SetteiAutoHyoteiLogic SetteiAutoHyoteiLogic = new Logics.SetteiAutoHyoteiLogic(
                (zaltaZo.Data.Enums.BLCLSID.SetteiAutoHyoteiLogic));
        #endregion

        #region イベンドハンドラ

        /// <summary>
        /// 採点管理データ入力コントロールクラスのコンストラクタです
        /// </summary>
        /// <param name="uctlLeftNavi">左ナビゲーションコントロールのインスタンス</param>
        /// <param name="uctlRightNavi">右ナビゲーションコントロールのインスタンス</param>
        public SetteiAutoHyotei(LeftNavi uctlLeftNavi, RightNaviSettei uctlRightNavi)
        {
            InitializeComponent();

            // Creates _elmAutoHyotei. This must happen before the two _elmAutoHyotei subscriptions
            // at the end of the constructor, because those would throw on a null element.
            InitializeCustomComponent();

            _useCacheModeType = CACHE_MODE_TYPE.CONFIG;

            IsUnderDevelopmentFunc = false;

            TitleName = ___TITLE;

            // 左ナビゲーション、右ナビゲーションの設定
            _leftNavi = uctlLeftNavi;

            _rightNavi = uctlRightNavi;
            // The right navi instance is passed in from outside, so its subPageCode is reset here
            // when this screen is built.
            _rightNavi.subPageCode = 0;

            Resize += OnResize;
            LeftNaviChanged += OnLeftNaviChanged;
            RightNaviChanged += OnRightNaviChanged;

            UpdateData += OnUpdateData;
            // Grid behaviour depends on these handlers. Enter activates the first cell, the Enter
            // key validates and moves on, BeforeExitEditMode rejects invalid thresholds,
            // AfterCellUpdate marks edits, and CellDataError reverts values that cannot be
            // converted.
            ugdLeft.Enter += ugdLeft_Enter;
            ugdLeft.KeyPress += ugd_KeyPress;
            ugdLeft.KeyDown += ugd_KeyDown;
            ugdLeft.AfterCellUpdate += ugdLeft_AfterCellUpdate;
            ugdLeft.CellChange += ugdLeft_CellChange;
            ugdLeft.CellDataError += ugdLeft_CellDataError;
            ugdLeft.BeforeExitEditMode += ugdLeft_BeforeExitEditMode;
            // Both switches on the hosted element mark the screen as edited. The auto-calc switch
            // also changes which grid columns can be edited.
            _elmAutoHyotei.GakusyuAutoCalcHyoteiEventHandler += ChangeButtonAutoCalc;
            _elmAutoHyotei.BoolDispHyoteiEventHandler += ChangeButtonDispHyotei;
        }
        #endregion

        #region
        private void InitializeCustomComponent()
        {
            // element host
            _elmAutoHyotei = new SetteiAutoHyoteiElem();

            // The host fills pnlSubControl, so the element's visible height is the 220 set on the
            // panel below.
            _elhContl = new ElementHost();
            _elhContl.Font = new System.Drawing.Font("MS Pゴシック", 8F, System.Drawing.FontStyle.Bold);
            _elhContl.Dock = System.Windows.Forms.DockStyle.Fill;
            _elhContl.Child = _elmAutoHyotei;
            
            // Layout is suspended while the panel's height changes and the host is added.
            // ResumeLayout(false) then resumes without forcing an immediate layout pass.
            pnlSubControl.SuspendLayout();
            pnlSubControl.Height = 220;
            pnlSubControl.Controls.Add(_elhContl);
            pnlSubControl.ResumeLayout(false);
        }
        #endregion

        #region publicメソッド
        /// <summary>
        /// Detaches the resize, left-navi and update handlers that the constructor attached.
        /// </summary>
        public override void RemoveEventHandler()
        {
            Resize -= OnResize;
            LeftNaviChanged -= OnLeftNaviChanged;
            UpdateData -= OnUpdateData;
        }

        /// <summary>
        /// コントロールを初期化します
        /// </summary>
        public override void InitializeControl()
        {
            // Any exception here is logged and shown, not rethrown, so InitialaizeClassControl
            // still goes on to set up both navis after a failure.
            try
            {
                // 現在の設定値を取得
                SetCurrentSettingValues();

                String xmlName = "setting_gakusyukanten.xml";
                // In YOUROKU mode a different XML file and a different path lookup are used, the
                // title gets the （要録） suffix, and the right navi is told which mode is active.
                if (_CurrentSettingValues.AppRecodeData.AutoHyoteiType == AUTO_HYOTEI_TYPE.YOUROKU)
                {
                    TitleName = TitleName + "（要録）";
                    xmlName = "setting_gakusyukanten_youroku.xml";
                    _xmlPath = SetteiAutoHyoteiLogic.GetXMLPathOfYourokuHyokaItemSetting(xmlName);
                    _rightNavi.SetIsYouroku(true);
                }
                else
                {
                    _xmlPath = SetteiAutoHyoteiLogic.GetXMLPathOfHyokaItemSetting(xmlName);
                    _rightNavi.SetIsYouroku(false);
                }

                // 右のナビの使わないボタンを非表示にする
                _rightNavi.btnKijyunCopy.Visibility = System.Windows.Visibility.Collapsed;

                //「一律に設定」ボタン
                _rightNavi.btnKijyunCopyAll.Content = "一律に設定";

                // WinForms
                pnlSubControl.Visible = true;

                // Grid
                ugdRight.Dock =
                    ugdLeft.Dock = DockStyle.None;

                // InterruptModeNaviSetting, which hides the class and kyoka selectors, is not
                // called from this class; InterruptMode is simply set to false here.
                this.InterruptMode = false;

                // 検定の外部テスト区分
                _CurrentSettingValues.TestOtherCd = 1;

                // Kept in a field because OnLeftNaviChanged rebuilds the title from the same
                // _TitleInfoItems after every navi change.
                _TitleInfoItems = new int[]{ 1 };
                UpdateTitle(
                    TitleName,
                    MakeTitleInfo(_TitleInfoItems));
            }
            catch (Exception exp)
            {
                LoggerWrap.Error(exp.Message, exp.StackTrace);
                ShowExceptionMessage(exp);
            }
        }

        public override void InitializeLeftNavi()
        {
            // Runs only when IsUnderDevelopmentFunc is false, which the constructor sets. It shows
            // the class and kyoka selectors, enables the kyoka list and turns on the year/term
            // list.
            if (!IsUnderDevelopmentFunc)
            {
                // suspendMode is set before and cleared after the visibility changes on the navi.
                _leftNavi.suspendMode = true;
                base.InitializeLeftNavi();
                _leftNavi.grdClass.Visibility = System.Windows.Visibility.Visible;
                _leftNavi.grdKyoka.Visibility = System.Windows.Visibility.Visible;
                _leftNavi.EnableKyokaListBox();
                _leftNavi.HasNenkanGakkiListBox(true);
                _leftNavi.suspendMode = false;
            }
        }
        public override void InitializeRightNavi()
        {
            if (!IsUnderDevelopmentFunc)
            {
                // Shows the save, grid-control, reset-to-initial and criterion areas of the right
                // navi, and sets its criterion display to numbers.
                _rightNavi.suspendMode = true;
                _rightNavi.fncSave.Visibility = System.Windows.Visibility.Visible;
                _rightNavi.fncGridControl.Visibility = System.Windows.Visibility.Visible;
                _rightNavi.btnInitializeValue.Visibility = 
                    System.Windows.Visibility.Visible;
                _rightNavi.fncHyokaKijyun.Visibility = System.Windows.Visibility.Visible;
                _rightNavi.SetKjyunDispType = RightNaviSettei.KIJYUN_DISP_TYPE.DISP_NUM;
                _rightNavi.suspendMode = false;
            }
        }

        public override void InterruptModeNaviSetting()
        {
            // Hides the class and kyoka selectors on the left navi.
            _leftNavi.grdClass.Visibility = System.Windows.Visibility.Collapsed;
            _leftNavi.grdKyoka.Visibility = System.Windows.Visibility.Collapsed;
        }

        public override void InitialaizeClassControl()
        {
            // The order is required. InitializeControl fills _CurrentSettingValues and _xmlPath,
            // which the rest of the load sequence reads.
            try
            {
                // コントロールを初期化
                InitializeControl();
                // 左ナビゲーションの表示を初期化
                InitializeLeftNavi();
                // 右ナビゲーションの表示を初期化
                InitializeRightNavi();
            }
            catch (Exception exp)
            {
                LoggerWrap.Error(exp.Message, exp.StackTrace);
                ShowExceptionMessage(exp);
            }
        }

        /// <summary>
        /// 表示データを初期化します
        /// </summary>
        override protected void InitializeLoadData()
        {
            try
            {
                // YOUROKU mode forces HyoteiStageCd to 3. From then on validation, editability,
                // reset and copy-all all work with the three-letter set A, B, C. Its switch is
                // loaded from IsAutoHyoteiOfYouroku instead of IsAutoHyotei.
                if (_CurrentSettingValues.AppRecodeData.AutoHyoteiType == AUTO_HYOTEI_TYPE.YOUROKU)
                {
                    _CurrentSettingValues.HyoteiStageCd = 3;
                    _elmAutoHyotei.SetDataOfAutoHyotei(_CurrentSettingValues.IsAutoHyoteiOfYouroku);
                    _elmAutoHyotei.SetTextMidashi("要録の自動計算");
                    _elmAutoHyotei.SetBrColorMidashi(Colors.Aquamarine);
                }
                else
                {
                    _elmAutoHyotei.SetDataOfAutoHyotei(_CurrentSettingValues.IsAutoHyotei);
                }

                _xelmSettei = SetteiAutoHyoteiLogic.GetSettingXML(_xmlPath);

                // The cache accessors are passed as method groups, so the logic reads kyoka and
                // kanten data through them instead of getting copies.
                _kyokaHasKantenData = SetteiAutoHyoteiLogic.GetKyokaHasKantenData(
                    _xelmSettei,
                    GetCacheOfKyokaDataEachOfGakunen,
                    GetCacheOfKantenMaster,
                    _CurrentSettingValues,
                    true);

                // Builds the table that LoadGridData binds to ugdLeft. If anything above throws,
                // the error is shown and _dtAutoHyoteiList keeps whatever it held before.
                _dtAutoHyoteiList = SetteiAutoHyoteiLogic.GetAutoHyoteiDataEachOfGakunen(
                    GetCacheOfHyoteikijyunData,
                    _kyokaHasKantenData,
                    _CurrentSettingValues);

                _elmAutoHyotei.SetDataOfIsDispHyotei(_CurrentSettingValues.IsDispHyotei);
            }
            catch (Exception exp)
            {
                LoggerWrap.Error(exp.Message, exp.StackTrace);
                ShowExceptionMessage(exp);
            }
        }
        /// <summary>
        /// Has no body here, but it is still called in the load sequence before SetupGrid.
        /// </summary>
        override protected void PreLoadData()
        {
        }

        /// <summary>
        /// 各グリッドのデータを初期化します
        /// </summary>
        protected void InitializeGridData()
        {
        }
        #endregion

        /// <summary>
        /// 画面のグリッドを返します
        /// </summary>
        protected override UltraGrid[] FormGrids
        {
            get
            {
                // A new array is returned on each call, holding both grids, even though only
                // ugdLeft is shown.
                return new UltraGrid[] { ugdLeft, ugdRight };
            }
        }

        /// <summary>
        /// グリッドデータを初期化し、データを表示します
        /// </summary>
        /// <returns></returns>
        override protected void SetupGrid()
        {
            // The right navi is set up with the current stage count before the columns are built,
            // so its criterion inputs match the columns the grid will show.
            _rightNavi.SetInitHyoteiKijyun(_CurrentSettingValues.HyoteiStageCd);

            SetteiAutoHyoteiLogic.SetScaleOfGrid(_CurrentSettingValues);

            //一時非表示
            ugdRight.Visible = false;

            base.SetupGrid();

            #region グリッドの表示処理

            // Both grids are unbound first so that band 0 can be rebuilt by AddDataColumnLeft.
            // LoadGridData binds the table again afterwards.
            ugdLeft.DataSource = null;
            ugdRight.DataSource = null;

            // 親グリッド表示設定
            UltraGridBand umbLeft = ugdLeft.DisplayLayout.Bands[0];
            umbLeft.RowLayoutStyle = RowLayoutStyle.ColumnLayout;

            SetteiAutoHyoteiLogic.AddDataColumnLeft(
                umbLeft, null, false, false, _CurrentSettingValues);

            // 選択行の背景色を透明に変更
            ugdLeft.DisplayLayout.EmptyRowSettings.ShowEmptyRows = false;
            // The active row gets no special appearance, so moving through cells does not colour
            // the whole row.
            ugdLeft.DisplayLayout.Override.ActiveAppearancesEnabled = DefaultableBoolean.False;
            ugdLeft.DisplayLayout.Override.ActiveRowAppearance.BackColor = System.Drawing.Color.Transparent;

            // グリッド表示位置設定
            ugdLeft.Left = ___GRID_LEFT_POSITION;
            ugdLeft.Top = ___GRID_TOP_POSITION;
            // Size is derived from the body panel. For a 600×400 panel the grid becomes 592 wide
            // (600 − 4×2) and 399 high (400 − 1). OnResize repeats this formula.
            ugdLeft.Height = pnlSubBody.Height - ___BOTTOM_SPACE_OFFSET;
            ugdLeft.Width = pnlSubBody.Width - ___RIGHT_SPACE_OFFSET * 2;

            // Editability follows the auto-calc flag of the mode in use, which is the same flag
            // InitializeLoadData gave to the hosted switch.
            if (_CurrentSettingValues.AppRecodeData.AutoHyoteiType == AUTO_HYOTEI_TYPE.YOUROKU)
            {
                SetGridActiveOrInActive(_CurrentSettingValues.IsAutoHyoteiOfYouroku);
            }
            else
            {
                SetGridActiveOrInActive(_CurrentSettingValues.IsAutoHyotei);
            }

            #endregion
        }

        /// <summary>
        /// グリッドにデータを取得してデータを表示します。
        /// </summary>
        override protected Boolean LoadGridData()
        {
            try
            {
                // Wraps the DataTable in a BindingSource with no data member, so the grid shows
                // the table's rows directly.
                ugdLeft.DataSource =
                    new System.Windows.Forms.BindingSource(_dtAutoHyoteiList, null);// データソースの指定

                return true;
            }
            catch (Exception exp)
            {
                // Unlike most handlers here, a failure is logged and then rethrown wrapped in an
                // ApplicationException, so the caller sees it.
                LoggerWrap.Error(exp.Message, exp.StackTrace);
                throw new ApplicationException(
                    "教科書会社選択リストの初期化に失敗しました。",
                    exp);
            }
        }

        /// <summary>
        /// 画面情報の登録処理を行います。
        /// </summary>
        /// <returns></returns>
        protected override bool SaveData()
        {
            // The parameterless overload always saves with messages turned on.
            return SaveData(true);
        }
        /// <summary>
        /// 画面情報の登録処理を行います。
        /// </summary>
        /// <param name="messageDisp">メッセージを表示するかどうか</param>
        /// <returns></returns>
        protected override bool SaveData(bool messageDisp)
        {
            bool isSaved = false;
            // finishDBCnt and lockObj are shared by the worker task and the calling thread for the
            // barrier in NotifyOrWaitOther. Each side writes only its own result flag and error
            // state.
            uint finishDBCnt = 0;
            var tsuchiDBResult = false;
            var configDBResult = false;
            CONNECT_ERR tsuchiErrState = CONNECT_ERR.NONE;
            CONNECT_ERR configErrState = CONNECT_ERR.NONE;
            // A new lock object is made per call, so a retry through a recursive SaveData gets its
            // own barrier.
            object lockObj = new object();

            try
            {
                // _ValidateSaveData also writes its result into _quatetoCache.IsValidate.
                if (_ValidateSaveData())
                {
                    PreSaveData();
                    // PreSave clears the grid's active cell before the table is written.
                    PreSave();

                    // The ugdLeft table is written on a thread-pool task inside its own
                    // TransactionScope. The switch settings are written on the calling thread
                    // inside a RequiresNew scope.
                    Task taskTusiin = Task.Factory.StartNew(() =>
                    {
                        try
                        {
                            using (TransactionScope tranConfigScope =
                                new TransactionScope())
                            {
                                try
                                {
                                    // DBの接続を開き、トランザクションを開始する
                                    _dcOfTsuchi.Connect(true);

                                    // A true result from SetAutoHyoteiData is the only thing that
                                    // sets tsuchiDBResult.
                                    if (SetteiAutoHyoteiLogic.SetAutoHyoteiData(
                                        _dcOfTsuchi, _dtAutoHyoteiList, _CurrentSettingValues))
                                    {
                                        tsuchiDBResult = true;
                                    }
                                }
                                finally
                                {
                                    // Called in finally so the counter is incremented even if the
                                    // write throws. Otherwise the other side would wait forever.
                                    // After both sides pass this point, each can see the other's
                                    // result flag.
                                    NotifyOrWaitOther(ref finishDBCnt, ref lockObj);
                                }

                                // 通知表のDBの結果と帳票各種設定DBの結果が正常終了していれば、コミットする

                                if (tsuchiDBResult && configDBResult)
                                {
                                    // This side commits only when both flags are true. It then
                                    // reloads the config-info and class hyoteikijyun caches and
                                    // rebuilds _CurrentSettingValues from them, so the screen
                                    // reads the saved values.
                                    doCommit(tranConfigScope, false);

                                    // キャッシュデータを要素を更新する
                                    int ClassCd = _CurrentSettingValues.ClassCd;
                                    _quatetoCache.AppConfigInfo.SetDataSource(
                                        SetteiAutoHyoteiLogic.GetCaheDataOfConfigInfo(_dcOfConfig));
                                    _quatetoCache.AppRecodeData.HyoteikijyunData =
                                        SetteiAutoHyoteiLogic.GetCaheDataByClassOfHyoteikijyun(_dcOfTsuchi, ClassCd);

                                    base.SetCurrentSettingValues();
                                }

                            }
                        }
                        finally
                        {
                            // The connection error is captured before disconnecting, because the
                            // retry prompt after the save chooses its message from it.
                            tsuchiErrState = _dcOfTsuchi.ConectionErr;
                            if (_dcOfTsuchi.IsOpen())
                            {
                                _dcOfTsuchi.DisConnect();
                            }
                        }
                    });

                    {
                        // This catch also receives what taskTusiin.Wait() rethrows. The task has
                        // no catch of its own, so a failure in the table write reaches this point
                        // and is logged.
                        try
                        {
                            using (TransactionScope scope =
                                new TransactionScope(TransactionScopeOption.RequiresNew))
                            {
                                try
                                {
                                    // DBの接続を開き、トランザクションを開始する
                                    _dcOfConfig.Connect(true);

                                    // The hosted element's current switch state is what gets saved
                                    // to the config database.
                                    if (SetteiAutoHyoteiLogic.SetAutoHyoteiSetting(
                                        _dcOfConfig, _elmAutoHyotei.GetStatus(), _CurrentSettingValues))
                                    {
                                        configDBResult = true;
                                    }
                                }
                                finally
                                {
                                    NotifyOrWaitOther(ref finishDBCnt, ref lockObj);
                                }

                                // Waits for the worker task, including its commit and cache
                                // refresh, before this scope commits and before the result flags
                                // are read below.
                                taskTusiin.Wait();
                                if (tsuchiDBResult && configDBResult)
                                {
                                    doCommit(scope);
                                }
                            }
                        }
                        catch (Exception exp)
                        {
                            LoggerWrap.Error(exp.Message, exp.StackTrace);
                        }
                        finally
                        {
                            configErrState = _dcOfConfig.ConectionErr;
                            if (_dcOfConfig.IsOpen())
                            {
                                _dcOfConfig.DisConnect();
                            }
                        }
                    }

                    // Success needs both writes. Otherwise the flags stay false and the branches
                    // below choose a retry prompt from the captured error states.
                    if (tsuchiDBResult && configDBResult)
                    {
                        _quatetoCache.IsValidate = true;

                        isSaved = true;
                    }
                    else
                    {
                        // A lock error takes precedence over a deleted error, and any other
                        // failure falls to the generic NG prompt. A retry is a fresh recursive
                        // save whose result this call returns.
                        if (configErrState == CONNECT_ERR.EXCLUSION_DB ||
                            tsuchiErrState == CONNECT_ERR.EXCLUSION_DB)
                        {
                            if (DbLockUtil.RetryMessage(CONNECT_ERR.EXCLUSION_DB))
                            {
                                isSaved = SaveData(true);
                            }
                        }
                        else if (configErrState == CONNECT_ERR.UNFOUND_DB ||
                            tsuchiErrState == CONNECT_ERR.UNFOUND_DB)
                        {
                            if (DbLockUtil.RetryMessage(CONNECT_ERR.UNFOUND_DB))
                            {
                                isSaved = SaveData(true);
                            }
                        }
                        else
                        {
                            if (DbLockUtil.RetryMessage(CONNECT_ERR.UNKNOWN_CAUSE_DB))
                            {
                                isSaved = SaveData(true);
                            }
                        }
                    }
                }
            }
            catch (Exception exp)
            {
                // Any exception that gets past the inner handlers, such as one from PreSaveData,
                // is logged as a warning and the save reports false.
                LoggerWrap.Warning(exp.Message, exp.StackTrace);
                isSaved = false;
            }

            return isSaved;
        }
        protected static void NotifyOrWaitOther(
        ref uint cnt, ref object locker)
        {
            // Two-party barrier. The first caller raises cnt to 1; since 2 > 1, it waits, which
            // releases the lock. The second raises it to 2 and PulseAll wakes the first. If only
            // one side ever called this, that caller would block for good.
            lock (locker)
            {
                ++cnt;

                if (2 > cnt)
                {
                    // Monitor.Wait gives up the lock while blocked and takes it back before
                    // returning.
                    Monitor.Wait(locker);
                }
                else
                {
                    Monitor.PulseAll(locker);
                }
            }
        }

        /// <summary>
        /// 保存実行前処理を行います。
        /// </summary>
        public void PreSave()
        {
            try
            {//アクティブセルを設定できないため、エラーが発生しやすい。そのため直接設定を行わない。
                // A failure to clear the active cell is logged only, and the save goes on.
                ugdLeft.ActiveCell = null;
            }
            catch (Exception exp)
            {
                LoggerWrap.Warning(exp.Message, exp.StackTrace);

            }
        }

        public override Boolean Validate()
        {
            // With unsaved edits the user is asked to save. Yes runs SaveData(false) and clears
            // IsValidate if it fails; No throws the edits away by clearing IsEdit and setting
            // IsValidate. The method returns true or rethrows.
            try
            {
                if (IsEdit)
                {
                    if (ShowYesNoMessage("まだ変更された評定基準の設定は登録されておりません。登録しますか？"))
                    {
                        // 更新処理を行う
                        if (!SaveData(false))
                        {
                            _quatetoCache.IsValidate = false;
                        }
                    }
                    else
                    {
                        _quatetoCache.IsValidate = true;
                        IsEdit = false;
                    }
                }
                return true;
            }
            catch (Exception exp)
            {
                LoggerWrap.Error(exp.Message, exp.StackTrace);
                throw;
            }
        }

        /// <summary>
        /// データ登録時の入力チェックを行います。
        /// </summary>
        /// <returns></returns>
        private bool _ValidateSaveData()
        {
            // The result is copied into _quatetoCache.IsValidate in finally. With the body shown,
            // it returns true.
            Boolean valid = true;
            try
            {
            }
            finally
            {
                _quatetoCache.IsValidate = valid;
            }
            return valid;
        }

        /// <summary>
        /// 変更チェックを行い、変更チェックに引っかかった場合は、
        /// 以下のメッセージを表示し、利用者の回答を返却します。ﾒｯｾｰｼﾞ表示される。
        /// </summary>
        /// <returns>
        /// True   ：YESを選択した
        /// False  ：NOを選択した。
        /// </returns>
        protected bool CheckChangeGridData(string msg, bool defaultAns)
        {
            // ans defaults to true, so true is returned when IsDirtyGridData reports no change. An
            // empty msg is replaced by the default unsaved-unit prompt.
            bool ans = true;
            try
            {
                if (IsDirtyGridData())
                {
                    string str = String.Empty;
                    if (String.Equals(msg, String.Empty))
                    {
                        str = "まだ登録していない単元情報が存在します。登録しますか？";
                    }
                    else
                    {
                        str = msg;
                    }

                    ans = ShowYesNoMessage(str);
                }
            }
            catch (Exception exp)
            {
                LoggerWrap.Error(exp.Message, exp.StackTrace);
                throw new ApplicationException(
                    "リストの選択に失敗しました。",
                    exp);
            }

            return ans;
        }

        /// <summary>
        /// 単元画面に変更がある場合はTrue、
        /// 単元画面に変更がない場合は、Falseを返却します。
        /// </summary>
        /// <returns>
        /// True   ：変更あり。
        /// False  ：変更なし。
        /// </returns>
        private bool IsDirtyGridData()
        {
            try
            {
                return false;

            }
            catch (Exception exp)
            {
                LoggerWrap.Error(exp.Message, exp.StackTrace);
                throw new ApplicationException(
                    "変更確認チェックの処理に失敗しました。",
                    exp);
            }
        }

        /// <summary>
        /// 評価基準の登録データがあるかどうかをチェックし、Trueの場合は既に登録データがある。
        /// Falseの場合は未登録である事を返します。
        /// </summary>
        protected bool IsRegisteredHyokakijyunData()
        {
            return true;
        }

        /// <summary>
        /// 左ナビゲーションの選択値のクラス、学年、学期、教科がすべて、未選択状態か判定を行います。
        /// </summary>
        /// <returns>
        /// True   ：左ナビゲーションの選択値はすべて未選択状態
        /// False  ：左ナビゲーションの選択値はいずれか選択済み
        /// </returns>
        protected bool CheckLeftNaviSelectedValue()
        {
            Boolean res = false;
            try
            {

                // True only when all four keys are empty according to IsEmptyValue. One selected
                // key makes it false.
                if (IsEmptyValue(_classCd) &&
                    IsEmptyValue(_gakunenCd) &&
                    IsEmptyValue(_gakkiCd) &&
                    IsEmptyValue(_kyokaCd))
                {
                    res = true;
                }
            }
            catch (Exception exp)
            {
                LoggerWrap.Error(exp.Message, exp.StackTrace);
                throw new ApplicationException(
                    "",
                    exp);
            }

            return res;
        }


        /// <summary>
        /// 現在の読込処理Queryに使用する各主キーの値を取得し、P/Qプロパティを更新します。
        /// </summary>
        /// <returns></returns>
        private void SetSelectItemValue()
        {
            try
            {

                // Copies the current navi selections into the fields that
                // CheckLeftNaviSelectedValue checks.
                _classCd = GetClassCd;
                _gakunenCd = GetGakunenCd;
                _gakkiCd = GetGakkiCd;
                _kyokaCd = GetKyokaCd;

            }
            catch (Exception exp)
            {
                LoggerWrap.Error(exp.Message, exp.StackTrace);
                throw new ApplicationException(
                    "単元ﾃﾞｰﾀの取得に失敗しました。",
                    exp);
            }
        }

        /// <summary>
        /// 表示されている評価基準の値を
        /// もう一方の基準にコピーします。
        /// </summary>
        /// <returns></returns>
        private void _CopyAllHyoteikijyun(string kijyunA, string kijyunB, string kijyunC, string kijyunD)
        {
            try
            {
                // Only the listed keys are rewritten. Their order here does not matter, because
                // the array is only used with Contains.
                var HyoteiColmun = new string[]
                {
                    "HYOTEI_KIJYUN_A",
                    "HYOTEI_KIJYUN_C",
                    "HYOTEI_KIJYUN_B",
                    "HYOTEI_KIJYUN_D",
                };

                // Each threshold cell is recomputed from its row's HYOTEI_SOKEI and the value
                // typed in the right navi, then validated. A value that will not parse throws, is
                // logged as a warning, and stops the remaining rows.
                foreach (var rowel in ugdLeft.Rows)
                {
                    foreach (var colel in rowel.Cells)
                    {
                        if (HyoteiColmun.Contains(colel.Column.Key))
                        {
                            var sokei = rowel.Cells["HYOTEI_SOKEI"].Text;

                            // A null text skips the cell. An empty text still reaches int.Parse
                            // and throws into the catch below.
                            if (sokei == null) continue;
                            int sokeiNum = int.Parse(sokei);

                            if (colel.Column.Key.StartsWith("HYOTEI_KIJYUN_A"))
                            {
                                colel.Value = SetteiAutoHyoteiLogic.GetSumHyoteiByKantenSokei(
                                    sokeiNum, int.Parse(kijyunA));
                            }
                            if (colel.Column.Key.StartsWith("HYOTEI_KIJYUN_B"))
                            {
                                colel.Value = SetteiAutoHyoteiLogic.GetSumHyoteiByKantenSokei(
                                    sokeiNum, int.Parse(kijyunB));
                            }
                            // C and D are rewritten only when their navi value was passed in.
                            // OnRightNaviChanged passes "" for C below stage 4 and for D unless
                            // the stage is 5.
                            if (colel.Column.Key.StartsWith("HYOTEI_KIJYUN_C") && kijyunC != "")
                            {
                                colel.Value = SetteiAutoHyoteiLogic.GetSumHyoteiByKantenSokei(
                                    sokeiNum, int.Parse(kijyunC));
                            }
                            if (colel.Column.Key.StartsWith("HYOTEI_KIJYUN_D") && kijyunD != "")
                            {
                                colel.Value = SetteiAutoHyoteiLogic.GetSumHyoteiByKantenSokei(
                                    sokeiNum, int.Parse(kijyunD));
                            }

                            // Validation runs on each updated cell. For the last editable
                            // threshold it also copies the value into the closing column, and a
                            // failed check shows its message during the loop.
                            _validHyoteiKijyunInputData(ugdLeft, colel);
                        }
                    }
                }

            }
            catch (Exception exp)
            {
                LoggerWrap.Warning(exp.Message, exp.StackTrace);
            }
        }

        #region イベンドハンドラ
        /// <summary>
        /// 左ナビゲーションの値が変更された時のイベントハンドラ。
        /// </summary>
        private void OnLeftNaviChanged(object sender, EventArgs e)
        {
            if (!IsUnderDevelopmentFunc)
            {
                // Validate prompts to save pending edits before the navi change reloads data.
                Validate();

                // The event args must be a NaviEventArgs, or the cast throws InvalidCastException.
                quateto.Common.Controls.Main.SubBase.NaviEventArgs naviEvent =
                    (quateto.Common.Controls.Main.SubBase.NaviEventArgs)e;

                Validate();
                SetCurrentSettingValues();
                switch (naviEvent.eventCommand)
                {
                    // A class change re-runs the full initialisation and reload, including the
                    // XML, the kanten data and the table.
                    case (int)LEFTNAVI_EVENT_TYPE.CLASS_CHANGE:
                        InitialaizeClassControl();

                        // 各表示データを初期化
                        InitializeLoadData();
                        
                        PreLoadData();
                        SetupGrid();
                        LoadGridData();
                        break;

                    // A kyoka change only rebuilds and rebinds the grid from the _dtAutoHyoteiList
                    // already loaded. InitializeLoadData is not run again.
                    case (int)LEFTNAVI_EVENT_TYPE.KYOKA_CHANGE:
                        PreLoadData();
                        SetupGrid();
                        LoadGridData();
                        break;

                    default:
                        break;
                }
            }

            // The title is refreshed on every left-navi event, even when the branch above is
            // skipped.
            UpdateTitle(
                TitleName,
                MakeTitleInfo(_TitleInfoItems));
        }

        /// <summary>
        /// 右ナビゲーションの値を変更された時のイベントハンドラです。
        /// </summary>
        private void OnRightNaviChanged(object sender, EventArgs e)
        {
            //初期化（★数）に戻すボタン
            int s = ((quateto.Common.Controls.Main.SubBase.NaviEventArgs)e).eventCommand;
            // The two commands are checked with separate ifs. INIT_VALUE resets the thresholds to
            // their defaults and COPY_ALL fills every row from the navi's text boxes.
            if (s == (int)RIGHTNAVI_COMMON_EVENT_TYPE.INIT_VALUE)
            {
                ugdLeft_InitHyoteiKijyunValue(sender, e);
            }

            //一律に設定ボタン
            if (((quateto.Common.Controls.Main.SubBase.NaviEventArgs)e).eventCommand == (int)RIGHTNAVI_SETTEI_EVENT_TYPE.COPY_ALL)
            {
                //評価判定
                var kijyunA = _rightNavi.txbKijyunA.Text;
                var kijyunB = _rightNavi.txbKijyunB.Text;
                // Example: at stage 4, kijyunC holds the C box and kijyunD is "", so
                // _CopyAllHyoteikijyun leaves the D column unchanged.
                var kijyunC = (_CurrentSettingValues.HyoteiStageCd >= 4) ? _rightNavi.txbKijyunC.Text : "";
                var kijyunD = (_CurrentSettingValues.HyoteiStageCd == 5) ? _rightNavi.txbKijyunD.Text : "";

                _CopyAllHyoteikijyun(kijyunA, kijyunB, kijyunC, kijyunD);
            }
        }

        /// <summary>
        /// 本体のサイズが変更されたときに
        /// グリッドを画面と同じサイズに変更します
        /// </summary>
        /// <returns></returns>
        override protected void OnResize(object sender, EventArgs e)
        {
            // Same sizing formula as SetupGrid, so the grid follows pnlSubBody when the control is
            // resized.
            ugdLeft.Height = pnlSubBody.Height - ___BOTTOM_SPACE_OFFSET;
            ugdLeft.Width = pnlSubBody.Width - ___RIGHT_SPACE_OFFSET * 2;
        }

        /// <summary>
        /// 更新ボタンをクリック時に画面下のグリッドを登録する
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void OnUpdateData(object sender, EventArgs e)
        {
            // A save happens only after an edit and a Yes answer. Without an edit the user is told
            // the data is already saved, and the result of SaveData is not checked here.
            if (IsEdit)
            {
                if (ShowYesNoMessage("表示されている評価基準の設定を登録しますか？"))
                {
                    LoggerWrap.Performance(PerformanceEnum.Save,
                        "(DB並列化期待箇所)「評定の設定」の保存開始");

                    SaveData();

                    LoggerWrap.Performance(PerformanceEnum.Save,
                        "(DB並列化期待箇所)「評定の設定」の保存終了");
                }
            }
            else
            {
                ShowNotifyInformationMessage("既に登録済みです");
            }
        }

        /// <summary>
        /// 評定基準を初期値にもどす。
        /// </summary>
        /// <returns></returns>
        private void ugdLeft_InitHyoteiKijyunValue(object sender, EventArgs e)
        {
            try
            {
                //はい・いいえのメッセージボックスを表示
                if (ShowYesNoMessage("表示されている評価基準の設定を初期値に戻しますか？"))
                {
                    UltraGrid grid = ugdLeft;
                    // The defaults hold one value per threshold slot. The slot after the last
                    // editable one is then set equal to it, because the validation logic keeps the
                    // closing column equal to the last editable threshold. Example: at stage 3,
                    // gridInit[2] becomes gridInit[1], so C matches B.
                    int[] gridInit = SetteiAutoHyoteiLogic.GetDefaultHyoteiKijyunByStage(_CurrentSettingValues);
                    if (_CurrentSettingValues.HyoteiStageCd == 3)
                    {
                        gridInit[2] = gridInit[1];
                    }
                    else if (_CurrentSettingValues.HyoteiStageCd == 4)
                    {
                        gridInit[3] = gridInit[2];
                    }
                    else
                    {
                        gridInit[4] = gridInit[3];
                    }

                    foreach (UltraGridRow row in grid.Rows)
                    {
                        // A row whose HYOTEI_SOKEI text is empty or not numeric throws here. The
                        // error is shown and later rows are left unchanged.
                        int sokei = int.Parse(row.Cells["HYOTEI_SOKEI"].Text);

                        foreach (UltraGridCell cell in row.Cells)
                        {
                            // Hidden columns are skipped, so only the visible threshold columns
                            // are overwritten. Each gets GetSumHyoteiByKantenSokei of the row's
                            // total and its default.
                            if (!cell.Column.Hidden && cell.Column.Key.StartsWith("HYOTEI_KIJYUN_A"))
                            {
                                cell.Value = SetteiAutoHyoteiLogic.GetSumHyoteiByKantenSokei(sokei, gridInit[0]);
                            }
                            if (!cell.Column.Hidden && cell.Column.Key.StartsWith("HYOTEI_KIJYUN_B"))
                            {
                                cell.Value = SetteiAutoHyoteiLogic.GetSumHyoteiByKantenSokei(sokei, gridInit[1]);
                            }
                            if (!cell.Column.Hidden && cell.Column.Key.StartsWith("HYOTEI_KIJYUN_C"))
                            {
                                cell.Value = SetteiAutoHyoteiLogic.GetSumHyoteiByKantenSokei(sokei, gridInit[2]);
                            }
                            if (!cell.Column.Hidden && cell.Column.Key.StartsWith("HYOTEI_KIJYUN_D"))
                            {
                                cell.Value = SetteiAutoHyoteiLogic.GetSumHyoteiByKantenSokei(sokei, gridInit[3]);
                            }
                            if (!cell.Column.Hidden && cell.Column.Key.StartsWith("HYOTEI_KIJYUN_E"))
                            {
                                cell.Value = SetteiAutoHyoteiLogic.GetSumHyoteiByKantenSokei(sokei, gridInit[4]);
                            }

                        }
                    }
                    // Set after the reset so that Validate and OnUpdateData treat the reset values
                    // as unsaved.
                    IsEdit = true;
                }
            }
            catch (Exception exp)
            {
                LoggerWrap.Error(exp.Message, exp.StackTrace);
                ShowExceptionMessage(exp);
            }
        }

        /// <summary>
        /// ここに最初のセルをActiveします。
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void ugdLeft_Enter(object sender, EventArgs e)
        {
            try
            {
                UltraGrid grid = ugdLeft;

                // When the grid gets focus with rows but no active cell, the first cell is made
                // active. Errors are logged only.
                if (grid.Rows.Count > 0 && grid.ActiveCell == null)
                {
                    grid.ActiveCell = grid.Rows[0].Cells[0];
                }
            }
            catch (Exception exp)
            {
                LoggerWrap.Error(exp.Message, exp.StackTrace);
            }
        }

        /// <summary>
        /// グリッドのEnterキーの移動方向を決めます。
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void ugd_KeyPress(object sender, KeyPressEventArgs e)
        {
            UltraGrid grid = (UltraGrid)sender;
            // Only the Enter key is handled, and only while a cell is active.
            if (grid.ActiveCell == null) return;

            // Enter
            if (e.KeyChar == '\r')
            {
                try
                {
                    // A valid value moves the cursor on. An invalid one stays in the cell with its
                    // text selected, and the value is assigned back to itself.
                    if (_validHyoteiKijyunInputData(grid, grid.ActiveCell))
                    {
                        _MoveCursor();
                    }
                    else
                    {
                        //編集モードの場合、Escapeキーを入力しても編集内容が保存される様修正(変更)した。
                        grid.ActiveCell.Value = grid.ActiveCell.Value;
                        //入力チェックの時は、仕様として選択状態とする。
                        grid.ActiveCell.SelectAll();
                    }
                }
                catch (Exception exp)
                {
                    LoggerWrap.Error(exp.Message, exp.StackTrace);
                    ShowExceptionMessage(exp);
                }
            }
        }

        /// <summary>
        /// グリッドでキーが押された時の処理を追加
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        /// <returns></returns>
        private void ugd_KeyDown(object sender, System.Windows.Forms.KeyEventArgs e)
        {
        }

        /// <summary>
        /// 次のムーブセルに移動
        /// </summary>
        private void _MoveCursor()
        {
            // グリットをカレント置き換え
            UltraGrid grid = ugdLeft;            

            // 進む方向を設定
            int minRow = 0;
            // The cursor can move over every row, but only over columns whose label is shown and
            // whose key does not start with HEAD_.
            int maxRow = grid.Rows.Count - 1;

            // 一応左のグリット
            int minCol = 0;

            // 見えない項目をカウントして引く
            UltraGridColumn[] cols = GetColumnsCollectionArray(grid.DisplayLayout.Bands[0].Columns);
            UltraGridColumn[] visibleCols = cols
                .Where(q => q.RowLayoutColumnInfo.LabelPosition != LabelPosition.None &&
                    !q.Key.StartsWith("HEAD_"))
                .ToArray();

            int maxCol = visibleCols.Count() - 1;
            // Hidden columns at the end of visibleCols are dropped from the range. Example: six
            // candidates with the last two hidden give maxCol 5 → 4 → 3. Index 0 is never dropped.
            for (int i = maxCol; i > 0; i--)
            {
                if (!visibleCols[i].Hidden)
                {
                    break;
                }
                maxCol--;
            }

            // The direction of the move comes from the user's CursorMove setting, passed on to
            // GetNextMoveCell.
            int cursor_mode = _CurrentSettingValues.CursorMove;

            UltraGridCell activeCell = grid.ActiveCell;

            // セルを移動する
            grid.ActiveCell = GetNextMoveCell(grid,
                minRow, maxRow, minCol, maxCol, cursor_mode);

            // Leaves edit mode on the newly activated cell.
            grid.PerformAction(UltraGridAction.ExitEditMode, false, false);
        }

        private void ugdLeft_CellChange(object sender, CellEventArgs e)
        {
        }

        private void ugdLeft_CellDataError(object sender, CellDataErrorEventArgs e)
        {
            // When a typed value cannot be stored in the cell, the old value is restored and no
            // error event is raised. The cell stays in edit mode.
            e.RestoreOriginalValue = true;
            e.RaiseErrorEvent = false;
            e.StayInEditMode = true;
        }

        /// <summary>
        /// セルの値を表示データに反映
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void ugdLeft_AfterCellUpdate(object sender, CellEventArgs e)
        {
            UltraGrid grid = (UltraGrid)sender;
            string[] hyoteiKijyunGridItems = null;
            // Only the editable thresholds count as an edit. The closing column (C, D or E) is not
            // listed, so its automatic update from validation does not set IsEdit by itself.
            if (_CurrentSettingValues.HyoteiStageCd == 3)
            {
                hyoteiKijyunGridItems = new string[]
                {
                    "HYOTEI_KIJYUN_A",
                    "HYOTEI_KIJYUN_B",
                };
            }
            else if (_CurrentSettingValues.HyoteiStageCd == 4)
            {
                hyoteiKijyunGridItems = new string[]
                {
                    "HYOTEI_KIJYUN_A",
                    "HYOTEI_KIJYUN_B",
                    "HYOTEI_KIJYUN_C",
                };
            }
            else
            {
                hyoteiKijyunGridItems = new string[]
                {
                    "HYOTEI_KIJYUN_A",
                    "HYOTEI_KIJYUN_B",
                    "HYOTEI_KIJYUN_C",
                    "HYOTEI_KIJYUN_D",
                };
            }

            // IsEdit is set only for the listed columns. Other column updates do not mark the
            // screen as changed.
            if (e.Cell.Column.Key != null
                && hyoteiKijyunGridItems.Contains(e.Cell.Column.Key))
            {
                IsEdit = true;
            }
        }

        /// <summary>
        /// 評定基準のセルの入力チェックを行う
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void ugdLeft_BeforeExitEditMode(object sender, BeforeExitEditModeEventArgs e)
        {
            UltraGrid grid = (UltraGrid)sender;
            
            //入力チェック

            if (!_validHyoteiKijyunInputData(grid, grid.ActiveCell))
            {
                grid.ActiveCell.Value = grid.ActiveCell.OriginalValue;
                //入力チェックの時は、仕様として選択状態とする。
                grid.ActiveCell.SelectAll();
                e.Cancel = true;
            }

            return;
        }

        /// <summary>
        /// 自動計算の有無に応じてグリッドの編集可否を切り替える
        /// </summary>
        /// <param name="isAuto"></param>
        private void SetGridActiveOrInActive(bool isAuto)
        {
            var grid = ugdLeft;
            // Only columns whose key starts with HYOTEI, and the KYOKA_NAME column, are changed.
            // With auto-calc off they are all NoEdit. With it on they are editable, except
            // KYOKA_NAME, HYOTEI_SOKEI and the closing column (C at stage 3, D at 4, E otherwise),
            // which are Disabled because validation fills that column.
            foreach (UltraGridColumn col in grid.DisplayLayout.Bands[0].Columns)
            {
                if (col.Key.StartsWith("HYOTEI") || col.Key == "KYOKA_NAME")
                {
                    Activation act = isAuto ? Activation.AllowEdit : Activation.NoEdit;
                    string hyoteiKijyunC = _CurrentSettingValues.HyoteiStageCd == 3 ? "HYOTEI_KIJYUN_C" :
                        _CurrentSettingValues.HyoteiStageCd == 4 ? "HYOTEI_KIJYUN_D" : "HYOTEI_KIJYUN_E";
                    if (isAuto)
                    {
                        if (new string[] { "KYOKA_NAME", "HYOTEI_SOKEI", hyoteiKijyunC }.Contains(col.Key))
                        {
                            act = Activation.Disabled;
                        }
                    }
                    col.CellActivation = act;
                }
            }
        }

        private void ChangeButtonAutoCalc(bool isAuto)
        {
            // Editability changes as soon as the switch is toggled. Turning it on also warns that
            // already-entered grades may be changed by the calculation.
            SetGridActiveOrInActive(isAuto);

            if (isAuto)
            {
                ShowNotifyInformationMessage(
                   "自動計算により、すでに入力された評定が" + Environment.NewLine +
                   "変更されることがありますので、ご注意ください");
            }

            IsEdit = true;
        }

        private void ChangeButtonDispHyotei(bool isFlag)
        {
            // The flag is written straight into _CurrentSettingValues, which SaveData passes to
            // both write calls.
            _CurrentSettingValues.IsDispHyotei = isFlag;
            IsEdit = true;
        }

        /// <summary>
        /// 入力チェックを行う
        /// </summary>
        private bool _validHyoteiKijyunInputData(UltraGrid grid, UltraGridCell cell)
        {
            var index = cell.Row.Index;
            var hyoteiString = new string[] {
                "５","４","３","２","１" };

            // Letters for the current stage. The last letter is the closing column, which the loop
            // below never validates and which mirrors the last editable threshold.
            var hyoteiSyu = _CurrentSettingValues.HyoteiStageCd == 3 ? new string[] { "A", "B", "C" } :
                _CurrentSettingValues.HyoteiStageCd == 4 ? new string[] { "A", "B", "C", "D" } :
                    new string[] { "A", "B", "C", "D", "E" };
            string[] cellKey = cell.Column.Key.Split('_');

            string sokeiCell = grid.Rows[index].Cells["HYOTEI_SOKEI"].Text;
            try
            {
                // Example at stage 3 (A, B, C): A must be greater than B; B, the end one, must be
                // above 0 and below A, and on success C is set to B. Editing B to 25 when A is 20
                // fails with the label at index 5−3+0, "３". Keys that match no letter return true.
                for (int i = 0; i < hyoteiSyu.Length - 1; i++)
                {
                    string fixString = "HYOTEI_KIJYUN_" + hyoteiSyu[i];
                    if (cell.Column.Key.StartsWith(fixString))
                    {
                        bool IsFirst = i == 0;
                        bool IsEnd = i == hyoteiSyu.Length - 2;

                        var cellText = cell.Text;
                        string upString = null;
                        string downString = null;

                        if (cellText != "")
                        {
                            int val = cellText != "" ? int.Parse(cellText) : 0;

                            int numeDown, numeUp;
                            if (IsFirst)
                            {
                                upString = cell.Row.Cells["HYOTEI_KIJYUN_" + hyoteiSyu[i + 1]].Text;
                                if (upString == "")
                                {
                                    // An empty next threshold leaves A unchecked. The loop then
                                    // finds no other matching prefix, so the value is accepted.
                                    continue;
                                }
                                numeUp = int.Parse(upString);

                                if (numeUp >= val)
                                {
                                    // The label index moves the letter position into the
                                    // five-grade list. At stage 5 checking A against B gives index
                                    // 0+1, "４"; at stage 3 it gives 2+1, "２".
                                    ShowNotifyErrorMessage("評定基準" + hyoteiString[(hyoteiString.Length - hyoteiSyu.Length) + (i + 1)] + "よりも大きい値を入力してください");
                                    return false;
                                }
                                return true;
                            }
                            else if (IsEnd)
                            {
                                if (val > 0)
                                {
                                    downString = cell.Row.Cells["HYOTEI_KIJYUN_" + hyoteiSyu[i - 1]].Text;
                                    if (downString != "")
                                    {
                                        numeDown = int.Parse(downString);
                                        if (numeDown <= val)
                                        {
                                            ShowNotifyErrorMessage("評定基準" + hyoteiString[(hyoteiString.Length - hyoteiSyu.Length) + (i - 1)] + "よりも小さい値を入力してください");
                                            return false;
                                        }
                                        else
                                        {
                                            // On success the closing column is overwritten with
                                            // this value, so it always equals the last editable
                                            // threshold.
                                            cell.Row.Cells["HYOTEI_KIJYUN_" + hyoteiSyu[hyoteiSyu.Length - 1]].Value = val;
                                        }
                                        return true;
                                    }
                                    // If the previous threshold is empty, the value is rejected
                                    // with no message.
                                    return false;
                                }
                                else
                                {
                                    ShowNotifyErrorMessage("０よりも大きい値を入力してください");
                                    return false;
                                }
                            }
                            else
                            {
                                // A middle threshold must be smaller than the one before it and
                                // larger than the one after it. If either neighbour is empty the
                                // value is rejected with no message.
                                upString = cell.Row.Cells["HYOTEI_KIJYUN_" + hyoteiSyu[i + 1]].Text;
                                int numeDown2, numeUp2;
                                if (upString != "")
                                {
                                    numeUp2 = int.Parse(upString);
                                    if (numeUp2 >= val)
                                    {
                                        ShowNotifyErrorMessage("評定基準" + hyoteiString[(hyoteiString.Length - hyoteiSyu.Length) + (i + 1)] + "よりも大きい値を入力してください");
                                        return false;
                                    }
                                    else
                                    {
                                        downString = cell.Row.Cells["HYOTEI_KIJYUN_" + hyoteiSyu[i - 1]].Text;
                                        upString = cell.Row.Cells["HYOTEI_KIJYUN_" + hyoteiSyu[i + 1]].Text;

                                        if (downString != "")
                                        {
                                            numeDown2 = int.Parse(downString);
                                            if (numeDown2 <= val)
                                            {
                                                ShowNotifyErrorMessage("評定基準" + hyoteiString[(hyoteiString.Length - hyoteiSyu.Length) + (i - 1)] + "よりも小さい値を入力してください");
                                                return false;
                                            }
                                            else
                                            {
                                                return true;
                                            }
                                        }
                                        return false;
                                    }
                                }
                                return false;
                            }
                        }

                    }
                }
            }
            catch (Exception exp)
            {
                // A neighbour or cell text that will not parse as an integer ends up here, and the
                // value counts as invalid.
                LoggerWrap.Error(exp.Message, exp.StackTrace);
                return false;
            }
            // Reached for an empty cell and for columns that are not thresholds; both count as
            // valid.
            return true;
        }
        #endregion
    }
}
