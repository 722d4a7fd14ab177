/*
 * Reads, deletes and inserts special-remarks rows of the DOUTOKU_DAT table through the DbSource
 * given to the constructor, and can also check for and create that table. Each finder builds a
 * WHERE clause from integer codes, takes the column list from CreateSqlStatementOfFields, runs the
 * query and hands the reader to FillData, which returns the rows as DOUTOKU_DAT objects. Inserts
 * take two steps: SetPrepareOfInsert prepares the parameter query, then ExecuteParametrerOfInsert
 * runs it for each record. The finders and deletes catch exceptions, log them as warnings and
 * return an empty list or false, so a caller cannot tell a failure from a result with no rows.
 */
using System.Collections.Generic;
using System.Text;
using zaltaZo.Common.Utils;

namespace zaltaZo.Data.Models
{
    /// <summary>
    /// 特記事項のデータモデル
    /// </summary>
    public class DoutokuDatModel : TableModel
    {
        /// <summary>
        /// コンストラクタ
        /// </summary>
        public DoutokuDatModel(DbSource ds)
        {
            // Stores the source in the _ds field inherited from TableModel; every other method
            // here reads or writes through it.
            _ds = ds;
        }


        /// <summary>
        /// クラスコードを条件に特記事項レコードのリストを取得する
        /// </summary>
        /// <param name="classCd"></param>
        /// <returns></returns>
        public List<DOUTOKU_DAT> FindLlstByClassCd(int classCd)
        {
            // The list is created before the try, so the caller gets an empty, non-null list both
            // when the database is not open and when any step below throws.
            List<DOUTOKU_DAT> r = new List<DOUTOKU_DAT>();
            try
            {
                //データベースオープンチェック
                if (!_ds.IsOpen()) return r;

                //検索条件
                var w = new StringBuilder();
                // classCd is an int and is formatted straight into the SQL text; for classCd 3 the
                // clause is WHERE DOUTOKU_DAT.CLASS_CD=3.
                w.Append(string.Format("WHERE DOUTOKU_DAT.CLASS_CD={0}", classCd));

                //項目取得
                var f = _ds.CreateSqlStatementOfFields<DOUTOKU_DAT>();

                //SQL組立て
                string sql = string.Format("SELECT {0} FROM DOUTOKU_DAT {1}", f, w.ToString());
                //クエリー実行
                var sqlDr = _ds.ExecuteQuery(sql);

                // データリーダの取得
                r = _ds.FillData<DOUTOKU_DAT>(sqlDr);
            }
            catch (System.Exception ex)
            {
                // Only the message and stack trace are logged and nothing is rethrown; r is
                // assigned only by a successful FillData, so after a failure it is still the empty
                // list.
                LoggerWrap.Warning(ex.Message, ex.StackTrace);
            }
            return r;
        }

