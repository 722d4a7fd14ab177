/*
 * Reads, updates, inserts and deletes teacher rows in TEACHER_DAT through the inherited _ds
 * source. Typed lookups get their column list from _ds and map rows with FillData. FillList and
 * FillValue instead run SQL text supplied by the caller and copy each column into TeacherData by
 * hand. Update prepares one parameterised UPDATE and then, for each teacher, falls back to Insert
 * when no row changed. SetPrepareOfUpdateOrInsert and ExecuteParametrerOfUpdateOrInsert split the
 * same update-then-insert into a prepare step and a per-row step. The find, fill, delete and
 * Update methods catch exceptions, log a warning and return their starting value.
 */
using zaltaZo.Common.Utils;
using zaltaZo.Data.Entities;
using System;
using System.Collections.Generic;
using System.Data.SqlServerCe;
using System.Text;

namespace zaltaZo.Data.Models
{
    /// <summary>
    /// TEACHER_DATを使用するクラス
    /// </summary>
    public class TeacherDatModel: TableModel
    {
        /// <summary>
        /// コンストラクタ
        /// </summary>
        /// <param name="ds">DbSourceが格納されているリスト</param>
        public TeacherDatModel(DbSource ds)
        {
            // All methods go through this one source object. The model holds no other state.
            this._ds = ds;
        }

        /// <summary>
        /// 講師マスタを全件取得
        /// </summary>
        public List<TEACHER_DAT> FindLlst()
        {
            // There is no WHERE clause, so every teacher row is read. The list stays empty when
            // the source is closed or the query throws.
            List<TEACHER_DAT> results = new List<TEACHER_DAT>();
            try
            {
                if (this._ds.IsOpen())
                {
                    string sqlFieldSql = this._ds.CreateSqlStatementOfFields<TEACHER_DAT>(null);
                    string sql = string.Format(@"SELECT {0} FROM TEACHER_DAT", sqlFieldSql);
                    SqlCeDataReader sdr = this._ds.ExecuteQuery(sql);
                    results = this._ds.FillData<TEACHER_DAT>(sdr);
                }
            }
            catch (Exception ex)
            {
                LoggerWrap.Warning(ex.Message, ex.StackTrace);
            }
            return results;
        }

        /// <summary>
        /// 講師マスタを取得
        /// </summary>
        public TEACHER_DAT FindFirstByTeacherCd(int teacherCd)
        {
            TEACHER_DAT result = null;
            try
            {
                // The Analyze calls bracket each step with _S and _E markers under
                // PerformanceEnum.Load. The closing IsOpen()_E marker is written even when the
                // source is closed. It is not written when an exception jumps to the catch.
                LoggerWrap.Analyze(PerformanceEnum.Load, @"this._ds.IsOpen()_S");
                if (this._ds.IsOpen())
                {
                    LoggerWrap.Analyze(PerformanceEnum.Load, @"this._ds.CreateSqlStatementOfFields<TEACHER_DAT>_S");
                    string sqlFieldSql = this._ds.CreateSqlStatementOfFields<TEACHER_DAT>(null);
                    LoggerWrap.Analyze(PerformanceEnum.Load, @"this._ds.CreateSqlStatementOfFields<TEACHER_DAT>_E");
                    // teacherCd is an int and is formatted straight into the SQL; e.g. 5 gives
                    // WHERE TEACHER_DAT.TEACHER_CD=5.
                    string whereSql = string.Format(@"WHERE TEACHER_DAT.TEACHER_CD={0}", teacherCd);
                    string sql = string.Format(@"SELECT {0} FROM TEACHER_DAT {1}", sqlFieldSql, whereSql);
                    SqlCeDataReader sdr = this._ds.ExecuteQuery(sql);
                    LoggerWrap.Analyze(PerformanceEnum.Load, @"this._ds.FillData<TEACHER_DAT>_S");
                    List<TEACHER_DAT> list = this._ds.FillData<TEACHER_DAT>(sdr);
                    LoggerWrap.Analyze(PerformanceEnum.Load, @"this._ds.FillData<TEACHER_DAT>_E");
                    // The result stays null when no teacher has the code. If several rows match,
                    // the first one returned is used.
                    if (list.Count > 0)
                    {
                        result = list[0];
                    }
                }
                LoggerWrap.Analyze(PerformanceEnum.Load, @"this._ds.IsOpen()_E");
            }
            catch (Exception ex)
            {
                LoggerWrap.Warning(ex.Message, ex.StackTrace);
            }
            return result;
        }

