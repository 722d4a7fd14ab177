/*
 * Provides an editing screen for per-viewpoint A/B evaluation thresholds, for the class and
 * subject chosen in the left navigation. A left-navi change re-reads the current settings and
 * loads achievement and viewpoint data through SetteiHyokakijyunLogic. It then rebuilds the
 * columns of ugdLeft and binds ugdLeft to a DataTable built from the cached threshold rows.
 * Right-navi commands copy the text-box thresholds into the grid or reset it to defaults, and they
 * set flags and tempHyokaKijyunA/B. SaveData later reads those flags to choose which writes run
 * inside one TransactionScope. Cell edits are checked so that A stays strictly above B, and any A
 * or B change sets IsEdit so Validate can prompt before navigation.
 */
namespace quateto.Settei.Controls.Main.Sub {
    using System;
    using System.Collections.Generic;
    using System.Data;
    using System.Drawing;
    using System.Transactions;
    using System.Windows.Forms;

    using Infragistics.Win;
    using Infragistics.Win.UltraWinGrid;

    using quateto.Settei.Logics;
    using quateto.Common.Controls.Main;
    using quateto.Common.Controls.Main.Navi;
    using quateto.Settei.Controls.Main.Navi;

    using zaltaZo.Data.Models;
    using zaltaZo.Data.Entities;
    
    using zaltaZo.Common.Utils;
    using zaltaZo.Data.Enums;
    using zaltaZo.Base.Extensions;

    using System.Linq;

    /// <summary>
    /// Only ugdLeft is shown; SetupGrid hides ugdRight and clears its data source on every rebuild,
    /// although both grids are listed in FormGrids.
    /// </summary>
    public class SetteiHyokakijyun : SubHasGridBase {
        #region ▼ 宣言
        // タイトル
        private const string ___TITLE = "評価基準の設定";
        // インデックスの区切り文字定義
        private const char ___INDEX_DELIMITER = '_';
        /// <summary>
        /// Pixel offsets of ugdLeft inside pnlSubBody; the right offset is subtracted twice, so an
        /// 800-pixel-wide panel gives a 792-pixel grid, and a 500-pixel-high panel gives a
        /// 499-pixel grid.
        /// </summary>
        private const int ___GRID_LEFT_POSITION = 4;
        private const int ___GRID_TOP_POSITION = 0;
        private const int ___RIGHT_SPACE_OFFSET = 4;
        private const int ___BOTTOM_SPACE_OFFSET = 1;

        // 単元ごとのテストタイプ
        private const int ___TASSEI_TEST_TYPE = 22;

        // デフォルト評価基準値
        private const int DefHyokaKijyunA = 90;
        /// <summary>
        /// Fallback thresholds, 90 for A and 60 for B. They are passed to LoadGridData and used by
        /// the reset command and the one-argument MakeHyokakijyun. The reset also writes the B
        /// default into the C columns.
        /// </summary>
        private const int DefHyokaKijyunB = 60;

        /// <summary>
        /// Filled by InitializeLoadData with achievement data reduced per viewpoint, and passed to
        /// every GetHyokaKijyunData call that builds the grid table.
        /// </summary>
        private List<JidoTokutenData> _jidoTotatudoData;
        private RightNaviSettei _rightNavi;
        /// <summary>
        /// Viewpoints of the current subject, filled by PreLoadData; SetupGrid builds columns from
        /// it and LoadGridData builds rows from it, so PreLoadData must run first.
        /// </summary>
        private List<KantenData> _kantenData;
        /// <summary>
        /// The table bound to ugdLeft through a BindingSource; the save calls receive this same
        /// table, so grid edits reach the database through it.
        /// </summary>
        private DataTable _dtHyokaKijyunList;
        /// <summary>
        /// Set by COPY_ALL and by a confirmed reset; when true, SaveData writes every subject
        /// through CollectiveSettingHyokaKijyunData. A class change clears it.
        /// </summary>
        private bool isCollectiveSetting;
        /// <summary>
        /// Set by COPY_CURRENT_KYOKA; selects the save path that writes the grid table and then the
        /// displayed reference values.
        /// </summary>
        private bool isOneSubjectSetting;
        /// <summary>
        /// The right-navi A/B values last applied. They are written by SetupGrid, the copy commands
        /// and the reset, and read by SaveData and IsDifferenceKijyunAllKyoka.
        /// </summary>
        private int tempHyokaKijyunA;
        private int tempHyokaKijyunB;
        /// <summary>
        /// While false, SetupGrid leaves the right-navi text boxes untouched. It starts true, is
        /// cleared when the user declines to save in Validate, and is set again when the user
        /// accepts.
        /// </summary>
        private bool isSave;
        /// <summary>
        /// Set to true on a class change before the grid is rebuilt. Together with
        /// isReferenceValueFixed, it makes SetupGrid restore tempHyokaKijyunA/B instead of reading
        /// stored values.
        /// </summary>
        private bool isClassChange;
        /// <summary>
        /// Set once a copy command has applied right-navi values, so a later class change keeps
        /// showing those values.
        /// </summary>
        private bool isReferenceValueFixed;

