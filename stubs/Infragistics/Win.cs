// Stand-in for the Infragistics library (Infragistics.Win): appearances, value lists, editors and the
// UI-element types the code names. Appearances only hold what is set; nothing is drawn.
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace Infragistics.Win
{
    public enum DefaultableBoolean { Default, True, False }
    public enum UIElementBorderStyle { Default, None, Solid, Dotted, Raised, Inset, WindowsXPCommand, WindowsVista }
    public enum GradientStyle { Default, None, Vertical, Horizontal, VerticalBump }
    public enum GradientAlignment { Default, Element }
    public enum HAlign { Default, Left, Center, Right }
    public enum VAlign { Default, Top, Middle, Bottom }
    public enum TextTrimming { Default, None, Character, Word, EllipsisCharacter, EllipsisWord, EllipsisPath, Path, WordWrapping, HyphenationCharacter, HyphenationCharacterNoEllipsis, HyphenationWord, HyphenationWordNoEllipsis }
    public enum HeaderStyle { Default, Standard, XPThemed, WindowsXPCommand }
    public enum ImageBackgroundStyle { Default, Centered, Stretched }
    public enum EmbeddableElementDisplayStyle { Default, FlatBorder, WindowsVista }
    public enum Alpha { Default, Opaque, UseAlphaLevel }
    [Flags] public enum DrawPhase { None = 0, AfterDrawElement = 2, BeforeDrawElementText = 256 }
    public enum TextRenderingMode { Default, GDIPlus }
    public enum ConversionDirection { OwnerToEditor }
    public enum DropDownStyle { Default, DropDownList }
    public enum TextAlignment { Default, Left, Center, Right }
    public enum ToolTipImage { Default, Info, Warning, Error }

    // The header text orientations the code sets; nothing is drawn, so each is only a distinct value.
    public class TextOrientationInfo
    {
        TextOrientationInfo() { }
        public static readonly TextOrientationInfo Horizontal = new TextOrientationInfo();
        public static readonly TextOrientationInfo Vertical = new TextOrientationInfo();
        public static readonly TextOrientationInfo Horizontal45Degrees = new TextOrientationInfo();
        public static readonly TextOrientationInfo Horizontal90Degrees = new TextOrientationInfo();
        public static readonly TextOrientationInfo HorizontalNegative45Degrees = new TextOrientationInfo();
        public static readonly TextOrientationInfo HorizontalNegative90Degrees = new TextOrientationInfo();
    }

    public class FontData
    {
        public string Name { get; set; }
        public float SizeInPoints { get; set; }
        public DefaultableBoolean Bold { get; set; }
    }

    public abstract class AppearanceBase
    {
        internal FontData fontData;
        public FontData FontData => fontData ?? (fontData = new FontData());
        public Color BackColor { get; set; } = Color.Empty;
        public Color BackColor2 { get; set; } = Color.Empty;
        public Color BackColorDisabled { get; set; } = Color.Empty;
        public Color ForeColor { get; set; } = Color.Empty;
        public Color ForeColorDisabled { get; set; } = Color.Empty;
        public Color BorderColor { get; set; } = Color.Empty;
        public GradientStyle BackGradientStyle { get; set; }
        public Alpha BackColorAlpha { get; set; }
        public Alpha BorderAlpha { get; set; }
        public int AlphaLevel { get; set; }
        public GradientAlignment BackGradientAlignment { get; set; }
        public HAlign TextHAlign { get; set; }
        public VAlign TextVAlign { get; set; }
        public string TextHAlignAsString { get => TextHAlign.ToString(); set => TextHAlign = (HAlign)Enum.Parse(typeof(HAlign), value); }
        public string TextVAlignAsString { get => TextVAlign.ToString(); set => TextVAlign = (VAlign)Enum.Parse(typeof(VAlign), value); }
        public TextTrimming TextTrimming { get; set; }
        public ImageBackgroundStyle ImageBackgroundStyle { get; set; }
        public object Image { get; set; }
        public void ResetBackColor() => BackColor = Color.Empty;
        public void ResetForeColor() => ForeColor = Color.Empty;
        public void ResetBorderColor() => BorderColor = Color.Empty;
    }

    public class Appearance : AppearanceBase
    {
        public Appearance() { }
        public string Key { get; set; }
        public object Clone()
        {
            var copy = (Appearance)MemberwiseClone();
            copy.fontData = null;
            copy.FontData.Name = FontData.Name;
            copy.FontData.SizeInPoints = FontData.SizeInPoints;
            copy.FontData.Bold = FontData.Bold;
            return copy;
        }
    }

    public interface IValueList
    {
        int ItemCount { get; }
        int SelectedItemIndex { get; set; }
        object GetValue(int index);
        string GetText(int index);
        string GetText(object dataValue, ref int index);
        int FindIndex(string text);
    }

    public class ValueListItem
    {
        public ValueListItem() { }
        public ValueListItem(object dataValue, string displayText) { DataValue = dataValue; DisplayText = displayText; }
        public object DataValue { get; set; }
        public string DisplayText { get; set; }
        public object Tag { get; set; }
        public CheckState CheckState { get; set; }
        public override string ToString() => DisplayText;
    }

    public class ValueListItemsCollection : List<ValueListItem>
    {
        public ValueListItem Add(object dataValue, string displayText) { var item = new ValueListItem(dataValue, displayText); Add(item); return item; }
        public ValueListItem Add(object dataValue) => Add(dataValue, dataValue?.ToString());
        internal int IndexOfDataValue(object dataValue) => FindIndex(i => Equals(i.DataValue, dataValue) || (i.DataValue != null && dataValue != null && i.DataValue.ToString() == dataValue.ToString()));
    }

    public class ValueList : IValueList
    {
        public ValueList() { }
        public string Key { get; set; }
        public ValueListItemsCollection ValueListItems { get; } = new ValueListItemsCollection();
        public ValueListDisplayStyle DisplayStyle { get; set; }
        public int ItemCount => ValueListItems.Count;
        public int SelectedItemIndex { get; set; } = -1;
        public object GetValue(int index) => ValueListItems[index].DataValue;
        public string GetText(int index) => ValueListItems[index].DisplayText;
        public int FindIndex(string text) => ValueListItems.FindIndex(i => i.DisplayText == text);
        public string GetText(object dataValue, ref int index)
        {
            index = ValueListItems.IndexOfDataValue(dataValue);
            return index >= 0 ? ValueListItems[index].DisplayText : null;
        }
    }

    public enum ValueListDisplayStyle { Default, DisplayTextAndPicture }

    public class EditorDataFilterConvertArgs : EventArgs
    {
        public EditorDataFilterConvertArgs(ConversionDirection direction, object value, Type destinationType, object context)
        { Direction = direction; Value = value; DestinationType = destinationType; Context = context; }
        public ConversionDirection Direction { get; }
        public object Value { get; }
        public Type DestinationType { get; }
        public object Context { get; }
        public bool Handled { get; set; }
    }

    public interface IEditorDataFilter
    {
        object Convert(EditorDataFilterConvertArgs conversionArgs);
    }

    // An editor of a grid cell or column; the text editor holds the TextBox the code types into.
    public class EmbeddableEditorBase
    {
        /// <summary>
        /// This stub only holds the filter and never calls its Convert, whereas Infragistics
        /// editors route value conversions through the DataFilter.
        /// </summary>
        public IEditorDataFilter DataFilter { get; set; }
        public object Value { get; set; }
    }

    public class EditorWithText : EmbeddableEditorBase
    {
        TextBox textBox;
        public TextBox TextBox => textBox ?? (textBox = new TextBox());
    }

    public class UIElement
    {
        public Rectangle Rect { get; set; }
        /// <summary>
        /// This stub always gives null, whatever type is asked for; Infragistics returns the
        /// context object of that type held by the element or one of its ancestors.
        /// </summary>
        public object GetContext(Type type) => null;
    }

    public class EditorWithTextDisplayTextUIElement : UIElement { }

    public class UIElementEventArgs : EventArgs
    {
        public UIElementEventArgs(UIElement element) { Element = element; }
        public UIElement Element { get; }
    }
    public delegate void UIElementEventHandler(object sender, UIElementEventArgs e);

    public struct UIElementDrawParams
    {
        public UIElement Element { get; set; }
        public Graphics Graphics { get; set; }
        // A field, so a draw filter can change the appearance of the element being drawn through its ref parameter.
        public AppearanceData AppearanceData;
    }

    public struct AppearanceData
    {
        public Color BorderColor { get; set; }
        public VAlign TextVAlign { get; set; }
    }

    public interface IUIElementDrawFilter
    {
        DrawPhase GetPhasesToFilter(ref UIElementDrawParams drawParams);
        bool DrawElement(DrawPhase drawPhase, ref UIElementDrawParams drawParams);
    }

    // Base of the stand-in controls: holds the appearance and the designer's init calls.
    public class UltraControlBase : Control, ISupportInitialize
    {
        // The designers set a transparent BackColor on these controls.
        public UltraControlBase() { SetStyle(ControlStyles.SupportsTransparentBackColor, true); }

        Appearance appearance;
        public Appearance Appearance { get => appearance ?? (appearance = new Appearance()); set => appearance = value; }
        public UIElementBorderStyle BorderStyle { get; set; }
        /// <summary>
        /// This stub only holds the value, and WinForms draws the text whatever it is set to;
        /// Infragistics renders text with GDI+ when it is GDIPlus.
        /// </summary>
        public TextRenderingMode TextRenderingMode { get; set; }
        public void BeginInit() { }
        public void EndInit() { }
    }
}
