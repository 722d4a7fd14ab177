// Stand-in for the Infragistics library (Infragistics.Win.UltraWinGrid): a grid that binds a DataTable,
// DataView, BindingSource or list into bands, columns, rows and cells, reads and writes the bound rows,
// keeps the active row and cell and the selection, and raises the events the code handles. It draws nothing.
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Globalization;
using System.Linq;
using System.Windows.Forms;

namespace Infragistics.Win.UltraWinGrid
{
    public abstract class UltraGridBase : UltraControlBase
    {
        object dataSource;
        IList list;
        internal UltraGridRow activeRow;
        internal UltraGridCell activeCell;
        internal bool writing;
        UltraGridLayout layout;

        public abstract UltraGridRow ActiveRow { get; set; }
        public RowScrollRegion ActiveRowScrollRegion => DisplayLayout.RowScrollRegions[0];
        public ColScrollRegion ActiveColScrollRegion => DisplayLayout.ColScrollRegion;
        public UltraGridLayout DisplayLayout => layout ?? (layout = new UltraGridLayout(this));
        public RowsCollection Rows => DisplayLayout.Bands[0].rows;
        /// <summary>
        /// This is stored but never called, as this grid draws nothing. Infragistics calls the draw
        /// filter while painting its elements.
        /// </summary>
        public IUIElementDrawFilter DrawFilter { get; set; }

        public object DataSource
        {
            get => dataSource;
            set { SetDataBinding(value); }
        }

        void SetDataBinding(object source)
        {
            if (list is IBindingList old) old.ListChanged -= OnListChanged;
            dataSource = source;
            list = source == null ? null : ResolveList(source);
            var band = DisplayLayout.Bands[0];
            activeCell = null; activeRow = null;
            band.rows.Clear();
            if (list == null) return;
            PropertyDescriptorCollection props = list is ITypedList typed ? typed.GetItemProperties(null) : ItemProperties(list);
            var wasBound = band.Columns.Where(c => c.Property != null).ToList();
            foreach (var col in band.Columns) col.Property = null;
            foreach (PropertyDescriptor pd in props)
            {
                // Infragistics turns list-typed properties into child bands with their own rows.
                // Here they are skipped, so only the root band ever gets columns and rows.
                if (typeof(IList).IsAssignableFrom(pd.PropertyType) && pd.PropertyType != typeof(byte[])) continue;
                var col = band.Columns.Exists(pd.Name) ? band.Columns[pd.Name] : band.Columns.Add(pd.Name);
                col.Property = pd;
                col.DataType = pd.PropertyType;
            }
            // columns of the previous source that the new one lacks go with it; the code's own unbound columns stay
            foreach (var col in wasBound.Where(c => c.Property == null)) band.Columns.Remove(col);
            OnInitializeLayout(new InitializeLayoutEventArgs(DisplayLayout));
            SyncRows(band);
            if (list is IBindingList bl) bl.ListChanged += OnListChanged;
        }

        static IList ResolveList(object source)
        {
            if (source is IListSource ls) return ls.GetList();
            if (source is IList l) return l;
            if (source is IEnumerable e) return e.Cast<object>().ToList();
            return new[] { source };
        }

        static PropertyDescriptorCollection ItemProperties(IList list)
        {
            var generic = list.GetType().GetInterfaces().FirstOrDefault(i => i.IsGenericType && i.GetGenericTypeDefinition() == typeof(IList<>));
            Type itemType = generic?.GetGenericArguments()[0] ?? (list.Count > 0 ? list[0].GetType() : typeof(object));
            if (itemType.IsPrimitive || itemType == typeof(string)) return new PropertyDescriptorCollection(null);
            return TypeDescriptor.GetProperties(itemType);
        }

        internal static object RowKey(object item) => item is DataRowView v ? (object)v.Row : item;

        void SyncRows(UltraGridBand band)
        {
            var old = band.rows.ToDictionary(r => RowKey(r.ListObject));
            var rows = new List<UltraGridRow>();
            var added = new List<UltraGridRow>();
            foreach (var item in list)
            {
                if (!old.TryGetValue(RowKey(item), out var row)) { row = new UltraGridRow(band, item); added.Add(row); }
                row.ListObject = item;
                rows.Add(row);
            }
            band.rows.Clear();
            band.rows.AddRange(rows);
            if (activeRow != null && !rows.Contains(activeRow)) { activeRow = null; activeCell = null; }
            foreach (var row in added) OnInitializeRow(new InitializeRowEventArgs(row, false));
        }

        void OnListChanged(object sender, ListChangedEventArgs e)
        {
            if (writing) return;
            var band = DisplayLayout.Bands[0];
            if (e.ListChangedType == ListChangedType.ItemChanged)
            {
                if (e.NewIndex >= 0 && e.NewIndex < band.rows.Count) OnInitializeRow(new InitializeRowEventArgs(band.rows[e.NewIndex], true));
            }
            else if (e.ListChangedType != ListChangedType.PropertyDescriptorAdded && e.ListChangedType != ListChangedType.PropertyDescriptorChanged
                && e.ListChangedType != ListChangedType.PropertyDescriptorDeleted)
                SyncRows(band);
        }

        internal void RemoveListItem(UltraGridRow row)
        {
            if (row.ListObject is DataRowView v) v.Delete();
            else if (list != null && !list.IsReadOnly && !list.IsFixedSize) list.Remove(row.ListObject);
            if (row.Band.rows.Contains(row)) row.Band.rows.Remove(row);
            if (activeRow == row) { activeRow = null; activeCell = null; }
        }

        /// <summary>
        /// Neither mouse event is ever raised here, as the grid builds no UI elements. Infragistics
        /// raises them as the pointer moves over its elements.
        /// </summary>
        public event UIElementEventHandler MouseEnterElement;
        public event UIElementEventHandler MouseLeaveElement;
        public event InitializeLayoutEventHandler InitializeLayout;
        public event InitializeRowEventHandler InitializeRow;
        protected virtual void OnInitializeLayout(InitializeLayoutEventArgs e) => InitializeLayout?.Invoke(this, e);
        internal bool initializingRow;
        protected internal virtual void OnInitializeRow(InitializeRowEventArgs e)
        {
            if (initializingRow) return;
            initializingRow = true;
            try { InitializeRow?.Invoke(this, e); } finally { initializingRow = false; }
        }

        internal virtual void OnCellValueChanged(UltraGridCell cell) { }

