using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Linq;
using System.Text;
using System.Windows.Forms;

using zaltaZo.Common.Utils;
using quateto.Common.Controls.Main.Navi;
using zaltaZo.Config;
using zaltaZo.Data.Entities;
using zaltaZo.Data.Enums;
using zaltaZo.Data.Models;
using jalleNo.Common.Logics;
using zaltaZo.Settei.Logics;
using quateto.Settei.Logics;
using Infragistics.Win.UltraWinGrid;
using System.IO;
using System.Transactions;
using Infragistics.Documents.Excel;

namespace quateto.Settei.Controls.Main.Sub
{
    /// <summary>
    /// Builds on SubHasGridBase, which supplies the grids, navigation panels, the _quatetoCache
    /// cache, the _dcOfShukei data context and the message helpers used below. ugdLeft is the
    /// editable unit grid. ugdRight is kept hidden and is only bound and filled as the source for
    /// the Excel export.
    /// </summary>
    public class SetteiTest : quateto.Common.Controls.Main.SubHasGridBase
    {
        /// <summary>
        /// Shown as the screen title by UpdateTitle, and also becomes part of the default Excel
        /// file name in ExcelOutPut.
        /// </summary>
        private const string ___TITLE = "テストの設定";
        /// <summary>
        /// Written into _CurrentSettingValues in InitializeControl and into every row created by
        /// AddJisakuTangen and ugdLeft_AddNewRow, so new rows carry the same TEST_OTHER_CD as the
        /// settings the data is loaded with.
        /// </summary>
        private const int ___TEST_OTHER_CD = 1;
        private const char ___INDEX_DELIMITER = '_';

        #region サイズ定義

        private const int ___LEFT_GRID_WIDTH = 152;
        #endregion サイズ定義

        #region 定数値定義

        /// <summary>
        /// 単元グリッドの左位置
        /// </summary>
        private const int ___GRID_LEFT_POSITION = 4;

        /// <summary>
        /// 単元グリッドの上位置
        /// </summary>
        private const int ___GRID_TOP_POSITION = 0;

        /// <summary>
        /// 単元グリッドの左右オフセット値
        /// </summary>
        private const int ___LEFT_RIGHT_SPACE_OFFSET = -2;

        /// <summary>
        /// 単元グリッドの右オフセット値
        /// </summary>
        private const int ___RIGHT_SPACE_OFFSET = 4;

        /// <summary>
        /// 単元グリッドの下オフセット値
        /// </summary>
        private const int ___BOTTOM_SPACE_OFFSET = 1;
        #endregion 定数値定義

        #region 独自変更
        /// <summary>
        /// 試作テストの種類
        /// </summary>
        private const int ___TASSEI_TEST_TYPE = 22;
        #endregion

        /// <summary>
        /// Shared by three rules: a row can be added only while the grid has fewer rows than this,
        /// self-made unit numbers are searched from 01 up to this value, and new rows receive it as
        /// HAKKO_CD.
        /// </summary>
        private const int ___MAX_TANGEN = 99;

        #region 画面メッセージ定義
        /// <summary>
        /// 上へ行移動不可メッセージ
        /// </summary>
        private const string ___NOT_MOVEUP_ROW_MSG = "上方向に単元情報が存在しないため、行移動できません。";

        /// <summary>
        /// 下へ行移動不可メッセージ
        /// </summary>
        private const string ___NOT_MOVEDOWN_ROW_MSG = "下方向に単元情報が存在しないため、行移動できません。";

        /// <summary>
        /// 単元削除メッセージ
        /// </summary>
        private const string ___MSG_DELETE_TANGEN = "本当にこの単元を削除してもよろしいですか？";
        #endregion

        /// <summary>
        /// 右ナビゲーション
        /// </summary>
        private quateto.Settei.Controls.Main.Navi.RightNaviSettei _rightNavi;
        /// <summary>
        /// Replaced with a new empty list by PreSave and before an import; nothing else in this
        /// class reads it.
        /// </summary>
        private List<TangenData> _diffTangenData;
        /// <summary>
        /// The list behind _BindingSource and ugdLeft. Because the BindingSource wraps this list, a
        /// row added with _BindingSource.Add ends up in it. The number search in the add methods
        /// therefore also sees self-made rows that were added but not yet saved.
        /// </summary>
        private List<SetteiTestGridData> _tangenDataForGrid;

        /// <summary>
        /// 単元の初期化フラグ
        /// </summary>
        private bool InitDataByTangen = false;

        /// <summary>
        /// 追加ボタンの押下があったかどうか
        /// </summary>
        private bool isAddPressed = false;

        /// <summary>
        /// 教科書発行ロジック
        /// </summary>
        SetteiJyunkyoHakkoLogic SetteiJyunkyoHakkoLogic = new SetteiJyunkyoHakkoLogic(BLCLSID.SetteiJyunkyoHakkoLogic);

        /// <summary>
        /// テスト設定ロジック
        /// </summary>
        SetteiTestLogic SetteiTestLogic = new SetteiTestLogic(BLCLSID.SetteiTestLogic);

        /// <summary>
        /// この機能のコンストラクタです
        /// </summary>
        public SetteiTest(quateto.Common.Controls.Main.Navi.LeftNavi uctlLeftNavi, quateto.Settei.Controls.Main.Navi.RightNaviSettei uctlRightNavi)
        {
            // この呼び出しはデザイナーで必要です。
            InitializeComponent();
            // Selects the base class's CONFIG cache mode before any of the GetCacheOf properties
            // are read.
            _useCacheModeType = zaltaZo.Data.Enums.CACHE_MODE_TYPE.CONFIG;
            _leftNavi = uctlLeftNavi;
            _rightNavi = uctlRightNavi;
            // TitleName feeds both the header text and the Excel file name, so it is set before
            // InitializeControl runs.
            this.TitleName = ___TITLE;
            //複数行NavigateUp実行操作のため、設定変更
            SetIsUsePastMultiLineMode(true);

            #region インスタンスの設定

            // Starts with an empty menu; InitializeRightNavi fills it with the add, copy, paste
            // and delete items through CreateContexMenuOfGrid.
            GridContextMenuStrip = new ContextMenuStrip();
            this.Resize += new EventHandler(OnResize);
            this.LeftNaviChanged += new EventHandler(OnLeftNaviChanged);
            this.RightNaviChanged += new EventHandler(OnRightNaviChanged);
            // InitializeRow runs for each row as it is bound and sets ORDERNO, the self-made mark
            // and the read-only state. That is why these values need no separate pass after
            // LoadGridData.
            this.ugdLeft.InitializeRow += new Infragistics.Win.UltraWinGrid.InitializeRowEventHandler(this.ugdLeft_InitializeRow);
            this.UpdateData += new EventHandler(OnUpdateData);
            this.ugdLeft.BeforeRowsDeleted += new Infragistics.Win.UltraWinGrid.BeforeRowsDeletedEventHandler(this.ugdLeft_BeforeRowsDeleted);
            // BeforeExitEditMode range-checks HAITEN_ and OMOMI cells when the user leaves them,
            // and cancels the exit on bad input.
            this.ugdLeft.BeforeExitEditMode += new Infragistics.Win.UltraWinGrid.BeforeExitEditModeEventHandler(this.ugdLeft_BeforeExitEditMode);
            this.ugdLeft.Enter += new System.EventHandler(this.ugdLeft_Enter);
            this.ugdLeft.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.ugdLeft_KeyPress);
            this.ugdLeft.KeyDown += new System.Windows.Forms.KeyEventHandler(this.ugdLeft_KeyDown);
            // AfterCellUpdate marks the screen as edited. It is suppressed by _ugdLeftSuspend
            // while InitializeRow writes values itself.
            this.ugdLeft.AfterCellUpdate += new Infragistics.Win.UltraWinGrid.CellEventHandler(this.ugdLeft_AfterCellUpdate);
            this.ugdLeft.BeforeCellActivate += new CancelableCellEventHandler(this.ugdLeft_BeforeCellActivate);

            #endregion
        }

        /// <summary>
        ///  グリッド以外のコントロールを初期化します。
        /// </summary>
        public override void InitializeControl()
        {
            try
            {
                // Hides the panel that holds the test-type and publisher combos and labels, so
                // only the unit grid shows.
                pnlSubControl.Visible = false;

                // Docking is turned off because SetupGrid and OnResize size ugdLeft explicitly
                // from pnlSubBody.
                ugdLeft.Dock = ugdRight.Dock = DockStyle.None;

                InterruptMode = false;

                // The header shows the class and the subject; the same array is passed to
                // MakeTitleInfo again after every left-panel change.
                _TitleInfoItems = new int[] { 
					(int)LEFTNAVI_TYPE.CLASS,
					(int)LEFTNAVI_TYPE.KYOKA
				};

                // Reads the current class, term and subject selections into _CurrentSettingValues.
                // TestOtherCd is then fixed for this screen, and the title is built from those
                // values.
                SetCurrentSettingValues();

                _CurrentSettingValues.TestOtherCd = ___TEST_OTHER_CD;

                UpdateTitle(this.TitleName, MakeTitleInfo(_TitleInfoItems));

                // Fills ugdLeft's value lists from the cached KANTEN master. SetupGrid later looks
                // up lists named KANTEN_ plus the subject code in this grid's layout.
                SetteiTestLogic.SetValueLists(GetCacheOfKantenMaster, ugdLeft);
            }
            catch (Exception ex)
            {
                LoggerWrap.Error(ex.Message, ex.StackTrace);
                ShowExceptionMessage(ex);
            }
        }

        /// <summary>
        /// Reconfigures the shared left panel for this screen. It hides the unit list, shows the
        /// class, term and subject lists, and resets the term list to the whole-year mode unless
        /// the add-previous-units toggle is on.
        /// </summary>
        public override void InitializeLeftNavi()
        {
            if (IsUnderDevelopmentFunc) return;
            // 余計な制御が走るのを防止
            _leftNavi.suspendMode = true;
            _leftNavi.HideTangenListBox = true;
            _leftNavi.InitTangenListBox();

            _leftNavi.grdClass.Visibility = System.Windows.Visibility.Visible;
            _leftNavi.grdGakki.Visibility = System.Windows.Visibility.Visible;
            _leftNavi.grdKyoka.Visibility = System.Windows.Visibility.Visible;

            // The toggle is consumed here. After a navigation that ran with it on, it is back to
            // false, and the term list keeps its current selection instead of being reset.
            if (isAddPressed)
            {
                // 追加ボタンの処理だった場合は学期を初期化しない
                isAddPressed = false;
            }
            else
            {
                // Puts the term list into whole-year mode and reads the resulting term back into
                // _CurrentSettingValues.GakkiCd, so the grid loads for the term the panel now
                // shows.
                _leftNavi.IsGakkiNenkan = true;
                _leftNavi.InitGakkiListBox();
                _leftNavi.HasNenkanGakkiListBox(true, true);
                _CurrentSettingValues.GakkiCd = base.GetGakkiCd;
            }

            _leftNavi.EnableKyokaListBox();

            // この機能の左のナビゲーションを有効にします。
            _leftNavi.suspendMode = false;
        }

        /// <summary>
        /// Shows the save and grid-control groups, renames the grid buttons for unit operations,
        /// shows the reload, reset, Excel, previous-unit, export and import buttons, and then
        /// builds the grid context menu.
        /// </summary>
        public override void InitializeRightNavi()
        {
            if (IsUnderDevelopmentFunc) return;

            // Panel events are held off while the buttons are reconfigured and are re-enabled
            // before the context menu is built.
            _rightNavi.suspendMode = true;

            _rightNavi.fncSave.Visibility = System.Windows.Visibility.Visible;
            _rightNavi.fncGridControl.Visibility = System.Windows.Visibility.Visible;

            _rightNavi.btnGridAddNew.Content = "自作単元追加";
            _rightNavi.btnGridDelete.Content = "単元削除";
            _rightNavi.btnGridMoveUp.Content = "▲単元移動";
            _rightNavi.btnGridMoveDown.Content = "▼単元移動";

            // Made visible here, but SetupGrid overrides this visibility on every grid build,
            // keeping the reset button only for the whole-year term.
            _rightNavi.btnInitializeValue.Visibility = System.Windows.Visibility.Visible;
            _rightNavi.btnGridAddNew.Visibility = System.Windows.Visibility.Visible;
            _rightNavi.btnGridDelete.Visibility = System.Windows.Visibility.Visible;
            _rightNavi.btnGridMoveDown.Visibility = System.Windows.Visibility.Visible;
            _rightNavi.btnGridMoveUp.Visibility = System.Windows.Visibility.Visible;
            _rightNavi.btnReloadData.Visibility = System.Windows.Visibility.Visible;
            _rightNavi.fncOutputExcel.Visibility = System.Windows.Visibility.Visible;
            _rightNavi.fncAddPrevTangen.Visibility = System.Windows.Visibility.Visible;
            _rightNavi.fncDataExport.Visibility = System.Windows.Visibility.Visible;
            _rightNavi.fncDataImport.Visibility = System.Windows.Visibility.Visible;

            _rightNavi.suspendMode = false;

            // The NAME values identify the menu items for the base class's CreateContexMenuOfGrid;
            // all four are enabled.
            var _contextMenuItems = new[] 
                {
                    new ContextMenuItems(){NAME="add",TEXT="追加",IS_USE=true},
                    new ContextMenuItems(){NAME="copy",TEXT="コピー",IS_USE=true},
					new ContextMenuItems(){NAME="past",TEXT="貼り付け",IS_USE=true},
					new ContextMenuItems(){NAME="del",TEXT="削除",IS_USE=true}
                };
            CreateContexMenuOfGrid(_contextMenuItems.ToList());
        }

        /// <summary>
        /// 初期表示データを読み込む
        /// </summary>
        protected override void InitializeLoadData()
        {
            // Loads the cached test settings once per class. The add, reload, reset and import
            // paths all read _testSettingData later. On failure the error is shown and the
            // previous value stays.
            try
            {
                //テスト設定を読み込んでおく
                _testSettingData = GetCacheOfTestSettingData;
            }
            catch (Exception ex)
            {
                LoggerWrap.Error(ex.Message, ex.StackTrace);
                ShowExceptionMessage(ex);
            }
        }

        /// <summary>
        /// 表示データを読み込む前の処理
        /// </summary>
        protected override void PreLoadData()
        {
            // Loads the units for the current class, term and subject from the cached unit data.
            // If the call throws, the error is shown and _tangenData keeps the units loaded
            // before.
            try
            {
                //単元を読み込む
                _tangenData = SetteiTestLogic.GetTangenData(GetCacheOfTangenData, _CurrentSettingValues);
            }
            catch (Exception ex)
            {
                LoggerWrap.Error(ex.Message, ex.StackTrace);
                ShowExceptionMessage(ex);
            }
        }

