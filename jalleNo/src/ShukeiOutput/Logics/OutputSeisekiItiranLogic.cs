/*
 * Builds the layout and the data for a per-pupil results table in a grid. SetScaleOfGrid fills the
 * shared gridScaleData with sizes and fonts, and AddDataColumnLeft and AddDataColumnRight read
 * those sizes, so the scale has to be set first. The left builder describes the number, name and
 * term label columns. The right builder uses the list from GetKantenEachOfKyoka to describe, for
 * each subject, one column per viewpoint plus a total column, with one cell per term.
 * CreateTokutenForGridData fills a DataTable whose column names match the layout's ColumnName
 * values, and GetDispGakki decides from the settings which terms are hidden.
 */
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Windows.Forms;
using zaltaZo.Common.Logics;
using zaltaZo.Data.Entities;
using System;
using zaltaZo.Base.Extensions;
using zaltaZo.Common.Misc;
using zaltaZo.Data.Constants;
using zaltaZo.Data.Enums;
using zaltaZo.ShukeiOutput.Logics;
using zaltaZo.Common.Utils;
using jalleNo.Common.Logics;
using static zaltaZo.Common.GlobalFLagEnum;
namespace jalleNo.ShukeiOutput.Logics
{
    /// <summary>
    /// 成績一覧表処理ロジック
    /// </summary>
    public class OutputSeisekiItiranLogic : BaseLogic, IOutputSeisekiItiranLogic
    {

        public int newgakkiCount { get; set; }

        /// <summary>
        /// 設定値を画面へ反映する
        /// </summary>
        /// <param name="setting">設定情報</param>
        /// <remarks>Gridスケール用クラスを作成し、各種設定を取得して関連パラメータに設定する。</remarks>
        public override void SetScaleOfGrid(CurrentSettingValues setting)
        {
            // Every call replaces gridScaleData with a fresh object, and both column builders read
            // it. Any IsLargeFontMode value other than true selects the smaller sizes, so the name
            // column is 120 wide instead of 180 and score text is 11 points instead of 16.
            gridScaleData = new GridScaleData();
            gridScaleData.DUMMY_WIDTH = gridScaleData.DUMMY_HEIGHT = 1;
            gridScaleData.SYUSSEKIBANGO_WIDTH = (setting.AppRecodeData.IsLargeFontMode == true) ? 45 : 30;
            gridScaleData.JIDO_NAME_WIDTH = (setting.AppRecodeData.IsLargeFontMode == true) ? 180 : 120;
            gridScaleData.DEFAULT_WIDTH = (setting.AppRecodeData.IsLargeFontMode == true) ? 60 : 45;
            gridScaleData.DEFAULT_HEIGHT = (setting.AppRecodeData.IsLargeFontMode == true) ? 30 : 25;
            // NARROW_HEIGHT stays 21 in both modes, unlike the other heights.
            gridScaleData.NARROW_HEIGHT = 21;
            gridScaleData.FONT_SIZE_JIDO_NAME = (setting.AppRecodeData.IsLargeFontMode == true) ? 14f : 9f;
            gridScaleData.FONT_SIZE_SYUKKETU_BANGO = (setting.AppRecodeData.IsLargeFontMode == true) ? 14f : 9f;
            gridScaleData.FONT_SIZE_CAPTION = (setting.AppRecodeData.IsLargeFontMode == true) ? 14f : 9f;
            gridScaleData.FONT_SIZE_CAPTION_SMALL = (setting.AppRecodeData.IsLargeFontMode == true) ? 12f : 8f;
            gridScaleData.FONT_SIZE_SCORE = (setting.AppRecodeData.IsLargeFontMode == true) ? 16f : 11f;
        }

