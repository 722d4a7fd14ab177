/*
 * Supplies the logic behind a test-settings grid: it sizes the grid from the large-font flag,
 * declares the visible and hidden columns for the on-screen grid and for an Excel layout, and
 * converts unit records into grid rows and back. SetScaleOfGrid has to run before
 * AddDataColumnLeft, because the column builder reads every size and font from the gridScaleData
 * object that SetScaleOfGrid replaces. Grid rows carry up to three numbered KANTEN_CD_n/HAITEN_n
 * pairs: CreateTangenDataForGrid fills them from a unit's scores, and SetTangenData reads them
 * back into a HaitenList before handing the units to SetUpdateTangenData. Self-made units can also
 * be exported as comma-separated text and imported from a Shift_JIS CSV, where rows are validated,
 * given fresh fixed-width codes, renumbered and written with their question-score data.
 */
using System;
using System.Data;
using System.Collections.Generic;
using System.Linq;
using System.Drawing;
using System.Windows.Forms;

using zaltaZo.Base.Extensions;
using zaltaZo.Common.Logics;
using zaltaZo.Common.Utils;
using zaltaZo.Common.Misc;
using zaltaZo.Data.Entities;
using zaltaZo.Data.Enums;
using zaltaZo.Data.Models;
using zaltaZo.Data.Constants;
using zaltaZo.Settei.Logics;
using zaltaZo.Common.Extensions;

using jalleNo.Common.Logics;

namespace jalleNo.Settei.Logics
{
    /// <summary>
    /// Members used here without being defined in this class, such as gridScaleData, hanamaruCache,
    /// GetListGakkiCode, GetGakkiNameOfValue, GetKantenMaster, GetTangenMaster,
    /// GetKyokaEachOfGakunen, GetNowGakki and SetUpdateTangenData, come from its base class chain.
    /// Most public methods log a failure with LoggerWrap and rethrow it wrapped in an
    /// ApplicationException; SetTangenData and IsJisakuTangenData instead log a warning and return
    /// false.
    /// </summary>
    public class SetteiTestLogic : BaseLogic, ISetteiTestLogic
    {
        #region - Field  -

        // ヘッダ高さ
        private const int GridHeadNarrowHeight = 25;
        private const int GridHeadDefHeight = 30;
        // セルの高さ
        private const int GridCellDefHeight = 30;

        // Excel出力、ヘッダセルの幅
        private const int ExcelTangenNameWidth = 180;
        /// <summary>
        /// Fixed pixel sizes for the Excel layout built by AddDataColumnExcel; unlike the screen
        /// grid they do not depend on the large-font flag. ExcelGakkiWidth is also the cell width
        /// of KYOTU_TEST and of every score column, and ExcelKantenWidth is their header label
        /// width.
        /// </summary>
        private const int ExcelGakkiWidth = 80;
        private const int ExcelKantenWidth = 80;

        #endregion

        #region - Public -

        /// <summary>
        /// Returns the same two entries on every call, built in memory rather than read from data:
        /// code 6 and code 99. Code 99 is also the HAKKO_CD that CreateImportTangenData gives every
        /// imported unit.
        /// </summary>
        public List<HakkoData> GetHakkoListData()
        {
            List<HakkoData> cacheData = new List<HakkoData>();

            try {
                // テスト: ralbeza (※固定)
                cacheData.Add(new HakkoData(6, "ralbeza"));

                // 自作・他社テスト
                cacheData.Add(new HakkoData(99, "自作・他社テスト"));
            }
            catch (Exception ex) {
                // The message and stack trace are logged first, then the original exception is
                // wrapped, so callers receive a single ApplicationException type while
                // InnerException keeps the cause.
                LoggerWrap.Error(ex.Message, ex.StackTrace);
                throw new ApplicationException("教科ごとの観点データ情報の取得処理に失敗しました。", ex);
            }

            return cacheData;
        }

        /// <summary>
        /// Each value is one of a pair chosen by IsLargeFontMode, and the whole object is replaced
        /// on every call. For example, DEFAULT_WIDTH is 32 in normal mode, which makes the
        /// GAKKI_NAME column (int)(32 * 1.8f) = 57 pixels wide and the TANGEN_NAME column 32 * 6 =
        /// 192; in large mode the name column becomes 45 * 6 = 270.
        /// </summary>
        public override void SetScaleOfGrid(CurrentSettingValues setting)
        {
            // グリッドサイズの設定
            gridScaleData = new GridScaleData();

            // 列はグリッドのサイズを調整する余白を使用
            gridScaleData.DUMMY_WIDTH = 1;
            // In normal mode the header-height constant 25 is reused here as a pixel width, so
            // changing GridHeadNarrowHeight also resizes the HEAD_ORDERNO, ORDERNO and IS_SYUKEI
            // columns.
            gridScaleData.SYUSSEKIBANGO_WIDTH = setting.AppRecodeData.IsLargeFontMode ? 38 : GridHeadNarrowHeight;
            // ExcelTangenNameWidth (180) doubles as the large-mode value here, so changing the
            // Excel width also changes this grid value.
            gridScaleData.JIDO_NAME_WIDTH = setting.AppRecodeData.IsLargeFontMode ? ExcelTangenNameWidth : 120;
            gridScaleData.DEFAULT_WIDTH = setting.AppRecodeData.IsLargeFontMode ? 45 : 32;
            // GridCellDefHeight (30) is the normal-mode height used for the data cells and most
            // header labels built in AddDataColumnLeft.
            gridScaleData.DEFAULT_HEIGHT = setting.AppRecodeData.IsLargeFontMode ? 35 : GridCellDefHeight;
            gridScaleData.NARROW_HEIGHT = 21;

            // 文字サイズ
            gridScaleData.FONT_SIZE_JIDO_NAME = setting.AppRecodeData.IsLargeFontMode ? 14f : 9f;
            gridScaleData.FONT_SIZE_SYUKKETU_BANGO = setting.AppRecodeData.IsLargeFontMode ? 14f : 9f;
            gridScaleData.FONT_SIZE_CAPTION = setting.AppRecodeData.IsLargeFontMode ? 14f : 9f;
            // Score text gets the largest font, 16 or 11 points, against 14 or 9 for names,
            // numbers and captions.
            gridScaleData.FONT_SIZE_SCORE = setting.AppRecodeData.IsLargeFontMode ? 16f : 11f;
        }