        /// <summary>
        /// グリッドのバインディングソースの初期化を行います。グリッド初期化時に実行される処理であり、在籍生徒取得処理を除いた
        /// DB読込処理はここで行う。
        /// </summary>
        public void InitializeGridData()
        {
            // The steps must run in this order: the data context first, then master data, then the
            // unit list, then the grid columns, and only then the rows, because each step reads
            // what the one before it set up.
            try
            {
                //読み込みデータ用のＤＣ初期化
                InitializeDataContext();

                // マスタ系のデータをロードする
                InitializeLoadData();

                // データを読み込む前の処理
                PreLoadData();

                //グリッドを生成する
                SetupGrid();

                // 読込データがあるなら…
                if (LoadingWithRead) LoadData();

            }
            catch (Exception ex)
            {
                LoggerWrap.Error(ex.Message, ex.StackTrace);
                // Unlike most handlers here, this one logs the failure and rethrows it wrapped,
                // leaving the caller to deal with it.
                throw new ApplicationException("グリッドのバインディングソースの初期化に失敗しました。", ex);
            }
        }

        /// <summary>
        /// 管理するグリッドを返却する
        /// </summary>
        protected override UltraGrid[] FormGrids
        {
            get
            {
                // Both grids are reported to the base class, including the hidden ugdRight used
                // for export.
                return new UltraGrid[] { this.ugdLeft, this.ugdRight };
            }
        }

        /// <summary>
        ///  グリッドを初期化する（主に見た目のみ）
        /// </summary>
        protected override void SetupGrid()
        {
            // Rebuilds ugdLeft's columns from scratch for the current settings. Both grids are
            // unbound first so that old rows do not survive a class, term or subject change, and
            // ugdRight is hidden again after any Excel export.
            base.SetupGrid();
            this.ugdLeft.DataSource = null;
            this.ugdRight.DataSource = null;
            ugdRight.Visible = false;

            // Sets the column scale for the current settings before AddDataColumnLeft lays out the
            // band.
            SetteiTestLogic.SetScaleOfGrid(_CurrentSettingValues);

            //ここから一括で配置する。
            UltraGridBand band = this.ugdLeft.DisplayLayout.Bands[0];
            band.RowLayoutStyle = RowLayoutStyle.ColumnLayout;

            // Adds the unit columns to ugdLeft's first band. The column keys used throughout this
            // class, such as TANGEN_NAME, KANTEN_CD_1 to 3, HAITEN_1 to 3, ORDERNO, JISAKU and
            // GAKKI_CD, come from this call.
            SetteiTestLogic.AddDataColumnLeft(band, null, false, false);

            this.ugdLeft.Left = ___GRID_LEFT_POSITION;
            this.ugdLeft.Top = ___GRID_TOP_POSITION;

            // Same margins as OnResize: one pixel short of the panel height and eight short of its
            // width.
            this.ugdLeft.Height = this.pnlSubBody.Height - 1;
            this.ugdLeft.Width = this.pnlSubBody.Width - 8;

            string kyoka = _CurrentSettingValues.KyokaCd.ToString();
            // Only a positive subject code gets the KANTEN dropdowns. The lookup expects a value
            // list named, for example, KANTEN_3 for subject 3 to exist already in the layout.
            if (_CurrentSettingValues.KyokaCd > 0)
            {
                band.Columns["KANTEN_CD_1"].ValueList = this.ugdLeft.DisplayLayout.ValueLists["KANTEN_" + kyoka];
                band.Columns["KANTEN_CD_2"].ValueList = this.ugdLeft.DisplayLayout.ValueLists["KANTEN_" + kyoka];
                band.Columns["KANTEN_CD_3"].ValueList = this.ugdLeft.DisplayLayout.ValueLists["KANTEN_" + kyoka];
            }

            //総仕上げテストなら初期値ボタンを表示する
            this._rightNavi.btnInitializeValue.Visibility =
                _CurrentSettingValues.GakkiCd == (int)GAKKI_TYPE.NENKAN
                ? System.Windows.Visibility.Visible
                : System.Windows.Visibility.Collapsed;
        }

        /// <summary>
        /// Prepares the hidden ugdRight for ExcelOutPut. It adds export columns for the current
        /// subject's KANTEN master entries with KANTEN_BUNKATU below 2, then binds it to rows built
        /// from _tangenData and the cached term data.
        /// </summary>
        protected void SetupGridForExcel()
        {
            base.SetupGrid();

            var kantenMaster = base.GetCacheOfKantenMaster;
            Infragistics.Win.UltraWinGrid.UltraGridBand band = this.ugdRight.DisplayLayout.Bands[0];
            band.RowLayoutStyle = Infragistics.Win.UltraWinGrid.RowLayoutStyle.ColumnLayout;

            // 分割なしの観点のみ
            SetteiTestLogic.AddDataColumnExcel(band, null, false, false, kantenMaster.Where(q => q.KYOKA_CD == _CurrentSettingValues.KyokaCd && q.KANTEN_BUNKATU < 2).ToList());

            List<SetteiTestGridDataForExcel> grid = SetteiTestLogic.CreateTangenDataForExcel(_tangenData, base.GetCacheOfGakkiData, _CurrentSettingValues);

            // ugdRight stays bound and hidden after the export, until SetupGrid clears it on the
            // next grid build.
            this.ugdRight.DataSource = new BindingSource(grid, null);
        }

        /// <summary>
        /// グリッド上に一覧表示するデータをデータバインダに読み込む
        /// </summary>
        protected override bool LoadGridData()
        {
            try
            {
                // Builds the grid rows from _tangenData and the raw question cache. The two
                // KantenIdHelper flags tell the builder whether the current subject's
                // knowledge-and-skill and thinking KANTEN are split in the master.
                _tangenDataForGrid = SetteiTestLogic.CreateTangenDataForGrid(
                    _tangenData, base.GetCacheOfTangenSyosetumonDataOfRaw, _CurrentSettingValues,
                    KantenIdHelper.IsKnowledgeAndSkillBunkatu(_CurrentSettingValues.KyokaCd, base.GetCacheOfKantenMaster),
                    KantenIdHelper.IsThinkingBunkatu(_CurrentSettingValues.KyokaCd, base.GetCacheOfKantenMaster));

                // A new BindingSource is created each time over the new list, so _BindingSource,
                // _tangenDataForGrid and the grid rows stay the same set of objects until the next
                // load.
                this._BindingSource = new BindingSource(_tangenDataForGrid, null);
                this.ugdLeft.DataSource = this._BindingSource;
            }
            catch (Exception ex)
            {
                LoggerWrap.Error(ex.Message, ex.StackTrace);
                // Any failure while building or binding is logged and rethrown wrapped; the method
                // returns true only when binding completed.
                throw new ApplicationException("教科書会社選択リストの初期化に失敗しました。", ex);
            }
            return true;
        }

        /// <summary>
        /// データ保存を行う
        /// クラス一覧で移動した時の自動保存で必要だった
        /// </summary>
        /// <returns></returns>
        public bool Save()
        {
            // Public entry used when the user moves away through the class list; it saves with
            // message dialogs enabled.
            return this.SaveData();
        }

        protected override bool SaveData()
        {
            // Parameterless override; it always shows the commit message.
            return this.SaveData(true);
        }

        /// <summary>
        /// データ保存を行うまたは保存ダイアログ表示を行う
        /// データ保存は単元編集からタブ移動で明示的に行うため、ダイアログ表示しないという制御が必要
        /// </summary>
        /// <param name="messageDisp">メッセージダイアログ表示フラグ</param>
        /// <returns></returns>
        protected override bool SaveData(bool messageDisp)
        {
            // Saves the grid in one transaction and returns true only if validation passed,
            // SetTangenData returned true and the commit ran. When messageDisp is false, doCommit
            // is asked not to show its dialog, as when saving from Validate or from the reset.
            bool result = false;

            try
            {
                // When validation fails, the method returns false before the save block, so no
                // "save failed" message is added to the one validation showed.
                if (!_ValidateSaveData()) return result;

                #region 更新処理

                try
                {
                    // Runs the base pre-save hook, then PreSave, which leaves the active cell and
                    // clears _diffTangenData before the list is written.
                    base.PreSaveData();
                    this.PreSave();
                    // Writes and commit share one TransactionScope. When SetTangenData returns
                    // false, doCommit is never called for this scope.
                    using (TransactionScope ts = new TransactionScope())
                    {
                        _dcOfShukei.Connect(isParallel: false);
                        // InitDataByTangen is true only while _InitTangenDataAndSyomonData saves,
                        // so the logic can tell a reset-to-defaults save from an ordinary one.
                        if (SetteiTestLogic.SetTangenData(_dcOfShukei, _tangenDataForGrid, InitDataByTangen, _CurrentSettingValues))
                        {
                            base.doCommit(ts, messageDisp);
                            result = true;
                            // Marks the shared cache as validated so that navigation may proceed.
                            _quatetoCache.IsValidate = true;
                        }
                    }
                    #region 教材情報修正権限再設定
                    // After a successful commit, reloads the class's unit, unit-question, score,
                    // kanitai score and score-question caches from the still-connected data
                    // context, so other screens see the saved state.
                    if (result)
                    {
                        int classCd = _CurrentSettingValues.ClassCd;
                        _quatetoCache.AppRecodeData.TangenData = SetteiTestLogic.GetCaheDataByClassOfTangen(_dcOfShukei, classCd);
                        _quatetoCache.AppRecodeData.TangenSyosetumonData = SetteiTestLogic.GetCaheDataByClassOfTangenSyosetumon(_dcOfShukei, classCd);
                        _quatetoCache.AppRecodeData.TokutenData = SetteiTestLogic.GetCaheDataByClassOfTokuten(_dcOfShukei, classCd);
                        _quatetoCache.AppRecodeData.TokutenKanitaiData = SetteiTestLogic.GetCaheDataByClassOfTokutenKanitai(_dcOfShukei, classCd);
                        _quatetoCache.AppRecodeData.TokutenSyosetumonData = SetteiTestLogic.GetCaheDataByClassOfTokutenSyosetumon(_dcOfShukei, classCd);

                        // _tangenData is recomputed from the refreshed cache, so a later reload of
                        // the grid shows the saved rows.
                        _tangenData = SetteiTestLogic.GetTangenData(base.GetCacheOfTangenData, _CurrentSettingValues);
                        // ここを変更しないと、再セットした日は教師命令書でエラーになる。
                        _quatetoCache.AppRecodeData.UpdataInChargeData(
                            _dcOfShukei.TANGEN_DAT.FindLlst<TANGEN_DAT>(),
                            _dcOfShukei.TANGEN_SYOSETUMON_DAT.FindLlst<TANGEN_SYOSETUMON_DAT>(),
                            _quatetoCache.LoginInfo.TEACHER_CD
                        );
                    }
                    #endregion
                }
                catch (Exception ex)
                {
                    // A failure in the write or the cache refresh is logged only as a warning;
                    // result then stays false or keeps the value it already had.
                    LoggerWrap.Warning(ex.Message, ex.StackTrace);
                }
                finally
                {
                    // Disconnects whether or not the save succeeded, and reports failure once
                    // here; success is left to doCommit's own message.
                    _dcOfShukei.DisConnect();
                    if (!result) { ShowErrorMessage("単元の保存に失敗しました。"); }
                }
                #endregion
            }
            catch (Exception ex)
            {
                // Exceptions from _ValidateSaveData, which rethrows check failures wrapped, end up
                // here: they are logged and the method returns false without a dialog.
                LoggerWrap.Warning(ex.Message, ex.StackTrace);
            }
            return result;
        }

        /// <summary>
        /// Called from SaveData before the write. It moves the grid off its active cell, which ends
        /// any cell edit in progress, and starts a fresh _diffTangenData.
        /// </summary>
        public void PreSave()
        {
            try
            {
                ugdLeft.ActiveCell = null;
                _diffTangenData = new List<TangenData>();
            }
            catch (Exception ex)
            {
                LoggerWrap.Warning(ex.Message, ex.StackTrace);
            }
        }

        #region IActionCheck メンバ

        /// <summary>
        /// 単元の独自バリデーション
        /// </summary>
        /// <returns></returns>
        public override bool Validate()
        {
            // Runs before navigation. It blocks the add-previous-units action where it cannot
            // apply, and when there are unsaved edits it asks whether to save them. Its outcome
            // reaches the base class through _quatetoCache.IsValidate and IsPageMoveCancel.
            try
            {
                if (isAddPressed)
                {
                    // The previous grade is checked: with GakunenCd 3, grade 2 must handle the
                    // current subject. Grade 1 has no previous grade, so it is refused outright.
                    int inpGkknCd = _CurrentSettingValues.GakunenCd - 1;
                    if (_CurrentSettingValues.GakunenCd == 1 ||
                        !SetteiTestLogic.IsHandleKyoka(inpGkknCd, _CurrentSettingValues.KyokaCd))
                    {
                        _quatetoCache.IsValidate = false;
                        ShowNotifyWarningMessage("単元を追加できません");
                        return false;
                    }
                }

                // Only edited screens prompt. Answering yes saves without the commit dialog, and a
                // failed save clears IsValidate so the move can be stopped.
                if (IsEdit)
                {
                    if (ShowYesNoMessage("データが変更されております。保存しますか？"))
                    {
                        if (!this.SaveData(false))
                        {
                            _quatetoCache.IsValidate = false;
                        }
                    }
                    else
                    {
                        // Answering no discards the edits for this move: the cache stays valid,
                        // the special page-move cancel is flagged, and IsEdit is cleared so the
                        // screen will not prompt again.
                        _quatetoCache.IsValidate = true;
                        // ほかの画面への行き来に関連する特殊なキャンセル機能…
                        _quatetoCache.IsPageMoveCancel = true;
                        IsEdit = false;
                    }
                }
                else
                {
                    _quatetoCache.IsValidate = true;
                }

                return true;
            }
            catch (Exception ex)
            {
                LoggerWrap.Error(ex.Message, ex.StackTrace);
                // Logged and rethrown as is, so the navigation caller sees the failure.
                throw;
            }
        }
        #endregion

        #region Public　メソッド

