/*
 * Builds the column layouts and the data tables behind a score summary grid: per student, a score
 * for each KANTEN of each TANGEN, unit totals and judgements, an overall total, rate and
 * judgement, plus a one-row class-average footer. SetScaleOfGrid stores sizes in gridScaleData,
 * which every AddDataColumn builder reads, so it has to run before them.
 * GetTangenHasKantenEachOfTangenData turns unit rows into TANGEN-with-KANTEN lists, optionally
 * after GetTangenJyunkyoData has merged units by TANGEN_JYUNKYO_CD. Those lists drive both the
 * column builders and CreateTokutenForGridData, which must produce identical column names for the
 * settings and the table to meet. GetJidoDataLeftGrid and CreateHeikinForGridData then derive the
 * left-pane and footer tables from the filled score table. The builders also clear DISP_FLG on the
 * caller's KantenData objects, and every data-building method logs a failure and rethrows it as
 * ApplicationException.
 */
namespace jalleNo.ShukeiOutput.Logics
{
    #region Usings
    using System;
    using System.Collections.Generic;
    using System.Data;
    using System.Drawing;
    using System.Linq;

    using jalleNo.Common.Logics;

    using zaltaZo.Base.Extensions;
    using zaltaZo.Common.Misc;
    using zaltaZo.Common.Utils;
    using zaltaZo.Data.Constants;
    using zaltaZo.Data.Entities;
    using zaltaZo.Data.Enums;
    using zaltaZo.Data.Models;
    using zaltaZo.ShukeiOutput.Logics;

    using Constants = zaltaZo.Data.Constants.Constants;
    #endregion Usings

    /// <summary>
    /// 集計表画面のロジック
    /// </summary>
    public class OutputTangenLogic : Common.Logics.BaseLogic, IOutputTangenLogic
    {
        /// <summary>
        /// Fixed pixel width of the SOGO_TOTATU data cell in AddDataColumnLeft. Unlike the
        /// gridScaleData widths it ignores the large-font mode, so in large mode that cell stays 32
        /// wide while its header label above it is DEFAULT_WIDTH, which is 60.
        /// </summary>
        private const int GridKantenWidth = 32;
        /// <summary>
        /// Fixed height of 21, used both as NARROW_HEIGHT in SetScaleOfGrid and as the SOGO_TOTATU
        /// cell height. Neither use changes with the font mode.
        /// </summary>
        private const int GridCellDefaultHeight = 21;
        /// <summary>
        /// Rounding mode for the Math.Round call that averages observation values in
        /// CreateTokutenForGridData. A midpoint rounds away from zero rather than to even, so a sum
        /// of 9 over 4 values gives 2.25, which becomes 2.3, not 2.2.
        /// </summary>
        private const MidpointRounding Away = MidpointRounding.AwayFromZero;

        /// <inheritdoc />
        public override void SetScaleOfGrid(CurrentSettingValues setting)
        {
            // Picks one of two fixed size sets from IsLargeFontMode and replaces gridScaleData
            // with it. For example, DEFAULT_WIDTH is 45 in normal mode and 60 in large mode,
            // DEFAULT_HEIGHT is 25 or 30, and the score font is 11 or 16. The AddDataColumn
            // builders read these values when they create each setting. Settings built before this
            // call therefore keep whatever sizes were stored then. DUMMY_WIDTH and DUMMY_HEIGHT of
            // 1 are used as the size on the spanned axis of labels that cover several cells, such
            // as HEAD_TANGEN across two columns.
            this.gridScaleData = new GridScaleData
                                     {
                                         DUMMY_WIDTH = 1, 
                                         DUMMY_HEIGHT = 1,
                                         SYUSSEKIBANGO_WIDTH = setting.AppRecodeData.IsLargeFontMode ? 45 : 30, 
                                         JIDO_NAME_WIDTH = setting.AppRecodeData.IsLargeFontMode ? 180 : 120, 
                                         DEFAULT_WIDTH = setting.AppRecodeData.IsLargeFontMode ? 60 : 45,
                                         DEFAULT_HEIGHT = setting.AppRecodeData.IsLargeFontMode ? 30 : 25, 
                                         NARROW_HEIGHT = GridCellDefaultHeight, 
                                         FONT_SIZE_JIDO_NAME = setting.AppRecodeData.IsLargeFontMode ? 14f : 9f, 
                                         FONT_SIZE_SYUKKETU_BANGO = setting.AppRecodeData.IsLargeFontMode ? 14f : 9f, 
                                         FONT_SIZE_CAPTION = setting.AppRecodeData.IsLargeFontMode ? 14f : 9f,
                                         FONT_SIZE_CAPTION_SMALL = setting.AppRecodeData.IsLargeFontMode ? 12f : 8f, 
                                         FONT_SIZE_SCORE = setting.AppRecodeData.IsLargeFontMode ? 16f : 11f, 
                                         CUSTOM_WIDTH = setting.AppRecodeData.IsLargeFontMode ? 88 : 56
                                     };
        }