        /// <summary>
        /// Declares a two-row header above single data rows: OriginXY is {column, row} and SpanXY
        /// is {columns, rows}. Header-only HEAD_* entries sit in row 0 (spanning both rows when
        /// they stand alone), and the data column at the same x supplies the cells. Traced through,
        /// x runs 0 order, 1 usage flag, 2 term, 3 evaluation/unit name, 4–9 three kanten and score
        /// pairs, 10 other/self-made and 11 weight; the hidden columns added afterwards get no
        /// position at all.
        /// </summary>
        public List<AddGridColumnSetting> AddDataColumnLeft()
        {
            List<AddGridColumnSetting> hdrData = new List<AddGridColumnSetting>();
            // Running column index for the visible entries; entries added without advancing it
            // share a column, as HEAD_ORDERNO and ORDERNO do at 0, where the first supplies only
            // the caption label (LabelPosition Top) and the second only the read-only cell
            // (LabelPosition None).
            int x = 0;
            string kantenHdr;

            // ヘッダ行の結合が効かないため回数、単元名はそれぞれ独立させている (CAPTION_HEAD_ORDERNO、LEFT_OBJ_TANGEN_NAME)

            // 回数
            hdrData.Add(new AddGridColumnSetting() {
                ColumnName = "HEAD_ORDERNO",
                HeaderCaption = "回数",
                OriginXY = new int[] { x , 0 },
                SpanXY = new int[] { 1, 2 },
                PreferredLabelSizeWH = new Size(gridScaleData.SYUSSEKIBANGO_WIDTH, gridScaleData.DUMMY_HEIGHT),
                LabelPosition = InfragisticsLabelPosition.Top,
                // 文字をセンタリング
                TextOrientation = InfragisticsTextOrientationInfo.HorizontalNegative90Degrees,
                HeaderTextHAlign = InfragisticsHAlign.Center,
                HeaderTextVAlign = InfragisticsVAlign.Middle,
                // 文字サイズ
                HeaderFontSize = gridScaleData.FONT_SIZE_CAPTION
            });

            // 単元番号
            hdrData.Add(new AddGridColumnSetting() {
                ColumnName = "ORDERNO",
                HeaderCaption = string.Empty,
                OriginXY = new int[] { x , 0 },
                SpanXY = new int[] { 1, 2 },
                PreferredCellSizeWH = new Size(gridScaleData.SYUSSEKIBANGO_WIDTH, gridScaleData.DEFAULT_HEIGHT),
                LabelPosition = InfragisticsLabelPosition.None,
                // 文字をセンタリング
                TextHAlign = InfragisticsHAlign.Center,
                TextVAlign = InfragisticsVAlign.Middle,
                IsReadOnly = true,
                BackColor = Color.LightYellow,
                // 文字サイズ
                CellFontSize = gridScaleData.FONT_SIZE_SYUKKETU_BANGO
            });

            // Column 1 holds the usage flag; unlike the order column, this one entry carries both
            // its own label and its cell, shown as a check box.
            x++;
            // 利用
            hdrData.Add(new AddGridColumnSetting() {
                ColumnName = "IS_SYUKEI",
                HeaderCaption = "利用",
                OriginXY = new[] { x, 0 },
                SpanXY = new[] { 1, 2 },
                PreferredLabelSizeWH = new Size(gridScaleData.SYUSSEKIBANGO_WIDTH, gridScaleData.DEFAULT_HEIGHT),
                PreferredCellSizeWH = new Size(gridScaleData.SYUSSEKIBANGO_WIDTH, gridScaleData.DEFAULT_HEIGHT),
                LabelPosition = InfragisticsLabelPosition.Left,
                // チェックボックス
                CheckBoxDispFlg = true,
                // 文字をセンタリング
                TextOrientation = InfragisticsTextOrientationInfo.HorizontalNegative90Degrees,
                HeaderTextHAlign = InfragisticsHAlign.Center,
                TextHAlign = InfragisticsHAlign.Center,
                BackColor = Color.LightYellow,
                // 文字サイズ
                HeaderFontSize = gridScaleData.FONT_SIZE_CAPTION,
                CellFontSize = gridScaleData.FONT_SIZE_SYUKKETU_BANGO
            });

            // Column 2 repeats the header/cell split for the term: HEAD_GAKKI_CD gives the label
            // and GAKKI_NAME the read-only text that CreateTangenDataForGrid fills, both
            // (int)(DEFAULT_WIDTH * 1.8f) wide.
            x ++;
            // 学期
            hdrData.Add(new AddGridColumnSetting() {
                ColumnName = "HEAD_GAKKI_CD",
                HeaderCaption = "学期",
                OriginXY = new[] { x, 0 },
                SpanXY = new[] { 1, 2 },
                PreferredLabelSizeWH = new Size((int)(gridScaleData.DEFAULT_WIDTH * 1.8f), gridScaleData.DEFAULT_HEIGHT),
                LabelPosition = InfragisticsLabelPosition.Top,
                // 文字をセンタリング
                TextOrientation = InfragisticsTextOrientationInfo.HorizontalNegative90Degrees,
                HeaderTextHAlign = InfragisticsHAlign.Center,
                // 文字サイズ
                HeaderFontSize = gridScaleData.FONT_SIZE_CAPTION,
            });
            hdrData.Add(new AddGridColumnSetting() {
                ColumnName = "GAKKI_NAME",
                HeaderCaption = string.Empty,
                OriginXY = new[] { x, 0 },
                SpanXY = new[] { 1, 2 },
                PreferredCellSizeWH = new Size((int)(gridScaleData.DEFAULT_WIDTH * 1.8f), gridScaleData.DEFAULT_HEIGHT),
                LabelPosition = InfragisticsLabelPosition.None,
                // 文字をセンタリング
                TextHAlign = InfragisticsHAlign.Center,
                TextVAlign = InfragisticsVAlign.Middle,
                BackColor = Color.LightYellow,
                IsReadOnly = true,
                // 文字サイズ
                CellFontSize = gridScaleData.FONT_SIZE_JIDO_NAME,
            });

            // 評価
            x++;
            // Column 3 stacks the evaluation caption in row 0 over the unit name in row 1; both
            // are DEFAULT_WIDTH * 6 wide so that the two rows line up.
            hdrData.Add(new AddGridColumnSetting() {
                ColumnName = "HEAD_HYOKA",
                HeaderCaption = "評　価",
                OriginXY = new[] { x, 0 },
                SpanXY = new[] { 1, 1 },
                PreferredLabelSizeWH = new Size(gridScaleData.DEFAULT_WIDTH * 6, gridScaleData.DEFAULT_HEIGHT),
                // 文字をセンタリング
                LabelPosition = InfragisticsLabelPosition.Top,
                HeaderTextHAlign = InfragisticsHAlign.Center,
                HeaderBackColor = Color.LightCyan,
                // 文字サイズ
                HeaderFontSize = gridScaleData.FONT_SIZE_CAPTION,
            });

            // 単元名
            hdrData.Add(new AddGridColumnSetting() {
                ColumnName = "TANGEN_NAME",
                HeaderCaption = "単元名",
                OriginXY = new int[] { x, 1 },
                SpanXY = new int[] { 1, 1 },
                PreferredLabelSizeWH = new Size(gridScaleData.DEFAULT_WIDTH * 6, gridScaleData.DEFAULT_HEIGHT),
                PreferredCellSizeWH = new Size(gridScaleData.DEFAULT_WIDTH * 6, gridScaleData.DEFAULT_HEIGHT),
                LabelPosition = InfragisticsLabelPosition.Left,
                // 文字センタリング
                HeaderTextHAlign = InfragisticsHAlign.Center,
                TextHAlign = InfragisticsHAlign.Left,
                TextVAlign = InfragisticsVAlign.Middle,
                BackColor = Color.LightYellow,
                CellTrimText = InfragisticsTextTrimming.EllipsisCharacter,
                ImeMode = ImeMode.On,
                // 文字サイズ
                HeaderFontSize = gridScaleData.FONT_SIZE_CAPTION,
                CellFontSize = gridScaleData.FONT_SIZE_JIDO_NAME
            });

            // Three fixed kanten slots, each adding two columns, so x goes 4/5, 6/7 and 8/9 and
            // ends at 9. The slot numbers 1–3 in the column names match the KANTEN_CD_n and
            // HAITEN_n properties that CreateTangenDataForGrid fills and SetTangenData reads back.
            for (int i = 1; i <= 3; i++) {
                x++;
                string nn = i.ToString();

                // 観点
                kantenHdr = string.Concat("観点", nn);
                // The slot caption starts at the slot's first column and spans two columns in row
                // 0, covering the kanten column at x and the score column at x + 1.
                hdrData.Add(new AddGridColumnSetting() {
                    ColumnName = string.Concat("HEAD_KANTEN_", nn),
                    HeaderCaption = kantenHdr,
                    OriginXY = new[] { x, 0 },
                    SpanXY = new[] { 2, 1 },
                    PreferredLabelSizeWH = new Size(gridScaleData.DUMMY_WIDTH, gridScaleData.DEFAULT_HEIGHT),
                    LabelPosition = InfragisticsLabelPosition.Top,
                    // 文字センタリング
                    HeaderTextHAlign = InfragisticsHAlign.Center,
                    HeaderBackColor = Color.LightCyan,
                    // 文字サイズ
                    HeaderFontSize = gridScaleData.FONT_SIZE_CAPTION
                });

                // Kanten code cell for the slot, shown through a value list and
                // (int)(DEFAULT_WIDTH * 2.2f) wide, which gives 70 pixels at width 32 or 99 at
                // width 45.
                hdrData.Add(new AddGridColumnSetting() {
                    ColumnName = string.Concat("KANTEN_CD_", nn),
                    HeaderCaption = "観点名",
                    OriginXY = new int[] { x, 1 },
                    SpanXY = new int[] { 1, 1 },
                    PreferredLabelSizeWH = new Size((int)(gridScaleData.DEFAULT_WIDTH * 2.2f), gridScaleData.DEFAULT_HEIGHT),
                    PreferredCellSizeWH = new Size((int)(gridScaleData.DEFAULT_WIDTH * 2.2f), gridScaleData.DEFAULT_HEIGHT),
                    LabelPosition = InfragisticsLabelPosition.Left,
                    IsValueList = true,
                    // 文字センタリング
                    HeaderTextHAlign = InfragisticsHAlign.Center,
                    TextHAlign = InfragisticsHAlign.Center,
                    TextVAlign = InfragisticsVAlign.Middle,
                    // 文字サイズ
                    HeaderFontSize = gridScaleData.FONT_SIZE_CAPTION,
                    CellFontSize = gridScaleData.FONT_SIZE_JIDO_NAME
                });

                // The score column sits one column to the right; the loop's own increment then
                // moves x on to the next slot's first column.
                x ++;
                hdrData.Add(new AddGridColumnSetting() {
                    ColumnName = string.Concat("HAITEN_", nn),
                    HeaderCaption = "配点",
                    OriginXY = new int[] { x, 1 },
                    SpanXY = new int[] { 1, 1 },
                    PreferredLabelSizeWH = new Size(gridScaleData.DEFAULT_WIDTH, gridScaleData.DEFAULT_HEIGHT),
                    PreferredCellSizeWH = new Size(gridScaleData.DEFAULT_WIDTH, gridScaleData.DEFAULT_HEIGHT),
                    LabelPosition = InfragisticsLabelPosition.Left,
                    // 文字センタリング
                    HeaderTextHAlign = InfragisticsHAlign.Center,
                    TextHAlign = InfragisticsHAlign.Center,
                    TextVAlign = InfragisticsVAlign.Middle,
                    // 文字サイズ
                    HeaderFontSize = gridScaleData.FONT_SIZE_CAPTION,
                    CellFontSize = gridScaleData.FONT_SIZE_JIDO_NAME
                });
            }

            // その他
            x ++;
            // Column 10: the "other" caption spans two columns, sitting above DISP_JISAKU at 10
            // and OMOMI at 11. DISP_JISAKU is read-only here, and SetTangenData compares its text
            // with "○" when it chooses where society scores come from.
            hdrData.Add(new AddGridColumnSetting() {
                ColumnName = "HEAD_OTHER",
                HeaderCaption = "その他",
                OriginXY = new[] { x, 0 },
                SpanXY = new[] { 2, 1 },
                PreferredLabelSizeWH = new Size(gridScaleData.DEFAULT_WIDTH * 2, gridScaleData.DEFAULT_HEIGHT),
                LabelPosition = InfragisticsLabelPosition.Top,
                // 文字センタリング
                HeaderTextHAlign = InfragisticsHAlign.Center,
                HeaderBackColor = Color.LightCyan,
                // 文字サイズ
                HeaderFontSize = gridScaleData.FONT_SIZE_CAPTION,
            });
            // 自作
            hdrData.Add(new AddGridColumnSetting() {
                ColumnName = "DISP_JISAKU",
                HeaderCaption = "自作",
                OriginXY = new int[] { x, 1 },
                SpanXY = new int[] { 1, 1 },
                PreferredLabelSizeWH = new Size(gridScaleData.DEFAULT_WIDTH, gridScaleData.DEFAULT_HEIGHT),
                PreferredCellSizeWH = new Size(gridScaleData.DEFAULT_WIDTH, gridScaleData.DEFAULT_HEIGHT),
                LabelPosition = InfragisticsLabelPosition.Left,
                // 文字センタリング
                HeaderTextHAlign = InfragisticsHAlign.Center,
                TextHAlign = InfragisticsHAlign.Center,
                TextVAlign = InfragisticsVAlign.Middle,
                BackColor = Color.LightGray,
                IsReadOnly = true,
                // 文字サイズ
                HeaderFontSize = gridScaleData.FONT_SIZE_CAPTION,
                CellFontSize = gridScaleData.FONT_SIZE_JIDO_NAME
            });
            // 重み
            x ++;
            // Column 11 is the editable weight. Its three-digit input mask alone would admit
            // values up to 999, and CreateImportTangenData's default weight of 100 falls inside
            // the 1–200 limits.
            hdrData.Add(new AddGridColumnSetting() {
                ColumnName = "OMOMI",
                HeaderCaption = "重み",
                OriginXY = new int[] { x, 1 },
                SpanXY = new int[] { 1, 1 },
                PreferredLabelSizeWH = new Size(gridScaleData.DEFAULT_WIDTH, gridScaleData.DEFAULT_HEIGHT),
                PreferredCellSizeWH = new Size(gridScaleData.DEFAULT_WIDTH, gridScaleData.DEFAULT_HEIGHT),
                LabelPosition = InfragisticsLabelPosition.Left,
                // 文字センタリング
                HeaderTextHAlign = InfragisticsHAlign.Center,
                TextHAlign = InfragisticsHAlign.Center,
                TextVAlign = InfragisticsVAlign.Middle,
                BackColor = Color.LightGray,
                // 数値を1-200の範囲で制限
                MinValue = 1,
                MaxValue = 200,
                MaskInput = "999",
                // 文字サイズ
                HeaderFontSize = gridScaleData.FONT_SIZE_CAPTION,
                CellFontSize = gridScaleData.FONT_SIZE_JIDO_NAME
            });
           
            // Hidden entries from here on carry InnerFlg and no position or size. Their names
            // match SetteiTestGridData properties, such as TANGEN_CD, JISAKU and IS_MASTER, that
            // CreateTangenDataForGrid sets and SetTangenData reads when it rebuilds units.
            hdrData.Add(new AddGridColumnSetting() {
                ColumnName = "NENDO",
                HeaderCaption = string.Empty,
                InnerFlg = true
            });

            // UIに表示しない情報をunbonudでセット
            hdrData.Add(new AddGridColumnSetting() {
                ColumnName = "TANGEN_CD",
                HeaderCaption = string.Empty,
                InnerFlg = true
            });

            hdrData.Add(new AddGridColumnSetting() {
                ColumnName = "TANGEN_JYUNKYO_CD",
                HeaderCaption = string.Empty,
                InnerFlg = true
            });

            hdrData.Add(new AddGridColumnSetting() {
                ColumnName = "JYUNKYO_CD",
                HeaderCaption = string.Empty,
                InnerFlg = true
            });

            hdrData.Add(new AddGridColumnSetting() {
                ColumnName = "HAKKO_CD",
                HeaderCaption = string.Empty,
                InnerFlg = true
            });

            hdrData.Add(new AddGridColumnSetting() {
                ColumnName = "GAKKI_CD",
                HeaderCaption = string.Empty,
                InnerFlg = true
            });

            hdrData.Add(new AddGridColumnSetting() {
                ColumnName = "GAKUNEN_CD",
                HeaderCaption = string.Empty,
                InnerFlg = true
            });

            hdrData.Add(new AddGridColumnSetting() {
                ColumnName = "KYOKA_CD",
                HeaderCaption = string.Empty,
                InnerFlg = true
            });

            hdrData.Add(new AddGridColumnSetting() {
                ColumnName = "TEST_OTHER_CD",
                HeaderCaption = string.Empty,
                InnerFlg = true
            });

            hdrData.Add(new AddGridColumnSetting() {
                ColumnName = "TEST_TYPE_CD",
                HeaderCaption = string.Empty,
                InnerFlg = true
            });

            // The hidden JISAKU value is what SetTangenData casts to byte when saving; it is
            // separate from the visible DISP_JISAKU text.
            hdrData.Add(new AddGridColumnSetting() {
                ColumnName = "JISAKU",
                HeaderCaption = string.Empty,
                InnerFlg = true
            });

            hdrData.Add(new AddGridColumnSetting() {
                ColumnName = "DOWNLOAD_CD",
                HeaderCaption = string.Empty,
                InnerFlg = true
            });

            hdrData.Add(new AddGridColumnSetting() {
                ColumnName = "IS_MASTER",
                HeaderCaption = string.Empty,
                InnerFlg = true
            });

            // Entries are returned in the order they were added: visible columns first, hidden
            // ones after.
            return hdrData;
        }

