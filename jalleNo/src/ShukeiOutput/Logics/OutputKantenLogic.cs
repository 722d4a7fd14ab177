/*
 * Builds the column layouts and the data tables for a grid of student scores by unit, viewpoint
 * and term, plus a one-row footer of class averages. The layout methods (AddDataColumnLeft/Right
 * and their B footer counterparts) emit AddGridColumnSetting lists whose ColumnName strings must
 * match the DataTable columns made by CreateTokutenForGridDataWithNenkan and
 * CreateHeikinForGridData. SetScaleOfGrid fills the shared gridScaleData, which every layout
 * method reads, so it has to run first. Data flows from unit rows into weighted per-viewpoint unit
 * lists and weighted allocation totals, which then drive both the header captions and the
 * per-student cells. Failures in the data methods are logged and rethrown as ApplicationException
 * with the original as inner exception.
 */
using jalleNo.Common.Logics;
using zaltaZo.Base.Extensions;
using zaltaZo.Common.Misc;
using zaltaZo.Common.Utils;
using zaltaZo.Data.Constants;
using zaltaZo.Data.Entities;
using zaltaZo.Data.Enums;
using zaltaZo.Data.Models;
using zaltaZo.ShukeiOutput.Logics;
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Linq;

namespace jalleNo.ShukeiOutput.Logics
{
    /// <summary>
    /// The methods share two pieces of state: the gridScaleData sizes set by SetScaleOfGrid and the
    /// gakuki term list filtered by GetGakkiDataWithNenkan. Column names built here and in the
    /// DataTable builders follow one pattern, prefix + term code + two-digit viewpoint code + unit
    /// code, for example TOKUTEN_2_03_15, so the two sides stay in step only while both use the
    /// same loops and ordering.
    /// </summary>
    public class OutputKantenLogic : jalleNo.Common.Logics.BaseLogic, IOutputKantenLogic
    {
        /// <summary>
        /// Replaces gridScaleData with a fresh instance on every call, so a change of
        /// IsLargeFontMode takes effect only once this runs again and the column lists are rebuilt
        /// from the new sizes.
        /// </summary>
        public override void SetScaleOfGrid(CurrentSettingValues setting)
        {
            gridScaleData = new GridScaleData();
            // The value 1 is only the preferred label width of the multi-column header cells
            // (viewpoint, term, unit name and overall score heads), which take their span from
            // SpanXY instead.
            gridScaleData.DUMMY_WIDTH = gridScaleData.DUMMY_HEIGHT = 1;
            // Each size is picked by IsLargeFontMode. For example, the name column is 180 wide in
            // large-font mode and 120 otherwise, and the default row height is 30 against 25.
            gridScaleData.SYUSSEKIBANGO_WIDTH = setting.AppRecodeData.IsLargeFontMode ? 45 : 30;
            gridScaleData.JIDO_NAME_WIDTH = setting.AppRecodeData.IsLargeFontMode ? 180 : 120;
            gridScaleData.DEFAULT_WIDTH = setting.AppRecodeData.IsLargeFontMode ? 45 : 32;
            gridScaleData.DEFAULT_HEIGHT = setting.AppRecodeData.IsLargeFontMode ? 30 : 25;
            // NARROW_HEIGHT is the one size that stays the same in both font modes.
            gridScaleData.NARROW_HEIGHT = 21;
            gridScaleData.FONT_SIZE_JIDO_NAME = setting.AppRecodeData.IsLargeFontMode ? 14f : 9f;
            gridScaleData.FONT_SIZE_SYUKKETU_BANGO = setting.AppRecodeData.IsLargeFontMode ? 14f : 9f;
            gridScaleData.FONT_SIZE_CAPTION = setting.AppRecodeData.IsLargeFontMode ? 14f : 9f;
            gridScaleData.FONT_SIZE_CAPTION_SMALL = setting.AppRecodeData.IsLargeFontMode ? 12f : 8f;
            gridScaleData.FONT_SIZE_SCORE = setting.AppRecodeData.IsLargeFontMode ? 16f : 11f;
        }

        /// <summary>
        /// グリッド左側のデータ列を追加
        /// </summary>
        /// <param name="setting"></param>
        /// <returns></returns>
        public List<AddGridColumnSetting> AddDataColumnLeft(CurrentSettingValues setting)
        {
            // Lays out the fixed left block from the top down. The viewpoint head is on row 0, an
            // optional term head follows, then the unit-name head, and last the student number and
            // name on one row. Non-visual data columns come after that. startY moves down one row
            // per head, so the number/name row is row 2 for a single term and row 3 in NENKAN
            // mode.
            List<AddGridColumnSetting> addDataColumnList = new List<AddGridColumnSetting>();
            var startX = 0;
            var startY = 0;

            // Spans two columns so that it sits over both the number column and the name column,
            // which are the only two visible columns in this block.
            addDataColumnList.Add(new AddGridColumnSetting()
            {
                ColumnName = "HEAD_KANTEN",
                HeaderCaption = "観点",
                OriginXY = new int[] { startX, startY },
                SpanXY = new int[] { 2, 1 },
                PreferredLabelSizeWH = new Size(gridScaleData.DUMMY_WIDTH, gridScaleData.DEFAULT_HEIGHT),
                LabelPosition = InfragisticsLabelPosition.LabelOnly,
                HeaderTextHAlign = InfragisticsHAlign.Center,
                TextHAlign = InfragisticsHAlign.Center,
                HeaderBackColor = Color.LightCyan,

                HeaderFontSize = gridScaleData.FONT_SIZE_CAPTION
            });

            // The term head row is added only in NENKAN mode, where the right grid also has a row
            // of term heads. In that mode every later row shifts down by one.
            if (setting.GakkiCd == (int)GAKKI_TYPE.NENKAN)
            {
                ++startY;
                addDataColumnList.Add(new AddGridColumnSetting()
                {
                    ColumnName = "HEAD_GAKKI",
                    HeaderCaption = "学期",
                    OriginXY = new int[] { startX, startY },
                    SpanXY = new int[] { 2, 1 },
                    PreferredLabelSizeWH = new Size(gridScaleData.DUMMY_WIDTH, gridScaleData.DEFAULT_HEIGHT),
                    LabelPosition = InfragisticsLabelPosition.LabelOnly,
                    HeaderTextHAlign = InfragisticsHAlign.Center,
                    TextHAlign = InfragisticsHAlign.Center,
                    HeaderBackColor = Color.LightCyan,

                    HeaderFontSize = gridScaleData.FONT_SIZE_CAPTION
                });
            }

            ++startY;
            // Six times the default height gives this row room for the rotated unit names that the
            // right grid shows at the same level.
            addDataColumnList.Add(new AddGridColumnSetting()
            {
                ColumnName = "HEAD_TANGEN",
                HeaderCaption = "単元名",
                OriginXY = new int[] { startX, startY },
                SpanXY = new int[] { 2, 1 },
                PreferredLabelSizeWH = new Size(gridScaleData.DUMMY_WIDTH, gridScaleData.DEFAULT_HEIGHT * 6),
                PreferredCellSizeWH = new Size(gridScaleData.DUMMY_WIDTH, gridScaleData.DEFAULT_HEIGHT * 6),
                LabelPosition = InfragisticsLabelPosition.LabelOnly,
                HeaderTextHAlign = InfragisticsHAlign.Center,
                TextHAlign = InfragisticsHAlign.Center,
                HeaderBackColor = Color.LightCyan,

                HeaderFontSize = gridScaleData.FONT_SIZE_CAPTION
            });

            ++startY;
            // Read-only and shaded. Together with JIDO_NAME, it is the only column that shows
            // per-student cells in this block.
            addDataColumnList.Add(new AddGridColumnSetting()
            {
                ColumnName = "SYUSSEKI_BANGO",
                HeaderCaption = "番号",
                OriginXY = new int[] { startX, startY },
                SpanXY = new int[] { 1, 1 },
                PreferredLabelSizeWH = new Size(gridScaleData.SYUSSEKIBANGO_WIDTH, gridScaleData.DEFAULT_HEIGHT),
                PreferredCellSizeWH = new Size(gridScaleData.SYUSSEKIBANGO_WIDTH, gridScaleData.DEFAULT_HEIGHT),

                LabelPosition = InfragisticsLabelPosition.Default,
                HeaderTextHAlign = InfragisticsHAlign.Center,
                TextHAlign = InfragisticsHAlign.Center,
                HeaderBackColor = Color.LightCyan,
                BackColor = Color.LightYellow,

                IsReadOnly = true,

                HeaderFontSize = gridScaleData.FONT_SIZE_CAPTION,
                CellFontSize = gridScaleData.FONT_SIZE_SYUKKETU_BANGO
            });

            // Moves one column right so the name sits beside the number on the same row.
            ++startX;
            addDataColumnList.Add(new AddGridColumnSetting()
            {
                ColumnName = "JIDO_NAME",
                HeaderCaption = "名前／単元配点",
                OriginXY = new int[] { startX, startY },
                SpanXY = new int[] { 1, 1 },
                PreferredLabelSizeWH = new Size(gridScaleData.JIDO_NAME_WIDTH, gridScaleData.DEFAULT_HEIGHT),
                PreferredCellSizeWH = new Size(gridScaleData.JIDO_NAME_WIDTH, gridScaleData.DEFAULT_HEIGHT),

                LabelPosition = InfragisticsLabelPosition.Default,
                HeaderTextHAlign = InfragisticsHAlign.Center,
                TextHAlign = InfragisticsHAlign.Left,
                HeaderBackColor = Color.LightCyan,
                BackColor = Color.LightYellow,

                IsReadOnly = true,

                HeaderFontSize = gridScaleData.FONT_SIZE_CAPTION,
                CellFontSize = gridScaleData.FONT_SIZE_JIDO_NAME
            });

            // These InnerFlg columns have no origin, span or size. They carry per-row identity and
            // sort values along with the grid data without taking a place in the layout.
            addDataColumnList.Add(new AddGridColumnSetting()
            {
                ColumnName = "CLASS_ID",
                HeaderCaption = string.Empty,
                InnerFlg = true
            });
            addDataColumnList.Add(new AddGridColumnSetting()
            {
                ColumnName = "CLASS_CD",
                HeaderCaption = string.Empty,
                InnerFlg = true
            });
            addDataColumnList.Add(new AddGridColumnSetting()
            {
                ColumnName = "JIDO_CD",
                HeaderCaption = string.Empty,
                InnerFlg = true
            });
            addDataColumnList.Add(new AddGridColumnSetting()
            {
                ColumnName = "JIDO_NAME_KANA",
                HeaderCaption = string.Empty,
                InnerFlg = true
            });
            addDataColumnList.Add(new AddGridColumnSetting()
            {
                ColumnName = "SEIBETU",
                HeaderCaption = string.Empty,
                InnerFlg = true
            });
            addDataColumnList.Add(new AddGridColumnSetting()
            {
                ColumnName = "TENSYUTU",
                HeaderCaption = string.Empty,
                InnerFlg = true
            });
            addDataColumnList.Add(new AddGridColumnSetting()
            {
                ColumnName = "SENTAKU_FLG",
                HeaderCaption = string.Empty,
                InnerFlg = true
            });
            addDataColumnList.Add(new AddGridColumnSetting()
            {
                ColumnName = "SEISEKI_ORDER",
                HeaderCaption = string.Empty,
                InnerFlg = true
            });

            return addDataColumnList;
        }

