/*
 * Reads SHUSEKI_DAT rows, either the whole table or one class, and counts rows for a given month
 * and day, mapping results onto the SHUSEKI_DAT row type defined here. The finders check IsOpen,
 * let the shared DbSource generate the column list and fill typed rows from the reader. They log
 * any exception and return an empty list. Count instead hands its WHERE text to the inherited
 * Count<T> helper and has no try block of its own.
 */
using System;
using System.Collections.Generic;
using System.Text;
using zaltaZo.Common.Utils;
using System.Data.SqlServerCe;
using System.Windows.Forms;

namespace zaltaZo.Data.Models
{
    public class ShusekiDatModel : TableModel
    {
        public ShusekiDatModel(DbSource ds)
        {
            _ds = ds;
        }

        /// <summary>
        /// 全クラスを取得する
        /// </summary>
        public List<SHUSEKI_DAT> FindLlstByAll()
        {
            // Left empty when the source is closed or the query throws, so callers can iterate the
            // result without a null check.
            var ret = new List<SHUSEKI_DAT>();
            try
            {
                if (_ds.IsOpen())
                {
                    string fields = _ds.CreateSqlStatementOfFields<SHUSEKI_DAT>();
                    string strSql = string.Format("SELECT {0} FROM SHUSEKI_DAT", fields);

                    SqlCeDataReader rs = _ds.ExecuteQuery(strSql);
                    ret = _ds.FillData<SHUSEKI_DAT>(rs);
                }
            }
            catch (Exception e)
            {
                LoggerWrap.Warning(e.Message, e.StackTrace);
            }
            return ret;
        }

        /// <summary>
        /// クラスを取得する
        /// </summary>
        public List<SHUSEKI_DAT> FindLlstByClassCd(int classCd)
        {
            var ret = new List<SHUSEKI_DAT>();
            try
            {
                if (_ds.IsOpen())
                {
                    StringBuilder cond = new StringBuilder();
                    // classCd 7 produces WHERE SHUSEKI_DAT.CLASS_CD=7, so all rows for that class
                    // come back, across every month and date.
                    cond.Append(string.Format("WHERE SHUSEKI_DAT.CLASS_CD={0}", classCd));

                    string fields = _ds.CreateSqlStatementOfFields<SHUSEKI_DAT>();

                    string strSql = string.Format("SELECT {0} FROM SHUSEKI_DAT {1}", fields, cond.ToString());
                    SqlCeDataReader rs = _ds.ExecuteQuery(strSql);
                    ret = _ds.FillData<SHUSEKI_DAT>(rs);
                }
            }
            catch (Exception e)
            {
                LoggerWrap.Warning(e.Message, e.StackTrace);
            }
            return ret;
        }
        /// <summary>
        /// Returns the result of Count over SHUSEKI_DAT using the condition text built here.
        /// </summary>
        public int Count(int Month, int day)
        {
            string fields = _ds.CreateSqlStatementOfFields<SHUSEKI_DAT>();
            string strSql = string.Format("SELECT {0} SHUSEKI_DAT", fields);

            StringBuilder strCond = new StringBuilder();
            // Month 6 and day 15 give WHERE SHUSEKI_DAT.MONTH=6 AND SHUSEKI_DAT.DATE=15, which is
            // the condition the inherited Count<SHUSEKI_DAT> applies.
            strCond.Append(string.Format("WHERE SHUSEKI_DAT.MONTH={0}", Month));
            strCond.Append(string.Format(" AND SHUSEKI_DAT.DATE={0}", day));

            return this.Count<SHUSEKI_DAT>(strCond.ToString());
        }
    }

    /// <summary>
    /// DbTableAttr ties this row type to the ShukeiData database, and the WHERE clauses above use
    /// its CLASS_CD, MONTH and DATE names as column names.
    /// </summary>
    [DbTableAttr(DbName = "ShukeiData")]
    public class SHUSEKI_DAT
    {
        public int CLASS_CD { get; set; }
        public int MONTH { get; set; }
        public int DATE { get; set; }
        public int SHUSEKI_TEISHI { get; set; }
        public int KIBIKI { get; set; }
        public int JYOU_SHUSEKI { get; set; }
        public int BYOUKETSU { get; set; }
        public int JIKOKETSU { get; set; }
        public int SHUSEKI { get; set; }
        public int TIKOKU { get; set; }
        public int SOUTAI { get; set; }
        public SHUSEKI_DAT()
        {
        }
    }
}
