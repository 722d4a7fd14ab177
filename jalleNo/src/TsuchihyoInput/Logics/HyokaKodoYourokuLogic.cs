/*
 * Turns behaviour-record data into grid tables and writes one edited grid row back through the
 * data context. The fixed term list is filtered by the term-system code in the current settings,
 * which gives the row set for both the term-list table and the grid. Both CreateKodoForGridData
 * overloads build the same layout: fixed identity columns, then one HYOKA_<code> column for each
 * item in use, with an A/B/C tally per row. The only difference is where they get the records: a
 * cached list or a query on the data context. SetHyokaData reads the CLASS_CD, GAKKI_CD and
 * HYOKA_<code> columns of that layout, so renaming a column on either side breaks the other.
 */
using System;
using System.Collections.Generic;
using System.Linq;

using System.Data;
using zaltaZo.TsuchihyoInput.Logics;
using zaltaZo.Data.Entities;
using zaltaZo.Data.Models;
using Microsoft.VisualBasic;
using zaltaZo.Common.Utils;

namespace jalleNo.TsuchihyoInput.Logics
{
    /// <summary>
    /// 行動要録ビジネスロジックに関する定義が記載されたクラスです。<br />
    /// <see cref="IHyokaKodoYourokuLogic">IHyokaKodoYourokuLogic</see> ロジック・インターフェースの実装クラスです。
    /// 行動欄入力ビジネスロジック「<see cref="IHyokaKodoYourokuLogic">IHyokaKodoYourokuLogic</see>」の処理実体です。<br />
    /// </summary>
    public class HyokaKodoYourokuLogic : HyokaKodoItiranLogic, IHyokaKodoYourokuLogic
    {
        /// <summary>
        /// Term definitions grouped by GAKKI_TYPE_CD: the entries for type 3 give five rows and the
        /// entries for type 2 give four. In each group the GAKKI_CD 99 entry comes first, so it
        /// becomes the first row of every generated table.
        /// </summary>
        private GakkiData[] gakkiList = new GakkiData[] 
            { new GakkiData() { GAKKI_TYPE_CD = 3, GAKKI_CD = 99, GAKKI_NAME = "要録" }
            , new GakkiData() { GAKKI_TYPE_CD = 3, GAKKI_CD = 1, GAKKI_NAME = "1学期" }
            , new GakkiData() { GAKKI_TYPE_CD = 3, GAKKI_CD = 2, GAKKI_NAME = "2学期" }
            , new GakkiData() { GAKKI_TYPE_CD = 3, GAKKI_CD = 3, GAKKI_NAME = "3学期" }
            , new GakkiData() { GAKKI_TYPE_CD = 3, GAKKI_CD = 9, GAKKI_NAME = "年間" }
            , new GakkiData() { GAKKI_TYPE_CD = 2, GAKKI_CD = 99, GAKKI_NAME = "要録" }
            , new GakkiData() { GAKKI_TYPE_CD = 2, GAKKI_CD = 4, GAKKI_NAME = "前期" }
            , new GakkiData() { GAKKI_TYPE_CD = 2, GAKKI_CD = 5, GAKKI_NAME = "後期" }
            , new GakkiData() { GAKKI_TYPE_CD = 2, GAKKI_CD = 9, GAKKI_NAME = "年間" }
        };

        public HyokaKodoYourokuLogic()
        {
            // Sets the page-type field this class inherits, so the shared base logic runs in the
            // SHIDOU_YOUROKU mode.
            this.pageType = zaltaZo.Data.Enums.PAGE_INPUT_TYPE.SHIDOU_YOUROKU;
        }

