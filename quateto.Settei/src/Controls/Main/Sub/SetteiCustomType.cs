/*
 * Edits, for the grade chosen in the left navigation, a list of user-defined extra items that is
 * kept in an XML settings file, using one bound grid (ugdLeft). InitializeControl finds the XML
 * path and the current selection. InitializeLoadData parses the file into _userCustomKomokuData.
 * SetupGrid builds the columns, and LoadGridData binds that list through a BindingSource, so grid
 * edits, added rows and moved rows act on the list itself. Right-navigation commands add, delete,
 * reorder or reset rows and set IsEdit; saving checks each name's length, writes the list back
 * into _xelmSettei, saves the file and reloads it. Validate and OnLeftNaviChanged offer to save
 * pending edits before the selection changes, and _quatetoCache.IsValidate holds the last check
 * result.
 */
#region import_header
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Windows;
using System.Windows.Forms;
using System.Xml.Xsl;
using System.Xml.Linq;
using System.Xml.XPath;
using Infragistics.Win;
using Infragistics.Win.UltraWinGrid;
using Infragistics.Win.Misc;
using Infragistics.Win.UltraWinEditors;
using quateto.Common;
using quateto.Common.Controls;
using quateto.Common.Controls.Main;
using quateto.Common.Controls.Main.Navi;
using zaltaZo.Common.Utils;
using zaltaZo.Data.Enums;
using zaltaZo.Data.Entities;
using quateto.Settei.Logics;
using quateto.Settei.Controls.Main.Navi;
#endregion

namespace quateto.Settei.Controls.Main.Sub
{
    /// <summary>
    /// その他の項目画面設定クラス。
    /// </summary>
    public class SetteiCustomType : quateto.Common.Controls.Main.SubHasGridBase
    {
        # region////生成AP//////////

        #region -- 変数名 -------------------------------

        private const Char ___INDEX_DELIMITER = '_';
        /// <summary>
        /// Grid placement offsets shared by SetupGrid and OnResize: the grid sits at (4, 0) and is
        /// sized from pnlSubBody, so both places must keep the same formulas.
        /// </summary>
        private const Int32 ___GRID_LEFT_POSITION = 4;
        private const Int32 ___GRID_TOP_POSITION = 0;
        private const Int32 ___RIGHT_SPACE_OFFSET = 4;
        private const Int32 ___BOTTOM_SPACE_OFFSET = 1;
        /// <summary>
        /// Fallback byte limit for an item name, used when GetValidateValue has no entry for the
        /// column. _IsEffectiveGridActiveValue also uses it as an exclusive upper bound on
        /// character count.
        /// </summary>
        private const Int32 ___VALID_CUSTOM_KOMOKU_NAME_MAX_LENGTH = 20;
        /// <summary>
        /// Caps the number of grid rows that ugdLeft_AddNewRow will allow. It also bounds the range
        /// 1..40 that is searched for a free CUSTOM_TYPE_CD.
        /// </summary>
        private const Int32 ___MAX_CUSTOM_KOMOKU = 40;
        private const String ___BASE_NAME = "その他の項目";
        private const String ___NOT_MOVEUP_ROW_MSG = "上方向にその他の項目設定情報が存在しないため、行移動できません。";
        private const String ___NOT_MOVEDOWN_ROW_MSG = "下方向にその他の項目設定情報が存在しないため、行移動できません。";
        private const String ___MSG_DELETE_KANTE_HYOKA = "本当にこのその他の項目設定を削除してもよろしいですか？";
        /// <summary>
        /// Right navigation panel passed in by the constructor; InitializeRightNavi relabels and
        /// shows its grid buttons.
        /// </summary>
        protected RightNaviSettei _rightNavi;

        /// <summary>その他の項目IOリスト</summary>
        private List<UserCustomKomokuData> _userCustomKomokuData = new List<UserCustomKomokuData>();

        /// <summary>行動の記録設定ロジック</summary>
        private SetteiKodoTypeLogic SetteiKodoTypeLogic = new SetteiKodoTypeLogic(BLCLSID.SetteiKodoTypeLogic);

        /// <summary>その他の項目設定ロジック</summary>
        private SetteiCustomTypeLogic SetteiCustomTypeLogic = new SetteiCustomTypeLogic(BLCLSID.SetteiCustomTypeLogic);

        #endregion

        #region -- メソッド名 ---------------------------

        #endregion

        #region -- コンストラクタ -----------------------

        /// <summary>
        /// コンストラクタ。
        /// </summary>
        public SetteiCustomType(LeftNavi uctlLeftNavi, RightNaviSettei uctlRightNavi)
        {
            // Designer setup must run before the grid events are wired below.
            InitializeComponent();

            // Selects the CONFIG cache mode for this screen; the base class reads
            // _useCacheModeType.
            _useCacheModeType = CACHE_MODE_TYPE.CONFIG;
            IsUnderDevelopmentFunc = false;

            // TitleName is passed to UpdateTitle whenever the title is rebuilt in
            // InitializeControl and OnLeftNaviChanged.
            this.TitleName = "その他の項目の項目設定"; //コントロールのタイトル名
            this._leftNavi = uctlLeftNavi;
            this._rightNavi = uctlRightNavi;

            //個票所見設定はアプリケーションIDを0でセットする。
            this._rightNavi.subPageCode = 0;

            //コントロールのサイズ変更時にイベントを作成する
            this.Resize += new EventHandler(this.OnResize);

            //UpdateDataのイベントを登録し、画面データを更新する
            this.UpdateData += new EventHandler(this.OnUpdateData);

            //LeftNaviの要素が変更されたとき、画面データを更新するようにイベントを作成する
            this.LeftNaviChanged += new EventHandler(this.OnLeftNaviChanged);

            //RightNaviの要素が変更されたとき、表示しているデータを更新するようにイベントを作成する
            this.RightNaviChanged += new EventHandler(this.OnRightNaviChanged);


            // デリゲート作成
            this.ugdLeft.InitializeRow += new Infragistics.Win.UltraWinGrid.InitializeRowEventHandler(this.ugdLeft_InitializeRow);
            // グリッドにフォーカスが入ったときに使用する、イベントハンドラの作成
            this.ugdLeft.Enter += new System.EventHandler(this.ugd_Enter);
            // グリッドのセル移動後でイベントの作成
            this.ugdLeft.AfterCellActivate += new System.EventHandler(this.ugdLeft_AfterCellActivate);
            // コントロールにフォーカスが有る状態で、キーが押されたときに使用するイベントハンドラの作成
            this.ugdLeft.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.ugd_KeyPress);
            // KeyDown handles Tab and Shift+Tab at the grid edges and then hands every key to the
            // base edit-mode helper.
            this.ugdLeft.KeyDown += new System.Windows.Forms.KeyEventHandler(this.ugd_KeyDown);
            // グリッドにフォーカスが入ったときに使用するイベントハンドラの作成
            this.ugdLeft.Enter += new System.EventHandler(this.ugd_Enter);
            // UltraGridでこのイベントを使用して、入力の正しさをチェックします
            this.ugdLeft.BeforeExitEditMode += new Infragistics.Win.UltraWinGrid.BeforeExitEditModeEventHandler(this.ugdLeft_BeforeExitEditMode);
            // UltraGrid行を削除する前に発生します
            this.ugdLeft.BeforeRowsDeleted += new Infragistics.Win.UltraWinGrid.BeforeRowsDeletedEventHandler(this.ugdLeft_BeforeRowsDeleted);
            // グリッドデータ更新時処理
            this.ugdLeft.BeforeRowUpdate += new Infragistics.Win.UltraWinGrid.CancelableRowEventHandler(this.ugdLeft_BeforeRowUpdate);
            // UltraGridCellのValue属性に対して変更があった際に発生します
            this.ugdLeft.CellChange += new Infragistics.Win.UltraWinGrid.CellEventHandler(this.ugdLeft_CellChange);
        }
        /// <summary>
        /// コンストラクタ。
        /// </summary>
        public SetteiCustomType()
        {
        }

