/*
 * Reads, deletes and bulk-inserts SINTAI_DAT rows, whose record fields are strings plus an
 * optional date, through the DbSource given by the owning context. Rows can be fetched by class,
 * by class and term, or for an explicit list of JidoData entries through an IN list. Deletion
 * takes a condition string built by the caller and passes it on unchanged. Inserts follow the
 * prepare-then-execute order: SetPrepareOfInsert once, then ExecuteParametrerOfInsert for each
 * row. Exceptions in reads and deletes are logged and yield an empty list or false.
 */
using System;
using System.Collections.Generic;
using System.Text;
using zaltaZo.Common.Utils;
using System.Data.SqlServerCe;
using System.Linq;
using zaltaZo.Data.Entities;
using System.Windows.Forms;

namespace zaltaZo.Data.Models
{
    public class SintaiDatModel : TableModel
    {
        public SintaiDatModel(DbSource ds)
        {
            _ds = ds;
        }

        /// <summary>
        /// クラスデータを取得する
        /// </summary>
        public List<SINTAI_DAT> FindLlstByClassCd(int classCd)
        {
            var ret = new List<SINTAI_DAT>();
            try
            {
                if (_ds.IsOpen())
                {
                    StringBuilder cond = new StringBuilder();
                    cond.Append(string.Format("WHERE SINTAI_DAT.CLASS_CD={0}", classCd));

                    string fields = _ds.CreateSqlStatementOfFields<SINTAI_DAT>();

                    string strSql = string.Format("SELECT {0} FROM SINTAI_DAT {1}", fields, cond.ToString());
                    SqlCeDataReader rs = _ds.ExecuteQuery(strSql);
                    ret = _ds.FillData<SINTAI_DAT>(rs);
                }
            }
            catch (Exception e)
            {
                LoggerWrap.Warning(e.Message, e.StackTrace);
            }
            return ret;
        }

        /// <summary>
        /// 児童一覧のデータを取得する
        /// </summary>
        public List<SINTAI_DAT> FindList(List<JidoData> jidoData)
        {
            var ret = new List<SINTAI_DAT>();
            try
            {
                if (_ds.IsOpen())
                {
                    StringBuilder cond = new StringBuilder();

                    // Joins the JIDO_CD values with commas, so codes 3, 8 and 12 give WHERE
                    // SINTAI_DAT.JIDO_CD IN (3,8,12). No class or term filter is added, so
                    // matching rows from any class or term come back. A null jidoData makes Select
                    // throw; the catch logs it and an empty list is returned.
                    string strIn = string.Join(",", jidoData.Select(x => x.JIDO_CD.ToString()).ToArray());
                    cond.Append(string.Format("WHERE SINTAI_DAT.JIDO_CD IN ({0})", strIn));

                    string fields = _ds.CreateSqlStatementOfFields<SINTAI_DAT>();

                    string strSql = string.Format("SELECT {0} FROM SINTAI_DAT {1}", fields, cond.ToString());
                    SqlCeDataReader rs = _ds.ExecuteQuery(strSql);
                    ret = _ds.FillData<SINTAI_DAT>(rs);
                }
            }
            catch (Exception e)
            {
                LoggerWrap.Warning(e.Message, e.StackTrace);
            }
            return ret;
        }

        /// <summary>
        /// クラスデータを取得する
        /// </summary>
        public List<SINTAI_DAT> FindLlst(int classCd, int gakkiCd)
        {
            var ret = new List<SINTAI_DAT>();
            try
            {
                if (_ds.IsOpen())
                {
                    StringBuilder cond = new StringBuilder();
                    cond.Append(string.Format("WHERE SINTAI_DAT.CLASS_CD={0}", classCd));
                    // Both filters are ANDed, so classCd 2 with gakkiCd 1 gives WHERE
                    // SINTAI_DAT.CLASS_CD=2 AND SINTAI_DAT.GAKKI_CD=1.
                    cond.Append(string.Format(" AND SINTAI_DAT.GAKKI_CD={0}", gakkiCd));

                    string fields = _ds.CreateSqlStatementOfFields<SINTAI_DAT>();

                    string strSql = string.Format("SELECT {0} FROM SINTAI_DAT {1}", fields, cond.ToString());
                    SqlCeDataReader rs = _ds.ExecuteQuery(strSql);
                    ret = _ds.FillData<SINTAI_DAT>(rs);
                }
            }
            catch (Exception e)
            {
                LoggerWrap.Warning(e.Message, e.StackTrace);
            }
            return ret;
        }

        /// <summary>
        /// 体力データの削除する
        /// </summary>
        public bool Delete(string strCond)
        {
            bool result = false;
            try
            {
                // strCond reaches Delete<T> exactly as written, so the caller supplies the whole
                // condition text, starting with WHERE as the other models' conditions do. A null
                // strCond throws at ToString; that exception is logged and false is returned.
                result = _ds.Delete<SINTAI_DAT>(strCond.ToString());
            }
            catch (Exception e)
            {
                LoggerWrap.Warning(e.Message, e.StackTrace);
            }
            return result;
        }

        /// <summary>
        /// 新規データを登録するためのプリペア文を生成する
        /// </summary>
        public bool SetPrepareOfInsert()
        {
            return _ds.SetPrepareOfInsert<SINTAI_DAT>();
        }

        /// <summary>
        /// 1データ分の新規登録を実行する
        /// </summary>
        public bool ExecuteParametrerOfInsert(SINTAI_DAT data)
        {
            return _ds.ExecuteParametrerOfInsert<SINTAI_DAT>(data);
        }
    }

    /// <summary>
    /// KIROKU_DATE is nullable, so a row can carry no recorded date, while the KIROKU_* values and
    /// MEMO are kept as text.
    /// </summary>
    [DbTableAttr(DbName = "ShukeiData")]
    public class SINTAI_DAT
    {
        public int CLASS_CD { get; set; }
        public int GAKKI_CD { get; set; }
        public int JIDO_CD { get; set; }
        public string KIROKU_1_1 { get; set; }
        public string KIROKU_2_1 { get; set; }
        public string KIROKU_3_1 { get; set; }
        public string KIROKU_4_1 { get; set; }
        public string KIROKU_4_2 { get; set; }
        public string KIROKU_4_3 { get; set; }
        public string KIROKU_5_1 { get; set; }
        public string KIROKU_5_2 { get; set; }
        public string KIROKU_5_3 { get; set; }
        public string MEMO { get; set; }
        public DateTime? KIROKU_DATE { get; set; }
        public SINTAI_DAT()
        {
        }
    }
}
