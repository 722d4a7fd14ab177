/*
 * Lets the user edit, in one grid (ugdLeft), a list of UserCustomKomokuData items read from an XML
 * settings file for the year, grade and subject held in _CurrentSettingValues, and write the list
 * back to that file. Loading runs InitializeLoadData, which reads the XML into _xelmSettei and
 * then the item list, followed by SetupGrid, which clears and rebuilds the columns, and
 * LoadGridData, which binds the list through a BindingSource. From then on, grid edits and the
 * right-navi buttons (add, delete, move up or down, reset) change the bound items and set IsEdit.
 * SaveData validates the names, copies the list back into _xelmSettei, saves the file and reloads.
 * A left-navi change or leaving the screen goes through Validate first, so pending edits are
 * either saved or dropped before the selection changes.
 */
using quateto.Common.Controls.Main;
using quateto.Common.Controls.Main.Navi;
using quateto.Settei.Logics;
using zaltaZo.Base.Extensions;
using zaltaZo.Common;
using zaltaZo.Common.Utils;
using zaltaZo.Data.Entities;
using zaltaZo.Data.Enums;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Windows;
using System.Windows.Forms;
using System.Xml.Linq;
using Infragistics.Win.UltraWinGrid;
using System.Drawing;

namespace quateto.Settei.Controls.Main.Sub
{
    /// <summary>
    /// 観点設定コントロール
    /// </summary>
    public class SetteiGakusyuKanten : SubHasGridBase
    {
        #region 定数
        /// <summary>
        /// データ間で使用する区切り文字
        /// </summary>
        private const char ___INDEX_DELIMITER = '_';

        /// <summary> グリッドの左上の座標（機能パネル内の配置） </summary>
        private const int ___GRID_LEFT_POSITION = 4;

        /// <summary> グリッドの左上の座標（機能パネルNaviパネル内の配置） </summary>
        private const int ___GRID_TOP_POSITION = 0;

        /// <summary> フォームの右側と配置の間のスペース </summary>
        private const int ___RIGHT_SPACE_OFFSET = 4;

        /// <summary> フォームの下側と配置の間のスペース </summary>
        private const int ___BOTTOM_SPACE_OFFSET = 1;
        #endregion

        #region 定数
        /// <summary>
        /// Fallback name limit, used when the logic has no validation entry for the column; it is
        /// compared as a length by CheckByteLengthAndEmpty and halved in the user message (20 → 10
        /// full-width characters). _IsEffectiveGridActiveValue also uses it as an exclusive
        /// character bound.
        /// </summary>
        private const int ___VALID_CUSTOM_KOMOKU_NAME_MAX_LENGTH = 20;
        /// <summary>
        /// Upper bound on grid rows: ugdLeft_AddNewRow refuses to add once ugdLeft holds this many
        /// rows.
        /// </summary>
        private const int ___MAX_CUSTOM_KOMOKU = 40;
        /// <summary>
        /// Exclusive upper end of the code search in ugdLeft_AddNewRow, so new codes fall in
        /// ___START_CUSTOM_CD_NUMBER..49.
        /// </summary>
        private const int ___MAX_CREATE_CUSTOM_ID = 50;
        /// <summary>
        /// Codes below this value mark fixed rows, whose name cell ugdLeft_InitializeRow disables;
        /// user-added rows get codes starting here.
        /// </summary>
        private const int ___START_CUSTOM_CD_NUMBER = 10;
        /// <summary>
        /// Prefix joined into user messages, such as the failed-ID and cannot-delete notices.
        /// </summary>
        private const string ___BASE_NAME = "観点";
        private const string ___NOT_MOVEUP_ROW_MSG = "上方向に観点設定情報が存在しないため、行移動できません。";
        private const string ___NOT_MOVEDOWN_ROW_MSG = "下方向に観点設定情報が存在しないため、行移動できません。";
        private const string ___MSG_DELETE_KANTE_HYOKA = "本当にこの観点設定を削除してもよろしいですか？";
        #endregion

        #region メンバー宣言
        /// <summary>
        /// 右ナビバー
        /// </summary>
        protected quateto.Settei.Controls.Main.Navi.RightNaviSettei _rightNavi;
        /// <summary>
        /// Shared item list. InitializeLoadData and _InitKantenHyokaData replace it, LoadGridData
        /// binds it, ugdLeft_AddNewRow searches it for free codes, and SaveData writes it back to
        /// the XML.
        /// </summary>
        private List<UserCustomKomokuData> _userCustomKomokuData = new List<UserCustomKomokuData>();
        /// <summary>
        /// Logic object kept for the lifetime of the control, so the flags SetupGrid sets on it
        /// (column text, rename) stay set for later calls.
        /// </summary>
        private SetteiGakusyuKantenLogic SetteiGakusyuKantenLogic = new SetteiGakusyuKantenLogic(BLCLSID.SetteiGakusyuKantenLogic);
        /// <summary>
        /// Set in InitializeControl and used by InitializeLoadData and SaveData, so
        /// InitializeControl has to run before any load or save.
        /// </summary>
        private string _xmlPath; // 観点設定用のXMLファイルパス
        /// <summary>
        /// XML document read by InitializeLoadData; SaveData edits this same element in place
        /// through SetCustomTypeDataXML and then writes it to _xmlPath.
        /// </summary>
        private XElement _xelmSettei; // 観点設定用のXML
        private System.ComponentModel.IContainer components;
        #endregion

        #region コンストラクタ
        /// <summary>
        /// コンストラクタ
        /// </summary>
        /// <param name="uctlLeftNavi">左ナビバーUserControl</param>
        /// <param name="uctlRightNavi">右ナビバーUserControl</param>
        public SetteiGakusyuKanten(LeftNavi uctlLeftNavi, Navi.RightNaviSettei uctlRightNavi)
        {
            // Creates the components container before any event wiring or navi setup.
            this.InitializeComponent();

            // 各プロパティ設定
            _useCacheModeType = CACHE_MODE_TYPE.CONFIG;
            // 個別対応のため。
            this.IsUnderDevelopmentFunc = false;

            #region 画面特有初期プロパティ
            this.TitleName = "学習の記録の項目設定";
            #endregion

            #region 親コントロール
            // Navi references have to be set here, because InitializeLeftNavi, InitializeRightNavi
            // and OnRightNaviChanged use them without null checks.
            _leftNavi = uctlLeftNavi;
            _rightNavi = uctlRightNavi;
            // 一旦左ナビの項目のみ別のモードで起動するのでこの暫定措置
            _rightNavi.subPageCode = 0;
            #endregion

            #region フォームイベント
            // Screen-level events: OnResize keeps the grid sized to pnlSubBody, UpdateData goes to
            // the save prompt, and the navi events drive reloads and grid commands.
            this.Resize += new System.EventHandler(this.OnResize);
            this.UpdateData += OnUpdateData;
            this.LeftNaviChanged += OnLeftNaviChanged;
            this.RightNaviChanged += OnRightNaviChanged;
            #endregion

            #region サブコントロールイベント

            #region ugdLeftのイベントコード
            // Grid events. InitializeRow locks the fixed rows, KeyPress and KeyDown handle Enter
            // and Tab navigation, BeforeRowsDeleted silences the grid's own prompt, and CellChange
            // checks name length and sets IsEdit.
            ugdLeft.InitializeRow += ugdLeft_InitializeRow;
            ugdLeft.Enter += ugd_Enter;
            ugdLeft.AfterCellActivate += new EventHandler(this.ugdLeft_AfterCellActivate);
            ugdLeft.KeyPress += ugd_KeyPress;
            ugdLeft.KeyDown += ugd_KeyDown;
            ugdLeft.Enter += ugd_Enter;
            ugdLeft.BeforeExitEditMode += ugdLeft_BeforeExitEditMode;
            ugdLeft.BeforeRowsDeleted += ugdLeft_BeforeRowsDeleted;
            ugdLeft.BeforeRowUpdate += ugdLeft_BeforeRowUpdate;
            ugdLeft.CellChange += ugdLeft_CellChange;

            #endregion

            #endregion
        }

