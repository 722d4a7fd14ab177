/*
 * Reads and writes the CONFIG_INFO_DAT key/value settings table through the DbSource held in _ds.
 * Each row is scoped by TYPE_CD and, depending on that type, by a teacher, class or grade code,
 * with KEY_NAME naming the setting inside that scope. Queries build SELECT text from the field
 * list the data source generates for CONFIG_INFO_DAT and map the reader back into objects with
 * FillData. Updates first run an UPDATE of KEY_VALUE and insert the row only when no row was
 * affected. The SetPrepareOfUpdateOrInsertBy* methods leave a prepared update and insert on the
 * shared data source, and ExecuteParametrerOfUpdateOrInsert then runs them per row. Most methods
 * log exceptions as warnings and return an empty list or false.
 */
using System;
using System.Collections.Generic;
using System.Data.SqlServerCe;
using System.Text;
using zaltaZo.Common;
using zaltaZo.Common.Utils;
using zaltaZo.Data;
using zaltaZo.Data.Enums;

namespace zaltaZo.Data.Models
{
    /// <summary>
    /// Table access for CONFIG_INFO_DAT; _ds comes from TableModel and is assigned here by the
    /// constructor, so all statements, including prepared ones, live on that shared DbSource.
    /// </summary>
    public class ConfigInfoDatModel : TableModel
    {
        /// <summary>
        /// The source is only stored, not opened; the find and update methods check IsOpen
        /// themselves and return an empty list or false when it is closed.
        /// </summary>
        public ConfigInfoDatModel(DbSource ds)
        {
            this._ds = ds;
        }

		/// <summary>
		/// 全件を取得
		/// </summary>
        public List<CONFIG_INFO_DAT> FindLlstByAll()
        {
            // Starting with an empty list means a closed source or a failed query hands the caller
            // an empty list, not null.
            List<CONFIG_INFO_DAT> llst = new List<CONFIG_INFO_DAT>();
            try
            {
                if (_ds.IsOpen())
                {
                    string strFields = this._ds.CreateSqlStatementOfFields<CONFIG_INFO_DAT>(null);
                    // No WHERE clause, so rows of every type and every scope are returned
                    // together.
                    string sql = string.Format("SELECT {0} FROM CONFIG_INFO_DAT", strFields);

                    // SQLコマンドの実行
                    SqlCeDataReader sdr = this._ds.ExecuteQuery(sql);

                    // 全データの取得
                    llst = this._ds.FillData<CONFIG_INFO_DAT>(sdr);
                }

            }
            catch (System.Exception e)
            {
                // The exception is swallowed; llst is only reassigned after FillData succeeds, so
                // a failure leaves it empty.
                LoggerWrap.Warning(e.Message, e.StackTrace);
            }

            return llst;
        }

		/// <summary>
		/// タイプとコードから取得
		/// </summary>
        public List<CONFIG_INFO_DAT> FindLlstByType(CONFIG_INFO_TYPE type,Int32 cd)
        {
            List<CONFIG_INFO_DAT> llst = new List<CONFIG_INFO_DAT>();
            try
            {
                if (_ds.IsOpen())
                {
                    // フィールドの取得
                    string strFields = this._ds.CreateSqlStatementOfFields<CONFIG_INFO_DAT>(null);

                    // Teacher, class and grade types pick the code column that cd is compared
                    // with; for DEFAULT the second condition is skipped below, so cd has no effect
                    // on the result.
                    string strCond = "DEFAULT";
                    if (type == CONFIG_INFO_TYPE.TEACHER)
                    {
                        strCond = "TEACHER_CD";
                    }
                    else if (type == CONFIG_INFO_TYPE.CLASS)
                    {
                        strCond = "CLASS_CD";
                    }
                    else if (type == CONFIG_INFO_TYPE.GAKUNEN)
                    {
                        strCond = "GAKUNEN_CD";
                    }

                    // 検索条件の取得
                    StringBuilder strSql = new StringBuilder();
                    // Example: type CLASS with cd 3 builds " WHERE
                    // CONFIG_INFO_DAT.TYPE_CD=<numeric value of CLASS> AND
                    // CONFIG_INFO_DAT.CLASS_CD=3"; both values are numbers formatted straight into
                    // the text.
                    strSql.Append(string.Format(" WHERE CONFIG_INFO_DAT.TYPE_CD={0}", ((int)type).ToString()));
                    if (type != CONFIG_INFO_TYPE.DEFAULT)
                    {
                        strSql.Append(string.Format(" AND CONFIG_INFO_DAT.{0}={1}", strCond, cd.ToString()));
                    }
                    // SQLの取得
                    string sql = string.Format("SELECT {0} FROM CONFIG_INFO_DAT{1}", strFields, strSql.ToString());

                    // SQLコマンドの実行
                    SqlCeDataReader sdr = this._ds.ExecuteQuery(sql);

                    // 全データの取得
                    llst = this._ds.FillData<CONFIG_INFO_DAT>(sdr);
                }

            }
            catch (System.Exception e)
            {
                LoggerWrap.Warning(e.Message, e.StackTrace);
            }

            return llst;
        }

