/*
 * Manages KYOKA_LOCK_DAT rows through the inherited _ds DbSource: deleting a teacher's locks for
 * one class and term, inserting a list of locks after a prepare step, and checking for and
 * creating the table itself. The table check builds SQL text whose quoted values pass through
 * EscapeSqlString first.
 */
using System;
using System.Collections.Generic;
using System.Data.SqlServerCe;
using System.Linq;
using System.Text;
using zaltaZo.Common.Utils;
using zaltaZo.Data.Enums;

namespace zaltaZo.Data.Models {

    /// <summary>
    /// ロック管理データモデル
    /// </summary>
    public class KyokaLockDatModel : TableModel {

        #region コンストラクタ

        /// <summary>
        /// テーブルインターフェースクラスのコンストラクタ
        /// </summary>
        /// <param name="ds">データソース</param>
        public KyokaLockDatModel(DbSource ds) {
            this._ds = ds;
        }

        #endregion

        /// <summary>
        /// 指定して教科ロック管理データを削除する
        /// </summary>
        /// <param name="teacherCd">先生番号</param>
        /// <param name="classCd">クラスコード</param>
        /// <param name="gakkiCd">学期コード</param>
        /// <returns>成功ならtrue、失敗ならfalse</returns>
        public bool Delete(int teacherCd, int classCd, int gakkiCd) {
            bool ret = false;
            try {
                KYOKA_LOCK_DAT lockData = new KYOKA_LOCK_DAT();

                // 条件句
                StringBuilder strCond = new StringBuilder();
                // KYOKA_CD is not in the condition, so locks for every subject of that teacher,
                // class and term go together; e.g. 10, 2, 1 gives WHERE
                // KYOKA_LOCK_DAT.TEACHER_CD=10 AND KYOKA_LOCK_DAT.CLASS_CD=2 AND
                // KYOKA_LOCK_DAT.GAKKI_CD=1.
                strCond.Append(string.Format(
                    "WHERE KYOKA_LOCK_DAT.TEACHER_CD={0}", teacherCd));
                strCond.Append(string.Format(
                    " AND KYOKA_LOCK_DAT.CLASS_CD={0}", classCd));
                strCond.Append(string.Format(
                    " AND KYOKA_LOCK_DAT.GAKKI_CD={0}", gakkiCd));

                //削除を行う
                ret = _ds.Delete<KYOKA_LOCK_DAT>(strCond.ToString());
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
            return this._ds.SetPrepareOfInsert<KYOKA_LOCK_DAT>();
        }

        /// <summary>
        /// INSERT文のパラメータを設定して、実行なのだ
        /// </summary>
        /// <param name="kyokaLockList">教科ロック管理データのリスト</param>
        /// <returns>最後の実行が成功ならtrue、失敗ならfalse</returns>
        public bool ExecuteParametrerOfInsert(List<KYOKA_LOCK_DAT> kyokaLockList) {
            // Only the last insert's result survives: results true, false, true return true, and
            // an empty list returns false because the loop never runs. A failure does not stop the
            // loop.
            bool ret = false;
            foreach (KYOKA_LOCK_DAT data in kyokaLockList) {
               ret = this._ds.ExecuteParametrerOfInsert<KYOKA_LOCK_DAT>(data);
            }
            return ret;
        }

        #region 更新ロック管理用アップデータ関数

        /// <summary>
        /// 更新ロック管理Update用テーブル存在確認.
        /// 存在確認
        /// </summary>
        public bool IsConfirmTable(string tableName, string tableType) {
            // Counts matching rows in INFORMATION_SCHEMA.TABLES; both values are escaped before
            // quoting, so a value holding a single quote still forms one literal.
            string cmdString = string.Format("SELECT COUNT(*) FROM INFORMATION_SCHEMA.TABLES " +
                                        "WHERE ( TABLE_NAME = '{0}' ) AND ( TABLE_TYPE = '{1}' )", 
                                        EscapeSqlString(tableName), EscapeSqlString(tableType));
            object result = this._ds.ExecuteScalarQuery(cmdString);
            // A null scalar or a count of 0 means no such table; any non-zero count means it
            // exists.
            if (result != null) {
                if ((int)result == 0) {
                    return false;
                }
                return true;
            }
            return false;
        }

        /// <summary>
        /// 更新ロック管理Updateテーブル作成
        /// </summary>
        public bool CreateTable() {
            bool ret = false;
            // The columns match KYOKA_LOCK_DAT's five properties, with LOCK as bit for the bool
            // flag. CREATE TABLE fails when the table already exists, so IsConfirmTable can be
            // asked first.
            string cmdString = "CREATE TABLE KYOKA_LOCK_DAT " + "(TEACHER_CD int NOT NULL, " +
                                                       "CLASS_CD int NOT NULL, " +
                                                       "KYOKA_CD int NOT NULL, " +
                                                       "GAKKI_CD int NOT NULL, " +
                                                       "LOCK bit NOT NULL)";
            var retQuery = this._ds.ExecuteQuery(cmdString);
            // Success here means only that ExecuteQuery returned a non-null reader.
            ret = (retQuery != null) ? true : false;
            return ret;
        }

        /// <summary>
        /// SQL文字列リテラル用に単一引用符をエスケープする
        /// </summary>
        private static string EscapeSqlString(string value) {
            // Doubles each single quote, e.g. a'b becomes a''b; null becomes an empty string.
            return (value ?? string.Empty).Replace("'", "''");
        }

        #endregion

    }
}
