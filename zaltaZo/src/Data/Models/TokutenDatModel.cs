/*
 * Reads, counts, inserts and updates rows of the TOKUTEN_DAT table through the DbSource kept in
 * _ds. Lookups take class codes, lists of JidoData whose JIDO_CD values become an IN list, and
 * unit codes that are quoted as SQL literals after EscapeSql doubles any single quote. Each lookup
 * checks that _ds is open, builds a WHERE clause, fetches the column list from _ds and maps the
 * reader to TOKUTEN_DAT rows; a closed source or a logged exception yields an empty list or zero.
 * Writes come as prepare and execute pairs, including an update-then-insert pair keyed on class,
 * unit and child.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using zaltaZo.Common.Utils;
using zaltaZo.Data.Entities;
using System.Data.SqlServerCe;

namespace zaltaZo.Data.Models
{
    /// <summary>
    /// 得点データモデルクラス
    /// </summary>
    public class TokutenDatModel : TableModel
    {
        /// <summary>
        /// DbSource
        /// </summary>
        /// <param name="ds">DbSource</param>
        public TokutenDatModel(DbSource ds)
        {
            this._ds = ds;
        }

        /// <summary>
        /// SQL文字列リテラル用に単一引用符をエスケープする
        /// </summary>
        /// <param name="value">値</param>
        /// <returns>エスケープされた値</returns>
        private static string EscapeSql(string value)
        {
            // Doubles each single quote so the value can sit inside a quoted literal: ab'c becomes
            // ab''c. A null input returns null, which string.Format then writes as nothing,
            // leaving the quotes around it empty.
            return value == null ? null : value.Replace("'", "''");
        }

        #region メソッド

        /// <summary>
        /// 児童データと単元データを指定して取得
        /// </summary>
        /// <param name="jidoData">児童データ</param>
        /// <param name="tangenData">単元データ</param>
        /// <returns></returns>
        public List<TOKUTEN_DAT> FindListByJidoAndTangen(List<JidoData> jidoData, List<TangenData> tangenData)
        {
            List<TOKUTEN_DAT> lstRows = new List<TOKUTEN_DAT>();
            try
            {
                if (this._ds.IsOpen())
                {
                    var sbSearch = new StringBuilder();
                    // With both lists empty, no WHERE is appended and the SELECT returns every row
                    // of the table. This differs from FindListByJido, which returns nothing for an
                    // empty list.
                    if (jidoData.Count > 0 || tangenData.Count > 0)
                    {
                        // The leading space is needed because the SELECT format below places {1}
                        // directly after the table name, with no space of its own.
                        sbSearch.Append(" WHERE ");
                        var conds = new List<string>();

                        if (jidoData.Count > 0)
                        {
                            // Child codes are joined without quotes, so they appear as bare values
                            // in the IN list.
                            var jidocds = string.Join(",", jidoData.Select(x => x.JIDO_CD.ToString()).ToArray());
                            conds.Add(string.Format("TOKUTEN_DAT.JIDO_CD IN ({0})", jidocds));
                        }

                        if (tangenData.Count > 0)
                        {
                            // Joining with ',' and wrapping the result in (' and ') puts every
                            // unit code in its own quotes. For children 5 and 7 and units A1 and
                            // B'2, the clause becomes WHERE TOKUTEN_DAT.JIDO_CD IN (5,7) AND
                            // TOKUTEN_DAT.TANGEN_CD IN ('A1','B''2').
                            var tangencds = string.Join("','", tangenData.Select(x => EscapeSql(x.TANGEN_CD.ToString())).ToArray());
                            conds.Add(string.Format("TOKUTEN_DAT.TANGEN_CD IN ('{0}')", tangencds));
                        }
                        // With only one list non-empty, conds holds one entry and no AND is
                        // written, so the clause stays valid with either filter alone.
                        sbSearch.Append(string.Join(" AND ", conds.ToArray()));
                    }
                    string sqlField = _ds.CreateSqlStatementOfFields<TOKUTEN_DAT>();
                    string sql = string.Format("SELECT {0} FROM TOKUTEN_DAT{1}", sqlField, sbSearch.ToString());
                    SqlCeDataReader dr = _ds.ExecuteQuery(sql);
                    lstRows = _ds.FillData<TOKUTEN_DAT>(dr);
                }
            }
            catch (Exception ex)
            {
                // Any failure, including a null list argument that throws on Count, is logged
                // here, and the caller gets the empty list.
                LoggerWrap.Warning(ex.Message, ex.StackTrace);
            }
            return lstRows;
        }

        /// <summary>
        /// クラスコードで取得
        /// </summary>
        /// <param name="classCd">クラスコード</param>
        /// <returns></returns>
        public List<TOKUTEN_DAT> FindListByClassCd(int classCd)
        {
            List<TOKUTEN_DAT> lstRows = new List<TOKUTEN_DAT>();
            try
            {
                if (this._ds.IsOpen())
                {
                    var sbSearch = new StringBuilder();
                    // For classCd 4 the clause is WHERE TOKUTEN_DAT.CLASS_CD=4, written after a
                    // separating space in the SELECT format.
                    sbSearch.Append(string.Format("WHERE TOKUTEN_DAT.CLASS_CD={0}", classCd));
                    string sqlField = _ds.CreateSqlStatementOfFields<TOKUTEN_DAT>();
                    string sql = string.Format("SELECT {0} FROM TOKUTEN_DAT {1}", sqlField, sbSearch.ToString());
                    SqlCeDataReader dr = _ds.ExecuteQuery(sql);
                    lstRows = _ds.FillData<TOKUTEN_DAT>(dr);
                }
            }
            catch (Exception ex)
            {
                LoggerWrap.Warning(ex.Message, ex.StackTrace);
            }
            return lstRows;
        }

        /// <summary>
        /// 児童データを指定して取得
        /// </summary>
        /// <param name="jidoData">児童データ</param>
        /// <returns></returns>
        public List<TOKUTEN_DAT> FindListByJido(List<JidoData> jidoData)
        {
            List<TOKUTEN_DAT> lstRows = new List<TOKUTEN_DAT>();
            try
            {
                if (this._ds.IsOpen())
                {
                    var sbSearch = new StringBuilder();
                    // An empty child list returns the empty list at once without touching the
                    // database, rather than querying with no filter.
                    if (jidoData.Count > 0)
                    {
                        var jidocds = string.Join(",", jidoData.Select(x => x.JIDO_CD.ToString()).ToArray());
                        sbSearch.Append(string.Format("WHERE TOKUTEN_DAT.JIDO_CD IN ({0})", jidocds));
                    }
                    else
                    {
                        return lstRows;
                    }
                    string sqlField = _ds.CreateSqlStatementOfFields<TOKUTEN_DAT>();
                    string sql = string.Format("SELECT {0} FROM TOKUTEN_DAT {1}", sqlField, sbSearch.ToString());
                    SqlCeDataReader dr = _ds.ExecuteQuery(sql);
                    lstRows = _ds.FillData<TOKUTEN_DAT>(dr);
                }
            }
            catch (Exception ex)
            {
                LoggerWrap.Warning(ex.Message, ex.StackTrace);
            }
            return lstRows;
        }

        /// <summary>
        /// 児童データと単元コードとして取得
        /// </summary>
        /// <param name="jidoData">児童データ</param>
        /// <param name="tangenCd">単元コード</param>
        /// <returns></returns>
        public List<TOKUTEN_DAT> FindListByJidoAndTangenCd(List<JidoData> jidoData, string tangenCd)
        {
            List<TOKUTEN_DAT> lstRows = new List<TOKUTEN_DAT>();
            try
            {
                if (this._ds.IsOpen())
                {
                    var sbSearch = new StringBuilder();
                    if (jidoData.Count > 0)
                    {
                        var jidocds = string.Join(",", jidoData.Select(x => x.JIDO_CD.ToString()).ToArray());
                        sbSearch.Append(string.Format("WHERE TOKUTEN_DAT.JIDO_CD IN ({0})", jidocds));
                    }
                    else
                    {
                        return lstRows;
                    }
                    // The unit condition is appended only after the child check has returned for
                    // an empty list, so the clause never starts with AND. For unit A1 and child 5,
                    // it reads WHERE TOKUTEN_DAT.JIDO_CD IN (5) AND TOKUTEN_DAT.TANGEN_CD='A1'.
                    sbSearch.Append(string.Format(" AND TOKUTEN_DAT.TANGEN_CD='{0}'", EscapeSql(tangenCd)));
                    string sqlField = _ds.CreateSqlStatementOfFields<TOKUTEN_DAT>();
                    string sql = string.Format("SELECT {0} FROM TOKUTEN_DAT {1}", sqlField, sbSearch.ToString());
                    SqlCeDataReader dr = _ds.ExecuteQuery(sql);
                    lstRows = _ds.FillData<TOKUTEN_DAT>(dr);
                }
            }
            catch (Exception ex)
            {
                LoggerWrap.Warning(ex.Message, ex.StackTrace);
            }
            return lstRows;
        }

        /// <summary>
        /// 単元コードを指定してカウントする
        /// </summary>
        /// <param name="jidoData">児童データ</param>
        /// <param name="tangenCd">単元コード</param>
        /// <returns>単元コードを指定して取得した件数の結果</returns>
        public int CountByJidoAndTangenCd(List<JidoData> jidoData, string tangenCd)
        {
            // Zero is returned for a closed source, an empty child list and a logged error alike,
            // so zero alone does not show whether the count ran.
            int cnt = 0;
            try
            {
                if (this._ds.IsOpen())
                {
                    var sbSearch = new StringBuilder();
                    if (jidoData.Count > 0)
                    {
                        var jidocds = string.Join(",", jidoData.Select(x => x.JIDO_CD.ToString()).ToArray());
                        sbSearch.Append(string.Format("WHERE TOKUTEN_DAT.JIDO_CD IN ({0})", jidocds));
                    }
                    else
                    {
                        return cnt;
                    }
                    sbSearch.Append(string.Format(" AND TOKUTEN_DAT.TANGEN_CD='{0}'", EscapeSql(tangenCd)));
                    // Count comes from TableModel and receives the same WHERE text that
                    // FindListByJidoAndTangenCd builds for the same arguments.
                    cnt = this.Count<TOKUTEN_DAT>(sbSearch.ToString());
                }
            }
            catch (Exception ex)
            {
                LoggerWrap.Warning(ex.Message, ex.StackTrace);
            }
            return cnt;
        }

        /// <summary>
        /// クラス・教科・テストその他コードを指定して取得
        /// </summary>
        /// <param name="classCd">クラスコード</param>
        /// <param name="kyokaCd">教科コード</param>
        /// <param name="testOtheCd">テストその他コード</param>
        /// <returns>得点データ</returns>
        public List<TOKUTEN_DAT> FindLlst(int classCd, int kyokaCd, int testOtheCd)
        {
            List<TOKUTEN_DAT> lstRows = new List<TOKUTEN_DAT>();
            try
            {
                if (this._ds.IsOpen())
                {
                    var sbSearch = new StringBuilder();
                    sbSearch.Append(string.Format("WHERE TOKUTEN_DAT.CLASS_CD={0}", classCd));
                    sbSearch.Append(string.Format(" AND TOKUTEN_DAT.KYOKA_CD={0}", kyokaCd));
                    sbSearch.Append(string.Format(" AND TOKUTEN_DAT.TEST_OTHER_CD={0}", testOtheCd));
                    string sqlField = _ds.CreateSqlStatementOfFields<TOKUTEN_DAT>();
                    string sql = string.Format("SELECT {0} FROM TOKUTEN_DAT {1}", sqlField, sbSearch.ToString());
                    SqlCeDataReader dr = _ds.ExecuteQuery(sql);
                    lstRows = _ds.FillData<TOKUTEN_DAT>(dr);
                }
            }
            catch (Exception ex)
            {
                LoggerWrap.Warning(ex.Message, ex.StackTrace);
            }
            return lstRows;
        }

        #endregion

        #region Delete拡張

        /// <summary>
        /// 条件で削除
        /// </summary>
        /// <param name="strCond">削除条件</param>
        /// <returns></returns>
        public bool Delete(string strCond)
        {
            bool ret = false;
            try
            {
                // The caller supplies the full condition text, including WHERE. A null strCond
                // throws on ToString, which is logged, and the method returns false.
                ret = this._ds.Delete<TOKUTEN_DAT>(strCond.ToString());
            }
            catch (Exception ex)
            {
                LoggerWrap.Warning(ex.Message, ex.StackTrace);
            }
            return ret;
        }

        /// <summary>
        /// トランザクション用のInsert文を生成
        /// </summary>
        /// <returns></returns>
        public bool SetPrepareOfInsert()
        {
            // Hands only the entity type to _ds. The rows themselves are passed one at a time
            // through ExecuteParametrerOfInsert.
            return this._ds.SetPrepareOfInsert<TOKUTEN_DAT>();
        }

        /// <summary>
        /// トランザクション用のInsert文を実行
        /// </summary>
        /// <param name="data"></param>
        /// <returns></returns>
        public bool ExecuteParametrerOfInsert(TOKUTEN_DAT data)
        {
            return this._ds.ExecuteParametrerOfInsert<TOKUTEN_DAT>(data);
        }

        /// <summary>
        /// トランザクション用のUpdate文を生成
        /// </summary>
        /// <returns></returns>
        public bool SetPrepareOfUpdateOrInsertByTangenAndJido()
        {
            // Prepares two statements in order: an update whose condition uses the @CLASS_CD,
            // @TANGEN_CD and @JIDO_CD parameters, then a plain insert. If the update cannot be
            // prepared, false is returned at once and the insert is never prepared.
            StringBuilder sbCond = new StringBuilder();
             
            sbCond.Append("WHERE TOKUTEN_DAT.CLASS_CD=@CLASS_CD");
            sbCond.Append(" AND TOKUTEN_DAT.TANGEN_CD=@TANGEN_CD");
            sbCond.Append(" AND TOKUTEN_DAT.JIDO_CD=@JIDO_CD");
            if (!this._ds.SetPrepareOfUpdate<TOKUTEN_DAT>(sbCond.ToString()))
            {
                return false;
            }
            return this._ds.SetPrepareOfInsert<TOKUTEN_DAT>();
        }
        /// <summary>
        /// トランザクション用のUpdate文を実行
        /// </summary>
        /// <param name="data"></param>
        /// <returns></returns>
        public bool ExecuteParametrerOfUpdateOrInsert(TOKUTEN_DAT data)
        {
            // Tries the update first and makes an insert attempt with the same row only when the
            // update call returns false, whatever the reason _ds has for that result. The insert's
            // result then becomes the overall result, so false means both steps reported failure.
            if (this._ds.ExecuteParametrerOfUpdate<TOKUTEN_DAT>(data))
            {
                return true;
            }
            return this._ds.ExecuteParametrerOfInsert<TOKUTEN_DAT>(data);
        }

        #endregion
    }
}
