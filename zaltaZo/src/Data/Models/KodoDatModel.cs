/*
 * Reads, deletes and inserts KODO_DAT behaviour rows through the inherited _ds DbSource. The
 * finders filter by class and then optionally by child, term or behaviour type, and each returns
 * an empty list when the source is closed or a caught exception is logged. The deletes build
 * similar conditions or take a ready-made condition string, and return false on any caught
 * exception. DeleteByClassCdAndJidoCd handles rows with GAKKI_CD 99 apart from those below 99,
 * while the three-argument Delete can clear every term of a class. New rows are written by
 * SetPrepareOfInsert followed by one ExecuteParametrerOfInsert per row.
 */
using System;
using System.Collections.Generic;
using System.Data.SqlServerCe;
using System.Linq;
using System.Text;
using zaltaZo.Common.Utils;
using zaltaZo.Data.Models;
using zaltaZo.Data.Enums;

namespace zaltaZo.Data.Models {
    /// <summary>
    /// 行動データモデル
    /// </summary>
    public class KodoDatModel : TableModel {
        #region コンストラクタ
        /// <summary>
        /// テーブルインターフェースクラスのコンストラクタ
        /// </summary>
        /// <param name="ds">データソース</param>
        public KodoDatModel(DbSource ds) { 
            this._ds = ds;
        }
        #endregion

        /// <summary>
        /// 指定クラスに属している児童の行動データを取得する
        /// </summary>
        /// <param name="classCd">クラスコード</param>
        /// <returns>指定クラスに属する児童のデータのリスト</returns>
        public List<KODO_DAT> FindLlstByClassCd(int classCd) {
            // Covers all children, terms and behaviour types of the class, GAKKI_CD 99 rows
            // included; e.g. classCd 2 gives WHERE KODO_DAT.CLASS_CD=2.
            List<KODO_DAT> llst = new List<KODO_DAT>();
            try {
                // 開いている場合のみ実行
                if (this._ds.IsOpen()) {
                    StringBuilder conf = new StringBuilder();   // 条件句
                    // クラスコードの絞込み
                    conf.Append(string.Format(
                        "WHERE KODO_DAT.CLASS_CD={0}", classCd));
                    // フィールド句
                    string fields = this._ds.CreateSqlStatementOfFields<KODO_DAT>(null);
                    // SQL文章
                    string sql = string.Format(
                        "SELECT {0} FROM KODO_DAT {1}", fields, conf.ToString());
                    // SqlCeの実行
                    SqlCeDataReader dr = this._ds.ExecuteQuery(sql);
                    // 指定クラスに属する児童の行動データリストを取得
                    llst = this._ds.FillData<KODO_DAT>(dr);
                }
            }
            catch (Exception ex) {
                LoggerWrap.Warning(ex.Message, ex.StackTrace);
            }
            return llst;
        }
        /// <summary>
        /// 指定クラスに属している児童の行動データを取得する
        /// </summary>
        /// <param name="classCd">クラスコード</param>
        /// <param name="jidoCd">児童コード</param>
        /// <returns>指定クラスに属する児童のデータのリスト</returns>
        public List<KODO_DAT> FindLlstByClassCdByJidoCd(int classCd, int jidoCd) {
            // One child across every term and type, again with GAKKI_CD 99 rows; e.g. classCd 2,
            // jidoCd 7 gives WHERE KODO_DAT.CLASS_CD=2 AND KODO_DAT.JIDO_CD=7.
            List<KODO_DAT> llst = new List<KODO_DAT>();
            try {
                // 開いている場合のみ実行
                if (this._ds.IsOpen()) {
                    StringBuilder conf = new StringBuilder();   // 条件句
                    // クラスコードの絞込み
                    conf.Append(string.Format(
                        "WHERE KODO_DAT.CLASS_CD={0}", classCd));
                    conf.Append(string.Format(
                        " AND KODO_DAT.JIDO_CD={0}", jidoCd));
                    // フィールド句
                    string fields = this._ds.CreateSqlStatementOfFields<KODO_DAT>(null);
                    // SQL文章
                    string sql = string.Format(
                        "SELECT {0} FROM KODO_DAT {1}", fields, conf.ToString());
                    // SqlCeの実行
                    SqlCeDataReader dr = this._ds.ExecuteQuery(sql);
                    // 指定クラスに属する児童の行動データリストを取得
                    llst = this._ds.FillData<KODO_DAT>(dr);
                }
            }
            catch (Exception ex) {
                LoggerWrap.Warning(ex.Message, ex.StackTrace);
            }
            return llst;
        }
        /// <summary>
        /// 指定クラス及び学期に属している児童の行動データを取得する
        /// </summary>
        /// <param name="classCd">クラスコード</param>
        /// <param name="gakkiCd">学期コード</param>
        /// <returns>指定クラスに属する児童のデータのリスト</returns>
        public List<KODO_DAT> FindLlstByClassCdAndGakkiCd(int classCd, int gakkiCd) {
            // All children of the class for one term; e.g. classCd 2, gakkiCd 1 gives WHERE
            // KODO_DAT.CLASS_CD=2 AND KODO_DAT.GAKKI_CD=1. Unlike the three-argument Delete, no
            // term code widens this filter.
            List<KODO_DAT> llst = new List<KODO_DAT>();
            try {
                // 開いている場合のみ実行
                if (this._ds.IsOpen()) {
                    StringBuilder conf = new StringBuilder();   // 条件句
                    // クラスコードの絞込み
                    conf.Append(string.Format(
                        "WHERE KODO_DAT.CLASS_CD={0}", classCd));
                    conf.Append(string.Format(
                        " AND KODO_DAT.GAKKI_CD={0}", gakkiCd));
                    // フィールド句
                    string fields = this._ds.CreateSqlStatementOfFields<KODO_DAT>(null);
                    // SQL文章
                    string sql = string.Format(
                        "SELECT {0} FROM KODO_DAT {1}", fields, conf.ToString());
                    // SqlCeの実行
                    SqlCeDataReader dr = this._ds.ExecuteQuery(sql);
                    // 指定クラスに属する児童の行動データリストを取得
                    llst = this._ds.FillData<KODO_DAT>(dr);
                }
            }
            catch (Exception ex) {
                LoggerWrap.Warning(ex.Message, ex.StackTrace);
            }
            return llst;
        }

