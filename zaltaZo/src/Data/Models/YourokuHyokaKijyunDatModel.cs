/*
 * Queries, deletes and inserts YOUROKU_HYOKA_KIJYUN_DAT rows over the DbSource given to the
 * constructor. The lookup builds WHERE text, selects the generated column list and maps the reader
 * into a list. Failures are logged as warnings and yield an empty list or false.
 */
using log4net;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;

namespace zaltaZo.Data.Models
{
    public class YourokuHyokaKijyunDatModel : TableModel
    {
        public YourokuHyokaKijyunDatModel(DbSource ds)
        {
            _ds = ds;
        }

        #region パブリック関数

        /// <summary>
        /// クラスコードから要録評価基準データのリストを出力する
        /// </summary>
        /// <param name="classCd"></param>
        /// <returns></returns>
        public List<YOUROKU_HYOKA_KIJYUN_DAT> FindLlstByClassCd(int classCd)
        {
            // Empty by default, so a closed source or a caught exception returns an empty list,
            // not null.
            var result = new List<YOUROKU_HYOKA_KIJYUN_DAT>();
            try
            {
                if (_ds.IsOpen())
                {
                    var condition = new StringBuilder();
                    // For classCd 7 the clause is WHERE YOUROKU_HYOKA_KIJYUN_DAT.CLASS_CD=7.
                    condition.Append(string.Format("WHERE YOUROKU_HYOKA_KIJYUN_DAT.CLASS_CD={0}", classCd));

                    var columns = _ds.CreateSqlStatementOfFields<YOUROKU_HYOKA_KIJYUN_DAT>();
                    var sql = string.Format("SELECT {0} FROM YOUROKU_HYOKA_KIJYUN_DAT {1}", columns, condition.ToString());
                    var reader = _ds.ExecuteQuery(sql);

                    result = _ds.FillData<YOUROKU_HYOKA_KIJYUN_DAT>(reader);
                }
            }
            catch (Exception ex)
            {
                Common.Utils.LoggerWrap.Warning(ex.Message, ex.StackTrace);
            }
            return result;
        }

        public bool DeleteByClassCd(int classCd, int mode, string screenKey)
        {
            var result = false;
            try
            {
                var model = new YOUROKU_HYOKA_KIJYUN_DAT();

                var condition = new StringBuilder();
                // All three conditions must match. Class 2, mode 1 and screen key K give
                // CLASS_CD=2 AND MODE=1 AND SCREEN_KEY='K', each prefixed by the table name. The
                // trailing spaces keep the parts apart.
                condition.Append(string.Format("WHERE YOUROKU_HYOKA_KIJYUN_DAT.CLASS_CD={0} ", classCd));
                condition.Append(string.Format("AND YOUROKU_HYOKA_KIJYUN_DAT.MODE={0} ", mode));
                // A null screenKey is sent as empty text, and single quotes are doubled before
                // quoting.
                condition.Append(string.Format("AND YOUROKU_HYOKA_KIJYUN_DAT.SCREEN_KEY='{0}'", (screenKey ?? string.Empty).Replace("'", "''")));

                // Unlike the lookup, there is no IsOpen check here; false comes back on any
                // exception.
                result = _ds.Delete<YOUROKU_HYOKA_KIJYUN_DAT>(condition.ToString());
            }
            catch (Exception ex)
            {
                Common.Utils.LoggerWrap.Warning(ex.Message, ex.StackTrace);
            }
            return result;
        }

        public bool SetPrepareOfInsert()
        {
            return _ds.SetPrepareOfInsert<YOUROKU_HYOKA_KIJYUN_DAT>();
        }

        public bool ExecuteParametrerOfInsert(YOUROKU_HYOKA_KIJYUN_DAT data)
        {
            return _ds.ExecuteParametrerOfInsert<YOUROKU_HYOKA_KIJYUN_DAT>(data);
        }
        #endregion

        #region プライベート関数
        #endregion

    }
}
