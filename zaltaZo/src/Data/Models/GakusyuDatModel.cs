/*
 * Reads and writes the viewpoint-grade rows of GAKUSYU_DAT, keyed by class, pupil, term, subject
 * and viewpoint codes, with a nullable grade. Finders filter by class, or by class and subject.
 * Deletes work at several widths, from a class and term down to one pupil's single viewpoint, plus
 * the split on term code 99. Besides the plain insert pair there is an update-or-insert pair:
 * SetPrepareOfUpdateOrInsert prepares both statements, then ExecuteParametrerOfUpdateOrInsert
 * tries the update and falls back to the insert for each record. Finders and deletes log
 * exceptions and return an empty list or false, but the prepare and execute methods have no try
 * block.
 */
using System.Collections.Generic;
using System.Text;
using zaltaZo.Common.Utils;
using zaltaZo.Data.Enums;

namespace zaltaZo.Data.Models
{
    /// <summary>
    /// 学習得点のデータモデル
    /// </summary>
    public class GakusyuDatModel : TableModel
    {
        /// <summary>
        /// コンストラクタ
        /// </summary>
        public GakusyuDatModel(DbSource ds)
        {
            // Stores the source in the inherited _ds field used by every method.
            _ds = ds;
        }

        /// <summary>
        /// クラスコードを条件に学習得点レコードのリストを取得する
        /// </summary>
        /// <param name="classCd"></param>
        /// <returns></returns>
        public List<GAKUSYU_DAT> FindLlstByClassCd(int classCd)
        {
            // The empty list is what comes back on a closed database or an exception.
            List<GAKUSYU_DAT> r = new List<GAKUSYU_DAT>();
            try
            {
                //データベースオープンチェック
                if (!_ds.IsOpen()) return r;

                //検索条件
                var w = new StringBuilder();
                // For classCd 3 the clause is WHERE GAKUSYU_DAT.CLASS_CD=3, so every pupil, term,
                // subject and viewpoint of the class is returned.
                w.Append(string.Format("WHERE GAKUSYU_DAT.CLASS_CD={0}", classCd));

                //項目取得
                var f = _ds.CreateSqlStatementOfFields<GAKUSYU_DAT>();

                //SQL組立て
                string sql = string.Format("SELECT {0} FROM GAKUSYU_DAT {1}", f, w.ToString());
                //クエリー実行
                var sqlDr = _ds.ExecuteQuery(sql);

                // データリーダの取得
                r = _ds.FillData<GAKUSYU_DAT>(sqlDr);
            }
            catch (System.Exception ex)
            {
                LoggerWrap.Warning(ex.Message, ex.StackTrace);
            }
            return r;
        }

        /// <summary>
        /// クラスコード,教科コードを条件に学習得点レコードのリストを取得する
        /// </summary>
        /// <param name="classCd">クラスコード</param>
        /// <param name="kyokaCd">教科コード</param>
        /// <returns>学習得点レコードのリスト</returns>
        public List<GAKUSYU_DAT> FindLlst(int classCd, int kyokaCd)
        {
            // Same empty-list result on a closed database or an exception as FindLlstByClassCd.
            List<GAKUSYU_DAT> r = new List<GAKUSYU_DAT>();
            try
            {
                //データベースオープンチェック
                if (!_ds.IsOpen()) return r;

                //検索条件
                var w = new StringBuilder();
                // For classCd 3 and kyokaCd 5 the clause reads WHERE GAKUSYU_DAT.CLASS_CD=3 AND
                // GAKUSYU_DAT.KYOKA_CD=5, covering all terms and viewpoints of that subject.
                w.Append(string.Format("WHERE GAKUSYU_DAT.CLASS_CD={0}", classCd));
                w.Append(string.Format(" AND GAKUSYU_DAT.KYOKA_CD={0}", kyokaCd));

                //項目取得
                var f = _ds.CreateSqlStatementOfFields<GAKUSYU_DAT>();

                //SQL組立て
                string sql = string.Format("SELECT {0} FROM GAKUSYU_DAT {1}", f, w.ToString());
                //クエリー実行
                var sqlDr = _ds.ExecuteQuery(sql);

                // データリーダの取得
                r = _ds.FillData<GAKUSYU_DAT>(sqlDr);
            }
            catch (System.Exception ex)
            {
                LoggerWrap.Warning(ex.Message, ex.StackTrace);
            }
            return r;
        }

