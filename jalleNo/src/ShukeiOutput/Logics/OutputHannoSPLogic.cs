/*
 * Builds the grid layout and the data for a per-question score table of attending students, with
 * an SP mode that reorders questions and students and adds a caution coefficient.
 * GetProblemScoreData counts full-mark and wrong answers per question, and GetStudentScoreData
 * joins those counts back onto each student's scores. GetTyuuiKeisuData and
 * GetHeikinStudentScoreData then derive coefficients and class averages from both lists. The
 * Create methods turn the lists into string DataTables whose column names, including TOKUTEN_ plus
 * each question code, match the settings the AddDataColumn methods produce. SetScaleOfGrid must
 * run first, because every column builder reads the sizes it stores in gridScaleData.
 */
using zaltaZo.Base.Extensions;
using zaltaZo.Common.Misc;
using zaltaZo.Common.Utils;
using zaltaZo.Data.Entities;
using zaltaZo.Data.Enums;
using zaltaZo.Data.Constants;
using zaltaZo.ShukeiOutput.Logics;
using jalleNo.Common.Logics;

using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Windows.Forms;
using System.Drawing;
using System.Drawing.Drawing2D;

using System.Data.Common;
using Microsoft.VisualBasic.CompilerServices;

namespace jalleNo.ShukeiOutput.Logics
{

    /// <summary>
    /// （出力）判定資料【スペシャル】ロジッククラス
    /// </summary>
    public class OutputHannoSPLogic : BaseLogic, IOutputHannoSPLogic
    {

        /// <summary>
        /// 全体表の倍率を計算し、インスタンスに設定します。
        /// </summary>
        /// <param name="setting">現在の設定値</param>
        public override void SetScaleOfGrid(CurrentSettingValues setting)
        {
            // Replaces any earlier scale object on each call. The column builders copy these sizes
            // into their settings when they run, so after a font mode change they must run again
            // to pick up the new sizes.
            gridScaleData = new GridScaleData();
            // A size of 1 is the preferred width that the two-column spanning labels in the left
            // builders pass, so only the number and name columns beneath them carry a real width.
            gridScaleData.DUMMY_WIDTH = gridScaleData.DUMMY_HEIGHT = 1;
            // Each size below has a large-font value and a normal value, mostly about one and a
            // half times apart: the number column is 45 against 30, and the name column is 180
            // against 120.
            gridScaleData.SYUSSEKIBANGO_WIDTH = setting.AppRecodeData.IsLargeFontMode ? 45 : 30;
            gridScaleData.JIDO_NAME_WIDTH = setting.AppRecodeData.IsLargeFontMode ? 180 : 120;
            gridScaleData.DEFAULT_WIDTH = setting.AppRecodeData.IsLargeFontMode ? 45 : 32;
            gridScaleData.DEFAULT_HEIGHT = setting.AppRecodeData.IsLargeFontMode ? 30 : 25;
            // Unlike the other sizes, the narrow height stays 21 in both font modes.
            gridScaleData.NARROW_HEIGHT = 21;
            // Name, number and caption fonts all use 14 points in large mode and 9 otherwise,
            // small captions use 12 or 8, and scores use 16 or 11.
            gridScaleData.FONT_SIZE_JIDO_NAME = setting.AppRecodeData.IsLargeFontMode ? 14f : 9f;
            gridScaleData.FONT_SIZE_SYUKKETU_BANGO = setting.AppRecodeData.IsLargeFontMode ? 14f : 9f;
            gridScaleData.FONT_SIZE_CAPTION = setting.AppRecodeData.IsLargeFontMode ? 14f : 9f;
            gridScaleData.FONT_SIZE_CAPTION_SMALL = setting.AppRecodeData.IsLargeFontMode ? 12f : 8f;
            gridScaleData.FONT_SIZE_SCORE = setting.AppRecodeData.IsLargeFontMode ? 16f : 11f;
        }