        /// <summary>
        /// [データ列]追加する列（左）
        /// </summary>
        /// <returns >
        /// カラム設定データコレクションを返す。
        /// </returns>
        /// <remarks>
        /// 各カラムをグリッド情報クラスに設定する記述が多くみにくいので、
        /// [AddGridColumnSettingコレクション]を作成してAddメソッドを呼び出す形に改装。
        /// </remarks>
        public List<AddGridColumnSetting> AddDataColumnLeft(CurrentSettingValues setting)
        {
            var result = new List<AddGridColumnSetting>();

            // Counted over every entry of gakkiList, and used as the vertical span of the number
            // and name columns.
            int gakkiColCount = gakkiList.Count(); // 学期の数
            // OriginXY is [column, row] and SpanXY is [width, height] in grid cells. Row 0 holds
            // group headers, row 1 holds column headers, and rows 2 and up hold one row per term.
            int columnIndex = 0; // 列タグ

            // Group header at the top left, spanning the three left columns (3 wide, 1 high) and
            // no rows below it.
            result.Add(new AddGridColumnSetting()
            {
                ColumnName = "HEAD_KANTEN",
                HeaderCaption = "観点",
                OriginXY = new[] { columnIndex, 0 },
                SpanXY = new[] { 3, 1 },
                PreferredLabelSizeWH = new System.Drawing.Size(gridScaleData.DUMMY_WIDTH, gridScaleData.DEFAULT_HEIGHT),
                LabelPosition = InfragisticsLabelPosition.Top,
                HeaderTextHAlign = InfragisticsHAlign.Center,
                HeaderFontSize = gridScaleData.FONT_SIZE_CAPTION
            });

            // The pupil number sits at column 0 from row 1 and reaches down across the term rows.
            // Its label is four default heights tall, the same height the viewpoint headers use in
            // AddDataColumnRight.
            result.Add(new AddGridColumnSetting()
            {
                ColumnName = "SYUSSEKI_BANGO",
                HeaderCaption = "番\n号",
                OriginXY = new[] { columnIndex, 1 },
                SpanXY = new[] { 1, gakkiColCount },
                LabelSpan = 1,
                PreferredLabelSizeWH = new System.Drawing.Size(gridScaleData.SYUSSEKIBANGO_WIDTH, gridScaleData.DEFAULT_HEIGHT * 4),
                PreferredCellSizeWH = new System.Drawing.Size(gridScaleData.SYUSSEKIBANGO_WIDTH, gridScaleData.DUMMY_HEIGHT),
                LabelPosition = InfragisticsLabelPosition.Left,
                HeaderTextHAlign = InfragisticsHAlign.Center,
                TextHAlign = InfragisticsHAlign.Center,
                TextVAlign = InfragisticsVAlign.Middle,
                BackColor = System.Drawing.Color.LightYellow,
                HeaderFontSize = gridScaleData.FONT_SIZE_CAPTION,
                CellFontSize = gridScaleData.FONT_SIZE_SYUKKETU_BANGO
            });
            // Each increment moves the next column one place right, giving number at 0, name at 1
            // and the term label at 2.
            columnIndex++;

            result.Add(new AddGridColumnSetting()
            {
                ColumnName = "JIDO_NAME",
                HeaderCaption = "単元\n名前",
                OriginXY = new[] { columnIndex, 1 },
                SpanXY = new[] { 1, gakkiColCount },
                LabelSpan = 1,
                PreferredLabelSizeWH = new System.Drawing.Size(gridScaleData.JIDO_NAME_WIDTH, gridScaleData.DEFAULT_HEIGHT * 4),
                PreferredCellSizeWH = new System.Drawing.Size(gridScaleData.JIDO_NAME_WIDTH, gridScaleData.DUMMY_HEIGHT),
                LabelPosition = InfragisticsLabelPosition.Left,
                HeaderTextHAlign = InfragisticsHAlign.Center,
                TextHAlign = InfragisticsHAlign.Left,
                TextVAlign = InfragisticsVAlign.Middle,
                BackColor = System.Drawing.Color.LightYellow,
                IsReadOnly = true,
                HeaderFontSize = gridScaleData.FONT_SIZE_CAPTION,
                CellFontSize = gridScaleData.FONT_SIZE_JIDO_NAME
            });
            columnIndex++;

            // Term header at column 2, row 1. The loop below adds one label cell per term under it
            // in the same column.
            result.Add(new AddGridColumnSetting()
            {
                ColumnName = "HEAD_GAKKI",
                HeaderCaption = "学\n期",
                OriginXY = new[] { columnIndex, 1 },
                SpanXY = new[] { 1, 1 },
                PreferredLabelSizeWH = new System.Drawing.Size(gridScaleData.DEFAULT_WIDTH, gridScaleData.DEFAULT_HEIGHT * 4),
                LabelPosition = InfragisticsLabelPosition.Top,
                HeaderTextHAlign = InfragisticsHAlign.Center,
                IsReadOnly = true,
                HeaderFontSize = gridScaleData.FONT_SIZE_CAPTION
            });

            // Starts at 1 and is pre-incremented, so the first term lands on row 2. For term type
            // 3 the codes 1, 2, 3 and 9 land on rows 2, 3, 4 and 5.
            var rowIndex = 1; // 行タグ
            foreach (var gakki in gakkiList.Where(q => q.GAKKI_TYPE_CD == setting.GakkiseiCd).ToList())
            {
                // A term switched off in the settings still gets its entry, only with InnerFlg
                // set, so the column names stay the same whichever terms are shown.
                bool dispGakki = GetDispGakki(gakki.GAKKI_CD, setting);
                result.Add(new AddGridColumnSetting()
                {
                    InnerFlg = !dispGakki,
                    ColumnName = "GAKKI_DISP_" + gakki.GAKKI_CD,
                    HeaderCaption = string.Empty,
                    OriginXY = new[] { columnIndex, ++rowIndex },
                    SpanXY = new[] { 1, 1 },
                    PreferredCellSizeWH = new System.Drawing.Size(gridScaleData.DEFAULT_WIDTH, gridScaleData.DEFAULT_HEIGHT),
                    LabelPosition = InfragisticsLabelPosition.Right,
                    TextHAlign = InfragisticsHAlign.Center,
                    TextVAlign = InfragisticsVAlign.Middle,
                    IsReadOnly = true,
                    CellFontName = "ＭＳ ゴシック",
                    CellFontSize = gridScaleData.FONT_SIZE_SCORE
                });
            }

            // ソート用列
            result.Add(new AddGridColumnSetting()
            {
                ColumnName = "JIDO_CD",
                HeaderCaption = string.Empty,
                InnerFlg = true
            });

            return result;
        }