        /// <summary>
        /// コンストラクタ
        /// </summary>
        public SetteiGakusyuKanten()
        {
        }
        #endregion

        #region コントロールの初期化(に関連する処理群)

        /// <summary>
        /// コントロール全体の初期化
        /// </summary>
        public override void InitializeControl()
        {
            // Sets the XML path, prepares the panel and grid for manual placement, refreshes the
            // current settings and redraws the title. Any exception is logged and shown rather
            // than thrown, so callers continue after a failure.
            try
            {
                // XMLファイルパスを設定
                _xmlPath = SetteiGakusyuKantenLogic.GetXMLPathOfHyokaItemSetting("setting_gakusyukanten.xml");
                // サブコントロールの表示フラグを初期化(グリッドコントロールを利用するため)
                pnlSubControl.Visible = false;
                // With docking off, the explicit Left/Top/Width/Height set in SetupGrid and
                // OnResize decide the grid bounds.
                ugdRight.Dock = DockStyle.None;
                ugdLeft.Dock = DockStyle.None;
                base.InterruptMode = false;

                // 再描画する表示項目を指定
                _TitleInfoItems = new int[] { 2, 8 };

                // 一時的に利用する現在の設定値を初期化
                base.SetCurrentSettingValues();
                // 再描画
                base.UpdateTitle(this.TitleName, base.MakeTitleInfo(_TitleInfoItems));
            }
            catch (Exception ex)
            {
                LoggerWrap.Error(ex.Message, ex.StackTrace);
                base.ShowExceptionMessage(ex);
            }
        }

        /// <summary>
        /// 左ナビ項目の初期化
        /// </summary>
        public override void InitializeLeftNavi()
        {
            // When IsUnderDevelopmentFunc is false (the constructor sets it so), shows only the
            // subject list in the left navi and hides grade, class, term, unit and auto-skip; the
            // changes are bracketed by suspendMode true and false.
            if (this.IsUnderDevelopmentFunc == false)
            {
                _leftNavi.suspendMode = true;

                base.InitializeLeftNavi();

                // 左ナビ;学年項目の非表示
                _leftNavi.grdGakunen.Visibility = Visibility.Collapsed;
                // 左ナビ;クラス項目の非表示
                _leftNavi.grdClass.Visibility = Visibility.Collapsed;
                // 左ナビ;教科項目の表示
                _leftNavi.grdKyoka.Visibility = Visibility.Visible;
                // 左ナビ;学期項目の非表示
                _leftNavi.grdGakki.Visibility = Visibility.Collapsed;
                // 左ナビ;単元項目の非表示
                _leftNavi.grdTangen.Visibility = Visibility.Collapsed;
                // 左ナビ;自動行のスキップ項目の非表示
                _leftNavi.grdJido.Visibility = Visibility.Collapsed;

                // 画面制御変数設定
                _leftNavi.IsEnableGakunenListBox = true;
                // Listboxの制御メソッド
                _leftNavi.EnableTuutiKyokaListBox();
                _leftNavi.suspendMode = false;
            }
        }

        /// <summary>
        /// 右ナビ項目の初期化
        /// </summary>
        public override void InitializeRightNavi()
        {
            // Shows the save panel and the grid-control buttons with this screen's captions;
            // OnRightNaviChanged maps the resulting commands to the ugdLeft row operations.
            if (this.IsUnderDevelopmentFunc == false)
            {
                _rightNavi.suspendMode = true;

                // 右ナビ;登録ボタンパネルの表示
                _rightNavi.fncSave.Visibility = Visibility.Visible;
                _rightNavi.fncGridControl.Visibility = Visibility.Visible;  // グリッド制御ボタンパネルの表示

                // グリッド制御ボタンの表示名と表示
                _rightNavi.btnGridAddNew.Content = "観点追加";
                _rightNavi.btnGridDelete.Content = "観点削除";
                _rightNavi.btnGridMoveUp.Content = "▲観点移動";
                _rightNavi.btnGridMoveDown.Content = "▼観点移動";
                _rightNavi.btnInitializeValue.Visibility = Visibility.Visible;
                _rightNavi.btnGridAddNew.Visibility = Visibility.Visible;
                _rightNavi.btnGridDelete.Visibility = Visibility.Visible;
                _rightNavi.btnGridMoveDown.Visibility = Visibility.Visible;
                _rightNavi.btnGridMoveUp.Visibility = Visibility.Visible;
                _rightNavi.suspendMode = false;
            }
        }

        /// <summary>
        /// コントロール初期化(初めて表示する際と、「戻る」で戻った場合)
        /// </summary>
        /// <remarks>戻るで戻った場合ではSetCurrentSettingValuesしないので、各画面で利用（呼び出し）すること</remarks>
        public override void InitialaizeClassControl()
        {
            // Runs control, left-navi and right-navi setup in that order, so _xmlPath is set
            // before anything tries to load data.
            try
            {
                // コントロール初期化
                this.InitializeControl();
                // 左ナビコントロール初期化
                this.InitializeLeftNavi();
                // 右ナビコントロール初期化
                this.InitializeRightNavi();
            }
            catch (Exception ex)
            {
                LoggerWrap.Error(ex.Message, ex.StackTrace);
                base.ShowExceptionMessage(ex);
            }

        }

        /// <summary>
        /// 左ナビ再描画後の処理
        /// </summary>
        public override void InitialaizeReturnControl()
        {
            // Screen reload: refreshes _CurrentSettingValues first, because InitializeLoadData and
            // SetupGrid read the selection from it, and then loads, builds the grid and binds in
            // that order.
            base.SetCurrentSettingValues();
            //再描画
            this.InitializeLeftNavi();

            InitializeLoadData();
            PreLoadData();
            SetupGrid();
            LoadData();
        }

        #endregion
        #region データの初期化（に関連する処理）

