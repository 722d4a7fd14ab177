/*
 * Builds DataTables for a comments grid and saves edits back through the data context. The grid
 * rows come from the fixed term list in gakkiList, filtered by setting.GakkiseiCd.
 * GetGakkiListData makes one row per matching term entry. Both CreateSogoSyokenForGridData
 * overloads make one row per child per term entry and fill NAIYO from stored SOGO_SYOKEN_DAT
 * records. SetSogoSyokenData reads the GAKKI_CD, JIDO_CD and NAIYO columns by name, so it expects
 * a table with the schema those overloads build, and it writes back only the rows whose GAKKI_CD
 * is 99.
 */
namespace jalleNo.TsuchihyoInput.Logics
{
    using zaltaZo.Common.Utils;
    using zaltaZo.Data.Entities;
    using zaltaZo.Data.Enums;
    using zaltaZo.Data.Models;
    using zaltaZo.TsuchihyoInput.Logics;
    using System;
    using System.Collections.Generic;
    using System.Data;
    using System.Linq;

    public class HyokaSogoSyokenYourokuLogic : HyokaSogoSyokenItiranLogic, IHyokaSogoSyokenYourokuLogic, IHyokaSogoSyokenItiranLogic
    {
        /// <summary>
        /// Fixed term entries, grouped by GAKKI_TYPE_CD. Code 3 gives five entries (99, 1, 2, 3, 9)
        /// and code 2 gives four (99, 4, 5, 9). Where keeps array order, so the 99 entry always
        /// comes first for either code. A GakkiseiCd matching neither code yields an empty list,
        /// and every table built from it then has columns but no rows.
        /// </summary>
        private GakkiData[] gakkiList = new GakkiData[] { new GakkiData() { GAKKI_TYPE_CD = 3, GAKKI_CD = 99, GAKKI_NAME = "要録" }, new GakkiData() { GAKKI_TYPE_CD = 3, GAKKI_CD = 1, GAKKI_NAME = "1学期" }, new GakkiData() { GAKKI_TYPE_CD = 3, GAKKI_CD = 2, GAKKI_NAME = "2学期" }, new GakkiData() { GAKKI_TYPE_CD = 3, GAKKI_CD = 3, GAKKI_NAME = "3学期" }, new GakkiData() { GAKKI_TYPE_CD = 3, GAKKI_CD = 9, GAKKI_NAME = "年間" }, new GakkiData() { GAKKI_TYPE_CD = 2, GAKKI_CD = 99, GAKKI_NAME = "要録" }, new GakkiData() { GAKKI_TYPE_CD = 2, GAKKI_CD = 4, GAKKI_NAME = "前期" }, new GakkiData() { GAKKI_TYPE_CD = 2, GAKKI_CD = 5, GAKKI_NAME = "後期" }, new GakkiData() { GAKKI_TYPE_CD = 2, GAKKI_CD = 9, GAKKI_NAME = "年間" } };

        /// <summary>
        /// The base constructor runs first, then pageType, a field inherited from the base class,
        /// is set to SHIDOU_YOUROKU.
        /// </summary>
        public HyokaSogoSyokenYourokuLogic() : base()
        {
            this.pageType = PAGE_INPUT_TYPE.SHIDOU_YOUROKU;
        }