        /// <summary>
        /// Builds a single-row Excel layout with every entry at row 1: three fixed read-only text
        /// columns, then one score column per kanten, captioned from kantenData sorted by
        /// YOROKU_ORDERNO. Blank-caption columns pad the list up to Constants.KantenCount; for
        /// example, five kanten and a count of eight give HAITEN_1–5 with names and HAITEN_6–8
        /// blank. There is no try block, so a null kantenData surfaces directly as the
        /// ArgumentNullException from OrderBy.
        /// </summary>
        public List<AddGridColumnSetting> AddDataColumnExcel(List<KantenData> kantenData)
        {
            var hdrData = new List<AddGridColumnSetting>();
            int _currentX = 0;

            // 結合が効かない単元テスト名、回数を先に配置
            //1>>
            hdrData.Add(new AddGridColumnSetting() {
                ColumnName = "TANGEN_NAME",
                HeaderCaption = "テスト名",
                OriginXY = new int[] { _currentX, 1 },
                SpanXY = new int[] { 1, 1 },
                PreferredLabelSizeWH = new Size(ExcelTangenNameWidth, GridCellDefHeight),
                LabelPosition = InfragisticsLabelPosition.Left,
                // サンプルとして文字をセンタリングしている
                HeaderTextHAlign = InfragisticsHAlign.Center,
                TextHAlign = InfragisticsHAlign.Left,
                TextVAlign = InfragisticsVAlign.Middle,
                HeaderBackColor = Color.LightGray,
                PreferredCellSizeWH = new Size(ExcelTangenNameWidth, GridCellDefHeight),
                BackColor = Color.White,
                IsReadOnly = true
            });

            _currentX += 1;

            //2>>
            hdrData.Add(new AddGridColumnSetting() {
                ColumnName = "GAKKI_NAME",
                HeaderCaption = "学期",
                OriginXY = new int[] { _currentX, 1 },
                SpanXY = new int[] { 1, 1 },
                PreferredLabelSizeWH = new Size(ExcelGakkiWidth, GridHeadNarrowHeight),
                LabelPosition = InfragisticsLabelPosition.Top,
                // サンプルとして文字をセンタリングしている
                HeaderTextHAlign = InfragisticsHAlign.Center,
                TextHAlign = InfragisticsHAlign.Center,
                TextVAlign = InfragisticsVAlign.Middle,
                HeaderBackColor = Color.LightGray,
                PreferredCellSizeWH = new Size(ExcelGakkiWidth, GridCellDefHeight),
                BackColor = Color.White,
                IsReadOnly = true
            });

            _currentX += 1;

            //3>>
            hdrData.Add(new AddGridColumnSetting() {
                ColumnName = "KYOTU_TEST",
                HeaderCaption = "共通テスト",
                OriginXY = new int[] { _currentX, 1 },
                SpanXY = new int[] { 1, 1 },
                PreferredLabelSizeWH = new Size(ExcelKantenWidth, GridHeadNarrowHeight),
                LabelPosition = InfragisticsLabelPosition.Left,
                // サンプルとして文字をセンタリングしている
                HeaderTextHAlign = InfragisticsHAlign.Center,
                TextHAlign = InfragisticsHAlign.Center,
                TextVAlign = InfragisticsVAlign.Middle,
                HeaderBackColor = Color.LightGray,
                PreferredCellSizeWH = new Size(ExcelGakkiWidth, GridCellDefHeight),
                BackColor = Color.White,
                IsReadOnly = true
            });

            // OrderBy produces a sorted copy and leaves the caller's list in its own order. Column
            // n takes the nth kanten in YOROKU_ORDERNO order, and a null KANTEN_NAME becomes an
            // empty caption.
            List<KantenData> kantenMstData = kantenData.OrderBy(o => o.YOROKU_ORDERNO).ToList();
            // 観点名＋配点
            int n = 1;
            // n is declared outside the loop because the padding loop resumes from it; once this
            // loop finishes, n equals kantenMstData.Count + 1.
            for (; n <= kantenMstData.Count; n++) {
                _currentX += 1;
                string nn = n.ToString();

                hdrData.Add(new AddGridColumnSetting() {
                    ColumnName = string.Concat("HAITEN_", nn),
                    HeaderCaption = kantenMstData[(n - 1)].KANTEN_NAME ?? string.Empty,
                    OriginXY = new int[] { _currentX, 1 },
                    SpanXY = new int[] { 1, 1 },
                    PreferredLabelSizeWH = new Size(ExcelKantenWidth, GridCellDefHeight),
                    LabelPosition = InfragisticsLabelPosition.Left,
                    // センタリングする
                    HeaderTextHAlign = InfragisticsHAlign.Center,
                    TextHAlign = InfragisticsHAlign.Center,
                    TextVAlign = InfragisticsVAlign.Middle,
                    HeaderBackColor = Color.LightGray,
                    PreferredCellSizeWH = new Size(ExcelGakkiWidth, GridCellDefHeight),
                    BackColor = Color.White
                });
            }
            // Runs zero times when kantenData already has Constants.KantenCount or more entries.
            for (int i = n; i <= Constants.KantenCount; i++) {
                _currentX += 1;
                string ii = i.ToString();

                // Padding columns get a white header background instead of the light gray used for
                // the named ones.
                hdrData.Add(new AddGridColumnSetting() {
                    ColumnName = string.Concat("HAITEN_", ii),
                    HeaderCaption = string.Empty,
                    OriginXY = new int[] { _currentX, 1 },
                    SpanXY = new int[] { 1, 1 },
                    PreferredLabelSizeWH = new Size(ExcelKantenWidth, GridCellDefHeight),
                    LabelPosition = InfragisticsLabelPosition.Left,
                    // センタリングする
                    HeaderTextHAlign = InfragisticsHAlign.Center,
                    TextHAlign = InfragisticsHAlign.Center,
                    TextVAlign = InfragisticsVAlign.Middle,
                    HeaderBackColor = Color.White,
                    PreferredCellSizeWH = new Size(ExcelGakkiWidth, GridCellDefHeight),
                    BackColor = Color.White
                });
            }

            return hdrData;
        }