        /// <summary>
        /// グリッド左側の列を作成する
        /// </summary>
        /// <param name="tangenHasKantenData">単元の観点データ</param>
        /// <returns>処理結果</returns>
        public List<AddGridColumnSetting> AddDataColumnLeft(List<TangenHasKantenData> tangenHasKantenData)
        {
            // Builds the fixed left pane. OriginXY is {column, row} and SpanXY is {columns, rows}.
            // Rows 0 to 2 hold header labels and row 3 holds the data cell. Column 0 is the
            // number, column 1 the name, column 2 the overall total, column 3 the rate and column
            // 4 the judgement. Hidden entries follow at the end. columnCol and headCaptionRow are
            // advanced between blocks, so the order of the Add calls below decides every position.
            List<AddGridColumnSetting> returnSetting = new List<AddGridColumnSetting>();
            var columnCol = 0;
            var headCaptionRow = 0;
            var sogoTokutenRow = 0;

            // Adds up the weighted total allotment of every unit for the caption of
            // HEAD_SOGO_TOKUTEN. For example, units with 100 and 50 give "150", and an empty list
            // gives "0". A unit whose HAITEN_GOKEI_OMOMI is null makes .Value throw
            // InvalidOperationException. This method has no catch, so that exception goes straight
            // to the caller.
            foreach (TangenHasKantenData tangen in tangenHasKantenData.ToList())
            {
                sogoTokutenRow += tangen.HAITEN_GOKEI_OMOMI.Value;
            }

            // The unit-name caption at column 0, row 0 spans columns 0 and 1, sitting above the
            // number and name columns. Its height of 2.5 × DEFAULT_HEIGHT is truncated by the int
            // cast: 62.5 becomes 62 in normal mode and 75 stays 75 in large mode.
            // AddDataColumnRight uses the same factor for its per-unit HEAD_TANGEN_ labels, so the
            // first header row has the same height on both panes.
            returnSetting.Add(new AddGridColumnSetting
                                  {
                                      ColumnName = "HEAD_TANGEN", 
                                      HeaderCaption = "単元名", 
                                      OriginXY = new[] { columnCol, headCaptionRow }, 
                                      SpanXY = new[] { 2, 1 }, 
                                      PreferredLabelSizeWH = new Size(this.gridScaleData.DUMMY_WIDTH, (int)(this.gridScaleData.DEFAULT_HEIGHT * 2.5f)), 
                                      LabelPosition = InfragisticsLabelPosition.Default, 
                                      HeaderTextHAlign = InfragisticsHAlign.Center, 
                                      TextHAlign = InfragisticsHAlign.Center, 
                                      HeaderBackColor = Color.LightCyan, 
                                      HeaderFontSize = this.gridScaleData.FONT_SIZE_CAPTION
                                  });

            headCaptionRow++;
            // The second header row, the KANTEN caption, also spans columns 0 and 1. Its height of
            // 4 × DEFAULT_HEIGHT matches the KANTEN name labels that AddDataColumnRight places in
            // the same row.
            returnSetting.Add(new AddGridColumnSetting
                                  {
                                      ColumnName = "HEAD_KANTEN", 
                                      HeaderCaption = "観点名", 
                                      OriginXY = new[] { columnCol, headCaptionRow }, 
                                      SpanXY = new[] { 2, 1 }, 
                                      PreferredLabelSizeWH = new Size(this.gridScaleData.DUMMY_WIDTH, this.gridScaleData.DEFAULT_HEIGHT * 4), 
                                      LabelPosition = InfragisticsLabelPosition.Default, 
                                      HeaderTextHAlign = InfragisticsHAlign.Center, 
                                      TextHAlign = InfragisticsHAlign.Center, 
                                      HeaderBackColor = Color.LightCyan, 
                                      HeaderFontSize = this.gridScaleData.FONT_SIZE_CAPTION
                                  });

            headCaptionRow++;
            // headCaptionRow is now 2, the last header row. Each visible column gets a header
            // label here and a data cell one row below at headCaptionRow + 1. Label and cell share
            // the same width so they stay aligned.
            returnSetting.Add(new AddGridColumnSetting
                                  {
                                      ColumnName = "HEAD_SYUSSEKI_BANGO", 
                                      HeaderCaption = "番号", 
                                      OriginXY = new[] { columnCol, headCaptionRow }, 
                                      SpanXY = new[] { 1, 1 }, 
                                      PreferredLabelSizeWH = new Size(this.gridScaleData.SYUSSEKIBANGO_WIDTH, this.gridScaleData.DEFAULT_HEIGHT), 
                                      LabelPosition = InfragisticsLabelPosition.Default, 
                                      HeaderTextHAlign = InfragisticsHAlign.Center, 
                                      HeaderBackColor = Color.LightCyan, 
                                      HeaderFontSize = this.gridScaleData.FONT_SIZE_CAPTION
                                  });
            // The number data cell is read-only. It is filled from the SYUSSEKI_BANGO column that
            // CreateTokutenForGridData and GetJidoDataLeftGrid create under the same name.
            returnSetting.Add(new AddGridColumnSetting
                                  {
                                      ColumnName = "SYUSSEKI_BANGO", 
                                      OriginXY = new[] { columnCol, headCaptionRow + 1 }, 
                                      SpanXY = new[] { 1, 1 }, 
                                      PreferredCellSizeWH = new Size(this.gridScaleData.SYUSSEKIBANGO_WIDTH, this.gridScaleData.DEFAULT_HEIGHT), 
                                      LabelPosition = InfragisticsLabelPosition.Left, 
                                      TextHAlign = InfragisticsHAlign.Center, 
                                      BackColor = Color.LightYellow, 
                                      IsReadOnly = true,
                                      CellFontSize = this.gridScaleData.FONT_SIZE_SYUKKETU_BANGO
                                  });

            // Column 1 holds the name. Only rows 2 and 3 are added for it because the two spanning
            // captions above already cover rows 0 and 1 of this column.
            columnCol++;
            returnSetting.Add(new AddGridColumnSetting
                                  {
                                      ColumnName = "HEAD_JIDO_NAME", 
                                      HeaderCaption = "名前／単元配点", 
                                      OriginXY = new[] { columnCol, headCaptionRow }, 
                                      SpanXY = new[] { 1, 1 }, 
                                      PreferredLabelSizeWH = new Size(this.gridScaleData.JIDO_NAME_WIDTH, this.gridScaleData.DEFAULT_HEIGHT), 
                                      LabelPosition = InfragisticsLabelPosition.Default, 
                                      HeaderTextHAlign = InfragisticsHAlign.Center, 
                                      HeaderBackColor = Color.LightCyan, 
                                      HeaderFontSize = this.gridScaleData.FONT_SIZE_CAPTION
                                  });
            // Left-aligned, read-only name cell at 120 (normal) or 180 (large) wide, the same
            // JIDO_NAME_WIDTH the footer's FOOTER_HEIKIN label uses in AddDataColumnLeftB.
            returnSetting.Add(new AddGridColumnSetting
                                  {
                                      ColumnName = "JIDO_NAME", 
                                      OriginXY = new[] { columnCol, headCaptionRow + 1 }, 
                                      SpanXY = new[] { 1, 1 }, 
                                      PreferredCellSizeWH = new Size(this.gridScaleData.JIDO_NAME_WIDTH, this.gridScaleData.DEFAULT_HEIGHT), 
                                      LabelPosition = InfragisticsLabelPosition.Left, 
                                      TextHAlign = InfragisticsHAlign.Left, 
                                      BackColor = Color.LightYellow, 
                                      IsReadOnly = true,
                                      CellFontSize = this.gridScaleData.FONT_SIZE_JIDO_NAME
                                  });

            // Column 2 has no spanning caption above it, so its first label starts at row 0 and
            // covers rows 0 and 1 with rotated text. Row 2 then takes the summed allotment and row
            // 3 the data. All three are 1.2 × DEFAULT_WIDTH wide, which is 54 in normal mode and
            // 72 in large mode. HEIKIN_SOGO_GOKEI in the footer uses the same width.
            columnCol++;
            returnSetting.Add(new AddGridColumnSetting
                                  {
                                      ColumnName = "HEAD_SOGO_GOKEI", 
                                      HeaderCaption = "テスト総得点", 
                                      OriginXY = new[] { columnCol, 0 }, 
                                      SpanXY = new[] { 1, 2 }, 
                                      PreferredLabelSizeWH = new Size((int)(this.gridScaleData.DEFAULT_WIDTH * 1.2f), this.gridScaleData.DUMMY_HEIGHT), 
                                      LabelPosition = InfragisticsLabelPosition.Default, 
                                      TextOrientation = InfragisticsTextOrientationInfo.HorizontalNegative90Degrees, 
                                      HeaderTextHAlign = InfragisticsHAlign.Center, 
                                      TextHAlign = InfragisticsHAlign.Center, 
                                      HeaderBackColor = Color.LightCyan, 
                                      HeaderFontSize = this.gridScaleData.FONT_SIZE_CAPTION
                                  });

            // Caption is the allotment total computed at the top of this method. It is fixed when
            // the settings are built, so it reflects the unit list passed in and not any later
            // change.
            returnSetting.Add(new AddGridColumnSetting
                                  {
                                      ColumnName = "HEAD_SOGO_TOKUTEN", 
                                      HeaderCaption = sogoTokutenRow.ToString(), 
                                      OriginXY = new[] { columnCol, headCaptionRow }, 
                                      SpanXY = new[] { 1, 1 }, 
                                      PreferredLabelSizeWH = new Size((int)(this.gridScaleData.DEFAULT_WIDTH * 1.2f), this.gridScaleData.DEFAULT_HEIGHT), 
                                      LabelPosition = InfragisticsLabelPosition.Default, 
                                      HeaderTextHAlign = InfragisticsHAlign.Center, 
                                      TextHAlign = InfragisticsHAlign.Center, 
                                      HeaderBackColor = Color.LightCyan, 
                                      HeaderFontSize = this.gridScaleData.FONT_SIZE_CAPTION
                                  });
            // Right-aligned, read-only data cell for the overall total string that
            // CreateTokutenForGridData writes into SOGO_GOKEI. It is left empty for students with
            // no valid unit.
            returnSetting.Add(new AddGridColumnSetting
                                  {
                                      ColumnName = "SOGO_GOKEI", 
                                      HeaderCaption = string.Empty, 
                                      OriginXY = new[] { columnCol, headCaptionRow + 1 }, 
                                      SpanXY = new[] { 1, 1 }, 
                                      PreferredCellSizeWH = new Size((int)(this.gridScaleData.DEFAULT_WIDTH * 1.2f), this.gridScaleData.DEFAULT_HEIGHT), 
                                      LabelPosition = InfragisticsLabelPosition.Left, 
                                      TextHAlign = InfragisticsHAlign.Right, 
                                      BackColor = Color.LightGray, 
                                      IsReadOnly = true,
                                      CellFontName = "ＭＳ ゴシック", 
                                      CellFontSize = this.gridScaleData.FONT_SIZE_SCORE
                                  });
            // Columns 3 and 4 use a single label covering rows 0 to 2 (SpanXY {1, 3}) in place of
            // separate header rows. Their data cells still sit in row 3.
            columnCol++;
            returnSetting.Add(new AddGridColumnSetting
                                  {
                                      ColumnName = "HEAD_SOGO_TOTATU", 
                                      HeaderCaption = "到達度%", 
                                      OriginXY = new[] { columnCol, 0 }, 
                                      SpanXY = new[] { 1, 3 }, 
                                      PreferredLabelSizeWH = new Size(this.gridScaleData.DEFAULT_WIDTH, this.gridScaleData.DUMMY_HEIGHT), 
                                      LabelPosition = InfragisticsLabelPosition.Default, 
                                      TextOrientation = InfragisticsTextOrientationInfo.HorizontalNegative90Degrees, 
                                      HeaderTextHAlign = InfragisticsHAlign.Center, 
                                      TextHAlign = InfragisticsHAlign.Center, 
                                      HeaderBackColor = Color.LightCyan, 
                                      HeaderFontSize = this.gridScaleData.FONT_SIZE_CAPTION
                                  });
            // Unlike its header, this cell takes the fixed 32 × 21 size from the class constants
            // and not gridScaleData.
            returnSetting.Add(new AddGridColumnSetting
                                  {
                                      ColumnName = "SOGO_TOTATU", 
                                      HeaderCaption = string.Empty, 
                                      OriginXY = new[] { columnCol, headCaptionRow + 1 }, 
                                      SpanXY = new[] { 1, 1 }, 
                                      PreferredCellSizeWH = new Size(GridKantenWidth, GridCellDefaultHeight), 
                                      LabelPosition = InfragisticsLabelPosition.Left, 
                                      TextHAlign = InfragisticsHAlign.Right, 
                                      BackColor = Color.LightGray, 
                                      IsReadOnly = true,
                                      CellFontName = "ＭＳ ゴシック", 
                                      CellFontSize = this.gridScaleData.FONT_SIZE_SCORE
                                  });

            // Judgement column, laid out like the rate column. It shows the SOGO_HANTEI result
            // that CreateTokutenForGridData computes with the overall criteria.
            columnCol++;
            returnSetting.Add(new AddGridColumnSetting
                                  {
                                      ColumnName = "HAED_SOGO_HANTEI", 
                                      HeaderCaption = "判定", 
                                      OriginXY = new[] { columnCol, 0 }, 
                                      SpanXY = new[] { 1, 3 }, 
                                      PreferredLabelSizeWH = new Size(this.gridScaleData.DEFAULT_WIDTH, this.gridScaleData.DUMMY_HEIGHT), 
                                      LabelPosition = InfragisticsLabelPosition.Default, 
                                      TextOrientation = InfragisticsTextOrientationInfo.HorizontalNegative90Degrees, 
                                      HeaderTextHAlign = InfragisticsHAlign.Center, 
                                      TextHAlign = InfragisticsHAlign.Center, 
                                      HeaderBackColor = Color.LightCyan, 
                                      HeaderFontSize = this.gridScaleData.FONT_SIZE_CAPTION
                                  });
            returnSetting.Add(new AddGridColumnSetting
                                  {
                                      ColumnName = "SOGO_HANTEI", 
                                      HeaderCaption = string.Empty, 
                                      OriginXY = new[] { columnCol, headCaptionRow + 1 }, 
                                      SpanXY = new[] { 1, 1 }, 
                                      PreferredCellSizeWH = new Size(this.gridScaleData.DEFAULT_WIDTH, this.gridScaleData.DUMMY_HEIGHT), 
                                      LabelPosition = InfragisticsLabelPosition.Left, 
                                      TextHAlign = InfragisticsHAlign.Center, 
                                      BackColor = Color.LightGray, 
                                      IsReadOnly = true,
                                      CellFontName = "ＭＳ ゴシック", 
                                      CellFontSize = this.gridScaleData.FONT_SIZE_SCORE
                                  });
            // These entries have no position and InnerFlg set to true. AddDataColumnRight sets the
            // same flag to the negation of its display settings, so true marks a column that is
            // not shown.
            returnSetting.Add(new AddGridColumnSetting { ColumnName = "CLASS_CD", HeaderCaption = string.Empty, InnerFlg = true });
            returnSetting.Add(new AddGridColumnSetting { ColumnName = "JIDO_CD", HeaderCaption = string.Empty, InnerFlg = true });
            returnSetting.Add(new AddGridColumnSetting { ColumnName = "JIDO_NAME_KANA", HeaderCaption = string.Empty, InnerFlg = true });
            returnSetting.Add(new AddGridColumnSetting { ColumnName = "SEIBETU", HeaderCaption = string.Empty, InnerFlg = true });
            returnSetting.Add(new AddGridColumnSetting { ColumnName = "TENSYUTU", HeaderCaption = string.Empty, InnerFlg = true });
            returnSetting.Add(new AddGridColumnSetting { ColumnName = "SENTAKU_FLG", HeaderCaption = string.Empty, InnerFlg = true });
            returnSetting.Add(new AddGridColumnSetting { ColumnName = "SEISEKI_ORDER", HeaderCaption = string.Empty, InnerFlg = true });

            return returnSetting;
        }

        /// <summary>
        /// グリッド左側の列を作成する
        /// </summary>
        /// <param name="heikinTokutenDataTable">平均点データ</param>
        /// <returns>処理結果</returns>
        public List<AddGridColumnSetting> AddDataColumnLeftB(DataTable heikinTokutenDataTable)
        {
            // Builds the single footer row for the left pane. Each label is at row 0 in columns 0
            // to 4, with the same widths as the header columns above it: 30, 120, 54, 45 and 45 in
            // normal mode. The total and rate captions are looked up by name in
            // heikinTokutenDataTable through GetHeikinDataTableValue. SOGO_GOKEI and SOGO_TOTATU
            // are names that CreateHeikinForGridData averages.
            List<AddGridColumnSetting> returnSetting = new List<AddGridColumnSetting>();
            var columnCol = 0;
            var footerCaptionRow = 0;

            // フッターダミー
            returnSetting.Add(new AddGridColumnSetting
                                  {
                                      ColumnName = "FOOTER_DUMMY", 
                                      HeaderCaption = string.Empty, 
                                      OriginXY = new[] { columnCol, footerCaptionRow }, 
                                      SpanXY = new[] { 1, 1 }, 
                                      PreferredLabelSizeWH = new Size(this.gridScaleData.SYUSSEKIBANGO_WIDTH, this.gridScaleData.DEFAULT_HEIGHT), 
                                      LabelPosition = InfragisticsLabelPosition.Default, 
                                      HeaderTextHAlign = InfragisticsHAlign.Center, 
                                      TextHAlign = InfragisticsHAlign.Right, 
                                      HeaderBackColor = Color.LightCyan, 
                                      HeaderFontSize = this.gridScaleData.FONT_SIZE_CAPTION
                                  });
            columnCol++;
            // The caption label sits under the name column and reuses JIDO_NAME_WIDTH so the
            // averages to its right line up with the header columns.
            returnSetting.Add(new AddGridColumnSetting
                                  {
                                      ColumnName = "FOOTER_HEIKIN", 
                                      HeaderCaption = "学級平均", 
                                      OriginXY = new[] { columnCol, footerCaptionRow }, 
                                      SpanXY = new[] { 1, 1 }, 
                                      PreferredLabelSizeWH = new Size(this.gridScaleData.JIDO_NAME_WIDTH, this.gridScaleData.DEFAULT_HEIGHT), 
                                      LabelPosition = InfragisticsLabelPosition.Default, 
                                      HeaderTextHAlign = InfragisticsHAlign.Center, 
                                      HeaderBackColor = Color.LightCyan, 
                                      HeaderFontSize = this.gridScaleData.FONT_SIZE_CAPTION
                                  });
            columnCol++;
            // The caption is the class average of the overall total. It is read when this setting
            // is built, so a later change to the average table is not reflected.
            returnSetting.Add(new AddGridColumnSetting
                                  {
                                      ColumnName = "HEIKIN_SOGO_GOKEI", 
                                      HeaderCaption = this.GetHeikinDataTableValue(heikinTokutenDataTable, "SOGO_GOKEI"), 
                                      OriginXY = new[] { columnCol, footerCaptionRow }, 
                                      SpanXY = new[] { 1, 1 }, 
                                      PreferredLabelSizeWH = new Size((int)(this.gridScaleData.DEFAULT_WIDTH * 1.2f), this.gridScaleData.DEFAULT_HEIGHT), 
                                      LabelPosition = InfragisticsLabelPosition.Default, 
                                      HeaderTextHAlign = InfragisticsHAlign.Right, 
                                      HeaderBackColor = Color.LightCyan, 
                                      HeaderFontSize = this.gridScaleData.FONT_SIZE_CAPTION
                                  });
            columnCol++;
            // Average rate sits under SOGO_TOTATU and is right-aligned like the numbers above it.
            returnSetting.Add(new AddGridColumnSetting
                                  {
                                      ColumnName = "HEIKIN_SOGO_TOTATU", 
                                      HeaderCaption = this.GetHeikinDataTableValue(heikinTokutenDataTable, "SOGO_TOTATU"), 
                                      OriginXY = new[] { columnCol, footerCaptionRow }, 
                                      SpanXY = new[] { 1, 1 }, 
                                      PreferredLabelSizeWH = new Size(this.gridScaleData.DEFAULT_WIDTH, this.gridScaleData.DEFAULT_HEIGHT), 
                                      LabelPosition = InfragisticsLabelPosition.Default, 
                                      HeaderTextHAlign = InfragisticsHAlign.Right, 
                                      HeaderBackColor = Color.LightCyan, 
                                      HeaderFontSize = this.gridScaleData.FONT_SIZE_CAPTION
                                  });
            columnCol++;
            // The judgement footer stays empty. The column filter in CreateHeikinForGridData does
            // not match SOGO_HANTEI, so it has no average to show.
            returnSetting.Add(new AddGridColumnSetting
                                  {
                                      ColumnName = "FOOTER_SOGO_HANTEI", 
                                      HeaderCaption = string.Empty, 
                                      OriginXY = new[] { columnCol, footerCaptionRow }, 
                                      SpanXY = new[] { 1, 1 }, 
                                      PreferredLabelSizeWH = new Size(this.gridScaleData.DEFAULT_WIDTH, this.gridScaleData.DEFAULT_HEIGHT), 
                                      LabelPosition = InfragisticsLabelPosition.Default, 
                                      HeaderTextHAlign = InfragisticsHAlign.Center, 
                                      HeaderBackColor = Color.LightCyan, 
                                      HeaderFontSize = this.gridScaleData.FONT_SIZE_CAPTION
                                  });

            return returnSetting;
        }