        /// <summary>
        /// Builds the left footer row that goes under the student block: a blank cell and the
        /// class-average caption. It uses the same widths as the number and name columns of
        /// AddDataColumnLeft so that the footer lines up with them.
        /// </summary>
        public List<AddGridColumnSetting> AddDataColumnLeftB()
        {
            List<AddGridColumnSetting> addDataColumnList = new List<AddGridColumnSetting>();
            var startX = 0;
            var startY = 0;

            // Blank label with the number column's width, keeping the caption cell that follows
            // aligned with the name column.
            addDataColumnList.Add(new AddGridColumnSetting()
            {
                ColumnName = "FOOTER_DUMMY",
                HeaderCaption = string.Empty,
                OriginXY = new int[] { startX, startY },
                SpanXY = new int[] { 1, 1 },
                PreferredLabelSizeWH = new Size(gridScaleData.SYUSSEKIBANGO_WIDTH, gridScaleData.DEFAULT_HEIGHT),

                LabelPosition = InfragisticsLabelPosition.LabelOnly,
                HeaderTextHAlign = InfragisticsHAlign.Center,
                TextHAlign = InfragisticsHAlign.Right,
                HeaderBackColor = Color.LightCyan,

                HeaderFontSize = gridScaleData.FONT_SIZE_CAPTION
            });

            ++startX;
            // One column to the right, under the name column. It carries the class-average caption
            // and has the name column's width.
            addDataColumnList.Add(new AddGridColumnSetting()
            {
                ColumnName = "FOOTER_HEIKIN",
                HeaderCaption = "学級平均",
                OriginXY = new int[] { startX, startY },
                SpanXY = new int[] { 1, 1 },
                PreferredLabelSizeWH = new Size(gridScaleData.JIDO_NAME_WIDTH, gridScaleData.DEFAULT_HEIGHT),

                LabelPosition = InfragisticsLabelPosition.LabelOnly,
                HeaderTextHAlign = InfragisticsHAlign.Center,
                HeaderBackColor = Color.LightCyan,

                HeaderFontSize = gridScaleData.FONT_SIZE_CAPTION
            });

            return addDataColumnList;
        }