        /// <summary>
        /// 渡されたコード体系から自作単元を生成し、新しい行を追加する
        /// </summary>
        /// <param name="test"></param>
        public void AddJisakuTangen(SetteiTestGridData test)
        {
            // Adds a self-made unit copied from the given row data (name, KANTEN, HAITEN, term,
            // grade, subject). The unit code is chosen by the same number search as
            // ugdLeft_AddNewRow.
            try
            {
                UltraGrid ugGrid = this.ugdLeft;

                // With 99 rows the grid is full, and adding is refused with an error message.
                if (___MAX_TANGEN > ugGrid.Rows.Count)
                {
                    #region 新しい行を作る

                    string index = string.Empty;

                    #region 全ての自習単元をなめて99が採番出来る事を判定する

                    // Finds the lowest number from 01 to 99 not used by any self-made row,
                    // comparing it with the two characters at position 6 of each TANGEN_CD. With
                    // self-made codes using 01, 02 and 04 the search stops at 03. With no
                    // self-made rows the inner loop never runs and 01 is chosen.
                    for (int tangenCdIndex = 1; tangenCdIndex <= ___MAX_TANGEN; tangenCdIndex++)
                    {
                        bool isSkip = false;

                        index = tangenCdIndex.ToString("00");

                        // 自作単元の数を全てなめて確認する
                        // 自習フラグが1・単元コードのXX番目=iと同じならtrue
                        foreach (SetteiTestGridData item in _tangenDataForGrid.Where(q => q.JISAKU == 1).ToList())
                        {
                            index = tangenCdIndex.ToString("00");

                            // 途中で欠番が出来ている場合、最後尾の自作単元コードで参照して
                            // このコードが抜け番の自作単元よりも大きいと、全てが重複判定してしまうので、注意。
                            string itemTangenCd = item.TANGEN_CD.Substring(6, 2);

                            // A match means the number is taken, so the outer loop moves on to the
                            // next number.
                            if (index == itemTangenCd)
                            {
                                isSkip = true;
                                break;
                            }
                        }
                        // Stops at the first free number. If every number from 01 to 99 is taken,
                        // the loop ends with index still at 99.
                        if (!isSkip) { break; }
                    }
                    #endregion

                    #region その番号が本当に未使用の単元番号なのか再度確認

                    // 選ばれた未使用単元コードが本当に使われてないか再度確認を行う。
                    string saiyouTangenCode = SetteiTestLogic.GetJisakuTangenCode(_testSettingData, index, _CurrentSettingValues);

                    #endregion

                    // An empty code means GetJisakuTangenCode found no test setting for this grade
                    // and subject, and the user is told to set one up first.
                    if (saiyouTangenCode != string.Empty)
                    {
                        // Only the name, KANTEN, HAITEN and term fields come from the template;
                        // the codes and flags below are set fixed for every self-made row.
                        SetteiTestGridData grid = new SetteiTestGridData();
                        grid.TANGEN_NAME = test.TANGEN_NAME;
                        grid.KANTEN_CD_1 = test.KANTEN_CD_1;
                        grid.KANTEN_CD_2 = test.KANTEN_CD_2;
                        grid.KANTEN_CD_3 = test.KANTEN_CD_3;
                        grid.HAITEN_1 = test.HAITEN_1;
                        grid.HAITEN_2 = test.HAITEN_2;
                        grid.HAITEN_3 = test.HAITEN_3;
                        grid.TANGEN_CD = saiyouTangenCode;

                        grid.GAKKI_CD = test.GAKKI_CD;
                        grid.GAKKI_NAME = test.GAKKI_NAME;
                        grid.GAKUNEN_CD = test.GAKUNEN_CD;
                        grid.KYOKA_CD = test.KYOKA_CD;

                        // Appended after the last row; InitializeRow also sets ORDERNO to the row
                        // position plus one when the row is bound.
                        grid.ORDERNO = ugGrid.Rows.Count + 1;

                        // JISAKU 1 marks the row as self-made, which keeps its name, KANTEN and
                        // HAITEN editable. New rows are counted in totals (IS_SYUKEI 1) and start
                        // with OMOMI 100.
                        grid.JISAKU = 1;
                        grid.IS_SYUKEI = 1;

                        grid.OMOMI = 100;

                        grid.HAKKO_CD = ___MAX_TANGEN;
                        grid.TEST_OTHER_CD = ___TEST_OTHER_CD;

                        // The generated code must be at least 12 characters long: the test type is
                        // read from the two characters at position 10 and the JYUNKYO code from
                        // the two at position 3.
                        grid.TEST_TYPE_CD = Convert.ToInt32(saiyouTangenCode.Substring(10, 2));
                        grid.JYUNKYO_CD = Convert.ToInt32(saiyouTangenCode.Substring(3, 2));

                        // Takes the five characters from position 1 of the code and appends 99 to
                        // form TANGEN_JYUNKYO_CD.
                        grid.TANGEN_JYUNKYO_CD = saiyouTangenCode.Substring(1, 5) + "99";
                        // Adding through the BindingSource puts the row into _tangenDataForGrid
                        // and the grid together.
                        _BindingSource.Add(grid);

                        IsEdit = true;
                    }
                    else
                    {
                        ShowNotifyErrorMessage("この学年・教科の「テスト・教科書の設定」が設定されておりません" + "\n" +
                            "自作単元を追加するには先に設定する必要があります");
                    }
                    #endregion
                }
                else
                {
                    // Same limit and message as ugdLeft_AddNewRow.
                    ShowNotifyErrorMessage("単元データの最大登録数を超えるため、行追加ができません");
                }
            }
            catch (Exception ex)
            {
                LoggerWrap.Error(ex.Message, ex.StackTrace);
                ShowExceptionMessage(ex);
            }
        }
        #endregion

        #region Privateメソッド

        /// <summary>
        /// 保存前の登録データバリデートの処理を行います
        /// </summary>
        /// <returns></returns>
        private bool _ValidateSaveData()
        {
            // Checks every grid row before saving and stores the outcome in
            // _quatetoCache.IsValidate. On the first error it finds, it activates the failing cell
            // and shows why.
            bool result = true;

            try
            {
                #region 保存前バリデート

                #region データ入力チェック
                try
                {
                    UltraGrid ugGrid = this.ugdLeft;

                    List<int> checklist = new List<int>();
                    // An empty TANGEN_NAME ends the whole scan at the first such row.
                    foreach (UltraGridRow row in ugGrid.Rows)
                    {
                        #region 単元名が入力されているか

                        if (row.Cells["TANGEN_NAME"].Text.Trim().Length <= 0)
                        {
                            ugGrid.ActiveRow = row;
                            ugGrid.ActiveCell = row.Cells["TANGEN_NAME"];
                            result = false;
                            ShowNotifyErrorMessage("単元名を入力してください");
                            break;
                        }
                        #endregion

                        #region 観点・配点に変な値が入ってないかどうか

                        // Only rows whose name cell is editable are checked further. InitializeRow
                        // makes that true only for self-made rows, so the other rows' KANTEN and
                        // HAITEN are accepted as loaded.
                        if (row.Cells["TANGEN_NAME"].Activation == Infragistics.Win.UltraWinGrid.Activation.AllowEdit)
                        {
                            checklist = new List<int>();
                            // The list starts with -1, which a positive code can never match, so
                            // only real duplicates among the three slots are found.
                            checklist.Add(-1);

                            bool isActive = false;
                            // Each of the three slots KANTEN_CD_n and HAITEN_n must come as a
                            // pair: a set KANTEN needs a set, positive HAITEN, and an empty KANTEN
                            // must have an empty HAITEN.
                            for (int num = 1; num <= 3; num++)
                            {
                                // 観点コードが入ってる
                                if (row.Cells["KANTEN_CD_" + num].Value != null)
                                {
                                    isActive = true;
                                    // nullじゃない・観点コードに中身が入ってる
                                    int checkNum = (int)row.Cells["KANTEN_CD_" + num].Value;

                                    // The cast requires the cell to hold a boxed int. A code of 0
                                    // or less counts as set for the pairing rules but is not
                                    // checked for duplicates.
                                    if (checkNum > 0)
                                    {
                                        #region 観点が重複しているかどうか
                                        // For example, KANTEN_CD_1 = 2 and KANTEN_CD_2 = 2 fails
                                        // on slot 2, and that cell is activated.
                                        if (checklist.Contains(checkNum))
                                        {
                                            ugGrid.ActiveRow = row;
                                            ugGrid.ActiveCell = row.Cells["KANTEN_CD_" + num];
                                            ShowNotifyErrorMessage("観点が重複しています");

                                            result = false;
                                            break;
                                        }
                                        #endregion

                                        // 重複だめだからね。
                                        checklist.Add(checkNum);
                                    }

                                    #region 配点の入力チェック
                                    // A KANTEN without HAITEN fails here, before the value is
                                    // cast.
                                    if (row.Cells["HAITEN_" + num].Value == null)
                                    {
                                        ugGrid.ActiveRow = row;
                                        ugGrid.ActiveCell = row.Cells["HAITEN_" + num];
                                        ShowNotifyErrorMessage("配点が設定されていません");
                                        result = false;
                                        break;
                                    }

                                    // A HAITEN above zero passes this slot; zero or less fails.
                                    if ((int)row.Cells["HAITEN_" + num].Value > 0) { continue; }
                                    else
                                    {
                                        ugGrid.ActiveRow = row;
                                        ugGrid.ActiveCell = row.Cells["HAITEN_" + num];
                                        ShowNotifyErrorMessage("配点は0以上で入力してください");
                                        result = false;
                                        break;
                                    }
                                    #endregion
                                }
                                else
                                {
                                    // HAITEN without KANTEN fails.
                                    if (row.Cells["HAITEN_" + num].Value != null)
                                    {
                                        ugGrid.ActiveRow = row;
                                        ugGrid.ActiveCell = row.Cells["HAITEN_" + num];
                                        ShowNotifyErrorMessage("観点が設定されていません");
                                        result = false;
                                        break;
                                    }
                                }
                            }
                            // A row with no KANTEN in any of the three slots fails on KANTEN_CD_1.
                            if (isActive != true)
                            {
                                ugGrid.ActiveRow = row;
                                ugGrid.ActiveCell = row.Cells["KANTEN_CD_1"];
                                ShowNotifyErrorMessage("観点が設定されていません");
                                result = false;
                            }
                        }
                        #endregion
                    }
                }
                catch (Exception ex)
                {
                    LoggerWrap.Error(ex.Message, ex.StackTrace);
                    // Unexpected errors during the scan are wrapped and rethrown; SaveData's outer
                    // catch receives them.
                    throw new ApplicationException("登録前ﾁｪｯｸで例外が発生しました。", ex);
                }
                #endregion
                #endregion

            }
            finally
            {
                // IsValidate is set even when the check throws, and is then the value result had
                // reached.
                _quatetoCache.IsValidate = result;
            }

            return result;
        }

        // 配点と重みの入力値をチェックする
        private bool _IsEffectiveGridActiveValue(UltraGridCell cell, string targetValue, bool isShowMsg)
        {
            // Range check for a cell being left: HAITEN_ columns must be 1 to 999, OMOMI columns 1
            // to 200, and any other column passes.
            bool result = true;

            try
            {
                if (cell.Column.Key.StartsWith("HAITEN_"))
                {
                    result = _IsEffectivePointValue(targetValue, 999, "配点は1-999の範囲で入力してください。");
                }
                if (cell.Column.Key.StartsWith("OMOMI"))
                {
                    result = _IsEffectivePointValue(targetValue, 200, "重みは1-200の範囲で入力してください。");
                }
            }
            catch (Exception ex)
            {
                // An exception from the check is logged as a warning and the method returns the
                // current result, which stays true if the check itself threw.
                LoggerWrap.Warning(ex.Message, ex.StackTrace);
            }
            return result;
        }

        /// <summary>
        /// Checks the text typed into a cell against the range from 1 to point, showing the given
        /// message when it is outside.
        /// </summary>
        private bool _IsEffectivePointValue(string strInput, int point, string ShowMsg)
        {
            bool result = true;

            try
            {
                // Empty text passes, so a cell can be cleared; empty KANTEN and HAITEN pairs are
                // then judged by _ValidateSaveData.
                if (strInput.Length == 0)
                {
                    return result;
                }
                // Underscores are removed before parsing, so text such as "12_" is checked as 12.
                strInput = strInput.Replace("_", "");
                // Text that does not convert to an int is rejected with the half-width digits
                // message before any range check.
                if (!IsConvertToInt(strInput))
                {
                    result = false;
                    ShowNotifyErrorMessage("入力は半角数字で入力してください");
                }
                else if (!IsValueInsideRange(point, 1, int.Parse(strInput)))
                {
                    // A number outside the range shows the caller's message, for example the 1-999
                    // message for HAITEN.
                    result = false;

                    ShowNotifyErrorMessage(ShowMsg);
                }
            }
            catch (Exception ex)
            {
                LoggerWrap.Error(ex.Message, ex.StackTrace);
                // Parsing or range-check failures are wrapped and rethrown to
                // _IsEffectiveGridActiveValue.
                throw new ApplicationException("得点の入力値チェックに失敗しました。", ex);
            }
            return result;
        }

        /// <summary>
        /// Builds and binds ugdRight with the export layout, asks for a file name, and writes the
        /// grid to a new workbook with Infragistics' Excel exporter.
        /// </summary>
        private void ExcelOutPut()
        {
            // Runs before the dialog, so ugdRight is bound even if the user cancels.
            SetupGridForExcel();

            try
            {
                // The save dialog starts on the user's desktop.
                string basePath = System.Environment.GetFolderPath(System.Environment.SpecialFolder.Desktop);
                // With class name "1組" and the title, the name becomes "1組_テストの設定", and then the
                // subject and term names are appended with underscores.
                string initFileName = string.Format("{0}_" + this.TitleName, _quatetoCache.LeftNaviInfo.CLASS_NAME);

                string title = initFileName + "_" + GetKyokaName + "_" + GetGakkiName;

                string fullPath = Util.GetSaveFileName(basePath, title, ".xls", "Excelファイル(*.xls;*.xlsx)|*.xls;*.xlsx|すべてのファイル(*.*)|*.*");

                // OKが押された場合
                if (fullPath != null)
                {
                    Workbook book = new Workbook();
                    // Exports ugdRight from the first row and column of the workbook's first
                    // sheet, so the file holds the export layout, not ugdLeft.
                    ugeExcelExport.Export(this.ugdRight, book, 0, 0);

                    // ファイル名をつけて保存
                    book.Save(fullPath);
                }
            }
            catch (Exception ex)
            {
                // Any failure, including a file held open elsewhere, is reported with a single
                // message.
                LoggerWrap.Warning(ex.Message, ex.StackTrace);
                base.ShowNotifyErrorMessage("Excelファイルとして保存できませんでした" + "\n" +
                    "同名のファイルが既に開かれている可能性があります");
            }
        }

        #endregion

        #region イベント処理

        /// <summary>
        /// Keeps ugdLeft at the same margins inside pnlSubBody as SetupGrid sets.
        /// </summary>
        protected override void OnResize(object sender, EventArgs e)
        {
            this.ugdLeft.Height = this.pnlSubBody.Height - 1;
            this.ugdLeft.Width = this.pnlSubBody.Width - 8;
        }

        /// <summary>
        /// 更新ボタンをクリックした時の処理
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void OnUpdateData(object sender, EventArgs e)
        {
            // Saves only after the user confirms and only when there are edits; otherwise the user
            // is told the data is already saved.
            if (this.IsEdit)
            {
                if (ShowYesNoMessage("表示されている単元の設定を登録しますか？")) { this.SaveData(); }
            }
            else
            {
                ShowNotifyInformationMessage("既に登録済みです");
            }
        }

        /// <summary>
        /// Handles a class, term or subject change: pending edits are first resolved through
        /// Validate, then the settings are re-read and the grid is rebuilt for the new selection.
        /// </summary>
        private void OnLeftNaviChanged(object sender, EventArgs e)
        {
            if (!IsUnderDevelopmentFunc)
            {
                // 保存前に必ずValidate
                this.Validate();
                // Settings are re-read after Validate, so a save triggered there still uses the
                // class, term and subject that were showing.
                SetCurrentSettingValues();
                switch (((NaviEventArgs)e).eventCommand)
                {
                    // A class change also resets the class controls and reloads the test settings,
                    // because they are held per class.
                    case (int)LEFTNAVI_EVENT_TYPE.CLASS_CHANGE:          // クラス変更
                        InitialaizeClassControl();

                        InitializeLoadData();
                        PreLoadData();
                        SetupGrid();
                        LoadGridData();
                        break;
                    // A term or subject change only reloads the units, since the test settings for
                    // the class stay valid.
                    case (int)LEFTNAVI_EVENT_TYPE.GAKKI_CHANGE:
                    case (int)LEFTNAVI_EVENT_TYPE.KYOKA_CHANGE:
                        PreLoadData();
                        SetupGrid();
                        LoadGridData();
                        break;
                }
            }
            // The title and grid view are refreshed even when the left-panel handling above is
            // skipped.
            UpdateTitle(this.TitleName, MakeTitleInfo(_TitleInfoItems));
            InitializeGridView();
        }

