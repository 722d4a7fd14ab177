/*
 * Reads, inserts and deletes rows of the TOKUBETU_KATUDO_DAT table through the DbSource given to
 * the constructor and kept in the inherited _ds field. Each query formats integer codes into a
 * WHERE clause, asks _ds for the entity's column list, runs the SELECT and maps the reader back to
 * entity rows. Inserts are split in two: SetPrepareOfInsert hands the entity type to _ds once, and
 * ExecuteParametrerOfInsert passes one row at a time. Every query and delete catches its
 * exceptions, logs them as warnings and returns an empty list or false, so a failure looks like no
 * rows or no deletion.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using zaltaZo.Common.Utils;
using zaltaZo.Data.Entities;
using System.Data.SqlServerCe;
using zaltaZo.Data.Enums;

namespace zaltaZo.Data.Models
{
    /// <summary>
    /// 特別活動データモデルクラス
    /// </summary>
    public class TokubetuKatudoDatModel : TableModel
    {
        /// <summary>
        /// DbSource
        /// </summary>
        /// <param name="ds">DbSource</param>
        public TokubetuKatudoDatModel(DbSource ds)
        {
            // Every later call depends on this field. If it is null, the query and delete methods
            // catch the resulting exception and log it, while the two insert methods let it
            // propagate to the caller.
            this._ds = ds;
        }

        #region メソッド

        /// <summary>
        /// クラスコードで取得
        /// </summary>
        /// <param name="classCd">クラスコード</param>
        /// <returns></returns>
        public List<TOKUBETU_KATUDO_DAT> FindLlstByClassCd(int classCd)
        {
            List<TOKUBETU_KATUDO_DAT> lstRows = new List<TOKUBETU_KATUDO_DAT>();
            try
            {
                // When the source is not open, the query is skipped and the empty list created
                // above is returned, just as when no rows match.
                if (this._ds.IsOpen())
                {
                    var sbSearch = new StringBuilder();
                    // For classCd 5 the final text is SELECT followed by the column list, then
                    // FROM TOKUBETU_KATUDO_DAT WHERE TOKUBETU_KATUDO_DAT.CLASS_CD=5.
                    sbSearch.Append(string.Format("WHERE TOKUBETU_KATUDO_DAT.CLASS_CD={0}", classCd));
                    string sqlField = _ds.CreateSqlStatementOfFields<TOKUBETU_KATUDO_DAT>();
                    string sql = string.Format("SELECT {0} FROM TOKUBETU_KATUDO_DAT {1}", sqlField, sbSearch.ToString());
                    SqlCeDataReader dr = _ds.ExecuteQuery(sql);
                    lstRows = _ds.FillData<TOKUBETU_KATUDO_DAT>(dr);
                }
            }
            catch (Exception ex)
            {
                // A query or mapping error is only logged. lstRows still holds the empty list,
                // because the assignment from FillData never completed.
                LoggerWrap.Warning(ex.Message, ex.StackTrace);
            }
            return lstRows;
        }

        /// <summary>
        /// クラスコードとカスタムタイプコードから取得
        /// </summary>
        /// <param name="classCd">クラスコード</param>
        /// <param name="customTypeCd">カスタムタイプコード</param>
        /// <returns></returns>
        public List<TOKUBETU_KATUDO_DAT> FindLlst(int classCd, int customTypeCd)
        {
            List<TOKUBETU_KATUDO_DAT> lstRows = new List<TOKUBETU_KATUDO_DAT>();
            try
            {
                if (this._ds.IsOpen())
                {
                    var sbSearch = new StringBuilder();
                    sbSearch.Append(string.Format("WHERE TOKUBETU_KATUDO_DAT.CLASS_CD={0}", classCd));
                    // The second condition is joined with AND, so only rows matching both codes
                    // are returned.
                    sbSearch.Append(string.Format(" AND TOKUBETU_KATUDO_DAT.CUTOM_TYPE_CD={0}", customTypeCd));
                    string sqlField = _ds.CreateSqlStatementOfFields<TOKUBETU_KATUDO_DAT>();
                    string sql = string.Format("SELECT {0} FROM TOKUBETU_KATUDO_DAT {1}", sqlField, sbSearch.ToString());
                    SqlCeDataReader dr = _ds.ExecuteQuery(sql);
                    lstRows = _ds.FillData<TOKUBETU_KATUDO_DAT>(dr);
                }
            }
            catch (Exception ex)
            {
                LoggerWrap.Warning(ex.Message, ex.StackTrace);
            }
            return lstRows;
        }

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
                // strCond is passed on unchanged, so the caller supplies the whole clause
                // including the WHERE keyword, as the other delete methods here build it. A null
                // strCond throws on ToString, which is logged, and the method returns false.
                ret = this._ds.Delete<TOKUBETU_KATUDO_DAT>(strCond.ToString());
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
            return this._ds.SetPrepareOfInsert<TOKUBETU_KATUDO_DAT>();
        }


        /// <summary>
        /// トランザクション用のInsert文を実行
        /// </summary>
        /// <param name="data"></param>
        /// <returns></returns>
        public bool ExecuteParametrerOfInsert(TOKUBETU_KATUDO_DAT data)
        {
            return this._ds.ExecuteParametrerOfInsert<TOKUBETU_KATUDO_DAT>(data);
        }

        #endregion

        #region Delete拡張

        /// <summary>
        /// Deletes every row of one class in one term. For classCd 2 and gakkiCd 1 the condition is
        /// WHERE TOKUBETU_KATUDO_DAT.CLASS_CD=2 AND TOKUBETU_KATUDO_DAT.GAKKI_CD=1.
        /// </summary>
        public bool DeleteByClassCdAndGakkiCd(int classCd, int gakkiCd)
        {
            bool ret = false;
            try
            {
                var strCond = new StringBuilder();
                strCond.Append(string.Format("WHERE TOKUBETU_KATUDO_DAT.CLASS_CD={0}", classCd));
                strCond.Append(string.Format(" AND TOKUBETU_KATUDO_DAT.GAKKI_CD={0}", gakkiCd));
                ret = this._ds.Delete<TOKUBETU_KATUDO_DAT>(strCond.ToString());

            }
            catch (Exception ex)
            {
                LoggerWrap.Warning(ex.Message, ex.StackTrace);
            }
            return ret;
        }

        public bool DeleteByClassCdAndJidoCd(int classCd, int jidoCd, bool isYouroku)
        {
            bool ret = false;
            try
            {
                var strCond = new StringBuilder();
                strCond.Append(string.Format("WHERE TOKUBETU_KATUDO_DAT.CLASS_CD={0}", classCd));
                strCond.Append(string.Format(" AND TOKUBETU_KATUDO_DAT.JIDO_CD={0}", jidoCd));
                // isYouroku chooses between two separate sets of one child's rows. False removes
                // rows whose GAKKI_CD is below 99, and true removes only rows whose GAKKI_CD is
                // exactly 99, so neither call touches the other's rows. Rows with GAKKI_CD above
                // 99 are left alone by both.
                if (!isYouroku)
                {
                    strCond.Append(" AND TOKUBETU_KATUDO_DAT.GAKKI_CD<99");
                }
                else
                {
                    strCond.Append(" AND TOKUBETU_KATUDO_DAT.GAKKI_CD=99");
                }
                ret = this._ds.Delete<TOKUBETU_KATUDO_DAT>(strCond.ToString());

            }
            catch (Exception ex)
            {
                LoggerWrap.Warning(ex.Message, ex.StackTrace);
            }
            return ret;
        }

        public bool Delete(int classCd, int kyokaCd, int gakkiCd)
        {
            bool ret = false;
            try
            {
                var strCond = new StringBuilder();
                strCond.Append(string.Format("WHERE TOKUBETU_KATUDO_DAT.CLASS_CD={0}", classCd));
                strCond.Append(string.Format(" AND TOKUBETU_KATUDO_DAT.KYOKA_CD={0}", kyokaCd));
                // When gakkiCd equals GAKKI_TYPE.NENKAN, no term condition is added, so rows of
                // every term for that class and KYOKA_CD are deleted. Any other value limits the
                // delete to that single term.
                if (gakkiCd != (int)GAKKI_TYPE.NENKAN)
                {
                    strCond.Append(string.Format(" AND TOKUBETU_KATUDO_DAT.GAKKI_CD={0}", gakkiCd));
                }
                ret = this._ds.Delete<TOKUBETU_KATUDO_DAT>(strCond.ToString());

            }
            catch (Exception ex)
            {
                LoggerWrap.Warning(ex.Message, ex.StackTrace);
            }
            return ret;
        }
        #endregion
    }
}