        /// <summary>
        /// 総合所見一覧データを作成します。
        /// </summary>
        /// <param name="setting">現在の設定値</param>
        /// <returns>総合所見一覧データ</returns>
        public DataTable GetGakkiListData(CurrentSettingValues setting)
        {
            DataTable sogoHindoData = new DataTable();
            try
            {
                // 総合所見一覧データテーブルを作成
                sogoHindoData.Columns.Add("SYUSSEKI_BANGO", typeof(int));
                sogoHindoData.Columns.Add("JIDO_NAME", typeof(string));

                // 学期一覧を取得
                var gakkiList = this.gakkiList.Where(q => q.GAKKI_TYPE_CD == setting.GakkiseiCd).ToList();

                // Rows are numbered from 1 in list order; for GakkiseiCd 2 the rows are (1, 要録),
                // (2, 前期), (3, 後期), (4, 年間). The term name goes into the JIDO_NAME column.
                int syussekiBango = 0;
                foreach (var gakki in gakkiList)
                {
                    var inserRow = sogoHindoData.NewRow();
                    // Access by index relies on the column order added above: column 0 is
                    // SYUSSEKI_BANGO and column 1 is JIDO_NAME.
                    inserRow[0] = ++syussekiBango;
                    inserRow[1] = gakki.GAKKI_NAME;

                    sogoHindoData.Rows.Add(inserRow);
                }
            }
            catch (Exception err)
            {
                // ログ出力
                LoggerWrap.Error(err.Message, err.StackTrace);
                // The error is logged first, then rethrown wrapped, so callers get an
                // ApplicationException with the original as InnerException.
                throw new ApplicationException("学期データの取得に失敗しました。", err);
            }

            return sogoHindoData;
        }

        /// <summary>
        /// DBから取得してきた総合所見の情報とグリッドに表示する生徒の情報から表示するデータ作成します。
        /// </summary>
        /// <param name="cacheData">DBから取得してきた総合所見の情報</param>
        /// <param name="jidoData">生徒情報</param>
        /// <param name="setting">現在の設定値</param>
        /// <param name="isJidoAll">全児童を対象とするか</param>
        /// <returns>グリッドに表示するデータ</returns>
        public DataTable CreateSogoSyokenForGridData(List<SOGO_SYOKEN_DAT> cacheData, List<JidoData> jidoData, CurrentSettingValues setting, bool isJidoAll)
        {
            DataTable sogoSyokenDataTable = new DataTable();

            try
            {
                // グリッドに追加するスキーマを作る
                sogoSyokenDataTable.Columns.Add("SYUSSEKI_BANGO", typeof(int));
                sogoSyokenDataTable.Columns.Add("JIDO_SYUSSEKI_BANGO", typeof(int));
                sogoSyokenDataTable.Columns.Add("JIDO_CD", typeof(int));
                sogoSyokenDataTable.Columns.Add("JIDO_NAME", typeof(string));
                sogoSyokenDataTable.Columns.Add("NAIYO", typeof(string));
                sogoSyokenDataTable.Columns.Add("GAKKI_NAME", typeof(string));
                sogoSyokenDataTable.Columns.Add("GAKKI_CD", typeof(int));

                // OrderBy is a stable sort, so records with equal GAKKI_CD keep their input order.
                // When the lookup below meets two records with the same GAKKI_CD and JIDO_CD, the
                // earlier one in cacheData is used.
                var cacheSortData = cacheData.OrderBy(o => o.GAKKI_CD).ToList();
                // 学期一覧を取得
                var gakkiList = this.gakkiList.Where(q => q.GAKKI_TYPE_CD == setting.GakkiseiCd).ToList();

                // 児童一覧を取得
                List<JidoData> jidoListWk;
                // When isJidoAll is false, only the child whose JIDO_CD equals setting.JidoCd is
                // kept. If no child matches, the table has its schema but no rows.
                if (isJidoAll)
                {
                    jidoListWk = jidoData.ToList();
                }
                else
                {
                    jidoListWk = jidoData.Where(q => q.JIDO_CD == setting.JidoCd).ToList();
                }

                // グリッドに表示するデータを作る
                foreach (var jido in jidoListWk.ToList())
                {
                    // The counter restarts for each child, so SYUSSEKI_BANGO is a position within
                    // one child's term entries and is not unique across the table. For example,
                    // two children with GakkiseiCd 3 give 10 rows numbered 1 to 5 twice.
                    int syussekiBangoGakki = 0;
                    foreach (var gakki in gakkiList.ToList())
                    {
                        // グリッドに追加する行を作る
                        DataRow inserRow = sogoSyokenDataTable.NewRow();
                        inserRow["SYUSSEKI_BANGO"] = ++syussekiBangoGakki;
                        // 児童の出席番号
                        inserRow["JIDO_SYUSSEKI_BANGO"] = jido.SYUSSEKI_BANGO;
                        // 学期CD
                        inserRow["GAKKI_CD"] = gakki.GAKKI_CD;
                        // 学期名
                        inserRow["GAKKI_NAME"] = gakki.GAKKI_NAME;
                        // 児童の名前
                        inserRow["JIDO_NAME"] = jido.JIDO_NAME;
                        // 児童コード
                        inserRow["JIDO_CD"] = jido.JIDO_CD;

                        // 総合所見データを取得
                        SOGO_SYOKEN_DAT sogoData = cacheSortData.FirstOrDefault(q => q.GAKKI_CD == gakki.GAKKI_CD && q.JIDO_CD == jido.JIDO_CD);
                        // With no matching record, NAIYO stays DBNull rather than an empty string.
                        if (sogoData != null)
                        {
                            // 所見内容
                            inserRow["NAIYO"] = sogoData.NAIYO;
                        }

                        sogoSyokenDataTable.Rows.Add(inserRow);
                    }
                }
            }
            catch (Exception err)
            {
                // ログ出力
                LoggerWrap.Error(err.Message, err.StackTrace);
                throw new ApplicationException("総合所見のデータ取得に失敗しました。", err);
            }

            return sogoSyokenDataTable;
        }