        /// <summary>
        /// Routes the right-panel commands to the grid operations. The Excel command and command 11
        /// are checked after the switch.
        /// </summary>
        private void OnRightNaviChanged(object sender, EventArgs e)
        {
            switch (((NaviEventArgs)e).eventCommand)
            {
                case (int)RIGHTNAVI_COMMON_EVENT_TYPE.GRID_ADD_NEW:
                    this.ugdLeft_AddNewRow(sender, e);
                    break;
                case (int)RIGHTNAVI_COMMON_EVENT_TYPE.GRID_DELETE:
                    // Deletion is refused when the current term is locked. ugdLeft_DeleteRow
                    // checks the lock again for the selected row's own term.
                    if(CheckIsDataLockOfGakki(true)) return;
                    this.ugdLeft_DeleteRow(sender, e);
                    break;
                case (int)RIGHTNAVI_COMMON_EVENT_TYPE.GRID_MOVE_UP:
                    this.ugdLeft_MoveUpRow(sender, e);
                    break;
                case (int)RIGHTNAVI_COMMON_EVENT_TYPE.GRID_MOVE_DOWN:
                    this.ugdLeft_MoveDownRow(sender, e);
                    break;
                case (int)RIGHTNAVI_COMMON_EVENT_TYPE.RELOAD_DATA: //単元データを再表示
                    _ReloadTangenDataAndSyomonData();
                    break;
                case (int)RIGHTNAVI_COMMON_EVENT_TYPE.INIT_VALUE: //単元データを初期化
                    _InitTangenDataAndSyomonData();
                    break;
                case (int)RIGHTNAVI_COMMON_EVENT_TYPE.TANGEN_EXPORT: //自作データの書き出し
                    ExportTangenData();
                    break;
                case (int)RIGHTNAVI_COMMON_EVENT_TYPE.TANGEN_IMPORT: //自作データの読み込み
                    ImportTangenData();
                    break;
                // This only flips isAddPressed; Validate and InitializeLeftNavi act on it during
                // the navigation that follows.
                case (int)RIGHTNAVI_COMMON_EVENT_TYPE.ADD_PREV_TANGEN:
                    // クリックされたら今の状態を反転させる。
                    isAddPressed = !isAddPressed;
                    break;
                case (int)RIGHTNAVI_COMMON_EVENT_TYPE.PAST_DATA:
                    break;
                case (int)RIGHTNAVI_COMMON_EVENT_TYPE.COPY_DATA:
                    break;
                case (int)RIGHTNAVI_COMMON_EVENT_TYPE.CLEAR_DATA:
                    break;
            }
            // Excel出力
            if (((NaviEventArgs)e).eventCommand == (int)RIGHTNAVI_COMMON_EVENT_TYPE.EXCEL)
            {
                // Excel output goes through ExcelOutPut, which rebinds the hidden ugdRight first.
                ExcelOutPut();
            }

            if (((NaviEventArgs)e).eventCommand == 11)
            {
                // 再表示ボタン実行時にExcel_右グリッドのみを表示しないよう、「SetupGrid();」を追加。
                SetupGrid();
                LoadData();
            }
        }

        /// <summary>
        /// 単元グリッドの行初期化イベント
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void ugdLeft_InitializeRow(object sender, Infragistics.Win.UltraWinGrid.InitializeRowEventArgs e)
        {
            // ReInitializeプロパティは再描画の時に初期化処理をさせないための処理。
            if (!e.ReInitialize)
            {
                // Suppresses the edit flag and the range check while this handler writes into the
                // row's cells.
                _ugdLeftSuspend = true;

                // Numbers rows by position, so the display order always starts at 1 after a load.
                e.Row.Cells["ORDERNO"].Value = e.Row.Index + 1;

                // Self-made rows get the ○ mark and stay editable. All other rows have their name,
                // KANTEN and HAITEN made read-only, and _ValidateSaveData relies on that state.
                if (Convert.ToByte(e.Row.Cells["JISAKU"].Value) == 1)
                {
                    e.Row.Cells["DISP_JISAKU"].Value = "○";
                }
                else
                {
                    // 単元名・観点・配点を編集不可にする
                    _RowCellToReadOnly(e.Row, true);
                    e.Row.Cells["DISP_JISAKU"].Value = "";
                }

                // Sets the second background colour of every row to Aqua, and colours the
                // term-name cell by the row's GAKKI_CD.
                e.Row.Appearance.BackColor2 = System.Drawing.Color.Aqua;
                e.Row.Cells["GAKKI_NAME"].Appearance.BackColor = base.GetCellBackColorByGakki(e.Row.Cells["GAKKI_CD"].Text);
                _ugdLeftSuspend = false;
            }
        }

        /// <summary>
        /// 単元追加
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void ugdLeft_AddNewRow(object sender, EventArgs e)
        {
            // Adds an empty self-made row for the current grade and subject. On the whole-year
            // term, the row is assigned the term that today falls in; otherwise it uses the
            // selected term.
            try
            {
                UltraGrid ugGrid = this.ugdLeft;

                // Same 99-row limit, number search and code checks as AddJisakuTangen. GetNowGakki
                // returns 0 when it cannot place today, and that 0 is then stored as the row's
                // term.
                if (___MAX_TANGEN > ugGrid.Rows.Count)
                {
                    // 学期取得
                    int gakki = _CurrentSettingValues.GakkiCd;

                    // 総仕上げテストの自作単元の学期
                    if (_CurrentSettingValues.GakkiCd == (int)GAKKI_TYPE.NENKAN)
                    {
                        // 現在の学期を取得する
                        gakki = GetNowGakki(_quatetoCache.AppRecodeData.GakkiSettingData, _CurrentSettingValues.GakkiseiCd);
                    }

                    // See AddJisakuTangen for how the free number is found: the lowest number from
                    // 01 to 99 not used at position 6 of a self-made TANGEN_CD.
                    string index = "";

                    #region 全ての自習単元をなめて99が採番出来る事を判定する

                    for (int tangenCdIndex = 1; tangenCdIndex <= ___MAX_TANGEN; tangenCdIndex++)
                    {
                        bool isSkip = false;

                        index = tangenCdIndex.ToString("00");

                        // 自作単元の数を全てなめて確認する
                        // 自習フラグが1・単元コードのXX番目=iと同じならtrue
                        foreach (SetteiTestGridData item in _tangenDataForGrid.Where(q => q.JISAKU == 1).ToList())
                        {
                            index = tangenCdIndex.ToString("00");

                            // 途中で欠番が出来ている場合、最後尾の自作単元コードで参照して
                            // このコードが抜け番の自作単元よりも大きいと、全てが重複判定してしまうので、注意。
                            string itemTangenCd = item.TANGEN_CD.Substring(6, 2);

                            if (index == itemTangenCd)
                            {
                                isSkip = true;
                                break;
                            }
                        }
                        if (!isSkip) { break; }
                    }
                    #endregion

                    #region そのコードが本当に未使用の単元コードなのかを再度やる

                    // 選ばれた未使用単元コードが本当に使われてないか再度確認を行う。
                    string saiyouTangenCode = SetteiTestLogic.GetJisakuTangenCode(_testSettingData, index, _CurrentSettingValues);

                    #endregion

                    if (saiyouTangenCode != "")
                    {
                        SetteiTestGridData grid = new SetteiTestGridData();
                        grid.TANGEN_CD = saiyouTangenCode;
                        // The term name comes from the logic class for the chosen term value,
                        // unlike AddJisakuTangen, which copies it from the template.
                        grid.GAKKI_CD = gakki;
                        grid.GAKKI_NAME = SetteiTestLogic.GetGakkiNameOfValue(gakki);
                        grid.GAKUNEN_CD = _CurrentSettingValues.GakunenCd;
                        grid.KYOKA_CD = _CurrentSettingValues.KyokaCd;

                        grid.ORDERNO = ugGrid.Rows.Count + 1;

                        grid.JISAKU = 1;

                        grid.IS_SYUKEI = 1;

                        grid.OMOMI = 100;

                        grid.HAKKO_CD = ___MAX_TANGEN;

                        grid.TEST_OTHER_CD = ___TEST_OTHER_CD;

                        grid.TEST_TYPE_CD = Convert.ToInt32(saiyouTangenCode.Substring(10, 2));
                        grid.JYUNKYO_CD = Convert.ToInt32(saiyouTangenCode.Substring(3, 2));

                        grid.TANGEN_JYUNKYO_CD = saiyouTangenCode.Substring(1, 5) + "99";
                        // The row is added through the BindingSource, so it is part of
                        // _tangenDataForGrid and is picked up by the next number search and by
                        // SaveData.
                        _BindingSource.Add(grid);

                        IsEdit = true;
                    }
                    else
                    {
                        ShowNotifyErrorMessage("この学年・教科の「テスト・教科書の設定」が設定されておりません" + "\n" +
                            "自作単元を追加するには先に設定する必要があります");
                    }
                }
                else
                {
                    ShowNotifyErrorMessage("単元データの最大登録数を超えるため、行追加ができません");
                }
            }
            catch (Exception ex)
            {
                LoggerWrap.Error(ex.Message, ex.StackTrace);
                ShowExceptionMessage(ex);
            }
        }

        /// <summary>
        /// Deletes the active row after checking its term lock and asking for confirmation, then
        /// renumbers ORDERNO so the remaining rows run from 1 without gaps.
        /// </summary>
        private void ugdLeft_DeleteRow(object sender, EventArgs e)
        {
            try
            {
                UltraGrid ugGrid = this.ugdLeft;

                string deleteMessage = ___MSG_DELETE_TANGEN;

                if (0 < ugGrid.Rows.Count)
                {
                    if (!object.Equals(ugGrid.ActiveRow, null))
                    {
                        string gakki = ugGrid.ActiveRow.Cells["GAKKI_CD"].Text;
                        // The lock is checked for the row's own term, which matters on the
                        // whole-year term where rows belong to different terms.
                        if (CheckIsDataLockOfGakki(Int32.Parse(gakki), true)) return;

                        if (ShowYesNoMessage(deleteMessage))
                        {
                            // The index, order number and code are read before Delete, because the
                            // row is gone afterwards.
                            int rowIndex = ugGrid.ActiveRow.Index;
                            int startNumber = Convert.ToInt32(ugGrid.ActiveRow.Cells["ORDERNO"].Value);
                            string deleteTangenCode = ugGrid.ActiveRow.Cells["TANGEN_CD"].Value.ToString();

                            ugGrid.ActiveRow.Delete();

                            // After the last row is deleted, the new last row is activated so that
                            // a row stays selected; when the grid is empty nothing is activated.
                            if (ugGrid.Rows.Count == rowIndex &&
                                    0 < ugGrid.Rows.Count)
                            {
                                ugGrid.Rows[rowIndex - 1].Activate();
                            }

                            // Renumbers the rows after the deleted one from its old number, as
                            // strings in format "0"; the loop below then overwrites every ORDERNO.
                            _StuffRowData(ugGrid, rowIndex, startNumber, "0", "ORDERNO");

                            // Final numbering by position: after deleting the second of four rows,
                            // the remaining three get 1, 2 and 3.
                            for (int i = 0; i < ugGrid.Rows.Count; i++)
                            {
                                ugGrid.Rows[i].Cells["ORDERNO"].Value = (i + 1);
                            }

                            IsEdit = true;
                        }
                    }
                    else
                    {
                        ShowNotifyErrorMessage("単元情報が選択されていません");
                    }
                }
                else
                {
                    ShowNotifyErrorMessage("単元データが存在しないため、行削除ができません");
                }
            }
            catch (Exception ex)
            {
                LoggerWrap.Error(ex.Message, ex.StackTrace);
                ShowExceptionMessage(ex);
            }
        }

        /// <summary>
        /// 単元グリッド上での、アクティブな行を削除の場合の処理
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void ugdLeft_BeforeRowsDeleted(object sender, Infragistics.Win.UltraWinGrid.BeforeRowsDeletedEventArgs e)
        {
            // Turns off the grid's own confirmation, since ugdLeft_DeleteRow has already asked
            // with its own message.
            try
            {
                //表示メッセージを「しない」に設定
                e.DisplayPromptMsg = false;
            }
            catch (ApplicationException apex)
            {
                LoggerWrap.Error(apex.Message, apex.StackTrace);
                ShowNotifyErrorMessage(apex.Message);
            }
            catch (Exception ex)
            {
                LoggerWrap.Error(ex.Message, ex.StackTrace);
                ShowExceptionMessage(ex);
            }
        }

        /// <summary>
        /// 単元の上移動
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void ugdLeft_MoveUpRow(object sender, EventArgs e)
        {
            // Moves the active row up one place. On the whole-year term, a move across a term
            // boundary first changes the row's term, and the row moves only on the next press.
            try
            {
                UltraGrid ugGrid = this.ugdLeft;
                if (!object.Equals(ugGrid.ActiveRow, null))
                {
                    if (0 < ugGrid.ActiveRow.Index)
                    {
                        // A false result means the term was changed or the user declined, and in
                        // both cases the row is not moved.
                        if (_IsChangeGakkiCd(ugGrid, true))
                        {
                            _SwapGridRowData(ugGrid.ActiveRow.Index, ugGrid.ActiveRow.Index - 1);
                            IsEdit = true;
                        }
                    }
                    else
                    {
                        // The first row cannot move up, but _IsChangeGakkiCd may still shift its
                        // term down by one; the message appears only when no term change was
                        // offered.
                        if (_IsChangeGakkiCd(ugGrid, true))
                        {
                            ShowNotifyErrorMessage(___NOT_MOVEUP_ROW_MSG);
                        }
                    }
                }
                else
                {
                    ShowNotifyErrorMessage("単元情報が選択されていません");
                }
            }
            catch (Exception ex)
            {
                LoggerWrap.Error(ex.Message, ex.StackTrace);
                ShowExceptionMessage(ex);
            }
        }

        /// <summary>
        /// 単元の下移動
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void ugdLeft_MoveDownRow(object sender, EventArgs e)
        {
            // Mirror of ugdLeft_MoveUpRow for moving down, with the last row as the edge case.
            try
            {
                UltraGrid ugGrid = this.ugdLeft;
                if (!object.Equals(ugGrid.ActiveRow, null))
                {
                    // The last row cannot move down; only its term may change, within the term
                    // system's upper limit.
                    if (ugGrid.Rows.Count - 1 > ugGrid.ActiveRow.Index)
                    {
                        if (_IsChangeGakkiCd(ugGrid, false))
                        {
                            _SwapGridRowData(ugGrid.ActiveRow.Index, ugGrid.ActiveRow.Index + 1);
                            IsEdit = true;
                        }
                    }
                    else
                    {
                        if (_IsChangeGakkiCd(ugGrid, false))
                        {
                            ShowNotifyErrorMessage(___NOT_MOVEDOWN_ROW_MSG);
                        }
                    }
                }
                else
                {
                    ShowNotifyErrorMessage("単元情報が選択されていません");
                }
            }
            catch (Exception ex)
            {
                LoggerWrap.Error(ex.Message, ex.StackTrace);
                ShowExceptionMessage(ex);
            }
        }

