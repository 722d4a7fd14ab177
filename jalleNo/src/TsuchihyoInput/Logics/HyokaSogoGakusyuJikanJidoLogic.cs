/*
 * Builds the DataTables behind a per-student, per-term grid of user-defined record items, and
 * writes edited grid rows back through the data context. The terms come from the fixed gakkiList,
 * filtered by setting.GakkiseiCd: code 3 gives 1学期, 2学期, 3学期 and 年間, and code 2 gives 前期, 後期 and
 * 年間. GetGakkiListData returns just those term names. CreateCustomTuutiKomokuForGridData builds
 * one row per student per term, with a NAIYO_CUSTOM_<code> column for each item in use, filled
 * from saved records. SetSogoGakusyuJikanData deletes the stored rows for the class and student,
 * then inserts one record per NAIYO_ column per grid row, so it relies on the column naming the
 * create method uses.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using zaltaZo.Common.Logics;
using zaltaZo.Common.Utils;
using zaltaZo.Data.Entities;
using zaltaZo.Data.Enums;
using zaltaZo.Data.Models;
using zaltaZo.TsuchihyoInput.Logics;
using System.Data;

namespace jalleNo.TsuchihyoInput.Logics
{
    /// <summary>
    /// 評価　総合的な学習の時間の記録のロジッククラス
    /// </summary>
    public class HyokaSogoGakusyuJikanJidoLogic : HyokaSogoGakusyuJikanItiranLogic, IHyokaSogoGakusyuJikanJidoLogic
    {
        /// <summary>
        /// 学期の一覧
        /// </summary>
        private GakkiData[] gakkiList = new GakkiData[]
        {
            new GakkiData() { GAKKI_TYPE_CD = 3, GAKKI_CD = 1, GAKKI_NAME = "1学期" },
            new GakkiData() { GAKKI_TYPE_CD = 3, GAKKI_CD = 2, GAKKI_NAME = "2学期" },
            new GakkiData() { GAKKI_TYPE_CD = 3, GAKKI_CD = 3, GAKKI_NAME = "3学期" },
            new GakkiData() { GAKKI_TYPE_CD = 3, GAKKI_CD = 9, GAKKI_NAME = "年間" },
            new GakkiData() { GAKKI_TYPE_CD = 2, GAKKI_CD = 4, GAKKI_NAME = "前期" },
            new GakkiData() { GAKKI_TYPE_CD = 2, GAKKI_CD = 5, GAKKI_NAME = "後期" },
            new GakkiData() { GAKKI_TYPE_CD = 2, GAKKI_CD = 9, GAKKI_NAME = "年間" }
        };

        /// <summary>
        /// コンストラクタ
        /// </summary>
        public HyokaSogoGakusyuJikanJidoLogic()
        {
            // pageType is not declared in this class, so it is inherited; it is set here to
            // PAGE_INPUT_TYPE.JIDO.
            pageType = PAGE_INPUT_TYPE.JIDO;
        }

        #region IHyokaSogoGakusyuJikanJidoLogic メンバ

        /// <summary>
        /// 学期情報データの取得
        /// </summary>
        /// <param name="setting">現在の設定値</param>
        /// <returns>学期情報</returns>
        public DataTable GetGakkiListData(CurrentSettingValues setting)
        {
            DataTable dt = new DataTable();

            try
            {
                dt.Columns.Add("SYUSSEKI_BANGO", typeof(int));
                dt.Columns.Add("JIDO_NAME", typeof(string));

                // A GakkiseiCd other than 2 or 3 matches no entry, so the table is returned with
                // its columns and no rows.
                List<GakkiData> gakkiDataList = gakkiList.Where(q => q.GAKKI_TYPE_CD == setting.GakkiseiCd).ToList();
                int i = 0;
                foreach (GakkiData gakkiData in gakkiDataList)
                {
                    //更新データ行作成
                    DataRow row = dt.NewRow();
                    // SYUSSEKI_BANGO is the term's 1-based position, not a student number: with
                    // GakkiseiCd 3, the four rows get 1 to 4.
                    row["SYUSSEKI_BANGO"] = ++i;
                    row["JIDO_NAME"] = gakkiData.GAKKI_NAME;
                    dt.Rows.Add(row);
                }
            }
            catch (Exception ex)
            {
                //エラーログ作成
                LoggerWrap.Error(ex.Message, ex.StackTrace);
                // The original exception is kept as the inner exception after logging.
                throw new System.ApplicationException("学期データの取得に失敗しました。", ex);
            }

            return dt;
        }

        /// <summary>
        /// 外国語活動の記録の作成処理
        /// </summary>
        /// <param name="jidoSidoTuutiData">児童・生徒の通知）データ</param>
        /// <param name="customTypeData">ユーザー定義項目(児童生徒の通知) データ</param>
        /// <param name="jidoData">児童データ</param>
        /// <param name="setting">現在の設定値</param>
        /// <returns></returns>
        public DataTable CreateCustomTuutiKomokuForGridData(List<JidoSidoTuutiData> jidoSidoTuutiData, List<UserCustomKomokuData> customTypeData, List<JidoData> jidoData, CurrentSettingValues setting, bool isJidoAll)
        {
            DataTable dt = new DataTable();

            try
            {

                dt.Columns.Add("NENDO", typeof(int));
                dt.Columns.Add("CLASS_CD", typeof(int));
                dt.Columns.Add("JIDO_CD", typeof(int));
                dt.Columns.Add("SYUSSEKI_BANGO", typeof(int));
                dt.Columns.Add("JIDO_SYUSSEKI_BANGO", typeof(int));
                dt.Columns.Add("JIDO_NAME", typeof(string));
                dt.Columns.Add("GAKKI_NAME", typeof(string));
                dt.Columns.Add("GAKKI_CD", typeof(int));

                // Only items with IS_USE == 1 become columns, added in ORDERNO order.
                List<UserCustomKomokuData> userCustomKomokuDataList = customTypeData.Where(q => q.IS_USE == 1).OrderBy(o => o.ORDERNO).ToList();
                foreach (UserCustomKomokuData user in userCustomKomokuDataList.ToList())
                {
                    string name = user.CUSTOM_TYPE_CD.ToString();
                    // For CUSTOM_TYPE_CD 12 the column is NAIYO_CUSTOM_12, and the save method
                    // splits this name on '_' to get 12 back. A repeated CUSTOM_TYPE_CD makes
                    // Columns.Add throw, which ends up as the ApplicationException below.
                    dt.Columns.Add("NAIYO_CUSTOM_" + name, typeof(string));
                }

                List<GakkiData> gakkiList = this.gakkiList.Where(q => q.GAKKI_TYPE_CD == setting.GakkiseiCd).ToList();

                // When isJidoAll is false, only students whose JIDO_CD equals setting.JidoCd are
                // kept, so this can yield no students.
                List<JidoData> dataList = isJidoAll ? jidoData.ToList() : jidoData.Where(q => q.JIDO_CD == setting.JidoCd).ToList();
                foreach (JidoData jido in dataList)
                {
                    // k restarts for each student, so SYUSSEKI_BANGO numbers that student's terms
                    // in the same way as GetGakkiListData.
                    int k = 0;
                    foreach (GakkiData gakki in gakkiList.ToList())
                    {
                        DataRow row = dt.NewRow();
                        row["NENDO"] = setting.Nendo;
                        row["CLASS_CD"] = setting.ClassCd;
                        row["JIDO_CD"] = jido.JIDO_CD;
                        row["JIDO_NAME"] = jido.JIDO_NAME;
                        row["SYUSSEKI_BANGO"] = ++k;
                        row["JIDO_SYUSSEKI_BANGO"] = jido.SYUSSEKI_BANGO;
                        row["GAKKI_NAME"] = gakki.GAKKI_NAME;
                        row["GAKKI_CD"] = gakki.GAKKI_CD;

                        foreach (UserCustomKomokuData custom in userCustomKomokuDataList.ToList())
                        {
                            string name = custom.CUSTOM_TYPE_CD.ToString();
                            var s = from q in jidoSidoTuutiData where q.GAKKI_CD == gakki.GAKKI_CD && q.JIDO_CD == jido.JIDO_CD && q.CUSTOM_TYPE_CD == custom.CUSTOM_TYPE_CD select q;

                            // Records are matched on term, student and item. If several match,
                            // only the first is used; if none match, the cell stays DBNull.
                            var obj = s.FirstOrDefault();
                            if (obj != null)
                            {
                                row["NAIYO_CUSTOM_" + name] = obj.NAIYO_CUSTOM;
                            }
                        }
                        dt.Rows.Add(row);
                    }
                }
            }
            catch (Exception ex)
            {
                //エラーログ作成
                LoggerWrap.Error(ex.Message, ex.StackTrace);
                throw new System.ApplicationException("外国語活動の記録のデータの取得に失敗しました。", ex);
            }

            return dt;
        }

        /// <summary>
        /// 総合的な学習の時間の記録のデータを登録する
        /// </summary>
        /// <param name="dc">TsuchihyoDataContext</param>
        /// <param name="customGridDataTable">ユーザー定義の項目の通知表の記録のデータ</param>
        /// <param name="setting">現在の設定値</param>
        /// <returns>ResultEnumStatus 成功するかどうか</returns>
        public ResultEnumStatus SetSogoGakusyuJikanData(TsuchihyoDataContext dc, DataTable customGridDataTable, CurrentSettingValues setting)
        {
            ResultEnumStatus result = ResultEnumStatus.ProcessingSuccess;
            try
            {
                //挿入前にDBから一度行を削除
                if (!dc.SOGO_GAKUSYU_JIKAN_DAT.DeleteByClassCdAndJidoCd(setting.ClassCd, setting.JidoCd, false)) return ResultEnumStatus.ExceedColumnWordCount;

                // 挿入前の準備
                dc.SOGO_GAKUSYU_JIKAN_DAT.SetPrepareOfInsert();

                // Each grid row produces one insert per NAIYO_ column: 2 students × 3 terms × 4
                // items gives 24 inserts.
                foreach (DataRow dr in customGridDataTable.Rows)
                {
                    foreach (DataColumn dc2 in customGridDataTable.Columns)
                    {
                        if (dc2.ColumnName.StartsWith("NAIYO_"))
                        {
                            string[] cusname = dc2.ColumnName.Split('_');
                            // "NAIYO_CUSTOM_12" splits into NAIYO, CUSTOM and 12, so no is 12. A
                            // NAIYO_ column whose name has fewer than three parts, or a
                            // non-numeric third part, throws here, and the catch below handles it.
                            int no = int.Parse(cusname[2]);
                            string cusno = cusname[2];
                            
                            SOGO_GAKUSYU_JIKAN_DAT data = new SOGO_GAKUSYU_JIKAN_DAT();

                            data.GAKUNEN_CD = setting.GakunenCd;         // 学年コード
                            data.CLASS_CD = setting.ClassCd;            //クラスコード
                            // These casts expect int values in GAKKI_CD and JIDO_CD, as
                            // CreateCustomTuutiKomokuForGridData fills them.
                            data.GAKKI_CD = (int)dr["GAKKI_CD"];             //学期コード
                            data.JIDO_CD = (int)dr["JIDO_CD"];             //児童コード
                            data.SOGO_GAKUSYU_JIKAN_TYPE_CD = no;           //ユーザー定義項目の名前の通し番号
                            // An empty cell (DBNull) is stored as null rather than as an empty
                            // string.
                            data.NAIYO = !Equals(dr["NAIYO_CUSTOM_" + cusno], System.DBNull.Value) ? dr["NAIYO_CUSTOM_" + cusno].ToString() : null; //評価

                            // The first failed insert returns straight away, and the remaining
                            // rows and columns are not processed.
                            if (!dc.SOGO_GAKUSYU_JIKAN_DAT.ExecuteParametrerOfInsert(data))
                                return ResultEnumStatus.ExceedColumnWordCount;
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                // Unlike the two table builders, this method does not rethrow: any exception is
                // logged as a warning and reported as ExceedColumnWordCount.
                LoggerWrap.Warning(ex.Message, ex.StackTrace);
                return ResultEnumStatus.ExceedColumnWordCount;
            }

            // ProcessingSuccess is reached only after the delete and every insert have succeeded.
            return result;
        }

        #endregion

    }
}