        /// <summary>
        /// グリッド右側の列を作成する
        /// </summary>
        /// <param name="tangenHasKantenData">単元の観点データ</param>
        /// <param name="setting">共通設定</param>
        /// <returns>処理結果</returns>
        public List<AddGridColumnSetting> AddDataColumnRight(List<TangenHasKantenData> tangenHasKantenData, CurrentSettingValues setting)
        {
            // Builds the right pane as a block of columns for each unit, placed side by side: one
            // column per KANTEN, then the unit total, then the unit judgement. columnCol keeps
            // counting across units, so units with 4 and 3 KANTEN take columns 0–5 and 6–10.
            // Within a block, row 0 is the unit name, row 1 the KANTEN name, row 2 the allotment
            // and row 3 the data.
            var returnSetting = new List<AddGridColumnSetting>();
            var columnCol = 0;

            // The display settings are reduced to booleans once. Each visible setting below uses
            // the negation as InnerFlg, so switching a display setting off hides its columns
            // without changing any positions.
            bool dispKantenGokei = setting.DispKantenGokei == BOOL_YES_NO.YES;
            bool dispKanitai = setting.DispKanitai == BOOL_YES_NO.YES;
            bool dispSyukeiHantei = setting.DispShukeiHantei == BOOL_YES_NO.YES;
            // Score cells are right-aligned in TOKUTEN mode, where CreateTokutenForGridData writes
            // number strings. In any other mode they are centered, for example in ALPHABET mode,
            // where the cell holds a GetHanteiABC result.
            InfragisticsHAlign alighOfTokutenValue = setting.DispModeType == DISP_MODE.TOKUTEN ? InfragisticsHAlign.Right : InfragisticsHAlign.Center;

            // With an empty list, no unit blocks are built and only the trailing hidden entries
            // are returned.
            if (tangenHasKantenData.Count > 0)
            {
                foreach (var tangen in tangenHasKantenData.ToList())
                {
                    // Reset to 0 for each unit and never advanced. The rows used below are the
                    // fixed offsets +1 to +3.
                    int headCaptionRow = 0;
                    string tangenCd = tangen.TANGEN_CD;

                    var tempKanten = tangen.KantenData.ToList();
                    // maxRow is used as the column span of the unit name: one column per KANTEN
                    // plus the total and judgement columns. This equals the number of times
                    // columnCol advances in this iteration, so 4 KANTEN give a span of 6. Hidden
                    // KANTEN count too, because their columns still advance columnCol.
                    int maxRow = tempKanten.Count() + 2;
                    returnSetting.Add(new AddGridColumnSetting { ColumnName = "DOWNLOAD_CD_" + tangenCd, HeaderCaption = string.Empty, InnerFlg = true });

                    // 単元名
                    returnSetting.Add(new AddGridColumnSetting
                                          {
                                              ColumnName = "HEAD_TANGEN_" + tangenCd, 
                                              HeaderCaption = tangen.TANGEN_NAME ?? string.Empty, 
                                              OriginXY = new[] { columnCol, headCaptionRow }, 
                                              SpanXY = new[] { maxRow, 1 }, 
                                              PreferredLabelSizeWH = new Size(this.gridScaleData.DUMMY_WIDTH, (int)(this.gridScaleData.DEFAULT_HEIGHT * 2.5f)), 
                                              LabelPosition = InfragisticsLabelPosition.Default, 
                                              HeaderTextHAlign = InfragisticsHAlign.Left, 
                                              TextHAlign = InfragisticsHAlign.Left, 
                                              HeaderBackColor = Color.LightCyan, 
                                              HeaderFontSize = this.gridScaleData.FONT_SIZE_CAPTION
                                          });

                    // KANTEN are placed in ORDERNO order. CreateTokutenForGridData creates its
                    // table columns in YOROKU_ORDERNO order, and the two sides share the column
                    // names built from kantenCd and tangenCd.
                    foreach (var kanten in tempKanten.OrderBy(o => o.ORDERNO).ToList())
                    {
                        // These writes change DISP_FLG on the KantenData objects held in the
                        // caller's list. ToList copies the list but not its elements, so the
                        // change stays after this method returns. The flag is only cleared here
                        // and never set, so a KANTEN already hidden by
                        // GetTangenHasKantenEachOfTangenData stays hidden.
                        if (tangen.KYOKA_CD == Constants.KyokaCdJapanese && kanten.KANTEN_CD == Constants.KantenCdThinking)
                        {
                            // 国語の思考「思判」の観点名を表示しない
                            kanten.DISP_FLG = false;
                        }

                        // 分割フラグをチェック
                        if (setting.DispKantenBunkatu == KANTEN_BUNKATU.BUNKATU && tangen.KYOKA_CD == Constants.KyokaCdJapanese)
                        {
                            // 分割の場合、国語「不微分積分」は表示しない
                            if (kanten.BUNKATU == BunkatuCd.KnowledgeAndSkillBunkatu)
                            {
                                kanten.DISP_FLG = false;
                            }
                        }
                        else
                        {
                            // 分割でない場合、回避の観点は表示しない
                            if (kanten.BUNKATU == BunkatuCd.KnowledgeAndSkillTotal)
                            {
                                kanten.DISP_FLG = false;
                            }
                        }

                        // Two-digit code, so KANTEN_CD 3 gives "03" and a column name such as
                        // TOKUTEN_03_ followed by the unit code. CreateTokutenForGridData formats
                        // codes the same way, which is what lets these settings find the table
                        // columns.
                        var kantenCd = kanten.KANTEN_CD.ToString("00");

                        // The hidden raw-score column is added for every KANTEN, visible or not.
                        // CreateHeikinForGridData averages the RAW_TOKUTEN_ values, and
                        // AddDataColumnRightB reads those averages back under this same name.
                        returnSetting.Add(new AddGridColumnSetting { ColumnName = "RAW_TOKUTEN_" + kantenCd + "_" + tangenCd, HeaderCaption = string.Empty, InnerFlg = true });
                        // A non-zero HYOKA_TYPE marks the entry that
                        // GetTangenHasKantenEachOfTangenData builds for the attitude KANTEN with
                        // HYOKA_TYPE 1. Its visibility follows DispKanitai and not DISP_FLG. It
                        // has no allotment label, so its name label spans rows 1 and 2. Its height
                        // of 5 × DEFAULT_HEIGHT equals the 4 × plus 1 × of the name and allotment
                        // labels of the other KANTEN.
                        if (kanten.HYOKA_TYPE != 0)
                        {
                            // 観点を表示
                            returnSetting.Add(new AddGridColumnSetting
                                                  {
                                                      InnerFlg = !dispKanitai, 
                                                      ColumnName = "HEAD_KANTEN_" + kantenCd + "_" + tangenCd,
                                                      TextOrientation = InfragisticsTextOrientationInfo.Horizontal90Degrees, 
                                                      HeaderCaption = kanten.KANTEN_NAME ?? string.Empty,
                                                      OriginXY = new[] { columnCol, headCaptionRow + 1 }, 
                                                      SpanXY = new[] { 1, 2 }, 
                                                      PreferredLabelSizeWH = new Size(this.gridScaleData.CUSTOM_WIDTH, this.gridScaleData.DEFAULT_HEIGHT * 5), 
                                                      LabelPosition = InfragisticsLabelPosition.Default, 
                                                      HeaderTextHAlign = InfragisticsHAlign.Center, 
                                                      TextHAlign = InfragisticsHAlign.Center,
                                                      HeaderBackColor = Color.LightCyan,
                                                      HeaderFontSize = this.gridScaleData.FONT_SIZE_CAPTION
                                                  });
                            // The observation data cell is always centered, whatever the display
                            // mode, because CreateTokutenForGridData writes marks into it and not
                            // numbers.
                            returnSetting.Add(new AddGridColumnSetting
                                                  {
                                                      InnerFlg = !dispKanitai, 
                                                      ColumnName = "TOKUTEN_" + kantenCd + "_" + tangenCd, 
                                                      HeaderCaption = string.Empty, 
                                                      OriginXY = new[] { columnCol, headCaptionRow + 3 }, 
                                                      SpanXY = new[] { 1, 1 }, 
                                                      PreferredCellSizeWH = new Size(this.gridScaleData.DEFAULT_WIDTH, this.gridScaleData.DEFAULT_HEIGHT), 
                                                      LabelPosition = InfragisticsLabelPosition.Left, 
                                                      TextHAlign = InfragisticsHAlign.Center, 
                                                      IsReadOnly = true,
                                                      CellFontName = "ＭＳ ゴシック",
                                                      CellFontSize = this.gridScaleData.FONT_SIZE_SCORE
                                                  });
                        }
                        else
                        {
                            // Other KANTEN are shown or hidden through DISP_FLG, possibly cleared
                            // by the rules above. The name label takes row 1 only, leaving row 2
                            // for the allotment.
                            returnSetting.Add(new AddGridColumnSetting
                                                  {
                                                      InnerFlg = !kanten.DISP_FLG,
                                                      ColumnName = "HEAD_KANTEN_" + kantenCd + "_" + tangenCd, 
                                                      TextOrientation = InfragisticsTextOrientationInfo.Horizontal90Degrees, 
                                                      HeaderCaption = kanten.KANTEN_NAME ?? string.Empty,
                                                      OriginXY = new[] { columnCol, headCaptionRow + 1 }, 
                                                      SpanXY = new[] { 1, 1 }, 
                                                      PreferredLabelSizeWH = new Size(this.gridScaleData.CUSTOM_WIDTH, this.gridScaleData.DEFAULT_HEIGHT * 4), 
                                                      LabelPosition = InfragisticsLabelPosition.Default, 
                                                      HeaderTextHAlign = InfragisticsHAlign.Center, 
                                                      TextHAlign = InfragisticsHAlign.Center, 
                                                      HeaderBackColor = Color.LightCyan, 
                                                      HeaderFontSize = this.gridScaleData.FONT_SIZE_CAPTION
                                                  });
                            // The allotment caption is KANTEN_OMOMI_HAITEN.
                            // GetTangenHasKantenEachOfTangenData sets it to 0 when the unit has no
                            // positive allotment for this KANTEN.
                            returnSetting.Add(new AddGridColumnSetting
                                                  {
                                                      InnerFlg = !kanten.DISP_FLG,
                                                      ColumnName = "HAITEN_" + kantenCd + "_" + tangenCd, 
                                                      HeaderCaption = kanten.KANTEN_OMOMI_HAITEN.ToString() ?? string.Empty,
                                                      OriginXY = new[] { columnCol, headCaptionRow + 2 }, 
                                                      SpanXY = new[] { 1, 1 }, 
                                                      PreferredLabelSizeWH = new Size(this.gridScaleData.DEFAULT_WIDTH, this.gridScaleData.DEFAULT_HEIGHT), 
                                                      LabelPosition = InfragisticsLabelPosition.Default, 
                                                      HeaderTextHAlign = InfragisticsHAlign.Center, 
                                                      TextHAlign = InfragisticsHAlign.Center, 
                                                      HeaderBackColor = Color.LightCyan, 
                                                      HeaderFontSize = this.gridScaleData.FONT_SIZE_CAPTION
                                                  });
                            // Score cell in row 3. Its alignment follows the display mode chosen
                            // at the top of this method.
                            returnSetting.Add(new AddGridColumnSetting
                                                  {
                                                      InnerFlg = !kanten.DISP_FLG,
                                                      ColumnName = "TOKUTEN_" + kantenCd + "_" + tangenCd, 
                                                      HeaderCaption = string.Empty, 
                                                      OriginXY = new[] { columnCol, headCaptionRow + 3 }, 
                                                      SpanXY = new[] { 1, 1 }, 
                                                      PreferredCellSizeWH = new Size(this.gridScaleData.DEFAULT_WIDTH, this.gridScaleData.DEFAULT_HEIGHT), 
                                                      LabelPosition = InfragisticsLabelPosition.Left, 
                                                      TextHAlign = alighOfTokutenValue, 
                                                      IsReadOnly = true,
                                                      CellFontName = "ＭＳ ゴシック",
                                                      CellFontSize = this.gridScaleData.FONT_SIZE_SCORE
                                                  });
                        }

                        // columnCol advances even for hidden KANTEN, so a hidden column still
                        // holds its position and the span computed in maxRow stays correct.
                        columnCol++;
                    }

                    // Hidden raw unit total. CreateHeikinForGridData averages it and
                    // AddDataColumnRightB reads the average for its FOTTER_TANGEN_GOKEI_ label.
                    returnSetting.Add(new AddGridColumnSetting { ColumnName = "RAW_TANGEN_GOKEI_" + tangenCd, HeaderCaption = string.Empty, InnerFlg = true });

                    // 合計列
                    returnSetting.Add(new AddGridColumnSetting
                                          {
                                              InnerFlg = !dispKantenGokei,
                                              ColumnName = "HEAD_TANGEN_GOKEI_" + tangenCd, 
                                              HeaderCaption = "合計", 
                                              OriginXY = new[] { columnCol, headCaptionRow + 1 }, 
                                              SpanXY = new[] { 1, 1 }, 
                                              PreferredLabelSizeWH = new Size(this.gridScaleData.DEFAULT_WIDTH, this.gridScaleData.DEFAULT_HEIGHT * 3), 
                                              LabelPosition = InfragisticsLabelPosition.Default, 
                                              TextOrientation = InfragisticsTextOrientationInfo.HorizontalNegative90Degrees, 
                                              HeaderTextHAlign = InfragisticsHAlign.Center, 
                                              TextHAlign = InfragisticsHAlign.Center, 
                                              HeaderBackColor = Color.LightCyan, 
                                              HeaderFontSize = this.gridScaleData.FONT_SIZE_CAPTION
                                          });
                    // Caption is the unit's weighted total allotment. HAITEN_GOKEI_OMOMI is a
                    // nullable int, and ToString on a null one gives an empty string, so the label
                    // shows blank rather than throwing.
                    returnSetting.Add(new AddGridColumnSetting
                                          {
                                              InnerFlg = !dispKantenGokei,
                                              ColumnName = "HEAD_HAITEN_GOKEI_" + tangenCd,
                                              HeaderCaption = tangen.HAITEN_GOKEI_OMOMI.ToString() ?? string.Empty,
                                              OriginXY = new[] { columnCol, headCaptionRow + 2 }, 
                                              SpanXY = new[] { 1, 1 }, 
                                              PreferredLabelSizeWH = new Size(this.gridScaleData.DEFAULT_WIDTH, this.gridScaleData.DEFAULT_HEIGHT), 
                                              LabelPosition = InfragisticsLabelPosition.Default, 
                                              HeaderTextHAlign = InfragisticsHAlign.Center,
                                              TextHAlign = InfragisticsHAlign.Center, 
                                              HeaderBackColor = Color.LightCyan, 
                                              HeaderFontSize = this.gridScaleData.FONT_SIZE_CAPTION
                                          });

                    // Right-aligned unit total cell, shown only when DispKantenGokei is on.
                    // CreateTokutenForGridData fills it only when the student has at least one
                    // score in the unit.
                    returnSetting.Add(new AddGridColumnSetting
                                          {
                                              InnerFlg = !dispKantenGokei, 
                                              ColumnName = "TANGEN_GOKEI_" + tangenCd,
                                              HeaderCaption = string.Empty,
                                              OriginXY = new[] { columnCol, headCaptionRow + 3 }, 
                                              SpanXY = new[] { 1, 1 }, 
                                              PreferredCellSizeWH = new Size(this.gridScaleData.DEFAULT_WIDTH, this.gridScaleData.DEFAULT_HEIGHT), 
                                              LabelPosition = InfragisticsLabelPosition.Left, 
                                              TextHAlign = InfragisticsHAlign.Right, 
                                              IsReadOnly = true,
                                              CellFontName = "ＭＳ ゴシック", 
                                              CellFontSize = this.gridScaleData.FONT_SIZE_SCORE
                                          });

                    // Move to the judgement column of this unit. Its label covers rows 1 and 2
                    // because there is no allotment to show for a judgement.
                    columnCol++;

                    // 合否列
                    returnSetting.Add(new AddGridColumnSetting
                                          {
                                              InnerFlg = !dispSyukeiHantei, 
                                              ColumnName = "HEAD_TANGEN_HANTEN_" + tangenCd, 
                                              HeaderCaption = "判定", 
                                              OriginXY = new[] { columnCol, headCaptionRow + 1 }, 
                                              SpanXY = new[] { 1, 2 }, 
                                              PreferredLabelSizeWH = new Size(this.gridScaleData.DEFAULT_WIDTH, this.gridScaleData.DUMMY_HEIGHT), 
                                              LabelPosition = InfragisticsLabelPosition.Default, 
                                              TextOrientation = InfragisticsTextOrientationInfo.HorizontalNegative90Degrees, 
                                              HeaderTextHAlign = InfragisticsHAlign.Center, 
                                              TextHAlign = InfragisticsHAlign.Center, 
                                              HeaderBackColor = Color.LightCyan, 
                                              HeaderFontSize = this.gridScaleData.FONT_SIZE_CAPTION
                                          });
                    // Unit judgement cell. CreateTokutenForGridData fills it using the overall
                    // criteria (KANTEN_CD 99) and not the per-KANTEN criteria.
                    returnSetting.Add(new AddGridColumnSetting
                                          {
                                              InnerFlg = !dispSyukeiHantei, 
                                              ColumnName = "TANGEN_HANTEI_" + tangenCd, 
                                              HeaderCaption = string.Empty, 
                                              OriginXY = new[] { columnCol, headCaptionRow + 3 }, 
                                              SpanXY = new[] { 1, 1 }, 
                                              PreferredCellSizeWH = new Size(this.gridScaleData.DEFAULT_WIDTH, this.gridScaleData.DEFAULT_HEIGHT), 
                                              LabelPosition = InfragisticsLabelPosition.Left, 
                                              TextHAlign = InfragisticsHAlign.Center, 
                                              BackColor = Color.LightGray, IsReadOnly = true, 
                                              CellFontName = "ＭＳ ゴシック", 
                                              CellFontSize = this.gridScaleData.FONT_SIZE_SCORE
                                          });

                    // Step past the judgement column so the next unit's block starts immediately
                    // to the right.
                    columnCol++;
                }
            }

            // These hidden entries repeat column names that CreateTokutenForGridData creates and
            // the left pane shows. They are listed here with InnerFlg set to true so the right
            // pane does not display them.
            returnSetting.Add(new AddGridColumnSetting { ColumnName = "SEISEKI_ORDER", HeaderCaption = string.Empty, InnerFlg = true });
            returnSetting.Add(new AddGridColumnSetting { ColumnName = "SOGO_GOKEI", HeaderCaption = string.Empty, InnerFlg = true });
            returnSetting.Add(new AddGridColumnSetting { ColumnName = "SOGO_TOTATU", HeaderCaption = string.Empty, InnerFlg = true });
            returnSetting.Add(new AddGridColumnSetting { ColumnName = "SOGO_HANTEI", HeaderCaption = string.Empty, InnerFlg = true });
            returnSetting.Add(new AddGridColumnSetting { ColumnName = "JIDO_CD", HeaderCaption = string.Empty, InnerFlg = true });
            returnSetting.Add(new AddGridColumnSetting { ColumnName = "JIDO_NAME", HeaderCaption = string.Empty, InnerFlg = true });
            returnSetting.Add(new AddGridColumnSetting { ColumnName = "SYUSSEKI_BANGO", HeaderCaption = string.Empty, InnerFlg = true });
            returnSetting.Add(new AddGridColumnSetting { ColumnName = "KYOKA_CD", HeaderCaption = string.Empty, InnerFlg = true });

            return returnSetting;
        }

