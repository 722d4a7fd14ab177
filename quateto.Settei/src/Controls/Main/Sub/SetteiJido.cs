/*
 * Shows the children of one class in a single Infragistics grid and saves the roster through
 * SetteiJidoLogic. The grid rows hold attendance number, name, reading, birthday, sex,
 * transfer-out flag and management code. The constructors wire grid and navigation events. The
 * base class then runs InitializeControl, the navigation setup, InitializeLoadData, SetupGrid and
 * LoadGridData, which binds the grid to the _jidoData list through a BindingSource. Typing,
 * clipboard pastes, a dropped Excel file, row moves and deletions all change grid cells, and
 * AfterCellUpdate marks IsEdit. SaveData validates every row, writes the list and dependent data
 * under three transaction scopes, and then reloads the shared _quatetoCache; the IS_JIDO_MASK
 * setting blocks the navigation delete, move and paste commands.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;

using Infragistics.Win;
using Infragistics.Win.Misc;
using Infragistics.Win.UltraWinEditors;
using Infragistics.Win.UltraWinGrid;
using Infragistics.Documents.Excel;

using quateto.Common;
using quateto.Common.Controls;
using quateto.Common.Controls.Main;
using quateto.Common.Controls.Main.Navi;
using quateto.Settei;
using quateto.Settei.Controls.Main;
using quateto.Settei.Controls.Main.Navi;
using zaltaZo.Common.Utils;
using zaltaZo.Data.Entities;
using zaltaZo.Data.Enums;
using zaltaZo.Properties;
using zaltaZo.Data.Constants;
using System.IO;
using System.Diagnostics;
using Microsoft.VisualBasic;
using Constants = zaltaZo.Data.Constants.Constants;
using System.Runtime.InteropServices;
using System.ComponentModel;
using System.Drawing;
using zaltaZo.Data.Models;
using quateto.Settei.Logics;
using System.Transactions;
using Visibility = System.Windows.Visibility;

namespace quateto.Settei.Controls.Main.Sub
{
    /// <summary>
    /// Roster screen built on SubHasGridBase; only ugdLeft is used, while ugdRight is hidden in
    /// SetupGrid and left out of FormGrids.
    /// </summary>
    public class SetteiJido : SubHasGridBase
    {
        #region 定数・変数定義

        /// <summary>
        /// 選択項目の区切り文字
        /// </summary>
        private const char ___INDEX_DELIMITER = '_';

        /// <summary>
        /// グリッドの左端余白座標(4px)
        /// </summary>
        private const int ___GRID_LEFT_POSITION = 4;

        /// <summary>
        /// グリッドの上端余白座標(4px)
        /// </summary>
        private const int ___GRID_TOP_POSITION = 0;

        /// <summary>
        /// グリッドの右端余白座標(右ナビのマージン+α)
        /// </summary>
        private const int ___RIGHT_SPACE_OFFSET = 4;

        /// <summary>
        /// グリッドの下端余白座標(ステータスバーのマージン+α)
        /// </summary>
        private const int ___BOTTOM_SPACE_OFFSET = 1;

        /// <summary>
        /// 児童人数　リミット
        /// </summary>
        private const int ___MAX_JIDO = 45;

        /// <summary>
        /// 児童名・児童管理コードの最大文字数
        /// </summary>
        private const int ___MAX_TEXT_LENGTH = 32;

        /// <summary>
        /// この操作はできない処理
        /// </summary>
        private const string ___NOT_MOVEUP_ROW_MSG = "上方向に児童情報が存在しないため、行移動できません。";

        /// <summary>
        /// この操作はできない処理
        /// </summary>
        private const string ___NOT_MOVEDOWN_ROW_MSG = "下方向に児童情報が存在しないため、行移動できません。";

        /// <summary>
        /// 削除したい時の表示メッセージ
        /// </summary>
        private const string ___MSG_DELETE_JIDO = "本当にこの児童を削除してもよろしいですか？";

        /// <summary>
        /// 操作が失敗した時の表示メッセージ
        /// </summary>
        private const string ___CHRCK_FILE_AND_RETRY_MSG = "ファイルを確認し、再度実行してください。";

        /// <summary>
        /// Limits passed to CheckByteLength in _ValidateSaveData, one per checked column; they are
        /// separate from the MaxLength values that SetupGrid puts on the same columns.
        /// </summary>
        private const int ___INPUT_MAX_LENGTH_NAME = 80;             // 児童名の制限文字数
        private const int ___INPUT_MAX_LENGTH_NAME_KANA = 80;        // 児童名（ふりがな）の制限文字数
        private const int ___INPUT_MAX_LENGTH_BIRTHDAY = 80;         // 生年月日の制限文字数
        private const int ___INPUT_MAX_LENGTH_JIDO_KANRI_CD = 80;    // 児童管理コードの制限文字数

        /// <summary>
        /// Navigation panel handed in by the constructor; its buttons raise RightNaviChanged, and
        /// its management-code radio buttons also decide whether a dropped Excel file fills the
        /// code column.
        /// </summary>
        protected RightNaviSettei _rightNavi = null;

        /// <summary>
        /// 児童設定画面用のレコードを保持するコレクション
        /// </summary>
        private List<JidoData> _jidoData = new List<JidoData>();

        /// <summary>
        /// Blue two-line hint label created in InitializeCustomComponent and placed in
        /// pnlSubControl above the grid.
        /// </summary>
        private UltraLabel utlCaption;

        /// <summary>
        /// 複数セル選択中か否か
        /// </summary>
        private bool _isCellSelectMulti;

        //グリッド上でのセル選択状態の保持
        private List<UltraGridCell> selectedCells = new List<UltraGridCell>();

        /// <summary>
        /// Logic object that this screen uses for every database read and write, grid column setup
        /// and Excel file reading.
        /// </summary>
        private SetteiJidoLogic SetteiJidoLogic = new SetteiJidoLogic(BLCLSID.SetteiJidoLogic);

        /// <summary>
        /// Container that Dispose releases; InitializeComponent creates it empty.
        /// </summary>
        private System.ComponentModel.IContainer components;
        #endregion

        #region プロパティ

        #endregion

        #region 初期化処理
        /// <summary>
        /// コンストラクタ
        /// </summary>
        public SetteiJido(LeftNavi uctlLeftNavi, RightNaviSettei uctlRightNavi) : base()
        {
            // InitializeComponent has to run first, because it creates the container that Dispose
            // checks. InitializeCustomComponent then adds the caption to pnlSubControl and sets
            // that panel's height to 35.
            this.InitializeComponent();
            this.InitializeCustomComponent();

            // Only this constructor sets the CONFIG cache mode; the wizard constructor leaves the
            // base default.
            _useCacheModeType = CACHE_MODE_TYPE.CONFIG;
            pnlSubControl.Visible = true;
            IsUnderDevelopmentFunc = false;

            // タイトル設定
            this.TitleName = "児童の設定";

            #region レフトナビ=>ライトナビの順番で必ず作成する
            // レフトナビの設定
            _leftNavi = uctlLeftNavi;
            // ライトナビの作成
            _rightNavi = uctlRightNavi;
            #endregion

            // The shared right navigation is reset to sub page 0 each time a roster screen is
            // built on it.
            _rightNavi.subPageCode = 0;
            // ページデータ選択未対応
            this.SetIsUsePastMultiLineMode(false);

            // コンテキストメニューの生成
            this.GridContextMenuStrip = new ContextMenuStrip();

            // Subscriptions to the base-class events: resize, left-navigation and right-navigation
            // commands, and the update (register) button.
            this.Resize += new EventHandler(this.OnResize);
            this.LeftNaviChanged += new EventHandler(OnLeftNaviChanged);
            this.RightNaviChanged += new EventHandler(OnRightNaviChanged);
            this.UpdateData += new EventHandler(OnUpdateData);

            // Grid input handlers for Enter-key cursor movement, copy/paste/delete shortcuts,
            // first focus, edit tracking and active-cell styling.
            this.ugdLeft.KeyPress += new KeyPressEventHandler(ugd_KeyPress);
            this.ugdLeft.KeyDown += new KeyEventHandler(ugd_KeyDown);
            this.ugdLeft.Enter += new EventHandler(ugdLeft_Enter);
            this.ugdLeft.AfterCellUpdate += new CellEventHandler(ugdLeft_AfterCellUpdate);
            this.ugdLeft.BeforeCellActivate += new CancelableCellEventHandler(ugdLeft_BeforeCellActivate);

            // BeforeExitEditMode goes to the base handler directly; the other handlers connect
            // edit mode, the context menu and the multi-cell copy done in AfterExitEditMode.
            this.ugdLeft.BeforeEnterEditMode += new System.ComponentModel.CancelEventHandler(this.ugd_BeforeEnterEditMode);
            this.ugdLeft.BeforeExitEditMode += new Infragistics.Win.UltraWinGrid.BeforeExitEditModeEventHandler(base.ugd_BeforeExitEditMode);
            this.ugdLeft.MouseDown += new MouseEventHandler(this.DoMouseDown_ContextMenuStrip);
            this.ugdLeft.DoubleClickCell += new Infragistics.Win.UltraWinGrid.DoubleClickCellEventHandler(this.DoDoubleClickCell_EnterEditMode);
            this.ugdLeft.AfterExitEditMode += new EventHandler(ugdLeft_AfterExitEditMode);

            // 2016/09/20:ドラッグドロップ＋独自回避
            this.ugdLeft.AllowDrop = true;
            // Only this constructor accepts dropped files; a grid built by the wizard constructor
            // has no drag-and-drop.
            this.ugdLeft.DragEnter += new DragEventHandler(ugdLeft_DragEnter);
            this.ugdLeft.DragDrop += new DragEventHandler(ugdLeft_DragDrop);
        }
        /// <summary>
        /// コンストラクタ
        /// </summary>
        public SetteiJido(RightNaviSettei uctlRightNavi)
            : base()
        {
            // Wizard constructor. There is no left navigation here, so LeftNaviChanged is not
            // subscribed and _leftNavi is never used in wizard mode (see the IsWizardFrom checks
            // in SaveData).
            this.InitializeComponent();
            this.InitializeCustomComponent();

            pnlSubControl.Visible = true;
            this.Name = "SetteiJido";
            // ライトナビの作成
            this._rightNavi = uctlRightNavi;
            // タイトル設定
            this.TitleName = "児童の設定";
            //ｳｨｻﾞｰﾄﾞからの場合は、登録ﾎﾞﾀﾝのみとする
            this.IsWizardFrom = true;
            // The wizard's next page stays locked until SaveData or the masked path in
            // OnUpdateData sets this flag back to true.
            _quatetoCache.WizardSettingInfo.IsWizardNextPage = false;
            // Starting with IsEdit true means the update button asks to register even before the
            // user changes anything.
            this.IsEdit = true;

            _rightNavi.subPageCode = 0;
            // ページデータ選択未対応
            this.SetIsUsePastMultiLineMode(false);

            // コンテキストメニューの生成
            this.GridContextMenuStrip = new ContextMenuStrip();

            // Same grid wiring as the normal constructor, except for the drag-and-drop handlers.
            this.Resize += new EventHandler(this.OnResize);
            this.RightNaviChanged += new EventHandler(OnRightNaviChanged);
            this.UpdateData += new EventHandler(OnUpdateData);

            this.ugdLeft.KeyPress += new KeyPressEventHandler(ugd_KeyPress);
            this.ugdLeft.KeyDown += new KeyEventHandler(ugd_KeyDown);
            this.ugdLeft.Enter += new EventHandler(ugdLeft_Enter);
            this.ugdLeft.AfterCellUpdate += new CellEventHandler(ugdLeft_AfterCellUpdate);
            this.ugdLeft.BeforeCellActivate += new CancelableCellEventHandler(ugdLeft_BeforeCellActivate);

            this.ugdLeft.BeforeEnterEditMode += new System.ComponentModel.CancelEventHandler(this.ugd_BeforeEnterEditMode);
            this.ugdLeft.BeforeExitEditMode += new Infragistics.Win.UltraWinGrid.BeforeExitEditModeEventHandler(base.ugd_BeforeExitEditMode);
            this.ugdLeft.MouseDown += new MouseEventHandler(this.DoMouseDown_ContextMenuStrip);
            this.ugdLeft.DoubleClickCell += new Infragistics.Win.UltraWinGrid.DoubleClickCellEventHandler(this.DoDoubleClickCell_EnterEditMode);
            this.ugdLeft.AfterExitEditMode += new EventHandler(ugdLeft_AfterExitEditMode);
        }
        private void InitializeCustomComponent()
        {
            // Builds the caption label in code rather than in the designer method, and adds it to
            // pnlSubControl between SuspendLayout and ResumeLayout(false) so there is a single
            // layout pass.
            this.utlCaption = new UltraLabel();
            //utlCaption
            utlCaption.Appearance.BackColor = Color.Transparent;
            utlCaption.Appearance.BorderColor = Color.Transparent;
            utlCaption.Appearance.ForeColor = Color.Blue;
            utlCaption.Appearance.TextHAlignAsString = "Left";
            utlCaption.Appearance.TextVAlignAsString = "Middle";
            utlCaption.BorderStyleInner = UIElementBorderStyle.None;
            utlCaption.BorderStyleOuter = UIElementBorderStyle.None;
            utlCaption.Font = new Font("MS UI Gothic", 9.5f, FontStyle.Regular, GraphicsUnit.Point, 128);
            utlCaption.Location = new Point(2, 2);
            utlCaption.Name = "utlCaption";
            utlCaption.AutoSize = true;
            // A height of 35 fits the two caption lines separated by the newline in wText.
            this.pnlSubControl.Height = 35;
            String wText = "※出席番号の変更を行う場合は、画面右側の「児童移動ボタン」をクリックし、順番を入れ替えてください。";
            wText += "\n※転出を行う場合は、転出の枠をダブルクリックした後、転出にチェックを入れてください。";
            utlCaption.Text = wText;
            this.pnlSubControl.SuspendLayout();
            this.pnlSubControl.Controls.Add(this.utlCaption);
            this.pnlSubControl.ResumeLayout(false);
        }
        /// <summary>
        /// コンポーネントの初期化処理で必ず呼ばれるメソッド
        /// </summary>
        public override void InitializeControl()
        {
            // Any exception is logged and shown to the user, and initialization does not fail
            // further.
            try
            {
                // Docking is turned off because SetupGrid and OnResize place ugdLeft by hand using
                // the margin constants.
                this.ugdLeft.Dock = this.ugdRight.Dock = DockStyle.None;

                this.InterruptMode = false;

                // No extra title items, so MakeTitleInfo gets an empty array and the title shows
                // only TitleName.
                this._TitleInfoItems = new int[] { };
                // 現在の設定値取得
                SetCurrentSettingValues();
                UpdateTitle(this.TitleName, this.MakeTitleInfo(this._TitleInfoItems));
            }
            catch (Exception e)
            {
                LoggerWrap.Error(e.Message, e.StackTrace);
                ShowExceptionMessage(e);
            }
        }
        /// <summary>
        /// レフトナビゲーションの設定
        /// </summary>
        /// <remarks>定義箇所以外でオーバーライドしない事</remarks>
        public override void InitializeLeftNavi()
        {
            // suspendMode is held true while the left navigation is rebuilt and changed, and reset
            // to false at the end.
            if (IsUnderDevelopmentFunc) return;

            _leftNavi.suspendMode = true;
            base.InitializeLeftNavi();

            // モード判断
            if (this._quatetoCache.IsJidoOrTangenSetting)
            {
                // レフトナビ表示モードの変更
                _leftNavi.grdGakunen.Visibility = Visibility.Collapsed;
                _leftNavi.grdClass.Visibility = Visibility.Collapsed;
            }
            else
            {
                // In the other mode only the class selector is forced visible; the grade selector
                // keeps whatever base.InitializeLeftNavi set.
                _leftNavi.grdClass.Visibility = Visibility.Visible;
            }

            _leftNavi.suspendMode = false;
        }
        /// <summary>
        /// ライトナビゲーションの設定
        /// </summary>
        /// <remarks>定義箇所以外でオーバーライドしない事</remarks>
        public override void InitializeRightNavi()
        {
            // The right navigation is reset by its own InitializeRightNavi and then customized;
            // suspendMode wraps both steps.
            if (IsUnderDevelopmentFunc) return;

            _rightNavi.suspendMode = true;
            _rightNavi.InitializeRightNavi();

            _rightNavi.fncSave.Visibility = Visibility.Visible;
            _rightNavi.fncGridControl.Visibility = Visibility.Visible;
            _rightNavi.btnPastData.Visibility = Visibility.Visible;
            _rightNavi.btnGridAddNew.Content = "児童追加";
            _rightNavi.btnGridDelete.Content = "児童削除";
            _rightNavi.btnGridMoveUp.Content = "▲児童移動";
            _rightNavi.btnGridMoveDown.Content = "▼児童移動";
            

            // Adding a child is hidden, so rows come only from the loaded roster. Delete clears a
            // row's values, and the move buttons swap children between fixed attendance numbers.
            _rightNavi.btnGridAddNew.Visibility = Visibility.Collapsed;
            _rightNavi.btnGridDelete.Visibility = Visibility.Visible;
            _rightNavi.btnGridMoveDown.Visibility = Visibility.Visible;  // 転送：行下移動を追加したため、非表示⇒表示
            _rightNavi.btnGridMoveUp.Visibility = Visibility.Visible;    // 転送：行上移動を追加したため、非表示⇒表示
            _rightNavi.fncOutputExcel.Visibility = Visibility.Collapsed;
            _rightNavi.fncSettei.Visibility = Visibility.Visible;
            _rightNavi.fncReturn.Visibility = Visibility.Visible;

            // The radio buttons reflect the stored app setting: 1 checks the "show management
            // code" button, and any other value checks the second one.
            if (1 == (int)this.GetAppSettingData.IsDispJidoKanriCd)
                { _rightNavi.rbtnDispJidoKanriCd_1.IsChecked = true; }
            else
                { _rightNavi.rbtnDispJidoKanriCd_2.IsChecked = true; }
            // Copying the setting here is what SetupGrid later reads to hide or show the
            // JIDO_KANRI_CD column.
            this._CurrentSettingValues.DispJidoKanriCd = this.GetAppSettingData.IsDispJidoKanriCd;

            // In wizard mode, exit replaces the settings and return buttons; this overrides the
            // visibilities set just above.
            if (base.IsWizardFrom)
            {
                _rightNavi.fncExit.Visibility = System.Windows.Visibility.Visible;
                _rightNavi.fncSettei.Visibility = System.Windows.Visibility.Collapsed;
                _rightNavi.fncReturn.Visibility = System.Windows.Visibility.Collapsed;
            }

            _rightNavi.suspendMode = false;

            // The NAME values "copy", "past" and "del" must match the cases in
            // ContexMenuOfGrid_ItemClicked, which dispatches on ClickedItem.Name.
            ContextMenuItems[] items =
            {
                new ContextMenuItems() { NAME = "copy", TEXT = "コピー", IS_USE = true },
                new ContextMenuItems() { NAME = "past", TEXT = "貼り付け", IS_USE = true },
                new ContextMenuItems() { NAME = "del", TEXT = "児童削除", IS_USE = true }
            };
            CreateContexMenuOfGrid(items.ToList<ContextMenuItems>());
        }
        protected override void InitializeLoadData()
        {
            try
            {
                // Only the wizard loads roster data here, for the wizard's class; on the normal
                // path the cache is expected to already hold the class's children.
                if (base.IsWizardFrom)
                {
                    try
                    {
                        // The connection is opened just for this read and closed in finally, even
                        // when the read fails.
                        _dcOfConfig.Connect(false);

                        int wClassCd = this._quatetoCache.WizardSettingInfo.ClassCd;
                        this._quatetoCache.AppRecodeData.JidoData = 
                            SetteiJidoLogic.GetCaheDataByClassOfJido(_dcOfConfig, wClassCd);
                    }
                    catch (Exception exc)
                    {
                        // A failed wizard read is only logged as a warning. Loading continues, and
                        // the cache keeps its previous JidoData.
                        LoggerWrap.Warning(exc.Message, exc.StackTrace);
                    }
                    finally
                    {
                        _dcOfConfig.DisConnect();
                    }
                }

                //リストの初期化
                SetteiJidoLogic.SetValueLists(ugdLeft);
            }
            catch (Exception e)
            {
                // Errors from the value-list setup are logged and shown, not rethrown.
                LoggerWrap.Error(e.Message, e.StackTrace);
                ShowExceptionMessage(e);
            }
        }
        /// <summary>
        /// フォームのロードデータの事前準備 (画面情報のロード(グリッド定義は除く))
        /// </summary>
        protected override void PreLoadData()
        {
        }
        /// <summary>
        /// グリッドのデータセット
        /// </summary>
        protected void InitializeGridData()
        {
        }
        #endregion

        #region グリッドの設定・初期化メソッド
        /// <summary>
        /// Only the left grid is reported to the base class as a form grid.
        /// </summary>
        protected override UltraGrid[] FormGrids
        {
            get
            {
                return new UltraGrid[] { this.ugdLeft};
            }
        }
        /// <summary>
        /// Rebuilds the grid layout from scratch. OnLeftNaviChanged calls it again on each class
        /// change, before LoadGridData binds the data.
        /// </summary>
        protected override void SetupGrid()
        {
            base.SetupGrid();

            // The old data source is detached before the band's columns are rebuilt by
            // AddDataColumnLeft.
            this.ugdLeft.DataSource = null;
            this.ugdRight.Visible = false;

            // Grid scale comes from the current settings before the columns are added.
            SetteiJidoLogic.SetScaleOfGrid(this._CurrentSettingValues);

            UltraGridBand wBand = this.ugdLeft.DisplayLayout.Bands[0];
            // ColumnLayout row layout lets each column's RowLayoutColumnInfo, including
            // LabelPosition, control the layout; _MoveCursor and AfterExitEditMode filter on that.
            wBand.RowLayoutStyle = RowLayoutStyle.ColumnLayout;

            // Column definitions live in the logic class; this screen then adjusts the value list,
            // length limits and visibility by key.
            SetteiJidoLogic.AddDataColumnLeft(wBand, null, false, false);

            this.ugdLeft.Left = ___GRID_LEFT_POSITION;
            this.ugdLeft.Top = ___GRID_TOP_POSITION;
            // The grid fills the body panel minus one pixel at the bottom and four pixels on each
            // side; OnResize repeats these formulas.
            this.ugdLeft.Height = pnlSubBody.Height - ___BOTTOM_SPACE_OFFSET;
            this.ugdLeft.Width = pnlSubBody.Width - (___GRID_LEFT_POSITION * 2);

            // SEIBETU shows through the "SEIBETU" value list that InitializeLoadData registered
            // with SetValueLists, so the stored code is shown as its label.
            wBand.Columns["SEIBETU"].ValueList = this.ugdLeft.DisplayLayout.ValueLists["SEIBETU"];

            #region 児童データの文字数制限
            // Editor limits of 40, 40, 20 and 32 characters stop longer typing. Pasted or dropped
            // text is checked again by _ValidateSaveData at save time.
            wBand.Columns["JIDO_NAME"].MaxLength = 40;
            wBand.Columns["JIDO_NAME_KANA"].MaxLength = 40;
            wBand.Columns["BIRTHDAY"].MaxLength = 20;
            wBand.Columns["JIDO_KANRI_CD"].MaxLength = ___MAX_TEXT_LENGTH;
            #endregion
            //ｸﾞﾘｯﾄﾞの列設定（児童管理ｺｰﾄﾞ表示設定）
            wBand.Columns["JIDO_KANRI_CD"].Hidden = !(BOOL_YES_NO.YES == this._CurrentSettingValues.DispJidoKanriCd);

            // Extended cell selection lets the user select many cells, which the copy, paste and
            // delete shortcuts and the context menu then work on.
            SetupDisplayLayoutCellSelectMode(ugdLeft, CellClickAction.CellSelect, SelectType.Extended);
        }
        /// <summary>
        /// グリッドへのデータソース設定（Trimﾕｰｻﾞｰｺﾝﾄﾛｰﾙの初期化）
        /// </summary>
        protected override bool LoadGridData()
        {
            // Builds the row list from the raw cached roster and current settings, then binds it,
            // so grid edits go into the same JidoData objects that SaveData writes.
            try
            {
                _jidoData = SetteiJidoLogic.GetJidoData(base.GetCacheOfJidoDataRaw, this._CurrentSettingValues);
                // A new BindingSource replaces the previous one, so reloading after a class change
                // rebinds the grid to the fresh list.
                _BindingSource = new BindingSource(_jidoData, null);
                ugdLeft.DataSource = _BindingSource;

            }
            catch (Exception e)
            {
                LoggerWrap.Error(e.Message, e.StackTrace);
                throw new ApplicationException("教科書会社選択リストの初期化に失敗しました。", e);
            }
            return true;
        }
        #endregion

        #region データ保存関連メソッド
        /// <summary>
        /// The parameterless overload saves with error messages shown.
        /// </summary>
        protected override bool SaveData()
        {
            return SaveData(true);
        }

        /// <summary>
        /// Returns true only when validation passed, both logic calls returned true and all three
        /// commits ran. Any other outcome returns false.
        /// </summary>
        protected override bool SaveData(bool messageDisp)
        {
            // Stays false unless the innermost success branch is reached, so a failed SetJidoData
            // or RemoveAllDataOfJido leaves it false.
            bool IsUpdateResult = false;

            try
            {
                // Validation failure skips the save entirely; _ValidateSaveData has already
                // focused the bad cell and shown a message.
                if (_ValidateSaveData())
                {
                    try
                    {
                        // PreSave sets ActiveCell to null, so a cell still in edit mode is taken
                        // out of it before the list is saved.
                        base.PreSaveData();
                        
                        this.PreSave();    // 編集解除

                        // データ登録
                        using (TransactionScope scope = new TransactionScope(
                                                TransactionScopeOption.Required,
                                                new TimeSpan(0, 5, 0)))
                        {
                            // The outer scope joins or starts an ambient transaction with a
                            // five-minute timeout. The two inner scopes use RequiresNew, so the
                            // summary and notice databases get their own transactions.
                            _dcOfConfig.Connect(false);
                            // Writes _jidoData to the configuration database; a false result skips
                            // the dependent updates and all commits.
                            if (SetteiJidoLogic.SetJidoData(_dcOfConfig, this._jidoData, this.IsWizardFrom, this._CurrentSettingValues))
                            {
                                // 転出が修正された場合は、集計データも削除する
                                using (TransactionScope scope2 = new TransactionScope(
                                                        TransactionScopeOption.RequiresNew,
                                                        new TimeSpan(0, 5, 0)))
                                {
                                    // Connected inside scope2 so the summary database joins that
                                    // new transaction.
                                    _dcOfShukei.Connect(false);
                                    // 通知データの教員コード、クラスコード情報を更新追加
                                    using (TransactionScope scope3 = new TransactionScope(
                                                            TransactionScopeOption.RequiresNew,
                                                            new TimeSpan(0, 5, 0)))
                                    {
                                        // Connected inside scope3 so the notice database joins the
                                        // innermost transaction.
                                        _dcOfTsuchi.Connect(false);

                                        // Removes or updates the data tied to the children in the
                                        // summary and notice databases; only a true result leads
                                        // to the commits below.
                                        if (SetteiJidoLogic.RemoveAllDataOfJido(_dcOfShukei, _dcOfTsuchi, this._jidoData, this._CurrentSettingValues))
                                        {
                                            // Commits run from the innermost scope outward: notice
                                            // first, then summary, then configuration.
                                            base.doCommit(scope3, false);
                                            base.doCommit(scope2, false);
                                            base.doCommit(scope);
                                            IsUpdateResult = true;
                                            // A successful save marks the cache as validated and,
                                            // in wizard mode, unlocks the next wizard page.
                                            this._quatetoCache.IsValidate = true;
                                            if (IsWizardFrom)
                                            {
                                                _quatetoCache.WizardSettingInfo.IsWizardNextPage = true;
                                            }
                                        }
                                    }
                                }
                            }
                        }

                        // The cache reload stays inside the try, so it runs while _dcOfConfig is
                        // still connected, before finally disconnects it.
                        if (IsUpdateResult)
                        {
                            // キャッシュ再読込
                            this._quatetoCache.AppRecodeData.JidoData =
                                SetteiJidoLogic.GetCaheDataByClassOfJido(this._dcOfConfig, this._CurrentSettingValues.ClassCd);
                            // Both the per-class roster and the configuration info are re-read, so
                            // other screens see the saved children.
                            this._quatetoCache.AppConfigInfo.SetDataSource(SetteiJidoLogic.GetCaheDataOfConfigInfo(this._dcOfConfig));
                            // Teacher-in-charge data is rebuilt from every JIDO_DAT row for the
                            // logged-in teacher's code.
                            this._quatetoCache.AppRecodeData.UpdataInChargeData(this._dcOfConfig.JIDO_DAT.FindLlst<JIDO_DAT>(), 
                                                                                 this._quatetoCache.LoginInfo.TEACHER_CD);
                        }

                    }
                    catch (Exception e)
                    {
                        // Exceptions raised while saving are logged, shown when messageDisp is
                        // true, and returned as false.
                        LoggerWrap.Warning(e.Message, e.StackTrace);
                        if (messageDisp)
                        {
                            this.ShowExceptionMessage(e);
                        }
                    }
                    finally
                    {
                        // All three connections are closed whether or not the save succeeded.
                        this._dcOfTsuchi.DisConnect();
                        this._dcOfShukei.DisConnect();
                        this._dcOfConfig.DisConnect();
                    }

                    // Outside wizard mode the left navigation is refreshed after any save attempt
                    // that passed validation, even one that returned false.
                    if (!IsWizardFrom)
                    {
                        //左ナビゲーションの内容を更新
                        _leftNavi.UpdateToDataOfJido();
                    }
                }
            }
            catch (Exception e)
            {
                // An exception from validation itself, rethrown by _ValidateSaveData as
                // ApplicationException, is only logged here, and the method returns false.
                LoggerWrap.Warning(e.Message, e.StackTrace);
            }

            return IsUpdateResult;
        }

        /// <summary>
        /// 登録直前の編集確定処理
        /// グリッド編集中にマウス損制御でデータ保存時はListのCurrentAddがVSだと認識できない
        /// </summary>
        public void PreSave()
        {
            try
            {
                // Clearing the active cell ends any edit in progress, so the value being typed is
                // pushed into the bound list before SaveData reads it.
                this.ugdLeft.ActiveCell = null;
            }
            catch (Exception e)
            {
                LoggerWrap.Warning(e.Message, e.StackTrace);
            }
        }
        /// <summary>
        /// データ入力検証処理
        /// </summary>
        public override bool Validate()
        {
            try
            {
                // Leaves edit mode first, so a value still being typed counts toward IsEdit before
                // the prompt below.
                this.ugdLeft.PerformAction(UltraGridAction.ExitEditMode, false, false);

                // Asks only when there are unsaved edits; with none, the cache validation flag is
                // left unchanged.
                if (this.IsEdit)
                {
                    if (this.ShowYesNoMessage("児童名簿の情報が更新されております。登録しますか？"))
                    {
                        if (!this.SaveData(false))
                        {
                            // A failed save marks the cache invalid, and IsEdit stays as it was,
                            // so the prompt appears again next time.
                            this._quatetoCache.IsValidate = false;
                        }
                    }
                    else
                    {
                        // Declining discards the pending state: the cache counts as valid and
                        // IsEdit is cleared without saving.
                        this._quatetoCache.IsValidate = true;
                        this.IsEdit = false;
                    }
                }

                // true is returned whether the save succeeded, failed or was declined; a failed
                // save marks the cache invalid.
                return true;

            }
            catch (Exception e)
            {
                LoggerWrap.Error(e.Message, e.StackTrace);
                throw;
            }
        }
        #endregion

        #region バリデーション処理
        /// <summary>
        /// 児童名簿の入力文字数バリデーション処理
        /// </summary>
        private bool _ValidateSaveData()
        {
            // Checks rows top to bottom and stops at the first failure. The failing cell is
            // activated, put in edit mode, its text selected and a message shown; the result is
            // also written to the cache's IsValidate in finally.
            bool _IsValidateResult = true;

            try
            {
                // 児童名簿のバリデーションチェック
                foreach (var row in this.ugdLeft.Rows)
                {
                    #region 児童情報のバリデーションチェック

                    //児童
                    if (!CheckByteLength(row.Cells["JIDO_NAME"].Text.Trim(), ___INPUT_MAX_LENGTH_NAME))
                    {
                        // Each failing branch uses the same steps: set the active row, then the
                        // cell, then enter edit mode and select all, so the user can retype over
                        // the bad value.
                        this.ugdLeft.ActiveRow = row;
                        this.ugdLeft.ActiveCell = row.Cells["JIDO_NAME"];
                        this.ugdLeft.PerformAction(UltraGridAction.EnterEditMode);
                        this.ugdLeft.ActiveCell.SelectAll();
                        _IsValidateResult = false;
                        this.ShowNotifyErrorMessage("名前は全角４０文字以内で入力してください");
                        break;
                    }

                    //児童（ふりがな）
                    if (!CheckByteLength(row.Cells["JIDO_NAME_KANA"].Text.Trim(), ___INPUT_MAX_LENGTH_NAME_KANA))
                    {
                        this.ugdLeft.ActiveRow = row;
                        this.ugdLeft.ActiveCell = row.Cells["JIDO_NAME_KANA"];
                        this.ugdLeft.PerformAction(UltraGridAction.EnterEditMode);
                        this.ugdLeft.ActiveCell.SelectAll();
                        _IsValidateResult = false;
                        this.ShowNotifyErrorMessage("ふりがなは全角４０文字以内で入力してください");
                        break;
                    }

                    //児童（ふりがなだけを入力した場合）
                    if (row.Cells["JIDO_NAME"].Text.Trim().Length == 0 && row.Cells["JIDO_NAME_KANA"].Text.Trim().Length > 0)
                    {
                        this.ugdLeft.ActiveRow = row;
                        this.ugdLeft.ActiveCell = row.Cells["JIDO_NAME"];
                        this.ugdLeft.PerformAction(UltraGridAction.EnterEditMode);
                        this.ugdLeft.ActiveCell.SelectAll();
                        _IsValidateResult = false;
                        this.ShowNotifyErrorMessage("名前を入力してください");
                        break;
                    }

                    //生年月日
                    if (!CheckByteLength(row.Cells["BIRTHDAY"].Text.Trim(), ___INPUT_MAX_LENGTH_BIRTHDAY))
                    {
                        this.ugdLeft.ActiveRow = row;
                        this.ugdLeft.ActiveCell = row.Cells["BIRTHDAY"];
                        this.ugdLeft.PerformAction(UltraGridAction.EnterEditMode);
                        this.ugdLeft.ActiveCell.SelectAll();
                        _IsValidateResult = false;
                        this.ShowNotifyErrorMessage("生年月日は全角２０(半角４０)文字以内で入力してください");
                        break;
                    }

                    //児童管理コード
                    if (!CheckByteLength(row.Cells["JIDO_KANRI_CD"].Text.Trim(), ___INPUT_MAX_LENGTH_JIDO_KANRI_CD))
                    {
                        this.ugdLeft.ActiveRow = row;
                        this.ugdLeft.ActiveCell = row.Cells["JIDO_KANRI_CD"];
                        this.ugdLeft.PerformAction(UltraGridAction.EnterEditMode);
                        this.ugdLeft.ActiveCell.SelectAll();
                        _IsValidateResult = false;
                        this.ShowNotifyErrorMessage("児童管理コードは半角３２文字以内で入力してください");
                        break;
                    }
                    #endregion
                }
            }
            catch (Exception e)
            {
                LoggerWrap.Error(e.Message, e.StackTrace);
                throw new ApplicationException("登録前ﾁｪｯｸで例外が発生しました。", e);
            }
            finally
            {
                // Set in finally, so the cache flag is updated even when a check throws; in that
                // case it keeps the value it had before the exception.
                this._quatetoCache.IsValidate = _IsValidateResult;
            }

            return _IsValidateResult;
        }

        private bool _CheckSelectItemValue()
        {
            return true;

        }
        /// <summary>
        /// セルに設定する値が有効か判定する
        /// </summary>
        private bool _IsEffectiveGridActiveValue(UltraGridCell cell, string targetValue, bool isShowMsg)
        {
            return false;
        }

        /// <summary>
        /// 児童名簿の全欄空でないフラグ取得
        /// </summary>
        private bool _IsGridExistJIdoData(UltraGridRow row)
        {
            // A row counts as holding a child when any of name, reading, sex, birthday or code is
            // non-null, or when the transfer-out flag is non-zero. Exceptions are logged, and the
            // row then counts as empty.
            bool _result = false;

            try
            {
                // Checks stop at the first non-empty field. TENSYUTU is compared as a byte because
                // cleared rows store (byte)0 there rather than null.
                if (row.Cells["JIDO_NAME"].Value != null)
                {
                    _result = true;
                }
                else if (row.Cells["JIDO_NAME_KANA"].Value != null)
                {
                    _result = true;
                }
                else if (row.Cells["SEIBETU"].Value != null)
                {
                    _result = true;
                }
                else if ((byte)row.Cells["TENSYUTU"].Value != (byte)0)
                {
                    _result = true;
                }
                else if (row.Cells["BIRTHDAY"].Value != null)
                {
                    _result = true;
                }
                else if (row.Cells["JIDO_KANRI_CD"].Value != null)
                {
                    _result = true;
                }
            }
            catch (Exception exc)
            {
                // On an exception the method returns false, and the delete command then reports
                // that no child is in the row.
                LoggerWrap.Warning(exc.Message, exc.StackTrace);
            }
            return _result;
        }
        #endregion

        #region イベント処理

        /// <summary>
        /// ウインドウサイズ変更時の処理
        /// </summary>
        /// <param name="sender">イベント発行元</param>
        /// <param name="e">パラメータ</param>
        protected override void OnResize(object sender, EventArgs e)
        {
            // Recomputes the grid size from the body panel; for example, a body 800 wide gives a
            // grid 792 wide (4 pixels margin on each side).
            this.ugdLeft.Height = pnlSubBody.Height - ___BOTTOM_SPACE_OFFSET;
            this.ugdLeft.Width = pnlSubBody.Width - (___GRID_LEFT_POSITION * 2);
        }
        
        
        /// <summary>
        /// 更新ﾎﾞﾀﾝ押下
        /// </summary>
        private void OnUpdateData(object sender, EventArgs e)
        {
            // Only prompts when there are edits; otherwise it reports that the data is already
            // registered.
            if (this.IsEdit)
            {
                // The normal save prompt is used outside the wizard, or in the wizard when names
                // are not masked.
                if (!base.IsWizardFrom ||
                    !_quatetoCache.AppConfigInfo.IS_JIDO_MASK)
                {

                    if (this.ShowYesNoMessage("表示されている児童の設定を登録しますか？"))
                    {
                        this.SaveData();
                    }
                }
                else
                {
                    //ウィザードからの遷移で、児童名簿を非表示設定にしていた場合
                    //キャッシュ用に登録処理を実行する
                    try
                    {
                        // In the wizard with masked names nothing is written. The screen only
                        // marks the cache valid, unlocks the next page and reloads the cache from
                        // the configuration database.
                        this._dcOfConfig.Connect(false);
                        this._quatetoCache.IsValidate = true;
                        this._quatetoCache.WizardSettingInfo.IsWizardNextPage = true;

                        this._quatetoCache.AppRecodeData.JidoData = SetteiJidoLogic.GetCaheDataByClassOfJido(this._dcOfConfig, this._CurrentSettingValues.ClassCd);
                        this._quatetoCache.AppConfigInfo.SetDataSource(SetteiJidoLogic.GetCaheDataOfConfigInfo(this._dcOfConfig));
                        this._quatetoCache.AppRecodeData.UpdataInChargeData(this._dcOfConfig.JIDO_DAT.FindLlst<JIDO_DAT>(), this._quatetoCache.LoginInfo.TEACHER_CD);
                    }
                    finally
                    {
                        this._dcOfConfig.DisConnect();
                    }

                }
            }
            else
            {
                // Shown when IsEdit is false, so pressing update twice in a row gives this message
                // the second time.
                base.ShowNotifyInformationMessage("既に登録済みです");
            }


        }
        protected void OnLeftNaviChanged(object sender, EventArgs e)
        {
            // Runs only for finished functions; the title is refreshed in every case.
            if (!this.IsUnderDevelopmentFunc)
            {
                // Validate runs before the new settings are read, so pending edits for the old
                // class can be saved or discarded first.
                var args = (NaviEventArgs)e;
                //値を設定する前に、現在セルの値を更新する
                this.Validate();

                // Settings are refreshed after the save prompt, so SaveData in Validate still uses
                // the old class code.
                base.SetCurrentSettingValues();

                switch (args.eventCommand)
                {
                    // A class change rebuilds the screen in the same order as the first load.
                    // SetupGrid must come before LoadGridData so the columns exist when the new
                    // list is bound.
                    case (int)LEFTNAVI_EVENT_TYPE.CLASS_CHANGE:
                        this.InitializeRightNavi();
                        this.InitializeLoadData();
                        this.PreLoadData();
                        this.SetupGrid();
                        this.LoadGridData();
                        break;
                }
            }
            //タイトルの設定
            UpdateTitle(this.TitleName, this.MakeTitleInfo(this._TitleInfoItems));
        }

        /// <summary>
        /// ライトナビゲーション操作ボタンクリック時に起動され、グリッド関連コマンドの処理を実行する
        /// </summary>
        /// <param name="sender">イベント発行元</param>
        /// <param name="e">パラメータ</param>
        private void OnRightNaviChanged(object sender, EventArgs e)

        {
            // Dispatches the right-navigation command; with IS_JIDO_MASK set, delete, move up,
            // move down and paste show the encryption error instead of running.
            var wArgs = (NaviEventArgs)e;

            switch (wArgs.eventCommand)
            {
                case (int)RIGHTNAVI_COMMON_EVENT_TYPE.GRID_ADD_NEW:
                    ugdLeft_AddNewRow(sender, e);

                    break;
                case (int)RIGHTNAVI_COMMON_EVENT_TYPE.GRID_DELETE:
                    if (!_quatetoCache.AppConfigInfo.IS_JIDO_MASK)
                    {
                        ugdLeft_DeleteRow(sender, e);
                    }
                    else
                    {
                        this.ShowNotifyErrorMessage(Constants.JIDO_NAME_ENCRYPTION_ERROR_MESSAGE);
                    }
                    break;

                case (int)RIGHTNAVI_COMMON_EVENT_TYPE.GRID_MOVE_UP: 
                    if (!_quatetoCache.AppConfigInfo.IS_JIDO_MASK)
                    {
                        this.ugdLeft_MoveUpRow(sender, e); // 上方向に行移動
                    }
                    else
                    {
                        this.ShowNotifyErrorMessage(Constants.JIDO_NAME_ENCRYPTION_ERROR_MESSAGE);
                    }
                    break;
                case (int)RIGHTNAVI_COMMON_EVENT_TYPE.GRID_MOVE_DOWN: 
                    if (!_quatetoCache.AppConfigInfo.IS_JIDO_MASK)
                    {
                        this.ugdLeft_MoveDownRow(sender, e); // 下方向に行移動
                    }
                    else
                    {
                        this.ShowNotifyErrorMessage(Constants.JIDO_NAME_ENCRYPTION_ERROR_MESSAGE);
                    }
                    break;
                case (int)RIGHTNAVI_COMMON_EVENT_TYPE.PAST_DATA: // ﾃｷｽﾄBOXの貼り付け 転送対応'17/11/16
                    if (!_quatetoCache.AppConfigInfo.IS_JIDO_MASK)
                    {
                        ulbtnExcelPaste_Click(sender, e);
                    }
                    else
                    {
                        this.ShowNotifyErrorMessage(Constants.JIDO_NAME_ENCRYPTION_ERROR_MESSAGE);
                    }
                    break;

                // 児童管理コードの表示⇔非表示を切り替え
                case (int)RIGHTNAVI_COMMON_EVENT_TYPE.DISP_JIDO_KANRI_CD:
                    // Toggling the code column counts as an edit only when names are not masked,
                    // so the masked wizard path does not prompt to save.
                    if (!_quatetoCache.AppConfigInfo.IS_JIDO_MASK)
                    {
                        IsEdit = true;
                    }
                    // Column visibility follows _CurrentSettingValues.DispJidoKanriCd, the same
                    // rule that SetupGrid applies.
                    base.ugdLeft.DisplayLayout.Bands[0].Columns["JIDO_KANRI_CD"].Hidden = !(BOOL_YES_NO.YES == this._CurrentSettingValues.DispJidoKanriCd);
                    break;

            }

        }

        /// <summary>
        /// 行の初期化時
        /// </summary>
        /// <param name="sender">イベント発行元</param>
        /// <param name="e">パラメータ</param>
        private void ugdLeft_InitializeRow(object sender, InitializeRowEventArgs e)
        {
        }
        /// <summary>
        /// 行追加コマンド処理
        /// </summary>
        /// <param name="sender">イベント発行元</param>
        /// <param name="e">パラメータ</param>
        private void ugdLeft_AddNewRow(object sender, EventArgs e)
        {
            AddNewJidoData(true);
        }

        private void ugdLeft_DeleteRow(object sender, EventArgs e)
        {
            // Delete blanks the active row's values but keeps the row itself, so attendance
            // numbers do not shift.
            try
            {
                var wGrid = this.ugdLeft;
                string wMessage = ___MSG_DELETE_JIDO;

                if (0 < wGrid.Rows.Count)
                {
                    if (!object.Equals(wGrid.ActiveRow, null))
                    {
                        // Asks for confirmation only when the row holds a child; an empty row gets
                        // an error message instead.
                        if (this._IsGridExistJIdoData(wGrid.ActiveRow))
                        {
                            //メッセージ表示
                            if (this.ShowYesNoMessage(wMessage))
                            {
                                // The index is read once and reused, so all six cells are cleared
                                // in the same row.
                                var wActiveRowIndex = wGrid.ActiveRow.Index;

                                //出席番号を変更せず、アクティブになった該当行の値を削除
                                wGrid.Rows[wActiveRowIndex].Cells["JIDO_NAME"].Value = null;
                                wGrid.Rows[wActiveRowIndex].Cells["JIDO_NAME_KANA"].Value = null;
                                wGrid.Rows[wActiveRowIndex].Cells["BIRTHDAY"].Value = null;
                                wGrid.Rows[wActiveRowIndex].Cells["SEIBETU"].Value = null;
                                // The transfer-out flag goes back to (byte)0, not null, which
                                // _IsGridExistJIdoData treats as not set.
                                wGrid.Rows[wActiveRowIndex].Cells["TENSYUTU"].Value = (byte)0;
                                wGrid.Rows[wActiveRowIndex].Cells["JIDO_KANRI_CD"].Value = null;
                                // IsEdit is set here as well, in addition to AfterCellUpdate, so
                                // the deletion is saved on the next register.
                                IsEdit = true;
                            }
                        }
                        else
                        {
                            this.ShowNotifyErrorMessage("該当する欄には児童は登録されておりません");
                        }
                    }
                    else
                    {
                        this.ShowNotifyErrorMessage("単元情報が選択されていません");
                    }
                }
                else
                {
                    this.ShowNotifyErrorMessage("単元データの最大登録数を超えるため、行追加ができません");
                }
            }
            catch (Exception e1)
            {
                LoggerWrap.Error(e1.Message, e1.StackTrace);
                this.ShowExceptionMessage(e1);
            }
        }

        /// <summary>
        /// Turns off the grid's own delete confirmation, so only this screen's messages are shown.
        /// </summary>
        private void ugdLeft_BeforeRowsDeleted(object sender, BeforeRowsDeletedEventArgs e)
        {
            try
            {
                //グリッドからの削除に対して、メッセージBOXが表示されるので、表示しないようにする
                e.DisplayPromptMsg = false;

            }
            catch (ApplicationException exc)
            {
                LoggerWrap.Error(exc.Message, exc.StackTrace);
                this.ShowNotifyErrorMessage(exc.Message);
            }
            catch (Exception e1)
            {

                LoggerWrap.Error(e1.Message, e1.StackTrace);
                this.ShowExceptionMessage(e1);
            }
        }

        /// <summary>
        /// 行上移動処理
        /// </summary>
        /// <param name="sender">イベント発行元</param>
        /// <param name="e">パラメータ</param>
        private void ugdLeft_MoveUpRow(object sender, EventArgs e)
        {
            try
            {
                // Moves the active child one place up. The first row cannot move, and having no
                // active row is reported as an error.
                var wGrid = this.ugdLeft;

                if (!object.Equals(wGrid.ActiveRow, null))
                {
                    // Index 0 is the top row, so only rows 1 and below can move up.
                    if (0 < wGrid.ActiveRow.Index)
                    {
                        // The active row's index is passed as the source; _SwapGridRowData moves
                        // ActiveRow itself, so the two must match.
                        this._SwapGridRowData(wGrid.ActiveRow.Index, wGrid.ActiveRow.Index - 1);
                        IsEdit = true;
                    }
                    else
                    {
                        this.ShowNotifyErrorMessage(___NOT_MOVEUP_ROW_MSG);
                    }
                }
                else
                {
                    this.ShowNotifyErrorMessage("単元情報が選択されていません");
                }

            }
            catch (Exception e1)
            {
                LoggerWrap.Error(e1.Message, e1.StackTrace);
                this.ShowExceptionMessage(e1);
            }
        }

        /// <summary>
        /// 行下移動処理
        /// </summary>
        /// <param name="sender">イベント発行元</param>
        /// <param name="e">パラメータ</param>
        private void ugdLeft_MoveDownRow(object sender, EventArgs e)
        {

            try
            {
                // Moves the active child one place down; the last row cannot move.
                var wGrid = this.ugdLeft;

                if (!object.Equals(wGrid.ActiveRow, null))
                {
                    // Allowed while the active index is below Count - 1; for example, with 45 rows
                    // the row at index 44 is refused.
                    if ((wGrid.Rows.Count - 1) > wGrid.ActiveRow.Index)
                    {

                        this._SwapGridRowData(wGrid.ActiveRow.Index, wGrid.ActiveRow.Index + 1);
                            IsEdit = true;
                    }
                    else
                    {
                        this.ShowNotifyErrorMessage(___NOT_MOVEDOWN_ROW_MSG);
                    }
                }
                else
                {
                    this.ShowNotifyErrorMessage("単元情報が選択されていません");
                }

            }
            catch (Exception e1)
            {
                LoggerWrap.Error(e1.Message, e1.StackTrace);
                this.ShowExceptionMessage(e1);
            }
     }


        /// <summary>
        /// 指定行から、出席番号を連番で振り直す
        /// </summary>
        /// <param name="startRowIndex"></param>
        /// <param name="startAttendanceNumber"></param>
        private void ReSortSyussekiBango(int startRowIndex, int startAttendanceNumber)
        {
            // Gives consecutive numbers from startAttendanceNumber to every row from startRowIndex
            // to the end. For example, start row 3 with number 4 numbers rows 3, 4 and 5 as 4, 5
            // and 6.
            var wGrid = this.ugdLeft;

            try
            {
                int wAttendanceNumber = startAttendanceNumber;

                // Numbers go to the SYUSSEKI_BANGO cells in grid order; an exception is logged and
                // rethrown as ApplicationException.
                for (int wLoop = startRowIndex; wLoop < wGrid.Rows.Count; wLoop++)
                {
                    wGrid.Rows[wLoop].Cells["SYUSSEKI_BANGO"].Value = wAttendanceNumber;
                    wAttendanceNumber++;
                }
            }
            catch (Exception e1)
            {
                LoggerWrap.Error(e1.Message, e1.StackTrace);
                throw new ApplicationException("行削除後の出席番号繰り上げ処理に失敗しました。", e1);
            }
        }
        /// <summary>
        /// 1. 選択行の値を一時退避
        /// 2. 行移動を処理
        /// 3. 管理Noを元の値に戻す
        /// </summary>
        /// <param name="swapFromRowIndex"></param>
        /// <param name="swapToRowIndex"></param>
        private void _SwapGridRowData(int swapFromRowIndex, int swapToRowIndex)
        {

            try
            {
                // Swaps which child sits at two adjacent positions while each position keeps its
                // attendance number. For example, rows 0 (No.1, A) and 1 (No.2, B) with a move up
                // of row 1: Rows.Move gives B then A, and restoring the saved numbers gives B No.1
                // and A No.2.
                var wGrid = this.ugdLeft;

                //1.対象行の管理番号を一時退避
                int savedSyusekiFromBango = Convert.ToInt32(wGrid.Rows[swapFromRowIndex].Cells["SYUSSEKI_BANGO"].Value);
                //1.交換先行の管理番号を一時退避
                int savedSyusekiToBango = Convert.ToInt32(wGrid.Rows[swapToRowIndex].Cells["SYUSSEKI_BANGO"].Value);

                //2.GUIの行移動
                wGrid.Rows.Move(wGrid.ActiveRow, swapToRowIndex);

                //3.行移動後の管理番号を元に戻す。
                wGrid.Rows[swapFromRowIndex].Cells["SYUSSEKI_BANGO"].Value = savedSyusekiFromBango;
                // Without this restore, each moved row would carry its old number, and the numbers
                // would no longer match the row order.
                wGrid.Rows[swapToRowIndex].Cells["SYUSSEKI_BANGO"].Value = savedSyusekiToBango;

            }
            catch (Exception e1)
            {
                LoggerWrap.Error(e1.Message, e1.StackTrace);
                this.ShowExceptionMessage(e1);
            }
        }


        /// <summary>
        /// 1人分、空行追加処理
        /// </summary>
        /// <param name="isDummy">true：表示のみ項目の保持</param>
        private void AddNewJidoData(bool isDummy)
        {
        }
        #endregion

        #region ExcelPaste

        /// <summary>
        /// Excel貼付着手処理(新)
        /// </summary>
        private void ulbtnExcelPaste_Click(object sender, EventArgs e)
        {
            // Pastes clipboard text into the grid starting at the active cell, after a
            // confirmation; it does nothing when there is no active row.
            string wClipboardDatas = string.Empty;

            try
            {
                if (!object.Equals(this.ugdLeft.ActiveRow, null))
                {
                    //Excelでコピーされた内容をクリップボードから取り出し
                    if (Clipboard.ContainsText())
                    {
                        // Text copied from Excel arrives as tab-separated columns and
                        // line-separated rows, which PasteChildData splits.
                        wClipboardDatas = Clipboard.GetText();
                    }
                    else
                    {
                        // An empty clipboard is raised as ApplicationException, which the catch
                        // below shows as a notify message instead of an exception dialog.
                        throw new System.ApplicationException("コピーされたデータがありません。");
                    }
                    if (this.ShowYesNoMessage("児童情報を児童名簿に貼り付けてよろしいですか？"))
                    {
                        // Grid painting is suspended while many cells change; EndUpdate in finally
                        // resumes it.
                        ugdLeft.BeginUpdate();

                        // クリップボード内のデータを貼り付ける
                        PasteChildData(wClipboardDatas);

                        this.IsEdit = true;
                    }
                }
            }
            catch (ApplicationException exc)
            {
                LoggerWrap.Error(exc.Message, exc.StackTrace);
                this.ShowNotifyErrorMessage(exc.Message);
            }
            catch (Exception exc)
            {
                LoggerWrap.Error(exc.Message, exc.StackTrace);
                ShowExceptionMessage(exc);
            }
            finally
            {
                ugdLeft.EndUpdate();
            }
        }

        /// <summary>
        /// 児童貼り付け
        /// </summary>
        /// <param name="pasteText">貼る付ける文字列</param>
        private void PasteChildData(string pasteText)
        {
            // Writes tab/newline text into consecutive rows and a fixed column order, starting at
            // the active cell. Rows past the grid's end and columns past TENSYUTU are dropped, and
            // sex and transfer-out text are turned into codes.
            var wGrid = this.ugdLeft;
            string[] _RowArray = { string.Empty };		// 行の配列
            string[] _ColumnArray = { string.Empty };	// 列の配列

            // Paste column order: code, name, reading, birthday, sex, transfer-out. The active
            // cell's key picks the starting position in this array.
            var wBand = wGrid.DisplayLayout.Bands[0];
            // 貼付対象の列
            string[] _GridColumnNameArray = { "JIDO_KANRI_CD", "JIDO_NAME", "JIDO_NAME_KANA", "BIRTHDAY", "SEIBETU", "TENSYUTU" };

            try
            {
                // アクティブセルが選択されているなら
                if (wGrid.ActiveCell != null)
                {
                    // 貼付開始セルが出席番号の場合
                    if (wGrid.ActiveCell.Column.Key == "SYUSSEKI_BANGO")
                    {
                        // The attendance number is fixed by row position, so pasting is refused
                        // when it is the starting column.
                        this.ShowNotifyErrorMessage("出席番号は貼付けできません");
                        return;
                    }

                    // 貼付開始列のインデックス
                    int currentColumnIndex = Array.IndexOf(_GridColumnNameArray, wGrid.ActiveCell.Column.Key);
                    // 貼付開始行のインデックス
                    int currentRowIndex = wGrid.ActiveCell.Row.Index;

                    // 行末の改行
                    string closeRowText = "\r\n";
                    // 行末に余計な改行が入っていたら削除
                    if (pasteText.EndsWith(closeRowText))
                    {
                        // Drops a single trailing CRLF, so Excel's final line break does not
                        // become an empty data row.
                        pasteText = pasteText.Substring(0, pasteText.Length - closeRowText.Length);
                    }

                    // 行の配列（文字列改行は\r\nと\nがあるため、\r\n->\nに置換してから分割）
                    _RowArray = pasteText.Replace("\r\n", "\n").Split('\n');

                    // Counts clipboard lines, while wLoop counts grid rows starting at the active
                    // row. The loop ends at whichever runs out first.
                    var wDataRowIndex = 0;
                    // 貼付データループ
                    for (int wLoop = currentRowIndex; wLoop < wGrid.Rows.Count; wLoop++)
                    {
                        // 貼付処理終了条件①
                        if (_RowArray.Length <= wDataRowIndex) { break; }

                        // 行の文字列
                        string wLineText = _RowArray[wDataRowIndex];

                        // 列の配列（列はタブで区切っているため、行から列を配列化）
                        _ColumnArray = wLineText.Split('\t');

                        // For example, starting at JIDO_NAME (array index 1) with the line
                        // "A\tあ\tX", "A" goes to the name, "あ" to the reading and "X" to the
                        // birthday.
                        var wDataColumnIndex = 0;
                        for (int wLoop2 = currentColumnIndex; wLoop2 < _GridColumnNameArray.Length; wLoop2++, wDataColumnIndex++)
                        {
                            // 貼付処理終了条件②
                            if (_ColumnArray.Length <= wDataColumnIndex) { break; }

                            // 貼る文字列
                            string addValue = _ColumnArray[wDataColumnIndex];

                            // The switch below chooses by array position, so cases 0 to 3 are
                            // code, name, reading and birthday, copied as text.
                            UltraGridCell wTargetCell = wGrid.Rows[wLoop].Cells[_GridColumnNameArray[wLoop2]];

                            // 列ごとに性別コード、転出児フラグを変換
                            switch (wLoop2)
                            {
                                // 文字列の列はそのまま設定
                                case 0:
                                case 1:
                                case 2:
                                case 3:
                                    wTargetCell.SetValue(addValue, true);
                                    break;
                                // 性別
                                case 4:
                                    // Sex text becomes a code: 男, 男性, 1 or M give "1"; 女, 女性, 2 or
                                    // F give "2"; empty or anything else gives "0".
                                    wTargetCell.SetValue(        // 入力値に異常があるのなら、無効値を設定
                                        addValue == "" ? "0" : 
                                        addValue == "男" || addValue == "男性" || addValue == "1" || addValue == "M" ? "1" :
                                        addValue == "女" || addValue == "女性" || addValue == "2" || addValue == "F" ? "2" : "0" 
                                        , true);
                                    break;

                                // 転出児
                                case 5:
                                    // Transfer-out becomes "1" only for ○, 1 or yes; empty, 0, no
                                    // and any other text give "0".
                                    wTargetCell.SetValue(        // 入力値に異常があるのなら、無効値を設定
                                        addValue == "" || addValue == "0" || addValue == "no" ? "0" :
                                        addValue == "○" || addValue == "1" || addValue == "yes" ? "1" : "0",     
                                        true);
                                    break;
                            }
                        }
                        wDataRowIndex++;
                    }
                    // Commits the pasted values to the bound list, so they are in _jidoData before
                    // any save.
                    wGrid.UpdateData();
                }
                else
                {
                    this.ShowNotifyErrorMessage("貼付け開始セルが選択されておりません");
                }
            }
            catch (ApplicationException exc)
            {
                // An ApplicationException is only logged here. Other exceptions are rethrown to
                // ulbtnExcelPaste_Click, which shows them.
                LoggerWrap.Error(exc.Message, exc.StackTrace);
            }
            catch (Exception exc)
            {
                LoggerWrap.Warning(exc.Message, exc.StackTrace);
                throw;
            }
        }
        #endregion

        #region グリッド=>キーダウン=>Enter
        /// <summary>
        /// ユーザーがグリッドにフォーカスを当てたら、要素無しの編集セルにカーソルを移動する
        /// </summary>
        /// <param name="sender">イベント発行元</param>
        /// <param name="e">パラメータ</param>
        private void ugdLeft_Enter(object sender, EventArgs e)
        {
            try
            {
                // On first focus with no active cell, the first cell of the first row becomes
                // active, so keyboard input has a target.
                var wGrid = this.ugdLeft;
                if ((0 < this.ugdLeft.Rows.Count) && (ugdLeft.ActiveCell == null))
                {
                    // アクティブセルを設定する
                    wGrid.ActiveCell = this.ugdLeft.Rows[0].Cells[0];
                }
            }
            catch (Exception e1)
            {
                LoggerWrap.Error(e1.Message, e1.StackTrace);
            }
        }
        /// <summary>
        /// ｷｰ入力処理
        /// </summary>
        private void ugd_KeyPress(object sender, KeyPressEventArgs e)
        {
            // Ignores keys when there is no active cell or it is hidden.
            UltraGrid grid = (UltraGrid)sender;

            if (grid.ActiveCell == null)
            {
                return;
            }
            if (grid.ActiveCell.Hidden)
            {
                return;
            }

            // Enter outside edit mode moves the cursor through _MoveCursor. Enter inside an editor
            // falls through with no action here.
            if (e.KeyChar == (char)Keys.Enter)
            {
                try
                {
                    if (!grid.ActiveCell.IsInEditMode)
                    {
                        //編集中でなければ次のセルへカーソルを移動する
                        this._MoveCursor();
                    }
                }
                catch (Exception exc)
                {
                    LoggerWrap.Error(exc.Message, exc.StackTrace);
                    this.ShowExceptionMessage(exc);
                }
            }
            else
            {
                // Other characters may start editing in the active cell, if the base class allows
                // it for this key.
                if (this.IsKeyPressCanEnterEditMode(grid, e))
                {
                    base.DoEnterEditMode(grid, e);
                }
            }
        }


        /// <summary>
        /// キーダウン処理
        /// </summary>
        /// <param name="sender">イベント発行元</param>
        /// <param name="e">パラメータ</param>
        private void ugd_KeyDown(object sender, KeyEventArgs e)
        {
            // Shortcuts act only outside edit mode, so copy, paste and delete inside a cell editor
            // keep their normal text behavior.
            UltraGrid grid = (UltraGrid)sender;

            try
            {
                if (grid.ActiveCell == null)
                {
                    return;
                }

                // The base class handles arrow-key cursor movement before the shortcut switch.
                base.SetActionCursorKeyOfGrid(grid, e);
                switch (e.KeyData)
                {
                    // Ctrl+C, Ctrl+V and Delete run the multi-cell base actions, which the context
                    // menu also uses; Handled stops the grid's default processing.
                    case Keys.Control | Keys.C:
                        if (!grid.ActiveCell.IsInEditMode)
                        {
                            this.CopyMultiSelectedCellsOfGrid(grid);
                            e.Handled = true;
                        }
                        break;
                    case Keys.Control | Keys.V:
                        if (!grid.ActiveCell.IsInEditMode)
                        {
                            this.PastMultiSelectedCellsOfGrid(grid, null);
                            e.Handled = true;
                        }
                        break;
                    case Keys.Delete:
                        if (!grid.ActiveCell.IsInEditMode)
                        {
                            this.DeleteMultiSelectedCellsOfGrid(grid);
                            e.Handled = true;
                        }
                        break;
                }

                //文字列入力でセル編集状態へ移行するための処理
                if (e.KeyData != Keys.Enter)
                {
                    // Enter is excluded because ugd_KeyPress already handles it with _MoveCursor.
                    base.CellActionEnterEditMode((UltraGrid)sender, e.Modifiers, e.KeyCode);
                }
            }
            catch (Exception e1)
            {
                LoggerWrap.Error(e1.Message, e1.StackTrace);
            }
        }
        /// <summary>
        /// ｴﾝﾀｰｷｰによるカーソル移動
        /// </summary>
        private void _MoveCursor()
        {
            // Moves the active cell according to the CursorMove setting, within all rows and the
            // visible editable columns, then enters edit mode in the new cell.
            var wGrid = this.ugdLeft;
            int wStartRow = 0;
            int wEndRow = wGrid.Rows.Count - 1;
            int wStartCol = 0;

            var wOrgCols = this.GetColumnsCollectionArray(wGrid.DisplayLayout.Bands[0].Columns);
            // Label-only columns and columns whose key starts with HEAD_ cannot be targets.
            var wColumns = wOrgCols.Where(q => q.RowLayoutColumnInfo.LabelPosition != LabelPosition.LabelOnly && !q.Key.StartsWith("HEAD_")).ToArray();

            int wEndCol = wColumns.Count() - 1;
            // Trims trailing hidden columns from the end index; index 0 is never trimmed. For
            // example, 7 columns with only the last (such as a hidden JIDO_KANRI_CD) hidden gives
            // wEndCol 5.
            for (int i = wEndCol; i > 0; i--)
            {
                if (!wColumns[i].Hidden) break;
                wEndCol -= 1;
            }

            // GetNextMoveCell uses this setting to choose the direction of the move.
            int wCursorMove = this._CurrentSettingValues.CursorMove;

            var wActiveCell = wGrid.ActiveCell;
            // wActiveCell holds the cell before the move; the grid's active cell is replaced by
            // the computed one.
            wGrid.ActiveCell = this.GetNextMoveCell(wGrid, wStartRow, wEndRow, wStartCol, wEndCol, wCursorMove);
            wGrid.PerformAction(UltraGridAction.EnterEditMode, false, false);
        }
        private void ugdLeft_BeforeCellActivate(object sender, CancelableCellEventArgs e)
        {
            //セルのアクティブ色の変更
            UltraGridOverride wGridOverride = this.ugdLeft.DisplayLayout.Override;

            // Cells that cannot be edited keep their own background color when active, so the
            // active-cell highlight appears only on editable cells.
            if (e.Cell.Activation != Activation.AllowEdit)
            {
                wGridOverride.ActiveCellAppearance.BackColor = e.Cell.Appearance.BackColor;
            }
            else
            {
                wGridOverride.ActiveCellAppearance.ResetBackColor();
            }

            //セルのアクティブ時のIMEモードの変更
            if (new string[] { "JIDO_NAME", "JIDO_NAME_KANA", "BIRTHDAY" }.Contains(e.Cell.Column.Key))
            {
                this.ugdLeft.ImeMode = System.Windows.Forms.ImeMode.On;
            }
            else if (new string[] { "JIDO_KANRI_CD" }.Contains(e.Cell.Column.Key))
            {
                this.ugdLeft.ImeMode = System.Windows.Forms.ImeMode.On;
            }
            else
            {
                // The IME is on for name, reading, birthday and management code, and disabled for
                // every other column, such as attendance number, sex and transfer-out.
                this.ugdLeft.ImeMode = System.Windows.Forms.ImeMode.Disable;
            }
        }

        private void ugdLeft_AfterCellUpdate(object sender, CellEventArgs e)
        {
            // Any committed cell change, whether typed, pasted, dropped or cleared, marks the
            // screen as edited for Validate and OnUpdateData.
            this.IsEdit = true;
        }
        #endregion

        #region コンテキストメニュー処理
        /// <summary>
        /// コンテキストメニューのイベント処理
        /// </summary>
        protected override void ContexMenuOfGrid_ItemClicked(object sender, ToolStripItemClickedEventArgs e)
        {
            try
            {
                // Runs the same copy, paste and delete helpers as the keyboard shortcuts on the
                // active grid; item names come from InitializeRightNavi.
                if (ActiveGrid != null)
                {
                    var wGrid = this.ActiveGrid;
                    switch (e.ClickedItem.Name)
                    {
                        case "copy":
                            CopyMultiSelectedCellsOfGrid(wGrid);
                            break;
                        case "past":
                            PastMultiSelectedCellsOfGrid(wGrid, null);
                            break;
                        case "del":
                            DeleteMultiSelectedCellsOfGrid(wGrid);
                            break;
                    }
                }
            }
            catch (Exception e1)
            {
                LoggerWrap.Warning(e1.Message, e1.StackTrace);
            }
            finally
            {
                // The menu is hidden in finally, so it closes even when an action throws.
                this.GridContextMenuStrip.Hide();
            }
        }
        #endregion

        #region ダブルクリック処理

        protected void ugdLeft_AfterExitEditMode(object sender, EventArgs e)
        {
            // When a multi-cell edit is pending, the value just committed is copied to each stored
            // selected cell that is editable and not label-only. Cells that fail
            // _IsEffectiveGridActiveValue are set to null instead.
            if (_isCellSelectMulti)
            {
                UltraGrid _targetForm = (UltraGrid)sender;
                UltraGridCell wTargetCell;
                foreach (UltraGridCell wMoveSelectedCell in this.selectedCells)
                {
                    if (wMoveSelectedCell.Column.RowLayoutColumnInfo.LabelPosition != LabelPosition.LabelOnly
                        && wMoveSelectedCell.Column.CellActivation == Activation.AllowEdit)
                    {
                        // The target is looked up again by row and column index in the sender
                        // grid, rather than using the stored cell reference.
                        wTargetCell = _targetForm.Rows[wMoveSelectedCell.Row.Index]
                            .Cells[wMoveSelectedCell.Column.Index];

                        if (this._IsEffectiveGridActiveValue(wMoveSelectedCell, _targetForm.ActiveCell.Text, false))
                        {
                            wTargetCell.SetValue(_targetForm.ActiveCell.Value, true);
                            this.ChangeFontColorOfABC(wTargetCell);
                        }
                        else
                        {
                            wTargetCell.SetValue(null, true);
                        }
                    }
                }
                // The selection list and the flag are reset, so the next edit exit does not repeat
                // the copy.
                this.selectedCells = new List<UltraGridCell>();
                this._isCellSelectMulti = false;
            }
        }

        #endregion

        #region サブクラス起動メソッド

        #endregion

        #region ドロップダウン追加

        #region Excelファイルのドラッグ&ドロップ
        /// <summary>
        /// Excelファイルのドラッグ開始
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        protected void ugdLeft_DragEnter(object sender, DragEventArgs e)
        {
            // Only file drops show a drop effect; other dragged data leaves the effect unchanged,
            // and DragDrop also returns early for it.
            if (e.Data.GetDataPresent(DataFormats.FileDrop))
            {
                //Fileだった場合のみ、入力を受け付ける
                e.Effect = DragDropEffects.All;
            }
        }
        /// <summary>
        /// Excelファイルのドロップによる児童情報の読み込み
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        protected void ugdLeft_DragDrop(object sender, DragEventArgs e)
        {
            // Reads children from a dropped Excel file into the grid. Existing values are cleared
            // first (after a confirmation if any child is present), then names and optionally
            // management codes are written into rows from the top.
            string filePathStr = string.Empty;
            string extensionStr = string.Empty;
            string filePathStrTxt = string.Empty;

            //FileDrop以外のデータの場合は貼り付けを実施しない
            if (!e.Data.GetDataPresent(DataFormats.FileDrop))
            {
                return;
            }

            //プロセス群取得
            Process[] proc = Process.GetProcessesByName(Settings.Default.ProductName);
            // If a process with the configured product name exists, Interaction.AppActivate brings
            // the window with that title to the front.
            if (proc.Length > 0)                                                    // アクティベート処理
            {
                Interaction.AppActivate(Settings.Default.ProductName);              // アクティベート実行
            }

            // Only the last dropped path is kept, so when several files are dropped, only the last
            // one is read.
            foreach (string dragNDropPath in (string[])e.Data.GetData(DataFormats.FileDrop))
            {
                string filePathWithoutExt = Path.GetFileName(dragNDropPath);  // ファイル名
                extensionStr = Path.GetExtension(dragNDropPath);              // 拡張子取得
                filePathStr = dragNDropPath;                                  // Excelファイルのフルパス取得
            }

            // The extension must be exactly ".xlsx" or ".xls"; the comparison is case-sensitive.
            if (!extensionStr.Equals(".xlsx")
                && !extensionStr.Equals(".xls"))
            {
                    this.ShowNotifyWarningMessage("非対応なファイル形式です。" + Environment.NewLine + ___CHRCK_FILE_AND_RETRY_MSG);
                    return;
            }

            List<Object> ListLineID = new List<Object>();
            List<Object> ListName = new List<Object>();
            try
            {
                // readFile fills the two lists; the code below pairs ListName and ListLineID
                // entries by index, one child per entry.
                SetteiJidoLogic.readFile(filePathStr, ListLineID, ListName);
            }
            catch (Exception exc)
            {
                this.ShowNotifyErrorMessage("C4thファイルを正しく読み込むことができませんでした。" + Environment.NewLine + ___CHRCK_FILE_AND_RETRY_MSG);
                LoggerWrap.Error(exc.Message, exc.StackTrace);
                return;
            }
            // The file counts as holding children when at least one name entry is not an empty
            // string.
            bool NameCheck = false;

            foreach (Object var in ListName)
            {
                if (ListName.Count != 0 && !var.Equals(string.Empty))
                {
                    NameCheck = true;
                    break;
                }
            }
            if (NameCheck)
            {
                // Asks before overwriting only when a current row has a name or a code; an empty
                // roster is filled without a prompt.
                bool Flag = false;
	            UltraGrid grid = this.ugdLeft;
                
                UltraGridCell JidoKanriCodeCell = null;
                UltraGridCell NameCode = null;

                foreach (JidoData jido in this._jidoData)
                {
                    if (jido.JIDO_NAME != null || jido.JIDO_KANRI_CD != null)
                    {
                        Flag = true;
                        break;
                    }
                }
                if (Flag)
                {
                    if (MessageBox.Show("登録されている児童情報を変更しますか？", "はなまる2023", MessageBoxButtons.YesNo, MessageBoxIcon.Information) == DialogResult.No)
                    {
                        return;
                    }
                }
                // All six data columns are cleared in every row first, so rows past the file's
                // last child end up empty.
                this.ClearAllCellsValue(grid);
                // i is both the file entry index and the count of rows filled; it grows only when
                // a row's name and code cells were found.
                int i = 0;
                foreach (UltraGridRow RoW in grid.Rows)
                {
                    // Filling stops at the end of the name list or at the last grid row, whichever
                    // comes first.
                    if (i >= ListName.Count) { break; }
                    JidoKanriCodeCell = RoW.Cells["JIDO_KANRI_CD"];
                    NameCode = RoW.Cells["JIDO_NAME"];
                    if (JidoKanriCodeCell != null && NameCode != null)
                    {
                        //最大文字数を超えていたら切り詰める
                        if (ListName[i].ToString().Length > ___MAX_TEXT_LENGTH)
                        {
                            //最大文字数以降を切り取る
                            ListName[i] = ListName[i].ToString().Remove(___MAX_TEXT_LENGTH, ListName[i].ToString().Length - ___MAX_TEXT_LENGTH);
                        }
                        // Names longer than 32 characters were cut to the first 32 just above; for
                        // example, a 40-character name keeps its first 32 characters.
                        NameCode.SetValue(ListName[i], true);
                        // Codes are written only when the list is non-empty and the first radio
                        // button (show code) is checked; otherwise the code column stays empty.
                        if (ListLineID != null && ListLineID.Count != 0)
                        {
                            if (_rightNavi.rbtnDispJidoKanriCd_1.IsChecked.Value)
                            {
                                //最大文字数を超えていたら切り詰める
                                if (ListLineID[i].ToString().Length > ___MAX_TEXT_LENGTH)
                                {
                                    //最大文字数以降を切り取る
                                    ListLineID[i] = ListLineID[i].ToString().Remove(___MAX_TEXT_LENGTH, ListLineID[i].ToString().Length - ___MAX_TEXT_LENGTH);
                                }
                                JidoKanriCodeCell.SetValue(ListLineID[i], true);
                            }
                        }
                        i++;
                    }
                }

                // Warns when the file lists more than 45 children; filling itself is bounded by
                // the grid's row count.
                if (ListName.Count > ___MAX_JIDO)
                {
                    MessageBox.Show("読み込める人数は最大45人までです。" + Environment.NewLine + "一部データが正しく読み込まれませんでした。", "はなまる2023", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                }
            }
            else
            {
                MessageBox.Show("生徒が見つかりませんでした。" + Environment.NewLine + ___CHRCK_FILE_AND_RETRY_MSG, "はなまる2023", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// セルの貼付上書き
        /// </summary>
        /// <param name="grid">対象のグリッド</param>
        /// <param name="row">対象の行Index</param>
        /// <param name="column">対象列</param>
        /// <param name="value">上書き内容</param>
        /// <remarks>
        /// 性別・転出は専用の値に置き換える（CodeToNameはデータソース⇔表示変換のため使えない）
        /// </remarks>
        protected override void SetCellPastData(UltraGrid grid, int row, UltraGridColumn column, string value)
        {
            // Paste hook called by the base multi-cell paste. Only editable cells are written, and
            // sex and transfer-out text are turned into codes.
            var wColumnKey = column.Key;
            UltraGridCell wCell = grid.Rows[row].Cells[wColumnKey];

            //編集可能セル以外は対象外
            if (wCell.Activation != Activation.AllowEdit)
            {
                // Non-editable cells, such as the attendance number, are skipped without a
                // message.
                return;
            }
            
            //貼付け元セルの移動状態の再設定のクリア
            base.IsColumnsSelectedCells(grid, false);

            // Sex mapping matches PasteChildData for the listed values. Unlike there, unlisted
            // text is passed through unchanged rather than becoming "0".
            if (wCell.Column.Key.StartsWith("SEIBETU"))
            {
                switch (value)
                {
                    case "":
                    case "0":
                        value = "0";
                        break;
                    case "1":
                    case "男":
                    case "男性":
                    case "M":
                        value = "1";
                        break;
                    case "2":
                    case "女":
                    case "女性":
                    case "F":
                        value = "2";
                        break;
                }
            }
            // Transfer-out: 0, empty or no give "0"; ○, 1 or yes give "1"; other text is kept as
            // it is.
            if (wCell.Column.Key.StartsWith("TENSYUTU"))
            {
                switch (value)
                {
                    case "0":
                    case "":
                    case "no":
                        value = "0";
                        break;
                    case "○":
                    case "1":
                    case "yes":
                        value = "1";
                        break;

                }
            }
            // SetValue with true records the change like a user edit, so AfterCellUpdate marks
            // IsEdit.
            wCell.SetValue(value, true);
        }

        #endregion

        #region 複数セル操作

        /// <summary>
        /// 複数行コピー貼り付け用にコレクションをフィルターする。
        /// 目的：
        ///     ・グリッド：非表示／非選択列を貼り付け対象のコレクションから除外する。
        /// </summary>
        /// <param name="colms"></param>
        /// <returns></returns>
        protected override List<UltraGridColumn> GetColmunsFilterSelectedCell(List<UltraGridColumn> colms)
        {
            //非表示列削除
            //非選択列削除
            return colms.Where(q => (!q.Hidden) && q.CellActivation != Activation.Disabled).ToList();
        }
        protected override void DeleteMultiSelectedCellsOfGrid(UltraGrid grid)
        {
            // Clears the selected cells in visible, editable columns: transfer-out goes back to
            // "0", everything else to null.
            try
            {
                //選択列のうち編集可能な列を取得
                var wColList
                    = GetColmunsFilterSelectedCell(base.GetColumnsSelectedCells(grid))
                    .Where(q => q.CellActivation == Activation.AllowEdit).ToList();

                foreach (UltraGridCell cell in grid.Selected.Cells)
                {
                    // Only cells whose column survives the filter are touched; cells in other
                    // selected columns are ignored.
                    if (wColList.FirstOrDefault(q => q.Key == cell.Column.Key) != null)
                    {
                        var wTargetCell = grid.Rows[cell.Row.Index].Cells[cell.Column.Index];
                        //編集可能でないセルがあれば中断
                        if (wTargetCell.Activation != Activation.AllowEdit)
                        {
                            // The first non-editable cell stops the whole loop, so cells after it
                            // in the selection are not cleared.
                            return;
                        }

                        // Transfer-out must not be null, so it is reset to "0", matching the value
                        // used by the single-row delete.
                        string newValue = cell.Column.Key.StartsWith("TENSYUTU") ? "0" : null;
                        wTargetCell.SetValue(newValue, true);
                    }
                }
            }
            catch (Exception exc)
            {
                LoggerWrap.Warning(exc.Message, exc.StackTrace);
            }
        }
        protected void ClearAllCellsValue(UltraGrid grid)
        {
            // Empties the six data columns of every row, the step before a file drop fills them;
            // SYUSSEKI_BANGO is not touched, so the attendance numbers stay.
            UltraGridCell _JidoKanriCodeCell = null;
            UltraGridCell _JidoNameCell = null;
            UltraGridCell _JidoNamekanaCell = null;
            UltraGridCell _JidoBirdthday = null;
            UltraGridCell _JidoSeibetuCell = null;
            UltraGridCell _JidoTenshutsuCell = null;
            
            // Each cell is written through SetValue, so every clear counts as an edit.
            foreach (UltraGridRow RoW in grid.Rows)
            {
                _JidoKanriCodeCell = RoW.Cells["JIDO_KANRI_CD"];
                _JidoNameCell = RoW.Cells["JIDO_NAME"];
                _JidoNamekanaCell = RoW.Cells["JIDO_NAME_KANA"];
                _JidoBirdthday = RoW.Cells["BIRTHDAY"];
                _JidoSeibetuCell = RoW.Cells["SEIBETU"];
                _JidoTenshutsuCell = RoW.Cells["TENSYUTU"];

                if (_JidoKanriCodeCell != null)
                {
                    _JidoKanriCodeCell.SetValue(null, true);
                }
                if (_JidoNameCell != null)
                {
                    _JidoNameCell.SetValue(null, true);
	            }
                if (_JidoNamekanaCell != null)
	            {
                    _JidoNamekanaCell.SetValue(null, true);
	            }
                if (_JidoBirdthday != null)
	            {
                    _JidoBirdthday.SetValue(null, true);
	            }
                if (_JidoSeibetuCell != null)
                {
                    _JidoSeibetuCell.SetValue(null, true);
                }
                if (_JidoTenshutsuCell != null)
                {
                    // Transfer-out is reset to the byte value of BOOL_YES_NO.NO, not null.
                    _JidoTenshutsuCell.SetValue(((byte)BOOL_YES_NO.NO), true);
                }
            }
        }

        #endregion

        #endregion

        #region コンポーネントの後片付け
        /// <summary>
        /// 何かのリソースを使用していたら使用しているリソースを開放する
        /// </summary>
        /// <param name="disposing">マネージリソース又はアンマネージリソースの状態を示す</param>
        /// <remarks>デザイナで生成されたソースは変更しない事</remarks>
        protected override void Dispose(bool disposing)
        {
            // Releases the designer container only on explicit disposal, then lets the base class
            // dispose the rest.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #endregion

        #region Windows フォーム デザイナで生成されたコード

        /// <summary>
        /// デザイナのサポートに必要なメソッドです。
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
        }

        #endregion
    }
}
