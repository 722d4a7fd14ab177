/*
 * Builds the column layout and the backing DataTable for a grid where each child's result per
 * question is entered as a symbol or a number, and writes the entered results back as per-question
 * score rows. SetScaleOfGrid fills the shared gridScaleData field, which AddDataColumnLeft and
 * AddDataColumnRight then read, so it has to run first. The left list holds the number and name
 * columns, one total column per kanten and a grand total. The right list holds one column per
 * question, named TOKUTEN_kk_oo after the kanten code and order number. GetSetumonKantenData
 * derives the left side's kanten list from the questions, and CreateTokutenForGridData builds a
 * table whose TOKUTEN_kk_oo and HAITEN_kk_oo columns use the same naming. SetTokutenData walks
 * that table's HAITEN_ columns, turns each paired TOKUTEN_ text into a score through
 * ParseTokutenFromSymbol, and replaces the stored rows for the given children and TangenCd.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Data;
using System.Drawing;
using System.Windows.Forms;

using zaltaZo.Base.Extensions;
using zaltaZo.Common.Logics;
using zaltaZo.Common.Misc;
using zaltaZo.Common.Utils;
using zaltaZo.Data.Constants;
using zaltaZo.Data.Entities;
using zaltaZo.Data.Models;
using zaltaZo.Data.Enums;

using zaltaZo.ShukeiInput.Logics;
using jalleNo.Common.Logics;


namespace jalleNo.ShukeiInput.Logics
{
    /// <summary>
    /// 入力成績一覧処理のビジネスロジッククラスです。
    /// </summary>
    public class InputMarubatuItiranLogic : BaseLogic, IInputMarubatuItiranLogic
    {


        /// <summary>
        /// グリッド列のスケールを設定する獲得成績一覧処理のビジネスロジック実装メソッドです。
        /// </summary>
        /// <param name="setting">設定値の保持クラス</param>
        public override void SetScaleOfGrid(CurrentSettingValues setting)
        {
            // グリッドスケールの設定
            gridScaleData = new GridScaleData();
            // Every size here has a normal and a large value, chosen by IsLargeFontMode; the
            // number column, for example, is 30 px normally and 45 px in large mode, and the name
            // column is 120 or 180 px. The object is rebuilt on each call, so the column builders
            // see only the sizes from the latest call. DUMMY_WIDTH is the 1 px width given to the
            // spanning header labels marked ダミー below.
            gridScaleData.DUMMY_WIDTH = 1;
            gridScaleData.SYUSSEKIBANGO_WIDTH = (setting.AppRecodeData.IsLargeFontMode) ? 45 : 30;
            gridScaleData.JIDO_NAME_WIDTH = (setting.AppRecodeData.IsLargeFontMode) ? 180 : 120;
            gridScaleData.DEFAULT_WIDTH = (setting.AppRecodeData.IsLargeFontMode) ? 60 : 45;
            // DEFAULT_HEIGHT is the row height for header and data rows; the TYUSETUMON header
            // rows on both sides ask for twice this height.
            gridScaleData.DEFAULT_HEIGHT = (setting.AppRecodeData.IsLargeFontMode) ? 30 : 21;
            gridScaleData.FONT_SIZE_JIDO_NAME = (setting.AppRecodeData.IsLargeFontMode) ? 14.0f : 9.0f;
            gridScaleData.FONT_SIZE_SYUKKETU_BANGO = (setting.AppRecodeData.IsLargeFontMode) ? 14.0f : 9.0f;
            gridScaleData.FONT_SIZE_CAPTION = (setting.AppRecodeData.IsLargeFontMode) ? 14.0f : 9.0f;
            // Scores use a larger font than captions: 11 against 9 points normally, and 16 against
            // 14 in large mode.
            gridScaleData.FONT_SIZE_SCORE = (setting.AppRecodeData.IsLargeFontMode) ? 16.0f : 11.0f;
            // CUSTOM_WIDTH is the label width of each kanten header on the left side: 56 px
            // normally, 88 px in large mode.
            gridScaleData.CUSTOM_WIDTH = (setting.AppRecodeData.IsLargeFontMode) ? 88 : 56;
        }

        /// <summary>
        /// グリッドの左側データ列情報を生成する獲得成績一覧処理のビジネスロジック実装メソッドです。
        /// </summary>
        /// <param name="kantenData">観点情報の配列クラス</param>
        /// <returns>グリッドの列情報を配列として返します。他列跨ぎ設定済。列コレクションの設定は別</returns>
        public List<AddGridColumnSetting> AddDataColumnLeft(List<KantenData> kantenData)
        {
            // OriginXY and SpanXY place each entry in a layout grid. X counts columns from 0 at
            // the left and Y counts rows from 0 at the top; rows 0 to 3 are header rows and row 4
            // holds the per-child cells.
            List<AddGridColumnSetting> columns = new List<AddGridColumnSetting>();

            // ----- 左側カラムの追加
            int offsetX = 0, offsetY = 0;

            // The four stacked header rows at X = 0 each span two columns, so they sit over both
            // the number column and the name column.
            columns.Add(new AddGridColumnSetting
            {
                ColumnName = "HEAD_KANTEN",
                HeaderCaption = "観点",
                OriginXY = new int[] { offsetX, offsetY },
                SpanXY = new int[] { 2, 1 },
                PreferredLabelSizeWH = new Size(gridScaleData.DUMMY_WIDTH, gridScaleData.DEFAULT_HEIGHT),            //<<-- ダミー
                LabelPosition = InfragisticsLabelPosition.Default,
                HeaderTextHAlign = InfragisticsHAlign.Center,
                TextHAlign = InfragisticsHAlign.Center,
                HeaderBackColor = Color.Cyan,
                BackColor = Color.LightYellow,
                IsReadOnly = true,
                HeaderFontSize = gridScaleData.FONT_SIZE_CAPTION
            });
            // Each header row moves Y down by one, so after the fourth header offsetY is 4, which
            // becomes the row of the number and name cells.
            offsetY++;

            columns.Add(new AddGridColumnSetting
            {
                ColumnName = "HEAD_ORDERNO",
                HeaderCaption = "通番",
                OriginXY = new int[] { offsetX, offsetY },
                SpanXY = new int[] { 2, 1 },
                PreferredLabelSizeWH = new Size(gridScaleData.DUMMY_WIDTH, gridScaleData.DEFAULT_HEIGHT),            //<<-- ダミー
                LabelPosition = InfragisticsLabelPosition.Default,
                HeaderTextHAlign = InfragisticsHAlign.Center,
                TextHAlign = InfragisticsHAlign.Center,
                HeaderBackColor = Color.LightCyan,
                HeaderFontSize = gridScaleData.FONT_SIZE_CAPTION
            });
            offsetY++;

            // This header row asks for double height, matching the HEAD_TYUSETUMON_ rows built by
            // AddDataColumnRight so both sides keep their rows level.
            columns.Add(new AddGridColumnSetting
            {
                ColumnName = "HEAD_TYUSETUMON",
                HeaderCaption = string.Empty,
                OriginXY = new int[] { offsetX, offsetY },
                SpanXY = new int[] { 2, 1 },
                PreferredLabelSizeWH = new Size(gridScaleData.DUMMY_WIDTH, gridScaleData.DEFAULT_HEIGHT * 2),    //<<-- ダミー
                LabelPosition = InfragisticsLabelPosition.Default,
                HeaderTextHAlign = InfragisticsHAlign.Center,
                TextHAlign = InfragisticsHAlign.Center,
                HeaderBackColor = Color.LightCyan,
                HeaderFontSize = gridScaleData.FONT_SIZE_CAPTION
            });
            offsetY++;

            // InnerFlg = true is the same flag the not-displayed columns at the end of the list
            // carry, so this fourth header row is marked the same way.
            columns.Add(new AddGridColumnSetting
            {
                InnerFlg = true,
                ColumnName = "HEAD_SYOSETUMON",
                HeaderCaption = "小問",
                OriginXY = new int[] { offsetX, offsetY },
                SpanXY = new int[] { 2, 1 },
                PreferredLabelSizeWH = new Size(gridScaleData.DUMMY_WIDTH, gridScaleData.DEFAULT_HEIGHT),            //<<-- ダミー
                LabelPosition = InfragisticsLabelPosition.Default,
                HeaderTextHAlign = InfragisticsHAlign.Center,
                TextHAlign = InfragisticsHAlign.Center,
                HeaderBackColor = Color.LightCyan,
                HeaderFontSize = gridScaleData.FONT_SIZE_CAPTION
            });
            offsetY++;

            // The number and name cells sit at Y = 4, at X = 0 and X = 1, under the two-column
            // headers; both are read-only.
            columns.Add(new AddGridColumnSetting
            {
                ColumnName = "SYUSSEKI_BANGO",
                HeaderCaption = "番号",
                OriginXY = new int[] { offsetX, offsetY },
                SpanXY = new int[] { 1, 1 },
                PreferredLabelSizeWH = new Size(gridScaleData.SYUSSEKIBANGO_WIDTH, gridScaleData.DEFAULT_HEIGHT),    //<<-- 【通常】30px
                PreferredCellSizeWH = new Size(gridScaleData.SYUSSEKIBANGO_WIDTH, gridScaleData.DEFAULT_HEIGHT),
                LabelPosition = InfragisticsLabelPosition.Right,
                HeaderTextHAlign = InfragisticsHAlign.Center,
                TextHAlign = InfragisticsHAlign.Center,
                BackColor = Color.LightYellow,
                IsReadOnly = true,
                HeaderFontSize = gridScaleData.FONT_SIZE_CAPTION,
                CellFontSize = gridScaleData.FONT_SIZE_SYUKKETU_BANGO,
            });
            // offsetX steps right once per cell and stands at 2 after the name column.
            offsetX++;

            columns.Add(new AddGridColumnSetting
            {
                ColumnName = "JIDO_NAME",
                HeaderCaption = "名前／単元配点",
                OriginXY = new int[] { offsetX, offsetY },
                SpanXY = new int[] { 1, 1 },
                PreferredLabelSizeWH = new Size(gridScaleData.JIDO_NAME_WIDTH, gridScaleData.DEFAULT_HEIGHT),    //<<-- 【通常】120px
                PreferredCellSizeWH = new Size(gridScaleData.JIDO_NAME_WIDTH, gridScaleData.DEFAULT_HEIGHT),
                LabelPosition = InfragisticsLabelPosition.Right,
                HeaderTextHAlign = InfragisticsHAlign.Center,
                TextHAlign = InfragisticsHAlign.Left,
                BackColor = Color.LightYellow,
                IsReadOnly = true,
                HeaderFontSize = gridScaleData.FONT_SIZE_CAPTION,
                CellFontSize = gridScaleData.FONT_SIZE_JIDO_NAME,
            });
            offsetX++;

            // ----- 観点別配点カラムの追加
            int span_y = offsetY;
            // These flagged TOKUTEN_01 to TOKUTEN_nn columns, one per Constants.KantenCount, are
            // added with no position or size, before any kanten column is laid out.
            for (int ni = 1; ni <= Constants.KantenCount; ni++)
            {
                columns.Add(new AddGridColumnSetting
                {
                    ColumnName = "TOKUTEN_" + ni.ToString("00"),
                    HeaderCaption = string.Empty,
                    InnerFlg = true
                });
            }

            // With an empty kanten list, three placeholder entries with codes 1 to 3 and HAITEN 0
            // are appended to the caller's own list. The caller therefore sees them after this
            // returns, and an empty list still yields three kanten columns.
            if (kantenData.Count < 1)
            {
                for (int ni = 1; ni < 4; ni++)
                {
                    KantenData dt = new KantenData();
                    dt.KANTEN_CD = ni;
                    dt.KANTEN_NAME = string.Empty;
                    dt.KANTEN_SMALL_NAME = string.Empty;
                    dt.HAITEN = 0;

                    kantenData.Add(dt);
                }
            }

            // Resetting to 1 and incrementing at the top of the loop puts the first kanten at X =
            // 2, right after the name column, the second at 3, and so on.
            offsetX = 1;
            int haitenTotal = 0;
            // The order of kantenData decides the left-to-right order of the kanten columns. Each
            // entry yields a header, a HAITEN label and a TOKUTEN cell, all in the same layout
            // column.
            foreach (KantenData kdt in kantenData)
            {
                // The two-digit code names all three columns of this kanten; for example, code 3
                // becomes "03".
                string cd = kdt.KANTEN_CD.ToString("00");
                offsetY = 0;
                offsetX++;
                // The kanten name header starts at Y = 0 and spans span_y (4) rows, covering all
                // the header rows; a null KANTEN_NAME shows as an empty caption.
                columns.Add(new AddGridColumnSetting
                {
                    ColumnName = "HEAD_KANTEN_" + cd,
                    HeaderCaption = (kdt.KANTEN_NAME != null) ? kdt.KANTEN_NAME : string.Empty,
                    OriginXY = new int[] { offsetX, offsetY },
                    SpanXY = new int[] { 1, span_y },
                    PreferredLabelSizeWH = new Size(gridScaleData.CUSTOM_WIDTH, gridScaleData.DUMMY_HEIGHT),    //<<-- 可変
                    LabelPosition = InfragisticsLabelPosition.Default,
                    TextOrientation = InfragisticsTextOrientationInfo.Horizontal,
                    HeaderTextHAlign = InfragisticsHAlign.Center,
                    HeaderTextVAlign = InfragisticsVAlign.Middle,
                    TextHAlign = InfragisticsHAlign.Center,
                    HeaderFontSize = gridScaleData.FONT_SIZE_CAPTION
                });
                // The HAITEN label and the TOKUTEN cell share the origin (X, 4). The HAITEN entry
                // gives only a label size, and the TOKUTEN entry gives only a cell size with
                // LabelPosition None, so one supplies the label and the other the cell at that
                // position.
                offsetY = span_y;
                columns.Add(new AddGridColumnSetting
                {
                    ColumnName = "HAITEN_" + cd,
                    HeaderCaption = GetIntZeroToEmptyString(kdt.HAITEN),
                    OriginXY = new int[] { offsetX, offsetY },
                    SpanXY = new int[] { 1, 1 },
                    PreferredLabelSizeWH = new Size(gridScaleData.DEFAULT_WIDTH, gridScaleData.DEFAULT_HEIGHT),
                    LabelPosition = InfragisticsLabelPosition.Default,
                    HeaderTextHAlign = InfragisticsHAlign.Center,
                    TextHAlign = InfragisticsHAlign.Center,
                    BackColor = Color.LightGray,
                    IsReadOnly = true,
                    HeaderFontSize = gridScaleData.FONT_SIZE_CAPTION
                });

                // This TOKUTEN_ cell is named by kanten code alone, with no order number, and it
                // is read-only and gray.
                columns.Add(new AddGridColumnSetting
                {
                    InnerFlg = false,
                    ColumnName = "TOKUTEN_" + cd,
                    HeaderCaption = string.Empty,
                    OriginXY = new int[] { offsetX, offsetY },
                    SpanXY = new int[] { 1, 1 },
                    PreferredCellSizeWH = new Size(gridScaleData.DEFAULT_WIDTH, gridScaleData.DEFAULT_HEIGHT),
                    LabelPosition = InfragisticsLabelPosition.None,
                    TextHAlign = InfragisticsHAlign.Right,
                    BackColor = Color.LightGray,
                    ForeColor = Color.Gray,
                    CellFontName = "ＭＳ ゴシック",
                    IsReadOnly = true,
                    ImeMode = ImeMode.Disable,
                    CellFontSize = gridScaleData.FONT_SIZE_SCORE
                });
                // HAITEN is read through .Value, so a null HAITEN throws InvalidOperationException
                // here; the placeholders above use 0. For example, points of 10, 15 and 25 give a
                // haitenTotal of 50.
                haitenTotal += kdt.HAITEN.Value;
            }

            // ----- 合計列の追加
            offsetY = 0;
            // The total column is placed at X = 5, right after three aspect columns at X = 2 to
            // 4, or just after the last aspect column when there are more than three aspects.
            offsetX = Math.Max(offsetX + 1, 5);    //---------------------------------- 「観点」3列分の加算
            // The total header spans the same four header rows as each kanten header. With a
            // single kanten the total still sits at X = 5, which leaves X = 3 and X = 4 without
            // columns.
            columns.Add(new AddGridColumnSetting
            {
                ColumnName = "HEAD_KANTEN_GOKEI",
                HeaderCaption = "合計",
                OriginXY = new int[] { offsetX, offsetY },
                SpanXY = new int[] { 1, span_y },
                PreferredLabelSizeWH = new Size(gridScaleData.DEFAULT_WIDTH, gridScaleData.DUMMY_HEIGHT),        //<<-- ダミー
                LabelPosition = InfragisticsLabelPosition.Default,
                TextOrientation = InfragisticsTextOrientationInfo.Horizontal,
                HeaderTextHAlign = InfragisticsHAlign.Center,
                TextHAlign = InfragisticsHAlign.Center,
                HeaderFontSize = gridScaleData.FONT_SIZE_CAPTION
            });
            offsetY = span_y;
            // The grand-total label takes the summed points through GetIntZeroToEmptyString; in
            // the example above that is 50.
            columns.Add(new AddGridColumnSetting
            {
                ColumnName = "HAITEN_GOKEI",
                HeaderCaption = GetIntZeroToEmptyString(haitenTotal),
                OriginXY = new int[] { offsetX, offsetY },
                SpanXY = new int[] { 1, 1 },
                PreferredLabelSizeWH = new Size(gridScaleData.DEFAULT_WIDTH, gridScaleData.DEFAULT_HEIGHT),
                PreferredCellSizeWH = new Size(gridScaleData.DEFAULT_WIDTH, gridScaleData.DEFAULT_HEIGHT),
                LabelPosition = InfragisticsLabelPosition.Default,
                HeaderTextHAlign = InfragisticsHAlign.Center,
                TextHAlign = InfragisticsHAlign.Center,
                IsReadOnly = true,
                HeaderFontSize = gridScaleData.FONT_SIZE_CAPTION
            });
            // TOKUTEN_GOKEI shares the total column's cell at row 4 and, like the kanten totals,
            // is read-only.
            columns.Add(new AddGridColumnSetting
            {
                ColumnName = "TOKUTEN_GOKEI",
                HeaderCaption = string.Empty,
                OriginXY = new int[] { offsetX, offsetY },
                SpanXY = new int[] { 1, 1 },
                PreferredCellSizeWH = new Size(gridScaleData.DEFAULT_WIDTH, gridScaleData.DEFAULT_HEIGHT),
                LabelPosition = InfragisticsLabelPosition.None,
                TextHAlign = InfragisticsHAlign.Right,
                BackColor = Color.LightGray,
                ForeColor = Color.Gray,
                IsReadOnly = true,
                CellFontName = "ＭＳ ゴシック",
                CellFontSize = gridScaleData.FONT_SIZE_SCORE
            });

            // 以下、画面には表示しない列クラスの追加
            columns.Add(new AddGridColumnSetting { ColumnName = "CLASS_CD", HeaderCaption = string.Empty, InnerFlg = true });
            columns.Add(new AddGridColumnSetting { ColumnName = "JIDO_CD", HeaderCaption = string.Empty, InnerFlg = true });
            columns.Add(new AddGridColumnSetting { ColumnName = "JIDO_NAME_KANA", HeaderCaption = string.Empty, InnerFlg = true });
            columns.Add(new AddGridColumnSetting { ColumnName = "SEIBETU", HeaderCaption = string.Empty, InnerFlg = true });
            columns.Add(new AddGridColumnSetting { ColumnName = "TENSYUTU", HeaderCaption = string.Empty, InnerFlg = true });
            // These trailing columns carry no OriginXY, so, unlike the columns above, they take no
            // place in the layout.
            columns.Add(new AddGridColumnSetting { ColumnName = "SENTAKU_FLG", HeaderCaption = string.Empty, InnerFlg = true });

            return columns;
        }

        /// <summary>
        /// グリッドの右側データ列情報を生成する獲得成績一覧処理のビジネスロジック実装メソッドです。
        /// </summary>
        /// <param name="tangenSetumonData">単元別設問情報のエンティティクラスリスト</param>
        /// <returns>グリッドの列情報を配列として返します。他列跨ぎ設定済。列コレクションの設定は別</returns>
        public List<AddGridColumnSetting> AddDataColumnRight(List<TangenSetumonData> tangenSetumonData)
        {
            // Unlike the left side, each question here gets a single layout column. offsetX starts
            // at 0 and grows by one per question, while offsetY is reset to 0 for each question.
            List<AddGridColumnSetting> columns = new List<AddGridColumnSetting>();

            // ----- 右側カラムの追加
            int offsetY, offsetX = 0;

            // data is a separate list, so the placeholders below never reach the caller's
            // tangenSetumonData.
            List<TangenSetumonData> data = new List<TangenSetumonData>();
            bool rd_only = false;
            // With no questions, seven placeholders are made, with KANTEN_CD and ORDERNO both
            // running from 1 to 7 and HAITEN 0. rd_only is then set, so their cells are named
            // DUMMY_ and cannot be edited.
            if (tangenSetumonData.Count < 1)
            {
                for (int ni = 1; ni < 8; ni++)
                {
                    TangenSetumonData stm = new TangenSetumonData();
                    stm.KANTEN_CD = ni;
                    stm.KANTEN_NAME = string.Empty;
                    stm.KANTEN_SMALL_NAME = string.Empty;
                    stm.ORDERNO = ni;
                    stm.DAISETUMON = null;
                    stm.TYUSETUMON = null;
                    stm.SYOSETUMON = null;
                    stm.HAITEN = 0;
                    data.Add(stm);
                }
                rd_only = true;
            }
            else
            {
                // With real questions, the caller's list is used directly and its order becomes
                // the column order.
                data = tangenSetumonData;
            }

            foreach (TangenSetumonData dat in data)
            {
                offsetY = 0;
                // Codes are padded to two digits, so KANTEN_CD 2 with ORDERNO 7 gives the suffix
                // "02_07".
                string cd = dat.KANTEN_CD.ToString("00");
                string no = dat.ORDERNO.ToString("00");
                // Row 0 shows the kanten short name. The width DEFAULT_WIDTH * 1.2 comes to 54 px
                // normally and 72 px in large mode after truncation to int.
                columns.Add(new AddGridColumnSetting
                {
                    ColumnName = "HEAD_KANTEN_" + cd + "_" + no,
                    HeaderCaption = GetStrNullToEmptyString(dat.KANTEN_SMALL_NAME),
                    OriginXY = new int[] { offsetX, offsetY },
                    SpanXY = new int[] { 1, 1 },
                    PreferredLabelSizeWH = new Size((int)((float)gridScaleData.DEFAULT_WIDTH * 1.2f), gridScaleData.DEFAULT_HEIGHT),     //<<-- 8文字程度
                    LabelPosition = InfragisticsLabelPosition.Default,
                    HeaderTextHAlign = InfragisticsHAlign.Center,
                    TextHAlign = InfragisticsHAlign.Center,
                    HeaderBackColor = Color.LightCyan,
                    HeaderFontSize = gridScaleData.FONT_SIZE_CAPTION
                });
                offsetY++;

                // Row 1 shows the order number unpadded, for example 7, while the column names use
                // the padded "07".
                columns.Add(new AddGridColumnSetting
                {
                    ColumnName = "HEAD_ORDERNO_" + no,
                    HeaderCaption = GetStrNullToEmptyString(dat.ORDERNO.ToString()),
                    OriginXY = new int[] { offsetX, offsetY },
                    SpanXY = new int[] { 1, 1 },
                    PreferredLabelSizeWH = new Size((int)((float)gridScaleData.DEFAULT_WIDTH * 1.2f), gridScaleData.DEFAULT_HEIGHT),
                    LabelPosition = InfragisticsLabelPosition.Default,
                    HeaderTextHAlign = InfragisticsHAlign.Center,
                    TextHAlign = InfragisticsHAlign.Center,
                    HeaderBackColor = Color.LightCyan,
                    HeaderFontSize = gridScaleData.FONT_SIZE_CAPTION
                });
                offsetY++;
                // Row 2 has an empty caption and double height, mirroring HEAD_TYUSETUMON on the
                // left side.
                columns.Add(new AddGridColumnSetting
                {
                    ColumnName = "HEAD_TYUSETUMON_" + no,
                    HeaderCaption = string.Empty,
                    OriginXY = new int[] { offsetX, offsetY },
                    SpanXY = new int[] { 1, 1 },
                    PreferredLabelSizeWH = new Size((int)((float)gridScaleData.DEFAULT_WIDTH * 1.2f), gridScaleData.DEFAULT_HEIGHT * 2),   //<<-- 8文字程度
                    LabelPosition = InfragisticsLabelPosition.Default,
                    HeaderTextHAlign = InfragisticsHAlign.Center,
                    TextHAlign = InfragisticsHAlign.Center,
                    HeaderBackColor = Color.LightCyan,
                    HeaderFontSize = gridScaleData.FONT_SIZE_CAPTION
                });
                offsetY++;
                // Row 3 is flagged with InnerFlg, as HEAD_SYOSETUMON is on the left side.
                columns.Add(new AddGridColumnSetting
                {
                    InnerFlg = true, 
                    ColumnName = "HEAD_SYOSETUMON_" + no,
                    HeaderCaption = string.Empty,
                    OriginXY = new int[] { offsetX, offsetY },
                    SpanXY = new int[] { 1, 1 },
                    PreferredLabelSizeWH = new Size((int)((float)gridScaleData.DEFAULT_WIDTH * 1.2f), gridScaleData.DEFAULT_HEIGHT),
                    LabelPosition = InfragisticsLabelPosition.Default,
                    HeaderTextHAlign = InfragisticsHAlign.Center,
                    TextHAlign = InfragisticsHAlign.Center,
                    HeaderBackColor = Color.LightCyan,
                    HeaderFontSize = gridScaleData.FONT_SIZE_CAPTION
                });
                offsetY++;
                // Row 4 carries the question's points as its caption, at the same row as the
                // HAITEN_ labels on the left side.
                columns.Add(new AddGridColumnSetting
                {
                    ColumnName = "HEAD_HAITEN_" + cd + "_" + no,
                    HeaderCaption = GetIntZeroToEmptyString(dat.HAITEN),
                    OriginXY = new int[] { offsetX, offsetY },
                    SpanXY = new int[] { 1, 1 },
                    PreferredLabelSizeWH = new Size((int)((float)gridScaleData.DEFAULT_WIDTH * 1.2f), gridScaleData.DEFAULT_HEIGHT),
                    PreferredCellSizeWH = new Size((int)((float)gridScaleData.DEFAULT_WIDTH * 1.2f), gridScaleData.DEFAULT_HEIGHT),
                    LabelPosition = InfragisticsLabelPosition.Default,
                    HeaderTextHAlign = InfragisticsHAlign.Center,
                    TextHAlign = InfragisticsHAlign.Center,
                    HeaderBackColor = Color.LightCyan,
                    HeaderFontSize = gridScaleData.FONT_SIZE_CAPTION
                });
                // This flagged HAITEN_kk_oo column has no position; its name matches the
                // HAITEN_kk_oo column of the table from CreateTokutenForGridData.
                columns.Add(new AddGridColumnSetting
                {
                    ColumnName = "HAITEN_" + cd + "_" + no,
                    HeaderCaption = string.Empty,
                    InnerFlg = true
                });
                // The score cell shares row 4 with the points header. Its name TOKUTEN_kk_oo
                // matches the table column that CreateTokutenForGridData fills and SetTokutenData
                // reads. When isDataLock is set, the cell takes Constants.DATALOCK_COLOR and
                // IsLockWriteCell; IsReadOnly is set only for placeholders.
                columns.Add(new AddGridColumnSetting
                {
                    ColumnName = ((rd_only) ? "DUMMY_" : "TOKUTEN_") + cd + "_" + no,
                    HeaderCaption = string.Empty,
                    OriginXY = new int[] { offsetX, offsetY },
                    SpanXY = new int[] { 1, 1 },
                    PreferredCellSizeWH = new Size((int)((float)gridScaleData.DEFAULT_WIDTH * 1.2f), gridScaleData.DEFAULT_HEIGHT),
                    LabelPosition = InfragisticsLabelPosition.None,
                    TextHAlign = InfragisticsHAlign.Center,
                    BackColor = isDataLock ? Constants.DATALOCK_COLOR : Color.White,
                    IsLockWriteCell = isDataLock,
                    IsReadOnly = rd_only,
                    CellFontName = "ＭＳ ゴシック",
                    ImeMode = ImeMode.Disable,
                    CellFontSize = gridScaleData.FONT_SIZE_SCORE
                });
                // Moving right only after the whole stack keeps all the rows of one question in a
                // single layout column.
                offsetX++;
            }

            // 以下、画面には表示しない列クラスの追加
            columns.Add(new AddGridColumnSetting { ColumnName = "TANGEN_CD", HeaderCaption = string.Empty, InnerFlg = true });
            // As on the left side, these columns have no position; several of the names, such as
            // NENDO, CLASS_CD, JIDO_CD and ORDERNO, match key columns of the table built by
            // CreateTokutenForGridData.
            columns.Add(new AddGridColumnSetting { ColumnName = "KANTEN_CD", HeaderCaption = string.Empty, InnerFlg = true });
            columns.Add(new AddGridColumnSetting { ColumnName = "KANTEN_NAME", HeaderCaption = string.Empty, InnerFlg = true });
            columns.Add(new AddGridColumnSetting { ColumnName = "CLASS_CD", HeaderCaption = string.Empty, InnerFlg = true });
            columns.Add(new AddGridColumnSetting { ColumnName = "JIDO_CD", HeaderCaption = string.Empty, InnerFlg = true });
            columns.Add(new AddGridColumnSetting { ColumnName = "GAKUNEN_CD", HeaderCaption = string.Empty, InnerFlg = true });
            columns.Add(new AddGridColumnSetting { ColumnName = "NENDO", HeaderCaption = string.Empty, InnerFlg = true });
            columns.Add(new AddGridColumnSetting { ColumnName = "KYOKA_CD", HeaderCaption = string.Empty, InnerFlg = true });
            columns.Add(new AddGridColumnSetting { ColumnName = "ORDERNO", HeaderCaption = string.Empty, InnerFlg = true });

            return columns;
        }

        /// <summary>
        /// 入力得点情報の元となる観点コレクションを取得する獲得成績一覧処理のビジネスロジック実装メソッドです。
        /// </summary>
        /// <param name="tangenSetumonData">単元別設問情報のエンティティクラスリスト</param>
        /// <returns>観点コレクション</returns>
        public List<KantenData> GetSetumonKantenData(List<TangenSetumonData> tangenSetumonData)
        {
            // The result has one KantenData per distinct combination of KANTEN_CD, KANTEN_NAME and
            // KANTEN_SMALL_NAME, in the shape AddDataColumnLeft takes as its kanten list.
            List<KantenData> kantenData = new List<KantenData>();
            try
            {
                // GroupBy keeps groups in the order each key first appears, so the kanten come out
                // in question order, and HAITEN is summed within each group. For example,
                // questions (kanten 1, 5 points), (kanten 2, 10 points) and (kanten 1, 5 points)
                // give kanten 1 with 10 and kanten 2 with 10. Two questions with the same code but
                // different names form separate groups.
                var results =
                    tangenSetumonData.GroupBy(
                        p => new { p.KANTEN_CD, p.KANTEN_NAME, p.KANTEN_SMALL_NAME }).Select(
                        (g) =>
                            new
                            {
                                KANTEN_CD = g.Key.KANTEN_CD,
                                KANTEN_NAME = g.Key.KANTEN_NAME,
                                KANTEN_SMALL_NAME = g.Key.KANTEN_SMALL_NAME,
                                KANTEN_HAITEN = g.Sum(p => p.HAITEN)
                            });

                // ToList runs the deferred query at this point, so a failure inside the grouping
                // is caught below.
                foreach (var d in results.ToList())
                {
                    KantenData dt = new KantenData();
                    dt.KANTEN_CD = d.KANTEN_CD;
                    dt.KANTEN_NAME = d.KANTEN_NAME;
                    dt.KANTEN_SMALL_NAME = d.KANTEN_SMALL_NAME;
                    dt.HAITEN = d.KANTEN_HAITEN;

                    kantenData.Add(dt);
                }
            }
            catch (Exception ex)
            {
                LoggerWrap.Error(ex.Message, ex.StackTrace);
                // A failure is logged and rethrown as ApplicationException with the original as
                // the inner exception; an empty input list simply returns an empty list.
                throw new ApplicationException("単元別設問観点データの取得処理に失敗しました。", ex);
            }
            return kantenData;
        }

        /// <summary>
        /// グリッドに表示用のDB検索テーブルを生成する獲得成績一覧処理のビジネスロジック実装メソッドです。
        /// </summary>
        /// <param name="jidoTokutenData">児童別得点情報のエンティティクラスリスト</param>
        /// <param name="tangenSetumonData">単元別設問情報のエンティティクラスリスト</param>
        /// <param name="jidoData">児童情報のエンティティクラスリスト（抽出済）</param>
        /// <param name="setting">設定値の保持クラス</param>
        /// <returns>検索結果テーブル</returns>
        public DataTable CreateTokutenForGridData(List<JidoTokutenData> jidoTokutenData, List<TangenSetumonData> tangenSetumonData, List<JidoData> jidoData, CurrentSettingValues setting)
        {
            // The table has one row per child in jidoData. For each question it has a pair of
            // columns: TOKUTEN_kk_oo as a string, so it can hold Constants.KESSEKI_KIGO as well as
            // a number, and HAITEN_kk_oo as an int.
            DataTable dataTable = new DataTable();

            try
            {
                // SetTokutenData reads NENDO, CLASS_CD, KYOKA_CD and JIDO_CD back as int and
                // TANGEN_CD as a string, so these column types must stay in step with it.
                dataTable.Columns.Add("NENDO", typeof(int));
                dataTable.Columns.Add("CLASS_CD", typeof(int));
                dataTable.Columns.Add("JIDO_CD", typeof(int));
                dataTable.Columns.Add("KYOKA_CD", typeof(int));
                dataTable.Columns.Add("TANGEN_CD", typeof(string));
                dataTable.Columns.Add("ORDERNO", typeof(int));

                // 配点情報に絡む列追加
                foreach (TangenSetumonData setumonData in tangenSetumonData.ToList())
                {
                    string kanten = setumonData.KANTEN_CD.ToString("00");
                    string order = setumonData.ORDERNO.ToString("00");
                    // Two questions with the same KANTEN_CD and ORDERNO give the same column name;
                    // DataTable.Columns.Add then throws DuplicateNameException, which surfaces as
                    // the ApplicationException below.
                    dataTable.Columns.Add("TOKUTEN_" + kanten + "_" + order, typeof(string));
                    dataTable.Columns.Add("HAITEN_" + kanten + "_" + order, typeof(int));
                }

                // 児童得点から行を生成
                foreach (JidoData jido in jidoData)
                {
                    // Rows come from jidoData rather than from the score records, so a child with
                    // no scores still gets a row, with empty TOKUTEN_ cells.
                    DataRow row = dataTable.NewRow();
                    row["CLASS_CD"] = jido.CLASS_CD;
                    // The absence check below matches on JIDO_CD alone and takes any record with
                    // SYUKKETU == 1. If such a record exists, every found score cell of this child
                    // is written as Constants.KESSEKI_KIGO instead of the number.
                    row["JIDO_CD"] = jido.JIDO_CD;

                    // 欠席確認
                    var query =
                        jidoTokutenData.FirstOrDefault(
                            p => p.JidoData.JIDO_CD == jido.JIDO_CD && p.SYUKKETU == 1);

                    // For each question, the matching score record is searched by class,
                    // TANGEN_CD, ORDERNO and child, so the work grows with children times
                    // questions times records.
                    foreach (var setumon in tangenSetumonData.ToList())
                    {
                        string kanten = setumon.KANTEN_CD.ToString("00");
                        string order = setumon.ORDERNO.ToString("00");

                        // 得点情報
                        var query2 =
                            jidoTokutenData.FirstOrDefault(
                                p => p.JidoData.CLASS_CD == setumon.CLASS_CD
                                && p.TANGEN_CD == setumon.TANGEN_CD
                                && p.ORDERNO == setumon.ORDERNO
                                && p.JidoData.JIDO_CD == jido.JIDO_CD);

                        // If no record matches, the TOKUTEN_ cell stays DBNull and SetTokutenData
                        // later passes it on as no value.
                        if (query2 != null)
                        {
                            // For example, a record with TOKUTEN 4 gives "4", or KESSEKI_KIGO when
                            // the child has an absence record.
                            row["TOKUTEN_" + kanten + "_" + order] = (query == null) ? query2.TOKUTEN.ToString() : Constants.KESSEKI_KIGO;
                        }
                        // 配点情報
                        row["HAITEN_" + kanten + "_" + order] = setumon.HAITEN;
                        // The key columns are overwritten for each question, so the row keeps the
                        // values of the last question in tangenSetumonData; with no questions they
                        // stay DBNull.
                        row["TANGEN_CD"] = setumon.TANGEN_CD;
                        row["KYOKA_CD"] = setumon.KYOKA_CD;
                        row["ORDERNO"] = setumon.ORDERNO;
                        row["NENDO"] = setumon.NENDO;
                    }
                    dataTable.Rows.Add(row);
                }
            }
            catch (Exception ex)
            {
                LoggerWrap.Error(ex.Message, ex.StackTrace);
                throw new ApplicationException("小問得点データ情報の取得処理に失敗しました。", ex);
            }

            return dataTable;

        }

        /// <summary>
        /// グリッドに表示用のDB検索テーブルを生成する獲得成績一覧処理のビジネスロジック実装メソッドです。
        /// </summary>
        /// <param name="dc">データベースコンテキスト</param>
        /// <param name="jidoData">児童情報のエンティティクラスリスト（抽出済）</param>
        /// <param name="tokutenDataTable">DBの検索テーブル</param>
        /// <param name="setting">設定値の保持クラス</param>
        /// <returns>処理実行結果</returns>
        public bool SetTokutenData(ShukeiDataContext dc, List<JidoData> jidoData, DataTable tokutenDataTable, CurrentSettingValues setting)
        {
            // Returns true only if the delete and every insert succeed; a false result from the
            // data context, or any exception, ends the method early with false.
            bool bRtn = true;
            try
            {
                // Existing rows for these children and setting.TangenCd are deleted before any
                // insert, so saving replaces the stored results instead of adding to them. The
                // inserts themselves take TANGEN_CD from the table rows.
                if (!dc.TOKUTEN_SYOSETUMON_DAT.DeleteByJidoAndTangenCd(jidoData, setting.TangenCd))
                {
                    return false;
                }

                // SetPrepareOfInsert is called once, before the loop; ExecuteParametrerOfInsert is
                // then called once per question cell.
                dc.TOKUTEN_SYOSETUMON_DAT.SetPrepareOfInsert();
                foreach (DataRow row in tokutenDataTable.Rows)
                {
                    // The casts expect the int key columns as CreateTokutenForGridData types them;
                    // a DBNull there throws and ends in the catch below.
                    string tckd = row["TANGEN_CD"].ToString();
                    int ndo = (int)row["NENDO"];
                    int clcd = (int)row["CLASS_CD"];
                    int kycd = (int)row["KYOKA_CD"];
                    int jicd = (int)row["JIDO_CD"];

                    // Each question has one HAITEN_kk_oo column, so acting on those columns visits
                    // each question once per row; the paired TOKUTEN_ cell is reached by name.
                    foreach (DataColumn column in tokutenDataTable.Columns)
                    {
                        int haiten = 0;
                        int? tokuten;
                        string strTkn = null;
                        tokuten = null;
                        // The test uses Contains rather than a prefix match, so any column whose
                        // name holds HAITEN_ takes this path.
                        if (column.ColumnName.Contains("HAITEN_"))
                        {
                            string stk_name = column.ColumnName;
                            // Splitting on '_' yields the kanten code and the order number; for
                            // example, HAITEN_02_05 gives "02" and "05", so the paired cell is
                            // TOKUTEN_02_05 and ORDERNO becomes 5.
                            var stk_wk = column.ColumnName.Split('_');
                            strTkn = row["TOKUTEN_" + stk_wk[1] + "_" + stk_wk[2]].ToNullOrString();
                            haiten = (object.Equals(row[stk_name], null)) ? 0 : (int)row[stk_name];
                            var ord_no = Convert.ToInt32(stk_wk[2]);

                            TOKUTEN_SYOSETUMON_DAT tokuten_syosetumon = new TOKUTEN_SYOSETUMON_DAT();
                            tokuten_syosetumon.TANGEN_CD = tckd;
                            tokuten_syosetumon.CLASS_CD = clcd;
                            tokuten_syosetumon.JIDO_CD = jicd;
                            tokuten_syosetumon.KYOKA_CD = kycd;
                            tokuten_syosetumon.TOKUTEN = tokuten;
                            tokuten_syosetumon.ORDERNO = ord_no;
                            // Text equal to Constants.KESSEKI_KIGO is stored as absent, with
                            // IS_SYUKKETU 1 and TOKUTEN null. Any other text is passed to
                            // ParseTokutenFromSymbol together with this question's points.
                            if (strTkn != Constants.KESSEKI_KIGO)
                            {
                                tokuten = ParseTokutenFromSymbol(strTkn, haiten);
                                tokuten_syosetumon.TOKUTEN = tokuten;
                                tokuten_syosetumon.IS_SYUKKETU = 0;
                            }
                            else
                            {
                                tokuten_syosetumon.TOKUTEN = null;
                                tokuten_syosetumon.IS_SYUKKETU = 1;
                            }
                            // 行追加
                            if (!dc.TOKUTEN_SYOSETUMON_DAT.ExecuteParametrerOfInsert(tokuten_syosetumon))
                            {
                                // A failed insert returns at once, so later columns and children
                                // are not written by this call.
                                return false;
                            }
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                // Exceptions are logged as warnings, and the method returns false.
                LoggerWrap.Warning(ex.Message, ex.StackTrace);
                bRtn = false;
            }

            return bRtn;
        }

        /// <summary>
        /// 記号から得点へのパースをする獲得成績一覧処理のビジネスロジック実装メソッドです。
        /// </summary>
        /// <param name="value">値</param>
        /// <param name="haiten">配点</param>
        /// <returns>記号⇒得点に変換値を返します</returns>
        public int? ParseTokutenFromSymbol(string value, int haiten)
        {
            // Maps a cell's text to a score relative to the question's points haiten; null means
            // no score.
            int? tokuten = 0;
            // A null value returns null before the switch is reached.
            if (value == null)
            {
                return null;
            }
            try
            {
                switch (value)
                {
                    // Both circle characters give the full points; for example, 5 of 5.
                    case "○":
                        tokuten = haiten;
                        break;
                    case "〇":
                        tokuten = haiten;
                        break;
                    // A cross gives 0.
                    case "×":
                        tokuten = 0;
                        break;
                    // A triangle gives half the points with integer division, so 5 gives 2 and 4
                    // also gives 2.
                    case "△":
                        tokuten = haiten / 2;
                        break;
                    // This character and the empty string both give null.
                    case "欠":
                        tokuten = null;
                        break;
                    case "":
                        tokuten = null;
                        break;
                    // Any other text is read with Convert.ToInt32, so "3" gives 3. The number is
                    // not checked against haiten, so "12" with 5 points stays 12. Text that is not
                    // a whole number or lies outside the int range is logged and gives null.
                    default:
                        try
                        {
                            tokuten = Convert.ToInt32(value);
                        }
                        catch (Exception ex)
                        {
                            LoggerWrap.Warning(ex.Message, ex.StackTrace);
                            tokuten = null;
                        }
                        break;
                }
            }
            catch (Exception ex)
            {
                // This outer catch leaves tokuten at whatever value it held when the exception was
                // thrown.
                LoggerWrap.Warning(ex.Message, ex.StackTrace);
            }
            return tokuten;
        }
    }
}
