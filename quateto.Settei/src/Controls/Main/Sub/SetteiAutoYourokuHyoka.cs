/*
 * Provides a WinForms sub-screen for setting how yearly-record evaluations are graded. It pairs a
 * grid bound to a DataTable of per-row criteria with a hosted WPF element that holds an
 * auto-calculation switch and a grading-mode selector. Control flows from the navigation events
 * through a fixed sequence: InitializeLoadData fills _dtAutoHyokaList from the cache and resolves
 * the mode, SetupGrid rebuilds the columns and their activation, and LoadGridData binds the table.
 * Saving writes the table to one database on a background task and the two settings to another on
 * the calling thread, each in its own TransactionScope. The two writers meet at a two-party
 * barrier, and each commits only when both writes report success. Key presses and double clicks
 * limit the criterion column to A, B, C or empty.
 */
using Infragistics.Win.UltraWinGrid;
using System;
using System.ComponentModel;
using System.Data;
using System.Diagnostics;
using System.Linq;
using System.Windows.Forms;
using Infragistics.Win.UltraWinEditors;
using System.Drawing;
using zaltaZo;
using zaltaZo.Base.Extensions;
using zaltaZo.Common.Utils;
using zaltaZo.Data;
using zaltaZo.Data.Enums;
using zaltaZo.Data.Models;
using quateto.Common.Misc;
using quateto.Common.Controls.Main;
using quateto.Common.Controls.Main.Navi;
using quateto.Settei.Reports;
using quateto.Settei.Controls.Main.Navi;
using quateto.Settei.Logics;
using System.Windows.Forms.Integration;
using System.Transactions;
using System.Threading;
using System.Threading.Tasks;

namespace quateto.Settei.Controls.Main.Sub
{
    /// <summary>
    /// 評定の設定
    /// </summary>
    public class SetteiAutoYourokuHyoka : SubHasGridBase
    {

        //画面タイトル
        private const string ___TITLE = "評定の設定";
        private const char ___INDEX_DELIMITER = '_';


        //画面の画面サイズ微調整部分
        /// <summary>
        /// グリッド左開始地点(可変)
        /// </summary>
        private const int ___GRID_LEFT_POSITION = 4;
        /// <summary>
        /// グリッド上開始地点(可変)
        /// </summary>
        private const int ___GRID_TOP_POSITION = 0;
        /// <summary>
        /// 画面右スペース部分DOの数
        /// </summary>
        private const int ___RIGHT_SPACE_OFFSET = 4;
        /// <summary>
        /// 画面下部スペース部分DOの数
        /// </summary>
        private const int ___BOTTOM_SPACE_OFFSET = 1;

        //教務系画面固有のテスト識別コード
        private const int ___TASSEI_TEST_TYPE = 22;


        // 観点GP表示用画面を額で表示するための
        // WPFのElementHost
        private ElementHost _elhContl;

        /// <summary>
        /// WPF content shown inside _elhContl. It raises the auto-calc and mode events that the
        /// constructor subscribes to, and SaveData reads GetStatus and GetABCModeStatus from it, so
        /// those reads, not _CurrentSettingValues, decide what is stored.
        /// </summary>
        private SetteiAutoYourokuHyokaElem _elmAutoYourokuHyoka;
        
         // 右のナビクリック時に呼ばれるイベントを設定（個別に処理するために追加）
        private RightNaviSettei _rightNavi;

        #region プロパティ
        /// <summary>
        /// 観点ｸﾞﾘｯﾄﾞ設定値取得画面に表示するデータ
        /// </summary>
        private DataTable _dtAutoHyokaList;

        #endregion

        /// <summary>
        /// Logic object that loads the table, builds the grid columns and performs both database
        /// writes; the constructor creates it before any other setup.
        /// </summary>
        private SetteiAutoYourokuHyokaLogic SetteiAutoYourokuHyokaLogic;

        /// <summary>
        /// Container created in InitializeComponent and disposed in Dispose when disposing is true.
        /// </summary>
        private System.ComponentModel.IContainer components;

        /// <summary>
        /// Compared with TransitionsPageName when the stored mode is None. A match selects ABC
        /// mode, and any other page name selects ACount mode.
        /// </summary>
        private const string ABCModePageName = "HyokaGakusyuYourokuItiran";
        /// <summary>
        /// コンストラクタ
        /// </summary>
        /// <param name="uctlLeftNavi"></param>
        /// <param name="uctlRightNavi"></param>
        public SetteiAutoYourokuHyoka(LeftNavi uctlLeftNavi, RightNaviSettei uctlRightNavi)
        {
            // The logic must exist before InitializeLoadData or SetupGrid run, and the navigation
            // events that call them are wired below.
            SetteiAutoYourokuHyokaLogic = new SetteiAutoYourokuHyokaLogic(BLCLSID.SetteiAutoYourokuHyokaLogic);
            InitializeComponent();

            // This call creates _elmAutoYourokuHyoka, so it must run before the two WPF event
            // subscriptions at the end of the constructor, which would otherwise dereference null.
            InitializeCustomComponent();

            this._useCacheModeType = CACHE_MODE_TYPE.CONFIG;
            this.IsUnderDevelopmentFunc = false;

            // TitleName is the text passed to UpdateTitle in InitializeControl and
            // OnLeftNaviChanged.
            this.TitleName = "要録評価の設定";

            _leftNavi = uctlLeftNavi;
            _rightNavi = uctlRightNavi;
            _rightNavi.subPageCode = 0;

            #region イベント設定
            // RemoveEventHandler detaches Resize, LeftNaviChanged and UpdateData. RightNaviChanged
            // and the grid and WPF handlers added here stay attached.
            this.Resize += OnResize;
            this.LeftNaviChanged += OnLeftNaviChanged;
            this.RightNaviChanged += OnRightNaviChanged;
            this.UpdateData += OnUpdateData;

            ugdLeft.Enter += ugdLeft_Enter;
            ugdLeft.KeyPress += ugd_KeyPress;
            ugdLeft.KeyDown += ugd_KeyDown;
            ugdLeft.DoubleClickCell += ugd_DoubleClickCell;
            ugdLeft.AfterCellUpdate += ugdLeft_AfterCellUpdate;

            ugdLeft.CellChange += ugdLeft_CellChange;
            ugdLeft.CellDataError += ugdLeft_CellDataError;
            ugdLeft.BeforeExitEditMode += ugdLeft_BeforeExitEditMode;
            // Toggling the WPF controls goes to ChangeButtonAutoCalc or ChangeButtonMode, which
            // change _CurrentSettingValues and set IsEdit.
            _elmAutoYourokuHyoka.GakusyuAutoCalcHyoteiEventHandler += ChangeButtonAutoCalc;
            _elmAutoYourokuHyoka.GakusyuModeHyoteiEventHandler += ChangeButtonMode;
            #endregion
        }

