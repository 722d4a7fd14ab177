/*
 * Builds the grid for one grade's test settings and saves the settings back from it. Each enabled
 * default subject becomes one grid row. That row holds one block of seven columns for each
 * semester of the current semester system. SetScaleOfGrid fills gridScaleData with sizes and font
 * sizes. AddDataColumnLeft reads those sizes to lay out the columns, and
 * CreateTestSettinForGridData fills a DataTable whose column names use the same semester-name
 * suffixes. SetJyunkyoHakkoSettingData takes a table of that shape, deletes the grade's stored
 * TEST_SETTING_DAT rows and inserts one row for each checked semester block whose three codes are
 * all chosen. The semester names are the join key throughout, so gakkiList, both builders and the
 * name-to-GAKKI_CD mapping in the save path must stay in step.
 */
using System;
using System.Windows.Forms;
using System.Data;
using System.Collections.Generic;
using System.Linq;
using System.Drawing;
using System.Diagnostics;

using zaltaZo.Common.Logics;
using zaltaZo.Common.Utils;
using zaltaZo.Common.Misc;
using zaltaZo.Data.Entities;
using zaltaZo.Data.Enums;
using zaltaZo.Data.Constants;
using zaltaZo.Data.Models;

using static zaltaZo.Data.Constants.Constants;

namespace jalleNo.Settei.Logics
{
    /// <summary>
    /// 準拠・発行設定ロジッククラス
    /// </summary>
    public class SetteiJyunkyoHakkoLogic : Common.Logics.BaseLogic, zaltaZo.Settei.Logics.ISetteiJyunkyoHakkoLogic
    {
        #region クラス内定数

        /// <summary>
        /// SetScaleOfGrid uses this value (1) for both DUMMY_WIDTH and DUMMY_HEIGHT. DUMMY_WIDTH
        /// then sizes the 期末テストあり and チャレンジシート header labels, and DUMMY_HEIGHT is the preferred
        /// height of the KYOKA_NAME cell.
        /// </summary>
        private const int ___GRID_DUMMY_WIDTH = 1;
        private const int ___GRID_IS_USE_WIDTH = 100;
        private const int ___GRID_KYOKA_WIDTH = 80;
        private const int ___GRID_GAKKI_WIDTH = 100;
        private const int ___GRID_JYUNKYO_WIDTH = 100;
        private const int ___GRID_HAKKO_WIDTH = 120;
        /// <summary>
        /// This value (150) also serves as DEFAULT_WIDTH for every column in large-font mode, not
        /// only for the test-type column.
        /// </summary>
        private const int ___GRID_TEST_TYPE_WIDTH = 150;

        private const int ___GRID_DUMMY_HIGHT = 1;
        private const int ___GRID_HEAD_NARROW_HEIGHT = 25;
        private const int ___GRID_HEAD_DEF_HEIGHT = 25;
        /// <summary>
        /// Multiplied by 4, this gives the normal-mode DEFAULT_WIDTH of 100.
        /// </summary>
        private const int ___GRID_CELL_DEF_WIDTH = 25;
        private const int ___GRID_CELL_SPAN_HEIGHT = 100;
        /// <summary>
        /// This is the normal DEFAULT_HEIGHT of 25; large-font mode scales it by 14/10 to 35.
        /// </summary>
        private const int ___GRID_CELL_DEF_HEIGHT = 25;

        /// <summary>
        /// If a stored setting for a subject has GAKKI_CD equal to SecondSemester (2) or LatePeriod
        /// (5), CreateTestSettinForGridData fills each semester block from its own record and
        /// clears the 通年 block.
        /// </summary>
        private const int SecondSemester = 2;
        private const int LatePeriod = 5;

        /// <summary>
        /// Lists the semester blocks for each semester system: GAKKI_TYPE_3 has four (通年, 1学期, 2学期,
        /// 3学期) and GAKKI_TYPE_2 has three (通年, 前期, 後期). Entries are filtered on GAKKI_TYPE_CD
        /// against setting.GakkiseiCd, and GAKKI_NAME becomes the column-name suffix. Names must
        /// therefore be unique within a type and must not contain '_', because the save path splits
        /// column names on that character.
        /// </summary>
        private GakkiData[] gakkiList = new GakkiData[]
        {
            new GakkiData{
                // Array order is display order, so 通年 is the top row of each subject's block. The
                // 通年 entry shares its GAKKI_CD with the first semester of its type.
                GAKKI_TYPE_CD=(int)GAKKISEI_TYPE.GAKKI_TYPE_3,
                GAKKI_CD=(int)GAKKI_TYPE.GAKKI_1,
                GAKKI_NAME = "通年",
            },
            new GakkiData{
                GAKKI_TYPE_CD=(int)GAKKISEI_TYPE.GAKKI_TYPE_3,
                GAKKI_CD=(int)GAKKI_TYPE.GAKKI_1,
                GAKKI_NAME = "1学期",
            },
            new GakkiData{
                GAKKI_TYPE_CD=(int)GAKKISEI_TYPE.GAKKI_TYPE_3,
                GAKKI_CD=(int)GAKKI_TYPE.GAKKI_2,
                GAKKI_NAME = "2学期",
            },
            new GakkiData{
                GAKKI_TYPE_CD=(int)GAKKISEI_TYPE.GAKKI_TYPE_3,
                GAKKI_CD=(int)GAKKI_TYPE.GAKKI_3,
                GAKKI_NAME = "3学期",
            },
            new GakkiData
            {
                GAKKI_TYPE_CD=(int)GAKKISEI_TYPE.GAKKI_TYPE_2,
                GAKKI_CD=(int)GAKKI_TYPE.GAKKI_4,
                GAKKI_NAME = "通年",
            },
            new GakkiData{
                GAKKI_TYPE_CD=(int)GAKKISEI_TYPE.GAKKI_TYPE_2,
                GAKKI_CD=(int)GAKKI_TYPE.GAKKI_4,
                GAKKI_NAME = "前期",
            },
            new GakkiData{
                GAKKI_TYPE_CD=(int)GAKKISEI_TYPE.GAKKI_TYPE_2,
                GAKKI_CD=(int)GAKKI_TYPE.GAKKI_5,
                GAKKI_NAME = "後期",
            },
        };