        /// <summary>
        /// DBから取得してきた総合所見の情報とグリッドに表示する生徒の情報から表示するデータ作成します。
        /// </summary>
        /// <param name="dc"></param>
        /// <param name="jidoData">生徒情報</param>
        /// <param name="setting">現在の設定値</param>
        /// <param name="isJidoAll">全児童を対象とするか</param>
        /// <returns>グリッドに表示するデータ</returns>
        public DataTable CreateSogoSyokenForGridData(TsuchihyoDataContext dc, List<JidoData> jidoData, CurrentSettingValues setting, bool isJidoAll)
        {
            // Builds the same grid as the list overload, but loads the records itself with
            // FindLlstByClassCd for setting.ClassCd before the identical per-child, per-term loop.
            DataTable sogoSyokenDataTable = new DataTable();

            try
            {
                // グリッドに追加するスキーマを作る
                sogoSyokenDataTable.Columns.Add("SYUSSEKI_BANGO", typeof(int));
                sogoSyokenDataTable.Columns.Add("JIDO_SYUSSEKI_BANGO", typeof(int));
                sogoSyokenDataTable.Columns.Add("JIDO_CD", typeof(int));
                sogoSyokenDataTable.Columns.Add("JIDO_NAME", typeof(string));
                sogoSyokenDataTable.Columns.Add("NAIYO", typeof(string));
                sogoSyokenDataTable.Columns.Add("GAKKI_NAME", typeof(string));
                sogoSyokenDataTable.Columns.Add("GAKKI_CD", typeof(int));

                // DBから総合所見データを取得
                var sogoSyokenDataCollection = dc.SOGO_SYOKEN_DAT.FindLlstByClassCd(setting.ClassCd);

                // Sorted by GAKKI_CD for the same reason as in the list overload: FirstOrDefault
                // below then picks the earliest stored record for each term and child pair.
                var cacheSortData = sogoSyokenDataCollection.OrderBy(o => o.GAKKI_CD).ToList();
                // 学期一覧を取得
                var gakkiList = this.gakkiList.Where(q => q.GAKKI_TYPE_CD == setting.GakkiseiCd).ToList();

                // 児童一覧を取得
                List<JidoData> jidoListWk;
                if (isJidoAll)
                {
                    jidoListWk = jidoData.ToList();
                }
                else
                {
                    jidoListWk = jidoData.Where(q => q.JIDO_CD == setting.JidoCd).ToList();
                }

                // グリッドに表示するデータを作る
                foreach (var jido in jidoListWk.ToList())
                {
                    // The numbering restarts per child here too, matching the list overload.
                    int syussekiBangoGakki = 0;
                    foreach (var gakki in gakkiList.ToList())
                    {
                        // グリッドに追加する行を作る
                        DataRow inserRow = sogoSyokenDataTable.NewRow();
                        inserRow["SYUSSEKI_BANGO"] = ++syussekiBangoGakki;
                        // 児童の出席番号
                        inserRow["JIDO_SYUSSEKI_BANGO"] = jido.SYUSSEKI_BANGO;
                        // 学期CD
                        inserRow["GAKKI_CD"] = gakki.GAKKI_CD;
                        // 学期名
                        inserRow["GAKKI_NAME"] = gakki.GAKKI_NAME;
                        // 児童の名前
                        inserRow["JIDO_NAME"] = jido.JIDO_NAME;
                        // 児童コード
                        inserRow["JIDO_CD"] = jido.JIDO_CD;

                        // 総合所見データを取得
                        SOGO_SYOKEN_DAT sogoData = cacheSortData.FirstOrDefault(q => q.GAKKI_CD == gakki.GAKKI_CD && q.JIDO_CD == jido.JIDO_CD);
                        if (sogoData != null)
                        {
                            // 所見内容
                            inserRow["NAIYO"] = sogoData.NAIYO;
                        }

                        sogoSyokenDataTable.Rows.Add(inserRow);
                    }
                }
            }
            catch (Exception err)
            {
                // ログ出力
                LoggerWrap.Error(err.Message, err.StackTrace);
                throw new ApplicationException("総合所見のデータ取得に失敗しました。", err);
            }

            return sogoSyokenDataTable;
        }