        /// <summary>
        /// These calls are empty here, as are the summary and row synchronization calls below.
        /// Infragistics holds back painting, summaries or synchronization between the paired calls,
        /// and this grid has none of them to hold back.
        /// </summary>
        public void BeginUpdate() { }
        public void EndUpdate() { }
        public UltraGridRow GetRow(ChildRow which) => Rows.FirstOrDefault();
        public void SuspendSummaryUpdates() { }
        public void SuspendRowSynchronization() { }
        public void ResumeRowSynchronization() { }
        public void ResumeSummaryUpdates(bool recalc) { }
        /// <summary>
        /// Only the active row's pending change is ended here. A row whose cells were set while it
        /// was not active stays dirty, whereas Infragistics updates every modified row.
        /// </summary>
        public void UpdateData() { activeRow?.Update(); }
    }

    public class UltraGrid : UltraGridBase
    {
        Selected selected;
        public Selected Selected => selected ?? (selected = new Selected());

        public override UltraGridRow ActiveRow
        {
            get => activeRow;
            set
            {
                if (activeRow == value) return;
                if (activeRow != null && !activeRow.Update()) return;
                if (activeCell != null && activeCell.Row != value) ActiveCell = null;
                activeRow = value;
                AfterRowActivate?.Invoke(this, EventArgs.Empty);
            }
        }

        public UltraGridCell ActiveCell
        {
            get => activeCell;
            set
            {
                if (activeCell == value) return;
                if (activeCell != null)
                {
                    var ce = new CancelEventArgs();
                    BeforeCellDeactivate?.Invoke(this, ce);
                    if (ce.Cancel) return;
                    if (activeCell.IsInEditMode && !ExitEditMode(false)) return;
                }
                if (value != null)
                {
                    var ce = new CancelableCellEventArgs(value);
                    BeforeCellActivate?.Invoke(this, ce);
                    if (ce.Cancel) return;
                    if (value.Row != activeRow)
                    {
                        if (activeRow != null && !activeRow.Update()) return;
                        activeRow = value.Row;
                        AfterRowActivate?.Invoke(this, EventArgs.Empty);
                    }
                }
                activeCell = value;
                if (value != null) AfterCellActivate?.Invoke(this, EventArgs.Empty);
            }
        }

        // Moves through the visible, activatable cells of the root band, or enters and leaves edit mode.
        public bool PerformAction(UltraGridAction action) => PerformAction(action, false, false);
        public bool PerformAction(UltraGridAction action, bool shift, bool control)
        {
            var cell = activeCell;
            switch (action)
            {
                case UltraGridAction.EnterEditMode:
                    return EnterEditMode();
                case UltraGridAction.ExitEditMode:
                    return ExitEditMode(false);
                // Undo, UndoCell and ExitEditModeWithUndo only drop an edit in progress, and give
                // false when no cell is in edit mode. Infragistics also undoes committed changes
                // with Undo and UndoCell. EditUndo and Redo reach the end of the switch and give
                // false.
                case UltraGridAction.ExitEditModeWithUndo:
                case UltraGridAction.UndoCell:
                case UltraGridAction.Undo:
                    return cell != null && cell.IsInEditMode && ExitEditMode(true);
                case UltraGridAction.ActivateCell:
                    return cell != null;
                case UltraGridAction.DeactivateCell:
                    ActiveCell = null; return activeCell == null;
                case UltraGridAction.SelectAllText:
                    cell?.SelectAll(); return cell != null;
                case UltraGridAction.ToggleCellSel:
                    if (cell == null) return false;
                    cell.Selected = !cell.Selected; return true;
                case UltraGridAction.ExcludeFromSelected:
                    if (cell != null) cell.Selected = false; return cell != null;
                case UltraGridAction.DeleteCells:
                    foreach (var c in Selected.Cells.Count > 0 ? Selected.Cells.ToList() : cell == null ? new List<UltraGridCell>() : new List<UltraGridCell> { cell })
                        if (c.CanEdit) c.Value = null;
                    return true;
                // Copy and Cut take only the active cell's text, whatever cells are selected.
                // Infragistics works on the selected cells when multi-cell operations are allowed.
                case UltraGridAction.Copy:
                case UltraGridAction.Cut:
                    if (cell == null) return false;
                    Clipboard.SetText(cell.Text ?? "");
                    if (action == UltraGridAction.Cut && cell.CanEdit) cell.Value = null;
                    return true;
                case UltraGridAction.Paste:
                    if (cell == null || !cell.CanEdit || !Clipboard.ContainsText()) return false;
                    cell.Value = Clipboard.GetText().TrimEnd('\r', '\n');
                    return true;
                case UltraGridAction.CancelRow:
                    return ActiveRow != null && ActiveRow.CancelUpdate();
                case UltraGridAction.AboveCell:
                case UltraGridAction.AboveCellInEditMode:
                    return MoveVertical(-1, action == UltraGridAction.AboveCellInEditMode);
                case UltraGridAction.BelowCell:
                    return MoveVertical(1, false);
                case UltraGridAction.NextCellByTab:
                case UltraGridAction.NextCellByTabKey:
                    return MoveTab(1);
                case UltraGridAction.PrevCellByTab:
                case UltraGridAction.PrevCellByTabKey:
                    return MoveTab(-1);
                case UltraGridAction.LastCellInRow:
                    if (cell == null) return false;
                    var last = VisibleColumns(cell.Band).LastOrDefault();
                    if (last != null) ActiveCell = cell.Row.Cells[last];
                    return activeCell == cell.Row.Cells[last];
            }
            return false;
        }

        internal static IEnumerable<UltraGridColumn> VisibleColumns(UltraGridBand band) =>
            band.Columns.Where(c => !c.Hidden).OrderBy(c => c.Header.VisiblePosition).ThenBy(c => c.Index);

        bool MoveVertical(int step, bool edit)
        {
            var cell = activeCell;
            if (cell == null) return false;
            var rows = cell.Row.Band.rows;
            for (int i = cell.Row.Index + step; i >= 0 && i < rows.Count; i += step)
            {
                if (rows[i].Hidden) continue;
                var target = rows[i].Cells[cell.Column];
                ActiveCell = target;
                if (activeCell != target) return false;
                if (edit) EnterEditMode();
                return true;
            }
            return false;
        }

        bool MoveTab(int step)
        {
            var cell = activeCell;
            if (cell == null)
            {
                if (Rows.Count == 0) return false;
                var first = VisibleColumns(Rows[0].Band).FirstOrDefault(c => c.TabStop);
                if (first == null) return false;
                ActiveCell = Rows[0].Cells[first];
                return activeCell != null;
            }
            var cols = VisibleColumns(cell.Band).Where(c => c.TabStop && c.CellActivation != Activation.Disabled).ToList();
            var rows = cell.Row.Band.rows.Where(r => !r.Hidden).ToList();
            int ci = cols.IndexOf(cell.Column), ri = rows.IndexOf(cell.Row);
            while (true)
            {
                ci += step;
                if (ci < 0 || ci >= cols.Count) { ri += step; ci = step > 0 ? 0 : cols.Count - 1; }
                if (ri < 0 || ri >= rows.Count || cols.Count == 0) return false;
                var target = rows[ri].Cells[cols[ci]];
                if (target.Activation == Activation.Disabled) continue;
                ActiveCell = target;
                return activeCell == target;
            }
        }

