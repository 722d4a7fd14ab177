/*
 * Builds the column layout and the row data for a per-unit analysis grid of pupils' test scores.
 * SetScaleOfGrid picks pixel and font sizes by large-font mode and stores them in gridScaleData.
 * AddDataColumnLeft reads those sizes to lay out two rows: captions in row 0 and values in row 1,
 * at matching column positions. The score methods turn unit, pupil, score and threshold lists into
 * one BunsekiSindanTangenGridData per pupil and unit, either for test units directly or for
 * textbook units after grouping; the ByJido variants first narrow the pupils to the selected one.
 * Any failure is logged and rethrown as an ApplicationException with a method-specific message.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using jalleNo.Common.Logics;
using zaltaZo.Data.Entities;
using zaltaZo.Common.Utils;
using zaltaZo.Data.Enums;
using zaltaZo.Common.Misc;
using zaltaZo;
using zaltaZo.Data.Models;
using zaltaZo.Common.Logics;
using zaltaZo.Bunseki.Logics;

namespace jalleNo.Bunseki.Logics
{
    /// <summary>
    /// 分析シンダン・単元別カラム定義クラス
    /// </summary>
    public class BunsekiSindanTangenLogic : BaseLogic, IBunsekiSindanTangenLogic
    {
        /// <summary>
        /// 単元グリッド 得点 倍率 設定
        /// </summary>
        /// <param name="setting"></param>
        public override void SetScaleOfGrid(zaltaZo.Data.Entities.CurrentSettingValues setting)
        {
            // A fresh GridScaleData is built on every call, so no size from an earlier font mode
            // carries over; AddDataColumnLeft reads these fields, so this method must run first
            // for the columns to match the current mode.
            this.gridScaleData = new GridScaleData();
            // Both dummy sizes are 1; AddDataColumnLeft gives every value cell in row 1
            // DUMMY_WIDTH as its width, while the differing widths are carried by the header
            // labels of row 0.
            gridScaleData.DUMMY_WIDTH = gridScaleData.DUMMY_HEIGHT = 1;
            // Each ternary yields its large-font value first; the attendance-number width (45 or
            // 30) is only used inside the width of the unit-name header.
            gridScaleData.SYUSSEKIBANGO_WIDTH = setting.AppRecodeData.IsLargeFontMode ? 45 : 30;
            gridScaleData.JIDO_NAME_WIDTH = setting.AppRecodeData.IsLargeFontMode ? 180 : 120;
            // DEFAULT_WIDTH (49 or 36) and DEFAULT_HEIGHT (36 or 26) are the base units that the
            // column widths and cell heights are multiplied from.
            gridScaleData.DEFAULT_WIDTH = setting.AppRecodeData.IsLargeFontMode ? 49 : 36;
            gridScaleData.DEFAULT_HEIGHT = setting.AppRecodeData.IsLargeFontMode ? 36 : 26;
            // NARROW_HEIGHT stays 21 in both modes, unlike every other size set here.
            gridScaleData.NARROW_HEIGHT = 21;
            gridScaleData.FONT_SIZE_JIDO_NAME = setting.AppRecodeData.IsLargeFontMode ? 14f : 9f;
            gridScaleData.FONT_SIZE_SYUKKETU_BANGO = setting.AppRecodeData.IsLargeFontMode ? 14f : 9f;
            gridScaleData.FONT_SIZE_CAPTION = setting.AppRecodeData.IsLargeFontMode ? 14f : 9f;
            // Small captions get 12 or 8 points, one step below the regular caption sizes of 14 or
            // 9.
            gridScaleData.FONT_SIZE_CAPTION_SMALL = setting.AppRecodeData.IsLargeFontMode ? 12f : 8f;
            // 得点
            gridScaleData.FONT_SIZE_SCORE = setting.AppRecodeData.IsLargeFontMode ? 16f : 11f;
        }

        /// <summary>
        /// グリッドに表示するカラムを返す
        /// </summary>
        /// <returns></returns>
        public List<AddGridColumnSetting> AddDataColumnLeft()
        {
            // Columns are appended in three groups: six header labels in row 0, six value cells in
            // row 1, then name-only columns that carry row data without a position.
            var columns = new List<AddGridColumnSetting>();

            // x is the column index within row 0; it runs from 0 to 5 across the six headers and
            // is reset before row 1 is laid out.
            var x = 0;

            // The unit-name header spans the width of the attendance number plus six default
            // widths: 30 + 36 × 6 = 246 in normal mode, or 45 + 49 × 6 = 339 in large-font mode.
            columns.Add(new AddGridColumnSetting
            {
                ColumnName = "HEAD_TANGEN_JYUNKYO_NAME", // ｶﾗﾑ名
                HeaderCaption = "単元名",
                OriginXY = new[] { x, 0 },
                SpanXY = new[] { 1, 1 },
                PreferredLabelSizeWH = new System.Drawing.Size(gridScaleData.SYUSSEKIBANGO_WIDTH + (gridScaleData.DEFAULT_WIDTH * 6), gridScaleData.DEFAULT_HEIGHT),
                LabelPosition = zaltaZo.Data.Enums.InfragisticsLabelPosition.Top,
                HeaderTextHAlign = zaltaZo.Data.Enums.InfragisticsHAlign.Center,
                HeaderBackColor = System.Drawing.Color.LightCyan,
                HeaderFontSize = this.gridScaleData.FONT_SIZE_CAPTION
            });
            x++;

            // Convert.ToInt32 on a float rounds to the nearest integer, with halves going to the
            // even one: 36 × 1.5 gives 54, and 49 × 1.5 = 73.5 gives 74.
            columns.Add(new AddGridColumnSetting
            {
                ColumnName = "HEAD_HAITEN", // ｶﾗﾑ名
                HeaderCaption = "配点",
                OriginXY = new[] { x, 0 },
                SpanXY = new[] { 1, 1 },
                PreferredLabelSizeWH = new System.Drawing.Size(Convert.ToInt32(gridScaleData.DEFAULT_WIDTH * (1.5f)), gridScaleData.DEFAULT_HEIGHT),
                LabelPosition = zaltaZo.Data.Enums.InfragisticsLabelPosition.Top,
                HeaderTextHAlign = zaltaZo.Data.Enums.InfragisticsHAlign.Center,
                TextHAlign = zaltaZo.Data.Enums.InfragisticsHAlign.Left,
                HeaderFontSize = this.gridScaleData.FONT_SIZE_CAPTION
            });
            // Each header is placed at the current x before x is incremented, so the headers land
            // at columns 0, 1, 2, 3, 4 and 5 in order.
            x++;

            columns.Add(new AddGridColumnSetting
            {
                ColumnName = "HEAD_TOKUTEN", // ｶﾗﾑ名
                HeaderCaption = "得点",
                OriginXY = new[] { x, 0 }, // ｸﾞﾘｯﾄﾞ上のｶﾗﾑ、行位置
                SpanXY = new[] { 1, 1 },          // ｸﾞﾘｯﾄﾞｶﾗﾑ幅、行高さ
                PreferredLabelSizeWH = new System.Drawing.Size(Convert.ToInt32(gridScaleData.DEFAULT_WIDTH * (1.5f)), gridScaleData.DEFAULT_HEIGHT),
                LabelPosition = zaltaZo.Data.Enums.InfragisticsLabelPosition.Top,
                HeaderTextHAlign = zaltaZo.Data.Enums.InfragisticsHAlign.Center,
                TextHAlign = zaltaZo.Data.Enums.InfragisticsHAlign.Left,
                HeaderFontSize = this.gridScaleData.FONT_SIZE_CAPTION
            });
            x++;

            columns.Add(new AddGridColumnSetting
            {
                ColumnName = "HEAD_TOTATU", // ｶﾗﾑ名
                HeaderCaption = "到達率",
                OriginXY = new[] { x, 0 }, // ｸﾞﾘｯﾄﾞ上のｶﾗﾑ、行位置
                SpanXY = new[] { 1, 1 },          // ｸﾞﾘｯﾄﾞｶﾗﾑ幅、行高さ
                PreferredLabelSizeWH = new System.Drawing.Size(Convert.ToInt32(gridScaleData.DEFAULT_WIDTH * (1.5f)), gridScaleData.DEFAULT_HEIGHT),
                LabelPosition = zaltaZo.Data.Enums.InfragisticsLabelPosition.Top,
                HeaderTextHAlign = zaltaZo.Data.Enums.InfragisticsHAlign.Center,
                TextHAlign = zaltaZo.Data.Enums.InfragisticsHAlign.Left,
                HeaderFontSize = this.gridScaleData.FONT_SIZE_CAPTION
            });
            x++;

            // The class-average header is wider than its neighbours: 36 × 1.8 = 64.8 rounds to 65,
            // and 49 × 1.8 = 88.2 rounds to 88.
            columns.Add(new AddGridColumnSetting
            {
                ColumnName = "HEAD_TOTATU_CLASS_AVG", // ｶﾗﾑ名
                HeaderCaption = "クラス平均",
                OriginXY = new[] { x, 0 }, // ｸﾞﾘｯﾄﾞ上のｶﾗﾑ、行位置
                SpanXY = new[] { 1, 1 },          // ｸﾞﾘｯﾄﾞｶﾗﾑ幅、行高さ
                PreferredLabelSizeWH = new System.Drawing.Size(Convert.ToInt32(gridScaleData.DEFAULT_WIDTH * (1.8f)), gridScaleData.DEFAULT_HEIGHT),
                LabelPosition = zaltaZo.Data.Enums.InfragisticsLabelPosition.Top,
                HeaderTextHAlign = zaltaZo.Data.Enums.InfragisticsHAlign.Center,
                TextHAlign = zaltaZo.Data.Enums.InfragisticsHAlign.Left,
                HeaderFontSize = this.gridScaleData.FONT_SIZE_CAPTION
            });
            x++;

            // The graph header is six default widths (216 or 294); x is not incremented after it,
            // so x is 5 when it is reset below.
            columns.Add(new AddGridColumnSetting
            {
                ColumnName = "HEAD_GRAPH", // ｶﾗﾑ名
                HeaderCaption = "単元別到達ｸﾞﾗﾌ",
                OriginXY = new[] { x, 0 },                         // ｸﾞﾘｯﾄﾞ上のｶﾗﾑ、行位置
                SpanXY = new[] { 1, 1 },                                           // ｸﾞﾘｯﾄﾞｶﾗﾑ幅、行高さ
                PreferredLabelSizeWH = new System.Drawing.Size(gridScaleData.DEFAULT_WIDTH * 6, gridScaleData.DEFAULT_HEIGHT),
                LabelPosition = zaltaZo.Data.Enums.InfragisticsLabelPosition.Top,
                HeaderTextHAlign = zaltaZo.Data.Enums.InfragisticsHAlign.Center,
                TextVAlign = InfragisticsVAlign.Middle,
                TextHAlign = InfragisticsHAlign.Left,
                HeaderFontSize = this.gridScaleData.FONT_SIZE_CAPTION
            });

            // x is reset so that each value cell in row 1 sits directly under its header; the unit
            // name goes to column 0, under the unit-name header.
            x = 0;
            // 単元
            columns.Add(new AddGridColumnSetting
            {
                ColumnName = "TANGEN_JYUNKYO_NAME",
                HeaderCaption = string.Empty,
                OriginXY = new[] { x, 1 }, // ｸﾞﾘｯﾄﾞ上のｶﾗﾑ、行位置
                SpanXY = new[] { 1, 1 },          // ｸﾞﾘｯﾄﾞｶﾗﾑ幅、行高さ
                PreferredCellSizeWH = new System.Drawing.Size(gridScaleData.DUMMY_WIDTH, gridScaleData.DEFAULT_HEIGHT * 2),
                LabelPosition = zaltaZo.Data.Enums.InfragisticsLabelPosition.None,
                HeaderTextHAlign = zaltaZo.Data.Enums.InfragisticsHAlign.Center,
                TextHAlign = zaltaZo.Data.Enums.InfragisticsHAlign.Left,
                TextVAlign = zaltaZo.Data.Enums.InfragisticsVAlign.Middle,
                HeaderBackColor = System.Drawing.Color.LightCyan,
                BackColor = System.Drawing.Color.LightYellow,
                IsReadOnly = true,
                CellFontSize = this.gridScaleData.FONT_SIZE_SCORE
            });
            // x is now 1, the base from which the loop below offsets the four value columns.
            x++;

            // With num fixed at 1, the loop runs once with i = 1, so i acts as the row index and
            // places the four cells in row 1, at columns x to x + 3 (1 to 4).
            var num = 1;
            for (int i = 1; i <= num; i++)
            {
                // Value cells are twice the default height: 52 in normal mode or 72 in large-font
                // mode, compared with 26 or 36 for the header labels.
                columns.Add(new AddGridColumnSetting
                {
                    ColumnName = "HAITEN_GOKEI",
                    HeaderCaption = string.Empty,
                    OriginXY = new[] { x, i }, // ｸﾞﾘｯﾄﾞ上のｶﾗﾑ、行位置
                    SpanXY = new[] { 1, 1 },          // ｸﾞﾘｯﾄﾞｶﾗﾑ幅、行高さ
                    PreferredCellSizeWH = new System.Drawing.Size(
                    gridScaleData.DUMMY_WIDTH,
                    gridScaleData.DEFAULT_HEIGHT * 2),
                    LabelPosition = zaltaZo.Data.Enums.InfragisticsLabelPosition.None,
                    TextHAlign = zaltaZo.Data.Enums.InfragisticsHAlign.Right,
                    TextVAlign = zaltaZo.Data.Enums.InfragisticsVAlign.Middle,
                    IsReadOnly = true,
                    CellFontName = "ＭＳ ゴシック",
                    CellFontSize = this.gridScaleData.FONT_SIZE_SCORE
                });

                columns.Add(new AddGridColumnSetting
                {
                    ColumnName = "TOKUTEN_GOKEI",
                    HeaderCaption = string.Empty,
                    OriginXY = new[] { x + 1, i }, // ｸﾞﾘｯﾄﾞ上のｶﾗﾑ、行位置
                    SpanXY = new[] { 1, 1 },          // ｸﾞﾘｯﾄﾞｶﾗﾑ幅、行高さ
                    PreferredCellSizeWH = new System.Drawing.Size(
                    gridScaleData.DUMMY_WIDTH,
                    gridScaleData.DEFAULT_HEIGHT * 2),
                    LabelPosition = zaltaZo.Data.Enums.InfragisticsLabelPosition.None,
                    TextHAlign = zaltaZo.Data.Enums.InfragisticsHAlign.Right,
                    TextVAlign = zaltaZo.Data.Enums.InfragisticsVAlign.Middle,
                    IsReadOnly = true,
                    CellFontName = "ＭＳ ゴシック",
                    CellFontSize = this.gridScaleData.FONT_SIZE_SCORE
                });

                columns.Add(new AddGridColumnSetting
                {
                    ColumnName = "TOTATU",
                    HeaderCaption = string.Empty,
                    OriginXY = new[] { x + 2, i }, // ｸﾞﾘｯﾄﾞ上のｶﾗﾑ、行位置
                    SpanXY = new[] { 1, 1 },          // ｸﾞﾘｯﾄﾞｶﾗﾑ幅、行高さ
                    PreferredCellSizeWH = new System.Drawing.Size(
                    gridScaleData.DUMMY_WIDTH,
                    gridScaleData.DEFAULT_HEIGHT * 2),
                    LabelPosition = zaltaZo.Data.Enums.InfragisticsLabelPosition.None,
                    TextHAlign = zaltaZo.Data.Enums.InfragisticsHAlign.Right,
                    TextVAlign = zaltaZo.Data.Enums.InfragisticsVAlign.Middle,
                    IsReadOnly = true,
                    CellFontName = "ＭＳ ゴシック",
                    CellFontSize = this.gridScaleData.FONT_SIZE_SCORE
                });

                // Unlike the three value cells before it, which are right-aligned, the
                // class-average cell centres its text.
                columns.Add(new AddGridColumnSetting
                {
                    ColumnName = "TOTATU_CLASS_AVG",
                    HeaderCaption = "テスト",
                    OriginXY = new[] { x + 3, i }, // ｸﾞﾘｯﾄﾞ上のｶﾗﾑ、行位置
                    SpanXY = new[] { 1, 1 },          // ｸﾞﾘｯﾄﾞｶﾗﾑ幅、行高さ
                    PreferredCellSizeWH = new System.Drawing.Size(
                    gridScaleData.DUMMY_WIDTH,
                    gridScaleData.DEFAULT_HEIGHT * 2),
                    LabelPosition = zaltaZo.Data.Enums.InfragisticsLabelPosition.None,
                    HeaderTextHAlign = InfragisticsHAlign.Center,
                    TextHAlign = InfragisticsHAlign.Center,
                    TextVAlign = InfragisticsVAlign.Middle,
                    IsReadOnly = true,
                    CellFontName = "ＭＳ ゴシック",
                    CellFontSize = this.gridScaleData.FONT_SIZE_SCORE
                });
            }

            // x += 4 both advances x from 1 to 5 and uses the new value, so the graph image sits
            // at column 5, under the graph header.
            columns.Add(new AddGridColumnSetting
            {
                ColumnName = "GRAPH_IMAGE",
                HeaderCaption = string.Empty,
                OriginXY = new[] { x += 4, 1 }, // ｸﾞﾘｯﾄﾞ上のｶﾗﾑ、行位置
                SpanXY = new[] { 1, 1 },
                PreferredCellSizeWH = new System.Drawing.Size(gridScaleData.DUMMY_WIDTH, gridScaleData.DEFAULT_HEIGHT * 2),
                LabelPosition = zaltaZo.Data.Enums.InfragisticsLabelPosition.None,
                HeaderTextHAlign = InfragisticsHAlign.Center,
                TextHAlign = zaltaZo.Data.Enums.InfragisticsHAlign.Center,
                IsReadOnly = true,
                CellFontSize = this.gridScaleData.FONT_SIZE_SCORE
            });

            // From here on, columns get only a name and InnerFlg, with no origin, span or size;
            // their names match properties that the score methods fill on
            // BunsekiSindanTangenGridData.
            columns.Add(new AddGridColumnSetting
            {
                ColumnName = "TANGEN_CD",
                HeaderCaption = string.Empty,
                InnerFlg = true
            });
            columns.Add(new AddGridColumnSetting
            {
                ColumnName = "TANGEN_JYUNKYO_CD",
                HeaderCaption = string.Empty,
                InnerFlg = true
            });

            columns.Add(new AddGridColumnSetting
            {
                ColumnName = "GAKKI_CD",
                HeaderCaption = string.Empty,
                InnerFlg = true
            });

            columns.Add(new AddGridColumnSetting
            {
                ColumnName = "ORDERNO",
                HeaderCaption = string.Empty,
                InnerFlg = true
            });

            columns.Add(new AddGridColumnSetting
            {
                ColumnName = "KYOKA_CD",
                HeaderCaption = string.Empty,
                InnerFlg = true
            });
            columns.Add(new AddGridColumnSetting
            {
                ColumnName = "SYUSSEKI_BANGO",
                HeaderCaption = string.Empty,
                InnerFlg = true
            });
            columns.Add(new AddGridColumnSetting
            {
                ColumnName = "JIDO_CD",
                HeaderCaption = string.Empty,
                InnerFlg = true
            });
            columns.Add(new AddGridColumnSetting
            {
                ColumnName = "JIDO_NAME",
                HeaderCaption = string.Empty,
                InnerFlg = true
            });
            columns.Add(new AddGridColumnSetting
            {
                ColumnName = "TANGEN_NAME",
                HeaderCaption = string.Empty,
                InnerFlg = true
            });
            columns.Add(new AddGridColumnSetting
            {
                ColumnName = "TEST_TYPE_NAME",
                HeaderCaption = string.Empty,
                InnerFlg = true
            });
            columns.Add(new AddGridColumnSetting
            {
                ColumnName = "ORDER_NO",
                HeaderCaption = string.Empty,
                InnerFlg = true
            });

            return columns;
        }

        /// <summary>
        /// テストの単元別に得点を計算する
        /// </summary>
        /// <param name="tangenData">単元データ</param>
        /// <param name="jidoData">児童データ</param>
        /// <param name="jidoTokutenData">児童得点データ</param>
        /// <param name="hyokaKijyunData">評価基準データ</param>
        /// <param name="setting">設定データ</param>
        /// <param name="chartinterface">グラフ画像作成ロジック</param>
        /// <returns>単元別の情報リスト</returns>
        public List<BunsekiSindanTangenGridData> GetTokutenEachOfTestTangenDataByJido(
            List<TangenData> tangenData, List<JidoData> jidoData,
            List<JidoTokutenData> jidoTokutenData, List<HyokakijyunData> hyokaKijyunData,
            CurrentSettingValues setting, IChartImageLogic chartinterface)
        {
            // Keeps only the pupil whose JIDO_CD equals setting.JidoCd; if none match, the list is
            // empty and no rows are produced. The grid flag is always passed as true.
            var templist = jidoData.Where(q => q.JIDO_CD == setting.JidoCd).ToList();
            return this.GetTokutenEachOfTestTangenData(tangenData, templist, jidoTokutenData, hyokaKijyunData, setting, chartinterface, true);
        }

        /// <summary>
        /// テストの単元別に得点を計算する
        /// </summary>
        /// <param name="tangenData">単元データ</param>
        /// <param name="jidoData">児童データ</param>
        /// <param name="jidoTokutenData">児童得点データ</param>
        /// <param name="hyokaKijyunData">評価基準データ</param>
        /// <param name="setting">設定データ</param>
        /// <param name="chartinterface">グラフ画像作成ロジック</param>
        /// <param name="isGrid">グリッド表示ﾌﾗｸﾞ</param>
        /// <returns>単元別の情報リスト</returns>
        public List<BunsekiSindanTangenGridData> GetTokutenEachOfTestTangenData(
            List<TangenData> tangenData, List<JidoData> jidoData,
            List<JidoTokutenData> jidoTokutenData, List<HyokakijyunData> hyokaKijyunData,
            CurrentSettingValues setting, IChartImageLogic chartinterface, bool isGrid)
        {
            // The list stays empty if there are no pupils or no matching units; it is returned
            // only if the whole loop completes.
            var list = new List<BunsekiSindanTangenGridData>();

            try
            {
                // These letters are the labels that GetHanteiABC can return when the display mode
                // is ALPHABET.
                var hyoka = new Hyokakijyun();
                hyoka.DispKijyunA = "A";
                hyoka.DispKijyunB = "B";
                hyoka.DispKijyunC = "C";

                // 評価基準値の取得
                var hyokaData = hyokaKijyunData.
                    FirstOrDefault(q => q.GAKKI_CD == setting.GakkiCd && q.KYOKA_CD == setting.KyokaCd && q.KANTEN_CD == 99);
                // The thresholds come from the first criteria record for the current term and
                // subject with KANTEN_CD 99; if there is none, A and B default to 90 and 60.
                if (hyokaData != null)
                {
                    hyoka.ValueKijyunA = hyokaData.HYOKA_KIJYUN_A;
                    hyoka.ValueKijyunB = hyokaData.HYOKA_KIJYUN_B;
                }
                else
                {
                    hyoka.ValueKijyunA = 90; hyoka.ValueKijyunB = 60;
                }

                // テスト得点単元(修)のみ
                var tangenList = tangenData.Where(q => q.GAKKI_CD == setting.GakkiCd && q.KYOKA_CD == setting.KyokaCd && q.TEST_OTHER_CD == (int)TEST_OTHER_TYPE.NORMAL && q.IS_SYUKEI == 1).OrderBy(o => o.ORDERNO).ToList();

                // Only units of the current term and subject with TEST_OTHER_CD NORMAL and
                // IS_SYUKEI 1 are kept, sorted by ORDERNO. Pupils form the outer loop, so rows
                // come grouped by pupil and then ordered by unit; for example, 3 pupils and 4
                // units give 12 rows.
                foreach (var jido in jidoData.ToList())
                {
                    foreach (var tangen in tangenList.ToList())
                    {
                        // dd is this pupil's first score record for the unit and term with
                        // SYUKKETU 0; if there is no such record, the row keeps no score and its
                        // graph is built with 0.
                        var dd = jidoTokutenData.FirstOrDefault(q => q.TANGEN_CD == tangen.TANGEN_CD && q.JidoData.JIDO_CD == jido.JIDO_CD && q.GAKKI_CD == tangen.GAKKI_CD && q.SYUKKETU == 0);

                        // d aggregates the records of all pupils for this unit and term with
                        // SYUKKETU 0. Since the list is already limited to one TANGEN_CD, grouping
                        // yields at most one group, and d is null when no record matches. A
                        // missing total counts as 0.
                        var d = jidoTokutenData.Where(q => q.TANGEN_CD == tangen.TANGEN_CD && q.GAKKI_CD == tangen.GAKKI_CD && q.SYUKKETU == 0).ToList().GroupBy(p => p.TANGEN_CD)
                                 .Select(g => new
                                 {
                                     Key = g.Key,
                                     SumHaitenGokei = g.Sum(p => p.HAITEN_GOKEI.HasValue ? p.HAITEN_GOKEI : 0),
                                     SumTokutenGokei = g.Sum(p => p.TOKUTEN_GOKEI.HasValue ? p.TOKUTEN_GOKEI : 0),
                                     CountTokuten = g.Sum(p => p.TOKUTEN_GOKEI.HasValue ? 1 : 0)
                                 })
                                 .FirstOrDefault();

                        // The .Value reads on SYUSSEKI_BANGO, ORDERNO, HAITEN_GOKEI and OMOMI
                        // throw if any is null; the catch below turns that into an
                        // ApplicationException, so no partial list is returned. The allotment
                        // shown in the row is weighted through GetValueOfOmomi.
                        var t = new BunsekiSindanTangenGridData()
                        {
                            GAKKI_CD = tangen.GAKKI_CD,
                            KYOKA_CD = tangen.KYOKA_CD,
                            JIDO_CD = jido.JIDO_CD,
                            JIDO_NAME = jido.JIDO_NAME,
                            SYUSSEKI_BANGO = jido.SYUSSEKI_BANGO.Value,
                            TANGEN_CD = tangen.TANGEN_CD,
                            TANGEN_JYUNKYO_NAME = tangen.TANGEN_NAME,
                            TEST_TYPE_NAME = "テスト単元",
                            ORDER_NO = tangen.ORDERNO.Value,
                            TANGEN_JYUNKYO_CD = tangen.TANGEN_JYUNKYO_CD,
                            HAITEN_GOKEI = GetValueOfOmomi(tangen.HAITEN_GOKEI.Value, tangen.OMOMI.Value)
                        };

                        // totatu keeps 0 when the pupil has no record, and that 0 is what the bar
                        // chart receives.
                        var totatu = 0;
                        if (dd != null)
                        {
                            // テスト配点を取り出し
                            var hlist = new List<int?>();
                            foreach (var num in dd.HaitenList.Keys.ToList())
                            {
                                hlist.Add(dd.TokutenList[num].HasValue ? dd.HaitenList[num].Value : 0);
                            }

                            // The rate uses the record's own unweighted totals, not the weighted
                            // HAITEN_GOKEI shown in the row.
                            totatu = GetTotatudo(
                                dd.HAITEN_GOKEI.Value,
                                dd.TOKUTEN_GOKEI.Value);
                            var disp = totatu.ToString();
                            // In ALPHABET mode, the number is replaced by the letter that
                            // GetHanteiABC picks against the A and B thresholds; otherwise the
                            // rate is shown as its plain number text.
                            if (setting.DispModeType == DISP_MODE.ALPHABET)
                            {
                                disp = GetHanteiABC(totatu, hyoka);
                            }
                            t.TOTATU = disp;
                            t.TOKUTEN_GOKEI = GetTokutenValue(
                                dd.HAITEN_GOKEI.Value,
                                dd.TOKUTEN_GOKEI.Value, false);

                        }

                        // The class rate stays null when no record exists for the unit, which is
                        // distinct from a computed rate.
                        int? totatucalssavg = null;
                        if (d != null)
                        {
                            totatucalssavg = GetTotatudo(
                                d.SumHaitenGokei.Value,
                                d.SumTokutenGokei.Value);
                        }
                        // There are three outcomes: a computed rate shown as its number when
                        // DispClassAvg is YES, "-" when a rate exists but DispClassAvg is not YES,
                        // and an empty string when there was no class data at all.
                        t.TOTATU_CLASS_AVG = (totatucalssavg.HasValue) ?
                            setting.DispClassAvg == BOOL_YES_NO.YES ? totatucalssavg.ToString() : "-" : string.Empty;

                        // A single-bar chart image is built from the pupil's rate and the class
                        // rate; IS_CLASS_AVG mirrors the same DispClassAvg switch, and isGrid is
                        // passed through unchanged.
                        t.GRAPH_IMAGE = chartinterface.GetBarChartImage(
                           (new BarChartImageData()
                           {
                               ORDER_NO = 1,
                               TOUTATU = totatu,
                               TOUTATU_CLASS_AVG = totatucalssavg,
                               IS_CLASS_AVG = setting.DispClassAvg == BOOL_YES_NO.YES,
                           }), isGrid);
                        list.Add(t);
                    }
                }
            }
            catch (Exception e)
            {
                // The message and stack trace are logged before wrapping; the original exception
                // is kept as the inner exception.
                LoggerWrap.Error(e.Message, e.StackTrace);
                throw new ApplicationException("得点の取得処理に失敗しました。", e);
            }
            return list;
        }

        /// <summary>
        /// 教科書単元の一覧を返す
        /// </summary>
        /// <param name="tangenData">単元データ</param>
        /// <param name="setting">設定データ</param>
        /// <returns>教科書単元リスト</returns>
        public List<TangenData> GetTangenJyunkyoData(List<TangenData> tangenData, CurrentSettingValues setting)
        {
            // tangenjyunkyolist holds weighted copies of the test units, and list receives one
            // merged entry per textbook unit.
            var tangenjyunkyolist = new List<TangenData>();
            var list = new List<TangenData>();

            try
            {
                // テスト得点単元(修)のみ
                var t2 = tangenData.Where(q => q.TEST_OTHER_CD == (int)TEST_OTHER_TYPE.NORMAL && q.IS_SYUKEI == 1).OrderBy(o => o.ORDERNO).ToList();

                // Unlike the score methods, this filter keeps units of every term and subject;
                // term and subject become part of the group key below, so units of different terms
                // never merge.
                foreach (var item in t2.ToList())
                {
                    var dt = new TangenData();
                    dt.TANGEN_CD = item.TANGEN_CD;
                    dt.TANGEN_JYUNKYO_CD = item.TANGEN_JYUNKYO_CD;
                    dt.GAKKI_CD = item.GAKKI_CD;
                    dt.KYOKA_CD = item.KYOKA_CD;

                    // The weighted allotment comes from GetValidValueOfOmomi, with HAITEN_GOKEI
                    // passed twice and the flag set to true; OMOMI.Value throws if the weight is
                    // null, which lands in the catch.
                    dt.HAITEN_GOKEI = GetValidValueOfOmomi(
                        item.HAITEN_GOKEI,
                        item.HAITEN_GOKEI,
                        item.OMOMI.Value, true);

                    dt.ORDERNO = item.ORDERNO;
                    tangenjyunkyolist.Add(dt);
                }

                // The join is an inner join on TANGEN_JYUNKYO_CD, so a test unit with no matching
                // master entry is dropped. The name and ORDERNO are taken from the master, not
                // from the test unit.
                var t3 = GetTangenJyunkyoMaster();
                var jyunrei = from tangen in tangenjyunkyolist
                              join jyunkyo in t3
                              on tangen.TANGEN_JYUNKYO_CD equals jyunkyo.TANGEN_JYUNKYO_CD
                              select new
                              {
                                  jyunkyo.TANGEN_JYUNKYO_CD,
                                  jyunkyo.TANGEN_JYUNKYO_NAME,
                                  tangen.GAKKI_CD,
                                  tangen.KYOKA_CD,
                                  tangen.HAITEN_GOKEI,
                                  jyunkyo.ORDERNO
                              };

                // Test units that map to the same textbook unit, term and subject are merged, and
                // their allotments are summed; for example, two units weighted to 40 and 60 become
                // one entry of 100. A null allotment is skipped by the nullable Sum.
                var jtangen = from jt in jyunrei
                              group jt by new
                              {
                                  jt.TANGEN_JYUNKYO_CD,
                                  jt.TANGEN_JYUNKYO_NAME,
                                  jt.GAKKI_CD,
                                  jt.KYOKA_CD,
                                  jt.ORDERNO
                              } into gp
                              select new
                              {
                                  gp.Key.TANGEN_JYUNKYO_CD,
                                  gp.Key.TANGEN_JYUNKYO_NAME,
                                  gp.Key.GAKKI_CD,
                                  gp.Key.KYOKA_CD,
                                  HAITEN_GOKEI = gp.Sum(q => q.HAITEN_GOKEI),
                                  gp.Key.ORDERNO
                              };

                // GroupBy keeps the order of each key's first appearance, so entries follow the
                // ORDERNO order of their first test unit rather than the master's ORDERNO.
                foreach (var item in jtangen.ToList())
                {
                    var jitangen = new TangenData();
                    jitangen.TANGEN_JYUNKYO_CD = item.TANGEN_JYUNKYO_CD;
                    jitangen.TANGEN_JYUNKYO_NAME = item.TANGEN_JYUNKYO_NAME;
                    jitangen.GAKKI_CD = item.GAKKI_CD;
                    jitangen.KYOKA_CD = item.KYOKA_CD;
                    jitangen.HAITEN_GOKEI = item.HAITEN_GOKEI;
                    jitangen.ORDERNO = item.ORDERNO;
                    list.Add(jitangen);
                }
            }
            catch (Exception e)
            {
                // The message and stack trace are logged before wrapping; the original exception
                // is kept as the inner exception.
                LoggerWrap.Error(e.Message, e.StackTrace);
                throw new ApplicationException("教科書単元の取得処理に失敗しました。", e);
            }
            return list;
        }

        /// <summary>
        ///  教科書単元別に得点を計算する
        /// </summary>
        /// <param name="tangenData">単元データ</param>
        /// <param name="jidoData">児童データ</param>
        /// <param name="jidoTokutenData">児童得点データ</param>
        /// <param name="hyokaKijyunData">評価基準データ</param>
        /// <param name="setting">設定データ</param>
        /// <param name="chartinterface">グラフ画像作成ロジック</param>
        /// <returns>単元別の情報リスト</returns>
        public List<BunsekiSindanTangenGridData> GetTokutenEachOfJyunyoTangenDataByJido(
            List<TangenData> tangenData, List<JidoData> jidoData,
            List<JidoTokutenData> jidoTokutenData, List<HyokakijyunData> hyokaKijyunData,
            CurrentSettingValues setting, IChartImageLogic chartinterface)
        {
            // Keeps only the pupil whose JIDO_CD equals setting.JidoCd; if none match, no rows are
            // returned. The grid flag is always true.
            var templist = jidoData.Where(q => q.JIDO_CD == setting.JidoCd).ToList();
            return GetTokutenEachOfJyunyoTangenData(tangenData, templist,
                jidoTokutenData, hyokaKijyunData, setting, chartinterface, true);
        }

        /// <summary>
        ///  教科書単元別に得点を計算する
        /// </summary>
        /// <param name="tangenData">単元データ</param>
        /// <param name="jidoData">児童データ</param>
        /// <param name="jidoTokutenData">児童得点データ</param>
        /// <param name="hyokaKijyunData">評価基準データ</param>
        /// <param name="setting">設定データ</param>
        /// <param name="chartinterface">グラフ画像作成ロジック</param>
        /// <param name="isGrid">グリッド表示ﾌﾗｸﾞ</param>
        /// <returns>単元別の情報リスト</returns>
        public List<BunsekiSindanTangenGridData> GetTokutenEachOfJyunyoTangenData(
            List<TangenData> tangenData, List<JidoData> jidoData,
            List<JidoTokutenData> jidoTokutenData, List<HyokakijyunData> hyokaKijyunData,
            CurrentSettingValues setting, IChartImageLogic chartinterface, bool isGrid)
        {
            var list = new List<BunsekiSindanTangenGridData>();
            try
            {
                var hyoka = new Hyokakijyun();
                hyoka.DispKijyunA = "A";
                hyoka.DispKijyunB = "B";
                hyoka.DispKijyunC = "C";

                // 評価基準値の取得
                var hyokaData = hyokaKijyunData.
                    FirstOrDefault(q => q.GAKKI_CD == setting.GakkiCd && q.KYOKA_CD == setting.KyokaCd && q.KANTEN_CD == 99);
                if (hyokaData != null)
                {
                    hyoka.ValueKijyunA = hyokaData.HYOKA_KIJYUN_A;
                    hyoka.ValueKijyunB = hyokaData.HYOKA_KIJYUN_B;
                }
                else
                {
                    hyoka.ValueKijyunA = 90; hyoka.ValueKijyunB = 60;
                }

                // 教科書単元
                var tangenList = tangenData.Where(q => q.GAKKI_CD == setting.GakkiCd && q.KYOKA_CD == setting.KyokaCd).OrderBy(o => o.ORDERNO).ToList();

                // tangenList is limited to the current term and subject and sorted by ORDERNO; its
                // items must carry TANGEN_JYUNKYO_NAME and a non-null HAITEN_GOKEI, as the entries
                // returned by GetTangenJyunkyoData do.
                var jiTokutenData = new List<JidoTokutenData>();

                // 配点、合計を取得
                var dataList = jidoTokutenData.Where(q => q.SYUKKETU == 0).ToList().GroupBy(p => new { p.JidoData.JIDO_CD, p.JidoData.JIDO_NAME, p.TANGEN_JYUNKYO_CD, p.JidoData.SYUSSEKI_BANGO, p.KYOKA_CD, p.GAKKI_CD })
                             .Select(g => new
                             {
                                 JIDO_CD = g.Key.JIDO_CD,
                                 JIDO_NAME = g.Key.JIDO_NAME,
                                 TANGEN_JYUNKYO_CD = g.Key.TANGEN_JYUNKYO_CD,
                                 SYUSSEKI_BANGO = g.Key.SYUSSEKI_BANGO,
                                 KYOKA_CD = g.Key.KYOKA_CD,
                                 GAKKI_CD = g.Key.GAKKI_CD,
                                 HaitenList = new List<int?>() {
                                    g.Sum(p => p.TokutenList[1].HasValue? p.HaitenList[1]: 0),
                                    g.Sum(p => p.TokutenList[2].HasValue? p.HaitenList[2]: 0),
                                    g.Sum(p => p.TokutenList[3].HasValue? p.HaitenList[3]: 0),
                                    g.Sum(p => p.TokutenList[4].HasValue? p.HaitenList[4]: 0),
                                    g.Sum(p => p.TokutenList[5].HasValue? p.HaitenList[5]: 0),
                                    g.Sum(p => p.TokutenList[6].HasValue? p.HaitenList[6]: 0),
                                    g.Sum(p => p.TokutenList[7].HasValue? p.HaitenList[7]: 0),
                                    g.Sum(p => p.TokutenList[8].HasValue? p.HaitenList[8]: 0),
                                 },
                                 HAITEN_GOKEI = g.Sum(p => p.HAITEN_GOKEI),
                                 TOKUTEN_GOKEI = g.Sum(p => p.TOKUTEN_GOKEI),
                             });


                // dataList has one group per pupil, textbook unit, subject and term, built from
                // records with SYUKKETU 0. The eight per-question allotments are summed only where
                // a score exists, with 0 otherwise, and the two totals are summed directly.
                foreach (var item in dataList.ToList())
                {
                    // 合計とデータを設定
                    var dt = new JidoTokutenData();
                    // JidoData is written right after construction, so this relies on the
                    // JidoTokutenData constructor providing a JidoData instance.
                    dt.JidoData.SYUSSEKI_BANGO = item.SYUSSEKI_BANGO.Value;
                    dt.TANGEN_JYUNKYO_CD = item.TANGEN_JYUNKYO_CD;
                    dt.JidoData.JIDO_CD = item.JIDO_CD;
                    dt.JidoData.JIDO_NAME = item.JIDO_NAME;
                    dt.KYOKA_CD = item.KYOKA_CD;
                    dt.GAKKI_CD = item.GAKKI_CD;

                    // Dictionary keys start at 1 while the summed list is zero-based, hence num -
                    // 1: key 3 receives the sum of the third question's allotments. Any key
                    // outside 1 to 8 would index past the eight sums.
                    foreach (var num in dt.HaitenList.Keys.ToList())
                    {
                        dt.HaitenList[num] = item.HaitenList[num - 1];
                    }
                    dt.HAITEN_GOKEI = item.HAITEN_GOKEI;
                    dt.TOKUTEN_GOKEI = item.TOKUTEN_GOKEI;
                    jiTokutenData.Add(dt);
                }

                // Rows come grouped by pupil and then ordered by textbook unit; a pupil with no
                // aggregated record for a unit still gets a row, with a rate of 0.
                foreach (var jido in jidoData.ToList())
                {
                    foreach (var tangen in tangenList.ToList())
                    {

                        // The match checks the textbook unit code, the pupil and the term; subject
                        // is not compared here, since tangenList was already limited to the
                        // current subject.
                        var d = jiTokutenData.FirstOrDefault(q => q.TANGEN_JYUNKYO_CD == tangen.TANGEN_JYUNKYO_CD && q.JidoData.JIDO_CD == jido.JIDO_CD && q.GAKKI_CD == tangen.GAKKI_CD);

                        // TANGEN_CD receives the textbook unit code, and HAITEN_GOKEI is used
                        // without weighting because GetTangenJyunkyoData already weighted it.
                        var t = new BunsekiSindanTangenGridData()
                        {
                            GAKKI_CD = tangen.GAKKI_CD,
                            KYOKA_CD = tangen.KYOKA_CD,
                            JIDO_CD = jido.JIDO_CD,
                            JIDO_NAME = jido.JIDO_NAME,
                            SYUSSEKI_BANGO = jido.SYUSSEKI_BANGO.Value,
                            TANGEN_CD = tangen.TANGEN_JYUNKYO_CD,
                            TANGEN_JYUNKYO_NAME = tangen.TANGEN_JYUNKYO_NAME,
                            TEST_TYPE_NAME = "教科書単元",
                            ORDER_NO = tangen.ORDERNO.Value,
                            TANGEN_JYUNKYO_CD = tangen.TANGEN_JYUNKYO_CD,
                            HAITEN_GOKEI = tangen.HAITEN_GOKEI.Value
                        };

                        var totatu = 0;
                        if (d != null)
                        {
                            // The rate uses the summed totals of every test unit merged into this
                            // textbook unit for the pupil.
                            totatu = GetTotatudo(
                            d.HAITEN_GOKEI.Value,
                            d.TOKUTEN_GOKEI.Value);
                            var disp = totatu.ToString();
                            // In ALPHABET mode, the number is replaced by the letter that
                            // GetHanteiABC picks against the thresholds.
                            if (setting.DispModeType == DISP_MODE.ALPHABET)
                            {
                                disp = GetHanteiABC(totatu, hyoka);
                            }
                            t.TOTATU = disp;

                            t.TOKUTEN_GOKEI = GetTokutenValue(
                        d.HAITEN_GOKEI.Value,
                        d.TOKUTEN_GOKEI.Value, false);
                        }
                        // Unlike the test-unit path, no class rate is computed: TOTATU_CLASS_AVG
                        // is never set, and the chart data carries only the pupil's rate.
                        t.GRAPH_IMAGE = chartinterface.GetBarChartImage(
                            (new BarChartImageData()
                            {
                                ORDER_NO = 1,
                                TOUTATU = totatu
                            }), isGrid);
                        list.Add(t);
                    }
                }
            }
            catch (Exception e)
            {
                // The message and stack trace are logged before wrapping; the original exception
                // is kept as the inner exception.
                LoggerWrap.Error(e.Message, e.StackTrace);
                throw new ApplicationException("得点の取得処理に失敗しました。", e);
            }
            return list;
        }

        /// <summary>
        /// 評価基準単元グリッドで使用するデータを取得
        /// </summary>
        /// <param name="hyokaKijyunData"></param>
        /// <param name="setting"></param>
        /// <returns></returns>
        /// <remarks>
        /// 分析シンダン・単元別（単元グリッド）でのみ使用する
        ///   </remarks>
        public Hyokakijyun GetHyokakijyunValue(List<HyokakijyunData> hyokaKijyunData, CurrentSettingValues setting)
        {
            // Only the two threshold values are set here; the display letters that the score
            // methods assign are left unset.
            var hyoka = new Hyokakijyun();

            try
            {
                var hyokaData = hyokaKijyunData.
                    FirstOrDefault(q => q.GAKKI_CD == setting.GakkiCd && q.KYOKA_CD == setting.KyokaCd && q.KANTEN_CD == 99);
                // This is the same lookup as in the score methods: the first record for the
                // current term and subject with KANTEN_CD 99, or 90 and 60 when none exists.
                if (hyokaData != null)
                {
                    hyoka.ValueKijyunA = hyokaData.HYOKA_KIJYUN_A;
                    hyoka.ValueKijyunB = hyokaData.HYOKA_KIJYUN_B;
                }
                else
                {
                    hyoka.ValueKijyunA = 90; hyoka.ValueKijyunB = 60;
                }
            }
            catch (Exception e)
            {
                // A failure here, for example a null setting or a null list, is logged and
                // rethrown with the criteria-specific message.
                LoggerWrap.Error(e.Message, e.StackTrace);
                throw new ApplicationException("評価基準の取得処理に失敗しました。", e);
            }
            return hyoka;

        }
    }
}