        /// <summary>
        /// グリッド右側の列を作成する
        /// </summary>
        /// <param name="tangenHasKantenData">単元の観点データ</param>
        /// <param name="heikinTokutenDataTable">平均点データ</param>
        /// <param name="setting">共通設定</param>
        /// <returns>処理結果</returns>
        public List<AddGridColumnSetting> AddDataColumnRightB(List<TangenHasKantenData> tangenHasKantenData, DataTable heikinTokutenDataTable, CurrentSettingValues setting)
        {
            // Builds the one-row footer for the right pane. Its column positions mirror
            // AddDataColumnRight exactly: one per KANTEN in ORDERNO order, then the total, then
            // the judgement, so each average sits under its column. KANTEN labels use CUSTOM_WIDTH
            // like the header labels above them, and the total and judgement use DEFAULT_WIDTH.
            var returnSetting = new List<AddGridColumnSetting>();
            var columnCol = 0;

            bool dispKantenGokei = setting.DispKantenGokei == BOOL_YES_NO.YES;
            bool dispKanitai = setting.DispKanitai == BOOL_YES_NO.YES;
            bool dispSyukeiHantei = setting.DispShukeiHantei == BOOL_YES_NO.YES;

            if (tangenHasKantenData.Count > 0)
            {
                foreach (var tangen in tangenHasKantenData.ToList())
                {
                    int footerCaptionRow = 0;
                    string tangenCd = tangen.TANGEN_CD;

                    var tempKanten = tangen.KantenData.ToList();

                    // Applies the same DISP_FLG rules as AddDataColumnRight, so the footer hides
                    // the same KANTEN even when it is given KantenData objects that
                    // AddDataColumnRight has not processed. On objects it has processed, the rules
                    // clear the same flags again.
                    foreach (var kanten in tempKanten.OrderBy(o => o.ORDERNO).ToList())
                    {
                        if (tangen.KYOKA_CD == Constants.KyokaCdJapanese && kanten.KANTEN_CD == Constants.KantenCdThinking)
                        {
                            // 国語の思考「思判」の観点名を表示しない
                            kanten.DISP_FLG = false;
                        }

                        // 分割フラグをチェック
                        if (setting.DispKantenBunkatu == KANTEN_BUNKATU.BUNKATU && tangen.KYOKA_CD == Constants.KyokaCdJapanese)
                        {
                            // 分割の場合、国語「不微分積分」は表示しない
                            if (kanten.BUNKATU == BunkatuCd.KnowledgeAndSkillBunkatu)
                            {
                                kanten.DISP_FLG = false;
                            }
                        }
                        else
                        {
                            // 分割でない場合、回避の観点は表示しない
                            if (kanten.BUNKATU == BunkatuCd.KnowledgeAndSkillTotal)
                            {
                                kanten.DISP_FLG = false;
                            }
                        }

                        // Same two-digit code as the header builder, so the RAW_TOKUTEN_ name
                        // matches both the hidden column and the key in the average table.
                        var kantenCd = kanten.KANTEN_CD.ToString("00");

                        // The footer label for the observation KANTEN follows DispKanitai and is
                        // centered. Its caption is whatever the average table holds under the
                        // matching RAW_TOKUTEN_ name.
                        if (kanten.HYOKA_TYPE != 0)
                        {
                            returnSetting.Add(new AddGridColumnSetting
                                                  {
                                                      InnerFlg = !dispKanitai, 
                                                      ColumnName = "RAW_TOKUTEN_" + kantenCd + "_" + tangenCd,
                                                      HeaderCaption = this.GetHeikinDataTableValue(heikinTokutenDataTable, "RAW_TOKUTEN_" + kantenCd + "_" + tangenCd),
                                                      OriginXY = new[] { columnCol, footerCaptionRow }, 
                                                      SpanXY = new[] { 1, 1 }, 
                                                      PreferredLabelSizeWH = new Size(this.gridScaleData.CUSTOM_WIDTH, this.gridScaleData.DEFAULT_HEIGHT), 
                                                      LabelPosition = InfragisticsLabelPosition.Default, 
                                                      HeaderTextHAlign = InfragisticsHAlign.Center,
                                                      HeaderTextVAlign = InfragisticsVAlign.Middle,
                                                      HeaderBackColor = Color.LightCyan, 
                                                      HeaderFontSize = this.gridScaleData.FONT_SIZE_CAPTION
                                                  });
                        }
                        else
                        {
                            // Score averages are right-aligned. Their visibility follows DISP_FLG,
                            // just like the score column they sit under.
                            returnSetting.Add(new AddGridColumnSetting
                                                  {
                                                      InnerFlg = !kanten.DISP_FLG,
                                                      ColumnName = "RAW_TOKUTEN_" + kantenCd + "_" + tangenCd,
                                                      HeaderCaption = this.GetHeikinDataTableValue(heikinTokutenDataTable, "RAW_TOKUTEN_" + kantenCd + "_" + tangenCd),
                                                      OriginXY = new[] { columnCol, footerCaptionRow }, 
                                                      SpanXY = new[] { 1, 1 }, 
                                                      PreferredLabelSizeWH = new Size(this.gridScaleData.CUSTOM_WIDTH, this.gridScaleData.DEFAULT_HEIGHT), 
                                                      LabelPosition = InfragisticsLabelPosition.Default, 
                                                      HeaderTextHAlign = InfragisticsHAlign.Right,
                                                      HeaderTextVAlign = InfragisticsVAlign.Middle,
                                                      HeaderBackColor = Color.LightCyan, 
                                                      HeaderFontSize = this.gridScaleData.FONT_SIZE_CAPTION
                                                  });
                        }

                        // Advances for hidden KANTEN as well, keeping the footer positions in step
                        // with the header builder.
                        columnCol++;
                    }

                    // 合計列
                    returnSetting.Add(new AddGridColumnSetting
                                          {
                                              InnerFlg = !dispKantenGokei,
                                              ColumnName = "FOTTER_TANGEN_GOKEI_" + tangenCd,
                                              HeaderCaption = this.GetHeikinDataTableValue(heikinTokutenDataTable, "RAW_TANGEN_GOKEI_" + tangenCd),
                                              OriginXY = new[] { columnCol, footerCaptionRow }, 
                                              SpanXY = new[] { 1, 1 }, 
                                              PreferredLabelSizeWH = new Size(this.gridScaleData.DEFAULT_WIDTH, this.gridScaleData.DEFAULT_HEIGHT), 
                                              LabelPosition = InfragisticsLabelPosition.Default, 
                                              HeaderTextHAlign = InfragisticsHAlign.Right,
                                              HeaderTextVAlign = InfragisticsVAlign.Middle,
                                              HeaderBackColor = Color.LightCyan, 
                                              HeaderFontSize = this.gridScaleData.FONT_SIZE_CAPTION
                                          });

                    columnCol++;

                    // 合否列
                    returnSetting.Add(new AddGridColumnSetting
                                          {
                                              InnerFlg = !dispSyukeiHantei, 
                                              ColumnName = "FOOTER_TANGEN_HANTEN_" + tangenCd, 
                                              HeaderCaption = string.Empty, 
                                              OriginXY = new[] { columnCol, footerCaptionRow }, 
                                              SpanXY = new[] { 1, 1 }, 
                                              PreferredLabelSizeWH = new Size(this.gridScaleData.DEFAULT_WIDTH, this.gridScaleData.DEFAULT_HEIGHT), 
                                              LabelPosition = InfragisticsLabelPosition.Default, 
                                              HeaderTextHAlign = InfragisticsHAlign.Center,
                                              HeaderTextVAlign = InfragisticsVAlign.Middle,
                                              HeaderBackColor = Color.LightCyan, 
                                              HeaderFontSize = this.gridScaleData.FONT_SIZE_CAPTION
                                          });

                    columnCol++;
                }
            }

            return returnSetting;
        }