        bool EnterEditMode()
        {
            var cell = activeCell;
            if (cell == null || cell.IsInEditMode || !cell.CanEdit) return false;
            var ce = new CancelEventArgs();
            BeforeEnterEditMode?.Invoke(this, ce);
            if (ce.Cancel) return false;
            cell.BeginEdit();
            AfterEnterEditMode?.Invoke(this, EventArgs.Empty);
            return true;
        }

        bool ExitEditMode(bool cancel)
        {
            var cell = activeCell;
            if (cell == null || !cell.IsInEditMode) return false;
            var be = new BeforeExitEditModeEventArgs(cancel);
            BeforeExitEditMode?.Invoke(this, be);
            if (be.Cancel) return false;
            if (!cancel && !cell.CommitEdit(out var error))
            {
                // RestoreOriginalValue and RaiseErrorEvent are not read, and no error message is
                // shown, unlike Infragistics. A value that fails conversion is never stored, so
                // the cell keeps its old value whatever they hold.
                var de = new CellDataErrorEventArgs(error);
                CellDataError?.Invoke(this, de);
                if (de.StayInEditMode) return false;
            }
            cell.EndEdit();
            AfterExitEditMode?.Invoke(this, EventArgs.Empty);
            return true;
        }

        internal override void OnCellValueChanged(UltraGridCell cell) => AfterCellUpdate?.Invoke(this, new CellEventArgs(cell));
        internal void OnCellChange(UltraGridCell cell) => CellChange?.Invoke(this, new CellEventArgs(cell));
        internal void OnCellListSelect(UltraGridCell cell) => CellListSelect?.Invoke(this, new CellEventArgs(cell));
        internal bool OnBeforeRowUpdate(UltraGridRow row)
        {
            var e = new CancelableRowEventArgs(row);
            BeforeRowUpdate?.Invoke(this, e);
            return !e.Cancel;
        }
        internal void OnAfterRowRegionScroll(RowScrollRegion region) => AfterRowRegionScroll?.Invoke(this, new RowScrollRegionEventArgs(region));
        internal void OnAfterColRegionScroll(ColScrollRegion region) => AfterColRegionScroll?.Invoke(this, new ColScrollRegionEventArgs(region));
        internal bool OnBeforeRowsDeleted(UltraGridRow[] rows, bool prompt)
        {
            var e = new BeforeRowsDeletedEventArgs(rows, prompt);
            BeforeRowsDeleted?.Invoke(this, e);
            return !e.Cancel;
        }

        protected override void OnClick(EventArgs e)
        {
            base.OnClick(e);
            // Any click on the control raises ClickCell for the active cell, and a double click
            // raises DoubleClickCell for it. Infragistics raises them for the cell under the
            // pointer. With no active cell nothing is raised.
            if (activeCell != null) ClickCell?.Invoke(this, new ClickCellEventArgs(activeCell));
        }

        protected override void OnDoubleClick(EventArgs e)
        {
            base.OnDoubleClick(e);
            if (activeCell != null) DoubleClickCell?.Invoke(this, new DoubleClickCellEventArgs(activeCell));
        }

        public event CancelableCellEventHandler BeforeCellActivate;
        public event EventHandler AfterCellActivate;
        public event CancelEventHandler BeforeCellDeactivate;
        public event CancelEventHandler BeforeEnterEditMode;
        public event EventHandler AfterEnterEditMode;
        public event BeforeExitEditModeEventHandler BeforeExitEditMode;
        public event EventHandler AfterExitEditMode;
        public event CellEventHandler AfterCellUpdate;
        public event CellEventHandler CellChange;
        public event CellEventHandler CellListSelect;
        public event EventHandler AfterRowActivate;
        public event CellDataErrorEventHandler CellDataError;
        public event CancelableRowEventHandler BeforeRowUpdate;
        public event BeforeRowsDeletedEventHandler BeforeRowsDeleted;
        public event DoubleClickCellEventHandler DoubleClickCell;
        public event ClickCellEventHandler ClickCell;
        /// <summary>
        /// This event is never raised here. Infragistics raises it when a column header's check box
        /// is clicked.
        /// </summary>
        public event BeforeHeaderCheckStateChangedEventHandler BeforeHeaderCheckStateChanged;
        public event RowScrollRegionEventHandler AfterRowRegionScroll;
        public event ColScrollRegionEventHandler AfterColRegionScroll;
    }

    // A drop-down grid: selecting a row gives Value (the ValueMember column, else the row's item) and Text.
    public class UltraCombo : UltraGridBase
    {
        UltraGridRow selectedRow;
        object value;
        CheckedListSettings checkedListSettings;
        public string ValueMember { get; set; }
        public string DisplayMember { get; set; }
        public UltraComboStyle DropDownStyle { get; set; }
        public int DropDownWidth { get; set; }
        public int MaxDropDownItems { get; set; }
        public Size PreferredDropDownSize { get; set; }
        public CheckedListSettings CheckedListSettings => checkedListSettings ?? (checkedListSettings = new CheckedListSettings());

        object Member(UltraGridRow row, string name) =>
            string.IsNullOrEmpty(name) || !row.Band.Columns.Exists(name) ? row.ListObject : row.Cells[name].Value;

        public UltraGridRow SelectedRow
        {
            get => selectedRow;
            set
            {
                if (selectedRow == value) return;
                selectedRow = value;
                activeRow = value;
                base.Text = value == null ? "" : Member(value, DisplayMember)?.ToString() ?? "";
                SetValue(value == null ? null : Member(value, ValueMember));
            }
        }

        public override UltraGridRow ActiveRow { get => activeRow; set => SelectedRow = value; }

        public object Value
        {
            get => value;
            set => SelectedRow = Rows.FirstOrDefault(r => Equals(Member(r, ValueMember), value));
        }

        void SetValue(object v)
        {
            if (Equals(value, v)) return;
            value = v;
            ValueChanged?.Invoke(this, EventArgs.Empty);
        }

        public override string Text
        {
            get => base.Text;
            set
            {
                var row = Rows.FirstOrDefault(r => Member(r, DisplayMember)?.ToString() == value);
                if (row != null) SelectedRow = row;
                else base.Text = value;
            }
        }

        public event EventHandler ValueChanged;
    }

    public class CheckedListSettings { public string CheckStateMember { get; set; } }

