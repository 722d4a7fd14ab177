/*
 * Loads, clears and inserts the term-setting rows of GAKKI_SETTING_DAT, each a term code with its
 * start and end dates. FindLlstByAll selects every row with no WHERE clause, and Delete passes
 * Delete<GAKKI_SETTING_DAT> a condition with nothing appended. Inserts run SetPrepareOfInsert
 * before ExecuteParametrerOfInsert for each row.
 */
using System.Collections.Generic;
using zaltaZo.Common.Utils;

namespace zaltaZo.Data.Models
{
    /// <summary>
    /// 学期管理のデータモデル
    /// </summary>
    public class GakkiSettingDatModel : TableModel
    {
        /// <summary>
        /// コンストラクタ
        /// </summary>
        public GakkiSettingDatModel(DbSource ds)
        {
            // Stores the source in the inherited _ds field used by every method.
            _ds = ds;
        }


        /// <summary>
        /// 学期管理レコードのリストを取得する
        /// </summary>
        /// <returns></returns>
        public List<GAKKI_SETTING_DAT> FindLlstByAll()
        {
            // Stays empty if the database is not open or the query throws.
            List<GAKKI_SETTING_DAT> r = new List<GAKKI_SETTING_DAT>();
            try
            {
                //データベースオープンチェック
                if (!_ds.IsOpen()) return r;

                //項目取得
                var f = _ds.CreateSqlStatementOfFields<GAKKI_SETTING_DAT>();

                //SQL組立て
                string sql = string.Format("SELECT {0} FROM GAKKI_SETTING_DAT", f);
                //クエリー実行
                var sqlDr = _ds.ExecuteQuery(sql);

                // データリーダの取得
                r = _ds.FillData<GAKKI_SETTING_DAT>(sqlDr);
            }
            catch (System.Exception ex)
            {
                // Logged and swallowed, so the caller cannot tell a failure from a table with no
                // rows.
                LoggerWrap.Warning(ex.Message, ex.StackTrace);
            }
            return r;
        }

        /// <summary>
        /// 学期管理レコードの削除
        /// </summary>
        /// <returns></returns>
        public bool Delete()
        {
            // False unless Delete<GAKKI_SETTING_DAT> returns true without throwing.
            bool r = false;
            try
            {
                // No class, term or other condition is appended below; the method takes no
                // parameters, so it cannot narrow what Delete<GAKKI_SETTING_DAT> is asked to
                // remove.
                var rc = new GAKKI_SETTING_DAT();

                // 条件を作成する
                var sb = new System.Text.StringBuilder();

                //SQL組立て
                r = _ds.Delete<GAKKI_SETTING_DAT>(sb.ToString());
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
            return _ds.SetPrepareOfInsert<GAKKI_SETTING_DAT>();
        }

        /// <summary>
        /// インサートのパラメータクエリーを実行する
        /// </summary>
        /// <param name="data"></param>
        /// <returns></returns>
        public bool ExecuteParametrerOfInsert(GAKKI_SETTING_DAT data)
        {
            //SQLの作成
            return _ds.ExecuteParametrerOfInsert(data);
        }
    }
}