        /// <summary>
        /// 左側の全体表カラムを設定します。
        /// </summary>
        /// <param name="isSP">SP表かどうか</param>
        /// <returns>全体表（問題別得点集計一覧）に格納されているデータの集合</returns>
        public List<AddGridColumnSetting> AddDataColumnLeft(bool isSP)
        {
            List<AddGridColumnSetting> addColumn = new List<AddGridColumnSetting>();
            int gakkiCount = gakkiList.Count();
            // x and y act as a cursor over the grid, as column and row, and each setting's
            // OriginXY is taken from it; SpanXY gives the columns and rows the setting covers.
            int x = 0;
            int y = 0;

            # region ヘッダ部

            // Header rows 0 to 2 at column 0 span two columns, covering both the number and name
            // columns below them. Only the top row has a caption, and its label asks for twice the
            // default height.
            addColumn.Add(new AddGridColumnSetting()
            {
                ColumnName = "HEAD_DAISETUMON",
                HeaderCaption = "通番",
                OriginXY = new int[] { x, y },
                SpanXY = new int[] { 2, 1 },
                PreferredLabelSizeWH = new Size(gridScaleData.DUMMY_WIDTH, gridScaleData.DEFAULT_HEIGHT * 2),
                LabelPosition = InfragisticsLabelPosition.Top,
                HeaderTextHAlign = InfragisticsHAlign.Center,
                BackColor = Color.LightCyan,
                HeaderFontSize = gridScaleData.FONT_SIZE_CAPTION
            });
            y++;

            // The middle and small question header rows are empty and flagged InnerFlg, here and
            // in each question column of AddDataColumnRight alike.
            addColumn.Add(new AddGridColumnSetting()
            {
                InnerFlg = true,
                ColumnName = "HEAD_TYUSETUMON",
                HeaderCaption = string.Empty,
                OriginXY = new int[] { x, y },
                SpanXY = new int[] { 2, 1 },
                PreferredLabelSizeWH = new Size(gridScaleData.DUMMY_WIDTH, gridScaleData.DEFAULT_HEIGHT),
                LabelPosition = InfragisticsLabelPosition.Top,
                HeaderTextHAlign = InfragisticsHAlign.Center,
                BackColor = Color.LightCyan,
                HeaderFontSize = gridScaleData.FONT_SIZE_CAPTION
            });
            y++;

            addColumn.Add(new AddGridColumnSetting()
            {
                InnerFlg = true,
                ColumnName = "HEAD_SYOSETUMON",
                HeaderCaption = string.Empty,
                OriginXY = new int[] { x, y },
                SpanXY = new int[] { 2, 1 },
                PreferredLabelSizeWH = new Size(gridScaleData.DUMMY_WIDTH, gridScaleData.DEFAULT_HEIGHT),
                LabelPosition = InfragisticsLabelPosition.Top,
                HeaderTextHAlign = InfragisticsHAlign.Center,
                BackColor = Color.LightCyan,
                HeaderFontSize = gridScaleData.FONT_SIZE_CAPTION
            });
            y++;

            // Row 3 splits into separate cells: the attendance-number header at column 0 and the
            // name header at column 1, each with its real width from gridScaleData.
            addColumn.Add(new AddGridColumnSetting()
            {
                ColumnName = "HEAD_SYUSSEKI_BANGO",
                HeaderCaption = "番号",
                OriginXY = new int[] { x, y },
                SpanXY = new int[] { 1, 1 },
                PreferredLabelSizeWH = new Size(gridScaleData.SYUSSEKIBANGO_WIDTH, gridScaleData.DEFAULT_HEIGHT),
                LabelPosition = InfragisticsLabelPosition.Top,
                HeaderTextHAlign = InfragisticsHAlign.Center,
                BackColor = Color.LightCyan,
                HeaderFontSize = gridScaleData.FONT_SIZE_CAPTION
            });
            x++;

            addColumn.Add(new AddGridColumnSetting()
            {
                ColumnName = "HEAD_JIDO_NAME",
                HeaderCaption = "名前／配点",
                OriginXY = new int[] { x, y },
                SpanXY = new int[] { 1, 1 },
                PreferredLabelSizeWH = new Size(gridScaleData.JIDO_NAME_WIDTH, gridScaleData.DEFAULT_HEIGHT),
                LabelPosition = InfragisticsLabelPosition.Top,
                HeaderTextHAlign = InfragisticsHAlign.Center,
                BackColor = Color.LightCyan,
                HeaderFontSize = gridScaleData.FONT_SIZE_CAPTION
            });
            x++;

            // The cursor returns to row 0 at column 2, so the total columns to the right span all
            // four header rows (SpanXY 1 by 4) beside the stacked headers at columns 0 and 1.
            y = 0;
            // Captions of the total columns are written vertically and centered in both
            // directions, and each label asks for three default heights.
            addColumn.Add(new AddGridColumnSetting()
            {
                ColumnName = "HEAD_TOKUTEN",
                HeaderCaption = " 得点",
                OriginXY = new int[] { x, y },
                SpanXY = new int[] { 1, 4 },
                PreferredLabelSizeWH = new Size(gridScaleData.DEFAULT_WIDTH, gridScaleData.DEFAULT_HEIGHT * 3),
                LabelPosition = InfragisticsLabelPosition.Top,
                TextOrientation = InfragisticsTextOrientationInfo.Vertical,
                HeaderTextHAlign = InfragisticsHAlign.Center,
                HeaderTextVAlign = InfragisticsVAlign.Middle,
                BackColor = Color.LightCyan,
                HeaderFontSize = gridScaleData.FONT_SIZE_CAPTION
            });
            x++;

            addColumn.Add(new AddGridColumnSetting()
            {
                ColumnName = "HEAD_SEITOSU",
                HeaderCaption = " 正答数",
                OriginXY = new int[] { x, y },
                SpanXY = new int[] { 1, 4 },
                PreferredLabelSizeWH = new Size(gridScaleData.DEFAULT_WIDTH, gridScaleData.DEFAULT_HEIGHT * 3),
                LabelPosition = InfragisticsLabelPosition.Top,
                TextOrientation = InfragisticsTextOrientationInfo.Vertical,
                HeaderTextHAlign = InfragisticsHAlign.Center,
                HeaderTextVAlign = InfragisticsVAlign.Middle,
                BackColor = Color.LightCyan,
                HeaderFontSize = gridScaleData.FONT_SIZE_CAPTION
            });
            x++;

            addColumn.Add(new AddGridColumnSetting()
            {
                ColumnName = "HEAD_SEITORITU",
                HeaderCaption = " 正答率",
                OriginXY = new int[] { x, y },
                SpanXY = new int[] { 1, 4 },
                PreferredLabelSizeWH = new Size(gridScaleData.DEFAULT_WIDTH, gridScaleData.DEFAULT_HEIGHT * 3),
                LabelPosition = InfragisticsLabelPosition.Top,
                TextOrientation = InfragisticsTextOrientationInfo.Vertical,
                HeaderTextHAlign = InfragisticsHAlign.Center,
                HeaderTextVAlign = InfragisticsVAlign.Middle,
                BackColor = Color.LightCyan,
                HeaderFontSize = gridScaleData.FONT_SIZE_CAPTION
            });
            x++;

            addColumn.Add(new AddGridColumnSetting()
            {
                ColumnName = "HEAD_GOTOSU",
                HeaderCaption = " 誤答数",
                OriginXY = new int[] { x, y },
                SpanXY = new int[] { 1, 4 },
                PreferredLabelSizeWH = new Size(gridScaleData.DEFAULT_WIDTH, gridScaleData.DEFAULT_HEIGHT * 3),
                LabelPosition = InfragisticsLabelPosition.Top,
                TextOrientation = InfragisticsTextOrientationInfo.Vertical,
                HeaderTextHAlign = InfragisticsHAlign.Center,
                HeaderTextVAlign = InfragisticsVAlign.Middle,
                BackColor = Color.LightCyan,
                HeaderFontSize = gridScaleData.FONT_SIZE_CAPTION
            });
            x++;

            // InnerFlg is cleared only for the SP table, so the caution coefficient header is
            // treated like the other totals only in SP mode. The matching data column at the end
            // of the data part follows the same rule.
            addColumn.Add(new AddGridColumnSetting()
            {
                InnerFlg = isSP ? false : true,
                ColumnName = "HEAD_TYUUI",
                HeaderCaption = "注意係数",
                OriginXY = new int[] { x, y },
                SpanXY = new int[] { 1, 4 },
                PreferredLabelSizeWH = new Size(gridScaleData.DEFAULT_WIDTH, gridScaleData.DEFAULT_HEIGHT * 3),
                LabelPosition = InfragisticsLabelPosition.Top,
                TextOrientation = InfragisticsTextOrientationInfo.Vertical,
                HeaderTextHAlign = InfragisticsHAlign.Center,
                HeaderTextVAlign = InfragisticsVAlign.Middle,
                BackColor = Color.LightCyan,
                HeaderFontSize = gridScaleData.FONT_SIZE_CAPTION
            });

            #endregion

            #region データ部

            // Data cells start at row 5 and follow the header columns one for one: number at
            // column 0, name at 1, then score, correct count, correct rate, wrong count and
            // coefficient at columns 2 to 6.
            x = 0;
            y = 5;
            // Data cells have no label (LabelPosition None) and are read-only. Their ColumnName
            // values match the DataTable columns built by CreateJidoForGridData and
            // CreateTokutenForGridData.
            addColumn.Add(new AddGridColumnSetting()
            {
                ColumnName = "SYUSSEKI_BANGO",
                HeaderCaption = string.Empty,
                OriginXY = new int[] { x, y },
                SpanXY = new int[] { 1, 1 },
                PreferredCellSizeWH = new Size(gridScaleData.SYUSSEKIBANGO_WIDTH, gridScaleData.DEFAULT_HEIGHT),
                LabelPosition = InfragisticsLabelPosition.None,
                TextHAlign = InfragisticsHAlign.Center,
                BackColor = Color.LightYellow,
                IsReadOnly = true,
                CellFontSize = gridScaleData.FONT_SIZE_SYUKKETU_BANGO
            });
            x++;

            // Names are left aligned and use the wide name column, while every other data cell in
            // this block is centered.
            addColumn.Add(new AddGridColumnSetting()
            {
                ColumnName = "JIDO_NAME",
                HeaderCaption = string.Empty,
                OriginXY = new int[] { x, y },
                SpanXY = new int[] { 1, 1 },
                PreferredCellSizeWH = new Size(gridScaleData.JIDO_NAME_WIDTH, gridScaleData.DEFAULT_HEIGHT),
                LabelPosition = InfragisticsLabelPosition.None,
                TextHAlign = InfragisticsHAlign.Left,
                BackColor = Color.LightYellow,
                IsReadOnly = true,
                CellFontSize = gridScaleData.FONT_SIZE_JIDO_NAME
            });
            x++;

            // The score and the count columns use the score font size, which is larger than the
            // caption font in both modes.
            addColumn.Add(new AddGridColumnSetting()
            {
                ColumnName = "TOKUTEN",
                HeaderCaption = string.Empty,
                OriginXY = new int[] { x, y },
                SpanXY = new int[] { 1, 1 },
                PreferredCellSizeWH = new Size(gridScaleData.DEFAULT_WIDTH, gridScaleData.DEFAULT_HEIGHT),
                LabelPosition = InfragisticsLabelPosition.None,
                TextHAlign = InfragisticsHAlign.Center,
                BackColor = Color.LightYellow,
                IsReadOnly = true,
                CellFontSize = gridScaleData.FONT_SIZE_SCORE
            });
            x++;

            addColumn.Add(new AddGridColumnSetting()
            {
                ColumnName = "SEITOSU",
                HeaderCaption = string.Empty,
                OriginXY = new int[] { x, y },
                SpanXY = new int[] { 1, 1 },
                PreferredCellSizeWH = new Size(gridScaleData.DEFAULT_WIDTH, gridScaleData.DEFAULT_HEIGHT),
                LabelPosition = InfragisticsLabelPosition.None,
                TextHAlign = InfragisticsHAlign.Center,
                BackColor = Color.LightYellow,
                IsReadOnly = true,
                CellFontSize = gridScaleData.FONT_SIZE_SCORE
            });
            x++;

            addColumn.Add(new AddGridColumnSetting()
            {
                ColumnName = "SEITORITU",
                HeaderCaption = string.Empty,
                OriginXY = new int[] { x, y },
                SpanXY = new int[] { 1, 1 },
                PreferredCellSizeWH = new Size(gridScaleData.DEFAULT_WIDTH, gridScaleData.DEFAULT_HEIGHT),
                LabelPosition = InfragisticsLabelPosition.None,
                TextHAlign = InfragisticsHAlign.Center,
                BackColor = Color.LightYellow,
                IsReadOnly = true,
                CellFontSize = gridScaleData.FONT_SIZE_SCORE
            });
            x++;

            addColumn.Add(new AddGridColumnSetting()
            {
                ColumnName = "GOTOSU",
                HeaderCaption = string.Empty,
                OriginXY = new int[] { x, y },
                SpanXY = new int[] { 1, 1 },
                PreferredCellSizeWH = new Size(gridScaleData.DEFAULT_WIDTH, gridScaleData.DEFAULT_HEIGHT),
                LabelPosition = InfragisticsLabelPosition.None,
                TextHAlign = InfragisticsHAlign.Center,
                BackColor = Color.LightYellow,
                IsReadOnly = true,
                CellFontSize = gridScaleData.FONT_SIZE_SCORE
            });
            x++;

            addColumn.Add(new AddGridColumnSetting()
            {
                InnerFlg = isSP ? false : true,
                ColumnName = "TYUUI",
                HeaderCaption = string.Empty,
                OriginXY = new int[] { x, y },
                SpanXY = new int[] { 1, 1 },
                PreferredCellSizeWH = new Size(gridScaleData.DEFAULT_WIDTH, gridScaleData.DEFAULT_HEIGHT),
                LabelPosition = InfragisticsLabelPosition.None,
                TextHAlign = InfragisticsHAlign.Center,
                BackColor = Color.LightYellow,
                IsReadOnly = true,
                CellFontSize = gridScaleData.FONT_SIZE_SCORE
            });

            #endregion

            // A JIDO_CD entry flagged InnerFlg closes the list, with no origin, span or size set.
            addColumn.Add(new AddGridColumnSetting { ColumnName = "JIDO_CD", HeaderCaption = string.Empty, InnerFlg = true });

            return addColumn;
        }

