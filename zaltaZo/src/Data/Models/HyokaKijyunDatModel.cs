/*
 * Reads, deletes and inserts the evaluation-criterion rows of HYOKA_KIJYUN_DAT, each holding the A
 * and B criterion values for one class, term, subject and viewpoint. Finders filter by class, or
 * by class and subject, and return the list FillData builds from the reader. Deletes remove one
 * subject of a class, or the whole class, across all terms and viewpoints. Inserts need
 * SetPrepareOfInsert before ExecuteParametrerOfInsert. Finders and deletes catch and log
 * exceptions, returning an empty list or false.
 */
using System.Collections.Generic;
using System.Data.SqlServerCe;
using System.Text;
using zaltaZo.Common.Utils;

namespace zaltaZo.Data.Models
{
    /// <summary>
    /// 評価基準のデータモデル
    /// </summary>
    public class HyokaKijyunDatModel : TableModel
    {
        /// <summary>
        /// コンストラクタ
        /// </summary>
        public HyokaKijyunDatModel(DbSource ds)
        {
            // Stores the source in the inherited _ds field that every other method uses.
            _ds = ds;
        }

        /// <summary>
        /// クラスコードを条件に評価基準のレコードのリストを取得する
        /// </summary>
        /// <param name="classCd"></param>
        /// <returns></returns>
        public List<HYOKA_KIJYUN_DAT> FindLlst(int classCd)
        {
            // Returned empty when the database is not open or any step throws.
            List<HYOKA_KIJYUN_DAT> r = new List<HYOKA_KIJYUN_DAT>();
            try
            {
                //データベースオープンチェック
                if (!_ds.IsOpen()) return r;

                //検索条件
                var w = new StringBuilder();
                // For classCd 3 the clause is WHERE HYOKA_KIJYUN_DAT.CLASS_CD=3, so every term,
                // subject and viewpoint of the class is returned.
                w.Append(string.Format("WHERE HYOKA_KIJYUN_DAT.CLASS_CD={0}", classCd));

                //項目取得
                var f = _ds.CreateSqlStatementOfFields<HYOKA_KIJYUN_DAT>();

                //SQL組立て
                string sql = string.Format("SELECT {0} FROM HYOKA_KIJYUN_DAT {1}", f, w.ToString());
                //クエリー実行
                var sqlDr = _ds.ExecuteQuery(sql);

                // データリーダの取得
                r = _ds.FillData<HYOKA_KIJYUN_DAT>(sqlDr);
            }
            catch (System.Exception ex)
            {
                // Logged and swallowed; the caller gets the empty list created above.
                LoggerWrap.Warning(ex.Message, ex.StackTrace);
            }
            return r;
        }

        /// <summary>
        /// クラスコードを条件に評価基準のレコードのリストを取得する
        /// </summary>
        /// <param name="classCd"></param>
        /// <returns></returns>
        public List<HYOKA_KIJYUN_DAT> FindListByClassCd(int classCd)
        {
            // Builds the same query as FindLlst(int classCd), so both return the same rows for the
            // same class.
            List<HYOKA_KIJYUN_DAT> r = new List<HYOKA_KIJYUN_DAT>();
            try
            {
                //データベースオープンチェック
                if (!_ds.IsOpen()) return r;

                //検索条件
                var w = new StringBuilder();
                w.Append(string.Format("WHERE HYOKA_KIJYUN_DAT.CLASS_CD={0}", classCd));

                //項目取得
                var f = _ds.CreateSqlStatementOfFields<HYOKA_KIJYUN_DAT>();

                //SQL組立て
                string sql = string.Format("SELECT {0} FROM HYOKA_KIJYUN_DAT {1}", f, w.ToString());
                //クエリー実行
                var sqlDr = _ds.ExecuteQuery(sql);

                // データリーダの取得
                r = _ds.FillData<HYOKA_KIJYUN_DAT>(sqlDr);
            }
            catch (System.Exception ex)
            {
                LoggerWrap.Warning(ex.Message, ex.StackTrace);
            }
            return r;
        }

