/*
 * Reads, deletes and inserts foreign-language-activity rows of GAIKOKUGO_KATUDO_DAT, one per
 * class, pupil, term and activity type, through the DbSource given to the constructor.
 * FindLlstByClassCd selects with a class filter and maps the reader with FillData. Deletes come in
 * three widths: a caller-built condition, one class and term, or one pupil split by the term code
 * 99. Inserts need SetPrepareOfInsert before ExecuteParametrerOfInsert. Finders and deletes log
 * exceptions and return an empty list or false.
 */
using System.Collections.Generic;
using System.Text;
using zaltaZo.Common.Utils;

namespace zaltaZo.Data.Models
{
    /// <summary>
    /// 外国語活動のデータモデル
    /// </summary>
    public class GaikokugoKatudoDatModel : TableModel
    {
        /// <summary>
        /// コンストラクタ
        /// </summary>
        public GaikokugoKatudoDatModel(DbSource ds)
        {
            // Stores the source in the inherited _ds field that every other method uses.
            _ds = ds;
        }


        /// <summary>
        /// クラスコードを条件に外国語活動レコードのリストを取得する
        /// </summary>
        /// <param name="classCd"></param>
        /// <returns></returns>
        public List<GAIKOKUGO_KATUDO_DAT> FindLlstByClassCd(int classCd)
        {
            // Returned unchanged, and empty, when the database is not open or a step throws.
            List<GAIKOKUGO_KATUDO_DAT> r = new List<GAIKOKUGO_KATUDO_DAT>();
            try
            {
                //データベースオープンチェック
                if (!_ds.IsOpen()) return r;

                //検索条件
                var w = new StringBuilder();
                // For classCd 3 the clause is WHERE GAIKOKUGO_KATUDO_DAT.CLASS_CD=3; no filter on
                // term or activity type is added, so all of them come back.
                w.Append(string.Format("WHERE GAIKOKUGO_KATUDO_DAT.CLASS_CD={0}", classCd));

                //項目取得
                var f = _ds.CreateSqlStatementOfFields<GAIKOKUGO_KATUDO_DAT>();

                //SQL組立て
                string sql = string.Format("SELECT {0} FROM GAIKOKUGO_KATUDO_DAT {1}", f, w.ToString());
                //クエリー実行
                var sqlDr = _ds.ExecuteQuery(sql);

                // データリーダの取得
                r = _ds.FillData<GAIKOKUGO_KATUDO_DAT>(sqlDr);
            }
            catch (System.Exception ex)
            {
                // The exception is logged and swallowed; r has not been replaced, so the empty
                // list is returned.
                LoggerWrap.Warning(ex.Message, ex.StackTrace);
            }
            return r;
        }

        /// <summary>
        /// 外国語活動レコードの削除
        /// </summary>
        /// <param name="strCond"></param>
        /// <returns></returns>
        public bool Delete(string strCond)
        {
            // strCond is passed to Delete<GAIKOKUGO_KATUDO_DAT> unchanged, so it must be complete
            // in the same form the other deletes build, starting with WHERE. A null strCond throws
            // on ToString, is logged, and gives false.
            bool r = false;
            try
            {
                //SQL組立て
                r = _ds.Delete<GAIKOKUGO_KATUDO_DAT>(strCond.ToString());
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
                var rc = new GAIKOKUGO_KATUDO_DAT();

                // 条件を作成する
                var sb = new System.Text.StringBuilder();
                // Deletes every pupil and activity type of the class for the given term; for
                // classCd 3 and gakkiCd 2 the condition is WHERE GAIKOKUGO_KATUDO_DAT.CLASS_CD=3
                // AND GAIKOKUGO_KATUDO_DAT.GAKKI_CD=2.
                sb.Append(string.Format("WHERE GAIKOKUGO_KATUDO_DAT.CLASS_CD={0}", classCd));
                sb.Append(string.Format(" AND GAIKOKUGO_KATUDO_DAT.GAKKI_CD={0}", gakkiCd));

                //SQL組立て
                r = _ds.Delete<GAIKOKUGO_KATUDO_DAT>(sb.ToString());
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
                var rc = new GAIKOKUGO_KATUDO_DAT();

                // 条件を作成する
                var sb = new System.Text.StringBuilder();
                sb.Append(string.Format("WHERE GAIKOKUGO_KATUDO_DAT.CLASS_CD={0}", classCd));
                sb.Append(string.Format(" AND GAIKOKUGO_KATUDO_DAT.JIDO_CD={0}", jidoCd));
                // Same split as in the remarks model: false removes term codes below 99, true only
                // term code 99, and a code above 99 is never removed. No filter on
                // GAIKOKUGO_KATUDO_TYPE_CD is added, so rows of every activity type go together.
                if (!isYouroku)
                {
                    sb.Append(" AND GAIKOKUGO_KATUDO_DAT.GAKKI_CD<99");
                }
                else
                {
                    sb.Append(" AND GAIKOKUGO_KATUDO_DAT.GAKKI_CD=99");
                }

                //SQL組立て
                r = _ds.Delete<GAIKOKUGO_KATUDO_DAT>(sb.ToString());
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
            return _ds.SetPrepareOfInsert<GAIKOKUGO_KATUDO_DAT>();
        }

        /// <summary>
        /// インサートのパラメータクエリーを実行する
        /// </summary>
        /// <param name="data"></param>
        /// <returns></returns>
        public bool ExecuteParametrerOfInsert(GAIKOKUGO_KATUDO_DAT data)
        {
            //SQLの作成
            return _ds.ExecuteParametrerOfInsert(data);
        }
}
}
