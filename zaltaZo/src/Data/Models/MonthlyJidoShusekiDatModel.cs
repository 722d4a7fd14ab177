/*
 * Reads, deletes and bulk-inserts rows of the MONTHLY_JIDO_SHUSEKI_DAT table through a DbSource
 * handed in by its owner, and defines the row type those calls map to. Reads build their WHERE
 * text from integer arguments, pass the SELECT to the shared source and let FillData turn the
 * reader into typed rows. Inserts are two-step: SetPrepareOfInsert runs once before any
 * ExecuteParametrerOfInsert call, which then writes one row per call. Read and delete failures are
 * logged and turned into an empty list or false instead of being thrown.
 */
using System;
using System.Collections.Generic;
using System.Text;
using zaltaZo.Common.Utils;
using System.Data.SqlServerCe;
using zaltaZo.Data.Entities;
using System.Windows.Forms;

namespace zaltaZo.Data.Models
{
    public class MonthlyJidoShusekiDatModel : TableModel
    {
        public MonthlyJidoShusekiDatModel(DbSource ds)
        {
            _ds = ds;
        }

        /// <summary>
        /// 月ごとのクラスデータを取得する
        /// </summary>
        public List<MONTHLY_JIDO_SHUSEKI_DAT> FindLlstByClassCd(int classCd)
        {
            // Starts as an empty list, so a closed source or a caught exception returns an empty
            // list rather than null.
            var ret = new List<MONTHLY_JIDO_SHUSEKI_DAT>();
            try
            {
                if (_ds.IsOpen())
                {
                    StringBuilder cond = new StringBuilder();
                    // Integers are formatted straight into the text, so classCd 4 gives WHERE
                    // MONTHLY_JIDO_SHUSEKI_DAT.CLASS_CD=4 and rows for every month of that class
                    // come back.
                    cond.Append(string.Format("WHERE MONTHLY_JIDO_SHUSEKI_DAT.CLASS_CD={0}", classCd));

                    string fields = _ds.CreateSqlStatementOfFields<MONTHLY_JIDO_SHUSEKI_DAT>();

                    string strSql = string.Format("SELECT {0} FROM MONTHLY_JIDO_SHUSEKI_DAT {1}", fields, cond.ToString());
                    SqlCeDataReader rs = _ds.ExecuteQuery(strSql);
                    ret = _ds.FillData<MONTHLY_JIDO_SHUSEKI_DAT>(rs);
                }
            }
            catch (Exception e)
            {
                LoggerWrap.Warning(e.Message, e.StackTrace);
            }
            return ret;
        }

        public bool Delete(int month, int classCode)
        {
            bool result = false;
            try
            {
                var inst = new MONTHLY_JIDO_SHUSEKI_DAT();

                StringBuilder strCond = new StringBuilder();
                // Both conditions are ANDed, so month 5 with classCode 2 removes only that class's
                // rows for month 5 and leaves its other months in place.
                strCond.Append(string.Format("WHERE MONTHLY_JIDO_SHUSEKI_DAT.MONTH={0} AND MONTHLY_JIDO_SHUSEKI_DAT.CLASS_CD={1}",
                                             month, classCode));

                result = _ds.Delete<MONTHLY_JIDO_SHUSEKI_DAT>(strCond.ToString());
            }
            catch (Exception e)
            {
                LoggerWrap.Warning(e.Message, e.StackTrace);
            }
            return result;
        }

        public bool SetPrepareOfInsert()
        {
            return _ds.SetPrepareOfInsert<MONTHLY_JIDO_SHUSEKI_DAT>();
        }

        public bool ExecuteParametrerOfInsert(MONTHLY_JIDO_SHUSEKI_DAT data)
        {
            return _ds.ExecuteParametrerOfInsert<MONTHLY_JIDO_SHUSEKI_DAT>(data);
        }
    }

    [DbTableAttr(DbName = "ShukeiData")]
    public class MONTHLY_JIDO_SHUSEKI_DAT
    {
        public int CLASS_CD { get; set; }
        public int GAKKI_CD { get; set; }
        public int JIDO_CD { get; set; }
        public int MONTH { get; set; }
        public int JUGYO_NISSU { get; set; }
        public int SHUSEKI_TEISHI { get; set; }
        public int KIBIKI { get; set; }
        public int YOU_SHUSEKI { get; set; }
        public int BYOUKETSU { get; set; }
        public int JIKOKETSU { get; set; }
        public int SHUSEKI { get; set; }
        public int TIKOKU { get; set; }
        public int SOUTAI { get; set; }
        public string BIKOU { get; set; }
        public MONTHLY_JIDO_SHUSEKI_DAT()
        {
        }
    }
}
