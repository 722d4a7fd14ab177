/*
 * Reads, deletes and inserts KANITAI_HYOKA_DAT rows through the inherited _ds DbSource, filtered
 * by class alone or by class and subject. Each finder checks that the source is open, builds a
 * WHERE clause from the codes and lets the DbSource build the field list and map rows. Caught
 * exceptions are logged and turn into an empty list or false. Inserts need SetPrepareOfInsert
 * before the per-row ExecuteParametrerOfInsert calls.
 */
using System;
using System.Collections.Generic;
using System.Data.SqlServerCe;
using System.Linq;
using System.Text;
using zaltaZo.Common.Utils;
using zaltaZo.Data.Models;

namespace zaltaZo.Data.Models {
    /// <summary>
    /// 感態評価データモデル
    /// </summary>
    public class KanitaiHyokaDatModel : TableModel {
        #region コンストラクタ
        /// <summary>
        /// テーブルインターフェースクラスのコンストラクタ
        /// </summary>
        /// <param name="ds">データソース</param>
        public KanitaiHyokaDatModel(DbSource ds) { 
            this._ds = ds;
        }
        #endregion

        /// <summary>
        /// 指定クラスに属している児童の感態評価データを取得する
        /// </summary>
        /// <param name="classCd">クラスコード</param>
        /// <returns>指定クラスに属する児童のデータのリスト</returns>
        public List<KANITAI_HYOKA_DAT> FindLlstByClassCd(int classCd) {
            // Returns rows of every subject of the class with no IS_USE or IS_DEL filter, so
            // flagged rows come back as well; e.g. classCd 2 gives WHERE
            // KANITAI_HYOKA_DAT.CLASS_CD=2.
            List<KANITAI_HYOKA_DAT> llst = new List<KANITAI_HYOKA_DAT>();
            try {
                // 開いている場合のみ実行
                if (this._ds.IsOpen()) {
                    StringBuilder conf = new StringBuilder();   // 条件句
                    // クラスコードの絞込み
                    conf.Append(string.Format(
                        "WHERE KANITAI_HYOKA_DAT.CLASS_CD={0}", classCd));
                    // フィールド句
                    string fields = this._ds.CreateSqlStatementOfFields<KANITAI_HYOKA_DAT>(null);
                    // SQL文章
                    string sql = string.Format(
                        "SELECT {0} FROM KANITAI_HYOKA_DAT {1}", fields, conf.ToString());
                    // SqlCeの実行
                    SqlCeDataReader dr = this._ds.ExecuteQuery(sql);
                    // 指定クラスに属する児童のデータリストを取得
                    llst = this._ds.FillData<KANITAI_HYOKA_DAT>(dr);
                }
            }
            catch (Exception ex) {
                LoggerWrap.Warning(ex.Message, ex.StackTrace);
            }
            return llst;
        }

        /// <summary>
        /// 指定クラスに属している児童の感態評価データを取得する
        /// </summary>
        /// <param name="classCd">クラスコード</param>
        /// <param name="kyokaCd">教科コード</param>
        /// <returns>指定した教科に属する児童のデータのリスト</returns>
        public List<KANITAI_HYOKA_DAT> FindLlst(int classCd, int kyokaCd) {
            // Narrows to one subject; e.g. classCd 2, kyokaCd 5 gives WHERE
            // KANITAI_HYOKA_DAT.CLASS_CD=2 AND KANITAI_HYOKA_DAT.KYOKA_CD=5. There is no ORDER BY,
            // so rows arrive in database order; sort on ORDERNO where display order matters.
            List<KANITAI_HYOKA_DAT> llst = new List<KANITAI_HYOKA_DAT>();
            try {
                // 開いている場合のみ実行
                if (this._ds.IsOpen()) {
                    StringBuilder conf = new StringBuilder();   // 条件句
                    // クラスコードの絞込み
                    conf.Append(string.Format(
                        "WHERE KANITAI_HYOKA_DAT.CLASS_CD={0}", classCd));
                    conf.Append(string.Format(
                        " AND KANITAI_HYOKA_DAT.KYOKA_CD={0}", kyokaCd));
                    // フィールド句
                    string fields = this._ds.CreateSqlStatementOfFields<KANITAI_HYOKA_DAT>(null);
                    // SQL文章
                    string sql = string.Format(
                        "SELECT {0} FROM KANITAI_HYOKA_DAT {1}", fields, conf.ToString());
                    // SqlCeの実行
                    SqlCeDataReader dr = this._ds.ExecuteQuery(sql);
                    // 指定クラスに属する児童のデータリストを取得
                    llst = this._ds.FillData<KANITAI_HYOKA_DAT>(dr);
                }
            }
            catch (Exception ex) {
                LoggerWrap.Warning(ex.Message, ex.StackTrace);
            }
            return llst;
        }

        /// <summary>
        /// 指定クラスの感態評価データを削除する
        /// </summary>
        /// <param name="classCd">管理クラスコード</param>
        /// <param name="kyokaCd">教科コード</param>
        /// <returns>成功ならtrue、失敗ならfalse</returns>
        public bool Delete(int classCd, int kyokaCd) {
            // No IsOpen check here; anything the DbSource throws is logged and the method returns
            // false.
            bool ret = false;
            try {
                KANITAI_HYOKA_DAT kanitai = new KANITAI_HYOKA_DAT();

                // 条件句
                StringBuilder strCond = new StringBuilder();
                // Removes every row for that class and subject whatever its IS_USE or IS_DEL
                // value, while other subjects of the class stay.
                strCond.Append(string.Format(
                    "WHERE KANITAI_HYOKA_DAT.CLASS_CD={0}", classCd));
                strCond.Append(string.Format(
                    " AND KANITAI_HYOKA_DAT.KYOKA_CD={0}", kyokaCd));

                //削除を行う
                ret = _ds.Delete<KANITAI_HYOKA_DAT>(strCond.ToString());
            }
            catch (Exception ex) {
                LoggerWrap.Warning(ex.Message, ex.StackTrace);
            }
            return ret;
        }

        /// <summary>
        /// INSERT文を用意なのだ
        /// </summary>
        /// <returns>成功ならtrue、失敗ならfalseなのだ</returns>
        public bool SetPrepareOfInsert() {
            // Prepares the KANITAI_HYOKA_DAT insert that ExecuteParametrerOfInsert then runs once
            // per row.
            return this._ds.SetPrepareOfInsert<KANITAI_HYOKA_DAT>();
        }

        /// <summary>
        /// INSERT文のパラメータを設定して、実行なのだ
        /// </summary>
        /// <param name="data">感態評価データ</param>
        /// <returns>成功ならtrue、失敗ならfalse</returns>
        public bool ExecuteParametrerOfInsert(KANITAI_HYOKA_DAT data) {
            return this._ds.ExecuteParametrerOfInsert<KANITAI_HYOKA_DAT>(data);
        }
    }
}