        /// <summary>
        /// DBに総合所見のデータを保存します
        /// </summary>
        /// <param name="dc"></param>
        /// <param name="sogoSyokenDataTable">総合所見情報</param>
        /// <param name="setting">現在の設定値</param>
        /// <returns>処理結果</returns>
        public ResultEnumStatus SetSogoSyokenData(TsuchihyoDataContext dc, DataTable sogoSyokenDataTable, CurrentSettingValues setting)
        {
            // Stays ProcessingSuccess unless one of the early returns below is taken.
            var returnValue = ResultEnumStatus.ProcessingSuccess;
            try
            {
                // DB削除処理(一括)
                if (!dc.SOGO_SYOKEN_DAT.DeleteByClassCdAndJidoCd(setting.ClassCd, setting.JidoCd, true))
                {
                    return ResultEnumStatus.ExceedColumnWordCount;
                }

                // SetPrepareOfInsert is called once before the loop, and every
                // ExecuteParametrerOfInsert call below follows it.
                dc.SOGO_SYOKEN_DAT.SetPrepareOfInsert();
                foreach (System.Data.DataRow row in sogoSyokenDataTable.Rows)
                {
                    // 要録以外は入力不可の為、何もしない
                    if ((int)row["GAKKI_CD"] == 99)
                    {
                        // 総合所見データ
                        var sogoSyoken = new SOGO_SYOKEN_DAT();
                        sogoSyoken.GAKUNEN_CD = setting.GakunenCd;
                        sogoSyoken.CLASS_CD = setting.ClassCd;
                        sogoSyoken.GAKKI_CD = (int)row["GAKKI_CD"];
                        sogoSyoken.JIDO_CD = (int)row["JIDO_CD"];
                        // A DBNull NAIYO, left by a row with no stored record, becomes an empty
                        // string through ToString.
                        sogoSyoken.NAIYO = row["NAIYO"].ToString();
                        // The loop stops at the first failed insert and returns
                        // ExceedColumnWordCount. Later rows are not attempted.
                        if (!dc.SOGO_SYOKEN_DAT.ExecuteParametrerOfInsert(sogoSyoken))
                        {
                            return ResultEnumStatus.ExceedColumnWordCount;
                        }
                    }
                }
            }
            catch (Exception err)
            {
                // Unlike the build methods, this one does not rethrow. Any exception is logged as
                // a warning and reported as ExceedColumnWordCount.
                LoggerWrap.Warning(err.Message, err.StackTrace);
                // 文字数が超えている
                return ResultEnumStatus.ExceedColumnWordCount;
            }

            return returnValue;
        }
    }
}
