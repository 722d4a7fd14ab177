/*
 * Serves as the base for screens that show data in Infragistics grids. It lays out a header, a
 * control strip, a grid body and a hidden footer, and drives loading through a fixed chain of
 * virtual hooks run from the Load event. Subclasses supply the grids through FormGrids and fill
 * them in LoadGridData. Through GetColmunsFilterSelectedCell and SetCellPastData they also decide
 * which selected columns take part in copy, paste and delete, and how a pasted value is written.
 * The rest is shared grid behaviour: keyboard movement and edit-mode entry, tab-separated
 * clipboard copy and paste with optional quoting, row and scroll syncing between ugdLeft and
 * ugdRight, and Excel export of those two grids. The right-click handlers store the clicked grid
 * in ActiveGrid for the context-menu handler, and isUsePastMultiLineMode switches both the copy
 * format and the paste parsing.
 */
using System;
using System.Windows.Forms;
using System.ComponentModel;
using Infragistics.Win.UltraWinGrid;
using System.Collections.Generic;
using Infragistics.Win;
using zaltaZo.Common.Utils;
using System.Linq;
using quateto.Common.Filter;
using System.Drawing;
using System.IO;
using Infragistics.Shared;
using zaltaZo.Data.Enums;
using zaltaZo.Data.Entities;
using quateto.Common.Forms;

namespace quateto.Common.Controls.Main {
    /// <summary>
    /// ※グリッド有り画面の基底クラスです
    /// </summary>
    public class SubHasGridBase : SubContentBase {

        /// <summary>
        /// コントロールが属性したコンポーネント。
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// サブボディのパネル
        /// </summary>
        protected System.Windows.Forms.Panel pnlSubBody;

        /// <summary>
        /// 一覧グリッド
        /// </summary>
        protected Infragistics.Win.UltraWinGrid.UltraGrid ugdLeft;

        /// <summary>
        /// 一覧グリッド
        /// </summary>
        protected Infragistics.Win.UltraWinGrid.UltraGrid ugdRight;

        /// <summary>
        /// サブフォッターのパネル
        /// </summary>
        protected System.Windows.Forms.Panel pnlSubFooter;

        /// <summary>
        /// Excel出力コンポーネント
        /// </summary>
        protected Infragistics.Win.UltraWinGrid.ExcelExport.UltraGridExcelExporter ugeExcelExport;

        /// <summary>
        /// 一覧右グリッドサイズ転換
        /// </summary>
        protected bool _ugdLeftSuspend = false;

        /// <summary>
        /// 一覧左グリッドサイズ転換
        /// </summary>
        protected bool _ugdRightSuspend = false;

        /// <summary>
        /// 一覧左グリッド幅
        /// </summary>
        protected int _ugdLefWidth;

        /// <summary>
        /// 一覧右グリッド幅
        /// </summary>
        protected int _ugdRightWidth;

        /// <summary>
        /// 一覧下グリッド高さ
        /// </summary>
        protected int _ugdBottomHeight;

        /// <summary>
        /// 一覧グリッド
        /// </summary>
        protected Infragistics.Win.UltraWinGrid.UltraGrid ugdRightB;

        /// <summary>
        /// 一覧グリッド
        /// </summary>
        protected Infragistics.Win.UltraWinGrid.UltraGrid ugdLeftB;
        /// <summary>
        /// グリッドイベント処理中フラグ
        /// </summary>
        protected bool _isGridBusyEvent = false;

        /// <summary>
        /// 一覧グリッド
        /// </summary>
        protected Infragistics.Win.UltraWinGrid.UltraGrid ugdRightDL;

        /// <summary>
        /// 一覧グリッド
        /// </summary>
        protected Infragistics.Win.UltraWinGrid.UltraGrid ugdLeftDL;

        /// <summary>
        /// アクティブグリッド
        /// </summary>
        protected Infragistics.Win.UltraWinGrid.UltraGrid ActiveGrid;

        /// <summary>
        /// グリッドコンテキストメニュー
        /// </summary>
        protected ContextMenuStrip GridContextMenuStrip;

        /// <summary>
        /// 選択中のセルリスト
        /// </summary>
        protected List<UltraGridCell> SelectedCellsOfGrid;

        /// <summary>
        /// グリッドのクリック状態
        /// </summary>
        protected Infragistics.Win.UltraWinGrid.CellClickAction _GridCellClickAction = Infragistics.Win.UltraWinGrid.CellClickAction.Edit;

        /// <summary>
        /// 入力値行のモード
        /// </summary>
        protected bool isUsePastMultiLineMode = false;

        ///<summary>
        /// 都道府県、市町村が選択した初期状態true
        /// </summary>
        private bool _loadingWithRead = true;

        /// <summary>
        /// 都道府県選択ボックス
        /// </summary>
        protected Infragistics.Win.UltraWinGrid.UltraCombo prefBox;

        /// <summary>
        /// 市町村選択ボックス
        /// </summary>
        protected Infragistics.Win.UltraWinGrid.UltraCombo cityBox;

        /// <summary>
        /// 一括入力欄
        /// </summary>
        protected System.Windows.Forms.Panel pnlBatchSetBtn;

        /// <summary>
        /// 都道府県、市町村選択欄
        /// </summary>
        protected System.Windows.Forms.Panel pnlPlaceChoice;

        /// <summary>
        /// 都道府県ラベル
        /// </summary>
        protected System.Windows.Forms.Panel pnlPrefLabel;

        /// <summary>
        /// 市町村ラベル
        /// </summary>
        protected System.Windows.Forms.Panel pnlCityLabel;

        /// <summary>
        /// 都道府県選択ボックス
        /// </summary>
        protected System.Windows.Forms.Panel pnlPrefBox;

        /// <summary>
        /// 市町村選択ボックス
        /// </summary>
        protected System.Windows.Forms.Panel pnlCityBox;

        /// <summary>
        ///一括設定ボタン
        /// </summary>
        protected System.Windows.Forms.Button batchSetBtn;

        /// <summary>
        /// SubHasGridBaseクラスの新しいインスタンスを初期化します。
        /// </summary>
        public SubHasGridBase() : base() {
            // InitializeComponent has to run first because it creates pnlSubBody and pnlSubFooter,
            // which the child-index calls below reorder together with the header and control
            // panels inherited from the base.
            this.InitializeComponent();

            this.SuspendLayout();
            // WinForms docks children from the highest index down. pnlSubBody is docked Fill in
            // InitializeComponent and gets index 0 here, so it is laid out last and takes whatever
            // space the header, control and bottom-docked footer panels leave. Changing these
            // indices changes which panel gets squeezed.
            this.Controls.SetChildIndex(this.pnlSubHeader, 2);
            this.Controls.SetChildIndex(this.pnlSubControl, 1);
            this.Controls.SetChildIndex(this.pnlSubFooter, 3);
            this.Controls.SetChildIndex(this.pnlSubBody, 0);
            // The footer starts hidden. A subclass that needs it sets Visible itself, and the
            // Fill-docked body then shrinks to make room.
            this.pnlSubFooter.Visible = false;

            this.ResumeLayout();

            //フォームのロードイベント登録
            this.Load += new EventHandler(this.SubOutputHasGridBase_Load);
            // Load runs the loading chain in SubOutputHasGridBase_Load. Resize goes to OnResize,
            // which is empty here, so a subclass can override it to lay out its grids again.
            this.Resize += new EventHandler(this.OnResize);
        }

        /// <summary>
        /// SubOutputHasGridBaseのロードイベント
        /// </summary>
        private void SubOutputHasGridBase_Load(System.Object sender, System.EventArgs e) {
            // The progress window is shown before any work and closed in the finally block. It
            // therefore disappears on success, on an exception, and on the early return taken for
            // screens still under development.
            Forms.FrmProgress mForm = new Forms.FrmProgress();
            try {
                mForm.Show();
                mForm.Refresh();
                // AppStarting is put back to Default in the finally block. LoadData switches the
                // cursor to WaitCursor and back on its own while it runs.
                this.Cursor = Cursors.AppStarting;

                // When the base reports the function as under development, DisplayUnderDevelop
                // hides the control strip and every grid, and no data is read. The finally block
                // still runs, so CheckSettingData is called in this case too.
                if (this.IsUnderDevelopmentFunc) {
                    this.DisplayUnderDevelop();
                    return;
                }
                // The order matters: data context first, then cached display names, then
                // pre-loaded data, then SetupGrid. Grid appearance is therefore applied before
                // LoadData asks the subclass to fill the grids. A subclass overriding one of these
                // hooks can rely on the earlier ones having already run.
                this.InitializeDataContext();//ロードイベント最初段階で必須項目のみ取得
                this.InitializeLoadData();//問題表示名をキャシュから取得
                this.PreLoadData();//事前データ取得
                this.SetupGrid();

                // When LoadingWithRead is set to false in the designer or by a subclass, the
                // screen opens with configured but empty grids. The subclass then has to call
                // LoadData itself later.
                if (LoadingWithRead) {
                    this.LoadData();//データ読み込み

                }

            }
            catch (Exception ex) {
                // Any exception from the chain is logged and shown to the user but not rethrown,
                // so the screen still opens. This includes the NotImplementedException thrown when
                // FormGrids or LoadGridData is not overridden.
                zaltaZo.Common.Utils.LoggerWrap.Error(ex.Message, ex.StackTrace);
                this.ShowExceptionMessage(ex);
            }
            finally {
                this.Cursor = Cursors.Default;

                mForm.Close();
                // Runs after every path through the handler, including failures and the
                // under-development return. An override of CheckSettingData must therefore not
                // assume the data was loaded.
                this.CheckSettingData();
            }

        }

        /// <summary>
        /// データ情報読込時の初期動作設定の取得・設定を行います。 <para/>
        /// (フォーム読み込み時に、LoadDataメソッドを利用してデータを読み込むかどうか)
        /// </summary>
        [Category("動作")]
        [Description("フォーム読み込み時に、LoadDataメソッドを利用してデータを読み込むかどうかを示します。")]
        [DefaultValue(true)]
        public bool LoadingWithRead {
            // The field starts as true, matching the DefaultValue(true) attribute, so the designer
            // writes the property into code only when it is switched to false.
            get { return this._loadingWithRead; }
            set { this._loadingWithRead = value; }
        }

        /// <summary>
        /// 画面のタイトルを示します。
        /// </summary>
        override protected string TitleName {
            get {
                // The title is kept only as the text of the inherited ulblTitle label. ExcelOutPut
                // reads it back to build the proposed file name.
                return this.ulblTitle.Text;
            }
            set {
                this.ulblTitle.Text = value;
            }
        }

        /// <summary>
        /// フォーム上にあるグリッドコントロールを返します。
        /// </summary>
        protected virtual UltraGrid[] FormGrids {
            get {
                // Every method here that loops over all grids reads this property: SetupGrid,
                // InitializeGridView, SuspendGrid, ResumeGrid and DisplayUnderDevelop. A subclass
                // must therefore override it. The null check in SetupGrid only covers an override
                // that returns null.
                throw new NotImplementedException("[Grids]がオーバーライドされていません。");
            }
        }

        /// <summary>
        /// グリッド行の自動サイズ調整の最大行数を返します。
        /// </summary>
        protected virtual int GridAutoResizeColumnRows {
            get {
                return 10;
            }
        }

        /// <summary>
        /// グリッドの複数編集を行うかどうかを返します。
        /// </summary>
        protected virtual bool GridMultiEdit {
            get {
                return false;
            }
        }

        /// <summary>
        /// グリッドの設定をおこないます。
        /// </summary>
        protected virtual void SetupGrid() {
            // Using the same colour for BackColor and BackColor2 makes any gradient header style
            // render as one flat colour.
            Color backColor = Color.LightCyan;
            if (this.FormGrids != null) {
                foreach (UltraGrid Grid in this.FormGrids) {
                    // Each grid in FormGrids gets the same layout-level settings. Band-level
                    // overrides applied later, such as those from
                    // SetupDisplayLayoutCellSelectMode, take precedence over them.
                    Grid.DisplayLayout.Override.CellSpacing = 0;
                    Grid.DisplayLayout.Override.CellPadding = 0;
                    Grid.TextRenderingMode = Infragistics.Win.TextRenderingMode.GDIPlus;
                    Grid.DisplayLayout.Override.HeaderStyle = Infragistics.Win.HeaderStyle.Standard;
                    Grid.DisplayLayout.Override.HeaderAppearance.BackColor = backColor;
                    Grid.DisplayLayout.Override.HeaderAppearance.BackColor2 = backColor;
                    Grid.DisplayLayout.Override.ActiveAppearancesEnabled = Infragistics.Win.DefaultableBoolean.False;
                    // ShowEmptyRows fills the area below the last data row with blank rows, so a
                    // short list still looks like a full table.
                    Grid.DisplayLayout.EmptyRowSettings.ShowEmptyRows = true;
                    Grid.DisplayLayout.Override.DefaultRowHeight = 25;
                    Grid.DisplayLayout.BorderStyle = Infragistics.Win.UIElementBorderStyle.Solid;
                    Grid.DisplayLayout.GroupByBox.Hidden = true;
                    Grid.DisplayLayout.Override.AllowColMoving = AllowColMoving.NotAllowed;
                    Grid.DisplayLayout.Override.AllowColSizing = AllowColSizing.None;
                    Grid.DisplayLayout.Override.AllowRowFiltering = Infragistics.Win.DefaultableBoolean.False;
                    Grid.DisplayLayout.Override.AllowRowLayoutCellSizing = RowLayoutSizing.None;
                    Grid.DisplayLayout.Override.AllowRowLayoutLabelSizing = RowLayoutSizing.None;
                    Grid.DisplayLayout.Override.RowSizingAutoMaxLines = 10;
                    // With RowSizing Fixed, every row keeps the DefaultRowHeight of 25 set above.
                    // RowSizingAutoMaxLines only takes effect in the auto-sizing modes.
                    Grid.DisplayLayout.Override.RowSizing = RowSizing.Fixed;
                    Grid.DisplayLayout.Override.HeaderClickAction = HeaderClickAction.Select;
                    // Cell, column and row selection are all off here. Screens that need selection
                    // turn it back on for band 0 with SetupDisplayLayoutCellSelectMode or
                    // AddSettingMultiCellSelectOfGrid.
                    Grid.DisplayLayout.Override.SelectTypeCell = SelectType.None;
                    Grid.DisplayLayout.Override.SelectTypeCol = SelectType.None;
                    Grid.DisplayLayout.Override.SelectTypeRow = SelectType.None;
                    // _GridCellClickAction starts as Edit, so a click puts a cell into edit mode.
                    // A subclass changes the field before SetupGrid runs to get a different click
                    // behaviour on all its grids.
                    Grid.DisplayLayout.Override.CellClickAction = _GridCellClickAction;
                    // With the IME disabled, keystrokes go straight into the grid instead of
                    // through a composition window.
                    Grid.ImeMode = ImeMode.Disable;
                }
            }
        }

        /// <summary>
        /// Gridセル選択SettingsMode設定
        /// </summary>
        protected virtual void SetupDisplayLayoutCellSelectMode(UltraGrid grid, CellClickAction action, SelectType type) {
            // Sets the active-cell border and the selection mode of band 0 in one go. Any
            // exception is logged as a warning, and the remaining settings are then skipped.
            try {
                //Activeセル
                grid.DisplayLayout.Override.ActiveCellAppearance.BorderColor = Color.RoyalBlue;
                grid.DisplayLayout.Override.ActiveCellBorderThickness = 4;

                // Only the Extended type gets the silver selected-cell background and the coloured
                // selection overlay. With other types, selected cells keep the grid's default
                // look.
                if (type == SelectType.Extended) {
                    //選ばれているセル
                    grid.DisplayLayout.Bands[0].Override.SelectedCellAppearance.BackColor = Color.Silver;
                    //選ばれているセルOverlayズ
                    grid.DisplayLayout.SelectionOverlayColor = Color.DarkBlue;
                    //選ばれているセルOverlayズ枠
                    grid.DisplayLayout.SelectionOverlayBorderColor = Color.Magenta;
                }

                //セル、行範囲のマルチ選択
                grid.DisplayLayout.Bands[0].Override.MultiCellSelectionMode = MultiCellSelectionMode.Standard;

                // The same type is applied to cells and rows of band 0 only. Child bands keep the
                // layout-level None set in SetupGrid.
                grid.DisplayLayout.Bands[0].Override.SelectTypeCell = type;
                grid.DisplayLayout.Bands[0].Override.SelectTypeRow = type;

                //效インタラクMode
                grid.DisplayLayout.Bands[0].Override.CellClickAction = action;

                //マルチセル選択有効空欄追加。
                grid.DisplayLayout.Bands[0].Override.AllowMultiCellOperations = AllowMultiCellOperation.Copy | AllowMultiCellOperation.Undo | AllowMultiCellOperation.Redo;

            }
            catch (Exception ex) {
                LoggerWrap.Warning(ex.Message, ex.StackTrace);
            }
        }