        /// <summary>
        /// レイアウトＢの左側の全体表カラムを設定します。
        /// </summary>
        /// <param name="heikinData">学級平均データ</param>
        /// <param name="isSP">SP表かどうか</param>
        /// <returns>全体表（問題別得点集計一覧）に格納されているデータの集合</returns>
        public List<AddGridColumnSetting> AddDataColumnLeftB(OutputHannoSPData heikinData, bool isSP)
        {
            // Lays out the layout B block: four caption rows spanning columns 0 and 1, then the
            // class averages in row 0 and filler cells in rows 1 to 3 from column 2 onward.
            List<AddGridColumnSetting> addColumn = new List<AddGridColumnSetting>();
            int x = 0;
            int y = 0;

            # region 左上

            // The class-average caption is the only one in this block with a real width, the
            // number width plus the name width: 30 plus 120 gives 150 normally, and 45 plus 180
            // gives 225 in large-font mode.
            addColumn.Add(new AddGridColumnSetting()
            {
                ColumnName = "FOOTER_HEIKIN",
                HeaderCaption = "学級平均",
                OriginXY = new int[] { x, y },
                SpanXY = new int[] { 2, 1 },
                PreferredLabelSizeWH = new Size(gridScaleData.SYUSSEKIBANGO_WIDTH + gridScaleData.JIDO_NAME_WIDTH, gridScaleData.DEFAULT_HEIGHT),
                LabelPosition = InfragisticsLabelPosition.Top,
                HeaderTextHAlign = InfragisticsHAlign.Center,
                BackColor = Color.LightCyan,
                HeaderFontSize = gridScaleData.FONT_SIZE_CAPTION
            });
            y++;

            // The correct-count, pass-rate and wrong-count captions use the dummy width and sit in
            // rows 1 to 3, the same rows as the per-question values that AddDataColumnRightB
            // builds.
            addColumn.Add(new AddGridColumnSetting()
            {
                ColumnName = "FOOTER_SEITOSYASU",
                HeaderCaption = "正答者数",
                OriginXY = new int[] { x, y },
                SpanXY = new int[] { 2, 1 },
                PreferredLabelSizeWH = new Size(gridScaleData.DUMMY_WIDTH, gridScaleData.DEFAULT_HEIGHT),
                LabelPosition = InfragisticsLabelPosition.Top,
                HeaderTextHAlign = InfragisticsHAlign.Center,
                BackColor = Color.LightCyan,
                HeaderFontSize = gridScaleData.FONT_SIZE_CAPTION
            });
            y++;

            addColumn.Add(new AddGridColumnSetting()
            {
                ColumnName = "FOOTER_TUKARITU",
                HeaderCaption = "通過率",
                OriginXY = new int[] { x, y },
                SpanXY = new int[] { 2, 1 },
                PreferredLabelSizeWH = new Size(gridScaleData.DUMMY_WIDTH, gridScaleData.DEFAULT_HEIGHT),
                LabelPosition = InfragisticsLabelPosition.Top,
                HeaderTextHAlign = InfragisticsHAlign.Center,
                BackColor = Color.LightCyan,
                HeaderFontSize = gridScaleData.FONT_SIZE_CAPTION
            });
            y++;

            addColumn.Add(new AddGridColumnSetting()
            {
                ColumnName = "FOOTER_GOTOSYASU",
                HeaderCaption = "誤答者数",
                OriginXY = new int[] { x, y },
                SpanXY = new int[] { 2, 1 },
                PreferredLabelSizeWH = new Size(gridScaleData.DUMMY_WIDTH, gridScaleData.DEFAULT_HEIGHT),
                LabelPosition = InfragisticsLabelPosition.Top,
                HeaderTextHAlign = InfragisticsHAlign.Center,
                BackColor = Color.LightCyan,
                HeaderFontSize = gridScaleData.FONT_SIZE_CAPTION
            });
            // Together with the increment after the region, this moves x past both spanned columns
            // to column 2, where the average cells begin in row 0.
            x++;

            #endregion

            x++;
            y = 0;

            #region 右上

            // The averages from GetHeikinStudentScoreData are shown as header captions on white,
            // not as cell values, and ToNullOrString(true) turns each one into caption text.
            addColumn.Add(new AddGridColumnSetting()
            {
                ColumnName = "FOOTER_HEIKIN_TOKUTEN",
                HeaderCaption = heikinData.TOKUTEN.ToNullOrString(true),
                OriginXY = new int[] { x, y },
                SpanXY = new int[] { 1, 1 },
                PreferredLabelSizeWH = new Size(gridScaleData.DEFAULT_WIDTH, gridScaleData.DEFAULT_HEIGHT),
                LabelPosition = InfragisticsLabelPosition.Top,
                HeaderTextHAlign = InfragisticsHAlign.Center,
                HeaderBackColor = Color.White,
                HeaderFontSize = gridScaleData.FONT_SIZE_CAPTION
            });
            x++;

            addColumn.Add(new AddGridColumnSetting()
            {
                ColumnName = "FOOTER_HEIKIN_SEITOSU",
                HeaderCaption = heikinData.SEITOSU.ToNullOrString(true),
                OriginXY = new int[] { x, y },
                SpanXY = new int[] { 1, 1 },
                PreferredLabelSizeWH = new Size(gridScaleData.DEFAULT_WIDTH, gridScaleData.DEFAULT_HEIGHT),
                LabelPosition = InfragisticsLabelPosition.Top,
                HeaderTextHAlign = InfragisticsHAlign.Center,
                HeaderBackColor = Color.White,
                HeaderFontSize = gridScaleData.FONT_SIZE_CAPTION
            });
            x++;

            addColumn.Add(new AddGridColumnSetting()
            {
                ColumnName = "FOOTER_HEIKIN_SEITORITU",
                HeaderCaption = heikinData.SEITORITU.ToNullOrString(true),
                OriginXY = new int[] { x, y },
                SpanXY = new int[] { 1, 1 },
                PreferredLabelSizeWH = new Size(gridScaleData.DEFAULT_WIDTH, gridScaleData.DEFAULT_HEIGHT),
                LabelPosition = InfragisticsLabelPosition.Top,
                HeaderTextHAlign = InfragisticsHAlign.Center,
                HeaderBackColor = Color.White,
                HeaderFontSize = gridScaleData.FONT_SIZE_CAPTION
            });
            x++;

            addColumn.Add(new AddGridColumnSetting()
            {
                ColumnName = "FOOTER_HEIKIN_GOTOSU",
                HeaderCaption = heikinData.GOTOSU.ToNullOrString(true),
                OriginXY = new int[] { x, y },
                SpanXY = new int[] { 1, 1 },
                PreferredLabelSizeWH = new Size(gridScaleData.DEFAULT_WIDTH, gridScaleData.DEFAULT_HEIGHT),
                LabelPosition = InfragisticsLabelPosition.Top,
                HeaderTextHAlign = InfragisticsHAlign.Center,
                HeaderBackColor = Color.White,
                HeaderFontSize = gridScaleData.FONT_SIZE_CAPTION
            });
            x++;

            // As in AddDataColumnLeft, the coefficient average loses InnerFlg only for the SP
            // table. heikinData.TYUUI is already a formatted string or empty.
            addColumn.Add(new AddGridColumnSetting()
            {
                InnerFlg = !isSP,
                ColumnName = "FOOTER_HEIKIN_TYUUI",
                HeaderCaption = heikinData.TYUUI.ToNullOrString(true),
                OriginXY = new int[] { x, y },
                SpanXY = new int[] { 1, 1 },
                PreferredLabelSizeWH = new Size(gridScaleData.DEFAULT_WIDTH, gridScaleData.DEFAULT_HEIGHT),
                LabelPosition = InfragisticsLabelPosition.Top,
                HeaderTextHAlign = InfragisticsHAlign.Center,
                HeaderBackColor = Color.White,
                HeaderFontSize = gridScaleData.FONT_SIZE_CAPTION
            });
            // After the averages, x goes back to column 2 for the filler cells. The y increment
            // has no lasting effect, because the loop resets y.
            x = 2;
            y++;

            // The filler columns match the total columns: five in SP mode, where the coefficient
            // is included, and four otherwise. Each gets three cells in rows 1 to 3, named
            // HEAD_DUMMY_n_d; for example, n 3 and d 2 land at column 4, row 2.
            int gokei = isSP ? 5 : 4;
            for (int n = 1; n <= gokei; n++)
            {
                // y restarts at row 1 for each filler column, just below the average shown in row
                // 0.
                y = 1;
                for (int d = 1; d <= 3; d++)
                {
                    addColumn.Add(new AddGridColumnSetting()
                    {
                        ColumnName = "HEAD_DUMMY_" + n.ToString() + "_" + d.ToString(),
                        HeaderCaption = string.Empty,
                        OriginXY = new int[] { x, y },
                        SpanXY = new int[] { 1, 1 },
                        PreferredLabelSizeWH = new Size(gridScaleData.DEFAULT_WIDTH, gridScaleData.DEFAULT_HEIGHT),
                        LabelPosition = InfragisticsLabelPosition.Top,
                        HeaderTextHAlign = InfragisticsHAlign.Center,
                        BackColor = Color.LightCyan,
                        HeaderFontSize = gridScaleData.FONT_SIZE_CAPTION
                    });
                    y++;
                }
                x++;
            }

            #endregion

            // The trailing JIDO_CD entry mirrors the one that closes AddDataColumnLeft.
            addColumn.Add(new AddGridColumnSetting { ColumnName = "JIDO_CD", HeaderCaption = string.Empty, InnerFlg = true });

            return addColumn;
        }

