/*
 * Builds grid tables for recording foreign-language activity by term, and saves one grid row's
 * entries back to the database. A fixed term table, filtered by setting.GakkiseiCd, drives both
 * grid builders. GetGakkiListData returns one numbered row per term.
 * CreateCustomTuutiKomokuForGridData builds one row per student per term, with a
 * NAIYO_CUSTOM_<code> column for each enabled custom item, filled from the existing records.
 * SetGaikokugoKatudoData reads those NAIYO_ columns back from the first table row. It deletes the
 * class and student's records, then inserts one record per column.
 */
using zaltaZo.Data.Entities;
using zaltaZo.Data.Enums;
using zaltaZo.Data.Models;
using zaltaZo.TsuchihyoInput.Logics;
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using zaltaZo.Common.Logics;
using zaltaZo.Common.Utils;


namespace jalleNo.TsuchihyoInput.Logics
{
    public class HyokaGaikokugoKatudoYourokuLogic : HyokaGaikokugoKatudoItiranLogic, IHyokaGaikokugoKatudoYourokuLogic
    {
        /// <summary>
        /// Each GAKKI_TYPE_CD group is listed in display order. It starts with the 要録 entry (code
        /// 99) and ends with the annual entry (code 9). A GakkiseiCd other than 2 or 3 matches
        /// nothing, so both grid builders produce tables without rows.
        /// </summary>
        private GakkiData[] gakkiList =
            new GakkiData[]{
                    new GakkiData() {GAKKI_TYPE_CD = 3, GAKKI_CD = 99, GAKKI_NAME = "要録"},
                    new GakkiData() {GAKKI_TYPE_CD = 3, GAKKI_CD = 1, GAKKI_NAME = "1学期"},
                    new GakkiData() {GAKKI_TYPE_CD = 3, GAKKI_CD = 2, GAKKI_NAME = "2学期"},
                    new GakkiData() {GAKKI_TYPE_CD = 3, GAKKI_CD = 3, GAKKI_NAME = "3学期"},
                    new GakkiData() {GAKKI_TYPE_CD = 3, GAKKI_CD = 9, GAKKI_NAME = "年間"},
                    new GakkiData() {GAKKI_TYPE_CD = 2, GAKKI_CD = 99, GAKKI_NAME = "要録"},
                    new GakkiData() {GAKKI_TYPE_CD = 2, GAKKI_CD = 4, GAKKI_NAME = "前期"},
                    new GakkiData() {GAKKI_TYPE_CD = 2, GAKKI_CD = 5, GAKKI_NAME = "後期"},
                    new GakkiData() {GAKKI_TYPE_CD = 2, GAKKI_CD = 9, GAKKI_NAME = "年間"}};

        /// <summary>
        /// コンストラクタ
        /// </summary>
        public HyokaGaikokugoKatudoYourokuLogic()
        {
            // Sets the inherited page type to the guidance-record type when the object is built,
            // before any method here runs.
            pageType = PAGE_INPUT_TYPE.SHIDOU_YOUROKU;
        }