        /// <summary>
        /// 単元順序マスタ情報を取得する
        /// </summary>
        /// <param name="tangenData">単元テーブル内容</param>
        /// <param name="setting">共通設定情報</param>
        /// <returns>単元の教科書順序対応したテーブル内容</returns>
        public List<TangenData> GetTangenJyunkyoData(List<TangenData> tangenData, CurrentSettingValues setting)
        {
            // Merges units that share a TANGEN_JYUNKYO_CD into one unit per master entry, adding
            // up their allotments. The result takes the place of the unit list in JYUNKYO mode.
            var returnParam = new List<TangenData>();

            try
            {
                var tangenJyunkyoData = this.GetTangenJyunkyoMaster();

                // 教科書順並び替え
                var tangenList = tangenData.OrderBy(o => o.ORDERNO).ToList();
                var tangenJyunkyoMsts = tangenJyunkyoData.ToList();

                // This is an inner join, so a unit whose TANGEN_JYUNKYO_CD has no master row is
                // dropped. Each per-KANTEN allotment (HaitenList keys 1 to 8) and the total are
                // passed through GetValidValueOfOmomi with the unit's own OMOMI. A null OMOMI
                // makes .Value throw, which the catch below wraps.
                var calcTan =
                    tangenList.Join(tangenJyunkyoMsts, tangen => tangen.TANGEN_JYUNKYO_CD, jyunkyo => jyunkyo.TANGEN_JYUNKYO_CD, (tangen, jyunkyo) => new { jyunkyo.TANGEN_JYUNKYO_CD, jyunkyo.TANGEN_JYUNKYO_NAME, tangen.GAKKI_CD, tangen.KYOKA_CD, H1 = this.GetValidValueOfOmomi(tangen.HaitenList[1], tangen.HaitenList[1], tangen.OMOMI.Value, false), H2 = this.GetValidValueOfOmomi(tangen.HaitenList[2], tangen.HaitenList[2], tangen.OMOMI.Value, false), H3 = this.GetValidValueOfOmomi(tangen.HaitenList[3], tangen.HaitenList[3], tangen.OMOMI.Value, false), H4 = this.GetValidValueOfOmomi(tangen.HaitenList[4], tangen.HaitenList[4], tangen.OMOMI.Value, false), H5 = this.GetValidValueOfOmomi(tangen.HaitenList[5], tangen.HaitenList[5], tangen.OMOMI.Value, false), H6 = this.GetValidValueOfOmomi(tangen.HaitenList[6], tangen.HaitenList[6], tangen.OMOMI.Value, false), H7 = this.GetValidValueOfOmomi(tangen.HaitenList[7], tangen.HaitenList[7], tangen.OMOMI.Value, false), H8 = this.GetValidValueOfOmomi(tangen.HaitenList[8], tangen.HaitenList[8], tangen.OMOMI.Value, false), H = this.GetValidValueOfOmomi(tangen.HAITEN_GOKEI, tangen.HAITEN_GOKEI, tangen.OMOMI.Value, false), tangen.TEST_OTHER_CD, jyunkyo.ORDERNO }).ToList();

                // The group key also holds name, term, subject, TEST_OTHER_CD and ORDERNO, so the
                // same jyunkyo code in a different term or subject stays separate. The null at
                // index 0 puts H1 to H8 at list positions 1 to 8. Summing nullable ints skips
                // nulls and gives 0 when no member has a value.
                var calcTanGrp = calcTan.GroupBy(k => new { k.TANGEN_JYUNKYO_CD, k.TANGEN_JYUNKYO_NAME, k.GAKKI_CD, k.KYOKA_CD, k.TEST_OTHER_CD, k.ORDERNO }).Select(
                    gp => new
                              {
                                  Tangen = gp.Key.TANGEN_JYUNKYO_CD, 
                                  TangenName = gp.Key.TANGEN_JYUNKYO_NAME, 
                                  Gakki = gp.Key.GAKKI_CD, 
                                  Kyoka = gp.Key.KYOKA_CD, 
                                  HaitenList = new List<int?>()
                                                   {
                                                       null, 
                                                       gp.Sum(g => g.H1), 
                                                       gp.Sum(g => g.H2), 
                                                       gp.Sum(g => g.H3), 
                                                       gp.Sum(g => g.H4), 
                                                       gp.Sum(g => g.H5), 
                                                       gp.Sum(g => g.H6), 
                                                       gp.Sum(g => g.H7), 
                                                       gp.Sum(g => g.H8)
                                                   }, 
                                  IntHaitenGokei = gp.Sum(g => g.H), 
                                  gp.Key.TEST_OTHER_CD, 
                                  gp.Key.ORDERNO
                              });

                foreach (var jitangen in calcTanGrp.ToList())
                {
                    var tmpTangen = new TangenData();

                    // The merged unit's TANGEN_CD is the jyunkyo code. In JYUNKYO mode,
                    // CreateTokutenForGridData therefore compares observation TANGEN_JYUNKYO_CD
                    // values against TANGEN_CD.
                    tmpTangen.TANGEN_CD = jitangen.Tangen;
                    tmpTangen.TANGEN_NAME = jitangen.TangenName;
                    tmpTangen.GAKKI_CD = jitangen.Gakki;
                    tmpTangen.KYOKA_CD = jitangen.Kyoka;
                    // The keys of the new unit's own HaitenList are used as positions into the
                    // summed list. Sums of 0 or less go back to null. For example, 20 + 30 gives
                    // 50, while a KANTEN with no allotment in any member sums to 0 and is stored
                    // as null.
                    foreach (var key in tmpTangen.HaitenList.Keys.ToList())
                    {
                        tmpTangen.HaitenList[key] = jitangen.HaitenList[key] > 0 ? jitangen.HaitenList[key] : null;
                    }

                    // Unlike the per-KANTEN values, the total is stored as summed, so a merged
                    // unit with no allotments keeps 0 here.
                    tmpTangen.HAITEN_GOKEI = jitangen.IntHaitenGokei;
                    tmpTangen.ORDERNO = jitangen.ORDERNO;
                    tmpTangen.TEST_OTHER_CD = jitangen.TEST_OTHER_CD;
                    // IS_SYUKEI of 1 keeps the merged unit through the IS_SYUKEI filter in
                    // GetTangenHasKantenEachOfTangenData. OMOMI is set to a fixed 100 because each
                    // member's own OMOMI was already passed to GetValidValueOfOmomi when the sums
                    // were made.
                    tmpTangen.IS_SYUKEI = 1;
                    tmpTangen.OMOMI = 100;

                    returnParam.Add(tmpTangen);
                }
            }
            catch (Exception ex)
            {
                // The error is logged, then rethrown with the original exception as the inner
                // exception, so the caller receives an ApplicationException with a message for the
                // user.
                LoggerWrap.Error(ex.Message, ex.StackTrace);
                throw new ApplicationException("教科書単元の取得処理に失敗しました。", ex);
            }

            return returnParam;
        }

        /// <summary>
        /// 自動得点テーブルから、得点（重み加重値付き）を取得する
        /// </summary>
        /// <param name="tokutenData">得点テーブルの内容</param>
        /// <param name="tangenData">単元テーブル内容</param>
        /// <param name="jidoData">児童テーブルの内容</param>
        /// <param name="setting">共通の判定基準の内容</param>
        /// <returns>自動得点テーブルの内容</returns>
        public List<JidoTokutenData> GetJidoTokutenOfOmomiData(List<TOKUTEN_DAT> tokutenData, List<TangenData> tangenData, List<JidoData> jidoData, CurrentSettingValues setting)
        {
            // Gets per-student scores through _GetJidoTokutenOfOmomi from the supplied score rows.
            // In JYUNKYO mode these are merged per jyunkyo code. Otherwise they are returned as a
            // new list holding the same row objects.
            var returnParam = new List<JidoTokutenData>();
            var tempData = new List<JidoTokutenData>();

            try
            {
                tempData = this._GetJidoTokutenOfOmomi(tokutenData, tangenData, jidoData, setting);

                if (setting.DispTangenType == TANGEN_TYPE.JYUNKYO)
                {
                    returnParam = this._GetJidoTokutenByJyunkyoOfOmomi(tangenData, jidoData, tempData, setting);
                }
                else
                {
                    returnParam = tempData.ToList();
                }
            }
            catch (Exception ex)
            {
                LoggerWrap.Error(ex.Message, ex.StackTrace);
                throw new ApplicationException("得点の取得処理に失敗しました。", ex);
            }

            return returnParam;
        }