        /// <summary>
        /// [データ列]追加する列（右）
        /// </summary>
        /// <param name="kantenEachOfKyoka">教科観点情報</param>
        /// <param name="setting">設定情報</param>
        /// <returns >
        /// カラム設定データコレクションを返す。
        /// </returns>
        /// <remarks>
        /// 各カラムをグリッド情報クラスに設定する記述が多くみにくいので、
        /// [AddGridColumnSettingコレクション]を作成してAddメソッドを呼び出す形に改装。
        /// </remarks>
        public List<AddGridColumnSetting> AddDataColumnRight(List<TangenOrKantenEachOfOther> kantenEachOfKyoka, CurrentSettingValues setting)
        {
            // Entries are added subject by subject, left to right, and then the hidden sort
            // columns are appended at the end.
            var result = new List<AddGridColumnSetting>();


            // Code 9 appears under both term types in gakkiList, so filtering by GakkiseiCd first
            // keeps the term codes unique within the selection.
            var gakkiData = gakkiList.Where(q => q.GAKKI_TYPE_CD == setting.GakkiseiCd).ToList();
            // Advances once per viewpoint and once per subject total. A subject with 3 viewpoints
            // starting at column c takes columns c to c+3, and the next subject starts at c+4.
            int columnIndex = 0; // 列タグ
            // 評価表示モードは変数と区別しやすいように大文字で記載しています。
            var SHOUZIKU_MODE = setting.DispModeType == DISP_MODE.TOKUTEN ? InfragisticsHAlign.Right : InfragisticsHAlign.Center;

            // Each subject adds a group header, then a header and one cell per term for each
            // viewpoint, then a total header and its term cells.
            foreach (var itemKyoka in kantenEachOfKyoka.ToList())
            {
                string kyokaCode = itemKyoka.KYOKA_CD.ToString();
                string kyokaName = itemKyoka.KYOKA_NAME.ToString() ?? string.Empty;

                // One column per viewpoint plus one for the total, so the subject header spans
                // exactly the columns this iteration adds. A subject with no viewpoints spans only
                // its total column.
                int totalRowspan = itemKyoka.KantenData.Count() + 1;
                result.Add(new AddGridColumnSetting()
                {
                    ColumnName = "HEAD_KYOKA_" + kyokaCode,
                    HeaderCaption = kyokaName,
                    OriginXY = new[] { columnIndex, 0 },
                    SpanXY = new[] { totalRowspan, 1 },
                    PreferredLabelSizeWH = new System.Drawing.Size(gridScaleData.DUMMY_WIDTH, gridScaleData.DEFAULT_HEIGHT),
                    LabelPosition = InfragisticsLabelPosition.Top,
                    HeaderTextHAlign = InfragisticsHAlign.Center,
                    IsReadOnly = true,
                    HeaderFontSize = gridScaleData.FONT_SIZE_CAPTION
                });

                // 態度を表示するかどうか
                var dispAttitude = setting.DispItiranKanitai == BOOL_YES_NO.YES;

                foreach (var itemKanten in itemKyoka.KantenData.ToList())
                {
                    string kantenCode = itemKanten.KANTEN_CD.ToString();

                    // 態度は束態度まで含めたかったので、それに従った場合の非表示にする条件
                    var dispTotalKanten = true;
                    // Only the attitude viewpoint depends on DispItiranKanitai. Other viewpoints
                    // stay visible as far as this flag goes, while their term cells still follow
                    // GetDispGakki.
                    if (itemKanten.KANTEN_CD == Constants.KantenCdAttitude)
                    {
                        dispTotalKanten = dispAttitude;
                    }

                    // The viewpoint header goes in row 1 of the current column. It is four default
                    // heights tall, with its text turned -90 degrees.
                    result.Add(new AddGridColumnSetting()
                    {
                        InnerFlg = !dispTotalKanten,
                        ColumnName = "HEAD_KANTEN_" + kyokaCode + "_" + kantenCode,
                        HeaderCaption = itemKanten.KANTEN_NAME,
                        OriginXY = new[] { columnIndex, 1 },
                        SpanXY = new[] { 1, 1 },
                        PreferredLabelSizeWH = new System.Drawing.Size(gridScaleData.DEFAULT_WIDTH, gridScaleData.DEFAULT_HEIGHT * 4),
                        LabelPosition = InfragisticsLabelPosition.Top,
                        TextOrientation = InfragisticsTextOrientationInfo.HorizontalNegative90Degrees,
                        HeaderTextHAlign = InfragisticsHAlign.Center,
                        IsReadOnly = true,
                        HeaderFontSize = gridScaleData.FONT_SIZE_CAPTION
                    });

                    // Reset for each viewpoint, so the term cells of every column start again at
                    // row 2.
                    var rowIndex = 1; // 行タグ
                    foreach (var gakki in gakkiData)
                    {
                        string gakkiCode = gakki.GAKKI_CD.ToString();

                        bool dispGakki = GetDispGakki(gakki.GAKKI_CD, setting);

                        // Named TOKUTEN_{subject}_{viewpoint}_{term}; subject 1, viewpoint 2 and
                        // term 3 give TOKUTEN_1_2_3, the name CreateTokutenForGridData gives the
                        // matching DataTable column. The cell is hidden when either the viewpoint
                        // or the term is off. Viewpoints not of type TUCHI are centred; TUCHI
                        // cells are right-aligned in TOKUTEN display mode and centred otherwise.
                        result.Add(new AddGridColumnSetting()
                        {
                            InnerFlg = !dispTotalKanten || !dispGakki,
                            ColumnName = "TOKUTEN_" + kyokaCode + "_" + kantenCode + "_" + gakkiCode,
                            HeaderCaption = string.Empty,
                            OriginXY = new[] { columnIndex, ++rowIndex },
                            SpanXY = new[] { 1, 1 },
                            PreferredCellSizeWH = new System.Drawing.Size(gridScaleData.DEFAULT_WIDTH, gridScaleData.DEFAULT_HEIGHT),
                            LabelPosition = InfragisticsLabelPosition.Right,
                            TextHAlign = itemKanten.HYOKA_TYPE != HYOKA_TYPE.TUCHI ? InfragisticsHAlign.Center : SHOUZIKU_MODE,
                            TextVAlign = InfragisticsVAlign.Middle,
                            IsReadOnly = true,
                            CellFontName = "ＭＳ ゴシック",
                            CellFontSize = gridScaleData.FONT_SIZE_SCORE
                        });
                    }
                    // Move right only after all term cells of this viewpoint are added, because
                    // they share one column.
                    columnIndex++;
                }

                // 合計
                var dispTotal = setting.DispItiranGoukei == BOOL_YES_NO.YES;
                // The subject's total column is hidden unless DispItiranGoukei is YES. Its header
                // text turns 90 degrees, the opposite direction from the viewpoint headers.
                result.Add(new AddGridColumnSetting()
                {
                    InnerFlg = !dispTotal,
                    ColumnName = "HEAD_KANTEN_" + kyokaCode + "_GOKEI",
                    HeaderCaption = "合\u3000計",
                    OriginXY = new[] { columnIndex, 1 },
                    SpanXY = new[] { 1, 1 },
                    PreferredLabelSizeWH = new System.Drawing.Size(gridScaleData.DEFAULT_WIDTH, gridScaleData.DEFAULT_HEIGHT * 4),
                    LabelPosition = InfragisticsLabelPosition.Top,
                    TextOrientation = InfragisticsTextOrientationInfo.Horizontal90Degrees,
                    HeaderTextHAlign = InfragisticsHAlign.Center,
                    IsReadOnly = true,
                    HeaderFontSize = gridScaleData.FONT_SIZE_CAPTION
                });

                // Separate row counter for the total cells, again starting at row 2.
                int rowIndexTotal = 1;
                foreach (var gakki in gakkiData)
                {
                    string gakkiCode = gakki.GAKKI_CD.ToString();
                    bool dispGakki = GetDispGakki(gakki.GAKKI_CD, setting);
                    // Named TOKUTEN_{subject}_GOKEI_{term} to match the total columns in
                    // CreateTokutenForGridData. These cells always follow the display-mode
                    // alignment and have a light grey background.
                    result.Add(new AddGridColumnSetting()
                    {
                        InnerFlg = !dispTotal || !dispGakki,
                        ColumnName = "TOKUTEN_" + kyokaCode + "_GOKEI_" + gakkiCode,
                        HeaderCaption = string.Empty,
                        OriginXY = new[] { columnIndex, ++rowIndexTotal },
                        SpanXY = new[] { 1, 1 },
                        PreferredCellSizeWH = new System.Drawing.Size(gridScaleData.DEFAULT_WIDTH, gridScaleData.DEFAULT_HEIGHT),
                        LabelPosition = InfragisticsLabelPosition.Right,
                        TextHAlign = SHOUZIKU_MODE,
                        TextVAlign = InfragisticsVAlign.Middle,
                        IsReadOnly = true,
                        BackColor = System.Drawing.Color.LightGray,
                        CellFontName = "ＭＳ ゴシック",
                        CellFontSize = gridScaleData.FONT_SIZE_SCORE
                    });

                }
                // The next subject starts to the right of this total column.
                columnIndex++;
            }

            // ソート用列(左の列を隠しているとinnnergridのソート設定にエラーが出てしまうので、隠しでぶっこんでる)
            result.Add(new AddGridColumnSetting()
            {
                ColumnName = "SYUSSEKI_BANGO",
                HeaderCaption = string.Empty,
                InnerFlg = true
            });
            result.Add(new AddGridColumnSetting()
            {
                ColumnName = "JIDO_CD",
                HeaderCaption = string.Empty,
                InnerFlg = true
            });
            result.Add(new AddGridColumnSetting()
            {
                ColumnName = "JIDO_NAME",
                HeaderCaption = string.Empty,
                InnerFlg = true
            });
            // Hidden term label columns, one per term of the selected type, named as in
            // AddDataColumnLeft.
            foreach (var gakki in gakkiData)
            {
                var columnName = "GAKKI_DISP_" + gakki.GAKKI_CD.ToString();
                result.Add(new AddGridColumnSetting()
                {
                    ColumnName = columnName,
                    HeaderCaption = string.Empty,
                    InnerFlg = true
                });
            }

            return result;
        }

