/*
 * Builds and saves the per-student evaluation grid for the learning-record page.
 * AddDataColumnRight lays out the grid's headers and cells. CreateHanteiForGridData fills a
 * DataTable with one row per student and term, using the same column names. SetHyokaHanteiData
 * writes edited values back to GAKUSYU_DAT, and GetJidoHyokaHanteiData loads the stored
 * evaluations that CreateHanteiForGridData reads. Column names built from TOKUTEN_, HYOKA_ or
 * HANTEI_ plus the kyoka and kanten codes tie the layout, the table and the save step together, so
 * all three must format codes the same way. The two counting methods tally marks per column or per
 * row once the table exists, and gakkiList, filtered by GakkiseiCd, fixes which terms appear and
 * in what order.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Windows.Forms;
using zaltaZo.Base.Extensions;
using zaltaZo.Common.Extensions;
using zaltaZo.Common.Misc;
using zaltaZo.Common.Utils;
using zaltaZo.Data.Constants;
using zaltaZo.Data.Entities;
using zaltaZo.Data.Enums;
using zaltaZo.Data.Models;

namespace jalleNo.TsuchihyoInput.Logics
{
    /// ------------------------------------------------------------------------
    /// <summary>
    /// 評価（学習の記録）ロジッククラス 
    /// </summary>
    /// ------------------------------------------------------------------------
    public class HyokaGakusyuYourokuLogic : HyokaGakusyuItiranLogic, zaltaZo.TsuchihyoInput.Logics.IHyokaGakusyuYourokuLogic
    {
        #region プライベート変数

        /// <summary>
        /// 学期リスト
        /// </summary>
        protected readonly GakkiData[] gakkiList = new[]
        {
            new GakkiData
            {
                // Fixed term table, filtered by GAKKI_TYPE_CD against setting.GakkiseiCd. Type 3
                // yields five entries (要録, 1学期, 2学期, 3学期, 年間) and type 2 yields four (要録, 前期, 後期,
                // 年間), kept in the order listed here. That order becomes the row order of
                // GetGakkiListData and of each student's block of rows in CreateHanteiForGridData.
                // Any other GakkiseiCd matches no entry and produces tables with no term rows.
                GAKKI_TYPE_CD = 3,
                GAKKI_CD = 99, GAKKI_NAME = "要録"
            },
            new GakkiData
            {
                GAKKI_TYPE_CD = 3,
                GAKKI_CD = 1, GAKKI_NAME = "1学期"
            },
            new GakkiData
            {
                GAKKI_TYPE_CD = 3,
                GAKKI_CD = 2, GAKKI_NAME = "2学期"
            },
            new GakkiData
            {
                GAKKI_TYPE_CD = 3,
                GAKKI_CD = 3, GAKKI_NAME = "3学期"
            },
            new GakkiData
            {
                GAKKI_TYPE_CD = 3,
                GAKKI_CD = 9, GAKKI_NAME = "年間"
            },
            new GakkiData
            {
                GAKKI_TYPE_CD = 2,
                GAKKI_CD = 99, GAKKI_NAME = "要録"
            },
            new GakkiData
            {
                GAKKI_TYPE_CD = 2,
                GAKKI_CD = 4, GAKKI_NAME = "前期"
            },
            new GakkiData
            {
                GAKKI_TYPE_CD = 2,
                GAKKI_CD = 5, GAKKI_NAME = "後期"
            },
            new GakkiData
            {
                GAKKI_TYPE_CD = 2,
                GAKKI_CD = 9, GAKKI_NAME = "年間"
            }
        };

        #endregion

        #region コンストラクタ

        /// ------------------------------------------------------------------------
        /// <summary>
        /// コンストラクタ
        /// </summary>
        /// ------------------------------------------------------------------------
        public HyokaGakusyuYourokuLogic()
        {
            //要録用のギャプコントロールを使用するためのフラグ
            pageType = PAGE_INPUT_TYPE.SHIDOU_YOUROKU;
        }

        #endregion
        #region interfaceのメソッド   

        /// ------------------------------------------------------------------------
        /// <summary>
        /// 評価画面グリッドの現在頂点列以降に、観点の列や評価などのカラムを追加する
        /// </summary>
        /// <param name="kyokaHasKantenData">教科観点データ一式リスト</param>
        /// <param name="setting">現在設定値</param>
        /// <returns>設定リスト</returns>
        /// ------------------------------------------------------------------------
        public override List<AddGridColumnSetting> AddDataColumnRight(List<KyokaHasKantenData> kyokaHasKantenData, CurrentSettingValues setting)
        {
            // Settings are returned in the order they are added. Positions come from columnScale
            // as x and from fixed y values: 0 for the kyoka and total headers, 1 for kanten names
            // and count headers, and 2 for cells. Hidden settings carry no OriginXY. Every column
            // name here must match a DataTable column built in CreateHanteiForGridData.
            var addGridColumnSettings = new List<AddGridColumnSetting>();

            //現在頂点列
            var columnScale = 0;

            //評定表示するか判定フラグ
            var isDispHyotei = setting.IsDispHyotei;

            // Each kyoka consumes kanten count × 2 + 1 columns. For 3 kanten, the TOKUTEN/HYOKA
            // pairs fill x = 0..5, HANTEI sits at x = 6 and the next kyoka starts at 7, which
            // matches the header span of 7. An empty kyokaHasKantenData adds no kyoka columns, so
            // the totals start at x = 0.
            foreach (var kyokaData in kyokaHasKantenData)
            {
                var kantenData = kyokaData.KantenData;

                //教科に含まれる観点数
                var kantenScale = kantenData.Count();

                //教科で使用する全列数（観点数＊２＋教科評価）
                var valueScale = kantenScale * 2 + 1;

                // Formatting with "0" gives the code without padding, e.g. 12 becomes "12".
                // SetHyokaHanteiData later splits these names and parses the digits back with
                // int.Parse, so both sides must agree on this format.
                var kyokaCd = kyokaData.KYOKA_CD.ToString("0");

                // Both branches build the same kyoka header. The first is taken when pageType is
                // SHIDOU_YOUROKU, the value the constructor assigns, and also shows a
                // right-aligned header check box synchronized across the band.
                if (pageType == PAGE_INPUT_TYPE.SHIDOU_YOUROKU)
                {
                    addGridColumnSettings.Add(
                        new AddGridColumnSetting
                        {
                            ColumnName = "HEAD_KYOKA_" + kyokaCd,
                            HeaderCaption = kyokaData.KYOKA_NAME,
                            OriginXY = new[] { columnScale, 0 },
                            SpanXY = new[] { valueScale, 1 },
                            PreferredLabelSizeWH = new System.Drawing.Size(this.gridScaleData.DUMMY_WIDTH, this.gridScaleData.DEFAULT_HEIGHT),
                            LabelPosition = InfragisticsLabelPosition.Top,
                            HeaderTextHAlign = InfragisticsHAlign.Center,
                            HeaderFontSize = this.gridScaleData.FONT_SIZE_CAPTION,
                            HeaderCheckBoxAlignment = InfragisticsHeaderCheckBoxAlignment.Right,
                            HeaderCheckBoxVisibility = InfragisticsHeaderCheckBoxVisibility.Always,
                            HeaderCheckBoxSynchronization = InfragisticsHeaderCheckBoxSynchronization.Band
                        });
                }
                else
                {
                    addGridColumnSettings.Add(
                    new AddGridColumnSetting
                    {
                        ColumnName = "HEAD_KYOKA_" + kyokaCd,
                        HeaderCaption = kyokaData.KYOKA_NAME,
                        OriginXY = new[] { columnScale, 0 },
                        SpanXY = new[] { valueScale, 1 },
                        PreferredLabelSizeWH = new System.Drawing.Size(this.gridScaleData.DUMMY_WIDTH, this.gridScaleData.DEFAULT_HEIGHT),
                        LabelPosition = InfragisticsLabelPosition.Top,
                        HeaderTextHAlign = InfragisticsHAlign.Center,
                        HeaderFontSize = this.gridScaleData.FONT_SIZE_CAPTION
                    });
                }

                //教科に含まれる観点に紐づく見出し定義
                foreach (var kantenItem in kantenData)
                {
                    // Uses the same unpadded formatting as kyokaCd, so column names come out like
                    // TOKUTEN_12_3 and HYOKA_12_3.
                    var kantenCd = kantenItem.KANTEN_CD.ToString("0");

                    // The kanten name header sits on row 1 at the pair's first column and spans
                    // both the TOKUTEN and the HYOKA cell below it. It is two default widths wide
                    // and five default heights plus WIDEN_HEIGHT tall, to fit vertical text.
                    addGridColumnSettings.Add(
                        new AddGridColumnSetting
                        {
                            ColumnName = "KANTEN_NAME_" + kyokaCd + "_" + kantenCd,
                            HeaderCaption = kantenItem.KANTEN_NAME.TrimText(11),
                            OriginXY = new[] { columnScale, 1 },
                            SpanXY = new[] { 2, 1 },
                            PreferredLabelSizeWH = new System.Drawing.Size(this.gridScaleData.DEFAULT_WIDTH * 2, this.gridScaleData.DEFAULT_HEIGHT * 5 + this.gridScaleData.WIDEN_HEIGHT),
                            TextOrientation = InfragisticsTextOrientationInfo.Vertical,
                            HeaderTextHAlign = InfragisticsHAlign.Center,
                            LabelPosition = InfragisticsLabelPosition.Top,
                            HeaderFontSize = this.gridScaleData.FONT_SIZE_CAPTION
                        });

                    // TOKUTEN holds the mark that CreateHanteiForGridData derives from scores or
                    // flags, shown grey and read-only. SetHyokaHanteiData never saves it, because
                    // it only picks columns whose names contain HYOKA_ or HANTEI_.
                    addGridColumnSettings.Add(
                        new AddGridColumnSetting
                        {
                            ColumnName = "TOKUTEN_" + kyokaCd + "_" + kantenCd,
                            HeaderCaption = "集",
                            OriginXY = new[] { columnScale, 2 },
                            SpanXY = new[] { 1, 1 },
                            PreferredLabelSizeWH = new System.Drawing.Size(this.gridScaleData.DEFAULT_WIDTH, this.gridScaleData.DEFAULT_HEIGHT),
                            PreferredCellSizeWH = new System.Drawing.Size(this.gridScaleData.DEFAULT_WIDTH, this.gridScaleData.DEFAULT_HEIGHT),
                            HeaderTextHAlign = InfragisticsHAlign.Center,
                            TextHAlign = InfragisticsHAlign.Center,
                            TextVAlign = InfragisticsVAlign.Middle,
                            IsReadOnly = true,                      //読み取り専用にしてタブ移動を出来ないように設定
                            BackColor = System.Drawing.Color.LightGray,
                            ForeColor = System.Drawing.Color.Gray,
                            CellFontName = "ＭＳ ゴシック",
                            HeaderFontSize = this.gridScaleData.FONT_SIZE_CAPTION,
                            CellFontSize = this.gridScaleData.FONT_SIZE_SCORE
                        });


                    //観点に紐づく列数分、カレント頂点を移動
                    columnScale++;

                    // The evaluation cell is locked when data is locked on this yearly-record
                    // page (SHIDOU_YOUROKU, the page type this class sets).
                    addGridColumnSettings.Add(
                        new AddGridColumnSetting
                        {
                            ColumnName = "HYOKA_" + kyokaCd + "_" + kantenCd,
                            HeaderCaption = "評",
                            OriginXY = new[] { columnScale, 2 },
                            SpanXY = new[] { 1, 1 },
                            PreferredLabelSizeWH = new System.Drawing.Size(this.gridScaleData.DEFAULT_WIDTH, this.gridScaleData.DEFAULT_HEIGHT),
                            PreferredCellSizeWH = new System.Drawing.Size(this.gridScaleData.DEFAULT_WIDTH, this.gridScaleData.DEFAULT_HEIGHT),
                            HeaderTextHAlign = InfragisticsHAlign.Center,
                            TextHAlign = InfragisticsHAlign.Center,
                            TextVAlign = InfragisticsVAlign.Middle,
                            BackColor = this.isDataLock && pageType == PAGE_INPUT_TYPE.SHIDOU_YOUROKU ? Constants.DATALOCK_COLOR : System.Drawing.Color.White,
                            IsReadOnly = this.isDataLock && pageType == PAGE_INPUT_TYPE.SHIDOU_YOUROKU,
                            CellFontName = "ＭＳ ゴシック",
                            ImeMode = ImeMode.Disable,                //IMEを無効にする
                            HeaderFontSize = this.gridScaleData.FONT_SIZE_CAPTION,
                            CellFontSize = this.gridScaleData.FONT_SIZE_SCORE
                        });

                    //観点に紐づく列数分、カレント頂点を移動
                    columnScale++;
                }

                    //観点評価の列定義
                    addGridColumnSettings.Add(
                        new AddGridColumnSetting
                        {
                            InnerFlg = !isDispHyotei,
                            ColumnName = "HEAD_HANTEI_" + kyokaCd,
                            HeaderCaption = "評定",
                            OriginXY = new[] { columnScale, 1 },
                            SpanXY = new[] { 1, 2 },
                            PreferredLabelSizeWH = new System.Drawing.Size(this.gridScaleData.DEFAULT_WIDTH, this.gridScaleData.DUMMY_HEIGHT),
                            LabelPosition = InfragisticsLabelPosition.Top,
                            TextOrientation = InfragisticsTextOrientationInfo.Vertical,
                            HeaderTextHAlign = InfragisticsHAlign.Center,
                            HeaderFontSize = this.gridScaleData.FONT_SIZE_CAPTION
                        });

                    // HANTEI is the kyoka grade cell to the right of the last HYOKA cell. Like its
                    // header, it is hidden through InnerFlg when setting.IsDispHyotei is false.
                    // The DataTable column still exists in that case, so its values are still
                    // counted and saved.
                    addGridColumnSettings.Add(
                        new AddGridColumnSetting
                        {
                            InnerFlg = !isDispHyotei,
                            ColumnName = "HANTEI_" + kyokaCd,
                            HeaderCaption = string.Empty,
                            OriginXY = new[] { columnScale, 2 },
                            SpanXY = new[] { 1, 1 },
                            PreferredCellSizeWH = new System.Drawing.Size(this.gridScaleData.DEFAULT_WIDTH, this.gridScaleData.DEFAULT_HEIGHT),
                            LabelPosition = InfragisticsLabelPosition.None,
                            TextHAlign = InfragisticsHAlign.Center,
                            TextVAlign = InfragisticsVAlign.Middle,
                            BackColor = this.isDataLock && pageType == PAGE_INPUT_TYPE.SHIDOU_YOUROKU ? Constants.DATALOCK_COLOR : System.Drawing.Color.White,    //背景色
                            IsReadOnly = this.isDataLock && pageType == PAGE_INPUT_TYPE.SHIDOU_YOUROKU,                                 //読取専用
                            CellFontName = "ＭＳ ゴシック",
                            ImeMode = ImeMode.Disable,
                            CellFontSize = this.gridScaleData.FONT_SIZE_SCORE
                        });

                //教科に紐づく列数分、カレント頂点を移動
                columnScale++;
            }

            // 非表示項目
            addGridColumnSettings.Add(
                new AddGridColumnSetting
                {
                    ColumnName = "CLASS_CD",
                    HeaderCaption = string.Empty,
                    InnerFlg = true
                });

            // Hidden settings (InnerFlg true) get no position or size. Each one, such as JIDO_CD
            // here, matches a DataTable column added in CreateHanteiForGridData.
            addGridColumnSettings.Add(
                new AddGridColumnSetting
                {
                    ColumnName = "JIDO_CD",
                    HeaderCaption = string.Empty,
                    InnerFlg = true
                });

            addGridColumnSettings.Add(
                new AddGridColumnSetting
                {
                    ColumnName = "JIDO_SYUSSEKI_BANGO",
                    HeaderCaption = string.Empty,
                    InnerFlg = true
                });

            addGridColumnSettings.Add(
                new AddGridColumnSetting
                {
                    ColumnName = "SYUSSEKI_BANGO",
                    HeaderCaption = string.Empty,
                    InnerFlg = true
                });

            addGridColumnSettings.Add(
                new AddGridColumnSetting
                {
                    ColumnName = "JIDO_NAME",
                    HeaderCaption = string.Empty,
                    InnerFlg = true
                });

            addGridColumnSettings.Add(
                new AddGridColumnSetting
                {
                    ColumnName = "NENDO",
                    HeaderCaption = string.Empty,
                    InnerFlg = true
                });

            //合計行の列定義
            addGridColumnSettings.Add(
                new AddGridColumnSetting
                {
                    ColumnName = "HEAD_TOTAL_ABC",
                    HeaderCaption = "総ABC数",
                    OriginXY = new[] { columnScale, 0 },
                    SpanXY = new[] { 4, 1 },
                    PreferredLabelSizeWH = new System.Drawing.Size(this.gridScaleData.DUMMY_WIDTH, this.gridScaleData.DEFAULT_HEIGHT),
                    LabelPosition = InfragisticsLabelPosition.Top,
                    HeaderTextHAlign = InfragisticsHAlign.Center,
                    HeaderFontSize = this.gridScaleData.FONT_SIZE_CAPTION
                });

            // The 総ABC数 header spans four columns from its own origin, while the A, B and C pairs
            // begin one column to its right. Example: if the kyoka area ends with columnScale = 7,
            // the header covers 7..10 and the A, B and C cells land at 8, 9 and 10.
            columnScale++;

            // Each count header starts on row 1 with vertical text above its count cell on row 2.
            addGridColumnSettings.Add(
                new AddGridColumnSetting
                {
                    ColumnName = "HEAD_TOTAL_JIDO_COUNT_A",
                    HeaderCaption = "Aの個数",
                    OriginXY = new[] { columnScale, 1 },
                    SpanXY = new[] { 1, 3 },
                    PreferredLabelSizeWH = new System.Drawing.Size(this.gridScaleData.DEFAULT_WIDTH, this.gridScaleData.DUMMY_HEIGHT),
                    LabelPosition = InfragisticsLabelPosition.Top,
                    TextOrientation = InfragisticsTextOrientationInfo.Vertical,
                    HeaderTextHAlign = InfragisticsHAlign.Center,
                    HeaderFontSize = this.gridScaleData.FONT_SIZE_CAPTION
                });

            // Per-row A count. CreateHanteiForGridData fills it from the HYOKA marks and
            // ReTotalCountEachOfJido recomputes it; the B and C cells that follow work the same
            // way.
            addGridColumnSettings.Add(
                new AddGridColumnSetting
                {
                    ColumnName = "TOTAL_JIDO_COUNT_A",
                    HeaderCaption = string.Empty,
                    OriginXY = new[] { columnScale, 2 },
                    SpanXY = new[] { 1, 1 },
                    PreferredLabelSizeWH = new System.Drawing.Size(this.gridScaleData.DEFAULT_WIDTH, this.gridScaleData.DEFAULT_HEIGHT),
                    PreferredCellSizeWH = new System.Drawing.Size(this.gridScaleData.DEFAULT_WIDTH, this.gridScaleData.DEFAULT_HEIGHT),
                    BackColor = System.Drawing.Color.LightCyan,                                                                  //背景色
                    TextHAlign = InfragisticsHAlign.Center,
                    TextVAlign = InfragisticsVAlign.Middle
                });

            columnScale++;

            addGridColumnSettings.Add(
                new AddGridColumnSetting
                {
                    ColumnName = "HEAD_TOTAL_JIDO_COUNT_B",
                    HeaderCaption = "Bの個数",
                    OriginXY = new[] { columnScale, 1 },
                    SpanXY = new[] { 1, 3 },
                    PreferredLabelSizeWH = new System.Drawing.Size(this.gridScaleData.DEFAULT_WIDTH, this.gridScaleData.DUMMY_HEIGHT),
                    LabelPosition = InfragisticsLabelPosition.Top,
                    TextOrientation = InfragisticsTextOrientationInfo.Vertical,
                    HeaderTextHAlign = InfragisticsHAlign.Center,
                    HeaderFontSize = this.gridScaleData.FONT_SIZE_CAPTION
                });

            addGridColumnSettings.Add(
                new AddGridColumnSetting
                {
                    ColumnName = "TOTAL_JIDO_COUNT_B",
                    HeaderCaption = string.Empty,
                    OriginXY = new[] { columnScale, 2 },
                    SpanXY = new[] { 1, 1 },
                    PreferredLabelSizeWH = new System.Drawing.Size(this.gridScaleData.DEFAULT_WIDTH, this.gridScaleData.DEFAULT_HEIGHT),
                    PreferredCellSizeWH = new System.Drawing.Size(this.gridScaleData.DEFAULT_WIDTH, this.gridScaleData.DEFAULT_HEIGHT),
                    BackColor = System.Drawing.Color.LightCyan,                                                                  //背景色
                    TextHAlign = InfragisticsHAlign.Center,
                    TextVAlign = InfragisticsVAlign.Middle
                });

            columnScale++;

            addGridColumnSettings.Add(
                new AddGridColumnSetting
                {
                    ColumnName = "HEAD_TOTAL_JIDO_COUNT_C",
                    HeaderCaption = "Cの個数",
                    OriginXY = new[] { columnScale, 1 },
                    SpanXY = new[] { 1, 3 },
                    PreferredLabelSizeWH = new System.Drawing.Size(this.gridScaleData.DEFAULT_WIDTH, this.gridScaleData.DUMMY_HEIGHT),
                    LabelPosition = InfragisticsLabelPosition.Top,
                    TextOrientation = InfragisticsTextOrientationInfo.Vertical,
                    HeaderTextHAlign = InfragisticsHAlign.Center,
                    HeaderFontSize = this.gridScaleData.FONT_SIZE_CAPTION
                });

            addGridColumnSettings.Add(
                new AddGridColumnSetting
                {
                    ColumnName = "TOTAL_JIDO_COUNT_C",
                    HeaderCaption = string.Empty,
                    OriginXY = new[] { columnScale, 2 },
                    SpanXY = new[] { 1, 1 },
                    PreferredLabelSizeWH = new System.Drawing.Size(this.gridScaleData.DEFAULT_WIDTH, this.gridScaleData.DEFAULT_HEIGHT),
                    PreferredCellSizeWH = new System.Drawing.Size(this.gridScaleData.DEFAULT_WIDTH, this.gridScaleData.DEFAULT_HEIGHT),
                    BackColor = System.Drawing.Color.LightCyan,                                                                  //背景色
                    TextHAlign = InfragisticsHAlign.Center,
                    TextVAlign = InfragisticsVAlign.Middle
                });

            // After C, columnScale points at the first free column, which the 総評定数 header and the
            // 3-count column share.
            columnScale++;

            // The header spans setting.HyoteiStageCd columns over the visible 3, 2 and 1 count
            // columns that follow. With a stage of 3 it covers exactly those three, e.g. x =
            // 11..13 continuing the example above.
            addGridColumnSettings.Add(
                new AddGridColumnSetting
                {
                    ColumnName = "HEAD_TOTAL_HYOUTEI",
                    HeaderCaption = "総評定数",
                    OriginXY = new[] { columnScale, 0 },
                    SpanXY = new[] { setting.HyoteiStageCd, 1 },
                    PreferredLabelSizeWH = new System.Drawing.Size(this.gridScaleData.DEFAULT_WIDTH, this.gridScaleData.DUMMY_HEIGHT),
                    LabelPosition = InfragisticsLabelPosition.Top,
                    HeaderTextHAlign = InfragisticsHAlign.Center,
                    HeaderFontSize = this.gridScaleData.FONT_SIZE_CAPTION
                });

            // No increment comes before this column, so the 3 count sits under the header's first
            // column. The counts then run 3, 2, 1 from left to right.
            addGridColumnSettings.Add(
                new AddGridColumnSetting
                {
                    ColumnName = "HEAD_TOTAL_JIDO_COUNT_3",
                    HeaderCaption = "3の個数",
                    OriginXY = new[] { columnScale, 1 },
                    SpanXY = new[] { 1, 3 },
                    PreferredLabelSizeWH = new System.Drawing.Size(this.gridScaleData.DEFAULT_WIDTH, this.gridScaleData.DUMMY_HEIGHT),
                    LabelPosition = InfragisticsLabelPosition.Top,
                    TextOrientation = InfragisticsTextOrientationInfo.Vertical,
                    HeaderTextHAlign = InfragisticsHAlign.Center,
                    HeaderFontSize = this.gridScaleData.FONT_SIZE_CAPTION
                });

            addGridColumnSettings.Add(
                new AddGridColumnSetting
                {
                    ColumnName = "TOTAL_JIDO_COUNT_3",
                    HeaderCaption = string.Empty,
                    OriginXY = new[] { columnScale, 2 },
                    SpanXY = new[] { 1, 1 },
                    PreferredLabelSizeWH = new System.Drawing.Size(this.gridScaleData.DEFAULT_WIDTH, this.gridScaleData.DEFAULT_HEIGHT),
                    PreferredCellSizeWH = new System.Drawing.Size(this.gridScaleData.DEFAULT_WIDTH, this.gridScaleData.DEFAULT_HEIGHT),
                    BackColor = System.Drawing.Color.LightCyan,                                                                  //背景色
                    TextHAlign = InfragisticsHAlign.Center,
                    TextVAlign = InfragisticsVAlign.Middle
                });

            columnScale++;

            addGridColumnSettings.Add(
                new AddGridColumnSetting
                {
                    ColumnName = "HEAD_TOTAL_JIDO_COUNT_2",
                    HeaderCaption = "2の個数",
                    OriginXY = new[] { columnScale, 1 },
                    SpanXY = new[] { 1, 3 },
                    PreferredLabelSizeWH = new System.Drawing.Size(this.gridScaleData.DEFAULT_WIDTH, this.gridScaleData.DUMMY_HEIGHT),
                    LabelPosition = InfragisticsLabelPosition.Top,
                    TextOrientation = InfragisticsTextOrientationInfo.Vertical,
                    HeaderTextHAlign = InfragisticsHAlign.Center,
                    HeaderFontSize = this.gridScaleData.FONT_SIZE_CAPTION
                });

            addGridColumnSettings.Add(
                new AddGridColumnSetting
                {
                    ColumnName = "TOTAL_JIDO_COUNT_2",
                    HeaderCaption = string.Empty,
                    OriginXY = new[] { columnScale, 2 },
                    SpanXY = new[] { 1, 1 },
                    PreferredLabelSizeWH = new System.Drawing.Size(this.gridScaleData.DEFAULT_WIDTH, this.gridScaleData.DEFAULT_HEIGHT),
                    PreferredCellSizeWH = new System.Drawing.Size(this.gridScaleData.DEFAULT_WIDTH, this.gridScaleData.DEFAULT_HEIGHT),
                    BackColor = System.Drawing.Color.LightCyan,                                                                  //背景色
                    TextHAlign = InfragisticsHAlign.Center,
                    TextVAlign = InfragisticsVAlign.Middle
                });

            columnScale++;

            addGridColumnSettings.Add(
                new AddGridColumnSetting
                {
                    ColumnName = "HEAD_TOTAL_JIDO_COUNT_1",
                    HeaderCaption = "1の個数",
                    OriginXY = new[] { columnScale, 1 },
                    SpanXY = new[] { 1, 3 },
                    PreferredLabelSizeWH = new System.Drawing.Size(this.gridScaleData.DEFAULT_WIDTH, this.gridScaleData.DUMMY_HEIGHT),
                    LabelPosition = InfragisticsLabelPosition.Top,
                    TextOrientation = InfragisticsTextOrientationInfo.Vertical,
                    HeaderTextHAlign = InfragisticsHAlign.Center,
                    HeaderFontSize = this.gridScaleData.FONT_SIZE_CAPTION
                });

            addGridColumnSettings.Add(
                new AddGridColumnSetting
                {
                    ColumnName = "TOTAL_JIDO_COUNT_1",
                    HeaderCaption = string.Empty,
                    OriginXY = new[] { columnScale, 2 },
                    SpanXY = new[] { 1, 1 },
                    PreferredLabelSizeWH = new System.Drawing.Size(this.gridScaleData.DEFAULT_WIDTH, this.gridScaleData.DEFAULT_HEIGHT),
                    PreferredCellSizeWH = new System.Drawing.Size(this.gridScaleData.DEFAULT_WIDTH, this.gridScaleData.DEFAULT_HEIGHT),
                    BackColor = System.Drawing.Color.LightCyan,                                                                  //背景色
                    TextHAlign = InfragisticsHAlign.Center,
                    TextVAlign = InfragisticsVAlign.Middle
                });

            // The final increment leaves columnScale one past the 1-count column; nothing
            // positioned follows it.
            columnScale++;

            // 非表示項目
            addGridColumnSettings.Add(
                new AddGridColumnSetting
                {
                    ColumnName = "TOTAL_JIDO_COUNT_4",
                    HeaderCaption = string.Empty,
                    InnerFlg = true
                });

            // Counts 4 and 5 get no visible column. ReTotalCountEachOfJido still writes
            // TOTAL_JIDO_COUNT_4 and TOTAL_JIDO_COUNT_5 for every row.
            addGridColumnSettings.Add(
                new AddGridColumnSetting
                {
                    ColumnName = "TOTAL_JIDO_COUNT_5",
                    HeaderCaption = string.Empty,
                    InnerFlg = true
                });

            addGridColumnSettings.Add(
                new AddGridColumnSetting
                {
                    ColumnName = "GAKKI_NAME",
                    HeaderCaption = string.Empty,
                    InnerFlg = true
                });

            // GAKKI_CD stays hidden but is needed, because SetHyokaHanteiData reads it from the
            // table's first row to set the term of the records it inserts.
            addGridColumnSettings.Add(
                new AddGridColumnSetting
                {
                    ColumnName = "GAKKI_CD",
                    HeaderCaption = string.Empty,
                    InnerFlg = true
                });

            return addGridColumnSettings;
        }

        /// ------------------------------------------------------------------------
        /// <summary>
        /// 学期リストを取得
        /// </summary>
        /// <param name="setting">現在設定値</param>
        /// <returns>学期リストを格納したデータテーブル</returns>
        /// ------------------------------------------------------------------------
        public DataTable GetGakkiListData(CurrentSettingValues setting)
        {
            // Builds a term list shaped like a student list by reusing the SYUSSEKI_BANGO and
            // JIDO_NAME column names. The numbering restarts at 1 on every call.
            var dataTable = new DataTable();

            try
            {
                dataTable.Columns.Add("SYUSSEKI_BANGO", typeof(int));
                dataTable.Columns.Add("JIDO_NAME", typeof(string));

                //GakunenMng
                var gakkiDatas = gakkiList.Where(q => q.GAKKI_TYPE_CD == setting.GakkiseiCd).ToList();

                //ギャップに、列見出しをセッティング
                var syussekiBango = 0;
                // For GakkiseiCd 3 the rows are (1, 要録), (2, 1学期), (3, 2学期), (4, 3学期), (5, 年間).
                // For 2 they are (1, 要録), (2, 前期), (3, 後期), (4, 年間). These numbers match the
                // SYUSSEKI_BANGO that CreateHanteiForGridData gives each term row within a
                // student's block.
                foreach (var gakki in gakkiDatas)
                {
                    var dataRow = dataTable.NewRow();

                    //本番用テーブルの返却行を作成
                    dataRow["SYUSSEKI_BANGO"] = ++syussekiBango;
                    dataRow["JIDO_NAME"] = gakki.GAKKI_NAME;

                    dataTable.Rows.Add(dataRow);
                }
            }
            catch (Exception ex)
            {
                // Failures are logged and rethrown wrapped in ApplicationException, with the
                // original kept as the inner exception. The other loading and counting methods
                // here follow the same pattern.
                LoggerWrap.Error(ex.Message, ex.StackTrace);
                throw new ApplicationException("学期データの取得に失敗しました。", ex);
            }
            return dataTable;
        }

        /// ------------------------------------------------------------------------
        /// <summary>
        /// 学習の記録（指導要録）データを取得
        /// </summary>
        /// <param name="dc">TsuchihyoDataContextクラスのインスタンス</param>
        /// <param name="jidoData">児童リスト</param>
        /// <param name="setting">現在設定値</param>
        /// <returns>児童評価判定データリスト</returns>
        /// ------------------------------------------------------------------------
        public List<JidoTokutenData> GetJidoHyokaHanteiData(TsuchihyoDataContext dc, List<JidoData> jidoData, CurrentSettingValues setting)
        {
            // The result has one JidoTokutenData for each GAKUSYU_DAT record of setting.ClassCd
            // whose JIDO_CD also appears in jidoData.
            var jidoHyokaHanteiData = new List<JidoTokutenData>();

            try
            {
                //児童と学習の記録（指導要録）テーブルを結合
                var gakusyuDatas = jidoData.ToList()
                    .Join(dc.GAKUSYU_DAT.FindLlstByClassCd(setting.ClassCd),
                        jido => jido.JIDO_CD,
                        hyoka => hyoka.JIDO_CD,
                        (jido, hyoka) => new
                        {
                            jido.CLASS_CD,
                            jido.JIDO_CD,
                            hyoka.GAKKI_CD,
                            hyoka.KYOKA_CD,
                            hyoka.KANTEN_CD,
                            HYOKA_HANTEI = hyoka.HYOKA_HANTEI
                        });

                // The Join is an inner join on JIDO_CD. Records for students missing from jidoData
                // are dropped, students without records add nothing, and a JIDO_CD listed twice in
                // jidoData duplicates that student's records.
                foreach (var gakusyuData in gakusyuDatas.ToList())
                {
                    var jidoTokutenData = new JidoTokutenData();

                    // CLASS_CD comes from the student entry, not from the stored record.
                    jidoTokutenData.JidoData.CLASS_CD = gakusyuData.CLASS_CD;
                    jidoTokutenData.GAKKI_CD = gakusyuData.GAKKI_CD;
                    jidoTokutenData.JidoData.JIDO_CD = gakusyuData.JIDO_CD;
                    jidoTokutenData.KANTEN_CD = gakusyuData.KANTEN_CD;
                    jidoTokutenData.KYOKA_CD = gakusyuData.KYOKA_CD;
                    // The stored HYOKA_HANTEI value is kept raw in HYOKA. CreateHanteiForGridData
                    // later turns it into a display mark through GetDisplayHyokaMark, or into a
                    // grade string when the kanten is HanteiCode.
                    jidoTokutenData.HYOKA = gakusyuData.HYOKA_HANTEI;

                    jidoHyokaHanteiData.Add(jidoTokutenData);
                }
            }
            catch (Exception ex)
            {
                LoggerWrap.Error(ex.Message, ex.StackTrace);
                throw new ApplicationException("学習の記録データ情報の取得処理に失敗しました。", ex);
            }
            return jidoHyokaHanteiData;
        }

        /// ------------------------------------------------------------------------
        /// <summary>
        /// 学習の記録データテーブルを作成
        /// </summary>
        /// <param name="kyokaHasKantenData">教科観点データ一式リスト</param>
        /// <param name="jidoTotatudoData">児童観点到達度リスト</param>
        /// <param name="jidoKanitaiData">児童観点存在フラグデータリスト</param>
        /// <param name="jidoHyokaHanteiData">児童評価判定データリスト</param>
        /// <param name="hyokaKijyunData">評価基準リスト</param>
        /// <param name="jidoData">児童リスト</param>
        /// <param name="setting">現在設定値</param>
        /// <param name="isJidoAll">全児童表示フラグ</param>
        /// <returns>学習の記録データテーブル</returns>
        /// ------------------------------------------------------------------------
        public DataTable CreateHanteiForGridData(
            List<KyokaHasKantenData> kyokaHasKantenData,
            List<JidoTokutenData> jidoTotatudoData,
            List<JidoTokutenData> jidoKanitaiData,
            List<JidoTokutenData> jidoHyokaHanteiData,
            List<HyokakijyunData> hyokaKijyunData,
            List<JidoData> jidoData,
            CurrentSettingValues setting,
            bool isJidoAll)
        {
            // Builds the grid table in three steps: fixed key and total columns; then, for each
            // kyoka, a TOKUTEN_ and a HYOKA_ column per kanten plus one HANTEI_ column; then one
            // row per selected student per term, in gakkiList order.
            var gridDatatable = new DataTable();

            try
            {
                // One Hyokakijyun instance is reused for every kanten. Its A and B thresholds are
                // overwritten in both criteria branches before each GetHanteiABC call, so values
                // from one kanten do not carry over to the next.
                var hyokakijyun = new Hyokakijyun
                {
                    DispKijyunA = "A",
                    DispKijyunB = "B",
                    DispKijyunC = "C"
                };

                //列定義
                gridDatatable.Columns.Add("NENDO", typeof(int));
                gridDatatable.Columns.Add("CLASS_CD", typeof(int));
                gridDatatable.Columns.Add("JIDO_CD", typeof(int));
                gridDatatable.Columns.Add("SYUSSEKI_BANGO", typeof(int));
                gridDatatable.Columns.Add("JIDO_SYUSSEKI_BANGO", typeof(int));
                gridDatatable.Columns.Add("JIDO_NAME", typeof(string));
                gridDatatable.Columns.Add("GAKKI_NAME", typeof(string));
                gridDatatable.Columns.Add("GAKKI_CD", typeof(int));
                gridDatatable.Columns.Add("TOTAL_JIDO_COUNT_A", typeof(int));
                gridDatatable.Columns.Add("TOTAL_JIDO_COUNT_B", typeof(int));
                gridDatatable.Columns.Add("TOTAL_JIDO_COUNT_C", typeof(int));
                // The digit totals 1 to 5 are defined here but are filled only by
                // ReTotalCountEachOfJido; until then they stay DBNull.
                gridDatatable.Columns.Add("TOTAL_JIDO_COUNT_1", typeof(int));
                gridDatatable.Columns.Add("TOTAL_JIDO_COUNT_2", typeof(int));
                gridDatatable.Columns.Add("TOTAL_JIDO_COUNT_3", typeof(int));
                gridDatatable.Columns.Add("TOTAL_JIDO_COUNT_4", typeof(int));
                gridDatatable.Columns.Add("TOTAL_JIDO_COUNT_5", typeof(int));

                // DataTable.Columns.Add throws on a repeated name. A kyoka code that appears
                // twice, or a kanten code that repeats within one kyoka, therefore ends in the
                // ApplicationException below.
                foreach (KyokaHasKantenData Kyoka in kyokaHasKantenData.ToList())
                {
                    var kyokaCd = Kyoka.KYOKA_CD.ToString("0");

                    //観点数分の列定義
                    var kantenData = Kyoka.KantenData;

                    foreach (var kanten in kantenData)
                    {
                        var kantenCd = kanten.KANTEN_CD.ToString("0");

                        gridDatatable.Columns.Add("TOKUTEN_" + kyokaCd + "_" + kantenCd, typeof(string));
                        gridDatatable.Columns.Add("HYOKA_" + kyokaCd + "_" + kantenCd, typeof(string));
                    }

                    // The grade column is added even when IsDispHyotei hides it in the layout, so
                    // the table shape does not depend on display settings.
                    gridDatatable.Columns.Add("HANTEI_" + kyokaCd, typeof(string));
                }

                //GakunenMng
                var gakkiDatas = gakkiList.Where(q => q.GAKKI_TYPE_CD == setting.GakkiseiCd).ToList();

                //GakunenJidoData
                List<JidoData> jidoDatas;
                // With isJidoAll false, only the student matching setting.JidoCd gets rows, and
                // none do if that code is not in jidoData.
                if (isJidoAll)
                {
                    jidoDatas = jidoData.ToList();
                }
                else
                {
                    jidoDatas = jidoData.Where(q => q.JIDO_CD == setting.JidoCd).ToList();
                }

                //グリッドに表示するデータ格納テーブルに、行をセット
                foreach (var jidoDataItem in jidoDatas.ToList())
                {

                    // syussekiBango restarts for each student, so SYUSSEKI_BANGO holds the term's
                    // position (1..5 or 1..4) while the student's own number goes to
                    // JIDO_SYUSSEKI_BANGO. Example: 2 students with GakkiseiCd 3 give 10 rows,
                    // numbered 1..5 twice.
                    var syussekiBango = 0;
                    foreach (var gakkiItem in gakkiDatas)
                    {
                        // The A, B and C counts cover every kyoka of this one student-and-term
                        // row.
                        var totalJidoCountA = 0;
                        var totalJidoCountB = 0;
                        var totalJidoCountC = 0;
                        var row = gridDatatable.NewRow();

                        row["CLASS_CD"] = jidoDataItem.CLASS_CD;
                        row["JIDO_CD"] = jidoDataItem.JIDO_CD;
                        row["JIDO_NAME"] = jidoDataItem.JIDO_NAME;
                        row["SYUSSEKI_BANGO"] = ++syussekiBango;
                        row["JIDO_SYUSSEKI_BANGO"] = jidoDataItem.SYUSSEKI_BANGO;
                        row["NENDO"] = setting.Nendo;
                        row["GAKKI_NAME"] = gakkiItem.GAKKI_NAME;
                        row["GAKKI_CD"] = gakkiItem.GAKKI_CD;

                        foreach (var kyoka in kyokaHasKantenData.ToList())
                        {
                            //教科CD
                            var kyokaCd = kyoka.KYOKA_CD.ToString("0");

                            //学期＆教科別、児童の到達度Entity
                            var jidoTotausoItem = jidoTotatudoData
                            .FirstOrDefault(q => q.JidoData.JIDO_CD == jidoDataItem.JIDO_CD
                            && q.KYOKA_CD == kyoka.KYOKA_CD
                            && q.GAKKI_CD == (gakkiItem.GAKKI_CD == Constants.GakkiCdYouroku ? (int)GAKKI_TYPE.NENKAN : gakkiItem.GAKKI_CD));

                            //教科＆観点別、児童の到達度ABC
                            var kantenData = kyoka.KantenData;

                            // For the row whose GAKKI_CD equals Constants.GakkiCdYouroku, the
                            // score, flag and criteria lookups use the GAKKI_TYPE.NENKAN term
                            // instead. The stored HYOKA and HANTEI lookups below use the row's own
                            // GAKKI_CD. FirstOrDefault takes the first match when several entries
                            // share a key.
                            foreach (var kanten in kantenData.ToList())
                            {
                                //観点CD
                                var kantenCd = kanten.KANTEN_CD.ToString("0");

                                var cellIdentifiers = kyokaCd + "_" + kantenCd;

                                // A kanten with a non-zero HYOKA_TYPE takes its TOKUTEN from the
                                // flag data. A kanten with HYOKA_TYPE zero derives it from its
                                // score and the criteria.
                                if (kanten.HYOKA_TYPE != 0)
                                {
                                    //児童観点存在フラグデータリストの対象データ取得Entity
                                    var jidoKanitaiItem = jidoKanitaiData
                                        .FirstOrDefault(q => q.JidoData.JIDO_CD == jidoDataItem.JIDO_CD
                                            && q.GAKKI_CD == (gakkiItem.GAKKI_CD == Constants.GakkiCdYouroku ? (int)GAKKI_TYPE.NENKAN : gakkiItem.GAKKI_CD)
                                            && q.KYOKA_CD == kyoka.KYOKA_CD);

                                    // The flag lookup matches student, term and kyoka but not
                                    // kanten, so every flagged kanten of one kyoka shows the same
                                    // HYOKA_ABC. When nothing matches, the cell gets an empty
                                    // string.
                                    row["TOKUTEN_" + cellIdentifiers] = jidoKanitaiItem != null ? jidoKanitaiItem.HYOKA_ABC : string.Empty;
                                }
                                else
                                {
                                    //評価基準データを抽出
                                    var hyokaKijyunItem = hyokaKijyunData
                                        .FirstOrDefault(q => q.GAKKI_CD == (gakkiItem.GAKKI_CD == Constants.GakkiCdYouroku ? (int)GAKKI_TYPE.NENKAN : gakkiItem.GAKKI_CD)
                                            && q.KYOKA_CD == kyoka.KYOKA_CD && q.KANTEN_CD == kanten.KANTEN_CD);

                                    // Criteria are matched by term, kyoka and kanten. When no
                                    // criteria exist, the thresholds fall back to 90 for A and 60
                                    // for B.
                                    if (hyokaKijyunItem != null)
                                    {
                                        hyokakijyun.ValueKijyunA = hyokaKijyunItem.HYOKA_KIJYUN_A;
                                        hyokakijyun.ValueKijyunB = hyokaKijyunItem.HYOKA_KIJYUN_B;
                                    }
                                    else
                                    {
                                        hyokakijyun.ValueKijyunA = 90;
                                        hyokakijyun.ValueKijyunB = 60;
                                    }

                                    //児童到達度リスト存在しているか判定
                                    if (jidoTotausoItem != null)
                                    {
                                        int? result;

                                        // TryGetValue fails for a kanten missing from
                                        // TotatudoList, and HasValue fails for a stored null; both
                                        // cases set the cell to null. If jidoTotausoItem itself is
                                        // null, the cell is never assigned and keeps the DataRow
                                        // default.
                                        if (jidoTotausoItem.TotatudoList.TryGetValue(kanten.KANTEN_CD, out result) && result.HasValue)
                                        {
                                            // Stores the result of GetHanteiABC for this score and
                                            // the thresholds just set.
                                            row["TOKUTEN_" + cellIdentifiers] = this.GetHanteiABC(result.Value, hyokakijyun);
                                        }
                                        else
                                        {
                                            row["TOKUTEN_" + cellIdentifiers] = null;
                                        }
                                    }
                                }

                                //児童評価判定（指導要録）データリストの対象の評価データ取得Entity
                                var jidoHyokaItem = jidoHyokaHanteiData
                                    .FirstOrDefault(q => q.JidoData.JIDO_CD == jidoDataItem.JIDO_CD
                                        && q.GAKKI_CD == gakkiItem.GAKKI_CD
                                        && q.KYOKA_CD == kyoka.KYOKA_CD
                                        && q.KANTEN_CD == kanten.KANTEN_CD);


                                // Without a stored record the HYOKA cell stays unassigned. With a
                                // record whose HYOKA is null, the cell is set to null explicitly.
                                if (jidoHyokaItem != null)
                                {
                                    if (jidoHyokaItem.GetPropertyValue("HYOKA") != null)
                                    {
                                        // The value is unboxed to int only after the null check
                                        // above.
                                        var result = (int)jidoHyokaItem.GetPropertyValue("HYOKA");

                                        row["HYOKA_" + cellIdentifiers] = this.GetDisplayHyokaMark(result);

                                        // Counting uses the displayed text, so only results that
                                        // GetDisplayHyokaMark turns into exactly "A", "B" or "C"
                                        // reach the row totals. Any other mark is shown but not
                                        // counted.
                                        switch (row["HYOKA_" + cellIdentifiers].ToString())
                                        {
                                            case "A":
                                                totalJidoCountA++;
                                                break;
                                            case "B":
                                                totalJidoCountB++;
                                                break;
                                            case "C":
                                                totalJidoCountC++;
                                                break;
                                        }
                                    }
                                    else
                                    {
                                        row["HYOKA_" + cellIdentifiers] = null;
                                    }
                                }
                            }

                            //教科観点存在フラグの観点コードは「9」
                            var kanShiryouData = jidoHyokaHanteiData
                                .FirstOrDefault(q => q.JidoData.JIDO_CD == jidoDataItem.JIDO_CD
                                    && q.GAKKI_CD == gakkiItem.GAKKI_CD
                                    && q.KYOKA_CD == kyoka.KYOKA_CD
                                    && q.KANTEN_CD == HanteiCode);

                            // The kyoka grade is read from the record whose KANTEN_CD is
                            // HanteiCode, matched on the row's own GAKKI_CD. With no such record
                            // the HANTEI cell stays unassigned.
                            if (kanShiryouData != null)
                            {
                                if (kanShiryouData.GetPropertyValue("HYOKA") != null)
                                {
                                    var result = (int)kanShiryouData.GetPropertyValue("HYOKA");

                                    // Values of 0 or more are shown as digits, -1 as
                                    // REPORT_INVALID_SIGN and anything below -1 as
                                    // REPORT_INVALID_SIGN2. For example, 4 gives "4" and -2 gives
                                    // REPORT_INVALID_SIGN2.
                                    row["HANTEI_" + kyokaCd] = result > -1 ? result.ToString() :
                                      result == -1 ? Constants.REPORT_INVALID_SIGN : Constants.REPORT_INVALID_SIGN2;
                                }
                                else
                                {
                                    row["HANTEI_" + kyokaCd] = null;
                                }
                            }
                        }

                        // Only the A, B and C totals are set here; the digit totals wait for
                        // ReTotalCountEachOfJido.
                        row["TOTAL_JIDO_COUNT_A"] = totalJidoCountA;
                        row["TOTAL_JIDO_COUNT_B"] = totalJidoCountB;
                        row["TOTAL_JIDO_COUNT_C"] = totalJidoCountC;

                        gridDatatable.Rows.Add(row);
                    }
                }
            }
            catch (Exception ex)
            {
                LoggerWrap.Error(ex.Message, ex.StackTrace);
                throw new ApplicationException("学習の記録データの取得処理に失敗しました。", ex);
            }
            return gridDatatable;
        }

        /// ------------------------------------------------------------------------
        /// <summary>
        /// 観点ごとの合計ABCの数を取得する
        /// </summary>
        /// <param name="gaksyuDataTable">学習の記録データテーブル</param>
        /// <returns>観点ごとの合計ABC数リスト</returns>
        /// ------------------------------------------------------------------------
        public List<int[]> GetTotalCountEachOfKanten(DataTable gaksyuDataTable)
        {
            // Returns one five-element array per DataTable column whose name contains HYOKA_ or
            // HANTEI_, in column order; TOKUTEN_ and total columns are skipped. Every row is
            // counted, so the rows of all terms and all students add together.
            var totalCountEachOfKantenList = new List<int[]>();

            try
            {
                //列に対して
                foreach (DataColumn column in gaksyuDataTable.Columns)
                {
                    var totalValueA = 0;
                    var totalValueB = 0;
                    var totalValueC = 0;
                    var totalValueD = 0;
                    var totalValueE = 0;

                    //観点の列に対して、ABCの個数回数合計する
                    if (column.ColumnName.Contains("HYOKA_") || column.ColumnName.Contains("HANTEI_"))
                    {
                        foreach (DataRow row in gaksyuDataTable.Rows)
                        {
                            var cellValue = row[column.ColumnName].ToString();

                            // What each slot means depends on
                            // hanamaruCache.AppConfigInfo.HYOTEI_STAGE_CD, not on the setting
                            // passed to AddDataColumnRight. At stage 5, A or 5 counts in slot 0, B
                            // or 4 in slot 1, C or 3 in slot 2, 2 in slot 3 and 1 in slot 4.
                            if (hanamaruCache.AppConfigInfo.HYOTEI_STAGE_CD == 5)
                            {
                                switch (cellValue)
                                {
                                    case "A":
                                    case "5":
                                        totalValueA++;
                                        break;
                                    case "B":
                                    case "4":
                                        totalValueB++;
                                        break;
                                    case "C":
                                    case "3":
                                        totalValueC++;
                                        break;
                                    case "2":
                                        totalValueD++;
                                        break;
                                    case "1":
                                        totalValueE++;
                                        break;
                                }
                            }
                            else if (hanamaruCache.AppConfigInfo.HYOTEI_STAGE_CD == 4)
                            {
                                // At stage 4 the scale shifts down by one: A or 4 in slot 0, B or
                                // 3 in slot 1, C or 2 in slot 2 and 1 in slot 3. Slot 4 stays 0.
                                switch (cellValue)
                                {
                                    case "A":
                                    case "4":
                                        totalValueA++;
                                        break;
                                    case "B":
                                    case "3":
                                        totalValueB++;
                                        break;
                                    case "C":
                                    case "2":
                                        totalValueC++;
                                        break;
                                    case "1":
                                        totalValueD++;
                                        break;
                                }
                            }
                            else
                            {
                                // Any other stage counts A or 3, B or 2, and C or 1 in slots 0 to
                                // 2, leaving slots 3 and 4 at 0. Example: a column holding A, B, A
                                // and an empty cell gives [2, 1, 0, 0, 0]. Empty, DBNull and sign
                                // values match no case.
                                switch (cellValue)
                                {
                                    case "A":
                                    case "3":
                                        totalValueA++;
                                        break;
                                    case "B":
                                    case "2":
                                        totalValueB++;
                                        break;
                                    case "C":
                                    case "1":
                                        totalValueC++;
                                        break;
                                }
                            }
                        }

                        //返却用リストに格納
                        totalCountEachOfKantenList.Add(
                            new[] {
                                totalValueA,
                                totalValueB,
                                totalValueC,
                                totalValueD,
                                totalValueE });
                    }
                }
            }
            catch (Exception ex)
            {
                LoggerWrap.Error(ex.Message, ex.StackTrace);
                throw new ApplicationException("学習の記録データの取得処理に失敗しました。", ex);
            }
            return totalCountEachOfKantenList;
        }

        /// ------------------------------------------------------------------------
        /// <summary>
        /// 行ごとの合計ABCの数を取得する
        /// </summary>
        /// <param name="gaksyuDataTable">学習の記録データテーブル</param>
        /// ------------------------------------------------------------------------
        public void ReTotalCountEachOfJido(DataTable gaksyuDataTable)
        {
            try
            {
                // Recomputes all eight totals for each row in place, overwriting whatever
                // CreateHanteiForGridData stored. Every total is rebuilt from the current cells,
                // so repeated calls give the same result.
                foreach (DataRow row in gaksyuDataTable.Rows)
                {
                    var totalValueA = 0;
                    var totalValueB = 0;
                    var totalValueC = 0;
                    var totalValue1 = 0;
                    var totalValue2 = 0;
                    var totalValue3 = 0;
                    var totalValue4 = 0;
                    var totalValue5 = 0;

                    // HYOKA_ columns contribute only A, B and C, and HANTEI_ columns only the
                    // digits 1 to 5. A letter in a HANTEI_ cell or a digit in a HYOKA_ cell is
                    // therefore not counted, and neither are sign values.
                    foreach (DataColumn column in gaksyuDataTable.Columns)
                    {
                        //観点の列に対して、ABCの個数回数合計する
                        if (column.ColumnName.Contains("HYOKA_"))
                        {
                            var cellValue = row[column.ColumnName].ToString();

                            switch (cellValue)
                            {
                                case "A":
                                    totalValueA++;
                                    break;
                                case "B":
                                    totalValueB++;
                                    break;
                                case "C":
                                    totalValueC++;
                                    break;
                            }
                        }

                        if (column.ColumnName.Contains("HANTEI_"))
                        {
                            var cellValue = row[column.ColumnName].ToString();

                            switch (cellValue)
                            {
                                case "5":
                                    totalValue5++;
                                    break;
                                case "4":
                                    totalValue4++;
                                    break;
                                case "3":
                                    totalValue3++;
                                    break;
                                case "2":
                                    totalValue2++;
                                    break;
                                case "1":
                                    totalValue1++;
                                    break;
                            }
                        }
                    }

                    // Example: HYOKA cells A, A, C and HANTEI cells "3" and "5" set A = 2, B = 0,
                    // C = 1, 3 = 1 and 5 = 1, with the other digit totals at 0.
                    row["TOTAL_JIDO_COUNT_A"] = totalValueA;
                    row["TOTAL_JIDO_COUNT_B"] = totalValueB;
                    row["TOTAL_JIDO_COUNT_C"] = totalValueC;
                    row["TOTAL_JIDO_COUNT_1"] = totalValue1;
                    row["TOTAL_JIDO_COUNT_2"] = totalValue2;
                    row["TOTAL_JIDO_COUNT_3"] = totalValue3;
                    row["TOTAL_JIDO_COUNT_4"] = totalValue4;
                    row["TOTAL_JIDO_COUNT_5"] = totalValue5;
                }
            }
            catch (Exception ex)
            {
                LoggerWrap.Error(ex.Message, ex.StackTrace);
                throw new ApplicationException("学習の記録データの取得処理に失敗しました。", ex);
            }
        }

        /// ------------------------------------------------------------------------
        /// <summary>
        /// 学習の記録データを評価（学習の記録）テーブルにセット
        /// </summary>
        ///  <param name="dc">TsuchihyoDataContextクラスのインスタンス</param>
        /// <param name="jidoHyokaHanteiDataTable">学習の記録データテーブル</param>
        /// <param name="setting">現在設定値</param>
        /// <returns>登録処理の結果</returns>
        /// ------------------------------------------------------------------------
        public bool SetHyokaHanteiData(TsuchihyoDataContext dc, DataTable jidoHyokaHanteiDataTable, CurrentSettingValues setting)
        {
            // Replaces the stored records of setting.JidoCd in setting.ClassCd: it deletes first,
            // then inserts one record per non-empty HYOKA_ or HANTEI_ cell. It returns false on a
            // failed delete, a failed insert or an exception.
            var isSuccessed = true;

            try
            {
                //学習の記録（指導要録）テーブルの存在しているデータ削除
                if (!dc.GAKUSYU_DAT.DeleteByClassCdAndJidoCd(setting.ClassCd, setting.JidoCd, true))
                {
                    // When the delete reports failure, nothing is inserted.
                    return false;
                }

                // Prepares the insert once before the loop; ExecuteParametrerOfInsert then runs
                // once per record.
                dc.GAKUSYU_DAT.SetPrepareOfInsert();

                //学習の記録（指導要録）テーブルに、行をセット
                if (jidoHyokaHanteiDataTable.Rows.Count > 0)
                {
                    // Only the first row is read, and records take setting.JidoCd rather than that
                    // row's JIDO_CD. An empty table still leaves the student's records deleted and
                    // returns true.
                    var gakuSyuData = jidoHyokaHanteiDataTable.Rows[0];

                    foreach (DataColumn column in jidoHyokaHanteiDataTable.Columns)
                    {
                        //列名から教科＆観点の得点コード数の取得
                        if (column.ColumnName.Contains("HYOKA_") || column.ColumnName.Contains("HANTEI_"))
                        {
                            // Names are split on '_': "HYOKA_12_3" gives kyoka 12 and kanten 3,
                            // and "HANTEI_12" gives kyoka 12. A non-numeric part makes int.Parse
                            // throw, which the catch turns into false.
                            var columnName = column.ColumnName.Split('_');
                            var kyokaCd = int.Parse(columnName[1]);
                            // GAKKI_CD is unboxed from the first row, so a DBNull there throws and
                            // the method returns false after logging.
                            var Gakuseidat = new GAKUSYU_DAT
                            {
                                GAKUNEN_CD = setting.GakunenCd,
                                CLASS_CD = setting.ClassCd,
                                GAKKI_CD = (int)gakuSyuData["GAKKI_CD"],
                                JIDO_CD = setting.JidoCd,
                                KYOKA_CD = kyokaCd
                            };

                            if (column.ColumnName.Contains("HYOKA_"))
                            {
                                // 観点
                                var intkantenCd = int.Parse(columnName[2]);
                                var kyokaCd2 = columnName[1] + "_" + columnName[2];

                                Gakuseidat.KANTEN_CD = intkantenCd;

                                var hyokaHantei = gakuSyuData["HYOKA_" + kyokaCd2].ToNullOrString();

                                // A null or empty cell skips only this column through continue.
                                // Cleared values therefore stay deleted rather than being inserted
                                // again.
                                if (hyokaHantei == null ||
                                    hyokaHantei == string.Empty)
                                {
                                    continue;
                                }

                                // The displayed text is passed through GetValueOfIndex before
                                // storing, the form GetJidoHyokaHanteiData later reads back.
                                Gakuseidat.HYOKA_HANTEI = this.GetValueOfIndex(hyokaHantei);
                            }

                            if (column.ColumnName.Contains("HANTEI_"))
                            {
                                //教科判定（観点コードは「9」を設定）
                                var kyokaCd2 = columnName[1];

                                // HANTEI columns are saved under KANTEN_CD HanteiCode, the same
                                // key CreateHanteiForGridData uses to read the kyoka grade back.
                                Gakuseidat.KANTEN_CD = HanteiCode;

                                var hyokaHantei = gakuSyuData["HANTEI_" + kyokaCd2].ToNullOrString();

                                if (hyokaHantei == null || hyokaHantei == string.Empty)
                                {
                                    continue;
                                }

                                Gakuseidat.HYOKA_HANTEI = this.GetValueOfIndex(hyokaHantei);
                            }

                            //学習の記録（指導要録）テーブルの登録
                            if (!dc.GAKUSYU_DAT.ExecuteParametrerOfInsert(Gakuseidat))
                            {
                                // A failed insert returns false at once; records inserted before
                                // it in this call are not removed here.
                                return false;
                            }
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                // Unlike the loading methods, this one logs exceptions as warnings and reports
                // them through the false return instead of rethrowing.
                LoggerWrap.Warning(ex.Message, ex.StackTrace);
                isSuccessed = false;
            }
            return isSuccessed;
        }
        #endregion

    }
}