        #region スプレッド、グリッドの作成
        /// <summary>
        /// 学期データを作成する
        /// </summary>
        /// <param name="setting">情報</param>
        /// <returns>学期データテーブル</returns>
        /// <exception cref="ApplicationException">処理に失敗した場合</exception>
        public DataTable GetGakkiListData(CurrentSettingValues setting)
        {
            var resultDataTable = new DataTable();

            try
            {

                //カラムを追加する
                resultDataTable.Columns.Add("SYUSSEKI_BANGO", typeof(int));
                resultDataTable.Columns.Add("JIDO_NAME", typeof(string));

                // Where keeps the array order, so the rows come out in the order listed in
                // gakkiList.
                List<GakkiData> dataList =
                    gakkiList.Where(q => q.GAKKI_TYPE_CD == setting.GakkiseiCd).ToList();

                // Numbering starts at 1. For GakkiseiCd 2 the rows are 1 要録, 2 前期, 3 後期 and 4 年間.
                int syussekiBango = 0;
                foreach (GakkiData gakki in dataList)
                {
                    DataRow row = resultDataTable.NewRow();
                    row["SYUSSEKI_BANGO"] = ++syussekiBango; //連番
                    row["JIDO_NAME"] = gakki.GAKKI_NAME;     //学期名
                    resultDataTable.Rows.Add(row);
                }
            }
            catch (Exception ex)
            {
                // Any failure is logged and then rethrown as an ApplicationException, with the
                // original kept as the inner exception.
                LoggerWrap.Error(ex.Message, ex.StackTrace);
                throw new ApplicationException("学期データの取得に失敗しました。", ex);
            }

            return resultDataTable;
        }
        /// <summary>
        /// カスタム評価観点、児童分のデータ行数を生成し、組み合わせて、データテーブルを作成して返却する
        /// 基本的に、GetJidoTuutiDataTableでの作成データを上から順に連結させる形で作成する。
        /// （※通常、評価観点の表示順によってデータの生成順は変わる）
        /// </summary>
        /// <param name="jidoSidoTuutiData">児童指導通知データ</param>
        /// <param name="customTypeData">カスタム評価観点データテーブル</param>
        /// <param name="jidoData">児童データ</param>
        /// <param name="setting">初期値情報</param>
        /// <param name="isJidoAll">true:クラス情報のみ、false:対象児童あり</param>
        /// <returns>通知表の列見出し</returns>
        public DataTable CreateCustomTuutiKomokuForGridData(List<JidoSidoTuutiData> jidoSidoTuutiData, List<UserCustomKomokuData> customTypeData, List<JidoData> jidoData, CurrentSettingValues setting, bool isJidoAll)
        {
            // The eight fixed columns come first. The custom columns follow in ORDERNO order.
            var customGridDataTable = new DataTable();

            try
            {
                //カラムを追加する
                customGridDataTable.Columns.Add("NENDO", typeof(int));
                customGridDataTable.Columns.Add("CLASS_CD", typeof(int));
                customGridDataTable.Columns.Add("JIDO_CD", typeof(int));
                customGridDataTable.Columns.Add("SYUSSEKI_BANGO", typeof(int));
                customGridDataTable.Columns.Add("JIDO_SYUSSEKI_BANGO", typeof(int));
                customGridDataTable.Columns.Add("JIDO_NAME", typeof(string));
                customGridDataTable.Columns.Add("GAKKI_NAME", typeof(string));
                customGridDataTable.Columns.Add("GAKKI_CD", typeof(int));

                //カスタムをOrderNoでソートし、
                var getCustomComlun = customTypeData
                    .Where(q => q.IS_USE == 1)
                    .OrderBy(o => o.ORDERNO).ToList();
                // Only items with IS_USE equal to 1 get a column, named
                // NAIYO_CUSTOM_<CUSTOM_TYPE_CD>. Two items with the same code would make
                // Columns.Add throw DuplicateNameException, which the catch below rewraps.
                foreach (var custom in getCustomComlun.ToList())
                {
                    string columnTypeNo = custom.CUSTOM_TYPE_CD.ToString();
                    customGridDataTable.Columns.Add("NAIYO_CUSTOM_" + columnTypeNo, typeof(string));
                }

                List<GakkiData> dataList =
                    gakkiList.Where(q => q.GAKKI_TYPE_CD == setting.GakkiseiCd).ToList();

                List<JidoData> jidoList;
                // When true, every student passed in is used. When false, only the student whose
                // JIDO_CD equals setting.JidoCd is kept. With no match, the table keeps its
                // columns but has no rows.
                if (isJidoAll)
                {
                    jidoList = jidoData.ToList();
                }
                else
                {
                    jidoList = jidoData.Where(q => q.JIDO_CD == setting.JidoCd).ToList();
                }

                foreach (var jido in jidoList)
                {
                    // The counter restarts for each student, so SYUSSEKI_BANGO is the term's
                    // position within that student's block. JIDO_SYUSSEKI_BANGO keeps the
                    // student's own number. For example, two students with GakkiseiCd 3 give 10
                    // rows, each block numbered 1 to 5.
                    int syussekiBango = 0;
                    foreach (GakkiData gakki in dataList.ToList())
                    {
                        DataRow row = customGridDataTable.NewRow();
                        row["NENDO"] = setting.Nendo; //年度
                        row["CLASS_CD"] = setting.ClassCd; //学級CD
                        row["JIDO_CD"] = jido.JIDO_CD; //児童CD
                        row["JIDO_NAME"] = jido.JIDO_NAME; //児童名
                        row["SYUSSEKI_BANGO"] = ++syussekiBango;
                        row["JIDO_SYUSSEKI_BANGO"] = jido.SYUSSEKI_BANGO;
                        row["GAKKI_NAME"] = gakki.GAKKI_NAME; //学期名
                        row["GAKKI_CD"] = gakki.GAKKI_CD; //学期CD

                        foreach (var custom in getCustomComlun.ToList())
                        {
                            string customNum = custom.CUSTOM_TYPE_CD.ToString();

                            // The first record matching term, student and custom code supplies the
                            // cell. With no match the cell stays DBNull, which the save method
                            // turns into null.
                            JidoSidoTuutiData customData = jidoSidoTuutiData.FirstOrDefault(q =>
                                q.GAKKI_CD == gakki.GAKKI_CD
                                && q.JIDO_CD == jido.JIDO_CD
                                && q.CUSTOM_TYPE_CD == custom.CUSTOM_TYPE_CD); //カスタム項目の値を取る

                            if (customData != null)
                            {
                                row["NAIYO_CUSTOM_" + customNum] = customData.NAIYO_CUSTOM;
                            }
                        }
                        customGridDataTable.Rows.Add(row);
                    }
                }
            }
            catch (Exception ex)
            {
                LoggerWrap.Error(ex.Message, ex.StackTrace);
                throw new ApplicationException("外国語活動の記録のデータの取得に失敗しました。", ex);
            }

            return customGridDataTable;
        }
        #endregion