        /// <summary>
        /// グリッド右側のデータ列を追加
        /// </summary>
        /// <param name="setting"></param>
        /// <returns></returns>
        public List<AddGridColumnSetting> AddDataColumnRight(List<KantenHasTangenEachOfKantenData> kantenHasTangenEachOfKantenData,
            List<TangenData> haitenGokeiData, CurrentSettingValues setting)
        {
            // Lays out the right grid in two blocks. First comes the overall score block, three
            // columns per term: score, achievement and judgement. Then each viewpoint follows in
            // ORDERNO order, with its unit columns and its total, achievement and judgement
            // columns. startX grows by one per visible column, and startY is the header row inside
            // the current block.
            List<AddGridColumnSetting> addDataColumnList = new List<AddGridColumnSetting>();

            // In NENKAN mode this holds every term of the selected term system, otherwise only the
            // selected term. Its count sets how wide the overall block and the NENKAN viewpoint
            // heads are.
            var gakkiDataList = GetGakkiDataWithNenkan(setting).ToList();
            var gakkiCount = gakkiDataList.Count;
            var startX = 0;
            var startY = 0;
            // gokei is shared across the term and viewpoint loops and is reset before each
            // allocation header, so a term without a total row shows 0.
            var gokei = 0;
            // isTotatudoDisplay also needs TestOtherCd to be 1. With any other test type,
            // viewpoints of HYOKA_TYPE 1 are hidden even when DispKanitai is YES.
            bool isKantenGokeiDisplay = (setting.DispKantenGokei == BOOL_YES_NO.YES);
            bool isTotatudoDisplay = (setting.DispKanitai == BOOL_YES_NO.YES && setting.TestOtherCd == 1);
            // Score cells hold numbers in TOKUTEN mode and are right-aligned; in any other mode
            // they hold marks and are centred.
            var aligntType = ((setting.DispModeType == DISP_MODE.TOKUTEN) ? InfragisticsHAlign.Right : InfragisticsHAlign.Center);

            // Spans three columns per term. For example, three terms in NENKAN mode give 9
            // columns, and a single selected term gives 3.
            addDataColumnList.Add(new AddGridColumnSetting()
            {
                ColumnName = "HEAD_SO_TOKUTEN",
                HeaderCaption = "総得点",
                OriginXY = new int[] { startX, startY },
                SpanXY = new int[] { 3 * gakkiCount, 1 },
                PreferredLabelSizeWH = new Size(gridScaleData.DUMMY_WIDTH, gridScaleData.DEFAULT_HEIGHT),
                LabelPosition = InfragisticsLabelPosition.LabelOnly,
                HeaderTextHAlign = InfragisticsHAlign.Center,
                TextHAlign = InfragisticsHAlign.Center,
                HeaderBackColor = Color.LightCyan,

                HeaderFontSize = gridScaleData.FONT_SIZE_CAPTION
            });

            // Each term adds three columns (score, achievement, judgement), and each column stacks
            // up to three rows: a caption, the allocation total and the data cell.
            foreach (var gakki in gakkiDataList.ToList())
            {
                // Every term block starts one row below the overall head. In NENKAN mode the term
                // head takes that row and pushes the three columns down by one more.
                startY = 1;
                var gakkiCd = gakki.GAKKI_CD.ToString();
                gokei = 0;
                var haitenGokeiTangen = haitenGokeiData.FirstOrDefault(q => q.GAKKI_CD == gakki.GAKKI_CD);
                if (haitenGokeiTangen != null)
                {
                    // HAITEN_GOKEI is read by reflection and unboxed straight to int, so it must
                    // hold an int value. It becomes the caption under the score head.
                    gokei = (int)ObjectExtensions.GetPropertyValue(haitenGokeiTangen, "HAITEN_GOKEI");
                }

                //───────────────────────────────
                //学期ヘッダー
                if (setting.GakkiCd == (int)GAKKI_TYPE.NENKAN)
                {
                    // Names the term over its three columns. It exists only in NENKAN mode, where
                    // more than one term is shown side by side.
                    addDataColumnList.Add(new AddGridColumnSetting()
                    {
                        ColumnName = "HEAD_SOTOKUTEN_GAKKI_" + gakkiCd,
                        HeaderCaption = gakki.GAKKI_NAME ?? string.Empty,
                        OriginXY = new int[] { startX, startY },
                        SpanXY = new int[] { 3, 1 },
                        PreferredLabelSizeWH = new Size(gridScaleData.DUMMY_WIDTH, gridScaleData.DEFAULT_HEIGHT),
                        LabelPosition = InfragisticsLabelPosition.LabelOnly,
                        HeaderTextHAlign = InfragisticsHAlign.Center,
                        TextHAlign = InfragisticsHAlign.Center,
                        HeaderBackColor = Color.LightCyan,

                        HeaderFontSize = gridScaleData.FONT_SIZE_CAPTION
                    });
                    ++startY;
                }

                addDataColumnList.Add(new AddGridColumnSetting()
                {
                    ColumnName = "HEAD_SOGO_GOKEI_" + gakkiCd,
                    HeaderCaption = "得点",
                    OriginXY = new int[] { startX, startY },
                    SpanXY = new int[] { 1, 1 },
                    PreferredLabelSizeWH = new Size((int)(gridScaleData.DEFAULT_WIDTH * 1.2f), gridScaleData.DEFAULT_HEIGHT * 6),
                    LabelPosition = InfragisticsLabelPosition.LabelOnly,
                    TextOrientation = InfragisticsTextOrientationInfo.HorizontalNegative90Degrees,
                    HeaderTextHAlign = InfragisticsHAlign.Center,
                    TextHAlign = InfragisticsHAlign.Center,
                    HeaderBackColor = Color.LightCyan,

                    HeaderFontSize = gridScaleData.FONT_SIZE_CAPTION
                });

                // The header row just under the score caption shows the term's weighted allocation
                // total, for example "100". It stays at 0 when haitenGokeiData has no entry for
                // the term.
                addDataColumnList.Add(new AddGridColumnSetting()
                {
                    ColumnName = "HEAD_SOGO_TOKUTEN_" + gakkiCd,
                    HeaderCaption = gokei.ToString(),
                    OriginXY = new int[] { startX, startY + 1 },
                    SpanXY = new int[] { 1, 1 },
                    PreferredLabelSizeWH = new Size((int)(gridScaleData.DEFAULT_WIDTH * 1.2f), gridScaleData.DEFAULT_HEIGHT),
                    LabelPosition = InfragisticsLabelPosition.LabelOnly,
                    HeaderTextHAlign = InfragisticsHAlign.Center,

                    HeaderBackColor = Color.LightCyan,

                    HeaderFontSize = gridScaleData.FONT_SIZE_CAPTION
                });

                // Data cell two rows below the caption, bound to the SOGO_GOKEI_ column that
                // CreateTokutenForGridDataWithNenkan fills with the term total.
                addDataColumnList.Add(new AddGridColumnSetting()
                {
                    ColumnName = "SOGO_GOKEI_" + gakkiCd,
                    HeaderCaption = string.Empty,
                    OriginXY = new int[] { startX, startY + 2 },
                    SpanXY = new int[] { 1, 1 },
                    PreferredCellSizeWH = new Size((int)(gridScaleData.DEFAULT_WIDTH * 1.2f), gridScaleData.DEFAULT_HEIGHT),
                    LabelPosition = InfragisticsLabelPosition.None,
                    TextHAlign = InfragisticsHAlign.Right,
                    BackColor = Color.LightGray,

                    IsReadOnly = true,
                    CellFontName = "ＭＳ ゴシック",
                    CellMultiLine = InfragisticsDefaultableBoolean.False,
                    CellFontSize = gridScaleData.FONT_SIZE_SCORE
                });
                ++startX;

                //───────────────────────────────
                //総到達度
                addDataColumnList.Add(new AddGridColumnSetting()
                {
                    ColumnName = "HEAD_SOGO_TOTATU_" + gakkiCd,
                    HeaderCaption = "到達度%",
                    OriginXY = new int[] { startX, startY },
                    SpanXY = new int[] { 1, 2 },
                    PreferredLabelSizeWH = new Size(gridScaleData.DEFAULT_WIDTH, gridScaleData.DEFAULT_HEIGHT * 6),
                    LabelPosition = InfragisticsLabelPosition.LabelOnly,
                    TextOrientation = InfragisticsTextOrientationInfo.HorizontalNegative90Degrees,
                    HeaderTextHAlign = InfragisticsHAlign.Center,
                    TextHAlign = InfragisticsHAlign.Center,
                    HeaderBackColor = Color.LightCyan,

                    HeaderFontSize = gridScaleData.FONT_SIZE_CAPTION
                });
                addDataColumnList.Add(new AddGridColumnSetting()
                {
                    ColumnName = "SOGO_TOTATU_" + gakkiCd,
                    HeaderCaption = string.Empty,
                    OriginXY = new int[] { startX, startY + 2 },
                    SpanXY = new int[] { 1, 1 },
                    PreferredCellSizeWH = new Size(gridScaleData.DEFAULT_WIDTH, gridScaleData.DEFAULT_HEIGHT),
                    LabelPosition = InfragisticsLabelPosition.None,
                    TextHAlign = InfragisticsHAlign.Right,
                    BackColor = Color.LightGray,

                    IsReadOnly = true,
                    CellFontName = "ＭＳ ゴシック",
                    CellFontSize = gridScaleData.FONT_SIZE_SCORE
                });
                ++startX;

                //───────────────────────────────
                //総合判定
                //───────────────────────────────
                addDataColumnList.Add(new AddGridColumnSetting()
                {
                    ColumnName = "HAED_SOGO_HANTEI_" + gakkiCd,
                    HeaderCaption = "判定",
                    OriginXY = new int[] { startX, startY },
                    SpanXY = new int[] { 1, 2 },
                    PreferredLabelSizeWH = new Size(gridScaleData.DEFAULT_WIDTH, gridScaleData.DEFAULT_HEIGHT * 6),
                    LabelPosition = InfragisticsLabelPosition.LabelOnly,
                    TextOrientation = InfragisticsTextOrientationInfo.HorizontalNegative90Degrees,
                    HeaderTextHAlign = InfragisticsHAlign.Center,
                    TextHAlign = InfragisticsHAlign.Center,
                    HeaderBackColor = Color.LightCyan,

                    HeaderFontSize = gridScaleData.FONT_SIZE_CAPTION
                });

                // Bound to SOGO_HANTEI_, which holds the letter derived from the term's
                // achievement rate.
                addDataColumnList.Add(new AddGridColumnSetting()
                {
                    ColumnName = "SOGO_HANTEI_" + gakkiCd,
                    HeaderCaption = string.Empty,
                    OriginXY = new int[] { startX, startY + 2 },
                    SpanXY = new int[] { 1, 1 },
                    PreferredCellSizeWH = new Size(gridScaleData.DEFAULT_WIDTH, gridScaleData.DEFAULT_HEIGHT),
                    LabelPosition = InfragisticsLabelPosition.None,
                    TextHAlign = InfragisticsHAlign.Center,

                    BackColor = Color.LightGray,

                    IsReadOnly = true,
                    CellFontName = "ＭＳ ゴシック",
                    CellFontSize = gridScaleData.FONT_SIZE_SCORE
                });
                ++startX;
            }

            // Viewpoints are laid out by ORDERNO. Each one gets a head row at row 0, then per term
            // its unit columns (single-term mode only) and its summary columns.
            foreach (var kanten in kantenHasTangenEachOfKantenData.OrderBy(o => o.ORDERNO).ToList())
            {
                //観点の合計・判定表示可否
                var dispFlg = KantenIdHelper.ShouldShowKanten(kanten, setting);

                startY = 0;
                // HYOKA_TYPE 0 viewpoints carry three summary columns per term (total,
                // achievement, judgement). All other types carry only judgement.
                var span = ((kanten.HYOKA_TYPE == 0) ? 3 : 1);
                // For a single term the head spans the unit columns plus the summary columns. For
                // example, four units on a HYOKA_TYPE 0 viewpoint give 4 + 3 = 7 columns.
                var colspan = kanten.TangenEachOfKantenData.Count + span;
                var kantenCd = kanten.KANTEN_CD.ToString("00");
                // Only HYOKA_TYPE 1 can turn this off, and only when the achievement display is
                // off. Every other type keeps its columns visible as far as this flag goes.
                var writeInnerLine = ((kanten.HYOKA_TYPE == 1 && !isTotatudoDisplay) ? false : true);
                var dispHanntei = (setting.DispShukeiHantei == BOOL_YES_NO.YES);
                var dispTotatu = (setting.DispShukeiToutatudo == BOOL_YES_NO.YES);

                // NENKAN mode shows no unit columns, so the head spans only the summary columns of
                // every term. For example, three terms give 9 columns for HYOKA_TYPE 0 and 3 for
                // the others.
                if (setting.GakkiCd == (int)GAKKI_TYPE.NENKAN)
                {
                    colspan = gakkiCount;
                    if (kanten.HYOKA_TYPE == 0)
                    {
                        colspan *= 3;
                    }
                }

                // InnerFlg, the flag the layout-less data columns also carry, is set here when the
                // viewpoint is hidden or writeInnerLine is false.
                addDataColumnList.Add(new AddGridColumnSetting()
                {
                    InnerFlg = ((writeInnerLine && dispFlg) ? false : true),
                    ColumnName = "HEAD_KANTEN_" + kantenCd,
                    HeaderCaption = kanten.KANTEN_NAME ?? string.Empty,
                    OriginXY = new int[] { startX, startY },
                    SpanXY = new int[] { colspan, 1 },
                    PreferredLabelSizeWH = new Size(gridScaleData.DUMMY_WIDTH, gridScaleData.DEFAULT_HEIGHT),
                    LabelPosition = InfragisticsLabelPosition.LabelOnly,
                    HeaderTextHAlign = InfragisticsHAlign.Center,
                    TextHAlign = InfragisticsHAlign.Center,
                    HeaderBackColor = Color.LightCyan,

                    HeaderFontSize = gridScaleData.FONT_SIZE_CAPTION
                });

                foreach (var gakki in gakkiDataList.ToList())
                {
                    var gakkiCd = gakki.GAKKI_CD.ToString();
                    span = (kanten.HYOKA_TYPE == 0) ? 3 : 1;

                    // In NENKAN mode each term gets its own head inside the viewpoint, spanning
                    // that term's 3 or 1 summary columns, and the summary rows below it start one
                    // row lower.
                    if (setting.GakkiCd == (int)GAKKI_TYPE.NENKAN)
                    {
                        //年間観点の中に学期ごとの情報を表示
                        startY = 1;
                        addDataColumnList.Add(new AddGridColumnSetting()
                        {
                            InnerFlg = ((writeInnerLine && dispFlg) ? false : true),
                            ColumnName = "HEAD_KANTEN_GAKKI_" + gakkiCd + "_" + kantenCd,
                            HeaderCaption = gakki.GAKKI_NAME ?? string.Empty,
                            OriginXY = new int[] { startX, startY },
                            SpanXY = new int[] { span, 1 },
                            PreferredLabelSizeWH = new Size(gridScaleData.DUMMY_WIDTH, gridScaleData.DEFAULT_HEIGHT),
                            LabelPosition = InfragisticsLabelPosition.LabelOnly,
                            HeaderTextHAlign = InfragisticsHAlign.Center,

                            IsReadOnly = true,
                            CellFontName = "ＭＳ ゴシック",

                            HeaderFontSize = gridScaleData.FONT_SIZE_CAPTION
                        });
                    }

                    // Unit columns are built only for a single selected term, matching the unit
                    // columns that CreateTokutenForGridDataWithNenkan adds to the data table.
                    if (setting.GakkiCd != (int)GAKKI_TYPE.NENKAN)
                    {
                        //単元得点リスト
                        foreach (var tangen in kanten.TangenEachOfKantenData.OrderBy(o => o.ORDERNO).ToList())
                        {
                            var tangenCd = tangen.TANGEN_CD;
                            // Viewpoints other than HYOKA_TYPE 0 have no allocation row, so the
                            // unit head grows to two rows and the data cell stays level with its
                            // neighbours.
                            var rowSpan = (kanten.HYOKA_TYPE == 0) ? 1 : 2;
                            gokei += tangen.KANTEN_OMOMI_HAITEN;

                            // Hidden column that holds the unformatted score.
                            // CreateHeikinForGridData averages it even when the visible TOKUTEN
                            // cell shows a mark.
                            addDataColumnList.Add(new AddGridColumnSetting()
                            {
                                ColumnName = "RAW_TOKUTEN_" + gakkiCd + "_" + kantenCd + "_" + tangenCd,
                                HeaderCaption = string.Empty,
                                InnerFlg = true
                            });

                            // The unit name is cut to its first 9 characters and line breaks
                            // become spaces. The header is then drawn rotated on a single line.
                            addDataColumnList.Add(new AddGridColumnSetting()
                            {
                                InnerFlg = ((writeInnerLine && dispFlg) ? false : true),
                                ColumnName = "HEAD_TANGEN_" + gakkiCd + "_" + kantenCd + "_" + tangenCd,
                                HeaderCaption = zaltaZo.Common.Extensions.StringExtensions.Left(tangen.TANGEN_NAME, 9).Replace('\n', ' ') ?? string.Empty,
                                OriginXY = new int[] { startX, startY + 1 },
                                SpanXY = new int[] { 1, rowSpan },
                                PreferredLabelSizeWH = new Size(gridScaleData.DEFAULT_WIDTH, gridScaleData.DEFAULT_HEIGHT * 6),
                                LabelPosition = InfragisticsLabelPosition.LabelOnly,
                                TextOrientation = InfragisticsTextOrientationInfo.HorizontalNegative90Degrees,
                                HeaderTextHAlign = InfragisticsHAlign.Center,
                                HeaderTextVAlign = InfragisticsVAlign.Top,
                                TextHAlign = InfragisticsHAlign.Left,
                                TextVAlign = InfragisticsVAlign.Top,
                                HeaderBackColor = Color.LightCyan,

                                HeaderFontSize = gridScaleData.FONT_SIZE_CAPTION_SMALL,
                                HeaderMultiLine = InfragisticsDefaultableBoolean.False
                            });

                            // Allocation caption row, only for HYOKA_TYPE 0. It shows the weighted
                            // allocation of this unit for this viewpoint. Its flag leaves out
                            // writeInnerLine, which is true for HYOKA_TYPE 0 anyway.
                            if (kanten.HYOKA_TYPE == 0)
                            {
                                addDataColumnList.Add(new AddGridColumnSetting()
                                {
                                    InnerFlg = !dispFlg,
                                    ColumnName = "HAITEN_" + gakkiCd + "_" + kantenCd + "_" + tangenCd,
                                    HeaderCaption = tangen.KANTEN_OMOMI_HAITEN.ToString() ?? string.Empty,
                                    OriginXY = new int[] { startX, startY + 2 },
                                    SpanXY = new int[] { 1, 1 },
                                    PreferredLabelSizeWH = new Size(gridScaleData.DEFAULT_WIDTH, gridScaleData.DEFAULT_HEIGHT),
                                    LabelPosition = InfragisticsLabelPosition.LabelOnly,
                                    HeaderTextHAlign = InfragisticsHAlign.Center,
                                    TextHAlign = InfragisticsHAlign.Center,
                                    HeaderBackColor = Color.LightCyan,

                                    HeaderFontSize = gridScaleData.FONT_SIZE_CAPTION
                                });
                            }

                            // Data cell three rows below the viewpoint head, bound to the TOKUTEN_
                            // column. It holds either the score or a mark, depending on
                            // DispModeType.
                            addDataColumnList.Add(new AddGridColumnSetting()
                            {
                                InnerFlg = ((writeInnerLine && dispFlg) ? false : true),
                                ColumnName = "TOKUTEN_" + gakkiCd + "_" + kantenCd + "_" + tangenCd,
                                HeaderCaption = string.Empty,
                                OriginXY = new int[] { startX, startY + 3 },
                                SpanXY = new int[] { 1, 1 },
                                PreferredCellSizeWH = new Size(gridScaleData.DEFAULT_WIDTH, gridScaleData.DEFAULT_HEIGHT),
                                LabelPosition = InfragisticsLabelPosition.None,
                                TextHAlign = (kanten.HYOKA_TYPE == 0) ? aligntType : InfragisticsHAlign.Center,

                                IsReadOnly = true,
                                CellFontName = "ＭＳ ゴシック",
                                CellFontSize = gridScaleData.FONT_SIZE_SCORE
                            });
                            ++startX;
                        }
                    }

                    // The summary columns start one row below the unit heads, so their caption,
                    // allocation and data rows line up with the unit columns' rows.
                    ++startY;
                    if (kanten.HYOKA_TYPE == 0)
                    {
                        // gokei is reset and then set to this viewpoint's slot of the term
                        // allocation totals. HaitenList is indexed by KANTEN_CD, and its Value is
                        // read without a null check.
                        gokei = 0;
                        var gakkiHaiten = haitenGokeiData.FirstOrDefault(q => q.GAKKI_CD == gakki.GAKKI_CD);
                        if (gakkiHaiten != null)
                        {
                            gokei = gakkiHaiten.HaitenList[kanten.KANTEN_CD].Value;
                        }

                        // Hidden raw total. CreateHeikinForGridData averages it and
                        // AddDataColumnRightB shows it in the footer.
                        addDataColumnList.Add(new AddGridColumnSetting()
                        {
                            ColumnName = "RAW_KANTEN_GOKEI_" + gakkiCd + "_" + kantenCd,
                            HeaderCaption = string.Empty,
                            InnerFlg = true
                        });

                        // The viewpoint's total columns show only when DispKantenGokei is YES and
                        // the viewpoint is shown. writeInnerLine is left out because these columns
                        // exist only for HYOKA_TYPE 0.
                        addDataColumnList.Add(new AddGridColumnSetting()
                        {
                            InnerFlg = ((isKantenGokeiDisplay && dispFlg) ? false : true),
                            ColumnName = "HEAD_KANTEN_GOKEI_" + gakkiCd + "_" + kantenCd,
                            HeaderCaption = "合計",
                            OriginXY = new int[] { startX, startY },
                            SpanXY = new int[] { 1, 1 },
                            PreferredLabelSizeWH = new Size((int)(gridScaleData.DEFAULT_WIDTH * 1.2f), gridScaleData.DEFAULT_HEIGHT * 6),
                            LabelPosition = InfragisticsLabelPosition.LabelOnly,
                            TextOrientation = InfragisticsTextOrientationInfo.HorizontalNegative90Degrees,
                            HeaderTextHAlign = InfragisticsHAlign.Center,
                            TextHAlign = InfragisticsHAlign.Center,
                            HeaderBackColor = Color.LightCyan,

                            HeaderFontSize = gridScaleData.FONT_SIZE_CAPTION
                        });

                        addDataColumnList.Add(new AddGridColumnSetting()
                        {
                            InnerFlg = ((isKantenGokeiDisplay && dispFlg) ? false : true),
                            ColumnName = "HEAD_HAITEN_GOKEI_" + gakkiCd + "_" + kantenCd,
                            HeaderCaption = gokei.ToString() ?? string.Empty,
                            OriginXY = new int[] { startX, startY + 1 },
                            SpanXY = new int[] { 1, 1 },
                            PreferredLabelSizeWH = new Size((int)(gridScaleData.DEFAULT_WIDTH * 1.2f), gridScaleData.DEFAULT_HEIGHT),
                            LabelPosition = InfragisticsLabelPosition.LabelOnly,
                            HeaderTextHAlign = InfragisticsHAlign.Center,
                            TextHAlign = InfragisticsHAlign.Center,
                            HeaderBackColor = Color.LightCyan,

                            HeaderFontSize = gridScaleData.FONT_SIZE_CAPTION
                        });

                        // Data cell bound to KANTEN_GOKEI_. It holds the total score in TOKUTEN
                        // mode or a letter in TOTATUDO mode, so it shares the score alignment.
                        addDataColumnList.Add(new AddGridColumnSetting()
                        {
                            InnerFlg = ((isKantenGokeiDisplay && dispFlg) ? false : true),
                            ColumnName = "KANTEN_GOKEI_" + gakkiCd + "_" + kantenCd,
                            HeaderCaption = string.Empty,
                            OriginXY = new int[] { startX, startY + 2 },
                            SpanXY = new int[] { 1, 1 },
                            PreferredCellSizeWH = new Size((int)(gridScaleData.DEFAULT_WIDTH * 1.2f), gridScaleData.DEFAULT_HEIGHT),
                            LabelPosition = InfragisticsLabelPosition.None,
                            TextHAlign = aligntType,
                            BackColor = Color.LightGray,

                            IsReadOnly = true,
                            CellFontName = "ＭＳ ゴシック",
                            CellFontSize = gridScaleData.FONT_SIZE_SCORE
                        });
                        ++startX;

                        // Rotated caption spanning two rows, since the achievement column has no
                        // allocation row. It shows only when DispShukeiToutatudo is YES as well.
                        addDataColumnList.Add(new AddGridColumnSetting()
                        {
                            InnerFlg = ((writeInnerLine && dispFlg && dispTotatu) ? false : true),
                            ColumnName = "HEAD_KANTEN_TOTATU_" + gakkiCd + "_" + kantenCd,
                            HeaderCaption = "到達度%",
                            OriginXY = new int[] { startX, startY },
                            SpanXY = new int[] { 1, 2 },
                            PreferredLabelSizeWH = new Size(gridScaleData.DEFAULT_WIDTH, gridScaleData.DEFAULT_HEIGHT * 7),
                            LabelPosition = InfragisticsLabelPosition.LabelOnly,
                            TextOrientation = InfragisticsTextOrientationInfo.HorizontalNegative90Degrees,
                            HeaderTextHAlign = InfragisticsHAlign.Center,
                            TextHAlign = InfragisticsHAlign.Center,
                            HeaderBackColor = Color.LightCyan,

                            HeaderFontSize = gridScaleData.FONT_SIZE_CAPTION
                        });

                        addDataColumnList.Add(new AddGridColumnSetting()
                        {
                            InnerFlg = ((writeInnerLine && dispFlg && dispTotatu) ? false : true),
                            ColumnName = "KANTEN_TOTATU_" + gakkiCd + "_" + kantenCd,
                            HeaderCaption = string.Empty,
                            OriginXY = new int[] { startX, startY + 2 },
                            SpanXY = new int[] { 1, 1 },
                            PreferredCellSizeWH = new Size(gridScaleData.DEFAULT_WIDTH, gridScaleData.DEFAULT_HEIGHT),
                            LabelPosition = InfragisticsLabelPosition.None,
                            TextHAlign = InfragisticsHAlign.Right,
                            BackColor = Color.LightGray,

                            IsReadOnly = true,
                            CellFontName = "ＭＳ ゴシック",
                            CellFontSize = gridScaleData.FONT_SIZE_SCORE
                        });
                        ++startX;
                    }

                    // Every viewpoint type gets this judgement column, after its total and
                    // achievement columns where those exist. It shows only when DispShukeiHantei
                    // is YES.
                    addDataColumnList.Add(new AddGridColumnSetting()
                    {
                        InnerFlg = ((writeInnerLine && dispFlg && dispHanntei) ? false : true),
                        ColumnName = "HAED_KANTEN_HANTEI_" + gakkiCd + "_" + kantenCd,
                        HeaderCaption = "判定",
                        OriginXY = new int[] { startX, startY },
                        SpanXY = new int[] { 1, 2 },
                        PreferredLabelSizeWH = new Size(gridScaleData.DEFAULT_WIDTH, gridScaleData.DEFAULT_HEIGHT * 7),
                        LabelPosition = InfragisticsLabelPosition.LabelOnly,
                        TextOrientation = InfragisticsTextOrientationInfo.HorizontalNegative90Degrees,
                        HeaderTextHAlign = InfragisticsHAlign.Center,
                        TextHAlign = InfragisticsHAlign.Center,
                        HeaderBackColor = Color.LightCyan,

                        HeaderFontSize = gridScaleData.FONT_SIZE_CAPTION
                    });

                    addDataColumnList.Add(new AddGridColumnSetting()
                    {
                        InnerFlg = ((writeInnerLine && dispFlg && dispHanntei) ? false : true),
                        ColumnName = "KANTEN_HANTEI_" + gakkiCd + "_" + kantenCd,
                        HeaderCaption = string.Empty,
                        OriginXY = new int[] { startX, startY + 2 },
                        SpanXY = new int[] { 1, 1 },
                        PreferredCellSizeWH = new Size(gridScaleData.DEFAULT_WIDTH, gridScaleData.DEFAULT_HEIGHT),
                        LabelPosition = InfragisticsLabelPosition.None,
                        TextHAlign = InfragisticsHAlign.Center,
                        BackColor = Color.LightGray,

                        IsReadOnly = true,
                        CellFontName = "ＭＳ ゴシック",
                        CellFontSize = gridScaleData.FONT_SIZE_SCORE
                    });
                    ++startX;
                }
            }

            // Trailing hidden columns carry row identity, the sort key and the subject code with
            // the right grid's rows.
            addDataColumnList.Add(new AddGridColumnSetting()
            {
                ColumnName = "CLASS_ID",
                HeaderCaption = string.Empty,
                InnerFlg = true
            });
            addDataColumnList.Add(new AddGridColumnSetting()
            {
                ColumnName = "SEISEKI_ORDER",
                HeaderCaption = string.Empty,
                InnerFlg = true
            });
            addDataColumnList.Add(new AddGridColumnSetting()
            {
                ColumnName = "JIDO_CD",
                HeaderCaption = string.Empty,
                InnerFlg = true
            });
            addDataColumnList.Add(new AddGridColumnSetting()
            {
                ColumnName = "JIDO_NAME",
                HeaderCaption = string.Empty,
                InnerFlg = true
            });
            addDataColumnList.Add(new AddGridColumnSetting()
            {
                ColumnName = "SYUSSEKI_BANGO",
                HeaderCaption = string.Empty,
                InnerFlg = true
            });
            addDataColumnList.Add(new AddGridColumnSetting()
            {
                ColumnName = "KYOKA_CD",
                HeaderCaption = string.Empty,
                InnerFlg = true
            });

            return addDataColumnList;
        }

