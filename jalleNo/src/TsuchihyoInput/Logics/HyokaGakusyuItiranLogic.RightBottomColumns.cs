/*
 * Builds the header-cell layout for the right-hand summary area of an evaluation list grid,
 * returning one AddGridColumnSetting per header cell. For each subject in kyokaHasKantenData it
 * adds, per viewpoint, a full-height caption column followed by a column of five stacked count
 * cells, then one five-cell column for the subject's rating. The captions come from
 * GetTotalCountEachOfKanten, read by a running index that continues across subjects. After the
 * subjects it calls ReTotalCountEachOfJido and then TotalCount on the same table, and appends
 * full-height grand-total columns. Two counters drive placement: columnCntGrid is the grid x
 * position and columnCnt is the count-list index.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using zaltaZo.Common;
using zaltaZo.Common.Logics;
using zaltaZo.Common.Misc;
using zaltaZo.Data.Entities;
using zaltaZo.TsuchihyoInput.Logics;
using System.Drawing;
using zaltaZo.Data.Enums;

namespace jalleNo.TsuchihyoInput.Logics
{
    /// <summary>
    /// 評価言語活動一覧表 業務ロジッククラス
    /// </summary>
    public partial class HyokaGakusyuItiranLogic : HyokaBaseLogic, IHyokaGakusyuItiranLogic
    {
        /// <summary>
        /// 評価一覧右側を作成
        /// </summary>
        /// <param name="kyokaHasKantenData">教科_観点（通知票なのでⅠ問固定）</param>
        /// <returns>グリッドデータ</returns>
        public List<AddGridColumnSetting> AddDataColumnRightB(List<KyokaHasKantenData> kyokaHasKantenData, CurrentSettingValues setting, DataTable dtGakusyuData)
        {
            // columnCntGrid is the x coordinate put into OriginXY and advances for every grid
            // column added, including the caption columns that carry no counts. For example, a
            // subject with two viewpoints uses grid columns 0 to 4: caption, counts, caption,
            // counts, rating.
            int columnCntGrid = 0;
            // columnCnt indexes countList and advances only once per viewpoint and once per
            // subject rating. In the same example it reaches 3 while columnCntGrid reaches 5, so
            // the two counters must stay separate.
            int columnCnt = 0;

            // Settings are added in grid order, left to right, and within a counts column from row
            // 0 downward.
            var gridData = new List<AddGridColumnSetting>();

            // Read once. It decides whether the rating rows and the 3, 2 and 1 total columns are
            // flagged with InnerFlg, and whether the 5 and 4 total columns are added at all.
            bool isDispHyotei = setting.IsDispHyotei;

            foreach (var nData in kyokaHasKantenData)
            {
                var kanten = nData.KantenData;
                // The list is rebuilt from dtGakusyuData on each subject pass but indexed by the
                // running columnCnt. Entry n therefore belongs to the n-th viewpoint or rating
                // column counted across all subjects, not within this subject. Each entry must
                // hold at least five counts, read at indexes 0 to 4 below.
                var countList = GetTotalCountEachOfKanten(dtGakusyuData, true);
                var kantenCount = kanten.Count();

                // Formatted with the "0" custom format, so the code appears with no decimal part
                // in every column name built for this subject.
                string kyokaCd = nData.KYOKA_CD.ToString("0");

                string kanten_cd = "";

                int cnt = 0;
                foreach (var kantenData in kanten)
                {
                    // Count array for this viewpoint. Its five values become the captions of rows
                    // A, B, C, 2 and 1 in the counts column added below.
                    int[] countListKanten = countList[columnCnt];
                    kanten_cd = kantenData.KANTEN_CD.ToString("0");
                    // Restarting at row 0 puts each viewpoint's stack of cells at the top of its
                    // own grid column.
                    cnt = 0;

                    // Caption-free light gray cell spanning setting.HyoteiStageCd rows in its own
                    // column. The name includes GAKKI_CD and the viewpoint code, so the same
                    // viewpoint in different terms gets distinct column names.
                    gridData.Add(new AddGridColumnSetting()
                   {
                       ColumnName = "TOTAL_SHUKEI_" + kyokaCd + "_" + kantenData.GAKKI_CD + "_" + kanten_cd,
                       HeaderCaption = string.Empty,
                       OriginXY = new int[2] { columnCntGrid, cnt },
                       SpanXY = new int[2] { 1, setting.HyoteiStageCd },
                       PreferredLabelSizeWH = new Size(gridScaleData.DEFAULT_WIDTH, gridScaleData.DEFAULT_HEIGHT),
                       PreferredCellSizeWH = new Size(gridScaleData.DEFAULT_WIDTH, gridScaleData.DEFAULT_HEIGHT),
                       HeaderTextHAlign = InfragisticsHAlign.Center,
                       LabelPosition = InfragisticsLabelPosition.Default,
                       HeaderBackColor = Color.LightGray,
                       HeaderFontSize = gridScaleData.FONT_SIZE_CAPTION,
                   });
                    // Moving right here places the five count cells in the column next to the gray
                    // cell rather than on top of it.
                    columnCntGrid++;

                    
                    // Row 0 of the counts column, captioned with the first count. The following
                    // cells repeat this shape and differ only in name prefix, caption index and
                    // row.
                    gridData.Add(new AddGridColumnSetting
                    {
                        ColumnName = "TOTAL_A_KANTEN_NAME_" + kyokaCd + "_" + kantenData.GAKKI_CD + "_" + kanten_cd,
                        HeaderCaption = countListKanten[0].ToString(),
                        OriginXY = new int[2] { columnCntGrid, cnt },
                        SpanXY = new int[2] { 1, 1 },
                        PreferredLabelSizeWH = new Size(gridScaleData.DEFAULT_WIDTH, gridScaleData.DEFAULT_HEIGHT),
                        PreferredCellSizeWH = new Size(gridScaleData.DEFAULT_WIDTH, gridScaleData.DEFAULT_HEIGHT),
                        HeaderTextHAlign = InfragisticsHAlign.Center,
                        LabelPosition = InfragisticsLabelPosition.Default,
                        HeaderFontSize = gridScaleData.FONT_SIZE_CAPTION,
                    });
                    // cnt is the y coordinate, so each increment puts the next cell one row lower
                    // in the same column.
                    cnt++;
                    gridData.Add(new AddGridColumnSetting
                    {
                        ColumnName = "TOTAL_B_KANTEN_NAME_" + kyokaCd + "_" + kantenData.GAKKI_CD + "_" + kanten_cd,
                        HeaderCaption = countListKanten[1].ToString(),
                        OriginXY = new int[2] { columnCntGrid, cnt },
                        SpanXY = new int[2] { 1, 1 },
                        PreferredLabelSizeWH = new Size(gridScaleData.DEFAULT_WIDTH, gridScaleData.DEFAULT_HEIGHT),
                        PreferredCellSizeWH = new Size(gridScaleData.DEFAULT_WIDTH, gridScaleData.DEFAULT_HEIGHT),
                        HeaderTextHAlign = InfragisticsHAlign.Center,
                        LabelPosition = InfragisticsLabelPosition.Default,
                        HeaderFontSize = gridScaleData.FONT_SIZE_CAPTION,
                    });
                    cnt++;
                    gridData.Add(new AddGridColumnSetting
                    {
                        ColumnName = "TOTAL_C_KANTEN_NAME_" + kyokaCd + "_" + kantenData.GAKKI_CD + "_" + kanten_cd,
                        HeaderCaption = countListKanten[2].ToString(),
                        OriginXY = new int[2] { columnCntGrid, cnt },
                        SpanXY = new int[2] { 1, 1 },
                        PreferredLabelSizeWH = new Size(gridScaleData.DEFAULT_WIDTH, gridScaleData.DEFAULT_HEIGHT),
                        PreferredCellSizeWH = new Size(gridScaleData.DEFAULT_WIDTH, gridScaleData.DEFAULT_HEIGHT),
                        HeaderTextHAlign = InfragisticsHAlign.Center,
                        LabelPosition = InfragisticsLabelPosition.Default,
                        HeaderFontSize = gridScaleData.FONT_SIZE_CAPTION,
                    });
                    cnt++;
                    // Row 3 gets InnerFlg set when HyoteiStageCd is 3 or less. For example, with a
                    // stage code of 3 the flag is true; with 5 it is false.
                    gridData.Add(new AddGridColumnSetting
                    {
                        InnerFlg = setting.HyoteiStageCd <= 3,
                        ColumnName = "TOTAL_2_KANTEN_NAME_" + kyokaCd + "_" + kantenData.GAKKI_CD + "_" + kanten_cd,
                        HeaderCaption = countListKanten[3].ToString(),
                        OriginXY = new int[2] { columnCntGrid, cnt },
                        SpanXY = new int[2] { 1, 1 },
                        PreferredLabelSizeWH = new Size(gridScaleData.DEFAULT_WIDTH, gridScaleData.DEFAULT_HEIGHT),
                        PreferredCellSizeWH = new Size(gridScaleData.DEFAULT_WIDTH, gridScaleData.DEFAULT_HEIGHT),
                        HeaderTextHAlign = InfragisticsHAlign.Center,
                        LabelPosition = InfragisticsLabelPosition.Default,
                        HeaderFontSize = gridScaleData.FONT_SIZE_CAPTION,
                    });
                    cnt++;
                    // Row 4 gets InnerFlg set when HyoteiStageCd is 4 or less, so it is false only
                    // for stage codes of 5 and above. With a stage code of 4, row 3 is unflagged
                    // but row 4 is flagged.
                    gridData.Add(new AddGridColumnSetting
                    {
                        InnerFlg = setting.HyoteiStageCd <= 4,
                        ColumnName = "TOTAL_1_KANTEN_NAME_" + kyokaCd + "_" + kantenData.GAKKI_CD + "_" + kanten_cd,
                        HeaderCaption = countListKanten[4].ToString(),
                        OriginXY = new int[2] { columnCntGrid, cnt },
                        SpanXY = new int[2] { 1, 1 },
                        PreferredLabelSizeWH = new Size(gridScaleData.DEFAULT_WIDTH, gridScaleData.DEFAULT_HEIGHT),
                        PreferredCellSizeWH = new Size(gridScaleData.DEFAULT_WIDTH, gridScaleData.DEFAULT_HEIGHT),
                        HeaderTextHAlign = InfragisticsHAlign.Center,
                        LabelPosition = InfragisticsLabelPosition.Default,
                        HeaderFontSize = gridScaleData.FONT_SIZE_CAPTION,
                    });
                    // Only the counts column advances columnCntGrid here, since the gray column
                    // already advanced it. Each viewpoint therefore occupies two grid columns and
                    // one countList entry.
                    columnCnt++;
                    columnCntGrid++;
                }

                // The subject's rating column starts again at row 0 and uses the countList entry
                // that follows this subject's last viewpoint.
                cnt = 0;
                // The rating rows are named by subject code alone, giving one rating column per
                // subject. Every row is flagged InnerFlg when the rating display setting is off.
                gridData.Add(new AddGridColumnSetting()
                {
                    InnerFlg = !isDispHyotei,
                    ColumnName = "TOTAL_A_HYOUTEI_" + kyokaCd,
                    HeaderCaption = countList[columnCnt][0].ToString(),
                    OriginXY = new int[2] { columnCntGrid, cnt },
                    SpanXY = new int[2] { 1, 1 },
                    PreferredLabelSizeWH = new Size(gridScaleData.DEFAULT_WIDTH, gridScaleData.DEFAULT_HEIGHT),
                    PreferredCellSizeWH = new Size(gridScaleData.DEFAULT_WIDTH, gridScaleData.DEFAULT_HEIGHT),
                    HeaderTextHAlign = InfragisticsHAlign.Center,
                    LabelPosition = InfragisticsLabelPosition.Default,
                    HeaderFontSize = gridScaleData.FONT_SIZE_CAPTION,
                });
                cnt++;
                gridData.Add(new AddGridColumnSetting
                {
                    InnerFlg = !isDispHyotei,
                    ColumnName = "TOTAL_B_KHYOUTEI_" + kyokaCd,
                    HeaderCaption = countList[columnCnt][1].ToString(),
                    OriginXY = new int[2] { columnCntGrid, cnt },
                    SpanXY = new int[2] { 1, 1 },
                    PreferredLabelSizeWH = new Size(gridScaleData.DEFAULT_WIDTH, gridScaleData.DEFAULT_HEIGHT),
                    PreferredCellSizeWH = new Size(gridScaleData.DEFAULT_WIDTH, gridScaleData.DEFAULT_HEIGHT),
                    HeaderTextHAlign = InfragisticsHAlign.Center,
                    LabelPosition = InfragisticsLabelPosition.Default,
                    HeaderFontSize = gridScaleData.FONT_SIZE_CAPTION,
                });
                cnt++;
                gridData.Add(new AddGridColumnSetting
                {
                    InnerFlg = !isDispHyotei,
                    ColumnName = "TOTAL_C_HYOUTEI_" + kyokaCd,
                    HeaderCaption = countList[columnCnt][2].ToString(),
                    OriginXY = new int[2] { columnCntGrid, cnt },
                    SpanXY = new int[2] { 1, 1 },
                    PreferredLabelSizeWH = new Size(gridScaleData.DEFAULT_WIDTH, gridScaleData.DEFAULT_HEIGHT),
                    PreferredCellSizeWH = new Size(gridScaleData.DEFAULT_WIDTH, gridScaleData.DEFAULT_HEIGHT),
                    HeaderTextHAlign = InfragisticsHAlign.Center,
                    LabelPosition = InfragisticsLabelPosition.Default,
                    HeaderFontSize = gridScaleData.FONT_SIZE_CAPTION,
                });
                cnt++;
                // Combines both conditions: row 3 is flagged when the rating display setting is
                // off or the stage code is 3 or less, matching the viewpoint rows above for the
                // stage part.
                gridData.Add(new AddGridColumnSetting
                {
                    InnerFlg = !isDispHyotei || setting.HyoteiStageCd <= 3,
                    ColumnName = "TOTAL_2_KHYOUTEI_" + kyokaCd,
                    HeaderCaption = countList[columnCnt][3].ToString(),
                    OriginXY = new int[2] { columnCntGrid, cnt },
                    SpanXY = new int[2] { 1, 1 },
                    PreferredLabelSizeWH = new Size(gridScaleData.DEFAULT_WIDTH, gridScaleData.DEFAULT_HEIGHT),
                    PreferredCellSizeWH = new Size(gridScaleData.DEFAULT_WIDTH, gridScaleData.DEFAULT_HEIGHT),
                    HeaderTextHAlign = InfragisticsHAlign.Center,
                    LabelPosition = InfragisticsLabelPosition.Default,
                    HeaderFontSize = gridScaleData.FONT_SIZE_CAPTION,
                });
                cnt++;
                gridData.Add(new AddGridColumnSetting
                {
                    InnerFlg = !isDispHyotei || setting.HyoteiStageCd <= 4,
                    ColumnName = "TOTAL_1_KHYOUTEI_" + kyokaCd,
                    HeaderCaption = countList[columnCnt][4].ToString(),
                    OriginXY = new int[2] { columnCntGrid, cnt },
                    SpanXY = new int[2] { 1, 1 },
                    PreferredLabelSizeWH = new Size(gridScaleData.DEFAULT_WIDTH, gridScaleData.DEFAULT_HEIGHT),
                    PreferredCellSizeWH = new Size(gridScaleData.DEFAULT_WIDTH, gridScaleData.DEFAULT_HEIGHT),
                    HeaderTextHAlign = InfragisticsHAlign.Center,
                    LabelPosition = InfragisticsLabelPosition.Default,
                    HeaderFontSize = gridScaleData.FONT_SIZE_CAPTION,
                });

                // One grid column and one countList entry per subject rating. A subject with no
                // viewpoints still adds this column and consumes one entry.
                columnCntGrid++;
                columnCnt++;
            }

            //　児童ごとの集計を再計算
            ReTotalCountEachOfJido(dtGakusyuData);

            //教科分ループ終了
            {
                // TotalCount is read only after ReTotalCountEachOfJido has run on the same table.
                // Its array is read at indexes 0 to 7 for the A, B, C, 5, 4, 3, 2 and 1 totals
                // below.
                var count = TotalCount(dtGakusyuData);

                // Grand-total columns all sit at row 0, span setting.HyoteiStageCd rows and
                // continue to the right of the last subject. With an empty subject list they start
                // at column 0.
                gridData.Add(new AddGridColumnSetting
                {
                    ColumnName = "TOTAL_A_COUNT",
                    HeaderCaption = count[0].ToString(),
                    OriginXY = new int[2] { columnCntGrid, 0 },
                    SpanXY = new int[2] { 1, setting.HyoteiStageCd },
                    PreferredLabelSizeWH = new Size(gridScaleData.DEFAULT_WIDTH, gridScaleData.DEFAULT_HEIGHT),
                    PreferredCellSizeWH = new Size(gridScaleData.DEFAULT_WIDTH, gridScaleData.DEFAULT_HEIGHT),
                    HeaderTextHAlign = InfragisticsHAlign.Center,
                    LabelPosition = InfragisticsLabelPosition.Default,
                    HeaderFontSize = gridScaleData.FONT_SIZE_CAPTION,
                });
                columnCntGrid++;

                gridData.Add(new AddGridColumnSetting
                {
                    ColumnName = "TOTAL_B_COUNT",
                    HeaderCaption = count[1].ToString(),
                    OriginXY = new int[2] { columnCntGrid, 0 },
                    SpanXY = new int[2] { 1, setting.HyoteiStageCd },
                    PreferredLabelSizeWH = new Size(gridScaleData.DEFAULT_WIDTH, gridScaleData.DEFAULT_HEIGHT),
                    PreferredCellSizeWH = new Size(gridScaleData.DEFAULT_WIDTH, gridScaleData.DEFAULT_HEIGHT),
                    HeaderTextHAlign = InfragisticsHAlign.Center,
                    LabelPosition = InfragisticsLabelPosition.Default,
                    HeaderFontSize = gridScaleData.FONT_SIZE_CAPTION,
                });
                columnCntGrid++;

                gridData.Add(new AddGridColumnSetting
                {
                    ColumnName = "TOTAL_C_COUNT",
                    HeaderCaption = count[2].ToString(),
                    OriginXY = new int[2] { columnCntGrid, 0 },
                    SpanXY = new int[2] { 1, setting.HyoteiStageCd },
                    PreferredLabelSizeWH = new Size(gridScaleData.DEFAULT_WIDTH, gridScaleData.DEFAULT_HEIGHT),
                    PreferredCellSizeWH = new Size(gridScaleData.DEFAULT_WIDTH, gridScaleData.DEFAULT_HEIGHT),
                    HeaderTextHAlign = InfragisticsHAlign.Center,
                    LabelPosition = InfragisticsLabelPosition.Default,
                    HeaderFontSize = gridScaleData.FONT_SIZE_CAPTION,
                });
                columnCntGrid++;

                // The 5 total column is added only when ratings are shown and the stage code
                // exceeds 4. columnCntGrid advances only when a column is actually added, so the
                // columns after it shift left when it is skipped.
                if (isDispHyotei && setting.HyoteiStageCd > 4)
                {
                    gridData.Add(new AddGridColumnSetting
                    {
                        InnerFlg = false,
                        ColumnName = "TOTAL_5_COUNT",
                        HeaderCaption = count[3].ToString(),
                        OriginXY = new int[2] { columnCntGrid, 0 },
                        SpanXY = new int[2] { 1, setting.HyoteiStageCd },
                        PreferredLabelSizeWH = new Size(gridScaleData.DEFAULT_WIDTH, gridScaleData.DEFAULT_HEIGHT),
                        PreferredCellSizeWH = new Size(gridScaleData.DEFAULT_WIDTH, gridScaleData.DEFAULT_HEIGHT),
                        HeaderTextHAlign = InfragisticsHAlign.Center,
                        LabelPosition = InfragisticsLabelPosition.Default,
                        HeaderFontSize = gridScaleData.FONT_SIZE_CAPTION,
                    });
                    columnCntGrid++;
                }
                // Likewise, the 4 total is added only when ratings are shown and the stage code
                // exceeds 3. With ratings shown, stage code 5 yields eight total columns (A, B, C,
                // 5, 4, 3, 2, 1), stage code 4 yields seven and stage code 3 yields six.
                if (isDispHyotei && setting.HyoteiStageCd > 3)
                {
                    gridData.Add(new AddGridColumnSetting
                    {
                        InnerFlg = false,
                        ColumnName = "TOTAL_4_COUNT",
                        HeaderCaption = count[4].ToString(),
                        OriginXY = new int[2] { columnCntGrid, 0 },
                        SpanXY = new int[2] { 1, setting.HyoteiStageCd },
                        PreferredLabelSizeWH = new Size(gridScaleData.DEFAULT_WIDTH, gridScaleData.DEFAULT_HEIGHT),
                        PreferredCellSizeWH = new Size(gridScaleData.DEFAULT_WIDTH, gridScaleData.DEFAULT_HEIGHT),
                        HeaderTextHAlign = InfragisticsHAlign.Center,
                        LabelPosition = InfragisticsLabelPosition.Default,
                        HeaderFontSize = gridScaleData.FONT_SIZE_CAPTION,
                    });
                    columnCntGrid++;
                }

                // The 3, 2 and 1 totals are always added, taking count indexes 5 to 7, but are
                // flagged InnerFlg when the rating display setting is off. In that case the total
                // area is six columns wide: A, B, C, 3, 2, 1.
                gridData.Add(new AddGridColumnSetting
                {
                    InnerFlg = !isDispHyotei,
                    ColumnName = "TOTAL_3_COUNT",
                    HeaderCaption = count[5].ToString(),
                    OriginXY = new int[2] { columnCntGrid, 0 },
                    SpanXY = new int[2] { 1, setting.HyoteiStageCd },
                    PreferredLabelSizeWH = new Size(gridScaleData.DEFAULT_WIDTH, gridScaleData.DEFAULT_HEIGHT),
                    PreferredCellSizeWH = new Size(gridScaleData.DEFAULT_WIDTH, gridScaleData.DEFAULT_HEIGHT),
                    HeaderTextHAlign = InfragisticsHAlign.Center,
                    LabelPosition = InfragisticsLabelPosition.Default,
                    HeaderFontSize = gridScaleData.FONT_SIZE_CAPTION,
                });
                columnCntGrid++;
                gridData.Add(new AddGridColumnSetting
                {
                    InnerFlg = !isDispHyotei,
                    ColumnName = "TOTAL_2_COUNT",
                    HeaderCaption = count[6].ToString(),
                    OriginXY = new int[2] { columnCntGrid, 0 },
                    SpanXY = new int[2] { 1, setting.HyoteiStageCd },
                    PreferredLabelSizeWH = new Size(gridScaleData.DEFAULT_WIDTH, gridScaleData.DEFAULT_HEIGHT),
                    PreferredCellSizeWH = new Size(gridScaleData.DEFAULT_WIDTH, gridScaleData.DEFAULT_HEIGHT),
                    HeaderTextHAlign = InfragisticsHAlign.Center,
                    LabelPosition = InfragisticsLabelPosition.Default,
                    HeaderFontSize = gridScaleData.FONT_SIZE_CAPTION,
                });
                columnCntGrid++;
                gridData.Add(new AddGridColumnSetting
                {
                    InnerFlg = !isDispHyotei,
                    ColumnName = "TOTAL_1_COUNT",
                    HeaderCaption = count[7].ToString(),
                    OriginXY = new int[2] { columnCntGrid, 0 },
                    SpanXY = new int[2] { 1, setting.HyoteiStageCd },
                    PreferredLabelSizeWH = new Size(gridScaleData.DEFAULT_WIDTH, gridScaleData.DEFAULT_HEIGHT),
                    PreferredCellSizeWH = new Size(gridScaleData.DEFAULT_WIDTH, gridScaleData.DEFAULT_HEIGHT),
                    HeaderTextHAlign = InfragisticsHAlign.Center,
                    LabelPosition = InfragisticsLabelPosition.Default,
                    HeaderFontSize = gridScaleData.FONT_SIZE_CAPTION,
                });
                columnCntGrid++;
            }

            // The list covers every subject followed by the total area, and its order matches the
            // x coordinates assigned above.
            return gridData;
        }
    }
}