        /// <summary>
        /// 教科観点情報の取得
        /// </summary>
        /// <returns >
        /// 教科観点情報
        /// </returns>
        /// <remarks>
        /// 表示教科の設定に従って教科を絞り込み、教科ごとの観点情報を取得する。
        /// </remarks>
        public List<TangenOrKantenEachOfOther> GetKantenEachOfKyoka(List<KyokaData> kyokaData, List<KantenData> kantenData, CurrentSettingValues setting)
        {
            // The order of this list follows the filtered subjects, and it sets the subject order
            // in both the layout and the DataTable.
            var result = new List<TangenOrKantenEachOfOther>();
            try
            {
                List<KyokaData> kyokaDatas;

                // 取得対象の教科取得
                switch (setting.DispKyoka)
                {
                    // Each known mode keeps the subjects whose matching flag is exactly 1 and
                    // sorts them by ORDERNO. Any other mode keeps the input list unfiltered and in
                    // its original order.
                    case DISP_KYOKA.HYOJYUN:
                        kyokaDatas = kyokaData.Where(q => q.IS_MAIN == 1).OrderBy(o => o.ORDERNO).ToList();
                        break;
                    case DISP_KYOKA.ALL:
                        kyokaDatas = kyokaData.Where(q => q.IS_ALL == 1).OrderBy(o => o.ORDERNO).ToList();
                        break;
                    case DISP_KYOKA.OTHER:
                        kyokaDatas = kyokaData.Where(q => q.IS_OTHER == 1).OrderBy(o => o.ORDERNO).ToList();
                        break;
                    default:
                        kyokaDatas = kyokaData;
                        break;
                }

                // A subject with no viewpoints left after filtering still gets an entry with an
                // empty KantenData.
                foreach (var itemKyoka in kyokaDatas.ToList())
                {
                    // Viewpoints are matched by subject code, the two BUNKATU total kinds are
                    // dropped, and the rest are sorted by YOROKU_ORDERNO. This order becomes the
                    // left-to-right viewpoint order in AddDataColumnRight.
                    result.Add(new TangenOrKantenEachOfOther
                    {
                        KYOKA_CD = itemKyoka.KYOKA_CD,
                        KYOKA_NAME = itemKyoka.KYOKA_NAME,
                        KantenData = kantenData
                                        .Where(q => q.KYOKA_CD == itemKyoka.KYOKA_CD && q.BUNKATU != BunkatuCd.KnowledgeAndSkillTotal && q.BUNKATU != BunkatuCd.ThinkingTotal)
                                        .OrderBy(o => o.YOROKU_ORDERNO)
                                        .ToList()
                    });
                }
            }
            catch (Exception e)
            {
                // Any failure is logged and then rethrown as an ApplicationException that carries
                // the original exception as its inner exception.
                LoggerWrap.Error(e.Message, e.StackTrace);
                throw new ApplicationException("得点の取得処理に失敗しました。", e);
            }

            return result;
        }

