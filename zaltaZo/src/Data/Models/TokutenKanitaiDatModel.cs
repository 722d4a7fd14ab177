/*
 * Reads, inserts and deletes rows of TOKUTEN_KANITAI_DAT through the DbSource kept in _ds. Lookups
 * filter by class, by a list of JidoData turned into an IN list of child codes, or by class,
 * subject and unit, with unit codes quoted after EscapeSql doubles single quotes. Each lookup
 * returns an empty list when _ds is not open or an exception is logged. Deletes either remove
 * given units for a class and subject or remove rows whose KANITAI_HYOKA_CD has no matching
 * KANITAI_HYOKA_DAT row. Inserts use one prepare call followed by per-row execute calls.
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
    /// 単元内項目評価モデルクラス
    /// </summary>
    public class TokutenKanitaiDatModel : TableModel
    {
        /// <summary>
        /// DbSource
        /// </summary>
        /// <param name="ds">DbSource</param>
        public TokutenKanitaiDatModel(DbSource ds)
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
            // Works the same way as the quote doubling in the score model: a'b becomes a''b, and
            // null stays null.
            return value == null ? null : value.Replace("'", "''");
        }

        #region メソッド

        /// <summary>
        /// クラスコードを指定して取得
        /// </summary>
        /// <param name="classCd">クラスコード</param>
        /// <returns></returns>
        public List<TOKUTEN_KANITAI_DAT> FindListByClassCd(int classCd)
        {
            List<TOKUTEN_KANITAI_DAT> lstRows = new List<TOKUTEN_KANITAI_DAT>();
            try
            {
                if (this._ds.IsOpen())
                {
                    var sbSearch = new StringBuilder();
                    // For classCd 3 the clause is WHERE TOKUTEN_KANITAI_DAT.CLASS_CD=3.
                    sbSearch.Append(string.Format("WHERE TOKUTEN_KANITAI_DAT.CLASS_CD={0}", classCd));
                    string sqlField = _ds.CreateSqlStatementOfFields<TOKUTEN_KANITAI_DAT>();
                    string sql = string.Format("SELECT {0} FROM TOKUTEN_KANITAI_DAT {1}", sqlField, sbSearch.ToString());
                    SqlCeDataReader dr = _ds.ExecuteQuery(sql);
                    lstRows = _ds.FillData<TOKUTEN_KANITAI_DAT>(dr);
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
        public List<TOKUTEN_KANITAI_DAT> FindListByJido(List<JidoData> jidoData)
        {
            List<TOKUTEN_KANITAI_DAT> lstRows = new List<TOKUTEN_KANITAI_DAT>();
            try
            {
                if (this._ds.IsOpen())
                {
                    var sbSearch = new StringBuilder();
                    var jidocds = string.Join(",", jidoData.Select(x => x.JIDO_CD.ToString()).ToArray());
                    // An empty child list joins to an empty string, so the query is skipped and
                    // the empty list is returned. Any list holding at least one child gives a
                    // non-empty string.
                    if (!string.IsNullOrEmpty(jidocds))
                    {
                        sbSearch.Append(string.Format("WHERE TOKUTEN_KANITAI_DAT.JIDO_CD IN ({0})", jidocds));
                        string sqlField = _ds.CreateSqlStatementOfFields<TOKUTEN_KANITAI_DAT>();
                        // An empty column list from _ds also skips the query instead of running a
                        // SELECT with no columns.
                        if (!string.IsNullOrEmpty(sqlField))
                        {
                            string sql = string.Format("SELECT {0} FROM TOKUTEN_KANITAI_DAT {1}", sqlField, sbSearch.ToString());
                            SqlCeDataReader dr = _ds.ExecuteQuery(sql);
                            lstRows = _ds.FillData<TOKUTEN_KANITAI_DAT>(dr);
                        }
                    }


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
        public List<TOKUTEN_KANITAI_DAT> FindList(List<JidoData> jidoData, string tangenCd)
        {
            List<TOKUTEN_KANITAI_DAT> lstRows = new List<TOKUTEN_KANITAI_DAT>();
            try
            {
                if (this._ds.IsOpen())
                {
                    var sbSearch = new StringBuilder();
                    // Child codes are joined without quotes and the unit code is quoted. Children
                    // 5 and 7 with unit A1 give WHERE TOKUTEN_KANITAI_DAT.JIDO_CD IN (5,7) AND
                    // TOKUTEN_KANITAI_DAT.TANGEN_CD='A1'.
                    var jidocds = string.Join(",", jidoData.Select(x => x.JIDO_CD.ToString()).ToArray());
                    sbSearch.Append(string.Format("WHERE TOKUTEN_KANITAI_DAT.JIDO_CD IN ({0})", jidocds));
                    sbSearch.Append(string.Format(" AND TOKUTEN_KANITAI_DAT.TANGEN_CD='{0}'", EscapeSql(tangenCd)));
                    string sqlField = _ds.CreateSqlStatementOfFields<TOKUTEN_KANITAI_DAT>();
                    string sql = string.Format("SELECT {0} FROM TOKUTEN_KANITAI_DAT {1}", sqlField, sbSearch.ToString());
                    SqlCeDataReader dr = _ds.ExecuteQuery(sql);
                    lstRows = _ds.FillData<TOKUTEN_KANITAI_DAT>(dr);
                }
            }
            catch (Exception ex)
            {
                LoggerWrap.Warning(ex.Message, ex.StackTrace);
            }
            return lstRows;
        }

        /// <summary>
        /// 単元内項目評価を取得
        /// </summary>
        /// <param name="classCd">クラスコード</param>
        /// <param name="kyokaCd">教科コード</param>
        /// <param name="tangenCd">単元コード</param>
        /// <returns></returns>
        public List<TOKUTEN_KANITAI_DAT> FindLlst(int classCd, int kyokaCd, string tangenCd)
        {
            List<TOKUTEN_KANITAI_DAT> lstRows = new List<TOKUTEN_KANITAI_DAT>();
            try
            {
                if (this._ds.IsOpen())
                {
                    var sbSearch = new StringBuilder();
                    sbSearch.Append(string.Format("WHERE TOKUTEN_KANITAI_DAT.CLASS_CD={0}", classCd));
                    sbSearch.Append(string.Format(" AND TOKUTEN_KANITAI_DAT.KYOKA_CD={0}", kyokaCd));
                    // For class 1, subject 2 and unit U'1, the last condition reads
                    // TOKUTEN_KANITAI_DAT.TANGEN_CD='U''1' after EscapeSql doubles the quote.
                    sbSearch.Append(string.Format(" AND TOKUTEN_KANITAI_DAT.TANGEN_CD='{0}'", EscapeSql(tangenCd)));
                    string sqlField = _ds.CreateSqlStatementOfFields<TOKUTEN_KANITAI_DAT>();
                    string sql = string.Format("SELECT {0} FROM TOKUTEN_KANITAI_DAT {1}", sqlField, sbSearch.ToString());
                    SqlCeDataReader dr = _ds.ExecuteQuery(sql);
                    lstRows = _ds.FillData<TOKUTEN_KANITAI_DAT>(dr);
                }
            }
            catch (Exception ex)
            {
                LoggerWrap.Warning(ex.Message, ex.StackTrace);
            }
            return lstRows;
        }

        /// <summary>
        /// 単元内項目評価を削除する
        /// </summary>
        /// <param name="classCd">クラスコード</param>
        /// <param name="kyokaCd">教科コード</param>
        /// <param name="tangenListText">単元コード</param>
        /// <returns>正常に削除が行えれば真、行えなければ偽を返す</returns>
        public bool Delete(int classCd, int kyokaCd, string tangenListText)
        {
            bool ret = false;
            try
            {
                var strCond = new StringBuilder();
                strCond.Append(string.Format("WHERE TOKUTEN_KANITAI_DAT.CLASS_CD={0}", classCd));
                strCond.Append(string.Format(" AND TOKUTEN_KANITAI_DAT.KYOKA_CD={0}", kyokaCd));
                // tangenListText is placed inside IN ('...') as given. The caller must pass codes
                // already joined by ',' with any single quotes already doubled. For example,
                // A1','B2 yields IN ('A1','B2'), and a single code A1 yields IN ('A1').
                strCond.Append(string.Format(" AND TOKUTEN_KANITAI_DAT.TANGEN_CD IN ('{0}')", tangenListText));
                ret = this._ds.Delete<TOKUTEN_KANITAI_DAT>(strCond.ToString());

            }
            catch (Exception ex)
            {
                LoggerWrap.Warning(ex.Message, ex.StackTrace);
            }
            return ret;
        }

        /// <summary>
        /// 関連する単元内項目評価データの削除
        /// </summary>
        /// <param name="classCd">クラスコード</param>
        /// <param name="kyokaCd">教科コード</param>
        /// <returns>データの削除に成功すれば真、成功しなければ偽を返す</returns>
        public bool DeleteOfRelatedByKanitaiHyoka(int classCd, int kyokaCd)
        {
            bool ret = false;
            try
            {
                // Deletes this class and subject's evaluation rows whose KANITAI_HYOKA_CD has no
                // row with the same item code, class and subject in KANITAI_HYOKA_DAT. Rows whose
                // item code still exists there are kept.
                var sbCond = new StringBuilder();
                StringBuilder sbCondSub = new StringBuilder();
                //サブクエリー用の条件句を作成する
                sbCondSub.Append("WHERE NOT EXISTS ( SELECT 1 FROM KANITAI_HYOKA_DAT");
                // The template uses {0} for the class and {1} for the subject twice each: once
                // inside the NOT EXISTS subquery and once on the outer rows. One string.Format
                // call fills both, so for classCd 2 and kyokaCd 4, both class tests read =2 and
                // both subject tests read =4.
                sbCondSub.Append(" WHERE KANITAI_HYOKA_DAT.CLASS_CD={0}");
                sbCondSub.Append(" AND KANITAI_HYOKA_DAT.KYOKA_CD={1}");
                sbCondSub.Append(" AND TOKUTEN_KANITAI_DAT.KANITAI_HYOKA_CD=KANITAI_HYOKA_DAT.KANITAI_HYOKA_CD )");
                sbCondSub.Append(" AND TOKUTEN_KANITAI_DAT.CLASS_CD={0}");
                sbCondSub.Append(" AND TOKUTEN_KANITAI_DAT.KYOKA_CD={1};");

                sbCond.Append(string.Format(sbCondSub.ToString(), classCd, kyokaCd));
                ret = this._ds.Delete<TOKUTEN_KANITAI_DAT>(sbCond.ToString());

            }
            catch (Exception ex)
            {
                // A failed delete is only logged, and ret stays false.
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
            // Only the entity type is handed to _ds here. Rows follow one at a time through
            // ExecuteParametrerOfInsert.
            return this._ds.SetPrepareOfInsert<TOKUTEN_KANITAI_DAT>();
        }

        /// <summary>
        /// トランザクション用のInsert文を実行
        /// </summary>
        /// <param name="data"></param>
        /// <returns></returns>
        public bool ExecuteParametrerOfInsert(TOKUTEN_KANITAI_DAT data)
        {
            // No exception is caught here, so a failure inside _ds reaches the caller instead of
            // being logged as in the lookup and delete methods.
            return this._ds.ExecuteParametrerOfInsert<TOKUTEN_KANITAI_DAT>(data);
        }
        #endregion
    }
}