        /// <summary>
        /// Builds the right footer row in the same column order as AddDataColumnRight: three
        /// columns per term, then per viewpoint its units and its summary columns. Each caption is
        /// the class average that GetHeikinDataTableValue reads from the single-row table of
        /// CreateHeikinForGridData. Everything sits on row 0.
        /// </summary>
        public List<AddGridColumnSetting> AddDataColumnRightB(List<KantenHasTangenEachOfKantenData> kantenHasTangenEachOfKantenData,
            DataTable heikinTokutenDataTable, CurrentSettingValues setting)
        {
            List<AddGridColumnSetting> addDataColumnList = new List<AddGridColumnSetting>();

            var gakkiDataList = GetGakkiDataWithNenkan(setting).ToList();
            var startX = 0;
            var startY = 0;
            bool isKantenGokeiDisplay = (setting.DispKantenGokei == BOOL_YES_NO.YES);
            bool isTotatudoDisplay = (setting.DispKanitai == BOOL_YES_NO.YES && setting.TestOtherCd == 1);

            foreach (var gakki in gakkiDataList.ToList())
            {
                var gakkiCd = gakki.GAKKI_CD.ToString();

                // The footer column names carry a HEIKIN_ or FOOTER_ prefix. The value is looked
                // up under the data column name without that prefix, for example SOGO_GOKEI_2 for
                // HEIKIN_SOGO_GOKEI_2.
                addDataColumnList.Add(new AddGridColumnSetting()
                {
                    ColumnName = "HEIKIN_SOGO_GOKEI_" + gakkiCd,
                    HeaderCaption = GetHeikinDataTableValue(heikinTokutenDataTable, "SOGO_GOKEI_" + gakkiCd),
                    OriginXY = new int[] { startX, startY },
                    SpanXY = new int[] { 1, 1 },
                    PreferredLabelSizeWH = new Size((int)(gridScaleData.DEFAULT_WIDTH * 1.2f), gridScaleData.DEFAULT_HEIGHT),
                    LabelPosition = InfragisticsLabelPosition.LabelOnly,
                    HeaderTextHAlign = InfragisticsHAlign.Right,
                    HeaderBackColor = Color.LightCyan,

                    HeaderFontSize = gridScaleData.FONT_SIZE_CAPTION
                });
                //総合到達度
                ++startX;
                addDataColumnList.Add(new AddGridColumnSetting()
                {
                    ColumnName = "HEIKIN_SOGO_TOTATU_" + gakkiCd,
                    HeaderCaption = GetHeikinDataTableValue(heikinTokutenDataTable, "SOGO_TOTATU_" + gakkiCd),
                    OriginXY = new int[] { startX, startY },
                    SpanXY = new int[] { 1, 1 },
                    PreferredLabelSizeWH = new Size(gridScaleData.DEFAULT_WIDTH, gridScaleData.DEFAULT_HEIGHT),
                    LabelPosition = InfragisticsLabelPosition.LabelOnly,
                    HeaderTextHAlign = InfragisticsHAlign.Right,
                    HeaderBackColor = Color.LightCyan,

                    HeaderFontSize = gridScaleData.FONT_SIZE_CAPTION
                });

                //総合判定
                ++startX;
                // The judgement footer cell stays empty because no average is computed for letter
                // columns.
                addDataColumnList.Add(new AddGridColumnSetting()
                {
                    ColumnName = "FOOTER_SOGO_HANTEI_" + gakkiCd,
                    HeaderCaption = string.Empty,
                    OriginXY = new int[] { startX, startY },
                    SpanXY = new int[] { 1, 1 },
                    PreferredLabelSizeWH = new Size(gridScaleData.DEFAULT_WIDTH, gridScaleData.DEFAULT_HEIGHT),
                    LabelPosition = InfragisticsLabelPosition.LabelOnly,
                    HeaderTextHAlign = InfragisticsHAlign.Center,
                    HeaderBackColor = Color.LightCyan,

                    HeaderFontSize = gridScaleData.FONT_SIZE_CAPTION
                });
                ++startX;
            }

            //観点リスト
            foreach (var kanten in kantenHasTangenEachOfKantenData.OrderBy(o => o.ORDERNO).ToList())
            {
                // Uses the same visibility rule as AddDataColumnRight, so a viewpoint hidden in
                // the header also has hidden footer cells.
                var dispFlg = KantenIdHelper.ShouldShowKanten(kanten, setting);

                startY = 0;
                var kantenCd = kanten.KANTEN_CD.ToString("00");
                var writeInnerLine = ((kanten.HYOKA_TYPE == 1 && !isTotatudoDisplay) ? false : true);
                var dispHanntei = (setting.DispShukeiHantei == BOOL_YES_NO.YES);
                var dispTotatu = (setting.DispShukeiToutatudo == BOOL_YES_NO.YES);

                foreach (var gakki in gakkiDataList.ToList())
                {
                    var gakkiCd = gakki.GAKKI_CD.ToString();

                    // Unit footers exist only outside NENKAN mode, one per unit in ORDERNO order,
                    // matching the unit columns above them.
                    if (setting.GakkiCd != (int)GAKKI_TYPE.NENKAN)
                    {
                        //単元得点リスト
                        foreach (var tangen in kanten.TangenEachOfKantenData.OrderBy(o => o.ORDERNO).ToList())
                        {
                            var tangenCd = tangen.TANGEN_CD;

                            addDataColumnList.Add(new AddGridColumnSetting()
                            {
                                InnerFlg = ((writeInnerLine && dispFlg) ? false : true),
                                ColumnName = "RAW_TOKUTEN_" + gakkiCd + "_" + kantenCd + "_" + tangenCd,
                                HeaderCaption = GetHeikinDataTableValue(heikinTokutenDataTable, "RAW_TOKUTEN_" + gakkiCd + "_" + kantenCd + "_" + tangenCd),

                                OriginXY = new int[] { startX, startY },
                                SpanXY = new int[] { 1, 1 },
                                PreferredLabelSizeWH = new Size(gridScaleData.DEFAULT_WIDTH, gridScaleData.DEFAULT_HEIGHT),
                                LabelPosition = InfragisticsLabelPosition.LabelOnly,
                                HeaderTextHAlign = InfragisticsHAlign.Right,
                                HeaderTextVAlign = InfragisticsVAlign.Middle,
                                HeaderBackColor = Color.LightCyan,

                                HeaderFontSize = gridScaleData.FONT_SIZE_CAPTION
                            });
                            ++startX;
                        }
                    }

                    if (kanten.HYOKA_TYPE == 0)
                    {
                        // The added writeInnerLine is true for HYOKA_TYPE 0, so the visibility
                        // matches the header's total columns.
                        addDataColumnList.Add(new AddGridColumnSetting()
                        {
                            InnerFlg = ((writeInnerLine && dispFlg && isKantenGokeiDisplay) ? false : true),
                            ColumnName = "RAW_KANTEN_GOKEI_" + gakkiCd + "_" + kantenCd,
                            HeaderCaption = GetHeikinDataTableValue(heikinTokutenDataTable, "RAW_KANTEN_GOKEI_" + gakkiCd + "_" + kantenCd),

                            OriginXY = new int[] { startX, startY },
                            SpanXY = new int[] { 1, 1 },
                            PreferredLabelSizeWH = new Size((int)(gridScaleData.DEFAULT_WIDTH * 1.2f), gridScaleData.DEFAULT_HEIGHT),
                            LabelPosition = InfragisticsLabelPosition.LabelOnly,
                            HeaderTextHAlign = InfragisticsHAlign.Right,
                            HeaderTextVAlign = InfragisticsVAlign.Middle,
                            HeaderBackColor = Color.LightCyan,

                            HeaderFontSize = gridScaleData.FONT_SIZE_CAPTION
                        });
                        ++startX;

                        // Reads the KANTEN_TOTATU_ average, the only TOTATU column family besides
                        // SOGO_TOTATU_ that CreateHeikinForGridData averages.
                        addDataColumnList.Add(new AddGridColumnSetting()
                        {
                            InnerFlg = ((writeInnerLine && dispFlg && dispTotatu) ? false : true),
                            ColumnName = "HEIKIN_KANTEN_TOTATU_" + gakkiCd + "_" + kantenCd,
                            HeaderCaption = GetHeikinDataTableValue(heikinTokutenDataTable, "KANTEN_TOTATU_" + gakkiCd + "_" + kantenCd),

                            OriginXY = new int[] { startX, startY },
                            SpanXY = new int[] { 1, 1 },
                            PreferredLabelSizeWH = new Size(gridScaleData.DEFAULT_WIDTH, gridScaleData.DEFAULT_HEIGHT),
                            LabelPosition = InfragisticsLabelPosition.LabelOnly,
                            HeaderTextHAlign = InfragisticsHAlign.Right,
                            HeaderTextVAlign = InfragisticsVAlign.Middle,
                            HeaderBackColor = Color.LightCyan,

                            HeaderFontSize = gridScaleData.FONT_SIZE_CAPTION
                        });
                        ++startX;
                    }

                    // No value is looked up here, so the judgement footer always shows a blank
                    // caption.
                    addDataColumnList.Add(new AddGridColumnSetting()
                    {
                        InnerFlg = ((writeInnerLine && dispFlg && dispHanntei) ? false : true),
                        ColumnName = "HEIKIN_KANTEN_HANTEI_" + gakkiCd + "_" + kantenCd,
                        HeaderCaption = string.Empty,
                        OriginXY = new int[] { startX, startY },
                        SpanXY = new int[] { 1, 1 },
                        PreferredLabelSizeWH = new Size(gridScaleData.DEFAULT_WIDTH, gridScaleData.DEFAULT_HEIGHT),
                        LabelPosition = InfragisticsLabelPosition.LabelOnly,
                        HeaderTextHAlign = InfragisticsHAlign.Center,
                        HeaderTextVAlign = InfragisticsVAlign.Middle,
                        HeaderBackColor = Color.LightCyan,

                        HeaderFontSize = gridScaleData.FONT_SIZE_CAPTION
                    });
                    ++startX;
                }
            }

            return addDataColumnList;
        }

