/*
 * Builds the DataTables behind a behaviour-evaluation grid and writes the edited grid back to
 * KODO_DAT records. GetGakkiListData lists the terms of the current term system, taken from the
 * inherited gakuki list. The two CreateKodoForGridData overloads build one row per child per term,
 * with one HYOKA_<code> column per evaluation type in use, and count the A, B and C marks in each
 * row. One overload reads records from a list passed in; the other loads them from the data
 * context. SetHyokaData reads the CLASS_CD, GAKKI_CD and HYOKA_ columns back, deletes the stored
 * records for the class and child, and inserts one record per row and column.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Transactions;
using System.Data;
using System.Windows.Forms;

using zaltaZo.Common.Utils;
using zaltaZo.Common.Logics;
using zaltaZo.Data.Entities;
using zaltaZo.Data.Models;
using zaltaZo.Data.Enums;
using zaltaZo.Data;
using zaltaZo.TsuchihyoInput.Logics;

/// <summary>
/// HyokaKodoJidoLogic行動評価児童入力クラス
/// </summary>
namespace jalleNo.TsuchihyoInput.Logics
{
    /// <summary>
    /// Converts marks in both directions through the inherited helpers: GetDisplayHyokaMark turns a
    /// stored value into the grid text, and GetValueOfIndex turns grid text back into a stored
    /// value.
    /// </summary>
    public class HyokaKodoJidoLogic : HyokaKodoItiranLogic, IHyokaKodoJidoLogic
    {
        public HyokaKodoJidoLogic()
        {
            // Sets the inherited pageType to JIDO in the constructor, so it is set before any of
            // the methods below run.
            pageType = PAGE_INPUT_TYPE.JIDO;
        }

        /// <summary>
        /// 学期一覧データの取得
        /// </summary>
        /// <param name="setting">現在の設定値</param>
        /// <returns></returns>
        public DataTable GetGakkiListData(CurrentSettingValues setting)
        {
            DataTable table = new DataTable();
            try
            {
                //学期項目
                table.Columns.Add("SYUSSEKI_BANGO", typeof(int));
                table.Columns.Add("JIDO_NAME", typeof(string));
                
                //学期情報取得
                var gakkiData = gakuki.Where(q => q.GAKKI_TYPE_CD == setting.GakkiseiCd).ToList();

                // Here SYUSSEKI_BANGO is a running number starting at 1, not an attendance number.
                // For example, three terms give rows 1, 2 and 3.
                int idx = 0;
                foreach (var item in gakkiData)
                {
                    //データの値から学期分ループ
                    DataRow dr = table.NewRow();
                    dr["SYUSSEKI_BANGO"] = ++idx;
                    dr["JIDO_NAME"] = item.GAKKI_NAME;
                    table.Rows.Add(dr);
                }
            }
            catch (Exception e)
            {
                // Logs the failure and rethrows it wrapped, with the original exception as the
                // inner one, so the caller never receives a partly built table.
                LoggerWrap.Error(e.Message, e.StackTrace);
                throw new ApplicationException("学期データの取得に失敗しました。", e);
            }
            return table;
        }

        /// <summary>
        /// データテーブルへのフラットデータを作成
        /// </summary>
        /// <param name="cacheData"></param>
        /// <param name="kodoTypeData"></param>
        /// <param name="jidoData"></param>
        /// <param name="setting"></param>
        /// <param name="isJidoAll"></param>
        /// <returns></returns>
        public DataTable CreateKodoForGridData(List<KODO_DAT> cacheData, List<UserCustomKomokuData> kodoTypeData, List<JidoData> jidoData, CurrentSettingValues setting, bool isJidoAll)
        {
            DataTable table = new DataTable();

            try
            {
                //行動の記録情報を一度取得しキャッシュ
                List<KODO_DAT> kodoData = isJidoAll ? cacheData.ToList() : cacheData.Where(q => q.JIDO_CD == setting.JidoCd).ToList();

                //項目
                table.Columns.Add("SYUSSEKI_BANGO", typeof(string)); //表示上の出席番号
                // Both overloads use this same column set. SetHyokaData reads CLASS_CD, GAKKI_CD
                // and every HYOKA_ column back from the table.
                table.Columns.Add("JIDO_SYUSSEKI_BANGO", typeof(int)); //出席番号
                table.Columns.Add("JIDO_NAME", typeof(string)); //対象名
                table.Columns.Add("JIDO_CD", typeof(int)); //児童CD
                table.Columns.Add("CLASS_CD", typeof(int)); //クラスCD
                table.Columns.Add("GAKKI_NAME", typeof(string)); //学期名称
                table.Columns.Add("GAKKI_CD", typeof(int)); //学期CD
                table.Columns.Add("TOTAL_JIDO_COUNT_A", typeof(int)); //A項目児童合計
                table.Columns.Add("TOTAL_JIDO_COUNT_B", typeof(int)); //B項目児童合計
                table.Columns.Add("TOTAL_JIDO_COUNT_C", typeof(int)); //C項目児童合計

                //評価マスタ
                var kodoTypes = kodoTypeData.Where(q => q.IS_USE == 1).OrderBy(o => o.ORDERNO).ToList();

                //行動の記録評価の項目
                foreach (UserCustomKomokuData item in kodoTypes.ToList())
                {
                    //項目追加：項目のインデックス番号から、行動の記録評価項目用の項目を作る
                    string iStr = item.CUSTOM_TYPE_CD.ToString();
                    // Names each column HYOKA_ plus the type code; code 3 gives HYOKA_3.
                    // SetHyokaData splits the name on '_' and parses the part after it as the type
                    // code, so the name must keep that form.
                    table.Columns.Add("HYOKA_" + iStr, typeof(string));
                }

                //学期情報の取得
                var gakkiData = gakuki.Where(q => q.GAKKI_TYPE_CD == setting.GakkiseiCd).ToList();

                //表示対象が全児童かどうかを判定し、表示対象の児童を決める
                List<JidoData> jidoDatas = null;
                // With isJidoAll every child passed in is shown. Otherwise only the child matching
                // setting.JidoCd is shown, and if none matches the table has no rows.
                if (isJidoAll)
                {
                    //全児童対象（担任の場合）
                    jidoDatas = jidoData.ToList();
                }
                else
                {
                    //単一の児童（先生の場合）
                    jidoDatas = jidoData.Where(q => q.JIDO_CD == setting.JidoCd).ToList();
                }

                //児童数分ループ
                foreach (var jido in jidoDatas.ToList())
                {
                    // Resets idx for each child, so each child's rows are numbered 1 up to the
                    // number of terms. The int is stored in a column typed as string.
                    int idx = 0;

                    //学期ループ
                    foreach (var gakki in gakkiData)
                    {
                        //それぞれの項目の総合計数をリセット
                        int aCount = 0;
                        int bCount = 0;
                        int cCount = 0;

                        //行（行動と生活を書く情報）を作る。
                        DataRow dr = table.NewRow();
                        dr["SYUSSEKI_BANGO"] = ++idx;
                        dr["JIDO_SYUSSEKI_BANGO"] = jido.SYUSSEKI_BANGO;
                        dr["CLASS_CD"] = jido.CLASS_CD;
                        dr["JIDO_CD"] = jido.JIDO_CD;
                        // In all-children mode this column shows the child's name. In single-child
                        // mode every row belongs to the same child, so it shows the term name
                        // instead.
                        dr["JIDO_NAME"] = isJidoAll ? jido.JIDO_NAME : gakki.GAKKI_NAME;
                        dr["GAKKI_NAME"] = gakki.GAKKI_NAME;
                        dr["GAKKI_CD"] = gakki.GAKKI_CD;

                        //対象行動評価項目分ループ（ループごとに項目の行を作っていく）
                        foreach (var kodoType in kodoTypes.ToList())
                        {
                            int iVal = kodoType.CUSTOM_TYPE_CD;

                            // Looks up the record for this child, term and type. If there are
                            // duplicates only the first is used. If there is none, the cell stays
                            // DBNull and nothing is counted.
                            var kodoData1 = kodoData.Where(q => q.JIDO_CD == jido.JIDO_CD &&
                                                        q.GAKKI_CD == gakki.GAKKI_CD &&
                                                        q.KODO_TYPE_CD == kodoType.CUSTOM_TYPE_CD).FirstOrDefault();
                           
                            if (null != kodoData1)
                            {
                                string hyoka = GetDisplayHyokaMark(kodoData1.HYOKA);
                                dr["HYOKA_" + iVal.ToString()] = hyoka;

                                // A mark other than A, B or C is still shown in its cell but is
                                // not added to any total.
                                switch (hyoka)
                                {
                                    case "A":
                                        aCount++;
                                        break;
                                    case "B":
                                        bCount++;
                                        break;
                                    case "C":
                                        cCount++;
                                        break;
                                }
                            }
                        }
                        // For example, cells holding A, A, C and one empty cell give totals of
                        // A=2, B=0 and C=1.
                        dr["TOTAL_JIDO_COUNT_A"] = aCount;
                        dr["TOTAL_JIDO_COUNT_B"] = bCount;
                        dr["TOTAL_JIDO_COUNT_C"] = cCount;
                        table.Rows.Add(dr);
                    }
                }
            }
            catch (Exception e)
            {
                LoggerWrap.Error(e.Message, e.StackTrace);
                throw new ApplicationException("行動の記録データ情報の取得処理に失敗しました。", e);
            }

            return table;
        }


        /// <summary>
        /// データテーブルへのフラットデータを作成
        /// </summary>
        /// <param name="dc"></param>
        /// <param name="kodoTypeData"></param>
        /// <param name="jidoData"></param>
        /// <param name="setting"></param>
        /// <param name="isJidoAll"></param>
        /// <returns></returns>
        public DataTable CreateKodoForGridData(TsuchihyoDataContext dc, List<UserCustomKomokuData> kodoTypeData, List<JidoData> jidoData, CurrentSettingValues setting, bool isJidoAll)
        {
            //評価データ（すべて）
            DataTable table = new DataTable();
            try
            {

                //行動の記録情報を一度取得しキャッシュ
                List<KODO_DAT> kodoData = dc.KODO_DAT.FindLlstByClassCdByJidoCd(setting.ClassCd, setting.JidoCd);

                //項目
                table.Columns.Add("SYUSSEKI_BANGO", typeof(string)); //表示上の出席番号
                table.Columns.Add("JIDO_SYUSSEKI_BANGO", typeof(int)); //出席番号
                table.Columns.Add("JIDO_NAME", typeof(string)); //対象名
                table.Columns.Add("JIDO_CD", typeof(int)); //児童CD
                table.Columns.Add("CLASS_CD", typeof(int)); //クラスCD
                table.Columns.Add("GAKKI_NAME", typeof(string)); //学期名称
                table.Columns.Add("GAKKI_CD", typeof(int)); //学期CD
                table.Columns.Add("TOTAL_JIDO_COUNT_A", typeof(int)); //A項目児童合計
                table.Columns.Add("TOTAL_JIDO_COUNT_B", typeof(int)); //B項目児童合計
                table.Columns.Add("TOTAL_JIDO_COUNT_C", typeof(int)); //C項目児童合計

                //評価マスタ
                var kodoTypes = kodoTypeData.Where(q => q.IS_USE == 1).OrderBy(o => o.ORDERNO).ToList();

                //行動の記録評価の項目
                foreach (UserCustomKomokuData item in kodoTypes.ToList())
                {
                    //項目追加：項目のインデックス番号から、行動の記録評価項目用の項目を作る
                    string iStr = item.CUSTOM_TYPE_CD.ToString();
                    table.Columns.Add("HYOKA_" + iStr, typeof(string));
                }

                //学期情報の取得
                var gakkiData = gakuki.Where(q => q.GAKKI_TYPE_CD == setting.GakkiseiCd).ToList();

                //表示対象が全児童かどうかを判定し、表示対象の児童を決める
                List<JidoData> jidoDatas = null;
                // Chooses the children to show in the same way as the list overload.
                if (isJidoAll)
                {
                    //全児童対象（担任の場合）
                    jidoDatas = jidoData.ToList();
                }
                else
                {
                    //単一の児童（先生の場合）
                    jidoDatas = jidoData.Where(q => q.JIDO_CD == setting.JidoCd).ToList();
                }

                //児童数分ループ
                foreach (var jido in jidoDatas.ToList())
                {
                    int idx = 0;

                    //学期ループ
                    foreach (var gakki in gakkiData)
                    {
                        //それぞれの項目の総合計数をリセット
                        int aCount = 0;
                        int bCount = 0;
                        int cCount = 0;
                        
                        //行（行動と生活を書く情報）を作る。
                        DataRow dr = table.NewRow();
                        // Numbers the rows per child, starting at 1 for each child.
                        dr["SYUSSEKI_BANGO"] = ++idx;
                        dr["JIDO_SYUSSEKI_BANGO"] = jido.SYUSSEKI_BANGO;
                        dr["CLASS_CD"] = jido.CLASS_CD;
                        dr["JIDO_CD"] = jido.JIDO_CD;
                        dr["JIDO_NAME"] = isJidoAll ? jido.JIDO_NAME : gakki.GAKKI_NAME;
                        dr["GAKKI_NAME"] = gakki.GAKKI_NAME;
                        dr["GAKKI_CD"] = gakki.GAKKI_CD;

                        //対象行動評価項目分ループ（ループごとに項目の行を作っていく）
                        foreach (var kodoType in kodoTypes.ToList())
                        {
                            int iVal = kodoType.CUSTOM_TYPE_CD;

                            var kodoData1 = kodoData.Where(q => q.JIDO_CD == jido.JIDO_CD &&
                                                        q.GAKKI_CD == gakki.GAKKI_CD &&
                                                        q.KODO_TYPE_CD == kodoType.CUSTOM_TYPE_CD).FirstOrDefault();
                            
                            if (null != kodoData1)
                            {
                                string hyoka = GetDisplayHyokaMark(kodoData1.HYOKA);
                                dr["HYOKA_" + iVal.ToString()] = hyoka;

                                switch (hyoka)
                                {
                                    case "A":
                                        aCount++;
                                        break;
                                    case "B":
                                        bCount++;
                                        break;
                                    case "C":
                                        cCount++;
                                        break;
                                }
                            }
                        }

                        // Writes this row's totals, which count only the A, B and C marks in it.
                        dr["TOTAL_JIDO_COUNT_A"] = aCount;
                        dr["TOTAL_JIDO_COUNT_B"] = bCount;
                        dr["TOTAL_JIDO_COUNT_C"] = cCount;
                        table.Rows.Add(dr);
                    }
                }
            }
            catch (Exception e)
            {
                LoggerWrap.Error(e.Message, e.StackTrace);
                throw new ApplicationException("行動の記録データ情報の取得処理に失敗しました。", e);
            }

            return table;
        }

        /// <summary>
        /// 行動の記録評価データの登録
        /// </summary>
        /// <param name="dc"></param>
        /// <param name="jidoHyokaDataTable"></param>
        /// <param name="setting"></param>
        /// <returns></returns>
        public bool SetHyokaData(TsuchihyoDataContext dc, DataTable jidoHyokaDataTable, CurrentSettingValues setting)
        {
            bool bln = true;

            try
            {
                //学年、現クラス、現児童の削除
                if (!dc.KODO_DAT.DeleteByClassCdAndJidoCd(setting.ClassCd, setting.JidoCd, false))
                {
                    return false;
                }

                //Prepare
                dc.KODO_DAT.SetPrepareOfInsert();

                // 各行をループ
                foreach (DataRow row in jidoHyokaDataTable.Rows)
                {
                    foreach (DataColumn column in jidoHyokaDataTable.Columns)
                    {
                        // Only HYOKA_ columns produce records. For example, three term rows and
                        // four type columns give twelve inserts.
                        if (column.ColumnName.Contains("HYOKA_"))
                        {
                            //各列名を取得
                            string[] arr = column.ColumnName.Split('_');
                            // arr[1] is the type code. If it is not numeric, int.Parse throws and
                            // the catch below returns false.
                            int iColumn = int.Parse(arr[1]);
                            String iColumnStr = arr[1];

                            //インスタンスに詰め込む
                            var kData = new KODO_DAT();
                            kData.GAKUNEN_CD = setting.GakunenCd;
                            kData.CLASS_CD = (int)row["CLASS_CD"];
                            kData.GAKKI_CD = (int)row["GAKKI_CD"];
                            // The child code comes from the settings, not from the row, while the
                            // class and term codes come from the row.
                            kData.JIDO_CD = setting.JidoCd;
                            kData.KODO_TYPE_CD = iColumn;

                            // Takes the cell text, which is an empty string for an unset DBNull
                            // cell, converts it with GetValueOfIndex and casts the result to a
                            // nullable byte.
                            if (row["HYOKA_" + iColumnStr] != null)
                            {
                                string hyoka = row["HYOKA_" + iColumnStr].ToString();
                                kData.HYOKA = (byte?)GetValueOfIndex(hyoka);
                            }

                            // 1件のデータにインスタンスに詰め込んだパラメータを挿入する
                            if (!dc.KODO_DAT.ExecuteParametrerOfInsert(kData))
                            {
                                // Stops at the first failed insert and returns false, skipping the
                                // rows and columns not yet processed.
                                return false;
                            }
                        }
                    }
                }
            }
            catch (Exception e)
            {
                // ロールバック処理で例外をマスキングしているのでここでログを吐いておく
                LoggerWrap.Warning(e.Message, e.StackTrace);
                bln = false;
            }
            return bln;
        }
    }
}