        /// <summary>
        /// Turns stored units into grid rows for the chosen term and test kind, ordered by term,
        /// ORDERNO and then JISAKU. For each unit it keeps only the kanten whose score has a value,
        /// drops those that the subject and the two split flags exclude, orders the rest by the
        /// unit's kanten order, and writes them into the numbered KANTEN_CD_n and HAITEN_n
        /// properties starting at 1. A null table or a null syosetumonDataList ends in the wrapped
        /// ApplicationException.
        /// </summary>
        public List<SetteiTestGridData> CreateTangenDataForGrid(
            List<TangenData> tangenDataTable,
            List<TANGEN_SYOSETUMON_DAT> syosetumonDataList,
            CurrentSettingValues setting,
            bool isSkillBunkatsu,
            bool isThinkBunkatsu)
        {
            var tangenList = new List<SetteiTestGridData>();

            try {
                // A null table is turned into an exception here so that it takes the same
                // log-and-wrap path as any other failure.
                if (tangenDataTable == null) {
                    throw new Exception("指定されたテーブルが無効です。");
                }
                SetteiTestGridData gridData;

                // When setting.GakkiCd is the NENKAN value every term passes; otherwise only units
                // of that term do. JISAKU is the final tiebreak, so at the same term and order a
                // unit with JISAKU 0 sorts ahead of one with JISAKU 1.
                foreach (TangenData tangen in tangenDataTable.Where(q => (setting.GakkiCd == (int)GAKKI_TYPE.NENKAN || q.GAKKI_CD == setting.GakkiCd) && q.TEST_OTHER_CD == setting.TestOtherCd).OrderBy(q => q.GAKKI_CD).ThenBy(q => q.ORDERNO).ThenBy(q => q.JISAKU).ToList()) {
                    gridData = new SetteiTestGridData();
                    gridData.TANGEN_CD = tangen.TANGEN_CD;
                    gridData.TANGEN_JYUNKYO_CD = tangen.TANGEN_JYUNKYO_CD;
                    gridData.GAKUNEN_CD = tangen.GAKUNEN_CD;
                    gridData.GAKKI_CD = tangen.GAKKI_CD;
                    // The term name comes from GetGakkiNameOfValue, whereas the Excel path looks
                    // it up in the gakkiData list it is given.
                    gridData.GAKKI_NAME = GetGakkiNameOfValue(tangen.GAKKI_CD);
                    gridData.KYOKA_CD = tangen.KYOKA_CD;
                    gridData.TANGEN_NAME = tangen.TANGEN_NAME;
                    gridData.JYUNKYO_CD = tangen.JYUNKYO_CD;
                    gridData.HAKKO_CD = tangen.HAKKO_CD;
                    gridData.TEST_TYPE_CD = tangen.TEST_TYPE_CD;
                    gridData.TEST_OTHER_CD = tangen.TEST_OTHER_CD;
                    gridData.OMOMI = tangen.OMOMI;
                    gridData.JISAKU = tangen.JISAKU;
                    gridData.IS_SYUKEI = tangen.IS_SYUKEI;
                    gridData.ORDERNO = tangen.ORDERNO;
                    gridData.DOWNLOAD_CD = tangen.DOWNLOAD_CD;
                    gridData.IS_MASTER = tangen.IS_MASTER;

                    // 配点が設定されている観点
                    IEnumerable<KeyValuePair<int, int?>> haitenList = tangen.HaitenList.Where(x => x.Value.HasValue);

                    // 教科によって除外する観点
                    if (setting.KyokaCd == Constants.KyokaCdSociety) {
                        // 社会一元化：態度、知技、思判【理解・技能】、【解釈・説明】は作成時除外
                        haitenList = haitenList.Where(x => x.Key != Constants.KantenCdAttitude &&
                            x.Key != Constants.KantenCdKnowledgeAndSkill_1 &&
                            x.Key != Constants.KantenCdKnowledgeAndSkill_2
                        );

                    } else {
                        // Reached only for subjects other than the society code. With both split
                        // flags on, attitude plus the combined knowledge-and-skill and combined
                        // thinking kanten are removed. With only one flag on, attitude and the
                        // combined kanten for that side are removed. With both flags off, nothing
                        // is removed.
                        if (isSkillBunkatsu && isThinkBunkatsu == true) {
                            // 知技、思判の分割指定オン：態度、知技、思判
                            haitenList = haitenList.Where(x => x.Key != Constants.KantenCdAttitude &&
                                x.Key != Constants.KantenCdKnowledgeAndSkill &&
                                x.Key != Constants.KantenCdThinking
                            );

                        } else if (isSkillBunkatsu == false && isThinkBunkatsu == true) {
                            // 分割の指定がされている教科のみ対応

                            // 思判：態度、知＋技、知識、技能、思考、判断、表現
                            haitenList = haitenList.Where(x => x.Key != Constants.KantenCdAttitude &&
                                x.Key != Constants.KantenCdThinking
                            );

                        } else if (isSkillBunkatsu == true && isThinkBunkatsu == false) {
                            // 分割の指定がされている教科のみ対応

                            // 知技：態度、知＋技、知識、技能、思判【思考】、思判【判断】、思判【表現】
                            haitenList = haitenList.Where(x => x.Key != Constants.KantenCdAttitude &&
                                x.Key != Constants.KantenCdKnowledgeAndSkill
                            );
                        }
                    }

                    // 観点分割順番設定ファイルを参照し、適切な観点分割順に配置する
                    var kantenOrder = new List<string>();
                    // Takes the first question-data record with the same unit code, or null when
                    // there is none. That record and the unit's KANTEN_ORDER string go to
                    // KantenIdHelper.GetKantenTestOrder, whose list of codes decides the order
                    // below.
                    var syosetumon = syosetumonDataList.FirstOrDefault(x => x.TANGEN_CD == tangen.TANGEN_CD);
                    kantenOrder = KantenIdHelper.GetKantenTestOrder(syosetumon, tangen.KANTEN_ORDER);

                    // 最大3観点を表示する、配点がある順に並び変える
                    foreach (var order in kantenOrder) {
                        // The key is a bool and false sorts before true, so each pass moves the
                        // kanten matching order to the end while keeping the rest in place, since
                        // OrderBy is stable. Keys 1, 2, 3 with kantenOrder "3","1" stay 1, 2, 3
                        // after the first pass and become 2, 3, 1 after the second; unlisted
                        // kanten end up first and listed ones follow in kantenOrder's sequence.
                        // The query is deferred and only runs in the foreach below.
                        haitenList = haitenList.OrderBy(x => x.Key.ToString() == order);
                    }

                    // Slots start at 1 to match the grid's KANTEN_CD_1..3 and HAITEN_1..3 columns;
                    // each remaining kanten takes the next slot, addressed by property name
                    // through SetPropertyValue.
                    int colNum = 1;
                    foreach (var kv in haitenList) {
                        string kantenCdKey = string.Format("KANTEN_CD_{0}", colNum);
                        string haitenKey = string.Format("HAITEN_{0}", colNum);
                        gridData.SetPropertyValue(kantenCdKey, kv.Key);
                        gridData.SetPropertyValue(haitenKey, kv.Value);
                        colNum++;
                    }

                    tangenList.Add(gridData);
                }
            }
            catch (Exception ex) {
                LoggerWrap.Error(ex.Message, ex.StackTrace);
                throw new ApplicationException("教科ごとの観点データ情報の取得処理に失敗しました。", ex);
            }

            return tangenList;
        }

        /// <summary>
        /// タブで指定された教科で作ってあるテストをエクセル出力用に作成します
        /// </summary>
        /// <param name="tangenDataTable"></param>
        /// <param name="gakkiData"></param>
        /// <param name="setting"></param>
        /// <returns></returns>
        public List<SetteiTestGridDataForExcel> CreateTangenDataForExcel(
            List<TangenData> tangenDataTable,
            List<GakkiData> gakkiData,
            CurrentSettingValues setting)
        {
            List<SetteiTestGridDataForExcel> tangenList = new List<SetteiTestGridDataForExcel>();

            try {
                if (tangenDataTable == null) {
                    throw new Exception("指定されたテーブルが無効です。");
                }

                SetteiTestGridDataForExcel gridData;
                
                // Uses the same term and test-kind filter as the grid version, but sorts by
                // GAKKI_CD and ORDERNO only.
                foreach (TangenData tangen in tangenDataTable.Where(q => (setting.GakkiCd == (int)GAKKI_TYPE.NENKAN || q.GAKKI_CD == setting.GakkiCd)
                                                                            && q.TEST_OTHER_CD == setting.TestOtherCd).OrderBy(q => q.GAKKI_CD).ThenBy(q => q.ORDERNO).ToList()) {
                    // テスト仕様EXCEL出力では単元を全て出すのでエラーも考慮する。
                    gridData = new SetteiTestGridDataForExcel();
                    // The term is matched on GAKKI_CD alone, whereas GetGakkiName also matches the
                    // term-system code; a code that is not in gakkiData gives an empty name.
                    GakkiData gakki = gakkiData.FirstOrDefault(q => q.GAKKI_CD == tangen.GAKKI_CD);
                    string gakkiName = gakki != null ? gakki.GAKKI_NAME : null;
                    
                    string name = gakkiName ?? string.Empty;
                    gridData.TANGEN_NAME = tangen.TANGEN_NAME;
                    gridData.GAKKI_NAME = name;
                    // KYOTU_TEST is written as an empty string for every row.
                    gridData.KYOTU_TEST = string.Empty;
                    // Scores are copied by the keys 1 through 8 into the fixed HAITEN_1..HAITEN_8
                    // properties, and an unscored kanten keeps its null.
                    gridData.HAITEN_1 = tangen.HaitenList[1];
                    gridData.HAITEN_2 = tangen.HaitenList[2];
                    gridData.HAITEN_3 = tangen.HaitenList[3];
                    gridData.HAITEN_4 = tangen.HaitenList[4];
                    gridData.HAITEN_5 = tangen.HaitenList[5];
                    gridData.HAITEN_6 = tangen.HaitenList[6];
                    gridData.HAITEN_7 = tangen.HaitenList[7];
                    gridData.HAITEN_8 = tangen.HaitenList[8];

                    tangenList.Add(gridData);
                }
            }
            catch (Exception ex) {
                LoggerWrap.Error(ex.Message, ex.StackTrace);
                throw new ApplicationException("教科ごとの観点データ情報の取得処理に失敗しました。", ex);
            }

            return tangenList;
        }

        /// <summary>
        /// True when dc.TOKUTEN_DAT counts at least one record for the given children and
        /// setting.TangenCd.
        /// </summary>
        public bool IsExistTokutenDataByTangen(ShukeiDataContext dc, List<JidoData> jidoData, CurrentSettingValues setting)
        {
            bool result = false;

            try {
                result = dc.TOKUTEN_DAT.CountByJidoAndTangenCd(jidoData, setting.TangenCd) > 0;

            }
            catch (Exception ex) {
                LoggerWrap.Error(ex.Message, ex.StackTrace);
                throw new ApplicationException("教科ごとの観点データ情報の取得処理に失敗しました。", ex);
            }

            return result;
        }

        /// <summary>
        /// Filters the in-memory cache by class, subject, test kind and the term codes from
        /// GetListGakkiCode, orders the result by ORDERNO, and returns new TangenData objects
        /// holding the copied fields, so reassigning a field on a result does not change the cache
        /// entry.
        /// </summary>
        public List<TangenData> GetTangenData(List<TangenData> cacheData, CurrentSettingValues setting)
        {
            List<TangenData> result = new List<TangenData>();

            // This call sits outside the try, so a failure here is not logged or wrapped by this
            // method.
            int[] gakkiList = GetListGakkiCode(setting.GakkiseiCd, setting.GakkiCd);

            try {
                List<TangenData> tangenList = cacheData.Where(q => q.CLASS_CD == setting.ClassCd &&
                                                            q.KYOKA_CD == setting.KyokaCd &&
                                                            q.TEST_OTHER_CD == setting.TestOtherCd &&
                                                            gakkiList.Contains(q.GAKKI_CD)).OrderBy(q => q.ORDERNO).ToList();
                
                foreach (TangenData tangen in tangenList.ToList()) {
                    TangenData tangenData = new TangenData();

                    tangenData.TANGEN_CD = tangen.TANGEN_CD;
                    tangenData.TANGEN_JYUNKYO_CD = tangen.TANGEN_JYUNKYO_CD;
                    tangenData.TANGEN_NAME = tangen.TANGEN_NAME;
                    tangenData.GAKUNEN_CD = tangen.GAKUNEN_CD;
                    tangenData.GAKKI_CD = tangen.GAKKI_CD;
                    tangenData.KYOKA_CD = tangen.KYOKA_CD;
                    tangenData.JYUNKYO_CD = tangen.JYUNKYO_CD;
                    tangenData.HAKKO_CD = tangen.HAKKO_CD;
                    tangenData.TEST_TYPE_CD = tangen.TEST_TYPE_CD;
                    tangenData.TEST_OTHER_CD = tangen.TEST_OTHER_CD;
                    // KAISU takes ORDERNO, so the two match in every returned item, whatever KAISU
                    // the cached unit had.
                    tangenData.KAISU = tangen.ORDERNO;
                    tangenData.HaitenList = tangen.HaitenList;
                    tangenData.HAITEN_GOKEI = tangen.HAITEN_GOKEI;
                    tangenData.KANTEN_BUNKATU = tangen.KANTEN_BUNKATU;
                    tangenData.JISAKU = tangen.JISAKU;
                    tangenData.IS_SYUKEI = tangen.IS_SYUKEI;
                    tangenData.OMOMI = tangen.OMOMI;
                    tangenData.ORDERNO = tangen.ORDERNO;
                    tangenData.KANTEN_ORDER = tangen.KANTEN_ORDER;
                    tangenData.DOWNLOAD_CD = tangen.DOWNLOAD_CD;

                    result.Add(tangenData);
                }
            }
            catch (Exception ex) {
                LoggerWrap.Error(ex.Message, ex.StackTrace);
                throw new ApplicationException("教科ごとの観点データ情報の取得処理に失敗しました。", ex);
            }

            return result;
        }

