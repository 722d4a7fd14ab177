/*
 * Builds the data for a per-child analysis screen that shows, for each subject, five viewpoint
 * slots with a letter judgment, an attainment rate and an editable diagnostic comment, beside a
 * radar chart image. SetScaleOfGrid has to run before AddDataColumnLeft, because the column
 * builder reads every size from the gridScaleData it fills. GetTotatudoOfClass sums children's
 * scores into class averages. GetSindanKantenData, or GetSindanKantenDataByJido for one child,
 * combines those averages with each child's own attainment, the judgment criteria and the comment
 * texts into one row per child and subject, storing every comment twice as SINDAN_n and
 * ORG_SINDAN_n. The two save methods write back only the comments whose two copies differ, and the
 * two Init methods delete saved comments. Read methods log failures and rethrow them as
 * ApplicationException, while save and delete methods log a warning and return false.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using System.Drawing;
using zaltaZo.Data.Constants;
using zaltaZo.Data.Entities;
using zaltaZo.Data.Enums;
using zaltaZo.Data.Models;
using zaltaZo.Base.Extensions;
using zaltaZo.Common.Utils;
using zaltaZo.Common.Misc;
using zaltaZo.Common.Logics;
using zaltaZo.Bunseki.Logics;
using jalleNo.Common.Logics;


namespace jalleNo.Bunseki.Logics
{
    /// <summary>
    /// 分析－診断文・観点- ビジネスロジッククラス。
    /// </summary>
    public class BunsekiSindanKantenLogic : BaseLogic, IBunsekiSindanKantenLogic
    {
        #region インスタンス変数・定数、初期化
        /// <summary>
        /// 左Gridの判定幅
        /// </summary>
        private const int LeftGridHyokaWidth = 40;
        #endregion

        #region デフォルト設定値の取得
        /// <summary>
        /// Gridピクセルサイズの設定処理を行います。
        /// </summary>
        /// <param name="setting">設定値</param>
        public override void SetScaleOfGrid(CurrentSettingValues setting)
        {
            // Replaces the gridScaleData field with fresh sizes, so this must run before
            // AddDataColumnLeft reads them; every value below takes the larger option when
            // large-font mode is on.
            gridScaleData = new GridScaleData();

            // The 1-pixel dummy size becomes the HEAD_BLANK label width and the RADER_IMAGE cell
            // height, so the real extent of those cells comes from their spans, not from this
            // size.
            gridScaleData.DUMMY_WIDTH = gridScaleData.DUMMY_HEIGHT = 1;
            // Attendance-number width grows from 30 to 45 pixels in large-font mode, the same 1.5
            // factor applied to the name width (120 to 180).
            gridScaleData.SYUSSEKIBANGO_WIDTH = (setting.AppRecodeData.IsLargeFontMode) ? 45 : 30;
            gridScaleData.JIDO_NAME_WIDTH = (setting.AppRecodeData.IsLargeFontMode) ? 180 : 120;
            // DEFAULT_WIDTH is the unit the column builder multiplies. In normal mode a comment
            // column is 36 × 8 = 288 pixels wide; in large-font mode it is 49 × 8 = 392.
            gridScaleData.DEFAULT_WIDTH = (setting.AppRecodeData.IsLargeFontMode) ? 49 : 36;
            gridScaleData.DEFAULT_HEIGHT = (setting.AppRecodeData.IsLargeFontMode) ? 36 : 26;
            // NARROW_HEIGHT is the only row size that stays the same in both font modes.
            gridScaleData.NARROW_HEIGHT = 21;
            gridScaleData.FONT_SIZE_JIDO_NAME = (setting.AppRecodeData.IsLargeFontMode) ? 14f : 9f;
            gridScaleData.FONT_SIZE_SYUKKETU_BANGO = (setting.AppRecodeData.IsLargeFontMode) ? 14f : 9f;
            gridScaleData.FONT_SIZE_CAPTION = (setting.AppRecodeData.IsLargeFontMode) ? 14f : 9f;
            gridScaleData.FONT_SIZE_CAPTION_SMALL = (setting.AppRecodeData.IsLargeFontMode) ? 12f : 8f;
            // The score font is used by the judgment, rate and comment cells and stays larger than
            // the caption font in both modes (11 against 9, 16 against 14).
            gridScaleData.FONT_SIZE_SCORE = (setting.AppRecodeData.IsLargeFontMode) ? 16f : 11f;
        }
        #endregion

        #region データ列の追加処理
        /// <summary>
        /// 左データ列の追加処理を行います。
        /// </summary>
        /// <param name="setting">設定値</param>
        /// <returns>追加する列情報のリスト</returns>
        public List<AddGridColumnSetting> AddDataColumnLeft(CurrentSettingValues setting)
        {
            // Column definitions are placed by OriginXY and SpanXY as (column, row). The header
            // row is laid out first, and then a separate data block starts again at (0, 0).
            List<AddGridColumnSetting> addList = new List<AddGridColumnSetting>();

            int rowNos = 0;
            // rowMaxNos drives the spans of the tall cells. The subject name and radar image each
            // span rowMaxNos + 1 = 6 rows.
            int rowMaxNos = 5;
            int colNos = 0;

            // The blank header spans two columns so that the first real header lands at column 2.
            // That is the same column where the KANTEN_NAME_n cells of the data block sit.
            addList.Add(new AddGridColumnSetting()
            {
                ColumnName = "HEAD_BLANK",
                HeaderCaption = string.Empty,
                OriginXY = new int[] { colNos, rowNos },
                SpanXY = new int[] { 2, 1 },
                PreferredLabelSizeWH = new Size(gridScaleData.DUMMY_WIDTH, gridScaleData.DEFAULT_HEIGHT),
                LabelPosition = InfragisticsLabelPosition.Left,
                HeaderTextHAlign = InfragisticsHAlign.Center,
                TextHAlign = InfragisticsHAlign.Center
            });
            // Two increments match the two-column span of HEAD_BLANK.
            colNos++;
            colNos++;
            
            // The viewpoint header is twice DEFAULT_WIDTH wide, 72 pixels in normal mode.
            addList.Add(new AddGridColumnSetting()
            {
                ColumnName = "HEAD_KANTEN",
                HeaderCaption = "観点",
                OriginXY = new int[] { colNos, rowNos },
                SpanXY = new int[] { 1, 1 },
                PreferredLabelSizeWH = new Size(gridScaleData.DEFAULT_WIDTH * 2, gridScaleData.DEFAULT_HEIGHT),
                LabelPosition = InfragisticsLabelPosition.Left,
                HeaderTextHAlign = InfragisticsHAlign.Center,
                HeaderFontSize = gridScaleData.FONT_SIZE_CAPTION
            });
            colNos++;
            
            // InnerFlg hides the judgment header whenever DispHantei is not YES. The HYOKA_n data
            // cells use the same condition, so the header and its cells are shown or hidden
            // together.
            addList.Add(new AddGridColumnSetting()
            {
                InnerFlg = (setting.DispHantei != BOOL_YES_NO.YES),
                ColumnName = "HEAD_HYOKA",
                HeaderCaption = "判定",
                OriginXY = new int[] { colNos, rowNos },
                SpanXY = new int[] { 1, 1 },
                PreferredLabelSizeWH = new Size(gridScaleData.DEFAULT_WIDTH, gridScaleData.DEFAULT_HEIGHT),
                LabelPosition = InfragisticsLabelPosition.Left,
                HeaderTextHAlign = InfragisticsHAlign.Center,
                HeaderFontSize = gridScaleData.FONT_SIZE_CAPTION
            });
            colNos++;

            // The width 1.5 × DEFAULT_WIDTH is cast to int. That gives 36 × 1.5 = 54 pixels in
            // normal mode, and 49 × 1.5 = 73.5, truncated to 73, in large-font mode.
            addList.Add(new AddGridColumnSetting()
            {
                ColumnName = "HEAD_TOTATU",
                HeaderCaption = "到達率",
                OriginXY = new int[] { colNos, rowNos },
                SpanXY = new int[] { 1, 1 },
                PreferredLabelSizeWH = new Size((int)(gridScaleData.DEFAULT_WIDTH * 1.5f), gridScaleData.DEFAULT_HEIGHT),
                LabelPosition = InfragisticsLabelPosition.Left,
                HeaderTextHAlign = InfragisticsHAlign.Center,
                HeaderFontSize = gridScaleData.FONT_SIZE_CAPTION
            });
            colNos++;

            // A width of 8 × DEFAULT_WIDTH matches the SINDAN_n comment cells placed under this
            // header at column 5.
            addList.Add(new AddGridColumnSetting()
            {
                ColumnName = "HEAD_GAKUSYU_YOSU",
                HeaderCaption = "学習の様子",
                OriginXY = new int[] { colNos, rowNos },
                SpanXY = new int[] { 1, 1 },
                PreferredLabelSizeWH = new Size(gridScaleData.DEFAULT_WIDTH * 8, gridScaleData.DEFAULT_HEIGHT),
                LabelPosition = InfragisticsLabelPosition.Left,
                HeaderTextHAlign = InfragisticsHAlign.Center,
                HeaderFontSize = gridScaleData.FONT_SIZE_CAPTION
            });
            colNos++;

            // Resetting both counters starts the data block at (0, 0). Positions from here on do
            // not depend on the header definitions above.
            rowNos = 0;
            colNos = 0;
            // The subject cell has a fixed caption and spans all viewpoint rows. The subject name
            // shown in each row comes from the KYOKA_NAME value that GetSindanKantenData sets.
            addList.Add(new AddGridColumnSetting()
            {
                ColumnName = "KYOKA_NAME",
                HeaderCaption = "国語",
                OriginXY = new int[] { colNos, rowNos },
                SpanXY = new int[] { 1, rowMaxNos + 1 },
                PreferredCellSizeWH = new Size(gridScaleData.SYUSSEKIBANGO_WIDTH, gridScaleData.DEFAULT_HEIGHT),
                LabelPosition = InfragisticsLabelPosition.Top,
                CellMultiLine = InfragisticsDefaultableBoolean.True,
                TextHAlign = InfragisticsHAlign.Center,
                TextVAlign = InfragisticsVAlign.Middle,
                BackColor = Color.PaleTurquoise,
                IsReadOnly = true,
                CellFontSize = gridScaleData.FONT_SIZE_CAPTION
            });
            colNos++;

            // The radar chart cell spans the same rows as the subject name. Its content is the
            // image GetSindanKantenData stores in RADER_IMAGE.
            addList.Add(new AddGridColumnSetting()
            {
                ColumnName = "RADER_IMAGE",
                HeaderCaption = string.Empty,
                OriginXY = new int[] { colNos, rowNos },
                SpanXY = new int[] {1, rowMaxNos + 1},
                PreferredCellSizeWH = new Size(gridScaleData.DEFAULT_WIDTH * 6, gridScaleData.DUMMY_HEIGHT),
                LabelPosition = InfragisticsLabelPosition.Top,
                TextHAlign = InfragisticsHAlign.Center,
                TextVAlign = InfragisticsVAlign.Middle,
                IsReadOnly = true
            });
            // colNos is now 2, the first column of the per-viewpoint block; the loop below offsets
            // from it.
            colNos++;
            #region 観点別データ

            int count = 0;
            string countNo;

            // Each pass adds the cells of one viewpoint row. Count 1 gives row 0, with
            // KANTEN_NAME_1 at column 2, HYOKA_1 at 3, TOTATU_1 at 4 and SINDAN_1 at 5; count 5
            // gives row 4. The numeric suffix must match the property names that
            // GetSindanKantenData sets and the save methods read.
            for (count = 1; count <= 5; count++)
            {
                countNo = count.ToString();
                addList.Add(new AddGridColumnSetting()
                {
                    ColumnName = "KANTEN_NAME_" + countNo,
                    HeaderCaption = "観点",
                    OriginXY = new int[] { colNos, count - 1 },
                    SpanXY = new int[] { 1, 1 },
                    PreferredCellSizeWH = new Size((int)(gridScaleData.DEFAULT_WIDTH * 1.5f), gridScaleData.DEFAULT_HEIGHT),
                    LabelPosition = InfragisticsLabelPosition.Top,
                    HeaderTextHAlign = InfragisticsHAlign.Center,
                    TextHAlign = InfragisticsHAlign.Center,
                    BackColor = Color.LightYellow,
                    IsReadOnly = true,
                    CellFontSize = gridScaleData.FONT_SIZE_CAPTION
                });

                // The judgment letter uses the larger score font in a fixed-width Japanese font
                // and follows the same DispHantei visibility rule as its header.
                addList.Add(new AddGridColumnSetting()
                {
                    InnerFlg = (setting.DispHantei != BOOL_YES_NO.YES),
                    ColumnName = "HYOKA_" + countNo,
                    HeaderCaption = "判定",
                    OriginXY = new int[] { colNos + 1, count - 1 },
                    SpanXY = new int[] { 1, 1 },
                    PreferredCellSizeWH = new Size(gridScaleData.DEFAULT_WIDTH, gridScaleData.DEFAULT_HEIGHT),
                    LabelPosition = InfragisticsLabelPosition.Top,
                    TextHAlign = InfragisticsHAlign.Center,
                    TextVAlign = InfragisticsVAlign.Middle,
                    IsReadOnly = true,
                    CellFontName = "ＭＳ ゴシック",
                    CellFontSize = gridScaleData.FONT_SIZE_SCORE
                });

                // The attainment rate is right-aligned so that numbers of different lengths line
                // up in the column.
                addList.Add(new AddGridColumnSetting()
                {
                    ColumnName = "TOTATU_" + countNo,
                    HeaderCaption = "到達率",
                    OriginXY = new int[] { colNos + 2, count - 1 },
                    SpanXY = new int[] { 1, 1 },
                    PreferredCellSizeWH = new Size((int)(gridScaleData.DEFAULT_WIDTH * 1.5f), gridScaleData.DEFAULT_HEIGHT),
                    LabelPosition = InfragisticsLabelPosition.Top,
                    TextHAlign = InfragisticsHAlign.Right,
                    TextVAlign = InfragisticsVAlign.Middle,
                    IsReadOnly = true,
                    CellFontName = "ＭＳ ゴシック",
                    CellFontSize = gridScaleData.FONT_SIZE_SCORE
                });

                // The comment cell is the only editable cell in a row. It is twice the default
                // height, allows several lines and switches the IME to Hiragana for Japanese
                // input.
                addList.Add(new AddGridColumnSetting()
                {
                    ColumnName = "SINDAN_" + countNo,
                    HeaderCaption = "診断文",
                    OriginXY = new int[] { colNos + 3, count - 1 },
                    SpanXY = new int[] { 1, 1 },
                    PreferredCellSizeWH = new Size(gridScaleData.DEFAULT_WIDTH * 8, gridScaleData.DEFAULT_HEIGHT * 2),
                    LabelPosition = InfragisticsLabelPosition.Top,
                    CellMultiLine = InfragisticsDefaultableBoolean.True,
                    TextHAlign = InfragisticsHAlign.Left,
                    TextVAlign = InfragisticsVAlign.Top,
                    IsReadOnly = false,
                    ImeMode = ImeMode.Hiragana,
                    CellFontName = "ＭＳ ゴシック",
                    CellFontSize = gridScaleData.FONT_SIZE_SCORE
                });

                // This hidden copy keeps the comment as loaded. The save methods compare SINDAN_n
                // against it to decide whether a viewpoint needs writing, so it is neither shown
                // nor editable.
                addList.Add(new AddGridColumnSetting()
                {
                    ColumnName = "ORG_SINDAN_" + countNo,
                    HeaderCaption = string.Empty,
                    InnerFlg = true
                });
            }

            #endregion

            // The remaining hidden columns carry each row's codes and identifiers without showing
            // them. They have no position because they are never laid out.
            addList.Add(new AddGridColumnSetting()
            {
                ColumnName = "TANGEN_CD",
                HeaderCaption = string.Empty,
                InnerFlg = true
            });

            addList.Add(new AddGridColumnSetting()
            {
                ColumnName = "ORDERNO",
                HeaderCaption = string.Empty,
                InnerFlg = true
            });

            addList.Add(new AddGridColumnSetting()
            {
                ColumnName = "JIDO_CD",
                HeaderCaption = string.Empty,
                InnerFlg = true
            });

            addList.Add(new AddGridColumnSetting()
            {
                ColumnName = "GAKKI_CD",
                HeaderCaption = string.Empty,
                InnerFlg = true
            });

            addList.Add(new AddGridColumnSetting()
            {
                ColumnName = "KYOKA_CD",
                HeaderCaption = string.Empty,
                InnerFlg = true
            });

            addList.Add(new AddGridColumnSetting()
            {
                ColumnName = "SYUSSEKI_BANGO",
                HeaderCaption = string.Empty,
                InnerFlg = true
            });

            addList.Add(new AddGridColumnSetting()
            {
                ColumnName = "JIDO_NAME",
                HeaderCaption = string.Empty,
                InnerFlg = true
            });

            return addList;
        }
        #endregion

        #region 処理進度率の取得

        /// <summary>
        /// 到達度をクラス平均で取得します。
        /// </summary>
        /// <param name="tokutenData">得点データリスト</param>
        /// <param name="tangenData">単元データリスト</param>
        /// <param name="jidoData">児童データリスト</param>
        /// <param name="setting">設定値</param>
        /// <returns>到達度リスト</returns>
        public List<JidoTokutenData> GetTotatudoOfClass(List<TOKUTEN_DAT> tokutenData, List<TangenData> tangenData, List<JidoData> jidoData, CurrentSettingValues setting)
        {
            // This list receives one result per class, subject and term group. The totatudo list
            // holds the per-child data those results are summed from.
            List<JidoTokutenData> droppedtotatudo = new List<JidoTokutenData>();
            List<JidoTokutenData> totatudo = new List<JidoTokutenData>();

            // Any failure inside, including in the deferred queries that only run at ToList, is
            // logged and rethrown as ApplicationException with the original exception as its inner
            // exception.
            try
            {

                //クラス全員分の得点データ（得点、配点）を取得して、データ格納クラスへ
                totatudo = _GetJidoTokutenOfOmomi(tokutenData, tangenData, jidoData, setting);

                //得点データ格納クラスから、クラスごと、教科ごと、学期ごとに配点・得点の合計を算出格納するリスト取得
                var filtered = (from q in totatudo where q.SYUKKETU == 0 select q).ToList();
                // Children whose SYUKKETU is not 0 are dropped before grouping. The haiten for
                // slot i is added only for children whose TokutenList[i] is not null, so a child
                // without a score does not lower the average. For one score of 8 out of 10 and one
                // child with no score out of 10, the sums are 10 and 8, not 20 and 8.
                var groupValue = from tokuten in filtered
                                 group tokuten by new { tokuten.JidoData.CLASS_CD, tokuten.KYOKA_CD, tokuten.GAKKI_CD } into gp
                                 select new
                                 {
                                     // The sum lists hold viewpoint slots 1 to 8 at indexes 0 to
                                     // 7, which is why the loop below reads them with kanten - 1.
                                     CLASS_CD = gp.Key.CLASS_CD,
                                     KYOKA_CD = gp.Key.KYOKA_CD,
                                     GAKKI_CD = gp.Key.GAKKI_CD,
                                     SumHaitenList = new List<int?>() {
                                                                      gp.Sum(p => p.TokutenList[1] != null ? p.HaitenList[1] : 0),
                                                                      gp.Sum(p => p.TokutenList[2] != null ? p.HaitenList[2] : 0),
                                                                      gp.Sum(p => p.TokutenList[3] != null ? p.HaitenList[3] : 0),
                                                                      gp.Sum(p => p.TokutenList[4] != null ? p.HaitenList[4] : 0),
                                                                      gp.Sum(p => p.TokutenList[5] != null ? p.HaitenList[5] : 0),
                                                                      gp.Sum(p => p.TokutenList[6] != null ? p.HaitenList[6] : 0),
                                                                      gp.Sum(p => p.TokutenList[7] != null ? p.HaitenList[7] : 0),
                                                                      gp.Sum(p => p.TokutenList[8] != null ? p.HaitenList[8] : 0)
                                     },
                                     SumTokutenList = new List<int?>() {
                                                                      gp.Sum(p => p.TokutenList[1]),
                                                                      gp.Sum(p => p.TokutenList[2]),
                                                                      gp.Sum(p => p.TokutenList[3]),
                                                                      gp.Sum(p => p.TokutenList[4]),
                                                                      gp.Sum(p => p.TokutenList[5]),
                                                                      gp.Sum(p => p.TokutenList[6]),
                                                                      gp.Sum(p => p.TokutenList[7]),
                                                                      gp.Sum(p => p.TokutenList[8])
                                     },
                                     HAITEN_GOKEI = gp.Sum(p => p.HAITEN_GOKEI),
                                     TOKUTEN_GOKEI = gp.Sum(p => p.TOKUTEN_GOKEI)
                                 };

                //得点データ格納クラスから、クラスごと、教科ごと、学期ごとに配点・得点の合計を算出格納するリスト取得
                var groupedTotatuData = groupValue.ToList();

                //取得したデータを設定する
                foreach (var g in groupedTotatuData)
                {
                    // One JidoTokutenData per group carries the class-wide result. Only class,
                    // subject and term are set on it; no child code is set.
                    var total = new JidoTokutenData();
                    total.JidoData.CLASS_CD = g.CLASS_CD;
                    total.KYOKA_CD = g.KYOKA_CD;
                    total.GAKKI_CD = g.GAKKI_CD;

                    // The loop walks a copy of the keys because it writes into TotatudoList while
                    // iterating. Every key must lie between 1 and 8, or the index into the
                    // eight-element sums is out of range.
                    foreach (int kanten in total.TotatudoList.Keys.ToList())
                    {
                        // Each slot's rate comes from GetTotatudo, given the summed haiten and
                        // tokuten of that slot for the whole group.
                        total.TotatudoList[kanten] = GetTotatudo(g.SumHaitenList[kanten - 1], g.SumTokutenList[kanten - 1], false);
                    }
                    // The overall rate is computed the same way from the group's summed
                    // HAITEN_GOKEI and TOKUTEN_GOKEI.
                    total.TOTATUDO_GOKEI = GetTotatudo(g.HAITEN_GOKEI, g.TOKUTEN_GOKEI, false);

                    droppedtotatudo.Add(total);
                }
            }
            catch (Exception e)
            {
                LoggerWrap.Error(e.Message, e.StackTrace);
                throw new ApplicationException("到達度の取得処理に失敗しました。", e);
            }

            return droppedtotatudo;
        }


        /// <summary>
        /// 教科ごとの観点データの取得処理を行います。
        /// </summary>
        /// <param name="kyokaData">教科データリスト</param>
        /// <param name="setting">設定値</param>
        /// <returns>教科ごとの観点データリスト</returns>
        public List<KyokaData> GetKyokaDataByType(List<KyokaData> kyokaData, CurrentSettingValues setting)
        {
            // The result is empty when no subject passes the filters. Any exception is logged and
            // rethrown wrapped in ApplicationException.
            List<KyokaData> droppedData = new List<KyokaData>();

            try
            {
                // Every subject must be used in the selected grade. When DispKyoka is HYOJYUN only
                // subjects with IS_MAIN = 1 remain; for other settings the IS_MAIN check is
                // skipped.
                var filtered = from q in kyokaData
                               where (setting.DispKyoka != DISP_KYOKA.HYOJYUN || q.IS_MAIN == 1) &&
                                       q.GAKUNEN_USE_LIST.Contains(setting.GakunenCd)
                               select q;
                // A second filter keeps only IS_OTHER = 1 subjects when DispKyoka is OTHER. Both
                // queries are deferred and first run at the ToList below, inside the try, before
                // the result is sorted by ORDERNO.
                var rt = (from o in filtered where setting.DispKyoka != DISP_KYOKA.OTHER || o.IS_OTHER == 1 select o);
                //この時点でリストは準備されている。
                droppedData = (from o in rt orderby o.ORDERNO ascending select o).ToList();

            }
            catch (Exception e)
            {
                LoggerWrap.Error(e.Message, e.StackTrace);
                throw new ApplicationException("教科ごとの観点データ情報の取得処理に失敗しました。", e);
            }

            return droppedData;
        }

        /// <summary>
        /// 教科選択時の観点データの取得処理を行います。
        /// </summary>
        /// <param name="kyokaData">教科データリスト</param>
        /// <param name="setting">設定値</param>
        /// <returns>教科ごとの観点リスト</returns>
        public List<KyokaData> GetKyokaDataBySelect(List<KyokaData> kyokaData, CurrentSettingValues setting)
        {
            List<KyokaData> droppedData = new List<KyokaData>();

            try
            {
                // Only subjects whose code equals the selected KyokaCd are kept, so the result is
                // empty when nothing matches.
                var filtered = from q in kyokaData
                               where q.KYOKA_CD == setting.KyokaCd
                               select q;

                //リストは準備される
                droppedData = filtered.ToList();

            }
            catch (Exception e)
            {
                LoggerWrap.Error(e.Message, e.StackTrace);
                throw new ApplicationException("選択した教科データ情報の取得処理に失敗しました。", e);
            }

            return droppedData;
        }

        /// <summary>
        /// 選択した児童の診断文・観点データを取得します。
        /// </summary>
        /// <param name="dc">集計データ用コネクション</param>
        /// <param name="kyokaData">教科データリスト</param>
        /// <param name="kantenData">観点データリスト</param>
        /// <param name="jidoTokutenData">児童得点データリスト</param>
        /// <param name="classTotatudoData">クラス到達度データリスト</param>
        /// <param name="jidoData">児童データリスト</param>
        /// <param name="hyokaKijyunData">評価基準データリスト</param>
        /// <param name="setting">設定値</param>
        /// <param name="chartinterface">レーダーチャート画像ロジック</param>
        /// <returns>診断文・観点のデータリスト</returns>
        public List<BunsekiSindanKantenGridData> GetSindanKantenDataByJido(ShukeiDataContext dc, List<KyokaData> kyokaData, List<KantenData> kantenData, List<JidoTokutenData> jidoTokutenData, List<JidoTokutenData> classTotatudoData, List<JidoData> jidoData, List<HyokakijyunData> hyokaKijyunData, CurrentSettingValues setting, IChartImageLogic chartinterface)
        {
            // Keeps only the child selected in setting.JidoCd and builds that child's rows with
            // isGrid true. An unknown code gives an empty list and therefore no rows.
            List<JidoData> filteredJido = (from q in jidoData where q.JIDO_CD == setting.JidoCd select q).ToList();
            return GetSindanKantenData(dc, kyokaData, kantenData, jidoTokutenData, classTotatudoData, filteredJido, hyokaKijyunData, setting, chartinterface, true);
        }


        /// <summary>
        /// 児童ごとの診断文・観点データを取得します。(Uc用/シート作成用)
        /// </summary>
        /// <param name="dc">集計データ用コネクション</param>
        /// <param name="kyokaData">教科データリスト</param>
        /// <param name="kantenData">観点データリスト</param>
        /// <param name="jidoTokutenData">児童得点データリスト</param>
        /// <param name="classTotatudoData">クラス到達度データリスト</param>
        /// <param name="jidoData">児童データリスト</param>
        /// <param name="hyokaKijyunData">評価基準データリスト</param>
        /// <param name="setting">設定値</param>
        /// <param name="chartinterface">レーダーチャート画像ロジック</param>
        /// <param name="isGrid">グリッド表示用かどうか</param>
        /// <returns>診断文・観点のデータリスト</returns>
        public List<BunsekiSindanKantenGridData> GetSindanKantenData(ShukeiDataContext dc, List<KyokaData> kyokaData, List<KantenData> kantenData, List<JidoTokutenData> jidoTokutenData, List<JidoTokutenData> classTotatudoData, List<JidoData> jidoData, List<HyokakijyunData> hyokaKijyunData, CurrentSettingValues setting, IChartImageLogic chartinterface, bool isGrid)
        {
            // The list receives one row per child and subject, in the order of jidoData and then
            // kyokaData.
            List<BunsekiSindanKantenGridData> droppedData = new List<BunsekiSindanKantenGridData>();

            try
            {
                // The master comment texts and the saved comments for the selected class and term
                // are loaded once, before the loops, so every lookup below works in memory.
                List<SINDANBUN_KANTEN_MST> sindanbunData = GetSindanbunKantenMaster();
                List<SINDANBUN_KANTEN_DAT> sindankantenBunData = dc.SINDANBUN_KANTEN_DAT.FindListByClassCdAndGakkiCd(setting.ClassCd, setting.GakkiCd);

                // A single criteria object is reused for every viewpoint. Its A and B thresholds
                // are overwritten on each pass, while the display letters stay fixed.
                Hyokakijyun hyokaKijyun = new Hyokakijyun();
                hyokaKijyun.DispKijyunA = "A";
                hyokaKijyun.DispKijyunB = "B";
                hyokaKijyun.DispKijyunC = "C";

                //固定の児童・固定の教科で
                foreach (JidoData jido in jidoData.ToList())
                {

                    foreach (KyokaData kyoka in kyokaData.ToList())
                    {

                        // These BUNKATU codes decide which viewpoints count for this subject. For
                        // Japanese with viewpoint splitting on, they are the undivided code plus
                        // the two totals; in every other case, the undivided code plus the two
                        // split codes.
                        BunkatuCd[] bunkatu;


                        //国語で観点別分割が"する"の時の観点
                        if (kyoka.KYOKA_CD == Constants.KyokaCdJapanese && setting.DispKantenBunkatu == KANTEN_BUNKATU.BUNKATU)
                        {
                            bunkatu = new BunkatuCd[] { BunkatuCd.NotBunkatu, BunkatuCd.KnowledgeAndSkillTotal, BunkatuCd.ThinkingTotal };
                        }
                        else
                        {
                            bunkatu = new BunkatuCd[] { BunkatuCd.NotBunkatu, BunkatuCd.KnowledgeAndSkillBunkatu, BunkatuCd.ThinkingBunkatu };
                        }

                        //観点一覧（教科別構成）
                        var filteredKanten = from q in kantenData
                                             where q.KYOKA_CD == kyoka.KYOKA_CD
                                              && bunkatu.Contains(q.BUNKATU)
                                              && q.HYOKA_TYPE == 0
                                             orderby q.ORDERNO ascending
                                             select q;
                        // These are the viewpoints of this subject with HYOKA_TYPE 0, in ORDERNO
                        // order. A viewpoint's place in this list decides which numbered
                        // properties (1, 2, ...) it fills.
                        var kantenList = filteredKanten.ToList();


                        //児童得点
                        var filteredJidoTokuten = from q in jidoTokutenData
                                                  where q.JidoData.JIDO_CD == jido.JIDO_CD
                                                     && q.GAKKI_CD == setting.GakkiCd
                                                     && q.KYOKA_CD == kyoka.KYOKA_CD
                                                  select q;
                        // This is the child's attainment for this term and subject, or null when
                        // there is none. With null, the judgment, rate and master comment stay
                        // empty.
                        var jidoTokuten = filteredJidoTokuten.FirstOrDefault();

                        var filteredClassTotatudo = from q in classTotatudoData
                                                    where q.GAKKI_CD == setting.GakkiCd
                                                       && q.KYOKA_CD == kyoka.KYOKA_CD
                                                    select q;
                        // The class average is the first match on term and subject only; the class
                        // code is not part of this filter.
                        var classTotatudo = filteredClassTotatudo.FirstOrDefault();


                        List<RaderChartImageData> kantenData2 = new List<RaderChartImageData>();

                        BunsekiSindanKantenGridData droppedOne = new BunsekiSindanKantenGridData();
                        // SYUSSEKI_BANGO.Value throws when the child has no attendance number, and
                        // that ends the whole call through the catch below.
                        droppedOne.SYUSSEKI_BANGO = jido.SYUSSEKI_BANGO.Value;
                        droppedOne.GAKKI_CD = setting.GakkiCd;
                        droppedOne.JIDO_CD = jido.JIDO_CD;
                        droppedOne.JIDO_NAME = jido.JIDO_NAME;
                        droppedOne.KYOKA_CD = kyoka.KYOKA_CD;
                        droppedOne.KYOKA_NAME = kyoka.KYOKA_NAME;

                        int cnt = 1;

                        // The loop walks a copy of the viewpoint list. Each pass fills one
                        // numbered set of properties and adds one point to the radar chart data.
                        foreach (KantenData kanten in kantenList.ToList())
                        {
                            RaderChartImageData roundKanten = new RaderChartImageData();

                            string strCnt = cnt.ToString();
                            
                            // These are the defaults when data is missing: an empty comment and
                            // judgment, a null rate text and 0 for the chart values.
                            string sindan = string.Empty;
                            string hantei = string.Empty;
                            string totatudo = null;

                            int totatudoRader = 0;
                            int totatudoRaderAvg = 0;

                            //観点判定基準
                            var filteredHyokaKijyun = from q in hyokaKijyunData
                                                      where q.GAKKI_CD == setting.GakkiCd
                                                         && q.KYOKA_CD == kyoka.KYOKA_CD
                                                         && q.KANTEN_CD == kanten.KANTEN_CD
                                                      select q;
                            // The criteria row for this term, subject and viewpoint supplies the A
                            // and B thresholds. Without one, 90 and 60 are used.
                            var hyokaKijyunLoop = filteredHyokaKijyun.FirstOrDefault();
                            //各評価の基準を設定する
                            if (hyokaKijyunLoop != null)
                            {
                                hyokaKijyun.ValueKijyunA = hyokaKijyunLoop.HYOKA_KIJYUN_A;
                                hyokaKijyun.ValueKijyunB = hyokaKijyunLoop.HYOKA_KIJYUN_B;
                            }
                            else
                            {
                                hyokaKijyun.ValueKijyunA = 90;
                                hyokaKijyun.ValueKijyunB = 60;
                            }

                                if (jidoTokuten != null)
                                {
                                    // The child's rate for this viewpoint is passed to
                                    // GetHanteiNumeric even when it is null. The numeric code that
                                    // comes back is used only to pick the master comment.
                                    int? hanteiValue = jidoTokuten.TotatudoList[kanten.KANTEN_CD];

                                    //到達度からの児童の判定
                                    var hantei2 = GetHanteiNumeric(hanteiValue, hyokaKijyun);

                                    // Only a real rate fills the letter judgment, the radar value
                                    // and the rate text.
                                    if (hanteiValue != null)
                                    {
                                        hantei = GetHanteiABC(hanteiValue.Value, hyokaKijyun);
                                        totatudoRader = hanteiValue.Value;      //グラフ表示を数値で使用する
                                        totatudo = hanteiValue.ToNullOrString();
                                    }


                                    // The numeric judgment is the HYOKA_CD used to pick the
                                    // default comment from the master for this subject and
                                    // viewpoint. When there is no master row, the comment stays
                                    // empty.
                                    if (hantei2 != null)
                                    {
                                        var filteredHantei = from q in sindanbunData
                                                             where (q.KYOKA_CD == kyoka.KYOKA_CD) &&
                                                             (q.KANTEN_CD == kanten.KANTEN_CD) &&
                                                             (q.HYOKA_CD == hantei2)
                                                             select q;
                                        SINDANBUN_KANTEN_MST sindanbunFiltered2 = filteredHantei.FirstOrDefault();
                                        if (sindanbunFiltered2 != null)
                                        {
                                            sindan = sindanbunFiltered2.SINDAN_COMMENT;
                                        }
                                    }

                                }


                            //保存済みの診断文があれば上書きする
                            var filteredHantei3 = from q in sindankantenBunData
                                        where (q.JIDO_CD == jido.JIDO_CD) &&
                                        (q.KYOKA_CD == kyoka.KYOKA_CD) &&
                                        (q.KANTEN_CD == kanten.KANTEN_CD)
                                        select q;

                            // A saved comment for this child, subject and viewpoint replaces the
                            // master text, even when the child had no rate. The saved list is
                            // already limited to the selected class and term.
                            SINDANBUN_KANTEN_DAT sindanbunFiltered3 = filteredHantei3.FirstOrDefault();
                            if (sindanbunFiltered3 != null)
                            {
                                //更新があれば、最新の内容に置き換える
                                sindan = sindanbunFiltered3.SINDAN_COMMENT;
                            }


                            //レーダーチャート用のクラス平均到達度を設定
                            if (classTotatudo != null)
                            {
                                // The class rate feeds only the radar chart's average line; a
                                // missing or null rate leaves that value at 0.
                                int? totatu = classTotatudo.TotatudoList[kanten.KANTEN_CD];
                                if (totatu != null)
                                {
                                    totatudoRaderAvg = totatu.Value;
                                }
                            }


                            //複数言語で言語と伝統文化を数値を持たない設定へ変更していたら
                            //各設定項目をクリアする
                            if(kanten.BUNKATU == BunkatuCd.KnowledgeAndSkillTotal && setting.DispKantenBunkatu == KANTEN_BUNKATU.BUNKATU && setting.GengoKanten == 2)
                            {
                                // For the knowledge-and-skill total viewpoint, with splitting on
                                // and GengoKanten equal to 2, the comment, letter, rate and chart
                                // value are blanked. The class average set above is kept.
                                sindan = null;
                                hantei = null;
                                totatudo= null;
                                totatudoRader = 0;
                            }

                            //---------------
                            roundKanten.KANTEN_CD = kanten.KANTEN_CD;
                            roundKanten.KANTEN_NAME = kanten.KANTEN_SMALL_NAME;
                            // TOUTATU_MAX fixes the chart scale at 100 for every viewpoint.
                            roundKanten.TOUTATU_MAX = 100;
                            // When DispClassAvg is not YES, the average is sent as 0 and the flag
                            // passed to GetChartImage below is false.
                            roundKanten.TOUTATU_AVG = (setting.DispClassAvg == BOOL_YES_NO.YES) ? totatudoRaderAvg : 0;      //クラス平均点を表示するかどうか
                            roundKanten.TOUTATU = totatudoRader;
                            //---------------
                            kantenData2.Add(roundKanten);
                            //---------------


                            droppedOne.SetPropertyValue("KANTEN_NAME_" + strCnt, kanten.KANTEN_NAME);
                            // The numbered property names match the column names created by
                            // AddDataColumnLeft, so each value lands in its grid cell.
                            droppedOne.SetPropertyValue("HYOKA_" + strCnt, hantei);
                            droppedOne.SetPropertyValue("TOTATU_" + strCnt, totatudo);
                            droppedOne.SetPropertyValue("SINDAN_" + strCnt, sindan);
                            // ORG_SINDAN_n starts equal to SINDAN_n. The save methods write a
                            // viewpoint only when the two later differ.
                            droppedOne.SetPropertyValue("ORG_SINDAN_" + strCnt, sindan);

                            cnt++;
                            
                        }


                        // In splitting mode the flag stays true. In NORMAL mode it is true only if
                        // KantenIdHelper finds a split viewpoint for setting.KyokaCd, which is the
                        // selected subject, not the subject of this loop pass.
                        bool isGengoBunkatu = true;
                        if (setting.DispKantenBunkatu == KANTEN_BUNKATU.NORMAL)
                        {
                            isGengoBunkatu = KantenIdHelper.IsKnowledgeAndSkillBunkatu(setting.KyokaCd, kantenData)
                                          || KantenIdHelper.IsThinkingBunkatu(setting.KyokaCd, kantenData);

                        }

                        // One chart image is built per child and subject row, from the viewpoint
                        // points collected above.
                        droppedOne.RADER_IMAGE = chartinterface.GetChartImage(kantenData2, isGrid, isGengoBunkatu, (setting.DispClassAvg == BOOL_YES_NO.YES));
                        droppedData.Add(droppedOne);

                    }



                }

            }
            catch (Exception e)
            {
                // The error is logged and then rethrown as ApplicationException, with the original
                // exception as its inner exception.
                LoggerWrap.Error(e.Message, e.StackTrace);
                throw new ApplicationException("教科ごとの観点データ情報の取得処理に失敗しました。", e);
            }

            return droppedData;
        }

        /// <summary>
        /// 診断文修正を保存します。
        /// </summary>
        /// <param name="dc">共通コネクション</param>
        /// <param name="gridData">グリッドデータ</param>
        /// <param name="kantenData">観点データリスト</param>
        /// <param name="setting">設定値</param>
        /// <returns>更新成否結果</returns>
        public bool SetKantenSindanbunData(ShukeiDataContext dc, List<BunsekiSindanKantenGridData> gridData, List<KantenData> kantenData, CurrentSettingValues setting)
        {
            // The result starts true and an exception part way through sets it to false.
            bool isUpdated = true;

            try
            {

                // Prepares the table object once, before the loop, for the update-or-insert calls
                // made per changed comment.
                dc.SINDANBUN_KANTEN_DAT.SetPrepareOfUpdateOrInsertEachOfKyoka();


                //児童ごと
                foreach (BunsekiSindanKantenGridData filteredGrid in gridData.ToList())
                {
                    // The row's subject decides which viewpoints the row has.
                    var kyokaCd = filteredGrid.KYOKA_CD;

                    // Viewpoints are chosen by subject, HYOKA_TYPE 0 and the BUNKATU codes that
                    // KantenIdHelper accepts for the current settings, with no ORDERNO sort. The
                    // nth viewpoint here is paired with SINDAN_n, so this order has to agree with
                    // the order used when the row was built.
                    var filteredKanten =
                           from q in kantenData
                           where q.KYOKA_CD == kyokaCd
                           where q.HYOKA_TYPE == 0                                                       //小テストは入れない=0:通常観点2:小テスト
                           where KantenIdHelper.IsUsedBunkatuCd(setting, q.BUNKATU)
                           select q;

                    int cntKanten = 1;

                    //教科ごとの観点
                    foreach (KantenData filteredTokuten in filteredKanten.ToList())
                    {
                        // For the second viewpoint these names are SINDAN_2 and ORG_SINDAN_2.
                        string SINDAN = string.Format("SINDAN_{0}", cntKanten.ToString());
                        string ORG_SINDAN = string.Format("ORG_SINDAN_{0}", cntKanten.ToString());

                        // The edited comment as text, or null when the cell holds no value.
                        string hantei = (filteredGrid.GetPropertyValue(SINDAN) != null) ? filteredGrid.GetPropertyValue(SINDAN).ToString() : null;

                        //修正があった場合テーブルへ保存
                        if (filteredGrid.GetPropertyValue(SINDAN) != filteredGrid.GetPropertyValue(ORG_SINDAN))
                        {
                            // The record key is class, child, term, subject and viewpoint. The
                            // child code comes from setting.JidoCd, not from the row.
                            var data = new SINDANBUN_KANTEN_DAT();
                            data.CLASS_CD = setting.ClassCd;
                            data.JIDO_CD = setting.JidoCd;
                            data.GAKKI_CD = setting.GakkiCd;
                            data.KYOKA_CD = kyokaCd;
                            data.KANTEN_CD = filteredTokuten.KANTEN_CD;
                            data.SINDAN_COMMENT = hantei;

                            // A failed write returns false at once. Rows and viewpoints not yet
                            // reached are not written, and earlier writes are not undone here.
                            if (!dc.SINDANBUN_KANTEN_DAT.ExecuteParametrerOfUpdateOrInsert(data))
                            {
                                return false;
                            }

                        }
                        cntKanten++;
                        
                    }


                }

            }
            catch (Exception e)
            {
                // The exception is logged as a warning and not rethrown, so callers see only the
                // false result.
                LoggerWrap.Warning(e.Message, e.StackTrace);
                isUpdated = false;
            }

            return isUpdated;
        }


        //教科毎の保存処理
        public bool SetKantenSindanbunDataEachOfKyoka(ShukeiDataContext dc, List<BunsekiSindanKantenGridData> gridData, List<KantenData> kantenData, CurrentSettingValues setting)
        {
            // This method starts from false and is set to true only after every change is
            // saved.
            bool isUpdated = false;

            try
            {

                // Same preparation and loop as SetKantenSindanbunData. The only differences are
                // how null comments are handled and when the result becomes true.
                dc.SINDANBUN_KANTEN_DAT.SetPrepareOfUpdateOrInsertEachOfKyoka();


                //児童ごと
                foreach (BunsekiSindanKantenGridData filteredGrid in gridData.ToList())
                {
                    var kyokaCd = filteredGrid.KYOKA_CD;

                    var filteredKanten =
                           from q in kantenData
                           where q.KYOKA_CD == kyokaCd
                           where q.HYOKA_TYPE == 0                                                       //小テストは入れない=0:通常観点2:小テスト
                           where KantenIdHelper.IsUsedBunkatuCd(setting, q.BUNKATU)
                           select q;

                    int cntKanten = 1;

                    //教科ごとの観点
                    foreach (KantenData filteredTokuten in filteredKanten.ToList())
                    {
                        string SINDAN = string.Format("SINDAN_{0}", cntKanten.ToString());
                        string ORG_SINDAN = string.Format("ORG_SINDAN_{0}", cntKanten.ToString());

                        string hantei = (filteredGrid.GetPropertyValue(SINDAN) != null) ? filteredGrid.GetPropertyValue(SINDAN).ToString() : null;

                        //ＮＵＬＬになった場合ブランクにしてアップデートしてみる
                        //修正があった場合テーブルへ保存
                        if (filteredGrid.GetPropertyValue(SINDAN) != filteredGrid.GetPropertyValue(ORG_SINDAN))
                        {
                            // A cleared comment is written as an empty string instead of null, so
                            // the record still stores a value for this viewpoint.
                            if (hantei==null)
                            {
                                hantei = string.Empty;
                            }
                            var data = new SINDANBUN_KANTEN_DAT();
                            data.CLASS_CD = setting.ClassCd;
                            data.JIDO_CD = setting.JidoCd;
                            data.GAKKI_CD = setting.GakkiCd;
                            data.KYOKA_CD = kyokaCd;
                            data.KANTEN_CD = filteredTokuten.KANTEN_CD;
                            data.SINDAN_COMMENT = hantei;

                            // A failed write returns false before isUpdated is set; an exception
                            // also leaves it false.
                            if (!dc.SINDANBUN_KANTEN_DAT.ExecuteParametrerOfUpdateOrInsert(data))
                            {
                                return false;
                            }

                        }
                        cntKanten++;
                        
                    }


                }


                
                // This point is reached only when every changed comment was written, or when
                // nothing needed writing.
                isUpdated = true;
            }
            catch (Exception e)
            {
                // The exception is logged as a warning and swallowed, and false is returned.
                LoggerWrap.Warning(e.Message, e.StackTrace);
            }

            return isUpdated;
        }



        /// <summary>
        /// 基準値及びDBを含む存在している診断文・観点情報を削除します。（UC用処　国語）
        /// </summary>
        /// <param name="dc">共通コネクション</param>
        /// <param name="setting">設定値</param>
        /// <returns>削除成否結果</returns>
        public bool InitKantenShindanbunData(ShukeiDataContext dc, CurrentSettingValues setting)
        {
            // Stays false if the delete throws; otherwise it takes whatever the delete call
            // reports.
            bool isDeleted = false;

            try
            {
                // Deletes the saved comments for the selected class, child and term across all
                // subjects. GetSindanKantenData then falls back to the master texts for them.
                isDeleted = dc.SINDANBUN_KANTEN_DAT.DeleteByClassCdAndJidoCdAndGakkiCd(setting.ClassCd, setting.JidoCd, setting.GakkiCd);
            }
            catch (Exception e)
            {
                LoggerWrap.Warning(e.Message, e.StackTrace);
            }

            return isDeleted;
        }

        /// <summary>
        /// 基準値及びDBを含む存在している診断文・観点情報を削除します。（UC用処　算数以降）
        /// </summary>
        /// <param name="dc">共通コネクション</param>
        /// <param name="setting">設定値</param>
        /// <returns>削除成否結果</returns>
        public bool InitKantenShindanbunDataEachOfKyoka(ShukeiDataContext dc, CurrentSettingValues setting)
        {
            // Stays false if the delete throws; otherwise it takes whatever the delete call
            // reports.
            bool isDeleted = false;

            try
            {
                // Same as InitKantenShindanbunData, but limited to setting.KyokaCd, so saved
                // comments for other subjects stay in place.
                isDeleted = dc.SINDANBUN_KANTEN_DAT.DeleteByClassCdAndJidoCdAndGakkiCdAndKyokaCd(setting.ClassCd, setting.JidoCd, setting.GakkiCd, setting.KyokaCd);
            }
            catch (Exception e)
            {
                LoggerWrap.Warning(e.Message, e.StackTrace);
            }

            return isDeleted;
        }
        #endregion

    }
}