        #region グリッドの制御をするプライベートメソッド部

        /// <summary>
        /// 選択行データを削除する
        /// </summary>
        /// <param name="deleteRowIndex">削除する行位置</param>
        private void _DeleteRowData(int deleteRowIndex)
        {
            // Deletes the row at the given index, activates the row that takes its place or the
            // new last row, and renumbers ORDERNO from the deleted row's number as ints.
            try
            {
                UltraGrid ugGrid = this.ugdLeft;
                int startNumber = Convert.ToInt32(ugGrid.Rows[deleteRowIndex].Cells["ORDERNO"].Value);
                ugGrid.Rows[deleteRowIndex].Delete();

                // 行データを全て削除した場合
                if (object.Equals(ugGrid.Rows.Count, deleteRowIndex))
                {
                    // An empty grid only receives focus, since there is no row to activate.
                    if (ugGrid.Rows.Count == 0)
                    {

                        this.ugdLeft.Focus();
                    }
                    else
                    {
                        ugGrid.Rows[deleteRowIndex - 1].Activate();
                    }
                }
                else
                {
                    ugGrid.Rows[deleteRowIndex].Activate();
                }

                // An empty format writes ints: deleting the row numbered 3 at index 2 gives the
                // rows from index 2 onward the numbers 3, 4 and so on.
                _StuffRowData(ugGrid, deleteRowIndex, startNumber, "", "ORDERNO");
            }
            catch (Exception ex)
            {
                LoggerWrap.Error(ex.Message, ex.StackTrace);
                ShowExceptionMessage(ex);
            }
        }

        /// <summary>
        /// グリッドアクティブ行の削除時のメッセージを設定する
        /// </summary>
        /// <param name="deleteRowIndex"></param>
        /// <returns></returns>
        private string _GetDeleteTangenMsg(int deleteRowIndex)
        {
            // Builds the delete confirmation text, asking the data context whether scores exist
            // for the unit at the given row, and uses a stronger warning when they do.
            string deleteMessage = string.Empty;

            try
            {
                UltraGrid ugGrid = this.ugdLeft;
                bool isExistsTokutenData = false;
                string tangenCd = string.Empty;
                if (0 < ugGrid.Rows.Count &&
                        !object.Equals(ugGrid.Rows[deleteRowIndex].Cells["TANGEN_CD"].Value, null))
                {
                    // 行データを削除する場合の単元コード
                    tangenCd = ugGrid.Rows[deleteRowIndex].Cells["TANGEN_CD"].Value.ToString();
                    // The unit code is written into the shared _CurrentSettingValues.TangenCd,
                    // because IsExistTokutenDataByTangen reads it from there; it stays set after
                    // the call.
                    _CurrentSettingValues.TangenCd = tangenCd;
                    try
                    {
                        // Connects only for this lookup and always disconnects. A lookup failure
                        // is logged and treated as no scores.
                        _dcOfShukei.Connect(isParallel: false);
                        // 得点情報確認
                        isExistsTokutenData = SetteiTestLogic.IsExistTokutenDataByTangen(
                        _dcOfShukei, base.GetCacheOfJidoData, _CurrentSettingValues);
                    }
                    catch (Exception ex)
                    {
                        LoggerWrap.Warning(ex.Message, ex.StackTrace);
                    }
                    finally
                    {
                        _dcOfShukei.DisConnect();
                    }
                }

                if (isExistsTokutenData)
                {
                    deleteMessage = "選択されている単元情報の中に、得点情報が存在している単元情報が存在します。" + "\n" +
                        "選択されている単元情報を削除しますが、よろしいですか？";
                }
                else
                {
                    deleteMessage = "選択されている単元情報を削除しますが、よろしいですか？";
                }
            }
            catch (Exception ex)
            {
                LoggerWrap.Error(ex.Message, ex.StackTrace);
                throw;
            }

            return deleteMessage;
        }

        /// <summary>
        /// 行の操作可／不可を設定
        /// </summary>
        /// <param name="isReadOnly"></param>
        private void _RowCellToReadOnly(UltraGridRow row, bool isReadOnly)
        {
            // NoEdit for read-only rows locks the name, the three KANTEN and the three HAITEN
            // cells; weight and the count flag stay editable either way.
            try
            {
                // ReadOnlyをtrueで編集不可能にする。
                Infragistics.Win.UltraWinGrid.Activation activation = ((isReadOnly) ? Infragistics.Win.UltraWinGrid.Activation.NoEdit : Infragistics.Win.UltraWinGrid.Activation.AllowEdit);
                row.Cells["TANGEN_NAME"].Activation = activation;

                // 観点、配点
                row.Cells["KANTEN_CD_1"].Activation = activation;
                row.Cells["HAITEN_1"].Activation = activation;

                row.Cells["KANTEN_CD_2"].Activation = activation;
                row.Cells["HAITEN_2"].Activation = activation;

                row.Cells["KANTEN_CD_3"].Activation = activation;
                row.Cells["HAITEN_3"].Activation = activation;

                // 重み、集計対象は常に編集可
                row.Cells["OMOMI"].Activation = Activation.AllowEdit;
                // IS_SYUKEI stays editable so that built-in units can still be excluded from
                // totals.
                row.Cells["IS_SYUKEI"].Activation = Activation.AllowEdit;
            }
            catch (Exception ex)
            {
                LoggerWrap.Error(ex.Message, ex.StackTrace);
                // Any failure setting the activations is wrapped and rethrown.
                throw new ApplicationException("行削除後の繰り上げ処理に失敗しました。", ex);
            }
        }

        /// <summary>
        /// 指定されたグリッド行から順次値をセットする
        /// </summary>
        /// <param name="grid"></param>
        /// <param name="startRowIndex">グリッド行指定</param>
        /// <param name="startNumber">セットする開始ナンバー</param>
        /// <param name="format">フォーマット文字列</param>
        /// <param name="cellName">セットするセルの名称</param>
        private void _StuffRowData(UltraGrid grid, int startRowIndex, int startNumber, string format, string cellName)
        {
            try
            {
                // Writes consecutive numbers into one column from startRowIndex to the end: with
                // startRowIndex 1 and startNumber 2, rows 1, 2 and 3 get 2, 3 and 4.
                int currentNum = startNumber;
                string setValue = string.Empty;
                // 行削除した箇所から後ろの行の数だけ繰り返す
                for (int i = startRowIndex; i < grid.Rows.Count; i++)
                {
                    // An empty format stores ints; any other format stores the number formatted as
                    // a string.
                    if (format == string.Empty)
                    {
                        grid.Rows[i].Cells[cellName].Value = currentNum;
                    }
                    else
                    {
                        setValue = currentNum.ToString(format);
                        grid.Rows[i].Cells[cellName].Value = setValue;
                    }
                    currentNum++;
                }
            }
            catch (Exception ex)
            {
                LoggerWrap.Error(ex.Message, ex.StackTrace);
                throw new ApplicationException("行削除後の繰り上げ処理に失敗しました。", ex);
            }
        }

        /// <summary>
        /// 学期が変更されているか？
        /// 総仕上げテストで行を移動する時、隣の行と学期が異なれば学期を変更する
        /// </summary>
        /// <param name="grid"></param>
        /// <param name="isUp"></param>
        /// <returns></returns>
        private bool _IsChangeGakkiCd(UltraGrid grid, bool isUp)
        {
            // Returns true when the row may be moved. On the whole-year term, when the row next to
            // it in the move direction belongs to another term, the user is asked to move the row
            // into that term instead, and the method returns false whichever answer is given.
            bool result = true;

            try
            {
                // 仕上げテストの場合に実施される
                if (_CurrentSettingValues.GakkiCd == (int)GAKKI_TYPE.NENKAN)
                {
                    // 選択行取得
                    int rowIndex = grid.ActiveRow.Index;
                    // 選択値
                    int gakkiCd = -1;
                    int gakkiVal = 1;
                    string gakkiName = "";
                    bool flg = false;

                    // Allowed term values are 1 to 3 for the three-term system and 4 to 5
                    // otherwise; at the edges a term can only step within that range.
                    int max = _CurrentSettingValues.GakkiseiCd == (int)GAKKISEI_TYPE.GAKKI_TYPE_3 ? 3 : 5;
                    int min = _CurrentSettingValues.GakkiseiCd == (int)GAKKISEI_TYPE.GAKKI_TYPE_3 ? 1 : 4;

                    // The cells must hold a term code and a non-null term name, or the conversion
                    // throws and the error is shown.
                    gakkiCd = Convert.ToInt32(grid.ActiveRow.Cells["GAKKI_CD"].Value);
                    string name = grid.ActiveRow.Cells["GAKKI_NAME"].Value.ToString();

                    #region プラス（上）移動
                    // Moving up takes the term of the row above. On the first row, the term one
                    // lower is offered if it stays at or above min: in the three-term system, row
                    // 0 with term 2 is offered term 1.
                    if (isUp)
                    {
                        // 選択行が[0]行以外
                        if (0 < rowIndex)
                        {
                            gakkiVal = Convert.ToInt32(grid.Rows[rowIndex - 1].Cells["GAKKI_CD"].Value);
                            gakkiName = grid.Rows[rowIndex - 1].Cells["GAKKI_NAME"].Value.ToString();
                            flg = true;
                        }
                        // 選択行が[0]行
                        else if (rowIndex == 0 && gakkiCd > min)
                        {
                            // 学期値取得（現在学期 - 1）
                            gakkiVal = gakkiCd - 1;
                            gakkiName = SetteiTestLogic.GetGakkiName(base.GetCacheOfGakkiData, gakkiVal, _CurrentSettingValues);
                            flg = true;
                        }
                    }
                    #endregion

                    #region マイナス（下）移動
                    else
                    {
                        // 選択行が[最後]行以外
                        if (grid.Rows.Count - 1 > rowIndex)
                        {
                            gakkiVal = Convert.ToInt32(grid.Rows[rowIndex + 1].Cells["GAKKI_CD"].Value);
                            gakkiName = grid.Rows[rowIndex + 1].Cells["GAKKI_NAME"].Value.ToString();
                            flg = true;
                        }
                        // 選択行が[最後]行
                        else if (0 < grid.Rows.Count && grid.Rows.Count - 1 == rowIndex && max > gakkiCd)
                        {
                            // 学期値取得（現在学期 + 1）
                            gakkiVal = gakkiCd + 1;
                            gakkiName = SetteiTestLogic.GetGakkiName(base.GetCacheOfGakkiData, gakkiVal, _CurrentSettingValues);
                            flg = true;
                        }
                    }
                    #endregion

                    #region Flg処理
                    // 学期値が違う場合は学期を変更する
                    if (flg && gakkiVal != gakkiCd)
                    {
                        // The prompt appears only when a target term was found and differs from
                        // the row's own term; if the terms match, result stays true and the row
                        // moves.
                        bool yorn = ShowYesNoMessage("学期が変更されますがよろしいでしょうか？");

                        if (yorn)
                        {
                            grid.ActiveRow.Cells["GAKKI_CD"].Value = gakkiVal;
                            grid.ActiveRow.Cells["GAKKI_NAME"].Value = gakkiName;
                            grid.ActiveRow.Cells["GAKKI_NAME"].Appearance.BackColor = base.GetCellBackColorByGakki(gakkiVal.ToString());

                            // After the term is changed the row stays where it is, so moving
                            // across a boundary takes two presses.
                            result = false;

                            IsEdit = true;
                        }
                        else
                        {
                            // 行の移動を取りやめる
                            result = false;
                        }
                    }
                    #endregion
                }
            }
            catch (Exception ex)
            {
                LoggerWrap.Error(ex.Message, ex.StackTrace);
                ShowExceptionMessage(ex);
            }

            return result;
        }

        /// <summary>
        /// 単元グリッド上での選択行を上移動／下移動の時に表示順の書換えを伴う入替
        /// </summary>
        /// <param name="swapFromRowIndex"></param>
        /// <param name="swapToRowIndex"></param>
        private void _SwapGridRowData(int swapFromRowIndex, int swapToRowIndex)
        {
            try
            {
                // Swaps the active row with its neighbour while keeping each position's ORDERNO.
                // Moving row 2 (ORDERNO 3) up leaves the moved row at index 1 with 2 and the
                // displaced row at index 2 with 3.
                UltraGrid ugGrid = this.ugdLeft;
                int fromStartNumber = Convert.ToInt32(ugGrid.Rows[swapFromRowIndex].Cells["ORDERNO"].Value);
                int toStartNumber = Convert.ToInt32(ugGrid.Rows[swapToRowIndex].Cells["ORDERNO"].Value);
                // Moves the active row, not the row at swapFromRowIndex; both callers pass the
                // active row's index, so the two are the same.
                ugGrid.Rows.Move(ugGrid.ActiveRow, swapToRowIndex);

                // Reassigns the saved numbers by position after the move.
                ugGrid.Rows[swapFromRowIndex].Cells["ORDERNO"].Value = fromStartNumber;
                ugGrid.Rows[swapToRowIndex].Cells["ORDERNO"].Value = toStartNumber;
            }
            catch (Exception ex)
            {
                LoggerWrap.Error(ex.Message, ex.StackTrace);
                ShowExceptionMessage(ex);
            }
        }

        /// <summary>
        /// 表示中の単元と単元小設問を再読み込みする
        /// </summary>
        private void _ReloadTangenDataAndSyomonData()
        {
            try
            {
                // After confirmation, rebuilds _tangenData from the cached units and test settings
                // without resetting (false) and reshows the grid marked as edited, so the reloaded
                // list is saved only if the user saves.
                bool ynResult = ShowYesNoMessage("単元を再読み込みします。\n（すでに登録済みの単元データに影響はありません。）");

                if (ynResult)
                {
                    //単元（と単元小問）データを再読み込みする。
                    try
                    {
                        // If the rebuild fails, the warning is logged and the grid is rebuilt from
                        // the previous _tangenData.
                        _tangenData = SetteiTestLogic.GetUpdateTangenData(
                            base.GetCacheOfTangenData, _testSettingData, false, _CurrentSettingValues);
                    }
                    catch (Exception ex)
                    {
                        LoggerWrap.Warning(ex.Message, ex.StackTrace);
                    }

                    IsEdit = true;

                    SetupGrid();

                    LoadGridData();
                }
            }
            catch (Exception ex)
            {
                LoggerWrap.Error(ex.Message, ex.StackTrace);
                ShowExceptionMessage(ex);
            }
        }