        /// <summary>
        /// カスタムコンポ－ネントのイニシャライズ
        /// </summary>
        private void InitializeCustomComponent()
        {
            // 額に収める部品のインスタンス化
            _elmAutoYourokuHyoka = new SetteiAutoYourokuHyokaElem();

            // 額となるElementHostのインスタンス化
            _elhContl = new ElementHost();

            // 余りものの部分はとりあえず
            // WinForm部分に敷き詰める
            this._elhContl.Font = new Font("MS Pゴシック", 8, FontStyle.Bold );
            // Fill docking makes the host take the whole of pnlSubControl, whose height is fixed
            // to 198 a few lines below.
            this._elhContl.Dock = DockStyle.Fill;

            // 敷き詰めて部分のてんこ盛り☆
            this._elhContl.Child = _elmAutoYourokuHyoka;

            // The height change and the Add run between SuspendLayout and ResumeLayout so layout
            // is worked out once. ResumeLayout(false) does not force an immediate layout pass.
            this.pnlSubControl.SuspendLayout();
            //WPF部分を小さく作っているためWPFから呼び出せなかった
            pnlSubControl.Height = 198;

            
            this.pnlSubControl.Controls.Add(this._elhContl);

            this.pnlSubControl.ResumeLayout(false);
        }

        /// <summary>
        /// Detaches the handlers on this control itself. Handlers on the navi, grid and WPF element
        /// are left in place.
        /// </summary>
        public override void RemoveEventHandler()
        {
            this.Resize -= OnResize;
            this.LeftNaviChanged -= OnLeftNaviChanged;
            this.UpdateData -= OnUpdateData;
        }


        /// <summary>
        /// 画面の表示に関する初期設定を行う
        /// </summary>
        /// <remarks>コントロールの表示前に一度だけ実行するメソッド</remarks>
        public override void InitializeControl()
        {
            // Failures are logged and shown to the user, not rethrown, so the caller continues
            // with whatever state was already set.
            try
            {
                pnlSubControl.Visible = true;
				// Docking is turned off because SetupGrid and OnResize place and size ugdLeft by
				// hand.
				ugdLeft.Dock = ugdRight.Dock = DockStyle.None;

                //① システム・制御に関する情報を初期化する
                this.InterruptMode = false;

                //⑤ 現在の状態を表す情報を初期化する
                this.SetCurrentSettingValues();
                // Assigned after SetCurrentSettingValues so the value applies to the freshly set
                // values and is not replaced by that call.
                this._CurrentSettingValues.TestOtherCd = 1;   //基本的な分類コード

                //⑥ タイトル表示に関する情報を初期化する
                this._TitleInfoItems = new int[] { 1 };

                // The single title info item {1} is turned into title text by MakeTitleInfo.
                // OnLeftNaviChanged repeats this call after each navi change.
                this.UpdateTitle(TitleName, this.MakeTitleInfo(this._TitleInfoItems));
            }
            catch (Exception ex)
            {
                LoggerWrap.Error(ex.Message, ex.StackTrace);
                this.ShowExceptionMessage(ex);
            }
        }


        /// <summary>
        /// 該当コントロールに対応する左ナビゲータの初期化を行う　
        /// </summary>
        /// <remarks>
        /// このメソッドは派生クラスによってオーバーライド可能。
        /// 意図したサブ画面(コントロール)生成時に常に呼び出されるメソッド</remarks>
        public override void InitializeLeftNavi()
        {
            // The constructor sets IsUnderDevelopmentFunc to false, so this block runs for this
            // screen.
            if (!IsUnderDevelopmentFunc)
            {
                //一時的な左ナビの動作中断フラグを上げる
                _leftNavi.suspendMode = true;

                // The base initialization and the visibility changes below all happen while the
                // navi's suspendMode flag is raised. The flag is lowered again at the end.
                base.InitializeLeftNavi();

                //通常の設定
                _leftNavi.grdClass.Visibility = System.Windows.Visibility.Visible;
                // Class and subject lists are shown here. InterruptModeNaviSetting collapses the
                // same two lists.
                _leftNavi.grdKyoka.Visibility = System.Windows.Visibility.Visible;

                _leftNavi.EnableKyokaListBox();
                _leftNavi.HasNenkanGakkiListBox(false);

                //一時的な左ナビの動作中断フラグを下げる
                _leftNavi.suspendMode = false;
            }
        }

        /// <summary>
        /// 該当コントロールに対応する右ナビゲータの初期化を行う　
        /// </summary>
        /// <remarks>
        /// このメソッドは派生クラスによってオーバーライド可能。
        /// 意図したサブ画面(コントロール)生成時に常に呼び出されるメソッド</remarks>
        public override void InitializeRightNavi()
        {
            if (!IsUnderDevelopmentFunc)
            {
                //一時的な右ナビの動作中断フラグを上げる
                _rightNavi.suspendMode = true;

                // Shows save, grid control and the initial-value button, and hides the
                // evaluation-criteria function. OnRightNaviChanged answers the INIT_VALUE command
                // by resetting the table.
                _rightNavi.fncSave.Visibility = System.Windows.Visibility.Visible;
                _rightNavi.fncGridControl.Visibility = System.Windows.Visibility.Visible;
                _rightNavi.btnInitializeValue.Visibility = System.Windows.Visibility.Visible;

                _rightNavi.fncHyokaKijyun.Visibility = System.Windows.Visibility.Collapsed;

                //一時的な右ナビの動作中断フラグを下げる
                _rightNavi.suspendMode = false;
            }
        }


        /// <summary>
        /// 中断モードの左ナビ、右ナビの設定
        /// </summary>
        /// <remarks>新規作成時の値と同じパターンでしか使用できない</remarks>
        public override void InterruptModeNaviSetting()
        {
            // Interrupt mode collapses the same class and subject lists that InitializeLeftNavi
            // makes visible.
            _leftNavi.grdClass.Visibility = System.Windows.Visibility.Collapsed;
            _leftNavi.grdKyoka.Visibility = System.Windows.Visibility.Collapsed;
        }