    public class UltraGridLayout
    {
        internal UltraGridLayout(UltraGridBase grid)
        {
            Grid = grid; Bands = new BandsCollection(this);
            RowScrollRegions = new List<RowScrollRegion> { new RowScrollRegion(grid) };
            ColScrollRegion = new ColScrollRegion(grid);
        }
        UltraGridOverride over;
        Appearance appearance;
        GroupByBox groupByBox;
        EmptyRowSettings emptyRowSettings;
        public UltraGridBase Grid { get; }
        public BandsCollection Bands { get; }
        public BandsCollection BandsSerializer => Bands;
        public UltraGridOverride Override => over ?? (over = new UltraGridOverride());
        public Appearance Appearance { get => appearance ?? (appearance = new Appearance()); set => appearance = value; }
        public GroupByBox GroupByBox => groupByBox ?? (groupByBox = new GroupByBox());
        public EmptyRowSettings EmptyRowSettings => emptyRowSettings ?? (emptyRowSettings = new EmptyRowSettings());
        public ValueListsCollection ValueLists { get; } = new ValueListsCollection();
        public List<RowScrollRegion> RowScrollRegions { get; }
        internal ColScrollRegion ColScrollRegion { get; }
        public UIElementBorderStyle BorderStyle { get; set; }
        public DefaultableBoolean CaptionVisible { get; set; }
        public int MaxColScrollRegions { get; set; }
        public int MaxRowScrollRegions { get; set; }
        public ScrollBounds ScrollBounds { get; set; }
        public ScrollStyle ScrollStyle { get; set; }
        public Scrollbars Scrollbars { get; set; }
        public ViewStyleBand ViewStyleBand { get; set; }
        public AutoFitStyle AutoFitStyle { get; set; }
        public Color SelectionOverlayColor { get; set; }
        public Color SelectionOverlayBorderColor { get; set; }
        public void ResetBands() { foreach (var b in Bands) b.Columns.Where(c => c.Property == null).ToList().ForEach(c => b.Columns.Remove(c)); }
        /// <summary>
        /// This is empty, as this grid does no filtering. Infragistics reapplies the column filters
        /// to the rows.
        /// </summary>
        public void RefreshFilters() { }
    }

    public class UltraGridOverride
    {
        Appearance[] appearances = new Appearance[13];
        Appearance Get(int i) => appearances[i] ?? (appearances[i] = new Appearance());
        public Appearance ActiveCellAppearance { get => Get(0); set => appearances[0] = value; }
        public Appearance ActiveRowAppearance { get => Get(1); set => appearances[1] = value; }
        public Appearance CardAreaAppearance { get => Get(2); set => appearances[2] = value; }
        public Appearance CellAppearance { get => Get(3); set => appearances[3] = value; }
        public Appearance GroupByRowAppearance { get => Get(4); set => appearances[4] = value; }
        public Appearance HeaderAppearance { get => Get(5); set => appearances[5] = value; }
        public Appearance RowAppearance { get => Get(6); set => appearances[6] = value; }
        public Appearance TemplateAddRowAppearance { get => Get(7); set => appearances[7] = value; }
        public Appearance SelectedCellAppearance { get => Get(8); set => appearances[8] = value; }
        public Appearance SelectedRowAppearance { get => Get(9); set => appearances[9] = value; }
        public int DefaultRowHeight { get; set; }
        public DefaultableBoolean RowSelectors { get; set; }
        public UIElementBorderStyle BorderStyleCell { get; set; }
        public UIElementBorderStyle BorderStyleRow { get; set; }
        public HeaderStyle HeaderStyle { get; set; }
        public HeaderClickAction HeaderClickAction { get; set; }
        public CellClickAction CellClickAction { get; set; }
        public int CellPadding { get; set; }
        public int CellSpacing { get; set; }
        public DefaultableBoolean ActiveAppearancesEnabled { get; set; }
        public TipStyle TipStyleCell { get; set; }
        public CellDisplayStyle CellDisplayStyle { get; set; }
        public SelectType SelectTypeRow { get; set; }
        public SelectType SelectTypeCol { get; set; }
        public SelectType SelectTypeCell { get; set; }
        public AllowColSizing AllowColSizing { get; set; }
        public int RowSizingAutoMaxLines { get; set; }
        public RowSizing RowSizing { get; set; }
        public MultiCellSelectionMode MultiCellSelectionMode { get; set; }
        public RowLayoutSizing AllowRowLayoutLabelSizing { get; set; }
        public RowLayoutSizing AllowRowLayoutCellSizing { get; set; }
        public DefaultableBoolean AllowRowFiltering { get; set; }
        public AllowMultiCellOperation AllowMultiCellOperations { get; set; }
        public AllowColMoving AllowColMoving { get; set; }
        public int ActiveCellBorderThickness { get; set; }
        public int RowSpacingAfter { get; set; }
    }

    public class GroupByBox
    {
        Appearance appearance, prompt, bandLabel;
        public UIElementBorderStyle BorderStyle { get; set; }
        public bool Hidden { get; set; }
        public Appearance Appearance { get => appearance ?? (appearance = new Appearance()); set => appearance = value; }
        public Appearance PromptAppearance { get => prompt ?? (prompt = new Appearance()); set => prompt = value; }
        public Appearance BandLabelAppearance { get => bandLabel ?? (bandLabel = new Appearance()); set => bandLabel = value; }
    }

    public class EmptyRowSettings { public bool ShowEmptyRows { get; set; } }
    // Scrolling to another position raises the grid's scroll event (the code keeps side-by-side grids in step with it).
    public class RowScrollRegion
    {
        readonly UltraGridBase grid;
        int position;
        internal RowScrollRegion(UltraGridBase grid) { this.grid = grid; }
        public int ScrollPosition
        {
            get => position;
            set
            {
                value = Math.Max(0, Math.Min(value, grid.Rows.Count - 1));
                if (position == value) return;
                position = value;
                (grid as UltraGrid)?.OnAfterRowRegionScroll(this);
            }
        }
        public UltraGridRow FirstRow { get => position < grid.Rows.Count ? grid.Rows[position] : null; set => ScrollPosition = value?.Index ?? 0; }
        public Scrollbar Scrollbar { get; set; }
    }

    public class ColScrollRegion
    {
        readonly UltraGridBase grid;
        int position;
        internal ColScrollRegion(UltraGridBase grid) { this.grid = grid; }
        public int Position
        {
            get => position;
            set
            {
                if (position == value) return;
                position = value;
                (grid as UltraGrid)?.OnAfterColRegionScroll(this);
            }
        }
    }