        /// <summary>
        /// 全体表の右側の設問カラムを設定します。
        /// </summary>
        /// <param name="problemScoreData">編成設問の得点データ</param>
        /// <returns>全体表（問題別得点集計一覧）に格納されているデータの集合</returns>
        public List<AddGridColumnSetting> AddDataColumnRight(List<OutputHannoSPData> problemScoreData)
        {

            // Builds one column per entry of problemScoreData, in list order. After
            // GetProblemScoreData with isSP, the questions run from most to fewest full-mark
            // answers; otherwise they run by question code.
            List<AddGridColumnSetting> addColumn = new List<AddGridColumnSetting>();

            int x = 0;
            int y = 0;

            foreach (var probleme in problemScoreData.ToList())
            {
                y = 0;
                string str ="";
                int m;
                // The question code (SETUMON_CD, the ORDERNO it was grouped from) becomes the
                // caption of the top header and the suffix of every name in this column, so two
                // entries with the same code would produce equal column names.
                m = probleme.SETUMON_CD;
                str = m.ToString();
                #region ヘッダ部 
                // The top header label asks for twice the default height, and the two empty rows
                // below it use single height. The headers stack at rows 0 to 3, and the data cell
                // is at row 4.
                addColumn.Add(new AddGridColumnSetting()
                {
                    ColumnName = "HEAD_DAISETUMON_" + str,
                    HeaderCaption = str,
                    OriginXY = new int[] { x, y },
                    SpanXY = new int[] { 1, 1 },
                    PreferredLabelSizeWH = new Size(gridScaleData.DEFAULT_WIDTH, gridScaleData.DEFAULT_HEIGHT * 2),
                    LabelPosition = InfragisticsLabelPosition.Top,
                    HeaderTextHAlign = InfragisticsHAlign.Center,
                    TextHAlign = InfragisticsHAlign.Center,
                    HeaderBackColor = Color.LightCyan,
                    HeaderFontSize = gridScaleData.FONT_SIZE_CAPTION
                });
                y++;

                addColumn.Add(new AddGridColumnSetting()
                {
                    InnerFlg = true,
                    ColumnName = "HEAD_TYUSETUMON_" + str,
                    HeaderCaption = string.Empty,
                    OriginXY = new int[] { x, y },
                    SpanXY = new int[] { 1, 1 },
                    PreferredLabelSizeWH = new Size(gridScaleData.DEFAULT_WIDTH, gridScaleData.DEFAULT_HEIGHT),
                    LabelPosition = InfragisticsLabelPosition.Top,
                    HeaderTextHAlign = InfragisticsHAlign.Center,
                    TextHAlign = InfragisticsHAlign.Center,
                    HeaderBackColor = Color.LightCyan,
                    HeaderFontSize = gridScaleData.FONT_SIZE_CAPTION
                });
                y++;

                addColumn.Add(new AddGridColumnSetting()
                {
                    InnerFlg = true,
                    ColumnName = "HEAD_SYOSETUMON_" + str,
                    HeaderCaption = string.Empty,
                    OriginXY = new int[] { x, y },
                    SpanXY = new int[] { 1, 1 },
                    PreferredLabelSizeWH = new Size(gridScaleData.DEFAULT_WIDTH, gridScaleData.DEFAULT_HEIGHT),
                    LabelPosition = InfragisticsLabelPosition.Top,
                    HeaderTextHAlign = InfragisticsHAlign.Center,
                    TextHAlign = InfragisticsHAlign.Center,
                    HeaderBackColor = Color.LightCyan,
                    HeaderFontSize = gridScaleData.FONT_SIZE_CAPTION
                });
                y++;

                // Row 3 shows the question's full marks (HAITEN), level with the name header in
                // row 3 of AddDataColumnLeft.
                addColumn.Add(new AddGridColumnSetting()
                {
                    ColumnName = "HEAD_HAITEN_" + str,
                    HeaderCaption = probleme.HAITEN.ToNullOrString(true),
                    OriginXY = new int[] { x, y },
                    SpanXY = new int[] { 1, 1 },
                    PreferredLabelSizeWH = new Size(gridScaleData.DEFAULT_WIDTH, gridScaleData.DEFAULT_HEIGHT),
                    LabelPosition = InfragisticsLabelPosition.Top,
                    HeaderTextHAlign = InfragisticsHAlign.Center,
                    TextHAlign = InfragisticsHAlign.Center,
                    HeaderBackColor = Color.LightCyan,
                    HeaderFontSize = gridScaleData.FONT_SIZE_CAPTION
                });
                y++;
                #endregion

                #region データ部

                // The name TOKUTEN_ plus the code matches the column that CreateTokutenForGridData
                // adds for the same question, which is how the ○, △ and × marks reach this cell.
                addColumn.Add(new AddGridColumnSetting()
                {
                    ColumnName = "TOKUTEN_" + str,
                    HeaderCaption = string.Empty,
                    OriginXY = new int[] { x, y },
                    SpanXY = new int[] { 1, 1 },
                    PreferredCellSizeWH = new Size(gridScaleData.DEFAULT_WIDTH, gridScaleData.DEFAULT_HEIGHT),
                    LabelPosition = InfragisticsLabelPosition.None,
                    TextHAlign = InfragisticsHAlign.Center,
                    BackColor = Color.White,
                    IsReadOnly = true,
                    CellFontSize = gridScaleData.FONT_SIZE_SCORE
                });
                y++;

                #endregion

                // x advances once per question, so the question at list index k occupies grid
                // column k.
                x++;
            }
            // After the question columns, the student fields that CreateTokutenForGridData also
            // puts in its table are listed with InnerFlg and no position, together with JIDO_CD.
            addColumn.Add(new AddGridColumnSetting { ColumnName = "SYUSSEKI_BANGO", HeaderCaption = string.Empty, InnerFlg = true });
            addColumn.Add(new AddGridColumnSetting { ColumnName = "JIDO_CD", HeaderCaption = string.Empty, InnerFlg = true });
            addColumn.Add(new AddGridColumnSetting { ColumnName = "JIDO_NAME", HeaderCaption = string.Empty, InnerFlg = true });
            addColumn.Add(new AddGridColumnSetting { ColumnName = "TOKUTEN", HeaderCaption = string.Empty, InnerFlg = true });
            addColumn.Add(new AddGridColumnSetting { ColumnName = "SEITOSU", HeaderCaption = string.Empty, InnerFlg = true });
            addColumn.Add(new AddGridColumnSetting { ColumnName = "SEITORITU", HeaderCaption = string.Empty, InnerFlg = true });
            addColumn.Add(new AddGridColumnSetting { ColumnName = "GOTOSU", HeaderCaption = string.Empty, InnerFlg = true });
            addColumn.Add(new AddGridColumnSetting { ColumnName = "TYUUI", HeaderCaption = string.Empty, InnerFlg = true });

            return addColumn;
        }