        /// <summary>
        /// （インポート用）個人向け記載設定DATテーブルを更新する。
        /// </summary>
        /// <param name="data">配列データ</param>
        /// <returns>結果</returns>
        public bool Update(CONFIG_INFO_DAT data)
        {
            // Single-row upsert used by import: unlike the list overload, the scope column and its
            // code are taken from data itself, chosen by data.TYPE_CD.
            bool result = false;
            try
            {
                if (_ds.IsOpen())
                {
                    // フィールドの取得
                    string strFields = this._ds.CreateSqlStatementOfFields<CONFIG_INFO_DAT>(null);

                    // 検索条件の取得
                    string cond = "";
                    // This starting value is never written into SQL: cd only reaches the statement
                    // when cond is set, and every branch that sets cond also replaces cd with the
                    // row's own code.
                    int  cd = 99;
                    if (data.TYPE_CD == (int)CONFIG_INFO_TYPE.TEACHER)
                    {
                        cond = "TEACHER_CD";
                        cd = data.TEACHER_CD;
                    }
                    else if (data.TYPE_CD == (int)CONFIG_INFO_TYPE.CLASS)
                    {
                        cond = "CLASS_CD";
                        cd = data.CLASS_CD;
                    }
                    else if (data.TYPE_CD == (int)CONFIG_INFO_TYPE.GAKUNEN)
                    {
                        cond = "GAKUNEN_CD";
                        cd = data.GAKUNEN_CD;
                    }

                    // 検索条件の取得
                    StringBuilder strSql = new StringBuilder();
                    // Only KEY_VALUE changes; the row is found by TYPE_CD, the scope code and
                    // KEY_NAME. Example: a TEACHER row with TEACHER_CD 5 and KEY_NAME "X" updates
                    // only teacher 5's X setting.
                    strSql.Append("UPDATE CONFIG_INFO_DAT");
                    strSql.Append(" SET CONFIG_INFO_DAT.KEY_VALUE=@KEY_VALUE");
                    strSql.Append(string.Format(" WHERE CONFIG_INFO_DAT.TYPE_CD={0}", data.TYPE_CD));
                    if (cond != "")
                    {
                        strSql.Append(string.Format(" AND CONFIG_INFO_DAT.{0}={1}", cond,cd));
                    }
                    // The @KEY_VALUE and @KEY_NAME placeholders are bound from data when
                    // ExecuteParametrer runs the prepared statement.
                    strSql.Append(" AND CONFIG_INFO_DAT.KEY_NAME=@KEY_NAME;");
                    string sql = strSql.ToString();

                    // プリペアドの設定
                    this._ds.SetPrepare<CONFIG_INFO_DAT>(sql);

                    result = false;
                    // A count above zero means at least one row matched and was updated; zero
                    // falls through to Insert, so a first save of a key creates its row.
                    if (this._ds.ExecuteParametrer<CONFIG_INFO_DAT>(data) > 0)
                    {
                        // 一旦更新してみます
                        result = true;

                    }
                    else
                    {
                        // 更新されなかった場合は、新規挿入します
                        if (this._ds.Insert<CONFIG_INFO_DAT>(data))
                        {
                            result = true;
                        }
                    }
                }
            }
            catch (System.Exception e)
            {
                // Any failure, including during Insert, is logged and false is returned.
                LoggerWrap.Warning(e.Message, e.StackTrace);
            }

            return result;
        }