    public class BandsCollection : IEnumerable<UltraGridBand>
    {
        readonly List<UltraGridBand> bands = new List<UltraGridBand>();
        readonly UltraGridLayout layout;
        internal BandsCollection(UltraGridLayout layout) { this.layout = layout; }
        UltraGridBand Root()
        {
            if (bands.Count == 0) Add(new UltraGridBand("", -1));
            return bands[0];
        }
        public UltraGridBand this[int index] => index == 0 ? Root() : bands[index];
        public int Count => Math.Max(1, bands.Count);
        public void Add(UltraGridBand band) { band.Layout = layout; band.Index = bands.Count; bands.Add(band); }
        public IEnumerator<UltraGridBand> GetEnumerator() { Root(); return bands.GetEnumerator(); }
        IEnumerator IEnumerable.GetEnumerator() => GetEnumerator();
    }

    public class UltraGridBand
    {
        UltraGridOverride over;
        BandHeader header;
        internal readonly RowsCollection rows;
        public UltraGridBand(string key, int parentIndex) { Key = key; Columns = new ColumnsCollection(this); rows = new RowsCollection(this); }
        public string Key { get; }
        public int Index { get; internal set; }
        public UltraGridLayout Layout { get; internal set; }
        public ColumnsCollection Columns { get; }
        public BandHeader Header => header ?? (header = new BandHeader(this));
        public UltraGridOverride Override => over ?? (over = new UltraGridOverride());
        public RowLayoutStyle RowLayoutStyle { get; set; }
        public bool ColHeadersVisible { get; set; } = true;
        public bool Hidden { get; set; }
        public int ColHeaderLines { get; set; } = 1;
        public int CardWidthResolved => Columns.Where(c => !c.Hidden).Sum(c => c.Width);
        /// <summary>
        /// A fixed 20 is returned whenever headers show, and CellSizeResolved likewise falls back
        /// to a height of 20. Infragistics computes these sizes from the layout's settings and
        /// fonts.
        /// </summary>
        public int TotalHeaderHeight => ColHeadersVisible ? 20 : 0;
    }

    public class BandHeader
    {
        Appearance appearance;
        internal BandHeader(UltraGridBand band) { Band = band; }
        public UltraGridBand Band { get; }
        public string Caption { get; set; }
        public Appearance Appearance { get => appearance ?? (appearance = new Appearance()); set => appearance = value; }
    }

    public class ColumnsCollection : IEnumerable<UltraGridColumn>
    {
        readonly List<UltraGridColumn> columns = new List<UltraGridColumn>();
        internal ColumnsCollection(UltraGridBand band) { Band = band; }
        public UltraGridBand Band { get; }
        public int Count => columns.Count;
        public UltraGridColumn this[int index] => columns[index];
        public UltraGridColumn this[string key] => columns.FirstOrDefault(c => c.Key == key) ?? throw new ArgumentException("Key not found: " + key, nameof(key));
        public UltraGridColumn[] All => columns.ToArray();
        public bool Exists(string key) => columns.Any(c => c.Key == key);
        public bool Contains(UltraGridColumn column) => columns.Contains(column);
        public int IndexOf(string key) => columns.FindIndex(c => c.Key == key);
        public int IndexOf(UltraGridColumn column) => columns.IndexOf(column);
        public void CopyTo(UltraGridColumn[] array, int index) => columns.CopyTo(array, index);
        public UltraGridColumn Add(string key) => Add(key, key);
        public UltraGridColumn Add(string key, string caption)
        {
            var col = new UltraGridColumn(key) { Band = Band };
            col.Header.Caption = caption;
            col.Header.VisiblePosition = columns.Count;
            columns.Add(col);
            return col;
        }
        public void Remove(UltraGridColumn column) => columns.Remove(column);
        public void Clear() => columns.Clear();
        public IEnumerator<UltraGridColumn> GetEnumerator() => columns.GetEnumerator();
        IEnumerator IEnumerable.GetEnumerator() => GetEnumerator();
    }

    public class UltraGridColumn
    {
        Appearance cellAppearance;
        ColumnHeader header;
        RowLayoutColumnInfo rowLayoutColumnInfo;
        Type dataType;
        EmbeddableEditorBase defaultEditor;
        internal PropertyDescriptor Property;
        internal UltraGridColumn(string key) { Key = key; }
        public string Key { get; set; }
        public UltraGridBand Band { get; internal set; }
        public int Index => Band?.Columns.IndexOf(this) ?? -1;
        public ColumnHeader Header => header ?? (header = new ColumnHeader(this));
        public RowLayoutColumnInfo RowLayoutColumnInfo => rowLayoutColumnInfo ?? (rowLayoutColumnInfo = new RowLayoutColumnInfo(this));
        public Appearance CellAppearance { get => cellAppearance ?? (cellAppearance = new Appearance()); set => cellAppearance = value; }
        public Type DataType { get => dataType ?? Property?.PropertyType ?? typeof(string); set => dataType = value; }
        public bool IsReadOnly => Property != null && Property.IsReadOnly;
        public bool Hidden { get; set; }
        public Activation CellActivation { get; set; }
        public int Width { get; set; } = 100;
        public int MinWidth { get; set; }
        public int MaxWidth { get; set; }
        public bool TabStop { get; set; } = true;
        public Nullable Nullable { get; set; }
        public ExcludeFromColumnChooser ExcludeFromColumnChooser { get; set; }
        public string ColumnChooserCaption { get; set; }
        public int MinLength { get; set; }
        public int MaxLength { get; set; }
        public object MinValue { get; set; }
        public object MaxValue { get; set; }
        public string Format { get; set; }
        public IFormatProvider FormatInfo { get; set; }
        public string MaskInput { get; set; }
        public UltraWinMaskedEdit.MaskMode MaskDisplayMode { get; set; }
        public ColumnStyle Style { get; set; }
        public CellDisplayStyle CellDisplayStyle { get; set; }
        public IValueList ValueList { get; set; }
        public EmbeddableEditorBase Editor { get; set; }
        public EmbeddableEditorBase EditorResolved => Editor ?? defaultEditor ?? (defaultEditor = DataType == typeof(bool) || DataType == typeof(bool?) || Style == ColumnStyle.CheckBox
            ? new EmbeddableEditorBase() : new EditorWithText());
        public DefaultableBoolean CellMultiLine { get; set; }
        public MergedCellStyle MergedCellStyle { get; set; }
        public ColumnAutoSizeMode AutoSizeMode { get; set; }
        public int TabIndex { get; set; }
        public ImeMode ImeMode { get; set; }
        public char PromptChar { get; set; }
        public ButtonDisplayStyle ButtonDisplayStyle { get; set; }
        public IComparer SortComparer { get; set; }
        public MergedCellEvaluationType MergedCellEvaluationType { get; set; }
        public Size CellSizeResolved => new Size(Width, Band?.Override.DefaultRowHeight > 0 ? Band.Override.DefaultRowHeight : 20);
    }

