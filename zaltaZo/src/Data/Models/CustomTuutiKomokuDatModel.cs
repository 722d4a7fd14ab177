/*
 * Reads, deletes and inserts rows of the CUSTOM_TUUTI_KOMOKU_DAT table through the DbSource held
 * in _ds. The find methods filter by class code, optionally with the custom type code, build the
 * SELECT from the generated field list and map the reader with FillData. Every delete hands
 * Delete<T> just a WHERE fragment, built here or given by the caller. Inserting takes two steps:
 * SetPrepareOfInsert once, then ExecuteParametrerOfInsert for each row. Finds and deletes log
 * exceptions and return an empty list or false, while the insert methods let them through.
 */
using System.Collections.Generic;
using System.Data.SqlServerCe;
using System.Text;
using zaltaZo.Common.Utils;
using zaltaZo.Data.Enums;

namespace zaltaZo.Data.Models
{
    public class CustomTuutiKomokuDatModel : TableModel
    {
        /// <summary>
        /// Stores the shared source; the find methods check IsOpen before querying.
        /// </summary>
        public CustomTuutiKomokuDatModel(DbSource ds)
        {
            this._ds = ds;
        }

		/// <summary>
		/// クラスコードからカスタム項目(通知票)を取得
		/// </summary>
		/// <param name="classCd">クラスコード</param>
	    public List<CUSTOM_TUUTI_KOMOKU_DAT> FindLlstByClassCd(int classCd)
		{
            // An empty list is returned when the source is closed or the query fails.
            List<CUSTOM_TUUTI_KOMOKU_DAT> llst = new List<CUSTOM_TUUTI_KOMOKU_DAT>();
			try{
				if (_ds.IsOpen()) {

					// 結合行と検索条件の取得
                    StringBuilder strSql = new StringBuilder();
					// Example: classCd 12 gives "WHERE CUSTOM_TUUTI_KOMOKU_DAT.CLASS_CD=12",
					// returning that class's rows for every child, term and custom type.
					strSql.Append(string.Format("WHERE CUSTOM_TUUTI_KOMOKU_DAT.CLASS_CD={0}", classCd));
                    // フィールドの取得
                    string strFields = this._ds.CreateSqlStatementOfFields<CUSTOM_TUUTI_KOMOKU_DAT>(null);

                    // The space before {1} is needed because the fragment starts with WHERE and no
                    // leading space.
                    string sql = string.Format("SELECT {0} FROM CUSTOM_TUUTI_KOMOKU_DAT {1}", strFields, strSql.ToString());

                    // SQLコマンドの実行
                    SqlCeDataReader sdr = this._ds.ExecuteQuery(sql);

                    // 全データの取得
                    llst = this._ds.FillData<CUSTOM_TUUTI_KOMOKU_DAT>(sdr);
				}

			}catch(System.Exception e){
			    LoggerWrap.Warning(e.Message,e.StackTrace);
			}

			return llst;
		}

		/// <summary>
		/// クラスコードとカスタムタイプコードからカスタム項目(通知票)を取得
		/// </summary>
		/// <param name="classCd">クラスコード</param>
		/// <param name="customTypeCd">カスタムタイプコード</param>
        public List<CUSTOM_TUUTI_KOMOKU_DAT> FindLlst(int classCd,int customTypeCd)
		{
            List<CUSTOM_TUUTI_KOMOKU_DAT> llst = new List<CUSTOM_TUUTI_KOMOKU_DAT>();
			try{
				if (_ds.IsOpen()) {

					// 結合行と検索条件の取得
                    StringBuilder strSql = new StringBuilder();
					// Example: classCd 12 and customTypeCd 1 give "WHERE
					// CUSTOM_TUUTI_KOMOKU_DAT.CLASS_CD=12 AND
					// CUSTOM_TUUTI_KOMOKU_DAT.CUSTOM_TYPE_CD=1".
					strSql.Append(string.Format("WHERE CUSTOM_TUUTI_KOMOKU_DAT.CLASS_CD={0}", classCd));
					strSql.Append(string.Format(" AND CUSTOM_TUUTI_KOMOKU_DAT.CUSTOM_TYPE_CD={0}", customTypeCd));
                    // フィールドの取得
                    string strFields = this._ds.CreateSqlStatementOfFields<CUSTOM_TUUTI_KOMOKU_DAT>(null);

                    string sql = string.Format("SELECT {0} FROM CUSTOM_TUUTI_KOMOKU_DAT {1}", strFields, strSql.ToString());

                    // SQLコマンドの実行
                    SqlCeDataReader sdr = this._ds.ExecuteQuery(sql);

                    // 全データの取得
                    llst = this._ds.FillData<CUSTOM_TUUTI_KOMOKU_DAT>(sdr);
				}

			}catch(System.Exception e){
			    LoggerWrap.Warning(e.Message,e.StackTrace);
			}

			return llst;
		}