        /// <summary>
        /// グリッド用得点データの取得
        /// </summary>
        /// <param name="kantenEachOfKyoka">教科観点情報</param>
        /// <param name="gakkiData">学期情報</param>
        /// <param name="jidoTokutenData">児童得点情報</param>
        /// <param name="jidoKanitaiData">児童観点態度情報</param>
        /// <param name="jidoData">児童情報</param>
        /// <param name="hyokaKijyunData">評価基準情報</param> 
        /// <param name="setting">設定情報</param>
        /// <returns >
        /// 得点情報データテーブル
        /// </returns>
        public DataTable CreateTokutenForGridData(
            List<TangenOrKantenEachOfOther> kantenEachOfKyoka, List<GakkiData> gakkiData,
            List<JidoTokutenData> jidoTokutenData, List<JidoTokutenData> jidoKanitaiData, List<JidoData> jidoData,
            List<HyokakijyunData> hyokaKijyunData, CurrentSettingValues setting
            )
        {
            var returnDataTable = new DataTable();
            try
            {
                // Row term labels come from gakkiList filtered by the selected type, while the
                // term columns and score loops use the gakkiData argument. Every code in the
                // filtered list needs a GAKKI_DISP_ column built from the argument; otherwise
                // assigning the row value throws and ends in the ApplicationException below.
                var gakkiDatas = gakkiList.Where(q => q.GAKKI_TYPE_CD == setting.GakkiseiCd).ToList();

                // 評価基準値
                var kijyunABC = new Hyokakijyun
                {
                    DispKijyunA = "A",
                    DispKijyunB = "B",
                    DispKijyunC = "C"
                };
                // 評価基準値
                var kijyunGoukeiABC = new Hyokakijyun
                {
                    DispKijyunA = "A",
                    DispKijyunB = "B",
                    DispKijyunC = "C"
                };

                // Column names match the ColumnName values from AddDataColumnLeft and
                // AddDataColumnRight.
                returnDataTable.Columns.Add("JIDO_CD", typeof(int));
                returnDataTable.Columns.Add("SYUSSEKI_BANGO", typeof(int));
                returnDataTable.Columns.Add("JIDO_NAME", typeof(string));

                foreach (var gakki in gakkiData.ToList())
                {
                    returnDataTable.Columns.Add("GAKKI_DISP_" + gakki.GAKKI_CD.ToString(), typeof(string));
                }

                foreach (var kyoka in kantenEachOfKyoka.ToList())
                {
                    string kyokaCode = kyoka.KYOKA_CD.ToString();

                    // Viewpoint columns are added in ORDERNO order, and all of a subject's total
                    // columns follow them. With 2 viewpoints and 4 terms, a subject gets 8 score
                    // columns followed by 4 total columns.
                    foreach (var kanten in kyoka.KantenData.OrderBy(o => o.ORDERNO).ToList())
                    {
                        // 観点コード
                        string kantenCode = kanten.KANTEN_CD.ToString();
                        foreach (var gakki in gakkiData.ToList())
                        {
                            string gakkiCode = gakki.GAKKI_CD.ToString();
                            string columnName = kyokaCode + "_" + kantenCode + "_" + gakkiCode;

                            returnDataTable.Columns.Add("TOKUTEN_" + columnName, typeof(string));
                        }
                    }

                    foreach (var gakki in gakkiData.ToList())
                    {
                        string gakkiCode = gakki.GAKKI_CD.ToString();

                        string columnName = kyokaCode + "_" + "GOKEI" + "_" + gakkiCode;
                        returnDataTable.Columns.Add("TOKUTEN_" + columnName, typeof(string));
                    }
                }

                // One row per pupil. Any cell not assigned below stays DBNull.
                foreach (var jido in jidoData.ToList())
                {
                    var newRow = returnDataTable.NewRow();
                    newRow["SYUSSEKI_BANGO"] = jido.SYUSSEKI_BANGO;
                    newRow["JIDO_CD"] = jido.JIDO_CD;
                    newRow["JIDO_NAME"] = jido.JIDO_NAME;

                    foreach (var gakki in gakkiDatas.ToList())
                    {
                        newRow["GAKKI_DISP_" + gakki.GAKKI_CD.ToString()] = gakki.GAKKI_NAME;
                    }

                    foreach (var kyoka in kantenEachOfKyoka.ToList())
                    {
                        string kyokaCode = kyoka.KYOKA_CD.ToString();
                        foreach (var gakki in gakkiData.ToList())
                        {
                            // The first record for this pupil, term and subject supplies every
                            // TUCHI viewpoint score and the total for that subject and term.
                            // Without such a record, those cells stay empty.
                            var jidoTokutenItem = jidoTokutenData.FirstOrDefault(q =>
                                    q.JidoData.JIDO_CD == jido.JIDO_CD
                                    && q.GAKKI_CD == gakki.GAKKI_CD
                                    && q.KYOKA_CD == kyoka.KYOKA_CD
                                );

                            // 観点別
                            string gakkiCode = gakki.GAKKI_CD.ToString();

                            foreach (var kanten in kyoka.KantenData.OrderBy(o => o.ORDERNO).ToList())
                            {
                                // 観点コード
                                string kantenCode = kanten.KANTEN_CD.ToString();
                                // kijyunABC is a single object reused for every cell, so both
                                // thresholds are overwritten on each pass. When no criteria row
                                // matches the term, subject and viewpoint, A and B fall back to 90
                                // and 60.
                                var kyokaKijyunData = hyokaKijyunData.FirstOrDefault(q => q.GAKKI_CD == gakki.GAKKI_CD && q.KYOKA_CD == kyoka.KYOKA_CD && q.KANTEN_CD == kanten.KANTEN_CD);
                                if (kyokaKijyunData != null)
                                {
                                    kijyunABC.ValueKijyunA = kyokaKijyunData.HYOKA_KIJYUN_A;
                                    kijyunABC.ValueKijyunB = kyokaKijyunData.HYOKA_KIJYUN_B;
                                }
                                else
                                {
                                    kijyunABC.ValueKijyunA = 90;
                                    kijyunABC.ValueKijyunB = 60;
                                }
                                string columnName = kyokaCode + "_" + kantenCode + "_" + gakkiCode;
                                // Viewpoints not of type TUCHI show HYOKA_ABC from
                                // jidoKanitaiData. That lookup matches pupil, term and subject but
                                // not the viewpoint, so each such viewpoint gets the first
                                // matching grade, or an empty string when there is none.
                                if (kanten.HYOKA_TYPE != HYOKA_TYPE.TUCHI)
                                {
                                    var jidoKanitaiItem = jidoKanitaiData.FirstOrDefault(q =>
                                            q.JidoData.JIDO_CD == jido.JIDO_CD
                                            && q.GAKKI_CD == gakki.GAKKI_CD
                                            && q.KYOKA_CD == kyoka.KYOKA_CD
                                        );

                                    // 態度
                                    newRow["TOKUTEN_" + columnName] = jidoKanitaiItem != null ? jidoKanitaiItem.HYOKA_ABC : string.Empty;
                                }
                                else if (jidoTokutenItem != null)
                                {
                                    // 得点
                                    var totatudoInt = jidoTokutenItem.TotatudoList[kanten.KANTEN_CD];

                                    // The score is looked up in TotatudoList by viewpoint code. In
                                    // ALPHABET mode a null score leaves the cell empty, and any
                                    // other score becomes a letter through GetHanteiABC against
                                    // the thresholds just set; in other modes ToNullOrString
                                    // writes the score value.
                                    if (setting.DispModeType == DISP_MODE.ALPHABET)
                                    {
                                        //ＡＢＣ評価表示がONのときのみ
                                        if (totatudoInt != null)
                                        {
                                            newRow["TOKUTEN_" + columnName] = GetHanteiABC((int)totatudoInt, kijyunABC);
                                        }
                                    }
                                    else
                                    {
                                        newRow["TOKUTEN_" + columnName] = totatudoInt.ToNullOrString();
                                    }
                                }
                            }

                            // 合計

                            var kyokaGoukeiKijyunData = hyokaKijyunData.FirstOrDefault(q => q.GAKKI_CD == gakki.GAKKI_CD && q.KYOKA_CD == kyoka.KYOKA_CD && q.KANTEN_CD == 99);
                            // Subject totals use the criteria row whose KANTEN_CD is 99 and keep
                            // their thresholds in the separate kijyunGoukeiABC, with the same 90
                            // and 60 fallback.
                            if (kyokaGoukeiKijyunData != null)
                            {
                                kijyunGoukeiABC.ValueKijyunA = kyokaGoukeiKijyunData.HYOKA_KIJYUN_A;
                                kijyunGoukeiABC.ValueKijyunB = kyokaGoukeiKijyunData.HYOKA_KIJYUN_B;
                            }
                            else
                            {
                                kijyunGoukeiABC.ValueKijyunA = 90;
                                kijyunGoukeiABC.ValueKijyunB = 60;
                            }

                            string columnName2 = kyokaCode + "_" + "GOKEI" + "_" + gakkiCode;
                            if (jidoTokutenItem != null)
                            {
                                // TOTATUDO_GOKEI is read by property name through GetPropertyValue
                                // and cast to int?. It is then written the same way as a viewpoint
                                // score.
                                var totatudoInt = (int?)jidoTokutenItem.GetPropertyValue("TOTATUDO_GOKEI");
                                if (setting.DispModeType == DISP_MODE.ALPHABET)
                                {
                                    //ＡＢＣ評価表示がONのときのみ
                                    if (totatudoInt != null)
                                    {
                                        newRow["TOKUTEN_" + columnName2] = GetHanteiABC((int)totatudoInt, kijyunGoukeiABC);
                                    }
                                }
                                else
                                {
                                    newRow["TOKUTEN_" + columnName2] = totatudoInt.ToNullOrString();
                                }
                            }
                        }
                    }
                    // The row is added only after every subject and term for the pupil has been
                    // filled.
                    returnDataTable.Rows.Add(newRow);
                }
            }
            catch (Exception e)
            {
                LoggerWrap.Error(e.Message, e.StackTrace);
                throw new ApplicationException("得点の取得処理に失敗しました。", e);
            }

            return returnDataTable;
        }