        /// <summary>
        /// Gridセル選択SettingsMode追加
        /// </summary>
        protected virtual void AddSettingMultiCellSelectOfGrid(UltraGrid grid) {
            // Applies the same settings as SetupDisplayLayoutCellSelectMode called with Extended
            // and _GridCellClickAction, with one difference: multi-cell operations allow only Undo
            // and Redo. The grid's built-in multi-cell Copy is therefore not enabled by this
            // method.
            try {
                //Activeセル
                grid.DisplayLayout.Override.ActiveCellAppearance.BorderColor = Color.RoyalBlue;
                grid.DisplayLayout.Override.ActiveCellBorderThickness = 4;

                //選ばれているセル
                grid.DisplayLayout.Bands[0].Override.SelectedCellAppearance.BackColor = Color.Silver;

                //選ばれているセルOverlayズ
                grid.DisplayLayout.SelectionOverlayColor = Color.DarkBlue;

                //選ばれているセルOverlayズ枠
                grid.DisplayLayout.SelectionOverlayBorderColor = Color.Magenta;

                //セル、行範囲のマルチ選択
                grid.DisplayLayout.Bands[0].Override.MultiCellSelectionMode = MultiCellSelectionMode.Standard;

                grid.DisplayLayout.Bands[0].Override.SelectTypeCell = SelectType.Extended;
                grid.DisplayLayout.Bands[0].Override.SelectTypeRow = SelectType.Extended;

                //效インタラクMode
                grid.DisplayLayout.Bands[0].Override.CellClickAction = _GridCellClickAction;

                //マルチセル選択有効空欄追加。
                grid.DisplayLayout.Bands[0].Override.AllowMultiCellOperations = AllowMultiCellOperation.Undo | AllowMultiCellOperation.Redo;

            }
            catch (Exception ex) {
                LoggerWrap.Warning(ex.Message, ex.StackTrace);
            }
        }

        /// <summary>
        /// グリッドのデータソースを取得・セットします
        /// </summary>
        virtual protected bool LoadGridData() {
            // LoadData calls this between SuspendGrid and ResumeGrid, so painting and summary
            // recalculation are held off while the subclass replaces the data source. The bool it
            // returns is not looked at there.
            throw new NotImplementedException("グリッドデータ取得／設定処理[LoadGridData]がオーバーライドされていません。");
        }

        /// <summary>
        /// グリッド表示を初期化する
        /// </summary>
        virtual protected void InitializeGridView() {
            // Called by LoadData after ResumeGrid, so row filters are evaluated again against the
            // newly loaded rows.
            foreach (UltraGrid grid in this.FormGrids) {
                grid.DisplayLayout.RefreshFilters();
            }
        }

        /// <summary>
        /// Must be paired with ResumeGrid. BeginUpdate stops painting and SuspendSummaryUpdates
        /// stops summary recalculation on every grid in FormGrids until the matching calls are
        /// made.
        /// </summary>
        protected void SuspendGrid() {
            this.Cursor = Cursors.AppStarting;
            foreach (var parts in this.FormGrids) {
                parts.BeginUpdate();
                parts.SuspendSummaryUpdates();
            }
        }

        protected void ResumeGrid() {
            foreach (var parts in this.FormGrids) {
                // Summaries are resumed with recalculation before EndUpdate, so the first repaint
                // after loading already shows current totals.
                parts.ResumeSummaryUpdates(true);
                parts.EndUpdate();
            }
            this.Cursor = Cursors.Default;
        }

        // コレクションを配列に変換
        public UltraGridColumn[] GetColumnsCollectionArray(ColumnsCollection cols) {
            // CopyTo into a plain array lets callers use LINQ on the columns. The single-cell
            // paste path uses it to list every column of band 0.
            UltraGridColumn[] arr = new UltraGridColumn[cols.Count];
            cols.CopyTo(arr, 0);
            return arr;
        }

        /// <summary>
        ///Number空欄に文字を入力しても場合によって、文字認識できないこと
        /// エディットMode進入のKeyCharかどうか
        /// </summary>
        protected bool IsKeyPressCanEnterEditMode(UltraGrid grid, System.Windows.Forms.KeyPressEventArgs e) {
            // True only for a printable key on an active cell that is editable at both cell and
            // column level, uses a text editor, and is not already being edited. Callers pair it
            // with DoEnterEditMode, so typing on a selected cell starts editing with that
            // character.
            return !char.IsControl(e.KeyChar) && !(grid == null)
                    && !(grid.ActiveCell == null)
                    && grid.ActiveCell.Activation == Activation.AllowEdit
                    && grid.ActiveCell.Column.CellActivation == Activation.AllowEdit
                    && grid.ActiveCell.EditorResolved is EditorWithText
                    && !grid.ActiveCell.IsInEditMode;
        }

        /// <summary>
        ///KeyPressイベントのEnterキーをしたら、下Cellに移動すること
        /// </summary>
        protected void DoEnterToMoveDown(UltraGrid grid, System.Windows.Forms.KeyPressEventArgs e) {
            // Acts only outside edit mode. The active cell moves to the same column of the next
            // sibling row and becomes the only selected cell. Any exception from the move is
            // logged as a warning, and e.Handled is set either way, so the Enter key is consumed.
            if (!grid.ActiveCell.IsInEditMode) {
                try {
                    grid.PerformAction(UltraGridAction.ExitEditMode, false, false);
                    grid.Selected.Cells.Clear();
                    grid.ActiveCell = grid.ActiveRow.GetSibling(SiblingRow.Next).Cells[grid.ActiveCell.Column];
                    grid.ActiveCell.Selected = true;
                }
                catch (Exception ex) {
                    LoggerWrap.Warning(ex.Message, ex.StackTrace);
                }
                e.Handled = true;
            }
        }

        /// <summary>
        ///エディットMode進入して、入力してるキーを入れること
        /// </summary>
        protected void DoEnterEditMode(UltraGrid grid, System.Windows.Forms.KeyPressEventArgs e) {
            // Entering edit mode and then overwriting the editor text makes the first keystroke
            // replace the old value instead of adding to it. SelectionStart 1 places the caret
            // right after that one character.
            grid.PerformAction(UltraGridAction.EnterEditMode);
            EditorWithText editor = (EditorWithText)grid.ActiveCell.EditorResolved;
            editor.TextBox.Text = e.KeyChar.ToString();
            editor.TextBox.SelectionStart = 1;
        }

        /// <summary>
        ///エディットMode進入して、Cellに指定値を入れること
        /// </summary>
        protected void DoInputCellValue(UltraGrid grid, string value) {
            // Same sequence as DoEnterEditMode, but with a whole string as the new text. The caret
            // position is set to 1 as there.
            grid.PerformAction(UltraGridAction.EnterEditMode);
            EditorWithText editor = (EditorWithText)grid.ActiveCell.EditorResolved;
            editor.TextBox.Text = value;
            editor.TextBox.SelectionStart = 1;
        }

        /// <summary>
        ///Displayしている表示のカラム I d値取得すること
        /// </summary>
        protected virtual bool GetFirstAndEndColmunIndexOnDisplay(UltraGrid grid, out int fPos, out int ePos) {
            UltraGridColumn[] colmuns = new UltraGridColumn[grid.DisplayLayout.Bands[0].Columns.Count];
            grid.DisplayLayout.Bands[0].Columns.CopyTo(colmuns, 0);
            // A column counts as displayed when it is not hidden and its row-layout label position
            // is not LabelOnly. The array keeps band 0's collection order, not the on-screen
            // order.
            UltraGridColumn[] dispColmuns = colmuns.Where(q => !q.Hidden && !q.RowLayoutColumnInfo.LabelPosition.Equals(LabelPosition.LabelOnly)).ToArray();

            //デフォルト値
            fPos = 0;
            ePos = grid.DisplayLayout.Bands[0].Columns[grid.DisplayLayout.Bands[0].Columns.Count - 1].Index;

            if (dispColmuns != null) {
                // The results come from the first and last displayed columns. ePos is looked up
                // again by key, which yields that same column's Index. Example: columns 0 to 5
                // with 0 and 5 hidden give fPos 1 and ePos 4.
                fPos = dispColmuns[0].Index;
                ePos = grid.DisplayLayout.Bands[0].Columns[dispColmuns.Last().Key].Index;

                return true;
            }
            return false;

        }

        /// <summary>
        ///グリッドのカーソルキーを行動設定すること
        /// </summary>
        protected void SetActionCursorKeyOfGrid(UltraGrid grid, System.Windows.Forms.KeyEventArgs e) {
            // This overload passes true, so Tab and Shift+Tab pressed during editing are turned
            // into moves.
            setActionCursorKey(grid, e, true);
        }

        /// <summary>
        ///グリッドのカーソルキーを行動設定すること
        ///  true TabかEscapeをしたら、移動ない
        ///  false TabかEscapeをしたら、移動する
        /// </summary>
        protected void SetActionCursorKeyOfGrid(UltraGrid grid, System.Windows.Forms.KeyEventArgs e, bool isTabEsc) {
            setActionCursorKey(grid, e, isTabEsc);
        }

        /// <summary>
        ///グリッドのカーソルキーを行動設定すること
        ///  true TabかEscapeをしたら、移動ない
        ///  false TabかEscapeをしたら、移動する
        /// </summary>
        private void setActionCursorKey(UltraGrid grid, System.Windows.Forms.KeyEventArgs e, bool isTabEscape) {

            if (grid.ActiveCell.IsInEditMode) {

                // A true flag makes Tab leave edit mode and move to the cell below, and Shift+Tab
                // to the cell above. With false, keys pressed during editing are left entirely to
                // the editor.
                if (isTabEscape) {

                    switch (e.KeyData) {
                        case Keys.Tab:
                            grid.PerformAction(UltraGridAction.ExitEditMode, false, false);
                            grid.PerformAction(UltraGridAction.BelowCell, false, false);
                            e.Handled = true;
                            break;
                        case Keys.Tab | Keys.Shift:
                            grid.PerformAction(UltraGridAction.ExitEditMode, false, false);
                            grid.PerformAction(UltraGridAction.AboveCell, false, false);
                            e.Handled = true;
                            break;
                    }
                }

            }
            else {

                // Outside edit mode, Up and Down, with or without Shift, move the active cell to
                // the same column of the previous or next sibling row. The moved cell is left as
                // the only selected cell, so Shift does not extend the selection. Right and Left
                // run the BelowCell and AboveCell actions, the same moves Tab and Shift+Tab make
                // while editing.
                switch (e.KeyData) {
                    case Keys.Up:
                    case Keys.Up | Keys.Shift:
                        grid.PerformAction(UltraGridAction.ExitEditMode, false, false);
                        grid.Selected.Cells.Clear();
                        grid.ActiveCell = grid.ActiveRow.GetSibling(SiblingRow.Previous).Cells[grid.ActiveCell.Column];
                        grid.ActiveCell.Selected = true;
                        e.Handled = true;
                        break;
                    case Keys.Down:
                    case Keys.Down | Keys.Shift:

                        grid.PerformAction(UltraGridAction.ExitEditMode, false, false);
                        grid.Selected.Cells.Clear();
                        grid.ActiveCell = grid.ActiveRow.GetSibling(SiblingRow.Next).Cells[grid.ActiveCell.Column];
                        grid.ActiveCell.Selected = true;
                        e.Handled = true;
                        break;
                    case Keys.Right:
                        grid.PerformAction(UltraGridAction.ExitEditMode, false, false);
                        grid.PerformAction(UltraGridAction.BelowCell, false, false);
                        e.Handled = true;
                        break;
                    case Keys.Left:
                        grid.PerformAction(UltraGridAction.ExitEditMode, false, false);
                        grid.PerformAction(UltraGridAction.AboveCell, false, false);
                        e.Handled = true;
                        break;
                }
            }
        }

        /// <summary>
        ///カーソル移動Mode
        /// </summary>
        virtual protected void MoveCursor() {

        }

        /// <summary>
        ///グリッドのカーソル左右
        /// </summary>
        protected Infragistics.Win.UltraWinGrid.UltraGridCell GetNextMoveCell(Infragistics.Win.UltraWinGrid.UltraGrid ultraGrid, int nStratRowIndex, int nLastRowIndex, int nStratColumnIndex, int nLastColumnIndex, int moveDirection) {
            // Starts from the active cell and steps through the area bounded by the given first
            // and last row and column indexes. The stepping helper is chosen by moveDirection, and
            // stepping stops when _IsPossibleEditCell accepts a cell. If no cell is found within
            // the try limit, or moveDirection is not 1, 2, 5 or 6, the active cell itself is
            // returned.
            UltraGridCell oNextCell = ultraGrid.ActiveCell;

            bool IsPossibleEditCell = false;

            //  繰り返しに対するために 1加えます
            int dispRowCount = (nLastRowIndex - nStratRowIndex + 1);
            int dispColumnCount = (nLastColumnIndex - nStratColumnIndex + 1);
            // The try limit is the number of cells in the area, so a full lap can be made without
            // looping forever when no cell is editable. Example: rows 3 to 7 and columns 2 to 5
            // give 5 × 4 = 20 tries.
            int possibleMaxCount = (dispRowCount * dispColumnCount);
            int loopCount = 0;

            // Direction 2 steps down the columns, 1 and 5 step along each row to the next row, and
            // 6 steps along each row going upward. The downward search allows one more try than
            // the others, 21 in the example above.
            if (moveDirection == 2) {
                do {
                    oNextCell = _GetDownMoveCell(ultraGrid, oNextCell, nStratRowIndex, nLastRowIndex, nStratColumnIndex, nLastColumnIndex);
                    if (_IsPossibleEditCell(oNextCell)) {
                        IsPossibleEditCell = true;
                        break;
                    }
                    loopCount++;


                } while (loopCount < possibleMaxCount + 1);
            }
            else if (moveDirection == 1) {
                do {
                    oNextCell = _GetRigthMoveCell(ultraGrid, oNextCell, nStratRowIndex, nLastRowIndex, nStratColumnIndex, nLastColumnIndex);
                    if (_IsPossibleEditCell(oNextCell)) {
                        IsPossibleEditCell = true;
                        break;
                    }
                    loopCount++;


                } while (loopCount < possibleMaxCount);
            }
            else if (moveDirection == 5) {
                do {
                    oNextCell = _GetFrontToBackMoveCell(ultraGrid, oNextCell, nStratRowIndex, nLastRowIndex, nStratColumnIndex, nLastColumnIndex);
                    if (_IsPossibleEditCell(oNextCell)) {
                        IsPossibleEditCell = true;
                        break;
                    }
                    loopCount++;


                } while (loopCount < possibleMaxCount);
            }
            else if (moveDirection == 6) {
                do {
                    oNextCell = _GetFrontToBackReverseMoveCell(ultraGrid, oNextCell, nStratRowIndex, nLastRowIndex, nStratColumnIndex, nLastColumnIndex);
                    if (_IsPossibleEditCell(oNextCell)) {
                        IsPossibleEditCell = true;
                        break;
                    }
                    loopCount++;

                } while (loopCount < possibleMaxCount);
            }

            // No editable cell was found, so the caller gets the active cell back and the cursor
            // stays where it was.
            if (!IsPossibleEditCell) {
                oNextCell = ultraGrid.ActiveCell;
            }

            return oNextCell;
        }

        /// <summary>
        /// 下へ進むKeyを押下る場合, 現在のセルから下Cellを返すこと
        /// </summary>
        private Infragistics.Win.UltraWinGrid.UltraGridCell _GetDownMoveCell(Infragistics.Win.UltraWinGrid.UltraGrid ultraGrid, UltraGridCell cell, int nStratRowIndex, int nLastRowIndex, int nStratColumnIndex, int nLastColumnIndex) {

            //上下位置は指定するエリアを出たし、指定した位置に移ること
            int cRowIndex = cell.Row.Index;
            int cColumnIndex = cell.Column.Index;
            int rowIndex = cRowIndex;
            int colomnIndex = cColumnIndex;

            if (cRowIndex < nStratRowIndex || nLastRowIndex < cRowIndex) {
                cRowIndex = nStratRowIndex;

            }
            // At the last row of the area, the search wraps to the first row of the next column,
            // and past the last column back to the first column. Example with rows 0 to 2 and
            // columns 1 to 3: from row 2, column 1 the next cell is row 0, column 2, and from row
            // 2, column 3 it is row 0, column 1.
            if (cRowIndex == nLastRowIndex) {
                rowIndex = nStratRowIndex;
                colomnIndex++;
                if (colomnIndex < nStratColumnIndex || nLastColumnIndex < colomnIndex) {
                    colomnIndex = nStratColumnIndex;
                }
            }
            else {
                // Any other row just moves one row down in the same column.
                rowIndex++;
            }


            //指定した位置に書く
            return ultraGrid.Rows[rowIndex].Cells[colomnIndex];
        }

