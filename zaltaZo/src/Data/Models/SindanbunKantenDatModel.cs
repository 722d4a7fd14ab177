/*
 * Manages SINDANBUN_KANTEN_DAT rows keyed by CLASS_CD, JIDO_CD, GAKKI_CD, KYOKA_CD and KANTEN_CD,
 * each carrying a SINDAN_COMMENT string. Finders select by different subsets of those codes. Three
 * delete methods remove rows matching narrower or wider subsets, and one of them widens to every
 * GAKKI_CD when given GAKKI_TYPE.NENKAN. Writing is done in bulk: a prepare call sets up
 * parameterised update and insert statements on the shared DbSource, then each row is first tried
 * as an update and inserted when the update reports false. Read and delete errors are logged and
 * reported as an empty list, null or false.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Windows.Forms;
using zaltaZo.Common.Utils;
using System.Data.SqlServerCe;
using zaltaZo.Data.Enums;

namespace zaltaZo.Data.Models
{
    public class SindanbunKantenDatModel : TableModel
    {
        public SindanbunKantenDatModel(DbSource ds)
        {
            _ds = ds;
        }

        public List<SINDANBUN_KANTEN_DAT> FindListByClassCdAndGakkiCd(int classCd, int gakkiCd)
        {
            // Stays empty on a closed source or an error; otherwise it holds every JIDO_CD,
            // KYOKA_CD and KANTEN_CD row of the class in that term.
            var ret = new List<SINDANBUN_KANTEN_DAT>();

            try
            {
                if (_ds.IsOpen())
                {
                    StringBuilder strCond = new StringBuilder();
                    strCond.Append(string.Format("WHERE SINDANBUN_KANTEN_DAT.CLASS_CD={0}", classCd));
                    strCond.Append(string.Format(" AND SINDANBUN_KANTEN_DAT.GAKKI_CD={0}", gakkiCd));

                    string fields = _ds.CreateSqlStatementOfFields<SINDANBUN_KANTEN_DAT>();

                    string strSql = string.Format("SELECT {0} FROM SINDANBUN_KANTEN_DAT {1}", fields, strCond.ToString());
                    SqlCeDataReader rs = _ds.ExecuteQuery(strSql);
                    ret = _ds.FillData<SINDANBUN_KANTEN_DAT>(rs);
                }
            }
            catch (Exception e)
            {
                LoggerWrap.Warning(e.Message, e.StackTrace);
            }
            return ret;
        }

        public SINDANBUN_KANTEN_DAT FindFirstByClassCdAndJidoCdAndGakkiCdAndKyokaCdAndKantenCd(int classCd, int jidoCd, int gakkiCd, int kyokaCd, int kantenCd)
        {
            // Stays null when the source is closed, no row matches or an exception is logged, so
            // callers must test the result for null.
            SINDANBUN_KANTEN_DAT ret = null;

            try
            {
                if (_ds.IsOpen())
                {
                    StringBuilder strCond = new StringBuilder();
                    strCond.Append(string.Format("WHERE SINDANBUN_KANTEN_DAT.CLASS_CD={0}", classCd));
                    strCond.Append(string.Format(" AND SINDANBUN_KANTEN_DAT.JIDO_CD={0}", jidoCd));
                    strCond.Append(string.Format(" AND SINDANBUN_KANTEN_DAT.GAKKI_CD={0}", gakkiCd));
                    strCond.Append(string.Format(" AND SINDANBUN_KANTEN_DAT.KYOKA_CD={0}", kyokaCd));
                    strCond.Append(string.Format(" AND SINDANBUN_KANTEN_DAT.KANTEN_CD={0}", kantenCd));

                    string fields = _ds.CreateSqlStatementOfFields<SINDANBUN_KANTEN_DAT>();

                    string strSql = string.Format("SELECT {0} FROM SINDANBUN_KANTEN_DAT {1}", fields, strCond.ToString());
                    SqlCeDataReader rs = _ds.ExecuteQuery(strSql);

                    List<SINDANBUN_KANTEN_DAT> llst = _ds.FillData<SINDANBUN_KANTEN_DAT>(rs);
                    // Filtering on all five codes is meant to pick out a single row; if more than
                    // one matches, only the first row the reader returned is kept.
                    if (llst.Count > 0)
                    {
                        ret = llst[0];
                    }
                }
            }
            catch (Exception e)
            {
                LoggerWrap.Warning(e.Message, e.StackTrace);
            }
            return ret;
        }

        public List<SINDANBUN_KANTEN_DAT> FindLlst(int classCd, int kyokaCd, int testOtheCd)
        {
            var ret = new List<SINDANBUN_KANTEN_DAT>();

            try
            {
                if (_ds.IsOpen())
                {
                    StringBuilder strCond = new StringBuilder();
                    // With classCd 1, kyokaCd 2 and testOtheCd 3, the condition reads WHERE
                    // SINDANBUN_KANTEN_DAT.CLASS_CD=1 AND SINDANBUN_KANTEN_DAT.KYOKA_CD=2 AND
                    // SINDANBUN_KANTEN_DAT.TEST_OTHER_CD=3.
                    strCond.Append(string.Format("WHERE SINDANBUN_KANTEN_DAT.CLASS_CD={0}", classCd));
                    strCond.Append(string.Format(" AND SINDANBUN_KANTEN_DAT.KYOKA_CD={0}", kyokaCd));
                    strCond.Append(string.Format(" AND SINDANBUN_KANTEN_DAT.TEST_OTHER_CD={0}", testOtheCd));

                    string fields = _ds.CreateSqlStatementOfFields<SINDANBUN_KANTEN_DAT>();

                    string strSql = string.Format("SELECT {0} FROM SINDANBUN_KANTEN_DAT {1}", fields, strCond.ToString());
                    SqlCeDataReader rs = _ds.ExecuteQuery(strSql);
                    ret = _ds.FillData<SINDANBUN_KANTEN_DAT>(rs);
                }
            }
            catch (Exception e)
            {
                LoggerWrap.Warning(e.Message, e.StackTrace);
            }
            return ret;
        }

        public bool DeleteByClassCdAndJidoCdAndGakkiCdAndKyokaCd(int classCd, int jidoCd, int gakkiCd, int kyokaCd)
        {
            bool ret = false;
            try
            {
                var inst = new SINDANBUN_KANTEN_DAT();
                StringBuilder strCond = new StringBuilder();
                // Every KANTEN_CD row under these four codes is removed. The result is what
                // Delete<T> reports, or false after a logged exception.
                strCond.Append(string.Format("WHERE SINDANBUN_KANTEN_DAT.CLASS_CD={0}", classCd));
                strCond.Append(string.Format(" AND SINDANBUN_KANTEN_DAT.JIDO_CD={0}", jidoCd));
                strCond.Append(string.Format(" AND SINDANBUN_KANTEN_DAT.GAKKI_CD={0}", gakkiCd));
                strCond.Append(string.Format(" AND SINDANBUN_KANTEN_DAT.KYOKA_CD={0}", kyokaCd));

                ret = _ds.Delete<SINDANBUN_KANTEN_DAT>(strCond.ToString());
            }
            catch (Exception e)
            {
                LoggerWrap.Warning(e.Message, e.StackTrace);
            }
            return ret;
        }

        public bool DeleteByClassCdAndJidoCdAndGakkiCd(int classCd, int jidoCd, int gakkiCd)
        {
            bool ret = false;
            try
            {
                var inst = new SINDANBUN_KANTEN_DAT();
                StringBuilder strCond = new StringBuilder();
                // Drops KYOKA_CD from the condition, so rows for every KYOKA_CD and KANTEN_CD of
                // that class, JIDO_CD and term are deleted at once.
                strCond.Append(string.Format("WHERE SINDANBUN_KANTEN_DAT.CLASS_CD={0}", classCd));
                strCond.Append(string.Format(" AND SINDANBUN_KANTEN_DAT.JIDO_CD={0}", jidoCd));
                strCond.Append(string.Format(" AND SINDANBUN_KANTEN_DAT.GAKKI_CD={0}", gakkiCd));

                ret = _ds.Delete<SINDANBUN_KANTEN_DAT>(strCond.ToString());
            }
            catch (Exception e)
            {
                LoggerWrap.Warning(e.Message, e.StackTrace);
            }
            return ret;
        }

        public bool Delete(int classCd, int kyokaCd, int gakkiCd)
        {
            bool ret = false;
            try
            {
                var inst = new SINDANBUN_KANTEN_DAT();
                StringBuilder strCond = new StringBuilder();
                strCond.Append(string.Format("WHERE SINDANBUN_KANTEN_DAT.CLASS_CD={0}", classCd));
                strCond.Append(string.Format(" AND SINDANBUN_KANTEN_DAT.KYOKA_CD={0}", kyokaCd));
                // When gakkiCd equals GAKKI_TYPE.NENKAN the term filter is left off, so rows of
                // every GAKKI_CD for that class and KYOKA_CD are deleted. Any other value limits
                // the delete to that single term.
                if (gakkiCd != (int)GAKKI_TYPE.NENKAN)
                {
                    strCond.Append(string.Format(" AND SINDANBUN_KANTEN_DAT.GAKKI_CD={0}", gakkiCd));
                }

                ret = _ds.Delete<SINDANBUN_KANTEN_DAT>(strCond.ToString());
            }
            catch (Exception e)
            {
                LoggerWrap.Warning(e.Message, e.StackTrace);
            }
            return ret;
        }

        public bool SetPrepareOfInsert()
        {
            return _ds.SetPrepareOfInsert<SINDANBUN_KANTEN_DAT>();
        }

        /// <summary>
        /// Prepares both statements on the shared source, update first. If the update cannot be
        /// prepared, the insert is not prepared and false is returned. The @ placeholders carry the
        /// names of the five integer key properties of SINDANBUN_KANTEN_DAT, which together pick
        /// the row to update.
        /// </summary>
        public bool SetPrepareOfUpdateOrInsertEachOfKyoka()
        {
            StringBuilder strCond = new StringBuilder();
            strCond.Append("WHERE SINDANBUN_KANTEN_DAT.CLASS_CD=@CLASS_CD");
            strCond.Append(" AND SINDANBUN_KANTEN_DAT.JIDO_CD=@JIDO_CD");
            strCond.Append(" AND SINDANBUN_KANTEN_DAT.GAKKI_CD=@GAKKI_CD");
            strCond.Append(" AND SINDANBUN_KANTEN_DAT.KYOKA_CD=@KYOKA_CD");
            strCond.Append(" AND SINDANBUN_KANTEN_DAT.KANTEN_CD=@KANTEN_CD");

            if (!_ds.SetPrepareOfUpdate<SINDANBUN_KANTEN_DAT>(strCond.ToString()))
            {
                return false;
            }
            return _ds.SetPrepareOfInsert<SINDANBUN_KANTEN_DAT>();
        }

        public bool ExecuteParametrerOfUpdateOrInsert(SINDANBUN_KANTEN_DAT data)
        {
            // Tries the prepared update first, and inserts the same data only when the update
            // reports false. SetPrepareOfUpdateOrInsertEachOfKyoka must have run before this is
            // called.
            if (_ds.ExecuteParametrerOfUpdate<SINDANBUN_KANTEN_DAT>(data))
            {
                return true;
            }
            return _ds.ExecuteParametrerOfInsert<SINDANBUN_KANTEN_DAT>(data);
        }
    }

    /// <summary>
    /// The five integer codes form the key used in the update condition, and SINDAN_COMMENT holds
    /// the text that is written.
    /// </summary>
    [DbTableAttr(DbName = "ShukeiData")]
    public class SINDANBUN_KANTEN_DAT
    {
        public int CLASS_CD { get; set; }
        public int JIDO_CD { get; set; }
        public int GAKKI_CD { get; set; }

        public int KYOKA_CD { get; set; }

        public int KANTEN_CD { get; set; }

        public string SINDAN_COMMENT { get; set; }

        public SINDANBUN_KANTEN_DAT()
        {
        }
    }
}