    public class ColumnHeader
    {
        Appearance appearance;
        internal ColumnHeader(UltraGridColumn column) { Column = column; }
        public UltraGridColumn Column { get; }
        public string Caption { get; set; }
        public Appearance Appearance { get => appearance ?? (appearance = new Appearance()); set => appearance = value; }
        public int VisiblePosition { get; set; }
        public TextOrientationInfo TextOrientation { get; set; }
        public HeaderCheckBoxAlignment CheckBoxAlignment { get; set; }
        public HeaderCheckBoxVisibility CheckBoxVisibility { get; set; }
        public HeaderCheckBoxSynchronization CheckBoxSynchronization { get; set; }
    }

    public class RowLayoutColumnInfo
    {
        internal RowLayoutColumnInfo(UltraGridColumn column) { Column = column; }
        public UltraGridColumn Column { get; }
        public LabelPosition LabelPosition { get; set; }
        public int OriginX { get; set; }
        public int OriginY { get; set; }
        public int SpanX { get; set; }
        public int SpanY { get; set; }
        public int LabelSpan { get; set; }
        public Size PreferredLabelSize { get; set; }
        public Size PreferredCellSize { get; set; }
        public RowLayoutSizing AllowLabelSizing { get; set; }
    }

    public class RowsCollection : List<UltraGridRow>
    {
        internal RowsCollection(UltraGridBand band) { Band = band; }
        public UltraGridBand Band { get; }
        public UltraGridRow[] All => ToArray();
        public void Move(UltraGridRow row, int index) { Remove(row); Insert(index, row); }
    }

    public enum SiblingRow { Next, Previous }
    public enum ChildRow { First }

    public class UltraGridRow
    {
        Appearance appearance, cellAppearance;
        CellsCollection cells;
        internal bool dirty;
        internal UltraGridRow(UltraGridBand band, object listObject) { Band = band; ListObject = listObject; }
        public UltraGridBand Band { get; }
        public object ListObject { get; internal set; }
        public int Index => Band.rows.IndexOf(this);
        public CellsCollection Cells => cells ?? (cells = new CellsCollection(this));
        public Appearance Appearance { get => appearance ?? (appearance = new Appearance()); set => appearance = value; }
        public Appearance CellAppearance { get => cellAppearance ?? (cellAppearance = new Appearance()); set => cellAppearance = value; }
        public Activation Activation { get; set; }
        public bool Hidden { get; set; }
        public int Height { get; set; }
        public object Tag { get; set; }
        UltraGrid Grid => Band.Layout?.Grid as UltraGrid;

        public bool Selected
        {
            get => Grid != null && Grid.Selected.Rows.Contains(this);
            set
            {
                if (Grid == null) return;
                if (value && !Selected) Grid.Selected.Rows.Add(this);
                else if (!value) Grid.Selected.Rows.Remove(this);
            }
        }

        public UltraGridRow GetSibling(SiblingRow which)
        {
            int i = Index + (which == SiblingRow.Next ? 1 : -1);
            return i >= 0 && i < Band.rows.Count ? Band.rows[i] : null;
        }

        public bool Activate() { if (Grid == null) return false; Grid.ActiveRow = this; return Grid.ActiveRow == this; }
        public bool Delete() => Delete(true);
        public bool Delete(bool displayPrompt)
        {
            // displayPrompt only reaches the BeforeRowsDeleted arguments, so no confirmation box
            // is shown. Infragistics asks the user to confirm the deletion when it is true.
            if (Grid != null && !Grid.OnBeforeRowsDeleted(new[] { this }, displayPrompt)) return false;
            Band.Layout?.Grid.RemoveListItem(this);
            return true;
        }

        // Ends the row's edit: the grid's BeforeRowUpdate may refuse it.
        public bool Update()
        {
            if (!dirty) return true;
            if (Grid != null && !Grid.OnBeforeRowUpdate(this)) return false;
            dirty = false;
            if (ListObject is IEditableObject e && !(ListObject is DataRowView)) e.EndEdit();
            foreach (var c in Cells.created) c.original = null;
            return true;
        }

        internal bool CancelUpdate()
        {
            if (!dirty) return false;
            foreach (var c in Cells.created.Where(c => c.original != null)) c.Store(c.original == DBNull.Value ? null : c.original);
            dirty = false;
            return true;
        }

        public void Refresh() { }
    }

    public class CellsCollection : IEnumerable<UltraGridCell>
    {
        internal readonly List<UltraGridCell> created = new List<UltraGridCell>();
        readonly UltraGridRow row;
        internal CellsCollection(UltraGridRow row) { this.row = row; }
        public int Count => row.Band.Columns.Count;
        public UltraGridCell this[UltraGridColumn column]
        {
            get
            {
                var cell = created.FirstOrDefault(c => c.Column == column);
                if (cell == null) { cell = new UltraGridCell(row, column); created.Add(cell); }
                return cell;
            }
        }
        public UltraGridCell this[string key] => this[row.Band.Columns[key]];
        public UltraGridCell this[int index] => this[row.Band.Columns[index]];
        public UltraGridCell[] All => this.ToArray();
        public IEnumerator<UltraGridCell> GetEnumerator() => row.Band.Columns.Select(c => this[c]).ToList().GetEnumerator();
        IEnumerator IEnumerable.GetEnumerator() => GetEnumerator();
    }

    /// <summary>Base of a grid cell: its selection state.</summary>
    public abstract class GridItemBase
    {
        public abstract bool Selected { get; set; }
    }

    public class UltraGridCell : GridItemBase
    {
        Appearance appearance;
        object unbound;
        internal object original;
        string editText;
        internal UltraGridCell(UltraGridRow row, UltraGridColumn column) { Row = row; Column = column; }
        public UltraGridRow Row { get; }
        public UltraGridColumn Column { get; }
        public UltraGridBand Band => Row.Band;
        public Appearance Appearance { get => appearance ?? (appearance = new Appearance()); set => appearance = value; }
        public Activation Activation { get; set; }
        public bool Hidden { get; set; }
        public IValueList ValueList { get; set; }
        public EmbeddableEditorBase Editor { get; set; }
        public EmbeddableEditorBase EditorResolved => Editor ?? Column.EditorResolved;
        public object Tag { get; set; }
        public bool IsInEditMode => editText != null;
        public bool IsActiveCell => Grid?.ActiveCell == this;
        public bool Activated => IsActiveCell;
        UltraGrid Grid => Row.Band.Layout?.Grid as UltraGrid;
        internal bool CanEdit => Activation == Activation.AllowEdit && Column.CellActivation == Activation.AllowEdit && Row.Activation == Activation.AllowEdit && !Column.IsReadOnly;

