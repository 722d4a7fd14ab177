/*
 * Builds, saves and applies, per subject, the thresholds that turn a sum of viewpoint marks into a
 * grade. GetStageCount fixes the number of grades at 3, 4 or 5, and every other method reads it,
 * so the grid columns, the default thresholds, the stored KIJYUN_A–D values and the calculated
 * grade all follow the same count. Thresholds come from rows saved for the class or, when none
 * exist, from a percentage of the subject's full-marks total. GetAutoHyoteiDataEachOfGakunen lays
 * them out as a DataTable, SetAutoHyoteiData writes the edited table back by deleting and
 * reinserting, and GetValueHyoteiByAutoCalc turns a sum into a grade.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Xml.Linq;
using jalleNo.Common.Logics;
using jalleNo.TsuchihyoInput.Logics;
using zaltaZo.Common.Logics;
using zaltaZo.Common.Misc;
using zaltaZo.Common.Utils;
using zaltaZo.Data.Entities;
using zaltaZo.Data.Enums;
using zaltaZo.Data.Models;
using zaltaZo.Settei.Logics;

namespace jalleNo.Settei.Logics
{
    /// <summary>
    /// 設定_自動評定の設定 BLロジック
    /// 教科ごとに、観点の評価(A=3, B=2, C=1)の合計がどこまであれば評定をいくつにするかの基準を扱います。
    /// </summary>
    public class SetteiAutoHyoteiLogic : BaseLogic, ISetteiAutoHyoteiLogic
    {
        /// <summary>評定基準の列 (A が最上位。E は最下位の基準を表示用に写したもの)</summary>
        private static readonly string[] KijyunColumnSuffix = { "A", "B", "C", "D", "E" };

        /// <summary>観点の評価の最大値 (A)</summary>
        private const int MaxValueOfKanten = 3;

        /// <summary>
        /// グリッド表示寸法を取得
        /// </summary>
        public override void SetScaleOfGrid(CurrentSettingValues setting)
        {
            // AddDataColumnLeft sizes its columns from the values set here, so this must run
            // first; large-font mode changes widths, heights and fonts, while NARROW_HEIGHT stays
            // 21.
            gridScaleData = new GridScaleData();
            gridScaleData.DUMMY_WIDTH = 1;
            gridScaleData.HYOKA_NAME_WIDTH = setting.AppRecodeData.IsLargeFontMode ? 180 : 120;
            gridScaleData.DEFAULT_WIDTH = setting.AppRecodeData.IsLargeFontMode ? 52 : 35;
            gridScaleData.DEFAULT_HEIGHT = setting.AppRecodeData.IsLargeFontMode ? 35 : 30;
            gridScaleData.NARROW_HEIGHT = 21;
            gridScaleData.FONT_SIZE_CAPTION = setting.AppRecodeData.IsLargeFontMode ? 14f : 9f;
            gridScaleData.FONT_SIZE_SCORE = setting.AppRecodeData.IsLargeFontMode ? 16f : 11f;
        }

        /// <summary>
        /// 評定段階の数 (要録は常に３段階)
        /// </summary>
        private int GetStageCount(CurrentSettingValues setting)
        {
            if (setting.AppRecodeData.AutoHyoteiType == AUTO_HYOTEI_TYPE.YOUROKU)
            {
                return 3;
            }
            // Any HyoteiStageCd other than 4 or 5 falls back to 3, so the result is always 3, 4 or
            // 5; indexes such as stage − 2 and the four-entry threshold arrays stay in range only
            // for these counts.
            return setting.HyoteiStageCd == 4 || setting.HyoteiStageCd == 5 ? setting.HyoteiStageCd : 3;
        }

        /// <summary>
        /// 動的列の追加（左）：教科名・観点評価の総計・評定段階ごとの基準
        /// </summary>
        public List<AddGridColumnSetting> AddDataColumnLeft(CurrentSettingValues setting)
        {
            var listColumn = new List<AddGridColumnSetting>();
            int col = 0;
            listColumn.Add(new AddGridColumnSetting
            {
                ColumnName = "KYOKA_NAME",
                HeaderCaption = "教科",
                OriginXY = new int[] { col++, 0 },
                SpanXY = new int[] { 1, 1 },
                PreferredCellSizeWH = new Size(gridScaleData.HYOKA_NAME_WIDTH, gridScaleData.DEFAULT_HEIGHT),
                PreferredLabelSizeWH = new Size(gridScaleData.HYOKA_NAME_WIDTH, gridScaleData.DEFAULT_HEIGHT),
                LabelPosition = InfragisticsLabelPosition.Top,
                HeaderTextHAlign = InfragisticsHAlign.Center,
                TextHAlign = InfragisticsHAlign.Left,
                BackColor = Color.LemonChiffon,
                IsReadOnly = true,
                CellFontSize = gridScaleData.FONT_SIZE_CAPTION,
                HeaderFontSize = gridScaleData.FONT_SIZE_CAPTION
            });
            listColumn.Add(new AddGridColumnSetting
            {
                ColumnName = "HYOTEI_SOKEI",
                HeaderCaption = "総計",
                OriginXY = new int[] { col++, 0 },
                SpanXY = new int[] { 1, 1 },
                PreferredCellSizeWH = new Size(gridScaleData.DEFAULT_WIDTH * 2, gridScaleData.DEFAULT_HEIGHT),
                PreferredLabelSizeWH = new Size(gridScaleData.DEFAULT_WIDTH * 2, gridScaleData.DEFAULT_HEIGHT),
                LabelPosition = InfragisticsLabelPosition.Top,
                HeaderTextHAlign = InfragisticsHAlign.Center,
                TextHAlign = InfragisticsHAlign.Center,
                BackColor = Color.LemonChiffon,
                IsReadOnly = true,
                CellFontSize = gridScaleData.FONT_SIZE_CAPTION,
                HeaderFontSize = gridScaleData.FONT_SIZE_CAPTION
            });

            // All five threshold columns are always added to match the DataTable; with stage 3, A,
            // B and C show as grades 3, 2 and 1, and D and E become hidden inner columns.
            int stage = GetStageCount(setting);
            for (int i = 0; i < KijyunColumnSuffix.Length; i++)
            {
                // The grade of column i is stage - i; the last column is the lowest grade and
                // only mirrors the threshold above it, so it can't be edited.
                bool isUsed = i < stage;
                // Every column from the lowest grade onward is read-only and only the lowest
                // grade's column is tinted, so with stage 4 the user edits A, B and C while D only
                // shows the mirrored value.
                listColumn.Add(new AddGridColumnSetting
                {
                    ColumnName = "HYOTEI_KIJYUN_" + KijyunColumnSuffix[i],
                    HeaderCaption = isUsed ? (stage - i).ToString() : string.Empty,
                    OriginXY = new int[] { col++, 0 },
                    SpanXY = new int[] { 1, 1 },
                    PreferredCellSizeWH = new Size(gridScaleData.DEFAULT_WIDTH * 2, gridScaleData.DEFAULT_HEIGHT),
                    PreferredLabelSizeWH = new Size(gridScaleData.DEFAULT_WIDTH * 2, gridScaleData.DEFAULT_HEIGHT),
                    LabelPosition = InfragisticsLabelPosition.Top,
                    HeaderTextHAlign = InfragisticsHAlign.Center,
                    TextHAlign = InfragisticsHAlign.Center,
                    BackColor = i == stage - 1 ? Color.LemonChiffon : Color.White,
                    IsReadOnly = i >= stage - 1,
                    InnerFlg = !isUsed,
                    CellFontSize = gridScaleData.FONT_SIZE_SCORE,
                    HeaderFontSize = gridScaleData.FONT_SIZE_CAPTION
                });
            }
            // KYOKA_CD is kept as a hidden column because SetAutoHyoteiData reads it from each row
            // to key the saved thresholds.
            listColumn.Add(new AddGridColumnSetting { ColumnName = "KYOKA_CD", HeaderCaption = string.Empty, InnerFlg = true });
            return listColumn;
        }

        /// <summary>
        /// 動的列の追加（右）：右側の列はありません。
        /// </summary>
        public List<AddGridColumnSetting> AddDataColumnRight()
        {
            return new List<AddGridColumnSetting>();
        }

        /// <summary>
        /// 教科毎観点データを取得 (通知表の学習の記録と同じ観点)
        /// </summary>
        public List<KyokaHasKantenData> GetKyokaHasKantenData(XElement xelm, List<KyokaData> kyokaData,
            List<KantenData> kantenData, CurrentSettingValues setting, bool isGengoMode)
        {
            return new HyokaGakusyuItiranLogic().GetKyokaHasKantenData(xelm, kyokaData, kantenData, setting, isGengoMode);
        }

        /// <summary>
        /// 教科ごとの評定基準を取得します。クラスに保存した基準が無い教科は、評定段階の初期値から作ります。
        /// </summary>
        public List<HyoteikijyunData> GetAutoHyoteiKijyunData(List<HYOTEI_KIJYUN_DAT> cacheData,
            List<KyokaHasKantenData> kyokaData, CurrentSettingValues setting)
        {
            var ret = new List<HyoteikijyunData>();
            try
            {
                // IS_YOUROKU is stored as a byte, 1 for the YOUROKU type and 0 otherwise, so saved
                // rows of the two types never mix.
                byte isYouroku = (byte)(setting.AppRecodeData.AutoHyoteiType == AUTO_HYOTEI_TYPE.YOUROKU ? 1 : 0);
                int[] defaults = GetDefaultHyoteiKijyunByStage(setting);
                int stage = GetStageCount(setting);
                foreach (var kyoka in kyokaData)
                {
                    // A saved row must match class, subject and type; the first match wins, and
                    // its four values are copied unchanged whatever the current stage count, since
                    // readers look only at the first stage − 1 of them.
                    var saved = cacheData.FirstOrDefault(q => q.CLASS_CD == setting.ClassCd && q.KYOKA_CD == kyoka.KYOKA_CD && q.IS_YOUROKU == isYouroku);
                    if (saved != null)
                    {
                        ret.Add(new HyoteikijyunData
                        {
                            CLASS_CD = saved.CLASS_CD,
                            KYOKA_CD = saved.KYOKA_CD,
                            KIJYUN_A = saved.KIJYUN_A,
                            KIJYUN_B = saved.KIJYUN_B,
                            KIJYUN_C = saved.KIJYUN_C,
                            KIJYUN_D = saved.KIJYUN_D
                        });
                        continue;
                    }
                    // Because stage is at least 3, A and B are always filled, C needs 4 or more
                    // and D needs 5. Example for stage 4 with four viewpoints: sokei is 12, A, B
                    // and C come from (12, 85), (12, 65) and (12, 45), and D stays null.
                    int sokei = GetSokei(kyoka);
                    ret.Add(new HyoteikijyunData
                    {
                        CLASS_CD = setting.ClassCd,
                        KYOKA_CD = kyoka.KYOKA_CD,
                        KIJYUN_A = stage > 1 ? GetSumHyoteiByKantenSokei(sokei, defaults[0]) : (int?)null,
                        KIJYUN_B = stage > 2 ? GetSumHyoteiByKantenSokei(sokei, defaults[1]) : (int?)null,
                        KIJYUN_C = stage > 3 ? GetSumHyoteiByKantenSokei(sokei, defaults[2]) : (int?)null,
                        KIJYUN_D = stage > 4 ? GetSumHyoteiByKantenSokei(sokei, defaults[3]) : (int?)null
                    });
                }
            }
            catch (Exception ex)
            {
                LoggerWrap.Error(ex.Message, ex.StackTrace);
                // Failures are logged and rethrown wrapped in ApplicationException, so callers get
                // an exception rather than a partial list.
                throw new ApplicationException("評定基準の取得処理に失敗しました。", ex);
            }
            return ret;
        }

        /// <summary>
        /// 教科の観点の評価がすべて A のときの合計
        /// </summary>
        private int GetSokei(KyokaHasKantenData kyoka)
        {
            // A subject without viewpoint data counts as 0; three viewpoints give 3 × 3 = 9.
            return (kyoka.KantenData == null ? 0 : kyoka.KantenData.Count) * MaxValueOfKanten;
        }

        /// <summary>
        /// 観点の評価の合計から評定を求めます。基準を上から順に見て、最初に届いた基準の段階を返し、
        /// どれにも届かなければ 1。教科の基準が無ければ null。
        /// </summary>
        public string GetValueHyoteiByAutoCalc(List<HyoteikijyunData> hyoteiKijyunData, int kyokaCd, int hyokaCount,
            CurrentSettingValues setting)
        {
            // Only the first entry with this subject code is used.
            var kijyun = hyoteiKijyunData.FirstOrDefault(q => q.KYOKA_CD == kyokaCd);
            if (kijyun == null)
            {
                return null;
            }
            int stage = GetStageCount(setting);
            int?[] thresholds = { kijyun.KIJYUN_A, kijyun.KIJYUN_B, kijyun.KIJYUN_C, kijyun.KIJYUN_D };
            // Example with stage 3, KIJYUN_A 10 and KIJYUN_B 6: a sum of 11 meets A and gives "3",
            // 7 meets only B and gives "2", and 5 meets neither and gives "1".
            for (int i = 0; i < stage - 1; i++)
            {
                // A null threshold is skipped rather than treated as zero, so that grade cannot be
                // reached and the check moves to the next lower one.
                if (thresholds[i].HasValue && hyokaCount >= thresholds[i].Value)
                {
                    return (stage - i).ToString();
                }
            }
            return "1";
        }

        /// <summary>
        /// 自動評定設定画面のグリッドデータ (教科ごとに総計と評定基準)
        /// </summary>
        public DataTable GetAutoHyoteiDataEachOfGakunen(List<HYOTEI_KIJYUN_DAT> cacheData,
            List<KyokaHasKantenData> kyokaData, CurrentSettingValues setting)
        {
            // Columns HYOTEI_KIJYUN_A to E are always created to match the grid from
            // AddDataColumnLeft, even when fewer grades are used; cells never written stay DBNull.
            var dt = new DataTable();
            dt.Columns.Add("KYOKA_CD", typeof(int));
            dt.Columns.Add("KYOKA_NAME", typeof(string));
            dt.Columns.Add("HYOTEI_SOKEI", typeof(int));
            foreach (var suffix in KijyunColumnSuffix)
            {
                dt.Columns.Add("HYOTEI_KIJYUN_" + suffix, typeof(int));
            }

            int stage = GetStageCount(setting);
            var kijyunList = GetAutoHyoteiKijyunData(cacheData, kyokaData, setting);
            foreach (var kyoka in kyokaData)
            {
                // First finds an entry here because GetAutoHyoteiKijyunData adds one for every
                // subject in the same kyokaData.
                var kijyun = kijyunList.First(q => q.KYOKA_CD == kyoka.KYOKA_CD);
                int?[] thresholds = { kijyun.KIJYUN_A, kijyun.KIJYUN_B, kijyun.KIJYUN_C, kijyun.KIJYUN_D };
                var row = dt.NewRow();
                row["KYOKA_CD"] = kyoka.KYOKA_CD;
                row["KYOKA_NAME"] = kyoka.KYOKA_NAME;
                row["HYOTEI_SOKEI"] = GetSokei(kyoka);
                for (int i = 0; i < stage - 1; i++)
                {
                    // A null threshold becomes DBNull, since the DataRow indexer does not accept a
                    // plain null.
                    row["HYOTEI_KIJYUN_" + KijyunColumnSuffix[i]] = (object)thresholds[i] ?? DBNull.Value;
                }
                // The lowest grade shows the threshold of the grade above it as its upper bound.
                row["HYOTEI_KIJYUN_" + KijyunColumnSuffix[stage - 1]] = (object)thresholds[stage - 2] ?? DBNull.Value;
                // Example for stage 5: A to D take the four thresholds and E repeats D; for stage
                // 3, A and B are filled, C repeats B, and D and E stay DBNull.
                dt.Rows.Add(row);
            }
            return dt;
        }

        /// <summary>
        /// 評定段階ごとの基準の初期値 (総計に対する割合 %、A から E の順)
        /// </summary>
        public int[] GetDefaultHyoteiKijyunByStage(CurrentSettingValues setting)
        {
            // Only the first stage − 1 percentages are read when thresholds are built; for stage
            // 3, 80 and 50 become A and B.
            switch (GetStageCount(setting))
            {
                case 5:
                    return new int[] { 90, 75, 55, 35, 35 };
                case 4:
                    return new int[] { 85, 65, 45, 45, 0 };
                default:
                    return new int[] { 80, 50, 50, 0, 0 };
            }
        }

        /// <summary>
        /// 総計と割合から評定基準の値を求めます (四捨五入)。
        /// </summary>
        public int GetSumHyoteiByKantenSokei(int sokei, int omomi)
        {
            // The calculation itself happens in GetValueOfOmomi; omomi is a percentage such as
            // those from GetDefaultHyoteiKijyunByStage.
            return GetValueOfOmomi(sokei, omomi);
        }

        /// <summary>
        /// グリッドの評定基準をクラスの評定基準として保存します。
        /// </summary>
        public bool SetAutoHyoteiData(TsuchihyoDataContext dc, DataTable autoHyotei, CurrentSettingValues setting)
        {
            try
            {
                byte isYouroku = (byte)(setting.AppRecodeData.AutoHyoteiType == AUTO_HYOTEI_TYPE.YOUROKU ? 1 : 0);
                // The class's rows of this type are deleted first so saving replaces them instead
                // of adding duplicates; a failed delete stops before any insert.
                if (!dc.HYOTEI_KIJYUN_DAT.DeleteByClassCdAndIsYouroku(setting.ClassCd, isYouroku))
                {
                    return false;
                }
                // Insert preparation runs once, ahead of every ExecuteParametrerOfInsert in the
                // loop.
                dc.HYOTEI_KIJYUN_DAT.SetPrepareOfInsert();
                int stage = GetStageCount(setting);
                foreach (DataRow row in autoHyotei.Rows)
                {
                    // Only indexes below stage − 1 are read, so the mirrored lowest-grade column
                    // and hidden columns are never stored, and an empty cell becomes null; with
                    // stage 4, A, B and C are read and D is saved as null.
                    Func<int, int?> kijyun = i => i < stage - 1 && !row.IsNull("HYOTEI_KIJYUN_" + KijyunColumnSuffix[i])
                                                    ? Convert.ToInt32(row["HYOTEI_KIJYUN_" + KijyunColumnSuffix[i]]) : (int?)null;
                    var data = new HYOTEI_KIJYUN_DAT
                    {
                        CLASS_CD = setting.ClassCd,
                        KYOKA_CD = Convert.ToInt32(row["KYOKA_CD"]),
                        KIJYUN_A = kijyun(0),
                        KIJYUN_B = kijyun(1),
                        KIJYUN_C = kijyun(2),
                        KIJYUN_D = kijyun(3),
                        IS_YOUROKU = isYouroku
                    };
                    // A failed insert returns false at once; later rows are not attempted.
                    if (!dc.HYOTEI_KIJYUN_DAT.ExecuteParametrerOfInsert(data))
                    {
                        return false;
                    }
                }
                return true;
            }
            catch (Exception ex)
            {
                // Unlike GetAutoHyoteiKijyunData, errors here are logged and reported as false
                // rather than thrown.
                LoggerWrap.Error(ex.Message, ex.StackTrace);
                return false;
            }
        }

        /// <summary>
        /// 自動評定するかをクラスの設定として保存します (要録は IS_AUTO_HYOTEI_OF_YOUROKU)。
        /// </summary>
        public bool SetAutoHyoteiSetting(ConfigDataContext dc, bool isAuto, CurrentSettingValues setting)
        {
            try
            {
                dc.CONFIG_INFO_DAT.SetPrepareOfUpdateOrInsertByClass();
                // The setting is keyed by class alone, with GAKUNEN_CD and TEACHER_CD set to -1,
                // and the flag is stored as the string "1" or "0".
                var data = new CONFIG_INFO_DAT
                {
                    TYPE_CD = (int)CONFIG_INFO_TYPE.CLASS,
                    GAKUNEN_CD = -1,
                    CLASS_CD = setting.ClassCd,
                    TEACHER_CD = -1,
                    KEY_NAME = setting.AppRecodeData.AutoHyoteiType == AUTO_HYOTEI_TYPE.YOUROKU ? "IS_AUTO_HYOTEI_OF_YOUROKU" : "IS_AUTO_HYOTEI",
                    KEY_VALUE = isAuto ? "1" : "0"
                };
                return dc.CONFIG_INFO_DAT.ExecuteParametrerOfUpdateOrInsert(data);
            }
            catch (Exception ex)
            {
                // A failure is logged as a warning and reported as false.
                LoggerWrap.Warning(ex.Message, ex.StackTrace);
                return false;
            }
        }
    }
}