        /// <summary>
        /// 学習得点レコードの削除
        /// </summary>
        /// <param name="strCond"></param>
        /// <returns></returns>
        public bool Delete(string strCond)
        {
            // strCond goes to Delete<GAKUSYU_DAT> as is, so it has to be a full condition like the
            // ones built below; a null value throws on ToString, is logged, and gives false.
            bool r = false;
            try
            {
                //SQL組立て
                r = _ds.Delete<GAKUSYU_DAT>(strCond.ToString());
            }
            catch (System.Exception ex)
            {
                LoggerWrap.Warning(ex.Message, ex.StackTrace);
            }
            //戻り値
            return r;
        }

        /// <summary>
        /// クラス、学期のレコードを削除する
        /// </summary>
        /// <param name="classCd">クラスコード</param>
        /// <param name="gakkiCd">学期コード</param>
        /// <returns></returns>
        public bool DeleteByClassCdAndGakkiCd(int classCd, int gakkiCd)
        {
            bool r = false;
            try
            {
                var rc = new GAKUSYU_DAT();

                // 条件を作成する
                var sb = new System.Text.StringBuilder();
                // Removes the rows of every pupil, subject and viewpoint of the class in one term.
                sb.Append(string.Format("WHERE GAKUSYU_DAT.CLASS_CD={0}", classCd));
                sb.Append(string.Format(" AND GAKUSYU_DAT.GAKKI_CD={0}", gakkiCd));

                //SQL組立て
                r = _ds.Delete<GAKUSYU_DAT>(sb.ToString());
            }
            catch (System.Exception ex)
            {
                LoggerWrap.Warning(ex.Message, ex.StackTrace);
            }
            //戻り値
            return r;
        }

        /// <summary>
        /// 学期、教科、観点、児童を指定して学習得点レコードを削除する
        /// </summary>
        /// <param name="classCd">クラスコード</param>
        /// <param name="gakkiCd">学期コード</param>
        /// <param name="kyokaCd">教科コード</param>
        /// <param name="jidoCd">児童コード</param>
        /// <param name="kantenCd">観点コード</param>
        /// <returns>true..成功,false..失敗</returns>
        public bool DeleteByKojin(int classCd, int gakkiCd, int kyokaCd, int jidoCd, int kantenCd)
        {
            bool r = false;
            try
            {
                var rc = new GAKUSYU_DAT();

                // 条件を作成する
                var sb = new System.Text.StringBuilder();
                // All five key columns are fixed, so only rows for one pupil, term, subject and
                // viewpoint are removed; no other pupil or viewpoint is touched.
                sb.Append(string.Format("WHERE GAKUSYU_DAT.CLASS_CD={0}", classCd));
                sb.Append(string.Format(" AND GAKUSYU_DAT.GAKKI_CD={0}", gakkiCd));
                sb.Append(string.Format(" AND GAKUSYU_DAT.KYOKA_CD={0}", kyokaCd));
                sb.Append(string.Format(" AND GAKUSYU_DAT.JIDO_CD={0}", jidoCd));
                sb.Append(string.Format(" AND GAKUSYU_DAT.KANTEN_CD={0}", kantenCd));

                //SQL組立て
                r = _ds.Delete<GAKUSYU_DAT>(sb.ToString());

            }
            catch (System.Exception ex)
            {
                LoggerWrap.Warning(ex.Message, ex.StackTrace);
            }
            //戻り値
            return r;
        }

        /// <summary>
        /// 要録レコード削除
        /// </summary>
        /// <param name="classCd">クラスコード</param>
        /// <param name="jidoCd">児童コード</param>
        /// <param name="isYouroku">要録の場合true</param>
        /// <returns></returns>
        public bool DeleteByClassCdAndJidoCd(int classCd, int jidoCd, bool isYouroku)
        {
            bool r = false;
            try
            {
                var rc = new GAKUSYU_DAT();

                // 条件を作成する
                var sb = new System.Text.StringBuilder();
                sb.Append(string.Format("WHERE GAKUSYU_DAT.CLASS_CD={0}", classCd));
                sb.Append(string.Format(" AND GAKUSYU_DAT.JIDO_CD={0}", jidoCd));
                // false removes term codes below 99, true only term code 99, and a code above 99
                // is never removed. All subjects and viewpoints of that pupil go together.
                if (!isYouroku)
                {
                    sb.Append(" AND GAKUSYU_DAT.GAKKI_CD<99");
                }
                else
                {
                    sb.Append(" AND GAKUSYU_DAT.GAKKI_CD=99");
                }

                //SQL組立て
                r = _ds.Delete<GAKUSYU_DAT>(sb.ToString());
            }
            catch (System.Exception ex)
            {
                LoggerWrap.Warning(ex.Message, ex.StackTrace);
            }
            //戻り値
            return r;
        }