        #endregion

        #region IBaseLogicの実装

        /// <summary>
        /// 画面項目の縮尺設定を行う。
        /// </summary>
        /// <param name="setting">現在画面の設定値</param>
        public override void SetScaleOfGrid(CurrentSettingValues setting)
        {
            // A new GridScaleData replaces any earlier one, so every size is recomputed from the
            // current IsLargeFontMode.
            this.gridScaleData = new GridScaleData();
            this.gridScaleData.DUMMY_WIDTH = this.gridScaleData.DUMMY_HEIGHT = ___GRID_DUMMY_WIDTH;
            // Normal mode gives 25 * 4 = 100, and large-font mode gives 150.
            this.gridScaleData.DEFAULT_WIDTH = setting.AppRecodeData.IsLargeFontMode ? ___GRID_TEST_TYPE_WIDTH : ___GRID_CELL_DEF_WIDTH * 4;
            // Large-font height is 25 * 14 / 10 = 35 in integer arithmetic (350 / 10); normal mode
            // uses 25.
            this.gridScaleData.DEFAULT_HEIGHT = setting.AppRecodeData.IsLargeFontMode ? ___GRID_CELL_DEF_HEIGHT * 14 / 10 : ___GRID_CELL_DEF_HEIGHT;

            // Caption fonts are 14 and 12 in large-font mode and 9 and 8 otherwise.
            // AddDataColumnLeft reads only FONT_SIZE_CAPTION.
            this.gridScaleData.FONT_SIZE_CAPTION = setting.AppRecodeData.IsLargeFontMode ? 14 : 9;
            this.gridScaleData.FONT_SIZE_CAPTION_SMALL = setting.AppRecodeData.IsLargeFontMode ? 12 : 8;
        }
        #endregion

        #region 作成メソッド

