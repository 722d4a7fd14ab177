/*
 * Builds the grid layouts and data for a screen that assigns points to questions, each tied to a
 * viewpoint, within a test unit, and saves the result. SetScaleOfGrid must run first, because both
 * column builders read the gridScaleData sizes it fills. Question rows come from a stored
 * comma-separated string of "viewpoint:points" pairs, read from a cache list or through the data
 * context. They are joined with viewpoint names and turned into grid rows, and SetSyosetumonData
 * writes the same format back. The private _GetKnatenDataByTestTangen filters and orders the
 * viewpoint list, and both left-grid builders use that list to produce one row per viewpoint with
 * summed question points and the unit's allotted points. Read paths log failures and rethrow them
 * as ApplicationException, while the save path returns false.
 */
using System;
using System.Collections.Generic;
using System.Linq;

using zaltaZo.Common.Utils;
using zaltaZo.Common.Misc;
using zaltaZo.Data.Entities;
using zaltaZo.Data.Enums;
using zaltaZo.Data.Constants;
using zaltaZo.Settei.Logics;
using jalleNo.Common.Logics;
using System.Drawing;
using System.Windows.Forms;
using zaltaZo.Data.Models;


namespace jalleNo.Settei.Logics
{
    /// <summary>
    /// 設問得点設定画面・ロジックレイヤクラス
    /// </summary>
    public class SetteiSyosetumonLogic : BaseLogic, ISetteiSyosetumonLogic
    {
        /// <summary>
        /// グリッド表示情報
        /// </summary>
        /// <param name="setting"></param>
        public override void SetScaleOfGrid(CurrentSettingValues setting)
        {
            // Replaces gridScaleData on every call. Large-font mode picks the first value of each
            // pair: for example, DEFAULT_WIDTH becomes 52 instead of 35, and score cells use 16pt
            // instead of 11pt. Every size read by AddDataColumnLeft and AddDataColumnRight is set
            // here.
            gridScaleData = new GridScaleData();
            // DUMMY_WIDTH of 1 is used only as the preferred label width of the spanning header
            // cells in row 0 of both grids.
            gridScaleData.DUMMY_WIDTH = 1;
            gridScaleData.SYUSSEKIBANGO_WIDTH = (setting.AppRecodeData.IsLargeFontMode) ? 45 : 30;
            gridScaleData.JIDO_NAME_WIDTH = (setting.AppRecodeData.IsLargeFontMode) ? 180 : 120;
            gridScaleData.DEFAULT_WIDTH = (setting.AppRecodeData.IsLargeFontMode) ? 52 : 35;
            gridScaleData.DEFAULT_HEIGHT = (setting.AppRecodeData.IsLargeFontMode) ? 35 : 30;
            gridScaleData.FONT_SIZE_JIDO_NAME = (setting.AppRecodeData.IsLargeFontMode) ? 14 : 9;
            gridScaleData.FONT_SIZE_SYUKKETU_BANGO = (setting.AppRecodeData.IsLargeFontMode) ? 14 : 9;
            gridScaleData.FONT_SIZE_CAPTION = (setting.AppRecodeData.IsLargeFontMode) ? 14 : 9;
            gridScaleData.FONT_SIZE_SCORE = (setting.AppRecodeData.IsLargeFontMode) ? 16 : 11;
        }
        /// <summary>
        /// 入力領域グリッド左部(固定列)情報の設定
        /// </summary>
        /// <returns></returns>
        public List<AddGridColumnSetting> AddDataColumnLeft()
        {
            // OriginXY is used as {column, row} and SpanXY as {columns, rows}. Row 0 holds one
            // header spanning three columns, and row 1 holds the three visible columns at
            // positions 0, 1 and 2 beneath it.
            List<AddGridColumnSetting> columnSettingList = new List<AddGridColumnSetting>();

            // countWidth is the column position in row 1. It stays 0 for both the header and
            // KANTEN_NAME, so both start at column 0, and it is incremented before each later
            // visible column.
            int countWidth = 0;
            // This LabelOnly header has SpanXY {3,1}, so it sits over KANTEN_NAME, HAITEN and
            // TANGEN_HAITEN, which occupy columns 0 to 2 of row 1.
            columnSettingList.Add(new AddGridColumnSetting
            {
                ColumnName = "HEAD_KANTEN_HAITEN",
                HeaderCaption = "観点別配点",
                OriginXY = new int[] { countWidth, 0 },
                SpanXY = new int[] { 3, 1 },
                PreferredLabelSizeWH = new Size(gridScaleData.DUMMY_WIDTH, gridScaleData.DEFAULT_HEIGHT),
                LabelPosition = InfragisticsLabelPosition.LabelOnly,
                HeaderTextHAlign = InfragisticsHAlign.Center,
                TextHAlign = InfragisticsHAlign.Center,
                HeaderBackColor = Color.LightCyan,
                BackColor = Color.LightYellow,
                IsReadOnly = true,
                HeaderFontSize = gridScaleData.FONT_SIZE_CAPTION,
            });

            // Width is 2.5 times DEFAULT_WIDTH, truncated to int: 87 in normal mode (35 × 2.5 =
            // 87.5) and 130 in large-font mode. The column is read-only.
            columnSettingList.Add(new AddGridColumnSetting
            {
                ColumnName = "KANTEN_NAME",
                HeaderCaption = "観点",
                OriginXY = new int[] { countWidth, 1 },
                SpanXY = new int[] { 1, 1 },
                PreferredLabelSizeWH = new Size((int)(gridScaleData.DEFAULT_WIDTH * 2.5), gridScaleData.DEFAULT_HEIGHT),
                LabelPosition = InfragisticsLabelPosition.Default,
                HeaderTextHAlign = InfragisticsHAlign.Center,
                TextHAlign = InfragisticsHAlign.Center,
                HeaderBackColor = Color.LightCyan,
                BackColor = Color.LightYellow,
                IsReadOnly = true,
                HeaderFontSize = gridScaleData.FONT_SIZE_CAPTION,
                CellFontSize = gridScaleData.FONT_SIZE_CAPTION
            });

            countWidth++;
            // This HAITEN receives the summed question points per viewpoint from
            // GetKantenHaitenData or CreateHaitenSumForGridData and is read-only. The right grid
            // has its own editable HAITEN column. A fixed-width font with right alignment lines
            // the numbers up.
            columnSettingList.Add(new AddGridColumnSetting
            {
                ColumnName = "HAITEN",
                HeaderCaption = "小問配点",
                OriginXY = new int[] { countWidth, 1 },
                SpanXY = new int[] { 1, 1 },
                PreferredLabelSizeWH = new Size(gridScaleData.DEFAULT_WIDTH * 2, gridScaleData.DEFAULT_HEIGHT),
                PreferredCellSizeWH = new Size(gridScaleData.DEFAULT_WIDTH * 2, gridScaleData.DEFAULT_HEIGHT),
                LabelPosition = InfragisticsLabelPosition.Default,
                HeaderTextHAlign = InfragisticsHAlign.Center,
                TextHAlign = InfragisticsHAlign.Right,
                CellFontName = "ＭＳ ゴシック",
                IsReadOnly = true,
                CellFontSize = gridScaleData.FONT_SIZE_SCORE
            });

            countWidth++;
            // TANGEN_HAITEN receives the viewpoint's slot from the unit's HaitenList, shown beside
            // the summed HAITEN.
            columnSettingList.Add(new AddGridColumnSetting
            {
                ColumnName = "TANGEN_HAITEN",
                HeaderCaption = "単元配点",
                OriginXY = new int[] { countWidth, 1 },
                SpanXY = new int[] { 1, 1 },
                PreferredLabelSizeWH = new Size(gridScaleData.DEFAULT_WIDTH * 2, gridScaleData.DEFAULT_HEIGHT),
                PreferredCellSizeWH = new Size(gridScaleData.DEFAULT_WIDTH * 2, gridScaleData.DEFAULT_HEIGHT),
                LabelPosition = InfragisticsLabelPosition.Default,
                HeaderTextHAlign = InfragisticsHAlign.Center,
                TextHAlign = InfragisticsHAlign.Right,
                CellFontName = "ＭＳ ゴシック",
                IsReadOnly = true,
                CellFontSize = gridScaleData.FONT_SIZE_SCORE
            });

            //内部で連携するのみの列
            columnSettingList.Add(new AddGridColumnSetting { ColumnName = "KANTEN_CD", HeaderCaption = string.Empty, InnerFlg = true });
            // Like KANTEN_CD just above, these entries carry only a name, an empty caption and
            // InnerFlg, with no origin, span or size. KANTEN_CD and CLASS_CD also appear in the
            // right grid's list.
            columnSettingList.Add(new AddGridColumnSetting { ColumnName = "CLASS_CD", HeaderCaption = string.Empty, InnerFlg = true });
            columnSettingList.Add(new AddGridColumnSetting { ColumnName = "JIDO_CD", HeaderCaption = string.Empty, InnerFlg = true });
            columnSettingList.Add(new AddGridColumnSetting { ColumnName = "JIDO_NAME_KANA", HeaderCaption = string.Empty, InnerFlg = true });
            columnSettingList.Add(new AddGridColumnSetting { ColumnName = "SEIBETU", HeaderCaption = string.Empty, InnerFlg = true });
            columnSettingList.Add(new AddGridColumnSetting { ColumnName = "TENSYUTU", HeaderCaption = string.Empty, InnerFlg = true });
            columnSettingList.Add(new AddGridColumnSetting { ColumnName = "TOKUTEN_GOKEI", HeaderCaption = string.Empty, InnerFlg = true });
            columnSettingList.Add(new AddGridColumnSetting { ColumnName = "SENTAKU_FLG", HeaderCaption = string.Empty, InnerFlg = true });

            return columnSettingList;
        }
        /// <summary>
        /// 入力領域グリッド右部(右スクロール列)情報の設定
        /// </summary>
        /// <returns></returns>
        public List<AddGridColumnSetting> AddDataColumnRight()
        {
            // In the right grid, row 0 holds HEAD_TANGEN_NAME spanning eight columns. Row 1 places
            // ORDERNO through HAITEN at columns 1 to 7, and TabIndex 1 to 7 follows the same
            // left-to-right order.
            List<AddGridColumnSetting> columnSettingList = new List<AddGridColumnSetting>();

            // countWidth starts at 0 for the header and is incremented before every row-1 column,
            // so the first row-1 column sits at position 1, not 0.
            int countWidth = 0;
            // Caption is empty in this layout. It is a LabelOnly header whose span of eight starts
            // at column 0.
            columnSettingList.Add(new AddGridColumnSetting
            {
                ColumnName = "HEAD_TANGEN_NAME",
                HeaderCaption = string.Empty,
                OriginXY = new int[] { countWidth, 0 },
                SpanXY = new int[] { 8, 1 },
                PreferredLabelSizeWH = new Size(gridScaleData.DUMMY_WIDTH, gridScaleData.DEFAULT_HEIGHT),
                LabelPosition = InfragisticsLabelPosition.LabelOnly,
                HeaderTextHAlign = InfragisticsHAlign.Left,
                HeaderBackColor = Color.LightCyan,
                IsReadOnly = true,
                HeaderFontSize = gridScaleData.FONT_SIZE_CAPTION
            });

            countWidth++;
            // ORDERNO is read-only and shows the position number the parser assigns (1, 2, 3, …)
            // from the stored string. Its cell uses the FONT_SIZE_SYUKKETU_BANGO size.
            columnSettingList.Add(new AddGridColumnSetting
            {
                ColumnName = "ORDERNO",
                HeaderCaption = "順番",
                OriginXY = new int[] { countWidth, 1 },
                SpanXY = new int[] { 1, 1 },
                PreferredLabelSizeWH = new Size(gridScaleData.DEFAULT_WIDTH, gridScaleData.DEFAULT_HEIGHT),
                PreferredCellSizeWH = new Size(gridScaleData.DEFAULT_WIDTH * 1, gridScaleData.DEFAULT_HEIGHT),
                LabelPosition = InfragisticsLabelPosition.Default,
                HeaderTextHAlign = InfragisticsHAlign.Center,
                TextHAlign = InfragisticsHAlign.Right,
                BackColor = Color.LightYellow,
                TabIndex = 1,
                IsReadOnly = true,
                HeaderFontSize = gridScaleData.FONT_SIZE_CAPTION,
                CellFontSize = gridScaleData.FONT_SIZE_SYUKKETU_BANGO
            });

            countWidth++;
            // This column is bound by name to KANTEN_CD while its caption reads 観点名, and it is one
            // of the two value-list columns with URA_OMOTE. It is not read-only. Its width is 3 ×
            // DEFAULT_WIDTH, which is 105 or 156.
            columnSettingList.Add(new AddGridColumnSetting
            {
                ColumnName = "KANTEN_CD",
                HeaderCaption = "観点名",
                OriginXY = new int[] { countWidth, 1 },
                SpanXY = new int[] { 1, 1 },
                PreferredLabelSizeWH = new Size((int)(gridScaleData.DEFAULT_WIDTH * 3.0), gridScaleData.DEFAULT_HEIGHT),
                PreferredCellSizeWH = new Size((int)(gridScaleData.DEFAULT_WIDTH * 3.0), gridScaleData.DEFAULT_HEIGHT),
                IsValueList = true,
                LabelPosition = InfragisticsLabelPosition.Default,
                HeaderTextHAlign = InfragisticsHAlign.Center,
                TextHAlign = InfragisticsHAlign.Center,
                BackColor = Color.LightYellow,
                TabIndex = 2,
                HeaderFontSize = gridScaleData.FONT_SIZE_CAPTION,
                CellFontSize = gridScaleData.FONT_SIZE_CAPTION
            });

            countWidth++;
            // URA_OMOTE, DAISETUMON, TYUSETUMON and SYOSETUMON set InnerFlg yet also have a
            // caption, position, size and TabIndex, unlike the trailing name-only entries.
            // URA_OMOTE gets its value from (int)IS_URA in CreateSyosetumonForGridData.
            columnSettingList.Add(new AddGridColumnSetting
            {
                InnerFlg = true,
                ColumnName = "URA_OMOTE",
                HeaderCaption = "表うら",
                OriginXY = new int[] { countWidth, 1 },
                SpanXY = new int[] { 1, 1 },
                PreferredLabelSizeWH = new Size(gridScaleData.DEFAULT_WIDTH, gridScaleData.DEFAULT_HEIGHT),
                PreferredCellSizeWH = new Size(gridScaleData.DEFAULT_WIDTH * 1, gridScaleData.DEFAULT_HEIGHT),
                IsValueList = true,
                LabelPosition = InfragisticsLabelPosition.Default,
                HeaderTextHAlign = InfragisticsHAlign.Center,
                TextHAlign = InfragisticsHAlign.Center,
                TabIndex = 3,
                HeaderFontSize = gridScaleData.FONT_SIZE_CAPTION,
                CellFontSize = gridScaleData.FONT_SIZE_CAPTION
            });

            countWidth++;
            // DAISETUMON, TYUSETUMON and SYOSETUMON turn the IME off and use the score font. None
            // of the three, nor URA_OMOTE, is part of the string SetSyosetumonData saves, which
            // holds only viewpoint code and points per row.
            columnSettingList.Add(new AddGridColumnSetting
            {
                InnerFlg = true,
                ColumnName = "DAISETUMON",
                HeaderCaption = "大問",
                OriginXY = new int[] { countWidth, 1 },
                SpanXY = new int[] { 1, 1 },
                PreferredLabelSizeWH = new Size(gridScaleData.DEFAULT_WIDTH, gridScaleData.DEFAULT_HEIGHT),
                PreferredCellSizeWH = new Size(gridScaleData.DEFAULT_WIDTH * 1, gridScaleData.DEFAULT_HEIGHT),
                LabelPosition = InfragisticsLabelPosition.Default,
                HeaderTextHAlign = InfragisticsHAlign.Center,
                TextHAlign = InfragisticsHAlign.Center,
                ImeMode = ImeMode.Off,
                TabIndex = 4,
                HeaderFontSize = gridScaleData.FONT_SIZE_CAPTION,
                CellFontSize = gridScaleData.FONT_SIZE_SCORE
            });

            countWidth++;
            // Same shape as DAISETUMON, one column to the right; TabIndex 5 keeps tab order
            // running left to right.
            columnSettingList.Add(new AddGridColumnSetting
            {
                InnerFlg = true,
                ColumnName = "TYUSETUMON",
                HeaderCaption = "中問",
                OriginXY = new int[] { countWidth, 1 },
                SpanXY = new int[] { 1, 1 },
                PreferredLabelSizeWH = new Size(gridScaleData.DEFAULT_WIDTH, gridScaleData.DEFAULT_HEIGHT),
                PreferredCellSizeWH = new Size(gridScaleData.DEFAULT_WIDTH * 1, gridScaleData.DEFAULT_HEIGHT),
                LabelPosition = InfragisticsLabelPosition.Default,
                HeaderTextHAlign = InfragisticsHAlign.Center,
                TextHAlign = InfragisticsHAlign.Center,
                ImeMode = ImeMode.Off,
                TabIndex = 5,
                HeaderFontSize = gridScaleData.FONT_SIZE_CAPTION,
                CellFontSize = gridScaleData.FONT_SIZE_SCORE
            });

            countWidth++;
            columnSettingList.Add(new AddGridColumnSetting
            {
                InnerFlg = true,
                ColumnName = "SYOSETUMON",
                HeaderCaption = "小問",
                OriginXY = new int[] { countWidth, 1 },
                SpanXY = new int[] { 1, 1 },
                PreferredLabelSizeWH = new Size(gridScaleData.DEFAULT_WIDTH, gridScaleData.DEFAULT_HEIGHT),
                PreferredCellSizeWH = new Size(gridScaleData.DEFAULT_WIDTH * 1, gridScaleData.DEFAULT_HEIGHT),
                LabelPosition = InfragisticsLabelPosition.Default,
                HeaderTextHAlign = InfragisticsHAlign.Center,
                TextHAlign = InfragisticsHAlign.Center,
                ImeMode = ImeMode.Off,
                TabIndex = 6,
                HeaderFontSize = gridScaleData.FONT_SIZE_CAPTION,
                CellFontSize = gridScaleData.FONT_SIZE_SCORE
            });

            countWidth++;
            // This HAITEN is editable. Its width is 1.5 × DEFAULT_WIDTH, truncated: 52 in normal
            // mode (52.5) and 78 in large-font mode. These are the values SetSyosetumonData stores
            // and CreateHaitenSumForGridData sums per viewpoint.
            columnSettingList.Add(new AddGridColumnSetting
            {
                ColumnName = "HAITEN",
                HeaderCaption = "配点",
                OriginXY = new int[] { countWidth, 1 },
                SpanXY = new int[] { 1, 1 },
                PreferredLabelSizeWH = new Size((int)(gridScaleData.DEFAULT_WIDTH * 1.5), gridScaleData.DEFAULT_HEIGHT),
                PreferredCellSizeWH = new Size((int)(gridScaleData.DEFAULT_WIDTH * 1.5), gridScaleData.DEFAULT_HEIGHT),
                LabelPosition = InfragisticsLabelPosition.Default,
                HeaderTextHAlign = InfragisticsHAlign.Center,
                TextHAlign = InfragisticsHAlign.Right,
                CellFontName = "ＭＳ ゴシック",
                TabIndex = 7,
                HeaderFontSize = gridScaleData.FONT_SIZE_CAPTION,
                CellFontSize = gridScaleData.FONT_SIZE_SCORE
            });

            //内部で連携するのみの列
            columnSettingList.Add(new AddGridColumnSetting { ColumnName = "NENDO", HeaderCaption = string.Empty, InnerFlg = true });
            // NENDO, CLASS_CD, KYOKA_CD and TANGEN_CD match the fields that
            // CreateSyosetumonForGridData fills from the current setting on each grid row.
            columnSettingList.Add(new AddGridColumnSetting { ColumnName = "CLASS_CD", HeaderCaption = string.Empty, InnerFlg = true });
            columnSettingList.Add(new AddGridColumnSetting { ColumnName = "KYOKA_CD", HeaderCaption = string.Empty, InnerFlg = true });
            columnSettingList.Add(new AddGridColumnSetting { ColumnName = "TANGEN_CD", HeaderCaption = string.Empty, InnerFlg = true });
            columnSettingList.Add(new AddGridColumnSetting { ColumnName = "JIDO_CD", HeaderCaption = string.Empty, InnerFlg = true });
            // JIDO_CD and SYUSSEKI_BANGO match none of the fields this file sets on
            // SetteiSyosetumonGridData.
            columnSettingList.Add(new AddGridColumnSetting { ColumnName = "SYUSSEKI_BANGO", HeaderCaption = string.Empty, InnerFlg = true });

            return columnSettingList;
        }
        /// <summary>
        /// ■単元データの取得
        /// </summary>
        /// <param name="tangenData"></param>
        /// <param name="setting"></param>
        /// <returns></returns>
        public TangenData GetTangenOneData(List<TangenData> tangenData, CurrentSettingValues setting)
        {
            // obj is a fresh TangenData filled field by field from the match, so the caller gets a
            // different object from the list element. HaitenList is assigned from the match as it
            // is.
            var obj = new TangenData();
            try
            {
                // The match uses TANGEN_CD alone. The first element equal to setting.TangenCd wins
                // even if several share it, and no other setting field is compared.
                var getdData = tangenData.FirstOrDefault(q => q.TANGEN_CD == setting.TangenCd);

                if (getdData != null)
                {
                    obj.NENDO = getdData.NENDO;
                    obj.CLASS_CD = getdData.CLASS_CD;
                    obj.TANGEN_CD = getdData.TANGEN_CD;
                    obj.TANGEN_JYUNKYO_CD = getdData.TANGEN_JYUNKYO_CD;
                    obj.TANGEN_NAME = getdData.TANGEN_NAME;
                    obj.GAKUNEN_CD = getdData.GAKUNEN_CD;
                    obj.GAKKI_CD = getdData.GAKKI_CD;
                    obj.KYOKA_CD = getdData.KYOKA_CD;
                    obj.JYUNKYO_CD = getdData.JYUNKYO_CD;
                    obj.HAKKO_CD = getdData.HAKKO_CD;
                    obj.TEST_TYPE_CD = getdData.TEST_TYPE_CD;
                    obj.TEST_OTHER_CD = getdData.TEST_OTHER_CD;
                    // KAISU is filled from the source's ORDERNO, not from a KAISU field, so KAISU
                    // and ORDERNO of the result hold the same value.
                    obj.KAISU = getdData.ORDERNO;
                    obj.HaitenList = getdData.HaitenList;
                    obj.HAITEN_GOKEI = getdData.HAITEN_GOKEI;
                    obj.KANTEN_BUNKATU = getdData.KANTEN_BUNKATU;
                    obj.JISAKU = getdData.JISAKU;
                    obj.IS_SYUKEI = getdData.IS_SYUKEI;
                    obj.OMOMI = getdData.OMOMI;
                    obj.ORDERNO = getdData.ORDERNO;
                    obj.KANTEN_ORDER = getdData.KANTEN_ORDER;
                }
                else
                {
                    // When no unit matches, the method returns null rather than an empty
                    // TangenData. GetKantenHaitenData, CreateHaitenSumForGridData and
                    // _GetKnatenDataByTestTangen each return an empty list for a null unit.
                    return null;
                }
            }
            catch (Exception e)
            {
                LoggerWrap.Error(e.Message, e.StackTrace);
                // Any exception, including one from a null list or setting, is logged and rethrown
                // wrapped, so the original stays reachable as InnerException.
                throw new ApplicationException("単元データの取得に失敗しました。", e);
            }

            return obj;
        }
        /// <summary>
        /// ■単元別設問情報リストの作成
        /// </summary>
        /// <param name="dataCache">データキャッシュ</param>
        /// <param name="kantenData">観点情報</param>
        /// <param name="setting">現在設定データ</param>
        /// <returns></returns>
        public List<TangenSetumonData> GetSetumonDataByTangen(List<TangenSetumonData> dataCache, List<KantenData> kantenData, CurrentSettingValues setting)
        {
            var setumonlist = new List<TangenSetumonData>();
            try
            {
                // The cache lookup needs ClassCd, KyokaCd and TangenCd all to match and uses the
                // first match. If none matches, or SYOSETUMON_DATA is null, tempdata stays empty
                // and the method returns an empty list.
                var dictangen = dataCache.FirstOrDefault(q => q.CLASS_CD == setting.ClassCd &&
                                                     q.KYOKA_CD == setting.KyokaCd &&
                                                     q.TANGEN_CD == setting.TangenCd);

                var tempdata = new List<TangenSetumonData>();
                if (dictangen != null)
                {
                    if (dictangen.SYOSETUMON_DATA != null)
                    {
                        var order = 1;
                        // SYOSETUMON_DATA is parsed as comma-separated "viewpoint:points" pairs,
                        // the format SetSyosetumonData writes. For example, "2:5,1:10" gives
                        // (KANTEN_CD 2, HAITEN 5, ORDERNO 1) and (KANTEN_CD 1, HAITEN 10, ORDERNO
                        // 2). An empty string, a pair without ':' or a non-integer part makes
                        // int.Parse or temp[1] throw, and the catch wraps the error.
                        foreach (var v in dictangen.SYOSETUMON_DATA.Split(',').ToArray())
                        {
                            var obj = new TangenSetumonData();
                            var temp = v.Split(':');
                            // Only the setting's codes, KANTEN_CD, HAITEN and ORDERNO are set
                            // here. NENDO, the three question numbers and IS_URA keep the values a
                            // new TangenSetumonData starts with, and the copy below carries them
                            // on as such.
                            obj.TANGEN_CD = setting.TangenCd;
                            obj.CLASS_CD = setting.ClassCd;
                            obj.KYOKA_CD = setting.KyokaCd;
                            obj.KANTEN_CD = int.Parse(temp[0]);
                            obj.HAITEN = int.Parse(temp[1]);
                            obj.ORDERNO = order;
                            tempdata.Add(obj);
                            order++;
                        }
                    }
                }

                // ORDERNO is already ascending from the loop, so this sort keeps the parsed order.
                var sortData = tempdata.OrderBy(o => o.ORDERNO).ToList();

                // This is an inner join. An item whose KANTEN_CD has no viewpoint for the current
                // KyokaCd is dropped, and a code matched by two viewpoints yields two rows. Output
                // follows the order of sortData; the YOROKU_ORDERNO sort only orders several
                // matches for the same code.
                var joinKantenData = from setumon in sortData
                                     join kanten in kantenData.Where(q => q.KYOKA_CD == setting.KyokaCd)
                                                              .OrderBy(o => o.YOROKU_ORDERNO)
                                                              .ToList()
                                     on setumon.KANTEN_CD equals kanten.KANTEN_CD
                                     select new { setumon, kanten };

                foreach (var obj in joinKantenData.ToList())
                {
                    var setumondata = new TangenSetumonData();
                    setumondata.NENDO = obj.setumon.NENDO;
                    setumondata.TANGEN_CD = obj.setumon.TANGEN_CD;
                    setumondata.CLASS_CD = obj.setumon.CLASS_CD;
                    setumondata.KYOKA_CD = obj.setumon.KYOKA_CD;
                    setumondata.KANTEN_CD = obj.setumon.KANTEN_CD;
                    // KANTEN_NAME and KANTEN_SMALL_NAME are the only values taken from the
                    // viewpoint side; every other field comes from the parsed item.
                    setumondata.KANTEN_NAME = obj.kanten.KANTEN_NAME;
                    setumondata.KANTEN_SMALL_NAME = obj.kanten.KANTEN_SMALL_NAME;
                    setumondata.DAISETUMON = obj.setumon.DAISETUMON;
                    setumondata.TYUSETUMON = obj.setumon.TYUSETUMON;
                    setumondata.SYOSETUMON = obj.setumon.SYOSETUMON;
                    setumondata.HAITEN = obj.setumon.HAITEN;
                    setumondata.IS_URA = obj.setumon.IS_URA;
                    setumondata.ORDERNO = obj.setumon.ORDERNO;
                    setumonlist.Add(setumondata);
                }

            }
            catch (Exception e)
            {
                LoggerWrap.Error(e.Message, e.StackTrace);
                throw new ApplicationException("単元別設問データの取得処理に失敗しました。", e);
            }
            return setumonlist;
        }
        /// <summary>
        /// ■単元別設問情報リストの作成(データベースアクセス時)
        /// </summary>
        /// <param name="dc">データベース接続(ShukeiDataContext)</param>
        /// <param name="kantenData">観点情報</param>
        /// <param name="setting">現在設定データ</param>
        /// <returns></returns>
        public List<TangenSetumonData> GetSetumonDataByTangen(ShukeiDataContext dc, List<KantenData> kantenData, CurrentSettingValues setting)
        {
            var setumonlist = new List<TangenSetumonData>();
            try
            {
                // This overload reads the stored record through the data context instead of a
                // cache list. Everything after the lookup matches the cache overload, including
                // the empty result when no record or no data is found.
                var dictangen = dc.TANGEN_SYOSETUMON_DAT.FindFirstByClassCdAndKyokaCdAndTangenCd(setting.ClassCd,
                                                                                           setting.KyokaCd, setting.TangenCd);

                var tempdata = new List<TangenSetumonData>();
                if (dictangen != null)
                {
                    if (dictangen.SYOSETUMON_DATA != null)
                    {
                        var order = 1;
                        // Parsing and ORDERNO numbering are the same as in the cache overload.
                        // Malformed text throws, and the catch below wraps it as
                        // ApplicationException.
                        foreach (var v in dictangen.SYOSETUMON_DATA.Split(',').ToArray())
                        {
                            var obj = new TangenSetumonData();
                            var temp = v.Split(':');
                            obj.TANGEN_CD = setting.TangenCd;
                            obj.CLASS_CD = setting.ClassCd;
                            obj.KYOKA_CD = setting.KyokaCd;
                            obj.KANTEN_CD = int.Parse(temp[0]);
                            obj.HAITEN = int.Parse(temp[1]);
                            obj.ORDERNO = order;
                            tempdata.Add(obj);
                            order++;
                        }
                    }
                }

                var sortData = tempdata.OrderBy(o => o.ORDERNO).ToList();

                // The same inner join applies: items whose code has no viewpoint for the KyokaCd
                // are left out of the result.
                var joinKantenData = from setumon in sortData
                                     join kanten in kantenData.Where(q => q.KYOKA_CD == setting.KyokaCd)
                                                              .OrderBy(o => o.YOROKU_ORDERNO)
                                                              .ToList()
                                     on setumon.KANTEN_CD equals kanten.KANTEN_CD
                                     select new { setumon, kanten };

                foreach (var obj in joinKantenData.ToList())
                {
                    var setumondata = new TangenSetumonData();
                    setumondata.NENDO = obj.setumon.NENDO;
                    setumondata.TANGEN_CD = obj.setumon.TANGEN_CD;
                    setumondata.CLASS_CD = obj.setumon.CLASS_CD;
                    setumondata.KYOKA_CD = obj.setumon.KYOKA_CD;
                    setumondata.KANTEN_CD = obj.setumon.KANTEN_CD;
                    setumondata.KANTEN_NAME = obj.kanten.KANTEN_NAME;
                    setumondata.KANTEN_SMALL_NAME = obj.kanten.KANTEN_SMALL_NAME;
                    setumondata.DAISETUMON = obj.setumon.DAISETUMON;
                    setumondata.TYUSETUMON = obj.setumon.TYUSETUMON;
                    setumondata.SYOSETUMON = obj.setumon.SYOSETUMON;
                    setumondata.HAITEN = obj.setumon.HAITEN;
                    setumondata.IS_URA = obj.setumon.IS_URA;
                    setumondata.ORDERNO = obj.setumon.ORDERNO;
                    setumonlist.Add(setumondata);
                }

            }
            catch (Exception e)
            {
                LoggerWrap.Error(e.Message, e.StackTrace);
                throw new ApplicationException("単元別設問データの取得処理に失敗しました。", e);
            }
            return setumonlist;
        }
        /// <summary>
        /// ■対象テストで使用可能な観点リストの抽出
        /// </summary>
        /// <param name="tangenOneData"></param>
        /// <param name="kantenData"></param>
        /// <param name="setting"></param>
        /// <returns></returns>
        public List<KantenData> GetKnatenDataByTestTangen(TangenData tangenOneData, List<KantenData> kantenData, CurrentSettingValues setting)
        {
            // Public entry to the same filter-and-order step the two left-grid builders use. A
            // caller's viewpoint list therefore lines up with the rows those builders return.
            return _GetKnatenDataByTestTangen(tangenOneData, kantenData, setting);
        }
        /// <summary>
        /// ■観点別配点データとテンポラリグリッドデータの取得
        /// </summary>
        /// <param name="tangenSetumonData"></param>
        /// <param name="kantenData"></param>
        /// <param name="setting"></param>
        /// <returns></returns>
        public List<SetteiSyosetumonLeftGridData> GetKantenHaitenData(List<TangenSetumonData> tangenSetumonData,
            List<KantenData> kantenData, TangenData tangenOneData, CurrentSettingValues setting)
        {

            // Result is empty when tangenOneData is null. Otherwise it has one row per viewpoint
            // from _GetKnatenDataByTestTangen, including viewpoints with no questions.
            var ret = new List<SetteiSyosetumonLeftGridData>();
            try
            {
                if (tangenOneData != null)
                {
                    // テスト単元の配点設定で使用中の観点のリストのみ取得
                    var dataKantenSort = _GetKnatenDataByTestTangen(tangenOneData, kantenData, setting);

                    // Groups by code, name and short name and sums HAITEN. The query is deferred,
                    // so the loop below and each FirstOrDefault run it again. For example, items
                    // (1,3), (2,4) and (1,5) give group 1 → 8 and group 2 → 4, in order of first
                    // appearance.
                    var groupTangenSetumon = from p in tangenSetumonData
                                             group p by new { p.KANTEN_CD, p.KANTEN_NAME, p.KANTEN_SMALL_NAME }
                                                 into g
                                                 select new
                                                 {
                                                     g.Key.KANTEN_CD,
                                                     g.Key.KANTEN_NAME,
                                                     g.Key.KANTEN_SMALL_NAME,
                                                     KANTEN_HAITEN = g.Sum(p => p.HAITEN)
                                                 };

                    foreach (var kanten in groupTangenSetumon)
                    {
                        // OrderBy on a bool puts false before true and is stable, so each pass
                        // moves the current group's viewpoint to the end. For example, with
                        // viewpoints [1,2,3] and groups ordered 3 then 1, the pass for 3 gives
                        // [1,2,3] and the pass for 1 gives [2,3,1]. Viewpoints without questions
                        // end up first.
                        dataKantenSort = dataKantenSort.OrderBy(x => x.KANTEN_CD == kanten.KANTEN_CD).ToList();
                    }


                    foreach (var kanten in dataKantenSort.ToList())
                    {
                        var obj = new SetteiSyosetumonLeftGridData();

                        // Lookup by code takes the first group with that code. A viewpoint with no
                        // questions leaves HAITEN and KANTEN_CD at their defaults, while
                        // KANTEN_NAME is still set from the viewpoint list.
                        var kantenInfo = groupTangenSetumon.FirstOrDefault(q => q.KANTEN_CD == kanten.KANTEN_CD);

                        obj.KANTEN_NAME = kanten.KANTEN_NAME;
                        if (kantenInfo != null)
                        {
                            obj.HAITEN = kantenInfo.KANTEN_HAITEN;
                            obj.KANTEN_CD = kantenInfo.KANTEN_CD;
                        }

                        if (tangenOneData != null)
                        {
                            // HaitenList is indexed by viewpoint code, as in the filter of
                            // _GetKnatenDataByTestTangen. A null slot leaves TANGEN_HAITEN unset.
                            if (tangenOneData.HaitenList[kanten.KANTEN_CD] != null)
                            {
                                obj.TANGEN_HAITEN = tangenOneData.HaitenList[kanten.KANTEN_CD];
                            }
                        }
                        ret.Add(obj);
                    }
                }
            }
            catch (Exception e)
            {
                LoggerWrap.Error(e.Message, e.StackTrace);
                throw new ApplicationException("小問のデータ情報の取得処理に失敗しました。", e);
            }
            return ret;
        }
        /// <summary>
        /// ■観点別配点データとテンポラリグリッドデータの取得
        /// </summary>
        /// <returns></returns>
        public List<SetteiSyosetumonLeftGridData> CreateHaitenSumForGridData(List<SetteiSyosetumonGridData> tangenSetumonGridData,
            List<KantenData> kantenData, TangenData tangenOneData, CurrentSettingValues setting)
        {
            // Unlike GetKantenHaitenData, this sums edited grid rows grouped by KANTEN_CD alone.
            // It keeps the KANTEN_ORDER order from _GetKnatenDataByTestTangen and does not move
            // used viewpoints to the end.
            var ret = new List<SetteiSyosetumonLeftGridData>();
            try
            {
                if (tangenOneData != null)
                {
                    // テスト単元の配点設定で使用中の観点のリストのみ取得
                    var dataKantenSort = _GetKnatenDataByTestTangen(tangenOneData, kantenData, setting);

                    // A grid row whose KANTEN_CD is not in the viewpoint list is summed but never
                    // read. For example, rows (1,3), (1,5) and (4,2) with viewpoints [1,2] give
                    // HAITEN 8 for viewpoint 1 and the default for viewpoint 2, and code 4
                    // produces no row.
                    var groupTangenSetumon = from p in tangenSetumonGridData
                                             group p by new { p.KANTEN_CD }
                                                 into g
                                                 select new
                                                 {
                                                     g.Key.KANTEN_CD,
                                                     KANTEN_HAITEN = g.Sum(p => p.HAITEN)
                                                 };

                    foreach (var kanten in dataKantenSort)
                    {
                        var obj = new SetteiSyosetumonLeftGridData();

                        var kantenInfo = groupTangenSetumon.FirstOrDefault(q => q.KANTEN_CD == kanten.KANTEN_CD);

                        obj.KANTEN_NAME = kanten.KANTEN_NAME;
                        if (kantenInfo != null)
                        {
                            obj.HAITEN = kantenInfo.KANTEN_HAITEN;
                            obj.KANTEN_CD = kantenInfo.KANTEN_CD;
                        }

                        if (tangenOneData != null)
                        {
                            // Same rule as in GetKantenHaitenData: TANGEN_HAITEN is copied only
                            // when the unit's slot for this code is not null.
                            if (tangenOneData.HaitenList[kanten.KANTEN_CD] != null)
                            {
                                obj.TANGEN_HAITEN = tangenOneData.HaitenList[kanten.KANTEN_CD];
                            }
                        }
                        ret.Add(obj);
                    }
                }
            }
            catch (Exception e)
            {
                LoggerWrap.Error(e.Message, e.StackTrace);
                throw new ApplicationException("小問のデータ情報の取得処理に失敗しました。", e);
            }
            return ret;
        }
        /// <summary>
        /// ■小問グリッドデータの作成
        /// </summary>
        /// <param name="tangenSetumonData"></param>
        /// <param name="setting"></param>
        /// <returns></returns>
        public List<SetteiSyosetumonGridData> CreateSyosetumonForGridData(List<TangenSetumonData> tangenSetumonData, CurrentSettingValues setting)
        {

            // Produces one grid row per item, in input order; empty input gives an empty list.
            var ret = new List<SetteiSyosetumonGridData>();
            try
            {
                foreach (var setumon in tangenSetumonData.ToList())
                {
                    var obj = new SetteiSyosetumonGridData();
                    // NENDO and the three codes come from the current setting, not from the item,
                    // so every row carries the setting's keys even where the item's own fields are
                    // unset.
                    obj.NENDO = setting.Nendo;
                    obj.CLASS_CD = setting.ClassCd;
                    obj.KYOKA_CD = setting.KyokaCd;
                    obj.TANGEN_CD = setting.TangenCd;
                    obj.HAITEN = setumon.HAITEN;
                    obj.KANTEN_CD = setumon.KANTEN_CD;
                    obj.DAISETUMON = setumon.DAISETUMON;
                    obj.TYUSETUMON = setumon.TYUSETUMON;
                    obj.SYOSETUMON = setumon.SYOSETUMON;
                    // IS_URA is cast to int for the URA_OMOTE value-list column.
                    obj.URA_OMOTE = (int)setumon.IS_URA;
                    obj.ORDERNO = setumon.ORDERNO;
                    ret.Add(obj);
                }
            }
            catch (Exception e)
            {
                LoggerWrap.Error(e.Message, e.StackTrace);
                throw new ApplicationException("小問得点データ情報の取得処理に失敗しました。", e);
            }
            return ret;
        }
        /// <summary>
        /// ■設問得点設定データ(グリッド情報)をDBに登録
        /// </summary>
        /// <param name="syomonGridData"></param>
        /// <param name="setting"></param>
        /// <returns></returns>
        public bool SetSyosetumonData(ShukeiDataContext dc, List<SetteiSyosetumonGridData> syomonGridData, CurrentSettingValues setting)
        {
            // Starts true and is set to false for an empty grid or an exception. A failed delete
            // or insert returns false at once instead.
            bool result = true;

            try
            {
                // Stored data for this ClassCd, KyokaCd and TangenCd is deleted first, and a false
                // result stops before anything is written. Nothing in this method undoes the
                // delete if a later step fails or the grid is empty.
                if (!dc.TANGEN_SYOSETUMON_DAT.DeleteByClassCdAndKyokaCdAndTangenCd(setting.ClassCd, setting.KyokaCd, setting.TangenCd))
                {
                    return false;
                }

                // Runs whether or not the grid has rows, so it is called even when no insert
                // follows.
                dc.TANGEN_SYOSETUMON_DAT.SetPrepareOfInsert();

                // With no grid rows, nothing is inserted after the delete and the method returns
                // false. The unit's stored data is then gone, yet the caller still sees false.
                if (syomonGridData.Count > 0)
                {
                    // All grid rows of the unit are packed into this one record.
                    var tangenSyosetuData = new TANGEN_SYOSETUMON_DAT();
                    tangenSyosetuData.CLASS_CD = setting.ClassCd;
                    tangenSyosetuData.TANGEN_CD = setting.TangenCd;
                    // 2014/06/06 追加 音楽の場合に設問で教科が入っていない不具合のため
                    tangenSyosetuData.KYOKA_CD = setting.KyokaCd;

                    var datalist = new List<string>();
                    foreach (var d in syomonGridData.ToList())
                    {
                        // Only KANTEN_CD and HAITEN of each row are stored, in grid order, and
                        // GetSetumonDataByTangen renumbers ORDERNO from that order on reload. For
                        // example, rows (1,3) and (2,4) store "1:3,2:4". Question numbers,
                        // URA_OMOTE and ORDERNO are not saved.
                        datalist.Add(string.Format("{0}:{1}", d.KANTEN_CD.ToString(), d.HAITEN.ToString()));
                    }
                    tangenSyosetuData.SYOSETUMON_DATA = string.Join(",", datalist.ToArray());

                    // A false insert result returns false, while the earlier delete stays in
                    // effect as far as this method goes.
                    if (!dc.TANGEN_SYOSETUMON_DAT.ExecuteParametrerOfInsert(tangenSyosetuData))
                    {
                        return false;
                    }
                }
                else
                {
                    result = false;
                }
                
            }
            catch (Exception e)
            {
                // Exceptions here are only logged as warnings and not rethrown. After a failure,
                // result is set to false.
                LoggerWrap.Warning(e.Message, e.StackTrace);
                result = false;
            }

            return result;
        }

