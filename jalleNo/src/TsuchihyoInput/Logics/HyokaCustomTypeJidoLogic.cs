/*
 * Builds grid DataTables of custom report items, one row per child and term, and saves edited grid
 * rows back to CUSTOM_TUUTI_KOMOKU_DAT. Terms come from gakuki, filtered by setting.GakkiseiCd.
 * Each used custom type gets one NAIYO_CUSTOM_ column. SetCustomKomokuData parses the type codes
 * back out of those column names, so it expects a table shaped like the one
 * CreateCustomTuutiKomokuForGridData returns. Before inserting the grid values, it deletes the
 * rows already stored for the class and child.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Data;
using zaltaZo.TsuchihyoInput.Logics;
using zaltaZo.Data.Models;
using zaltaZo.Common;
using zaltaZo.Data.Entities;
using zaltaZo.Common.Utils;
using zaltaZo.Data.Enums;

namespace jalleNo.TsuchihyoInput.Logics
{
    /// <summary>
    /// 評価カスタム項目児童Blクラス
    /// </summary>
    public class HyokaCustomTypeJidoLogic : HyokaCustomTypeItiranLogic, IHyokaCustomTypeJidoLogic
    {
        /// <summary>
        /// 学期のリストを取得する
        /// </summary>
        /// <param name="setting">引数を格納した構造体</param>
        /// <returns>学期リスト</returns>
        public DataTable GetGakkiListData(CurrentSettingValues setting)
        {
            var dt = new DataTable();
            try
            {
                // These columns reuse the SYUSSEKI_BANGO and JIDO_NAME names: SYUSSEKI_BANGO holds
                // a 1-based running number and JIDO_NAME holds the term name.
                dt.Columns.Add("SYUSSEKI_BANGO", typeof(int));
                dt.Columns.Add("JIDO_NAME", typeof(string));
                // Only terms whose GAKKI_TYPE_CD equals setting.GakkiseiCd are kept, in gakuki's
                // order; if none match, the table keeps its two columns and has no rows.
                var gakkiList = gakuki.ToList().Where(q => q.GAKKI_TYPE_CD == setting.GakkiseiCd).ToList();
                var cnt = 0;
                foreach (var gakki in gakkiList)
                {
                    var newRow = dt.NewRow();
                    newRow["SYUSSEKI_BANGO"] = ++cnt;
                    newRow["JIDO_NAME"] = gakki.GAKKI_NAME;
                    dt.Rows.Add(newRow);
                }
            }
            catch (Exception ex)
            {
                LoggerWrap.Error(ex.Message, ex.StackTrace);
                // Any failure is logged and rethrown as an ApplicationException with the original
                // as its inner exception.
                throw new ApplicationException("学期データの取得に失敗しました。", ex);
            }
            return dt;
        }
        /// <summary>
        /// カスタム項目のデータテーブルを作成する
        /// </summary>
        /// <param name="jidoSidoTuutiData">児童指導通知テーブル </param>
        /// <param name="customTypeData">カスタム項目設定テーブル </param>
        /// <param name="jidoData">児童マスタテーブル</param>
        /// <param name="setting">引数を格納した構造体</param>
        /// <param name="isJidoAll"> 全児童表示フラグ</param>
        /// <returns>カスタム項目テーブル </returns>
        public DataTable CreateCustomTuutiKomokuForGridData(List<JidoSidoTuutiData> jidoSidoTuutiData, List<UserCustomKomokuData> customTypeData, List<JidoData> jidoData, CurrentSettingValues setting, bool isJidoAll)
        {
            var dt = new DataTable();
            try
            {
                dt.Columns.Add("NENDO", typeof(int));
                dt.Columns.Add("CLASS_CD", typeof(int));
                dt.Columns.Add("JIDO_CD", typeof(int));
                dt.Columns.Add("SYUSSEKI_BANGO", typeof(int));
                dt.Columns.Add("JIDO_SYUSSEKI_BANGO", typeof(int));
                dt.Columns.Add("JIDO_NAME", typeof(string));
                dt.Columns.Add("GAKKI_NAME", typeof(string));
                dt.Columns.Add("GAKKI_CD", typeof(int));
                // Only types with IS_USE == 1 get a column, in ORDERNO order; two used types
                // sharing a CUSTOM_TYPE_CD would make Columns.Add throw, which the catch below
                // wraps.
                var customUse = customTypeData.ToList().Where(q => q.IS_USE == 1).OrderBy(o => o.ORDERNO).ToList();
                foreach (var custom in customUse.ToList())
                {
                    var customName = custom.CUSTOM_TYPE_CD + "";
                    // Names take the form NAIYO_CUSTOM_{code}, so code 5 gives NAIYO_CUSTOM_5;
                    // SetCustomKomokuData reads the code back from the third underscore-separated
                    // part.
                    dt.Columns.Add("NAIYO_CUSTOM_" + customName, typeof(string));
                }
                var gakkiList = gakuki.ToList().Where(q => q.GAKKI_TYPE_CD == setting.GakkiseiCd).ToList();
                var jidoDataSet = new List<JidoData>();
                // When isJidoAll is false, only children whose JIDO_CD equals setting.JidoCd are
                // kept, so an unmatched code gives an empty grid.
                if (isJidoAll) jidoDataSet = jidoData.ToList();
                else jidoDataSet = jidoData.ToList().Where(q => q.JIDO_CD == setting.JidoCd).ToList();
                foreach (var jido in jidoDataSet)
                {
                    // The counter restarts for each child: 2 children and 3 terms give 6 rows
                    // numbered 1,2,3,1,2,3, while JIDO_SYUSSEKI_BANGO carries the child's own
                    // number.
                    var cnt = 0;
                    foreach (var gakki in gakkiList.ToList())
                    {
                        var newRow = dt.NewRow();
                        newRow["NENDO"] = setting.Nendo;
                        newRow["CLASS_CD"] = setting.ClassCd;
                        newRow["JIDO_CD"] = jido.JIDO_CD;
                        newRow["JIDO_NAME"] = jido.JIDO_NAME;
                        newRow["SYUSSEKI_BANGO"] = ++cnt;
                        newRow["JIDO_SYUSSEKI_BANGO"] = jido.SYUSSEKI_BANGO;
                        newRow["GAKKI_NAME"] = gakki.GAKKI_NAME;
                        newRow["GAKKI_CD"] = gakki.GAKKI_CD;
                        foreach (var custom in customUse.ToList())
                        {
                            var customName = custom.CUSTOM_TYPE_CD + "";
                            // The first saved record matching term, child and type supplies the
                            // text; with no match the cell stays DBNull.
                            var cutomData = jidoSidoTuutiData.ToList().FirstOrDefault(q => q.GAKKI_CD == gakki.GAKKI_CD && q.JIDO_CD == jido.JIDO_CD && q.CUSTOM_TYPE_CD == custom.CUSTOM_TYPE_CD);
                            if (cutomData != null)
                                newRow["NAIYO_CUSTOM_" + customName] = cutomData.NAIYO_CUSTOM;
                        }
                        dt.Rows.Add(newRow);
                    }
                }
            }
            catch (Exception ex)
            {
                LoggerWrap.Error(ex.Message, ex.StackTrace);
                throw new ApplicationException("カスタム項目データの取得に失敗しました。", ex);
            }
            return dt;
        }
        /// <summary>
        /// グリッドのデータをカスタム項目テーブルへ登録する
        /// </summary>
        /// <param name="dc">テーブルに対するクエリアクセスクラス  </param>
        /// <param name="customGridDataTable">児童カスタム項目名マスターのDataTable </param>
        /// <param name="setting">引数を格納した構造体</param>
        /// <returns>Enum集(処理の正常/異常)</returns>
        public ResultEnumStatus SetCustomKomokuData(TsuchihyoDataContext dc, System.Data.DataTable customGridDataTable, CurrentSettingValues setting)
        {
            var resultStatus = ResultEnumStatus.ProcessingSuccess;
            try
            {
                // Stored rows for the class and child are removed first so the inserts replace
                // them rather than duplicate them; if the delete reports failure, nothing is
                // inserted.
                if (!dc.CUSTOM_TUUTI_KOMOKU_DAT.DeleteByClassCdAndJidoCd(setting.ClassCd, setting.JidoCd))
                {
                    // ExceedColumnWordCount is the status returned on each failure path in this
                    // method.
                    return ResultEnumStatus.ExceedColumnWordCount;
                }
                dc.CUSTOM_TUUTI_KOMOKU_DAT.SetPrepareOfInsert();
                foreach (DataRow row in customGridDataTable.Rows)
                {
                    foreach (DataColumn col in customGridDataTable.Columns)
                    {
                        // Every column whose name contains NAIYO_ or HANTEI_ yields one insert per
                        // grid row; key columns such as JIDO_CD do not match and are skipped.
                        if (col.ColumnName.Contains("NAIYO_") || col.ColumnName.Contains("HANTEI_"))
                        {
                            // NAIYO_CUSTOM_5 splits into NAIYO, CUSTOM, 5, giving type code 5; a
                            // matching name with fewer than three parts or a non-numeric third
                            // part throws and is caught below.
                            var customNumber = col.ColumnName.Split('_');
                            var cutomTypeCd = int.Parse(customNumber[2]);
                            var customTypeCd = customNumber[2];
                            var comm = new CUSTOM_TUUTI_KOMOKU_DAT();
                            comm.CLASS_CD = setting.ClassCd;
                            comm.GAKKI_CD = (int)row["GAKKI_CD"];
                            comm.JIDO_CD = (int)row["JIDO_CD"];
                            comm.CUSTOM_TYPE_CD = cutomTypeCd;
                            // DBNull cells are stored as null and other values as their string
                            // form, read from the NAIYO_CUSTOM_ column of the parsed code.
                            comm.NAIYO_CUSTOM = (!Object.Equals(row["NAIYO_CUSTOM_" + customTypeCd], DBNull.Value)) ? row["NAIYO_CUSTOM_" + customTypeCd].ToString() : null;
                            // An insert reporting failure ends the loop at once, so the remaining
                            // rows are not sent.
                            if (!dc.CUSTOM_TUUTI_KOMOKU_DAT.ExecuteParametrerOfInsert(comm))
                            {
                                return ResultEnumStatus.ExceedColumnWordCount;
                            }
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                // Exceptions are logged as warnings and turned into a status rather than rethrown,
                // unlike the two table builders above.
                LoggerWrap.Warning(ex.Message, ex.StackTrace);
                return ResultEnumStatus.ExceedColumnWordCount;
            }
            return resultStatus;
        }
    }
}