        /// <summary>
        /// 右へ進むKeyを押下る場合, 現在のセルから右Cellを返すこと
        /// </summary>
        private Infragistics.Win.UltraWinGrid.UltraGridCell _GetRigthMoveCell(Infragistics.Win.UltraWinGrid.UltraGrid ultraGrid, UltraGridCell cell, int nStratRowIndex, int nLastRowIndex, int nStratColumnIndex, int nLastColumnIndex) {

            //上下位置は指定するエリアを出たし、指定した位置に移ること
            int cRowIndex = cell.Row.Index;
            int cColumnIndex = cell.Column.Index;
            int rowIndex = cRowIndex;
            int colomnIndex = cColumnIndex;

            // At the last column the row advances, or wraps from the last row back to the first,
            // and the column index then wraps to the first column below. Example with rows 0 to 1
            // and columns 2 to 4: from row 0, column 4 the next cell is row 1, column 2, and from
            // row 1, column 4 it is row 0, column 2.
            if (cColumnIndex == nLastColumnIndex) {
                if (cRowIndex == nLastRowIndex) {
                    rowIndex = nStratRowIndex;
                }
                else {
                    rowIndex++;
                }
            }
            // A current row outside the area sends the search to the area's first row.
            if (cRowIndex < nStratRowIndex || nLastRowIndex < cRowIndex) {
                rowIndex = nStratRowIndex;
                cColumnIndex = -1;
            }
            // Every step moves one column to the right. An index outside the column range is
            // brought back to the first column of the area.
            colomnIndex++;

            if (colomnIndex < nStratColumnIndex || nLastColumnIndex < colomnIndex) {
                colomnIndex = nStratColumnIndex;
            }

            //指定した位置に書く
            return ultraGrid.Rows[rowIndex].Cells[colomnIndex];
        }

        /// <summary>
        /// コピーしたエクセル文字列貼付できる場合, 次Cellを返すこと
        /// 行末かが次行の頭に移ること
        /// </summary>
        private Infragistics.Win.UltraWinGrid.UltraGridCell _GetFrontToBackMoveCell(Infragistics.Win.UltraWinGrid.UltraGrid ultraGrid, UltraGridCell cell, int nStratRowIndex, int nLastRowIndex, int nStratColumnIndex, int nLastColumnIndex) {
            //上下位置は指定するエリアを出たし、指定した位置に移ること
            int cRowIndex = cell.Row.Index;
            int cColumnIndex = cell.Column.Index;
            int rowIndex = cRowIndex;
            int colomnIndex = cColumnIndex;

            // Steps the same way as _GetRigthMoveCell: left to right along a row, then to the
            // first column of the next row, wrapping from the last row back to the first. Example
            // with rows 1 to 3 and columns 0 to 2: from row 3, column 2 the next cell is row 1,
            // column 0.
            if (cColumnIndex == nLastColumnIndex) {
                if (cRowIndex == nLastRowIndex) {
                    rowIndex = nStratRowIndex;
                }
                else {
                    rowIndex++;
                }
            }
            // As in the rightward step, a current row outside the area restarts at the first row
            // of the area.
            if (cRowIndex < nStratRowIndex || nLastRowIndex < cRowIndex) {
                rowIndex = nStratRowIndex;
                cColumnIndex = -1;
            }
            colomnIndex++;

            if (colomnIndex < nStratColumnIndex || nLastColumnIndex < colomnIndex) {
                colomnIndex = nStratColumnIndex;
            }

            //指定した位置に書く
            return ultraGrid.Rows[rowIndex].Cells[colomnIndex];
        }

        /// <summary>
        /// コピーしたエクセル文字列貼付できる場合, 次Cellを返すこと
        /// 行頭かが前行の最終行に移ること
        /// </summary>
        private Infragistics.Win.UltraWinGrid.UltraGridCell _GetFrontToBackReverseMoveCell(Infragistics.Win.UltraWinGrid.UltraGrid ultraGrid, UltraGridCell cell, int nStratRowIndex, int nLastRowIndex, int nStratColumnIndex, int nLastColumnIndex) {
            //上下位置は指定するエリアを出たし、指定した位置に移ること
            int cRowIndex = cell.Row.Index;
            int cColumnIndex = cell.Column.Index;
            int rowIndex = cRowIndex;
            int colomnIndex = cColumnIndex;

            // Here the last column steps up one row rather than down. Above the first row of the
            // area it wraps to the last row.
            if (cColumnIndex == nLastColumnIndex) {
                // Example with rows 0 to 2 and columns 1 to 3: from row 0, column 3 the row index
                // drops to -1 and wraps to 2. The column wraps from 4 to 1, giving row 2, column
                // 1.
                rowIndex--;
                if (rowIndex < nStratRowIndex) {
                    rowIndex = nLastRowIndex;
                }
            }

            // A current row outside the area starts the reverse walk at the last row, mirroring
            // the forward helpers.
            if (cRowIndex < nStratRowIndex || nLastRowIndex < cRowIndex) {
                rowIndex = nLastRowIndex;
                cColumnIndex = -1;
            }
            colomnIndex++;

            if (colomnIndex < nStratColumnIndex || nLastColumnIndex < colomnIndex) {
                colomnIndex = nStratColumnIndex;
            }

            //指定した位置に書く
            return ultraGrid.Rows[rowIndex].Cells[colomnIndex];
        }
        /// <summary>
        /// 入力して良いCellかどうか
        /// </summary>
        protected bool _IsPossibleEditCell(Infragistics.Win.UltraWinGrid.UltraGridCell cell) {

            // Every check below runs, and the cell is editable only if none of them clears the
            // flag. The cell needs a visible column, AllowEdit on its column, row and cell
            // activation, and a column key that starts with none of the five listed prefixes.
            bool blRet = true;

            if (cell.Column.Hidden) {
                blRet = false;
            }

            if (cell.Column.CellActivation != Infragistics.Win.UltraWinGrid.Activation.AllowEdit) {
                blRet = false;
            }

            if (cell.Row.Activation != Infragistics.Win.UltraWinGrid.Activation.AllowEdit) {
                blRet = false;
            }

            if (cell.Activation != Infragistics.Win.UltraWinGrid.Activation.AllowEdit) {
                blRet = false;
            }

            if (cell.Column.Key.StartsWith("CHECKBOX_")) {
                blRet = false;
            }

            if (cell.Column.Key.StartsWith("TOTAL_JIDO_")) {
                blRet = false;
            }

            if (cell.Column.Key.StartsWith("HEAD_KYOKA_")) {
                blRet = false;
            }

            if (cell.Column.Key.StartsWith("HEAD_TOKUTEN_")) {
                blRet = false;
            }

            if (cell.Column.Key.StartsWith("HEAD_HYOKA_")) {
                blRet = false;
            }

            return blRet;
        }

        /// <summary>
        /// コピーされた文字列に貼り付けすること
        /// </summary>
        protected void SimpleClipbordPasteToCell(Infragistics.Win.UltraWinGrid.UltraGrid grid, string strKey) {
            try {
                // The paste happens only on an active cell whose column key contains strKey. Each
                // failed condition shows its own error message, and nothing changes.
                if (!ReferenceEquals(grid.ActiveCell, null)) {
                    if (grid.ActiveCell.Column.Key.Contains(strKey)) {
                        IDataObject data = Clipboard.GetDataObject();
                        if (Clipboard.ContainsText()) { // テキスト情報を所有しているか
                            string[] formats = data.GetFormats();// テキスト情報を取得
                            // Clipboard content that offers a CSV format, compared
                            // case-insensitively, goes to PasteExcelData, which is empty here, so
                            // a subclass decides how to spread it. CopyMultiSelectedCellsOfGrid
                            // also offers CSV, so a copy from these grids takes the same route.
                            var cntCondFormant = formats.Count(q => q.ToUpper() == DataFormats.CommaSeparatedValue.ToUpper());
                            if (cntCondFormant > 0) {
                                PasteExcelData();
                            }
                            else {
                                // Plain text is written with trailing whitespace, including any
                                // trailing line break, trimmed off. The true argument asks the
                                // grid to keep the change in its undo history.
                                grid.ActiveCell.SetValue(Clipboard.GetText().TrimEnd(), true);
                            }
                        }
                        else {

                            ShowNotifyErrorMessage("コピーされたデータがありません");
                        }
                    }
                    else {
                        ShowNotifyErrorMessage("この入力欄は選択できません");
                    }
                }
                else {
                    ShowNotifyErrorMessage("入力欄を選択してください");
                }

            }
            catch (Exception ex) {
                // Exceptions, for example when the clipboard cannot be opened, are only logged as
                // warnings, and the user gets no message.
                zaltaZo.Common.Utils.LoggerWrap.Warning(ex.Message, ex.StackTrace);
            }
        }

        virtual protected void PasteExcelData() {
        }

        /// <summary>
        /// Cellの文字列をコピークリップボードにコピーすること
        /// </summary>
        protected void SimpleClipbordCopyOfCell(Infragistics.Win.UltraWinGrid.UltraGrid grid, string strKey) {
            try {
                if (!ReferenceEquals(grid.ActiveCell, null)) {
                    if (grid.ActiveCell.Column.Key.Contains(strKey)) {
                        // Uses the grid's built-in Copy action rather than the tab-separated text
                        // built by CopyMultiSelectedCellsOfGrid.
                        grid.PerformAction(UltraGridAction.Copy);
                        ShowNotifyInformationMessage("コピーしました");

                    }
                    else {
                        ShowNotifyErrorMessage("この入力欄は選択できません");
                    }
                }
                else {
                    ShowNotifyInformationMessage("入力欄を選択してください");
                }

            }
            catch (Exception ex) {
                zaltaZo.Common.Utils.LoggerWrap.Warning(ex.Message, ex.StackTrace);
            }
        }

        /// <summary>
        /// 処理ボタン押下時に、処理開始します。
        /// </summary>
        virtual protected void ExcelOutPut() {
            //非アクティブでもハイライトになる設定を戻して出力する。
            this.ResetGridSelectColor(this.ugdLeft, this.ugdRight);

            // The proposed name is the class name from the cached left-navigation info, an
            // underscore, and the screen title. It is offered in the desktop folder with an .xls
            // extension, and a null result skips the export.
            String saveFileNameString = String.Format("{0}_" + this.TitleName, this._quatetoCache.LeftNaviInfo.CLASS_NAME);
            String fileName = Util.GetSaveFileName(Environment.GetFolderPath(Environment.SpecialFolder.DesktopDirectory), saveFileNameString, ".xls"
                    , "Excelファイル(*.xls;*.xlsx)|*.xls;*.xlsx" +
                    "|すべてのファイル(*.*)|*.*");
            if (fileName != null) {
                // ここから　Excel出力処理
                Infragistics.Documents.Excel.Workbook workBook = new Infragistics.Documents.Excel.Workbook();

                // Both grids go into one new workbook starting at row 1, the left grid from column
                // 0 and the right grid from column 2.
                this.ugeExcelExport.Export(this.ugdLeft, workBook, 1, 0);

                this.ugeExcelExport.Export(this.ugdRight, workBook, 1, 2);

                // A save failure because the file is open elsewhere or the location is not
                // writable is reported to the user. Other exceptions are not caught here.
                try {
                    workBook.Save(fileName);
                }
                catch (IOException ex) {
                    LoggerWrap.Error(ex.Message, ex.StackTrace);
                    ShowNotifyErrorMessage("Excelファイルとして保存できませんでした\n同名のファイルが既に開かれている可能性があります");

                }
                catch (UnauthorizedAccessException ex) {
                    LoggerWrap.Error(ex.Message, ex.StackTrace);
                    ShowNotifyErrorMessage("Excelファイルとして保存できませんでした");
                }
            }

            return;

        }

        /// <summary>
        /// 編集状態かエディットMode進入後のイベント
        /// </summary>
        protected void hyphenation_AfterEnterEditMode(object sender, System.EventArgs e) {
            // The cell's own editor is preferred, and the column's editor is used when the cell
            // has none. When that editor is a text editor holding a string Value, the string is
            // put into its text box as the editing text. SetGridHyphenation wires this handler
            // together with the Hyphenation data filter.
            UltraGrid grid = sender as UltraGrid;
            if (grid != null) {

                EmbeddableEditorBase editor = grid.ActiveCell.Editor;

                if (editor == null) {
                    editor = grid.ActiveCell.Column.Editor;
                }
                if (editor != null && editor is EditorWithText) {

                    EditorWithText textEditor = editor as EditorWithText;
                    string orgValue = textEditor.Value as string;
                    if (orgValue != null) {
                        textEditor.TextBox.Text = orgValue;
                    }
                }
            }
        }

        /// <summary>
        /// ウィンドウのサイズが変化した時に呼ばれます。
        /// </summary>
        protected virtual void OnResize(object sender, System.EventArgs e) {

        }

        /// <summary>
        ///ウインドウNavigationリストの選択したデータが変更された時に呼ばれます。
        /// </summary>
        private void OnLeftNaviChanged(object sender, EventArgs e) {

        }

        /// <summary>
        /// スクロールバーの数値が変更された時に同じ座標にスクロールバーを合わせる
        /// </summary>
        protected virtual void ugdLeft_AfterCellActivate(object sender, System.EventArgs e) {

            // oUgLeft holds ugdRight and oUgBottom holds ugdLeft. The left grid's scroll position
            // and active row index are copied to the right grid, whose active row is deselected
            // and whose row of the same index is activated. The right grid keeps its current
            // column when it has an active cell and falls back to its first cell otherwise.
            Infragistics.Win.UltraWinGrid.UltraGrid oUgLeft = this.ugdRight;
            Infragistics.Win.UltraWinGrid.UltraGrid oUgBottom = this.ugdLeft;
            int nRow = oUgBottom.ActiveRowScrollRegion.ScrollPosition;
            int nLeft = oUgBottom.ActiveCell.Row.Index;

            try {
                if (!(oUgLeft.ActiveRow == null)) {
                    oUgLeft.ActiveRowScrollRegion.ScrollPosition = nRow;
                    oUgLeft.ActiveRow.Selected = false;

                    // The row is activated only when the right grid has that many rows, so a right
                    // grid shorter than the left one just scrolls.
                    if (oUgLeft.Rows.Count > nLeft) {
                        oUgLeft.Rows[nLeft].Activate();
                        if (!(oUgLeft.ActiveCell == null)) {
                            string strKey = oUgLeft.ActiveCell.Column.Key;
                            oUgLeft.ActiveCell = oUgLeft.Rows[nLeft].Cells[strKey];
                        }
                        else {
                            oUgLeft.ActiveCell = oUgLeft.Rows[nLeft].Cells[0];
                        }

                    }
                }
            }
            catch (Exception ex) {
                LoggerWrap.Warning(ex.Message, ex.StackTrace);
            }

        }

        /// <summary>
        /// スクロールバーの数値が変更された時に同じ座標にスクロールバーを合わせる
        /// </summary>
        protected virtual void ugdRight_AfterCellActivate(object sender, System.EventArgs e) {
            // Mirror of ugdLeft_AfterCellActivate, with the same local names. The right grid's
            // scroll position and active row index go to ugdLeft, where only the row is activated,
            // not a matching cell.
            Infragistics.Win.UltraWinGrid.UltraGrid oUgLeft = this.ugdRight;
            Infragistics.Win.UltraWinGrid.UltraGrid oUgBottom = this.ugdLeft;
            int nRow = oUgLeft.ActiveRowScrollRegion.ScrollPosition;
            int nLeft = oUgLeft.ActiveCell.Row.Index;

            try {
                if (!(oUgBottom.ActiveRow == null)) {
                    oUgBottom.ActiveRowScrollRegion.ScrollPosition = nRow;
                    oUgBottom.ActiveRow.Selected = false;
                    oUgBottom.Rows[nLeft].Activate();

                }
            }
            catch (Exception ex) {
                LoggerWrap.Warning(ex.Message, ex.StackTrace);
            }

        }

        /// <summary>
        /// アクティブになっているgridのrowが同じように変わる
        /// </summary>
        protected virtual void ugdRight_AfterRowRegionScroll(object sender, Infragistics.Win.UltraWinGrid.RowScrollRegionEventArgs e) {
            // The partner's handler is removed while its scroll position is set and added back
            // afterwards. Moving ugdLeft therefore does not fire its own handler and push the
            // position back to ugdRight in an endless exchange. Removing with a new delegate works
            // because delegates compare equal by target and method.
            this.ugdLeft.AfterRowRegionScroll -= new Infragistics.Win.UltraWinGrid.RowScrollRegionEventHandler(this.ugdLeft_AfterRowRegionScroll);
            this.ugdLeft.ActiveRowScrollRegion.ScrollPosition = e.RowScrollRegion.ScrollPosition;
            this.ugdLeft.Refresh();
            this.ugdLeft.AfterRowRegionScroll += new Infragistics.Win.UltraWinGrid.RowScrollRegionEventHandler(this.ugdLeft_AfterRowRegionScroll);
        }

        /// <summary>
        ///アクティブになっているgridのrowが同じように変わる
        /// </summary>
        protected virtual void ugdLeft_AfterRowRegionScroll(object sender, Infragistics.Win.UltraWinGrid.RowScrollRegionEventArgs e) {
            // Same guard in the other direction: ugdRight follows ugdLeft without its own scroll
            // handler running.
            this.ugdRight.AfterRowRegionScroll -= new Infragistics.Win.UltraWinGrid.RowScrollRegionEventHandler(this.ugdRight_AfterRowRegionScroll);
            this.ugdRight.ActiveRowScrollRegion.ScrollPosition = e.RowScrollRegion.ScrollPosition;
            this.ugdRight.Refresh();
            this.ugdRight.AfterRowRegionScroll += new Infragistics.Win.UltraWinGrid.RowScrollRegionEventHandler(this.ugdRight_AfterRowRegionScroll);
        }