        /// <summary>
        /// 自動得点テーブルから、得点（重み加重値付き）を取得する
        /// </summary>
        /// <param name="dc">データコンテキスト</param>
        /// <param name="tangenData">単元テーブル内容</param>
        /// <param name="jidoData">児童テーブルの内容</param>
        /// <param name="setting">共通の判定基準の内容</param>
        /// <returns>自動得点テーブルの内容</returns>
        public List<JidoTokutenData> GetJidoTokutenOfOmomiData(ShukeiDataContext dc, List<TangenData> tangenData, List<JidoData> jidoData, CurrentSettingValues setting)
        {
            // Same flow as the overload above, except that _GetJidoTokutenOfOmomi reads from the
            // data context dc and not from a list of score rows.
            var returnParam = new List<JidoTokutenData>();
            var tempData = new List<JidoTokutenData>();

            try
            {
                tempData = this._GetJidoTokutenOfOmomi(dc, tangenData, jidoData, setting);

                if (setting.DispTangenType == TANGEN_TYPE.JYUNKYO)
                {
                    returnParam = this._GetJidoTokutenByJyunkyoOfOmomi(tangenData, jidoData, tempData, setting);
                }
                else
                {
                    returnParam = tempData.ToList();
                }
            }
            catch (Exception ex)
            {
                LoggerWrap.Error(ex.Message, ex.StackTrace);
                throw new ApplicationException("得点の取得処理に失敗しました。", ex);
            }

            return returnParam;
        }

        /// <summary>
        /// 教科書単元対応得点テーブルから、得点（重み加重値付き）を取得する
        /// </summary>
        /// <param name="tangenData">単元テーブルの内容</param>
        /// <param name="jidoData">児童テーブルの内容</param>
        /// <param name="jidoTokutenData">自動得点テーブルの内容</param>
        /// <param name="setting">共通の判定基準の内容</param>
        /// <returns>教科書単元対応得点テーブルの内容</returns>
        public List<JidoTokutenData> _GetJidoTokutenByJyunkyoOfOmomi(List<TangenData> tangenData, List<JidoData> jidoData, List<JidoTokutenData> jidoTokutenData, CurrentSettingValues setting)
        {
            // Merges per-student score rows by jyunkyo code, adding up allotments and scores. Only
            // the score rows it is given are used.
            var returnParam = new List<JidoTokutenData>();

            try
            {
                // Only rows with SYUKKETU 0 are merged. Rows with any other value, such as the
                // SYUKKETU 1 that CreateTokutenForGridData treats as absence, add nothing to any
                // sum.
                var kanji = jidoTokutenData.Where(q => q.SYUKKETU == 0);

                // The group key is an anonymous type holding a new JidoTokutenData built from the
                // student fields, KYOKA_CD, GAKKI_CD and TANGEN_JYUNKYO_CD. That key object later
                // becomes the returned row. HAITEN holds the sums for keys 1 to 8 at zero-based
                // positions and is 0 where every row is null. TOKUTEN stays null unless some row
                // has a score, so scores of 7 and null give 7 while two nulls give null and the
                // cell stays blank.
                var calcKanji = kanji.GroupBy(k => new { JidoTokutenData = new JidoTokutenData { JidoData = new JidoData { JIDO_CD = k.JidoData.JIDO_CD, SYUSSEKI_BANGO = k.JidoData.SYUSSEKI_BANGO, JIDO_NAME = k.JidoData.JIDO_NAME }, KYOKA_CD = k.KYOKA_CD, GAKKI_CD = k.GAKKI_CD, TANGEN_JYUNKYO_CD = k.TANGEN_JYUNKYO_CD } }).Select(
                    gp => new
                              {
                                  TangenData = gp.Key.JidoTokutenData,
                                  HAITEN = new List<int?>()
                                               {
                                                   gp.Sum(q => q.HaitenList[1]), 
                                                   gp.Sum(q => q.HaitenList[2]), 
                                                   gp.Sum(q => q.HaitenList[3]), 
                                                   gp.Sum(q => q.HaitenList[4]), 
                                                   gp.Sum(q => q.HaitenList[5]), 
                                                   gp.Sum(q => q.HaitenList[6]), 
                                                   gp.Sum(q => q.HaitenList[7]), 
                                                   gp.Sum(q => q.HaitenList[8])
                                               }, 
                                  TOKUTEN = new List<int?>()
                                                {
                                                    gp.Count(q => q.TokutenList[1] != null) > 0 ? gp.Sum(q => q.TokutenList[1]) : null, 
                                                    gp.Count(q => q.TokutenList[2] != null) > 0 ? gp.Sum(q => q.TokutenList[2]) : null, 
                                                    gp.Count(q => q.TokutenList[3] != null) > 0 ? gp.Sum(q => q.TokutenList[3]) : null, 
                                                    gp.Count(q => q.TokutenList[4] != null) > 0 ? gp.Sum(q => q.TokutenList[4]) : null, 
                                                    gp.Count(q => q.TokutenList[5] != null) > 0 ? gp.Sum(q => q.TokutenList[5]) : null, 
                                                    gp.Count(q => q.TokutenList[6] != null) > 0 ? gp.Sum(q => q.TokutenList[6]) : null, 
                                                    gp.Count(q => q.TokutenList[7] != null) > 0 ? gp.Sum(q => q.TokutenList[7]) : null, 
                                                    gp.Count(q => q.TokutenList[8] != null) > 0 ? gp.Sum(q => q.TokutenList[8]) : null
                                                }, 
                                  HAITEN_GOKEI = gp.Sum(q => q.HAITEN_GOKEI), 
                                  TOKUTEN_GOKEI = gp.Count(q => q.TOKUTEN_GOKEI != null) > 0 ? gp.Sum(q => q.TOKUTEN_GOKEI) : null
                              });
                // The returned row is the group's key object, filled with the sums.
                foreach (var jitangen in calcKanji.ToList())
                {
                    var tmpJidoTokutenData = new JidoTokutenData();
                    tmpJidoTokutenData = jitangen.TangenData;
                    // The HAITEN and TOKUTEN lists are zero-based while the keys start at 1, as in
                    // the reads above, hence key - 1.
                    foreach (var key in tmpJidoTokutenData.HaitenList.Keys.ToList())
                    {
                        tmpJidoTokutenData.HaitenList[key] = jitangen.HAITEN[key - 1];
                        tmpJidoTokutenData.TokutenList[key] = jitangen.TOKUTEN[key - 1];
                    }

                    // The total score follows the same rule as the per-KANTEN scores: it is null
                    // when no merged row has a total, so an unscored unit does not show 0.
                    tmpJidoTokutenData.HAITEN_GOKEI = jitangen.HAITEN_GOKEI;
                    tmpJidoTokutenData.TOKUTEN_GOKEI = jitangen.TOKUTEN_GOKEI;

                    returnParam.Add(tmpJidoTokutenData);
                }
            }
            catch (Exception ex)
            {
                LoggerWrap.Error(ex.Message, ex.StackTrace);
                throw new ApplicationException("得点の取得処理に失敗しました。", ex);
            }

            return returnParam;
        }

        /// <summary>
        /// 単元対応観点取得処理
        /// </summary>
        /// <param name="tangenData">単元テーブルの内容</param>
        /// <param name="kantenData">観点マスタの内容</param>
        /// <param name="setting">共通の判定基準の内容</param>
        /// <returns>処理結果</returns>
        public List<TangenHasKantenData> GetTangenHasKantenEachOfTangenData(List<TangenData> tangenData, List<KantenData> kantenData, CurrentSettingValues setting)
        {
            // Builds, for each selected unit, the KANTEN list that both the column builders and
            // CreateTokutenForGridData walk. The attitude entry comes first, followed by one entry
            // for each other KANTEN of the subject.
            var returnParam = new List<TangenHasKantenData>();

            try
            {
                // Units are filtered on subject, term, IS_SYUKEI 1 and TEST_OTHER_CD. A
                // TestOtherCd setting of 9 lets every TEST_OTHER_CD through.
                var tangen = tangenData.Where(q => q.KYOKA_CD == setting.KyokaCd && q.GAKKI_CD == setting.GakkiCd && q.IS_SYUKEI == 1 && (setting.TestOtherCd == 9 || q.TEST_OTHER_CD == setting.TestOtherCd));
                // The subject's KANTEN are sorted by YOROKU_ORDERNO. kantenCnt is the last valid
                // index, one less than the count.
                var kanten = kantenData.Where(q => q.KYOKA_CD == setting.KyokaCd).OrderBy(o => o.YOROKU_ORDERNO).ToList();
                var kantenCnt = kanten.Count() - 1;
                foreach (var tan in tangen.ToList())
                {
                    var tempTangenData = new TangenHasKantenData();
                    tempTangenData.TANGEN_CD = tan.TANGEN_CD;
                    tempTangenData.TANGEN_JYUNKYO_CD = tan.TANGEN_JYUNKYO_CD;
                    tempTangenData.GAKUNEN_CD = tan.GAKUNEN_CD;
                    tempTangenData.NENDO = tan.NENDO;
                    tempTangenData.KYOKA_CD = tan.KYOKA_CD;
                    tempTangenData.TANGEN_NAME = tan.TANGEN_NAME;
                    tempTangenData.HAITEN_GOKEI = tan.HAITEN_GOKEI;
                    // This weighted total goes through GetValidValueOfOmomi with the last flag set
                    // to true, whereas GetTangenJyunkyoData passes false. AddDataColumnLeft adds
                    // up the result for its allotment caption, and AddDataColumnRight shows it
                    // above each unit total.
                    tempTangenData.HAITEN_GOKEI_OMOMI = this.GetValidValueOfOmomi(tan.HAITEN_GOKEI, tan.HAITEN_GOKEI, tan.OMOMI.Value, true);
                    tempTangenData.OMOMI = tan.OMOMI;
                    tempTangenData.ORDERNO = tan.ORDERNO;
                    tempTangenData.KANTEN_ORDER = tan.KANTEN_ORDER;
                    tempTangenData.DOWNLOAD_CD = tan.DOWNLOAD_CD;
                    tempTangenData.KantenData = new List<KantenData>();

                    // 態度の観点
                    var tempAttitude = new KantenData();
                    // The attitude entry is picked by position KantenCdAttitude - 1 in the sorted
                    // list and not by matching KANTEN_CD. A subject with fewer KANTEN makes the
                    // index throw ArgumentOutOfRangeException, which the catch wraps.
                    tempAttitude.KANTEN_CD = kanten[Constants.KantenCdAttitude - 1].KANTEN_CD;
                    tempAttitude.KANTEN_NAME = KantenIdHelper.ChangeKantenName(kanten[Constants.KantenCdAttitude - 1].KANTEN_NAME);

                    tempAttitude.KANTEN_SMALL = kanten[Constants.KantenCdAttitude - 1].KANTEN_SMALL;
                    // Fixed values for the attitude entry. HYOKA_TYPE 1 sends it down the
                    // observation branches of AddDataColumnRight and CreateTokutenForGridData.
                    // YOROKU_ORDERNO 0 puts it first when CreateTokutenForGridData sorts, and
                    // because OrderBy is stable it also stays ahead of another entry at 0.
                    tempAttitude.KANTEN_HAITEN = -1;
                    tempAttitude.TEST_ORDERNO = 0;
                    tempAttitude.YOROKU_ORDERNO = 0;
                    tempAttitude.BUNKATU = BunkatuCd.NotBunkatu;
                    tempAttitude.DISP_FLG = true;
                    tempAttitude.HYOKA_TYPE = 1;
                    tempAttitude.ORDERNO = kanten[Constants.KantenCdAttitude - 1].ORDERNO;
                    tempTangenData.KantenData.Add(tempAttitude);

                    // 他の観点
                    var seq = 0;
                    for (int i = 0; i < kanten.Count; i++)
                    {
                        if (kanten[i].KANTEN_CD != Constants.KantenCdAttitude)
                        {
                            int testOrder;
                            // The test position depends on the raw HaitenList value being
                            // non-null, so an allotment of 0 still takes a position.
                            if (tan.HaitenList[kanten[i].KANTEN_CD] != null)
                            {
                                testOrder = seq;
                                seq++;
                            }
                            else
                            {
                                testOrder = -1;
                            }

                            // Allotments of 0 or less are stored as null in KANTEN_HAITEN.
                            var kantenHaitenVal = tan.HaitenList[kanten[i].KANTEN_CD];
                            kantenHaitenVal = kantenHaitenVal > 0 ? kantenHaitenVal : (int?)null;

                            var tempkanten = new KantenData();
                            tempkanten.KANTEN_CD = kanten[i].KANTEN_CD;
                            tempkanten.ORDERNO = kanten[i].ORDERNO;
                            tempkanten.KANTEN_NAME = null;
                            tempkanten.KANTEN_SMALL_NAME = null;
                            tempkanten.KANTEN_HAITEN = kantenHaitenVal;
                            if (kantenHaitenVal != null)
                            {
                                // The null check is on the cleaned value, so an allotment of
                                // exactly 0 takes the branch below.
                                tempkanten.KANTEN_OMOMI_HAITEN = this.GetValueOfOmomi(kantenHaitenVal.Value, tan.OMOMI.Value);
                            }
                            else
                            {
                                tempkanten.KANTEN_OMOMI_HAITEN = 0;
                            }

                            // Allotted KANTEN get 1-based positions, and the others get 9. For
                            // example, allotments of 20, null and 30 on three KANTEN give
                            // TEST_ORDERNO 1, 9 and 2.
                            tempkanten.TEST_ORDERNO = testOrder < 0 ? 9 : testOrder + 1;
                            // YOROKU_ORDERNO is the index i in the sorted list.
                            // CreateTokutenForGridData orders KANTEN by it.
                            tempkanten.YOROKU_ORDERNO = i;

                            // Defaults, all of which the block below replaces with the master
                            // values.
                            tempkanten.BUNKATU = BunkatuCd.NotBunkatu;
                            tempkanten.DISP_FLG = false;
                            tempkanten.HYOKA_TYPE = 0;
                            if (kantenCnt >= i)
                            {
                                // The name is passed through KantenIdHelper.ChangeKantenName, the
                                // same treatment the attitude entry gets.
                                tempkanten.KANTEN_NAME = KantenIdHelper.ChangeKantenName(kanten[i].KANTEN_NAME);
                                tempkanten.KANTEN_SMALL_NAME = kanten[i].KANTEN_SMALL_NAME;
                                tempkanten.BUNKATU = kanten[i].BUNKATU;
                                // Visible only when the raw allotment is non-null. So an allotment
                                // of 0 gives a visible column with KANTEN_OMOMI_HAITEN 0, while a
                                // missing allotment gives a hidden one. AddDataColumnRight and
                                // AddDataColumnRightB may clear this flag further.
                                tempkanten.DISP_FLG = testOrder < 0 ? false : true;
                            }

                            tempTangenData.KantenData.Add(tempkanten);
                        }
                    }

                    returnParam.Add(tempTangenData);
                }
            }
            catch (Exception ex)
            {
                LoggerWrap.Error(ex.Message, ex.StackTrace);
                throw new ApplicationException("得点の取得処理に失敗しました。", ex);
            }

            return returnParam;
        }

