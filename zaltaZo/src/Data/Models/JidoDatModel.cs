/*
 * Reads, deletes and writes JIDO_DAT rows through the DbSource given to the constructor, kept in
 * the inherited _ds field. The finders check that the source is open, build a WHERE clause from
 * class codes, and let the DbSource supply the field list and map rows to objects. Any exception
 * is logged as a warning and turns into an empty list or false. Writes take two steps: a
 * SetPrepare method first, then one Execute call per row. The update-or-insert pair tries an
 * update keyed on class and child code and falls back to an insert when that update reports false.
 */
using System;
using System.Collections.Generic;
using System.Data.SqlServerCe;
using System.Linq;
using System.Text;
using zaltaZo.Common.Utils;
using zaltaZo.Data.Models;
using Ionic.Zip;

namespace zaltaZo.Data.Models
{
    /// <summary>
    /// 児童データモデル
    /// </summary>
    public class JidoDatModel : TableModel
    {
        #region コンストラクタ
        /// <summary>
        /// テーブルインターフェースクラスのコンストラクタ
        /// </summary>
        /// <param name="ds">データソース</param>
        public JidoDatModel(DbSource ds)
        {
            this._ds = ds;
        }
        #endregion

        /// <summary>
        /// 指定クラスに属する全児童を取得する
        /// </summary>
        /// <param name="classCdList">指定クラスの配列</param>
        /// <returns>全児童のリスト</returns>
        public List<JIDO_DAT> FindLlstByClassCdList(int[] classCdList)
        {
            // Stays empty when the source is closed, the array is empty or the query throws, so
            // those cases give an empty list rather than an exception.
            List<JIDO_DAT> llst = new List<JIDO_DAT>();
            // A null array fails on Length inside this try and is logged like any query error. An
            // empty array skips the query entirely. For {1, 4, 7} the codes join to "1,4,7" and
            // the clause reads WHERE JIDO_DAT.CLASS_CD IN (1,4,7).
            try
            {
                // 開いている場合のみ実行
                if (this._ds.IsOpen())
                {
                    // クラス数が0以上なら
                    if (classCdList.Length > 0)
                    {
                        // 指定クラスを配列をカンマ区切りの文字列にする
                        string classCdStr = string.Join(",",
                            (from x in classCdList select x.ToString()).ToArray());

                        // 条件句
                        string strCondition = string.Format(
                            "WHERE JIDO_DAT.CLASS_CD IN ({0})", classCdStr);

                        // フィールド句
                        string strFields = this._ds.CreateSqlStatementOfFields<JIDO_DAT>(null);

                        // SQL文章
                        string sql = string.Format(
                            "SELECT {0} FROM JIDO_DAT {1}", strFields, strCondition);

                        // SqlCeの実行
                        SqlCeDataReader dr = this._ds.ExecuteQuery(sql);

                        // 指定クラスに属する児童のリストを取得
                        llst = this._ds.FillData<JIDO_DAT>(dr);
                    }
                }
            }
            catch (System.Exception ex)
            {
                // Errors are only logged; the caller sees the same empty list as for classes with
                // no children.
                LoggerWrap.Warning(ex.Message, ex.StackTrace);
            }

            return llst;
        }

        /// <summary>
        /// 指定クラスに属している児童を取得する
        /// </summary>
        /// <param name="classCd">クラスコード</param>
        /// <returns>指定クラスに属する児童のリスト</returns>
        public List<JIDO_DAT> FindLlstByClassCd(int classCd)
        {
            // Same steps as the list version with an equality test; e.g. classCd 3 gives WHERE
            // JIDO_DAT.CLASS_CD=3.
            List<JIDO_DAT> llst = new List<JIDO_DAT>();
            try
            {
                // 開いている場合のみ実行
                if (this._ds.IsOpen())
                {
                    // 条件句
                    string strCondition = string.Format(
                        "WHERE JIDO_DAT.CLASS_CD={0}", classCd);

                    // フィールド句
                    string strFields = this._ds.CreateSqlStatementOfFields<JIDO_DAT>(null);

                    // SQL文章
                    string sql = string.Format(
                        "SELECT {0} FROM JIDO_DAT {1}", strFields, strCondition);

                    // SqlCeの実行
                    SqlCeDataReader dr = this._ds.ExecuteQuery(sql);

                    // 指定クラスに属する児童のリストを取得
                    llst = this._ds.FillData<JIDO_DAT>(dr);   
                }
            }
            catch (System.Exception ex)
            {
                LoggerWrap.Warning(ex.Message, ex.StackTrace);
            }

            return llst;
        }

