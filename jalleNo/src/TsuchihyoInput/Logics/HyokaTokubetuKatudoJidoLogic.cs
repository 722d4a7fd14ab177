/*
 * Builds the data behind the per-student special activities page and saves it back.
 * GetGakkiListData lists the terms of the selected term system, and CreateTokubetuKatudoGridData
 * builds one grid row per student per term. The grid's columns are named from activity type codes
 * (HYOKA_n, NAIYO_n, plus a fixed NAIYO_99). SetTokubetuKatudoData relies on those names: it
 * deletes the selected student's stored records, then inserts one record per row per NAIYO_
 * column. Both read methods log failures and rethrow them as ApplicationException, while the save
 * method logs them and returns a status instead.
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
    /// The term list gakuki and the helpers GetDisplayHyokaMark and GetValueOfIndex are inherited
    /// from HyokaTokubetuKatudoItiranLogic, not declared here.
    /// </summary>
    public class HyokaTokubetuKatudoJidoLogic : HyokaTokubetuKatudoItiranLogic, IHyokaTokubetuKatudoJidoLogic
    {

        public HyokaTokubetuKatudoJidoLogic() {
            // Marks this instance as the JIDO page type in the inherited pageType field.
            pageType = PAGE_INPUT_TYPE.JIDO;
        }

        /// <summary>
        /// 学期一覧データ取得処理
        /// </summary>
        /// <param name="setting">選択データ</param>
        /// <returns>学期一覧データ</returns>
        public System.Data.DataTable GetGakkiListData(CurrentSettingValues setting)
        {
            DataTable gakkiData = new DataTable();

            try
            {
                // The column names match a student list, but here SYUSSEKI_BANGO carries the
                // term's running position and JIDO_NAME carries the term name.
                gakkiData.Columns.Add("SYUSSEKI_BANGO", typeof(Int32));
                gakkiData.Columns.Add("JIDO_NAME", typeof(String));

                // Rows are numbered 1, 2, 3… in the order of gakuki, not by GAKKI_CD.
                List<GakkiData> gakkiTypeList = this.gakuki.Where(q => q.GAKKI_TYPE_CD == setting.GakkiseiCd).ToList();

                int i = 0;

                foreach (var gakki in gakkiTypeList)
                {
                    DataRow gakkiRow = gakkiData.NewRow();

                    gakkiRow["SYUSSEKI_BANGO"] = ++i;
                    gakkiRow["JIDO_NAME"] = gakki.GAKKI_NAME;

                    gakkiData.Rows.Add(gakkiRow);
                }
            }
            catch (Exception e)
            {
                LoggerWrap.Error(e.Message, e.StackTrace);
                throw new ApplicationException("学期データの取得に失敗しました。", e);
            }

            // If no term matches setting.GakkiseiCd, the table has both columns but no rows.
            return gakkiData;
        }

        /// <summary>
        /// 特別活動の記録グリッドデータ出力処理
        /// </summary>
        /// <param name="jidoSidoTuutiData">児童の所見通知一覧データ</param>
        /// <param name="tokubetuKatudoTypeData">特別活動の記録一覧データ</param>
        /// <param name="setting">選択データ</param>
        /// <returns>特別活動の記録グリッドデータ</returns>
        public System.Data.DataTable CreateTokubetuKatudoGridData(List<JidoSidoTuutiData> jidoSidoTuutiData, List<UserCustomKomokuData> tokubetuKatudoTypeData, List<JidoData> jidoData, CurrentSettingValues setting, bool isJidoAll)
        {
            DataTable tokubetuKatudoGridDataTable = new DataTable();

            try
            {
                #region カラムのセット
                tokubetuKatudoGridDataTable.Columns.Add("NENDO", typeof(int));

                tokubetuKatudoGridDataTable.Columns.Add("CLASS_CD", typeof(int));

                tokubetuKatudoGridDataTable.Columns.Add("JIDO_CD", typeof(int));

                tokubetuKatudoGridDataTable.Columns.Add("SYUSSEKI_BANGO", typeof(int));

                tokubetuKatudoGridDataTable.Columns.Add("JIDO_SYUSSEKI_BANGO", typeof(int));

                tokubetuKatudoGridDataTable.Columns.Add("JIDO_NAME", typeof(string));

                tokubetuKatudoGridDataTable.Columns.Add("GAKKI_NAME", typeof(string));

                tokubetuKatudoGridDataTable.Columns.Add("GAKKI_CD", typeof(int));

                // Only types with IS_USE == 1 get columns, in ORDERNO order, and each
                // CUSTOM_TYPE_CD becomes a column suffix: code 3 yields HYOKA_3 and NAIYO_3. A
                // repeated code would make Columns.Add throw, which the catch below wraps.
                var tokubetuKatudoUseList = tokubetuKatudoTypeData.Where(q => q.IS_USE == 1).OrderBy(o => o.ORDERNO).ToList();

                foreach (var tokubetuKatudo in tokubetuKatudoUseList)
                {
                    var custom_type_cd = tokubetuKatudo.CUSTOM_TYPE_CD.ToString();

                    tokubetuKatudoGridDataTable.Columns.Add("HYOKA_" + custom_type_cd, typeof(string));
                }

                // This second pass puts every NAIYO_ column after all HYOKA_ columns.
                foreach (var tokubetuKatudo in tokubetuKatudoUseList)
                {
                    var custom_type_cd = tokubetuKatudo.CUSTOM_TYPE_CD.ToString();

                    tokubetuKatudoGridDataTable.Columns.Add("NAIYO_" + custom_type_cd, typeof(string));
                }

                // NAIYO_99 is always added and holds text stored under type code 99, which has no
                // HYOKA_ column.
                tokubetuKatudoGridDataTable.Columns.Add("NAIYO_99", typeof(string));
                #endregion カラムのセット

                List<GakkiData> gakkiTypeList = this.gakuki.Where(q => q.GAKKI_TYPE_CD == setting.GakkiseiCd).ToList();

                var jidoTypeList = new List<JidoData>();

                // With isJidoAll every student is gridded; otherwise only setting.JidoCd, which
                // gives no rows if that code is absent from jidoData.
                if (isJidoAll)
                {
                    jidoTypeList = jidoData.ToList();
                }
                else
                {
                    jidoTypeList = jidoData.Where(q => q.JIDO_CD == setting.JidoCd).ToList();
                }

                foreach (var jido in jidoTypeList)
                {
                    // The counter restarts for each student, so SYUSSEKI_BANGO is the term's
                    // position within that student. Two students and three terms give 1, 2, 3, 1,
                    // 2, 3.
                    int i = 0;

                    foreach (var gakki in gakkiTypeList.ToList())
                    {
                        DataRow tokubetuKatudoRow = tokubetuKatudoGridDataTable.NewRow();

                        tokubetuKatudoRow["NENDO"] = setting.Nendo;
                        tokubetuKatudoRow["CLASS_CD"] = setting.ClassCd;
                        tokubetuKatudoRow["SYUSSEKI_BANGO"] = ++i;
                        // JIDO_SYUSSEKI_BANGO keeps the student's own number, separate from the
                        // term position above.
                        tokubetuKatudoRow["JIDO_SYUSSEKI_BANGO"] = jido.SYUSSEKI_BANGO;
                        tokubetuKatudoRow["JIDO_CD"] = jido.JIDO_CD;
                        tokubetuKatudoRow["JIDO_NAME"] = jido.JIDO_NAME;
                        tokubetuKatudoRow["GAKKI_NAME"] = gakki.GAKKI_NAME;
                        tokubetuKatudoRow["GAKKI_CD"] = gakki.GAKKI_CD;

                        foreach (var custom in tokubetuKatudoUseList.ToList())
                        {
                            string custom_type_cd = custom.CUSTOM_TYPE_CD.ToString();

                            // Takes the first record matching term, student and type. Without a
                            // match, that type's HYOKA_ and NAIYO_ cells stay DBNull.
                            var transferData = jidoSidoTuutiData.FirstOrDefault(q =>
                                q.GAKKI_CD == gakki.GAKKI_CD &&
                                q.JIDO_CD == jido.JIDO_CD &&
                                q.CUSTOM_TYPE_CD == custom.CUSTOM_TYPE_CD);

                            if (transferData != null)
                            {
                                tokubetuKatudoRow["NAIYO_" + custom_type_cd] = transferData.NAIYO_CUSTOM;
                                // The stored HYOKA_CUSTOM value is turned into its display form by
                                // the inherited GetDisplayHyokaMark.
                                tokubetuKatudoRow["HYOKA_" + custom_type_cd] = GetDisplayHyokaMark(transferData.HYOKA_CUSTOM);
                            }
                        }

                        // Type 99 is looked up separately because it fills only NAIYO_99 and has
                        // no rating.
                        var transferHyouka = jidoSidoTuutiData.FirstOrDefault(q =>
                                q.GAKKI_CD == gakki.GAKKI_CD &&
                                q.JIDO_CD == jido.JIDO_CD &&
                                q.CUSTOM_TYPE_CD == 99);

                        if (transferHyouka != null)
                        {
                            tokubetuKatudoRow["NAIYO_99"] = transferHyouka.NAIYO_CUSTOM;
                        }

                        tokubetuKatudoGridDataTable.Rows.Add(tokubetuKatudoRow);
                    }
                }
            }
            catch (Exception e)
            {
                LoggerWrap.Error(e.Message, e.StackTrace);
                throw new ApplicationException("特別活動の記録の項目データの取得に失敗しました。", e);
            }

            return tokubetuKatudoGridDataTable;
        }

        /// <summary>
        /// 入力データ更新処理
        ///   対象の特別活動の記録を一旦削除（物理）してからINSERT
        /// </summary>
        /// <param name="dc">データコンテキスト</param>
        /// <param name="tokubetuKatudoGridDataTable">特別活動の記録グリッドデータ</param>
        /// <param name="setting">選択データ</param>
        /// <returns>ExceedColumnWordCount：処理失敗、ProcessingSuccess：処理成功</returns>
        public ResultEnumStatus SetTokubetuKatudoData(TsuchihyoDataContext dc, System.Data.DataTable tokubetuKatudoGridDataTable, CurrentSettingValues setting)
        {
            var result = ResultEnumStatus.ProcessingSuccess;

            // The delete uses setting.ClassCd and setting.JidoCd, not row values. If it returns
            // false, no insert is attempted and ExceedColumnWordCount is returned.
            try
            {
                //指定条件で削除
                if (!dc.TOKUBETU_KATUDO_DAT.DeleteByClassCdAndJidoCd(setting.ClassCd, setting.JidoCd, false)) { return ResultEnumStatus.ExceedColumnWordCount; }

                //INSERT準備
                dc.TOKUBETU_KATUDO_DAT.SetPrepareOfInsert();

                // Each row yields one insert per NAIYO_ column. Three terms with two used types
                // plus NAIYO_99 give 3 × 3 = 9 inserts.
                foreach (DataRow dr in tokubetuKatudoGridDataTable.Rows)
                {
                    foreach (DataColumn dc_ in tokubetuKatudoGridDataTable.Columns)
                    {
                        // Only NAIYO_ columns drive the loop; the matching HYOKA_ cell is read
                        // through the same code.
                        if (dc_.ColumnName.Contains("NAIYO_"))
                        {
                            // For example, "NAIYO_3" splits into ["NAIYO", "3"], so custom_type_cd
                            // is 3. The string form rebuilds both NAIYO_3 and HYOKA_3.
                            var splitList = dc_.ColumnName.Split('_');

                            var custom_type_cd = int.Parse(splitList[1]);

                            var custom_type_cd_string = splitList[1];

                            var tokubetuKatudo = new TOKUBETU_KATUDO_DAT();

                            tokubetuKatudo.GAKUNEN_CD = setting.GakunenCd;
                            tokubetuKatudo.CLASS_CD = setting.ClassCd;
                            // Only GAKKI_CD comes from the row; the grade, class and student keys
                            // come from setting, so every record gets setting.JidoCd whatever the
                            // row's JIDO_CD is.
                            tokubetuKatudo.GAKKI_CD = (int)dr["GAKKI_CD"];
                            tokubetuKatudo.JIDO_CD = setting.JidoCd;
                            tokubetuKatudo.TOKUBETU_KATUDO_TYPE_CD = custom_type_cd;
                            // A DBNull cell is stored as a null NAIYO.
                            tokubetuKatudo.NAIYO = !dr["NAIYO_" + custom_type_cd_string].Equals(DBNull.Value) ? dr["NAIYO_" + custom_type_cd_string].ToString() : null;

                            // Type 99 has no HYOKA_ column, so its rating is skipped. For other
                            // types the cell text is mapped back through the inherited
                            // GetValueOfIndex.
                            if (custom_type_cd_string != "99" && !dr["HYOKA_" + custom_type_cd_string].Equals(null))
                            {
                                string syussekiName = dr["HYOKA_" + custom_type_cd_string].ToString();
                                // The mapped index is cast to byte? to fit HYOKA.
                                tokubetuKatudo.HYOKA = (byte?)GetValueOfIndex(syussekiName);
                            }

                            //バインド変数にセット
                            if (!dc.TOKUBETU_KATUDO_DAT.ExecuteParametrerOfInsert(tokubetuKatudo)) { return ResultEnumStatus.ExceedColumnWordCount; }
                        }
                    }
                }
            }
            catch (Exception e)
            {
                LoggerWrap.Error(e.Message, e.StackTrace);
                // Any exception is logged and reported as ExceedColumnWordCount instead of being
                // thrown.
                return ResultEnumStatus.ExceedColumnWordCount;
            }

            // ProcessingSuccess is reached only when the delete and every insert returned true.
            return result;
        }
    }
}