        /// <summary>
        /// コントロールの初期化を行います。
        /// </summary>
        public override void InitializeControl()
        {
            // Any failure here is logged and shown, and the control stays in whatever state was
            // reached.
            try
            {
                // _xmlPath must be set here, before InitializeLoadData and SaveData read or write
                // the file.
                _xmlPath = SetteiCustomTypeLogic.GetXMLPathOfHyokaItemSetting("setting_customtype.xml");
                // Hides the sub panel and undocks both grids so that SetupGrid and OnResize can
                // place ugdLeft by hand.
                this.pnlSubControl.Visible = false;
                this.ugdLeft.Dock = DockStyle.None;
                this.ugdRight.Dock = DockStyle.None;
                this.InterruptMode = false;

                // Title info items passed to MakeTitleInfo each time the title is rebuilt.
                this._TitleInfoItems = new int[] { 2 };
                
                // Refreshes _CurrentSettingValues (year, grade, cursor direction) before the title
                // is built from it.
                this.SetCurrentSettingValues();
                this.UpdateTitle(this.TitleName, this.MakeTitleInfo(_TitleInfoItems));
            }
            catch (Exception e)
            {
                // Errors are logged and then shown to the user rather than rethrown.
                LoggerWrap.Error(e.Message, e.StackTrace);
                ShowExceptionMessage(e);
            }
        }

        /// <summary>左ナビを初期化します。</summary>
        public override void InitializeLeftNavi()
        {
            // Skipped entirely when the screen is flagged as under development; the constructor
            // sets that flag to false.
            if (!base.IsUnderDevelopmentFunc)
            {
                // The navigation is changed only between suspendMode true and false, so the
                // visibility changes are applied as one batch.
                this._leftNavi.suspendMode = true;
                base.InitializeLeftNavi();
                // Only the grade selector is shown; class, subject, term, unit and
                // auto-calculation selectors are collapsed, because the data is keyed by grade.
                this._leftNavi.grdGakunen.Visibility = Visibility.Visible;
                this._leftNavi.grdClass.Visibility = Visibility.Collapsed; // 学年クラス
                this._leftNavi.grdKyoka.Visibility = Visibility.Collapsed; // 教科
                this._leftNavi.grdGakki.Visibility = Visibility.Collapsed; // 年間・学期
                this._leftNavi.grdTangen.Visibility = Visibility.Collapsed; // 単元
                this._leftNavi.grdJido.Visibility = Visibility.Collapsed; // 自動計算
                this._leftNavi.IsEnableGakunenListBox = true;
                this._leftNavi.HasNenkanGakkiListBox(false);
                this._leftNavi.suspendMode = false;
            }
        }

        ///<summary>右ナビを初期化します。</summary>
        public override void InitializeRightNavi()
        {
            // Same under-development guard as InitializeLeftNavi.
            if (!base.IsUnderDevelopmentFunc)
            {
                // Shows Save, Reset and the four grid buttons and relabels them for this screen,
                // all inside a suspendMode bracket.
                this._rightNavi.suspendMode = true;
                this._rightNavi.fncSave.Visibility = Visibility.Visible;
                //grid
                this._rightNavi.fncGridControl.Visibility = Visibility.Visible;
                // OnRightNaviChanged maps these buttons' commands to add, delete, move up and move
                // down.
                this._rightNavi.btnGridAddNew.Content = "その他の項目追加";
                this._rightNavi.btnGridDelete.Content = "その他の項目削除";
                this._rightNavi.btnGridMoveUp.Content = "▲その他の項目移動";
                this._rightNavi.btnGridMoveDown.Content = "▼その他の項目移動";
                this._rightNavi.btnInitializeValue.Visibility = Visibility.Visible;
                this._rightNavi.btnGridAddNew.Visibility = Visibility.Visible;
                this._rightNavi.btnGridDelete.Visibility = Visibility.Visible;
                this._rightNavi.btnGridMoveDown.Visibility = Visibility.Visible;
                this._rightNavi.btnGridMoveUp.Visibility = Visibility.Visible;
                this._rightNavi.suspendMode = false;
            }
        }

        /// <summary>
        /// コントロール初期化を行います。
        /// </summary>
        public override void InitialaizeClassControl()
        {
            // Order matters: InitializeControl sets _xmlPath and the current settings that the
            // navigation setup and the later data loading rely on.
            try
            {
                // Runs the control setup, then the left navigation, then the right navigation.
                this.InitializeControl();
                this.InitializeLeftNavi();
                this.InitializeRightNavi();
            }
            catch (Exception e)
            {
                LoggerWrap.Error(e.Message, e.StackTrace);
                this.ShowExceptionMessage(e);
            }
        }

        /// <summary>データ読み込み処理を行います。</summary>
        protected override void InitializeLoadData()
        {
            // Loads the raw XML first, then builds the row list from it for the current year and
            // grade.
            try
            {
                // Re-reads the file at _xmlPath, so any unsaved in-memory XML is replaced.
                _xelmSettei = SetteiCustomTypeLogic.GetSettingXML(_xmlPath);
                // The final argument false differs from the reset path, which passes true; the
                // default type list is given alongside the XML.
                _userCustomKomokuData = SetteiCustomTypeLogic.GetCustomTypeDataXML(
                    this._xelmSettei,
                    SetteiCustomTypeLogic.GetDefaultCustomTypeDataTypeList(),
                    this._CurrentSettingValues,
                    false);
            }
            catch (Exception e)
            {
                // On failure the previous list is kept, and the error is logged and shown.
                LoggerWrap.Error(e.Message, e.StackTrace);
                this.ShowExceptionMessage(e);
            }
        }

        /// <summary>グリッドを読み込む前にデータを読み込みます</summary>
        protected override void PreLoadData()
        {
        }

        #endregion

        #region -- セッテイグリッド固有 -----------------

        #region -- 変数名 -------------------------------

        //XMLファイル Path
        private string _xmlPath;
        //XMLファイル
        private XElement _xelmSettei;

        #endregion

        #region -- メソッド名 ---------------------------
        /// <summary>グリッドデータの初期化を行います。</summary>
        protected void InitializeGridData()
        {
        }

        #endregion
        #region -- イベント名 ---------------------------

        #endregion
        #region -- protected プロパティ -----------------

        /// <summary>データを表示するグリッド配列を返却する。(ReadOnly)</summary>
        protected override UltraGrid[] FormGrids
        {
            // A new array is built on each read; only ugdLeft is exposed to the base class, and
            // ugdRight is not included.
            get
            {
                // Contains only the left grid.
                return new UltraGrid[1] { this.ugdLeft };
            }
        }

        #endregion
        #region -- 内部バインド型定義 -------------------

        #endregion

        #region -- protected メソッド -------------------

