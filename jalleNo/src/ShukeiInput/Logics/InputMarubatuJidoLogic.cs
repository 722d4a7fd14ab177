/*
 * Builds the column layouts and the row data for two grids on which a per-question ○×△ mark is
 * entered for each jido in the selected tangen, and writes the results back as per-question rows
 * and per-kanten totals. SetScaleOfGrid fills gridScaleData, and both column builders read it, so
 * it must run before AddDataColumnLeft and AddDataColumnRight. When data is loaded,
 * GetJidoTokutenData reads the stored per-question scores for setting.TangenCd.
 * CreateTokutenForGridData then expands them into one row per jido and question for the right
 * grid, and CreateJidoGokeiForGridData sums them per kanten into a DataTable for the left grid.
 * When data is saved, SetTokutenData replaces the per-question rows, turning marks into points
 * through GetValueOfIndex, and SetTokutenSyomonToTensuData writes per-kanten totals into
 * TOKUTEN_DAT. Absence travels through all of these as IS_SYUKKETU = 1 with a null score, and it
 * is displayed as Constants.KESSEKI_KIGO.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Windows.Forms;
using jalleNo.Common.Logics;
using zaltaZo.Base.Extensions;
using zaltaZo.Common.Logics;
using zaltaZo.Common.Misc;
using zaltaZo.Common.Utils;
using zaltaZo.Data.Constants;
using zaltaZo.Data.Entities;
using zaltaZo.Data.Models;
using zaltaZo.Data.Enums;
using zaltaZo.ShukeiInput.Logics;

namespace jalleNo.ShukeiInput.Logics
{
    /// <summary>
    /// 集計入力 - ○×単元データ入力 ロジック
    /// </summary>
    public class InputMarubatuJidoLogic: BaseLogic, IInputMarubatuJidoLogic
    {

        #region メソッド
        /// <summary>
        /// グリッドのスケールを設定値のフォントサイズで調整
        /// </summary>
        public override void SetScaleOfGrid(CurrentSettingValues setting)
        {
            // グリッドサイズを調整
            this.gridScaleData = new GridScaleData();
            // Each call replaces gridScaleData with a new object holding one of two size sets.
            // With IsLargeFontMode on, the number column is 45 wide, the name column 180, and a
            // data cell 60×30. With it off, these are 30, 120 and 45×21. DUMMY_WIDTH stays 1 in
            // both modes; it is only the label width of the two-column HEAD_KANTEN header.
            this.gridScaleData.DUMMY_WIDTH = 1;
            this.gridScaleData.SYUSSEKIBANGO_WIDTH = (setting.AppRecodeData.IsLargeFontMode) ? 45 : 30;
            this.gridScaleData.JIDO_NAME_WIDTH = (setting.AppRecodeData.IsLargeFontMode) ? 180 : 120;
            this.gridScaleData.DEFAULT_WIDTH = (setting.AppRecodeData.IsLargeFontMode) ? 60 : 45;
            this.gridScaleData.DEFAULT_HEIGHT = (setting.AppRecodeData.IsLargeFontMode) ? 30 : 21;
            this.gridScaleData.CUSTOM_WIDTH = (setting.AppRecodeData.IsLargeFontMode) ? 40 : 30;
            this.gridScaleData.FONT_SIZE_JIDO_NAME = (setting.AppRecodeData.IsLargeFontMode) ? 14.0F : 9.0F;
            this.gridScaleData.FONT_SIZE_SYUKKETU_BANGO = (setting.AppRecodeData.IsLargeFontMode) ? 14.0F : 9.0F;
            this.gridScaleData.FONT_SIZE_CAPTION = (setting.AppRecodeData.IsLargeFontMode) ? 14.0F : 9.0F;
            this.gridScaleData.FONT_SIZE_SCORE = (setting.AppRecodeData.IsLargeFontMode) ? 16.0F : 11.0F;
        }

        /// <summary>
        /// 左側の列情報設定リストを取得
        /// </summary>
        /// <returns>列情報設定リスト</returns>
        public List<AddGridColumnSetting> AddDataColumnLeft(List<KantenData> kantenData)
        {
            // OriginXY is (column, row) and SpanXY is (columns, rows). Row 0 holds the kanten
            // headers, and row 1 holds the column labels and the cells.
            List<AddGridColumnSetting> addColumns = new List<AddGridColumnSetting>();

            // 座標
            int columnX = 0;

            // 観点、番号、名前
            {
                // Placed at (0,0) with a span of 2, this header sits over both the number column
                // at x=0 and the name column at x=1 in row 1.
                addColumns.Add(new AddGridColumnSetting
                {
                    ColumnName = "HEAD_KANTEN",
                    HeaderCaption = "観点",
                    OriginXY = new int[]
                    {
                        columnX,
                        0,
                    },
                    SpanXY = new int[]
                    {
                        2,
                        1,
                    },
                    PreferredLabelSizeWH = new System.Drawing.Size(
                        this.gridScaleData.DUMMY_WIDTH,
                        this.gridScaleData.DEFAULT_HEIGHT
                    ),
                    LabelPosition = InfragisticsLabelPosition.Default,
                    HeaderTextHAlign = InfragisticsHAlign.Center,
                    TextHAlign = InfragisticsHAlign.Center,
                    HeaderBackColor = System.Drawing.Color.Cyan,
                    BackColor = System.Drawing.Color.LightYellow,
                    IsReadOnly = true,
                    HeaderFontSize = this.gridScaleData.FONT_SIZE_CAPTION
                });
                // The number column occupies x=0 in row 1, with its label placed on top.
                addColumns.Add(new AddGridColumnSetting
                {
                    ColumnName = "SYUSSEKI_BANGO",
                    HeaderCaption = "番号",
                    OriginXY = new int[]
                    {
                        columnX,
                        1,
                    },
                    SpanXY = new int[]
                    {
                        1,
                        1,
                    },
                    PreferredLabelSizeWH = new System.Drawing.Size(
                        this.gridScaleData.SYUSSEKIBANGO_WIDTH,
                        this.gridScaleData.DEFAULT_HEIGHT
                    ),
                    PreferredCellSizeWH = new System.Drawing.Size(
                        this.gridScaleData.SYUSSEKIBANGO_WIDTH,
                        this.gridScaleData.DEFAULT_HEIGHT
                    ),
                    LabelPosition = InfragisticsLabelPosition.Top,
                    HeaderTextHAlign = InfragisticsHAlign.Center,
                    TextHAlign = InfragisticsHAlign.Center,
                    BackColor = System.Drawing.Color.LightYellow,
                    IsReadOnly = true,
                    HeaderFontSize = this.gridScaleData.FONT_SIZE_CAPTION,
                    CellFontSize = this.gridScaleData.FONT_SIZE_SYUKKETU_BANGO,
                });
                // Moves to x=1, so the name column sits directly beside the number column.
                ++columnX;
                addColumns.Add(new AddGridColumnSetting
                {
                    ColumnName = "JIDO_NAME",
                    HeaderCaption = "名前／単元配点",
                    OriginXY = new int[]
                    {
                        columnX,
                        1,
                    },
                    SpanXY = new int[]
                    {
                        1,
                        1,
                    },
                    PreferredLabelSizeWH = new System.Drawing.Size(
                        this.gridScaleData.JIDO_NAME_WIDTH,
                        this.gridScaleData.DEFAULT_HEIGHT
                    ),
                    PreferredCellSizeWH = new System.Drawing.Size(
                        this.gridScaleData.JIDO_NAME_WIDTH,
                        this.gridScaleData.DEFAULT_HEIGHT
                    ),
                    LabelPosition = InfragisticsLabelPosition.Top,
                    HeaderTextHAlign = InfragisticsHAlign.Center,
                    TextHAlign = InfragisticsHAlign.Left,
                    BackColor = System.Drawing.Color.LightYellow,
                    IsReadOnly = true,
                    HeaderFontSize = this.gridScaleData.FONT_SIZE_CAPTION,
                    CellFontSize = this.gridScaleData.FONT_SIZE_JIDO_NAME
                });
            }

            // 観点数
            bool isEmpty = (kantenData.Count > 0) ? true : false;
            // isEmpty is true when kantenData has at least one entry, and InnerFlg is computed as
            // ((!isEmpty) && (i < 5)) ? isEmpty : true. When kantenData is empty, TOKUTEN_01 to
            // TOKUTEN_04 get InnerFlg false and the rest get true. When kantenData has entries,
            // every one of these placeholders gets true.
            for (int i = 1; i <= Constants.KantenCount; i++)
            {
                // The "00" format produces names from TOKUTEN_01 up to TOKUTEN_ plus
                // Constants.KantenCount, for example TOKUTEN_08. These entries carry no OriginXY
                // or span, unlike the kanten columns added below with the same name pattern.
                addColumns.Add(new AddGridColumnSetting
                {
                    ColumnName = "TOKUTEN_" + i.ToString("00"),
                    HeaderCaption = string.Empty,
                    PreferredLabelSizeWH = new System.Drawing.Size(
                        this.gridScaleData.DEFAULT_WIDTH,
                        this.gridScaleData.DEFAULT_HEIGHT
                    ),
                    PreferredCellSizeWH = new System.Drawing.Size(
                        this.gridScaleData.DEFAULT_WIDTH,
                        this.gridScaleData.DEFAULT_HEIGHT
                    ),
                    InnerFlg = (!isEmpty) && (i < 5) ? isEmpty : true
                });
            }
            // A position-less TOKUTEN_GOKEI entry with InnerFlg true is added whether or not any
            // kanten exist.
            addColumns.Add(new AddGridColumnSetting
            {
                ColumnName = "TOKUTEN_GOKEI",
                HeaderCaption = string.Empty,
                InnerFlg = true
            });

            // Resets columnX to 1 so that the first ++ inside the loop puts the first kanten at
            // x=2, right after the number and name columns. For example, three kanten land at x=2,
            // 3 and 4.
            columnX = 1;
            // When kantenData is empty, the left grid gets no visible kanten, allotment or total
            // columns, only the fixed and hidden entries.
            if (kantenData.Count > 0)
            {
                // This running sum of every kanten's HAITEN becomes the caption of HAITEN_GOKEI.
                int haitenGokei = 0;
                foreach (KantenData data in kantenData)
                {
                    // A KANTEN_CD of 3 becomes "03", which gives HEAD_KANTEN_03, HAITEN_03 and
                    // TOKUTEN_03. These match the TOKUTEN_ names used by the loop above and by
                    // CreateJidoGokeiForGridData.
                    string defKantenCd = data.KANTEN_CD.ToString("00");
                    ++columnX;
                    addColumns.Add(new AddGridColumnSetting
                    {
                        ColumnName = "HEAD_KANTEN_" + defKantenCd,
                        HeaderCaption = data.KANTEN_SMALL_NAME ?? string.Empty,
                        OriginXY = new int[]
                        {
                            columnX,
                            0,
                        },
                        SpanXY = new int[]
                        {
                            1,
                            1,
                        },
                        PreferredLabelSizeWH = new System.Drawing.Size(
                            this.gridScaleData.DEFAULT_WIDTH,
                            this.gridScaleData.DEFAULT_HEIGHT
                        ),
                        LabelPosition = InfragisticsLabelPosition.Default,
                        HeaderTextHAlign = InfragisticsHAlign.Center,
                        TextHAlign = InfragisticsHAlign.Center,
                        HeaderFontSize = this.gridScaleData.FONT_SIZE_CAPTION
                    });
                    // The allotment label sits in row 1 of the same column. Its caption is the
                    // kanten's HAITEN as text, and the cell is grey and read-only.
                    addColumns.Add(new AddGridColumnSetting
                    {
                        ColumnName = "HAITEN_" + defKantenCd,
                        HeaderCaption = data.HAITEN.ToString() ?? string.Empty,
                        OriginXY = new int[]
                        {
                            columnX,
                            1,
                        },
                        SpanXY = new int[]
                        {
                            1,
                            1,
                        },
                        PreferredLabelSizeWH = new System.Drawing.Size(
                            this.gridScaleData.DEFAULT_WIDTH,
                            this.gridScaleData.DEFAULT_HEIGHT
                        ),
                        LabelPosition = InfragisticsLabelPosition.Default,
                        HeaderTextHAlign = InfragisticsHAlign.Center,
                        TextHAlign = InfragisticsHAlign.Center,
                        BackColor = System.Drawing.Color.LightGray,
                        IsReadOnly = true,
                        HeaderFontSize = this.gridScaleData.FONT_SIZE_CAPTION
                    });

                    // The score cell shares origin (columnX, 1) with the HAITEN label but puts its
                    // label at the bottom. It is read-only, grey and right-aligned, so the left
                    // grid only displays totals; marks are typed on the right grid.
                    addColumns.Add(new AddGridColumnSetting
                    {
                        InnerFlg = false,
                        ColumnName = "TOKUTEN_" + defKantenCd,
                        HeaderCaption = string.Empty,
                        OriginXY = new int[]
                        {
                            columnX,
                            1,
                        },
                        SpanXY = new int[]
                        {
                            1,
                            1,
                        },
                        PreferredCellSizeWH = new System.Drawing.Size(
                            this.gridScaleData.DEFAULT_WIDTH,
                            this.gridScaleData.DEFAULT_HEIGHT
                        ),
                        LabelPosition = InfragisticsLabelPosition.Bottom,
                        TextHAlign = InfragisticsHAlign.Right,
                        IsReadOnly = true,
                        BackColor = System.Drawing.Color.LightGray,
                        ForeColor = System.Drawing.Color.Gray,
                        CellFontName = "ＭＳ ゴシック",
                        ImeMode = ImeMode.Disable,
                        CellFontSize = this.gridScaleData.FONT_SIZE_SCORE
                    });
                    // The cast to int allows the sum to be shown as a whole number. For example,
                    // HAITEN values 10, 20 and 30 give 60.
                    haitenGokei += (int)data.HAITEN;
                }

                // The total column is placed at x=5 however many kanten were added. With three
                // kanten at x=2 to 4, it sits immediately after them.
                columnX = 5;
                // The "計" header is drawn with vertical text orientation in row 0.
                addColumns.Add(new AddGridColumnSetting
                {
                    ColumnName = "HEAD_KANTEN_GOKEI",
                    HeaderCaption = "計",
                    OriginXY = new int[]
                    {
                        columnX,
                        0,
                    },
                    SpanXY = new int[]
                    {
                        1,
                        1,
                    },
                    PreferredLabelSizeWH = new System.Drawing.Size(
                        this.gridScaleData.DEFAULT_WIDTH,
                        this.gridScaleData.DEFAULT_HEIGHT
                    ),
                    LabelPosition = InfragisticsLabelPosition.Default,
                    TextOrientation = InfragisticsTextOrientationInfo.Vertical,
                    HeaderTextHAlign = InfragisticsHAlign.Center,
                    TextHAlign = InfragisticsHAlign.Center,
                    BackColor = System.Drawing.Color.LightGray,
                    HeaderFontSize = this.gridScaleData.FONT_SIZE_CAPTION
                });

                // The caption shows the summed allotment, for example "60" in the three-kanten
                // case.
                addColumns.Add(new AddGridColumnSetting
                {
                    ColumnName = "HAITEN_GOKEI",
                    HeaderCaption = haitenGokei.ToString() ?? String.Empty,
                    OriginXY = new int[]
                    {
                        columnX,
                        1,
                    },
                    SpanXY = new int[]
                    {
                        1,
                        1,
                    },
                    PreferredLabelSizeWH = new System.Drawing.Size(
                        this.gridScaleData.DEFAULT_WIDTH,
                        this.gridScaleData.DEFAULT_HEIGHT
                    ),
                    PreferredCellSizeWH = new System.Drawing.Size(
                        this.gridScaleData.DEFAULT_WIDTH,
                        this.gridScaleData.DEFAULT_HEIGHT
                    ),
                    LabelPosition = InfragisticsLabelPosition.Default,
                    HeaderTextHAlign = InfragisticsHAlign.Center,
                    TextHAlign = InfragisticsHAlign.Center,
                    IsReadOnly = true,
                    CellFontSize = this.gridScaleData.FONT_SIZE_SCORE,
                    HeaderFontSize = this.gridScaleData.FONT_SIZE_CAPTION
                });

                // This is the visible, positioned TOKUTEN_GOKEI cell under the total header. It is
                // grey, read-only and right-aligned like the per-kanten scores.
                addColumns.Add(new AddGridColumnSetting
                {
                    ColumnName = "TOKUTEN_GOKEI",
                    HeaderCaption = string.Empty,
                    OriginXY = new int[]
                    {
                        columnX,
                        1,
                    },
                    SpanXY = new int[]
                    {
                        1,
                        1,
                    },
                    PreferredCellSizeWH = new System.Drawing.Size(
                        this.gridScaleData.DEFAULT_WIDTH,
                        this.gridScaleData.DEFAULT_HEIGHT
                    ),
                    LabelPosition = InfragisticsLabelPosition.Bottom,
                    TextHAlign = InfragisticsHAlign.Right,
                    BackColor = System.Drawing.Color.LightGray,
                    ForeColor = System.Drawing.Color.Gray,
                    IsReadOnly = true,
                    CellFontName = "ＭＳ ゴシック",
                    CellFontSize = this.gridScaleData.FONT_SIZE_SCORE
                });
            }

            // 配点を含まない外部データ
            addColumns.Add(new AddGridColumnSetting
            {
                ColumnName = "CLASS_CD",
                HeaderCaption = string.Empty,
                InnerFlg = true
            });
            // Like CLASS_CD above, these InnerFlg entries have no position and come after every
            // visible column in the list.
            addColumns.Add(new AddGridColumnSetting
            {
                ColumnName = "JIDO_CD",
                HeaderCaption = string.Empty,
                InnerFlg = true
            });
            addColumns.Add(new AddGridColumnSetting
            {
                ColumnName = "JIDO_NAME_KANA",
                HeaderCaption = string.Empty,
                InnerFlg = true
            });
            addColumns.Add(new AddGridColumnSetting
            {
                ColumnName = "SEIBETU",
                HeaderCaption = string.Empty,
                InnerFlg = true
            });
            addColumns.Add(new AddGridColumnSetting
            {
                ColumnName = "TENSYUTU",
                HeaderCaption = string.Empty,
                InnerFlg = true
            });
            addColumns.Add(new AddGridColumnSetting
            {
                ColumnName = "SENTAKU_FLG",
                HeaderCaption = string.Empty,
                InnerFlg = true
            });
            // List order is the fixed header, number and name; then the placeholders; then a
            // header, allotment and score triple per kanten plus the total; then the hidden
            // entries.
            return addColumns;
        }

        /// <summary>
        /// 右側の列情報設定リストを取得
        /// </summary>
        /// <returns>列情報設定リスト</returns>
        public List<AddGridColumnSetting> AddDataColumnRight()
        {
            // The right-hand layout takes no data, so it is the same for every tangen. It depends
            // only on gridScaleData and the isDataLock member, which decides whether the TOKUTEN
            // cell can be typed into.
            List<AddGridColumnSetting> addColumns = new List<AddGridColumnSetting>();

            // 座標
            int columnX = 0;

            // This header spans 4 columns over x=0 to 3 of row 1, which are KANTEN_NAME, ORDERNO,
            // HAITEN and TOKUTEN. Its caption starts empty.
            addColumns.Add(new AddGridColumnSetting
            {
                ColumnName = "HEAD_JIDO_NAME",
                HeaderCaption = string.Empty,
                OriginXY = new int[]
                {
                    columnX,
                    0,
                },
                SpanXY = new int[]
                {
                    4,
                    1,
                },
                PreferredLabelSizeWH = new System.Drawing.Size(
                    this.gridScaleData.DEFAULT_WIDTH,
                    this.gridScaleData.DEFAULT_HEIGHT
                ),
                LabelPosition = InfragisticsLabelPosition.Default,
                HeaderTextHAlign = InfragisticsHAlign.Left,
                HeaderBackColor = System.Drawing.Color.LightCyan,
                IsReadOnly = true,
                HeaderFontSize = this.gridScaleData.FONT_SIZE_CAPTION
            });
            // The width is three times DEFAULT_WIDTH, truncated to int: 135 in normal mode and 180
            // in large-font mode.
            addColumns.Add(new AddGridColumnSetting
            {
                ColumnName = "KANTEN_NAME",
                HeaderCaption = "観点名",
                OriginXY = new int[]
                {
                    columnX,
                    1,
                },
                SpanXY = new int[]
                {
                    1,
                    1,
                },
                PreferredLabelSizeWH = new System.Drawing.Size(
                    (int)(this.gridScaleData.DEFAULT_WIDTH * 3.0F),
                    this.gridScaleData.DEFAULT_HEIGHT
                ),
                PreferredCellSizeWH = new System.Drawing.Size(
                    (int)(this.gridScaleData.DEFAULT_WIDTH * 3.0F),
                    this.gridScaleData.DEFAULT_HEIGHT
                ),
                LabelPosition = InfragisticsLabelPosition.Top,
                HeaderTextHAlign = InfragisticsHAlign.Center,
                TextHAlign = InfragisticsHAlign.Center,
                BackColor = System.Drawing.Color.LightYellow,
                CellFontName = "ＭＳ ゴシック",
                IsReadOnly = true,
                HeaderFontSize = this.gridScaleData.FONT_SIZE_CAPTION,
                CellFontSize = this.gridScaleData.FONT_SIZE_SCORE
            });

            ++columnX;
            // The ORDERNO column, like HAITEN and TOKUTEN, is twice CUSTOM_WIDTH wide: 60 normally
            // and 80 in large-font mode. Its text is bold.
            addColumns.Add(new AddGridColumnSetting
            {
                ColumnName = "ORDERNO",
                HeaderCaption = "通番",
                OriginXY = new int[]
                {
                    columnX,
                    1,
                },
                SpanXY = new int[]
                {
                    1,
                    1,
                },
                PreferredLabelSizeWH = new System.Drawing.Size(
                    (int)(this.gridScaleData.CUSTOM_WIDTH * 2.0F),
                    this.gridScaleData.DEFAULT_HEIGHT
                ),
                PreferredCellSizeWH = new System.Drawing.Size(
                    (int)(this.gridScaleData.CUSTOM_WIDTH * 2.0F),
                    this.gridScaleData.DEFAULT_HEIGHT
                ),
                LabelPosition = InfragisticsLabelPosition.Top,
                HeaderTextHAlign = InfragisticsHAlign.Center,
                TextHAlign = InfragisticsHAlign.Center,
                BackColor = System.Drawing.Color.LightYellow,
                CellFontName = "ＭＳ ゴシック",
                CellFontBold = InfragisticsDefaultableBoolean.True,
                IsReadOnly = true,
                HeaderFontSize = this.gridScaleData.FONT_SIZE_CAPTION,
                CellFontSize = this.gridScaleData.FONT_SIZE_SCORE
            });

            ++columnX;
            // The allotment is right-aligned and read-only. It is the haiten that GetValueOfIndex
            // uses when this row's mark is converted.
            addColumns.Add(new AddGridColumnSetting
            {
                ColumnName = "HAITEN",
                HeaderCaption = "配点",
                OriginXY = new int[]
                {
                    columnX,
                    1,
                },
                SpanXY = new int[]
                {
                    1,
                    1,
                },
                PreferredLabelSizeWH = new System.Drawing.Size(
                    (int)(this.gridScaleData.CUSTOM_WIDTH * 2.0F),
                    this.gridScaleData.DEFAULT_HEIGHT
                ),
                PreferredCellSizeWH = new System.Drawing.Size(
                    (int)(this.gridScaleData.CUSTOM_WIDTH * 2.0F),
                    this.gridScaleData.DEFAULT_HEIGHT
                ),
                LabelPosition = InfragisticsLabelPosition.Top,
                HeaderTextHAlign = InfragisticsHAlign.Center,
                TextHAlign = InfragisticsHAlign.Right,
                BackColor = System.Drawing.Color.LightYellow,
                CellFontName = "ＭＳ ゴシック",
                IsReadOnly = true,
                HeaderFontSize = this.gridScaleData.FONT_SIZE_CAPTION,
                CellFontSize = this.gridScaleData.FONT_SIZE_SCORE
            });

            ++columnX;
            // TOKUTEN is the only visible right-grid column that is not marked IsReadOnly. When
            // isDataLock is set, it is coloured Constants.DATALOCK_COLOR and flagged
            // IsLockWriteCell. Its text is what SetTokutenData later turns into points, and
            // ImeMode.Disable turns the input method off for this cell.
            addColumns.Add(new AddGridColumnSetting
            {
                ColumnName = "TOKUTEN",
                HeaderCaption = "正誤",
                OriginXY = new int[]
                {
                    columnX,
                    1,
                },
                SpanXY = new int[]
                {
                    1,
                    1,
                },
                PreferredLabelSizeWH = new System.Drawing.Size(
                    (int)(this.gridScaleData.CUSTOM_WIDTH * 2.0F),
                    this.gridScaleData.DEFAULT_HEIGHT
                ),
                PreferredCellSizeWH = new System.Drawing.Size(
                    (int)(this.gridScaleData.CUSTOM_WIDTH * 2.0F),
                    this.gridScaleData.DEFAULT_HEIGHT
                ),
                LabelPosition = InfragisticsLabelPosition.Top,
                HeaderTextHAlign = InfragisticsHAlign.Center,
                TextHAlign = InfragisticsHAlign.Center,
                BackColor = (this.isDataLock) ? Constants.DATALOCK_COLOR : System.Drawing.Color.White,
                IsLockWriteCell = this.isDataLock,
                CellFontName = "ＭＳ ゴシック",
                ImeMode = ImeMode.Disable,
                HeaderFontSize = this.gridScaleData.FONT_SIZE_CAPTION,
                CellFontSize = this.gridScaleData.FONT_SIZE_SCORE
            });

            // 配点を含まない外部データ
            addColumns.Add(new AddGridColumnSetting
            {
                ColumnName = "NENDO",
                HeaderCaption = string.Empty,
                InnerFlg = true
            });
            // These hidden names match the InputMarubatuGridData properties filled by
            // CreateTokutenForGridData, such as NENDO, CLASS_CD, KANTEN_CD, URA_OMOTE and the
            // three SETUMON levels.
            addColumns.Add(new AddGridColumnSetting
            {
                ColumnName = "CLASS_CD",
                HeaderCaption = string.Empty,
                InnerFlg = true
            });
            addColumns.Add(new AddGridColumnSetting
            {
                ColumnName = "KYOKA_CD",
                HeaderCaption = string.Empty,
                InnerFlg = true
            });
            addColumns.Add(new AddGridColumnSetting
            {
                ColumnName = "TANGEN_CD",
                HeaderCaption = string.Empty,
                InnerFlg = true
            });
            addColumns.Add(new AddGridColumnSetting
            {
                ColumnName = "KANTEN_CD",
                HeaderCaption = string.Empty,
                InnerFlg = true
            });
            addColumns.Add(new AddGridColumnSetting
            {
                ColumnName = "JIDO_CD",
                HeaderCaption = string.Empty,
                InnerFlg = true
            });
            addColumns.Add(new AddGridColumnSetting
            {
                ColumnName = "SYUSSEKI_BANGO",
                HeaderCaption = string.Empty,
                InnerFlg = true
            });
            addColumns.Add(new AddGridColumnSetting
            {
                ColumnName = "SYUKKETU",
                HeaderCaption = string.Empty,
                InnerFlg = true
            });
            addColumns.Add(new AddGridColumnSetting
            {
                ColumnName = "URA_OMOTE",
                HeaderCaption = string.Empty,
                InnerFlg = true
            });
            addColumns.Add(new AddGridColumnSetting
            {
                ColumnName = "DAISETUMON",
                HeaderCaption = string.Empty,
                InnerFlg = true
            });
            addColumns.Add(new AddGridColumnSetting
            {
                ColumnName = "TYUSETUMON",
                HeaderCaption = string.Empty,
                InnerFlg = true
            });
            addColumns.Add(new AddGridColumnSetting
            {
                ColumnName = "SYOSETUMON",
                HeaderCaption = string.Empty,
                InnerFlg = true
            });
            // The visible columns come first and the hidden key columns follow in a fixed order.
            return addColumns;
        }

        /// <summary>
        /// 児童小問得点データを取得する。
        /// </summary>
        /// <param name="tokutenData">小問得点データのリスト</param>
        /// <param name="jidoData">児童データのリスト</param>
        /// <param name="setting">設定値データ</param>
        /// <returns>児童小問得点リスト</returns>
        public List<JidoTokutenData> GetJidoTokutenData(List<TOKUTEN_SYOSETUMON_DAT> tokutenData, List<JidoData> jidoData, CurrentSettingValues setting)
        {
            // Builds one JidoTokutenData per stored per-question row that belongs to the current
            // tangen and to a jido in jidoData.
            var jidoTokutenDataList = new List<JidoTokutenData>();
            try
            {
                // マッチング
                var jidos = jidoData.ToList();
                // Rows for other tangen are dropped by comparing TANGEN_CD with setting.TangenCd
                // before the join.
                var tokutens = tokutenData.Where(q => q.TANGEN_CD == setting.TangenCd);
                // This is an inner join on JIDO_CD. A jido with no rows produces no entries, a row
                // whose JIDO_CD is not in jidoData is dropped, and a jido with 20 question rows
                // produces 20 entries.
                var list = jidos.Join(tokutens,
                            jido => jido.JIDO_CD,
                            tokuten => tokuten.JIDO_CD,
                            (jido, tokuten) => new { jido.CLASS_CD, jido.JIDO_CD, tokuten.KYOKA_CD, tokuten.TANGEN_CD, tokuten.TOKUTEN, tokuten.IS_SYUKKETU, tokuten.ORDERNO }).ToList();

                // The score, the question ORDERNO and IS_SYUKKETU are copied as they are. CLASS_CD
                // comes from the jido side, while KYOKA_CD and TANGEN_CD come from the score row.
                foreach (var joinData in list)
                {
                    var data = new JidoTokutenData();
                    data.JidoData.CLASS_CD = joinData.CLASS_CD;
                    data.JidoData.JIDO_CD = joinData.JIDO_CD;
                    data.TANGEN_CD = joinData.TANGEN_CD;
                    data.KYOKA_CD = joinData.KYOKA_CD;
                    data.TOKUTEN = joinData.TOKUTEN;
                    data.ORDERNO = joinData.ORDERNO;
                    data.SYUKKETU = joinData.IS_SYUKKETU;
                    jidoTokutenDataList.Add(data);
                }
            }
            catch (Exception ex)
            {
                // ログ出力
                LoggerWrap.Error(ex.Message, ex.StackTrace);
                // Any failure is logged and rethrown wrapped in ApplicationException, so callers
                // must catch it; the partly filled list is never returned.
                throw new ApplicationException("児童小問得点データの取得処理に失敗しました。", ex);
            }
            return jidoTokutenDataList;
        }

        /// <summary>
        /// 児童小問得点データを取得する。
        /// </summary>
        /// <param name="dc">集計データコンテキスト</param>
        /// <param name="jidoData">児童データのリスト</param>
        /// <param name="setting">設定値データ</param>
        /// <returns>児童小問得点リスト</returns>
        public List<JidoTokutenData> GetJidoTokutenData(ShukeiDataContext dc, List<JidoData> jidoData, CurrentSettingValues setting)
        {
            var jidoTokutenDataList = new List<JidoTokutenData>();
            try
            {
                // マッチング
                var jidos = jidoData.ToList();
                // This overload reads the rows through dc, passing the jido list and TangenCd to
                // FindList instead of filtering a list in memory.
                var tokutens = dc.TOKUTEN_SYOSETUMON_DAT.FindList(jidoData, setting.TangenCd);
                // The same JIDO_CD inner join as the other overload is used here, so the results
                // still exclude jido that have no stored rows.
                var list = jidos.Join(tokutens,
                            jido => jido.JIDO_CD,
                            tokuten => tokuten.JIDO_CD,
                            (jido, tokuten) => new { jido.CLASS_CD, jido.JIDO_CD, tokuten.KYOKA_CD, tokuten.TANGEN_CD, tokuten.TOKUTEN, tokuten.IS_SYUKKETU, tokuten.ORDERNO }).ToList();

                foreach (var joinData in list)
                {
                    var data = new JidoTokutenData();
                    data.JidoData.CLASS_CD = joinData.CLASS_CD;
                    data.JidoData.JIDO_CD = joinData.JIDO_CD;
                    data.TANGEN_CD = joinData.TANGEN_CD;
                    data.KYOKA_CD = joinData.KYOKA_CD;
                    data.TOKUTEN = joinData.TOKUTEN;
                    data.ORDERNO = joinData.ORDERNO;
                    data.SYUKKETU = joinData.IS_SYUKKETU;
                    jidoTokutenDataList.Add(data);
                }
            }
            catch (Exception ex)
            {
                // ログ出力
                LoggerWrap.Error(ex.Message, ex.StackTrace);
                throw new ApplicationException("児童小問得点データの取得処理に失敗しました。", ex);
            }
            return jidoTokutenDataList;
        }
        
        /// <summary>
        /// 合計用グリッドデータを作成する。
        /// </summary>
        /// <param name="jidoTokutenData">児童小問得点リスト</param>
        /// <param name="tangenSetumonData">小問データのリスト</param>
        /// <param name="jidoData">児童データのリスト</param>
        /// <returns>データテーブル</returns>
        public DataTable CreateJidoGokeiForGridData(List<JidoTokutenData> jidoTokutenData, List<TangenSetumonData> tangenSetumonData, List<JidoData> jidoData)
        {
            // Builds the left grid's table with one DataRow per jido in jidoData. It holds
            // SYUSSEKI_BANGO, JIDO_CD and JIDO_NAME plus per-kanten score text.
            var table = new DataTable();
            try
            {
                table.Columns.Add("SYUSSEKI_BANGO", typeof(int));
                table.Columns.Add("JIDO_CD", typeof(int));
                table.Columns.Add("JIDO_NAME", typeof(string));
                // Exactly eight TOKUTEN_ columns are created here, independent of
                // Constants.KantenCount and of the kantenData used for the layout.
                for (int i = 1; i <= 8; i++)
                {
                    table.Columns.Add("TOKUTEN_" + i.ToString("00"), typeof(string));
                }
                table.Columns.Add("TOKUTEN_GOKEI", typeof(string));

                // マッチング
                var jidoTokuten = jidoTokutenData.ToList();
                var tangenSetumon = tangenSetumonData.ToList();
                // Each score is joined to the question with the same ORDERNO, which supplies
                // HAITEN and KANTEN_CD. The grouping that follows gives one entry per (JIDO_CD,
                // KANTEN_CD) with KESSEKI_CNT, the number of absent rows; SCOUNT, the number of
                // non-null scores; and TOKUTEN, whose Sum skips nulls and gives 0 when every score
                // is null.
                var tokutenSetumonList = jidoTokuten.Join(tangenSetumon,
                                 tokuten => tokuten.ORDERNO,
                                 setumon => setumon.ORDERNO,
                                 (tokuten, setumon) => new
                                 {
                                     JIDO_CD = tokuten.JidoData.JIDO_CD,
                                     TOKUTEN = tokuten.TOKUTEN,
                                     HAITEN = setumon.HAITEN,
                                     KANTEN_CD = setumon.KANTEN_CD,
                                     SYUKKETU = tokuten.SYUKKETU
                                 });


                // 集計
                var grpTokutenSetumon = tokutenSetumonList.GroupBy(tokutenSetumon => new
                {
                    tokutenSetumon.JIDO_CD,
                    tokutenSetumon.KANTEN_CD
                }).Select(grp => new
                {
                    grp.Key.JIDO_CD,
                    grp.Key.KANTEN_CD,
                    KESSEKI_CNT = grp.Sum(q => (q.SYUKKETU == 1) ? 1 : 0),
                    SCOUNT = grp.Sum(q => (q.TOKUTEN != null) ? 1 : 0),
                    TOKUTEN = grp.Sum(q => q.TOKUTEN)
                });

                // 結果をグリッドデータにセットしていく
                var jidos = jidoData.ToList();
                foreach (var jido in jidos)
                {
                    // Every jido in jidoData gets a row, in list order, even when it has no
                    // scores.
                    DataRow row = table.NewRow();
                    // grpTokutenSetumon is a deferred LINQ query, so both this filter and the one
                    // below run the join and grouping again for every jido.
                    var rows = grpTokutenSetumon.Where(q => q.JIDO_CD == jido.JIDO_CD);
                    // ketukaRow is non-null when any kanten group of this jido contains an absent
                    // row. In that case, every cell written for the jido shows the absence mark
                    // instead of a number.
                    var ketukaRow = grpTokutenSetumon.Where(q => q.JIDO_CD == jido.JIDO_CD && q.KESSEKI_CNT > 0).FirstOrDefault();
                    foreach (var q in rows.ToList())
                    {
                        // A group with neither a score nor an absence leaves its cell as DBNull,
                        // which keeps empty kanten distinct from a total of 0.
                        if (q.SCOUNT > 0 || q.KESSEKI_CNT > 0)
                        {
                            // For example, kanten 2 with scores 3, null and 2 gives SCOUNT 2 and
                            // TOKUTEN 5, so TOKUTEN_02 receives the text of 5. A KANTEN_CD outside
                            // 1 to 8 names no column, the indexer throws, and the catch below
                            // wraps the error.
                            row["TOKUTEN_" + q.KANTEN_CD.ToString("00")] = ((ketukaRow == null) ? q.TOKUTEN.ToNullOrString(false) : Constants.KESSEKI_KIGO);
                        }
                    }
                    // These fields come from the jido record itself, so they are filled even for a
                    // jido without scores.
                    row["SYUSSEKI_BANGO"] = jido.SYUSSEKI_BANGO;
                    row["JIDO_NAME"] = jido.JIDO_NAME;
                    row["JIDO_CD"] = jido.JIDO_CD;
                    table.Rows.Add(row);
                }
            }
            catch (Exception ex)
            {
                // ログ出力
                LoggerWrap.Error(ex.Message, ex.StackTrace);
                // The error is logged and wrapped in ApplicationException, as in
                // GetJidoTokutenData.
                throw new ApplicationException("グリッド用児童データの取得処理に失敗しました。", ex);
            }
            return table;
        }
        /// <summary>
        /// グリッド用の児童得点データを作成する。
        /// </summary>
        /// <param name="jidoTokutenData">児童小問得点リスト</param>
        /// <param name="tangenSetumonData">小問データのリスト</param>
        /// <param name="jidoData">児童データのリスト</param>
        /// <param name="setting">設定値データ</param>
        /// <returns>グリッド用の児童得点リスト</returns>
        public List<InputMarubatuGridData> CreateTokutenForGridData(List<JidoTokutenData> jidoTokutenData, List<TangenSetumonData> tangenSetumonData, List<JidoData> jidoData, CurrentSettingValues setting)
        {
            // Produces the right grid's rows as a full cross product, with one row per jido for
            // each question in tangenSetumonData. For example, 30 jido and 20 questions give 600
            // rows, ordered by jido and then by question.
            var inputMarubatuGridDataList = new List<InputMarubatuGridData>();
            try
            {
                // マッチング
                foreach (var jido in jidoData.ToList())
                {
                    // Non-null when any loaded score row of this jido is marked absent. It then
                    // turns every found score of the jido into the absence mark below.
                    var tokuten = jidoTokutenData.FirstOrDefault(q => (q.JidoData.JIDO_CD == jido.JIDO_CD) && (q.SYUKKETU == 1));
                    // The question list drives the inner loop, so questions without a stored score
                    // still get an editable row.
                    foreach (var tangenSetumon in tangenSetumonData.ToList())
                    {
                        var data = new InputMarubatuGridData();
                        // The cast to int throws if SYUSSEKI_BANGO cannot be converted, and the
                        // catch below wraps that error.
                        data.SYUSSEKI_BANGO = (int)jido.SYUSSEKI_BANGO;
                        data.ORDERNO = tangenSetumon.ORDERNO;
                        // NENDO, CLASS_CD, KYOKA_CD and TANGEN_CD come from the current settings,
                        // not from the score rows. SetTokutenData writes them back from here.
                        data.NENDO = setting.Nendo;
                        data.CLASS_CD = setting.ClassCd;
                        data.KYOKA_CD = setting.KyokaCd;
                        data.TANGEN_CD = setting.TangenCd;
                        data.JIDO_CD = jido.JIDO_CD;
                        data.HAITEN = tangenSetumon.HAITEN;
                        data.KANTEN_CD = tangenSetumon.KANTEN_CD;
                        data.KANTEN_NAME = tangenSetumon.KANTEN_NAME;
                        // IS_URA equal to 1 gives "裏", and any other value gives "表".
                        data.URA_OMOTE = (tangenSetumon.IS_URA == 1) ? "裏" : "表";
                        data.DAISETUMON = tangenSetumon.DAISETUMON;
                        data.TYUSETUMON = tangenSetumon.TYUSETUMON;
                        data.SYOSETUMON = tangenSetumon.SYOSETUMON;

                        // The stored score is matched by jido, tangen and ORDERNO. Only the first
                        // match is used if several exist.
                        JidoTokutenData tokutenData = jidoTokutenData.FirstOrDefault(q => (q.JidoData.JIDO_CD == jido.JIDO_CD) && (q.TANGEN_CD == setting.TangenCd) && (q.ORDERNO == tangenSetumon.ORDERNO));
                        if (tokutenData != null)
                        {
                            // The stored score is shown as text, so a saved number re-enters the
                            // grid as digits. GetValueOfIndex reads those back through its default
                            // branch when the grid is saved again.
                            data.TOKUTEN = (tokuten == null) ? tokutenData.TOKUTEN.ToString() : Constants.KESSEKI_KIGO;
                            data.SYUKKETU = tokutenData.SYUKKETU;
                        }
                        else
                        {
                            // When there is no stored row, TOKUTEN is left as the new object holds
                            // it, and the row counts as present.
                            data.SYUKKETU = 0;
                        }
                        inputMarubatuGridDataList.Add(data);
                    }
                }
            }
            catch (Exception ex)
            {
                // ログ出力
                LoggerWrap.Error(ex.Message, ex.StackTrace);
                // The error is logged and wrapped in ApplicationException with a grid-specific
                // message.
                throw new ApplicationException("グリッド用児童得点データの取得処理に失敗しました。", ex);
            }
            return inputMarubatuGridDataList;
        }

        /// <summary>
        /// 児童得点データを設定する。
        /// </summary>
        /// <param name="dc">集計データコンテキスト</param>
        /// <param name="jidoData">児童データのリスト</param>
        /// <param name="jidoTokutenData">グリッド用の児童得点リスト</param>
        /// <param name="setting">設定値データ</param>
        /// <returns>処理結果（true：正常、false：異常）</returns>
        public bool SetTokutenData(ShukeiDataContext dc, List<JidoData> jidoData, List<InputMarubatuGridData> jidoTokutenData, CurrentSettingValues setting)
        {
            // Replaces this tangen's per-question rows for the given jido. It deletes them first,
            // prepares the insert statement, and then inserts one row per grid row, so saving
            // twice does not add a second set. A failed delete or insert returns false at once,
            // and an exception is logged as a warning and also gives false rather than being
            // thrown.
            bool processResult = true;
            try
            {
                // データ削除
                if (!dc.TOKUTEN_SYOSETUMON_DAT.DeleteByJidoAndTangenCd(jidoData, setting.TangenCd)) return false;

                // 更新文
                dc.TOKUTEN_SYOSETUMON_DAT.SetPrepareOfInsert();
                // Every grid row is written, including rows whose mark is empty; those are stored
                // with a null TOKUTEN.
                foreach (InputMarubatuGridData data in jidoTokutenData.ToList())
                {
                    int? val = null;
                    var jidoTokuten = new TOKUTEN_SYOSETUMON_DAT();
                    jidoTokuten.TANGEN_CD = data.TANGEN_CD;
                    jidoTokuten.CLASS_CD = data.CLASS_CD;
                    jidoTokuten.JIDO_CD = data.JIDO_CD;
                    jidoTokuten.CLASS_CD = data.CLASS_CD;
                    jidoTokuten.KYOKA_CD = data.KYOKA_CD;
                    jidoTokuten.ORDERNO = data.ORDERNO;
                    // Only text equal to Constants.KESSEKI_KIGO counts as absence. Everything else
                    // goes through GetValueOfIndex, and text it cannot read is stored as null with
                    // IS_SYUKKETU 0.
                    if (data.TOKUTEN.ToNullOrString(true) != Constants.KESSEKI_KIGO)
                    {
                        // With HAITEN 5, "○" stores 5, "△" stores 2, "×" stores 0, "" stores null,
                        // and "3" stores 3.
                        val = this.GetValueOfIndex(data.TOKUTEN, data.HAITEN);
                        jidoTokuten.TOKUTEN = val;
                        jidoTokuten.IS_SYUKKETU = 0;
                    }
                    else
                    {
                        // An absent row keeps no score. It is this null together with IS_SYUKKETU
                        // 1 that the summing methods detect through KESSEKI_CNT.
                        jidoTokuten.TOKUTEN = null;
                        jidoTokuten.IS_SYUKKETU = 1;
                    }

                    // データ更新
                    if (!dc.TOKUTEN_SYOSETUMON_DAT.ExecuteParametrerOfInsert(jidoTokuten)) return false;
                }
            }
            catch (Exception ex)
            {
                // ログ出力
                LoggerWrap.Warning(ex.Message, ex.StackTrace);
                // The exception is logged and swallowed, and the caller only sees false.
                processResult = false;
            }
            return processResult;
        }

        /// <summary>
        /// 小問得点データを得点データに転写して設定する。
        /// </summary>
        /// <param name="dc">集計データコンテキスト</param>
        /// <param name="kantenData">観点データのリスト</param>
        /// <param name="jidoData">児童データのリスト</param>
        /// <param name="jidoTokutenData">児童小問得点リスト</param>
        /// <param name="tangenSetumonData">小問データのリスト</param>
        /// <param name="tangenOneData">単元データの1件のデータ</param>
        /// <param name="setting">設定値データ</param>
        /// <returns>処理結果（true：正常、false：異常）</returns>
        public bool SetTokutenSyomonToTensuData(ShukeiDataContext dc, List<KantenData> kantenData, List<JidoData> jidoData, List<JidoTokutenData> jidoTokutenData, List<TangenSetumonData> tangenSetumonData, TangenData tangenOneData, CurrentSettingValues setting)
        {
            // Rolls the per-question scores up into one TOKUTEN_DAT row per jido and kanten set,
            // and inserts or updates it. It returns false when a write fails or an exception is
            // caught, and true when tangenSetumonData is null, in which case nothing is written.
            bool processResult = true;
            try
            {
                // Without question data there is nothing to join, so the method skips all writes
                // and still reports success.
                if (tangenSetumonData != null)
                {
                    var jidoTokutens = jidoTokutenData.ToList();
                    var tangenSetumons = tangenSetumonData.ToList();
                    // This is the same ORDERNO join as in CreateJidoGokeiForGridData, which gives
                    // each score its question's HAITEN and KANTEN_CD.
                    var tokutenSetumonList = jidoTokutens.Join(tangenSetumons,
                                     tokuten => tokuten.ORDERNO,
                                     setumon => setumon.ORDERNO,
                                     (tokuten, setumon) => new
                                     {
                                         JIDO_CD = tokuten.JidoData.JIDO_CD,
                                         TOKUTEN = tokuten.TOKUTEN,
                                         SYUKKETU = tokuten.SYUKKETU,
                                         HAITEN = setumon.HAITEN,
                                         KANTEN_CD = setumon.KANTEN_CD,
                                     });

                    // Grouped per (JIDO_CD, KANTEN_CD) with KESSEKI_CNT, SCOUNT and a
                    // null-skipping Sum. An all-null group therefore has a TOKUTEN of 0 but an
                    // SCOUNT of 0.
                    var grpTokutenSetumon = tokutenSetumonList.GroupBy(tokutenSetumon => new
                    {
                        tokutenSetumon.JIDO_CD,
                        tokutenSetumon.KANTEN_CD
                    }).Select(grp => new
                    {
                        grp.Key.JIDO_CD,
                        grp.Key.KANTEN_CD,
                        KESSEKI_CNT = grp.Sum(q => (q.SYUKKETU == 1) ? 1 : 0),
                        SCOUNT = grp.Sum(q => (q.TOKUTEN != null) ? 1 : 0),
                        TOKUTEN = grp.Sum(q => q.TOKUTEN)
                    });

                    var currentTensuData = dc.TOKUTEN_DAT.FindListByJidoAndTangenCd(jidoData, setting.TangenCd);

                    // The update-or-insert statement is prepared once, before the loop, for the
                    // ExecuteParametrerOfUpdateOrInsert calls inside it.
                    dc.TOKUTEN_DAT.SetPrepareOfUpdateOrInsertByTangenAndJido();
                    // The jido list controls which TOKUTEN_DAT rows are written; scores of other
                    // jido are ignored.
                    foreach (var jido in jidoData.ToList())
                    {
                        bool flgNoInput = false;
                        // Slots are indexed by KANTEN_CD minus 1, so KANTEN_CD 1 goes to index 0.
                        // A KANTEN_CD above Constants.KantenCount throws and ends in a false
                        // result through the catch.
                        int?[] tokuten = new int?[Constants.KantenCount];
                        int? tokutenGokei = null;
                        // Calling ToList here evaluates the grouping for this jido only once.
                        var rows = grpTokutenSetumon.Where(q => q.JIDO_CD == jido.JIDO_CD).ToList();
                        // A jido with no score rows for this tangen gets no TOKUTEN_DAT write, so
                        // any existing row for it is left as it is.
                        if (rows.Count > 0)
                        {
                            foreach (var q in rows.ToList())
                            {
                                // The kanten must be present in kantenData as well as have a
                                // score; otherwise the group adds nothing to the slots or the
                                // total.
                                var kanten = kantenData.FirstOrDefault(q2 => q2.KANTEN_CD == q.KANTEN_CD);
                                int kantenCd = q.KANTEN_CD;
                                // For example, kanten 1 with scores 5 and 3 puts 8 in slot 0 and
                                // adds 8 to tokutenGokei.
                                if (q.SCOUNT > 0 && kanten != null)
                                {
                                    tokuten[kantenCd - 1] = q.TOKUTEN;
                                    // JudgeBunkatuCd classifies the kanten for setting.KyokaCd,
                                    // using the kanten master, to decide whether its score is also
                                    // counted in an aggregate slot.
                                    var bunkatu = KantenIdHelper.JudgeBunkatuCd(setting.KyokaCd, kantenCd, this.GetKantenMaster());
                                    switch (bunkatu)
                                    {
                                        case BunkatuCd.KnowledgeAndSkillTotal:
                                            // The score is added on top of the Knowledge-and-Skill
                                            // slot, with an empty slot counted as 0. For example,
                                            // an empty slot plus 7 gives 7, and a slot holding 4
                                            // plus 7 gives 11. The Thinking case below works the
                                            // same way for its own slot.
                                            tokuten[Constants.KantenCdKnowledgeAndSkill - 1] = ((!tokuten[Constants.KantenCdKnowledgeAndSkill - 1].HasValue) ? 0 : tokuten[Constants.KantenCdKnowledgeAndSkill - 1]) + q.TOKUTEN;
                                            break;
                                        case BunkatuCd.ThinkingTotal:
                                            tokuten[Constants.KantenCdThinking - 1] = ((!tokuten[Constants.KantenCdThinking - 1].HasValue) ? 0 : tokuten[Constants.KantenCdThinking - 1]) + q.TOKUTEN;
                                            break;
                                        default:
                                            break;
                                    }
                                    // Each counted group adds its score to the total once, even
                                    // when it was also added to an aggregate slot.
                                    tokutenGokei = ((!tokutenGokei.HasValue) ? 0 : tokutenGokei) + q.TOKUTEN;
                                }
                                else if (q.KESSEKI_CNT > 0)
                                {
                                    // This is reached for a group with no counted score but at
                                    // least one absent row, such as one saved by SetTokutenData
                                    // with a null score and IS_SYUKKETU 1. The whole jido is then
                                    // stored as absent.
                                    flgNoInput = true;
                                }
                            }

                            // 単元得点データ
                            TOKUTEN_DAT tensuData = new TOKUTEN_DAT();
                            // The identity fields come from the jido and from tangenOneData, not
                            // from the per-question rows.
                            tensuData.CLASS_CD = jido.CLASS_CD;
                            tensuData.GAKUNEN_CD = tangenOneData.GAKUNEN_CD;
                            tensuData.JIDO_CD = jido.JIDO_CD;
                            tensuData.KYOKA_CD = tangenOneData.KYOKA_CD;
                            tensuData.IS_SYUKKETU = 0;
                            tensuData.TANGEN_CD = tangenOneData.TANGEN_CD;
                            tensuData.TANGEN_JYUNKYO_CD = tangenOneData.TANGEN_JYUNKYO_CD;
                            // Eight fixed fields are copied from slots 0 to 7. When flgNoInput is
                            // set, all of them and the total are cleared and IS_SYUKKETU becomes
                            // 1.
                            if (!flgNoInput)
                            {
                                // 観点得点
                                tensuData.TOKUTEN_1 = tokuten[0];
                                tensuData.TOKUTEN_2 = tokuten[1];
                                tensuData.TOKUTEN_3 = tokuten[2];
                                tensuData.TOKUTEN_4 = tokuten[3];
                                tensuData.TOKUTEN_5 = tokuten[4];
                                tensuData.TOKUTEN_6 = tokuten[5];
                                tensuData.TOKUTEN_7 = tokuten[6];
                                tensuData.TOKUTEN_8 = tokuten[7];
                                tensuData.TOKUTEN_GOKEI = tokutenGokei;
                                tensuData.IS_SYUKKETU = 0;
                            }
                            else
                            {
                                // 全項目を未設定にする。
                                tensuData.TOKUTEN_1 = null;
                                tensuData.TOKUTEN_2 = null;
                                tensuData.TOKUTEN_3 = null;
                                tensuData.TOKUTEN_4 = null;
                                tensuData.TOKUTEN_5 = null;
                                tensuData.TOKUTEN_6 = null;
                                tensuData.TOKUTEN_7 = null;
                                tensuData.TOKUTEN_8 = null;
                                tensuData.TOKUTEN_GOKEI = null;
                                tensuData.IS_SYUKKETU = 1;
                            }

                            // データ更新
                            if (!dc.TOKUTEN_DAT.ExecuteParametrerOfUpdateOrInsert(tensuData)) return false;
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                // ログ出力
                LoggerWrap.Warning(ex.Message, ex.StackTrace);
                // As in SetTokutenData, the exception is logged as a warning and reported only
                // through the false result.
                processResult = false;
            }
            return processResult;
        }

        /// <summary>
        /// 単元得点データが存在するか判定する。
        /// </summary>
        /// <param name="dc">集計データコンテキスト</param>
        /// <param name="jidoData">児童データのリスト</param>
        /// <param name="setting">設定値データ</param>
        /// <returns>判定結果（true：正常、false：異常）</returns>
        public bool IsExistTensuTokutenData(ShukeiDataContext dc, List<JidoData> jidoData, CurrentSettingValues setting)
        {
            // Returns true when at least one jido in jidoData already has a TOKUTEN_DAT row for
            // setting.TangenCd with a non-null TOKUTEN_GOKEI. Rows cleared for absence have a null
            // total, so they do not count.
            bool isResult = false;
            try
            {
                // マッチング
                var jidos = jidoData.ToList();
                // The TOKUTEN_GOKEI filter is applied after the rows are read.
                var tokutens = dc.TOKUTEN_DAT.FindListByJidoAndTangenCd(jidoData, setting.TangenCd).Where(q => q.TOKUTEN_GOKEI != null).ToList();
                var list = jidos.Join(tokutens,
                            jido => jido.JIDO_CD,
                            tokuten => tokuten.JIDO_CD,
                            (jido, tokuten) => new { jido.JIDO_CD }).ToList();
                // A single matching jido is enough to make the result true.
                if (list.Count() > 0) isResult = true;
            }
            catch (Exception ex)
            {
                // ログ出力
                LoggerWrap.Error(ex.Message, ex.StackTrace);
                // Unlike the two Set methods, this one rethrows wrapped in ApplicationException
                // instead of returning false.
                throw new ApplicationException("単元得点データが存在するか判定", ex);
            }
            return isResult;
        }

        /// <summary>
        /// 値から換算値を取得する。
        /// </summary>
        /// <param name="value">値</param>
        /// <param name="haiten">配点</param>
        public int? GetValueOfIndex(string value, int haiten)
        {
            // Turns one right-grid cell's text into points for a question worth haiten. The result
            // is null when the cell is null or empty, or when it cannot be read as a number.
            int? result = 0;
            // A null value returns null before any other case is checked.
            if (value == null) return null;

            try
            {
                switch (value)
                {
                    // "○" is full marks, so a haiten of 5 gives 5.
                    case "○":
                        result = haiten;
                        break;
                    // "×" gives 0, which is stored as a real zero and not as an empty cell.
                    case "×":
                        result = 0;
                        break;
                    // "△" uses integer division, so a haiten of 5 gives 2 and a haiten of 4 gives
                    // 2.
                    case "△":
                        result = haiten / 2;
                        break;
                    // An empty string means no entry, which is distinct from a score of 0.
                    case "":
                        result = null;
                        break;
                    // Any other text is parsed as an integer and returned as parsed; for example,
                    // "7" gives 7 whatever haiten is.
                    default:
                        try
                        {
                            result = Convert.ToInt32(value);
                        }
                        catch (Exception ex)
                        {
                            // ログ出力
                            LoggerWrap.Warning(ex.Message, ex.StackTrace);
                            // Convert.ToInt32 throws on text such as "1.5", "abc" or a value out
                            // of int range. The error is logged as a warning and the cell becomes
                            // null.
                            result = null;
                        }
                        break;
                }
            }
            catch (Exception ex)
            {
                // ログ出力
                LoggerWrap.Warning(ex.Message, ex.StackTrace);
            }

            // If the outer catch were ever reached, result would keep whatever value it already
            // held, starting from 0.
            return result;
        }
        #endregion
    }
}