        /// <summary>
        /// 表示中の単元を初期値に戻す
        /// </summary>
        private void _InitTangenDataAndSyomonData()
        {
            try
            {
                // 初期化処理を走らせるかどうか
                bool ynResult = ShowAlertYesNoMessage("初期値に戻します。登録の際、登録済みの単元情報は、\n得点情報等とともに削除されますがよろしいですか？", isYes: false);

                // After an alert that defaults to No, rebuilds the units in reset mode (true),
                // reshows them, and saves at once without the commit dialog.
                if (ynResult)
                {
                    //単元（と単元小問）データを再読み込みする。
                    try
                    {
                        _tangenData = SetteiTestLogic.GetUpdateTangenData(
                            base.GetCacheOfTangenData, _testSettingData, true, _CurrentSettingValues);
                    }
                    catch (Exception ex)
                    {
                        LoggerWrap.Warning(ex.Message, ex.StackTrace);
                    }


                    SetupGrid();

                    LoadGridData();

                    // Set only around this save so SetTangenData can tell a reset from an ordinary
                    // save, and cleared in finally even if the save throws.
                    InitDataByTangen = true;
                    try
                    {
                        SaveData(false);
                    }
                    catch (Exception ex)
                    {
                        LoggerWrap.Warning(ex.Message, ex.StackTrace);
                    }
                    finally
                    {
                        InitDataByTangen = false;
                    }

                    ShowNotifyInformationMessage("単元データは初期値に戻りました");
                }
            }
            catch (Exception ex)
            {
                LoggerWrap.Error(ex.Message, ex.StackTrace);
                ShowExceptionMessage(ex);
            }
        }

        #endregion

        /// <summary>
        /// 単元グリッドの編集モードを抜ける前の処理
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void ugdLeft_BeforeExitEditMode(object sender, Infragistics.Win.UltraWinGrid.BeforeExitEditModeEventArgs e)
        {
            // Skips the check while _ugdLeftSuspend is set, since those writes come from this
            // class, not the user.
            if (!_ugdLeftSuspend)
            {
                // Checks the typed text of the active cell. On a bad value, the cell's stored
                // value is assigned to itself, its text is selected and leaving edit mode is
                // cancelled, so the user stays in the cell.
                if (!this._IsEffectiveGridActiveValue(this.ugdLeft.ActiveCell, this.ugdLeft.ActiveCell.Text, true))
                {
                    this.ugdLeft.ActiveCell.Value = this.ugdLeft.ActiveCell.Value;
                    this.ugdLeft.ActiveCell.SelectAll();
                    e.Cancel = true;
                }
            }
        }

        /// <summary>
        /// フォーカスがついた時の処理
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void ugdLeft_Enter(object sender, EventArgs e)
        {
            try
            {
                // Entering the grid without an active cell selects the first cell of the first
                // row, so keyboard input has a target.
                UltraGrid ugGrid = this.ugdLeft;

                if (0 < ugGrid.Rows.Count && ugGrid.ActiveCell == null)
                {
                    ugGrid.ActiveCell = ugGrid.Rows[0].Cells[0];
                }
            }
            catch (Exception ex)
            {
                LoggerWrap.Error(ex.Message, ex.StackTrace);
            }
        }

        /// <summary>
        /// グリッドコントロールでキーが押された場合の処理
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        /// <remarks></remarks>
        private void ugdLeft_KeyDown(object sender, System.Windows.Forms.KeyEventArgs e)
        {
            try
            {
                // Tab on the last cell of the last row and Shift+Tab on the first cell of the
                // first row move focus out of the grid instead of wrapping. KeyData must match
                // exactly, so other modifier combinations are not handled. CellActionEnterEditMode
                // then runs for every key.
                UltraGrid ugGrid = (UltraGrid)sender;

                switch (e.KeyData)
                {
                    case System.Windows.Forms.Keys.Tab:
                        UltraGridCell actCell = ugGrid.ActiveCell;

                        if (actCell != null)
                        {
                            // The last column index counts every column in the band, hidden ones
                            // included.
                            int colEnd = ugGrid.DisplayLayout.Bands[0].Columns.Count - 1;
                            int rowEnd = ugGrid.Rows.Count - 1;

                            // 最終列・最終行なら次のコントロールへ移動
                            if (actCell.Column.Index.Equals(colEnd) && actCell.Row.Index.Equals(rowEnd))
                            {
                                //同じフォーム内で次のコントロールを選択します。
                                this.SelectNextControl(this.ActiveControl, true, true, true, true);
                                e.Handled = true;
                            }
                        }
                        break;
                    case System.Windows.Forms.Keys.Tab | System.Windows.Forms.Keys.Shift:

                        UltraGridCell vCell = ugGrid.ActiveCell;

                        if (vCell != null)
                        {
                            if (vCell.Column.Index.Equals(0) && vCell.Row.Index.Equals(0))
                            {
                                //同じフォーム内で前のコントロールを選択します。
                                this.SelectNextControl(this.ActiveControl, false, true, true, true);
                                e.Handled = true;
                            }
                        }
                        break;
                }

                // 編集モードへの移行判定
                CellActionEnterEditMode((UltraGrid)sender, e.Modifiers, e.KeyCode);
            }
            catch (Exception ex)
            {
                LoggerWrap.Error(ex.Message, ex.StackTrace);
            }
        }

        /// <summary>
        ///  自動的にセルを移動してくれるKeyPressイベント
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        /// <remarks></remarks>
        private void ugdLeft_KeyPress(object sender, KeyPressEventArgs e)
        {
            // Enter moves the active cell to the next cell and opens it for editing; with no
            // active cell, the key is ignored.
            if (e.KeyChar == Convert.ToChar(Keys.Enter))
            {
                UltraGrid ugGrid = this.ugdLeft;
                try
                {
                    if (ugGrid.ActiveCell == null) { return; }
                    else { _MoveCursor(); }
                }
                catch (Exception ex)
                {
                    LoggerWrap.Error(ex.Message, ex.StackTrace);
                    ShowExceptionMessage(ex);
                }
            }
        }

        /// <summary>
        /// カーソルの移動処理
        /// </summary>
        private void _MoveCursor()
        {
            // Finds the next cell to edit after Enter. It takes the band's columns, drops those
            // whose label position is None or whose key starts with HEAD_, trims hidden columns
            // from the end, and lets GetNextMoveCell choose using the user's CursorMove setting.
            UltraGrid ugGrid = this.ugdLeft;

            int rowIndex = 0;
            int maxRowIndex = ugGrid.Rows.Count - 1;

            int columnIndex = 0;

            // 共通レイアウト取得
            UltraGridColumn[] layout = GetColumnsCollectionArray(ugGrid.DisplayLayout.Bands[0].Columns);
            // ラベルのみ非表示の列やヘッダー用の列を除く
            UltraGridColumn[] layout2 = layout.Where(q => q.RowLayoutColumnInfo.LabelPosition != LabelPosition.None && !q.Key.StartsWith("HEAD_"))
                .Select(q => q).ToArray();

            // 末尾から非表示の列を除いて、最大列位置を求める
            int maxColumnIndex = layout2.Count() - 1;
            // Counts back from the last listed column past hidden ones: with eight listed columns
            // and the last two hidden, maxColumnIndex ends at 5. Index 0 is never examined.
            for (int i = maxColumnIndex; i > 0; i--)
            {
                if (!layout2[i].Hidden)
                {
                    break;
                }
                maxColumnIndex--;
            }

            // The move direction comes from the current settings, not from the key.
            int cursorMove = _CurrentSettingValues.CursorMove;

            ugGrid.ActiveCell = GetNextMoveCell(ugGrid, rowIndex, maxRowIndex, columnIndex, maxColumnIndex, cursorMove);

            // The chosen cell is opened for editing at once, which is why Enter goes from one
            // entry to the next.
            ugGrid.PerformAction(UltraGridAction.EnterEditMode);
        }

        /// <summary>
        /// 単元グリッドのセルの更新が済んだ
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void ugdLeft_AfterCellUpdate(object sender, Infragistics.Win.UltraWinGrid.CellEventArgs e)
        {
            // Every cell change made by the user marks the screen as edited, so navigation and the
            // update button prompt to save.
            if (!_ugdLeftSuspend)
            {
                IsEdit = true;
            }
        }

        /// <summary>
        /// IMEモードを強制的にコントロールする（自作単元の「単元名」のみIMEその他はIMEモードオフ）
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void ugdLeft_BeforeCellActivate(object sender, CancelableCellEventArgs e)
        {
            // IME input is on only for TANGEN_NAME columns; in all other cells it is disabled,
            // since they take codes and numbers.
            if (e.Cell.Column.Key.StartsWith("TANGEN_NAME"))
            {
                // 単元名のみ
                ugdLeft.ImeMode = ImeMode.On;
            }
            else
            {
                ugdLeft.ImeMode = ImeMode.Disable;
            }
        }

        /// <summary>
        /// 単元情報を出力する機能
        /// </summary>
        private void ExportTangenData()
        {
            try
            {

                #region //保存場所とデフォルトファイル名を指定
                // The default name joins the product name, the words for self-made unit data, the
                // subject name and today's date as yyyyMMdd.
                string initFileName = AppConfig.AppSettings.ProductName + "自作単元データ" +
                                "_" + _CurrentSettingValues.KyokaName + 
                                "_" + System.DateTime.Now.ToString("yyyyMMdd");
                // The dialog starts in the Backup folder beside the application folder, the same
                // place ImportTangenData opens.
                string path = Path.GetFullPath(Application.StartupPath + "\\..\\Backup\\");
                string strFileName = Util.GetSaveFileName(path, initFileName, ".csv", AppConfig.AppSettings.ProductName + "自作単元データ_(*.csv)|*.csv|すべてのファイル(*.*)|*.*");
	            #endregion

                string exportData;

                if (strFileName != null)
                {
                    // The wait cursor is set only once a file is chosen; finally resets it on
                    // every path.
                    this.Cursor = Cursors.WaitCursor;
                    // An empty export string means there are no self-made units, and in that case
                    // nothing is written and no file is created.
                    exportData = SetteiTestLogic.GetExportTangenData(base.GetCacheOfTangenSyosetumonDataOfRaw, _tangenData, _CurrentSettingValues);
                    if (exportData.Length > 0)
                    {
                        // Writes the CSV in Shift_JIS and overwrites an existing file.
                        using (StreamWriter sw = new StreamWriter(strFileName, false, System.Text.Encoding.GetEncoding("shift_jis")))
                        {
                            sw.Write(exportData);
                        }
                        ShowNotifyInformationMessage("自作単元の書き出し処理が完了しました");
                    }
                    else
                    {
                        ShowNotifyErrorMessage("自作単元が登録されていないため書き出しする事ができませんでした");
                    }
                }
            }
            catch (Exception ex)
            {
                LoggerWrap.Error(ex.Message, ex.StackTrace);
                ShowNotifyErrorMessage("自作単元の書き出し処理でエラーが発生しました");
            }
            finally
            {
                this.Cursor = Cursors.Default;
            }
        }

        /// <summary>
        /// 単元情報を取り込む機能
        /// </summary>
        private void ImportTangenData()
        {
            string fileName = String.Empty;
            try
            {
                // Importing needs a test setting for the current grade and subject; without one
                // the user is told to set it up first.
                if (SetteiTestLogic.IsTestSettingByGakunenAndKyoka(_testSettingData, _CurrentSettingValues))
                {
                    // GetDirectoryName of the startup path gives its parent folder, so the dialog
                    // opens the backup folder beside the application folder.
                    string targetDir = Path.GetDirectoryName(Application.StartupPath);
                    targetDir = Path.Combine(targetDir, "backup");

                    OpenFileDialog ofdSelectFile = new System.Windows.Forms.OpenFileDialog();
                    ofdSelectFile.InitialDirectory = targetDir;
                    ofdSelectFile.Filter = @"CSVファイル(*.csv)|*.csv";

                    ofdSelectFile.FilterIndex = 0;
                    ofdSelectFile.RestoreDirectory = true;
                    //「ファイルを開く」ダイアログボックスを表示する
                    System.Windows.Forms.DialogResult dr = ofdSelectFile.ShowDialog(this);

                    if (dr == DialogResult.OK)
                    {
                        fileName = ofdSelectFile.FileName;

                        //ファイルの拡張子を取得
                        string extension = System.IO.Path.GetExtension(fileName);

                        // Only the lowercase extensions .txt and .csv are accepted; any other
                        // choice ends the import without a message.
                        if (extension == ".txt" || extension == ".csv")
                        {
                            bool blnResult = false; 

                            #region 更新処理

                            try
                            {
                                try
                                {
                                    // Clears the diff list and runs the base pre-save hook, as
                                    // SaveData does, before writing.
                                    _diffTangenData = new List<TangenData>();

                                    base.PreSaveData();

                                    // SetImportTangenData reads the file and writes in the same
                                    // transaction. Only ProcessingSuccess leads to doCommit; any
                                    // other result skips the commit and shows its message when it
                                    // has one.
                                    using (TransactionScope ts = new TransactionScope())
                                    {
                                        _dcOfShukei.Connect(isParallel: false);

                                        ResultEnumStatus resultEnum = SetteiTestLogic.SetImportTangenData(
                                            _dcOfShukei, fileName, _tangenData, _testSettingData, _CurrentSettingValues);

                                        if (resultEnum == ResultEnumStatus.ProcessingSuccess)
                                        {
                                            base.doCommit(ts);
                                            blnResult = true;
                                            _quatetoCache.IsValidate = true;
                                        }
                                        else if (!String.IsNullOrEmpty(resultEnum.Message))
                                        {
                                            base.ShowNotifyErrorMessage(resultEnum.Message);
                                            blnResult = false;
                                        }
                                        else
                                        {
                                            blnResult = false;
                                        }
                                    }
                                    #region 教材情報修正権限再設定
                                    // Refreshes the same class caches as SaveData, while the
                                    // context is still connected.
                                    if (blnResult)
                                    {
                                        int classCd = _CurrentSettingValues.ClassCd;
                                        _quatetoCache.AppRecodeData.TangenData = SetteiTestLogic.GetCaheDataByClassOfTangen(_dcOfShukei, classCd);
                                        _quatetoCache.AppRecodeData.TangenSyosetumonData = SetteiTestLogic.GetCaheDataByClassOfTangenSyosetumon(_dcOfShukei, classCd);
                                        _quatetoCache.AppRecodeData.TokutenData = SetteiTestLogic.GetCaheDataByClassOfTokuten(_dcOfShukei, classCd);
                                        _quatetoCache.AppRecodeData.TokutenKanitaiData = SetteiTestLogic.GetCaheDataByClassOfTokutenKanitai(_dcOfShukei, classCd);
                                        _quatetoCache.AppRecodeData.TokutenSyosetumonData = SetteiTestLogic.GetCaheDataByClassOfTokutenSyosetumon(_dcOfShukei, classCd);

                                        // Takes the unit list straight from the refreshed cache;
                                        // PreLoadData below narrows it again for the current
                                        // settings.
                                        _tangenData = base.GetCacheOfTangenData;
                                        // ここを変更しないと、再セットした日は教師命令書でエラーになる。
                                        _quatetoCache.AppRecodeData.UpdataInChargeData(
                                            _dcOfShukei.TANGEN_DAT.FindLlst<TANGEN_DAT>(),
                                            _dcOfShukei.TANGEN_SYOSETUMON_DAT.FindLlst<TANGEN_SYOSETUMON_DAT>(),
                                            _quatetoCache.LoginInfo.TEACHER_CD
                                        );
                                    }
                                    #endregion
                                }
                                catch (Exception ex)
                                {
                                    LoggerWrap.Warning(ex.Message, ex.StackTrace);
                                }
                                finally
                                {
                                    // Disconnects whether or not the import succeeded; failures
                                    // are logged as warnings without a dialog.
                                    _dcOfShukei.DisConnect();
                                }

                                if (blnResult)
                                {
                                    // After a successful import, the left unit list is reset and
                                    // the grid is rebound from freshly loaded units, without
                                    // SetupGrid.
                                    this._leftNavi.InitTangenListBox();
                                    this.PreLoadData();
                                    LoadGridData();

                                    base.ShowNotifyInformationMessage("自作単元の読み込み処理が完了いたしました");
                                }
                            }
                            catch (Exception ex)
                            {
                                LoggerWrap.Warning(ex.Message, ex.StackTrace);
                            }
                            #endregion
                        }
                    }
                }
                else
                {
                    base.ShowNotifyErrorMessage("この学年・教科の「テスト・教科書の設定」が設定されておりません" + "\n" +
                        "自作単元をインポートするには先に設定する必要があります");
                }

            }
            catch (Exception ex)
            {
                LoggerWrap.Warning(ex.Message, ex.StackTrace);
                base.ShowNotifyErrorMessage("バックアップ復元処理でエラーが発生しました");
            }
        }