        /// <summary>グリッドセッティングを行います。</summary>
        protected override void SetupGrid()
        {
            // Base setup runs first; the band is then rebuilt from scratch.
            base.SetupGrid();
            // Clearing DataSource detaches the old list before the columns are rebuilt;
            // LoadGridData binds again afterwards.
            this.ugdLeft.DataSource = null;                // データソースのクリア
            // The right grid is hidden on this screen.
            this.ugdRight.Visible = false;            // コード解説は非表示

            // スケール処理
            SetteiCustomTypeLogic.SetScaleOfGrid(this._CurrentSettingValues);
            // カラム使用有無処理
            SetteiCustomTypeLogic.SetIsUseColumnText(false);

            // バンド取得
            UltraGridBand bandLeft = ugdLeft.DisplayLayout.Bands[0]; //バンド0
            // レアアウトスタイル
            bandLeft.RowLayoutStyle = RowLayoutStyle.ColumnLayout;
            // 左側バンドをグリッドコントロールに貼り付け
            SetteiCustomTypeLogic.AddDataColumnLeft(bandLeft,null, false, false, _CurrentSettingValues);

            // グリッドコントロールの位置、サイズ調整
            ugdLeft.Left = ___GRID_LEFT_POSITION;
            // The size tracks the panel: for a 600×400 pnlSubBody the grid becomes 592 wide (600 −
            // 4×2) and 399 high (400 − 1).
            ugdLeft.Top = ___GRID_TOP_POSITION;
            // Same height formula as OnResize.
            ugdLeft.Height = this.pnlSubBody.Height - ___BOTTOM_SPACE_OFFSET;
            // The right offset is doubled, which leaves a margin of 4 on the left and 4 on the
            // right.
            ugdLeft.Width = this.pnlSubBody.Width - (___RIGHT_SPACE_OFFSET * 2);
            // 全角入力モードにする
            ugdLeft.ImeMode = ImeMode.On;
        }

        #region -- グリッド作成処理 ---------------------

        /// <summary>グリッドにデータを読み込みます。</summary>
        protected override bool LoadGridData()
        {
            // A new BindingSource wraps the current list each time, so a list replaced by a reload
            // or reset shows up only after this is called.
            try
            {
                // グリッドにバインド
                _BindingSource = new BindingSource(this._userCustomKomokuData, null);
                // From here on, grid edits and BindingSource.Add act on _userCustomKomokuData.
                this.ugdLeft.DataSource = this._BindingSource;
            }
            catch (Exception e)
            {
                // Binding failures are logged and rethrown wrapped in ApplicationException, so
                // callers must handle them.
                LoggerWrap.Error(e.Message, e.StackTrace);
                throw new ApplicationException("その他の項目の取得に失敗しました。",e);
            }
            // Returns true whenever binding did not throw.
            return true;
        }

        #endregion

        #region -- グリッド操作処理 ---------------------

        #region -- データ操作メソッド -------------------
        /// <summary>
        /// 保存処理を行います。
        /// </summary>
        protected override bool SaveData()
        {
            // Always passes true for messageDisp.
            return this.SaveData(true);
        }
        /// <summary>
        /// 保存処理を行います。
        /// </summary>
        /// <returns></returns>
        protected override bool SaveData(bool messageDisp)
        {
            // 保存できた場合にTrueがセットされます。
            bool saveFlag = false;

            // Returns true only when the XML file was written. A failed validation or an exception
            // before writing gives false. Exceptions while saving are logged as warnings and shown;
            // those from validation are only logged, so callers learn of them from the return value.
            try
            {
                // 入力値のチェックを行う
                if (this._ValidateSaveData())
                {
                    // Exceptions from PreSave, writing the XML or reloading are logged as warnings
                    // and shown to the user here.
                    try
                    {
                        // 保存処理前の共通処理を行う
                        // 　グリッドのアクティブセル移動
                        this.PreSave();

                        // 入力内容を設定XMLに反映する
                        SetteiCustomTypeLogic.SetCustomTypeDataXML(
                            this._xelmSettei,
                            this._userCustomKomokuData,
                            this._CurrentSettingValues);

                        // XMLファイルを出力し、入力に基づいた項目画面設定XMLに置き換える
                        try
                        {
                            // saveFlag comes only from SaveXmlData; the reload below runs only
                            // when it is true.
                            saveFlag = this.SaveXmlData(
                                this._xelmSettei,
                                this._xmlPath);
                        }
                        catch (Exception err)
                        {
                            // Logged here and rethrown to the inner catch, which logs it again and
                            // shows it.
                            LoggerWrap.Error(err.Message, err.StackTrace);
                            // Rethrown to the enclosing catch.
                            throw err;
                        }

                        // 保存後の再表示処理
                        // XMLの再読み込みを行う
                        if (saveFlag)
                        {
                            // Rebuilds the list from the XML that was just saved, with the same
                            // arguments as a normal load.
                            this._userCustomKomokuData = SetteiCustomTypeLogic.GetCustomTypeDataXML(
                                this._xelmSettei,
                                SetteiCustomTypeLogic.GetDefaultCustomTypeDataTypeList(),
                                this._CurrentSettingValues,
                                false);

                            // Then re-reads the file from disk, replacing the list again, and
                            // rebinds it to the grid.
                            this.InitializeLoadData();
                            // Rebinds so the grid shows the reloaded list.
                            this.LoadGridData();
                        }
                    }
                    catch (Exception e)
                    {
                        LoggerWrap.Warning(e.Message, e.StackTrace);
                        this.ShowExceptionMessage(e);
                    }
                }
            }
            catch (Exception e)
            {
                // Exceptions from _ValidateSaveData arrive here: they are logged but not shown,
                // and saveFlag stays false.
                LoggerWrap.Warning(e.Message, e.StackTrace);
            }

            // True only when the XML file was written.
            return saveFlag;
        }

        /// <summary>保存処理前の共通処理を行います。</summary>
        public void PreSave()
        {
            // Clearing the active cell takes the grid out of the cell, ending any cell editing
            // before the list is written to XML.
            try
            {
                // A failure here is only logged; the save continues.
                this.ugdLeft.ActiveCell = null;
            }
            catch (Exception e)
            {
                // Logged as a warning; the save continues.
                LoggerWrap.Warning(e.Message, e.StackTrace);
            }
        }

        #endregion

        /// <summary>
        /// コントロールのイベントプロパティをチェックして、
        /// コントロールからフォーカスが離れるときに実行される検証結果を通知します。
        /// </summary>
        public override bool Validate()
        {
            // Only acts when IsEdit is set; with no pending edits it just returns true.
            try
            {
                // 他のコントロールに移る場合
                // 編集モードの場合は値の検査を行う
                if (this.IsEdit)
                {
                    // On Yes, SaveData runs its own checks; on No, the edits are dropped from
                    // consideration by clearing IsEdit.
                    if (this.ShowYesNoMessage("データが変更されております。保存しますか？"))
                    {
                        // 入力チェックは呼ばれた先で行う
                        if (!this.SaveData(false))
                        {
                            // Marks the cache invalid when the save failed or the check failed.
                            this._quatetoCache.IsValidate = false;
                        }
                    }
                    else
                    {
                        // セットされていた値をクリア
                        this._quatetoCache.IsValidate = true;
                        // Clearing IsEdit means OnUpdateData will report the data as already
                        // saved.
                        this.IsEdit = false;
                    }
                }

                // Returns true on every path that does not throw. A failed save marks the cache
                // invalid, so leaving the screen is blocked then.
                return true;
            }
            catch (Exception e)
            {
                // Unlike most handlers here, errors are logged and rethrown to the caller.
                LoggerWrap.Error(e.Message, e.StackTrace);
                // Rethrown to the caller.
                throw;
            }
        }
        #endregion