        /// <summary>
        /// Gridエディットイベント設定(If you want enter value Mode of cell after Gridのセルをエディットしたら、エディットMode進入のために設定する
        /// </summary>
        protected void CellActionEnterEditMode(UltraGrid grid, Keys modifiers, Keys key) {
            UltraGridCell oCell = grid.ActiveCell;
            if (oCell == null) {
                return;
            }

            // Navigation keys and the bare Shift and Control keys return early, so they keep their
            // normal grid behaviour instead of opening the editor. Any other key puts the active
            // cell into edit mode, unless the modifiers are exactly Shift or exactly Control.
            switch (key) {
                case Keys.Tab:
                case Keys.ShiftKey:
                case Keys.ControlKey:
                case Keys.Left:
                case Keys.Up:
                case Keys.Right:
                case Keys.Down:
                case Keys.Shift:
                case Keys.Control:
                    //たまにイベント(Tabとか、押して移動する時) コールバックになっただ。
                    //Gridのカーソルキーと Conflic イベント トルー。
                    return;
                default:

                    if (modifiers == Keys.Shift)
                        return;

                    if (modifiers == Keys.Control)
                        return;

                    if (!oCell.IsInEditMode) {
                        grid.PerformAction(UltraGridAction.EnterEditMode);
                    }

                    break;
            }

        }

        /// <summary>
        /// Grid選択したカラム collection 取得
        /// </summary>
        protected List<UltraGridColumn> GetSelectedCoulumns(UltraGrid grid) {
            // Columns come from the selected column headers, in the order the selection collection
            // holds them. Selected cells do not count here.
            List<UltraGridColumn> columms = new List<UltraGridColumn>();
            foreach (Infragistics.Win.UltraWinGrid.ColumnHeader header in grid.Selected.Columns) {
                columms.Add(header.Column);
            }
            return columms;
        }

        /// <summary>
        /// Gridエディットイベント設定(If you want enter value Mode of cell after Gridのセルをエディットしたら、エディットMode進入のため)
        /// </summary>
        protected void ugd_BeforeExitEditMode(object sender, BeforeExitEditModeEventArgs e) {
            UltraGrid oGrid = (UltraGrid)sender;

            // Counterpart of ugd_BeforeEnterEditMode. Resetting both colours on the cell's own
            // appearance returns it to what the column and row appearances give, undoing the edit
            // highlight. Both handlers must be wired together, or the highlight stays after
            // editing.
            oGrid.ActiveCell.Appearance.ResetBackColor();
            oGrid.ActiveCell.Appearance.ResetBorderColor();

        }

        /// <summary>
        ///Gridエディットイベント設定(If you want enter value Mode of cell after Gridのセルをエディットしたら、エディットMode進入のため)
        /// </summary>
        protected void ugd_BeforeEnterEditMode(object sender, System.ComponentModel.CancelEventArgs e) {
            UltraGrid oGrid = (UltraGrid)sender;
            // While editing, the active cell is marked with a pink background and a violet border
            // on its own appearance, which ugd_BeforeExitEditMode clears again.
            oGrid.ActiveCell.Appearance.BackColor = System.Drawing.Color.LightPink;
            oGrid.ActiveCell.Appearance.BorderColor = System.Drawing.Color.BlueViolet;

        }

        /// <summary>
        /// Grid右クリック時に Contex menu add
        /// </summary>
        protected void ugd_MouseDown(object sender, MouseEventArgs e) {
            UltraGrid grid = (UltraGrid)sender;
            // A right click attaches the shared GridContextMenuStrip to this grid and records it
            // in ActiveGrid, which ContexMenuOfGrid_ItemClicked then acts on. Other buttons change
            // nothing here.
            if (MouseButtons.Right.Equals(e.Button)) {
                grid.ContextMenuStrip = this.GridContextMenuStrip;
                this.ActiveGrid = grid;
            }
        }

        /// <summary>
        /// Grid MouseDownイベント (グリッドContexMenu)
        /// </summary>
        protected void DoMouseDown_ContextMenuStrip(object sender, MouseEventArgs e) {
            UltraGrid grid = (UltraGrid)sender;
            if (MouseButtons.Right.Equals(e.Button)) {
                // Unlike ugd_MouseDown, this attaches the menu only when the grid has an active
                // cell that is not being edited. Any other button detaches the menu from the grid.
                if (grid.ActiveCell != null && !grid.ActiveCell.IsInEditMode) {
                    grid.ContextMenuStrip = this.GridContextMenuStrip;
                    this.ActiveGrid = grid;
                }
            }
            else {
                grid.ContextMenuStrip = null;
            }
        }

        /// <summary>
        /// Gridハイフォン処理
        /// </summary>
        protected virtual void SetGridHyphenation(UltraGrid grid) {
            // Wires hyphenation_AfterEnterEditMode. Calling this a second time for the same grid
            // adds the handler a second time.
            grid.AfterEnterEditMode += new EventHandler(this.hyphenation_AfterEnterEditMode);

            foreach (UltraGridColumn column in grid.DisplayLayout.Bands[0].Columns) {
                bool isAllow = false;
                // Visible, writable columns whose cells allow editing get a new text editor
                // carrying the Hyphenation data filter. Any other column keeps its editor but
                // loses that editor's data filter.
                if (!column.Hidden && !column.IsReadOnly && column.CellActivation == Activation.AllowEdit) {
                    isAllow = true;
                }

                if (isAllow) {
                    EditorWithText textEditor = new EditorWithText();
                    textEditor.DataFilter = new Hyphenation();
                    column.Editor = textEditor;
                }
                else {
                    if (column.Editor != null) {
                        column.Editor.DataFilter = null;
                    }
                }
            }
        }

        /// <summary>
        /// 挿入点に挿入文字を加えた結果の文字列を返す
        /// </summary>
        /// <param name="selectionStart">挿入点の位置</param>
        /// <param name="text">変更前の文字列</param>
        /// <param name="content">挿入文字列</param>
        /// <returns>挿入文字列を加えた変更後の文字列</returns>
        // NULLの場合はNULLを返す
        protected string InsertContentToText(int selectionStart, string text, string content) {
            // Example: text "12" and content "3" give "123".
            string result = null;

            if (text != null) {
                result = text + content;
            }
            return result;
        }

        /// <summary>
        /// 学期コードのCellのBACKColorを取得する
        /// </summary>
        /// <param name="GakkiStrCd"></param>
        /// <returns></returns>
        protected Color GetCellBackColorByGakki(string GakkiStrCd) {
            try {
                // Codes "1" and "4" give light salmon, "2" light green, and "3" and "5" plum.
                // Anything else, null included, falls to the default light yellow.
                switch (GakkiStrCd) {
                    case "1":
                        return Color.LightSalmon;
                    case "2":
                        return Color.LightGreen;
                    case "3":
                        return Color.Plum;
                    case "4":
                        return Color.LightSalmon;
                    case "5":
                        return Color.Plum;
                    default:
                        return Color.LightYellow;
                }
            }
            catch (Exception ex) {
                LoggerWrap.Warning(ex.Message, ex.StackTrace);
                return Color.LightYellow;
            }
        }

        /// <summary>
        /// セル値を変更する時に、0を補完する
        /// </summary>
        /// <param name="cell"></param>
        /// <param name="applyKeys"></param>
        protected void AssistInputDecimalPoint(UltraGridCell cell, string[] applyKeys) {
            // Only columns whose key is in applyKeys are touched. _isGridBusyEvent makes any call
            // arriving from an event raised by the assignment below return at once, and the flag
            // is cleared in finally.
            if (!_isGridBusyEvent) {
                if (applyKeys.Contains(cell.Column.Key)) {
                    try {
                        this._isGridBusyEvent = true;
                        // The trimmed text is parsed with the current culture and written back as
                        // a string with one decimal place. Examples, with a period as decimal
                        // separator: "7" becomes "7.0" and "2.46" becomes "2.5". Text that does
                        // not parse, empty included, becomes "0.0" through the catch.
                        cell.Value = string.Format("{0:f1}", Convert.ToDouble(cell.Text.Trim()));
                    }
                    catch (Exception ex) {
                        LoggerWrap.Warning(ex.Message, ex.StackTrace);
                        cell.Value = string.Format("{0:f1}", 0);
                    }
                    finally {
                        this._isGridBusyEvent = false;
                    }
                }
            }
        }

        /// <summary>
        /// ABC評価の色を変える
        /// </summary>
        /// <param name="cell"></param>
        protected void ChangeFontColorOfABC(UltraGridCell cell) {
            try {
                string[] evalArr = new string[] { "A", "B", "C", "D", "E", "-", "/" };

                // A, B, C, D and E set the text colour to red, black, blue, blue and blue. "-" and
                // "/" reset it to the inherited colour, and any other text leaves the current
                // colour as it is.
                if (evalArr.Contains(cell.Text)) {
                    switch (cell.Text) {
                        case "A":
                            cell.Appearance.ForeColor = Color.Red;
                            break;
                        case "B":
                            cell.Appearance.ForeColor = Color.Black;
                            break;
                        case "C":
                            cell.Appearance.ForeColor = Color.Blue;
                            break;
                        case "D":
                            cell.Appearance.ForeColor = Color.Blue;
                            break;
                        case "E":
                            cell.Appearance.ForeColor = Color.Blue;
                            break;
                        default:
                            cell.Appearance.ResetForeColor();
                            break;
                    }
                }
            }
            catch (Exception ex) {
                LoggerWrap.Warning(ex.Message, ex.StackTrace);
                return;
            }
        }

        /// <summary>
        /// Grid右クリック用ContexMenuの譲与設定
        /// </summary>
        protected void CreateContexMenuOfGrid(List<ContextMenuItems> items) {
            try {
                // A menu that already has items is left alone, so repeated calls neither duplicate
                // items nor subscribe ItemClicked twice. DeleteContexMenuOfGrid removes both, so
                // the menu can be built again.
                if (this.GridContextMenuStrip.Items.Count > 0) { return; }

                ToolStripMenuItem tsmi;
                foreach (zaltaZo.Data.Entities.ContextMenuItems x in items) {
                    tsmi = new ToolStripMenuItem();
                    // The item Name is the key ContexMenuOfGrid_ItemClicked switches on; "copy",
                    // "past" and "del" are handled. IS_USE decides whether the item can be
                    // clicked.
                    tsmi.Name = x.NAME;
                    tsmi.Text = x.TEXT;
                    tsmi.Enabled = x.IS_USE;
                    GridContextMenuStrip.Items.Add(tsmi);
                }


                this.GridContextMenuStrip.ItemClicked += new ToolStripItemClickedEventHandler(this.ContexMenuOfGrid_ItemClicked);

            }
            catch (Exception ex) {
                LoggerWrap.Warning(ex.Message, ex.StackTrace);
            }
        }

        /// <summary>
        /// コンテキストメニュー delete
        /// </summary>
        protected void DeleteContexMenuOfGrid() {
            // Unsubscribing before clearing, together with the early return in
            // CreateContexMenuOfGrid, means the next build recreates the items and subscribes
            // exactly once.
            this.GridContextMenuStrip.ItemClicked -= new ToolStripItemClickedEventHandler(this.ContexMenuOfGrid_ItemClicked);
            this.GridContextMenuStrip.Items.Clear();
        }

        /// <summary>
        /// グリッドクリックしたContexのメタ関数定義
        /// </summary>
        protected virtual void ContexMenuOfGrid_ItemClicked(object sender, ToolStripItemClickedEventArgs e) {
            try {
                // Acts on the grid recorded by the last right click. With no recorded grid, or an
                // item name other than the three handled, nothing happens.
                if (this.ActiveGrid != null) {
                    UltraGrid grid = this.ActiveGrid;
                    switch (e.ClickedItem.Name) {
                        //コピー
                        case "copy":
                            this.CopyMultiSelectedCellsOfGrid(grid);
                            break;
                        case "past":
                            this.PastMultiSelectedCellsOfGrid(grid, null);
                            break;
                        case "del":
                            this.DeleteMultiSelectedCellsOfGrid(grid);
                            break;
                    }
                }

            }
            catch (Exception ex) {
                LoggerWrap.Warning(ex.Message, ex.StackTrace);
            }
        }

        // <summary>
        // Gridコピーしたセルの文字列をクリップボードにコピーすること
        // </summary>
        // <param name="grid">対象グリッド</param>
        protected virtual void CopyMultiSelectedCellsOfGrid(UltraGrid grid) {
            string strCopyData = "";

            // When the active cell is selected, the whole selection is copied as tab-separated
            // text, limited to the columns of its first row that GetColmunsFilterSelectedCell
            // keeps. The base filter keeps none, so a subclass has to override it for cells to be
            // copied. Otherwise only the active cell's value is copied.
            if (grid.ActiveCell.Selected) {
                List<UltraGridColumn> colms = this.GetColmunsFilterSelectedCell(GetColumnsSelectedCells(grid));
                strCopyData = this.GetConvertSelectedCellsToTSVData(grid, colms);

            }
            else {
                strCopyData = grid.ActiveCell != null ? grid.ActiveCell.Value != null ? grid.ActiveCell.Value.ToString() : string.Empty : string.Empty;
            }

            // The text goes on the clipboard twice: as bytes in the system default encoding under
            // the CSV format, and as plain text. The CSV entry is what SimpleClipbordPasteToCell
            // and ParseCSVToArray look for to treat the content as spreadsheet data.
            var byte_array = System.Text.Encoding.Default.GetBytes(strCopyData);
            var ms = new System.IO.MemoryStream(byte_array);
            var dataObject = new DataObject(DataFormats.CommaSeparatedValue, ms);
            dataObject.SetData(DataFormats.Text, strCopyData);
            Clipboard.SetDataObject(dataObject);

        }

        // <summary>
        // Gridコピーしたセルの文字列をクリップボードにペーストすること
        // </summary>
        // <param name="grid">対象グリッド</param>
        protected virtual void PastMultiSelectedCellsOfGrid(UltraGrid grid, string directValue, bool isPerfectScore) {
            string strPasteData = string.Empty;

            string[,] strPastArray = null;
            bool isMultiPaste = false;

            if (!Equals(grid.ActiveCell, null)) {

                bool isDirect = false;
                // directValue, when given, replaces the clipboard as the source. With neither, an
                // error is shown and nothing is pasted. ParseCSVToArray splits the text on tabs
                // and line breaks into a rows-by-columns array.
                if (Clipboard.ContainsText() || directValue != null) {

                    if (directValue == null) {
                        strPasteData = Clipboard.GetText();
                    }
                    else {
                        strPasteData = directValue;
                        isDirect = true;
                    }
                    strPastArray = this.ParseCSVToArray(strPasteData, '\t', isDirect);
                }
                else {

                    ShowNotifyErrorMessage("コピーされたデータがありません");
                    return;
                }

                //アクティブセル　－＞　Clipboard assignment
                if (grid.ActiveCell.Selected) {
                    // Target columns are the filtered columns of the selection's first row that
                    // allow editing. rowCnt is the selection's height in rows.
                    List<UltraGridColumn> colms = GetColmunsFilterSelectedCell(GetColumnsSelectedCells(grid)).Where(q => q.CellActivation == Activation.AllowEdit).ToList();
                    int colmnCnt = colms.Count();
                    int rowCnt = GetRowIndexSelectedCells(grid);

                    int startRowIndex = 0;
                    int endRowIndex = 0;

                    // ParseCSVToArray returns null when parsing fails before an array is built,
                    // and then nothing is pasted.
                    if (strPastArray == null) {
                        return;
                    }

                    // Multi-paste tiles the pasted block when the selection is a whole multiple of
                    // it in both directions. Example: two pasted rows holding "1" and "2", pasted
                    // into 4 rows by 3 columns, give 3 % 1 = 0 and 4 % 2 = 0. The rows then read
                    // 1,1,1 then 2,2,2 then 1,1,1 then 2,2,2.
                    isMultiPaste = (colmnCnt % strPastArray.GetLength(1) == 0) && (rowCnt % strPastArray.GetLength(0) == 0);
                    //単体セルの時には特別条件クリアさせる
                    if (colmnCnt * rowCnt == 1) {
                        isMultiPaste = false;
                        //セルがアクティブセルで以下の場合だけ個別にペーストさせる
                        var specialColms = GetColumnsCollectionArray(grid.DisplayLayout.Bands[0].Columns).ToList();
                        var targetColms = GetColmunsFilterSelectedCell(specialColms).Where(q => q.Index >= grid.ActiveCell.Column.Index);

                        colms = targetColms.ToList();
                        startRowIndex = grid.ActiveCell.Row.Index;
                        endRowIndex = grid.Rows.Count - 1;
                    }
                    else {
                        // Row bounds come from the first and last selected cells and are swapped
                        // when the selection was made bottom-up, so the loop runs top to bottom.
                        startRowIndex = grid.Selected.Cells[0].Row.Index;
                        endRowIndex = grid.Selected.Cells[grid.Selected.Cells.Count - 1].Row.Index;
                        if (startRowIndex > endRowIndex) {
                            endRowIndex = grid.Selected.Cells[0].Row.Index;
                            startRowIndex = grid.Selected.Cells[grid.Selected.Cells.Count - 1].Row.Index;
                        }
                    }


                    int pI = 0;
                    for (int i = startRowIndex; i <= endRowIndex; i++) {
                        // Past the last pasted row, a tiled paste starts again from its first row
                        // and any other paste stops. Example: the two rows above pasted into a
                        // 3-row selection are not tiled (3 % 2 = 1). The first two rows get "1"
                        // and "2" in their first column only, and the third row is left alone.
                        if (pI > strPastArray.GetLength(0) - 1) {
                            if (!isMultiPaste) { break; }
                            pI = 0;
                        }

                        int pJ = 0;
                        foreach (var colm in colms.ToList()) {

                            // The first Disabled column ends the row, so cells to its right are
                            // not written.
                            if (colm.CellActivation == Activation.Disabled) { break; }
                            if (pJ > strPastArray.GetLength(1) - 1) {
                                if (!isMultiPaste) { break; }
                                pJ = 0;
                            }

                            string pastValue = strPastArray[pI, pJ].ToString();

                            // With isPerfectScore set, each cell receives its column's header
                            // caption instead of the pasted value. Pasted text still has to be
                            // present for the paste to get this far.
                            if (isPerfectScore) {
                                pastValue = grid.DisplayLayout.Bands[0].Columns[colm.Key].Header.Caption;

                            }

                            // The actual write is left to SetCellPastData, which is empty here, so
                            // the subclass decides how the value is stored.
                            this.SetCellPastData(grid, i, colm, pastValue);

                            pJ++;
                        }

                        pI++;
                    }


                }
                else {
                    // Without a selected active cell, the whole pasted text, tabs and line breaks
                    // included, goes into the active cell alone. With isPerfectScore set, the
                    // column's header caption goes in instead.
                    if (isPerfectScore) {
                        strPasteData = grid.DisplayLayout.Bands[0].Columns[grid.ActiveCell.Column.Key].Header.Caption;

                    }

                    this.SetCellPastData(grid, grid.ActiveCell.Row.Index, grid.ActiveCell.Column, strPasteData);
                }

                // Runs after every paste that reaches this point, so a subclass can refresh cell
                // colours. The base hook is empty.
                ReChangeFontColorOfABC(grid);
            }




        }



