/*
 * Builds and saves the grade-band thresholds (A and B) that a class uses for one subject, per term
 * and per viewpoint, and shows how many students fall in each band. SetScaleOfGrid fills the
 * shared gridScaleData that AddDataColumnLeft reads. GetKantenDataByKyoka supplies the viewpoint
 * list, with a 総合 entry of code 99 appended, to both the column layout and the table builders.
 * GetTotatudoDataEachOfKanten flattens student scores into per-viewpoint entries that
 * GetHyokaKijyunData counts against the thresholds. The edited table goes back through
 * SetHyokaKijyunData or CollectiveSettingHyokaKijyunData, and a class-wide base pair is saved and
 * read back as a record whose codes are all 99.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Data;
using System.Drawing;

using jalleNo.Common.Logics;
using zaltaZo.Base.Extensions;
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
    /// 設定ー評価基準ロジッククラス
    /// </summary>
    public class SetteiHyokakijyunLogic : BaseLogic, ISetteiHyokakijyunLogic
    {
        #region Constant

        /// <summary> 評価区分 A 初期値 </summary>
        private const int DefHyokaKijyunA = 90;
        /// <summary> 評価区分 B 初期値 </summary>
        private const int DefHyokaKijyunB = 60;
        /// <summary> 評価区分 総合観点番号 </summary>
        private const int SogoKantenCd = 99;
        /// <summary> 基準値設定用の共通コード </summary>
        private const int KijunCd = 99;

        #endregion

        /// <summary>
        /// 列順位置を設定します。
        /// </summary>
        /// <param name="kantenList">観点データのリスト情報</param>
        /// <param name="settings">画面制御値</param>
        /// <returns>列順位置情報のリスト情報</returns>
        public List<AddGridColumnSetting> AddDataColumnLeft(List<KantenData> kantenList, CurrentSettingValues settings)
        {
            // Returns the layout for a five-row header-and-band grid. The second OriginXY value
            // runs from 0 to 4: row 0 holds group headers, row 1 holds subheaders, and rows 2 to 4
            // hold the A, B and C bands. Each ColumnName that carries data matches a column that
            // GetHyokaKijyunData creates, so renaming one side breaks the binding.
            List<AddGridColumnSetting> columns = new List<AddGridColumnSetting>();
            // origionX is the running horizontal position and moves only at the ++ steps. The
            // fixed columns therefore take positions 0 and 1, and viewpoint i (counting from 0)
            // takes positions 2+2i and 3+2i. For example, the first viewpoint uses 2 and 3 and the
            // second uses 4 and 5.
            int origionX = 0;

            // Top-left header at (0,0), spanning two positions across with SpanXY {2,1}. It is
            // sized with DUMMY_WIDTH, which SetScaleOfGrid sets to 1.
            columns.Add(new AddGridColumnSetting
            {
                ColumnName = "HEAD_KANTEN",
                HeaderCaption = "観点",
                OriginXY = new int[] { origionX, 0 },
                SpanXY = new int[] { 2, 1 },
                PreferredCellSizeWH = new Size(gridScaleData.DUMMY_WIDTH, gridScaleData.DEFAULT_HEIGHT),
                PreferredLabelSizeWH = new Size(gridScaleData.DUMMY_WIDTH, gridScaleData.DEFAULT_HEIGHT),
                HeaderTextHAlign = InfragisticsHAlign.Center,
                LabelPosition = InfragisticsLabelPosition.Default,
                HeaderFontSize = gridScaleData.FONT_SIZE_CAPTION
            });
            // Term subheader at (0,1). It is double DEFAULT_WIDTH wide, so 70 in normal mode and
            // 104 in large-font mode.
            columns.Add(new AddGridColumnSetting
            {
                ColumnName = "HEAD_GAKKI_NAME",
                HeaderCaption = "学期",
                OriginXY = new int[] { origionX, 1 },
                SpanXY = new int[] { 1, 1 },
                PreferredCellSizeWH = new Size(Convert.ToInt32(gridScaleData.DEFAULT_WIDTH * 2f), gridScaleData.DEFAULT_HEIGHT),
                PreferredLabelSizeWH = new Size(Convert.ToInt32(gridScaleData.DEFAULT_WIDTH * 2f), gridScaleData.DEFAULT_HEIGHT),
                LabelPosition = InfragisticsLabelPosition.Default,
                HeaderTextHAlign = InfragisticsHAlign.Center,
                TextHAlign = InfragisticsHAlign.Center,
                HeaderFontSize = gridScaleData.FONT_SIZE_CAPTION
            });
            // Term name cell at (0,2) spanning three rows, so one term name sits beside all three
            // of its band rows. It is read-only because its value comes from GAKKI_NAME in the
            // table.
            columns.Add(new AddGridColumnSetting
            {
                ColumnName = "GAKKI_NAME",
                HeaderCaption = String.Empty,
                OriginXY = new int[] { origionX, 2 },
                SpanXY = new int[] { 1, 3 },
                PreferredCellSizeWH = new Size(Convert.ToInt32(gridScaleData.DEFAULT_WIDTH * 2f), gridScaleData.DUMMY_HEIGHT),
                LabelPosition = InfragisticsLabelPosition.Default,
                HeaderTextHAlign = InfragisticsHAlign.Center,
                TextHAlign = InfragisticsHAlign.Center,
                BackColor = Color.LemonChiffon,
                IsReadOnly = true,
                CellFontSize = gridScaleData.FONT_SIZE_CAPTION
            });
            // The prefix ++ moves to position 1 before the array is built, so the 評価 subheader
            // sits over the band label column.
            columns.Add(new AddGridColumnSetting
            {
                ColumnName = "HEAD_HYOKA",
                HeaderCaption = "評価",
                OriginXY = new int[] { ++origionX, 1 },
                SpanXY = new int[] { 1, 1 },
                PreferredCellSizeWH = new Size(Convert.ToInt32(gridScaleData.DEFAULT_WIDTH * 2f), gridScaleData.DUMMY_HEIGHT),
                PreferredLabelSizeWH = new Size(Convert.ToInt32(gridScaleData.DEFAULT_WIDTH * 2f), gridScaleData.DUMMY_HEIGHT),
                LabelPosition = InfragisticsLabelPosition.Default,
                HeaderTextHAlign = InfragisticsHAlign.Center,
                TextHAlign = InfragisticsHAlign.Center,
                HeaderFontSize = gridScaleData.FONT_SIZE_CAPTION
            });
            // Band label cells at rows 2 to 4 of position 1. They show the fixed texts that
            // GetHyokaKijyunData writes into KIJYUN_NAME_A, B and C, and they are read-only.
            columns.Add(new AddGridColumnSetting
            {
                ColumnName = "KIJYUN_NAME_A",
                HeaderCaption = String.Empty,
                OriginXY = new int[] { origionX, 2 },
                SpanXY = new int[] { 1, 1 },
                PreferredCellSizeWH = new Size(Convert.ToInt32(gridScaleData.DEFAULT_WIDTH * 2f), gridScaleData.DEFAULT_HEIGHT),
                LabelPosition = InfragisticsLabelPosition.Default,
                HeaderTextHAlign = InfragisticsHAlign.Center,
                TextHAlign = InfragisticsHAlign.Center,
                BackColor = Color.LightYellow,
                IsReadOnly = true,
                CellFontSize = gridScaleData.FONT_SIZE_CAPTION
            });
            columns.Add(new AddGridColumnSetting
            {
                ColumnName = "KIJYUN_NAME_B",
                HeaderCaption = String.Empty,
                OriginXY = new int[] { origionX, 3 },
                SpanXY = new int[] { 1, 1 },
                PreferredCellSizeWH = new Size(Convert.ToInt32(gridScaleData.DEFAULT_WIDTH * 2f), gridScaleData.DEFAULT_HEIGHT),
                LabelPosition = InfragisticsLabelPosition.Default,
                HeaderTextHAlign = InfragisticsHAlign.Center,
                TextHAlign = InfragisticsHAlign.Center,
                BackColor = Color.LightYellow,
                IsReadOnly = true,
                CellFontSize = gridScaleData.FONT_SIZE_CAPTION
            });
            columns.Add(new AddGridColumnSetting
            {
                ColumnName = "KIJYUN_NAME_C",
                HeaderCaption = String.Empty,
                OriginXY = new int[] { origionX, 4 },
                SpanXY = new int[] { 1, 1 },
                PreferredCellSizeWH = new Size(Convert.ToInt32(gridScaleData.DEFAULT_WIDTH * 2f), gridScaleData.DEFAULT_HEIGHT),
                LabelPosition = InfragisticsLabelPosition.Default,
                HeaderTextHAlign = InfragisticsHAlign.Center,
                TextHAlign = InfragisticsHAlign.Center,
                BackColor = Color.LightYellow,
                IsReadOnly = true,
                CellFontSize = gridScaleData.FONT_SIZE_CAPTION
            });
            // GAKKI_CD has no position or size and is marked InnerFlg. It still has to stay in the
            // table, because the save methods read each row's term code from it.
            columns.Add(new AddGridColumnSetting
            {
                ColumnName = "GAKKI_CD",
                HeaderCaption = String.Empty,
                InnerFlg = true
            });

            // Adds one group per viewpoint, in list order. With the list from
            // GetKantenDataByKyoka, the last group is 総合 (code 99). An empty list leaves only the
            // eight fixed columns.
            foreach (KantenData kantenData in kantenList)
            {
                // The code is the suffix of every column name in the group, so a duplicate code in
                // kantenList would produce duplicate column names.
                string kantenCd = kantenData.KANTEN_CD.ToString();
                bool innnerFlg = false;
                // Only for the society or foreign-language subject, and only for skill viewpoints
                // 1 and 2, are all nine columns of the group marked InnerFlg. Every other group
                // gets false.
                if (((settings.KyokaCd == Constants.KyokaCdSociety) && ((kantenData.KANTEN_CD == Constants.KantenCdSkill_1) || (kantenData.KANTEN_CD == Constants.KantenCdSkill_2))) ||
                ((settings.KyokaCd == Constants.KyokaCdForeignLanguage) && ((kantenData.KANTEN_CD == Constants.KantenCdSkill_1) || (kantenData.KANTEN_CD == Constants.KantenCdSkill_2))) )
                {
                    innnerFlg = true;
                }

                // First step for this viewpoint: moves to its threshold column.
                origionX++;
                // Group header on row 0, spanning two positions so it covers both the threshold
                // column and the count column of this viewpoint.
                columns.Add(new AddGridColumnSetting
                {
                    ColumnName = "HEAD_KANTEN_NAME_" + kantenCd,
                    HeaderCaption = kantenData.KANTEN_NAME,
                    OriginXY = new int[] { origionX, 0 },
                    SpanXY = new int[] { 2, 1 },
                    PreferredCellSizeWH = new Size(gridScaleData.DUMMY_WIDTH, gridScaleData.DEFAULT_HEIGHT),
                    LabelPosition = InfragisticsLabelPosition.Default,
                    HeaderTextHAlign = InfragisticsHAlign.Center,
                    HeaderFontSize = gridScaleData.FONT_SIZE_CAPTION,
                    InnerFlg = innnerFlg
                });
                columns.Add(new AddGridColumnSetting
                {
                    ColumnName = "HEAD_KANTEN_KIJYUN_" + kantenCd,
                    HeaderCaption = "基準",
                    OriginXY = new int[] { origionX, 1 },
                    SpanXY = new int[] { 1, 1 },
                    PreferredCellSizeWH = new Size(gridScaleData.DEFAULT_WIDTH, gridScaleData.DEFAULT_HEIGHT),
                    LabelPosition = InfragisticsLabelPosition.Default,
                    HeaderTextHAlign = InfragisticsHAlign.Center,
                    HeaderFontSize = gridScaleData.FONT_SIZE_CAPTION,
                    InnerFlg = innnerFlg
                });
                // Editable A threshold. Input is limited to 1–100 with a three-digit mask and at
                // least one character. SetHyokaKijyunData saves this value.
                columns.Add(new AddGridColumnSetting
                {
                    ColumnName = "KANTEN_KIJYUN_A_" + kantenCd,
                    HeaderCaption = String.Empty,
                    OriginXY = new int[] { origionX, 2 },
                    SpanXY = new int[] { 1, 1 },
                    PreferredCellSizeWH = new Size(gridScaleData.DEFAULT_WIDTH, gridScaleData.DEFAULT_HEIGHT),
                    LabelPosition = InfragisticsLabelPosition.Default,
                    HeaderTextHAlign = InfragisticsHAlign.Center,
                    TextHAlign = InfragisticsHAlign.Center,
                    CellFontName = "ＭＳ ゴシック",
                    MinLength = 1,
                    MinValue = 1,
                    MaxValue = 100,
                    MaskInput = "999",
                    CellFontSize = gridScaleData.FONT_SIZE_SCORE,
                    InnerFlg = innnerFlg
                });
                // Editable B threshold, with the same input limits as A. SetHyokaKijyunData saves
                // it together with A.
                columns.Add(new AddGridColumnSetting
                {
                    ColumnName = "KANTEN_KIJYUN_B_" + kantenCd,
                    HeaderCaption = String.Empty,
                    OriginXY = new int[] { origionX, 3 },
                    SpanXY = new int[] { 1, 1 },
                    PreferredCellSizeWH = new Size(gridScaleData.DEFAULT_WIDTH, gridScaleData.DEFAULT_HEIGHT),
                    LabelPosition = InfragisticsLabelPosition.Default,
                    HeaderTextHAlign = InfragisticsHAlign.Center,
                    TextHAlign = InfragisticsHAlign.Center,
                    CellFontName = "ＭＳ ゴシック",
                    MinLength = 1,
                    MinValue = 1,
                    MaxValue = 100,
                    MaskInput = "999",
                    CellFontSize = gridScaleData.FONT_SIZE_SCORE,
                    InnerFlg = innnerFlg
                });
                // C is read-only because it is not stored. GetHyokaKijyunData fills it with the B
                // value, since band C means "below B".
                columns.Add(new AddGridColumnSetting
                {
                    ColumnName = "KANTEN_KIJYUN_C_" + kantenCd,
                    HeaderCaption = String.Empty,
                    OriginXY = new int[] { origionX, 4 },
                    SpanXY = new int[] { 1, 1 },
                    PreferredCellSizeWH = new Size(gridScaleData.DEFAULT_WIDTH, gridScaleData.DEFAULT_HEIGHT),
                    LabelPosition = InfragisticsLabelPosition.Default,
                    HeaderTextHAlign = InfragisticsHAlign.Center,
                    TextHAlign = InfragisticsHAlign.Center,
                    CellFontName = "ＭＳ ゴシック",
                    BackColor = Color.WhiteSmoke,
                    IsReadOnly = true,
                    CellFontSize = gridScaleData.FONT_SIZE_SCORE,
                    InnerFlg = innnerFlg
                });


                // Second step for this viewpoint: moves to its count column. The next viewpoint's
                // first step then lands two positions past this group's threshold column.
                origionX++;
                // 人数 subheader over the three per-band student counts.
                columns.Add(new AddGridColumnSetting
                {
                    ColumnName = "HEAD_KANTEN_KIJYUN_COUNT_" + kantenCd,
                    HeaderCaption = "人数",
                    OriginXY = new int[] { origionX, 1 },
                    SpanXY = new int[] { 1, 1 },
                    PreferredCellSizeWH = new Size(gridScaleData.DEFAULT_WIDTH, gridScaleData.DEFAULT_HEIGHT),
                    LabelPosition = InfragisticsLabelPosition.Default,
                    HeaderTextHAlign = InfragisticsHAlign.Center,
                    TextHAlign = InfragisticsHAlign.Center,
                    HeaderFontSize = gridScaleData.FONT_SIZE_CAPTION,
                    InnerFlg = innnerFlg
                });
                // Read-only count of students at or above A, computed by GetHyokaKijyunData.
                columns.Add(new AddGridColumnSetting
                {
                    ColumnName = "KANTEN_KIJYUN_COUNT_A_" + kantenCd,
                    HeaderCaption = String.Empty,
                    OriginXY = new int[] { origionX, 2 },
                    SpanXY = new int[] { 1, 1 },
                    PreferredCellSizeWH = new Size(gridScaleData.DEFAULT_WIDTH, gridScaleData.DEFAULT_HEIGHT),
                    LabelPosition = InfragisticsLabelPosition.Default,
                    HeaderTextHAlign = InfragisticsHAlign.Center,
                    TextHAlign = InfragisticsHAlign.Center,
                    CellFontName = "ＭＳ ゴシック",
                    BackColor = Color.WhiteSmoke,
                    IsReadOnly = true,
                    CellFontSize = gridScaleData.FONT_SIZE_SCORE,
                    InnerFlg = innnerFlg
                });
                // Read-only count of students from B up to, but not including, A.
                columns.Add(new AddGridColumnSetting
                {
                    ColumnName = "KANTEN_KIJYUN_COUNT_B_" + kantenCd,
                    HeaderCaption = String.Empty,
                    OriginXY = new int[] { origionX, 3 },
                    SpanXY = new int[] { 1, 1 },
                    PreferredCellSizeWH = new Size(gridScaleData.DEFAULT_WIDTH, gridScaleData.DEFAULT_HEIGHT),
                    LabelPosition = InfragisticsLabelPosition.Default,
                    HeaderTextHAlign = InfragisticsHAlign.Center,
                    TextHAlign = InfragisticsHAlign.Center,
                    CellFontName = "ＭＳ ゴシック",
                    BackColor = Color.WhiteSmoke,
                    IsReadOnly = true,
                    CellFontSize = gridScaleData.FONT_SIZE_SCORE,
                    InnerFlg = innnerFlg
                });
                // Read-only count of students below B.
                columns.Add(new AddGridColumnSetting
                {
                    ColumnName = "KANTEN_KIJYUN_COUNT_C_" + kantenCd,
                    HeaderCaption = String.Empty,
                    OriginXY = new int[] { origionX, 4 },
                    SpanXY = new int[] { 1, 1 },
                    PreferredCellSizeWH = new Size(gridScaleData.DEFAULT_WIDTH, gridScaleData.DEFAULT_HEIGHT),
                    LabelPosition = InfragisticsLabelPosition.Default,
                    HeaderTextHAlign = InfragisticsHAlign.Center,
                    TextHAlign = InfragisticsHAlign.Center,
                    CellFontName = "ＭＳ ゴシック",
                    BackColor = Color.WhiteSmoke,
                    IsReadOnly = true,
                    CellFontSize = gridScaleData.FONT_SIZE_SCORE,
                    InnerFlg = innnerFlg
                });
            }

            // The list holds 8 fixed entries plus 9 per viewpoint. For example, three viewpoints
            // plus 総合 give 8 + 4×9 = 44 entries.
            return columns;
        }


        /// <summary>
        /// 列順位置を設定します。
        /// </summary>
        /// <returns>列順位置情報のリスト情報</returns>
        public List<AddGridColumnSetting> AddDataColumnRight()
        {
            // No columns are placed on the right side. Callers receive an empty list, not null.
            List<AddGridColumnSetting> columns = new List<AddGridColumnSetting>();

            return columns;
        }

        /// <summary>
        /// データグリッドのサイズを設定します。
        /// </summary>
        /// <param name="setting">画面制御値</param>
        public override void SetScaleOfGrid(CurrentSettingValues setting)
        {
            //データグリッドのサイズ格納構造体を取得する
            gridScaleData = new GridScaleData();
            //ダミーカラムの幅
            gridScaleData.DUMMY_WIDTH = 1;
            //出欠番号カラムプロパティ
            gridScaleData.SYUSSEKIBANGO_WIDTH = setting.AppRecodeData.IsLargeFontMode ? 38 : 25;
            //児童生徒名カラムプロパティ
            gridScaleData.JIDO_NAME_WIDTH = setting.AppRecodeData.IsLargeFontMode ? 180 : 120;
            //カラム幅は指定
            gridScaleData.DEFAULT_WIDTH = setting.AppRecodeData.IsLargeFontMode ? 52 : 35;
            // SetScaleOfGrid replaces gridScaleData with a new instance, so any field not assigned
            // here keeps its default. Every value has a large-font and a normal variant. For
            // example, DEFAULT_WIDTH 52 or 35 gives the doubled term and label columns 104 or 70.
            // AddDataColumnLeft reads these sizes, so this method has to run first.
            gridScaleData.DEFAULT_HEIGHT = setting.AppRecodeData.IsLargeFontMode ? 35 : 30;
            gridScaleData.NARROW_HEIGHT = 21;
            //児童生徒名こみサイズ
            gridScaleData.FONT_SIZE_JIDO_NAME = setting.AppRecodeData.IsLargeFontMode ? 14f : 9f;
            //出欠番号こみサイズ
            gridScaleData.FONT_SIZE_SYUKKETU_BANGO = setting.AppRecodeData.IsLargeFontMode ? 14f : 9f;
            //見やすさ（普通文字）
            gridScaleData.FONT_SIZE_CAPTION = setting.AppRecodeData.IsLargeFontMode ? 14f : 9f;
            //見やすさ（得点）
            gridScaleData.FONT_SIZE_SCORE = setting.AppRecodeData.IsLargeFontMode ? 16f : 11f;
        }

        /// <summary>
        /// Returns the viewpoints for the current subject whose HYOKA_TYPE is 0, ordered by
        /// ORDERNO, followed by a 総合 entry. On success the result therefore holds at least one
        /// element, even when the subject has no matching viewpoints.
        /// </summary>
        public List<KantenData> GetKantenDataByKyoka(List<KantenData> kantenData, CurrentSettingValues setting)
        {
            List<KantenData> kantenList = new List<KantenData>();
            try
            {
                // Filters on setting.KyokaCd, so viewpoints of other subjects, or with another
                // HYOKA_TYPE, never reach the grid or the table.
                List<KantenData> list = (from q in kantenData where q.KYOKA_CD == setting.KyokaCd && q.HYOKA_TYPE == 0 orderby q.ORDERNO select q).ToList();
                foreach (KantenData kanten in list)
                {
                    // Builds new objects that carry only the code and the name. Changing the
                    // result does not touch the input list, and every other field keeps its
                    // default.
                    KantenData kantenData2 = new KantenData();
                    kantenData2.KANTEN_CD = kanten.KANTEN_CD;
                    kantenData2.KANTEN_NAME = kanten.KANTEN_NAME;
                    kantenList.Add(kantenData2);
                }

                // Appended last, so 総合 becomes the rightmost grid group and the last set of table
                // columns. Its code 99 matches the KANTEN_CD that GetTotatudoDataEachOfKanten
                // gives the total entries, which lets the band counts find them.
                KantenData kantenData3 = new KantenData();
                kantenData3.KANTEN_CD = SogoKantenCd;
                kantenData3.KANTEN_NAME = "総合";
                kantenList.Add(kantenData3);
            }
            catch (Exception ex)
            {
                // Logs the failure, then rethrows it wrapped with a subject-level message. The
                // original exception is kept as the inner exception.
                LoggerWrap.Error(ex.Message, ex.StackTrace);
                throw new ApplicationException("教科ごとの観点データ情報の取得処理に失敗しました。", ex);
            }
            return kantenList;
        }

        /// <summary>
        /// 観点別集計データを作成して返します。
        /// </summary>
        /// <param name="jidoTokuteData">児童得点情報</param>
        /// <returns>観点ごとの到達度が格納されたリスト</returns>
        public List<JidoTokutenData> GetTotatudoDataEachOfKanten(List<JidoTokutenData> jidoTokuteData)
        {
            // Output has one entry per student per viewpoint code from 1 to Constants.KantenCount,
            // then one total entry. With 30 students and a count of 4, that is 30 × 5 = 150
            // entries.
            List<JidoTokutenData> totatudoData = new List<JidoTokutenData>();
            try
            {
                //生徒ごとにループしてデータ構築
                foreach (JidoTokutenData jidoTokuten in jidoTokuteData.ToList())
                {
                    //観点ごとにループしてデータ構築
                    for (int kantenCd = 1; kantenCd <= Constants.KantenCount; kantenCd++)
                    {
                        JidoTokutenData jidoTokutenData = new JidoTokutenData();
                        // Copies only the keys the band counts filter on (subject and term), plus
                        // the student code and the viewpoint code.
                        jidoTokutenData.JidoData.JIDO_CD = jidoTokuten.JidoData.JIDO_CD;
                        jidoTokutenData.KYOKA_CD = jidoTokuten.KYOKA_CD;
                        jidoTokutenData.GAKKI_CD = jidoTokuten.GAKKI_CD;
                        jidoTokutenData.KANTEN_CD = kantenCd;
                        // TotatudoList is indexed by the viewpoint code itself, starting at 1. It
                        // must accept every index up to Constants.KantenCount, or the exception is
                        // wrapped by the catch below.
                        jidoTokutenData.TOTATUDO = jidoTokuten.TotatudoList[kantenCd];
                        totatudoData.Add(jidoTokutenData);
                    }

                    // Extra entry carrying the student's total under SogoKantenCd (99), matching
                    // the 総合 viewpoint that GetKantenDataByKyoka appends.
                    JidoTokutenData jidoTokutenDataKi = new JidoTokutenData();
                    jidoTokutenDataKi.JidoData.JIDO_CD = jidoTokuten.JidoData.JIDO_CD;
                    jidoTokutenDataKi.KYOKA_CD = jidoTokuten.KYOKA_CD;
                    jidoTokutenDataKi.GAKKI_CD = jidoTokuten.GAKKI_CD;
                    jidoTokutenDataKi.KANTEN_CD = SogoKantenCd;
                    // The total is copied from TOTATUDO_GOKEI into TOTATUDO by property name,
                    // through the GetPropertyValue and SetPropertyValue helpers, not through
                    // direct member access.
                    jidoTokutenDataKi.SetPropertyValue("TOTATUDO", jidoTokuten.GetPropertyValue("TOTATUDO_GOKEI"));
                    totatudoData.Add(jidoTokutenDataKi);
                }
            }
            catch (Exception ex)
            {
                // Logs the failure, then rethrows it wrapped with the original as inner exception.
                LoggerWrap.Error(ex.Message, ex.StackTrace);
                throw new ApplicationException("観点ごとの観点データ情報の取得処理に失敗しました。", ex);
            }
            return totatudoData;
        }

        /// <summary>
        /// 評価基準テーブルを作成して返します。
        /// </summary>
        /// <param name="cacheData">評価基準マスタ情報</param>
        /// <param name="kantenData">観点データ</param>
        /// <param name="jidoTotatudo">観点別の総得点</param>
        /// <param name="setting">画面制御値</param>
        /// <param name="defaultHyokaKijyunA">デフォルト評価基準値A</param>
        /// <param name="defaultHyokaKijyunB">デフォルト評価基準値B</param>
        /// <returns>評価基準テーブル</returns>
        public DataTable GetHyokaKijyunData(List<HYOKA_KIJYUN_DAT> cacheData, List<KantenData> kantenData, List<JidoTokutenData> jidoTotatudo, CurrentSettingValues setting, int defaultHyokaKijyunA, int defaultHyokaKijyunB)
        {
            // Builds the threshold table from records already loaded in cacheData. It has one row
            // per term of the current term system and a column set per viewpoint. Thresholds with
            // no saved record take the two default arguments.
            DataTable hyokaKijyunData = new DataTable();

            try
            {
                // Narrows the records to the current subject once. The per-term and per-viewpoint
                // match happens inside the row loop.
                List<HYOKA_KIJYUN_DAT> kijyunData = (from q in cacheData
                                                     where q.KYOKA_CD == setting.KyokaCd
                                                     select q).ToList();

                // Threshold and count columns are typed int. The save methods depend on this,
                // because they cast the A and B cells with (int).
                hyokaKijyunData.Columns.Add("GAKKI_CD", typeof(int));
                hyokaKijyunData.Columns.Add("GAKKI_NAME", typeof(string));
                hyokaKijyunData.Columns.Add("KIJYUN_NAME_A", typeof(string));
                hyokaKijyunData.Columns.Add("KIJYUN_NAME_B", typeof(string));
                hyokaKijyunData.Columns.Add("KIJYUN_NAME_C", typeof(string));
                // Six columns per viewpoint: A, B and C thresholds, then the A, B and C counts.
                // Their names match those that AddDataColumnLeft lays out.
                foreach (KantenData kanten in kantenData)
                {
                    string kantenCdStr = kanten.KANTEN_CD.ToString();
                    hyokaKijyunData.Columns.Add("KANTEN_KIJYUN_A_" + kantenCdStr, typeof(int));
                    hyokaKijyunData.Columns.Add("KANTEN_KIJYUN_B_" + kantenCdStr, typeof(int));
                    hyokaKijyunData.Columns.Add("KANTEN_KIJYUN_C_" + kantenCdStr, typeof(int));
                    hyokaKijyunData.Columns.Add("KANTEN_KIJYUN_COUNT_A_" + kantenCdStr, typeof(int));
                    hyokaKijyunData.Columns.Add("KANTEN_KIJYUN_COUNT_B_" + kantenCdStr, typeof(int));
                    hyokaKijyunData.Columns.Add("KANTEN_KIJYUN_COUNT_C_" + kantenCdStr, typeof(int));
                }

                // One row is created per term of the current term system, in gakuki order.
                // Only those terms can be saved back by SetHyokaKijyunData.
                foreach (GakkiData gakki in gakuki.ToList().Where(q => q.GAKKI_TYPE_CD == setting.GakkiseiCd).ToList())
                {
                    // Each term becomes one row. The thresholds of all viewpoints for that term
                    // sit side by side in it.
                    DataRow row = hyokaKijyunData.NewRow();
                    row["GAKKI_CD"] = gakki.GAKKI_CD;
                    row["GAKKI_NAME"] = gakki.GAKKI_NAME;
                    // Band label texts shown in the read-only label column of the grid.
                    row["KIJYUN_NAME_A"] = "A(以上)";
                    row["KIJYUN_NAME_B"] = "B(以上)";
                    row["KIJYUN_NAME_C"] = "C(未満)";
                    foreach (KantenData kanten in kantenData)
                    {
                        string kantenCdStr = kanten.KANTEN_CD.ToString();
                        // Starting values, replaced below when a saved record exists for this
                        // term, subject and viewpoint.
                        int kijyunA = defaultHyokaKijyunA;
                        int kijyunB = defaultHyokaKijyunB;

                        // Takes the first matching record. Any later duplicates for the same term,
                        // subject and viewpoint are ignored.
                        HYOKA_KIJYUN_DAT kijyun = (from q in kijyunData
                                                   where q.GAKKI_CD == gakki.GAKKI_CD && q.KYOKA_CD == setting.KyokaCd && q.KANTEN_CD == kanten.KANTEN_CD
                                                   select q).FirstOrDefault();

                        if (kijyun != null)
                        {
                            kijyunA = kijyun.HYOKA_KIJYUN_A;
                            kijyunB = kijyun.HYOKA_KIJYUN_B;
                        }

                        row["KANTEN_KIJYUN_A_" + kantenCdStr] = kijyunA;
                        row["KANTEN_KIJYUN_B_" + kantenCdStr] = kijyunB;
                        // C gets the B value, because band C covers every score below B.
                        row["KANTEN_KIJYUN_C_" + kantenCdStr] = kijyunB;
                        // Counts place each score in a band by half-open ranges. With A = 90 and B
                        // = 60: 95 and 90 count as A, 75 and 60 as B, and 59 as C. When A ≥ B,
                        // each score lands in exactly one band.
                        row["KANTEN_KIJYUN_COUNT_A_" + kantenCdStr] = jidoTotatudo.Count(q => q.KYOKA_CD == setting.KyokaCd && q.GAKKI_CD == gakki.GAKKI_CD && q.KANTEN_CD == kanten.KANTEN_CD && q.TOTATUDO >= kijyunA);
                        row["KANTEN_KIJYUN_COUNT_B_" + kantenCdStr] = jidoTotatudo.Count(q => q.KYOKA_CD == setting.KyokaCd && q.GAKKI_CD == gakki.GAKKI_CD && q.KANTEN_CD == kanten.KANTEN_CD && q.TOTATUDO < kijyunA && q.TOTATUDO >= kijyunB);
                        row["KANTEN_KIJYUN_COUNT_C_" + kantenCdStr] = jidoTotatudo.Count(q => q.KYOKA_CD == setting.KyokaCd && q.GAKKI_CD == gakki.GAKKI_CD && q.KANTEN_CD == kanten.KANTEN_CD && q.TOTATUDO < kijyunB);
                    }
                    // The row is added only after all viewpoint cells are set.
                    hyokaKijyunData.Rows.Add(row);
                }
            }
            catch (Exception ex)
            {
                // Any failure, such as a duplicate column name from repeated viewpoint codes, is
                // logged and rethrown wrapped.
                LoggerWrap.Error(ex.Message, ex.StackTrace);
                throw new ApplicationException("評価基準の初期化に失敗しました。", ex);
            }
            return hyokaKijyunData;
        }


        /// <summary>
        /// 評価基準テーブルを作成して返します。
        /// </summary>
        /// <param name="dc">LINQデータコンテキスト</param>
        /// <param name="kantenData">観点データ</param>
        /// <param name="jidoTotatudo">観点別の総得点</param>
        /// <param name="setting">画面制御値</param>
        /// <param name="defaultHyokaKijyunA">デフォルト評価基準値A</param>
        /// <param name="defaultHyokaKijyunB">デフォルト評価基準値B</param>
        /// <returns>評価基準テーブル</returns>
        public DataTable GetHyokaKijyunData(ShukeiDataContext dc, List<KantenData> kantenData, List<JidoTokutenData> jidoTotatudo, CurrentSettingValues setting, int defaultHyokaKijyunA, int defaultHyokaKijyunB)
        {
            // Builds the same table as the cache-based overload. The difference is that the saved
            // thresholds are read through dc.HYOKA_KIJYUN_DAT.FindLlst for the class and subject,
            // rather than taken from a preloaded list.
            DataTable hyokaKijyunData = new DataTable();

            try
            {
                // Records come only for setting.ClassCd and setting.KyokaCd, so another class's
                // thresholds never fill this table.
                List<HYOKA_KIJYUN_DAT> kijyunData = dc.HYOKA_KIJYUN_DAT.FindLlst(setting.ClassCd, setting.KyokaCd).ToList();

                hyokaKijyunData.Columns.Add("GAKKI_CD", typeof(int));
                hyokaKijyunData.Columns.Add("GAKKI_NAME", typeof(string));
                hyokaKijyunData.Columns.Add("KIJYUN_NAME_A", typeof(string));
                hyokaKijyunData.Columns.Add("KIJYUN_NAME_B", typeof(string));
                hyokaKijyunData.Columns.Add("KIJYUN_NAME_C", typeof(string));
                foreach (KantenData kanten in kantenData)
                {
                    string kantenCdStr = kanten.KANTEN_CD.ToString();
                    hyokaKijyunData.Columns.Add("KANTEN_KIJYUN_A_" + kantenCdStr, typeof(int));
                    hyokaKijyunData.Columns.Add("KANTEN_KIJYUN_B_" + kantenCdStr, typeof(int));
                    hyokaKijyunData.Columns.Add("KANTEN_KIJYUN_C_" + kantenCdStr, typeof(int));
                    hyokaKijyunData.Columns.Add("KANTEN_KIJYUN_COUNT_A_" + kantenCdStr, typeof(int));
                    hyokaKijyunData.Columns.Add("KANTEN_KIJYUN_COUNT_B_" + kantenCdStr, typeof(int));
                    hyokaKijyunData.Columns.Add("KANTEN_KIJYUN_COUNT_C_" + kantenCdStr, typeof(int));
                }

                // As in the other overload, rows come from gakuki filtered to the current term
                // system, in its order.
                foreach (GakkiData gakki in gakuki.ToList().Where(q => q.GAKKI_TYPE_CD == setting.GakkiseiCd).ToList())
                {
                    DataRow row = hyokaKijyunData.NewRow();
                    row["GAKKI_CD"] = gakki.GAKKI_CD;
                    row["GAKKI_NAME"] = gakki.GAKKI_NAME;
                    row["KIJYUN_NAME_A"] = "A(以上)";
                    row["KIJYUN_NAME_B"] = "B(以上)";
                    row["KIJYUN_NAME_C"] = "C(未満)";
                    foreach (KantenData kanten in kantenData)
                    {
                        string kantenCdStr = kanten.KANTEN_CD.ToString();
                        int kijyunA = defaultHyokaKijyunA;
                        int kijyunB = defaultHyokaKijyunB;

                        // First record per term and viewpoint wins, and a missing record keeps the
                        // default arguments.
                        HYOKA_KIJYUN_DAT kijyun = (from q in kijyunData
                                                   where q.GAKKI_CD == gakki.GAKKI_CD && q.KYOKA_CD == setting.KyokaCd && q.KANTEN_CD == kanten.KANTEN_CD
                                                   select q).FirstOrDefault();

                        if (kijyun != null)
                        {
                            kijyunA = kijyun.HYOKA_KIJYUN_A;
                            kijyunB = kijyun.HYOKA_KIJYUN_B;
                        }

                        row["KANTEN_KIJYUN_A_" + kantenCdStr] = kijyunA;
                        row["KANTEN_KIJYUN_B_" + kantenCdStr] = kijyunB;
                        row["KANTEN_KIJYUN_C_" + kantenCdStr] = kijyunB;
                        // Same band ranges as the other overload: A is at least A, B is at least B
                        // and below A, and C is below B.
                        row["KANTEN_KIJYUN_COUNT_A_" + kantenCdStr] = jidoTotatudo.Count(q => q.KYOKA_CD == setting.KyokaCd && q.GAKKI_CD == gakki.GAKKI_CD && q.KANTEN_CD == kanten.KANTEN_CD && q.TOTATUDO >= kijyunA);
                        row["KANTEN_KIJYUN_COUNT_B_" + kantenCdStr] = jidoTotatudo.Count(q => q.KYOKA_CD == setting.KyokaCd && q.GAKKI_CD == gakki.GAKKI_CD && q.KANTEN_CD == kanten.KANTEN_CD && q.TOTATUDO < kijyunA && q.TOTATUDO >= kijyunB);
                        row["KANTEN_KIJYUN_COUNT_C_" + kantenCdStr] = jidoTotatudo.Count(q => q.KYOKA_CD == setting.KyokaCd && q.GAKKI_CD == gakki.GAKKI_CD && q.KANTEN_CD == kanten.KANTEN_CD && q.TOTATUDO < kijyunB);
                    }
                    hyokaKijyunData.Rows.Add(row);
                }
            }
            catch (Exception ex)
            {
                // Logs the failure, then rethrows it wrapped.
                LoggerWrap.Error(ex.Message, ex.StackTrace);
                throw new ApplicationException("評価基準の初期化に失敗しました。", ex);
            }
            return hyokaKijyunData;
        }

        /// <summary>
        /// データテーブルの値を元に基準データを更新する。
        /// </summary>
        /// <param name="dc">LINQデータコンテキストクラス</param>
        /// <param name="hyokaKijyunDataTable">登録内容</param>
        /// <param name="setting">画面制御値</param>
        /// <returns>処理結果(成功:true 失敗:false)</returns>
        public bool SetHyokaKijyunData(ShukeiDataContext dc, DataTable hyokaKijyunDataTable, CurrentSettingValues setting)
        {
            // Replaces every saved threshold for the class and subject with the table contents. It
            // deletes first, then inserts one record per row and viewpoint.
            bool retBool = true;

            try
            {
                // Delete runs before any insert, so viewpoints or terms missing from the table are
                // not kept. A failed delete returns false before anything is inserted.
                if (!dc.HYOKA_KIJYUN_DAT.Delete(setting.ClassCd, setting.KyokaCd))
                {
                    return false;
                }

                // Prepares the insert once, before the loop of ExecuteParametrerOfInsert calls.
                dc.HYOKA_KIJYUN_DAT.SetPrepareOfInsert();
                // Each row is one term. Each viewpoint within it is found through its A threshold
                // column.
                foreach (DataRow dRow in hyokaKijyunDataTable.Rows)
                {
                    foreach (DataColumn column in hyokaKijyunDataTable.Columns)
                    {
                        // Matches only the A threshold columns. The count columns contain COUNT_
                        // before A_, and the B and C columns lack A_, so each viewpoint is
                        // inserted once per row.
                        if (column.ColumnName.Contains("KANTEN_KIJYUN_A_"))
                        {
                            // Splitting KANTEN_KIJYUN_A_3 on underscores gives KANTEN, KIJYUN, A
                            // and 3, so element 3 is the viewpoint code. Code 99 parses the same
                            // way.
                            string[] colSplit = column.ColumnName.Split(new Char[] { '_' });
                            string kantenCd = colSplit[3];
                            int kantenNo = int.Parse(colSplit[3]);
                            HYOKA_KIJYUN_DAT kijyunData = new HYOKA_KIJYUN_DAT();
                            kijyunData.CLASS_CD = setting.ClassCd;
                            // The cast needs a non-null int cell. A DBNull throws, and the catch
                            // below turns that into a false return.
                            kijyunData.GAKKI_CD = (int)dRow["GAKKI_CD"];
                            kijyunData.KYOKA_CD = setting.KyokaCd;
                            kijyunData.KANTEN_CD = kantenNo;
                            kijyunData.HYOKA_KIJYUN_A = (int)dRow["KANTEN_KIJYUN_A_" + kantenCd];
                            // B is read from the companion column with the same suffix. C and the
                            // counts are not stored; C is rebuilt from B on load.
                            kijyunData.HYOKA_KIJYUN_B = (int)dRow["KANTEN_KIJYUN_B_" + kantenCd];

                            // Stops at the first failed insert and returns false without trying
                            // the rest. Records already inserted in this call stay as dc left
                            // them.
                            if (!dc.HYOKA_KIJYUN_DAT.ExecuteParametrerOfInsert(kijyunData))
                            {
                                return false;
                            }
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                // Exceptions are logged as warnings and not rethrown, so the method returns
                // false after a failure inside the try block.
                LoggerWrap.Warning(ex.Message, ex.StackTrace);
                retBool = false;
            }
            return retBool;
        }

        /// <summary>
        /// 基準値の一括設定データを活用して、基準データを更新する。
        /// </summary>
        /// <param name="dc">DataContextクラス</param>
        /// <param name="hyokaKijyunDataTable">データテーブル</param>
        /// <param name="setting">画面制御値</param>
        /// <param name="kantenData">観点データ</param>
        /// <param name="kijyunA">評価基準A</param>
        /// <param name="kijyunB">評価基準B</param>
        /// <returns>処理結果(成功:true 失敗:false)</returns>
        public bool CollectiveSettingHyokaKijyunData(ShukeiDataContext dc, DataTable hyokaKijyunDataTable, CurrentSettingValues setting, List<KantenData> kantenData, int kijyunA, int kijyunB)
        {
            // Saves the current subject from the table, and sets every other subject of the
            // current grade to the given A and B. It does this for each of their viewpoints plus
            // 総合, in each term of the current term system.
            bool retBool = true;
            try
            {
                // This one-argument Delete takes only the class, unlike the class-and-subject
                // delete in SetHyokaKijyunData, so the whole class is rewritten below.
                if (!dc.HYOKA_KIJYUN_DAT.Delete(setting.ClassCd))
                {
                    return false;
                }

                dc.HYOKA_KIJYUN_DAT.SetPrepareOfInsert();

                List<KyokaData> kyokaDatas;
                // Subjects come from GetKyokaEachOfGakunen, narrowed to setting.GakunenCd.
                kyokaDatas = GetKyokaEachOfGakunen().Where(q => q.GAKUNEN_CD == setting.GakunenCd).ToList();

                // 仮にデータレイヤで絞ってない教科データを想定して、再度絞る処理にしております。
                foreach (KyokaData kyoka in kyokaDatas.ToList())
                {
                    // The current subject is skipped here and saved from the table below, so its
                    // values are the edited ones rather than kijyunA and kijyunB.
                    if (kyoka.KYOKA_CD != setting.KyokaCd)
                    {
                        // Viewpoints come straight from GetKantenMaster for the subject, without
                        // the HYOKA_TYPE filter that GetKantenDataByKyoka applies.
                        List<KantenData> kantenList = (from q in GetKantenMaster() where q.KYOKA_CD == kyoka.KYOKA_CD select q).ToList();
                        // Adds the 総合 entry (code 99) so the other subjects also get a stored
                        // threshold for their totals.
                        KantenData KantenDataSyoriHantei = new KantenData();
                        KantenDataSyoriHantei.KANTEN_CD = SogoKantenCd;
                        KantenDataSyoriHantei.KANTEN_NAME = "総合";
                        kantenList.Add(KantenDataSyoriHantei);

                        foreach (GakkiData gakki in gakuki.ToList().Where(q => q.GAKKI_TYPE_CD == setting.GakkiseiCd).ToList())
                        {
                            foreach (KantenData kanten in kantenList.ToList())
                            {
                                // One insert per term and viewpoint. For example, two other
                                // subjects with four viewpoints each, over two terms, give 2 × 2 ×
                                // (4 + 1) = 20 records.
                                HYOKA_KIJYUN_DAT kijyunData = new HYOKA_KIJYUN_DAT();
                                kijyunData.CLASS_CD = setting.ClassCd;
                                kijyunData.GAKKI_CD = gakki.GAKKI_CD;
                                kijyunData.KYOKA_CD = kyoka.KYOKA_CD;
                                kijyunData.KANTEN_CD = kanten.KANTEN_CD;
                                kijyunData.HYOKA_KIJYUN_A = kijyunA;
                                kijyunData.HYOKA_KIJYUN_B = kijyunB;

                                if (!dc.HYOKA_KIJYUN_DAT.ExecuteParametrerOfInsert(kijyunData))
                                {
                                    return false;
                                }
                            }
                        }
                    }
                }

                // Saves the current subject exactly as SetHyokaKijyunData does: one record per row
                // and per A threshold column.
                foreach (DataRow dRow in hyokaKijyunDataTable.Rows)
                {
                    foreach (DataColumn column in hyokaKijyunDataTable.Columns)
                    {
                        if (column.ColumnName.Contains("KANTEN_KIJYUN_A_"))
                        {
                            string[] colSplit = column.ColumnName.Split(new Char[] { '_' });
                            string kantenCd = colSplit[3];
                            int kantenNo = int.Parse(colSplit[3]);
                            HYOKA_KIJYUN_DAT kijyunData = new HYOKA_KIJYUN_DAT();
                            kijyunData.CLASS_CD = setting.ClassCd;
                            kijyunData.GAKKI_CD = (int)dRow["GAKKI_CD"];
                            kijyunData.KYOKA_CD = setting.KyokaCd;
                            kijyunData.KANTEN_CD = kantenNo;
                            kijyunData.HYOKA_KIJYUN_A = (int)dRow["KANTEN_KIJYUN_A_" + kantenCd];
                            kijyunData.HYOKA_KIJYUN_B = (int)dRow["KANTEN_KIJYUN_B_" + kantenCd];

                            // The first failed insert returns false. Records inserted before it,
                            // for any subject, remain as dc left them.
                            if (!dc.HYOKA_KIJYUN_DAT.ExecuteParametrerOfInsert(kijyunData))
                            {
                                return false;
                            }
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                // As in SetHyokaKijyunData, an exception is logged and false is returned.
                LoggerWrap.Warning(ex.Message, ex.StackTrace);
                retBool = false;
            }
            return retBool;
        }

        /// <summary>
        /// 画面で指定された基準値で、基準データを更新する。
        /// </summary>
        /// <param name="dc">DataContextクラス</param>
        /// <param name="setting">画面制御値</param>
        /// <param name="kijyunA">評価基準A</param>
        /// <param name="kijyunB">評価基準B</param>
        /// <returns>処理結果(成功:true 失敗:false)</returns>
        public bool SetDisplayHyokakijyunData(ShukeiDataContext dc, CurrentSettingValues setting,int kijyunA ,int kijyunB)
        {
            // Stores the class-wide base pair as a single record. It first deletes the class's
            // records under KijunCd through the two-argument Delete, then inserts one record whose
            // term, subject and viewpoint codes are all 99.
            bool retBool = true;

            try
            {
                //基準テーブル削除処理
                if (!dc.HYOKA_KIJYUN_DAT.Delete(setting.ClassCd, KijunCd))
                {
                    return false;
                }

                // All three codes are set to KijunCd (99). GetInitReferenceValue finds this record
                // by its subject code of 99, which no real subject uses in this file.
                HYOKA_KIJYUN_DAT kijyunData = new HYOKA_KIJYUN_DAT();
                kijyunData.CLASS_CD = setting.ClassCd;
                kijyunData.GAKKI_CD = KijunCd;
                kijyunData.KYOKA_CD = KijunCd;
                kijyunData.KANTEN_CD = KijunCd;
                kijyunData.HYOKA_KIJYUN_A = kijyunA;
                kijyunData.HYOKA_KIJYUN_B = kijyunB;

                // A failed insert returns false after the delete has already run.
                if (!dc.HYOKA_KIJYUN_DAT.ExecuteParametrerOfInsert(kijyunData))
                {
                    return false;
                }
            }
            catch (Exception ex)
            {
                // An exception is logged here, and the method returns false.
                LoggerWrap.Warning(ex.Message, ex.StackTrace);
                retBool = false;
            }
            return retBool;
        }

        /// <summary>
        /// 基準値の初期値を取得する。
        /// </summary>
        /// <param name="cacheData">評価基準データ</param>
        /// <param name="setting">画面制御値</param>
        /// <returns>リストデータ</returns>
        public List<int> GetInitReferenceValue(List<HYOKA_KIJYUN_DAT> cacheData, CurrentSettingValues setting)
        {
            // Returns exactly two values, A then B, because both branches add two items. Callers
            // can read index 0 and index 1 without a count check.
            List<int> kijyunList = new List<int>();

            // Picks the base records by subject code KijunCd (99) only. Term and viewpoint codes
            // are not checked here.
            List<HYOKA_KIJYUN_DAT> retList = (from q in cacheData where q.KYOKA_CD == KijunCd select q).ToList();

            // With several matches, only the first record in cacheData order is used.
            if (retList.Count > 0)
            {
                kijyunList.Add(retList[0].HYOKA_KIJYUN_A);
                kijyunList.Add(retList[0].HYOKA_KIJYUN_B);
            }
            else
            {
                // With no stored base record, the built-in defaults apply: 90 for A and 60 for B.
                kijyunList.Add(DefHyokaKijyunA);
                kijyunList.Add(DefHyokaKijyunB);
            }

            return kijyunList;
        }

    }
}