        public object Value
        {
            get
            {
                if (Column.Property == null) return unbound;
                var v = Column.Property.GetValue(Row.ListObject);
                return v ?? (Row.ListObject is DataRowView ? DBNull.Value : null);
            }
            set => SetValue(value, true);
        }

        public object OriginalValue => original == null ? Value : original == DBNull.Value && !(Row.ListObject is DataRowView) ? null : original;

        /// <summary>
        /// storeInUndo is ignored, as no undo history is kept here, and the result is true whenever
        /// no exception is thrown. A value that cannot be converted to the column's type throws
        /// ArgumentException before anything is stored.
        /// </summary>
        public bool SetValue(object value, bool storeInUndo)
        {
            object converted;
            try { converted = Convert(value); }
            catch (Exception ex) when (ex is FormatException || ex is InvalidCastException || ex is OverflowException)
            { throw new ArgumentException("Unable to convert '" + value + "' to " + Column.DataType.Name, ex); }
            var grid = Row.Band.Layout?.Grid;
            if (original == null) original = Value ?? DBNull.Value;
            Store(converted);
            Row.dirty = true;
            if (grid != null)
            {
                grid.OnCellValueChanged(this);
                grid.OnInitializeRow(new InitializeRowEventArgs(Row, true));
            }
            return true;
        }

        internal void Store(object value)
        {
            if (Column.Property == null) { unbound = value; return; }
            var grid = Row.Band.Layout?.Grid;
            if (grid != null) grid.writing = true;
            try
            {
                if (Row.ListObject is DataRowView v) v.Row[Column.Property.Name] = value ?? DBNull.Value;
                else Column.Property.SetValue(Row.ListObject, value);
            }
            finally { if (grid != null) grid.writing = false; }
        }

        object Convert(object value)
        {
            if (value == DBNull.Value) value = null;
            var type = System.Nullable.GetUnderlyingType(Column.DataType) ?? Column.DataType;
            if (value == null || type == typeof(object) || type.IsInstanceOfType(value)) return value;
            if (value is string s)
            {
                if (s.Length == 0) return type == typeof(string) ? s : null;
                if (type == typeof(DateTime)) return DateTime.Parse(s, CultureInfo.CurrentCulture);
                if (type == typeof(bool) && int.TryParse(s, out var n)) return n != 0;
                if (type == typeof(Guid)) return new Guid(s);
            }
            if (type == typeof(string)) return value.ToString();
            return System.Convert.ChangeType(value, type, CultureInfo.CurrentCulture);
        }

        // The text shown: the value list's display text, else the value formatted with the column's Format.
        public string Text
        {
            get
            {
                if (editText != null) return EditorResolved is EditorWithText t ? t.TextBox.Text : editText;
                var v = Value;
                if (v == null || v == DBNull.Value) return string.Empty;
                var list = ValueList ?? Column.ValueList;
                if (list != null)
                {
                    int index = -1;
                    var text = list.GetText(v, ref index);
                    if (text != null) return text;
                }
                if (!string.IsNullOrEmpty(Column.Format) && v is IFormattable f) return f.ToString(Column.Format, Column.FormatInfo ?? CultureInfo.CurrentCulture);
                return v.ToString();
            }
        }

        public override bool Selected
        {
            get => Grid != null && Grid.Selected.Cells.Contains(this);
            set
            {
                if (Grid == null) return;
                if (value && !Selected) Grid.Selected.Cells.Add(this);
                else if (!value) Grid.Selected.Cells.Remove(this);
            }
        }

        public bool Activate() { if (Grid == null) return false; Grid.ActiveCell = this; return Grid.ActiveCell == this; }

        TextBox EditBox => (EditorResolved as EditorWithText)?.TextBox;
        public int SelStart { get => EditBox?.SelectionStart ?? 0; set { if (EditBox != null) EditBox.SelectionStart = value; } }
        public int SelLength { get => EditBox?.SelectionLength ?? 0; set { if (EditBox != null) EditBox.SelectionLength = value; } }
        public string SelText { get => EditBox?.SelectedText ?? ""; set { if (EditBox != null) EditBox.SelectedText = value; } }
        public void SelectAll() => EditBox?.SelectAll();

        internal void BeginEdit()
        {
            editText = Text;
            var editor = EditorResolved;
            editor.Value = Value == DBNull.Value ? null : Value;
            if (editor is EditorWithText t)
            {
                t.TextBox.Text = editText;
                t.TextBox.TextChanged += OnEditTextChanged;
            }
        }

        void OnEditTextChanged(object sender, EventArgs e) => Grid?.OnCellChange(this);

        internal bool CommitEdit(out Exception error)
        {
            error = null;
            if (!(EditorResolved is EditorWithText t) || t.TextBox.Text == editText) return true;
            object value = t.TextBox.Text;
            var list = ValueList ?? Column.ValueList;
            int index = list?.FindIndex(t.TextBox.Text) ?? -1;
            if (index >= 0)
            {
                list.SelectedItemIndex = index;
                Grid?.OnCellListSelect(this);
                value = list.GetValue(index);
            }
            try { SetValue(value, true); return true; }
            catch (ArgumentException ex) { error = ex; return false; }
        }

        internal void EndEdit()
        {
            if (EditorResolved is EditorWithText t) t.TextBox.TextChanged -= OnEditTextChanged;
            editText = null;
        }
    }

    public class Selected
    {
        public List<UltraGridRow> Rows { get; } = new List<UltraGridRow>();
        public List<UltraGridCell> Cells { get; } = new List<UltraGridCell>();
        public List<ColumnHeader> Columns { get; } = new List<ColumnHeader>();
    }

    public class ValueListsCollection : List<ValueList>
    {
        public ValueList this[string key] => Find(v => v.Key == key);
        public ValueList Add(string key) { var v = new ValueList { Key = key }; Add(v); return v; }
    }


    public class RowCellAreaUIElement : UIElement { }