        /// <summary>グリッドの保存前処理を行います。</summary>
        private bool _ValidateSaveData()
        {
            // デフォルトでチェックはOKにしておく
            bool flag = true;

            // Stops at the first row whose CUSTOM_TYPE_NAME fails. That cell is then focused in
            // edit mode with its text selected, and a message has already been shown by
            // _IsEffectiveInputLength.
            try
            {
                // 項目画面設定のデータ（その他の項目名の有効桁数のみチェックしている。）
                UltraGrid grid = this.ugdLeft;

                // グリッドオブジェクトのデータ行のコレクションをループ
                foreach (UltraGridRow row in grid.Rows)
                {
                    // 有効桁数チェック
                    // その他の項目名「CUSTOM_TYPE_NAME」の有効桁数をチェックする
                    if (!this._IsEffectiveInputLength(grid, row, "CUSTOM_TYPE_NAME"))
                    {
                        // アクティブ行の更新
                        grid.ActiveRow = row;
                        // アクティブセルの更新
                        grid.ActiveCell = row.Cells["CUSTOM_TYPE_NAME"];
                        // 指定したアクションを実行します。
                        grid.PerformAction(UltraGridAction.EnterEditMode);
                        // テキスト選択
                        grid.ActiveCell.SelectAll();

                        // Marks the check as failed.
                        flag = false;

                        // Later rows are not checked after the first failure.
                        break;
                    }
                }
            }
            catch (Exception e)
            {
                // Any exception is logged and rethrown wrapped, with the message for a
                // pre-registration check failure.
                LoggerWrap.Error(e.Message, e.StackTrace);
                // Rethrown wrapped in ApplicationException.
                throw new ApplicationException("登録前ﾁｪｯｸで例外が発生しました。",e);
            }
            finally
            {
                // Runs on every exit, so IsValidate always mirrors flag; if an exception is thrown
                // before any failure, it is set to true.
                this._quatetoCache.IsValidate = flag;
            }

            // True when every row passed.
            return flag;
        }

        /// <summary>グリッドの値の有効桁数チェックを行います。</summary>
        private bool _IsEffectiveInputLength(UltraGrid grid, UltraGridRow row, string gridKey)
        {
            // Defaults to showing the error message.
            return this._IsEffectiveInputLength(grid, row, gridKey, true);
        }

        /// <summary>グリッドの値の有効桁数チェックを行います。</summary>
        private bool _IsEffectiveInputLength(UltraGrid grid, UltraGridRow row, string gridKey, bool isShowMs)
        {
            // Starts true; only a failed length check sets it false. An exception (for example
            // VALUE not parsing as an integer) is logged and leaves it true.
            bool flag = true;

            try
            {
                // The validation entry, when present, supplies both the byte limit (VALUE) and the
                // caption for the message (CAPTION).
                ValidateData validData = SetteiCustomTypeLogic.GetValidateValue(gridKey);
                // Falls back to 20 bytes when there is no entry for the column.
                int inputValueByteLength = (validData != null ? Int32.Parse(validData.VALUE) : ___VALID_CUSTOM_KOMOKU_NAME_MAX_LENGTH);

                // 入力文字数を取得（半角を考慮した文字数に変換）
                // 入力値のバイト数が規定のバイト数内に収まっているか確認する
                if (!this.CheckByteLengthAndEmpty(row.Cells[gridKey].Text.Trim(), inputValueByteLength))
                {
                    // Marks the value as too long or empty.
                    flag = false;

                    // When messages are on, the failing cell is activated before the dialog
                    // appears.
                    if (isShowMs)
                    {
                        // セルのテキスト選択
                        row.Cells[gridKey].Activate();
                        // アクティブ行の更新
                        grid.ActiveRow = row;
                        // アクティブセルの更新
                        grid.ActiveCell = row.Cells[gridKey];

                        // 値のチェックに失敗したカラムのテキストを取得し、ダイアログ用テキストをセットする
                        string gridHeadTitle = validData != null ? validData.CAPTION : row.Cells[gridKey].Column.Header.Caption;

                        // エラーメッセージ
                        string strError = string.Format(
                            "「{0}」の入力文字数が制限をこえました\n1～最大{1}文字（全角）までにしてください",
                            gridHeadTitle,
                            (inputValueByteLength / 2));

                        // The limit is shown in full-width characters as bytes divided by 2: with
                        // the default 20 bytes the message says up to 10 characters.
                        this.ShowNotifyErrorMessage(strError);
                    }
                }
            }
            catch (Exception e)
            {
                // Failures are logged as warnings and the value is treated as valid.
                LoggerWrap.Warning(e.Message, e.StackTrace);
            }

            // True unless the byte-length check failed.
            return flag;
        }

        #region -- イベント ------------------------
        /// <summary>
        /// コントロールのリサイズイベントを行います。
        /// </summary>
        /// <param name="sender">リサイズイベントのオブジェクト</param>
        /// <param name="e">リサイズイベントのアクション</param>
        protected override void OnResize(object sender, EventArgs e)
        {
            // サイズ変更に伴って表示をきれいにする
            this.ugdLeft.Height = this.pnlSubBody.Height - ___BOTTOM_SPACE_OFFSET;
            // Only the size is updated; Left and Top stay as SetupGrid set them.
            this.ugdLeft.Width = this.pnlSubBody.Width - (___RIGHT_SPACE_OFFSET * 2);

        }
        /// <summary>
        /// 左ナビが変更されたイベントを行います。
        /// </summary>
        /// <param name="sender">オブジェクト</param>
        /// <param name="e">イベント</param>
        private void OnLeftNaviChanged(Object sender, EventArgs e)
        {
            // Assumes the event arguments are NaviEventArgs; any other type would throw here.
            NaviEventArgs naviEventArgs = (NaviEventArgs)e;
            // 選択結果の内容チェック
            this.Validate();
            //現在選択している内容を最新の状態にする
            this.SetCurrentSettingValues();

            // Validate runs first so edits for the old selection can be saved before
            // SetCurrentSettingValues moves to the new one. Only a grade change reloads the grid;
            // the title is rebuilt for every command.
            switch (naviEventArgs.eventCommand)
            {
                // Reload order: read the XML, run the pre-load hook, rebuild the columns (which
                // clears DataSource), then bind the new list.
                case (int)LEFTNAVI_EVENT_TYPE.GAKUNEN_CHANGE:
                    //コントロールの初期化
                    this.InitializeLoadData();
                    //グリッドの初期化
                    this.PreLoadData();
                    // Rebuilds the columns, which also clears the old DataSource.
                    this.SetupGrid();
                    // Binds the newly loaded list.
                    this.LoadGridData();
                    // Other commands only refresh the title below.
                    break;
            }

            //タイトル作り処理をコールして画面上部に表示する
            this.UpdateTitle(this.TitleName, this.MakeTitleInfo(_TitleInfoItems));
        }