        /// <summary>
        /// レイアウトＢの全体表の右側の設問カラムを設定します。
        /// </summary>
        /// <param name="problemScoreData">編成設問の得点データ</param>
        /// <returns>全体表（問題別得点集計一覧）に格納されているデータの集合</returns>
        public List<AddGridColumnSetting> AddDataColumnRightB(List<OutputHannoSPData> problemScoreData)
        {

            // Builds one footer column per question, in list order, with four rows that line up
            // with the four caption rows of AddDataColumnLeftB.
            List<AddGridColumnSetting> addColumn = new List<AddGridColumnSetting>();

            int x = 0;
            int y = 0;

            foreach (var problemScore in problemScoreData.ToList())
            {
                y = 0;
                string str;
                int o = problemScore.SETUMON_CD;
                str = o.ToString();

                #region フッタ部

                // Row 0 lies level with the class-average row and holds no value, only a light
                // gray label.
                addColumn.Add(new AddGridColumnSetting()
                {
                    ColumnName = "FOOTER_EMPTY_" + str,
                    HeaderCaption = string.Empty,
                    OriginXY = new int[] { x, y },
                    SpanXY = new int[] { 1, 1 },
                    PreferredLabelSizeWH = new Size(gridScaleData.DEFAULT_WIDTH, gridScaleData.DEFAULT_HEIGHT),
                    LabelPosition = InfragisticsLabelPosition.Top,
                    HeaderTextHAlign = InfragisticsHAlign.Center,
                    TextHAlign = InfragisticsHAlign.Center,
                    HeaderBackColor = Color.LightGray,
                    HeaderFontSize = gridScaleData.FONT_SIZE_CAPTION
                });
                y++;

                // These three names append the code directly, so code 12 gives FOOTER_TUKARITU12,
                // while FOOTER_EMPTY_ keeps an underscore. Anything that looks these settings up
                // by name must use the same form. The per-question counts are shown as captions,
                // as in the left block.
                addColumn.Add(new AddGridColumnSetting()
                {
                    ColumnName = "FOOTER_SEITOUSYASU" + str,
                    HeaderCaption = problemScore.SEITOSYASU.ToNullOrString(true),
                    OriginXY = new int[] { x, y },
                    SpanXY = new int[] { 1, 1 },                    
                    PreferredLabelSizeWH = new Size(gridScaleData.DEFAULT_WIDTH, gridScaleData.DEFAULT_HEIGHT),
                    LabelPosition = InfragisticsLabelPosition.Top,
                    HeaderTextHAlign = InfragisticsHAlign.Center,
                    TextHAlign = InfragisticsHAlign.Center,
                    HeaderBackColor = Color.White,
                    HeaderFontSize = gridScaleData.FONT_SIZE_CAPTION
                });
                y++;

                addColumn.Add(new AddGridColumnSetting()
                {
                    ColumnName = "FOOTER_TUKARITU" + str,
                    HeaderCaption = problemScore.TUKARITU.ToNullOrString(true),
                    OriginXY = new int[] { x, y },
                    SpanXY = new int[] { 1, 1 },
                    PreferredLabelSizeWH = new Size(gridScaleData.DEFAULT_WIDTH, gridScaleData.DEFAULT_HEIGHT),
                    LabelPosition = InfragisticsLabelPosition.Top,
                    HeaderTextHAlign = InfragisticsHAlign.Center,
                    TextHAlign = InfragisticsHAlign.Center,
                    HeaderBackColor = Color.White,
                    HeaderFontSize = gridScaleData.FONT_SIZE_CAPTION
                });
                y++;

                addColumn.Add(new AddGridColumnSetting()
                {
                    ColumnName = "FOOTER_GOTOSYASU" + str,
                    HeaderCaption = problemScore.GOTOSYASU.ToNullOrString(true),
                    OriginXY = new int[] { x, y },
                    SpanXY = new int[] { 1, 1 },
                    PreferredLabelSizeWH = new Size(gridScaleData.DEFAULT_WIDTH, gridScaleData.DEFAULT_HEIGHT),
                    LabelPosition = InfragisticsLabelPosition.Top,
                    HeaderTextHAlign = InfragisticsHAlign.Center,
                    TextHAlign = InfragisticsHAlign.Center,
                    HeaderBackColor = Color.White,
                    HeaderFontSize = gridScaleData.FONT_SIZE_CAPTION
                });
                y++;

                #endregion

                // Advancing x once per question gives each question the same grid column index as
                // in AddDataColumnRight when both methods receive the same list.
                x++;
            }

            return addColumn;
        }

        /// <summary>
        /// 編成設問の得点データを取得します
        /// </summary>
        /// <param name="tangenSetumonData">単元設問データ</param>
        /// <param name="jidoTokutenData">児童得点</param>
        /// <param name="setting">現在の設定値</param>
        /// <param name="isSP">SP表かどうか</param>
        /// <returns >設問毎の件数と正答件数</returns>
        public List<OutputHannoSPData> GetProblemScoreData(List<TangenSetumonData> tangenSetumonData, List<JidoTokutenData> jidoTokutenData, CurrentSettingValues setting, bool isSP)
        {
            // Produces one result per distinct question, holding its full-mark count, wrong count
            // and pass rate. Student answers count only when SYUKKETU matches the value
            // GetHashCode gives for Attendance.
            List<OutputHannoSPData> problemScoreData = new List<OutputHannoSPData>();
            try
            {
                // Left join on ORDERNO pairs each question with every attending student's score
                // for it. A question nobody answered still yields one row with TOKUTEN null, so it
                // reaches the result with zero counts. Scores whose ORDERNO matches no question
                // are dropped.
                var setumonTokutens = from setumon in tangenSetumonData
                                      join tokuten in jidoTokutenData.Where(q => q.SYUKKETU == Syukketu.Attendance.GetHashCode()).ToList()
                                      on setumon.ORDERNO equals tokuten.ORDERNO into sub
                                      from t in sub.DefaultIfEmpty()
                                      select new { setumon.DAISETUMON, setumon.TYUSETUMON, setumon.SYOSETUMON, setumon.HAITEN, setumon.IS_URA, SETUMON_CD = setumon.ORDERNO, TOKUTEN = (t != null ? t.TOKUTEN : null) };

                // Grouping by the code together with the descriptive fields gives one group per
                // question, as long as those fields agree for a given code.
                var questionGroups = from gp in
                                         setumonTokutens.ToList()
                                     group gp by new
                                     {
                                         gp.SETUMON_CD,
                                         gp.DAISETUMON,
                                         gp.TYUSETUMON,
                                         gp.SYOSETUMON,
                                         gp.HAITEN,
                                         gp.IS_URA
                                     } into gp

                                     select new
                                     {
                                         // KAITO_COUNT counts non-null scores, while SEITO_COUNT
                                         // counts only scores equal to HAITEN, so a partial score
                                         // is answered but not correct. With 28 answers of which
                                         // 21 are full marks, the counts are 28 and 21.
                                         gp.Key.SETUMON_CD,
                                         gp.Key.DAISETUMON,
                                         gp.Key.TYUSETUMON,
                                         gp.Key.SYOSETUMON,
                                         gp.Key.HAITEN,
                                         gp.Key.IS_URA,
                                         KAITO_COUNT = gp.Sum(p => p.TOKUTEN != null ? 1 : 0),
                                         SEITO_COUNT = gp.Sum(p => (p.TOKUTEN != null && p.TOKUTEN == p.HAITEN) ? 1 : 0),
                                     };

                // Copies each group into an OutputHannoSPData. The wrong count is answered minus
                // full marks, so the example gives 28 − 21 = 7, and the null row of an unanswered
                // question adds to neither count.
                foreach (var p in questionGroups.ToList())
                {
                    OutputHannoSPData score = new OutputHannoSPData();
                    score.SETUMON_CD = p.SETUMON_CD;
                    score.DAISETUMON = p.DAISETUMON;
                    score.TYUSETUMON = p.TYUSETUMON;
                    score.SYOSETUMON = p.SYOSETUMON;
                    score.HAITEN = p.HAITEN;
                    score.IS_URA = p.IS_URA;
                    score.SEITOSYASU = p.SEITO_COUNT;

                    // GetTotatudo receives the answered and correct counts, the same pair that
                    // GetStudentScoreData passes for each student's correct rate.
                    score.TUKARITU = GetTotatudo(p.KAITO_COUNT, p.SEITO_COUNT);

                    score.GOTOSYASU = (p.KAITO_COUNT - p.SEITO_COUNT);

                    problemScoreData.Add(score);
                }
            }
            catch (Exception ex)
            {
                //ログ出力
                LoggerWrap.Error(ex.Message, ex.StackTrace);
                // Failures are logged and wrapped in ApplicationException with the cause kept as
                // InnerException, the pattern the Get and Create methods here share.
                throw new ApplicationException("得点の取得処理に失敗しました。", ex);
            }

            if (isSP == true)
            {
                // The SP order puts the questions with the most full-mark answers first, with ties
                // broken by ascending code. GetTyuuiKeisuData and CreateTokutenForGridData split
                // the questions at each student's correct count by position in this list, so they
                // depend on this order.
                return problemScoreData.OrderByDescending(o => o.SEITOSYASU).ThenBy(o => o.SETUMON_CD).ToList();
            }
            else
            {
                return problemScoreData.OrderBy(o => o.SETUMON_CD).ToList();
            }
        }

