/*
 * Turns the per-term rows of the base youroku logic into one grid row per child, with the youroku
 * row and each term row stacked inside that row. GetGakkiDataOfSetting is the single source of the
 * term list, so the column settings stacked by StackGakkiColumns and the data columns built by
 * CreateHanteiForGridData carry the same name_term suffixes, as long as both are built from the
 * same setting. ReTotalCountEachOfJido recounts A/B/C and 1–5 for each child and term from those
 * suffixed columns. SetHyokaHanteiData writes back only the evaluation and rating columns that end
 * in _99.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using zaltaZo.Base.Extensions;
using zaltaZo.Common.Misc;
using zaltaZo.Common.Utils;
using zaltaZo.Data.Entities;
using zaltaZo.Data.Enums;
using zaltaZo.Data.Models;
using zaltaZo.TsuchihyoInput.Logics;

namespace jalleNo.TsuchihyoInput.Logics
{
    /// <summary>
    /// 学習の記録_要録一覧入力 BLロジック
    /// 児童ごとに一行。行の中に要録(99)と各学期を縦に積み、列名の末尾を学期コードにします
    /// (TOKUTEN_/HYOKA_教科_観点_学期、HANTEI_教科_学期、TOTAL_JIDO_COUNT_記号_学期)。
    /// 入力と登録は要録(_99)の欄です。
    /// </summary>
    public class HyokaGakusyuYourokuItiranLogic : HyokaGakusyuYourokuLogic, IHyokaGakusyuYourokuItiranLogic
    {
        /// <summary>
        /// 要録の学期コード
        /// </summary>
        private const int YourokuGakkiCd = 99;

        /// <summary>
        /// 児童ごとに数える記号 (評価の A・B・C と評定の 1～5)
        /// </summary>
        private static readonly string[] TotalMarks = { "A", "B", "C", "1", "2", "3", "4", "5" };

        /// <summary>
        /// 一行に積む学期 (要録と各学期。年間は積みません)
        /// </summary>
        private List<GakkiData> GetGakkiDataOfSetting(CurrentSettingValues setting)
        {
            // Keeps the terms of the current term system in gakkiList order, which is also the
            // vertical stacking order; the annual term is dropped.
            return gakkiList.Where(q => q.GAKKI_TYPE_CD == setting.GakkiseiCd && q.GAKKI_CD != (int)GAKKI_TYPE.NENKAN).ToList();
        }

        /// <summary>
        /// 学期ごとに持つ列 (得点・評価・評定・児童ごとの集計) なら true
        /// </summary>
        private static bool IsGakkiColumn(string columnName)
        {
            // These four prefixes mark the columns that exist once per term; every other column
            // appears once per child.
            return columnName.StartsWith("TOKUTEN_") || columnName.StartsWith("HYOKA_") || columnName.StartsWith("HANTEI_") || columnName.StartsWith("TOTAL_JIDO_COUNT_");
        }

        /// <summary>
        /// 学期ごとに持つ列を学期の数だけ縦に積みます (列名は key(元の列名) + "_" + 学期コード、見出しは先頭の学期だけ)。
        /// </summary>
        private static List<AddGridColumnSetting> StackGakkiColumns(List<AddGridColumnSetting> columns, List<GakkiData> gakkiData, Func<string, string> key)
        {
            var stacked = new List<AddGridColumnSetting>();
            foreach (var column in columns)
            {
                // Columns that are not per-term are passed through once, unchanged.
                if (!IsGakkiColumn(column.ColumnName))
                {
                    stacked.Add(column);
                    continue;
                }
                for (int i = 0; i < gakkiData.Count; i++)
                {
                    // Each term gets its own DeepCopy, renamed with the term code as a suffix.
                    var copy = column.DeepCopy();
                    copy.ColumnName = key(column.ColumnName) + "_" + gakkiData[i].GAKKI_CD;
                    if (copy.OriginXY != null)
                    {
                        // Copy i is moved i rows down from the base column's position, and only
                        // the top copy keeps its label. Example: HYOKA_1_2 at (5,0) with terms 1,
                        // 2 and 99 in that order becomes HYOKA_1_2_1 at (5,0), then HYOKA_1_2_2 at
                        // (5,1) and HYOKA_1_2_99 at (5,2), both without labels.
                        copy.OriginXY = new[] { copy.OriginXY[0], copy.OriginXY[1] + i };
                        copy.LabelPosition = i == 0 ? copy.LabelPosition : InfragisticsLabelPosition.None;
                    }
                    stacked.Add(copy);
                }
            }
            return stacked;
        }

        /// <summary>
        /// 要録(_99)の評価・評定の列名 (観点の順、教科ごとに評定)
        /// </summary>
        private static string[] GetYourokuColumnNames(DataTable gakushudata)
        {
            // Picks the HYOKA_ and HANTEI_ columns ending in _99 in the table's own column order,
            // and that order decides the kanten order the aggregations see.
            return gakushudata.Columns.Cast<DataColumn>().Select(q => q.ColumnName)
                .Where(q => (q.StartsWith("HYOKA_") || q.StartsWith("HANTEI_")) && q.EndsWith("_" + YourokuGakkiCd)).ToArray();
        }

        /// <summary>
        /// 要録(_99)の評価・評定の列だけのデータテーブル (観点ごと・教科ごとの集計用)
        /// </summary>
        private static DataTable GetYourokuColumns(DataTable gakushudata)
        {
            // ToTable with distinct set to false keeps every row, one per child, but only the _99
            // columns.
            return gakushudata.DefaultView.ToTable(false, GetYourokuColumnNames(gakushudata));
        }

        /// <summary>
        /// 動的列の追加（左）。gakkiCount は児童１人あたりの学期の数。
        /// </summary>
        public List<AddGridColumnSetting> AddDataColumnLeft(CurrentSettingValues setting, out int gakkiCount)
        {
            // gakkiCount tells the caller how many grid rows one child occupies; the left columns
            // themselves come from the base without stacking.
            gakkiCount = GetGakkiDataOfSetting(setting).Count;
            return AddDataColumnLeft();
        }

        /// <summary>
        /// 動的列の追加（右：観点・評価・評定・集計）。児童別要録の列を学期の数だけ積みます。
        /// </summary>
        public List<AddGridColumnSetting> AddDataColumnRight(List<KyokaHasKantenData> kyokaHasKantenData, CurrentSettingValues setting, out List<GakkiData> gakkiData)
        {
            gakkiData = GetGakkiDataOfSetting(setting);
            // The identity key keeps the base column names, so the stacked names are the base name
            // plus the term suffix.
            return StackGakkiColumns(AddDataColumnRight(kyokaHasKantenData, setting), gakkiData, q => q);
        }

        /// <summary>
        /// 動的列の追加（右下：要録の観点ごと・教科ごと・全体の集計）。一覧の集計を要録の欄で作ります。
        /// </summary>
        public List<AddGridColumnSetting> AddDataColumnRightB(List<KyokaHasKantenData> kyokaHasKantenData, CurrentSettingValues setting, out List<GakkiData> gakkiData, DataTable gakushudata)
        {
            gakkiData = GetGakkiDataOfSetting(setting);
            // The aggregations see only the youroku columns, so term values never enter the
            // kanten, kyoka or overall counts.
            var youroku = GetYourokuColumns(gakushudata);
            // 一覧の集計は、児童ごとの TOTAL_JIDO_COUNT_記号 を数え直してから合計します
            foreach (var mark in TotalMarks)
            {
                // These columns are added without a term suffix and hold DBNull in every row of
                // this reduced table.
                youroku.Columns.Add("TOTAL_JIDO_COUNT_" + mark, typeof(int));
            }
            // The base overload receives the reduced table instead of the full grid data.
            return AddDataColumnRightB(kyokaHasKantenData, setting, youroku);
        }

        /// <summary>
        /// 入力後のグリッドデータの、児童ごとの集計を数え直します。
        /// </summary>
        public DataTable UpdateGridData(DataTable gakushudata)
        {
            // Counts are rewritten in place, so the returned table is the same object that was
            // passed in.
            ReTotalCountEachOfJido(gakushudata);
            return gakushudata;
        }

        /// <summary>
        /// Excel 出力の列。一覧の Excel 列を画面と同じ列名で学期の数だけ積みます。
        /// HANTEI_LEFT では教科ごとに評定の列を教科の先頭に置き、観点の列を右へずらします。
        /// </summary>
        public List<AddGridColumnSetting> AddDataColumnExcel(List<KyokaHasKantenData> kyokaHasKantenData, CurrentSettingValues setting, EXCELOUTEPUT_TYPE xlsType, out List<GakkiData> gakkiData)
        {
            gakkiData = GetGakkiDataOfSetting(setting);
            // 要録には変換マスタ (C4th の教科設定) が無いので、空の一覧を渡して全教科を出力します。
            var convKyokaData = new List<KyokaData>();
            // 一覧の Excel 列は TOKUTEN_/HYOKA_教科_学期_観点。学期の部分を除いて積みます。
            Func<string, string> key = q => q.StartsWith("TOKUTEN_") || q.StartsWith("HYOKA_") ? string.Join("_", q.Split('_').Where((p, i) => i != 2)) : q;
            // The key removes the term segment at index 2 of TOKUTEN_ and HYOKA_ names before the
            // term code is appended again. Example: HYOKA_3_1_2 splits into HYOKA, 3, 1 and 2,
            // drops the 1, and for term 99 becomes HYOKA_3_2_99, which is the screen's column
            // name. HANTEI_ and TOTAL_JIDO_COUNT_ names are kept as they are.
            var columns = StackGakkiColumns(AddDataColumnExcel(kyokaHasKantenData, convKyokaData, setting), gakkiData, key);
            // Any layout other than HANTEI_LEFT keeps the positions returned by the base.
            if (xlsType != EXCELOUTEPUT_TYPE.HANTEI_LEFT)
            {
                return columns;
            }
            foreach (var kyoka in kyokaHasKantenData)
            {
                string kyokaCd = kyoka.KYOKA_CD.ToString("0");
                var head = columns.FirstOrDefault(q => q.ColumnName == "HEAD_KYOKA_" + kyokaCd);
                // A kyoka without a header, or with a header that has no position or span, is left
                // as it is.
                if (head == null || head.OriginXY == null || head.SpanXY == null)
                {
                    continue;
                }
                int left = head.OriginXY[0];
                // left to right-1 is the horizontal band that the kyoka header covers.
                int right = left + head.SpanXY[0];
                Func<AddGridColumnSetting, bool> isHantei = q => q.ColumnName.StartsWith("HANTEI_" + kyokaCd + "_") || q.ColumnName == "HEAD_HANTEI_" + kyokaCd;
                foreach (var column in columns.Where(q => q.OriginXY != null && q != head && q.OriginXY[0] >= left && q.OriginXY[0] < right))
                {
                    // Inside that band the rating columns move to the first column and every other
                    // column shifts one place right, keeping its row, so all stacked term copies
                    // move together. Example: a header at x=4 with span 3, kanten at x=4 and 5 and
                    // the rating at x=6 end with the rating at 4 and the kanten at 5 and 6. The
                    // settings are changed in place in the returned list.
                    column.OriginXY = new int[] { isHantei(column) ? left : column.OriginXY[0] + 1, column.OriginXY[1] };
                }
            }
            return columns;
        }

        /// <summary>
        /// 児童の一覧 (組・児童コード・出席番号・名前・年度)
        /// </summary>
        public DataTable GetJidoData(List<JidoData> jidoData, CurrentSettingValues setting)
        {
            // Rows follow attendance number order.
            var table = new DataTable();
            table.Columns.Add("CLASS_CD", typeof(int));
            table.Columns.Add("JIDO_CD", typeof(int));
            table.Columns.Add("SYUSSEKI_BANGO", typeof(int));
            table.Columns.Add("JIDO_NAME", typeof(string));
            table.Columns.Add("NENDO", typeof(int));
            foreach (var jido in jidoData.OrderBy(q => q.SYUSSEKI_BANGO))
            {
                // When SYUSSEKI_BANGO is null the boxed value is null, and DBNull is stored
                // instead.
                table.Rows.Add(jido.CLASS_CD, jido.JIDO_CD, (object)jido.SYUSSEKI_BANGO ?? DBNull.Value, jido.JIDO_NAME, setting.Nendo);
            }
            return table;
        }

        /// <summary>
        /// クラス全員分の学習の記録データ。児童別要録の学期ごとの行を、児童ごとの一行に学期を積んで並べ直します
        /// (学期名は GAKKI_DISP_学期)。isTotalCount のとき児童ごとの集計も数えます。
        /// </summary>
        public new DataTable CreateHanteiForGridData(List<KyokaHasKantenData> kyokaHasKantenData, List<JidoTokutenData> jidoTotatudoData, List<JidoTokutenData> jidoKanitaiData, List<JidoTokutenData> jidoHyokaHanteiData, List<HyokakijyunData> hyokaKijyunData, List<JidoData> jidoData, CurrentSettingValues setting, bool isTotalCount)
        {
            // The base always builds its per-term rows with totals, whatever isTotalCount is;
            // those totals are copied into the new rows and are recounted only when isTotalCount
            // is true.
            var gakkiRows = base.CreateHanteiForGridData(kyokaHasKantenData, jidoTotatudoData, jidoKanitaiData, jidoHyokaHanteiData, hyokaKijyunData, jidoData, setting, true);
            var gakkiData = GetGakkiDataOfSetting(setting);
            // Term columns are taken from the base table by prefix, and each of them is repeated
            // once per term in the result.
            var gakkiColumns = gakkiRows.Columns.Cast<DataColumn>().Where(q => IsGakkiColumn(q.ColumnName)).ToList();

            var table = new DataTable();
            foreach (var name in new[] { "NENDO", "CLASS_CD", "JIDO_CD", "SYUSSEKI_BANGO", "GAKKI_CD" })
            {
                table.Columns.Add(name, typeof(int));
            }
            table.Columns.Add("JIDO_NAME", typeof(string));
            gakkiData.ForEach(g => table.Columns.Add("GAKKI_DISP_" + g.GAKKI_CD, typeof(string)));
            // The term is nested inside each column, e.g. HYOKA_1_2_1, HYOKA_1_2_2 and
            // HYOKA_1_2_99, and each copy keeps the base column's data type.
            gakkiColumns.ForEach(c => gakkiData.ForEach(g => table.Columns.Add(c.ColumnName + "_" + g.GAKKI_CD, c.DataType)));

            // One result row is made for each distinct JIDO_CD; the child fields come from the
            // first base row of that child.
            foreach (var jidoRows in gakkiRows.Rows.Cast<DataRow>().GroupBy(q => q["JIDO_CD"]))
            {
                var first = jidoRows.First();
                var row = table.NewRow();
                row["NENDO"] = first["NENDO"];
                row["CLASS_CD"] = first["CLASS_CD"];
                row["JIDO_CD"] = first["JIDO_CD"];
                // 児童別要録の SYUSSEKI_BANGO は学期の行番号。児童の出席番号は JIDO_SYUSSEKI_BANGO。
                row["SYUSSEKI_BANGO"] = first["JIDO_SYUSSEKI_BANGO"];
                row["JIDO_NAME"] = first["JIDO_NAME"];
                // 入力する行は要録 (画面の貼り付けがロックを学期で確認します)
                row["GAKKI_CD"] = YourokuGakkiCd;
                foreach (var gakki in gakkiData)
                {
                    // First throws InvalidOperationException when a child has no base row for one
                    // of the terms, so the base rows must cover every term of the setting.
                    var gakkiRow = jidoRows.First(q => (int)q["GAKKI_CD"] == gakki.GAKKI_CD);
                    row["GAKKI_DISP_" + gakki.GAKKI_CD] = gakki.GAKKI_NAME;
                    // Example: child 10 with base rows for terms 1, 2 and 99 becomes one row whose
                    // HYOKA_1_2_1, _2 and _99 cells hold the three base HYOKA_1_2 values.
                    gakkiColumns.ForEach(c => row[c.ColumnName + "_" + gakki.GAKKI_CD] = gakkiRow[c]);
                }
                table.Rows.Add(row);
            }
            if (isTotalCount)
            {
                ReTotalCountEachOfJido(table);
            }
            return table;
        }

        /// <summary>
        /// 児童ごと・学期ごとに、評価の A・B・C と評定の 1～5 の数を TOTAL_JIDO_COUNT_記号_学期 に数え直します。
        /// </summary>
        public new void ReTotalCountEachOfJido(DataTable gaksyuDataTable)
        {
            // Term codes are read back from the GAKKI_DISP_ column names, so the table needs a
            // TOTAL_JIDO_COUNT_mark_term column for every mark and term.
            var terms = gaksyuDataTable.Columns.Cast<DataColumn>().Where(q => q.ColumnName.StartsWith("GAKKI_DISP_")).Select(q => q.ColumnName.Substring("GAKKI_DISP_".Length)).ToList();
            foreach (DataRow row in gaksyuDataTable.Rows)
            {
                foreach (var term in terms)
                {
                    // The cells of a term are the columns whose name ends in _term; the
                    // GAKKI_DISP_ and count columns also match, but the prefix test below filters
                    // them out.
                    var cells = gaksyuDataTable.Columns.Cast<DataColumn>().Where(q => q.ColumnName.EndsWith("_" + term)).ToList();
                    foreach (var mark in TotalMarks)
                    {
                        // Digit marks count HANTEI_ cells and letter marks count HYOKA_ cells,
                        // matching the cell text exactly. Example: for term 1, HYOKA_1_1_1 = A,
                        // HYOKA_1_2_1 = A and HANTEI_1_1 = 3 give TOTAL_JIDO_COUNT_A_1 = 2 and
                        // TOTAL_JIDO_COUNT_3_1 = 1, and 0 for every other mark.
                        row["TOTAL_JIDO_COUNT_" + mark + "_" + term] = cells.Count(q => q.ColumnName.StartsWith(char.IsDigit(mark[0]) ? "HANTEI_" : "HYOKA_") && row[q].ToString() == mark);
                    }
                }
            }
        }

        /// <summary>
        /// 観点ごと・教科ごとの要録の A・B・C の数 (観点の順、教科ごとに評定)。
        /// </summary>
        public new List<int[]> GetTotalCountEachOfKanten(DataTable gaksyuDataTable, bool isPrint = true)
        {
            // Only the _99 columns reach the base count, so the result follows the youroku kanten
            // in GetYourokuColumnNames order.
            return base.GetTotalCountEachOfKanten(GetYourokuColumns(gaksyuDataTable), isPrint);
        }

        /// <summary>
        /// 全児童の要録(_99)の評価・評定を登録します。児童ごとに要録の行を消し、入力のある欄を入れ直します。
        /// </summary>
        public new bool SetHyokaHanteiData(TsuchihyoDataContext dc, DataTable jidoHyokaHanteiDataTable, CurrentSettingValues setting)
        {
            try
            {
                // The column names are taken once, and the same _99 columns are written for every
                // child.
                var columns = GetYourokuColumnNames(jidoHyokaHanteiDataTable);
                foreach (DataRow row in jidoHyokaHanteiDataTable.Rows)
                {
                    var jidoCd = (int)row["JIDO_CD"];
                    // A child's stored rows are deleted before the new rows are inserted, so a
                    // blank cell clears the stored value instead of keeping it. A failed delete
                    // stops the whole save with false, and this method does not undo children
                    // already written.
                    if (!dc.GAKUSYU_DAT.DeleteByClassCdAndJidoCd(setting.ClassCd, jidoCd, true))
                    {
                        return false;
                    }
                    // Insert preparation is repeated for each child, right after that child's
                    // delete.
                    dc.GAKUSYU_DAT.SetPrepareOfInsert();
                    foreach (var column in columns)
                    {
                        var value = row[column].ToNullOrString();
                        // Empty cells are skipped, so nothing is stored for them after the delete.
                        if (string.IsNullOrEmpty(value))
                        {
                            continue;
                        }
                        // HYOKA_教科_観点_99 は観点の評価、HANTEI_教科_99 は教科の評定 (観点コード 9)
                        var ids = column.Split('_');
                        // Example: HYOKA_2_3_99 gives kyoka 2 and kanten 3, while HANTEI_2_99 has
                        // only three parts and gets HanteiCode as its kanten. The cell text is
                        // converted by GetValueOfIndex before it is stored.
                        var gakusyu = new GAKUSYU_DAT
                        {
                            GAKUNEN_CD = setting.GakunenCd,
                            CLASS_CD = setting.ClassCd,
                            GAKKI_CD = YourokuGakkiCd,
                            JIDO_CD = jidoCd,
                            KYOKA_CD = int.Parse(ids[1]),
                            KANTEN_CD = ids.Length == 4 ? int.Parse(ids[2]) : HanteiCode,
                            HYOKA_HANTEI = GetValueOfIndex(value)
                        };
                        if (!dc.GAKUSYU_DAT.ExecuteParametrerOfInsert(gakusyu))
                        {
                            return false;
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                // A parse error or database exception is logged and reported as false, stopping at
                // the same point as a failed delete or insert.
                LoggerWrap.Warning(ex.Message, ex.StackTrace);
                return false;
            }
            return true;
        }
    }
}