        /// <summary>
        /// 右ナビが変更されたイベントを行います。
        /// </summary>
        /// <param name="sender">オブジェクト</param>
        /// <param name="e">イベント</param>
        private void OnRightNaviChanged(Object sender, EventArgs e)
        {
            // The commands allowed depend on whether the grid has any rows.
            UltraGrid grid = this.ugdLeft;

            // With rows present, all five commands are dispatched.
            if (0 < grid.Rows.Count)
            {
                // Unknown commands are ignored in this branch.
                switch (((NaviEventArgs)e).eventCommand)
                {
                    // Adds a row through the BindingSource.
                    case (int)RIGHTNAVI_COMMON_EVENT_TYPE.GRID_ADD_NEW:
                        // Adds a row, subject to the 40-row limit.
                        this.ugdLeft_AddNewRow(sender, e);
                        break;

                    // Deletes the active row after confirmation.
                    case (int)RIGHTNAVI_COMMON_EVENT_TYPE.GRID_DELETE:
                        // Deletes the active row after confirmation.
                        this.ugdLeft_DeleteRow(sender, e);
                        break;

                    // Moves the active row up one place.
                    case (int)RIGHTNAVI_COMMON_EVENT_TYPE.GRID_MOVE_UP:
                        // Moves the active row up one place.
                        this.ugdLeft_MoveUpRow(sender, e);
                        break;

                    // Moves the active row down one place.
                    case (int)RIGHTNAVI_COMMON_EVENT_TYPE.GRID_MOVE_DOWN:
                        // Moves the active row down one place.
                        this.ugdLeft_MoveDownRow(sender, e);
                        break;

                    // Resets the list to its initial values after confirmation.
                    case (int)RIGHTNAVI_COMMON_EVENT_TYPE.INIT_VALUE:
                        // Resets the list after confirmation.
                        this._InitKantenHyokaData();
                        break;
                }
            }
            else
            {
                // With an empty grid, only add and reset are allowed; delete and the moves fall to
                // default.
                switch (((NaviEventArgs)e).eventCommand)
                {
                    // Adding a row is still allowed when the grid is empty.
                    case (int)RIGHTNAVI_COMMON_EVENT_TYPE.GRID_ADD_NEW:
                        // Adds the first row.
                        this.ugdLeft_AddNewRow(sender, e);
                        break;

                    // Resetting is still allowed when the grid is empty.
                    case (int)RIGHTNAVI_COMMON_EVENT_TYPE.INIT_VALUE:
                        // Resets the list after confirmation.
                        this._InitKantenHyokaData();
                        break;

                    // Any other command, including delete and move, gets this message.
                    default:
                        // Tells the user there are no registered items to act on.
                        this.ShowNotifyErrorMessage("登録されている項目が無いため操作は無効です");
                        break;
                }
            }
        }

        /// <summary>
        /// 更新確認を行う
        /// </summary>
        /// <param name="sender">オブジェクト</param>
        /// <param name="e">イベント</param>
        void OnUpdateData(object sender, EventArgs e)
        {
            // Save prompt shown only when there are pending edits.
            string saveMessage = "表示されているその他の項目の設定を保存しますか？";
            // With pending edits, the user is asked and SaveData() runs with messages; otherwise
            // an "already registered" notice is shown.
            if (this.IsEdit)
            {
                // Saves only when the user answers Yes.
                if (this.ShowYesNoMessage(saveMessage))
                {
                    // Saves with messages on.
                    this.SaveData();
                }
            }
            else
            {
                // Shown when there are no pending edits.
                this.ShowNotifyInformationMessage("既に登録済みです");
            }
        }

        /// <summary>
        /// その他の項目初期値戻しボタン押下処理を行う。
        /// </summary>
        private void _InitKantenHyokaData()
        {
            // Nothing is written to the file here; IsEdit is set so the reset list still has to be
            // saved.
            try
            {
                // 確認メッセージ表示
                bool isOk = this.ShowYesNoMessage("初期値に戻します。登録の際、登録済みの通知表入力のその他の項目情報は、" 
                                                 + "\n" 
                                                 + "その他の項目の項目情報等とともに削除されますがよろしいですか？");

                // Runs only when the user confirms the reset.
                if (isOk)
                {
                    // The same call as a normal load, but with the final argument true; the result
                    // replaces the in-memory list.
                    this._userCustomKomokuData = SetteiCustomTypeLogic.GetCustomTypeDataXML(
                        this._xelmSettei,
                        SetteiCustomTypeLogic.GetDefaultCustomTypeDataTypeList(),
                        this._CurrentSettingValues,
                        true);

                    // The columns are rebuilt and the new list bound, because the list object was
                    // replaced.
                    this.SetupGrid();
                    // Binds the reset list.
                    this.LoadGridData();

                    // 編集状態
                    this.IsEdit = true;
                }
            }
            catch (Exception e)
            {
                // Errors are logged and shown to the user.
                LoggerWrap.Error(e.Message, e.StackTrace);
                this.ShowExceptionMessage(e);
            }
        }

        /// <summary>
        /// グリッドの行を新規追加します。
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void ugdLeft_AddNewRow(object sender, System.EventArgs e)
        {
            // Adds at most 40 rows. The new code is the smallest CUSTOM_TYPE_CD from 1 to 40 not
            // found in _userCustomKomokuData: with codes 1, 2 and 4 in use, i = 1 and 2 are found,
            // i = 3 is not, so the new row gets 3.
            try
            {
                // Works on the left grid.
                UltraGrid grid = this.ugdLeft;

                // Row count must be below 40 for a row to be added.
                if (___MAX_CUSTOM_KOMOKU > grid.Rows.Count)
                {
                    // 0 means no free code was found; codes start at 1.
                    int userCustomCd = 0;

                    //採番処理(40種類のユーザー定義コードの内、使われていないユーザー定義コードを設定する)
                    for (int i = 1; i <= ___MAX_CUSTOM_KOMOKU; i++)
                    {
                        // Searches the bound list, not the grid, so rows added earlier through the
                        // BindingSource are counted.
                        UserCustomKomokuData tmpData = this._userCustomKomokuData.FirstOrDefault(q => q.CUSTOM_TYPE_CD == i);

                        // The first free code is taken.
                        if (tmpData == null)
                        {
                            // Records the free code.
                            userCustomCd = i;
                            // Stops at the first free code.
                            break;
                        }
                    }

                    // Reached only when every code from 1 to 40 is already in the list.
                    if (userCustomCd == 0)
                    {
                        // Reports that no ID could be generated.
                        this.ShowNotifyErrorMessage(String.Format("{0}のＩＤを生成できませんでした",___BASE_NAME));
                        // Leaves without adding a row.
                        return;
                    }

                    // その他の項目情報変数（UserCustomKomokuData）に新規行追加
                    UserCustomKomokuData newData = new UserCustomKomokuData();

                    // The new row takes year and grade from the current selection.
                    newData.NENDO = this._CurrentSettingValues.Nendo;
                    // Grade from the current selection.
                    newData.GAKUNEN_CD = this._CurrentSettingValues.GakunenCd;
                    // The free code found above.
                    newData.CUSTOM_TYPE_CD = userCustomCd;
                    // Default name for a new item.
                    newData.CUSTOM_TYPE_NAME = "新しいその他の項目";
                    // New items start with IS_USE set to 1.
                    newData.IS_USE = 1;
                    // ORDERNO puts the new row last: with 3 rows it gets 4.
                    newData.ORDERNO = grid.Rows.Count + 1;

                    // Adding through the BindingSource updates both the list and the grid.
                    this._BindingSource.Add(newData);

                    // 編集状態
                    this.IsEdit = true;
                }
                else
                {
                    // Shown when 40 rows already exist.
                    this.ShowNotifyErrorMessage("最大登録数を超えるため、行追加ができません");
                }
            }
            catch (Exception ex)
            {
                // Errors are logged and shown to the user.
                LoggerWrap.Error(ex.Message, ex.StackTrace);
                this.ShowExceptionMessage(ex);
            }
        }

