/*
 * Builds the grid tables for the morality record sheet and saves the sheet's record rows. A fixed
 * term table is filtered by the setting's term-system code, and that filtered list drives both the
 * term list and the grid. In the grid, each selected child gets one row per term, and NAIYO is
 * filled from DOUTOKU_DAT records matched on term code and child code. The grid can be built from
 * cached records or from a class-wide query on the data context. Saving replaces the selected
 * child's stored records with the grid rows whose GAKKI_CD is 99, the code the term table names
 * 要録. The read methods log failures and rethrow them wrapped, while the save method reports every
 * failure as a status value.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Data;
using System.Transactions;
using zaltaZo.Data.Entities;
using zaltaZo.Data.Models;
using zaltaZo.Data.Enums;
using zaltaZo.TsuchihyoInput.Logics;
using zaltaZo.Data;
using zaltaZo.Common.Utils;

namespace jalleNo.TsuchihyoInput.Logics
{
    /// <summary>
    /// 通知票の「道徳（要録）」入力シートに関するビジネスロジック管理クラスです
    /// </summary>
    public class HyokaDoutokuYourokuLogic : HyokaDoutokuItiranLogic, IHyokaDoutokuYourokuLogic
    {
        /// <summary>
        /// 学期
        /// </summary>
        private GakkiData[] gakkiList =
        {
            new GakkiData() { GAKKI_TYPE_CD = 3, GAKKI_CD = 99, GAKKI_NAME = "要録"},
            new GakkiData() { GAKKI_TYPE_CD = 3, GAKKI_CD = 1, GAKKI_NAME = "1学期"},
            new GakkiData() { GAKKI_TYPE_CD = 3, GAKKI_CD = 2, GAKKI_NAME = "2学期"},
            new GakkiData() { GAKKI_TYPE_CD = 3, GAKKI_CD = 3, GAKKI_NAME = "3学期"},
            new GakkiData() { GAKKI_TYPE_CD = 3, GAKKI_CD = 9, GAKKI_NAME = "年間"},
            new GakkiData() { GAKKI_TYPE_CD = 2, GAKKI_CD = 99, GAKKI_NAME = "要録"},
            new GakkiData() { GAKKI_TYPE_CD = 2, GAKKI_CD = 4, GAKKI_NAME = "前期"},
            new GakkiData() { GAKKI_TYPE_CD = 2, GAKKI_CD = 5, GAKKI_NAME = "後期"},
            new GakkiData() { GAKKI_TYPE_CD = 2, GAKKI_CD = 9, GAKKI_NAME = "年間"}
        };

        /// <summary>
        /// コンストラクタです
        /// </summary>
        public HyokaDoutokuYourokuLogic()
        {
            // Sets the page type field held by the base class to SHIDOU_YOUROKU; gakkiList itself
            // is filled by its field initializer, not here.
            pageType = PAGE_INPUT_TYPE.SHIDOU_YOUROKU;
        }

        #region WinForms側で使用するメソッド

        /// <summary>
        /// 学期のデータテーブルを作成取得します
        /// </summary>
        /// <param name="setting">現在の設定値</param>
        /// <returns>学期データが入ったデータテーブル</returns>
        public DataTable GetGakkiListData(CurrentSettingValues setting)
        {
            // The table reuses the child-list column names: SYUSSEKI_BANGO holds a running number
            // and JIDO_NAME holds the term name.
            DataTable dataTable = new DataTable();
            try
            {
                dataTable.Columns.Add("SYUSSEKI_BANGO", typeof(int));
                dataTable.Columns.Add("JIDO_NAME", typeof(string));

                // 学期を作成する
                var gakki = gakkiList.Where(q => q.GAKKI_TYPE_CD == setting.GakkiseiCd).ToList();

                // Numbering starts at 1 and follows gakkiList order. For GakkiseiCd 3 the rows are
                // 1 要録, 2 1学期, 3 2学期, 4 3学期, 5 年間; for 2 they run from 1 要録 to 4 年間. Any other
                // code yields a table with columns but no rows.
                int exNo = 0;
                foreach (var s in gakki)
                {
                    DataRow dr = dataTable.NewRow();
                    dr["SYUSSEKI_BANGO"] = ++exNo;
                    dr["JIDO_NAME"] = s.GAKKI_NAME;
                    dataTable.Rows.Add(dr);
                }
            }
            catch (Exception e)
            {
                // Any failure is logged and rethrown as an ApplicationException carrying the
                // original as its inner exception, so callers see a single exception type.
                LoggerWrap.Error(e.Message, e.StackTrace);
                throw new ApplicationException("学期データの取得に失敗しました。", e);
            }
            return dataTable;
        }

        /// <summary>
        /// DataGridViewに設定する道徳のデータテーブルを作成取得します
        /// </summary>
        /// <param name="cacheData">全教科データのキャッシュデータ</param>
        /// <param name="jidoData">児童リスト</param>
        /// <param name="setting">現在の設定値</param>
        /// <param name="isJidoAll">如何に関わらず児童全てのデータを取得するフラグ</param>
        /// <returns>DataTableに変換された道徳のデータ</returns>
        public DataTable CreateDoutokuForGridData(List<DOUTOKU_DAT> cacheData, List<JidoData> jidoData, CurrentSettingValues setting, bool isJidoAll)
        {
            List<DOUTOKU_DAT> doutokuDatas;
            List<GakkiData> gakkis;
            List<JidoData> shishidouCreateData;

            // SYUSSEKI_BANGO is the row's position within its child's block, and
            // JIDO_SYUSSEKI_BANGO is the child's own number. GAKKI_CD is the column SetDoutokuData
            // checks to pick out the rows it stores.
            DataTable dataTable = new DataTable();
            try
            {
                dataTable.Columns.Add("SYUSSEKI_BANGO", typeof(int));
                dataTable.Columns.Add("JIDO_SYUSSEKI_BANGO", typeof(int));
                dataTable.Columns.Add("JIDO_CD", typeof(int));
                dataTable.Columns.Add("JIDO_NAME", typeof(string));
                dataTable.Columns.Add("NAIYO", typeof(string));
                dataTable.Columns.Add("GAKKI_NAME", typeof(string));
                dataTable.Columns.Add("GAKKI_CD", typeof(int));

                // 道徳データを作成する
                doutokuDatas = cacheData.OrderBy(o => o.GAKKI_CD).ToList();

                // This is the same filter as in GetGakkiListData, so each child's block of grid
                // rows matches the term list in count and order.
                gakkis = gakkiList.Where(q => q.GAKKI_TYPE_CD == setting.GakkiseiCd).ToList();

                // With isJidoAll false, only children whose JIDO_CD equals setting.JidoCd are
                // kept; if none match, the result has columns but no rows.
                if (!isJidoAll)
                {
                    // 選択中の児童のデータのみを行ごとに入れる
                    shishidouCreateData = jidoData.Where(q => q.JIDO_CD == setting.JidoCd).ToList();
                }
                else
                {
                    shishidouCreateData = jidoData.ToList();
                }
                // The outer loop runs over children and the inner loop over terms, giving children
                // × terms rows. Two children under GakkiseiCd 2 give 8 rows numbered 1 to 4 and
                // then 1 to 4 again, because exNo restarts for each child.
                foreach (JidoData jido in shishidouCreateData.ToList())
                {
                    // 学期ごとのループ
                    int exNo = 0;
                    foreach (GakkiData gakki in gakkis.ToList())
                    {
                        DataRow dr = dataTable.NewRow();
                        dr["SYUSSEKI_BANGO"] = ++exNo;
                        dr["JIDO_SYUSSEKI_BANGO"] = jido.SYUSSEKI_BANGO;
                        dr["GAKKI_CD"] = gakki.GAKKI_CD;
                        dr["GAKKI_NAME"] = gakki.GAKKI_NAME;
                        dr["JIDO_NAME"] = jido.JIDO_NAME;
                        dr["JIDO_CD"] = jido.JIDO_CD;

                        // Takes the first record for this term and child. OrderBy is stable, so
                        // duplicates keep their source order. Records whose term code is not in
                        // the filtered list never reach the grid.
                        var doutokuModel = doutokuDatas.FirstOrDefault(q => q.GAKKI_CD == gakki.GAKKI_CD && q.JIDO_CD == jido.JIDO_CD);
                        if
                (doutokuModel != null)
                        {
                            // When no record matches, NAIYO stays DBNull rather than holding an
                            // empty string.
                            dr["NAIYO"] = doutokuModel.NAIYO;
                        }
                        dataTable.Rows.Add(dr);
                    }
                }
            }
            catch (Exception e)
            {
                LoggerWrap.Error(e.Message, e.StackTrace);
                throw new ApplicationException("道徳のデータ取得に失敗しました。", e);
            }
            return dataTable;
        }

        /// <summary>
        /// DataGridViewに設定する道徳のデータテーブルを作成取得します
        /// </summary>
        /// <param name="dc">通知票のデータコンテキスト</param>
        /// <param name="jidoData">児童リスト</param>
        /// <param name="setting">現在の設定値</param>
        /// <param name="isJidoAll">如何に関わらず児童全てのデータを取得するフラグ</param>
        /// <returns>DataTableに変換された道徳のデータ</returns>
        public DataTable CreateDoutokuForGridData(TsuchihyoDataContext dc, List<JidoData> jidoData, CurrentSettingValues setting, bool isJidoAll)
        {
            // Works the same as the cache overload, except the records come from dc for
            // setting.ClassCd instead of from a passed-in list.
            List<DOUTOKU_DAT> doutokuDatas;
            List<GakkiData> gakkis;
            List<JidoData> shishidouCreateData;

            DataTable dataTable = new DataTable();
            try
            {
                dataTable.Columns.Add("SYUSSEKI_BANGO", typeof(int));
                dataTable.Columns.Add("JIDO_SYUSSEKI_BANGO", typeof(int));
                dataTable.Columns.Add("JIDO_CD", typeof(int));
                dataTable.Columns.Add("JIDO_NAME", typeof(string));
                dataTable.Columns.Add("NAIYO", typeof(string));
                dataTable.Columns.Add("GAKKI_NAME", typeof(string));
                dataTable.Columns.Add("GAKKI_CD", typeof(int));

                // 道徳データを作成する
                doutokuDatas = dc.DOUTOKU_DAT.FindLlstByClassCd(setting.ClassCd).OrderBy(o => o.GAKKI_CD).ToList();

                gakkis = gakkiList.Where(q => q.GAKKI_TYPE_CD == setting.GakkiseiCd).ToList();

                if (!isJidoAll)
                {
                    // 選択中の児童のデータのみを行ごとに入れる
                    shishidouCreateData = jidoData.Where(q => q.JIDO_CD == setting.JidoCd).ToList();
                }
                else
                {
                    shishidouCreateData = jidoData.ToList();
                }
                foreach (JidoData jido in shishidouCreateData.ToList())
                {
                    // 学期ごとのループ
                    int exNo = 0;
                    foreach (GakkiData gakki in gakkis.ToList())
                    {
                        DataRow dr = dataTable.NewRow();
                        dr["SYUSSEKI_BANGO"] = ++exNo;
                        dr["JIDO_SYUSSEKI_BANGO"] = jido.SYUSSEKI_BANGO;
                        dr["GAKKI_CD"] = gakki.GAKKI_CD;
                        dr["GAKKI_NAME"] = gakki.GAKKI_NAME;
                        dr["JIDO_NAME"] = jido.JIDO_NAME;
                        dr["JIDO_CD"] = jido.JIDO_CD;

                        // Same matching rule as the cache overload: the first record by term code
                        // and child code wins, and a missing record leaves NAIYO as DBNull.
                        var doutokuModel = doutokuDatas.FirstOrDefault(q => q.GAKKI_CD == gakki.GAKKI_CD && q.JIDO_CD == jido.JIDO_CD);
                        if
                (doutokuModel != null)
                        {
                            dr["NAIYO"] = doutokuModel.NAIYO;
                        }
                        dataTable.Rows.Add(dr);
                    }
                }
            }
            catch (Exception e)
            {
                LoggerWrap.Error(e.Message, e.StackTrace);
                throw new ApplicationException("道徳のデータ取得に失敗しました。", e);
            }
            return dataTable;
        }

        /// <summary>
        /// 道徳のデータをDBに登録します
        /// </summary>
        /// <param name="dc">通知票のデータコンテキスト</param>
        /// <param name="doutokuDataTable">道徳のデータテーブル</param>
        /// <param name="setting">現在の設定値</param>
        /// <returns>戻り値列挙体(nullを返すことはない)</returns>
        public ResultEnumStatus SetDoutokuData(TsuchihyoDataContext dc, DataTable doutokuDataTable, CurrentSettingValues setting)
        {
            // This value is returned only when every step below succeeds; each failure path
            // returns ExceedColumnWordCount directly.
            ResultEnumStatus resultStatus = ResultEnumStatus.ProcessingSuccess;
            // DOUTOKU_DATテーブルが存在するか確認し、なければ作成する
            try
            {
                // Creates DOUTOKU_DAT when the existence check reports it missing, so the delete
                // and the inserts that follow have a table to work on.
                if (!dc.DOUTOKU_DAT.IsConfirmTable("DOUTOKU_DAT", "TABLE"))
                {
                    dc.DOUTOKU_DAT.CreateTable();
                }

                // 選択した児童のデータをいったん削除します
                if (!dc.DOUTOKU_DAT.DeleteByClassCdAndJidoCd(setting.ClassCd, setting.JidoCd, true))
                {
                    // A false result from the delete for setting.ClassCd and setting.JidoCd ends
                    // the save before any insert runs.
                    return ResultEnumStatus.ExceedColumnWordCount;
                }
                // 高速インサート用プリペア
                dc.DOUTOKU_DAT.SetPrepareOfInsert();
                // Walks every row of the passed table but writes only rows with GAKKI_CD 99, each
                // under its own JIDO_CD. The per-term rows shown in the grid are never stored by
                // this method.
                foreach (DataRow dr in doutokuDataTable.Rows)
                {
                    // 要録の行のみを登録します
                    if ((int)dr["GAKKI_CD"] == 99)
                    {
                        // GAKUNEN_CD and CLASS_CD come from the setting, not from the row. The
                        // (int) casts throw on a DBNull or non-int cell, and that exception lands
                        // in the catch below.
                        DOUTOKU_DAT doutokudata = new DOUTOKU_DAT();
                        doutokudata.GAKUNEN_CD = setting.GakunenCd;
                        doutokudata.CLASS_CD = setting.ClassCd;
                        doutokudata.GAKKI_CD = (int)dr["GAKKI_CD"];
                        doutokudata.JIDO_CD = (int)dr["JIDO_CD"];
                        // ToString turns an unset DBNull cell into empty text instead of throwing.
                        doutokudata.NAIYO = dr["NAIYO"].ToString();
                        // Uses the insert prepared before the loop. A false result returns at
                        // once, and nothing in this method undoes the earlier delete or inserts.
                        if (!dc.DOUTOKU_DAT.ExecuteParametrerOfInsert(doutokudata))
                        {
                            return ResultEnumStatus.ExceedColumnWordCount;
                        }
                    }
                }
            }
            catch (Exception e)
            {
                // Unlike the read methods, this method logs exceptions as warnings and converts
                // them to the status value, so the exception never reaches the caller.
                LoggerWrap.Warning(e.Message, e.StackTrace);
                return ResultEnumStatus.ExceedColumnWordCount;
            }

            return resultStatus;
        }

        #endregion

    }
}