        /// <summary>
        /// スーパーから呼び出す：Gridコピーしたセルの文字列をクリップボードにペーストすること
        /// </summary>
        protected virtual void PastMultiSelectedCellsOfGrid(UltraGrid grid, string directValue) {
            // Paste from the clipboard or a direct value, without the header-caption option. The
            // context menu's paste item uses this overload with directValue null, which reads the
            // clipboard.
            PastMultiSelectedCellsOfGrid(grid, directValue, false);
        }
        protected void PastMultiSelectedCellsOfGrid(UltraGrid grid) {
            PastMultiSelectedCellsOfGrid(grid, null);
        }
        /// <summary>
        /// Grid選択したセルの値を削除すること
        /// </summary>
        /// <param name="grid">対象グリッド</param>
        protected virtual void DeleteMultiSelectedCellsOfGrid(UltraGrid grid) {
            try {
                // Only cells whose column is among the filtered, editable columns of the first
                // selected row, and whose own activation allows editing, are cleared to null.
                var colms = GetColmunsFilterSelectedCell(GetColumnsSelectedCells(grid)).Where(q => q.CellActivation == Activation.AllowEdit).ToList();
                foreach (var cell in grid.Selected.Cells) {
                    if (colms.FirstOrDefault(q => q.Key == cell.Column.Key) != null) {

                        var readyCell = grid.Rows[cell.Row.Index].Cells[cell.Column.Index];
                        if (readyCell.Activation == Activation.AllowEdit) {
                            readyCell.SetValue(null, true);
                        }
                    }
                }

            }
            catch (Exception ex) {
                LoggerWrap.Warning(ex.Message, ex.StackTrace);
            }
        }


        /// <summary>
        /// グリッド列同値かどうか
        /// </summary>
        protected bool IsColumnsSelectedCells(UltraGrid grid, bool isFilter) {
            bool rtVal = false;
            try {
                // True when the first selected row spans more than one column. Columns are counted
                // after the subclass filter when isFilter is set, and on the raw selection
                // otherwise.
                if (isFilter) {
                    rtVal = this.GetColmunsFilterSelectedCell(this.GetColumnsSelectedCells(grid)).Count() > 1;
                }
                else {
                    rtVal = this.GetColumnsSelectedCells(grid).Count() > 1;
                }
            }
            catch (Exception ex) {
                LoggerWrap.Warning(ex.Message, ex.StackTrace);
            }
            return rtVal;
        }

        /// <summary>
        /// グリッド同値列のCollection返すこと
        /// </summary>
        virtual protected List<UltraGridColumn> GetColumnsSelectedCells(UltraGrid grid) {
            List<UltraGridColumn> colms = new List<UltraGridColumn>();
            try {
                if (grid.Selected.Cells.Count == 0) {
                    return colms;
                }

                // Collects columns from the start of the selection until the first cell on another
                // row, so it relies on the selection listing cells row by row. Example: a 3-column
                // by 2-row selection yields its 3 columns, and an empty selection yields an empty
                // list.
                var firstRow = grid.Selected.Cells[0].Row.Index;
                foreach (var cell in grid.Selected.Cells) {
                    if (cell.Row.Index != firstRow) {
                        break;
                    }

                    colms.Add(cell.Column);
                }
            }
            catch (Exception ex) {
                LoggerWrap.Warning(ex.Message, ex.StackTrace);
            }

            return colms;
        }

        /// <summary>
        /// グリッド同値列列見出数 を返すこと
        /// </summary>
        protected int GetRowIndexSelectedCells(UltraGrid grid) {
            int cnt = 0;
            try {
                int currRowIndex = grid.ActiveCell.Row.Index;
                int frtRowIndex = grid.Selected.Cells[0].Row.Index;
                int lstRowIndex = grid.Selected.Cells[grid.Selected.Cells.Count - 1].Row.Index;

                // Height of the selection in rows, measured between the first and the last
                // selected cell, whichever way the selection was dragged. Example: selection from
                // row 7 down to row 3, with the active cell on row 3, gives 7 + 1 - 3 = 5 rows.
                cnt = Math.Abs(lstRowIndex - frtRowIndex) + 1;
            }
            catch (Exception ex) {
                // With no active cell or no selected cell, the exception is logged and 0 is
                // returned.
                LoggerWrap.Warning(ex.Message, ex.StackTrace);
            }
            return cnt;
        }

        /// <summary>
        /// グリッド同値列MinIndexを返すこと
        /// </summary>
        protected int GetRowMinIndexSelectedCells(UltraGrid grid) {
            int frtRowIndex = grid.Selected.Cells[0].Row.Index;
            int lstRowIndex = grid.Selected.Cells[grid.Selected.Cells.Count - 1].Row.Index;
            // The smaller of the two end rows is the top of the selection. Example: a first
            // selected cell on row 7 and a last one on row 3 give 3.
            if (frtRowIndex >= lstRowIndex) { return lstRowIndex; }
            return frtRowIndex;
        }

        /// <summary>
        /// グリッド同値列列状態対象画面へオーバーライドし、同値データフィルター
        /// </summary>
        virtual protected List<UltraGridColumn> GetColmunsFilterSelectedCell(UltraGrid grid) {
            // Unfiltered variant that takes a grid. The copy, paste and delete paths call the
            // overload that takes a list, which is the one a subclass overrides.
            return this.GetColumnsSelectedCells(grid);
        }

        /// <summary>
        /// 選択したセルのカラム、行通過の情報をTSV形式にコンバートして返すこと
        /// </summary>
        virtual protected string GetConvertSelectedCellsToTSVData(UltraGrid grid, List<UltraGridColumn> condColmuns) {
            string converted = "";
            try {
                // The matrix is sized from the selection's height and the filtered column count. A
                // selected cell goes to row (its row index minus the top row) and to the next free
                // column of that row, and cells in columns outside the filter are skipped.
                int colmCnt = condColmuns.Count();
                int rowCnt = GetRowIndexSelectedCells(grid);
                int minRowIndex = GetRowMinIndexSelectedCells(grid);

                //全てのデータに対して処理
                string[,] converts = new string[rowCnt, colmCnt];

                //行列データを取得するために使用
                int rowIndex = -1;
                int index = 0;
                int loop = 0;
                foreach (var cell in grid.Selected.Cells) {
                    var selectCell = condColmuns.FirstOrDefault(q => q.Key == cell.Column.Key);
                    if (selectCell != null) {
                        // A new row index resets the column position, so each row fills from
                        // column 0 in selection order.
                        if (cell.Row.Index != rowIndex) {
                            loop++;
                            index = 0;
                            rowIndex = cell.Row.Index;
                        }
                        converts[cell.Row.Index - minRowIndex, index] = cell.Value != null ? cell.Value.ToString() : string.Empty;
                        index++;
                    }


                }

                string[] concatsRow = new string[converts.GetLength(0)];

                //二次元列を文字列に変換する。
                for (int rw = 0; rw < converts.GetLength(0); rw++) {
                    string[] concats = new string[converts.GetLength(1)];

                    for (int i = 0; i < converts.GetLength(1); i++) {

                        string beforeConvert = converts[rw, i];
                        // Multi-line mode wraps every field in double quotes, doubles any quote
                        // inside, and turns CRLF into LF. ParseCSVToArray's split on CRLF then
                        // does not cut the field, and ParseExcelFormatToText can strip the quotes
                        // and restore CRLF. Example: He said "hi" becomes "He said ""hi""".
                        if (isUsePastMultiLineMode) {
                            beforeConvert = beforeConvert.Replace("\"", "\"\"");
                            beforeConvert = beforeConvert.Replace("\r\n", "\n");
                            beforeConvert = "\"" + beforeConvert + "\"";
                            concats[i] = beforeConvert;
                        }
                        else {
                            concats[i] = beforeConvert;
                        }

                    }

                    concatsRow[rw] = string.Join("\t", concats);
                }

                // Fields are joined with tabs and rows with CRLF. An exception is logged and
                // leaves the result empty.
                converted = string.Join("\r\n", concatsRow);
            }
            catch (Exception ex) {
                LoggerWrap.Warning(ex.Message, ex.StackTrace);
            }
            return converted;

        }


        /// <summary>
        /// グリッドコピーしたものをエクセルペースト場合?
        /// </summary>
        protected void DoGridCopyOfSelected(UltraGrid grid) {
            try {
                int targetCelmStartIndex = grid.Selected.Cells[0].Column.Index;
                int targetRowStartIndex = grid.Selected.Cells[0].Row.Index;
                int targetRowEndIndex = grid.Selected.Cells[grid.Selected.Cells.Count - 1].Row.Index;

                Dictionary<UltraGridRow, UltraGridCell> dicRows = new Dictionary<UltraGridRow, UltraGridCell>();
                foreach (var cl in grid.Selected.Cells) {
                    if (!cl.Hidden) {
                        if (!cl.Column.Key.StartsWith("HEAD") && !dicRows.ContainsKey(cl.Row)) {
                            dicRows.Add(cl.Row, cl);
                        }
                    }
                }

            }
            catch (Exception ex) {
                LoggerWrap.Warning(ex.Message, ex.StackTrace);
            }
        }

        protected void SetIsUsePastMultiLineMode(bool exp) {
            // The flag switches both halves of the clipboard path: quoting in
            // GetConvertSelectedCellsToTSVData, and the single-cell treatment of non-spreadsheet
            // text in ParseCSVToArray.
            this.isUsePastMultiLineMode = exp;

        }

        /// <summary>
        /// string to parse string[,] graph
        /// </summary>
        virtual protected string[,] ParseCSVToArray(string text, char delimit, bool isDirect) {
            string[,] resultArray = null;

            bool isPastExcel = false;
            try {
                System.Windows.Forms.IDataObject data = Clipboard.GetDataObject();
                string[] formats = data.GetFormats();
                var cntCondFormant = formats.Count(q => q.ToUpper() == DataFormats.CommaSeparatedValue.ToUpper());
                // In multi-line mode, text whose clipboard offers no CSV format becomes one 1×1
                // cell, so its tabs and line breaks land unchanged in a single cell. In every
                // other case the text is split into rows and columns.
                isPastExcel = cntCondFormant > 0;


                //　Excel copy文字列が含まない場合　＞　

                if (this.isUsePastMultiLineMode && !isPastExcel) {

                    resultArray = new string[1, 1];
                    resultArray[0, 0] = text;
                }
                else {
                    //copy文字列の遅く Indexのプブルム解消
                    if (text.EndsWith(Environment.NewLine)) {
                        // A trailing line break is removed first, or the split would produce an
                        // extra empty last row. Example: "a\tb\r\nc\td\r\n" becomes the two lines
                        // "a\tb" and "c\td".
                        text = text.Substring(0, text.Length - Environment.NewLine.Length);
                    }

                    string[] lines = text.Split(new string[] { Environment.NewLine }, StringSplitOptions.None);
                    int length = lines.Count();

                    int maxCellCnt = 0;
                    foreach (string item in lines) {
                        var subCnt = lines[0].Split(delimit).Count();
                        maxCellCnt = (maxCellCnt < subCnt) ? subCnt : maxCellCnt;
                    }
                    // The column count is taken from the first line's field count, and each field
                    // passes through ParseExcelFormatToText. In the example above, two lines of
                    // two fields give a 2×2 array.
                    resultArray = new string[length, maxCellCnt];

                    for (int i = 0; i < resultArray.GetLength(0); i++) {
                        string[] cells = lines[i].Split(delimit);

                        for (int j = 0; j < resultArray.GetLength(1); j++) {
                            resultArray[i, j] = this.ParseExcelFormatToText(cells[j]);
                        }
                    }
                }


            }
            catch (Exception ex) {
                // On an exception the warning is logged and whatever array was built so far is
                // returned, or null if none was. The paste method stops on null.
                LoggerWrap.Warning(ex.Message, ex.StackTrace);
            }
            return resultArray;
        }

        /// <summary>
        /// カラムコレクションから条件に合っている数値リストを取得すること
        /// </summary>
        virtual protected List<UltraGridColumn> GetColmunsFilterSelectedCell(List<UltraGridColumn> colms) {
            // The base keeps no columns, so copying, pasting or deleting a multi-cell selection
            // affects nothing until a subclass returns the columns it allows.
            return new List<UltraGridColumn>();
        }

        /// <summary>
        /// セルをペースト処理
        /// </summary>
        virtual protected void SetCellPastData(UltraGrid grid, int row, UltraGridColumn column, string value) {

        }

        /// <summary>
        /// Gridのセルをダブルクリックしたら、編集入力状態にする
        /// </summary>
        virtual protected void DoDoubleClickCell_EnterEditMode(object sender, DoubleClickCellEventArgs e) {
            UltraGrid grid = (UltraGrid)sender;
            try {
                if (grid != null && grid.ActiveCell != null) {
                    // Double-clicking puts the active cell into edit mode. Errors are logged and
                    // shown as a message.
                    grid.PerformAction(UltraGridAction.EnterEditMode, false, false);
                }
            }
            catch (Exception ex) {
                LoggerWrap.Error(ex.Message, ex.StackTrace);
                ShowNotifyErrorMessage(ex.Message);
            }
        }

        /// <summary>
        /// 　Excel string parse format
        /// </summary>
        virtual protected string ParseExcelFormatToText(string text) {
            // Only text of at least two characters that begins and ends with a double quote is
            // changed: the outer quotes are removed and LF is turned into CRLF. Example: a quoted
            // a, LF, b gives a, CRLF, b. A lone quote character is returned as is.
            try {

                //row converted Character change.
                if (text != null && text.Length > 1 && text.Substring(0, 1) == "\"" && text.Substring(text.Length - 1, 1) == "\"") {
                    text = text.Substring(1, text.Length - 2);
                    text = text.Replace("\n", "\r\n");
                }


            }
            catch (Exception ex) {
                LoggerWrap.Warning(ex.Message, ex.StackTrace);
            }

            return text;
        }

        /// <summary>
        /// ABC評価の色をリフレッシュ
        /// </summary>
        virtual protected void ReChangeFontColorOfABC(UltraGrid grid) {

        }

        /// <summary>
        /// 初期設定画面
        /// </summary>
        virtual protected bool SetInitialCellPosition(UltraGrid grid, string keyName) {
            bool result = true;
            try {
                // Acts only when the grid has no active cell: it activates the first cell of row 0
                // whose column key starts with keyName. The result is false when the grid has no
                // rows or no such column exists, and true when an active cell was already present.
                if (grid.ActiveCell == null) {

                    if (grid.Rows.Count > 0) {
                        //Cell位置設定
                        foreach (var cell in grid.Rows[0].Cells) {
                            if (cell.Column.Key.StartsWith(keyName)) {
                                cell.Activate();
                                break;
                            }
                        }

                        if (grid.ActiveCell == null) { result = false; }

                    }
                    else {
                        result = false;

                    }
                }

            }
            catch (Exception ex) {
                LoggerWrap.Warning(ex.Message, ex.StackTrace);
            }

            return result;

        }