        /// <summary>
        /// グリッド欄にする得点取得処理
        /// </summary>
        /// <param name="tangenHasKantenData">単元観点得点データ</param>
        /// <param name="jidoKanitaiData">児童観察評価得点の内容</param>
        /// <param name="jidoTokutenData">児童の得点情報</param>
        /// <param name="jidoData">児童情報</param>
        /// <param name="hyokaKijyunData">評価基準データ</param>
        /// <param name="setting">共通の判定基準の内容</param>
        /// <returns>処理結果</returns>
        public DataTable CreateTokutenForGridData(List<TangenHasKantenData> tangenHasKantenData, List<JidoTokutenData> jidoKanitaiData, List<JidoTokutenData> jidoTokutenData, List<JidoData> jidoData, List<HyokakijyunData> hyokaKijyunData, CurrentSettingValues setting)
        {
            // Builds the score table behind the grid, one row per student in jidoData. For each
            // unit it holds a display and a raw value per KANTEN, plus the unit total and
            // judgement. The overall total, rate, judgement and a numeric sort key come last.
            // Column names repeat the ones the AddDataColumn builders produce, and rows are
            // optionally sorted by overall total at the end.
            var returnParam = new DataTable();
            try
            {
                // 児童の観察評価データ
                var dispKanitai = hanamaruCache.AppRecodeData.TokutenKanitaiData;

                // Observation records with KANITAI_HYOKA_CD 99 are joined to the student list on
                // JIDO_CD. Only listed students are kept, with one result per matching student and
                // record pair.
                var calcKanitai = jidoData.ToList().Join(dispKanitai.Where(q => q.KANITAI_HYOKA_CD == 99).ToList(), j => j.JIDO_CD, k => k.JIDO_CD, (jido, tokuten) => { return new { tokuten }; });

                // Only the fields used below are copied. TANGEN_CD is used by the TEST-mode
                // lookup, TANGEN_JYUNKYO_CD by the JYUNKYO-mode lookup, and HYOKA holds the value.
                var tangenJyunkyoJido = new List<JidoTokutenData>();
                foreach (var tmpKanitai in calcKanitai.ToList())
                {
                    var tempJidoTokutenData = new JidoTokutenData();
                    tempJidoTokutenData.JidoData.JIDO_CD = tmpKanitai.tokuten.JIDO_CD;
                    tempJidoTokutenData.TANGEN_CD = tmpKanitai.tokuten.TANGEN_CD;
                    tempJidoTokutenData.TANGEN_JYUNKYO_CD = tmpKanitai.tokuten.TANGEN_JYUNKYO_CD;
                    tempJidoTokutenData.HYOKA = tmpKanitai.tokuten.HYOKA;
                    tangenJyunkyoJido.Add(tempJidoTokutenData);
                }

                // Adding a column name that already exists throws DuplicateNameException, for
                // example a unit code that appears twice. The catch below turns it into an
                // ApplicationException.
                returnParam.Columns.Add("JIDO_CD", typeof(int));
                returnParam.Columns.Add("SYUSSEKI_BANGO", typeof(int));
                returnParam.Columns.Add("JIDO_NAME", typeof(string));

                // 教科書単元ストア分
                foreach (var tangen in tangenHasKantenData.ToList())
                {
                    string tangenCd = tangen.TANGEN_CD;
                    // Columns are created in YOROKU_ORDERNO order, so the attitude entry comes
                    // first within each unit.
                    var tempKanten = tangen.KantenData.ToList().OrderBy(o => o.YOROKU_ORDERNO).ToList();
                    foreach (var kanten in tempKanten)
                    {
                        var kantenCd = kanten.KANTEN_CD.ToString("00");
                        returnParam.Columns.Add("TOKUTEN_" + kantenCd + "_" + tangenCd, typeof(string));
                        returnParam.Columns.Add("RAW_TOKUTEN_" + kantenCd + "_" + tangenCd, typeof(string));
                    }

                    returnParam.Columns.Add("TANGEN_GOKEI_" + tangenCd, typeof(string));
                    returnParam.Columns.Add("RAW_TANGEN_GOKEI_" + tangenCd, typeof(string));
                    returnParam.Columns.Add("TANGEN_HANTEI_" + tangenCd, typeof(string));
                }

                // SEISEKI_ORDER holds the overall total as an int because SOGO_GOKEI is a string.
                // Sorting strings in descending order would put "90" ahead of "100".
                returnParam.Columns.Add("SEISEKI_ORDER", typeof(int)).AllowDBNull = true;
                returnParam.Columns.Add("SOGO_GOKEI", typeof(string));
                returnParam.Columns.Add("SOGO_TOTATU", typeof(string));
                returnParam.Columns.Add("SOGO_HANTEI", typeof(string));

                // The overall criteria come from the row with KANTEN_CD 99 for the current term
                // and subject, or 90 and 60 when there is none. They judge both each unit and the
                // overall result.
                var sogoKijyunA = new Hyokakijyun { DispKijyunA = "A", DispKijyunB = "B", DispKijyunC = "C" };                     // 総合の判定基準

                var sogoKijyunVal = hyokaKijyunData.FirstOrDefault(q => q.GAKKI_CD == setting.GakkiCd && q.KYOKA_CD == setting.KyokaCd && q.KANTEN_CD == 99);
                if (sogoKijyunVal != null)
                {
                    sogoKijyunA.ValueKijyunA = sogoKijyunVal.HYOKA_KIJYUN_A;
                    sogoKijyunA.ValueKijyunB = sogoKijyunVal.HYOKA_KIJYUN_B;
                }
                else
                {
                    sogoKijyunA.ValueKijyunA = 90;
                    sogoKijyunA.ValueKijyunB = 60;
                }

                // One row per student in jidoData order, including students with no scores. Their
                // value columns stay DBNull.
                foreach (var jido in jidoData.ToList())
                {
                    var dataRow = returnParam.NewRow();
                    dataRow["SYUSSEKI_BANGO"] = jido.SYUSSEKI_BANGO;
                    dataRow["JIDO_CD"] = jido.JIDO_CD;
                    dataRow["JIDO_NAME"] = jido.JIDO_NAME;

                    // The overall allotment and score grow only by units where the student has at
                    // least one score, so an unscored unit does not lower the overall rate.
                    var tmpSOGOHAITEN = 0;
                    var tmpSOGOGOKEI = 0;

                    bool isValidTangen = false;

                    foreach (var tangen in tangenHasKantenData.ToList())
                    {
                        string tangenCd = tangen.TANGEN_CD;
                        var tempKanten = tangen.KantenData.ToList().OrderBy(o => o.YOROKU_ORDERNO).ToList();
                        // Per-unit accumulators, reset for each unit. tmpGOKEIRATE receives the
                        // unit's rate for the judgement.
                        var tmpGOKEI = 0;
                        var tmpHAITEN = 0;
                        var tmpGOKEIRATE = 0;
                        bool isValidKanten = false; // 有効な得点がある場合のみ単元の合計を表示する

                        foreach (var kanten in tempKanten)
                        {
                            var kantenCd = kanten.KANTEN_CD.ToString("00");

                            // The observation branch writes only a display mark. It does not touch
                            // the totals or isValidKanten, so observation values never count
                            // toward a total.
                            if (kanten.HYOKA_TYPE != 0)
                            {
                                // 観察評価
                                if (setting.DispTangenType == TANGEN_TYPE.TEST)
                                {
                                    // TEST mode takes the first observation record that matches
                                    // the student and TANGEN_CD. HYOKA is read through
                                    // GetPropertyValue, and if it is non-null it is converted to
                                    // int and shown as a mark.
                                    var kanitaiVal = tangenJyunkyoJido.FirstOrDefault(q => q.JidoData.JIDO_CD == jido.JIDO_CD && q.TANGEN_CD == tangen.TANGEN_CD);
                                    if (kanitaiVal != null && !object.Equals(kanitaiVal.GetPropertyValue("HYOKA"), null))
                                    {
                                        var hyoka = Convert.ToInt32(kanitaiVal.GetPropertyValue("HYOKA"));
                                        dataRow["TOKUTEN_" + kantenCd + "_" + tangenCd] = this.GetDisplayHyokaMark(hyoka);
                                    }
                                }
                                else
                                {
                                    // In JYUNKYO mode the unit's TANGEN_CD holds the jyunkyo code
                                    // (see GetTangenJyunkyoData), so it is compared with each
                                    // record's TANGEN_JYUNKYO_CD. All of the student's matching
                                    // records are grouped together to count and add up the
                                    // non-null values.
                                    var kanitaiSum = tangenJyunkyoJido.Where(q => q.JidoData.JIDO_CD == jido.JIDO_CD && q.TANGEN_JYUNKYO_CD == tangen.TANGEN_CD).ToList()
                                        .GroupBy(kanitai => new { kanitai.JidoData.JIDO_CD, kanitai.TANGEN_JYUNKYO_CD })
                                        .Select(gp => new
                                                          {
                                                              HYOKA_COUNT = gp.Count(q => q.HYOKA != null),
                                                              HYOKA = gp.Count(q => q.HYOKA != null) > 0 ? gp.Sum(q => q.HYOKA) : null
                                                          })
                                        .FirstOrDefault();

                                    if (kanitaiSum != null && !kanitaiSum.HYOKA.IsNullValue())
                                    {
                                        double hyokaCount = kanitaiSum.HYOKA_COUNT;
                                        double hyokaTotal = kanitaiSum.HYOKA.Value;
                                        // Averages over the non-null values only. For example, 3,
                                        // 2 and null give 5 / 2 = 2.5, and 3, 2 and 2 give 7 / 3,
                                        // rounded to 2.3. The average then goes through
                                        // GetHyokaOfRange before it becomes a mark.
                                        var hyokaAvg = Math.Round(hyokaTotal / hyokaCount, 1, Away);
                                        dataRow["TOKUTEN_" + kantenCd + "_" + tangenCd] = this.GetDisplayHyokaMark(this.GetHyokaOfRange(hyokaAvg));
                                    }
                                }
                            }
                            else
                            {
                                // Criteria for this KANTEN, or 90 and 60 when the term and subject
                                // have no row for it. They are rebuilt for every student and
                                // KANTEN.
                                var kijyun = new Hyokakijyun { DispKijyunA = "A", DispKijyunB = "B", DispKijyunC = "C" };
                                var kijyunVal = hyokaKijyunData.FirstOrDefault(q => q.GAKKI_CD == setting.GakkiCd && q.KYOKA_CD == setting.KyokaCd && q.KANTEN_CD == kanten.KANTEN_CD);

                                if (kijyunVal != null)
                                {
                                    kijyun.ValueKijyunA = kijyunVal.HYOKA_KIJYUN_A;
                                    kijyun.ValueKijyunB = kijyunVal.HYOKA_KIJYUN_B;
                                }
                                else
                                {
                                    kijyun.ValueKijyunA = 90;
                                    kijyun.ValueKijyunB = 60;
                                }

                                // The student's score row is found by TANGEN_CD. If there is none,
                                // every score cell of this unit stays empty, with no absence mark.
                                var tokutenVal = jidoTokutenData.FirstOrDefault(q => q.JidoData.JIDO_CD == jido.JIDO_CD && q.TANGEN_CD == tangen.TANGEN_CD);

                                if (tokutenVal != null)
                                {
                                    // 得点
                                    if (tokutenVal.TokutenList[kanten.KANTEN_CD] != null)
                                    {
                                        // The allotment is read with .Value once a score exists. A
                                        // null allotment next to a score throws, and the catch
                                        // wraps it.
                                        var tmpTokutenVal = tokutenVal.TokutenList[kanten.KANTEN_CD].Value;
                                        var tmpHaitenVal = tokutenVal.HaitenList[kanten.KANTEN_CD].Value;

                                        // Only these split categories count toward totals. A KnowledgeAndSkillTotal
                                        // viewpoint is still displayed but left out of the unit
                                        // and overall sums.
                                        if (kanten.BUNKATU == BunkatuCd.KnowledgeAndSkillBunkatu || kanten.BUNKATU == BunkatuCd.ThinkingBunkatu || kanten.BUNKATU == BunkatuCd.NotBunkatu)
                                        {
                                            tmpHAITEN = tmpHAITEN + tmpHaitenVal;
                                            tmpGOKEI = tmpGOKEI + tmpTokutenVal;
                                        }

                                        // In ALPHABET mode the cell shows a judgement. It is
                                        // computed from the score against the KANTEN's weighted
                                        // allotment KANTEN_OMOMI_HAITEN and uses this KANTEN's
                                        // criteria. Any other mode shows the score itself. The
                                        // RAW_ column always receives the number, which is what
                                        // CreateHeikinForGridData averages.
                                        if (setting.DispModeType == DISP_MODE.ALPHABET)
                                        {
                                            dataRow["TOKUTEN_" + kantenCd + "_" + tangenCd] = this.GetHanteiABC(this.GetTotatudo(kanten.KANTEN_OMOMI_HAITEN, tmpTokutenVal), kijyun);
                                        }
                                        else
                                        {
                                            dataRow["TOKUTEN_" + kantenCd + "_" + tangenCd] = tmpTokutenVal.ToString();
                                        }

                                        dataRow["RAW_TOKUTEN_" + kantenCd + "_" + tangenCd] = tmpTokutenVal.ToString();

                                        // Set for any score, including one from a BUNKATU category
                                        // left out of the totals. Such a unit can therefore show a
                                        // total of 0.
                                        isValidKanten = true;
                                    }
                                    else
                                    {
                                        // 欠席
                                        if (tokutenVal.SYUKKETU == 1 && kanten.HYOKA_TYPE == 0)
                                        {
                                            // The absence mark is written only when the student's
                                            // unit row exists with SYUKKETU 1 and has no score for
                                            // this KANTEN.
                                            dataRow["TOKUTEN_" + kantenCd + "_" + tangenCd] = Constants.KESSEKI_KIGO;
                                        }
                                    }
                                }
                            }
                        }

                        if (isValidKanten)
                        {
                            // Example: scores of 18 of 20 and 25 of 30 give tmpGOKEI 43 and
                            // tmpHAITEN 50. These are added to the overall totals, and
                            // GetTotatudo(50, 43) is judged against the overall criteria. A unit
                            // with no score leaves its three cells DBNull.
                            tmpSOGOHAITEN = tmpSOGOHAITEN + tmpHAITEN;
                            tmpSOGOGOKEI = tmpSOGOGOKEI + tmpGOKEI;
                            tmpGOKEIRATE = this.GetTotatudo(tmpHAITEN, tmpGOKEI);

                            isValidTangen = true;

                            // 単元別合計点
                            dataRow["TANGEN_GOKEI_" + tangenCd] = tmpGOKEI.ToString();
                            dataRow["RAW_TANGEN_GOKEI_" + tangenCd] = tmpGOKEI.ToString();
                            dataRow["TANGEN_HANTEI_" + tangenCd] = this.GetHanteiABC(tmpGOKEIRATE, sogoKijyunA);
                        }
                    }

                    // 総合成績順位
                    if (isValidTangen)
                    {
                        // The overall columns are written only when at least one unit had a score.
                        // Otherwise SEISEKI_ORDER and the SOGO_ columns stay DBNull.
                        dataRow["SEISEKI_ORDER"] = tmpSOGOGOKEI;
                        dataRow["SOGO_GOKEI"] = tmpSOGOGOKEI.ToString();
                        dataRow["SOGO_TOTATU"] = this.GetTotatudo(tmpSOGOHAITEN, tmpSOGOGOKEI).ToString();
                        dataRow["SOGO_HANTEI"] = this.GetHanteiABC(this.GetTotatudo(tmpSOGOHAITEN, tmpSOGOGOKEI), sogoKijyunA);
                    }

                    returnParam.Rows.Add(dataRow);
                }
            }
            catch (Exception ex)
            {
                LoggerWrap.Error(ex.Message, ex.StackTrace);
                throw new ApplicationException("得点の取得処理に失敗しました。", ex);
            }

            // Sorting happens after the try block. ToTable copies the rows into a new table
            // ordered by SEISEKI_ORDER, highest first. Otherwise the table keeps jidoData order.
            if (setting.DispJidoOrder == DISP_ORDER.TOKUTEN)
            {
                DataView dataView = new DataView(returnParam, string.Empty, "SEISEKI_ORDER DESC", DataViewRowState.CurrentRows);

                return dataView.ToTable();
            }
            else
            {
                return returnParam;
            }
        }

