/*
 * Builds the layout of a grade-level score grid and gathers the data behind it. SetScaleOfGrid
 * fills gridScaleData with widths, heights and font sizes chosen by IsLargeFontMode.
 * AddDataColumnLeft and AddDataColumnLeftB read those sizes to describe two blocks: a header of
 * stacked captions above the class, number and name columns plus hidden inner columns, and a
 * one-row footer with the grade-average caption. SetScaleOfGrid therefore has to run before either
 * builder. GetKantenHasTangenEachOfKantenData sorts the selected TangenData rows into one bucket
 * per KantenData entry of the subject, and GetJidoTokutenOfOmomiData passes score retrieval to
 * _GetJidoTokutenOfOmomi; both log any failure and rethrow it as an ApplicationException.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Drawing;
using System.Diagnostics;
using zaltaZo.Data.Constants;
using zaltaZo.Data.Models;
using zaltaZo.Data.Enums;
using zaltaZo.Data.Entities;
using jalleNo.Common.Logics;
using zaltaZo.Common.Logics;
using zaltaZo.ShukeiOutput.Logics;
using zaltaZo.Base.Extensions;
using zaltaZo.Common.Misc;
using zaltaZo.Common.Utils;

namespace jalleNo.ShukeiOutput.Logics
{
    /// <summary>
    /// gridScaleData is not declared here; SetScaleOfGrid assigns it and both column builders read
    /// it. The constants below are the normal-mode sizes, while large-font mode uses literal values
    /// inside SetScaleOfGrid.
    /// </summary>
    public class OutputGakunenLogic : jalleNo.Common.Logics.BaseLogic, IOutputGakunenLogic
    {
        /// <summary>
        /// グリッドダミー項目幅
        /// </summary>
        private const int GridDummyWidth = 1;

        /// <summary>
        /// グリッドダミー項目高さ
        /// </summary>
        private const int GridDummyHeight = 1;

        /// <summary>
        /// グリッド観点項目幅
        /// </summary>
        private const int GridKantenWidth = 32;

        /// <summary>
        /// グリッド観点項目幅（合計）
        /// </summary>
        private const int GridKantenGokeiWidth = 50;

        /// <summary>
        /// グリッド組項目幅
        /// </summary>
        private const int GridGoukeiWidth = 40;

        /// <summary>
        /// グリッド単元名項目高さ
        /// </summary>
        private const int GridTangenNameHeight = 120;

        /// <summary>
        /// グリッド見出し行高さ（狭）
        /// </summary>
        private const int GridHeadNarrowHeight = 20;

        /// <summary>
        /// グリッド見出し行高さ
        /// </summary>
        private const int GridHeadDefaultHeight = 25;

        /// <summary>
        /// グリッドセル行高さ（狭）
        /// </summary>
        private const int GridCellDefaultHeight = 21;

        /// <summary>
        /// グリッド項目のスケール設定
        /// </summary>
        /// <param name="setting">現在の設定値</param>
        public override void SetScaleOfGrid(CurrentSettingValues setting)
        {
            //グリッドスケール情報のインスタンス生成
            gridScaleData = new GridScaleData();

            //印刷用グリッドのサイズ指定
            gridScaleData.DUMMY_WIDTH = gridScaleData.DUMMY_HEIGHT = GridDummyWidth;
            // Each size takes its first value in large-font mode and its second otherwise; for
            // example the class column is 45 wide in large-font mode and 30 in normal mode.
            gridScaleData.KUMI_WIDTH = setting.AppRecodeData.IsLargeFontMode ? 45 : 30;
            gridScaleData.SYUSSEKIBANGO_WIDTH = setting.AppRecodeData.IsLargeFontMode ? 45 : 30;
            // In normal mode the name column width comes from GridTangenNameHeight, which gives
            // 120, against 180 in large-font mode.
            gridScaleData.JIDO_NAME_WIDTH = setting.AppRecodeData.IsLargeFontMode ? 180 : GridTangenNameHeight;
            gridScaleData.DEFAULT_WIDTH = setting.AppRecodeData.IsLargeFontMode ? 45 : GridKantenWidth;
            gridScaleData.DEFAULT_HEIGHT = setting.AppRecodeData.IsLargeFontMode ? 30 : GridHeadDefaultHeight;
            // NARROW_HEIGHT is 21 in both modes, unlike DEFAULT_HEIGHT, which is 25 or 30.
            gridScaleData.NARROW_HEIGHT = GridCellDefaultHeight;

            //各フォントサイズを設定
            gridScaleData.FONT_SIZE_JIDO_NAME = setting.AppRecodeData.IsLargeFontMode ? 14.0F : 9.0F;
            // The name, number and caption fonts all share one pair of sizes: 14 in large-font
            // mode, 9 otherwise.
            gridScaleData.FONT_SIZE_SYUKKETU_BANGO = setting.AppRecodeData.IsLargeFontMode ? 14.0F : 9.0F;
            gridScaleData.FONT_SIZE_CAPTION = setting.AppRecodeData.IsLargeFontMode ? 14.0F : 9.0F;
            gridScaleData.FONT_SIZE_CAPTION_SMALL = setting.AppRecodeData.IsLargeFontMode ? 12.0F : 8.0F;
            // The score font is the largest of the set: 16 in large-font mode, 11 otherwise.
            gridScaleData.FONT_SIZE_SCORE = setting.AppRecodeData.IsLargeFontMode ? 16.0F : 11.0F;
        }

        /// <summary>
        /// データ行のダミーデータ項目の設定取得（前ブロック）
        /// </summary>
        /// <param name="setting">現在の設定値</param>
        /// <returns>グリッドカラム追加設定</returns>
        public List<AddGridColumnSetting> AddDataColumnLeft(CurrentSettingValues setting)
        {
            var result = new List<AddGridColumnSetting>();

            // x is the grid column and y the grid row of each visible header; captions stack
            // downward along y, and the data columns step along x.
            var x = 0;
            var y = 0;

            //観点テキスト（項目名）
            result.Add(new AddGridColumnSetting
            {
                ColumnName = "HEAD_KANTEN",
                HeaderCaption = "観点",
                OriginXY = new int[] { x, y },
                SpanXY = new int[] { 3, 1 },
                PreferredLabelSizeWH = new Size(gridScaleData.DUMMY_WIDTH, gridScaleData.DEFAULT_HEIGHT),
                LabelPosition = InfragisticsLabelPosition.Left,
                HeaderTextHAlign = InfragisticsHAlign.Center,
                TextHAlign = InfragisticsHAlign.Center,
                HeaderBackColor = Color.LightCyan,
                HeaderFontSize = gridScaleData.FONT_SIZE_CAPTION
            }
            );

            //学期テキスト（項目名）
            if (setting.GakkiCd == (int)GAKKI_TYPE.NENKAN)
            {
                // Only the yearly NENKAN term gets a term caption row, which pushes every later
                // row down by one. With it, the unit-name caption sits on row 2 and the class,
                // number and name row on row 3; without it they sit on rows 1 and 2.
                y += 1;
                result.Add(new AddGridColumnSetting
                {
                    ColumnName = "HEAD_GAKKI",
                    HeaderCaption = "学期",
                    OriginXY = new int[] { x, y },
                    SpanXY = new int[] { 3, 1 },
                    PreferredLabelSizeWH = new Size(gridScaleData.DUMMY_WIDTH, gridScaleData.DEFAULT_HEIGHT),
                    LabelPosition = InfragisticsLabelPosition.Left,
                    HeaderTextHAlign = InfragisticsHAlign.Center,
                    TextHAlign = InfragisticsHAlign.Center,
                    HeaderBackColor = Color.LightCyan,
                    HeaderFontSize = gridScaleData.FONT_SIZE_CAPTION
                }
                );
            }
            //単元名テキスト（項目名）
            y += 1;
            // The unit-name caption is six default heights tall: 25 × 6 = 150 in normal mode and
            // 30 × 6 = 180 in large-font mode. Both its label and cell sizes use that height.
            result.Add(new AddGridColumnSetting
            {
                ColumnName = "HEAD_TANEGEN",
                HeaderCaption = "単元名",
                OriginXY = new int[] { x, y },
                SpanXY = new int[] { 3, 1 },
                PreferredLabelSizeWH = new Size(gridScaleData.DUMMY_WIDTH, gridScaleData.DEFAULT_HEIGHT * 6),
                PreferredCellSizeWH = new Size(gridScaleData.DUMMY_WIDTH, gridScaleData.DEFAULT_HEIGHT * 6),
                LabelPosition = InfragisticsLabelPosition.Left,
                HeaderTextHAlign = InfragisticsHAlign.Center,
                TextHAlign = InfragisticsHAlign.Center,
                HeaderBackColor = Color.LightCyan,
                HeaderFontSize = gridScaleData.FONT_SIZE_CAPTION
            }
            );

            //組テキスト
            y += 1;
            // From here y stays fixed and x steps through 0, 1 and 2, so class, number and name
            // share one row beneath the captions above, each of which spans three columns.
            result.Add(new AddGridColumnSetting
            {
                ColumnName = "CLASS_ID",
                HeaderCaption = "組",
                OriginXY = new int[] { x, y },
                SpanXY = new int[] { 1, 1 },
                PreferredLabelSizeWH = new Size(gridScaleData.KUMI_WIDTH, gridScaleData.DEFAULT_HEIGHT),
                PreferredCellSizeWH = new Size(gridScaleData.KUMI_WIDTH, gridScaleData.DEFAULT_HEIGHT),
                LabelPosition = InfragisticsLabelPosition.None,
                HeaderTextHAlign = InfragisticsHAlign.Center,
                TextHAlign = InfragisticsHAlign.Center,
                HeaderBackColor = Color.LightCyan,
                BackColor = Color.LightYellow,
                IsReadOnly = true,
                HeaderFontSize = gridScaleData.FONT_SIZE_CAPTION,
                CellFontSize = gridScaleData.FONT_SIZE_SYUKKETU_BANGO
            }
            );

            // Moving one column right places the number column beside the class column on the same
            // row.
            x += 1;

            //番号テキスト
            result.Add(new AddGridColumnSetting
            {
                ColumnName = "SYUSSEKI_BANGO",
                HeaderCaption = "番号",
                OriginXY = new int[] { x, y },
                SpanXY = new int[] { 1, 1 },
                PreferredLabelSizeWH = new Size(gridScaleData.SYUSSEKIBANGO_WIDTH, gridScaleData.DEFAULT_HEIGHT),
                PreferredCellSizeWH = new Size(gridScaleData.SYUSSEKIBANGO_WIDTH, gridScaleData.DEFAULT_HEIGHT),
                LabelPosition = InfragisticsLabelPosition.None,
                HeaderTextHAlign = InfragisticsHAlign.Center,
                TextHAlign = InfragisticsHAlign.Center,
                HeaderBackColor = Color.LightCyan,
                BackColor = Color.LightYellow,
                IsReadOnly = true,
                HeaderFontSize = gridScaleData.FONT_SIZE_CAPTION,
                CellFontSize = gridScaleData.FONT_SIZE_SYUKKETU_BANGO
            }
            );

            x += 1;

            //名前／単元配点テキスト
            result.Add(new AddGridColumnSetting
            {
                ColumnName = "JIDO_NAME",
                HeaderCaption = "名前／単元配点",
                OriginXY = new int[] { x, y },
                SpanXY = new int[] { 1, 1 },
                PreferredLabelSizeWH = new Size(gridScaleData.JIDO_NAME_WIDTH, gridScaleData.DEFAULT_HEIGHT),
                PreferredCellSizeWH = new Size(gridScaleData.JIDO_NAME_WIDTH, gridScaleData.DEFAULT_HEIGHT),
                LabelPosition = InfragisticsLabelPosition.None,
                HeaderTextHAlign = InfragisticsHAlign.Center,
                TextHAlign = InfragisticsHAlign.Left,
                HeaderBackColor = Color.LightCyan,
                BackColor = Color.LightYellow,
                IsReadOnly = true,
                HeaderFontSize = gridScaleData.FONT_SIZE_CAPTION,
                CellFontSize = gridScaleData.FONT_SIZE_JIDO_NAME,
            }
            );

            // These InnerFlg columns carry only a name and an empty caption. Unlike the visible
            // columns, they get no origin, span or size.
            result.Add(new AddGridColumnSetting { ColumnName = "CLASS_CD", HeaderCaption = string.Empty, InnerFlg = true });
            result.Add(new AddGridColumnSetting { ColumnName = "JIDO_CD", HeaderCaption = string.Empty, InnerFlg = true });
            result.Add(new AddGridColumnSetting { ColumnName = "JIDO_NAME_KANA", HeaderCaption = string.Empty, InnerFlg = true });
            result.Add(new AddGridColumnSetting { ColumnName = "SEIBETU", HeaderCaption = string.Empty, InnerFlg = true });
            result.Add(new AddGridColumnSetting { ColumnName = "TENSYUTU", HeaderCaption = string.Empty, InnerFlg = true });
            result.Add(new AddGridColumnSetting { ColumnName = "SENTAKU_FLG", HeaderCaption = string.Empty, InnerFlg = true });
            result.Add(new AddGridColumnSetting { ColumnName = "SEISEKI_ORDER", HeaderCaption = string.Empty, InnerFlg = true });

            // The list keeps insertion order: the visible caption and data columns first, then the
            // seven inner columns.
            return result;
        }

        /// <summary>
        /// データ行のダミーデータ項目の設定取得（後ブロック）
        /// </summary>
        /// <returns>グリッドカラム追加設定</returns>
        public List<AddGridColumnSetting> AddDataColumnLeftB()
        {
            // Builds a single footer row at y = 0. Its three columns reuse KUMI_WIDTH,
            // SYUSSEKIBANGO_WIDTH and JIDO_NAME_WIDTH, so they match the widths of the class,
            // number and name columns in AddDataColumnLeft.
            var result = new List<AddGridColumnSetting>();

            // No NENKAN check is made here, so the footer always has exactly one row regardless of
            // the term.
            var x = 0;
            var y = 0;

            //組テキスト（項目名）
            result.Add(new AddGridColumnSetting
            {
                ColumnName = "FOOTER_KUMI",
                HeaderCaption = string.Empty,
                OriginXY = new int[] { x, y },
                SpanXY = new int[] { 1, 1 },
                PreferredLabelSizeWH = new Size(gridScaleData.KUMI_WIDTH, gridScaleData.DEFAULT_HEIGHT),
                LabelPosition = InfragisticsLabelPosition.Left,
                HeaderTextHAlign = InfragisticsHAlign.Center,
                TextHAlign = InfragisticsHAlign.Right,
                HeaderBackColor = Color.LightCyan,
                HeaderFontSize = gridScaleData.FONT_SIZE_CAPTION
            }
            );

            x += 1;

            //番号テキスト（項目名）
            result.Add(new AddGridColumnSetting
            {
                ColumnName = "FOOTER_BANGO",
                HeaderCaption = string.Empty,
                OriginXY = new int[] { x, y },
                SpanXY = new int[] { 1, 1 },
                PreferredLabelSizeWH = new Size(gridScaleData.SYUSSEKIBANGO_WIDTH, gridScaleData.DEFAULT_HEIGHT),
                LabelPosition = InfragisticsLabelPosition.Left,
                HeaderTextHAlign = InfragisticsHAlign.Center,
                TextHAlign = InfragisticsHAlign.Right,
                HeaderBackColor = Color.LightCyan,
                HeaderFontSize = gridScaleData.FONT_SIZE_CAPTION
            }
            );

            // Only the third footer column has a caption, so the grade-average label sits in the
            // name position while the first two footer cells stay blank.
            x += 1;

            //名前／学年平均テキスト（項目名）
            result.Add(new AddGridColumnSetting
            {
                ColumnName = "FOOTER_HEIKIN",
                HeaderCaption = "学年平均",
                OriginXY = new int[] { x, y },
                SpanXY = new int[] { 1, 1 },
                PreferredLabelSizeWH = new Size(gridScaleData.JIDO_NAME_WIDTH, gridScaleData.DEFAULT_HEIGHT),
                LabelPosition = InfragisticsLabelPosition.Left,
                HeaderTextHAlign = InfragisticsHAlign.Center,
                HeaderBackColor = Color.LightCyan,
                HeaderFontSize = gridScaleData.FONT_SIZE_CAPTION
            }
            );

            return result;
        }

        /// <summary>
        /// 児童の得点データの取得
        /// </summary>
        /// <returns>児童の得点データ</returns>
        /// <param name="dc">集計データコンテキスト</param>
        /// <param name="tangenData">単元データ</param>
        /// <param name="jidoData">児童データ</param>
        /// <param name="setting">現在の設定値</param>
        /// <exception cref="System.ApplicationException">得点を取得できない場合。</exception>
        public List<JidoTokutenData> GetJidoTokutenOfOmomiData(ShukeiDataContext dc, List<TangenData> tangenData, List<JidoData> jidoData, CurrentSettingValues setting)
        {
            //戻り値
            var result = new List<JidoTokutenData>();

            // Any exception from the helper, including one from unexpected input lists, ends up in
            // the catch below rather than reaching the caller directly.
            try
            {
                #region データ取得処理
                // The whole result comes from _GetJidoTokutenOfOmomi. The empty list created above
                // is replaced on success.
                result = this._GetJidoTokutenOfOmomi(dc, tangenData, jidoData, setting);
                #endregion
            }
            catch (Exception ex)
            {
                // The message and stack trace are logged before wrapping. The original exception
                // stays reachable as the InnerException of the ApplicationException.
                LoggerWrap.Error(ex.Message, ex.StackTrace);
                throw new ApplicationException("得点の取得処理に失敗しました。", ex);
            }
            return result;
        }

        /// <summary>
        /// 観点として配点を持つ単元で観点ごとの単元配点情報を取得
        /// </summary>
        /// <returns>単元配点リスト</returns>
        /// <exception cref="System.ApplicationException">単元配点情報を取得できない場合。</exception>
        public List<KantenHasTangenEachOfKantenData> GetKantenHasTangenEachOfKantenData(List<TangenData> tangenData,
            List<KantenData> kantenData, CurrentSettingValues setting)
        {
            //戻り値
            var result = new List<KantenHasTangenEachOfKantenData>();

            // Works in two passes. The first creates one empty bucket per kanten of the subject,
            // and the second places each selected unit into those buckets.
            try
            {
                #region データ取得処理

                //対象観点を取得
                var targetK = kantenData
                    .Where(q => q.KYOKA_CD == setting.KyokaCd)
                    .OrderBy(o => o.YOROKU_ORDERNO)
                    .ToList();

                // Buckets follow YOROKU_ORDERNO order, but the code below indexes them by kanten
                // code minus one. It therefore relies on bucket i holding the entry whose code is
                // i + 1.
                foreach (var target in targetK)
                {
                    KantenHasTangenEachOfKantenData tmpEach = new KantenHasTangenEachOfKantenData();
                    tmpEach.KANTEN_CD = target.KANTEN_CD;
                    // The name passes through KantenIdHelper.ChangeKantenName, while the short
                    // name, HYOKA_TYPE, BUNKATU and ORDERNO are copied as they are.
                    tmpEach.KANTEN_NAME = KantenIdHelper.ChangeKantenName(target.KANTEN_NAME);
                    tmpEach.KANTEN_SMALL_NAME = target.KANTEN_SMALL_NAME;
                    tmpEach.HYOKA_TYPE = target.HYOKA_TYPE;
                    tmpEach.BUNKATU = target.BUNKATU;
                    tmpEach.ORDERNO = target.ORDERNO;
                    tmpEach.TangenEachOfKantenData = new List<TangenEachOfKantenData>();
                    result.Add(tmpEach);
                }

                //対象単元を取得
                var targetT = tangenData
                    .Where(q=>q.KYOKA_CD==setting.KyokaCd && q.GAKKI_CD==setting.GakkiCd && 
                        q.IS_SYUKEI == 1 && (setting.TestOtherCd == 9 || q.TEST_OTHER_CD == setting.TestOtherCd));
                // Units are kept only when they match the selected subject and term and have
                // IS_SYUKEI equal to 1. A TestOtherCd of 9 accepts every TEST_OTHER_CD; any other
                // value must match exactly.
                foreach (var tangen in targetT.ToList())
                {
                    TangenEachOfKantenData tmpTangenEach = new TangenEachOfKantenData();
                    tmpTangenEach.TANGEN_CD = tangen.TANGEN_CD;
                    tmpTangenEach.TANGEN_NAME = tangen.TANGEN_NAME;
                    tmpTangenEach.TEST_OTHER_CD = tangen.TEST_OTHER_CD;
                    // Every selected unit gets this entry in the KantenCdAttitude bucket, with -1
                    // in KANTEN_HAITEN, KANTEN_OMOMI_HAITEN and OMOMI.
                    tmpTangenEach.KANTEN_HAITEN = -1;

                    // 単元配点を持つ観点に含める
                    tmpTangenEach.KANTEN_OMOMI_HAITEN = -1;
                    // KANTEN_OMOMI_HAITEN_GOKEI starts at 1 and keeps that value unless a later
                    // pass of the inner loop overwrites it.
                    tmpTangenEach.KANTEN_OMOMI_HAITEN_GOKEI = 1;
                    tmpTangenEach.OMOMI = -1;
                    // ORDERNO.Value throws when ORDERNO is null; the catch below turns that into
                    // an ApplicationException.
                    tmpTangenEach.ORDERNO = tangen.ORDERNO.Value;
                    // The index is KantenCdAttitude - 1. If the bucket list is shorter than that,
                    // for example because the subject has no kanten, an
                    // ArgumentOutOfRangeException is raised and wrapped below.
                    result[Constants.KantenCdAttitude - 1].TangenEachOfKantenData.Add(tmpTangenEach);

                    //配点リストに観点配点があるとき
                    foreach (var item in tangen.HaitenList.Where(x => x.Value.HasValue))
                    {
                        //単元配点以外の観点を取得
                        if (item.Key != Constants.KantenCdAttitude && tangen.GetPropertyValue("HAITEN_GOKEI") != null)
                        {
                            // Only HaitenList entries with a value reach this point, and so does
                            // only a key other than KantenCdAttitude on a unit whose HAITEN_GOKEI
                            // is not null. haitenvalue is that kanten's point value for the unit.
                            var haitenvalue = item.Value.HasValue ? item.Value.Value : 0;

                            // HAITEN_GOKEI is read by name through GetPropertyValue and converted
                            // with Convert.ToInt32.
                            var goukeivalue = Convert.ToInt32(tangen.GetPropertyValue("HAITEN_GOKEI"));

                            //単元配点以外の観点を取得
                            TangenEachOfKantenData tmpTangenEach2 = new TangenEachOfKantenData();
                            tmpTangenEach2.TANGEN_CD = tangen.TANGEN_CD;
                            tmpTangenEach2.TANGEN_NAME = tangen.TANGEN_NAME;
                            tmpTangenEach2.TEST_OTHER_CD = tangen.TEST_OTHER_CD;
                            tmpTangenEach2.KANTEN_HAITEN = haitenvalue;
                            // The weighted points come from GetValueOfOmomi applied to the raw
                            // value and the unit's OMOMI. OMOMI.Value throws when OMOMI is null,
                            // which is wrapped below.
                            tmpTangenEach2.KANTEN_OMOMI_HAITEN = GetValueOfOmomi(haitenvalue, tangen.OMOMI.Value);
                            // This writes the attitude-bucket entry created above, not
                            // tmpTangenEach2. Because goukeivalue and OMOMI are fixed per unit,
                            // every pass writes the same weighted total, so the 1 set earlier
                            // survives only when no pass runs.
                            tmpTangenEach.KANTEN_OMOMI_HAITEN_GOKEI = GetValueOfOmomi(goukeivalue, tangen.OMOMI.Value);
                            tmpTangenEach2.OMOMI = tangen.OMOMI.Value;
                            tmpTangenEach2.ORDERNO = tangen.ORDERNO.Value;
                            // The key is used as a code: key 2 goes into result[1]. A key larger
                            // than the bucket count throws and is wrapped as an
                            // ApplicationException below.
                            result[item.Key - 1].TangenEachOfKantenData.Add(tmpTangenEach2);
                        }
                    }
                }
                #endregion
            }
            catch (Exception ex)
            {
                // Same logging and the same message as the score method. The cause is kept as the
                // InnerException.
                LoggerWrap.Error(ex.Message, ex.StackTrace);
                throw new ApplicationException("得点の取得処理に失敗しました。", ex);
            }
            // Reached only on success. The list holds one bucket per kanten of the subject, in
            // YOROKU_ORDERNO order, even when no unit matched.
            return result;
        }
    }
}