        /// <summary>
        /// 指定クラスに属している児童の行動データを取得する
        /// </summary>
        /// <param name="classCd">クラスコード</param>
        /// <param name="customTypeCd">カスタムタイプコード</param>
        /// <returns>指定クラスに属する児童のデータのリスト</returns>
        public List<KODO_DAT> FindLlst(int classCd, int customTypeCd) {
            // The custom type code is the behaviour type, held in KODO_TYPE_CD.
            List<KODO_DAT> llst = new List<KODO_DAT>();
            // Returns rows of every child and term for one type; e.g. classCd 2, customTypeCd 3
            // gives WHERE KODO_DAT.CLASS_CD=2 AND KODO_DAT.KODO_TYPE_CD=3.
            try {
                // 開いている場合のみ実行
                if (this._ds.IsOpen()) {
                    StringBuilder conf = new StringBuilder();   // 条件句
                    // クラスコードの絞込み
                    conf.Append(string.Format(
                        "WHERE KODO_DAT.CLASS_CD={0}", classCd));
                    conf.Append(string.Format(
                        " AND KODO_DAT.KODO_TYPE_CD={0}", customTypeCd));
                    // フィールド句
                    string fields = this._ds.CreateSqlStatementOfFields<KODO_DAT>(null);
                    // SQL文章
                    string sql = string.Format(
                        "SELECT {0} FROM KODO_DAT {1}", fields, conf.ToString());
                    // SqlCeの実行
                    SqlCeDataReader dr = this._ds.ExecuteQuery(sql);
                    // 指定クラスに属する児童の行動データリストを取得
                    llst = this._ds.FillData<KODO_DAT>(dr);
                }
            }
            catch (Exception ex) {
                LoggerWrap.Warning(ex.Message, ex.StackTrace);
            }
            return llst;
        }
        /// <summary>
        /// 指定条件に該当するのデータを削除する
        /// </summary>
        /// <param name="strCond">条件句</param>
        /// <returns>成功ならtrue、失敗ならfalse</returns>
        public bool Delete(string strCond) {
            bool ret = false;
            // The condition goes to the DbSource unchanged, so it should have the shape the other
            // deletes build, starting with WHERE and naming KODO_DAT columns. A null string fails
            // on ToString, is logged and gives false.
            try {
                //削除を行う
                ret = _ds.Delete<KODO_DAT>(strCond.ToString());
            }
            catch (Exception ex) {
                LoggerWrap.Warning(ex.Message, ex.StackTrace);
            }
            return ret;
        }
        /// <summary>
        /// 指定クラス及び学期の行動データを削除する
        /// </summary>
        /// <param name="classCd">クラスコード</param>
        /// <param name="gakkiCd">学期コード</param>
        /// <returns>成功ならtrue、失敗ならfalse</returns>
        public bool DeleteByClassCdAndGakkiCd(int classCd, int gakkiCd) {
            // No IsOpen check; a caught exception is logged and gives false.
            bool ret = false;
            try {
                KODO_DAT kodo = new KODO_DAT();

                // 条件句
                StringBuilder strCond = new StringBuilder();
                // Clears one term for the whole class; e.g. classCd 2, gakkiCd 1 matches WHERE
                // KODO_DAT.CLASS_CD=2 AND KODO_DAT.GAKKI_CD=1, leaving other terms and the
                // GAKKI_CD 99 rows.
                strCond.Append(string.Format(
                    "WHERE KODO_DAT.CLASS_CD={0}", classCd));
                strCond.Append(string.Format(
                    " AND KODO_DAT.GAKKI_CD={0}", gakkiCd));

                //削除を行う
                ret = _ds.Delete<KODO_DAT>(strCond.ToString());
            }
            catch (Exception ex) {
                LoggerWrap.Warning(ex.Message, ex.StackTrace);
            }
            return ret;
        }
        /// <summary>
        /// 指定クラス及び指定児童の行動データを削除する
        /// </summary>
        /// <param name="classCd">クラスコード</param>
        /// <param name="jidoCd">児童番号</param>
        /// <param name="isYouroku">要録データならtrue</param>
        /// <returns>成功ならtrue、失敗ならfalse</returns>
        public bool DeleteByClassCdAndJidoCd(int classCd, int jidoCd, bool isYouroku) {
            bool ret = false;
            try {
                KODO_DAT data = new KODO_DAT();

                // 条件句
                StringBuilder strCond = new StringBuilder();
                strCond.Append(string.Format(
                    "WHERE KODO_DAT.CLASS_CD={0}", classCd));
                strCond.Append(string.Format(
                    " AND KODO_DAT.JIDO_CD={0}", jidoCd));
                // GAKKI_CD 99 splits one child's rows in two: false removes every term code below
                // 99, true removes only the 99 rows, so one call never clears both, and codes
                // above 99 stay either way. E.g. classCd 2, jidoCd 7, false adds AND
                // KODO_DAT.GAKKI_CD<99 after the class and child tests.
                if (!isYouroku) {
                    strCond.Append(" AND KODO_DAT.GAKKI_CD<99");
                }
                else {
                    strCond.Append(" AND KODO_DAT.GAKKI_CD=99");
                }

                //削除を行う
                ret = _ds.Delete<KODO_DAT>(strCond.ToString());
            }
            catch (Exception ex) {
                LoggerWrap.Warning(ex.Message, ex.StackTrace);
            }
            return ret;
        }