        /// <summary>
        /// グリッドの行を削除します。
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void ugdLeft_DeleteRow(object sender, System.EventArgs e)
        {
            // Deletes the active row after confirmation, keeps a nearby row active, then renumbers
            // ORDERNO.
            try
            {
                // Works on the left grid.
                UltraGrid grid = this.ugdLeft;
                // Confirmation text shown before deleting.
                string msg = ___MSG_DELETE_KANTE_HYOKA;

                // Refuses when the grid is empty.
                if (0 < grid.Rows.Count)
                {
                    // Refuses when no row is active.
                    if (!object.Equals(grid.ActiveRow, null))
                    {
                        // Proceeds only when the user confirms.
                        if (this.ShowYesNoMessage(msg))
                        {
                            // Index and ORDERNO are read before Delete, because the row is gone
                            // afterwards.
                            int rowInx = grid.ActiveRow.Index;
                            // ORDERNO of the row being deleted.
                            int chgOrderNo = Convert.ToInt32(grid.ActiveRow.Cells["ORDERNO"].Value);
                            // Code of the row being deleted.
                            int inactiveCustomCd = Convert.ToInt32(grid.ActiveRow.Cells["CUSTOM_TYPE_CD"].Value);

                            // アクティブ行の削除
                            grid.ActiveRow.Delete();

                            // If the last row was deleted (index now equals the count) and rows
                            // remain, the row above becomes active. Example: 3 rows, delete index
                            // 2 → 2 rows, so row 1 is activated.
                            if ((grid.Rows.Count == rowInx) && (0 < grid.Rows.Count))
                            {
                                // アクティブ行に一つ前の行を書く
                                grid.Rows[rowInx - 1].Activate();
                            }

                            #region ---- 番号の再構築 -------------------
                            // 行削除の場合繰り上げ処理
                            this._StuffRowData(grid, rowInx, chgOrderNo, "0", "ORDERNO");
                            // From the deleted index on, _StuffRowData writes numbers from
                            // chgOrderNo as "0"-formatted strings; this loop then sets every row
                            // to integers 1..n. Example: ORDERNO 1, 2, 3, delete the second → rows
                            // become 1, 2.
                            for (int i = 0; i < grid.Rows.Count; i++)
                            {
                                // 番号を１から順に番号を振りなおす
                                grid.Rows[i].Cells["ORDERNO"].Value = (i + 1);
                            }
                            #endregion ----------------------------------

                            // 編集状態
                            this.IsEdit = true;
                        }
                    }
                    else
                    {
                        // Shown when no row is selected.
                        this.ShowNotifyErrorMessage("その他の項目の情報が選択されていません");
                    }
                }
                else
                {
                    // Shown when there are no rows to delete.
                    this.ShowNotifyErrorMessage("登録されている行がないため、削除することは出来ません");
                }
            }
            catch (Exception ex)
            {
                // Errors are logged and shown to the user.
                LoggerWrap.Error(ex.Message, ex.StackTrace);
                this.ShowExceptionMessage(ex);
            }
        }

        /// <summary>
        /// グリッドの行を上方向に移動させます。
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void ugdLeft_MoveUpRow(object sender, System.EventArgs e)
        {
            // Swaps the active row with the one above it.
            try
            {
                // Works on the left grid.
                UltraGrid grid = this.ugdLeft;

                // Requires an active row.
                if (!object.Equals(grid.ActiveRow, null))
                {
                    // The top row (index 0) cannot move up.
                    if (0 < grid.ActiveRow.Index)
                    {
                        // Moves the active row from its index to the index above.
                        this._SwapGridRowData(grid.ActiveRow.Index, grid.ActiveRow.Index - 1);

                        // 編集状態
                        this.IsEdit = true;
                    }
                    else
                    {
                        // Shown for the top row.
                        this.ShowNotifyErrorMessage(___NOT_MOVEUP_ROW_MSG);
                    }
                }
                else
                {
                    // Shown when no row is selected.
                    this.ShowNotifyErrorMessage("その他の項目が選択されていません");
                }
            }
            catch (Exception ex)
            {
                // Errors are logged and shown to the user.
                LoggerWrap.Error(ex.Message, ex.StackTrace);
                this.ShowExceptionMessage(ex);
            }
        }

        /// <summary>
        /// グリッドの行を下方向に移動させます。
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void ugdRight_MoveDownRow(object sender, System.EventArgs e)
        {
            // Works like ugdLeft_MoveDownRow but reads the row index and count from ugdRight;
            // OnRightNaviChanged calls ugdLeft_MoveDownRow.
            try
            {
                // Reads ugdRight.
                UltraGrid grid = this.ugdRight;

                // Requires an active row.
                if (!object.Equals(grid.ActiveRow, null))
                {
                    // The last row cannot move down.
                    if ((grid.Rows.Count - 1) > grid.ActiveRow.Index)
                    {
                        // Moves the row down one place.
                        this._SwapGridRowData(grid.ActiveRow.Index, grid.ActiveRow.Index + 1);

                        // 編集状態
                        this.IsEdit = true;
                    }
                    else
                    {
                        // Shown for the last row.
                        this.ShowNotifyErrorMessage(___NOT_MOVEDOWN_ROW_MSG);
                    }
                }
                else
                {
                    // Shown when no row is selected.
                    this.ShowNotifyErrorMessage("その他の項目が選択されていません");
                }
            }
            catch (Exception ex)
            {
                // Errors are logged and shown to the user.
                LoggerWrap.Error(ex.Message, ex.StackTrace);
                this.ShowExceptionMessage(ex);
            }
        }

        /// <summary>
        /// グリッドの行を下方向に移動させます。
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void ugdLeft_MoveDownRow(object sender, System.EventArgs e)
        {
            // Swaps the active row with the one below it.
            try
            {
                // Works on the left grid.
                UltraGrid grid = this.ugdLeft;

                // Requires an active row.
                if (!object.Equals(grid.ActiveRow, null))
                {
                    // Only rows above the last one can move down: with 5 rows, indexes 0 to 3
                    // qualify.
                    if ((grid.Rows.Count - 1) > grid.ActiveRow.Index)
                    {
                        // Moves the row down one place.
                        this._SwapGridRowData(grid.ActiveRow.Index, grid.ActiveRow.Index + 1);

                        // 編集状態
                        this.IsEdit = true;
                    }
                    else
                    {
                        // Shown for the last row.
                        this.ShowNotifyErrorMessage(___NOT_MOVEDOWN_ROW_MSG);
                    }
                }
                else
                {
                    // Shown when no row is selected.
                    this.ShowNotifyErrorMessage("その他の項目が選択されていません");
                }
            }
            catch (Exception ex)
            {
                // Errors are logged and shown to the user.
                LoggerWrap.Error(ex.Message, ex.StackTrace);
                this.ShowExceptionMessage(ex);
            }
        }