        /// <summary>
        /// クラスコードおよび学期コードを条件にレコードのリストを取得する
        /// </summary>
        /// <param name="classCd"></param>
        /// <param name="gakkiCd"></param>
        /// <returns></returns>
        public List<DOUTOKU_DAT> FindLlstByClassCdAndGakkiCd(int classCd, int gakkiCd)
        {
            // As in FindLlstByClassCd, the empty list is what the caller gets on a closed database
            // or an exception.
            List<DOUTOKU_DAT> r = new List<DOUTOKU_DAT>();
            try
            {
                //データベースオープンチェック
                if (!_ds.IsOpen()) return r;

                //検索条件
                var w = new StringBuilder();
                // Both codes must match; for classCd 3 and gakkiCd 2 the clause reads WHERE
                // DOUTOKU_DAT.CLASS_CD=3 AND DOUTOKU_DAT.GAKKI_CD=2.
                w.Append(string.Format("WHERE DOUTOKU_DAT.CLASS_CD={0}", classCd));
                w.Append(string.Format(" AND DOUTOKU_DAT.GAKKI_CD={0}", gakkiCd));

                //項目取得
                var f = _ds.CreateSqlStatementOfFields<DOUTOKU_DAT>();
                //SQL組立て
                string sql = string.Format("SELECT {0} FROM DOUTOKU_DAT {1}", f, w.ToString());
                //クエリー実行
                var sqlDr = _ds.ExecuteQuery(sql);

                // データリーダの取得
                r = _ds.FillData<DOUTOKU_DAT>(sqlDr);
            }
            catch (System.Exception ex)
            {
                LoggerWrap.Warning(ex.Message, ex.StackTrace);
            }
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
            // Stays false if building the condition or Delete<DOUTOKU_DAT> throws; otherwise it
            // carries whatever Delete reports. Unlike the finders, no IsOpen check is made first.
            bool r = false;
            try
            {
                var rc = new DOUTOKU_DAT();

                // 条件を作成する
                var sb = new System.Text.StringBuilder();
                sb.Append(string.Format("WHERE DOUTOKU_DAT.CLASS_CD={0}", classCd));
                sb.Append(string.Format(" AND DOUTOKU_DAT.JIDO_CD={0}", jidoCd));
                // The term filter splits one pupil's rows in two: isYouroku true deletes only the
                // row with term code 99, false deletes term codes below 99, such as 1, 2 and 3. A
                // row with a term code above 99 is deleted by neither call.
                sb.Append((isYouroku) ? " AND DOUTOKU_DAT.GAKKI_CD=99" : " AND DOUTOKU_DAT.GAKKI_CD<99");

                //SQL組立て
                r = _ds.Delete<DOUTOKU_DAT>(sb.ToString());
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
                var rc = new DOUTOKU_DAT();

                // 条件を作成する
                var sb = new System.Text.StringBuilder();
                // Removes the remarks of every pupil of the class for one term; with gakkiCd 99 it
                // reaches, for all pupils, the rows that DeleteByClassCdAndJidoCd removes with
                // isYouroku true.
                sb.Append(string.Format("WHERE DOUTOKU_DAT.CLASS_CD={0}", classCd));
                sb.Append(string.Format(" AND DOUTOKU_DAT.GAKKI_CD={0}", gakkiCd));

                //SQL組立て
                r = _ds.Delete<DOUTOKU_DAT>(sb.ToString());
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
            return _ds.SetPrepareOfInsert<DOUTOKU_DAT>();
        }

        /// <summary>
        /// インサートのパラメータクエリーを実行する
        /// </summary>
        /// <param name="data"></param>
        /// <returns></returns>
        public bool ExecuteParametrerOfInsert(DOUTOKU_DAT data)
        {
            //SQLの作成
            return _ds.ExecuteParametrerOfInsert(data);
        }

        /// <summary>
        /// テーブルの存在を確認する
        /// </summary>
        /// <param name="tableName"></param>
        /// <param name="tableType"></param>
        /// <returns></returns>
        public bool IsConfirmTable(string tableName, string tableType)
        {
            //SQLの作成
            string sql = string.Format("SELECT COUNT(*) FROM INFORMATION_SCHEMA.TABLES WHERE ( TABLE_NAME = '{0}' ) AND ( TABLE_TYPE = '{1}' )", EscapeLiteral(tableName), EscapeLiteral(tableType));

            // Both names are escaped into their quoted literals first. This method has no try
            // block of its own, so an exception from the query reaches the caller.
            object dr = _ds.ExecuteScalarQuery(sql);
            // A null scalar is treated the same as the table not existing.
            if (dr != null)
            {
                // The cast unboxes, so it succeeds only when the provider returns the count as a
                // boxed int; any count other than zero means a table of that name and type exists.
                if ((int)dr == 0)
                {
                    return false;
                }
                else
                {
                    return true;
                }
            }
            else
            {
                return false;
            }
        }

        /// <summary>
        /// SQL文字列リテラル用に単一引用符をエスケープする
        /// </summary>
        /// <param name="value"></param>
        /// <returns></returns>
        private static string EscapeLiteral(string value)
        {
            // Doubling each single quote keeps the value inside its literal, so a'b becomes a''b;
            // a null value is treated as an empty string.
            return (value ?? string.Empty).Replace("'", "''");
        }

        /// <summary>
        /// テーブルを作成する
        /// </summary>
        /// <returns></returns>
        public bool CreateTable()
        {
            bool r = false;

            //SQLの作成
            string sql = "CREATE TABLE DOUTOKU_DAT (CLASS_CD int NOT NULL, JIDO_CD int NOT NULL, GAKUNEN_CD int NOT NULL, GAKKI_CD int NOT NULL, NAIYO nvarchar(1024) NULL)";
            // The column types follow the DOUTOKU_DAT properties one to one, and NAIYO is the only
            // nullable column, up to 1024 characters. The statement goes through ExecuteQuery and
            // no exception is caught here.
            var dr = _ds.ExecuteQuery(sql);
            // Success is judged only by ExecuteQuery returning a non-null result.
            r = (dr != null) ? true : false;

            return r;
        }

    }
}
