/*
 * Reads and deletes CLASS_ASSIGN_DAT rows through the DbSource kept by the base TableModel. Each
 * finder first checks that the source is open. It then formats a SELECT from the entity's field
 * list and a WHERE clause built from the integer keys, runs the query and turns the reader into
 * CLASS_ASSIGN_DAT objects. Finder and delete failures are logged as warnings and swallowed, so
 * callers get an empty list, null, a blank object or false instead of an exception. The insert
 * methods only forward to the source, without catching anything.
 */
using System;
using System.Collections.Generic;
using System.Text;


using zaltaZo;
using zaltaZo.Data;
using zaltaZo.Common.Utils;
using zaltaZo.Data.Entities;

using System.Data.SqlServerCe;
namespace zaltaZo.Data.Models
{
    public class ClassAssignDatModel : TableModel
    {
        /// <summary>
        /// The source is stored in the base class's _ds, which every method here uses;
        /// ConfigDataContext hands this model the same source it gives the other table models.
        /// </summary>
        public ClassAssignDatModel(DbSource ds) : base(ds) { }

        /// <summary>
        /// 学年で取得する
        /// </summary>
        /// <param name="gakunenCd"></param>
        /// <returns></returns>
        public List<CLASS_ASSIGN_DAT> FindLlstByGakunenCd(int gakunenCd)
        {
            // Starting with an empty list means a closed source or a caught exception returns an
            // empty list, never null.
            List<CLASS_ASSIGN_DAT> result = new List<CLASS_ASSIGN_DAT>();
            try
            {
                if (this._ds.IsOpen())
                {
                    // gakunenCd is an int, so it lands in the SQL as a bare number: 3 gives "WHERE
                    // CLASS_ASSIGN_DAT.GAKUNEN_CD=3".
                    string cond = string.Format("WHERE CLASS_ASSIGN_DAT.GAKUNEN_CD={0}", gakunenCd);
                    string sql_fields = _ds.CreateSqlStatementOfFields<CLASS_ASSIGN_DAT>(null);
                    string sql = string.Format("SELECT {0} FROM CLASS_ASSIGN_DAT {1}", sql_fields, cond);
                    SqlCeDataReader rd = _ds.ExecuteQuery(sql);
                    result = _ds.FillData<CLASS_ASSIGN_DAT>(rd);
                }
            }
            catch (Exception ex)
            {
                // The exception stops here, and result is still the empty list unless FillData had
                // already returned.
                LoggerWrap.Warning(ex.Message, ex.StackTrace);
            }
            return result;
        }

        /// <summary>
        /// 学年クラスを取得する
        /// </summary>
        /// <param name="gakunenCd"></param>
        /// <param name="classCd"></param>
        /// <returns></returns>
        public List<CLASS_ASSIGN_DAT> FindLlstByGakunenCdAndClassId(int gakunenCd, int classCd)
        {
            List<CLASS_ASSIGN_DAT> result = new List<CLASS_ASSIGN_DAT>();
            try
            {
                if (this._ds.IsOpen())
                {
                    StringBuilder cond = new StringBuilder();
                    cond.Append(string.Format("WHERE CLASS_ASSIGN_DAT.GAKUNEN_CD={0}", gakunenCd));
                    // The leading space keeps the clauses apart: gakunenCd 2 and classCd 5 give
                    // "WHERE CLASS_ASSIGN_DAT.GAKUNEN_CD=2 AND CLASS_ASSIGN_DAT.CLASS_ID=5".
                    cond.Append(string.Format(" AND CLASS_ASSIGN_DAT.CLASS_ID={0}", classCd));
                    string sql_fields = _ds.CreateSqlStatementOfFields<CLASS_ASSIGN_DAT>(null);
                    string sql = string.Format("SELECT {0} FROM CLASS_ASSIGN_DAT {1}", sql_fields, cond.ToString());
                    SqlCeDataReader rd = _ds.ExecuteQuery(sql);
                    result = _ds.FillData<CLASS_ASSIGN_DAT>(rd);
                }
            }
            catch (Exception ex)
            {
                LoggerWrap.Warning(ex.Message, ex.StackTrace);
            }
            return result;
        }

