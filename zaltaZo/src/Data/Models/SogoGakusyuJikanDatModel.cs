/*
 * Reads, deletes and bulk-inserts SOGO_GAKUSYU_JIKAN_DAT rows through a DbSource supplied by its
 * creator. The row type is tagged with DbName TsuchihyoData rather than ShukeiData. Reads return a
 * class's rows, or an empty list when the source is closed or an error occurs. The two deletes
 * differ in scope: one clears a class's term, the other clears one JIDO_CD's rows either below
 * GAKKI_CD 99 or at exactly 99. SetPrepareOfInsert must run before any ExecuteParametrerOfInsert
 * call.
 */
using System;
using System.Collections.Generic;
using System.Text;
using zaltaZo.Common.Utils;
using System.Data.SqlServerCe;

namespace zaltaZo.Data.Models
{
    public class SogoGakusyuJikanDatModel : TableModel
    {
        public SogoGakusyuJikanDatModel(DbSource ds)
        {
            _ds = ds;
        }

        /// <summary>
        /// クラスデータを取得する
        /// </summary>
        public List<SOGO_GAKUSYU_JIKAN_DAT> FindLlstByClassCd(int classCd)
        {
            // Remains empty unless the source is open and the query completes without throwing.
            var ret = new List<SOGO_GAKUSYU_JIKAN_DAT>();
            try
            {
                if (_ds.IsOpen())
                {
                    StringBuilder cond = new StringBuilder();
                    cond.Append(string.Format("WHERE SOGO_GAKUSYU_JIKAN_DAT.CLASS_CD={0}", classCd));

                    string fields = _ds.CreateSqlStatementOfFields<SOGO_GAKUSYU_JIKAN_DAT>();

                    string strSql = string.Format("SELECT {0} FROM SOGO_GAKUSYU_JIKAN_DAT {1}", fields, cond.ToString());
                    SqlCeDataReader rs = _ds.ExecuteQuery(strSql);
                    ret = _ds.FillData<SOGO_GAKUSYU_JIKAN_DAT>(rs);
                }
            }
            catch (Exception e)
            {
                LoggerWrap.Warning(e.Message, e.StackTrace);
            }
            return ret;
        }

        public bool DeleteByClassCdAndGakkiCd(int classCd, int gakkiCd)
        {
            bool ret = false;
            try
            {
                var inst = new SOGO_GAKUSYU_JIKAN_DAT();

                StringBuilder strCond = new StringBuilder();
                // classCd 3 with gakkiCd 2 removes the rows for every JIDO_CD and every
                // SOGO_GAKUSYU_JIKAN_TYPE_CD of that class in term 2.
                strCond.Append(string.Format("WHERE SOGO_GAKUSYU_JIKAN_DAT.CLASS_CD={0}", classCd));
                strCond.Append(string.Format(" AND SOGO_GAKUSYU_JIKAN_DAT.GAKKI_CD={0}", gakkiCd));

                ret = _ds.Delete<SOGO_GAKUSYU_JIKAN_DAT>(strCond.ToString());
            }
            catch (Exception e)
            {
                LoggerWrap.Warning(e.Message, e.StackTrace);
            }
            return ret;
        }

        public bool DeleteByClassCdAndJidoCd(int classCd, int jidoCd, bool isYouroku)
        {
            bool ret = false;
            try
            {
                var inst = new SOGO_GAKUSYU_JIKAN_DAT();

                StringBuilder strCond = new StringBuilder();
                strCond.Append(string.Format("WHERE SOGO_GAKUSYU_JIKAN_DAT.CLASS_CD={0}", classCd));
                strCond.Append(string.Format(" AND SOGO_GAKUSYU_JIKAN_DAT.JIDO_CD={0}", jidoCd));
                // isYouroku chooses which side of 99 is cleared. false deletes rows with GAKKI_CD
                // below 99, such as 1 or 3; true deletes only GAKKI_CD 99. One call therefore
                // never touches the other set.
                if (!isYouroku)
                {
                    strCond.Append(" AND SOGO_GAKUSYU_JIKAN_DAT.GAKKI_CD<99");
                }
                else
                {
                    strCond.Append(" AND SOGO_GAKUSYU_JIKAN_DAT.GAKKI_CD=99");
                }

                ret = _ds.Delete<SOGO_GAKUSYU_JIKAN_DAT>(strCond.ToString());
            }
            catch (Exception e)
            {
                LoggerWrap.Warning(e.Message, e.StackTrace);
            }
            return ret;
        }

        /// <summary>
        /// 新規データを登録するためのプリペア文を生成する
        /// </summary>
        public bool SetPrepareOfInsert()
        {
            return _ds.SetPrepareOfInsert<SOGO_GAKUSYU_JIKAN_DAT>();
        }

        /// <summary>
        /// 1データ分の新規登録を実行する
        /// </summary>
        public bool ExecuteParametrerOfInsert(SOGO_GAKUSYU_JIKAN_DAT data)
        {
            return _ds.ExecuteParametrerOfInsert<SOGO_GAKUSYU_JIKAN_DAT>(data);
        }
    }

    /// <summary>
    /// GAKKI_CD is the column the delete methods compare with 99. No condition in this model uses
    /// GAKUNEN_CD or SOGO_GAKUSYU_JIKAN_TYPE_CD.
    /// </summary>
    [DbTableAttr(DbName = "TsuchihyoData")]
    public class SOGO_GAKUSYU_JIKAN_DAT
    {
        public int CLASS_CD { get; set; }
        public int JIDO_CD { get; set; }
        public int GAKUNEN_CD { get; set; }
        public int GAKKI_CD { get; set; }
        public int SOGO_GAKUSYU_JIKAN_TYPE_CD { get; set; }
        public string NAIYO { get; set; }
        public SOGO_GAKUSYU_JIKAN_DAT()
        {
        }
    }
}