        /// <summary>
        /// Data access and grid-building helper; every load, column setup and save in this screen
        /// goes through it.
        /// </summary>
        private SetteiHyokakijyunLogic SetteiHyokakijyunLogic;
        #endregion
        #region ▼ コンストラクタ
        /// <summary>
        /// Wires the screen to the shared left navigation and to a settings right navigation; the
        /// logic object is created before InitializeComponent and before any handler can fire.
        /// </summary>
        public SetteiHyokakijyun(LeftNavi uctlLeftNavi, RightNaviSettei uctlRightNavi) {
            this.isSave = true;

            this.SetteiHyokakijyunLogic = new SetteiHyokakijyunLogic(BLCLSID.SetteiHyokakijyunLogic);
            
            this.InitializeComponent();

            // Selects the configuration cache mode that the base class reads through the
            // GetCacheOf… properties used below.
            this._useCacheModeType = CACHE_MODE_TYPE.CONFIG;
            this.IsUnderDevelopmentFunc = false;

            // 画面共通設定
            this.TitleName = ___TITLE;

            // The left navi is stored in the base field _leftNavi, while the right navi keeps its
            // settings-specific type so that its threshold text boxes and buttons can be reached.
            this._leftNavi = uctlLeftNavi;

            this._rightNavi = uctlRightNavi;
            this._rightNavi.subPageCode = 0;

			// 共通イベント設定
            this.Resize += OnResize;
            // The base class raises these events for navigation changes, right-navi commands and
            // the save button; resizing re-fits ugdLeft to pnlSubBody.
            this.LeftNaviChanged += OnLeftNaviChanged;
            this.RightNaviChanged += OnRightNaviChanged;
            this.UpdateData += OnUpdateData;

            // 独自イベント
            this.ugdLeft.Enter += ugdLeft_Enter;
            // The grid events together enforce input rules: Enter validates and moves on, leaving
            // edit mode re-validates, conversion errors restore the old value, and A/B updates set
            // IsEdit.
            this.ugdLeft.KeyPress += ugd_KeyPress;
            this.ugdLeft.KeyDown += ugd_KeyDown;
            this.ugdLeft.AfterCellUpdate += ugdLeft_AfterCellUpdate;
            this.ugdLeft.CellChange += ugdLeft_CellChange;
            this.ugdLeft.CellDataError += ugdLeft_CellDataError;
            this.ugdLeft.BeforeExitEditMode += ugdLeft_BeforeExitEditMode;
        }
        #endregion

        #region ▼ オーバーライド
        /*******************************************************
         * イベント群
         *******************************************************/
        /// <summary>
        /// 共通設定基本処理
        /// </summary>
        public override void InitializeControl() {
            // Hides the sub-control panel and undocks both grids so that the explicit
            // Left/Top/Width/Height set in SetupGrid and OnResize take effect.
            try {
                base.pnlSubControl.Visible = false;

                this.ugdLeft.Dock = this.ugdRight.Dock = DockStyle.None;

                this.InterruptMode = false;
                this.SetCurrentSettingValues();

                // Assigned after SetCurrentSettingValues so that the refresh does not replace it
                // before the later loads read _CurrentSettingValues.
                this._CurrentSettingValues.TestOtherCd = 1;
                this._TitleInfoItems = new int[] { 
                    4 
                };

                // The title is rebuilt from TitleName plus the info items listed above;
                // OnLeftNaviChanged calls this same update after every navigation change.
                this.UpdateTitle(this.TitleName, this.MakeTitleInfo(this._TitleInfoItems));
            } catch (Exception ex) {
                // Failures are logged and shown to the user but not rethrown, so the screen stays
                // open.
                LoggerWrap.Error(ex.Message, ex.StackTrace);
                this.ShowExceptionMessage(ex);
            }
		}
		/// <summary>
		/// 左ナビ設定 
		/// </summary>
		public override void InitializeLeftNavi() {
            if(this.IsUnderDevelopmentFunc) return;
            // The left-navi changes are bracketed by suspendMode true and false; the subject
            // selector is enabled and the year/term list box is turned off.
            this._leftNavi.suspendMode = true;

            base.InitializeLeftNavi();

			this._leftNavi.grdClass.Visibility = System.Windows.Visibility.Visible;
			this._leftNavi.grdKyoka.Visibility = System.Windows.Visibility.Visible;

			// 教科切り替え用のComboBoxを表示する
			this._leftNavi.EnableKyokaListBox();
            this._leftNavi.HasNenkanGakkiListBox(false);
            
            this._leftNavi.suspendMode = false;
		}
        public override void InitializeRightNavi() {
            if(this.IsUnderDevelopmentFunc) return;
            this._rightNavi.suspendMode = true;
            
            // Shows the save button, the threshold panel with its text boxes, the grid controls
            // and the initial-value button that raise the RIGHTNAVI events handled in
            // OnRightNaviChanged.
            this._rightNavi.fncSave.Visibility = System.Windows.Visibility.Visible;
            this._rightNavi.fncHyokaKijyun.Visibility = System.Windows.Visibility.Visible;
            this._rightNavi.fncGridControl.Visibility = System.Windows.Visibility.Visible;
            this._rightNavi.btnInitializeValue.Visibility = System.Windows.Visibility.Visible;

            this._rightNavi.suspendMode = false;
        }
        /// <summary>
        /// Interrupt mode hides the class and subject selectors that InitializeLeftNavi makes
        /// visible.
        /// </summary>
        public override void InterruptModeNaviSetting(){
            this._leftNavi.grdClass.Visibility = System.Windows.Visibility.Collapsed;
            this._leftNavi.grdKyoka.Visibility = System.Windows.Visibility.Collapsed;
        }
		/// <summary>
		/// イベントで呼ばれるInitializeControl
		/// 左辺ナビゲーションなどのコントロールに依存する実装のみ変更
		/// </summary>
        public override void InitialaizeClassControl() {
            // Re-runs the control, left-navi and right-navi setup in that order; OnLeftNaviChanged
            // calls it only for a class change.
            try {
                this.InitializeControl();
                this.InitializeLeftNavi();
                this.InitializeRightNavi();
            } catch (Exception ex) {
                LoggerWrap.Error(ex.Message, ex.StackTrace);
                this.ShowExceptionMessage(ex);
            }
        }