    // Event arguments and handlers.
    public class CellEventArgs : EventArgs { public CellEventArgs(UltraGridCell cell) { Cell = cell; } public UltraGridCell Cell { get; } }
    public class CancelableCellEventArgs : CancelEventArgs { public CancelableCellEventArgs(UltraGridCell cell) { Cell = cell; } public UltraGridCell Cell { get; } }
    public class DoubleClickCellEventArgs : CellEventArgs { public DoubleClickCellEventArgs(UltraGridCell cell) : base(cell) { } }
    public class ClickCellEventArgs : CellEventArgs { public ClickCellEventArgs(UltraGridCell cell) : base(cell) { } }
    public class CancelableRowEventArgs : CancelEventArgs { public CancelableRowEventArgs(UltraGridRow row) { Row = row; } public UltraGridRow Row { get; } }
    public class InitializeRowEventArgs : EventArgs
    {
        public InitializeRowEventArgs(UltraGridRow row, bool reInitialize) { Row = row; ReInitialize = reInitialize; }
        public UltraGridRow Row { get; }
        public bool ReInitialize { get; }
    }
    public class InitializeLayoutEventArgs : EventArgs { public InitializeLayoutEventArgs(UltraGridLayout layout) { Layout = layout; } public UltraGridLayout Layout { get; } }
    public class BeforeExitEditModeEventArgs : CancelEventArgs
    {
        public BeforeExitEditModeEventArgs(bool cancellingEditOperation) { CancellingEditOperation = cancellingEditOperation; }
        public bool CancellingEditOperation { get; }
    }
    public class CellDataErrorEventArgs : EventArgs
    {
        public CellDataErrorEventArgs(Exception error) { Exception = error; }
        public Exception Exception { get; }
        public bool RestoreOriginalValue { get; set; } = true;
        public bool RaiseErrorEvent { get; set; } = true;
        public bool StayInEditMode { get; set; }
    }
    public class BeforeRowsDeletedEventArgs : CancelEventArgs
    {
        public BeforeRowsDeletedEventArgs(UltraGridRow[] rows, bool displayPromptMsg) { Rows = rows; DisplayPromptMsg = displayPromptMsg; }
        public UltraGridRow[] Rows { get; }
        public bool DisplayPromptMsg { get; set; }
    }
    public class BeforeHeaderCheckStateChangedEventArgs : CancelEventArgs
    {
        public BeforeHeaderCheckStateChangedEventArgs(UltraGridColumn column, CheckState newState, CheckState currentState) { Column = column; NewCheckState = newState; CurrentCheckState = currentState; }
        public UltraGridColumn Column { get; }
        public CheckState NewCheckState { get; set; }
        public CheckState CurrentCheckState { get; }
    }
    public class AfterHeaderCheckStateChangedEventArgs : EventArgs { }
    public class RowScrollRegionEventArgs : EventArgs { public RowScrollRegionEventArgs(RowScrollRegion region) { RowScrollRegion = region; } public RowScrollRegion RowScrollRegion { get; } }
    public class ColScrollRegionEventArgs : EventArgs { public ColScrollRegionEventArgs(ColScrollRegion region) { ColScrollRegion = region; } public ColScrollRegion ColScrollRegion { get; } }

    public delegate void CellEventHandler(object sender, CellEventArgs e);
    public delegate void CancelableCellEventHandler(object sender, CancelableCellEventArgs e);
    public delegate void DoubleClickCellEventHandler(object sender, DoubleClickCellEventArgs e);
    public delegate void ClickCellEventHandler(object sender, ClickCellEventArgs e);
    public delegate void CancelableRowEventHandler(object sender, CancelableRowEventArgs e);
    public delegate void InitializeRowEventHandler(object sender, InitializeRowEventArgs e);
    public delegate void InitializeLayoutEventHandler(object sender, InitializeLayoutEventArgs e);
    public delegate void BeforeExitEditModeEventHandler(object sender, BeforeExitEditModeEventArgs e);
    public delegate void CellDataErrorEventHandler(object sender, CellDataErrorEventArgs e);
    public delegate void BeforeRowsDeletedEventHandler(object sender, BeforeRowsDeletedEventArgs e);
    public delegate void BeforeHeaderCheckStateChangedEventHandler(object sender, BeforeHeaderCheckStateChangedEventArgs e);
    public delegate void RowScrollRegionEventHandler(object sender, RowScrollRegionEventArgs e);
    public delegate void ColScrollRegionEventHandler(object sender, ColScrollRegionEventArgs e);

    // Enumerations, with the members the code uses.
    public enum Activation { AllowEdit, ActivateOnly, NoEdit, Disabled }
    public enum UltraGridAction
    {
        AboveCell, AboveCellInEditMode, ActivateCell, BelowCell, CancelRow, Copy, Cut, DeactivateCell, DeleteCells, EditUndo, EnterEditMode,
        ExcludeFromSelected, ExitEditMode, ExitEditModeWithUndo, LastCellInRow, NextCellByTab, NextCellByTabKey, Paste, PrevCellByTab,
        PrevCellByTabKey, Redo, SelectAllText, ToggleCellSel, Undo, UndoCell
    }
    public enum RowLayoutStyle { None, ColumnLayout, GroupLayout }
    public enum Scrollbars { Default, None, Horizontal, Vertical, Both, Automatic }
    public enum LabelPosition { Default, None, Top, Bottom, Left, Right, LabelOnly, White_Space }
    public enum SelectType { Default, None, Single, Extended }
    public enum CellClickAction { Default, Edit, EditAndSelectText, RowSelect, CellSelect }
    public enum CellDisplayStyle { Default, FullEditorDisplay, FullEditing, FormattedText, PlainText }
    public enum TipStyle { Default, Show, Hide }
    public enum HeaderClickAction { Default, Select, SortSingle, SortMulti }
    public enum ScrollBounds { ScrollToLastItem, ScrollToFill }
    public enum ScrollStyle { Deferred, Immediate }
    public enum ViewStyleBand { Horizontal, OutlookGroupBy }
    public enum AutoFitStyle { None, ResizeAllColumns, ExtendLastColumn }
    public enum ColumnStyle { Default, EditButton, CheckBox, DropDown, DropDownList, Date, DateWithoutDropDown }
    public enum MergedCellStyle { Default, Never, Always }
    public enum MergedCellEvaluationType { Default, MergeSameText }
    public enum HeaderCheckBoxAlignment { Default, Left, Right, Top, Bottom, Center }
    public enum HeaderCheckBoxVisibility { Default, Never, Always, WhenUsingCheckEditor }
    public enum HeaderCheckBoxSynchronization { Default, None, RowsCollection, Band }
    public enum AllowColSizing { Default, None }
    public enum AllowColMoving { Default, NotAllowed }
    public enum RowSizing { Default, Fixed }
    public enum MultiCellSelectionMode { Default, Standard }
    public enum RowLayoutSizing { Default, None }
    [Flags] public enum AllowMultiCellOperation { None = 0, Copy = 1, Undo = 16, Redo = 32 }
    public enum Nullable { Automatic, Nothing }
    public enum ExcludeFromColumnChooser { Default, True, False }
    public enum ColumnAutoSizeMode { Default, None }
    public enum UltraComboStyle { DropDown, DropDownList }
    public enum Scrollbar { Default, Show }
    public enum ButtonDisplayStyle { Default, Always }
}