        /// <summary>
        /// 年間スイッチに合わせた学期データ
        /// </summary>
        /// <param name="setting"></param>
        /// <returns></returns>
        public List<GakkiData> GetGakkiDataWithNenkan(CurrentSettingValues setting)
        {
            // In NENKAN mode the term filter passes every term; otherwise only terms whose
            // GAKKI_CD equals the selected code. Either way the term system must match GakkiseiCd.
            // For example, a system with three terms gives 3 entries in NENKAN mode and 1 when
            // term 2 is selected.
            return gakuki.Where(q => (setting.GakkiCd == (int)GAKKI_TYPE.NENKAN || q.GAKKI_CD == setting.GakkiCd) && q.GAKKI_TYPE_CD == setting.GakkiseiCd).ToList();
        }
        /// <summary>
        /// 児童得点の配点計算後得点を取得
        /// </summary>
        /// <param name="tokutenData"></param>
        /// <param name="tangenData"></param>
        /// <param name="jidoData"></param>
        /// <param name="setting"></param>
        /// <returns></returns>
        public List<JidoTokutenData> GetJidoTokutenOfOmomiData(List<TOKUTEN_DAT> tokutenData,
            List<TangenData> tangenData, List<JidoData> jidoData, CurrentSettingValues setting)
        {
            // Wraps _GetJidoTokutenOfOmomi for a list of TOKUTEN_DAT rows. Any exception is logged
            // and rethrown as ApplicationException with the original as inner exception.
            List<JidoTokutenData> jidoTokutenData = new List<JidoTokutenData>();
            try
            {
                jidoTokutenData = _GetJidoTokutenOfOmomi(tokutenData, tangenData, jidoData, setting);
            }
            catch (Exception ex)
            {
                LoggerWrap.Error(ex.Message, ex.StackTrace);
                throw new ApplicationException("得点の取得処理に失敗しました。", ex);
            }

            return jidoTokutenData;
        }

        /// <summary>
        /// 児童得点の配点計算後得点を取得
        /// </summary>
        /// <param name="dc"></param>
        /// <param name="tangenData"></param>
        /// <param name="jidoData"></param>
        /// <param name="setting"></param>
        /// <returns></returns>
        public List<JidoTokutenData> GetJidoTokutenOfOmomiData(ShukeiDataContext dc,
            List<TangenData> tangenData, List<JidoData> jidoData, CurrentSettingValues setting)
        {
            // The same wrapper, but the scores come from a ShukeiDataContext instead of a
            // preloaded list.
            List<JidoTokutenData> jidoTokutenData = new List<JidoTokutenData>();
            try
            {
                jidoTokutenData = _GetJidoTokutenOfOmomi(dc, tangenData, jidoData, setting);
            }
            catch (Exception ex)
            {
                LoggerWrap.Error(ex.Message, ex.StackTrace);
                throw new ApplicationException("得点の取得処理に失敗しました。", ex);
            }
            return jidoTokutenData;
        }