        /// <summary>
        /// 初期化処理(学級コードを変更したときにも行う処理)
        /// </summary>
        public override void InitialaizeClassControl()
        {
            // The calls go to the base implementations, not to this class's overrides. The panel,
            // title and navi visibility settings made by the overrides are therefore not reapplied
            // on a class change.
            try
            {
                //  コントロールの初期化
                base.InitializeControl();

                //  左ナビの初期化
                base.InitializeLeftNavi();

                //  右ナビの初期化
                base.InitializeRightNavi();
            }
            catch (Exception ex)
            {
                LoggerWrap.Error(ex.Message, ex.StackTrace);
                this.ShowExceptionMessage(ex);
            }
        }

        /// <summary>
        /// 自動評定取込の初期化を行う
        /// </summary>
        protected override void InitializeLoadData()
        {
            try
            {

                //自動評定取込リスト
                _CurrentSettingValues.TransitionsPageName=this._quatetoCache.AppConfigInfo.TransitionsPageName;
                // Replaces the table with one built from the cached criteria data for the current
                // settings. The grid keeps showing the old table until LoadGridData binds the new
                // one.
                this._dtAutoHyokaList = this.SetteiAutoYourokuHyokaLogic
                                                .GetAutoYourokuHyoukaDataOfGakunen(this.GetCacheOfYourokuHyokakijyunData
                                                                                  , this._CurrentSettingValues);

                //自動評定取込設定
                this._elmAutoYourokuHyoka.SetData(this._CurrentSettingValues.IsAutoYourokuHyoka);
                // Example: with the mode at None and TransitionsPageName equal to ABCModePageName,
                // ABC's ModeNo is stored; with any other name, ACount's is stored. A mode that is
                // already set is kept.
                if(_CurrentSettingValues.YourokuHyokaMode == YourokuHyokaModeEnum.None.ModeNo)
                {
                    _CurrentSettingValues.YourokuHyokaMode = this._CurrentSettingValues.TransitionsPageName.Equals(ABCModePageName) 
                                                ? YourokuHyokaModeEnum.ABC.ModeNo 
                                                : YourokuHyokaModeEnum.ACount.ModeNo;
                }
                // The WPF element is given the resolved mode, so it never receives None from this
                // path.
                this._elmAutoYourokuHyoka.SetABCModeData(_CurrentSettingValues.YourokuHyokaMode);
            }
            catch (Exception ex)
            {
                LoggerWrap.Error(ex.Message, ex.StackTrace);
                this.ShowExceptionMessage(ex);
            }
        }

        /// <summary>
        /// グリッド初期化前準備
        /// </summary>
        /// <remarks>
        /// グリッド上のドロップダウンリストの初期化を実施するため
        /// InitializeGrid()の前にこのメソッドを実行する</remarks>
        protected override void PreLoadData()
        {

        }

        /// <summary>
        /// グリッドデータの初期化
        /// </summary>
        protected void InitializeGridData()
        {

        }

        /// <summary>
        /// グリッドの初期化を行う
        /// </summary>
        protected override UltraGrid[] FormGrids
        {
            // The override hands both grids to the base class, though SetupGrid hides ugdRight.
            get
            {
                // A new array is built on every read.
                return new UltraGrid[] { ugdLeft, ugdRight };
            }
        }

        /// <summary>
        /// グリッドの初期化を行う
        /// </summary>
        protected override void SetupGrid()
        {
            //表示側の1個は表示をOFFにする
            ugdRight.Visible = false;

            //グリッドのリセット
            base.SetupGrid();
            // Both grids are unbound after the base reset, so columns are added to an empty band.
            // LoadGridData must be called afterwards to show data.
            this.ugdLeft.DataSource = null;
            this.ugdRight.DataSource = null;

            //グリッドのスケールを設定
            this.SetteiAutoYourokuHyokaLogic.SetScaleOfGrid(this._CurrentSettingValues);


            //行レイアウトの設定
            UltraGridBand band = ugdLeft.DisplayLayout.Bands[0];
            // ColumnLayout style lets AddDataColumnLeft place columns through their row-layout
            // info; _MoveCursor reads that info through LabelPosition.
            band.RowLayoutStyle = RowLayoutStyle.ColumnLayout;

            //列の項目の追加
            this.SetteiAutoYourokuHyokaLogic.AddDataColumnLeft(band, null, false, false, this._CurrentSettingValues);
            //空行の行を表示しない
            this.ugdLeft.DisplayLayout.EmptyRowSettings.ShowEmptyRows = false;

            //アクティブセルをトランスパレントにしてフォンではなく枠線の色を変更する。
            this.ugdLeft.DisplayLayout.Override.ActiveAppearancesEnabled = Infragistics.Win.DefaultableBoolean.False;
            // With active appearances off and a transparent active row, the active row gets no
            // highlight fill.
            this.ugdLeft.DisplayLayout.Override.ActiveRowAppearance.BackColor = Color.Transparent;

            //表示位置の変更(より細かい表示位置変更はOnResizeイベント内で実施)
            this.ugdLeft.Left = ___GRID_LEFT_POSITION;
            // パネルｺﾝﾄﾛｰﾙから少し上にずらして表示を合わせる
            this.ugdLeft.Top = ___GRID_TOP_POSITION;
            // Uses the same formulas as OnResize: height is body height minus 1, and width is body
            // width minus twice 4. Example: an 800-pixel-wide body gives a 792-pixel grid.
            this.ugdLeft.Height = this.pnlSubBody.Height - ___BOTTOM_SPACE_OFFSET;
            this.ugdLeft.Width = this.pnlSubBody.Width - (___RIGHT_SPACE_OFFSET * 2);

            // Runs last because it walks the columns that AddDataColumnLeft has just added, using
            // the current auto-calc flag.
            setGridActiveOrInActive(_CurrentSettingValues.IsAutoYourokuHyoka);
        }

        /// <summary>
        /// グリッドデータのデータソース再設定を行う
        /// </summary>
        protected override bool LoadGridData()
        {
            // Each call wraps whatever object _dtAutoHyokaList currently refers to in a new
            // BindingSource. Any code that swaps the table must call this again, or the grid keeps
            // editing the old table.
            try
            {
                this.ugdLeft.DataSource = new BindingSource(this._dtAutoHyokaList, null);
            }
            catch (Exception ex)
            {
                LoggerWrap.Error(ex.Message, ex.StackTrace);
                throw new ApplicationException("教科書会社選択リストの初期化に失敗しました。", ex);
            }
            return true;
        }


        #region データの操作

        /// <summary>
        /// データを保存する
        /// </summary>
        protected override bool SaveData()
        {
            // The parameterless overload passes true. The retry branches inside SaveData(bool)
            // call this overload, so every retry passes true.
            return this.SaveData(true);
        }