        /// <summary>
        /// DBへの登録処理
        /// </summary>
        /// <param name="dc">接続情報コンテキスト</param>
        /// <param name="customGridDataTable">スプレッド、グリッド作成用データテーブル</param>
        /// <param name="setting">初期値情報</param>
        /// <returns>実施ステータス</returns>
        public ResultEnumStatus SetGaikokugoKatudoData(TsuchihyoDataContext dc, DataTable customGridDataTable, CurrentSettingValues setting)
        {
            ResultEnumStatus resultStatus = ResultEnumStatus.ProcessingSuccess;

            try
            {
                //存在していようがいまいが問答無用で削除を掛ける
                if (dc.GAIKOKUGO_KATUDO_DAT.DeleteByClassCdAndJidoCd(setting.ClassCd, setting.JidoCd, true) == false)
                {
                    return ResultEnumStatus.ExceedColumnWordCount;
                }

                //Insert文を準備する
                dc.GAIKOKUGO_KATUDO_DAT.SetPrepareOfInsert();

                // With an empty table the delete has already run, nothing is inserted, and
                // ProcessingSuccess is returned.
                if (customGridDataTable.Rows.Count > 0)
                {
                    // Only the first row is read. Its GAKKI_CD and JIDO_CD apply to every record
                    // inserted, giving one record per custom column.
                    DataRow row = customGridDataTable.Rows[0];

                    foreach (DataColumn column in customGridDataTable.Columns)
                    {

                        if (column.ColumnName.StartsWith("NAIYO_"))
                        {
                            // The fixed columns (NENDO, CLASS_CD and so on) do not start with
                            // NAIYO_ and are skipped. For example, "NAIYO_CUSTOM_12" splits on '_'
                            // into NAIYO, CUSTOM and 12, so index 2 gives the type code 12.
                            string[] NaiyoList = column.ColumnName.Split('_');
                            int custmoTypeCd = int.Parse(NaiyoList[2]);


                            var customNum = NaiyoList[2];

                            var tuutiDat = new GAIKOKUGO_KATUDO_DAT();

                            tuutiDat.GAKUNEN_CD = setting.GakunenCd;
                            tuutiDat.CLASS_CD = setting.ClassCd;
                            tuutiDat.GAKKI_CD = (int)row["GAKKI_CD"];
                            tuutiDat.JIDO_CD = (int)row["JIDO_CD"];
                            tuutiDat.GAIKOKUGO_KATUDO_TYPE_CD = custmoTypeCd;
                            
                            // DBNull in the cell is stored as a null NAIYO. Any other value is
                            // stored as its string form.
                            tuutiDat.NAIYO = (!object.Equals(row["NAIYO_CUSTOM_" + customNum], System.DBNull.Value)) ? row["NAIYO_CUSTOM_" + customNum].ToString() : null;
                            

                            //insert分のパラメータ作成（基本は準備を行ってから）
                            if (dc.GAIKOKUGO_KATUDO_DAT.ExecuteParametrerOfInsert(tuutiDat) == false)
                            {
                                // Returns at the first failed insert, so the remaining custom
                                // columns are not processed.
                                return ResultEnumStatus.ExceedColumnWordCount;
                            }

                        }
                    }
                }
            }
            catch (Exception ex)
            {
                // Exceptions are logged as warnings and turned into a status instead of being
                // rethrown, unlike the two grid builders above.
                LoggerWrap.Warning(ex.Message, ex.StackTrace);
                return ResultEnumStatus.ExceedColumnWordCount;
            }
            return resultStatus;
        }

    }
}