        /// <summary>
        /// 総仕上げテストの自作単元に設定する学期を求める。
        /// 現在のローカルのデータから、現在が実質第何学期かを求める。
        /// </summary>
        /// <param name="gakkiData"></param>
        /// <param name="gakkiseiCd"></param>
        /// <returns></returns>
        public int GetNowGakki(List<GAKKI_SETTING_DAT> gakkiData, int gakkiseiCd)
        {
            // 返却値
            int returnGakiCd = 0;

            try
            {
                // Works only when the term table has exactly seven entries; any other count
                // returns 0. The three-term system uses entries 0 to 2 as terms 1 to 3, and any
                // other value of gakkiseiCd uses entries 3 and 4 as terms 4 and 5.
                if (gakkiData.Count == 7)
                {

                    // 2学期制3学期制どちらも同じリストを使用
                    List<GakkiStartEndData> startEndList = new List<GakkiStartEndData>();

                    // Each term runs from its own start date up to, but not including, the next
                    // term's start. The first range is stretched 99 years back and the last 99
                    // years forward, so a date before or after the school year still falls in the
                    // first or last term.
                    if (gakkiseiCd == 3)
                    {
                        GakkiStartEndData startEndData1 = new GakkiStartEndData();
                        startEndData1.GAKKI_CD = 1;
                        startEndData1.START_DATE = gakkiData[0].START_DATE.AddYears(-99);
                        startEndData1.END_DATE = gakkiData[1].START_DATE;
                        startEndList.Add(startEndData1);

                        GakkiStartEndData startEndData2 = new GakkiStartEndData();
                        startEndData2.GAKKI_CD = 2;
                        startEndData2.START_DATE = gakkiData[1].START_DATE;
                        startEndData2.END_DATE = gakkiData[2].START_DATE;
                        startEndList.Add(startEndData2);

                        GakkiStartEndData startEndData3 = new GakkiStartEndData();
                        startEndData3.GAKKI_CD = 3;
                        startEndData3.START_DATE = gakkiData[2].START_DATE;
                        startEndData3.END_DATE = gakkiData[2].END_DATE.AddYears(99);
                        startEndList.Add(startEndData3);
                    }
                    else
                    {
                        GakkiStartEndData startEndData4 = new GakkiStartEndData();
                        startEndData4.GAKKI_CD = 4;
                        // In the two-term year, term 4 ends where term 5 starts, so a date between
                        // the two counts as term 4.
                        startEndData4.START_DATE = gakkiData[3].START_DATE.AddYears(-99);
                        startEndData4.END_DATE = gakkiData[4].START_DATE;
                        startEndList.Add(startEndData4);

                        GakkiStartEndData startEndData5 = new GakkiStartEndData();
                        startEndData5.GAKKI_CD = 5;
                        startEndData5.START_DATE = gakkiData[4].START_DATE;
                        startEndData5.END_DATE = gakkiData[4].END_DATE.AddYears(99);
                        startEndList.Add(startEndData5);
                    }

                    // A term matches when its start date is on or before today and its end date is
                    // after today; for example, a date between the start of entry 1 and the start
                    // of entry 2 gives term 2.
                    DateTime todayDataTime = DateTime.Today;

                    // それぞれの学期の月日から、現在の学期のStartEndデータを検索し、検索したものの中から学期コードを取得する
                    GakkiStartEndData gakkiStartEndData = startEndList
                        .Where(q => q.START_DATE <= todayDataTime && q.END_DATE > todayDataTime)
                        .FirstOrDefault();

                    // When no range matches, the result stays 0, as it also does after an
                    // exception, which is only logged.
                    if (gakkiStartEndData != null)
                    {
                        returnGakiCd = gakkiStartEndData.GAKKI_CD;
                    }
                }
            }
            catch (Exception ex)
            {
                LoggerWrap.Warning(ex.Message, ex.StackTrace);
            }

            return returnGakiCd;
        }
        #endregion

        /// <summary>
        /// Disposes the designer's component container when disposing explicitly, then lets the
        /// base class dispose the grids and panels.
        /// </summary>
        protected override void Dispose(bool disposing)
		{
			if (disposing && (this.components != null))
			{
				this.components.Dispose();
			}
			base.Dispose(disposing);
		}