        /// <summary>
        /// 個人向け記載設定DATテーブルを更新する。
        /// </summary>
        /// <param name="data">配列データ</param>
        /// <returns>結果</returns>
        public bool Update(CONFIG_INFO_TYPE type, Int32 cd, List<CONFIG_INFO_DAT> data)
        {
            // Batch upsert: the scope comes from type and cd, not from the items, so every item is
            // matched against the same TYPE_CD and code; the UPDATE is prepared once and run for
            // each item.
            bool result = false;
            try
            {
                if (_ds.IsOpen())
                {
                    // フィールドの取得
                    string strFields = this._ds.CreateSqlStatementOfFields<CONFIG_INFO_DAT>(null);

                    // 検索条件の取得
                    string cond = "";
                    if (type == CONFIG_INFO_TYPE.TEACHER)
                    {
                        cond = "TEACHER_CD";
                    }
                    else if (type == CONFIG_INFO_TYPE.CLASS)
                    {
                        cond = "CLASS_CD";
                    }
                    else if (type == CONFIG_INFO_TYPE.GAKUNEN)
                    {
                        cond = "GAKUNEN_CD";
                    }

                    // 検索条件の取得
                    StringBuilder strSql = new StringBuilder();
                    strSql.Append("UPDATE CONFIG_INFO_DAT");
                    strSql.Append(" SET CONFIG_INFO_DAT.KEY_VALUE=@KEY_VALUE");
                    // The enum is cast to int so its number, not its name, is written into the
                    // condition.
                    strSql.Append(string.Format(" WHERE CONFIG_INFO_DAT.TYPE_CD={0}", (int)type));
                    if (cond != "")
                    {
                        strSql.Append(string.Format(" AND CONFIG_INFO_DAT.{0}={1}", cond, cd));
                    }
                    strSql.Append(" AND CONFIG_INFO_DAT.KEY_NAME=@KEY_NAME;");
                    string sql = strSql.ToString();

                    // プリペアドの設定
                    this._ds.SetPrepare<CONFIG_INFO_DAT>(sql);

                    // result is reset per item, so the returned value reflects only the last item;
                    // an empty list returns false.
                    foreach (CONFIG_INFO_DAT d in data)
                    {
                        result = false;
                        if (this._ds.ExecuteParametrer<CONFIG_INFO_DAT>(d) > 0)
                        {
                            // 一旦更新してみます
                            result = true;

                        }
                        else
                        {
                            // 更新されなかった場合は、新規挿入します
                            if (this._ds.Insert<CONFIG_INFO_DAT>(d))
                            {
                                result = true;
                            }
                        }
                    }
                }
            }
            catch (System.Exception e)
            {
                // An exception ends the loop and returns false; items already written before it
                // are not undone here.
                LoggerWrap.Warning(e.Message, e.StackTrace);
            }

            return result;
        }

        /// <summary>
        /// 個人向け記載設定DATテーブルを削除する。
        /// </summary>
        /// <returns>結果</returns>
        public bool DeleteByInit()
        {
            // Removes the listed keys from every scope, whatever the TYPE_CD; unlike the find and
            // update methods it does not check IsOpen first.
            bool result = false;
            try
            {
                CONFIG_INFO_DAT dat = new CONFIG_INFO_DAT();

                StringBuilder strSql = new StringBuilder();
                // Join plus the quotes in the format give "WHERE CONFIG_INFO_DAT.KEY_NAME IN
                // ('IS_DISP_HYOTEI','IS_AUTO_HYOKA_OF_YOUROKU',...,'SETTING_DATALOCK')".
                string[] keyNames = new string[] { "IS_DISP_HYOTEI" , "IS_AUTO_HYOKA_OF_YOUROKU", "IS_AUTO_HYOTEI_OF_YOUROKU"
                        , "IS_AUTO_HYOTEI", "GENGO_BUNKATU", "SETTING_DATALOCK" };
                strSql.Append(string.Format("WHERE CONFIG_INFO_DAT.KEY_NAME IN ('{0}')", string.Join("','", keyNames)));

                // Delete receives only the WHERE fragment; the table comes from the type argument.
                result = this._ds.Delete<CONFIG_INFO_DAT>(strSql.ToString());
            }
            catch (System.Exception e)
            {
                LoggerWrap.Warning(e.Message, e.StackTrace);
            }

            return result;
        }

        /// <summary>
        /// 個人向け記載設定DATテーブルを削除する。
        /// </summary>
        /// <param name="teacherCd">削除する教師cd</param>
        /// <returns>結果</returns>
        public bool DeleteByTeacherCd(Int32 teacherCd)
        {
            // Only teacher-type rows of this teacher are removed; class, grade and default rows
            // that carry the same TEACHER_CD stay.
            bool result = false;
            try
            {
                CONFIG_INFO_DAT dat = new CONFIG_INFO_DAT();

                StringBuilder strSql = new StringBuilder();
                // TYPE_CD is restricted as well, so a teacher code alone cannot delete rows of
                // other types.
                strSql.Append(string.Format("WHERE CONFIG_INFO_DAT.TYPE_CD={0}", (int)CONFIG_INFO_TYPE.TEACHER ).ToString());
                strSql.Append(string.Format(" AND CONFIG_INFO_DAT.TEACHER_CD={0}", teacherCd));

                result = this._ds.Delete<CONFIG_INFO_DAT>(strSql.ToString());
            }
            catch (System.Exception e)
            {
                LoggerWrap.Warning(e.Message, e.StackTrace);
            }

            return result;
        }

