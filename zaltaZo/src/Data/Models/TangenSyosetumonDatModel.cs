/*
 * Reads, deletes and writes TANGEN_SYOSETUMON_DAT rows through the DbSource held in the inherited
 * _ds field. Each query builds its SELECT from the column list that _ds generates for the model
 * type plus a WHERE clause, then passes the reader to FillData to turn rows into objects. The
 * query and delete methods catch any exception, log it as a warning and return their starting
 * value: an empty list, null or false. Writes are split in two. The SetPrepare methods report
 * whether _ds prepared its statements. The ExecuteParametrer methods pass one row at a time to
 * _ds.
 */
using zaltaZo.Common.Utils;
using System;
using System.Collections.Generic;
using System.Data.SqlServerCe;
using System.Text;
using zaltaZo.Data.Enums;

namespace zaltaZo.Data.Models
{
    /// <summary>
    /// TANGEN_SYOSETUMON_DATを使用するクラス
    /// </summary>
    public class TangenSyosetumonDatModel : TableModel
    {
        /// <summary>
        /// コンストラクタ
        /// </summary>
        /// <param name="ds">DbSourceが格納されているリスト</param>
        public TangenSyosetumonDatModel(DbSource ds)
        {
            // The model keeps no other state, so every method works through this one source
            // object.
            this._ds = ds;
        }

        /// <summary>
        /// クラスコードに一致する単元小設問リストを返す
        /// </summary>
        public List<TANGEN_SYOSETUMON_DAT> FindLlstByClassCd(int classCd)
        {
            // Starts as an empty list, so a closed source or a caught exception gives an empty
            // result rather than null.
            List<TANGEN_SYOSETUMON_DAT> results = new List<TANGEN_SYOSETUMON_DAT>();
            try
            {
                if (this._ds.IsOpen())
                {
                    StringBuilder whereSql = new StringBuilder();
                    // classCd is an int, so formatting it straight into the SQL text yields only
                    // digits; e.g. classCd 12 gives WHERE TANGEN_SYOSETUMON_DAT.CLASS_CD=12.
                    whereSql.Append(string.Format(@"WHERE TANGEN_SYOSETUMON_DAT.CLASS_CD={0}", classCd));
                    string sqlFieldSql = this._ds.CreateSqlStatementOfFields<TANGEN_SYOSETUMON_DAT>(null);
                    string sql = string.Format(@"SELECT {0} FROM TANGEN_SYOSETUMON_DAT {1}", sqlFieldSql, whereSql.ToString());
                    SqlCeDataReader sdr = this._ds.ExecuteQuery(sql);
                    results = this._ds.FillData<TANGEN_SYOSETUMON_DAT>(sdr);
                }
            }
            catch (Exception ex)
            {
                LoggerWrap.Warning(ex.Message, ex.StackTrace);
            }
            return results;
        }

        /// <summary>
        /// クラスコード、科目コード、単元コードに一致する、単元小設問を返す
        /// </summary>
        public TANGEN_SYOSETUMON_DAT FindFirstByClassCdAndKyokaCdAndTangenCd(int classCd, int kyokaCd, string tangenCd)
        {
            // Null stands both for no matching row and for a closed source or a failed query.
            TANGEN_SYOSETUMON_DAT result = null;
            try
            {
                if (this._ds.IsOpen())
                {
                    StringBuilder whereSql = new StringBuilder();
                    // Single quotes in the unit code are doubled so the value stays inside the SQL
                    // string literal, e.g. A'1 becomes 'A''1'. A null code is sent as an empty
                    // literal instead of throwing.
                    whereSql.Append(string.Format(@"WHERE TANGEN_SYOSETUMON_DAT.TANGEN_CD='{0}'", (tangenCd ?? string.Empty).Replace("'", "''")));
                    whereSql.Append(string.Format(@" AND TANGEN_SYOSETUMON_DAT.CLASS_CD={0}", classCd));
                    whereSql.Append(string.Format(@" AND TANGEN_SYOSETUMON_DAT.KYOKA_CD={0}", kyokaCd));
                    string sqlFieldSql = this._ds.CreateSqlStatementOfFields<TANGEN_SYOSETUMON_DAT>(null);
                    string sql = string.Format(@"SELECT {0} FROM TANGEN_SYOSETUMON_DAT {1}", sqlFieldSql, whereSql.ToString());
                    SqlCeDataReader sdr = this._ds.ExecuteQuery(sql);
                    List<TANGEN_SYOSETUMON_DAT> list = this._ds.FillData<TANGEN_SYOSETUMON_DAT>(sdr);
                    // Only the first row is returned when several match. Their order is whatever
                    // the query yields, since no ORDER BY is given.
                    if (list.Count > 0)
                    {
                        result = list[0];
                    }
                }
            }
            catch (Exception ex)
            {
                LoggerWrap.Warning(ex.Message, ex.StackTrace);
            }
            return result;
        }