        /// <summary>
        /// 画面情報表示用
        /// </summary>
        protected override void InitializeLoadData() {
            // Works in two steps: cached scores, units and auto data are filtered by the current
            // settings, then reduced to one entry per viewpoint. If either step throws,
            // _jidoTotatudoData keeps its previous value.
            List<JidoTokutenData> data = new List<JidoTokutenData>();

            try {
                // 単元マスタ情報を取得
                _tangenData = this.GetCacheOfTangenData;

                // 学年・学期指定値でDBから自動得点、単元マスタ情報を取得
                data = this.SetteiHyokakijyunLogic.GetJidoTotatudoDataWithNenkan(this.GetCacheOfTokutenData, _tangenData, this.GetCacheOfJidoData, _CurrentSettingValues);

                // 大設問毎の達成度マスター設定情報を取得する
                _jidoTotatudoData = this.SetteiHyokakijyunLogic.GetTotatudoDataEachOfKanten(data);
            } catch (Exception ex) {
                LoggerWrap.Error(ex.Message, ex.StackTrace);
                this.ShowExceptionMessage(ex);
            }
        }
        protected override void PreLoadData() {
            // Runs after InitializeLoadData and before SetupGrid in both navigation paths, so the
            // column build sees the viewpoints of the newly selected subject.
            _kantenData = this.SetteiHyokakijyunLogic.GetKantenDataByKyoka(this.GetCacheOfKantenMaster, this._CurrentSettingValues);
        }
        protected void InitializeGridData() {
        }
        /// <summary>
        /// 対象となるグリッドセット
        /// </summary>
        protected override UltraGrid[] FormGrids {
            get {
                // A new array holding both grids is returned on every read; it is the base class's
                // view of this screen's grids.
                return new UltraGrid[] {
                    this.ugdLeft,
                    this.ugdRight
                };
            }
        }
        /// <summary>
        /// グリッドの設定
        /// </summary>
		protected override void SetupGrid() {
            // Rebuilds ugdLeft from scratch. Data sources are cleared first so that columns of the
            // previous subject are dropped, and then the scale and columns are set from
            // _kantenData for the current settings.
            this.ugdRight.Visible = false;
            base.SetupGrid();

			// 左辺カラムをクリア
            this.ugdLeft.DataSource = null;
            this.ugdRight.DataSource = null;

            // グリッドのスケール(行、列)を設定
            this.SetteiHyokakijyunLogic.SetScaleOfGrid(this._CurrentSettingValues);
            
			var band = this.ugdLeft.DisplayLayout.Bands[0];
            // ColumnLayout lets AddDataColumnLeft place columns through RowLayoutColumnInfo, which
            // _MoveCursor later reads to skip label-only columns.
            band.RowLayoutStyle = RowLayoutStyle.ColumnLayout;

            // カラム追加
			this.SetteiHyokakijyunLogic.AddDataColumnLeft(band, null, false, false, this._kantenData, _CurrentSettingValues);

            // 非アクティブになった際は背景透明
            this.ugdLeft.DisplayLayout.EmptyRowSettings.ShowEmptyRows = false;
            // Turns off active-row highlighting, so a row no longer shows as selected once the
            // grid loses activity.
            this.ugdLeft.DisplayLayout.Override.ActiveAppearancesEnabled = DefaultableBoolean.False;
            this.ugdLeft.DisplayLayout.Override.ActiveRowAppearance.BackColor = Color.Transparent;
            
            // ウィンドウサイズ設定
            this.ugdLeft.Left = ___GRID_LEFT_POSITION;
            this.ugdLeft.Top = ___GRID_TOP_POSITION;
            this.ugdLeft.Height = this.pnlSubBody.Height - ___BOTTOM_SPACE_OFFSET;
            this.ugdLeft.Width = this.pnlSubBody.Width - (___RIGHT_SPACE_OFFSET*2);
            
            // 初期値セット
            if(this.isSave) {
                if(this.isClassChange && this.isReferenceValueFixed) {
                    this._rightNavi.txbKijyunA.Text = this.tempHyokaKijyunA.ToString();
                    this._rightNavi.txbKijyunB.Text = this.tempHyokaKijyunB.ToString();
                } else {
                    // The list is read by position: element 0 is A and element 1 is B, so it must
                    // hold at least two entries.
                    var kijyunList = this.SetteiHyokakijyunLogic.GetInitReferenceValue(this.GetCacheOfHyokakijyunDataRaw, this._CurrentSettingValues);

                    this.tempHyokaKijyunA = kijyunList[0];
                    this.tempHyokaKijyunB = kijyunList[1];

                    this._rightNavi.txbKijyunA.Text = kijyunList[0].ToString();
                    this._rightNavi.txbKijyunB.Text =kijyunList[1].ToString();
                }
            }
        }

		/// <summary>
		/// 画面情報表示用。
		/// </summary>
		/// <returns></returns>
		protected override bool LoadGridData() {
            // Builds the grid table from the raw threshold cache, the viewpoints and the
            // achievement data, passing 90 and 60 as fallbacks. Unlike the other loaders, it
            // rethrows failures, wrapped in ApplicationException.
            try {
                // 評価基準データ取得（教科一覧ｸﾞﾘｯﾄﾞ用）
                this._dtHyokaKijyunList = this.SetteiHyokakijyunLogic.GetHyokaKijyunData(this.GetCacheOfHyokakijyunDataRaw, this._kantenData,
                    this._jidoTotatudoData, 
                    this._CurrentSettingValues, 
                    DefHyokaKijyunA, DefHyokaKijyunB);
                // A new BindingSource is created for each load, so earlier bindings are not
                // reused.
                this.ugdLeft.DataSource = new BindingSource(this._dtHyokaKijyunList, null);
			} catch(Exception ex) {
                LoggerWrap.Error(ex.Message, ex.StackTrace);
                throw new ApplicationException("教科書会社選択リストの初期化に失敗しました。", ex);
			}

			return true;
		}