        /// <summary>
        /// Deletes behaviour rows for a class. Behaviour rows are not kept per subject, so kyokaCd
        /// selects nothing. A gakkiCd of 9 drops the term filter, so every term of that class is
        /// removed.
        /// </summary>
        public bool Delete(int classCd, int kyokaCd, int gakkiCd) {
            bool ret = false;
            try {
                KODO_DAT data = new KODO_DAT();

                // 条件句
                StringBuilder strCond = new StringBuilder();
                strCond.Append(string.Format(
                    "WHERE KODO_DAT.CLASS_CD={0}", classCd));
                // Any other term code adds a term test; e.g. classCd 2, gakkiCd 1 gives WHERE
                // KODO_DAT.CLASS_CD=2 AND KODO_DAT.GAKKI_CD=1. Without the test, the class's
                // GAKKI_CD 99 rows are deleted as well.
                if (gakkiCd != (int)GAKKI_TYPE.NENKAN) {
                    strCond.Append(string.Format(
                            " AND KODO_DAT.GAKKI_CD={0}", gakkiCd));
                }

                //削除を行う
                ret = _ds.Delete<KODO_DAT>(strCond.ToString());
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
            // Prepares the KODO_DAT insert that ExecuteParametrerOfInsert then runs once per row.
            return this._ds.SetPrepareOfInsert<KODO_DAT>();
        }

        /// <summary>
        /// INSERT文のパラメータを設定して、実行なのだ
        /// </summary>
        /// <param name="data">行動データ</param>
        /// <returns>成功ならtrue、失敗ならfalse</returns>
        public bool ExecuteParametrerOfInsert(KODO_DAT data) {
            return this._ds.ExecuteParametrerOfInsert<KODO_DAT>(data);
        }

    }
}