        /// <summary>
        /// 生徒得点データを取得します
        /// </summary>
        /// <param name="jidoData">児童データ</param>
        /// <param name="jidoTokutenData">児童得点</param>
        /// <param name="problemScoreData">編成設問の得点データ</param>
        /// <param name="setting">現在の設定値</param>
        /// <param name="isSP">SP表かどうか</param>
        /// <returns>生徒得点データ</returns>
        public List<OutputHannoSPData> GetStudentScoreData(List<JidoData> jidoData, List<JidoTokutenData> jidoTokutenData, List<OutputHannoSPData> problemScoreData, CurrentSettingValues setting, bool isSP)
        {
            List<OutputHannoSPData> studentScoreData = new List<OutputHannoSPData>();

            // The source filter and its ToList run at once, outside the try below. The inner join
            // on ORDERNO is deferred and drops any score whose question is not in
            // problemScoreData, while attaching that question's HAITEN and SEITOSYASU to each
            // score it keeps.
            var jidoTokutens = from tokuten in jidoTokutenData.Where(q => q.SYUKKETU == Syukketu.Attendance.GetHashCode()).ToList()
                               join setumon in problemScoreData
                               on tokuten.ORDERNO equals setumon.SETUMON_CD
                               select new
                               {
                                   tokuten.JidoData.CLASS_CD,
                                   tokuten.JidoData.JIDO_CD,
                                   tokuten.KYOKA_CD,
                                   tokuten.TANGEN_CD,
                                   tokuten.TOKUTEN,
                                   setumon.HAITEN,
                                   setumon.SEITOSYASU,
                                   tokuten.ORDERNO
                               };

            try
                {
                    // Left join from students: a student with no kept score yields one row with
                    // TOKUTEN null and −1 for HAITEN and SEITOSYASU. The grouped counts then
                    // become zero, and the student still gets a result row.
                    var studentGroups = from gp in
                                            (from jido in jidoData
                                             join tokuten in jidoTokutens
                                             on jido.JIDO_CD equals tokuten.JIDO_CD into sub
                                             from t in sub.DefaultIfEmpty()
                                             select new
                                             {
                                                 jido.SYUSSEKI_BANGO,
                                                 jido.JIDO_CD,
                                                 jido.JIDO_NAME,
                                                 TOKUTEN = (t != null ? t.TOKUTEN : (int?)null),
                                                 HAITEN = t == null ? -1 : t.HAITEN,
                                                 SEITOSYASU = t == null ? -1 : t.SEITOSYASU
                                             }).ToList()
                                        group gp by new { gp.SYUSSEKI_BANGO, gp.JIDO_CD, gp.JIDO_NAME } into gp
                                        select new
                                        {
                                            // SEITO_GOKEI sums, over the questions this student
                                            // answered with full marks, how many students got each
                                            // of them fully right. For example, correct answers on
                                            // questions solved by 20, 18 and 15 students give 53.
                                            // Sum over TOKUTEN skips nulls.
                                            gp.Key.SYUSSEKI_BANGO,
                                            gp.Key.JIDO_CD,
                                            gp.Key.JIDO_NAME,
                                            KAITO_COUNT = gp.Sum(p => p.TOKUTEN != null ? 1 : 0),
                                            TOKUTEN = gp.Sum(p => p.TOKUTEN),
                                            SEITO_COUNT = gp.Sum(p => (p.TOKUTEN != null && p.TOKUTEN == p.HAITEN) ? 1 : 0),
                                            SEITO_GOKEI = gp.Sum(p => (p.TOKUTEN != null && p.TOKUTEN == p.HAITEN) ? p.SEITOSYASU : 0)
                                        };

                    // Builds one result per student group. GroupBy keeps the order in which
                    // students first appear, so this is jidoData order until the sort below.
                    foreach (var jidoTokuten in studentGroups.ToList())
                    {
                        OutputHannoSPData outputhannoSP = new OutputHannoSPData();
                        outputhannoSP.SYUSSEKI_BANGO = (int)jidoTokuten.SYUSSEKI_BANGO;
                        outputhannoSP.JIDO_CD = jidoTokuten.JIDO_CD;
                        outputhannoSP.JIDO_NAME = jidoTokuten.JIDO_NAME;

                        // When a student answered nothing, the score, correct count and wrong
                        // count stay null instead of 0, which sets the student apart from one who
                        // scored zero.
                        outputhannoSP.TOKUTEN = (jidoTokuten.KAITO_COUNT > 0) ? jidoTokuten.TOKUTEN : (int?)null;
                        outputhannoSP.SEITOSU = (jidoTokuten.KAITO_COUNT > 0) ? jidoTokuten.SEITO_COUNT : (int?)null;
                        outputhannoSP.SEITORITU = GetTotatudo(jidoTokuten.KAITO_COUNT, jidoTokuten.SEITO_COUNT);
                        outputhannoSP.GOTOSU = (jidoTokuten.KAITO_COUNT > 0) ? jidoTokuten.KAITO_COUNT - jidoTokuten.SEITO_COUNT : (int?)null;
                        // SEITOSU_GOKEI is kept for the SP tie-break below and is not written to
                        // either DataTable.
                        outputhannoSP.SEITOSU_GOKEI = jidoTokuten.SEITO_GOKEI;
                        studentScoreData.Add(outputhannoSP);
                    }
                }
                catch (Exception ex)
                {
                    //ログ出力
                    LoggerWrap.Error(ex.Message, ex.StackTrace);
                    throw new ApplicationException("得点の取得処理に失敗しました。", ex);
                }

            // SP order puts the most correct answers first, with nulls last, because a null int?
            // sorts below every value. Ties go to the student whose correct answers were on more
            // widely solved questions, then to the lower attendance number; two students with 3
            // correct and totals of 53 and 35 are ordered 53 first.
            if(isSP == true)
                return studentScoreData.OrderByDescending(o => o.SEITOSU).ThenByDescending(o => o.SEITOSU_GOKEI).ThenBy(o => o.SYUSSEKI_BANGO).ToList();
            else
                return studentScoreData.OrderBy(o => o.SYUSSEKI_BANGO).ToList();
        }

        /// <summary>
        /// 児童得点から注意係数の一覧を取得します
        /// </summary>
        /// <param name="jidoData">児童データ</param>
        /// <param name="jidoTokutenData">児童得点</param>
        /// <param name="studentScoreData">生徒得点データ</param>
        /// <param name="problemScoreData">編成設問の得点データ</param>
        /// <param name="setting">現在の設定値</param>
        /// <param name="isSP">SP表かどうか</param>
        /// <returns>注意係数の一覧</returns>
        public List<OutputHannoSPData> GetTyuuiKeisuData(List<JidoData> jidoData, List<JidoTokutenData> jidoTokutenData, List<OutputHannoSPData> studentScoreData, List<OutputHannoSPData> problemScoreData, CurrentSettingValues setting, bool isSP)
        {
            // Only the SP table gets coefficients; otherwise the list stays empty, and
            // GetHeikinStudentScoreData and CreateJidoForGridData then show empty coefficient
            // values.
            List<OutputHannoSPData> tyuuiKeisuData = new List<OutputHannoSPData>();

            try
            {
                if (isSP == true)
                {
                    // seitosyaCount is the total of full-mark answers over all questions. Divided
                    // by the question count it becomes the average number of solvers per question,
                    // which the denominator below uses.
                    int seitosyaCount = problemScoreData.Sum(s => s.SEITOSYASU);

                    // Students are visited in studentScoreData order, but each result carries
                    // JIDO_CD, and CreateJidoForGridData matches results by that code rather than
                    // by position.
                    foreach (var score in studentScoreData.ToList())
                    {
                        // seitoSu, the student's correct count (0 when null), is the split point:
                        // the questions at list positions 1 to seitoSu form the left part, and the
                        // rest form the right part.
                        int seitoSu = (score.SEITOSU.HasValue) ? (int)score.SEITOSU : 0;
                        int setumonCnt = 0;
                        int sumSeitoName = 0;
                        int kinkeiSeitosyaNum = 0;
                        int gotoSeitosyaNum = 0;
                        foreach (var setumon in problemScoreData.ToList())
                        {
                            string setumonCd = setumon.SETUMON_CD.ToString();

                            // Looks up this student's record for the question among all records,
                            // not only attending ones. setumonCnt advances even when no record
                            // exists, so positions follow problemScoreData exactly.
                            JidoTokutenData tokuten = jidoTokutenData.FirstOrDefault(q => (q.JidoData.JIDO_CD == score.JIDO_CD && q.ORDERNO == setumon.SETUMON_CD));
                            setumonCnt++;
                            if (tokuten != null)
                            {
                                // Absent records add nothing to any of the three sums.
                                if (tokuten.SYUKKETU != Syukketu.Absence.GetHashCode())
                                {
                                    //得点が編成設問の配点と同じ
                                    bool isSeikai =
                                        (tokuten.TOKUTEN != null
                                        && tokuten.TOKUTEN == setumon.HAITEN) ? true : false;
                                    // In the left part, every question adds its solver count to
                                    // sumSeitoName, and a missed question also adds it to
                                    // kinkeiSeitosyaNum. In the right part, only the questions the
                                    // student got fully right add to gotoSeitosyaNum.
                                    if (setumonCnt <= seitoSu)
                                    {
                                        sumSeitoName += setumon.SEITOSYASU;
                                        kinkeiSeitosyaNum += (!isSeikai) ? setumon.SEITOSYASU : 0;
                                    }
                                    else
                                    {
                                        gotoSeitosyaNum += (isSeikai) ? setumon.SEITOSYASU : 0;
                                    }
                                }
                            }

                        }

                        //フッタに表示するデータを作る
                        OutputHannoSPData footer = new OutputHannoSPData();
                        footer.JIDO_CD = score.JIDO_CD;
                        // With no full-mark answers anywhere the coefficient is left empty. With
                        // no misses in the left part it is 0.00, and no division takes place.
                        if (seitosyaCount > 0)
                        {
                            if (kinkeiSeitosyaNum > 0)
                            {
                                // Both operands are int, so temp is the truncated average: 25
                                // solvers over 4 questions gives 6, not 6.25.
                                double temp = seitosyaCount / problemScoreData.Count;
                                // Take solver counts 10, 8, 5 and 2, and a student with 2 correct
                                // who missed the first question, got the second and third, and
                                // missed the fourth. Then sumSeitoName is 18, kinkei is 10 and
                                // goto is 5, so i is 5 and ii is 18 − 6 × 2 = 6.
                                var i = kinkeiSeitosyaNum - gotoSeitosyaNum;
                                var ii = (double)((double)sumSeitoName - (temp * (int)score.SEITOSU));
                                // Continuing the example, rate is 5 / 6 ≈ 0.833. Adding 0.005 and
                                // truncating after scaling by 100 rounds to two decimals: 83.83
                                // becomes 83, which gives 0.83.
                                var rate = (double)((i) / ii);
                                var sisu = (int)((rate + 0.005f) * 100);
                                double newSisu = sisu / 100.0f;

                                // The value is formatted with the current culture, and
                                // GetHeikinStudentScoreData parses it back with Double.Parse.
                                footer.TYUUI = newSisu.ToString("0.00");
                            }
                            else
                            {
                                //０を入れる
                                footer.TYUUI = "0.00";
                            }
                        }
                        else
                        {
                            //出力無し
                            footer.TYUUI = string.Empty;
                        }

                        // Each result fills only JIDO_CD and TYUUI.
                        tyuuiKeisuData.Add(footer);
                    }
                }
            }
            catch (Exception ex)
            {
                //　ログ出力
                LoggerWrap.Error(ex.Message, ex.StackTrace);
                throw new ApplicationException("生徒注意係数の取得処理に失敗しました。", ex);
            }
            return tyuuiKeisuData;
        }