        /// <summary>
        /// クラスの情報を１つ取得する
        /// </summary>
        /// <param name="classCd"></param>
        /// <param name="classTypeCd"></param>
        /// <returns></returns>
        public CLASS_ASSIGN_DAT FindFirstByClassCdAndClassTypeCd(int classCd, byte classTypeCd)
        {
            // Null is returned when the source is closed, nothing matches or the query fails, so
            // callers must check for null; FindFirst below returns a blank object in the same
            // cases.
            CLASS_ASSIGN_DAT result = null;
            try
            {
                if (this._ds.IsOpen())
                {
                    StringBuilder cond = new StringBuilder();
                    cond.Append(string.Format("WHERE CLASS_ASSIGN_DAT.CLASS_CD={0}", classCd));
                    // A byte formats as a plain decimal number, so classTypeCd 1 gives " AND
                    // CLASS_ASSIGN_DAT.CLASS_TYPE_CD=1".
                    cond.Append(string.Format(" AND CLASS_ASSIGN_DAT.CLASS_TYPE_CD={0}", classTypeCd));
                    string sql_fields = _ds.CreateSqlStatementOfFields<CLASS_ASSIGN_DAT>(null);
                    string sql = string.Format("SELECT {0} FROM CLASS_ASSIGN_DAT {1}", sql_fields, cond.ToString());
                    SqlCeDataReader rd = _ds.ExecuteQuery(sql);
                    List<CLASS_ASSIGN_DAT> items = _ds.FillData<CLASS_ASSIGN_DAT>(rd);
                    // Every matching row is read but only the first is kept, and the SQL has no
                    // ORDER BY, so which row comes first is up to the database.
                    if (items.Count > 0)
                    {
                        result = items[0];
                    }
                }
            }
            catch (Exception ex)
            {
                LoggerWrap.Warning(ex.Message, ex.StackTrace);
            }
            return result;
        }


        public List<CLASS_ASSIGN_DAT> FindLlstByAll()
        {
            List<CLASS_ASSIGN_DAT> result = new List<CLASS_ASSIGN_DAT>();
            try
            {
                // The start and end markers time the open check and the query; the end marker sits
                // inside the try, so a thrown exception skips it.
                LoggerWrap.Analyze(PerformanceEnum.Load, "this._ds.IsOpen()_S");
                if (this._ds.IsOpen())
                {
                    string sql_fields = _ds.CreateSqlStatementOfFields<CLASS_ASSIGN_DAT>(null);
                    // With no WHERE clause, this reads the whole table.
                    string sql = string.Format("SELECT {0} FROM CLASS_ASSIGN_DAT", sql_fields);
                    SqlCeDataReader rd = _ds.ExecuteQuery(sql);
                    result = _ds.FillData<CLASS_ASSIGN_DAT>(rd);
                }
                LoggerWrap.Analyze(PerformanceEnum.Load, "this._ds.IsOpen()_E");
            }
            catch (Exception ex)
            {
                LoggerWrap.Warning(ex.Message, ex.StackTrace);
            }
            return result;
        }

        #region フレーム側で必要な情報

        /// <summary>
        /// 先生の担当クラスを取得する
        /// </summary>
        /// <param name="teacherCd"></param>
        /// <returns></returns>
        public List<CLASS_ASSIGN_DAT> FindLlstByTeacherCd(int teacherCd)
        {
            List<CLASS_ASSIGN_DAT> result = new List<CLASS_ASSIGN_DAT>();
            try
            {
                if (this._ds.IsOpen())
                {
                    // Selects every class row assigned to the given teacher code.
                    string cond = string.Format("WHERE CLASS_ASSIGN_DAT.TEACHER_CD={0}", teacherCd);
                    string sql_fields = _ds.CreateSqlStatementOfFields<CLASS_ASSIGN_DAT>(null);

                    string sql = string.Format("SELECT {0} FROM CLASS_ASSIGN_DAT {1}", sql_fields, cond);
                    SqlCeDataReader rd = _ds.ExecuteQuery(sql);
                    result = _ds.FillData<CLASS_ASSIGN_DAT>(rd);
                }
            }
            catch (Exception ex)
            {
                LoggerWrap.Warning(ex.Message, ex.StackTrace);
            }
            return result;
        }


        /// <summary>
        /// 指定した先生の情報１つ
        /// </summary>
        /// <param name="id"></param>
        /// <returns></returns>
        public CLASS_ASSIGN_DAT FindFirst(int id)
        {
            // Defaulting to a new object means that on no match or on error the caller gets zero
            // codes, a null CLASS_NAME and null IS_KYOKA flags, not null.
            CLASS_ASSIGN_DAT result = new CLASS_ASSIGN_DAT();
            try
            {
                if (this._ds.IsOpen())
                {
                    string sql_fields = _ds.CreateSqlStatementOfFields<CLASS_ASSIGN_DAT>(null);
                    // The id argument is compared with TEACHER_CD, so this returns a row for a
                    // teacher, not a class.
                    string cond = string.Format("WHERE CLASS_ASSIGN_DAT.TEACHER_CD={0}", id);
                    // TOP(1) limits the result to one row in the database itself; without ORDER
                    // BY, which row comes back is not fixed.
                    string sql = string.Format("SELECT TOP(1) {0} FROM CLASS_ASSIGN_DAT {1}", sql_fields, cond);
                    SqlCeDataReader rd = _ds.ExecuteQuery(sql);
                    List<CLASS_ASSIGN_DAT> items = _ds.FillData<CLASS_ASSIGN_DAT>(rd);
                    if (items.Count > 0)
                    {
                        result = items[0];
                    }
                }
            }
            catch (Exception ex)
            {
                LoggerWrap.Warning(ex.Message, ex.StackTrace);
            }
            return result;
        }
        #endregion