        /// <summary>
        /// 登録データを揃えるメソッド
        /// </summary>
        protected override void InitializeLoadData()
        {
            // Reads the XML file and extracts the items for the current selection; the last
            // argument false is what separates this from the reset in _InitKantenHyokaData, which
            // passes true. Failures are logged and shown, leaving the previous list in place.
            try
            {
                // XMLファイルからデータを取得
                _xelmSettei = SetteiGakusyuKantenLogic.GetSettingXML(_xmlPath);
                _userCustomKomokuData = SetteiGakusyuKantenLogic.GetCustomTypeDataXML(_xelmSettei, base.GetCacheOfKantenMaster, _CurrentSettingValues, false);
            }
            catch (Exception ex)
            {
                LoggerWrap.Error(ex.Message, ex.StackTrace);
                base.ShowExceptionMessage(ex);
            }
        }

        /// <summary>
        /// グリッド描画に必要なデータの
        /// </summary>
        protected override void PreLoadData()
        {
        }

        /// <summary>
        /// 観点を扱うグリッドに表示する情報の初期化
        /// </summary>
        protected void InitializeGridData()
        {
        }
        #endregion

        #region グリッド定義・データ取得(に関連する)
        /// <summary>
        /// フォーム内に存在するグリッドのルートを配列にして取得する
        /// </summary>
        /// <returns>
        /// 配列化したグリッド
        /// </returns>        
        protected override UltraGrid[] FormGrids
        {
            get
            {
                // Only ugdLeft is passed to the base class; ugdRight is hidden in SetupGrid.
                return new UltraGrid[] { ugdLeft };
            }
        }

        /// <summary>
        /// 各種グリッドを初期化
        /// </summary>
        protected override void SetupGrid()
        {
            // Rebuilds the left grid from scratch. It clears the data source, sets scale and the
            // column-text and rename flags on the logic object before AddDataColumnLeft builds the
            // columns, and then places the grid. LoadGridData has to run afterwards to show rows
            // again.
            base.SetupGrid();

            // データソース開放（不要な情報をここで初期化しておく）
            ugdLeft.DataSource = null;

            // グリッドのスケールをセット
            SetteiGakusyuKantenLogic.SetScaleOfGrid(_CurrentSettingValues);

            ugdRight.Visible = false;

            // テキストを使用するかのスイッチをONにする。
            //ColumnTextを使用するようにLogic側に情報をセットする。
            SetteiGakusyuKantenLogic.SetIsUseColumnText(true);
            // カスタム種別名の再編集を利用するようにLogic側に情報をセットする。
            SetteiGakusyuKantenLogic.SetIsUseRenameCustomType(true);

            // 左グリッドのバンド
            var curbandLeft = ugdLeft.DisplayLayout.Bands[0];
            // グリッドのレイアウトをグループヘッダーのないレイアウトに（複数行）
            curbandLeft.RowLayoutStyle = RowLayoutStyle.ColumnLayout;

            // グリッドの列生成
            SetteiGakusyuKantenLogic.AddDataColumnLeft(curbandLeft, null, false, false, _CurrentSettingValues);

            // グリッドの描画
            ugdLeft.Left = ___GRID_LEFT_POSITION;
            ugdLeft.Top = ___GRID_TOP_POSITION;
            // Leaves 1 pixel below and 4 on each side; for example, a pnlSubBody of 800×600 gives
            // a grid of 792 wide and 599 high at (4, 0).
            ugdLeft.Height = pnlSubBody.Height - ___BOTTOM_SPACE_OFFSET;
            ugdLeft.Width = pnlSubBody.Width - (___GRID_LEFT_POSITION + ___RIGHT_SPACE_OFFSET);

            //コントロールのIME設定
            //文字列
            ugdLeft.ImeMode = ImeMode.On;

        }

        /// <summary>
        /// グリッドへ登録に必要なデータを取得
        /// </summary>
        protected override bool LoadGridData()
        {
            try
            {
                // Binds the shared list, so grid edits change the UserCustomKomokuData objects
                // that SaveData later writes out, and rows added through _BindingSource reach the
                // same list. Unlike the other handlers, a failure here is thrown to the caller.
                _BindingSource = new BindingSource(_userCustomKomokuData, null);
                ugdLeft.DataSource = _BindingSource;
            }
            catch (Exception ex)
            {
                LoggerWrap.Error(ex.Message, ex.StackTrace);
                throw new ApplicationException("学習の記録の観点の取得に失敗しました。", ex);
            }
            return true;
        }

        #endregion grid end

        #region データ登録(に関連する)
        /// <summary>
        /// データ登録処理(確認を行う。)
        /// </summary>
        /// <returns>結果(true/false)</returns>
        protected override bool SaveData()
        {
            return SaveData(true);
        }


        /// <summary>
        /// Save order: validate names, leave edit mode, copy the list into _xelmSettei, write the
        /// file and, on success, reload from the XML and rebind. Validation failure returns false
        /// without writing.
        /// </summary>
        protected override bool SaveData(bool messageDisp)
        {
            var rtnVal = false;
            try
            {
                // On failure _ValidateSaveData has already focused the bad cell, shown the message
                // and set _quatetoCache.IsValidate to false.
                if (_ValidateSaveData())
                {
                    // Clearing the active cell leaves edit mode, which commits the text being
                    // typed into the bound item before the list is copied to XML.
                    PreSave();

                    // Writes the current list into the in-memory document; the file itself is only
                    // changed by SaveXmlData.
                    SetteiGakusyuKantenLogic.SetCustomTypeDataXML(_xelmSettei, _userCustomKomokuData, _CurrentSettingValues);
                    try
                    {
                        rtnVal = base.SaveXmlData(_xelmSettei, _xmlPath);
                    }
                    catch (Exception ex)
                    {
                        LoggerWrap.Error(ex.Message, ex.StackTrace);
                        // エラー内容を上げる
                        throw ex;
                    }

                    if (rtnVal)
                    {
                        // Rereads the saved file and rebinds, so the grid then shows what was
                        // actually stored.
                        InitializeLoadData();
                        // 再度グリッドを作り直す
                        LoadGridData();
                    }
                }
            }
            catch (Exception ex)
            {
                // Any failure, including the rethrown write error, ends here as a warning shown to
                // the user, and the caller sees false.
                LoggerWrap.Warning(ex.Message, ex.StackTrace);
                base.ShowExceptionMessage(ex);
            }

            return rtnVal;
        }

        /// <summary>
        /// 登録前処理
        /// </summary>
        public void PreSave()
        {
            try
            {
                // ｸﾞﾘｯﾄﾞｺﾝﾄﾛｰﾙの編集モードを抜ける
                ugdLeft.ActiveCell = null;
            }
            catch (Exception ex)
            {
                LoggerWrap.Warning(ex.Message, ex.StackTrace);
            }
        }

