/*
 * Reads, deletes and inserts the grading-criterion rows of HYOTEI_KIJYUN_DAT, filtered by class,
 * subject and the IS_YOUROKU flag. Finders build a WHERE clause from the codes, take the column
 * list from CreateSqlStatementOfFields and map the reader with FillData. Deletes cover a class
 * with one IS_YOUROKU value, a class and subject, or a condition built by the caller. Inserts need
 * SetPrepareOfInsert before ExecuteParametrerOfInsert. Finders and deletes log exceptions and
 * return an empty list or false instead of throwing.
 */
using System.Collections.Generic;
using System.Text;
using zaltaZo.Common.Utils;
using zaltaZo.Data.Enums;

namespace zaltaZo.Data.Models
{
    /// <summary>
    /// 評定基準のデータモデル
    /// </summary>
    public class HyoteiKijyunDatModel : TableModel
    {
        /// <summary>
        /// コンストラクタ
        /// </summary>
        public HyoteiKijyunDatModel(DbSource ds)
        {
            // Stores the source in the inherited _ds field used by every method.
            _ds = ds;
        }

        /// <summary>
        /// クラスコードを条件に評定基準のレコードのリストを取得する
        /// </summary>
        /// <param name="classCd"></param>
        /// <returns></returns>
        public List<HYOTEI_KIJYUN_DAT> FindLlstByClassCd(int classCd)
        {
            // Returned empty when the database is not open or a step throws.
            List<HYOTEI_KIJYUN_DAT> r = new List<HYOTEI_KIJYUN_DAT>();
            try
            {
                //データベースオープンチェック
                if (!_ds.IsOpen()) return r;

                //検索条件
                var w = new StringBuilder();
                // For classCd 3 the clause is WHERE HYOTEI_KIJYUN_DAT.CLASS_CD=3, returning rows
                // of both IS_YOUROKU values and every subject.
                w.Append(string.Format("WHERE HYOTEI_KIJYUN_DAT.CLASS_CD={0}", classCd));

                //項目取得
                var f = _ds.CreateSqlStatementOfFields<HYOTEI_KIJYUN_DAT>();

                //SQL組立て
                string sql = string.Format("SELECT {0} FROM HYOTEI_KIJYUN_DAT {1}", f, w.ToString());
                //クエリー実行
                var sqlDr = _ds.ExecuteQuery(sql);

                // データリーダの取得
                r = _ds.FillData<HYOTEI_KIJYUN_DAT>(sqlDr);
            }
            catch (System.Exception ex)
            {
                // Logged and swallowed; the empty list above is returned.
                LoggerWrap.Warning(ex.Message, ex.StackTrace);
            }
            return r;
        }

        /// <summary>
        /// クラスコード,要録区分を条件に評定基準のレコードのリストを取得する
        /// </summary>
        /// <param name="classCd"></param>
        /// <param name="isYouroku"></param>
        /// <returns></returns>
        public List<HYOTEI_KIJYUN_DAT> FindLlst(int classCd, byte isYouroku)
        {
            // This overload differs from FindLlst(int, int) only in the type of its second
            // parameter. A call with an int argument, such as FindLlst(3, 1), binds to the kyokaCd
            // version, so the flag has to be passed as a byte variable or cast to byte.
            List<HYOTEI_KIJYUN_DAT> r = new List<HYOTEI_KIJYUN_DAT>();
            try
            {
                //データベースオープンチェック
                if (!_ds.IsOpen()) return r;

                //検索条件
                var w = new StringBuilder();
                w.Append(string.Format("WHERE HYOTEI_KIJYUN_DAT.CLASS_CD={0}", classCd));
                // The byte is formatted as its decimal number, so 1 gives IS_YOUROKU=1 and 0 gives
                // IS_YOUROKU=0.
                w.Append(string.Format(" AND HYOTEI_KIJYUN_DAT.IS_YOUROKU={0}", isYouroku));

                //項目取得
                var f = _ds.CreateSqlStatementOfFields<HYOTEI_KIJYUN_DAT>();

                //SQL組立て
                string sql = string.Format("SELECT {0} FROM HYOTEI_KIJYUN_DAT {1}", f, w.ToString());
                //クエリー実行
                var sqlDr = _ds.ExecuteQuery(sql);

                // データリーダの取得
                r = _ds.FillData<HYOTEI_KIJYUN_DAT>(sqlDr);
            }
            catch (System.Exception ex)
            {
                // Logged and swallowed; r stays the empty list.
                LoggerWrap.Warning(ex.Message, ex.StackTrace);
            }
            return r;
        }

        /// <summary>
        /// クラスコード,教科コードを条件に評定基準のレコードのリストを取得する
        /// </summary>
        /// <param name="classCd"></param>
        /// <param name="kyokaCd"></param>
        /// <returns></returns>
        public List<HYOTEI_KIJYUN_DAT> FindLlst(int classCd, int kyokaCd)
        {
            // Returned empty on a closed database or an exception.
            List<HYOTEI_KIJYUN_DAT> r = new List<HYOTEI_KIJYUN_DAT>();
            try
            {
                //データベースオープンチェック
                if (!_ds.IsOpen()) return r;

                //検索条件
                var w = new StringBuilder();
                // For classCd 3 and kyokaCd 5 the clause is WHERE HYOTEI_KIJYUN_DAT.CLASS_CD=3 AND
                // HYOTEI_KIJYUN_DAT.KYOKA_CD=5, covering both IS_YOUROKU values.
                w.Append(string.Format("WHERE HYOTEI_KIJYUN_DAT.CLASS_CD={0}", classCd));
                w.Append(string.Format(" AND HYOTEI_KIJYUN_DAT.KYOKA_CD={0}", kyokaCd));

                //項目取得
                var f = _ds.CreateSqlStatementOfFields<HYOTEI_KIJYUN_DAT>();
                //SQL組立て
                string sql = string.Format("SELECT {0} FROM HYOTEI_KIJYUN_DAT {1}", f, w.ToString());
                //クエリー実行
                var sqlDr = _ds.ExecuteQuery(sql);

                // データリーダの取得
                r = _ds.FillData<HYOTEI_KIJYUN_DAT>(sqlDr);
            }
            catch (System.Exception ex)
            {
                // Logged and swallowed, as in the other finders.
                LoggerWrap.Warning(ex.Message, ex.StackTrace);
            }
            return r;
        }

