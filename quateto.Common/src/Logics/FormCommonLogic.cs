/*
 * Configures Infragistics grid columns from a list of column settings, and binds single WinForms
 * controls to a BindingSource. AddUnboundGridColumn walks the settings in order and skips entries
 * filtered out by band, total or display flags. It creates or reuses each column by name, then
 * layers properties on it: first defaults chosen from the data type and from prefixes or suffixes
 * of the column name, then the explicit values from the setting, so later steps override earlier
 * ones. It calls SetColumnValueList for value-list columns, which sets the drop-down style and
 * attaches a list. BindControl works on its own: it picks the bound property from the control's
 * type and replaces any existing bindings.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using Infragistics.Win;
using Infragistics.Win.UltraWinEditors;
using Infragistics.Win.UltraWinGrid;
using Infragistics.Win.UltraWinMaskedEdit;
using quateto.Common.Converter;
using zaltaZo.Common.Logics;
using zaltaZo.Common.Misc;
using zaltaZo.Data.Enums;
using System.Windows.Forms;
using System.Globalization;
using ColumnStyle = Infragistics.Win.UltraWinGrid.ColumnStyle;

namespace quateto.Common.Logics
{
    /// <summary>フォーム共通のロジック</summary>
    public class FormCommonLogic
    {
        /// <summary>
        /// 非連結で入力項目を追加します。
        /// </summary>
        public static void AddUnboundGridColumn(List<AddGridColumnSetting> gridColumnSettings, UltraGridBand band,
            Infragistics.Win.Appearance rightAdjust, bool enableDispFlg, bool isTotal, bool light)
        {
            UltraGridColumn ugc = null;
            int totalWidth = 0;
            // The index i counts every setting, including ones skipped on this band, and it is
            // also the fallback visible position further down. For example, on band 1 with a
            // root-only setting at index 0 and B at index 1, B gets visible position 1 unless its
            // DispOrder is 0 or more.
            for (int i = 0; i < gridColumnSettings.Count; i++)
            {
                if (gridColumnSettings[i].IsRootOnly &&
                    band.Index != 0)
                {
                    // ルートのみの項目はルート以外のバンドには追加しない
                    continue;
                }
                // When building a totals band, only settings flagged IsTotal are added; with
                // isTotal false every setting passes this check.
                if (isTotal && !gridColumnSettings[i].IsTotal)
                {
                    continue;
                }
                // With enableDispFlg true, settings whose DispFlg is false are not added at all,
                // so the later Hidden = !DispFlg only hides a column when enableDispFlg is false.
                if (enableDispFlg && !gridColumnSettings[i].DispFlg)
                {
                    continue;
                }
                // An existing column with the same key is reused rather than added again. Only its
                // caption is refreshed, with line breaks kept even in light mode, and its DataType
                // is left as it was, so ColumnType affects only newly added columns. Either way,
                // all settings below are applied again.
                if (band.Columns.Exists(gridColumnSettings[i].ColumnName))
                {
                    // 既に作成してある場合
                    ugc = band.Columns[gridColumnSettings[i].ColumnName];
                    // ヘッダーのキャプションが違う場合は差し替える（フォーマットや制約が違う場合がありうるため）
                    ugc.Header.Caption = gridColumnSettings[i].HeaderCaption;
                }
                else
                {
                    // 列を追加する
                    ugc = band.Columns.Add(gridColumnSettings[i].ColumnName, light ? gridColumnSettings[i].HeaderCaption.Replace("\n", string.Empty) : gridColumnSettings[i].HeaderCaption);
                    // 型の指定
                    if (gridColumnSettings[i].ColumnType != null)
                        ugc.DataType = gridColumnSettings[i].ColumnType;
                }

                // 見出し列または読み取り専用の列はタブ移動の対象外にする
                if (gridColumnSettings[i].ColumnName.StartsWith("HEAD_") ||
                    gridColumnSettings[i].IsReadOnly)
                    ugc.TabStop = false;

                // Nullable.Nothing is set on every added or reused column, inner or visible.
                ugc.Nullable = Infragistics.Win.UltraWinGrid.Nullable.Nothing;
                // Inner columns stop here: they are hidden and left out of the column chooser, and
                // none of the formatting, activation, position or layout settings in the else
                // branch reach them.
                if (gridColumnSettings[i].InnerFlg)
                {
                    // 内部的な列の場合は列選択に表示しない
                    ugc.ExcludeFromColumnChooser = ExcludeFromColumnChooser.True;
                    ugc.Hidden = true;
                }
                else
                {
                    // 列選択用の見出し名を指定し、列選択を可能にする
                    if (gridColumnSettings[i].HeaderCaption != null)
                        ugc.ColumnChooserCaption = gridColumnSettings[i].HeaderCaption.Replace("\n", string.Empty);


                    ugc.Hidden = !gridColumnSettings[i].DispFlg;
                    ugc.ExcludeFromColumnChooser = ExcludeFromColumnChooser.False;

                    // -1 marks no length limit; any other value, including 0, is applied.
                    if (gridColumnSettings[i].MinLength != -1)
                        ugc.MinLength = gridColumnSettings[i].MinLength;
                    if (gridColumnSettings[i].MaxLength != -1)
                        ugc.MaxLength = gridColumnSettings[i].MaxLength;
                    if (gridColumnSettings[i].MinValue != null)
                        ugc.MinValue = gridColumnSettings[i].MinValue;
                    if (gridColumnSettings[i].MaxValue != null)
                        ugc.MaxValue = gridColumnSettings[i].MaxValue;

                    if (gridColumnSettings[i].HeaderFontSize.HasValue)
                        ugc.Header.Appearance.FontData.SizeInPoints = (float)gridColumnSettings[i].HeaderFontSize.Value;
                    if (gridColumnSettings[i].CellFontSize.HasValue)
                        ugc.CellAppearance.FontData.SizeInPoints = (float)gridColumnSettings[i].CellFontSize.Value;
                    if (gridColumnSettings[i].CellFontName != null)
                        ugc.CellAppearance.FontData.Name = gridColumnSettings[i].CellFontName;
                    if (gridColumnSettings[i].HeaderFontName != null)
                        ugc.Header.Appearance.FontData.Name = gridColumnSettings[i].HeaderFontName;

                    // Ellipsis trimming is the default for each visible column. The vertical-text
                    // branch switches it to Word, and CellTrimText at the end can replace it.
                    ugc.CellAppearance.TextTrimming = TextTrimming.EllipsisCharacter;

                    // Type-based defaults apply only when the column has a DataType. The
                    // alignments and header check-box values copied from the setting here are set
                    // unconditionally, and the type and name rules below may then override them.
                    // The non-Default checks near the end apply explicit alignments again, so
                    // those win in the result.
                    if (ugc.DataType != null)
                    {
                        Type type = ugc.DataType;
                        ugc.CellAppearance.TextHAlign = ThirdVendor.ToHAlign(gridColumnSettings[i].TextHAlign);
                        ugc.CellAppearance.TextVAlign = ThirdVendor.ToVAlign(gridColumnSettings[i].TextVAlign);
                        ugc.Header.Appearance.TextHAlign = ThirdVendor.ToHAlign(gridColumnSettings[i].HeaderTextHAlign);
                        ugc.Header.CheckBoxAlignment = ThirdVendor.ToHeaderCheckBoxAlignment(gridColumnSettings[i].HeaderCheckBoxAlignment);
                        ugc.Header.CheckBoxVisibility = ThirdVendor.ToHeaderCheckBoxVisibility(gridColumnSettings[i].HeaderCheckBoxVisibility);
                        ugc.Header.CheckBoxSynchronization = ThirdVendor.ToHeaderCheckBoxSynchronization(gridColumnSettings[i].HeaderCheckBoxSynchronization);

                        // 数値の場合
                        if (type.Equals(typeof(short)) || type.Equals(typeof(short?)) ||
                            type.Equals(typeof(int)) || type.Equals(typeof(int?)) ||
                            type.Equals(typeof(decimal)) || type.Equals(typeof(decimal?)) ||
                            type.Equals(typeof(long)) || type.Equals(typeof(long?)))
                        {
                            // Each column gets its own copy of rightAdjust, so later CellAppearance
                            // changes on this column leave the other columns as they are.
                            if (rightAdjust != null && !gridColumnSettings[i].IsValueList)
                            { // 値リストの場合は普通の右寄せにする(内容によってどっちかを選ぶ)
                                // The _CD and DISP_ rules below change TextHAlign on this clone,
                                // not on the caller's rightAdjust.
                                ugc.CellAppearance = (Infragistics.Win.Appearance)rightAdjust.Clone();
                            }
                            else
                            {
                                // Value-list columns, and calls without rightAdjust, keep their
                                // own CellAppearance and are only right-aligned.
                                ugc.CellAppearance.TextHAlign = HAlign.Right;
                            }

                            // Only short, int, decimal and long, with their nullable forms, come
                            // through this branch; types such as double or float fall to the
                            // IsValueType branch further down.
                            ugc.CellDisplayStyle = Infragistics.Win.UltraWinGrid.CellDisplayStyle.PlainText;

                            // The name picks the format. A name ending in _CD shows the plain
                            // number, e.g. 1234 as "1234". QNT shows one decimal with no leading
                            // zero, e.g. 2 as "2.0" and 0.5 as ".5". Other non-HEAD_ names get
                            // thousands grouping, e.g. 1234567 as "1,234,567". HEAD_ columns get
                            // no format and are centred.
                            if (gridColumnSettings[i].ColumnName.EndsWith("_CD"))
                            {
                                ugc.Format = "#0";
                                ugc.CellAppearance.TextHAlign = HAlign.Left; // コードだけは左寄せ
                            }
                            else if (gridColumnSettings[i].ColumnName.Equals("QNT"))
                                ugc.Format = "#.0";
                            else if (gridColumnSettings[i].ColumnName.StartsWith("HEAD_"))
                                ugc.CellAppearance.TextHAlign = HAlign.Center; // 分類名の列のみ中央寄せ
                            else
                                ugc.Format = "#,##0";
                            // This check is separate from the chain above, so a DISP_ column is
                            // left-aligned whatever format it got, also overriding the right
                            // alignment of the rightAdjust clone.
                            if (gridColumnSettings[i].ColumnName.StartsWith("DISP_"))
                                ugc.CellAppearance.TextHAlign = HAlign.Left; // 表示用の列は左寄せ
                            ugc.MaskDisplayMode = MaskMode.IncludeBoth;
                        }
                        // 日付時刻型
                        else if (type.Equals(typeof(DateTime)) || type.Equals(typeof(DateTime?)))
                        {
                            // A name ending in _TIME gets an hours-and-minutes format and mask
                            // with no drop-down; every other date column gets a year/month/day
                            // format with the date drop-down.
                            if (gridColumnSettings[i].ColumnName.EndsWith("_TIME"))
                            {
                                ugc.Format = "HH:mm"; // フォーマットを指定
                                ugc.MaskInput = "{LOC}hh:mm"; // マスク
                                ugc.Style = ColumnStyle.DateWithoutDropDown;
                            }
                            else
                            {
                                ugc.Format = "yyyy/MM/dd"; // フォーマットを指定
                                ugc.MaskInput = "{LOC}yyyy/mm/dd"; // マスク
                                ugc.Style = ColumnStyle.Date;
                            }
                        }
                        // ブール型
                        else if (type.Equals(typeof(bool)) || type.Equals(typeof(bool?)))
                        {
                            // Boolean columns always render as check boxes; the same two
                            // properties are set again below for any column with CheckBoxDispFlg,
                            // whatever its type.
                            ugc.CellDisplayStyle = CellDisplayStyle.FullEditorDisplay;
                            ugc.Style = ColumnStyle.CheckBox;
                        }
                        // その他の値型
                        else if (type.IsValueType)
                        {
                            // The rightAdjust instance itself is assigned here, not a clone as in
                            // the numeric branch. Every column reaching this line therefore holds
                            // the same Appearance object as the others and as the caller.
                            ugc.CellAppearance = rightAdjust;
                        }
                    }

                    // 見出し列のヘッダーは中央寄せ
                    if (gridColumnSettings[i].ColumnName.StartsWith("HEAD_"))
                    {
                        // Centring applies to every HEAD_ header; the HEAD_KANTEN_GT and
                        // HEAD_SOUGOUKEI_GT checks below can set it back to right.
                        ugc.Header.Appearance.TextHAlign = HAlign.Center;
                        // These check-box values override the ones copied from the setting above,
                        // and are overridden in turn when HeaderCheckBoxColumn is set further
                        // down.
                        if (gridColumnSettings[i].CheckBoxDispFlg)
                        {
                            // 見出し列にチェックボックスをつける
                            ugc.Header.CheckBoxAlignment = HeaderCheckBoxAlignment.Center;
                            ugc.Header.CheckBoxVisibility = HeaderCheckBoxVisibility.Always;
                            ugc.Header.CheckBoxSynchronization = HeaderCheckBoxSynchronization.None;
                        }
                    }
                    // These three checks use Contains, not StartsWith, so the text may sit
                    // anywhere in the key; HAITEN right-aligns the cells whatever the data type.
                    if (gridColumnSettings[i].ColumnName.Contains("HAITEN"))
                    {
                        ugc.CellAppearance.TextHAlign = HAlign.Right;
                    }
                    if (gridColumnSettings[i].ColumnName.Contains("HEAD_KANTEN_GT"))
                    {
                        ugc.Header.Appearance.TextHAlign = HAlign.Right;
                    }
                    if (gridColumnSettings[i].ColumnName.Contains("HEAD_SOUGOUKEI_GT"))
                    {
                        ugc.Header.Appearance.TextHAlign = HAlign.Right;
                    }

                    // セルにボタン
                    if (gridColumnSettings[i].ShowButton)
                    {
                        // The edit button is added only when no earlier step has set a style, so
                        // date and check-box columns keep theirs. CheckBoxDispFlg and the
                        // value-list calls run later and would replace the EditButton style.
                        if (ugc.Style == ColumnStyle.Default)
                        {
                            ugc.Style = ColumnStyle.EditButton;
                            ugc.ButtonDisplayStyle = ButtonDisplayStyle.Always;
                        }
                    }

                    // Either flag gives this column a new HyphenSeparatorComparer instance for
                    // sorting.
                    if (gridColumnSettings[i].IsOfficeMaster || gridColumnSettings[i].IsSortWithHyphenSeparator)
                    {// 事務マスタなら比較コードを定義
                        ugc.SortComparer = new Misc.HyphenSeparatorComparer();
                    }

                    if (gridColumnSettings[i].CheckBoxDispFlg)
                    {
                        ugc.CellDisplayStyle = CellDisplayStyle.FullEditorDisplay;
                        ugc.Style = ColumnStyle.CheckBox;
                    }

                    // 値リスト
                    if (gridColumnSettings[i].IsValueList)
                    {
                        // If both IsValueList and IsValueListEdit are set, the second call runs
                        // last, so the column ends with the editable DropDown style and a freshly
                        // created list.
                        SetColumnValueList(ugc, false);
                    }
                    // 値リスト(編集可)
                    if (gridColumnSettings[i].IsValueListEdit)
                    {
                        SetColumnValueList(ugc, true);
                    }

                    // Disabled on the next line runs after this, so a read-only or total column is
                    // disabled even when IsLockWriteCell also holds.
                    if (gridColumnSettings[i].IsLockWriteCell) // セルが入力ロックされている場合は編集不可
                        ugc.CellActivation = Activation.ActivateOnly;
                    if (gridColumnSettings[i].IsReadOnly || gridColumnSettings[i].IsTotal)
                        ugc.CellActivation = Activation.Disabled;

                    // 表示順
                    if (gridColumnSettings[i].DispOrder >= 0)
                        ugc.Header.VisiblePosition = gridColumnSettings[i].DispOrder;
                    else
                        ugc.Header.VisiblePosition = i;

                    if (gridColumnSettings[i].BackColor.HasValue)
                        ugc.CellAppearance.BackColor = gridColumnSettings[i].BackColor.Value;

                    if (gridColumnSettings[i].ForeColor.HasValue)
                        ugc.CellAppearance.ForeColor = gridColumnSettings[i].ForeColor.Value;
                    if (gridColumnSettings[i].HeaderForeColor.HasValue)
                        ugc.Header.Appearance.ForeColor = gridColumnSettings[i].HeaderForeColor.Value;
                    if (gridColumnSettings[i].HeaderBackColor.HasValue)
                    {
                        ugc.Header.Appearance.BackColor = gridColumnSettings[i].HeaderBackColor.Value;
                        ugc.Header.Appearance.BackColor2 = ugc.Header.Appearance.BackColor; // 初期値はBackColor2がゼロクリアされているため明示的に等しくしておく
                    }

                    // Size.Empty, 0 by 0, means not set; any other size, even one with a zero
                    // side, is applied.
                    if (gridColumnSettings[i].PreferredCellSizeWH != Size.Empty)
                        ugc.RowLayoutColumnInfo.PreferredCellSize = gridColumnSettings[i].PreferredCellSizeWH;

                    // OriginXY and SpanXY are read as [X, Y] pairs, so a non-null array needs at
                    // least two elements.
                    if (gridColumnSettings[i].OriginXY != null)
                    {
                        ugc.RowLayoutColumnInfo.OriginX = gridColumnSettings[i].OriginXY[0];
                        ugc.RowLayoutColumnInfo.OriginY = gridColumnSettings[i].OriginXY[1];
                    }

                    if (gridColumnSettings[i].SpanXY != null)
                    {
                        ugc.RowLayoutColumnInfo.SpanX = gridColumnSettings[i].SpanXY[0];
                        ugc.RowLayoutColumnInfo.SpanY = gridColumnSettings[i].SpanXY[1];
                    }

                    // None, Default and 0 act as unset markers in these checks and leave the
                    // column's current value in place.
                    if (gridColumnSettings[i].LabelPosition != InfragisticsLabelPosition.None)
                        ugc.RowLayoutColumnInfo.LabelPosition = ThirdVendor.ToLabelPosition(gridColumnSettings[i].LabelPosition);

                    if (gridColumnSettings[i].LabelSpan > 0)
                        ugc.RowLayoutColumnInfo.LabelSpan = gridColumnSettings[i].LabelSpan;

                    if (gridColumnSettings[i].PreferredLabelSizeWH != Size.Empty)
                    {
                        ugc.RowLayoutColumnInfo.PreferredLabelSize = gridColumnSettings[i].PreferredLabelSizeWH;
                        totalWidth += gridColumnSettings[i].PreferredLabelSizeWH.Width;
                    }

                    // Vertical-text headers turn off auto-sizing and label resizing and use word
                    // trimming for header and cells.
                    if (gridColumnSettings[i].TextOrientation != InfragisticsTextOrientationInfo.Null)
                    {
                        // ヘッダーテキストを改行し、最大行数5までに設定する
                        ugc.Header.Column.CellMultiLine = DefaultableBoolean.True;
                        ugc.Header.Column.AutoSizeMode = ColumnAutoSizeMode.None;
                        ugc.Header.Column.CellAppearance.TextTrimming = Infragistics.Win.TextTrimming.Word;
                        ugc.AutoSizeMode = ColumnAutoSizeMode.None;
                        ugc.CellAppearance.TextTrimming = Infragistics.Win.TextTrimming.Word;
                        ugc.RowLayoutColumnInfo.AllowLabelSizing = RowLayoutSizing.None;

                        // 縦文字列を追加 
                        ugc.Header.TextOrientation = ThirdVendor.ToTextOrientationInfo(gridColumnSettings[i].TextOrientation);
                        ugc.Header.Appearance.TextTrimming = Infragistics.Win.TextTrimming.Word;
                        ugc.CellAppearance.TextVAlign = VAlign.Middle;
                        // ColHeaderLines is a band-wide setting, so one such column gives every
                        // header in the band five lines, and nothing here resets it for later
                        // columns.
                        band.ColHeaderLines = 5;
                    }

                    // From here on, explicit values from the setting are applied last, so they
                    // override every type- and name-based default chosen above.
                    if (gridColumnSettings[i].CellFontBold != InfragisticsDefaultableBoolean.Default)
                        ugc.CellAppearance.FontData.Bold = ThirdVendor.ToDefaultableBoolean(gridColumnSettings[i].CellFontBold);
                    if (gridColumnSettings[i].HeaderFontBold != InfragisticsDefaultableBoolean.Default)
                        ugc.Header.Appearance.FontData.Bold = ThirdVendor.ToDefaultableBoolean(gridColumnSettings[i].HeaderFontBold);

                    if (gridColumnSettings[i].CellMultiLine != InfragisticsDefaultableBoolean.Default)
                        ugc.CellMultiLine = ThirdVendor.ToDefaultableBoolean(gridColumnSettings[i].CellMultiLine);


                    if (gridColumnSettings[i].HeaderTextVAlign != InfragisticsVAlign.Default)
                        ugc.Header.Appearance.TextVAlign = ThirdVendor.ToVAlign(gridColumnSettings[i].HeaderTextVAlign);

                    if (gridColumnSettings[i].HeaderTextHAlign != InfragisticsHAlign.Default)
                        ugc.Header.Appearance.TextHAlign = ThirdVendor.ToHAlign(gridColumnSettings[i].HeaderTextHAlign);

                    // For example, a numeric _CD column whose setting has TextHAlign Right ends
                    // right-aligned despite the left default set for codes.
                    if (gridColumnSettings[i].TextVAlign != InfragisticsVAlign.Default)
                        ugc.CellAppearance.TextVAlign = ThirdVendor.ToVAlign(gridColumnSettings[i].TextVAlign);

                    if (gridColumnSettings[i].TextHAlign != InfragisticsHAlign.Default)
                        ugc.CellAppearance.TextHAlign = ThirdVendor.ToHAlign(gridColumnSettings[i].TextHAlign);

                    if (gridColumnSettings[i].TabIndex != null)
                        ugc.TabIndex = gridColumnSettings[i].TabIndex.Value;

                    // An explicit Format replaces the type-based one and is formatted with the
                    // en-US culture, so "#,##0.0" shows 1234.5 as "1,234.5" whatever the machine's
                    // culture.
                    if (gridColumnSettings[i].Format != null)
                    {
                        ugc.Format = gridColumnSettings[i].Format;
                        ugc.FormatInfo = CultureInfo.CreateSpecificCulture("en-US");
                    }

                    // NoControl is the unset marker for ImeMode.
                    if (gridColumnSettings[i].ImeMode != System.Windows.Forms.ImeMode.NoControl)
                        ugc.ImeMode = gridColumnSettings[i].ImeMode;

                    // An explicit mask replaces the date masks set above, and its prompt character
                    // is applied together with it.
                    if (gridColumnSettings[i].MaskInput != null)
                    {
                        ugc.MaskInput = gridColumnSettings[i].MaskInput;
                        ugc.PromptChar = gridColumnSettings[i].PromptChar;
                    }

                    // Band synchronization is used here, unlike the None set for HEAD_ check-box
                    // headers above; this block runs later, so it wins when both apply. A
                    // HeaderCheckBoxColumn value containing IS_SYUKEI moves the box to the centre.
                    if (gridColumnSettings[i].HeaderCheckBoxColumn != null)
                    {
                        // ヘッダー部にチェックボックスをつける。ユーザーが自由に使って良い
                        ugc.Header.CheckBoxAlignment = HeaderCheckBoxAlignment.Right;
                        ugc.Header.CheckBoxVisibility = HeaderCheckBoxVisibility.Always;
                        ugc.Header.CheckBoxSynchronization = HeaderCheckBoxSynchronization.Band;
                        if (gridColumnSettings[i].HeaderCheckBoxColumn.Contains("IS_SYUKEI"))
                        {
                            ugc.Header.CheckBoxAlignment = HeaderCheckBoxAlignment.Center;
                        }
                    }

                    // An explicit HeaderMultiLine also switches header trimming to EllipsisWord,
                    // replacing the Word trimming set for vertical headers.
                    if (gridColumnSettings[i].HeaderMultiLine != InfragisticsDefaultableBoolean.Default)
                    {
                        ugc.Header.Column.CellMultiLine = ThirdVendor.ToDefaultableBoolean(gridColumnSettings[i].HeaderMultiLine);
                        ugc.Header.Appearance.TextTrimming = TextTrimming.EllipsisWord;
                    }

                    // CellTrimText is the last step, so a non-Default value replaces both the
                    // ellipsis default and the word trimming of vertical-text columns.
                    if (gridColumnSettings[i].CellTrimText != InfragisticsTextTrimming.Default)
                    {
                        ugc.CellAppearance.TextTrimming = ThirdVendor.ToTextTrimming(gridColumnSettings[i].CellTrimText);
                    }
                }
            }
        }

        /// <summary>指定した列に値リストを設定する</summary>
        public static void SetColumnValueList(Infragistics.Win.UltraWinGrid.UltraGridColumn col, bool isEdit)
        {
            // A new, empty list is created on every call, so a second call on the same column
            // replaces the earlier list rather than adding to it.
            ValueList vl = new ValueList();
            vl.DisplayStyle = ValueListDisplayStyle.DisplayTextAndPicture;

            // DropDown lets the user type text outside the list, while DropDownList limits input
            // to the list items.
            if (isEdit)
            {
                col.Style = ColumnStyle.DropDown;
            }
            else
            {
                col.Style = ColumnStyle.DropDownList;
            }

            // Only the SEIBETU key gets items, 1 and 2; every other column that reaches the
            // assignment below gets an empty list.
            if (col.Key.Equals("SEIBETU"))
            {
                vl.ValueListItems.Add(1, "男");
                vl.ValueListItems.Add(2, "女");
                col.CellAppearance.TextHAlign = HAlign.Left;
            }

            // 曜日・教科コードの列には値リストを設定しない
            if (col.Key.Contains("YOUBI_") || col.Key.Contains("KYOKA_CD"))
            {
                // YOUBI_ and KYOKA_CD columns return before the assignment, so they keep the
                // drop-down style set above, and any ValueList they already had stays in place.
                return;
            }
            col.ValueList = vl;
        }

        /// <summary>指定したコントロールに指定したソースをバインドする</summary>
        /// <param name="c">コントロール</param>
        /// <param name="dataSource">データソース</param>
        /// <param name="memberName">データソースの列名</param>
        public static void BindControl(Control c, System.Windows.Forms.BindingSource dataSource, string memberName)
        {
            // Clearing first leaves the control with exactly this one binding, so calling
            // BindControl again rebinds it instead of adding a second binding.
            c.DataBindings.Clear();
            // Numeric and date editors are matched together with their subclasses. Option sets,
            // combos, check editors and picture boxes match only by exact type, so a subclass of
            // those falls through to binding Text.
            Type type = c.GetType();
            string controlpPropertyName = null;
            // OnPropertyChanged writes each change to the data source as soon as the bound
            // property changes, rather than when the control is validated.
            System.Windows.Forms.DataSourceUpdateMode dataSourceMode = System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged;

            // Formatting is turned on only for numeric, date, combo and check editors; option
            // sets, picture boxes and Text bindings keep it off.
            bool formattingEnabled = false;
            // 数値
            if (type.Equals(typeof(UltraNumericEditor)) || type.IsSubclassOf(typeof(UltraNumericEditor)))
            {
                controlpPropertyName = "Value";
                formattingEnabled = true;
            }
            // DateTime
            else if (type.Equals(typeof(UltraDateTimeEditor)) || type.IsSubclassOf(typeof(UltraDateTimeEditor)))
            {
                controlpPropertyName = "Value";
                formattingEnabled = true;
            }
            // ラジオ
            else if (type.Equals(typeof(UltraOptionSet)))
            {
                controlpPropertyName = "Value";
            }
            // コンボ
            else if (type.Equals(typeof(UltraComboEditor)) || type.Equals(typeof(UltraCombo)))
            {
                formattingEnabled = true;
                controlpPropertyName = "Value";
            }
            // チェックボックス
            else if (type.Equals(typeof(UltraCheckEditor)))
            {
                formattingEnabled = true;
                // Check editors bind CheckedValue rather than Checked.
                controlpPropertyName = "CheckedValue";
            }
            // ピクチャ
            else if (type.Equals(typeof(UltraPictureBox)))
            {
                controlpPropertyName = "Image";
            }
            else
            {
                // Any other control, such as a plain text box, binds its Text property.
                controlpPropertyName = "Text";
            }

            if (string.IsNullOrEmpty(controlpPropertyName))
                throw new NotSupportedException("バインドしようとしているコントロールは未知のコントロールタイプです。[" + c.GetType().ToString() + "]");


            Binding bind = new Binding(controlpPropertyName, dataSource, memberName);
            bind.DataSourceUpdateMode = dataSourceMode;
            bind.FormattingEnabled = formattingEnabled;
            c.DataBindings.Add(bind);
            // The bound member name is kept in Tag as a separate string instance, replacing
            // whatever Tag held before.
            c.Tag = string.Copy(memberName);
        }
    }
}
