/*
 * Extension methods that turn the application's own enums into the matching Infragistics grid and
 * appearance enums, using one switch per type. Values are mapped by member name, not by number, so
 * the two enums do not need matching underlying values. Any value that no case lists, including
 * integers cast into the enum, falls to the default branch. That branch returns the library's
 * Default member in every method except text orientation, which falls back to Vertical.
 */
using System;

using zaltaZo.Data.Constants;
using zaltaZo.Data.Enums;

using Infragis = Infragistics.Win;
using UltraGrid = Infragistics.Win.UltraWinGrid;

namespace quateto.Common.Converter
{
    /// <summary>
    /// Because these are extension methods, a caller writes value.ToHAlign() and the like. Every
    /// method is pure and has no shared state.
    /// </summary>
    public static class ThirdVendor
    {
        #region quateto to Infragistics
        /// <summary>
        /// Maps None, Top, Bottom, Left, Right and LabelOnly to the grid's label positions of the
        /// same names.
        /// </summary>
        public static UltraGrid.LabelPosition ToLabelPosition(this InfragisticsLabelPosition value)
        {
            UltraGrid.LabelPosition position;

            switch (value)
            {
                case InfragisticsLabelPosition.None:
                    position = UltraGrid.LabelPosition.None;
                    break;

                case InfragisticsLabelPosition.Top:
                    position = UltraGrid.LabelPosition.Top;
                    break;

                case InfragisticsLabelPosition.Bottom:
                    position = UltraGrid.LabelPosition.Bottom;
                    break;

                case InfragisticsLabelPosition.Left:
                    position = UltraGrid.LabelPosition.Left;
                    break;

                case InfragisticsLabelPosition.Right:
                    position = UltraGrid.LabelPosition.Right;
                    break;

                case InfragisticsLabelPosition.LabelOnly:
                    position = UltraGrid.LabelPosition.LabelOnly;
                    break;

                // Every value not named above becomes the grid's Default position, so the grid's
                // own setting applies.
                default:
                    position = UltraGrid.LabelPosition.Default;
                    break;
            }

            return position;
        }


        /// <summary>
        /// Three named alignments map across directly. Anything else becomes Default, which leaves
        /// the choice to the appearance settings.
        /// </summary>
        public static Infragis.HAlign ToHAlign(this InfragisticsHAlign value)
        {
            Infragis.HAlign align;

            switch (value)
            {
                case InfragisticsHAlign.Left:
                    align = Infragis.HAlign.Left;
                    break;

                case InfragisticsHAlign.Center:
                    align = Infragis.HAlign.Center;
                    break;

                case InfragisticsHAlign.Right:
                    align = Infragis.HAlign.Right;
                    break;

                // This also catches out-of-range integers cast to the enum, so the method never
                // throws.
                default:
                    align = Infragis.HAlign.Default;
                    break;
            }

            return align;
        }


        /// <summary>
        /// Top, Middle and Bottom map to the library members of the same names.
        /// </summary>
        public static Infragis.VAlign ToVAlign(this InfragisticsVAlign value)
        {
            Infragis.VAlign align;

            switch (value)
            {
                case InfragisticsVAlign.Top:
                    align = Infragis.VAlign.Top;
                    break;

                case InfragisticsVAlign.Middle:
                    align = Infragis.VAlign.Middle;
                    break;

                case InfragisticsVAlign.Bottom:
                    align = Infragis.VAlign.Bottom;
                    break;

                // Any unlisted value becomes Default rather than causing an error.
                default:
                    align = Infragis.VAlign.Default;
                    break;
            }

            return align;
        }