        /// <summary>
        /// SQLで取得できる先生データを取得
        /// </summary>
        public List<TeacherData> FillList(string strSql)
        {
            // The caller's SQL runs as given. Its result must contain TEACHER_CD, TEACHER_NAME,
            // PASSWORD, HIMITU_SITUMON_CD, HIMITU_KOTAE and TEACHER_FUKU_NAME, because each is
            // looked up by name. A missing column throws, and the exception is caught and logged.
            List<TeacherData> results = new List<TeacherData>();
            try
            {
                if (this._ds.IsOpen())
                {
                    SqlCeDataReader sdr = this._ds.ExecuteQuery(strSql);
                    while (sdr.Read())
                    {
                        TeacherData parameter = new TeacherData();
                        // TEACHER_CD and TEACHER_NAME are cast without a null check, so a NULL in
                        // either throws. The catch below still returns the rows already added.
                        parameter.TEACHER_CD = (int)sdr["TEACHER_CD"];
                        parameter.TEACHER_NAME = (string)sdr["TEACHER_NAME"];
                        // Optional columns are tested with IsDBNull and become null, or a null
                        // int?, instead of failing the cast.
                        parameter.PASSWORD = !sdr.IsDBNull(sdr.GetOrdinal("PASSWORD")) ? (string)sdr["PASSWORD"] : null;
                        parameter.HIMITU_SITUMON_CD = sdr.IsDBNull(sdr.GetOrdinal("HIMITU_SITUMON_CD")) ? (int?)null : (int)sdr["HIMITU_SITUMON_CD"];
                        parameter.HIMITU_KOTAE = !sdr.IsDBNull(sdr.GetOrdinal("HIMITU_KOTAE")) ? (string)sdr["HIMITU_KOTAE"] : null;
                        parameter.TEACHER_FUKU_NAME = !sdr.IsDBNull(sdr.GetOrdinal("TEACHER_FUKU_NAME")) ? (string)sdr["TEACHER_FUKU_NAME"] : null;
                        results.Add(parameter);
                    }
                }
            }
            catch (Exception ex)
            {
                LoggerWrap.Warning(ex.Message, ex.StackTrace);
            }
            return results;
        }

        /// <summary>
        /// 一致する講師CDのデータを削除
        /// </summary>
        public bool Delete(int teacherCd)
        {
            bool result = false;
            try
            {
                // Deletes every row with this code. There is no IsOpen check, so a failure shows
                // up as false from _ds.Delete or as a caught exception.
                string whereSql = string.Format(@"WHERE TEACHER_DAT.TEACHER_CD={0}", teacherCd);
                result = this._ds.Delete<TEACHER_DAT>(whereSql);
            }
            catch (Exception ex)
            {
                LoggerWrap.Warning(ex.Message, ex.StackTrace);
            }
            return result;
        }