        /// <summary>
        /// カスマム項目(通知票)を削除する。
        /// </summary>
        /// <param name="strCond">削除条件</param>
        /// <returns>結果</returns>
        public bool Delete(string strCond)
        {
            // strCond goes straight to Delete as the condition, in the same form the other delete
            // methods build, a fragment starting with WHERE. A null strCond throws inside the try
            // and ends as a logged warning and false.
            bool result = false;
            try
            {
                result =  this._ds.Delete<CUSTOM_TUUTI_KOMOKU_DAT>(strCond.ToString());
            }
            catch (System.Exception e)
            {
                LoggerWrap.Warning(e.Message, e.StackTrace);
            }

            return result;
        }

        /// <summary>
        /// カスマム項目(通知票)を削除する。
        /// </summary>
        /// <param name="classCd">クラスコード</param>
        /// <param name="gakkiCd">学期コード</param>
        /// <returns>結果</returns>
        public bool DeleteByClassCdAndGakkiCd(int classCd, int gakkiCd)
        {
            // Removes every child's rows of that term in the class, across all custom types.
            bool result = false;
            try
            {
                CUSTOM_TUUTI_KOMOKU_DAT dat = new CUSTOM_TUUTI_KOMOKU_DAT();

                StringBuilder strSql = new StringBuilder();
                strSql.Append(string.Format("WHERE CUSTOM_TUUTI_KOMOKU_DAT.CLASS_CD={0}", classCd));
                strSql.Append(string.Format(" AND CUSTOM_TUUTI_KOMOKU_DAT.GAKKI_CD={0}", gakkiCd));

                result =  this._ds.Delete<CUSTOM_TUUTI_KOMOKU_DAT>(strSql.ToString());
            }
            catch (System.Exception e)
            {
                LoggerWrap.Warning(e.Message, e.StackTrace);
            }

            return result;
        }

        /// <summary>
        /// カスマム項目(通知票)を削除する。
        /// </summary>
        /// <param name="classCd">クラスコード</param>
        /// <param name="jidoCd">児童コード</param>
        /// <returns>結果</returns>
        public bool DeleteByClassCdAndJidoCd(int classCd, int jidoCd)
        {
            // Removes one child's rows in the class across every term and custom type.
            bool result = false;
            try
            {
                CUSTOM_TUUTI_KOMOKU_DAT dat = new CUSTOM_TUUTI_KOMOKU_DAT();

                StringBuilder strSql = new StringBuilder();
                strSql.Append(string.Format("WHERE CUSTOM_TUUTI_KOMOKU_DAT.CLASS_CD={0}", classCd));
                strSql.Append(string.Format(" AND CUSTOM_TUUTI_KOMOKU_DAT.JIDO_CD={0}", jidoCd));

                result =  this._ds.Delete<CUSTOM_TUUTI_KOMOKU_DAT>(strSql.ToString());
            }
            catch (System.Exception e)
            {
                LoggerWrap.Warning(e.Message, e.StackTrace);
            }

            return result;
        }

        /// <summary>
        /// カスマム項目(通知票)を削除する。
        /// </summary>
        /// <param name="classCd">クラスコード</param>
        /// <param name="kyokaCd">教科コード</param>
        /// <param name="gakkiCd">学期コード</param>
        /// <returns>結果</returns>
        public bool Delete(int classCd, int kyokaCd, int gakkiCd)
        {
            bool result = false;
            try
            {
                CUSTOM_TUUTI_KOMOKU_DAT dat = new CUSTOM_TUUTI_KOMOKU_DAT();

                StringBuilder strSql = new StringBuilder();
                strSql.Append(string.Format("WHERE CUSTOM_TUUTI_KOMOKU_DAT.CLASS_CD={0}", classCd));
                strSql.Append(string.Format(" AND CUSTOM_TUUTI_KOMOKU_DAT.KYOKA_CD={0}", kyokaCd));

                // When gakkiCd equals GAKKI_TYPE.NENKAN the term condition is left out, so rows of
                // every term for that class and kyokaCd are deleted; any other value limits
                // deletion to that term.
                if (gakkiCd != (int)GAKKI_TYPE.NENKAN)
                {
                    strSql.Append(string.Format(" AND CUSTOM_TUUTI_KOMOKU_DAT.GAKKI_CD={0}", gakkiCd));

                }

                result = this._ds.Delete<CUSTOM_TUUTI_KOMOKU_DAT>(strSql.ToString());
            }
            catch (System.Exception e)
            {
                LoggerWrap.Warning(e.Message, e.StackTrace);
            }

            return result;
        }

        /// <summary>
        /// インサートプリペアド
        /// </summary>
        public bool SetPrepareOfInsert()
        {
            // Prepares the insert on the shared data source; call this before
            // ExecuteParametrerOfInsert.
            return this._ds.SetPrepareOfInsert<CUSTOM_TUUTI_KOMOKU_DAT>();
        }

        /// <summary>
        /// インサートプリペアド
        /// </summary>
        /// <param name="data">配列データ</param>
        /// <returns>結果</returns>
        public bool ExecuteParametrerOfInsert( CUSTOM_TUUTI_KOMOKU_DAT data)
        {
            // Runs the prepared insert with data; there is no try/catch, so exceptions reach the
            // caller.
            return this._ds.ExecuteParametrerOfInsert<CUSTOM_TUUTI_KOMOKU_DAT>(data);
        }

    }
}