		// 注:  以下のプロシージャは、Windows フォーム デザイナで必要です。
		// Windows フォーム デザイナを使用して変更できます。  
		// コード エディタを使用した変更はしないでください。
		private void InitializeComponent()
		{
            Infragistics.Win.Appearance appearance1 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance2 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance3 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance4 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance5 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance6 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance7 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance8 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance9 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance10 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance11 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance12 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance13 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance14 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance15 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance16 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance17 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance18 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance19 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance20 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance21 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance22 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance23 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance24 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance25 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance26 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance27 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance28 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance29 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance30 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance31 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance32 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance33 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance34 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance35 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance36 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance37 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance38 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance39 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance40 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance41 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance42 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance43 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance44 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance45 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance46 = new Infragistics.Win.Appearance();
            this.ucbTestType = new Infragistics.Win.UltraWinGrid.UltraCombo();
            this.ulblItemTestType = new Infragistics.Win.Misc.UltraLabel();
            this.ulblItemJyunkyo = new Infragistics.Win.Misc.UltraLabel();
            this.ulblJyunkyoName = new Infragistics.Win.Misc.UltraLabel();
            this.ulblHakko = new Infragistics.Win.Misc.UltraLabel();
            this.ucbHakkoType = new Infragistics.Win.UltraWinGrid.UltraCombo();
            this.pnlSubBody.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.ugdLeft)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ugdRight)).BeginInit();
            this.pnlSubHeader.SuspendLayout();
            this.pnlSubControl.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.ucbTestType)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ucbHakkoType)).BeginInit();
            this.SuspendLayout();
            // 
            // ugdLeft
            // 
            appearance1.BackColor = System.Drawing.SystemColors.Window;
            appearance1.BorderColor = System.Drawing.SystemColors.InactiveCaption;
            this.ugdLeft.DisplayLayout.Appearance = appearance1;
            this.ugdLeft.DisplayLayout.BorderStyle = Infragistics.Win.UIElementBorderStyle.Solid;
            this.ugdLeft.DisplayLayout.CaptionVisible = Infragistics.Win.DefaultableBoolean.False;
            this.ugdLeft.DisplayLayout.GroupByBox.BorderStyle = Infragistics.Win.UIElementBorderStyle.Solid;
            this.ugdLeft.DisplayLayout.MaxColScrollRegions = 1;
            this.ugdLeft.DisplayLayout.MaxRowScrollRegions = 1;
            appearance2.BackColor = System.Drawing.SystemColors.Window;
            appearance2.ForeColor = System.Drawing.SystemColors.ControlText;
            this.ugdLeft.DisplayLayout.Override.ActiveCellAppearance = appearance2;
            appearance3.BackColor = System.Drawing.SystemColors.Highlight;
            appearance3.ForeColor = System.Drawing.SystemColors.HighlightText;
            this.ugdLeft.DisplayLayout.Override.ActiveRowAppearance = appearance3;
            this.ugdLeft.DisplayLayout.Override.BorderStyleCell = Infragistics.Win.UIElementBorderStyle.Dotted;
            this.ugdLeft.DisplayLayout.Override.BorderStyleRow = Infragistics.Win.UIElementBorderStyle.Dotted;
            appearance4.BackColor = System.Drawing.SystemColors.Window;
            this.ugdLeft.DisplayLayout.Override.CardAreaAppearance = appearance4;
            appearance5.BorderColor = System.Drawing.Color.Silver;
            appearance5.TextTrimming = Infragistics.Win.TextTrimming.EllipsisCharacter;
            this.ugdLeft.DisplayLayout.Override.CellAppearance = appearance5;
            this.ugdLeft.DisplayLayout.Override.CellClickAction = Infragistics.Win.UltraWinGrid.CellClickAction.EditAndSelectText;
            this.ugdLeft.DisplayLayout.Override.CellPadding = 0;
            appearance6.BackColor = System.Drawing.SystemColors.Control;
            appearance6.BackColor2 = System.Drawing.SystemColors.ControlDark;
            appearance6.BackGradientAlignment = Infragistics.Win.GradientAlignment.Element;
            appearance6.BackGradientStyle = Infragistics.Win.GradientStyle.Horizontal;
            appearance6.BorderColor = System.Drawing.SystemColors.Window;
            this.ugdLeft.DisplayLayout.Override.GroupByRowAppearance = appearance6;
            appearance7.TextHAlignAsString = "Left";
            this.ugdLeft.DisplayLayout.Override.HeaderAppearance = appearance7;
            this.ugdLeft.DisplayLayout.Override.HeaderClickAction = Infragistics.Win.UltraWinGrid.HeaderClickAction.SortMulti;
            this.ugdLeft.DisplayLayout.Override.HeaderStyle = Infragistics.Win.HeaderStyle.WindowsXPCommand;
            appearance8.BackColor = System.Drawing.SystemColors.Window;
            appearance8.BorderColor = System.Drawing.Color.Silver;
            this.ugdLeft.DisplayLayout.Override.RowAppearance = appearance8;
            this.ugdLeft.DisplayLayout.Override.RowSelectors = Infragistics.Win.DefaultableBoolean.False;
            appearance9.BackColor = System.Drawing.SystemColors.ControlLight;
            this.ugdLeft.DisplayLayout.Override.TemplateAddRowAppearance = appearance9;
            this.ugdLeft.DisplayLayout.ScrollBounds = Infragistics.Win.UltraWinGrid.ScrollBounds.ScrollToFill;
            this.ugdLeft.DisplayLayout.ScrollStyle = Infragistics.Win.UltraWinGrid.ScrollStyle.Immediate;
            this.ugdLeft.DisplayLayout.ViewStyleBand = Infragistics.Win.UltraWinGrid.ViewStyleBand.OutlookGroupBy;
            // 
            // ugdRight
            // 
            appearance10.BackColor = System.Drawing.SystemColors.Window;
            appearance10.BorderColor = System.Drawing.SystemColors.InactiveCaption;
            this.ugdRight.DisplayLayout.Appearance = appearance10;
            this.ugdRight.DisplayLayout.BorderStyle = Infragistics.Win.UIElementBorderStyle.Solid;
            this.ugdRight.DisplayLayout.CaptionVisible = Infragistics.Win.DefaultableBoolean.False;
            this.ugdRight.DisplayLayout.GroupByBox.BorderStyle = Infragistics.Win.UIElementBorderStyle.Solid;
            this.ugdRight.DisplayLayout.MaxColScrollRegions = 1;
            this.ugdRight.DisplayLayout.MaxRowScrollRegions = 1;
            appearance11.BackColor = System.Drawing.SystemColors.Window;
            appearance11.ForeColor = System.Drawing.SystemColors.ControlText;
            this.ugdRight.DisplayLayout.Override.ActiveCellAppearance = appearance11;
            appearance12.BackColor = System.Drawing.SystemColors.Highlight;
            appearance12.ForeColor = System.Drawing.SystemColors.HighlightText;
            this.ugdRight.DisplayLayout.Override.ActiveRowAppearance = appearance12;
            this.ugdRight.DisplayLayout.Override.BorderStyleCell = Infragistics.Win.UIElementBorderStyle.Dotted;
            this.ugdRight.DisplayLayout.Override.BorderStyleRow = Infragistics.Win.UIElementBorderStyle.Dotted;
            appearance13.BackColor = System.Drawing.SystemColors.Window;
            this.ugdRight.DisplayLayout.Override.CardAreaAppearance = appearance13;
            appearance14.BorderColor = System.Drawing.Color.Silver;
            appearance14.TextTrimming = Infragistics.Win.TextTrimming.EllipsisCharacter;
            this.ugdRight.DisplayLayout.Override.CellAppearance = appearance14;
            this.ugdRight.DisplayLayout.Override.CellClickAction = Infragistics.Win.UltraWinGrid.CellClickAction.EditAndSelectText;
            this.ugdRight.DisplayLayout.Override.CellPadding = 0;
            appearance15.BackColor = System.Drawing.SystemColors.Control;
            appearance15.BackColor2 = System.Drawing.SystemColors.ControlDark;
            appearance15.BackGradientAlignment = Infragistics.Win.GradientAlignment.Element;
            appearance15.BackGradientStyle = Infragistics.Win.GradientStyle.Horizontal;
            appearance15.BorderColor = System.Drawing.SystemColors.Window;
            this.ugdRight.DisplayLayout.Override.GroupByRowAppearance = appearance15;
            appearance16.TextHAlignAsString = "Left";
            this.ugdRight.DisplayLayout.Override.HeaderAppearance = appearance16;
            this.ugdRight.DisplayLayout.Override.HeaderClickAction = Infragistics.Win.UltraWinGrid.HeaderClickAction.SortMulti;
            this.ugdRight.DisplayLayout.Override.HeaderStyle = Infragistics.Win.HeaderStyle.WindowsXPCommand;
            appearance17.BackColor = System.Drawing.SystemColors.Window;
            appearance17.BorderColor = System.Drawing.Color.Silver;
            this.ugdRight.DisplayLayout.Override.RowAppearance = appearance17;
            this.ugdRight.DisplayLayout.Override.RowSelectors = Infragistics.Win.DefaultableBoolean.False;
            appearance18.BackColor = System.Drawing.SystemColors.ControlLight;
            this.ugdRight.DisplayLayout.Override.TemplateAddRowAppearance = appearance18;
            this.ugdRight.DisplayLayout.ScrollBounds = Infragistics.Win.UltraWinGrid.ScrollBounds.ScrollToFill;
            this.ugdRight.DisplayLayout.ScrollStyle = Infragistics.Win.UltraWinGrid.ScrollStyle.Immediate;
            this.ugdRight.DisplayLayout.ViewStyleBand = Infragistics.Win.UltraWinGrid.ViewStyleBand.OutlookGroupBy;
            // 
            // pnlSubHeader
            // 
            this.pnlSubHeader.Controls.SetChildIndex(this.ulblTitle, 0);
            // 
            // pnlSubControl
            // 
            this.pnlSubControl.Controls.Add(this.ucbHakkoType);
            this.pnlSubControl.Controls.Add(this.ulblHakko);
            this.pnlSubControl.Controls.Add(this.ulblJyunkyoName);
            this.pnlSubControl.Controls.Add(this.ulblItemJyunkyo);
            this.pnlSubControl.Controls.Add(this.ulblItemTestType);
            this.pnlSubControl.Controls.Add(this.ucbTestType);
            // 
            // ucbTestType
            // 
            this.ucbTestType.CheckedListSettings.CheckStateMember = "";
            appearance19.BackColor = System.Drawing.SystemColors.Window;
            appearance19.BorderColor = System.Drawing.SystemColors.InactiveCaption;
            this.ucbTestType.DisplayLayout.Appearance = appearance19;
            this.ucbTestType.DisplayLayout.BorderStyle = Infragistics.Win.UIElementBorderStyle.Solid;
            this.ucbTestType.DisplayLayout.CaptionVisible = Infragistics.Win.DefaultableBoolean.False;
            appearance20.BackColor = System.Drawing.SystemColors.ActiveBorder;
            appearance20.BackColor2 = System.Drawing.SystemColors.ControlDark;
            appearance20.BackGradientStyle = Infragistics.Win.GradientStyle.Vertical;
            appearance20.BorderColor = System.Drawing.SystemColors.Window;
            this.ucbTestType.DisplayLayout.GroupByBox.Appearance = appearance20;
            appearance21.ForeColor = System.Drawing.SystemColors.GrayText;
            this.ucbTestType.DisplayLayout.GroupByBox.BandLabelAppearance = appearance21;
            this.ucbTestType.DisplayLayout.GroupByBox.BorderStyle = Infragistics.Win.UIElementBorderStyle.Solid;
            appearance22.BackColor = System.Drawing.SystemColors.ControlLightLight;
            appearance22.BackColor2 = System.Drawing.SystemColors.Control;
            appearance22.BackGradientStyle = Infragistics.Win.GradientStyle.Horizontal;
            appearance22.ForeColor = System.Drawing.SystemColors.GrayText;
            this.ucbTestType.DisplayLayout.GroupByBox.PromptAppearance = appearance22;
            this.ucbTestType.DisplayLayout.MaxColScrollRegions = 1;
            this.ucbTestType.DisplayLayout.MaxRowScrollRegions = 1;
            appearance23.BackColor = System.Drawing.SystemColors.Window;
            appearance23.ForeColor = System.Drawing.SystemColors.ControlText;
            this.ucbTestType.DisplayLayout.Override.ActiveCellAppearance = appearance23;
            appearance24.BackColor = System.Drawing.SystemColors.Highlight;
            appearance24.ForeColor = System.Drawing.SystemColors.HighlightText;
            this.ucbTestType.DisplayLayout.Override.ActiveRowAppearance = appearance24;
            this.ucbTestType.DisplayLayout.Override.BorderStyleCell = Infragistics.Win.UIElementBorderStyle.Dotted;
            this.ucbTestType.DisplayLayout.Override.BorderStyleRow = Infragistics.Win.UIElementBorderStyle.Dotted;
            appearance25.BackColor = System.Drawing.SystemColors.Window;
            this.ucbTestType.DisplayLayout.Override.CardAreaAppearance = appearance25;
            appearance26.BorderColor = System.Drawing.Color.Silver;
            appearance26.TextTrimming = Infragistics.Win.TextTrimming.EllipsisCharacter;
            this.ucbTestType.DisplayLayout.Override.CellAppearance = appearance26;
            this.ucbTestType.DisplayLayout.Override.CellClickAction = Infragistics.Win.UltraWinGrid.CellClickAction.EditAndSelectText;
            this.ucbTestType.DisplayLayout.Override.CellPadding = 0;
            appearance27.BackColor = System.Drawing.SystemColors.Control;
            appearance27.BackColor2 = System.Drawing.SystemColors.ControlDark;
            appearance27.BackGradientAlignment = Infragistics.Win.GradientAlignment.Element;
            appearance27.BackGradientStyle = Infragistics.Win.GradientStyle.Horizontal;
            appearance27.BorderColor = System.Drawing.SystemColors.Window;
            this.ucbTestType.DisplayLayout.Override.GroupByRowAppearance = appearance27;
            appearance28.TextHAlignAsString = "Left";
            this.ucbTestType.DisplayLayout.Override.HeaderAppearance = appearance28;
            this.ucbTestType.DisplayLayout.Override.HeaderClickAction = Infragistics.Win.UltraWinGrid.HeaderClickAction.SortMulti;
            this.ucbTestType.DisplayLayout.Override.HeaderStyle = Infragistics.Win.HeaderStyle.WindowsXPCommand;
            appearance29.BackColor = System.Drawing.SystemColors.Window;
            appearance29.BorderColor = System.Drawing.Color.Silver;
            this.ucbTestType.DisplayLayout.Override.RowAppearance = appearance29;
            this.ucbTestType.DisplayLayout.Override.RowSelectors = Infragistics.Win.DefaultableBoolean.False;
            appearance30.BackColor = System.Drawing.SystemColors.ControlLight;
            this.ucbTestType.DisplayLayout.Override.TemplateAddRowAppearance = appearance30;
            this.ucbTestType.DisplayLayout.ScrollBounds = Infragistics.Win.UltraWinGrid.ScrollBounds.ScrollToFill;
            this.ucbTestType.DisplayLayout.ScrollStyle = Infragistics.Win.UltraWinGrid.ScrollStyle.Immediate;
            this.ucbTestType.DisplayLayout.ViewStyleBand = Infragistics.Win.UltraWinGrid.ViewStyleBand.OutlookGroupBy;
            this.ucbTestType.Location = new System.Drawing.Point(538, 3);
            this.ucbTestType.Name = "ucbTestType";
            this.ucbTestType.PreferredDropDownSize = new System.Drawing.Size(0, 0);
            this.ucbTestType.Size = new System.Drawing.Size(163, ___TASSEI_TEST_TYPE);
            this.ucbTestType.TabIndex = 0;
            // 
            // ulblItemTestType
            // 
            appearance31.TextHAlignAsString = "Left";
            appearance31.TextVAlignAsString = "Middle";
            this.ulblItemTestType.Appearance = appearance31;
            this.ulblItemTestType.Font = new System.Drawing.Font("MS UI Gothic", 11.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.ulblItemTestType.Location = new System.Drawing.Point(412, 4);
            this.ulblItemTestType.Name = "ulblItemTestType";
            this.ulblItemTestType.Size = new System.Drawing.Size(121, 23);
            this.ulblItemTestType.TabIndex = 1;
            this.ulblItemTestType.Text = "テスト種別を選択";
            // 
            // ulblItemJyunkyo
            // 
            appearance32.TextHAlignAsString = "Left";
            appearance32.TextVAlignAsString = "Middle";
            this.ulblItemJyunkyo.Appearance = appearance32;
            this.ulblItemJyunkyo.Font = new System.Drawing.Font("MS UI Gothic", 11.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.ulblItemJyunkyo.Location = new System.Drawing.Point(18, 4);
            this.ulblItemJyunkyo.Name = "ulblItemJyunkyo";
            this.ulblItemJyunkyo.Size = new System.Drawing.Size(58, 23);
            this.ulblItemJyunkyo.TabIndex = 2;
            this.ulblItemJyunkyo.Text = "教科書";
            // 
            // ulblJyunkyoName
            // 
            appearance33.TextHAlignAsString = "Left";
            appearance33.TextVAlignAsString = "Middle";
            this.ulblJyunkyoName.Appearance = appearance33;
            this.ulblJyunkyoName.Font = new System.Drawing.Font("MS UI Gothic", 11.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.ulblJyunkyoName.Location = new System.Drawing.Point(82, 4);
            this.ulblJyunkyoName.Name = "ulblJyunkyoName";
            this.ulblJyunkyoName.Size = new System.Drawing.Size(95, 23);
            this.ulblJyunkyoName.TabIndex = 3;
            this.ulblJyunkyoName.Text = "光村";
            // 
            // ulblHakko
            // 
            appearance34.TextHAlignAsString = "Left";
            appearance34.TextVAlignAsString = "Middle";
            this.ulblHakko.Appearance = appearance34;
            this.ulblHakko.Font = new System.Drawing.Font("MS UI Gothic", 11.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.ulblHakko.Location = new System.Drawing.Point(183, 4);
            this.ulblHakko.Name = "ulblHakko";
            this.ulblHakko.Size = new System.Drawing.Size(121, 23);
            this.ulblHakko.TabIndex = 4;
            this.ulblHakko.Text = "発行会社";
            // 
            // ucbHakkoType
            // 
            this.ucbHakkoType.CheckedListSettings.CheckStateMember = "";
            appearance35.BackColor = System.Drawing.SystemColors.Window;
            appearance35.BorderColor = System.Drawing.SystemColors.InactiveCaption;
            this.ucbHakkoType.DisplayLayout.Appearance = appearance35;
            this.ucbHakkoType.DisplayLayout.BorderStyle = Infragistics.Win.UIElementBorderStyle.Solid;
            this.ucbHakkoType.DisplayLayout.CaptionVisible = Infragistics.Win.DefaultableBoolean.False;
            appearance36.BackColor = System.Drawing.SystemColors.ActiveBorder;
            appearance36.BackColor2 = System.Drawing.SystemColors.ControlDark;
            appearance36.BackGradientStyle = Infragistics.Win.GradientStyle.Vertical;
            appearance36.BorderColor = System.Drawing.SystemColors.Window;
            this.ucbHakkoType.DisplayLayout.GroupByBox.Appearance = appearance36;
            appearance37.ForeColor = System.Drawing.SystemColors.GrayText;
            this.ucbHakkoType.DisplayLayout.GroupByBox.BandLabelAppearance = appearance37;
            this.ucbHakkoType.DisplayLayout.GroupByBox.BorderStyle = Infragistics.Win.UIElementBorderStyle.Solid;
            appearance38.BackColor = System.Drawing.SystemColors.ControlLightLight;
            appearance38.BackColor2 = System.Drawing.SystemColors.Control;
            appearance38.BackGradientStyle = Infragistics.Win.GradientStyle.Horizontal;
            appearance38.ForeColor = System.Drawing.SystemColors.GrayText;
            this.ucbHakkoType.DisplayLayout.GroupByBox.PromptAppearance = appearance38;
            this.ucbHakkoType.DisplayLayout.MaxColScrollRegions = 1;
            this.ucbHakkoType.DisplayLayout.MaxRowScrollRegions = 1;
            appearance39.BackColor = System.Drawing.SystemColors.Window;
            appearance39.ForeColor = System.Drawing.SystemColors.ControlText;
            this.ucbHakkoType.DisplayLayout.Override.ActiveCellAppearance = appearance39;
            appearance40.BackColor = System.Drawing.SystemColors.Highlight;
            appearance40.ForeColor = System.Drawing.SystemColors.HighlightText;
            this.ucbHakkoType.DisplayLayout.Override.ActiveRowAppearance = appearance40;
            this.ucbHakkoType.DisplayLayout.Override.BorderStyleCell = Infragistics.Win.UIElementBorderStyle.Dotted;
            this.ucbHakkoType.DisplayLayout.Override.BorderStyleRow = Infragistics.Win.UIElementBorderStyle.Dotted;
            appearance41.BackColor = System.Drawing.SystemColors.Window;
            this.ucbHakkoType.DisplayLayout.Override.CardAreaAppearance = appearance41;
            appearance42.BorderColor = System.Drawing.Color.Silver;
            appearance42.TextTrimming = Infragistics.Win.TextTrimming.EllipsisCharacter;
            this.ucbHakkoType.DisplayLayout.Override.CellAppearance = appearance42;
            this.ucbHakkoType.DisplayLayout.Override.CellClickAction = Infragistics.Win.UltraWinGrid.CellClickAction.EditAndSelectText;
            this.ucbHakkoType.DisplayLayout.Override.CellPadding = 0;
            appearance43.BackColor = System.Drawing.SystemColors.Control;
            appearance43.BackColor2 = System.Drawing.SystemColors.ControlDark;
            appearance43.BackGradientAlignment = Infragistics.Win.GradientAlignment.Element;
            appearance43.BackGradientStyle = Infragistics.Win.GradientStyle.Horizontal;
            appearance43.BorderColor = System.Drawing.SystemColors.Window;
            this.ucbHakkoType.DisplayLayout.Override.GroupByRowAppearance = appearance43;
            appearance44.TextHAlignAsString = "Left";
            this.ucbHakkoType.DisplayLayout.Override.HeaderAppearance = appearance44;
            this.ucbHakkoType.DisplayLayout.Override.HeaderClickAction = Infragistics.Win.UltraWinGrid.HeaderClickAction.SortMulti;
            this.ucbHakkoType.DisplayLayout.Override.HeaderStyle = Infragistics.Win.HeaderStyle.WindowsXPCommand;
            appearance45.BackColor = System.Drawing.SystemColors.Window;
            appearance45.BorderColor = System.Drawing.Color.Silver;
            this.ucbHakkoType.DisplayLayout.Override.RowAppearance = appearance45;
            this.ucbHakkoType.DisplayLayout.Override.RowSelectors = Infragistics.Win.DefaultableBoolean.False;
            appearance46.BackColor = System.Drawing.SystemColors.ControlLight;
            this.ucbHakkoType.DisplayLayout.Override.TemplateAddRowAppearance = appearance46;
            this.ucbHakkoType.DisplayLayout.ScrollBounds = Infragistics.Win.UltraWinGrid.ScrollBounds.ScrollToFill;
            this.ucbHakkoType.DisplayLayout.ScrollStyle = Infragistics.Win.UltraWinGrid.ScrollStyle.Immediate;
            this.ucbHakkoType.DisplayLayout.ViewStyleBand = Infragistics.Win.UltraWinGrid.ViewStyleBand.OutlookGroupBy;
            this.ucbHakkoType.Location = new System.Drawing.Point(256, 4);
            this.ucbHakkoType.Name = "ucbHakkoType";
            this.ucbHakkoType.PreferredDropDownSize = new System.Drawing.Size(0, 0);
            this.ucbHakkoType.Size = new System.Drawing.Size(126, ___TASSEI_TEST_TYPE);
            this.ucbHakkoType.TabIndex = 5;
            // 
            // SetteiTest
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Name = "SetteiTest";
            this.pnlSubBody.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.ugdLeft)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ugdRight)).EndInit();
            this.pnlSubHeader.ResumeLayout(false);
            this.pnlSubControl.ResumeLayout(false);
            this.pnlSubControl.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.ucbTestType)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ucbHakkoType)).EndInit();
            this.ResumeLayout(false);

		}
        /// <summary>
        /// Holds designer components released in Dispose; it stays null when the designer adds
        /// none.
        /// </summary>
        private IContainer components = null;
        /// <summary>
        /// The two combos and four labels are placed in pnlSubControl, which InitializeControl
        /// hides, so none of them is seen on this screen.
        /// </summary>
        private Infragistics.Win.UltraWinGrid.UltraCombo ucbTestType;
        private Infragistics.Win.Misc.UltraLabel ulblItemTestType;
        private Infragistics.Win.Misc.UltraLabel ulblItemJyunkyo;
        private Infragistics.Win.Misc.UltraLabel ulblJyunkyoName;
        private Infragistics.Win.Misc.UltraLabel ulblHakko;
        private Infragistics.Win.UltraWinGrid.UltraCombo ucbHakkoType;
	}
}