        /// <summary>
        /// ヘッダー列を作成して返却する
        /// </summary>
        /// <param name="setting">現在画面の設定値</param>
        /// <returns>列設定リスト</returns>
        public List<AddGridColumnSetting> AddDataColumnLeft(
                            CurrentSettingValues setting)
        {
            // Returns the header labels on layout row 0, the per-subject cells from row 1 down,
            // and then the inner columns. Every size comes from gridScaleData, so it expects the
            // values SetScaleOfGrid assigns to be present.
            List<AddGridColumnSetting> ret =
                new List<AddGridColumnSetting>();
            // Uses the same filter as CreateTestSettinForGridData. If GakkiseiCd matches neither
            // type, dispGakki is empty and no semester cells are produced.
            List<GakkiData> dispGakki =
                this.gakkiList.Where(
                                    q => q.GAKKI_TYPE_CD == setting.GakkiseiCd)
                              .ToList();
            // gakkiCount is the number of layout rows the subject name cell spans: 4 under
            // GAKKI_TYPE_3 and 3 under GAKKI_TYPE_2.
            var gakkiCount = dispGakki.Count();
            // hearderX and hearderY hold the origin of each setting in the grid's layout
            // coordinates. Each header label sits one column to the right of the previous one on
            // row 0.
            int hearderX = 0;
            int hearderY = 0;
            // The subject header takes column 0 of row 0, above the spanning KYOKA_NAME cell.
            ret.Add(new AddGridColumnSetting
            {
                ColumnName =        "HEAD_KYOKA",
                HeaderCaption =     "教科",
                OriginXY =          new int[] { hearderX, hearderY },
                SpanXY =            new int[] { 1, 1 },
                PreferredLabelSizeWH=new Size(this.gridScaleData.DEFAULT_WIDTH,
                                                this.gridScaleData.DEFAULT_HEIGHT),
                LabelPosition =     InfragisticsLabelPosition.Left,
                HeaderTextHAlign =  InfragisticsHAlign.Center,
                TextHAlign =        InfragisticsHAlign.Center,
                HeaderBackColor =   Color.LightCyan,
                HeaderFontSize =    this.gridScaleData.FONT_SIZE_CAPTION,
            });

            // Column 1 heads the IS_USE_ check boxes below it.
            hearderX++;
            ret.Add(new AddGridColumnSetting
            {
                ColumnName =        "HEAD_IS_USE",
                HeaderCaption =     "学期ごとに変更",
                OriginXY =          new int[] { hearderX, hearderY },
                SpanXY =            new int[] { 1, 1 },
                PreferredLabelSizeWH=new Size(this.gridScaleData.DEFAULT_WIDTH,
                                                this.gridScaleData.DEFAULT_HEIGHT),
                LabelPosition =     InfragisticsLabelPosition.Left,
                HeaderTextHAlign =  InfragisticsHAlign.Center,
                TextHAlign =        InfragisticsHAlign.Center,
                HeaderBackColor =   Color.LightCyan,
                HeaderFontSize =    this.gridScaleData.FONT_SIZE_CAPTION,
            });

            // Column 2 heads the read-only GAKKI_NAME_ cells.
            hearderX++;
            ret.Add(new AddGridColumnSetting
            {
                ColumnName =        "HEAD_GAKKI",
                HeaderCaption =     "学期",
                OriginXY =          new int[] { hearderX, hearderY },
                SpanXY =            new int[] { 1, 1 },
                PreferredLabelSizeWH=new Size(this.gridScaleData.DEFAULT_WIDTH,
                                                this.gridScaleData.DEFAULT_HEIGHT),
                LabelPosition =     InfragisticsLabelPosition.Left,
                HeaderTextHAlign =  InfragisticsHAlign.Center,
                TextHAlign =        InfragisticsHAlign.Center,
                HeaderBackColor =   Color.LightCyan,
                HeaderFontSize =    this.gridScaleData.FONT_SIZE_CAPTION,
            });

            // Columns 3 to 5 head the three value-list code columns, in the same order as the
            // per-semester cells.
            hearderX++;
            ret.Add(new AddGridColumnSetting
            {
                ColumnName = "HEAD_JYUNKYO",
                HeaderCaption = "教科書会社",
                OriginXY = new int[] { hearderX, hearderY },
                SpanXY = new int[] { 1, 1 },
                PreferredLabelSizeWH = new Size(this.gridScaleData.DEFAULT_WIDTH,
                                                this.gridScaleData.DEFAULT_HEIGHT),
                LabelPosition = InfragisticsLabelPosition.Left,
                HeaderTextHAlign = InfragisticsHAlign.Center,
                TextHAlign = InfragisticsHAlign.Center,
                HeaderBackColor = Color.LightCyan,
                HeaderFontSize = this.gridScaleData.FONT_SIZE_CAPTION,
            });

            hearderX++;
            ret.Add(new AddGridColumnSetting
            {
                ColumnName =        "HEAD_HAKKO",
                HeaderCaption =     "テスト発行会社",
                OriginXY =          new int[] { hearderX, hearderY },
                SpanXY =            new int[] { 1, 1 },
                PreferredLabelSizeWH=new Size(this.gridScaleData.DEFAULT_WIDTH,
                                                this.gridScaleData.DEFAULT_HEIGHT),
                LabelPosition =     InfragisticsLabelPosition.Left,
                HeaderTextHAlign =  InfragisticsHAlign.Center,
                TextHAlign =        InfragisticsHAlign.Center,
                HeaderBackColor =   Color.LightCyan,
                HeaderFontSize =    this.gridScaleData.FONT_SIZE_CAPTION,
            });

            hearderX++;
            // The test-type header is 1.2 times DEFAULT_WIDTH, truncated by the int cast: 100 *
            // 1.2 = 120 in normal mode, or 150 * 1.2 = 180 in large-font mode. The TEST_TYPE_CD_
            // cells below use the same width.
            ret.Add(new AddGridColumnSetting
            {
                ColumnName = "HEAD_TEST_TYPE",
                HeaderCaption = "テスト種別",
                OriginXY = new int[] { hearderX, hearderY },
                SpanXY = new int[] { 1, 1 },
                PreferredLabelSizeWH = new Size((int)(this.gridScaleData.DEFAULT_WIDTH * 1.2),
                                                this.gridScaleData.DEFAULT_HEIGHT),
                LabelPosition = InfragisticsLabelPosition.Left,
                HeaderTextHAlign = InfragisticsHAlign.Center,
                TextHAlign = InfragisticsHAlign.Center,
                HeaderBackColor = Color.LightCyan,
                HeaderFontSize = this.gridScaleData.FONT_SIZE_CAPTION,

            });

            hearderX++;
            // The last two headers (columns 6 and 7) use DUMMY_WIDTH as their preferred label
            // width, unlike the headers before them.
            ret.Add(new AddGridColumnSetting
            {
                ColumnName = "HEAD_KIMATSU",
                HeaderCaption = "期末テストあり",
                OriginXY = new int[] { hearderX, hearderY },
                SpanXY = new int[] { 1, 1 },
                PreferredLabelSizeWH = new Size(this.gridScaleData.DUMMY_WIDTH,
                                                this.gridScaleData.DEFAULT_HEIGHT),
                LabelPosition = InfragisticsLabelPosition.Left,
                HeaderTextHAlign = InfragisticsHAlign.Center,
                TextHAlign = InfragisticsHAlign.Center,
                HeaderBackColor = Color.LightCyan,
                HeaderFontSize = this.gridScaleData.FONT_SIZE_CAPTION,
            });

            hearderX++;
            ret.Add(new AddGridColumnSetting
            {
                ColumnName = "HEAD_CHALLENGE_SEAT",
                HeaderCaption = "チャレンジシート",
                OriginXY = new int[] { hearderX, hearderY },
                SpanXY = new int[] { 1, 1 },
                PreferredLabelSizeWH = new Size(this.gridScaleData.DUMMY_WIDTH,
                                                this.gridScaleData.DEFAULT_HEIGHT),
                LabelPosition = InfragisticsLabelPosition.Left,
                HeaderTextHAlign = InfragisticsHAlign.Center,
                TextHAlign = InfragisticsHAlign.Center,
                HeaderBackColor = Color.LightCyan,
                HeaderFontSize = this.gridScaleData.FONT_SIZE_CAPTION,
            });

            // Data cells start at column 0 of row 1, directly under the header row.
            hearderX = 0;
            hearderY = 1;

            // KYOKA_NAME sits at (0,1) and spans gakkiCount rows, so one subject name covers the
            // whole semester block, for example rows 1 to 4 under GAKKI_TYPE_3.
            ret.Add(new AddGridColumnSetting
            {
                ColumnName = "KYOKA_NAME",
                HeaderCaption = "",
                OriginXY = new int[] { hearderX, hearderY },
                SpanXY = new int[] { 1, gakkiCount },
                PreferredCellSizeWH = new Size(this.gridScaleData.DEFAULT_WIDTH,
                                                this.gridScaleData.DUMMY_HEIGHT),
                LabelPosition = InfragisticsLabelPosition.LabelOnly,
                HeaderTextHAlign = InfragisticsHAlign.Center,
                TextHAlign = InfragisticsHAlign.Center,
                BackColor = Color.LightYellow,
                IsReadOnly = true,
                CellFontSize = this.gridScaleData.FONT_SIZE_CAPTION,
            });

            hearderX++;

            // Each semester adds one layout row of seven cells at columns 1 to 7, under the
            // headers with the same x. Each column name is a fixed prefix plus the semester name,
            // which matches the DataTable columns built by CreateTestSettinForGridData.
            foreach (GakkiData k in dispGakki)
            {
                // Resets to column 1 because the spanning KYOKA_NAME cell occupies column 0; the
                // increment after KYOKA_NAME does not carry over.
                hearderX = 1;
                int large = 0;
                Color specialColor = Color.White;

                // In the 通年 row, the first five cells are 25 taller, and the code and flag cells
                // are pink. Other rows keep DEFAULT_HEIGHT and white code and flag cells.
                if (k.GAKKI_NAME.Equals("通年"))
                {
                    large = 25;
                    specialColor = Color.LightPink;
                }

                // The suffix is the semester name itself, for example 'IS_USE_1学期' or
                // 'HAKKO_CD_通年'.
                string kyokaNo = k.GAKKI_NAME.ToString();

                // An editable check box. SetJyunkyoHakkoSettingData saves a semester block only
                // when this cell holds 1.
                ret.Add(new AddGridColumnSetting
                { 
                    ColumnName =            "IS_USE_" + kyokaNo,
                    HeaderCaption =         "",
                    OriginXY =              new int[] { hearderX, hearderY },
                    SpanXY =                new int[] { 1, 1 },
                    PreferredCellSizeWH =   new Size(   this.gridScaleData.DEFAULT_WIDTH, 
                                                        this.gridScaleData.DEFAULT_HEIGHT + large),
                    CheckBoxDispFlg =       true,
                    LabelPosition =         InfragisticsLabelPosition.LabelOnly,
                    HeaderTextHAlign =      InfragisticsHAlign.Center,
                    TextHAlign =            InfragisticsHAlign.Left,
                    BackColor =             Color.LightYellow,
                    IsReadOnly =            false,
                    CellFontSize =          this.gridScaleData.FONT_SIZE_CAPTION,
                });

                // The semester name cell is read-only and uses its own font name.
                hearderX++;
                ret.Add(new AddGridColumnSetting
                {
                    ColumnName =            "GAKKI_NAME_" + kyokaNo,
                    HeaderCaption =         "",
                    OriginXY =              new int[] { hearderX, hearderY },
                    SpanXY =                new int[] { 1, 1 },
                    PreferredCellSizeWH =   new Size(this.gridScaleData.DEFAULT_WIDTH,
                                                     this.gridScaleData.DEFAULT_HEIGHT + large),
                    LabelPosition =         InfragisticsLabelPosition.LabelOnly,
                    HeaderTextHAlign =      InfragisticsHAlign.Center,
                    TextHAlign =            InfragisticsHAlign.Left,
                    BackColor =             Color.LightYellow,
                    CellFontName=           "ＭＳ ゴシック",
                    IsReadOnly =            true,
                    CellFontSize=           this.gridScaleData.FONT_SIZE_CAPTION,

                });

                // The three code cells are editable value lists. CreateTestSettinForGridData
                // writes -1 where no setting exists, and the save path skips a block unless all
                // three codes are above -1.
                hearderX++;
                ret.Add(new AddGridColumnSetting
                {
                    ColumnName =            "JYUNKYO_CD_" + kyokaNo,
                    HeaderCaption =         "",
                    OriginXY =              new int[] { hearderX, hearderY },
                    SpanXY =                new int[] { 1, 1 },
                    PreferredCellSizeWH =   new Size(   this.gridScaleData.DEFAULT_WIDTH,
                                                        this.gridScaleData.DEFAULT_HEIGHT + large),
                    IsValueList =           true,
                    LabelPosition =         InfragisticsLabelPosition.LabelOnly,
                    HeaderTextHAlign =      InfragisticsHAlign.Center,
                    TextHAlign =            InfragisticsHAlign.Left,
                    BackColor =             specialColor,
                    IsReadOnly =            false,
                    CellFontSize =          this.gridScaleData.FONT_SIZE_CAPTION
                });

                hearderX++;
                ret.Add(new AddGridColumnSetting
                {
                    ColumnName =            "HAKKO_CD_" + kyokaNo,
                    HeaderCaption =         "",
                    OriginXY =              new int[] { hearderX, hearderY },
                    SpanXY =                new int[] { 1, 1 },
                    PreferredCellSizeWH =   new Size(this.gridScaleData.DEFAULT_WIDTH,
                                                     this.gridScaleData.DEFAULT_HEIGHT + large),
                    IsValueList =           true,
                    LabelPosition =         InfragisticsLabelPosition.LabelOnly,
                    HeaderTextHAlign =      InfragisticsHAlign.Center,
                    TextHAlign =            InfragisticsHAlign.Left,
                    BackColor =             specialColor,
                    IsReadOnly =            false,
                    CellFontSize =          this.gridScaleData.FONT_SIZE_CAPTION,
                });

                // The test-type cell is 1.2 times DEFAULT_WIDTH, the same as its header.
                hearderX++;
                ret.Add(new AddGridColumnSetting
                {
                    ColumnName =            "TEST_TYPE_CD_" + kyokaNo,
                    HeaderCaption =         "",
                    OriginXY =              new int[] { hearderX, hearderY },
                    SpanXY =                new int[] { 1, 1 },
                    PreferredCellSizeWH =   new Size((int)(this.gridScaleData.DEFAULT_WIDTH * 1.2),
                                                     this.gridScaleData.DEFAULT_HEIGHT + large),
                    IsValueList =           true,
                    LabelPosition =         InfragisticsLabelPosition.LabelOnly,
                    HeaderTextHAlign =      InfragisticsHAlign.Center,
                    TextHAlign =            InfragisticsHAlign.Left,
                    BackColor =             specialColor,
                    IsReadOnly =            false,
                    CellFontSize =          this.gridScaleData.FONT_SIZE_CAPTION,
                });

                hearderX++;
                // The two flag cells keep DEFAULT_HEIGHT without the extra 通年 height, unlike the
                // five cells before them.
                ret.Add(new AddGridColumnSetting
                {
                    ColumnName =            "IS_KIMATSU_" + kyokaNo,
                    HeaderCaption =         string.Empty,
                    OriginXY =              new int[] { hearderX, hearderY },
                    SpanXY =                new int[] { 1, 1 },
                    PreferredCellSizeWH =   new Size(this.gridScaleData.DEFAULT_WIDTH,
                                                     this.gridScaleData.DEFAULT_HEIGHT),
                    LabelPosition =         InfragisticsLabelPosition.LabelOnly,
                    HeaderTextHAlign =      InfragisticsHAlign.Center,
                    TextHAlign =            InfragisticsHAlign.Center,
                    BackColor =             specialColor,
                    IsReadOnly =            false,
                    CellFontSize =          this.gridScaleData.FONT_SIZE_CAPTION,
                });

                hearderX++;
                ret.Add(new AddGridColumnSetting
                {
                    ColumnName =            "IS_CHALLENGESEAT_" + kyokaNo,
                    HeaderCaption =         string.Empty,
                    OriginXY =              new int[] { hearderX, hearderY },
                    SpanXY =                new int[] { 1, 1 },
                    PreferredCellSizeWH =   new Size(this.gridScaleData.DEFAULT_WIDTH,
                                                    this.gridScaleData.DEFAULT_HEIGHT),
                    LabelPosition =         InfragisticsLabelPosition.LabelOnly,
                    HeaderTextHAlign =      InfragisticsHAlign.Center,
                    TextHAlign =            InfragisticsHAlign.Center,
                    BackColor =             specialColor,
                    IsReadOnly =            false,
                    CellFontSize =          this.gridScaleData.FONT_SIZE_CAPTION,
                });

                // This increment does not carry over, because the next iteration resets hearderX
                // to 1.
                hearderX++;

                // Moves down one row for the next semester, so four semesters occupy rows 1 to 4.
                hearderY++;

            }
            // An editable check-box cell placed at (1,1) with a fixed span of four rows.
            ret.Add(new AddGridColumnSetting
            {
                ColumnName =                "originalColumn",
                HeaderCaption =             "",
                OriginXY =                  new int[] { 1, 1 },
                SpanXY =                    new int[] { 1, 4 },
                PreferredCellSizeWH =       new Size(this.gridScaleData.DEFAULT_WIDTH,
                                                     this.gridScaleData.DEFAULT_HEIGHT),
                CheckBoxDispFlg =           true,
                LabelPosition =             InfragisticsLabelPosition.LabelOnly,
                HeaderTextHAlign =          InfragisticsHAlign.Center,
                TextHAlign =                InfragisticsHAlign.Left,
                BackColor =                 Color.LightYellow,
                IsReadOnly =                false,
                CellFontSize =              this.gridScaleData.FONT_SIZE_CAPTION,
            });


            // Inner columns get only a name and InnerFlg, with no origin, span or size.
            ret.Add(new AddGridColumnSetting { ColumnName = "NENDO", HeaderCaption = "", InnerFlg = true });

            ret.Add(new AddGridColumnSetting { ColumnName = "IS_USE", HeaderCaption = "", InnerFlg = true });

            ret.Add(new AddGridColumnSetting { ColumnName = "IS_ENABLED", HeaderCaption = "", InnerFlg = true });

            ret.Add(new AddGridColumnSetting { ColumnName = "KYOKA_CD", HeaderCaption = "", InnerFlg = true });

            ret.Add(new AddGridColumnSetting { ColumnName = "GAKKI_CD", HeaderCaption = "", InnerFlg = true });

            return ret;

        }
        #endregion