        /// <summary>
        /// 開始時チェック機能(フォーカスが当てられない場合はこちらに来ない)
        /// </summary>
        /// <returns></returns>
        public override bool Validate()
        {
            try
            {
                // Runs only when there are unsaved edits; otherwise nothing changes and the method
                // returns.
                if (IsEdit)
                {
                    // Yes saves without re-prompting; a failed save leaves IsEdit as it was and
                    // marks the cache invalid.
                    if (ShowYesNoMessage("データが変更されております。保存しますか？") == true)
                    {
                        if (!SaveData(false))
                        {
                            _quatetoCache.IsValidate = false;
                        }
                    }
                    else
                    {
                        // No drops the edits: the cache is marked valid and IsEdit cleared, and
                        // the next reload replaces the list from the XML.
                        _quatetoCache.IsValidate = true;
                        IsEdit = false;
                    }
                }

                // Always true. A failed save marks the cache invalid, so navigation stays then.
                return true;
            }
            catch (Exception ex)
            {
                LoggerWrap.Error(ex.Message, ex.StackTrace);
                throw;
            }
        }

        /// <summary>
        /// Checks every row's name in grid order and stops at the first invalid one, which is
        /// selected for editing; the result is stored in _quatetoCache.IsValidate. An empty grid
        /// passes.
        /// </summary>
        private bool _ValidateSaveData()
        {
            bool rtnValue = true;

            try
            {
                // 観点名称の入力文字数チェック
                {
                    var grid = ugdLeft;

                    // Example: rows 0 and 1 valid and row 2 empty or too long makes row 2 the
                    // active row in edit mode with its text selected, and the check returns false.
                    foreach (UltraGridRow row in grid.Rows)
                    {
                        // 名称のチェック（制限というより必須項目に合わせる）
                        if (_IsEffectiveInputLength(grid, row, "CUSTOM_TYPE_NAME") == false)
                        {
                            // The message from _IsEffectiveInputLength has already been shown;
                            // these lines put the cursor into the cell for correction.
                            grid.ActiveRow = row;
                            grid.ActiveCell = row.Cells["CUSTOM_TYPE_NAME"];
                            grid.PerformAction(UltraGridAction.EnterEditMode);
                            grid.ActiveCell.SelectAll();
                            rtnValue = false;
                            break;
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                LoggerWrap.Error(ex.Message, ex.StackTrace);
                throw new ApplicationException("登録前ﾁｪｯｸで例外が発生しました。", ex);
            }
            finally
            {
                // Runs in finally, so the cache flag is updated even when the check throws.
                _quatetoCache.IsValidate = rtnValue;
            }

            return rtnValue;
        }

        /// <summary>
        /// 入力可能文字数のチェック
        /// </summary>
        /// <param name="grid">チェック対象グリッド</param>
        /// <param name="row">チェック対象行</param>
        /// <param name="gridKey">チェック対象グリッドの列Key名称</param>
        /// <returns></returns>
        private bool _IsEffectiveInputLength(UltraGrid grid, UltraGridRow row, string gridKey)
        {
            return _IsEffectiveInputLength(grid, row, gridKey, true);
        }

        /// <summary>
        /// 入力可能文字数のチェック
        /// </summary>
        /// <param name="grid">チェック対象グリッド</param>
        /// <param name="row">チェック対象行</param>
        /// <param name="gridKey">チェック対象グリッドの列Key名称</param>
        /// <param name="isShowMs">メッセージ表示する／しないフラグ</param>
        /// <returns></returns>
        private bool _IsEffectiveInputLength(UltraGrid grid, UltraGridRow row, string gridKey, bool isShowMs)
        {
            // Returns false when the trimmed cell text is empty or over the limit, showing a
            // message and activating the cell when isShowMs is true. Exceptions are only logged,
            // and the value computed up to then (true unless the limit check already failed) is
            // returned.
            bool rtnValue = true;

            try
            {
                // The limit comes from the logic's validation entry for the column key, with the
                // caption for the message taken from the same entry.
                ValidateData validData = SetteiGakusyuKantenLogic.GetValidateValue(gridKey);

                // Example: an entry with VALUE "40" gives len 40; with no entry, len is
                // ___VALID_CUSTOM_KOMOKU_NAME_MAX_LENGTH (20).
                int len = validData != null ? int.Parse(validData.VALUE) : ___VALID_CUSTOM_KOMOKU_NAME_MAX_LENGTH;

                // Trimming first means text made only of spaces counts as empty.
                if (CheckByteLengthAndEmpty(row.Cells[gridKey].Text.Trim(), len) == false)
                {
                    rtnValue = false;

                    if (isShowMs == true)
                    {
                        // アクティブ行にセット
                        row.Cells[gridKey].Activate();

                        grid.ActiveRow = row;
                        grid.ActiveCell = row.Cells[gridKey];

                        // メッセージ表示
                        string caption = validData.CAPTION;
                        // The limit is halved for the message, which states it in full-width
                        // characters: len 40 appears as 20.
                        string msg = String.Format("「{0}」の入力文字数が制限をこえました\n1～最大{1}文字（全角）までにしてください", caption, (len / 2));

                        ShowNotifyErrorMessage(msg);
                    }
                }
            }
            catch (Exception ex)
            {
                LoggerWrap.Warning(ex.Message, ex.StackTrace);
            }

            return rtnValue;
        }
        #endregion

        #region イベントハンドラ

        #region フォームイベント
        /// <summary>
        /// リサイズ
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        protected override void OnResize(object sender, EventArgs e)
        {
            // Same sizing as in SetupGrid, kept in step with pnlSubBody on every resize.
            ugdLeft.Height = pnlSubBody.Height - ___BOTTOM_SPACE_OFFSET;
            ugdLeft.Width = pnlSubBody.Width - (___GRID_LEFT_POSITION + ___RIGHT_SPACE_OFFSET);
        }
        #endregion

        #region ナビゲーションイベント
        /// <summary>
        /// 左ナビゲーションイベント "選択項目の変更"が起こったときに発生するイベントのハンドラ
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void OnLeftNaviChanged(object sender, EventArgs e)
        {
            // The event args are cast to NaviEventArgs without a check, so this handler expects
            // only navi events.
            var arg = (NaviEventArgs)e;

            // 検証(登録・更新の確認）
            this.Validate();
            // Validate runs before this, so unsaved edits are saved or dropped while the old
            // selection is still in _CurrentSettingValues.
            this.SetCurrentSettingValues();

            // データ再取得
            switch (arg.eventCommand)
            {
                // Grade and subject changes both rerun the full load-build-bind sequence; other
                // commands reach only the title update.
                case (int)LEFTNAVI_EVENT_TYPE.GAKUNEN_CHANGE:
                case (int)LEFTNAVI_EVENT_TYPE.KYOKA_CHANGE:
                    InitializeLoadData();
                    PreLoadData();
                    SetupGrid();
                    LoadGridData();
                    break;
            }
            // The title is redrawn for every command, from the items listed in _TitleInfoItems.
            base.UpdateTitle(this.TitleName, base.MakeTitleInfo(_TitleInfoItems));
        }

        /// <summary>
        /// 右ナビゲーションイベント
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void OnRightNaviChanged(object sender, EventArgs e)
        {
            // Every command, adding included, runs only when ugdLeft already has at least one row;
            // with an empty grid the user sees the error notice instead.
            var grid = ugdLeft;

            // 「カスタム」以外はグリッドコントロール操作対象外とする。
            if (0 < grid.Rows.Count)
            {
                switch (((NaviEventArgs)e).eventCommand)
                {
                    case (int)RIGHTNAVI_COMMON_EVENT_TYPE.GRID_ADD_NEW: // 行追加
                        ugdLeft_AddNewRow(sender, e);
                        break;

                    case (int)RIGHTNAVI_COMMON_EVENT_TYPE.GRID_DELETE: // 行削除
                        ugdLeft_DeleteRow(sender, e);
                        break;

                    case (int)RIGHTNAVI_COMMON_EVENT_TYPE.GRID_MOVE_UP: // 行上移動
                        ugdLeft_MoveUpRow(sender, e);
                        break;

                    case (int)RIGHTNAVI_COMMON_EVENT_TYPE.GRID_MOVE_DOWN: // 行下移動
                        ugdLeft_MoveDownRow(sender, e);
                        break;

                    // Asks for confirmation, then replaces the list with the logic's reset data
                    // (see _InitKantenHyokaData).
                    case (int)RIGHTNAVI_COMMON_EVENT_TYPE.INIT_VALUE: // 初期値に戻す
                        _InitKantenHyokaData();
                        break;
                }
            }
            else
            {
                ShowNotifyErrorMessage("自作の単元以外はこの操作は有効ではありません");
            }
        }

        /// <summary>
        /// 更新イベント
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void OnUpdateData(object sender, EventArgs e)
        {
            // Asks before saving when there are edits; with no edits it only reports that the data
            // is already registered.
            if (this.IsEdit == true)
            {
                if (ShowYesNoMessage("表示されている観点の設定を保存しますか？"))
                {
                    SaveData();
                }
            }
            else
            {
                ShowNotifyInformationMessage("既に登録済みです");
            }
        }

        #endregion
        #endregion

        #region グリッドイベント

        #region ▼▼▼▼▼制御ボタンコントロール・グリッド制御▼▼▼▼▼

        #region 基本値に戻す（左グリッド）
        /// <summary>
        /// 基本初期値に戻す（左グリッド）
        /// </summary>
        private void _InitKantenHyokaData()
        {
            try
            {
                bool isReturn = ShowYesNoMessage("初期値に戻します。登録の際、登録済みの学習の記録の情報は、\n項目情報等とともに削除されますがよろしいですか？");
                // On Yes the list is rebuilt with the last argument true, the grid rebuilt and
                // rebound, and IsEdit set; nothing is written until the user saves.
                if (isReturn)
                {
                    // 初期化
                    _userCustomKomokuData = SetteiGakusyuKantenLogic.GetCustomTypeDataXML(_xelmSettei, base.GetCacheOfKantenMaster, _CurrentSettingValues, true);
                    // 再度グリッドを作り直す
                    SetupGrid();
                    // グリッド描画
                    LoadGridData();

                    // 変更フラグオン
                    IsEdit = true;
                }
            }
            catch (Exception ex)
            {
                LoggerWrap.Error(ex.Message, ex.StackTrace);
                base.ShowExceptionMessage(ex);
            }
        }
        #endregion
        #region 行追加（左グリッド）

        /// <summary>
        /// 新規行追加（左グリッド）
        /// </summary>
        private void ugdLeft_AddNewRow(object sender, EventArgs e)
        {
            try
            {
                var grid = ugdLeft;

                // Example: 38 rows passes the cap of 40, while 40 rows goes to the "maximum
                // exceeded" notice.
                if (___MAX_CUSTOM_KOMOKU > grid.Rows.Count)
                {
                    // 空いているカスタム区分コード
                    var rtnCustomCD = 0;

                    // Always positive inside this branch, since the row count is below
                    // ___MAX_CUSTOM_KOMOKU here.
                    var emptyCustomCDCount = ___MAX_CUSTOM_KOMOKU - grid.Rows.Count;

                    // カスタム区分の空きナンバー
                    for (var count = ___START_CUSTOM_CD_NUMBER; count < ___MAX_CREATE_CUSTOM_ID; count++)
                    {
                        if (0 < emptyCustomCDCount)
                        {

                            // Takes the lowest code from 10 to 49 that no item in the shared list
                            // uses; with items coded 10, 11 and 13, the new row gets 12.
                            if (default(UserCustomKomokuData) == _userCustomKomokuData.FirstOrDefault(q => q.CUSTOM_TYPE_CD == count))
                            {
                                rtnCustomCD = count;
                                break;
                            }
                        }
                    }


                    // The code stays 0 only when every code from 10 to 49 is taken, because the
                    // search never assigns a value below 10.
                    if (0 == rtnCustomCD)
                    {
                        ShowNotifyErrorMessage(___BASE_NAME + "のＩＤを生成できませんでした");
                        return;
                    }

                    UserCustomKomokuData item = new UserCustomKomokuData();
                    item.NENDO = _CurrentSettingValues.Nendo;
                    item.GAKUNEN_CD = _CurrentSettingValues.GakunenCd;
                    item.KYOKA_CD = _CurrentSettingValues.TuutiKyokaCd;
                    item.CUSTOM_TYPE_CD = rtnCustomCD;
                    item.CUSTOM_TYPE_NAME = "新しい観点";
                    item.IS_USE = 1;
                    // New rows go to the end: with 5 rows the new item gets ORDERNO 6, with the
                    // year, grade and subject copied from the current selection.
                    item.ORDERNO = grid.Rows.Count + 1;
                    item.GAKKI_CD = 0;
                    // Adding through the binding source puts the item into _userCustomKomokuData
                    // and shows it as a new grid row.
                    _BindingSource.Add(item);

                    // 変更フラグオン
                    IsEdit = true;
                }
                else
                {
                    ShowNotifyErrorMessage("最大登録数を超えるため、行追加ができません");
                }
            }
            catch (Exception ex)
            {
                LoggerWrap.Error(ex.Message, ex.StackTrace);
                base.ShowExceptionMessage(ex);
            }
        }

        #endregion
        #region 行削除（左グリッド）
        /// <summary>
        /// 行削除（左グリッド）
        /// </summary>
        private void ugdLeft_DeleteRow(object sender, EventArgs e)
        {
            try
            {
                var grid = ugdLeft;

                string strDelCustomKomokuQuestion = ___MSG_DELETE_KANTE_HYOKA;
                if (0 < grid.Rows.Count)
                {
                    // Needs an active row, and only rows whose name cell is AllowEdit; the fixed
                    // rows that ugdLeft_InitializeRow disabled (codes below 10) fail this check.
                    if (!Object.Equals(grid.ActiveRow, null))
                    {
                        // 編集可能な観点のみ削除できる
                        if (grid.ActiveRow.Cells["CUSTOM_TYPE_NAME"].Activation == Activation.AllowEdit)
                        {
                            if (ShowYesNoMessage(strDelCustomKomokuQuestion))
                            {
                                // Index, ORDERNO and code are read before Delete, since the row is
                                // gone afterwards.
                                var row = grid.ActiveRow.Index;
                                var orderno = Convert.ToInt32(grid.ActiveRow.Cells["ORDERNO"].Value);

                                var deleteCustomCD = Convert.ToInt32(grid.ActiveRow.Cells["CUSTOM_TYPE_CD"].Value);

                                // 選択行削除
                                grid.ActiveRow.Delete();

                                // 削除した行が最終行だった場合は削除行の上に選択位置を移動する。削除した行が、空行だった場合もココを通るために条件を付けていない
                                if (grid.Rows.Count == row && 0 < grid.Rows.Count)
                                {
                                    // Keeps a selection after deleting the last row: with 5 rows
                                    // and index 4 deleted, the count becomes 4, equal to the saved
                                    // index, so row 3 is activated.
                                    grid.Rows[row - 1].Activate();
                                }

                                // スティーフ情報
                                _StuffRowData(grid, row, orderno, "0", "ORDERNO");

                                // ORDERNO割り振りセット
                                for (var i = 0; i < grid.Rows.Count; i++)
                                {
                                    // Rewrites every ORDERNO as 1..n in grid order, overwriting
                                    // the values _StuffRowData just wrote, so the stored order has
                                    // no gaps: deleting the second of four leaves 1, 2, 3.
                                    grid.Rows[i].Cells["ORDERNO"].Value = (i + 1);
                                }

                                // 変更フラグオン
                                IsEdit = true;
                            }
                        }
                        else
                        {
                            ShowNotifyErrorMessage("選択した" + ___BASE_NAME + "は削除することはできません");
                        }
                    }
                    else
                    {
                        ShowNotifyErrorMessage("観点の情報が選択されていません");
                    }
                }
                else
                {
                    ShowNotifyErrorMessage("登録されている行がないため、削除することは出来ません");
                }
            }
            catch (Exception ex)
            {
                LoggerWrap.Error(ex.Message, ex.StackTrace);
                base.ShowExceptionMessage(ex);
            }
        }
        #endregion
        #region 行移動 上（左グリッド）

        /// <summary>
        /// 行移動 上（左グリッド）
        /// </summary>
        private void ugdLeft_MoveUpRow(object sender, EventArgs e)
        {
            try
            {
                var grid = ugdLeft;

                //編集か行移動を判断する
                if (!Object.Equals(grid.ActiveRow, null))
                {
                    // 先頭行ではない
                    if (0 < grid.ActiveRow.Index)
                    {
                        // Swaps with the row above; index 0 is rejected, so the target index is
                        // never negative.
                        _SwapGridRowData(grid.ActiveRow.Index, grid.ActiveRow.Index - 1);

                        // 変更フラグオン
                        IsEdit = true;
                    }
                    else
                    {
                        ShowNotifyErrorMessage(___NOT_MOVEUP_ROW_MSG);
                    }
                }
                else
                {
                    ShowNotifyErrorMessage("観点が選択されていません");
                }
            }
            catch (Exception ex)
            {
                LoggerWrap.Error(ex.Message, ex.StackTrace);
                base.ShowExceptionMessage(ex);
            }
        }

        #endregion
        #region 行移動 下（右グリッド）

        /// <summary>
        /// 行移動 下（右グリッド）
        /// </summary>
        private void ugdRight_MoveDownRow(object sender, EventArgs e)
        {
            try
            {
                // Same steps as ugdLeft_MoveDownRow, with the active-row and bounds checks read
                // from ugdRight.
                var grid = ugdRight;

                //編集か行移動を判断する
                if (!Object.Equals(grid.ActiveRow, null))
                {
                    // 最終行ではない
                    if (grid.Rows.Count - 1 > grid.ActiveRow.Index)
                    {
                        _SwapGridRowData(grid.ActiveRow.Index, grid.ActiveRow.Index + 1);

                        // 変更フラグオン
                        IsEdit = true;
                    }
                    else
                    {
                        ShowNotifyErrorMessage(___NOT_MOVEDOWN_ROW_MSG);
                    }
                }
                else
                {
                    ShowNotifyErrorMessage("観点が選択されていません");
                }
            }
            catch (Exception ex)
            {
                LoggerWrap.Error(ex.Message, ex.StackTrace);
                base.ShowExceptionMessage(ex);
            }
        }

        #endregion
        #region 行移動 下（左グリッド）

        /// <summary>
        /// 行移動 下（左グリッド）
        /// </summary>
        private void ugdLeft_MoveDownRow(object sender, EventArgs e)
        {
            try
            {
                var grid = ugdLeft;

                //編集か行移動を判断する
                if (!Object.Equals(grid.ActiveRow, null))
                {
                    // 最終行ではない
                    if (grid.Rows.Count - 1 > grid.ActiveRow.Index)
                    {
                        // The row must not be the last: with 4 rows, only indices 0 to 2 can move
                        // down.
                        _SwapGridRowData(grid.ActiveRow.Index, grid.ActiveRow.Index + 1);

                        // 変更フラグオン
                        IsEdit = true;
                    }
                    else
                    {
                        ShowNotifyErrorMessage(___NOT_MOVEDOWN_ROW_MSG);
                    }
                }
                else
                {
                    ShowNotifyErrorMessage("観点が選択されていません");
                }
            }
            catch (Exception ex)
            {
                LoggerWrap.Error(ex.Message, ex.StackTrace);
                base.ShowExceptionMessage(ex);
            }
        }

        #endregion

        #endregion ▲▲▲▲▲ボタンコントロール・グリッド制御▲▲▲▲▲

        #region その他メソッド

        #region スティーフ情報
        /// <summary>
        /// 	指定した行からスティーフ情報形式にてProperty情報をセットする
        /// </summary>
        /// <param name="grid">対象グリッド</param>
        /// <param name="startRowIndex">スティーフ開始行</param>
        /// <param name="startNumber">スティーフ開始シリアルNO</param>
        /// <param name="format">ToString("n")情報</param>
        /// <param name="cellName">設定対象のセル名</param>
        private void _StuffRowData(UltraGrid grid, int startRowIndex, int startNumber, string format, string cellName)
        {
            try
            {
                // Writes numbers starting at startNumber into cellName for each row from
                // startRowIndex to the end, as ints when format is empty and as
                // count.ToString(format) strings otherwise.
                var count = startNumber;
                string buffer = string.Empty;

                // Example with format "0": startRowIndex 2 and startNumber 3 on a grid of 4 rows
                // set rows 2 and 3 to "3" and "4".
                for (var i = startRowIndex; i < grid.Rows.Count; i++)
                {
                    // フォーマットが無しならカウントアップ分をセット
                    if (Object.Equals(format, String.Empty))
                    {
                        // 数値シリアル
                        grid.Rows[i].Cells[cellName].Value = count;
                    }
                    else
                    {
                        // フォーマット有りのシリアル
                        buffer = count.ToString(format);
                        grid.Rows[i].Cells[cellName].Value = buffer;
                    }
                    count++;
                }
            }
            catch (Exception ex)
            {
                LoggerWrap.Error(ex.Message, ex.StackTrace);
                throw new ApplicationException("行削除後の繰り上げ処理に失敗しました。", ex);
            }
        }

        #endregion

        #region 任意の位置にある行を入れ替える(単元設定用)
        /// <summary>
        /// 任意の位置にある行を入れ替える
        /// </summary>
        private void _SwapGridRowData(int swapFromRowIndex, int swapToRowIndex)
        {
            try
            {
                var grid = ugdLeft;

                // The ORDERNO values are read by position before the move, so they can be put back
                // on the positions afterwards.
                var orderNoFrom = Convert.ToInt32(grid.Rows[swapFromRowIndex].Cells["ORDERNO"].Value);
                var orderNoTo = Convert.ToInt32(grid.Rows[swapToRowIndex].Cells["ORDERNO"].Value);

                // Moves the active row, not the row at swapFromRowIndex, so callers have to pass
                // the active row's index as swapFromRowIndex, as both ugdLeft move handlers do.
                grid.Rows.Move(grid.ActiveRow, swapToRowIndex);
                // Restores each position's original ORDERNO, so the numbers stay with positions
                // while the items trade places: rows A(1) and B(2), B moved up, end as B(1) and
                // A(2).
                grid.Rows[swapFromRowIndex].Cells["ORDERNO"].Value = orderNoFrom;
                grid.Rows[swapToRowIndex].Cells["ORDERNO"].Value = orderNoTo;
            }
            catch (Exception ex)
            {
                LoggerWrap.Error(ex.Message, ex.StackTrace);
                base.ShowExceptionMessage(ex);
            }
        }
        #endregion

        #endregion

        #region ugごとのイベント

        #region グリッド(コード)のイベント(ugdLeft)
        /// <summary>
        /// 削除の前に一定の処理を使用する
        /// </summary>
        /// <param name="sender">イベントを呼び出したコントロール</param>
        /// <param name="e">イベント時の引数</param>
        private void ugdLeft_BeforeRowsDeleted(object sender, BeforeRowsDeletedEventArgs e)
        {
            try
            {
                // ugdLeft_DeleteRow has already asked the user, so the grid's own delete prompt is
                // turned off.
                e.DisplayPromptMsg = false;
            }
            catch (ApplicationException ex)
            {
                LoggerWrap.Error(ex.Message, ex.StackTrace);
                //  警告ﾒｯｾｰｼﾞ表示
                base.ShowNotifyErrorMessage(ex.Message);
            }
            catch (Exception ex)
            {
                LoggerWrap.Error(ex.Message, ex.StackTrace);
                base.ShowExceptionMessage(ex);
            }
        }

        /// <summary>
        /// グリッドを初期化した直後に行われるイベント
        /// </summary>
        /// <param name="sender">イベントを呼び出したコントロール</param>
        /// <param name="e">イベント時の引数</param>
        private void ugdLeft_InitializeRow(object sender, InitializeRowEventArgs e)
        {
            // Runs only on a row's first initialization; rows with a null code are left editable.
            if (e.ReInitialize == false)
            {
                if (false == e.Row.Cells["CUSTOM_TYPE_CD"].Value.IsNullValue())
                {
                    var customCD = (int)(e.Row.Cells["CUSTOM_TYPE_CD"].Value);

                    // Codes below 10 mark fixed rows: their name cell is disabled and shaded grey,
                    // which also blocks ugdLeft_DeleteRow for them. Example: code 3 is locked,
                    // code 12 stays editable.
                    if (___START_CUSTOM_CD_NUMBER > customCD)
                    {
                        e.Row.Cells["CUSTOM_TYPE_NAME"].Activation = Activation.Disabled;
                        e.Row.Cells["CUSTOM_TYPE_NAME"].Appearance.BackColor = Color.LightGray;
                    }
                }
            }
        }
        #endregion

        #region 全共通イベント
        /// <summary>
        /// カーソル移動イベント
        /// 右に移動して、一番右に来たら、次の行の一番左に移動する
        /// 一番右、一番下に来たら、一番左上に移動する
        /// </summary>
        /// <param name="grid">対象グリッド</param>
        private void _MoveCursor(UltraGrid grid)
        {
            var colMin = 0;
            var rwMax = grid.Rows.Count - 1;
            var rwMin = 0;

            // 使用するカラムだけを抽出(非表示を除くと歯抜けでは使用出来ないので）
            var targetCols = base.GetColumnsCollectionArray(grid.DisplayLayout.Bands[0].Columns);
            // Leaves out label-only columns and keys starting with "HEAD_" before the range is
            // computed, so GetNextMoveCell moves only through data cells.
            var usedCols = targetCols.Where(q => q.RowLayoutColumnInfo.LabelPosition != LabelPosition.LabelOnly && q.Key.StartsWith("HEAD_") == false).ToArray();

            // Trailing hidden columns are then dropped from the range; the loop stops at index 1.
            // Example: 5 usable columns with the last two hidden move colMax from 4 to 2.
            var colMax = usedCols.Count() - 1;

            // 末尾の非表示列は飛ばす
            for (var i = colMax; 0 < i; i--)
            {
                if (usedCols[i].Hidden == false)
                {
                    break;
                }
                colMax -= 1;
            }

            // カーソル移動方向フラグを見る
            var cel = _CurrentSettingValues.CursorMove;

            // 右へ移動
            var activeCell = grid.ActiveCell;
            // The direction comes from the user setting CursorMove; the base helper chooses the
            // next cell within the given row and column bounds, and edit mode is entered on it.
            grid.ActiveCell = base.GetNextMoveCell(grid, colMin, rwMax, rwMin, colMax, cel);

            // 移動先のセルを編集可能状態にする
            grid.PerformAction(UltraGridAction.EnterEditMode, false, false);
        }
        #endregion

        #region アクティブセルの内容チェック
        /// <summary>
        /// アクティブセルの内容が正しいか確認
        /// </summary>
        /// <param name="cell"></param>
        /// <param name="targetValue">検証目的の文字列</param>
        /// <param name="isShowMsg">メッセージを表示するかどうか</param>
        /// <returns></returns>
        private bool _IsEffectiveGridActiveValue(UltraGridCell cell, string targetValue, bool isShowMsg)
        {
            bool rtnValue = true;

            try
            {
                var msg = "";
                // Only the KANITAI_HYOKA_NAME column, and only while its cell is activated, is
                // checked; every other cell counts as valid.
                if ((cell.Column.Key.Equals("KANITAI_HYOKA_NAME")) && (cell.Activated == true))
                {
                    // Valid when the length is at least 1 and below
                    // ___VALID_CUSTOM_KOMOKU_NAME_MAX_LENGTH: with the limit 20, lengths 1 to 19
                    // pass.
                    msg = (targetValue.Length < ___VALID_CUSTOM_KOMOKU_NAME_MAX_LENGTH && 0 < targetValue.Length) ? "" : "評価項目名は１-16文字以内で入力してください。";

                    if (msg != "")
                    {
                        rtnValue = false;
                    }
                }
            }
            catch (Exception ex)
            {
                LoggerWrap.Warning(ex.Message, ex.StackTrace);
            }

            return rtnValue;
        }

        #endregion アクティブセルの内容チェック

        #region 全グリッド共通
        /// <summary>
        /// グリッド上での前進移動処理(Enter/Tab）
        /// </summary>
        /// <param name="sender">イベントを呼び出したコントロール</param>
        /// <param name="e">イベント時の引数</param>
        private void ugd_KeyDown(object sender, KeyEventArgs e)
        {
            try
            {
                var grid = (UltraGrid)sender;

                switch (e.KeyData)
                {
                    // Tab from the last column of the last row, and Shift+Tab from column 0 of row
                    // 0, leave the grid for the next or previous control instead of wrapping.
                    case Keys.Tab:
                        // カレントセルを取得
                        var curCell = grid.ActiveCell;
                        if (curCell != null)
                        {
                            // グリッド最終列・最下行の取得
                            var colMax = grid.DisplayLayout.Bands[0].Columns.Count - 1;
                            var rwMax = grid.Rows.Count - 1;

                            // 列(横)が最後の場合にタブで移動。
                            if (curCell.Column.Index.Equals(colMax))
                            {
                                // 行(縦)の最後にいる場合に移動
                                if (curCell.Row.Index.Equals(rwMax))
                                {
                                    // Setting Handled stops the grid from also processing the Tab
                                    // itself.
                                    this.SelectNextControl(this.ActiveControl, true, true, true, true);
                                    e.Handled = true;
                                }
                            }
                        }
                        break;
                    case Keys.Tab | Keys.Shift:
                        var curCell2 = grid.ActiveCell;
                        if (curCell2 != null)
                        {
                            if (curCell2.Column.Index.Equals(0))
                            {
                                // 行(縦)の先頭にいる場合に移動
                                if (curCell2.Row.Index.Equals(0))
                                {
                                    this.SelectNextControl(this.ActiveControl, false, true, true, true);
                                    e.Handled = true;
                                }
                            }
                        }
                        break;
                }
                // Runs after the Tab handling for every key, so the base helper can still put the
                // cell into edit mode.
                base.CellActionEnterEditMode((UltraGrid)sender, e.Modifiers, e.KeyCode);

            }
            catch (Exception ex)
            {
                LoggerWrap.Error(ex.Message, ex.StackTrace);
            }
        }

        /// <summary>
        /// グリッドフォーカス入った時、選択セルが空の場合に、先頭セルにフォーカスを設定する。
        /// </summary>
        /// <param name="sender">イベントを呼び出したコントロール</param>
        /// <param name="e">イベント時の引数</param>
        private void ugd_Enter(object sender, EventArgs e)
        {
            try
            {
                var grid = (UltraGrid)sender;
                // 行がある場合かつ選択されているセルが無い場合
                if (0 < grid.Rows.Count && grid.ActiveCell == null)
                {
                    // Gives keyboard focus a starting cell: on entering a grid with rows and no
                    // active cell, the top-left cell is activated.
                    grid.ActiveCell = grid.Rows[0].Cells[0];
                }
            }
            catch (Exception ex)
            {
                LoggerWrap.Error(ex.Message, ex.StackTrace);
            }
        }

        /// <summary>
        /// グリッド上でのkeyが押されたタイミングで実行されるイベント
        /// 確定ｷｰ(\r)→ 入力値検証後、カーソル移動
        /// </summary>
        /// <param name="sender">イベントを呼び出したコントロール</param>
        /// <param name="e">イベント時の引数</param>
        private void ugd_KeyPress(object sender, KeyPressEventArgs e)
        {
            // Only Enter is handled. Underscores are removed from the text before the check, so
            // for example "ab_c" is checked as "abc"; a valid value moves the cursor, an invalid
            // one keeps the cell in editing.
            var grid = (UltraGrid)sender;

            // 確定ｷｰﾁｪｯｸ
            if (e.KeyChar == '\r')
            {
                try
                {
                    // nullチェック
                    if (grid.ActiveCell == null)
                    {
                        return;
                    }

                    // 入力値取得
                    var targerStr = grid.ActiveCell.Text.Replace("_", String.Empty);

                    // 入力値検証
                    if (true == _IsEffectiveGridActiveValue(grid.ActiveCell, targerStr, true))
                    {
                        // 移動
                        _MoveCursor(grid);
                    }
                    else
                    {
                        // エラーの場合は、現状の文字入力状態にさせる
                        grid.ActiveCell.Value = grid.ActiveCell.Value;
                        // Reassigning the value and selecting all leaves the text selected in the
                        // cell so it can be retyped.
                        grid.ActiveCell.SelectAll();
                    }
                }
                catch (Exception ex)
                {
                    LoggerWrap.Error(ex.Message, ex.StackTrace);
                    base.ShowExceptionMessage(ex);
                }
            }
        }
        #endregion

        #region グリッドのイベント

        #region コードグリッド(ugdLeft)
        /// <summary>
        /// 編集モードから抜ける前のイベント
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void ugdLeft_BeforeExitEditMode(object sender, BeforeExitEditModeEventArgs e)
        {
            var cancellingEditOperation = e.CancellingEditOperation;
        }

        /// <summary>
        /// 行が更新される前に実行される
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void ugdLeft_BeforeRowUpdate(object sender, CancelableRowEventArgs e)
        {
        }


        /// <summary>
        /// 観点グリッドのCell内容の変更修正(変更された場合、処理を行う)
        /// </summary>
        /// <param name="sender">イベントを呼び出したコントロール</param>
        /// <param name="e">イベント時の引数</param>
        private void ugdLeft_CellChange(object sender, CellEventArgs e)
        {

            // Name changes are length-checked with a message as the user types, but the edit is
            // not blocked; any cell change sets IsEdit, so leaving the screen prompts to save.
            if (e.Cell.Column.Key.StartsWith("CUSTOM_TYPE_NAME"))
            {
                // 文字の数の確認を行う
                _IsEffectiveInputLength((UltraGrid)sender, e.Cell.Row, e.Cell.Column.Key);
            }

            // 変更フラグオン
            IsEdit = true;
        }

        #endregion


        #endregion グリッドのイベント

        #endregion

        #endregion

        #region Windows フォーム デザイナで生成されたコード
        /// <summary>
        /// デザイナ サポートに必要なメソッドです。コードエディタで
        /// このメソッドの内容を変更しないでください。
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
        }

        /// <summary>
        /// 使用中のリソースをすべてクリーンアップします。
        /// </summary>
        /// <param name="disposing">マネージド リソースが破棄される場合 true、破棄されない場合は false です。</param>
        protected override void Dispose(bool disposing)
        {
            // Standard dispose pattern: the components container is released only on an explicit
            // dispose, then the base class disposes.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }


        #endregion
    }
}
