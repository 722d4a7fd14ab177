/*
 * Loads and deletes per-day attendance rows of JIDO_SHUSEKI_DAT for one class through the
 * inherited _ds DbSource, and adds rows through a prepare step followed by one execute call per
 * row. Queries give an empty list and the delete gives false when an exception is caught and
 * logged.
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
    /// 児童出席データモデル
    /// </summary>
    public class JidoShusekiDatModel : TableModel {
        #region コンストラクタ
        /// <summary>
        /// テーブルインターフェースクラスのコンストラクタ
        /// </summary>
        /// <param name="ds">データソース</param>
        public JidoShusekiDatModel(DbSource ds) { 
            this._ds = ds;
        }
        #endregion

        /// <summary>
        /// 指定クラスに属している児童の出席データを取得する
        /// </summary>
        /// <param name="classCd">クラスコード</param>
        /// <returns>指定クラスに属する児童のデータのリスト</returns>
        public List<JIDO_SHUSEKI_DAT> FindLlstByClassCd(int classCd) {
            // Returns every child's attendance across all months and days of the class; e.g.
            // classCd 2 gives WHERE JIDO_SHUSEKI_DAT.CLASS_CD=2.
            List<JIDO_SHUSEKI_DAT> llst = new List<JIDO_SHUSEKI_DAT>();
            try {
                // 開いている場合のみ実行
                if (this._ds.IsOpen()) {
                    StringBuilder conf = new StringBuilder();   // 条件句
                    // クラスコードの絞込み
                    conf.Append(string.Format(
                        "WHERE JIDO_SHUSEKI_DAT.CLASS_CD={0}", classCd));
                    // フィールド句
                    string fields = this._ds.CreateSqlStatementOfFields<JIDO_SHUSEKI_DAT>(null);
                    // SQL文章
                    string sql = string.Format(
                        "SELECT {0} FROM JIDO_SHUSEKI_DAT {1}", fields, conf.ToString());
                    // SqlCeの実行
                    SqlCeDataReader dr = this._ds.ExecuteQuery(sql);
                    // 指定クラスに属する児童のデータリストを取得
                    llst = this._ds.FillData<JIDO_SHUSEKI_DAT>(dr);
                }
            }
            catch (Exception ex) {
                // A failed query is logged and leaves the list empty, the same result as a class
                // with no records.
                LoggerWrap.Warning(ex.Message, ex.StackTrace);
            }
            return llst;
        }

        /// <summary>
        /// 指定月の児童出席データを削除する
        /// </summary>
        /// <param name="month">月</param>
        /// <param name="classCode">管理クラスコード</param>
        /// <returns>成功ならtrue、失敗ならfalse</returns>
        public bool Delete(int month, int classCode) {
            bool ret = false;
            try {
                JIDO_SHUSEKI_DAT jido = new JIDO_SHUSEKI_DAT();

                // 条件句
                StringBuilder strCond = new StringBuilder();

                // DAY and JIDO_CD are not in the condition, so a whole month of the class goes for
                // all children; e.g. month 4, classCode 2 gives WHERE JIDO_SHUSEKI_DAT.MONTH=4 AND
                // JIDO_SHUSEKI_DAT.CLASS_CD=2. The month argument comes first, the class second.
                strCond.Append(string.Format(
                    "WHERE JIDO_SHUSEKI_DAT.MONTH={0} AND JIDO_SHUSEKI_DAT.CLASS_CD={1}",
                    month, classCode));

                //削除を行う
                ret = _ds.Delete<JIDO_SHUSEKI_DAT>(strCond.ToString());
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
            // Prepares the JIDO_SHUSEKI_DAT insert that ExecuteParametrerOfInsert then runs once
            // per row.
            return this._ds.SetPrepareOfInsert<JIDO_SHUSEKI_DAT>();
        }

        /// <summary>
        /// INSERT文のパラメータを設定して、実行なのだ
        /// </summary>
        /// <param name="data">児童出席データ</param>
        /// <returns>成功ならtrue、失敗ならfalse</returns>
        public bool ExecuteParametrerOfInsert(JIDO_SHUSEKI_DAT data) {
            return this._ds.ExecuteParametrerOfInsert<JIDO_SHUSEKI_DAT>(data);
        }
    }
}