        #region 公開メソッド

        /// <summary>
        /// テスト準拠・発行設定データ取得変換メソッド
        /// </summary>
        /// <param name="testSettingData">テスト実施設定</param>
        /// <param name="kyokaData">教科マスタデータ</param>
        /// <param name="setting">現在画面の設定値</param>
        /// <returns>データテーブル</returns>
        public DataTable CreateTestSettinForGridData(List<TestSettingData> testSettingData, List<KyokaData> kyokaData, CurrentSettingValues setting)
        {

            // Uses the same semester filter as AddDataColumnLeft, so the column suffixes here
            // match the grid's column names.
            List<GakkiData> dispGakki =
                this.gakkiList.Where(
                                    q => q.GAKKI_TYPE_CD == setting.GakkiseiCd)
                              .ToList();

            // The table is built in full inside the try block; on failure it is discarded, and the
            // caller receives the exception instead of a partial table.
            DataTable dtResult = new DataTable();

            try
            {
                // Fixed columns come first. NENDO and GAKUNEN_CD are copied from setting into
                // every row, and the save path later reads them back as int.
                dtResult.Columns.Add("NENDO", typeof(int));
                dtResult.Columns.Add("GAKUNEN_CD", typeof(int));
                dtResult.Columns.Add("KYOKA_CD", typeof(int));
                dtResult.Columns.Add("KYOKA_NAME", typeof(string));

                // Adds seven columns for each semester. The types matter downstream:
                // SetJyunkyoHakkoSettingData unboxes IS_USE_ as byte, the three codes as int and
                // the two flags as bool.
                foreach (GakkiData k in dispGakki.ToList())
                {
                    string kyokaNo = k.GAKKI_NAME.ToString();

                    dtResult.Columns.Add("IS_USE_" + kyokaNo, typeof(Byte));
                    dtResult.Columns.Add("GAKKI_NAME_" + kyokaNo, typeof(string));
                    dtResult.Columns.Add("JYUNKYO_CD_" + kyokaNo, typeof(int));
                    dtResult.Columns.Add("HAKKO_CD_" + kyokaNo, typeof(int));
                    dtResult.Columns.Add("TEST_TYPE_CD_" + kyokaNo, typeof(int));
                    dtResult.Columns.Add("IS_KIMATSU_" + kyokaNo, typeof(bool));
                    dtResult.Columns.Add("IS_CHALLENGESEAT_" + kyokaNo, typeof(bool));

                }

                // Adds one row for each subject of the selected grade whose IsDefault and
                // IsEnabled are both 1, in ORDERNO order. If no subject matches, the table has
                // columns but no rows.
                foreach (KyokaData kyoka in kyokaData
                                                .Where(
                                                    q =>
                                                        q.GAKUNEN_CD == setting.GakunenCd
                                                        && q.IsDefault == 1
                                                        && q.IsEnabled == 1)
                                                .OrderBy(o => o.ORDERNO)
                                                .ToList())
                {
                    // Each subject's row is filled completely before it is added to the table.
                    DataRow dataRow = dtResult.NewRow();

                    dataRow["NENDO"] = setting.Nendo;
                    dataRow["GAKUNEN_CD"] = setting.GakunenCd;

                    dataRow["KYOKA_CD"] = kyoka.KYOKA_CD;
                    dataRow["KYOKA_NAME"] = kyoka.KYOKA_NAME;

                    // temp is any stored setting for this grade and subject whose GAKKI_CD is 2 or
                    // 5. Whether it exists decides which of the two fill modes below is used for
                    // every semester block in this row.
                    TestSettingData temp = testSettingData.FirstOrDefault(q =>
                                            q.GAKUNEN_CD == setting.GakunenCd
                                            && (q.GAKKI_CD == SecondSemester 
                                                || q.GAKKI_CD == LatePeriod)
                                            && q.KYOKA_CD == kyoka.KYOKA_CD);

                    // With no setting in GAKKI_CD 2 or 5, only the 通年 block can show stored or
                    // checked values. Every other block gets the defaults: IS_USE 0, codes -1,
                    // flags 0.
                    if (temp == null)
                    {

                        foreach (GakkiData gakki in dispGakki.ToList())
                        {

                            string kyokaNo = gakki.GAKKI_NAME.ToString();

                            // Finds the first stored record for this semester's GAKKI_CD. Because
                            // 通年 shares its GAKKI_CD with its type's first semester, both blocks
                            // find the same record.
                            TestSettingData q =
                                testSettingData.FirstOrDefault(
                                    w =>
                                        w.GAKUNEN_CD == setting.GakunenCd
                                        && w.GAKKI_CD == gakki.GAKKI_CD
                                        && w.KYOKA_CD == kyoka.KYOKA_CD);

                            if (q != null)
                            {
                                // Example: under GAKKI_TYPE_3 with only a GAKKI_1 record stored,
                                // the 通年 block shows that record, while 1学期 shows IS_USE 0 and -1
                                // codes.
                                if (kyokaNo.Equals("通年"))
                                {

                                    dataRow["IS_USE_" + kyokaNo] = q.IS_USE;
                                    dataRow["GAKKI_NAME_" + kyokaNo] = gakki.GAKKI_NAME;
                                    dataRow["JYUNKYO_CD_" + kyokaNo] = q.JYUNKYO_CD;
                                    dataRow["HAKKO_CD_" + kyokaNo] = q.HAKKO_CD;
                                    dataRow["TEST_TYPE_CD_" + kyokaNo] = q.SIMPLE_TESTTYPE_CD;
                                    dataRow["IS_KIMATSU_" + kyokaNo] = q.IS_KIMATS;
                                    dataRow["IS_CHALLENGESEAT_" + kyokaNo] = q.IS_CHALLENGESEAT;

                                }
                                else
                                {

                                    // In this mode, ordinary semester blocks never take stored
                                    // values, even when a record matches.
                                    dataRow["IS_USE_" + kyokaNo] = 0;
                                    dataRow["GAKKI_NAME_" + kyokaNo] = gakki.GAKKI_NAME;
                                    dataRow["JYUNKYO_CD_" + kyokaNo] = -1;
                                    dataRow["HAKKO_CD_" + kyokaNo] = -1;
                                    dataRow["TEST_TYPE_CD_" + kyokaNo] = -1;
                                    dataRow["IS_KIMATSU_" + kyokaNo] = 0;
                                    dataRow["IS_CHALLENGESEAT_" + kyokaNo] = 0;
                                }
                            }
                            else
                            {
                                // With no record at all, 通年 is still checked (IS_USE 1) but its
                                // codes are -1, so saving skips it until all three codes are
                                // chosen.
                                if (kyokaNo.Equals("通年"))
                                {
                                    dataRow["IS_USE_" + kyokaNo] = 1;
                                    dataRow["GAKKI_NAME_" + kyokaNo] = gakki.GAKKI_NAME;
                                    dataRow["JYUNKYO_CD_" + kyokaNo] = -1;
                                    dataRow["HAKKO_CD_" + kyokaNo] = -1;
                                    dataRow["TEST_TYPE_CD_" + kyokaNo] = -1;
                                    dataRow["IS_KIMATSU_" + kyokaNo] = 0;
                                    dataRow["IS_CHALLENGESEAT_" + kyokaNo] = 0;

                                }
                                else
                                {
                                    dataRow["IS_USE_" + kyokaNo] = 0;
                                    dataRow["GAKKI_NAME_" + kyokaNo] = gakki.GAKKI_NAME;
                                    dataRow["JYUNKYO_CD_" + kyokaNo] = -1;
                                    dataRow["HAKKO_CD_" + kyokaNo] = -1;
                                    dataRow["TEST_TYPE_CD_" + kyokaNo] = -1;
                                    dataRow["IS_KIMATSU_" + kyokaNo] = 0;
                                    dataRow["IS_CHALLENGESEAT_" + kyokaNo] = 0;

                                }
                            }
                        }

                    }
                    else
                    {

                        // A GAKKI_CD 2 or 5 setting exists, so each semester block is filled from
                        // its own record and the 通年 block is cleared.
                        foreach (GakkiData gakki in dispGakki.ToList())
                        {

                            string kyokaNo = gakki.GAKKI_NAME.ToString();

                            TestSettingData q =
                                testSettingData.FirstOrDefault(
                                    w =>
                                        w.GAKUNEN_CD == setting.GakunenCd
                                        && w.GAKKI_CD == gakki.GAKKI_CD
                                        && w.KYOKA_CD == kyoka.KYOKA_CD);

                            if (q != null)
                            {

                                // Values are copied first. For 通年 they are overwritten just below,
                                // so in this mode the 通年 block always ends with the defaults.
                                dataRow["IS_USE_" + kyokaNo] = q.IS_USE;
                                dataRow["GAKKI_NAME_" + kyokaNo] = gakki.GAKKI_NAME;
                                dataRow["JYUNKYO_CD_" + kyokaNo] = q.JYUNKYO_CD;
                                dataRow["HAKKO_CD_" + kyokaNo] = q.HAKKO_CD;
                                dataRow["TEST_TYPE_CD_" + kyokaNo] = q.SIMPLE_TESTTYPE_CD;
                                dataRow["IS_KIMATSU_" + kyokaNo] = q.IS_KIMATS;
                                dataRow["IS_CHALLENGESEAT_" + kyokaNo] = q.IS_CHALLENGESEAT;

                                // The 通年 record found through its shared GAKKI_CD belongs to the
                                // first semester's block here, so the 通年 block is reset.
                                if (kyokaNo.Equals("通年"))
                                {
                                    dataRow["IS_USE_" + kyokaNo] = 0;
                                    dataRow["GAKKI_NAME_" + kyokaNo] = gakki.GAKKI_NAME;
                                    dataRow["JYUNKYO_CD_" + kyokaNo] = -1;
                                    dataRow["HAKKO_CD_" + kyokaNo] = -1;
                                    dataRow["TEST_TYPE_CD_" + kyokaNo] = -1;
                                    dataRow["IS_KIMATSU_" + kyokaNo] = 0;
                                    dataRow["IS_CHALLENGESEAT_" + kyokaNo] = 0;
                                }
                            }
                            else
                            {
                                // A semester with no stored record gets the defaults, so it is not
                                // saved unless its check box is set and all three codes are
                                // chosen.
                                dataRow["IS_USE_" + kyokaNo] = 0;
                                dataRow["GAKKI_NAME_" + kyokaNo] = gakki.GAKKI_NAME;
                                dataRow["JYUNKYO_CD_" + kyokaNo] = -1;
                                dataRow["HAKKO_CD_" + kyokaNo] = -1;
                                dataRow["TEST_TYPE_CD_" + kyokaNo] = -1;
                                dataRow["IS_KIMATSU_" + kyokaNo] = 0;
                                dataRow["IS_CHALLENGESEAT_" + kyokaNo] = 0;
                            }
                        }
                    }

                    // The row is added only after every semester column has been assigned.
                    dtResult.Rows.Add(dataRow);

                }

            }
            catch (Exception ex)
            {
                // Any failure is logged and rethrown as ApplicationException, with the original
                // exception kept as the inner exception.
                LoggerWrap.Error(ex.Message, ex.StackTrace);
                throw new ApplicationException("テスト準拠・発行の取得処理に失敗しました。", ex);
            }

            return dtResult;

        }