        ///<summary>
        /// Gridの選択した状態をアクティブ状態に戻る(※Activeにしないと#ハイフォン入力行で使用しません)
        ///</summary>
        virtual protected void ResetGridSelectColor(UltraGrid leftGrid, UltraGrid rightGrid) {
            try {
                // Gives the left grid an active cell, the first cell of its first row, when it has
                // rows but none is active. Then the selection in the right grid is cleared.
                // ExcelOutPut calls this before exporting.
                if (0 < leftGrid.Rows.Count && leftGrid.ActiveCell == null) {
                    leftGrid.ActiveCell = leftGrid.Rows[0].Cells[0];
                }

                rightGrid.Selected.Cells.Clear();
            }
            catch (Exception ex) {
                LoggerWrap.Warning(ex.Message, ex.StackTrace);
            }
        }

        /// <summary>
        /// 指定のグリッドに対して、全選択状態にする
        /// </summary>
        /// <param name="grid"></param>
        virtual protected void SelectCellAllOfGrid(UltraGrid grid) {
            try {
                List<UltraGridCell> cells = new List<UltraGridCell>();
                // All visible cells of the top-level rows are gathered row by row. The last one is
                // activated before the whole list is added to the selection.
                for (int i = 0; i < grid.Rows.Count(); i++) {
                    foreach (var cell in grid.Rows[i].Cells) {
                        if (!cell.Hidden) {
                            cells.Add(cell);
                        }
                    }
                }

                // With no visible cells nothing is activated, and an empty range is added.
                if (cells.Count > 0) {
                    cells[cells.Count - 1].Activate();
                }
                grid.Selected.Cells.AddRange(cells.ToArray());
            }
            catch (Exception ex) {
                LoggerWrap.Warning(ex.Message, ex.StackTrace);
            }
        }

        /// <summary>
        /// 1,2,3⇔ABC値を変更する
        /// </summary>
        virtual protected string ConvertValueTo123OrABC(string value, DISP_KIGO_TYPE type) {
            string rslt = null;
            try {
                // ALPHABET_ABC maps by index to "C", "B", "A", and any other type maps to "1" to
                // "5". Examples: with ALPHABET_ABC, "3" and "a" give "A" and "1" gives "C". With
                // another type, "B" gives "2" and "5" stays "5". Any unlisted value, null
                // included, is returned unchanged.
                string[] replaceArr = (type == DISP_KIGO_TYPE.ALPHABET_ABC) ? new string[] { "C", "B", "A" } : new string[] { "1", "2", "3", "4", "5" };

                switch (value) {
                    case "5":
                        rslt = replaceArr[4];
                        break;

                    case "4":
                        rslt = replaceArr[3];
                        break;

                    case "3":
                    case "A":
                    case "a":
                        rslt = replaceArr[2];
                        break;

                    case "2":
                    case "B":
                    case "b":
                        rslt = replaceArr[1];
                        break;

                    case "1":
                    case "C":
                    case "c":
                        rslt = replaceArr[0];
                        break;

                    default:
                        rslt = value;
                        break;
                }

            }
            catch (Exception ex) {
                LoggerWrap.Warning(ex.Message, ex.StackTrace);

            }
            return rslt;
        }

        /// <summary>
        /// 入力制御 書いてもいいすべきセーフティ如何
        /// </summary>
        protected bool IsAllowEditCell(UltraGridCell cell) {
            // True only for a column that allows editing and whose key contains one of the two
            // listed substrings.
            if ((cell.Column.CellActivation == Activation.AllowEdit && cell.Column.Key.Contains("HYOKA_")) || (cell.Column.CellActivation == Activation.AllowEdit && cell.Column.Key.Contains("HANTEI_"))) { return true; }
            return false;
        }

        /// <summary>
        /// HEAD領域に教科コード割る
        /// </summary>
        protected int GetCurrentKyokaCode(UltraGridColumn column) {

            // The code is the second "_"-separated part of the column's ToString text, with empty
            // parts dropped. Example: "X_12_Y" gives 12, and "X_Y_Z" gives -1.
            string[] strKey = column.ToString().Split(new string[] { "_" }, StringSplitOptions.RemoveEmptyEntries);
            int rslt = 0;
            if (!int.TryParse(strKey[1], out rslt)) {
                return -1;
            }

            return rslt;
        }


        /// <summary>
        /// 未開発表示
        /// </summary>
        virtual protected void DisplayUnderDevelop() {
            // Hides the control strip and every grid from FormGrids. The header and its title are
            // not touched.
            this.pnlSubControl.Visible = false;

            foreach (var grid in this.FormGrids) {
                grid.Visible = false;

            }
        }

        /// <summary>
        ///LoadData前処理
        /// </summary>
        virtual protected void InitializeLoadData() {
        }

        /// <summary>
        /// LoadData前処理
        /// </summary>
        virtual protected void PreLoadData() {
        }

        /// <summary>
        /// 設定データ確認
        /// </summary>
        virtual protected void CheckSettingData() {
        }

        /// <summary>
        /// データ取得
        /// </summary>        
        virtual protected bool LoadData() {
            try {
                // IsLoadData is false while the grids are suspended and refilled, and is set back
                // to true in finally, so event handlers can check it to ignore events raised
                // during loading. It is true again even after an exception, which passes on to the
                // caller.
                this.IsLoadData = false;
                this.Cursor = Cursors.WaitCursor;
                // Order: suspend the grids, let the subclass fill them, resume, then refresh the
                // filters.
                this.SuspendGrid();
                this.LoadGridData(); ;
                this.ResumeGrid();
                this.InitializeGridView();
            }
            finally {
                this.Cursor = Cursors.Default;
                this.IsLoadData = true;
            }
            return true;
        }

        /// <summary>
        /// Check IsLoadData
        /// </summary>
        [Browsable(false)]
        public bool IsLoadData { get; private set; }//Load data initial timing check