        /// <summary>
        /// Produces the same result shape as the cache overload, but the records are read through
        /// dc.TANGEN_DAT.FindLlst, which is given the class, subject and test kind. The term filter
        /// and the ORDERNO sort are then applied here in memory.
        /// </summary>
        public List<TangenData> GetTangenData(ShukeiDataContext dc, CurrentSettingValues setting)
        {
            List<TangenData> result = new List<TangenData>();

            int[] gakkiList = GetListGakkiCode(setting.GakkiseiCd, setting.GakkiCd);
            try {
                List<TANGEN_DAT> cacheData = dc.TANGEN_DAT.FindLlst(setting.ClassCd, setting.KyokaCd, setting.TestOtherCd);

                List<TANGEN_DAT> tangenList = cacheData.Where(q => gakkiList.Contains(q.GAKKI_CD)).OrderBy(q => q.ORDERNO).ToList();
                foreach (TANGEN_DAT tangen in tangenList.ToList()) {
                    // Each item is built from the TANGEN_DAT record and then has the listed fields
                    // assigned again from it; KAISU is taken from ORDERNO here as well.
                    TangenData tangenData = new TangenData(tangen);

                    tangenData.TANGEN_CD = tangen.TANGEN_CD;
                    tangenData.TANGEN_JYUNKYO_CD = tangen.TANGEN_JYUNKYO_CD;
                    tangenData.TANGEN_NAME = tangen.TANGEN_NAME;
                    tangenData.GAKUNEN_CD = tangen.GAKUNEN_CD;
                    tangenData.GAKKI_CD = tangen.GAKKI_CD;
                    tangenData.KYOKA_CD = tangen.KYOKA_CD;
                    tangenData.JYUNKYO_CD = tangen.JYUNKYO_CD;
                    tangenData.HAKKO_CD = tangen.HAKKO_CD;
                    tangenData.TEST_TYPE_CD = tangen.TEST_TYPE_CD;
                    tangenData.TEST_OTHER_CD = tangen.TEST_OTHER_CD;
                    tangenData.KAISU = tangen.ORDERNO;
                    tangenData.HAITEN_GOKEI = tangen.HAITEN_GOKEI;
                    tangenData.KANTEN_BUNKATU = tangen.KANTEN_BUNKATU;
                    tangenData.JISAKU = tangen.JISAKU;
                    tangenData.IS_SYUKEI = tangen.IS_SYUKEI;
                    tangenData.OMOMI = tangen.OMOMI;
                    tangenData.ORDERNO = tangen.ORDERNO;
                    tangenData.DOWNLOAD_CD = tangen.DOWNLOAD_CD;

                    result.Add(tangenData);
                }
            }
            catch (Exception ex) {
                LoggerWrap.Error(ex.Message, ex.StackTrace);
                throw new ApplicationException("教科ごとの観点データ情報の取得処理に失敗しました。", ex);
            }

            return result;
        }

        /// <summary>
        /// Rebuilds a TangenData from each grid row and passes the whole list to
        /// SetUpdateTangenData, whose answer is returned. KANTEN_ORDER is the three slot codes
        /// concatenated, and each non-null code stores its score in HaitenList and adds it to the
        /// total. For example, codes 3 and 1 with scores 20 and 30 and an empty third slot give
        /// "31", HaitenList[3] = 20, HaitenList[1] = 30 and HAITEN_GOKEI 50.
        /// </summary>
        public bool SetTangenData(ShukeiDataContext dc, List<SetteiTestGridData> tangenGridData, bool isDataIni, CurrentSettingValues setting)
        {
            bool result = true;

            var tangenList = new List<TangenData>();

            try {
                foreach (var tangen in tangenGridData.ToList()) {
                    TangenData tangenData = new TangenData();

                    // The local named tangenCd holds TANGEN_JYUNKYO_CD, not TANGEN_CD.
                    var tangenCd = tangen.TANGEN_JYUNKYO_CD;
                    int haitenGokei = 0;

                    tangenData.TANGEN_CD = tangen.TANGEN_CD;
                    tangenData.TANGEN_JYUNKYO_CD = tangenCd;
                    tangenData.TANGEN_NAME = tangen.TANGEN_NAME;
                    // CLASS_CD comes from the current setting, not from the grid row.
                    tangenData.CLASS_CD = setting.ClassCd;
                    tangenData.GAKUNEN_CD = tangen.GAKUNEN_CD;
                    tangenData.GAKKI_CD = tangen.GAKKI_CD;
                    tangenData.KYOKA_CD = tangen.KYOKA_CD;
                    tangenData.JYUNKYO_CD = tangen.JYUNKYO_CD;
                    tangenData.HAKKO_CD = tangen.HAKKO_CD;
                    tangenData.TEST_TYPE_CD = tangen.TEST_TYPE_CD;
                    tangenData.TEST_OTHER_CD = tangen.TEST_OTHER_CD;
                    tangenData.KANTEN_ORDER = String.Concat(tangen.KANTEN_CD_1, tangen.KANTEN_CD_2, tangen.KANTEN_CD_3);

                    // For the society subject, HaitenList is seeded before the row's three slots
                    // are applied. Rows whose DISP_JISAKU is not "○" take it from the master unit
                    // that GetTangenMaster returns with the same TANGEN_CD; the other rows take it
                    // from the stored unit. When the stored-unit search finds nothing, HaitenList
                    // stays as the new object had it.
                    if (setting.KyokaCd == Constants.KyokaCdSociety) {
                        // This reads from dc again for every society row, inside the loop.
                        List<TangenData> jidoTangenList = this.GetTangenData(dc, setting);
                        TangenData searchedTangen = null;

                        if (tangen.DISP_JISAKU != "○") {
                            List<TANGEN_MST> cacheData = this.GetTangenMaster(setting.GakunenCd, setting.KyokaCd, tangenData.JYUNKYO_CD, setting.TestOtherCd);
                            TANGEN_MST searchedMaster = cacheData.Find(q => q.TANGEN_CD == tangen.TANGEN_CD);

                            searchedTangen = new TangenData(searchedMaster);
                        } else {
                            searchedTangen = jidoTangenList.Find(q => q.TANGEN_CD == tangen.TANGEN_CD);
                        }

                        if (searchedTangen != null) {
                            tangenData.HaitenList = searchedTangen.HaitenList;
                        }
                    }

                    // Slots with a null kanten code are skipped; a null score is stored as 0,
                    // since Convert.ToInt32 turns null into 0.
                    for (int i = 1; i <= 3; i++) {
                        var getCdPropName = "KANTEN_CD_" + i.ToString();
                        var KantenvalueObj = tangen.GetPropertyValue(getCdPropName);

                        if (KantenvalueObj != null) {
                            var sKantenvalue = KantenvalueObj.ToString();
                            int nKanten = Convert.ToInt32(sKantenvalue);

                            var getValuePropName = "HAITEN_" + i.ToString();
                            int haiten = Convert.ToInt32(tangen.GetPropertyValue(getValuePropName));
                            tangenData.HaitenList[nKanten] = haiten;
                            haitenGokei += haiten;

                            // 分割＋通知表にセットされる作成した単元の分割ＩＤ総合得点を設定
                            if (tangen.KYOKA_CD.Equals(Constants.KyokaCdJapanese)
                                || tangen.KYOKA_CD.Equals(Constants.KyokaCdForeignLanguage)) {
                                // Japanese and foreign-language rows are marked as split, and
                                // CalcBunkatuIdTotal, given this kanten, its score and the kanten
                                // master, returns the TangenData used from then on. The master is
                                // fetched again for each filled slot.
                                tangenData.KANTEN_BUNKATU = (byte)BOOL_YES_NO.YES;

                                List<KantenData> kantenMstData = GetKantenMaster();
                                tangenData = KantenIdHelper.CalcBunkatuIdTotal(tangenData, tangen.KYOKA_CD, nKanten, haiten, kantenMstData);
                            }
                            else {
                                // The flag is set again for every non-null slot, always to the
                                // same value for a given row because it depends only on the
                                // subject. When all three slots are empty it is not assigned here.
                                tangenData.KANTEN_BUNKATU = (byte)BOOL_YES_NO.NO;
                            }
                        }
                    }
                    // HAITEN_GOKEI is the sum of the three grid slots only.
                    tangenData.HAITEN_GOKEI = haitenGokei;
                    tangenData.OMOMI = (int)tangen.OMOMI;
                    tangenData.JISAKU = (byte)tangen.JISAKU;
                    // Every unit saved through this path is marked as in use.
                    tangenData.IS_USE = (byte)BOOL_YES_NO.YES;
                    tangenData.IS_SYUKEI = tangen.IS_SYUKEI;
                    tangenData.ORDERNO = (int)tangen.ORDERNO;
                    tangenData.DOWNLOAD_CD = tangen.DOWNLOAD_CD;
                    tangenData.IS_MASTER = tangen.IS_MASTER;

                    tangenList.Add(tangenData);
                }

                // isDataIni is passed through untouched; the outcome of the whole save is what
                // SetUpdateTangenData returns.
                result = SetUpdateTangenData(dc, tangenList, isDataIni, setting);

            }
            catch (Exception ex) {
                // Failures are logged and reported through the return value instead of thrown. Any
                // exception makes the method return false.
                LoggerWrap.Warning(ex.Message, ex.StackTrace);
                return false;

            }

            return result;
        }

        /// <summary>
        /// Assembles a self-made unit code from eight blocks: "J", a two-digit subject, a two-digit
        /// JYUNKYO_CD, a one-digit grade, orderNo, "99", a two-digit test type and a one-digit
        /// term. Subject 3, JYUNKYO_CD 5, grade 4, orderNo "07", test type 12 and term 2 give "J" +
        /// "03" + "05" + "4" + "07" + "99" + "12" + "2" = "J030540799122". Any length other than 13
        /// yields an empty string, so orderNo must be exactly two characters and every block must
        /// fit its width.
        /// </summary>
        public string GetJisakuTangenCode(List<TestSettingData> testSettingData, string orderNo, CurrentSettingValues setting)
        {
            string newJisakuTangenCode = string.Empty;

            try {
                // Blocks left null add nothing in string.Join, which shortens the code and leads
                // to the empty result below.
                string[] convBlock = new string[8];

                var gakkicd = setting.GakkiCd;

                // 全学期であれば現在学期＋1でコードを生成
                if (setting.GakkiCd == (int)GAKKI_TYPE.NENKAN) {
                    // With the all-term setting, the term block is the current term from
                    // GetNowGakki plus one; otherwise it is setting.GakkiCd itself.
                    var currentseme = GetNowGakki(hanamaruCache.AppRecodeData.GakkiSettingData, setting.GakkiseiCd);
                    gakkicd = currentseme + 1;
                }

                convBlock[0] = "J"; // デフォの値
                convBlock[4] = orderNo;  // 並び順を自作テストのコードとして使用する
                convBlock[5] = "99"; // 固定値

                // 置き換える値(現在学期 or 学期＋1)
                convBlock[7] = gakkicd.ToString("0");

                // 教科
                var testdata = testSettingData.FirstOrDefault(q => q.GAKKI_CD == setting.GakkiCd && q.KYOKA_CD == setting.KyokaCd);
                // Falls back to any settings row for the same subject when none matches the
                // selected term. The lookup uses setting.GakkiCd, not the adjusted gakkicd.
                if (testdata == null) {
                    testdata = testSettingData.FirstOrDefault(q => q.KYOKA_CD == setting.KyokaCd);
                }

                // With no settings row, blocks 1, 2, 3 and 6 stay null, so the code is too short
                // and an empty string is returned.
                if (testdata != null) {
                    // テスト種別コード (通常のテストは設定値、それ以外は固定値)
                    switch (setting.TestOtherCd) {
                        // Only TestOtherCd 1 takes the type from the settings row; values 2 and 3
                        // use fixed blocks, and any other value leaves block 6 null, which ends in
                        // an empty result.
                        case 1:
                            convBlock[6] = testdata.TEST_TYPE_CD.ToString("00");
                            break;

                        case 2:
                            convBlock[6] = "23";
                            break;

                        case 3:
                            convBlock[6] = "22";
                            break;
                    }

                    convBlock[1] = testdata.KYOKA_CD.ToString("00");
                    convBlock[2] = testdata.JYUNKYO_CD.ToString("00");
                    convBlock[3] = testdata.GAKUNEN_CD.ToString("0");
                }

                // ブロックごとに結合して単元番号として一つの変数に格納
                newJisakuTangenCode = string.Join(string.Empty, convBlock);

                // 13桁なければ空文字で戻す(自作テストコード作成用)
                if (newJisakuTangenCode.Length != 13) {
                    newJisakuTangenCode = string.Empty;
                }
            }
            catch (Exception ex) {
                LoggerWrap.Error(ex.Message, ex.StackTrace);
                throw new ApplicationException("自作単元コードの取得処理に失敗しました。", ex);
            }

            return newJisakuTangenCode;
        }