        /// <summary>
        /// テスト準拠・発行設定データ更新処理
        /// </summary>
        /// <param name="dc">コンテキストクラス</param>
        /// <param name="testSettingDataTable">テスト実施設定Table</param>
        /// <param name="setting">画面パラメータ</param>
        /// <returns>成否</returns>
        public bool SetJyunkyoHakkoSettingData(ConfigDataContext dc,
                                                DataTable testSettingDataTable,
                                                CurrentSettingValues setting)
        {
            // Returns true only when the delete and every insert succeed. A false result from dc,
            // or any exception, gives false.
            bool ret = true;
            try
            {
                // All stored rows for the grade are deleted before any insert, so the table's
                // qualifying blocks become the complete new set. A failed delete returns before
                // any insert is attempted.
                if (!dc.TEST_SETTING_DAT.Delete(setting.GakunenCd))
                {
                    return false;
                }
                // Insert preparation runs once, before the loop; each insert below goes through
                // ExecuteParametrerOfInsert.
                dc.TEST_SETTING_DAT.SetPrepareOfInsert();
                foreach (DataRow row in testSettingDataTable.Rows)
                {
                    bool compOfFlg = false;
                    // Semester blocks are found by scanning column names for 'IS_USE_'. Each such
                    // column yields at most one insert per row.
                    foreach(DataColumn column in testSettingDataTable.Columns)
                    {
                        if(column.ColumnName.Contains("IS_USE_"))
                        {
                            // Splitting on '_' and taking the third part gives the semester name.
                            // For example, 'IS_USE_2学期' splits into IS, USE and 2学期, and '2学期'
                            // then builds the names of the block's other columns.
                            string gakkiStrCd = column.ColumnName.Split('_')[2];
                            // The cast needs a Byte column. A DBNull or any other type throws, and
                            // the outer catch turns that into false.
                            compOfFlg =    (byte)row[column.ColumnName] == 1 ? 
                                            true : 
                                            false;
                            // A block is saved only when it is checked and all three codes are
                            // above -1. For example, IS_USE 1 with HAKKO_CD -1 is skipped without
                            // error.
                            if(    compOfFlg 
                                && -1 < (int)row["JYUNKYO_CD_" + gakkiStrCd]
                                && -1 < (int)row["HAKKO_CD_" + gakkiStrCd]
                                && -1 < (int)row["TEST_TYPE_CD_" + gakkiStrCd])
                            {
                                TEST_SETTING_DAT testSettingDat = new TEST_SETTING_DAT();
                                testSettingDat.NENDO = (int)row["NENDO"];
                                testSettingDat.GAKUNEN_CD = (int)row["GAKUNEN_CD"];
                                testSettingDat.KYOKA_CD = (int)row["KYOKA_CD"];
                                // Maps the semester name back to GAKKI_CD to match gakkiList: 通年
                                // becomes GAKKI_1 under GAKKI_TYPE_3 and GAKKI_4 under
                                // GAKKI_TYPE_2. A name matching none of these branches leaves
                                // GAKKI_CD unassigned.
                                if (gakkiStrCd.Equals("通年"))
                                {
                                    testSettingDat.GAKKI_CD = 
                                                    (int)GAKKI_TYPE.GAKKI_1;
                                    if(setting.GakkiseiCd
                                        == (int)GAKKISEI_TYPE.GAKKI_TYPE_2)
                                    {
                                        testSettingDat.GAKKI_CD =
                                                    (int)GAKKI_TYPE.GAKKI_4;
                                    }
                                }
                                else if (gakkiStrCd.Equals("1学期"))
                                {
                                    testSettingDat.GAKKI_CD = (int)GAKKI_TYPE.GAKKI_1;
                                }
                                else if (gakkiStrCd.Equals("2学期"))
                                {
                                    testSettingDat.GAKKI_CD = (int)GAKKI_TYPE.GAKKI_2;
                                }
                                else if (gakkiStrCd.Equals("3学期"))
                                {
                                    testSettingDat.GAKKI_CD = (int)GAKKI_TYPE.GAKKI_3;
                                }
                                else if (gakkiStrCd.Equals("前期"))
                                {
                                    testSettingDat.GAKKI_CD = (int)GAKKI_TYPE.GAKKI_4;
                                }
                                else if (gakkiStrCd.Equals("後期"))
                                {
                                    testSettingDat.GAKKI_CD = (int)GAKKI_TYPE.GAKKI_5;
                                }

                                // Only checked blocks reach this point, so IS_USE is always stored
                                // as 1.
                                testSettingDat.IS_USE = (byte)1;
                                testSettingDat.JYUNKYO_CD = (int)row["JYUNKYO_CD_" + gakkiStrCd];
                                testSettingDat.HAKKO_CD = (int)row["HAKKO_CD_" + gakkiStrCd];
                                testSettingDat.SIMPLE_TESTTYPE_CD = (int)row["TEST_TYPE_CD_" + gakkiStrCd];
                                // The bool flag columns are stored as 1 or 0.
                                testSettingDat.IS_KIMATSU = (bool)row["IS_KIMATSU_" + gakkiStrCd] == true ? 1 : 0;
                                testSettingDat.IS_CHALLENGESEAT = (bool)row["IS_CHALLENGESEAT_" + gakkiStrCd] == true ? 1 : 0;

                                // TEST_TYPE_CD combines the simple type with the two flags, while
                                // SIMPLE_TESTTYPE_CD keeps the value chosen in the grid.
                                testSettingDat.TEST_TYPE_CD = 
                                    judgeTestTypeByCheckBoxStatus(
                                                    gakkiStrCd, 
                                                    row);

                                // Stops at the first failed insert and returns false.
                                if (!dc.TEST_SETTING_DAT.ExecuteParametrerOfInsert(testSettingDat))
                                {
                                    return false;
                                }
                            }
                        }
                    }
                }
            }
            catch(Exception e)
            {
                // Exceptions are logged as warnings and reported as false, not rethrown as in
                // CreateTestSettinForGridData.
                LoggerWrap.Warning(e.Message, e.StackTrace);
                ret = false;
            }
            return ret;
        }

