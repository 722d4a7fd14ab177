/*
 * Builds the DataTables behind a per-student grid of DOUTOKU_DAT contents, and writes such a grid
 * back. The term list comes from the inherited gakuki collection, filtered by setting.GakkiseiCd.
 * The grid builders produce one row per selected student per matching term, with NAIYO taken from
 * existing DOUTOKU_DAT records that are either passed in or loaded by class code from the data
 * context. SetDoutokuData takes a table in that same column layout, creates the backing table if
 * needed, deletes the stored rows for the class and student, then inserts one record per grid row.
 * Read failures are logged and rethrown as ApplicationException, while save failures are logged
 * and reported only through the returned status.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using zaltaZo.Common.Utils;
using zaltaZo.Data.Entities;
using zaltaZo.Data.Enums;
using zaltaZo.Data.Models;
using zaltaZo.TsuchihyoInput.Logics;

namespace jalleNo.TsuchihyoInput.Logics
{
    /// <summary>
    /// 評価/道徳_児童のロジッククラス
    /// </summary>
    public class HyokaDoutokuJidoLogic : HyokaDoutokuItiranLogic, IHyokaDoutokuJidoLogic
    {
        /// <summary>
        /// ロジック初期化。
        /// </summary>
        public HyokaDoutokuJidoLogic()
        {
            //編集画面種別を設定
            pageType = PAGE_INPUT_TYPE.JIDO;
        }
        #region IHyokaDoutokuJidoLogic メンバ
        /// <summary>
        /// 学期マスタのデータを取得する。
        /// </summary>
        /// <param name="setting">学期区分コード</param>
        /// <returns>学期一覧データが入ったDataTable</returns>
        public DataTable GetGakkiListData(CurrentSettingValues setting)
        {
            var gakkiDataTable = new DataTable();

            try
            {
                //学期一覧のデータを作成し返却する
                gakkiDataTable.Columns.Add("SYUSSEKI_BANGO", typeof(int));
                // JIDO_NAME holds the term name here, so the term list can bind through the same
                // column name the student grid uses.
                gakkiDataTable.Columns.Add("JIDO_NAME", typeof(string));  //意味のない列だが、バインド用

                //マスタを使用
                var gakki = gakuki.Where(q => q.GAKKI_TYPE_CD == setting.GakkiseiCd).ToList();

                // The counter starts at 0 and is pre-incremented, so three matching terms become
                // rows numbered 1, 2 and 3 in gakuki order. If no term matches, the table keeps
                // its columns and has no rows.
                var number = 0;
                foreach (var data in gakki)
                {
                    var row = gakkiDataTable.NewRow();

                    //1.連番(必ず1,2,3,...の順)
                    row["SYUSSEKI_BANGO"] = ++number;
                    //2.学期名
                    row["JIDO_NAME"] = data.GAKKI_NAME;

                    gakkiDataTable.Rows.Add(row);
                }
            }
            catch (Exception ex)
            {
                LoggerWrap.Error(ex.Message, ex.StackTrace);
                // Any failure, including a null setting, is logged and then wrapped, so callers
                // see ApplicationException with the original exception as InnerException.
                throw new ApplicationException("学期データの取得に失敗しました。", ex);
            }

            return gakkiDataTable;
        }

        /// <summary>
        /// 道徳データを取得する。
        /// </summary>
        /// <param name="cacheData">エンティティオブジェクト</param>
        /// <param name="jidoData">児童マスタデータ</param>
        /// <param name="setting">支援区分</param>
        /// <param name="isJidoAll">児童データ全件取得フラグ</param>
        /// <returns>道徳一覧データが入ったDataTable</returns>
        public DataTable CreateDoutokuForGridData(List<DOUTOKU_DAT> cacheData, List<JidoData> jidoData, CurrentSettingValues setting, bool isJidoAll)
        {
            var doutokuDataTable = new DataTable();

            try
            {
                //道徳一覧のデータを作成し返却する
                doutokuDataTable.Columns.Add("SYUSSEKI_BANGO", typeof(int));
                doutokuDataTable.Columns.Add("JIDO_SYUSSEKI_BANGO", typeof(int));
                doutokuDataTable.Columns.Add("JIDO_CD", typeof(int));
                doutokuDataTable.Columns.Add("JIDO_NAME", typeof(string));  //意味のない列だが、バインド用
                doutokuDataTable.Columns.Add("NAIYO", typeof(string));
                doutokuDataTable.Columns.Add("GAKKI_NAME", typeof(string));
                doutokuDataTable.Columns.Add("GAKKI_CD", typeof(int));

                // Sorting by GAKKI_CD does not change the output order, because rows follow the
                // gakki and student loops. It only decides which record FirstOrDefault picks when
                // several records share a term and student.
                var query =
                    from dou in cacheData
                    orderby dou.GAKKI_CD
                    select dou;

                var dataBk = query.ToList();

                //マスタを使用
                var gakki = gakuki.Where(q => q.GAKKI_TYPE_CD == setting.GakkiseiCd).ToList();

                // Unless isJidoAll is set, only the student whose JIDO_CD equals setting.JidoCd is
                // kept. That yields zero or one entry if codes are unique, and then the table has
                // no rows or one row per term.
                var jidoList = new List<JidoData>();
                if (!isJidoAll)
                {
                    jidoList = jidoData.Where(q => q.JIDO_CD == setting.JidoCd).ToList();
                }
                else
                {
                    jidoList = jidoData.ToList();
                }

                foreach (var jido in jidoList.ToList())
                {
                    // The number restarts for each student, so SYUSSEKI_BANGO is the term's
                    // position and not a running index. With two students and three terms the
                    // table gets six rows numbered 1, 2, 3, 1, 2, 3.
                    var number = 0;
                    foreach (var gakkiData in gakki.ToList())
                    {
                        var row = doutokuDataTable.NewRow();

                        //1.子供の出席番号(必ず1,2,3,...の順)
                        row["SYUSSEKI_BANGO"] = ++number;
                        //2.児童出席番号
                        row["JIDO_SYUSSEKI_BANGO"] = jido.SYUSSEKI_BANGO;
                        //3.学期コード
                        row["GAKKI_CD"] = gakkiData.GAKKI_CD;
                        //4.学期名
                        row["GAKKI_NAME"] = gakkiData.GAKKI_NAME;
                        //5.児童氏名
                        row["JIDO_NAME"] = jido.JIDO_NAME;
                        row["JIDO_CD"] = jido.JIDO_CD;

                        //検索
                        var dou = dataBk
                            .FirstOrDefault(q => q.GAKKI_CD == gakkiData.GAKKI_CD && q.JIDO_CD == jido.JIDO_CD);

                        // When a student has no record for a term, NAIYO stays DBNull. That still
                        // produces a row, so the grid always shows every term for each student.
                        if (dou != null)
                        {
                            row["NAIYO"] = dou.NAIYO;   //内容
                        }

                        doutokuDataTable.Rows.Add(row);
                    }
                }
            }
            catch (Exception ex)
            {
                LoggerWrap.Error(ex.Message, ex.StackTrace);
                // Same wrapping as the term list. A null cacheData or jidoData ends up here as
                // well.
                throw new ApplicationException("道徳のデータ取得に失敗しました。", ex);
            }

            return doutokuDataTable;
        }

        /// <summary>
        /// 道徳データを取得する。
        /// </summary>
        /// <param name="dc">通知表データコンテキスト</param>
        /// <param name="jidoData">児童マスタデータ</param>
        /// <param name="setting">支援区分</param>
        /// <param name="isJidoAll">児童データ全件取得フラグ</param>
        /// <returns>道徳一覧データが入ったDataTable</returns>
        public DataTable CreateDoutokuForGridData(TsuchihyoDataContext dc, List<JidoData> jidoData, CurrentSettingValues setting, bool isJidoAll)
        {
            var doutokuDataTable = new DataTable();

            try
            {
                //道徳一覧のデータを作成し返却する
                doutokuDataTable.Columns.Add("SYUSSEKI_BANGO", typeof(int));
                doutokuDataTable.Columns.Add("JIDO_SYUSSEKI_BANGO", typeof(int));
                doutokuDataTable.Columns.Add("JIDO_CD", typeof(int));
                doutokuDataTable.Columns.Add("JIDO_NAME", typeof(string));  //意味のない列だが、バインド用
                doutokuDataTable.Columns.Add("NAIYO", typeof(string));
                doutokuDataTable.Columns.Add("GAKKI_NAME", typeof(string));
                doutokuDataTable.Columns.Add("GAKKI_CD", typeof(int));

                // Unlike the list overload, existing records are read from the context for the
                // current class only. Students outside that class therefore get no NAIYO.
                var query =
                    from data in dc.DOUTOKU_DAT.FindLlstByClassCd(setting.ClassCd)
                    orderby data.GAKKI_CD
                    select data;

                var dataBk = query.ToList();

                //マスタを使用
                var gakki = gakuki.Where(q => q.GAKKI_TYPE_CD == setting.GakkiseiCd).ToList();

                var jidoList = new List<JidoData>();
                // Student selection and row construction match the list overload, so both
                // overloads return tables with identical column layouts and row order.
                if (!isJidoAll)
                {
                    jidoList = jidoData.Where(q => q.JIDO_CD == setting.JidoCd).ToList();
                }
                else
                {
                    jidoList = jidoData.ToList();
                }

                foreach (var jido in jidoList.ToList())
                {
                    // Restarts at 1 for each student, as in the other overload.
                    var number = 0;
                    foreach (var gakkiData in gakki.ToList())
                    {
                        var row = doutokuDataTable.NewRow();

                        //1.子供の出席番号(必ず1,2,3,...の順)
                        row["SYUSSEKI_BANGO"] = ++number;
                        //2.児童出席番号
                        row["JIDO_SYUSSEKI_BANGO"] = jido.SYUSSEKI_BANGO;
                        //3.学期コード
                        row["GAKKI_CD"] = gakkiData.GAKKI_CD;
                        //4.学期名
                        row["GAKKI_NAME"] = gakkiData.GAKKI_NAME;
                        //5.児童氏名
                        row["JIDO_NAME"] = jido.JIDO_NAME;
                        row["JIDO_CD"] = jido.JIDO_CD;

                        //検索
                        var dou = dataBk
                            .FirstOrDefault(q => q.GAKKI_CD == gakkiData.GAKKI_CD && q.JIDO_CD == jido.JIDO_CD);

                        // A missing record leaves NAIYO as DBNull.
                        if (dou != null)
                        {
                            row["NAIYO"] = dou.NAIYO;   //内容
                        }

                        doutokuDataTable.Rows.Add(row);
                    }
                }
            }
            catch (Exception ex)
            {
                LoggerWrap.Error(ex.Message, ex.StackTrace);
                throw new ApplicationException("道徳のデータ取得に失敗しました。", ex);
            }

            return doutokuDataTable;
        }

        /// <summary>
        /// コンテキストによる、道徳データの登録処理を行う。
        /// </summary>
        /// <param name="dc">通知表データコンテキスト</param>
        /// <param name="doutokuDataTable">道徳データテーブル</param>
        /// <param name="setting">学年/支援区分</param>
        /// <returns>処理結果ステータス</returns>
        public ResultEnumStatus SetDoutokuData(TsuchihyoDataContext dc, DataTable doutokuDataTable, CurrentSettingValues setting)
        {
            var ret = ResultEnumStatus.ProcessingSuccess;

            try
            {
                //道徳データの登録
                if (!dc.DOUTOKU_DAT.IsConfirmTable("DOUTOKU_DAT", "TABLE"))
                {
                    dc.DOUTOKU_DAT.CreateTable();
                }

                //自分のクラス、児童のデータをすべて削除
                if (!dc.DOUTOKU_DAT.DeleteByClassCdAndJidoCd(setting.ClassCd, setting.JidoCd, false))
                {
                    // Every failure path in this method returns this same status, so callers
                    // cannot tell a failed delete from a failed insert or an exception.
                    return ResultEnumStatus.ExceedColumnWordCount;
                }

                // Must be called before the loop, because each ExecuteParametrerOfInsert call
                // below relies on the insert it prepares.
                dc.DOUTOKU_DAT.SetPrepareOfInsert();
                
                foreach (DataRow row in doutokuDataTable.Rows)
                {
                    var doutoku = new DOUTOKU_DAT();
                    // Grade and class come from the current setting rather than from the row, so
                    // every row in the table is stored under the same grade and class.
                    doutoku.GAKUNEN_CD = setting.GakunenCd;
                    doutoku.CLASS_CD = setting.ClassCd;
                    // These are unboxing casts, so a DBNull or non-int value throws and is
                    // reported through the catch below as a failed status.
                    doutoku.GAKKI_CD = (int)row["GAKKI_CD"];
                    doutoku.JIDO_CD = (int)row["JIDO_CD"];
                    // DBNull.ToString() returns an empty string, so a term with no content is
                    // stored as an empty NAIYO rather than null.
                    doutoku.NAIYO = row["NAIYO"].ToString();

                    // Returns on the first failed insert. Rows inserted before it are left as they
                    // are by this method.
                    if (!dc.DOUTOKU_DAT.ExecuteParametrerOfInsert(doutoku))
                    {
                        return ResultEnumStatus.ExceedColumnWordCount;
                    }
                }
            }
            catch (Exception ex)
            {
                // The exception is logged as a warning and not rethrown, unlike the read methods.
                LoggerWrap.Warning(ex.Message, ex.StackTrace);
                return ResultEnumStatus.ExceedColumnWordCount;
            }

            // Reached only when the table check, the delete and every insert have succeeded. An
            // empty table counts as success after the delete.
            return ret;
        }
        #endregion
    }
}