        /// <summary>指定された行インデックスから、指定された桁数で指定された列に番号をふる</summary>
        private void _StuffRowData(
            UltraGrid grid,
            int startRowIndex,
            int startNumber,
            string format,
            string cellName)
        {
            // Writes consecutive numbers from startNumber into cellName for each row from
            // startRowIndex to the end. An empty format stores ints; any other format stores
            // number.ToString(format) strings.
            try
            {
                // The first row written gets startNumber.
                int number = startNumber;
                // Holds the formatted number.
                string formatedNum = string.Empty;

                // 指定された行から、繰り上げ実行
                for (int i = startRowIndex; i < grid.Rows.Count; i++)
                {
                    // An empty format stores the int itself.
                    if (Equals(format, String.Empty))
                    {
                        // Stores the raw number.
                        grid.Rows[i].Cells[cellName].Value = number;
                    }
                    else
                    {
                        // A non-empty format converts the number to a string first.
                        formatedNum = number.ToString(format);

                        // グリッドに反映
                        grid.Rows[i].Cells[cellName].Value = formatedNum;
                    }

                    // Each following row gets the next number.
                    number++;
                }
            }
            catch (Exception e)
            {
                // Wrapped and rethrown, so the delete handler shows the error.
                LoggerWrap.Error(e.Message, e.StackTrace);
                // Rethrown wrapped in ApplicationException.
                throw new ApplicationException("行削除後の繰り上げ処理に失敗しました。", e);
            }
        }

        /// <summary>上下移動が行われた際、メモリおよびグリッド上のオブジェクトを変更する</summary>
        private void _SwapGridRowData(int swapFromRowIndex, int swapToRowIndex)
        {
            // Moves grid.ActiveRow (not the row at swapFromRowIndex) to swapToRowIndex, so callers
            // must pass the active row's own index as the source.
            try
            {
                // Works on the left grid.
                UltraGrid grid = this.ugdLeft;
                // 扱いやすいよう振り替え処理の要素を変数に入れる
                int fromOrderNo = Convert.ToInt32(grid.Rows[swapFromRowIndex].Cells["ORDERNO"].Value);
                // Both ORDERNO values are read before the move, while they still belong to their
                // positions.
                int toOrderNo = Convert.ToInt32(grid.Rows[swapToRowIndex].Cells["ORDERNO"].Value);

                // グリッドの交換対象行を移動させる
                grid.Rows.Move(grid.ActiveRow, swapToRowIndex);

                // グリッドのセルを振りなおす（（この処理部分だけでメモリ上にも反映されるため）
                grid.Rows[swapFromRowIndex].Cells["ORDERNO"].Value = fromOrderNo;
                // The saved numbers are written back by position, so ORDERNO follows the row's
                // place. Example: A(1), B(2), B active moving up: B goes to index 0, index 1 (A)
                // gets 2, index 0 (B) gets 1.
                grid.Rows[swapToRowIndex].Cells["ORDERNO"].Value = toOrderNo;
            }
            catch (Exception e)
            {
                // Errors are logged and shown; the rows may already have moved.
                LoggerWrap.Error(e.Message, e.StackTrace);
                // Errors are shown to the user and not rethrown.
                this.ShowExceptionMessage(e);
            }
        }
        
        /// <summary>
        /// 行を削除する前処理
        /// </summary>
        private void ugdLeft_BeforeRowsDeleted(object sender, BeforeRowsDeletedEventArgs e)
        {
            // The grid's built-in delete prompt is turned off because ugdLeft_DeleteRow asks its
            // own Yes/No question before calling Delete.
            try
            {
                // 標準の削除メッセージ非表示
                e.DisplayPromptMsg = false;     // True(デフォルト)：標準の削除メッセージ表示 False：標準の削除メッセージ非表示
            }
            catch (ApplicationException ex)
            {
                // Logged and shown as a notification.
                LoggerWrap.Error(ex.Message, ex.StackTrace);
                // Shows the exception's message text.
                ShowNotifyErrorMessage(ex.Message);
            }
            catch (Exception ex)
            {
                // Other exceptions are shown through the generic exception dialog.
                LoggerWrap.Error(ex.Message, ex.StackTrace);
                // Other exceptions are shown through the generic exception dialog.
                ShowExceptionMessage(ex);
            }
        }

        /// <summary>グリッドのセル初期化処理</summary>
        private void ugdLeft_InitializeRow(object sender, InitializeRowEventArgs e)
        {
            // Returns on reinitialisation; no row setup is done in either case.
            if (e.ReInitialize) return;
        }
        #endregion


        #region -- 入力補助機能 ---

        #region -- 入力補助機能 -------------------------

        /// <summary>グリッドのカーソル移動処理</summary>
        private void _MoveCursor( UltraGrid grid )
        {
            // グリッドのデータを取得する
            int minr = 0;
            // Row bounds for cursor movement: 0 to the last row.
            int maxr = grid.Rows.Count - 1;

            // The column range covers only columns that show a label and whose key does not start
            // with "HEAD_".
            int minc = 0;
            // Gets the band's columns as an array.
            UltraGridColumn[] columns = base.GetColumnsCollectionArray(grid.DisplayLayout.Bands[0].Columns);
            // Keeps only columns that show a label and whose key does not start with "HEAD_".
            UltraGridColumn[] actColumns = columns.Where(q => q.RowLayoutColumnInfo.LabelPosition != LabelPosition.None && !q.Key.StartsWith("HEAD_")).ToArray();

            // Trailing hidden columns are trimmed from maxc, stopping at index 1. Example: 5
            // columns with the last two hidden → maxc goes 4 → 3 → 2, then index 2 is visible, so
            // it stops.
            int maxc = (actColumns.Count() - 1);
            // Index 0 is never checked, so maxc is at least 0.
            for (int i = maxc; i > 0; i--)
            {
                // Stops at the first visible column from the right.
                if (!actColumns[i].Hidden) break;
                // Drops a trailing hidden column.
                maxc--;
            }

            // カーソル移動の方向を取得
            int cursorMove = _CurrentSettingValues.CursorMove;

            // Holds the cell active before the move.
            UltraGridCell nowCell = grid.ActiveCell;

            // カーソルの移動先を取得
            grid.ActiveCell = base.GetNextMoveCell(grid, minr, maxr, minc, maxc, cursorMove);
            
            // 取得したセルを編集状態とする
            grid.PerformAction(UltraGridAction.EnterEditMode, false, false);
        }

        #endregion

        #region -- 入力チェック  ------------------------

        /// <summary>
        /// グリッドの値のチェック処理を行います。
        /// 値がふさわしくない場合はfalseを返します。
        /// </summary>
        /// <param name="cell"></param>
        /// <param name="targetValue"></param>
        /// <param name="isShowMsg"></param>
        /// <returns></returns>
        private bool _IsEffectiveGridActiveValue(UltraGridCell cell, string targetValue, bool isShowMsg)
        {
            // Starts true; only the name rule below can make it false.
            bool flag = true;

            // Exceptions are logged as warnings and the value counts as valid.
            try
            {
                // 列上限毎の処理
                string error = "";

                // Applies only when the cell's column key is "KANITAI_HYOKA_NAME" and the cell is
                // activated; every other cell passes.
                if (cell.Column.Key.Equals("KANITAI_HYOKA_NAME") && cell.Activated)
                {
                    // Accepts 1 to 19 characters (length > 0 and < 20); a 20-character value
                    // fails.
                    error = (targetValue.Length < ___VALID_CUSTOM_KOMOKU_NAME_MAX_LENGTH && targetValue.Length > 0) ? "" : "その他の項目名は１-16文字以内で入力してください。";

                    // A non-empty error text means the check failed.
                    if (error != "")
                    {
                        // Marks the value as invalid.
                        flag = false;
                    }
                }
            }
            catch (Exception e)
            {
                // Logged as a warning only.
                LoggerWrap.Warning(e.Message, e.StackTrace);
            }

            // True unless the name rule failed.
            return flag;
        }