        /// <summary>
        /// 登録
        /// </summary>
        protected override bool SaveData() {
            // The parameterless form used by the save button always shows messages.
            return this.SaveData(true);
        }
        protected override bool SaveData(bool messageDisp) {
            // Returns true only when every write on the chosen path succeeded. Exceptions inside
            // the save are logged, shown and turned into false. Exceptions outside it are only
            // logged.
            bool status = false;

            try {
                if(this._ValidateSaveData()) {
                    try {
                        // グリッドのアクティブセル情報を解除する
                        this.PreSaveData();

                        this.PreSave();

                        // All writes share one TransactionScope. A scope disposed without being
                        // completed rolls back, so a failing write leaves status false and no
                        // partial change.
                        using(TransactionScope scope = new TransactionScope()) {
                            // The connection stays open until the finally block, so the cache
                            // reload after a successful save still uses it.
                            this._dcOfShukei.Connect(false);

                            // There are three paths. Collective writes every subject with the temp
                            // A/B values and then the displayed reference values. One-subject
                            // writes the table and then the displayed values. Otherwise, only the
                            // table is written. The && operator stops at the first failing write.
                            if(isCollectiveSetting) {
                                // 全教科一括設定
                                if(this.SetteiHyokakijyunLogic.CollectiveSettingHyokaKijyunData(
                                    this._dcOfShukei, _dtHyokaKijyunList, _CurrentSettingValues, this._kantenData,
                                    this.tempHyokaKijyunA, this.tempHyokaKijyunB)) {

                                    if(this.SetteiHyokakijyunLogic.SetDisplayHyokakijyunData(this._dcOfShukei, _CurrentSettingValues, this.tempHyokaKijyunA, this.tempHyokaKijyunB)) {
                                        this.doCommit(scope, messageDisp);

                                        status = true;
                                    }
                                }
                            } else {
                                if(this.isOneSubjectSetting) {
                                    if(this.SetteiHyokakijyunLogic.SetHyokaKijyunData(this._dcOfShukei, _dtHyokaKijyunList, _CurrentSettingValues) &&
                                        this.SetteiHyokakijyunLogic.SetDisplayHyokakijyunData(this._dcOfShukei, _CurrentSettingValues, this.tempHyokaKijyunA, this.tempHyokaKijyunB)) {
                                        this.doCommit(scope, messageDisp);
                                        status = true;
                                    }
                                } else {
                                    if(this.SetteiHyokakijyunLogic.SetHyokaKijyunData(this._dcOfShukei, _dtHyokaKijyunList, _CurrentSettingValues)) {
                                        this.doCommit(scope, messageDisp);
                                        status = true;
                                    }
                                }
                            }
                        }

                        // After a commit, the cache is marked valid, the threshold cache of the
                        // current class is reloaded from the database, and the grid is rebound so
                        // it shows the stored rows.
                        if(status) {
                            this._quatetoCache.IsValidate = true;

                            var claCd = this._CurrentSettingValues.ClassCd;
                            this._quatetoCache.AppRecodeData.HyokakijyunData = this.SetteiHyokakijyunLogic.GetCaheDataByClassOfHyokakijyun(this._dcOfShukei, claCd);

                            this.LoadGridData();
                        }
                    } catch(Exception ex) {
                        // Inner failures are reported as warnings and shown to the user; the
                        // finally block still disconnects.
                        LoggerWrap.Warning(ex.Message, ex.StackTrace);
                        this.ShowExceptionMessage(ex);
                    } finally {
                        // The connection is closed even when a write throws; the exception is
                        // logged and shown, and false is returned.
                        this._dcOfShukei.DisConnect();
                    }
                }
            } catch(Exception ex) {
                // Failures outside the transaction block are only logged; no message is shown.
                LoggerWrap.Warning(ex.Message, ex.StackTrace);
            }

            return status;
        }
        /// <summary>
        /// Setting ActiveCell to null ends any edit in progress. Errors are only logged, so the
        /// save continues.
        /// </summary>
        public void PreSave() {
            try {
                this.ugdLeft.ActiveCell = null;
            } catch(Exception ex) {
                LoggerWrap.Warning(ex.Message, ex.StackTrace);
            }
        }
        #endregion
        /// <summary>
        /// バリデート処理
        /// </summary>
        public override bool Validate() {
            // Every path that does not throw returns true; callers learn the outcome from
            // _quatetoCache.IsValidate. OnLeftNaviChanged calls this before reloading.
            try {
                if(this.IsEdit) {
                    // Yes saves before moving on; a failed save marks the cache invalid, so
                    // navigation stays. No drops the edits and clears isSave, so the next
                    // SetupGrid leaves the right-navi text boxes as they are.
                    if(base.ShowYesNoMessage("まだ変更された評価基準の設定は登録されておりません。登録しますか？")) {
                        if(!this.SaveData(true)) {
                            this._quatetoCache.IsValidate = false;
                        }
                        this.isSave = true;
                    } else {
                        this._quatetoCache.IsValidate = true;
                        this.IsEdit = false;
                        this.isSave = false;
                    }
                }

                return true;
            } catch(Exception ex) {
                LoggerWrap.Error(ex.Message, ex.StackTrace);
                throw;
            }
        }
        /// <summary>
        /// 保存前のバリデート処理
        /// </summary>
        /// <returns></returns>
        private bool _ValidateSaveData() {
            bool status = true;
            
            try {
            } finally {
                // Set in finally so the cache flag always matches the returned status.
                this._quatetoCache.IsValidate = status;
            }

            return status;
        }
        /// <summary>
        /// グリッドの変更情報をチェック
        /// </summary>
        protected bool CheckChangeGridData(string msg, bool defaultAns) {
            // Returns true when the grid is not dirty; otherwise it returns the user's yes/no
            // answer. An empty msg selects the built-in message, while a null msg is passed on as
            // is.
            bool status = true;

            try {
                // グリッドの情報を確認
                if(this.IsDirtyGridData()) {
                    string message = string.Empty;

                    if(Equals(msg, string.Empty)) {
                        // 専用メッセージで確認
                        message = "まだ登録していない単元情報が存在します。登録しますか？";
                    } else {
                        message = msg;
                    }

                    status = this.ShowYesNoMessage(message);
                }
            } catch(Exception ex) {
                LoggerWrap.Error(ex.Message, ex.StackTrace);
                throw new ApplicationException("リストの選択に失敗しました。", ex);
            }
            
            return status;
        }
        /// <summary>
        /// グリッドに変更があるかどうかチェック
        /// </summary>
        private bool IsDirtyGridData() {
            try {
                return false;
            } catch(Exception ex) {
                LoggerWrap.Error(ex.Message, ex.StackTrace);
                throw new ApplicationException("変更確認チェックの処理に失敗しました。", ex);
            }
        }
        protected bool IsRegisteredHyokakijyunData() {
            return true;
        }
        /// <summary>
        /// 左辺ナビの選択値が全て空かどうか確認
        /// </summary>
        /// <returns>全て空の場合は真</returns>
        protected bool CheckLeftNaviSelectedValue() {
            // Returns true only when the class, grade, term and subject codes are all empty
            // according to IsEmptyValue; one filled code gives false.
            try {
                bool status = false;
                if(
                    this.IsEmptyValue(this._classCd) &&
                    this.IsEmptyValue(this._gakunenCd) &&
                    this.IsEmptyValue(this._gakkiCd) &&
                    this.IsEmptyValue(this._kyokaCd)
                    ) {
                        status = true;
                    }
                return status;
            } catch(System.Exception ex) {
                LoggerWrap.Error(ex.Message, ex.StackTrace);
                throw new ApplicationException(string.Empty, ex);
            }
        }
        /// <summary>
        /// 各選択値を設定
        /// </summary>
        private void SetSelectItemValue() {
            // Copies the four selection codes from the base getters into the fields that
            // CheckLeftNaviSelectedValue reads.
            try {
                this._classCd = base.GetClassCd;
                this._gakunenCd = base.GetGakunenCd;
                this._gakkiCd = base.GetGakkiCd;
                this._kyokaCd = base.GetKyokaCd;
            } catch(Exception ex) {
                LoggerWrap.Error(ex.Message, ex.StackTrace);
                throw new ApplicationException("単元ﾃﾞｰﾀの取得に失敗しました。", ex);
            }
        }
        /// <summary>
        /// 全ての評価基準へコピー
        /// </summary>
        private void _CopyAllHyokakijyun(string kijyunA, string kijyunB) {
            // Every cell whose key starts with KANTEN_KIJYUN_A or KANTEN_KIJYUN_B is written. Keys
            // starting with KANTEN_KIJYUN_A_ get A, and all other matches get B. A non-numeric
            // string makes int.Parse throw, which is only logged.
            try {
                foreach(UltraGridRow row in this.ugdLeft.Rows) {
                    foreach(UltraGridCell cell in row.Cells) {
                        if(cell.Column.Key.StartsWith("KANTEN_KIJYUN_A") || cell.Column.Key.StartsWith("KANTEN_KIJYUN_B")) {
                            if(cell.Column.Key.StartsWith("KANTEN_KIJYUN_A_")) {
                                // Aに値を設定
                                cell.Value = int.Parse(kijyunA);
                            } else {
                                // Bに値を設定
                                cell.Value = int.Parse(kijyunB);
                            }
                            // The check reuses the same two strings for every cell, so it gives
                            // the same result each time it runs.
                            this._validHyojkaKijyunAllInput(kijyunA, kijyunB);
                        }
                    }
                }
            } catch(Exception ex) {
                LoggerWrap.Warning(ex.Message, ex.StackTrace);
            }
        }
        /// <summary>
        /// Uses the 90/60 defaults, converted to strings, for the confirmed reset.
        /// </summary>
        private List<HYOKA_KIJYUN_DAT> MakeHyokakijyun(List<HYOKA_KIJYUN_DAT> list) {
            return this.MakeHyokakijyun(list, DefHyokaKijyunA.ToString(), DefHyokaKijyunB.ToString());
        }
        /// <summary>
        /// Returns deep copies of the given rows with A and B replaced. A parse failure happens
        /// before the list is created, so the result is null and the caller skips rebinding. A null
        /// input returns an empty list.
        /// </summary>
        private List<HYOKA_KIJYUN_DAT> MakeHyokakijyun(List<HYOKA_KIJYUN_DAT> list, string kijyunA, string kijyunB) {
            List<HYOKA_KIJYUN_DAT> ret = null;

            try {
                int kijA = int.Parse(kijyunA);
                int kijB = int.Parse(kijyunB);

                ret = new List<HYOKA_KIJYUN_DAT>();

                HYOKA_KIJYUN_DAT newHkj;
                foreach(var item in list) {
                    // Copying leaves the cached rows unchanged; only the returned list carries the
                    // new thresholds.
                    newHkj = item.DeepCopy();

                    newHkj.HYOKA_KIJYUN_A = kijA;
                    newHkj.HYOKA_KIJYUN_B = kijB;

                    ret.Add(newHkj);
                }
            } catch(Exception ex) {
                LoggerWrap.Error(ex.Message, ex.StackTrace);
            }
            
            return ret;
        }
        #region ▼ 画面内部イベント
        /// <summary>
        /// 左ナビの値が変わった場合発生
        /// </summary>
        private void OnLeftNaviChanged(object sender, EventArgs e) {
            // Both branches reload in the same order: achievement data, viewpoints, grid columns
            // and rows. SetupGrid needs _kantenData, and LoadGridData needs both lists. The title
            // is updated even in development mode.
            if(!this.IsUnderDevelopmentFunc) {
                this.Validate();

                // The cast assumes the base raises this event with NaviEventArgs; any other
                // argument type throws InvalidCastException.
                var ea = (NaviEventArgs)e;

                // 共通
                this.Validate();
                this.SetCurrentSettingValues();

                switch (ea.eventCommand) {
                    case (int)LEFTNAVI_EVENT_TYPE.CLASS_CHANGE:
                        // Set before the reload so that SetupGrid can choose to restore the fixed
                        // reference values.
                        this.isClassChange = true;
                        
                        this.InitialaizeClassControl();
                        this.InitializeLoadData();
                        this.PreLoadData();
                        this.SetupGrid();
                        this.LoadGridData();
                        // Cleared after the reload, so the next save in a new class uses the plain
                        // table-only path unless a command is issued again.
                        this.isCollectiveSetting = false;
                        this.isOneSubjectSetting = false;
                        break;
                    // A subject change reloads data and the grid but keeps the navis and the
                    // save-mode flags as they are.
                    case (int)LEFTNAVI_EVENT_TYPE.KYOKA_CHANGE:
                        this.InitializeLoadData();
                        this.PreLoadData();
                        this.SetupGrid();
                        this.LoadGridData();
                        break;
                }
            }

            this.UpdateTitle(this.TitleName, this.MakeTitleInfo(this._TitleInfoItems));
        }
        /// <summary>
        /// 右ナビの値が変わった場合発生 
        /// </summary>
        private void OnRightNaviChanged(object sender, EventArgs e) {
            // 左辺情報
            List<HYOKA_KIJYUN_DAT> list = null;

            try {
                // Example: with A "80" and B "50", the check passes (80 ≥ 50), the grid cells
                // become 80/50, the temp fields become 80/50, and the grid is rebound. With A "50"
                // and B "80", the check fails and nothing changes.
                switch(((NaviEventArgs)e).eventCommand) {
                    case (int)RIGHTNAVI_SETTEI_EVENT_TYPE.COPY_ALL:
                    case (int)RIGHTNAVI_SETTEI_EVENT_TYPE.COPY_CURRENT_KYOKA:
                        string kijyunA = this._rightNavi.txbKijyunA.Text;
                        string kijyunB = this._rightNavi.txbKijyunB.Text;
                        
                        // An invalid pair breaks out before any state changes; list stays null, so
                        // no rebinding happens.
                        if(!this._validHyojkaKijyunAllInput(kijyunA, kijyunB)) {
                            break;
                        }

                        // 全教科評価基準を設定する
                        this._CopyAllHyokakijyun(kijyunA, kijyunB);

                        // The new thresholds are applied to copies of every cached row; these
                        // copies feed the rebinding at the end of the method.
                        list = this.MakeHyokakijyun(this.GetCacheOfHyokakijyunDataRaw, kijyunA, kijyunB);
                        if(((NaviEventArgs)e).eventCommand == (int)RIGHTNAVI_SETTEI_EVENT_TYPE.COPY_ALL) {
                            this.isCollectiveSetting = true;
                            // IsEdit becomes true if it already was or if any cached row differs
                            // from tempHyokaKijyunA/B; COPY_CURRENT_KYOKA does not change IsEdit.
                            this.IsEdit = this.IsEdit || this.IsDifferenceKijyunAllKyoka();
                        } else {
                            this.isCollectiveSetting = false;
                            this.isOneSubjectSetting = true;
                        }

                        // Makes the next class change show these values in the text boxes instead
                        // of the stored ones.
                        this.isReferenceValueFixed = true;

                        this.tempHyokaKijyunA = int.Parse(kijyunA);
                        this.tempHyokaKijyunB = int.Parse(kijyunB);
                        break;
                    // Nothing happens unless the user confirms the reset. On confirmation, the
                    // grid, the temp fields and the text boxes go back to 90/60, and the next save
                    // uses the collective path.
                    case (int)RIGHTNAVI_COMMON_EVENT_TYPE.INIT_VALUE:
                        // 初期化処理
                        if(this.ugdLeft_InitHyokaKijyunValue(sender, e)) {
                            list = this.MakeHyokakijyun(this.GetCacheOfHyokakijyunDataRaw);

                            this.tempHyokaKijyunA = DefHyokaKijyunA;
                            this.tempHyokaKijyunB = DefHyokaKijyunB;

                            this._rightNavi.txbKijyunA.Text = this.tempHyokaKijyunA.ToString();
                            this._rightNavi.txbKijyunB.Text = this.tempHyokaKijyunB.ToString();

                            this.isCollectiveSetting = true;
                        }
                        break;
                }

                // The rebuilt table gets the temp values as its fallbacks and replaces the bound
                // source.
                if(list != null) {
                    this._dtHyokaKijyunList = SetteiHyokakijyunLogic.GetHyokaKijyunData(list, this._kantenData, this._jidoTotatudoData,
                        this._CurrentSettingValues, this.tempHyokaKijyunA, this.tempHyokaKijyunB);

                    this.ugdLeft.DataSource = new BindingSource(this._dtHyokaKijyunList, null);
                }
            } catch(Exception ex) {
                LoggerWrap.Error(ex.Message, ex.StackTrace);
                // Any failure is wrapped and rethrown to the caller.
                throw new ApplicationException("教科書会社選択リストの初期化に失敗しました。", ex);
            }
        }
        /// <summary>
        /// Form上の子パネル(pnlSubBody)のリサイズのときに呼び出されます。
        /// </summary>
        protected override void OnResize(object sender, EventArgs e) {
            
            // ウィンドウサイズ設定
            this.ugdLeft.Height = this.pnlSubBody.Height - ___BOTTOM_SPACE_OFFSET;
            // Uses the same formula as SetupGrid; Left and Top are left unchanged.
            this.ugdLeft.Width = this.pnlSubBody.Width - (___RIGHT_SPACE_OFFSET*2);
        }
        /// <summary>
        /// 登録ボタンを押したときの処理
        /// </summary>
        private void OnUpdateData(object sender, EventArgs e) {
            // Saving is offered only when IsEdit is set; otherwise an already-registered notice is
            // shown. The save result is not shown here beyond SaveData's own messages.
            if(this.IsEdit) {
                if(base.ShowYesNoMessage("表示されている評価基準の設定を登録しますか？")) {
                    this.SaveData();
                }
            } else {
                base.ShowNotifyInformationMessage("既に登録済みです");
            }
        }
        #endregion
        #region ▼ GROUP：ugdLeft イベント
        /// <summary>
        /// クリアボタンを押した時に呼ばれます。
        /// </summary>
        private bool ugdLeft_InitHyokaKijyunValue(object sender, EventArgs e) {
            // Only visible columns are reset: A gets 90, and both B and C get the B default of 60.
            // Returns true only when the user confirmed and no exception occurred.
            var status = false;

            try {
                // 確認メッセージ
                if(this.ShowYesNoMessage("表示されている評価基準の設定を初期値に戻しますか？")) {
                    var grid = this.ugdLeft;

                    foreach(UltraGridRow row in grid.Rows) {
                        foreach(UltraGridCell cell in row.Cells) {
                            // Aに初期値を設定
                            if(!cell.Column.Hidden && cell.Column.Key.StartsWith("KANTEN_KIJYUN_A_")) {
                                cell.Value = DefHyokaKijyunA;
                            }

                            // Bに初期値を設定
                            if(!cell.Column.Hidden && cell.Column.Key.StartsWith("KANTEN_KIJYUN_B_")) {
                                cell.Value = DefHyokaKijyunB;
                            }

                            // Cに初期値を設定
                            if(!cell.Column.Hidden && cell.Column.Key.StartsWith("KANTEN_KIJYUN_C_")) {
                                cell.Value = DefHyokaKijyunB;
                            }
                        }
                    }
                    // Set explicitly because the C column is not watched by AfterCellUpdate.
                    this.IsEdit = true;
                    status = true;
                }
            } catch(Exception ex) {
                LoggerWrap.Error(ex.Message, ex.StackTrace);
                this.ShowExceptionMessage(ex);
            }
            return status;
        }
        /// <summary>
        /// ugdLeftにフォーカスがあたったときに、ActiveCellを設定する
        /// </summary>
        private void ugdLeft_Enter(object sender, EventArgs e) {
            // Places focus on the first cell of the first row when no cell is active; an empty
            // grid is left as is.
            try {
                var grid = this.ugdLeft;

                if(0 < grid.Rows.Count && grid.ActiveCell == null) {
                    grid.ActiveCell = grid.Rows[0].Cells[0];
                }
            } catch(Exception ex) {
                LoggerWrap.Error(ex.Message, ex.StackTrace);
            }
        }
        #region ▼　教科評価 / 全評価基準コピー
        /// <summary>
        /// Reacts only to the Enter key. A valid value moves the cursor; an invalid one keeps the
        /// cell, reselects its text and leaves the error message from the check on screen.
        /// </summary>
        private void ugd_KeyPress(object sender, KeyPressEventArgs e) {
            var grid = (UltraGrid)sender;

            if(grid.ActiveCell == null) return;

            if(e.KeyChar == '\r') {

                try {
                    if(this._validHyojkaKijyunInputData(grid, grid.ActiveCell)) {
                        this._MoveCursor();
                    } else {
                        grid.ActiveCell.Value = grid.ActiveCell.Value;
                        grid.ActiveCell.SelectAll();
                    }
                } catch(Exception ex) {
                    LoggerWrap.Error(ex.Message, ex.StackTrace);
                    this.ShowExceptionMessage(ex);
                }
            }
        }
        private void ugd_KeyDown(object sender, KeyEventArgs e) {
        }
        /// <summary>
        /// EnterKey/TabKey/Arrow Key用移動メソッド
        /// </summary>
        private void _MoveCursor() {
            // Moves the active cell within rows 0 to Count−1 and within the columns that are not
            // label-only and whose keys do not start with HEAD_. The direction comes from the
            // CursorMove setting.
            var grid = this.ugdLeft;

            int fromRow = 0;
            int toRow = grid.Rows.Count - 1;

            int fromCol = 0;
            var bddColumn = this.GetColumnsCollectionArray(grid.DisplayLayout.Bands[0].Columns);
            var columns = bddColumn.
                Where(col => (col.RowLayoutColumnInfo.LabelPosition != LabelPosition.LabelOnly) && !col.Key.StartsWith("HEAD_")).
                ToArray();

            int toCol = columns.Count() - 1; // カラム数
            // Trailing hidden columns are trimmed, but index 0 is always kept. Example: with six
            // columns where the last two are hidden, toCol goes from 5 to 3.
            for(int i = toCol; 0 < i; i--) {
                if (!columns[i].Hidden) break;

                toCol--;
            }

            int cursorMove = this._CurrentSettingValues.CursorMove;
            grid.ActiveCell = this.GetNextMoveCell(grid, fromRow, toRow, fromCol, toCol, cursorMove);
            // Leaves edit mode after moving, so the new cell starts out of edit mode.
            grid.PerformAction(UltraGridAction.ExitEditMode, false, false);
        }
        #endregion
        /// <summary>
        /// グリッドのチェック状態が変わったとき、必ず発生する。
        /// </summary>
        private void ugdLeft_CellChange(object sender, CellEventArgs e) {
        }
        /// <summary>
        /// On a conversion error, the previous value is restored and the cell stays in edit mode,
        /// without raising the grid's Error event.
        /// </summary>
        private void ugdLeft_CellDataError(object sender, CellDataErrorEventArgs e) {
            e.RestoreOriginalValue = true;
            e.RaiseErrorEvent = false;
            e.StayInEditMode = true;

        }
        /// <summary>
        /// Only A and B edits set IsEdit; C values change only as a side effect of B.
        /// </summary>
        private void ugdLeft_AfterCellUpdate(object sender, CellEventArgs e) {
            if(e.Cell.Column.Key.StartsWith("KANTEN_KIJYUN_A_") || e.Cell.Column.Key.StartsWith("KANTEN_KIJYUN_B_")) {
                this.IsEdit = true;
            }
        }