        /// <summary>
        /// 学期データを作成する。
        /// </summary>
        /// <param name="setting">現在設定と値クラス</param>
        /// <returns></returns>
        public DataTable GetGakkiListData(CurrentSettingValues setting)
        {
            DataTable dt;
            List<GakkiData> gakkiSndList;
            dt = new DataTable();
            try
            {
                // The columns reuse the child-grid names SYUSSEKI_BANGO and JIDO_NAME, but here
                // they hold a sequence number and a term name.
                dt.Columns.Add("SYUSSEKI_BANGO", typeof(int));
                dt.Columns.Add("JIDO_NAME", typeof(string));
            
                // A GakkiseiCd of 2 yields the four type-2 entries, numbered 1 to 4. A code with
                // no match yields an empty table that still has both columns.
                gakkiSndList = this.gakkiList.Where(q => q.GAKKI_TYPE_CD == setting.GakkiseiCd).ToList();
                int i = 0;
                foreach (GakkiData gakki in gakkiSndList)
                {
                    DataRow row = dt.NewRow();
                    row["SYUSSEKI_BANGO"] = ++i;
                    row["JIDO_NAME"] = gakki.GAKKI_NAME;
                    dt.Rows.Add(row);
                }
            }
            catch (Exception e)
            {
                // Any failure is logged and rethrown wrapped in an ApplicationException, so
                // callers see one exception type.
                LoggerWrap.Error(e.Message, e.StackTrace);
                throw new ApplicationException("学期データの取得に失敗しました。", e);
            }
            return dt;
        }

        /// <summary>
        /// 児童の記録グリッドに表示するデータを取得する。
        /// </summary>
        /// <param name="cacheData">行動の記録のキャッシュデータ</param>
        /// <param name="kodoTypeData">行動の記録データ</param>
        /// <param name="jidoData">児童データ</param>
        /// <param name="setting">現在設定と値クラス</param>
        /// <param name="isJidoAll">児童コード：0かを判定するフラグ</param>
        /// <returns>児童の記録グリッドに表示するデータ</returns>
        public DataTable CreateKodoForGridData(List<KODO_DAT> cacheData, List<UserCustomKomokuData> kodoTypeData, List<JidoData> jidoData, CurrentSettingValues setting, bool isJidoAll)
        {
            DataTable dt;
            List<KODO_DAT> kodoAllData;
            List<UserCustomKomokuData> hyokaList;
            string cId;
            List<GakkiData> gakkiSndList;
            List<JidoData> jidoList;

            dt = new DataTable();
            try
            {
                // 初期化
                kodoAllData = isJidoAll ? cacheData.ToList() : cacheData.Where(q => q.JIDO_CD == setting.JidoCd).ToList();

                // The record filter above keeps only the selected child's records unless isJidoAll
                // is set. SYUSSEKI_BANGO is a string column even though it is filled with a
                // counter.
                dt.Columns.Add("SYUSSEKI_BANGO", typeof(string));
                dt.Columns.Add("JIDO_SYUSSEKI_BANGO", typeof(int));
                dt.Columns.Add("JIDO_NAME", typeof(string));
                dt.Columns.Add("JIDO_CD", typeof(int));
                dt.Columns.Add("CLASS_CD", typeof(int));
                dt.Columns.Add("GAKKI_NAME", typeof(string));
                dt.Columns.Add("GAKKI_CD", typeof(int));
                dt.Columns.Add("TOTAL_JIDO_COUNT_A", typeof(int));
                dt.Columns.Add("TOTAL_JIDO_COUNT_B", typeof(int));
                dt.Columns.Add("TOTAL_JIDO_COUNT_C", typeof(int));
    
                // 行動のマスターデータを取得
                hyokaList = kodoTypeData.Where(q => q.IS_USE == 1).OrderBy(o => o.ORDERNO).ToList<UserCustomKomokuData>();
                // Adds one column per item in use, in ORDERNO order, named HYOKA_ plus its
                // CUSTOM_TYPE_CD. If two items in use share a code, Columns.Add throws, and the
                // catch below wraps that exception.
                foreach (UserCustomKomokuData cData in hyokaList.ToList<UserCustomKomokuData>())
                {
                    cId = cData.CUSTOM_TYPE_CD.ToString();
    
                    dt.Columns.Add("HYOKA_" + cId, typeof(string));
                }
                    
                // 児童一覧を作成する
                gakkiSndList = this.gakkiList.Where(q => q.GAKKI_TYPE_CD == setting.GakkiseiCd).ToList();
                // When isJidoAll is false, only the child matching setting.JidoCd gets rows. If no
                // child matches, the table has columns but no rows.
                if (isJidoAll)
                {
                    // 児童一覧を取得
                    jidoList = jidoData.ToList<JidoData>();
                }
                else
                {
                    // 児童一覧を取得
                    jidoList = jidoData.Where(q => q.JIDO_CD == setting.JidoCd).ToList();
                }
                foreach (JidoData jido in jidoList.ToList<JidoData>())
                {
                    int a_count;
                    int b_count;
                    int c_count;

                    // The counter restarts for each child, so every child's rows are numbered 1 to
                    // n, where n is the number of term rows.
                    int i = 0;
                    foreach (GakkiData gakki in gakkiSndList)
                    {
                        // 初期化
                        a_count = 0;
                        b_count = 0;
                        c_count = 0;

                        DataRow row = dt.NewRow();
                        row["SYUSSEKI_BANGO"] = ++i;
                        row["JIDO_SYUSSEKI_BANGO"] = jido.SYUSSEKI_BANGO;
                        row["CLASS_CD"] = jido.CLASS_CD;
                        row["JIDO_CD"] = jido.JIDO_CD;
                        // When all children are shown, the name column shows the child's name. For
                        // a single child it shows the term name instead, because all rows belong
                        // to that one child.
                        row["JIDO_NAME"] = isJidoAll?jido.JIDO_NAME:gakki.GAKKI_NAME;
                        row["GAKKI_NAME"] = gakki.GAKKI_NAME;
                        row["GAKKI_CD"] = gakki.GAKKI_CD;

                        foreach (UserCustomKomokuData kodoType in hyokaList.ToList<UserCustomKomokuData>())
                        {
                            int kodoTypeCd = kodoType.CUSTOM_TYPE_CD;
    
                            KODO_DAT kodoData;
                            // Each cell takes the first record that matches child, term and item.
                            // Later duplicates are ignored.
                            kodoData = kodoAllData.Where(q => q.JIDO_CD == jido.JIDO_CD
                                                && q.GAKKI_CD == gakki.GAKKI_CD
                                                && q.KODO_TYPE_CD == kodoType.CUSTOM_TYPE_CD).FirstOrDefault();

                            // With no matching record, the cell stays DBNull and no count changes.
                            if (kodoData != null)
                            {
                                var hyokaMark = GetDisplayHyokaMark(kodoData.HYOKA);

                                row["HYOKA_" + kodoTypeCd.ToString()] = hyokaMark;

                                // Marks go through the display conversion before they are tallied.
                                // For example, three items showing A, A and C give counts 2, 0 and
                                // 1. Any other mark fills its cell but is not counted.
                                switch (hyokaMark)
                                {
                                    case "A":
                                        a_count++;
                                        break;
                                    case "B":
                                        b_count++;
                                        break;
                                    case "C":
                                        c_count++;
                                        break;
                                    default:
                                        break;
                                }
                            }
                        }
                        // 集計した判定結果を設定する
                        row["TOTAL_JIDO_COUNT_A"] = a_count;
                        row["TOTAL_JIDO_COUNT_B"] = b_count;
                        row["TOTAL_JIDO_COUNT_C"] = c_count;
    
                        dt.Rows.Add(row);
                    }
                }
            }
            catch (Exception e)
            {
                LoggerWrap.Error(e.Message, e.StackTrace);
                throw new ApplicationException("行動の記録データ情報の取得処理に失敗しました。", e);
            }

            return dt;
        }