        /// <summary>
        /// データを保存する
        /// </summary>
        protected override bool SaveData(bool messageDisp)
        {
            bool retValue = false;
            // finishDBCnt and lockObj form the rendezvous state that both writers share through
            // NotifyOrWaitOther. The result flags and error states are captured by the task's
            // lambda and read after it finishes.
            uint finishDBCnt = 0;
            bool tsuchiDBResult = false;
            bool configDBResult = false;
            CONNECT_ERR tsuchiErrState = CONNECT_ERR.NONE;
            CONNECT_ERR connectErr=CONNECT_ERR.NONE;

            // A new lock object is made on each call, so a recursive retry never shares a barrier
            // with the attempt that started it.
            object lockObj = new object();
            try
            {

                // _ValidateSaveData always returns true and also sets the cache's IsValidate to
                // true.
                if (this._ValidateSaveData())
                {
                    //① 設定確定する値（グリッド等）を確定する処理
                    this.PreSaveData();
                    // Clearing the active cell ends editing, so a value still being typed reaches
                    // the bound table before the table is written.
                    PreSave();

                    //② トランザクション開始
                    var tsuchiTask = Task.Factory.StartNew(() =>
                    {
                        try
                        {
                            //② トランザクション開始
                            using (TransactionScope ts = new TransactionScope())
                            {

                                #region ③ データの操作処理

                                //③ データの操作処理
                                //新規登録パターン
                                //③-1 該当年度のチェック情報を登録する
                                try
                                {
                                    _dcOfTsuchi.Connect(true);
                                    // tsuchiDBResult becomes true only when the logic reports
                                    // success. Any exception skips the assignment and still
                                    // reaches the rendezvous in the finally block.
                                    if (this.SetteiAutoYourokuHyokaLogic.SetAutoYourokuHyokaData(_dcOfTsuchi, this._dtAutoHyokaList, this._CurrentSettingValues))
                                    {
                                        tsuchiDBResult = true;
                                    }
                                }
                                finally
                                {
                                    // Called in finally so the counter reaches 2 even when the
                                    // write throws. Otherwise the other writer would wait at the
                                    // barrier indefinitely.
                                    NotifyOrWaitOther(ref finishDBCnt, ref lockObj);
                                }
                                #endregion
                                
                                //トランザクションのコミット
                                if (tsuchiDBResult && configDBResult)
                                {
                                    base.doCommit(ts);

                                    // キャッシュ情報の更新
                                    int classCd = this._CurrentSettingValues.ClassCd;
                                    // _dcOfConfig is still connected at this point because the
                                    // main thread stays inside its scope at tsuchiTask.Wait()
                                    // until this task ends, and it disconnects only after that.
                                    this._quatetoCache.AppConfigInfo.SetDataSource(this.SetteiAutoYourokuHyokaLogic.GetCaheDataOfConfigInfo(_dcOfConfig));
                                    this._quatetoCache.AppRecodeData.YourokuHyokakijyunData = this.SetteiAutoYourokuHyokaLogic.GetCaheDataByClassOfYourokuHyokakijyun(_dcOfTsuchi, classCd);
                                    // The settings are refreshed first so the table rebuilt on the
                                    // next line is built from the updated cache. The grid stays
                                    // bound to the old table until LoadGridData runs after
                                    // success.
                                    base.SetCurrentSettingValues();
                                    this._dtAutoHyokaList = this.SetteiAutoYourokuHyokaLogic.GetAutoYourokuHyoukaDataOfGakunen(this.GetCacheOfYourokuHyokakijyunData, this._CurrentSettingValues);
                                }
                            }
                        }
                        finally
                        {
                            // The connection error is recorded before disconnecting. The main
                            // thread reads it after Wait returns, to choose the retry message.
                            tsuchiErrState = _dcOfTsuchi.ConectionErr;
                            if (_dcOfTsuchi.IsOpen())
                            {
                                _dcOfTsuchi.DisConnect();
                            }
                        }
                    });

                    try
                    {
                        // RequiresNew gives the settings write a transaction of its own, separate
                        // from the one opened inside the task.
                        using (TransactionScope ts = new TransactionScope(TransactionScopeOption.RequiresNew))
                        {
                            #region ③ データの操作処理

                            //③ データの操作処理
                            //新規登録パターン
                            //③-1 該当年度のチェック情報を登録する
                            try
                            {
                                _dcOfConfig.Connect(true);
                                // The non-short-circuit & makes both settings writes run even when
                                // the first returns false; configDBResult is true only if both
                                // succeed.
                                if (this.SetteiAutoYourokuHyokaLogic.SetAutoYourokuHyokaSetting(_dcOfConfig, this._elmAutoYourokuHyoka.GetStatus(), this._CurrentSettingValues) & 
                                    this.SetteiAutoYourokuHyokaLogic.SetModeYourokuHyokaSetting(_dcOfConfig,this._elmAutoYourokuHyoka.GetABCModeStatus(),this._CurrentSettingValues))
                                {
                                     configDBResult = true;
                                }
                            }
                            finally
                            {
                                // Same barrier as in the task. Whichever writer arrives second
                                // releases the one waiting.
                                NotifyOrWaitOther(ref finishDBCnt, ref lockObj);
                            }
                            #endregion

                            // Waiting here keeps this scope and _dcOfConfig open while the task
                            // refreshes the cache. If the task faulted, Wait throws an
                            // AggregateException, which the catch below only logs.
                            tsuchiTask.Wait();

                            //トランザクションのコミット
                            if (tsuchiDBResult && configDBResult)
                            {
                                base.doCommit(ts);
                            }
                        }
                    }
                    catch (Exception ex)
                    {
                        // Exceptions are only logged. The flags and error states then decide the
                        // outcome below.
                        LoggerWrap.Error(ex.Message, ex.StackTrace);
                    }
                    finally{
                        // The error state is captured before disconnecting so the UNFOUND_DB and
                        // EXCLUSION_DB checks below can use it.
                        connectErr = _dcOfConfig.ConectionErr;
                        if (_dcOfConfig.IsOpen())
                        {
                            _dcOfConfig.DisConnect();
                        }
                    }

                    //更新成功時
                    if (tsuchiDBResult && configDBResult)
                    {
                        // After success the grid is rebound to the table rebuilt in the task.
                        this._quatetoCache.IsValidate = true;
                        // The grid is bound again to the table rebuilt after the commit, so later
                        // edits reach the table that is saved.
                        this.LoadGridData();
                        retValue = true;
                    }
                    else if (connectErr == CONNECT_ERR.UNFOUND_DB || tsuchiErrState == CONNECT_ERR.UNFOUND_DB)
                    {
                        if (DbLockUtil.RetryMessage(CONNECT_ERR.UNFOUND_DB))
                        {
                            retValue = this.SaveData();//保存再帰処理
                        }
                    }
                    else if (connectErr == CONNECT_ERR.EXCLUSION_DB || tsuchiErrState == CONNECT_ERR.EXCLUSION_DB)
                    {
                        if (DbLockUtil.RetryMessage(CONNECT_ERR.EXCLUSION_DB))
                        {
                            retValue = this.SaveData();//保存再帰処理
                        }
                    }
                    else
                    {
                        // Every other failure falls here, including a logic method that returned
                        // false with no connection error. It gets the UNKNOWN_CAUSE_DB prompt.
                        if (DbLockUtil.RetryMessage(CONNECT_ERR.UNKNOWN_CAUSE_DB)) //データ変更確認ライン
                        {
                            retValue = this.SaveData();//保存再帰処理
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                // Failures outside the inner handlers, such as in PreSaveData, are logged as
                // warnings, and the save reports false.
                LoggerWrap.Warning(ex.Message, ex.StackTrace);
                retValue = false;
            }

            return retValue;
        }

        /// <summary>
        /// Two-party barrier. The first caller raises the count to 1 and waits on the monitor,
        /// which releases the lock while it waits. The second caller raises the count to 2 and
        /// wakes the waiter with PulseAll. With only one caller, that caller waits indefinitely.
        /// </summary>
        protected static void NotifyOrWaitOther(ref uint cnt, ref object locker)
        {
            Monitor.Enter(locker);

            cnt++;
            // The threshold 2 matches the two database writes in SaveData.
            if (cnt < 2)
            {
                // データベース処理が未完了の為、待機状態へ移行
                Monitor.Wait(locker);
            }
            else
            {
                // 他データベース処理が待機状態のため解除する
                Monitor.PulseAll(locker);
            }
            Monitor.Exit(locker);
        }

        /// <summary>
        /// Ends any active cell edit on ugdLeft; failures are logged as warnings only.
        /// </summary>
        public void PreSave()
        {
            try
            {
                // アクティブセルを修了
                ugdLeft.ActiveCell = null;
            }
            catch (Exception ex)
            {
                LoggerWrap.Warning(ex.Message, ex.StackTrace);
            }
        }

        /// <summary>
        /// サブ画面イベント:画面情報の破棄
        /// </summary>
        /// <returns></returns>
        /// <remarks>一定のルールの元、エラーを表示します</remarks>
        public override bool Validate()
        {
            // Returns true on every path that does not throw. With unsaved edits, Yes saves
            // without messages and sets IsValidate to false if the save fails; No discards the
            // edits by clearing IsEdit. Exceptions are logged and rethrown.
            try
            {
                if (this.IsEdit)
                {
                    if (this.ShowYesNoMessage("まだ変更された評定基準の設定は登録されておりません。登録しますか？"))
                    {
                        if (!SaveData(false))
                        {
                            this._quatetoCache.IsValidate = false;
                        }
                    }
                    else
                    {
                        this._quatetoCache.IsValidate = true;
                        this.IsEdit = false;
                    }
                }
                return true;
            }
            catch (Exception ex)
            {
                LoggerWrap.Error(ex.Message, ex.StackTrace);
                throw;
            }
        }

        /// <summary>
        /// 保存時の入力チェックを実施する
        /// </summary>
        /// <returns></returns>
        /// <remarks>一定のルールの元、エラーを表示します</remarks>
        private bool _ValidateSaveData()
        {
            // retValue is never changed, so IsValidate is set to true and true is returned.
            bool retValue = true;
            try
            {

            }
            finally
            {
                this._quatetoCache.IsValidate = retValue;
            }
            return retValue;
        }
        #endregion

        #region 共通内部メソッド

        /// <summary>
        /// 変更確認チェック
        /// </summary>
        /// <param name="msg"></param>
        /// <param name="defaultAns"></param>
        /// <returns></returns>
        protected bool CheckChangeGridData(string msg, bool defaultAns)
        {
            // IsDirtyGridData returns false, so no prompt appears and the method returns true. An
            // empty msg selects the built-in prompt; any other text would be shown as given.
            bool ans = true;

            try
            {
                // 変更がある場合、ユーザーに問い合わせする
                if (IsDirtyGridData())
                {
                    string str = string.Empty;
                    if (object.Equals(msg, string.Empty))
                    {
                        str = "まだ登録していない単元情報が存在します。登録しますか？";
                    }
                    else
                    {
                        str = msg;
                    }

                    ans = this.ShowYesNoMessage(str);
                }
            }
            catch (Exception ex)
            {
                LoggerWrap.Error(ex.Message, ex.StackTrace);
                throw new System.ApplicationException("リストの選択に失敗しました。", ex);
            }
            return ans;
        }


        /// <summary>
        /// グリッドデータが変更されているかどうか判定する
        /// </summary>
        /// <returns>true：変更あり、false：変更なし</returns>
        /// <remarks>このメソッドは、派生クラスによってオーバーライド可能</remarks>
        private bool IsDirtyGridData()
        {
            try
            {
                // Reports no change in every case, so CheckChangeGridData never prompts.
                return false;
            }
            catch (Exception ex)
            {
                LoggerWrap.Error(ex.Message, ex.StackTrace);
                throw new System.ApplicationException("変更確認チェックの処理に失敗しました。", ex);
            }
        }

        /// <summary>
        /// 現在の単元がDB登録済みかどうかチェックする
        /// </summary>
        /// <returns>true：登録済、false：未登録</returns>
        protected bool IsRegisteredHyokakijyunData()
        {
            // Reports the current data as registered in every case.
            return true;
        }

        /// <summary>
        /// 画面上部の左ナビの科目が存在しているかのチェック
        /// </summary>
        /// <returns>false:存在する　true:存在しない</returns>
        protected bool CheckLeftNaviSelectedValue()
        {
            try
            {
                bool retValue = false;

                // True only when all four codes are empty according to IsEmptyValue. Example: a
                // selected class with no subject still gives false.
                if (IsEmptyValue(_classCd) && IsEmptyValue(_gakunenCd) && IsEmptyValue(_gakkiCd) && IsEmptyValue(_kyokaCd))
                {
                    retValue = true;
                }

                return retValue;

            }
            catch (Exception ex)
            {
                LoggerWrap.Error(ex.Message, ex.StackTrace);
                throw new System.ApplicationException("", ex);
            }
        }

        /// <summary>
        /// 単元データを選択する際に、現在選択しているデータのパラメータ値を設定する
        /// </summary>
        private void SetSelectItemValue()
        {
            try
            {
                // Copies the current navi selection into the fields that
                // CheckLeftNaviSelectedValue tests.
                _classCd = GetClassCd;      //学級
                _gakunenCd = GetGakunenCd;  //学年
                _gakkiCd = GetGakkiCd;      //学期
                _kyokaCd = GetKyokaCd;      //教科
            }
            catch (Exception ex)
            {
                LoggerWrap.Error(ex.Message, ex.StackTrace);
                throw new System.ApplicationException("単元ﾃﾞｰﾀの取得に失敗しました。", ex);
            }
        }


        /// <summary>
        ///   グリッド上の評定基準値Aと評定基準値Bを
        ///   カンマ区切りで指定された値(kijyunA,kijyunB)に差し替える
        /// </summary>
        /// <param name="kijyunA">A評定の基準値</param>
        /// <param name="kijyunB">B評定の基準値</param>
        private void _CopyAllHyoteikijyun(string kijyunA, string kijyunB)
        {
            try
            {
                // Visits every cell of every row. For columns whose key starts with
                // HYOTEI_KIJYUN_A or HYOTEI_KIJYUN_B, it recomputes the value from the row's
                // HYOTEI_SOKEI total and the parsed kijyunA or kijyunB.
                foreach (UltraGridRow row in this.ugdLeft.Rows)
                {
                    foreach (UltraGridCell cell in row.Cells)
                    {
                        if (cell.Column.Key.StartsWith("HYOTEI_KIJYUN_A") || cell.Column.Key.StartsWith("HYOTEI_KIJYUN_B"))
                        {
                            var sokeiString = row.Cells["HYOTEI_SOKEI"].Text;
                            if (sokeiString != null)
                            {
                                // A total that is empty or not numeric makes int.Parse throw. The
                                // catch below then ends the whole loop, so later rows keep their
                                // old values.
                                var sokei = int.Parse(sokeiString);

                                if (cell.Column.Key.StartsWith("HYOTEI_KIJYUN_A"))
                                {
                                    cell.Value = SetteiAutoYourokuHyokaLogic.GetSumHyoteiByKantenSokei(sokei, int.Parse(kijyunA));
                                }
                                else
                                {
                                    cell.Value = SetteiAutoYourokuHyokaLogic.GetSumHyoteiByKantenSokei(sokei, int.Parse(kijyunB));
                                }

                                // The check's result is ignored, and the check returns true in
                                // every case.
                                this._validHyoteiKijyunInputData(this.ugdLeft, cell);
                            }
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                LoggerWrap.Warning(ex.Message, ex.StackTrace);
            }
        }
        #endregion

        #region イベント

        /// <summary>
        /// 左ナビゲータ変更時のイベント
        /// </summary>
        private void OnLeftNaviChanged(object sender,EventArgs e)
        {
            // Inside the block, Validate offers to save pending edits before the navi change, and
            // the settings are refreshed before the screen is rebuilt. The title is updated
            // whether or not the block runs.
            if (!IsUnderDevelopmentFunc)
            {
                Validate();

				// The cast throws if the event carries any other EventArgs type.
				NaviEventArgs p = (NaviEventArgs)e;

                Validate();

                // Settings are refreshed before the rebuild so the reload and columns use the new
                // selection.
                SetCurrentSettingValues();

                switch (p.eventCommand)
                {
                    // Full rebuild for a new class. Navi reset, table reload and mode resolution,
                    // column setup, then binding. SetupGrid must come before LoadGridData because
                    // it clears DataSource.
                    case (int)LEFTNAVI_EVENT_TYPE.CLASS_CHANGE:
                        {
                            this.InitialaizeClassControl();
                            this.InitializeLoadData();
                            this.PreLoadData();
                            this.SetupGrid();
                            this.LoadGridData();
                            break;
                        }
                    // A subject change rebuilds the columns and rebinds the existing
                    // _dtAutoHyokaList without reloading it from the cache.
                    case (int)LEFTNAVI_EVENT_TYPE.KYOKA_CHANGE:
                        {
                            this.PreLoadData();
                            this.SetupGrid();
                            this.LoadGridData();
                            break;
                        }
                    // Other commands leave the grid as it is and only refresh the title.
                    default:
                        break;
                }
            }

            //変更された場合はラベルを更新(年度・学期・学年が変更された場合）
            this.UpdateTitle(TitleName, this.MakeTitleInfo(this._TitleInfoItems));
        }

        /// <summary>
        /// 右ナビゲータの任意のボタンがクリックされた時のイベント
        /// </summary>
        private void OnRightNaviChanged(object sender, EventArgs e)
        {
            // Only INIT_VALUE is handled; other right-navi commands are ignored here.
            NaviEventArgs p = (NaviEventArgs)e;
            switch (p.eventCommand)
            {
                case (int)RIGHTNAVI_COMMON_EVENT_TYPE.INIT_VALUE:
                    this.ugdLeft_InitYourokuHyoukaKijyunValue(sender, e);
                    break;
            }
        }

        /// <summary>
        /// 画面リサイズ時のイベント
        /// </summary>
        protected override void OnResize(object sender, EventArgs e)
        {
            // Same sizing as SetupGrid, so the grid keeps its 1-pixel bottom and 8-pixel total
            // horizontal margins inside pnlSubBody.
            this.ugdLeft.Height  = this.pnlSubBody.Height - ___BOTTOM_SPACE_OFFSET;
            this.ugdLeft.Width = this.pnlSubBody.Width - (___RIGHT_SPACE_OFFSET * 2);
        }

        /// <summary>
        /// 更新ボタン押下時の処理
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void OnUpdateData(object sender, EventArgs e)
        {
            // 変更がある場合問い合わせ
            if (this.IsEdit)
            {
                // データ更新の確認メッセージ
                if (this.ShowYesNoMessage("表示されている評価基準の設定を登録しますか？"))
                {
                    // The save result is discarded. Failures are handled inside SaveData through
                    // its retry prompts.
                    this.SaveData();
                }
            }
            else
            {
                // Shown when nothing has been edited since the flag was last cleared.
                this.ShowNotifyInformationMessage("既に登録済みです");
            }
        }

        /// <summary>
        ///   確認の上、要録の評価基準の設定を初期値に戻す
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void ugdLeft_InitYourokuHyoukaKijyunValue(object sender, EventArgs e)
        {
            // After confirmation, the table is replaced with the logic's defaults and marked as
            // edited. Nothing is written to the database until the user saves.
            try
            {
                if (this.ShowYesNoMessage("表示されている要録の評価基準の設定を初期値に戻しますか？"))
                {
                    //個別設定値クリア
                    this._dtAutoHyokaList = this.SetteiAutoYourokuHyokaLogic.GetInitAutoYourokuHyoukaData(this._CurrentSettingValues);
                    // Rebinding is needed because the table is a new object.
                    this.LoadGridData();
                    this.IsEdit = true;
                }
            }
            catch (Exception ex)
            {
                LoggerWrap.Error(ex.Message, ex.StackTrace);
                this.ShowExceptionMessage(ex);
            }
        }

        /// <summary>
        /// グリッド左にFOCUSが移った時のイベント
        /// </summary>
        /// <remarks>グリッドに最初に入った時は、アクティブセルが無いので作成して設定</remarks>
        private void ugdLeft_Enter(object sender, EventArgs e)
        {
            try
            {
                UltraGrid ugd = this.ugdLeft;
                // On first entry with rows present and no active cell, the first cell of the first
                // row becomes active.
                if (0 < ugd.Rows.Count && ugd.ActiveCell == null)
                {
                    ugd.ActiveCell = ugd.Rows[0].Cells[0];      // Gridにアクティブセルを作成
                }
            }
            catch (Exception ex)
            {
                LoggerWrap.Error(ex.Message, ex.StackTrace);
            }
        }

        /// <summary>
        /// グリッドでのキー押下時のイベント
        /// </summary>
        private void ugd_KeyPress(object sender, KeyPressEventArgs e)
        {
            // Only the YOUROKU_HYOKA_KIJYUN column is filtered, and only while it allows editing.
            // Other columns and grids with no active cell get default key handling.
            UltraGrid ugd = (UltraGrid)sender;

            try
            {
                if (ugd.ActiveCell == null)
                {
                    return;
                }

                // 受付対象となっていない列はそのまま終了する
                if (ugd.ActiveCell.Column.Key != "YOUROKU_HYOKA_KIJYUN")//列KEY
                {
                    return;
                }

                // setGridActiveOrInActive gives this column AllowEdit only when auto-calculation
                // is on, so the filter is inactive when it is off.
                if (ugd.Rows.Band.Columns[ugd.ActiveCell.Column.Key].CellActivation != Activation.AllowEdit)
                {
                    return;
                }

                // Enter is not written to the cell; it only moves the cursor.
                if (e.KeyChar == '\r')  /* Enterキー押下 */
                {
                    // カーソルの移動を行う
                    this._MoveCursor();
                }
                else if (char.IsLetterOrDigit(e.KeyChar))
                {
                    string strValue = null;
                    switch (e.KeyChar)
                    {
                        // Digits and letters map to grades: '3', 'A' or 'a' give "A"; '2', 'B' or
                        // 'b' give "B"; '1', 'C' or 'c' give "C". Any other letter or digit leaves
                        // strValue null.
                        case '3':
                        case 'A':
                        case 'a':
                            strValue = "A";
                            break;
                        case '2':
                        case 'B':
                        case 'b':
                            strValue = "B";
                            break;
                        case '1':
                        case 'C':
                        case 'c':
                            strValue = "C";
                            break;
                    }

                    // 入力制限
                    if (strValue != null)
                    {
                        // Enters edit mode only when the base check allows it for this key, then
                        // writes the mapped grade.
                        if (base.IsKeyPressCanEnterEditMode(ugd, e))
                        {
                            base.DoEnterEditMode(ugd, e);
                        }

                        // 入力
                        base.DoInputCellValue(ugd, strValue.ToUpper());

                        // カーソルの移動を行う
                        _MoveCursor();

                        // After _MoveCursor, ActiveCell is the cell moved to, so this check and
                        // SelectAll apply to that cell. Both branches set Handled, so the typed
                        // key is not also inserted into the grid.
                        if (ugd.ActiveCell.Value != null)
                        {
                            if (string.IsNullOrEmpty(ugd.ActiveCell.Value.ToString()))
                            {
                                e.Handled = true;
                            }
                            else
                            {
                                e.Handled = true;
                                ugd.ActiveCell.Value = ugd.ActiveCell.Value;
                                ugd.ActiveCell.SelectAll();
                            }
                        }
                    }
                    else
                    {
                        // Example: typing 'D' or '4' shows this message and discards the key.
                        this.ShowNotifyErrorMessage("A・B・Cの何れかの値を入力してください");
                        e.Handled = true;
                    }
                }
                else
                {
                    // 制御文字の入力
                    if (char.IsControl(e.KeyChar))
                    {
                        // Control characters such as Backspace pass through to the grid.
                        return;// 制御文字はそのまま通す
                    }
                    else
                    {
                        // Anything that is neither a letter, a digit nor a control character, such
                        // as '-', is discarded.
                        e.Handled = true;
                        return;// 他のキーを入れさせない  
                    }
                }
            }
            catch (Exception ex)
            {
                LoggerWrap.Warning(ex.Message, ex.StackTrace);
            }
        }

        /// <summary>
        /// グリッドでのキー押下時のイベント
        /// </summary>
        private void ugd_KeyDown(object sender, KeyEventArgs e)
        {
        }

        /// <summary>
        /// Double-clicking an editable criterion cell cycles A to B to C to empty and back to A.
        /// Any other value, empty included, becomes A, while a null value is left unchanged.
        /// </summary>
        private void ugd_DoubleClickCell(object sender, DoubleClickCellEventArgs e)
        {
            if (e.Cell.Value == null)
            {
                return;
            }

            // 受付対象となっていない列はそのまま終了する
            if (e.Cell.Column.Key == "YOUROKU_HYOKA_KIJYUN")//列KEY
            {
                // Only active when the column allows editing, that is, when auto-calculation is
                // on.
                if (e.Cell.Row.Band.Columns[e.Cell.Column.Key].CellActivation != Activation.AllowEdit)
                {
                    return;
                }
                var tmpValue = e.Cell.Value.ToNullOrString();
                string val = "";
                switch (tmpValue)
                {
                    case "A":
                        val = "B";
                        break;
                    case "B":
                        val = "C";
                        break;
                    case "C":
                        val = "";
                        break;
                    default:
                        val = "A";
                        break;
                }

                e.Cell.Value = val;
            }

        }

        /// <summary>
        /// カーソルを移動させる
        /// </summary>
        private void _MoveCursor()
        {
            // Builds the move range: rows 0 to Count−1, and columns that have a label position and
            // whose key does not start with HEAD_. The range then passes to GetNextMoveCell with
            // the user's cursor-move setting.
            UltraGrid ugd = ugdLeft;

            int rowMin = 0;
            int rowMax = ugd.Rows.Count - 1;
            int columnMin = 0;
            UltraGridColumn[] cols = GetColumnsCollectionArray(ugd.DisplayLayout.Bands[0].Columns);
            var showCols = cols.Where(q => q.RowLayoutColumnInfo.LabelPosition != Infragistics.Win.UltraWinGrid.LabelPosition.None 
                               && !q.Key.StartsWith("HEAD_")).ToArray();
            int columnMax = showCols.Count() - 1;
            // Trailing hidden columns are trimmed from the end, stopping at the first visible one,
            // and index 0 is never checked. Example: with 5 shown columns and the last two hidden,
            // columnMax becomes 2.
            for (int i = columnMax; i > 0; i--)
            {
                if (showCols[i].Hidden == false)
                    break;
                columnMax--;
            }
            int cursorMoveMode = this._CurrentSettingValues.CursorMove;

            // After the move, edit mode is exited so the next key press starts a fresh edit.
            ugd.ActiveCell = GetNextMoveCell(ugd, rowMin, rowMax, columnMin, columnMax, cursorMoveMode);

            // グリッドの編集モードを解除
            ugd.PerformAction(UltraGridAction.ExitEditMode);
        }



        /// <summary>
        /// データが変更された時に行われるイベント
        /// </summary>
        private void ugdLeft_CellChange(object sender, CellEventArgs e)
        {
        }

        /// <summary>
        /// データ入力エラー時のイベントハンドラ
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        /// <remarks>グリッドの空セルが表示位置がずれる現象を解消するための対処法</remarks>
        private void ugdLeft_CellDataError(object sender, CellDataErrorEventArgs e)
        {
            //以下の設定は、入力値に対しエラーを表示しないための設定
            e.RestoreOriginalValue = true;
            // A value that fails conversion is silently replaced by the original, and the cell
            // stays in edit mode without raising an error event.
            e.RaiseErrorEvent = false;
            e.StayInEditMode = true;
        }

        /// <summary>
        /// セル更新後に実行するイベント</summary>
        private void ugdLeft_AfterCellUpdate(object sender, CellEventArgs e)
        {
            // 受付対象となっていない列はそのまま終了する
            if (e.Cell.Column.Key == "YOUROKU_HYOKA_KIJYUN")//列KEY
            {
                // Only changes to the criterion column mark the screen as edited. Updates to other
                // columns do not set IsEdit.
                this.IsEdit = true;
            }
        }

        /// <summary>
        /// Gridの入力値確認イベント
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void ugdLeft_BeforeExitEditMode(object sender, BeforeExitEditModeEventArgs e)
        {
            UltraGrid ugd = (UltraGrid)sender;
            // The validator returns true in every case, so the revert-and-cancel branch does not
            // run.
            if(!_validHyoteiKijyunInputData(ugd,ugd.ActiveCell)){
                ugd.ActiveCell.Value = ugd.ActiveCell.OriginalValue;
                ugd.ActiveCell.SelectAll();
                e.Cancel = true;
            }
        }
        #endregion

        #region 汎用メソッド

        /// <summary>
        /// 自動計算の有無に応じて各評価列の活性状況を変更する
        /// </summary>
        private void setGridActiveOrInActive(bool isAuto){
            // Sets activation on the DISP_HYOKA_GAKKI_ columns and the criterion column. With auto
            // off, all are Disabled. With auto on, DISP_HYOKA_GAKKI_1 to _5 become NoEdit and the
            // rest AllowEdit; for example, DISP_HYOKA_GAKKI_6 would be AllowEdit.
            UltraGrid ugd = ugdLeft;
            foreach (UltraGridColumn col in ugd.DisplayLayout.Bands[0].Columns)
            {
                if (col.Key.StartsWith("DISP_HYOKA_GAKKI_") || col.Key == "YOUROKU_HYOKA_KIJYUN")
                {
                    var activate = isAuto?Activation.AllowEdit:Activation.Disabled;

                    if (isAuto)
                    {
                        if (new string[] { "DISP_HYOKA_GAKKI_1", "DISP_HYOKA_GAKKI_2", "DISP_HYOKA_GAKKI_3", "DISP_HYOKA_GAKKI_4", "DISP_HYOKA_GAKKI_5" }.Contains(col.Key))
                        {
                            activate = Activation.NoEdit;
                        }
                    }
                    col.CellActivation = activate;
                }
            }
        }


        /// <summary>
        /// 自動計算の切替時の処理
        /// </summary>
        /// <param name="isAuto"></param>
        private void ChangeButtonAutoCalc(bool isAuto)
        {
            // Activation changes at once, while the switch is persisted only on save, which reads
            // it from the WPF element. IsEdit makes Validate and OnUpdateData offer that save.
            setGridActiveOrInActive(isAuto);
            _CurrentSettingValues.IsAutoYourokuHyoka = isAuto;
            if (isAuto)
            {
                ShowNotifyInformationMessage("自動計算により、すでに入力された評定が" + Environment.NewLine + "変更されることがありますので、ご注意ください");
            }
            IsEdit = true;
        }

        /// <summary>
        /// Stores the chosen mode and reloads the table from the cache. Unsaved edits in the
        /// previous table are lost. A mode other than None is kept by InitializeLoadData.
        /// </summary>
        private void ChangeButtonMode(int abcMode)
        {
            _CurrentSettingValues.YourokuHyokaMode = abcMode;
            InitializeLoadData();
            PreLoadData();
            SetupGrid();
            LoadGridData();
            IsEdit = true;
        }

        /// <summary>
        /// Accepts every cell. Both callers rely on it returning true.
        /// </summary>
        private bool _validHyoteiKijyunInputData(UltraGrid grid, UltraGridCell cell)
        {
            return true;
        }

        #endregion




        /// <summary>
        /// リソースの破棄
        /// </summary>
        /// <param name="disposing"></param>
        protected override void Dispose(bool disposing)
        {
            // Disposes the designer container only when disposing; the base class then releases
            // its own resources.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region コンポーネント デザイナで生成されたコード

        /// <summary>
        /// デザイナのサポートに必要なメソッドです。
        /// このメソッドの内容をコード エディタで変更しないでください。
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
        }
        #endregion
    }
}