        /// <summary>
        /// Five named orientations map across: horizontal, and horizontal at plus or minus 45 and
        /// 90 degrees.
        /// </summary>
        public static Infragis.TextOrientationInfo ToTextOrientationInfo(this InfragisticsTextOrientationInfo value)
        {
            Infragis.TextOrientationInfo textOrientation;

            switch (value)
            {
                case InfragisticsTextOrientationInfo.Horizontal:
                    textOrientation = Infragis.TextOrientationInfo.Horizontal;
                    break;

                case InfragisticsTextOrientationInfo.Horizontal45Degrees:
                    textOrientation = Infragis.TextOrientationInfo.Horizontal45Degrees;
                    break;

                case InfragisticsTextOrientationInfo.Horizontal90Degrees:
                    textOrientation = Infragis.TextOrientationInfo.Horizontal90Degrees;
                    break;

                case InfragisticsTextOrientationInfo.HorizontalNegative45Degrees:
                    textOrientation = Infragis.TextOrientationInfo.HorizontalNegative45Degrees;
                    break;

                case InfragisticsTextOrientationInfo.HorizontalNegative90Degrees:
                    textOrientation = Infragis.TextOrientationInfo.HorizontalNegative90Degrees;
                    break;

                // No case names Vertical; it is reached only through this branch. So any value
                // outside the five above, including an undefined number, produces vertical text
                // instead of a Default member.
                default:
                    textOrientation = Infragis.TextOrientationInfo.Vertical;
                    break;
            }

            return textOrientation;
        }


        /// <summary>
        /// Three-state conversion: True and False map directly, and everything else becomes Default
        /// so the library's inherited setting applies.
        /// </summary>
        public static Infragis.DefaultableBoolean ToDefaultableBoolean(this InfragisticsDefaultableBoolean value)
        {
            Infragis.DefaultableBoolean boolean;

            switch (value)
            {
                case InfragisticsDefaultableBoolean.True:
                    boolean = Infragis.DefaultableBoolean.True;
                    break;

                case InfragisticsDefaultableBoolean.False:
                    boolean = Infragis.DefaultableBoolean.False;
                    break;

                default:
                    boolean = Infragis.DefaultableBoolean.Default;
                    break;
            }

            return boolean;
        }


        /// <summary>
        /// Twelve named trimming modes, covering character, word, path, ellipsis and hyphenation
        /// variants, map one-to-one by name.
        /// </summary>
        public static Infragis.TextTrimming ToTextTrimming(this InfragisticsTextTrimming value)
        {
            Infragis.TextTrimming trimming;

            switch (value)
            {
                case InfragisticsTextTrimming.Character:
                    trimming = Infragis.TextTrimming.Character;
                    break;

                case InfragisticsTextTrimming.EllipsisCharacter:
                    trimming = Infragis.TextTrimming.EllipsisCharacter;
                    break;

                case InfragisticsTextTrimming.EllipsisPath:
                    trimming = Infragis.TextTrimming.EllipsisPath;
                    break;

                case InfragisticsTextTrimming.EllipsisWord:
                    trimming = Infragis.TextTrimming.EllipsisWord;
                    break;

                case InfragisticsTextTrimming.HyphenationCharacter:
                    trimming = Infragis.TextTrimming.HyphenationCharacter;
                    break;

                case InfragisticsTextTrimming.HyphenationCharacterNoEllipsis:
                    trimming = Infragis.TextTrimming.HyphenationCharacterNoEllipsis;
                    break;

                case InfragisticsTextTrimming.HyphenationWord:
                    trimming = Infragis.TextTrimming.HyphenationWord;
                    break;

                case InfragisticsTextTrimming.HyphenationWordNoEllipsis:
                    trimming = Infragis.TextTrimming.HyphenationWordNoEllipsis;
                    break;

                case InfragisticsTextTrimming.None:
                    trimming = Infragis.TextTrimming.None;
                    break;

                case InfragisticsTextTrimming.Path:
                    trimming = Infragis.TextTrimming.Path;
                    break;

                case InfragisticsTextTrimming.Word:
                    trimming = Infragis.TextTrimming.Word;
                    break;

                case InfragisticsTextTrimming.WordWrapping:
                    trimming = Infragis.TextTrimming.WordWrapping;
                    break;

                // Unlisted values give Default, which lets the library choose how to trim.
                default:
                    trimming = Infragis.TextTrimming.Default;
                    break;
            }

            return trimming;
        }