        /// <summary>
        /// クラスコード、科目コード、単元コードに一致するデータを削除
        /// </summary>
        public bool DeleteByClassCdAndKyokaCdAndTangenCd(int classCd, int kyokaCd, string tangenCd)
        {
            // Unlike the queries, this method does not check IsOpen first. It returns what
            // _ds.Delete reports, or false when the call throws.
            bool result = false;
            try
            {
                StringBuilder whereSql = new StringBuilder();
                whereSql.Append(string.Format(@"WHERE TANGEN_SYOSETUMON_DAT.CLASS_CD={0}", classCd));
                whereSql.Append(string.Format(@" AND TANGEN_SYOSETUMON_DAT.KYOKA_CD={0}", kyokaCd));
                // Quotes are doubled here for the same reason as in the lookup above.
                whereSql.Append(string.Format(@" AND TANGEN_SYOSETUMON_DAT.TANGEN_CD='{0}'", (tangenCd ?? string.Empty).Replace("'", "''")));
                result = this._ds.Delete<TANGEN_SYOSETUMON_DAT>(whereSql.ToString());
            }
            catch (Exception ex)
            {
                LoggerWrap.Warning(ex.Message, ex.StackTrace);
            }
            return result;
        }

        /// <summary>
        /// クラスコード、科目コード、学期コード、小テスト可否ＣＤに一致する単元の小設問データを削除。
        /// </summary>
        public bool DeleteByClassCdAndKyokaCdAndGakkiCdAndTestOtherCdOfTangen(int classCd, int kyokaCd, int gakkiCd, int testOtherCd)
        {
            bool result = false;
            try
            {
                StringBuilder whereSql = new StringBuilder();
                StringBuilder subQuery = new StringBuilder();
                subQuery.Append("SELECT TANGEN_DAT.TANGEN_CD FROM TANGEN_DAT ");
                // The correlated subquery ties each sub-question row to a TANGEN_DAT row with the
                // same TANGEN_CD and subject, so only sub-questions of units matching the class,
                // subject and small-test flag are removed.
                subQuery.Append("WHERE TANGEN_DAT.TANGEN_CD=TANGEN_SYOSETUMON_DAT.TANGEN_CD AND TANGEN_DAT.KYOKA_CD=TANGEN_SYOSETUMON_DAT.KYOKA_CD");
                subQuery.Append(string.Format(@" AND TANGEN_DAT.CLASS_CD={0}", classCd));
                subQuery.Append(string.Format(@" AND TANGEN_DAT.KYOKA_CD={0}", kyokaCd));
                subQuery.Append(string.Format(@" AND TANGEN_DAT.TEST_OTHER_CD={0}", testOtherCd));
                // When the semester is GAKKI_TYPE.NENKAN, the semester condition is left out, so
                // units of every semester for the class, subject and small-test flag match.
                if (gakkiCd != (int)GAKKI_TYPE.NENKAN)
                {
                    subQuery.Append(string.Format(@" AND TANGEN_DAT.GAKKI_CD={0}", gakkiCd));
                }
                // The outer condition limits deletion to the class's rows. EXISTS then keeps only
                // rows whose unit code and subject appear in a matching TANGEN_DAT row.
                whereSql.Append(string.Format(@"WHERE TANGEN_SYOSETUMON_DAT.CLASS_CD={0}", classCd));
                whereSql.Append(string.Format(@" AND EXISTS ({0})", subQuery.ToString()));
                result = this._ds.Delete<TANGEN_SYOSETUMON_DAT>(whereSql.ToString());
            }
            catch (Exception ex)
            {
                LoggerWrap.Warning(ex.Message, ex.StackTrace);
            }
            return result;
        }

        /// <summary>
        /// パレパア_挿入文
        /// </summary>
        public bool SetPrepareOfInsert()
        {
            // Forwards to _ds. The flag reports whether the insert statement was prepared.
            return this._ds.SetPrepareOfInsert<TANGEN_SYOSETUMON_DAT>();
        }

        /// <summary>
        /// パラメーターオブジェクト実行_挿入文
        /// </summary>
        public bool ExecuteParametrerOfInsert(TANGEN_SYOSETUMON_DAT data)
        {
            return this._ds.ExecuteParametrerOfInsert<TANGEN_SYOSETUMON_DAT>(data);
        }

        /// <summary>
        /// パレパア_アップデートまたはインサート
        /// </summary>
        public bool SetPrepareOfUpdateOrInsertByImportCsv()
        {
            StringBuilder whereSql = new StringBuilder();
            // The three @ parameters are the key columns the prepared update matches rows on.
            whereSql.Append("WHERE TANGEN_SYOSETUMON_DAT.CLASS_CD=@CLASS_CD");
            whereSql.Append(" AND TANGEN_SYOSETUMON_DAT.TANGEN_CD=@TANGEN_CD");
            whereSql.Append(" AND TANGEN_SYOSETUMON_DAT.KYOKA_CD=@KYOKA_CD");
            // The insert is prepared only after the update preparation succeeds. Otherwise false
            // is returned and no insert statement is prepared.
            if (this._ds.SetPrepareOfUpdate<TANGEN_SYOSETUMON_DAT>(whereSql.ToString()))
            {
                return this._ds.SetPrepareOfInsert<TANGEN_SYOSETUMON_DAT>();
            }
            return false;
        }

        /// <summary>
        /// パラメーターオブジェクト実行_アップデートしてアップデート出来なかったらインサートの思考_取込
        /// </summary>
        public bool ExecuteParametrerOfUpdateOrInsert(TANGEN_SYOSETUMON_DAT data)
        {
            // The update is tried first, and the row is inserted only when the update call returns
            // false.
            if (this._ds.ExecuteParametrerOfUpdate<TANGEN_SYOSETUMON_DAT>(data))
            {
                return true;
            }
            return this._ds.ExecuteParametrerOfInsert<TANGEN_SYOSETUMON_DAT>(data);
        }
    }
}