        #region "内部private メソッド"

        /// <summary>
        /// ■対象テストで使用可能な観点リストの抽出
        /// </summary>
        /// <param name="tangenOneData"></param>
        /// <param name="kantenData"></param>
        /// <param name="setting"></param>
        /// <returns></returns>
        private List<KantenData> _GetKnatenDataByTestTangen(TangenData tangenOneData, List<KantenData> kantenData, CurrentSettingValues setting)
        {

            // Returns an empty list when the unit is null or HaitenList has no elements.
            var ret = new List<KantenData>();
            try
            {
                if (tangenOneData != null && tangenOneData.HaitenList.Any())
                {
                    // Keeps viewpoints of the current subject that have a non-null slot in the
                    // unit's HaitenList, excluding the two total-type BUNKATU codes. The query is
                    // deferred until ToList below, so the Society branch can replace it before it
                    // runs.
                    var kantenSort =
                        kantenData.Where(q => q.KYOKA_CD == setting.KyokaCd &&
                                              tangenOneData.HaitenList[q.KANTEN_CD] != null &&
                                              q.BUNKATU != BunkatuCd.KnowledgeAndSkillTotal &&
                                              q.BUNKATU != BunkatuCd.ThinkingTotal);
                    // Only for Society: the replacement filter drops only ThinkingTotal, so
                    // KnowledgeAndSkillTotal viewpoints that have a slot are kept.
                    if (setting.KyokaCd == Constants.KyokaCdSociety)
                    {
                        // Because && binds tighter than ||, this is true when the test is
                        // self-made (JISAKU == 1) or when neither knowledge-and-skill slot holds a
                        // value. The slots are read by viewpoint code, as in the filter above,
                        // which indexes HaitenList by KANTEN_CD itself.
                        if (tangenOneData.JISAKU == 1 ||
                            tangenOneData.HaitenList[Constants.KantenCdKnowledgeAndSkill_1] == null &&
                            tangenOneData.HaitenList[Constants.KantenCdKnowledgeAndSkill_2] == null)
                        // 自作問題の場合または社会で運用に変わった際（知識・技能１，知識・技能２がない場合）には
                        // 技能と思考の問題に間から「使う能力」の観点が表示されるないための処理
                        {
                            kantenSort =
                                kantenData.Where(q => q.KYOKA_CD == setting.KyokaCd &&
                                                 tangenOneData.HaitenList[q.KANTEN_CD] != null &&
                                                 q.BUNKATU != BunkatuCd.ThinkingTotal);
                        }
                    }

                    foreach (var kanten in kantenSort.ToList())
                    {
                        // Copies only code, name and short name; other KantenData fields such as
                        // KYOKA_CD or BUNKATU keep new-object values in the result.
                        var obj = new KantenData();

                        obj.KANTEN_CD = kanten.KANTEN_CD;
                        obj.KANTEN_NAME = kanten.KANTEN_NAME;
                        obj.KANTEN_SMALL_NAME = kanten.KANTEN_SMALL_NAME;
                        ret.Add(obj);
                    }

                    var tempint = new List<int>();
                    // KANTEN_ORDER is read one character per code, so each position holds a
                    // single-digit code. A non-digit character makes Convert.ToInt16 throw, and a
                    // null string throws in foreach; the catch below wraps both.
                    foreach (char c in tangenOneData.KANTEN_ORDER)
                    {
                        tempint.Add(Convert.ToInt16(c.ToString()));
                    }

                    // Stable sort by position in KANTEN_ORDER; a code missing from it gets IndexOf
                    // -1 and goes first. For example, KANTEN_ORDER "312" with viewpoints [1,2,3]
                    // gives [3,1,2], and an extra viewpoint 5 would give [5,3,1,2].
                    ret = ret.OrderBy(k => tempint.IndexOf(k.KANTEN_CD)).ToList();
                }
            }
            catch (Exception e)
            {
                LoggerWrap.Error(e.Message, e.StackTrace);
                // GetKantenHaitenData and CreateHaitenSumForGridData call this method and use the
                // same message.
                throw new ApplicationException("小問のデータ情報の取得処理に失敗しました。", e);
            }
            return ret;
        }

        #endregion
    }
}
