/*
 * Shows and edits the per-unit weights for the class, term and subject chosen in the left
 * navigation, using one visible grid (ugdLeft) whose OMOMI column the user edits.
 * InitializeLoadData fills the test-setting and unit caches and the order master lists. SetupGrid
 * then rebuilds the columns, and LoadGridData computes the initial weights and the grid rows and
 * binds them. Edits set IsEdit, which later drives the save prompts in Validate and OnUpdateData.
 * Saving runs SetTangenOmomiData inside a TransactionScope and, on success, refreshes the shared
 * cache. Tab, Shift+Tab and Enter move the cursor, and BeforeExitEditMode rejects weights the
 * range check refuses.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Transactions;
using System.Windows;
using System.Windows.Forms;
using Infragistics.Win;
using Infragistics.Win.UltraWinGrid;
using quateto.Common.Controls.Main;
using static quateto.Common.Controls.Main.SubBase;
using zaltaZo.Common.Utils;
using zaltaZo.Data.Entities;
using zaltaZo.Data.Enums;
using zaltaZo.Data.Models;
using quateto.Common.Controls.Main.Navi;
using quateto.Settei.Controls.Main.Navi;
using quateto.Settei.Logics;

namespace quateto.Settei.Controls.Main.Sub
{
    /// <summary>
    ///  設定メニュー  コントローラ内部：単元重みの設定
    /// </summary>
    public class SetteiOmomi : SubHasGridBase
    {
        /// <summary>
        /// コントローラ内部：単元重みの設定の設定
        /// </summary>
        #region フィールド・プロパティ

        private const string ___TITLE = "単元重みの設定";
        private const char ___INDEX_DELIMITER = '_';
        /// <summary>
        /// Grid placement inside pnlSubBody; SetupGrid and OnResize subtract these from the panel
        /// size, e.g. a panel 600 wide and 300 high gives a grid 600-4-4=592 wide and 300-1=299
        /// high.
        /// </summary>
        private const int ___GRID_LEFT_POSITION = 4;
        private const int ___GRID_TOP_POSITION = 0;
        private const int ___RIGHT_SPACE_OFFSET = 4;    //Gridの右スペース
        private const int ___BOTTOM_SPACE_OFFSET = 1;   //Gridの下スペース

        private const int ___TASSEI_TEST_TYPE = 22;     //達成度テスト

        /// <summary>
        /// Right navigation passed to the constructor; only its visibility flags and sub-page code
        /// are set here.
        /// </summary>
        private RightNaviSettei _rightNavi;                                                 // 右ナビ
        /// <summary>
        /// Unit-to-order relation list, loaded in InitializeLoadData and passed to
        /// GetTangenDataForGrid when building the grid rows.
        /// </summary>
        private List<TANGEN_JYUNKYO_MST> _tangenJyunkyoMaster;                              // 単元順キーリスト
        /// <summary>
        /// Order master list, loaded in InitializeLoadData and used by SetupGrid to derive the name
        /// passed to AddDataColumnLeft.
        /// </summary>
        private List<JYUNKYO_MST> _jyunkyoMaster;                                           // 順キー名称格納リスト
        /// <summary>
        /// Initial weights recomputed on every LoadGridData; the right navigation's initial-value
        /// command copies weights from here back into the grid.
        /// </summary>
        private List<TangenData> _tangenOmomiMaster;  //単元マスター参照   
        /// <summary>
        /// The list bound to ugdLeft through a BindingSource, and the same list handed to
        /// SetTangenOmomiData when saving, so grid edits reach the save through the binding.
        /// </summary>
        private List<SetteiOmomiGridData> _tangenDataForGrid;     //単元マスターのグリッド用データ

        /// <summary>
        /// Each control instance creates its own logic objects; the fields share the names of their
        /// types, so calls below such as SetteiOmomiLogic.GetJyunkyoName go through these
        /// instances.
        /// </summary>
        SetteiJyunkyoHakkoLogic SetteiJyunkyoHakkoLogic = new SetteiJyunkyoHakkoLogic( BLCLSID.SetteiJyunkyoHakkoLogic );
        SetteiOmomiLogic SetteiOmomiLogic  = new SetteiOmomiLogic( BLCLSID.SetteiOmomiLogic );

        #endregion


        #region 初期化処理

        /// <summary>
        /// コンストラクタ
        /// </summary>
        public SetteiOmomi(LeftNavi uctlLeftNavi, RightNaviSettei uctlRightNavi)
        {
            // Creates the components container before any other setup so Dispose has something to
            // release.
            InitializeComponent();
            // Marks this screen as using the configuration cache mode of the base class.
            this._useCacheModeType  = CACHE_MODE_TYPE.CONFIG;
            // Kept false so the navigation handlers below run their bodies; when true they skip
            // all navigation setup and reloads.
            this.IsUnderDevelopmentFunc = false;

            this.TitleName          = ___TITLE;
            this._leftNavi          = uctlLeftNavi;
            this._rightNavi         = uctlRightNavi;
            // This screen has no right-navigation sub page.
            _rightNavi.subPageCode  = (int)SUB_PAGE_CODE.NO_USE;              // 右ナビのサブページ画面コード

            // コントロールのイベントを登録
            this.Resize += new EventHandler(OnResize);
            // Navigation changes and the save command are routed to the handlers in the event
            // region below.
            this.LeftNaviChanged += new EventHandler(this.OnLeftNaviChanged);
            this.RightNaviChanged += new EventHandler(this.OnRightNaviChanged);
            this.UpdateData += new EventHandler(OnUpdateData);
            // Any user edit in a cell sets IsEdit, which later triggers the save prompts.
            ugdLeft.CellChange += new Infragistics.Win.UltraWinGrid.CellEventHandler(ugdLeft_CellChange);
            // Validates the weight before the cell leaves edit mode and can cancel the exit.
            ugdLeft.BeforeExitEditMode += new Infragistics.Win.UltraWinGrid.BeforeExitEditModeEventHandler(ugdLeft_BeforeExitEditMode);
            // Enter is handled in KeyPress and Tab in KeyDown, so the two handlers split cursor
            // movement between them.
            ugdLeft.KeyPress += new KeyPressEventHandler(ugd_KeyPress);
            ugdLeft.KeyDown  += new KeyEventHandler(ugdLeft_KeyDown);
            ugdLeft.Enter    += new EventHandler(ugd_Enter);
            ugdLeft.AfterCellUpdate += new Infragistics.Win.UltraWinGrid.CellEventHandler(ugdLeft_AfterCellUpdate);
            // Turns grid data-type errors into a restore of the old value without the grid's own
            // error event.
            ugdLeft.CellDataError += new Infragistics.Win.UltraWinGrid.CellDataErrorEventHandler(ugdLeft_CellDataError);

        }

        /// <summary>
        /// コントロールを初期化する
        /// </summary>
        public override void InitializeControl()
        {
            // Exceptions here are logged and shown but not rethrown, so the control stays usable
            // after a failed setup.
            try
            {
                this.pnlSubControl.Visible = false;
                // Docking is switched off so the explicit Left/Top/Width/Height set in SetupGrid
                // and OnResize are used for layout.
                ugdRight.Dock = ugdLeft.Dock = DockStyle.None;

                // 割り込みモード
                this.InterruptMode = false;

                base.SetCurrentSettingValues();

                // Title shows grade and term; the array is kept in the field so OnLeftNaviChanged
                // can rebuild the same title.
                _TitleInfoItems = new[] { (int)LEFTNAVI_TYPE.GAKUNEN, (int)LEFTNAVI_TYPE.GAKKI };
                base.UpdateTitle(this.TitleName, base.MakeTitleInfo(_TitleInfoItems));
            }
            catch (Exception ex)
            {
                LoggerWrap.Error(ex.Message, ex.StackTrace);
                base.ShowExceptionMessage(ex);
            }
        }

        /// <summary>
        /// 左ナビのパラメータを初期化する
        /// </summary>
        public override void InitializeLeftNavi()
        {
            if (!this.IsUnderDevelopmentFunc)
            {
                // Navigation changes are bracketed by suspendMode true and false.
                _leftNavi.suspendMode = true;

                _leftNavi.IsGakkiNenkan = true;  // 年間を対象に含めるかどうか

                //リストボックスの表示処理
                _leftNavi.grdClass.Visibility = Visibility.Visible;
                // Class, subject and term lists are made visible here; InterruptModeNaviSetting
                // collapses the same three.
                _leftNavi.grdKyoka.Visibility = Visibility.Visible;
                _leftNavi.grdGakki.Visibility = Visibility.Visible;
                _leftNavi.EnableKyokaListBox();           // 教科選択リストの使用可能状態を設定する
                _leftNavi.HasNenkanGakkiListBox(false);   // 学期に年間を含めるかどうか

                _leftNavi.suspendMode = false;
            }
        }

        /// <summary>
        /// 右ナビのパラメータを初期化する
        /// </summary>
        public override void InitializeRightNavi()
        {
            if (!this.IsUnderDevelopmentFunc)
            {
                // Shows the save and initial-value buttons and hides the grid-control group;
                // OnRightNaviChanged handles the INIT_VALUE command.
                _rightNavi.suspendMode = true;
                _rightNavi.fncSave.Visibility = Visibility.Visible;
                _rightNavi.fncGridControl.Visibility = Visibility.Collapsed;
                _rightNavi.btnInitializeValue.Visibility = Visibility.Visible;
                _rightNavi.suspendMode = false;
            }
        }

        /// <summary>
        /// ナビバーを割込モードの設定に設定する(左ナビ)
        /// </summary>
        public override void InterruptModeNaviSetting()
        {
            // In interrupt mode the class, subject and term selectors are hidden.
            _leftNavi.grdClass.Visibility = Visibility.Collapsed;
            _leftNavi.grdKyoka.Visibility = Visibility.Collapsed;
            _leftNavi.grdGakki.Visibility = Visibility.Collapsed;
        }


        /// <summary>
        /// ロードデータ初期化
        /// </summary>
        protected override void InitializeLoadData()
        {
            // Caches are read first, then the two master lists; SetupGrid and LoadGridData use all
            // four fields. A failure is only logged and shown, leaving the fields with their
            // previous values.
            try
            {
                _testSettingData = this.GetCacheOfTestSettingData;      //　テスト設定キャッシュ
                _tangenData      = GetCacheOfTangenData;                //　単元キャッシュ
                _jyunkyoMaster   = SetteiOmomiLogic.GetJyunkyoMaster(); // 順番マスタ群
                _tangenJyunkyoMaster = SetteiOmomiLogic.GetTangenJyunkyoMaster(); //単元と順列の関連マスタ群
            }
            catch (Exception ex)
            {
                LoggerWrap.Error(ex.Message, ex.StackTrace);
                base.ShowExceptionMessage(ex);
            }
        }

        /// <summary>
        /// グリッドの再ロード前に行う処理
        /// </summary>
        protected override void PreLoadData()
        {
            // 何もしない
        }

        protected void InitializeGridData()
        {
            // 何もしない
        }


        #endregion

        #region コントロール基本プロパティ

        /// <summary>
        /// Lists both grids for the base class, though ugdRight is hidden in SetupGrid.
        /// </summary>
        protected override UltraGrid[] FormGrids
        {
            // コントロール上で使用するすべてのグリッドの格納配列
            get
            {
                return new[] { ugdLeft, ugdRight };
            }
        }

        #endregion


        #region グリッドコントロール初期化処理

        /// <summary>
        /// コントローラ内部：単元重みの設定の設定
        /// </summary>
        protected override void SetupGrid()
        {
            // ugdRight is hidden and both data sources are cleared before the base setup, so the
            // columns are rebuilt and LoadGridData rebinds ugdLeft afterwards.
            ugdRight.Visible = false;
            base.SetupGrid();
            ugdLeft.DataSource = null;
            ugdRight.DataSource = null;

            // Needs _testSettingData and _jyunkyoMaster from InitializeLoadData and the current
            // left-navigation values; the resulting name goes into the column definition below.
            string jyunkyoName = SetteiOmomiLogic.GetJyunkyoName(_testSettingData, _jyunkyoMaster,_CurrentSettingValues);

            // グリッドの表示設定
            SetteiOmomiLogic.SetScaleOfGrid(_CurrentSettingValues);

            #region 左のリストグリッドの単元情報

            // Only band 0 is configured, with a column-based row layout.
            UltraGridBand ugdLeftBand = this.ugdLeft.DisplayLayout.Bands[0];
            ugdLeftBand.RowLayoutStyle = Infragistics.Win.UltraWinGrid.RowLayoutStyle.ColumnLayout;

            #region 左のリストグリッドのデータ列

                        // Adds the data columns of ugdLeft with the derived order name.
                        SetteiOmomiLogic.AddDataColumnLeft(jyunkyoName, ugdLeftBand, null, false, false);

            #endregion //左のリストグリッドの単元情報　ここまで
            
            #endregion


            // Empty rows fill the rest of the grid area when there are few units.
            ugdLeft.DisplayLayout.EmptyRowSettings.ShowEmptyRows = true;

            // Same size formula as OnResize, repeated here because the grid is rebuilt on every
            // navigation change.
            this.ugdLeft.Left    = ___GRID_LEFT_POSITION;
            this.ugdLeft.Top     = ___GRID_TOP_POSITION;
            this.ugdLeft.Height  = pnlSubBody.Height - ___BOTTOM_SPACE_OFFSET;
            this.ugdLeft.Width   = pnlSubBody.Width - ___GRID_LEFT_POSITION - ___RIGHT_SPACE_OFFSET;
        }

        /// <summary>
        /// 単元重みのグリッドデータを読み込む
        /// </summary>
        /// <returns>読み込み状況　trueは読み込み正常終了、falseは読み込み失敗</returns>
        protected override bool LoadGridData()
        {
            // Both lists are computed from the unit cache and the current settings; the weight
            // master must be filled here because the reset command reads it.
            try
            {

                // 単元重みマスタ読み込み
                _tangenOmomiMaster = SetteiOmomiLogic.GetTangenInitOmomiData(_tangenData,_CurrentSettingValues);
                    
                // 単元重みマスタを画面で使用するように読み替える
                _tangenDataForGrid = SetteiOmomiLogic.GetTangenDataForGrid(_tangenData,_tangenJyunkyoMaster ,_CurrentSettingValues);

                // 合計グリッドの再読込み
                this.ugdLeft.DataSource = new BindingSource(_tangenDataForGrid, null);
            }
            catch (Exception ex)
            {
                LoggerWrap.Error(ex.Message, ex.StackTrace);
                // Unlike InitializeLoadData, failures propagate, wrapped in an
                // ApplicationException.
                throw new ApplicationException("教科書会社選択リストの初期化に失敗しました。", ex);
            }
            // Returns true whenever no exception was thrown; failure is signalled only by the
            // exception.
            return true;
        }
        #endregion

        #region テスト設定取得
        #endregion

        #region データ登録処理

        /// <summary>
        /// コントローラ内部：単元重みの設定
        /// </summary>
        //　メインからの登録
        protected override bool SaveData()
        {
            // Save from the main register action, with error messages shown.
            return this.SaveData(true);
        }
        //　右菜のカスタムからの使用
        protected override bool SaveData(bool messageDisp)
        {
            // Returns true only when the logic layer reports a successful write and the commit
            // step ran.
            bool result = false;
            try{
                // As written, _ValidateSaveData always returns true and also sets the cache's
                // IsValidate flag.
                if (this._ValidateSaveData()){

                    try
                    {
                        //データ保存処理    
                        base.PreSaveData();
                        // Ends editing of the active cell first so its value is in the bound list
                        // before it is written.
                        this.PreSave();

                        // If SetTangenOmomiData returns false, doCommit is skipped, the scope ends
                        // without the commit step and result stays false.
                        using (TransactionScope ts = new TransactionScope())
                        {
                            // The connection opened here is closed in the finally block whether
                            // the save succeeds or throws.
                            this._dcOfShukei.Connect(false);

                            if (this.SetteiOmomiLogic.SetTangenOmomiData(this._dcOfShukei, this._tangenDataForGrid, this._CurrentSettingValues))
                            {
                                // IsValidate is set only after the commit step has run.
                                this.doCommit(ts);
                                result = true;
                                this._quatetoCache.IsValidate = true;
                            }
                        }

                        // ファンクションキャシュの更新
                        if (result)
                        {
                            //単元マスターのキャッシュ更新
                            int _classCode = _CurrentSettingValues.ClassCd;
                            // After a successful save, the unit and evaluation-criteria caches are
                            // re-fetched for the current class, _tangenData is re-read from the
                            // cache, and the in-charge data is refreshed from TANGEN_DAT with the
                            // logged-in teacher code.
                            this._quatetoCache.AppRecodeData.TangenData = this.SetteiOmomiLogic.GetCaheDataByClassOfTangen(this._dcOfShukei,_classCode );
                            this._quatetoCache.AppRecodeData.HyokakijyunData = this.SetteiOmomiLogic.GetCaheDataByClassOfHyokakijyun(this._dcOfShukei, _classCode);
                            this._tangenData = GetCacheOfTangenData;
                            this._quatetoCache.AppRecodeData.UpdataInChargeData( this._dcOfShukei.TANGEN_DAT.FindLlst<TANGEN_DAT>(),this._quatetoCache.LoginInfo.TEACHER_CD);
                        }
                    }
                    catch (Exception ex)
                    {
                        // Save failures are logged as warnings, and a message is shown only when
                        // messageDisp is true; callers also see them as a false return.
                        LoggerWrap.Warning(ex.Message, ex.StackTrace);
                        if (messageDisp)
                        {
                            base.ShowExceptionMessage(ex);
                        }
                    }
                    finally
                    {
                        // Runs after the cache refresh, so the refresh still uses the open
                        // connection.
                        this._dcOfShukei.DisConnect();
                    }
                }
            }
            catch (Exception ex)
            {
                // Catches failures from the validation step; these are only logged, and the method
                // returns false.
                LoggerWrap.Warning(ex.Message, ex.StackTrace);
            }
            return result;
        }


        /// <summary>
        /// Setting ActiveCell to null makes the grid leave the current cell, which runs
        /// BeforeExitEditMode and writes the value to the bound row.
        /// </summary>
        public void PreSave()
        {
            try
            {
                // アクティブセルの更新値変更を切替後からできるように
                this.ugdLeft.ActiveCell = null;
            }
            catch (Exception ex)
            {
                LoggerWrap.Warning(ex.Message, ex.StackTrace);
            }
        }

        #endregion

        #region 入力チェック

        /// <summary>
        /// 「コントローラ内部：単元重みの設定」の入力チェック
        /// </summary>
        /// <returns></returns>
        public override bool Validate()
        {
            // Called before a navigation change. When edits exist, it either saves silently (a
            // failure marks the cache invalid) or discards the edit flag.
            try
            {
                if (this.IsEdit)
                {
                    // The silent SaveData(false) means save errors are only logged here, not
                    // shown.
                    if (this.ShowYesNoMessage("データが変更されております。登録しますか？"))
                    {
                        if (!this.SaveData(false))
                        {
                            this._quatetoCache.IsValidate = false;
                        }
                    }
                    else
                    {
                        // Answering no drops the pending edits from the prompt logic by clearing
                        // IsEdit and marking the cache valid.
                        this._quatetoCache.IsValidate = true;
                        this.IsEdit = false;
                    }
                }

                // Always returns true; exceptions are logged and rethrown unchanged.
                return true;
            }
            catch (Exception ex)
            {
                LoggerWrap.Error(ex.Message, ex.StackTrace);
                throw;
            }
        }

        /// <summary>
        /// 保存前入力チェック
        /// </summary>
        /// <returns></returns>
        private bool _ValidateSaveData()
        {
            // No checks are made, so isOk stays true and the finally block records it in the
            // cache.
            bool isOk = true;

            try
            {
            }
            finally
            {
                this._quatetoCache.IsValidate = isOk;  // PreSaveもClickイベント中において、
            }

            return isOk;
        }

        #endregion
        #region イベント
        
        /// <summary>
        /// リサイズイベント
        /// </summary>
        protected override void OnResize(object sender, EventArgs e)
        {
            // グリッドの表示設定
            this.ugdLeft.Height = this.pnlSubBody.Height - ___BOTTOM_SPACE_OFFSET;
            // Same formula as SetupGrid, so the grid keeps its margins when the panel resizes.
            this.ugdLeft.Width = this.pnlSubBody.Width - ___GRID_LEFT_POSITION - ___RIGHT_SPACE_OFFSET;
        }

        /// <summary>
        /// 登録ボタン押下時の処理
        /// </summary>
        private void OnUpdateData(object sender, EventArgs e)
        {
            // Nothing is saved when IsNotEntryTangen reports true.
            if (this.IsNotEntryTangen())
            {
                return;
            }

            // データ保存処理
            if (this.IsEdit)
            {
                // Saves through SaveData() with messages on only after confirmation; unedited data
                // gets an information message instead.
                if (this.ShowYesNoMessage("表示されている重みの設定を登録しますか？"))
                {
                    this.SaveData();
                }
            }
            else
            {
                this.ShowNotifyInformationMessage("既に登録済みです");
            }

        }

        /// <summary>
        /// 左ナビが切り替えられた時の処理をくくる
        /// </summary>
        private void OnLeftNaviChanged(object sender, EventArgs e)
        {
            // Validate runs before the new selections are read, so pending edits are offered for
            // saving under the old settings.
            if (!this.IsUnderDevelopmentFunc)
            {
                this.Validate();


                //　休止モード判定
                NaviEventArgs naviEventArgs = (NaviEventArgs)e;

                // 現在の左ヘッダ設定値を保存
                this.SetCurrentSettingValues();

                // A grade change reloads caches and masters and then rebuilds the grid. Term and
                // subject changes rebuild the grid from the already loaded data. Any other command
                // only refreshes the title.
                switch (naviEventArgs.eventCommand)
                {
                    case (int)LEFTNAVI_EVENT_TYPE.GAKUNEN_CHANGE:
                        this.InitializeLoadData();
                        this.PreLoadData();
                        this.SetupGrid();
                        this.LoadGridData();
                        break;
                    case (int)LEFTNAVI_EVENT_TYPE.GAKKI_CHANGE:
                    case (int)LEFTNAVI_EVENT_TYPE.KYOKA_CHANGE:
                        this.SetupGrid();
                        this.LoadGridData();
                        break;

                    default:
                        break;
                }
            }
            // The title is refreshed even when IsUnderDevelopmentFunc skips the reload.
            base.UpdateTitle(this.TitleName, base.MakeTitleInfo(_TitleInfoItems));
        }

        /// <summary>
        /// 右ナビが切り替えられた時の処理
        /// </summary>
        private void OnRightNaviChanged(object sender, EventArgs e)
        {
            // ヘッダ ボタン押下
            NaviEventArgs naviEventArgs = (NaviEventArgs)e;
            // Only the initial-value command is handled; IsEdit is set explicitly because the
            // reset writes cell values in code and the save prompts depend on that flag.
            switch (naviEventArgs.eventCommand)
            {
                case (int)RIGHTNAVI_COMMON_EVENT_TYPE.INIT_VALUE:

                    this.ugdLeft_InitOmomiValue(sender, e);
                    this.IsEdit = true;
                    break;

                default:
                    break;
            }
        }

        #region ヘッダ情報 クリックイベント

        /// <summary>
        /// ヘッダ初期化ボタンを押して初期化処理（初期値を単元重みとする）
        /// </summary>
        private void ugdLeft_InitOmomiValue(object sender, EventArgs e)
        {
            try
            {
                // Overwrites OMOMI in every row with the initial weight for its TANGEN_CD, taken
                // from the weight master built by the last LoadGridData.
                UltraGrid ug1 = this.ugdLeft;

                // 初期値を単元重みとする
                foreach (UltraGridRow ugr1 in ug1.Rows)
                {
                    // A null TANGEN_CD cell is passed on as null rather than converted.
                    string sTANGEN_CD = (null == ugr1.Cells["TANGEN_CD"].Value) ? null : (ugr1.Cells["TANGEN_CD"].Value.ToString());
                    ugr1.Cells["OMOMI"].Value = SetteiOmomiLogic.GetInitOmomiValue(_tangenOmomiMaster, sTANGEN_CD);
                }
            }
            catch (Exception ex)
            {
                LoggerWrap.Error(ex.Message, ex.StackTrace);
                this.ShowExceptionMessage(ex);
            }
        }

        #endregion

        #region グリッドイベント
        /// <summary>
        /// グリッドのいずれかのセルに入力してエンターを押すと、「登録」を押さなくても
        /// リロードしてしまうことを防止するために、IsEdit プロパティの値を保持する
        /// （任意セルの上で KeyPress イベントが発生したときのみ、IsEdit プロパティを 
        /// true にして、データの入力完了を認識させ、データ変更が可能な(押下ボタンの)対象と
        /// することで、上記ような問題を抑える）
        /// </summary>
        private void ugdLeft_CellChange(object sender, Infragistics.Win.UltraWinGrid.CellEventArgs e)
        {
            // Set on every cell change; cleared only in Validate when the user declines to save.
            IsEdit = true;
        }


        /// <summary>
        /// フォームがアクティブになった際に実行する
        /// ここではグリッドにフォーカスしてキーボード操作可能とするために
        /// 強制的にActiveCell(左上）にする
        /// カスタム画面に行った時もActiveCellが入力セルに当たることになる
        /// そのためEnable判定を行っている
        /// </summary>
        private void ugd_Enter(object sender, System.EventArgs e)
        {
            try
            {
                // Activates row 0, cell 0 only when rows exist and nothing is active, so an
                // existing selection is kept when focus returns.
                UltraGrid ug = (UltraGrid)sender;
                if( ( 0 < ug.Rows.Count ) && ( null == ug.ActiveCell ) )
                {
                    // Enabled の値に拘らず、ActiveCell の値が、null の場合に、初期セットして置かないと
                    // グリッドが編集できない
                    ug.ActiveCell = ug.Rows[0].Cells[0];
                }
            }
            catch (Exception ex)
            {
                LoggerWrap.Error(ex.Message, ex.StackTrace);
            }
        }

        /// <summary>
        /// グリッド内のカーソル移動およびセルの入力モードを制御する際に使用
        /// （キー押下）
        /// グリッドの表示範囲からはみ出した行のセルを選択することが可能であるので
        /// 【TAB～】と【shift D TAB～】についてはカーソル動作を制御する
        /// 使用している先は以下2つのグリッド
        /// ・ugdLeft
        /// ・ugdRight
        /// </summary>
        private void ugdLeft_KeyDown(object sender, System.Windows.Forms.KeyEventArgs e)
        {
            try
            {
                // Tab and Shift+Tab move the cursor with _MoveCursor only when a cell is active,
                // and mark the key handled so the grid does not move focus itself. Every key,
                // including those two, is then passed to CellActionEnterEditMode.
                UltraGrid ug = (UltraGrid)sender;
                switch (e.KeyData)
                {
                    case Keys.Tab:
                        if (null != ug.ActiveCell)
                        {
                            this._MoveCursor(1);
                            e.Handled = true;
                        }

                        break;

                    case Keys.Tab | Keys.Shift:

                        if (null != ug.ActiveCell)
                        {
                            this._MoveCursor(-1);
                            e.Handled = true;
                        }

                        break;
                }

                this.CellActionEnterEditMode((UltraGrid)sender, e.Modifiers, e.KeyCode);
            }
            catch (Exception ex)
            {
                LoggerWrap.Error(ex.Message, ex.StackTrace);
            }
        }

        /// <summary>
        /// グリッドの編集完了処理 キーを離した(KeyPress]イベント)タイミング 
        /// 編集中グリッドのEnterキー押下時にグリッド内にfocus を移動させる
        /// 使用しているのはこのクラスにある下段未使用ユニットを表示するグリッドとカスタム画面にある上段未使用ユニットを表示するグリッド
        /// </summary>
        private void ugd_KeyPress(object sender, KeyPressEventArgs e)
        {
            // Only Enter is handled here; Tab is handled in KeyDown.
            if ('\r' != e.KeyChar)
            {
                return;
            }

            UltraGrid ug   = (UltraGrid)sender;
            int       step = 1;

            try
            {
                if (null == ug.ActiveCell)
                {
                    return;
                }
                // Only the weight column is checked and moved from on Enter.
                if ("OMOMI" == ug.ActiveCell.Column.Key)
                {
                    // 入力情報のチェック
                    string  sVal = ug.ActiveCell.Text.Replace("_", string.Empty);
                    bool    isOk = this._IsEffectiveGridActiveValue(ug.ActiveCell, sVal, true);

                    // A valid value moves the cursor down one row; an invalid one reassigns the
                    // cell value and selects all its text so the user can retype.
                    if      (isOk)                              { this._MoveCursor(step); }
                    else    { ug.ActiveCell.Value = ug.ActiveCell.Value; ug.ActiveCell.SelectAll(); }
                }
            }
            catch (Exception ex)
            {
                LoggerWrap.Error(ex.Message, ex.StackTrace);
                this.ShowExceptionMessage(ex);
            }
        }

        /// <summary>
        /// _MoveCursor タブ移動処理
        /// </summary>
        private void _MoveCursor(int direction)
        {
            //移動遷移 上移動:-1 下移動:1
            UltraGrid       ug              = ugdLeft;
            // Always works on ugdLeft. Callers make sure a cell is active, because the loop reads
            // ActiveCell.Row directly.
            int             firstRowIndex   = 0;                         // 行数 先頭
            int             lastRowIndex    = ug.Rows.Count - 1;         // 最終行 行数 -1
            int             cntRow          = 0;
            int             maxCntRow       = 0;                // 処理行数数
            UltraGridCell   target_Cell     = null;             //移動先セル
            bool            isFoundEdit     = false;            // 編集可能行発見フラグ

            // With 5 rows, lastRowIndex is 4 and maxCntRow is 4, so the loop runs at most 5 times.
            maxCntRow = lastRowIndex - firstRowIndex;

            do
            {
                target_Cell = ug.ActiveCell;        //現在のセルを処理対象行に

                // The candidate row is taken from the current active cell; the column index is
                // kept.
                int rowindex = target_Cell.Row.Index;
                int target_RowIndex_Before = rowindex;        //現在の行数格納

                // 処理対象範囲を行数：lastRowIndexまでと更新
                if      ((rowindex < firstRowIndex) || (lastRowIndex < rowindex))    { rowindex = firstRowIndex; }

                //行数更新
                // 最終行の場合は遷移行カウントask先頭行に戻す
                if      (rowindex == lastRowIndex)  { target_RowIndex_Before = (0 < direction) ? firstRowIndex : target_RowIndex_Before + direction; }
                // 先頭行の場合は遷移行カウントaskを最終行にする
                else if (rowindex == firstRowIndex) { target_RowIndex_Before = (direction < 0) ? lastRowIndex : target_RowIndex_Before + direction; }      //lastRowIndex
                // 行遷移
                else                                { target_RowIndex_Before += direction; }

                //行移動した場合は現在のcolumnを遷移行のcolumnに更新 上移動の場合のみ
                target_Cell = ug.Rows[target_RowIndex_Before].Cells[target_Cell.Column.Index];

                // 処理可能行なら処理終了
                // そうでなければ、続きの行に処理を行なう
                // ただし、すべての行を処理しても該当行がなければ、終了する
                if (this._IsPossibleEditCell(target_Cell))   { isFoundEdit = true; break; }

                ++cntRow;
            } while (cntRow < maxCntRow + 1);

            // 編集可能な行が、存在しなかった
            if (! isFoundEdit) { ug.ActiveCell = ug.ActiveCell; }

            // The last candidate cell becomes active and enters edit mode.
            ug.ActiveCell  = target_Cell;
            ug.PerformAction(UltraGridAction.EnterEditMode, false, false);
        }

        /// <summary>
        /// アクティブセルの文字列の検証を行う
        /// </summary>
        /// <param name="strInput"></param>
        /// <param name="point"></param>
        /// <param name="isShowMsg">isShowMsg が true で、より具体的な、エラーメッセージを表示</param>
        /// <returns>true の場合 文字列として有効な場合 : false は文字列として無効</returns>
        private bool _IsEffectivePointValue(string strInput, int point, bool isShowMsg)
        {
            // The checks run in sequence without returning early, so isOk ends false if any check
            // fails.
            bool isOk = true;

            try
            {
                // 値が入力されていない場合エラー
                if (0 == strInput.Length)
                {
                    isOk = false;
                    if (isShowMsg)          { 
                        this.ShowNotifyErrorMessage("重みは１－２００の範囲で入力してください");
                    }
                }

                // 数値変換不能な場合エラー
                if (! this.IsConvertToInt(strInput))
                {
                    isOk = false;
                    if (isShowMsg)          { 
                        this.ShowNotifyErrorMessage("重みは半角数字で入力してください"); 
                    }
                }
                else
                {
                    // 百分率の場合
                    if (! this.IsValueInsideRange(point, 1, int.Parse(strInput)))
                    {
                        isOk = false;
                        if (isShowMsg)      { 
                            this.ShowNotifyErrorMessage("重みは１－２００の範囲で入力してください"); 
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                // A null strInput throws here on Length and is rethrown wrapped;
                // _IsEffectiveGridActiveValue catches it and returns false.
                LoggerWrap.Error(ex.Message, ex.StackTrace);
                throw new ApplicationException("重みの入力値チェックに失敗しました。", ex);
            }

            return isOk;
        }

        /// <summary>
        /// アクティブセルの文字列の検証を行う
        /// </summary>
        /// <param name="cell">検証対象文字列が入力されているセル</param>
        /// <param name="targetValue">検証対象文字列</param>
        /// <param name="isShowMsg">　isShowMsgがtrue：エラーメッセージを表示</param>
        /// <returns>true の場合 文字列として有効な場合 : false は文字列として無効</returns>
        private bool _IsEffectiveGridActiveValue(UltraGridCell cell, string targetValue, Boolean isShowMsg)
        {
            bool isOk = false;

            try
            {
                // The upper bound is fixed at 200 here. Any exception is logged as a warning and
                // yields false, so an input that cannot be checked counts as invalid.
                isOk = this._IsEffectivePointValue(targetValue, 200, isShowMsg);
            }
            catch (Exception err)
            {
                LoggerWrap.Warning(err.Message, err.StackTrace);
            }
            return isOk;
        }
        /// <summary>
        /// グリッドデータ有効性チェック
        /// </summary>
        private void ugdLeft_BeforeExitEditMode(object sender, Infragistics.Win.UltraWinGrid.BeforeExitEditModeEventArgs e)
        {
            // The check is skipped while _ugdLeftSuspend is set. Otherwise an invalid value
            // cancels the exit, keeping the user in the cell with its text selected.
            if (!this._ugdLeftSuspend && ! this._IsEffectiveGridActiveValue(this.ugdLeft.ActiveCell, this.ugdLeft.ActiveCell.Text, true))
            {
                this.ugdLeft.ActiveCell.Value = this.ugdLeft.ActiveCell.Value;
                this.ugdLeft.ActiveCell.SelectAll();
                e.Cancel = true;
            }
        }

        private void ugdLeft_AfterCellUpdate(object sender, CellEventArgs e)
        {
        }

        /// <summary>
        /// グリッドの編集完了処理
        /// Enterやタブ停止ボタンなどで編集モードが停止された時にこのイベントが走る
        /// ここでエラーの判定を行う
        /// </summary>
        private void ugdLeft_CellDataError(object sender, CellDataErrorEventArgs e)
        {
            // エラーが発生しないように元に戻す（一方でユーザーのキー処理はやめさせずに処理をさせ、入力値をチェックする）
            e.RestoreOriginalValue = true;
            e.RaiseErrorEvent      = false;
            // The cell stays in edit mode with its original value restored, and the grid's Error
            // event is not raised.
            e.StayInEditMode       = true;
        }

        #endregion

        #endregion

        #region プライベートメソッド

        #endregion

        /// <summary>
        /// Releases the components container before the base class disposes the rest.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }


        #region for PDAversion

        private System.ComponentModel.IContainer components;

        /// <summary>
        /// Minimal designer-style setup: creates the container and sets font-based auto scaling.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
        }

        #endregion
    }
}