        /// <summary>
        /// Matches both the term-system code and the term code; when no row matches, the result is
        /// an empty string rather than null.
        /// </summary>
        public string GetGakkiName(List<GakkiData> gakkiData, int gakkiCd, CurrentSettingValues setting)
        {
            string result = string.Empty;

            try {
                GakkiData gakki = gakkiData.FirstOrDefault(q => q.GAKKI_TYPE_CD == setting.GakkiseiCd &&
                                                            q.GAKKI_CD == gakkiCd);
                string gakkiName = gakki != null ? gakki.GAKKI_NAME : null;

                if (gakkiName != null) {
                    result = gakkiName;
                }
            }
            catch (Exception ex) {
                LoggerWrap.Error(ex.Message, ex.StackTrace);
                throw new ApplicationException("自作単元コードの取得処理に失敗しました。", ex);
            }

            return result;
        }

        /// <summary>
        /// Writes one comma-separated line per self-made unit (JISAKU 1), ordered by term then
        /// ORDERNO, in the field layout that SetImportTangenData reads back. The fields are term,
        /// subject, order and name, then three kanten/score pairs at fields 4–9, then from field 10
        /// a triplet per question: an empty number, the score and the kanten. An empty string is
        /// returned when there are no self-made units.
        /// </summary>
        public string GetExportTangenData(List<TANGEN_SYOSETUMON_DAT> cacheData, List<TangenData> tangenData, CurrentSettingValues setting)
        {
            string strData = string.Empty;

            try {
                // 自作テストのみ抽出
                var jisakuTangneList = tangenData.Where(q => q.JISAKU == 1).ToList();

                if (jisakuTangneList.Count > 0) {

                    // Sized to the number of self-made units and filled in sort order through
                    // count.
                    var tanListData = new string[jisakuTangneList.Count];
                    int count = 0;

                    foreach (var tangen in jisakuTangneList.OrderBy(o => o.GAKKI_CD).ThenBy(o => o.ORDERNO).ToList()) {
                        var dataList = new System.Collections.ArrayList();

                        dataList.Add(tangen.GAKKI_CD.ToString());
                        dataList.Add(tangen.KYOKA_CD.ToString());
                        dataList.Add(tangen.ORDERNO.ToString());

                        // 「,」が入っている場合、別レコードとして扱われてしまうためセット
                        if (tangen.TANGEN_NAME.IndexOf(',') > 0 || tangen.TANGEN_NAME.IndexOf("\n") > 0) {
                            // The check uses IndexOf > 0, so a comma or line feed is detected only
                            // after the first character. TextFieldParser on import reads the
                            // quoted name back as a single field.
                            dataList.Add("\"" + tangen.TANGEN_NAME + "\"");
                        }
                        else {
                            dataList.Add(tangen.TANGEN_NAME);
                        }

                        // 観点分割コードリスト取得
                        var kantenlist = new List<int>();

                        // Each character of KANTEN_ORDER is read as one kanten code, so "31"
                        // yields codes 3 and then 1.
                        foreach (var kancd in tangen.KANTEN_ORDER) {
                            kantenlist.Add(Convert.ToInt32(kancd.ToString()));
                        }

                        // When KANTEN_ORDER is empty, no pair fields are written for this unit at
                        // all, not even padding.
                        if (kantenlist.Count() != 0) {

                            // 教科コードにより観点の条件付
                            if (tangen.KYOKA_CD == Constants.KyokaCdJapanese) {
                                // 国語は態度知思を除外(分割されるので)
                                kantenlist.Remove(Constants.KantenCdAttitude);
                                // List.Remove drops only the first occurrence and does nothing
                                // when the code is absent.
                                kantenlist.Remove(Constants.KantenCdKnowledgeAndSkill);
                                kantenlist.Remove(Constants.KantenCdThinking);
                            }
                            else if (tangen.KYOKA_CD == Constants.KyokaCdForeignLanguage) {
                                // 英語は態度知技を除外(分割されるので)
                                kantenlist.Remove(Constants.KantenCdAttitude);
                                kantenlist.Remove(Constants.KantenCdKnowledgeAndSkill);
                            }

                            int kantenCnt = 0;

                            foreach (var kantencd in kantenlist) {
                                // 配点のある観点のみ出力
                                var z = tangen.HaitenList[kantencd];

                                // Codes without a score are skipped, so kantenCnt counts only the
                                // pairs actually written.
                                if (z != null) {
                                    dataList.Add(kantencd.ToString());
                                    dataList.Add(tangen.HaitenList[kantencd].ToString());

                                    kantenCnt++;
                                }
                            }

                            // 3観点分を出力
                            for (int i = kantenCnt; i < 3; i++) {
                                // Null entries join as empty text, so each missing pair becomes
                                // two empty fields; one scored kanten leaves two padding pairs,
                                // that is, four empty fields.
                                dataList.Add(null);
                                dataList.Add(null);
                            }
                        }

                        // 設問配点
                        var syosetumon = cacheData.FirstOrDefault(q => q.TANGEN_CD == tangen.TANGEN_CD);
                        // Stored question data is a comma list of "kanten:score" entries, as
                        // CreateImportSyosetumonData builds it. Each entry is written back as an
                        // empty question number, the score and the kanten, so "3:5,1:10" appends
                        // the fields "", "5", "3", "", "10", "1".
                        if (syosetumon != null) {
                            var sols = syosetumon.SYOSETUMON_DATA.Split(',');

                            foreach (var sol in sols.ToArray()) {
                                var order = sol.Split(':');
                                // Entries that do not split into exactly two parts on ':' are
                                // skipped.
                                if (order.Length == 2) {
                                    // 問題番号は空で出力し、配点・観点を追加
                                    dataList.Add(string.Empty);

                                    dataList.Add(order[1].ToString());
                                    dataList.Add(order[0].ToString());
                                }
                            }
                        }

                        tanListData[count] = string.Join(",", (dataList.ToArray(typeof(string)) as string[]));
                        count++;
                    }

                    // Lines are joined with Environment.NewLine, so there is no trailing line
                    // break.
                    strData = string.Join(Environment.NewLine, tanListData);
                }
            }
            catch (Exception ex) {
                LoggerWrap.Error(ex.Message, ex.StackTrace);
                throw new ApplicationException("単元別設問データの取得処理に失敗しました。", ex);
            }

            return strData;
        }