        /// <summary>
        /// The five placements of the header checkbox map by name: Bottom, Center, Left, Right and
        /// Top.
        /// </summary>
        public static UltraGrid.HeaderCheckBoxAlignment ToHeaderCheckBoxAlignment(this InfragisticsHeaderCheckBoxAlignment value)
        {
            UltraGrid.HeaderCheckBoxAlignment alignment;

            switch (value)
            {
                case InfragisticsHeaderCheckBoxAlignment.Bottom:
                    alignment = UltraGrid.HeaderCheckBoxAlignment.Bottom;
                    break;

                case InfragisticsHeaderCheckBoxAlignment.Center:
                    alignment = UltraGrid.HeaderCheckBoxAlignment.Center;
                    break;

                case InfragisticsHeaderCheckBoxAlignment.Left:
                    alignment = UltraGrid.HeaderCheckBoxAlignment.Left;
                    break;

                case InfragisticsHeaderCheckBoxAlignment.Right:
                    alignment = UltraGrid.HeaderCheckBoxAlignment.Right;
                    break;

                case InfragisticsHeaderCheckBoxAlignment.Top:
                    alignment = UltraGrid.HeaderCheckBoxAlignment.Top;
                    break;

                // Any other value, such as an undefined number, becomes Default.
                default:
                    alignment = UltraGrid.HeaderCheckBoxAlignment.Default;
                    break;
            }

            return alignment;
        }


        /// <summary>
        /// Always, Never and WhenUsingCheckEditor map directly. The last one makes visibility
        /// depend on whether the column uses a checkbox editor.
        /// </summary>
        public static UltraGrid.HeaderCheckBoxVisibility ToHeaderCheckBoxVisibility(this InfragisticsHeaderCheckBoxVisibility value)
        {
            UltraGrid.HeaderCheckBoxVisibility visibility;

            switch (value)
            {
                case InfragisticsHeaderCheckBoxVisibility.Always:
                    visibility = UltraGrid.HeaderCheckBoxVisibility.Always;
                    break;

                case InfragisticsHeaderCheckBoxVisibility.Never:
                    visibility = UltraGrid.HeaderCheckBoxVisibility.Never;
                    break;

                case InfragisticsHeaderCheckBoxVisibility.WhenUsingCheckEditor:
                    visibility = UltraGrid.HeaderCheckBoxVisibility.WhenUsingCheckEditor;
                    break;

                // Anything else falls back to Default rather than forcing the box to be shown or
                // hidden.
                default:
                    visibility = UltraGrid.HeaderCheckBoxVisibility.Default;
                    break;
            }

            return visibility;
        }


        /// <summary>
        /// Band, None and RowsCollection map directly and set how far a header checkbox's state
        /// reaches across rows.
        /// </summary>
        public static UltraGrid.HeaderCheckBoxSynchronization ToHeaderCheckBoxSynchronization(this InfragisticsHeaderCheckBoxSynchronization value)
        {
            UltraGrid.HeaderCheckBoxSynchronization synchronization;

            switch (value)
            {
                case InfragisticsHeaderCheckBoxSynchronization.Band:
                    synchronization = UltraGrid.HeaderCheckBoxSynchronization.Band;
                    break;

                case InfragisticsHeaderCheckBoxSynchronization.None:
                    synchronization = UltraGrid.HeaderCheckBoxSynchronization.None;
                    break;

                case InfragisticsHeaderCheckBoxSynchronization.RowsCollection:
                    synchronization = UltraGrid.HeaderCheckBoxSynchronization.RowsCollection;
                    break;

                // Unlisted values become Default, so the grid's own synchronization rule applies.
                default:
                    synchronization = UltraGrid.HeaderCheckBoxSynchronization.Default;
                    break;
            }

            return synchronization;
        }
        #endregion

    }
}