        /// <summary>
        /// デフォルトデータのインサートまたはアップデートプリペアドの設定
        /// </summary> 
        public bool SetPrepareOfUpdateOrInsertByDefault()
        {
            // ワーク用
            StringBuilder org = new StringBuilder();

            // 検索条件の取得
            StringBuilder strSql = new StringBuilder();
            // Default rows are matched by type and key only, with no scope code; @TYPE_CD and
            // @KEY_NAME are bound per row when the statement runs.
            strSql.Append("WHERE CONFIG_INFO_DAT.TYPE_CD=@TYPE_CD");
            strSql.Append(" AND CONFIG_INFO_DAT.KEY_NAME=@KEY_NAME");
            // If preparing the update fails, the insert is not prepared and false is returned.
            if (!this._ds.SetPrepareOfUpdate<CONFIG_INFO_DAT>(strSql.ToString()))
            {
                return false;
            }
            return this._ds.SetPrepareOfInsert<CONFIG_INFO_DAT>();
        }

        /// <summary>
        /// クラスデータのインサートまたはアップデートプリペアドの設定
        /// </summary> 
        public bool SetPrepareOfUpdateOrInsertByClass()
        {
            // ワーク用
            StringBuilder org = new StringBuilder();

            // 検索条件の取得
            StringBuilder strSql = new StringBuilder();
            // Same pair of statements as the default version, with CLASS_CD added so each class
            // keeps its own value per key.
            strSql.Append("WHERE CONFIG_INFO_DAT.TYPE_CD=@TYPE_CD");
            strSql.Append(" AND CONFIG_INFO_DAT.CLASS_CD=@CLASS_CD");
            strSql.Append(" AND CONFIG_INFO_DAT.KEY_NAME=@KEY_NAME");
            if (!this._ds.SetPrepareOfUpdate<CONFIG_INFO_DAT>(strSql.ToString()))
            {
                return false;
            }
            return this._ds.SetPrepareOfInsert<CONFIG_INFO_DAT>();
        }

        /// <summary>
        /// 学年データのインサートまたはアップデートプリペアドの設定
        /// </summary> 
        public bool SetPrepareOfUpdateOrInsertByGakunen()
        {
            // ワーク用
            StringBuilder org = new StringBuilder();

            // 検索条件の取得
            StringBuilder strSql = new StringBuilder();
            // GAKUNEN_CD is added so each grade keeps its own value per key.
            strSql.Append("WHERE CONFIG_INFO_DAT.TYPE_CD=@TYPE_CD");
            strSql.Append(" AND CONFIG_INFO_DAT.GAKUNEN_CD=@GAKUNEN_CD");
            strSql.Append(" AND CONFIG_INFO_DAT.KEY_NAME=@KEY_NAME");
            if (!this._ds.SetPrepareOfUpdate<CONFIG_INFO_DAT>(strSql.ToString()))
            {
                return false;
            }
            return this._ds.SetPrepareOfInsert<CONFIG_INFO_DAT>();
        }

        /// <summary>
        /// 教師データのインサートまたはアップデートプリペアドの設定
        /// </summary> 
        public bool SetPrepareOfUpdateOrInsertByTeacher()
        {
            // ワーク用
            StringBuilder org = new StringBuilder();

            // 検索条件の取得
            StringBuilder strSql = new StringBuilder();
            // TEACHER_CD is added so each teacher keeps its own value per key.
            strSql.Append("WHERE CONFIG_INFO_DAT.TYPE_CD=@TYPE_CD");
            strSql.Append(" AND CONFIG_INFO_DAT.TEACHER_CD=@TEACHER_CD");
            strSql.Append(" AND CONFIG_INFO_DAT.KEY_NAME=@KEY_NAME");
            if (!this._ds.SetPrepareOfUpdate<CONFIG_INFO_DAT>(strSql.ToString()))
            {
                return false;
            }
            return this._ds.SetPrepareOfInsert<CONFIG_INFO_DAT>();
        }


        /// <summary>
        /// インサートまたはアップデートプリペアドの設定
        /// </summary>
        /// <param name="data">配列データ</param>
        /// <returns>結果</returns>
        public bool ExecuteParametrerOfUpdateOrInsert(CONFIG_INFO_DAT data)
        {
            // 一旦更新してみます
            if (this._ds.ExecuteParametrerOfUpdate<CONFIG_INFO_DAT>(data))
            {
                return true;
            }

            // Reached when the prepared update returns false; the prepared insert runs with the
            // same object. There is no try/catch here, so exceptions from the data source reach
            // the caller.
            return this._ds.ExecuteParametrerOfInsert<CONFIG_INFO_DAT>(data);

        }
    }
}