        /// <summary>
        /// クラス、要録区分の評定基準レコードを削除する
        /// </summary>
        /// <param name="classCd"></param>
        /// <param name="isYouroku"></param>
        /// <returns></returns>
        public bool DeleteByClassCdAndIsYouroku(int classCd, byte isYouroku)
        {
            // False unless Delete<HYOTEI_KIJYUN_DAT> succeeds without throwing; no IsOpen check is
            // made first.
            bool r = false;
            try
            {
                var rc = new HYOTEI_KIJYUN_DAT();

                // 条件を作成する
                var sb = new System.Text.StringBuilder();
                sb.Append(string.Format("WHERE HYOTEI_KIJYUN_DAT.CLASS_CD={0}", classCd));
                // isYouroku.ToString() gives the same decimal text as the formatting in
                // FindLlst(int, byte), so the delete removes the rows that finder returns, for
                // example IS_YOUROKU=1 for a flag of 1.
                sb.Append(string.Format(" AND HYOTEI_KIJYUN_DAT.IS_YOUROKU={0}", isYouroku.ToString()));

                //SQL組立て
                r = _ds.Delete<HYOTEI_KIJYUN_DAT>(sb.ToString());
            }
            catch (System.Exception ex)
            {
                // Logged and swallowed; r stays false.
                LoggerWrap.Warning(ex.Message, ex.StackTrace);
            }
            //戻り値
            return r;
        }

        /// <summary>
        /// 条件を指定して評定基準レコードを削除する
        /// </summary>
        /// <param name="strCond"></param>
        /// <returns></returns>
        public bool Delete(string strCond)
        {
            // strCond is passed to Delete<HYOTEI_KIJYUN_DAT> unchanged, so it must be a complete
            // condition in the form the other deletes build; a null value throws on ToString, is
            // logged, and gives false.
            bool r = false;
            try
            {
                //SQL組立て
                r = _ds.Delete<HYOTEI_KIJYUN_DAT>(strCond.ToString());
            }
            catch (System.Exception ex)
            {
                // The exception is not rethrown, so false is the caller's only sign of failure.
                LoggerWrap.Warning(ex.Message, ex.StackTrace);
            }
            //戻り値
            return r;
        }

        /// <summary>
        /// クラス、学期、教科を指定して評定基準レコードを削除する
        /// </summary>
        /// <param name="classCd">クラスコード</param>
        /// <param name="kyokaCd">教科コード</param>
        /// <param name="gakkiCd">学期コード（評定基準は学期ごとに持たないため条件にしない）</param>
        /// <returns></returns>
        public bool Delete(int classCd, int kyokaCd, int gakkiCd)
        {
            // Stays false if building the condition or Delete<HYOTEI_KIJYUN_DAT> throws.
            bool r = false;
            try
            {
                var rc = new HYOTEI_KIJYUN_DAT();

                // 条件を作成する
                var sb = new System.Text.StringBuilder();
                // For classCd 3 and kyokaCd 5 the condition is WHERE HYOTEI_KIJYUN_DAT.CLASS_CD=3
                // AND HYOTEI_KIJYUN_DAT.KYOKA_CD=5, and with no IS_YOUROKU filter it removes rows
                // of both flag values.
                sb.Append(string.Format("WHERE HYOTEI_KIJYUN_DAT.CLASS_CD={0}", classCd));
                sb.Append(string.Format(" AND HYOTEI_KIJYUN_DAT.KYOKA_CD={0}", kyokaCd));
                // Criteria are kept per class and subject, not per term, so whatever gakkiCd is
                // given, the criteria of this class and subject are deleted.

                //SQL組立て
                r = _ds.Delete<HYOTEI_KIJYUN_DAT>(sb.ToString());
            }
            catch (System.Exception ex)
            {
                // Logged and swallowed; the caller sees only false.
                LoggerWrap.Warning(ex.Message, ex.StackTrace);
            }
            //戻り値
            return r;
        }


        /// <summary>
        /// インサートのパラメータクエリーを準備する
        /// </summary>
        /// <returns></returns>
        public bool SetPrepareOfInsert()
        {
            //SQLの作成
            return _ds.SetPrepareOfInsert<HYOTEI_KIJYUN_DAT>();
        }

        /// <summary>
        /// インサートのパラメータクエリーを実行する
        /// </summary>
        /// <param name="data"></param>
        /// <returns></returns>
        public bool ExecuteParametrerOfInsert(HYOTEI_KIJYUN_DAT data)
        {
            //SQLの作成
            return _ds.ExecuteParametrerOfInsert(data);
        }
    }
}
