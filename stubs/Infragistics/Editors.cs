// Stand-in for the Infragistics library (Infragistics.Win.UltraWinEditors and UltraWinMaskedEdit): editor
// controls that hold their value, raise their change events when it changes, and draw nothing of their own.
using System;
using System.Collections;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace Infragistics.Win.UltraWinEditors
{
    // Base of the editors whose Value is bound: raises ValueChanged when the value changes.
    public class UltraEditorBase : UltraControlBase
    {
        object value;
        public virtual object Value
        {
            get => value;
            set
            {
                if (Equals(this.value, value)) return;
                this.value = value;
                OnValueChanged(EventArgs.Empty);
            }
        }
        public bool ReadOnly { get; set; }
        public EmbeddableElementDisplayStyle DisplayStyle { get; set; }
        public event EventHandler ValueChanged;
        protected virtual void OnValueChanged(EventArgs e) => ValueChanged?.Invoke(this, e);
    }

    public class UltraTextEditor : UltraEditorBase
    {
        public int MaxLength { get; set; }
        public char PasswordChar { get; set; }
        public bool Multiline { get; set; }
        public override object Value { get => Text; set => Text = value?.ToString() ?? ""; }
        protected override void OnTextChanged(EventArgs e)
        {
            base.OnTextChanged(e);
            OnValueChanged(e);
        }
    }

    public class UltraDateTimeEditor : UltraEditorBase
    {
        public string MaskInput { get; set; }
        public IFormatProvider FormatProvider { get; set; }
        public DateTime DateTime { get => Value is DateTime d ? d : DateTime.Today; set => Value = value; }
    }

    public class UltraNumericEditor : UltraEditorBase
    {
        public object MinValue { get; set; }
        public object MaxValue { get; set; }
        public string MaskInput { get; set; }
    }

    public class UltraCheckEditor : UltraEditorBase
    {
        Appearance indeterminate;
        public Appearance IndeterminateAppearance { get => indeterminate ?? (indeterminate = new Appearance()); set => indeterminate = value; }
        public CheckState CheckState
        {
            get => Value is bool b ? (b ? CheckState.Checked : CheckState.Unchecked) : Value == null || Value == DBNull.Value ? CheckState.Indeterminate : CheckState.Unchecked;
            set => Value = value == CheckState.Indeterminate ? null : (object)(value == CheckState.Checked);
        }
        public bool Checked { get => Value is bool b && b; set => Value = value; }
        public object CheckedValue { get => Value; set => Value = value is bool ? value : value == null || value == DBNull.Value ? null : (object)Convert.ToBoolean(value); }
        public event EventHandler CheckedChanged;
        protected override void OnValueChanged(EventArgs e)
        {
            base.OnValueChanged(e);
            CheckedChanged?.Invoke(this, e);
        }
    }

    public class UltraPictureBox : UltraControlBase
    {
        Image image;
        public object Image { get => image; set => image = value as Image; }
        public Color ImageTransparentColor { get; set; }
        public Color BorderShadowColor { get; set; }
    }

    // A list editor: the items, or the rows of a bound DataSource, with a selected index whose item gives Value and Text.
    public class UltraListEditorBase : UltraEditorBase
    {
        int selected = -1;
        object dataSource;
        public ValueListItemsCollection Items { get; } = new ValueListItemsCollection();
        public string ValueMember { get; set; }
        public string DisplayMember { get; set; }

        public object DataSource
        {
            get => dataSource;
            set
            {
                dataSource = value;
                Items.Clear();
                var list = value is IListSource ls ? ls.GetList() : value as IEnumerable;
                if (list == null) return;
                foreach (var item in list)
                {
                    object Member(string name) => string.IsNullOrEmpty(name) ? item : TypeDescriptor.GetProperties(item)[name]?.GetValue(item);
                    Items.Add(Member(ValueMember), Member(DisplayMember)?.ToString());
                }
            }
        }

        public int SelectedIndex
        {
            get => selected;
            set
            {
                if (selected == value) return;
                selected = value;
                var item = SelectedItem;
                base.Value = item?.DataValue;
                Text = item?.DisplayText ?? "";
                OnSelectionChanged(EventArgs.Empty);
            }
        }

        public ValueListItem SelectedItem { get => selected >= 0 && selected < Items.Count ? Items[selected] : null; set => SelectedIndex = Items.IndexOf(value); }

        public override object Value
        {
            get => base.Value;
            set
            {
                int i = Items.IndexOfDataValue(value);
                if (i >= 0) SelectedIndex = i;
                else { selected = -1; base.Value = value; }
            }
        }

        protected virtual void OnSelectionChanged(EventArgs e) { }
    }

    public class UltraComboEditor : UltraListEditorBase
    {
        public DropDownStyle DropDownStyle { get; set; }
        public event EventHandler SelectionChanged;
        protected override void OnSelectionChanged(EventArgs e) => SelectionChanged?.Invoke(this, e);
    }

    public class UltraOptionSet : UltraListEditorBase
    {
        Appearance itemAppearance;
        public int CheckedIndex { get => SelectedIndex; set => SelectedIndex = value; }
        public Appearance ItemAppearance { get => itemAppearance ?? (itemAppearance = new Appearance()); set => itemAppearance = value; }
        public int ItemSpacingVertical { get; set; }
        public int ItemSpacingHorizontal { get; set; }
        public Point ItemOrigin { get; set; }
        public DefaultableBoolean UseFlatMode { get; set; }
    }
}

namespace Infragistics.Win.UltraWinMaskedEdit
{
    public enum MaskMode { Raw, IncludeBoth }
}