        /// <summary>
        /// Imports self-made units from a Shift_JIS CSV in two phases. Every row is read and
        /// checked first, and a row that fails IsValidImportData, names another subject or has a
        /// term outside gakkiList returns its status at once, before anything is written through
        /// dc. Only after all rows pass are the units and their question data written. When
        /// testSettingData has no row for the subject, nothing is read and ProcessingSuccess is
        /// returned.
        /// </summary>
        public ResultEnumStatus SetImportTangenData(
            ShukeiDataContext dc,
            string sourceName,
            List<TangenData> tangenData,
            List<TestSettingData> testSettingData,
            CurrentSettingValues setting)
        {
            // Called with 9 in place of the selected term code; the resulting list is used both to
            // accept CSV terms and to select the existing units.
            int[] gakkiList = GetListGakkiCode(setting.GakkiseiCd, 9);

            try {
                // 登録済みの自作単元を取得する。
                var cacheData = dc.TANGEN_DAT.FindLlstByClassCd(setting.ClassCd);
                // Existing self-made units of this class, subject, test kind and accepted terms;
                // new codes are checked against these only.
                List<TANGEN_DAT> tangenList = cacheData.Where(q => gakkiList.Contains(q.GAKKI_CD)
                    && q.KYOKA_CD == setting.KyokaCd && q.TEST_OTHER_CD == setting.TestOtherCd && q.JISAKU == (byte)BOOL_YES_NO.YES).OrderBy(q => q.ORDERNO).ToList();

                var testSetting = testSettingData.FirstOrDefault(q => q.KYOKA_CD == setting.KyokaCd);
                if (testSetting != null) {
                    // A code template with the same block layout as GetJisakuTangenCode; the term
                    // block 7 and the two-digit order block 4 are filled in per row below.
                    var newCodeArray = new string[8];
                    newCodeArray[0] = "J";
                    newCodeArray[1] = testSetting.KYOKA_CD.ToString("00");
                    newCodeArray[2] = testSetting.JYUNKYO_CD.ToString("00");
                    newCodeArray[3] = testSetting.GAKUNEN_CD.ToString("0");
                    newCodeArray[5] = "99";
                    newCodeArray[6] = testSetting.TEST_TYPE_CD.ToString("00");

                    // 指定されたCSVファイルを読み込み、既存の単元と重複しない単元コードを生成する。
                    using (var reader = new Microsoft.VisualBasic.FileIO.TextFieldParser(sourceName,
                                            System.Text.Encoding.GetEncoding("Shift_JIS"))) {
                        reader.TextFieldType = Microsoft.VisualBasic.FileIO.FieldType.Delimited;
                        // TextFieldParser also honours quoted fields, so a name that
                        // GetExportTangenData wrapped in double quotes is read back as one field.
                        reader.SetDelimiters(",");

                        var newTangenVal = new List<TangenData>();
                        var newSetumonVal = new List<TangenSetumonData>();
                        // Shared across rows and only ever increasing, so the codes created in one
                        // import never repeat each other.
                        int orderNoCnt = 1; // 連番用

                        while (!reader.EndOfData) {
                            var impdata = reader.ReadFields();
                            var importFlag = IsValidImportData(impdata);
                            if (importFlag) {
                                // The subject is compared as text with setting.KyokaCd.ToString(),
                                // so the CSV must write it the same way, for example "3" rather
                                // than "03".
                                if (impdata[IMPORTCOLUMS.KyokaCols] != setting.KyokaCd.ToString()) {
                                    return ResultEnumStatus.NotMatchKyoka;
                                }
                                if (!gakkiList.Contains(short.Parse(impdata[IMPORTCOLUMS.GakkiCols]))) {
                                    return ResultEnumStatus.NotMatchGakkiCode;
                                }
                            } else {
                                return ResultEnumStatus.NotCorrectSyoshiki;
                            }

                            newCodeArray[7] = int.Parse(impdata[IMPORTCOLUMS.GakkiCols]).ToString("0");

                            // Tries order numbers from orderNoCnt up to 99 until the code is
                            // unused. If orders 01 and 02 already exist for the row's term, a
                            // counter at 1 settles on 03 and moves on to 4. A row that finds no
                            // free code before 100 is not imported, and the loop continues with
                            // the next row.
                            for (; orderNoCnt < 100; orderNoCnt++) {
                                newCodeArray[4] = orderNoCnt.ToString("00");

                                var newCode = string.Join(string.Empty, newCodeArray);

                                var filterTable = tangenList.FirstOrDefault(q => q.TANGEN_CD == newCode);
                                if (filterTable == null) {
                                    var newTangen = new TangenData();
                                    var newSetumon = new TangenSetumonData();

                                    // 共通項目
                                    newTangen = CreateImportTangenData(newCode, impdata, tangenData, testSetting, setting);
                                    if (newTangen != null) {
                                        // 登録するための単元情報を設定
                                        newTangenVal.Add(newTangen);

                                        // 登録するための設問情報を設定
                                        newSetumon = CreateImportSyosetumonData(newCode, impdata, setting);
                                        if (newSetumon != null) {
                                            newSetumonVal.Add(newSetumon);
                                        }

                                        // break skips the for loop's own increment, so the counter
                                        // is advanced here before leaving.
                                        orderNoCnt++;
                                        break;
                                    }
                                }
                            }
                        }

                        // Existing units of this class, subject, test kind and terms, self-made or
                        // not, are renumbered 1..N by term then ORDERNO, and the imported units
                        // continue from N + 1 in term and CSV-order sequence. With four existing
                        // units, the first imported one gets 5.
                        int orderNumber = 1;

                        // 取り込んだ情報を制約に引っかからないように新しく生成したコードでDBに登録
                        // 取り込んだ単元には1からナンバーをいれていく
                        if (newTangenVal.Count > 0) {

                            var cdList = dc.TANGEN_DAT.FindLlstByClassCd(setting.ClassCd);
                            List<TANGEN_DAT> tList = cdList.Where(q => gakkiList.Contains(q.GAKKI_CD)
                                && q.KYOKA_CD == setting.KyokaCd && q.TEST_OTHER_CD == setting.TestOtherCd).OrderBy(q => q.GAKKI_CD).ThenBy(q => q.ORDERNO).ToList();

                            // ORDERNOを再設定する
                            foreach (TANGEN_DAT tangen in tList) {
                                tangen.ORDERNO = orderNumber;
                                tangen.KAISU = orderNumber;
                                orderNumber++;
                            }

                            // Called once before the per-unit ExecuteParametrerOfUpdateOrInsert
                            // calls below, just as the question table gets its own call before its
                            // loop.
                            dc.TANGEN_DAT.SetPrepareOfUpdateOrInsertByImportCsv();

                            foreach (TangenData tangen in newTangenVal.OrderBy(o => o.GAKKI_CD).ThenBy(o => o.ORDERNO)) {
                                TANGEN_DAT t = new TANGEN_DAT();

                                t.TANGEN_CD = tangen.TANGEN_CD;
                                t.TANGEN_JYUNKYO_CD = tangen.TANGEN_JYUNKYO_CD;
                                t.TANGEN_NAME = tangen.TANGEN_NAME;
                                t.CLASS_CD = setting.ClassCd;
                                t.GAKUNEN_CD = tangen.GAKUNEN_CD;
                                t.GAKKI_CD = tangen.GAKKI_CD;
                                t.KYOKA_CD = tangen.KYOKA_CD;
                                t.JYUNKYO_CD = tangen.JYUNKYO_CD;
                                t.HAKKO_CD = tangen.HAKKO_CD;
                                t.TEST_TYPE_CD = tangen.TEST_TYPE_CD;
                                t.TEST_OTHER_CD = tangen.TEST_OTHER_CD;
                                // KAISU from the CSV order is overwritten with orderNumber further
                                // down, as is ORDERNO.
                                t.KAISU = (int)tangen.ORDERNO;
                                // 配点を設定
                                foreach (int key in tangen.HaitenList.Keys.ToList()) {
                                    t.SetHaiten(key, tangen.HaitenList[key]);
                                }
                                t.HAITEN_GOKEI = tangen.HAITEN_GOKEI;
                                t.KANTEN_BUNKATU = (byte)tangen.KANTEN_BUNKATU;
                                t.JISAKU = (byte)tangen.JISAKU;
                                t.OMOMI = (int)tangen.OMOMI;
                                t.ORDERNO = orderNumber;
                                // KANTEN_WARIATE receives the same digit string as KANTEN_ORDER,
                                // for example "31".
                                t.KANTEN_WARIATE = string.Join("", tangen.KANTEN_ORDER.Select(k => k.ToString()).ToArray());
                                t.KAISU = orderNumber;
                                t.IS_SYUKEI = (byte)BOOL_YES_NO.YES;
                                t.IS_USE = (byte)BOOL_YES_NO.YES;

                                // A failed write returns NotCorrectTangenData immediately, and the
                                // remaining units are not attempted.
                                if (!dc.TANGEN_DAT.ExecuteParametrerOfUpdateOrInsert(t)) {
                                    return ResultEnumStatus.NotCorrectTangenData;
                                }

                                orderNumber += 1;
                            }
                        }

                        // Runs even when no units were imported; newSetumonVal is then empty,
                        // because question data is only created for imported units.
                        dc.TANGEN_SYOSETUMON_DAT.SetPrepareOfUpdateOrInsertByImportCsv();

                        foreach (TangenSetumonData syomon in newSetumonVal.ToList()) {
                            // Per-kanten score totals, indexed by kanten code minus one, so codes
                            // 1 to 8 use slots 0 to 7.
                            var aryGokei = new int[8];
                            bool isMatchHaiten = true;

                            var tsd = new TANGEN_SYOSETUMON_DAT();
                            tsd.CLASS_CD = syomon.CLASS_CD;
                            tsd.TANGEN_CD = syomon.TANGEN_CD;
                            tsd.KYOKA_CD = syomon.KYOKA_CD;
                            tsd.SYOSETUMON_DATA = syomon.SYOSETUMON_DATA;
                            try {
                                // Each entry is "kanten:score"; for example, "3:5,3:10,1:20" gives
                                // aryGokei[2] = 15 and aryGokei[0] = 20.
                                foreach (string val in syomon.SYOSETUMON_DATA.Split(',').ToArray()) {
                                    var table = val.Split(':').ToArray();

                                    int idx = int.Parse(table[0]) - 1;
                                    int kaitentbl = int.Parse(table[1]);
                                    aryGokei[idx] = aryGokei[idx] + kaitentbl;
                                }

                                // 国語だったら分割している観点も足し込んでおく
                                if (syomon.KYOKA_CD == Constants.KyokaCdJapanese) {
                                    // For Japanese, the combined kanten are given the sums of
                                    // their split parts before the comparison below.
                                    aryGokei[Constants.KantenCdKnowledgeAndSkill - 1] = aryGokei[Constants.KantenCdWord - 1] + aryGokei[Constants.KantenCdKanji - 1];
                                    aryGokei[Constants.KantenCdThinking - 1] = aryGokei[Constants.KantenCdTalk - 1] + aryGokei[Constants.KantenCdWrite - 1] + aryGokei[Constants.KantenCdRead - 1];
                                }

                                // Totals are compared with the imported unit that has the same
                                // code, and any kanten whose unit score is empty is not checked.
                                // With HaitenList[3] = 15 and HaitenList[1] = 20, the example
                                // above matches and the question data is written; a unit score of
                                // 16 for kanten 3 would skip it.
                                var col = newTangenVal.FirstOrDefault(q => q.TANGEN_CD == syomon.TANGEN_CD);
                                if (col != null) {
                                    for (int i = 1; i <= Constants.KantenCount; i++) {
                                        var kaitencol = col.HaitenList[i].ToString().ToNullOrString(false);

                                        // 単元の配点と設問の配点合計が一致しない場合は設問情報を登録しない
                                        if (!string.IsNullOrEmpty(kaitencol) && aryGokei[i - 1] != int.Parse(kaitencol)) {
                                            isMatchHaiten = false;
                                            break;
                                        }
                                    }
                                }
                            } catch (Exception ex) {
                                LoggerWrap.Warning(ex.Message, ex.StackTrace);
                            }

                            // A mismatch only skips this question record, while a failed write
                            // returns NotCorrectTangenSyosetumon.
                            if (isMatchHaiten && !dc.TANGEN_SYOSETUMON_DAT.ExecuteParametrerOfUpdateOrInsert(tsd)) {
                                return ResultEnumStatus.NotCorrectTangenSyosetumon;
                            }
                        }
                    }
                }
            }
            catch (Exception ex) {
                LoggerWrap.Error(ex.Message, ex.StackTrace);
                throw new ApplicationException("自作単元の読み込み処理に失敗しました。", ex);
            }

            return ResultEnumStatus.ProcessingSuccess;
        }

        /// <summary>
        /// True when any unit has JISAKU set to YES; an exception, such as the one thrown for a
        /// null list, is logged as a warning and reported as false.
        /// </summary>
        public bool IsJisakuTangenData(List<TangenData> tangenData)
        {
            bool result = false;

            try {
                result = tangenData.Count(q => q.JISAKU == (byte)BOOL_YES_NO.YES) > 0;
            }
            catch (Exception ex) {
                LoggerWrap.Warning(ex.Message, ex.StackTrace);
            }

            return result;
        }

        #endregion

        #region - Private -

