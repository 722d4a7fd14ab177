/*
 * Builds the ordered list of column settings for the right-hand part of an evaluation grid: for
 * each subject, a header, a 集/評 cell pair per viewpoint and a 評定 cell, then unpositioned key
 * columns and per-row count columns for A, B, C and each 評定 grade. Placement rests on one running
 * counter, nRow, used as the horizontal origin of every positioned column, so a subject with n
 * viewpoints fills exactly n * 2 + 1 slots. The isDataLock member, together with the ITIRAN page
 * type, decides whether the 評 and 評定 cells are read-only and lock-coloured. setting.IsDispHyotei
 * and setting.HyoteiStageCd decide which 評定 and grade-count columns are flagged InnerFlg. The
 * caller receives the settings in the order they were added.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using zaltaZo.Common.Extensions;
using zaltaZo.Common.Misc;
using zaltaZo.Data.Constants;
using zaltaZo.Data.Entities;
using zaltaZo.Data.Enums;
using zaltaZo.TsuchihyoInput.Logics;

namespace jalleNo.TsuchihyoInput.Logics{   /// <summary>
/// 評価学習［一覧］入力Logicクラス
/// </summary>
public partial class HyokaGakusyuItiranLogic : HyokaBaseLogic, IHyokaGakusyuItiranLogic
{
    /// <summary>
    /// 【公開プロパティ】評定結果項目追加設定リスト設定メソッド
    /// </summary>
    /// <param name="kyokaHasKantenData">教科見観点データリスト</param>
    /// <param name="setting">評定設定情報</param>
    /// <returns>追加設定リスト</returns>
    public virtual List<AddGridColumnSetting> AddDataColumnRight(List<KyokaHasKantenData> kyokaHasKantenData, CurrentSettingValues setting)
    {
        // Collected in the order the grid should receive the columns, and nothing is sorted or
        // removed afterwards, so the sequence of Add calls below is the sequence of the result.
        List<AddGridColumnSetting> returnList = new List<AddGridColumnSetting>();
        // Running horizontal slot shared by every positioned column in this method: OriginXY[0] is
        // always nRow, while OriginXY[1] picks the band, 0 for group headers, 1 for viewpoint and
        // count captions and 2 for data cells. It starts at 0, so with an empty subject list the
        // totals block begins at slot 0.
        int nRow = 0;
        // Read once here; it sets InnerFlg on each subject's 評定 columns and on the grade counts,
        // but it never stops nRow from advancing past a subject's 評定 slot, so that slot stays
        // reserved even when flagged.
        bool isDisping = setting.IsDispHyotei;

        // Subjects are laid out left to right in list order, each one starting at the slot where
        // the previous one ended.
        foreach (var kyokaData in kyokaHasKantenData)
        {
            List<KantenData> kantenList = kyokaData.KantenData;

            // A subject with no viewpoints gets count 0 and span 1, so only its header and its 評定
            // slot are added.
            int count = kantenList.Count();
            // Two slots per viewpoint (集 and 評) plus one for 評定; for example three viewpoints give
            // 3 * 2 + 1 = 7, and the loop and the final increment below advance nRow by exactly
            // that much, keeping the header as wide as the columns beneath it.
            int span = count * 2 + 1;
            // The common part of every column name built for this subject, from HEAD_KYOKA_
            // through HANTEI_.
            string kyokaCd = kyokaData.KYOKA_CD.ToString("0");

            // On the list page (ITIRAN), the subject header gets a header checkbox
            // synchronised per page. On every other page, the header is plain.
            if (pageType == PAGE_INPUT_TYPE.ITIRAN)
            {
                // Added before the viewpoint loop moves nRow, so its origin is the subject's first
                // slot and its span reaches over all of the subject's columns.
                returnList.Add(new AddGridColumnSetting
                {
                    ColumnName = "HEAD_KYOKA_" + kyokaCd,
                    HeaderCaption = kyokaData.KYOKA_NAME,
                    OriginXY = new int[] { nRow, 0 },
                    SpanXY = new int[] { span, 1 },
                    PreferredLabelSizeWH = new Size(gridScaleData.DUMMY_WIDTH, gridScaleData.DEFAULT_HEIGHT),
                    LabelPosition = InfragisticsLabelPosition.Top,
                    HeaderTextHAlign = InfragisticsHAlign.Center,
                    HeaderFontSize = gridScaleData.FONT_SIZE_CAPTION,
                    HeaderCheckBoxAlignment = InfragisticsHeaderCheckBoxAlignment.Right,
                    HeaderCheckBoxVisibility = InfragisticsHeaderCheckBoxVisibility.Always,
                    HeaderCheckBoxSynchronization = InfragisticsHeaderCheckBoxSynchronization.RowsCollection,
                });
            }
            else
            {
                // This is the same header without the checkbox, for pages other than the list page.
                returnList.Add(new AddGridColumnSetting
                {
                    ColumnName = "HEAD_KYOKA_" + kyokaCd,
                    HeaderCaption = kyokaData.KYOKA_NAME,
                    OriginXY = new int[] { nRow, 0 },
                    SpanXY = new int[] { span, 1 },
                    PreferredLabelSizeWH = new Size(gridScaleData.DUMMY_WIDTH, gridScaleData.DEFAULT_HEIGHT),
                    LabelPosition = InfragisticsLabelPosition.Top,
                    HeaderTextHAlign = InfragisticsHAlign.Center,
                    HeaderFontSize = gridScaleData.FONT_SIZE_CAPTION,
                });
            }

            // Each viewpoint occupies two adjacent slots: its caption spans both on band 1, with 集
            // in the left slot and 評 in the right slot on band 2.
            foreach (var kantenData in kantenList)
            {
                // Joined with the subject code and GAKKI_CD in the names below; for example
                // subject 1, GAKKI_CD 2 and viewpoint 3 yield KANTEN_NAME_1_2_3, TOKUTEN_1_2_3 and
                // HYOKA_1_2_3.
                string kantenCd = kantenData.KANTEN_CD.ToString("0");

                // Added while nRow still points at the 集 slot and spanning two, so it covers both
                // cells of this viewpoint; the label is two default widths wide and five default
                // heights plus WIDEN_HEIGHT tall, and the name passes through TrimText with 11
                // before use as the caption.
                returnList.Add(new AddGridColumnSetting
                {
                    ColumnName = "KANTEN_NAME_" + kyokaCd + "_" + kantenData.GAKKI_CD + "_" + kantenCd,
                    HeaderCaption = StringExtensions.TrimText(kantenData.KANTEN_NAME, 11),
                    OriginXY = new int[] { nRow, 1 },
                    SpanXY = new int[] { 2, 1 },
                    PreferredLabelSizeWH = new Size(gridScaleData.DEFAULT_WIDTH * 2, gridScaleData.DEFAULT_HEIGHT * 5 + gridScaleData.WIDEN_HEIGHT),
                    TextOrientation = InfragisticsTextOrientationInfo.Horizontal,
                    HeaderTextHAlign = InfragisticsHAlign.Center,
                    LabelPosition = InfragisticsLabelPosition.Top,
                    HeaderFontSize = gridScaleData.FONT_SIZE_CAPTION
                });

                // The 集 cell is read-only and gray on light gray on every page, unlike the 評 cell,
                // whose lock state depends on the page type and isDataLock.
                returnList.Add(new AddGridColumnSetting
                {
                    ColumnName = "TOKUTEN_" + kyokaCd + "_" + kantenData.GAKKI_CD + "_" + kantenCd,
                    HeaderCaption = "集",
                    OriginXY = new int[] { nRow, 2 },
                    SpanXY = new int[] { 1, 1 },
                    PreferredLabelSizeWH = new Size(gridScaleData.DEFAULT_WIDTH, gridScaleData.DEFAULT_HEIGHT),
                    PreferredCellSizeWH = new Size(gridScaleData.DEFAULT_WIDTH, gridScaleData.DEFAULT_HEIGHT),
                    HeaderTextHAlign = InfragisticsHAlign.Center,
                    TextHAlign = InfragisticsHAlign.Center,
                    TextVAlign = InfragisticsVAlign.Middle,
                    IsReadOnly = true,
                    BackColor = Color.LightGray,
                    ForeColor = Color.Gray,
                    CellFontName = "ＭＳ ゴシック",
                    HeaderFontSize = gridScaleData.FONT_SIZE_CAPTION,
                    CellFontSize = gridScaleData.FONT_SIZE_SCORE,
                });

                // Moves to the right-hand slot of this viewpoint; the caption above already spans
                // it, so the 評 cell must be added after this step.
                nRow++;

                // Editable with a white background unless isDataLock is set and the page is
                // ITIRAN; in that case it is read-only and drawn in Constants.DATALOCK_COLOR. On
                // other page types isDataLock has no effect on this cell. IME input is disabled
                // for it.
                returnList.Add(new AddGridColumnSetting
                {
                    ColumnName = "HYOKA_" + kyokaCd + "_" + kantenData.GAKKI_CD + "_" + kantenCd,
                    HeaderCaption = "評",
                    OriginXY = new int[] { nRow, 2 },
                    SpanXY = new int[] { 1, 1 },
                    PreferredLabelSizeWH = new Size(gridScaleData.DEFAULT_WIDTH, gridScaleData.DEFAULT_HEIGHT),
                    PreferredCellSizeWH = new Size(gridScaleData.DEFAULT_WIDTH, gridScaleData.DEFAULT_HEIGHT),
                    HeaderTextHAlign = InfragisticsHAlign.Center,
                    TextHAlign = InfragisticsHAlign.Center,
                    TextVAlign = InfragisticsVAlign.Middle,
                    BackColor = isDataLock && pageType == PAGE_INPUT_TYPE.ITIRAN
                        ? Constants.DATALOCK_COLOR
                        : Color.White,
                    IsReadOnly = isDataLock && pageType == PAGE_INPUT_TYPE.ITIRAN
                        ? true
                        : false,
                    CellFontName = "ＭＳ ゴシック",
                    ImeMode = ImeMode.Disable,
                    HeaderFontSize = gridScaleData.FONT_SIZE_CAPTION,
                    CellFontSize = gridScaleData.FONT_SIZE_SCORE,
                });

                // Leaves nRow on the first slot after this viewpoint, ready for the next viewpoint
                // or, after the last one, for the 評定 slot.
                nRow++;
            }

            // The 評定 header and cell are placed once per subject, at the position after the last
            // viewpoint's 評 column, and nRow is not advanced here. The nRow++ below is what moves
            // past this slot, so the subject ends exactly at origin + span.
            returnList.Add(new AddGridColumnSetting
            {
                InnerFlg = !isDisping,
                ColumnName = "HEAD_HANTEI_" + kyokaCd,
                HeaderCaption = "評定",
                OriginXY = new int[] { nRow, 1 },
                SpanXY = new int[] { 1, 2 },
                PreferredLabelSizeWH = new Size(gridScaleData.DEFAULT_WIDTH, gridScaleData.DUMMY_HEIGHT),
                LabelPosition = InfragisticsLabelPosition.Top,
                TextOrientation = InfragisticsTextOrientationInfo.Horizontal,
                HeaderTextHAlign = InfragisticsHAlign.Center,
                HeaderFontSize = gridScaleData.FONT_SIZE_CAPTION,
            });

            // Follows the same lock rule as the 評 cells and, like its header, is flagged InnerFlg
            // when IsDispHyotei is false; its caption is empty because the header added just
            // before it carries the label.
            returnList.Add(new AddGridColumnSetting
            {
                InnerFlg = !isDisping,
                ColumnName = "HANTEI_" + kyokaCd,
                HeaderCaption = string.Empty,
                OriginXY = new int[] { nRow, 2 },
                SpanXY = new int[] { 1, 1 },
                PreferredCellSizeWH = new Size(gridScaleData.DEFAULT_WIDTH, gridScaleData.DEFAULT_HEIGHT),
                LabelPosition = InfragisticsLabelPosition.Left,
                TextHAlign = InfragisticsHAlign.Center,
                TextVAlign = InfragisticsVAlign.Middle,
                BackColor = isDataLock && pageType == PAGE_INPUT_TYPE.ITIRAN
                    ? Constants.DATALOCK_COLOR
                    : Color.White,
                IsReadOnly = isDataLock && pageType == PAGE_INPUT_TYPE.ITIRAN
                    ? true
                    : false,
                CellFontName = "ＭＳ ゴシック",
                ImeMode = ImeMode.Disable,
                CellFontSize = gridScaleData.FONT_SIZE_SCORE,
            });

            // １教科終わったら、改行
            nRow++;
        }

        #region 計設定

        // 追加固定桁
        returnList.Add(new AddGridColumnSetting
        {
            ColumnName = "CLASS_CD",
            HeaderCaption = string.Empty,
            InnerFlg = true
        });

        // These key columns, like CLASS_CD above, carry InnerFlg and have no OriginXY, SpanXY or
        // sizes; they do not touch nRow, so they take no slot in the layout.
        returnList.Add(new AddGridColumnSetting
        {
            ColumnName = "JIDO_CD",
            HeaderCaption = string.Empty,
            InnerFlg = true
        });

        returnList.Add(new AddGridColumnSetting
        {
            ColumnName = "JIDO_SYUSSEKI_BANGO",
            HeaderCaption = string.Empty,
            InnerFlg = true
        });

        returnList.Add(new AddGridColumnSetting
        {
            ColumnName = "SYUSSEKI_BANGO",
            HeaderCaption = string.Empty,
            InnerFlg = true
        });

        returnList.Add(new AddGridColumnSetting
        {
            ColumnName = "JIDO_NAME",
            HeaderCaption = string.Empty,
            InnerFlg = true
        });

        // NENDO ends this fixed group; the count block that follows starts at the nRow left by the
        // last subject.
        returnList.Add(new AddGridColumnSetting
        {
            ColumnName = "NENDO",
            HeaderCaption = string.Empty,
            InnerFlg = true
        });

        // Header over the A, B and C counts on band 0, four slots wide, starting at the first slot
        // after the last subject, which is slot 7 when a single subject with three viewpoints was
        // laid out from 0.
        returnList.Add(new AddGridColumnSetting
        {
            ColumnName = "HEAD_TOTAL_ABC",
            HeaderCaption = "総ABC数",
            OriginXY = new int[] { nRow, 0 },
            SpanXY = new int[] { 4, 1 },
            PreferredLabelSizeWH = new Size(gridScaleData.DUMMY_WIDTH, gridScaleData.DEFAULT_HEIGHT),
            LabelPosition = InfragisticsLabelPosition.Top,
            HeaderTextHAlign = InfragisticsHAlign.Center,
            HeaderFontSize = gridScaleData.FONT_SIZE_CAPTION
        });

        nRow++;

        #region Ａ

        // Each count is a caption on band 1 with SpanXY {1, 3} and a value cell on band 2 at the
        // same slot; no IsReadOnly is set on these value cells, and they use LightCyan.
        returnList.Add(new AddGridColumnSetting
        {
            ColumnName = "HEAD_TOTAL_JIDO_COUNT_A",
            HeaderCaption = "Aの個数",
            OriginXY = new int[] { nRow, 1 },
            SpanXY = new int[] { 1, 3 },
            PreferredLabelSizeWH = new Size(gridScaleData.DEFAULT_WIDTH, gridScaleData.DUMMY_HEIGHT),
            LabelPosition = InfragisticsLabelPosition.Top,
            TextOrientation = InfragisticsTextOrientationInfo.Horizontal,
            HeaderTextHAlign = InfragisticsHAlign.Center,
            HeaderFontSize = gridScaleData.FONT_SIZE_CAPTION
        });

        // The caption is empty because the label at the same slot above names the count.
        returnList.Add(new AddGridColumnSetting
        {
            ColumnName = "TOTAL_JIDO_COUNT_A",
            HeaderCaption = string.Empty,
            OriginXY = new int[] { nRow, 2 },
            SpanXY = new int[] { 1, 1 },
            PreferredLabelSizeWH = new Size(gridScaleData.DEFAULT_WIDTH, gridScaleData.DEFAULT_HEIGHT),
            PreferredCellSizeWH = new Size(gridScaleData.DEFAULT_WIDTH, gridScaleData.DEFAULT_HEIGHT),
            BackColor = Color.LightCyan,
            TextHAlign = InfragisticsHAlign.Center,
            TextVAlign = InfragisticsVAlign.Middle,
        });
        // One slot per count, so A, B and C sit in consecutive slots.
        nRow++;

        #endregion

        #region Ｂ

        returnList.Add(new AddGridColumnSetting
        {
            ColumnName = "HEAD_TOTAL_JIDO_COUNT_B",
            HeaderCaption = "Bの個数",
            OriginXY = new int[] { nRow, 1 },
            SpanXY = new int[] { 1, 3 },
            PreferredLabelSizeWH = new Size(gridScaleData.DEFAULT_WIDTH, gridScaleData.DUMMY_HEIGHT),
            LabelPosition = InfragisticsLabelPosition.Top,
            TextOrientation = InfragisticsTextOrientationInfo.Horizontal,
            HeaderTextHAlign = InfragisticsHAlign.Center,
            HeaderFontSize = gridScaleData.FONT_SIZE_CAPTION
        });

        returnList.Add(new AddGridColumnSetting
        {
            ColumnName = "TOTAL_JIDO_COUNT_B",
            HeaderCaption = string.Empty,
            OriginXY = new int[] { nRow, 2 },
            SpanXY = new int[] { 1, 1 },
            PreferredLabelSizeWH = new Size(gridScaleData.DEFAULT_WIDTH, gridScaleData.DEFAULT_HEIGHT),
            PreferredCellSizeWH = new Size(gridScaleData.DEFAULT_WIDTH, gridScaleData.DEFAULT_HEIGHT),
            BackColor = Color.LightCyan,
            TextHAlign = InfragisticsHAlign.Center,
            TextVAlign = InfragisticsVAlign.Middle,
        });
        nRow++;

        #endregion

        #region Ｃ

        returnList.Add(new AddGridColumnSetting
        {
            ColumnName = "HEAD_TOTAL_JIDO_COUNT_C",
            HeaderCaption = "Cの個数",
            OriginXY = new int[] { nRow, 1 },
            SpanXY = new int[] { 1, 3 },
            PreferredLabelSizeWH = new Size(gridScaleData.DEFAULT_WIDTH, gridScaleData.DUMMY_HEIGHT),
            LabelPosition = InfragisticsLabelPosition.Top,
            TextOrientation = InfragisticsTextOrientationInfo.Horizontal,
            HeaderTextHAlign = InfragisticsHAlign.Center,
            HeaderFontSize = gridScaleData.FONT_SIZE_CAPTION
        });

        returnList.Add(new AddGridColumnSetting
        {
            ColumnName = "TOTAL_JIDO_COUNT_C",
            HeaderCaption = string.Empty,
            OriginXY = new int[] { nRow, 2 },
            SpanXY = new int[] { 1, 1 },
            PreferredLabelSizeWH = new Size(gridScaleData.DEFAULT_WIDTH, gridScaleData.DEFAULT_HEIGHT),
            PreferredCellSizeWH = new Size(gridScaleData.DEFAULT_WIDTH, gridScaleData.DEFAULT_HEIGHT),
            BackColor = Color.LightCyan,
            TextHAlign = InfragisticsHAlign.Center,
            TextVAlign = InfragisticsVAlign.Middle,
        });
        // After C, nRow is the first slot of the grade-count block, where 総評定数 begins.
        nRow++;

        #endregion

        #region ５

        // Spans setting.HyoteiStageCd slots, matching how many of the 5, 4, 3, 2 and 1 counts
        // below take a slot of their own when IsDispHyotei is true: with stage 5 all five do, with
        // 4 the 5 count is skipped, and with 3 both 5 and 4 are skipped.
        returnList.Add(new AddGridColumnSetting
        {
            InnerFlg = !isDisping,
            ColumnName = "HEAD_TOTAL_HYOUTEI",
            HeaderCaption = "総評定数",
            OriginXY = new int[] { nRow, 0 },
            SpanXY = new int[] { setting.HyoteiStageCd, 1 },
            PreferredLabelSizeWH = new Size(gridScaleData.DEFAULT_WIDTH, gridScaleData.DUMMY_HEIGHT),
            LabelPosition = InfragisticsLabelPosition.Top,
            HeaderTextHAlign = InfragisticsHAlign.Center,
            HeaderFontSize = gridScaleData.FONT_SIZE_CAPTION
        });

        // Shown only when IsDispHyotei is true and HyoteiStageCd is 5 or more; otherwise it is
        // flagged InnerFlg. The same condition appears on the value cell and on the nRow step
        // below, and all three must change together.
        returnList.Add(new AddGridColumnSetting
        {
            InnerFlg = (!isDisping || (setting.HyoteiStageCd <= 4)) ? true : false,
            ColumnName = "HEAD_TOTAL_JIDO_COUNT_5",
            HeaderCaption = "5の個数",
            OriginXY = new int[] { nRow, 1 },
            SpanXY = new int[] { 1, 3 },
            PreferredLabelSizeWH = new Size(gridScaleData.DEFAULT_WIDTH, gridScaleData.DUMMY_HEIGHT),
            LabelPosition = InfragisticsLabelPosition.Top,
            TextOrientation = InfragisticsTextOrientationInfo.Horizontal,
            HeaderTextHAlign = InfragisticsHAlign.Center,
            HeaderFontSize = gridScaleData.FONT_SIZE_CAPTION
        });

        returnList.Add(new AddGridColumnSetting
        {
            InnerFlg = (!isDisping || (setting.HyoteiStageCd <= 4)) ? true : false,
            ColumnName = "TOTAL_JIDO_COUNT_5",
            HeaderCaption = string.Empty,
            OriginXY = new int[] { nRow, 2 },
            SpanXY = new int[] { 1, 1 },
            PreferredLabelSizeWH = new Size(gridScaleData.DEFAULT_WIDTH, gridScaleData.DEFAULT_HEIGHT),
            PreferredCellSizeWH = new Size(gridScaleData.DEFAULT_WIDTH, gridScaleData.DEFAULT_HEIGHT),
            BackColor = Color.LightCyan,
            TextHAlign = InfragisticsHAlign.Center,
            TextVAlign = InfragisticsVAlign.Middle,
        });

        // A flagged 5 count does not consume a slot, and the next count reuses its origin. For
        // example, with HyoteiStageCd 3 and IsDispHyotei true, 5 and 4 both stay at the block's
        // first slot M, 3 takes M, 2 takes M+1 and 1 takes M+2: three slots in all.
        nRow = (!isDisping || (setting.HyoteiStageCd <= 4)) ? nRow : (nRow + 1);
        #endregion

        #region ４

        // Same pattern with a threshold of 3: shown only when IsDispHyotei is true and
        // HyoteiStageCd is 4 or more.
        returnList.Add(new AddGridColumnSetting
        {
            InnerFlg = (!isDisping || (setting.HyoteiStageCd <= 3)) ? true : false,
            ColumnName = "HEAD_TOTAL_JIDO_COUNT_4",
            HeaderCaption = "4の個数",
            OriginXY = new int[] { nRow, 1 },
            SpanXY = new int[] { 1, 3 },
            PreferredLabelSizeWH = new Size(gridScaleData.DEFAULT_WIDTH, gridScaleData.DUMMY_HEIGHT),
            LabelPosition = InfragisticsLabelPosition.Top,
            TextOrientation = InfragisticsTextOrientationInfo.Horizontal,
            HeaderTextHAlign = InfragisticsHAlign.Center,
            HeaderFontSize = gridScaleData.FONT_SIZE_CAPTION
        });

        returnList.Add(new AddGridColumnSetting
        {
            InnerFlg = (!isDisping || (setting.HyoteiStageCd <= 3)) ? true : false,
            ColumnName = "TOTAL_JIDO_COUNT_4",
            HeaderCaption = string.Empty,
            OriginXY = new int[] { nRow, 2 },
            SpanXY = new int[] { 1, 1 },
            PreferredLabelSizeWH = new Size(gridScaleData.DEFAULT_WIDTH, gridScaleData.DEFAULT_HEIGHT),
            PreferredCellSizeWH = new Size(gridScaleData.DEFAULT_WIDTH, gridScaleData.DEFAULT_HEIGHT),
            BackColor = Color.LightCyan,
            TextHAlign = InfragisticsHAlign.Center,
            TextVAlign = InfragisticsVAlign.Middle,
        });

        // Advances only when the 4 count is shown; with HyoteiStageCd 4 the 5 count was skipped,
        // so 4 sits at the block's first slot and counts 4 through 1 fill four slots.
        nRow = (!isDisping || (setting.HyoteiStageCd <= 3)) ? nRow : (nRow + 1);

        #endregion

        #region ３

        // From 3 down, InnerFlg depends on IsDispHyotei alone, with no check of HyoteiStageCd.
        returnList.Add(new AddGridColumnSetting
        {
            InnerFlg = !isDisping,
            ColumnName = "HEAD_TOTAL_JIDO_COUNT_3",
            HeaderCaption = "3の個数",
            OriginXY = new int[] { nRow, 1 },
            SpanXY = new int[] { 1, 3 },
            PreferredLabelSizeWH = new Size(gridScaleData.DEFAULT_WIDTH, gridScaleData.DUMMY_HEIGHT),
            LabelPosition = InfragisticsLabelPosition.Top,
            TextOrientation = InfragisticsTextOrientationInfo.Horizontal,
            HeaderTextHAlign = InfragisticsHAlign.Center,
            HeaderFontSize = gridScaleData.FONT_SIZE_CAPTION
        });

        returnList.Add(new AddGridColumnSetting
        {
            InnerFlg = !isDisping,
            ColumnName = "TOTAL_JIDO_COUNT_3",
            HeaderCaption = string.Empty,
            OriginXY = new int[] { nRow, 2 },
            SpanXY = new int[] { 1, 1 },
            PreferredLabelSizeWH = new Size(gridScaleData.DEFAULT_WIDTH, gridScaleData.DEFAULT_HEIGHT),
            PreferredCellSizeWH = new Size(gridScaleData.DEFAULT_WIDTH, gridScaleData.DEFAULT_HEIGHT),
            BackColor = Color.LightCyan,
            TextHAlign = InfragisticsHAlign.Center,
            TextVAlign = InfragisticsVAlign.Middle,
        });
        // Unlike the steps after 5 and 4, this one is unconditional, so nRow moves on even when
        // the 3 count is flagged InnerFlg.
        nRow++;

        #endregion

        #region ２

        returnList.Add(new AddGridColumnSetting
        {
            InnerFlg = !isDisping,
            ColumnName = "HEAD_TOTAL_JIDO_COUNT_2",
            HeaderCaption = "2の個数",
            OriginXY = new int[] { nRow, 1 },
            SpanXY = new int[] { 1, 3 },
            PreferredLabelSizeWH = new Size(gridScaleData.DEFAULT_WIDTH, gridScaleData.DUMMY_HEIGHT),
            LabelPosition = InfragisticsLabelPosition.Top,
            TextOrientation = InfragisticsTextOrientationInfo.Horizontal,
            HeaderTextHAlign = InfragisticsHAlign.Center,
            HeaderFontSize = gridScaleData.FONT_SIZE_CAPTION
        });

        returnList.Add(new AddGridColumnSetting
        {
            InnerFlg = !isDisping,
            ColumnName = "TOTAL_JIDO_COUNT_2",
            HeaderCaption = string.Empty,
            OriginXY = new int[] { nRow, 2 },
            SpanXY = new int[] { 1, 1 },
            PreferredLabelSizeWH = new Size(gridScaleData.DEFAULT_WIDTH, gridScaleData.DEFAULT_HEIGHT),
            PreferredCellSizeWH = new Size(gridScaleData.DEFAULT_WIDTH, gridScaleData.DEFAULT_HEIGHT),
            BackColor = Color.LightCyan,
            TextHAlign = InfragisticsHAlign.Center,
            TextVAlign = InfragisticsVAlign.Middle,
        });
        // Also unconditional, moving to the slot of the 1 count.
        nRow++;

        #endregion

        #region １

        // The 1 count is the last column with a position; nothing after it reads nRow, so no
        // increment follows it.
        returnList.Add(new AddGridColumnSetting
        {
            InnerFlg = !isDisping,
            ColumnName = "HEAD_TOTAL_JIDO_COUNT_1",
            HeaderCaption = "1の個数",
            OriginXY = new int[] { nRow, 1 },
            SpanXY = new int[] { 1, 3 },
            PreferredLabelSizeWH = new Size(gridScaleData.DEFAULT_WIDTH, gridScaleData.DUMMY_HEIGHT),
            LabelPosition = InfragisticsLabelPosition.Top,
            TextOrientation = InfragisticsTextOrientationInfo.Horizontal,
            HeaderTextHAlign = InfragisticsHAlign.Center,
            HeaderFontSize = gridScaleData.FONT_SIZE_CAPTION
        });

        returnList.Add(new AddGridColumnSetting
        {
            InnerFlg = !isDisping,
            ColumnName = "TOTAL_JIDO_COUNT_1",
            HeaderCaption = string.Empty,
            OriginXY = new int[] { nRow, 2 },
            SpanXY = new int[] { 1, 1 },
            PreferredLabelSizeWH = new Size(gridScaleData.DEFAULT_WIDTH, gridScaleData.DEFAULT_HEIGHT),
            PreferredCellSizeWH = new Size(gridScaleData.DEFAULT_WIDTH, gridScaleData.DEFAULT_HEIGHT),
            BackColor = Color.LightCyan,
            TextHAlign = InfragisticsHAlign.Center,
            TextVAlign = InfragisticsVAlign.Middle,
        });
        #endregion

        // GAKKI_NAME and GAKKI_CD are appended after all positioned columns, with InnerFlg and no
        // position, so they come last in the returned list.
        returnList.Add(new AddGridColumnSetting
        {
            ColumnName = "GAKKI_NAME",
            HeaderCaption = string.Empty,
            InnerFlg = true
        });

        returnList.Add(new AddGridColumnSetting
        {
            ColumnName = "GAKKI_CD",
            HeaderCaption = string.Empty,
            InnerFlg = true
        });

        #endregion

        // 計設定が終わった
        return returnList;
    }

}
} // namespace