        /// <summary>
        /// 児童データを削除する
        /// </summary>
        /// <param name="classCd">管理クラスコード</param>
        /// <returns>成功ならtrue、失敗ならfalse</returns>
        public bool Delete(int classCd)
        {
            // Unlike the finders, this does not test IsOpen; whatever the DbSource's Delete throws
            // is logged and the result stays false.
            bool ret = false;

            try
            {
                JIDO_DAT jido = new JIDO_DAT();

                // 条件句
                StringBuilder strCond = new StringBuilder();
                // Removes every child of the class in one statement; e.g. classCd 3 gives WHERE
                // JIDO_DAT.CLASS_CD=3.
                strCond.Append(string.Format(
                    "WHERE JIDO_DAT.CLASS_CD={0}", classCd));

                //削除を行う
                ret = _ds.Delete<JIDO_DAT>(strCond.ToString());
            }
            catch (System.Exception ex)
            {
                LoggerWrap.Warning(ex.Message, ex.StackTrace);
            }
            return ret;
        }
        
        /// <summary>
        /// INSERT文を用意なのだ
        /// </summary>
        /// <returns>成功ならtrue、失敗ならfalseなのだ</returns>
        public bool SetPrepareOfInsert()
        {
            // Prepares the JIDO_DAT insert that ExecuteParametrerOfInsert then runs once per row.
            return this._ds.SetPrepareOfInsert<JIDO_DAT>();
        }

        /// <summary>
        /// INSERT文のパラメータを設定して、実行なのだ
        /// </summary>
        /// <param name="data">児童データ</param>
        /// <returns>成功ならtrue、失敗ならfalse</returns>
        public bool ExecuteParametrerOfInsert(JIDO_DAT data)
        {
            return this._ds.ExecuteParametrerOfInsert<JIDO_DAT>(data);
        }

        /// <summary>
        /// UpdateOrInsertの用意をする
        /// </summary>
        /// <returns>成功ならtrue、失敗ならfalse</returns>
        public bool SetPrepareOfUpdateOrInsert()
        {
            // 条件句
            StringBuilder conf = new StringBuilder();
            // The @CLASS_CD and @JIDO_CD placeholders are named after JIDO_DAT's CLASS_CD and
            // JIDO_CD properties; that pair of codes is the key of the update.
            conf.Append("WHERE JIDO_DAT.CLASS_CD=@CLASS_CD");
            conf.Append(" AND JIDO_DAT.JIDO_CD=@JIDO_CD");

            // UPDATE文がだめならだめ
            if (!this._ds.SetPrepareOfUpdate<JIDO_DAT>(conf.ToString()))
            {
                // The update is prepared before the insert, and a failure here returns at once, so
                // the insert is then never prepared.
                return false;
            }

            // INSERT文がだめならだめ
            if (!this._ds.SetPrepareOfInsert<JIDO_DAT>())
            {
                return false;
            }

            return true;
        }

        /// <summary>
        /// UpdateOrInsertの実行をする
        /// </summary>
        /// <param name="data">児童データ</param>
        /// <returns>成功ならtrue、失敗ならfalse</returns>
        public bool ExecuteParametrerOfUpdateOrInsert(JIDO_DAT data)
        {
            // UPDATEが成功
            if (this._ds.ExecuteParametrerOfUpdate<JIDO_DAT>(data))
            {
                // A false update, whatever its cause, leads to an insert attempt: if the update
                // for class 3, child 12 reports false, the same data is inserted as a new row.
                return true;
            }

            // INSERTが成功ならtrue、失敗ならfalse
            return this._ds.ExecuteParametrerOfInsert<JIDO_DAT>(data);
        }
    }
}