        /// <summary>
        /// 児童の記録グリッドに表示するデータを取得する。
        /// </summary>
        /// <param name="dc">DataContext</param>
        /// <param name="kodoTypeData">行動の記録データ</param>
        /// <param name="jidoData">児童データ</param>
        /// <param name="setting">現在設定と値クラス</param>
        /// <param name="isJidoAll">児童コード：0かを判定するフラグ</param>
        /// <returns>児童の記録グリッドに表示するデータ</returns>
        public DataTable CreateKodoForGridData(TsuchihyoDataContext dc, List<UserCustomKomokuData> kodoTypeData, List<JidoData> jidoData, CurrentSettingValues setting, bool isJidoAll)
        {
            DataTable dt;
            List<KODO_DAT> kodoAllData;
            List<UserCustomKomokuData> hyokaList;
            string cId;
            List<GakkiData> gakkiSndList;
            List<JidoData> jidoList;

            dt = new DataTable();
            try
            {
                // 初期化
                kodoAllData = dc.KODO_DAT.FindLlstByClassCdByJidoCd(setting.ClassCd, setting.JidoCd);

                // This overload differs only in its source: records come from dc.KODO_DAT,
                // filtered by the class and child in the settings, rather than from a cached list.
                // The column layout, the child filter and the tallying below repeat the other
                // overload, so a change to one usually needs the same change in the other.
                dt.Columns.Add("SYUSSEKI_BANGO", typeof(string));
                dt.Columns.Add("JIDO_SYUSSEKI_BANGO", typeof(int));
                dt.Columns.Add("JIDO_NAME", typeof(string));
                dt.Columns.Add("JIDO_CD", typeof(int));
                dt.Columns.Add("CLASS_CD", typeof(int));
                dt.Columns.Add("GAKKI_NAME", typeof(string));
                dt.Columns.Add("GAKKI_CD", typeof(int));
                dt.Columns.Add("TOTAL_JIDO_COUNT_A", typeof(int));
                dt.Columns.Add("TOTAL_JIDO_COUNT_B", typeof(int));
                dt.Columns.Add("TOTAL_JIDO_COUNT_C", typeof(int));
    
                // 行動のマスターデータを取得
                hyokaList = kodoTypeData.Where(q => q.IS_USE == 1).OrderBy(o => o.ORDERNO).ToList<UserCustomKomokuData>();
                foreach (UserCustomKomokuData cData in hyokaList.ToList<UserCustomKomokuData>())
                {
                    cId = cData.CUSTOM_TYPE_CD.ToString();
    
                    dt.Columns.Add("HYOKA_" + cId, typeof(string));
                }
                    
                // 児童一覧を作成する
                gakkiSndList = this.gakkiList.Where(q => q.GAKKI_TYPE_CD == setting.GakkiseiCd).ToList();
                // The records were already narrowed by setting.JidoCd, but the child list is still
                // filtered separately. With isJidoAll set, children whose records were not loaded
                // get rows with empty marks.
                if (isJidoAll)
                {
                    // 児童一覧を取得
                    jidoList = jidoData.ToList<JidoData>();
                }
                else
                {
                    // 児童一覧を取得
                    jidoList = jidoData.Where(q => q.JIDO_CD == setting.JidoCd).ToList();
                }
                foreach (JidoData jido in jidoList.ToList<JidoData>())
                {
                    int a_count;
                    int b_count;
                    int c_count;

                    int i = 0;
                    foreach (GakkiData gakki in gakkiSndList)
                    {
                        // 初期化
                        a_count = 0;
                        b_count = 0;
                        c_count = 0;

                        DataRow row = dt.NewRow();
                        row["SYUSSEKI_BANGO"] = ++i;
                        row["JIDO_SYUSSEKI_BANGO"] = jido.SYUSSEKI_BANGO;
                        row["CLASS_CD"] = jido.CLASS_CD;
                        row["JIDO_CD"] = jido.JIDO_CD;
                        row["JIDO_NAME"] = isJidoAll?jido.JIDO_NAME:gakki.GAKKI_NAME;
                        row["GAKKI_NAME"] = gakki.GAKKI_NAME;
                        row["GAKKI_CD"] = gakki.GAKKI_CD;

                        foreach (UserCustomKomokuData kodoType in hyokaList.ToList<UserCustomKomokuData>())
                        {
                            int kodoTypeCd = kodoType.CUSTOM_TYPE_CD;
    
                            KODO_DAT kodoData;
                            kodoData = kodoAllData.Where(q => q.JIDO_CD == jido.JIDO_CD
                                                && q.GAKKI_CD == gakki.GAKKI_CD
                                                && q.KODO_TYPE_CD == kodoType.CUSTOM_TYPE_CD).FirstOrDefault();

                            if (kodoData != null)
                            {
                                var hyokaMark = GetDisplayHyokaMark(kodoData.HYOKA);

                                row["HYOKA_" + kodoTypeCd.ToString()] = hyokaMark;

                                switch (hyokaMark)
                                {
                                    case "A":
                                        a_count++;
                                        break;
                                    case "B":
                                        b_count++;
                                        break;
                                    case "C":
                                        c_count++;
                                        break;
                                    default:
                                        break;
                                }
                            }
                        }
                        // 集計した判定結果を設定する
                        row["TOTAL_JIDO_COUNT_A"] = a_count;
                        row["TOTAL_JIDO_COUNT_B"] = b_count;
                        row["TOTAL_JIDO_COUNT_C"] = c_count;
    
                        dt.Rows.Add(row);
                    }
                }
            }
            catch (Exception e)
            {
                LoggerWrap.Error(e.Message, e.StackTrace);
                throw new ApplicationException("行動の記録データ情報の取得処理に失敗しました。", e);
            }

            return dt;
        }

