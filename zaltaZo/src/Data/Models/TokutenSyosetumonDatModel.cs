/*
 * Reads, deletes and inserts TOKUTEN_SYOSETUMON_DAT rows through the DbSource handed to the
 * constructor. Each finder builds a WHERE clause as text and wraps it in a SELECT over the column
 * list the source generates for the row type. It then runs the query and maps the reader into a
 * list. Failures are logged as warnings and not rethrown, so callers get an empty list or false
 * instead. Inserting is split into a prepare call and a per-row execute call, both passed straight
 * to the source.
 */
using log4net;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;

namespace zaltaZo.Data.Models
{
    public class TokutenSyosetumonDatModel : TableModel
    {
        /// <summary>
        /// Keeps the caller's source in the inherited _ds field; nothing is opened or checked here.
        /// </summary>
        public TokutenSyosetumonDatModel(DbSource ds)
        {
            _ds = ds;
        }

        #region パブリック関数

        /// <summary>
        /// クラスコードから特定の所見文データのリストを出力する
        /// </summary>
        /// <param name="classCd"></param>
        /// <returns></returns>
        public List<TOKUTEN_SYOSETUMON_DAT> FindListByClassCd(int classCd)
        {
            // Starts empty, so a closed source or a caught exception returns an empty list rather
            // than null.
            var result = new List<TOKUTEN_SYOSETUMON_DAT>();
            try
            {
                if (_ds.IsOpen())
                {
                    var condition = new StringBuilder();
                    // classCd is an int, so it goes into the text unquoted; 3 gives WHERE
                    // TOKUTEN_SYOSETUMON_DAT.CLASS_CD=3.
                    condition.Append(string.Format("WHERE TOKUTEN_SYOSETUMON_DAT.CLASS_CD={0}", classCd));

                    var columns = _ds.CreateSqlStatementOfFields<TOKUTEN_SYOSETUMON_DAT>();
                    var sql = string.Format("SELECT {0} FROM TOKUTEN_SYOSETUMON_DAT {1}", columns, condition.ToString());
                    var reader = _ds.ExecuteQuery(sql);

                    result = _ds.FillData<TOKUTEN_SYOSETUMON_DAT>(reader);
                }
            }
            catch (Exception ex)
            {
                // The exception stops here, so an empty result looks the same as a class with no
                // rows.
                Common.Utils.LoggerWrap.Warning(ex.Message, ex.StackTrace);
            }
            return result;
        }

        /// <summary>
        /// 複数の児童データと単元コードから特定の特定の所見文データのリストを出力する
        /// </summary>
        /// <param name="jidoData"></param>
        /// <param name="tangenCd"></param>
        /// <returns></returns>
        public List<TOKUTEN_SYOSETUMON_DAT> FindList(List<Entities.JidoData> jidoData, string tangenCd)
        {
            var result = new List<TOKUTEN_SYOSETUMON_DAT> ();
            try
            {
                if (_ds.IsOpen())
                {
                    var condition = new StringBuilder();
                    // Codes 5 and 12 become "5,12", giving IN (5,12). An empty list gives IN (),
                    // and a null list throws inside Select and ends in the catch.
                    var jido = string.Join(",", jidoData.Select(x => x.JIDO_CD.ToString()).ToArray());
                    condition.Append(string.Format("WHERE TOKUTEN_SYOSETUMON_DAT.JIDO_CD IN ({0})", jido));
                    // A null tangenCd is sent as empty text, and single quotes are doubled, so A'B
                    // is sent as 'A''B'.
                    condition.Append(string.Format(" AND TOKUTEN_SYOSETUMON_DAT.TANGEN_CD='{0}'", (tangenCd ?? string.Empty).Replace("'", "''")));

                    var columns = _ds.CreateSqlStatementOfFields<TOKUTEN_SYOSETUMON_DAT>();
                    var sql = string.Format("SELECT {0} FROM TOKUTEN_SYOSETUMON_DAT {1}", columns, condition.ToString());
                    var reader = _ds.ExecuteQuery(sql);

                    result = _ds.FillData<TOKUTEN_SYOSETUMON_DAT>(reader);
                }
            }
            catch (Exception ex)
            {
                Common.Utils.LoggerWrap.Warning(ex.Message, ex.StackTrace);
            }
            return result;
        }

        /// <summary>
        /// 特定の児童と単元コードニ基づくデータテーブルから指定された行を削除する
        /// </summary>
        /// <param name="jidoData"></param>
        /// <param name="tangenCd"></param>
        /// <returns></returns>
        public bool DeleteByJidoAndTangenCd(List<Entities.JidoData> jidoData, string tangenCd)
        {
            // Stays false when an exception is caught, so false covers both a failed delete and
            // any error.
            var result = false;
            try
            {
                var model = new TOKUTEN_SYOSETUMON_DAT();

                var condition = new StringBuilder();
                // Same clause as FindList, but built without an IsOpen check, so the source alone
                // decides how a closed connection behaves.
                var jido = string.Join(",", jidoData.Select(x => x.JIDO_CD.ToString()).ToArray());
                condition.Append(string.Format("WHERE TOKUTEN_SYOSETUMON_DAT.JIDO_CD IN ({0})", jido));
                condition.Append(string.Format(" AND TOKUTEN_SYOSETUMON_DAT.TANGEN_CD='{0}'", (tangenCd ?? string.Empty).Replace("'", "''")));

                result = _ds.Delete<TOKUTEN_SYOSETUMON_DAT>(condition.ToString());
            }
            catch (Exception ex)
            {
                Common.Utils.LoggerWrap.Warning(ex.Message, ex.StackTrace);
            }
            return result;
        }

        public bool SetPrepareOfInsert()
        {
            return _ds.SetPrepareOfInsert<TOKUTEN_SYOSETUMON_DAT>();
        }

        public bool ExecuteParametrerOfInsert(TOKUTEN_SYOSETUMON_DAT data)
        {
            return _ds.ExecuteParametrerOfInsert(data);
        }
        #endregion

        #region プライベート関数
        #endregion

    }
}
