/*
 * Edits a per-grade list of custom items that is kept in an XML settings file and shown in the
 * single grid ugdLeft. InitialaizeClassControl resolves the XML path and the current settings,
 * then configures the left and right navigation panels. InitializeLoadData reads the XML into
 * _xelmSettei and builds _userCustomKomokuData from it. SetupGrid defines the columns, and
 * LoadGridData binds that list through a new BindingSource. Right-navigation commands add, delete,
 * reorder or reset rows and set IsEdit, as cell edits do. SaveData checks name lengths, writes the
 * list back into _xelmSettei, saves it to _xmlPath and then reloads.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Forms;
using Infragistics.Win.UltraWinGrid;
using Microsoft.VisualBasic;

using quateto.Common.Controls.Main.Sub;


using quateto.Common.Controls;
using quateto.Common.Controls.Main;
using quateto.Common.Controls.Main.Navi;
using quateto.Settei.Controls.Main.Navi;
using quateto.Settei.Logics;
using zaltaZo.Data.Entities;
using zaltaZo.Data.Enums;
using zaltaZo.Common.Utils;
using zaltaZo.Data;

using System.Drawing;
using System.Xml.Linq;

namespace quateto.Settei.Controls.Main.Sub
{
    /// <summary>
    /// <行動の記録の項目設定>
    /// </summary>
    public class SetteiKodoType : SubHasGridBase
    {
        /// <summary>
        /// 左位置
        /// </summary>
        private const int ___GRID_LEFT_POSITION = 4;

        /// <summary>
        /// 上位置
        /// </summary>
        private const int ___GRID_TOP_POSITION = 0;

        /// <summary>
        /// 右スペースオフセット
        /// </summary>
        private const int ___RIGHT_SPACE_OFFSET = 4;

        /// <summary>
        /// 下スペースオフセット
        /// </summary>
        private const int ___BOTTOM_SPACE_OFFSET = 1;

        /// <summary>
        /// カスタムタイプ名検証最大長
        /// </summary>
        private const int ___VALID_CUSTOM_KOMOKU_NAME_MAX_LENGTH = 20;

        /// <summary>
        /// 最大カスタム項目数
        /// </summary>
        private const int ___MAX_CUSTOM_KOMOKU = 30;

        /// <summary>
        /// 項目ID接頭語（項目を番号で区別するので，名称はなんでもよい）
        /// </summary>
        private const string ___BASE_NAME = "項目";


        /// <summary>
        /// メッセージ「上方向に項目設定情報が存在しないため、行移動できません。」
        /// </summary>
        private const string ___NOT_MOVEUP_ROW_MSG = "上方向に項目設定情報が存在しないため、行移動できません。";

        /// <summary>
        /// メッセージ「下方向に項目設定情報が存在しないため、行移動できません。」
        /// </summary>
        private const string ___NOT_MOVEDOWN_ROW_MSG = "下方向に項目設定情報が存在しないため、行移動できません。";

        /// <summary>
        /// メッセージ「本当にこの項目設定を削除してもよろしいですか？」
        /// </summary>
        private const string ___MSG_DELETE_KANTE_HYOKA = "本当にこの項目設定を削除してもよろしいですか？";


        /// <summary>
        /// 右ナビ
        /// </summary>
        protected RightNaviSettei _rightNavi;

        /// <summary>
        /// xmlファイルのパス
        /// </summary>
        private string _xmlPath;

        /// <summary>
        /// 業務汎用設定
        /// </summary>
        private XElement _xelmSettei;



        /// <summary>
        /// コンポーネント デザイナ変数です。
        /// </summary>
        private System.ComponentModel.IContainer components;

        /// <summary>
        /// 行動の記録の項目設定
        /// </summary>
        /// <param name="uctlLeftNavi">左ナビ</param>
        /// <param name="uctlRightNavi">右ナビ</param>
        public SetteiKodoType(LeftNavi uctlLeftNavi, RightNaviSettei uctlRightNavi)
        {
            // この呼び出しはデザイナで必要です。
            InitializeComponent();


            // Picks the CONFIG cache mode for the base class; this control only sets the value and
            // never reads it.
            _useCacheModeType = CACHE_MODE_TYPE.CONFIG;

            // InitializeLeftNavi and InitializeRightNavi configure the navigation panels only
            // while this flag is false, so clearing it here lets both of them run.
            IsUnderDevelopmentFunc = false;
            this.TitleName = "行動の記録の項目設定";

            _leftNavi = uctlLeftNavi;
            _rightNavi = uctlRightNavi;
            _rightNavi.subPageCode = 0;

            // イベントをウィンドウに対し、手動登録
            this.Resize += new EventHandler(OnResize);

            // Every handler is attached here and not in the parameterless constructor. An instance
            // built through that constructor therefore has no navigation, resize or grid handlers,
            // and its _leftNavi and _rightNavi stay null.
            this.UpdateData += new EventHandler(OnUpdateData);
            this.LeftNaviChanged += new EventHandler(OnLeftNaviChanged);
            this.RightNaviChanged += new EventHandler(OnRightNaviChanged);

            // These grid handlers drive keyboard movement, validation on Enter, the IsEdit flag
            // and the suppression of the grid's own delete prompt.
            this.ugdLeft.InitializeRow += new InitializeRowEventHandler(ugdLeft_InitializeRow);
            this.ugdLeft.Enter += new EventHandler(ugd_Enter);
            this.ugdLeft.AfterCellActivate += new EventHandler(ugdLeft_AfterCellActivate);
            this.ugdLeft.KeyPress += new KeyPressEventHandler(ugd_KeyPress);
            this.ugdLeft.KeyDown += new KeyEventHandler(ugd_KeyDown);
            this.ugdLeft.Enter += new EventHandler(ugd_Enter);
            this.ugdLeft.BeforeExitEditMode += new Infragistics.Win.UltraWinGrid.BeforeExitEditModeEventHandler(ugdLeft_BeforeExitEditMode);
            this.ugdLeft.BeforeRowsDeleted += new BeforeRowsDeletedEventHandler(ugdLeft_BeforeRowsDeleted);
            this.ugdLeft.BeforeRowUpdate += new CancelableRowEventHandler(ugdLeft_BeforeRowUpdate);
            this.ugdLeft.CellChange += new CellEventHandler(ugdLeft_CellChange);
        }

        /// <summary>
        /// ユーザーカスタム項目データ
        /// </summary>
        private List<UserCustomKomokuData> _userCustomKomokuData = new List<UserCustomKomokuData>();

        /// <summary>
        /// 行動の記録項目設定ロジック
        /// </summary>
        private SetteiKodoTypeLogic SetteiKodoTypeLogic = new SetteiKodoTypeLogic(BLCLSID.SetteiKodoTypeLogic);

        /// <summary>
        /// コンストラクタ
        /// </summary>
        public SetteiKodoType()
            : base()
        {
        }

        /// <summary>
        /// 初期化処理
        /// </summary>
        public override void InitializeControl()
        {
            try
            {
                // _xmlPath is read by both InitializeLoadData and SaveData, so this path must be
                // resolved before any load or save takes place.
                this._xmlPath = this.SetteiKodoTypeLogic.GetXMLPathOfHyokaItemSetting("setting_kodotype.xml");

                this.pnlSubControl.Visible = false;

                // グリッドのドッキング設定
                ugdLeft.Dock = ugdRight.Dock = DockStyle.None;

                this.InterruptMode = true;

                // The same array is passed to MakeTitleInfo again in OnLeftNaviChanged, so the
                // title keeps the same layout after a grade change.
                this._TitleInfoItems = new int[] { 2 };
                // Fills _CurrentSettingValues. Its Nendo, GakunenCd and CursorMove values are read
                // later in this class, and the whole object is handed to the logic calls that load
                // and save the list.
                this.SetCurrentSettingValues();
                this.UpdateTitle(this.TitleName, this.MakeTitleInfo(this._TitleInfoItems));
            }
            catch (Exception ex)
            {
                // The exception is logged and shown but not rethrown. InitialaizeClassControl
                // therefore still goes on to set up both navigation panels after a failure here.
                LoggerWrap.Error(ex.Message, ex.StackTrace);
                this.ShowExceptionMessage(ex);
            }
        }

        /// <summary>
        /// 左ナビの初期化処理
        /// </summary>
        public override void InitializeLeftNavi()
        {
            if (!this.IsUnderDevelopmentFunc)
            {
                // All of the visibility changes below are bracketed by suspendMode set to true and
                // then back to false at the end.
                _leftNavi.suspendMode = true;
                base.InitializeLeftNavi();
                // Only grdGakunen stays visible and enabled. The other five selector panels are
                // collapsed, which matches OnLeftNaviChanged reacting to GAKUNEN_CHANGE alone.
                _leftNavi.grdGakunen.Visibility = Visibility.Visible;
                _leftNavi.grdClass.Visibility = Visibility.Collapsed;
                _leftNavi.grdKyoka.Visibility = Visibility.Collapsed;
                _leftNavi.grdGakki.Visibility = Visibility.Collapsed;
                _leftNavi.grdTangen.Visibility = Visibility.Collapsed;
                _leftNavi.grdJido.Visibility = Visibility.Collapsed;
                _leftNavi.IsEnableGakunenListBox = true;
                _leftNavi.HasNenkanGakkiListBox(false);
                _leftNavi.suspendMode = false;
            }
        }

        /// <summary>
        /// 右ナビの初期化処理
        /// </summary>
        public override void InitializeRightNavi()
        {
            if (!this.IsUnderDevelopmentFunc)
            {
                // The four relabelled grid buttons and btnInitializeValue go with the
                // GRID_ADD_NEW, GRID_DELETE, GRID_MOVE_UP, GRID_MOVE_DOWN and INIT_VALUE commands
                // that OnRightNaviChanged dispatches.
                _rightNavi.suspendMode = true;
                _rightNavi.fncSave.Visibility = Visibility.Visible;                 // 保存
                _rightNavi.fncGridControl.Visibility = Visibility.Visible;          // グリッドコントロール
                _rightNavi.btnGridAddNew.Content = "項目追加";
                _rightNavi.btnGridDelete.Content = "項目削除";
                _rightNavi.btnGridMoveUp.Content = "▲項目移動";
                _rightNavi.btnGridMoveDown.Content = "▼項目移動";
                _rightNavi.btnInitializeValue.Visibility = Visibility.Visible;      // 初期値に戻す

                _rightNavi.btnGridAddNew.Visibility = Visibility.Visible;           // 行追加
                _rightNavi.btnGridDelete.Visibility = Visibility.Visible;           // 行削除
                _rightNavi.btnGridMoveDown.Visibility = Visibility.Visible;         // 行下へ移動
                _rightNavi.btnGridMoveUp.Visibility = Visibility.Visible;           // 行上へ移動

                _rightNavi.suspendMode = false;
            }
        }

        /// <summary>
        /// 初期化処理
        /// </summary>
        public override void InitialaizeClassControl()
        {
            try
            {
                // InitializeControl runs first so that the XML path, the current settings and the
                // title exist before the navigation panels are built.
                this.InitializeControl();
                this.InitializeLeftNavi();
                this.InitializeRightNavi();
            }
            catch (Exception ex)
            {
                LoggerWrap.Error(ex.Message, ex.StackTrace);
                this.ShowExceptionMessage(ex);
            }
        }

        /// <summary>
        /// 所見データのロード
        /// </summary>
        protected override void InitializeLoadData()
        {
            try
            {
                // Replaces both fields from the file. The last argument is false here and true in
                // _InitKantenHyokaData, and that is the only difference between a normal load and
                // a reset. A failure is logged and shown but not thrown, so callers such as
                // SaveData and OnLeftNaviChanged go on to LoadGridData with whatever the fields
                // hold at that point.
                _xelmSettei = this.SetteiKodoTypeLogic.GetSettingXML(_xmlPath);
                _userCustomKomokuData = this.SetteiKodoTypeLogic.GetCustomTypeDataXML(_xelmSettei, this.SetteiKodoTypeLogic.GetDefaultCustomTypeDataTypeList(), _CurrentSettingValues, false);
            }
            catch (Exception ex)
            {
                LoggerWrap.Error(ex.Message, ex.StackTrace);
                this.ShowExceptionMessage(ex);
            }
        }

        /// <summary>
        /// グリッド用データ固定情報ロード処理
        /// </summary>
        protected override void PreLoadData()
        {
        }

        /// <summary>
        /// グリッドのデータ初期化（インゲスションタグ区分）
        /// </summary>
        protected void InitializeGridData()
        {
        }


        /// <summary>
        /// フォームのグリッド郡を取得
        /// </summary>
        protected override UltraGrid[] FormGrids
        {
            get
            {
                // Only ugdLeft is reported to the base class. SetupGrid hides ugdRight, and
                // nothing in this class binds data to it.
                return new UltraGrid[] { this.ugdLeft };
            }
        }

        /// <summary>
        /// グリッドセットアップ
        /// </summary>
        protected override void SetupGrid()
        {
            // The base setup runs first. The DataSource is then cleared so the column definitions
            // below apply before LoadGridData binds data again.
            base.SetupGrid();

            // データソースを初期化し直しカラムを定義したあとに結びつける
            this.ugdLeft.DataSource = null;
            // This screen uses the left grid alone; the right grid is hidden on every setup.
            this.ugdRight.Visible = false;

            // グリッドの表示倍率
            SetteiKodoTypeLogic.SetScaleOfGrid(this._CurrentSettingValues);

            // テキストボックスに切り替えるかどうか
            SetteiKodoTypeLogic.SetIsUseColumnText(true);

            // Switches band 0 to ColumnLayout before the logic adds columns. The rest of the class
            // reads cells by the keys CUSTOM_TYPE_NAME, ORDERNO and CUSTOM_TYPE_CD, so the columns
            // defined here must include them.
            var band0 = this.ugdLeft.DisplayLayout.Bands[0];
            band0.RowLayoutStyle = RowLayoutStyle.ColumnLayout;

            // グリッドの左側
            SetteiKodoTypeLogic.AddDataColumnLeft(band0, null, false, false, this._CurrentSettingValues);

            // The grid sits at (4,0) and fills the body panel less a margin of 8 pixels in width
            // and 1 in height. For example, a 600x400 panel gives a 592x399 grid. OnResize applies
            // the same formulas.
            this.ugdLeft.Left = ___GRID_LEFT_POSITION;
            this.ugdLeft.Top = ___GRID_TOP_POSITION;
            this.ugdLeft.Height = this.pnlSubBody.Height - ___BOTTOM_SPACE_OFFSET;
            this.ugdLeft.Width = this.pnlSubBody.Width - (___RIGHT_SPACE_OFFSET * 2);
            // Turns the IME on so that item names can be typed in Japanese without switching input
            // modes.
            this.ugdLeft.ImeMode = ImeMode.On;
        }

        /// <summary>
        /// グリッドデータロード
        /// </summary>
        /// <returns>正常ロード:ロードが成功した場合</returns>
        protected override bool LoadGridData()
        {
            // A new BindingSource is made on each load. It wraps _userCustomKomokuData itself, so
            // rows added through _BindingSource or deleted in the grid change that list. AddNewRow
            // searches this list for free codes, and SaveData writes it out, so _BindingSource
            // must exist before any row is added.
            try
            {

                // データソースをセットする
                _BindingSource = new BindingSource(_userCustomKomokuData, null);
                // グリッドにデータをセットする
                this.ugdLeft.DataSource = _BindingSource;



            }
            catch (Exception ex)
            {
                LoggerWrap.Error(ex.Message, ex.StackTrace);
                // Unlike the other load steps, this one throws. SaveData's inner catch logs the
                // error as a warning, while OnLeftNaviChanged has no catch around it.
                throw new ApplicationException("行動の記録項目の取得に失敗しました。", ex);
            }

            // Returns true on every path that does not throw.
            return true;
        }

        /// <summary>
        /// データ登録
        /// </summary>
        protected override bool SaveData()
        {
            // The Update command comes here with true, while Validate calls the overload directly
            // with false.
            return this.SaveData(true);

        }

        /// <summary>
        /// データ登録（メッセージ有無有り）
        /// </summary>
        /// <param name="messageDisp">メッセージ有無(true-有 false-無)</param>
        protected override bool SaveData(bool messageDisp)
        {
            // Stays false when validation rejects the data or when any step before SaveXmlData
            // fails. Otherwise it takes the result of SaveXmlData.
            var isSuccess = false;
            try
            {
                // 登録可能かチェック
                if (_ValidateSaveData())
                {
                    try
                    {
                     
                        // 登録前にチェック
                        this.PreSave();

                        // ユーザーカスタム項目XMLにセットする
                        this.SetteiKodoTypeLogic.SetCustomTypeDataXML(this._xelmSettei, _userCustomKomokuData, _CurrentSettingValues);

                        // xmlを保存
                        try { isSuccess = this.SaveXmlData(_xelmSettei, _xmlPath); }
                        catch (Exception innerEx)
                        {
                            // The error is logged here and rethrown. The enclosing catch logs it
                            // again as a warning and leaves isSuccess false.
                            LoggerWrap.Error(innerEx.Message, innerEx.StackTrace);
                            throw innerEx;
                        }

                        // データを正常登録できた場合
                        if (isSuccess)
                        {
                          
                            // ロードデータ初期化処理呼び出し
                            this.InitializeLoadData();
                            // 再表示
                            this.LoadGridData();
                        }
                    }
                    catch (Exception innerEx)
                    {
                        // Failures in the pre-save step, the XML update, the save or the reload
                        // are only logged here. If LoadGridData throws after a successful save,
                        // the method still returns true because isSuccess was already set.
                        LoggerWrap.Warning(innerEx.Message, innerEx.StackTrace);
                    }
                }
            }
            catch (Exception innerEx)
            {
                // Catches the ApplicationException that _ValidateSaveData throws when its own row
                // loop fails, so SaveData returns false instead of throwing.
                LoggerWrap.Warning(innerEx.Message, innerEx.StackTrace);
            }

            // Validate treats false as a failed save; OnUpdateData ignores the value.
            return isSuccess;
        }

        /// <summary>
        /// グリッドデータ登録処理の前に
        /// 値がコミットされないので強制的にコミットさせる
        /// </summary>
        public void PreSave()
        {
            try
            {
                // Clearing the active cell makes the grid leave edit mode, so the edited value is
                // committed to the bound object.
                this.ugdLeft.ActiveCell = null;
            }
            catch (Exception ex)
            {
                LoggerWrap.Warning(ex.Message, ex.StackTrace);
            }

        }

        /// <summary>
        /// 画面を閉じる前に行う処理
        /// </summary>
        public override bool Validate()
        {
            try
            {
                // IsEdit is set by cell changes, adding, deleting and moving rows, and resetting
                // to initial values, so any of these leads to the save prompt.
                if (this.IsEdit)
                {
                    if (this.ShowYesNoMessage("データが変更されております。保存しますか？"))
                    {
                        if (!SaveData(false))
                        {
                            // IsValidate is false when _ValidateSaveData rejected a row, and that
                            // check has already shown its own length message. The generic failure
                            // text therefore appears only when validation passed but the save
                            // itself failed.
                            if (this._quatetoCache.IsValidate)
                            {
                                this.ShowNotifyErrorMessage("データの保存に失敗しました。");
                            }
                            this._quatetoCache.IsValidate = false;
                            return false;
                        }
                    }
                    else
                    {
                        this._quatetoCache.IsValidate = true;
                        this.IsEdit = false;
                    }
                }
                // Returns false and marks the cache invalid when the chosen save fails, otherwise
                // true. Answering No discards the edits by clearing IsEdit and marking the cache
                // as validated.
                return true;
            }
            catch (Exception ex)
            {
                // Rethrows with the original stack after logging, so the caller sees the same
                // exception.
                LoggerWrap.Error(ex.Message, ex.StackTrace);
                throw;
            }
        }

        /// <summary>
        /// 登録データ検証処理
        /// </summary>
        /// <returns>正常:true</returns>
        private bool _ValidateSaveData()
        {
            // Checks CUSTOM_TYPE_NAME row by row and stops at the first failure. For example, with
            // three rows where the second name is too long, the second row gets the message, is
            // put into edit mode with its text selected, the third row is not checked, and the
            // result is false.
            var ret = true;

            try
            {
                var grid = this.ugdLeft;
                var gridKey = "";

                // An empty grid skips the loop, so ret stays true and an empty list can be saved.
                foreach (var row in grid.Rows)
                {
                    #region 文字数判定

                    gridKey = "CUSTOM_TYPE_NAME";
                    if (!_IsEffectiveInputLength(grid, row, gridKey))
                    {
                        {
                            // The length check has already activated the cell and shown the
                            // message. This step adds edit mode and select-all so the user can
                            // overwrite the text at once.
                            grid.ActiveRow = row;
                            grid.ActiveCell = row.Cells[gridKey];
                            grid.PerformAction(UltraGridAction.EnterEditMode);
                            // まだ文字入力モードに切り替えないと文字列選択状態にならないため
                            grid.ActiveCell.SelectAll();
                        }

                        ret = false;
                        break;
                    }

                    #endregion
                }
            }
            catch (Exception ex)
            {
                LoggerWrap.Error(ex.Message, ex.StackTrace);
                // Wrapped so that SaveData's outer catch handles the exception and returns false.
                throw new ApplicationException("登録前ﾁｪｯｸで例外が発生しました。", ex);

            }
            finally
            {
                // Runs on both paths. IsValidate matches the returned value, and if an exception
                // occurs it holds ret as it was at that moment.
                this._quatetoCache.IsValidate = ret;
            }

            return ret;
        }

        /// <summary>
        /// 登録データのセルが指定文字数以内かどうか判定
        /// </summary>
        /// <param name="grid">グリッド</param>
        /// <param name="row">行データ</param>
        /// <param name="gridKey">検証対象グリッドキー</param>
        /// <returns>正常:指定文字数以内</returns>
        private bool _IsEffectiveInputLength(UltraGrid grid, UltraGridRow row, string gridKey)
        {
            // Shows the message by default. Both callers in this class, the save check and
            // CellChange, rely on that behaviour.
            return _IsEffectiveInputLength(grid, row, gridKey, true);
        }

        /// <summary>
        /// 登録データのセルが指定文字数以内かどうか判定
        /// </summary>
        /// <param name="grid">グリッド</param>
        /// <param name="row">行データ</param>
        /// <param name="gridKey">検証対象グリッドキー</param>
        /// <param name="isShowMs">メッセージ表示判定</param>
        /// <returns>正常:指定文字数以内</returns>
        private bool _IsEffectiveInputLength(UltraGrid grid, UltraGridRow row, string gridKey, bool isShowMs)
        {
            var ret = true;
            try
            {
                // バイト数判定
                var valData = SetteiKodoTypeLogic.GetValidateValue(gridKey);
                // The limit comes from the logic's validation entry for the key, parsed as an int,
                // with 20 as the fallback. A VALUE that is not numeric makes int.Parse throw, the
                // exception is caught below, and the cell then counts as valid.
                var maxLength = valData != null ? int.Parse(valData.VALUE) : SetteiKodoType.___VALID_CUSTOM_KOMOKU_NAME_MAX_LENGTH;
                // （※）指定文字数がバイト数で算出されているため半分で検証」
                var isCapacity = base.CheckByteLengthAndEmpty(row.Cells[gridKey].Text.Trim(), maxLength);
                if (!isCapacity)
                {
                    ret = false;

                    if (isShowMs)
                    {
                        // The offending cell is activated and made the active row and cell before
                        // the message appears, so focus lands on the cell to fix.
                        row.Cells[gridKey].Activate();
                        grid.ActiveRow = row;
                        grid.ActiveCell = row.Cells[gridKey];
                        var caption = valData != null ? valData.CAPTION : row.Cells[gridKey].Column.Header.Caption;
                        // Shows half of maxLength as the full-width character limit, using integer
                        // division. For example, 20 gives "最大10文字" and 21 also gives 10.
                        var message = string.Format("「{0}」の入力文字数が制限をこえました\n1～最大{1}文字（全角）までにしてください", caption, (maxLength / 2));
                        base.ShowNotifyErrorMessage(message);
                    }
                }
            }
            catch (Exception ex)
            {
                // An exception leaves ret true, so a failing check never blocks saving or editing.
                LoggerWrap.Warning(ex.Message, ex.StackTrace);
            }

            return ret;
        }

        #region event methods



        /// <summary>
        /// リサイズイベント
        /// </summary>
        /// <param name="sender">sender</param>
        /// <param name="e">event data</param>
        protected override void OnResize(object sender, EventArgs e)
        {
            // コントロールのサイズがグリッドより大きい場合には
            // 大きさをあわせる
            this.ugdLeft.Height = this.pnlSubBody.Height - ___BOTTOM_SPACE_OFFSET;
            // Uses the same margins as SetupGrid, so the grid keeps its 4-pixel left offset and
            // fills the body panel again after each resize.
            this.ugdLeft.Width = this.pnlSubBody.Width - (___RIGHT_SPACE_OFFSET * 2);
        }

        /// <summary>
        /// LeftNaviChangedイベント
        /// </summary>
        /// <param name="sender">sender</param>
        /// <param name="e">event data</param>
        private void OnLeftNaviChanged(object sender, EventArgs e)
        {
            // ナビゲーションイベント引数取得
            var naviEventArgs = ((quateto.Common.Controls.Main.SubBase.NaviEventArgs)(e));

            // Validate runs before SetCurrentSettingValues, so any save it triggers still uses the
            // previous grade's settings. Its result is not checked: on a grade change the code
            // below reloads the list whatever the user chose.
            this.Validate();
            this.SetCurrentSettingValues();

            // Only a grade change reloads the data. The order is load the XML, then the empty
            // PreLoadData, then rebuild the columns with the DataSource cleared, then bind the new
            // list. Other commands refresh only the view and the title.
            switch (naviEventArgs.eventCommand)
            {
                case (int)LEFTNAVI_EVENT_TYPE.GAKUNEN_CHANGE:     // 学年変更
                    this.InitializeLoadData();
                    this.PreLoadData();
                    this.SetupGrid();
                    this.LoadGridData();
                    break;
                default:
                    break;
            }

            this.InitializeGridView();
            // Rebuilds the title from _TitleInfoItems, so it reflects the settings just read by
            // SetCurrentSettingValues.
            this.UpdateTitle(this.TitleName, this.MakeTitleInfo(this._TitleInfoItems));
        }

        /// <summary>
        /// 右ナビボタン押下
        /// </summary>
        /// <param name="sender">sender</param>
        /// <param name="e">event data</param>
        private void OnRightNaviChanged(object sender, EventArgs e)
        {
            // グリッドのデータ件数判定
            var grid = this.ugdLeft;
            // With rows present, all five commands are handled. With an empty grid only add and
            // reset work, and anything else shows the "no items" message. Delete and move
            // therefore never see an empty grid when they come through this path.
            if (0 < grid.Rows.Count)
            {
                // ナビゲーションイベント引数取得
                var naviEventArgs = ((quateto.Common.Controls.Main.SubBase.NaviEventArgs)(e));
                switch (naviEventArgs.eventCommand)
                {
                    case (int)RIGHTNAVI_COMMON_EVENT_TYPE.INIT_VALUE:    // 初期値に戻す
                        this._InitKantenHyokaData();
                        break;
                    case (int)RIGHTNAVI_COMMON_EVENT_TYPE.GRID_ADD_NEW:    // 行追加
                        this.ugdLeft_AddNewRow(sender, e);
                        break;
                    case (int)RIGHTNAVI_COMMON_EVENT_TYPE.GRID_DELETE:    // 行削除
                        this.ugdLeft_DeleteRow(sender, e);
                        break;
                    case (int)RIGHTNAVI_COMMON_EVENT_TYPE.GRID_MOVE_UP:    // 行上へ移動
                        this.ugdLeft_MoveUpRow(sender, e);
                        break;
                    case (int)RIGHTNAVI_COMMON_EVENT_TYPE.GRID_MOVE_DOWN:    // 行下へ移動
                        this.ugdLeft_MoveDownRow(sender, e);
                        break;
                    default:
                        break;
                }
            }
            else
            {
                // ナビゲーションイベント引数取得
                var naviEventArgs = ((quateto.Common.Controls.Main.SubBase.NaviEventArgs)(e));
                switch (naviEventArgs.eventCommand)
                {
                    case (int)RIGHTNAVI_COMMON_EVENT_TYPE.GRID_ADD_NEW:    // 行追加
                        this.ugdLeft_AddNewRow(sender, e);
                        break;
                    case (int)RIGHTNAVI_COMMON_EVENT_TYPE.INIT_VALUE:    // 初期値に戻す
                        this._InitKantenHyokaData();
                        break;
                    default:
                        this.ShowNotifyErrorMessage("登録されている項目が無いため操作は無効です");
                        break;
                }
            }
        }

        /// <summary>
        /// 更新クリック
        /// </summary>
        /// <param name="sender">sender</param>
        /// <param name="e">event data</param>
        private void OnUpdateData(object sender, EventArgs e)
        {
            if (this.IsEdit)
            {
                // Saves only when there are edits and the user agrees. SaveData() passes true for
                // messageDisp.
                if (this.ShowYesNoMessage("表示されている項目の設定を保存しますか？"))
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
        /// 初期値に戻すクリック
        /// </summary>
        private void _InitKantenHyokaData()
        {
            try
            {
                // On Yes, the list is rebuilt with the reset flag true, and the grid is set up and
                // bound again. The XML file is not touched here; the reset reaches disk only
                // through a later SaveData.
                var confirmResult = this.ShowYesNoMessage("初期値に戻します。登録の際、登録済みの行動の記録の情報は、\n項目情報等とともに削除されますがよろしいですか？");
                if (confirmResult)
                {
                    // グリッドデータ初期化
                    this._userCustomKomokuData = this.SetteiKodoTypeLogic.GetCustomTypeDataXML(this._xelmSettei, this.SetteiKodoTypeLogic.GetDefaultCustomTypeDataTypeList(), _CurrentSettingValues, true);
                    this.SetupGrid();
                    this.LoadGridData();

                    // The reset is counted as an edit even when the result equals the saved data,
                    // so leaving the screen or pressing Update will offer to save it.
                    IsEdit = true;  //　初期値に戻すクリックでは変更があるとみなすためtrueに
                   
                }
            }
            catch (Exception ex)
            {
                LoggerWrap.Error(ex.Message, ex.StackTrace);
                this.ShowExceptionMessage(ex);
            }
        }


        /// <summary>
        /// 行追加
        /// </summary>
        /// <param name="sender">sender</param>
        /// <param name="e">event data</param>
        private void ugdLeft_AddNewRow(object sender, EventArgs e)
        {
            try
            {
                var grid = this.ugdLeft;

                // 30項目以内に収めることとする
                if (SetteiKodoType.___MAX_CUSTOM_KOMOKU > grid.Rows.Count)
                {
                    // ユーザーカスタム項目のCDで連番ではなく欠番等を埋めるため１～３０の連番で未使用のCDを探す
                    var newcd = 0;   // 新規CD

                    // Takes the lowest code from 1 to 30 that is not in _userCustomKomokuData,
                    // which fills gaps left by deletions. For example, codes {1,2,4} give 3.
                    // Because the list is the bound one, rows added earlier in the session count
                    // as used.
                    for (var i = 1; SetteiKodoType.___MAX_CUSTOM_KOMOKU >= i; i++)
                    {
                        var wrkChk = this._userCustomKomokuData.FirstOrDefault(q => q.CUSTOM_TYPE_CD == i);

                        // 存在するか
                        if (wrkChk == null)
                        {
                            // 存在しない場合には確定
                            newcd = i;
                            break;
                        }
                    }

                    // カスタム項目CDを取れなかった場合には、追加ができない為、エラーとする
                    if (newcd == 0)
                    {
                        // newcd is still 0 only when every code from 1 to 30 is already in the
                        // list. No row is added in that case.
                        this.ShowNotifyErrorMessage(string.Format("{0}のＩＤを生成できませんでした", SetteiKodoType.___BASE_NAME));
                        return;
                    }

                    // 新規データ
                    var newData = new UserCustomKomokuData();

                    // 初期化
                    newData.NENDO = this._CurrentSettingValues.Nendo;
                    // The new row takes its year and grade from the current settings, so it
                    // belongs to the grade selected in the left navigation.
                    newData.GAKUNEN_CD = this._CurrentSettingValues.GakunenCd;
                    newData.CUSTOM_TYPE_CD = newcd;
                    newData.CUSTOM_TYPE_NAME = "新しい項目";
                    newData.IS_USE = 1;
                    // Places the row last. For example, with 5 rows it gets ORDERNO 6.
                    newData.ORDERNO = grid.Rows.Count + 1;

                    // Adding through the BindingSource appends the item to _userCustomKomokuData
                    // and shows it as a new grid row.
                    this._BindingSource.Add(newData);
                    IsEdit = true;
                }
                else
                {
                    this.ShowNotifyErrorMessage("最大登録数を超えるため、行追加ができません");
                    return;
                }



            }
            catch (Exception ex)
            {

                LoggerWrap.Error(ex.Message, ex.StackTrace);
                this.ShowExceptionMessage(ex);
            }
        }

        /// <summary>
        /// 行削除
        /// </summary>
        /// <param name="sender">sender</param>
        /// <param name="e">event data</param>
        private void ugdLeft_DeleteRow(object sender, EventArgs e)
        {
            try
            {

                var grid = this.ugdLeft;

                string alertMsg = SetteiKodoType.___MSG_DELETE_KANTE_HYOKA;

                if (0 < grid.Rows.Count)
                {
                    if (!object.Equals(grid.ActiveRow, null))
                    {
                        if (this.ShowYesNoMessage(alertMsg))
                        {
                            // The index and ORDERNO are read before Delete, because the active row
                            // no longer exists afterwards.
                            var deleteRowIndex = grid.ActiveRow.Index;
                            var deleteRowOFF = Convert.ToInt32(grid.ActiveRow.Cells["ORDERNO"].Value);
                            var deleteRowID = Convert.ToInt32(grid.ActiveRow.Cells["CUSTOM_TYPE_CD"].Value);

                            // ugdLeft_BeforeRowsDeleted turns off the grid's own prompt, so the
                            // ShowYesNoMessage above is the only confirmation.
                            grid.ActiveRow.Delete();

                            // 最終行判定
                            if (grid.Rows.Count == deleteRowIndex && 0 < grid.Rows.Count)
                            {
                                // グリッドの表示位置も変更
                                grid.Rows[deleteRowIndex - 1].Activate();
                            }

                            // 繰り上げ
                            this._StuffRowData(grid, deleteRowIndex, deleteRowOFF, "0", "ORDERNO");

                            //取りうる最大の行数までORDERNOを振り直し
                            for (var i = 0; i < grid.Rows.Count; i++)
                            {
                                // Then every row is numbered again as an int from 1 to n, so the
                                // final ORDERNO values are 1, 2, ..., n whatever _StuffRowData
                                // wrote.
                                grid.Rows[i].Cells["ORDERNO"].Value = i + 1;
                            }

                            IsEdit = true;
                        }
                    }
                    else
                    {
                        this.ShowNotifyErrorMessage("項目の情報が選択されていません");
                    }
                }
                else
                {
                    // 該当なしの場合
                    this.ShowNotifyErrorMessage("登録されている行がないため、削除することは出来ません");
                }
            }
            catch (Exception ex)
            {
                LoggerWrap.Error(ex.Message, ex.StackTrace);
                this.ShowExceptionMessage(ex);
            }
        }

        /// <summary>
        /// 行移動（上方向）
        /// </summary>
        /// <param name="sender">sender</param>
        /// <param name="e">event data</param>
        private void ugdLeft_MoveUpRow(object sender, EventArgs e)
        {
            try
            {
                var grid = this.ugdLeft;
                if (!object.Equals(grid.ActiveRow, null))
                {
                    // The first row cannot move up; index 0 goes to the message instead.
                    if (0 < grid.ActiveRow.Index)
                    {
                        // The active row is the from row, which is what _SwapGridRowData moves.
                        this._SwapGridRowData(grid.ActiveRow.Index, grid.ActiveRow.Index - 1);
                        IsEdit = true;
                    }
                    else
                    {
                        this.ShowNotifyErrorMessage(SetteiKodoType.___NOT_MOVEUP_ROW_MSG);
                    }
                }
                else
                {
                    this.ShowNotifyErrorMessage("項目が選択されていません");
                }

            }
            catch (Exception ex)
            {
                LoggerWrap.Error(ex.Message, ex.StackTrace);
                this.ShowExceptionMessage(ex);
            }
        }

        /// <summary>
        /// 行移動（下方向）
        /// </summary>
        /// <param name="sender">sender</param>
        /// <param name="e">event data</param>
        private void ugdLeft_MoveDownRow(object sender, EventArgs e)
        {
            try
            {
                var grid = this.ugdLeft;
                if (!object.Equals(grid.ActiveRow, null))
                {
                    // The last row cannot move down. For example, with 4 rows the active index
                    // must be below 3.
                    if (grid.Rows.Count - 1 > grid.ActiveRow.Index)
                    {
                        this._SwapGridRowData(grid.ActiveRow.Index, grid.ActiveRow.Index + 1);
                        IsEdit = true;
                    }
                    else
                    {
                        this.ShowNotifyErrorMessage(SetteiKodoType.___NOT_MOVEDOWN_ROW_MSG);
                    }
                }
                else
                {
                    this.ShowNotifyErrorMessage("項目が選択されていません");
                }

            }
            catch (Exception ex)
            {
                LoggerWrap.Error(ex.Message, ex.StackTrace);
                this.ShowExceptionMessage(ex);
            }
        }

        /// <summary>
        /// 行データ整理（主に行削除時に使用する）
        /// </summary>
        /// <param name="grid">グリッド</param>
        /// <param name="startRowIndex">整理開始行Index</param>
        /// <param name="startNumber">セットするデータ</param>
        /// <param name="format">形式</param>
        /// <param name="cellName">セル名</param>
        /// <returns>None</returns>
        private void _StuffRowData(UltraGrid grid, int startRowIndex, int startNumber, string format, string cellName)
        {
            try
            {
                // offset starts at startNumber and increases by one for each row from
                // startRowIndex to the end. An empty format writes the int; any other format
                // writes offset.ToString(format), so "0" turns 7 into "7".
                var offset = startNumber;
                var cellValue = string.Empty;
                for (var i = startRowIndex; i < grid.Rows.Count; i++)
                {
                    if (string.Equals(format, string.Empty))
                    {
                        grid.Rows[i].Cells[cellName].Value = offset;
                    }
                    else
                    {
                        cellValue = offset.ToString(format);
                        grid.Rows[i].Cells[cellName].Value = cellValue;
                    }
                    // 更新
                    offset++;
                }
            }
            catch (Exception ex)
            {
                LoggerWrap.Error(ex.Message, ex.StackTrace);
                // Wrapped with a message about the post-delete renumbering. ugdLeft_DeleteRow
                // catches it and shows it.
                throw new ApplicationException("行削除後の繰り上げ処理に失敗しました。", ex);
            }
        }

        /// <summary>
        /// 行データ入れ替え（行移動時に使用する）
        /// </summary>
        /// <param name="swapFromRowIndex">行index</param>
        /// <param name="swapToRowIndex">行index</param>
        /// <returns>None</returns>
        private void _SwapGridRowData(int swapFromRowIndex, int swapToRowIndex)
        {
            try
            {
                var grid = this.ugdLeft;
                // Both ORDERNO values are read before the move, because after it the rows at those
                // indices are swapped.
                var targetOrderNoVal = Convert.ToInt32(grid.Rows[swapFromRowIndex].Cells["ORDERNO"].Value);
                var distOrderNoVal = Convert.ToInt32(grid.Rows[swapToRowIndex].Cells["ORDERNO"].Value);
                // Moves ActiveRow, not the row at swapFromRowIndex. Both callers pass the active
                // row's index as the from index, and they must keep doing so.
                grid.Rows.Move(grid.ActiveRow, swapToRowIndex);

                // Writes the old numbers back by position, so ORDERNO follows the position and not
                // the row. For example, A(1) at index 0 and B(2) at index 1: moving B up puts B at
                // 0 with 1 and A at 1 with 2.
                grid.Rows[swapFromRowIndex].Cells["ORDERNO"].Value = targetOrderNoVal;
                grid.Rows[swapToRowIndex].Cells["ORDERNO"].Value = distOrderNoVal;
            }
            catch (Exception ex)
            {
                LoggerWrap.Error(ex.Message, ex.StackTrace);
                this.ShowExceptionMessage(ex);
            }

        }



        #endregion

        #region grid event methods

        /// <summary>
        /// 行削除前イベント
        /// </summary>
        /// <param name="sender">sender</param>
        /// <param name="e">event data</param>
        /// <remarks>確認メッセージの表示がされないようにする</remarks>
        private void ugdLeft_BeforeRowsDeleted(object sender, BeforeRowsDeletedEventArgs e)
        {

            try
            {
                //　標準のメッセージダイアログ表示を無効化
                e.DisplayPromptMsg = false;
            }
            catch (ApplicationException appEx)
            {
                LoggerWrap.Error(appEx.Message, appEx.StackTrace);
                this.ShowNotifyErrorMessage(appEx.Message);
            }
            catch (Exception ex)
            {
                LoggerWrap.Error(ex.Message, ex.StackTrace);
                this.ShowExceptionMessage(ex);
            }
        }


        private void ugdLeft_InitializeRow(object sender, InitializeRowEventArgs e)
        {
            if (e.ReInitialize == false)
            {
                return;
            }
        }

        /// <summary>
        /// カーソルを移動する
        /// </summary>
        /// <param name="grid">グリッド</param>
        private void _MoveCursor(UltraGrid grid)
        {
            // グリッドの行のリミットを取得
            var rowNoMin = 0;
            // An empty grid gives rowNoMax -1, which is passed on to GetNextMoveCell as the row
            // limit.
            var rowNoMax = grid.Rows.Count - 1;

            // 列の最大最小
            var colNoMin = 0;
            var wProcStyleCol = base.GetColumnsCollectionArray(grid.DisplayLayout.Bands[0].Columns);
            // Only columns that show a label and whose key does not start with "HEAD_" count as
            // cursor targets.
            var headerCol = wProcStyleCol.Where(q => q.RowLayoutColumnInfo.LabelPosition != LabelPosition.None && !q.Key.StartsWith("HEAD_")).ToArray();
            var colNoMax = headerCol.Count() - 1;

            // Trailing hidden columns are trimmed from colNoMax, but index 0 is never checked. For
            // example, 5 candidate columns with the last two hidden give colNoMax 2.
            for (var i = colNoMax; i > 0; i--)
            {
                if (!headerCol[i].Hidden)
                {
                    break;
                }

                colNoMax--;
            }

            // スペースキー押下時のカーソル移動方向
            var moveCursor = _CurrentSettingValues.CursorMove;

            // 次に移動すべき行の値と列の値を取得
            grid.ActiveCell = base.GetNextMoveCell(grid, rowNoMin, rowNoMax, colNoMin, colNoMax, moveCursor);
            // After the move, the new cell enters edit mode straight away, so typing continues
            // without an extra click.
            grid.PerformAction(UltraGridAction.EnterEditMode, false, false);
        }

        /// <summary>
        /// グリッドのセルの値が正しいか検証
        /// </summary>
        /// <param name="cell">対象セル</param>
        /// <param name="targetValue">処理後の値</param>
        /// <param name="isShowMsg">メッセージ表示判定</param>
        /// <returns>正常:true</returns>
        private bool _IsEffectiveGridActiveValue(UltraGridCell cell, string targetValue, bool isShowMsg)
        {
            var ret = true;
            try
            {
                var message = "";

                // 評価項目名
                if (cell.Column.Key.Equals("KANITAI_HYOKA_NAME") && cell.Activated)
                {
                    // Only an active cell keyed "KANITAI_HYOKA_NAME" is checked, and its length
                    // must be from 1 to 19. For example, 19 characters pass and 20 fail. For any
                    // other cell ret stays true, so Enter always moves on.
                    message = targetValue.Length < SetteiKodoType.___VALID_CUSTOM_KOMOKU_NAME_MAX_LENGTH && targetValue.Length > 0 ? "" : "評価項目名は１-16文字以内で入力してください。";
                    if (message != "")
                    {
                        ret = false;
                    }
                }
            }
            catch (Exception ex)
            {
                // An exception leaves ret true, so the cursor still moves.
                LoggerWrap.Warning(ex.Message, ex.StackTrace);
            }
            return ret;
        }

        /// <summary>
        /// キー押下時の動作
        /// </summary>
        /// <param name="sender">sender</param>
        /// <param name="e">event data</param>
        private void ugd_KeyDown(object sender, KeyEventArgs e)
        {
            try
            {
                var grid = (UltraGrid)sender;

                switch (e.KeyData)
                {
                    case Keys.Tab:
                        var targetCell = grid.ActiveCell;
                        if (targetCell != null)
                        {

                            var maxColumnIndex = grid.DisplayLayout.Bands[0].Columns.Count - 1;
                            var maxRowIndex = grid.Rows.Count - 1;

                            // Tab leaves the grid only from the last column of the last row.
                            // e.Handled stops the grid from also acting on that Tab.
                            if (targetCell.Column.Index.Equals(maxColumnIndex))
                            {
                                if (targetCell.Row.Index.Equals(maxRowIndex))
                                {
                                    // 一番最後のセルのTabキー押下時
                                    this.SelectNextControl(this.ActiveControl, true, true, true, true);
                                    e.Handled = true;
                                }
                            }
                        }
                        break;
                    // Keys.Back (8) combined with Keys.LButton (1) equals Keys.Tab (9), so this
                    // case matches Shift+Tab.
                    case Keys.Back | Keys.LButton | Keys.Shift:
                        // shift + tabキー押下時
                        var targetCellBackTab = grid.ActiveCell;
                        if (targetCellBackTab != null)
                        {
                            // Shift+Tab leaves the grid backwards only from column 0 of row 0.
                            if (targetCellBackTab.Column.Index.Equals(0))
                            {
                                if (targetCellBackTab.Row.Index.Equals(0))
                                {
                                    // 一番最初のセルのTabキー押下時
                                    this.SelectNextControl(this.ActiveControl, false, true, true, true);
                                    e.Handled = true;
                                }
                            }
                        }
                        break;
                    default:
                        break;
                }
                // Runs for every key, including after a Tab or Shift+Tab above has moved focus out
                // of the grid.
                base.CellActionEnterEditMode((UltraGrid)sender, e.Modifiers, e.KeyCode);
            }
            catch (Exception ex)
            {
                // Key handling errors are logged without any message, so typing is never
                // interrupted by a dialog.
                LoggerWrap.Error(ex.Message, ex.StackTrace);
            }
        }

        /// <summary>
        /// グリッドエンター時の動作
        /// </summary>
        /// <param name="sender">sender</param>
        /// <param name="e">event data</param>
        private void ugd_Enter(object sender, EventArgs e)
        {
            try
            {
                var grid = (UltraGrid)sender;

                // When focus enters a grid that has rows and no active cell, the first cell of the
                // first row becomes active. An empty grid is left unchanged.
                if (0 < grid.Rows.Count)
                {
                    if (null == grid.ActiveCell)
                    {
                        grid.ActiveCell = grid.Rows[0].Cells[0];
                    }
                }
            }
            catch (Exception ex)
            {
                LoggerWrap.Error(ex.Message, ex.StackTrace);
            }
        }

        /// <summary>
        /// リターンキー押下時の動作
        /// </summary>
        /// <param name="sender">sender</param>
        /// <param name="e">event data</param>
        private void ugd_KeyPress(object sender, KeyPressEventArgs e)
        {
            var grid = (UltraGrid)sender;
            // Only the Enter key ('\r') is handled; other characters pass through untouched.
            if (e.KeyChar == '\r')
            {
                try
                {
                    if (null == grid.ActiveCell)
                    {
                        return;
                    }
                    // マスクの「_」を消す処理
                    var editVal = grid.ActiveCell.Text.Replace("_", string.Empty);

                    // データの検証でNGの場合、適合するまでカーソルを移動しない
                    if (this._IsEffectiveGridActiveValue(grid.ActiveCell, editVal, true))
                    {
                        // Moves the cursor to the next cell in the CursorMove direction.
                        this._MoveCursor(grid);
                    }
                    else
                    {
                        // 入力した値をコミットすると編集モードが解除されてしまうので
                        // 再度編集モードに切り替える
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
        /// 編集モード終了前判定
        /// </summary>
        private void ugdLeft_BeforeExitEditMode(object sender, Infragistics.Win.UltraWinGrid.BeforeExitEditModeEventArgs e)
        {
            if (e.CancellingEditOperation == true)
            {
                return;
            }
        }

        /// <summary>
        /// 行更新前判定
        /// </summary>
        private void ugdLeft_BeforeRowUpdate(object sender, Infragistics.Win.UltraWinGrid.CancelableRowEventArgs e)
        {

        }

        /// <summary>
        /// セル更新
        /// </summary>
        private void ugdLeft_CellChange(object sender, CellEventArgs e)
        {
            // Any column whose key starts with CUSTOM_TYPE_NAME is checked as the text changes,
            // and the length message is shown, but the edit is not blocked.
            if (e.Cell.Column.Key.StartsWith("CUSTOM_TYPE_NAME"))
            {
                this._IsEffectiveInputLength((UltraGrid)sender, e.Cell.Row, e.Cell.Column.Key);
            }

            // Every cell change marks the screen as edited, whether or not the length check
            // passed.
            IsEdit = true;
        }

        #endregion

        #region Windows フォーム デザイナで生成されたコード
        /// <summary>
        /// 使用中のリソースをすべてクリーンアップします。
        /// </summary>
        /// <param name="disposing">マネージ リソースを破棄する場合は true</param>
        protected override void Dispose(bool disposing)
        {
            // Disposes the container made in InitializeComponent before the base class releases
            // its own resources.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }


        #endregion

        #region コンポーネント デザイナで生成されたコード 
        /// <summary> 
        /// デザイナ サポートに必要なメソッドです。このメソッドの内容を
        /// コード エディタで変更しないでください。
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
        }

        #endregion
    }
}
