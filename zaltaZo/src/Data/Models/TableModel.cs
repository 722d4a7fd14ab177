/*
 * Base class for the table models. It holds the DbSource and offers generic counts, finders and
 * deletes that take the table name from the entity type's name, so an entity class has to be named
 * exactly like its table. Finders check that the source is open, format a SELECT of the type's
 * field list, and turn the reader into a list; errors are logged and swallowed. The delete helpers
 * build a CLASS_CD condition plus an IN or NOT IN list of codes; when the list is empty they
 * delete nothing and return true.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;


using zaltaZo;
using zaltaZo.Common.Utils;
using zaltaZo.Data;
using zaltaZo.Data.Entities;

using System.Data.SqlServerCe;
using zaltaZo.Data.Models;

namespace zaltaZo.Data.Models
{
    public class TableModel
    {
        protected DbSource _ds;
        /// <summary>
        /// This constructor leaves _ds null, so the first method that uses it throws; the methods
        /// below that use a try catch it, log it and return their default.
        /// </summary>
        public TableModel() {}
        public TableModel(DbSource ds)
        {
            _ds = ds;
        }
        public int GetLastInserId()
        {
            return _ds.GetLastInserId();
        }
        /// <summary>
        /// データ行数の取得
        /// </summary>
        /// <typeparam name="T"></typeparam>
        /// <param name="cond">抽出条件</param>
        /// <returns></returns>
        public int Count<T>(string cond) where T : new()
        {
            Type type = typeof(T);
            // Zero is returned both when the source is closed and when the query fails, so a
            // failure looks the same as an empty table.
            int result = 0;
            try
            {
                if (this._ds.IsOpen())
                {
                    string sql_fields = _ds.CreateSqlStatementOfFields<T>(null);
                    // Only {1} and {2} are placeholders in the format string, so the field list is
                    // built but never used. cond carries its own WHERE, as the models' conditions do.
                    string sql_text = string.Format(
                        "SELECT COUNT(1) "
                        + "FROM {1} "
                        + "{2}", sql_fields, type.Name, cond);
                    // For example, Count<CLASS_ASSIGN_DAT>("WHERE CLASS_ASSIGN_DAT.GAKUNEN_CD=1")
                    // runs "SELECT COUNT(1) FROM CLASS_ASSIGN_DAT WHERE
                    // CLASS_ASSIGN_DAT.GAKUNEN_CD=1".
                    result = _ds.ExecuteCount(sql_text);
                }
            }
            catch (Exception ex)
            {
                LoggerWrap.Warning(ex.Message, ex.StackTrace);
            }
            return result;
        }

        public List<T> FindLlst<T>() where T : new()
        {
            Type type = typeof(T);
            List<T> result = new List<T>();
            try
            {
                LoggerWrap.Analyze(PerformanceEnum.Load, "this._ds.IsOpen()_S");
                if (this._ds.IsOpen())
                {
                    string sql_fields = _ds.CreateSqlStatementOfFields<T>(null);
                    // The table name is the type's name, so FindLlst<CLASS_ASSIGN_DAT>() runs
                    // "SELECT <fields> FROM CLASS_ASSIGN_DAT" over every row.
                    string sql = string.Format("SELECT {0} FROM {1}", sql_fields, type.Name);
                    SqlCeDataReader rd = _ds.ExecuteQuery(sql);
                    // These markers time only the mapping of the reader into objects, apart from
                    // the query itself.
                    LoggerWrap.Analyze(PerformanceEnum.Load, "this._ds.FillData_S");
                    result = _ds.FillData<T>(rd);
                    LoggerWrap.Analyze(PerformanceEnum.Load, "this._ds.FillData_E");
                }
            }
            catch (Exception ex)
            {
                LoggerWrap.Warning(ex.Message, ex.StackTrace);
            }
            return result;
        }

        public List<T> FindLlstBySql<T>(string cond) where T : new()
        {
            Type type = typeof(T);
            List<T> result = new List<T>();
            try
            {
                if (this._ds.IsOpen())
                {
                    string sql_fields = _ds.CreateSqlStatementOfFields<T>(null);
                    // Here the format string adds WHERE itself, so cond must not start with WHERE,
                    // unlike Count and the delete conditions: cond "CLASS_CD=3" gives "... FROM T
                    // WHERE CLASS_CD=3".
                    string sql_text = string.Format(
                        "SELECT {0} "
                        + "FROM {1} "
                        + "WHERE {2}", sql_fields, type.Name, cond);
                    SqlCeDataReader rd = _ds.ExecuteQuery(sql_text);
                    result = _ds.FillData<T>(rd);
                }
            }
            catch (Exception ex)
            {
                LoggerWrap.Warning(ex.Message, ex.StackTrace);
            }
            return result;
        }
        public T FindFirstBySql<T>(string cond) where T : new()
        {
            Type type = typeof(T);
            List<T> list = new List<T>();
            // The default is a new T, so when nothing matches or an error occurs, the caller gets
            // a blank object rather than null.
            T result = new T();
            try
            {
                if (this._ds.IsOpen())
                {
                    string sql_fields = _ds.CreateSqlStatementOfFields<T>(null);
                    string sql_text = string.Format(
                        "SELECT {0} "
                        + "FROM {1} "
                        + "WHERE {2}", sql_fields, type.Name, cond);
                    SqlCeDataReader rd = _ds.ExecuteQuery(sql_text);
                    list = _ds.FillData<T>(rd);

                    // Only the first row is kept, and without ORDER BY in cond, which row that is
                    // depends on the database.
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
        /// DBに登録する
        /// </summary>
        /// <typeparam name="T"></typeparam>
        /// <param name="data"></param>
        /// <returns></returns>
        public bool Insert<T>(T data) where T : new()
        {
            Type type = typeof(T);
            object[] atts = type.GetCustomAttributes(false);
            foreach (DbTableAttr att in atts)
            {
                //コレクションの要素を順列書く
                if (att.GetType().Name == "DbName")
                {
                    System.Diagnostics.Debug.WriteLine(att.DbName.ToString());
                    break; //テーブル名を取得できたらForを抜ける
                }
            }
            return true;
        }

        public bool DeleteAll<T>() where T : new()
        {
            bool result = false;
            StringBuilder cond = new StringBuilder(); ;
            try
            {
                //すべて削除する処理
                cond.Append("WHERE 1=1");
                // WHERE 1=1 is true for every row, so the source gets a non-empty condition while
                // the whole table of T is still cleared.
                result = _ds.Delete<T>(cond.ToString());    //条件無しでは削除しない
            }
            catch (Exception ex)
            {
                LoggerWrap.Warning(ex.Message, ex.StackTrace);
            }
            return result;
        }

        /// <summary>
        /// 指定児童以外を削除する
        /// </summary>
        /// <typeparam name="T"></typeparam>
        /// <param name="classCd"></param>
        /// <param name="jidoData"></param>
        /// <returns></returns>
        public bool Delete<T>(int classCd, List<Data.Entities.JidoData> jidoData) where T : new()
        {
            bool result = false;
            Type type = typeof(T);

            StringBuilder cond = new StringBuilder();
            // The condition is built outside the try, so a null list throws at Count below and
            // that exception reaches the caller.
            cond.Append(string.Format("WHERE {0}.CLASS_CD={1}", type.Name, classCd));

            // An empty list deletes nothing and reports success; it does not remove every row of
            // the class.
            if (jidoData.Count > 0)
            {
                // Codes are joined without quotes, so classCd 4 with JIDO_CD 10 and 12 gives
                // "WHERE T.CLASS_CD=4 AND T.JIDO_CD NOT IN (10,12)", with T being the type name;
                // every other pupil in the class is removed.
                string callNoStr = string.Join(",", jidoData.Select(x => x.JIDO_CD.ToString()).ToArray());
                cond.Append(string.Format(" AND {0}.JIDO_CD NOT IN ({1})", type.Name, callNoStr));

                try
                {
                    result = _ds.Delete<T>(cond.ToString());
                }
                catch (Exception ex)
                {
                    LoggerWrap.Warning(ex.Message, ex.StackTrace);
                }
            }
            else
            {
                return true;
            }

            return result;
        }

        /// <summary>
        /// 単元を削除する
        /// </summary>
        /// <typeparam name="T"></typeparam>
        /// <param name="classCd"></param>
        /// <param name="tangenData"></param>
        /// <returns></returns>
        public bool Delete<T>(int classCd, List<TangenData> tangenData) where T : new()
        {
            bool result = false;
            Type type = typeof(T);

            StringBuilder cond = new StringBuilder();
            cond.Append(string.Format("WHERE {0}.CLASS_CD={1}", type.Name, classCd));

            if (tangenData.Count > 0)
            {
                // The codes are joined with "','" and wrapped in quotes, so they are compared as
                // strings: codes 5 and 7 give "T.TANGEN_CD IN ('5','7')".
                string callNoStr = string.Join("','", tangenData.Select(x => x.TANGEN_CD.ToString()).ToArray());
                // This overload deletes the listed units, while the TANGEN_DAT overload below
                // deletes every unit not listed, so the type of the caller's list chooses IN or
                // NOT IN.
                cond.Append(string.Format(" AND {0}.TANGEN_CD IN ('{1}')", type.Name, callNoStr));

                try
                {
                    result = _ds.Delete<T>(cond.ToString());
                }
                catch (Exception ex)
                {
                    LoggerWrap.Warning(ex.Message, ex.StackTrace);
                }
            }
            else
            {
                // With no units given, nothing is deleted and true is returned.
                return true;
            }

            return result;
        }

        /// <summary>
        /// クラスコードで指定単元以外を削除
        /// </summary>
        /// <typeparam name="T"></typeparam>
        /// <param name="classCd"></param>
        /// <param name="tangenData"></param>
        /// <returns></returns>
        public bool Delete<T>(int classCd, List<TANGEN_DAT> tangenData) where T : new()
        {
            bool result = false;
            Type type = typeof(T);

            StringBuilder cond = new StringBuilder();
            cond.Append(string.Format("WHERE {0}.CLASS_CD={1}", type.Name, classCd));

            if (tangenData.Count > 0)
            {
                string callNoStr = string.Join("','", tangenData.Select(x => x.TANGEN_CD.ToString()).ToArray());
                // NOT IN keeps only the listed units for the class; codes 5 and 7 give "WHERE
                // T.CLASS_CD=c AND T.TANGEN_CD NOT IN ('5','7')".
                cond.Append(string.Format(" AND {0}.TANGEN_CD NOT IN ('{1}')", type.Name, callNoStr));

                try
                {
                    result = _ds.Delete<T>(cond.ToString());
                }
                catch (Exception ex)
                {
                    LoggerWrap.Warning(ex.Message, ex.StackTrace);
                }
            }
            else
            {
                // An empty list returns true without deleting anything, so the class's units are
                // not all removed.
                return true;
            }

            return result;
        }


        /// <summary>
        /// クラスコードと単元で削除
        /// </summary>
        /// <typeparam name="T"></typeparam>
        /// <param name="classCd"></param>
        /// <param name="tangenData"></param>
        /// <returns></returns>
        public bool DeleteByClassCdAndTangen<T>(int classCd, List<TANGEN_DAT> tangenData) where T : new()
        {
            bool result = false;
            Type type = typeof(T);

            StringBuilder cond = new StringBuilder();
            cond.Append(string.Format("WHERE {0}.CLASS_CD={1}", type.Name, classCd));

            if (tangenData.Count > 0)
            {
                string callNoStr = string.Join("','", tangenData.Select(x => x.TANGEN_CD.ToString()).ToArray());
                // This builds the same IN condition as the TangenData overload, but takes
                // TANGEN_DAT items, so it deletes only the listed units of the class.
                cond.Append(string.Format(" AND {0}.TANGEN_CD IN ('{1}')", type.Name, callNoStr));

                try
                {
                    result = _ds.Delete<T>(cond.ToString());
                }
                catch (Exception ex)
                {
                    LoggerWrap.Warning(ex.Message, ex.StackTrace);
                }
            }
            else
            {
                // With no units given, nothing is deleted and true is returned.
                return true;
            }

            return result;
        }
    }
}