        /// <summary>
        /// Builds a pupil-only table with number, code, name and one GAKKI_DISP_ column per term of
        /// the selected type. Each row holds the term names, such as 1, 2, 3 and 年 for type 3, and
        /// the table has none of the TOKUTEN_ score columns.
        /// </summary>
        public DataTable GetJidoData(List<JidoData> jidoData, CurrentSettingValues setting)
        {
            var gakkiDatas = gakkiList.Where(
                q => q.GAKKI_TYPE_CD == setting.GakkiseiCd
                ).ToList();

            var returnDataTable = new DataTable();
            // Here SYUSSEKI_BANGO is the first column, while CreateTokutenForGridData adds JIDO_CD
            // first.
            returnDataTable.Columns.Add("SYUSSEKI_BANGO", typeof(int));
            returnDataTable.Columns.Add("JIDO_CD", typeof(int));
            returnDataTable.Columns.Add("JIDO_NAME", typeof(string));
            foreach (var gakki in gakkiDatas.ToList())
            {
                returnDataTable.Columns.Add("GAKKI_DISP_" + gakki.GAKKI_CD.ToString(), typeof(string));
            }

            foreach (var jido in jidoData.ToList())
            {
                var newRow = returnDataTable.NewRow();
                newRow["SYUSSEKI_BANGO"] = jido.SYUSSEKI_BANGO;
                newRow["JIDO_CD"] = jido.JIDO_CD;
                newRow["JIDO_NAME"] = jido.JIDO_NAME;

                foreach (var gakki in gakkiDatas.ToList())
                {
                    newRow["GAKKI_DISP_" + gakki.GAKKI_CD.ToString()] = gakki.GAKKI_NAME;
                }
                returnDataTable.Rows.Add(newRow);
            }

            return returnDataTable;
        }