        /// <summary>
        /// 生徒得点データから学級平均の得点を設定します。
        /// </summary>
        /// <param name="studentScoreData">生徒得点データ</param>
        /// <param name="tyuuiKeisuData">注意係数の一覧</param>
        /// <returns>学級平均データ</returns>
        public OutputHannoSPData GetHeikinStudentScoreData(List<OutputHannoSPData> studentScoreData, List<OutputHannoSPData> tyuuiKeisuData)
        {
            // Builds the single heikinData object of class averages whose values
            // AddDataColumnLeftB shows as captions.
            OutputHannoSPData heikinData = new OutputHannoSPData();
            bool isSisu = false;

            try
            {
                // Grouping by an empty anonymous key puts every student into one group. An empty
                // list yields no group, so FirstOrDefault returns null and the four numeric
                // averages stay unset.
                var tokuten = (from gp in studentScoreData.GroupBy(
                                   score => new { })
                               select new
                               {
                                   // KAITO_COUNT here counts students with a score, and every
                                   // average divides by it, so students who answered nothing are
                                   // left out. Scores of 70, 85 and null give 155 / 2 = 77.5,
                                   // which GetAverage rounds to 78. Sum over nullable values skips
                                   // nulls and yields 0 when none remain.
                                   KAITO_COUNT = gp.Sum(p => p.TOKUTEN != null ? 1 : 0),
                                   TOKUTEN = gp.Sum(p => p.TOKUTEN),
                                   SEITOSU = gp.Sum(p => p.SEITOSU),
                                   SEITORITU = gp.Sum(p => p.SEITORITU),
                                   GOTOSU = gp.Sum(p => p.GOTOSU)
                               }).FirstOrDefault();

                if (tokuten != null)
                {
                    heikinData.TOKUTEN = (tokuten.KAITO_COUNT > 0) ? GetAverage((int)tokuten.TOKUTEN, tokuten.KAITO_COUNT) : (int?)null;
                    heikinData.SEITOSU = (tokuten.KAITO_COUNT > 0) ? GetAverage((int)tokuten.SEITOSU, tokuten.KAITO_COUNT) : (int?)null;
                    heikinData.SEITORITU = (tokuten.KAITO_COUNT > 0) ? GetAverage((int)tokuten.SEITORITU, tokuten.KAITO_COUNT) : (int?)null;
                    heikinData.GOTOSU = (tokuten.KAITO_COUNT > 0) ? GetAverage((int)tokuten.GOTOSU, tokuten.KAITO_COUNT) : (int?)null;
                }

                //学級注意係数平均を作る
                if (tyuuiKeisuData.Count > 0)
                {
                    // The coefficient average divides by all students, including those whose
                    // coefficient is empty, and then truncates to two decimals instead of adding
                    // 0.005 as the per-student values do. Values of 0.83 and 0.50 among three
                    // students give 1.33 / 3 ≈ 0.443, shown as 0.44.
                    double sisu = 0;
                    int count = studentScoreData.Count;
                    foreach (var t in tyuuiKeisuData.ToList())
                    {
                        // An empty string marks a student without a coefficient. If no student has
                        // one, isSisu stays false and the average is shown empty rather than 0.00.
                        if (t.TYUUI != null && t.TYUUI != string.Empty)
                        {
                            // Double.Parse uses the current culture, as did the ToString("0.00")
                            // that produced these values in GetTyuuiKeisuData.
                            sisu += Double.Parse(t.TYUUI);
                            isSisu = true;
                        }
                    }
                    double average = sisu / count;
                    int temp = (int)(average * 100);
                    average = temp / 100.0f;
                    heikinData.TYUUI = isSisu ? average.ToString("0.00") : string.Empty;
                }
                else
                {
                    heikinData.TYUUI = string.Empty;
                }

                return heikinData;
            }
            catch (Exception ex)
            {
                //ログ出力
                LoggerWrap.Error(ex.Message, ex.StackTrace);
                throw new ApplicationException("得点の取得処理に失敗しました。", ex);
            }
        }

        /// <summary>
        /// 児童指示表を作成
        /// </summary>
        /// <param name="studentScoreData">生徒得点データ</param>
        /// <param name="tyuuiKeisuData">注意係数の一覧</param>
        /// <returns>児童表のデータ</returns>
        public DataTable CreateJidoForGridData(List<OutputHannoSPData> studentScoreData, List<OutputHannoSPData> tyuuiKeisuData)
        {
            // Builds one string row per student, in studentScoreData order. The column names match
            // the data cells of AddDataColumnLeft.
            DataTable resultDataTable = new DataTable();
            try
            {
                //列作成
                resultDataTable.Columns.Add("SYUSSEKI_BANGO", typeof(string));
                resultDataTable.Columns.Add("JIDO_NAME", typeof(string));
                resultDataTable.Columns.Add("TOKUTEN", typeof(string));
                resultDataTable.Columns.Add("SEITOSU", typeof(string));
                resultDataTable.Columns.Add("SEITORITU", typeof(string));
                resultDataTable.Columns.Add("GOTOSU", typeof(string));
                resultDataTable.Columns.Add("TYUUI", typeof(string));

                //行の設定
                foreach (var score in studentScoreData.ToList())
                {
                    DataRow row = resultDataTable.NewRow();

                    // Every value passes through ToNullOrString(true), so the table holds text
                    // rather than numbers.
                    row["SYUSSEKI_BANGO"] = score.SYUSSEKI_BANGO.ToNullOrString(true);
                    row["JIDO_NAME"] = score.JIDO_NAME.ToNullOrString(true);
                    row["TOKUTEN"] = score.TOKUTEN.ToNullOrString(true);
                    row["SEITOSU"] = score.SEITOSU.ToNullOrString(true); 
                    row["SEITORITU"] = score.SEITORITU.ToNullOrString(true);
                    row["GOTOSU"] = score.GOTOSU.ToNullOrString(true);

                    // The coefficient is matched by JIDO_CD, so the order of tyuuiKeisuData does
                    // not matter. When nothing matches, as with the empty non-SP list, the cell is
                    // an empty string.
                    var group = from gt in tyuuiKeisuData
                                where gt.JIDO_CD == score.JIDO_CD
                                select gt;

                    OutputHannoSPData data = group.Where(q => q.JIDO_CD == score.JIDO_CD).FirstOrDefault();
                    row["TYUUI"] = data != null ? data.TYUUI : string.Empty;
                    resultDataTable.Rows.Add(row);
                }
            }
            catch (Exception ex)
            {
                //ログ出力
                LoggerWrap.Error(ex.Message, ex.StackTrace);
                throw new ApplicationException("得点の取得処理に失敗しました。", ex);
            }

            return resultDataTable;
        }