        /// <summary>
        /// 児童の行動の記録グリッドの値を、データベースに設定（登録）する。
        /// </summary>
        /// <param name="dc">ClassDataContext</param>
        /// <param name="jidoHyokaDataTable">児童の行動の記録グリッドのデータテーブル</param>
        /// <param name="setting">現在設定と値クラス</param>
        /// <returns>データベースへの設定処理に成功したらtrue/失敗したらfalse</returns>
        public bool SetHyokaData(TsuchihyoDataContext dc, DataTable jidoHyokaDataTable, CurrentSettingValues setting)
        {
            // The method returns false when the delete or one of the inserts reports failure, or an exception occurs.
            bool result = true;

            // Deletes all of the child's existing records before anything is inserted, so the grid
            // replaces them rather than merging with them.
            try
            {
                // 児童データを削除
                if (!dc.KODO_DAT.DeleteByClassCdAndJidoCd(setting.ClassCd, setting.JidoCd, true)) {
                    return false;
                }

                // SQL文の先行作成することで高速化を図る。
                dc.KODO_DAT.SetPrepareOfInsert();

                // With an empty table, the delete above has already run, nothing is inserted, and
                // the method returns true.
                if (jidoHyokaDataTable.Rows.Count > 0)
                {
                    // Only the first row is written, and its CLASS_CD and GAKKI_CD apply to every
                    // inserted record.
                    DataRow row = jidoHyokaDataTable.Rows[0];
                    foreach (DataColumn column in jidoHyokaDataTable.Columns)
                    {
                        // Every column whose name contains HYOKA_ becomes one record. The tally
                        // columns do not match this test.
                        if (column.ColumnName.Contains("HYOKA_"))
                        {
                            string[] columnName = column.ColumnName.Split('_');
                            // A name like HYOKA_12 splits into "HYOKA" and "12", and 12 becomes
                            // the item type code. A non-numeric suffix makes int.Parse throw, and
                            // the catch turns that into a false result.
                            int hyokaColumn = int.Parse(columnName[1]);
                            // This holds the same suffix as a string and is used only to rebuild
                            // the column name for the lookup below.
                            string jidoCd = columnName[1];

                            KODO_DAT kodoDat = new KODO_DAT();
                            kodoDat.GAKUNEN_CD = setting.GakunenCd;
                            // These casts need int values. A DBNull in CLASS_CD or GAKKI_CD throws
                            // InvalidCastException, which ends as a false result.
                            kodoDat.CLASS_CD = (int)row["CLASS_CD"];
                            kodoDat.GAKKI_CD = (int)row["GAKKI_CD"];
                            // The child code comes from the settings, not from the row, matching
                            // the child whose records were deleted above.
                            kodoDat.JIDO_CD = setting.JidoCd;
                            kodoDat.KODO_TYPE_CD = hyokaColumn;
                            // An empty DataRow cell holds DBNull.Value, not null, so it also
                            // passes this test. Its string form is empty, and that empty string is
                            // what reaches the index conversion.
                            if (!object.Equals(row["HYOKA_" + jidoCd], null))
                            {
                                var tmpHyoka = row["HYOKA_" + jidoCd].ToString();
                                kodoDat.HYOKA = (byte?)GetValueOfIndex(tmpHyoka);
                            }
                            // The first insert that reports failure stops the loop and returns
                            // false. Columns after it are not processed, and the earlier delete is
                            // not repeated or restored here.
                            if (!dc.KODO_DAT.ExecuteParametrerOfInsert(kodoDat))
                                return false;
                        }
                    }
                }
            }
            catch (Exception e)
            {
                // Exceptions are logged as warnings and reported to the caller as failure.
                LoggerWrap.Warning(e.Message, e.StackTrace);
                result = false;
            }

            return result;
        }
    }
}
