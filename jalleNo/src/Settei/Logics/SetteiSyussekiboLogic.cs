/*
 * Builds the column layouts and DataTables for a monthly grid that has one sign cell per JidoData
 * row per day, plus monthly totals per row and counters per day. It also writes the result through
 * ShukeiDataContext. SetScaleOfGrid has to run before the AddDataColumn builders, because every
 * size and font they use is read from gridScaleData. Data flows from GetSyussekiboDataTable into
 * the grid, through UpdataDataTable and CreateSyussekiDataGridForPrint for the totals, and into
 * SetSyussekiboData for storage. Sign text and numeric codes are translated through a dictionary
 * from GetInputSignTableData. Weekends and a computed holiday calendar decide the day-off flags in
 * the CHECKBOX_ columns.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using System.Xml.Linq;
using jalleNo.Common.Logics;
using zaltaZo.Common.Misc;
using zaltaZo.Common.Utils;
using zaltaZo.Data.Constants;
using zaltaZo.Data.Entities;
using zaltaZo.Data.Enums;
using zaltaZo.Data.Models;
using zaltaZo.Settei.Logics;

namespace jalleNo.Settei.Logics
{
    /// <summary>
    /// Inherits gridScaleData from BaseLogic, since it is not declared here. Column names are the
    /// link between the layout builders and the DataTables. CHECKBOX_n, SYUSSEKI_VALUE_n, the
    /// TOTAL_ names and their TOTAL_*_n per-day forms must be spelled the same in
    /// AddDataColumnRight, AddDataColumnRightB, GetSyussekiboDataTable, the Updata methods and
    /// SetSyussekiboData. Every method that takes currentMonth expects a value from 1 to 12,
    /// because the date helpers throw ArgumentOutOfRangeException for anything else.
    /// </summary>
    internal class SetteiSyussekiboLogic : BaseLogic, ISetteiSyussekiboLogic
    {
        /// <summary>
        /// Index i holds the label for DayOfWeek value i, so index 0 is Sunday. The builders walk
        /// this list cyclically, starting from the weekday of the 1st of the month.
        /// </summary>
        private List<string> dayOfWeekList = new List<string> { "日", "月", "火", "水", "木", "金", "土" };
        private List<int> syussekiStatusList = new List<int> { 0, 1, 2, 3, 4, 5, 6 };
        /// <summary>
        /// defaultCols and defaultLineRows are read only by GetDefaultSettingData, which hands them
        /// out as DefaultCols and DefaultLineRows.
        /// </summary>
        protected int defaultCols = 68;
        private int defaultLineRows = 5;
        /// <summary>
        /// Parsed once per instance from Constants.CURRENT_NENDO, so int.Parse throws
        /// FormatException at construction if that text is not an integer. Every date in this class
        /// is built from this year: months from April on use it directly, and earlier months mostly
        /// use the following year.
        /// </summary>
        private int currentYear = int.Parse(Constants.CURRENT_NENDO);

        /// <summary>
        /// スケールの設定
        /// </summary>
        /// <param name="setting"></param>
        public override void SetScaleOfGrid(CurrentSettingValues setting)
        {
            // Replaces gridScaleData as a whole. The builders pick up the new sizes only on their
            // next call, because the Size and float values are copied into each
            // AddGridColumnSetting when it is created. NARROW_HEIGHT, the dummy sizes and
            // FONT_SIZE_CAPTION_SMALL are the same in both modes. The other sizes switch between
            // two fixed values.
            gridScaleData = new GridScaleData();
            // DUMMY_WIDTH of 1 is the preferred label width of HEAD_HOLIDAY and HEAD_DATE, both of
            // which span two columns in AddDataColumnLeft.
            gridScaleData.DUMMY_WIDTH = gridScaleData.DUMMY_HEIGHT = 1;
            // Large font mode widens SYUSSEKIBANGO_WIDTH from 30 to 45. Every day column, total
            // column and remarks width on the right side is sized from this value, so the right
            // grid widens with it.
            gridScaleData.SYUSSEKIBANGO_WIDTH = setting.AppRecodeData.IsLargeFontMode ? 45 : 30;
            gridScaleData.JIDO_NAME_WIDTH = setting.AppRecodeData.IsLargeFontMode ? 180 : 120;
            gridScaleData.DEFAULT_WIDTH = setting.AppRecodeData.IsLargeFontMode ? 45 : 32;
            gridScaleData.DEFAULT_HEIGHT = setting.AppRecodeData.IsLargeFontMode ? 30 : 25;
            gridScaleData.NARROW_HEIGHT = 21;
            gridScaleData.FONT_SIZE_JIDO_NAME = setting.AppRecodeData.IsLargeFontMode ? 14f : 9f;
            gridScaleData.FONT_SIZE_SYUKKETU_BANGO = setting.AppRecodeData.IsLargeFontMode ? 14f : 9f;
            gridScaleData.FONT_SIZE_CAPTION = setting.AppRecodeData.IsLargeFontMode ? 14f : 9f;
            gridScaleData.FONT_SIZE_CAPTION_SMALL = 8f;
            gridScaleData.FONT_SIZE_SCORE = setting.AppRecodeData.IsLargeFontMode ? 14f : 9f;
        }

        /// <summary>
        /// 個人設定情報の取得メソッド
        /// </summary>
        /// <returns></returns>
        public DefaultCustomSettingData GetDefaultSettingData()
        {
            // Builds a new object on each call, so a caller can change the result without touching
            // the fields.
            DefaultCustomSettingData defaultCustomSettingValues = new DefaultCustomSettingData()
            {
                DefaultLineRows = defaultLineRows,
                DefaultCols = defaultCols,
            };

            return defaultCustomSettingValues;
        }

        /// <summary>
        /// 左側のグリッドのカラム作成
        /// </summary>
        /// <returns>左側のグリッドのデータソース</returns>
        public List<AddGridColumnSetting> AddDataColumnLeft()
        {
            // Builds two header rows first: HEAD_HOLIDAY at row 0 and HEAD_DATE at row 1, each
            // spanning columns 0 and 1. Below them come the number and name columns, with captions
            // at row 2 and read-only cells at row 3. After that, every JidoData property except
            // the two shown ones becomes a hidden InnerFlg column. As a result, each JidoData
            // property has a column of the same name in the list.
            List<AddGridColumnSetting> addGridColumnSetting = new List<AddGridColumnSetting>();

            //見出し「休日」
            int columnIndex = 0;
            int rowIndex = 0;
            addGridColumnSetting.Add(
                new AddGridColumnSetting
                {
                    ColumnName = "HEAD_HOLIDAY",
                    HeaderCaption = "休日",
                    OriginXY = new int[] {columnIndex, rowIndex},
                    SpanXY = new int[] {2, 1},
                    PreferredLabelSizeWH = new Size(gridScaleData.DUMMY_WIDTH, gridScaleData.DEFAULT_HEIGHT),
                    LabelPosition = InfragisticsLabelPosition.Top,
                    HeaderTextHAlign = InfragisticsHAlign.Center,
                    TextHAlign = InfragisticsHAlign.Center,
                    HeaderBackColor = Color.LightCyan,
                    HeaderFontSize = gridScaleData.FONT_SIZE_CAPTION
                });

            //見出し「日付」
            rowIndex++;
            addGridColumnSetting.Add(
                new AddGridColumnSetting
                {
                    ColumnName = "HEAD_DATE",
                    HeaderCaption = "日付",
                    OriginXY = new int[] {columnIndex, rowIndex},
                    SpanXY = new int[] {2, 1},
                    PreferredLabelSizeWH = new Size(gridScaleData.DUMMY_WIDTH, gridScaleData.DEFAULT_HEIGHT),
                    PreferredCellSizeWH = new Size(gridScaleData.DUMMY_WIDTH, gridScaleData.DEFAULT_HEIGHT),
                    LabelPosition = InfragisticsLabelPosition.Top,
                    HeaderTextHAlign = InfragisticsHAlign.Center,
                    TextHAlign = InfragisticsHAlign.Center,
                    HeaderBackColor = Color.LightCyan,
                    HeaderFontSize = gridScaleData.FONT_SIZE_CAPTION
                });

            //見出し「出席番号」
            rowIndex++;
            // Origin rows are written as the literals 2 and 3 instead of being taken from
            // rowIndex, which is also 2 at this point after two increments. Moving this block
            // therefore means changing these literals as well.
            addGridColumnSetting.Add(
                new AddGridColumnSetting
                {
                    ColumnName = "HEAD_SYUSSEKI_BANGO",
                    HeaderCaption = "番号",
                    OriginXY = new int[] {columnIndex, 2},
                    SpanXY = new int[] {1, 1},
                    PreferredLabelSizeWH = new Size(gridScaleData.SYUSSEKIBANGO_WIDTH, gridScaleData.DEFAULT_HEIGHT),
                    LabelPosition = InfragisticsLabelPosition.Top,
                    HeaderTextHAlign = InfragisticsHAlign.Center,
                    HeaderFontSize = gridScaleData.FONT_SIZE_CAPTION
                });
            // The SYUSSEKI_BANGO and JIDO_NAME cells are read-only with a LightYellow background.
            // The same column names appear in the first table from GetSyussekiboDataTable.
            addGridColumnSetting.Add(
                new AddGridColumnSetting
                {
                    ColumnName = "SYUSSEKI_BANGO",
                    HeaderCaption = "番号",
                    OriginXY = new int[] {columnIndex, 3},
                    SpanXY = new int[] {1, 1},
                    PreferredCellSizeWH = new Size(gridScaleData.SYUSSEKIBANGO_WIDTH, gridScaleData.DEFAULT_HEIGHT),
                    LabelPosition = InfragisticsLabelPosition.Left,
                    TextHAlign = InfragisticsHAlign.Center,
                    IsReadOnly = true,
                    BackColor = Color.LightYellow,
                    CellFontSize = gridScaleData.FONT_SIZE_SYUKKETU_BANGO
                });

            // 追加列の作成
            columnIndex++;
            // columnIndex is now 1, so the name column sits right of the number column. Its width
            // is JIDO_NAME_WIDTH, which is 120 or 180 depending on IsLargeFontMode.
            addGridColumnSetting.Add(
                new AddGridColumnSetting
                {
                    ColumnName = "HEAD_JIDO_NAME",
                    HeaderCaption = "名前／曜日",
                    OriginXY = new int[] {columnIndex, 2},
                    SpanXY = new int[] {1, 1},
                    PreferredLabelSizeWH = new Size(gridScaleData.JIDO_NAME_WIDTH, gridScaleData.DEFAULT_HEIGHT),
                    LabelPosition = InfragisticsLabelPosition.Top,
                    HeaderTextHAlign = InfragisticsHAlign.Center,
                    HeaderFontSize = gridScaleData.FONT_SIZE_CAPTION
                });
            addGridColumnSetting.Add(
                new AddGridColumnSetting
                {
                    ColumnName = "JIDO_NAME",
                    OriginXY = new int[] {columnIndex, 3},
                    SpanXY = new int[] {1, 1},
                    PreferredCellSizeWH = new Size(gridScaleData.JIDO_NAME_WIDTH, gridScaleData.DEFAULT_HEIGHT),
                    LabelPosition = InfragisticsLabelPosition.Left,
                    IsReadOnly = true,
                    BackColor = Color.LightYellow,
                    CellFontSize = gridScaleData.FONT_SIZE_JIDO_NAME
                });

            // These two properties already have visible columns above. Adding them again in the
            // loop below would put duplicate column names in the list.
            string[] filterItem = {"JIDO_NAME", "SYUSSEKI_BANGO"};

            //DBのカラム数 ※取込項目が増えても対応
            Type type = typeof(JidoData);
            // Reflection keeps the hidden columns in step with JidoData, so a property added to
            // that type gets a column here without editing this method. GetProperties returns only
            // public properties, and its order is not guaranteed, so nothing should depend on
            // where these entries end up.
            PropertyInfo[] properties = type.GetProperties();

            foreach (var p in properties)
            {
                if (!filterItem.Contains(p.Name))
                {
                    addGridColumnSetting.Add(
                        new AddGridColumnSetting
                        {
                            ColumnName = p.Name,
                            HeaderCaption = string.Empty,
                            InnerFlg = true
                        });
                }
            }

            return addGridColumnSetting;
        }

        /// <summary>
        /// 左側のグリッドのデータの取得
        /// </summary>
        /// <returns>左側のグリッドのデータソース</returns>
        public List<AddGridColumnSetting> AddDataColumnLeftB(int currentMonth)
        {
            // Builds the label side of the footer grid. FOOTER_TOTAL sits in column 0, spans eight
            // rows and uses vertical text. Seven single-row captions fill column 1 from row 1 to
            // row 7. The captions come in the same order as the seven counters that
            // AddDataColumnRightB creates for each day.
            List<AddGridColumnSetting> addGridColumnSetting = new List<AddGridColumnSetting>();

            // 名称　：集計
            // 位置　：Ａ１～Ａ８
            // サイズ：幅1列／高さ8列
            // 説明　：縦ラベルを表示　※ヘッダテキスト縦書きでなく、一つのセルを使って表示
            int columnIndex = 0;
            int rowIndex = 0;
            int numberOfDays = GetNumberOfDays(currentMonth);
            int count = dayOfWeekList.Count;
            int dayOfWeekCount = GetDayOfWeekStartNumber(currentMonth);

            // 【0-0】集計
            addGridColumnSetting.Add(
                new AddGridColumnSetting
                {
                    ColumnName = "FOOTER_TOTAL",
                    HeaderCaption = "集計",
                    OriginXY = new int[] {columnIndex, rowIndex},
                    SpanXY = new int[] {1, 8},
                    PreferredLabelSizeWH = new Size(gridScaleData.SYUSSEKIBANGO_WIDTH, gridScaleData.DEFAULT_HEIGHT),
                    LabelPosition = InfragisticsLabelPosition.Top,
                    TextOrientation = InfragisticsTextOrientationInfo.Vertical,
                    HeaderTextHAlign = InfragisticsHAlign.Center,
                    TextHAlign = InfragisticsHAlign.Center,
                    HeaderBackColor = Color.LightCyan,
                    HeaderFontSize = gridScaleData.FONT_SIZE_CAPTION_SMALL
                });

            // 列移動 & 行移動
            columnIndex++;
            // Both indices move together, so the captions start one column right of FOOTER_TOTAL
            // and one row below its top.
            rowIndex++;

            // 【0-0】出席 ※見出しテキスト縦書き
            addGridColumnSetting.Add(
                new AddGridColumnSetting
                {
                    ColumnName = "FOOTER_SYUSSEKI",
                    HeaderCaption = "出席",
                    OriginXY = new int[] {columnIndex, rowIndex},
                    SpanXY = new int[] {1, 1},
                    PreferredLabelSizeWH = new Size(gridScaleData.JIDO_NAME_WIDTH, gridScaleData.DEFAULT_HEIGHT),
                    LabelPosition = InfragisticsLabelPosition.Top,
                    HeaderTextHAlign = InfragisticsHAlign.Center,
                    HeaderBackColor = Color.LightCyan,
                    HeaderFontSize = gridScaleData.FONT_SIZE_CAPTION_SMALL
                });

            // 【1-0】出席停止 ※見出しテキスト縦書き
            rowIndex++;
            addGridColumnSetting.Add(
                new AddGridColumnSetting
                {
                    ColumnName = "FOOTER_SYUSSEKI_SUSPENSION",
                    HeaderCaption = "出席停止",
                    OriginXY = new int[] {columnIndex, rowIndex},
                    SpanXY = new int[] {1, 1},
                    PreferredLabelSizeWH = new Size(gridScaleData.JIDO_NAME_WIDTH, gridScaleData.DEFAULT_HEIGHT),
                    LabelPosition = InfragisticsLabelPosition.Top,
                    HeaderTextHAlign = InfragisticsHAlign.Center,
                    HeaderBackColor = Color.LightCyan,
                    HeaderFontSize = gridScaleData.FONT_SIZE_CAPTION_SMALL
                });

            // 【2-0】忌引き ※見出しテキスト縦書き
            rowIndex++;
            addGridColumnSetting.Add(
                new AddGridColumnSetting
                {
                    ColumnName = "FOOTER_KIBIKI",
                    HeaderCaption = "忌引き",
                    OriginXY = new int[] {columnIndex, rowIndex},
                    SpanXY = new int[] {1, 1},
                    PreferredLabelSizeWH = new Size(gridScaleData.JIDO_NAME_WIDTH, gridScaleData.DEFAULT_HEIGHT),
                    LabelPosition = InfragisticsLabelPosition.Top,
                    HeaderTextHAlign = InfragisticsHAlign.Center,
                    HeaderBackColor = Color.LightCyan,
                    HeaderFontSize = gridScaleData.FONT_SIZE_CAPTION_SMALL
                });

            // 【3-0】病欠 ※見出しテキスト縦書き
            rowIndex++;
            addGridColumnSetting.Add(
                new AddGridColumnSetting
                {
                    ColumnName = "FOOTER_SICKNESS",
                    HeaderCaption = "病欠",
                    OriginXY = new int[] {columnIndex, rowIndex},
                    SpanXY = new int[] {1, 1},
                    PreferredLabelSizeWH = new Size(gridScaleData.JIDO_NAME_WIDTH, gridScaleData.DEFAULT_HEIGHT),
                    LabelPosition = InfragisticsLabelPosition.Top,
                    HeaderTextHAlign = InfragisticsHAlign.Center,
                    HeaderBackColor = Color.LightCyan,
                    HeaderFontSize = gridScaleData.FONT_SIZE_CAPTION_SMALL
                });

            // 【4-0】事故欠 ※見出しテキスト縦書き
            rowIndex++;
            addGridColumnSetting.Add(
                new AddGridColumnSetting
                {
                    ColumnName = "FOOTER_TROUBLE_ABSENCE",
                    HeaderCaption = "事故欠",
                    OriginXY = new int[] {columnIndex, rowIndex},
                    SpanXY = new int[] {1, 1},
                    PreferredLabelSizeWH = new Size(gridScaleData.JIDO_NAME_WIDTH, gridScaleData.DEFAULT_HEIGHT),
                    LabelPosition = InfragisticsLabelPosition.Top,
                    HeaderTextHAlign = InfragisticsHAlign.Center,
                    HeaderBackColor = Color.LightCyan,
                    HeaderFontSize = gridScaleData.FONT_SIZE_CAPTION_SMALL
                });

            // 【5-0】遅刻 ※見出しテキスト縦書き
            rowIndex++;
            addGridColumnSetting.Add(
                new AddGridColumnSetting
                {
                    ColumnName = "FOOTER_DELAY",
                    HeaderCaption = "遅刻",
                    OriginXY = new int[] {columnIndex, rowIndex},
                    SpanXY = new int[] {1, 1},
                    PreferredLabelSizeWH = new Size(gridScaleData.JIDO_NAME_WIDTH, gridScaleData.DEFAULT_HEIGHT),
                    LabelPosition = InfragisticsLabelPosition.Top,
                    HeaderTextHAlign = InfragisticsHAlign.Center,
                    HeaderBackColor = Color.LightCyan,
                    HeaderFontSize = gridScaleData.FONT_SIZE_CAPTION_SMALL
                });

            // 【6-0】早退 ※見出しテキスト縦書き
            rowIndex++;
            addGridColumnSetting.Add(
                new AddGridColumnSetting
                {
                    ColumnName = "FOOTER_LEAVE_EARLY",
                    HeaderCaption = "早退",
                    OriginXY = new int[] {columnIndex, rowIndex},
                    SpanXY = new int[] {1, 1},
                    PreferredLabelSizeWH = new Size(gridScaleData.JIDO_NAME_WIDTH, gridScaleData.DEFAULT_HEIGHT),
                    LabelPosition = InfragisticsLabelPosition.Top,
                    HeaderTextHAlign = InfragisticsHAlign.Center,
                    HeaderBackColor = Color.LightCyan,
                    HeaderFontSize = gridScaleData.FONT_SIZE_CAPTION_SMALL
                });

            // 列移動
            columnIndex++;

            return addGridColumnSetting;
        }

        /// <summary>
        /// 右側のグリッドのカラム作成
        /// </summary>
        /// <returns>右側のグリッドのデータソース</returns>
        public List<AddGridColumnSetting> AddDataColumnRight(int currentMonth)
        {
            List<AddGridColumnSetting> addGridColumnSetting = new List<AddGridColumnSetting>();
            // The holiday dictionary is rebuilt on every call. It covers only April of currentYear
            // through March of currentYear + 1.
            SortedDictionary<DateTime, Holiday> holidayList = createHolidaytList();

            // Each day takes one grid column holding four stacked entries: a checkbox header, the
            // date number, the weekday and the value cell. At the end of each day, rowIndex is
            // reset to 0 and columnIndex moves one column right, so a 30-day month uses columns 0
            // to 29.
            int columnIndex = 0;
            int rowIndex = 0;
            // i advances in step with j, so the date caption always equals the n in that day's
            // column names.
            int i = 1;
            int numberOfDays = GetNumberOfDays(currentMonth);
            int count = dayOfWeekList.Count;
            int dayOfWeekCount = GetDayOfWeekStartNumber(currentMonth);

            // 各日付の曜日表示
            for (var j = 1; j <= numberOfDays; j++)
            {
                // A weekend or holiday gets Moccasin on both its header and its value cell. Other
                // days get LightCyan headers and white cells. The colour is fixed when the columns
                // are built, so changing a CHECKBOX_n value later does not recolour the column
                // here.
                var flg = judgeHoliday(currentMonth, j, holidayList);
                var headerColor = !flg ? Color.LightCyan : Color.Moccasin;
                var cellColor = !flg ? Color.White : Color.Moccasin;

                // Named to match the int column CHECKBOX_n in GetSyussekiboDataTable, where 1
                // marks a day off. UpdataDataTable and UpdataDictionary treat any nonzero value as
                // a day off. CreateSyussekiDataGridForPrint reacts only to 1.
                addGridColumnSetting.Add(
                    new AddGridColumnSetting
                    {
                        ColumnName = "CHECKBOX_" + j.ToString(),
                        HeaderCheckBoxVisibility = InfragisticsHeaderCheckBoxVisibility.Always,
                        HeaderCheckBoxSynchronization = InfragisticsHeaderCheckBoxSynchronization.Band,
                        HeaderCaption = "", //休日
                        OriginXY = new int[] {columnIndex, rowIndex},
                        SpanXY = new int[] {1, 1},
                        PreferredLabelSizeWH = new Size(gridScaleData.SYUSSEKIBANGO_WIDTH, gridScaleData.DEFAULT_HEIGHT),
                        LabelPosition = InfragisticsLabelPosition.Top,
                        HeaderTextHAlign = InfragisticsHAlign.Center,
                        TextHAlign = InfragisticsHAlign.Center,
                        HeaderBackColor = headerColor,
                        HeaderFontSize = gridScaleData.FONT_SIZE_CAPTION
                    });

                // 二項目へ移動
                rowIndex++;

                addGridColumnSetting.Add(
                    new AddGridColumnSetting
                    {
                        ColumnName = "HEAD_DATE_VALUE_" + j.ToString(),
                        HeaderCaption = i.ToString(),
                        OriginXY = new int[] {columnIndex, rowIndex},
                        SpanXY = new int[] {1, 1},
                        PreferredLabelSizeWH = new Size(gridScaleData.SYUSSEKIBANGO_WIDTH, gridScaleData.DEFAULT_HEIGHT),
                        LabelPosition = InfragisticsLabelPosition.Top,
                        HeaderTextHAlign = InfragisticsHAlign.Center,
                        TextHAlign = InfragisticsHAlign.Center,
                        HeaderBackColor = headerColor,
                        HeaderFontSize = gridScaleData.FONT_SIZE_CAPTION
                    });

                // 三項目へ移動
                rowIndex++;

                // dayOfWeekCount starts at the weekday of the 1st and advances after each day,
                // wrapping from 6 back to 0. For a month whose 1st is a Friday (index 5), days 1,
                // 2 and 3 take the labels at indices 5, 6 and 0.
                addGridColumnSetting.Add(
                    new AddGridColumnSetting
                    {
                        ColumnName = "HEAD_DAY_" + j.ToString(),
                        HeaderCaption = dayOfWeekList[dayOfWeekCount],
                        OriginXY = new int[] {columnIndex, rowIndex},
                        SpanXY = new int[] {1, 1},
                        PreferredLabelSizeWH = new Size(gridScaleData.SYUSSEKIBANGO_WIDTH, gridScaleData.DEFAULT_HEIGHT),
                        LabelPosition = InfragisticsLabelPosition.Top,
                        HeaderTextHAlign = InfragisticsHAlign.Center,
                        TextHAlign = InfragisticsHAlign.Center,
                        HeaderBackColor = headerColor,
                        HeaderFontSize = gridScaleData.FONT_SIZE_CAPTION
                    });

                // 四項目へ移動
                rowIndex++;

                // Every value cell on this side uses origin row 2, while the header labels sit in
                // rows 0 to 2. The same pairing is repeated for each total column below. Unlike
                // the total cells, these cells are editable, and they use a fixed font name with
                // the score font size.
                addGridColumnSetting.Add(
                    new AddGridColumnSetting()
                    {
                        ColumnName = "SYUSSEKI_VALUE_" + j.ToString(),
                        HeaderCaption = string.Empty,
                        OriginXY = new int[] {columnIndex, 2},
                        SpanXY = new int[] {1, 1},
                        PreferredCellSizeWH = new Size(gridScaleData.SYUSSEKIBANGO_WIDTH, gridScaleData.DEFAULT_HEIGHT),
                        LabelPosition = InfragisticsLabelPosition.Left,
                        TextHAlign = InfragisticsHAlign.Center,
                        TextVAlign = InfragisticsVAlign.Middle,
                        BackColor = cellColor,
                        CellFontName = "ＭＳ ゴシック",
                        CellFontSize = gridScaleData.FONT_SIZE_SCORE
                    });

                // 次の列へ移動
                columnIndex++;

                // カウントアップ
                i++;

                // 曜日表示
                if (dayOfWeekCount >= (count - 1))
                {
                    dayOfWeekCount = 0;
                }
                else
                {
                    dayOfWeekCount = dayOfWeekCount + 1;
                }

                // 初期化
                rowIndex = 0;
            }

            // 初期化
            rowIndex = 0;
            // The summary block starts in the column after the last day, for example column 30 in
            // a 30-day month. HEAD_TOTAL spans eight columns because exactly eight total columns
            // follow: SYUSSEKI_SUSPENSION, KIBIKI, MUST_SYUSSEKI, SICKNESS, TROUBLE_ABSENCE,
            // SYUSSEKI, DELAY and LEAVE_EARLY.
            addGridColumnSetting.Add(
                new AddGridColumnSetting()
                {
                    ColumnName = "HEAD_TOTAL",
                    HeaderCaption = "合計",
                    OriginXY = new int[] {columnIndex, rowIndex},
                    SpanXY = new int[] {8, 1},
                    PreferredLabelSizeWH = new Size(gridScaleData.SYUSSEKIBANGO_WIDTH, gridScaleData.DEFAULT_HEIGHT),
                    LabelPosition = InfragisticsLabelPosition.Top,
                    HeaderTextHAlign = InfragisticsHAlign.Center,
                    HeaderTextVAlign = InfragisticsVAlign.Middle,
                    HeaderBackColor = Color.LightCyan,
                    HeaderFontSize = gridScaleData.FONT_SIZE_CAPTION_SMALL
                });

            // 二項目へ移動   
            rowIndex++;

            // 【0-0】 出席停止 ※見出しテキスト縦書き
            addGridColumnSetting.Add(
                new AddGridColumnSetting
                {
                    ColumnName = "HEAD_TOTAL_SYUSSEKI_SUSPENSION",
                    HeaderCaption = "出席停止",
                    OriginXY = new int[] {columnIndex, rowIndex},
                    SpanXY = new int[] {1, 2},
                    PreferredLabelSizeWH = new Size(gridScaleData.SYUSSEKIBANGO_WIDTH, gridScaleData.DEFAULT_HEIGHT),
                    LabelPosition = InfragisticsLabelPosition.Top,
                    HeaderTextHAlign = InfragisticsHAlign.Center,
                    HeaderTextVAlign = InfragisticsVAlign.Middle,
                    TextOrientation = InfragisticsTextOrientationInfo.Vertical,
                    HeaderBackColor = Color.LightCyan,
                    HeaderFontSize = gridScaleData.FONT_SIZE_CAPTION_SMALL
                });

            // Each total column is a header spanning rows 1 and 2 plus a read-only cell. The cell
            // values are written by UpdataDataTable from the daily signs, not typed by the user.
            addGridColumnSetting.Add(
                new AddGridColumnSetting()
                {
                    ColumnName = "TOTAL_SYUSSEKI_SUSPENSION",
                    HeaderCaption = string.Empty,
                    OriginXY = new int[] {columnIndex, 2},
                    SpanXY = new int[] {1, 1},
                    PreferredCellSizeWH = new Size(gridScaleData.SYUSSEKIBANGO_WIDTH, gridScaleData.DEFAULT_HEIGHT),
                    LabelPosition = InfragisticsLabelPosition.Left,
                    TextOrientation = InfragisticsTextOrientationInfo.Horizontal,
                    TextHAlign = InfragisticsHAlign.Center,
                    TextVAlign = InfragisticsVAlign.Middle,
                    BackColor = Color.LightCyan,
                    CellFontName = "ＭＳ ゴシック",
                    IsReadOnly = true,
                    CellFontSize = gridScaleData.FONT_SIZE_SCORE
                });

            // 列移動
            columnIndex++;

            // 【1-0】 忌引き ※見出しテキスト縦書き
            addGridColumnSetting.Add(
                new AddGridColumnSetting()
                {
                    ColumnName = "HEAD_TOTAL_KIBIKI",
                    HeaderCaption = "忌引き",
                    OriginXY = new int[] {columnIndex, rowIndex},
                    SpanXY = new int[] {1, 2},
                    PreferredLabelSizeWH = new Size(gridScaleData.SYUSSEKIBANGO_WIDTH, gridScaleData.DEFAULT_HEIGHT),
                    LabelPosition = InfragisticsLabelPosition.Top,
                    HeaderTextHAlign = InfragisticsHAlign.Center,
                    HeaderTextVAlign = InfragisticsVAlign.Middle,
                    TextOrientation = InfragisticsTextOrientationInfo.Vertical,
                    HeaderBackColor = Color.LightCyan,
                    HeaderFontSize = gridScaleData.FONT_SIZE_CAPTION_SMALL
                });

            addGridColumnSetting.Add(
                new AddGridColumnSetting
                {
                    ColumnName = "TOTAL_KIBIKI",
                    HeaderCaption = string.Empty,
                    OriginXY = new int[] {columnIndex, 2},
                    SpanXY = new int[] {1, 1},
                    PreferredCellSizeWH = new Size(gridScaleData.SYUSSEKIBANGO_WIDTH, gridScaleData.DEFAULT_HEIGHT),
                    LabelPosition = InfragisticsLabelPosition.Left,
                    TextOrientation = InfragisticsTextOrientationInfo.Horizontal,
                    TextHAlign = InfragisticsHAlign.Center,
                    TextVAlign = InfragisticsVAlign.Middle,
                    BackColor = Color.LightCyan,
                    CellFontName = "ＭＳ ゴシック",
                    IsReadOnly = true,
                    CellFontSize = gridScaleData.FONT_SIZE_SCORE
                });

            // 列移動
            columnIndex++;

            // 【2-0】 要出席数 ※見出しテキスト縦書き
            addGridColumnSetting.Add(
                new AddGridColumnSetting()
                {
                    ColumnName = "HEAD_MUST_SYUSSEKI",
                    HeaderCaption = "要出席数",
                    OriginXY = new int[] {columnIndex, rowIndex},
                    SpanXY = new int[] {1, 2},
                    PreferredLabelSizeWH = new Size(gridScaleData.SYUSSEKIBANGO_WIDTH, gridScaleData.DEFAULT_HEIGHT),
                    LabelPosition = InfragisticsLabelPosition.Top,
                    HeaderTextHAlign = InfragisticsHAlign.Center,
                    HeaderTextVAlign = InfragisticsVAlign.Middle,
                    TextOrientation = InfragisticsTextOrientationInfo.Vertical,
                    HeaderBackColor = Color.LightCyan,
                    HeaderFontSize = gridScaleData.FONT_SIZE_CAPTION_SMALL
                });

            addGridColumnSetting.Add(
                new AddGridColumnSetting
                {
                    ColumnName = "MUST_SYUSSEKI",
                    HeaderCaption = string.Empty,
                    OriginXY = new int[] {columnIndex, 2},
                    SpanXY = new int[] {1, 1},
                    PreferredCellSizeWH = new Size(gridScaleData.SYUSSEKIBANGO_WIDTH, gridScaleData.DEFAULT_HEIGHT),
                    LabelPosition = InfragisticsLabelPosition.Left,
                    TextOrientation = InfragisticsTextOrientationInfo.Horizontal,
                    TextHAlign = InfragisticsHAlign.Center,
                    TextVAlign = InfragisticsVAlign.Middle,
                    BackColor = Color.LightCyan,
                    CellFontName = "ＭＳ ゴシック",
                    IsReadOnly = true,
                    CellFontSize = gridScaleData.FONT_SIZE_SCORE
                });

            // 列移動
            columnIndex++;

            // 【3-0】 欠席
            addGridColumnSetting.Add(
                new AddGridColumnSetting()
                {
                    ColumnName = "HEAD_TOTAL_ABSENCE",
                    HeaderCaption = "欠席",
                    OriginXY = new int[] {columnIndex, rowIndex},
                    SpanXY = new int[] {2, 1},
                    PreferredLabelSizeWH = new Size(gridScaleData.SYUSSEKIBANGO_WIDTH, gridScaleData.DEFAULT_HEIGHT),
                    LabelPosition = InfragisticsLabelPosition.Top,
                    HeaderTextHAlign = InfragisticsHAlign.Center,
                    HeaderTextVAlign = InfragisticsVAlign.Middle,
                    TextOrientation = InfragisticsTextOrientationInfo.Horizontal,
                    HeaderBackColor = Color.LightCyan,
                    HeaderFontSize = gridScaleData.FONT_SIZE_CAPTION_SMALL
                });

            //　【3-1】 病欠
            addGridColumnSetting.Add(
                new AddGridColumnSetting()
                {
                    ColumnName = "HEAD_TOTAL_SICKNESS",
                    HeaderCaption = "病欠",
                    OriginXY = new int[] {columnIndex, rowIndex + 1},
                    SpanXY = new int[] {1, 1},
                    PreferredLabelSizeWH = new Size(gridScaleData.SYUSSEKIBANGO_WIDTH, gridScaleData.DEFAULT_HEIGHT),
                    LabelPosition = InfragisticsLabelPosition.Top,
                    HeaderTextHAlign = InfragisticsHAlign.Center,
                    HeaderTextVAlign = InfragisticsVAlign.Middle,
                    TextOrientation = InfragisticsTextOrientationInfo.Horizontal,
                    HeaderBackColor = Color.LightCyan,
                    HeaderFontSize = gridScaleData.FONT_SIZE_CAPTION_SMALL
                });

            // columnIndex was not advanced after HEAD_TOTAL_ABSENCE, so that header spans this
            // column and the next. HEAD_TOTAL_SICKNESS and HEAD_TOTAL_TROUBLE_ABSENCE therefore
            // sit one row lower, at rowIndex + 1, under it.
            addGridColumnSetting.Add(
                new AddGridColumnSetting
                {
                    ColumnName = "TOTAL_SICKNESS",
                    HeaderCaption = string.Empty,
                    OriginXY = new int[] {columnIndex, 2},
                    SpanXY = new int[] {1, 1},
                    PreferredCellSizeWH = new Size(gridScaleData.SYUSSEKIBANGO_WIDTH, gridScaleData.DEFAULT_HEIGHT),
                    LabelPosition = InfragisticsLabelPosition.Left,
                    TextOrientation = InfragisticsTextOrientationInfo.Horizontal,
                    TextHAlign = InfragisticsHAlign.Center,
                    TextVAlign = InfragisticsVAlign.Middle,
                    BackColor = Color.LightCyan,
                    CellFontName = "ＭＳ ゴシック",
                    IsReadOnly = true,
                    CellFontSize = gridScaleData.FONT_SIZE_SCORE
                });

            // 列移動
            columnIndex++;

            // 　【3-2】 事欠
            addGridColumnSetting.Add(
                new AddGridColumnSetting()
                {
                    ColumnName = "HEAD_TOTAL_TROUBLE_ABSENCE",
                    HeaderCaption = "事欠",
                    OriginXY = new int[] {columnIndex, rowIndex + 1},
                    SpanXY = new int[] {1, 1},
                    PreferredLabelSizeWH = new Size(gridScaleData.SYUSSEKIBANGO_WIDTH, gridScaleData.DEFAULT_HEIGHT),
                    LabelPosition = InfragisticsLabelPosition.Top,
                    HeaderTextHAlign = InfragisticsHAlign.Center,
                    HeaderTextVAlign = InfragisticsVAlign.Middle,
                    TextOrientation = InfragisticsTextOrientationInfo.Horizontal,
                    HeaderBackColor = Color.LightCyan,
                    HeaderFontSize = gridScaleData.FONT_SIZE_CAPTION_SMALL
                });

            addGridColumnSetting.Add(
                new AddGridColumnSetting
                {
                    ColumnName = "TOTAL_TROUBLE_ABSENCE",
                    HeaderCaption = string.Empty,
                    OriginXY = new int[] {columnIndex, 2},
                    SpanXY = new int[] {1, 1},
                    PreferredCellSizeWH = new Size(gridScaleData.SYUSSEKIBANGO_WIDTH, gridScaleData.DEFAULT_HEIGHT),
                    LabelPosition = InfragisticsLabelPosition.Left,
                    TextOrientation = InfragisticsTextOrientationInfo.Horizontal,
                    TextHAlign = InfragisticsHAlign.Center,
                    TextVAlign = InfragisticsVAlign.Middle,
                    BackColor = Color.LightCyan,
                    CellFontName = "ＭＳ ゴシック",
                    IsReadOnly = true,
                    CellFontSize = gridScaleData.FONT_SIZE_SCORE
                });

            // 列移動
            columnIndex++;

            // 　【右_1_3_1】 出席日数 ※見出しテキスト縦書き
            addGridColumnSetting.Add(
                new AddGridColumnSetting()
                {
                    ColumnName = "HEAD_TOTAL_SYUSSEKI",
                    HeaderCaption = "出席日数",
                    OriginXY = new int[] {columnIndex, rowIndex},
                    SpanXY = new int[] {1, 2},
                    PreferredLabelSizeWH = new Size(gridScaleData.SYUSSEKIBANGO_WIDTH, gridScaleData.DEFAULT_HEIGHT),
                    LabelPosition = InfragisticsLabelPosition.Top,
                    HeaderTextHAlign = InfragisticsHAlign.Center,
                    HeaderTextVAlign = InfragisticsVAlign.Middle,
                    TextOrientation = InfragisticsTextOrientationInfo.Vertical,
                    HeaderBackColor = Color.LightCyan,
                    HeaderFontSize = gridScaleData.FONT_SIZE_CAPTION_SMALL
                });

            addGridColumnSetting.Add(
                new AddGridColumnSetting
                {
                    ColumnName = "TOTAL_SYUSSEKI",
                    HeaderCaption = string.Empty,
                    OriginXY = new int[] {columnIndex, 2},
                    SpanXY = new int[] {1, 1},
                    PreferredCellSizeWH = new Size(gridScaleData.SYUSSEKIBANGO_WIDTH, gridScaleData.DEFAULT_HEIGHT),
                    LabelPosition = InfragisticsLabelPosition.Left,
                    TextOrientation = InfragisticsTextOrientationInfo.Horizontal,
                    TextHAlign = InfragisticsHAlign.Center,
                    TextVAlign = InfragisticsVAlign.Middle,
                    BackColor = Color.LightCyan,
                    CellFontName = "ＭＳ ゴシック",
                    IsReadOnly = true,
                    CellFontSize = gridScaleData.FONT_SIZE_SCORE
                });

            // 列移動
            columnIndex++;

            // 　【右_1_3_2】 遅刻 ※見出しテキスト縦書き
            addGridColumnSetting.Add(
                new AddGridColumnSetting()
                {
                    ColumnName = "HEAD_TOTAL_DELAY",
                    HeaderCaption = "遅刻",
                    OriginXY = new int[] {columnIndex, rowIndex},
                    SpanXY = new int[] {1, 2},
                    PreferredLabelSizeWH = new Size(gridScaleData.SYUSSEKIBANGO_WIDTH, gridScaleData.DEFAULT_HEIGHT),
                    LabelPosition = InfragisticsLabelPosition.Top,
                    HeaderTextHAlign = InfragisticsHAlign.Center,
                    HeaderTextVAlign = InfragisticsVAlign.Middle,
                    TextOrientation = InfragisticsTextOrientationInfo.Vertical,
                    HeaderBackColor = Color.LightCyan,
                    HeaderFontSize = gridScaleData.FONT_SIZE_CAPTION_SMALL
                });

            addGridColumnSetting.Add(
                new AddGridColumnSetting
                {
                    ColumnName = "TOTAL_DELAY",
                    HeaderCaption = string.Empty,
                    OriginXY = new int[] {columnIndex, 2},
                    SpanXY = new int[] {1, 1},
                    PreferredCellSizeWH = new Size(gridScaleData.SYUSSEKIBANGO_WIDTH, gridScaleData.DEFAULT_HEIGHT),
                    LabelPosition = InfragisticsLabelPosition.Left,
                    TextOrientation = InfragisticsTextOrientationInfo.Horizontal,
                    TextHAlign = InfragisticsHAlign.Center,
                    TextVAlign = InfragisticsVAlign.Middle,
                    BackColor = Color.LightCyan,
                    CellFontName = "ＭＳ ゴシック",
                    IsReadOnly = true,
                    CellFontSize = gridScaleData.FONT_SIZE_SCORE
                });

            // 列移動
            columnIndex++;

            // 　【右_1_3_3】  早退 ※見出しテキスト縦書き
            addGridColumnSetting.Add(
                new AddGridColumnSetting()
                {
                    ColumnName = "HEAD_TOTAL_LEAVE_EARLY",
                    HeaderCaption = "早退",
                    OriginXY = new int[] {columnIndex, rowIndex},
                    SpanXY = new int[] {1, 2},
                    PreferredLabelSizeWH = new Size(gridScaleData.SYUSSEKIBANGO_WIDTH, gridScaleData.DEFAULT_HEIGHT),
                    LabelPosition = InfragisticsLabelPosition.Top,
                    HeaderTextHAlign = InfragisticsHAlign.Center,
                    HeaderTextVAlign = InfragisticsVAlign.Middle,
                    TextOrientation = InfragisticsTextOrientationInfo.Vertical,
                    HeaderBackColor = Color.LightCyan,
                    HeaderFontSize = gridScaleData.FONT_SIZE_CAPTION_SMALL
                });

            addGridColumnSetting.Add(
                new AddGridColumnSetting
                {
                    ColumnName = "TOTAL_LEAVE_EARLY",
                    HeaderCaption = string.Empty,
                    OriginXY = new int[] {columnIndex, 2},
                    SpanXY = new int[] {1, 1},
                    PreferredCellSizeWH = new Size(gridScaleData.SYUSSEKIBANGO_WIDTH, gridScaleData.DEFAULT_HEIGHT),
                    LabelPosition = InfragisticsLabelPosition.Left,
                    TextOrientation = InfragisticsTextOrientationInfo.Horizontal,
                    TextHAlign = InfragisticsHAlign.Center,
                    TextVAlign = InfragisticsVAlign.Middle,
                    BackColor = Color.LightCyan,
                    CellFontName = "ＭＳ ゴシック",
                    IsReadOnly = true,
                    CellFontSize = gridScaleData.FONT_SIZE_SCORE
                });

            // After the eight total columns, columnIndex is numberOfDays + 8, which is where the
            // remarks block begins. rowIndex is reset because the remarks header starts at the top
            // row.
            columnIndex++;

            // 備考
            rowIndex = 0;
            // HEAD_REMARKS covers eight columns and all three header rows. Its label width is
            // eight day widths, the same width DUMMY_REMARKS has in AddDataColumnRightB.
            addGridColumnSetting.Add(
                new AddGridColumnSetting
                {
                    ColumnName = "HEAD_REMARKS",
                    HeaderCaption = "備考",
                    OriginXY = new int[] {columnIndex, rowIndex},
                    SpanXY = new int[] {8, 3},
                    PreferredLabelSizeWH = new Size(gridScaleData.SYUSSEKIBANGO_WIDTH * 8, gridScaleData.DEFAULT_HEIGHT),
                    LabelPosition = InfragisticsLabelPosition.Top,
                    HeaderTextHAlign = InfragisticsHAlign.Center,
                    HeaderTextVAlign = InfragisticsVAlign.Middle,
                    TextOrientation = InfragisticsTextOrientationInfo.Horizontal,
                    HeaderBackColor = Color.LightCyan,
                    HeaderFontSize = gridScaleData.FONT_SIZE_CAPTION_SMALL
                });

            // REMARKS is the only editable text column besides the day values, and it requests
            // ImeMode.On. SetSyussekiboData saves its value as BIKOU.
            addGridColumnSetting.Add(
                new AddGridColumnSetting()
                {
                    ColumnName = "REMARKS",
                    HeaderCaption = string.Empty,
                    OriginXY = new int[] {columnIndex, 2},
                    SpanXY = new int[] {8, 1},
                    PreferredCellSizeWH = new Size(gridScaleData.SYUSSEKIBANGO_WIDTH * 8, gridScaleData.DEFAULT_HEIGHT),
                    LabelPosition = InfragisticsLabelPosition.Left,
                    TextOrientation = InfragisticsTextOrientationInfo.Horizontal,
                    TextHAlign = InfragisticsHAlign.Left,
                    BackColor = Color.White,
                    CellFontName = "ＭＳ ゴシック",
                    ImeMode = ImeMode.On,
                    CellFontSize = gridScaleData.FONT_SIZE_SCORE
                });

            // INNER
            addGridColumnSetting.Add(
                new AddGridColumnSetting
                {
                    ColumnName = "JIDO_CD",
                    HeaderCaption = string.Empty,
                    InnerFlg = true
                });

            // These hidden InnerFlg columns carry fields of the first table from
            // GetSyussekiboDataTable. JIDO_CD identifies the row when SetSyussekiboData saves it.
            // TOTAL_JUGYOUNISSU is written by UpdataDataTable and read back when saving.
            addGridColumnSetting.Add(
                new AddGridColumnSetting
                {
                    ColumnName = "JIDO_NAME",
                    HeaderCaption = string.Empty,
                    InnerFlg = true
                });

            addGridColumnSetting.Add(
                new AddGridColumnSetting
                {
                    ColumnName = "SYUSSEKI_BANGO",
                    HeaderCaption = string.Empty,
                    InnerFlg = true
                });

            addGridColumnSetting.Add(
                new AddGridColumnSetting
                {
                    ColumnName = "TOTAL_JUGYOUNISSU",
                    HeaderCaption = string.Empty,
                    InnerFlg = true
                });

            return addGridColumnSetting;
        }

        /// <summary>
        /// 右側のグリッドのカラム作成
        /// </summary>
        /// <returns>右側のグリッドのデータソース</returns>
        public List<AddGridColumnSetting> AddDataColumnRightB(int currentMonth, List<SyussekiboPrintData> printData)
        {
            // Adds one column per printData item, so the column count follows the list and not the
            // calendar. Each column stacks seven header labels in rows 0 to 6, captioned with that
            // item's counts, right-aligned, and coloured Moccasin when IS_HOLIDAY is nonzero.
            // Eight dummy columns and a wide DUMMY_REMARKS follow, so the total width matches the
            // summary and remarks block built by AddDataColumnRight.
            List<AddGridColumnSetting> addGridColumnSetting = new List<AddGridColumnSetting>();

            //位置
            int columnIndex = 0;
            int rowIndex = 0;
            int numberOfDays = GetNumberOfDays(currentMonth);

            //必要なカラム数が経過日数だけではないので
            foreach (SyussekiboPrintData item in printData)
            {
                // Column names come from item.DAY, so each DAY in printData must be distinct to
                // keep the names unique.
                var headerColor = item.IS_HOLIDAY == 0 ? Color.LightCyan : Color.Moccasin;

                // 【0-0】 出席
                addGridColumnSetting.Add(
                    new AddGridColumnSetting
                    {
                        ColumnName = "TOTAL_SYUSSEKI_" + item.DAY.ToString(),
                        HeaderCaption = item.SHUSEKI.ToString(),
                        OriginXY = new int[] {columnIndex, rowIndex},
                        SpanXY = new int[] {1, 1},
                        PreferredLabelSizeWH = new Size(gridScaleData.SYUSSEKIBANGO_WIDTH, gridScaleData.DEFAULT_HEIGHT),
                        LabelPosition = InfragisticsLabelPosition.Top,
                        HeaderTextHAlign = InfragisticsHAlign.Right,
                        HeaderBackColor = headerColor,
                        HeaderFontSize = gridScaleData.FONT_SIZE_CAPTION
                    });

                // 【1-0】 出席停止
                rowIndex++;
                addGridColumnSetting.Add(
                    new AddGridColumnSetting()
                    {
                        ColumnName = "TOTAL_SYUSSEKI_SUSPENSION_" + item.DAY.ToString(),
                        HeaderCaption = item.SHUSEKI_TEISHI.ToString(),
                        OriginXY = new int[] {columnIndex, rowIndex},
                        SpanXY = new int[] {1, 1},
                        PreferredLabelSizeWH = new Size(gridScaleData.SYUSSEKIBANGO_WIDTH, gridScaleData.DEFAULT_HEIGHT),
                        LabelPosition = InfragisticsLabelPosition.Top,
                        HeaderTextHAlign = InfragisticsHAlign.Right,
                        HeaderBackColor = headerColor,
                        HeaderFontSize = gridScaleData.FONT_SIZE_CAPTION
                    });

                // 【2-0】 忌引き
                rowIndex++;
                addGridColumnSetting.Add(
                    new AddGridColumnSetting()
                    {
                        ColumnName = "TOTAL_KIBIKI_" + item.DAY.ToString(),
                        HeaderCaption = item.KIBIKI.ToString(),
                        OriginXY = new int[] {columnIndex, rowIndex},
                        SpanXY = new int[] {1, 1},
                        PreferredLabelSizeWH = new Size(gridScaleData.SYUSSEKIBANGO_WIDTH, gridScaleData.DEFAULT_HEIGHT),
                        LabelPosition = InfragisticsLabelPosition.Top,
                        HeaderTextHAlign = InfragisticsHAlign.Right,
                        HeaderBackColor = headerColor,
                        HeaderFontSize = gridScaleData.FONT_SIZE_CAPTION
                    });

                // 【3-0】 病欠
                rowIndex++;
                addGridColumnSetting.Add(
                    new AddGridColumnSetting()
                    {
                        ColumnName = "TOTAL_SICKNESS_" + item.DAY.ToString(),
                        HeaderCaption = item.BYOUKETSU.ToString(),
                        OriginXY = new int[] {columnIndex, rowIndex},
                        SpanXY = new int[] {1, 1},
                        PreferredLabelSizeWH = new Size(gridScaleData.SYUSSEKIBANGO_WIDTH, gridScaleData.DEFAULT_HEIGHT),
                        LabelPosition = InfragisticsLabelPosition.Top,
                        HeaderTextHAlign = InfragisticsHAlign.Right,
                        HeaderBackColor = headerColor,
                        HeaderFontSize = gridScaleData.FONT_SIZE_CAPTION
                    });

                // 【4-0】 事故欠
                rowIndex++;
                addGridColumnSetting.Add(
                    new AddGridColumnSetting()
                    {
                        ColumnName = "TOTAL_TROUBLE_ABSENCE_" + item.DAY.ToString(),
                        HeaderCaption = item.JIKOKETSU.ToString(),
                        OriginXY = new int[] {columnIndex, rowIndex},
                        SpanXY = new int[] {1, 1},
                        PreferredLabelSizeWH = new Size(gridScaleData.SYUSSEKIBANGO_WIDTH, gridScaleData.DEFAULT_HEIGHT),
                        LabelPosition = InfragisticsLabelPosition.Top,
                        HeaderTextHAlign = InfragisticsHAlign.Right,
                        HeaderBackColor = headerColor,
                        HeaderFontSize = gridScaleData.FONT_SIZE_CAPTION
                    });

                // 【5-0】 遅刻
                rowIndex++;
                addGridColumnSetting.Add(
                    new AddGridColumnSetting()
                    {
                        ColumnName = "TOTAL_DELAY_" + item.DAY.ToString(),
                        HeaderCaption = item.TIKOKU.ToString(),
                        OriginXY = new int[] {columnIndex, rowIndex},
                        SpanXY = new int[] {1, 1},
                        PreferredLabelSizeWH = new Size(gridScaleData.SYUSSEKIBANGO_WIDTH, gridScaleData.DEFAULT_HEIGHT),
                        LabelPosition = InfragisticsLabelPosition.Top,
                        HeaderTextHAlign = InfragisticsHAlign.Right,
                        HeaderBackColor = headerColor,
                        HeaderFontSize = gridScaleData.FONT_SIZE_CAPTION
                    });

                // 【6-0】 早退
                rowIndex++;
                addGridColumnSetting.Add(
                    new AddGridColumnSetting()
                    {
                        ColumnName = "TOTAL_LEAVE_EARLY_" + item.DAY.ToString(),
                        HeaderCaption = item.SOUTAI.ToString(),
                        OriginXY = new int[] {columnIndex, rowIndex},
                        SpanXY = new int[] {1, 1},
                        PreferredLabelSizeWH = new Size(gridScaleData.SYUSSEKIBANGO_WIDTH, gridScaleData.DEFAULT_HEIGHT),
                        LabelPosition = InfragisticsLabelPosition.Top,
                        HeaderTextHAlign = InfragisticsHAlign.Right,
                        HeaderBackColor = headerColor,
                        HeaderFontSize = gridScaleData.FONT_SIZE_CAPTION
                    });

                columnIndex++;
                // rowIndex goes back to 0 so that the next item, and the dummy columns after the
                // loop, start at the top row.
                rowIndex = 0;
            }

            // The value 8 matches the eight total columns under HEAD_TOTAL in AddDataColumnRight.
            // Each dummy spans all eight rows at the day-column width. With 30 items, the dummies
            // occupy columns 30 to 37 and DUMMY_REMARKS is at column 38.
            int remarksWidthPanel = 8; // 備考の横幅
            for (int i = 0; i < remarksWidthPanel; i++)
            {
                // 合計の横幅
                addGridColumnSetting.Add(
                    new AddGridColumnSetting
                    {
                        ColumnName = "DUMMY_TOTAL_" + i.ToString(),
                        HeaderCaption = string.Empty,
                        OriginXY = new int[] {columnIndex, rowIndex},
                        SpanXY = new int[] {1, 8},
                        PreferredLabelSizeWH = new Size(gridScaleData.SYUSSEKIBANGO_WIDTH, gridScaleData.DEFAULT_HEIGHT),
                        LabelPosition = InfragisticsLabelPosition.Top,
                        HeaderBackColor = Color.LightCyan
                    });
                columnIndex++;
            }

            //【備考】
            //備考グリッドは結合できないのでダミーで横幅調整
            addGridColumnSetting.Add(
                new AddGridColumnSetting
                {
                    ColumnName = "DUMMY_REMARKS",
                    HeaderCaption = string.Empty,
                    OriginXY = new int[] {columnIndex, rowIndex},
                    SpanXY = new int[] {1, 8},
                    PreferredLabelSizeWH = new Size(gridScaleData.SYUSSEKIBANGO_WIDTH * 8, gridScaleData.DEFAULT_HEIGHT),
                    LabelPosition = InfragisticsLabelPosition.Top,
                    HeaderBackColor = Color.White
                });

            return addGridColumnSetting;
        }

        /// <summary>
        /// 取得した児童情報より出欠簿のデータテーブルを作成
        /// ※左側・右側の集計列を配置する場所を意識して取得しなければならない
        /// </summary>
        /// <param name="jidoData"></param>
        public List<DataTable> GetSyussekiboDataTable(List<JidoData> jidoData, List<ShusekiboData> shusekiData, List<MonthlyShusekiData> monthlyShusekiData, int currentMonth, Dictionary<int, string> inputSignTable)
        {
            // Returns two tables. Index 0 has one row per JidoData item with its daily signs,
            // day-off flags and monthly totals. Index 1 has per-day counters in TOTAL_*_n columns.
            // For a 30-day month, the first table has 3 + 2×30 + 10 = 73 columns and the second
            // has 7×30 = 210. Their names match AddDataColumnRight and AddDataColumnRightB
            // respectively.
            int numberOfDays = GetNumberOfDays(currentMonth);

            var dtValue = new List<DataTable>();

            var shusekiDataTable = new DataTable();
            var shusekiDataTableOfDay = new DataTable();
            var shusekiDataTableOfDayOfPrint = new List<SyussekiboPrintData>();

            // Consulted only for days that have no stored record, to choose the default day-off
            // flag.
            var holidayList = createHolidaytList();

            shusekiDataTable.Columns.Add("JIDO_CD", typeof(int));
            shusekiDataTable.Columns.Add("JIDO_NAME", typeof(string));
            shusekiDataTable.Columns.Add("SYUSSEKI_BANGO", typeof(string));

            // 各日付の曜日表示
            // データテーブルトの要素に出席情報を追加
            for (int i = 1; i <= numberOfDays; i++)
            {
                // Day columns are added in pairs, CHECKBOX_n and then SYUSSEKI_VALUE_n, for n from
                // 1 to the month's day count. The other methods address them only by name.
                shusekiDataTable.Columns.Add("CHECKBOX_" + i.ToString(), typeof(int));
                shusekiDataTable.Columns.Add("SYUSSEKI_VALUE_" + i.ToString(), typeof(string));

                // The per-day table holds only the seven counter columns for each day, named like
                // the entries of AddDataColumnRightB.
                shusekiDataTableOfDay.Columns.Add("TOTAL_SYUSSEKI_" + i.ToString(), typeof(int));
                shusekiDataTableOfDay.Columns.Add("TOTAL_SYUSSEKI_SUSPENSION_" + i.ToString(), typeof(int));
                shusekiDataTableOfDay.Columns.Add("TOTAL_KIBIKI_" + i.ToString(), typeof(int));
                shusekiDataTableOfDay.Columns.Add("TOTAL_SICKNESS_" + i.ToString(), typeof(int));
                shusekiDataTableOfDay.Columns.Add("TOTAL_TROUBLE_ABSENCE_" + i.ToString(), typeof(int));
                shusekiDataTableOfDay.Columns.Add("TOTAL_DELAY_" + i.ToString(), typeof(int));
                shusekiDataTableOfDay.Columns.Add("TOTAL_LEAVE_EARLY_" + i.ToString(), typeof(int));
            }

            // TOTAL_JUGYOUNISSU is hidden in the grid, but it must exist here because
            // UpdataDataTable writes it and SetSyussekiboData reads it.
            shusekiDataTable.Columns.Add("TOTAL_JUGYOUNISSU", typeof(int));
            shusekiDataTable.Columns.Add("TOTAL_SYUSSEKI_SUSPENSION", typeof(int));
            shusekiDataTable.Columns.Add("TOTAL_KIBIKI", typeof(int));
            shusekiDataTable.Columns.Add("MUST_SYUSSEKI", typeof(int));
            shusekiDataTable.Columns.Add("TOTAL_SICKNESS", typeof(int));
            shusekiDataTable.Columns.Add("TOTAL_TROUBLE_ABSENCE", typeof(int));
            shusekiDataTable.Columns.Add("TOTAL_SYUSSEKI", typeof(int));
            shusekiDataTable.Columns.Add("TOTAL_DELAY", typeof(int));
            shusekiDataTable.Columns.Add("TOTAL_LEAVE_EARLY", typeof(int));
            shusekiDataTable.Columns.Add("REMARKS", typeof(string));

            foreach (var jido in jidoData)
            {
                // FirstOrDefault takes the first monthly record matching JIDO_CD and the month.
                // When there is none, every total below becomes 0 and REMARKS becomes empty.
                var monthlyShuseki = monthlyShusekiData.FirstOrDefault(q => (q.JIDO_CD == jido.JIDO_CD) && (q.MONTH == currentMonth));

                var dr = shusekiDataTable.NewRow();
                // dr2 goes into the per-day table. Below, it receives the item's monthly totals in
                // the day-1 columns only, so every other column in that row stays DBNull.
                var dr2 = shusekiDataTableOfDay.NewRow();
                dr["JIDO_CD"] = jido.JIDO_CD;
                // A full-width space is put in front of the name. Code that compares JIDO_NAME
                // values from this table has to allow for it.
                dr["JIDO_NAME"] = "　" + jido.JIDO_NAME;
                dr["SYUSSEKI_BANGO"] = jido.SYUSSEKI_BANGO;
                for (int k = 1; k <= numberOfDays; k++)
                {

                    // This search scans the whole shusekiData list once per item per day, so its
                    // cost grows as items × days × records.
                    var syussekiJouhou = shusekiData.FirstOrDefault(q => (q.JIDO_CD == jido.JIDO_CD) && (q.DAY == k) && (q.MONTH == currentMonth));
                    // 新規で印鑑情報を挿入すると出席情報がnullで例外に落ちていたので
                    // 検証コードを挿入
                    var sig = (syussekiJouhou != null && inputSignTable != null) ? inputSignTable[syussekiJouhou.SHUSEKI_CD] : string.Empty;
                    // The sig lookup above needs SHUSEKI_CD to be a key of inputSignTable; a
                    // missing key throws KeyNotFoundException, which is not caught in this method.
                    // The day-off flag is the stored IS_HOLIDAY when a record exists. Otherwise it
                    // is judgeHoliday's result converted to 0 or 1, so a Saturday with no record
                    // gets 1.
                    dr["CHECKBOX_" + k.ToString()] = syussekiJouhou != null ? syussekiJouhou.IS_HOLIDAY : Convert.ToInt32(judgeHoliday(currentMonth, k, holidayList));

                    // Signs are shown only for days that have a stored record with IS_HOLIDAY 0.
                    // Days off and days without a record get an empty string. When
                    // inputSignTable[1] is empty, the update methods count such a blank as code 1.
                    if (syussekiJouhou != null && syussekiJouhou.IS_HOLIDAY == 0)
                    {
                        dr["SYUSSEKI_VALUE_" + k.ToString()] = sig;
                    }
                    else
                    {
                        dr["SYUSSEKI_VALUE_" + k.ToString()] = string.Empty;
                    }
                }

                // TOTAL_JUGYOUNISSU is not set here and stays DBNull. UpdataDataTable has to fill
                // it before SetSyussekiboData runs, because that method's (int) cast throws
                // InvalidCastException on DBNull.
                dr["TOTAL_SYUSSEKI_SUSPENSION"] = monthlyShuseki == null ? 0 : monthlyShuseki.SHUSEKI_TEISHI;
                dr["TOTAL_KIBIKI"] = monthlyShuseki == null ? 0 : monthlyShuseki.KIBIKI;
                dr["MUST_SYUSSEKI"] = monthlyShuseki == null ? 0 : monthlyShuseki.YOU_SHUSEKI;
                dr["TOTAL_SICKNESS"] = monthlyShuseki == null ? 0 : monthlyShuseki.BYOUKETSU;
                dr["TOTAL_TROUBLE_ABSENCE"] = monthlyShuseki == null ? 0 : monthlyShuseki.JIKOKETSU;
                dr["TOTAL_SYUSSEKI"] = monthlyShuseki == null ? 0 : monthlyShuseki.SHUSEKI;
                dr["TOTAL_DELAY"] = monthlyShuseki == null ? 0 : monthlyShuseki.TIKOKU;
                dr["TOTAL_LEAVE_EARLY"] = monthlyShuseki == null ? 0 : monthlyShuseki.SOUTAI;
                dr["REMARKS"] = monthlyShuseki == null ? string.Empty : monthlyShuseki.BIKOU.ToString();

                shusekiDataTable.Rows.Add(dr);

                // 日付ごとの集計
                dr2["TOTAL_SYUSSEKI_SUSPENSION_1"] = monthlyShuseki == null ? 0 : monthlyShuseki.SHUSEKI_TEISHI;
                dr2["TOTAL_KIBIKI_1"] = monthlyShuseki == null ? 0 : monthlyShuseki.KIBIKI;
                dr2["TOTAL_SICKNESS_1"] = monthlyShuseki == null ? 0 : monthlyShuseki.BYOUKETSU;
                dr2["TOTAL_TROUBLE_ABSENCE_1"] = monthlyShuseki == null ? 0 : monthlyShuseki.JIKOKETSU;
                dr2["TOTAL_SYUSSEKI_1"] = monthlyShuseki == null ? 0 : monthlyShuseki.SHUSEKI;
                dr2["TOTAL_DELAY_1"] = monthlyShuseki == null ? 0 : monthlyShuseki.TIKOKU;
                dr2["TOTAL_LEAVE_EARLY_1"] = monthlyShuseki == null ? 0 : monthlyShuseki.SOUTAI;


                shusekiDataTableOfDay.Rows.Add(dr2);
            }

            var keyword = new List<string>();

            keyword.Add("TOTAL_SYUSSEKI_");
            keyword.Add("TOTAL_SYUSSEKI_SUSPENSION_");
            keyword.Add("TOTAL_KIBIKI_");
            keyword.Add("TOTAL_SICKNESS_");
            keyword.Add("TOTAL_TROUBLE_ABSENCE_");
            keyword.Add("TOTAL_DELAY_");
            keyword.Add("TOTAL_LEAVE_EARLY_");

            // 時限ごとの集計を取る
            // 実績として学校行事列は存在しない可能性があるので取らないでおく
            // 1日 から n日の時までに限る
            shusekiDataTableOfDayOfPrint = CreateSyussekiDataGridForPrint(shusekiDataTable, currentMonth, inputSignTable);

            int dayCount = 1;
            // Each day from CreateSyussekiDataGridForPrint appends its own row, filling only that
            // day's seven columns. For day 5, only the TOTAL_*_5 cells of its row are set. The
            // per-day table therefore ends up with jidoData.Count rows followed by numberOfDays
            // rows, most of their cells DBNull.
            foreach (SyussekiboPrintData item in shusekiDataTableOfDayOfPrint)
            {
                DataRow dr2 = shusekiDataTableOfDay.NewRow();

                dr2["TOTAL_SYUSSEKI_SUSPENSION_" + item.DAY.ToString()] = item.SHUSEKI_TEISHI;
                dr2["TOTAL_KIBIKI_" + item.DAY.ToString()] = item.KIBIKI;
                dr2["TOTAL_SICKNESS_" + item.DAY.ToString()] = item.BYOUKETSU;
                dr2["TOTAL_TROUBLE_ABSENCE_" + item.DAY.ToString()] = item.JIKOKETSU;
                dr2["TOTAL_SYUSSEKI_" + item.DAY.ToString()] = item.SHUSEKI;
                dr2["TOTAL_DELAY_" + item.DAY.ToString()] = item.TIKOKU;
                dr2["TOTAL_LEAVE_EARLY_" + item.DAY.ToString()] = item.SOUTAI;

                shusekiDataTableOfDay.Rows.Add(dr2);
                dayCount++;
            }

            // Callers depend on the order of this list: index 0 is the main table and index 1 the
            // per-day table.
            dtValue.Add(shusekiDataTable);
            dtValue.Add(shusekiDataTableOfDay);

            return dtValue;
        }

        /// <summary>
        /// 仮の児童情報テーブル作成
        /// </summary>
        public DataTable CreatTempDataBase(int currentMonth)
        {
            // Produces a table with the same columns as the first table of GetSyussekiboDataTable,
            // plus one row. The row is created before any column exists. Each CHECKBOX_n receives
            // judgeHoliday's bool as soon as its column is added, and every other field of the row
            // is left unset.
            var shusekiDataTable = new DataTable();
            var dr = shusekiDataTable.NewRow();
            int numberOfDays = GetNumberOfDays(currentMonth);
            var holidayList = createHolidaytList();

            shusekiDataTable.Columns.Add("JIDO_CD", typeof(int));
            shusekiDataTable.Columns.Add("JIDO_NAME", typeof(string));
            shusekiDataTable.Columns.Add("SYUSSEKI_BANGO", typeof(string));

            for (var i = 1; i <= numberOfDays; i++)
            {
                shusekiDataTable.Columns.Add("CHECKBOX_" + i.ToString(), typeof(int));
                dr["CHECKBOX_" + i.ToString()] = judgeHoliday(currentMonth, i, holidayList);
                shusekiDataTable.Columns.Add("SYUSSEKI_VALUE_" + i.ToString(), typeof(string));
            }

            shusekiDataTable.Columns.Add("TOTAL_JUGYOUNISSU", typeof(int));
            shusekiDataTable.Columns.Add("TOTAL_SYUSSEKI_SUSPENSION", typeof(int));
            shusekiDataTable.Columns.Add("TOTAL_KIBIKI", typeof(int));
            shusekiDataTable.Columns.Add("MUST_SYUSSEKI", typeof(int));
            shusekiDataTable.Columns.Add("TOTAL_SICKNESS", typeof(int));
            shusekiDataTable.Columns.Add("TOTAL_TROUBLE_ABSENCE", typeof(int));
            shusekiDataTable.Columns.Add("TOTAL_SYUSSEKI", typeof(int));
            shusekiDataTable.Columns.Add("TOTAL_DELAY", typeof(int));
            shusekiDataTable.Columns.Add("TOTAL_LEAVE_EARLY", typeof(int));
            shusekiDataTable.Columns.Add("REMARKS", typeof(string));

            shusekiDataTable.Rows.Add(dr);

            return shusekiDataTable;
        }

        /// <summary>
        /// 児童情報データベースに出席情報を設定
        /// </summary>
        public bool SetSyussekiboData(ShukeiDataContext dc, DataTable dtJidoSysseki, CurrentSettingValues setting, int currentMonth, Dictionary<int, string> inputSignTable)
        {
            // Deletes the stored daily and monthly records for this month and setting.ClassCd.
            // Each table row then inserts one record per day and one monthly record. A false from
            // any delete or insert returns false at once, without handling the remaining rows. Any
            // exception is logged as a warning and also yields false.
            var rt = true;

            try
            {
                var numberOfDays = GetNumberOfDays(currentMonth);

                if (dc.JIDO_SHUSEKI_DAT.Delete(currentMonth, setting.ClassCd) == false) return false;

                if (dc.MONTHLY_JIDO_SHUSEKI_DAT.Delete(currentMonth, setting.ClassCd) == false) return false;

                // 行分のイテレーションを回して、DBに値を突っ込む
                foreach (DataRow dr in dtJidoSysseki.Rows)
                {
                    for (var i = 1; i <= numberOfDays; i++)
                    {
                        // 生徒情報の回転
                        dc.JIDO_SHUSEKI_DAT.SetPrepareOfInsert();

                        // SetPrepareOfInsert is called before every daily insert. For 25 rows in a
                        // 30-day month, that is 750 daily inserts plus 25 monthly ones.
                        var data = new JIDO_SHUSEKI_DAT();
                        data.CLASS_CD = setting.ClassCd;
                        // The (int) casts need JIDO_CD, every CHECKBOX_n and the TOTAL_ columns to
                        // hold boxed ints. DBNull in any of them throws InvalidCastException,
                        // which the catch below turns into false.
                        data.JIDO_CD = (int) dr["JIDO_CD"];
                        data.MONTH = currentMonth;
                        data.DAY = i;

                        if (dr["SYUSSEKI_VALUE_" + i.ToString()].ToString() != string.Empty)
                        {
                            // A non-empty sign is mapped back to a code by searching the values.
                            // If two codes share a sign, the first one enumerated wins. A sign
                            // that is not in the table gives the default key 0.
                            data.SHUSEKI_CD = inputSignTable.FirstOrDefault(q => q.Value == dr["SYUSSEKI_VALUE_" + i.ToString()].ToString()).Key;
                        }
                        else
                        {
                            // An empty cell is stored as code 1 when code 1's sign is the empty
                            // string, and as 0 otherwise. inputSignTable must contain key 1; if it
                            // does not, the KeyNotFoundException ends the method with false.
                            data.SHUSEKI_CD = inputSignTable[1].Equals(string.Empty) ? 1 : 0;
                        }

                        data.IS_HOLIDAY = (int) dr["CHECKBOX_" + i.ToString()];

                        if (dc.JIDO_SHUSEKI_DAT.ExecuteParametrerOfInsert(data) == false) return false;
                    }

                    // 生徒の集計を食わせる
                    dc.MONTHLY_JIDO_SHUSEKI_DAT.SetPrepareOfInsert();

                    var data2 = new MONTHLY_JIDO_SHUSEKI_DAT();
                    // The totals are saved exactly as the row holds them and are not recalculated
                    // here. UpdataDataTable has to run first if they are to match the daily signs.
                    data2.JUGYO_NISSU = (int) dr["TOTAL_JUGYOUNISSU"];
                    data2.JIDO_CD = (int) dr["JIDO_CD"];
                    data2.CLASS_CD = setting.ClassCd;
                    data2.MONTH = currentMonth;
                    data2.SHUSEKI = (int) dr["TOTAL_SYUSSEKI"];
                    data2.SHUSEKI_TEISHI = (int) dr["TOTAL_SYUSSEKI_SUSPENSION"];
                    data2.KIBIKI = (int) dr["TOTAL_KIBIKI"];
                    data2.BYOUKETSU = (int) dr["TOTAL_SICKNESS"];
                    data2.JIKOKETSU = (int) dr["TOTAL_TROUBLE_ABSENCE"];
                    data2.TIKOKU = (int) dr["TOTAL_DELAY"];
                    data2.SOUTAI = (int) dr["TOTAL_LEAVE_EARLY"];
                    data2.BIKOU = dr["REMARKS"].ToString();
                    // その月の必要出席日数
                    data2.YOU_SHUSEKI = (int) dr["MUST_SYUSSEKI"];

                    if (dc.MONTHLY_JIDO_SHUSEKI_DAT.ExecuteParametrerOfInsert(data2) == false) return false;
                }
            }
            catch (Exception e)
            {
                // Only exceptions are logged. A false returned by the context is passed on without
                // any log entry.
                LoggerWrap.Warning(e.Message, e.StackTrace);
                rt = false;
            }
            
            return rt;
        }
        
        /// <summary>
        /// 出欠簿の集計行を再度計算しなおすメソッド
        /// ※年度から計算しなおすべきか、他機能の関係で再考の余地あり
        /// </summary>
        /// <param name="shusekiData"></param>
        public List<MonthlyShusekiData> UpdataDataTable(DataTable shusekiData, DataTable monthlyShusekiData, int currentMonth, Dictionary<int, string> inputSignTable)
        {
            // Recalculates TOTAL_JUGYOUNISSU, MUST_SYUSSEKI and the other TOTAL_ columns of every
            // row in place, from its CHECKBOX_n and SYUSSEKI_VALUE_n cells. The returned list has
            // one MonthlyShusekiData per row with only MONTH set; the counts are stored in the
            // DataTable rows.
            int numberOfDays = GetNumberOfDays(currentMonth);
            var ms = new List<MonthlyShusekiData>();

            foreach (DataRow dr in shusekiData.Rows)
            {
                // totalCount starts at the month's day count and drops by one for each day whose
                // CHECKBOX_n is nonzero. It ends as the number of days not flagged off.
                int totalCount = numberOfDays;
                int shusseki = numberOfDays;
                int syussekiCount = 0;
                int suspensionCount = 0;
                int kibikiCount = 0;
                int sicknessCount = 0;
                int troubleCount = 0;
                int delayCount = 0;
                int leaveEarlyCount = 0;
                var monthShu = new MonthlyShusekiData();

                // 作成月情報
                monthShu.MONTH = currentMonth;

                for (int i = 1; i <= numberOfDays; i++)
                {
                    // CHECKBOX_n must hold an int. DBNull or another type makes this cast throw
                    // InvalidCastException.
                    if ((int) dr["CHECKBOX_" + i.ToString()] == 0)
                    {
                        // Sign text is mapped back to a code by value. A result of 0, meaning an
                        // empty or unknown sign, becomes 1 when code 1's sign is empty, so in that
                        // case blank days count as code 1.
                        var data = inputSignTable.FirstOrDefault(q => q.Value == dr["SYUSSEKI_VALUE_" + i.ToString()].ToString()).Key;

                        if (data == 0)
                            data = inputSignTable[1].Equals(string.Empty) ? 1 : 0;

                        // Codes 6 and 7 also add to TOTAL_SYUSSEKI, so a day with code 6 raises
                        // both TOTAL_DELAY and TOTAL_SYUSSEKI by one. A code outside 1 to 7 is
                        // counted nowhere but still keeps the day in totalCount.
                        switch (data)
                        {
                            case 1:
                                syussekiCount++;
                                continue;
                            case 2:
                                kibikiCount++;
                                continue;
                            case 3:
                                suspensionCount++;
                                continue;
                            case 4:
                                sicknessCount++;
                                continue;
                            case 5:
                                troubleCount++;
                                continue;
                            case 6:
                                delayCount++;
                                syussekiCount++;
                                continue;
                            case 7:
                                leaveEarlyCount++;
                                syussekiCount++;
                                continue;
                            default:
                                continue;
                        }
                    }

                    // This line is reached only for days with a nonzero CHECKBOX_n. Every switch
                    // branch above uses continue, which applies to the enclosing for loop and so
                    // skips this decrement.
                    totalCount--;
                }

                // Example: a 30-day month with 9 flagged days gives totalCount 21. With two days
                // of code 3 and one day of code 2, MUST_SYUSSEKI becomes 21 − 3 = 18.
                shusseki = totalCount - (suspensionCount + kibikiCount);

                dr["TOTAL_JUGYOUNISSU"] = totalCount;
                dr["MUST_SYUSSEKI"] = shusseki;
                dr["TOTAL_SYUSSEKI_SUSPENSION"] = suspensionCount;
                dr["TOTAL_KIBIKI"] = kibikiCount;
                dr["TOTAL_SICKNESS"] = sicknessCount;
                dr["TOTAL_TROUBLE_ABSENCE"] = troubleCount;
                dr["TOTAL_SYUSSEKI"] = syussekiCount;
                dr["TOTAL_DELAY"] = delayCount;
                dr["TOTAL_LEAVE_EARLY"] = leaveEarlyCount;

                ms.Add(monthShu);
            }

            return ms;
        }

        /// <summary>
        /// Rewrites every day's sign in place when the sign table changes. Each old sign becomes
        /// its code through oldSignTable, and then new text through inputSignTable. Days with a
        /// nonzero CHECKBOX_n are blanked. The same DataTable instance is returned.
        /// </summary>
        public DataTable UpdataDictionary(DataTable shusekiData, int currentMonth, Dictionary<int, string> inputSignTable, Dictionary<int, string> oldSignTable)
        {
            int numberOfDays = GetNumberOfDays(currentMonth);

            foreach (DataRow dr in shusekiData.Rows)
            {
                for (var i = 1; i <= numberOfDays; i++)
                {
                    // Empty or unknown old signs become code 1 when oldSignTable[1] is empty, and
                    // 0 otherwise. Both tables therefore need key 1 and every code that can come
                    // out of this step.
                    var data = oldSignTable.FirstOrDefault(q => q.Value == dr["SYUSSEKI_VALUE_" + i.ToString()].ToString()).Key;

                    if (data == 0)
                        data = oldSignTable[1].Equals(string.Empty) ? 1 : 0;
                    
                    // This lookup also runs for day-off cells, so a code missing from
                    // inputSignTable throws KeyNotFoundException even where the result is
                    // discarded. Tables from GetInputSignTableData always start with key 0 mapped
                    // to the empty string, so code 0 resolves.
                    var signKeyValue = inputSignTable[data];

                    if ((int) dr["CHECKBOX_" + i.ToString()] == 0)
                    {
                        dr["SYUSSEKI_VALUE_" + i.ToString()] = signKeyValue;
                    }
                    else
                    {
                        dr["SYUSSEKI_VALUE_" + i.ToString()] = string.Empty;
                    }
                }
            }

            return shusekiData;
        }

        /// <summary>
        /// 日付ごとの出欠集計
        /// </summary>
        /// <param name="shusekiDataOfDay"></param>
        /// <param name="shusekiData"></param>
        /// <param name="currentMonth"></param>
        /// <param name="inputSignTable"></param>
        /// <returns></returns>
        public List<SyussekiboPrintData> UpdataDataTableOfDay(DataTable shusekiDataOfDay, DataTable shusekiData, int currentMonth, Dictionary<int, string> inputSignTable)
        {
            // Produces one SyussekiboPrintData per day, with counts summed over all rows of
            // shusekiData using the same code mapping as UpdataDataTable. Unlike
            // CreateSyussekiDataGridForPrint, it ignores the CHECKBOX_n flags and never assigns
            // IS_HOLIDAY.
            int numberOfDays = GetNumberOfDays(currentMonth);
            int dayOfWeekCount = GetDayOfWeekStartNumber(currentMonth);
            var sp = new List<SyussekiboPrintData>();

            //必要なカラム数が経過日数だけではないので
            int count = dayOfWeekList.Count;

            for (var i = 1; i <= numberOfDays; i++)
            {
                int suspensionCount = 0;
                int kibikiCount = 0;
                int sicknessCount = 0;
                int troubleCount = 0;
                int totalCount = 0;
                int delayCount = 0;
                int leaveEarlyCount = 0;
                var spPrint = new SyussekiboPrintData();

                // 出欠簿に表示する内容
                spPrint.DAY = i;
                // DATA receives the weekday label. The index starts at the weekday of the 1st and
                // wraps from 6 back to 0 after each day.
                spPrint.DATA = dayOfWeekList[dayOfWeekCount];

                // 日付によって曜日表示が異なるように
                if (dayOfWeekCount >= (count - 1))
                {
                    dayOfWeekCount = 0;
                }
                else
                {
                    dayOfWeekCount = dayOfWeekCount + 1;
                }

                // 便宜的に設定
                spPrint.MONTH = currentMonth;
                
                foreach (DataRow q2 in shusekiData.Rows)
                {
                    // CHECKBOX_n is not checked here, so a non-blank sign on a day off is still
                    // counted.
                    var data = inputSignTable.FirstOrDefault(q => q.Value == q2["SYUSSEKI_VALUE_" + i.ToString()].ToString()).Key;

                    if (data == 0)
                        data = inputSignTable[1].Equals(string.Empty) ? 1 : 0;

                    // SHUSEKI counts codes 1, 6 and 7, so a row with code 7 adds one to SHUSEKI
                    // and one to SOUTAI. Here continue moves on to the next row.
                    switch (data)
                    {
                        case 1:
                            totalCount++;
                            continue;
                        case 2:
                            kibikiCount++;
                            continue;
                        case 3:
                            suspensionCount++;
                            continue;
                        case 4:
                            sicknessCount++;
                            continue;
                        case 5:
                            troubleCount++;
                            continue;
                        case 6:
                            totalCount++;
                            delayCount++;
                            continue;
                        case 7:
                            totalCount++;
                            leaveEarlyCount++;
                            continue;
                        default:
                            continue;
                    }
                }

                spPrint.SHUSEKI_TEISHI = suspensionCount;
                spPrint.KIBIKI = kibikiCount;
                spPrint.BYOUKETSU = sicknessCount;
                spPrint.JIKOKETSU = troubleCount;
                spPrint.SHUSEKI = totalCount;
                spPrint.TIKOKU = delayCount;
                spPrint.SOUTAI = leaveEarlyCount;

                sp.Add(spPrint);
            }

            return sp;
        }

        /// <summary>
        /// Sums each day over all rows the same way as UpdataDataTableOfDay. The difference is that
        /// a day marked 1 in CHECKBOX_n on any row is reported as a day off: all seven counts
        /// become 0 and IS_HOLIDAY becomes 1. With an empty table, every count and IS_HOLIDAY is 0.
        /// GetSyussekiboDataTable copies this output into its per-day table.
        /// </summary>
        public List<SyussekiboPrintData> CreateSyussekiDataGridForPrint(DataTable shusekiData, int currentMonth, Dictionary<int, string> inputSignTable)
        {
            var sp = new List<SyussekiboPrintData>();

            int numberOfDays = GetNumberOfDays(currentMonth);
            int dayOfWeekCount = GetDayOfWeekStartNumber(currentMonth);

            //必要なカラム数が経過日数だけではないので
            int count = dayOfWeekList.Count;

            for (var i = 1; i <= numberOfDays; i++)
            {
                int suspensionCount = 0;
                int kibikiCount = 0;
                int sicknessCount = 0;
                int troubleCount = 0;
                int totalCount = 0;
                int delayCount = 0;
                int leaveEarlyCount = 0;
                var spPrint = new SyussekiboPrintData();
                // flg2 belongs to one day. It latches to 1 when any row has CHECKBOX_n equal to 1,
                // and nothing resets it before the next day.
                int flg2 = 0;

                // 出欠簿に表示する内容
                spPrint.DAY = i;
                spPrint.DATA = dayOfWeekList[dayOfWeekCount];

                // 日付によって曜日表示が異なるように
                if (dayOfWeekCount >= (count - 1))
                {
                    dayOfWeekCount = 0;
                }
                else
                {
                    dayOfWeekCount = dayOfWeekCount + 1;
                }

                // 便宜的に設定
                spPrint.MONTH = currentMonth;

                foreach (DataRow q2 in shusekiData.Rows)
                {
                    // An unset field reads as DBNull.Value, whose ToString() is the empty string,
                    // so it maps the same way as a blank sign.
                    var obj = q2["SYUSSEKI_VALUE_" + i.ToString()];
                    var data = 0;

                    if (obj != null)
                    {
                        data = inputSignTable.FirstOrDefault(q => q.Value == q2["SYUSSEKI_VALUE_" + i.ToString()].ToString()).Key;

                        if (data == 0)
                            data = inputSignTable[1].Equals(string.Empty) ? 1 : 0;
                    }
                    
                    // break leaves only the switch, so the day-off check below runs for every row.
                    // A code of 6 raises both totalCount and delayCount.
                    switch (data)
                    {
                        case 1:
                            totalCount++;
                            break;
                        case 2:
                            kibikiCount++;
                            break;
                        case 3:
                            suspensionCount++;
                            break;
                        case 4:
                            sicknessCount++;
                            break;
                        case 5:
                            troubleCount++;
                            break;
                        case 6:
                            totalCount++;
                            delayCount++;
                            break;
                        case 7:
                            totalCount++;
                            leaveEarlyCount++;
                            break;
                        default:
                            break;
                    }

                    //選択した日付が休日なら
                    if ((int) q2["CHECKBOX_" + i.ToString()] == 1)
                    {
                        // Only the value 1 counts here, whereas UpdataDataTable treats any nonzero
                        // flag as a day off.
                        flg2 = 1;
                    }
                }

                // Counts are gathered for every row first and discarded afterwards when the day is
                // off. A day that has signs on some rows and a flag of 1 on one row therefore
                // reports zeros.
                spPrint.SHUSEKI_TEISHI = flg2 == 1 ? 0 : suspensionCount;
                spPrint.KIBIKI = flg2 == 1 ? 0 : kibikiCount;
                spPrint.BYOUKETSU = flg2 == 1 ? 0 : sicknessCount;
                spPrint.JIKOKETSU = flg2 == 1 ? 0 : troubleCount;
                spPrint.SHUSEKI = flg2 == 1 ? 0 : totalCount;
                spPrint.TIKOKU = flg2 == 1 ? 0 : delayCount;
                spPrint.SOUTAI = flg2 == 1 ? 0 : leaveEarlyCount;
                spPrint.IS_HOLIDAY = flg2;

                sp.Add(spPrint);
            }

            return sp;
        }

        /// <summary>
        /// 指定月の日数を取得する
        /// </summary>
        /// <param name="currentMonth"></param>
        /// <returns></returns>
        private int GetNumberOfDays(int currentMonth)
        {
            // 出力年月日データ作る側の都合で本来と異なる値になる
            // よってここで補正
            var year = currentMonth < 3 ? currentYear + 1 : currentYear;
            // January and February use currentYear + 1, so February has 29 days when that
            // following year is a leap year. March uses currentYear, which gives 31 as in any
            // year. DaysInMonth throws ArgumentOutOfRangeException for a month outside 1 to 12.
            return DateTime.DaysInMonth(year, currentMonth);
        }

        // どの曜日から表示を開始するか
        private int GetDayOfWeekStartNumber(int currentMonth)
        {
            // 日付作成年は現行年より＋１
            var year = currentMonth <= 3 ? currentYear + 1 : currentYear;

            // January to March use currentYear + 1 here. The returned number follows the same
            // order as dayOfWeekList, so it can index that list directly.
            var dateTime = new DateTime(year, currentMonth, 1);

            // 曜日（C#）には０日曜、１月曜と続き、６土曜 という特性があるので
            return (int) dateTime.DayOfWeek;
        }

        /// <summary>
        /// 休日判定
        /// </summary>
        /// <param name="day"></param>
        /// <returns></returns>
        private bool judgeHoliday(int currentMonth, int day, SortedDictionary<DateTime, Holiday> holiday)
        {
            // 1～3月は翌年の日付として扱う
            var year = currentMonth <= 3 ? currentYear + 1 : currentYear;
            // The DateTime constructor throws if day exceeds the month's length, so day has to lie
            // within GetNumberOfDays for the same month. The time is midnight, matching the keys
            // built by createHolidaytList, so ContainsKey compares exact dates.
            DateTime dateTime = new DateTime(year, currentMonth, day);

            // Saturdays and Sundays count as days off whether or not they are in the holiday list.
            // The Sunday test compares the numeric value 0.
            if ((int) dateTime.DayOfWeek == 0 || (dateTime.DayOfWeek == DayOfWeek.Saturday))
            {
                return true;
            }

            // 祝日判定
            if (holiday.ContainsKey(dateTime))
            {
                return true;
            }

            return false;
        }

        /// <summary>
        /// 入力記号の定義ファイルから記号テーブルをつくる
        /// </summary>
        /// <returns></returns>
        public Dictionary<int, string> GetInputSignTableData(string xmlFilePath, bool isNumber)
        {
            // Maps a key to each inputsign attribute of the data elements under root, after first
            // adding key 0 for the empty string. With isNumber false, the key is hugoucd + 1, so
            // hugoucd 0 becomes key 1. With isNumber true, it is orderNo as written. Any failure
            // is logged as an error and the entries added so far are returned. If loading fails,
            // the dictionary is empty.
            var dic = new Dictionary<int, string>();

            try
            {
                IEnumerable<XElement> results = null;
                var xmlDoc = new XDocument();
                xmlDoc = XDocument.Load(xmlFilePath);
                // Element returns null when the root is named differently, and calling Elements on
                // that null throws. The catch below handles the exception.
                results = xmlDoc.Element("root").Elements("data");

                // Key 0 with the empty string gives code 0 a sign, so lookups of inputSignTable[0]
                // elsewhere do not throw.
                dic.Add(0, string.Empty);

                foreach (var q in results)
                {
                    var key = !isNumber ? Int32.Parse(q.Attribute("hugoucd").Value) + 1 : Int32.Parse(q.Attribute("orderNo").Value);
                    var value = q.Attribute("inputsign").Value.ToString();

                    // Dictionary.Add throws ArgumentException on a repeated key, including 0. That
                    // ends the loop through the catch, keeping the earlier entries.
                    dic.Add(key, value);
                }
            }
            catch (Exception e)
            {
                LoggerWrap.Error(e.Message, e.StackTrace);
            }

            return dic;
        }

        /// <summary>
        /// 年度内の祝日に対応する日付のリストつくる
        /// </summary>
        /// <returns></returns>
        private SortedDictionary<DateTime, Holiday> createHolidaytList()
        {
            // Builds the calendar from April of currentYear to March of currentYear + 1. It
            // combines fixed dates, nth-Monday dates and two equinox days, then adds substitute
            // days and in-between days derived from those. SortedDictionary.Add throws
            // ArgumentException on a repeated date, so each rule must produce a date not already
            // present. A new dictionary is built on every call.
            SortedDictionary<DateTime, Holiday> holidays = new SortedDictionary<DateTime, Holiday>();

            //4/29昭和の日
            var holiday = getFixedHoliday(currentYear, 4, 29);
            holidays.Add(holiday.Day, holiday);
            
            //憲法記念日
            holiday = getFixedHoliday(currentYear, 5, 3);
            holidays.Add(holiday.Day, holiday);
            
            //みどりの日
            holiday = getFixedHoliday(currentYear, 5, 4);
            holidays.Add(holiday.Day, holiday);
            
            //こどもの日
            holiday = getFixedHoliday(currentYear, 5, 5);
            holidays.Add(holiday.Day, holiday);
            
            //海の日
            holiday = getMovingHolidays(currentYear, 7, 3);
            // getMovingHolidays(year, 7, 3) gives the third Monday of July. The September (3),
            // October (2) and January (2) calls follow the same rule.
            holidays.Add(holiday.Day, holiday);
            
            //山の日
            holiday = getFixedHoliday(currentYear, 8, 11);
            holidays.Add(holiday.Day, holiday);
            
            //敬老の日
            holiday = getMovingHolidays(currentYear, 9, 3);
            holidays.Add(holiday.Day, holiday);
            
            //秋分の日
            holiday = getEquinoxDay(currentYear, 9);
            // Equinox days come from getEquinoxDay's formula and not from a table, so their
            // accuracy depends on that approximation.
            holidays.Add(holiday.Day, holiday);
            
            //体育の日
            holiday = getMovingHolidays(currentYear, 10, 2);
            holidays.Add(holiday.Day, holiday);
            
            //文化の日
            holiday = getFixedHoliday(currentYear, 11, 3);
            holidays.Add(holiday.Day, holiday);
            
            //勤労感謝の日
            holiday = getFixedHoliday(currentYear, 11, 23);
            holidays.Add(holiday.Day, holiday);
            
            //元旦
            holiday = getFixedHoliday(currentYear + 1, 1, 1);
            holidays.Add(holiday.Day, holiday);
            
            //成人の日
            holiday = getMovingHolidays(currentYear + 1, 1, 2);
            holidays.Add(holiday.Day, holiday);
            
            //建国記念日
            holiday = getFixedHoliday(currentYear + 1, 2, 11);
            holidays.Add(holiday.Day, holiday);
            
            //天皇誕生日
            holiday = getFixedHoliday(currentYear + 1, 2, 23);
            holidays.Add(holiday.Day, holiday);
            
            //春分の日
            holiday = getEquinoxDay(currentYear + 1, 3);
            holidays.Add(holiday.Day, holiday);

            //振替休日取得
            List<Holiday> transferHolidays = getTransferHoliday(holidays);

            // Substitute days are collected into a list and added here because adding to a
            // SortedDictionary while enumerating its Values throws InvalidOperationException.
            // In-between days are computed after this, so a substitute day can take part in
            // forming one.
            foreach (var transfer in transferHolidays) holidays.Add(transfer.Day, transfer);

            //国民の休日
            List<Holiday> nationalHolidays = getNationalHoliday(holidays);

            foreach (var national in nationalHolidays) holidays.Add(national.Day, national);

            return holidays;
        }

        /// <summary>
        /// Returns the given date at midnight with IsNationalHoliday false. An invalid date throws
        /// ArgumentOutOfRangeException from the DateTime constructor.
        /// </summary>
        private Holiday getFixedHoliday(int year, int month, int day)
        {
            var holiday = new Holiday();

            holiday.Day = new DateTime(year, month, day);
            holiday.IsNationalHoliday = false;

            return holiday;
        }

        /// <summary>
        /// Returns the week-th Monday of the month. When the 1st is a Wednesday, the Mondays are
        /// the 6th, 13th, 20th and 27th, so week 3 gives the 20th. ElementAt throws
        /// ArgumentOutOfRangeException if the month has fewer Mondays than week.
        /// </summary>
        private Holiday getMovingHolidays(int year, int month, int week)
        {
            var holiday = new Holiday();

            int num = DateTime.DaysInMonth(year, month);
            var mondays = Enumerable.Range(1, num).Select(d => new DateTime(year, month, d)).Where(
                dt => dt.DayOfWeek == DayOfWeek.Monday);
            holiday.Day = mondays.ElementAt(week - 1);
            holiday.IsNationalHoliday = false;

            return holiday;
        }

        /// <summary>
        /// Estimates the day as val + 0.242194 × (year − 2000) − (year − 2000) / 4, with the last
        /// term cut to an integer and the sum cast to int. Month 3 uses 20.69115 and every other
        /// month uses 23.09. When year − 2000 is 4: 20.69115 + 0.968776 − 1 = 20.66 gives day 20,
        /// and 23.09 + 0.968776 − 1 = 23.06 gives day 23.
        /// </summary>
        private Holiday getEquinoxDay(int year, int month)
        {
            var holiday = new Holiday();

            DateTime equinox = new DateTime();
            double val = month == 3 ? 20.69115 : 23.09;

            double yearOffset = (year - 2000) * 0.242194;
            var leapCorrection = (int)((year - 2000) / 4d);
            equinox = new DateTime(year, month, (int)(val + yearOffset - leapCorrection));

            holiday.Day = equinox;
            holiday.IsNationalHoliday = false;

            return holiday;
        }

        /// <summary>
        /// For each holiday that falls on a Sunday, returns the first later date not already in
        /// holidays. If a Sunday holiday is followed by a Monday that is already a holiday, the
        /// substitute lands on Tuesday. Only dates present when this method is called are examined;
        /// the substitutes it produces are not examined themselves.
        /// </summary>
        private List<Holiday> getTransferHoliday(SortedDictionary<DateTime, Holiday> holidays)
        {
            var holiday = new List<Holiday>();

            //振替休日取得
            foreach (var element in holidays.Values)
            {
                if (element.Day.DayOfWeek == DayOfWeek.Sunday)
                {
                    DateTime now = element.Day;
                    DateTime date = now.AddDays(1);

                    // Stops at the first date that is not a key. The loop ends because holidays
                    // holds a finite number of dates.
                    while (holidays.ContainsKey(date))
                    {
                        date = date.AddDays(1);
                    }

                    var transfer = new Holiday();

                    transfer.Day = date;
                    transfer.IsNationalHoliday = false;

                    holiday.Add(transfer);
                }
            }

            return holiday;
        }

        /// <summary>
        /// Adds the day between two holidays when neither is flagged IsNationalHoliday. The
        /// in-between day must not be a Sunday and must not already be a holiday. Results are
        /// returned rather than added, for the same enumeration reason as the substitute days.
        /// </summary>
        private List<Holiday> getNationalHoliday(SortedDictionary<DateTime, Holiday> holidays)
        {
            var holiday = new List<Holiday>();

            //国民の休日
            foreach (var element in holidays.Values)
            {
                // When createHolidaytList calls this method, every entry present has
                // IsNationalHoliday false, so this test and the one on the day two later pass for
                // all of them.
                if (!element.IsNationalHoliday)
                {
                    DateTime now = element.Day;
                    // For example, if holidays fall on a Monday and a Wednesday, the Tuesday
                    // between them is returned. When the middle day is already a holiday, as with
                    // three consecutive fixed dates, nothing is added for that pair.
                    DateTime date = now.AddDays(2);

                    if (holidays.ContainsKey(date) != false)
                    {
                        var twoDaysLater = holidays[date];
                        if (!twoDaysLater.IsNationalHoliday)
                        {
                            DateTime date3 = now.AddDays(1);

                            if (date3.DayOfWeek != DayOfWeek.Sunday && !holidays.ContainsKey(date3))
                            {
                                var nationalHoliday = new Holiday();

                                nationalHoliday.Day = date3;
                                nationalHoliday.IsNationalHoliday = true;

                                holiday.Add(nationalHoliday);
                            }
                        }
                    }
                }
            }

            return holiday;
        }
    }
}