        /// <summary>
        /// 得点表を作成
        /// </summary>
        /// <param name="studentScoreData">生徒得点データ</param>
        /// <param name="problemScoreData">編成設問の得点データ</param>
        /// <param name="jidoTokutenData">児童得点</param>
        /// <returns>得点表のデータ</returns>
        public DataTable CreateTokutenForGridData(List<OutputHannoSPData> studentScoreData, List<OutputHannoSPData> problemScoreData, List<JidoTokutenData> jidoTokutenData)
        {
            // Builds the per-question mark table: the same seven student columns as
            // CreateJidoForGridData, plus one TOKUTEN_ column per question whose name matches
            // AddDataColumnRight.
            DataTable resultDataTable = new DataTable();
            try
            {
                //**列作成**
                resultDataTable.Columns.Add("SYUSSEKI_BANGO", typeof(string));
                resultDataTable.Columns.Add("JIDO_NAME", typeof(string));
                resultDataTable.Columns.Add("TOKUTEN", typeof(string));
                resultDataTable.Columns.Add("SEITOSU", typeof(string));
                resultDataTable.Columns.Add("SEITORITU", typeof(string));
                resultDataTable.Columns.Add("GOTOSU", typeof(string));
                resultDataTable.Columns.Add("TYUUI", typeof(string));

                int seitosyaCount = 0;
                string setumonCd;

                // Question columns are added in problemScoreData order. A repeated SETUMON_CD
                // would make Columns.Add throw DuplicateNameException, which the catch wraps.
                foreach (var p in problemScoreData.ToList())
                {
                    setumonCd = p.SETUMON_CD.ToString();
                    resultDataTable.Columns.Add("TOKUTEN_" + setumonCd, typeof(string));
                    // seitosyaCount totals the full-mark answers of all questions, as in
                    // GetTyuuiKeisuData.
                    seitosyaCount += p.SEITOSYASU;
                }

                string body;
                //行の設定
                foreach (var score in studentScoreData.ToList())
                {
                    DataRow row = resultDataTable.NewRow();
                    
                    // The student fields are written exactly as in CreateJidoForGridData.
                    row["SYUSSEKI_BANGO"] = score.SYUSSEKI_BANGO.ToNullOrString(true);
                    row["JIDO_NAME"] = score.JIDO_NAME.ToNullOrString(true);
                    row["TOKUTEN"] = score.TOKUTEN.ToNullOrString(true);
                    row["SEITOSU"] = score.SEITOSU.ToNullOrString(true);
                    row["SEITORITU"] = score.SEITORITU.ToNullOrString(true);
                    row["GOTOSU"] = score.GOTOSU.ToNullOrString(true);

                    // While filling the marks, this repeats the coefficient calculation of
                    // GetTyuuiKeisuData with the same split at seitoSu. The result is written to
                    // this table's TYUUI column in both SP and non-SP mode.
                    int seitoSu = (score.SEITOSU.HasValue) ? (int)score.SEITOSU : 0;

                    int setumonCnt = 0;
                    int sumSeitoName = 0;
                    int kinkeiSeitosyaNum = 0;
                    int gotoSeitosyaNum = 0;
                    foreach (var setumon in problemScoreData.ToList())
                    {
                        setumonCd = setumon.SETUMON_CD.ToString();
                        string test = "TOKUTEN_" + setumonCd;

                        // Each lookup scans all of jidoTokutenData for the student code and the
                        // question's order number, without filtering by attendance.
                        JidoTokutenData tokuten = jidoTokutenData.FirstOrDefault(q => (q.JidoData.JIDO_CD == score.JIDO_CD && q.ORDERNO == setumon.SETUMON_CD));
                        setumonCnt++;
                        
                        // A missing record leaves the mark cell unset (DBNull) and adds nothing to
                        // the sums.
                        if (tokuten != null)
                        {
                            if (tokuten.SYUKKETU != Syukketu.Absence.GetHashCode())
                            {
                                //得点が編成設問の配点と同じ
                                bool isSeikai =
                                    (tokuten.TOKUTEN != null
                                    && tokuten.TOKUTEN == setumon.HAITEN) ? true : false;
                                // The marks are ○ for exactly the full marks, △ for a positive
                                // partial score, × for zero or below, and an empty string when the
                                // score is null. With full marks of 3, a score of 3 gives ○, 1
                                // gives △ and 0 gives ×.
                                body = (tokuten.TOKUTEN != null) ? (isSeikai) ? "○" :
                                    (tokuten.TOKUTEN > 0) ? "△" : "×" : string.Empty;

                                row[test] = body;

                                if (setumonCnt <= seitoSu)
                                {
                                    sumSeitoName += setumon.SEITOSYASU;
                                    // body differs from ○ exactly when isSeikai is false, so this
                                    // sum matches the kinkei sum in GetTyuuiKeisuData.
                                    kinkeiSeitosyaNum += body != "○" ? setumon.SEITOSYASU : 0;
                                }
                                else
                                {
                                    gotoSeitosyaNum += isSeikai ? setumon.SEITOSYASU : 0;
                                }
                            }
                            else
                            {
                                // Absent records show the KESSEKI_KIGO constant and are left out
                                // of all sums.
                                row[test] = Constants.KESSEKI_KIGO;
                            }
                        }
                    }
                    // kinkeiSeitosyaNum is positive only when some question has solvers, so
                    // seitosyaCount and the question count are above zero whenever this branch
                    // runs. Otherwise the cell gets 0.00, or an empty string when there are no
                    // score records at all.
                    if (kinkeiSeitosyaNum > 0)
                    {
                        // Uses the same formula and two-decimal rounding as GetTyuuiKeisuData, so
                        // the earlier example gives 0.83 here too.
                        double temp = seitosyaCount / problemScoreData.Count;
                        var i = kinkeiSeitosyaNum - gotoSeitosyaNum;
                        var ii = (double)(sumSeitoName - (temp * (int)score.SEITOSU));
                        var rate = (double)((i) / ii);
                        var sisu = (int)((rate + 0.005f) * 100);
                        double newSisu = sisu / 100.0f;

                        row["TYUUI"] = newSisu.ToString("0.00");
                    }
                    else
                    {
                        //０を入れる
                        row["TYUUI"] = (jidoTokutenData.Count > 0) ? "0.00" : string.Empty;
                    }

                    resultDataTable.Rows.Add(row);
                }
            }
            catch (Exception ex)
            {
                //ログ出力
                LoggerWrap.Error(ex.Message, ex.StackTrace);
                throw new ApplicationException("得点の取得処理に失敗しました。", ex);
            }

            return resultDataTable;
        }

        /// <summary>
        /// 合計値を件数で割った平均値（四捨五入）を取得します。
        /// </summary>
        /// <param name="sumValue">合計値</param>
        /// <param name="count">件数</param>
        /// <param name="zero">件数が０の場合に０を返すかどうか</param>
        /// <returns>平均値</returns>
        protected int? GetAverage(int sumValue, int count, bool zero = false)
        {
            int? result = 0;
            if (count > 0)
            {
                // Rounds half up by adding 0.5 before truncating: 155 / 2 = 77.5 gives 78, and 154
                // / 3 ≈ 51.33 gives 51. The cast truncates toward zero, so a negative average such
                // as −2.7 gives −2.
                result = (int)((double)sumValue / (double)count + 0.5);
            }
            else
            {
                // With no items the result is null, or 0 when zero is true.
                // GetHeikinStudentScoreData calls this only with a positive count.
                result = (zero == true) ? (int?)0 : (int?)null;
            }
            return result;
        }

        /// <summary>
        /// 学期データ配列
        /// </summary>
        GakkiData[] gakkiList =
        {
            new GakkiData(){ GAKKI_TYPE_CD=3, GAKKI_CD=1, GAKKI_NAME="1" },
            new GakkiData(){ GAKKI_TYPE_CD=3, GAKKI_CD=2, GAKKI_NAME="2" },
            new GakkiData(){ GAKKI_TYPE_CD=3, GAKKI_CD=3, GAKKI_NAME="3" },
            new GakkiData(){ GAKKI_TYPE_CD=3, GAKKI_CD=9, GAKKI_NAME="年" },
            new GakkiData(){ GAKKI_TYPE_CD=2, GAKKI_CD=4, GAKKI_NAME="前" },
            new GakkiData(){ GAKKI_TYPE_CD=2, GAKKI_CD=5, GAKKI_NAME="後" },
            new GakkiData(){ GAKKI_TYPE_CD=2, GAKKI_CD=9, GAKKI_NAME="年" },
        };
    }
}
