/*
 * Builds the per-student grid tables for the overall-findings input screen and writes edited grid
 * rows back through the data context. Both CreateSogoSyokenForGridData overloads build the same
 * seven-column table with one row per selected student per semester of the current semester type.
 * Each fills NAIYO from saved SOGO_SYOKEN_DAT records that match on semester and student: one
 * overload takes those records from a caller's cache, and the other loads them by class code.
 * GetGakkiListData produces a separate numbered list of those semesters. SetSogoSyokenData deletes
 * the stored records for the current class and student, then inserts one record per grid row, so
 * it expects rows shaped like the grid tables.
 */
using zaltaZo.Common.Logics;
using zaltaZo.Common.Utils;
using zaltaZo.Data.Entities;
using zaltaZo.Data.Enums;
using zaltaZo.Data.Models;
using zaltaZo.TsuchihyoInput;
using zaltaZo.TsuchihyoInput.Logics;
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;

namespace jalleNo.TsuchihyoInput.Logics
{
    /// <summary>
    /// 評価総合所見入力の児童別ロジッククラス。
    /// </summary>
    public class HyokaSogoSyokenJidoLogic : HyokaSogoSyokenItiranLogic,
        IHyokaSogoSyokenJidoLogic
    {
        /// <summary>
        /// コンストラクタ。
        /// </summary>
        public HyokaSogoSyokenJidoLogic()
        {
            // The page type is held in the base class, so every instance of this logic reports the
            // per-student input type.
            pageType = PAGE_INPUT_TYPE.JIDO;
        }

        /// <summary>
        /// 評価総合所見入力（児童別）画面の学期別グリッドのデータ取得を行います。
        /// </summary>
        /// <param name="setting">設定値</param>
        /// <returns>取得データ</returns>
        public DataTable GetGakkiListData(CurrentSettingValues setting)
        {
            DataTable selectTable = new DataTable();
            try
            {
                // The rows reuse the student-grid column names, with the semester name stored in
                // JIDO_NAME and a running number in SYUSSEKI_BANGO.
                selectTable.Columns.Add("SYUSSEKI_BANGO", typeof(int));
                selectTable.Columns.Add("JIDO_NAME", typeof(string));

                // Only semesters whose GAKKI_TYPE_CD equals setting.GakkiseiCd are listed, in the
                // order of the inherited gakuki collection; if none match, the table has its
                // columns but no rows.
                List<GakkiData> gakkiList = gakuki.Where(q => q.GAKKI_TYPE_CD == setting.GakkiseiCd).ToList();
                int i = 0;
                foreach (GakkiData gakki in gakkiList)
                {
                    DataRow newRow = selectTable.NewRow();
                    // The pre-increment numbers rows from 1, so three semesters get 1, 2 and 3.
                    newRow["SYUSSEKI_BANGO"] = ++i;
                    newRow["JIDO_NAME"] = gakki.GAKKI_NAME;
                    selectTable.Rows.Add(newRow);
                }
            }
            catch (Exception ex)
            {
                // Any failure is logged and rethrown as an ApplicationException that keeps the
                // original as InnerException, so callers catch a single exception type.
                LoggerWrap.Error(ex.Message, ex.StackTrace);
                throw new ApplicationException("学期データの取得に失敗しました。", ex);
            }

            return selectTable;
        }

        /// <summary>
        /// 評価総合所見入力（児童別）のグリッド用のデータに成形を行います。
        /// </summary>
        /// <param name="cacheData">TSUCHIHYOテーブルの評価総合所見のキャッシュデータ</param>
        /// <param name="jidoData">児童データ</param>
        /// <param name="setting">設定値</param>
        /// <param name="isJidoAll">児童がすべて選択時はTrue、それ以外はFalse</param>
        /// <returns>編集後のデータ</returns>
        public DataTable CreateSogoSyokenForGridData(List<SOGO_SYOKEN_DAT> cacheData, List<JidoData> jidoData, CurrentSettingValues setting, bool isJidoAll)
        {
            DataTable selectTable = new DataTable();
            try
            {
                // DataTableの生成
                selectTable.Columns.Add("SYUSSEKI_BANGO", typeof(int));
                // SetSogoSyokenData later reads GAKKI_CD, JIDO_CD and NAIYO back from this table,
                // so it relies on these column names and int types.
                selectTable.Columns.Add("JIDO_SYUSSEKI_BANGO", typeof(int));
                selectTable.Columns.Add("JIDO_CD", typeof(int));
                selectTable.Columns.Add("JIDO_NAME", typeof(string));
                selectTable.Columns.Add("NAIYO", typeof(string));
                selectTable.Columns.Add("GAKKI_NAME", typeof(string));
                selectTable.Columns.Add("GAKKI_CD", typeof(int));
                // 表示データの生成
                List<SOGO_SYOKEN_DAT> selectData = cacheData.OrderBy(o => o.GAKKI_CD).ToList();
                // The semesters of the current semester type decide how many rows each student
                // gets.
                List<GakkiData> gakkiKeysList = gakuki.Where(q => q.GAKKI_TYPE_CD == setting.GakkiseiCd).ToList();
                // 児童全てを表示するフラグ
                List<JidoData> jidoList;
                // When isJidoAll is false, only the student whose JIDO_CD equals setting.JidoCd is
                // kept; if no student matches, the table ends up with no rows.
                if (isJidoAll)
                {
                    jidoList = jidoData.ToList();
                }
                else
                {
                    jidoList = jidoData.Where(q => q.JIDO_CD == setting.JidoCd).ToList();
                }
                foreach (JidoData jido in jidoList.ToList())
                {
                    // The counter resets for each student, so SYUSSEKI_BANGO is the semester
                    // position within that student. For example, two students and three semesters
                    // give 1,2,3,1,2,3, while JIDO_SYUSSEKI_BANGO carries each student's own
                    // number.
                    int i = 0;
                    foreach (GakkiData gakki in gakkiKeysList.ToList())
                    {
                        DataRow newRow = selectTable.NewRow();
                        newRow["SYUSSEKI_BANGO"] = ++i;
                        newRow["JIDO_SYUSSEKI_BANGO"] = jido.SYUSSEKI_BANGO;
                        newRow["GAKKI_CD"] = gakki.GAKKI_CD;
                        newRow["GAKKI_NAME"] = gakki.GAKKI_NAME;
                        newRow["JIDO_NAME"] = jido.JIDO_NAME;
                        newRow["JIDO_CD"] = jido.JIDO_CD;
                        // The first record matching both semester and student wins; OrderBy is
                        // stable, so among duplicates the earliest one in cache order is used.
                        SOGO_SYOKEN_DAT info = selectData.FirstOrDefault(q => q.GAKKI_CD == gakki.GAKKI_CD && q.JIDO_CD == jido.JIDO_CD);
                        // With no saved record, NAIYO stays DBNull, which the save path turns into
                        // an empty string through ToString().
                        if (info != null)
                            newRow["NAIYO"] = info.NAIYO;
                        selectTable.Rows.Add(newRow);
                    }
                }
            }
            catch (Exception ex)
            {
                // Failures are logged and wrapped the same way as in GetGakkiListData.
                LoggerWrap.Error(ex.Message, ex.StackTrace);
                throw new ApplicationException("総合所見のデータ取得に失敗しました。", ex);
            }

            return selectTable;
        }

        /// <summary>
        /// 評価総合所見入力（児童別）のグリッド用のデータに成形を行います。
        /// </summary>
        /// <param name="dc">TsuchihyoDataContextのデータコンテキスト</param>
        /// <param name="jidoData">児童データ</param>
        /// <param name="setting">設定値</param>
        /// <param name="isJidoAll">児童がすべて選択時はTrue、それ以外はFalse</param>
        /// <returns>編集後のデータ</returns>
        public DataTable CreateSogoSyokenForGridData(TsuchihyoDataContext dc, List<JidoData> jidoData, CurrentSettingValues setting, bool isJidoAll)
        {
            DataTable selectTable = new DataTable();
            try
            {
                // DataTableの生成
                selectTable.Columns.Add("SYUSSEKI_BANGO", typeof(int));
                selectTable.Columns.Add("JIDO_SYUSSEKI_BANGO", typeof(int));
                selectTable.Columns.Add("JIDO_CD", typeof(int));
                selectTable.Columns.Add("JIDO_NAME", typeof(string));
                selectTable.Columns.Add("NAIYO", typeof(string));
                selectTable.Columns.Add("GAKKI_NAME", typeof(string));
                selectTable.Columns.Add("GAKKI_CD", typeof(int));
                // 表示データの生成
                List<SOGO_SYOKEN_DAT> selectData = dc.SOGO_SYOKEN_DAT.FindLlstByClassCd(setting.ClassCd).OrderBy(o => o.GAKKI_CD).ToList();
                // Unlike the cache overload, the saved records here are loaded from the data
                // context for setting.ClassCd; the rest of the table building is the same.
                List<GakkiData> gakkiKeysList = gakuki.Where(q => q.GAKKI_TYPE_CD == setting.GakkiseiCd).ToList();
                // 児童全てを表示するフラグ
                List<JidoData> jidoList;
                // The student selection follows the same rule as the cache overload: every
                // student, or only the one matching setting.JidoCd.
                if (isJidoAll)
                {
                    jidoList = jidoData.ToList();
                }
                else
                {
                    jidoList = jidoData.Where(q => q.JIDO_CD == setting.JidoCd).ToList();
                }
                foreach (JidoData jido in jidoList.ToList())
                {
                    // The numbering restarts at 1 for each student.
                    int i = 0;
                    foreach (GakkiData gakki in gakkiKeysList.ToList())
                    {
                        DataRow newRow = selectTable.NewRow();
                        newRow["SYUSSEKI_BANGO"] = ++i;
                        newRow["JIDO_SYUSSEKI_BANGO"] = jido.SYUSSEKI_BANGO;
                        newRow["GAKKI_CD"] = gakki.GAKKI_CD;
                        newRow["GAKKI_NAME"] = gakki.GAKKI_NAME;
                        newRow["JIDO_NAME"] = jido.JIDO_NAME;
                        newRow["JIDO_CD"] = jido.JIDO_CD;
                        // The first saved record matching both semester and student supplies
                        // NAIYO; when there is none, the cell stays DBNull.
                        SOGO_SYOKEN_DAT info = selectData.FirstOrDefault(q => q.GAKKI_CD == gakki.GAKKI_CD && q.JIDO_CD == jido.JIDO_CD);
                        if (info != null)
                            newRow["NAIYO"] = info.NAIYO;
                        selectTable.Rows.Add(newRow);
                    }
                }
            }
            catch (Exception ex)
            {
                // Failures are logged and rethrown as ApplicationException, as in the cache
                // overload.
                LoggerWrap.Error(ex.Message, ex.StackTrace);
                throw new ApplicationException("総合所見のデータ取得に失敗しました。", ex);
            }

            return selectTable;
        }

        /// <summary>
        /// 評価総合所見入力（児童別）のグリッドのデータを登録します。
        /// </summary>
        /// <param name="dc">TsuchihyoDataContextのデータコンテキスト</param>
        /// <param name="sogoSyokenDataTable">グリッドで表示しているデータ</param>
        /// <param name="setting">設定値</param>
        /// <returns>データ挿入の処理ステータス</returns>
        public ResultEnumStatus SetSogoSyokenData(TsuchihyoDataContext dc, DataTable sogoSyokenDataTable, CurrentSettingValues setting)
        {
            // The success status is returned only if the delete and every insert succeed.
            ResultEnumStatus returnResult = ResultEnumStatus.ProcessingSuccess;
            try
            {
                // 保持しているデータを削除する
                if (!dc.SOGO_SYOKEN_DAT.DeleteByClassCdAndJidoCd(setting.ClassCd, setting.JidoCd, false))
                    return ResultEnumStatus.ExceedColumnWordCount;
                // A failed delete of the class and student's records has already returned
                // ExceedColumnWordCount before this point; the insert is prepared once here,
                // before the loop that executes it for each row.
                dc.SOGO_SYOKEN_DAT.SetPrepareOfInsert();
                // 各行のデータを登録する
                foreach (DataRow row in sogoSyokenDataTable.Rows)
                {
                    // GAKUNEN_CD and CLASS_CD come from the settings, while GAKKI_CD and JIDO_CD
                    // come from each row. Those row values must be boxed ints, or the cast throws
                    // and the catch turns it into a status.
                    SOGO_SYOKEN_DAT inputData = new SOGO_SYOKEN_DAT()
                    {
                        GAKUNEN_CD = setting.GakunenCd,
                        CLASS_CD = setting.ClassCd,
                        GAKKI_CD = (int)row["GAKKI_CD"],
                        JIDO_CD = (int)row["JIDO_CD"],
                        NAIYO = row["NAIYO"].ToString(),
                    };
                    // A false insert result stops the loop at once with ExceedColumnWordCount, and
                    // nothing in this method removes the rows already inserted.
                    if (!dc.SOGO_SYOKEN_DAT.ExecuteParametrerOfInsert(inputData))
                        return ResultEnumStatus.ExceedColumnWordCount;
                }
            }
            catch (Exception ex)
            {
                // Unlike the grid builders, exceptions here are logged as warnings and returned as
                // the ExceedColumnWordCount status instead of being rethrown.
                LoggerWrap.Warning(ex.Message, ex.StackTrace);
                return ResultEnumStatus.ExceedColumnWordCount;
            }

            return returnResult;
        }
    }
}
