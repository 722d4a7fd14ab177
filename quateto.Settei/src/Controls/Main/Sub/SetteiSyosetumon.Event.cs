/*
 * Drives the screen that edits a unit's sub-question list: the right grid holds one editable row
 * per question and the left grid shows points per viewpoint against the unit's registered points.
 * Data is read from the cache in PreLoadData, the grids are rebuilt in SetupGrid and bound in
 * LoadGridData, always in that order, as OnLeftNaviChanged shows. The list _syomonGridData is
 * shared by the right grid's binding source, gridLeftReCalc and SetSyosetumonData, so row edits,
 * adds and deletes flow into what is saved. Saving first requires each left row's points to match
 * the unit's points, then writes inside a TransactionScope and refreshes the cached class data.
 * _IsJisaku gates every edit: rows of other units are locked and right navi commands are refused.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Transactions;
using System.Windows;
using System.Windows.Forms;
using System.Windows.Input;
using Infragistics.Shared;
using Infragistics.Win;
using Infragistics.Win.UltraWinGrid;
using quateto.Common;
using quateto.Common.Controls.Main;
using quateto.Common.Controls.Main.Navi;
using quateto.Settei.Controls.Main.Navi;
using quateto.Settei.Logics;
using zaltaZo.Common.Utils;
using zaltaZo.Data.Constants;
using zaltaZo.Data.Entities;
using zaltaZo.Data.Enums;
using zaltaZo.Data.Models;

namespace quateto.Settei.Controls.Main.Sub
{
    /// <summary>
    /// 設定小問イベントクラス
    /// </summary>
    public partial class SetteiSyosetumon : SubHasGridBase
    {
        /// <summary>テスト対象なし</summary>
        private const Int32 ___TEST_OTHER_CD = 1;

        /// <summary>小問区切り文字</summary>
        private const Char ___INDEX_DELIMITER = '_';

        /// <summary>左側グリッドの幅</summary>
        private const Int32 ___LEFT_GRID_WIDTH = 280;

        /// <summary>グリッド表示位置調整用変数(左座標)</summary>
        private const Int32 ___GRID_LEFT_POSITION = 4;

        /// <summary>グリッド表示位置調整用変数(上座標)</summary>
        private const Int32 ___GRID_TOP_POSITION = 0;

        /// <summary>グリッド表示位置調整用変数(左右間隔)</summary>
        private const Int32 ___LEFT_RIGHT_SPACE_OFFSET = 30;

        /// <summary>グリッド表示位置調整用変数(右間隔)</summary>
        private const Int32 ___RIGHT_SPACE_OFFSET = 0;

        /// <summary>グリッド表示位置調整用変数(下間隔)</summary>
        private const Int32 ___BOTTOM_SPACE_OFFSET = 1;

        /// <summary>小問の最大登録件数</summary>
        private const Int32 ___MAX_SYOMON = 99;

        /// <summary>達成度テストの試験種別</summary>
        private const Int32 ___TASSEI_TEST_TYPE = 22;

        /// <summary>有効な問題数の最大値</summary>
        private const Int32 ___VALID_MONDAI_MAX_LENGTH = 4;
        
        /// <summary>対象行以前に小問情報がない場合のメッセージ</summary>
        private const String ___NOT_MOVEUP_ROW_MSG = "上方向に小問情報が存在しないため、行移動できません。";
        /// <summary>対象行以降に小問情報がない場合のメッセージ</summary>
        private const String ___NOT_MOVEDOWN_ROW_MSG = "下方向に小問情報が存在しないため、行移動できません。";
        /// <summary>設定小問削除時の確認メッセージ</summary>
        private const String ___MSG_DELETE_SYOMON = "本当にこの小問を削除してもよろしいですか？";

        /// <summary>単元データ（1件）</summary>
        private TangenData _tangenOneData;

        /// <summary>設定小問データ</summary>
        private List<TangenSetumonData> _tangenSetumonData;

        /// <summary>下段グリッドのデータ</summary>
        private List<SetteiSyosetumonGridData> _syomonGridData;

        /// <summary>非同期処理中かどうか</summary>
        private Boolean _IsBusy;

        /// <summary>右サブメニューの参照</summary>
        private RightNaviSettei _rightNavi;

        /// <summary>自作/出版社判定(true:自作)</summary>
        private Boolean _IsJisaku;

        /// <summary>左グリッド配点データ</summary>
        private List<SetteiSyosetumonLeftGridData> _syomonLeftGridData;

        /// <summary>設定小問ロジック</summary>
        private SetteiSyosetumonLogic SetteiSyosetumonLogic;

        /// <summary>
        /// コンストラクラ
        /// </summary>
        /// <param name="uctlLeftNavi"></param>
        /// <param name="uctlRightNavi"></param>
        public SetteiSyosetumon(LeftNavi uctlLeftNavi, RightNaviSettei uctlRightNavi)
        {
            // The logic object is created first because PreLoadData, SetupGrid, gridLeftReCalc and
            // the save path all go through it.
            SetteiSyosetumonLogic = new SetteiSyosetumonLogic(BLCLSID.SetteiSyosetumonLogic);

            // InitializeComponent only creates the components container, which Dispose frees
            // later, and turns on font-based auto scaling.
            this.InitializeComponent();

            // Chooses the CONFIG cache mode on the base field before any data is read through the
            // GetCacheOf properties.
            this._useCacheModeType = CACHE_MODE_TYPE.CONFIG;

            // レフトサブメニューコントロールの参照取得
            this._leftNavi = uctlLeftNavi;

            // 右サブメニューコントロール参照取得
            this._rightNavi = uctlRightNavi;
            this._rightNavi.subPageCode = 202;

            // TitleName is reused by InitializeControl and OnLeftNaviChanged each time the title
            // panel is rebuilt.
            this.TitleName = "小問の設定";

            // イベント登録を行う
            this.Resize += new System.EventHandler(this.OnResize);
            //
            this.LeftNaviChanged += new EventHandler(this.OnLeftNaviChanged);
            // Right navi buttons reach OnRightNaviChanged, which maps their command to add, delete
            // or move on the right grid.
            this.RightNaviChanged += new EventHandler(this.OnRightNaviChanged);
            //
            this.UpdateData += new EventHandler(this.OnUpdateData);

            // グリッドに対しイベントを登録する
            this.ugdLeft.InitializeRow += new InitializeRowEventHandler(this.ugdLeft_InitializeRow);
            this.ugdLeft.AfterCellActivate += new EventHandler(this.ugdLeft_AfterCellActivate);
            this.ugdLeft.AfterRowActivate += new EventHandler(this.ugdLeft_AfterRowActivate);       // Active行移動 
            // For units that are not self-made, the right grid's InitializeRow handler marks each
            // row read-only.
            this.ugdRight.InitializeRow += new InitializeRowEventHandler(this.ugdRight_InitializeRow);
            this.ugdRight.Enter += new EventHandler(this.ugd_Enter);
            this.ugdRight.AfterCellActivate += new EventHandler(this.ugdRight_AfterCellActivate);
            this.ugdRight.ClickCell += new ClickCellEventHandler(this.ugd_ClickCell);
            // KeyPress validates and moves the cursor on Enter, while KeyDown lets Tab and
            // Shift+Tab leave the grid at its ends.
            this.ugdRight.KeyPress += new KeyPressEventHandler(this.ugd_KeyPress);
            this.ugdRight.KeyDown += new System.Windows.Forms.KeyEventHandler(this.ugd_KeyDown);
            this.ugdRight.Enter += new EventHandler(this.ugd_Enter);
            // Every committed cell change recalculates the left grid's per-viewpoint totals
            // through gridLeftReCalc.
            this.ugdRight.AfterCellUpdate += new CellEventHandler(this.ugdRight_AfterCellUpdate);
            // CellChange sets IsEdit, which Validate and OnUpdateData read to decide whether to
            // offer saving.
            this.ugdRight.CellChange += new CellEventHandler(this.ugdRight_CellChange);
            this.ugdRight.AfterEnterEditMode += new EventHandler(this.ugdRight_AfterEnterEditMode);
            // BeforeExitEditMode cancels leaving the cell while its text fails
            // _IsEffectiveGridActiveValue.
            this.ugdRight.BeforeExitEditMode += new BeforeExitEditModeEventHandler(ugdRight_BeforeExitEditMode);        // チェック処理
            // The grid's own delete prompt is switched off because ugdRight_DeleteRow asks its own
            // yes/no question before deleting.
            this.ugdRight.BeforeRowsDeleted += new BeforeRowsDeletedEventHandler(ugdRight_BeforeRowsDeleted);          //無話化する
            this.ugdRight.BeforeRowUpdate += new CancelableRowEventHandler(ugdRight_BeforeRowUpdate);                  // チェック処理
            // BeforeCellActivate sets the grid's IME mode according to the column being entered.
            this.ugdRight.BeforeCellActivate += new CancelableCellEventHandler(ugdRight_BeforeCellActivate);           // 大小中の括りチェック
        }

        #region ◆コントロールの初期化

        /// <summary>
        /// コントロールの初期化を行う。
        /// </summary> 
        public override void InitializeControl()
        {
            // Errors here are logged and shown, not rethrown, so the screen stays open with
            // whatever settings were applied before the failure.
            try
            {
                // カーソル移動を横に設定
                this._CurrentSettingValues.CursorMove = (int)CURSOR_MOVE.RIGHT;
               
                // サブ画面用コントロールを非表示
                this.pnlSubControl.Visible = false;

                // グリッドのドックを解除
                UltraGrid[] grids = { this.ugdLeft, this.ugdRight };
                // Grids are undocked so SetupGrid and OnResize can place them by Left, Top, Width
                // and Height; a docked control would have its bounds set by its parent instead.
                foreach (UltraGrid grid in grids)
                {
                    grid.Dock = DockStyle.None;
                }

                this.InterruptMode = false;

                // タイトルパネルの更新
                this._TitleInfoItems = new Int32[] { 3, 4, 6 };
                // The item list is kept in a field so OnLeftNaviChanged rebuilds the title with
                // the same items after the selection changes.
                this.UpdateTitle(this.TitleName, this.MakeTitleInfo(this._TitleInfoItems));

                // TestOtherCd is written after SetCurrentSettingValues, so it is the last value
                // placed in the current settings here.
                this.SetCurrentSettingValues();

                // テスト対象有先に設定
                this._CurrentSettingValues.TestOtherCd = ___TEST_OTHER_CD;
            }
            catch (Exception ex)
            {
                // The exception is logged with its stack trace and then reported to the user.
                LoggerWrap.Error(ex.Message, ex.StackTrace);
                this.ShowExceptionMessage(ex);
            }
        }

        #endregion

        /// <summary>
        /// サブ画面初期表示時の左サブメニューの初期化を行う
        /// </summary>
        public override void InitializeLeftNavi()
        {
            // While the function is marked as under development, the left navi is left as it is.
            if (this.IsUnderDevelopmentFunc) return;

            // All changes to the left navi below happen between setting suspendMode to true and
            // setting it back to false at the end.
            _leftNavi.suspendMode = true;
            _leftNavi.InitTangenListBox();               // 単元

            _leftNavi.EnableTangenListBox();             // 単元


            // 次にControlが呼び出されたときにSettingが更新されるように
            // 処理したため、グレーアウト解除を追記
            _leftNavi.grdClass.Visibility = Visibility.Visible;          // クラス
            // Class, subject, term and unit selectors are all made visible for this screen.
            _leftNavi.grdKyoka.Visibility = Visibility.Visible;          // 教科
            _leftNavi.grdGakki.Visibility = Visibility.Visible;          // 学期(通年・学期)
            _leftNavi.grdTangen.Visibility = Visibility.Visible;         // 単元

            _leftNavi.EnableKyokaListBox();
            _leftNavi.HasNenkanGakkiListBox(true, false);
            _leftNavi.suspendMode = false;
        }

        /// <summary>
        /// サブ画面初期表示時の右サブメニューの初期化を行う
        /// </summary>
        public override void InitializeRightNavi()
        {
            // While the function is marked as under development, the right navi is left as it is.
            if (this.IsUnderDevelopmentFunc) return;

            // The right navi is updated between suspendMode true and the reset at the end, as the
            // left navi is.
            _rightNavi.suspendMode = true;
            _rightNavi.fncSave.Visibility = Visibility.Visible;
            _rightNavi.fncGridControl.Visibility = Visibility.Visible;

            // The four grid buttons are relabelled to question wording; their commands still
            // arrive in OnRightNaviChanged as add, delete, move up and move down.
            _rightNavi.btnGridAddNew.Content = "設問追加";
            _rightNavi.btnGridDelete.Content = "設問削除";
            _rightNavi.btnGridMoveUp.Content = "▲設問移動";
            _rightNavi.btnGridMoveDown.Content = "▼設問移動";

            // The initialize-value button is hidden while the four grid buttons are shown.
            _rightNavi.btnInitializeValue.Visibility = Visibility.Hidden;
            _rightNavi.btnGridAddNew.Visibility = Visibility.Visible;
            _rightNavi.btnGridDelete.Visibility = Visibility.Visible;
            _rightNavi.btnGridMoveDown.Visibility = Visibility.Visible;
            _rightNavi.btnGridMoveUp.Visibility = Visibility.Visible;

            // エクセル出力は非表示
            _rightNavi.fncOutputExcel.Visibility = Visibility.Hidden;

            _rightNavi.suspendMode = false;
        }

        #region ◆初期表示時のデータロード処理

        /// <summary>
        /// グリッド初期表示時のデータロード以前に初期化が必要な処理を実装する。
        /// このメソッドはInitialize()から呼び出され、一回だけ実行される。
        /// ここでの初期化に失敗する場合は例外をスローし、システム終了になる。
        /// </summary>
        protected override void InitializeLoadData()
        {
            // 今回は何もしない
        }

        #endregion

        #region ◆グリッドデータのロード処理

        /// <summary>
        /// グリッドにセットするデータロード以前の初期化処理を実装する
        /// それぞれのサブ画面ではこのメソッドを実装する。
        /// </summary>
        protected override void PreLoadData()
        {
            // Failures are only logged as warnings; fields assigned before the failure keep their
            // new values and later ones keep the previous load's values.
            try
            {
                // A null result means no unit is registered, which IsNotEntryTangen reports. The
                // unit counts as self-made when it is null or JISAKU is 1; for example, JISAKU 0
                // gives false, so right rows become read-only and right navi commands are refused.
                this._tangenOneData = this.SetteiSyosetumonLogic.GetTangenOneData(this.GetCacheOfTangenData, this._CurrentSettingValues);
                //自作かどうか
                //自作の時-->右側編集可能に。見出しは登録済み配点になる
                //出版社時-->右側編集不可能に。見出しは出版社配点になる
                this._IsJisaku = this._tangenOneData == null || this._tangenOneData.JISAKU == 1 ? true : false;

                //初期値をセットする
                this.SetteiSyosetumonLogic.SetValueLists(this.GetCacheOfKantenMaster, this._tangenOneData, this.ugdRight, this._CurrentSettingValues);

                // The same cached sub-question list feeds both the left per-viewpoint data and the
                // right grid rows built from it.
                this._tangenSetumonData = this.GetCacheOfTangenSyosetumonData;
                this._syomonLeftGridData = this.SetteiSyosetumonLogic.GetKantenHaitenData(this._tangenSetumonData, this.GetCacheOfKantenMaster, this._tangenOneData, this._CurrentSettingValues);
                // _syomonGridData becomes the list the right grid binds to and the one SaveData
                // and gridLeftReCalc read, so it must be rebuilt on every reload.
                this._syomonGridData = this.SetteiSyosetumonLogic.CreateSyosetumonForGridData(this._tangenSetumonData, this._CurrentSettingValues);

                //学期データロックチェック
                this._IsDataLock = this.SetteiSyosetumonLogic.IsDataLockOfGakki(this._CurrentSettingValues);
                //ロック状態をロジッククラスにセットする
                this.SetteiSyosetumonLogic.SetBoolIsDataLock(this._IsDataLock);
            }
            catch (Exception ex)
            {
                // Only a warning is logged, so SetupGrid and LoadGridData still run afterwards
                // with whatever fields were loaded.
                LoggerWrap.Warning(ex.Message, ex.StackTrace);
            }
        }

        /// <summary>
        /// グリッドの初期化処理を行う
        /// </summary>
        protected void InitializeGridData()
        {
        }

        /// <summary>
        /// フォームに配置したグリッドを配列化したプロパティ
        /// 子コントロールの中からグリッドを抜き出す時に使用する
        /// </summary>
        protected override UltraGrid[] FormGrids
        {
            // A new array is built on each read, with the left grid first and the right grid
            // second.
            get { return new UltraGrid[] { this.ugdLeft, this.ugdRight }; }
        }

        /// <summary>
        /// グリッド幅算出～グリッド張り付け
        /// 必ずスーパークラスのメソッドを呼び出してから
        /// </summary>
        protected override void SetupGrid()
        {
            // The right grid is made visible before the base setup runs.
            this.ugdRight.Visible = true;

            base.SetupGrid();

            // Both grids are unbound here and only rebound in LoadGridData, so SetupGrid must
            // always be followed by LoadGridData.
            this.ugdLeft.DataSource = null;
            this.ugdRight.DataSource = null;

            // The scale is set on the logic before the columns are added below.
            this.SetteiSyosetumonLogic.SetScaleOfGrid(this._CurrentSettingValues);

            //ugdLeft設定
            UltraGridBand leftBand = this.ugdLeft.DisplayLayout.Bands[0];
            // GroupLayout must be set on the band before the logic adds its columns.
            leftBand.RowLayoutStyle = RowLayoutStyle.GroupLayout;
            //データ用
            SetteiSyosetumonLogic.AddDataColumnLeft(leftBand, null, false, false);
            // The left width follows the laid-out card width plus 2 pixels; for example, a card
            // width of 276 gives 278.
            _ugdLefWidth = leftBand.CardWidthResolved + 2;
            ugdLeft.DisplayLayout.Scrollbars = Scrollbars.Vertical;
            ugdLeft.DisplayLayout.EmptyRowSettings.ShowEmptyRows = false;
            ugdLeft.Left = ___GRID_LEFT_POSITION;
            ugdLeft.Top = ___GRID_TOP_POSITION;
            // Height is the body panel height minus 1; OnResize repeats this formula, so any
            // change must be made in both places.
            ugdLeft.Height = this.pnlSubBody.Height - 1;
            ugdLeft.Width = _ugdLefWidth;
            
            //ugdRight設定
            this.ugdRight.DisplayLayout.Scrollbars = Scrollbars.Vertical;
            UltraGridBand band = this.ugdRight.DisplayLayout.Bands[0];
            band.RowLayoutStyle = RowLayoutStyle.GroupLayout;
            //データ用
            SetteiSyosetumonLogic.AddDataColumnRight(band, null, false, false);

            // グリッドの位置・サイズの調整
            this.ugdRight.Top = this.ugdLeft.Top;
            // The right grid starts 30 pixels after the left grid's width; with a left width of
            // 278 it starts at 308, and with a body width of 1000 it is 1000 - (278 + 4 + 30) =
            // 688 wide.
            this.ugdRight.Left = this.ugdLeft.Width + ___LEFT_RIGHT_SPACE_OFFSET;
            this.ugdRight.Width = this.pnlSubBody.Width - (this.ugdLeft.Width + ___GRID_LEFT_POSITION + ___LEFT_RIGHT_SPACE_OFFSET);
            this.ugdRight.Height = this.ugdLeft.Height;

            //ドロップダウンを設定する
            band.Columns["KANTEN_CD"].ValueList = this.ugdRight.DisplayLayout.ValueLists["KANTEN"];
            // The dropdowns use value lists named KANTEN and URA_OMOTE, which SetValueLists adds
            // during PreLoadData, so PreLoadData must run first.
            band.Columns["URA_OMOTE"].ValueList = this.ugdRight.DisplayLayout.ValueLists["URA_OMOTE"];
        }

        /// <summary>
        /// データロード処理
        /// </summary>
        /// <returns>処理成否</returns>
        protected override Boolean LoadGridData()
        {
            try
            {
                // _IsBusy stays true while data is bound, and ugdLeft_AfterRowActivate checks it.
                this._IsBusy = true;

                //左側
                this.ugdLeft.DataSource = new BindingSource(this._syomonLeftGridData, null);

                //右側
                this._BindingSource = new BindingSource(this._syomonGridData, null);
                // The binding source is kept in a field so ugdRight_AddNewRow can add through it,
                // which places new items in _syomonGridData as well.
                this.ugdRight.DataSource = this._BindingSource;

                this._IsBusy = false;
            }
            catch (Exception ex)
            {
                LoggerWrap.Error(ex.Message, ex.StackTrace);
                // The failure is logged and rethrown as an ApplicationException that wraps the
                // original exception.
                throw new ApplicationException("教科書会社選択リストの初期化に失敗しました。", ex);
            }
            // True is the only value returned; failures surface as exceptions instead.
            return true;
        }

        #endregion

        #region ◆登録処理

        /// <summary>
        /// 保存処理実行
        /// </summary>
        /// <returns>処理成否</returns>
        protected override Boolean SaveData()
        {
            // The ordinary save shows exception messages; Validate calls the overload with false.
            return this.SaveData(true);
        }

        /// <summary>
        /// 保存処理実行(直接エントリー機能用)
        /// </summary>
        /// <param name="messageDisp"></param>
        /// <returns>処理成否</returns>
        protected override Boolean SaveData(Boolean messageDisp)
        {
            // ret stays false unless validation passes, SetSyosetumonData returns true and the
            // commit runs.
            Boolean ret = false;

            try
            {
                // When validation fails, no connection is opened and nothing is written;
                // _ValidateSaveData has already shown its message.
                if (this._ValidateSaveData())
                {
                    try
                    {
                        // The write happens inside a TransactionScope; if SetSyosetumonData
                        // returns false, doCommit is skipped and ret stays false.
                        using (TransactionScope scope = new TransactionScope())
                        {
                            // PreSave clears both grids' active cells before the data is read and
                            // written.
                            this.PreSaveData();
                            this.PreSave();

                            // Connect is paired with DisConnect in the finally block below, so the
                            // connection is released on success and on failure.
                            this._dcOfShukei.Connect(false);

                            if (this.SetteiSyosetumonLogic.SetSyosetumonData(this._dcOfShukei, this._syomonGridData, this._CurrentSettingValues))
                            {
                                this.doCommit(scope);
                                // The cache flag is marked valid only after a successful commit.
                                this._quatetoCache.IsValidate = true;
                                ret = true;
                            }
                        }

                        //---->後処理
                        if (ret)
                        {
                            //キャッシュデータの更新
                            int ClassCd = this._CurrentSettingValues.ClassCd;
                            // The cache is reloaded from the still-open connection after the scope
                            // has closed; DisConnect runs only in the finally block after this
                            // step.
                            this._quatetoCache.AppRecodeData.TangenData = this.SetteiSyosetumonLogic.GetCaheDataByClassOfTangen(this._dcOfShukei, ClassCd);
                            this._quatetoCache.AppRecodeData.TangenSyosetumonData = this.SetteiSyosetumonLogic.GetCaheDataByClassOfTangenSyosetumon(this._dcOfShukei, ClassCd);
                            this._quatetoCache.AppRecodeData.TokutenData = this.SetteiSyosetumonLogic.GetCaheDataByClassOfTokuten(this._dcOfShukei, ClassCd);
                            this._quatetoCache.AppRecodeData.TokutenKanitaiData = this.SetteiSyosetumonLogic.GetCaheDataByClassOfTokutenKanitai(this._dcOfShukei, ClassCd);
                            this._quatetoCache.AppRecodeData.TokutenSyosetumonData = this.SetteiSyosetumonLogic.GetCaheDataByClassOfTokutenSyosetumon(this._dcOfShukei, ClassCd);
                            //自身を担当として保持する
                            this._quatetoCache.AppRecodeData.UpdataInChargeData(this._dcOfShukei.TANGEN_DAT.FindLlst<TANGEN_DAT>(), this._dcOfShukei.TANGEN_SYOSETUMON_DAT.FindLlst<TANGEN_SYOSETUMON_DAT>(), this._quatetoCache.LoginInfo.TEACHER_CD);
                         }
                    }
                    catch (Exception ex)
                    {
                         // Any exception during the save is logged and, when messages are shown,
                         // reported to the user. ret stays false, so the caller sees a failed save.
                         LoggerWrap.Warning(ex.Message, ex.StackTrace);
                         // The exception dialog is shown only when messageDisp is true, so a save
                         // started from Validate fails silently and simply returns false.
                         if (messageDisp)
                             this.ShowExceptionMessage(ex);
                    }
                    finally
                    {
                        // Runs once the inner try has been entered, whether the save succeeded or
                        // threw.
                        this._dcOfShukei.DisConnect();
                    }            
                }
            }
            catch (Exception ex)
            {
                // Exceptions from _ValidateSaveData are logged here as warnings, and ret stays
                // false.
                LoggerWrap.Warning(ex.Message, ex.StackTrace);
            }

            // True only when the logic wrote the data and the commit ran.
            return ret;
        }

        /// <summary>
        /// データ登録前の事前処理
        /// </summary>
        public void PreSave()
        {
            // Clearing the active cells of both grids is the only pre-save step; errors are logged
            // and not rethrown, so saving continues.
            try
            {
                //登録前にcellをイベント毎にはじく
                this.ugdLeft.ActiveCell = null;
                this.ugdRight.ActiveCell = null;
            }
            catch (Exception ex)
            {
                LoggerWrap.Warning(ex.Message, ex.StackTrace);
            }
        }

        /// <summary>
        /// 画面ロストフォーカス時のデータ登録入力値チェック
        /// </summary>
        /// <returns>チェック結果 正常:true</returns>
        public override Boolean Validate()
        {
            // Returns true on every path that does not throw, even when the user declines or the
            // save fails; a failed save is recorded by setting the cache IsValidate flag to false.
            try
            {
                // データ更新有無チェック
                if (this.IsEdit)
                {
                    //変更ありのフラグがたてられていた場合の処理
                    //メッセージの表示
                    if (this.ShowYesNoMessage("データが変更されております。保存しますか？"))
                    {
                        // Saves with messageDisp false, so a failed save shows no exception dialog
                        // here.
                        if (!this.SaveData(false))
                        {
                            //保存に失敗した場合はキャッシュを更新させない 保存メソッド内での保存入力値があっていない場合にfalseとなる値
                            this._quatetoCache.IsValidate = false;
                        }
                    }
                    else
                    {
                        // Declining discards the pending edits from the flag's point of view:
                        // IsEdit is cleared and the cache is marked valid.
                        this._quatetoCache.IsValidate = true;
                        this.IsEdit = false;
                    }
                }
                return true;
            }
            catch (Exception ex)
            {
                LoggerWrap.Error(ex.Message, ex.StackTrace);
                // throw without an argument rethrows the exception with its original stack trace
                // after logging.
                throw;
            }
        }

        /// <summary>
        /// 登録前画面データの妥当性チェック
        /// </summary>
        /// <returns>チェック結果(成功:true)</returns>
        private Boolean _ValidateSaveData()
        {
            // The check walks the left grid's rows and stops at the first mismatch; an empty grid
            // passes.
            Boolean isSuccess = true;

            try
            {
                //[単元の配点と小問の配点が違っています]
                UltraGrid grid = this.ugdLeft;

                //配点チェック
                foreach (UltraGridRow row in grid.Rows)
                {
                    // The comparison is on display text, so "10" against "12" fails while "10"
                    // against "10" passes.
                    if (row.Cells["HAITEN"].Text != row.Cells["TANGEN_HAITEN"].Text)
                    {
                        // The mismatching row and its HAITEN cell are activated so the user sees
                        // which viewpoint is off.
                        grid.ActiveRow = row;
                        grid.ActiveCell = row.Cells["HAITEN"];
                        isSuccess = false;

                        this.ShowNotifyErrorMessage("単元の配点と小問の配点が違っています");
                        // Only the first mismatch is reported, so the user sees at most one
                        // message per save.
                        break;
                    }
                }
            }
            catch (Exception ex)
            {
                LoggerWrap.Error(ex.Message, ex.StackTrace);
                // The exception is wrapped and rethrown, and SaveData's outer catch logs it.
                throw new ApplicationException("登録前ﾁｪｯｸで例外が発生しました", ex);
            }
            finally
            {
                //---->登録前データ判定結果取得とキャッシュフラグ判定で前画面の変更時の表示データいじいじを阻止する
                this._quatetoCache.IsValidate = isSuccess;
            }

            // The finally block above has already stored this result in the cache flag on every
            // path.
            return isSuccess;
        }

        /// <summary>
        /// 得点の有効値成否判定
        /// </summary>
        /// <param name="strInput">入力値</param>
        /// <param name="point">入力値の上限値</param>
        /// <param name="isShowMsg">成否判定結果によるメッセージ表示可否</param>
        /// <returns>判定結果 有効 : true ～ 無効 : false</returns>
        private Boolean _IsEffectivePointValue(String strInput, Int32 point, Boolean isShowMsg)
        {
            // The three checks do not stop early: an empty string is flagged first, and the
            // conversion check still runs after it.
            Boolean isResult = true;
            try
            {
                // 空値チェック
                if (0 == strInput.Length)
                {
                    isResult = false;
                    if (isShowMsg)
                        this.ShowNotifyErrorMessage("配点は空欄で入力してください");
                }

                // int型変換チェック
                if (!base.IsConvertToInt(strInput))
                {
                    // Int32.Parse below is only reached when IsConvertToInt has accepted the text.
                    isResult = false;
                    if (isShowMsg)
                        this.ShowNotifyErrorMessage("配点は半角数字で入力してください");
                }
                else if (!base.IsValueInsideRange<Int32>(point, 1, Int32.Parse(strInput)))
                {
                    // The parsed value and the given upper limit are passed to the base range
                    // check together with the lower bound 1; callers pass 999.
                    isResult = false;
                    if (isShowMsg)
                        this.ShowNotifyErrorMessage("配点は1-999の範囲で入力してください");
                }
            }
            catch (Exception ex)
            {
                LoggerWrap.Error(ex.Message, ex.StackTrace);
                // The exception is logged, then wrapped and rethrown.
                throw new ApplicationException("得点の入力値チェックに失敗しました。", ex);
            }

            return isResult;
        }

        /// <summary>
        /// 単元が未登録かどうか判定
        /// </summary>
        /// <returns>未登録の場合 : true ～ 登録済みの場合 : false</returns>
        protected override Boolean IsNotEntryTangen()
        {
            // Returns true and shows a message when no unit data is loaded; OnRightNaviChanged and
            // OnUpdateData use this check to stop before editing or saving.
            Boolean isResult = false;
            
            if (this._tangenOneData == null)
            {
                isResult = true;
                this.ShowNotifyErrorMessage("この操作は無効です\n先にテスト設定からテストを登録してください");
            }

            return isResult;
        }

        #endregion

        #region ◆サブメニュー 変更時イベント

        /// <summary>
        /// 左サブメニューのデータ選択更新時、データの更新を行う
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void OnLeftNaviChanged(object sender, EventArgs e)
        {
            // サブコントロールのVaridateを呼び出し。表示中のサブ画面の編集中データの保存を行う
            this.Validate();

            // 対象データの変更
            this.SetCurrentSettingValues();

            // Validate runs before SetCurrentSettingValues, so pending edits are saved against the
            // old selection before the settings change.
            switch (((NaviEventArgs)e).eventCommand)
            {
                case (int)LEFTNAVI_EVENT_TYPE.CLASS_CHANGE:       // クラス
                case (int)LEFTNAVI_EVENT_TYPE.GAKKI_CHANGE:       // 学期
                case (int)LEFTNAVI_EVENT_TYPE.KYOKA_CHANGE:       // 教科
                    // The same reload order is used for every handled command: cache read, grid
                    // rebuild, then binding; SetupGrid unbinds the grids, so LoadGridData must
                    // follow it.
                    this.PreLoadData();       // 新規データの取得(キャッシュ使用)
                    this.SetupGrid();           // グリッドのクリアとサイズ変更
                    this.LoadGridData();        // グリッドへのデータセット
                    break;
                case (int)LEFTNAVI_EVENT_TYPE.TANGEN_CHANGE:       // 単元
                    this.PreLoadData();       // 新規データの取得(キャッシュ使用)
                    this.SetupGrid();
                    this.LoadGridData();        // グリッドへのデータセット
                    break;
            }
            // The title is rebuilt for every command, including those the switch does not handle.
            this.UpdateTitle(this.TitleName, this.MakeTitleInfo(this._TitleInfoItems));
        }

        /// <summary>
        /// 右サブメニュー 変更イベント
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void OnRightNaviChanged(object sender, EventArgs e)
        {
            //---->単元のデータが未登録の場合、配点の登録は行わせない
            if (this.IsNotEntryTangen()) return;

            //出版の配点会社のときは右サブメニューが反応しない
            if (this._IsJisaku)
            {
                //自作の処理
                switch (((NaviEventArgs)e).eventCommand)
                {
                    // 行の追加・削除を実装
                    case (int)RIGHTNAVI_COMMON_EVENT_TYPE.GRID_ADD_NEW:            // 行の追加
                        // Grid commands are only reached for self-made units; for other units the
                        // else branch shows a message instead.
                        this.ugdRight_AddNewRow(sender, e);
                        break;
                    case (int)RIGHTNAVI_COMMON_EVENT_TYPE.GRID_DELETE:            // 行の削除
                        this.ugdRight_DeleteRow(sender, e);
                        break;
                    case (int)RIGHTNAVI_COMMON_EVENT_TYPE.GRID_MOVE_UP:            // 行の移動(前に)
                        this.ugdRight_MoveUpRow(sender, e);
                        break;
                    case (int)RIGHTNAVI_COMMON_EVENT_TYPE.GRID_MOVE_DOWN:          // 行の移動(後ろに)
                        this.ugdRight_MoveDownRow(sender, e);
                        break;
                }
            }
            else
            {
                //出版はいじらせないようにアラートを出力
                this.ShowNotifyErrorMessage("自作の単元以外はこの操作は有効ではありません");
            }
        }

        /// <summary>
        /// UserControlのResizeイベントハンドラ
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        protected override void OnResize(Object sender, EventArgs e)
        {
            // Mirrors the size formulas in SetupGrid; the left grid's width and both grids'
            // positions stay as SetupGrid left them.
            this.ugdLeft.Height = this.pnlSubBody.Height - 1;
            this.ugdRight.Height = this.ugdLeft.Height;
            this.ugdRight.Width = this.pnlSubBody.Width - (this.ugdLeft.Width + ___GRID_LEFT_POSITION + ___LEFT_RIGHT_SPACE_OFFSET);
        }

        /// <summary>
        /// 右サブメニュー「保存」クリックイベントハンドラ
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void OnUpdateData(Object sender, EventArgs e)
        {
            // 単元の設定状態チェック
            if (this.IsNotEntryTangen()) return;

            // The confirmation is asked only when IsEdit is set; the result of SaveData is not
            // checked here.
            if (this.IsEdit)
            {
                if (this.ShowYesNoMessage("表示されている小問の設定を登録しますか？"))
                {
                    this.SaveData();
                }
            }
            else
            {
                // 未変更時に登録ボタンが押された場合にも実行するので
                // この表示が適切かは疑問だが・・・
                this.ShowNotifyInformationMessage("既に登録済みです");
            }
        }
        #endregion

        # region ◆グリッドControl

        #region ◆操作グリッド(右グリッド)

        #region ◆グリッド行移動

        /// <summary>
        /// 行追加(右グリッド)
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void ugdRight_AddNewRow(object sender, EventArgs e)
        {
            // Adds one question row with default values when the grid has room; errors are logged
            // and shown.
            try
            {
                UltraGrid grid = this.ugdRight;

                // Adding is allowed while fewer than 99 rows exist, so the grid holds at most 99
                // rows.
                if (___MAX_SYOMON > grid.Rows.Count)
                {
                    // kantenCd stays 0 when no unit data is loaded.
                    Int32 kantenCd = 0;
                    if (this._tangenOneData != null)
                    {
                        // ★★★★★教科が社会の場合(見方・考え方なし)★★★★★
                        if (this._CurrentSettingValues.KyokaCd == Constants.KyokaCdSociety)
                        {
                            // For Society, the default viewpoint is the first HaitenList entry
                            // that has a value and is not the thinking viewpoint.
                            kantenCd = this._tangenOneData.HaitenList.Where(x => x.Value != null && x.Key != Constants.KantenCdThinking).FirstOrDefault().Key;
                        }
                        // ★★★★★教科が社会以外の場合(見方・考え方、技能なし)★★★★★
                        else
                        {
                            // For other subjects, both the knowledge/skill and the thinking
                            // viewpoints are skipped; if no entry qualifies, FirstOrDefault
                            // returns a default pair and its Key is used.
                            kantenCd = this._tangenOneData.HaitenList.Where(x => x.Value != null && x.Key != Constants.KantenCdKnowledgeAndSkill && x.Key != Constants.KantenCdThinking).FirstOrDefault().Key;
                        }
                    }

                    // The new row takes its year, class, subject and unit from the current
                    // settings; ORDERNO is the row count plus one, so with 5 rows it gets 6.
                    SetteiSyosetumonGridData newData = new SetteiSyosetumonGridData()
                    {
                        NENDO = this._CurrentSettingValues.Nendo,
                        CLASS_CD = this._CurrentSettingValues.ClassCd,
                        KYOKA_CD = this._CurrentSettingValues.KyokaCd,
                        TANGEN_CD = this._CurrentSettingValues.TangenCd,
                        HAITEN = 0,
                        KANTEN_CD = kantenCd,
                        DAISETUMON = "0",
                        TYUSETUMON = "",
                        SYOSETUMON = "",
                        URA_OMOTE = 0,
                        ORDERNO = grid.Rows.Count + 1
                    };
                    // Adding through the binding source puts the row into _syomonGridData as well,
                    // so it is saved and counted in gridLeftReCalc.
                    this._BindingSource.Add(newData);
                    
                    // データの変更フラグを立てる
                    this.IsEdit = true;
                }
                else
                {
                    this.ShowNotifyErrorMessage("小問データの最大登録数を超えるため、行追加ができません");
                }
            }
            catch (Exception ex)
            {
                LoggerWrap.Error(ex.Message, ex.StackTrace);
                this.ShowExceptionMessage(ex);
            }
        }

        /// <summary>
        /// 行削除(右グリッド)
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void ugdRight_DeleteRow(object sender, EventArgs e)
        {
            try
            {
                // The checks run in this order: empty grid, no selection, term lock, then the
                // user's confirmation.
                UltraGrid grid = this.ugdRight;
                string DELETE_MSG = ___MSG_DELETE_SYOMON;

                if (0 >= grid.Rows.Count)
                {
                    this.ShowNotifyErrorMessage("小問データの最大登録数を超えるため、行追加ができません");
                    return;
                }
                if (grid.ActiveRow == null)
                {
                    this.ShowNotifyErrorMessage("小問の情報が選択されていません");
                    return;
                }
                // 学期データロック判定処理
                if (this.CheckIsDataLockOfGakki(true)) return;

                if (this.ShowYesNoMessage(DELETE_MSG))
                {
                    //削除前の選択行のカーソルと順序No、単元CDを保持しておく
                    int selectIndex = grid.ActiveRow.Index;
                    // ORDERNO is read before Delete because the row is gone afterwards.
                    Int32 orgOrderNo = Convert.ToInt32(grid.ActiveRow.Cells["ORDERNO"].Value);
                    var TangenCd = grid.ActiveRow.Cells["TANGEN_CD"].Value.ToString();
                    //削除
                    grid.ActiveRow.Delete();

                    // 最終行を削除した場合はカーソルを移動する
                    if (grid.Rows.Count == selectIndex)
                    {
                        // When the last row was deleted, the new last row is activated; for
                        // example, deleting index 4 of 5 rows leaves 4 rows and activates index 3.
                        if (0 < grid.Rows.Count)
                            grid.Rows[selectIndex - 1].Activate();

                        // The left totals are recalculated here only when the deleted row was the
                        // last one.
                        gridLeftReCalc();

                    }

                    //順序Noの繰り上げ
                    this._StuffRowData(grid, selectIndex, orgOrderNo, "0", "ORDERNO");
                    // After the renumbering from the deleted position, every row is numbered again
                    // by position, so ORDERNO always runs 1, 2, 3 and so on; with 4 rows left the
                    // values are 1 to 4.
                    for (int i = 0; i < grid.Rows.Count; i++)
                    {
                        grid.Rows[i].Cells["ORDERNO"].Value = i + 1;
                    }
                    // IsEdit is set only after the row was actually deleted.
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
        /// 行の移動(前に)(右グリッド)
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void ugdRight_MoveUpRow(object sender, EventArgs e)
        {
            // Moves the active row one place up when it is not already the first row, and marks
            // the data as edited.
            try
            {
                UltraGrid grid = this.ugdRight;

                if (grid.ActiveRow == null)
                {
                    this.ShowNotifyErrorMessage("小問情報が選択されていません");
                    return;
                }
                // Index 0 cannot move up, so the message is shown instead.
                if (0 < grid.ActiveRow.Index)
                {
                    this._SwapGridRowData(grid.ActiveRow.Index, grid.ActiveRow.Index - 1);
                    this.IsEdit = true;
                }
                else
                {
                    this.ShowNotifyErrorMessage(___NOT_MOVEUP_ROW_MSG);
                }
            }
            catch (Exception ex)
            {
                LoggerWrap.Error(ex.Message, ex.StackTrace);
                this.ShowExceptionMessage(ex);
            }
        }

        /// <summary>
        /// 行の移動(後ろに)(右グリッド)
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void ugdRight_MoveDownRow(object sender, EventArgs e)
        {
            // Moves the active row one place down when it is not already the last row, and marks
            // the data as edited.
            try
            {
                UltraGrid grid = this.ugdRight;

                if (grid.ActiveRow == null)
                {
                    this.ShowNotifyErrorMessage("単元情報が選択されていません");
                    return;
                }
                // With 5 rows, indexes 0 to 3 can move down and index 4 gets the message.
                if (grid.Rows.Count - 1 > grid.ActiveRow.Index)
                {
                    this._SwapGridRowData(grid.ActiveRow.Index, grid.ActiveRow.Index + 1);
                    this.IsEdit = true;
                }
                else
                {
                    this.ShowNotifyErrorMessage(___NOT_MOVEDOWN_ROW_MSG);
                }
            }
            catch (Exception ex)
            {
                LoggerWrap.Error(ex.Message, ex.StackTrace);
                this.ShowExceptionMessage(ex);
            }
        }

        /// <summary>
        /// 指定行以降の行に番号を振り直す(右グリッド)
        /// </summary>
        /// <param name="grid">対象グリッド</param>
        /// <param name="startRowIndex">振り直しを開始する行Index</param>
        /// <param name="startNumber">開始番号</param>
        /// <param name="format">番号の書式(空文字の場合は数値のまま設定)</param>
        /// <param name="cellName">番号を設定するセル名</param>
        private void _StuffRowData(UltraGrid grid, Int32 startRowIndex, Int32 startNumber, String format, String cellName)
        {
            // Numbers rows from startRowIndex to the end, starting at startNumber and adding 1 per
            // row.
            try
            {
                Int32 number = startNumber;
                String formattedNumber = String.Empty;

                for (Int32 i = startRowIndex; i < grid.Rows.Count; i++)
                {
                    // An empty format stores the number itself; otherwise the formatted text is
                    // stored, so 7 with "0" gives "7" and with "00" gives "07".
                    if (Object.Equals(format, String.Empty))
                    {
                        grid.Rows[i].Cells[cellName].Value = number;
                    }
                    else
                    {
                        formattedNumber = number.ToString(format);
                        grid.Rows[i].Cells[cellName].Value = formattedNumber;
                    }
                    number++;
                }
            }
            catch (Exception ex)
            {
                LoggerWrap.Error(ex.Message, ex.StackTrace);
                // The exception is logged, then wrapped and rethrown to the caller.
                throw new ApplicationException("行削除後の繰り上げ処理に失敗しました。", ex);
            }
        }

        /// <summary>
        /// 行数情報を移動した情報に置き換えする（行数情報を移動するバブルソート）(右グリッド)
        /// </summary>
        /// <param name="swapFromRowIndex">移動する行番号</param>
        /// <param name="swapToRowIndex">移動先にいる行番号</param>
        private void _SwapGridRowData(Int32 swapFromRowIndex, Int32 swapToRowIndex)
        {
            // The ORDERNO values stay with the positions while the row moves.
            try
            {
                UltraGrid grid = this.ugdRight;

                //表示件数数の取得
                Int32 fromRowOrderno = Convert.ToInt32(grid.Rows[swapFromRowIndex].Cells["ORDERNO"].Value);
                Int32 toRowOrderno = Convert.ToInt32(grid.Rows[swapToRowIndex].Cells["ORDERNO"].Value);

                // The active row is the one moved; both callers pass its index as
                // swapFromRowIndex.
                grid.Rows.Move(grid.ActiveRow, swapToRowIndex);

                // 行移動後、順序Noの振り替え処理を実行する
                grid.Rows[swapFromRowIndex].Cells["ORDERNO"].Value = fromRowOrderno;
                // The saved numbers are written back by position; for example, moving index 2
                // (ORDERNO 3) up to index 1 (ORDERNO 2) leaves the moved row with 2 and the
                // displaced row with 3.
                grid.Rows[swapToRowIndex].Cells["ORDERNO"].Value = toRowOrderno;
            }
            catch (Exception ex)
            {
                LoggerWrap.Error(ex.Message, ex.StackTrace);
                this.ShowExceptionMessage(ex);
            }
        }

        /// <summary>
        /// 行削除のメッセージ
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void ugdRight_BeforeRowsDeleted(object sender, BeforeRowsDeletedEventArgs e)
        {
            try
            {
                // The built-in prompt is turned off so the user sees only the question asked in
                // ugdRight_DeleteRow.
                e.DisplayPromptMsg = false;
            }
            catch (ApplicationException ex)
            {
                LoggerWrap.Error(ex.Message, ex.StackTrace);
                this.ShowNotifyErrorMessage(ex.Message);
            }
            catch (Exception ex)
            {
                LoggerWrap.Error(ex.Message, ex.StackTrace);
                this.ShowExceptionMessage(ex);
            }
        }
        #endregion

        #region ◆配点計算

        /// <summary>
        /// グリッドの行で、見出し以外の各カラムの配点を足して
        /// [配点合計]カラムを計算する
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void ugdLeft_InitializeRow(object sender, InitializeRowEventArgs e)
        {
            // Point collects the sum and isChange records whether any viewpoint cell was counted.
            Boolean isChange = false;
            Int32 Point = 0;

            foreach (UltraGridCell CellA in e.Row.Cells)
            {
                // Hidden columns are skipped, so the total is only filled in when the
                // TOKUTEN_GOKEI column is visible.
                if (CellA.Column.Hidden) continue;

                //TOKUTEN_GOKEI
                if (CellA.Column.Key.Contains("TOKUTEN_GOKEI"))
                {
                    for (Int32 i = 1; i <= Constants.KantenCount; i++)
                    {
                        // The keys run TOKUTEN_01, TOKUTEN_02 and so on up to
                        // Constants.KantenCount.
                        String kanten = "TOKUTEN_" + i.ToString("00");
                        //観点の列が存在し、かつ表示列の入力値合計を計算
                        if (e.Row.Band.Columns.IndexOf(kanten) != -1 && !e.Row.Band.Columns[kanten].Hidden && e.Row.Cells[kanten].Value != DBNull.Value)
                        {
                            isChange = true;
                            try
                            {
                                // Only viewpoint columns that exist, are visible and are not
                                // DBNull are added; for example, 10 in TOKUTEN_01, a hidden
                                // TOKUTEN_02 and 5 in TOKUTEN_03 give 15. A value that fails
                                // conversion is logged and skipped.
                                Point += Convert.ToInt32(e.Row.Cells[kanten].Value);
                            }
                            catch (Exception ex)
                            {
                                LoggerWrap.Warning(ex.Message, ex.StackTrace);
                            }
                        }
                    }

                }
            }
            // When no viewpoint cell was counted, the existing total is left as it is.
            if (isChange) e.Row.Cells["TOKUTEN_GOKEI"].Value = Point;
        }

        # endregion

        /// <summary>
        /// 各行の編集可否を設定する処理
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void ugdRight_InitializeRow(object sender, InitializeRowEventArgs e)
        {
            //行を操作できるのは自作のみ
            if (!e.ReInitialize && !this._IsJisaku)
            {
                // The lock is applied only on the first initialization of a row and only for units
                // that are not self-made.
                e.Row.Activation = Activation.NoEdit;
            }
        }

        /// <summary>
        /// 右グリッドの次カーソルの移動
        /// </summary>
        /// <param name="grid"></param>
        private void _MoveCursor(UltraGrid grid)
        {
            //カーソル最大値と最小値
            int minRow = 0;
            // Row bounds cover the whole grid, from row 0 to the last row.
            int maxRow = grid.Rows.Count - 1;
            int minCol = 0;

            //HEADERを含めないカラム数
            UltraGridColumn[] columns = this.GetColumnsCollectionArray(grid.DisplayLayout.Bands[0].Columns);
            // Only columns that have a label and whose key does not start with HEAD_ are cursor
            // targets.
            UltraGridColumn[] targetColumns = columns.Where(q => q.RowLayoutColumnInfo.LabelPosition != LabelPosition.None && q.Key.StartsWith("HEAD_") == false).ToArray();
            var maxCol = targetColumns.Count() - 1;

            //非表示列を考慮した最大列数を取る
            for (int index = maxCol; index > 0; index--)
            {
                if (!targetColumns[index].Hidden) break;
                // Trailing hidden targets are dropped from the end, stopping at index 1; for
                // example, 6 targets with the last two hidden give maxCol 3.
                maxCol--;
            }
            var cursor = this._CurrentSettingValues.CursorMove;
            // The move direction comes from CursorMove, which InitializeControl sets to RIGHT, and
            // the grid then enters edit mode in the new cell.
            grid.ActiveCell = this.GetNextMoveCell(grid, minRow, maxRow, minCol, maxCol, cursor);
            grid.PerformAction(Infragistics.Win.UltraWinGrid.UltraGridAction.EnterEditMode, false, false);
        }
        /// <summary>
        /// グリッドのActive値の有効値判定
        /// </summary>
        /// <param name="cell">判定対象のCell</param>
        /// <param name="targetValue">対象Cellのvalue値</param>
        /// <param name="isShowMsg">成否判定結果よるメッセージ表示可否</param>
        /// <returns>判定結果 有効 : true ～ 無効 : false</returns>
        private Boolean _IsEffectiveGridActiveValue(UltraGridCell cell, String targetValue, Boolean isShowMsg)
        {
            Boolean isResult = true;
            try
            {
                String msg = "";
                // Each check applies only while the cell is activated; DAISETUMON passes for text
                // of 1 to 3 characters, so "" and "1234" both fail.
                if (cell.Column.Key.Equals("DAISETUMON") && cell.Activated)
                {
                    msg = targetValue.Length < ___VALID_MONDAI_MAX_LENGTH && targetValue.Length > 0 ? "" : "大問は０以上４文字以内で入力してください";
                }

                if (cell.Column.Key.Equals("TYUSETUMON") && cell.Activated)
                {
                    // TYUSETUMON must be shorter than 4 characters and may be empty only while
                    // SYOSETUMON is empty; "" with SYOSETUMON "3" fails, and "" with SYOSETUMON ""
                    // passes.
                    msg = targetValue.Length < ___VALID_MONDAI_MAX_LENGTH && (String.IsNullOrEmpty(cell.Row.Cells["SYOSETUMON"].Text) || targetValue.Length > 0) ? "" : "中問は０以上４文字以内で入力してください";
                }
                if (cell.Column.Key.Equals("SYOSETUMON") && cell.Activated)
                {
                    // SYOSETUMON passes for text of 0 to 3 characters.
                    msg = targetValue.Length < ___VALID_MONDAI_MAX_LENGTH ? "" : "小問は０以上４文字以内で入力してください";
                }

                // A failure counts only when isShowMsg is true; with false, these three columns
                // fall through and the result stays true.
                if (isShowMsg && !msg.Equals(""))
                {
                    this.ShowNotifyErrorMessage(msg);
                    isResult = false;
                }
                else if (cell.Column.Key.Equals("HAITEN") && cell.Activated)
                {
                    // HAITEN is checked as a number with 999 as the upper limit.
                    isResult = this._IsEffectivePointValue(targetValue, 999, isShowMsg);
                }
            }
            catch (Exception ex)
            {
                // An exception is logged, and whatever isResult held at that point is returned.
                LoggerWrap.Warning(ex.Message, ex.StackTrace);
            }

            return isResult;
        }

        #region ◆Grid(右) Event設定

        /// <summary>
        /// KeyDown時の処理
        /// </summary>
        /// <param name="sender">対象</param>
        /// <param name="e">KeyDown処理</param>
        private void ugd_KeyDown(Object sender, System.Windows.Forms.KeyEventArgs e)
        {
            // Arrow-key movement is handled first, then Tab and Shift+Tab at the grid's edges, and
            // edit mode is entered afterwards for every key.
            UltraGrid grid = (UltraGrid)sender;

            try
            {
                // 矢印キー移動を可能にするメソッド
                this.SetActionCursorKeyOfGrid(grid, e);

                switch (e.KeyData)
                {
                    case System.Windows.Forms.Keys.Tab:
                        // 入力中のCellの妥当性チェック
                        UltraGridCell activeCell = grid.ActiveCell;
                        if (activeCell != null)
                        {
                            // The last column is taken by index as the band's column count minus
                            // one.
                            Int32 maxColumnCount = grid.DisplayLayout.Bands[0].Columns.Count - 1;
                            Int32 maxMondaiCount = grid.Rows.Count - 1;
                            if (activeCell.Column.Index == maxColumnCount)
                            {
                                if (activeCell.Row.Index == maxMondaiCount)
                                {
                                    // Tab on the last column of the last row moves focus to the
                                    // next control, and Handled stops the grid from processing the
                                    // key.
                                    this.SelectNextControl(this.ActiveControl, true, true, true, true);
                                    e.Handled = true;
                                }
                            }
                        }
                        break;

                    case Keys.Shift | Keys.Tab:
                        UltraGridCell shiftCell = grid.ActiveCell;

                        if (shiftCell != null)
                        {
                            if (shiftCell.Column.Index.Equals(0))
                            {
                                if (shiftCell.Row.Index.Equals(0))
                                {
                                    // Shift+Tab on the first column of the first row moves focus
                                    // to the previous control.
                                    this.SelectNextControl(this.ActiveControl, false, true, true, true);
                                    e.Handled = true;
                                }
                            }
                        }
                        break;
                }

                // CellActionEnterEditMode is called for every key, including after focus has left
                // the grid.
                this.CellActionEnterEditMode((UltraGrid)sender, e.Modifiers, e.KeyCode);
            }
            catch (Exception ex)
            {
                LoggerWrap.Error(ex.Message, ex.StackTrace);
            }
        }

        /// <summary>
        /// フォーカスがGridに当たった時のイベント処理
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void ugd_Enter(object sender, EventArgs e)
        {
            try
            {
                UltraGrid grid = (UltraGrid)sender;

                // On entering a non-empty grid with no active cell, the first cell of the first
                // row is activated.
                if (0 != grid.Rows.Count && null == grid.ActiveCell)
                    grid.ActiveCell = grid.Rows[0].Cells[0];
            }
            catch (Exception ex)
            {
                LoggerWrap.Error(ex.Message, ex.StackTrace);
            }
        }

        /// <summary>
        /// 右グリッドのセル有効化イベントハンドラ(処理なし)
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        protected override void ugdRight_AfterCellActivate(Object sender, EventArgs e)
        {
        }

        /// <summary>
        /// 左グリッドの行有効化イベントハンドラ
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void ugdLeft_AfterRowActivate(Object sender, EventArgs e)
        {
            // The handler only acts when no binding is in progress and a row is active.
            if (!this._IsBusy && this.ugdLeft.ActiveRow != null)
            {
                this._IsBusy = true;

                this._IsBusy = false;
            }
        }

        /// <summary>
        /// クリックイベントハンドラ
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void ugd_ClickCell(Object sender, ClickCellEventArgs e)
        {
        }

        /// <summary>
        /// グリッド(右)セルの値が変わったら発生するイベントハンドラ
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void ugdRight_CellChange(Object sender, CellEventArgs e)
        {
            // Any edit to a cell, even a single keystroke, marks the screen as changed.
            this.IsEdit = true;
        }

        /// <summary>
        /// KeyPress時の処理
        /// </summary>
        /// <param name="sender">対象</param>
        /// <param name="e">KeyPress処理</param>
        private void ugd_KeyPress(Object sender, KeyPressEventArgs e)
        {
            UltraGrid grid = (UltraGrid)sender;

            // EnterKeyが押下された場合、カーソルを想定した方向に
            // 移動を行わせる
            if (e.KeyChar == '\r')
            {
                try
                {
                    if (grid.ActiveCell == null)
                    {
                        return;
                    }

                    // 数値入力の取得
                    String val = grid.ActiveCell.Text.Replace(___INDEX_DELIMITER.ToString(), String.Empty);

                    // 有効値判定
                    if (this._IsEffectiveGridActiveValue(grid.ActiveCell, val, true))
                    {
                        // A valid value moves the cursor to the next cell in the configured
                        // direction.
                        this._MoveCursor(grid);
                    }
                    else
                    {
                        // An invalid value writes the cell's stored Value back and selects all
                        // text, so the cursor stays in the cell for correction.
                        grid.ActiveCell.Value = grid.ActiveCell.Value;
                        grid.ActiveCell.SelectAll();
                    }
                }
                catch (Exception ex)
                {
                    LoggerWrap.Error(ex.Message, ex.StackTrace);
                    this.ShowExceptionMessage(ex);
                }
            }
        }

        /// <summary>
        /// グリッド(右)セルの値が変わった後に呼ばれるイベントハンドラ
        /// 変更毎に合計配点を再計算させる
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void ugdRight_AfterCellUpdate(object sender, CellEventArgs e)
        {
            // Every committed change on the right grid triggers a recalculation of the left
            // totals.
            gridLeftReCalc();
        }

        /// <summary>
        /// 左グリッドを変更された配点で再計算する
        /// </summary>
        private void gridLeftReCalc()
        {
            // Nothing is recalculated while the left grid has no active row.
            if (this.ugdLeft.ActiveRow == null) return; 

            List<SetteiSyosetumonLeftGridData> HaitenDataList =null;

            // The totals are rebuilt from _syomonGridData, which already holds the bound edits,
            // and the left grid is bound to a new list; _ValidateSaveData later compares this
            // displayed list.
            HaitenDataList = this.SetteiSyosetumonLogic.CreateHaitenSumForGridData(this._syomonGridData, this.GetCacheOfKantenMaster, this._tangenOneData, this._CurrentSettingValues);
            this.ugdLeft.DataSource = new BindingSource(HaitenDataList, null);
        }

        /// <summary>
        /// 配点の書式の初期化
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void ugdRight_AfterEnterEditMode(object sender, EventArgs e)
        {
            try
            {
                //配点を押下時に選択状態にする、右グリッドのみ
                if (this.ugdRight.ActiveCell.Column.Key.StartsWith("TOKUTEN"))
                {
                    this.ugdRight.ActiveCell.SelectAll();
                }
            }
            catch (Exception ex)
            {
                LoggerWrap.Warning(ex.Message, ex.StackTrace);
            }
        }

        /// <summary>
        /// セル編集終了前処理
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void ugdRight_BeforeExitEditMode(object sender, BeforeExitEditModeEventArgs e)
        {
            // 数値入力値の妥当性チェック
            if (!this._IsEffectiveGridActiveValue(this.ugdRight.ActiveCell, this.ugdRight.ActiveCell.Text, true))
            {
                // Cancelling keeps the cell in edit mode until its text passes validation.
                e.Cancel = true;

                this.ugdRight.ActiveCell.Value = this.ugdRight.ActiveCell.Value;
                this.ugdRight.ActiveCell.SelectAll();
            }
        }

        /// <summary>
        /// 行の編集終了前処理
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void ugdRight_BeforeRowUpdate(object sender, CancelableRowEventArgs e)
        {
            // 数値入力値の妥当性チェック
            foreach (UltraGridCell cell in e.Row.Cells)
            {
                // Every cell of the row is checked, but _IsEffectiveGridActiveValue only tests
                // activated cells, so in practice this checks the active one.
                if (!this._IsEffectiveGridActiveValue(cell, cell.Text, true))
                {
                    e.Cancel = true;

                    this.ugdRight.ActiveCell.Value = this.ugdRight.ActiveCell.Value;
                    this.ugdRight.ActiveCell.SelectAll();

                    // The first failure cancels the row update and ends the loop.
                    return;
                }
            }
        }

        /// <summary>
        /// 大中小問のIME切り替え
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void ugdRight_BeforeCellActivate(object sender, CancelableCellEventArgs e)
        {
            // Columns for the question numbers get ImeMode.Off, which starts with the IME off but
            // still lets the user switch it on.
            if (e.Cell.Column.Key.StartsWith("DAISETUMON") || e.Cell.Column.Key.StartsWith("TYUSETUMON") || e.Cell.Column.Key.StartsWith("SYOSETUMON"))
            {
                this.ugdRight.ImeMode = ImeMode.Off;
            }
            else
            {
                // Every other column gets ImeMode.Disable, which keeps the IME from being turned
                // on at all.
                this.ugdRight.ImeMode = ImeMode.Disable;
            }
        }

        #endregion
        #endregion
        #endregion

        /// <summary>
        /// 使用中のリソースをすべてクリーンアップします。
        /// </summary>
        /// <param name="disposing">マネージ リソースが破棄される場合 true、破棄されない場合は false です。</param>
        protected override void Dispose(Boolean disposing)
        {
            // The designer container is disposed only on an explicit dispose; the base class is
            // disposed in every case.
            if (disposing && (this.components != null))
            {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }
    }
}