        /// <summary>
        /// クラス、学期、教科を指定して学習得点レコードを削除する
        /// </summary>
        /// <param name="classCd">クラスコード</param>
        /// <param name="kyokaCd">教科コード</param>
        /// <param name="gakkiCd">学期コード、学期計は9</param>
        /// <returns></returns>
        public bool Delete(int classCd, int kyokaCd, int gakkiCd)
        {
            bool r = false;
            try
            {
                var rc = new GAKUSYU_DAT();

                // 条件を作成する
                var sb = new System.Text.StringBuilder();
                // Class and subject are always filtered; whether the term is filtered depends on
                // gakkiCd below.
                sb.Append(string.Format("WHERE GAKUSYU_DAT.CLASS_CD={0}", classCd));
                sb.Append(string.Format(" AND GAKUSYU_DAT.KYOKA_CD={0}", kyokaCd));
                // When gakkiCd equals the NENKAN value the term filter is left out, so for classCd
                // 3 and kyokaCd 5 the rows of every term of that subject are deleted, not only
                // rows carrying that term code.
                if (gakkiCd != (int)GAKKI_TYPE.NENKAN)    // 学期計
                {
                    // Any other gakkiCd narrows the delete to that one term, for example
                    // GAKKI_CD=2.
                    sb.Append(string.Format(" AND GAKUSYU_DAT.GAKKI_CD={0}", gakkiCd));
                }

                //SQL組立て
                r = _ds.Delete<GAKUSYU_DAT>(sb.ToString());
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
        /// インサートのパラメータクエリーを準備する
        /// </summary>
        /// <returns></returns>
        public bool SetPrepareOfInsert()
        {
            //SQLの作成
            return _ds.SetPrepareOfInsert<GAKUSYU_DAT>();
        }

        /// <summary>
        /// インサートのパラメータクエリーを実行する
        /// </summary>
        /// <param name="data"></param>
        /// <returns></returns>
        public bool ExecuteParametrerOfInsert(GAKUSYU_DAT data)
        {
            //SQLの作成
            return _ds.ExecuteParametrerOfInsert(data);
        }
        /// <summary>
        /// アップデートとインサートのパラメータクエリーを準備する
        /// </summary>
        /// <returns></returns>
        public bool SetPrepareOfUpdateOrInsert()
        {

            //SQLの作成
            var sb = new System.Text.StringBuilder();
            // The parameter names match the property names of GAKUSYU_DAT. Rows are matched on
            // class, pupil, term, subject and viewpoint.
            sb.Append("WHERE GAKUSYU_DAT.CLASS_CD=@CLASS_CD");
            // GAKUNEN_CD and HYOKA_HANTEI are the GAKUSYU_DAT properties left out of the match, so
            // records that differ only in them target the same row.
            sb.Append(" AND GAKUSYU_DAT.JIDO_CD=@JIDO_CD");
            sb.Append(" AND GAKUSYU_DAT.GAKKI_CD=@GAKKI_CD");
            sb.Append(" AND GAKUSYU_DAT.KYOKA_CD=@KYOKA_CD");
            sb.Append(" AND GAKUSYU_DAT.KANTEN_CD=@KANTEN_CD");
            // The same condition text is handed to SetPrepareOfUpdate, which binds the @ names
            // when the update is executed.
            string cond = sb.ToString();

            // アップデート文を作る
            if (!_ds.SetPrepareOfUpdate<GAKUSYU_DAT>(cond))
            {
                // When the update cannot be prepared this call does not prepare the insert either,
                // and ExecuteParametrerOfUpdateOrInsert should not be relied on afterwards.
                return false;
            }

            // インサート文を作る
            return _ds.SetPrepareOfInsert<GAKUSYU_DAT>();
        }

        /// <summary>
        /// アップデートパラメータの実行する、アップデートパラメータの実行で失敗したらインサートパラメータを実行する
        /// </summary>
        /// <param name="data"></param>
        /// <returns></returns>
        public bool ExecuteParametrerOfUpdateOrInsert(GAKUSYU_DAT data)
        {
            //SQLの作成
            if (_ds.ExecuteParametrerOfUpdate(data))
            {
                // The update's true result ends the call; the insert is not attempted.
                return true;
            }
            else
            {
                // The insert runs whenever ExecuteParametrerOfUpdate returns false, for whatever
                // reason DbSource reports false, and its own result is returned as is.
                return _ds.ExecuteParametrerOfInsert(data);
            }
        }

    }
}