        /// <summary>
        /// 先生の担当クラスを削除する
        /// </summary>
        /// <param name="teacherCd"></param>
        /// <returns></returns>
        public bool DeleteByTeacherCd(int teacherCd)
        {
            bool result = false;
            CLASS_ASSIGN_DAT data = new CLASS_ASSIGN_DAT();

            try
            {
                // Unlike the finders, the delete methods call the source without checking IsOpen;
                // any exception is caught below and the method returns false.
                StringBuilder cond = new StringBuilder();
                cond.Append(string.Format("WHERE CLASS_ASSIGN_DAT.TEACHER_CD={0}", teacherCd));
                // The condition passed to Delete begins with its own WHERE, e.g. teacherCd 7 gives
                // "WHERE CLASS_ASSIGN_DAT.TEACHER_CD=7", which removes every class that teacher
                // holds.
                result = _ds.Delete<CLASS_ASSIGN_DAT>(cond.ToString());
            }
            catch (Exception ex)
            {
                LoggerWrap.Warning(ex.Message, ex.StackTrace);
            }

            return result;
        }

        /// <summary>
        /// 学年に所属する先生を削除する
        /// </summary>
        /// <param name="teacherCd"></param>
        /// <param name="gakunenCd"></param>
        /// <returns></returns>
        public bool DeleteByTeacherCdAndGakunenCd(int teacherCd,int gakunenCd)
        {
            bool result = false;
            CLASS_ASSIGN_DAT data = new CLASS_ASSIGN_DAT();

            try
            {
                StringBuilder cond = new StringBuilder();
                cond.Append(string.Format("WHERE CLASS_ASSIGN_DAT.TEACHER_CD={0}", teacherCd));
                cond.Append(string.Format(" AND CLASS_ASSIGN_DAT.GAKUNEN_CD={0}", gakunenCd));
                // Only the teacher's rows in that school year are removed; teacher 7 in year 2
                // gives "WHERE CLASS_ASSIGN_DAT.TEACHER_CD=7 AND CLASS_ASSIGN_DAT.GAKUNEN_CD=2".
                result = _ds.Delete<CLASS_ASSIGN_DAT>(cond.ToString());
            }
            catch (Exception ex)
            {
                LoggerWrap.Warning(ex.Message, ex.StackTrace);
            }

            return result;
        }
        /// <summary>
        /// This builds the same condition as DeleteByTeacherCdAndGakunenCd and gives the same
        /// result for the same arguments.
        /// </summary>
        public bool Delete(int teacherCd, int gakunenCd)
        {
            bool result = false;
            CLASS_ASSIGN_DAT data = new CLASS_ASSIGN_DAT();

            try
            {
                StringBuilder cond = new StringBuilder();
                cond.Append(string.Format("WHERE CLASS_ASSIGN_DAT.TEACHER_CD={0}", teacherCd));
                cond.Append(string.Format(" AND CLASS_ASSIGN_DAT.GAKUNEN_CD={0}", gakunenCd));
                result = _ds.Delete<CLASS_ASSIGN_DAT>(cond.ToString());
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
        /// <param name="data"></param>
        /// <returns></returns>
        public bool Insert(CLASS_ASSIGN_DAT data)
        {
            // With a CLASS_ASSIGN_DAT argument, C# picks this non-generic overload over the base
            // Insert<T>, because it prefers the non-generic method when both match equally. There
            // is no try here, so exceptions from the source reach the caller.
            return _ds.Insert(data);
        }

        public bool SetPrepareOfInsert()
        {
            // This forwards to the source for the CLASS_ASSIGN_DAT type and does not catch
            // exceptions.
            return _ds.SetPrepareOfInsert<CLASS_ASSIGN_DAT>();
        }

        public bool ExecuteParametrerOfInsert(CLASS_ASSIGN_DAT data)
        {
            // This forwards one row to the source's parameter insert for CLASS_ASSIGN_DAT and does
            // not catch exceptions.
            return _ds.ExecuteParametrerOfInsert<CLASS_ASSIGN_DAT>(data);
        }
    }
}