        /// <summary>
        /// An invalid value is reverted to the cell's OriginalValue and the exit is cancelled,
        /// keeping the user in the cell.
        /// </summary>
        private void ugdLeft_BeforeExitEditMode(object sender, BeforeExitEditModeEventArgs e) {
            var grid = (UltraGrid)sender;
            if(!this._validHyojkaKijyunInputData(grid, grid.ActiveCell)) {
                grid.ActiveCell.Value = grid.ActiveCell.OriginalValue;
                grid.ActiveCell.SelectAll();

                e.Cancel = true;
            }
        }
        /// <summary>
        /// The partner column is found by splitting the key on the delimiter and taking element 3.
        /// For example, KANTEN_KIJYUN_A_3 splits into KANTEN, KIJYUN, A and 3, which gives
        /// KANTEN_KIJYUN_B_3. Other columns return true unchecked.
        /// </summary>
        private bool _validHyojkaKijyunInputData(UltraGrid grid, UltraGridCell cell) {
            bool status = true;

            int rowIndex = cell.Row.Index;
            int kijyunNum;
            string[] keyName = cell.Column.Key.Split(___INDEX_DELIMITER);

            if(cell.Column.Key.StartsWith("KANTEN_KIJYUN_A_")) {
                string kijyunB = grid.Rows[rowIndex].Cells["KANTEN_KIJYUN_B_" + keyName[3]].Text;
                if(kijyunB != null) {
                    try {
                        kijyunNum = int.Parse(cell.Text);
                    } catch(Exception) {
                        this.ShowNotifyErrorMessage("評価基準Ｂよりも大きい値を入力してください");
                        return false;
                    }
                    // A must be strictly greater than B: A 60 with B 60 is rejected, and A 61 is
                    // accepted.
                    if(int.Parse(kijyunB) >= kijyunNum) {
                        this.ShowNotifyErrorMessage("評価基準Ｂよりも大きい値を入力してください");
                        
                        return false;
                    }
                }
            } else if(cell.Column.Key.StartsWith("KANTEN_KIJYUN_B_")) {
                string kijyunA = grid.Rows[rowIndex].Cells["KANTEN_KIJYUN_A_" + keyName[3]].Text;
                if(kijyunA != null) {
                    try {
                        kijyunNum = int.Parse(cell.Text);
                    } catch(Exception) {
                        this.ShowNotifyErrorMessage("評価基準Ａよりも小さい値を入力してください");
                        return false;
                    }
                    // B must be strictly less than A: A 90 with B 90 is rejected.
                    if(int.Parse(kijyunA) <= kijyunNum) {
                        this.ShowNotifyErrorMessage("評価基準Ａよりも小さい値を入力してください");

                        return false;
                    }

                    // An accepted B is mirrored into the C column with the same suffix.
                    grid.Rows[rowIndex].Cells["KANTEN_KIJYUN_C_" + keyName[3]].Value = kijyunNum;
                }
            }

            return status;
        }
        /// <summary>
        /// Both strings must parse as integers and A must not be below B. Equal values pass here,
        /// for example 70/70, unlike in the per-cell check.
        /// </summary>
        private bool _validHyojkaKijyunAllInput(string kijyunA, string kijyunB) {
            int kijNumA = 0;
            int kijNumB = 0;

            string kijyunAErrorMessage = "評価基準Aよりも小さいを入力してください";
            string kijyunBErrorMessage = "評価基準Bよりも大きい値を入力してください";

            if(!int.TryParse(kijyunA, out kijNumA)) {
                this.ShowNotifyErrorMessage(kijyunAErrorMessage);
                return false;
            }

            if(!int.TryParse(kijyunB, out kijNumB)) {
                this.ShowNotifyErrorMessage(kijyunBErrorMessage);
                return false;
            }

            if(kijNumA < kijNumB) {
                this.ShowNotifyErrorMessage(kijyunBErrorMessage);
                return false;
            }

            return true;
        }
        /// <summary>
        /// 全教科で同じ評価基準か確認する
        /// 違う場合は真。
        /// </summary>
        private bool IsDifferenceKijyunAllKyoka() {
            // Compares each cached row (the non-raw cache) with tempHyokaKijyunA/B and stops at
            // the first mismatch; an empty cache gives false.
            var dif = false;
            foreach(var item in this.GetCacheOfHyokakijyunData) {
                if(item.HYOKA_KIJYUN_A != this.tempHyokaKijyunA || item.HYOKA_KIJYUN_B != this.tempHyokaKijyunB) {
                    dif = true;
                    break;
                }
            }

            return dif;
        }
        #endregion

        #region ▼ コンポーネントデザイナで生成されたコード 
        /// <summary> 
        /// 必要なデザイナ変数です。
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary> 
        /// 使用中のリソースをすべてクリーンアップします。
        /// </summary>
        /// <param name="disposing">マネージ リソースが破棄される場合 true、破棄されない場合は false です。</param>
        protected override void Dispose(bool disposing) {
            // Disposes designer components only when disposing is true; the base class always gets
            // the call.
            if(disposing && (components != null)) {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region コンポーネント デザイナで生成されたコード

        /// <summary> 
        /// デザイナ サポートに必要なメソッドです。このメソッドの内容を 
        /// コード エディタで変更しないでください。
        /// </summary>
        private void InitializeComponent() {
            this.components = new System.ComponentModel.Container();
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
        }

        #endregion
        #endregion

    }
}