        /// <summary>
        /// クラスコード,教科コードを条件に評価基準のレコードのリストを取得する
        /// </summary>
        /// <param name="classCd"></param>
        /// <param name="kyokaCd"></param>
        /// <returns></returns>
        public List<HYOKA_KIJYUN_DAT> FindLlst(int classCd, int kyokaCd)
        {
            // Returned empty on a closed database or an exception, as in the other finders.
            List<HYOKA_KIJYUN_DAT> r = new List<HYOKA_KIJYUN_DAT>();
            try
            {
                //データベースオープンチェック
                if (!_ds.IsOpen()) return r;

                //検索条件
                var w = new StringBuilder();
                // For classCd 3 and kyokaCd 5 the clause is WHERE HYOKA_KIJYUN_DAT.CLASS_CD=3 AND
                // HYOKA_KIJYUN_DAT.KYOKA_CD=5, over every term and viewpoint.
                w.Append(string.Format("WHERE HYOKA_KIJYUN_DAT.CLASS_CD={0}", classCd));
                w.Append(string.Format(" AND HYOKA_KIJYUN_DAT.KYOKA_CD={0}", kyokaCd));

                //項目取得
                var f = _ds.CreateSqlStatementOfFields<HYOKA_KIJYUN_DAT>();
                //SQL組立て
                string sql = string.Format("SELECT {0} FROM HYOKA_KIJYUN_DAT {1}", f, w.ToString());
                //クエリー実行
                var sqlDr = _ds.ExecuteQuery(sql);

                // データリーダの取得
                r = _ds.FillData<HYOKA_KIJYUN_DAT>(sqlDr);
            }
            catch (System.Exception ex)
            {
                LoggerWrap.Warning(ex.Message, ex.StackTrace);
            }
            return r;
        }

        /// <summary>
        /// クラス、教科の評価基準レコードを削除する
        /// </summary>
        /// <param name="classCd"></param>
        /// <param name="kyokaCd"></param>
        /// <returns></returns>
        public bool Delete(int classCd, int kyokaCd)
        {
            // False unless Delete<HYOKA_KIJYUN_DAT> succeeds without throwing; no IsOpen check is
            // made first.
            bool r = false;
            try
            {
                var rc = new HYOKA_KIJYUN_DAT();

                // 条件を作成する
                var sb = new System.Text.StringBuilder();
                // No term or viewpoint filter is added, so for classCd 3 and kyokaCd 5 every term
                // and viewpoint row of that subject is removed.
                sb.Append(string.Format("WHERE HYOKA_KIJYUN_DAT.CLASS_CD={0}", classCd));
                sb.Append(string.Format(" AND HYOKA_KIJYUN_DAT.KYOKA_CD={0}", kyokaCd));

                //SQL組立て
                r = _ds.Delete<HYOKA_KIJYUN_DAT>(sb.ToString());
            }
            catch (System.Exception ex)
            {
                LoggerWrap.Warning(ex.Message, ex.StackTrace);
            }
            //戻り値
            return r;
        }

        /// <summary>
        /// クラスの評価基準レコードを削除する
        /// </summary>
        /// <param name="classCd"></param>
        /// <returns></returns>
        public bool Delete(int classCd)
        {
            // Stays false when Delete<HYOKA_KIJYUN_DAT> throws.
            bool r = false;
            try
            {
                var rc = new HYOKA_KIJYUN_DAT();

                // 条件を作成する
                var sb = new System.Text.StringBuilder();
                // With only the class filter, every subject, term and viewpoint row of the class
                // is removed, which includes what Delete(classCd, kyokaCd) would remove.
                sb.Append(string.Format("WHERE HYOKA_KIJYUN_DAT.CLASS_CD={0}", classCd));

                //SQL組立て
                r = _ds.Delete<HYOKA_KIJYUN_DAT>(sb.ToString());
            }
            catch (System.Exception ex)
            {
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
            return _ds.SetPrepareOfInsert<HYOKA_KIJYUN_DAT>();
        }

        /// <summary>
        /// インサートのパラメータクエリーを実行する
        /// </summary>
        /// <param name="data"></param>
        /// <returns></returns>
        public bool ExecuteParametrerOfInsert(HYOKA_KIJYUN_DAT data)
        {
            //SQLの作成
            return _ds.ExecuteParametrerOfInsert(data);
        }
    }
}