        /// <summary>
        /// 差し障りのあるコードが見つからないかチェックする
        /// </summary>
        /// <param name="impdata"></param>
        /// <returns></returns>
        private bool IsValidImportData(string[] impdata)
        {
            // KantenCodes checks the kanten of the question triplets and KantenCodes8 the kanten
            // of the three unit pairs; both accept the exact strings "1" to "8".
            const string KantenCodes = "1,2,3,4,5,6,7,8";
            const string KantenCodes8 = "1,2,3,4,5,6,7,8";

            bool result = true;

            // A row with fewer than TangenDataLength (9) fields fails at once.
            if (impdata.Length < IMPORTCOLUMS.TangenDataLength) return false;

            // 学期チェック
            if (!new[] { "1", "2", "3", "4", "5" }.Contains(impdata[IMPORTCOLUMS.GakkiCols])) return false;

            // 教科コード
            if (!new[] { "1", "2", "3", "4", "5", "6", "7", "8", "9", "10", "11", "12" }.Contains(impdata[IMPORTCOLUMS.KyokaCols])) return false;

            // 単元順行
            if (!impdata[IMPORTCOLUMS.OrderCols].IsNumeric()) return false;

            // 単元名
            if (impdata[IMPORTCOLUMS.TangenNameCols].Length > 255) return false;

            // 観点1~3
            for (int i = 0; i < 6; i += 2) {
                // The first pair at fields 4/5 is required; the pairs at 6/7 and 8/9 may be left
                // out only when both of their fields are empty.
                if (i > 0 && impdata[IMPORTCOLUMS.KantenCols + i] == string.Empty && impdata[IMPORTCOLUMS.HaitenCols + i] == string.Empty) continue;

                // 観点
                var kantenCode = KantenCodes8.Split(',');
                // The kanten must equal one of the listed strings exactly, so " 3" or "03" fails.
                if (!kantenCode.Contains(impdata[IMPORTCOLUMS.KantenCols + i])) return false;

                // 配点
                if (!impdata[IMPORTCOLUMS.HaitenCols + i].IsNumeric() || 0 > impdata[IMPORTCOLUMS.HaitenCols + i].Length || impdata[IMPORTCOLUMS.HaitenCols + i].Length > 999) return false;
            }

            // 問題番号（任意）~配点（任意）
            if (impdata.Length > IMPORTCOLUMS.TangenDataLength) {
                // Question triplets run from field 10 in steps of three: question number, score,
                // kanten. The first triplet is always checked, and later ones are skipped when all
                // three fields are empty, since i > GakkiCols + 10 means i > 10.
                for (int i = 10; i < impdata.Length; i += 3) {
                    if (i > IMPORTCOLUMS.GakkiCols + 10 && impdata[i] == string.Empty
                        && impdata[i + 1] == string.Empty && impdata[i + 2] == string.Empty)
                        continue;

                    // 配点
                    if (!impdata[i + 1].IsNumeric()
                        || 0 > impdata[i + 1].Length || impdata[i + 1].Length > 999)
                        return false;

                    // 観点
                    var syosetumonCode = KantenCodes.Split(',');
                    // The third field of each triplet must be a kanten code; the question number
                    // itself is not checked.
                    if (!syosetumonCode.Contains(impdata[i + 2])) return false;
                }
            }

            // result keeps its initial true; every failing check returns false directly.
            return result;
        }

        /// <summary>
        /// 現在の学年の現在のクラスで教科を操作可能かどうかのフラグ判定
        /// </summary>
        /// <param name="gakunenCd">学年コード</param>
        /// <param name="kyokaCd">教科コード</param>
        /// <returns></returns>
        public bool IsHandleKyoka(int gakunenCd, int kyokaCd)
        {
            // Looks up the grade/subject pair in GetKyokaEachOfGakunen; a missing pair counts as
            // not handled, as does any IsEnabled value other than YES.
            KyokaData record = GetKyokaEachOfGakunen().FirstOrDefault(x => x.GAKUNEN_CD == gakunenCd && x.KYOKA_CD == kyokaCd);
            return (record != null && record.IsEnabled == (int)BOOL_YES_NO.YES);
        }

        /// <summary>
        /// CSVから取得した情報を設定
        /// </summary>
        /// <param name="tangenCd">単元コード</param>
        /// <param name="impdata">CSVのデータ</param>
        /// <param name="tangenData">単元情報</param>
        /// <param name="testSetting">テスト情報</param>
        /// <param name="setting">設定情報</param>
        /// <returns></returns>
        private TangenData CreateImportTangenData(string tangenCd, string[] impdata, List<TangenData> tangenData,
                        TestSettingData testSetting, CurrentSettingValues setting)
        {
            // 単元用のデータレイヤに値をセットする
            TangenData newTangen = new TangenData();

            // The code passed in has the GetJisakuTangenCode layout, and several fields below are
            // cut out of it.
            newTangen.TANGEN_CD = tangenCd;
            // Characters 1–5 (subject, JYUNKYO_CD, grade) plus "99"; the code "J030540799122"
            // gives "0305499".
            newTangen.TANGEN_JYUNKYO_CD = tangenCd.Substring(1, 5) + "99";
            // The two-character sequence backslash-n in the CSV name becomes a real line feed.
            newTangen.TANGEN_NAME = impdata[IMPORTCOLUMS.TangenNameCols].Replace("\\n", "\n");
            newTangen.GAKUNEN_CD = setting.GakunenCd;
            newTangen.GAKKI_CD = Convert.ToInt32(impdata[IMPORTCOLUMS.GakkiCols]);
            newTangen.KYOKA_CD = setting.KyokaCd;
            // JYUNKYO_CD is taken from characters 3–4, so "05" gives 5 in the example, and
            // TEST_TYPE_CD from characters 10–11, so "12" gives 12.
            newTangen.JYUNKYO_CD = Convert.ToInt32(tangenCd.Substring(3, 2));
            newTangen.HAKKO_CD = 99;
            newTangen.TEST_TYPE_CD = Convert.ToInt32(tangenCd.Substring(10, 2));
            newTangen.TEST_OTHER_CD = (int)TEST_OTHER_TYPE.NORMAL;
            // KAISU and ORDERNO take the CSV order here; SetImportTangenData replaces both with
            // its renumbered value when it writes the unit.
            newTangen.KAISU = Convert.ToInt32(impdata[IMPORTCOLUMS.OrderCols]);

            var KantenCodeArray = "";
            int haitenGokei = 0;

            // 観点・配点取得
            for (int i = 0; i < 6; i += 2) {
                // A pair with either field empty is skipped; otherwise its kanten code is appended
                // to the order string, so kanten 3 then 1 give KANTEN_ORDER "31".
                if (impdata[IMPORTCOLUMS.KantenCols + i] != string.Empty
                    && impdata[IMPORTCOLUMS.HaitenCols + i] != string.Empty) {

                    int kanten = int.Parse(impdata[IMPORTCOLUMS.KantenCols + i]);
                    int haiten = int.Parse(impdata[IMPORTCOLUMS.HaitenCols + i]);

                    KantenCodeArray += impdata[IMPORTCOLUMS.KantenCols + i];
                    haitenGokei += haiten;

                    // Only Japanese units are marked as split; CalcBunkatuIdTotal returns the
                    // TangenData used from then on, and the score is stored into that returned
                    // object.
                    if (setting.KyokaCd.Equals(Constants.KyokaCdJapanese)) {
                        // 分割＋通知表にセットされる作成した単元の分割ＩＤ総合得点を設定
                        newTangen.KANTEN_BUNKATU = (byte)BOOL_YES_NO.YES;

                        List<KantenData> kantenMstData = GetKantenMaster();
                        newTangen = KantenIdHelper.CalcBunkatuIdTotal(newTangen, setting.KyokaCd, kanten, haiten, kantenMstData);

                    } else {
                        // other
                        newTangen.KANTEN_BUNKATU = (byte)BOOL_YES_NO.NO;
                    }

                    newTangen.HaitenList[kanten] = haiten;
                }
            }

            // The total is the sum of the pair scores that were read, for example 20 + 30 = 50.
            newTangen.HAITEN_GOKEI = haitenGokei;
            // Imported units get a weight of 100 and are flagged as self-made, in use and counted.
            newTangen.OMOMI = 100;
            newTangen.JISAKU = (byte)BOOL_YES_NO.YES;
            newTangen.IS_USE = (byte)BOOL_YES_NO.YES;
            newTangen.IS_SYUKEI = (byte)BOOL_YES_NO.YES;
            newTangen.ORDERNO = Convert.ToInt32(impdata[IMPORTCOLUMS.OrderCols]);

            newTangen.KANTEN_ORDER = KantenCodeArray;
            
            return newTangen;
        }
        
        /// <summary>
        /// Field indexes of a CSV unit row. The pairs are read at KantenCols/HaitenCols plus 0, 2
        /// and 4, that is, fields 4/5, 6/7 and 8/9, and question triplets begin at field 10.
        /// </summary>
        private struct IMPORTCOLUMS
        {
            /// <summary>
            /// Minimum field count accepted by IsValidImportData; rows longer than this are also
            /// searched for question triplets.
            /// </summary>
            public const int TangenDataLength = 9;

            public const int GakkiCols = 0;
            public const int KyokaCols = 1;
            public const int OrderCols = 2;
            public const int TangenNameCols = 3;
            public const int KantenCols = 4;
            public const int HaitenCols = 5;
        }

        /// <summary>
        /// テスト設定画面 設問情報のインポートデータを基に、設問情報を作成する。
        /// </summary>
        /// <param name="tangenCd"></param>
        /// <param name="impdata"></param>
        /// <param name="setting"></param>
        /// <returns></returns>
        private TangenSetumonData CreateImportSyosetumonData(string tangenCd, string[] impdata, CurrentSettingValues setting)
        {
            // Stays null when the row has no usable question data or an exception is caught, and
            // the caller then adds no record.
            TangenSetumonData newSetumon = null;
            
            try {
                // 設問配点
                if (impdata.Length > IMPORTCOLUMS.TangenDataLength) {
                    var KantenCodes = new List<string>() { "1", "2", "3", "4", "5", "6", "7", "8" };

                    // カンマで分けて格納する
                    var setumonList = new List<string>();
                    // Reads the triplets from field 10, ignoring the question number at i.
                    // setumonCd takes field i + 1, which validation treats as the score, and
                    // setumonHaiten takes field i + 2, the kanten code; spaces are removed from
                    // both.
                    for (int i = 10; i < impdata.Length; i = i + 3) {
                        var setumonCd = impdata[i + 1].Replace(" ", null);
                        var setumonHaiten = impdata[i + 2].Replace(" ", null);

                        // 問題番号と配点は必ずセットで運用するため、AND条件
                        if (!string.IsNullOrEmpty(setumonCd) && !string.IsNullOrEmpty(setumonHaiten)) {
                            // 指定されたコード以外があったら終了
                            if (!KantenCodes.Contains(setumonHaiten)) {
                                // A kanten outside "1" to "8" stops the reading, and the triplets
                                // already collected are kept.
                                break;
                            }

                            // Stored as "kanten:score", the form that SetImportTangenData and
                            // GetExportTangenData split on ':'; the fields "", "5", "3" become
                            // "3:5".
                            var syomonValue = string.Format("{0}:{1}", setumonHaiten, setumonCd);
                            setumonList.Add(syomonValue);
                        }
                    }

                    if (setumonList.Count > 0) {
                        newSetumon = new TangenSetumonData();

                        newSetumon.TANGEN_CD = tangenCd;
                        newSetumon.CLASS_CD = setting.ClassCd;
                        newSetumon.KYOKA_CD = setting.KyokaCd;
                        // Entries are joined with commas, for example "3:5,1:10".
                        newSetumon.SYOSETUMON_DATA = string.Join(",", setumonList.ToArray());
                    }
                }

            }
            catch (Exception ex) {
                LoggerWrap.Warning(ex.Message, ex.StackTrace);
            }

            return newSetumon;
        }

        #endregion
    }
}