        /// <summary>
        /// チェック状況からテスト種別を判断する
        /// </summary>
        /// <param name="gakkiStrCd">学期コード(文字情報)</param>
        /// <param name="dr">データ行</param>
        /// <returns>テスト種別コード</returns>
        private int judgeTestTypeByCheckBoxStatus(
                                                string gakkiStrCd,
                                                DataRow dr)
        { 
            // Derives the stored test type from the semester block's simple type and its two flag
            // columns. Every branch below assigns ret, so the initial 0 is never returned.
            int ret = 0;
            // The unboxing casts need int columns, as created by CreateTestSettinForGridData.
            int simpleTestTypecd = (int)dr["TEST_TYPE_CD_" + gakkiStrCd];
            int kyokaCd = (int)dr["KYOKA_CD"];
            int chekedFlag = 0;
            // Only the five subjects named by these constants combine the flags; any other subject
            // returns its simple type unchanged.
            if(   kyokaCd == KyokaCdJapanese
                    || kyokaCd == KyokaCdSociety
                    || kyokaCd == KyokaCdMath
                    || kyokaCd == KyokaCdScience
                    || kyokaCd == KyokaCdForeignLanguage)
            {
                // chekedFlag encodes the flags as decimal digits: +1 for IS_KIMATSU_ and +10 for
                // IS_CHALLENGESEAT_, giving 0, 1, 10 or 11.
                chekedFlag = (bool)dr["IS_KIMATSU_" + gakkiStrCd] == true ? chekedFlag + 1 : chekedFlag;
                chekedFlag = (bool)dr["IS_CHALLENGESEAT_" + gakkiStrCd] == true ? chekedFlag + 10 : chekedFlag;
            }
            else
            {
                return simpleTestTypecd;
            }

            // NormalTest maps each of the four flag combinations to its own type. For example,
            // both flags set gives 1 + 10 = 11, which maps to FulltimeChallengeSeat.
            if(simpleTestTypecd == (int)TestTypeCdEnum.NormalTest)
            {
                switch(chekedFlag)
                {
                    case 0:
                        ret = (int)TestTypeNameEnum.NormalNoncurrent;
                        break;
                    case 1:
                        ret = (int)TestTypeNameEnum.Fulltime;
                        break;
                    case 10:
                        ret = (int)TestTypeNameEnum.NormalChallengeSeat;
                        break;
                    case 11:
                        ret = (int)TestTypeNameEnum.FulltimeChallengeSeat;
                        break;
                    default :
                        ret = simpleTestTypecd;
                        break;
                }

            }
            else if(simpleTestTypecd == (int)TestTypeCdEnum.BonusTest)
            {
                // BonusTest stays BonusTest when only IS_KIMATSU_ is set (1) and becomes
                // BonusNoncurrent with neither flag. When the challenge seat flag is set, it
                // returns the simple code.
                switch(chekedFlag)
                {
                    case 1:
                        ret = (int)TestTypeCdEnum.BonusTest;
                        break;
                    case 0:
                        ret = (int)TestTypeNameEnum.BonusNoncurrent;
                        break;
                    default:
                        ret = simpleTestTypecd;
                        break;
                }

            }
            else if (simpleTestTypecd == (int)TestTypeCdEnum.EventualTest)
            {
                // With the challenge seat flag set, EventualTest maps to NormalChallengeSeat (10)
                // or FulltimeChallengeSeat (11). With that flag clear (0 or 1), it returns the
                // simple code.
                switch (chekedFlag)
                {
                    case 10:
                        ret = (int)TestTypeNameEnum.NormalChallengeSeat;
                        break;
                    case 11:
                        ret = (int)TestTypeNameEnum.FulltimeChallengeSeat;
                        break;
                    case 110:
                        ret = (int)TestTypeNameEnum.EventualChallengeSeat;
                        break;
                    case 111:
                        ret = (int)TestTypeNameEnum.EventualFulltimeChallengeSeat;
                        break;
                    default:
                        ret = simpleTestTypecd;
                        break;
                }

            }
            else if (simpleTestTypecd == (int)TestTypeCdEnum.Quarterly)
            {
                switch (chekedFlag)
                {
                    case 100:
                        ret = (int)TestTypeNameEnum.QuarterlyChallengeSeat;
                        break;
                    case 101:
                        ret = (int)TestTypeNameEnum.QuarterlyFulltimeChallengeSeat;
                        break;
                    case 110:
                        ret = (int)TestTypeNameEnum.EventualChallengeSeat;
                        break;
                    case 111:
                        ret = (int)TestTypeNameEnum.EventualFulltimeChallengeSeat;
                        break;
                    default:
                        ret = simpleTestTypecd;
                        break;
                }

            }
            else
            {
                // Simple types other than the four handled above are returned unchanged.
                ret = simpleTestTypecd;
            }


            return ret;

        }

        #endregion

    }

}