        #endregion

        #region -- イベントプロパティ -------------------

        /// <summary>
        /// グリッドコントロールでキーが押されたときに使用する
        /// コントロールにフォーカスが在る状態で、キーが押されたときに行われます
        /// </summary>
        private void ugd_KeyDown(object sender, KeyEventArgs e)
        {
            // Handles Tab leaving from the last cell and Shift+Tab leaving from the first cell,
            // then passes every key to the base edit-mode helper.
            try
            {
                // The sender is assumed to be an UltraGrid.
                UltraGrid grid = (UltraGrid)sender;

                // Only Tab and Shift+Tab are handled specially.
                switch (e.KeyData)
                {
                    // 押されたキーがTABの場合
                    case Keys.Tab:
                        // The cell where Tab was pressed.
                        UltraGridCell targetCell = grid.ActiveCell;

                        // Nothing happens without an active cell.
                        if (targetCell != null)
                        {
                            // tabMax counts every band column, hidden ones included.
                            int tabMax = (grid.DisplayLayout.Bands[0].Columns.Count - 1);
                            // Index of the last row.
                            int rowMax = (grid.Rows.Count - 1);
                            
                            // Tab on the last column of the last row moves focus to the next
                            // control instead of wrapping inside the grid.
                            if (targetCell.Column.Index.Equals(tabMax))
                            {
                                // Only the last row's last column leaves the grid.
                                if (targetCell.Row.Index.Equals(rowMax))
                                {
                                    // 次ページにフォーカスを移動
                                    SelectNextControl(ActiveControl, true, true, true, true);
                                    // Marks the key handled so the grid does not act on it.
                                    e.Handled = true;
                                }
                            }
                        }

                        // Other Tab positions are left to the grid.
                        break;

                    // 押されたキーがShiftとTabの組み合わせの場合
                    case Keys.LButton | Keys.Back | Keys.Shift:
                        // LButton (1) | Back (8) is 9, which equals Keys.Tab, so this case is
                        // Shift+Tab.
                        UltraGridCell currentCell = grid.ActiveCell;

                        // Nothing happens without an active cell.
                        if (currentCell != null)
                        {
                            // Only the left-most column is checked.
                            if (currentCell.Column.Index.Equals(0)) // 左端
                            {
                                // Shift+Tab on the first cell of the first row moves focus to the
                                // previous control.
                                if (currentCell.Row.Index.Equals(0))  // 最上段
                                {
                                    // 前ページにフォーカスを移動
                                    SelectNextControl(ActiveControl, false, true, true, true);
                                    // Marks the key handled so the grid does not act on it.
                                    e.Handled = true;
                                }
                            }
                        }

                        // Other Shift+Tab positions are left to the grid.
                        break;
                }

                // Runs for every key, including a Tab that was just marked handled.
                base.CellActionEnterEditMode(grid, e.Modifiers, e.KeyCode);
            }
            // 例外時、ログ出力して処理続行
            catch (Exception ex)
            {
                // Exceptions are logged and processing continues.
                LoggerWrap.Error(ex.Message, ex.StackTrace);
            }
        }

        /// <summary>
        /// グリッドコントロールにフォーカスが入ったときに使用する
        /// </summary>
        private void ugd_Enter(object sender, System.EventArgs e)
        {
            // On entering the grid with rows but no active cell, the first cell of the first row
            // is activated so that keyboard handling has a target.
            try
            {
                // The sender is assumed to be an UltraGrid.
                UltraGrid grid = (UltraGrid)sender;
                // Does nothing on an empty grid.
                if (0 < grid.Rows.Count)
                {
                    // Keeps an existing active cell.
                    if (grid.ActiveCell == null)
                    {
                        // Activates the top-left cell.
                        grid.ActiveCell = grid.Rows[0].Cells[0];
                    }
                }
            }
            // 例外時、ログ出力して処理続行
            catch (Exception ex)
            {
                // Exceptions are logged and processing continues.
                LoggerWrap.Error(ex.Message, ex.StackTrace);
            }
        }

        /// <summary>
        /// コントロールにフォーカスが有る状態で、キーが押されたときに使用する
        /// </summary>
        private void ugd_KeyPress(object sender, System.Windows.Forms.KeyPressEventArgs e)
        {
            // Only Enter ('\r') is handled; other keys pass through untouched.
            UltraGrid grid = (UltraGrid)sender;

            //押されたキーがEnterの場合
            if (e.KeyChar == '\r')
            {
                // Errors here are logged and shown to the user.
                try
                {
                    // 値の入力から離れた場合
                    if (grid.ActiveCell == null) return;

                    // Underscores are removed before the check, so they do not count toward the
                    // length.
                    string targetText = grid.ActiveCell.Text.Replace("_", String.Empty);

                    // A valid value moves the cursor to the next cell in the configured direction;
                    // an invalid one keeps the cell and selects its text.
                    if (this._IsEffectiveGridActiveValue(grid.ActiveCell, targetText, true))
                    {
                        // Moves to the next cell in edit mode.
                        this._MoveCursor(grid);
                    }
                    else
                    {
                        // 編集モードとして値の入力前を維持
                        grid.ActiveCell.Value = grid.ActiveCell.Value;
                        // 値のテキスト部分をすべて選択する
                        grid.ActiveCell.SelectAll();
                    }
                }
                catch (Exception ex)
                {
                    // Logged and shown to the user.
                    LoggerWrap.Error(ex.Message, ex.StackTrace);
                    // Shown through the generic exception dialog.
                    this.ShowExceptionMessage(ex);
                }
            }
        }

        /// <summary>
        /// UltraGridでこのイベントを使用して、入力の正しさをチェックします
        /// </summary>
        private void ugdLeft_BeforeExitEditMode(object sender, Infragistics.Win.UltraWinGrid.BeforeExitEditModeEventArgs e)
        {
            // Returns early when the edit is being cancelled.
            if (e.CancellingEditOperation) return;
        }

        /// <summary>グリッドデータ更新時処理</summary>
        private void ugdLeft_BeforeRowUpdate(object sender, Infragistics.Win.UltraWinGrid.CancelableRowEventArgs e)
        {
        }

        /// <summary>
        /// UltraGridCellのValue属性に対して変更があった際に発生します
        /// </summary>
        private void ugdLeft_CellChange(object sender, Infragistics.Win.UltraWinGrid.CellEventArgs e)
        {
            // その他の項目名の入力が間違っていればエラーメッセージを出す
            if (e.Cell.Column.Key.StartsWith("CUSTOM_TYPE_NAME"))
            {
                // The check runs with messages on, so each keystroke that breaks the byte limit
                // shows the error; the return value is not used.
                this._IsEffectiveInputLength((UltraGrid)sender, e.Cell.Row, e.Cell.Column.Key);
            }

            // 編集状態にする
            this.IsEdit = true;
        }
        #endregion

        #endregion

        #endregion
        #endregion
        #endregion

        /// <summary>
        /// Container disposed in Dispose; created in InitializeComponent.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Disposes the designer container, then the base control.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            // Disposes components only when disposing and the container exists.
            if (disposing && (components != null))
            {
                // Releases the designer-created components.
                components.Dispose();
            }
            // The base class then disposes the rest of the control.
            base.Dispose(disposing);
        }

        #region -- 生成コード -----------------------------


        #region Component Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
        }

        #endregion

        #endregion
    }
}