        /// <summary>
        /// 学期が画面表示するものかどうかを返す
        /// </summary>
        /// <param name="gakkiCode">学期コード</param>
        /// <param name="setting">設定情報</param>
        /// <returns>
        /// 画面表示するかどうか
        /// </returns>
        private bool GetDispGakki(int gakkiCode, CurrentSettingValues setting)
        {
            // Any code not listed in the switch counts as shown.
            bool dispGakki = true;
            switch (gakkiCode)
            {
                // Codes 4 and 5 of term type 2 reuse the first and second term switches. Code 3
                // exists only for type 3, and code 9, the yearly entry of both types, follows
                // DispGakki_Nenkan.
                case 1:
                case 4:
                    dispGakki = setting.DispGakki_One == BOOL_YES_NO.YES;
                    break;
                case 2:
                case 5:
                    dispGakki = setting.DispGakki_Two == BOOL_YES_NO.YES;
                    break;
                case 3:
                    dispGakki = setting.DispGakki_Three == BOOL_YES_NO.YES;
                    break;
                case 9:
                    dispGakki = setting.DispGakki_Nenkan == BOOL_YES_NO.YES;
                    break;
            }

            return dispGakki;
        }

        /// <summary>
        /// 学期情報リスト
        /// </summary>
        private GakkiData[] gakkiList = new GakkiData[]{
             new GakkiData() { GAKKI_TYPE_CD = 3 ,GAKKI_CD = 1, GAKKI_NAME = "1"}, 
             new GakkiData() { GAKKI_TYPE_CD = 3 ,GAKKI_CD = 2, GAKKI_NAME = "2"}, 
             new GakkiData() { GAKKI_TYPE_CD = 3 ,GAKKI_CD = 3, GAKKI_NAME = "3"}, 
             new GakkiData() { GAKKI_TYPE_CD = 3 ,GAKKI_CD = 9, GAKKI_NAME = "年"}, 
             new GakkiData() { GAKKI_TYPE_CD = 2 ,GAKKI_CD = 4, GAKKI_NAME = "前"}, 
             new GakkiData() { GAKKI_TYPE_CD = 2 ,GAKKI_CD = 5, GAKKI_NAME = "後"}, 
             new GakkiData() { GAKKI_TYPE_CD = 2 ,GAKKI_CD = 9, GAKKI_NAME = "年"},
        };

    }
}
