/*
 * Drives a screen where the user marks, per class of the selected grade, whether they take the
 * class as homeroom teacher or as teacher of individual subjects, all in the single grid ugdLeft.
 * The constructor wires resize, navigation, update and grid events; a grade change in the left
 * navigation runs Validate, reloads the current settings, then PreLoadData, SetupGrid and
 * LoadGridData in that order, because the subject list loaded first builds both the columns and
 * the row data. Cell text markers drive editing: "○" marks an assignment, "済" marks a class
 * another teacher has registered, and "－" marks a blocked cell. Row initialization and click
 * handlers keep the two checkbox columns, IS_TANNIN and the IS_KYOKA_ subject columns consistent,
 * while the _IsBusy and isRowInitialize flags keep programmatic updates from setting IsEdit.
 * Saving validates the grid, writes the bound list inside a TransactionScope, then refreshes the
 * cache and the left navigation.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Linq;
using System.Transactions;
using Infragistics.Win;
using Infragistics.Win.UltraWinGrid;
using Infragistics.Win.UltraWinEditors;
using zaltaZo.Data.Models;
using zaltaZo.Data.Entities;
using zaltaZo.Data.Enums;
using zaltaZo.Common.Utils;
using quateto.Common.Controls.Main;
using quateto.Common.Controls.Main.Navi;
using quateto.Settei.Logics;
using quateto.Settei.Controls.Main.Navi;
using quateto.Settei.Forms;
using Infragistics.Win.Misc;

namespace quateto.Settei.Controls.Main.Sub
{
    public partial class SetteiClass : SubHasGridBase {
        //定数
        const char ___INDEX_DELIMITER = '_';
        /// <summary>
        /// Grid placement: ugdLeft sits at (4, 0) and its size is derived from pnlSubBody; for a
        /// 800x600 body panel the grid becomes 792 wide (800 - 4*2) and 599 high (600 - 1), the
        /// same formula SetupGrid and OnResize both use.
        /// </summary>
        const int ___GRID_LEFT_POSITION = 4;
        const int ___GRID_TOP_POSITION = 0;
        const int ___RIGHT_SPACE_OFFSET = 4;
        const int ___BOTTOM_SPACE_OFFSET = 1;

        //右ナビ
        protected RightNaviSettei _rightNavi;
        /// <summary>
        /// Subject list for the current grade, filled by PreLoadData and read by SetupGrid to add
        /// subject columns, by LoadGridData to build rows and by ugd_ClickCell to build the subject
        /// dialog, so PreLoadData must run before the other two.
        /// </summary>
        List<KyokaData> _kyokdaData;
        /// <summary>
        /// List bound to ugdLeft through a BindingSource; SaveData hands this same list to
        /// SetClassAssignData, so grid edits reach the database through it.
        /// </summary>
        List<SetteiClassGridData> _setteiGridData;

        //フラグ
        bool _IsBusy;
        /// <summary>
        /// True only while ugd_InitializeRow runs, so the values it writes into cells are not taken
        /// as user edits.
        /// </summary>
        bool isRowInitialize;

        // 「クラス」の値がすでに登録済みかどうかの判定用
        private List<string> _registClassKeys;
        /// <summary>
        /// Blue instruction label created in InitializeCustomComponent and placed in pnlSubControl
        /// above the grid.
        /// </summary>
        private UltraLabel utlCaption;

        /// <summary>
        /// クラス設定ロジック
        /// </summary>
		SetteiClassLogic SetteiClassLogic = new SetteiClassLogic(zaltaZo.Data.Enums.BLCLSID.SetteiClassLogic);

        /// <summary>
        /// 引数アリコンストラクタ
        /// </summary>
        /// <param name="uctlLeftNavi"></param>
        /// <param name="uctlRightNavi"></param>
        public SetteiClass(LeftNavi uctlLeftNavi, RightNaviSettei uctlRightNavi)
        {

            // Designer setup runs first so the grids exist before the custom label is added and
            // before grid events are attached below.
            InitializeComponent();
            // Created before any grid data is bound, because ugd_InitializeRow adds to it; each
            // entry is a column key joined to the row's CLASS_CD with an underscore, e.g. column
            // IS_TANNIN and CLASS_CD 2 give "IS_TANNIN_2".
            _registClassKeys = new List<string>();
            this.InitializeCustomComponent();

            //メンバ変数初期化
            this._useCacheModeType = default(CACHE_MODE_TYPE);
            this.IsUnderDevelopmentFunc = false;
            //Frame情報
            this.TitleName = "クラス設定";
            this._leftNavi = uctlLeftNavi;
            this._rightNavi = uctlRightNavi;
            // The navigation controls are kept for later calls; the right navigation's subPageCode
            // is reset to 0 for this screen.
            this._rightNavi.subPageCode = 0;

            // Keeps ugdLeft sized to pnlSubBody when the control is resized.
            Resize += OnResize;

            // LeftNaviChanged reloads the grid for a new grade; UpdateData triggers a save.
            this.LeftNaviChanged += this.OnLeftNaviChanged;
            this.UpdateData += this.OnUpdateData;

            // All grid behaviour (toggling, row setup, edit tracking, IME switching) is attached
            // to ugdLeft only; the other designer grids get no handlers here.
            ugdLeft.InitializeLayout += ugd_InitializeLayout;
            ugdLeft.ClickCell += ugd_ClickCell;
            ugdLeft.InitializeRow += ugd_InitializeRow;
            ugdLeft.AfterCellUpdate += ugd_AfterCellUpdate;
            ugdLeft.BeforeCellActivate += ugdLeft_BeforeCellActivate;

        }

        /// <summary>
        /// Builds the instruction label by code and enlarges pnlSubControl to 35 pixels high to
        /// hold it.
        /// </summary>
        private void InitializeCustomComponent()
        {
            // ラベルを生成
            this.utlCaption = new UltraLabel();

            this.utlCaption.Appearance.BackColor = System.Drawing.Color.Transparent;
            this.utlCaption.Appearance.BorderColor = System.Drawing.Color.Transparent;
            this.utlCaption.Appearance.ForeColor = System.Drawing.Color.Blue;
            this.utlCaption.Appearance.TextHAlignAsString = "Left";
            this.utlCaption.Appearance.TextVAlignAsString = "Middle";

            this.utlCaption.BorderStyleInner = UIElementBorderStyle.None;
            this.utlCaption.BorderStyleOuter = UIElementBorderStyle.None;

            // The label font uses the GDI charset value 128, the Shift-JIS character set, so the
            // Japanese text renders with that font.
            this.utlCaption.Font = new System.Drawing.Font("MS UI Gothic", 9.5f, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.utlCaption.Location = new System.Drawing.Point(2, 2);
            this.utlCaption.Name = "utlCaption";
            this.utlCaption.AutoSize = true;
            this.pnlSubControl.Height = 35;

            // The two instruction sentences are joined with a line break, and AutoSize lets the
            // label grow to show both lines.
            string caption = "※クラスを追加する場合は、追加対象の組の「学級担任」または「専科担任」の欄を選択し、チェックを入れてください。";
            caption += "\n※クラスは１つ以上チェックを入れる必要があります。";
            this.utlCaption.Text = caption;

            // Layout is suspended while the label is added and resumed without forcing an
            // immediate layout pass.
            this.pnlSubControl.SuspendLayout();
            // ラベルをサブコントロールパネルに追加
            this.pnlSubControl.Controls.Add(this.utlCaption);

            this.pnlSubControl.ResumeLayout(false);
        }

        /// <summary>
        /// 初期化関連
        /// </summary>
        public override void InitializeControl()
        {
            // Errors here are logged and shown to the user but not rethrown, so a failed title or
            // settings load leaves the screen open.
            try
            {
                this.pnlSubControl.Visible = true;
                // Both grids are undocked so SetupGrid and OnResize can place ugdLeft by explicit
                // coordinates.
                this.ugdLeft.Dock = this.ugdRight.Dock = DockStyle.None;
                InterruptMode = false;
                // No extra title items are shown for this screen, so the title gets an empty item
                // list.
                this._TitleInfoItems = new int[] {  };
                SetCurrentSettingValues();
                //タイトル表示更新
                base.UpdateTitle(this.TitleName, MakeTitleInfo(this._TitleInfoItems));
            }
            catch (Exception ex)
            {
                LoggerWrap.Error(ex.Message, ex.StackTrace);
                ShowExceptionMessage(ex);
            }
        }

        /// <summary>
        /// 左ナビ初期化
        /// </summary>
        public override void InitializeLeftNavi()
        {
            // Grade selection is enabled and shown while the class list is collapsed, since this
            // screen works per grade; suspendMode wraps the changes to the navigation.
            if (!IsUnderDevelopmentFunc)
            {
                this._leftNavi.suspendMode = true;
                base.InitializeLeftNavi();
                this._leftNavi.IsEnableGakunenListBox = true;
                this._leftNavi.grdGakunen.Visibility = System.Windows.Visibility.Visible;
                this._leftNavi.grdClass.Visibility = System.Windows.Visibility.Collapsed;
                this._leftNavi.suspendMode = false;
            }
        }

        /// <summary>
        /// 右ナビ初期化
        /// </summary>
        public override void InitializeRightNavi()
        {
            if (!IsUnderDevelopmentFunc)
            {
                // Shows the save button in the right navigation while its suspendMode is set.
                this._rightNavi.suspendMode = true;
                this._rightNavi.fncSave.Visibility = System.Windows.Visibility.Visible;
                this._rightNavi.suspendMode = false;
            }
        }

        /// <summary>
        /// 初期化（ウィザード左ナビ）
        /// このメソッドはウィザード表示クラスのみ期待動作をします。
        /// </summary>
        public override void InitializeWizLeftNavi()
        {
            // Returns early or falls through; in both cases nothing is done for the wizard
            // navigation.
            if (IsUnderDevelopmentFunc)
            {
                return;
            }
        }

        /// <summary>
        /// 初期化（初回取得処理）
        /// </summary>
        protected override void InitializeLoadData()
        {
        }

        /// <summary>
        /// データ取得時の事前処理
        /// </summary>
        protected override void PreLoadData()
        {
            // Fetches the subjects of the grade held in _CurrentSettingValues through the cached
            // per-grade accessor; a failure is logged and rethrown wrapped in an
            // ApplicationException so the caller stops the reload.
            try
            {
                //対象学年の教科を取得（処理の便宜上ここに記載する）
                this._kyokdaData = this.SetteiClassLogic.GetKyokaDataByGakunen(this.GetCacheOfKyokaDataEachOfGakunen, this._CurrentSettingValues);
            }
            catch (Exception ex)
            {
                LoggerWrap.Error(ex.Message, ex.StackTrace);
                throw new ApplicationException("データベースの初期化に失敗しました。", ex);
            }
        }

        /// <summary>
        /// グリッドデータ生成。データ取得後、データのグリッド展開前に実行する
        /// </summary>
        protected void InitializeGridData()
        {

        }

        /// <summary>
        /// 使用するグリッドリスト。一覧作成時にグリッドの基本設定を行うためにグリッドが必要
        /// </summary>
        protected override UltraGrid[] FormGrids
        {
            get
            {
                // Only ugdLeft is handed to the base class for its basic grid setup.
                return new[] { this.ugdLeft };
            }
        }

        /// <summary>
        /// 一覧作成
        /// </summary>
        protected override void SetupGrid()
        {
            // The base setup runs first; the data source is then cleared so the columns can be
            // rebuilt before LoadGridData binds new data.
            base.SetupGrid();
            //左グリッドのデータソースをリセットしナビ変更によるデータアクセスを防ぐ
            this.ugdLeft.DataSource = null;

            //こちらは使用しない
            this.ugdRight.Visible = false;

            //拡大率対応
            this.SetteiClassLogic.SetScaleOfGrid(this._CurrentSettingValues);

            // 左のグリッドをセットアップ
            UltraGridBand bnd = this.ugdLeft.DisplayLayout.Bands[0];
            // Column layout style is set before the data columns are added; the subject columns
            // come from _kyokdaData, so PreLoadData must have filled it for the current grade.
            bnd.RowLayoutStyle = RowLayoutStyle.ColumnLayout;
            this.SetteiClassLogic.AddDataColumnLeft(bnd, null, false, false, this._kyokdaData);

            // Empty filler rows are hidden, so the grid shows only real class rows.
            this.ugdLeft.DisplayLayout.EmptyRowSettings.ShowEmptyRows = false;
            this.ugdLeft.Left = ___GRID_LEFT_POSITION;
            this.ugdLeft.Top = ___GRID_TOP_POSITION;
            // Same sizing as OnResize, keeping a 4-pixel margin on each side and 1 pixel at the
            // bottom.
            this.ugdLeft.Height = this.pnlSubBody.Height - ___BOTTOM_SPACE_OFFSET;
            this.ugdLeft.Width = this.pnlSubBody.Width - (___RIGHT_SPACE_OFFSET * 2);

        }

        /// <summary>
        /// 一覧展開
        /// </summary>
        /// <returns>正常時true,エラー時false</returns>
        protected override bool LoadGridData()
        {
            // Builds the grid rows from the cached class assignments, the subject list and the
            // current settings, then binds them; _IsBusy is raised around the binding so
            // AfterCellUpdate ignores it.
            try
            {
                this._IsBusy = true;
                //結果データRow取得
                this._setteiGridData = this.SetteiClassLogic.CreateClassSettingForGridData(this.GetCacheOfClassAssignData, this._kyokdaData, this._CurrentSettingValues);
                //結果グリッドバインディング
                this.ugdLeft.DataSource = new System.Windows.Forms.BindingSource(this._setteiGridData, null);

                this._IsBusy = false;
            }
            catch (Exception ex)
            {
                LoggerWrap.Error(ex.Message, ex.StackTrace);
                // Errors are logged and rethrown wrapped in an ApplicationException; on success
                // the method returns true.
                throw new ApplicationException("教科書会社選択リストの初期化に失敗しました。", ex);
            }
            return true;
        }

        /// <summary>
        /// 処理実施
        /// </summary>
        /// <returns></returns>
        protected override bool SaveData()
        {
            // The parameterless save delegates with messageDisp set to true.
            return this.SaveData(true);
        }

        /// <summary>
        /// 処理実施
        /// </summary>
        /// <returns></returns>
        protected override bool SaveData(bool messageDisp)
        {
            // Starts false and becomes true only after SetClassAssignData succeeds and the
            // transaction is committed; this value is what the method returns.
            bool blnIsResult = false;

            try
            {
                // Validation also sets _quatetoCache.IsValidate. If it fails, nothing is saved
                // and the left navigation is not refreshed.
                if (this._ValidateSaveData())
                {
                        try
                        {
                            // PreSave clears the grid's active cell before the bound list is
                            // written.
                            this.PreSaveData();
                            //画面固有の処理
                            this.PreSave();

                            // Connection and write run inside one TransactionScope; when
                            // SetClassAssignData returns false, doCommit is not called and
                            // blnIsResult stays false.
                            using (var ts = new TransactionScope())
                            {

                                //必要ならコネクションを貼る
                                this._dcOfConfig.Connect(false);

                                //保存処理
                                if (this.SetteiClassLogic.SetClassAssignData(this._dcOfConfig, this._setteiGridData, this._CurrentSettingValues))
                                {
                                    // Commit goes through the base class's doCommit with this
                                    // scope, then the cache is flagged as valid.
                                    base.doCommit(ts);
                                    blnIsResult = true;
                                    //キャッシュの更新フラグ
                                    _quatetoCache.IsValidate = true;
                                }
                            }

                            //キャッシュへのデータセット（トランザクション終了後に）
                            if (blnIsResult)
                            {
                                //クラス割当
                                _quatetoCache.AppRecodeData.ClassAssignData = SetteiClassLogic.GetCaheDataOfClassAssign(this._dcOfConfig);
                            }
                        }
                        catch (Exception ex)
                        {
                            // Errors from the save steps are logged as warnings and shown; the
                            // finally block still disconnects and the left navigation is still
                            // refreshed.
                            LoggerWrap.Warning(ex.Message, ex.StackTrace);
                            ShowExceptionMessage(ex);
                        }
                        finally
                        {
                            //念の為コネクション解除
                            this._dcOfConfig.DisConnect();
                        }

                        //クラスアサインテーブルの情報を更新
                        this._leftNavi.UpdateClassAssignData();
                    
                }
            }
            catch (Exception ex)
            {
                // Errors thrown by _ValidateSaveData land here; they are only logged and the
                // method returns false.
                LoggerWrap.Warning(ex.Message, ex.StackTrace);
            }

            return blnIsResult;
        }

        /// <summary>
        /// 保存処理前処理
        /// </summary>
        public void PreSave()
        {
            // Clears the active cell of ugdLeft; any error is logged and the save goes on.
            try
            {
                //保存前にグリッドのアクティブを解除
                this.ugdLeft.ActiveCell = null;
            }
            catch (Exception ex)
            {
                LoggerWrap.Warning(ex.Message, ex.StackTrace);
            }

        }
        /// <summary>
        /// 保存前ﾁｪｯｸ
        /// </summary>
        /// <returns></returns>
        bool _ValidateSaveData()
        {
            // Passes as soon as any IS_KYOKA_ or IS_TANNIN cell in any row shows "○"; otherwise it
            // asks the logic whether the teacher already has a class assignment, e.g. an all-blank
            // grid passes only if that check returns true. The finally block copies the result
            // into _quatetoCache.IsValidate, including on the early return, when result is still
            // true.
            bool result = true;
            try
            {
                //入力チェック
                UltraGrid ugd = this.ugdLeft;
                foreach (UltraGridRow row in ugd.Rows)
                {
                    foreach (UltraGridCell cell in row.Cells)
                    {
                        if (cell.Column.Key.StartsWith("IS_KYOKA_") || cell.Column.Key.StartsWith("IS_TANNIN"))
                        {
                            if (cell.Text == "○")
                            {
                                // 教科か学級担任がアサインされていればチェックを終了する
                                return true;
                            }
                        }
                    }
                }
                //すべての教科担任、学級担任のアサインが行われていなかった場合はMSG
                if (!this.SetteiClassLogic.IsRegistClassAssignByTeacher(this.GetCacheOfClassAssignDataByTeacherCd, this._CurrentSettingValues))
                {
                    ShowNotifyErrorMessage("クラスを１つ以上設定してください");
                    result = false;
                }
            }
            catch (Exception ex)
            {
                LoggerWrap.Error(ex.Message, ex.StackTrace);
                // A failure during the check is logged and rethrown as an ApplicationException,
                // which SaveData's outer catch logs.
                throw new System.ApplicationException("登録前ﾁｪｯｸで例外が発生しました", ex);
            }
            finally
            {
                _quatetoCache.IsValidate = result;
            }

            return result;
        }

        /// <summary>
        /// Returns true in every case.
        /// </summary>
        bool _CheckSelectItemValue()
        {
            return true;
        }

        /// <summary>
        /// 画面内処理入力チェック
        /// </summary>
        /// <returns></returns>
        public override bool Validate()
        {
            try
            {
                // Asks to save when leaving an edited screen. A failed save marks the cache
                // invalid. Choosing No discards the edits by clearing IsEdit and marking the cache
                // as valid.
                if(IsEdit){
                    if(ShowYesNoMessage("クラス設定が変更された可能性がございます。設定を保存しますか？"))
                    {
                        if (!this.SaveData(false))
                        {
                            _quatetoCache.IsValidate = false;
                        }
                    }
                    else
                    {
                        _quatetoCache.IsValidate = true;
                        base.IsEdit = false;
                    }
                }              
                // Returns true whichever answer the user gives and whether or not the save
                // succeeds, so the caller always carries on.
                return true;
            }
            catch (Exception ex)
            {
                LoggerWrap.Error(ex.Message, ex.StackTrace);
                throw;
            }
        }

        #region イベントハンドラ（保守範囲）
        /// <summary>
        /// ｻｲｽﾞ変更時の対処
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        protected override void OnResize(object sender, System.EventArgs e)
        {
            // Resizes ugdLeft with the same margins as SetupGrid.
            this.ugdLeft.Height = this.pnlSubBody.Height - ___BOTTOM_SPACE_OFFSET;
            this.ugdLeft.Width = this.pnlSubBody.Width - (___RIGHT_SPACE_OFFSET * 2);
        }

        /// <summary>
        /// 変更前の画面対処
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void OnUpdateData(object sender, System.EventArgs e)
        {
            // Calls the parameterless SaveData, so messageDisp is true on this path.
            this.SaveData();
        }

        /// <summary>
        /// 左ナビの学年ｺﾝﾎﾞﾎﾞｯｸｽ変更時の動作
        /// 全部一覧の対応はLeftNaviChange共通処理を使用してください
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        protected void OnLeftNaviChanged(object sender, System.EventArgs e)
        {
            //２次開発までの機能抑制
            if (!IsUnderDevelopmentFunc)
            {
                // The event args are cast to NaviEventArgs, so this handler expects that type;
                // Validate runs before SetCurrentSettingValues so edits for the old grade are
                // saved or dropped before the new selection is read.
                NaviEventArgs args = (NaviEventArgs)e;

                //入力情報退避
                this.Validate();
                this.SetCurrentSettingValues();
                switch (args.eventCommand)
                {
                    // Only a grade change reloads; the three steps must run in this order because
                    // SetupGrid and LoadGridData read the subject list PreLoadData fetches.
                    case (int)LEFTNAVI_EVENT_TYPE.GAKUNEN_CHANGE: // 全部一覧切り替え
                        this.PreLoadData();//クラスデータ取得
                        this.SetupGrid();//グリッド初期化
                        this.LoadGridData();//一覧データ作成
                        break;
                }
            }
            // The title is refreshed even when the reload above is skipped.
            base.UpdateTitle(this.TitleName, MakeTitleInfo(this._TitleInfoItems));
        }

        /// <summary>
        /// 右ナビ変更時に実行する処理
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        protected void OnRightNaviChanged(object sender, System.EventArgs e)
        {
            // Returns early or falls through; either way the right navigation change does nothing
            // here.
            if (IsUnderDevelopmentFunc)
            {
                return;
            }
        }

        /// <summary>
        /// ugdのセルが更新された時に発生
        /// 編集状態を設定する
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void ugd_AfterCellUpdate(object sender, CellEventArgs e)
        {
            //画面読込中・行初期化中のセルアップデートでは編集状態にしない
            if (!this._IsBusy)
            {
                // IsEdit is set only for updates made outside data loading and row initialization,
                // i.e. user edits and click handler changes.
                if (isRowInitialize == false)
                {
                    IsEdit = true;
                }
            }
        }

        /// <summary>
        /// ugdのレイアウト初期化時の振る舞いを定義
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void ugd_InitializeLayout(object sender, InitializeLayoutEventArgs e)
        {
        }

        /// <summary>
        /// Sets up each row once, when ReInitialize is false: it records existing "○" cells in
        /// _registClassKeys, disables "済" cells, and blocks the side that conflicts with an
        /// existing assignment. E.g. IS_TANNIN "○" with IS_KYOKA_1 "" ticks IS_CHECKED_TANNIN and
        /// turns IS_KYOKA_1 into a disabled "－"; IS_TANNIN "" with IS_KYOKA_1 "○" turns IS_TANNIN
        /// into a disabled "－".
        /// </summary>
        private void ugd_InitializeRow(object sender, InitializeRowEventArgs e)
        {
            isRowInitialize = true;

            // foundTannin changes only subject cells visited after the IS_TANNIN cell in the row's
            // cell order.
            bool foundTannin = false;

            if (e.ReInitialize == false)
            {
                foreach (UltraGridCell cell in e.Row.Cells)
                {
                    if (cell.Column.Key.Contains("IS_TANNIN"))
                    {
                        #region 学級担任のMethod
                        if (Equals(cell.Value, "○"))
                        {
                            foundTannin = true;
                            var senkaCell = this.getSameRowAndTargetColumnNameCell(cell, "IS_CHECKED_TANNIN");
                            senkaCell.Value = true;

                            // Records the homeroom assignment so that unticking it later asks for
                            // confirmation in _IsValidSettingValue.
                            this._registClassKeys.Add(cell.Column.Key + "_" + cell.Row.Cells["CLASS_CD"].Text);
                        }
                        else if (Equals(cell.Value, "済"))
                        {
                            this._ChangeCellActivationAndBackColor(cell, null, false);
                        }
                        else if (this._IsClassSettingValueOfLine(cell, "IS_KYOKA_"))
                        {
                            // A homeroom cell in a row that already has a subject "○" is set to
                            // "－" and disabled.
                            this._ChangeCellActivationAndBackColor(cell, "－", false);
                        }
                        #endregion
                    }

                    if (cell.Column.Key.Contains("IS_KYOKA_"))
                    {
                        // 教科データのセットアップ
                        if(Equals(cell.Value, "済"))
                        {
                            this._ChangeCellActivationAndBackColor(cell, null, false);
                        }
                        else if (Equals(cell.Value, "○"))
                        {
                            this._registClassKeys.Add(cell.Column.Key + "_" + cell.Row.Cells["CLASS_CD"].Text);
                        }

                        // With a homeroom assignment in the row, every subject cell not showing
                        // "済" becomes a disabled "－"; without one, a stored "－" is cleared and its
                        // cell reopened.
                        if (foundTannin)
                        {
                            if (cell.Text != "済")
                            {
                                this._ChangeCellActivationAndBackColor(cell, "－", false);
                            }
                        }
                        else if(Equals(cell.Value, "－"))
                        {
                            this._ChangeCellActivationAndBackColor(cell, null, true);
                            cell.Value = null;
                        }
                    }
                    // Runs for every cell; it acts only on the IS_TANNIN and
                    // IS_CHECKED_SENKA_TANNIN cells, recomputing the two checkboxes.
                    this.ChangeCellStatusAccodingIsCheckTannin(cell);
                }
            }

            // Cleared at the end so later user edits set IsEdit again.
            isRowInitialize = false;
        }

        private void ugdLeft_BeforeCellActivate(object sender, CancelableCellEventArgs e)
        {
            // IME is turned on for columns whose key starts with CLASS_NAME and disabled for every
            // other column.
            if (e.Cell.Column.Key.StartsWith("CLASS_NAME"))
            {
                ugdLeft.ImeMode = System.Windows.Forms.ImeMode.On;
            }
            else
            {
                ugdLeft.ImeMode = System.Windows.Forms.ImeMode.Disable;
            }
        }

        /// <summary>
        /// アクティブセルが変更された際の動作定義
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void ugd_AfterRowActivate(object sender, System.EventArgs e)
        {
            // Returns early or falls through; either way nothing happens.
            if (!this._IsBusy)
            {
                return;
            }
        }

        /// <summary>
        /// チェックの切換処理
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void ugd_ClickCell(object sender, ClickCellEventArgs e)
        {
            // Clicks act only on the active cell of a column whose CellAppearance background is
            // not LightGray; any other click falls to the else branch, which only explains why the
            // checkbox is blocked.
            if (e.Cell.IsActiveCell && e.Cell.Column.CellAppearance.BackColor != System.Drawing.Color.LightGray)
            {
                // senkaCell is the IS_CHECKED_TANNIN cell, senkaSenkaCell the
                // IS_CHECKED_SENKA_TANNIN cell and tanninCell the IS_TANNIN cell of the clicked
                // row.
                var senkaCell = this.getSameRowAndTargetColumnNameCell(e.Cell, "IS_CHECKED_TANNIN");
                var senkaSenkaCell = this.getSameRowAndTargetColumnNameCell(e.Cell, "IS_CHECKED_SENKA_TANNIN");
                var tanninCell = this.getSameRowAndTargetColumnNameCell(e.Cell, "IS_TANNIN");

                // 学級担任の項目がクリックされた場合の操作
                if (e.Cell.Column.Key.Contains("IS_CHECKED_TANNIN"))
                {
                    // The check sees the value from before the toggle; if allowed, the box flips,
                    // IS_TANNIN becomes "○" or "", and the subject teacher checkbox is locked or
                    // unlocked to match.
                    if (this._IsValidSettingValue(senkaCell))
                    {
                        e.Cell.Value = !(bool)e.Cell.Value;

                        if ((bool)e.Cell.Value)
                        {
                            tanninCell.Value = "○";
                            senkaSenkaCell.Activation = Activation.NoEdit;
                            senkaSenkaCell.Appearance.BackColor = System.Drawing.Color.WhiteSmoke;
                        }
                        else
                        {
                            tanninCell.Value = "";
                            senkaSenkaCell.Activation = Activation.AllowEdit;
                            senkaSenkaCell.Appearance.BackColor = System.Drawing.Color.White;
                        }

                        // Edit state is set directly and the method returns, skipping the shared
                        // status refresh at the end of the subject branch.
                        IsEdit = true;
                        return;
                    }
                }
                else if (e.Cell.Column.Key.Contains("IS_CHECKED_SENKA_TANNIN"))
                {
                    // Runs for its messages and cell changes; the subject dialog below opens
                    // whatever it returns.
                    this._IsValidSettingValue(senkaSenkaCell);
                    //専科担任の教科ページウィンドウ表示
                    var dialogResult = DialogResult.Cancel;
                    Dictionary<int, string> map = new Dictionary<int, string>();

                    using (var frm = new FrmSetteiKyokaPage())
                    {
                        //教科データ取得
                        List<KyokaData> kyokaDataPer10 = new List<KyokaData>();
                        // For each grade subject with IsDefault equal to 1, the first entry of the
                        // full subject list whose name contains that subject's name is taken, e.g.
                        // grade subject "国語" picks the first full-list name containing "国語".
                        List<KyokaData> kyokaData = this.SetteiClassLogic.GetKyokaData();
                        foreach (var i in this._kyokdaData)
                        {
                            if (i.IsDefault == 1) {
                                kyokaDataPer10.Add(kyokaData.Find(v => v.KYOKA_NAME.Contains(i.KYOKA_NAME)));
                            }
                        }

                        var callBackData = new Dictionary<int, string>();

                        // Maps each chosen subject code to the current text of the row's matching
                        // IS_KYOKA_ cell so the dialog can start from the row's marks;
                        // Dictionary.Add throws if a code appears twice.
                        foreach (var kyokaDataTmp in kyokaDataPer10)
                        {
                            foreach (UltraGridCell tmpCell in this.ugdLeft.Rows[e.Cell.Row.Index].Cells)
                            {
                                if (tmpCell.Column.Key.Contains("IS_KYOKA_" + kyokaDataTmp.KYOKA_CD))
                                {
                                    callBackData.Add(kyokaDataTmp.KYOKA_CD, (string)tmpCell.Value);
                                    break;
                                }
                            }
                        }

                        frm.SetDataOfSetteiKyoka(kyokaDataPer10);

                        // The dialog gets the subject list, the grade code and the current marks;
                        // its checked table is read inside the using block, before the form is
                        // disposed.
                        frm.Init(this._CurrentSettingValues.GakunenCd, callBackData);
                        dialogResult = frm.ShowDialog(this);
                        map = frm.getCheckedKyokaTable();
                    }

                    // On OK, each grade subject whose code is in the returned map gets the map's
                    // value written into its cell; subjects not in the map keep their value, and
                    // any written "○" sets hasChoosedKyoka.
                    if (dialogResult == DialogResult.OK)
                    {
                        bool hasChoosedKyoka = false;
                        foreach (var kyodaDatum in this._kyokdaData)
                        {
                            if (map.ContainsKey(kyodaDatum.KYOKA_CD))
                            {
                                var kyokaCell = this.getSameRowAndTargetColumnNameCell(e.Cell, "IS_KYOKA_" + kyodaDatum.KYOKA_CD);
                                if(kyokaCell != null)
                                {
                                    kyokaCell.Value = map[kyodaDatum.KYOKA_CD];
                                    if (Equals(kyokaCell.Value, "○"))
                                    {
                                        hasChoosedKyoka = true;
                                    }
                                }
                            }
                        }

                        // If the homeroom cell is not "済", choosing subjects blocks homeroom ("－",
                        // checkbox locked, subject checkbox ticked) and choosing none reopens it;
                        // if it is "済", only the subject checkbox follows the choice.
                        if (tanninCell != null)
                        {
                            if (!Equals(tanninCell.Value, "済"))
                            {
                                if (hasChoosedKyoka)
                                {
                                    tanninCell.Value = "－";
                                    senkaCell.Activation = Activation.NoEdit;
                                    senkaCell.Appearance.BackColor = System.Drawing.Color.WhiteSmoke;
                                    senkaSenkaCell.Value = true;
                                }
                                else
                                {
                                    senkaCell.Activation = Activation.AllowEdit;
                                    senkaCell.Appearance.BackColor = System.Drawing.Color.White;
                                    senkaSenkaCell.Value = false;
                                    tanninCell.Value = "";
                                }
                            }
                            else
                            {
                                if (hasChoosedKyoka)
                                {
                                    senkaSenkaCell.Value = true;
                                }
                                else
                                {
                                    senkaSenkaCell.Value = false;
                                }
                            }
                        }
                    }
                    // Recomputes the checkbox states after the dialog, for OK and Cancel alike.
                    this.ChangeCellStatusAccodingIsCheckTannin(this.getSameRowAndTargetColumnNameCell(e.Cell, "IS_CHECKED_TANNIN"));

                    return;
                }
            }
            else
            {
                // Only clicks on the two checkbox columns show a reason message; other columns do
                // nothing here.
                UltraGridCell targetCell = null;
                bool isCellSelected = false;
                if (e.Cell.Column.Key.Contains("IS_CHECKED_TANNIN"))
                {
                        targetCell = this.getSameRowAndTargetColumnNameCell(e.Cell, "IS_CHECKED_TANNIN");
                        isCellSelected = true;
                }
                else if (e.Cell.Column.Key.Contains("IS_CHECKED_SENKA_TANNIN"))
                {
                        targetCell = this.getSameRowAndTargetColumnNameCell(e.Cell, "IS_CHECKED_SENKA_TANNIN");
                        isCellSelected = true;
                }else
                {
                    isCellSelected = false;
                }

                if (isCellSelected) this.PropMessageUnRegistStatus(targetCell);
            }
        }

        /// <summary>
        /// 設定項目が有効かチェック
        /// </summary>
        /// <param name="cell">対象とする教科カラムのセル</param>
        /// <returns></returns>
        private bool _IsValidSettingValue(UltraGridCell cell)
        {
            // The cell's value is read before the toggle: false means the user is about to tick
            // it, true means untick it. Returns whether the toggle may go ahead and applies the
            // matching row changes.
            var isValid = false;
            var msg = "";

            try
            {
                var tanninCell = this.getSameRowAndTargetColumnNameCell(cell, "IS_TANNIN");

                // クリックされた時にチェックを外していた場合
                if (!((bool)cell.Value))
                {
                    // Ticking homeroom is refused while any subject in the row shows "○";
                    // otherwise every other subject cell becomes a disabled "－".
                    if (cell.Column.Key.StartsWith("IS_CHECKED_TANNIN"))
                    {
                        if (this._IsClassSettingValueOfLine(cell, "IS_KYOKA_"))
                        {
                            msg = "このクラスの学級担任で登録するには\n一度全ての個別の教科を削除してから再度登録してください";
                            ShowNotifyErrorMessage(msg);
                        }
                        else
                        {
                            this._ChangeClassSetteing(cell, "IS_KYOKA_", CMD_TYPE.REMOVE);
                            isValid = true;
                        }
                    }
                    else if (cell.Column.Key.StartsWith("IS_CHECKED_SENKA_TANNIN"))
                    {
                        // Ticking the subject teacher box is refused when another
                        // IS_CHECKED_TANNIN-prefixed cell in the row shows "○"; otherwise the
                        // IS_TANNIN-prefixed cells are set to "－" and disabled.
                        if (this._IsClassSettingValueOfLine(cell, "IS_CHECKED_TANNIN"))
                        {
                            msg = "このクラスの個別の教科で登録するには\n一度学級担任を削除してから再度登録してください";
                            ShowNotifyErrorMessage(msg);
                        }
                        else
                        {
                            isValid = true;
                            this._ChangeClassSetteing(cell, "IS_TANNIN", CMD_TYPE.REMOVE);
                        }
                    }

                    return isValid;
                }

                // クリックされた時にチェックが入っていた場合
                if ((bool)cell.Value)
                {
                    #region 登録確認ﾒｯｾｰｼﾞ対応

                    // 警告メッセージがらみの変数定義
                    var keyName = tanninCell.Column.Key + "_" + cell.Row.Cells["CLASS_CD"].Text;

                    // 登録済みクラスでクラスの設定を削除する場合
                    if (cell.Column.Key.StartsWith("IS_CHECKED_TANNIN"))
                    {
                        // Unticking a stored homeroom assignment needs a Yes answer, which also
                        // forgets the key; an unstored one is allowed directly, and in both
                        // allowed cases the subject "－" cells are reopened.
                        if (this._registClassKeys.Exists(p => p == keyName))
                        {
                            msg = "登録済みのこのクラスの学級担任の設定を削除してよろしいですか？";
                            if (this.ShowYesNoMessage(msg))
                            {
                                this._registClassKeys.Remove(keyName);
                                isValid = true;
                            }
                        }
                        else
                        {
                            isValid = true;
                        }

                        if (isValid)
                        {
                            this._ChangeClassSetteing(cell, "IS_KYOKA_", CMD_TYPE.CLEAR);
                        }
                    }
                    else if (cell.Column.Key.StartsWith("IS_CHECKED_SENKA_TANNIN"))
                    {
                        if (this._IsClassSettingValueOfLine(cell, "IS_CHECKED_TANNIN"))
                        {
                            msg = "このクラスの個別の教科で登録するには\n一度学級担任を削除してから再度登録してください";
                            ShowNotifyErrorMessage(msg);
                        }
                        else
                        {
                            isValid = true;
                            this._ChangeClassSetteing(cell, "IS_CHECKED_TANNIN", CMD_TYPE.REMOVE);
                        }
                    }

                    #endregion

                    return isValid;
                }
            }
            catch (Exception ex)
            {
                LoggerWrap.Warning(ex.Message, ex.StackTrace);
            }

            // Reached when an exception was logged, e.g. a cell value that is not a bool; the
            // click then proceeds as allowed.
            return true;
        }


        /// <summary>
        /// クラス登録ステータスによるメッセージの提示
        /// </summary>
        /// <param name="cell">対象とする教科カラムのセル</param>
        private void PropMessageUnRegistStatus(UltraGridCell cell)
        {
            // Shows why a blocked checkbox can't be changed: homeroom is "済" or a subject is
            // assigned, or, for the subject checkbox, homeroom is ticked.
            string msg = "";

            try
            {
                // 学級担任のセルがクリックされた時
                if (cell.Column.Key.StartsWith("IS_CHECKED_TANNIN")) {
                    var tanninCell = this.getSameRowAndTargetColumnNameCell(cell, "IS_TANNIN");
                    if (tanninCell.Text == "済")
                    {
                        msg = "既に他の先生によって登録されています";
                        ShowNotifyErrorMessage(msg);
                    }
                    else if (this._IsClassSettingValueOfLine(cell, "IS_KYOKA_"))
                    {
                        msg = "このクラスの学級担任で登録するには\n一度全ての個別の教科を削除してから再度登録してください";
                        ShowNotifyErrorMessage(msg);
                    }
                }
                // 専科担任のセルがクリックされた時
                else if (cell.Column.Key.StartsWith("IS_CHECKED_SENKA_TANNIN"))
                {
                    var senkaCell = this.getSameRowAndTargetColumnNameCell(cell, "IS_CHECKED_TANNIN");
                    if ((bool)senkaCell.Value)
                    {
                        msg = "このクラスの個別の教科で登録するには\n一度学級担任を削除してから再度登録してください";
                        ShowNotifyErrorMessage(msg);
                    }
                }
            }
            catch (Exception ex)
            {
                LoggerWrap.Warning(ex.Message, ex.StackTrace);
            }
        }

        /// <summary>
        /// 同列のカラムすべてに設定されている値を走査し、登録済みの値を持っている場合にtrueを戻す
        /// </summary>
        /// <param name="cell">設定されているかどうかを確認したいセル</param>
        /// <param name="searchKey">この文字列で始まるカラムを走査する</param>
        /// <returns>一つでも登録済みの設定値があればtrueを戻す</returns>
        private bool _IsClassSettingValueOfLine(UltraGridCell cell, string searchKey)
        {
            // Skips the cell's own column and checks the other columns with the given prefix for
            // "○" in either Text or Value; any error is logged and counted as no match.
            try
            {
                foreach (UltraGridCell tmpCell in cell.Row.Cells)
                {
                    if (tmpCell.Column.Key != cell.Column.Key && tmpCell.Column.Key.StartsWith(searchKey))
                    {
                        if (tmpCell.Text == "○" || Equals(tmpCell.Value, "○"))
                        {
                            return true;
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                LoggerWrap.Warning(ex.Message, ex.StackTrace);
            }

            return false;
        }

        /// <summary>
        /// クラスの設定を削除/登録時にも実施して、チェックボックスをクリック可能不可の切り替えを行う
        /// </summary>
        /// <param name="cell">対象とする教科カラムのセル</param>
        /// <param name="searchKey">この文字列で始まるカラムを走査</param>
        /// <param name="cmd">クリア：""表示に戻す、削除：－表示にする</param>
        private void _ChangeClassSetteing(UltraGridCell cell, string searchKey, CMD_TYPE cmd)
        {
            // REMOVE turns editable, non-"済" matching cells into a disabled "－"; CLEAR reopens
            // matching cells showing "－" with an empty value.
            foreach (UltraGridCell tmpCell in cell.Row.Cells)
            {
                // The key is built from the passed cell's column and the row's CLASS_CD, so it is
                // the same for every cell in the loop.
                var keyName = cell.Column.Key + "_" + cell.Row.Cells["CLASS_CD"].Text;
                if (tmpCell.Column.Key != cell.Column.Key && tmpCell.Column.Key.StartsWith(searchKey))
                {
                    if(cmd == CMD_TYPE.REMOVE)
                    {
                        if (tmpCell.Text == "○")
                        {
                            this._registClassKeys.Remove(keyName);
                        }
                        if (tmpCell.Activation == Activation.AllowEdit && tmpCell.Text != "済")
                        {
                            this._ChangeCellActivationAndBackColor(tmpCell, "－", false);
                        }
                    }
                    else if(cmd == CMD_TYPE.CLEAR)
                    {
                        if (tmpCell.Text == "－")
                        {
                            this._ChangeCellActivationAndBackColor(tmpCell, "", true);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Columns with a LightGray CellAppearance are left untouched; a null val keeps the cell's
        /// value. Inactive cells become Disabled rather than NoEdit, and subject cells always get a
        /// WhiteSmoke background while other cells get White when active.
        /// </summary>
        private void _ChangeCellActivationAndBackColor(UltraGridCell cell, string val, bool isActive){
            try
            {
                if (cell.Column.CellAppearance.BackColor != System.Drawing.Color.LightGray)
                {
                    if (val != null) cell.Value = val;

                    cell.Activation = isActive ? Activation.AllowEdit : Activation.Disabled;
                    if (cell.Column.Key.StartsWith("IS_KYOKA_"))
                    {
                        cell.Appearance.BackColor = System.Drawing.Color.WhiteSmoke;
                    }
                    else
                    {
                        cell.Appearance.BackColor = isActive ? System.Drawing.Color.White : System.Drawing.Color.WhiteSmoke;
                    }
                }
            }catch(Exception ex)
            {
                LoggerWrap.Warning(ex.Message, ex.StackTrace);
            }
        }

        /// <summary>
        /// For the IS_TANNIN cell: the homeroom checkbox opens for "○", "" or null but locks again
        /// if a subject has "○" or the value is "済", since the second rule runs last. The subject
        /// teacher checkbox locks only when IS_TANNIN shows "○" and is editable.
        /// </summary>
        private void ChangeCellStatusAccodingIsCheckTannin(UltraGridCell cell)
        {
            if (cell.Column.Key.Contains("IS_TANNIN"))
            {
                var tanninCell = this.getSameRowAndTargetColumnNameCell(cell, "IS_TANNIN");
                var selectTanninCell = this.getSameRowAndTargetColumnNameCell(cell, "IS_CHECKED_TANNIN");

                if (Equals(tanninCell.Value, "○") || Equals(tanninCell.Value, "") || Equals(tanninCell.Value, null))
                {
                    selectTanninCell.Activation = Activation.AllowEdit;
                    selectTanninCell.Appearance.BackColor = System.Drawing.Color.White;
                }

                if (this._IsClassSettingValueOfLine(tanninCell,"IS_KYOKA_") || Equals(tanninCell.Value, "済")){
                    selectTanninCell.Activation = Activation.NoEdit;
                    selectTanninCell.Appearance.BackColor = System.Drawing.Color.WhiteSmoke;
                }

                var selectSenkaTanninCell = this.getSameRowAndTargetColumnNameCell(cell, "IS_CHECKED_SENKA_TANNIN");

                if (cell.Text == "○" && cell.Activation == Activation.AllowEdit)
                {
                    selectSenkaTanninCell.Activation = Activation.NoEdit;
                    selectSenkaTanninCell.Appearance.BackColor = System.Drawing.Color.WhiteSmoke;
                }
                else
                {
                    selectSenkaTanninCell.Activation = Activation.AllowEdit;
                    selectSenkaTanninCell.Appearance.BackColor = System.Drawing.Color.White;
                }

                // Leaves the subject teacher checkbox true if any IS_KYOKA_ cell in the row shows
                // "○", else false; e.g. cells CLASS_CD, IS_TANNIN, IS_KYOKA_1 "○" write false,
                // false, then true and stop.
                foreach (UltraGridCell tmpCell in this.ugdLeft.Rows[cell.Row.Index].Cells)
                {
                    if (tmpCell.Column.Key.StartsWith("IS_KYOKA_") && Equals(tmpCell.Value, "○"))
                    {
                        selectSenkaTanninCell.Value = true;
                        break;
                    }

                    selectSenkaTanninCell.Value = false;
                }
            }
            else if(cell.Column.Key.Contains("IS_CHECKED_SENKA_TANNIN"))
            {
                // The same recomputation when the subject teacher checkbox cell itself is passed
                // in.
                foreach (UltraGridCell tmpCell in this.ugdLeft.Rows[cell.Row.Index].Cells)
                {
                    var selectSenkaTanninCell = this.getSameRowAndTargetColumnNameCell(cell, "IS_CHECKED_SENKA_TANNIN");

                    if (tmpCell.Column.Key.StartsWith("IS_KYOKA_") && Equals(tmpCell.Value, "○"))
                    {
                        selectSenkaTanninCell.Value = true;
                        break;
                    }

                    selectSenkaTanninCell.Value = false;
                }
            }
        }

        /// <summary>
        /// セル位置から同じ行の関連セル探索
        /// </summary>
        /// <param name="sourceCell">探索するセル位置の基準となるセル</param>
        /// <param name="columnName">同じ行のcolumnKeyから指定するcolumnKeyのものを探す</param>
        /// <returns></returns>
        private UltraGridCell getSameRowAndTargetColumnNameCell(UltraGridCell sourceCell, string columnName)
        {
            // Searches the row of ugdLeft with the source cell's row index and returns the first
            // cell in cell order whose key contains the given name, or null when none does.
            foreach (UltraGridCell cell in this.ugdLeft.Rows[sourceCell.Row.Index].Cells)
            {
                if (cell.Column.Key.Contains(columnName)) {
                    return cell;
                }
            }

            return null;
        }
        #endregion
    }
}