        /// <summary>
        /// 単元の配点計算後配点合計を取得（学期ごと）
        /// </summary>
        /// <param name="tangenData"></param>
        /// <returns></returns>
        public List<TangenData> GetHaitenGokeiEachOfGakki(List<TangenData> tangenData, CurrentSettingValues setting)
        {
            //教科単位で算出
            List<TangenData> subData = new List<TangenData>();
            List<TangenData> result = new List<TangenData>();

            try
            {
                // Keeps the selected subject's units with IS_SYUKEI 1. A TestOtherCd of 9 lets
                // every test type through; any other value must match TEST_OTHER_CD. No term
                // filter is applied, so every term gets a total.
                List<TangenData> tgData = tangenData.Where(q => q.KYOKA_CD == setting.KyokaCd && q.IS_SYUKEI == 1
                                        && (setting.TestOtherCd == 9 || q.TEST_OTHER_CD == setting.TestOtherCd)).ToList();
                foreach (var td in tgData)
                {
                    var tangen = new TangenData();

                    tangen.GAKKI_CD = td.GAKKI_CD;
                    tangen.KYOKA_CD = td.KYOKA_CD;

                    // Each unit's per-viewpoint allocations and its overall total are weighted by
                    // OMOMI first, so the sums below add weighted values. OMOMI must be non-null,
                    // or Value throws.
                    tangen.HaitenList = PutWeightToList(td.HaitenList, td.OMOMI.Value);
                    tangen.HAITEN_GOKEI = GetValidValueOfOmomi(td.HAITEN_GOKEI, td.HAITEN_GOKEI, td.OMOMI.Value, true);

                    subData.Add(tangen);
                }

                // Groups by subject and term and sums viewpoint slots 1 to 8 into a zero-based
                // list. Sum over int? skips nulls and gives 0 for a slot with no values. For
                // example, allocations of 20, null and 30 give 50, and three nulls give 0.
                var gokei = subData.ToList().GroupBy
                    (tangen => new { tangen.KYOKA_CD, tangen.GAKKI_CD }).Select(gp => new
                    {
                        gp.Key.GAKKI_CD,
                        SumHaitenList = new List<int?>
                        {
                            gp.Sum(p => p.HaitenList[1]) ,
                            gp.Sum(p => p.HaitenList[2]) ,
                            gp.Sum(p => p.HaitenList[3]) ,
                            gp.Sum(p => p.HaitenList[4]) ,
                            gp.Sum(p => p.HaitenList[5]) ,
                            gp.Sum(p => p.HaitenList[6]) ,
                            gp.Sum(p => p.HaitenList[7]) ,
                            gp.Sum(p => p.HaitenList[8])
                        },
                        HAITEN_GOKEI = gp.Sum(p => p.HAITEN_GOKEI)
                    });

                foreach (var g in gokei.ToList())
                {
                    var tangen = new TangenData();
                    tangen.GAKKI_CD = g.GAKKI_CD;

                    // Copies the zero-based sums back by key, so the keys of a new TangenData's
                    // HaitenList must run from 1 to 8, key k taking SumHaitenList[k - 1].
                    foreach (var list in tangen.HaitenList.Keys.ToList())
                    {
                        tangen.HaitenList[list] = g.SumHaitenList[list - 1];
                    }

                    tangen.HAITEN_GOKEI = g.HAITEN_GOKEI;

                    result.Add(tangen);
                }

                // In NENKAN mode, adds one more entry that sums every term's units. Since tgData
                // holds one subject, this grouping yields at most one entry.
                if (setting.GakkiCd == (int)GAKKI_TYPE.NENKAN)
                {
                    var gokeiNenkan = subData.ToList().GroupBy(tangen => new { tangen.KYOKA_CD }).Select(gp => new
                    {
                        gp.Key.KYOKA_CD,
                        SumHaitenList = new List<int?>
                        {
                            gp.Sum(p => p.HaitenList[1]) ,
                            gp.Sum(p => p.HaitenList[2]) ,
                            gp.Sum(p => p.HaitenList[3]) ,
                            gp.Sum(p => p.HaitenList[4]) ,
                            gp.Sum(p => p.HaitenList[5]) ,
                            gp.Sum(p => p.HaitenList[6]) ,
                            gp.Sum(p => p.HaitenList[7]) ,
                            gp.Sum(p => p.HaitenList[8])
                        },
                        HAITEN_GOKEI = gp.Sum(p => p.HAITEN_GOKEI)
                    });

                    foreach (var g in gokeiNenkan.ToList())
                    {
                        var tangen = new TangenData();
                        // The yearly entry is stored under GAKKI_CD 9. Readers that look up totals
                        // by a term's GAKKI_CD find it only when that code is 9.
                        tangen.GAKKI_CD = 9;

                        foreach (var list in tangen.HaitenList.Keys.ToList())
                        {
                            tangen.HaitenList[list] = g.SumHaitenList[list - 1];
                        }

                        tangen.HAITEN_GOKEI = g.HAITEN_GOKEI;

                        result.Add(tangen);
                    }
                }
            }
            catch (Exception ex)
            {
                LoggerWrap.Error(ex.Message, ex.StackTrace);
                throw new ApplicationException("得点の取得処理に失敗しました。", ex);
            }

            return result;
        }
        /// <summary>
        /// 観点リストを取得
        /// </summary>
        /// <param name="tangenData"></param>
        /// <returns></returns>
        public List<KantenHasTangenEachOfKantenData> GetKantenHasTangenEachOfKantenData(List<TangenData> tangenData, List<KantenData> kantenData, CurrentSettingValues setting)
        {
            // Returns one entry per viewpoint of the selected subject, in YOROKU_ORDERNO order.
            // Each entry lists the units that allocate points to it. The attitude viewpoint
            // instead lists every unit, with placeholder values.
            List<KantenHasTangenEachOfKantenData> kantenHasTangenEachOfKantenData = new List<KantenHasTangenEachOfKantenData>();
            try
            {
                var kanten = kantenData.Where(q => q.KYOKA_CD == setting.KyokaCd).OrderBy(o => o.YOROKU_ORDERNO).ToList();
                foreach (var kantenOb in kanten)
                {
                    var kantenInfo = new KantenHasTangenEachOfKantenData();
                    kantenInfo.KANTEN_CD = kantenOb.KANTEN_CD;
                    // The display name goes through ChangeKantenName; KANTEN_SMALL_NAME is copied
                    // unchanged.
                    kantenInfo.KANTEN_NAME = KantenIdHelper.ChangeKantenName(kantenOb.KANTEN_NAME);
                    kantenInfo.KANTEN_SMALL_NAME = kantenOb.KANTEN_SMALL_NAME;
                    kantenInfo.HYOKA_TYPE = kantenOb.HYOKA_TYPE;
                    kantenInfo.BUNKATU = kantenOb.BUNKATU;
                    kantenInfo.ORDERNO = kantenOb.ORDERNO;
                    // An empty list is set up first, so a viewpoint with no matching units still
                    // has an entry and produces only summary columns in the layout.
                    kantenInfo.TangenEachOfKantenData = new List<TangenEachOfKantenData>();

                    kantenHasTangenEachOfKantenData.Add(kantenInfo);
                }

                //該当する学期、教科、単元に限定
                var tangens = tangenData.Where(q => q.GAKKI_CD == setting.GakkiCd && q.KYOKA_CD == setting.KyokaCd && q.IS_SYUKEI == 1
                    && (setting.TestOtherCd == 9 || q.TEST_OTHER_CD == setting.TestOtherCd));
                // Each matching unit adds one placeholder entry to the attitude viewpoint and one
                // weighted entry to each other viewpoint for which its HaitenList has a value.
                foreach (var item in tangens.ToList())
                {
                    var tangenData1 = new TangenEachOfKantenData();
                    tangenData1.TANGEN_CD = item.TANGEN_CD;
                    tangenData1.TANGEN_NAME = item.TANGEN_NAME;
                    tangenData1.TEST_OTHER_CD = item.TEST_OTHER_CD;

                    // -1 stands in for values the attitude viewpoint doesn't have.
                    // KANTEN_OMOMI_HAITEN_GOKEI starts at 1 and takes the weighted unit total once
                    // any other viewpoint has an allocation.
                    tangenData1.KANTEN_HAITEN = -1;
                    tangenData1.KANTEN_OMOMI_HAITEN = -1;
                    tangenData1.KANTEN_OMOMI_HAITEN_GOKEI = 1;
                    tangenData1.OMOMI = -1;
                    tangenData1.ORDERNO = item.ORDERNO.Value;

                    // Indexes by viewpoint code minus one, so the list built above must hold the
                    // viewpoint with code k at position k - 1. With fewer entries than the code,
                    // it throws ArgumentOutOfRangeException, which becomes ApplicationException.
                    kantenHasTangenEachOfKantenData[Constants.KantenCdAttitude - 1].TangenEachOfKantenData.Add(tangenData1);

                    foreach (var data in item.HaitenList.Where(x => x.Value.HasValue))
                    {
                        if (data.Key == Constants.KantenCdAttitude)
                        {   //態度の観点はスキップ
                            continue;
                        }
                        // A unit whose HAITEN_GOKEI is null adds nothing to the non-attitude
                        // viewpoints, though it is already listed under attitude.
                        if (ObjectExtensions.GetPropertyValue(item, "HAITEN_GOKEI") == null)
                        {   //配点合計がヌル
                            continue;
                        }

                        var hanten = (data.Value.HasValue) ? data.Value.Value : 0;
                        var gokei = Convert.ToInt32(ObjectExtensions.GetPropertyValue(item, "HAITEN_GOKEI"));

                        var tangenData2 = new TangenEachOfKantenData();

                        tangenData2.TANGEN_CD = item.TANGEN_CD;
                        tangenData2.TANGEN_NAME = item.TANGEN_NAME;
                        tangenData2.TEST_OTHER_CD = item.TEST_OTHER_CD;

                        tangenData2.KANTEN_HAITEN = hanten;
                        tangenData2.KANTEN_OMOMI_HAITEN = GetValueOfOmomi(hanten, item.OMOMI.Value);
                        // Each pass writes the same weighted unit total into the attitude entry.
                        // For example, a unit total of 50 with a weight that doubles it gives 100
                        // there.
                        tangenData1.KANTEN_OMOMI_HAITEN_GOKEI = GetValueOfOmomi(gokei, item.OMOMI.Value);
                        tangenData2.OMOMI = item.OMOMI.Value;
                        tangenData2.ORDERNO = item.ORDERNO.Value;

                        // The same key-minus-one indexing as for the attitude viewpoint: the
                        // allocation in slot 3 goes to the viewpoint at position 2.
                        kantenHasTangenEachOfKantenData[data.Key - 1].TangenEachOfKantenData.Add(tangenData2);
                    }
                }
            }
            catch (Exception ex)
            {
                LoggerWrap.Error(ex.Message, ex.StackTrace);
                throw new ApplicationException("得点の取得処理に失敗しました。", ex);
            }

            return kantenHasTangenEachOfKantenData;
        }
        /// <summary>
        /// 平均を除く集計結果得点入力のためのデータテーブルを作成
        /// </summary>
        /// <param name="data"></param>
        /// <param name="jidoKanitaiData"></param>
        /// <param name="jidoTokutenData"></param>
        /// <param name="jidoTotatudoData"></param>
        /// <param name="jidoData"></param>
        /// <param name="hyokaKijyunData"></param>
        /// <param name="setting"></param>
        /// <returns>グリッドデータ</returns>
        public DataTable CreateTokutenForGridDataWithNenkan(List<KantenHasTangenEachOfKantenData> data, List<JidoTokutenData> jidoKanitaiData,
            List<JidoTokutenData> jidoTokutenData, List<JidoTokutenData> jidoTotatudoData, List<JidoData> jidoData, List<HyokakijyunData> hyokaKijyunData, CurrentSettingValues setting)
        {
            // Builds one row per student, with columns named as in AddDataColumnRight. Column
            // creation first follows viewpoint order, then term order; the per-term overall
            // columns come after that. SEISEKI_ORDER last holds the sort key. Scores, marks,
            // totals and A/B/C judgements are filled per term and viewpoint, and the table is
            // sorted by total score when DispJidoOrder asks for it.
            DataTable result = new DataTable();
            try
            {
                List<JidoTokutenData> tokutenKanitaiData = new List<JidoTokutenData>();
                // Two criterion holders: kijyun_Soko is reused for each viewpoint and term, and
                // kijyun_jido for the overall judgement. Both fall back to A at 90 and B at 60
                // when no criterion row is found.
                Hyokakijyun kijyun_jido = new Hyokakijyun { DispKijyunA = "A", DispKijyunB = "B", DispKijyunC = "C" };
                Hyokakijyun kijyun_Soko = new Hyokakijyun { DispKijyunA = "A", DispKijyunB = "B", DispKijyunC = "C" };
                kijyun_Soko.ValueKijyunA = 90;
                kijyun_Soko.ValueKijyunB = 60;

                // Only cached rows with KANITAI_HYOKA_CD 99 are used. The join keeps rows of
                // listed students only, and a student with several rows contributes several
                // entries.
                var tokutenList = hanamaruCache.AppRecodeData.TokutenKanitaiData.Where(q => q.KANITAI_HYOKA_CD == 99);
                var tokutenOfJido = jidoData.ToList().Join(tokutenList.ToList(),
                    jido => jido.JIDO_CD, tokuten => tokuten.JIDO_CD, (
                        jido, tokuten) => new { tokuten, });
                foreach (var sch in tokutenOfJido.ToList())
                {
                    var dti = new JidoTokutenData();

                    dti.JidoData.JIDO_CD = sch.tokuten.JIDO_CD;
                    dti.TANGEN_CD = sch.tokuten.TANGEN_CD;
                    dti.HYOKA = sch.tokuten.HYOKA;
                    tokutenKanitaiData.Add(dti);
                }

                // Identity columns come first. JIDO_NAME_KANA and the other left-grid inner
                // columns are not created here.
                result.Columns.Add("CLASS_ID", typeof(int));
                result.Columns.Add("JIDO_CD", typeof(int));
                result.Columns.Add("SYUSSEKI_BANGO", typeof(int));
                result.Columns.Add("JIDO_NAME", typeof(string));

                // The same term filter as GetGakkiDataWithNenkan, so the columns created here
                // match the column settings built from that list.
                var gakkiDataList = gakuki.Where(q => (setting.GakkiCd == (int)GAKKI_TYPE.NENKAN || q.GAKKI_CD == setting.GakkiCd) && q.GAKKI_TYPE_CD == setting.GakkiseiCd).ToList();
                foreach (var kanten in data.ToList())
                {
                    var kantenCd = kanten.KANTEN_CD.ToString("00");

                    foreach (var gakki in gakkiDataList.ToList())
                    {
                        var gakkiCd = gakki.GAKKI_CD.ToString();

                        if (setting.GakkiCd != (int)GAKKI_TYPE.NENKAN)
                        {
                            //単元得点リスト
                            foreach (var tangen in kanten.TangenEachOfKantenData.ToList())
                            {
                                var tangenCd = tangen.TANGEN_CD;

                                // Each unit adds a display column and a raw column. A unit code
                                // repeated within one viewpoint would make Columns.Add throw
                                // DuplicateNameException, which surfaces as ApplicationException.
                                result.Columns.Add("TOKUTEN_" + gakkiCd + "_" + kantenCd + "_" + tangenCd, typeof(string));
                                result.Columns.Add("RAW_TOKUTEN_" + gakkiCd + "_" + kantenCd + "_" + tangenCd, typeof(string));
                            }
                        }

                        // Total, raw total and achievement columns exist only for HYOKA_TYPE 0
                        // viewpoints, as in the layout; every viewpoint gets a judgement column.
                        if (kanten.HYOKA_TYPE == 0)
                        {
                            result.Columns.Add("KANTEN_GOKEI_" + gakkiCd + "_" + kantenCd, typeof(string));
                            result.Columns.Add("RAW_KANTEN_GOKEI_" + gakkiCd + "_" + kantenCd, typeof(string));
                            result.Columns.Add("KANTEN_TOTATU_" + gakkiCd + "_" + kantenCd, typeof(string));
                        }

                        result.Columns.Add("KANTEN_HANTEI_" + gakkiCd + "_" + kantenCd, typeof(string));
                    }
                }

                foreach (var gakki in gakkiDataList.ToList())
                {
                    var gakkiCd = gakki.GAKKI_CD.ToString();

                    // Overall score, achievement and judgement per term. In NENKAN mode, one set
                    // for each term.
                    result.Columns.Add("SOGO_GOKEI_" + gakkiCd, typeof(string));
                    result.Columns.Add("SOGO_TOTATU_" + gakkiCd, typeof(string));
                    result.Columns.Add("SOGO_HANTEI_" + gakkiCd, typeof(string));
                }

                result.Columns.Add("SEISEKI_ORDER", typeof(int)).AllowDBNull = true;

                // A student with no scores still gets a row with identity values, and the unfilled
                // cells keep DBNull.
                foreach (var jido in jidoData.ToList())
                {
                    var row = result.NewRow();

                    row["CLASS_ID"] = jido.CLASS_ID;
                    row["SYUSSEKI_BANGO"] = jido.SYUSSEKI_BANGO;
                    row["JIDO_CD"] = jido.JIDO_CD;
                    row["JIDO_NAME"] = jido.JIDO_NAME;

                    var spanX = 0;
                    var spanY = 0;

                    foreach (var kanten in data.ToList())
                    {
                        var kantenCd = kanten.KANTEN_CD.ToString("00");

                        foreach (var gakki in gakkiDataList.ToList())
                        {
                            var gakkiCd = gakki.GAKKI_CD.ToString();

                            // Looks up the criterion for this term, subject and viewpoint. Without
                            // one, the thresholds fall back to 90 and 60, so no value carries over
                            // from the previous term or viewpoint.
                            var kijyanData = hyokaKijyunData.FirstOrDefault(q => q.GAKKI_CD == gakki.GAKKI_CD && q.KYOKA_CD == setting.KyokaCd && q.KANTEN_CD == kanten.KANTEN_CD);

                            if (kijyanData != null)
                            {
                                kijyun_Soko.ValueKijyunA = kijyanData.HYOKA_KIJYUN_A;
                                kijyun_Soko.ValueKijyunB = kijyanData.HYOKA_KIJYUN_B;
                            }
                            else
                            {
                                kijyun_Soko.ValueKijyunA = 90;
                                kijyun_Soko.ValueKijyunB = 60;
                            }

                            // Viewpoints other than HYOKA_TYPE 0 take their unit marks and their
                            // judgement from the kanitai data, not from scores.
                            if (kanten.HYOKA_TYPE != 0)
                            {
                                if (setting.GakkiCd != (int)GAKKI_TYPE.NENKAN)
                                {
                                    // Unit codes come from the attitude viewpoint's list, which
                                    // holds every unit. Each mark is written into the current
                                    // viewpoint's unit column of the same code.
                                    foreach (var tangen in data.FirstOrDefault(k => k.KANTEN_CD == Constants.KantenCdAttitude).TangenEachOfKantenData.ToList())
                                    {
                                        var tangenCd = tangen.TANGEN_CD;
                                        var tokutenKanitai = tokutenKanitaiData.FirstOrDefault(q => q.JidoData.JIDO_CD == jido.JIDO_CD && q.TANGEN_CD == tangen.TANGEN_CD);

                                        // HYOKA is read by reflection and turned into a display
                                        // mark by GetDisplayHyokaMark. A missing or null HYOKA
                                        // leaves the cell empty.
                                        if (tokutenKanitai != null && ObjectExtensions.GetPropertyValue(tokutenKanitai, "HYOKA") != null)
                                        {
                                            var value = Convert.ToInt32(ObjectExtensions.GetPropertyValue(tokutenKanitai, "HYOKA"));
                                            row["TOKUTEN_" + gakkiCd + "_" + kantenCd + "_" + tangenCd] = GetDisplayHyokaMark(value);
                                        }
                                    }
                                }

                                // Finds the student's kanitai record for this subject and term. A
                                // missing record or a null HYOKA_ABC gives an empty judgement
                                // instead of leaving DBNull.
                                var jidoKanitai = jidoKanitaiData.FirstOrDefault(q => q.KYOKA_CD == setting.KyokaCd
                                    && q.GAKKI_CD == gakki.GAKKI_CD && q.JidoData.JIDO_CD == jido.JIDO_CD);
                                var hanntei = string.Empty;

                                if (jidoKanitai != null)
                                {
                                    hanntei = jidoKanitai.HYOKA_ABC ?? string.Empty;
                                }

                                row["KANTEN_HANTEI_" + gakkiCd + "_" + kantenCd] = hanntei;
                            }
                        }

                        // This second pass over the terms runs after the threshold loop above. It
                        // sets kijyun_Soko again for the term being filled.
                        foreach (var gakki in gakkiDataList.ToList())
                        {
                            var gakkiCd = gakki.GAKKI_CD.ToString();
                            var kijyanData = hyokaKijyunData.FirstOrDefault(q => q.GAKKI_CD == gakki.GAKKI_CD && q.KYOKA_CD == setting.KyokaCd && q.KANTEN_CD == kanten.KANTEN_CD);

                            if (kijyanData != null)
                            {
                                kijyun_Soko.ValueKijyunA = kijyanData.HYOKA_KIJYUN_A;
                                kijyun_Soko.ValueKijyunB = kijyanData.HYOKA_KIJYUN_B;
                            }
                            else
                            {
                                kijyun_Soko.ValueKijyunA = 90;
                                kijyun_Soko.ValueKijyunB = 60;
                            }

                            if (setting.GakkiCd != (int)GAKKI_TYPE.NENKAN)
                            {
                                foreach (var tangen in kanten.TangenEachOfKantenData.ToList())
                                {
                                    var tangenCd = tangen.TANGEN_CD;
                                    // Scores are matched by student and unit only, not by term.
                                    // This is enough because unit columns are built only for a
                                    // single-term selection (GakkiCd != (int)GAKKI_TYPE.NENKAN).
                                    var jidoTokuten = jidoTokutenData.FirstOrDefault(q => q.JidoData.JIDO_CD == jido.JIDO_CD && q.TANGEN_CD == tangen.TANGEN_CD);

                                    if (jidoTokuten != null)
                                    {
                                        // Only units with a score for this viewpoint are filled; a
                                        // null score is handled in the else branch below.
                                        if (jidoTokuten.TokutenList[kanten.KANTEN_CD].HasValue)
                                        {
                                            var tokuten = jidoTokuten.TokutenList[kanten.KANTEN_CD].Value;
                                            var haiten = jidoTokuten.HaitenList[kanten.KANTEN_CD].Value;

                                            if (setting.KyokaCd == Constants.KyokaCdSociety
                                            || setting.KyokaCd == Constants.KyokaCdForeignLanguage)
                                            {
                                                if (kanten.KANTEN_CD != Constants.KantenCdKnowledgeAndSkill_1 && kanten.KANTEN_CD != Constants.KantenCdKnowledgeAndSkill_2)
                                                {
                                                    spanY += tokuten;
                                                    spanX += haiten;
                                                }
                                            }
                                            else if (setting.KyokaCd == Constants.KyokaCdJapanese)
                                            {
                                                if ((kanten.BUNKATU == BunkatuCd.KnowledgeAndSkillTotal) || (kanten.BUNKATU == BunkatuCd.ThinkingTotal))
                                                {
                                                    spanY += tokuten;
                                                    spanX += haiten;
                                                }
                                            }
                                            else
                                            {
                                                spanY += tokuten;
                                                spanX += haiten;
                                            }

                                            // In TOTATUDO mode the cell shows a letter from the
                                            // achievement rate of score against the unit's
                                            // weighted allocation, graded with this term's
                                            // viewpoint criterion; otherwise it shows the plain
                                            // score.
                                            if (setting.DispModeType == DISP_MODE.TOTATUDO)
                                            {
                                                row["TOKUTEN_" + gakkiCd + "_" + kantenCd + "_" + tangenCd] = GetHanteiABC(GetTotatudo(tangen.KANTEN_OMOMI_HAITEN, tokuten), kijyun_Soko);
                                            }
                                            else
                                            {
                                                row["TOKUTEN_" + gakkiCd + "_" + kantenCd + "_" + tangenCd] = tokuten.ToString();
                                            }

                                            // The raw column keeps the numeric score in both
                                            // modes, so averages stay numeric even when the
                                            // visible cell holds a letter.
                                            row["RAW_TOKUTEN_" + gakkiCd + "_" + kantenCd + "_" + tangenCd] = tokuten.ToString();
                                        }
                                        else
                                        {
                                            //得点がヌル
                                            if ((jidoTokuten.SYUKKETU == 1) && (kanten.HYOKA_TYPE == 0))
                                            {
                                                // A null score with SYUKKETU 1 on a HYOKA_TYPE 0
                                                // viewpoint shows the KESSEKI_KIGO mark. In every
                                                // other null case the cell stays empty.
                                                row["TOKUTEN_" + gakkiCd + "_" + kantenCd + "_" + tangenCd] = Constants.KESSEKI_KIGO;
                                            }
                                        }
                                    }
                                }
                            }

                            //観点で入力がないケースを考慮して観点別の得点(合計点)を取得
                            var jidoTotatudo = jidoTotatudoData.FirstOrDefault(q => q.KYOKA_CD == setting.KyokaCd 
                                && q.GAKKI_CD == gakki.GAKKI_CD && q.JidoData.JIDO_CD == jido.JIDO_CD);
                            // Both the total and the rate must be present. A student with a total
                            // but no rate keeps empty summary cells.
                            if (jidoTotatudo != null)
                            {
                                if (jidoTotatudo.TokutenList[kanten.KANTEN_CD].HasValue)
                                {
                                    var tokutenGokei = jidoTotatudo.TokutenList[kanten.KANTEN_CD];
                                    var tokutenGokeiRaw = jidoTotatudo.TotatudoList[kanten.KANTEN_CD];

                                    if (tokutenGokei.HasValue && tokutenGokeiRaw.HasValue)
                                    {
                                        if (setting.DispModeType == DISP_MODE.TOTATUDO)
                                        {
                                            // TOTATUDO mode grades the rate with the viewpoint
                                            // criterion; TOKUTEN mode shows the total. The raw
                                            // copy keeps the total either way.
                                            row["KANTEN_GOKEI_" + gakkiCd + "_" + kantenCd] = GetHanteiABC(tokutenGokeiRaw.Value, kijyun_Soko);
                                        }
                                        else
                                        {
                                            row["KANTEN_GOKEI_" + gakkiCd + "_" + kantenCd] = tokutenGokei.ToString();
                                        }

                                        row["RAW_KANTEN_GOKEI_" + gakkiCd + "_" + kantenCd] = tokutenGokei.ToString();

                                        row["KANTEN_TOTATU_" + gakkiCd + "_" + kantenCd] = tokutenGokeiRaw.ToString();
                                        // The judgement comes from the rate and overwrites any
                                        // kanitai judgement written earlier for the same cell. For
                                        // example, with A at 90 and B at 60, a rate of 75 grades
                                        // as B, assuming GetHanteiABC uses the thresholds as lower
                                        // bounds.
                                        row["KANTEN_HANTEI_" + gakkiCd + "_" + kantenCd] = GetHanteiABC(tokutenGokeiRaw.Value, kijyun_Soko);
                                    }
                                }
                            }
                        }
                    }

                    // Overall results per term come from the same totals record as the viewpoint
                    // totals, found by subject, term and student.
                    foreach (var gakki in gakkiDataList.ToList())
                    {
                        var gakkiCd = gakki.GAKKI_CD.ToString();

                        var jidoTotatudo = jidoTotatudoData.FirstOrDefault(q => q.KYOKA_CD == setting.KyokaCd 
                            && q.GAKKI_CD == gakki.GAKKI_CD && q.JidoData.JIDO_CD == jido.JIDO_CD);
                        if (jidoTotatudo != null)
                        {
                            // This lookup filters on the loop's term, so each term uses its own
                            // overall A/B criterion. KANTEN_CD 99 selects the overall row.
                            var kijyanData_jido = hyokaKijyunData.FirstOrDefault(q => q.GAKKI_CD == gakki.GAKKI_CD && q.KYOKA_CD == setting.KyokaCd && q.KANTEN_CD == 99);

                            // Without an overall criterion row for the term, the thresholds fall
                            // back to 90 and 60.
                            if (kijyanData_jido != null)
                            {
                                kijyun_jido.ValueKijyunA = kijyanData_jido.HYOKA_KIJYUN_A;
                                kijyun_jido.ValueKijyunB = kijyanData_jido.HYOKA_KIJYUN_B;
                            }
                            else
                            {
                                kijyun_jido.ValueKijyunA = 90;
                                kijyun_jido.ValueKijyunB = 60;
                            }

                            //学期成績が取れた学期のみ計算
                            if (jidoTotatudo.TOKUTEN_GOKEI.HasValue)
                            {
                                var seiseki = jidoTotatudo.TOKUTEN_GOKEI;
                                // GetTotatudo turns the term total and the allocation total into a
                                // rate, and GetHanteiABC grades that rate with the overall
                                // criterion.
                                var totatudo = GetTotatudo(jidoTotatudo.HAITEN_GOKEI, jidoTotatudo.TOKUTEN_GOKEI, false);

                                // Written once per term with a total, so in NENKAN mode the sort
                                // key ends up as the total of the last such term in list order.
                                row["SEISEKI_ORDER"] = seiseki;
                                row["SOGO_GOKEI_" + gakkiCd] = seiseki.ToString();
                                row["SOGO_TOTATU_" + gakkiCd] = totatudo.ToString();
                                row["SOGO_HANTEI_" + gakkiCd] = GetHanteiABC(totatudo.Value, kijyun_jido);
                            }
                        }
                    }

                    result.Rows.Add(row);
                }
            }
            catch (Exception ex)
            {
                LoggerWrap.Error(ex.Message, ex.StackTrace);
                throw new ApplicationException("得点の取得処理に失敗しました。", ex);
            }

            // For a score ordering, a DataView sorted by SEISEKI_ORDER descending is copied into a
            // new table. Rows with DBNull sort lowest, so students without a total end up last.
            // For example, totals 80, null and 95 come out as 95, 80, null.
            return (setting.DispJidoOrder == DISP_ORDER.TOKUTEN)
                ? new DataView(result, string.Empty, "SEISEKI_ORDER DESC", DataViewRowState.CurrentRows).ToTable()
                : result;
        }
        /// <summary>
        /// 左列用データを取得
        /// </summary>
        /// <param name="jidoTokutenDataTable"></param>
        /// <returns>左列用データテーブル</returns>
        public DataTable GetJidoDataLeftGrid(DataTable jidoTokutenDataTable)
        {
            // Copies the identity and overall columns row by row. The source table needs columns
            // named exactly SOGO_GOKEI, SOGO_TOTATU and SOGO_HANTEI; a missing one throws
            // ArgumentException, which becomes ApplicationException.
            DataTable result = new DataTable();
            try
            {
                result.Columns.Add("JIDO_CD", typeof(int));
                result.Columns.Add("SYUSSEKI_BANGO", typeof(int));
                result.Columns.Add("JIDO_NAME", typeof(string));
                result.Columns.Add("SOGO_GOKEI", typeof(string));
                result.Columns.Add("SOGO_TOTATU", typeof(string));
                result.Columns.Add("SOGO_HANTEI", typeof(string));

                // Source row order is kept, so a table already sorted by score stays sorted here.
                foreach (DataRow parent in jidoTokutenDataTable.Rows)
                {
                    var row = result.NewRow();
                    row["JIDO_CD"] = parent["JIDO_CD"];
                    row["SYUSSEKI_BANGO"] = parent["SYUSSEKI_BANGO"];
                    row["JIDO_NAME"] = parent["JIDO_NAME"];
                    row["SOGO_GOKEI"] = parent["SOGO_GOKEI"];
                    row["SOGO_TOTATU"] = parent["SOGO_TOTATU"];
                    row["SOGO_HANTEI"] = parent["SOGO_HANTEI"];

                    result.Rows.Add(row);
                }
            }
            catch (Exception ex)
            {
                LoggerWrap.Error(ex.Message, ex.StackTrace);
                throw new ApplicationException("得点の取得処理に失敗しました。", ex);
            }

            return result;
        }
        /// <summary>
        /// 左列用データを取得（学級・児童情報）
        /// </summary>
        /// <param name="jidoTokutenDataTable"></param>
        /// <returns>左列用データテーブル</returns>
        public DataTable GetJidoDataLeftGrid(DataTable jidoTokutenDataTable, CurrentSettingValues setting)
        {
            // Copies only the class and student identity columns, keeping the source row order, so
            // the left grid can be bound to the same rows as the score grid.
            DataTable result = new DataTable();
            try
            {
                result.Columns.Add("CLASS_CD", typeof(int));
                result.Columns.Add("CLASS_ID", typeof(int));
                result.Columns.Add("JIDO_CD", typeof(int));
                result.Columns.Add("SYUSSEKI_BANGO", typeof(int));
                result.Columns.Add("JIDO_NAME", typeof(string));
                foreach (DataRow parent in jidoTokutenDataTable.Rows)
                {
                    var row = result.NewRow();

                    row["CLASS_ID"] = parent["CLASS_ID"];
                    row["JIDO_CD"] = parent["JIDO_CD"];
                    row["SYUSSEKI_BANGO"] = parent["SYUSSEKI_BANGO"];
                    row["JIDO_NAME"] = parent["JIDO_NAME"];

                    result.Rows.Add(row);
                }
            }
            catch (Exception ex)
            {
                LoggerWrap.Error(ex.Message, ex.StackTrace);
                throw new ApplicationException("得点の取得処理に失敗しました。", ex);
            }

            return result;
        }
        /// <summary>
        /// 学級平均データを取得
        /// </summary>
        /// <param name="jidoTokutenDataTable"></param>
        /// <returns>学級平均グリッドデータテーブル</returns>
        public DataTable CreateHeikinForGridData(DataTable jidoTokutenDataTable, CurrentSettingValues setting)
        {
            // Returns a one-row table with every source column retyped as string. Only the numeric
            // column families get an average; every other cell stays DBNull, and
            // AddDataColumnRightB reads the averages from this row.
            DataTable result = new DataTable();
            try
            {
                // Columns are copied even when averages are off, so GetHeikinDataTableValue can
                // look up any name without a missing-column error.
                foreach (DataColumn column in jidoTokutenDataTable.Columns)
                {
                    var name = column.ColumnName;
                    result.Columns.Add(name, typeof(string));
                }

                var heikinRow = result.NewRow();

                // With DispClassAvg off, the row is still added but every cell stays empty.
                if (setting.DispClassAvg == BOOL_YES_NO.YES)
                {
                    foreach (DataColumn column in jidoTokutenDataTable.Columns)
                    {
                        var columnName = column.ColumnName;
                        // These substring tests pick the raw unit scores, raw viewpoint totals,
                        // overall totals and both SOGO_TOTATU_ and KANTEN_TOTATU_ rates. TOKUTEN_
                        // and KANTEN_GOKEI_ are left out, since they may hold letters.
                        if (column.ColumnName.Contains("RAW_TOKUTEN") ||
                            column.ColumnName.Contains("RAW_KANTEN_GOKEI_") ||
                            column.ColumnName.Contains("SOGO_GOKEI") ||
                            column.ColumnName.Contains("TOTATU"))
                        {
                            int sum = 0;
                            int count = 0;
                            foreach (DataRow jido in jidoTokutenDataTable.Rows)
                            {
                                // Cells that ToNullOrString reports as empty are left out of both
                                // sum and count. Any other cell must convert with Convert.ToInt32,
                                // or the exception surfaces as ApplicationException.
                                if (ObjectExtensions.ToNullOrString(jido[columnName], true) != string.Empty)
                                {
                                    sum += Convert.ToInt32(jido[columnName]);
                                    ++count;
                                }
                            }
                            // With no values the cell stays empty instead of dividing by zero.
                            // Otherwise 0.5 is added and the cast truncates: 250 over 3 is 83.33,
                            // giving 83, while 251 over 3 is 83.67, giving 84.
                            if (count > 0)
                            {
                                //つねに四捨五入して平均を算出
                                int heikin = (int)(((double)sum / (double)count) + 0.5);
                                heikinRow[columnName] = ObjectExtensions.ToNullOrString(heikin, true);
                            }
                        }
                    }
                }
                // The row is added even when empty, so readers of the footer always find exactly
                // one row.
                result.Rows.Add(heikinRow);
            }
            catch (Exception ex)
            {
                LoggerWrap.Error(ex.Message, ex.StackTrace);
                throw new ApplicationException("平均点の取得処理に失敗しました。", ex);
            }
            return result;
        }
    }
}