        /// <summary>
        /// SQLで取得できる先生データを取得
        /// </summary>
        public TeacherData FillValue(string strSql)
        {
            // Starts as a new, empty TeacherData. No rows, a closed source or an exception all
            // return this object with default values, never null.
            TeacherData result = new TeacherData();
            try
            {
                if (this._ds.IsOpen())
                {
                    SqlCeDataReader sdr = this._ds.ExecuteQuery(strSql);
                    // The break means only the first row of the result is copied, and any later
                    // rows are ignored.
                    while (sdr.Read())
                    {
                        result.TEACHER_CD = (int)sdr["TEACHER_CD"];
                        result.TEACHER_NAME = (string)sdr["TEACHER_NAME"];
                        result.PASSWORD = !sdr.IsDBNull(sdr.GetOrdinal("PASSWORD")) ? (string)sdr["PASSWORD"] : null;
                        result.HIMITU_SITUMON_CD = sdr.IsDBNull(sdr.GetOrdinal("HIMITU_SITUMON_CD")) ? (int?)null : (int)sdr["HIMITU_SITUMON_CD"];
                        result.HIMITU_KOTAE = !sdr.IsDBNull(sdr.GetOrdinal("HIMITU_KOTAE")) ? (string)sdr["HIMITU_KOTAE"] : null;
                        result.TEACHER_FUKU_NAME = !sdr.IsDBNull(sdr.GetOrdinal("TEACHER_FUKU_NAME")) ? (string)sdr["TEACHER_FUKU_NAME"] : null;
                        break;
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
        /// SqlCeDataReaderからTEACHER_DATへ
        /// </summary>
        private void _SetToEntity(TEACHER_DAT result, SqlCeDataReader sdr)
        {
            try
            {
                // Fills the caller's object from the first row only. With no rows, the object is
                // left unchanged.
                while (sdr.Read())
                {
                    result.TEACHER_CD = (int)sdr["TEACHER_CD"];
                    result.TEACHER_NAME = (string)sdr["TEACHER_NAME"];
                    result.PASSWORD = !sdr.IsDBNull(sdr.GetOrdinal("PASSWORD")) ? (string)sdr["PASSWORD"] : null;
                    result.HIMITU_SITUMON_CD = sdr.IsDBNull(sdr.GetOrdinal("HIMITU_SITUMON_CD")) ? (int?)null : (int)sdr["HIMITU_SITUMON_CD"];
                    result.HIMITU_KOTAE = !sdr.IsDBNull(sdr.GetOrdinal("HIMITU_KOTAE")) ? (string)sdr["HIMITU_KOTAE"] : null;
                    result.TEACHER_FUKU_NAME = !sdr.IsDBNull(sdr.GetOrdinal("TEACHER_FUKU_NAME")) ? (string)sdr["TEACHER_FUKU_NAME"] : null;
                    break;
                }
            }
            catch (Exception ex)
            {
                LoggerWrap.Warning(ex.Message, ex.StackTrace);
            }
            return;
        }

        /// <summary>
        /// SqlCeDataReaderからList<TEACHER_DAT>へ
        /// </summary>
        private void _SetToEntities(List<TEACHER_DAT> results, SqlCeDataReader sdr)
        {
            try
            {
                // Adds one new TEACHER_DAT per row. On an exception, rows added before it stay in
                // the caller's list.
                while (sdr.Read())
                {
                    TEACHER_DAT result = new TEACHER_DAT();
                    string type = sdr.GetOrdinal("TEACHER_CD").GetType().Name;
                    Console.Write(type);
                    result.TEACHER_CD = (int)sdr["TEACHER_CD"];
                    result.TEACHER_NAME = (string)sdr["TEACHER_NAME"];
                    result.PASSWORD = !sdr.IsDBNull(sdr.GetOrdinal("PASSWORD")) ? (string)sdr["PASSWORD"] : null;
                    result.HIMITU_SITUMON_CD = sdr.IsDBNull(sdr.GetOrdinal("HIMITU_SITUMON_CD")) ? (int?)null : (int)sdr["HIMITU_SITUMON_CD"];
                    result.HIMITU_KOTAE = !sdr.IsDBNull(sdr.GetOrdinal("HIMITU_KOTAE")) ? (string)sdr["HIMITU_KOTAE"] : null;
                    result.TEACHER_FUKU_NAME = !sdr.IsDBNull(sdr.GetOrdinal("TEACHER_FUKU_NAME")) ? (string)sdr["TEACHER_FUKU_NAME"] : null;
                    results.Add(result);
                }
            }
            catch (Exception ex)
            {
                LoggerWrap.Warning(ex.Message, ex.StackTrace);
            }
            return;
        }

        /// <summary>
        /// SqlCeDataReaderからList<TeacherData>へ
        /// </summary>
        private static void _SetToEntities(List<TeacherData> results, SqlCeDataReader sdr)
        {
            try
            {
                // Static counterpart for TeacherData. It uses the same per-row copy and leaves the
                // same partial list when an error occurs.
                while (sdr.Read())
                {
                    TeacherData result = new TeacherData();
                    result.TEACHER_CD = (int)sdr["TEACHER_CD"];
                    result.TEACHER_NAME = (string)sdr["TEACHER_NAME"];
                    result.PASSWORD = !sdr.IsDBNull(sdr.GetOrdinal("PASSWORD")) ? (string)sdr["PASSWORD"] : null;
                    result.HIMITU_SITUMON_CD = sdr.IsDBNull(sdr.GetOrdinal("HIMITU_SITUMON_CD")) ? (int?)null : (int)sdr["HIMITU_SITUMON_CD"];
                    result.HIMITU_KOTAE = !sdr.IsDBNull(sdr.GetOrdinal("HIMITU_KOTAE")) ? (string)sdr["HIMITU_KOTAE"] : null;
                    result.TEACHER_FUKU_NAME = !sdr.IsDBNull(sdr.GetOrdinal("TEACHER_FUKU_NAME")) ? (string)sdr["TEACHER_FUKU_NAME"] : null;
                    results.Add(result);
                }
            }
            catch (Exception ex)
            {
                LoggerWrap.Warning(ex.Message, ex.StackTrace);
            }
            return;
        }

        /// <summary>
        /// 講師データを更新
        /// </summary>
        public bool Update(List<TEACHER_DAT> data)
        {
            bool result = false;
            try
            {
                if (this._ds.IsOpen())
                {
                    this._ds.CreateSqlStatementOfFields<TEACHER_DAT>(null);
                    StringBuilder whereSql = new StringBuilder();
                    // The statement sets name, password, secret question and answer, sub-name and
                    // admin flag, keyed by @TEACHER_CD. SAITEN_FOLDER_PATH is not part of it.
                    whereSql.Append("UPDATE TEACHER_DAT");
                    whereSql.Append(" SET TEACHER_DAT.TEACHER_NAME=@TEACHER_NAME,");
                    whereSql.Append(" TEACHER_DAT.PASSWORD=@PASSWORD,");
                    whereSql.Append(" TEACHER_DAT.HIMITU_SITUMON_CD=@HIMITU_SITUMON_CD,");
                    whereSql.Append(" TEACHER_DAT.HIMITU_KOTAE=@HIMITU_KOTAE,");
                    whereSql.Append(" TEACHER_DAT.TEACHER_FUKU_NAME=@TEACHER_FUKU_NAME,");
                    whereSql.Append(" TEACHER_DAT.IS_ADMIN=@IS_ADMIN");
                    whereSql.Append(" WHERE TEACHER_DAT.TEACHER_CD=@TEACHER_CD");
                    string setSql = whereSql.ToString();
                    // Prepared once before the loop, so every teacher is run through the same
                    // parameterised statement.
                    this._ds.SetPrepare<TEACHER_DAT>(setSql);
                    foreach (TEACHER_DAT teacherData in data)
                    {
                        // result is reset for each teacher, so the return value reflects only the
                        // last item in the list. An empty list returns false.
                        result = false;
                        // A count above zero means an existing row was updated. Zero sends the
                        // teacher to Insert, so a code not yet stored is added as a new row.
                        if (this._ds.ExecuteParametrer<TEACHER_DAT>(teacherData) > 0)
                        {
                            result = true;
                        }
                        else
                        {
                            if (this._ds.Insert<TEACHER_DAT>(teacherData))
                            {
                                result = true;
                            }
                        }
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
        /// パレパア_アップデート、インサート
        /// </summary>
        public bool SetPrepareOfUpdateOrInsert()
        {
            StringBuilder whereSql = new StringBuilder();
            whereSql.Append("WHERE TEACHER_DAT.TEACHER_CD=@TEACHER_CD");
            // The insert is prepared only when the update preparation succeeded. Otherwise the
            // method returns false with no insert statement prepared.
            if (this._ds.SetPrepareOfUpdate<TEACHER_DAT>(whereSql.ToString()))
            {
                return this._ds.SetPrepareOfInsert<TEACHER_DAT>();
            }
            return false;
        }

        /// <summary>
        /// パラメーターオブジェクト実行_アップデートしてアップデート出来なかったらインサートの思考_取込
        /// </summary>
        public bool ExecuteParametrerOfUpdateOrInsert(TEACHER_DAT data)
        {
            // The insert runs only when the update call returns false.
            if (this._ds.ExecuteParametrerOfUpdate<TEACHER_DAT>(data))
            {
                return true;
            }
            return this._ds.ExecuteParametrerOfInsert<TEACHER_DAT>(data);
        }
    }
}