        /// <summary>
        /// Dispose。
        /// </summary>
        /// <param name="disposing">アンマネージリソースを削除する場合は true、それ以外の場合は false。</param>
        protected override void Dispose(bool disposing) {
            // components owns ugeExcelExport, which InitializeComponent creates with it as
            // container, so disposing components also releases the exporter.
            if (disposing && (components != null)) {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region デザイン
        /// <summary>
        /// メソッドがスーパーから拡張するデザイン・メソッドこと。
        /// </summary>

        private void InitializeComponent() {
            this.components = new System.ComponentModel.Container();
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
            Infragistics.Win.Appearance appearance47 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance48 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance49 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance50 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance51 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance52 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance53 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance54 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance55 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance56 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance57 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance58 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance59 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance60 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance61 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance62 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance63 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance64 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance65 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance66 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance67 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance68 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance69 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance70 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance71 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance72 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance73 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance74 = new Infragistics.Win.Appearance();
            this.pnlSubFooter = new System.Windows.Forms.Panel();
            this.pnlSubBody = new System.Windows.Forms.Panel();
            this.ugdRightDL = new Infragistics.Win.UltraWinGrid.UltraGrid();
            this.ugdLeftDL = new Infragistics.Win.UltraWinGrid.UltraGrid();
            this.ugdRightB = new Infragistics.Win.UltraWinGrid.UltraGrid();
            this.ugdLeftB = new Infragistics.Win.UltraWinGrid.UltraGrid();
            this.ugdRight = new Infragistics.Win.UltraWinGrid.UltraGrid();
            this.ugdLeft = new Infragistics.Win.UltraWinGrid.UltraGrid();
            this.ugeExcelExport = new Infragistics.Win.UltraWinGrid.ExcelExport.UltraGridExcelExporter(this.components);
            this.pnlPlaceChoice = new System.Windows.Forms.Panel();
            this.pnlPrefLabel = new System.Windows.Forms.Panel();
            this.pnlPrefBox = new System.Windows.Forms.Panel();
            this.prefBox = new Infragistics.Win.UltraWinGrid.UltraCombo();
            this.pnlCityLabel = new System.Windows.Forms.Panel();
            this.pnlCityBox = new System.Windows.Forms.Panel();
            this.cityBox = new Infragistics.Win.UltraWinGrid.UltraCombo();
            this.pnlBatchSetBtn = new System.Windows.Forms.Panel();
            this.batchSetBtn = new System.Windows.Forms.Button();
            this.pnlSubHeader.SuspendLayout();
            this.pnlSubBody.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.ugdRightDL)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ugdLeftDL)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ugdRightB)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ugdLeftB)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ugdRight)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ugdLeft)).BeginInit();
            this.pnlPlaceChoice.SuspendLayout();
            this.pnlPrefBox.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.prefBox)).BeginInit();
            this.pnlCityBox.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.cityBox)).BeginInit();
            this.pnlBatchSetBtn.SuspendLayout();
            this.SuspendLayout();
            // 
            // pnlSubHeader
            // 
            this.pnlSubHeader.Location = new System.Drawing.Point(0, 30);
            this.pnlSubHeader.Controls.SetChildIndex(this.ulblTitle, 0);
            // 
            // pnlSubControl
            // 
            this.pnlSubControl.Location = new System.Drawing.Point(0, 0);
            // 
            // pnlSubFooter
            // 
            this.pnlSubFooter.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.pnlSubFooter.Location = new System.Drawing.Point(0, 542);
            this.pnlSubFooter.Name = "pnlSubFooter";
            this.pnlSubFooter.Size = new System.Drawing.Size(712, 30);
            this.pnlSubFooter.TabIndex = 3;
            // 
            // pnlSubBody
            // 
            this.pnlSubBody.Controls.Add(this.ugdRightDL);
            this.pnlSubBody.Controls.Add(this.ugdLeftDL);
            this.pnlSubBody.Controls.Add(this.ugdRightB);
            this.pnlSubBody.Controls.Add(this.ugdLeftB);
            this.pnlSubBody.Controls.Add(this.ugdRight);
            this.pnlSubBody.Controls.Add(this.ugdLeft);
            this.pnlSubBody.Controls.Add(this.pnlPlaceChoice);
            this.pnlSubBody.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlSubBody.Location = new System.Drawing.Point(0, 30);
            this.pnlSubBody.Name = "pnlSubBody";
            this.pnlSubBody.Size = new System.Drawing.Size(712, 512);
            this.pnlSubBody.TabIndex = 4;
            // 
            // ugdRightDL
            // 
            appearance2.BackColor = System.Drawing.SystemColors.Window;
            appearance2.BorderColor = System.Drawing.SystemColors.InactiveCaption;
            this.ugdRightDL.DisplayLayout.Appearance = appearance2;
            this.ugdRightDL.DisplayLayout.BorderStyle = Infragistics.Win.UIElementBorderStyle.Solid;
            this.ugdRightDL.DisplayLayout.CaptionVisible = Infragistics.Win.DefaultableBoolean.False;
            appearance3.BackColor = System.Drawing.SystemColors.ActiveBorder;
            appearance3.BackColor2 = System.Drawing.SystemColors.ControlDark;
            appearance3.BackGradientStyle = Infragistics.Win.GradientStyle.Vertical;
            appearance3.BorderColor = System.Drawing.SystemColors.Window;
            this.ugdRightDL.DisplayLayout.GroupByBox.Appearance = appearance3;
            appearance4.ForeColor = System.Drawing.SystemColors.GrayText;
            this.ugdRightDL.DisplayLayout.GroupByBox.BandLabelAppearance = appearance4;
            this.ugdRightDL.DisplayLayout.GroupByBox.BorderStyle = Infragistics.Win.UIElementBorderStyle.Solid;
            appearance5.BackColor = System.Drawing.SystemColors.ControlLightLight;
            appearance5.BackColor2 = System.Drawing.SystemColors.Control;
            appearance5.BackGradientStyle = Infragistics.Win.GradientStyle.Horizontal;
            appearance5.ForeColor = System.Drawing.SystemColors.GrayText;
            this.ugdRightDL.DisplayLayout.GroupByBox.PromptAppearance = appearance5;
            this.ugdRightDL.DisplayLayout.MaxColScrollRegions = 1;
            this.ugdRightDL.DisplayLayout.MaxRowScrollRegions = 1;
            appearance6.BackColor = System.Drawing.SystemColors.Window;
            appearance6.ForeColor = System.Drawing.SystemColors.ControlText;
            this.ugdRightDL.DisplayLayout.Override.ActiveCellAppearance = appearance6;
            appearance7.BackColor = System.Drawing.SystemColors.Highlight;
            appearance7.ForeColor = System.Drawing.SystemColors.HighlightText;
            this.ugdRightDL.DisplayLayout.Override.ActiveRowAppearance = appearance7;
            this.ugdRightDL.DisplayLayout.Override.BorderStyleCell = Infragistics.Win.UIElementBorderStyle.Dotted;
            this.ugdRightDL.DisplayLayout.Override.BorderStyleRow = Infragistics.Win.UIElementBorderStyle.Dotted;
            appearance8.BackColor = System.Drawing.SystemColors.Window;
            this.ugdRightDL.DisplayLayout.Override.CardAreaAppearance = appearance8;
            appearance9.BorderColor = System.Drawing.Color.Silver;
            appearance9.TextTrimming = Infragistics.Win.TextTrimming.EllipsisCharacter;
            this.ugdRightDL.DisplayLayout.Override.CellAppearance = appearance9;
            this.ugdRightDL.DisplayLayout.Override.CellClickAction = Infragistics.Win.UltraWinGrid.CellClickAction.EditAndSelectText;
            this.ugdRightDL.DisplayLayout.Override.CellPadding = 0;
            appearance10.BackColor = System.Drawing.SystemColors.Control;
            appearance10.BackColor2 = System.Drawing.SystemColors.ControlDark;
            appearance10.BackGradientAlignment = Infragistics.Win.GradientAlignment.Element;
            appearance10.BackGradientStyle = Infragistics.Win.GradientStyle.Horizontal;
            appearance10.BorderColor = System.Drawing.SystemColors.Window;
            this.ugdRightDL.DisplayLayout.Override.GroupByRowAppearance = appearance10;
            appearance11.TextHAlignAsString = "Left";
            this.ugdRightDL.DisplayLayout.Override.HeaderAppearance = appearance11;
            this.ugdRightDL.DisplayLayout.Override.HeaderClickAction = Infragistics.Win.UltraWinGrid.HeaderClickAction.SortMulti;
            this.ugdRightDL.DisplayLayout.Override.HeaderStyle = Infragistics.Win.HeaderStyle.WindowsXPCommand;
            appearance12.BackColor = System.Drawing.SystemColors.Window;
            appearance12.BorderColor = System.Drawing.Color.Silver;
            this.ugdRightDL.DisplayLayout.Override.RowAppearance = appearance12;
            this.ugdRightDL.DisplayLayout.Override.RowSelectors = Infragistics.Win.DefaultableBoolean.False;
            appearance13.BackColor = System.Drawing.SystemColors.ControlLight;
            this.ugdRightDL.DisplayLayout.Override.TemplateAddRowAppearance = appearance13;
            this.ugdRightDL.DisplayLayout.ScrollBounds = Infragistics.Win.UltraWinGrid.ScrollBounds.ScrollToFill;
            this.ugdRightDL.DisplayLayout.ScrollStyle = Infragistics.Win.UltraWinGrid.ScrollStyle.Immediate;
            this.ugdRightDL.DisplayLayout.ViewStyleBand = Infragistics.Win.UltraWinGrid.ViewStyleBand.OutlookGroupBy;
            this.ugdRightDL.Location = new System.Drawing.Point(408, 70);
            this.ugdRightDL.Name = "ugdRightDL";
            this.ugdRightDL.Size = new System.Drawing.Size(232, 217);
            this.ugdRightDL.TabIndex = 5;
            this.ugdRightDL.Text = "ultraGrid2";
            this.ugdRightDL.Visible = false;
            // 
            // ugdLeftDL
            // 
            appearance15.BackColor = System.Drawing.SystemColors.Window;
            appearance15.BorderColor = System.Drawing.SystemColors.InactiveCaption;
            this.ugdLeftDL.DisplayLayout.Appearance = appearance15;
            this.ugdLeftDL.DisplayLayout.BorderStyle = Infragistics.Win.UIElementBorderStyle.Solid;
            this.ugdLeftDL.DisplayLayout.CaptionVisible = Infragistics.Win.DefaultableBoolean.False;
            appearance16.BackColor = System.Drawing.SystemColors.ActiveBorder;
            appearance16.BackColor2 = System.Drawing.SystemColors.ControlDark;
            appearance16.BackGradientStyle = Infragistics.Win.GradientStyle.Vertical;
            appearance16.BorderColor = System.Drawing.SystemColors.Window;
            this.ugdLeftDL.DisplayLayout.GroupByBox.Appearance = appearance16;
            appearance17.ForeColor = System.Drawing.SystemColors.GrayText;
            this.ugdLeftDL.DisplayLayout.GroupByBox.BandLabelAppearance = appearance17;
            this.ugdLeftDL.DisplayLayout.GroupByBox.BorderStyle = Infragistics.Win.UIElementBorderStyle.Solid;
            appearance18.BackColor = System.Drawing.SystemColors.ControlLightLight;
            appearance18.BackColor2 = System.Drawing.SystemColors.Control;
            appearance18.BackGradientStyle = Infragistics.Win.GradientStyle.Horizontal;
            appearance18.ForeColor = System.Drawing.SystemColors.GrayText;
            this.ugdLeftDL.DisplayLayout.GroupByBox.PromptAppearance = appearance18;
            this.ugdLeftDL.DisplayLayout.MaxColScrollRegions = 1;
            this.ugdLeftDL.DisplayLayout.MaxRowScrollRegions = 1;
            appearance19.BackColor = System.Drawing.SystemColors.Window;
            appearance19.ForeColor = System.Drawing.SystemColors.ControlText;
            this.ugdLeftDL.DisplayLayout.Override.ActiveCellAppearance = appearance19;
            appearance20.BackColor = System.Drawing.SystemColors.Highlight;
            appearance20.ForeColor = System.Drawing.SystemColors.HighlightText;
            this.ugdLeftDL.DisplayLayout.Override.ActiveRowAppearance = appearance20;
            this.ugdLeftDL.DisplayLayout.Override.BorderStyleCell = Infragistics.Win.UIElementBorderStyle.Dotted;
            this.ugdLeftDL.DisplayLayout.Override.BorderStyleRow = Infragistics.Win.UIElementBorderStyle.Dotted;
            appearance21.BackColor = System.Drawing.SystemColors.Window;
            this.ugdLeftDL.DisplayLayout.Override.CardAreaAppearance = appearance21;
            appearance22.BorderColor = System.Drawing.Color.Silver;
            appearance22.TextTrimming = Infragistics.Win.TextTrimming.EllipsisCharacter;
            this.ugdLeftDL.DisplayLayout.Override.CellAppearance = appearance22;
            this.ugdLeftDL.DisplayLayout.Override.CellClickAction = Infragistics.Win.UltraWinGrid.CellClickAction.EditAndSelectText;
            this.ugdLeftDL.DisplayLayout.Override.CellPadding = 0;
            appearance23.BackColor = System.Drawing.SystemColors.Control;
            appearance23.BackColor2 = System.Drawing.SystemColors.ControlDark;
            appearance23.BackGradientAlignment = Infragistics.Win.GradientAlignment.Element;
            appearance23.BackGradientStyle = Infragistics.Win.GradientStyle.Horizontal;
            appearance23.BorderColor = System.Drawing.SystemColors.Window;
            this.ugdLeftDL.DisplayLayout.Override.GroupByRowAppearance = appearance23;
            appearance24.TextHAlignAsString = "Left";
            this.ugdLeftDL.DisplayLayout.Override.HeaderAppearance = appearance24;
            this.ugdLeftDL.DisplayLayout.Override.HeaderClickAction = Infragistics.Win.UltraWinGrid.HeaderClickAction.SortMulti;
            this.ugdLeftDL.DisplayLayout.Override.HeaderStyle = Infragistics.Win.HeaderStyle.WindowsXPCommand;
            appearance25.BackColor = System.Drawing.SystemColors.Window;
            appearance25.BorderColor = System.Drawing.Color.Silver;
            this.ugdLeftDL.DisplayLayout.Override.RowAppearance = appearance25;
            this.ugdLeftDL.DisplayLayout.Override.RowSelectors = Infragistics.Win.DefaultableBoolean.False;
            appearance26.BackColor = System.Drawing.SystemColors.ControlLight;
            this.ugdLeftDL.DisplayLayout.Override.TemplateAddRowAppearance = appearance26;
            this.ugdLeftDL.DisplayLayout.ScrollBounds = Infragistics.Win.UltraWinGrid.ScrollBounds.ScrollToFill;
            this.ugdLeftDL.DisplayLayout.ScrollStyle = Infragistics.Win.UltraWinGrid.ScrollStyle.Immediate;
            this.ugdLeftDL.DisplayLayout.ViewStyleBand = Infragistics.Win.UltraWinGrid.ViewStyleBand.OutlookGroupBy;
            this.ugdLeftDL.Location = new System.Drawing.Point(408, 21);
            this.ugdLeftDL.Name = "ugdLeftDL";
            this.ugdLeftDL.Size = new System.Drawing.Size(232, 217);
            this.ugdLeftDL.TabIndex = 4;
            this.ugdLeftDL.Text = "ultraGrid1";
            this.ugdLeftDL.Visible = false;
            // 
            // ugdRightB
            // 
            appearance27.BackColor = System.Drawing.SystemColors.Window;
            appearance27.BorderColor = System.Drawing.SystemColors.InactiveCaption;
            this.ugdRightB.DisplayLayout.Appearance = appearance27;
            this.ugdRightB.DisplayLayout.BorderStyle = Infragistics.Win.UIElementBorderStyle.Solid;
            this.ugdRightB.DisplayLayout.CaptionVisible = Infragistics.Win.DefaultableBoolean.False;
            appearance28.BackColor = System.Drawing.SystemColors.ActiveBorder;
            appearance28.BackColor2 = System.Drawing.SystemColors.ControlDark;
            appearance28.BackGradientStyle = Infragistics.Win.GradientStyle.Vertical;
            appearance28.BorderColor = System.Drawing.SystemColors.Window;
            this.ugdRightB.DisplayLayout.GroupByBox.Appearance = appearance28;
            appearance29.ForeColor = System.Drawing.SystemColors.GrayText;
            this.ugdRightB.DisplayLayout.GroupByBox.BandLabelAppearance = appearance29;
            this.ugdRightB.DisplayLayout.GroupByBox.BorderStyle = Infragistics.Win.UIElementBorderStyle.Solid;
            appearance30.BackColor = System.Drawing.SystemColors.ControlLightLight;
            appearance30.BackColor2 = System.Drawing.SystemColors.Control;
            appearance30.BackGradientStyle = Infragistics.Win.GradientStyle.Horizontal;
            appearance30.ForeColor = System.Drawing.SystemColors.GrayText;
            this.ugdRightB.DisplayLayout.GroupByBox.PromptAppearance = appearance30;
            this.ugdRightB.DisplayLayout.MaxColScrollRegions = 1;
            this.ugdRightB.DisplayLayout.MaxRowScrollRegions = 1;
            appearance31.BackColor = System.Drawing.SystemColors.Window;
            appearance31.ForeColor = System.Drawing.SystemColors.ControlText;
            this.ugdRightB.DisplayLayout.Override.ActiveCellAppearance = appearance31;
            appearance32.BackColor = System.Drawing.SystemColors.Highlight;
            appearance32.ForeColor = System.Drawing.SystemColors.HighlightText;
            this.ugdRightB.DisplayLayout.Override.ActiveRowAppearance = appearance32;
            this.ugdRightB.DisplayLayout.Override.BorderStyleCell = Infragistics.Win.UIElementBorderStyle.Dotted;
            this.ugdRightB.DisplayLayout.Override.BorderStyleRow = Infragistics.Win.UIElementBorderStyle.Dotted;
            appearance33.BackColor = System.Drawing.SystemColors.Window;
            this.ugdRightB.DisplayLayout.Override.CardAreaAppearance = appearance33;
            appearance34.BorderColor = System.Drawing.Color.Silver;
            appearance34.TextTrimming = Infragistics.Win.TextTrimming.EllipsisCharacter;
            this.ugdRightB.DisplayLayout.Override.CellAppearance = appearance34;
            this.ugdRightB.DisplayLayout.Override.CellClickAction = Infragistics.Win.UltraWinGrid.CellClickAction.EditAndSelectText;
            this.ugdRightB.DisplayLayout.Override.CellPadding = 0;
            appearance35.BackColor = System.Drawing.SystemColors.Control;
            appearance35.BackColor2 = System.Drawing.SystemColors.ControlDark;
            appearance35.BackGradientAlignment = Infragistics.Win.GradientAlignment.Element;
            appearance35.BackGradientStyle = Infragistics.Win.GradientStyle.Horizontal;
            appearance35.BorderColor = System.Drawing.SystemColors.Window;
            this.ugdRightB.DisplayLayout.Override.GroupByRowAppearance = appearance35;
            appearance36.TextHAlignAsString = "Left";
            this.ugdRightB.DisplayLayout.Override.HeaderAppearance = appearance36;
            this.ugdRightB.DisplayLayout.Override.HeaderClickAction = Infragistics.Win.UltraWinGrid.HeaderClickAction.SortMulti;
            this.ugdRightB.DisplayLayout.Override.HeaderStyle = Infragistics.Win.HeaderStyle.WindowsXPCommand;
            appearance37.BackColor = System.Drawing.SystemColors.Window;
            appearance37.BorderColor = System.Drawing.Color.Silver;
            this.ugdRightB.DisplayLayout.Override.RowAppearance = appearance37;
            this.ugdRightB.DisplayLayout.Override.RowSelectors = Infragistics.Win.DefaultableBoolean.False;
            appearance38.BackColor = System.Drawing.SystemColors.ControlLight;
            this.ugdRightB.DisplayLayout.Override.TemplateAddRowAppearance = appearance38;
            this.ugdRightB.DisplayLayout.ScrollBounds = Infragistics.Win.UltraWinGrid.ScrollBounds.ScrollToFill;
            this.ugdRightB.DisplayLayout.ScrollStyle = Infragistics.Win.UltraWinGrid.ScrollStyle.Immediate;
            this.ugdRightB.DisplayLayout.ViewStyleBand = Infragistics.Win.UltraWinGrid.ViewStyleBand.OutlookGroupBy;
            this.ugdRightB.Location = new System.Drawing.Point(256, 244);
            this.ugdRightB.Name = "ugdRightB";
            this.ugdRightB.Size = new System.Drawing.Size(232, 217);
            this.ugdRightB.TabIndex = 3;
            this.ugdRightB.Text = "ultraGrid2";
            this.ugdRightB.Visible = false;
            // 
            // ugdLeftB
            // 
            appearance39.BackColor = System.Drawing.SystemColors.Window;
            appearance39.BorderColor = System.Drawing.SystemColors.InactiveCaption;
            this.ugdLeftB.DisplayLayout.Appearance = appearance39;
            this.ugdLeftB.DisplayLayout.BorderStyle = Infragistics.Win.UIElementBorderStyle.Solid;
            this.ugdLeftB.DisplayLayout.CaptionVisible = Infragistics.Win.DefaultableBoolean.False;
            appearance40.BackColor = System.Drawing.SystemColors.ActiveBorder;
            appearance40.BackColor2 = System.Drawing.SystemColors.ControlDark;
            appearance40.BackGradientStyle = Infragistics.Win.GradientStyle.Vertical;
            appearance40.BorderColor = System.Drawing.SystemColors.Window;
            this.ugdLeftB.DisplayLayout.GroupByBox.Appearance = appearance40;
            appearance41.ForeColor = System.Drawing.SystemColors.GrayText;
            this.ugdLeftB.DisplayLayout.GroupByBox.BandLabelAppearance = appearance41;
            this.ugdLeftB.DisplayLayout.GroupByBox.BorderStyle = Infragistics.Win.UIElementBorderStyle.Solid;
            appearance42.BackColor = System.Drawing.SystemColors.ControlLightLight;
            appearance42.BackColor2 = System.Drawing.SystemColors.Control;
            appearance42.BackGradientStyle = Infragistics.Win.GradientStyle.Horizontal;
            appearance42.ForeColor = System.Drawing.SystemColors.GrayText;
            this.ugdLeftB.DisplayLayout.GroupByBox.PromptAppearance = appearance42;
            this.ugdLeftB.DisplayLayout.MaxColScrollRegions = 1;
            this.ugdLeftB.DisplayLayout.MaxRowScrollRegions = 1;
            appearance43.BackColor = System.Drawing.SystemColors.Window;
            appearance43.ForeColor = System.Drawing.SystemColors.ControlText;
            this.ugdLeftB.DisplayLayout.Override.ActiveCellAppearance = appearance43;
            appearance44.BackColor = System.Drawing.SystemColors.Highlight;
            appearance44.ForeColor = System.Drawing.SystemColors.HighlightText;
            this.ugdLeftB.DisplayLayout.Override.ActiveRowAppearance = appearance44;
            this.ugdLeftB.DisplayLayout.Override.BorderStyleCell = Infragistics.Win.UIElementBorderStyle.Dotted;
            this.ugdLeftB.DisplayLayout.Override.BorderStyleRow = Infragistics.Win.UIElementBorderStyle.Dotted;
            appearance45.BackColor = System.Drawing.SystemColors.Window;
            this.ugdLeftB.DisplayLayout.Override.CardAreaAppearance = appearance45;
            appearance46.BorderColor = System.Drawing.Color.Silver;
            appearance46.TextTrimming = Infragistics.Win.TextTrimming.EllipsisCharacter;
            this.ugdLeftB.DisplayLayout.Override.CellAppearance = appearance46;
            this.ugdLeftB.DisplayLayout.Override.CellClickAction = Infragistics.Win.UltraWinGrid.CellClickAction.EditAndSelectText;
            this.ugdLeftB.DisplayLayout.Override.CellPadding = 0;
            appearance47.BackColor = System.Drawing.SystemColors.Control;
            appearance47.BackColor2 = System.Drawing.SystemColors.ControlDark;
            appearance47.BackGradientAlignment = Infragistics.Win.GradientAlignment.Element;
            appearance47.BackGradientStyle = Infragistics.Win.GradientStyle.Horizontal;
            appearance47.BorderColor = System.Drawing.SystemColors.Window;
            this.ugdLeftB.DisplayLayout.Override.GroupByRowAppearance = appearance47;
            appearance48.TextHAlignAsString = "Left";
            this.ugdLeftB.DisplayLayout.Override.HeaderAppearance = appearance48;
            this.ugdLeftB.DisplayLayout.Override.HeaderClickAction = Infragistics.Win.UltraWinGrid.HeaderClickAction.SortMulti;
            this.ugdLeftB.DisplayLayout.Override.HeaderStyle = Infragistics.Win.HeaderStyle.WindowsXPCommand;
            appearance49.BackColor = System.Drawing.SystemColors.Window;
            appearance49.BorderColor = System.Drawing.Color.Silver;
            this.ugdLeftB.DisplayLayout.Override.RowAppearance = appearance49;
            this.ugdLeftB.DisplayLayout.Override.RowSelectors = Infragistics.Win.DefaultableBoolean.False;
            appearance50.BackColor = System.Drawing.SystemColors.ControlLight;
            this.ugdLeftB.DisplayLayout.Override.TemplateAddRowAppearance = appearance50;
            this.ugdLeftB.DisplayLayout.ScrollBounds = Infragistics.Win.UltraWinGrid.ScrollBounds.ScrollToFill;
            this.ugdLeftB.DisplayLayout.ScrollStyle = Infragistics.Win.UltraWinGrid.ScrollStyle.Immediate;
            this.ugdLeftB.DisplayLayout.ViewStyleBand = Infragistics.Win.UltraWinGrid.ViewStyleBand.OutlookGroupBy;
            this.ugdLeftB.Location = new System.Drawing.Point(18, 244);
            this.ugdLeftB.Name = "ugdLeftB";
            this.ugdLeftB.Size = new System.Drawing.Size(232, 217);
            this.ugdLeftB.TabIndex = 2;
            this.ugdLeftB.Text = "ultraGrid1";
            this.ugdLeftB.Visible = false;
            // 
            // ugdRight
            // 
            appearance51.BackColor = System.Drawing.SystemColors.Window;
            appearance51.BorderColor = System.Drawing.SystemColors.InactiveCaption;
            this.ugdRight.DisplayLayout.Appearance = appearance51;
            this.ugdRight.DisplayLayout.BorderStyle = Infragistics.Win.UIElementBorderStyle.Solid;
            this.ugdRight.DisplayLayout.CaptionVisible = Infragistics.Win.DefaultableBoolean.False;
            appearance52.BackColor = System.Drawing.SystemColors.ActiveBorder;
            appearance52.BackColor2 = System.Drawing.SystemColors.ControlDark;
            appearance52.BackGradientStyle = Infragistics.Win.GradientStyle.Vertical;
            appearance52.BorderColor = System.Drawing.SystemColors.Window;
            this.ugdRight.DisplayLayout.GroupByBox.Appearance = appearance52;
            appearance53.ForeColor = System.Drawing.SystemColors.GrayText;
            this.ugdRight.DisplayLayout.GroupByBox.BandLabelAppearance = appearance53;
            this.ugdRight.DisplayLayout.GroupByBox.BorderStyle = Infragistics.Win.UIElementBorderStyle.Solid;
            appearance54.BackColor = System.Drawing.SystemColors.ControlLightLight;
            appearance54.BackColor2 = System.Drawing.SystemColors.Control;
            appearance54.BackGradientStyle = Infragistics.Win.GradientStyle.Horizontal;
            appearance54.ForeColor = System.Drawing.SystemColors.GrayText;
            this.ugdRight.DisplayLayout.GroupByBox.PromptAppearance = appearance54;
            this.ugdRight.DisplayLayout.MaxColScrollRegions = 1;
            this.ugdRight.DisplayLayout.MaxRowScrollRegions = 1;
            appearance55.BackColor = System.Drawing.SystemColors.Window;
            appearance55.ForeColor = System.Drawing.SystemColors.ControlText;
            this.ugdRight.DisplayLayout.Override.ActiveCellAppearance = appearance55;
            appearance56.BackColor = System.Drawing.SystemColors.Highlight;
            appearance56.ForeColor = System.Drawing.SystemColors.HighlightText;
            this.ugdRight.DisplayLayout.Override.ActiveRowAppearance = appearance56;
            this.ugdRight.DisplayLayout.Override.BorderStyleCell = Infragistics.Win.UIElementBorderStyle.Dotted;
            this.ugdRight.DisplayLayout.Override.BorderStyleRow = Infragistics.Win.UIElementBorderStyle.Dotted;
            appearance57.BackColor = System.Drawing.SystemColors.Window;
            this.ugdRight.DisplayLayout.Override.CardAreaAppearance = appearance57;
            appearance58.BorderColor = System.Drawing.Color.Silver;
            appearance58.TextTrimming = Infragistics.Win.TextTrimming.EllipsisCharacter;
            this.ugdRight.DisplayLayout.Override.CellAppearance = appearance58;
            this.ugdRight.DisplayLayout.Override.CellClickAction = Infragistics.Win.UltraWinGrid.CellClickAction.EditAndSelectText;
            this.ugdRight.DisplayLayout.Override.CellPadding = 0;
            appearance59.BackColor = System.Drawing.SystemColors.Control;
            appearance59.BackColor2 = System.Drawing.SystemColors.ControlDark;
            appearance59.BackGradientAlignment = Infragistics.Win.GradientAlignment.Element;
            appearance59.BackGradientStyle = Infragistics.Win.GradientStyle.Horizontal;
            appearance59.BorderColor = System.Drawing.SystemColors.Window;
            this.ugdRight.DisplayLayout.Override.GroupByRowAppearance = appearance59;
            appearance60.TextHAlignAsString = "Left";
            this.ugdRight.DisplayLayout.Override.HeaderAppearance = appearance60;
            this.ugdRight.DisplayLayout.Override.HeaderClickAction = Infragistics.Win.UltraWinGrid.HeaderClickAction.SortMulti;
            this.ugdRight.DisplayLayout.Override.HeaderStyle = Infragistics.Win.HeaderStyle.WindowsXPCommand;
            appearance61.BackColor = System.Drawing.SystemColors.Window;
            appearance61.BorderColor = System.Drawing.Color.Silver;
            this.ugdRight.DisplayLayout.Override.RowAppearance = appearance61;
            this.ugdRight.DisplayLayout.Override.RowSelectors = Infragistics.Win.DefaultableBoolean.False;
            appearance62.BackColor = System.Drawing.SystemColors.ControlLight;
            this.ugdRight.DisplayLayout.Override.TemplateAddRowAppearance = appearance62;
            this.ugdRight.DisplayLayout.ScrollBounds = Infragistics.Win.UltraWinGrid.ScrollBounds.ScrollToFill;
            this.ugdRight.DisplayLayout.ScrollStyle = Infragistics.Win.UltraWinGrid.ScrollStyle.Immediate;
            this.ugdRight.DisplayLayout.ViewStyleBand = Infragistics.Win.UltraWinGrid.ViewStyleBand.OutlookGroupBy;
            this.ugdRight.Location = new System.Drawing.Point(256, 21);
            this.ugdRight.Name = "ugdRight";
            this.ugdRight.Size = new System.Drawing.Size(232, 217);
            this.ugdRight.TabIndex = 1;
            this.ugdRight.Text = "ultraGrid2";
            // 
            // ugdLeft
            // 
            appearance63.BackColor = System.Drawing.SystemColors.Window;
            appearance63.BorderColor = System.Drawing.SystemColors.InactiveCaption;
            this.ugdLeft.DisplayLayout.Appearance = appearance63;
            this.ugdLeft.DisplayLayout.BorderStyle = Infragistics.Win.UIElementBorderStyle.Solid;
            this.ugdLeft.DisplayLayout.CaptionVisible = Infragistics.Win.DefaultableBoolean.False;
            appearance64.BackColor = System.Drawing.SystemColors.ActiveBorder;
            appearance64.BackColor2 = System.Drawing.SystemColors.ControlDark;
            appearance64.BackGradientStyle = Infragistics.Win.GradientStyle.Vertical;
            appearance64.BorderColor = System.Drawing.SystemColors.Window;
            this.ugdLeft.DisplayLayout.GroupByBox.Appearance = appearance64;
            appearance65.ForeColor = System.Drawing.SystemColors.GrayText;
            this.ugdLeft.DisplayLayout.GroupByBox.BandLabelAppearance = appearance65;
            this.ugdLeft.DisplayLayout.GroupByBox.BorderStyle = Infragistics.Win.UIElementBorderStyle.Solid;
            appearance66.BackColor = System.Drawing.SystemColors.ControlLightLight;
            appearance66.BackColor2 = System.Drawing.SystemColors.Control;
            appearance66.BackGradientStyle = Infragistics.Win.GradientStyle.Horizontal;
            appearance66.ForeColor = System.Drawing.SystemColors.GrayText;
            this.ugdLeft.DisplayLayout.GroupByBox.PromptAppearance = appearance66;
            this.ugdLeft.DisplayLayout.MaxColScrollRegions = 1;
            this.ugdLeft.DisplayLayout.MaxRowScrollRegions = 1;
            appearance67.BackColor = System.Drawing.SystemColors.Window;
            appearance67.ForeColor = System.Drawing.SystemColors.ControlText;
            this.ugdLeft.DisplayLayout.Override.ActiveCellAppearance = appearance67;
            appearance68.BackColor = System.Drawing.SystemColors.Highlight;
            appearance68.ForeColor = System.Drawing.SystemColors.HighlightText;
            this.ugdLeft.DisplayLayout.Override.ActiveRowAppearance = appearance68;
            this.ugdLeft.DisplayLayout.Override.BorderStyleCell = Infragistics.Win.UIElementBorderStyle.Dotted;
            this.ugdLeft.DisplayLayout.Override.BorderStyleRow = Infragistics.Win.UIElementBorderStyle.Dotted;
            appearance69.BackColor = System.Drawing.SystemColors.Window;
            this.ugdLeft.DisplayLayout.Override.CardAreaAppearance = appearance69;
            appearance70.BorderColor = System.Drawing.Color.Silver;
            appearance70.TextTrimming = Infragistics.Win.TextTrimming.EllipsisCharacter;
            this.ugdLeft.DisplayLayout.Override.CellAppearance = appearance70;
            this.ugdLeft.DisplayLayout.Override.CellClickAction = Infragistics.Win.UltraWinGrid.CellClickAction.EditAndSelectText;
            this.ugdLeft.DisplayLayout.Override.CellPadding = 0;
            appearance71.BackColor = System.Drawing.SystemColors.Control;
            appearance71.BackColor2 = System.Drawing.SystemColors.ControlDark;
            appearance71.BackGradientAlignment = Infragistics.Win.GradientAlignment.Element;
            appearance71.BackGradientStyle = Infragistics.Win.GradientStyle.Horizontal;
            appearance71.BorderColor = System.Drawing.SystemColors.Window;
            this.ugdLeft.DisplayLayout.Override.GroupByRowAppearance = appearance71;
            appearance72.TextHAlignAsString = "Left";
            this.ugdLeft.DisplayLayout.Override.HeaderAppearance = appearance72;
            this.ugdLeft.DisplayLayout.Override.HeaderClickAction = Infragistics.Win.UltraWinGrid.HeaderClickAction.SortMulti;
            this.ugdLeft.DisplayLayout.Override.HeaderStyle = Infragistics.Win.HeaderStyle.WindowsXPCommand;
            appearance73.BackColor = System.Drawing.SystemColors.Window;
            appearance73.BorderColor = System.Drawing.Color.Silver;
            this.ugdLeft.DisplayLayout.Override.RowAppearance = appearance73;
            this.ugdLeft.DisplayLayout.Override.RowSelectors = Infragistics.Win.DefaultableBoolean.False;
            appearance74.BackColor = System.Drawing.SystemColors.ControlLight;
            this.ugdLeft.DisplayLayout.Override.TemplateAddRowAppearance = appearance74;
            this.ugdLeft.DisplayLayout.ScrollBounds = Infragistics.Win.UltraWinGrid.ScrollBounds.ScrollToFill;
            this.ugdLeft.DisplayLayout.ScrollStyle = Infragistics.Win.UltraWinGrid.ScrollStyle.Immediate;
            this.ugdLeft.DisplayLayout.ViewStyleBand = Infragistics.Win.UltraWinGrid.ViewStyleBand.OutlookGroupBy;
            this.ugdLeft.Location = new System.Drawing.Point(18, 21);
            this.ugdLeft.Name = "ugdLeft";
            this.ugdLeft.Size = new System.Drawing.Size(232, 217);
            this.ugdLeft.TabIndex = 0;
            this.ugdLeft.Text = "ultraGrid1";
            // 
            // pnlPlaceChoice
            // 
            this.pnlPlaceChoice.Controls.Add(this.pnlPrefLabel);
            this.pnlPlaceChoice.Controls.Add(this.pnlPrefBox);
            this.pnlPlaceChoice.Controls.Add(this.pnlCityLabel);
            this.pnlPlaceChoice.Controls.Add(this.pnlCityBox);
            this.pnlPlaceChoice.Controls.Add(this.pnlBatchSetBtn);
            this.pnlPlaceChoice.Location = new System.Drawing.Point(16, 0);
            this.pnlPlaceChoice.Name = "pnlPlaceChoice";
            this.pnlPlaceChoice.Size = new System.Drawing.Size(680, 30);
            this.pnlPlaceChoice.TabIndex = 9;
            this.pnlPlaceChoice.Visible = false;
            // 
            // pnlPrefLabel
            // 
            this.pnlPrefLabel.Location = new System.Drawing.Point(5, 3);
            this.pnlPrefLabel.Name = "pnlPrefLabel";
            this.pnlPrefLabel.Padding = new System.Windows.Forms.Padding(2);
            this.pnlPrefLabel.Size = new System.Drawing.Size(100, 23);
            this.pnlPrefLabel.TabIndex = 4;
            this.pnlPrefLabel.Visible = false;
            // 
            // pnlPrefBox
            // 
            this.pnlPrefBox.Controls.Add(this.prefBox);
            this.pnlPrefBox.Location = new System.Drawing.Point(110, 3);
            this.pnlPrefBox.Name = "pnlPrefBox";
            this.pnlPrefBox.Padding = new System.Windows.Forms.Padding(2);
            this.pnlPrefBox.Size = new System.Drawing.Size(170, 23);
            this.pnlPrefBox.TabIndex = 5;
            this.pnlPrefBox.Visible = false;
            // 
            // prefBox
            // 
            this.prefBox.DisplayLayout.BorderStyle = Infragistics.Win.UIElementBorderStyle.Solid;
            this.prefBox.DisplayLayout.CaptionVisible = Infragistics.Win.DefaultableBoolean.False;
            this.prefBox.DisplayLayout.GroupByBox.Appearance = appearance28;
            this.prefBox.DisplayLayout.Override.BorderStyleCell = Infragistics.Win.UIElementBorderStyle.Dotted;
            this.prefBox.DisplayLayout.Override.BorderStyleRow = Infragistics.Win.UIElementBorderStyle.Dotted;
            this.prefBox.DisplayLayout.Override.RowSelectors = Infragistics.Win.DefaultableBoolean.False;
            this.prefBox.DisplayLayout.ScrollBounds = Infragistics.Win.UltraWinGrid.ScrollBounds.ScrollToFill;
            this.prefBox.DisplayLayout.ScrollStyle = Infragistics.Win.UltraWinGrid.ScrollStyle.Immediate;
            this.prefBox.DisplayLayout.Bands[0].ColHeadersVisible = false;
            this.prefBox.DropDownStyle = Infragistics.Win.UltraWinGrid.UltraComboStyle.DropDownList;
            this.prefBox.Location = new System.Drawing.Point(0, 0);
            this.prefBox.Margin = new System.Windows.Forms.Padding(0);
            this.prefBox.Name = "prefBox";
            this.prefBox.Size = new System.Drawing.Size(170, 22);
            this.prefBox.TabIndex = 5;
            this.prefBox.Visible = false;
            // 
            // pnlCityLabel
            // 
            this.pnlCityLabel.Location = new System.Drawing.Point(285, 3);
            this.pnlCityLabel.Name = "pnlCityLabel";
            this.pnlCityLabel.Padding = new System.Windows.Forms.Padding(2);
            this.pnlCityLabel.Size = new System.Drawing.Size(80, 23);
            this.pnlCityLabel.TabIndex = 6;
            this.pnlCityLabel.Visible = false;
            // 
            // pnlCityBox
            // 
            this.pnlCityBox.Controls.Add(this.cityBox);
            this.pnlCityBox.Location = new System.Drawing.Point(370, 3);
            this.pnlCityBox.Name = "pnlCityBox";
            this.pnlCityBox.Padding = new System.Windows.Forms.Padding(2);
            this.pnlCityBox.Size = new System.Drawing.Size(170, 23);
            this.pnlCityBox.TabIndex = 7;
            this.pnlCityBox.Visible = false;
            // 
            // cityBox
            // 
            this.cityBox.DisplayLayout.BorderStyle = Infragistics.Win.UIElementBorderStyle.Solid;
            this.cityBox.DisplayLayout.CaptionVisible = Infragistics.Win.DefaultableBoolean.False;
            this.cityBox.DisplayLayout.GroupByBox.Appearance = appearance29;
            this.cityBox.DisplayLayout.Override.BorderStyleCell = Infragistics.Win.UIElementBorderStyle.Dotted;
            this.cityBox.DisplayLayout.Override.BorderStyleRow = Infragistics.Win.UIElementBorderStyle.Dotted;
            this.cityBox.DisplayLayout.Override.RowSelectors = Infragistics.Win.DefaultableBoolean.False;
            this.cityBox.DisplayLayout.ScrollBounds = Infragistics.Win.UltraWinGrid.ScrollBounds.ScrollToFill;
            this.cityBox.DisplayLayout.ScrollStyle = Infragistics.Win.UltraWinGrid.ScrollStyle.Immediate;
            this.cityBox.DropDownStyle = Infragistics.Win.UltraWinGrid.UltraComboStyle.DropDownList;
            this.cityBox.Enabled = false;
            this.cityBox.Location = new System.Drawing.Point(0, 0);
            this.cityBox.Margin = new System.Windows.Forms.Padding(0);
            this.cityBox.Name = "cityBox";
            this.cityBox.Size = new System.Drawing.Size(170, 22);
            this.cityBox.TabIndex = 7;
            this.cityBox.Visible = false;
            // 
            // pnlBatchSetBtn
            // 
            this.pnlBatchSetBtn.Controls.Add(this.batchSetBtn);
            this.pnlBatchSetBtn.Location = new System.Drawing.Point(545, 3);
            this.pnlBatchSetBtn.Name = "pnlBatchSetBtn";
            this.pnlBatchSetBtn.Padding = new System.Windows.Forms.Padding(2);
            this.pnlBatchSetBtn.Size = new System.Drawing.Size(130, 25);
            this.pnlBatchSetBtn.TabIndex = 8;
            this.pnlBatchSetBtn.Visible = false;
            // 
            // batchSetBtn
            // 
            this.batchSetBtn.Dock = System.Windows.Forms.DockStyle.Fill;
            this.batchSetBtn.Enabled = false;
            this.batchSetBtn.Location = new System.Drawing.Point(2, 2);
            this.batchSetBtn.Margin = new System.Windows.Forms.Padding(0);
            this.batchSetBtn.Name = "batchSetBtn";
            this.batchSetBtn.Size = new System.Drawing.Size(126, 21);
            this.batchSetBtn.TabIndex = 8;
            this.batchSetBtn.Text = "テスト一括設定";
            this.batchSetBtn.Visible = false;
            // 
            // SubHasGridBase
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.pnlSubBody);
            this.Controls.Add(this.pnlSubFooter);
            this.Name = "SubHasGridBase";
            this.Controls.SetChildIndex(this.pnlSubControl, 0);
            this.Controls.SetChildIndex(this.pnlSubFooter, 0);
            this.Controls.SetChildIndex(this.pnlSubBody, 0);
            this.Controls.SetChildIndex(this.pnlSubHeader, 0);
            this.pnlSubHeader.ResumeLayout(false);
            this.pnlSubBody.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.ugdRightDL)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ugdLeftDL)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ugdRightB)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ugdLeftB)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ugdRight)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ugdLeft)).EndInit();
            this.pnlPlaceChoice.ResumeLayout(false);
            this.pnlPrefBox.ResumeLayout(false);
            this.pnlPrefBox.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.prefBox)).EndInit();
            this.pnlCityBox.ResumeLayout(false);
            this.pnlCityBox.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.cityBox)).EndInit();
            this.pnlBatchSetBtn.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion
    }
}