        /// <summary>
        /// グリッド左欄用データを作成
        /// </summary>
        /// <param name="jidoTokutenDataTable">得点の児童データテーブル</param>
        /// <returns>処理結果</returns>
        public DataTable GetJidoDataLeftGrid(DataTable jidoTokutenDataTable)
        {
            // Copies the six left-pane columns from the score table. Rows keep the source order,
            // so a table already sorted by score stays sorted. A missing source column throws
            // ArgumentException, which the catch wraps.
            DataTable returnParam = new DataTable();
            try
            {
                returnParam.Columns.Add("JIDO_CD", typeof(int));
                returnParam.Columns.Add("SYUSSEKI_BANGO", typeof(int));
                returnParam.Columns.Add("JIDO_NAME", typeof(string));
                returnParam.Columns.Add("SOGO_GOKEI", typeof(string));
                returnParam.Columns.Add("SOGO_TOTATU", typeof(string));
                returnParam.Columns.Add("SOGO_HANTEI", typeof(string));

                foreach (DataRow jidoRow in jidoTokutenDataTable.Rows)
                {
                    var dataRow = returnParam.NewRow();
                    dataRow["JIDO_CD"] = jidoRow["JIDO_CD"];
                    dataRow["SYUSSEKI_BANGO"] = jidoRow["SYUSSEKI_BANGO"];
                    dataRow["JIDO_NAME"] = jidoRow["JIDO_NAME"];
                    dataRow["SOGO_GOKEI"] = jidoRow["SOGO_GOKEI"];
                    dataRow["SOGO_TOTATU"] = jidoRow["SOGO_TOTATU"];
                    dataRow["SOGO_HANTEI"] = jidoRow["SOGO_HANTEI"];

                    returnParam.Rows.Add(dataRow);
                }
            }
            catch (Exception ex)
            {
                LoggerWrap.Error(ex.Message, ex.StackTrace);
                throw new ApplicationException("得点の取得処理に失敗しました。", ex);
            }

            return returnParam;
        }

        /// <summary>
        /// グリッド欄にする平均点用データを作成
        /// </summary>
        /// <param name="jidoTokutenDataTable">得点の児童データテーブル</param>
        /// <param name="setting">共通設定用の情報</param>
        /// <returns>処理結果</returns>
        public DataTable CreateHeikinForGridData(DataTable jidoTokutenDataTable, CurrentSettingValues setting)
        {
            // Builds the one-row average table that the footer builders read. It has every column
            // of the score table, all typed as string, so averages can be written as text.
            DataTable returnParam = new DataTable();
            try
            {
                foreach (DataColumn col in jidoTokutenDataTable.Columns)
                {
                    var colName = col.ColumnName;
                    returnParam.Columns.Add(colName, typeof(string));
                }

                // 平均点算出行の追加
                var dataRow = returnParam.NewRow();
                
                // With DispClassAvg off, an empty row is still added. The footer lookups then find
                // one row with no values.
                if (setting.DispClassAvg == BOOL_YES_NO.YES)
                {
                    foreach (DataColumn col in jidoTokutenDataTable.Columns)
                    {
                        var colName = col.ColumnName;
                        // The substring test matches the RAW_TOKUTEN_ and RAW_TANGEN_GOKEI_
                        // columns, SOGO_GOKEI and SOGO_TOTATU. These are the names
                        // AddDataColumnLeftB and AddDataColumnRightB look up. Display columns such
                        // as TOKUTEN_ and TANGEN_GOKEI_ are left out.
                        if (col.ColumnName.Contains("RAW_TOKUTEN") || col.ColumnName.Contains("RAW_TANGEN_GOKEI_") || col.ColumnName.Contains("SOGO_GOKEI") || col.ColumnName.Contains("TOTATU"))
                        {
                            var total = 0;
                            var cnt = 0;

                            foreach (DataRow jidoRow in jidoTokutenDataTable.Rows)
                            {
                                // Values that ToNullOrString(true) turns into an empty string are
                                // skipped and not counted. A student with no score therefore does
                                // not lower the average.
                                if (jidoRow[colName].ToNullOrString(true) == string.Empty)
                                {
                                    continue;
                                }

                                // Values are number strings written by CreateTokutenForGridData.
                                // Text that is not an integer makes Convert.ToInt32 throw
                                // FormatException, which the catch wraps.
                                total = total + Convert.ToInt32(jidoRow[colName]);
                                cnt = cnt + 1;
                            }

                            if (cnt > 0)
                            {
                                // Adding 0.5 and then casting rounds half up. For example, 250
                                // over 3 is 83.33, which becomes 83, and 251 over 2 is 125.5,
                                // which becomes 126. A column with no counted values stays empty.
                                int tmpVal = (int)((double)total / (double)cnt + 0.5);
                                dataRow[colName] = tmpVal.ToNullOrString(true);
                            }
                        }
                    }
                }

                returnParam.Rows.Add(dataRow);
            }
            catch (Exception ex)
            {
                LoggerWrap.Error(ex.Message, ex.StackTrace);
                throw new ApplicationException("平均点の取得処理に失敗しました。", ex);
            }

            return returnParam;
        }
    }
}
